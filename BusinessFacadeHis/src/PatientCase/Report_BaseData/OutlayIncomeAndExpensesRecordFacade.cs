/*
 * Handles stored daily income-and-expense records and the fee queries used to fill them in.
 * Insert, update, delete and the two key lookups go through a fresh
 * OutlayIncomeAndExpensesRecordRules object and turn any exception into a LogonException. The date
 * check and the fee methods below them also use a new rules object per call, but have no
 * try/catch, so their exceptions reach the caller as they were thrown. The fee queries take a
 * start and an end DateTime and pass both unchanged. This layer applies no check that the start
 * comes before the end. Every method is independent, and each call makes its own rules object.
 */
using System;
using System.Collections;
using System.Data;
using BusinessRules.His.PatientCase.Report_BaseData;
using EntityData.His.PatientCase.Report_BaseData;
using Sylatro.Framework.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.PatientCase.Report_BaseData
{
	/// <summary>
	/// OutlayIncomeAndExpensesRecordFacade 的摘要说明。
	/// </summary>
	public class OutlayIncomeAndExpensesRecordFacade : MarshalByRefObject
	{
		public OutlayIncomeAndExpensesRecordFacade()
		{
		}
		/// <summary>
		/// 插入一个实体
		/// </summary>
        public void insertEntity(DataSet entityData)
        {
            // The rules object is created inside the try so that its construction is wrapped in
            // the same way as the insert.
            try
            {
                OutlayIncomeAndExpensesRecordRules rules = new OutlayIncomeAndExpensesRecordRules();
                //执行业务规则，插入实体数据
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Rethrows with the original message and keeps the original exception as the inner
                // exception.
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 更新一个实体
		/// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                OutlayIncomeAndExpensesRecordRules rules = new OutlayIncomeAndExpensesRecordRules();
                //执行业务规则，更新实体数据
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 删除一个实体
		/// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                //执行业务规则，删除实体数据
                OutlayIncomeAndExpensesRecordRules rules = new OutlayIncomeAndExpensesRecordRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            }

        }

		/// <summary>
		/// 通过主键进行查找
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
            try
            {
                OutlayIncomeAndExpensesRecordRules rules = new OutlayIncomeAndExpensesRecordRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// Overload for keys made of several values, given as an ArrayList.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
            try
            {
                OutlayIncomeAndExpensesRecordRules rules = new OutlayIncomeAndExpensesRecordRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        //查看数据库是否已经存在
        public DataSet FindRecordExistByDateTime(DateTime Date)
        {
            // No try/catch here, unlike the insert, update, delete and key-lookup methods above,
            // so any exception from the rules layer keeps its own type.
            OutlayIncomeAndExpensesRecordRules Rules = new OutlayIncomeAndExpensesRecordRules();
            return Rules.FindRecordExistByDateTimeRules(Date);
        }

        //查看数据库是否已经存在
        public bool FindRecordIsExistByDateTime(DateTime Date)
        {
            OutlayIncomeAndExpensesRecordRules Rules = new OutlayIncomeAndExpensesRecordRules();

            // Returns only a bool for the given date, while the method above returns the matching
            // rows as a DataSet; choose by whether the caller needs the data.
            return Rules.FindRecordIsExistByDateTimeRules(Date);
            
        }

        //获取门诊挂号信息
        public DataSet GetClinicRegisterFeeFacade(DateTime startdateTime,DateTime enddateTime)
        {
            OutlayIncomeAndExpensesRecordRules Rules = new OutlayIncomeAndExpensesRecordRules();
           // The start and end times go to the rules layer unchanged.
           return  Rules.GetClinicRegisterFeeRules(startdateTime,enddateTime);
        }
        //获取门诊检查费用信息
        public DataSet GetClinicCheckFeeFacade(DateTime startdateTime, DateTime enddateTime)
        {
            OutlayIncomeAndExpensesRecordRules Rules = new OutlayIncomeAndExpensesRecordRules();
            return Rules.GetClinicCheckFeeRules(startdateTime, enddateTime);
        }
        /// <summary>
        /// Same shape as the two fee queries above: one rules object, one call, and its DataSet
        /// returned with the time range passed as given.
        /// </summary>
        public DataSet GetInhosFeeFacade(DateTime startdateTime, DateTime enddateTime)
        {
            OutlayIncomeAndExpensesRecordRules Rules = new OutlayIncomeAndExpensesRecordRules();
            return Rules.GetInhosFeeRules(startdateTime, enddateTime);
        }
        public DataSet GetLeechdomIncome_InHosFeeFacade(DateTime startdateTime, DateTime enddateTime)
        {
            OutlayIncomeAndExpensesRecordRules Rules = new OutlayIncomeAndExpensesRecordRules();
            return Rules.GetLeechdomIncome_InHosFeeRules(startdateTime, enddateTime);
        }
        /// <summary>
        /// Counterpart of the method above, calling GetLeechdomIncome_ClinicFeeRules instead of
        /// GetLeechdomIncome_InHosFeeRules with the same two bounds.
        /// </summary>
        public DataSet GetLeechdomIncome_ClinicFeeFacade(DateTime startdateTime, DateTime enddateTime)
        {
            OutlayIncomeAndExpensesRecordRules Rules = new OutlayIncomeAndExpensesRecordRules();
            return Rules.GetLeechdomIncome_ClinicFeeRules(startdateTime, enddateTime);
        }

	}
}
