/*
 * Passes inserts, updates, deletes and primary-key lookups through to YBChargeTypeInfoRules, using
 * one fresh rules object per call. Arguments and results move across unchanged. Any exception is
 * rethrown as LogonException holding the original as its inner exception, so callers see one
 * exception type from every method.
 */
using System;
using BusinessRules.His.Medicare;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// As a MarshalByRefObject the facade can be called by reference from another application
    /// domain; it holds no fields, so concurrent calls share no state here.
    /// </summary>
    public class YBChargeTypeInfoFacade : MarshalByRefObject
    {
        public YBChargeTypeInfoFacade()
        {
        }
        /// <summary>
        /// 添加医保收费类别信息
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                YBChargeTypeInfoRules rules = new YBChargeTypeInfoRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新医保收费类别信息
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                YBChargeTypeInfoRules rules = new YBChargeTypeInfoRules();
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除医保收费类别信息
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                YBChargeTypeInfoRules rules = new YBChargeTypeInfoRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键查询数据
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                YBChargeTypeInfoRules rules = new YBChargeTypeInfoRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键查询数据
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // The static type of the argument decides which FindByPrimaryKey runs: an
            // ArrayList-typed value or a literal null lands here, and anything typed as object
            // goes to the other overload.
            try
            {
                YBChargeTypeInfoRules rules = new YBChargeTypeInfoRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        ///删除收费系统类别( 谨慎使用, 与系统需对应, 新增类别必须在HIS新增类别同步处理
        /// </summary>
        public void deleteEntity()
        {
            // The parameterless deleteEntity hands the rules layer no rows or keys, so nothing
            // from the caller limits what it deletes; deleteEntity(DataSet) is the overload that
            // passes data along.
            try
            {
                YBChargeTypeInfoRules rules = new YBChargeTypeInfoRules();
                rules.deleteEntity();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
