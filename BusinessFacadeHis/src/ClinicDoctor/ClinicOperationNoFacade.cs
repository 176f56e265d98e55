/*
 * Gives clients insert, update, delete and two forms of primary-key lookup for ClinicOperationNo
 * data, and because the class derives from MarshalByRefObject it can be called by reference across
 * an application domain boundary. Each method builds its own ClinicOperationNoRules, forwards the
 * argument unchanged and returns the result as is. The facade keeps no state between calls. Any
 * exception is rethrown as a LogonException that wraps the original.
 */
using System;
using Sylatro.ExceptionManagement;
using BusinessRules.His.ClinicDoctor;



namespace BusinessFacade.His.ClinicDoctor
{
	/// <summary>
	/// ClinicOperationNoFacade 的摘要说明。
	/// </summary>
	public class ClinicOperationNoFacade : MarshalByRefObject
	{
		/// <summary>
		/// The parameterless constructor does no setup, since every method makes its own rules
		/// object.
		/// </summary>
		public ClinicOperationNoFacade()
		{
		}
		#region ClinicOperationNoFacade 成员
		/// <summary>
		/// 插入实体ClinicOperationNo到数据库
		/// </summary>
		/// <param name="entityData">Data of the property.</param>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
                ClinicOperationNoRules rules = new ClinicOperationNoRules();
                rules.insertEntity(entityData);

			}
			catch(Exception ex)
			{
				// Catching Exception turns every failure, including argument and database errors,
				// into LogonException; the message is copied and the original is kept as
				// InnerException.
				throw new LogonException(ex.Message, ex);
			}

		}

        /// <summary>
        ///更新实体ClinicOperationNo到数据库
        /// </summary>
        /// <param name="entityData">Data of the property.</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                ClinicOperationNoRules rules = new ClinicOperationNoRules();
                rules.updateEntity(entityData);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 删除ClinicOperationNo数据库里的记录
        /// </summary>
        /// <param name="entityData">Data of the property.</param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                ClinicOperationNoRules rules = new ClinicOperationNoRules();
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
                ClinicOperationNoRules rules = new ClinicOperationNoRules();
                // Overload choice is made at compile time from the argument's static type: a
                // string or int key comes here as object, while an ArrayList goes to the
                // composite-key overload below. A literal null also binds to the ArrayList
                // overload, because ArrayList is more specific than object.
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
                ClinicOperationNoRules rules = new ClinicOperationNoRules();
                // The ArrayList is passed on untouched; no count or order check is made here, so
                // pairing its items with key columns is left entirely to ClinicOperationNoRules.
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
