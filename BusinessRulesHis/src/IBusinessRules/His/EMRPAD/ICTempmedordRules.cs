/*
 * Declares create, read, update, delete and save calls for CTempmedordData records under a
 * four-value key, plus a list lookup by inhosid, in the same shape as ICLongtermmedordRules. Each
 * standard call is paired with a form that adds a nullable otherConnectionStringIndex. Writes take
 * one entity or an EntityList. Reads return an EntityList, except GetByPrimaryKey, which returns
 * one entity.
 */
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by CTempmedordRules: its public members, as the facades call them.
    /// </summary>
    public interface ICTempmedordRules
    {
        /// <summary>
        /// Only the single-entity Insert, Update and Delete return an int. The list forms and Save
        /// return nothing.
        /// </summary>
        int Insert(CTempmedordData entity);
        int Insert(CTempmedordData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<CTempmedordData> list);
        void Insert(EntityList<CTempmedordData> list, int? otherConnectionStringIndex);

        int Update(CTempmedordData entity);
        int Update(CTempmedordData entity, int? otherConnectionStringIndex);
        void Update(EntityList<CTempmedordData> list);
        void Update(EntityList<CTempmedordData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The key order childno, currentinhosmark, inhosid, parentno is shared with
        /// GetByPrimaryKey. Three of the parts are int, so swapping any of those compiles and
        /// silently passes the wrong values.
        /// </summary>
        int Delete(int childno, int currentinhosmark, string inhosid, int parentno);
        int Delete(int childno, int currentinhosmark, string inhosid, int parentno, int? otherConnectionStringIndex);
        int Delete(CTempmedordData entity);
        int Delete(CTempmedordData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<CTempmedordData> list);
        void Delete(EntityList<CTempmedordData> list, int? otherConnectionStringIndex);

        void Save(CTempmedordData entity);
        void Save(CTempmedordData entity, int? otherConnectionStringIndex);
        void Save(EntityList<CTempmedordData> list);
        void Save(EntityList<CTempmedordData> list, int? otherConnectionStringIndex);

        EntityList<CTempmedordData> GetAll();
        EntityList<CTempmedordData> GetAll(int? otherConnectionStringIndex);
        EntityList<CTempmedordData> GetAll(bool isOrderBy, string context);
        EntityList<CTempmedordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CTempmedordData> GetAll(string orderBy, string sqlText);
        EntityList<CTempmedordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<CTempmedordData> Get(string whereClause);
        EntityList<CTempmedordData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<CTempmedordData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<CTempmedordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<CTempmedordData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<CTempmedordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        CTempmedordData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, int parentno);
        CTempmedordData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, int parentno, int? otherConnectionStringIndex);
        /// <summary>
        /// A null after the four key values fits both this sqlText overload and the int? overload
        /// above, so the call fails to compile as ambiguous.
        /// </summary>
        CTempmedordData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, int parentno, string sqlText);
        CTempmedordData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, int parentno, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByInhosid comes only in this full form, so sqlText and the index must both be passed.
        /// It returns a list, because only inhosid is given and that is one of the four key parts.
        /// </summary>
        EntityList<CTempmedordData> GetByInhosid(string inhosid, string sqlText, int? otherConnectionStringIndex);
    }
}
