/*
 * Declares the operations callers use on HISInspectionSampleData records, keyed by a single string
 * inspection_id. That is the same name as the first key part of HISInspectionResultData. Each
 * operation comes with and without a trailing nullable int otherConnectionStringIndex.
 * Single-entity Insert, Update and Delete return int, while the list forms and Save return void.
 */
using EntityData.His.Common;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.Common
{
    /// <summary>
    /// Contract implemented by HISInspectionSampleRules: its public members, as the facades call them.
    /// </summary>
    public interface IHISInspectionSampleRules
    {
        int Insert(HISInspectionSampleData entity);
        int Insert(HISInspectionSampleData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<HISInspectionSampleData> list);
        void Insert(EntityList<HISInspectionSampleData> list, int? otherConnectionStringIndex);

        int Update(HISInspectionSampleData entity);
        int Update(HISInspectionSampleData entity, int? otherConnectionStringIndex);
        void Update(EntityList<HISInspectionSampleData> list);
        void Update(EntityList<HISInspectionSampleData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete takes either the string inspection_id, a whole entity, or an EntityList of them.
        /// </summary>
        int Delete(string inspection_id);
        int Delete(string inspection_id, int? otherConnectionStringIndex);
        int Delete(HISInspectionSampleData entity);
        int Delete(HISInspectionSampleData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<HISInspectionSampleData> list);
        void Delete(EntityList<HISInspectionSampleData> list, int? otherConnectionStringIndex);

        void Save(HISInspectionSampleData entity);
        void Save(HISInspectionSampleData entity, int? otherConnectionStringIndex);
        void Save(EntityList<HISInspectionSampleData> list);
        void Save(EntityList<HISInspectionSampleData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// GetAll has six forms: no arguments, a bool with a context string, or an orderBy string
        /// with a sqlText string, each also with otherConnectionStringIndex.
        /// </summary>
        EntityList<HISInspectionSampleData> GetAll();
        EntityList<HISInspectionSampleData> GetAll(int? otherConnectionStringIndex);
        EntityList<HISInspectionSampleData> GetAll(bool isOrderBy, string context);
        EntityList<HISInspectionSampleData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<HISInspectionSampleData> GetAll(string orderBy, string sqlText);
        EntityList<HISInspectionSampleData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<HISInspectionSampleData> Get(string whereClause);
        EntityList<HISInspectionSampleData> Get(string whereClause, int? otherConnectionStringIndex);
        /// <summary>
        /// The bool isOrderBy form and the string orderBy form below are told apart only by the
        /// second argument's type.
        /// </summary>
        EntityList<HISInspectionSampleData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<HISInspectionSampleData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<HISInspectionSampleData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<HISInspectionSampleData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        HISInspectionSampleData GetByPrimaryKey(string inspection_id);
        HISInspectionSampleData GetByPrimaryKey(string inspection_id, int? otherConnectionStringIndex);
        HISInspectionSampleData GetByPrimaryKey(string inspection_id, string sqlText);
        /// <summary>
        /// GetByPrimaryKey(inspection_id, null) matches both this overload and the int? overload
        /// above, so the null needs a cast to string or int?.
        /// </summary>
        HISInspectionSampleData GetByPrimaryKey(string inspection_id, string sqlText, int? otherConnectionStringIndex);
    }
}
