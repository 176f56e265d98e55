/*
 * Exposes contract-unit records to callers, possibly across application-domain boundaries since
 * the class derives from MarshalByRefObject, by forwarding each call to a new ContractUnitRules
 * instance. The class holds no fields, so calls share no state and the facade imposes no call
 * order. Each method passes its DataSet or key through unchanged, returns the rules result as is,
 * and turns any exception into a LogonException built from the original message and exception.
 */
using System;
using System.Collections;
using System.Data;
using BusinessRules.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
    public class ContractUnitFacade : MarshalByRefObject
    {
        public ContractUnitFacade()
        { }

        /// <summary>
        /// 插入
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                ContractUnitRules rules = new ContractUnitRules();
                rules.insertEntity(entityData);
            }
            catch (Exception exp)
            {
                // The catch takes every exception type, so one that is already a LogonException is
                // wrapped once more; the caller reaches the first error through the exception
                // passed as the second argument.
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        public  void updateEntity(DataSet entityData)
        {
            try
            {
                ContractUnitRules rules = new ContractUnitRules();
                rules.updateEntity(entityData);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                ContractUnitRules rules = new ContractUnitRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 根据主键查询
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                // The overload is chosen by the argument's static type: an ArrayList goes to the
                // other overload, anything else typed as object comes here, and a bare null
                // literal binds to the ArrayList version because it is the more specific type.
                ContractUnitRules rules = new ContractUnitRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 根据主键查询
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                ContractUnitRules rules = new ContractUnitRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 查询所有的合同单位信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                ContractUnitRules rules = new ContractUnitRules();
                return rules.FindAll();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

    }
}
