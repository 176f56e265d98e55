/*
 * Declares the operations callers use on CPPatientsvariationData records, keyed by a single string
 * patientsvariationid. There is no using directive for EntityData.His.ClinicalPathway, so every
 * entity type is written fully qualified. Adding that using would shorten the names without
 * changing any signature. Each operation appears with and without a trailing nullable int
 * otherConnectionStringIndex. Only the single-entity Insert, Update and Delete return an int.
 */
using SystemFramework.NewCommon;

namespace IBusinessRules.His.ClinicalPathway
{
    /// <summary>
    /// Contract implemented by CPPatientsvariationRules: its public members, as the facades call them.
    /// </summary>
    public interface ICPPatientsvariationRules
    {
        /// <summary>
        /// The single-entity forms return int and the EntityList forms return void, so a list call
        /// gives the caller no per-item result.
        /// </summary>
        int Insert(EntityData.His.ClinicalPathway.CPPatientsvariationData entity);
        int Insert(EntityData.His.ClinicalPathway.CPPatientsvariationData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> list);
        void Insert(EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> list, int? otherConnectionStringIndex);

        int Update(EntityData.His.ClinicalPathway.CPPatientsvariationData entity);
        int Update(EntityData.His.ClinicalPathway.CPPatientsvariationData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> list);
        void Update(EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> list, int? otherConnectionStringIndex);

        int Delete(string patientsvariationid);
        int Delete(string patientsvariationid, int? otherConnectionStringIndex);
        int Delete(EntityData.His.ClinicalPathway.CPPatientsvariationData entity);
        int Delete(EntityData.His.ClinicalPathway.CPPatientsvariationData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> list);
        void Delete(EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Save returns void in all four forms, unlike the single-entity Insert, Update and Delete,
        /// so nothing comes back for the caller to check.
        /// </summary>
        void Save(EntityData.His.ClinicalPathway.CPPatientsvariationData entity);
        void Save(EntityData.His.ClinicalPathway.CPPatientsvariationData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> list);
        void Save(EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> list, int? otherConnectionStringIndex);

        EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> GetAll();
        EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// The isOrderBy and orderBy overloads differ only in the first parameter's type, bool
        /// versus string. A literal null first argument can only bind to the string form, because
        /// bool is not nullable.
        /// </summary>
        EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> GetAll(bool isOrderBy, string context);
        EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> GetAll(string orderBy, string sqlText);
        EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> Get(string whereClause);
        EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        /// <summary>
        /// In the whereClause, orderBy, sqlText form all three parameters are strings, so swapping
        /// any two still compiles and the caller must keep the declared order.
        /// </summary>
        EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityData.His.ClinicalPathway.CPPatientsvariationData GetByPrimaryKey(string patientsvariationid);
        EntityData.His.ClinicalPathway.CPPatientsvariationData GetByPrimaryKey(string patientsvariationid, int? otherConnectionStringIndex);
        /// <summary>
        /// GetByPrimaryKey(id, null) matches both this sqlText overload and the int? overload
        /// above, so a null second argument needs a cast.
        /// </summary>
        EntityData.His.ClinicalPathway.CPPatientsvariationData GetByPrimaryKey(string patientsvariationid, string sqlText);
        EntityData.His.ClinicalPathway.CPPatientsvariationData GetByPrimaryKey(string patientsvariationid, string sqlText, int? otherConnectionStringIndex);
    }
}
