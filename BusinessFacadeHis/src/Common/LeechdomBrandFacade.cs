/*
 * Forwards create, read, update and delete calls for LeechdomBrand data to LeechdomBrandRules,
 * making a new rules object for each call and returning its result unchanged. Any exception is
 * rethrown as a LogonException with the same message and the original as inner exception. As a
 * MarshalByRefObject, the facade can be reached through a proxy from another application domain.
 */
using System;
using System.Data;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;
using System.Collections;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// 药品商品名管理门面类
	/// </summary>
	public class LeechdomBrandFacade : MarshalByRefObject
	{
		public  void insertEntity(DataSet entityData)
		{
			try 
			{
				LeechdomBrandRules rules= new LeechdomBrandRules(); 
				rules.insertEntity(entityData);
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
			try 
			{
				LeechdomBrandRules rules= new LeechdomBrandRules(); 
				rules.updateEntity(entityData);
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
			try 
			{
				LeechdomBrandRules rules= new LeechdomBrandRules(); 
				rules.deleteEntity(entityData);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}

		/// <summary>
		/// 按主键查找
		/// </summary>
		public  DataSet FindByPrimaryKey(object strKeyValue)
		{
			try 
			{
				LeechdomBrandRules rules= new LeechdomBrandRules(); 
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
			
		}

		/// <summary>
		/// This overload is selected only when the argument's compile-time type is ArrayList; the
		/// same list reference then reaches the rules class.
		/// </summary>
		public  DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try 
			{
				LeechdomBrandRules rules= new LeechdomBrandRules(); 
				return rules.FindByPrimaryKey(KeyValue);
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
			try 
			{
				LeechdomBrandRules rules= new LeechdomBrandRules(); 
				return rules.FindAll();
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
			
		}
        /// <summary>
        /// 根据主键删除
        /// </summary>
		public void DeleteByPrimaryKey(object strKeyValue)
		{
			// Unlike deleteEntity, only a key value is given here; how that key maps to rows is
			// left to LeechdomBrandRules.
			try 
			{
				LeechdomBrandRules rules= new LeechdomBrandRules(); 
				rules.DeleteByPrimaryKey(strKeyValue);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}
		/// <summary>
		/// 根据药品获取商品类
		/// </summary>
		/// <returns>商品类</returns>
		public DataSet FindByCodeNO(string codeNO)
		{
			try 
			{
				// codeNO is forwarded without any check for null or empty.
				LeechdomBrandRules rules= new LeechdomBrandRules(); 
				return rules.FindByCodeNO(codeNO);
			}
			catch (Exception errObj)
			{
				throw(new LogonException(errObj.Message,errObj));
			}
		}
	}
}
