/*
 * Runs insert, update, delete and lookup calls through E_SURGERMAMAGERDAO. Each call opens its own
 * connection from DataAccessFactory.instance, hands it to a new DAO, and closes it in a finally
 * block. The three DataSet write methods wrap the DAO call in a SingleTransaction, which is
 * committed on success and rolled back on any exception; the lookups and the DocAndOps insert and
 * delete run without one. Every failure is rethrown as a LogonException that carries the original
 * message and keeps the original exception as its inner exception. No state is kept between calls,
 * so the methods can be called in any order.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.ExceptionManagement;
using EntityDAO.His;
using Sylatro.Data;
using EntityDAO.His.CardClubManager;


namespace BusinessRules.His.CardClubManager
{
	/// <summary>
	/// E_SURGERMAMAGERules 的摘要说明。
	/// </summary>
	public class E_SURGERMAMAGERules
	{
		public void insertEntity(DataSet entityData)
		{           
			// The connection is created per call, and the DAO built below must receive this same
			// object so that its statements run inside the transaction begun on it.
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();
			try
			{
				E_SURGERMAMAGERDAO dao=new EntityDAO.His.CardClubManager.E_SURGERMAMAGERDAO(data);
				dao.insertEntity(entityData);		
                trans.Commit();
			}
			catch (Exception ex)
			{
                // Rolling back before rethrowing undoes any rows the DAO already wrote from the
                // DataSet, so a failed write leaves nothing half applied.
                trans.Rollback();    
				throw new LogonException(ex.Message, ex);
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
			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();
			try
			{
				E_SURGERMAMAGERDAO dao=new EntityDAO.His.CardClubManager.E_SURGERMAMAGERDAO(data);
				dao.updateEntity(entityData);
				trans.Commit();
			}
			catch (Exception ex)
			{                
				trans.Rollback();
				throw new LogonException(ex.Message, ex);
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
			SingleTransaction trans = new SingleTransaction(data);
			trans.Begin();
			try
			{
				E_SURGERMAMAGERDAO dao=new EntityDAO.His.CardClubManager.E_SURGERMAMAGERDAO(data);
				dao.deleteEntity(entityData);
				trans.Commit();
			}
			catch (Exception ex)
			{                
				trans.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			// Reads open no transaction; only the connection is opened and later closed.
			try
			{
                E_SURGERMAMAGERDAO dao=new EntityDAO.His.CardClubManager.E_SURGERMAMAGERDAO(data);
				return dao.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
                data.Close();
			}
		}
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				E_SURGERMAMAGERDAO dao=new EntityDAO.His.CardClubManager.E_SURGERMAMAGERDAO(data);
				return dao.FindByPrimaryKey(KeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}

		/// <summary>
		/// Both identifiers go to the DAO unchanged, and the resulting DataSet is returned as the
		/// DAO builds it.
		/// </summary>
		public DataSet GetOnePatientRecordByINHOSID_INHOSTIMES(string INHOSID, int INHOSTIMES)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				E_SURGERMAMAGERDAO dao=new EntityDAO.His.CardClubManager.E_SURGERMAMAGERDAO(data);
				return dao.GetOnePatientRecordByINHOSID_INHOSTIMES(INHOSID, INHOSTIMES);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
                data.Close();
			}
		}

		//插入术者与手术记录
		public void insertEntityDocAndOps(string iUCODENO, string iOCODENO)
		{
			// Unlike insertEntity, no SingleTransaction is begun here, so there is no rollback
			// step on failure.
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				E_SURGERMAMAGERDAO LobjE_SURGERMAMAGERDAO=new EntityDAO.His.CardClubManager.E_SURGERMAMAGERDAO(data);
				// The DAO returns the affected row count, and 0 or less counts as failure.
				int iNUM=LobjE_SURGERMAMAGERDAO.insertEntityDocAndOps(iUCODENO,iOCODENO);
				// This exception is thrown inside the try, so the catch just below rewraps it: a
				// count of 0 reaches the caller as a LogonException with the insert-failure
				// message.
				if(iNUM<=0)
					throw new Exception("数据插入失败");
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}

		//删除术者与手术记录
		public void deleteEntityDocAndOps(string iUCODENO, string iOCODENO)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				E_SURGERMAMAGERDAO LobjE_SURGERMAMAGERDAO=new EntityDAO.His.CardClubManager.E_SURGERMAMAGERDAO(data);
				int iNUM=LobjE_SURGERMAMAGERDAO.deleteEntityDocAndOps(iUCODENO,iOCODENO);
				// This is the same check as in the insert: a count of 0 becomes a LogonException
				// with the delete-failure message.
				if(iNUM<=0)
					throw new Exception("数据删除失败");
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}

		//FindByPrimaryKeyDocAndOps
		public DataSet FindByPrimaryKeyDocAndOps(string iUCODENO, string iOCODENO)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				E_SURGERMAMAGERDAO LobjE_SURGERMAMAGERDAO=new EntityDAO.His.CardClubManager.E_SURGERMAMAGERDAO(data);
				return LobjE_SURGERMAMAGERDAO.FindByPrimaryKeyDocAndOps(iUCODENO, iOCODENO);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}

		//FindDocAndOps
		public DataSet FindDocAndOps(string iUCODENO)
		{
			IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
			data.Open();
			try
			{
				E_SURGERMAMAGERDAO LobjE_SURGERMAMAGERDAO=new EntityDAO.His.CardClubManager.E_SURGERMAMAGERDAO(data);
				return LobjE_SURGERMAMAGERDAO.FindDocAndOps(iUCODENO);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}

	}
}
