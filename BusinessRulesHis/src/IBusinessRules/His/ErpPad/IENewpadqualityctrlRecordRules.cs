/*
 * Declares operations on ENewpadqualityctrlRecordData records keyed by a string qrecordid. It has
 * one member beyond the standard set, UpdateQualityCtrl, which takes a record together with a
 * detail entity of type ENewpadqualityctrlDetailData. Every standard member has a second form that
 * adds a nullable int otherConnectionStringIndex.
 */
using SystemFramework.NewCommon;
using EntityData.His.ErpPad;

namespace IBusinessRules.His.ErpPad
{
    /// <summary>
    /// Contract implemented by ENewpadqualityctrlRecordRules: its public members, as the facades call them.
    /// </summary>
    public interface IENewpadqualityctrlRecordRules
    {
        /// <summary>
        /// Single-entity Insert, Update and Delete return an int, while their EntityList forms
        /// return void.
        /// </summary>
        int Insert(ENewpadqualityctrlRecordData entity);
        int Insert(ENewpadqualityctrlRecordData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<ENewpadqualityctrlRecordData> list);
        void Insert(EntityList<ENewpadqualityctrlRecordData> list, int? otherConnectionStringIndex);

        int Update(ENewpadqualityctrlRecordData entity);
        int Update(ENewpadqualityctrlRecordData entity, int? otherConnectionStringIndex);
        void Update(EntityList<ENewpadqualityctrlRecordData> list);
        void Update(EntityList<ENewpadqualityctrlRecordData> list, int? otherConnectionStringIndex);

        int Delete(string qrecordid);
        int Delete(string qrecordid, int? otherConnectionStringIndex);
        int Delete(ENewpadqualityctrlRecordData entity);
        int Delete(ENewpadqualityctrlRecordData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<ENewpadqualityctrlRecordData> list);
        void Delete(EntityList<ENewpadqualityctrlRecordData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Save returns void in every form, for a single entity as well as for a list.
        /// </summary>
        void Save(ENewpadqualityctrlRecordData entity);
        void Save(ENewpadqualityctrlRecordData entity, int? otherConnectionStringIndex);
        void Save(EntityList<ENewpadqualityctrlRecordData> list);
        void Save(EntityList<ENewpadqualityctrlRecordData> list, int? otherConnectionStringIndex);

        EntityList<ENewpadqualityctrlRecordData> GetAll();
        EntityList<ENewpadqualityctrlRecordData> GetAll(int? otherConnectionStringIndex);
        EntityList<ENewpadqualityctrlRecordData> GetAll(bool isOrderBy, string context);
        EntityList<ENewpadqualityctrlRecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<ENewpadqualityctrlRecordData> GetAll(string orderBy, string sqlText);
        EntityList<ENewpadqualityctrlRecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<ENewpadqualityctrlRecordData> Get(string whereClause);
        EntityList<ENewpadqualityctrlRecordData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<ENewpadqualityctrlRecordData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<ENewpadqualityctrlRecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<ENewpadqualityctrlRecordData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<ENewpadqualityctrlRecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        ENewpadqualityctrlRecordData GetByPrimaryKey(string qrecordid);
        ENewpadqualityctrlRecordData GetByPrimaryKey(string qrecordid, int? otherConnectionStringIndex);
        ENewpadqualityctrlRecordData GetByPrimaryKey(string qrecordid, string sqlText);
        /// <summary>
        /// A null literal as the second argument is ambiguous between this string sqlText form and
        /// the int? form, so it needs a cast.
        /// </summary>
        ENewpadqualityctrlRecordData GetByPrimaryKey(string qrecordid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// UpdateQualityCtrl takes a record entity and a detail entity in one call and returns
        /// nothing. It has no index overload, and its detail type is the one the detail rules
        /// interface handles.
        /// </summary>
        void UpdateQualityCtrl(ENewpadqualityctrlRecordData recordData, ENewpadqualityctrlDetailData detailData);
    }
}
