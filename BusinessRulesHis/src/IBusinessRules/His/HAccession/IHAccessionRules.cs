/*
 * Declares operations for HAccessionData records, which are addressed by the pair accessionno and
 * petientid. It follows the shared layout of writes on one entity or an EntityList, GetAll and Get
 * readers, and a primary-key lookup. Each of these is paired with a form that adds a nullable
 * otherConnectionStringIndex. GetByPetientID is the only member outside that layout.
 */
using EntityData.His.HAccession;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.HAccession
{
    /// <summary>
    /// Contract implemented by HAccessionRules: its public members, as the facades call them.
    /// </summary>
    public interface IHAccessionRules
    {
        /// <summary>
        /// The single-entity write returns int and the list forms return void.
        /// </summary>
        int Insert(HAccessionData entity);
        int Insert(HAccessionData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<HAccessionData> list);
        void Insert(EntityList<HAccessionData> list, int? otherConnectionStringIndex);

        int Update(HAccessionData entity);
        int Update(HAccessionData entity, int? otherConnectionStringIndex);
        void Update(EntityList<HAccessionData> list);
        void Update(EntityList<HAccessionData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The key order is accessionno then petientid. Both are strings, so swapped arguments
        /// compile and must be guarded by the caller.
        /// </summary>
        int Delete(string accessionno, string petientid);
        int Delete(string accessionno, string petientid, int? otherConnectionStringIndex);
        int Delete(HAccessionData entity);
        int Delete(HAccessionData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<HAccessionData> list);
        void Delete(EntityList<HAccessionData> list, int? otherConnectionStringIndex);

        void Save(HAccessionData entity);
        void Save(HAccessionData entity, int? otherConnectionStringIndex);
        void Save(EntityList<HAccessionData> list);
        void Save(EntityList<HAccessionData> list, int? otherConnectionStringIndex);

        EntityList<HAccessionData> GetAll();
        EntityList<HAccessionData> GetAll(int? otherConnectionStringIndex);
        EntityList<HAccessionData> GetAll(bool isOrderBy, string context);
        EntityList<HAccessionData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<HAccessionData> GetAll(string orderBy, string sqlText);
        EntityList<HAccessionData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<HAccessionData> Get(string whereClause);
        EntityList<HAccessionData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<HAccessionData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<HAccessionData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<HAccessionData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<HAccessionData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// The key order is the same as in Delete. The sqlText overload takes three strings in a
        /// row, so the compiler cannot catch a misplaced argument.
        /// </summary>
        HAccessionData GetByPrimaryKey(string accessionno, string petientid);
        HAccessionData GetByPrimaryKey(string accessionno, string petientid, int? otherConnectionStringIndex);
        HAccessionData GetByPrimaryKey(string accessionno, string petientid, string sqlText);
        HAccessionData GetByPrimaryKey(string accessionno, string petientid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Only the indexed form exists, so every caller must pass the int? argument, even if only
        /// as null, and gets back an EntityList that may hold several records.
        /// </summary>
        EntityList<HAccessionData> GetByPetientID(string petientID, int? otherConnectionStringIndex);
    }
}
