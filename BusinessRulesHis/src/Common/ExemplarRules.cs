/*
 * Provides a business layer for exemplar records over ExemplarDAO. Each method gets a data access
 * object from the factory, opens it, passes it to a new DAO, and closes it in a finally block
 * whether the work succeeded or threw. The write methods begin a SingleTransaction right after
 * opening, and reads run without one. Any failure is rethrown as a LogonException that keeps the
 * original message and the inner exception. Before saving, insertEntity gives new rows their keys.
 */
namespace BusinessRules.His.Common
{
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using EntityDAO.His.Common;
    using System.Data;
    using System;

    public class ExemplarRules
    {
        public ExemplarRules()
        {
        }

        /// <summary>
        /// Gives each Added row of the first table a zero-padded serial key, then saves the whole
        /// DataSet through the DAO in the same transaction, so the key lookups and the write share
        /// one connection.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();
            // If the key lookup or the save throws, the transaction is rolled back before the
            // exception is wrapped, and the connection is still closed in finally.
            try
            {
                ExemplarDAO xdao = new ExemplarDAO(data);
                String strJbdm;
                // Only Tables[0] is scanned. Modified or Deleted rows keep their keys and go
                // straight to the save below, and an empty table assigns nothing but is still
                // saved.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    if (row.RowState == DataRowState.Added)
                    {
                        // The serial is fetched once for each added row, on the same open
                        // connection that the later write uses.
                        strJbdm = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "C_EXEMPLAR"); //获取最大序号
                        // Pads to five characters, so a serial of "37" becomes "00037"; a serial
                        // that is already five or more characters long is left as it is.
                        strJbdm = strJbdm.PadLeft(5, '0');
                        row["ID"] = strJbdm;
                    }
                }
                // The DAO receives the full DataSet, not only the added rows, so this one call
                // writes every pending change.
                xdao.updateEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Writes all pending changes of the DataSet through the DAO inside a transaction. The
        /// commit is reached only if the DAO call returns without throwing.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                ExemplarDAO dao = new ExemplarDAO(data);
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Passes the DataSet to the DAO's delete inside a transaction and commits once that call
        /// returns.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                ExemplarDAO dao = new ExemplarDAO(data);
                dao.deleteEntity(entityData);
                trans.Commit();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 根据主键查询相应的数据
        /// </summary>
        /// <param name="strKeyValue">主键的值</param>
        public DataSet FindByPrimerKey(Object strKeyValue)
        {
            // Reads run without a transaction. The connection is opened here and closed in finally
            // after the DAO result has been produced.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {                
                ExemplarDAO dao = new ExemplarDAO(data);
                // The DataSet is built before the finally block closes the connection, so the
                // caller gets data that has already been read.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
         }
        /// <summary>
        /// 查找所有的数据
        /// </summary>
        /// <returns>所有数据</returns>
        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ExemplarDAO dao = new ExemplarDAO(data);
                // Returns the DAO's full result set as a DataSet.
                return dao.FindAll();
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
