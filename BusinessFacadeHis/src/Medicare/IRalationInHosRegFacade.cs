/*
 * Forwards in-hospital registration DataSets for the medical insurance module to
 * IRalationInHosRegRules and returns the results unchanged. Each method builds its own rules
 * object, so calls share no state and can come in any order. Failures are rethrown as
 * LogonException carrying the original message and exception, except in FindByInHosID, which uses
 * a plain Exception.
 */
using System;
using System.Data;
using System.Collections;
using System.Runtime.Remoting;
using Sylatro.ExceptionManagement;

using EntityData.His.Medicare;
using BusinessRules.His.Medicare;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// As a MarshalByRefObject, an instance can be reached from another application domain through
    /// a proxy, and calls run where the object lives.
    /// </summary>
    public class IRalationInHosRegFacade : MarshalByRefObject
    {
        public IRalationInHosRegFacade()
        {
        }


        #region 原来的功能：插入的方法、删除的方法和更新的方法

        //前台业务逻辑层
        public void insertEntity(DataSet entityData)
        {
            try
            {
                IRalationInHosRegRules rules = new IRalationInHosRegRules();
                rules.insertEntity(entityData);
            }
            catch (Exception e)
            {
                // Catching Exception also catches a LogonException from the rules layer and wraps
                // it again; a failure with message M arrives as a LogonException whose Message is
                // M and whose InnerException is the original.
                throw new LogonException(e.Message, e);
            }
        }

        //前台业务逻辑层
        public void updateEntity(DataSet entityData)
        {
            try
            {
                IRalationInHosRegRules rules = new IRalationInHosRegRules();
                rules.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        //前台业务逻辑层
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                IRalationInHosRegRules rules = new IRalationInHosRegRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        //业务逻辑层
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                // A null argument binds to the ArrayList overload below, because ArrayList is more
                // specific than object; an ArrayList held in an object variable lands here
                // instead, since overloads are chosen by compile-time type.
                IRalationInHosRegRules rules = new IRalationInHosRegRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        //业务逻辑层        
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                IRalationInHosRegRules rules = new IRalationInHosRegRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion


        //按照登记号查找医保登记信息
        public DataSet FindByInHosID(string inhosId)
        {
            try
            {
                IRalationInHosRegRules rules = new IRalationInHosRegRules();
                return rules.FindByInHosID(inhosId);
            }
            catch (Exception ex)
            {
                // Unlike the other methods here, failures surface as a plain Exception wrapping
                // the original, so callers that catch only LogonException will not catch them.
                throw new Exception(ex.Message, ex);
            }
        }
    }
}
