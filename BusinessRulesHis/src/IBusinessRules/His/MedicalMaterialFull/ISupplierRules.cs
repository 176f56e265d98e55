/*
 * Declares the standard operations on SupplierData keyed by a string supplierno, each with an
 * Int32? otherConnectionStringIndex twin. It adds a DataSet-returning FindAll and a lookup by a
 * permit end date. The System import supplies Int32 and DateTime, and System.Data supplies
 * DataSet.
 */
using System;
using System.Data;
using EntityData.His.MedicalMaterialFull;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.MedicalMaterialFull
{
    /// <summary>
    /// The public members of BusinessRules.His.MedicalMaterialFull.SupplierRules.
    /// </summary>
    public interface ISupplierRules
    {
        /// <summary>
        /// Int32? is the same type as int?, so the overloads have the same shape as those in the
        /// other contracts here.
        /// </summary>
        int Insert(SupplierData entity);
        int Insert(SupplierData entity, Int32? otherConnectionStringIndex);
        void Insert(EntityList<SupplierData> list);
        void Insert(EntityList<SupplierData> list, Int32? otherConnectionStringIndex);
        int Update(SupplierData entity);
        int Update(SupplierData entity, Int32? otherConnectionStringIndex);
        void Update(EntityList<SupplierData> list);
        void Update(EntityList<SupplierData> list, Int32? otherConnectionStringIndex);
        int Delete(string supplierno);
        int Delete(string supplierno, Int32? otherConnectionStringIndex);
        int Delete(SupplierData entity);
        int Delete(SupplierData entity, Int32? otherConnectionStringIndex);
        void Delete(EntityList<SupplierData> list);
        void Delete(EntityList<SupplierData> list, Int32? otherConnectionStringIndex);
        void Save(SupplierData entity);
        void Save(SupplierData entity, Int32? otherConnectionStringIndex);
        void Save(EntityList<SupplierData> list);
        void Save(EntityList<SupplierData> list, Int32? otherConnectionStringIndex);
        EntityList<SupplierData> GetAll();
        EntityList<SupplierData> GetAll(Int32? otherConnectionStringIndex);
        EntityList<SupplierData> GetAll(bool isOrderBy, string context);
        EntityList<SupplierData> GetAll(bool isOrderBy, string context, Int32? otherConnectionStringIndex);
        EntityList<SupplierData> GetAll(string orderBy, string sqlText);
        EntityList<SupplierData> GetAll(string orderBy, string sqlText, Int32? otherConnectionStringIndex);
        EntityList<SupplierData> Get(string whereClause);
        EntityList<SupplierData> Get(string whereClause, Int32? otherConnectionStringIndex);
        EntityList<SupplierData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<SupplierData> Get(string whereClause, bool isOrderBy, string context, Int32? otherConnectionStringIndex);
        EntityList<SupplierData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<SupplierData> Get(string whereClause, string orderBy, string sqlText, Int32? otherConnectionStringIndex);
        /// <summary>
        /// GetByPrimaryKey(no, null) matches both the Int32? and string overloads and does not
        /// compile without a cast.
        /// </summary>
        SupplierData GetByPrimaryKey(string supplierno);
        SupplierData GetByPrimaryKey(string supplierno, Int32? otherConnectionStringIndex);
        SupplierData GetByPrimaryKey(string supplierno, string sqlText);
        SupplierData GetByPrimaryKey(string supplierno, string sqlText, Int32? otherConnectionStringIndex);
        /// <summary>
        /// This returns a DataSet rather than an EntityList of SupplierData, and it has no
        /// connection-index parameter.
        /// </summary>
        DataSet FindAll();
        /// <summary>
        /// The date is a non-nullable DateTime, so it cannot be left empty. Omitting a value by
        /// passing default sends DateTime.MinValue. There is no overload that takes a connection
        /// index.
        /// </summary>
        DataSet GetByPermitEndDate(DateTime permitEndDate);
    }
}
