/*
 * Declares the data-access contract for NNexamregistrationData records keyed by a string
 * examregistrationid. Each Insert, Update, Delete, Save, GetAll, Get and GetByPrimaryKey member
 * has a twin ending in int? otherConnectionStringIndex. Single-entity writes return an int, while
 * EntityList writes and Save return void. Seven DataSet helpers match those of
 * INComprehensiveassessmentRules in name and signature, taking at most one argument and no
 * connection index.
 */
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.Nurse;

namespace IBusinessRules.His.Nurse
{
    /// <summary>
    /// The public members of BusinessRules.His.Nurse.NNexamregistrationRules.
    /// </summary>
    public interface INNexamregistrationRules
    {
        int Insert(NNexamregistrationData entity);
        int Insert(NNexamregistrationData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<NNexamregistrationData> list);
        void Insert(EntityList<NNexamregistrationData> list, int? otherConnectionStringIndex);
        int Update(NNexamregistrationData entity);
        int Update(NNexamregistrationData entity, int? otherConnectionStringIndex);
        void Update(EntityList<NNexamregistrationData> list);
        void Update(EntityList<NNexamregistrationData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Removes a record by examregistrationid alone. No Delete overload takes a where clause,
        /// so removing several records goes through the EntityList form.
        /// </summary>
        int Delete(string examregistrationid);
        int Delete(string examregistrationid, int? otherConnectionStringIndex);
        int Delete(NNexamregistrationData entity);
        int Delete(NNexamregistrationData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<NNexamregistrationData> list);
        void Delete(EntityList<NNexamregistrationData> list, int? otherConnectionStringIndex);
        void Save(NNexamregistrationData entity);
        void Save(NNexamregistrationData entity, int? otherConnectionStringIndex);
        void Save(EntityList<NNexamregistrationData> list);
        void Save(EntityList<NNexamregistrationData> list, int? otherConnectionStringIndex);
        DataSet GetDataFill(string codeno);
        DataSet GetData();
        /// <summary>
        /// officeid is an object, so callers can pass a string, a number or any other value without
        /// conversion; the parameter type sets no limit.
        /// </summary>
        DataSet FindNurse(object officeid);
        DataSet FindNurseMX(string officename);
        DataSet GetID(string codeno);
        DataSet GetUserID(string userid);
        DataSet GetFill(string SysID);
        EntityList<NNexamregistrationData> GetAll();
        EntityList<NNexamregistrationData> GetAll(int? otherConnectionStringIndex);
        EntityList<NNexamregistrationData> GetAll(bool isOrderBy, string context);
        EntityList<NNexamregistrationData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<NNexamregistrationData> GetAll(string orderBy, string sqlText);
        EntityList<NNexamregistrationData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<NNexamregistrationData> Get(string whereClause);
        EntityList<NNexamregistrationData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<NNexamregistrationData> Get(string whereClause, bool isOrderBy, string context);
        /// <summary>
        /// Here a null second argument cannot mean isOrderBy, because bool is not nullable, so it
        /// selects the orderBy/sqlText overload.
        /// </summary>
        EntityList<NNexamregistrationData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<NNexamregistrationData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<NNexamregistrationData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// The return type is written fully qualified, but it is the same NNexamregistrationData
        /// that the using directive imports.
        /// </summary>
        EntityData.His.Nurse.NNexamregistrationData GetByPrimaryKey(string examregistrationid);
        EntityData.His.Nurse.NNexamregistrationData GetByPrimaryKey(string examregistrationid, int? otherConnectionStringIndex);
        EntityData.His.Nurse.NNexamregistrationData GetByPrimaryKey(string examregistrationid, string sqlText);
        /// <summary>
        /// GetByPrimaryKey(id, null) is ambiguous between this overload and the one taking int?, so
        /// the null must be cast.
        /// </summary>
        EntityData.His.Nurse.NNexamregistrationData GetByPrimaryKey(string examregistrationid, string sqlText, int? otherConnectionStringIndex);
    }
}
