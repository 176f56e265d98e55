/*
 * Declares the operations on NComprehensiveassessmentData records, keyed by a string
 * comprehensiveassessmentid. The Insert, Update, Delete, Save, GetAll, Get and GetByPrimaryKey
 * families each pair a plain overload with one ending in int? otherConnectionStringIndex.
 * Single-entity writes return an int, while EntityList writes and Save return void. Seven further
 * members return a System.Data DataSet, take at most one argument and have no connection-index
 * form.
 */
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.Nurse;

namespace IBusinessRules.His.Nurse
{
    /// <summary>
    /// The public members of BusinessRules.His.Nurse.NComprehensiveassessmentRules.
    /// </summary>
    public interface INComprehensiveassessmentRules
    {
        int Insert(NComprehensiveassessmentData entity);
        int Insert(NComprehensiveassessmentData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<NComprehensiveassessmentData> list);
        void Insert(EntityList<NComprehensiveassessmentData> list, int? otherConnectionStringIndex);
        int Update(NComprehensiveassessmentData entity);
        int Update(NComprehensiveassessmentData entity, int? otherConnectionStringIndex);
        void Update(EntityList<NComprehensiveassessmentData> list);
        void Update(EntityList<NComprehensiveassessmentData> list, int? otherConnectionStringIndex);
        int Delete(string comprehensiveassessmentid);
        int Delete(string comprehensiveassessmentid, int? otherConnectionStringIndex);
        int Delete(NComprehensiveassessmentData entity);
        int Delete(NComprehensiveassessmentData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<NComprehensiveassessmentData> list);
        void Delete(EntityList<NComprehensiveassessmentData> list, int? otherConnectionStringIndex);
        void Save(NComprehensiveassessmentData entity);
        void Save(NComprehensiveassessmentData entity, int? otherConnectionStringIndex);
        void Save(EntityList<NComprehensiveassessmentData> list);
        void Save(EntityList<NComprehensiveassessmentData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// GetDataFill(codeno) and GetData() are declared with the same signatures in
        /// INNerrorentryRules, INNexamregistrationRules and INNlearnpmanagementRules.
        /// </summary>
        DataSet GetDataFill(string codeno);
        DataSet GetData();
        /// <summary>
        /// officeid is typed object, so any value satisfies the signature, with value types boxed.
        /// The parameter type gives no compile-time check on what the implementation expects.
        /// </summary>
        DataSet FindNurse(object officeid);
        /// <summary>
        /// FindNurseMX takes a string officename, even though FindNurse above takes an object
        /// officeid.
        /// </summary>
        DataSet FindNurseMX(string officename);
        DataSet GetID(string codeno);
        DataSet GetUserID(string userid);
        DataSet GetFill(string SysID);
        EntityList<NComprehensiveassessmentData> GetAll();
        EntityList<NComprehensiveassessmentData> GetAll(int? otherConnectionStringIndex);
        EntityList<NComprehensiveassessmentData> GetAll(bool isOrderBy, string context);
        EntityList<NComprehensiveassessmentData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<NComprehensiveassessmentData> GetAll(string orderBy, string sqlText);
        EntityList<NComprehensiveassessmentData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<NComprehensiveassessmentData> Get(string whereClause);
        EntityList<NComprehensiveassessmentData> Get(string whereClause, int? otherConnectionStringIndex);
        /// <summary>
        /// A null second argument cannot bind to bool isOrderBy, so it selects the orderBy/sqlText
        /// overload below.
        /// </summary>
        EntityList<NComprehensiveassessmentData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<NComprehensiveassessmentData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<NComprehensiveassessmentData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<NComprehensiveassessmentData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        NComprehensiveassessmentData GetByPrimaryKey(string comprehensiveassessmentid);
        NComprehensiveassessmentData GetByPrimaryKey(string comprehensiveassessmentid, int? otherConnectionStringIndex);
        /// <summary>
        /// Call this with a typed second argument, because GetByPrimaryKey(id, null) is ambiguous
        /// between this overload and the int? overload.
        /// </summary>
        NComprehensiveassessmentData GetByPrimaryKey(string comprehensiveassessmentid, string sqlText);
        NComprehensiveassessmentData GetByPrimaryKey(string comprehensiveassessmentid, string sqlText, int? otherConnectionStringIndex);
    }
}
