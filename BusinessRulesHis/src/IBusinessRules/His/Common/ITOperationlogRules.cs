/*
 * Declares the operations on TOperationlogData records, whose deletes and key lookups take a
 * string operatorid and a DateTime operatortime. Types are written fully qualified with
 * EntityData.His.Common and SystemFramework.NewCommon because System, which supplies DateTime, is
 * the only import. Every write and query comes with an overload that adds a trailing nullable int
 * otherConnectionStringIndex.
 */
using System;

namespace IBusinessRules.His.Common
{
    /// <summary>
    /// Contract implemented by TOperationlogRules: its public members, as the facades call them.
    /// </summary>
    public interface ITOperationlogRules
    {
        /// <summary>
        /// Single-record Insert returns int, while the EntityList forms return void, so a batch
        /// caller gets no count back.
        /// </summary>
        int Insert(EntityData.His.Common.TOperationlogData entity);
        int Insert(EntityData.His.Common.TOperationlogData entity, int? otherConnectionStringIndex);
        void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> list);
        void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Update follows the same split: int for one TOperationlogData and void for an EntityList.
        /// </summary>
        int Update(EntityData.His.Common.TOperationlogData entity);
        int Update(EntityData.His.Common.TOperationlogData entity, int? otherConnectionStringIndex);
        void Update(SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> list);
        void Update(SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// operatortime is a non-nullable DateTime, so a caller cannot pass null for it.
        /// default(DateTime) is DateTime.MinValue, so an unset variable still compiles and is
        /// passed as that value.
        /// </summary>
        int Delete(string operatorid,DateTime operatortime);
        int Delete(string operatorid,DateTime operatortime, int? otherConnectionStringIndex);
        /// <summary>
        /// Two-argument calls are told apart by type. Delete(id, time) with a DateTime second
        /// argument binds to the key overload, and Delete(entity, index) binds to the entity
        /// overload.
        /// </summary>
        int Delete(EntityData.His.Common.TOperationlogData entity);
        int Delete(EntityData.His.Common.TOperationlogData entity, int? otherConnectionStringIndex);
        void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> list);
        void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Save returns void for one record as well as for a list, unlike the single-record Insert,
        /// Update and Delete.
        /// </summary>
        void Save(EntityData.His.Common.TOperationlogData entity);
        void Save(EntityData.His.Common.TOperationlogData entity, int? otherConnectionStringIndex);
        void Save(SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> list);
        void Save(SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> list, int? otherConnectionStringIndex);

        SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> GetAll();
        SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// GetAll(bool, string) and GetAll(string, string) differ only in the first argument's
        /// type. A literal null first argument cannot become bool, so it selects the
        /// orderBy/sqlText form.
        /// </summary>
        SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> GetAll(bool isOrderBy, string context);
        SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> GetAll(string orderBy, string sqlText);
        SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> Get(string whereClause);
        SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> Get(string whereClause, int? otherConnectionStringIndex);
        /// <summary>
        /// Get repeats that split with a leading whereClause string, and the bool or string second
        /// argument chooses the overload.
        /// </summary>
        SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> Get(string whereClause, bool isOrderBy, string context);
        SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> Get(string whereClause, string orderBy, string sqlText);
        SystemFramework.NewCommon.EntityList<EntityData.His.Common.TOperationlogData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// In GetByPrimaryKey(id, time, null), the null fits both the int? overload and the string
        /// sqlText overload, so the call is ambiguous and needs a cast. The DateTime argument is
        /// required in every form.
        /// </summary>
        EntityData.His.Common.TOperationlogData GetByPrimaryKey(string operatorid,DateTime operatortime);
        EntityData.His.Common.TOperationlogData GetByPrimaryKey(string operatorid,DateTime operatortime, int? otherConnectionStringIndex);
        EntityData.His.Common.TOperationlogData GetByPrimaryKey(string operatorid,DateTime operatortime, string sqlText);
        EntityData.His.Common.TOperationlogData GetByPrimaryKey(string operatorid,DateTime operatortime, string sqlText, int? otherConnectionStringIndex);
    }
}
