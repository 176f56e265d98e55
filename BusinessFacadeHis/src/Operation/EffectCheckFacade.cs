/*
 * Forwards create, update, delete and lookup requests for one kind of record to an
 * EffectCheckRules object and hands back whatever DataSet the rules layer returns. No state is
 * shared between calls: each method builds a new rules object, makes a single call and lets it go,
 * so calls may come in any order. Any exception thrown on the way is rethrown as a LogonException
 * with the same message. The class derives from MarshalByRefObject, so callers in another
 * application domain reach it through a proxy.
 */
using System;
using System.Collections;
using System.Data;
using BusinessRules.His.Operation;
using EntityData.His.Operation;
using Sylatro.Framework.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Operation
{
	/// <summary>
	/// EffectCheckFacade 的摘要说明。
	/// </summary>
	public class EffectCheckFacade : MarshalByRefObject
	{
		/// <summary>
		/// Empty constructor; the facade keeps no fields, because every method creates its own
		/// rules object.
		/// </summary>
		public EffectCheckFacade()
		{
		}
		/// <summary>
		/// 插入一个实体
		/// </summary>

		public void insertEntity(DataSet entityData)
        {
            // The rules object is created inside the try, so a failure in its constructor is
            // wrapped the same way as a failure in the call itself.
            try
            {
                EffectCheckRules rules = new EffectCheckRules();
                //执行业务规则，插入实体数据
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // The original exception becomes the inner exception, so its type and stack trace
                // are kept while callers only have to catch one type.
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 更新一个实体
		/// </summary>

		public void updateEntity(DataSet entityData)
        {
            try
            {
                EffectCheckRules rules = new EffectCheckRules();
                //执行业务规则，更新实体数据
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 删除一个实体
		/// </summary>

		public void deleteEntity(DataSet entityData)
        {
            try
            {
                //执行业务规则，删除实体数据
                EffectCheckRules rules = new EffectCheckRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            }

        }

		/// <summary>
		/// 通过主键进行查找
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
            try
            {
                EffectCheckRules rules = new EffectCheckRules();
                // A single key value of any type is passed through unchanged; keys made of several
                // values use the ArrayList overload below.
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
            try
            {
                EffectCheckRules rules = new EffectCheckRules();
                // The ArrayList overload, for keys made of several values; the list is handed over
                // without any check on its length or order.
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns every record the rules layer supplies, with no filter or paging in this layer.
        /// </summary>
        public System.Data.DataSet FindAll()
        {
            try
            {
                EffectCheckRules rules = new EffectCheckRules();
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
