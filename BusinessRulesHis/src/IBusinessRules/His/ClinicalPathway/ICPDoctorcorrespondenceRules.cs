/*
 * Declares the operations for CPDoctorcorrespondenceData records, keyed by a single string
 * correspondenceid. The members fall into writes (Insert, Update, Delete and Save) on one entity
 * or an EntityList, and reads (GetAll, Get and GetByPrimaryKey). Each has a companion overload
 * ending in a nullable int otherConnectionStringIndex, giving two forms for every shape.
 */
using EntityData.His.ClinicalPathway;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.ClinicalPathway
{
    /// <summary>
    /// Contract implemented by CPDoctorcorrespondenceRules: its public members, as the facades call them.
    /// </summary>
    public interface ICPDoctorcorrespondenceRules
    {
        /// <summary>
        /// The single-entity Insert returns an int and the list Insert returns void, and Update
        /// follows the same split.
        /// </summary>
        int Insert(CPDoctorcorrespondenceData entity);
        int Insert(CPDoctorcorrespondenceData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<CPDoctorcorrespondenceData> list);
        void Insert(EntityList<CPDoctorcorrespondenceData> list, int? otherConnectionStringIndex);

        int Update(CPDoctorcorrespondenceData entity);
        int Update(CPDoctorcorrespondenceData entity, int? otherConnectionStringIndex);
        void Update(EntityList<CPDoctorcorrespondenceData> list);
        void Update(EntityList<CPDoctorcorrespondenceData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete accepts the string correspondenceid, one entity, or an EntityList.
        /// </summary>
        int Delete(string correspondenceid);
        int Delete(string correspondenceid, int? otherConnectionStringIndex);
        int Delete(CPDoctorcorrespondenceData entity);
        int Delete(CPDoctorcorrespondenceData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<CPDoctorcorrespondenceData> list);
        void Delete(EntityList<CPDoctorcorrespondenceData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Save returns void in all four overloads, unlike the single-entity Insert and Update.
        /// </summary>
        void Save(CPDoctorcorrespondenceData entity);
        void Save(CPDoctorcorrespondenceData entity, int? otherConnectionStringIndex);
        void Save(EntityList<CPDoctorcorrespondenceData> list);
        void Save(EntityList<CPDoctorcorrespondenceData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The plain GetAll takes nothing beyond the optional connection index.
        /// </summary>
        EntityList<CPDoctorcorrespondenceData> GetAll();
        EntityList<CPDoctorcorrespondenceData> GetAll(int? otherConnectionStringIndex);
        EntityList<CPDoctorcorrespondenceData> GetAll(bool isOrderBy, string context);
        EntityList<CPDoctorcorrespondenceData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        /// <summary>
        /// The orderBy/sqlText pair is a separate overload from the isOrderBy/context pair. A bool
        /// or a string first argument decides which one the compiler binds.
        /// </summary>
        EntityList<CPDoctorcorrespondenceData> GetAll(string orderBy, string sqlText);
        EntityList<CPDoctorcorrespondenceData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Get puts a string whereClause ahead of each GetAll parameter list.
        /// </summary>
        EntityList<CPDoctorcorrespondenceData> Get(string whereClause);
        EntityList<CPDoctorcorrespondenceData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<CPDoctorcorrespondenceData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<CPDoctorcorrespondenceData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CPDoctorcorrespondenceData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<CPDoctorcorrespondenceData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey uses the same string key as Delete and returns one entity rather than an
        /// EntityList.
        /// </summary>
        CPDoctorcorrespondenceData GetByPrimaryKey(string correspondenceid);
        CPDoctorcorrespondenceData GetByPrimaryKey(string correspondenceid, int? otherConnectionStringIndex);
        CPDoctorcorrespondenceData GetByPrimaryKey(string correspondenceid, string sqlText);
        /// <summary>
        /// The last form takes the key, sqlText and the connection index, in that order.
        /// </summary>
        CPDoctorcorrespondenceData GetByPrimaryKey(string correspondenceid, string sqlText, int? otherConnectionStringIndex);
    }
}
