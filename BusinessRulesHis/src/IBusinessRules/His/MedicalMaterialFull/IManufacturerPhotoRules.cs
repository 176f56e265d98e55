/*
 * Declares the operations on ManufacturerPhotoData keyed by a String manuphotono: insert, update,
 * delete and save for one entity or a list, plus list queries and a primary-key lookup. The
 * signatures use String and Int32?, which need the System import and are the same types as string
 * and int?. The members therefore match the shapes of the other contracts in this namespace. Each
 * operation appears with and without the trailing connection index.
 */
using EntityData.His.MedicalMaterialFull;
using SystemFramework.NewCommon;
using System;

namespace IBusinessRules.His.MedicalMaterialFull
{
    /// <summary>
    /// The public members of BusinessRules.His.MedicalMaterialFull.ManufacturerPhotoRules.
    /// </summary>
    public interface IManufacturerPhotoRules
    {
        int Insert(ManufacturerPhotoData entity);
        /// <summary>
        /// Int32? is Nullable&lt;int&gt;, so null or any int may be passed. The contract places no
        /// bound on the number.
        /// </summary>
        int Insert(ManufacturerPhotoData entity, Int32? otherConnectionStringIndex);
        void Insert(EntityList<ManufacturerPhotoData> list);
        void Insert(EntityList<ManufacturerPhotoData> list, Int32? otherConnectionStringIndex);
        int Update(ManufacturerPhotoData entity);
        int Update(ManufacturerPhotoData entity, Int32? otherConnectionStringIndex);
        void Update(EntityList<ManufacturerPhotoData> list);
        void Update(EntityList<ManufacturerPhotoData> list, Int32? otherConnectionStringIndex);
        /// <summary>
        /// A bare Delete(null) is ambiguous between the String key and the ManufacturerPhotoData
        /// overloads and needs a cast.
        /// </summary>
        int Delete(String manuphotono);
        int Delete(String manuphotono, Int32? otherConnectionStringIndex);
        int Delete(ManufacturerPhotoData entity);
        int Delete(ManufacturerPhotoData entity, Int32? otherConnectionStringIndex);
        void Delete(EntityList<ManufacturerPhotoData> list);
        void Delete(EntityList<ManufacturerPhotoData> list, Int32? otherConnectionStringIndex);
        void Save(ManufacturerPhotoData entity);
        void Save(ManufacturerPhotoData entity, Int32? otherConnectionStringIndex);
        void Save(EntityList<ManufacturerPhotoData> list);
        void Save(EntityList<ManufacturerPhotoData> list, Int32? otherConnectionStringIndex);
        EntityList<ManufacturerPhotoData> GetAll();
        EntityList<ManufacturerPhotoData> GetAll(Int32? otherConnectionStringIndex);
        /// <summary>
        /// With a bool first argument this binds here. GetAll("a", "b") binds to the String
        /// orderBy/sqlText form instead.
        /// </summary>
        EntityList<ManufacturerPhotoData> GetAll(bool isOrderBy, String context);
        EntityList<ManufacturerPhotoData> GetAll(bool isOrderBy, String context, Int32? otherConnectionStringIndex);
        EntityList<ManufacturerPhotoData> GetAll(String orderBy, String sqlText);
        EntityList<ManufacturerPhotoData> GetAll(String orderBy, String sqlText, Int32? otherConnectionStringIndex);
        EntityList<ManufacturerPhotoData> Get(String whereClause);
        EntityList<ManufacturerPhotoData> Get(String whereClause, Int32? otherConnectionStringIndex);
        EntityList<ManufacturerPhotoData> Get(String whereClause, bool isOrderBy, String context);
        EntityList<ManufacturerPhotoData> Get(String whereClause, bool isOrderBy, String context, Int32? otherConnectionStringIndex);
        EntityList<ManufacturerPhotoData> Get(String whereClause, String orderBy, String sqlText);
        EntityList<ManufacturerPhotoData> Get(String whereClause, String orderBy, String sqlText, Int32? otherConnectionStringIndex);
        /// <summary>
        /// GetByPrimaryKey(no, null) matches both the Int32? and String second parameters and does
        /// not compile. Write (Int32?)null or (String)null.
        /// </summary>
        ManufacturerPhotoData GetByPrimaryKey(String manuphotono);
        ManufacturerPhotoData GetByPrimaryKey(String manuphotono, Int32? otherConnectionStringIndex);
        ManufacturerPhotoData GetByPrimaryKey(String manuphotono, String sqlText);
        ManufacturerPhotoData GetByPrimaryKey(String manuphotono, String sqlText, Int32? otherConnectionStringIndex);
    }
}
