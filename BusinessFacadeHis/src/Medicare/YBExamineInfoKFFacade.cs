/*
 * Passes insert, update, delete and lookup requests from callers straight through to
 * YBExamineInfoKFRules and does no data work itself. Each method builds its own rules object,
 * makes one call and returns that call's result unchanged. The facade therefore keeps no state,
 * and its methods can be called in any order. Any exception from creating the rules object or from
 * the call is rethrown as Sylatro.ExceptionManagement.LogonException, holding the original message
 * and exception.
 */
using BusinessRules.His.Medicare;
using System;
using System.Collections;
using System.Data;

namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets a client in another AppDomain or remoting context hold
    /// a proxy to this facade. Each call then runs where the instance lives.
    /// </summary>
    public class YBExamineInfoKFFacade : MarshalByRefObject
    {
        #region 医保检查申请
        /// <summary>
        /// 新增医保检验申请
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // A fresh rules instance per call means nothing held by a rules object carries
                // over from one request to the next.
                YBExamineInfoKFRules rule = new YBExamineInfoKFRules();
                rule.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Every exception type collapses to LogonException. For example, an
                // InvalidCastException with message M reaches the caller as a LogonException whose
                // Message is M and whose InnerException is the InvalidCastException.
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 修改医保检验申请信息
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {

            try
            {
                YBExamineInfoKFRules rule = new YBExamineInfoKFRules();
                rule.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }
        /// <summary>
        /// 删除医保检验申请
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                YBExamineInfoKFRules rule = new YBExamineInfoKFRules();
                rule.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }
        /// <summary>
        ///  根据主键查询
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                YBExamineInfoKFRules rule = new YBExamineInfoKFRules();
                return rule.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }

        /// <summary>
        /// 根据主键查询
        /// </summary>
        /// <param name="KeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                // This overload is chosen when the argument's static type is ArrayList. The same
                // list held in an object variable would bind to the Object overload above and
                // reach the rules' object-typed lookup instead.
                YBExamineInfoKFRules rule = new YBExamineInfoKFRules();
                return rule.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw (new Sylatro.ExceptionManagement.LogonException(ex.Message, ex));
            }
        }
        /// <summary>
        /// 查询所有数据
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                YBExamineInfoKFRules rule = new YBExamineInfoKFRules();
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
                YBExamineInfoKFRules rule = new YBExamineInfoKFRules();
                // Taking no arguments, this overload is distinct from deleteEntity(DataSet), and a
                // call without a DataSet always lands here.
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
