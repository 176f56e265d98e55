/*
 * Facade over InHosPurposeRules for adding, changing, removing and reading InHosPurpose records,
 * including an unfiltered read through FindAll. Each call constructs its own rules object and
 * forwards the DataSet or key unchanged. Any failure is converted into a LogonException that keeps
 * the original exception as its inner exception, so callers see a single exception type.
 */
using System;
using System.Data;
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
	/// InHosPurpose 的摘要说明。
	/// </summary>
	public class InHosPurposeFacade : System.MarshalByRefObject
	{
		/// <summary>
		/// The facade holds no fields, so one instance can serve any number of calls in any order.
		/// </summary>
		public InHosPurposeFacade()
		{
		}

		/// <summary>
		/// 新增记录
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			try
			{		
				InHosPurposeRules rules = new InHosPurposeRules();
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
				InHosPurposeRules rules = new InHosPurposeRules();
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
				InHosPurposeRules rules = new InHosPurposeRules();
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
				InHosPurposeRules rules = new InHosPurposeRules();
				return rules.FindByPrimaryKey(strKeyValue);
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
				InHosPurposeRules rules = new InHosPurposeRules(); 
				// The DataSet built by the rules layer is returned as is; no filtering or copying
				// happens here.
				return rules.FindAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
	}
}
