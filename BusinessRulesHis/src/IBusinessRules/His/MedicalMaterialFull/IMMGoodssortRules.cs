/*
 * Declares what a rules class must expose for MMGoodssortData records: insert, update, delete and
 * save for one entity or for an EntityList of them, list queries, and a lookup by the string key
 * gsid. Every operation comes as a pair, and the second form adds a trailing Nullable<int>
 * otherConnectionStringIndex, so an implementer has to supply all 34 members. The System import is
 * what allows Nullable<int> to be written without a namespace. The entity and list types are
 * written with their full namespaces because neither namespace is imported here.
 */
using System;

namespace IBusinessRules.His.MedicalMaterialFull
{
    /// <summary>
    /// The public members of BusinessRules.His.MedicalMaterialFull.MMGoodssortRules.
    /// </summary>
    public interface IMMGoodssortRules
    {
        /// <summary>
        /// Single-entity Insert, Update and Delete return an int. Their list forms return void, so
        /// a caller that needs a result for each item must call the single-entity form once per
        /// entity.
        /// </summary>
        int Insert(EntityData.His.MedicalMaterialFull.MMGoodssortData entity);
        int Insert(EntityData.His.MedicalMaterialFull.MMGoodssortData entity, Nullable<int> otherConnectionStringIndex);
        /// <summary>
        /// This form returns nothing, so the interface gives the caller no per-item outcome for a
        /// list.
        /// </summary>
        void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData>list);
        void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData>list, Nullable<int> otherConnectionStringIndex);
        int Update(EntityData.His.MedicalMaterialFull.MMGoodssortData entity);
        int Update(EntityData.His.MedicalMaterialFull.MMGoodssortData entity, Nullable<int> otherConnectionStringIndex);
        void Update(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData>list);
        void Update(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData>list, Nullable<int> otherConnectionStringIndex);
        /// <summary>
        /// A call such as Delete(null) does not compile. A bare null converts to both string and
        /// MMGoodssortData, and neither is a better match, so the null must be cast to pick an
        /// overload.
        /// </summary>
        int Delete(string gsid);
        int Delete(string gsid, Nullable<int> otherConnectionStringIndex);
        int Delete(EntityData.His.MedicalMaterialFull.MMGoodssortData entity);
        int Delete(EntityData.His.MedicalMaterialFull.MMGoodssortData entity, Nullable<int> otherConnectionStringIndex);
        void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData>list);
        void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData>list, Nullable<int> otherConnectionStringIndex);
        void Save(EntityData.His.MedicalMaterialFull.MMGoodssortData entity);
        void Save(EntityData.His.MedicalMaterialFull.MMGoodssortData entity, Nullable<int> otherConnectionStringIndex);
        void Save(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData>list);
        void Save(SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData>list, Nullable<int> otherConnectionStringIndex);
        /// <summary>
        /// GetAll has three shapes, each with a connection-index twin: no arguments, a bool
        /// isOrderBy with a string context, or a string orderBy with a string sqlText. The compiler
        /// picks by argument type. For example, GetAll(true, "x") binds to the bool form, while
        /// GetAll("a", "b") and GetAll("a", null) bind to the orderBy/sqlText form.
        /// </summary>
        SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData> GetAll();
        SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData> GetAll(Nullable<int> otherConnectionStringIndex);
        SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData> GetAll(bool isOrderBy, string context);
        SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData> GetAll(bool isOrderBy, string context, Nullable<int> otherConnectionStringIndex);
        SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData> GetAll(string orderBy, string sqlText);
        SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData> GetAll(string orderBy,string sqlText, Nullable<int> otherConnectionStringIndex);
        /// <summary>
        /// Get repeats the GetAll shapes with a leading whereClause string. Get(w, null, null)
        /// resolves to the orderBy/sqlText form because null cannot convert to bool.
        /// </summary>
        SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData> Get(string whereClause);
        SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData> Get(string whereClause, Nullable<int> otherConnectionStringIndex);
        SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData> Get(string whereClause, bool isOrderBy, string context);
        SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData> Get(string whereClause, bool isOrderBy, string context, Nullable<int> otherConnectionStringIndex);
        SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData> Get(string whereClause, string orderBy, string sqlText);
        SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMGoodssortData> Get(string whereClause,string orderBy, string sqlText,Nullable<int> otherConnectionStringIndex);
        /// <summary>
        /// GetByPrimaryKey(key, null) does not compile, because null fits both the
        /// Nullable&lt;int&gt; and the string second parameter. Write (int?)null or (string)null to
        /// choose one.
        /// </summary>
        EntityData.His.MedicalMaterialFull.MMGoodssortData GetByPrimaryKey(string gsid);
        EntityData.His.MedicalMaterialFull.MMGoodssortData GetByPrimaryKey(string gsid, Nullable<int> otherConnectionStringIndex);
        EntityData.His.MedicalMaterialFull.MMGoodssortData GetByPrimaryKey(string gsid, string sqlText);
        EntityData.His.MedicalMaterialFull.MMGoodssortData GetByPrimaryKey(string gsid, string sqlText,Nullable<int> otherConnectionStringIndex);
    }
}
