/*
 * Runs each MethodsDAO call on its own connection, which is created through
 * DataAccessFactory.instance, opened at the start and closed in finally, so the class keeps no
 * state. The bulk DataSet insert, update and delete, along with DeleteAMethod for a single mid,
 * each run inside a SingleTransaction that commits on success, rolls back on any exception and
 * rethrows it as LogonException wrapping the original. insertEntity assigns no serials: rows reach
 * the DAO with whatever key values the caller set. The lookups, FindByPrimaryKey in two overloads
 * and GetAllMethods, run without a transaction.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// 项目列表
    /// </summary>
    public class MethodsRules
    {
        #region EntityCRUD
        public MethodsRules()
        { }

        public void insertEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            // The transaction wraps the same IDataAccess passed to MethodsDAO, so every DAO write
            // below is part of it.
            SingleTransaction transaction = new SingleTransaction(data);

            transaction.Begin();

            try
            {
                MethodsDAO dao = new MethodsDAO(data);
                // Unlike the serial-stamping inserts elsewhere in this namespace, the DataSet goes
                // to the DAO unchanged, so the caller must already have filled the key columns.
                dao.insertEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // Rollback precedes the rethrow so a failed batch leaves no partial rows behind.
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs whether the commit or the rethrow ended the try, so the connection is
                // always released once opened.
                data.Close();
            }
        }

        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction transaction = new SingleTransaction(data);

            transaction.Begin();

            try
            {
                MethodsDAO dao = new MethodsDAO(data);
                dao.updateEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction transaction = new SingleTransaction(data);

            transaction.Begin();

            try
            {
                MethodsDAO dao = new MethodsDAO(data);
                dao.deleteEntity(entityData);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// Deletes by a single mid string instead of a DataSet. The value is forwarded unchecked,
        /// and the DAO call gets its own transaction that commits or rolls back like the other
        /// writes.
        /// </summary>
        public void DeleteAMethod(string mid)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction transaction = new SingleTransaction(data);

            transaction.Begin();
            try
            {
                MethodsDAO dao = new MethodsDAO(data);
                dao.DeleteAMethod(mid);
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Chosen when the argument's static type is not ArrayList; the key is passed through
        /// unchanged.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)//条件主键查询
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MethodsDAO dao = new MethodsDAO(data);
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
        /// Chosen for arguments statically typed as ArrayList; the list is forwarded as is.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)//主键查询
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MethodsDAO dao = new MethodsDAO(data);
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
        #endregion

        /// <summary>
        /// Returns the DAO's DataSet after finally has closed the connection, which works because a
        /// DataSet keeps its rows in memory.
        /// </summary>
        public DataSet GetAllMethods()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MethodsDAO method = new MethodsDAO(data);
                return method.GetAllMethods();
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

    }
}
