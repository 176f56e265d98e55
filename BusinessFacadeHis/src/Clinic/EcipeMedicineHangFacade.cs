/*
 * Forwards electronic prescription record operations to EcipeMedicineHangRules, building a new
 * rules object for each call and returning its result unchanged. Each method runs its work in
 * try/catch and rethrows any failure as a Sylatro.ExceptionManagement.LogonException that keeps
 * the original message and holds the original exception as its inner exception. There are no
 * fields, so calls are independent and need no set order. Deriving from MarshalByRefObject lets
 * remote callers use an instance by reference.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Clinic;

namespace BusinessFacade.His.Clinic
{
	public class EcipeMedicineHangFacade : MarshalByRefObject
	{
		public EcipeMedicineHangFacade()
		{
		}
		///<summary>
		///插入一条记录 返回 操作结果
		///</summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
                EcipeMedicineHangRules rules = new EcipeMedicineHangRules();
                // The DataSet is passed on without inspection, so an empty or null set is handled,
                // or rejected, by the rules layer.
                rules.insertEntity(entityData);
			}

			catch( Exception exc ) 
			{
                throw new Sylatro.ExceptionManagement.LogonException( exc.Message, exc );
			}
		}

		///<summary>
		///更改一条记录 返回 操作结果
		///</summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{
                EcipeMedicineHangRules rules = new EcipeMedicineHangRules();
                rules.updateEntity(entityData);
			}

			catch( Exception exc ) 
			{
                throw new Sylatro.ExceptionManagement.LogonException( exc.Message, exc );
			}
		}

		///<summary>
		///删除一条记录 返回 操作结果
		///</summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
                EcipeMedicineHangRules rules = new EcipeMedicineHangRules();
                rules.deleteEntity(entityData);
			}

			catch( Exception exc ) 
			{
                throw new Sylatro.ExceptionManagement.LogonException( exc.Message, exc );
			}
		}

		///<summary>
		///根据 主键 查询一条记录 返回 操作结果
		///</summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
                EcipeMedicineHangRules rules = new EcipeMedicineHangRules();
                // Which FindByPrimaryKey runs depends on the argument's compile-time type: an
                // ArrayList-typed argument goes to the other overload.
                return rules.FindByPrimaryKey(strKeyValue);
			}

			catch( Exception exc ) 
			{
                throw new Sylatro.ExceptionManagement.LogonException( exc.Message, exc );
			}
		}
		///<summary>
		///根据 主键 查询所记录 返回 操作结果
		///</summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
                EcipeMedicineHangRules rules = new EcipeMedicineHangRules();
                return rules.FindByPrimaryKey( KeyValue );
			}

			catch( Exception exc ) 
			{
                throw new Sylatro.ExceptionManagement.LogonException( exc.Message, exc );
			}
		}

		/// <summary>
		/// 根据挂号ID查询出电子药方Main表的中付费和未付费金额总数
		/// </summary>
		/// <param name="hangId"></param>
		/// <returns></returns>
		public DataSet SetFullEcipeMedicineData(string hangId)
		{
			try
			{
                EcipeMedicineHangRules rules = new EcipeMedicineHangRules();
                // hangId is forwarded as given, with no null or empty check here, and the summed
                // amounts come back inside a DataSet.
                return rules.SetFullEcipeMedicineData(hangId);
			}
			catch(Exception e)
			{
                // The exception variable is named e here, but the wrapping is the same as in every
                // other method.
                throw new Sylatro.ExceptionManagement.LogonException( e.Message, e );
			}
		}


        /// <summary>
        /// 诊间支付接口方法（查询未记账、未支付的电子药方集合）
        /// </summary>
        /// <returns></returns>
        public DataSet FreeChargeEcipeMedicineData()
        {
            try
            {
                EcipeMedicineHangRules rules = new EcipeMedicineHangRules();
                // Takes no arguments, so the rules layer alone decides which prescriptions are
                // selected.
                return rules.FreeChargeEcipeMedicineData();
            }
            catch (Exception exc)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
            }
        }
	}
}
