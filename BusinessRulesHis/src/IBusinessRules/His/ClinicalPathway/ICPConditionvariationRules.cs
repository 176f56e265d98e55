/*
 * Declares the operations for CPConditionvariationData records: inserts, updates, deletes and
 * saves on one entity or an EntityList, and reads through GetAll, Get and GetByPrimaryKey. Every
 * member is paired with an overload that appends a nullable int otherConnectionStringIndex, so
 * each shape appears exactly twice. Unlike the condition-info contract, it declares no DataSet
 * members, and its key is a double.
 */
using SystemFramework.NewCommon;
using EntityData.His.ClinicalPathway;

namespace IBusinessRules.His.ClinicalPathway
{
    /// <summary>
    /// Contract implemented by CPConditionvariationRules: its public members, as the facades call them.
    /// </summary>
    public interface ICPConditionvariationRules
    {
        /// <summary>
        /// Insert and Update on one entity return an int, while their EntityList overloads return
        /// void.
        /// </summary>
        int Insert(CPConditionvariationData entity);
        int Insert(CPConditionvariationData entity,int? otherConnectionStringIndex);
        void Insert(EntityList<CPConditionvariationData> list);
        void Insert(EntityList<CPConditionvariationData> list, int? otherConnectionStringIndex);

        int Update(CPConditionvariationData entity);
        int Update(CPConditionvariationData entity,int? otherConnectionStringIndex);
        void Update(EntityList<CPConditionvariationData> list);
        void Update(EntityList<CPConditionvariationData> list,int? otherConnectionStringIndex);

        /// <summary>
        /// Delete takes a double named conditionvariation as its key, so callers pass a numeric
        /// value rather than a string identifier. An entity or an EntityList can be passed instead.
        /// </summary>
        int Delete(double  conditionvariation);
        int Delete(double conditionvariation,int? otherConnectionStringIndex);
        int Delete(CPConditionvariationData entity);
        int Delete(CPConditionvariationData entity,int? otherConnectionStringIndex);
        void Delete(EntityList<CPConditionvariationData> list);
        void Delete(EntityList<CPConditionvariationData> list,int? otherConnectionStringIndex);

        /// <summary>
        /// Save has the same four shapes as Insert and Update but returns void, even for a single
        /// entity.
        /// </summary>
        void Save(CPConditionvariationData entity);
        void Save(CPConditionvariationData entity,int? otherConnectionStringIndex);
        void Save(EntityList<CPConditionvariationData> list);
        void Save(EntityList<CPConditionvariationData> list,int? otherConnectionStringIndex);

        /// <summary>
        /// GetAll(bool isOrderBy, string context) and GetAll(string orderBy, string sqlText) have
        /// the same arity and are told apart only by the type of their first argument.
        /// </summary>
        EntityList<CPConditionvariationData> GetAll();
        EntityList<CPConditionvariationData> GetAll(int? otherConnectionStringIndex);
        EntityList<CPConditionvariationData> GetAll(bool isOrderBy, string context);
        EntityList<CPConditionvariationData> GetAll(bool isOrderBy, string context,int? otherConnectionStringIndex);
        EntityList<CPConditionvariationData> GetAll(string orderBy, string sqlText);
        EntityList<CPConditionvariationData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Each Get overload places a string whereClause before the parameters of the matching
        /// GetAll overload.
        /// </summary>
        EntityList<CPConditionvariationData> Get(string whereClause);
        EntityList<CPConditionvariationData> Get(string whereClause,int? otherConnectionStringIndex);
        EntityList<CPConditionvariationData> Get(string whereClause,bool isOrderBy, string context);
        EntityList<CPConditionvariationData> Get(string whereClause,bool isOrderBy, string context,int? otherConnectionStringIndex);
        EntityList<CPConditionvariationData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<CPConditionvariationData> Get(string whereClause, string orderBy, string sqlText,int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey takes the same double key as Delete and returns a single
        /// CPConditionvariationData. The sqlText overloads add a string after the key.
        /// </summary>
        CPConditionvariationData GetByPrimaryKey(double conditionvariation);
        CPConditionvariationData GetByPrimaryKey(double conditionvariation,int? otherConnectionStringIndex);
        CPConditionvariationData GetByPrimaryKey(double conditionvariation, string sqlText);
        CPConditionvariationData GetByPrimaryKey(double conditionvariation, string sqlText,int? otherConnectionStringIndex);
    }
}
