/*
 * Wraps TimeRollFeeDAO with per-call connection handling for time-roll fee records. The three
 * writes each open a data access, begin a SingleTransaction on it, run one DAO call and commit,
 * rolling back and rethrowing as LogonException on any failure. Reads skip the transaction but
 * wrap errors the same way and close the connection in finally. Insertion also assigns the
 * record's RELATIONID from the serial number that MaxSerialNo gives for H_TIMEROLLFEE, inside the
 * same transaction as the insert.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.LoggingService;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Inpatient
{
	public class TimeRollFeeRules
	{
		public TimeRollFeeRules()
		{ }

		public void insertEntity(DataSet entityData)
		{
			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			// Open and Begin run before the try, so an exception from either reaches the caller
			// unwrapped and without a Rollback call.
			SingleTransaction st= new SingleTransaction(data);
			st.Begin();
			try
			{
				EntityDAO.His.Inpatient.TimeRollFeeDAO dao=new EntityDAO.His.Inpatient.TimeRollFeeDAO(data);
				// Only row 0 of table 0 gets the new RELATIONID; an empty table throws here and
				// the transaction rolls back. Convert.ToInt32 throws on a value that is not an
				// integer or exceeds the Int32 range, with the same rollback.
				entityData.Tables[0].Rows[0]["RELATIONID"]=Convert.ToInt32(EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data,"H_TIMEROLLFEE"));
				dao.insertEntity(entityData);
				st.Commit();
			}
			catch (Exception ex)
			{
				// Rollback precedes the rethrow, so the work of this call is undone before finally
				// closes the connection.
				st.Rollback();
				throw new LogonException(ex.Message,ex);

			}
			finally
			{
				data.Close();
			}
		}

		public void updateEntity(DataSet entityData)
		{
			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction st= new SingleTransaction(data);
			st.Begin();
			try
			{
				EntityDAO.His.Inpatient.TimeRollFeeDAO dao=new EntityDAO.His.Inpatient.TimeRollFeeDAO(data);
				dao.updateEntity(entityData);
				st.Commit();
			}
			catch (Exception ex)
			{
				st.Rollback();
				throw new LogonException(ex.Message,ex);

			}
			finally
			{
				data.Close();
			}
		}


		public void deleteEntity(DataSet entityData)
		{
			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction st= new SingleTransaction(data);
			st.Begin();
			try
			{
				EntityDAO.His.Inpatient.TimeRollFeeDAO dao=new EntityDAO.His.Inpatient.TimeRollFeeDAO(data);
				dao.deleteEntity(entityData);
				st.Commit();
			}
			catch (Exception ex)
			{
				st.Rollback();
				throw new LogonException(ex.Message,ex);

			}
			finally
			{
				data.Close();
			}			
		}

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{	
				EntityDAO.His.Inpatient.TimeRollFeeDAO dao=new EntityDAO.His.Inpatient.TimeRollFeeDAO(data);
				return dao.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex) { throw new LogonException(ex.Message, ex); }
			finally { data.Close(); }

		}

		/// <summary>
		/// Takes an ArrayList of key values and passes it to the DAO's matching overload; the
		/// object overload above passes a single key.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{	
				EntityDAO.His.Inpatient.TimeRollFeeDAO dao=new EntityDAO.His.Inpatient.TimeRollFeeDAO(data);
				return dao.FindByPrimaryKey(KeyValue);
			}
			catch (Exception ex) { throw new LogonException(ex.Message, ex); }
			finally { data.Close(); }

		}

		public DataSet FindAll()
		{
			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{	
				EntityDAO.His.Inpatient.TimeRollFeeDAO dao=new EntityDAO.His.Inpatient.TimeRollFeeDAO(data);
				return dao.FindAll();
			}
			catch (Exception ex) { throw new LogonException(ex.Message, ex); }
			finally { data.Close(); }

		}
		
		/// <summary>
		/// 返回床位类型定义数据集
		/// </summary>
		/// <returns></returns>
		public DataSet FindBedType()
		{
			IDataAccess data=DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{	
				EntityDAO.His.Inpatient.TimeRollFeeDAO dao=new EntityDAO.His.Inpatient.TimeRollFeeDAO(data);
				return dao.FindBedType();
			}
			catch (Exception ex) { throw new LogonException(ex.Message, ex); }
			finally { data.Close(); }

		}
		
	}
}
