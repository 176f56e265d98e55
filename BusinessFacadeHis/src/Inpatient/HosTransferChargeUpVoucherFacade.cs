/*
 * Passes inpatient bill voucher operations from callers straight through to
 * HosTransferChargeUpVoucherRules. Insert, update and delete each take a DataSet, two lookups
 * fetch records by a single key or by a list of keys, and one query returns statistics for a time
 * window. Every method builds a new rules object for its own call, so no state is shared between
 * calls and they may be made in any order. Any exception raised inside is rethrown as
 * LogonException with the same message, and the original exception is kept as its inner exception.
 */
using System;
using System.Collections;
using System.Data;
using SystemFramework;
using SystemFramework.NewCommon;
using BusinessRules.His.Inpatient;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Inpatient
{
	/// <summary>
	/// Deriving from MarshalByRefObject lets a caller in another application domain use an instance
	/// through a proxy reference instead of receiving a copy.
	/// </summary>
	public class HosTransferChargeUpVoucherFacade : MarshalByRefObject
	{
        public HosTransferChargeUpVoucherFacade() { }


        #region add
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // No checks are made here: the DataSet, even a null or empty one, reaches the
                // rules object exactly as received.
                HosTransferChargeUpVoucherRules rules = new HosTransferChargeUpVoucherRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region update
        public void updateEntity(DataSet entityData)
        {
            try
            {
                HosTransferChargeUpVoucherRules rules = new HosTransferChargeUpVoucherRules();
                // Update gets the same unexamined pass-through as insert, so the rows to change
                // must already be set up in the DataSet by the caller.
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region delete
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                HosTransferChargeUpVoucherRules rules = new HosTransferChargeUpVoucherRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 查询住院票据流水记录
        /// </summary>
        /// <param name="strKeyValue">住院票据号码</param>
        public DataSet FindByPrimaryKey(object strKeyValue) 
        {
            try
            {
                // The key is typed object, so any value reaches the rules lookup unchecked, and
                // the resulting DataSet is returned as is.
                HosTransferChargeUpVoucherRules rules = new HosTransferChargeUpVoucherRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询住院票据流水记录
        /// </summary>
        /// <param name="KeyValue">多个主键的数组，主键顺序要和数据库里面的排列顺序一致</param>
        public DataSet FindByPrimaryKey(ArrayList KeyValue) 
        {
            try
            {
                // Nothing here reorders, counts or validates the list; it reaches the rules lookup
                // exactly as the caller built it.
                HosTransferChargeUpVoucherRules rules = new HosTransferChargeUpVoucherRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 住院票据统计查询
        /// </summary>
        public DataSet HosTransferChargeUpVoucher(DateTime StartTime, DateTime EndTime, int Type, string OperatorID, decimal inHosChargeStatic)
        {
            try
            {
                // The five arguments are passed through unchanged and in the same order; the time
                // range, the Type code and the decimal inHosChargeStatic are not examined at this
                // layer.
                HosTransferChargeUpVoucherRules rules = new HosTransferChargeUpVoucherRules();
                return rules.HosTransferChargeUpVoucher(StartTime, EndTime, Type, OperatorID, inHosChargeStatic);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

    }
}
