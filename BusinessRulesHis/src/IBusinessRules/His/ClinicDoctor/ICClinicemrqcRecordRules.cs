/*
 * Declares the CClinicemrqcRecordData operations callers can use. They are insert, update, delete
 * and save for one entity or an EntityList, GetAll and Get reads in three shapes, and a lookup by
 * the string recordid. Each of these has a form with a trailing nullable int
 * otherConnectionStringIndex. Two added report queries return an untyped DataSet and take no index
 * argument.
 */
using System.Data;
using EntityData.His.ClinicDoctor;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.ClinicDoctor
{
    /// <summary>
    /// Contract implemented by CClinicemrqcRecordRules: its public members, as the facades call them.
    /// </summary>
    public interface ICClinicemrqcRecordRules
    {
        int Insert(CClinicemrqcRecordData entity);
        int Insert(CClinicemrqcRecordData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<CClinicemrqcRecordData> list);
        void Insert(EntityList<CClinicemrqcRecordData> list, int? otherConnectionStringIndex);

        int Update(CClinicemrqcRecordData entity);
        int Update(CClinicemrqcRecordData entity, int? otherConnectionStringIndex);
        void Update(EntityList<CClinicemrqcRecordData> list);
        void Update(EntityList<CClinicemrqcRecordData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// recordid is the one key value taken by Delete and GetByPrimaryKey.
        /// </summary>
        int Delete(string recordid);
        int Delete(string recordid, int? otherConnectionStringIndex);
        int Delete(CClinicemrqcRecordData entity);
        int Delete(CClinicemrqcRecordData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<CClinicemrqcRecordData> list);
        void Delete(EntityList<CClinicemrqcRecordData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Save returns void for a single entity and for a list alike.
        /// </summary>
        void Save(CClinicemrqcRecordData entity);
        void Save(CClinicemrqcRecordData entity, int? otherConnectionStringIndex);
        void Save(EntityList<CClinicemrqcRecordData> list);
        void Save(EntityList<CClinicemrqcRecordData> list, int? otherConnectionStringIndex);

        EntityList<CClinicemrqcRecordData> GetAll();
        EntityList<CClinicemrqcRecordData> GetAll(int? otherConnectionStringIndex);
        EntityList<CClinicemrqcRecordData> GetAll(bool isOrderBy, string context);
        EntityList<CClinicemrqcRecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CClinicemrqcRecordData> GetAll(string orderBy, string sqlText);
        EntityList<CClinicemrqcRecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<CClinicemrqcRecordData> Get(string whereClause);
        EntityList<CClinicemrqcRecordData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<CClinicemrqcRecordData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<CClinicemrqcRecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CClinicemrqcRecordData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<CClinicemrqcRecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        CClinicemrqcRecordData GetByPrimaryKey(string recordid);
        CClinicemrqcRecordData GetByPrimaryKey(string recordid, int? otherConnectionStringIndex);
        CClinicemrqcRecordData GetByPrimaryKey(string recordid, string sqlText);
        CClinicemrqcRecordData GetByPrimaryKey(string recordid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns a DataSet, filtered by an int findType, office and doctor strings, and a start
        /// and end date. The dates are passed as strings rather than DateTime, so the signature
        /// puts no date type on them.
        /// </summary>
        DataSet GetReportData(int findType, string Office, string Doctor, string startDate, string endDate);

        /// <summary>
        /// Takes the same string start and end dates as GetReportData, but no findType, office or
        /// doctor, and also returns a DataSet.
        /// </summary>
        DataSet FindQcWork(string startDate, string endDate);
    }
}
