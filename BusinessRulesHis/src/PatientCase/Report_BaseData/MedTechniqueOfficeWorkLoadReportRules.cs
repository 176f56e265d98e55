/*
 * Business-rule methods for work-load report records. Every public method opens its own connection
 * from the data-access factory, builds a MedTechniqueOfficeWorkLoadReportDAO over it, makes one
 * DAO call and closes the connection in its finally block, so no state is kept between calls.
 * Insert, update and delete run that call inside a SingleTransaction that commits on success and
 * rolls back on any exception, while the lookups run without one. Every exception caught in a try
 * block is rethrown as a LogonException that keeps the original message and carries the original
 * as inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using System.Collections;
using Sylatro.ExceptionManagement;

using BusinessRules.His.PatientCase.Report_BaseData;
using EntityDAO.His.PatientCase.Report_BaseData;
namespace BusinessRules.His.PatientCase.Report_BaseData
{
	/// <summary>
	/// BusinessRules.His.PatientCase 模块的摘要说明。
	/// </summary>
	public class MedTechniqueOfficeWorkLoadReportRules
	{
		#region 事物规则

		public MedTechniqueOfficeWorkLoadReportRules()
		{
		}

		#region 保存，修改，删除

		/// <summary>
		/// Open and Begin run before the try, so an exception from either leaves this method
		/// unwrapped, skipping the rollback, the LogonException and the Close in finally.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			IDataAccess m_DataAccess = null;

			m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			//开始事物
			SingleTransaction tx = new SingleTransaction(m_DataAccess); //SingleTransaction：单一事务处理
			tx.Begin();
			try
			{
				// The DAO is built over the same IDataAccess the transaction was begun on, so the
				// transaction and the DAO share one connection.
				MedTechniqueOfficeWorkLoadReportDAO m_MedTechniqueOfficeWorkLoadReportDAO = new MedTechniqueOfficeWorkLoadReportDAO(m_DataAccess);

				m_MedTechniqueOfficeWorkLoadReportDAO.insertEntity(entityData);

				// Commit is reached only when the DAO call returns normally; any exception skips
				// it and goes to the rollback below.
				tx.Commit();
			}
			catch(Exception ee)
			{
                // Rollback happens before the rethrow, so the transaction is undone before the
                // caller sees the error, which is wrapped with its message kept and the original
                // as inner exception.
                tx.Rollback();
				throw new LogonException(ee.Message, ee);
			}
			finally 
			{
				// Runs after both commit and rollback, so the connection is closed whether the
				// call succeeded or failed.
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// Same open, begin, delegate, commit or roll back, close sequence as insertEntity, but it
		/// calls the DAO's update.
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess m_DataAccess = null;

			m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			//开始事物
			SingleTransaction tx = new SingleTransaction(m_DataAccess); //SingleTransaction：单一事务处理
			tx.Begin();
			try
			{
				MedTechniqueOfficeWorkLoadReportDAO m_MedTechniqueOfficeWorkLoadReportDAO = new MedTechniqueOfficeWorkLoadReportDAO(m_DataAccess);

				m_MedTechniqueOfficeWorkLoadReportDAO.updateEntity(entityData);

				tx.Commit();
			}
			catch(Exception ee)
			{
                tx.Rollback();
				throw new LogonException(ee.Message, ee);
			}
			finally 
			{
				m_DataAccess.Close();
			}
		}

		/// <summary>
		/// Same sequence as insertEntity, but it calls the DAO's delete; the DataSet is passed
		/// through unchanged.
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess m_DataAccess = null;

			m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			//开始事物
			SingleTransaction tx = new SingleTransaction(m_DataAccess); //SingleTransaction：单一事务处理
			tx.Begin();
			try
			{
				MedTechniqueOfficeWorkLoadReportDAO m_MedTechniqueOfficeWorkLoadReportDAO = new MedTechniqueOfficeWorkLoadReportDAO(m_DataAccess);

				m_MedTechniqueOfficeWorkLoadReportDAO.deleteEntity(entityData);

				tx.Commit();
			}
			catch(Exception ee)
			{
                tx.Rollback();
				throw new LogonException(ee.Message, ee);
			}
			finally 
			{
				m_DataAccess.Close();
			}
		}

		#endregion

		#region 查询

		/// <summary>
		/// Read-only lookup by a single key value: no transaction is begun, the DAO result is
		/// returned as is, and the connection is still closed in finally after the return value is
		/// taken.
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess m_DataAccess = null;

			m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();

			try
			{
				MedTechniqueOfficeWorkLoadReportDAO MedTechniqueOfficeWorkLoadReportDAO = new MedTechniqueOfficeWorkLoadReportDAO(m_DataAccess);

				return MedTechniqueOfficeWorkLoadReportDAO.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ee)
			{
				throw new LogonException(ee.Message, ee);
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

        /// <summary>
        /// Overload taking an ArrayList of key values; the list goes to the DAO unchanged, with the
        /// same connection handling as the single-key lookup.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess m_DataAccess = null;

            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                MedTechniqueOfficeWorkLoadReportDAO MedTechniqueOfficeWorkLoadReportDAO = new MedTechniqueOfficeWorkLoadReportDAO(m_DataAccess);

                return MedTechniqueOfficeWorkLoadReportDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        /// <summary>
        /// Returns the DataSet the DAO finds for the given date, while the method below returns the
        /// DAO's true or false for the same date; both pass the DateTime through untouched.
        /// </summary>
        public DataSet FindRecordExistByDateTimeRules(DateTime Date)
        {
            IDataAccess m_DataAccess = null;

            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                MedTechniqueOfficeWorkLoadReportDAO MedTechniqueOfficeWorkLoadReportDAO = new MedTechniqueOfficeWorkLoadReportDAO(m_DataAccess);

                return MedTechniqueOfficeWorkLoadReportDAO.FindRecordExistByDateTimeDAO(Date);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

        public bool FindRecordIsExistByDateTimeRules(DateTime Date)
        {
            IDataAccess m_DataAccess = null;

            m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_DataAccess.Open();

            try
            {
                MedTechniqueOfficeWorkLoadReportDAO MedTechniqueOfficeWorkLoadReportDAO = new MedTechniqueOfficeWorkLoadReportDAO(m_DataAccess);

                return MedTechniqueOfficeWorkLoadReportDAO.FindRecordIsExistByDateTimeDAO(Date);
            }
            catch (Exception ee)
            {
                throw new LogonException(ee.Message, ee);
            }
            finally
            {
                m_DataAccess.Close();
            }
        }

		#endregion

		#endregion
	}
}
