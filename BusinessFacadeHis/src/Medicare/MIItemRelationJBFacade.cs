/*
 * Exposes lookup, update and import operations for item-relation records by forwarding each call
 * to a freshly built MIItemRelationJBRules object. The class declares no fields, so calls share no
 * state and need no particular order. Every public method builds its own rules instance, calls the
 * matching rules method and returns that result unchanged. Any exception thrown below is caught
 * and rethrown as a LogonException that carries the same message and keeps the original as its
 * inner exception. Deriving from MarshalByRefObject lets remoting callers in another application
 * domain reach an instance through a proxy rather than through a serialized copy.
 */
using System;
using SystemFramework.NewCommon;

namespace BusinessFacade.His.Medicare
{
	/// <summary>
	/// Business facade layer class of MI_ItemRelationJB table.
	/// </summary>
	public class MIItemRelationJBFacade : System.MarshalByRefObject
	{
		/// <summary>
		/// The constructor is empty because there is nothing to set up: each method creates and
		/// discards its own rules object.
		/// </summary>
		public MIItemRelationJBFacade()
		{
		}

		#region core methods
		/// <summary>
		/// The whole DataSet passes straight through to the rules layer. No check happens here, so
		/// a null or empty DataSet reaches the rules unchanged.
		/// </summary>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				BusinessRules.His.Medicare.MIItemRelationJBRules rules= new BusinessRules.His.Medicare.MIItemRelationJBRules();
				rules.insertEntity(entityData);
			}
			catch(Exception ex)
			{			
				// Wrapping keeps ex.Message as the new message and ex as InnerException, so the
				// rules failure and its stack trace survive. Whatever the cause, the caller
				// receives this one exception type.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

		}
		
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				BusinessRules.His.Medicare.MIItemRelationJBRules rules= new BusinessRules.His.Medicare.MIItemRelationJBRules();
				rules.updateEntity(entityData);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

		}
		
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				BusinessRules.His.Medicare.MIItemRelationJBRules rules= new BusinessRules.His.Medicare.MIItemRelationJBRules();
				rules.deleteEntity(entityData);
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}


		#endregion
		
		#region FindBy... methods
		
		/// <summary>
		/// This overload takes a single key as object. The ArrayList overload below is chosen only
		/// when the argument's static type is ArrayList; an ArrayList held in an object variable
		/// binds here instead.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				System.Data.DataSet dataSet;
				BusinessRules.His.Medicare.MIItemRelationJBRules rules= new BusinessRules.His.Medicare.MIItemRelationJBRules();		
				dataSet = rules.FindByPrimaryKey(strKeyValue);
				return dataSet;
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				System.Data.DataSet dataSet;
				BusinessRules.His.Medicare.MIItemRelationJBRules rules= new BusinessRules.His.Medicare.MIItemRelationJBRules();		
				dataSet = rules.FindByPrimaryKey(KeyValue);
				return dataSet;
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

		}
		
		#region FindAll
		
		/// <summary>
		/// Is Overloaded
		/// </summary>
		/// <returns>System.Data.DataSet</returns>
		public System.Data.DataSet FindAll()
		{
			try
			{
				System.Data.DataSet dataSet;
				BusinessRules.His.Medicare.MIItemRelationJBRules rules= new BusinessRules.His.Medicare.MIItemRelationJBRules();		
				dataSet = rules.FindAll();
				return dataSet;
			}
			catch(Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

		}		
		
			/// <summary>
			/// clinicType is forwarded without any range check, so its valid values and meaning
			/// come from the rules layer's FindAll.
			/// </summary>
			public System.Data.DataSet FindAll(int clinicType)
			{
				try
				{
					System.Data.DataSet dataSet;
					BusinessRules.His.Medicare.MIItemRelationJBRules rules= new BusinessRules.His.Medicare.MIItemRelationJBRules();		
					dataSet = rules.FindAll(clinicType);
					return dataSet;
				}
				catch(Exception ex)
				{			
					throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
				}

			}		
		    /// <summary>
		    /// The string from the rules layer is returned exactly as produced, with no trimming or
		    /// null handling in the facade.
		    /// </summary>
		    public String GetItemIDMed(string itemid)
            {
                try
                {
                    BusinessRules.His.Medicare.MIItemRelationJBRules rules = new BusinessRules.His.Medicare.MIItemRelationJBRules();
                    return rules.GetItemIDMed(itemid);
                }
                catch(Exception ex)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
                }
            }

          public String GetItemIDMed(string itemid, int clinicType)
            {
                try
                {
                    BusinessRules.His.Medicare.MIItemRelationJBRules rules = new BusinessRules.His.Medicare.MIItemRelationJBRules();
                    return rules.GetItemIDMed(itemid, clinicType);
                }
                catch (Exception ex)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
                }
            }


          /// <summary>
          /// This method has no arguments and no return value, so the caller learns of a failed
          /// import only through the wrapped exception.
          /// </summary>
          public void ImportNewData()
          {
              try
              {
                  BusinessRules.His.Medicare.MIItemRelationJBRules rules = new BusinessRules.His.Medicare.MIItemRelationJBRules();
                  rules.ImportNewData();
              }
              catch(Exception ex)
              {
                  throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
              }
          }
		#endregion
		
		#endregion
	}
}
