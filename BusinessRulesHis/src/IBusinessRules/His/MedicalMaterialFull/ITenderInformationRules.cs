/*
 * Declares the standard operations on TenderInformationData keyed by a string tenderinfono, plus a
 * DataSet query by supply stop date. The signatures write the connection index as Nullable<Int32>,
 * the same type as int?, and the System import is needed for both names and for DateTime. Each
 * standard operation has a twin with that trailing index, but the date query does not.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.MedicalMaterialFull;

namespace IBusinessRules.His.MedicalMaterialFull
{
    /// <summary>
    /// The public members of BusinessRules.His.MedicalMaterialFull.TenderInformationRules.
    /// </summary>
    public interface ITenderInformationRules
    {
        /// <summary>
        /// Only the single-entity Insert, Update and Delete return an int. All list forms and all
        /// Save overloads return void.
        /// </summary>
        int Insert(TenderInformationData entity);
        int Insert(TenderInformationData entity,Nullable<Int32> otherConnectionStringIndex);
        void Insert(EntityList<TenderInformationData> list);
        void Insert(EntityList<TenderInformationData> list,Nullable<Int32> otherConnectionStringIndex);
        int Update(TenderInformationData entity);
        int Update(TenderInformationData entity,Nullable<Int32> otherConnectionStringIndex);
        void Update(EntityList<TenderInformationData> list);
        void Update(EntityList<TenderInformationData> list,Nullable<Int32> otherConnectionStringIndex);
        /// <summary>
        /// Delete(null) with an uncast null is ambiguous between the string key and
        /// TenderInformationData.
        /// </summary>
        int Delete(string tenderinfono);
        int Delete(string tenderinfono,Nullable<Int32> otherConnectionStringIndex);
        int Delete(TenderInformationData entity);
        int Delete(TenderInformationData entity,Nullable<Int32> otherConnectionStringIndex);
        void Delete(EntityList<TenderInformationData> list);
        void Delete(EntityList<TenderInformationData> list,Nullable<Int32> otherConnectionStringIndex);
        void Save(TenderInformationData entity);
        void Save(TenderInformationData entity,Nullable<Int32> otherConnectionStringIndex);
        void Save(EntityList<TenderInformationData> list);
        void Save(EntityList<TenderInformationData> list,Nullable<Int32> otherConnectionStringIndex);
        EntityList<TenderInformationData> GetAll();
        EntityList<TenderInformationData> GetAll(Nullable<Int32> otherConnectionStringIndex);
        EntityList<TenderInformationData> GetAll(bool isOrderBy,string context);
        EntityList<TenderInformationData> GetAll(bool isOrderBy,string context,Nullable<Int32> otherConnectionStringIndex);
        EntityList<TenderInformationData> GetAll(string orderBy,string sqlText);
        EntityList<TenderInformationData> GetAll(string orderBy,string sqlText,Nullable<Int32> otherConnectionStringIndex);
        /// <summary>
        /// The three Get shapes differ by the types of their second and third arguments. For
        /// example, Get(w, true, "c") binds to the isOrderBy/context form, and Get(w, "o", "s")
        /// binds to the orderBy/sqlText form.
        /// </summary>
        EntityList<TenderInformationData> Get(string whereClause);
        EntityList<TenderInformationData> Get(string whereClause,Nullable<Int32> otherConnectionStringIndex);
        EntityList<TenderInformationData> Get(string whereClause,bool isOrderBy,string context);
        EntityList<TenderInformationData> Get(string whereClause,bool isOrderBy,string context,Nullable<Int32> otherConnectionStringIndex);
        EntityList<TenderInformationData> Get(string whereClause,string orderBy,string sqlText);
        EntityList<TenderInformationData> Get(string whereClause,string orderBy,string sqlText,Nullable<Int32> otherConnectionStringIndex);
        /// <summary>
        /// GetByPrimaryKey(no, null) is ambiguous between the Nullable&lt;Int32&gt; and string
        /// overloads and needs a cast.
        /// </summary>
        TenderInformationData GetByPrimaryKey(string tenderinfono);
        TenderInformationData GetByPrimaryKey(string tenderinfono,Nullable<Int32> otherConnectionStringIndex);
        TenderInformationData GetByPrimaryKey(string tenderinfono,string sqlText);
        TenderInformationData GetByPrimaryKey(string tenderinfono,string sqlText,Nullable<Int32> otherConnectionStringIndex);
        /// <summary>
        /// The DateTime parameter is not nullable, so the caller must always supply a date. The
        /// result is a DataSet, not an EntityList of TenderInformationData.
        /// </summary>
        DataSet GetBySupplyStopDate(DateTime supplyStopDate);
    }
}
