/*
 * Runs each InHosModeDAO call on its own short-lived connection. Every method gets an IDataAccess
 * from DataAccessFactory.instance, opens it, builds the DAO on it and closes it in finally, so
 * instances hold no state. Insert, update and delete run inside a SingleTransaction that commits
 * on success and rolls back on any exception, which is then rethrown as LogonException with the
 * original as its inner exception. Before inserting, new rows get padded serials from MaxSerialNo
 * for H_INHOS_MODE; the queries use no transaction.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
namespace BusinessRules.His.Common
{
    public class InHosModeRules
    {
        public InHosModeRules() { }

        #region EntityCRUD

        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            // Open and Begin sit outside the try, so an exception from either propagates unwrapped
            // and never reaches the finally that closes the connection.
            SingleTransaction transaction = new SingleTransaction(data);

            transaction.Begin();

            try
            {
                InHosModeDAO dao = new InHosModeDAO(data);
                // Only the first table is scanned. If the DataSet has no tables, Tables[0] throws
                // inside the try, so the caller gets a rolled-back transaction and a
                // LogonException.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Only rows in the Added state get a new INHOSMODEID; modified, deleted and
                    // unchanged rows keep the key they already have.
                    if (dr.RowState == DataRowState.Added)
                    {
                        string serialNo;
                        serialNo = MaxSerialNo.GetMaxSerialNo(data, "H_INHOS_MODE");
                        // PadLeft widens short serials but never truncates long ones: "7" becomes
                        // "0007", while "12345" stays "12345".
                        serialNo = serialNo.PadLeft(4, '0');
                        dr["INHOSMODEID"] = serialNo;
                    }
                }
                dao.insertEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // Rollback must come before the rethrow so the DAO's partial writes are discarded.
                transaction.Rollback();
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
            SingleTransaction transaction = new SingleTransaction(data);

            transaction.Begin();

            try
            {
                InHosModeDAO dao = new InHosModeDAO(data);
                dao.updateEntity(entityData);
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

        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction transaction = new SingleTransaction(data);

            transaction.Begin();

            try
            {
                InHosModeDAO dao = new InHosModeDAO(data);
                dao.deleteEntity(entityData);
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
        /// The DataSet is returned after finally has closed the connection, which works because a
        /// DataSet keeps its rows in memory.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)//条件主键查询
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosModeDAO dao = new InHosModeDAO(data);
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
        #endregion

        #region 扩展查询

        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosModeDAO dao = new InHosModeDAO(data);
                return dao.FindAll();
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
        #endregion
    }
}
