/*
 * Gives remote callers access to LeechdomPurposeRules for reading and maintaining LeechdomPurpose
 * records. Writes take a DataSet, queries return a DataSet or a string, and each instance method
 * makes a new rules object for that call alone. The facade holds no fields, so calls can come in
 * any order from any client. GetLeechdomMaxValue is the only static member and calls a static
 * method on the rules class, while the others pass on the result of the matching rules method
 * without change. Every failure becomes a LogonException that keeps the message and the original
 * exception as InnerException.
 */
using System;

using Sylatro.ExceptionManagement;
using System.Data ;
using System.Runtime.Remoting;

namespace BusinessFacade.His.Common
{
	/// <summary>
	///药品主治类
	/// </summary>
	public class LeechdomPurposeFacade : MarshalByRefObject
	{
		public LeechdomPurposeFacade()
		{
		}
		/// <summary>
		/// 插入记录（有事务保护）
		/// </summary>
		/// <param name="leechPurData">数据定义</param>
		public void insertEntity(DataSet leechPurData)
		{
			// 获得业务规则构件。
			try
			{
				BusinessRules.His.Common.LeechdomPurposeRules rulesMedOrdPur = new BusinessRules.His.Common.LeechdomPurposeRules() ;
				// 获得数据及信息
				rulesMedOrdPur.insertEntity(leechPurData);
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。或改用现在的异常
				throw new  Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 更新记录（有事务保护）
		/// </summary>
		/// <param name="entityData">数据定义</param>
		public void updateEntity(DataSet entityData)
		{
			// 获得业务规则构件。
			try
			{
				BusinessRules.His.Common.LeechdomPurposeRules rulesMedOrdPur = new BusinessRules.His.Common.LeechdomPurposeRules() ;
				// 获得数据及信息				
				rulesMedOrdPur.updateEntity(entityData);
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。或改用现在的异常
				throw new  Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		///<summary>
		///查询药品主治类表中的使用标志为"有效"的药品主治类别。
		///</summary>
        public DataSet FindUseAll()
        {
            try
            {
                // Which rows count as in use is decided by LeechdomPurposeRules.FindUseAll; the
                // facade passes the set through.
                BusinessRules.His.Common.LeechdomPurposeRules rul = new BusinessRules.His.Common.LeechdomPurposeRules();
                // 获得数据及信息
                return rul.FindUseAll();

            }

            catch (Exception e)
            {
                //  记录异常内容并传递
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }

        }
		
		/// <summary>
		/// Static, so it is not reached through the remoting proxy: a client calling it runs it in
		/// its own application domain, where the rules class must also be loadable.
		/// </summary>
		public static string GetLeechdomMaxValue(string LeechdomNo)
		{
			try
			{
				// No rules instance is created here; the static rules method is called directly
				// with LeechdomNo.
				return BusinessRules.His.Common.LeechdomPurposeRules.GetLeechdomMaxValue( LeechdomNo);
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException ( e.Message , e);
			}
		}
		/// <summary>
		/// 删除记录（有事务保护）
		/// </summary>
		/// <param name="entityData">数据定义</param>
		public void deleteEntity(DataSet entityData)
		{
			// 获得业务规则构件。
			try
			{
				BusinessRules.His.Common.LeechdomPurposeRules rulesMedOrdPur = new BusinessRules.His.Common.LeechdomPurposeRules() ;
				// 获得数据及信息				
				rulesMedOrdPur.deleteEntity(entityData);
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。或改用现在的异常
				throw new  Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 根据药品主治编码查询药品主治名称
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>

		public DataSet FindByPrimaryKey(object strKeyValue)
		{		
			// 创建实例
			try
			{
				// Picked for any argument whose static type is not ArrayList; a string code, for
				// example, comes here.
				BusinessRules.His.Common.LeechdomPurposeRules rulesMedOrdClassify = new BusinessRules.His.Common.LeechdomPurposeRules();
				// 获得结果集。
				return rulesMedOrdClassify.FindByPrimaryKey(strKeyValue);
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}

		}

		/// <summary>
		/// 根据主键查询药品主治类表，得到的结果集作为返回值。
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns>执行结果集</returns>
		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{		
			// 创建实例
			try
			{
				// Picked only when the argument is statically an ArrayList; its elements are
				// interpreted by the rules layer.
				BusinessRules.His.Common.LeechdomPurposeRules rulesMedOrdClassify = new BusinessRules.His.Common.LeechdomPurposeRules();
				// 获得结果集
				return rulesMedOrdClassify.FindByPrimaryKey(KeyValue);

			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		
		}
		/// <summary>
		/// 查询医嘱类别表的中所有药品类别
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
			// 创建实例
			try
			{
				BusinessRules.His.Common.LeechdomPurposeRules rulesMedOrdClassify = new BusinessRules.His.Common.LeechdomPurposeRules();
				// 获得结果集
				return rulesMedOrdClassify.FindAll();
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 查询医嘱类别表的中所有物资项目
		/// </summary>
		/// <returns></returns>
		public DataSet FindMaterialAll()
		{
			// 创建实例
			try
			{
				// Calls FindMaterialAll rather than FindAll on the same rules class, so what
				// separates the two result sets is decided in LeechdomPurposeRules.
				BusinessRules.His.Common.LeechdomPurposeRules rulesMedOrdClassify = new BusinessRules.His.Common.LeechdomPurposeRules();
				// 获得结果集
				return rulesMedOrdClassify.FindMaterialAll();
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		public DataSet FindAllData()
		{
			
			try
			{
				// Calls FindAllData, a separate rules method from FindAll; the facade does nothing
				// to make their results alike.
				BusinessRules.His.Common.LeechdomPurposeRules rulesMedOrdClassify = new BusinessRules.His.Common.LeechdomPurposeRules();
				// 获得结果集
				return rulesMedOrdClassify.FindAllData();
			}

			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		public DataSet FindMaterialData()
		{
			
			try
			{
				// Forwards to FindMaterialData with no arguments; any failure is wrapped like the
				// others.
				BusinessRules.His.Common.LeechdomPurposeRules rulesMedOrdClassify = new BusinessRules.His.Common.LeechdomPurposeRules();
				// 获得结果集
				return rulesMedOrdClassify.FindMaterialData();
			}

			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		public string GetIDByName(string name)
		{
			try
			{
				BusinessRules.His.Common.LeechdomPurposeRules rul = new BusinessRules.His.Common.LeechdomPurposeRules();
				// The returned string is exactly what GetIDByName yields, including for a name
				// that matches nothing.
				return rul.GetIDByName(name);

			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		public string GetClassNoByName(string name)
		{
			try
			{
				BusinessRules.His.Common.LeechdomPurposeRules rul = new BusinessRules.His.Common.LeechdomPurposeRules();
				// Takes the same name input as GetIDByName but calls GetClassNoByName, so the
				// string returned comes from a separate lookup.
				return rul.GetClassNoByName(name);

			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		public DataSet FindByName(string name)
		{
			try
			{
				BusinessRules.His.Common.LeechdomPurposeRules rul = new BusinessRules.His.Common.LeechdomPurposeRules();
				return rul.FindByName(name);

			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		public DataSet FindByNo(string No)
		{
			try
			{
				BusinessRules.His.Common.LeechdomPurposeRules rul = new BusinessRules.His.Common.LeechdomPurposeRules();
				// The No string is forwarded untouched; no trimming or null check is done before
				// the rules call.
				return rul.FindByNo(No);

			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		public string FindClassByPurName(string name)
		{
			try
			{
				BusinessRules.His.Common.LeechdomPurposeRules rul = new BusinessRules.His.Common.LeechdomPurposeRules();
				// Returns a single string rather than a DataSet, built by FindClassByPurName from
				// the given name.
				return rul.FindClassByPurName(name);
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		public DataSet FindByClassNo ( string classNo )
		{
			try
			{
				BusinessRules.His.Common.LeechdomPurposeRules rul = new BusinessRules.His.Common.LeechdomPurposeRules();
				// classNo goes straight to FindByClassNo; the facade adds no filtering, so the set
				// holds whatever rows the rules layer selects.
				return rul.FindByClassNo (classNo );
			}
			catch(Exception e)
			{
				// As in every method here, the caller sees only LogonException; the real exception
				// type is found through InnerException.
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
	}
}
