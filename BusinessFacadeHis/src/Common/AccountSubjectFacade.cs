/*
 * Forwards account-subject reads and DataSet writes to a new AccountSubjectRules created in each
 * call, adding only exception conversion. As a MarshalByRefObject, it is reached by reference
 * across application domains. Failures surface in three ways. Most methods throw a LogonException
 * holding the original as InnerException. FindSubject and FindSubjectId throw a plain Exception
 * carrying only the message. FindByCustom lets the rules exception pass through untouched. Callers
 * that catch only LogonException therefore miss some failures.
 */
using System;
using System.Data;
using System.Collections;
using IBusinessRules.His.Common;
using BusinessRules.His.Common;
using SystemFramework.NewCommon;
using EntityData.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
    public class AccountSubjectFacade:MarshalByRefObject
    {
        public AccountSubjectFacade()
        { }
        #region 获取科目信息

        public void insertEntity(DataSet entityData)
        {
            try
            {
                AccountSubjectRules rules = new AccountSubjectRules();
                rules.insertEntity(entityData);


            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        public void updateEntity(DataSet entityData)
        {
            try
            {
                AccountSubjectRules rules = new AccountSubjectRules();
                rules.updateEntity(entityData);


            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                AccountSubjectRules rules = new AccountSubjectRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            DataSet ds;
            try
            {

                AccountSubjectRules rules = new AccountSubjectRules();
                ds = rules.FindByPrimaryKey(strKeyValue);
                return ds;
            }

            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Looks up by a code number string instead of the primary key and returns the rules-layer
        /// DataSet as is.
        /// </summary>
        public DataSet FindByCodeNO(string CodeNO)
        {
            try
            {
                AccountSubjectRules rules = new AccountSubjectRules();
                return rules.FindByCodeNO(CodeNO);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            DataSet ds;
            try
            {
                AccountSubjectRules rules = new AccountSubjectRules();
                ds = rules.FindByPrimaryKey(KeyValue);
                return ds;
            }

            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// The cast makes overload resolution on the rules class treat the argument as object. With
        /// no try block here, any exception reaches the caller in its original type.
        /// </summary>
        public DataSet FindByCustom(string KeyValue)
        {
            AccountSubjectRules rules = new AccountSubjectRules();
            return rules.FindByCustom((object)KeyValue);
        }
        /// <summary>
        /// Takes no argument and returns the rules-layer DataSet unchanged.
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                AccountSubjectRules rules = new AccountSubjectRules();
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Unlike most methods here, the catch below builds a plain Exception from the message
        /// alone, so the original type, inner exception and stack trace are not passed on.
        /// </summary>
        public DataSet FindSubject()
        {
            try
           {
                AccountSubjectRules rules = new AccountSubjectRules();
                return rules.FindSubject();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        
        /// <summary>
        /// Uses the same exception handling as FindSubject; subjectid is passed on without any
        /// check.
        /// </summary>
        public DataSet FindSubjectId(string subjectid)
        {
            try
            {
                AccountSubjectRules rules = new AccountSubjectRules();
                return rules.FindSubjectId(subjectid);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        #endregion
    }
}
