/*
 * Passes drug-change record operations to a new
 * BusinessRules.His.Pharmacy.LeechdomChangeRecordRules instance on each call: insert, update and
 * delete from a DataSet, and lookup by one key or a list of keys. The facade holds no state, so
 * calls can come in any order. Every method rethrows any exception as a LogonException that keeps
 * the original message and exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Pharmacy
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets this facade be used across a remoting boundary through
    /// a proxy.
    /// </summary>
    public class LeechdomChangeRecordFacade : MarshalByRefObject
    {
        public LeechdomChangeRecordFacade()
        {
        }
        #region 数据操作
        #region 增加
        /// <summary>
        /// 增加药品换药操作记录
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                // Construction of the rules object happens inside the try, so a failing
                // constructor is reported as LogonException too.
                BusinessRules.His.Pharmacy.LeechdomChangeRecordRules Rules = new BusinessRules.His.Pharmacy.LeechdomChangeRecordRules();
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
        /// 更新药品换药操作记录
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.Pharmacy.LeechdomChangeRecordRules Rules = new BusinessRules.His.Pharmacy.LeechdomChangeRecordRules();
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
        /// 删除药品换药操作记录
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.Pharmacy.LeechdomChangeRecordRules Rules = new BusinessRules.His.Pharmacy.LeechdomChangeRecordRules();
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
        /// 按药品换药主键查询
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Pharmacy.LeechdomChangeRecordRules Rules = new BusinessRules.His.Pharmacy.LeechdomChangeRecordRules();
                return Rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 按药品换药主键查询
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Pharmacy.LeechdomChangeRecordRules Rules = new BusinessRules.His.Pharmacy.LeechdomChangeRecordRules();
                // This overload is picked only when the argument's static type is ArrayList.
                // Otherwise the object overload receives the call.
                return Rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        #endregion
    }
}
