/*
 * Declares the operations for CPPatientscheduleData records, keyed by a string patientscheduleid.
 * It uses the alias Entity for the entity type and EntityList for its list type. Besides the usual
 * Insert, Update, Delete, Save, GetAll, Get and GetByPrimaryKey overloads, each paired with a form
 * that takes a nullable int otherConnectionStringIndex, it declares GetByTimeData over a DateTime
 * range.
 */
using System;
using SystemFramework.NewCommon;
using Entity = EntityData.His.ClinicalPathway.CPPatientscheduleData;
using EntityList = SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPatientscheduleData>;

namespace IBusinessRules.His.ClinicalPathway
{
    /// <summary>
    /// Contract implemented by CPPatientscheduleRules: its public members, as the facades call them.
    /// </summary>
    public interface ICPPatientscheduleRules
    {
        /// <summary>
        /// Entity is the alias for CPPatientscheduleData. Insert and Update on one entity return an
        /// int, while their list forms return void.
        /// </summary>
        int Insert(Entity entity);
        int Insert(Entity entity, int? otherConnectionStringIndex);
        void Insert(EntityList list);
        void Insert(EntityList list, int? otherConnectionStringIndex);

        int Update(Entity entity);
        int Update(Entity entity, int? otherConnectionStringIndex);
        void Update(EntityList list);
        void Update(EntityList list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete takes the string patientscheduleid, one Entity, or an EntityList.
        /// </summary>
        int Delete(string patientscheduleid);
        int Delete(string patientscheduleid, int? otherConnectionStringIndex);
        int Delete(Entity entity);
        int Delete(Entity entity, int? otherConnectionStringIndex);
        void Delete(EntityList list);
        void Delete(EntityList list, int? otherConnectionStringIndex);

        /// <summary>
        /// Save returns void in every overload.
        /// </summary>
        void Save(Entity entity);
        void Save(Entity entity, int? otherConnectionStringIndex);
        void Save(EntityList list);
        void Save(EntityList list, int? otherConnectionStringIndex);

        /// <summary>
        /// EntityList here is the alias for the closed generic list of CPPatientscheduleData, not
        /// the open generic type.
        /// </summary>
        EntityList GetAll();
        EntityList GetAll(int? otherConnectionStringIndex);
        EntityList GetAll(bool isOrderBy, string context);
        EntityList GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList GetAll(string orderBy, string sqlText);
        EntityList GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Each Get overload places a string whereClause before the parameters of the matching
        /// GetAll overload.
        /// </summary>
        EntityList Get(string whereClause);
        EntityList Get(string whereClause, int? otherConnectionStringIndex);
        EntityList Get(string whereClause, bool isOrderBy, string context);
        EntityList Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList Get(string whereClause, string orderBy, string sqlText);
        EntityList Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey returns a single Entity for the string key. The sqlText forms put the
        /// string after the key.
        /// </summary>
        Entity GetByPrimaryKey(string patientscheduleid);
        Entity GetByPrimaryKey(string patientscheduleid, int? otherConnectionStringIndex);
        Entity GetByPrimaryKey(string patientscheduleid, string sqlText);
        Entity GetByPrimaryKey(string patientscheduleid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByTimeData takes a start and an end DateTime and returns one Entity rather than a
        /// list. It has no connection-index overload.
        /// </summary>
        Entity GetByTimeData(DateTime start, DateTime end);
    }
}
