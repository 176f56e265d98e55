/*
 * Hands insert, update, delete and primary-key lookup for DataSet records to a new
 * changeHosmodeRules instance on each call, and returns its result unchanged. No state is kept
 * between calls, so the calls can come in any order. Any exception from below is rethrown as a
 * LogonException that carries the same message, with the original as its inner exception.
 */
using System;
using System.Data;
using System.Collections;

using SystemFramework.NewCommon;
using BusinessRules.His.Medicare;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Medicare
{
    /// <summary>
    ///changeHosmodeFacade
    /// </summary>
    public class changeHosmodeFacade : MarshalByRefObject
    {
        #region 构造
        public changeHosmodeFacade()
        { 
        }
        #endregion
        #region 增删改查
        
        /// <summary>
        /// 插入
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try{
                changeHosmodeRules ent=new changeHosmodeRules();
                ent.insertEntity(entityData);
            }	
		    catch(Exception ex)
		    {
				// An exception that is already a LogonException is also caught and wrapped again,
				// so callers who look for the real cause must walk InnerException.
				throw new LogonException(ex.Message,ex);
		    }	 
        }
        /// <summary>
        /// 更新
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try{
                changeHosmodeRules ent=new changeHosmodeRules();
                ent.updateEntity(entityData);
            }	
		    catch(Exception ex)
		    {
				throw new LogonException(ex.Message,ex);
		    }	 
        }
        /// <summary>
        /// 删除
        /// </summary>
         
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                changeHosmodeRules ent = new changeHosmodeRules();
                ent.deleteEntity(entityData);
            }	
		    catch(Exception ex)
		    {
				throw new LogonException(ex.Message,ex);
		    }	 
		}
		/// <summary>
		/// 按逐渐查找
		/// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                changeHosmodeRules ent = new changeHosmodeRules();
                return ent.FindByPrimaryKey(strKeyValue);
            }	
		    catch(Exception ex)
		    {
				throw new LogonException(ex.Message,ex);
		    }	 
        }
        /// <summary>
        /// An argument whose static type is ArrayList binds to this overload, because ArrayList is
        /// more specific than object. A list held in an object variable binds to the overload above
        /// instead.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                changeHosmodeRules ent = new changeHosmodeRules();
                return ent.FindByPrimaryKey(KeyValue);
            }	
		    catch(Exception ex)
		    {
				throw new LogonException(ex.Message,ex);
		    }	 
        }
        #endregion
    }
}
