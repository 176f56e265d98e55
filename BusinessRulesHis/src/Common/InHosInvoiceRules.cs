/*
 * Business-layer wrapper over the in-hospital invoice DAO: each method opens its own data access,
 * builds a DAO on it, delegates, and closes the connection in finally. Insert, update and delete
 * run in a SingleTransaction with commit on success and rollback before rethrowing as
 * HisException. Insert first fills INVOICEID on newly added rows from a serial lookup, then saves
 * through the DAO's updateEntity. Reads use no transaction.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using HisException = Sylatro.ExceptionManagement.LogonException;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// Stateless; nothing is kept between calls.
    /// </summary>
    public class InHosInvoiceRules
    {
        public InHosInvoiceRules()
        {
        }

        /// <summary>
        /// Assigns INVOICEID to added rows of the first table, then saves the DataSet; lookups and
        /// save share the one transaction.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // 建立事务。
            SingleTransaction st = new SingleTransaction(dataAccess);
            st.Begin();

            try
            {
                // 插入数据。
                EntityDAO.His.Common.InHosInvoiceDAO dao = new EntityDAO.His.Common.InHosInvoiceDAO(dataAccess);
                // Only Tables[0] is examined; rows not in the Added state keep their INVOICEID.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    if (dr.RowState == DataRowState.Added)
                    {
                        // The serial is requested under the key "T_INHOSINVOICEITEM" and the value
                        // is stored in the INVOICEID column.
                        string seri = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(dataAccess, "T_INHOSINVOICEITEM");
                        // Pads short serials to four characters, e.g. "42" becomes "0042"; longer
                        // serials are left as they are.
                        seri = seri.PadLeft(4, '0');
                        //ID 赋值 
                        dr["INVOICEID"] = seri;
                    }
                }
                // Saves through the DAO's updateEntity, which receives the whole DataSet including
                // the newly stamped rows.
                dao.updateEntity(entityData);


                // 成功提交事务。
                st.Commit();
            }
            catch (Exception ex)
            {
                // The database work is undone, but INVOICEID values already written stay in the
                // caller's DataSet.
                st.Rollback();
                // 异常处理。
                throw new HisException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// No IDs are assigned here; rows go to the DAO exactly as supplied.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // 建立事务。
            SingleTransaction st = new SingleTransaction(dataAccess);
            st.Begin();

            try
            {
                // 更新数据。
                EntityDAO.His.Common.InHosInvoiceDAO dao = new
                        EntityDAO.His.Common.InHosInvoiceDAO(dataAccess);
                dao.updateEntity(entityData);

                // 成功提交事务。
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                // 异常处理。
                throw new HisException(ex.Message, ex);
            }

            finally
            {
                dataAccess.Close();
            }

        }
        /// <summary>
        /// The DAO decides which rows of the DataSet are deleted; all of it happens in one
        /// transaction.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // 建立事务。
            SingleTransaction st = new SingleTransaction(dataAccess);
            st.Begin();

            try
            {
                // 删除数据。
                EntityDAO.His.Common.InHosInvoiceDAO dao = new EntityDAO.His.Common.InHosInvoiceDAO(dataAccess);
                dao.deleteEntity(entityData);

                // 成功提交事务。
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                // 异常处理。
                throw new HisException(ex.Message, ex);
            }

            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// Read without a transaction; the result is computed before finally closes the connection.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.InHosInvoiceDAO dao = new
                        EntityDAO.His.Common.InHosInvoiceDAO(dataAccess);

                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new HisException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// List-of-keys overload, forwarded unchanged to the DAO.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            try
            {
                EntityDAO.His.Common.InHosInvoiceDAO dao = new
                        EntityDAO.His.Common.InHosInvoiceDAO(dataAccess);

                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new HisException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        //查找所有
        public DataSet FindAll()
        {

            // Returns the DAO's full result set, wrapping any failure in HisException.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                EntityDAO.His.Common.InHosInvoiceDAO dao = new EntityDAO.His.Common.InHosInvoiceDAO(dataAccess);
                return dao.FindAll();
            }
            catch (Exception ex)
            {
                throw new HisException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }
    }
}
