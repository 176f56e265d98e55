/*
 * Exposes insert, update, delete and lookup operations on DataSets by handing each call to a new
 * YBMedicineInfoKFRules object and returning its result unchanged. The facade keeps no fields, so
 * calls share no state here and need no particular order. Every method turns any exception from
 * the rules layer into a LogonException that keeps the original message and carries the original
 * exception as its inner exception. Deriving from MarshalByRefObject lets a caller in another
 * application domain use an instance by reference instead of receiving a copy.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Medicare;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using System.Transactions;



namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// 说明:Facade	
    /// 创建日期：2011-8-26
    /// </summary>
    public class YBMedicineInfoKFFacade : System.MarshalByRefObject
    {
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="entityData">DataSet</param>
        public void insertEntity(DataSet entityData)
        {
            // Each method below has the same try/catch shape: the work happens inside the try, and
            // the catch only changes the exception type.
            try
            {
                // A new rules object is made on every call, so nothing carries over from one call
                // to the next.
                YBMedicineInfoKFRules rules = new BusinessRules.His.Medicare.YBMedicineInfoKFRules();
                rules.insertEntity(entityData);
            }
            catch (Exception e)
            {
                // Passing e as the inner exception keeps the original type and stack trace
                // reachable through InnerException, while the caller only ever sees LogonException
                // from this method.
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
                YBMedicineInfoKFRules rules = new BusinessRules.His.Medicare.YBMedicineInfoKFRules();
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
                YBMedicineInfoKFRules rules = new BusinessRules.His.Medicare.YBMedicineInfoKFRules();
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
                YBMedicineInfoKFRules rules = new BusinessRules.His.Medicare.YBMedicineInfoKFRules();
                // The key goes through as a plain Object, so the rules class reads its form, for
                // example a composite such as 5,'ABC'.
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
                YBMedicineInfoKFRules rules = new BusinessRules.His.Medicare.YBMedicineInfoKFRules();
                // This overload takes the key parts as separate list items rather than one
                // formatted string, and the rules class matches them to columns.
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
                YBMedicineInfoKFRules rules = new BusinessRules.His.Medicare.YBMedicineInfoKFRules();
                // The DataSet built by the rules layer is returned as is, and nothing here limits
                // its size.
                return rules.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void deleteEntity()
        {
            try
            {
                YBMedicineInfoKFRules rules = new BusinessRules.His.Medicare.YBMedicineInfoKFRules();
                // With no argument, which rows are removed is decided entirely inside
                // YBMedicineInfoKFRules.deleteEntity().
                rules.deleteEntity();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
