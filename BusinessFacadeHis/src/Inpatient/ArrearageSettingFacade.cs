/*
 * Forwards insert, update, delete and primary-key lookups for patient overdraft-limit type records
 * to ArrearageSettingRules, passing DataSets in and out unchanged. Each method creates its own
 * rules object, so the facade keeps no state, and any exception is rethrown as a LogonException
 * that wraps the original.
 */
using System;
using System.Data;

namespace BusinessFacade.His.Inpatient
{
	/// <summary>
	/// Deriving from MarshalByRefObject lets callers use an instance across an AppDomain or
	/// remoting boundary through a proxy, so its methods run where the object was created.
	/// </summary>
	public class ArrearageSettingFacade : System.MarshalByRefObject
	{	
		public ArrearageSettingFacade()
		{
		}

		/// <summary>
		/// 加入一条病人透支额度类型记录
		/// </summary>
		/// <param name="entityData">病人透支额度类型信息数据集</param>
		public void insertEntity(DataSet entityData)
		{		
			// The DataSet is passed as is, and the rules layer decides which tables and rows it
			// must contain.
			try{
				BusinessRules.His.Inpatient.ArrearageSettingRules theBussinessRules= new BusinessRules.His.Inpatient.ArrearageSettingRules();
				theBussinessRules.insertEntity(entityData);

			}catch(Exception ex){
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 修改一条病人透支额度类型记录	
		/// </summary>
		/// <param name="entityData">病人透支额度类型数据集</param>
		public void updateEntity(DataSet entityData)
		{
			try{
				BusinessRules.His.Inpatient.ArrearageSettingRules theBussinessRules= new BusinessRules.His.Inpatient.ArrearageSettingRules();
				theBussinessRules.updateEntity(entityData);

			}catch(Exception ex){
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 删除一条病人透支额度类型记录
		/// </summary>
		/// <param name="entityData">病人透支额度类型数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			try{
				BusinessRules.His.Inpatient.ArrearageSettingRules theBussinessRules= new BusinessRules.His.Inpatient.ArrearageSettingRules();
				theBussinessRules.deleteEntity(entityData);

			}catch(Exception ex){
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// 根据主键查询病人透支额度类型信息
		/// </summary>
		/// <param name="strKeyValue">主键值</param>
		/// <returns>查询结果</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{			
			try{
				BusinessRules.His.Inpatient.ArrearageSettingRules theBussinessRules= new BusinessRules.His.Inpatient.ArrearageSettingRules();
				return theBussinessRules.FindByPrimaryKey(strKeyValue);

			}catch(Exception ex){
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 基于多主键查询
		/// </summary>
		/// <param name="KeyValue">主键数组</param>
		/// <returns>查询结果</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{		
			// The overload is chosen by static type. An ArrayList argument or a literal null binds
			// here, while an ArrayList held in an object variable binds to the single-key overload
			// above.
			try{
				BusinessRules.His.Inpatient.ArrearageSettingRules theBussinessRules= new BusinessRules.His.Inpatient.ArrearageSettingRules();
				return theBussinessRules.FindByPrimaryKey(KeyValue);
			}catch(Exception ex){
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
	}
}
