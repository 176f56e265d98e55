/*
 * Records inpatient audit entries and reads them back. Each public method opens its own data
 * access from the shared factory and closes it in a finally block. The write methods build the
 * audit DAO, and when needed the patient information and inpatient record DAOs, on that one
 * connection inside a single transaction, so the audit change and the related updates commit or
 * roll back together. Reads skip the transaction. Every failure is rethrown as LogonException,
 * carrying the original message and the caught exception as its inner exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sylatro.Data;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Inpatient;
using EntityDAO.His.Common;

namespace BusinessRules.His.Inpatient
{
    /// <summary>
    /// 住院审核服务
    /// </summary>
    public class InhosAuditingRules
    {
        public InhosAuditingRules() { }

        /// <summary>
        /// All three DataSets are written by DAOs that share one data access, in this order: audit
        /// insert, patient info update, inpatient record audit update. A failure at any step rolls
        /// back the steps before it.
        /// </summary>
        public void insertEntity(DataSet entityData, DataSet patientInfoData, DataSet inHosRecordData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                InhosAuditingDAO inhos_audit_dao = new InhosAuditingDAO(data);
                inhos_audit_dao.insertEntity(entityData);

                PatientInfoDAO pinfo_dao = new PatientInfoDAO(data);
                pinfo_dao.updateEntity(patientInfoData);

                InHosRecordDAO inhos_record_dao = new InHosRecordDAO(data);
                inhos_record_dao.updateAuditingEntity(inHosRecordData);


                // Commit is reached only when all three DAO calls return without throwing.
                // Otherwise the catch block rolls back everything done so far.
                tran.Commit();
            }
            catch (Exception e)
            {
                // Rollback runs before the exception is wrapped, so the finally block closes a
                // connection that has no pending changes.
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// The audit entry is always updated. When status is false, patientInfoData and
        /// inHosRecordData are never read, so a caller may pass null for them in that case.
        /// </summary>
        public void updateEntity(DataSet entityData, DataSet patientInfoData, DataSet inHosRecordData, bool status)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                InhosAuditingDAO inhos_audit_dao = new InhosAuditingDAO(data);
                inhos_audit_dao.updateEntity(entityData);

                if (status)
                {
                    PatientInfoDAO pinfo_dao = new PatientInfoDAO(data);
                    pinfo_dao.updateEntity(patientInfoData);

                    InHosRecordDAO inhos_record_dao = new InHosRecordDAO(data);
                    inhos_record_dao.updateAuditingEntity(inHosRecordData);
                }

                tran.Commit();
            }
            catch (Exception e)
            {
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Deletes through the audit DAO alone, inside a transaction. Patient info and inpatient
        /// records are left as they are.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                InhosAuditingDAO inhos_audit_dao = new InhosAuditingDAO(data);
                inhos_audit_dao.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception e)
            {
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Read-only lookup with no transaction. The finally block closes the connection after the
        /// DAO result has been obtained but before the caller receives it.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                InhosAuditingDAO  dao = new InhosAuditingDAO(data);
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
        /// Overload keyed by the pair INHOSID and INHOSTIMES, both passed unchanged to the DAO.
        /// </summary>
        public DataSet FindByPrimaryKey(string INHOSID, string INHOSTIMES)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                InhosAuditingDAO dao = new InhosAuditingDAO(data);
                return dao.FindByPrimaryKey(INHOSID, INHOSTIMES);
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
        /// Same open, query and close pattern as the key lookups, filtered only by INHOSID.
        /// </summary>
        public DataSet FindMostAduiting(string INHOSID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                InhosAuditingDAO dao = new InhosAuditingDAO(data);
                return dao.FindMostAduiting(INHOSID);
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
        /// Both bounds are handed to the DAO as given, and no check is made that starttime precedes
        /// endtime.
        /// </summary>
        public DataSet FindInhosnohelist(DateTime starttime, DateTime endtime)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                InhosAuditingDAO dao = new InhosAuditingDAO(data);
                return dao.FindInhosnohelist(starttime, endtime);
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
 
    }
}
