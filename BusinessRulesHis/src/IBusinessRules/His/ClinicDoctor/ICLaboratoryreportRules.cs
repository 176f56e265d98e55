/*
 * Declares the CLaboratoryreportData operations callers can use. They are insert, update, delete
 * and save for one entity or an EntityList, GetAll and Get reads in three shapes, and a lookup by
 * the string id, each with a form ending in a nullable index. The added queries filter by diagnose
 * id, register id or report number, and have no index form. Some return an untyped DataSet instead
 * of typed entities.
 */
using System;
using System.Data;
using EntityData.His.ClinicDoctor;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.ClinicDoctor
{
    /// <summary>
    /// Contract implemented by CLaboratoryreportRules: its public members, as the facades call them.
    /// </summary>
    public interface ICLaboratoryreportRules
    {
        int Insert(CLaboratoryreportData entity);
        int Insert(CLaboratoryreportData entity, int? otherConnectionStringIndex);
        /// <summary>
        /// The list Insert returns an EntityList&lt;CLaboratoryreportData&gt; rather than void. The
        /// Int32? in the next form is the same type as the int? used elsewhere.
        /// </summary>
        EntityList<CLaboratoryreportData> Insert(EntityList<CLaboratoryreportData> list);
        EntityList<CLaboratoryreportData> Insert(EntityList<CLaboratoryreportData> list, Int32? otherConnectionStringIndex);

        int Update(CLaboratoryreportData entity);
        int Update(CLaboratoryreportData entity, int? otherConnectionStringIndex);
        void Update(EntityList<CLaboratoryreportData> list);
        void Update(EntityList<CLaboratoryreportData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The key is one string id, shared by Delete and GetByPrimaryKey.
        /// </summary>
        int Delete(string id);
        int Delete(string id, int? otherConnectionStringIndex);
        int Delete(CLaboratoryreportData entity);
        int Delete(CLaboratoryreportData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<CLaboratoryreportData> list);
        void Delete(EntityList<CLaboratoryreportData> list, int? otherConnectionStringIndex);

        void Save(CLaboratoryreportData entity);
        void Save(CLaboratoryreportData entity, int? otherConnectionStringIndex);
        void Save(EntityList<CLaboratoryreportData> list);
        void Save(EntityList<CLaboratoryreportData> list, int? otherConnectionStringIndex);

        EntityList<CLaboratoryreportData> GetAll();
        EntityList<CLaboratoryreportData> GetAll(int? otherConnectionStringIndex);
        EntityList<CLaboratoryreportData> GetAll(bool isOrderBy, string context);
        EntityList<CLaboratoryreportData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CLaboratoryreportData> GetAll(string orderBy, string sqlText);
        EntityList<CLaboratoryreportData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<CLaboratoryreportData> Get(string whereClause);
        EntityList<CLaboratoryreportData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<CLaboratoryreportData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<CLaboratoryreportData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CLaboratoryreportData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<CLaboratoryreportData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        CLaboratoryreportData GetByPrimaryKey(string id);
        CLaboratoryreportData GetByPrimaryKey(string id, int? otherConnectionStringIndex);
        CLaboratoryreportData GetByPrimaryKey(string id, string sqlText);
        CLaboratoryreportData GetByPrimaryKey(string id, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns a DataSet filtered by diagnose id, applying person and an int state.
        /// </summary>
        DataSet GetByDiagnoseid(string diagnoseid, string applyPerson, int state);

        /// <summary>
        /// Has GetByDiagnoseid's parameters with a register id first; the single-string
        /// GetByRegisterID at 461 returns an EntityList instead of a DataSet.
        /// </summary>
        DataSet GetByRegisterID(string RegisterID, string applyPerson, int state);

        /// <summary>
        /// Returns an EntityList, so the signature allows several reports for one report number.
        /// </summary>
        EntityList<CLaboratoryreportData> GetByLaboratoryreportno(string Laboratoryreportno);

        EntityList<CLaboratoryreportData> GetByRegisterID(string RegisterID);
    }
}
