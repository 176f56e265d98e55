/*
 * Gives callers one entry point for inserting, updating, deleting and querying YBMedicineInfo data
 * held in DataSets. Each method builds a new YBMedicineInfoRules, forwards its arguments unchanged
 * and returns whatever that object returns. No state is kept between calls, so the methods can be
 * called in any order. Deriving from MarshalByRefObject lets an instance be used by reference
 * across application domain boundaries.
 */
using System;
using System.Collections;
using System.Data;

using SystemFramework.NewCommon;
using BusinessRules.His.Medicare;
using Sylatro.ExceptionManagement;
namespace BusinessFacade.His.Medicare
{
    /// <summary>
    ///YBMedicineInfoFacade
    /// </summary>
    public class YBMedicineInfoFacade : MarshalByRefObject
    {
        #region 构造
        /// <summary>
        /// Nothing to set up, since the class has no fields.
        /// </summary>
        public YBMedicineInfoFacade()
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
                // A new rules object per call means nothing is shared between calls or between
                // concurrent callers of this facade.
                YBMedicineInfoRules rules=new YBMedicineInfoRules();
                rules.insertEntity(entityData);
            }	
		    catch(Exception ex)
		    {
				// Errors are rewrapped as LogonException with the original as inner exception, the
				// same pattern as in the other facades.
				throw new LogonException(ex.Message,ex);
		    }	 
        }
        /// <summary>
        /// 更新
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try{
                YBMedicineInfoRules rules=new YBMedicineInfoRules();
                rules.updateEntity(entityData);
            }	
		    catch(Exception ex)
		    {
				// Any failure, not only a logon problem, reaches the caller as LogonException, so
				// the real cause must be read from InnerException.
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
                YBMedicineInfoRules rules = new YBMedicineInfoRules();
                // This overload and the parameterless deleteEntity below differ only by argument,
                // so picking the wrong one changes what the rules layer is asked to delete.
                rules.deleteEntity(entityData);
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
                YBMedicineInfoRules rules = new YBMedicineInfoRules();
                // The key is typed as object, so any conversion to the column type is left to the
                // rules layer.
                return rules.FindByPrimaryKey(strKeyValue);
            }	
		    catch(Exception ex)
		    {
				throw new LogonException(ex.Message,ex);
		    }	 
        }
        /// <summary>
        /// Composite-key lookup. The order of values in KeyValue must match the key column order
        /// expected by the rules layer.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                YBMedicineInfoRules rules = new YBMedicineInfoRules();
                return rules.FindByPrimaryKey(KeyValue);
            }	
		    catch(Exception ex)
		    {
				throw new LogonException(ex.Message,ex);
		    }	 
        }
        /// <summary>
        /// 查找所有记录
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                YBMedicineInfoRules rules = new YBMedicineInfoRules();
                // The DataSet comes back from the rules layer as is, so how an empty table looks
                // is decided there.
                return rules.FindAll();
            }	
		    catch(Exception ex)
		    {
				throw new LogonException(ex.Message,ex);
		    }	 
        }
        /// <summary>
        /// 删除所有记录
        /// </summary>
        public void deleteEntity()
        {
            try
            {
                YBMedicineInfoRules rules = new YBMedicineInfoRules();
                // No key or DataSet is passed, so this call's reach is not narrowed by anything
                // the caller supplies.
                rules.deleteEntity();
            }	
		    catch(Exception ex)
		    {
				throw new LogonException(ex.Message,ex);
		    }	 
        }
        #endregion
    }
}
