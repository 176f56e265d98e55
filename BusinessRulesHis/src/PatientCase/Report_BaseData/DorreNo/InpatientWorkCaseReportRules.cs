/*
 * Business-layer operations for inpatient work case report records, built on
 * InpatientWorkCaseReportDAO. Each implemented method gets its own IDataAccess from the factory,
 * opens it, hands it to a new DAO, and closes it in a finally block, so no connection is kept
 * between calls. Insert and update run inside a SingleTransaction on that same connection and
 * commit only after the DAO returns. An exception thrown in the try block is rethrown as
 * LogonException, carrying the original message and the original exception as its inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Collections;
using EntityData.His.PatientCase.Report_BaseData.DorreNo;
using EntityDAO.His.PatientCase.Report_BaseData.DorreNo;

namespace BusinessRules.His.PatientCase.Report_BaseData.DorreNo
{
	public class InpatientWorkCaseReportRules
	{
		public InpatientWorkCaseReportRules()
		{
		}

		public void insertEntity(DataSet entityData)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			// The transaction wraps the same connection the DAO receives below, so the DAO's
			// writes are covered by this commit or rollback.
			SingleTransaction m_Tran = new SingleTransaction(m_DataAccess);
			m_Tran.Begin();

			try
			{
				InpatientWorkCaseReportDAO m_DAO=new InpatientWorkCaseReportDAO(m_DataAccess);
				m_DAO.insertEntity(entityData);
				m_Tran.Commit();

			}
            catch (Exception e)
            {
                // Undoes any partial write before the error leaves the method; the finally block
                // still closes the connection.
                m_Tran.Rollback();
                throw new LogonException(e.Message, e);
            }
			finally
			{
				m_DataAccess.Close();
			}
		}

		public void updateEntity(DataSet entityData)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			SingleTransaction m_Tran = new SingleTransaction(m_DataAccess);
			m_Tran.Begin();

			try
			{
				InpatientWorkCaseReportDAO m_DAO=new InpatientWorkCaseReportDAO(m_DataAccess);
				m_DAO.updateEntity(entityData);
				m_Tran.Commit();
			}
            catch (Exception e)
            {
                m_Tran.Rollback();
                throw new LogonException(e.Message, e);
            }
			finally
			{
				m_DataAccess.Close();
			}
		}

		public void deleteEntity(DataSet entityData)
		{
		}

        /// <summary>
        /// Looks up by a single key value passed through as object; reads open no transaction.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                InpatientWorkCaseReportDAO m_DAO = new InpatientWorkCaseReportDAO(m_DataAccess);
                return m_DAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }        
        }

        /// <summary>
        /// Overload for a key given as an ArrayList of values, which is handed to the DAO's
        /// matching overload.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                InpatientWorkCaseReportDAO m_DAO = new InpatientWorkCaseReportDAO(m_DataAccess);
                return m_DAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }        
        }

        /// <summary>
        /// Returns the DAO's typed report data for an office and start date; the connection is
        /// closed once the result is obtained or the call throws.
        /// </summary>
        public InpatientWorkCaseReportData FindRecordByOfficeId(string officeID, DateTime StartDate)
        {
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {                
                InpatientWorkCaseReportDAO m_DAO = new InpatientWorkCaseReportDAO(m_DataAccess);
                return m_DAO.FindRecordByOfficeId(officeID, StartDate);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }
    }
}
