/*
 * Declares the operations for CPPatientsdischargeData records, whose key is a string
 * patientsclinicalid with an int pdnumber. Because only SystemFramework.NewCommon is imported, the
 * entity type is written with its full namespace in every signature. Members cover Insert, Update,
 * Delete and Save on one entity or an EntityList, and the GetAll, Get and GetByPrimaryKey reads,
 * each paired with a form ending in a nullable int otherConnectionStringIndex.
 */
using SystemFramework.NewCommon;

namespace IBusinessRules.His.ClinicalPathway
{
    /// <summary>
    /// Contract implemented by CPPatientsdischargeRules: its public members, as the facades call them.
    /// </summary>
    public interface ICPPatientsdischargeRules
    {
        /// <summary>
        /// Insert on a single entity returns an int, while the EntityList forms return void.
        /// </summary>
        int Insert(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity);
        int Insert(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> list);
        void Insert(EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Update has the same int-versus-void split as Insert.
        /// </summary>
        int Update(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity);
        int Update(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> list);
        void Update(EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Deleting by key needs both patientsclinicalid and pdnumber, in that order. No overload
        /// takes pdnumber alone.
        /// </summary>
        int Delete(string patientsclinicalid, int pdnumber);
        int Delete(string patientsclinicalid, int pdnumber, int? otherConnectionStringIndex);
        /// <summary>
        /// Passing the entity or an EntityList avoids supplying the two key parts by hand.
        /// </summary>
        int Delete(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity);
        int Delete(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> list);
        void Delete(EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Save returns void for both a single entity and a list.
        /// </summary>
        void Save(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity);
        void Save(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> list);
        void Save(EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The plain GetAll forms take no filter, ordering or SQL text.
        /// </summary>
        EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> GetAll();
        EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> GetAll(int? otherConnectionStringIndex);
        EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> GetAll(bool isOrderBy, string context);
        EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        /// <summary>
        /// GetAll(string orderBy, string sqlText) and GetAll(bool isOrderBy, string context) have
        /// the same arity, so the type of the first argument selects between them.
        /// </summary>
        EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> GetAll(string orderBy,string sqlText);
        EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> GetAll(string orderBy,string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Every Get overload is the matching GetAll shape with a string whereClause in front.
        /// </summary>
        EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> Get(string whereClause);
        EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> Get(string whereClause, string orderBy, string sqlText);
        /// <summary>
        /// The widest Get form takes whereClause, orderBy, sqlText and the connection index, in
        /// that order.
        /// </summary>
        EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> Get(string whereClause,string orderBy,string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey takes the same two-part key as Delete, in the same order, and returns
        /// one CPPatientsdischargeData.
        /// </summary>
        EntityData.His.ClinicalPathway.CPPatientsdischargeData GetByPrimaryKey(string patientsclinicalid, int pdnumber);
        EntityData.His.ClinicalPathway.CPPatientsdischargeData GetByPrimaryKey(string patientsclinicalid, int pdnumber, int? otherConnectionStringIndex);
        /// <summary>
        /// In the sqlText forms, the string follows both key parts and comes before the optional
        /// connection index.
        /// </summary>
        EntityData.His.ClinicalPathway.CPPatientsdischargeData GetByPrimaryKey(string patientsclinicalid, int pdnumber, string sqlText);
        EntityData.His.ClinicalPathway.CPPatientsdischargeData GetByPrimaryKey(string patientsclinicalid, int pdnumber, string sqlText, int? otherConnectionStringIndex);
    }
}
