/*
 * Business layer for role data privilege records. Each method opens its own connection, builds a
 * RoleDataPrivDAO, makes one DAO call and closes the connection in finally. Writes run inside a
 * SingleTransaction. Unlike LeechdomPackRules and MedUnitRules, insertEntity calls the DAO's
 * insertEntity directly and generates no keys. Reads can look up by one key, by a list of keys, or
 * by role through FindARoleDataPriv.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// Stateless wrapper; separate calls share no connection or transaction.
    /// </summary>
    public class RoleDataPrivRules
    {
        public RoleDataPrivRules()
        {
        }

        /// <summary>
        /// Rows are handed to the DAO's insertEntity as supplied, with no serial numbers or padding
        /// applied here.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            SingleTransaction st = new SingleTransaction(idac);
            // Begin runs before the try, so only a transaction that has started can be rolled back
            // below.
            st.Begin();
            try
            {
                RoleDataPrivDAO dao = new RoleDataPrivDAO(idac);
                dao.insertEntity(entityData);
                st.Commit();
            }
            catch (Exception ex)
            {
                // Undoes the insert before the exception is rethrown as LogonException.
                st.Rollback();
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                // Releases the connection after either commit or rollback.
                idac.Close();
            }

        }

        /// <summary>
        /// The whole DataSet is saved through the DAO in one transaction, committed only if the DAO
        /// call returns.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            SingleTransaction st = new SingleTransaction(idac);
            st.Begin();
            try
            {
                RoleDataPrivDAO dao = new RoleDataPrivDAO(idac);
                dao.updateEntity(entityData);
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// Deletes through the DAO in one transaction; on failure, none of the rows' deletions are
        /// committed here.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            SingleTransaction st = new SingleTransaction(idac);
            st.Begin();
            try
            {
                RoleDataPrivDAO dao = new RoleDataPrivDAO(idac);
                dao.deleteEntity(entityData);
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// Single-key lookup; the key is passed as an object, with no conversion.
        /// </summary>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                RoleDataPrivDAO dao = new RoleDataPrivDAO(idac);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// ArrayList overload, forwarded to the DAO's matching FindByPrimaryKey.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                RoleDataPrivDAO dao = new RoleDataPrivDAO(idac);
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                idac.Close();
            }

        }

        /// <summary>
        /// Finds privilege data for one role; roleID is passed to the DAO as an object, and no
        /// transaction is opened.
        /// </summary>
        public DataSet FindARoleDataPriv(object roleID)
        {

            IDataAccess idac = DataAccessFactory.instance.CreateDataAccess();
            idac.Open();
            try
            {
                RoleDataPrivDAO dao = new RoleDataPrivDAO(idac);
                return dao.FindARoleDataPriv(roleID);
            }
            catch (Exception ex)
            {
                // Lookup failures reach callers only as LogonException, with the original
                // exception inside.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                idac.Close();
            }

        }

    }
}
