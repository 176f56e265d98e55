/*
 * Declares the standard writes and reads over EKnowledgecodeData records, keyed by one string,
 * codeno. Here every operation comes in two forms, one without and one with a trailing nullable
 * int otherConnectionStringIndex. Nothing beyond insert, update, delete, save, GetAll, Get and
 * GetByPrimaryKey is declared.
 */
using EntityData.His.EMRPAD;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by EKnowledgecodeRules: its public members, as the facades call them.
    /// </summary>
    public interface IEKnowledgecodeRules
    {
        /// <summary>
        /// Single-entity Insert returns an int, while the list Insert returns void. Update and
        /// Delete follow the same split.
        /// </summary>
        int Insert(EKnowledgecodeData entity);
        int Insert(EKnowledgecodeData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EKnowledgecodeData> list);
        void Insert(EntityList<EKnowledgecodeData> list, int? otherConnectionStringIndex);

        int Update(EKnowledgecodeData entity);
        int Update(EKnowledgecodeData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EKnowledgecodeData> list);
        void Update(EntityList<EKnowledgecodeData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete has three argument kinds: the codeno key alone, a whole entity, or an EntityList.
        /// Only the list forms return void.
        /// </summary>
        int Delete(string codeno);
        int Delete(string codeno, int? otherConnectionStringIndex);
        int Delete(EKnowledgecodeData entity);
        int Delete(EKnowledgecodeData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EKnowledgecodeData> list);
        void Delete(EntityList<EKnowledgecodeData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Save mirrors Insert and Update in its entity and list shapes, but returns void even for
        /// one entity.
        /// </summary>
        void Save(EKnowledgecodeData entity);
        void Save(EKnowledgecodeData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EKnowledgecodeData> list);
        void Save(EntityList<EKnowledgecodeData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// GetAll offers no filter, a bool isOrderBy with a context string, or an orderBy string
        /// with sqlText. Each of the three shapes also has a connection-index twin.
        /// </summary>
        EntityList<EKnowledgecodeData> GetAll();
        EntityList<EKnowledgecodeData> GetAll(int? otherConnectionStringIndex);
        EntityList<EKnowledgecodeData> GetAll(bool isOrderBy, string context);
        EntityList<EKnowledgecodeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EKnowledgecodeData> GetAll(string orderBy, string sqlText);
        EntityList<EKnowledgecodeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Get mirrors the three GetAll shapes with a leading whereClause string added to each,
        /// giving six overloads in all.
        /// </summary>
        EntityList<EKnowledgecodeData> Get(string whereClause);
        EntityList<EKnowledgecodeData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EKnowledgecodeData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EKnowledgecodeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EKnowledgecodeData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EKnowledgecodeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns one EKnowledgecodeData rather than a list. The sqlText forms take the same
        /// codeno plus that string.
        /// </summary>
        EKnowledgecodeData GetByPrimaryKey(string codeno);
        EKnowledgecodeData GetByPrimaryKey(string codeno, int? otherConnectionStringIndex);
        EKnowledgecodeData GetByPrimaryKey(string codeno, string sqlText);
        EKnowledgecodeData GetByPrimaryKey(string codeno, string sqlText, int? otherConnectionStringIndex);
    }
}
