/*
 * Declares the operations on ECaIdiographrecordData records. These cover writes by entity or by
 * list, deletion and lookup by the Int32 caid key, filtered and ordered listing, and a lookup by
 * user id and pad record number. Most members are paired with a form that adds a nullable int
 * otherConnectionStringIndex. GetByErpDoctor has no such form.
 */
using System;
using EntityData.His.ErpPad;
using SystemFramework.NewCommon;

namespace IBusinessRules.His.ErpPad
{
    /// <summary>
    /// Contract implemented by ECaIdiographrecordRules: its public members, as the facades call them.
    /// </summary>
    public interface IECaIdiographrecordRules
    {
        int Insert(ECaIdiographrecordData entity);
        int Insert(ECaIdiographrecordData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<ECaIdiographrecordData> list);
        void Insert(EntityList<ECaIdiographrecordData> list, int? otherConnectionStringIndex);

        int Update(ECaIdiographrecordData entity);
        int Update(ECaIdiographrecordData entity, int? otherConnectionStringIndex);
        void Update(EntityList<ECaIdiographrecordData> list);
        void Update(EntityList<ECaIdiographrecordData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The key type Int32 is the same type as int. Because an int cannot be null, a null
        /// argument never binds to this Delete overload.
        /// </summary>
        int Delete(Int32 caid);
        int Delete(Int32 caid, int? otherConnectionStringIndex);
        int Delete(ECaIdiographrecordData entity);
        int Delete(ECaIdiographrecordData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<ECaIdiographrecordData> list);
        void Delete(EntityList<ECaIdiographrecordData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Save returns void in every form. Insert, Update and Delete on a single entity, by
        /// contrast, each return an int.
        /// </summary>
        void Save(ECaIdiographrecordData entity);
        void Save(ECaIdiographrecordData entity, int? otherConnectionStringIndex);
        void Save(EntityList<ECaIdiographrecordData> list);
        void Save(EntityList<ECaIdiographrecordData> list, int? otherConnectionStringIndex);

        EntityList<ECaIdiographrecordData> GetAll();
        EntityList<ECaIdiographrecordData> GetAll(int? otherConnectionStringIndex);
        EntityList<ECaIdiographrecordData> GetAll(bool isOrderBy, string context);
        EntityList<ECaIdiographrecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<ECaIdiographrecordData> GetAll(string orderBy, string sqlText);
        EntityList<ECaIdiographrecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        EntityList<ECaIdiographrecordData> Get(string whereClause);
        EntityList<ECaIdiographrecordData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<ECaIdiographrecordData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<ECaIdiographrecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<ECaIdiographrecordData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<ECaIdiographrecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        ECaIdiographrecordData GetByPrimaryKey(Int32 caid);
        ECaIdiographrecordData GetByPrimaryKey(Int32 caid, int? otherConnectionStringIndex);
        /// <summary>
        /// As with the other two-parameter lookup, a null literal after caid is ambiguous between
        /// the int? and string overloads and must be cast.
        /// </summary>
        ECaIdiographrecordData GetByPrimaryKey(Int32 caid, string sqlText);
        ECaIdiographrecordData GetByPrimaryKey(Int32 caid, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// GetByErpDoctor returns one record, not a list, and has no index overload. Both arguments
        /// are strings, so swapping userid and padrecordno still compiles.
        /// </summary>
        ECaIdiographrecordData GetByErpDoctor(string userid,string padrecordno);
    }
}
