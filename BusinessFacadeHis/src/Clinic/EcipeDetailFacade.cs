using System;
using System.Data;
using BusinessRules.His.Clinic;


using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Clinic
{
	/// <summary>
	/// Summary description for EcipeDetailFacade.
	/// </summary>
	public class EcipeDetailFacade:MarshalByRefObject
	{
		/// <summary>
		/// This is a remoted facade for prescription details. It holds no state, and each call uses
		/// a new EcipeDetailRules.
		/// </summary>
		public EcipeDetailFacade()
		{
		}

		#region INSERT

		/// <summary>
		/// Adds a Ecipe_Detail Database record.
		/// </summary>
		/// <param name="entityData">Typed dataset with the data.</param>
		/// <returns>no return</returns>
		public void insertEntity(DataSet entityData)
		{

			// Errors are converted to LogonException with the original as inner exception, so
			// callers must inspect the inner exception to tell database errors from logon ones.
			try
			{

				EcipeDetailRules ecipe_DetailRules = new EcipeDetailRules();
				ecipe_DetailRules.insertEntity(entityData);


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
		/// Updates a Ecipe_Detail Database record
		/// </summary>
		/// <param name="entityData">Typed dataset with the data.</param>
		/// <returns>no return</returns>
		public void updateEntity(DataSet entityData)
		{

			try
			{

				EcipeDetailRules ecipe_DetailRules = new EcipeDetailRules();
				ecipe_DetailRules.updateEntity(entityData);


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

				EcipeDetailRules ecipe_DetailRules = new EcipeDetailRules();
				ecipe_DetailRules.deleteEntity(entityData);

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
			try
			{
				EcipeDetailRules ecipe_DetailRules = new EcipeDetailRules();
				return ecipe_DetailRules.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				//Wrap the exeption and throw back to clients.
				throw new LogonException(ex.Message, ex);
			}
		}

		#endregion
		

		/// <summary>
		/// This is a separate rules path from updateEntity. Callers choose between the two, and the
		/// facade does not route between them.
		/// </summary>
		public void updateEcipeEntity(DataSet entityData)
		{
			try
			{

				EcipeDetailRules ecipe_DetailRules = new EcipeDetailRules();
				ecipe_DetailRules.updateEcipeEntity(entityData);

			}
			catch(Exception ex)
			{
				//Wrap the exeption and throw back to clients.
				throw new LogonException(ex.Message, ex);
			}
		}



		/// <summary>
		///按库房，对今日已发药品信息进行查询， 用于撤药。
		/// </summary>
		public DataSet FindEcipeDetailInfo(string pharmacyId,string OfficeId,DateTime startedate,DateTime enddate)
		{
			// The date range is passed through as given. Whether the end date is inclusive and how
			// time of day is treated are decided by the rules query.
			try
			{

				EcipeDetailRules ecipe_DetailRules = new EcipeDetailRules();
				return ecipe_DetailRules.FindEcipeDetailInfo(pharmacyId, OfficeId,startedate,enddate);

			}
			catch(Exception ex)
			{
				//Wrap the exeption and throw back to clients.
				throw new LogonException(ex.Message, ex);
			}
		}


		/// <summary>
		///按处方，对今日已发药品信息进行查询， 用于撤药。
		/// </summary>
		public DataSet FindEcipeDetailInfoByStoreRoom(string pharmacyId,string OfficeId,DateTime startedate,DateTime enddate)
		{
			// This takes the same arguments as FindEcipeDetailInfo but calls a different rules
			// query, so the two results are grouped differently for the same range.
			try
			{
				EcipeDetailRules ecipe_DetailRules = new EcipeDetailRules();
				return ecipe_DetailRules.FindEcipeDetailInfoByStoreRoom(pharmacyId, OfficeId, startedate, enddate);
			}
			catch(Exception ex)
			{
				//Wrap the exeption and throw back to clients.
				throw new LogonException(ex.Message, ex);
			}
		}

		
	}
}
