/*
 * Declares the operations callers use on HISInspectionResultData records, keyed by the string pair
 * inspection_id and test_item_id. Types are written as System.Int32, Int32 and String, which are
 * the same types as int and string, so the signatures follow the same pattern as the other
 * contracts. The entity operations come with and without a trailing nullable Int32
 * otherConnectionStringIndex. GetLisData is added; it takes a string and an int and returns an
 * EntityList.
 */
using System;
using EntityData.His.Common;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.Common
{
    /// <summary>
    /// Contract implemented by HISInspectionResultRules: its public members, as the facades call them.
    /// </summary>
    public interface IHISInspectionResultRules
    {
        System.Int32 Insert(HISInspectionResultData entity);
        System.Int32 Insert(HISInspectionResultData entity, Int32? otherConnectionStringIndex);
        void Insert(EntityList<HISInspectionResultData> list);
        void Insert(EntityList<HISInspectionResultData> list, Int32? otherConnectionStringIndex);

        System.Int32 Update(HISInspectionResultData entity);
        System.Int32 Update(HISInspectionResultData entity, Int32? otherConnectionStringIndex);
        void Update(EntityList<HISInspectionResultData> list);
        void Update(EntityList<HISInspectionResultData> list, Int32? otherConnectionStringIndex);

        /// <summary>
        /// inspection_id comes before test_item_id, and both are strings, so swapping them still
        /// compiles and the caller must keep the declared order.
        /// </summary>
        Int32 Delete(String inspection_id, String test_item_id);
        Int32 Delete(String inspection_id, String test_item_id, Int32? otherConnectionStringIndex);
        Int32 Delete(HISInspectionResultData entity);
        Int32 Delete(HISInspectionResultData entity, Int32? otherConnectionStringIndex);
        void Delete(EntityList<HISInspectionResultData> list);
        void Delete(EntityList<HISInspectionResultData> list, Int32? otherConnectionStringIndex);

        void Save(HISInspectionResultData entity);
        void Save(HISInspectionResultData entity, Int32? otherConnectionStringIndex);
        void Save(EntityList<HISInspectionResultData> list);
        void Save(EntityList<HISInspectionResultData> list, Int32? otherConnectionStringIndex);

        EntityList<HISInspectionResultData> GetAll();
        EntityList<HISInspectionResultData> GetAll(Int32? otherConnectionStringIndex);
        EntityList<HISInspectionResultData> GetAll(bool isOrderBy, String context);
        EntityList<HISInspectionResultData> GetAll(bool isOrderBy, String context, Int32? otherConnectionStringIndex);
        EntityList<HISInspectionResultData> GetAll(String orderBy, String sqlText);
        EntityList<HISInspectionResultData> GetAll(String orderBy, String sqlText, Int32? otherConnectionStringIndex);

        EntityList<HISInspectionResultData> Get(String whereClause);
        EntityList<HISInspectionResultData> Get(String whereClause, Int32? otherConnectionStringIndex);
        EntityList<HISInspectionResultData> Get(String whereClause, bool isOrderBy, String context);
        EntityList<HISInspectionResultData> Get(String whereClause, bool isOrderBy, String context, Int32? otherConnectionStringIndex);
        EntityList<HISInspectionResultData> Get(String whereClause, String orderBy, String sqlText);
        EntityList<HISInspectionResultData> Get(String whereClause, String orderBy, String sqlText, Int32? otherConnectionStringIndex);

        /// <summary>
        /// inspection_id is also the single key of HISInspectionSampleData in the neighbouring
        /// contract.
        /// </summary>
        HISInspectionResultData GetByPrimaryKey(String inspection_id, String test_item_id);
        HISInspectionResultData GetByPrimaryKey(String inspection_id, String test_item_id, Int32? otherConnectionStringIndex);
        HISInspectionResultData GetByPrimaryKey(String inspection_id, String test_item_id, String sqlText);
        /// <summary>
        /// With a null last argument this overload and the Int32? overload below both match, so the
        /// null must be cast to String or Int32?.
        /// </summary>
        HISInspectionResultData GetByPrimaryKey(String inspection_id, String test_item_id, String sqlText, Int32? otherConnectionStringIndex);

        /// <summary>
        /// Unlike Get, GetLisData takes no whereClause and has no otherConnectionStringIndex form,
        /// and its type parameter is a plain, non-nullable int.
        /// </summary>
        EntityList<HISInspectionResultData> GetLisData(string pid, int type);
    }
}
