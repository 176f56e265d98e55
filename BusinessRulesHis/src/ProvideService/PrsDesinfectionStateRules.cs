/*
 * Business layer over PrsDesinfectionStateDAO: each method opens its own IDataAccess, passes it to
 * a new DAO and closes it in a finally block, rethrowing any failure as a LogonException. The
 * three writes by DataSet and DeleteByPrimaryKey run inside a SingleTransaction that is committed
 * after the DAO call and rolled back on error. Before inserting, insertEntity assigns each row of
 * the first table a STATEID from MaxSerialNo, so new rows never keep an ID supplied by the caller.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.ProvideService;
using EntityDAO.His.Common;

namespace BusinessRules.His.ProvideService
{
	public class PrsDesinfectionStateRules
	{
		public DataSet FindAllPrsDesinfectionState()
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				PrsDesinfectionStateDAO m_PrsDesinfectionStateDAO = new PrsDesinfectionStateDAO(m_DataAccess);
				// Returns the DAO's DataSet unchanged; it is built before the finally closes the
				// connection and stays usable in memory.
				return m_PrsDesinfectionStateDAO.FindAllPrsDesinfectionState();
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

		public DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				PrsDesinfectionStateDAO m_PrsDesinfectionStateDAO = new PrsDesinfectionStateDAO(m_DataAccess);
				return m_PrsDesinfectionStateDAO.FindByPrimaryKey(strKeyValue);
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

		public DataSet FindByPrimaryKey(System.Collections.ArrayList strKeyValue)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			try
			{
				PrsDesinfectionStateDAO m_PrsDesinfectionStateDAO = new PrsDesinfectionStateDAO(m_DataAccess);
				// Overload taking a list of key values, forwarded as is.
				return m_PrsDesinfectionStateDAO.FindByPrimaryKey(strKeyValue);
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

		public void deleteEntity(DataSet entityData)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			SingleTransaction m_SingleTransaction = new SingleTransaction(m_DataAccess);
			m_SingleTransaction.Begin(); 
			try
			{
				PrsDesinfectionStateDAO m_PrsDesinfectionStateDAO = new PrsDesinfectionStateDAO(m_DataAccess);
				// Deletion is driven by the rows in the DataSet; a failure rolls back anything the
				// DAO had already removed.
				m_PrsDesinfectionStateDAO.deleteEntity(entityData);
				m_SingleTransaction.Commit();
			}
			catch(Exception theEx)         
			{
				m_SingleTransaction.Rollback();
				throw new LogonException(theEx.Message,theEx);      
			}
			finally
			{
				m_DataAccess.Close();
			}
		}
		 
		public void DeleteByPrimaryKey(object strKeyValue)
		{
			IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
			SingleTransaction m_SingleTransaction = new SingleTransaction(m_DataAccess);
			m_SingleTransaction.Begin();
			try
			{
				PrsDesinfectionStateDAO m_PrsDesinfectionStateDAO = new PrsDesinfectionStateDAO(m_DataAccess);
				// Unlike deleteEntity, the target is a single key value, still wrapped in its own
				// transaction.
				m_PrsDesinfectionStateDAO.DeleteByPrimaryKey(strKeyValue);
				m_SingleTransaction.Commit();
			}
			catch(Exception theEx)         
			{
				m_SingleTransaction.Rollback();
				throw new LogonException(theEx.Message,theEx);      
			}
			finally
			{
				m_DataAccess.Close();
			}
		}

		public void insertEntity(DataSet entityData)
		{
            IDataAccess m_DataAccess = DataAccessFactory.instance.CreateDataAccess();
			m_DataAccess.Open();
            SingleTransaction m_SingleTransaction = new SingleTransaction(m_DataAccess);
            m_SingleTransaction.Begin();
            try            
			{
                PrsDesinfectionStateDAO m_PrsDesinfectionStateDAO = new PrsDesinfectionStateDAO(m_DataAccess);
                // Tables[0] is used by position, so the new rows must sit in the DataSet's first
                // table; MaxSerialNo is called once per row on the transaction's connection.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // The serial is left-padded with zeros to at least four digits.
                    dr["STATEID"] = MaxSerialNo.GetMaxSerialNo(m_DataAccess,"PRS_DESINFECTIONSTATE").ToString().PadLeft(4,'0');
                }
                // The DAO receives rows only after every STATEID is set; a failure in serial
                // generation rolls back and nothing is inserted.
                m_PrsDesinfectionStateDAO.insertEntity(entityData);
                m_SingleTransaction.Commit();
            }
			catch(Exception theEx)
            {
                m_SingleTransaction.Rollback();
                throw new LogonException(theEx.Message,theEx);      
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
            SingleTransaction m_SingleTransaction = new SingleTransaction(m_DataAccess);
            m_SingleTransaction.Begin();
            try            
			{
                PrsDesinfectionStateDAO m_PrsDesinfectionStateDAO = new PrsDesinfectionStateDAO(m_DataAccess);
                // No IDs are assigned on update; rows keep the STATEID they already hold.
                m_PrsDesinfectionStateDAO.updateEntity(entityData);
                m_SingleTransaction.Commit();
            }
			catch(Exception theEx)
            {
                m_SingleTransaction.Rollback();
                // The original exception travels as the inner exception, so its type and stack
                // remain available to the caller.
                throw new LogonException(theEx.Message,theEx);      
            }
			finally
            {
                m_DataAccess.Close();
            }
		}
	}
}
