/*
 * Forwards DataSet writes and key lookups to InhosPersonPayReportDetialsDAO, giving each call its
 * own connection from the factory that is closed in finally. Inserts, updates and deletes run
 * inside a SingleTransaction on that connection, which commits after the DAO returns or rolls back
 * on any exception before it is rethrown as LogonException. Lookups skip the transaction but wrap
 * errors the same way.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Inpatient;

namespace BusinessRules.His.Inpatient
{
    /// <summary>
    /// InhosPersonPayReportDetialsRules 的摘要说明。
    /// </summary>
    public class InhosPersonPayReportDetialsRules
    {
        public InhosPersonPayReportDetialsRules()
        {
        }

        /// <summary>
        /// 保存到数据库中
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // A new access is made per call, so no two methods here share one transaction.
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            // Open and the Begin below are outside the try, so failures there reach the caller as
            // the original exception and no Close is made for them.
            currentAccess.Open();

            SingleTransaction currentTransaction = new SingleTransaction(currentAccess);
            currentTransaction.Begin();

            try
            {
                InhosPersonPayReportDetialsDAO dao = new InhosPersonPayReportDetialsDAO(currentAccess);

                dao.insertEntity(entityData);

                // Commit is inside the try, so a failing commit also leads to Rollback and a
                // LogonException.
                currentTransaction.Commit();

            }
            catch (Exception ex)
            {
                currentTransaction.Rollback();

                // ex stays as the inner exception, so the database error is still reachable.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentAccess.Close();
            }

        }

        /// <summary>
        /// 更新到数据库中
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();
            currentAccess.Open();

            SingleTransaction currentTransaction = new SingleTransaction(currentAccess);
            currentTransaction.Begin();

            try
            {
                // The whole DataSet goes to the DAO's update in one call, and its effect through
                // this access is committed or rolled back as one.
                InhosPersonPayReportDetialsDAO dao = new InhosPersonPayReportDetialsDAO(currentAccess);
                dao.updateEntity(entityData);

                currentTransaction.Commit();

            }
            catch (Exception ex)
            {
                currentTransaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentAccess.Close();
            }
        }

        /// <summary>
        /// 删除从数据库中
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            currentAccess.Open();

            SingleTransaction currentTransaction = new SingleTransaction(currentAccess);
            currentTransaction.Begin();

            try
            {
                // Delete uses the same transaction steps; a failure undoes what the DAO did
                // through this access.
                InhosPersonPayReportDetialsDAO dao = new InhosPersonPayReportDetialsDAO(currentAccess);
                dao.deleteEntity(entityData);

                currentTransaction.Commit();

            }
            catch (Exception ex)
            {
                currentTransaction.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                currentAccess.Close();
            }
        }

        /// <summary>
        /// 通过主键查找数据库
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            currentAccess.Open();

            try
            {

                InhosPersonPayReportDetialsDAO dao = new InhosPersonPayReportDetialsDAO(currentAccess);

                // The result is taken before finally closes the connection, and the DataSet stays
                // usable afterwards.
                return dao.FindByPrimaryKey(strKeyValue);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {

                currentAccess.Close();
            }
        }

        /// <summary>
        /// 通过主键查找数据库
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess currentAccess = DataAccessFactory.instance.CreateDataAccess();

            currentAccess.Open();

            try
            {

                // Overload for keys of several values, passed through as the same ArrayList.
                InhosPersonPayReportDetialsDAO dao = new InhosPersonPayReportDetialsDAO(currentAccess);

                return dao.FindByPrimaryKey(KeyValue);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {

                currentAccess.Close();
            }
        }

    }
}
