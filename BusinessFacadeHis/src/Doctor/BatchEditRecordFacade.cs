using System;
using System.Collections;

using System.Data;

using Sylatro.ExceptionManagement;
using BusinessRules.His.Doctor;

namespace BusinessFacade.His.Doctor
{
	/// <summary>
	///  Business Facade component for BatchEditRecordFacade.
	/// </summary>
	public class BatchEditRecordFacade :  System.MarshalByRefObject
	{
		/// <summary>
		/// The class derives from MarshalByRefObject, so a caller in another application domain
		/// gets a proxy and each call runs where the object was created. The facade keeps no
		/// fields, and every method builds its own rules object, so one instance can serve any
		/// number of calls.
		/// </summary>
		public BatchEditRecordFacade()
		{
		}
		#region Public Methods

		
		/// <summary>
		/// Creates a new Entity of type BatchEditRecord with modified Entity Attributes passed in DataSet.
		/// This method will call method in corresponding Business Rule Class.
		/// </summary>
		/// <param name="entityData">DataSet which consists one table containing all 
		///	attributes with modified values of a particular class </param>
		public void insertEntity(DataSet entityData) 
		{
			try
			{
                BatchEditRecordRules objRule = new BatchEditRecordRules();
				objRule.insertEntity(entityData);
			}
			catch(Exception exp)
			{
				// Any failure, including one raised inside the rules layer, is rethrown as
				// LogonException with the same message. The original exception is kept as
				// InnerException, so callers that need the root cause must read it there.
				throw new LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// Updates an existing Entity of type BatchEditRecord with modified Entity Attributes passed in DataSet.
		/// This method will call method in corresponding Business Rule Class.
		/// </summary>
		/// <param name="entityData">DataSet which consists one table containing all 
		///	attributes with modified values of a particular class </param>
		public void updateEntity(DataSet entityData) 
		{
			try
			{
                BatchEditRecordRules objRule = new BatchEditRecordRules();
                objRule.updateEntity(entityData);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// Deletes an existing Entity of type BatchEditRecord.
		/// This method will call method in corresponding Business Rule Class.
		/// </summary>
		/// <param name="entityData">DataSet which consists one table containing
		/// attribute with old values need to be deleted of a particular class </param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
                BatchEditRecordRules objRule = new BatchEditRecordRules();
                objRule.deleteEntity(entityData);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}
		

		/// <summary>
		/// Load all attributes (fields) of Entity type BatchEditRecord contents 
		/// with specified Primary Key from database.
		/// This method will call the method in Business Rules Class.
		/// </summary>
		/// <param name="strKeyValue">Primary key</param>
		/// <returns>DataSet which consists all Row & Attributes of the Entity</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			
			try
			{
                BatchEditRecordRules objRule = new BatchEditRecordRules();
                return objRule.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
				
			}
		}

		
		/// <summary>
		/// Load all attributes (fields) of Entity type BatchEditRecord contents 
		/// with specified Primary Key from database.
		/// This method will call the method in Business Rules Class.
		/// </summary>
		/// <param name="KeyValue">Primary key</param>
		/// <returns>DataSet which consists all Row & Attributes of the Entity</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{

			// Overload choice is made at compile time. A key typed as ArrayList comes here, but an
			// ArrayList held in an object variable goes to the object overload instead.
			try
			{
                BatchEditRecordRules objRule = new BatchEditRecordRules();
                return objRule.FindByPrimaryKey(KeyValue);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);

			}
		}
		
		/// <summary>
		/// Load all active Entity of type BatchEditRecord from database.
		/// This method will call the method in Business Rules Class.
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet QuaryAllActive()
		{
			try
			{
                BatchEditRecordRules objRule = new BatchEditRecordRules();
				return objRule.QuaryAllActive();
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
		}

        /// <summary>
        /// Both strings reach the rules class exactly as given, with no check here for null or
        /// empty values.
        /// </summary>
        public DataSet QuaryAllActiveByInHosID(string InHosID, string CurrentInHosMark)
        {
            try
            {
                BatchEditRecordRules objRule = new BatchEditRecordRules();
                return objRule.QuaryAllActiveByInHosID(InHosID,CurrentInHosMark);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// All five values are passed through unchanged. Any failure surfaces as LogonException,
        /// like every other method here.
        /// </summary>
        public void UpdateStateByParentNo(string InHosID, string CurrentInHosMark, string ParentNo, string Batch, DateTime ExecDate)
        {
            try
            {
                BatchEditRecordRules objRule = new BatchEditRecordRules();
                objRule.UpdateStateByParentNo(InHosID, CurrentInHosMark, ParentNo, Batch, ExecDate);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
		#endregion


	}
}
