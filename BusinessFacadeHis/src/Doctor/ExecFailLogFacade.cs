/*
 * Forwards DataSet-based insert, update, delete and key lookups for the execution-failure log,
 * plus two custom queries, to ExecFailLogRules, and returns its results unchanged. Every method
 * except the constructor creates a fresh rules object, makes one call on it, and turns any
 * exception into a LogonException built from the original message and the original exception. The
 * facade keeps no fields, so no state carries between calls and they can come in any order.
 * Deriving from MarshalByRefObject lets a .NET remoting client hold a reference to an instance
 * while the calls run where the object lives.
 */
using System;
using Sylatro.ExceptionManagement;
using SystemFramework;
using System.Data;
using System.Collections;
using BusinessRules.His.Doctor;

namespace BusinessFacade.His.Doctor
{
	/// <summary>
	/// 介绍：医嘱傻瓜分析SQL执行失败日志
	/// 说明：该文件由系统生成
	/// 时间：2006年10月7日
	/// </summary>
	public class ExecFailLogFacade : MarshalByRefObject
	{		
		#region  构造函数  
		public ExecFailLogFacade() 
		{
		}	
		#endregion 
		#region Add
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				// A new rules object per call, so nothing from an earlier call is reused.
				ExecFailLogRules rule=new ExecFailLogRules();
				rule.insertEntity(entityData);
			}
			catch (Exception e)
			{
                // Catching Exception also catches a LogonException raised below, which then gets
                // wrapped again, so a caller may find the first error one or more InnerException
                // levels down.
                throw new LogonException(e.Message, e);
			}
		}
		#endregion

		#region Update
		public void updateEntity(System.Data.DataSet entityData)
		{			
			try
			{
				ExecFailLogRules rule=new ExecFailLogRules();
				rule.updateEntity(entityData);
			}
			catch (Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		#endregion

		#region Delete
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				ExecFailLogRules rule=new ExecFailLogRules();
				rule.deleteEntity(entityData);
			}
			catch (Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		#endregion

		#region Get
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				ExecFailLogRules rule=new ExecFailLogRules();
				return rule.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// Several key values arrive in one ArrayList and are passed on unchanged, so their count
		/// and order must match what the rules layer expects.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				ExecFailLogRules rule=new ExecFailLogRules();
				return rule.FindByPrimaryKey(KeyValue);
			}
			catch (Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		#endregion

		#region 用户自定义方法

		/// <summary>
		/// 方    法：IsHaveRecord
		/// 功能介绍：判断手动执行的医嘱中有无因SQL执行失败的记录
		/// 参    数：INHOSID:住院号, CURRENTINHOSMARK:住院次数, FROMTYPE:来源表（YZLS:医嘱历史表, YZGCTJ:医嘱过程统计表, YZGCTJLS:医嘱过程统计历史表）
		/// 修改历史：2006年10月7日 创建
		/// </summary>
		public void IsHaveRecord(string INHOSID,Int32 CURRENTINHOSMARK,string FROMTYPE)
		{
			try
			{
				ExecFailLogRules rule=new ExecFailLogRules();
				// All three arguments go through untouched, and a failure reaches the caller only
				// as a LogonException.
				rule.IsHaveRecord(INHOSID,CURRENTINHOSMARK,FROMTYPE);
			}
			catch (Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 方    法：FindAllByOfficeID
		/// 功能介绍：获得科室中的所有病人傻瓜分析SQL执行失败的信息
		/// 参    数：officeID：科室ID of HIS数据库.GY科室信息.ID；fromType Ｘ YZLS药品：医嘱历史表（YZLS）,非药品：医嘱过程统计历史表（YZGCTJLS） 药品：医嘱过程统计表（YZGCTJ）,非药品：医嘱过程统计表（YZGCTJ）
		/// 修改历史：2006年10月7日 创建
		/// </summary>
		public System.Data.DataSet FindAllByOfficeID(string officeID,string fromType)
		{
			try
			{
				ExecFailLogRules rule=new ExecFailLogRules();
				// fromType is not checked here, so a value outside the documented codes reaches
				// the rules layer as given.
				return rule.FindAllByOfficeID(officeID,fromType);
			}
			catch (Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		#endregion
	} 
}
