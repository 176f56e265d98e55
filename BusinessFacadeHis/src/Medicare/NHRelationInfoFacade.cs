using System;
using System.Collections;
using System.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Medicare
{
	/// <summary>
	/// NHRelationInfo Business Facade Facade.
	/// </summary>
	public class NHRelationInfoFacade : MarshalByRefObject
	{

		/// <summary>
		/// Stateless on purpose: every call builds its own rules object, so one remoted instance of
		/// this facade can serve concurrent callers without sharing state.
		/// </summary>
		public NHRelationInfoFacade()
		{

		}



		/// <summary> 
		/// Inserts data into the database.
		/// </summary>
		/// <param name="entityData">A dataset containing a row representing an NHRelationInfo object to insert.</param>
		public void insertEntity(DataSet entityData)
		{

			// Every failure, whatever its type, reaches the caller as a LogonException that keeps
			// the message and holds the original as the inner exception; handlers that tell errors
			// apart must inspect InnerException.
			try
			{
				// A fresh rules object per call keeps no state between requests.
				BusinessRules.His.Medicare.NHRelationInfoRules rules = new BusinessRules.His.Medicare.NHRelationInfoRules();
				rules.insertEntity( entityData );
			}
			catch(Exception ex)
			{
                // Wrapping here is what lets a remote client catch a single exception type from
                // this facade.
                throw new LogonException(ex.Message, ex);
			}

		}


		/// <summary> 
		/// Updates the database.
		/// </summary>
		/// <param name="entityData">A dataset containing the row used to update the database, with the new data in the respective fields.</param>
		public void updateEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Medicare.NHRelationInfoRules rules = new BusinessRules.His.Medicare.NHRelationInfoRules();
				rules.updateEntity( entityData );
			}
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary> 
		/// Deletes data from the database.
		/// </summary>
		/// <param name="entityData">A dataset containing the row representing the NHRelationInfo object to delete, with the same values in its primary key as the row to eliminate.</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				BusinessRules.His.Medicare.NHRelationInfoRules rules = new BusinessRules.His.Medicare.NHRelationInfoRules();
				rules.deleteEntity( entityData );
			}
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}


		/// <summary>
		/// Atrapa data from the database by primari key.
		/// </summary>
		/// <param name="strKeyValue">PrimaryKey.</param>
		/// <returns>A dataset containing the NHRelationInfo object with the requested data.</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{			
			// The key is passed through untouched; a null or missing key is left for the rules
			// layer to handle.
			try
			{
				BusinessRules.His.Medicare.NHRelationInfoRules rules = new BusinessRules.His.Medicare.NHRelationInfoRules();
				
				return rules.FindByPrimaryKey(strKeyValue );
			}
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Atrapa data from the database by primari key.
        /// </summary>
        /// <param name="KeyValue">PrimaryKey.</param>
        /// <returns>A dataset containing the NHRelationInfo object with the requested data.</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // This overload takes several key values, for keys made of more than one column; their
            // order must match what the rules layer expects.
            try
            {
                BusinessRules.His.Medicare.NHRelationInfoRules rules = new BusinessRules.His.Medicare.NHRelationInfoRules();

                return rules.FindByPrimaryKey(KeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// Takes no arguments, so the rules layer decides where the imported data comes from; any
		/// failure there surfaces as a LogonException.
		/// </summary>
		public void  ImportData()
		{
			try
			{
				BusinessRules.His.Medicare.NHRelationInfoRules rules = new BusinessRules.His.Medicare.NHRelationInfoRules();
				rules.ImportData();
			}
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// Retrieves all data from the database.
        /// </summary>
        /// <returns>A dataset containing the NHRelationInfo objects.</returns>
        public DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Medicare.NHRelationInfoRules rules = new BusinessRules.His.Medicare.NHRelationInfoRules();

                return rules.FindAll();
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		
		/// <summary>
		/// 通过ItemCode获取医保信息
		/// </summary>
		/// <param name="itemidHis"></param>
		/// <returns></returns>
		public DataSet FindMeicareInfo(string itemidHis,int medType)
		{
			// Looks up the insurance data for a system item code under the given medType; both
			// values go on unchanged, with no check on range or null.
			try
			{
				BusinessRules.His.Medicare.NHRelationInfoRules rules = new BusinessRules.His.Medicare.NHRelationInfoRules();
				return rules.FindMeicareInfo(itemidHis,medType); 
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
    }
}
