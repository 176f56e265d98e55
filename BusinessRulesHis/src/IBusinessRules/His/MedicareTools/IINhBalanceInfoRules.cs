/*
 * Describes the data operations for INhBalanceInfoData records. Every member is declared twice,
 * and the second form adds an int? otherConnectionStringIndex. The members are single-entity and
 * EntityList inserts, updates, deletes and saves, GetAll and Get listings, and lookup by
 * balanceid. The key is written as System.String, which is the same type as string, so no using
 * System is needed.
 */
using EntityData.His.MedicareTools;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.MedicareTools
{
    /// <summary>
    /// The public members of BusinessRules.His.MedicareTools.INhBalanceInfoRules.
    /// </summary>
    public interface IINhBalanceInfoRules
    {
        /// <summary>
        /// The single-entity form returns int, but the list form two lines down returns void.
        /// </summary>
        int Insert(INhBalanceInfoData entity);
        int Insert(INhBalanceInfoData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<INhBalanceInfoData> list);
        void Insert(EntityList<INhBalanceInfoData> list, int? otherConnectionStringIndex);
        int Update(INhBalanceInfoData entity);
        int Update(INhBalanceInfoData entity, int? otherConnectionStringIndex);
        void Update(EntityList<INhBalanceInfoData> list);
        void Update(EntityList<INhBalanceInfoData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// This delete is keyed by balanceid; a bare null can also match the entity and EntityList
        /// overloads, so cast it when calling.
        /// </summary>
        int Delete(System.String balanceid);
        int Delete(System.String balanceid, int? otherConnectionStringIndex);
        int Delete(INhBalanceInfoData entity);
        int Delete(INhBalanceInfoData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<INhBalanceInfoData> list);
        void Delete(EntityList<INhBalanceInfoData> list, int? otherConnectionStringIndex);
        void Save(INhBalanceInfoData entity);
        void Save(INhBalanceInfoData entity, int? otherConnectionStringIndex);
        void Save(EntityList<INhBalanceInfoData> list);
        void Save(EntityList<INhBalanceInfoData> list, int? otherConnectionStringIndex);
        EntityList<INhBalanceInfoData> GetAll();
        EntityList<INhBalanceInfoData> GetAll(int? otherConnectionStringIndex);
        EntityList<INhBalanceInfoData> GetAll(bool isOrderBy, string context);
        EntityList<INhBalanceInfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<INhBalanceInfoData> GetAll(string orderBy, string sqlText);
        EntityList<INhBalanceInfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<INhBalanceInfoData> Get(string whereClause);
        EntityList<INhBalanceInfoData> Get(string whereClause, int? otherConnectionStringIndex);
        /// <summary>
        /// A bool in the second position selects this overload, while a string or null there
        /// selects the orderBy/sqlText overload.
        /// </summary>
        EntityList<INhBalanceInfoData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<INhBalanceInfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<INhBalanceInfoData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<INhBalanceInfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        INhBalanceInfoData GetByPrimaryKey(System.String balanceid);
        INhBalanceInfoData GetByPrimaryKey(System.String balanceid, int? otherConnectionStringIndex);
        /// <summary>
        /// A null second argument is ambiguous between this overload and the int? overload above,
        /// so it needs an explicit cast.
        /// </summary>
        INhBalanceInfoData GetByPrimaryKey(System.String balanceid, string sqlText);
        INhBalanceInfoData GetByPrimaryKey(System.String balanceid, string sqlText, int? otherConnectionStringIndex);
    }
}
