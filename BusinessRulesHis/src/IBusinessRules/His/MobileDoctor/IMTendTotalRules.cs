/*
 * Declares the contract for MTendTotalData records keyed by one string tenddetailid. Each Insert,
 * Update, Delete, Save, GetAll, Get and GetByPrimaryKey overload is paired with a form taking int?
 * otherConnectionStringIndex. Four extra members return a System.Data DataSet and take no
 * connection index. The GetDataSet overloads share INHOSID, CURRENTINHOSMARK and a trailing string
 * TENDTYPE, and add, in turn, nothing, a single TENDTIME, or a STATIME and ENDTIME pair with the
 * iscy flag.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.MobileDoctor;

namespace IBusinessRules.His.MobileDoctor
{
    /// <summary>
    /// The public members of BusinessRules.His.MobileDoctor.MTendTotalRules.
    /// </summary>
    public interface IMTendTotalRules
    {
        int Insert(MTendTotalData entity);
        int Insert(MTendTotalData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<MTendTotalData> list);
        void Insert(EntityList<MTendTotalData> list, int? otherConnectionStringIndex );
        int Update(MTendTotalData entity);
        int Update(MTendTotalData entity, int? otherConnectionStringIndex);
        void Update(EntityList<MTendTotalData> list);
        void Update(EntityList<MTendTotalData> list, int? otherConnectionStringIndex );
        /// <summary>
        /// Only the key is needed here; the entity and EntityList overloads below serve callers
        /// that already hold records.
        /// </summary>
        int Delete(string  tenddetailid);
        int Delete(string  tenddetailid, int? otherConnectionStringIndex);
        int Delete(MTendTotalData entity);
        int Delete(MTendTotalData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<MTendTotalData> list);
        void Delete(EntityList<MTendTotalData> list, int? otherConnectionStringIndex );
        void Save(MTendTotalData entity);
        void Save(MTendTotalData entity, int? otherConnectionStringIndex);
        void Save(EntityList<MTendTotalData> list);
        void Save(EntityList<MTendTotalData> list, int? otherConnectionStringIndex);
        EntityList<MTendTotalData> GetAll();
        EntityList<MTendTotalData> GetAll(int? otherConnectionStringIndex);
        EntityList<MTendTotalData> GetAll(bool isOrderBy, string context);
        EntityList<MTendTotalData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<MTendTotalData> GetAll(string orderBy, string sqlText);
        EntityList<MTendTotalData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<MTendTotalData> Get(string  whereClause);
        EntityList<MTendTotalData> Get(string  whereClause, int? otherConnectionStringIndex);
        EntityList<MTendTotalData> Get(string  whereClause, bool isOrderBy, string context);
        EntityList<MTendTotalData> Get(string  whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<MTendTotalData> Get(string  whereClause, string orderBy, string sqlText);
        EntityList<MTendTotalData> Get(string  whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        MTendTotalData GetByPrimaryKey(string tenddetailid);
        MTendTotalData GetByPrimaryKey(string tenddetailid, int? otherConnectionStringIndex);
        MTendTotalData GetByPrimaryKey(string tenddetailid, string sqlText);
        MTendTotalData GetByPrimaryKey(string tenddetailid, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// TENDTYPE is a string in all three overloads, unlike the int TENDTYPE of
        /// IMTendRecordRules.GetDataSet. CURRENTINHOSMARK sits where that interface takes
        /// INHOSTIMES, so the two argument lists are not interchangeable.
        /// </summary>
        DataSet GetDataSet(string INHOSID, int CURRENTINHOSMARK, string TENDTYPE);
        DataSet GetDataSet(string INHOSID, int CURRENTINHOSMARK, DateTime TENDTIME, string TENDTYPE);
        DataSet GetDataSet(string INHOSID, int CURRENTINHOSMARK, DateTime STATIME,DateTime ENDTIME, bool iscy,string TENDTYPE);
        /// <summary>
        /// Apart from GetAll(), this is the only member with no parameters; it takes no patient,
        /// time or connection argument.
        /// </summary>
        DataSet GetTENDTIME();
    }
}
