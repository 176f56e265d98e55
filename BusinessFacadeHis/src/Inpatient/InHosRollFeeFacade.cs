/*
 * Delegates InHosRollFee record operations and fee queries to an InHosRollFeeRules object built
 * afresh in each method. The DataSet insert, update and delete and the two key lookups follow the
 * same pattern as the other facades. Four more queries take an inpatient ID, one of them also an
 * office ID and a bed ID, and return whatever DataSet the rules produce. Nothing is stored on the
 * instance, so the calls are independent. Any exception, whether from the rules constructor or
 * from its methods, is rethrown as a LogonException that keeps the message and holds the original
 * as its inner exception. MarshalByRefObject lets clients use the class through a remoting proxy.
 */
using System;
using System.Data;
using BusinessRules.His.Inpatient;
using BusinessFacade.His.Inpatient;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Inpatient
{
	/// <summary>
	/// 业务实体InHosRollFeeFacade的Facade类。
	/// 完成事务的提交，数据的验证。
	/// </summary>
	public class InHosRollFeeFacade:MarshalByRefObject
	{
		/// <summary>
		/// 插入一条记录
		/// </summary>
		/// <param name="entityData">DataSet实例</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				InHosRollFeeRules rules = new InHosRollFeeRules();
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
				InHosRollFeeRules rules = new InHosRollFeeRules();
				rules.updateEntity(entityData);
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
				InHosRollFeeRules rules = new InHosRollFeeRules();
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
				InHosRollFeeRules rules = new InHosRollFeeRules();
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
				InHosRollFeeRules rules = new InHosRollFeeRules();
				return rules.FindByPrimaryKey( KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 得到指定科室指定床位的床位费：床位费x住院天数
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet FindBedRollFee(string OfficeID, string BedID, string InHosID)
		{
			try
			{
				InHosRollFeeRules rules = new InHosRollFeeRules();
				// The three IDs are forwarded by position in the order OfficeID, BedID, InHosID,
				// so this order must stay matched to the rules method's parameters.
				return rules.FindBedRollFee(OfficeID, BedID,InHosID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 得到指定科室指定床位的床位费：床位费x住院天数
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet FindRollFeeByInHosID(string InHosID)
		{
			try
			{
				InHosRollFeeRules rules = new InHosRollFeeRules();
				// Only the inpatient ID is passed here, with no office or bed argument, unlike
				// FindBedRollFee.
				return rules.FindRollFeeByInHosID(InHosID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// 查询待打印的摘要
		/// </summary>
		/// <param name="InHosID"></param>
		/// <returns></returns>
		public DataSet FindRollFeeChargeBySummary(string InHosID)
		{
			try
			{
				InHosRollFeeRules rules = new InHosRollFeeRules();
				// This query and the two after it each take just InHosID and differ only in which
				// rules method they call.
				return rules.FindRollFeeChargeBySummary(InHosID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}


		
		/// <summary>
		/// 查询已经结算过的床位费数据
		/// </summary>
		/// <param name="InHosID"></param>
		/// <returns></returns>
		public DataSet FindRollFeeChargeByInHosID(string InHosID)
		{
			try
			{
				InHosRollFeeRules rules = new InHosRollFeeRules();
				// A null or empty InHosID is passed on unchecked; what it returns is up to the
				// rules layer.
				return rules.FindRollFeeChargeByInHosID(InHosID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
	}
}
