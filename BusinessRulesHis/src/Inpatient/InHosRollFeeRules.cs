/*
 * Runs insert, update, delete and query calls against InHosRollFeeDAO, each on a connection of its
 * own that is created, opened and closed inside the same method call. The three write methods wrap
 * their single DAO call in a SingleTransaction, committing only after the DAO returns and rolling
 * back if it throws. The query methods run without a transaction and return the DataSet the DAO
 * builds. Every exception is rethrown as a LogonException that keeps the original message and
 * inner exception, and the class holds no state between calls.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Inpatient;
using EntityDAO.His.Inpatient;

namespace BusinessRules.His.Inpatient
{
    public class InHosRollFeeRules
    {
        /// <summary>
        /// Nothing is initialised here, because every method creates and releases its own data
        /// access object.
        /// </summary>
        public InHosRollFeeRules()
        {
        }

        #region 增删改

        public void insertEntity(DataSet entityData)
        {
            // The DAO and the transaction below are both bound to this one data access object, so
            // they see the same connection.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            //Begin transaction
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try
            {
                InHosRollFeeDAO dao = new InHosRollFeeDAO(data);
                dao.insertEntity(entityData);
                // Commit is reached only after dao.insertEntity returned normally, so rows the DAO
                // wrote through this connection are either all kept or all rolled back.
                st.Commit();
            }
            catch (Exception e)
            {
                // The rollback happens before the rethrow, so the connection closed in finally has
                // no transaction still open.
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // The finally block runs after the commit or the rollback, so the connection is
                // closed on both paths.
                data.Close();
            }
        }

        /// <summary>
        /// This follows the same open, begin, call, commit or rollback, close sequence as
        /// insertEntity; only the DAO method differs.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            //Begin transaction
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try
            {
                InHosRollFeeDAO dao = new InHosRollFeeDAO(data);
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
                data.Close();
            }
        }

        /// <summary>
        /// The DataSet is handed to the DAO unchanged, and the DAO decides which rows are removed.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            //Begin transaction
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try
            {
                InHosRollFeeDAO dao = new InHosRollFeeDAO(data);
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
                data.Close();
            }
        }

        #endregion

        #region 查询

        #region 按主键查询所有属性

        /// <summary>
        /// This is a read-only lookup, so no transaction is begun; the key object is passed through
        /// unchanged.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRollFeeDAO dao = new InHosRollFeeDAO(data);
                // The finally block closes the connection after this return value is computed,
                // which does not affect the result because an ADO.NET DataSet is a disconnected
                // container.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// This overload passes the whole list of key values to the matching DAO overload.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRollFeeDAO dao = new InHosRollFeeDAO(data);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        #endregion

        /// <summary>
        /// All three filter strings go to the DAO as given, and this method does not check them for
        /// null or empty values.
        /// </summary>
        public DataSet FindBedRollFee(string OfficeID, string BedID, string InHosID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRollFeeDAO dao = new InHosRollFeeDAO(data);
                return dao.FindBedRollFee(OfficeID, BedID, InHosID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet FindRollFeeByInHosID(string InHosID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRollFeeDAO dao = new InHosRollFeeDAO(data);
                return dao.FindRollFeeByInHosID(InHosID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// This has the same read-only pattern as the other queries; only the DAO method that
        /// builds the result differs.
        /// </summary>
        public DataSet FindRollFeeChargeBySummary(string InHosID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRollFeeDAO dao = new InHosRollFeeDAO(data);
                return dao.FindRollFeeChargeBySummary(InHosID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// This is a separate DAO query from FindRollFeeChargeBySummary, even though both take only
        /// InHosID.
        /// </summary>
        public DataSet FindRollFeeChargeByInHosID(string InHosID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                InHosRollFeeDAO dao = new InHosRollFeeDAO(data);
                return dao.FindRollFeeChargeByInHosID(InHosID);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        #endregion

    }
}
