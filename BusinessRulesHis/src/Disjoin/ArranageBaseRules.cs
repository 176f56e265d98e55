/*
 * Wraps each ArranageBaseDAO call in its own connection from DataAccessFactory: the connection is
 * opened, a DAO is built on it, and it is closed in a finally block. Write methods also begin a
 * SingleTransaction before the try block and commit it only after the DAO call returns. On any
 * exception they roll back and rethrow a LogonException that keeps the original message and inner
 * exception. Read methods follow the same open, wrap and close pattern without a transaction. Only
 * insertEntity changes the data before passing it on, by stamping new ARRANAGEID keys onto added
 * rows.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.Disjoin;
using EntityDAO.His.Common;
using Sylatro.ExceptionManagement;
using System.Collections;

namespace BusinessRules.His.Disjoin
{
    /// <summary>
    /// Holds no state, so every call is independent and gets a fresh connection.
    /// </summary>
    public class ArranageBaseRules
    {
        public ArranageBaseRules()
        {
        }

        /// <summary>
        /// Expects the rows in the first table of entityData, with an ARRANAGEID column. If the
        /// DataSet has no tables, Tables[0] throws inside the try block, so the transaction is
        /// rolled back and the error surfaces as a LogonException.
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            SingleTransaction st = new SingleTransaction(ida);
            st.Begin();
            try
            {
                string str;
                // Only the first table is scanned for new rows; any other tables are passed to the
                // DAO untouched.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Only Added rows get a key, and Modified or Unchanged rows keep theirs. For
                    // example, with three rows of which two are Added, GetMaxSerialNo is called
                    // twice and each Added row gets its own value.
                    if (dr.RowState == DataRowState.Added)
                    {
                        // The serial number is fetched on the same connection (ida) as the insert,
                        // so the lookup takes part in the transaction begun above.
                        str = MaxSerialNo.GetMaxSerialNo(ida, "T_ARRANAGE_BASE");
                        // Editing a row that is still Added leaves its RowState as Added, so the
                        // DAO still treats it as a row to insert.
                        dr.BeginEdit();
                        dr["ARRANAGEID"] = str;
                        dr.EndEdit();
                    }
                }
                ArranageBaseDAO dao = new ArranageBaseDAO(ida);
                dao.insertEntity(entityData);
                // Commit comes after the DAO insert, so the new keys and the inserted rows are
                // kept or discarded together.
                st.Commit();
            }
            catch (Exception e)
            {
                // Rolls back everything done on ida in this call, including the serial lookups,
                // before the exception is wrapped.
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Runs on both success and failure; the connection is not reused after this
                // method.
                ida.Close();
            }
        }

        public void updateEntity(System.Data.DataSet entityData)
        {
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            SingleTransaction st = new SingleTransaction(ida);
            st.Begin();
            try
            {
                ArranageBaseDAO dao = new ArranageBaseDAO(ida);
                dao.updateEntity(entityData);
                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                ida.Close();
            }
        }

        public void deleteEntity(System.Data.DataSet entityData)
        {
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            SingleTransaction st = new SingleTransaction(ida);
            st.Begin();
            try
            {
                ArranageBaseDAO dao = new ArranageBaseDAO(ida);
                dao.deleteEntity(entityData);
                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                ida.Close();
            }
        }

        /// <summary>
        /// Passes the key object unchanged to the DAO's single-key lookup. The finally block closes
        /// the connection after the returned DataSet has been produced.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Object strKeyValue)
        {
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            try
            {
                ArranageBaseDAO dao = new ArranageBaseDAO(ida);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                ida.Close();
            }
        }


        /// <summary>
        /// Overload that passes the ArrayList unchanged to the DAO's list-based lookup; nothing
        /// here checks its length or contents.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            try
            {
                ArranageBaseDAO dao = new ArranageBaseDAO(ida);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                ida.Close();
            }
        }

        public System.Data.DataSet FindAll()
        {
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            try
            {
                ArranageBaseDAO dao = new ArranageBaseDAO(ida);
                return dao.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                ida.Close();
            }
        }
        /// <summary>
        /// Same as FindAll() except that officeId is handed to the DAO as a filter.
        /// </summary>
        public System.Data.DataSet FindAll(string officeId)
        {
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            try
            {
                ArranageBaseDAO dao = new ArranageBaseDAO(ida);
                return dao.FindAll(officeId);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                ida.Close();
            }
        }
        /// <summary>
        /// Returns the integer the DAO reports. The initial 0 is never returned on failure, because
        /// any exception is rethrown instead.
        /// </summary>
        public int UpdateArrangeBase(System.Data.DataSet entityData)
        {
            int result=0;
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            SingleTransaction st = new SingleTransaction(ida);
            st.Begin();
            try
            {
                ArranageBaseDAO dao = new ArranageBaseDAO(ida);
                result = dao.UpdateArrangeBase(entityData);
                st.Commit();
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                ida.Close();
            }
            // Reached only after a successful commit and the connection close.
            return result;
        }
        public System.Data.DataSet Find()
        {
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            try
            {
                ArranageBaseDAO dao = new ArranageBaseDAO(ida);
                return dao.Find();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                ida.Close();
            }
        }
        /// <summary>
        /// 根据星期和当天上下午类型查找排班信息(配合门诊限额)
        /// </summary>
        /// <param name="weekNum"></param>
        /// <param name="workType"></param>
        public System.Data.DataSet FindBaseArranageInfo(string weekNum, string workType, string doctorID, string Bespokemax, string expertspcialnum,string FLAG, string REGISTMAX)
        {
            // All seven string arguments go to the DAO exactly as given; this layer does no
            // parsing, trimming or null checks.
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            try
            {
                ArranageBaseDAO dao = new ArranageBaseDAO(ida);
                return dao.FindBaseArranageInfo(weekNum, workType, doctorID, Bespokemax, expertspcialnum, FLAG, REGISTMAX);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                ida.Close();
            }
        }
        /// <summary>
        /// 根据星期和当天上下午类型查找排班信息
        /// </summary>
        /// <param name="weekNum"></param>
        /// <param name="workType"></param>
        public System.Data.DataSet FindBaseArranageInfo(string weekNum, string workType,string doctorID)
        {
            // Shorter overload that takes only week, work type and doctor, and uses the DAO's
            // matching three-argument query.
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            try
            {
                ArranageBaseDAO dao = new ArranageBaseDAO(ida);
                return dao.FindBaseArranageInfo(weekNum, workType, doctorID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                ida.Close();
            }
        }
    }
}
