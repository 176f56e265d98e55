/*
 * Exposes insurance item data to remote callers by passing each call to a new
 * BusinessRules.His.Medicare.MIItemZLRules instance: insert, update and delete from a DataSet,
 * lookup by one key or a list of keys, a full listing, and a pay-rate lookup. The facade holds no
 * state of its own, so the calls can be made in any order and need no setup between them. Every
 * method wraps its call in a try block. Any failure is rethrown as a LogonException that keeps the
 * original message and holds the original exception as its inner exception, so callers see one
 * exception type whatever went wrong.
 */
using System;    
using Sylatro.ExceptionManagement;
using System.Collections;
using System.Data;

namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets a remoting client hold a proxy to an instance in
    /// another application domain, and each call then runs where the object lives.
    /// </summary>
    public class MIItemZLFacade : MarshalByRefObject
    {
        public MIItemZLFacade()
        {
        }
        #region 数据操作

        #region 增加
        /// <summary>
        /// 增加医保物资操作
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                // The rules object is built inside the try, so a failure while constructing it is
                // wrapped the same way as a failure in the call itself.
                BusinessRules.His.Medicare.MIItemZLRules Rules = new BusinessRules.His.Medicare.MIItemZLRules();
                Rules.insertEntity(entityData);
            }
            catch (Exception e)
            {
                // The wrapper keeps only the message and the inner exception, so code that needs
                // the original type or stack trace must read InnerException.
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 修改
        /// <summary>
        /// 更新医保物资操作
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.Medicare.MIItemZLRules Rules = new BusinessRules.His.Medicare.MIItemZLRules();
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
        /// 删除医保物资操作
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                BusinessRules.His.Medicare.MIItemZLRules Rules = new BusinessRules.His.Medicare.MIItemZLRules();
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
        /// 按医保物资主键查询
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Medicare.MIItemZLRules Rules = new BusinessRules.His.Medicare.MIItemZLRules();
                return Rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 按医保物资主键查询
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Medicare.MIItemZLRules Rules = new BusinessRules.His.Medicare.MIItemZLRules();
                // The compiler picks this overload when the argument's static type is ArrayList.
                // An ArrayList held in a variable typed object goes to the object overload above
                // instead.
                return Rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 浏览 FindAll 
        /// <summary>
        /// 获得所有医保物资信息
        /// </summary>
        public System.Data.DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Medicare.MIItemZLRules Rules = new BusinessRules.His.Medicare.MIItemZLRules();
                return Rules.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 自定义函数

        /// <summary>
        /// 获得自付比例
        /// </summary>
        /// <param name="ItemID">医保物资ID</param>
        public double GetPayRate(string ItemID)
        {
            try
            {
                BusinessRules.His.Medicare.MIItemZLRules Rules = new BusinessRules.His.Medicare.MIItemZLRules();
                // The rate comes back exactly as the rules layer computes it, with no rounding or
                // range check here.
                return Rules.GetPayRate(ItemID);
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
