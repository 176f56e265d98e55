/*
 * Provides business-layer entry points for the out-hospital long-term medical order DAO, working
 * on DataSets. Every method creates and opens its own data access and closes it in finally,
 * whether the call succeeds or fails. Insert, update and delete each run inside a
 * SingleTransaction, which commits after the DAO call and rolls back if it throws. Lookups run
 * without a transaction. Any exception leaves as a LogonException wrapping the original one.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityDAO.His.Doctor;
using System.Collections;




namespace BusinessRules.His.Doctor
{
    public class OutHosLTMedOrdRules
    {
        public OutHosLTMedOrdRules()
        {
        }

        /// <summary>
        /// No keys or other values are set here; the DataSet goes to dao.insertEntity exactly as
        /// the caller built it.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                OutHosLTMedOrdDAO dao = new OutHosLTMedOrdDAO(data);
                dao.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception exp)
            {
                tran.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// Passes the DataSet to the DAO as given. The change is committed only if the DAO returns
        /// without throwing.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                OutHosLTMedOrdDAO dao = new OutHosLTMedOrdDAO(data);
                dao.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception exp)
            {
                tran.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// Deletion is delegated to the DAO inside one transaction, so a failure rolls it all back.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                OutHosLTMedOrdDAO dao = new OutHosLTMedOrdDAO(data);
                dao.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception exp)
            {
                tran.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// Single key lookup, opened and closed around one DAO call.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                OutHosLTMedOrdDAO dao = new OutHosLTMedOrdDAO(data);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Lookup by a list of key values, passed to the DAO unchanged.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                OutHosLTMedOrdDAO dao = new OutHosLTMedOrdDAO(data);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Returns the orders the DAO finds for the given in-hospital ID. No extra filter is
        /// applied at this layer.
        /// </summary>
        public DataSet FindAllByInHosID(string InHosID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                OutHosLTMedOrdDAO dao = new OutHosLTMedOrdDAO(data);
                return dao.FindAllByInHosID(InHosID);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Same lookup, with CurrentInHosMark forwarded as an extra argument to the DAO overload.
        /// Both values pass through untouched.
        /// </summary>
        public DataSet FindAllByInHosID(string InHosID, int CurrentInHosMark)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                OutHosLTMedOrdDAO dao = new OutHosLTMedOrdDAO(data);
                return dao.FindAllByInHosID(InHosID, CurrentInHosMark);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }
 
    }
}
