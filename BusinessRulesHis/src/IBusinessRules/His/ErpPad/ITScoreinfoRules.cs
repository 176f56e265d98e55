/*
 * Declares operations for TScoreinfoData records, which are keyed by a single string scoreid. It
 * follows the shared ErpPad layout of writes on one entity or an EntityList, GetAll and Get
 * readers, and a key lookup. Each of these is paired with a nullable otherConnectionStringIndex
 * form. It adds GetByInHosID, which also has an indexed form.
 */
using EntityData.His.ErpPad;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.ErpPad
{
    /// <summary>
    /// Contract implemented by TScoreinfoRules: its public members, as the facades call them.
    /// </summary>
    public interface ITScoreinfoRules
    {
        /// <summary>
        /// The single-entity write returns int and the list forms return void.
        /// </summary>
        int Insert(TScoreinfoData entity);
        int Insert(TScoreinfoData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<TScoreinfoData> list);
        void Insert(EntityList<TScoreinfoData> list, int? otherConnectionStringIndex);

        int Update(TScoreinfoData entity);
        int Update(TScoreinfoData entity, int? otherConnectionStringIndex);
        void Update(EntityList<TScoreinfoData> list);
        void Update(EntityList<TScoreinfoData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// One-argument Delete is overloaded on string, entity and list, so a bare null argument
        /// does not compile.
        /// </summary>
        int Delete(string scoreid);
        int Delete(string scoreid, int? otherConnectionStringIndex);
        int Delete(TScoreinfoData entity);
        int Delete(TScoreinfoData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<TScoreinfoData> list);
        void Delete(EntityList<TScoreinfoData> list, int? otherConnectionStringIndex);

        void Save(TScoreinfoData entity);
        void Save(TScoreinfoData entity, int? otherConnectionStringIndex);
        void Save(EntityList<TScoreinfoData> list);
        void Save(EntityList<TScoreinfoData> list, int? otherConnectionStringIndex);

        EntityList<TScoreinfoData> GetAll();
        EntityList<TScoreinfoData> GetAll(int? otherConnectionStringIndex);
        EntityList<TScoreinfoData> GetAll(bool isOrderBy, string context);
        EntityList<TScoreinfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TScoreinfoData> GetAll(string orderBy, string sqlText);
        EntityList<TScoreinfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<TScoreinfoData> Get(string whereClause);
        EntityList<TScoreinfoData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<TScoreinfoData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<TScoreinfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TScoreinfoData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<TScoreinfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// With two arguments, a null second value matches both the sqlText and the int? overloads
        /// and is ambiguous.
        /// </summary>
        TScoreinfoData GetByPrimaryKey(string scoreid);
        TScoreinfoData GetByPrimaryKey(string scoreid, int? otherConnectionStringIndex);
        TScoreinfoData GetByPrimaryKey(string scoreid, string sqlText);
        TScoreinfoData GetByPrimaryKey(string scoreid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns a single TScoreinfoData for an inHosID, not a list, so only one record per
        /// inHosID can come back through this member.
        /// </summary>
        TScoreinfoData GetByInHosID(string inHosID);
        TScoreinfoData GetByInHosID(string inHosID, int? otherConnectionStringIndex);
    }
}
