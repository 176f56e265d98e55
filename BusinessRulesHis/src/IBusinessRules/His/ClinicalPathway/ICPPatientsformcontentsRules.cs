/*
 * Declares the operations callers use on CPPatientsformcontentsData records, keyed by a single
 * string patientsformcontentsid. Each operation comes in two forms: one without and one with a
 * trailing nullable int otherConnectionStringIndex, and a call site may use either. The
 * single-entity Insert, Update and Delete return an int. The EntityList forms and every Save
 * return void, so only single-entity calls give the caller a number to check.
 */
using SystemFramework.NewCommon;
using EntityData.His.ClinicalPathway;

namespace IBusinessRules.His.ClinicalPathway
{
    /// <summary>
    /// Contract implemented by CPPatientsformcontentsRules: its public members, as the facades call them.
    /// </summary>
    public interface ICPPatientsformcontentsRules
    {
        /// <summary>
        /// The single-entity and EntityList forms differ only by parameter type. The list forms
        /// return nothing, so a caller that needs a per-item int has to call the single-entity form
        /// for each item.
        /// </summary>
        int Insert(CPPatientsformcontentsData entity);
        int Insert(CPPatientsformcontentsData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<CPPatientsformcontentsData> list);
        void Insert(EntityList<CPPatientsformcontentsData> list, int? otherConnectionStringIndex);

        int Update(CPPatientsformcontentsData entity);
        int Update(CPPatientsformcontentsData entity, int? otherConnectionStringIndex);
        void Update(EntityList<CPPatientsformcontentsData> list);
        void Update(EntityList<CPPatientsformcontentsData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete takes either the bare string key or a whole entity, so the key form needs no
        /// loaded entity.
        /// </summary>
        int Delete(string patientsformcontentsid);
        int Delete(string patientsformcontentsid, int? otherConnectionStringIndex);
        int Delete(CPPatientsformcontentsData entity);
        int Delete(CPPatientsformcontentsData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<CPPatientsformcontentsData> list);
        void Delete(EntityList<CPPatientsformcontentsData> list, int? otherConnectionStringIndex);

        void Save(CPPatientsformcontentsData entity);
        void Save(CPPatientsformcontentsData entity, int? otherConnectionStringIndex);
        void Save(EntityList<CPPatientsformcontentsData> list);
        void Save(EntityList<CPPatientsformcontentsData> list, int? otherConnectionStringIndex);

        EntityList<CPPatientsformcontentsData> GetAll();
        EntityList<CPPatientsformcontentsData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// The two-argument GetAll forms differ only in the first parameter's type. Passing true or
        /// false picks the isOrderBy form, and passing a string picks the orderBy form.
        /// </summary>
        EntityList<CPPatientsformcontentsData> GetAll(bool isOrderBy, string context);
        EntityList<CPPatientsformcontentsData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CPPatientsformcontentsData> GetAll(string orderBy, string sqlText);
        EntityList<CPPatientsformcontentsData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<CPPatientsformcontentsData> Get(string whereClause);
        EntityList<CPPatientsformcontentsData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<CPPatientsformcontentsData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<CPPatientsformcontentsData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CPPatientsformcontentsData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<CPPatientsformcontentsData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        CPPatientsformcontentsData GetByPrimaryKey(string patientsformcontentsid);
        CPPatientsformcontentsData GetByPrimaryKey(string patientsformcontentsid, int? otherConnectionStringIndex);
        /// <summary>
        /// The key and sqlText are both strings, and GetByPrimaryKey(id, null) matches both this
        /// overload and the int? one above. A null second argument is therefore ambiguous and needs
        /// a cast to string or int?.
        /// </summary>
        CPPatientsformcontentsData GetByPrimaryKey(string patientsformcontentsid, string sqlText);
        CPPatientsformcontentsData GetByPrimaryKey(string patientsformcontentsid, string sqlText, int? otherConnectionStringIndex);
    }
}
