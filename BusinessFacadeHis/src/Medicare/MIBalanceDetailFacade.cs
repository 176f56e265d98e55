/*
 * Exposes MIBalanceDetailRules to remote callers: entity insert, update and delete from a DataSet,
 * lookups by one key or a key list, and a lookup and a delete keyed by BalanceID. Each method
 * builds its own rules object and forwards its arguments, so no state survives between calls.
 * Every failure leaves as a LogonException wrapping the original.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Medicare
{
	/// <summary>
	/// MIBalanceDetailFacade 的摘要说明。
	/// </summary>
	public class MIBalanceDetailFacade : MarshalByRefObject
	{
		public MIBalanceDetailFacade()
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
				BusinessRules.His.Medicare.MIBalanceDetailRules rule = new BusinessRules.His.Medicare.MIBalanceDetailRules();
				rule.insertEntity(entityData);
			}
			catch(Exception ex)
			{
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
				BusinessRules.His.Medicare.MIBalanceDetailRules rule = new BusinessRules.His.Medicare.MIBalanceDetailRules();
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
				BusinessRules.His.Medicare.MIBalanceDetailRules rule = new BusinessRules.His.Medicare.MIBalanceDetailRules();
				// This delete takes the whole DataSet, as insertEntity and updateEntity do, rather
				// than a key. Compare DeleteByBalanceID below.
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
				BusinessRules.His.Medicare.MIBalanceDetailRules rule = new BusinessRules.His.Medicare.MIBalanceDetailRules();
				// This overload is chosen when the argument's static type is not ArrayList. The
				// DataSet from the rules layer is returned as is, with no row-count check here.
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
				BusinessRules.His.Medicare.MIBalanceDetailRules rule = new BusinessRules.His.Medicare.MIBalanceDetailRules();
				return rule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

        /// <summary>
        /// 根据结算ID查询
        /// </summary>
        /// <param name="BalanceID"></param>
        /// <returns></returns>
        public DataSet FindByBalanceID(string BalanceID)
        {
            try
            {
                BusinessRules.His.Medicare.MIBalanceDetailRules rule = new BusinessRules.His.Medicare.MIBalanceDetailRules();
                // BalanceID is forwarded with no checks here, and the DataSet the rules layer
                // builds is returned unchanged.
                return rule.FindByBalanceID(BalanceID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// This is the counterpart to FindByBalanceID and deletes by the same key. It returns
        /// nothing, so success is signalled only by the absence of a LogonException.
        /// </summary>
        public void DeleteByBalanceID(string BalanceID)
        {
            try
            {
                BusinessRules.His.Medicare.MIBalanceDetailRules rule = new BusinessRules.His.Medicare.MIBalanceDetailRules();
                 rule.DeleteByBalanceID(BalanceID);
            }
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message,ex);
            }
        }
    }
}
