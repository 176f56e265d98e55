/*
 * Runs each MedicareRateDAO call on a fresh IDataAccess from DataAccessFactory.instance that is
 * opened at the start and closed in finally, so instances share no state across calls. Insert,
 * update and delete run in a SingleTransaction that commits when the DAO returns normally and
 * otherwise rolls back and rethrows the failure as LogonException with the original inside. Insert
 * first fills the ID column of new rows with serials from MaxSerialNo for T_MEDICARE_RATE,
 * zero-padded to four characters. The queries, including both FindByPrimaryKey overloads and the
 * lookup by rebate ID, are plain pass-throughs without a transaction.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
namespace BusinessRules.His.Common
{
    public class MedicareRateRules
    {
        public MedicareRateRules() { }

        #region EntityCRUD

        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            // Begin is called before the try, so if it throws, no rollback runs and the connection
            // is left for the caller's exception path.
            SingleTransaction transaction = new SingleTransaction(data);

            transaction.Begin();

            try
            {
                MedicareRateDAO dao = new MedicareRateDAO(data);
                // Rows are read from Tables[0] only; an empty Rows collection skips straight to
                // the DAO insert.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Only Added rows receive an ID; other row states keep whatever ID they carry.
                    if (dr.RowState == DataRowState.Added)
                    {
                        string serialNo;
                        serialNo = MaxSerialNo.GetMaxSerialNo(data, "T_MEDICARE_RATE");
                        // For example, "45" becomes "0045", while a five-character serial is left
                        // at full length because PadLeft never cuts.
                        serialNo = serialNo.PadLeft(4, '0');
                        dr["ID"] = serialNo;
                    }
                }
                dao.insertEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // Rollback precedes the rethrow, so the DAO's partial work is undone before the
                // caller sees the LogonException.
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
                MedicareRateDAO dao = new MedicareRateDAO(data);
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
                MedicareRateDAO dao = new MedicareRateDAO(data);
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
        /// A key statically typed as ArrayList binds to the next overload; every other argument
        /// lands here.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)//条件主键查询
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MedicareRateDAO dao = new MedicareRateDAO(data);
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

        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)//主键查询
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MedicareRateDAO dao = new MedicareRateDAO(data);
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
        #endregion

        #region 扩展查询

        /// <summary>
        /// The rebate ID is handed to the DAO unchanged, and the DataSet it returns stays usable
        /// after the connection closes because it holds its rows in memory.
        /// </summary>
        public DataSet GetByRebateID(string RebateID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MedicareRateDAO dao = new MedicareRateDAO(data);
                return dao.GetByRebateID(RebateID);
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
        /// Opens and closes its own connection like the other queries; errors come back as
        /// LogonException.
        /// </summary>
        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MedicareRateDAO dao = new MedicareRateDAO(data);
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
