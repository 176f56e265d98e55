/*
 * Exposes insert, update, delete and lookup calls as a thin layer over LeaveHosRollFeeRules. Each
 * public method builds a new rules object, forwards its arguments unchanged and returns the rules
 * result as is. No state is shared between calls, so no call has to come first. Any exception,
 * including one from the rules constructor, is rethrown as LogonException carrying the original
 * message and the original exception as its inner exception.
 */
using System;
using BusinessRules.His.Inpatient;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Inpatient
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets an instance be used by reference across
    /// application-domain boundaries, so its calls run where the instance lives.
    /// </summary>
    public class LeaveHosRollFeeFacade : MarshalByRefObject
    {
        public LeaveHosRollFeeFacade()
        {
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                LeaveHosRollFeeRules rules = new LeaveHosRollFeeRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Every failure comes out as LogonException whatever its cause, so callers must
                // read InnerException to tell one kind of error from another, and the original
                // stack trace stays on that inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                LeaveHosRollFeeRules rules = new LeaveHosRollFeeRules();
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                LeaveHosRollFeeRules rules = new LeaveHosRollFeeRules();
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
                LeaveHosRollFeeRules rules = new LeaveHosRollFeeRules();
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
            // The static type of the argument fixes the overload at compile time: an ArrayList
            // variable reaches this method, the same list typed as object reaches
            // FindByPrimaryKey(object), and a literal null picks this one because ArrayList is the
            // more specific type.
            try
            {
                LeaveHosRollFeeRules rules = new LeaveHosRollFeeRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询全部数据
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                LeaveHosRollFeeRules rules = new LeaveHosRollFeeRules();
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 根据住院流水号查询
        /// </summary>
        /// <param name="strInHosID"></param>
        /// <returns></returns>
        public DataSet FindByInHosID(string strInHosID)
        {
            // strInHosID goes to the rules layer unmodified; the facade does not trim it or check
            // it for null or empty.
            try
            {
                LeaveHosRollFeeRules rules = new LeaveHosRollFeeRules();
                return rules.FindByInHosID(strInHosID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }

}
