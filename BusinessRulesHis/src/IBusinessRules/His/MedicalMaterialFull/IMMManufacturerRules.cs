/*
 * Declares the insert, update, delete, save and query operations on MMManufacturerData, keyed by a
 * string manufacturerid. Each member has a twin ending in int? otherConnectionStringIndex. That
 * type is identical to Nullable<int>, so these signatures have the same shape as the other
 * contracts in this namespace. EntityList comes from the imported SystemFramework.NewCommon
 * namespace, while the entity type is still written with its full namespace.
 */
using SystemFramework.NewCommon;

namespace IBusinessRules.His.MedicalMaterialFull
{
    /// <summary>
    /// The public members of BusinessRules.His.MedicalMaterialFull.MMManufacturerRules.
    /// </summary>
    public interface IMMManufacturerRules
    {
        /// <summary>
        /// Interface members are implicitly public, and every implementing class must provide each
        /// one. Adding a member here therefore breaks every implementer until it supplies that
        /// member.
        /// </summary>
        int Insert(EntityData.His.MedicalMaterialFull.MMManufacturerData entity);
        /// <summary>
        /// The index is nullable, so callers may pass null or a number. Nothing in this contract
        /// limits the range of the number.
        /// </summary>
        int Insert(EntityData.His.MedicalMaterialFull.MMManufacturerData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> list);
        void Insert(EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> list, int? otherConnectionStringIndex);
        int Update(EntityData.His.MedicalMaterialFull.MMManufacturerData entity);
        int Update(EntityData.His.MedicalMaterialFull.MMManufacturerData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> list);
        void Update(EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// A call through this interface that uses named arguments must use the names declared
        /// here, such as manufacturerid, whatever names the implementing class gives its own
        /// parameters.
        /// </summary>
        int Delete(string manufacturerid);
        int Delete(string manufacturerid, int? otherConnectionStringIndex);
        int Delete(EntityData.His.MedicalMaterialFull.MMManufacturerData entity);
        int Delete(EntityData.His.MedicalMaterialFull.MMManufacturerData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> list);
        void Delete(EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Save returns void for both one entity and a list. By contrast, Insert, Update and Delete
        /// on one entity return an int.
        /// </summary>
        void Save(EntityData.His.MedicalMaterialFull.MMManufacturerData entity);
        void Save(EntityData.His.MedicalMaterialFull.MMManufacturerData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> list);
        void Save(EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// GetAll(null) binds to the int? overload, because that is the only one-parameter GetAll.
        /// </summary>
        EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> GetAll();
        EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> GetAll(int? otherConnectionStringIndex);
        EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> GetAll(bool isOrderBy, string context);
        EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> GetAll(string orderBy, string sqlText);
        EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> Get(string whereClause);
        EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EntityData.His.MedicalMaterialFull.MMManufacturerData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// GetByPrimaryKey(id, null) is ambiguous between the int? and string second parameters and
        /// does not compile. Pass (int?)null or (string)null instead.
        /// </summary>
        EntityData.His.MedicalMaterialFull.MMManufacturerData GetByPrimaryKey(string manufacturerid);
        EntityData.His.MedicalMaterialFull.MMManufacturerData GetByPrimaryKey(string manufacturerid, int? otherConnectionStringIndex);
        EntityData.His.MedicalMaterialFull.MMManufacturerData GetByPrimaryKey(string manufacturerid, string sqlText);
        EntityData.His.MedicalMaterialFull.MMManufacturerData GetByPrimaryKey(string manufacturerid, string sqlText, int? otherConnectionStringIndex);
    }
}
