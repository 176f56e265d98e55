/*
 * Declares the data-access contract for MTendObstetricsData, keyed by one String tendid, with the
 * same member set as IMTendBabyRules. Each operation has a twin that takes a trailing int?
 * otherConnectionStringIndex. Writes accept one entity or an EntityList, and only the
 * single-entity Insert, Update and Delete return an int. Parameters use the System aliases String
 * and Boolean, which the using System directive brings in and which are the same types as string
 * and bool.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.MobileDoctor;

namespace IBusinessRules.His.MobileDoctor
{
    /// <summary>
    /// The public members of BusinessRules.His.MobileDoctor.MTendObstetricsRules.
    /// </summary>
    public interface IMTendObstetricsRules
    {
        int Insert(MTendObstetricsData entity);
        int Insert(MTendObstetricsData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<MTendObstetricsData> list);
        void Insert(EntityList<MTendObstetricsData> list, int? otherConnectionStringIndex);
        int Update(MTendObstetricsData entity);
        int Update(MTendObstetricsData entity, int? otherConnectionStringIndex);
        void Update(EntityList<MTendObstetricsData> list);
        void Update(EntityList<MTendObstetricsData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Delete is overloaded on the key, an entity and an EntityList. The key form lets a caller
        /// remove a record knowing only its tendid, with no MTendObstetricsData instance in hand.
        /// </summary>
        int Delete(String tendid);
        int Delete(String tendid, int? otherConnectionStringIndex);
        int Delete(MTendObstetricsData entity);
        int Delete(MTendObstetricsData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<MTendObstetricsData> list);
        void Delete(EntityList<MTendObstetricsData> list, int? otherConnectionStringIndex);
        void Save(MTendObstetricsData entity);
        void Save(MTendObstetricsData entity, int? otherConnectionStringIndex);
        void Save(EntityList<MTendObstetricsData> list);
        void Save(EntityList<MTendObstetricsData> list, int? otherConnectionStringIndex);
        EntityList<MTendObstetricsData> GetAll();
        EntityList<MTendObstetricsData> GetAll(int? otherConnectionStringIndex);
        EntityList<MTendObstetricsData> GetAll(Boolean isOrderBy, String context);
        EntityList<MTendObstetricsData> GetAll(Boolean isOrderBy, String context, int? otherConnectionStringIndex);
        EntityList<MTendObstetricsData> GetAll(String orderBy, String sqlText);
        EntityList<MTendObstetricsData> GetAll(String orderBy, String sqlText, int? otherConnectionStringIndex);
        EntityList<MTendObstetricsData> Get(String whereClause);
        EntityList<MTendObstetricsData> Get(String whereClause, int? otherConnectionStringIndex);
        /// <summary>
        /// With whereClause as the first argument, the second argument selects the form. A Boolean
        /// selects isOrderBy/context, and a String or a null selects orderBy/sqlText.
        /// </summary>
        EntityList<MTendObstetricsData> Get(String whereClause, Boolean isOrderBy, String context);
        EntityList<MTendObstetricsData> Get(String whereClause, Boolean isOrderBy, String context, int? otherConnectionStringIndex);
        EntityList<MTendObstetricsData> Get(String whereClause, String orderBy, String sqlText);
        EntityList<MTendObstetricsData> Get(String whereClause, String orderBy, String sqlText, int? otherConnectionStringIndex);
        MTendObstetricsData GetByPrimaryKey(String tendid);
        MTendObstetricsData GetByPrimaryKey(String tendid, int? otherConnectionStringIndex);
        /// <summary>
        /// A bare null as the second argument is ambiguous between sqlText and
        /// otherConnectionStringIndex and fails to compile, so pass a typed value.
        /// </summary>
        MTendObstetricsData GetByPrimaryKey(String tendid, string sqlText);
        MTendObstetricsData GetByPrimaryKey(String tendid, string sqlText, int? otherConnectionStringIndex);
    }
}
