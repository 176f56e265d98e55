using System;
using System.Data;
using BusinessRules.His.Storeroom;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Storeroom
{
	/// <summary>
	/// Summary description for SystemModuleFacade.
	/// </summary>
	public class SystemModuleFacade:MarshalByRefObject
	{
		/// <summary>
		/// Constructure
		/// </summary>
		public SystemModuleFacade()
		{
		}

		/// <summary>
		/// 向数据库插入数据
		/// </summary>
		/// <param name="data">需要保存的数据</param>
		/// <returns></returns>
		public void insertSystemModule(EntityData.His.Storeroom.SystemModuleData data)
		{
			// When exceptions occur while interact with the database, just throw the exception to 
			// the above level
			//将数据插入的数据库中，当出现异常的时候，将异常抛入到上一个层次
			try
			{
				// The cast to DataSet is a reference conversion of the SystemModuleData argument,
				// so the rules layer gets the same object.
				SystemModuleRules rules=new SystemModuleRules();
				rules.insertSystemModule((DataSet)data);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 向数据库更新数据
		/// </summary>
		/// <param name="data">要修改的值</param>
		/// <returns></returns>
		public void updateSystemModule(EntityData.His.Storeroom.SystemModuleData data)
		{
			// When exceptions occur while interact with the database, just throw the exception to 
			// the above level
			try
			{
				SystemModuleRules rules=new SystemModuleRules();
				rules.updateSystemModule((DataSet)data);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 向数据库删除数据
		/// </summary>
		/// <param name="data">需要删除的数据</param>
		/// <returns></returns>
		public void deleteSystemModule(EntityData.His.Storeroom.SystemModuleData data)
		{
			// When exceptions occur while interact with the database, just throw the exception to 
			// the above level
			try
			{
				SystemModuleRules rules=new SystemModuleRules();
				rules.deleteSystemModule((DataSet)data);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据主键查找数据
		/// </summary>
		/// <param name="strValue">主键数据</param>
		/// <returns></returns>
		public EntityData.His.Storeroom.SystemModuleData FindByPrimaryKey(object strValue)
		{
			// When exceptions occur while interact with the database, just throw the exception to 
			// the above level
			try
			{
				SystemModuleRules rules=new SystemModuleRules();
				// The cast throws InvalidCastException if the rules layer returns a plain DataSet,
				// and that too is rewrapped as LogonException.
				return (EntityData.His.Storeroom.SystemModuleData)rules.FindByPrimaryKey(strValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}		
	} //end of class
} //end of namespace
