/*
 * Specifies the operations for YBMTFeeDetailData. Each insert, update, delete, save, list query
 * and key lookup is declared with and without a trailing int? otherConnectionStringIndex.
 * InsertYBMTFeeDetail and ReturnYBMTFeeDetail each take an EntityList of fee details and an
 * EntityList of YBMTAccountDetailData and return int. GetFeeCountByOperatorID returns a DataSet,
 * with System imported for its DateTime parameters.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.Medicare;

namespace IBusinessRules.His.Medicare
{
    /// <summary>
    /// The public members of BusinessRules.His.Medicare.YBMTFeeDetailRules.
    /// </summary>
    public interface IYBMTFeeDetailRules
    {
        /// <summary>
        /// One-entity Insert returns int, while the list form on the line after the next returns
        /// void.
        /// </summary>
        int Insert(YBMTFeeDetailData entity);
        int Insert(YBMTFeeDetailData entity, int? otherConnectionStringIndex);
        void Insert(EntityList<YBMTFeeDetailData> list);
        void Insert(EntityList<YBMTFeeDetailData> list, int? otherConnectionStringIndex);
        int Update(YBMTFeeDetailData entity);
        int Update(YBMTFeeDetailData entity, int? otherConnectionStringIndex);
        void Update(EntityList<YBMTFeeDetailData> list);
        void Update(EntityList<YBMTFeeDetailData> list, int? otherConnectionStringIndex);
        /// <summary>
        /// This delete is keyed by the string mtfeedetailno, and the entity and EntityList
        /// overloads share the name.
        /// </summary>
        int Delete(string mtfeedetailno);
        int Delete(string mtfeedetailno, int? otherConnectionStringIndex);
        int Delete(YBMTFeeDetailData entity);
        int Delete(YBMTFeeDetailData entity, int? otherConnectionStringIndex);
        void Delete(EntityList<YBMTFeeDetailData> list);
        void Delete(EntityList<YBMTFeeDetailData> list, int? otherConnectionStringIndex);
        void Save(YBMTFeeDetailData entity);
        void Save(YBMTFeeDetailData entity, int? otherConnectionStringIndex);
        void Save(EntityList<YBMTFeeDetailData> list);
        void Save(EntityList<YBMTFeeDetailData> list, int? otherConnectionStringIndex);
        EntityList<YBMTFeeDetailData> GetAll();
        EntityList<YBMTFeeDetailData> GetAll(int? otherConnectionStringIndex);
        EntityList<YBMTFeeDetailData> GetAll(bool isOrderBy, string context);
        EntityList<YBMTFeeDetailData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<YBMTFeeDetailData> GetAll(string orderBy, string sqlText);
        EntityList<YBMTFeeDetailData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex);
        EntityList<YBMTFeeDetailData> Get(string whereClause);
        EntityList<YBMTFeeDetailData> Get(string whereClause, int? otherConnectionStringIndex);
        EntityList<YBMTFeeDetailData> Get(string whereClause, bool isOrderBy, string context);
        EntityList<YBMTFeeDetailData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex);
        EntityList<YBMTFeeDetailData> Get(string whereClause, string orderBy, string sqlText);
        EntityList<YBMTFeeDetailData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex);
        YBMTFeeDetailData GetByPrimaryKey(string mtfeedetailno);
        YBMTFeeDetailData GetByPrimaryKey(string mtfeedetailno, int? otherConnectionStringIndex);
        YBMTFeeDetailData GetByPrimaryKey(string mtfeedetailno, string sqlText);
        YBMTFeeDetailData GetByPrimaryKey(string mtfeedetailno, string sqlText, int? otherConnectionStringIndex);
        /// <summary>
        /// The parameter named entity is an EntityList, not a single record, and it is passed
        /// together with the account-detail list in one call.
        /// </summary>
        int InsertYBMTFeeDetail( EntityList<YBMTFeeDetailData> entity,EntityList<YBMTAccountDetailData> accountlist);
        /// <summary>
        /// This method has the same parameter types and order as InsertYBMTFeeDetail, so the two
        /// are told apart only by name; passing the lists in swapped order does not compile because
        /// their element types differ.
        /// </summary>
        int ReturnYBMTFeeDetail(EntityList<YBMTFeeDetailData> entity, EntityList<YBMTAccountDetailData> accountlist);
        /// <summary>
        /// OperatorID is a string and the two bounds are non-nullable DateTime values, so a full
        /// date range must be supplied; the result is a DataSet rather than an EntityList.
        /// </summary>
        System.Data.DataSet GetFeeCountByOperatorID(string OperatorID, DateTime Startdate, DateTime Enddate);
    }
}
