/*
 * Declares the operations on SSicknesscodeData records keyed by a sicknessid string: writes and
 * deletes on one entity or an EntityList, list reads and a key lookup, each with and without a
 * nullable otherConnectionStringIndex. The read methods spell their return type as
 * SystemFramework.NewCommon.EntityList, which is the same type the writes use unqualified because
 * that namespace is imported. A list read here can therefore be passed straight back to the list
 * overloads of Insert, Update, Delete or Save.
 */
using EntityData.His.EMRPAD;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by SSicknesscodeRules: its public members, as the facades call them.
    /// </summary>
    public interface ISSicknesscodeRules
    {
        int Insert(SSicknesscodeData entity);
        int Insert(SSicknesscodeData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<SSicknesscodeData> list);
        void Insert(EntityList<SSicknesscodeData> list, int? otherConnectionStringIndex);

        int Update(SSicknesscodeData entity);
        int Update(SSicknesscodeData entity, int? otherConnectionStringIndex);
        void Update(EntityList<SSicknesscodeData> list);
        void Update(EntityList<SSicknesscodeData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete(null) is ambiguous between the string key form and the entity form, so the null
        /// must be typed.
        /// </summary>
        int Delete(string sicknessid);
        int Delete(string sicknessid, int? otherConnectionStringIndex);
        int Delete(SSicknesscodeData entity);
        int Delete(SSicknesscodeData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<SSicknesscodeData> list);
        void Delete(EntityList<SSicknesscodeData> list, int? otherConnectionStringIndex);

        void Save(SSicknesscodeData entity);
        void Save(SSicknesscodeData entity, int? otherConnectionStringIndex);
        void Save(EntityList<SSicknesscodeData> list);
        void Save(EntityList<SSicknesscodeData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The qualified return type names the same generic EntityList as the write methods;
        /// qualifying it changes nothing for implementers.
        /// </summary>
        SystemFramework.NewCommon.EntityList<SSicknesscodeData> GetAll();
        SystemFramework.NewCommon.EntityList<SSicknesscodeData> GetAll(int? otherConnectionStringIndex);
        SystemFramework.NewCommon.EntityList<SSicknesscodeData> GetAll(bool isOrderBy, string context);
        SystemFramework.NewCommon.EntityList<SSicknesscodeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        SystemFramework.NewCommon.EntityList<SSicknesscodeData> GetAll(string orderBy, string sqlText);
        SystemFramework.NewCommon.EntityList<SSicknesscodeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        SystemFramework.NewCommon.EntityList<SSicknesscodeData> Get(string whereClause);
        SystemFramework.NewCommon.EntityList<SSicknesscodeData> Get(string whereClause, int? otherConnectionStringIndex);
        SystemFramework.NewCommon.EntityList<SSicknesscodeData> Get(string whereClause, bool isOrderBy, string context);
        SystemFramework.NewCommon.EntityList<SSicknesscodeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        SystemFramework.NewCommon.EntityList<SSicknesscodeData> Get(string whereClause, string orderBy, string sqlText);
        SystemFramework.NewCommon.EntityList<SSicknesscodeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        SSicknesscodeData GetByPrimaryKey(string sicknessid);
        SSicknesscodeData GetByPrimaryKey(string sicknessid, int? otherConnectionStringIndex);
        /// <summary>
        /// A literal null for the second argument fits both this string sqlText form and the int?
        /// form, so the call is ambiguous.
        /// </summary>
        SSicknesscodeData GetByPrimaryKey(string sicknessid, string sqlText);
        SSicknesscodeData GetByPrimaryKey(string sicknessid, string sqlText, int? otherConnectionStringIndex);
    }
}
