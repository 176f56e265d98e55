/*
 * Manages operator invoice records and invoice-number lookups by forwarding each call to a new
 * BusinessRules.His.Common.OperatorInvoiceRules object and returning its result. Besides insert,
 * update, custom and full queries, it looks up invoices by start and end numbers, counts used or
 * unused invoices, and fetches an operator's current invoice data. Exceptions from the rules call
 * are rethrown as LogonException with the original message and exception. FindByCustom, FindAll,
 * InsertEntity and UpdateEntity construct the rules object before their try block, so an exception
 * from that constructor reaches the caller unwrapped.
 */
namespace BusinessFacade.His.Common
{
    using System;
    using System.Data;
    using Sylatro.ExceptionManagement;
    using EntityData.His.Common;
    /// <summary>
    /// 操作员发票业务逻辑门面.
    /// </summary>
    [Serializable]
    public class OperatorInvoiceFacade : MarshalByRefObject
    {
        public OperatorInvoiceFacade()
        {
        }
        #region 根据自定义字段查找
        /// <summary>
        /// strValue is typed object and forwarded unchanged, so any value, including null, reaches
        /// the rules query.
        /// </summary>
        public DataSet FindByCustom(object strValue)
        {
            BusinessRules.His.Common.OperatorInvoiceRules entityRules = new BusinessRules.His.Common.OperatorInvoiceRules();
            try
            {
                return entityRules.FindByCustom(strValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 查询
        /// <summary>
        /// 查询
        /// </summary>
        public DataSet FindAll()
        {
            BusinessRules.His.Common.OperatorInvoiceRules entityRules = new BusinessRules.His.Common.OperatorInvoiceRules();
            try
            {
                // FindAll takes no filter; all invoice records the rules query yields come back in
                // one DataSet.
                return entityRules.FindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
            #region 插入数据
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="EntityData">插入数据</param>
        public void InsertEntity(DataSet EntityData)
        {

            BusinessRules.His.Common.OperatorInvoiceRules entityRules = new BusinessRules.His.Common.OperatorInvoiceRules();
            try
            {
                // The method names here start with a capital letter, InsertEntity and
                // UpdateEntity, unlike the lower-case insertEntity in the other facades, so
                // callers moving between facades must match the case.
                entityRules.InsertEntity(EntityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
            #region 更新数据
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="EntityData">更新数据</param>
        public void UpdateEntity(DataSet EntityData)
        {
            BusinessRules.His.Common.OperatorInvoiceRules entityRules = new BusinessRules.His.Common.OperatorInvoiceRules();
            try
            {
                // The whole DataSet goes to UpdateEntity; nothing here checks whether it holds
                // changed rows.
                entityRules.UpdateEntity(EntityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 根据开始单据发票号和终止单据发票号查询
        /// <summary>
        /// 根据开始单据发票号和终止单据发票号查询
        /// </summary>
        /// <param name="BeginNumber">开始单据发票号</param>
        /// <param name="EndNumber">终止单据发票号</param>
        /// <param name="InvoiceType">发票类型</param>
        /// <returns>返回记录集</returns>
        public DataSet FindByBeginAndEnd(string BeginNumber, string EndNumber, string InvoiceType)
        {
            try
            {
                BusinessRules.His.Common.OperatorInvoiceRules entityRules = new BusinessRules.His.Common.OperatorInvoiceRules();
                // The begin and end numbers are strings, so any range test on them happens in the
                // rules layer; the facade checks neither their order nor their format.
                return entityRules.FindByBeginAndEnd(BeginNumber,EndNumber,InvoiceType);
            }
            catch (Exception ex)
            {
                // This method builds its rules object inside the try, so both construction and
                // call failures are wrapped here.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
                #region 查询操作员的发票使用数
        /// <summary>
        /// 查询操作员的发票使用数
        /// </summary>
        /// <param name="strInvoiceType">发票类型</param>
        /// <param name="strOperatorNo">操作员编号</param>
        public String GetSumUseInvoive(string strInvoiceType, string strOperatorNo)
        {
            try
            {
                BusinessRules.His.Common.OperatorInvoiceRules entityRules = new BusinessRules.His.Common.OperatorInvoiceRules();
                // This overload returns a String and the other returns a DataSet. The compiler
                // chooses between them by argument count, so adding or dropping strOperatorNo
                // changes the return type.
                return entityRules.GetSumUseInvoive(strInvoiceType, strOperatorNo);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 查询发票没有使用的记录数
        /// <summary>
        /// 查询发票没有使用的记录数
        /// </summary>
        /// <param name="strInvoiceType">发票类型</param>
        /// <returns>系统发票可继续使用的发票数</returns>
        public DataSet GetSumUseInvoive(string strInvoiceType)
        {
            try
            {
                BusinessRules.His.Common.OperatorInvoiceRules entityRules = new BusinessRules.His.Common.OperatorInvoiceRules();
                // Only the invoice type is forwarded, so at this layer the count is not limited to
                // any operator.
                return entityRules.GetSumUseInvoive(strInvoiceType);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 查询操作员的发票记录

        /// <summary>
        /// 根据发票类型和操作员ID查询操作员发票信息
        /// </summary>
        /// <param name="InvoiceType">发票类型</param>
        /// <param name="OperatorID">操作员Id</param>
        public DataSet GetCurTemporaryInvoiceNo(string InvoiceType, string OperatorID)
        {
            try
            {
                BusinessRules.His.Common.OperatorInvoiceRules entityRules = new BusinessRules.His.Common.OperatorInvoiceRules();
                // The type and the operator go through in that order; both are strings, so a
                // swapped call still compiles.
                return entityRules.GetCurTemporaryInvoiceNo(InvoiceType, OperatorID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 得到发票表记录
        /// <summary>
        /// 得到发票表记录
        /// </summary>
        /// <param name="strOperatorNo">操作员ID</param>
        /// <returns>查询操作符的发票信息记录集</returns>
        public DataSet GetDistinctOperatorInvoive(string strOperatorNo)
        {
            try
            {
                BusinessRules.His.Common.OperatorInvoiceRules entityRules = new BusinessRules.His.Common.OperatorInvoiceRules();
                // strOperatorNo is the only input, and the DataSet built by the rules layer is
                // returned as it is.
                return entityRules.GetDistinctOperatorInvoive(strOperatorNo);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        #region 根据开始单据发票号和终止单据发票号查询
        /// <summary>
        /// 根据开始单据发票号和终止单据发票号查询
        /// </summary>
        /// <param name="BeginNumber">开始单据发票号</param>
        /// <param name="EndNumber">终止单据发票号</param>
        /// <param name="InvoiceType">发票类型</param>
        /// <param name="operatorId">操作员ID</param>
        /// <returns>返回记录集</returns>
        public DataSet FindByBeginAndEnd(string BeginNumber, string EndNumber, string InvoiceType, string operatorId)
        {
            try
            {
                BusinessRules.His.Common.OperatorInvoiceRules entityRules = new BusinessRules.His.Common.OperatorInvoiceRules();
                // Adds operatorId after the three range arguments; the three-argument form above
                // passes no operator at all.
                return entityRules.FindByBeginAndEnd(BeginNumber, EndNumber, InvoiceType, operatorId);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
        #endregion
    }
}
