/*
 * Exposes discharge-audit operations for inpatients, passing each call straight through to
 * BusinessRules.His.Inpatient.OuthosAuditingRules and returning its DataSet or nothing. Every
 * public method builds its own rules object, so the facade keeps no field or state and its methods
 * can be called in any order. Arguments are forwarded unchanged and results are returned as
 * received. Any exception from the rules layer is caught and rethrown as LogonException with the
 * same message and the original as inner exception, so callers see one exception type whatever
 * failed.
 */
using System;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Inpatient
{
	/// <summary>
	/// Because it derives from MarshalByRefObject, a client in another application domain or
	/// remoting context can call these methods through a proxy while the work runs where the object
	/// lives.
	/// </summary>
	public class OuthosAuditingFacade : System.MarshalByRefObject
	{
		public OuthosAuditingFacade()
		{
		}

		#region Insert/Save/Update/Delete
		/// <summary>
		/// 新增出院审核信息
		/// </summary>
		/// <param name="entityData">审核实体数据集</param>
		/// <param name="inhosAuditingData">住院审核表实体</param>
		public void insertEntity(System.Data.DataSet entityData,System.Data.DataSet inhosAuditingData)
		{
			try
			{
				// A fresh rules instance serves each call and is dropped afterwards, so the insert
				// depends only on the two data sets passed in. Both are handed on as received.
				BusinessRules.His.Inpatient.OuthosAuditingRules entityRules= new BusinessRules.His.Inpatient.OuthosAuditingRules();
				entityRules.insertEntity(entityData,inhosAuditingData);
			}
			catch (Exception ex)
			{
				// The original exception is kept as InnerException, so callers that need its real
				// type or stack trace must look there rather than at the LogonException itself.
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 更新出院审核信息
		/// </summary>
		/// <param name="entityData">审核实体数据集</param>
		/// <param name="inhosAuditingData">住院审核表实体数据集</param>
		public void updateEntity(System.Data.DataSet entityData,System.Data.DataSet inhosAuditingData,Boolean status)
		{
			try
			{
				BusinessRules.His.Inpatient.OuthosAuditingRules entityRules= new BusinessRules.His.Inpatient.OuthosAuditingRules();
				// status is passed through untouched; how it changes the update is decided inside
				// the rules class, not here.
				entityRules.updateEntity(entityData,inhosAuditingData,status);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				BusinessRules.His.Inpatient.OuthosAuditingRules entityRules= new BusinessRules.His.Inpatient.OuthosAuditingRules();
				// Only one data set is taken here, whereas insert and update also pass the
				// inpatient audit data set.
				entityRules.deleteEntity(entityData);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region FindByKey
		/// <summary>
		/// 根据主键查找出院审核信息
		/// </summary>
		/// <param name="strKeyValue">记录ID</param>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.Inpatient.OuthosAuditingRules entityRules= new BusinessRules.His.Inpatient.OuthosAuditingRules();
				// The key is typed object and handed over as is, so a null or wrongly typed key
				// reaches the rules layer, and any error it raises comes back wrapped.
				return entityRules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 根据住院病人的ID、序次查找出院审核信息
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(string InhosID,string InhosTimes)
		{
			try
			{
				BusinessRules.His.Inpatient.OuthosAuditingRules entityRules= new BusinessRules.His.Inpatient.OuthosAuditingRules();
				// This overload takes both the patient ID and the admission sequence as strings.
				// FindOutAuditingDetail, FindTotalMoney and FindDetailMoney take the sequence as
				// int, so callers holding one form must convert it for the other.
				return entityRules.FindByPrimaryKey(InhosID,InhosTimes);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
		#region 查询出院起付现实记录
		public System.Data.DataSet FindOutAuditingDetail(string InhosID, int InhosTimes)
		{
			try
			{
				BusinessRules.His.Inpatient.OuthosAuditingRules entityRules= new BusinessRules.His.Inpatient.OuthosAuditingRules();
				// The rules' DataSet is returned directly; the facade adds no check for an empty
				// or null result.
				return entityRules.FindOutAuditingDetail(InhosID, InhosTimes);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region 出院审核金额
		/// <summary>
		/// 根据住院病人的ID、序次得到出院审核的总金额
		/// </summary>
		public System.Data.DataSet FindTotalMoney(string InhosID, int InhosTimes)
		{
			try
			{
				BusinessRules.His.Inpatient.OuthosAuditingRules entityRules= new BusinessRules.His.Inpatient.OuthosAuditingRules();
				return entityRules.FindTotalMoney(InhosID, InhosTimes);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据住院病人的ID、序次查找出院审核费用明细
		/// </summary>
		public System.Data.DataSet FindDetailMoney(string InhosID, int InhosTimes)
		{
			try
			{
				BusinessRules.His.Inpatient.OuthosAuditingRules entityRules= new BusinessRules.His.Inpatient.OuthosAuditingRules();
				return entityRules.FindDetailMoney(InhosID, InhosTimes);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region 药品日统计表
		/// <summary>
		/// 查询药品日统计
		/// </summary>
		/// <param name="Startdate"></param>
		/// <param name="Enddate"></param>
		public System.Data.DataSet GetTotalYP(DateTime Startdate, DateTime Enddate)
		{
			try
			{
				System.Data.DataSet tDataSet;
				BusinessRules.His.Inpatient.OuthosAuditingRules entityRules= new BusinessRules.His.Inpatient.OuthosAuditingRules();
				// The date range is forwarded unchanged; this class does not compare Startdate
				// with Enddate.
				tDataSet=entityRules.GetTotalYP(Startdate,Enddate);
				return tDataSet;
			}
			catch (Exception ex)
			{

				throw new LogonException(ex.Message, ex);
			}
		}

		public System.Data.DataSet GetData(string TypeID)
		{
			try
			{
				System.Data.DataSet tDataSet;
				BusinessRules.His.Inpatient.OuthosAuditingRules entityRules= new BusinessRules.His.Inpatient.OuthosAuditingRules();
				// This GetData overload passes TypeID on, while the parameterless overload below
				// calls the rules' GetData with no argument at all.
				tDataSet=entityRules.GetData(TypeID);
				return tDataSet;
			}
			catch (Exception ex)
			{

				throw new LogonException(ex.Message, ex);
			}
		}
		public System.Data.DataSet GetData()
		{
			try
			{
				System.Data.DataSet tDataSet;
				BusinessRules.His.Inpatient.OuthosAuditingRules entityRules= new BusinessRules.His.Inpatient.OuthosAuditingRules();
				tDataSet=entityRules.GetData();
				return tDataSet;
			}
			catch (Exception ex)
			{

				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region 出院病人费用报表
		/// <summary>
		/// 按查询条件查询出院病人费用记录并出报表
		/// </summary>
		/// <param name="starttime"></param>
		/// <param name="endtime"></param>
		public System.Data.DataSet FindLeavehosCost(DateTime starttime, DateTime endtime)
		{
			try
			{
				BusinessRules.His.Inpatient.OuthosAuditingRules entityRules= new BusinessRules.His.Inpatient.OuthosAuditingRules();
				// starttime and endtime go to the rules layer exactly as given, including any
				// time-of-day part they carry.
				return entityRules.FindLeavehosCost(starttime,endtime);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
	}
}
