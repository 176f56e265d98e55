/*
 * Declares the CClinicemrqcDetailData operations callers can use. They are insert, update, delete
 * and save for one entity or an EntityList, three shapes of GetAll and Get reads, and a lookup by
 * a single string id. One added query filters by both a diagnose id and a register id. Each
 * generic operation has a form ending in a nullable index typed as System.Int32?, which is the
 * same type as int?, so these overloads have the same signatures as in the other rule contracts.
 */
using System;
using EntityData.His.ClinicDoctor;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.ClinicDoctor
{
    /// <summary>
    /// Contract implemented by CClinicemrqcDetailRules: its public members, as the facades call them.
    /// </summary>
    public interface ICClinicemrqcDetailRules
    {
        int Insert(CClinicemrqcDetailData entity);
        int Insert(CClinicemrqcDetailData entity, System.Int32? otherConnectionStringIndex);
        /// <summary>
        /// The list forms of Insert, Update, Delete and Save all return void, while the
        /// single-entity Insert, Update and Delete return int.
        /// </summary>
        void Insert(EntityList<CClinicemrqcDetailData> list);
        void Insert(EntityList<CClinicemrqcDetailData> list, System.Int32? otherConnectionStringIndex);

        int Update(CClinicemrqcDetailData entity);
        int Update(CClinicemrqcDetailData entity, System.Int32? otherConnectionStringIndex);
        void Update(EntityList<CClinicemrqcDetailData> list);
        void Update(EntityList<CClinicemrqcDetailData> list, System.Int32? otherConnectionStringIndex);

        /// <summary>
        /// The key is one string id, used by this Delete and by every GetByPrimaryKey overload.
        /// </summary>
        int Delete(string id);
        int Delete(string id, System.Int32? otherConnectionStringIndex);
        int Delete(CClinicemrqcDetailData entity);
        int Delete(CClinicemrqcDetailData entity, System.Int32? otherConnectionStringIndex);
        void Delete(EntityList<CClinicemrqcDetailData> list);
        void Delete(EntityList<CClinicemrqcDetailData> list, System.Int32? otherConnectionStringIndex);

        void Save(CClinicemrqcDetailData entity);
        void Save(CClinicemrqcDetailData entity, System.Int32? otherConnectionStringIndex);
        void Save(EntityList<CClinicemrqcDetailData> list);
        void Save(EntityList<CClinicemrqcDetailData> list, System.Int32? otherConnectionStringIndex);

        /// <summary>
        /// The bool-with-string and string-with-string GetAll shapes are distinguished only by the
        /// type of their first argument.
        /// </summary>
        EntityList<CClinicemrqcDetailData> GetAll();
        EntityList<CClinicemrqcDetailData> GetAll(System.Int32? otherConnectionStringIndex);
        EntityList<CClinicemrqcDetailData> GetAll(bool isOrderBy, string context);
        EntityList<CClinicemrqcDetailData> GetAll(bool isOrderBy, string context, System.Int32? otherConnectionStringIndex);
        EntityList<CClinicemrqcDetailData> GetAll(string orderBy, string sqlText);
        EntityList<CClinicemrqcDetailData> GetAll(string orderBy, string sqlText, System.Int32? otherConnectionStringIndex);

        /// <summary>
        /// Get adds a leading whereClause string to each GetAll shape.
        /// </summary>
        EntityList<CClinicemrqcDetailData> Get(string whereClause);
        EntityList<CClinicemrqcDetailData> Get(string whereClause, System.Int32? otherConnectionStringIndex);
        EntityList<CClinicemrqcDetailData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<CClinicemrqcDetailData> Get(string whereClause, bool isOrderBy, string context, System.Int32? otherConnectionStringIndex);
        EntityList<CClinicemrqcDetailData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<CClinicemrqcDetailData> Get(string whereClause, string orderBy, string sqlText, System.Int32? otherConnectionStringIndex);

        /// <summary>
        /// Returns one entity, not a list; the sqlText overloads add a string after the id.
        /// </summary>
        CClinicemrqcDetailData GetByPrimaryKey(string id);
        CClinicemrqcDetailData GetByPrimaryKey(string id, System.Int32? otherConnectionStringIndex);
        CClinicemrqcDetailData GetByPrimaryKey(string id, string sqlText);
        CClinicemrqcDetailData GetByPrimaryKey(string id, string sqlText, System.Int32? otherConnectionStringIndex);

        /// <summary>
        /// Needs both a diagnose id and a register id and returns an EntityList; there is no form
        /// taking the nullable index.
        /// </summary>
        EntityList<CClinicemrqcDetailData> FindByDiagnoseAndRegister(string Diagnoseid, string Registerid);
    }
}
