/*
 * Declares the operations for TMedicineMaintenanceData records, which are identified by a single
 * string, medicineid. Each operation has a twin with a nullable int otherConnectionStringIndex.
 * Write operations accept either one entity or an EntityList. Besides the usual create, read,
 * update and delete members, UpdateOne takes an extra identifier string next to the entity, in the
 * same shape as the charge item interface.
 */
using SystemFramework.NewCommon;
using EntityData.His.Medicare;

namespace IBusinessRules.His.Medicare
{
    /// <summary>
    /// The public members of BusinessRules.His.Medicare.TMedicineMaintenanceRules.
    /// </summary>
    public interface ITMedicineMaintenanceRules
    {
        /// <summary>
        /// A single insert returns an int, and the list insert returns void.
        /// </summary>
        int Insert(TMedicineMaintenanceData entity);
        int Insert(TMedicineMaintenanceData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<TMedicineMaintenanceData> list);
        void Insert(EntityList<TMedicineMaintenanceData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// The single-entity Update returns an int, while the list Update below returns void.
        /// </summary>
        int Update(TMedicineMaintenanceData entity);
        int Update(TMedicineMaintenanceData entity, int? otherConnectionStringIndex);
        /// <summary>
        /// strid is passed separately from the entity. This interface does not tie strid to
        /// medicineid.
        /// </summary>
        int UpdateOne(TMedicineMaintenanceData entity, string strid);
        int UpdateOne(TMedicineMaintenanceData entity, string strid, int? otherConnectionStringIndex);
        void Update(EntityList<TMedicineMaintenanceData> list);
        void Update(EntityList<TMedicineMaintenanceData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Delete by key takes only medicineid.
        /// </summary>
        int Delete(string medicineid);
        int Delete(string medicineid, int? otherConnectionStringIndex);
        int Delete(TMedicineMaintenanceData entity);
        int Delete(TMedicineMaintenanceData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<TMedicineMaintenanceData> list);
        void Delete(EntityList<TMedicineMaintenanceData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Save returns void in all four overloads.
        /// </summary>
        void Save(TMedicineMaintenanceData entity);
        void Save(TMedicineMaintenanceData entity, int? otherConnectionStringIndex);
        void Save(EntityList<TMedicineMaintenanceData> list);
        void Save(EntityList<TMedicineMaintenanceData> list, int? otherConnectionStringIndex);
        EntityList<TMedicineMaintenanceData> GetAll();
        EntityList<TMedicineMaintenanceData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// The first argument's type, bool or string, decides which ordering overload is called.
        /// </summary>
        EntityList<TMedicineMaintenanceData> GetAll(bool isOrderBy, string context);
        EntityList<TMedicineMaintenanceData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TMedicineMaintenanceData> GetAll(string orderBy, string sqlText);
        EntityList<TMedicineMaintenanceData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// whereClause is a caller-built string.
        /// </summary>
        EntityList<TMedicineMaintenanceData> Get(string whereClause);
        EntityList<TMedicineMaintenanceData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<TMedicineMaintenanceData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<TMedicineMaintenanceData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TMedicineMaintenanceData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<TMedicineMaintenanceData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        TMedicineMaintenanceData GetByPrimaryKey(string medicineid);
        TMedicineMaintenanceData GetByPrimaryKey(string medicineid, int? otherConnectionStringIndex);
        /// <summary>
        /// Adds sqlText after medicineid. The int? form comes next.
        /// </summary>
        TMedicineMaintenanceData GetByPrimaryKey(string medicineid, string sqlText);
        TMedicineMaintenanceData GetByPrimaryKey(string medicineid, string sqlText, int? otherConnectionStringIndex);
    }
}
