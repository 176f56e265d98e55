using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
namespace BusinessRules.His.Common
{
    /// <summary>
    /// Business rules for medication usages. Each call opens its own connection and closes it in
    /// finally.
    /// </summary>
    public class MedUsageRules
    {
        public MedUsageRules() { }

        #region EntityCRUD

        public void insertEntity(DataSet entityData)
        {
            IDataAccess dao = DataAccessFactory.instance.CreateDataAccess();
            dao.Open();
            SingleTransaction transaction = new SingleTransaction(dao);

            transaction.Begin();

            try
            {
                MedUsageDAO _dao = new MedUsageDAO(dao);
                // Only rows in the Added state get a USAGEID. Other rows keep the key they already
                // have.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    if (dr.RowState == DataRowState.Added)
                    {
                        string serialNo;
                        // Each serial is drawn on the same connection and inside the same
                        // transaction as the save, so a rollback covers rows that have already
                        // been numbered.
                        serialNo = MaxSerialNo.GetMaxSerialNo(dao, "C_MEDUSAGE");
                        // Zero-padded to four characters, e.g. 12 becomes "0012". Longer values
                        // are left as they are.
                        serialNo = serialNo.PadLeft(4, '0');
                        dr["USAGEID"] = serialNo;
                    }
                }
                // The DataSet goes to the data layer's updateEntity, not insertEntity, once all
                // new rows have their IDs.
                _dao.updateEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // Any failure, whether in numbering or in saving, rolls back all rows before the
                // exception is wrapped and rethrown.
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dao.Close();
            }
        }

        /// <summary>
        /// Saves the changed rows as they are, under one transaction. No keys are assigned here.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dao = DataAccessFactory.instance.CreateDataAccess();
            dao.Open();
            SingleTransaction transaction = new SingleTransaction(dao);

            transaction.Begin();

            try
            {
                MedUsageDAO _dao = new MedUsageDAO(dao);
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

        /// <summary>
        /// Deletes the rows of the DataSet in one transaction. A failure rolls back all of them.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dao = DataAccessFactory.instance.CreateDataAccess();
            dao.Open();
            SingleTransaction transaction = new SingleTransaction(dao);

            transaction.Begin();

            try
            {
                MedUsageDAO _dao = new MedUsageDAO(dao);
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
        /// Single-key lookup, with no transaction opened.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)//条件主键查询
        {
            IDataAccess dao = DataAccessFactory.instance.CreateDataAccess();
            dao.Open();
            try
            {
                MedUsageDAO _dao = new MedUsageDAO(dao);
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

        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)//主键查询
        {
            IDataAccess dao = DataAccessFactory.instance.CreateDataAccess();
            dao.Open();
            try
            {
                MedUsageDAO _dao = new MedUsageDAO(dao);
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
                MedUsageDAO _dao = new MedUsageDAO(dao);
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
        /// Lookup by a usage value, passed as given to the data layer.
        /// </summary>
        public DataSet FindByMedUsage(string MedUsage)
        {
            IDataAccess dao = DataAccessFactory.instance.CreateDataAccess();
            dao.Open();
            try
            {
                MedUsageDAO _dao = new MedUsageDAO(dao);
                return _dao.FindByMedUsage(MedUsage);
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
        /// The condition string is passed unchanged to the data layer's FindByCustom.
        /// </summary>
        public DataSet FindByCustom(string condition)
        {
            IDataAccess dao = DataAccessFactory.instance.CreateDataAccess();
            dao.Open();
            try
            {
                MedUsageDAO _dao = new MedUsageDAO(dao);
                return _dao.FindByCustom(condition);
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
        /// Filters on HERBSSELF plus a condition string. Both are passed unchanged to the data
        /// layer.
        /// </summary>
        public DataSet FindAllByHERBSSELF(int HERBSSELF, string condition)
        {
            IDataAccess dao = DataAccessFactory.instance.CreateDataAccess();
            dao.Open();
            try
            {
                MedUsageDAO _dao = new MedUsageDAO(dao);
                return _dao.FindAllByHERBSSELF(HERBSSELF, condition);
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
        /// Same filter as the overload above, with stioflag passed as an extra argument.
        /// </summary>
        public DataSet FindAllByHERBSSELF(int HERBSSELF, string condition,int stioflag)
        {
            IDataAccess dao = DataAccessFactory.instance.CreateDataAccess();
            dao.Open();
            try
            {
                MedUsageDAO _dao = new MedUsageDAO(dao);
                return _dao.FindAllByHERBSSELF(HERBSSELF, condition,stioflag);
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
        /// Returns only the usages that the data layer's FindAllNotStop selects.
        /// </summary>
        public DataSet FindAllNotStop()
        {
            IDataAccess dao = DataAccessFactory.instance.CreateDataAccess();
            dao.Open();
            try
            {
                MedUsageDAO _dao = new MedUsageDAO(dao);
                return _dao.FindAllNotStop();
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
