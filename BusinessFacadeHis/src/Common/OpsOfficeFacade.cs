/*
 * Exposes office maintenance and lookups to remote callers. Each public method builds a fresh
 * OpsOfficeRules, passes its arguments through unchanged and returns the rules' result, so no
 * state is kept between calls and the methods may be called in any order. Because the class
 * derives from MarshalByRefObject, remoting clients hold a proxy and every call runs where the
 * object lives. Any exception from the rules is rethrown as LogonException with the same message,
 * and the original is kept as the inner exception.
 */
using System;
using System.Collections;
using System.Data;

using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.Common
{
	/// <summary>
	/// OpsOfficeFacade 用于科室维护的骨架函数。
	/// </summary>
	public class OpsOfficeFacade:MarshalByRefObject
	{
		public OpsOfficeFacade()
		{
		}
		#region 插入用
		public void insertEntity(DataSet entityData)
		{
			try
			{
				OpsOfficeRules entityOpblRule = new OpsOfficeRules();
				entityOpblRule.insertEntity(entityData);
			}
			catch(Exception e)
			{
				// Wrapping keeps the original exception reachable through InnerException, so its
				// stack trace survives for callers that unwrap it.
				throw new LogonException(e.Message,e); 
			}

		}
		#endregion
		#region 修改用
		public void updateEntity(  DataSet  entityData)
		{
			try
			{
				OpsOfficeRules entityOpblRule = new OpsOfficeRules();
				entityOpblRule.updateEntity(entityData);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e); 
			}

		}
		#endregion 
		#region 删除用
		public void deleteEntity(DataSet entityData) 
		{
			try
			{
				OpsOfficeRules entityOpblRule = new OpsOfficeRules();
				entityOpblRule.deleteEntity(entityData);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e); 
			}

		}
		#endregion 
		#region Find
		/// <summary>
		/// 根据主键查找对应的数据集
		/// </summary>
		/// <param name="strKeyValue">主键对象</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			try
			{
				OpsOfficeRules entityOpblRule = new OpsOfficeRules();
				return entityOpblRule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e); 
			}

		}
		/// <summary>
		/// 根据主键查找对应的数据集
		/// </summary>
		/// <param name="KeyValue">主键对象</param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey( ArrayList KeyValue)
		{

			try
			{
				OpsOfficeRules entityOpblRule = new OpsOfficeRules();
				return entityOpblRule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e); 
			}
		}
		#endregion Find
		#region 查询暗错所有科室信息
		public DataSet FindAllByOfficeID(string EXECOFFICEID)
		{
			try
			{
				OpsOfficeRules entityOpblRule = new OpsOfficeRules();
				DataSet ds = entityOpblRule.FindAllByOfficeID(EXECOFFICEID);
				// Switches the returned DataSet to binary serialization for when it is sent by
				// value over remoting; if the rules return null, this line throws
				// NullReferenceException, which the catch below turns into LogonException.
				ds.RemotingFormat = SerializationFormat.Binary;
				return ds;
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e); 
			}
		}
		#endregion
		#region 查询所有科室的minder
		public DataSet FindExeOffice()
		{
			try
			{
				OpsOfficeRules entityOpblRule = new OpsOfficeRules();
				return entityOpblRule.FindExeOffice();
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e); 
			}

		}
		#endregion 
	}
}
