/*
 * Exposes the operations of I_BALANCE_OTHERMONEYINFORules to remote callers: insert, update and
 * delete from a DataSet, lookups by one key, a key list or all rows, a delete by diagnose ID and
 * medtype, and a period summary query. Every public method builds a fresh rules object, forwards
 * its arguments unchanged and returns whatever that call returns. The class holds no fields, so
 * calls share no state and may arrive in any order. Any exception on the way out is rethrown as a
 * LogonException.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Medicare
{
	/// <summary>
	/// I_BALANCE_OTHERMONEYINFOFacade 的摘要说明。
	/// </summary>
	public class I_BALANCE_OTHERMONEYINFOFacade : MarshalByRefObject
	{
		/// <summary>
		/// The constructor takes no parameters and does nothing, so instances can be created
		/// without setup because they hold no state.
		/// </summary>
		public I_BALANCE_OTHERMONEYINFOFacade()
		{
		}
        
        #region 方法
		/// <summary>
		/// 插入一条新纪录
		/// </summary>
		/// <param name="entityData">实体数据集</param>
		public void insertEntity(DataSet entityData)
		{
			try
			{
				// A new rules object is built for each call, which keeps calls independent. If its
				// constructor throws, the catch below still wraps the error.
				BusinessRules.His.Medicare.I_BALANCE_OTHERMONEYINFORules rule = new BusinessRules.His.Medicare.I_BALANCE_OTHERMONEYINFORules();
				rule.insertEntity(entityData);
			}
			catch(Exception ex)
			{
				// The rethrown LogonException keeps the original message and carries the original
				// exception as InnerException. Callers that catch specific exception types will
				// only ever see LogonException here, and an exception that is already a
				// LogonException is wrapped a second time.
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 更新一条记录
		/// </summary>
		/// <param name="entityData">实体数据集</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Medicare.I_BALANCE_OTHERMONEYINFORules rule = new BusinessRules.His.Medicare.I_BALANCE_OTHERMONEYINFORules();
				rule.updateEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
         
       
        
		/// <summary>
		/// 删除一条记录
		/// </summary>
		/// <param name="entityData">实体数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Medicare.I_BALANCE_OTHERMONEYINFORules rule = new BusinessRules.His.Medicare.I_BALANCE_OTHERMONEYINFORules();
				rule.deleteEntity(entityData);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// 逐一主键查询
		/// </summary>
		/// <param name="strKeyValue">主键</param>
		/// <returns>包含一条记录的数据集合</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				// The overload is chosen by the static type of the argument. A key held in a
				// variable typed object lands here even if it is an ArrayList, instead of going to
				// the batch overload below.
				BusinessRules.His.Medicare.I_BALANCE_OTHERMONEYINFORules rule = new BusinessRules.His.Medicare.I_BALANCE_OTHERMONEYINFORules();
				return rule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 批量主键查询
		/// </summary>
		/// <param name="KeyValue">主键集</param>
		/// <returns>包含N条记录的数据集</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
				// This overload is reached when the caller passes a variable typed ArrayList. The
				// list goes on to the rules layer with no check here for null or empty lists.
				BusinessRules.His.Medicare.I_BALANCE_OTHERMONEYINFORules rule = new BusinessRules.His.Medicare.I_BALANCE_OTHERMONEYINFORules();
				return rule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
        

		/// <summary>
		/// 查找所有实体
		/// </summary>
		/// <returns>包含所有实体集</returns>
		public DataSet FindAll()
		{
			try
			{
				BusinessRules.His.Medicare.I_BALANCE_OTHERMONEYINFORules rule = new BusinessRules.His.Medicare.I_BALANCE_OTHERMONEYINFORules();
				return rule.FindAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
        
        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="strKeyValue">主键</param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                // This deletes by a bare key value, unlike deleteEntity, which takes a whole
                // DataSet. The key is passed on without any type or null check here.
                BusinessRules.His.Medicare.I_BALANCE_OTHERMONEYINFORules rule = new BusinessRules.His.Medicare.I_BALANCE_OTHERMONEYINFORules();
                rule.DeleteByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		#endregion
        /// <summary>
        /// 批量主键查询
        /// </summary>
        /// <param name="KeyValue">主键集</param>
        /// <returns>包含N条记录的数据集</returns>
        public DataSet FindAllByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Medicare.I_BALANCE_OTHERMONEYINFORules rule = new BusinessRules.His.Medicare.I_BALANCE_OTHERMONEYINFORules();
                // This calls a different rules method from FindByPrimaryKey(ArrayList), although
                // both take the same kind of key list; any difference in their results comes from
                // the rules layer.
                return rule.FindAllByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据病人门住院ID删除病人门住院费用信息
        /// </summary>
        /// <param name="diagnoseId"></param>
        /// <param name="medtype"></param>
        public void DeleteOtherInfo(string diagnoseId, string medtype)
        {
            try
            {
                BusinessRules.His.Medicare.I_BALANCE_OTHERMONEYINFORules rule = new BusinessRules.His.Medicare.I_BALANCE_OTHERMONEYINFORules();
                // Both strings are forwarded as given; null or empty values are not screened here.
                rule.DeleteOtherInfo(diagnoseId, medtype);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 统计病人费用分类汇总信息
        /// </summary>
        /// <param name="operatorID"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="medtype"></param>
        /// <param name="flag"></param>
        /// <param name="balanceSign"></param>
        /// <returns></returns>
        public DataSet FindItemMoney(string operatorID, DateTime startTime, DateTime endTime, int medtype, int flag, string balanceSign)
        {
            try
            {
                BusinessRules.His.Medicare.I_BALANCE_OTHERMONEYINFORules rule = new BusinessRules.His.Medicare.I_BALANCE_OTHERMONEYINFORules();
                // The six filters are passed in parameter order. medtype and flag are integers
                // here while operatorID and balanceSign stay strings, so callers convert before
                // calling.
                return rule.FindItemMoney(operatorID, startTime, endTime, medtype, flag, balanceSign);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
