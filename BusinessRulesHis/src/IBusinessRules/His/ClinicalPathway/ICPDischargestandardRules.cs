/*
 * Declares the operations for CPDischargestandardData records, whose key is the pair of a string
 * clinicalpathid and an int dsnumber. Writes are Insert, Update, Delete and Save over one entity
 * or an EntityList, and reads are GetAll, Get and GetByPrimaryKey. Every overload has a twin
 * ending in a nullable int otherConnectionStringIndex. EntityList is written with its full
 * namespace throughout even though SystemFramework.NewCommon is imported, and both forms name the
 * same type.
 */
using SystemFramework.NewCommon;
using EntityData.His.ClinicalPathway;

namespace IBusinessRules.His.ClinicalPathway
{
    /// <summary>
    /// Contract implemented by CPDischargestandardRules: its public members, as the facades call them.
    /// </summary>
    public interface ICPDischargestandardRules
    {
        /// <summary>
        /// Insert and Update on a single entity return an int, while their EntityList forms return
        /// void.
        /// </summary>
        int Insert(CPDischargestandardData entity);
        int Insert(CPDischargestandardData entity, int? otherConnectionStringIndex);
        void Insert(SystemFramework.NewCommon.EntityList<CPDischargestandardData> list);
        void Insert(SystemFramework.NewCommon.EntityList<CPDischargestandardData> list, int? otherConnectionStringIndex);

        int Update(CPDischargestandardData entity);
        int Update(CPDischargestandardData entity, int? otherConnectionStringIndex);
        void Update(SystemFramework.NewCommon.EntityList<CPDischargestandardData> list);
        void Update(SystemFramework.NewCommon.EntityList<CPDischargestandardData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Deleting by key needs both parts, with clinicalpathid first and dsnumber second. No
        /// overload takes either part alone.
        /// </summary>
        int Delete(string clinicalpathid, int dsnumber);
        int Delete(string clinicalpathid, int dsnumber, int? otherConnectionStringIndex);
        /// <summary>
        /// Passing the entity or an EntityList lets a caller delete without supplying the two key
        /// parts separately.
        /// </summary>
        int Delete(CPDischargestandardData entity);
        int Delete(CPDischargestandardData entity, int? otherConnectionStringIndex);
        void Delete(SystemFramework.NewCommon.EntityList<CPDischargestandardData> list);
        void Delete(SystemFramework.NewCommon.EntityList<CPDischargestandardData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Save keeps the Insert and Update shapes but returns void, even for one entity.
        /// </summary>
        void Save(CPDischargestandardData entity);
        void Save(CPDischargestandardData entity, int? otherConnectionStringIndex);
        void Save(SystemFramework.NewCommon.EntityList<CPDischargestandardData> list);
        void Save(SystemFramework.NewCommon.EntityList<CPDischargestandardData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The no-argument GetAll, and the form taking only the connection index, take no filter,
        /// ordering or SQL text.
        /// </summary>
        SystemFramework.NewCommon.EntityList<CPDischargestandardData> GetAll();
        SystemFramework.NewCommon.EntityList<CPDischargestandardData> GetAll(int? otherConnectionStringIndex);
        SystemFramework.NewCommon.EntityList<CPDischargestandardData> GetAll(bool isOrderBy, string context);
        SystemFramework.NewCommon.EntityList<CPDischargestandardData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        /// <summary>
        /// These string orderBy overloads share arity with the bool isOrderBy ones, so the type of
        /// the first argument selects between them.
        /// </summary>
        SystemFramework.NewCommon.EntityList<CPDischargestandardData> GetAll(string orderBy, string sqlText);
        SystemFramework.NewCommon.EntityList<CPDischargestandardData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Get repeats each GetAll shape with a string whereClause placed first.
        /// </summary>
        SystemFramework.NewCommon.EntityList<CPDischargestandardData> Get(string whereClause);
        SystemFramework.NewCommon.EntityList<CPDischargestandardData> Get(string whereClause, int? otherConnectionStringIndex);
        SystemFramework.NewCommon.EntityList<CPDischargestandardData> Get(string whereClause, bool isOrderBy, string context);
        SystemFramework.NewCommon.EntityList<CPDischargestandardData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        SystemFramework.NewCommon.EntityList<CPDischargestandardData> Get(string whereClause, string orderBy, string sqlText);
        SystemFramework.NewCommon.EntityList<CPDischargestandardData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey takes the same two-part key as Delete, in the same order, and returns
        /// one entity.
        /// </summary>
        CPDischargestandardData GetByPrimaryKey(string clinicalpathid, int dsnumber);
        CPDischargestandardData GetByPrimaryKey(string clinicalpathid, int dsnumber, int? otherConnectionStringIndex);
        /// <summary>
        /// In the sqlText overloads, the string comes after both key parts and before the optional
        /// connection index.
        /// </summary>
        CPDischargestandardData GetByPrimaryKey(string clinicalpathid, int dsnumber, string sqlText);
        CPDischargestandardData GetByPrimaryKey(string clinicalpathid, int dsnumber, string sqlText, int? otherConnectionStringIndex);
    }
}
