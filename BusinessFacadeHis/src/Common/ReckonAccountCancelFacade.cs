/*
 * Relays reckon account cancel records to ReckonAccountCancelRules for insert, update, delete and
 * primary key lookup. Each method builds a fresh rules object, forwards the DataSet or key
 * unchanged and returns the rules' result. The facade keeps no state of its own between calls. Any
 * exception is rethrown as a LogonException that keeps the original message and holds the original
 * exception as its inner exception.
 */
using System;
using System.Data;
using System.IO;using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common{
	/// <summary>
	/// 
	/// </summary>
	public class ReckonAccountCancelFacade: MarshalByRefObject{
		/// <summary>
		/// 
		/// </summary>
		public ReckonAccountCancelFacade()
		{
        }
        
        /// <summary>
        /// The DataSet is handed to the rules as the caller built it; any checks on its tables or
        /// rows happen in the rules, not here.
        /// </summary>
        public  void insertEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.ReckonAccountCancelRules rules = new BusinessRules.His.Common.ReckonAccountCancelRules();
                rules.insertEntity(entityData);
            }
            catch (Exception ex)
            {
                // A failure while constructing the rules object lands here as well, since the
                // object is created inside the try block.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 
        /// </summary>
        public  void updateEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.ReckonAccountCancelRules rules = new BusinessRules.His.Common.ReckonAccountCancelRules();
                rules.updateEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 
        /// </summary>
        public  void deleteEntity(DataSet entityData)
        {
            try
            {
                BusinessRules.His.Common.ReckonAccountCancelRules rules = new BusinessRules.His.Common.ReckonAccountCancelRules();
                rules.deleteEntity(entityData);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 
        /// </summary>
        public  System.Data.DataSet FindByPrimaryKey(System.Object strKeyValue)
        {
            try
            {
                BusinessRules.His.Common.ReckonAccountCancelRules rules = new BusinessRules.His.Common.ReckonAccountCancelRules();
				// The returned DataSet goes straight back to the caller, with no filtering done
				// here.
				return rules.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }


        /// <summary>
        /// 
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                BusinessRules.His.Common.ReckonAccountCancelRules rules = new BusinessRules.His.Common.ReckonAccountCancelRules();
                // Whether this overload or the object one runs depends on the argument's
                // compile-time type being ArrayList.
                return rules.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

	}
}
