/*
 * Gives the data-access surface for YBMTApplymedDetailData: insert, update, delete and save for
 * one record or an EntityList, GetAll and Get listings, and retrieval by the string
 * mtapplymeddetailno. Every member comes as a pair, and the longer form adds an int?
 * otherConnectionStringIndex at the end. No further methods are declared, so callers and
 * implementers share exactly this set.
 */
using SystemFramework.NewCommon;
using EntityData.His.Medicare;

namespace IBusinessRules.His.Medicare
{
    /// <summary>
    /// The public members of BusinessRules.His.Medicare.YBMTApplymedDetailRules.
    /// </summary>
    public interface IYBMTApplymedDetailRules
    {
        int Insert(YBMTApplymedDetailData entity);
        /// <summary>
        /// The trailing parameter is nullable, so an explicit null is accepted alongside an
        /// integer; the return stays int as in the one-argument form.
        /// </summary>
        int Insert(YBMTApplymedDetailData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<YBMTApplymedDetailData> list);
        void Insert(EntityList<YBMTApplymedDetailData> list, int? otherConnectionStringIndex);
        int Update(YBMTApplymedDetailData entity);
        int Update(YBMTApplymedDetailData entity, int? otherConnectionStringIndex);
        void Update(EntityList<YBMTApplymedDetailData> list);
        void Update(EntityList<YBMTApplymedDetailData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// The string key form returns int like the entity form below, but a null literal can match
        /// more than one of the Delete overloads, so cast it when needed.
        /// </summary>
        int Delete(string mtapplymeddetailno);
        int Delete(string mtapplymeddetailno, int? otherConnectionStringIndex);
        int Delete(YBMTApplymedDetailData entity);
        int Delete(YBMTApplymedDetailData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<YBMTApplymedDetailData> list);
        void Delete(EntityList<YBMTApplymedDetailData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Neither Save overload returns a value, which separates Save from Insert and Update with
        /// respect to what a caller can check afterwards.
        /// </summary>
        void Save(YBMTApplymedDetailData entity);
        void Save(YBMTApplymedDetailData entity, int? otherConnectionStringIndex);
        void Save(EntityList<YBMTApplymedDetailData> list);
        void Save(EntityList<YBMTApplymedDetailData> list, int? otherConnectionStringIndex);
        EntityList<YBMTApplymedDetailData> GetAll();
        EntityList<YBMTApplymedDetailData> GetAll(int? otherConnectionStringIndex);
        EntityList<YBMTApplymedDetailData> GetAll(bool isOrderBy, string context);
        EntityList<YBMTApplymedDetailData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<YBMTApplymedDetailData> GetAll(string orderBy, string sqlText);
        EntityList<YBMTApplymedDetailData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<YBMTApplymedDetailData> Get(string whereClause);
        EntityList<YBMTApplymedDetailData> Get(string whereClause, int? otherConnectionStringIndex);
        /// <summary>
        /// When isOrderBy is a bool literal this overload is chosen; passing a string in second
        /// place selects the orderBy/sqlText overload instead.
        /// </summary>
        EntityList<YBMTApplymedDetailData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<YBMTApplymedDetailData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<YBMTApplymedDetailData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<YBMTApplymedDetailData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        YBMTApplymedDetailData GetByPrimaryKey(string mtapplymeddetailno);
        YBMTApplymedDetailData GetByPrimaryKey(string mtapplymeddetailno, int? otherConnectionStringIndex);
        /// <summary>
        /// This overload and the int? one below can both accept null as the second argument, so
        /// GetByPrimaryKey(key, null) does not compile without a cast.
        /// </summary>
        YBMTApplymedDetailData GetByPrimaryKey(string mtapplymeddetailno, string sqlText);
        YBMTApplymedDetailData GetByPrimaryKey(string mtapplymeddetailno, string sqlText, int? otherConnectionStringIndex);
    }
}
