/*
 * Declares the CLINICMtQueueData operations callers can use. They are insert, update, delete and
 * save for one entity or an EntityList, GetAll and Get reads in three shapes, and a lookup by the
 * string queueid, each with a form ending in a nullable int index. Three added members work by
 * other values: one returns a queue number as a string for an office, an examine name and a date,
 * and two take a reserve id. None of the three has an index overload.
 */
using EntityData.His.ClinicDoctor;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.ClinicDoctor
{
    /// <summary>
    /// Contract implemented by CLINICMtQueueRules: its public members, as the facades call them.
    /// </summary>
    public interface ICLINICMtQueueRules
    {
        int Insert(CLINICMtQueueData entity);
        int Insert(CLINICMtQueueData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<CLINICMtQueueData> list);
        void Insert(EntityList<CLINICMtQueueData> list, int? otherConnectionStringIndex);

        int Update(CLINICMtQueueData entity);
        int Update(CLINICMtQueueData entity, int? otherConnectionStringIndex);
        void Update(EntityList<CLINICMtQueueData> list);
        void Update(EntityList<CLINICMtQueueData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// queueid is the key shared by Delete and GetByPrimaryKey.
        /// </summary>
        int Delete(string queueid);
        int Delete(string queueid, int? otherConnectionStringIndex);
        int Delete(CLINICMtQueueData entity);
        int Delete(CLINICMtQueueData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<CLINICMtQueueData> list);
        void Delete(EntityList<CLINICMtQueueData> list, int? otherConnectionStringIndex);

        void Save(CLINICMtQueueData entity);
        void Save(CLINICMtQueueData entity, int? otherConnectionStringIndex);
        void Save(EntityList<CLINICMtQueueData> list);
        void Save(EntityList<CLINICMtQueueData> list, int? otherConnectionStringIndex);

        EntityList<CLINICMtQueueData> GetAll();
        EntityList<CLINICMtQueueData> GetAll(int? otherConnectionStringIndex);
        EntityList<CLINICMtQueueData> GetAll(bool isOrderBy, string context);
        EntityList<CLINICMtQueueData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CLINICMtQueueData> GetAll(string orderBy, string sqlText);
        EntityList<CLINICMtQueueData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<CLINICMtQueueData> Get(string whereClause);
        EntityList<CLINICMtQueueData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<CLINICMtQueueData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<CLINICMtQueueData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CLINICMtQueueData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<CLINICMtQueueData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        CLINICMtQueueData GetByPrimaryKey(string queueid);
        CLINICMtQueueData GetByPrimaryKey(string queueid, int? otherConnectionStringIndex);
        CLINICMtQueueData GetByPrimaryKey(string queueid, string sqlText);
        CLINICMtQueueData GetByPrimaryKey(string queueid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns the queue number as a string, not an int. The date argument is also a string, so
        /// the signature gives it no DateTime type.
        /// </summary>
        string GetMaxQueueNoByOfiiceIDAndExamineName(string strOfficeID, string strExamineName,string strDate);

        /// <summary>
        /// Takes a reserveid rather than the queueid that Delete takes, and returns an int.
        /// </summary>
        int MyDelete(string reserveid);

        /// <summary>
        /// Returns a single CLINICMtQueueData for a reserve id, not an EntityList as the Get reads
        /// do.
        /// </summary>
        CLINICMtQueueData GetByReserveID(string strReserveID);
    }
}
