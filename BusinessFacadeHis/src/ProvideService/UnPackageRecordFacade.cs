/*
 * Forwards operations on unpackaging records to a new UnPackageRecordRules instance made per call:
 * inserts and updates, lookups by key or unpackage number, listing of packing-department stock,
 * deletion by unpackage number, auditing and print data. It derives from MarshalByRefObject and
 * has no fields, so calls share no state. Each method that forwards to the rules layer wraps any
 * exception in LogonException with the original message. Deletion that reaches the rules layer
 * goes through the string overload, which takes an unpackage number.
 */
using System;
using System.Data;

namespace BusinessFacade.His.ProvideService
{
	/// <summary>
	///UnPackageRecordFacade 的摘要说明。
	/// </summary>
	public class UnPackageRecordFacade: MarshalByRefObject
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public UnPackageRecordFacade()
		{
		}

		/// <summary>
		/// The dataset is forwarded unchanged, and any failure is rethrown as LogonException.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.ProvideService.UnPackageRecordRules rule =new BusinessRules.His.ProvideService.UnPackageRecordRules();
				rule.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.ProvideService.UnPackageRecordRules rule=new BusinessRules.His.ProvideService.UnPackageRecordRules();
				rule.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}	
	
		public void deleteEntity(DataSet entityData)
		{
		}	

		/// <summary>
		/// 由主键获取拆包入库单表实体数据
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.ProvideService.UnPackageRecordRules rule=new BusinessRules.His.ProvideService.UnPackageRecordRules();
				// Returns the rules layer's DataSet directly.
				return rule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		#region 追加接口
		/// <summary>
		/// 查询所有打包部库存信息 
		/// </summary>
		public DataSet FindAllPackageStorageInfo()
		{
			try
			{
				BusinessRules.His.ProvideService.UnPackageRecordRules rule=new BusinessRules.His.ProvideService.UnPackageRecordRules();
				// Takes no filter; the rules layer decides which stock rows are returned.
				return rule.FindAllPackageStorageInfo();
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 查询所有拆包信息
		/// </summary>
		public DataSet FindAllUnPackageInfo(string operatorId,int auditingState)
		{
			try
			{
				BusinessRules.His.ProvideService.UnPackageRecordRules rule=new BusinessRules.His.ProvideService.UnPackageRecordRules();
				// The operator id and the int audit state are forwarded with no validation.
				return rule.FindAllUnPackageInfo(operatorId,auditingState);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 查询指定的拆包信息
		/// </summary>
		/// <param name="unPackageNo">拆包单号</param>
		public DataSet FindUnPackageInfo(string unPackageNo,string storeroomId)
		{
			try
			{
				BusinessRules.His.ProvideService.UnPackageRecordRules rule=new BusinessRules.His.ProvideService.UnPackageRecordRules();
				// Both the unpackage number and the storeroom id are passed through; the rules
				// layer applies both.
				return rule.FindUnPackageInfo(unPackageNo,storeroomId);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// Deletes by unpackage number rather than by a dataset's rows.
		/// </summary>
		public void deleteEntity(string unPackageNo)
		{
			try
			{
				BusinessRules.His.ProvideService.UnPackageRecordRules rule=new BusinessRules.His.ProvideService.UnPackageRecordRules();
				rule.deleteEntity(unPackageNo);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 拆包单审核
		/// </summary>
		public void Auditing(DataSet ds)
		{
			try
			{
				BusinessRules.His.ProvideService.UnPackageRecordRules rule=new BusinessRules.His.ProvideService.UnPackageRecordRules();
				// Auditing receives the whole DataSet; which rows are audited is decided by the
				// rules layer.
				rule.Auditing(ds);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// 查询拆包单打印信息
		/// </summary>
		public DataSet FindUnPackagePrintInfo(string unPackageNo)
		{
			try
			{
				BusinessRules.His.ProvideService.UnPackageRecordRules rule=new BusinessRules.His.ProvideService.UnPackageRecordRules();
				// Returns the print data exactly as the rules layer builds it.
				return rule.FindUnPackagePrintInfo(unPackageNo);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion 
	}
}
