/*
 * Saves package records made of one header row in PRS_PACKAGEDICTIONARY_RECORD and any number of
 * detail rows in PRS_PACKAGEDICTIONARY_DETAIL. Both are written through ProvideServicePackedDAO
 * and ProvideServicePackedDetailDAO on one connection and transaction. Insert draws a new
 * PACKAGEID from ProvideServiceMaxID and stamps it on the header and every detail. It also
 * rebuilds each detail's PACKAGEDETAILID from the material type, the package ID and the row's own
 * number. Update keeps the existing PACKAGEID and rebuilds IDs only for newly added detail rows.
 * Lookups and updateStopFlag use a connection without a transaction, and errors surface as
 * LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.ProvideService;

namespace BusinessRules.His.ProvideService
{
    public class ProvideServicePackedRules
    {
        public void insertEntity(DataSet entityData)
        {
            IDataAccess m_IDataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_IDataAccess.Open();
            SingleTransaction m_SingleTransaction = new SingleTransaction(m_IDataAccess);
            m_SingleTransaction.Begin();  
            try
			{
				// A non-numeric ID makes Convert.ToInt32 throw, which rolls back before anything
				// is written.
				int temp1 = Convert.ToInt32(ProvideServiceMaxID.GetMaxID(m_IDataAccess, "PACKAGEID", ""));
				// Only Rows[0] of the header table is set, so one call saves one package; an empty
				// header table throws here and the transaction rolls back.
				entityData.Tables["PRS_PACKAGEDICTIONARY_RECORD"].Rows[0]["PACKAGEID"] = temp1;
				// STOPDATE is set to the current time on every insert, overwriting any value
				// supplied.
				entityData.Tables["PRS_PACKAGEDICTIONARY_RECORD"].Rows[0]["STOPDATE"] = System.DateTime.Now;
				for (int i = 0; i < entityData.Tables["PRS_PACKAGEDICTIONARY_DETAIL"].Rows.Count; i++)
				{
					entityData.Tables["PRS_PACKAGEDICTIONARY_DETAIL"].Rows[i]["PACKAGEID"] = temp1;
					// The row's incoming PACKAGEDETAILID is read before it is replaced and becomes
					// the last two characters of the new ID.
					string temp2 = entityData.Tables["PRS_PACKAGEDICTIONARY_DETAIL"].Rows[i]["PACKAGEDETAILID"].ToString();
					// Example: package 42, incoming detail "3" and type 低值易耗品 give "01" + "000042"
					// + "03" = "0100004203"; 耐用品 gives the "02" prefix, and any other type keeps
					// its incoming ID. PadLeft never truncates, so a package number over six
					// digits or a detail number over two lengthens the ID.
					if (entityData.Tables["PRS_PACKAGEDICTIONARY_DETAIL"].Rows[i]["MATERIALTYPE"].ToString() == "低值易耗品")
					{
                        entityData.Tables["PRS_PACKAGEDICTIONARY_DETAIL"].Rows[i]["PACKAGEDETAILID"] = "01"+temp1.ToString().PadLeft(6,'0')+temp2.PadLeft(2,'0');
					}
					else if (entityData.Tables["PRS_PACKAGEDICTIONARY_DETAIL"].Rows[i]["MATERIALTYPE"].ToString() == "耐用品")
					{
                        entityData.Tables["PRS_PACKAGEDICTIONARY_DETAIL"].Rows[i]["PACKAGEDETAILID"] = "02"+temp1.ToString().PadLeft(6,'0')+temp2.PadLeft(2,'0');
					}
				}

				 ProvideServicePackedDAO m_ProvideServicePackedDAO = new ProvideServicePackedDAO(m_IDataAccess);
				// Header rows are written before detail rows; both DAOs get the whole DataSet and
				// share this connection, so a failing detail insert also undoes the header.
				m_ProvideServicePackedDAO.insertEntity(entityData);

                ProvideServicePackedDetailDAO m_ProvideServicePackedDetailDAO = new ProvideServicePackedDetailDAO(m_IDataAccess);
                m_ProvideServicePackedDetailDAO.insertEntity(entityData);
                
                m_SingleTransaction.Commit();
            }
			catch(Exception theEx)
            {
                m_SingleTransaction.Rollback();
                throw new LogonException(theEx.Message,theEx);      
            }
			finally
            {
                m_IDataAccess.Close();
            }
		}

		public void updateEntity(DataSet entityData)
        {
            IDataAccess m_IDataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_IDataAccess.Open();
            SingleTransaction m_SingleTransaction = new SingleTransaction(m_IDataAccess);
            m_SingleTransaction.Begin();
            try            
			{
				// Tables[0] is checked by position; a deleted row's fields cannot be read, so for
				// a deleted header the ID rebuilding is skipped and the DataSet goes straight to
				// the DAOs.
				if (entityData.Tables[0].Rows[0].RowState != DataRowState.Deleted)
				{
					int temp1 = Convert.ToInt32(entityData.Tables["PRS_PACKAGEDICTIONARY_RECORD"].Rows[0]["PACKAGEID"]);
					// Only an empty STOPDATE is filled with the current time; one already set is
					// kept.
					if (entityData.Tables["PRS_PACKAGEDICTIONARY_RECORD"].Rows[0]["STOPDATE"] == System.DBNull.Value)
						entityData.Tables["PRS_PACKAGEDICTIONARY_RECORD"].Rows[0]["STOPDATE"] = System.DateTime.Now;
					for (int i = 0; i < entityData.Tables["PRS_PACKAGEDICTIONARY_DETAIL"].Rows.Count; i++)
					{
						// Only Added detail rows get new IDs; existing and modified rows keep the
						// PACKAGEDETAILID they were saved with, and new ones follow the same
						// "01"/"02" scheme as insertEntity.
						if (entityData.Tables["PRS_PACKAGEDICTIONARY_DETAIL"].Rows[i].RowState == DataRowState.Added)
						{
							string temp2 = entityData.Tables["PRS_PACKAGEDICTIONARY_DETAIL"].Rows[i]["PACKAGEDETAILID"].ToString();
							if (entityData.Tables["PRS_PACKAGEDICTIONARY_DETAIL"].Rows[i]["MATERIALTYPE"].ToString() == "低值易耗品")
							{
								entityData.Tables["PRS_PACKAGEDICTIONARY_DETAIL"].Rows[i]["PACKAGEDETAILID"] = "01"+temp1.ToString().PadLeft(6,'0')+temp2.PadLeft(2,'0');
							}
							else if (entityData.Tables["PRS_PACKAGEDICTIONARY_DETAIL"].Rows[i]["MATERIALTYPE"].ToString() == "耐用品")
							{
								entityData.Tables["PRS_PACKAGEDICTIONARY_DETAIL"].Rows[i]["PACKAGEDETAILID"] = "02"+temp1.ToString().PadLeft(6,'0')+temp2.PadLeft(2,'0');
							}
						}
					}
				}

				ProvideServicePackedDAO m_ProvideServicePackedDAO = new ProvideServicePackedDAO(m_IDataAccess);
                // Header then details, as in insertEntity, under the same transaction.
                m_ProvideServicePackedDAO.updateEntity(entityData);

                ProvideServicePackedDetailDAO m_ProvideServicePackedDetailDAO = new ProvideServicePackedDetailDAO(m_IDataAccess);
                m_ProvideServicePackedDetailDAO.updateEntity(entityData);
                
                m_SingleTransaction.Commit();
            }
			catch(Exception theEx)
            {
                m_SingleTransaction.Rollback();
                throw new LogonException(theEx.Message,theEx);      
            }
			finally
            {
                m_IDataAccess.Close();
            }
		}

		public void deleteEntity(DataSet entityData)
        {
            IDataAccess m_IDataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_IDataAccess.Open();
            SingleTransaction m_SingleTransaction = new SingleTransaction(m_IDataAccess);
            m_SingleTransaction.Begin();            
            try
            {
                m_SingleTransaction.Commit();
            }
            finally
            {
                m_IDataAccess.Close();
            }
        }

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try 
			{
				ProvideServicePackedDAO m_ProvideServicePackedDAO = new ProvideServicePackedDAO(m_DataAccess);
				return m_ProvideServicePackedDAO.FindByPrimaryKey(strKeyValue);
			}
			catch(Exception theEx)
			{
				throw new LogonException(theEx.Message,theEx);
			}
			finally 
			{
				m_DataAccess.Close();
			}
		}

		public DataSet FindAllInfo()
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try 
			{
				ProvideServicePackedDAO m_ProvideServicePackedDAO = new ProvideServicePackedDAO(m_DataAccess);
				return m_ProvideServicePackedDAO.FindAllInfo();
			}
			catch(Exception theEx)
			{
				throw new LogonException(theEx.Message,theEx);
			}
			finally 
			{
				m_DataAccess.Close();
			}
		}

		public DataSet FindPackageInfo(string value)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try 
			{
				ProvideServicePackedDAO m_ProvideServicePackedDAO = new ProvideServicePackedDAO(m_DataAccess);
				return m_ProvideServicePackedDAO.FindPackageInfo(value);
			}
			catch(Exception theEx)
			{
				throw new LogonException(theEx.Message,theEx);
			}
			finally 
			{
				m_DataAccess.Close();
			}
		}

        public void updateStopFlag(string packageID,int stopFlag)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try 
			{
				ProvideServicePackedDAO m_ProvideServicePackedDAO = new ProvideServicePackedDAO(m_DataAccess);
                // Runs without a SingleTransaction, so the DAO's change is not part of a
                // Begin/Commit pair here.
                m_ProvideServicePackedDAO.updateStopFlag(packageID, stopFlag);
			}
			catch(Exception theEx)
			{
				throw new LogonException(theEx.Message,theEx);
			}
			finally 
			{
				m_DataAccess.Close();
			}
		}
    }
}
