/*
 * Declares the data-access contract for MTendWomanData records, each identified by a string
 * tendid. Every operation exists in a plain form and in a form ending in int?
 * otherConnectionStringIndex, so a caller can run the same call against a chosen connection.
 * Writes take one entity or an EntityList, and Save is offered for both. The EntityList writes and
 * every Save return void, while the single-entity Insert, Update and Delete return an int. No
 * DataSet queries are declared, so reads come back only as an MTendWomanData or an EntityList of
 * them.
 */
using SystemFramework.NewCommon;
using EntityData.His.MobileDoctor;

namespace IBusinessRules.His.MobileDoctor
{
    /// <summary>
    /// The public members of BusinessRules.His.MobileDoctor.MTendWomanRules.
    /// </summary>
    public interface IMTendWomanRules
    {
        int Insert(MTendWomanData entity);
        int Insert(MTendWomanData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<MTendWomanData> list);
        void Insert(EntityList<MTendWomanData> list, int? otherConnectionStringIndex);
        int Update(MTendWomanData entity);
        int Update(MTendWomanData entity, int? otherConnectionStringIndex);
        void Update(EntityList<MTendWomanData> list);
        void Update(EntityList<MTendWomanData> list, int? otherConnectionStringIndex);
        int Delete(string tendid);
        int Delete(string tendid, int? otherConnectionStringIndex);
        int Delete(MTendWomanData entity);
        int Delete(MTendWomanData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<MTendWomanData> list);
        void Delete(EntityList<MTendWomanData> list, int? otherConnectionStringIndex);
        void Save(MTendWomanData entity);
        void Save(MTendWomanData entity, int? otherConnectionStringIndex);
        void Save(EntityList<MTendWomanData> list);
        void Save(EntityList<MTendWomanData> list, int? otherConnectionStringIndex);
        EntityList<MTendWomanData> GetAll();
        EntityList<MTendWomanData> GetAll(int? otherConnectionStringIndex);
        EntityList<MTendWomanData> GetAll(bool isOrderBy, string context);
        EntityList<MTendWomanData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<MTendWomanData> GetAll(string orderBy, string sqlText);
        EntityList<MTendWomanData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// Takes the filter as a single string; the overloads that follow add either ordering pair
        /// and the connection index to it.
        /// </summary>
        EntityList<MTendWomanData> Get(string whereClause);
        EntityList<MTendWomanData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<MTendWomanData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<MTendWomanData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<MTendWomanData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<MTendWomanData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        MTendWomanData GetByPrimaryKey(string tendid);
        MTendWomanData GetByPrimaryKey(string tendid, int? otherConnectionStringIndex);
        /// <summary>
        /// GetByPrimaryKey(tendid, null) is a compile-time ambiguity between the sqlText and
        /// otherConnectionStringIndex overloads.
        /// </summary>
        MTendWomanData GetByPrimaryKey(string tendid, string sqlText);
        MTendWomanData GetByPrimaryKey(string tendid, string sqlText, int? otherConnectionStringIndex);
    }
}
