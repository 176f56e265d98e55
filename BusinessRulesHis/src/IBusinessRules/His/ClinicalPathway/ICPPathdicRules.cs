/*
 * Declares the operations for CPPathdicData records, keyed by a string dicid. It covers Insert,
 * Update, Delete and Save over one entity or an EntityList, and reads through GetAll, Get and
 * GetByPrimaryKey. Every overload has a twin that appends a nullable int
 * otherConnectionStringIndex, and the contract declares no DataSet-returning members.
 */
using SystemFramework.NewCommon;
using EntityData.His.ClinicalPathway;

namespace IBusinessRules.His.ClinicalPathway
{
    /// <summary>
    /// Contract implemented by CPPathdicRules: its public members, as the facades call them.
    /// </summary>
    public interface ICPPathdicRules
    {
        /// <summary>
        /// Insert on a single entity returns an int, while the EntityList overloads return void, as
        /// with Update.
        /// </summary>
        int Insert(CPPathdicData entity);
        int Insert(CPPathdicData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<CPPathdicData> list);
        void Insert(EntityList<CPPathdicData> list, int? otherConnectionStringIndex);

        int Update(CPPathdicData entity);
        int Update(CPPathdicData entity, int? otherConnectionStringIndex);
        void Update(EntityList<CPPathdicData> list);
        void Update(EntityList<CPPathdicData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// A record can be deleted by dicid, by one entity, or by an EntityList.
        /// </summary>
        int Delete(string dicid);
        int Delete(string dicid, int? otherConnectionStringIndex);
        int Delete(CPPathdicData entity);
        int Delete(CPPathdicData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<CPPathdicData> list);
        void Delete(EntityList<CPPathdicData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Every Save overload returns void, including the one for a single entity.
        /// </summary>
        void Save(CPPathdicData entity);
        void Save(CPPathdicData entity, int? otherConnectionStringIndex);
        void Save(EntityList<CPPathdicData> list);
        void Save(EntityList<CPPathdicData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// GetAll(bool, string) and GetAll(string, string) have the same arity, so the type of the
        /// first argument picks the overload.
        /// </summary>
        EntityList<CPPathdicData> GetAll();
        EntityList<CPPathdicData> GetAll(int? otherConnectionStringIndex);
        EntityList<CPPathdicData> GetAll(bool isOrderBy, string context);
        EntityList<CPPathdicData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CPPathdicData> GetAll(string orderBy, string sqlText);
        EntityList<CPPathdicData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Each Get overload is the GetAll overload of the same shape with a string whereClause
        /// placed first.
        /// </summary>
        EntityList<CPPathdicData> Get(string whereClause);
        EntityList<CPPathdicData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<CPPathdicData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<CPPathdicData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CPPathdicData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<CPPathdicData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey returns a single CPPathdicData for the string dicid. The sqlText forms
        /// add a string after the key.
        /// </summary>
        CPPathdicData GetByPrimaryKey(string dicid);
        CPPathdicData GetByPrimaryKey(string dicid, int? otherConnectionStringIndex);
        CPPathdicData GetByPrimaryKey(string dicid, string sqlText);
        CPPathdicData GetByPrimaryKey(string dicid, string sqlText, int? otherConnectionStringIndex);
    }
}
