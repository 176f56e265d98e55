/*
 * Business layer for medicine unit records. It follows the same shape as LeechdomPackRules: each
 * method opens a connection, makes one MedUnitDAO call, and closes the connection in finally. Only
 * insertEntity, updateEntity and deleteEntity run inside a SingleTransaction. Failures become
 * LogonException with the original exception kept inside. New rows get a key built from a serial
 * number for "T_LEECHDOM_UNIT".
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Common;
using EntityData.His;


namespace BusinessRules.His.Common
{
    /// <summary>
    /// No fields, so separate calls share nothing and each one stands alone.
    /// </summary>
    public class MedUnitRules
    {
        public MedUnitRules()
        {
        }

        public DataSet FindMaterialAll()
        {

            // Opened outside the try; if Open fails, the exception reaches the caller directly and
            // is not wrapped in LogonException.
            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                MedUnitDAO dao = new MedUnitDAO(idac);
                return dao.FindMaterialAll();
            }
            catch (Exception ex)
            {
                // Any failure from the DAO is rewrapped here, keeping the original exception as
                // the inner one.
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                idac.Close();
            }
        }

        /// <summary>
        /// Gives each Added row in the first table a new UNITID, then saves the whole table through
        /// the DAO's updateEntity. Key generation and save share one transaction.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            // Begin runs before the try, so a failure while beginning skips both the rollback and
            // the close below.
            SingleTransaction st = new SingleTransaction(idac);
            st.Begin();
            try
            {
                 MedUnitDAO dao = new MedUnitDAO(idac);
                 string strCode;
                 // Only Tables[0] is read; with no tables the indexer throws, the transaction
                 // rolls back and a LogonException is raised.
                 foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Rows that are not Added keep their existing UNITID and are passed through
                    // unchanged.
                    if (dr.RowState == DataRowState.Added)
                    {
                        //获取新的编码
                        strCode = MaxSerialNo.GetMaxSerialNo(idac, "T_LEECHDOM_UNIT");
                        // Pads the serial to at least four characters: "42" becomes "0042", and
                        // longer values are left as they are.
                        strCode = strCode.PadLeft(4, '0');
                        // Written straight into the caller's row, so the generated ID is visible
                        // in the caller's DataSet afterwards.
                        dr["UNITID"] = strCode;                     
                     }
                }
                // Called after the loop, so every added row already carries its UNITID when the
                // DAO runs.
                dao.updateEntity(entityData);
                st.Commit();
            }
            catch (Exception ex)
            {
                // Rollback covers both key generation and the save, since both ran on this
                // connection after Begin.
                st.Rollback();
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                idac.Close();
            }

        }

        public DataSet FindByCustom(string condition)
        {
            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                MedUnitDAO dao = new MedUnitDAO(idac);
                return dao.FindByCustom(condition);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                idac.Close();
            }
        }

        /// <summary>
        /// Generates no keys, unlike insertEntity; added rows must already carry a UNITID.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            SingleTransaction st = new SingleTransaction(idac);
            st.Begin();
            try
            {
                MedUnitDAO dao = new MedUnitDAO(idac);
                dao.updateEntity(entityData);
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// The whole DataSet goes to the DAO's deleteEntity in one transaction.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            SingleTransaction st = new SingleTransaction(idac);
            st.Begin();
            try
            {
                MedUnitDAO dao = new MedUnitDAO(idac);
                dao.deleteEntity(entityData);
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// Only the single-value key overload exists here; the value is passed through as an
        /// object.
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                MedUnitDAO dao = new MedUnitDAO(idac);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// Read with no transaction; the connection is closed in finally even when the DAO throws.
        /// </summary>
        public DataSet FindAll()
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                MedUnitDAO dao = new MedUnitDAO(idac);
                return dao.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                idac.Close();
            }

        }

       
        
    }
}
