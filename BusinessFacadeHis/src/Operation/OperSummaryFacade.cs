/*
 * Passes surgical-material summary operations to a new
 * BusinessRules.His.Operation.OperSummaryRules instance on each call: insert, update, delete,
 * lookup by one key or a list of keys, a full listing and a listing by type. The facade keeps
 * nothing between calls and enforces no order on them. Every method turns any exception, whether
 * from building the rules object or from the call, into a LogonException that carries the original
 * message and holds the original exception as its inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Operation
{
    /// <summary>
    /// As a MarshalByRefObject this class can be reached through a remoting proxy, and each call
    /// then runs on the side that owns the instance.
    /// </summary>
    public class OperSummaryFacade : MarshalByRefObject
    {
        public OperSummaryFacade()
        {
        }
        #region 数据操作

        #region 增加
        /// <summary>
        /// 增加手术物资操作
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                // Building the rules object inside the try means a failure in its constructor is
                // wrapped just like a failure of the call that follows.
                BusinessRules.His.Operation.OperSummaryRules Rules = new BusinessRules.His.Operation.OperSummaryRules();
                Rules.insertEntity(entityData);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 修改
        /// <summary>
        /// 更新手术物资操作
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {

            try
            {
                BusinessRules.His.Operation.OperSummaryRules Rules = new BusinessRules.His.Operation.OperSummaryRules();
                Rules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除手术物资操作
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.Operation.OperSummaryRules Rules = new BusinessRules.His.Operation.OperSummaryRules();
                Rules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 查询
        /// <summary>
        /// 按手术物资主键查询
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Operation.OperSummaryRules Rules = new BusinessRules.His.Operation.OperSummaryRules();
                return Rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按手术物资主键查询
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Operation.OperSummaryRules Rules = new BusinessRules.His.Operation.OperSummaryRules();
                // This overload is chosen only when the argument's static type is ArrayList. Any
                // other value, including an ArrayList typed as object, goes to the object
                // overload.
                return Rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询所有手术物资信息
        /// </summary>
        public System.Data.DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Operation.OperSummaryRules Rules = new BusinessRules.His.Operation.OperSummaryRules();
                return Rules.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// The TYPE string goes to the rules layer unchanged, with no trimming, null check or
        /// validation here. Failures are wrapped in the same way as in the other methods.
        /// </summary>
        public System.Data.DataSet FindAllByTYPE(string TYPE)
        {
            try
            {
                BusinessRules.His.Operation.OperSummaryRules Rules = new BusinessRules.His.Operation.OperSummaryRules();
                return Rules.FindAllByTYPE(TYPE);
            }
            catch (Exception e)
            {
                // Callers that catch LogonException receive every failure from this query this
                // way, and the original exception sits in InnerException.
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        #endregion
    }
}
