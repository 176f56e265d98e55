/*
 * Thin business-rule layer over FixedDataTableDAO. Each public method creates a fresh data access,
 * hands the DataSet or key straight to the DAO, and closes the connection in finally. Insert,
 * update and delete each run in their own SingleTransaction, which is committed on success and
 * rolled back on failure; lookups use no transaction. Any exception is rethrown as LogonException
 * with the original kept as its inner exception. Insert adds no keys or other values of its own.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.PatientCase.ReportCommon
{
    /// <summary>
    /// FixedDataTableRules 的摘要说明
    /// </summary>
    public class FixedDataTableRules
    {
        /// <summary>
        /// Holds no fields; every method creates and closes its own connection.
        /// </summary>
        public FixedDataTableRules()
        {
        }

        /// <summary>
        /// 插入
        /// </summary>
        public void insertEntity(System.Data.DataSet entityData)
        {
            IDataAccess m_objIDataAccess;
            m_objIDataAccess = DataAccessFactory.instance.CreateDataAccess();
            m_objIDataAccess.Open();

            Sylatro.Data.SingleTransaction trans = new Sylatro.Data.SingleTransaction(m_objIDataAccess);
            trans.Begin();

            try
            {
                EntityDAO.His.PatientCase.ReportCommon.FixedDataTableDAO dao = new EntityDAO.His.PatientCase.ReportCommon.FixedDataTableDAO(m_objIDataAccess);
                // The rows are inserted exactly as given, then committed.
                dao.insertEntity(entityData);
                trans.Commit();
            }
            catch(Exception exp)
            {
                trans.Rollback();
                throw new LogonException(exp.Message,exp);
            }
            finally
            {
                m_objIDataAccess.Close();
            }

        }


        /// <summary>
        /// 修改
        /// </summary>
        public void updateEntity(System.Data.DataSet entityData)
        {
            IDataAccess m_objIDataAccess;
            m_objIDataAccess=DataAccessFactory.instance.CreateDataAccess();
            m_objIDataAccess.Open();

            Sylatro.Data.SingleTransaction trans=new Sylatro.Data.SingleTransaction(m_objIDataAccess);
            trans.Begin();

            try
            {
                EntityDAO.His.PatientCase.ReportCommon.FixedDataTableDAO dao = new EntityDAO.His.PatientCase.ReportCommon.FixedDataTableDAO(m_objIDataAccess);
                
                // The rows are saved as given in one transaction.
                dao.updateEntity(entityData);
                trans.Commit();
            }
            catch(Exception exp)
            {
                trans.Rollback();
                throw new LogonException(exp.Message,exp);
            }
            finally
            {
                m_objIDataAccess.Close();
            }

        }


        /// <summary>
        /// 删除
        /// </summary>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            IDataAccess m_objIDataAccess;
            m_objIDataAccess=DataAccessFactory.instance.CreateDataAccess();
            m_objIDataAccess.Open();

            Sylatro.Data.SingleTransaction trans=new Sylatro.Data.SingleTransaction(m_objIDataAccess);
            trans.Begin();

            try
            {
                EntityDAO.His.PatientCase.ReportCommon.FixedDataTableDAO dao = new EntityDAO.His.PatientCase.ReportCommon.FixedDataTableDAO(m_objIDataAccess);
                
                // Deletes the given rows; a failure rolls back every row in the call.
                dao.deleteEntity(entityData);
                trans.Commit();
            }
            catch(Exception exp)
            {
                trans.Rollback();
                throw new LogonException(exp.Message,exp);
            }
            finally
            {
                m_objIDataAccess.Close();
            }
        }


        /// <summary>
        /// 按主键查找
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess m_objIDataAccess;
            m_objIDataAccess=DataAccessFactory.instance.CreateDataAccess();
            m_objIDataAccess.Open();

            try
            {
                EntityDAO.His.PatientCase.ReportCommon.FixedDataTableDAO dao = new EntityDAO.His.PatientCase.ReportCommon.FixedDataTableDAO(m_objIDataAccess);

                // Read-only lookup by a single key, with no transaction.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }
            finally
            {
                m_objIDataAccess.Close();
            }
        }

        /// <summary>
        /// 按主键查找
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess m_objIDataAccess;
            m_objIDataAccess=DataAccessFactory.instance.CreateDataAccess();
            m_objIDataAccess.Open();
            try
            {
                EntityDAO.His.PatientCase.ReportCommon.FixedDataTableDAO dao = new EntityDAO.His.PatientCase.ReportCommon.FixedDataTableDAO(m_objIDataAccess);

                // Overload taking a list of key values, passed unchanged to the DAO.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch(Exception exp)
            {
                throw new LogonException(exp.Message,exp);
            }
            finally
            {
                m_objIDataAccess.Close();
            }
        }
    }
}
