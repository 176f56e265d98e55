/*
 * Exposes CheckCostRules through a MarshalByRefObject facade. It forwards DataSet-based insert,
 * update and delete, single- and multi-key lookups, a full listing, and a lookup by rebate and
 * check id. Each method makes a new rules object, passes its arguments unchanged and returns the
 * result as given. Every exception is rethrown as LogonException with its message and the original
 * as inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.LoggingService;
using Sylatro.ExceptionManagement;
using System.Data.SqlClient;
using BusinessRules.His.Common;


namespace BusinessFacade.His.Common
{
    public class CheckCostFacade : MarshalByRefObject
    {
        public CheckCostFacade()
		{
		}
		
		public void insertEntity(DataSet entityData)
		{
			try 
			{
				//对传入的dataset进行添加操作
				CheckCostRules rules = new CheckCostRules();	
				rules.insertEntity(entityData);
			}		
		
			catch (Exception ex) {
				throw new LogonException(ex.Message,ex);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try 
			{
				//对传入的dataset进行修改操作
				CheckCostRules  rules = new CheckCostRules();
				rules.updateEntity(entityData);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try 
			{
				//对传入的dataset进行删除操作
				CheckCostRules rules = new CheckCostRules();
				rules.deleteEntity(entityData);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// A key passed in an object-typed variable lands here even when it holds an ArrayList;
		/// only an argument statically typed as ArrayList reaches the next overload.
		/// </summary>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			try 
			{
				//查询表的信息
				CheckCostRules  rules = new CheckCostRules();
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try 
			{
				//查询表的信息
				CheckCostRules  rules = new CheckCostRules();
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		public DataSet FindAll()
		{
			try 
			{
				//查询表的信息
				CheckCostRules  rules = new CheckCostRules();
				return rules.FindAll();
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// 县医院HIS，每个患者一个ID
		/// </summary>
		/// <param name="rebateID">患者ID</param>
		/// <param name="CheckID">项目ID</param>
		/// <returns>CheckCostData</returns>
		public DataSet FindByCheckID(string rebateID, string CheckID)
		{
			try
			{
				//查询表的信息
				CheckCostRules  rules = new CheckCostRules();
				// rebateID goes first and CheckID second; both are strings, so a call that swaps
				// them still compiles.
				return rules.FindByCheckID(rebateID, CheckID);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);
			}

		}
        
    }
}
