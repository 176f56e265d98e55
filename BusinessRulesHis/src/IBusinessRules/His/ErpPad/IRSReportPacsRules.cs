/*
 * Declares the data operations for RSReportPacsData records, which are addressed by the pair
 * diagnoseid and appno. Its layout matches the other ErpPad rule contracts: writes on one entity
 * or an EntityList, GetAll and Get readers with ordering or SQL-text variants, and a primary-key
 * lookup. Each of these is repeated with a trailing nullable otherConnectionStringIndex.
 * GetRisResult is the only member outside that layout, and it returns a DataSet for a diagnoseId.
 */
using SystemFramework.NewCommon;
using EntityData.His.ErpPad;

namespace IBusinessRules.His.ErpPad
{
    /// <summary>
    /// Contract implemented by RSReportPacsRules: its public members, as the facades call them.
    /// </summary>
    public interface IRSReportPacsRules
    {
        int Insert(RSReportPacsData entity);
        int Insert(RSReportPacsData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<RSReportPacsData> list);
        void Insert(EntityList<RSReportPacsData> list, int? otherConnectionStringIndex);

        int Update(RSReportPacsData entity);
        int Update(RSReportPacsData entity, int? otherConnectionStringIndex);
        void Update(EntityList<RSReportPacsData> list);
        void Update(EntityList<RSReportPacsData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Both key parts are strings, in the order diagnoseid then appno. Swapped arguments still
        /// compile, so the caller alone must keep that order.
        /// </summary>
        int Delete(string diagnoseid, string appno);
        int Delete(string diagnoseid, string appno, int? otherConnectionStringIndex);
        /// <summary>
        /// These forms spell out EntityData.His.ErpPad.RSReportPacsData in full, which is the same
        /// type the using directive brings in as RSReportPacsData.
        /// </summary>
        int Delete(EntityData.His.ErpPad.RSReportPacsData entity);
        int Delete(EntityData.His.ErpPad.RSReportPacsData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EntityData.His.ErpPad.RSReportPacsData> list);
        void Delete(EntityList<EntityData.His.ErpPad.RSReportPacsData> list, int? otherConnectionStringIndex);

        void Save(RSReportPacsData entity);
        void Save(RSReportPacsData entity, int? otherConnectionStringIndex);
        void Save(EntityList<RSReportPacsData> list);
        void Save(EntityList<RSReportPacsData> list, int? otherConnectionStringIndex);

        EntityList<RSReportPacsData> GetAll();
        EntityList<RSReportPacsData> GetAll(int? otherConnectionStringIndex);
        EntityList<RSReportPacsData> GetAll(bool isOrderBy, string context);
        EntityList<RSReportPacsData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<RSReportPacsData> GetAll(string orderBy, string sqlText);
        EntityList<RSReportPacsData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<RSReportPacsData> Get(string whereClause);
        EntityList<RSReportPacsData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<RSReportPacsData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<RSReportPacsData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<RSReportPacsData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<RSReportPacsData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// The key order here is the same as in Delete. The sqlText overload takes three strings in
        /// a row, so the compiler cannot catch an argument put in the wrong place.
        /// </summary>
        RSReportPacsData GetByPrimaryKey(string diagnoseid, string appno);
        RSReportPacsData GetByPrimaryKey(string diagnoseid, string appno, int? otherConnectionStringIndex);
        RSReportPacsData GetByPrimaryKey(string diagnoseid, string appno, string sqlText);
        RSReportPacsData GetByPrimaryKey(string diagnoseid, string appno, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Has no connection-index overload and names System.Data.DataSet in full, because this
        /// file does not import System.Data.
        /// </summary>
        System.Data.DataSet GetRisResult(string diagnoseId);
    }
}
