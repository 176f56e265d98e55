/*
 * Routes insert, update, delete, single-key and composite-key lookups, and the full listing of
 * Insurer data to InsurerRules, using one new rules object per call and returning results
 * untouched. The class keeps no fields, so calls can be made in any order without state held by
 * the facade. Because it derives from System.MarshalByRefObject, remote clients hold a proxy and
 * each call runs where the facade lives. Every exception comes back as a LogonException wrapping
 * the original.
 */
using System;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// InsurerFacade 的摘要说明。
	/// </summary>
	public class InsurerFacade : System.MarshalByRefObject
	{
		public InsurerFacade()
		{
		}
		#region InsurerFacade 成员
		/// <summary>
		/// 插入实体InsurerFacades到数据库
		/// </summary>
		/// <param name="entityData">Data of the property.</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				// Creating the rules object inside the try means a failure to construct it is also
				// reported as LogonException.
				InsurerRules  rules = new InsurerRules();
                    rules.insertEntity(entityData);

			}
			catch(Exception ex)
			{
				// The original exception is passed as the inner exception, so its type and stack
				// trace stay available for logging.
				throw new LogonException(ex.Message, ex);
			}

		}

        /// <summary>
        ///更新实体InsurerFacade到数据库
        /// </summary>
        /// <param name="entityData">Data of the property.</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                InsurerRules  rules = new InsurerRules();
                    rules.updateEntity(entityData);


            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 删除Insurer数据库里的记录
        /// </summary>
        /// <param name="entityData">Data of the property.</param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                InsurerRules rules = new InsurerRules();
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
                InsurerRules rules = new InsurerRules();
                // A key typed as object comes here, but a literal null binds to the ArrayList
                // overload, because ArrayList is the more specific parameter type.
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
                InsurerRules rules = new InsurerRules();
                // Values are handed over in the list's own order; this method does not check their
                // count against any key columns.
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
                InsurerRules rules = new InsurerRules();
                // No filtering happens here; the DataSet holds whatever InsurerRules.FindAll
                // selects.
                return rules.FindAll();

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
		#endregion
	}
}
