using System;
using System.Data;
using BusinessRules.His.Common;


using System.Collections;
using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.Common
{
	/// <summary>
	/// Summary description for Codex_CostFacade.
	/// </summary>
	public class Codex_CostFacade:MarshalByRefObject
			{
		/// <summary>
		/// This is a remoted facade with no state. Each call creates its own Codex_CostRules, so no
		/// cost data is shared between calls or clients.
		/// </summary>
		public Codex_CostFacade()
		{
		}


		#region INSERT


		/// <summary>
		/// Adds a Codex_Cost Database record.
		/// </summary>
		/// <param name="entityData">Typed dataset with the data.</param>
		/// <returns>no return</returns>
		public void insertEntity(DataSet entityData)
		{

			// Failures are rethrown as LogonException with the original exception kept as inner,
			// so the real cause is still available on the server side.
			try
			{

				Codex_CostRules codex_costRules = new Codex_CostRules();
				codex_costRules.insertEntity(entityData);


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
		/// Updates a Codex_Cost Database record
		/// </summary>
		/// <param name="entityData">Typed dataset with the data.</param>
		/// <returns>no return</returns>
		public void updateEntity(DataSet entityData)
		{

			try
			{

				Codex_CostRules codex_costRules = new Codex_CostRules();
				codex_costRules.updateEntity(entityData);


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

				Codex_CostRules codex_costRules = new Codex_CostRules();
				codex_costRules.deleteEntity(entityData);

			}
			catch(Exception ex)
			{
				//Wrap the exeption and throw back to clients.
				throw new LogonException(ex.Message, ex);
			}

		}

		/// <summary>
		/// Deletes a record.
		/// </summary>
		/// <param name="LEECHDOMNO">Medicine number.</param>
		/// <param name="REBATEID">Rebate id.</param>
		/// <returns>no return</returns>
		public void deleteRow(string LEECHDOMNO, string REBATEID)
		{
			// Rows are deleted by the pair of medicine number and rebate id rather than by a
			// dataset. Both strings are passed unchecked.
			try
			{

				Codex_CostRules codex_costRules = new Codex_CostRules();
				codex_costRules.deleteRow(LEECHDOMNO, REBATEID);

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
			// The untyped key goes straight to the rules layer, which decides which key types it
			// accepts.
			try
			{
				Codex_CostRules codex_costRules = new Codex_CostRules();
				return codex_costRules.FindByPrimaryKey(strKeyValue);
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
			try
			{
				Codex_CostRules codex_costRules = new Codex_CostRules();
				return codex_costRules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				//Wrap the exeption and throw back to clients.
				throw new LogonException(ex.Message, ex);
			}
		}

				/// <summary>
				/// This returns charge items together with their cost codes. Filtering and joins
				/// happen entirely in Codex_CostRules.
				/// </summary>
				public DataSet FindChargeItemCost()
				{
					try
					{
						Codex_CostRules codex_costRules = new Codex_CostRules();
						return codex_costRules.FindChargeItemCost();
					}
					catch(Exception ex)
					{
						//Wrap the exeption and throw back to clients.
						throw new LogonException(ex.Message, ex);
					}
		}


				/// <summary>
				/// Unlike FindChargeItemCost, this is a separate rules query, and its result shape
				/// is set there.
				/// </summary>
				public DataSet FindChargeItem()
				{
				try
				{
				Codex_CostRules codex_costRules = new Codex_CostRules();
				return codex_costRules.FindChargeItem();
				}
				catch(Exception ex)
				{
				//Wrap the exeption and throw back to clients.
				throw new LogonException(ex.Message, ex);
				}
				}

			/// <summary>
			/// The item's check type is looked up in the context of one inpatient. Both ids are
			/// forwarded without validation.
			/// </summary>
			public DataSet FindCheckTypeOfItem_Inhos(string inhosID,string itemID)
			{
				try
				{
					Codex_CostRules codex_costRules = new Codex_CostRules();
					return codex_costRules.FindCheckTypeOfItem_Inhos(inhosID, itemID);
				}
				catch(Exception ex)
				{
					//Wrap the exeption and throw back to clients.
					throw new LogonException(ex.Message, ex);
				}
			}
		#endregion

	}
}
