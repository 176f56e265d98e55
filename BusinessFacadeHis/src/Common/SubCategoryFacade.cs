/*
 * Passes subcategory record upkeep and queries, including a lookup by inspection type, to
 * SubCategoryRules. It builds one rules object per call and returns the results unchanged. Every
 * exception is rethrown as a LogonException wrapping the original. Only the object-keyed primary
 * key lookup is offered, so a caller passing a list of keys reaches that object overload.
 */
using System;
using Sylatro.ExceptionManagement;
using System.Data;
using EntityData.His.Common;
using BusinessRules.His.Common;
namespace BusinessFacade.His.Common
{
    /// <summary>
    /// CODE EXPLANATION: 提供前台UI用来访问基础应用逻辑层SubCategory类的外观实现
    /// </summary>
    public class SubCategoryFacade:MarshalByRefObject
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public SubCategoryFacade()
		{
		}

        /// <summary>
        /// 功能:添加SubCategory对象入Data的表中
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            try
            {
                SubCategoryRules rules = new SubCategoryRules();
                // entityData is not checked at this layer. An empty or null DataSet goes to the
                // rules call as given.
                rules.insertEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new LogonException( ex.Message, ex);
            }
        }

        /// <summary>
        /// 功能:根据SubCategory业务对象更新数据库中相应的记录
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                SubCategoryRules rules = new SubCategoryRules();
                rules.updateEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new LogonException( ex.Message,ex);
            }
        }		

        /// <summary>
        /// 功能:根据DataSet类型的数据对象删除SubCategory对象
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            try
            {
                SubCategoryRules rules = new SubCategoryRules();
                // Deletion is driven wholly by the rows in the DataSet passed in. The facade
                // neither reads nor changes them.
                rules.deleteEntity(entityData);
            }
            catch(Exception ex)
            {
                throw new LogonException( ex.Message,ex);
            }
        }

        /// <summary>
        /// 功能:根据需求中的主键值类型检索相关的记录号
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SubCategoryRules rules = new SubCategoryRules();
                // The key is typed as object, so whatever value the caller holds, string or
                // number, reaches the rules call without conversion.
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException( ex.Message,ex);
            }
        }

        /// <summary>
        /// 功能:获取全部的SubCategory对象记录
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet FindAll()
        {
            try
            {
                SubCategoryRules rules = new SubCategoryRules();
                return rules.FindAll();
            }
            catch(Exception ex)
            {
                throw new LogonException( ex.Message,ex);
            }
        }


        /// <summary>
        ///通过检查类型查询数据
        /// </summary>
        /// <param name="insType"></param>
        /// <returns></returns>
        public DataSet FindByInspectType(string insType)
        {
            try
            {
                SubCategoryRules rules = new SubCategoryRules();
                // The inspection type string is passed on without trimming or checks, so the rules
                // call sees exactly the text the caller sent.
                return rules.FindByInspectType(insType);
            }
            catch (Exception ex)
            {
                // The inner exception is kept, so callers can still reach the rules layer's
                // original failure through InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
