/*
 * Covers the operations for INhDictCountyData. The insert, update, delete and save members for one
 * entity or an EntityList, GetAll and Get listings, and lookup by countyid are each declared with
 * and without a trailing int? otherConnectionStringIndex. GetMaxSerialNo is the only member
 * outside that pattern; it takes no arguments and returns a string.
 */
using SystemFramework.NewCommon;
using EntityData.His.MedicareTools;

namespace IBusinessRules.His.MedicareTools
{
    /// <summary>
    /// The public members of BusinessRules.His.MedicareTools.INhDictCountyRules.
    /// </summary>
    public interface IINhDictCountyRules
    {
        /// <summary>
        /// The single-entity Insert returns int, while the EntityList version returns void.
        /// </summary>
        int Insert(INhDictCountyData entity);
        int Insert(INhDictCountyData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<INhDictCountyData> list);
        void Insert(EntityList<INhDictCountyData> list, int? otherConnectionStringIndex);
        int Update(INhDictCountyData entity);
        int Update(INhDictCountyData entity, int? otherConnectionStringIndex);
        void Update(EntityList<INhDictCountyData> list);
        void Update(EntityList<INhDictCountyData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// This delete is keyed by the string countyid; the entity and list overloads share the
        /// name, so a null argument needs a cast.
        /// </summary>
        int Delete(string countyid);
        int Delete(string countyid, int? otherConnectionStringIndex);
        int Delete(INhDictCountyData entity);
        int Delete(INhDictCountyData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<INhDictCountyData> list);
        void Delete(EntityList<INhDictCountyData> list, int? otherConnectionStringIndex);
        void Save(INhDictCountyData entity);
        void Save(INhDictCountyData entity, int? otherConnectionStringIndex);
        void Save(EntityList<INhDictCountyData> list);
        void Save(EntityList<INhDictCountyData> list, int? otherConnectionStringIndex);
        EntityList<INhDictCountyData> GetAll();
        EntityList<INhDictCountyData> GetAll(int? otherConnectionStringIndex);
        EntityList<INhDictCountyData> GetAll(bool isOrderBy, string context);
        EntityList<INhDictCountyData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<INhDictCountyData> GetAll(string orderBy, string sqlText);
        EntityList<INhDictCountyData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<INhDictCountyData> Get(string whereClause);
        EntityList<INhDictCountyData> Get(string whereClause, int? otherConnectionStringIndex);
        /// <summary>
        /// Get(w, true, "x") binds here, and Get(w, null, "x") binds to the orderBy/sqlText
        /// overload.
        /// </summary>
        EntityList<INhDictCountyData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<INhDictCountyData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<INhDictCountyData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<INhDictCountyData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        INhDictCountyData GetByPrimaryKey(string countyid);
        INhDictCountyData GetByPrimaryKey(string countyid, int? otherConnectionStringIndex);
        /// <summary>
        /// Both this overload and the int? one accept a null second argument, so
        /// GetByPrimaryKey(id, null) does not compile without a cast.
        /// </summary>
        INhDictCountyData GetByPrimaryKey(string countyid, string sqlText);
        INhDictCountyData GetByPrimaryKey(string countyid, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// Takes no parameters and has no connection-index overload; the value comes back as a
        /// string rather than a number.
        /// </summary>
        string GetMaxSerialNo();
    }
}
