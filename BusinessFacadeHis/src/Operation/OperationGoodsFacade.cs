/*
 * Exposes the operation-goods (手术物品) data operations as a MarshalByRefObject facade, so remote or
 * cross-AppDomain callers reach it through a proxy. Each method creates a new
 * BusinessRules.His.Operation.OperationGoodsRules instance, forwards its arguments unchanged and
 * returns the rules' result as is, keeping no state between calls. Every failure is rethrown as
 * Sylatro.ExceptionManagement.LogonException with the original message and the original exception
 * as inner exception.
 */
using System;
using System.Data;
using System.Collections;

namespace BusinessFacade.His.Operation
{

    /// <summary>
    /// 手术物品实体基础数据类
    /// </summary>

    public class OperationGoodsFacade : System.MarshalByRefObject
    {
        /// <summary>
        /// Empty constructor: no fields exist, so instances carry no state between calls.
        /// </summary>
        public OperationGoodsFacade()
        {
        }

        #region  手术物品实体的新增、修改和删除函数
        /// <summary>
        /// 手术物品实体新增
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            
            try
            {
                // A fresh rules object is built for this call only; the DataSet is passed through
                // untouched.
                BusinessRules.His.Operation.OperationGoodsRules rules = new BusinessRules.His.Operation.OperationGoodsRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // All exception types are turned into LogonException, with ex kept as the inner
                // exception so the underlying cause remains visible.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 手术物品实体修改
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            
            try
            {
                BusinessRules.His.Operation.OperationGoodsRules rules = new BusinessRules.His.Operation.OperationGoodsRules();
                // Same pass-through as insertEntity; the facade does not inspect the DataSet
                // before the update.
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }


        /// <summary>
        /// 手术物品实体删除
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            
            try
            {
                BusinessRules.His.Operation.OperationGoodsRules rules = new BusinessRules.His.Operation.OperationGoodsRules();
                // The rows to delete are taken from the DataSet by the rules class, not from a key
                // value.
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }
        #endregion

        #region  手术物品实体对象的查询操作函数集
        //根据主键查出手术物品实体对象. 支持单主键和复合主键两种方式.

        /// <summary>
        ///  手术物品实体 单主键键查询函数
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Operation.OperationGoodsRules rules = new BusinessRules.His.Operation.OperationGoodsRules();
                // C# chooses this overload for any argument not statically typed as ArrayList,
                // including an ArrayList stored in an object variable.
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        ///手术物品实体 复合主键查询函数
        /// </summary>
        /// <param name="KeyValue">主键值组成的ArrayList</param>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Operation.OperationGoodsRules rules = new BusinessRules.His.Operation.OperationGoodsRules();
                // The key list goes to the rules overload unchanged; that overload decides how its
                // items match the key columns.
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 查找所有手术物品实体函数
        /// </summary>
        public System.Data.DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Operation.OperationGoodsRules rules = new BusinessRules.His.Operation.OperationGoodsRules();
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 根据手术类型查找下拉菜单
        /// </summary>
        /// <param name="type"></param>
        public System.Data.DataSet FindByType(string type)
        {
            try
            {
                BusinessRules.His.Operation.OperationGoodsRules rules = new BusinessRules.His.Operation.OperationGoodsRules();
                // The type string is forwarded as given; null or empty values are not checked
                // here, and the query itself lives in the rules class.
                return rules.FindByType(type);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
 
        }
        
        #endregion
    }
}
