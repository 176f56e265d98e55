/*
 * Declares the operations for YBMTAdvanceRecordData records, which are identified by a string
 * mtadvanceno together with an int cancelmark. Each standard operation has a twin that takes a
 * nullable int otherConnectionStringIndex, and write operations accept one entity or an
 * EntityList. GetAdvanceCountByOperatorID stands apart: it returns a DataSet for one operator over
 * a date range.
 */
using System;
using System.Data;
using EntityData.His.Medicare;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.Medicare
{
    /// <summary>
    /// The public members of BusinessRules.His.Medicare.YBMTAdvanceRecordRules.
    /// </summary>
    public interface IYBMTAdvanceRecordRules
    {
        /// <summary>
        /// A single insert returns an int, while the list forms return void.
        /// </summary>
        int Insert(YBMTAdvanceRecordData entity);
        int Insert(YBMTAdvanceRecordData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<YBMTAdvanceRecordData> list);
        void Insert(EntityList<YBMTAdvanceRecordData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// The single-entity Update returns an int, and the list Update returns void.
        /// </summary>
        int Update(YBMTAdvanceRecordData entity);
        int Update(YBMTAdvanceRecordData entity, int? otherConnectionStringIndex);
        void Update(EntityList<YBMTAdvanceRecordData> list);
        void Update(EntityList<YBMTAdvanceRecordData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Both key parts are required: mtadvanceno first, then cancelmark. GetByPrimaryKey uses
        /// the same order.
        /// </summary>
        int Delete(string mtadvanceno, int cancelmark);
        int Delete(string mtadvanceno, int cancelmark, int? otherConnectionStringIndex);
        int Delete(YBMTAdvanceRecordData entity);
        int Delete(YBMTAdvanceRecordData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<YBMTAdvanceRecordData> list);
        void Delete(EntityList<YBMTAdvanceRecordData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Every Save overload returns void.
        /// </summary>
        void Save(YBMTAdvanceRecordData entity);
        void Save(YBMTAdvanceRecordData entity, int? otherConnectionStringIndex);
        void Save(EntityList<YBMTAdvanceRecordData> list);
        void Save(EntityList<YBMTAdvanceRecordData> list, int? otherConnectionStringIndex);
        EntityList<YBMTAdvanceRecordData> GetAll();
        EntityList<YBMTAdvanceRecordData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// isOrderBy with context and orderBy with sqlText are separate overloads, chosen by the
        /// first argument's type.
        /// </summary>
        EntityList<YBMTAdvanceRecordData> GetAll(bool isOrderBy, string context);
        EntityList<YBMTAdvanceRecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<YBMTAdvanceRecordData> GetAll(string orderBy, string sqlText);
        EntityList<YBMTAdvanceRecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// whereClause is plain filter text from the caller.
        /// </summary>
        EntityList<YBMTAdvanceRecordData> Get(string whereClause);
        EntityList<YBMTAdvanceRecordData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<YBMTAdvanceRecordData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<YBMTAdvanceRecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<YBMTAdvanceRecordData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<YBMTAdvanceRecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        YBMTAdvanceRecordData GetByPrimaryKey(string mtadvanceno, int cancelmark);
        YBMTAdvanceRecordData GetByPrimaryKey(string mtadvanceno, int cancelmark, int? otherConnectionStringIndex);
        /// <summary>
        /// Adds sqlText after the two key values.
        /// </summary>
        YBMTAdvanceRecordData GetByPrimaryKey(string mtadvanceno, int cancelmark, string sqlText);
        YBMTAdvanceRecordData GetByPrimaryKey(string mtadvanceno, int cancelmark, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// Returns an untyped DataSet for OperatorID between Startdate and Enddate. Both dates are
        /// non-nullable DateTime values, and there is no int? overload.
        /// </summary>
        DataSet GetAdvanceCountByOperatorID(string OperatorID, DateTime Startdate, DateTime Enddate);
    }
}
