/*
 * Declares the operations a rules class offers on MTendBabyData records, which are identified by a
 * single string tendid. Every member is declared twice, and the second form adds a trailing int?
 * otherConnectionStringIndex, so the same call can be aimed at a chosen connection. Single-entity
 * Insert, Update and Delete return an int, while the EntityList forms and all four Save overloads
 * return nothing. Reads return an EntityList from GetAll and Get, or one entity from
 * GetByPrimaryKey.
 */
using EntityData.His.MobileDoctor;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.MobileDoctor
{
    /// <summary>
    /// The public members of BusinessRules.His.MobileDoctor.MTendBabyRules.
    /// </summary>
    public interface IMTendBabyRules
    {
        int Insert(MTendBabyData entity);
        int Insert(MTendBabyData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<MTendBabyData> list);
        void Insert(EntityList<MTendBabyData> list, int? otherConnectionStringIndex);
        int Update(MTendBabyData entity);
        int Update(MTendBabyData entity, int? otherConnectionStringIndex);
        void Update(EntityList<MTendBabyData> list);
        void Update(EntityList<MTendBabyData> list, int? otherConnectionStringIndex);
        int Delete(string tendid);
        int Delete(string tendid, int? otherConnectionStringIndex);
        int Delete(MTendBabyData entity);
        int Delete(MTendBabyData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<MTendBabyData> list);
        void Delete(EntityList<MTendBabyData> list, int? otherConnectionStringIndex);
        void Save(MTendBabyData entity);
        void Save(MTendBabyData entity, int? otherConnectionStringIndex);
        void Save(EntityList<MTendBabyData> list);
        void Save(EntityList<MTendBabyData> list, int? otherConnectionStringIndex);
        EntityList<MTendBabyData> GetAll();
        EntityList<MTendBabyData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// The bool isOrderBy/string context pair and the string orderBy/string sqlText pair differ
        /// only in the first parameter's type. A null first argument can bind only to the string
        /// form, because null does not convert to bool.
        /// </summary>
        EntityList<MTendBabyData> GetAll(bool isOrderBy, string context);
        EntityList<MTendBabyData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<MTendBabyData> GetAll(string orderBy, string sqlText);
        EntityList<MTendBabyData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<MTendBabyData> Get(string whereClause);
        EntityList<MTendBabyData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<MTendBabyData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<MTendBabyData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<MTendBabyData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<MTendBabyData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        MTendBabyData GetByPrimaryKey(string tendid);
        MTendBabyData GetByPrimaryKey(string tendid, int? otherConnectionStringIndex);
        /// <summary>
        /// A call such as GetByPrimaryKey(id, null) does not compile, because null converts equally
        /// well to string sqlText and to int? otherConnectionStringIndex. Cast the null to choose
        /// one overload.
        /// </summary>
        MTendBabyData GetByPrimaryKey(string tendid, string sqlText);
        MTendBabyData GetByPrimaryKey(string tendid, string sqlText, int? otherConnectionStringIndex);
    }
}
