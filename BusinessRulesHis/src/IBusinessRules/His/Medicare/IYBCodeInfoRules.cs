/*
 * Declares the operations for YBCodeInfoData records, which are identified by an int medicaretype
 * plus the strings classcode and code. Insert, Update, Delete, Save, GetAll, Get and
 * GetByPrimaryKey each have a twin that takes a nullable int otherConnectionStringIndex. Write
 * operations accept one entity or an EntityList. Only SystemFramework.NewCommon is imported, so
 * every reference to the entity type spells out its EntityData.His.Medicare namespace.
 */
using SystemFramework.NewCommon;

namespace IBusinessRules.His.Medicare
{
    /// <summary>
    /// The public members of BusinessRules.His.Medicare.YBCodeInfoRules.
    /// </summary>
    public interface IYBCodeInfoRules
    {
        /// <summary>
        /// A single insert returns an int, while the list forms return void. Adding a using for
        /// EntityData.His.Medicare would shorten these signatures without changing them.
        /// </summary>
        int Insert(EntityData.His.Medicare.YBCodeInfoData entity);
        int Insert(EntityData.His.Medicare.YBCodeInfoData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EntityData.His.Medicare.YBCodeInfoData> list);
        void Insert(EntityList<EntityData.His.Medicare.YBCodeInfoData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// The single-entity Update returns an int, and the list Update returns void.
        /// </summary>
        int Update(EntityData.His.Medicare.YBCodeInfoData entity);
        int Update(EntityData.His.Medicare.YBCodeInfoData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EntityData.His.Medicare.YBCodeInfoData> list);
        void Update(EntityList<EntityData.His.Medicare.YBCodeInfoData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// The three-part key is ordered medicaretype, classcode, code. classcode and code are both
        /// strings, so swapping them still compiles.
        /// </summary>
        int Delete(int medicaretype, string classcode, string code);
        int Delete(int medicaretype, string classcode, string code, int? otherConnectionStringIndex);
        int Delete(EntityData.His.Medicare.YBCodeInfoData entity);
        int Delete(EntityData.His.Medicare.YBCodeInfoData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EntityData.His.Medicare.YBCodeInfoData> list);
        void Delete(EntityList<EntityData.His.Medicare.YBCodeInfoData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Every Save overload returns void.
        /// </summary>
        void Save(EntityData.His.Medicare.YBCodeInfoData entity);
        void Save(EntityData.His.Medicare.YBCodeInfoData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EntityData.His.Medicare.YBCodeInfoData> list);
        void Save(EntityList<EntityData.His.Medicare.YBCodeInfoData> list, int? otherConnectionStringIndex);
        EntityList<EntityData.His.Medicare.YBCodeInfoData> GetAll();
        EntityList<EntityData.His.Medicare.YBCodeInfoData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// The bool isOrderBy with context and the string orderBy with sqlText are distinct
        /// overloads. The first argument's type decides which one is called.
        /// </summary>
        EntityList<EntityData.His.Medicare.YBCodeInfoData> GetAll(bool isOrderBy, string context);
        EntityList<EntityData.His.Medicare.YBCodeInfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EntityData.His.Medicare.YBCodeInfoData> GetAll(string orderBy, string sqlText);
        EntityList<EntityData.His.Medicare.YBCodeInfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// whereClause is plain text from the caller.
        /// </summary>
        EntityList<EntityData.His.Medicare.YBCodeInfoData> Get(string whereClause);
        EntityList<EntityData.His.Medicare.YBCodeInfoData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EntityData.His.Medicare.YBCodeInfoData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EntityData.His.Medicare.YBCodeInfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EntityData.His.Medicare.YBCodeInfoData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EntityData.His.Medicare.YBCodeInfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// Takes the three key values in the same order as Delete.
        /// </summary>
        EntityData.His.Medicare.YBCodeInfoData GetByPrimaryKey(int medicaretype, string classcode, string code);
        EntityData.His.Medicare.YBCodeInfoData GetByPrimaryKey(int medicaretype, string classcode, string code, int? otherConnectionStringIndex);
        /// <summary>
        /// Adds a sqlText string after the three key values.
        /// </summary>
        EntityData.His.Medicare.YBCodeInfoData GetByPrimaryKey(int medicaretype, string classcode, string code, string sqlText);
        EntityData.His.Medicare.YBCodeInfoData GetByPrimaryKey(int medicaretype, string classcode, string code, string sqlText, int? otherConnectionStringIndex);
    }
}
