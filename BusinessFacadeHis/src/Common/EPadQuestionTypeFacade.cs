/*
 * Wraps the question-type business rules so callers can insert, update, delete and query records
 * through one entry point, with every exception turned into a single exception type. Each method
 * creates a new EPadQuestionTypeRules, forwards its arguments unchanged, and returns the rules'
 * DataSet where there is one. No state is kept between calls, so the methods can be called in any
 * order.
 */
using System;
using System.Data;
using BusinessRules.His.Common;
using System.Collections;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Deriving from MarshalByRefObject lets callers in another application domain use an instance
    /// through a remoting proxy, by reference rather than by copy.
    /// </summary>
    public class EPadQuestionTypeFacade : MarshalByRefObject
    {
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // A new rules object is made on every call, so nothing carries over between calls.
                EPadQuestionTypeRules ruleEngine = new EPadQuestionTypeRules();
                ruleEngine.insertEntity(entityData);
            }
            catch (Exception e)
            {
                // Any exception from the rules is rethrown as LogonException with the same message
                // and the original as inner exception, so callers must read InnerException to
                // learn the real cause.
                throw new LogonException(e.Message, e);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                EPadQuestionTypeRules ruleEngine = new EPadQuestionTypeRules();
                ruleEngine.updateEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                EPadQuestionTypeRules ruleEngine = new EPadQuestionTypeRules();
                ruleEngine.deleteEntity(entityData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                EPadQuestionTypeRules ruleEngine = new EPadQuestionTypeRules();
                return ruleEngine.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// This overload takes a list of key values, where the one above takes a single key; the
        /// rules class decides how either is matched.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                EPadQuestionTypeRules ruleEngine = new EPadQuestionTypeRules();
                return ruleEngine.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindTemplateData(string pinyin)
        {
            try
            {
                EPadQuestionTypeRules ruleEngine = new EPadQuestionTypeRules();
                // The pinyin argument reaches the rules unchanged, including when it is null or
                // empty.
                return ruleEngine.FindTemplateData(pinyin);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindAll()
        {
            try
            {
                EPadQuestionTypeRules ruleEngine = new EPadQuestionTypeRules();
                return ruleEngine.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
