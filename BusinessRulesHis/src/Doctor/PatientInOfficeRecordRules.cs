/*
 * Manages the records of patients in a consulting office through the office-record DAO, opening
 * and closing a fresh data access in each method. Insert assigns every row a new numeric key from
 * the serial-number source and stamps it with the current time. It does this inside the same
 * transaction as the insert, so the keys, timestamps and written rows commit together. Update and
 * delete each run the DAO call in their own transaction. The lookups run with none. Every failure
 * is rethrown as a LogonException that wraps the original exception.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;

using Sylatro.Data;
using EntityDAO.His.Common;
using EntityDAO.His.Doctor;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.Doctor
{
	public class PatientInOfficeRecordRules
	{
		public PatientInOfficeRecordRules()
		{

		}
		#region 增删改

		/// <summary>
		/// 增加一条记录
		/// </summary>
		/// <param name="entityData"></param>
		public void insertEntity (DataSet entityData)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				PatientInOfficeRecordDAO PatientInOfficeRecordDAO=new PatientInOfficeRecordDAO(dataAccess);
				//主键
                String strKeyValue;
                // Unlike a check on Added rows, this loop assigns a key to every row in the first
                // table, whatever its row state.
                foreach (DataRow dr in entityData.Tables[0].Rows)
				{
					// One serial number is drawn per row, through the transaction-bound data
					// access.
					strKeyValue = MaxSerialNo.GetMaxSerialNo(dataAccess,"C_PATIENTINOFFICE_RECORD");
					// Padding to ten characters has no effect on the stored value, because the
					// string is then converted to an int; for example "42" becomes "0000000042"
					// and then 42. A value above Int32.MaxValue throws an OverflowException, which
					// rolls back the whole insert.
					strKeyValue = strKeyValue.PadLeft(10,'0');
					// BeginEdit and EndEdit group the key and time assignments into one edit of
					// the row.
					dr.BeginEdit ();
					dr["INOFFICEID"] = Convert.ToInt32(strKeyValue);
					// The entry time is the local clock of the machine running this code, not a
					// time taken from the database.
					dr["INOFFICETIME"] = DateTime.Now;
					dr.EndEdit();
					
				}
				// The insert runs only after every row has its key and time, so a failure on any
				// row stops the whole batch before anything is written.
				PatientInOfficeRecordDAO.insertEntity(entityData);
				transaction.Commit();
			}
			catch(Exception er)
			{
				transaction.Rollback();
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 更新记录
		/// </summary>
		/// <param name="entityData"></param>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				PatientInOfficeRecordDAO PatientInOfficeRecordDAO=new PatientInOfficeRecordDAO(dataAccess);
				// Update and delete write the DataSet as passed in; neither one sets keys or
				// timestamps first.
				PatientInOfficeRecordDAO.updateEntity(entityData);
				transaction.Commit();
			}
			catch(Exception er)
			{
				transaction.Rollback();
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}

		}
		
		/// <param name="entityData"></param>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				PatientInOfficeRecordDAO PatientInOfficeRecordDAO=new PatientInOfficeRecordDAO(dataAccess);
				PatientInOfficeRecordDAO.deleteEntity(entityData);
				transaction.Commit();
			}
			catch(Exception er)
			{
				transaction.Rollback();
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}

		}

		#endregion
		
		#region FindByPrimaryKey

		/// <summary>
		/// 根据关键字查找
		/// </summary>
		/// <param name="strKeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				PatientInOfficeRecordDAO PatientInOfficeRecordDAO=new PatientInOfficeRecordDAO(dataAccess);
				// No transaction is used for the lookups; the connection is still closed in the
				// finally block, even when the DAO throws.
				return PatientInOfficeRecordDAO.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}

		/// <summary>
		/// 根据关键字查找
		/// </summary>
		/// <param name="KeyValue"></param>
		/// <returns></returns>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess dataAccess=DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				PatientInOfficeRecordDAO PatientInOfficeRecordDAO=new PatientInOfficeRecordDAO(dataAccess);
				return PatientInOfficeRecordDAO.FindByPrimaryKey(KeyValue);
			}
			catch(Exception er)
			{
				throw new LogonException(er.Message,er);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		#endregion
	}
}
