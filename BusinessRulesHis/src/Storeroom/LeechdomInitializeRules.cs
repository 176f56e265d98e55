/*
 * Business operations for drug initial-stock records. Each method opens its own data access from
 * DataAccessFactory, closes it in finally, and rethrows any failure as LogonException around the
 * original. Writes run inside a SingleTransaction that commits only after all DAO calls succeed
 * and otherwise rolls back. insertEntity also numbers each row and updates stock before inserting.
 * The query methods pass their arguments to LeechdomInitializeDAO, and FindByDrugstoreID also adds
 * a pack amount to each returned row.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.Storeroom
{
	public class LeechdomInitializeRules
	{
		public LeechdomInitializeRules()
		{
		}
		/// <summary>
		/// Every row gets its own number and timestamp before any DAO write. All calls use the
		/// transaction's data access, so the number lookups, the stock update, the insert and
		/// UpdataStorageMidst commit or roll back together.
		/// </summary>
		public void insertEntity(DataSet entityData)
		{		
			string OperationNo="";
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction trans = new SingleTransaction(dataAccess);
			trans.Begin();
			try
			{
				foreach( DataRow row in entityData.Tables[0].Rows )
				{   OperationNo=(EntityDAO.His.Storeroom.OperationNo.GetMaxOperationNo(dataAccess,"CS")).PadLeft(8,'0');
					OperationNo = "CS"+OperationNo;
					row.BeginEdit();
					row["INITIALIZENO"] = OperationNo;
					row["OPERATETIME"] = System.DateTime.Now;
					row.EndEdit();
				}
				EntityDAO.His.Storeroom.LeechdomInitializeDAO entityDAO = 
					new EntityDAO.His.Storeroom.LeechdomInitializeDAO(dataAccess);
				// Only the first row's trimmed OFFICETYPE is checked. Rows equal to the literal
				// 二级库 go to AddTwoStorage, and all others go to AddDrugStorage. An empty table
				// throws here, and the transaction rolls back.
				if(entityData.Tables[0].Rows[0]["OFFICETYPE"].ToString().Trim()!="二级库")
				{
					entityDAO.AddDrugStorage(entityData);
				}
				else
				{
				        entityDAO.AddTwoStorage(entityData);
				}

				entityDAO.insertEntity(entityData);
                entityDAO.UpdataStorageMidst(entityData);

                trans.Commit();
			}
			catch(Exception exp)
			{
				trans.Rollback();
				throw new LogonException(exp.Message,exp);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		public void updateEntity(DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
			try
			{
				EntityDAO.His.Storeroom.LeechdomInitializeDAO entityDAO = 
					new EntityDAO.His.Storeroom.LeechdomInitializeDAO(dataAccess);
                    entityDAO.updateEntity(entityData);
                    trans.Commit(); 
			}
			catch(Exception exp)
			{
				trans.Rollback();
				throw new LogonException(exp.Message,exp);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		public void deleteEntity(DataSet entityData)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();
			try
			{
				EntityDAO.His.Storeroom.LeechdomInitializeDAO entityDAO = 
					new EntityDAO.His.Storeroom.LeechdomInitializeDAO(dataAccess);
				entityDAO.deleteEntity(entityData);
                    trans.Commit(); 
			}
			catch(Exception exp)
			{
				trans.Rollback();
				throw new LogonException(exp.Message,exp);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		public DataSet FindByPrimaryKey(Object strKeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
                EntityDAO.His.Storeroom.LeechdomInitializeDAO entityDAO = new EntityDAO.His.Storeroom.LeechdomInitializeDAO(dataAccess);
                return entityDAO.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
				EntityDAO.His.Storeroom.LeechdomInitializeDAO entityDAO = 
					new EntityDAO.His.Storeroom.LeechdomInitializeDAO(dataAccess);
                return entityDAO.FindByPrimaryKey(KeyValue);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		public DataSet FindByDrugstoreID(string DrugstoreID)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
                 
				DataSet dsOutPut = new DataSet();
				EntityDAO.His.Storeroom.LeechdomInitializeDAO entityDAO = 
				new EntityDAO.His.Storeroom.LeechdomInitializeDAO(dataAccess);
			   dsOutPut = entityDAO.FindByDrugstoreID(DrugstoreID);
			   // CHANGERATIO and AMOUNT are converted to int for UnitToPack, so a DBNull in either
			   // one throws and surfaces as LogonException; the result is written into each row's
			   // PACKAMOUNT.
			   Sylatro.Framework.Common.UnitToPack objUnitToPack = new Sylatro.Framework.Common.UnitToPack();
			   foreach (DataRow row in dsOutPut.Tables[0].Rows)
			   {//换算显示数量
				   row.BeginEdit();
				   row["PACKAMOUNT"]=objUnitToPack.GetPackAmount(Convert.ToInt32(row["CHANGERATIO"]),Convert.ToInt32(row["AMOUNT"]));
				   row.EndEdit();
			   }
			   return dsOutPut;
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		public decimal GetFirstSum(string year,string pharmacyid)
		{
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			dataAccess.Open();
			try
			{
                EntityDAO.His.Storeroom.LeechdomInitializeDAO entityDAO = new EntityDAO.His.Storeroom.LeechdomInitializeDAO(dataAccess);
                return entityDAO.GetFirstSum(year, pharmacyid);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
			finally
			{
				dataAccess.Close();
			}
		}
		/// <summary>
		/// 药库汇总月结单查询
		/// </summary>
		/// <returns></returns>
		public DataSet GetInOutPharmacyGather(string PharmacyID,DateTime StartTime,DateTime EndTime)
		{
			// Open sits inside the try here, so a failed open is also wrapped in LogonException;
			// this overload limits the summary to one PharmacyID.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			try
			{
				da.Open();
				EntityDAO.His.Storeroom.LeechdomInitializeDAO entitydao=new EntityDAO.His.Storeroom.LeechdomInitializeDAO(da);
                return entitydao.GetInOutPharmacyGather(PharmacyID, StartTime, EndTime);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
			finally
			{
				da.Close();
			}
		}
		
		/// <summary>
		/// 药库汇总月结单查询
		/// </summary>
		/// <returns></returns>
		public DataSet GetInOutPharmacyGather( DateTime StartTime,DateTime EndTime)
		{
			// Same summary with no pharmacy argument, passed to the DAO's two-argument overload.
			IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
			try
			{
				da.Open();
				EntityDAO.His.Storeroom.LeechdomInitializeDAO entitydao=new EntityDAO.His.Storeroom.LeechdomInitializeDAO(da);
                return entitydao.GetInOutPharmacyGather(StartTime, EndTime);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
			finally
			{
				da.Close();
			}
		}

		/// <summary>
		/// 药品期初明细查询
		/// </summary>
		/// <returns></returns>
		public DataSet FindInitializeInfo(string officeId,string leechdomNo,string startTime,string endTime)
		{
			// The dates arrive as strings and reach the DAO unchanged, so any parsing or format
			// rules are the DAO's.
			IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
			
			try
			{
				dataAccess.Open();
				EntityDAO.His.Storeroom.LeechdomInitializeDAO entityDAO = 
					new EntityDAO.His.Storeroom.LeechdomInitializeDAO(dataAccess);
                return entityDAO.FindInitializeInfo(officeId, leechdomNo, startTime, endTime);
			}
			catch(Exception exp)
			{
				throw new LogonException(exp.Message,exp);
			}
			finally
			{
				dataAccess.Close();
			}
		}

	}
}
