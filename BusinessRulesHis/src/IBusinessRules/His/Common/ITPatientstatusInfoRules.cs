/*
 * Declares the operations on TPatientstatusInfoData records keyed by a single string statusid:
 * insert, update, delete and save for one record or an EntityList, GetAll and where-clause Get
 * queries with optional ordering arguments, and key lookups. Every member pairs with an overload
 * that adds a trailing nullable int otherConnectionStringIndex, and the contract holds nothing
 * else.
 */
using SystemFramework.NewCommon;
using EntityData.His.Common;

namespace IBusinessRules.His.Common
{
    /// <summary>
    /// Contract implemented by TPatientstatusInfoRules: its public members, as the facades call them.
    /// </summary>
    public interface ITPatientstatusInfoRules
    {
        /// <summary>
        /// Single-record Insert returns int, while the EntityList forms return void.
        /// </summary>
        int Insert(TPatientstatusInfoData entity);
        int Insert(TPatientstatusInfoData entity,int? otherConnectionStringIndex);
        void Insert(EntityList<TPatientstatusInfoData> list);
        void Insert(EntityList<TPatientstatusInfoData> list,int? otherConnectionStringIndex);

        /// <summary>
        /// Update has the same split: int for one record and void for a list.
        /// </summary>
        int Update(TPatientstatusInfoData entity);
        int Update(TPatientstatusInfoData entity,int? otherConnectionStringIndex);
        void Update(EntityList<TPatientstatusInfoData> list);
        void Update(EntityList<TPatientstatusInfoData> list,int? otherConnectionStringIndex);

        /// <summary>
        /// Delete(string) and Delete(TPatientstatusInfoData) share a name, so the static type of
        /// the argument decides which one runs.
        /// </summary>
        int Delete(string statusid);
        int Delete(string statusid,int? otherConnectionStringIndex);
        int Delete(TPatientstatusInfoData entity);
        int Delete(TPatientstatusInfoData entity,int? otherConnectionStringIndex);
        void Delete(EntityList<TPatientstatusInfoData> list);
        void Delete(EntityList<TPatientstatusInfoData> list,int? otherConnectionStringIndex);

        /// <summary>
        /// Save returns void in every form, so callers of the single-record Save get no count back,
        /// unlike Insert, Update and Delete.
        /// </summary>
        void Save(TPatientstatusInfoData entity);
        void Save(TPatientstatusInfoData entity,int? otherConnectionStringIndex);
        void Save(EntityList<TPatientstatusInfoData> list);
        void Save(EntityList<TPatientstatusInfoData> list,int? otherConnectionStringIndex);

        EntityList<TPatientstatusInfoData> GetAll();
        EntityList<TPatientstatusInfoData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// GetAll(bool, string) and GetAll(string, string) are separated only by the first
        /// argument's type, bool or string.
        /// </summary>
        EntityList<TPatientstatusInfoData> GetAll(bool isOrderBy, string context);
        EntityList<TPatientstatusInfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TPatientstatusInfoData> GetAll(string orderBy,string sqlText);
        EntityList<TPatientstatusInfoData> GetAll(string orderBy,string sqlText,int? otherConnectionStringIndex);

        EntityList<TPatientstatusInfoData> Get(string whereClause);
        EntityList<TPatientstatusInfoData> Get(string whereClause ,int? otherConnectionStringIndex);
        /// <summary>
        /// Get keeps the same split after a leading whereClause, so its second argument's type
        /// selects the overload.
        /// </summary>
        EntityList<TPatientstatusInfoData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<TPatientstatusInfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TPatientstatusInfoData> Get(string whereClause,string orderBy, string sqlText);
        EntityList<TPatientstatusInfoData> Get(string whereClause,string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey(statusid, null) is ambiguous between the int? overload and the string
        /// sqlText overload and needs a cast to compile.
        /// </summary>
        TPatientstatusInfoData GetByPrimaryKey(string statusid);
        TPatientstatusInfoData GetByPrimaryKey(string statusid,int? otherConnectionStringIndex);
        TPatientstatusInfoData GetByPrimaryKey(string statusid,string sqlText);
        TPatientstatusInfoData GetByPrimaryKey(string statusid,string sqlText,int? otherConnectionStringIndex);
    }
}
