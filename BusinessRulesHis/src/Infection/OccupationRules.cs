/*
 * Wraps OccupationDAO in a per-call pattern: each method opens a new IDataAccess, builds a DAO on
 * it and closes it in finally, holding nothing between calls. insertEntity, updateEntity and
 * deleteEntity run in a SingleTransaction that commits after the DAO call and rolls back on any
 * exception; the lookups, DeleteByPrimaryKey and FindByReportID use the open connection alone.
 * insertEntity numbers the rows before inserting them. Errors are rethrown as LogonException with
 * the original message and the original exception inside.
 */
using EntityDAO.His.Common;
using EntityDAO.His.Infection;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System;
using System.Collections;
using System.Data;

namespace BusinessRules.His.Infection
{
	public class OccupationRules
	{
		public void insertEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction transaction = new SingleTransaction(data);
			transaction.Begin();
			try
			{
				OccupationDAO dao = new OccupationDAO(data);
                // Every row in Tables[0] gets a new OCCUPATIONID whatever its RowState, so a value
                // a row already holds is replaced; three rows draw three serial numbers, and an
                // empty table draws none but is still passed to the DAO.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // BeginEdit and EndEdit bracket the assignment so that it is applied to the
                    // row as a single edit.
                    dr.BeginEdit();
                    // Serial numbers are drawn on the same data inside the transaction, so a
                    // rollback also discards the numbers drawn for this batch.
                    dr["OCCUPATIONID"] = MaxSerialNo.GetMaxSerialNo(data, "IF_OCCUPATION");
                    dr.EndEdit();
                }
                
				// The insert runs only after the loop finishes, so a failure while numbering any
				// row stops the method before anything is inserted.
				dao.insertEntity(entityData);
				transaction.Commit();
			}
			catch (Exception err)
			{
				// Rolling back first undoes both the insert and the numbers drawn above before the
				// wrapped error is thrown.
				transaction.Rollback();
				throw new LogonException(err.Message, err);
			}
			finally
			{
				data.Close();
			}
		}
		public void updateEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction transaction = new SingleTransaction(data);
			transaction.Begin();
			try
			{
				OccupationDAO dao = new OccupationDAO(data);
				dao.updateEntity(entityData);
				transaction.Commit();
			}
			catch (Exception err)
			{
				transaction.Rollback();
				throw new LogonException(err.Message, err);
			}
			finally
			{
				data.Close();
			}
		}
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction transaction = new SingleTransaction(data);
			transaction.Begin();
			try
			{
				OccupationDAO dao = new OccupationDAO(data);
				dao.deleteEntity(entityData);
				transaction.Commit();
			}
			catch (Exception err)
			{
				transaction.Rollback();
				throw new LogonException(err.Message, err);
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// Read-only lookup with no transaction; myData is returned only when the DAO call
		/// succeeds, otherwise the wrapped exception is thrown.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			DataSet myData;
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				OccupationDAO dao = new OccupationDAO(data);
				myData = dao.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception err)
			{
				throw new LogonException(err.Message, err);
			}
			finally
			{
				data.Close();
			}
			return myData;
		}

		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			DataSet myData;
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				OccupationDAO dao = new OccupationDAO(data);
				myData = dao.FindByPrimaryKey(KeyValue);
			}
			catch (Exception err)
			{
				throw new LogonException(err.Message, err);
			}
			finally
			{
				data.Close();
			}
			return myData;
		}

		public DataSet FindAll()
		{
			DataSet myData;
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				OccupationDAO dao = new OccupationDAO(data);
				myData = dao.FindAll();
			}
			catch (Exception err)
			{
				throw new LogonException(err.Message, err);
			}
			finally
			{
				data.Close();
			}
			return myData;
		}

		/// <summary>
		/// Runs without a SingleTransaction, unlike deleteEntity, so there is no rollback step if
		/// the DAO call fails.
		/// </summary>
		public void DeleteByPrimaryKey(object strKeyValue)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				OccupationDAO dao = new OccupationDAO(data);
				dao.DeleteByPrimaryKey(strKeyValue);
			}
			catch (Exception err)
			{
				throw new LogonException(err.Message, err);
			}
			finally
			{
				data.Close();
			}
		}


        /// <summary>
        /// Takes only a report ID, with no type argument, and returns what
        /// OccupationDAO.FindByReportID yields.
        /// </summary>
        public DataSet FindByReportID(int rid)
        {
            DataSet myData;
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                OccupationDAO dao = new OccupationDAO(data);
                myData = dao.FindByReportID(rid);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            finally
            {
                data.Close();
            }
            return myData;
        }
	}
}
