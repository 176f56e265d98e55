/*
 * Provides create, update, delete and lookup operations for disinfect units by passing each call
 * through to DisinfectUnitDAO. Each public method opens its own connection from DataAccessFactory,
 * builds a new DAO on it and closes it in a finally block, so no connection or state carries over
 * between calls. Insert, update and delete run inside a SingleTransaction that is committed when
 * the DAO returns and rolled back on any exception. The lookups run without a transaction. Any
 * caught exception is rethrown as LogonException, keeping the original message and inner
 * exception, and insert first fills in the DISINFECTUNITNO key of new rows.
 */
using System;
using System.Data;  
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Operation;
using EntityDAO.His.Common;
using System.Collections;

namespace BusinessRules.His.Operation
{
    public class DisinfectUnitRules
    {
        public DisinfectUnitRules()
        {
        }

        /// <summary>
        /// 插入新数据。
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // A fresh connection for this call only. The DAO below is built on the same object, so
            // the serial-number lookups and its writes all run inside the transaction begun on it.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction transaction = null;
            transaction = new SingleTransaction(dataAccess);

            // Begin sits outside the try, so the catch and its rollback cover only failures from
            // key assignment, the DAO call and Commit.
            transaction.Begin();
            try
            {
                DisinfectUnitDAO dao = new DisinfectUnitDAO(dataAccess);

                //主键
                foreach (DataRow newRow in entityData.Tables[0].Rows)
                {
                    // Only rows in the Added state get a generated key, and modified or unchanged
                    // rows keep their DISINFECTUNITNO. If the table is empty the loop is skipped
                    // and the DAO is still called.
                    if (newRow.RowState == DataRowState.Added)
                    {
                        // One serial number is fetched for each added row, on the same connection
                        // and transaction. Every fetch happens before dao.insertEntity writes any
                        // row.
                        string maxSerialNo = MaxSerialNo.GetMaxSerialNo(dataAccess, "O_DISINFECTUNIT");

                        // 主键自动生成规则
                        maxSerialNo = maxSerialNo.PadLeft(5, '0');

                        // PadLeft only pads up to five characters, so "37" is stored as "00037",
                        // while a value like "123456" is stored unchanged.
                        newRow["DISINFECTUNITNO"] = maxSerialNo;
                    }
                }

                dao.insertEntity(entityData);

                // Commit comes only after the DAO call returns, so the generated keys and the
                // inserted rows are kept or discarded together.
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                // The transaction is already rolled back when the wrapped exception leaves, and
                // the finally still closes the connection after this throw.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            // Follows the same connection and transaction pattern as insertEntity but assigns no
            // keys, so the DataSet goes to the DAO unchanged.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction transaction = null;
            transaction = new SingleTransaction(dataAccess);

            transaction.Begin();
            try
            {
                DisinfectUnitDAO dao = new DisinfectUnitDAO(dataAccess);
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
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            // Follows the same pattern again, with rollback on any failure during the DAO delete
            // or Commit.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();

            SingleTransaction transaction = null;
            transaction = new SingleTransaction(dataAccess);

            transaction.Begin();

            try
            {
                DisinfectUnitDAO dao = new DisinfectUnitDAO(dataAccess);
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
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据主键查询
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // This is a read with no transaction. The DataSet is obtained inside the try, and
            // Close in the finally runs after it has been filled.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DisinfectUnitDAO dao = new DisinfectUnitDAO(dataAccess);

                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据主键查询
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // This overload takes a list of key values and passes it unchanged to the matching DAO
            // overload.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DisinfectUnitDAO dao = new DisinfectUnitDAO(dataAccess);

                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }



        /// <summary>
        /// 通过代码
        /// </summary>
        public DataSet FindByDISINFECTUNIT(object DISINFECTUNIT)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DisinfectUnitDAO dao = new DisinfectUnitDAO(dataAccess);

                return dao.FindByDISINFECTUNIT(DISINFECTUNIT);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// Returns whatever dao.FindAll produces. It follows the same open, call, wrap and close
        /// pattern with no transaction.
        /// </summary>
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                DisinfectUnitDAO dao = new DisinfectUnitDAO(dataAccess);

                return dao.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

    }
}
