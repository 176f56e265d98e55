/*
 * Exposes clinic cash records to remote callers by handing each call to a new ClinicCashRules
 * object and returning its result unchanged. Every public method has the same shape: build the
 * rules object inside a try block, pass the same arguments through, and turn any exception into a
 * Sylatro.ExceptionManagement.LogonException that keeps the original message and holds the
 * original exception as its inner exception. The class has no fields, so calls share no state and
 * can come in any order. Deriving from MarshalByRefObject lets callers in another application
 * domain use an instance by reference through .NET remoting.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Clinic;

namespace BusinessFacade.His.Clinic
{
	///<summary>
	///About：诊间
	///</summary>
	public class ClinicCashFacade : MarshalByRefObject
	{
		/// <summary>
		/// Nothing to set up, because every method builds its own rules object.
		/// </summary>
		public ClinicCashFacade()
		{
		}


		///<summary>
		///插入一条记录 返回 操作结果
		///</summary>
		public void insertEntity(DataSet entityData)
		{
			try{
                // A new rules object per call means nothing carries over from an earlier call, and
                // the DataSet goes through exactly as the caller built it.
                ClinicCashRules rules = new ClinicCashRules();
                rules.insertEntity(entityData);
			}

			catch( Exception exc ) 
			{
                // Every exception is caught, including a LogonException thrown by the rules layer,
                // and wrapped again, so callers find the original type and stack trace in
                // InnerException.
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
                ClinicCashRules rules = new ClinicCashRules();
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
                ClinicCashRules rules = new ClinicCashRules();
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
                ClinicCashRules rules = new ClinicCashRules();
                // This overload and the ArrayList one share a name, and the choice is made at
                // compile time: an argument typed as ArrayList binds to the other overload, and
                // anything else binds here.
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
                ClinicCashRules rules = new ClinicCashRules();
                return rules.FindByPrimaryKey( KeyValue );
			}

			catch( Exception exc ) 
			{
                throw new Sylatro.ExceptionManagement.LogonException( exc.Message, exc );
			}
		}
		/// <summary>
		/// 根据操作员ID查出某时间到某时间操作员的所有操作
		/// </summary>
		/// <param name="Operatorid"></param>
		/// <param name="OfficeType"></param>
		/// <param name="StarTime"></param>
		/// <param name="EndTime"></param>
		/// <returns></returns>
		public DataSet FindByOperatoridAndType(string Operatorid,string OfficeType,DateTime StarTime,DateTime EndTime)
		{
			try
			{
                ClinicCashRules rules = new ClinicCashRules();
                // The time range goes through unchanged, and this layer does not compare StarTime
                // with EndTime.
                return rules.FindByOperatoridAndType( Operatorid, OfficeType, StarTime, EndTime);
			}
			catch(Exception exc)
			{
                throw new Sylatro.ExceptionManagement.LogonException( exc.Message, exc );
			}
		}
        

        #region 交行卡-门诊发卡
        /// <summary>
        /// 交行卡-门诊方法
        /// </summary>
        /// <param name="Operatorid"></param>
        /// <param name="OfficeType"></param>
        /// <returns></returns>
        public DataSet FindByOperatoridAndType(string Operatorid, string OfficeType)
        {
            try
            {
                ClinicCashRules rules = new ClinicCashRules();
                // Overloads the four-argument version but passes no time range, so any time
                // filtering is left to ClinicCashRules.
                return rules.FindByOperatoridAndType(Operatorid, OfficeType);
            }
            catch (Exception exc)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
            }
        }
        /// <summary>
        /// 交行卡-门诊方法
        /// </summary>
        /// <returns></returns>
        public DataSet FindByOperatoridAndTypeTime(string Operatorid, string OfficeType, string OperateTime)
        {
            try
            {
                ClinicCashRules rules = new ClinicCashRules();
                // OperateTime arrives as a string, not a DateTime, and is forwarded without
                // parsing, so its format has to match what the rules layer reads.
                return rules.FindByOperatoridAndTypeTime(Operatorid, OfficeType, OperateTime);
            }
            catch (Exception exc)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exc.Message, exc);
            }
        }
        #endregion

	}
}
