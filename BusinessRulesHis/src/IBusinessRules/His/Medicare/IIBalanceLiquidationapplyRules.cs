/*
 * Declares the operations for IBalanceLiquidationapplyData records, which are identified by a
 * single string, icode. Insert, Update, Delete, Save, GetAll, Get and GetByPrimaryKey each appear
 * with and without a nullable int otherConnectionStringIndex. GetLiquidationRecord is the one
 * extra lookup. It takes the same argument list as GetBalanceTotal in IIBalanceInfodetailRules
 * (whereClause, Sbbh, QSType and a DateTime range) but returns entities instead of a DataSet.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.Medicare;

namespace IBusinessRules.His.Medicare
{
    /// <summary>
    /// The public members of BusinessRules.His.Medicare.IBalanceLiquidationapplyRules.
    /// </summary>
    public interface IIBalanceLiquidationapplyRules
    {
        int Insert(IBalanceLiquidationapplyData entity);
        int Insert(IBalanceLiquidationapplyData entity, int? otherConnectionStringIndex);
        /// <summary>
        /// Unlike the other rule interfaces in this namespace, the list Insert here returns int
        /// rather than void, so a batch insert gives the caller a number back.
        /// </summary>
        int Insert(EntityList<IBalanceLiquidationapplyData> list);
        int Insert(EntityList<IBalanceLiquidationapplyData> list, int? otherConnectionStringIndex);
        int Update(IBalanceLiquidationapplyData entity);
        int Update(IBalanceLiquidationapplyData entity, int? otherConnectionStringIndex);
        /// <summary>
        /// The list Update still returns void, so the list Insert's int result has no matching
        /// value on the update side.
        /// </summary>
        void Update(EntityList<IBalanceLiquidationapplyData> list);
        void Update(EntityList<IBalanceLiquidationapplyData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// The single icode string is the whole key for both Delete and GetByPrimaryKey.
        /// </summary>
        int Delete(string icode);
        int Delete(string icode, int? otherConnectionStringIndex);
        int Delete(IBalanceLiquidationapplyData entity);
        int Delete(IBalanceLiquidationapplyData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<IBalanceLiquidationapplyData> list);
        void Delete(EntityList<IBalanceLiquidationapplyData> list, int? otherConnectionStringIndex);
        void Save(IBalanceLiquidationapplyData entity);
        void Save(IBalanceLiquidationapplyData entity, int? otherConnectionStringIndex);
        void Save(EntityList<IBalanceLiquidationapplyData> list);
        void Save(EntityList<IBalanceLiquidationapplyData> list, int? otherConnectionStringIndex);
        EntityList<IBalanceLiquidationapplyData> GetAll();
        EntityList<IBalanceLiquidationapplyData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// The bool isOrderBy with context and the string orderBy with sqlText are separate
        /// overloads. The type of the first argument decides which one is called.
        /// </summary>
        EntityList<IBalanceLiquidationapplyData> GetAll(bool isOrderBy, string context);
        EntityList<IBalanceLiquidationapplyData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<IBalanceLiquidationapplyData> GetAll(string orderBy, string sqlText);
        EntityList<IBalanceLiquidationapplyData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// whereClause is passed through as plain text.
        /// </summary>
        EntityList<IBalanceLiquidationapplyData> Get(string whereClause);
        EntityList<IBalanceLiquidationapplyData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<IBalanceLiquidationapplyData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<IBalanceLiquidationapplyData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<IBalanceLiquidationapplyData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<IBalanceLiquidationapplyData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        IBalanceLiquidationapplyData GetByPrimaryKey(string icode);
        IBalanceLiquidationapplyData GetByPrimaryKey(string icode, int? otherConnectionStringIndex);
        /// <summary>
        /// This overload adds a sqlText string after icode.
        /// </summary>
        IBalanceLiquidationapplyData GetByPrimaryKey(string icode, string sqlText);
        IBalanceLiquidationapplyData GetByPrimaryKey(string icode, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// Returns an EntityList and has no int? overload. Both DateTime bounds are non-nullable,
        /// so an open-ended range cannot be expressed through this signature.
        /// </summary>
        EntityList<IBalanceLiquidationapplyData> GetLiquidationRecord(string whereClause, string Sbbh, string QSType, DateTime dtStartDate, DateTime dtEndDate);
    }
}
