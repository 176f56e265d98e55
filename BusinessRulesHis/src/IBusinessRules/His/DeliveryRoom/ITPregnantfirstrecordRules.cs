/*
 * Declares the contract for first pregnancy records identified by the pair diagnoseid and
 * outpatientid. Besides the standard paired members, it adds a lookup by diagnoseid alone and a
 * print-type update. Every member here has a form with a trailing int? otherConnectionStringIndex.
 * Repeat records in ITPregnantrepeatrecordRules are also keyed by diagnoseid, there paired with an
 * int repeaterid.
 */
using SystemFramework.NewCommon;
using EntityData.His.DeliveryRoom;

namespace IBusinessRules.His.DeliveryRoom
{
    /// <summary>
    /// Contract implemented by TPregnantfirstrecordRules: its public members, as the facades call them.
    /// </summary>
    public interface ITPregnantfirstrecordRules
    {
        /// <summary>
        /// Single-record Insert, Update and Delete return an int, while the EntityList forms and
        /// all Save forms return void.
        /// </summary>
        int Insert(TPregnantfirstrecordData entity);
        int Insert(TPregnantfirstrecordData entity,int? otherConnectionStringIndex);
        void Insert(EntityList<TPregnantfirstrecordData> list);
        void Insert(EntityList<TPregnantfirstrecordData> list,int? otherConnectionStringIndex);

        int Update(TPregnantfirstrecordData entity);
        int Update(TPregnantfirstrecordData entity,int? otherConnectionStringIndex);
        void Update(EntityList<TPregnantfirstrecordData> list);
        void Update(EntityList<TPregnantfirstrecordData> list,int? otherConnectionStringIndex);

        /// <summary>
        /// Both key parts are strings, so passing outpatientid before diagnoseid still compiles;
        /// the caller must keep the order diagnoseid first.
        /// </summary>
        int Delete(string diagnoseid,string outpatientid);
        int Delete(string diagnoseid,string outpatientid,int? otherConnectionStringIndex);
        int Delete(TPregnantfirstrecordData entity);
        int Delete(TPregnantfirstrecordData entity,int? otherConnectionStringIndex);
        void Delete(EntityList<TPregnantfirstrecordData> list);
        void Delete(EntityList<TPregnantfirstrecordData> list,int? otherConnectionStringIndex);

        void Save(TPregnantfirstrecordData entity);
        void Save(TPregnantfirstrecordData entity, int? otherConnectionStringIndex);
        void Save(EntityList<TPregnantfirstrecordData> list);
        void Save(EntityList<TPregnantfirstrecordData> list, int? otherConnectionStringIndex);

        EntityList<TPregnantfirstrecordData> GetAll();
        EntityList<TPregnantfirstrecordData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// The two-argument GetAll overloads differ only by whether the first argument is a bool or
        /// a string.
        /// </summary>
        EntityList<TPregnantfirstrecordData> GetAll(bool isOrderBy, string context);
        EntityList<TPregnantfirstrecordData> GetAll(bool isOrderBy, string context,int? otherConnectionStringIndex);
        EntityList<TPregnantfirstrecordData> GetAll(string orderBy,string sqlText);
        EntityList<TPregnantfirstrecordData> GetAll(string orderBy,string sqlText,int? otherConnectionStringIndex);

        EntityList<TPregnantfirstrecordData> Get(string whereClause);
        EntityList<TPregnantfirstrecordData> Get(string whereClause,int? otherConnectionStringIndex);
        EntityList<TPregnantfirstrecordData> Get(string whereClause,bool isOrderBy, string context);
        EntityList<TPregnantfirstrecordData> Get(string whereClause,bool isOrderBy, string context,int? otherConnectionStringIndex);
        EntityList<TPregnantfirstrecordData> Get(string whereClause,string orderBy,string sqlText);
        EntityList<TPregnantfirstrecordData> Get(string whereClause,string orderBy,string sqlText,int? otherConnectionStringIndex);

        /// <summary>
        /// GetByPrimaryKey keeps the same two-string order as Delete. With a null literal as the
        /// third argument, the int? and sqlText overloads are ambiguous.
        /// </summary>
        TPregnantfirstrecordData GetByPrimaryKey(string diagnoseid, string outpatientid);
        TPregnantfirstrecordData GetByPrimaryKey(string diagnoseid, string outpatientid,int? otherConnectionStringIndex);
        TPregnantfirstrecordData GetByPrimaryKey(string diagnoseid, string outpatientid,string sqlText);
        TPregnantfirstrecordData GetByPrimaryKey(string diagnoseid , string outpatientid ,string sqlText,int? otherConnectionStringIndex);

        /// <summary>
        /// GetByDiagnoseid returns a single record from diagnoseid alone, even though the key also
        /// includes outpatientid; the contract returns one record, not a list.
        /// </summary>
        TPregnantfirstrecordData GetByDiagnoseid(string diagonsisID);
        TPregnantfirstrecordData GetByDiagnoseid(string diagonsisID, int? otherConnectionStringIndex);

        /// <summary>
        /// UpdatePrintType takes only diagnoseID and returns an int, whereas the repeat-record
        /// version also needs a repeaterid.
        /// </summary>
        int UpdatePrintType(string diagnoseID);
        int UpdatePrintType(string diagnoseID, int? otherConnectionStringIndex);
    }
}
