/*
 * Declares the contract for MTendRecordData, whose records are identified by the pair inhosid and
 * tendtime rather than a single id. It has the usual Insert, Update, Delete, Save, GetAll, Get and
 * GetByPrimaryKey families, each with an int? otherConnectionStringIndex twin. It also exposes
 * three queries that return an untyped System.Data DataSet. Those DataSet queries take their
 * filters as separate typed parameters and have no connection-index overload.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.MobileDoctor;

namespace IBusinessRules.His.MobileDoctor
{
    /// <summary>
    /// The public members of BusinessRules.His.MobileDoctor.MTendRecordRules.
    /// </summary>
    public interface IMTendRecordRules
    {
        int Insert(MTendRecordData entity);
        int Insert(MTendRecordData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<MTendRecordData> list);
        void Insert(EntityList<MTendRecordData> list, int? otherConnectionStringIndex);
        int Update(MTendRecordData entity);
        int Update(MTendRecordData entity, int? otherConnectionStringIndex);
        void Update(EntityList<MTendRecordData> list);
        void Update(EntityList<MTendRecordData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// Both key parts must be supplied; there is no overload that deletes by inhosid alone.
        /// </summary>
        int Delete(string inhosid, DateTime tendtime);
        int Delete(string inhosid, DateTime tendtime, int? otherConnectionStringIndex);
        int Delete(MTendRecordData entity);
        int Delete(MTendRecordData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<MTendRecordData> list);
        void Delete(EntityList<MTendRecordData> list, int? otherConnectionStringIndex);
        void Save(MTendRecordData entity);
        void Save(MTendRecordData entity, int? otherConnectionStringIndex);
        void Save(EntityList<MTendRecordData> list);
        void Save(EntityList<MTendRecordData> list, int? otherConnectionStringIndex);
        EntityList<MTendRecordData> GetAll();
        EntityList<MTendRecordData> GetAll(int? otherConnectionStringIndex);
        EntityList<MTendRecordData> GetAll(bool isOrderBy, string context);
        EntityList<MTendRecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<MTendRecordData> GetAll(string orderBy, string sqlText);
        EntityList<MTendRecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<MTendRecordData> Get(string whereClause);
        EntityList<MTendRecordData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<MTendRecordData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<MTendRecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<MTendRecordData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<MTendRecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        MTendRecordData GetByPrimaryKey(string inhosid, DateTime tendtime);
        MTendRecordData GetByPrimaryKey(string inhosid, DateTime tendtime, int? otherConnectionStringIndex);
        /// <summary>
        /// As with the other keyed lookups, a literal null after tendtime is ambiguous between
        /// sqlText and otherConnectionStringIndex and does not compile.
        /// </summary>
        MTendRecordData GetByPrimaryKey(string inhosid, DateTime tendtime, string sqlText);
        MTendRecordData GetByPrimaryKey(string inhosid, DateTime tendtime, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// TENDTYPE is an int here, while IMTendTotalRules.GetDataSet takes TENDTYPE as a string,
        /// so values passed between the two need converting. The second overload drops TENDTIME,
        /// and the two overloads are told apart by argument count alone.
        /// </summary>
        DataSet GetDataSet(string INHOSID, int INHOSTIMES, DateTime TENDTIME, int TENDTYPE);
        DataSet GetDataSet(string INHOSID, int INHOSTIMES, int TENDTYPE);
        /// <summary>
        /// Takes only INHOSID and INHOSTIMES, with no TENDTYPE or time parameter and no connection
        /// index.
        /// </summary>
        DataSet GetDataSetYCTW(string INHOSID, int INHOSTIMES);
    }
}
