/*
 * Declares the CSurgicaldrapeData operations callers can use. They are insert, update, delete and
 * save for one entity or an EntityList, GetAll and Get reads in three shapes, and a lookup by the
 * string id, each with a form ending in a nullable int index. The added queries filter by diagnose
 * id, register id or drape number, and have no index form. Some signatures write String and others
 * string, which are the same type.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.ClinicDoctor;

namespace IBusinessRules.His.ClinicDoctor
{
    /// <summary>
    /// Contract implemented by CSurgicaldrapeRules: its public members, as the facades call them.
    /// </summary>
    public interface ICSurgicaldrapeRules
    {
        int Insert(CSurgicaldrapeData entity);
        int Insert(CSurgicaldrapeData entity, int? otherConnectionStringIndex);
        /// <summary>
        /// The list Insert returns an EntityList&lt;CSurgicaldrapeData&gt; rather than void, unlike
        /// the list forms of Update, Delete and Save.
        /// </summary>
        EntityList<CSurgicaldrapeData> Insert(EntityList<CSurgicaldrapeData> list);
        EntityList<CSurgicaldrapeData> Insert(EntityList<CSurgicaldrapeData> list, int? otherConnectionStringIndex);

        int Update(CSurgicaldrapeData entity);
        int Update(CSurgicaldrapeData entity, int? otherConnectionStringIndex);
        void Update(EntityList<CSurgicaldrapeData> list);
        void Update(EntityList<CSurgicaldrapeData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The key is a single String id, shared by Delete and GetByPrimaryKey.
        /// </summary>
        int Delete(String id);
        int Delete(String id, int? otherConnectionStringIndex);
        int Delete(CSurgicaldrapeData entity);
        int Delete(CSurgicaldrapeData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<CSurgicaldrapeData> list);
        void Delete(EntityList<CSurgicaldrapeData> list, int? otherConnectionStringIndex);

        void Save(CSurgicaldrapeData entity);
        void Save(CSurgicaldrapeData entity, int? otherConnectionStringIndex);
        void Save(EntityList<CSurgicaldrapeData> list);
        void Save(EntityList<CSurgicaldrapeData> list, int? otherConnectionStringIndex);

        EntityList<CSurgicaldrapeData> GetAll();
        EntityList<CSurgicaldrapeData> GetAll(int? otherConnectionStringIndex);
        EntityList<CSurgicaldrapeData> GetAll(bool isOrderBy, string context);
        EntityList<CSurgicaldrapeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CSurgicaldrapeData> GetAll(String orderBy, String sqlText);
        EntityList<CSurgicaldrapeData> GetAll(String orderBy, String sqlText, int? otherConnectionStringIndex);

        EntityList<CSurgicaldrapeData> Get(string whereClause);
        EntityList<CSurgicaldrapeData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<CSurgicaldrapeData> Get(String whereClause, bool isOrderBy, String context);
        EntityList<CSurgicaldrapeData> Get(String whereClause, bool isOrderBy, String context, int? otherConnectionStringIndex);
        EntityList<CSurgicaldrapeData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<CSurgicaldrapeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        CSurgicaldrapeData GetByPrimaryKey(string id);
        CSurgicaldrapeData GetByPrimaryKey(string id, int? otherConnectionStringIndex);
        CSurgicaldrapeData GetByPrimaryKey(string id, string sqlText);
        CSurgicaldrapeData GetByPrimaryKey(string id, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns a DataSet filtered by diagnose id, applying person and an int state.
        /// </summary>
        DataSet GetByDiagnoseid(string diagnoseid, string applyPerson, int state);

        /// <summary>
        /// Has GetByDiagnoseid's parameters with a register id first. The one-argument overload at
        /// 524 returns an EntityList instead of a DataSet.
        /// </summary>
        DataSet GetByRegisterID(string RegisterID, string applyPerson, int state);

        /// <summary>
        /// Returns an EntityList, so the signature allows several records for one drape number.
        /// </summary>
        EntityList<CSurgicaldrapeData> GetBySurgicaldrapeno(string Surgicaldrapeno);

        EntityList<CSurgicaldrapeData> GetByRegisterID(string RegisterID);
    }
}
