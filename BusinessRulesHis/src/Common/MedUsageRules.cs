/*
 * Runs each MedUsageDAO call on its own connection from DataAccessFactory.instance, opened at the
 * start and closed in finally, so a MedUsageRules instance keeps nothing between calls. The three
 * write methods share one pattern: a SingleTransaction begins, the DAO works on the same
 * IDataAccess, and the transaction commits, or rolls back when any exception occurs, which is then
 * rethrown as LogonException wrapping the original. insertEntity first stamps padded C_MEDUSAGE
 * serials from MaxSerialNo onto new rows of the first table. The remaining methods pass their
 * arguments to same-named DAO queries without a transaction and return the DataSet they produce.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
namespace BusinessRules.His.Common
{
    public class MedUsageRules
    {
        public MedUsageRules() { }

        #region EntityCRUD

        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            // The transaction is bound to the same IDataAccess that the serial lookup and the DAO
            // use, so all reads and writes below fall inside it.
            SingleTransaction transaction = new SingleTransaction(data);

            transaction.Begin();

            try
            {
                MedUsageDAO dao = new MedUsageDAO(data);
                // Only Tables[0] gets serials. With no tables, the index throws inside the try,
                // which leads to a rollback and a LogonException.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Added rows are the only ones that get a USAGEID; rows in any other state
                    // keep their current key.
                    if (dr.RowState == DataRowState.Added)
                    {
                        string serialNo;
                        // MaxSerialNo is called once per added row, so three new rows mean three
                        // lookups on the open transaction.
                        serialNo = MaxSerialNo.GetMaxSerialNo(data, "C_MEDUSAGE");
                        // Serials shorter than four characters are zero-filled on the left ("12"
                        // becomes "0012"); longer ones pass through unchanged.
                        serialNo = serialNo.PadLeft(4, '0');
                        dr["USAGEID"] = serialNo;
                    }
                }
                dao.updateEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // The rollback happens before the rethrow, so nothing the DAO wrote survives a
                // failure; the caller sees only LogonException.
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure, so the connection is released even after a
                // rethrow.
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
                MedUsageDAO dao = new MedUsageDAO(data);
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
                MedUsageDAO dao = new MedUsageDAO(data);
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
        /// Overload resolution chooses by static type: an argument typed as ArrayList goes to the
        /// overload below, and anything else goes here.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)//条件主键查询
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MedUsageDAO dao = new MedUsageDAO(data);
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
        /// Takes the whole ArrayList and passes it to the DAO's ArrayList overload without
        /// inspecting its contents or count.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)//主键查询
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MedUsageDAO dao = new MedUsageDAO(data);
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
                MedUsageDAO dao = new MedUsageDAO(data);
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

        public DataSet FindByMedUsage(string MedUsage)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MedUsageDAO dao = new MedUsageDAO(data);
                return dao.FindByMedUsage(MedUsage);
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
        /// The condition string is forwarded verbatim; nothing here checks or alters it.
        /// </summary>
        public DataSet FindByCustom(string condition)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MedUsageDAO dao = new MedUsageDAO(data);
                return dao.FindByCustom(condition);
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
        public DataSet FindAllByHERBSSELF(int HERBSSELF, string condition)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MedUsageDAO dao = new MedUsageDAO(data);
                return dao.FindAllByHERBSSELF(HERBSSELF, condition);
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
        /// Identical to the two-argument overload except that stioflag is also passed through to
        /// the DAO.
        /// </summary>
        public DataSet FindAllByHERBSSELF(int HERBSSELF, string condition,int stioflag)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MedUsageDAO dao = new MedUsageDAO(data);
                return dao.FindAllByHERBSSELF(HERBSSELF, condition,stioflag);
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
        /// Like every query here, this one uses no transaction, and any failure is wrapped in
        /// LogonException.
        /// </summary>
        public DataSet FindAllNotStop()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MedUsageDAO dao = new MedUsageDAO(data);
                return dao.FindAllNotStop();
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
