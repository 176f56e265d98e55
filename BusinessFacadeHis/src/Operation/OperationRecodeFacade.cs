/*
 * Passes DataSet inserts, updates and deletes, as well as lookups by primary key or of the whole
 * table, to a new OperationRecodeRules object per call and returns the rules layer's results
 * unchanged. No fields are kept, so calls are independent and can come in any order. Every failure
 * is rethrown as a LogonException whose inner exception is the original, and MarshalByRefObject
 * lets a remote caller use an instance by reference.
 */
using System;
using System.Data;
using System.Collections;
using EntityData.His.Operation;
using BusinessRules.His.Operation;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using System.Transactions;



namespace BusinessFacade.His.Operation
{
    /// <summary>
    /// 说明:Facade	
    /// 创建日期：2011-4-12
    /// </summary>
    public class OperationRecodeFacade : System.MarshalByRefObject
    {
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="entityData">DataSet</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // A fresh rules object per call means no state from an earlier call can affect
                // this insert.
                OperationRecodeRules rules = new BusinessRules.His.Operation.OperationRecodeRules();
                rules.insertEntity(entityData);
            }
            catch (Exception e)
            {
                // Wrapping keeps the original exception reachable through InnerException, while
                // callers only need to catch LogonException.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entityData">DataSet</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                OperationRecodeRules rules = new BusinessRules.His.Operation.OperationRecodeRules();
                // Update and delete follow the same pattern as insert, and the DataSet goes
                // through without being inspected here.
                rules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entityData">DataSet</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                OperationRecodeRules rules = new BusinessRules.His.Operation.OperationRecodeRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更据主键值查询数据
        /// </summary>
        /// <param name="strKeyValue">主键值，如果为组合主键值，用逗号隔开（其中字符串类型的用单引号引上）</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                OperationRecodeRules rules = new BusinessRules.His.Operation.OperationRecodeRules();
                // The Object key is read by the rules class, so a composite key written as 5,'ABC'
                // reaches it as is.
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更据主键值查询数据
        /// </summary>
        /// <param name="KeyValue">键值集合</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                OperationRecodeRules rules = new BusinessRules.His.Operation.OperationRecodeRules();
                // The list form hands over key parts as separate items instead of one comma-joined
                // string.
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询实体中所有数据(危险方法，数据量大的时候慎用)
        /// </summary>
        /// <returns>数据集</returns>
        public DataSet FindAll()
        {
            try
            {
                OperationRecodeRules rules = new BusinessRules.His.Operation.OperationRecodeRules();
                // The whole DataSet from the rules layer is returned, and nothing in the facade
                // pages or limits it.
                return rules.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
