/*
 * Forwards InStorageMode records and queries to InStorageModeRules, using one new rules object per
 * call, and converts failures into LogonException. The three write methods and FindByPrimaryKey
 * create the rules object inside their try block, while FindByCustom, FindAll and FindZC create it
 * just before it. So only in those three can an exception from the rules constructor reach the
 * caller unwrapped. FindByCustom also replaces the original message with a fixed one.
 */
using System;
using Sylatro.ExceptionManagement;
using System.Data ;
using System.Runtime.Remoting;

namespace BusinessFacade.His.Common
{
	/// <summary>
	///入库方式
	/// </summary>
	public class InStorageModeFacade : MarshalByRefObject
	{
		public InStorageModeFacade()
		{
		}
		/// <summary>
		/// 插入记录（有事务保护）
		/// </summary>
		/// <param name="entityData">数据定义</param>
		public void insertEntity(DataSet entityData)
		{
			// 获得业务规则构件。
			try
			{
                BusinessRules.His.Common.InStorageModeRules rulesMedOrdPur = new BusinessRules.His.Common.InStorageModeRules();
				// 获得数据及信息
				rulesMedOrdPur.insertEntity(entityData);
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。或改用现在的异常
				throw new  Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 更新记录（有事务保护）
		/// </summary>
		/// <param name="entityData">数据定义</param>
		public void updateEntity(DataSet entityData)
		{
			// 获得业务规则构件。
			try
			{
                BusinessRules.His.Common.InStorageModeRules rulesMedOrdPur = new BusinessRules.His.Common.InStorageModeRules();
				// 获得数据及信息				
				rulesMedOrdPur.updateEntity(entityData);
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。或改用现在的异常
				throw new  Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 删除记录（有事务保护）
		/// </summary>
		/// <param name="entityData">数据定义</param>
		public void deleteEntity(DataSet entityData)
		{
			// 获得业务规则构件。
			try
			{
                BusinessRules.His.Common.InStorageModeRules rulesMedOrdPur = new BusinessRules.His.Common.InStorageModeRules();
				// 获得数据及信息				
				rulesMedOrdPur.deleteEntity(entityData);
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。或改用现在的异常
				throw new  Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 根据入库方式编码查询
		/// </summary>

		public DataSet FindByPrimaryKey(object strKeyValue)
		{		
			// 创建实例
			try
			{
                // The key is typed object, so any value can be passed; checking its type or format
                // is left to the rules layer.
                BusinessRules.His.Common.InStorageModeRules rulesMedOrdClassify = new BusinessRules.His.Common.InStorageModeRules();
				// 获得结果集。
				return rulesMedOrdClassify.FindByPrimaryKey(strKeyValue);
			}

			catch(Exception e)
			{
				// 出现异常，记录异常内容并传递。
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}

		}

        /// <summary>
        /// 根据条件查询入库方式表，得到的结果集作为返回值。
        /// </summary>
        /// <param name="condition"></param>
        /// <returns>执行结果集</returns>
        public DataSet FindByCustom(string condition)
        {
            // Built outside the try, so a failure in the constructor is not turned into a
            // LogonException.
            BusinessRules.His.Common.InStorageModeRules BaseCommonModeRules = new BusinessRules.His.Common.InStorageModeRules();
            try
            {
                // The condition string is forwarded unchanged; null or empty is not filtered out
                // here.
                return BaseCommonModeRules.FindByCustom(condition);
            }
            catch (Exception ex)
            {
                // Unlike the other methods, the message is the fixed text 数据提取失败！ rather than
                // ex.Message; the underlying text stays available through InnerException.
                throw new Sylatro.ExceptionManagement.LogonException("数据提取失败！", ex);
            }
        }

		/// <summary>
		/// 查询入库方式表的中所有方式
		/// </summary>
		/// <returns></returns>
		public DataSet FindAll()
		{
            BusinessRules.His.Common.InStorageModeRules BaseCommonModeRules = new BusinessRules.His.Common.InStorageModeRules();
			try
			{
				// Returns whatever set InStorageModeRules.FindAll builds; no filtering is done
				// here.
				return BaseCommonModeRules.FindAll();
			}
			catch(Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
        }

        /// <summary>
		/// 查询入库方式表的中所有出库方式
		/// </summary>
		/// <returns></returns>
        public DataSet FindZC()
        {
            // Same placement as in FindAll: created before the try, so only the call below has its
            // exceptions wrapped.
            BusinessRules.His.Common.InStorageModeRules rulesMedOrdClassify = new BusinessRules.His.Common.InStorageModeRules();
            try
            {
                return rulesMedOrdClassify.FindZC();
            }
            catch (Exception e)
            {
                // Keeps e.Message, so callers see the rules layer's own wording.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
		}
	}
}
