using System;
using System.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Medicare;

namespace BusinessFacade.His.Medicare
{
	/// <summary>
	/// I_DETAIL_RELATIONS Business Facade.
	/// </summary>
	public class I_DETAIL_RELATIONSFacade : MarshalByRefObject
	{

		/// <summary>
		/// Like the relation-info facade, this keeps no fields, so a remoted instance can be shared
		/// across calls.
		/// </summary>
		public I_DETAIL_RELATIONSFacade()
		{

		}



		/// <summary> 
		/// Inserts data into the database.
		/// </summary>
		/// <param name="entityData">A dataset containing a row representing an I_DETAIL_RELATIONS object to insert.</param>
		public void insertEntity(DataSet entityData)
		{
			// Every method here follows one pattern: build a new rules object, delegate to it, and
			// rethrow any exception as a LogonException with the original kept inside.
			try
			{
				BusinessRules.His.Medicare.I_DETAIL_RELATIONSRules rules = new BusinessRules.His.Medicare.I_DETAIL_RELATIONSRules();
				rules.insertEntity( entityData );
			}
			catch(Exception ex)
			{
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
				BusinessRules.His.Medicare.I_DETAIL_RELATIONSRules rules = new BusinessRules.His.Medicare.I_DETAIL_RELATIONSRules();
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
		/// <param name="entityData">A dataset containing the row representing the I_DETAIL_RELATIONS object to delete, with the same values in its primary key as the row to eliminate.</param>
		public void deleteEntity(DataSet entityData)
		{
			// Deletes through a dataset row whose primary key values pick out the record, unlike
			// DeleteByPrimaryKey, which takes the key directly.
			try
			{
				BusinessRules.His.Medicare.I_DETAIL_RELATIONSRules rules = new BusinessRules.His.Medicare.I_DETAIL_RELATIONSRules();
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
		/// <returns>A dataset containing the I_DETAIL_RELATIONS object with the requested data.</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{			
			try
			{
				BusinessRules.His.Medicare.I_DETAIL_RELATIONSRules rules = new BusinessRules.His.Medicare.I_DETAIL_RELATIONSRules();
				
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
        /// <returns>A dataset containing the I_DETAIL_RELATIONS object with the requested data.</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // The ArrayList overload carries the key values of a key made of several columns.
            try
            {
                BusinessRules.His.Medicare.I_DETAIL_RELATIONSRules rules = new BusinessRules.His.Medicare.I_DETAIL_RELATIONSRules();

                return rules.FindByPrimaryKey(KeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Retrieves all data from the database.
        /// </summary>
        /// <returns>A dataset containing the I_DETAIL_RELATIONS objects.</returns>
        public DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Medicare.I_DETAIL_RELATIONSRules rules = new BusinessRules.His.Medicare.I_DETAIL_RELATIONSRules();

                return rules.FindAll();
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// Deletes by key alone, with no dataset; whether a key that matches nothing raises an
		/// error is up to the rules layer.
		/// </summary>
		public void DeleteByPrimaryKey(object strKeyValue)
		{
			try
			{
				BusinessRules.His.Medicare.I_DETAIL_RELATIONSRules rules = new BusinessRules.His.Medicare.I_DETAIL_RELATIONSRules();
				rules.DeleteByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
                throw new LogonException(ex.Message, ex);
			}
		}
	}
}
