/*
 * Describes the rules surface for YBMTBalanceData records. The standard writes, Save, GetAll, Get
 * and key lookup each come with a twin that adds an int? otherConnectionStringIndex. Two extra
 * members follow without that twin. InsertMTbalance takes a YBMTBalanceData together with six
 * other records and lists, and InsertMTbalanceBack takes the balance record alone; both return
 * int.
 */
using EntityData.His.Medicare;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.Medicare
{
    /// <summary>
    /// The public members of BusinessRules.His.Medicare.YBMTBalanceRules.
    /// </summary>
    public interface IYBMTBalanceRules
    {
        /// <summary>
        /// The entity overloads return int, whereas the EntityList overloads just below return
        /// void.
        /// </summary>
        int Insert(YBMTBalanceData entity);
        int Insert(YBMTBalanceData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<YBMTBalanceData> list);
        void Insert(EntityList<YBMTBalanceData> list, int? otherConnectionStringIndex);
        int Update(YBMTBalanceData entity);
        int Update(YBMTBalanceData entity, int? otherConnectionStringIndex);
        void Update(EntityList<YBMTBalanceData> list);
        void Update(EntityList<YBMTBalanceData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// This delete is keyed by the string mtbalanceno; the entity and list forms below share
        /// the name, so a typed argument picks between them.
        /// </summary>
        int Delete(string mtbalanceno);
        int Delete(string mtbalanceno, int? otherConnectionStringIndex);
        int Delete(YBMTBalanceData entity);
        int Delete(YBMTBalanceData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<YBMTBalanceData> list);
        void Delete(EntityList<YBMTBalanceData> list, int? otherConnectionStringIndex);
        void Save(YBMTBalanceData entity);
        void Save(YBMTBalanceData entity, int? otherConnectionStringIndex);
        void Save(EntityList<YBMTBalanceData> list);
        void Save(EntityList<YBMTBalanceData> list, int? otherConnectionStringIndex);
        EntityList<YBMTBalanceData> GetAll();
        EntityList<YBMTBalanceData> GetAll(int? otherConnectionStringIndex);
        EntityList<YBMTBalanceData> GetAll(bool isOrderBy, string context);
        EntityList<YBMTBalanceData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<YBMTBalanceData> GetAll(string orderBy, string sqlText);
        EntityList<YBMTBalanceData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<YBMTBalanceData> Get(string whereClause);
        EntityList<YBMTBalanceData> Get(string whereClause, int? otherConnectionStringIndex);
        /// <summary>
        /// The bool isOrderBy slot lets Get(w, true, "x") bind here, while a null or string in that
        /// slot binds to the orderBy/sqlText overload.
        /// </summary>
        EntityList<YBMTBalanceData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<YBMTBalanceData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<YBMTBalanceData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<YBMTBalanceData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        YBMTBalanceData GetByPrimaryKey(string mtbalanceno);
        YBMTBalanceData GetByPrimaryKey(string mtbalanceno, int? otherConnectionStringIndex);
        YBMTBalanceData GetByPrimaryKey(string mtbalanceno, string sqlText);
        YBMTBalanceData GetByPrimaryKey(string mtbalanceno, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// Takes seven arguments: the balance record, a YBMTApplyData, an MIBalanceInfoData, an
        /// I_BALANCE_OTHERINFOData, an I_BALANCE_OTHERMONEYINFOData, an EntityList of
        /// IBalanceInfodetailData and a YBMTFeeDetailData. Because all seven types differ, swapping
        /// two arguments fails to compile rather than binding silently.
        /// </summary>
        int InsertMTbalance(YBMTBalanceData balacedata, YBMTApplyData applydata,MIBalanceInfoData MIbalance, I_BALANCE_OTHERINFOData theMIbalanceotherdata, I_BALANCE_OTHERMONEYINFOData theMIbalanceOtherMoneydata, EntityList<IBalanceInfodetailData> theMIbalanceInfoDetailist , YBMTFeeDetailData feedata);
        /// <summary>
        /// Takes only the YBMTBalanceData and returns int; there is no overload with a connection
        /// index.
        /// </summary>
        int InsertMTbalanceBack(YBMTBalanceData balacedata);
    }
}
