/*
 * Exposes report-related DAO queries. Each method opens a new connection from DataAccessFactory,
 * delegates one call to a ReportSolutionDAO built on that connection, and closes the connection in
 * a finally block. No method starts a transaction, ExecStoredProc included. Any exception from the
 * DAO is rethrown as LogonException with the original as its inner exception. No fields are kept,
 * so the methods do not depend on each other or on call order.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;
using System.Collections;

namespace BusinessRules.His.Common
{
    public class ReportSolutionRules
    {
        public ReportSolutionRules()
        {
        }

        public DataSet GetAllStoredProcedure()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            // Open runs before the try, so a failure to connect propagates unwrapped and is not
            // followed by Close.
            data.Open();
            try
            {
                EntityDAO.His.Common.ReportSolutionDAO dao = new EntityDAO.His.Common.ReportSolutionDAO(data);
                return dao.GetAllStoredProcedure();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet GetStroredProcedureParams(string specificName)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.ReportSolutionDAO dao = new EntityDAO.His.Common.ReportSolutionDAO(data);
                // specificName goes to the DAO unchanged; any checking of it is left to the DAO.
                return dao.GetStroredProcedureParams(specificName);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet ExecStoredProc(string storedProc, ArrayList keys, Hashtable inParamList, Hashtable outParamList)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.ReportSolutionDAO dao = new EntityDAO.His.Common.ReportSolutionDAO(data);
                // The named procedure runs with no SingleTransaction around it. inParamList and
                // outParamList are the caller's own Hashtable instances, so any entries the DAO
                // writes into outParamList are visible to the caller after return.
                return dao.ExecStoredProc(storedProc, keys, inParamList, outParamList);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet LoadOffices()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.ReportSolutionDAO dao = new EntityDAO.His.Common.ReportSolutionDAO(data);
                // Takes no input; the result depends only on what the DAO reads at call time.
                return dao.LoadOffices();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet GetLeechdomPayMoney(Hashtable inParamList)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Common.ReportSolutionDAO dao = new EntityDAO.His.Common.ReportSolutionDAO(data);
                // Inputs are passed in as a Hashtable; the only output is the returned DataSet.
                return dao.GetLeechdomPayMoney(inParamList);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
