using System;
using System.Data;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// 机构管理门面类(顶级管理的业务/工种)
	/// </summary>
	public class MetierFacade : MarshalByRefObject
	{
			
		/// <summary>
		/// The DataSet goes straight to MetierRules. Any failure, including a null or empty
		/// DataSet, is rewrapped as LogonException with the original as the inner exception.
		/// </summary>
		public  void insertEntity(DataSet entityData)
		{
			//metierRules :defined in BusinessRule
			//insertEntity() :defined in MetierRules
			try 
			{
				MetierRules metierRules= new MetierRules(); 
				metierRules.insertEntity(entityData);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
			
		}
		/// <summary>
		/// 更新
		/// </summary>
		public  void updateEntity(DataSet entityData)
		{
			//metierRules :defined in BusinessRule
			try 
			{
				MetierRules metierRules= new MetierRules(); 
				metierRules.updateEntity(entityData);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
			
		}


		
		/// <summary>
		/// 删除
		/// </summary>
		public  void deleteEntity(DataSet entityData)
		{
			//metierRules :defined in BusinessRule
			try 
			{
				MetierRules metierRules= new MetierRules(); 
				metierRules.deleteEntity(entityData);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
			
		}

		/// <summary>
		/// The facade keeps the name FindByPrimaryKey, but it calls the rules method
		/// FindByPrimerKey. Renaming either side breaks this link.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			//metierRules :defined in BusinessRule
			try 
			{
				MetierRules metierRules= new MetierRules(); 
				return metierRules.FindByPrimerKey(strKeyValue);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
			
		}
		/// <summary>
		/// 得到所有行
		/// </summary>
		public DataSet FindAll()
		{
			//metierRules :defined in BusinessRule
			//FindAll() :defined in MetierRules
			try 
			{
				MetierRules metierRules= new MetierRules(); 
				return metierRules.FindAll();
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
			
		}

		/// <summary>
		/// 擦查询数据库，所有列名唯一的名名称集
		/// </summary>
		public DataSet FindAllNameByDistinct()
		{
			try 
			{
				MetierRules metierRules= new MetierRules(); 
				// Returns the distinct set of names produced by MetierRules. This layer does no
				// extra de-duplication.
				return metierRules.FindAllNameByDistinct();
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
			
		}

	}
}
