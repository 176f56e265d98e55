/*
 * Wraps the disinfect-type data-access object with connection and transaction handling. Every
 * method gets a new connection from the factory, opens it, and closes it in finally. Insert,
 * update and delete run their DAO call inside one transaction: it is committed on success and
 * rolled back on any exception. That exception is rethrown as a LogonException with the original
 * kept as the inner exception. The read methods use no transaction. Before the insert, each newly
 * added row is given a padded serial key.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Operation;

namespace BusinessRules.His.Operation
{


    /// <summary>
    /// Holds no state: every method opens and closes its own connection, so one instance can serve
    /// any number of calls.
    /// </summary>
    public class DisinfectTypeRules
    {
        public DisinfectTypeRules()
        {
        }
        /// <summary>
        /// 新增数据
        /// </summary>
        /// <param name="entityData">要新增的数据</param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            IDataAccess DB = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            DB.Open();
            // The transaction is bound to this connection, so the serial-number lookups and the
            // DAO insert below all run inside it.
            SingleTransaction DBTransaction = new SingleTransaction(DB);
            DBTransaction.Begin();
            try
            {
                EntityDAO.His.Operation.DisinfectTypeDAO DisinfectTypeDAO = new DisinfectTypeDAO(DB);
                foreach (System.Data.DataRow row in entityData.Tables[0].Rows)
                {
                    // Only rows in the Added state get a key here; modified or unchanged rows in
                    // the same set keep the key they already have.
                    if (row.RowState == DataRowState.Added)
                    {
                        // One lookup per added row, keyed by the table name, so three added rows
                        // mean three lookups on the open connection.
                        string strSerialNo = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(DB, "O_DISINFECTTYPE");
                        // Left-pads with zeros to five characters: a value of 42 becomes 00042,
                        // and a value already five or more characters long is left unchanged.
                        strSerialNo = strSerialNo.PadLeft(5, '0');
                        row["DISINFECTTYPENO"] = strSerialNo;
                    }
                }
                // The whole set goes to the DAO, not only the rows that were just numbered.
                DisinfectTypeDAO.insertEntity(entityData);
                DBTransaction.Commit();
            }
            catch(Exception ex)
            {
                // Any failure, including one thrown by Commit, lands here. The rollback runs
                // first, and the caller then sees a LogonException carrying the original message
                // and inner exception.
                DBTransaction.Rollback();
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                // Runs both on success and after the rethrow, so the connection is released either
                // way.
                DB.Close();
            }
        }	
        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="entityData">要修改的数据</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            IDataAccess DB = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            DB.Open();
            SingleTransaction DBTransaction = new SingleTransaction(DB);
            DBTransaction.Begin();
            try
            {
                EntityDAO.His.Operation.DisinfectTypeDAO DisinfectTypeDAO = new DisinfectTypeDAO(DB);
                // The DAO call is the only work inside the transaction; there is no key assignment
                // as in insertEntity.
                DisinfectTypeDAO.updateEntity(entityData);
                DBTransaction.Commit();
            }
            catch(Exception ex)
            {
                DBTransaction.Rollback();
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                DB.Close();
            }
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="entityData">要删除的数据</param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            IDataAccess DB = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            DB.Open();
            SingleTransaction DBTransaction = new SingleTransaction(DB);
            DBTransaction.Begin();
            try
            {
                EntityDAO.His.Operation.DisinfectTypeDAO DisinfectTypeDAO = new DisinfectTypeDAO(DB);
                // The whole set is handed to the DAO under the same commit-or-rollback wrapper as
                // insert and update.
                DisinfectTypeDAO.deleteEntity(entityData);
                DBTransaction.Commit();
            }
            catch(Exception ex)
            {
                DBTransaction.Rollback();
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                DB.Close();
            }
        }
        /// <summary>
        /// 根据表的主键查询表内容
        /// </summary>
        /// <param name="KeyValue">表的主键值</param>
        /// <returns>要查询的数据，以DataSet形式返回</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess DB = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            DB.Open();
            // Reads open no transaction; the connection is still closed in finally even though the
            // return happens inside try.
            try
            {
                DisinfectTypeDAO DAO = new DisinfectTypeDAO(DB);
                return DAO.FindByPrimaryKey(strKeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                DB.Close();
            }
        }
        /// <summary>
        /// 根据表的主键查询表内容
        /// </summary>
        /// <param name="KeyValue">表的主键值</param>
        /// <returns>要查询的数据，以DataSet形式返回</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // Chosen over the object overload whenever the argument's static type is ArrayList;
            // the list is passed to the DAO unchanged.
            IDataAccess DB = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            DB.Open();
            try
            {
                DisinfectTypeDAO DAO = new DisinfectTypeDAO(DB);
                return DAO.FindByPrimaryKey(KeyValue);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                DB.Close();
            }
        }
        /// <summary>
        /// 查询表中所有数据
        /// </summary>
        /// <returns>要查询的数据，以DataSet形式返回</returns>
        public DataSet FindAll()
        {
            IDataAccess DB = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            DB.Open();
            try
            {
                DisinfectTypeDAO DAO = new DisinfectTypeDAO(DB);
                // Same read pattern as the key lookups; any exception is wrapped in LogonException
                // like the writes.
                return DAO.FindAll();
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                DB.Close();
            }
        }
    }
}
