/*
 * Declares the operations for TChargeitemMaintenanceData records, which are identified by a single
 * string, chargeitemid. Each operation has a twin that takes a nullable int
 * otherConnectionStringIndex. Write operations accept one entity or an EntityList. UpdateOne is
 * the only member outside the usual create, read, update and delete set. It takes an extra
 * identifier string alongside the entity.
 */
using SystemFramework.NewCommon;
using EntityData.His.Medicare;

namespace IBusinessRules.His.Medicare
{
    /// <summary>
    /// The public members of BusinessRules.His.Medicare.TChargeitemMaintenanceRules.
    /// </summary>
    public interface ITChargeitemMaintenanceRules
    {
        /// <summary>
        /// A single insert returns an int, but the list insert returns void.
        /// </summary>
        int Insert(TChargeitemMaintenanceData entity);
        int Insert(TChargeitemMaintenanceData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<TChargeitemMaintenanceData> list);
        void Insert(EntityList<TChargeitemMaintenanceData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// The single-entity Update returns an int, while the list Update below returns void.
        /// </summary>
        int Update(TChargeitemMaintenanceData entity);
        int Update(TChargeitemMaintenanceData entity, int? otherConnectionStringIndex);
        /// <summary>
        /// Takes a separate strid string besides the entity, so the caller supplies an identifier
        /// in addition to the entity's own fields. This interface does not say how strid relates to
        /// chargeitemid.
        /// </summary>
        int UpdateOne(TChargeitemMaintenanceData entity, string strid);
        int UpdateOne(TChargeitemMaintenanceData entity, string strid, int? otherConnectionStringIndex);
        void Update(EntityList<TChargeitemMaintenanceData> list);
        void Update(EntityList<TChargeitemMaintenanceData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Delete by key needs only the chargeitemid string.
        /// </summary>
        int Delete(string chargeitemid);
        int Delete(string chargeitemid, int? otherConnectionStringIndex);
        int Delete(TChargeitemMaintenanceData entity);
        int Delete(TChargeitemMaintenanceData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<TChargeitemMaintenanceData> list);
        void Delete(EntityList<TChargeitemMaintenanceData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Every Save overload returns void.
        /// </summary>
        void Save(TChargeitemMaintenanceData entity);
        void Save(TChargeitemMaintenanceData entity, int? otherConnectionStringIndex);
        void Save(EntityList<TChargeitemMaintenanceData> list);
        void Save(EntityList<TChargeitemMaintenanceData> list, int? otherConnectionStringIndex);
        EntityList<TChargeitemMaintenanceData> GetAll();
        EntityList<TChargeitemMaintenanceData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// isOrderBy with context and orderBy with sqlText are separate overloads, chosen by the
        /// type of the first argument.
        /// </summary>
        EntityList<TChargeitemMaintenanceData> GetAll(bool isOrderBy, string context);
        EntityList<TChargeitemMaintenanceData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TChargeitemMaintenanceData> GetAll(string orderBy, string sqlText);
        EntityList<TChargeitemMaintenanceData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// whereClause is raw filter text from the caller.
        /// </summary>
        EntityList<TChargeitemMaintenanceData> Get(string whereClause);
        EntityList<TChargeitemMaintenanceData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<TChargeitemMaintenanceData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<TChargeitemMaintenanceData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TChargeitemMaintenanceData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<TChargeitemMaintenanceData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        TChargeitemMaintenanceData GetByPrimaryKey(string chargeitemid);
        TChargeitemMaintenanceData GetByPrimaryKey(string chargeitemid, int? otherConnectionStringIndex);
        /// <summary>
        /// Adds sqlText after chargeitemid. The int? twin follows.
        /// </summary>
        TChargeitemMaintenanceData GetByPrimaryKey(string chargeitemid, string sqlText);
        TChargeitemMaintenanceData GetByPrimaryKey(string chargeitemid, string sqlText, int? otherConnectionStringIndex);
    }
}
