/*
 * Declares the writes and reads over EMsgtemplateData records, keyed by one string, templateid.
 * Every operation exists in a form without and a form with a trailing nullable int
 * otherConnectionStringIndex. Entity types are written with their full namespace throughout, and
 * the key is typed as System.String, which is the same type as string. No member goes beyond
 * insert, update, delete, save, GetAll, Get and GetByPrimaryKey.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace IBusinessRules.His.EMRPAD
{
    /// <summary>
    /// Contract implemented by EMsgtemplateRules: its public members, as the facades call them.
    /// </summary>
    public interface IEMsgtemplateRules
    {
        /// <summary>
        /// Single-entity Insert returns an int, while the list Insert returns void. Update and
        /// Delete are split the same way.
        /// </summary>
        int Insert(EntityData.His.EMRPAD.EMsgtemplateData entity);
        int Insert(EntityData.His.EMRPAD.EMsgtemplateData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<EntityData.His.EMRPAD.EMsgtemplateData> list);
        void Insert(EntityList<EntityData.His.EMRPAD.EMsgtemplateData> list, int? otherConnectionStringIndex);

        int Update(EntityData.His.EMRPAD.EMsgtemplateData entity);
        int Update(EntityData.His.EMRPAD.EMsgtemplateData entity, int? otherConnectionStringIndex);
        void Update(EntityList<EntityData.His.EMRPAD.EMsgtemplateData> list);
        void Update(EntityList<EntityData.His.EMRPAD.EMsgtemplateData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// The key parameter is declared as System.String, which the C# string keyword aliases.
        /// Callers pass an ordinary string templateid.
        /// </summary>
        int Delete(System.String templateid);
        int Delete(System.String templateid, int? otherConnectionStringIndex);
        int Delete(EntityData.His.EMRPAD.EMsgtemplateData entity);
        int Delete(EntityData.His.EMRPAD.EMsgtemplateData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<EntityData.His.EMRPAD.EMsgtemplateData> list);
        void Delete(EntityList<EntityData.His.EMRPAD.EMsgtemplateData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Save takes one entity or an EntityList and returns void in both forms, unlike Insert and
        /// Update, whose entity forms return int.
        /// </summary>
        void Save(EntityData.His.EMRPAD.EMsgtemplateData entity);
        void Save(EntityData.His.EMRPAD.EMsgtemplateData entity, int? otherConnectionStringIndex);
        void Save(EntityList<EntityData.His.EMRPAD.EMsgtemplateData> list);
        void Save(EntityList<EntityData.His.EMRPAD.EMsgtemplateData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// GetAll has a no-filter shape, an isOrderBy-plus-context shape and an
        /// orderBy-plus-sqlText shape. Each has a twin with the connection index.
        /// </summary>
        EntityList<EntityData.His.EMRPAD.EMsgtemplateData> GetAll();
        EntityList<EntityData.His.EMRPAD.EMsgtemplateData> GetAll(int? otherConnectionStringIndex);
        EntityList<EntityData.His.EMRPAD.EMsgtemplateData> GetAll(bool isOrderBy, string context);
        EntityList<EntityData.His.EMRPAD.EMsgtemplateData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EntityData.His.EMRPAD.EMsgtemplateData> GetAll(string orderBy, string sqlText);
        EntityList<EntityData.His.EMRPAD.EMsgtemplateData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Get adds a leading whereClause string to each of the three GetAll shapes.
        /// </summary>
        EntityList<EntityData.His.EMRPAD.EMsgtemplateData> Get(string whereClause);
        EntityList<EntityData.His.EMRPAD.EMsgtemplateData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<EntityData.His.EMRPAD.EMsgtemplateData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<EntityData.His.EMRPAD.EMsgtemplateData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<EntityData.His.EMRPAD.EMsgtemplateData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<EntityData.His.EMRPAD.EMsgtemplateData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// Returns one EMsgtemplateData, not a list. The sqlText forms take templateid followed by
        /// that string.
        /// </summary>
        EntityData.His.EMRPAD.EMsgtemplateData GetByPrimaryKey(System.String templateid);
        EntityData.His.EMRPAD.EMsgtemplateData GetByPrimaryKey(System.String templateid, int? otherConnectionStringIndex);
        EntityData.His.EMRPAD.EMsgtemplateData GetByPrimaryKey(System.String templateid, string sqlText);
        EntityData.His.EMRPAD.EMsgtemplateData GetByPrimaryKey(System.String templateid, string sqlText, int? otherConnectionStringIndex);
    }
}
