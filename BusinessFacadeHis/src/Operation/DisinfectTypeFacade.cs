/*
 * Hands DataSet-based insert, update and delete requests and key or full lookups for disinfect
 * types to a new DisinfectTypeRules instance created inside each method, returning its DataSet
 * results unchanged. Because the class derives from MarshalByRefObject, callers in another
 * application domain work through a proxy and each call runs where the object lives. It keeps no
 * fields, so calls need no order, and every failure is rethrown as LogonException with the caught
 * exception passed along.
 */
using System;
using System.Data;
using EntityData.His.Operation;
using BusinessRules.His.Operation;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace BusinessFacade.His.Operation 
{
    /// <summary>
    /// DisinfectTypeFacade 的摘要说明。
    /// </summary>
    public class DisinfectTypeFacade : System.MarshalByRefObject
    {
        /// <summary>
        /// Empty constructor; no setup is needed because each method builds its own rules object.
        /// </summary>
        public DisinfectTypeFacade()
        {
        }
        /// <summary>
        /// 插入实体
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // The whole DataSet is handed over; which tables and rows are written is decided by
            // DisinfectTypeRules.
            try
            {
                DisinfectTypeRules rules = new DisinfectTypeRules();
                rules.insertEntity(entityData);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 修改实体
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                DisinfectTypeRules rules = new DisinfectTypeRules();
                rules.updateEntity(entityData);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除实体
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                DisinfectTypeRules rules = new DisinfectTypeRules();
                rules.deleteEntity(entityData);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 单一主键表结果查询
        /// </summary>
        /// <param name="strKeyValue">要查询的主键的键值.</param>
        /// <returns>满足条件的记录集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // The key is typed as object and forwarded without conversion or null check.
            try
            {
                DisinfectTypeRules rules = new DisinfectTypeRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// DataTable 表查询
        /// </summary>
        /// <param name="KeyValue">要查询的主键的键值.</param>
        /// <returns>满足条件的记录集</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // The compiler picks this overload only when the argument's static type is ArrayList;
            // an ArrayList held in an object-typed variable goes to the object overload instead.
            try
            {
                DisinfectTypeRules rules = new DisinfectTypeRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询全部
        /// </summary>
        /// <returns>满足条件的记录集</returns>
        public DataSet FindAll()
        {
            // No filter argument; the rules layer alone decides what the full result contains.
            try
            {
                DisinfectTypeRules rules = new DisinfectTypeRules();
                return rules.FindAll();
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
