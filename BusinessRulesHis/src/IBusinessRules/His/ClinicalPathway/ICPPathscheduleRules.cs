/*
 * Declares the operations for CPPathscheduleData records, whose key is a String clinicalpathid
 * together with an Int32 pathscheduleid. It offers Insert, Update, Delete and Save on one entity
 * or an EntityList, plus reads through GetAll, Get and GetByPrimaryKey, each with a twin that adds
 * a trailing nullable int otherConnectionStringIndex. String and Int32 in the signatures resolve
 * through the System import and are the same types as string and int.
 */
using SystemFramework.NewCommon;
using System;
using EntityData.His.ClinicalPathway;

namespace IBusinessRules.His.ClinicalPathway
{
    /// <summary>
    /// Contract implemented by CPPathscheduleRules: its public members, as the facades call them.
    /// </summary>
    public interface ICPPathscheduleRules
    {
        /// <summary>
        /// Insert and Update on a single entity return an int, while their EntityList forms return
        /// void.
        /// </summary>
        int Insert(CPPathscheduleData entity);
        int Insert(CPPathscheduleData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<CPPathscheduleData> list);
        void Insert(EntityList<CPPathscheduleData> list, int? otherConnectionStringIndex);

        int Update(CPPathscheduleData entity);
        int Update(CPPathscheduleData entity, int? otherConnectionStringIndex);
        void Update(EntityList<CPPathscheduleData> list);
        void Update(EntityList<CPPathscheduleData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Deleting by key takes both parts, clinicalpathid then pathscheduleid. No overload
        /// accepts either part alone.
        /// </summary>
        int Delete(String clinicalpathid, Int32 pathscheduleid);
        int Delete(String clinicalpathid, Int32 pathscheduleid, int? otherConnectionStringIndex);
        /// <summary>
        /// An entity or an EntityList can be passed instead of the two key values.
        /// </summary>
        int Delete(CPPathscheduleData entity);
        int Delete(CPPathscheduleData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<CPPathscheduleData> list);
        void Delete(EntityList<CPPathscheduleData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Save returns void for both a single entity and a list.
        /// </summary>
        void Save(CPPathscheduleData entity);
        void Save(CPPathscheduleData entity, int? otherConnectionStringIndex);
        void Save(EntityList<CPPathscheduleData> list);
        void Save(EntityList<CPPathscheduleData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// GetAll comes in three forms: no arguments, bool isOrderBy with context, and string
        /// orderBy with sqlText. Each form exists with and without the connection index.
        /// </summary>
        EntityList<CPPathscheduleData> GetAll();
        EntityList<CPPathscheduleData> GetAll(int? otherConnectionStringIndex);
        EntityList<CPPathscheduleData> GetAll(bool isOrderBy, string context);
        EntityList<CPPathscheduleData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CPPathscheduleData> GetAll(string orderBy, string sqlText);
        EntityList<CPPathscheduleData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Get adds a leading String whereClause to each GetAll shape.
        /// </summary>
        EntityList<CPPathscheduleData> Get(String whereClause);
        EntityList<CPPathscheduleData> Get(String whereClause, int? otherConnectionStringIndex);
        EntityList<CPPathscheduleData> Get(String whereClause, bool isOrderBy, string context);
        EntityList<CPPathscheduleData> Get(String whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CPPathscheduleData> Get(String whereClause, string orderBy, string sqlText);
        EntityList<CPPathscheduleData> Get(String whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey takes the same two-part key as Delete, in the same order, and returns
        /// one CPPathscheduleData.
        /// </summary>
        CPPathscheduleData GetByPrimaryKey(String clinicalpathid, Int32 pathscheduleid);
        CPPathscheduleData GetByPrimaryKey(String clinicalpathid, Int32 pathscheduleid, int? otherConnectionStringIndex);
        /// <summary>
        /// In the sqlText forms, the string follows both key parts and comes before the optional
        /// connection index.
        /// </summary>
        CPPathscheduleData GetByPrimaryKey(String clinicalpathid, Int32 pathscheduleid, string sqlText);
        CPPathscheduleData GetByPrimaryKey(String clinicalpathid, Int32 pathscheduleid, string sqlText, int? otherConnectionStringIndex);
    }
}
