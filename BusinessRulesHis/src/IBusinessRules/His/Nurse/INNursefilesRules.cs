/*
 * Declares the operations of NNursefilesRules over NNursefilesData: single and list writes,
 * deletes by key or entity, Save, typed reads and seven DataSet queries. Each typed member is
 * paired with a form taking a trailing int? that may be null; the DataSet queries have no such
 * form. The interface sets no call order and holds no state.
 */
using SystemFramework.NewCommon;
using EntityData.His.Nurse;
using System.Data;

namespace IBusinessRules.His.Nurse
{
    /// <summary>
    /// The public members of BusinessRules.His.Nurse.NNursefilesRules.
    /// </summary>
    public interface INNursefilesRules
    {
        /// <summary>
        /// Single-entity Insert and Update return an int, while their EntityList forms return void
        /// and give no per-entity result.
        /// </summary>
        int Insert(NNursefilesData entity);
        int Insert(NNursefilesData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<NNursefilesData> list);
        void Insert(EntityList<NNursefilesData> list, int? otherConnectionStringIndex);
        int Update(NNursefilesData entity);
        int Update(NNursefilesData entity, int? otherConnectionStringIndex);
        void Update(EntityList<NNursefilesData> list);
        void Update(EntityList<NNursefilesData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// The key is the single string nursefilesid, the same value GetByPrimaryKey takes.
        /// </summary>
        int Delete(string nursefilesid);
        int Delete(string nursefilesid, int? otherConnectionStringIndex);
        int Delete(NNursefilesData entity);
        int Delete(NNursefilesData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<NNursefilesData> list);
        void Delete(EntityList<NNursefilesData> list, int? otherConnectionStringIndex);
        void Save(NNursefilesData entity);
        void Save(NNursefilesData entity, int? otherConnectionStringIndex);
        void Save(EntityList<NNursefilesData> list);
        void Save(EntityList<NNursefilesData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// These queries return an untyped DataSet instead of NNursefilesData, and each takes at
        /// most one argument.
        /// </summary>
        DataSet GetDataFill(string codeno);
        DataSet GetID(string codeno);
        DataSet GetUserID(string userid);
        DataSet GetData();
        DataSet GetFill(string SysID);
        /// <summary>
        /// FindNurse takes officeid as object, so a value of any type compiles here, whereas
        /// FindNurseMX takes an office name as a string.
        /// </summary>
        DataSet FindNurse(object officeid);
        DataSet FindNurseMX(string officename);
        EntityList<NNursefilesData> GetAll();
        EntityList<NNursefilesData> GetAll(int? otherConnectionStringIndex);
        EntityList<NNursefilesData> GetAll(bool isOrderBy,string context);
        EntityList<NNursefilesData> GetAll(bool isOrderBy,string context, int? otherConnectionStringIndex);
        EntityList<NNursefilesData> GetAll(string orderBy,string sqlText);
        EntityList<NNursefilesData> GetAll(string orderBy,string sqlText, int? otherConnectionStringIndex);
        EntityList<NNursefilesData> Get(string whereClause);
        EntityList<NNursefilesData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<NNursefilesData> Get(string whereClause,bool isOrderBy,string context);
        EntityList<NNursefilesData> Get(string whereClause,bool isOrderBy,string context, int? otherConnectionStringIndex);
        EntityList<NNursefilesData> Get(string whereClause,string orderBy,string sqlText);
        EntityList<NNursefilesData> Get(string whereClause,string orderBy,string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// The sqlText forms put the key before the added string, so two string arguments select
        /// the sqlText form and not a second key part.
        /// </summary>
        NNursefilesData GetByPrimaryKey(string nursefilesid);
        NNursefilesData GetByPrimaryKey(string nursefilesid, int? otherConnectionStringIndex);
        NNursefilesData GetByPrimaryKey(string nursefilesid,string sqlText);
        NNursefilesData GetByPrimaryKey(string nursefilesid,string sqlText, int? otherConnectionStringIndex);
    }
}
