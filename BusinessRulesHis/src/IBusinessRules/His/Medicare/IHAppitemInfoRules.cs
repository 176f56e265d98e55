/*
 * Declares the operations for HAppitemInfoData records, which are identified by four values: an
 * int currentinhosmark followed by the strings detailaccountid, inhosid and itemid. Most
 * operations come in pairs, one of which takes an extra nullable int named
 * otherConnectionStringIndex. The write operations accept either a single entity or an EntityList.
 * Two lookups by InHosID return a DataSet instead of entities. InsertAndUpdate takes the new rows
 * and the changed rows as two lists in a single call.
 */
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.Medicare;

namespace IBusinessRules.His.Medicare
{
    /// <summary>
    /// The public members of BusinessRules.His.Medicare.HAppitemInfoRules.
    /// </summary>
    public interface IHAppitemInfoRules
    {
        /// <summary>
        /// The single-entity Insert returns an int, but the EntityList form returns void, so a
        /// batch insert gives the caller no number back.
        /// </summary>
        int Insert(HAppitemInfoData entity);
        int Insert(HAppitemInfoData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<HAppitemInfoData> list);
        void Insert(EntityList<HAppitemInfoData> list, int? otherConnectionStringIndex);
        int Update(HAppitemInfoData entity);
        int Update(HAppitemInfoData entity, int? otherConnectionStringIndex);
        void Update(EntityList<HAppitemInfoData> list);
        void Update(EntityList<HAppitemInfoData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// The key arguments come in the order currentinhosmark, detailaccountid, inhosid, itemid,
        /// the same order that GetByPrimaryKey uses. The three string arguments can be swapped
        /// without a compile error, so match them by name.
        /// </summary>
        int Delete(int currentinhosmark, string detailaccountid, string inhosid, string itemid);
        int Delete(int currentinhosmark, string detailaccountid, string inhosid, string itemid, int? otherConnectionStringIndex);
        int Delete(HAppitemInfoData entity);
        int Delete(HAppitemInfoData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<HAppitemInfoData> list);
        void Delete(EntityList<HAppitemInfoData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Save is declared separately from Insert and Update and returns void in every overload.
        /// </summary>
        void Save(HAppitemInfoData entity);
        void Save(HAppitemInfoData entity, int? otherConnectionStringIndex);
        void Save(EntityList<HAppitemInfoData> list);
        void Save(EntityList<HAppitemInfoData> list, int? otherConnectionStringIndex);
        EntityList<HAppitemInfoData> GetAll();
        EntityList<HAppitemInfoData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// GetAll and Get each have three shapes: plain, a bool isOrderBy with a context string,
        /// and an orderBy string with sqlText. The type of the first argument after whereClause
        /// decides which shape is called.
        /// </summary>
        EntityList<HAppitemInfoData> GetAll(bool isOrderBy, string context);
        EntityList<HAppitemInfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<HAppitemInfoData> GetAll(string orderBy, string sqlText);
        EntityList<HAppitemInfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// whereClause is a plain string, so the filter text is whatever the caller builds.
        /// </summary>
        EntityList<HAppitemInfoData> Get(string whereClause);
        EntityList<HAppitemInfoData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<HAppitemInfoData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<HAppitemInfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<HAppitemInfoData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<HAppitemInfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        HAppitemInfoData GetByPrimaryKey(int currentinhosmark, string detailaccountid, string inhosid, string itemid);
        HAppitemInfoData GetByPrimaryKey(int currentinhosmark, string detailaccountid, string inhosid, string itemid, int? otherConnectionStringIndex);
        /// <summary>
        /// This overload adds a sqlText string after the four key values. Together with the int?
        /// forms, there are four ways to fetch one row by its key.
        /// </summary>
        HAppitemInfoData GetByPrimaryKey(int currentinhosmark, string detailaccountid, string inhosid, string itemid, string sqlText);
        HAppitemInfoData GetByPrimaryKey(int currentinhosmark, string detailaccountid, string inhosid, string itemid, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// Returns an untyped DataSet rather than an EntityList, so this interface does not fix the
        /// shape of the result. PYM and WBM are passed as strings alongside InHosID.
        /// </summary>
        DataSet FindByInHosID(string InHosID, string PYM, string WBM);
        /// <summary>
        /// Takes two lists, hAppitemInfoDataList_Add and hAppitemInfoDataList_Update, in one call.
        /// Unlike the separate list Insert and Update above, it has no int? overload.
        /// </summary>
        void InsertAndUpdate(EntityList<HAppitemInfoData> hAppitemInfoDataList_Add, EntityList<HAppitemInfoData> hAppitemInfoDataList_Update);
        /// <summary>
        /// Takes only InHosID and, like FindByInHosID, returns a DataSet rather than
        /// HAppitemInfoData entities.
        /// </summary>
        DataSet FindPatientInfoByInHosID(string InHosID);
    }
}
