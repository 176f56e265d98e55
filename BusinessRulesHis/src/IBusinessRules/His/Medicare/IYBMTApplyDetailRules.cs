/*
 * Lays out the persistence contract for YBMTApplyDetailData records: writes for one entity or an
 * EntityList, a Save entry point, list queries and a lookup by the string mtapplydetailno key.
 * Each of these members is declared in two forms, and the second takes an extra int?
 * otherConnectionStringIndex. No entity-specific query methods are declared. Any change here
 * forces a matching change in every implementing class.
 */
using SystemFramework.NewCommon;
using EntityData.His.Medicare;

namespace IBusinessRules.His.Medicare
{
    /// <summary>
    /// The public members of BusinessRules.His.Medicare.YBMTApplyDetailRules.
    /// </summary>
    public interface IYBMTApplyDetailRules
    {
        int Insert(YBMTApplyDetailData entity);
        /// <summary>
        /// The index parameter is a nullable int, so callers may pass null as well as a number; the
        /// one-argument form above takes no such parameter.
        /// </summary>
        int Insert(YBMTApplyDetailData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<YBMTApplyDetailData> list);
        void Insert(EntityList<YBMTApplyDetailData> list, int? otherConnectionStringIndex);
        int Update(YBMTApplyDetailData entity);
        int Update(YBMTApplyDetailData entity, int? otherConnectionStringIndex);
        void Update(EntityList<YBMTApplyDetailData> list);
        void Update(EntityList<YBMTApplyDetailData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// This is the keyed delete. It sits beside the entity and EntityList forms, so a typed
        /// argument such as (string)null is needed to reach it with a null value.
        /// </summary>
        int Delete(string mtapplydetailno);
        int Delete(string mtapplydetailno, int? otherConnectionStringIndex);
        int Delete(YBMTApplyDetailData entity);
        int Delete(YBMTApplyDetailData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<YBMTApplyDetailData> list);
        void Delete(EntityList<YBMTApplyDetailData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Save returns void even for a single entity, unlike Insert, Update and Delete, so no
        /// integer comes back from it.
        /// </summary>
        void Save(YBMTApplyDetailData entity);
        void Save(YBMTApplyDetailData entity, int? otherConnectionStringIndex);
        void Save(EntityList<YBMTApplyDetailData> list);
        void Save(EntityList<YBMTApplyDetailData> list, int? otherConnectionStringIndex);
        EntityList<YBMTApplyDetailData> GetAll();
        EntityList<YBMTApplyDetailData> GetAll(int? otherConnectionStringIndex);
        EntityList<YBMTApplyDetailData> GetAll(bool isOrderBy, string context);
        EntityList<YBMTApplyDetailData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<YBMTApplyDetailData> GetAll(string orderBy, string sqlText);
        EntityList<YBMTApplyDetailData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<YBMTApplyDetailData> Get(string whereClause);
        EntityList<YBMTApplyDetailData> Get(string whereClause, int? otherConnectionStringIndex);
        /// <summary>
        /// Get(w, false, "x") binds to this overload, while Get(w, null, "x") binds to the
        /// orderBy/sqlText one because the literal null cannot become a bool.
        /// </summary>
        EntityList<YBMTApplyDetailData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<YBMTApplyDetailData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<YBMTApplyDetailData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<YBMTApplyDetailData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        YBMTApplyDetailData GetByPrimaryKey(string mtapplydetailno);
        YBMTApplyDetailData GetByPrimaryKey(string mtapplydetailno, int? otherConnectionStringIndex);
        /// <summary>
        /// GetByPrimaryKey(key, "x") picks this overload through its string second argument, and
        /// GetByPrimaryKey(key, 1) picks the int? one; a bare null there is a compile-time
        /// ambiguity.
        /// </summary>
        YBMTApplyDetailData GetByPrimaryKey(string mtapplydetailno, string sqlText);
        YBMTApplyDetailData GetByPrimaryKey(string mtapplydetailno, string sqlText, int? otherConnectionStringIndex);
    }
}
