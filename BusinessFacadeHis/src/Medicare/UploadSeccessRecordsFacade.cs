/*
 * Exposes insert, update, delete and primary-key lookup for UploadSeccessRecordsRules as a
 * MarshalByRefObject facade. Each method creates a new rules object, forwards its argument and
 * returns any result, so no state survives between calls. Every exception is rethrown as
 * LogonException, carrying the same message and keeping the original as the inner exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Medicare
{
    public class UploadSeccessRecordsFacade : MarshalByRefObject
    {

        #region 构造函数
        public UploadSeccessRecordsFacade()
        {
        }
        #endregion

        #region 数据保存

        /// <summary>
        /// 添加方法
        /// </summary>
        /// <param name="entityData">待添加的数据集</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // The rules type is written with its full namespace because this file imports only
                // System, System.Data and the exception namespace.
                BusinessRules.His.Medicare.UploadSeccessRecordsRules rule = new BusinessRules.His.Medicare.UploadSeccessRecordsRules();
                rule.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // Wrapping every Exception means callers never see the original type directly.
                // They must inspect InnerException to find it.
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 修改方法
        /// </summary>
        /// <param name="entityData">待修改的数据集</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Medicare.UploadSeccessRecordsRules rule = new BusinessRules.His.Medicare.UploadSeccessRecordsRules();
                // The DataSet is forwarded untouched; the facade does not check whether it holds
                // any changes.
                rule.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除方法
        /// </summary>
        /// <param name="entityData">待删除的数据集</param>
        public void deleteEntity(DataSet entityData)
        {

            try
            {
                BusinessRules.His.Medicare.UploadSeccessRecordsRules rule = new BusinessRules.His.Medicare.UploadSeccessRecordsRules();
                // Deletion is handed entirely to the rules layer; the facade does not check the
                // DataSet.
                rule.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据一个主键查询
        /// </summary>
        /// <param name="strKeyValue">字符串类型的主键</param>
        /// <returns>返回Dataset</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Medicare.UploadSeccessRecordsRules rule = new BusinessRules.His.Medicare.UploadSeccessRecordsRules();
                // A single string key binds to this object overload, since the other overload
                // requires an ArrayList.
                return rule.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据多个主键查询
        /// </summary>
        /// <param name="KeyValue">主键值集合（按顺序）</param> 
        /// <returns>记录集</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Medicare.UploadSeccessRecordsRules rule = new BusinessRules.His.Medicare.UploadSeccessRecordsRules();
                // The list is passed in its given order; the facade does not check the key count.
                return rule.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
