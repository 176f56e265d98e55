/*
 * Declares operations on ENewpadqualityctrlDetailData records keyed by a string qdetailid. It also
 * has four members outside the usual pattern: a lookup by an ArrayList of key values, a DataSet
 * report query with a matching count for one condition string, and a status update from a DataSet.
 * Only the standard members have forms that add a nullable int otherConnectionStringIndex. The
 * System.Collections and System.Data imports serve ArrayList and DataSet.
 */
using System.Collections;
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.ErpPad;

namespace IBusinessRules.His.ErpPad
{
    /// <summary>
    /// Contract implemented by ENewpadqualityctrlDetailRules: its public members, as the facades call them.
    /// </summary>
    public interface IENewpadqualityctrlDetailRules
    {
        int Insert(ENewpadqualityctrlDetailData entity);
        int Insert(ENewpadqualityctrlDetailData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<ENewpadqualityctrlDetailData> list);
        void Insert(EntityList<ENewpadqualityctrlDetailData> list, int? otherConnectionStringIndex);

        int Update(ENewpadqualityctrlDetailData entity);
        int Update(ENewpadqualityctrlDetailData entity, int? otherConnectionStringIndex);
        void Update(EntityList<ENewpadqualityctrlDetailData> list);
        void Update(EntityList<ENewpadqualityctrlDetailData> list, int? otherConnectionStringIndex);

        int Delete(string qdetailid);
        int Delete(string qdetailid, int? otherConnectionStringIndex);
        int Delete(ENewpadqualityctrlDetailData entity);
        int Delete(ENewpadqualityctrlDetailData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<ENewpadqualityctrlDetailData> list);
        void Delete(EntityList<ENewpadqualityctrlDetailData> list, int? otherConnectionStringIndex);

        void Save(ENewpadqualityctrlDetailData entity);
        void Save(ENewpadqualityctrlDetailData entity, int? otherConnectionStringIndex);
        void Save(EntityList<ENewpadqualityctrlDetailData> list);
        void Save(EntityList<ENewpadqualityctrlDetailData> list, int? otherConnectionStringIndex);

        EntityList<ENewpadqualityctrlDetailData> GetAll();
        EntityList<ENewpadqualityctrlDetailData> GetAll(int? otherConnectionStringIndex);
        EntityList<ENewpadqualityctrlDetailData> GetAll(bool isOrderBy, string context);
        EntityList<ENewpadqualityctrlDetailData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<ENewpadqualityctrlDetailData> GetAll(string orderBy, string sqlText);
        EntityList<ENewpadqualityctrlDetailData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<ENewpadqualityctrlDetailData> Get(string whereClause);
        EntityList<ENewpadqualityctrlDetailData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<ENewpadqualityctrlDetailData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<ENewpadqualityctrlDetailData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<ENewpadqualityctrlDetailData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<ENewpadqualityctrlDetailData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        ENewpadqualityctrlDetailData GetByPrimaryKey(string qdetailid);
        ENewpadqualityctrlDetailData GetByPrimaryKey(string qdetailid, int? otherConnectionStringIndex);
        ENewpadqualityctrlDetailData GetByPrimaryKey(string qdetailid, string sqlText);
        /// <summary>
        /// A null literal as the second argument is ambiguous between this string sqlText form and
        /// the int? form, so it needs a cast.
        /// </summary>
        ENewpadqualityctrlDetailData GetByPrimaryKey(string qdetailid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// FindByPrimaryKey takes a non-generic ArrayList, so the compiler does not check its
        /// element types. It returns a list rather than one record.
        /// </summary>
        EntityList<ENewpadqualityctrlDetailData> FindByPrimaryKey(ArrayList KeyValue);

        /// <summary>
        /// GetQuilityContrlDetialReportData and GetQuilityContrlDetialReportNum both take a single
        /// strCondition string. The first returns a DataSet and the second an int.
        /// </summary>
        System.Data.DataSet GetQuilityContrlDetialReportData(string strCondition);

        /// <summary>
        /// UpdateStatus takes a whole DataSet under the parameter name entity and returns nothing.
        /// It has no index overload.
        /// </summary>
        void UpdateStatus(System.Data.DataSet entity);

        int GetQuilityContrlDetialReportNum(string strCondition);
    }
}
