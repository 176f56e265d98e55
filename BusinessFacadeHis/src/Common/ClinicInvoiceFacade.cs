/*
 * Forwards insert, update and delete of ClinicInvoice DataSets, lookups by a single or composite
 * primary key, and a full listing to ClinicInvoiceRules. Every method creates a new rules object,
 * makes one call and returns that call's result unchanged, so no state is shared between calls and
 * they may be made in any order. Failures of any type surface as a LogonException holding the
 * original exception, and deriving from MarshalByRefObject lets a client in another application
 * domain call the facade by reference.
 */
using System;
using Sylatro.ExceptionManagement;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// ClinicInvoiceFacade 的摘要说明。
	/// </summary>
	public class ClinicInvoiceFacade : MarshalByRefObject
	{
		public ClinicInvoiceFacade()
		{
		}
		#region ClinicInvoiceFacade 成员
		/// <summary>
		/// 插入实体ClinicInvoiceFacades到数据库
		/// </summary>
		/// <param name="entityData">Data of the property.</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				// Insert, update and delete all take a DataSet and forward it as given; which rows
				// are written, and how, is decided by ClinicInvoiceRules, not here.
				ClinicInvoiceRules  rules = new ClinicInvoiceRules();
                rules.insertEntity(entityData);

			}
			catch(Exception ex)
			{
				// Only the exception type changes: the message text is copied and the original
				// exception, with its own stack trace, stays reachable through InnerException.
				throw new LogonException(ex.Message, ex);
			}

		}

        /// <summary>
        ///更新实体ClinicInvoiceFacade到数据库
        /// </summary>
        /// <param name="entityData">Data of the property.</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                ClinicInvoiceRules  rules = new ClinicInvoiceRules();
                    rules.updateEntity(entityData);


            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 删除ClinicInvoice数据库里的记录
        /// </summary>
        /// <param name="entityData">Data of the property.</param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                ClinicInvoiceRules rules = new ClinicInvoiceRules();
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
                ClinicInvoiceRules rules = new ClinicInvoiceRules();
                // An object-typed key covers single-column keys of any type; because an ArrayList
                // overload also exists, passing a literal null binds to that overload instead of
                // this one.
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
                ClinicInvoiceRules rules = new ClinicInvoiceRules();
                return rules.FindByPrimaryKey(KeyValue);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 查询所有的数据,按着编码顺序
        /// </summary>
        /// <returns>DataSet</returns>
        public System.Data.DataSet FindAllByID()
        {
            try
            {
                ClinicInvoiceRules rules = new ClinicInvoiceRules();
                // No ordering is applied here; the DataSet is returned exactly as
                // ClinicInvoiceRules.FindAllByID builds it.
                return rules.FindAllByID();

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
		#endregion
	}
}
