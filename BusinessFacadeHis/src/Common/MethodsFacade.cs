/*
 * Forwards add, edit, delete and lookup operations on method records to a new MethodsRules
 * instance per call and returns whatever that call returns. Each body wraps both construction and
 * call in a try and rethrows any exception as a LogonException with the same message and the
 * original as inner exception. Records can be removed either as rows in a DataSet or by a single
 * id string. The class keeps no fields and derives from MarshalByRefObject, so it can be used
 * across application domains through a proxy.
 */
using System;
using Sylatro.ExceptionManagement;
using System.Data;
using System.Collections;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
    public class MethodsFacade : MarshalByRefObject
    {
        public MethodsFacade()
        {
        }

        /// <summary>
        /// 实现新增所有Common_Methods表字段的记录(表单添加)
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                MethodsRules rules = new MethodsRules();
                rules.insertEntity(entityData);
            }
            catch (System.Exception ex)
            {
                // The original exception stays reachable through InnerException, so its stack
                // trace is kept.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 实现在Common_Methods表(表单修改)
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            try
            {
                MethodsRules rules = new MethodsRules();
                rules.updateEntity(entityData);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 实现删除Common_Methods表表的所有记录(表单删除)
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                MethodsRules rules = new MethodsRules();
                rules.deleteEntity(entityData);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除选择的方法
        /// </summary>
        /// <param name="mid"></param>
        public void DeleteAMethod(String mid)
        {
            try
            {
                MethodsRules rules = new MethodsRules();
                // Removes by id string, whereas deleteEntity takes the rows to remove as a
                // DataSet.
                rules.DeleteAMethod(mid);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 实现对Common_Methods表的主键单值查询
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                MethodsRules rules = new MethodsRules();
                // Overload choice happens at compile time: only an argument declared as ArrayList
                // binds to the multi-key version below, so a variable declared as object that
                // holds an ArrayList still comes here.
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 实现对Common_Methods表的键多值查询
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                MethodsRules rules = new MethodsRules();
                // The whole list of key values goes through as one argument; an empty list is not
                // checked here.
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 实现Common_Methods表的全部查询
        /// </summary>
        public DataSet GetAllMethods()
        {
            try
            {
                MethodsRules rules = new MethodsRules();
                // Returns the rules layer's DataSet as is; QuerySolutionFacade also has a
                // GetAllMethods, but that one is backed by QuerySolutionRules.
                return rules.GetAllMethods();
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
