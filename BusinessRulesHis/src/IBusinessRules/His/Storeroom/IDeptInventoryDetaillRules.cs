/*
 * Declares the operations of DeptInventoryDetaillRules over DeptInventoryDetaillData: inserts,
 * updates, deletes and saves of one entity or an EntityList, plus typed reads by filter, order or
 * SQL text and lookup by a four-part key. Each member comes with a twin that adds a trailing int?,
 * which may be null. It has no DataSet queries, and System is imported here for the DateTime key
 * part. No call order or state is fixed.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.Storeroom;

namespace IBusinessRules.His.Storeroom
{
    /// <summary>
    /// The public members of BusinessRules.His.Storeroom.DeptInventoryDetaillRules.
    /// </summary>
    public interface IDeptInventoryDetaillRules
    {
        /// <summary>
        /// One-entity Insert and Update return an int; the EntityList forms return void.
        /// </summary>
        int Insert(DeptInventoryDetaillData entity);
        int Insert(DeptInventoryDetaillData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<DeptInventoryDetaillData> list);
        void Insert(EntityList<DeptInventoryDetaillData> list, int? otherConnectionStringIndex);
        int Update(DeptInventoryDetaillData entity);
        int Update(DeptInventoryDetaillData entity, int? otherConnectionStringIndex);
        void Update(EntityList<DeptInventoryDetaillData> list);
        void Update(EntityList<DeptInventoryDetaillData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// The key has four parts in a fixed order: batchserial, id, inventorydate as DateTime,
        /// then inventorydeptid; Delete and GetByPrimaryKey use the same order, and swapping the
        /// three strings still compiles because they share a type.
        /// </summary>
        int Delete(string batchserial, string id, DateTime inventorydate, string inventorydeptid);
        int Delete(string batchserial, string id, DateTime inventorydate, string inventorydeptid, int? otherConnectionStringIndex);
        int Delete( DeptInventoryDetaillData entity );
        int Delete(DeptInventoryDetaillData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<DeptInventoryDetaillData> list);
        void Delete(EntityList<DeptInventoryDetaillData> list, int? otherConnectionStringIndex);
        void Save( DeptInventoryDetaillData entity );
        void Save(DeptInventoryDetaillData entity, int? otherConnectionStringIndex);
        void Save(EntityList<DeptInventoryDetaillData> list);
        void Save(EntityList<DeptInventoryDetaillData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Every typed read returns an EntityList, and the forms differ only in whether a bool with
        /// a string or two strings are passed.
        /// </summary>
        EntityList<DeptInventoryDetaillData> GetAll();
        EntityList<DeptInventoryDetaillData> GetAll(int? otherConnectionStringIndex);
        EntityList<DeptInventoryDetaillData> GetAll(bool isOrderBy, string context);
        EntityList<DeptInventoryDetaillData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<DeptInventoryDetaillData> GetAll(string orderBy, string sqlText);
        EntityList<DeptInventoryDetaillData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<DeptInventoryDetaillData> Get(string whereClause);
        EntityList<DeptInventoryDetaillData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<DeptInventoryDetaillData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<DeptInventoryDetaillData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<DeptInventoryDetaillData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<DeptInventoryDetaillData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// The sqlText forms add one string after the four key parts and before the optional int?.
        /// </summary>
        DeptInventoryDetaillData GetByPrimaryKey(string batchserial, string id, DateTime inventorydate, string inventorydeptid);
        DeptInventoryDetaillData GetByPrimaryKey(string batchserial, string id, DateTime inventorydate, string inventorydeptid, int? otherConnectionStringIndex);
        DeptInventoryDetaillData GetByPrimaryKey(string batchserial, string id, DateTime inventorydate, string inventorydeptid, string sqlText);
        DeptInventoryDetaillData GetByPrimaryKey(string batchserial, string id, DateTime inventorydate, string inventorydeptid, string sqlText, int? otherConnectionStringIndex);
    }
}
