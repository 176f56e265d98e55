/*
 * Declares the operations for CPPatientsdoctorData records, keyed by a string patientsdoctorid.
 * Writes are Insert, Update, Delete and Save on one entity or an EntityList, and reads are GetAll,
 * Get and GetByPrimaryKey. Every overload has a twin that appends a nullable int
 * otherConnectionStringIndex, so the contract holds two forms of each shape and no DataSet
 * members.
 */
using EntityData.His.ClinicalPathway;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.ClinicalPathway
{
    /// <summary>
    /// Contract implemented by CPPatientsdoctorRules: its public members, as the facades call them.
    /// </summary>
    public interface ICPPatientsdoctorRules
    {
        /// <summary>
        /// Insert and Update on a single entity return an int, while their EntityList forms return
        /// void.
        /// </summary>
        int Insert(CPPatientsdoctorData entity);
        int Insert(CPPatientsdoctorData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<CPPatientsdoctorData> list);
        void Insert(EntityList<CPPatientsdoctorData> list, int? otherConnectionStringIndex);

        int Update(CPPatientsdoctorData entity);
        int Update(CPPatientsdoctorData entity, int? otherConnectionStringIndex);
        void Update(EntityList<CPPatientsdoctorData> list);
        void Update(EntityList<CPPatientsdoctorData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// A record can be deleted by the string patientsdoctorid, by one entity, or by an
        /// EntityList.
        /// </summary>
        int Delete(string patientsdoctorid);
        int Delete(string patientsdoctorid, int? otherConnectionStringIndex);
        int Delete(CPPatientsdoctorData entity);
        int Delete(CPPatientsdoctorData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<CPPatientsdoctorData> list);
        void Delete(EntityList<CPPatientsdoctorData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Save returns void in every overload, even for one entity.
        /// </summary>
        void Save(CPPatientsdoctorData entity);
        void Save(CPPatientsdoctorData entity, int? otherConnectionStringIndex);
        void Save(EntityList<CPPatientsdoctorData> list);
        void Save(EntityList<CPPatientsdoctorData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The first GetAll pair takes no filter or ordering, only the optional connection index.
        /// </summary>
        EntityList<CPPatientsdoctorData> GetAll();
        EntityList<CPPatientsdoctorData> GetAll(int? otherConnectionStringIndex);
        EntityList<CPPatientsdoctorData> GetAll(bool isOrderBy, string context);
        EntityList<CPPatientsdoctorData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        /// <summary>
        /// These string orderBy overloads share arity with the bool isOrderBy ones, so the type of
        /// the first argument chooses between them.
        /// </summary>
        EntityList<CPPatientsdoctorData> GetAll(string orderBy, string sqlText);
        EntityList<CPPatientsdoctorData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Get adds a leading string whereClause to each GetAll shape.
        /// </summary>
        EntityList<CPPatientsdoctorData> Get(string whereClause);
        EntityList<CPPatientsdoctorData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<CPPatientsdoctorData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<CPPatientsdoctorData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CPPatientsdoctorData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<CPPatientsdoctorData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey returns a single CPPatientsdoctorData for the string key.
        /// </summary>
        CPPatientsdoctorData GetByPrimaryKey(string patientsdoctorid);
        CPPatientsdoctorData GetByPrimaryKey(string patientsdoctorid, int? otherConnectionStringIndex);
        CPPatientsdoctorData GetByPrimaryKey(string patientsdoctorid, string sqlText);
        /// <summary>
        /// The last form takes the key, sqlText and the connection index, in that order.
        /// </summary>
        CPPatientsdoctorData GetByPrimaryKey(string patientsdoctorid, string sqlText, int? otherConnectionStringIndex);
    }
}
