/*
 * Declares the contract for NAllotmentcontrolData, keyed by a string allotmentcontrolid, in the
 * same shape as the MobileDoctor rules interfaces. Insert, Update, Delete, Save, GetAll, Get and
 * GetByPrimaryKey each have a twin with a trailing int? otherConnectionStringIndex. Between the
 * write and read families sit eight helpers that return a System.Data DataSet. These take one
 * string or nothing and have no connection-index form, so they cannot be pointed at another
 * connection through this interface.
 */
using SystemFramework.NewCommon;
using EntityData.His.Nurse;
using System.Data;

namespace IBusinessRules.His.Nurse
{
    /// <summary>
    /// The public members of BusinessRules.His.Nurse.NAllotmentcontrolRules.
    /// </summary>
    public interface INAllotmentcontrolRules
    {
        int Insert(NAllotmentcontrolData entity);
        int Insert(NAllotmentcontrolData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<NAllotmentcontrolData> list);
        void Insert(EntityList<NAllotmentcontrolData> list, int? otherConnectionStringIndex);
        int Update(NAllotmentcontrolData entity);
        int Update(NAllotmentcontrolData entity, int? otherConnectionStringIndex);
        void Update(EntityList<NAllotmentcontrolData> list);
        void Update(EntityList<NAllotmentcontrolData> list, int? otherConnectionStringIndex);
        int Delete(string allotmentcontrolid);
        int Delete(string allotmentcontrolid, int? otherConnectionStringIndex);
        int Delete(NAllotmentcontrolData entity);
        int Delete(NAllotmentcontrolData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<NAllotmentcontrolData> list);
        void Delete(EntityList<NAllotmentcontrolData> list, int? otherConnectionStringIndex);
        void Save(NAllotmentcontrolData entity);
        void Save(NAllotmentcontrolData entity, int? otherConnectionStringIndex);
        void Save(EntityList<NAllotmentcontrolData> list);
        void Save(EntityList<NAllotmentcontrolData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// FindNurseIfro and FindALLOffice take no arguments, and the other six helpers each take a
        /// single string.
        /// </summary>
        DataSet FindNurseIfro();
        DataSet getfileds(string codeno);
        /// <summary>
        /// Takes the office as a string officename, whereas INComprehensiveassessmentRules and
        /// INNexamregistrationRules declare FindNurse(object officeid).
        /// </summary>
        DataSet FindNurse(string officename);
        DataSet FindALLOffice();
        DataSet FindNurseMX(string officename);
        /// <summary>
        /// GetID, GetUserID and GetFill recur with identical signatures in the other Nurse rules
        /// interfaces, and all return a DataSet rather than typed entities.
        /// </summary>
        DataSet GetID(string codeno);
        DataSet GetUserID(string userid);
        DataSet GetFill(string SysID);
        EntityList<NAllotmentcontrolData> GetAll();
        EntityList<NAllotmentcontrolData> GetAll(int? otherConnectionStringIndex);
        EntityList<NAllotmentcontrolData> GetAll(bool isOrderBy, string context);
        EntityList<NAllotmentcontrolData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<NAllotmentcontrolData> GetAll(string orderBy, string sqlText);
        EntityList<NAllotmentcontrolData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<NAllotmentcontrolData> Get(string whereClause);
        EntityList<NAllotmentcontrolData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<NAllotmentcontrolData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<NAllotmentcontrolData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<NAllotmentcontrolData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<NAllotmentcontrolData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        NAllotmentcontrolData GetByPrimaryKey(string allotmentcontrolid);
        NAllotmentcontrolData GetByPrimaryKey(string allotmentcontrolid, int? otherConnectionStringIndex);
        /// <summary>
        /// A bare null second argument is ambiguous between sqlText and otherConnectionStringIndex
        /// and does not compile.
        /// </summary>
        NAllotmentcontrolData GetByPrimaryKey(string allotmentcontrolid, string sqlText);
        NAllotmentcontrolData GetByPrimaryKey(string allotmentcontrolid, string sqlText, int? otherConnectionStringIndex);
    }
}
