/*
 * Declares the contract for newborn records keyed by a string babyid. Besides the standard
 * insert/update/delete/save/query members, it adds a partial insert, audit-state and print or list
 * queries. The extra members take no connection index and return System.Data tables or sets, or
 * plain strings, instead of entity lists, which is why System and System.Data are imported. A
 * DRBabyinfoData instance is also one of the arguments to IDRDeliveryrecordRules.InserAll and
 * UpdateAll.
 */
using System;
using System.Data;
using EntityData.His.DeliveryRoom;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.DeliveryRoom
{
    /// <summary>
    /// Contract implemented by DRBabyinfoRules: its public members, as the facades call them.
    /// </summary>
    public interface IDRBabyinfoRules
    {
        int Insert(DRBabyinfoData entity);
        int Insert(DRBabyinfoData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<DRBabyinfoData> list);
        void Insert(EntityList<DRBabyinfoData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// InsertPart, UpdateAuditState and UpdateCon each return an int and have no
        /// otherConnectionStringIndex overload, unlike Insert and Update.
        /// </summary>
        int InsertPart(DRBabyinfoData entity);

        int UpdateAuditState(DRBabyinfoData entity);

        int Update(DRBabyinfoData entity);
        int Update(DRBabyinfoData entity, int? otherConnectionStringIndex);

        int UpdateCon(DRBabyinfoData entity);

        void Update(EntityList<DRBabyinfoData> list);
        void Update(EntityList<DRBabyinfoData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// A null literal matches both Delete(string) and Delete(DRBabyinfoData), so Delete(null)
        /// needs a cast to compile.
        /// </summary>
        int Delete(string babyid);
        int Delete(string babyid, int? otherConnectionStringIndex);
        int Delete(DRBabyinfoData entity);
        int Delete(DRBabyinfoData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<DRBabyinfoData> list);
        void Delete(EntityList<DRBabyinfoData> list, int? otherConnectionStringIndex);

        void Save(DRBabyinfoData entity);
        void Save(DRBabyinfoData entity, int? otherConnectionStringIndex);
        void Save(EntityList<DRBabyinfoData> list);
        void Save(EntityList<DRBabyinfoData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// GetBabyInfoToPrint and GetBabyListList take a single where string and return an untyped
        /// DataTable, so callers read columns by name instead of through DRBabyinfoData.
        /// </summary>
        DataTable GetBabyInfoToPrint(string where);

        DataTable GetBabyListList(string where);

        EntityList<DRBabyinfoData> GetAll();
        EntityList<DRBabyinfoData> GetAll(int? otherConnectionStringIndex);
        EntityList<DRBabyinfoData> GetAll(bool isOrderBy, string context);
        EntityList<DRBabyinfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<DRBabyinfoData> GetAll(string orderBy, string sqlText);
        EntityList<DRBabyinfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<DRBabyinfoData> Get(string whereClause);
        EntityList<DRBabyinfoData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<DRBabyinfoData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<DRBabyinfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<DRBabyinfoData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<DRBabyinfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        string GetBabyIdByWhere(string where);

        /// <summary>
        /// With a null literal as the second argument, the int? and sqlText forms of
        /// GetByPrimaryKey are ambiguous.
        /// </summary>
        DRBabyinfoData GetByPrimaryKey(string babyid);
        DRBabyinfoData GetByPrimaryKey(string babyid, int? otherConnectionStringIndex);
        DRBabyinfoData GetByPrimaryKey(string babyid, string sqlText);
        DRBabyinfoData GetByPrimaryKey(string babyid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Declared with the String alias from System, which is the same type as the string
        /// returned by GetBabyIdByWhere.
        /// </summary>
        String GetAuditStateByWhere(String where);

        /// <summary>
        /// Returns a DataSet, which can hold several tables, and is looked up by a childbirthid
        /// value rather than by babyid.
        /// </summary>
        DataSet GetBabyInfoByChildBirthID(string childbirthid);
    }
}
