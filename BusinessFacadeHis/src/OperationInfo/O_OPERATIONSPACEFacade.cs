/*
 * Lets remote callers work with O_OPERATIONSPACERules: DataSet-based insert, update and delete, an
 * update that also takes an operation state, lookups by key, key list or all rows, and a delete by
 * key. Every method creates its own rules object, forwards the arguments unchanged and rewraps any
 * exception as a LogonException. No state or call order is shared between calls.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.OperationInfo
{
	/// <summary>
	/// O_OPERATIONSPACEFacade 的摘要说明。
	/// </summary>
	public class O_OPERATIONSPACEFacade : MarshalByRefObject
	{
		public O_OPERATIONSPACEFacade()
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
                BusinessRules.His.OperationInfo.O_OPERATIONSPACERules rule = new BusinessRules.His.OperationInfo.O_OPERATIONSPACERules();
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
                BusinessRules.His.OperationInfo.O_OPERATIONSPACERules rule = new BusinessRules.His.OperationInfo.O_OPERATIONSPACERules();
				rule.updateEntity(entityData);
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
        public void updateEntity(DataSet entityData, string operationState)
        {
            try
            {
                BusinessRules.His.OperationInfo.O_OPERATIONSPACERules rule = new BusinessRules.His.OperationInfo.O_OPERATIONSPACERules();
                // The two updateEntity overloads differ only by operationState. Passing it routes
                // to the rules overload that also receives the state string, which is forwarded
                // without a null or empty check.
                rule.updateEntity(entityData, operationState);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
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
                BusinessRules.His.OperationInfo.O_OPERATIONSPACERules rule = new BusinessRules.His.OperationInfo.O_OPERATIONSPACERules();
				// This removes using the DataSet contents, whereas DeleteByPrimaryKey below
				// removes by a bare key value.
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
                BusinessRules.His.OperationInfo.O_OPERATIONSPACERules rule = new BusinessRules.His.OperationInfo.O_OPERATIONSPACERules();
				// This overload is chosen whenever the argument's static type is not ArrayList,
				// including an ArrayList held in an object variable.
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
                BusinessRules.His.OperationInfo.O_OPERATIONSPACERules rule = new BusinessRules.His.OperationInfo.O_OPERATIONSPACERules();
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
                BusinessRules.His.OperationInfo.O_OPERATIONSPACERules rule = new BusinessRules.His.OperationInfo.O_OPERATIONSPACERules();
				// Everything the rules layer returns comes back in one DataSet; nothing is
				// filtered or paged here.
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
                BusinessRules.His.OperationInfo.O_OPERATIONSPACERules rule = new BusinessRules.His.OperationInfo.O_OPERATIONSPACERules();
                // The key is object-typed and passes through unchecked, so how key types and null
                // are handled is left to the rules layer.
                rule.DeleteByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		#endregion
	}
}
