/*
 * Declares the operations for YBMTAccountDetailData records, which are identified by a single
 * string, mtaccountdetailno. Each standard operation has a twin that takes a nullable int
 * otherConnectionStringIndex, and write operations accept one entity or an EntityList. Two
 * UpdateAccountDetailAndApply overloads take a detail list together with a YBMTApplyData, one of
 * them also taking fee detail rows, plus an int OperatorType.
 */
using SystemFramework.NewCommon;
using EntityData.His.Medicare;

namespace IBusinessRules.His.Medicare
{
    /// <summary>
    /// The public members of BusinessRules.His.Medicare.YBMTAccountDetailRules.
    /// </summary>
    public interface IYBMTAccountDetailRules
    {
        /// <summary>
        /// A single insert returns an int, and the list forms return void.
        /// </summary>
        int Insert(YBMTAccountDetailData entity);
        int Insert(YBMTAccountDetailData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<YBMTAccountDetailData> list);
        void Insert(EntityList<YBMTAccountDetailData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// The single-entity Update returns an int, while both list Update overloads return void.
        /// </summary>
        int Update(YBMTAccountDetailData entity);
        int Update(YBMTAccountDetailData entity, int? otherConnectionStringIndex);
        void Update(EntityList<YBMTAccountDetailData> list);
        void Update(EntityList<YBMTAccountDetailData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Takes a list of detail rows, one YBMTApplyData and an int OperatorType. The values
        /// OperatorType may take are not fixed by this interface, and there is no int? overload.
        /// </summary>
        void UpdateAccountDetailAndApply(EntityList<YBMTAccountDetailData> list, YBMTApplyData applydata,int OperatorType);
        /// <summary>
        /// The same as the overload above, with an EntityList of YBMTFeeDetailData placed before
        /// OperatorType.
        /// </summary>
        void UpdateAccountDetailAndApply(EntityList<YBMTAccountDetailData> list, YBMTApplyData applydata, EntityList<YBMTFeeDetailData> Feedata,int OperatorType);
        /// <summary>
        /// The key is only mtaccountdetailno.
        /// </summary>
        int Delete(string mtaccountdetailno);
        int Delete(string mtaccountdetailno, int? otherConnectionStringIndex);
        int Delete(YBMTAccountDetailData entity);
        int Delete(YBMTAccountDetailData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<YBMTAccountDetailData> list);
        void Delete(EntityList<YBMTAccountDetailData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Every Save overload returns void.
        /// </summary>
        void Save(YBMTAccountDetailData entity);
        void Save(YBMTAccountDetailData entity, int? otherConnectionStringIndex);
        void Save(EntityList<YBMTAccountDetailData> list);
        void Save(EntityList<YBMTAccountDetailData> list, int? otherConnectionStringIndex);
        EntityList<YBMTAccountDetailData> GetAll();
        EntityList<YBMTAccountDetailData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// The type of the first argument, bool or string, selects the ordering overload.
        /// </summary>
        EntityList<YBMTAccountDetailData> GetAll(bool isOrderBy, string context);
        EntityList<YBMTAccountDetailData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<YBMTAccountDetailData> GetAll(string orderBy, string sqlText);
        EntityList<YBMTAccountDetailData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// whereClause is a caller-built string.
        /// </summary>
        EntityList<YBMTAccountDetailData> Get(string whereClause);
        EntityList<YBMTAccountDetailData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<YBMTAccountDetailData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<YBMTAccountDetailData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<YBMTAccountDetailData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<YBMTAccountDetailData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        YBMTAccountDetailData GetByPrimaryKey(string mtaccountdetailno);
        YBMTAccountDetailData GetByPrimaryKey(string mtaccountdetailno, int? otherConnectionStringIndex);
        /// <summary>
        /// Adds sqlText after mtaccountdetailno.
        /// </summary>
        YBMTAccountDetailData GetByPrimaryKey(string mtaccountdetailno, string sqlText);
        YBMTAccountDetailData GetByPrimaryKey(string mtaccountdetailno, string sqlText, int? otherConnectionStringIndex);
    }
}
