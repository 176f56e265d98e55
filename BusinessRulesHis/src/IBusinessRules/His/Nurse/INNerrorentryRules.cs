/*
 * Declares the contract for NNerrorentryData records keyed by a string errorentryid. It pairs
 * plain and int? otherConnectionStringIndex overloads for Insert, Update, Delete, Save, GetAll,
 * Get and GetByPrimaryKey. Five helpers return a System.Data DataSet and take at most one string,
 * and none of them accepts a connection index. Unlike INComprehensiveassessmentRules and
 * INNexamregistrationRules, it declares no FindNurse or FindNurseMX.
 */
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.Nurse;

namespace IBusinessRules.His.Nurse
{
    /// <summary>
    /// The public members of BusinessRules.His.Nurse.NNerrorentryRules.
    /// </summary>
    public interface INNerrorentryRules
    {
        int Insert(NNerrorentryData entity);
        int Insert(NNerrorentryData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<NNerrorentryData> list);
        void Insert(EntityList<NNerrorentryData> list, int? otherConnectionStringIndex);
        int Update(NNerrorentryData entity);
        int Update(NNerrorentryData entity, int? otherConnectionStringIndex);
        void Update(EntityList<NNerrorentryData> list);
        void Update(EntityList<NNerrorentryData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Deleting by key needs only errorentryid; the entity and EntityList overloads below serve
        /// callers that already hold records.
        /// </summary>
        int Delete(string errorentryid);
        int Delete(string errorentryid, int? otherConnectionStringIndex);
        int Delete(NNerrorentryData entity);
        int Delete(NNerrorentryData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<NNerrorentryData> list);
        void Delete(EntityList<NNerrorentryData> list, int? otherConnectionStringIndex);
        void Save(NNerrorentryData entity);
        void Save(NNerrorentryData entity, int? otherConnectionStringIndex);
        void Save(EntityList<NNerrorentryData> list);
        void Save(EntityList<NNerrorentryData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// GetDataFill and GetID both take a string codeno but are separate members, so a caller
        /// chooses between them by name, not by argument.
        /// </summary>
        DataSet GetDataFill(string codeno);
        DataSet GetData();
        DataSet GetID(string codeno);
        DataSet GetUserID(string userid);
        DataSet GetFill(string SysID);
        EntityList<NNerrorentryData> GetAll();
        EntityList<NNerrorentryData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// The bool isOrderBy and string context pair is the alternative to the string orderBy and
        /// sqlText pair two overloads down, and a bool argument selects this one.
        /// </summary>
        EntityList<NNerrorentryData> GetAll(bool isOrderBy, string context);
        EntityList<NNerrorentryData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<NNerrorentryData> GetAll(string orderBy, string sqlText);
        EntityList<NNerrorentryData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<NNerrorentryData> Get(string whereClause);
        EntityList<NNerrorentryData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<NNerrorentryData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<NNerrorentryData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<NNerrorentryData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<NNerrorentryData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        NNerrorentryData GetByPrimaryKey(string errorentryid);
        NNerrorentryData GetByPrimaryKey(string errorentryid, int? otherConnectionStringIndex);
        /// <summary>
        /// A literal null second argument does not compile here, since it fits both sqlText and
        /// otherConnectionStringIndex.
        /// </summary>
        NNerrorentryData GetByPrimaryKey(string errorentryid, string sqlText);
        NNerrorentryData GetByPrimaryKey(string errorentryid, string sqlText, int? otherConnectionStringIndex);
    }
}
