/*
 * Declares the operations on TPatientstatusRecordData records: writes for one record or an
 * EntityList, deletes and key lookups by a string, unfiltered and where-clause queries, and two
 * extra lookups that take several strings. The standard members each pair with an overload that
 * adds a nullable int otherConnectionStringIndex. The two extra lookups exist only with that
 * argument.
 */
using SystemFramework.NewCommon;
using EntityData.His.Common;

namespace IBusinessRules.His.Common
{
    /// <summary>
    /// Contract implemented by TPatientstatusRecordRules: its public members, as the facades call them.
    /// </summary>
    public interface ITPatientstatusRecordRules
    {
        /// <summary>
        /// Single-record Insert, Update and Delete return int, while the EntityList forms and every
        /// Save return void.
        /// </summary>
        int Insert(TPatientstatusRecordData entity);
        int Insert(TPatientstatusRecordData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<TPatientstatusRecordData> list);
        void Insert(EntityList<TPatientstatusRecordData> list, int? otherConnectionStringIndex);

        int Update(TPatientstatusRecordData entity);
        int Update(TPatientstatusRecordData entity, int? otherConnectionStringIndex);
        void Update(EntityList<TPatientstatusRecordData> list);
        void Update(EntityList<TPatientstatusRecordData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Deletes are keyed by a single string statusid, and Delete(string) and Delete(entity) are
        /// chosen by the argument's static type.
        /// </summary>
        int Delete(string statusid);
        int Delete(string statusid, int? otherConnectionStringIndex);
        int Delete(TPatientstatusRecordData entity);
        int Delete(TPatientstatusRecordData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<TPatientstatusRecordData> list);
        void Delete(EntityList<TPatientstatusRecordData> list, int? otherConnectionStringIndex);

        void Save(TPatientstatusRecordData entity);
        void Save(TPatientstatusRecordData entity, int? otherConnectionStringIndex);
        void Save(EntityList<TPatientstatusRecordData> list);
        void Save(EntityList<TPatientstatusRecordData> list, int? otherConnectionStringIndex);

        EntityList<TPatientstatusRecordData> GetAll();
        EntityList<TPatientstatusRecordData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// GetAll(bool, string) and GetAll(string, string) differ only in the first argument's
        /// type, bool or string.
        /// </summary>
        EntityList<TPatientstatusRecordData> GetAll(bool isOrderBy, string context);
        EntityList<TPatientstatusRecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TPatientstatusRecordData> GetAll(string orderBy, string sqlText);
        EntityList<TPatientstatusRecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<TPatientstatusRecordData> Get(string whereClause);
        EntityList<TPatientstatusRecordData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<TPatientstatusRecordData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<TPatientstatusRecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<TPatientstatusRecordData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<TPatientstatusRecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// The key is named statusid in the first two overloads and INHOSID in the sqlText
        /// overloads. Named arguments must match each overload's own parameter name, so
        /// GetByPrimaryKey(statusid: s, sqlText: q) does not compile. GetByPrimaryKey(s, null) is
        /// also ambiguous without a cast.
        /// </summary>
        TPatientstatusRecordData GetByPrimaryKey(string statusid);
        TPatientstatusRecordData GetByPrimaryKey(string statusid, int? otherConnectionStringIndex);
        TPatientstatusRecordData GetByPrimaryKey(string INHOSID, string sqlText);
        TPatientstatusRecordData GetByPrimaryKey(string INHOSID, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns a list for a pair of strings, INHOSID and INHOSTIMES. There is no overload
        /// without the index, so callers must pass the third argument explicitly, either null or an
        /// index.
        /// </summary>
        EntityList<TPatientstatusRecordData> GetListByPrimaryKey(string INHOSID ,string INHOSTIMES ,int? otherConnectionStringIndex);

        /// <summary>
        /// Takes OPERATORTIME as a string, not a DateTime, and also requires the connection-index
        /// argument, with no shorter overload.
        /// </summary>
        TPatientstatusRecordData GetByPrimaryKeySTATUSCONTENT(string INHOSID , string STATUSCONTENT , string OPERATORTIME , int? otherConnectionStringIndex);
    }
}
