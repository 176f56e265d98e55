using System;
using System.Data;
using BusinessRules.His.Common;

using System.Collections;
using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.Common
{

	/// <summary>
	/// This is a remoted facade for city and province lookups. Each method builds a fresh
	/// CityRules, so nothing is cached between calls.
	/// </summary>
	public class CityFacade:MarshalByRefObject
	{


		public CityFacade()
		{

		}

		#region INSERT

		/// <summary>
		/// Adds a City Database record.
		/// </summary>
		/// <param name="entityData">Typed dataset with the data.</param>
		/// <returns>no return</returns>
		public void insertEntity(DataSet entityData)
		{

			// The rules exception is wrapped in LogonException so remoting clients get one
			// exception type. The message is copied from the original.
			try
			{

				CityRules cityRules = new CityRules();
				cityRules.insertEntity(entityData);


			}
			catch(Exception ex)
			{
				//Wrap the exeption and throw back to clients.
				throw new LogonException(ex.Message, ex);
			}

		}


		#endregion


		#region UPDATE


		/// <summary>
		/// Updates a City Database record
		/// </summary>
		/// <param name="entityData">Typed dataset with the data.</param>
		/// <returns>no return</returns>
		public void updateEntity(DataSet entityData)
		{

			try
			{

				CityRules cityRules = new CityRules();
				cityRules.updateEntity(entityData);


			}
			catch(Exception ex)
			{
				//Wrap the exeption and throw back to clients.
				throw new LogonException(ex.Message, ex);
			}

		}

		#endregion


		#region DELETE


		/// <summary>
		/// Deletes a record.
		/// </summary>
		/// <param name="entityData">Typed dataset with the data.</param>
		/// <returns>no return</returns>
		public void deleteEntity(DataSet entityData)
		{
			try
			{

				CityRules cityRules = new CityRules();
				cityRules.deleteEntity(entityData);

			}
			catch(Exception ex)
			{
				//Wrap the exeption and throw back to clients.
				throw new LogonException(ex.Message, ex);
			}

		}


		#endregion
		#region SELECT


		/// <summary>
		/// Finds a record by the primary key based on its int value.
		/// </summary>
		/// <param name="strKeyValue">Primary Key.</param>
		/// <returns>Typed data set.</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			// Key typing and the handling of null or missing keys are left to CityRules.
			try
			{
				CityRules cityRules = new CityRules();
				return cityRules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				//Wrap the exeption and throw back to clients.
				throw new LogonException(ex.Message, ex);
			}
		}


		/// <summary>
		/// Finds a record by the primary key based on its ArrayList value.
		/// </summary>
		/// <param name="KeyValue">Primary Key.</param>
		/// <returns>Typed data set.</returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			// The ArrayList overload is selected only when the static type is ArrayList. An
			// ArrayList passed as object goes to the overload above.
			try
			{
				CityRules cityRules = new CityRules();
				return cityRules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				//Wrap the exeption and throw back to clients.
				throw new LogonException(ex.Message, ex);
			}
	}




		/// <summary>
		/// Finds a record by the custom SQL from DAO based on its string value.
		/// </summary>
		/// <param name="KeyValue">Custom key value.</param>
		/// <returns>Typed data set.</returns>
		public DataSet FindByCustom(string KeyValue)
		{
			// This method alone has no try/catch, so rules or data errors reach the remote caller
			// as thrown rather than as LogonException. Clients that catch only LogonException will
			// miss them.
			CityRules cityRules = new CityRules();

			// The cast to object chooses the rules overload that takes object, keeping the call
			// off any string-typed overload.
			return cityRules.FindByCustom((object)KeyValue);
		}

																					/// <summary>
																					/// This returns every city row with no filter, so the
																					/// result grows with the table.
																					/// </summary>
																					public DataSet FindAll()
																					{
																					     try
																						     {
																						        CityRules cityRules = new CityRules();
																						        return cityRules.FindAll();
																						 }
																						     catch(Exception ex)
																						     {
																						     	//Wrap the exeption and throw back to clients.
																						             throw new LogonException(ex.Message, ex);
																						    }
																					     }


																					/// <summary>
																					/// 加载省市标记
																					/// </summary>
                                                                                    public DataSet GetByMark(string mark)
																					{
																					    // The mark selects whether provinces or cities are
																					    // loaded. Its accepted values are defined in
																					    // CityRules and are not checked here.
																					    try
																						 {
																						    CityRules cityRules = new CityRules();
																						    return cityRules.GetByMark(mark);
																						 }
																					    catch(Exception ex)
																						{
																							//Wrap the exeption and throw back to clients.
																							throw new LogonException(ex.Message, ex);
																						}
																					}

                                                                                    /// <summary>
                                                                                    /// This takes no arguments, so the flag it filters on
                                                                                    /// is fixed inside CityRules.FindbyFlag.
                                                                                    /// </summary>
                                                                                    public DataSet FindbyFlag()
                                                                                    {
                                                                                        try
                                                                                        {
                                                                                            CityRules cityRules = new CityRules();
                                                                                            return cityRules.FindbyFlag();
                                                                                        }
                                                                                        catch (Exception ex)
                                                                                        {
                                                                                            //Wrap the exeption and throw back to clients.
                                                                                            throw new LogonException(ex.Message, ex);
                                                                                        }
                                                                                    }
																					#endregion
	}
}
