/*
 * Passes CodexNodes data changes and queries through to CodexNodesRules. Insert, update and delete
 * take a DataSet, and the lookups take an object key, a string key or an ArrayList of composite
 * key values, or return all rows. Each call uses its own new rules object and keeps nothing
 * afterwards, so calls are independent. Any exception is rethrown as a LogonException wrapping the
 * original, which is what callers of this MarshalByRefObject see.
 */
using System;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// CodexNodesFacade 的摘要说明。
	/// </summary>
	public class CodexNodesFacade : MarshalByRefObject
	{
		public CodexNodesFacade()
		{
		}
		#region CodexNodesFacade 成员
		/// <summary>
		/// 插入实体CodexNodes到数据库
		/// </summary>
		/// <param name="entityData">Data of the property.</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
                CodexNodesRules rules = new CodexNodesRules();
                // No validation happens before the call; an empty or null DataSet reaches
                // CodexNodesRules as given, and any resulting error comes back wrapped.
                rules.insertEntity(entityData);

			}
			catch(Exception ex)
			{
				// Every exception type is wrapped the same way, so a caller cannot tell a failed
				// insert from a failed rules constructor by exception type alone; InnerException
				// holds that detail.
				throw new LogonException(ex.Message, ex);
			}

		}

        /// <summary>
        ///更新实体CodexNodes到数据库
        /// </summary>
        /// <param name="entityData">Data of the property.</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                CodexNodesRules rules = new CodexNodesRules();
                rules.updateEntity(entityData);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 删除CodexNodes数据库里的记录
        /// </summary>
        /// <param name="entityData">Data of the property.</param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                CodexNodesRules rules = new CodexNodesRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 查询单值主键
        /// </summary>
        /// <param name="strKeyValue">(主键值)</param>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                CodexNodesRules rules = new CodexNodesRules();
                // Three FindByPrimaryKey overloads exist and the compiler picks by static type: a
                // key typed as string goes to the string overload further down, a key typed as
                // object comes here even if it holds a string, and an ArrayList goes to the
                // composite-key overload.
                return rules.FindByPrimaryKey(strKeyValue);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 查询多值组合主键
        /// </summary>
        /// <param name="KeyValue">列名（值1，值2，值3，...）,字段之间用逗号隔开</param>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                CodexNodesRules rules = new CodexNodesRules();
                return rules.FindByPrimaryKey(KeyValue);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 查询所有的数据
        /// </summary>
        /// <returns>DataSet</returns>
        public System.Data.DataSet FindAll()
        {
            try
            {
                CodexNodesRules rules = new CodexNodesRules();
                // All rows are returned in one DataSet and no paging is added here; size and order
                // come from CodexNodesRules.FindAll.
                return rules.FindAll();

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 查询单值主键
        /// </summary>
        /// <param name="KeyValue">(主键值)</param>
        public System.Data.DataSet FindByPrimaryKey(string KeyValue)
        {
            try
            {
                CodexNodesRules rules = new CodexNodesRules();
                // Both this string overload and the ArrayList overload accept null and neither is
                // more specific, so a call with a literal null is ambiguous and will not compile;
                // casting it to object selects the object overload.
                return rules.FindByPrimaryKey(KeyValue);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion
    }
}
