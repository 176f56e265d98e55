/*
 * Declares the operations for IBalanceInfodetailData rows, which are identified by an int
 * medicaretype followed by the strings balanceid, medtype and detailid. Insert, Update, Delete,
 * Save and each query shape have a twin that takes a nullable int otherConnectionStringIndex. The
 * write operations accept one entity or an EntityList. Two members break that pattern:
 * DeleteInfoDetail, which takes only two of the key values, and GetBalanceTotal, which returns a
 * DataSet filtered by a date range.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.Medicare;

namespace IBusinessRules.His.Medicare
{
    /// <summary>
    /// The public members of BusinessRules.His.Medicare.IBalanceInfodetailRules.
    /// </summary>
    public interface IIBalanceInfodetailRules
    {
        /// <summary>
        /// A single insert returns an int, while the list forms return void.
        /// </summary>
        int Insert(IBalanceInfodetailData entity);
        int Insert(IBalanceInfodetailData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<IBalanceInfodetailData> list);
        void Insert(EntityList<IBalanceInfodetailData> list, int? otherConnectionStringIndex);
        int Update(IBalanceInfodetailData entity);
        int Update(IBalanceInfodetailData entity, int? otherConnectionStringIndex);
        void Update(EntityList<IBalanceInfodetailData> list);
        void Update(EntityList<IBalanceInfodetailData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// The key order is medicaretype, balanceid, medtype, detailid, and GetByPrimaryKey takes
        /// the values in the same order. The three string parts can be swapped without a compile
        /// error.
        /// </summary>
        int Delete(int medicaretype, string balanceid, string medtype, string detailid);
        int Delete(int medicaretype, string balanceid, string medtype, string detailid, int? otherConnectionStringIndex);
        int Delete(IBalanceInfodetailData entity);
        int Delete(IBalanceInfodetailData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<IBalanceInfodetailData> list);
        /// <summary>
        /// Takes only balanceId and medtype, with no medicaretype or detailid. It is declared
        /// between the two list Delete overloads and has no int? form.
        /// </summary>
        void DeleteInfoDetail(string balanceId, string medtype);
        void Delete(EntityList<IBalanceInfodetailData> list, int? otherConnectionStringIndex);
        void Save(IBalanceInfodetailData entity);
        void Save(IBalanceInfodetailData entity, int? otherConnectionStringIndex);
        void Save(EntityList<IBalanceInfodetailData> list);
        void Save(EntityList<IBalanceInfodetailData> list, int? otherConnectionStringIndex);
        EntityList<IBalanceInfodetailData> GetAll();
        EntityList<IBalanceInfodetailData> GetAll(int? otherConnectionStringIndex);
        /// <summary>
        /// Ordering uses either a bool isOrderBy with context or a string orderBy with sqlText. The
        /// type of the first argument selects the overload.
        /// </summary>
        EntityList<IBalanceInfodetailData> GetAll(bool isOrderBy, string context);
        EntityList<IBalanceInfodetailData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<IBalanceInfodetailData> GetAll(string orderBy, string sqlText);
        EntityList<IBalanceInfodetailData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// whereClause is raw filter text supplied by the caller.
        /// </summary>
        EntityList<IBalanceInfodetailData> Get(string whereClause);
        EntityList<IBalanceInfodetailData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<IBalanceInfodetailData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<IBalanceInfodetailData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<IBalanceInfodetailData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<IBalanceInfodetailData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        IBalanceInfodetailData GetByPrimaryKey(int medicaretype, string balanceid, string medtype, string detailid);
        IBalanceInfodetailData GetByPrimaryKey(int medicaretype, string balanceid, string medtype, string detailid, int? otherConnectionStringIndex);
        /// <summary>
        /// Adds a sqlText string after the four key values. The int? twin below keeps the same
        /// order.
        /// </summary>
        IBalanceInfodetailData GetByPrimaryKey(int medicaretype, string balanceid, string medtype, string detailid, string sqlText);
        IBalanceInfodetailData GetByPrimaryKey(int medicaretype, string balanceid, string medtype, string detailid, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// Returns a DataSet rather than entities. It takes the strings whereClause, Sbbh and
        /// QSType plus start and end DateTime values. DateTime cannot be null, so both bounds must
        /// always be given, and there is no int? overload.
        /// </summary>
        DataSet GetBalanceTotal(string whereClause, string Sbbh, string QSType, DateTime dtStartDate, DateTime dtEndDate);
    }
}
