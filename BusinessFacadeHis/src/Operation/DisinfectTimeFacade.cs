/*
 * Forwards create, update, delete and lookup requests for sterilization-time records to a new
 * DisinfectTimeRules instance made inside each method. The class derives from MarshalByRefObject,
 * so a caller in another application domain works with it through a proxy rather than a copy. It
 * has no fields, so calls share no state and may come in any order. Every method catches any
 * exception from the rules layer and rethrows it as a LogonException, passing the original message
 * and the caught exception as constructor arguments.
 */
using System;
using System.Data;
using System.Collections;

namespace BusinessFacade.His.Operation
{
	/// <summary>
	///DisinfectTimeFacade 的摘要说明。
	/// </summary>
	public class DisinfectTimeFacade:MarshalByRefObject
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public DisinfectTimeFacade(){}

        #region

        /// <summary>
        /// 插入灭菌时间
        /// </summary>
        /// <param name="entityData">灭菌时间实体数据集</param>
        public void insertEntity(DataSet entityData)
        {
            // The try also covers building the rules object, so a failure while constructing it is
            // wrapped the same way as a failure in the insert itself.
            try
            {
                // A fresh rules object per call keeps the facade stateless; nothing is cached or
                // reused between requests.
                BusinessRules.His.Operation.DisinfectTimeRules rule =new BusinessRules.His.Operation.DisinfectTimeRules();
                rule.insertEntity(entityData);
            }
            catch(Exception ex)
            {
                // Callers only ever see LogonException here, whatever the underlying exception
                // type was; the caught exception is handed along as the second argument.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 更新灭菌时间
        /// </summary>
        /// <param name="entityData">灭菌时间实体数据集</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Operation.DisinfectTimeRules rule=new BusinessRules.His.Operation.DisinfectTimeRules();
                rule.updateEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }	
	
        /// <summary>
        /// 删除灭菌时间
        /// </summary>
        /// <param name="entityData">灭菌时间实体数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Operation.DisinfectTimeRules rule=new BusinessRules.His.Operation.DisinfectTimeRules();
                rule.deleteEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }	

        /// <summary>
        /// 由主键获取灭菌时间实体数据
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Operation.DisinfectTimeRules rule=new BusinessRules.His.Operation.DisinfectTimeRules();
                // The DataSet from the rules layer is returned as is, with no check for an empty
                // result.
                return rule.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
		/// <summary>
        /// 由主键集合获取灭菌时间实体数据
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				BusinessRules.His.Operation.DisinfectTimeRules rule=new BusinessRules.His.Operation.DisinfectTimeRules();
				// The key list is passed through unchanged, so the handling of an empty list or
				// repeated keys is left to the rules layer.
				return rule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
        /// 获取灭菌时间所有实体数据
		/// </summary>
		public DataSet FindAll()
		{
			try
			{
				BusinessRules.His.Operation.DisinfectTimeRules rule=new BusinessRules.His.Operation.DisinfectTimeRules();
				// No filter is applied at this level; the result is whatever the rules layer
				// returns for the whole table.
				return rule.FindAll();
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion
	}
}
