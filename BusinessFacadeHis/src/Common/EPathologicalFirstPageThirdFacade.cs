/*
 * Exposes insert, update, delete and primary-key lookup for EPathologicalFirstPageThird records,
 * passing each DataSet or key straight to EPathologicalFirstPageThirdRules. Every method builds a
 * new rules object per call, so the facade keeps no state between calls. Any exception from the
 * rules layer is rethrown as a LogonException that carries the original message, with the original
 * exception as its inner exception.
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
	/// EPathologicalFirstPageThird 的摘要说明。
	/// </summary>
	public class EPathologicalFirstPageThirdFacade : System.MarshalByRefObject
	{
		/// <summary>
		/// Because the class derives from MarshalByRefObject, a remote caller holds a proxy and
		/// every method runs in the process that created the instance. The empty constructor has
		/// nothing to set up.
		/// </summary>
		public EPathologicalFirstPageThirdFacade()
		{
		}

		/// <summary>
		/// 新增记录
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{		
				// The rules object is local to this call, so nothing is cached on the facade
				// across requests.
				EPathologicalFirstPageThirdRules rules = new EPathologicalFirstPageThirdRules();
				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				// The original exception is kept as the inner exception, so its type and stack
				// trace stay reachable through InnerException even though callers catch
				// LogonException.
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
				EPathologicalFirstPageThirdRules rules = new EPathologicalFirstPageThirdRules();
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
				EPathologicalFirstPageThirdRules rules = new EPathologicalFirstPageThirdRules();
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
				EPathologicalFirstPageThirdRules rules = new EPathologicalFirstPageThirdRules();
				return rules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// This overload takes a composite key: the ArrayList is forwarded in the order given, with
		/// no check on its count here.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			
			try
			{
				EPathologicalFirstPageThirdRules rules = new EPathologicalFirstPageThirdRules(); 
				return rules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
	}
}
