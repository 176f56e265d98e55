/*
 * Wraps ClinicDiagEnregisterDAO for clinic diagnosis registrations. Each method opens a fresh
 * connection from DataAccessFactory, hands its argument to one DAO call, and closes the connection
 * in finally. Insert, update and delete run inside a SingleTransaction that commits on success and
 * rolls back on any exception. The lookups by single key, composite key, diagnose id and register
 * id open no transaction. Failures inside the try are rethrown as LogonException with the original
 * message and inner exception, and no state is held between calls.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.ClinicDoctor;

namespace BusinessRules.His.ClinicDoctor
{
    /// <summary>
    /// ClinicDiagEnregisterRules 的摘要说明。
    /// </summary>
    public class ClinicDiagEnregisterRules
    {
        public ClinicDiagEnregisterRules()
        {

        }
        /// <summary>
        /// 保存一个实体对象
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // Open and Begin come before the try, so their failures reach the caller as thrown,
            // not as LogonException.
            IDataAccess pAccess = DataAccessFactory.instance.CreateDataAccess();
            pAccess.Open();

            SingleTransaction s = new SingleTransaction(pAccess);

            s.Begin();

            try
            {
                ClinicDiagEnregisterDAO dao = new ClinicDiagEnregisterDAO(pAccess);

                // The whole DataSet is written by one DAO call on pAccess, so a failure anywhere
                // in it rolls back every row this call changed.
                dao.insertEntity(entityData);
                s.Commit();
            }
            catch (Exception ex)
            {
                s.Rollback();

                // The wrapper keeps ex.Message as its own message and ex as the inner exception,
                // so the original cause stays reachable.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                pAccess.Close();
            }
        }
        /// <summary>
        /// 修改一个实体对象
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess pAccess = DataAccessFactory.instance.CreateDataAccess();
            pAccess.Open();

            SingleTransaction s = new SingleTransaction(pAccess);

            s.Begin();

            try
            {
                ClinicDiagEnregisterDAO dao = new ClinicDiagEnregisterDAO(pAccess);

                // Same transaction pattern as insertEntity: one DAO call, then commit, or rollback
                // on failure.
                dao.updateEntity(entityData);
                s.Commit();
            }
            catch (Exception ex)
            {
                s.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                pAccess.Close();
            }
        }
        /// <summary>
        ///  删除一个实体对象
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess pAccess = DataAccessFactory.instance.CreateDataAccess();
            pAccess.Open();

            SingleTransaction s = new SingleTransaction(pAccess);

            s.Begin();

            try
            {
                ClinicDiagEnregisterDAO dao = new ClinicDiagEnregisterDAO(pAccess);

                // Deletes follow the same rule: the transaction commits only if the DAO call
                // returns normally.
                dao.deleteEntity(entityData);
                s.Commit();
            }
            catch (Exception ex)
            {
                s.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                pAccess.Close();
            }
        }
        /// <summary>
        /// 通过关键字查询一个成员对象
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess pAccess = DataAccessFactory.instance.CreateDataAccess();
            pAccess.Open();
            try
            {
                ClinicDiagEnregisterDAO dao = new ClinicDiagEnregisterDAO(pAccess);

                // The returned DataSet is held in memory and stays usable after finally closes the
                // connection.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                pAccess.Close();
            }
        }
        /// <summary>
        /// 复合主键查询成员对象
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess pAccess = DataAccessFactory.instance.CreateDataAccess();
            pAccess.Open();
            try
            {
                ClinicDiagEnregisterDAO dao = new ClinicDiagEnregisterDAO(pAccess);

                // Composite-key overload. The list's key parts go to the DAO as given.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                pAccess.Close();
            }
        }
        /// <summary>
        /// 通过诊断ID查寻诊断信息
        /// </summary>
        /// <param name="diagnoseId">诊断ID</param>
        public DataSet FindClinicDiagInfoByDiagnoseId(string diagnoseId)
        {
            IDataAccess pAccess = DataAccessFactory.instance.CreateDataAccess();
            pAccess.Open();

            try
            {
                ClinicDiagEnregisterDAO dao = new ClinicDiagEnregisterDAO(pAccess);

                // Lookup by diagnose id. Nothing is written, so no transaction is opened.
                return dao.FindClinicDiagInfoByDiagnoseId(diagnoseId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                pAccess.Close();
            }
        }
        /// <summary>
        /// 通过注册ID查询诊断信息
        /// </summary>
        /// <param name="registerId">登记ID</param>
        public DataSet FindClinicDiagInfoByRegisterId(string registerId)
        {
            IDataAccess pAccess = DataAccessFactory.instance.CreateDataAccess();
            pAccess.Open();

            try
            {
                ClinicDiagEnregisterDAO dao = new ClinicDiagEnregisterDAO(pAccess);

                // Same shape as the diagnose-id lookup, keyed on the register id instead.
                return dao.FindClinicDiagInfoByRegisterId(registerId);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                pAccess.Close();
            }
        }
    }
}
