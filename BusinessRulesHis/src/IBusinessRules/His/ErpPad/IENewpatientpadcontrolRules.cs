/*
 * Declares operations on ENewpatientpadcontrolData records keyed by a string padcontrolrecordid.
 * It adds queries that return DataSets over time ranges and office ids, plus two extra write
 * members. The entity type is written in full each time because the imports do not include its
 * namespace. Standard members are paired with a form that adds a nullable int
 * otherConnectionStringIndex, while the extra members from GetPadControlRecord on have only one
 * form.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.ErpPad
{
    /// <summary>
    /// Contract implemented by ENewpatientpadcontrolRules: its public members, as the facades call them.
    /// </summary>
    public interface IENewpatientpadcontrolRules
    {
        /// <summary>
        /// Single-entity writes return an int, while the EntityList forms below return void.
        /// </summary>
        int Insert(EntityData.His.ErpPad.ENewpatientpadcontrolData entity);
        int Insert(EntityData.His.ErpPad.ENewpatientpadcontrolData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> list);
        void Insert(EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> list, int? otherConnectionStringIndex);

        int Update(EntityData.His.ErpPad.ENewpatientpadcontrolData entity);
        int Update(EntityData.His.ErpPad.ENewpatientpadcontrolData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> list);
        void Update(EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> list, int? otherConnectionStringIndex);

        int Delete(string padcontrolrecordid);
        int Delete(string padcontrolrecordid, int? otherConnectionStringIndex);
        int Delete(EntityData.His.ErpPad.ENewpatientpadcontrolData entity);
        int Delete(EntityData.His.ErpPad.ENewpatientpadcontrolData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> list);
        void Delete(EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> list, int? otherConnectionStringIndex);

        void Save(EntityData.His.ErpPad.ENewpatientpadcontrolData entity);
        void Save(EntityData.His.ErpPad.ENewpatientpadcontrolData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> list);
        void Save(EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> list, int? otherConnectionStringIndex);

        EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> GetAll();
        EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> GetAll(int? otherConnectionStringIndex);
        EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> GetAll(bool isOrderBy, string context);
        EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> GetAll(string orderBy, string sqlText);
        EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> Get(string whereClause);
        EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityData.His.ErpPad.ENewpatientpadcontrolData GetByPrimaryKey(string padcontrolrecordid);
        EntityData.His.ErpPad.ENewpatientpadcontrolData GetByPrimaryKey(string padcontrolrecordid, int? otherConnectionStringIndex);
        EntityData.His.ErpPad.ENewpatientpadcontrolData GetByPrimaryKey(string padcontrolrecordid, string sqlText);
        /// <summary>
        /// A null literal as the second argument is ambiguous between this string sqlText form and
        /// the int? form, so it needs a cast.
        /// </summary>
        EntityData.His.ErpPad.ENewpatientpadcontrolData GetByPrimaryKey(string padcontrolrecordid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetPadControlRecord takes two DataSets, a charge doctor id, an office id and a bool
        /// isAllOffice. It returns a typed list rather than a DataSet.
        /// </summary>
        EntityList<EntityData.His.ErpPad.ENewpatientpadcontrolData> GetPadControlRecord(DataSet PatientInfo, DataSet OutHosPatientInfo, string chargeDoctorID, string officeID, bool isAllOffice);

        /// <summary>
        /// This Update overload is selected by four parameters rather than an entity: inHosID,
        /// inHosTimes, padNameID and completeTime. It returns an int. DateTime cannot be null, so
        /// every call supplies a completion time.
        /// </summary>
        int Update(string inHosID, int inHosTimes, string padNameID, DateTime completeTime);

        /// <summary>
        /// ColDs is an out parameter, so the caller receives a DataTable along with the returned
        /// DataSet, and the language requires the method to assign it before returning normally.
        /// isByTime is a plain bool next to the two DateTime bounds.
        /// </summary>
        DataSet GetPadControl(DateTime startTime, DateTime endTime, bool isByTime, out DataTable ColDs, string officeID, string inhosstate);

        /// <summary>
        /// GetControlPatientForYS takes the same time parameters as GetPadControl but has no out
        /// table and no inhosstate.
        /// </summary>
        DataSet GetControlPatientForYS(DateTime startTime, DateTime endTime, bool isByTime,string OfficeID);

        /// <summary>
        /// GetDoctorPadControl matches GetPadControl except that it lacks inhosstate. It also
        /// returns a DataTable through ColDs.
        /// </summary>
        DataSet GetDoctorPadControl(DateTime startTime, DateTime endTime, bool isByTime, out DataTable ColDs, string officeID);

        /// <summary>
        /// GetTimeOutEpad takes the office id first and then dtstart and dtend. The other time
        /// queries put the DateTime bounds first.
        /// </summary>
        DataSet GetTimeOutEpad(string officeID, DateTime dtstart, DateTime dtend);

        /// <summary>
        /// DeleteEpadControlByControlType returns an int and takes inhosID, inhostimes and
        /// controlType. Its first two names are spelled in lower case, unlike in Update above, but
        /// the types are the same.
        /// </summary>
        int DeleteEpadControlByControlType(string inhosID, int inhostimes, string controlType);

        /// <summary>
        /// GetTimeOutPad takes the same inHosID, inHosTimes, padNameID triple as the four-argument
        /// Update, without the time, and returns a DataSet.
        /// </summary>
        DataSet GetTimeOutPad(string inHosID, int inHosTimes, string padNameID);
    }
}
