/*
 * Declares the operations on TLeechdomAllergyData records keyed by a single string allergyid:
 * insert, update, delete and save for one record or an EntityList, GetAll and where-clause Get
 * queries with optional ordering arguments, and key lookups. Every member has a twin with a
 * trailing nullable int otherConnectionStringIndex, and the contract has no extra query methods.
 */
using EntityData.His.Common;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.Common
{
    /// <summary>
    /// Contract implemented by TLeechdomAllergyRules: its public members, as the facades call them.
    /// </summary>
    public interface ITLeechdomAllergyRules
    {
        /// <summary>
        /// Every implementing class must provide all of these members, so adding a member here
        /// forces each implementation, and any test double, to change with it.
        /// </summary>
        int Insert(TLeechdomAllergyData entity);
        int Insert(TLeechdomAllergyData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<TLeechdomAllergyData> list);
        void Insert(EntityList<TLeechdomAllergyData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Single-record Update returns int, while the EntityList forms return void.
        /// </summary>
        int Update(TLeechdomAllergyData entity);
        int Update(TLeechdomAllergyData entity, int? otherConnectionStringIndex);
        void Update(EntityList<TLeechdomAllergyData> list);
        void Update(EntityList<TLeechdomAllergyData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete(string) and Delete(TLeechdomAllergyData) share a name, so the argument's static
        /// type picks the overload. Pass a typed variable rather than a bare null.
        /// </summary>
        int Delete(string allergyid);
        int Delete(string allergyid, int? otherConnectionStringIndex);
        int Delete(TLeechdomAllergyData entity);
        int Delete(TLeechdomAllergyData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<TLeechdomAllergyData> list);
        void Delete(EntityList<TLeechdomAllergyData> list, int? otherConnectionStringIndex);

        void Save(TLeechdomAllergyData entity);
        void Save(TLeechdomAllergyData entity, int? otherConnectionStringIndex);
        void Save(EntityList<TLeechdomAllergyData> list);
        void Save(EntityList<TLeechdomAllergyData> list, int? otherConnectionStringIndex);

        EntityList<TLeechdomAllergyData> GetAll();
        EntityList<TLeechdomAllergyData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// GetAll(bool, string) and GetAll(string, string) differ only in the first parameter's
        /// type. A literal null first argument cannot become bool, so it selects the
        /// orderBy/sqlText form.
        /// </summary>
        EntityList<TLeechdomAllergyData> GetAll(bool isOrderBy, string context);
        EntityList<TLeechdomAllergyData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TLeechdomAllergyData> GetAll(string orderBy, string sqlText);
        EntityList<TLeechdomAllergyData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Get mirrors each GetAll overload, with a leading whereClause string before the same
        /// remaining parameters.
        /// </summary>
        EntityList<TLeechdomAllergyData> Get(string whereClause);
        EntityList<TLeechdomAllergyData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<TLeechdomAllergyData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<TLeechdomAllergyData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TLeechdomAllergyData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<TLeechdomAllergyData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// A literal null second argument fits both the int? overload and the string sqlText
        /// overload, so GetByPrimaryKey(id, null) does not compile without a cast.
        /// </summary>
        TLeechdomAllergyData GetByPrimaryKey(string allergyid);
        TLeechdomAllergyData GetByPrimaryKey(string allergyid, int? otherConnectionStringIndex);
        TLeechdomAllergyData GetByPrimaryKey(string allergyid, string sqlText);
        TLeechdomAllergyData GetByPrimaryKey(string allergyid, string sqlText, int? otherConnectionStringIndex);
    }
}
