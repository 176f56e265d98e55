/*
 * Wraps the charge type data-access object in a business-rule layer where every call opens its own
 * data access, does its work and closes it again. Writes (insert, update, delete) run inside a
 * SingleTransaction that commits on success and rolls back on any exception. Reads skip the
 * transaction. Every method rethrows failures as LogonException, keeping the original message and
 * exception. No state is shared between calls, so the methods can be called in any order.
 */
using System;
using System.Collections;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// Has no fields. Each method builds a fresh IDataAccess from DataAccessFactory.instance and a
    /// new ChargeTypeDAO bound to it, so nothing carries over between calls.
    /// </summary>
    public class ChargeTypeRules
    {
        public ChargeTypeRules()
        {

        }

        #region ChargeTypeSetpublicMethod

        /// <summary>
        /// Opens the connection, begins the transaction, then hands the whole DataSet to the DAO in
        /// one call. Commit happens only if the DAO returns normally.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            // The data access is opened before the SingleTransaction is created and begun, because
            // the transaction is built on that open object.
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                EntityDAO.His.Common.ChargeTypeDAO dao = new EntityDAO.His.Common.ChargeTypeDAO(data);

                dao.insertEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before the rethrow, so a failed insert leaves none of its
                // DataSet's changes committed on this connection.
                trans.Rollback();
                // Callers see a LogonException whatever actually failed. The real exception stays
                // reachable as the inner exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after a commit and after a rollback-and-rethrow alike, so the connection is
                // closed on both paths.
                data.Close();
            }

        }

        /// <summary>
        /// Same open, begin, DAO call, commit or rollback sequence as insertEntity, but calling the
        /// DAO's update.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {

            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                EntityDAO.His.Common.ChargeTypeDAO dao = new EntityDAO.His.Common.ChargeTypeDAO(data);

                dao.updateEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }

        }


        /// <summary>
        /// Same transactional pattern as insertEntity, with the DataSet passed to the DAO's delete.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                EntityDAO.His.Common.ChargeTypeDAO dao = new EntityDAO.His.Common.ChargeTypeDAO(data);

                dao.deleteEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }

        }


        /// <summary>
        /// Reads run without a transaction. The key object goes to the DAO unchanged, and the DAO's
        /// DataSet is returned as is.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Common.ChargeTypeDAO dao = new EntityDAO.His.Common.ChargeTypeDAO(data);

                return dao.FindByPrimaryKey(strKeyValue);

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
        /// List overload: the ArrayList goes unchanged to the DAO's matching overload.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Common.ChargeTypeDAO dao = new EntityDAO.His.Common.ChargeTypeDAO(data);

                return dao.FindByPrimaryKey(KeyValue);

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
        /// 查询所有的收费类别
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                // The DataSet is returned from inside try, and the finally block still closes the
                // connection after the return value is taken.
                EntityDAO.His.Common.ChargeTypeDAO dao = new EntityDAO.His.Common.ChargeTypeDAO(data);
                return dao.FindAll();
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
        /// Returns the DAO's string as is. What comes back for an unknown or empty name is decided
        /// by the DAO.
        /// </summary>
        public string FindIDByName(string ChargeType)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                EntityDAO.His.Common.ChargeTypeDAO dao = new EntityDAO.His.Common.ChargeTypeDAO(data);

                return dao.FindIDByName(ChargeType);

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
