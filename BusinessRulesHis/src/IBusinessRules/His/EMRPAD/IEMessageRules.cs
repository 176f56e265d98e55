/*
 * Declares the writes and reads over EMessageData records, keyed by one string, messageid. Every
 * operation has a form without and a form with a trailing nullable int otherConnectionStringIndex.
 * Inserts, updates and deletes write the type name in full with its namespace, while Save and the
 * reads use the short name.
 */
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by EMessageRules: its public members, as the facades call them.
    /// </summary>
    public interface IEMessageRules
    {
        /// <summary>
        /// Single-entity Insert returns an int, while the list Insert returns void. Update and
        /// Delete follow the same pattern.
        /// </summary>
        int Insert(EntityData.His.EMRPAD.EMessageData entity);
        int Insert(EntityData.His.EMRPAD.EMessageData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EntityData.His.EMRPAD.EMessageData> list);
        void Insert(EntityList<EntityData.His.EMRPAD.EMessageData> list, int? otherConnectionStringIndex);

        int Update(EntityData.His.EMRPAD.EMessageData entity);
        int Update(EntityData.His.EMRPAD.EMessageData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EntityData.His.EMRPAD.EMessageData> list);
        void Update(EntityList<EntityData.His.EMRPAD.EMessageData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Deleting by key needs only messageid, the same value that GetByPrimaryKey takes. The
        /// entity and list forms are the alternatives.
        /// </summary>
        int Delete(string messageid);
        int Delete(string messageid, int? otherConnectionStringIndex);
        int Delete(EntityData.His.EMRPAD.EMessageData entity);
        int Delete(EntityData.His.EMRPAD.EMessageData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EntityData.His.EMRPAD.EMessageData> list);
        void Delete(EntityList<EntityData.His.EMRPAD.EMessageData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Save has the same entity and list shapes as Insert and Update, but returns void even for
        /// a single entity.
        /// </summary>
        void Save(EMessageData entity);
        void Save(EMessageData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EMessageData> list);
        void Save(EntityList<EMessageData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// GetAll comes with no filter, with bool isOrderBy and a context string, or with an
        /// orderBy string and sqlText. Each of these has a connection-index twin.
        /// </summary>
        EntityList<EMessageData> GetAll();
        EntityList<EMessageData> GetAll(int? otherConnectionStringIndex);
        EntityList<EMessageData> GetAll(bool isOrderBy, string context);
        EntityList<EMessageData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EMessageData> GetAll(string orderBy, string sqlText);
        EntityList<EMessageData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Get repeats the three GetAll shapes with a leading whereClause string on each.
        /// </summary>
        EntityList<EMessageData> Get(string whereClause);
        EntityList<EMessageData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EMessageData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EMessageData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EMessageData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EMessageData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns a single EMessageData for messageid. The sqlText forms add that string after the
        /// key.
        /// </summary>
        EMessageData GetByPrimaryKey(string messageid);
        EMessageData GetByPrimaryKey(string messageid, int? otherConnectionStringIndex);
        EMessageData GetByPrimaryKey(string messageid, string sqlText);
        EMessageData GetByPrimaryKey(string messageid, string sqlText, int? otherConnectionStringIndex);
    }
}
