/*
 * Declares the operations on EPadtemplateData records, which are keyed by a single templateid
 * string. It covers Insert, Update, Delete and Save on one entity or an EntityList, plus list
 * reads and a lookup by key, each with and without a trailing nullable otherConnectionStringIndex.
 * The two custom lookups filter by three strings and always require the connection index argument.
 */
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by EPadtemplateRules: its public members, as the facades call them.
    /// </summary>
    public interface IEPadtemplateRules
    {
        int Insert(EPadtemplateData entity);
        int Insert(EPadtemplateData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EPadtemplateData> list);
        void Insert(EntityList<EPadtemplateData> list, int? otherConnectionStringIndex);

        int Update(EPadtemplateData entity);
        int Update(EPadtemplateData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EPadtemplateData> list);
        void Update(EntityList<EPadtemplateData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete(string) and Delete(EPadtemplateData) both accept a literal null, so Delete(null)
        /// fails to compile as ambiguous; pass a typed variable or a cast to pick one. Insert,
        /// Update and Save with a null entity versus a null EntityList behave the same way.
        /// </summary>
        int Delete(string templateid);
        int Delete(string templateid, int? otherConnectionStringIndex);
        int Delete(EPadtemplateData entity);
        int Delete(EPadtemplateData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EPadtemplateData> list);
        void Delete(EntityList<EPadtemplateData> list, int? otherConnectionStringIndex);

        void Save(EPadtemplateData entity);
        void Save(EPadtemplateData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EPadtemplateData> list);
        void Save(EntityList<EPadtemplateData> list, int? otherConnectionStringIndex);

        EntityList<EPadtemplateData> GetAll();
        EntityList<EPadtemplateData> GetAll(int? otherConnectionStringIndex);
        EntityList<EPadtemplateData> GetAll(bool isOrderBy, string context);
        EntityList<EPadtemplateData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EPadtemplateData> GetAll(string orderBy, string sqlText);
        EntityList<EPadtemplateData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<EPadtemplateData> Get(string whereClause);
        EntityList<EPadtemplateData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EPadtemplateData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EPadtemplateData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EPadtemplateData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EPadtemplateData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        EPadtemplateData GetByPrimaryKey(string templateid);
        EPadtemplateData GetByPrimaryKey(string templateid, int? otherConnectionStringIndex);
        /// <summary>
        /// GetByPrimaryKey(templateid, null) fits both this sqlText form and the int? form and is
        /// rejected as ambiguous, so cast the null.
        /// </summary>
        EPadtemplateData GetByPrimaryKey(string templateid, string sqlText);
        EPadtemplateData GetByPrimaryKey(string templateid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Both lookups take padnameid and tamplatetype in the same positions and differ only in
        /// the first string, ownerid here and padofficeid below. All three parameters are strings,
        /// so the compiler does not catch arguments passed in the wrong order.
        /// </summary>
        EntityList<EPadtemplateData> GetAllByOwnerIDPadNameIDAndTamplateType(string ownerid, string padnameid, string tamplatetype,int? otherConnectionStringIndex);

        EntityList<EPadtemplateData> GetAllByPadOfficeIDPadNameIDAndTamplateType(string padofficeid, string padnameid, string tamplatetype,int? otherConnectionStringIndex);
    }
}
