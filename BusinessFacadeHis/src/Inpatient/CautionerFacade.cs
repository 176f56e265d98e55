/*
 * Passes operations on Cautioner records and on patient deposit amounts to a CautionerRules object
 * created fresh inside each method, and returns the rules result as it is. Besides the DataSet
 * insert, update, delete and key lookups, it forwards an update that also takes an inpatient ID
 * and a current-stay mark, two decimal amount queries, a deposit detail query, and
 * DeleteCautioner. The class keeps no state, so no call depends on an earlier one. Each method
 * turns any failure into a LogonException that keeps the original message and holds the original
 * exception inside it. MarshalByRefObject lets remote callers reach the class through a proxy.
 */
using System;
using System.Data;
using BusinessRules.His.Inpatient;
using BusinessFacade.His.Inpatient;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Inpatient
{
	/// <summary>
	/// 业务实体CautionerFacade的Facade类。
	/// 完成事务的提交，数据的验证。
	/// </summary>
	public class CautionerFacade:MarshalByRefObject
	{
		/// <summary>
		/// 插入一条记录
		/// </summary>
		/// <param name="entityData">DataSet实例</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				CautionerRules rules = new CautionerRules();
				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 更新一条记录
		/// </summary>
		///  <param name="entityData">DataSet实例</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				CautionerRules rules = new CautionerRules();
				rules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 更新一条记录
		/// </summary>
		///  <param name="entityData">DataSet实例</param>
		public void updateEntity(DataSet entityData, string inhosID, string currentinhosmark)
		{
			try
			{
				CautionerRules rules = new CautionerRules();
				// This overload differs from the one above only in passing the extra inhosID and
				// currentinhosmark strings on to the rules' three-argument updateEntity.
				rules.updateEntity(entityData, inhosID, currentinhosmark);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 删除一条记录
		/// </summary>
		/// <param name="entityData">DataSet实例,应只初始化主键属性，如有其他属性被初始化，将被忽略</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				CautionerRules rules = new CautionerRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 从数据库中取得单条记录
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				CautionerRules rules = new CautionerRules();
				return rules.FindByPrimaryKey( strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 从数据库中取得单条记录
		/// </summary>
		/// <param name="KeyValue">主键值</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				CautionerRules rules = new CautionerRules();
				return rules.FindByPrimaryKey( KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

        /// <summary>
        /// 返回病人预交金
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="CurrentInHosMark">当前住院号</param>
        /// <returns></returns>
		public decimal ReturnPatientAssureMoney(string InHosID, string CurrentInHosMark)
		{
			try
			{
				CautionerRules rules = new CautionerRules();
				// The decimal comes straight from the rules object; a failure reaches the caller
				// as a LogonException, never as a default amount such as zero.
				return rules.ReturnPatientAssureMoney(InHosID, CurrentInHosMark);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Unlike ReturnPatientAssureMoney, this takes only a user ID and forwards it alone to the
		/// rules' ReturnAssureMoney.
		/// </summary>
		public decimal ReturnAssureMoney(string UserID)
		{
			try
			{
				CautionerRules rules = new CautionerRules();
				return rules.ReturnAssureMoney(UserID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

	  /// <summary>
	  /// 冲抵押金
	  /// </summary>
	  /// <param name="InHosID"></param>
	  /// <param name="Currentinhosmark"></param>
	  /// <param name="UserID"></param>
      public void DeleteCautioner(string InHosID, int Currentinhosmark,string UserID)
      {
          try
          {
              CautionerRules rules = new CautionerRules();
              // Here the current-stay mark is an int, while other methods in this class take it as
              // a string, so a caller holding a string must convert it first.
              rules.DeleteCautioner(InHosID, Currentinhosmark, UserID);
          }
          catch (Exception ex)
          {
              throw new LogonException(ex.Message, ex);
          }
      }

		/// <summary>
		/// 提供病人预交金详细信息
		/// </summary>
		/// <param name="InHosID"></param>
		/// <param name="CurrentInHosMark"></param>
		/// <returns></returns>
		public DataSet FindPatientAssureInfo(string InHosID, string CurrentInHosMark)
		{
			try
			{
				CautionerRules rules = new CautionerRules();
				return rules.FindPatientAssureInfo( InHosID, CurrentInHosMark);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
        	
	}
}
