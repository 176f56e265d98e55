/*
 * Passes insert, update, delete and lookup calls for records held in DataSets to IdentityTypeRules
 * and returns its results unchanged. Each method creates a new IdentityTypeRules, calls the method
 * of the same name and returns what it returns. The class has no fields, so calls share no state
 * and need no particular order. Any exception from the rules layer is rethrown as LogonException,
 * which keeps the original message and carries the original exception as InnerException. Because
 * it derives from MarshalByRefObject, an instance can be used through a proxy from another
 * application domain.
 */
using System;
using System.Data;

using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// 描述：系统证件类型表
    /// </summary>
    public class IdentityTypeFacade : MarshalByRefObject
    {
        /// <summary>
        /// 构造方法
        /// </summary>
        public IdentityTypeFacade()
        {

        }

        /// <summary>
        /// 新增记录
        /// </summary>
        /// <param name="entityData">实体数据对象</param>
        public void insertEntity(DataSet entityData)
        {
            // The wrap hides the original exception type, so a caller that needs it must read
            // InnerException.
            try
            {
                // A fresh rules object on every call means nothing from an earlier call, whether
                // it succeeded or failed, can affect this one.
                IdentityTypeRules identityTypeRules = new IdentityTypeRules();
                identityTypeRules.insertEntity(entityData);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="entityData">实体数据对象</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                IdentityTypeRules identityTypeRules = new IdentityTypeRules();
                identityTypeRules.updateEntity(entityData);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="entityData">实体数据对象</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                IdentityTypeRules identityTypeRules = new IdentityTypeRules();
                identityTypeRules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }



        /// <summary>
        /// 通过主键字段返回一条记录
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // A null or unmatched key is not checked here. IdentityTypeRules decides what comes
            // back in that case.
            try
            {
                IdentityTypeRules identityTypeRules = new IdentityTypeRules();
                return identityTypeRules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查出所有有效记录
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                IdentityTypeRules identityTypeRules = new IdentityTypeRules();
                return identityTypeRules.FindAll();
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
