/*
 * Exposes class-and-purpose lookups as a remotable facade over ClassPurposeRules. Each public
 * method creates a new rules object, forwards its arguments once and returns the result unchanged,
 * so the facade holds no state and call order does not matter. Failures from construction or the
 * call are rethrown as LogonException, keeping the original message and inner exception.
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
    /// Summary description for ClassPurposeFacade.
    /// </summary>
    public class ClassPurposeFacade : MarshalByRefObject
    {
        // Methods
        public ClassPurposeFacade()
        {
        }

        /// <summary>
        /// Insert is a direct pass-through. An empty or null DataSet is not checked at this level.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.ClassPurposeRules rules1 = new BusinessRules.His.Common.ClassPurposeRules();
                rules1.insertEntity(entityData);
            }
            catch (Exception exception1)
            {
                // Callers get LogonException for every kind of failure. Inspect InnerException to
                // tell them apart.
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// The rules layer alone decides which changed rows in the DataSet are written.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.ClassPurposeRules rules1 = new BusinessRules.His.Common.ClassPurposeRules();
                rules1.updateEntity(entityData);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// Same pattern as update. The DataSet's contents drive what is removed.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.ClassPurposeRules rules1 = new BusinessRules.His.Common.ClassPurposeRules();
                rules1.deleteEntity(entityData);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                // The short type name resolves to BusinessRules.His.Common.ClassPurposeRules
                // through the using directive, the same class the fully qualified calls above
                // create.
                ClassPurposeRules rules1 = new ClassPurposeRules();
                return rules1.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// This overload is chosen only when the argument's static type is ArrayList. Otherwise the
        /// object overload is used.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                ClassPurposeRules rules1 = new ClassPurposeRules();
                return rules1.FindByPrimaryKey(KeyValue);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }


        /// <summary>
        /// No filtering is applied here. The full result set comes back as built by the rules
        /// layer.
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                ClassPurposeRules rules1 = new ClassPurposeRules();
                return rules1.FindAll();
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// Returns the string produced by the rules layer for the purpose id. Any not-found
        /// behaviour is defined there.
        /// </summary>
        public string GetClassIDByPurID(string PurPoseID)
        {
            try
            {
                ClassPurposeRules rules1 = new ClassPurposeRules();
                return rules1.GetClassIDByPurID(PurPoseID);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// Takes the same purpose id as GetClassIDByPurID but calls a different rules method, so
        /// the two return different strings.
        /// </summary>
        public string GetClassPurByPurID(string PurPoseID)
        {
            try
            {
                ClassPurposeRules rules1 = new ClassPurposeRules();
                return rules1.GetClassPurByPurID(PurPoseID);
            }
            catch (Exception exception1)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }

        /// <summary>
        /// Returns a DataSet rather than a string for the same purpose id.
        /// </summary>
        public DataSet FindAllByPurID(string PurPoseID)
        {
            try
            {
                ClassPurposeRules rules1 = new ClassPurposeRules();
                return rules1.FindAllByPurID(PurPoseID);
            }
            catch (Exception exception1)
            {
                // Closing wrapper, following the same exception translation.
                throw new Sylatro.ExceptionManagement.LogonException(exception1.Message, exception1);
            }
        }
    }
}
