/*
 * Declares the persistence contract for YBMTApplyCheckItemData records, which are keyed by the
 * string mtapplycheckitemlno. It covers insert, update, delete, a save driven by each entity's
 * edit state, and queries. Each operation comes as a pair, and one form of the pair takes an extra
 * nullable otherConnectionStringIndex that selects the connection to use. Writes accept either a
 * single entity or an EntityList. Queries return an EntityList, or one entity when looking up by
 * key.
 */
namespace IBusinessRules.His.Medicare
{
    using SystemFramework.NewCommon;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using EntityData.His.Medicare;
    using IBusinessRules.His;

    public interface IYBMTApplyCheckItemRules
    {
        #region Insert

        /// <summary>
        /// The single-entity form returns an int result from the data layer, while the list forms
        /// below return nothing.
        /// </summary>
        int Insert(YBMTApplyCheckItemData entity);

        int Insert(YBMTApplyCheckItemData entity, int? otherConnectionStringIndex);

        void Insert(EntityList<YBMTApplyCheckItemData> list);

        void Insert(EntityList<YBMTApplyCheckItemData> list, int? otherConnectionStringIndex);

        #endregion

        #region Update

        int Update(YBMTApplyCheckItemData entity);

        int Update(YBMTApplyCheckItemData entity, int? otherConnectionStringIndex);

        void Update(EntityList<YBMTApplyCheckItemData> list);

        void Update(EntityList<YBMTApplyCheckItemData> list, int? otherConnectionStringIndex);

        #endregion

        #region Delete

        /// <summary>
        /// Deletes by key alone, without needing a loaded entity.
        /// </summary>
        int Delete(string mtapplycheckitemlno);

        int Delete(string mtapplycheckitemlno, int? otherConnectionStringIndex);

        int Delete(YBMTApplyCheckItemData entity);

        int Delete(YBMTApplyCheckItemData entity, int? otherConnectionStringIndex);

        void Delete(EntityList<YBMTApplyCheckItemData> list);

        void Delete(EntityList<YBMTApplyCheckItemData> list, int? otherConnectionStringIndex);

        #endregion

        #region Save

        /// <summary>
        /// Save chooses insert, update or delete from the entity's edit state instead of the caller
        /// choosing.
        /// </summary>
        void Save(YBMTApplyCheckItemData entity);

        void Save(YBMTApplyCheckItemData entity, int? otherConnectionStringIndex);

        void Save(EntityList<YBMTApplyCheckItemData> list);

        void Save(EntityList<YBMTApplyCheckItemData> list, int? otherConnectionStringIndex);

        #endregion

        #region Gets YBMTApplyCheckItemData

        EntityList<YBMTApplyCheckItemData> GetAll();

        EntityList<YBMTApplyCheckItemData> GetAll(int? otherConnectionStringIndex);

        /// <summary>
        /// isOrderBy decides how context is read: true uses it as the order-by text, false uses it
        /// as sqlText.
        /// </summary>
        EntityList<YBMTApplyCheckItemData> GetAll(bool isOrderBy, string context);

        EntityList<YBMTApplyCheckItemData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);

        /// <summary>
        /// orderBy and sqlText are handed to the data layer as given.
        /// </summary>
        EntityList<YBMTApplyCheckItemData> GetAll(string orderBy, string sqlText);

        EntityList<YBMTApplyCheckItemData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// whereClause filters the rows; the overloads below add ordering, sqlText or a connection
        /// index.
        /// </summary>
        EntityList<YBMTApplyCheckItemData> Get(string whereClause);

        EntityList<YBMTApplyCheckItemData> Get(string whereClause, int? otherConnectionStringIndex);

        EntityList<YBMTApplyCheckItemData> Get(string whereClause, bool isOrderBy, string context);

        EntityList<YBMTApplyCheckItemData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);

        EntityList<YBMTApplyCheckItemData> Get(string whereClause, string orderBy, string sqlText);

        EntityList<YBMTApplyCheckItemData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        YBMTApplyCheckItemData GetByPrimaryKey(string mtapplycheckitemlno);

        YBMTApplyCheckItemData GetByPrimaryKey(string mtapplycheckitemlno, int? otherConnectionStringIndex);

        /// <summary>
        /// sqlText is passed along with the key to the data layer lookup.
        /// </summary>
        YBMTApplyCheckItemData GetByPrimaryKey(string mtapplycheckitemlno, string sqlText);

        YBMTApplyCheckItemData GetByPrimaryKey(string mtapplycheckitemlno, string sqlText, int? otherConnectionStringIndex);

        #endregion
    }
}
