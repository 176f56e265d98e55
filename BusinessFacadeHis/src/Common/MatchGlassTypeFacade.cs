/*
 * Forwards create, read, update and delete calls for match-glass type records to
 * MatchGlassTypeRules. It does this from a MarshalByRefObject, so callers in another application
 * domain can use it by reference. Each method creates its own rules object, so nothing is cached
 * between calls. Every exception is rethrown as a LogonException that carries the original message
 * and keeps the original as its inner exception.
 */
using System;
using System.Collections;
using System.Data;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.Common
{
	/// <summary>
	///	选片片型类型
	/// </summary>
	public class MatchGlassTypeFacade :MarshalByRefObject
	{
		/// <summary>
		/// 增加
		/// </summary> 
		/// <param name="entityData">实体容器</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				MatchGlassTypeRules theMatchGlassTypeRole = new MatchGlassTypeRules();
				theMatchGlassTypeRole.insertEntity(entityData);
			}
			catch(Exception ex )
			{ 
				throw new LogonException(ex.Message, ex);
			}
		}


		/// <summary>
		/// 查询一条信息
		/// </summary> 
		/// <param name="strKeyValue">主键</param>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Overload resolution decides which lookup runs. An argument whose static type is
			// ArrayList binds to the overload below. Anything else lands here, including an
			// ArrayList held in an object variable.
			try
			{
				MatchGlassTypeRules theMatchGlassTypeRole = new MatchGlassTypeRules();
				return theMatchGlassTypeRole.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex )
			{
				throw new LogonException(ex.Message, ex);
			}  
		}
		/// <summary>
		/// 查询一条信息
		/// </summary> 
		/// <param name="strKeyValue">主键</param>
		public DataSet FindByPrimaryKey(ArrayList strKeyValue)
		{
			// The list is handed over as is; MatchGlassTypeRules decides how several key values
			// are matched.
			try
			{
				MatchGlassTypeRules theMatchGlassTypeRole = new MatchGlassTypeRules();
				return theMatchGlassTypeRole.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex )
			{
				throw new LogonException(ex.Message, ex);
			}  
		}
		/// <summary>
		/// 删除
		/// </summary> 
		/// <param name="entityData">实体容器</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				MatchGlassTypeRules theMatchGlassTypeRole = new MatchGlassTypeRules();
				theMatchGlassTypeRole.deleteEntity(entityData);
			}
			catch(Exception ex )
			{ 
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 修改
		/// </summary> 
		/// <param name="entityData">实体容器</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				MatchGlassTypeRules theMatchGlassTypeRole = new MatchGlassTypeRules();
				theMatchGlassTypeRole.updateEntity(entityData);	
			}
			catch(Exception ex )
			{ 
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 查询所有信息
		/// </summary> 
		public DataSet FindAll()
		{
			try
			{
				MatchGlassTypeRules theMatchGlassTypeRole = new MatchGlassTypeRules();
				return theMatchGlassTypeRole.FindAll();
			}
			catch ( Exception ex )
			{	
				throw new LogonException(ex.Message, ex);
			}
		}
	}
}
