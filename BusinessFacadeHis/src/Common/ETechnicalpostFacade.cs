/*
 * Exposes insert, update, delete and lookup operations on technical post data by passing each call
 * straight to a new ETechnicalpostRules instance and returning its result unchanged. Because the
 * class derives from MarshalByRefObject, callers in another application domain work through a
 * proxy while the calls run where the object lives. The class keeps no field, so calls share no
 * state and can come in any order. Any exception raised inside a call is rethrown as
 * Sylatro.ExceptionManagement.LogonException, which carries the original message and holds the
 * original exception as its inner exception.
 */
using System.Runtime;
using System.Collections;
using System.Data;
using System;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
    public class ETechnicalpostFacade : MarshalByRefObject
    {
        /// <summary>
        /// The DataSet is handed over as received. Any checks on its contents happen in the rules
        /// layer, and a failure there reaches the caller only in wrapped form.
        /// </summary>
        public void insertEntity(DataSet entityData)     //新增
        {
            try
            {
                ETechnicalpostRules rules = new ETechnicalpostRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public void updateEntity(DataSet entityData)   //修改
        {
            try
            {
                ETechnicalpostRules rules = new ETechnicalpostRules();
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public void deleteEntity(DataSet entityData)   //删除
        {
            try
            {
                ETechnicalpostRules rules = new ETechnicalpostRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public DataSet FindByPrimaryKey(object strKeyValue)  //根据主键查找
        {
            try
            {
                ETechnicalpostRules rules = new ETechnicalpostRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Overloads are picked at compile time. An ArrayList argument, or a literal null, comes
        /// here, while an ArrayList held in an object variable goes to the single-key overload
        /// above.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)  //根据主键链表查找
        {
            try
            {
                ETechnicalpostRules rules = new ETechnicalpostRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public DataSet FindAll()             //查询所有记录
        {
            try
            {
                ETechnicalpostRules rules = new ETechnicalpostRules();
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// The post text is passed on without trimming or a null check, so empty or null input
        /// reaches the rules layer as it is.
        /// </summary>
        public DataSet FindByTechnicalpost(string Technicalpost)
        {
            try
            {
                ETechnicalpostRules rules = new ETechnicalpostRules();
                return rules.FindByTechnicalpost(Technicalpost);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
