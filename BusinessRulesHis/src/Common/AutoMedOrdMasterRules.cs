/*
 * Writes AutoMedOrd master rows together with their detail rows on one IDataAccess per call. The
 * two-DataSet insert and update copy the master's AUTOMEDORDID into every detail row, then write
 * master before detail inside one SingleTransaction, so both tables commit or roll back together.
 * Insert gives each added master row a new ID from MaxSerialNo on the open connection.
 * FindAutoMedOrd looks up one ID from six criteria, then loads the detail rows for it. Every
 * failure is rethrown as LogonException, and the connection is closed in a finally block.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;
using EntityDAO.His.Common;
using IBusinessRules.His.Common;

namespace BusinessRules.His.Common
{
    public class AutoMedOrdMasterRules
    {
        public AutoMedOrdMasterRules()
        {
        }

        #region insert update delete
        public void insertEntity(DataSet entityData , DataSet entityData1)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
            try
            {
                AutoMedOrdMasterDAO masterDAO = new AutoMedOrdMasterDAO(da);
                AutoMedOrdDetailDAO detailDAO = new AutoMedOrdDetailDAO(da);
                // Starts empty and ends holding the ID of the last master row visited; if the
                // master table has no rows, detail rows are stamped with an empty string.
                string strAutoMedOrdID = string.Empty;
                DataRow theRow;
                foreach (DataRow theRows in entityData.Tables[0].Rows)
                {
                    theRow = (DataRow)theRows;
                    if (theRow.RowState == DataRowState.Added)
                    {
                        // A new serial number is requested for each added row, using the
                        // connection the transaction covers.
                        strAutoMedOrdID = MaxSerialNo.GetMaxSerialNo(da, "C_AUTOMEDORD_MASTER");
                        // Pads short values to four characters, e.g. "7" becomes "0007"; values of
                        // four or more characters, such as "12345", stay unchanged.
                        strAutoMedOrdID = strAutoMedOrdID.PadLeft(4, '0');
                        // The ID is written into the row before masterDAO.insertEntity, so the
                        // insert carries it.
                        theRow["AUTOMEDORDID"] = strAutoMedOrdID;
                    }
                    else
                    {
                        // Rows that are not newly added keep their existing ID.
                        strAutoMedOrdID= theRow["AUTOMEDORDID"].ToString();
                    }
                }
                // Every detail row gets the ID of the last master row, e.g. master rows Added then
                // Unchanged with "0012" leave all details on "0012".
                foreach (DataRow theRows in entityData1.Tables[0].Rows)
                {
                    theRow = (DataRow)theRows;
                    theRow["AUTOMEDORDID"] = strAutoMedOrdID;
                }
                // Master is written before detail; a failure in either rolls back both.
                masterDAO.insertEntity(entityData);
                detailDAO.insertEntity(entityData1);
                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// This overload changes master rows only and leaves detail rows alone.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
            try
            {
                AutoMedOrdMasterDAO tmpDAO = new AutoMedOrdMasterDAO(da);
                
                tmpDAO.updateEntity(entityData);
                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
        public void updateEntity(DataSet entityData, DataSet entityData1)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
            try
            {
                AutoMedOrdMasterDAO masterDAO = new AutoMedOrdMasterDAO(da);
                AutoMedOrdDetailDAO detailDAO = new AutoMedOrdDetailDAO(da);
                string strAutoMedOrdID = string.Empty;
                // The ID comes from the first master row only; an empty master table throws here
                // and is rethrown as LogonException before anything is written.
                strAutoMedOrdID = entityData.Tables[0].Rows[0]["AUTOMEDORDID"].ToString();
                // A null detail DataSet skips only the stamping; it is still passed to
                // detailDAO.updateEntity below.
                if (entityData1 != null)
                {
                    foreach (DataRow row in entityData1.Tables[0].Rows)
                    {
                        row["AUTOMEDORDID"] = strAutoMedOrdID;
                    }
                }
                masterDAO.updateEntity(entityData);
                detailDAO.updateEntity(entityData1);
                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// Deletes through the master DAO only; nothing here removes detail rows.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();
            try
            {
                AutoMedOrdMasterDAO tmpDAO = new AutoMedOrdMasterDAO(da);
                
                tmpDAO.deleteEntity(entityData);
                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region findEntity-query
        /// 根据主键查询记录
        /// 参数KeyValue为主键值
        /// 返回记录值
        public DataSet FindByPrimaryKey(string strKeyValue)
        {
            // Read without a transaction; the connection closes after the DataSet is returned.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                AutoMedOrdMasterDAO tmpDAO = new AutoMedOrdMasterDAO(da);
                return tmpDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 根据主键查询记录
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        /// <returns>返回记录值</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // Passes the ArrayList of key values to the DAO unchanged.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                AutoMedOrdMasterDAO tmpDAO = new AutoMedOrdMasterDAO(da);
                return tmpDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
        /// <summary>
        /// 查询全部记录
        /// </summary>
        /// <returns>返回全部记录</returns>
        public DataSet FindAll()
        {
            // Returns whatever the DAO's FindAll yields, without filtering.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                AutoMedOrdMasterDAO tmpDAO = new AutoMedOrdMasterDAO(da);
                return tmpDAO.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// 查询自动医嘱
        /// </summary>
        public DataSet FindAutoMedOrd(object MedOrdType, object ItemNo, object MedOrd, object FreqID, object UsageID, object ChildRen)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                AutoMedOrdMasterDAO tmpDAO = new AutoMedOrdMasterDAO(da);
                // All six criteria go to the DAO as given, including null values.
                string strAutoMedOrdID = tmpDAO.FindAutoMedOrdID(MedOrdType, ItemNo, MedOrd, FreqID, UsageID, ChildRen);
                // An empty ID returns a new, empty AutoMedOrdDetailData instead of null and skips
                // the detail query; a null ID does not equal "" and goes on to the detail lookup.
                if (strAutoMedOrdID == "")
                {
                    return new AutoMedOrdDetailData();
                }
                AutoMedOrdDetailDAO detailDAO = new AutoMedOrdDetailDAO(da);
                // Reuses the same open connection for the detail query before the finally block
                // closes it.
                return detailDAO.FindByAutoMedOrdID(strAutoMedOrdID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion 
    }
}
