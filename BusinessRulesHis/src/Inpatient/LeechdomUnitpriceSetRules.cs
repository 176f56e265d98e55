/*
 * Passes special-price item definitions between callers and LeechdomUnitpriceSetDAO. Each public
 * method creates its own data access from DataAccessFactory, opens it, hands it to a new DAO and
 * closes it in finally, so a connection is never shared between calls. Every DAO exception is
 * rethrown as a LogonException that keeps the original message and the original exception as inner
 * exception. Open runs before the try, so its failures are not wrapped. No method in this class
 * starts a transaction.
 */
using System;
using System.Data;

namespace BusinessRules.His.Inpatient
{
	public class LeechdomUnitpriceSetRules
	{
		 private Sylatro.LoggingService.LogService log;

		public LeechdomUnitpriceSetRules()
		{
			log=Sylatro.LoggingService.LogService.Createinstance("HisServer");

		}
		
		/// <summary>
		/// 一般特殊价格项目定义 ，新增
		/// </summary>
		/// <param name="entityData"></param>
		public void InsertEntity(DataSet entityData)
		{
			Sylatro.Data.IDataAccess data =Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				EntityDAO.His.Inpatient.LeechdomUnitpriceSetDAO dao=new EntityDAO.His.Inpatient.LeechdomUnitpriceSetDAO(data);
				dao.InsertEntity(entityData);
			}
			catch (Exception ex)
			{			
				// Wrapping keeps ex as InnerException, so the DAO's own exception type stays
				// reachable for callers that unwrap it.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// 一般特殊价格项目定义 ，修改
		/// </summary>
		/// <param name="entityData"></param>
		public void UpdateEntity(DataSet entityData)
		{
			Sylatro.Data.IDataAccess data =Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

			data.Open();
			
			try
			{
				EntityDAO.His.Inpatient.LeechdomUnitpriceSetDAO dao=new EntityDAO.His.Inpatient.LeechdomUnitpriceSetDAO(data);
				dao.UpdateEntity(entityData);
			}
			catch (Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		///返回特殊价格项目信息
		/// </summary>
		/// <returns>类型：DataSet  返回中药信息表记录集</returns>
		public DataSet FindLeechdomInfo()
		{
			Sylatro.Data.IDataAccess data =Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

			data.Open();

			try
			{
				EntityDAO.His.Inpatient.LeechdomUnitpriceSetDAO dao = new EntityDAO.His.Inpatient.LeechdomUnitpriceSetDAO(data);
				
				// finally closes the connection before control returns to the caller, so the
				// returned DataSet is used after its connection has been closed.
				DataSet FindSetDetail = dao.FindLeechdomInfo();
				return FindSetDetail;
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}

		public void InsertAll(DataSet entityData)
		{
			Sylatro.Data.IDataAccess data =Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
			data.Open();

			try
			{
				EntityDAO.His.Inpatient.LeechdomUnitpriceSetDAO dao=new EntityDAO.His.Inpatient.LeechdomUnitpriceSetDAO(data);
				// Unlike InsertEntity, this goes through the DAO's InsertAll; both run without a
				// transaction started here, so rows the DAO wrote before a failure are not undone
				// by this method.
				dao.InsertAll(entityData);
			}
			catch (Exception ex)
			{			
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}

		public DataSet SelectShowData(string FEETYPEID)
		{
			Sylatro.Data.IDataAccess data =Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();

			data.Open();

			try
			{
				EntityDAO.His.Inpatient.LeechdomUnitpriceSetDAO dao = new EntityDAO.His.Inpatient.LeechdomUnitpriceSetDAO(data);
				
				// FEETYPEID is handed to the DAO unchanged; no null or empty check happens here.
				DataSet FindSetDetail = dao.SelectShowData(FEETYPEID);
				return FindSetDetail;
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}

	}
}
