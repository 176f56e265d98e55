/*
 * Declares the operations of NNursecontinueeducationRules over NNursecontinueeducationData:
 * inserts and updates of one entity or an EntityList, deletes by key, entity or list, Save, typed
 * reads by filter, order or SQL text, and five DataSet queries. Every member except the DataSet
 * queries comes in a pair whose second form adds a trailing int? parameter, which a caller may
 * pass as null. The interface fixes no call order and no shared state.
 */
using System.Data;
using EntityData.His.Nurse;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.Nurse
{
    /// <summary>
    /// The public members of BusinessRules.His.Nurse.NNursecontinueeducationRules.
    /// </summary>
    public interface INNursecontinueeducationRules
    {
        /// <summary>
        /// Single-entity Insert returns an int, while the EntityList forms return void, so a caller
        /// that needs a result for each entity has to insert them one at a time.
        /// </summary>
        int Insert(NNursecontinueeducationData entity);
        int Insert(NNursecontinueeducationData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<NNursecontinueeducationData> list);
        void Insert(EntityList<NNursecontinueeducationData> list, int? otherConnectionStringIndex);
        int Update(NNursecontinueeducationData entity);
        int Update(NNursecontinueeducationData entity, int? otherConnectionStringIndex);
        void Update(EntityList<NNursecontinueeducationData> list);
        void Update(EntityList<NNursecontinueeducationData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Delete and GetByPrimaryKey take the same single string, continueeducationid, so one
        /// string is the whole key of this entity.
        /// </summary>
        int Delete(string continueeducationid);
        int Delete(string continueeducationid, int? otherConnectionStringIndex);
        int Delete(NNursecontinueeducationData entity);
        int Delete(NNursecontinueeducationData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<NNursecontinueeducationData> list);
        void Delete(EntityList<NNursecontinueeducationData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Save returns nothing in any of its four forms, unlike the single-entity Insert, Update
        /// and Delete.
        /// </summary>
        void Save(NNursecontinueeducationData entity);
        void Save(NNursecontinueeducationData entity, int? otherConnectionStringIndex);
        void Save(EntityList<NNursecontinueeducationData> list);
        void Save(EntityList<NNursecontinueeducationData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// These queries return an untyped DataSet and have no int? overload, so callers get no
        /// NNursecontinueeducationData objects from them.
        /// </summary>
        DataSet GetDataFill(string codeno);
        DataSet GetData();
        DataSet GetID(string codeno);
        DataSet GetUserID(string userid);
        DataSet GetFill(string SysID);
        EntityList<NNursecontinueeducationData> GetAll();
        EntityList<NNursecontinueeducationData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// GetAll and Get each accept either a bool with a string or two strings, and Get puts
        /// whereClause first in every form.
        /// </summary>
        EntityList<NNursecontinueeducationData> GetAll(bool isOrderBy, string context);
        EntityList<NNursecontinueeducationData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<NNursecontinueeducationData> GetAll(string orderBy, string sqlText);
        EntityList<NNursecontinueeducationData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<NNursecontinueeducationData> Get(string whereClause);
        EntityList<NNursecontinueeducationData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<NNursecontinueeducationData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<NNursecontinueeducationData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<NNursecontinueeducationData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<NNursecontinueeducationData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        NNursecontinueeducationData GetByPrimaryKey(string continueeducationid);
        NNursecontinueeducationData GetByPrimaryKey(string continueeducationid, int? otherConnectionStringIndex);
        /// <summary>
        /// The sqlText form keeps the key first and adds one string, like the sqlText forms of Get
        /// and GetAll.
        /// </summary>
        NNursecontinueeducationData GetByPrimaryKey(string continueeducationid, string sqlText);
        NNursecontinueeducationData GetByPrimaryKey(string continueeducationid, string sqlText, int? otherConnectionStringIndex);
    }
}
