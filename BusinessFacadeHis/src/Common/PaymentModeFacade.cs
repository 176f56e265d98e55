/*
 * Gives callers insert, update, delete and lookup calls for records held in DataSets, backed by
 * PaymentModeRules. Each method builds its own rules object, forwards the argument as received and
 * returns the result directly. The class holds no state, so calls need no order. Every failure
 * below is caught and rethrown as LogonException, with the original message and the original
 * exception as InnerException. Deriving from MarshalByRefObject allows an instance to be reached
 * through a proxy across application domains.
 */
using System;
using System.Data;

using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// 系统支付方式
    /// </summary>
    public class PaymentModeFacade : MarshalByRefObject
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public PaymentModeFacade()
        {

        }
        /// <summary>
        /// 新增记录
        /// </summary>
        /// <param name="entityData">实体数据对象</param>
        public void insertEntity(DataSet entityData)
        {
            // The DataSet is forwarded as received. A null or empty DataSet is not checked here
            // and reaches PaymentModeRules as it is.
            try
            {
                PaymentModeRules paymentModeRules = new PaymentModeRules();
                paymentModeRules.insertEntity(entityData);
            }
            catch (Exception ex)
            {

                // Rethrowing with ex.Message and ex as the inner exception keeps the text and
                // stack trace of the first failure. Even so, every kind of failure, argument
                // errors included, reaches the caller as LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="entityData">实体数据对象</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                PaymentModeRules paymentModeRules = new PaymentModeRules();
                paymentModeRules.updateEntity(entityData);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="entityData">实体数据对象</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                PaymentModeRules paymentModeRules = new PaymentModeRules();
                paymentModeRules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 通过主键字段返回一条记录
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                PaymentModeRules paymentModeRules = new PaymentModeRules();
                return paymentModeRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找有效的支付方式
        /// </summary>
        /// <returns>返回所有的支付方式</returns>
        public DataSet FindAll()
        {
            try
            {
                PaymentModeRules paymentModeRules = new PaymentModeRules();
                // The returned DataSet is the same object the rules produced. This layer neither
                // filters nor copies it.
                return paymentModeRules.FindAll();
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
