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
		/// <summary>
		/// Writes the DataSet through the DAO inside one transaction. It is committed only if the
		/// DAO call does not throw; otherwise it is rolled back and rethrown as LogonException.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{           
			IDataAccess LobjSqlca = DataAccessFactory.instance.CreateDataAccess();
			LobjSqlca.Open();
			SingleTransaction Lst = new SingleTransaction(LobjSqlca);
			Lst.Begin();
			try
			{
				E_SURGERMAMAGERDAO LobjNO_SURGERY_APPLYDAO=new EntityDAO.His.CardClubManager.E_SURGERMAMAGERDAO(LobjSqlca);
				LobjNO_SURGERY_APPLYDAO.insertEntity(entityData);		
                Lst.Commit();
			}
			catch (Exception ex)
			{
                Lst.Rollback();    
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
                LobjSqlca.Close();
			}
		}
		public void updateEntity(DataSet entityData)
		{
			IDataAccess LobjSqlca = DataAccessFactory.instance.CreateDataAccess();
			LobjSqlca.Open();
			SingleTransaction Lst = new SingleTransaction(LobjSqlca);
			Lst.Begin();
			try
			{
				E_SURGERMAMAGERDAO LobjNO_SURGERY_APPLYDAO=new EntityDAO.His.CardClubManager.E_SURGERMAMAGERDAO(LobjSqlca);
				LobjNO_SURGERY_APPLYDAO.updateEntity(entityData);
				Lst.Commit();
			}
			catch (Exception ex)
			{                
				Lst.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
                LobjSqlca.Close();
			}
		}
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess LobjSqlca = DataAccessFactory.instance.CreateDataAccess();
            LobjSqlca.Open();
			SingleTransaction Lst = new SingleTransaction(LobjSqlca);
			Lst.Begin();
			try
			{
				E_SURGERMAMAGERDAO LobjNO_SURGERY_APPLYDAO=new EntityDAO.His.CardClubManager.E_SURGERMAMAGERDAO(LobjSqlca);
				LobjNO_SURGERY_APPLYDAO.deleteEntity(entityData);
				Lst.Commit();
			}
			catch (Exception ex)
			{                
				Lst.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				LobjSqlca.Close();
			}
		}
		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess LobjSqlca = DataAccessFactory.instance.CreateDataAccess();
			LobjSqlca.Open();
			try
			{
                E_SURGERMAMAGERDAO LobjNO_SURGERY_APPLYDAO=new EntityDAO.His.CardClubManager.E_SURGERMAMAGERDAO(LobjSqlca);
				return LobjNO_SURGERY_APPLYDAO.FindByPrimaryKey(strKeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
                LobjSqlca.Close();
			}
		}
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess LobjSqlca = DataAccessFactory.instance.CreateDataAccess();
			LobjSqlca.Open();
			try
			{
				E_SURGERMAMAGERDAO LobjNO_SURGERY_APPLYDAO=new EntityDAO.His.CardClubManager.E_SURGERMAMAGERDAO(LobjSqlca);
				return LobjNO_SURGERY_APPLYDAO.FindByPrimaryKey(KeyValue);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				LobjSqlca.Close();
			}
		}

		/// <summary>
		/// Read only, on its own connection with no transaction. Looks up a patient by INHOSID
		/// together with INHOSTIMES.
		/// </summary>
		public DataSet GetOnePatientRecordByINHOSID_INHOSTIMES(string INHOSID, int INHOSTIMES)
		{
			IDataAccess LobjSqlca = DataAccessFactory.instance.CreateDataAccess();
			LobjSqlca.Open();
			try
			{
				E_SURGERMAMAGERDAO LobjNO_SURGERY_APPLYDAO=new EntityDAO.His.CardClubManager.E_SURGERMAMAGERDAO(LobjSqlca);
				return LobjNO_SURGERY_APPLYDAO.GetOnePatientRecordByINHOSID_INHOSTIMES(INHOSID, INHOSTIMES);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
                LobjSqlca.Close();
			}
		}

		//插入术者与手术记录
		public void insertEntityDocAndOps(string iUCODENO, string iOCODENO)
		{
			IDataAccess LobjSqlca = DataAccessFactory.instance.CreateDataAccess();
			LobjSqlca.Open();
			try
			{
				E_SURGERMAMAGERDAO LobjE_SURGERMAMAGERDAO=new EntityDAO.His.CardClubManager.E_SURGERMAMAGERDAO(LobjSqlca);
				// This call runs without a transaction. Each DAO statement stands on its own, and
				// nothing is rolled back if a later step fails.
				int iNUM=LobjE_SURGERMAMAGERDAO.insertEntityDocAndOps(iUCODENO,iOCODENO);
				// Zero or a negative count is treated as failure. The failure is thrown inside the
				// try, so it also ends up wrapped in LogonException.
				if(iNUM<=0)
					throw new Exception("数据插入失败");
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				LobjSqlca.Close();
			}
		}

		//删除术者与手术记录
		public void deleteEntityDocAndOps(string iUCODENO, string iOCODENO)
		{
			IDataAccess LobjSqlca = DataAccessFactory.instance.CreateDataAccess();
			LobjSqlca.Open();
			try
			{
				E_SURGERMAMAGERDAO LobjE_SURGERMAMAGERDAO=new EntityDAO.His.CardClubManager.E_SURGERMAMAGERDAO(LobjSqlca);
				// A delete that matches no row counts as an error, so deleting a link that is not
				// there throws and does not silently succeed.
				int iNUM=LobjE_SURGERMAMAGERDAO.deleteEntityDocAndOps(iUCODENO,iOCODENO);
				if(iNUM<=0)
					throw new Exception("数据删除失败");
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				LobjSqlca.Close();
			}
		}

		//FindByPrimaryKeyDocAndOps
		public DataSet FindByPrimaryKeyDocAndOps(string iUCODENO, string iOCODENO)
		{
			IDataAccess LobjSqlca = DataAccessFactory.instance.CreateDataAccess();
			LobjSqlca.Open();
			try
			{
				E_SURGERMAMAGERDAO LobjE_SURGERMAMAGERDAO=new EntityDAO.His.CardClubManager.E_SURGERMAMAGERDAO(LobjSqlca);
				return LobjE_SURGERMAMAGERDAO.FindByPrimaryKeyDocAndOps(iUCODENO, iOCODENO);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				LobjSqlca.Close();
			}
		}

		//FindDocAndOps
		public DataSet FindDocAndOps(string iUCODENO)
		{
			IDataAccess LobjSqlca = DataAccessFactory.instance.CreateDataAccess();
			LobjSqlca.Open();
			try
			{
				E_SURGERMAMAGERDAO LobjE_SURGERMAMAGERDAO=new EntityDAO.His.CardClubManager.E_SURGERMAMAGERDAO(LobjSqlca);
				return LobjE_SURGERMAMAGERDAO.FindDocAndOps(iUCODENO);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				LobjSqlca.Close();
			}
		}

	}
}
