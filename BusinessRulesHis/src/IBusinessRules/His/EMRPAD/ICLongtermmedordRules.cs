/*
 * Declares create, read, update, delete and save calls for CLongtermmedordData records, which are
 * keyed by four values, plus one lookup by inhosid alone. As in the other rules contracts, every
 * standard call has a twin taking a nullable otherConnectionStringIndex, and writes accept one
 * entity or an EntityList. Reads return an EntityList, except GetByPrimaryKey, which returns one
 * entity.
 */
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by CLongtermmedordRules: its public members, as the facades call them.
    /// </summary>
    public interface ICLongtermmedordRules
    {
        int Insert(CLongtermmedordData entity);
        int Insert(CLongtermmedordData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<CLongtermmedordData> list);
        void Insert(EntityList<CLongtermmedordData> list, int? otherConnectionStringIndex);

        int Update(CLongtermmedordData entity);
        int Update(CLongtermmedordData entity, int? otherConnectionStringIndex);
        void Update(EntityList<CLongtermmedordData> list);
        void Update(EntityList<CLongtermmedordData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The key runs childno, currentinhosmark, inhosid, parentno. Three of the four are int, so
        /// reordering childno, currentinhosmark and parentno compiles without complaint.
        /// GetByPrimaryKey below must be called in the same order.
        /// </summary>
        int Delete(int childno,int currentinhosmark,string inhosid,int parentno);
        int Delete(int childno, int currentinhosmark, string inhosid, int parentno, int? otherConnectionStringIndex);
        int Delete(CLongtermmedordData entity);
        int Delete(CLongtermmedordData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<CLongtermmedordData> list);
        void Delete(EntityList<CLongtermmedordData> list, int? otherConnectionStringIndex);

        void Save(CLongtermmedordData entity);
        void Save(CLongtermmedordData entity, int? otherConnectionStringIndex);
        void Save(EntityList<CLongtermmedordData> list);
        void Save(EntityList<CLongtermmedordData> list, int? otherConnectionStringIndex);

        EntityList<CLongtermmedordData> GetAll();
        EntityList<CLongtermmedordData> GetAll(int? otherConnectionStringIndex);
        EntityList<CLongtermmedordData> GetAll(bool isOrderBy, string context);
        EntityList<CLongtermmedordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CLongtermmedordData> GetAll(string orderBy, string sqlText);
        EntityList<CLongtermmedordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<CLongtermmedordData> Get(string whereClause);
        EntityList<CLongtermmedordData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<CLongtermmedordData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<CLongtermmedordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CLongtermmedordData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<CLongtermmedordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        CLongtermmedordData GetByPrimaryKey(int childno,int currentinhosmark,string inhosid,int parentno);
        CLongtermmedordData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, int parentno, int? otherConnectionStringIndex);
        /// <summary>
        /// After the four key values, a null fifth argument matches both this sqlText form and the
        /// otherConnectionStringIndex form above, and the call is rejected as ambiguous. Cast the
        /// null.
        /// </summary>
        CLongtermmedordData GetByPrimaryKey(int childno,int currentinhosmark,string inhosid,int parentno,string sqlText);
        CLongtermmedordData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, int parentno, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByInhosid has only this full form, so callers must pass sqlText and a connection
        /// index, even if null. It returns a list, unlike GetByPrimaryKey, since inhosid is only
        /// one of the four key parts.
        /// </summary>
        EntityList<CLongtermmedordData> GetByInhosid(string inhosid, string sqlText, int? otherConnectionStringIndex);
    }
}
