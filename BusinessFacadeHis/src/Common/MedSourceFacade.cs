/*
 * Forwards MedSource operations to a MedSourceRules object and returns its results. The operations
 * are insert, update, delete, a lookup by primary key, a lookup by caller-supplied condition and a
 * full listing. Deriving from MarshalByRefObject lets callers outside the application domain use
 * it by reference. Errors are rethrown as Sylatro.ExceptionManagement.LogonException wrapping the
 * original.
 */
using System.Runtime;
using System.Data;
using System;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
    public class MedSourceFacade : MarshalByRefObject
    {
        public void insertEntity(DataSet entityData)         //新增Medsource
        {
            try
            {
                MedSourceRules rules = new MedSourceRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public void updateEntity(DataSet entityData)        //保存Medsource
        {
            try
            {
                MedSourceRules rules = new MedSourceRules();
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public DataSet FindByCustom(string condition)     //根据条件查找Medsource
        {
            // Here the rules object is created before the try, so an exception from its
            // constructor reaches the caller unwrapped. Only the FindByCustom call itself is
            // wrapped.
            MedSourceRules rules = new MedSourceRules();
            try
            {
                // The condition string passes through unchanged, and how it is applied is up to
                // MedSourceRules.
                return rules.FindByCustom(condition);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public void deleteEntity(DataSet entityData)   //删除Medsource
        {
            try
            {
                MedSourceRules rules = new MedSourceRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public DataSet FindByPrimaryKey(object strKeyValue) //根据主键查找Medsource
        {
            try
            {
                MedSourceRules rules = new MedSourceRules();
                return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public DataSet FindAll()     //查找所有Medsource
        {
            // As in FindByCustom, construction sits outside the try, so a constructor failure
            // escapes without the LogonException wrapper.
            MedSourceRules rules = new MedSourceRules();
            try
            {
                return rules.FindAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
