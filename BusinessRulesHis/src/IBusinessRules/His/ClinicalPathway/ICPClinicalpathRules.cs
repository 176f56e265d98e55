/*
 * Declares the CPClinicalpathData operations callers can use. They are insert, update, delete and
 * save for one entity or an EntityList, GetAll and Get reads in three shapes, and a lookup by the
 * string clinicalpathid. Each has a form ending in a nullable int otherConnectionStringIndex. One
 * extra Insert takes a path together with six lists of related records and has no index form.
 */
using EntityData.His.ClinicalPathway;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.ClinicalPathway
{
    /// <summary>
    /// Contract implemented by CPClinicalpathRules: its public members, as the facades call them.
    /// </summary>
    public interface ICPClinicalpathRules
    {
        int Insert(CPClinicalpathData entity);
        int Insert(CPClinicalpathData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<CPClinicalpathData> list);
        void Insert(EntityList<CPClinicalpathData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Takes one CPClinicalpathData plus EntityLists of CPConditioninfoData,
        /// CPDischargestandardData, CPPathscheduleData, CPPathformdoctorData,
        /// CPDoctorcorrespondenceData and CPClinicaltypeData in a single call. Callers must pass
        /// all six lists in this order, and the call returns void.
        /// </summary>
        void Insert(CPClinicalpathData cpdata, EntityList<CPConditioninfoData> conditionList, EntityList<CPDischargestandardData> dischargestandarList, EntityList<CPPathscheduleData> scheduleList, EntityList<CPPathformdoctorData> formdoctorList, EntityList<CPDoctorcorrespondenceData> correspondenceList, EntityList<CPClinicaltypeData> typeList);

        int Update(CPClinicalpathData entity);
        int Update(CPClinicalpathData entity, int? otherConnectionStringIndex);
        void Update(EntityList<CPClinicalpathData> list);
        void Update(EntityList<CPClinicalpathData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// clinicalpathid is the one key value taken by Delete and GetByPrimaryKey.
        /// </summary>
        int Delete(string  clinicalpathid);
        int Delete(string clinicalpathid, int? otherConnectionStringIndex);
        int Delete(CPClinicalpathData entity);
        int Delete(CPClinicalpathData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<CPClinicalpathData> list);
        void Delete(EntityList<CPClinicalpathData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Save returns void for a single entity and for a list alike.
        /// </summary>
        void Save(CPClinicalpathData entity);
        void Save(CPClinicalpathData entity, int? otherConnectionStringIndex);
        void Save(EntityList<CPClinicalpathData> list);
        void Save(EntityList<CPClinicalpathData> list, int? otherConnectionStringIndex);

        EntityList<CPClinicalpathData> GetAll();
        EntityList<CPClinicalpathData> GetAll(int? otherConnectionStringIndex);
        EntityList<CPClinicalpathData> GetAll(bool isOrderBy, string context);
        EntityList<CPClinicalpathData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CPClinicalpathData> GetAll(string orderBy, string sqlText);
        EntityList<CPClinicalpathData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<CPClinicalpathData> Get(string whereClause);
        EntityList<CPClinicalpathData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<CPClinicalpathData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<CPClinicalpathData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CPClinicalpathData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<CPClinicalpathData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns one CPClinicalpathData; the sqlText overloads add a string after the id.
        /// </summary>
        CPClinicalpathData GetByPrimaryKey(string clinicalpathid);
        CPClinicalpathData GetByPrimaryKey(string clinicalpathid, int? otherConnectionStringIndex);
        CPClinicalpathData GetByPrimaryKey(string clinicalpathid, string sqlText);
        CPClinicalpathData GetByPrimaryKey(string clinicalpathid, string sqlText, int? otherConnectionStringIndex);
    }
}
