/*
 * Relays inserts, updates, deletes and lookups on the data handled by YBMZSJGSRules, creating one
 * rules object per method call and returning its result unchanged. The class has no fields, so
 * calls are independent and need no particular order. Failures of any kind surface to callers only
 * as Sylatro.ExceptionManagement.LogonException, with the first exception kept inside.
 */
using BusinessRules.His.Medicare;
using System;
using System.Collections;
using System.Data;

namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// As a MarshalByRefObject, the facade can be reached through a remoting proxy rather than
    /// being copied to the caller.
    /// </summary>
    public class YBMZSJGSFacade : MarshalByRefObject
    {

        #region  医保门诊初始化函数
        /// <summary>
        /// 添加医保门诊数据中的数据
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // Building the rules object inside the try means a failure in its constructor is
                // wrapped in LogonException too, just like a failure in insertEntity.
                YBMZSJGSRules rule = new YBMZSJGSRules();
                rule.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }
        /// <summary>
        /// 修改医保门诊数据中的数据
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                YBMZSJGSRules rule = new YBMZSJGSRules();
                rule.updateEntity(entityData);

            }
            catch (Exception ex)
            {
                // The wrapped exception's Message equals the original one, so the text shown to
                // users stays the same while the type changes.
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 删除医保门诊数据中的数据
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                YBMZSJGSRules rule = new YBMZSJGSRules();
                rule.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }
        /// <summary>
        /// 根据住院号，根据住院次数，根据就诊次数，然后查询
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {   
                YBMZSJGSRules rule = new YBMZSJGSRules();
                // The key goes to the rules layer untouched, and a null key is not stopped here.
                return rule.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }
        /// <summary>
        /// 根据多种条件查询
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                YBMZSJGSRules rule = new YBMZSJGSRules();
                // Chosen over the Object overload only when the caller's argument is statically an
                // ArrayList.
                return rule.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 查询出所有数据
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                YBMZSJGSRules rule = new YBMZSJGSRules();
                return rule.FindAll();
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 清空临时表
        /// </summary>
        public void deleteEntity()
        {
            try
            {
                YBMZSJGSRules rule = new YBMZSJGSRules();
                // This overload is told apart from deleteEntity(DataSet) by taking no arguments,
                // so nothing from the caller narrows what the rules call acts on.
                rule.deleteEntity();
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }
        #endregion
    }
}
