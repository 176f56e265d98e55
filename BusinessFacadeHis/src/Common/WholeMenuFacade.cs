/*
 * Forwards DataSet-based insert, update, delete and query calls for menu records to a newly
 * created WholeMenuRules object, returning its result without change. The facade keeps no fields,
 * so each call stands alone and calls may come in any order. Lookups come as overloads that differ
 * only in argument type or count, and the compiler picks the rules overload that matches. Every
 * method rethrows any failure as LogonException, keeping the message and the original as inner
 * exception.
 */
namespace BusinessFacade.His.Common
{
	using System;
	using System.Data;
	using System.Collections;
	using Sylatro.ExceptionManagement;
	/// <summary>
	/// WholeMenuFacade 的摘要说明
	/// </summary>
	public class WholeMenuFacade : System.MarshalByRefObject
	{
		
		public WholeMenuFacade()
		{
		}
		/// <summary>
		/// 外部方法
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity(DataSet entityData)
		{
			/// 入口
			try
			{
				BusinessRules.His.Common.WholeMenuRules rule = new BusinessRules.His.Common.WholeMenuRules();
				rule.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}


		public void updateEntity(DataSet entityData)
		{
			/// 入口
			try
			{
				BusinessRules.His.Common.WholeMenuRules rule = new BusinessRules.His.Common.WholeMenuRules();
				rule.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public void deleteEntity(DataSet entityData)
		{
			/// 入口
			try
			{
				BusinessRules.His.Common.WholeMenuRules rule = new BusinessRules.His.Common.WholeMenuRules();
				rule.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			/// 入口
			try
			{
				BusinessRules.His.Common.WholeMenuRules rule = new BusinessRules.His.Common.WholeMenuRules();
				return rule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// This overload takes an ArrayList of key values instead of a single object, and the list
		/// is passed on as given.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			/// 入口
			try
			{
				BusinessRules.His.Common.WholeMenuRules rule = new BusinessRules.His.Common.WholeMenuRules();
				return rule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#region LogonFacade 自动生成多条查询
		public DataSet FindAll()
		{
			/// 入口
			try
			{
				BusinessRules.His.Common.WholeMenuRules rule = new BusinessRules.His.Common.WholeMenuRules();
				return rule.FindAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
        /// <summary>
        /// 根据插件ID查询所有菜单记录
        /// </summary>
        /// <param name="PLUGINID">插件ID</param>
        /// <returns></returns>
        public DataSet FindByPluginID(Object PLUGINID)
        {
            try
            {
                BusinessRules.His.Common.WholeMenuRules rule = new BusinessRules.His.Common.WholeMenuRules();
                // The plugin ID is typed as object and forwarded untouched; the facade does no
                // conversion or validation of it.
                return rule.FindByPluginID(PLUGINID);
            }
            catch (Exception ex)
            {
                // Wrapping here matches the other methods, so callers can catch one exception type
                // for every call on this facade.
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 根据插件ID查询所有菜单记录
        /// </summary>
        /// <param name="PLUGINID">插件ID</param>
        /// <param name="NodeName">菜单名称</param>
        /// <returns></returns>
        public DataSet FindByPluginID(Object PLUGINID,string NodeName)
        {
            try
            {
                BusinessRules.His.Common.WholeMenuRules rule = new BusinessRules.His.Common.WholeMenuRules();
                // Adds a node name to the plugin ID filter. Both values go to the two-argument
                // rules overload, and a null name is forwarded as is.
                return rule.FindByPluginID(PLUGINID, NodeName);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
    }
}
