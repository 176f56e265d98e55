/*
 * Passes insert, update, delete and lookup requests for authorization unit records to
 * Card_AuthUnit_RecordDAO. It opens a new connection from DataAccessFactory for each call and
 * closes it in finally. The three DataSet writes run the DAO call inside a SingleTransaction,
 * committing when the call returns and rolling back when it throws. The lookups run without a
 * transaction. Any failure inside a try is rethrown as LogonException with the original message
 * and exception.
 */
using System;
using Sylatro.Data;
using System.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.CardClubManager;

namespace BusinessRules.His.CardClubManager
{
    public class Card_AuthUnit_RecordRules
    {
		public  void insertEntity(DataSet entityData)
		{
			IDataAccess dataAccessInstance = DataAccessFactory.instance.CreateDataAccess();
			dataAccessInstance.Open();
			// The transaction is bound to the same connection the DAO receives, which places the
			// DAO's writes under Commit and Rollback.
			SingleTransaction dataAccessTransaction=new SingleTransaction( dataAccessInstance );
            dataAccessTransaction.Begin();
			try
			{
                Card_AuthUnit_RecordDAO dao = new Card_AuthUnit_RecordDAO(dataAccessInstance);
                dao.insertEntity(entityData);
				// Commit is the last step in the try, so when insertEntity throws it is skipped
				// and the catch rolls back.
				dataAccessTransaction.Commit();
			}
			catch(Exception ex)
			{
				dataAccessTransaction.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				// Close runs in every outcome, after Commit or Rollback.
				dataAccessInstance.Close();
			}
		}
        public void updateEntity(DataSet entityData)
		{
			IDataAccess dataAccessInstance = DataAccessFactory.instance.CreateDataAccess();
			dataAccessInstance.Open();
			SingleTransaction dataAccessTransaction=new SingleTransaction( dataAccessInstance );
            dataAccessTransaction.Begin();
			try
			{
                Card_AuthUnit_RecordDAO dao = new Card_AuthUnit_RecordDAO(dataAccessInstance);
                dao.updateEntity(entityData);
				dataAccessTransaction.Commit();
			}
			catch(Exception ex)
			{
				dataAccessTransaction.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccessInstance.Close();
			}
		}
        public void deleteEntity(DataSet entityData)
		{
			IDataAccess dataAccessInstance = DataAccessFactory.instance.CreateDataAccess();
			dataAccessInstance.Open();
			SingleTransaction dataAccessTransaction=new SingleTransaction( dataAccessInstance );
            dataAccessTransaction.Begin();
			try
			{
                Card_AuthUnit_RecordDAO dao = new Card_AuthUnit_RecordDAO(dataAccessInstance);
                dao.deleteEntity(entityData);
				dataAccessTransaction.Commit();
			}
			catch(Exception ex)
			{
				dataAccessTransaction.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccessInstance.Close();
			}
		}
		public   DataSet FindByPrimaryKey(object strKeyValue)
		{
			IDataAccess dataAccessInstance = DataAccessFactory.instance.CreateDataAccess();
            dataAccessInstance.Open();
            try
            {
                Card_AuthUnit_RecordDAO dao = new Card_AuthUnit_RecordDAO(dataAccessInstance);
                // The result is taken before finally closes the connection; the disconnected
                // DataSet stays usable afterwards.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessInstance.Close();
            }
		}
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			IDataAccess dataAccessInstance = DataAccessFactory.instance.CreateDataAccess();
            dataAccessInstance.Open();
            try
            {
                Card_AuthUnit_RecordDAO dao = new Card_AuthUnit_RecordDAO(dataAccessInstance);
               // KeyValue is passed with its static type ArrayList, not cast to object, so the
               // compiler picks whichever DAO overload best matches ArrayList.
               return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccessInstance.Close();
            }
		}
        public DataSet GetAllUnitRecord(int UNITID)
		{
			IDataAccess dataAccessInstance = DataAccessFactory.instance.CreateDataAccess();
            dataAccessInstance.Open();
			
			try
			{
                Card_AuthUnit_RecordDAO dao = new Card_AuthUnit_RecordDAO(dataAccessInstance);
				// UNITID is handed to the DAO unchanged.
				return dao.GetAllUnitRecord(UNITID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				dataAccessInstance.Close();
			}
		}
    }
}
