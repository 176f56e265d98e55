/*
 * Declares the operations on SChargeConnectDoctypeData records, whose deletes and key lookups take
 * two strings, chargekindid and doctype, in that order. Writes accept one record or an EntityList,
 * queries return EntityList results, and every member has an overload that adds a trailing
 * nullable int otherConnectionStringIndex. The contract holds nothing beyond these CRUD and query
 * forms.
 */
using EntityData.His.Common;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.Common
{
    /// <summary>
    /// Contract implemented by SChargeConnectDoctypeRules: its public members, as the facades call them.
    /// </summary>
    public interface ISChargeConnectDoctypeRules
    {
        /// <summary>
        /// Single-record Insert, Update and Delete return int, while the EntityList forms return
        /// void.
        /// </summary>
        int Insert(SChargeConnectDoctypeData entity);
        int Insert(SChargeConnectDoctypeData entity ,int? otherConnectionStringIndex);
        void Insert(EntityList<SChargeConnectDoctypeData> list);
        void Insert(EntityList<SChargeConnectDoctypeData> list ,int? otherConnectionStringIndex);

        int Update(SChargeConnectDoctypeData entity);
        int Update(SChargeConnectDoctypeData entity ,int? otherConnectionStringIndex);
        void Update(EntityList<SChargeConnectDoctypeData> list);
        void Update(EntityList<SChargeConnectDoctypeData> list ,int? otherConnectionStringIndex);

        /// <summary>
        /// Both key parts are strings, so swapping chargekindid and doctype still compiles. Keep
        /// the declared order.
        /// </summary>
        int Delete(string chargekindid, string doctype);
        int Delete(string chargekindid, string doctype ,int? otherConnectionStringIndex);
        int Delete(SChargeConnectDoctypeData entity);
        int Delete(SChargeConnectDoctypeData entity , int? otherConnectionStringIndex);
        void Delete(EntityList<SChargeConnectDoctypeData> list);
        void Delete(EntityList<SChargeConnectDoctypeData> list ,int? otherConnectionStringIndex);

        /// <summary>
        /// Save returns void even for one record, unlike the single-record Insert, Update and
        /// Delete, which return int.
        /// </summary>
        void Save(SChargeConnectDoctypeData entity);
        void Save(SChargeConnectDoctypeData entity ,int? otherConnectionStringIndex);
        void Save(EntityList<SChargeConnectDoctypeData> list);
        void Save(EntityList<SChargeConnectDoctypeData> list ,int? otherConnectionStringIndex);

        EntityList<SChargeConnectDoctypeData> GetAll();
        EntityList<SChargeConnectDoctypeData> GetAll(int? otherConnectionStringIndex);
        EntityList<SChargeConnectDoctypeData> GetAll(bool isOrderBy, string context);
        EntityList<SChargeConnectDoctypeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        /// <summary>
        /// GetAll(string orderBy, string sqlText) and GetAll(bool isOrderBy, string context) take
        /// the same number of arguments. The first argument's type selects between them, and a
        /// literal null first argument always goes to the string form.
        /// </summary>
        EntityList<SChargeConnectDoctypeData> GetAll(string orderBy,string sqlText);
        EntityList<SChargeConnectDoctypeData> GetAll(string orderBy,string sqlText,int? otherConnectionStringIndex);

        EntityList<SChargeConnectDoctypeData> Get(string whereClause);
        EntityList<SChargeConnectDoctypeData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<SChargeConnectDoctypeData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<SChargeConnectDoctypeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        /// <summary>
        /// Get follows the same pattern with a leading whereClause: the second argument's type,
        /// string or bool, selects the overload.
        /// </summary>
        EntityList<SChargeConnectDoctypeData> Get(string whereClause,string orderBy,string sqlText);
        EntityList<SChargeConnectDoctypeData> Get(string whereClause,string orderBy,string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// With a two-part key, the three-argument forms GetByPrimaryKey(a, b, int?) and
        /// GetByPrimaryKey(a, b, string) collide on a literal null third argument. Such a call does
        /// not compile until the null is cast to int? or string.
        /// </summary>
        SChargeConnectDoctypeData GetByPrimaryKey(string chargekindid, string doctype);
        SChargeConnectDoctypeData GetByPrimaryKey(string chargekindid, string doctype , int? otherConnectionStringIndex);
        SChargeConnectDoctypeData GetByPrimaryKey(string chargekindid, string doctype , string sqlText);
        SChargeConnectDoctypeData GetByPrimaryKey(string chargekindid, string doctype , string sqlText, int? otherConnectionStringIndex);
    }
}
