/*
 * Declares the standard operations on ManufacturerData keyed by a string manufacturerno, each with
 * an int? otherConnectionStringIndex twin. It adds two members that return System.Data.DataSet
 * instead of entities. Those two are written with full System names, so they need no extra import.
 * Unlike the standard members, they have no connection-index parameter.
 */
using SystemFramework.NewCommon;
using EntityData.His.MedicalMaterialFull;

namespace IBusinessRules.His.MedicalMaterialFull
{
    /// <summary>
    /// The public members of BusinessRules.His.MedicalMaterialFull.ManufacturerRules.
    /// </summary>
    public interface IManufacturerRules
    {
        /// <summary>
        /// Only the single-entity Insert, Update and Delete return an int. Every list form and
        /// every Save returns void.
        /// </summary>
        int Insert(ManufacturerData entity);
        int Insert(ManufacturerData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<ManufacturerData> list);
        void Insert(EntityList<ManufacturerData> list, int? otherConnectionStringIndex);
        int Update(ManufacturerData entity);
        int Update(ManufacturerData entity, int? otherConnectionStringIndex);
        void Update(EntityList<ManufacturerData> list);
        void Update(EntityList<ManufacturerData> list, int? otherConnectionStringIndex);
        int Delete(string manufacturerno);
        int Delete(string manufacturerno, int? otherConnectionStringIndex);
        int Delete(ManufacturerData entity);
        int Delete(ManufacturerData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<ManufacturerData> list);
        void Delete(EntityList<ManufacturerData> list, int? otherConnectionStringIndex);
        void Save(ManufacturerData entity);
        void Save(ManufacturerData entity, int? otherConnectionStringIndex);
        void Save(EntityList<ManufacturerData> list);
        void Save(EntityList<ManufacturerData> list, int? otherConnectionStringIndex);
        EntityList<ManufacturerData> GetAll();
        EntityList<ManufacturerData> GetAll(int? otherConnectionStringIndex);
        EntityList<ManufacturerData> GetAll(bool isOrderBy, string context);
        EntityList<ManufacturerData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<ManufacturerData> GetAll(string orderBy, string sqlText);
        EntityList<ManufacturerData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<ManufacturerData> Get(string whereClause);
        EntityList<ManufacturerData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<ManufacturerData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<ManufacturerData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<ManufacturerData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<ManufacturerData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// GetByPrimaryKey(no, null) is ambiguous between int? and string and must be given a cast
        /// null.
        /// </summary>
        ManufacturerData GetByPrimaryKey(string manufacturerno);
        ManufacturerData GetByPrimaryKey(string manufacturerno, int? otherConnectionStringIndex);
        ManufacturerData GetByPrimaryKey(string manufacturerno, string sqlText);
        ManufacturerData GetByPrimaryKey(string manufacturerno, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// This returns a DataSet of tables rather than an EntityList of ManufacturerData. It takes
        /// no connection index, so this contract offers no way to direct it to another connection.
        /// </summary>
        System.Data.DataSet FindAll();
        /// <summary>
        /// DateTime is a value type, so a date must always be supplied. Passing default gives
        /// DateTime.MinValue. Like FindAll, this has no connection-index form.
        /// </summary>
        System.Data.DataSet GetByProductionEndDate(System.DateTime productionEndDate);
    }
}
