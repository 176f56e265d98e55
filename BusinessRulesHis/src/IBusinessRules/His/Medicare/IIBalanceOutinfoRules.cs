/*
 * Declares the operations for IBalanceOutinfoData records, which are identified by a single String
 * icode. The signatures use the names Int32, Nullable<Int32>, String and Boolean, which are the
 * same types as int, int?, string and bool in the sibling interfaces. Each group of overloads,
 * separated by blank lines, pairs every form with one that takes otherConnectionStringIndex.
 * GetByOperator is the only member outside that pattern.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.Medicare;

namespace IBusinessRules.His.Medicare
{
    /// <summary>
    /// Contract implemented by IBalanceOutinfoRules: its public members, as the facades call them.
    /// </summary>
    public interface IIBalanceOutinfoRules
    {
        /// <summary>
        /// The single-entity Insert returns Int32, while the EntityList forms return void.
        /// </summary>
        Int32 Insert(IBalanceOutinfoData entity);
        Int32 Insert(IBalanceOutinfoData entity, Nullable<Int32> otherConnectionStringIndex);
        void Insert(EntityList<IBalanceOutinfoData> list);
        void Insert(EntityList<IBalanceOutinfoData> list, Nullable<Int32> otherConnectionStringIndex);

        /// <summary>
        /// The single-entity Update also returns Int32, and the list form returns void.
        /// </summary>
        Int32 Update(IBalanceOutinfoData entity);
        Int32 Update(IBalanceOutinfoData entity, Nullable<Int32> otherConnectionStringIndex);
        void Update(EntityList<IBalanceOutinfoData> list);
        void Update(EntityList<IBalanceOutinfoData> list, Nullable<Int32> otherConnectionStringIndex);

        /// <summary>
        /// The key is only icode. The same value is used by GetByPrimaryKey further down.
        /// </summary>
        Int32 Delete(String icode);
        Int32 Delete(String icode, Nullable<Int32> otherConnectionStringIndex);
        Int32 Delete(IBalanceOutinfoData entity);
        Int32 Delete(IBalanceOutinfoData entity, Nullable<Int32> otherConnectionStringIndex);
        void Delete(EntityList<IBalanceOutinfoData> list);
        void Delete(EntityList<IBalanceOutinfoData> list, Nullable<Int32> otherConnectionStringIndex);

        /// <summary>
        /// Every Save overload returns void.
        /// </summary>
        void Save(IBalanceOutinfoData entity);
        void Save(IBalanceOutinfoData entity, Nullable<Int32> otherConnectionStringIndex);
        void Save(EntityList<IBalanceOutinfoData> list);
        void Save(EntityList<IBalanceOutinfoData> list, Nullable<Int32> otherConnectionStringIndex);

        /// <summary>
        /// GetAll has three shapes: plain, Boolean isOrderBy with context, and String orderBy with
        /// sqlText. The type of the first argument picks the overload.
        /// </summary>
        EntityList<IBalanceOutinfoData> GetAll();
        EntityList<IBalanceOutinfoData> GetAll(Nullable<Int32> otherConnectionStringIndex);
        EntityList<IBalanceOutinfoData> GetAll(Boolean isOrderBy, String context);
        EntityList<IBalanceOutinfoData> GetAll(Boolean isOrderBy, String context, Nullable<Int32> otherConnectionStringIndex);
        EntityList<IBalanceOutinfoData> GetAll(String orderBy, String sqlText);
        EntityList<IBalanceOutinfoData> GetAll(String orderBy, String sqlText, Nullable<Int32> otherConnectionStringIndex);

        /// <summary>
        /// whereClause is a caller-built String.
        /// </summary>
        EntityList<IBalanceOutinfoData> Get(String whereClause);
        EntityList<IBalanceOutinfoData> Get(String whereClause, Nullable<Int32> otherConnectionStringIndex);
        EntityList<IBalanceOutinfoData> Get(String whereClause, Boolean isOrderBy, String context);
        EntityList<IBalanceOutinfoData> Get(String whereClause, Boolean isOrderBy, String context, Nullable<Int32> otherConnectionStringIndex);
        EntityList<IBalanceOutinfoData> Get(String whereClause, String orderBy, String sqlText);
        EntityList<IBalanceOutinfoData> Get(String whereClause, String orderBy, String sqlText, Nullable<Int32> otherConnectionStringIndex);

        /// <summary>
        /// Takes Operator and strBusinessCode, returns an EntityList, and has no
        /// Nullable&lt;Int32&gt; twin.
        /// </summary>
        EntityList<IBalanceOutinfoData> GetByOperator(String Operator, String strBusinessCode);

        /// <summary>
        /// There are four ways to fetch by icode: with or without sqlText, and with or without the
        /// connection index.
        /// </summary>
        IBalanceOutinfoData GetByPrimaryKey(String icode);
        IBalanceOutinfoData GetByPrimaryKey(String icode, Nullable<Int32> otherConnectionStringIndex);
        IBalanceOutinfoData GetByPrimaryKey(String icode, String sqlText);
        IBalanceOutinfoData GetByPrimaryKey(String icode, String sqlText, Nullable<Int32> otherConnectionStringIndex);
    }
}
