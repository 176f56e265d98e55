/*
 * Wraps ChargeReportDAO calls so that each operation runs on a connection of its own. Insert,
 * update and delete open the connection, begin a SingleTransaction, hand the DataSet to the DAO
 * and commit, rolling back on any exception. The key lookup and the average report open a
 * connection without a transaction. Failures inside the try are rethrown as LogonException,
 * keeping the original message and inner exception, and the connection is closed in finally. No
 * state is kept between calls, so they can be made in any order.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Clinic;

namespace BusinessRules.His.Clinic
{
	/// <summary>
	/// ChargeReportRules 的摘要说明。
	/// </summary>
	public class ChargeReportRules
	{
		public ChargeReportRules()
		{

		}
		/// <summary>
		/// 保存一个实体对象
		/// </summary>
		public void insertEntity(DataSet entityData)
		{
			// Open comes before the try, so a failure to open reaches the caller as thrown, not as
			// LogonException.
			IDataAccess pAccess = DataAccessFactory.instance.CreateDataAccess();
			pAccess.Open();
            
			SingleTransaction s = new SingleTransaction(pAccess);

			// Begin also sits before the try, so the Rollback in the catch only ever follows a
			// begun transaction.
			s.Begin();

			try
			{
				ChargeReportDAO dao = new ChargeReportDAO(pAccess);
				
				dao.insertEntity(entityData);	
				// Commit is reached only if the DAO call returns normally. Any exception from it
				// or from Commit goes to the Rollback below.
				s.Commit();
			}
			catch(Exception ex)
			{
				s.Rollback();

				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				pAccess.Close();
			}
		}
		/// <summary>
		/// 修改一个实体对象
		/// </summary>
		public void updateEntity(DataSet entityData)
		{
			IDataAccess pAccess = DataAccessFactory.instance.CreateDataAccess();
			pAccess.Open();
            
			SingleTransaction s = new SingleTransaction(pAccess);

			s.Begin();

			try
			{
				ChargeReportDAO dao = new ChargeReportDAO(pAccess);
				
				dao.updateEntity(entityData);	
				s.Commit();
			}
			catch(Exception ex)
			{
				s.Rollback();

				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				pAccess.Close();
			}
		}
		/// <summary>
		///  删除一个实体对象
		/// </summary>
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess pAccess = DataAccessFactory.instance.CreateDataAccess();
			pAccess.Open();
            
			SingleTransaction s = new SingleTransaction(pAccess);

			s.Begin();

			try
			{
				ChargeReportDAO dao = new ChargeReportDAO(pAccess);

				dao.deleteEntity(entityData);
				s.Commit();
			}
			catch(Exception ex)
			{
				s.Rollback();

				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				pAccess.Close();
			}
		}
		/// <summary>
		/// 通过关键字查询一个成员对象
		/// </summary>
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess pAccess = DataAccessFactory.instance.CreateDataAccess();
			pAccess.Open();
			try
			{
				ChargeReportDAO dao = new ChargeReportDAO(pAccess);
            
				// The DataSet is returned before finally closes the connection. Being an in-memory
				// copy, it stays usable afterwards.
				return dao.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				pAccess.Close();
			}
		}
        /// <summary>
        /// 各科平均查看人数及平均费用查询
        /// </summary>
        public DataSet GetAvgClinicData(DateTime starttime, DateTime endtime)
        {
           IDataAccess access=DataAccessFactory.instance.CreateDataAccess();
            access.Open();
            try
            {
                ChargeReportDAO dao = new ChargeReportDAO(access);
                // This is a read-only report over the given start and end times, so no transaction
                // is opened. How the bounds are applied is left to the DAO.
                return dao.GetAvgClinicData(starttime,endtime);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                access.Close();
            }
        }
	}
}
