/*
 * Runs a fixed connection-and-error pattern around LeaveHosLeechdomRecordDAO for writes and
 * queries. Every public method gets a new IDataAccess from DataAccessFactory.instance, opens it,
 * builds a DAO on that connection, forwards its arguments unchanged, and closes the connection in
 * a finally block. The three write methods (insertEntity, updateEntity, deleteEntity) also wrap
 * the DAO call in a SingleTransaction, committing on success and rolling back on failure. The read
 * methods open no transaction. Any exception from the DAO reaches the caller as a LogonException
 * carrying the original message and the original exception as its inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Inpatient;

namespace BusinessRules.His.Inpatient
{
	/// <summary>
	/// Holds no fields, so nothing carries over between calls. Two calls in a row use two separate
	/// connections and, for writes, two separate transactions.
	/// </summary>
	public class LeaveHosLeechdomRecordRules
	{
		public LeaveHosLeechdomRecordRules()
		{
		}

		/// <summary>
		/// Inserts the rows held in the DataSet in one transaction on a connection of its own.
		/// Whatever the DAO writes is committed together or rolled back together.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
		    
			SingleTransaction tr = new SingleTransaction(data);
			// Begin runs before the try, so the catch block only ever rolls back a transaction
			// that has already started.
			tr.Begin();
			
			try
			{
				LeaveHosLeechdomRecordDAO dao = new LeaveHosLeechdomRecordDAO(data);
				dao.insertEntity(entityData);

				// Commit sits inside the try, so if it throws, the catch still rolls back and
				// rethrows as a LogonException.
				tr.Commit();

			}
			catch(Exception exception)
			{
				// Rollback comes before the rethrow so that rows the DAO already wrote from this
				// DataSet are undone before the caller sees the error.
				tr.Rollback();
				// Only the message is copied into the new exception; the stack and type of the
				// failure survive through the inner exception.
				throw(new LogonException(exception.Message,exception));
			}
			finally
			{
				// Runs after a commit or after a rollback, so the connection is closed on both
				// paths.
				data.Close();
			}			
		}

		/// <summary>
		/// Same transaction pattern as insertEntity; only the DAO call differs. How rows are
		/// matched for the update is decided inside the DAO.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
		    
			SingleTransaction tr = new SingleTransaction(data);
			tr.Begin();
			
			try
			{
				LeaveHosLeechdomRecordDAO dao = new LeaveHosLeechdomRecordDAO(data);
				dao.updateEntity(entityData);

				tr.Commit();

			}
			catch(Exception exception)
			{
				tr.Rollback();
				throw(new LogonException(exception.Message,exception));
			}
			finally
			{
				data.Close();
			}			
		}

		/// <summary>
		/// Same transaction pattern again. Which rows are removed is decided by the DAO from the
		/// DataSet it is given.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
		    
			SingleTransaction tr = new SingleTransaction(data);
			tr.Begin();
			
			try
			{
				LeaveHosLeechdomRecordDAO dao = new LeaveHosLeechdomRecordDAO(data);
				dao.deleteEntity(entityData);

				tr.Commit();

			}
			catch(Exception exception)
			{
				tr.Rollback();
				throw(new LogonException(exception.Message,exception));
			}
			finally
			{
				data.Close();
			}			
		}

		/// <summary>
		/// Read-only lookup with no transaction. The key is forwarded as given, so a null key
		/// reaches the DAO as null.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				LeaveHosLeechdomRecordDAO dao = new LeaveHosLeechdomRecordDAO(data);
				// The return value is computed before finally closes the connection. A DataSet is
				// an in-memory ADO.NET object, so the caller can still read it after the close.
				return dao.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception exception)
			{
				// No rollback here because no transaction was opened for a read.
				throw(new LogonException(exception.Message,exception));
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// C# picks this overload only when the argument's static type is ArrayList. An ArrayList
		/// held in an object variable goes to the object overload above.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				LeaveHosLeechdomRecordDAO dao = new LeaveHosLeechdomRecordDAO(data);
				return dao.FindByPrimaryKey(KeyValue);
			}
			catch(Exception exception)
			{
				throw(new LogonException(exception.Message,exception));
			}
			finally
			{
				data.Close();
			}
		}

		public DataSet FindAll()
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				LeaveHosLeechdomRecordDAO dao = new LeaveHosLeechdomRecordDAO(data);
				return dao.FindAll();
			}
			catch(Exception exception)
			{
				throw(new LogonException(exception.Message,exception));
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// Passes only the ID. The overload below also forwards a currentMark value to the DAO.
		/// </summary>
		public DataSet FindByInHosID(string strInHosID)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				LeaveHosLeechdomRecordDAO dao = new LeaveHosLeechdomRecordDAO(data);
				return dao.FindByInHosID(strInHosID);
			}
			catch(Exception exception)
			{
				throw(new LogonException(exception.Message,exception));
			}
			finally
			{
				data.Close();
			}
		}
		public DataSet FindByInHosID(string strInHosID,int currentMark)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				LeaveHosLeechdomRecordDAO dao = new LeaveHosLeechdomRecordDAO(data);
				return dao.FindByInHosID(strInHosID,currentMark);
			}
			catch(Exception exception)
			{
				throw(new LogonException(exception.Message,exception));
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// The filtering by both arguments happens inside the DAO; this method only supplies the
		/// connection and wraps errors.
		/// </summary>
		public DataSet FindFeeNoRefundmentByInHosID(string strInHosID,int currentMark)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				LeaveHosLeechdomRecordDAO dao = new LeaveHosLeechdomRecordDAO(data);
				return dao.FindFeeNoRefundmentByInHosID(strInHosID,currentMark);
			}
			catch(Exception exception)
			{
				throw(new LogonException(exception.Message,exception));
			}
			finally
			{
				data.Close();
			}
		}

		public DataSet FindRecordByInHosID(string strInHosID,int currentMark)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				LeaveHosLeechdomRecordDAO dao = new LeaveHosLeechdomRecordDAO(data);
				return dao.FindRecordByInHosID(strInHosID,currentMark);
			}
			catch(Exception exception)
			{
				throw(new LogonException(exception.Message,exception));
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// The three arguments go to the DAO in the order received; keep that order in line with
		/// the DAO signature when changing either.
		/// </summary>
		public DataSet GetPatientInfoByOfficeIdPharmacyId(string strOfficeId, string strPharmacyId,int intState)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				LeaveHosLeechdomRecordDAO dao = new LeaveHosLeechdomRecordDAO(data);
				return dao.GetPatientInfoByOfficeIdPharmacyId(strOfficeId,strPharmacyId,intState);
			}
			catch(Exception exception)
			{
				throw(new LogonException(exception.Message,exception));
			}
			finally
			{
				data.Close();
			}
		}

		public DataSet GetLeechdomDataByInHosIdDetailId(string inHosID,string DetailAccountId)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				LeaveHosLeechdomRecordDAO dao = new LeaveHosLeechdomRecordDAO(data);
				return dao.GetLeechdomDataByInHosIdDetailId(inHosID,DetailAccountId);
			}
			catch(Exception exception)
			{
				throw(new LogonException(exception.Message,exception));
			}
			finally
			{
				data.Close();
			}
		}

		public DataSet FindBillOfOfficeByInHosId(string inHosId)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				LeaveHosLeechdomRecordDAO dao = new LeaveHosLeechdomRecordDAO(data);
				return dao.FindBillOfOfficeByInHosId(inHosId);
			}
			catch(Exception exception)
			{
				throw(new LogonException(exception.Message,exception));
			}
			finally
			{
				data.Close();
			}
		}
		public DataSet GetLeeInfoByOfficeIdPharmacyId(string strOfficeId, string strPharmacyId,int intState)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				LeaveHosLeechdomRecordDAO dao = new LeaveHosLeechdomRecordDAO(data);
				return dao.GetLeeInfoByOfficeIdPharmacyId(strOfficeId,strPharmacyId,intState);
			}
			catch(Exception exception)
			{
				throw(new LogonException(exception.Message,exception));
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// Same pass-through as the method above, with the ID added as the first argument.
		/// </summary>
		public DataSet GetDetailIdByInHosIdOfficeIdPharmacyId(string strInHosID,string strOfficeId, string strPharmacyId,int intState)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				LeaveHosLeechdomRecordDAO dao = new LeaveHosLeechdomRecordDAO(data);
				return dao.GetDetailIdByInHosIdOfficeIdPharmacyId(strInHosID,strOfficeId,strPharmacyId,intState);
			}
			catch(Exception exception)
			{
				throw(new LogonException(exception.Message,exception));
			}
			finally
			{
				data.Close();
			}
		}

		public DataSet GetLeechdomData(string inHosId, string officeId, string pharmacyId, int state)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				LeaveHosLeechdomRecordDAO dao = new LeaveHosLeechdomRecordDAO(data);
				return dao.GetLeechdomData(inHosId,officeId,pharmacyId,state);
			}
			catch(Exception exception)
			{
				throw(new LogonException(exception.Message,exception));
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// The state argument is passed as-is; this class does not check it against any range.
		/// </summary>
		public DataSet FindOfficeByInHosId(string inHosId,int state)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				LeaveHosLeechdomRecordDAO dao = new LeaveHosLeechdomRecordDAO(data);
				return dao.FindOfficeByInHosId(inHosId,state);
			}
			catch(Exception exception)
			{
				throw(new LogonException(exception.Message,exception));
			}
			finally
			{
				data.Close();
			}
		}
		public DataSet GetMidAccountLeechdomDataByInHosID(string InHosID)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				LeaveHosLeechdomRecordDAO dao = new LeaveHosLeechdomRecordDAO(data);
				return dao.GetMidAccountLeechdomDataByInHosID(InHosID);
			}
			catch(Exception exception)
			{
				throw(new LogonException(exception.Message,exception));
			}
			finally
			{
				data.Close();
			}
		}

		public DataSet GetLeechdomDataByInHosID(string InHosID,int CurrentInHosMark)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				LeaveHosLeechdomRecordDAO dao = new LeaveHosLeechdomRecordDAO(data);
				return dao.GetLeechdomDataByInHosID(InHosID,CurrentInHosMark);
			}
			catch(Exception exception)
			{
				throw(new LogonException(exception.Message,exception));
			}
			finally
			{
				data.Close();
			}
		}

		public DataSet GetLeaveHosLeechdomByInHosID(string InHosID,int CurrentInHosMark)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				LeaveHosLeechdomRecordDAO dao = new LeaveHosLeechdomRecordDAO(data);
				return dao.GetLeaveHosLeechdomByInHosID(InHosID,CurrentInHosMark);
			}
			catch(Exception exception)
			{
				throw(new LogonException(exception.Message,exception));
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// Overload of FindAll that forwards two filter strings, while the parameterless FindAll
		/// forwards none.
		/// </summary>
		public DataSet FindAll(string inHosID, string detailAccountID)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				LeaveHosLeechdomRecordDAO dao = new LeaveHosLeechdomRecordDAO(data);
				return dao.FindAll(inHosID,detailAccountID);
			}
			catch(Exception exception)
			{
				throw(new LogonException(exception.Message,exception));
			}
			finally
			{
				data.Close();
			}
		}

		public DataSet FindLeechdomDetailByInvoiceID(string invoiceID)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				LeaveHosLeechdomRecordDAO dao = new LeaveHosLeechdomRecordDAO(data);
				return dao.FindLeechdomDetailByInvoiceID(invoiceID);
			}
			catch(Exception exception)
			{
				throw(new LogonException(exception.Message,exception));
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// Returns a decimal rather than a DataSet. A DAO failure therefore surfaces as a
		/// LogonException, not as a default amount.
		/// </summary>
		public decimal FindOfferMoney(string InHosID,int CurrentInHosMark)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				LeaveHosLeechdomRecordDAO dao = new LeaveHosLeechdomRecordDAO(data);
				return dao.FindOfferMoney(InHosID,CurrentInHosMark);
			}
			catch(Exception exception)
			{
				throw(new LogonException(exception.Message,exception));
			}
			finally
			{
				data.Close();
			}
		}
	}
}
