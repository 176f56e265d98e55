/*
 * Passes write and lookup calls for records held in DataSets to OperationModRecordRules. Each
 * method creates a new rules object, forwards its arguments unchanged and returns any result
 * directly. No fields are kept, so calls share no state and need no particular order. Every
 * exception from the rules layer is rethrown as LogonException, which keeps the original message
 * and holds the original exception as InnerException. As a MarshalByRefObject, an instance can be
 * used through a proxy from another application domain.
 */
using System;
using System.Data;

using BusinessRules.His;
using BusinessRules.His.Doctor;
using BusinessFacade.His;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Doctor
{
    /// <summary>
    /// 描述医嘱：医生手术记录
    /// </summary>
    public class OperationModRecordFacade : MarshalByRefObject
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public OperationModRecordFacade()
        {

        }
        /// <summary>
        /// 新增数据
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData, DataSet OperationApplicationData)
        {
            // The two DataSets are forwarded in order, entityData first and then
            // OperationApplicationData. Both have the same type, so arguments swapped at the call
            // site would not be caught here.
            try
            {
                OperationModRecordRules operationModRecordRules = new OperationModRecordRules();
                operationModRecordRules.insertEntity(entityData, OperationApplicationData);
            }
            catch (Exception ex)
            {

                // The wrapped exception does not say which of the two DataSets caused the failure.
                // Only InnerException holds the original details.
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                OperationModRecordRules operationModRecordRules = new OperationModRecordRules();
                operationModRecordRules.updateEntity(entityData);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                OperationModRecordRules operationModRecordRules = new OperationModRecordRules();
                operationModRecordRules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过主键字段返回首先记录
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // The overload is chosen by the argument's static type. An argument typed as ArrayList
            // goes to the next overload; anything else, including a boxed int key, comes here.
            try
            {
                OperationModRecordRules operationModRecordRules = new OperationModRecordRules();
                return operationModRecordRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键查找数据
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                OperationModRecordRules operationModRecordRules = new OperationModRecordRules();
                return operationModRecordRules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// find all record set 
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            // Returns the full DataSet from the rules layer, with no paging or filtering done
            // here.
            try
            {
                OperationModRecordRules operationModRecordRules = new OperationModRecordRules();
                return operationModRecordRules.FindAll();
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// delete record using primary key 
        /// </summary>
        /// <param name="strKeyValue"></param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            // Deletes by key value rather than by DataSet rows, as deleteEntity does. The key is
            // forwarded unchecked, so a null key reaches the rules layer.
            try
            {
                OperationModRecordRules operationModRecordRules = new OperationModRecordRules();
                operationModRecordRules.DeleteByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
