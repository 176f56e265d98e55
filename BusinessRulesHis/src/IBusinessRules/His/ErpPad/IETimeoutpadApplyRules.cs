/*
 * Declares the operations callers can run on ETimeoutpadApplyData records, which are addressed by
 * a single string appid. It offers writes on one entity or an EntityList, several GetAll and Get
 * readers, a primary-key lookup, and three members that exchange plain System.Data types. Each
 * entity operation and reader comes in a pair, and the second form of the pair adds a trailing
 * nullable int otherConnectionStringIndex. The interface does not fix how null or a given index
 * picks a connection; the implementation decides that.
 */
using System.Data;
using EntityData.His.ErpPad;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.ErpPad
{
    /// <summary>
    /// Contract implemented by ETimeoutpadApplyRules: its public members, as the facades call them.
    /// </summary>
    public interface IETimeoutpadApplyRules
    {
        /// <summary>
        /// Single-entity writes return int, while the list forms below return void, so only the
        /// single-entity forms give the caller a value back.
        /// </summary>
        int Insert(ETimeoutpadApplyData entity);
        int Insert(ETimeoutpadApplyData entity,int? otherConnectionStringIndex);
        void Insert(EntityList<ETimeoutpadApplyData> list);
        void Insert(EntityList<ETimeoutpadApplyData> list,int? otherConnectionStringIndex);

        int Update(ETimeoutpadApplyData entity);
        int Update(ETimeoutpadApplyData entity,int? otherConnectionStringIndex);
        void Update(EntityList<ETimeoutpadApplyData> list);
        void Update(EntityList<ETimeoutpadApplyData> list,int? otherConnectionStringIndex);

        /// <summary>
        /// A bare null as the only argument matches the string, entity and EntityList overloads of
        /// Delete, and C# rejects that call as ambiguous, so pass a typed variable or cast.
        /// </summary>
        int Delete(string appid);
        int Delete(string appid,int? otherConnectionStringIndex);
        int Delete(ETimeoutpadApplyData entity);
        int Delete(ETimeoutpadApplyData entity,int? otherConnectionStringIndex);
        void Delete(EntityList<ETimeoutpadApplyData> list);
        void Delete(EntityList<ETimeoutpadApplyData> list,int? otherConnectionStringIndex);

        void Save(ETimeoutpadApplyData entity);
        void Save(ETimeoutpadApplyData entity,int? otherConnectionStringIndex);
        void Save(EntityList<ETimeoutpadApplyData> list);
        void Save(EntityList<ETimeoutpadApplyData> list,int? otherConnectionStringIndex);

        EntityList<ETimeoutpadApplyData> GetAll();
        EntityList<ETimeoutpadApplyData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// The two-argument GetAll forms are told apart only by the type of the first argument: a
        /// bool selects the isOrderBy/context form and a string selects the orderBy/sqlText form.
        /// </summary>
        EntityList<ETimeoutpadApplyData> GetAll(bool isOrderBy, string context);
        EntityList<ETimeoutpadApplyData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<ETimeoutpadApplyData> GetAll(string orderBy, string sqlText);
        EntityList<ETimeoutpadApplyData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<ETimeoutpadApplyData> Get(string whereClause);
        EntityList<ETimeoutpadApplyData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<ETimeoutpadApplyData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<ETimeoutpadApplyData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<ETimeoutpadApplyData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<ETimeoutpadApplyData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey(appid, null) matches both the string sqlText form and the int? form,
        /// which C# reports as ambiguous, so the second argument must have a type.
        /// </summary>
        ETimeoutpadApplyData GetByPrimaryKey(string appid);
        ETimeoutpadApplyData GetByPrimaryKey(string appid, int? otherConnectionStringIndex);
        ETimeoutpadApplyData GetByPrimaryKey(string appid, string sqlText);
        ETimeoutpadApplyData GetByPrimaryKey(string appid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// This query and the two members after it have no connection-index overload and use
        /// DataSet or DataTable rather than EntityList.
        /// </summary>
        DataSet GetTimeOutPadAppInfo(string inHosID, int inHosTimes,string padNameID, int auditState);

        DataSet GetTimeOutForAudit(string action);

        /// <summary>
        /// Takes a whole DataTable and one string state, and returns a single int for the call
        /// rather than one value per row.
        /// </summary>
        int UpdateAuditState(DataTable DrApp, string operatState);
    }
}
