 using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
namespace BusinessRules.His.Common
{
    /// <summary>
    /// Business rules for rebate settings. Every public method opens its own connection through the
    /// data access factory and closes it in a finally block, so no connection outlives a call.
    /// </summary>
    public class RebateSettingRules
    {
        public RebateSettingRules() { }

        #region EntityCRUD

        public void insertEntity(DataSet entityData)
        {
            IDataAccess dao = DataAccessFactory.instance.CreateDataAccess();
            dao.Open();
            SingleTransaction transaction = new SingleTransaction(dao);

            transaction.Begin();

            try
            {
                RebateSettingDAO _dao = new RebateSettingDAO(dao);
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Only rows in the Added state get an ID. Rows that are modified, deleted or
                    // unchanged keep the key they already have.
                    if (dr.RowState == DataRowState.Added)
                    {
                        string serialNo;
                        // Each added row takes its serial number from the same open connection and
                        // transaction, so the number is drawn inside the unit of work that the
                        // rollback below undoes.
                        serialNo = MaxSerialNo.GetMaxSerialNo(dao, "T_REBATESETTING");
                        // Serials are left-padded with zeros to four characters, e.g. 7 becomes
                        // "0007". A serial already four or more characters long is left unchanged.
                        serialNo = serialNo.PadLeft(4, '0');
                        dr["REBATESETTINGID"] = serialNo;
                    }
                }
                
                // The whole DataSet is handed over in one call after all the IDs are set, so all
                // rows are written under the one transaction.
                _dao.insertEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // A failure at any step, including serial generation, undoes every row written in
                // this call before the exception is rethrown.
                transaction.Rollback();
                // Every failure is rethrown as LogonException, with the original message kept and
                // the original exception attached as the inner exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dao.Close();
            }
        }

        /// <summary>
        /// Writes the changed rows of the DataSet in one transaction. Rows keep the keys they
        /// already carry.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dao = DataAccessFactory.instance.CreateDataAccess();
            dao.Open();
            SingleTransaction transaction = new SingleTransaction(dao);

            transaction.Begin();

            try
            {
                RebateSettingDAO _dao = new RebateSettingDAO(dao);
                _dao.updateEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dao.Close();
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dao = DataAccessFactory.instance.CreateDataAccess();
            dao.Open();
            SingleTransaction transaction = new SingleTransaction(dao);

            transaction.Begin();

            try
            {
                RebateSettingDAO _dao = new RebateSettingDAO(dao);
                _dao.deleteEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dao.Close();
            }
        }
        /// <summary>
        /// Single-key lookup. Reads open no transaction, and their failures are wrapped the same
        /// way as writes.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)//条件主键查询
        {
            IDataAccess dao = DataAccessFactory.instance.CreateDataAccess();
            dao.Open();
            try
            {
                RebateSettingDAO _dao = new RebateSettingDAO(dao);
                return _dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dao.Close();
            }
        }

        /// <summary>
        /// Lookup by a list of key values, passed through unchanged to the data layer.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)//主键查询
        {
            IDataAccess dao = DataAccessFactory.instance.CreateDataAccess();
            dao.Open();
            try
            {
                RebateSettingDAO _dao = new RebateSettingDAO(dao);
                return _dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dao.Close();
            }
        }
        #endregion

        #region 扩展查询
        public DataSet FindAll()
        {
            IDataAccess dao = DataAccessFactory.instance.CreateDataAccess();
            dao.Open();
            try
            {
                RebateSettingDAO _dao = new RebateSettingDAO(dao);
                return _dao.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dao.Close();
            }
        }

        /// <summary>
        /// Lists the settings that belong to the given rebate ID.
        /// </summary>
        public DataSet FindByRebateID(string rebateID)
        {
            IDataAccess dao = DataAccessFactory.instance.CreateDataAccess();
            dao.Open();
            try
            {
                RebateSettingDAO _dao = new RebateSettingDAO(dao);
                return _dao.FindByRebateID(rebateID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dao.Close();
            }
        }
        #endregion
    }
}
