/*
 * Wraps the disinfection-effect DAO so that each call opens its own connection, runs one DAO
 * operation and closes the connection in finally. The three find methods run without a
 * transaction. The delete, insert and update methods each begin a SingleTransaction, commit only
 * if the DAO call returns, and roll back otherwise. Every failure is rethrown as LogonException
 * with the original exception as its inner exception. insertEntity also numbers each row's
 * EFFECTID through the same connection before inserting.
 */
using System;
using System.Data;
using System.Collections;

using EntityData.His.ProvideService;
using EntityDAO.His.ProvideService;
using EntityDAO.His.Common;
using Sylatro.ExceptionManagement;
using Sylatro.Data;

namespace BusinessRules.His.ProvideService
{
    /// <summary>
    /// The class has no fields, so calls share no state and can be made in any order on any
    /// instance.
    /// </summary>
    public class PrsDesinfectioneFfectRules
    {
        /// <summary>
        /// 获取PrsDesinfectioneFfect所有数据
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllPrsDesinfectioneFfect()
        {
            // A fresh data access comes from the factory's shared instance on every call, so
            // nothing stays open between calls.
            IDataAccess _data = DataAccessFactory.instance.CreateDataAccess();
            _data.Open();

            try
            {
                PrsDesinfectioneFfectDAO _PrsDesinfectioneFfectDAO = new PrsDesinfectioneFfectDAO(_data);
                // Returning inside try still runs finally, so the connection is closed before the
                // caller receives the DataSet.
                return _PrsDesinfectioneFfectDAO.FindAllPrsDesinfectioneFfect();
            }
            catch (Exception ex)
            {
                // Only the exception type changes; the message is copied and the original stays
                // reachable through InnerException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                _data.Close();
            }
        }

        /// <summary>
        /// 获取PrsDesinfectioneFfect一条记录
        /// </summary>
        /// <param name="strKeyValue">查询条件</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess _data = DataAccessFactory.instance.CreateDataAccess();
            _data.Open();

            try
            {
                PrsDesinfectioneFfectDAO _PrsDesinfectioneFfectDAO = new PrsDesinfectioneFfectDAO(_data);

                // The key is passed to the DAO as a single object, and the DAO decides how it is
                // matched.
                return _PrsDesinfectioneFfectDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                _data.Close();
            }
        }

        /// <summary>
        /// 获取PrsDesinfectioneFfect一条记录
        /// </summary>
        /// <param name="strKeyValue">查询条件</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList strKeyValue)
        {
            // C# picks this overload over the object one whenever the argument's static type is
            // ArrayList, so a list of key values reaches the DAO as a list.
            IDataAccess _data = DataAccessFactory.instance.CreateDataAccess();
            _data.Open();

            try
            {
                PrsDesinfectioneFfectDAO _PrsDesinfectioneFfectDAO = new PrsDesinfectioneFfectDAO(_data);
                return _PrsDesinfectioneFfectDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                _data.Close();
            }
        }

        /// <summary>
        /// deletePrsDesinfectioneFfectEntity
        /// </summary>
        /// <param name="entityData">删除数据(DataSet)</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess _data = DataAccessFactory.instance.CreateDataAccess();
            _data.Open();
            // The delete runs in a single transaction, so rows in the DataSet are either all
            // removed or none are.
            SingleTransaction _tran = new SingleTransaction(_data);
            // The transaction is begun only after Open, because it is created on the already
            // opened connection.
            _tran.Begin();

            try
            {
                PrsDesinfectioneFfectDAO _PrsDesinfectioneFfectDAO = new PrsDesinfectioneFfectDAO(_data);
                _PrsDesinfectioneFfectDAO.deleteEntity(entityData);
                _tran.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before the rethrow and before finally closes the connection, so
                // the work ends undone rather than left pending.
                _tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                _data.Close();
            }
        }

        /// <summary>
        /// deletePrsDesinfectioneFfectByPrimaryKey
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            IDataAccess _data = DataAccessFactory.instance.CreateDataAccess();
            _data.Open();
            SingleTransaction _tran = new SingleTransaction(_data);
            // Deleting by key uses the same commit-or-rollback pattern, so a failure changes no
            // rows.
            _tran.Begin();

            try
            {
                PrsDesinfectioneFfectDAO _PrsDesinfectioneFfectDAO = new PrsDesinfectioneFfectDAO(_data);
                _PrsDesinfectioneFfectDAO.DeleteByPrimaryKey(strKeyValue);
                _tran.Commit();
            }
            catch (Exception ex)
            {
                _tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                _data.Close();
            }
        }

        /// <param name="entityData">新增数据(DataSet)</param>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess _data = DataAccessFactory.instance.CreateDataAccess();
            _data.Open();
            SingleTransaction _tran = new SingleTransaction(_data);
            _tran.Begin();

            try
            {
                PrsDesinfectioneFfectDAO _PrsDesinfectioneFfectDAO = new PrsDesinfectioneFfectDAO(_data);
                // Only Tables[0] is numbered and inserted. Each row gets MaxSerialNo's result
                // padded on the left with '0' to four characters, so "7" becomes "0007". A value
                // that is already four or more characters long is kept unchanged, because PadLeft
                // never truncates. An empty table skips numbering, and insertEntity is still
                // called.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                //记录编号
                    dr["EFFECTID"] = MaxSerialNo.GetMaxSerialNo(_data, "PRS_DESINFECTIONEFFECT").PadLeft(4,'0');
                
                }
                // The insert commits together with the numbering; on failure both are rolled back,
                // which depends on MaxSerialNo writing through _data.
                _PrsDesinfectioneFfectDAO.insertEntity(entityData);
                // Commit is reached only when both the numbering and the insert succeeded.
                _tran.Commit();
            }
            catch (Exception ex)
            {
                _tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Closing in finally releases the connection on success, on rollback and on a
                // failed commit alike.
                _data.Close();
            }
        }

        /// <summary>
        /// updatePrsDesinfectioneFfectEntity
        /// </summary>
        /// <param name="entityData">更新条件(DataSet)</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess _data = DataAccessFactory.instance.CreateDataAccess();
            _data.Open();
            SingleTransaction _tran = new SingleTransaction(_data);
            _tran.Begin();

            try
            {
                PrsDesinfectioneFfectDAO _PrsDesinfectioneFfectDAO = new PrsDesinfectioneFfectDAO(_data);
                // The whole DataSet is handed to the DAO in one call, so every update it issues
                // shares this transaction.
                _PrsDesinfectioneFfectDAO.updateEntity(entityData);
                _tran.Commit();
            }
            catch (Exception ex)
            {
                _tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                _data.Close();
            }
        }

    }
}
