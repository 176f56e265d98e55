/*
 * Exposes ClinicBriefemrData reads and writes by opening a connection for each call and delegating
 * to ClinicBriefemrDAO. Insert, Update and Delete go through Common, which wraps the DAO call in a
 * SingleTransaction that is committed on success and rolled back on any exception. The query
 * methods and SaveProof open a connection without that transaction. Every public method builds a
 * new DAO on its own connection, closes the connection in a finally block, and rethrows any
 * failure as a LogonException carrying the original message and inner exception, so no connection
 * or DAO state is shared between calls.
 */
using System;
using SystemFramework.NewCommon;
using EntityDAO.His.ClinicDoctor;
using EntityData.His.ClinicDoctor;
using IBusinessRules.His.ClinicDoctor;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.ClinicDoctor
{
    public class ClinicBriefemrRules : BusinessRulesBase, IClinicBriefemrRules
    {
        #region BaseRule
        /// <summary>
        /// Runs func inside one transaction on the connection chosen by otherConnectionStringIndex
        /// and returns whatever int func returns. It opens the connection, begins the transaction,
        /// builds the DAO on that same connection, runs func and then commits. If func or the
        /// commit throws, the catch rolls back and rethrows as LogonException; the finally closes
        /// the connection on both paths, after the commit or rollback has run.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, ClinicBriefemrDAO, int> func)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            // The transaction and the DAO built below are both constructed on this same opened
            // IDataAccess.
            SingleTransaction T = new SingleTransaction(data);
            T.Begin();

            try
            {
                ClinicBriefemrDAO dao = new ClinicBriefemrDAO(data);
                int result = func(data, dao);

                // Reached only after func returns, so a DAO call that throws never gets committed
                // here.
                T.Commit();

                return result;
            }
            catch (Exception ex)
            {
                T.Rollback();

                // Callers see a LogonException for any failure, database or not, with the original
                // exception kept as InnerException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public int Insert(ClinicBriefemrData entity)
        {
            // Passes null as the connection index, so these three writes use whatever connection
            // GetDataAccessByConnectionStringIndex gives for null; the DAO's int is returned
            // unchanged.
            return this.Common(null, (data, dao) => dao.Insert(entity));
        }

        public int Update(ClinicBriefemrData entity)
        {
            return this.Common(null, (data, dao) => dao.Update(entity));
        }

        public int Delete(string id)
        {
            return this.Common(null, (data, dao) => dao.Delete(id));
        }
        #endregion

        #region CustomRule
        /// <summary>
        /// Read path with no transaction: open, query through a new DAO, return its list; the
        /// result is obtained before the finally closes the connection.
        /// </summary>
        public EntityList<ClinicBriefemrData> GetAll()
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();

            try
            {
                ClinicBriefemrDAO dao = new ClinicBriefemrDAO(data);
                return dao.GetAll();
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
        /// Both filters are handed to the DAO unchanged with no null or empty check here, so the
        /// DAO alone decides what they match.
        /// </summary>
        public EntityList<ClinicBriefemrData> GetAll(string DiagnoseId, string Officeid )
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();

            try
            {
                ClinicBriefemrDAO dao = new ClinicBriefemrDAO(data);
                return dao.GetAll(DiagnoseId, Officeid);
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
        /// Returns the DAO's single result as is, including whatever the DAO yields when nothing
        /// matches.
        /// </summary>
        public ClinicBriefemrData GetByid(string DiagnoseId, string Officeid)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();

            try
            {
                ClinicBriefemrDAO dao = new ClinicBriefemrDAO(data);
                return dao.GetByid(DiagnoseId, Officeid);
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

        public EntityList<ClinicBriefemrData> GetHistoryEmr(string DiagnoseId, string Officeid)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();

            try
            {
                ClinicBriefemrDAO dao = new ClinicBriefemrDAO(data);
                return dao.GetHistoryEmr(DiagnoseId, Officeid);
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
        /// Same shape as GetHistoryEmr but keyed by RegisterId instead of DiagnoseId.
        /// </summary>
        public EntityList<ClinicBriefemrData> GetHistoryEmrByRegisterId(string RegisterId, string Officeid)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();

            try
            {
                ClinicBriefemrDAO dao = new ClinicBriefemrDAO(data);
                return dao.GetHistoryEmrByRegisterId(RegisterId, Officeid);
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

        public ClinicBriefemrData GetByDiagnoseIdOrRegisterID(string diagnoseID, string registerID)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();

            try
            {
                ClinicBriefemrDAO dao = new ClinicBriefemrDAO(data);
                return dao.GetByDiagnoseIdOrRegisterID(diagnoseID, registerID);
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
        /// Adds a patient name and a time range; sTime and eTime are non-nullable DateTime, so
        /// callers must always supply both bounds.
        /// </summary>
        public EntityList<ClinicBriefemrData> GetHistoryEmr(string DiagnoseId, string PName, string Officeid, DateTime sTime, DateTime eTime)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();

            try
            {
                ClinicBriefemrDAO dao = new ClinicBriefemrDAO(data);
                return dao.GetHistoryEmr(DiagnoseId, PName, Officeid, sTime, eTime);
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

        public EntityList<ClinicBriefemrData> GetDiagnosisProof(string DiagnoseID, string Registerid, string PatientName, DateTime StartTime, DateTime EndTime, string keshi)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();

            try
            {
                ClinicBriefemrDAO dao = new ClinicBriefemrDAO(data);
                return dao.GetDiagnosisProof(DiagnoseID, Registerid, PatientName, StartTime, EndTime, keshi);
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

        public EntityList<ClinicBriefemrData> GetDiagnosisProofByCard(string DiagnoseID, string keshi)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();

            try
            {
                ClinicBriefemrDAO dao = new ClinicBriefemrDAO(data);
                return dao.GetDiagnosisProofByCard(DiagnoseID, keshi);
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
        /// Writes through the DAO but does not use Common: no SingleTransaction is begun, so the
        /// DAO call runs directly on the opened connection and its int result is returned as is.
        /// </summary>
        public int SaveProof(string proofNotice, string emrID)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);
            data.Open();

            try
            {
                ClinicBriefemrDAO dao = new ClinicBriefemrDAO(data);
                return dao.SaveProof(proofNotice, emrID);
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
