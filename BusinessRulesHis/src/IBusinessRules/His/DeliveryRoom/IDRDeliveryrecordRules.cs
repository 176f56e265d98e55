/*
 * Declares the contract for delivery records keyed by a string childbirthid. Besides the standard
 * paired members, it adds composite writes, report and lookup queries that return DataTable or
 * DataSet, and a date-time read. InserAll and UpdateAll take one delivery record together with its
 * check list entries, baby record, first-visit record and antepartum check-in, whose own rule
 * contracts sit beside this one. Apart from the standard members, none of the extra members takes
 * an otherConnectionStringIndex.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.DeliveryRoom;
using System.Data;

namespace IBusinessRules.His.DeliveryRoom
{
    /// <summary>
    /// Contract implemented by DRDeliveryrecordRules: its public members, as the facades call them.
    /// </summary>
    public interface IDRDeliveryrecordRules
    {
        /// <summary>
        /// InserAll and UpdateAll both return void and take the five parts in the same order, so
        /// one set of arguments can be passed to either.
        /// </summary>
        void InserAll(DRDeliveryrecordData entity, EntityList<DRChildbirthbabychecklistData> dataList, DRBabyinfoData baby, DRFirstvisitrecordData firstData, DRAntepartumcheckinData antepart);

        int Insert(DRDeliveryrecordData entity);
        int Insert(DRDeliveryrecordData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<DRDeliveryrecordData> list);
        void Insert(EntityList<DRDeliveryrecordData> list, int? otherConnectionStringIndex);

        void UpdateAll(DRDeliveryrecordData entity, EntityList<DRChildbirthbabychecklistData> dataList, DRBabyinfoData baby, DRFirstvisitrecordData firstData, DRAntepartumcheckinData antepart);

        /// <summary>
        /// Update and UpdateAuditState each return an int; the connection-index form of Update
        /// follows UpdateAuditState.
        /// </summary>
        int Update(DRDeliveryrecordData entity);

        int UpdateAuditState(DRDeliveryrecordData entity);

        int Update(DRDeliveryrecordData entity, int? otherConnectionStringIndex);
        void Update(EntityList<DRDeliveryrecordData> list);
        void Update(EntityList<DRDeliveryrecordData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Delete(null) is ambiguous between the string childbirthid overload and the entity
        /// overload.
        /// </summary>
        int Delete(string childbirthid);
        int Delete(string childbirthid, int? otherConnectionStringIndex);
        int Delete(DRDeliveryrecordData entity);
        int Delete(DRDeliveryrecordData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<DRDeliveryrecordData> list);
        void Delete(EntityList<DRDeliveryrecordData> list, int? otherConnectionStringIndex);

        void Save(DRDeliveryrecordData entity);
        void Save(DRDeliveryrecordData entity, int? otherConnectionStringIndex);
        void Save(EntityList<DRDeliveryrecordData> list);
        void Save(EntityList<DRDeliveryrecordData> list, int? otherConnectionStringIndex);

        EntityList<DRDeliveryrecordData> GetAll();
        EntityList<DRDeliveryrecordData> GetAll(int? otherConnectionStringIndex);
        EntityList<DRDeliveryrecordData> GetAll(bool isOrderBy, string context);
        EntityList<DRDeliveryrecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<DRDeliveryrecordData> GetAll(string orderBy, string sqlText);
        EntityList<DRDeliveryrecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<DRDeliveryrecordData> Get(string whereClause);
        EntityList<DRDeliveryrecordData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<DRDeliveryrecordData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<DRDeliveryrecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<DRDeliveryrecordData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<DRDeliveryrecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        DRDeliveryrecordData GetByPrimaryKey(string childbirthid);
        DRDeliveryrecordData GetByPrimaryKey(string childbirthid, int? otherConnectionStringIndex);
        DRDeliveryrecordData GetByPrimaryKey(string childbirthid, string sqlText);

        /// <summary>
        /// GetDeliveryId returns a string array rather than one id, so a where string can yield
        /// several ids; GetMaxDeliveryOrder returns an int from the same kind of where string.
        /// </summary>
        string[] GetDeliveryId(string where);

        DataTable GetDeliveryAndBabyList(string where);

        DataTable GetDeliveryList(string where);

        int GetMaxDeliveryOrder(string where);

        DataTable GetDeliveryQuoted(string where);

        DataTable RuleWasBornPrintToDataTable(string where);

        /// <summary>
        /// PrintToDataTable takes an int operation argument in addition to the where string; how
        /// its values are read is up to the implementing class.
        /// </summary>
        DataTable PrintToDataTable(string where, int operation);

        /// <summary>
        /// This four-argument GetByPrimaryKey is declared apart from the other three.
        /// GetByPrimaryKey(id, null) is ambiguous between the int? and sqlText forms.
        /// </summary>
        DRDeliveryrecordData GetByPrimaryKey(string childbirthid, string sqlText, int? otherConnectionStringIndex);

        System.DateTime GetServerDateTime();

        /// <summary>
        /// The Find methods come in id-only, id-plus-name and name-only forms. The two-string
        /// overloads take inHosId first, so swapping the arguments still compiles.
        /// </summary>
        DataSet FindInHosBrithRecord(string inHosId);
        DataSet FindInHosBrithRecord(string inHosId, string name);

        DataSet FindLeaveHosBrithRecord(string inHosId);
        DataSet FindLeaveHosBrithRecord(string inHosId, string name);

        DataSet FindInHosBrithRecordByName(string name);

        DataSet FindLeaveHosBrithRecordByName(string name);

        string GetAuditStateByWhere(string where);

        /// <summary>
        /// currentinhosmark is a string here, unlike the int currentInHosMark in
        /// IDRAntepartumcheckinRules, and both of these methods return a DataSet.
        /// </summary>
        DataSet GetIsDeliveryrecord(string inhosid, string currentinhosmark);

        DataSet GetDeliveryrecordCount(string inhosid, string currentinhosmark);
    }
}
