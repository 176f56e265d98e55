/*
 * Gives remote callers access to the batch medical order operations held in BatMedOrdRules.
 * Deriving from MarshalByRefObject makes the facade callable by reference across remoting
 * boundaries. Each method creates its own rules instance and makes a single delegated call, so
 * nothing is shared between calls and they may come in any order. Inputs and results pass through
 * unchanged. Any exception raised, including one from constructing the rules object, comes back as
 * a LogonException that carries the original message and inner exception.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Summary description for BatMedOrdFacade.
    /// </summary>
    public class BatMedOrdFacade : MarshalByRefObject
    {
        // Methods
        public BatMedOrdFacade()
        {
        }

        /// <summary>
        /// No validation happens in the facade. An empty or null DataSet reaches BatMedOrdRules as
        /// is.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.BatMedOrdRules rules1 = new BusinessRules.His.Common.BatMedOrdRules();
                // The rules object lives only for this call, so nothing written through it is
                // cached on the facade.
                rules1.insertEntity(entityData);
            }
            catch (Exception exception1)
            {
                // The exception type changes here while the message stays the same. The original
                // stack trace is available only through InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// Update follows the same single-call pattern, with no extra checks before delegating.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.BatMedOrdRules rules1 = new BusinessRules.His.Common.BatMedOrdRules();
                rules1.updateEntity(entityData);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// Deletion is driven by the rows in the DataSet. Which rows count as deleted is up to the
        /// rules layer.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.BatMedOrdRules rules1 = new BusinessRules.His.Common.BatMedOrdRules();
                rules1.deleteEntity(entityData);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// An argument typed object binds here. An argument statically typed as ArrayList binds to
        /// the next overload.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                BusinessRules.His.Common.BatMedOrdRules rules1 = new BusinessRules.His.Common.BatMedOrdRules();
                return rules1.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// The list's contents and order are forwarded untouched to the rules layer.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Common.BatMedOrdRules rules1 = new BusinessRules.His.Common.BatMedOrdRules();
                return rules1.FindByPrimaryKey(KeyValue);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }


        /// <summary>
        /// Takes no parameters yet calls a separate rules method from FindAll, so the two can
        /// return different row sets.
        /// </summary>
        public DataSet FindBatMedOrd()
        {
            try
            {
                BusinessRules.His.Common.BatMedOrdRules rules1 = new BusinessRules.His.Common.BatMedOrdRules();
                return rules1.FindBatMedOrd();
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// FindAll is delegated as is. Any size limit or ordering comes from BatMedOrdRules.
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Common.BatMedOrdRules rules1 = new BusinessRules.His.Common.BatMedOrdRules();
                return rules1.FindAll();
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }
        /// <summary>
        /// FindCondition is passed verbatim. How it is applied to the query is determined in
        /// BatMedOrdRules.
        /// </summary>
        public DataSet FindGroup(string FindCondition)
        {
            try
            {
                BusinessRules.His.Common.BatMedOrdRules rules1 = new BusinessRules.His.Common.BatMedOrdRules();
                return rules1.FindGroup(FindCondition);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }
        /// <summary>
        /// All three parameters are strings, so argument order is not checked by the compiler. The
        /// order must stay office, operator, condition.
        /// </summary>
        public DataSet GetBatMedOrd(string officeName, string operatorName, string condition)
        {
            try
            {
                BusinessRules.His.Common.BatMedOrdRules rules1 = new BusinessRules.His.Common.BatMedOrdRules();
                return rules1.GetBatMedOrd(officeName, operatorName, condition);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }
        /// <summary>
        /// A parameterless lookup with a distinct rules method from FindBatMedOrd and FindAll.
        /// </summary>
        public DataSet FindBatMedOrdName()
        {
            try
            {
                BusinessRules.His.Common.BatMedOrdRules rules1 = new BusinessRules.His.Common.BatMedOrdRules();
                return rules1.FindBatMedOrdName();
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }
        /// <summary>
        /// Operator name comes first and owner name second. Swapping them still compiles.
        /// </summary>
        public DataSet FindBatMedOrdNameByOwer(string operatorName, string owerName)
        {
            try
            {
                BusinessRules.His.Common.BatMedOrdRules rules1 = new BusinessRules.His.Common.BatMedOrdRules();
                return rules1.FindBatMedOrdNameByOwer(operatorName, owerName);
            }
            catch (Exception exception1)
            {
                // Last wrapper. Failures surface as LogonException like everywhere else in this
                // class.
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }
    }
}
