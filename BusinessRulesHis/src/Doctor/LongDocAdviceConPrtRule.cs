/*
 * Business-layer wrappers over LongDocAdviceConPrtDAO, following the same pattern: a fresh
 * connection per call, wrapped in LogonException on failure and closed in finally. insertEntity,
 * updateEntity, deleteEntity and deletemost run inside a SingleTransaction. The lookups and
 * DeleteByPrimaryKey do not use one. Inserts and updates take a DataTable, while deleteEntity
 * takes a whole DataSet.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityDAO.His.Doctor;
using EntityDAO.His.Common;
using Sylatro.ExceptionManagement;
using System.Collections;

namespace BusinessRules.His.Doctor
{
    /// <summary>
    /// Summary description for LongDocAdviceConPrtRule.
    /// </summary>
    public class LongDocAdviceConPrtRule
    {
        public LongDocAdviceConPrtRule()
        {
        }

        /// <summary>
        /// The table goes to the DAO as is; unlike ArranageBaseRules.insertEntity, no keys are
        /// assigned here, so any key columns must already be filled in by the caller.
        /// </summary>
        public void insertEntity(System.Data.DataTable table)
        {
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            SingleTransaction st = new SingleTransaction(ida);
            st.Begin();
            try
            {
                LongDocAdviceConPrtDAO dao = new LongDocAdviceConPrtDAO(ida);
                dao.insertEntity(table);
                // Commit only follows a DAO call that did not throw, so a partial insert is rolled
                // back below.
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
        /// Applies the DAO update to the given table inside one transaction, so all row changes
        /// commit or roll back together.
        /// </summary>
        public void updateEntity(System.Data.DataTable table)
        {
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            SingleTransaction st = new SingleTransaction(ida);
            st.Begin();
            try
            {
                LongDocAdviceConPrtDAO dao = new LongDocAdviceConPrtDAO(ida);
                dao.updateEntity(table);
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
        /// Takes a DataSet, unlike insert and update, and hands it unchanged to the DAO's
        /// DataSet-based delete.
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            SingleTransaction st = new SingleTransaction(ida);
            st.Begin();
            try
            {
                LongDocAdviceConPrtDAO dao = new LongDocAdviceConPrtDAO(ida);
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
        /// Single-key lookup without a transaction; the connection is closed after the result is
        /// built.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Object strKeyValue)
        {
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            try
            {
                LongDocAdviceConPrtDAO dao = new LongDocAdviceConPrtDAO(ida);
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
        /// Passes the list unchanged to the DAO's ArrayList overload.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            try
            {
                LongDocAdviceConPrtDAO dao = new LongDocAdviceConPrtDAO(ida);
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

        /// <summary>
        /// Both filters are forwarded as strings. deletemost takes the in-hospital mark as an int,
        /// so callers convert between the two.
        /// </summary>
        public System.Data.DataSet FindAll(string inhosid, string CURRENTINHOSMARK)
        {
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            try
            {
                LongDocAdviceConPrtDAO dao = new LongDocAdviceConPrtDAO(ida);
                return dao.FindAll(inhosid, CURRENTINHOSMARK);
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
        /// Runs without a SingleTransaction, so there is nothing to roll back here if the DAO call
        /// throws.
        /// </summary>
        public void DeleteByPrimaryKey(System.Object strKeyValue)
        {
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            try
            {
                LongDocAdviceConPrtDAO dao = new LongDocAdviceConPrtDAO(ida);
                dao.DeleteByPrimaryKey(strKeyValue);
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
        /// Bulk removal keyed by inhosid and currentInHosMark, run in one transaction so either
        /// every matched row goes or none does.
        /// </summary>
        public void deletemost(string inhosid,int currentInHosMark)
        {
            IDataAccess ida = DataAccessFactory.instance.CreateDataAccess();
            ida.Open();
            SingleTransaction st = new SingleTransaction(ida);
            st.Begin();
            try
            {
                LongDocAdviceConPrtDAO dao = new LongDocAdviceConPrtDAO(ida);
                dao.deletemost(inhosid, currentInHosMark);
                // Reached only when deletemost returned normally; any exception skips this and
                // rolls back instead.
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
    }
}
