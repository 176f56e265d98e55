
/*
 * Declares create, read, update, delete and save calls for COpscodeData records keyed by the
 * string opsid, and gives each a twin that adds a nullable otherConnectionStringIndex. The file
 * imports no namespaces, so every entity and list type is written fully qualified. The members
 * match the other rules contracts in shape; they are only longer to read. Reads return an
 * EntityList of COpscodeData, except GetByPrimaryKey, which returns one record.
 */
namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by COpscodeRules: its public members, as the facades call them.
    /// </summary>
    public interface ICOpscodeRules
    {
        /// <summary>
        /// Only the single-entity write forms return an int. The EntityList forms return nothing,
        /// so batch callers get no value back.
        /// </summary>
        int Insert(EntityData.His.EMRPAD.COpscodeData entity);
        int Insert(EntityData.His.EMRPAD.COpscodeData entity, int? otherConnectionStringIndex);
        void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> list);
        void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> list, int? otherConnectionStringIndex);

        int Update(EntityData.His.EMRPAD.COpscodeData entity);
        int Update(EntityData.His.EMRPAD.COpscodeData entity, int? otherConnectionStringIndex);
        void Update(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> list);
        void Update(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// opsid is the whole key, taken as a string. The entity and EntityList forms that follow
        /// take the record itself instead.
        /// </summary>
        int Delete(string opsid);
        int Delete(string opsid, int? otherConnectionStringIndex);
        int Delete(EntityData.His.EMRPAD.COpscodeData entity);
        int Delete(EntityData.His.EMRPAD.COpscodeData entity, int? otherConnectionStringIndex);
        void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> list);
        void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Save returns nothing in every form, unlike the Insert and Update beside it.
        /// </summary>
        void Save(EntityData.His.EMRPAD.COpscodeData entity);
        void Save(EntityData.His.EMRPAD.COpscodeData entity, int? otherConnectionStringIndex);
        void Save(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> list);
        void Save(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> list, int? otherConnectionStringIndex);

        SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> GetAll();
        SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// The two-argument GetAll forms are told apart by the first parameter: a bool reaches
        /// isOrderBy/context, and a string reaches orderBy/sqlText.
        /// </summary>
        SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> GetAll(bool isOrderBy, string context);
        SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> GetAll(string orderBy, string sqlText);
        SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Get takes its filter as one whereClause string, so the caller writes the condition text
        /// itself.
        /// </summary>
        SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> Get(string whereClause);
        SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> Get(string whereClause, int? otherConnectionStringIndex);
        SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> Get(string whereClause, bool isOrderBy, string context);
        SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> Get(string whereClause, string orderBy, string sqlText);
        SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityData.His.EMRPAD.COpscodeData GetByPrimaryKey(string opsid);
        EntityData.His.EMRPAD.COpscodeData GetByPrimaryKey(string opsid, int? otherConnectionStringIndex);
        /// <summary>
        /// A literal null after opsid matches both this sqlText form and the int? form above, so
        /// the compiler reports the call as ambiguous.
        /// </summary>
        EntityData.His.EMRPAD.COpscodeData GetByPrimaryKey(string opsid, string sqlText);
        EntityData.His.EMRPAD.COpscodeData GetByPrimaryKey(string opsid, string sqlText, int? otherConnectionStringIndex);
    }
}
