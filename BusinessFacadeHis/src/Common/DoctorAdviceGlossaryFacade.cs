/*
 * Gives remote callers access to doctor-advice glossary data. Each method creates its own
 * DoctorAdviceGlossaryRules, forwards its arguments untouched to the matching rules method, and
 * returns the result as is. Lookups come in several overloads: by key object, by key list, by
 * condition string, by glossary and by office name. There is also a stop-flag check that returns a
 * string code. No state lives in the facade, so methods may be called in any order. Every
 * exception is rethrown as a LogonException that keeps the original message and holds the original
 * as InnerException.
 */
using System;
using System.Data;
using System.Collections;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// DoctorAdviceGlossary's service
	/// </summary>
	public class DoctorAdviceGlossaryFacade :MarshalByRefObject
    {
		/// <summary>
		/// default construction
		/// </summary>
        public DoctorAdviceGlossaryFacade() { }

		/// <summary>
		/// set Entity
		/// </summary>
		/// <param name="entityData"></param>
        public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
                // A new rules instance is created for each call, so nothing carries over from one
                // insert to the next.
                BusinessRules.His.Common.DoctorAdviceGlossaryRules business = new BusinessRules.His.Common.DoctorAdviceGlossaryRules();
                business.insertEntity(entityData);
			}
			catch(Exception exp)
			{
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// update entity
		/// </summary>
		/// <param name="entityData"></param>
        public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
                BusinessRules.His.Common.DoctorAdviceGlossaryRules business
					= new BusinessRules.His.Common.DoctorAdviceGlossaryRules();
				business.updateEntity(entityData);
			}
			catch(Exception exp)
			{
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// delete entity
		/// </summary>
		/// <param name="entityData"></param>
        public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
                BusinessRules.His.Common.DoctorAdviceGlossaryRules business
					= new BusinessRules.His.Common.DoctorAdviceGlossaryRules();
				business.deleteEntity(entityData);
			}
			catch(Exception exp)
			{
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// find entity by primary key
		/// </summary>
		/// <param name="strKeyValue"> </param>
		/// <returns></returns>
        public System.Data.DataSet FindByPrimaryKey(Object strKeyValue)
		{
			try
			{
                BusinessRules.His.Common.DoctorAdviceGlossaryRules business
					= new BusinessRules.His.Common.DoctorAdviceGlossaryRules();
				// Selected when the argument's static type is not ArrayList; an ArrayList held in
				// an object variable also lands here, not in the list overload below.
				return business.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception exp)
			{
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// find entity by condition
		/// </summary>
		/// <param name="condition"> </param>
		/// <returns></returns>
        public System.Data.DataSet FindByCondition(string condition)
        {
            try
            {
                BusinessRules.His.Common.DoctorAdviceGlossaryRules business
                    = new BusinessRules.His.Common.DoctorAdviceGlossaryRules();
                // The condition text is forwarded verbatim; how it is applied is left to
                // FindByCondition in the rules class.
                return business.FindByCondition(condition);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }


        /// <summary>
        /// Takes the key as an ArrayList and forwards it unchanged; a caller selects this overload
        /// by giving the argument the static type ArrayList.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{
                BusinessRules.His.Common.DoctorAdviceGlossaryRules business
					= new BusinessRules.His.Common.DoctorAdviceGlossaryRules();
				return business.FindByPrimaryKey(KeyValue);
			}
			catch(Exception exp)
			{
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
			}
		}

		/// <summary>
		/// cursor
		/// </summary>
		/// <returns></returns>
		public System.Data.DataSet FindAll()
		{
			try
			{
                BusinessRules.His.Common.DoctorAdviceGlossaryRules business
					= new BusinessRules.His.Common.DoctorAdviceGlossaryRules();
				// Parameterless version; the overloads further down that take one or two strings
				// forward an office name, and optionally a condition before it, to the rules
				// FindAll overloads of the same shape.
				return business.FindAll();
			}
			catch(Exception exp)
			{
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
			}
		}

        /// <summary>
        /// find by glossary
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet FindByGlossary(string glossary)
        {
            try
            {
                BusinessRules.His.Common.DoctorAdviceGlossaryRules business
                    = new BusinessRules.His.Common.DoctorAdviceGlossaryRules();
                // The glossary string is passed on unchanged, null included.
                return business.FindByGlossary(glossary);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// find Data by condition and officeName
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="officeName"></param>
        /// <returns></returns>
        public DataSet FindAll(string condition, string officeName)
        {
            try
            {
                BusinessRules.His.Common.DoctorAdviceGlossaryRules business
                    = new BusinessRules.His.Common.DoctorAdviceGlossaryRules();
                // Argument order matters here: condition comes first and officeName second, and
                // both are strings, so a swapped call compiles and is forwarded without complaint.
                return business.FindAll(condition,officeName);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// find Data by officeName
        /// </summary>
        /// <param name="officeName"></param>
        /// <returns></returns>
        public DataSet FindAll(string officeName)
        {
            try
            {
                BusinessRules.His.Common.DoctorAdviceGlossaryRules business
                    = new BusinessRules.His.Common.DoctorAdviceGlossaryRules();
                // With a single string argument C# binds this overload, so a one-argument FindAll
                // always treats its value as an office name and never as a condition; use
                // FindByCondition for a condition on its own.
                return business.FindAll(officeName);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 根据术语ID 查询药品停嘱标记
        /// </summary>
        /// <param name="glossaryID"></param>
        /// <returns>Y 停止 N,null不停止 E 错误</returns>
        public string IsAuotoStop(string glossaryID)
        {
            try
            {
                BusinessRules.His.Common.DoctorAdviceGlossaryRules business
                    = new BusinessRules.His.Common.DoctorAdviceGlossaryRules();
                // The string from the rules class is returned as is, so callers must handle a null
                // result as well as the letter codes.
                return business.IsAuotoStop(glossaryID);
            }
            catch (Exception exp)
            {
                // A thrown exception does not come back as the error code; it reaches the caller
                // as a LogonException, so callers need both a check on the returned code and a
                // catch.
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
    }
}
