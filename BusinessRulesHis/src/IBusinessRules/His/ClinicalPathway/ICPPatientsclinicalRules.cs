/*
 * Declares the operations for CPPatientsclinicalData records, keyed by a string
 * patientsclinicalid. It has the usual single-entity and EntityList writes and the GetAll, Get and
 * GetByPrimaryKey reads, each paired with a form that takes a nullable int
 * otherConnectionStringIndex. It also declares a five-argument Insert that takes one
 * CPPatientsclinicalData together with EntityLists of discharge, form-contents, doctor and
 * schedule entities, and FindOutPathPatients, which returns a DataSet.
 */
using System.Data;
using EntityData.His.ClinicalPathway;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.ClinicalPathway
{
    /// <summary>
    /// Contract implemented by CPPatientsclinicalRules: its public members, as the facades call them.
    /// </summary>
    public interface ICPPatientsclinicalRules
    {
        /// <summary>
        /// Insert on a single entity returns an int. The list forms and the five-argument form
        /// return void.
        /// </summary>
        int Insert(CPPatientsclinicalData entity);
        int Insert(CPPatientsclinicalData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<CPPatientsclinicalData> list);
        void Insert(EntityList<CPPatientsclinicalData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// This Insert takes the clinical record followed by four EntityLists of related types in a
        /// fixed order: CPPatientsdischargeData, CPPatientsformcontentsData, CPPatientsdoctorData
        /// and CPPatientscheduleData. It has no otherConnectionStringIndex twin.
        /// </summary>
        void Insert(CPPatientsclinicalData pcdata, EntityList<CPPatientsdischargeData> patientsdischargeList, EntityList<CPPatientsformcontentsData> patientsformcontentsList, EntityList<CPPatientsdoctorData> patientsdoctorList, EntityList<CPPatientscheduleData> patientscheduleList);

        /// <summary>
        /// Update mirrors the single-entity and list shapes of Insert but has no multi-list form.
        /// </summary>
        int Update(CPPatientsclinicalData entity);
        int Update(CPPatientsclinicalData entity, int? otherConnectionStringIndex);
        void Update(EntityList<CPPatientsclinicalData> list);
        void Update(EntityList<CPPatientsclinicalData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete takes the string patientsclinicalid, one entity, or an EntityList.
        /// </summary>
        int Delete(string patientsclinicalid);
        int Delete(string patientsclinicalid, int? otherConnectionStringIndex);
        int Delete(CPPatientsclinicalData entity);
        int Delete(CPPatientsclinicalData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<CPPatientsclinicalData> list);
        void Delete(EntityList<CPPatientsclinicalData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Save returns void in all four overloads.
        /// </summary>
        void Save(CPPatientsclinicalData entity);
        void Save(CPPatientsclinicalData entity, int? otherConnectionStringIndex);
        void Save(EntityList<CPPatientsclinicalData> list);
        void Save(EntityList<CPPatientsclinicalData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The bool isOrderBy and string orderBy overloads of GetAll differ only in the type of
        /// their first parameter.
        /// </summary>
        EntityList<CPPatientsclinicalData> GetAll();
        EntityList<CPPatientsclinicalData> GetAll(int? otherConnectionStringIndex);
        EntityList<CPPatientsclinicalData> GetAll(bool isOrderBy, string context);
        EntityList<CPPatientsclinicalData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CPPatientsclinicalData> GetAll(string orderBy, string sqlText);
        EntityList<CPPatientsclinicalData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Get places a string whereClause before each GetAll shape.
        /// </summary>
        EntityList<CPPatientsclinicalData> Get(string whereClause);
        EntityList<CPPatientsclinicalData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<CPPatientsclinicalData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<CPPatientsclinicalData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CPPatientsclinicalData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<CPPatientsclinicalData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey returns one CPPatientsclinicalData for the string key. The sqlText forms
        /// put the string after the key.
        /// </summary>
        CPPatientsclinicalData GetByPrimaryKey(string patientsclinicalid);
        CPPatientsclinicalData GetByPrimaryKey(string patientsclinicalid, int? otherConnectionStringIndex);
        CPPatientsclinicalData GetByPrimaryKey(string patientsclinicalid, string sqlText);
        CPPatientsclinicalData GetByPrimaryKey(string patientsclinicalid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// FindOutPathPatients takes a string inhosid and an int currentmark and returns an untyped
        /// DataSet instead of an EntityList. It has no connection-index overload.
        /// </summary>
        DataSet FindOutPathPatients(string inhosid, int currentmark);
    }
}
