/*
 * Wraps one table's DAO calls in connection and transaction handling. Each method gets a data
 * access object from the factory, opens it, hands it to a DAO and closes it in a finally block.
 * Writes also run in one transaction that is committed on success or rolled back on any exception,
 * which is rethrown as a LogonException around the original. Inserts renumber ATTACHNO before
 * writing. Updates delete the original rows and then insert the edited copies.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;

using EntityDAO.His.Doctor;
using EntityData.His.Doctor;

namespace BusinessRules.His.Doctor
{
    public class LTAttMedOrdRules
    {
        public LTAttMedOrdRules()
        {
        }

        /// <summary>
        /// Numbers every row in table 0 after the highest number in use under the first row's
        /// INHOSID, CURRENTINHOSMARK and PARENTNO, then inserts all rows in one transaction. All
        /// rows of one call are numbered as one sequence under that first row's key.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            int iAttachNO = 0;
            int iChildNO = 0;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();            
            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
                LTAttMedOrdDAO dao = new LTAttMedOrdDAO(dataAccess);
                // Reads the key from row 0, so an empty table throws here. That exception is
                // caught below, rolled back and rethrown as a LogonException. This DAO gets
                // CURRENTINHOSMARK and PARENTNO as integers, while the next call passes the same
                // fields as strings.
                iAttachNO = dao.GetMaxAttachNo(entityData.Tables[0].Rows[0]["INHOSID"].ToString(),Convert.ToInt32(entityData.Tables[0].Rows[0]["CURRENTINHOSMARK"]), Convert.ToInt32(entityData.Tables[0].Rows[0]["PARENTNO"]));
                LTAttMedOrdExecDAO execDAO = new LTAttMedOrdExecDAO(dataAccess);
                iChildNO = execDAO.FindLTAttMedOrdChildNo(
                    entityData.Tables[0].Rows[0]["INHOSID"].ToString(),
                    entityData.Tables[0].Rows[0]["CURRENTINHOSMARK"].ToString(),
                    entityData.Tables[0].Rows[0]["PARENTNO"].ToString());
                // Numbering starts from the larger of the two values. Example: max ATTACHNO 3 and
                // child number 5 give a start of 5, so three rows get 6, 7 and 8.
                if (iAttachNO < iChildNO)
                {
                    iAttachNO = iChildNO;
                }
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    iAttachNO++;
                    row.BeginEdit();
                    row["ATTACHNO"] = iAttachNO;
                    // Every row is inserted with INVALIDMARK 0, whatever the caller set.
                    row["INVALIDMARK"] = 0;
                    row.EndEdit();
                }
                // The lookups above and this insert share the data access object the transaction
                // was begun on.
                dao.insertEntity(entityData);
                tx.Commit();
            }
            catch (Exception error)
            {
                tx.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(error.Message, error);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Rewrites each Modified row as a delete of its original values plus an insert of its
        /// edited values, in one transaction.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
                LTAttMedOrdDAO dao = new LTAttMedOrdDAO(dataAccess);
                LTAttMedOrdData dsNew = new LTAttMedOrdData();
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // Only Modified rows are copied. RejectChanges below drops Added rows and
                    // restores Deleted ones, so neither reaches the insert.
                    if (row.RowState == DataRowState.Modified)
                    {
                        row.BeginEdit();
                        row["INVALIDMARK"] = 0;
                        row.EndEdit();
                        // ImportRow copies current and original values and the row state, so it
                        // must come before RejectChanges reverts the source rows.
                        dsNew.Tables[0].ImportRow(row);
                    }
                }
                // After this, entityData holds the original values, and that version is what the
                // DAO's delete receives.
                entityData.RejectChanges();
                dao.deleteEntity(entityData);
                // Marks the copies Unchanged before they are handed to the insert.
                dsNew.AcceptChanges();
                dao.insertEntity(dsNew);
                tx.Commit();
            }
            catch (Exception error)
            {
                tx.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(error.Message, error);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tx = new SingleTransaction(dataAccess);
            tx.Begin();
            try
            {
                LTAttMedOrdDAO dao = new LTAttMedOrdDAO(dataAccess);
                dao.deleteEntity(entityData);
                tx.Commit();
            }
            catch (Exception error)
            {
                tx.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(error.Message, error);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Reads take no transaction; the connection is closed in finally once the DAO has
        /// returned.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LTAttMedOrdDAO dao = new LTAttMedOrdDAO(dataAccess);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception error)
            {
                throw new Sylatro.ExceptionManagement.LogonException(error.Message, error);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LTAttMedOrdDAO dao = new LTAttMedOrdDAO(dataAccess);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception error)
            {
                throw new Sylatro.ExceptionManagement.LogonException(error.Message, error);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        public DataSet FindAttMedOrd(string InHosID, int ParentNo)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LTAttMedOrdDAO da = new LTAttMedOrdDAO(dataAccess);
                return da.FindAttMedOrd(InHosID, ParentNo);
            }
            catch (Exception error)
            {
                throw new Sylatro.ExceptionManagement.LogonException(error.Message, error);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查询附属医嘱（无母医嘱）
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet FindAttMedOrd(string InHosID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LTAttMedOrdDAO da = new LTAttMedOrdDAO(dataAccess);
                // If the DAO returns a DataSet of another type, the cast throws
                // InvalidCastException, which is rethrown below as a LogonException.
                LTAttMedOrdData dsReturn = (LTAttMedOrdData)da.FindAttMedOrd(InHosID);
                return dsReturn;
            }
            catch (Exception error)
            {
                throw new Sylatro.ExceptionManagement.LogonException(error.Message, error);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 查询无效附属医嘱
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet FindInvalidMark(string InHosID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LTAttMedOrdDAO dao = new LTAttMedOrdDAO(dataAccess);
                return dao.FindInvalidMark(InHosID);
            }
            catch (Exception error)
            {
                throw new Sylatro.ExceptionManagement.LogonException(error.Message, error);
            }
            finally
            {
                dataAccess.Close();
            }
        }
  }
}
