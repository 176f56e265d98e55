/*
 * Exposes the medical-debt records to callers by giving each MedicaldebtDAO call a connection of
 * its own. Every method creates an IDataAccess from the factory, opens it, hands it to a fresh DAO
 * and closes it in a finally block. The insert, update and delete methods also run the DAO call
 * inside a SingleTransaction, committing on success and rolling back on any exception; the query
 * methods use no transaction. Exceptions raised inside the try are rethrown as LogonException,
 * keeping the original message and the original as inner exception. FillAll is the one method with
 * logic of its own: it turns a mode number into a where clause before querying.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Inpatient;
namespace BusinessRules.His.Inpatient
{

	public class MedicaldebtRules
	{
		public void insertEntity(System.Data.DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			// The transaction is begun on the same dataAccess the DAO receives, so the DAO works
			// through the connection the commit or rollback applies to.
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				MedicaldebtDAO dao = new MedicaldebtDAO(dataAccess);
				dao.insertEntity(entityData);
				transaction.Commit();
				
			}
			catch(Exception ex)
			{
				// Rollback runs before the rethrow so a partial insert is not kept; the finally
				// block then closes the connection in either case.
				transaction.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// Delegates to the DAO's updateEntitySelf, not to a member named updateEntity.
		/// </summary>
		public void updateEntity(System.Data.DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				MedicaldebtDAO dao = new MedicaldebtDAO(dataAccess);
				dao.updateEntitySelf(entityData);
				transaction.Commit();
				
			}
			catch(Exception ex)
			{
				transaction.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		public void deleteEntity(System.Data.DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				MedicaldebtDAO dao = new MedicaldebtDAO(dataAccess);
				dao.deleteEntity(entityData);
				transaction.Commit();
				
			}
			catch(Exception ex)
			{
				transaction.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// The key is the pair INHOSID and INHOSTIMES; the DataSet is produced before the finally
		/// block closes the connection.
		/// </summary>
		public DataSet FindByPrimaryKey(String INHOSID,Int32 INHOSTIMES)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MedicaldebtDAO dao = new MedicaldebtDAO(dataAccess);
				return dao.FindByPrimaryKey(INHOSID,INHOSTIMES);
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// Deletes by the same two-part key FindByPrimaryKey uses, rather than by rows in a
		/// DataSet.
		/// </summary>
		public void deleteEntity(String INHOSID,Int32 INHOSTIMES)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction transaction = new SingleTransaction(dataAccess);
			transaction.Begin();
			try
			{
				MedicaldebtDAO dao = new MedicaldebtDAO(dataAccess);
				dao.deleteEntity(INHOSID,INHOSTIMES);
				transaction.Commit();
				
			}
			catch(Exception ex)
			{
				transaction.Rollback();
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		public DataSet FillOrderInfoByINHOSID(String INHOSID,Int32 INHOSTIMES)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MedicaldebtDAO dao = new MedicaldebtDAO(dataAccess);
				return dao.FillOrderInfoByINHOSID(INHOSID,INHOSTIMES);
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		public DataSet CollectReportDataSet(DateTime startTime, DateTime endTime)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				MedicaldebtDAO dao = new MedicaldebtDAO(dataAccess);
				return dao.CollectReportDataSet(startTime,endTime);
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
        }

        /// <summary>
        /// itype picks the filter: 0 means no filter, 1 matches MEDICALDEBTPROJECT against ID, 2
        /// matches INHOSID against ID together with INHOSTIMES; any other value also leaves strTemp
        /// empty, so the query is unfiltered.
        /// </summary>
        public DataSet FillAll(string ID, Int32 INHOSTIMES, int itype)
        {
            string strTemp = string.Empty;

            switch (itype)
            {
                case 0:
                     strTemp = "";
                    break;
                case 1:
                    // ID is trimmed and each single quote doubled before it goes into the literal,
                    // e.g. ID " 12'3 " gives " where H_MEDICALDEBT.MEDICALDEBTPROJECT='12''3'". A
                    // null ID throws here, before the try, so that exception is not wrapped in
                    // LogonException.
                    strTemp = " where H_MEDICALDEBT.MEDICALDEBTPROJECT='" + ID.Trim().Replace("'", "''") + "'";
                    break;
                case 2:
                    // INHOSTIMES is appended as an unquoted number, e.g. ID "A1" with 2 gives "
                    // where H_MEDICALDEBT.INHOSID='A1' and H_MEDICALDEBT.INHOSTIMES=2". For itype
                    // 0 and 1 INHOSTIMES is ignored.
                    strTemp = " where H_MEDICALDEBT.INHOSID='" + ID.Trim().Replace("'", "''") + "' and H_MEDICALDEBT.INHOSTIMES="+INHOSTIMES;
                    break;
            }

            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
                MedicaldebtDAO dao = new MedicaldebtDAO(dataAccess);
				return dao.FillAll(strTemp);
				
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				dataAccess.Close();
			}
        }

        /// <summary>
        /// A query like the others: no transaction, and the ID and date range go to the DAO
        /// unchanged.
        /// </summary>
        public DataSet ListReportDataSet(string ID, DateTime startTime, DateTime endTime)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                MedicaldebtDAO dao = new MedicaldebtDAO(dataAccess);
                return dao.ListReportDataSet(ID,startTime, endTime);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
