/*
 * Declares the CLINICReseverRecipeData operations callers can use. They are insert, update, delete
 * and save for one entity or an EntityList, GetAll and Get reads in three shapes, and a lookup by
 * key. Records are keyed by two strings, clinicrecipeid then reserveid, taken in that order by
 * Delete and GetByPrimaryKey. Each generic operation has a form ending in a nullable int
 * otherConnectionStringIndex. One added delete takes only the reserve id and has no index form.
 */
using SystemFramework.NewCommon;
using EntityData.His.ClinicDoctor;

namespace IBusinessRules.His.ClinicDoctor
{
    /// <summary>
    /// Contract implemented by CLINICReseverRecipeRules: its public members, as the facades call them.
    /// </summary>
    public interface ICLINICReseverRecipeRules
    {
        int Insert(CLINICReseverRecipeData entity);
        int Insert(CLINICReseverRecipeData entity, int? otherConnectionStringIndex);
        /// <summary>
        /// The list forms of Insert, Update, Delete and Save return void, while the single-entity
        /// Insert, Update and Delete return int.
        /// </summary>
        void Insert(EntityList<CLINICReseverRecipeData> list);
        void Insert(EntityList<CLINICReseverRecipeData> list, int? otherConnectionStringIndex);

        int Update(CLINICReseverRecipeData entity);
        int Update(CLINICReseverRecipeData entity, int? otherConnectionStringIndex);
        void Update(EntityList<CLINICReseverRecipeData> list);
        void Update(EntityList<CLINICReseverRecipeData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Both key parts are required and go in as clinicrecipeid first, then reserveid.
        /// </summary>
        int Delete(string clinicrecipeid, string reserveid);
        int Delete(string clinicrecipeid, string reserveid, int? otherConnectionStringIndex);
        int Delete(CLINICReseverRecipeData entity);
        int Delete(CLINICReseverRecipeData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<CLINICReseverRecipeData> list);
        void Delete(EntityList<CLINICReseverRecipeData> list, int? otherConnectionStringIndex);

        void Save(CLINICReseverRecipeData entity);
        void Save(CLINICReseverRecipeData entity, int? otherConnectionStringIndex);
        void Save(EntityList<CLINICReseverRecipeData> list);
        void Save(EntityList<CLINICReseverRecipeData> list, int? otherConnectionStringIndex);

        EntityList<CLINICReseverRecipeData> GetAll();
        EntityList<CLINICReseverRecipeData> GetAll(int? otherConnectionStringIndex);
        EntityList<CLINICReseverRecipeData> GetAll(bool isOrderBy, string context);
        EntityList<CLINICReseverRecipeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CLINICReseverRecipeData> GetAll(string orderBy, string sqlText);
        EntityList<CLINICReseverRecipeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<CLINICReseverRecipeData> Get(string whereClause);
        EntityList<CLINICReseverRecipeData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<CLINICReseverRecipeData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<CLINICReseverRecipeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CLINICReseverRecipeData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<CLINICReseverRecipeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns one entity for the two-part key; the sqlText overloads add a string after
        /// reserveid.
        /// </summary>
        CLINICReseverRecipeData GetByPrimaryKey(string clinicrecipeid, string reserveid);
        CLINICReseverRecipeData GetByPrimaryKey(string clinicrecipeid, string reserveid, int? otherConnectionStringIndex);
        CLINICReseverRecipeData GetByPrimaryKey(string clinicrecipeid, string reserveid, string sqlText);
        CLINICReseverRecipeData GetByPrimaryKey(string clinicrecipeid, string reserveid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Takes only reserveid, the second of the two key parts Delete needs, returns an int, and
        /// has no form taking the nullable index.
        /// </summary>
        int MyDelete(string reserveid);
    }
}
