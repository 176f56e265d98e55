/*
 * Declares the operations callers use on CEntrustData records, keyed by a single string entrustid,
 * with nothing beyond the shared pattern. Each operation has one form without and one with a
 * trailing nullable int otherConnectionStringIndex. Single-entity Insert, Update and Delete return
 * int, while the list forms and Save return void.
 */
using SystemFramework.NewCommon;
using EntityData.His.Common;

namespace IBusinessRules.His.Common
{
    /// <summary>
    /// Contract implemented by CEntrustRules: its public members, as the facades call them.
    /// </summary>
    public interface ICEntrustRules
    {
        int Insert(CEntrustData entity);
        int Insert(CEntrustData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<CEntrustData> list);
        void Insert(EntityList<CEntrustData> list, int? otherConnectionStringIndex);

        int Update(CEntrustData entity);
        int Update(CEntrustData entity, int? otherConnectionStringIndex);
        void Update(EntityList<CEntrustData> list);
        void Update(EntityList<CEntrustData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete accepts either the string key or a whole CEntrustData, and an EntityList form
        /// handles many records in one call.
        /// </summary>
        int Delete(string entrustid);
        int Delete(string entrustid, int? otherConnectionStringIndex);
        int Delete(CEntrustData entity);
        int Delete(CEntrustData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<CEntrustData> list);
        void Delete(EntityList<CEntrustData> list, int? otherConnectionStringIndex);

        void Save(CEntrustData entity);
        void Save(CEntrustData entity, int? otherConnectionStringIndex);
        void Save(EntityList<CEntrustData> list);
        void Save(EntityList<CEntrustData> list, int? otherConnectionStringIndex);

        EntityList<CEntrustData> GetAll();
        EntityList<CEntrustData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// The bool-plus-string and string-plus-string forms are told apart only by the first
        /// argument's type, bool for isOrderBy and string for orderBy.
        /// </summary>
        EntityList<CEntrustData> GetAll(bool isOrderBy, string context);
        EntityList<CEntrustData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CEntrustData> GetAll(string orderBy, string sqlText);
        EntityList<CEntrustData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<CEntrustData> Get(string whereClause);
        EntityList<CEntrustData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<CEntrustData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<CEntrustData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CEntrustData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<CEntrustData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        CEntrustData GetByPrimaryKey(string entrustid);
        CEntrustData GetByPrimaryKey(string entrustid, int? otherConnectionStringIndex);
        /// <summary>
        /// GetByPrimaryKey(id, null) matches both this overload and the int? overload below, so a
        /// null second argument needs a cast to string or int?.
        /// </summary>
        CEntrustData GetByPrimaryKey(string entrustid, string sqlText);
        CEntrustData GetByPrimaryKey(string entrustid, string sqlText, int? otherConnectionStringIndex);
    }
}
