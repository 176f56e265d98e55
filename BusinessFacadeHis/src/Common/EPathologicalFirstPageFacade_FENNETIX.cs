using System;
using System.Data;
using BusinessRules.His.Common;

using System.Collections;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// Summary description for EPathologicalFirstPageFacade_FENNETIX.
	/// </summary>
	public class EPathologicalFirstPageFacade_FENNETIX:MarshalByRefObject
	{
		/// <summary>
		/// Instances derive from MarshalByRefObject, so a remote client holds a proxy and every
		/// call below runs in the server process. The class keeps no state.
		/// </summary>
		public EPathologicalFirstPageFacade_FENNETIX()
		{
		}
		#region Insert

		/// <summary>
		/// Adds a Pathological Page Database record.
		/// </summary>
		/// <param name="entityData">Typed dataset with the data.</param>
		/// <returns>no return</returns>
		public void insertEntity(DataSet entityData)
		{

			// Every facade method follows this pattern: it builds a new rules object per call and
			// wraps any failure in a LogonException that keeps the original message and inner
			// exception. Clients therefore see every error, including data errors, as a logon
			// error.
			try
			{

				// The CRUD and key lookups go to EPathologicalFirstPageRules, while the methods in
				// the public-methods region go to EPathologicalFirstPageRules_FENNETIX. Moving a
				// method between regions changes which rules class handles it.
				EPathologicalFirstPageRules pathologicalRules = new EPathologicalFirstPageRules();
				pathologicalRules.insertEntity(entityData);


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
		/// Updates a Pathological Page Database record
		/// </summary>
		/// <param name="entityData">Typed dataset with the data.</param>
		/// <returns>no return</returns>
		public void updateEntity(DataSet entityData)
		{

			try
			{

				EPathologicalFirstPageRules pathologicalRules = new EPathologicalFirstPageRules();
				pathologicalRules.updateEntity(entityData);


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

				EPathologicalFirstPageRules pathologicalRules = new EPathologicalFirstPageRules();
				pathologicalRules.deleteEntity(entityData);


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

			// The key is passed through untyped. Its accepted types and the lookup's behaviour are
			// decided by the rules layer.
			try
			{
				EPathologicalFirstPageRules pathologicalRules = new EPathologicalFirstPageRules();
				return pathologicalRules.FindByPrimaryKey(strKeyValue);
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

			// This overload is for keys given as a list of values. Because of overload resolution,
			// a caller holding an ArrayList typed as object reaches the other overload.
			try
			{
				EPathologicalFirstPageRules pathologicalRules = new EPathologicalFirstPageRules();
				return pathologicalRules.FindByPrimaryKey(KeyValue);
			}
			catch(Exception ex)
			{
				//Wrap the exeption and throw back to clients.
				throw new LogonException(ex.Message, ex);
			}
		}

		#endregion

		#region 公用方法封装


		/// <summary>
		/// The "Entrtity" spelling matches the rules method and is part of the remote contract, so
		/// renaming it breaks existing clients.
		/// </summary>
		public void publicInsertEntrtity(DataSet entityDataFirstPage)
		{
			try
			{
				EPathologicalFirstPageRules_FENNETIX firstPageInfoRules = new EPathologicalFirstPageRules_FENNETIX();
				firstPageInfoRules.publicInsertEntrtity(entityDataFirstPage);
			}
			catch(Exception ex)
			{
				//Wrap the exeption and throw back to clients.
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// All five arguments are forwarded in the same order. Callers must match the rules
		/// signature exactly, because tag and the ERP flag are not checked here.
		/// </summary>
		public void publicUpdateEntrtity(DataSet entityDataFirstPage,string diagnoseid,int tag, string OperatorWorkkind, bool bStartUsingERP)
		{
			try
			{
				EPathologicalFirstPageRules_FENNETIX firstPageInfoRules = new EPathologicalFirstPageRules_FENNETIX();
				firstPageInfoRules.publicUpdateEntrtity(entityDataFirstPage,diagnoseid,tag, OperatorWorkkind, bStartUsingERP);
			}
			catch(Exception ex)
			{
				//Wrap the exeption and throw back to clients.
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// Both identifiers go to the rules layer unchecked, so null or empty values reach it as
		/// given.
		/// </summary>
		public DataSet FindCaseidLeavePatientEntity(string inhosid,string caseid)
		{
			try
			{
				EPathologicalFirstPageRules_FENNETIX firstPageInfoRules = new EPathologicalFirstPageRules_FENNETIX();
				return firstPageInfoRules.FindCaseidLeavePatientEntity(inhosid, caseid);
			}
			catch(Exception ex)
			{
				//Wrap the exeption and throw back to clients.
				throw new LogonException(ex.Message, ex);
			}
		}


		/// <summary>
		/// This overload passes leavehosid through. The two-argument overload below calls the same
		/// rule without it.
		/// </summary>
		public DataSet FindBalanceOrLeavePatientEntity(string OperatorWorkkind, bool bStartUsingERP, string leavehosid)
		{
			try
			{
				EPathologicalFirstPageRules_FENNETIX firstPageInfoRules = new EPathologicalFirstPageRules_FENNETIX();
				return firstPageInfoRules.FindAllBalanceOrLeavePatientEntityRule(OperatorWorkkind, bStartUsingERP, leavehosid);
			}
			catch(Exception ex)
			{
				//Wrap the exeption and throw back to clients.
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// This is the same rule as above minus leavehosid. Any change to its filtering should be
		/// made in both overloads together.
		/// </summary>
		public DataSet FindBalanceOrLeavePatientEntity(string OperatorWorkkind, bool bStartUsingERP)
		{
			try
			{
				EPathologicalFirstPageRules_FENNETIX firstPageInfoRules = new EPathologicalFirstPageRules_FENNETIX();
				return firstPageInfoRules.FindAllBalanceOrLeavePatientEntityRule(OperatorWorkkind, bStartUsingERP);
			}
			catch(Exception ex)
			{
				//Wrap the exeption and throw back to clients.
				throw new LogonException(ex.Message, ex);
			}
		}


		/// <summary>
		/// This forwards to the rule of the same name, including the "Balnance" spelling that
		/// remote clients bind to.
		/// </summary>
		public DataSet FindAllOutHosOrBalnanceFirstPagePatientEntity(string inhosid)
		{
			try
			{
				EPathologicalFirstPageRules_FENNETIX firstPageInfoRules = new EPathologicalFirstPageRules_FENNETIX();
				return firstPageInfoRules.FindAllOutHosOrBalnanceFirstPagePatientEntity(inhosid);
			}
			catch(Exception ex)
			{
				//Wrap the exeption and throw back to clients.
				throw new LogonException(ex.Message, ex);
			}
		}


		/// <summary>
		/// It takes no arguments despite its name, and the rule it calls decides which records are
		/// returned.
		/// </summary>
		public DataSet FindAllOutFirstPageByInhosid()
		{
			try
			{
				EPathologicalFirstPageRules_FENNETIX firstPageInfoRules = new EPathologicalFirstPageRules_FENNETIX();
				return firstPageInfoRules.FindAllOutHosFirstPageByInhosidRule();
			}
			catch(Exception ex)
			{
				//Wrap the exeption and throw back to clients.
				throw new LogonException(ex.Message, ex);
			}
		}


		/// <summary>
		/// cinhosmark is forwarded unchanged as the current in-hospital mark, so its valid range is
		/// set by the rules layer.
		/// </summary>
		public DataSet FindOneOutFirstPageByInhosidAndCurrenInHosMark(string inhosid, int cinhosmark)
		{
			try
			{
				EPathologicalFirstPageRules_FENNETIX firstPageInfoRules = new EPathologicalFirstPageRules_FENNETIX();
				return firstPageInfoRules.FindOneOutHosFirstPageByInhosidAndCurrentInHosMarkRule(inhosid, cinhosmark);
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
