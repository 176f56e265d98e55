/*
 * Facade for MateriaCost records: insert, update and delete take a DataSet, and lookups go by a
 * single key, an ArrayList of key values, all records, or a rebate and materia ID pair. Every
 * method creates a MateriaCostRules instance, forwards its arguments unchanged and returns the
 * rules' result. Any exception becomes a LogonException, with the original kept as its inner
 * exception.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;

using Sylatro.ExceptionManagement;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Security.Permissions;

using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// MateriaCost 的摘要说明。
	/// </summary>
	public class MateriaCostFacade : System.MarshalByRefObject
	{
		/// <summary>
		/// The constructor takes no parameters and the class holds no state; remote callers reach
		/// it through a MarshalByRefObject proxy.
		/// </summary>
		public MateriaCostFacade()
		{
		}

		/// <summary>
		/// 新增记录
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{		
				MateriaCostRules rules = new MateriaCostRules();
				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}		
		}

		/// <summary>
		/// 修改记录
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			try
			{		
				MateriaCostRules rules = new MateriaCostRules();
				rules.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}		
		}

		/// <summary>
		/// 删除记录
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			try
			{		
				MateriaCostRules rules = new MateriaCostRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}		
		}
		/// <summary>
		/// 根据主键查询记录
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{ 
			try
			{
				MateriaCostRules rules = new MateriaCostRules();
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// Key values are forwarded in the order given, with no check on their count or types here.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			
			try
			{
				MateriaCostRules rules = new MateriaCostRules(); 
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// 查询所有记录
		/// </summary>
		public DataSet FindAll()
		{
			
			try
			{
				MateriaCostRules rules = new MateriaCostRules(); 
				return rules.FindAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		
		/// <summary>
		/// Both IDs are passed through without validation, so null or empty strings reach the rules
		/// layer unchanged. Keep the argument order, rebateID then materiaID, when calling
		/// MateriaCostRules.FindByMateriaID.
		/// </summary>
		public DataSet FindByMateriaID(string rebateID,string materiaID)
		{
			
			try
			{
				MateriaCostRules rules = new MateriaCostRules(); 
				return rules.FindByMateriaID(rebateID,materiaID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
	}
}
