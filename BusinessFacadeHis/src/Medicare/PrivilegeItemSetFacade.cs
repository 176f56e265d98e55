/*
 * Offers insert, update, delete and query of privilege items as DataSet operations. Each method
 * creates a fresh PrivilegeItemSetRules, forwards its argument to it, and turns any exception into
 * a LogonException built from the original message and exception.
 */
using System;
using System.Data;
using IBusinessRules.His.Medicare;
using BusinessRules.His.Medicare;
using SystemFramework.NewCommon;
using EntityData.His.Medicare;


namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// Derives from MarshalByRefObject, so a caller in another application domain holds a proxy and
    /// the methods run where the instance lives. The class has no fields, so calls share no state.
    /// </summary>
    public class  PrivilegeItemSetFacade : MarshalByRefObject
    {
       
        /// <summary>
        /// 方法执行修改操作
        /// </summary>
        /// <param name="entityData"></param>
        public void UpdataEntity(DataSet entityData)
        {
            
            try
            {
                // The rules object is created inside the try, so a failure while constructing it
                // is wrapped the same way as a failure in updataEntity itself.
                PrivilegeItemSetRules rules = new PrivilegeItemSetRules();
                rules.updataEntity(entityData);
                
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="entityData"></param>
        public void InsertEntity(DataSet entityData)
        {
            try
            {
                PrivilegeItemSetRules rules = new PrivilegeItemSetRules();
                rules.InsertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 方法执行删除操作
        /// </summary>
        /// <param name="entityData"></param>
        public void DeleteEntity(DataSet entityData)
        {
            try
            {
                PrivilegeItemSetRules rules = new PrivilegeItemSetRules();
                rules.DeleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询医保特权项目
        /// </summary>
        /// <returns></returns>
        public DataSet getPrivilegeItem()
        {
            try
            {
                PrivilegeItemSetRules rules = new PrivilegeItemSetRules();
                // The DataSet from the rules layer is returned as the same reference, without
                // being inspected or copied here.
                return rules.getPrivilegeItem();
            
            
            }catch (Exception ex)
            {

                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
