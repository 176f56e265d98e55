/*
 * Gives callers insert, update, delete and lookup access to illness records, plus two reference
 * queries. Each call creates a fresh YBIllnessInfoRules, passes its argument through, and returns
 * the rules result untouched. The facade holds no state between calls, so its methods need no call
 * order. As a MarshalByRefObject it can be reached through a proxy from another application
 * domain. Any exception raised inside a try block, whether from the rules constructor or the call,
 * is rethrown as a LogonException with the same message and the original as inner exception.
 * Callers therefore catch one exception type for every failure.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.Medicare;
using BusinessRules.His.Medicare;

namespace BusinessFacade.His.Medicare
{
	/// <summary>
	/// 大病种病名信息表
	/// </summary>
	public class YBIllnessInfoFacade : MarshalByRefObject
	{
		public YBIllnessInfoFacade()
		{
		}
		public void insertEntity(DataSet entityData)
		{
			try
			{
				YBIllnessInfoRules rule=new YBIllnessInfoRules();
				rule.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public void updateEntity(DataSet entityData)
		{
			try
			{
				YBIllnessInfoRules rule=new YBIllnessInfoRules();
				rule.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			try
			{
				YBIllnessInfoRules rule=new YBIllnessInfoRules();
				rule.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// The static type of the argument chooses the overload. A variable declared as ArrayList
		/// binds to the ArrayList overload below; the same list held in an object variable binds
		/// here.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				YBIllnessInfoRules rule=new YBIllnessInfoRules();
				return rule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				YBIllnessInfoRules rule=new YBIllnessInfoRules();
				return rule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Nothing is passed to the rules layer, so what this removes is decided entirely by
		/// YBIllnessInfoRules.deleteEntity().
		/// </summary>
		public void deleteEntity()
		{
			try
			{
				YBIllnessInfoRules rule=new YBIllnessInfoRules();
				rule.deleteEntity();
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public DataSet FindAll()
		{
			try
			{
				YBIllnessInfoRules rule=new YBIllnessInfoRules();
				return rule.FindAll();
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 大病种与病症对照表
		/// </summary>
		public DataSet FindDBZInfo()
		{
			try
			{
				YBIllnessInfoRules rule=new YBIllnessInfoRules();
				// Each query creates its own rules object, so the two reference queries can be
				// called separately and in either order.
				return rule.FindDBZInfo();
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 统筹比例、大病种与病症对照表
		/// </summary>
		public DataSet FindSYBXInfo()
		{
			try
			{
				YBIllnessInfoRules rule=new YBIllnessInfoRules();
				return rule.FindSYBXInfo();
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
	}
}
