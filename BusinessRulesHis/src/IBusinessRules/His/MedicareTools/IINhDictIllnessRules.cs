/*
 * States the contract for INhDictIllnessData. It declares inserts, updates, deletes and saves for
 * one entity or an EntityList, GetAll and Get listings, and retrieval by the string illnessid.
 * Every member is declared in pairs, the second adding an int? otherConnectionStringIndex. No
 * other members are declared.
 */
using SystemFramework.NewCommon;
using EntityData.His.MedicareTools;

namespace IBusinessRules.His.MedicareTools
{
    /// <summary>
    /// The public members of BusinessRules.His.MedicareTools.INhDictIllnessRules.
    /// </summary>
    public interface IINhDictIllnessRules
    {
        /// <summary>
        /// A single-entity Insert returns int, and the list form two lines below returns void.
        /// </summary>
        int Insert(INhDictIllnessData entity);
        int Insert(INhDictIllnessData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<INhDictIllnessData> list);
        void Insert(EntityList<INhDictIllnessData> list, int? otherConnectionStringIndex);
        int Update(INhDictIllnessData entity);
        int Update(INhDictIllnessData entity, int? otherConnectionStringIndex);
        void Update(EntityList<INhDictIllnessData> list);
        void Update(EntityList<INhDictIllnessData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// This delete is keyed by illnessid; the entity and EntityList overloads share the name,
        /// so cast any null argument.
        /// </summary>
        int Delete(string illnessid);
        int Delete(string illnessid, int? otherConnectionStringIndex);
        int Delete(INhDictIllnessData entity);
        int Delete(INhDictIllnessData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<INhDictIllnessData> list);
        void Delete(EntityList<INhDictIllnessData> list, int? otherConnectionStringIndex);
        void Save(INhDictIllnessData entity);
        void Save(INhDictIllnessData entity, int? otherConnectionStringIndex);
        void Save(EntityList<INhDictIllnessData> list);
        void Save(EntityList<INhDictIllnessData> list, int? otherConnectionStringIndex);
        EntityList<INhDictIllnessData> GetAll();
        EntityList<INhDictIllnessData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// A bool first argument selects this overload, and a string or null first argument selects
        /// the orderBy/sqlText overload.
        /// </summary>
        EntityList<INhDictIllnessData> GetAll(bool isOrderBy, string context);
        EntityList<INhDictIllnessData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<INhDictIllnessData> GetAll(string orderBy,string sqlText);
        EntityList<INhDictIllnessData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<INhDictIllnessData> Get(string whereClause);
        EntityList<INhDictIllnessData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<INhDictIllnessData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<INhDictIllnessData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<INhDictIllnessData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<INhDictIllnessData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        INhDictIllnessData GetByPrimaryKey(string illnessid);
        INhDictIllnessData GetByPrimaryKey(string illnessid, int? otherConnectionStringIndex);
        /// <summary>
        /// Like the int? overload above, this one accepts null as its second argument, so
        /// GetByPrimaryKey(id, null) is ambiguous and needs a cast.
        /// </summary>
        INhDictIllnessData GetByPrimaryKey(string illnessid, string sqlText);
        INhDictIllnessData GetByPrimaryKey(string illnessid, string sqlText, int? otherConnectionStringIndex);
    }
}
