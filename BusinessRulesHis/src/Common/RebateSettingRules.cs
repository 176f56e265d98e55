 /*
  * Runs each RebateSettingDAO call on a fresh IDataAccess from DataAccessFactory.instance that is
  * opened first and closed in finally, so no state carries between calls or instances. Writes run
  * inside a SingleTransaction that commits on success or rolls back on any exception, which is
  * then rethrown as LogonException wrapping the original. Insert first gives every Added row of
  * the first table a REBATESETTINGID taken from MaxSerialNo for T_REBATESETTING and left-padded to
  * four characters. The queries, covering key, full-table and rebate-ID lookups, forward their
  * arguments to the DAO without a transaction.
  */
 using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
namespace BusinessRules.His.Common
{
    public class RebateSettingRules
    {
        public RebateSettingRules() { }

        #region EntityCRUD

        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            // The transaction and the DAO share this one IDataAccess, so serial lookups and
            // inserts all happen inside the same transaction.
            SingleTransaction transaction = new SingleTransaction(data);

            transaction.Begin();

            try
            {
                RebateSettingDAO dao = new RebateSettingDAO(data);
                // Only Tables[0] is examined; a DataSet without tables throws here inside the try
                // and ends in a rollback and a LogonException.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Unchanged, modified and deleted rows are skipped, so their REBATESETTINGID
                    // stays as loaded.
                    if (dr.RowState == DataRowState.Added)
                    {
                        string serialNo;
                        // One lookup per added row: a batch of two new rows calls MaxSerialNo
                        // twice before the DAO insert.
                        serialNo = MaxSerialNo.GetMaxSerialNo(data, "T_REBATESETTING");
                        // Short values gain leading zeros ("3" becomes "0003"); values of four or
                        // more characters are unchanged.
                        serialNo = serialNo.PadLeft(4, '0');
                        dr["REBATESETTINGID"] = serialNo;
                    }
                }
                
                dao.insertEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // Rolls back first, then rethrows, so the DAO's partial writes are discarded and
                // the caller receives LogonException.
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
                RebateSettingDAO dao = new RebateSettingDAO(data);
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
                RebateSettingDAO dao = new RebateSettingDAO(data);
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
        /// Binds when the argument's static type is not ArrayList; the key goes to the DAO
        /// unchanged.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)//条件主键查询
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                RebateSettingDAO dao = new RebateSettingDAO(data);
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

        /// <summary>
        /// Binds for arguments statically typed as ArrayList and forwards the list without checking
        /// its count.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)//主键查询
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                RebateSettingDAO dao = new RebateSettingDAO(data);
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
        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                RebateSettingDAO dao = new RebateSettingDAO(data);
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

        /// <summary>
        /// The rebateID is passed through untouched; failures surface as LogonException, and the
        /// connection is closed in finally.
        /// </summary>
        public DataSet FindByRebateID(string rebateID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                RebateSettingDAO dao = new RebateSettingDAO(data);
                return dao.FindByRebateID(rebateID);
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
