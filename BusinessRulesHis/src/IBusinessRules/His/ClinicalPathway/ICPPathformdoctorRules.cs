/*
 * Declares the operations that CPPathformdoctorRules implements for CPPathformdoctorData records.
 * Every operation has an overload taking int? otherConnectionStringIndex, and in the
 * implementation the shorter overload passes null for it. Single-entity Insert, Update and Delete
 * return the DAO's int, while the list variants return void.
 */
using EntityData.His.ClinicalPathway;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.ClinicalPathway
{
    public interface ICPPathformdoctorRules
    {

        int Insert(CPPathformdoctorData entity);
        int Insert(CPPathformdoctorData entity, int? otherConnectionStringIndex);

        void Insert(EntityList<CPPathformdoctorData> list);
        void Insert(EntityList<CPPathformdoctorData> list, int? otherConnectionStringIndex);

        int Update(CPPathformdoctorData entity);
        int Update(CPPathformdoctorData entity, int? otherConnectionStringIndex);

        void Update(EntityList<CPPathformdoctorData> list);
        void Update(EntityList<CPPathformdoctorData> list, int? otherConnectionStringIndex);

        int Delete(string pathformdoctorid);
        int Delete(string pathformdoctorid, int? otherConnectionStringIndex);

        /// <summary>
        /// In the implementation these resolve to the delete by Pathformdoctorid, so only the
        /// entity's key is used.
        /// </summary>
        int Delete(CPPathformdoctorData entity);
        int Delete(CPPathformdoctorData entity, int? otherConnectionStringIndex);

        void Delete(EntityList<CPPathformdoctorData> list);
        void Delete(EntityList<CPPathformdoctorData> list, int? otherConnectionStringIndex);

        void Save(CPPathformdoctorData entity);
        void Save(CPPathformdoctorData entity, int? otherConnectionStringIndex);

        /// <summary>
        /// In the implementation, list Save handles the list's DeleteList first and then each
        /// entity by its EditState, all within one transaction.
        /// </summary>
        void Save(EntityList<CPPathformdoctorData> list);
        void Save(EntityList<CPPathformdoctorData> list, int? otherConnectionStringIndex);
        #region EntityList<CPPathformdoctorData> GetAll(...)

        EntityList<CPPathformdoctorData> GetAll();
        EntityList<CPPathformdoctorData> GetAll(int? otherConnectionStringIndex);

        /// <summary>
        /// The bool chooses whether context is used as the ordering or as the SQL text; the
        /// string-pair overloads below take both separately.
        /// </summary>
        EntityList<CPPathformdoctorData> GetAll(bool isOrderBy, string context);
        EntityList<CPPathformdoctorData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);

        EntityList<CPPathformdoctorData> GetAll(string orderBy, string sqlText);
        EntityList<CPPathformdoctorData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        #endregion

        #region EntityList<CPPathformdoctorData> Get(...)

        EntityList<CPPathformdoctorData> Get(string whereClause);
        EntityList<CPPathformdoctorData> Get(string whereClause, int? otherConnectionStringIndex);

        EntityList<CPPathformdoctorData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<CPPathformdoctorData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);

        EntityList<CPPathformdoctorData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<CPPathformdoctorData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        #endregion

        #region CPPathformdoctorData GetByPrimaryKey(...)

        /// <summary>
        /// The sqlText overloads pass their text to the DAO along with the key; the others pass
        /// null.
        /// </summary>
        CPPathformdoctorData GetByPrimaryKey(string pathformdoctorid);
        CPPathformdoctorData GetByPrimaryKey(string pathformdoctorid, int? otherConnectionStringIndex);
        CPPathformdoctorData GetByPrimaryKey(string pathformdoctorid, string sqlText);
        CPPathformdoctorData GetByPrimaryKey(string pathformdoctorid, string sqlText, int? otherConnectionStringIndex);
        #endregion

    }
}
