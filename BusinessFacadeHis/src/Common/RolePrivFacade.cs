/*
 * Forwards role-privilege operations to a RolePrivRules object: inserting, updating and deleting
 * rows from a DataSet, finding rows by primary key, and reading a role's menu and toolbar data.
 * Each method creates its own rules object inside a try block, so no state is shared between calls
 * and the methods can be called in any order. Any exception becomes a LogonException. Because the
 * class derives from MarshalByRefObject, callers in another application domain reach it through a
 * proxy rather than a copy.
 */
using System;
using System.Data;
using System.Collections;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// RolePrivFacade 的摘要说明。
	/// </summary>
	public class RolePrivFacade : MarshalByRefObject
	{
        /// <summary>
		/// 构造函数
		/// </summary>
        public RolePrivFacade()
        {
        
        }

        /// <summary>
        /// 插入单表数据
        /// </summary>
        /// <param name="entityData">实体数据集</param>
        public void  insertEntity(DataSet entityData)
        {
            try
            {
                // A new rules object per call means nothing is cached and no instance outlives the
                // method.
                RolePrivRules rule = new RolePrivRules();
                rule.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Every failure, whatever its type, is rethrown as a LogonException with the same
                // message; the original exception stays reachable as InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新单表数据
        /// </summary>
        /// <param name="entityData">实体数据集</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                RolePrivRules rule = new RolePrivRules();
                rule.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除单表数据
        /// </summary>
        /// <param name="entityData">实体数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                RolePrivRules rule = new RolePrivRules();
                rule.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据表ROLE_PRIV的主键,得到单表的数据集
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>单表的数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                RolePrivRules rule = new RolePrivRules();
                // The DataSet from the rules layer is returned as it is, with no filtering or
                // copying here.
                return rule.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }        
        }

        /// <summary>
        /// 根据表ROLE_PRIV的主键,得到单表的数据集
        /// </summary>
        /// <param name="KeyValue">主键值：数组</param>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                RolePrivRules rule = new RolePrivRules();
                // The ArrayList of key values is passed on unchanged; its order and contents are
                // not checked here.
                return rule.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }        
        }
        /// <summary>
        /// 取角色权限
        /// </summary>
        public DataSet GetARoleMenu(string roleID)
        {
            try
            {
                RolePrivRules rule = new RolePrivRules();
                return rule.GetARoleMenu(roleID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same forwarding and wrapping pattern as GetARoleMenu, using the role id to fetch toolbar
        /// data instead of menu data.
        /// </summary>
        public DataSet GetARoleToolBar(string roleID)
        {
            try
            {
                RolePrivRules rule = new RolePrivRules();
                return rule.GetARoleToolBar(roleID);
            }
            catch (Exception ex)
            { 
                throw new LogonException(ex.Message, ex);
            }
        }


    }
}
