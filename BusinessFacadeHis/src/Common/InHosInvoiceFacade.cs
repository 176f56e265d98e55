/*
 * Forwards insert, update, delete, primary-key lookups and whole-table lookups for in-hospital
 * invoice data to InHosInvoiceRules. It creates a new rules object on each call and returns the
 * result as it is. The class derives from MarshalByRefObject, so it can be used by reference
 * across application domains. It holds no fields, so calls are independent of each other. Any
 * exception is rethrown as Sylatro.ExceptionManagement.LogonException, keeping the original
 * message and inner exception.
 */
using System.Runtime;
using System.Collections;
using System.Data;
using System;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
    public class InHosInvoiceFacade : MarshalByRefObject
    {
        public void insertEntity(DataSet entityData)     //新增
        {
            try
            {
                InHosInvoiceRules rules = new InHosInvoiceRules();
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
                InHosInvoiceRules rules = new InHosInvoiceRules();
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Like insert and update, delete takes a whole DataSet and adds no check of its own before
        /// forwarding it.
        /// </summary>
        public void deleteEntity(DataSet entityData)   //删除
        {
            try
            {
                InHosInvoiceRules rules = new InHosInvoiceRules();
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
                InHosInvoiceRules rules = new InHosInvoiceRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Called with an ArrayList variable, this overload runs. If the same list is passed as an
        /// object, the single-key overload runs instead.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)  //根据主键链表查找
        {
            try
            {
                InHosInvoiceRules rules = new InHosInvoiceRules();
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public DataSet FindAll()              //查找所有
        {
            try
            {
                InHosInvoiceRules rules = new InHosInvoiceRules();
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
