/*
 * Declares the contract for repeat pregnancy records keyed by the pair diagnoseid (string) and
 * repeaterid (Int32). Besides the standard paired members, it adds a print-type update and a Const
 * call taking diagnoseID alone. SystemFramework.NewCommon and the entity namespace are imported
 * under the aliases Base and Data, so types are written as Base.EntityList and
 * Data.TPregnantrepeatrecordData. Every member has a form with a trailing int?
 * otherConnectionStringIndex.
 */
using System;
using Base = SystemFramework.NewCommon;
using Data = EntityData.His.DeliveryRoom;

namespace IBusinessRules.His.DeliveryRoom
{
    /// <summary>
    /// Contract implemented by TPregnantrepeatrecordRules: its public members, as the facades call them.
    /// </summary>
    public interface ITPregnantrepeatrecordRules
    {
        /// <summary>
        /// Single-record Insert and Update return an int, while the Base.EntityList forms return
        /// void.
        /// </summary>
        int Insert(Data.TPregnantrepeatrecordData entity);
        int Insert(Data.TPregnantrepeatrecordData entity, int? otherConnectionStringIndex);
        void Insert(Base.EntityList<Data.TPregnantrepeatrecordData> list);
        void Insert(Base.EntityList<Data.TPregnantrepeatrecordData> list, int? otherConnectionStringIndex);

        int Update(Data.TPregnantrepeatrecordData entity);
        int Update(Data.TPregnantrepeatrecordData entity, int? otherConnectionStringIndex);
        void Update(Base.EntityList<Data.TPregnantrepeatrecordData> list);
        void Update(Base.EntityList<Data.TPregnantrepeatrecordData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// UpdatePrintType needs both key parts here, whereas the first-record contract's version
        /// takes diagnoseID alone.
        /// </summary>
        int UpdatePrintType(string Diagnoseid, Int32 Repeaterid);
        int UpdatePrintType(string Diagnoseid, Int32 Repeaterid, int? otherConnectionStringIndex);

        /// <summary>
        /// Int32 is the same type as int, so repeaterid cannot be null and both key parts must
        /// always be supplied.
        /// </summary>
        int Delete(string diagnoseid, Int32 repeaterid);
        int Delete(string diagnoseid, Int32 repeaterid, int? otherConnectionStringIndex);
        int Delete(Data.TPregnantrepeatrecordData entity);
        int Delete(Data.TPregnantrepeatrecordData entity, int? otherConnectionStringIndex);
        void Delete(Base.EntityList<Data.TPregnantrepeatrecordData> list);
        void Delete(Base.EntityList<Data.TPregnantrepeatrecordData> list, int? otherConnectionStringIndex);

        /// <summary>
        /// Const takes diagnoseID only, without a repeaterid, and returns an int; like the other
        /// members, it has a connection-index form.
        /// </summary>
        int Const(string diagnoseID);
        int Const(string diagnoseID, int? otherConnectionStringIndex);

        /// <summary>
        /// Save returns void in both single and list forms, so unlike Insert it gives the caller no
        /// int result.
        /// </summary>
        void Save(Data.TPregnantrepeatrecordData entity);
        void Save(Data.TPregnantrepeatrecordData entity, int? otherConnectionStringIndex);
        void Save(Base.EntityList<Data.TPregnantrepeatrecordData> list);
        void Save(Base.EntityList<Data.TPregnantrepeatrecordData> list, int? otherConnectionStringIndex);

        Base.EntityList<Data.TPregnantrepeatrecordData> GetAll();
        Base.EntityList<Data.TPregnantrepeatrecordData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// The two-argument GetAll overloads differ only by whether the first argument is a bool or
        /// a string.
        /// </summary>
        Base.EntityList<Data.TPregnantrepeatrecordData> GetAll(bool isOrderBy, string context);
        Base.EntityList<Data.TPregnantrepeatrecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        Base.EntityList<Data.TPregnantrepeatrecordData> GetAll(string orderBy, string sqlText);
        Base.EntityList<Data.TPregnantrepeatrecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);

        Base.EntityList<Data.TPregnantrepeatrecordData> Get(string whereClause);
        Base.EntityList<Data.TPregnantrepeatrecordData> Get(string whereClause, int? otherConnectionStringIndex);
        Base.EntityList<Data.TPregnantrepeatrecordData> Get(string whereClause, bool isOrderBy, string context);
        Base.EntityList<Data.TPregnantrepeatrecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        Base.EntityList<Data.TPregnantrepeatrecordData> Get(string whereClause, string orderBy, string sqlText);
        Base.EntityList<Data.TPregnantrepeatrecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);

        /// <summary>
        /// With a null literal as the third argument, the int? and sqlText overloads are ambiguous,
        /// so cast the null to choose one.
        /// </summary>
        Data.TPregnantrepeatrecordData GetByPrimaryKey(string diagnoseid, Int32 repeaterid);
        Data.TPregnantrepeatrecordData GetByPrimaryKey(string diagnoseid, Int32 repeaterid, int? otherConnectionStringIndex);
        Data.TPregnantrepeatrecordData GetByPrimaryKey(string diagnoseid, Int32 repeaterid, string sqlText);
        Data.TPregnantrepeatrecordData GetByPrimaryKey(string diagnoseid, Int32 repeaterid, string sqlText, int? otherConnectionStringIndex);
    }
}
