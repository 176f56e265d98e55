/*
 * Forwards NerveNurse insert, update, delete and lookup requests to a new NerveNurseRules object
 * created inside each call, returning whatever it returns. The class keeps no fields, so calls are
 * independent and can come in any order. Each method catches any exception and rethrows it as a
 * LogonException that carries the original message, with the original as inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using BusinessRules;
using BusinessRules.His.Doctor;
namespace BusinessFacade.His.Doctor
{
	/// <summary>
	/// Derives from MarshalByRefObject, so remote callers work on this instance through a proxy.
	/// </summary>
	public class NerveNurseFacade: System.MarshalByRefObject
	{
 
		#region Constructor

		public NerveNurseFacade()
		{
		}

		#endregion
 
		#region Methods

		#region Insert,Update,Delete Methods

		/// <summary>
		/// 插入一个实体
		/// </summary>
		/// <param name="entityData">要插入的实体</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				
				NerveNurseRules rule = new NerveNurseRules();
				//插入这个实体	
				rule.insertEntity(entityData);
			}
			catch (Exception errWhy)
			{
				// Every failure, whatever its type, reaches callers as LogonException with the
				// original as InnerException.
				throw new LogonException( errWhy.Message, errWhy);;
			}
		}

		/// <summary>
		/// 更新一个实体
		/// </summary>
		/// <param name="entityData">要更新的实体</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				
				NerveNurseRules rule = new NerveNurseRules();
				//更新这个实体
				rule.updateEntity(entityData);
			}
			catch (Exception errWhy)
			{  
				throw new LogonException( errWhy.Message, errWhy);;
			}
		}

		/// <summary>
		/// 删除一个实体
		/// </summary>
		/// <param name="entityData">要删除的实体</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				NerveNurseRules rule = new NerveNurseRules();
				//删除这个实体
				rule.deleteEntity(entityData);
			}
			catch (Exception errWhy)
			{   
				throw new LogonException( errWhy.Message, errWhy);;
			}
		}

		#endregion

		#region Retrieve Methods

		/// <summary>
		///用主键的内容返回这个实体
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				NerveNurseRules ruleNerveNurse = new NerveNurseRules();
				return ruleNerveNurse.FindByPrimaryKey(strKeyValue); 
 
			}
			catch (Exception ex)
			{
				throw new LogonException( ex.Message, ex);;
			}
		}

		/// <summary>
		/// 用主键的数组返回一个实体的数据集
		/// </summary>
		/// <param name="KeyValue">主键的值</param>
		/// <returns>符合这个主键值实体的数据集</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			// An argument whose compile-time type is ArrayList binds here rather than to the
			// object overload.
			try
			{
				NerveNurseRules rule = new	NerveNurseRules();
				return rule.FindByPrimaryKey(KeyValue);
 
			}
			catch (Exception ex)
			{
				throw new LogonException( ex.Message, ex);;
			}
		}


		public DataSet FindSickInfo(string InhosID)
		{
			// InhosID is forwarded without a null or empty check, so such values reach
			// NerveNurseRules as is.
			try
			{
		
				NerveNurseRules rule = new NerveNurseRules();
				return rule.FindSickInfo(InhosID);
			}
			catch (Exception ex)
			{
				throw new LogonException( ex.Message, ex);;
			}
		}
		#endregion

		#endregion
	}
}
