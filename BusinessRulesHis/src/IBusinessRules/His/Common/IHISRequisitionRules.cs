/*
 * Declares the operations callers can invoke on requisition records: insert, update, delete and
 * save for one HISRequisitionData or an EntityList of them, unfiltered and where-clause queries, a
 * lookup by a single string id, and two lookups that return a DataSet. Almost every operation
 * comes as a pair, and the second member adds a trailing nullable int otherConnectionStringIndex.
 * The two DataSet lookups have no such variant. System.Data is imported only for the DataSet
 * return type.
 */
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.Common;

namespace IBusinessRules.His.Common
{
    /// <summary>
    /// Contract implemented by HISRequisitionRules: its public members, as the facades call them.
    /// </summary>
    public interface IHISRequisitionRules
    {
        /// <summary>
        /// Single-record writes return an int, while the EntityList forms return void, so a batch
        /// caller gets no count back.
        /// </summary>
        int Insert(HISRequisitionData entity);
        int Insert(HISRequisitionData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<HISRequisitionData> list);
        void Insert(EntityList<HISRequisitionData> list, int? otherConnectionStringIndex);

        int Update(HISRequisitionData entity);
        int Update(HISRequisitionData entity, int? otherConnectionStringIndex);
        void Update(EntityList<HISRequisitionData> list);
        void Update(EntityList<HISRequisitionData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete(string, int?) is chosen over Delete(entity, int?) when the first argument is
        /// typed as a string, so pass a typed variable rather than a bare null.
        /// </summary>
        int Delete(string id);
        int Delete(string id, int? otherConnectionStringIndex);
        int Delete(HISRequisitionData entity);
        int Delete(HISRequisitionData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<HISRequisitionData> list);
        void Delete(EntityList<HISRequisitionData> list, int? otherConnectionStringIndex);

        void Save(HISRequisitionData entity);
        void Save(HISRequisitionData entity, int? otherConnectionStringIndex);
        void Save(EntityList<HISRequisitionData> list);
        void Save(EntityList<HISRequisitionData> list, int? otherConnectionStringIndex);

        EntityList<HISRequisitionData> GetAll();
        EntityList<HISRequisitionData> GetAll(int? otherConnectionStringIndex);
        EntityList<HISRequisitionData> GetAll(bool isOrderBy, string context);
        EntityList<HISRequisitionData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<HISRequisitionData> GetAll(string orderBy, string sqlText);
        EntityList<HISRequisitionData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<HISRequisitionData> Get(string whereClause);
        EntityList<HISRequisitionData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<HISRequisitionData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<HISRequisitionData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<HISRequisitionData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<HISRequisitionData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// A literal null second argument, as in GetByPrimaryKey(id, null), fits both the int?
        /// overload and the string sqlText overload, and neither is better. The call does not
        /// compile until the null is cast, as in (int?)null or (string)null.
        /// </summary>
        HISRequisitionData GetByPrimaryKey(string id);
        HISRequisitionData GetByPrimaryKey(string id, int? otherConnectionStringIndex);
        HISRequisitionData GetByPrimaryKey(string id, string sqlText);
        HISRequisitionData GetByPrimaryKey(string id, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns an untyped DataSet rather than an EntityList, so callers read tables and columns
        /// without typed HISRequisitionData access. It takes no connection index.
        /// </summary>
        DataSet GetById(string Inpatientid);

        /// <summary>
        /// Like GetById, this takes one string and returns a DataSet with no connection-index
        /// overload. The two methods differ only in name and parameter name.
        /// </summary>
        DataSet GetBytestId(string testid);
    }
}
