/*
 * Forwards inserts and filtered queries for the HQMSICDCODE table to HQMSICDCODERules. Each call
 * builds a fresh rules object and returns its result unchanged. Any failure is rethrown as
 * LogonException, keeping the original message and exception.
 */
using System;
using Sylatro.ExceptionManagement;
using System.Data ;
using System.Runtime.Remoting;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// HQMSICDCODEFacade 的摘要说明。医学质量数据接口字典
	/// </summary>
	public class HQMSICDCODEFacade:MarshalByRefObject
	{
		#region 默认函数
		public HQMSICDCODEFacade()
		{}
		#endregion 
		/// <summary>
		/// 插入记录（有事务保护）
		/// </summary>
		/// <param name="entityData">数据定义</param>
		public void insertEntity(DataSet entityData)
		{
			// 获得业务规则构件。
			try
			{
				BusinessRules.His.Common.HQMSICDCODERules rulesHQMSICDCODE = new BusinessRules.His.Common.HQMSICDCODERules() ;
				// 获得数据及信息
				rulesHQMSICDCODE.insertEntity(entityData);
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。或改用现在的异常
				throw new  Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 根据维护表名，查询医学质量数据接口字典表
		/// </summary>
		/// <returns></returns>
		public DataSet FindByWhere ( System.String where)
		{
			// The where string is passed on unchanged, with no null or empty check, so what it
			// matches is decided entirely by HQMSICDCODERules.FindByWhere.
			try
			{
				BusinessRules.His.Common.HQMSICDCODERules rulesHQMSICDCODE = new BusinessRules.His.Common.HQMSICDCODERules();
				// 获得结果集 
				return rulesHQMSICDCODE.FindByWhere ( where ) ;
			}
			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
	}
}
