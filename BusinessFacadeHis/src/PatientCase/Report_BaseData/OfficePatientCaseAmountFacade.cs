/*
 * Passes insert, update, delete and query calls for per-office patient case amounts through to
 * OfficePatientCaseAmountRules. The class derives from MarshalByRefObject, so remote callers hold
 * a proxy. Each method makes a new rules object, forwards its arguments unchanged and returns the
 * result as is. Any failure becomes a LogonException that holds the original exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules.His.PatientCase.Report_BaseData;

namespace BusinessFacade.His.PatientCase.Report_BaseData
{
	/// <summary>
	/// OfficePatientCaseAmountFacade 的摘要说明。
	/// </summary>
	public class OfficePatientCaseAmountFacade:System.MarshalByRefObject 
	{
		/// <summary>
		/// No setup is needed, since no fields are kept.
		/// </summary>
		public OfficePatientCaseAmountFacade()
		{
		}    
		
		/// <summary>
		/// 增加实体
		/// </summary>
		/// <param name="entityData">实体DataSet(增加)</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				OfficePatientCaseAmountRules rules = new OfficePatientCaseAmountRules();
				// The insert is a single forwarding call, so any transaction handling belongs to
				// the rules layer.
				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}
		

		/// <summary>
		/// 更新表
		/// </summary>
		/// <param name="entityData">更新内容(Entity构成的DataSet)</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				OfficePatientCaseAmountRules rules = new OfficePatientCaseAmountRules();
				// The DataSet is not checked here; any rows it holds go straight to the rules
				// update.
				rules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 删除记录
		/// </summary>
		/// <param name="entityData">删除内容(Entity构成的DataSet)</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				OfficePatientCaseAmountRules rules = new OfficePatientCaseAmountRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 根据ID查询指定的记录
		/// </summary>
		/// <param name="strKeyValue">主键ID</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				OfficePatientCaseAmountRules rules = new OfficePatientCaseAmountRules();
				// The key is passed as object, so its runtime type must be one the rules layer
				// accepts.
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}
		
		/// <summary>
		/// 根据多个主键ID查询指定的记录
		/// </summary>
		/// <param name="KeyValue">主键ID</param>
		/// <returns>DataSet</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				OfficePatientCaseAmountRules rules = new OfficePatientCaseAmountRules();
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}
		
		/// <summary>
		/// 查询全部记录
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet FindAllInfo()
		{
			try
			{
				OfficePatientCaseAmountRules rules = new OfficePatientCaseAmountRules();
				// This facade method is named FindAllInfo and calls FindAllInfo on the rules
				// object, not a FindAll method.
				return rules.FindAllInfo();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}

		/// <summary>
		/// 查询床位数
		/// </summary>
		/// <returns>床位数</returns>
		public int FindAmountForEnddatebedtotalByOfficeIdFacade()
		{
			try
			{
				OfficePatientCaseAmountRules rules = new OfficePatientCaseAmountRules();
				// This parameterless overload calls the rules method with the Rule suffix and
				// returns its int unchanged.
				return rules.FindAmountForEnddatebedtotalByOfficeIdRule();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message , ex);
			}	
		}
		/// <summary>
		/// 查询该科室的所有的床位数(参数：用科室ID)
		/// </summary>
		/// <returns>床位数</returns>
		public int FindAmountForEnddatebedtotalByOfficeIdFacade(string officeID)
		{
			try
			{
				OfficePatientCaseAmountRules rules = new OfficePatientCaseAmountRules();
				// officeID is forwarded unchecked, so null or an empty string reaches the rules
				// layer and that layer decides the count.
				return rules.FindAmountForEnddatebedtotalByOfficeIdRule(officeID);
			}
			catch(Exception ex)
			{
				// An int-returning method gives no fallback value on failure; the caller gets a
				// LogonException instead of a zero.
				throw new LogonException(ex.Message , ex);
			}	
		}
	}
}
