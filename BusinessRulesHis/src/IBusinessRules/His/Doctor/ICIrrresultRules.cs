/*
 * Declares the create, read, update, delete and save calls for CIrrresultData records keyed by a
 * single string, irrresultid, and pairs each with a form that adds a nullable
 * otherConnectionStringIndex. Writes take one entity or an EntityList, and reads return an
 * EntityList or a single entity. The key-based Delete and GetByPrimaryKey are the only members
 * that take the key itself rather than an entity or a where clause.
 */
using EntityData.His.Doctor;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.Doctor
{
    /// <summary>
    /// Contract implemented by CIrrresultRules: its public members, as the facades call them.
    /// </summary>
    public interface ICIrrresultRules
    {
        int Insert(CIrrresultData entity);
        int Insert(CIrrresultData entity,int? otherConnectionStringIndex);
        void Insert(EntityList<CIrrresultData> list);
        void Insert(EntityList<CIrrresultData> list,int? otherConnectionStringIndex);

        int Update(CIrrresultData entity);
        int Update(CIrrresultData entity,int? otherConnectionStringIndex);
        void Update(EntityList<CIrrresultData> list);
        void Update(EntityList<CIrrresultData> list,int? otherConnectionStringIndex);

        int Delete(string irrresultid);
        int Delete(string irrresultid,int? otherConnectionStringIndex);
        int Delete(CIrrresultData entity);
        int Delete(CIrrresultData entity,int? otherConnectionStringIndex);
        void Delete(EntityList<CIrrresultData> list);
        void Delete(EntityList<CIrrresultData> list,int? otherConnectionStringIndex);

        void Save(CIrrresultData entity);
        void Save(CIrrresultData entity,int? otherConnectionStringIndex);
        void Save(EntityList<CIrrresultData> list);
        void Save(EntityList<CIrrresultData> list,int? otherConnectionStringIndex);

        EntityList<CIrrresultData> GetAll();
        EntityList<CIrrresultData> GetAll(int? otherConnectionStringIndex);
        EntityList<CIrrresultData> GetAll(bool isOrderBy, string context);
        EntityList<CIrrresultData> GetAll(bool isOrderBy, string context,int? otherConnectionStringIndex);
        EntityList<CIrrresultData> GetAll(string orderBy, string sqlText);
        EntityList<CIrrresultData> GetAll(string orderBy, string sqlText,int? otherConnectionStringIndex);

        /// <summary>
        /// Get takes its filter as one whereClause string, so the caller composes the condition
        /// text. The contract has no separate parameter for values.
        /// </summary>
        EntityList<CIrrresultData> Get(string whereClause);
        EntityList<CIrrresultData> Get(string whereClause,int? otherConnectionStringIndex);
        EntityList<CIrrresultData> Get(string whereClause,bool isOrderBy,string context);
        EntityList<CIrrresultData> Get(string whereClause,bool isOrderBy,string context,int? otherConnectionStringIndex);
        EntityList<CIrrresultData> Get(string whereClause,string orderBy,string sqlText);
        EntityList<CIrrresultData> Get(string whereClause,string orderBy,string sqlText,int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey returns one CIrrresultData, not a list. In the two-argument forms below,
        /// a bare null second argument fits both string and int?, and the compiler rejects the call
        /// as ambiguous.
        /// </summary>
        CIrrresultData GetByPrimaryKey(string irrresultid);
        CIrrresultData GetByPrimaryKey(string irrresultid, int? otherConnectionStringIndex);
        CIrrresultData GetByPrimaryKey(string irrresultid, string sqlText);
        CIrrresultData GetByPrimaryKey(string irrresultid, string sqlText, int? otherConnectionStringIndex);
    }
}
