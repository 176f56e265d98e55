/*
 * Passes operation-change requests from callers to OperationChangeDAO, and on insert also to
 * OperationInformDAO. Each method builds its own IDataAccess from DataAccessFactory, opens it,
 * creates the DAOs on that connection and closes it in finally, so nothing is shared between
 * calls. insertEntity, updateEntity and deleteEntity run inside a SingleTransaction that is
 * committed on success and rolled back on failure. The read methods and
 * InsertToOPERATIONCHANGEByOperationNO call the DAO with no transaction. Every caught exception is
 * rethrown as a LogonException that keeps the original message and inner exception.
 */
using System;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Operation
{
    public class OperationChangeRules
    {
        public OperationChangeRules()
        {
        }

        #region 新加入的代码
        //增

        public void insertEntity(System.Data.DataSet entityData, System.Data.DataSet newentityData)
        {
            // A new connection per call means the caller never has to open or close one.
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            SingleTransaction trans = new SingleTransaction(DataAccess);
            trans.Begin();
            try
            {
                // Both DAOs are built on the same DataAccess, so the change insert and the inform
                // update run in one transaction.
                EntityDAO.His.Operation.OperationChangeDAO dao = new EntityDAO.His.Operation.OperationChangeDAO(DataAccess);
                dao.insertEntity(entityData);
                EntityDAO.His.Operation.OperationInformDAO OperationInformDAO = new EntityDAO.His.Operation.OperationInformDAO(DataAccess);
                // The second DataSet goes to the inform DAO as an update, separate from the change
                // rows written above.
                OperationInformDAO.updateEntity(newentityData);
                // Commit is reached only after both DAO calls succeed, so either both writes
                // persist or neither does.
                trans.Commit();
            }
            catch (Exception ex)
            {
                // Roll back before wrapping, so a failure in the inform update also undoes the
                // change row inserted just before it.
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after either commit or rollback, so the connection is released on both
                // paths.
                DataAccess.Close();
            }
        }


        //改

        public void updateEntity(System.Data.DataSet entityData)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            SingleTransaction trans = new SingleTransaction(DataAccess);
            trans.Begin();
            try
            {
                EntityDAO.His.Operation.OperationChangeDAO dao = new EntityDAO.His.Operation.OperationChangeDAO(DataAccess);
                // A single DAO call in its own transaction; a failure rolls it back and surfaces
                // as LogonException.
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
                DataAccess.Close();
            }
        }

        //删

        public void deleteEntity(System.Data.DataSet entityData)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            SingleTransaction trans = new SingleTransaction(DataAccess);
            trans.Begin();
            try
            {
                EntityDAO.His.Operation.OperationChangeDAO dao = new EntityDAO.His.Operation.OperationChangeDAO(DataAccess);
                // Deletion goes through the same transaction pattern as update.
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
                DataAccess.Close();
            }
        }

        //查
        public System.Data.DataSet FindByPrimaryKey(System.Object strKeyValue)
        {
            // Reads open a connection without a transaction.
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                EntityDAO.His.Operation.OperationChangeDAO dao = new EntityDAO.His.Operation.OperationChangeDAO(DataAccess);
                // The DataSet is obtained before finally closes the connection, and an ADO.NET
                // DataSet stays readable in memory after that.
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess DataAccess = DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                EntityDAO.His.Operation.OperationChangeDAO dao = new EntityDAO.His.Operation.OperationChangeDAO(DataAccess);
                // The key values are passed as an ArrayList to the DAO's matching overload.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        public System.Data.DataSet FindAll()
        {
            IDataAccess DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                EntityDAO.His.Operation.OperationChangeDAO dao = new EntityDAO.His.Operation.OperationChangeDAO(DataAccess);
                // Returns whatever the DAO's FindAll returns, without filtering.
                return dao.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }
        /// <summary>
        /// 查最大的变更号
        /// </summary>
        /// <returns></returns>
        public string FindMaxChangeno()
        {
            IDataAccess DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                EntityDAO.His.Operation.OperationChangeDAO dao = new EntityDAO.His.Operation.OperationChangeDAO(DataAccess);
                // The string result comes straight from the DAO.
                return dao.FindMaxChangeno();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        /// <summary>
        /// 查询手术通知表
        /// </summary>
        /// <param name="OperationNO"></param>
        /// <returns></returns>

        public System.Data.DataSet FindOneByOperationNO(System.Object OperationNO)
        {
            IDataAccess DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                EntityDAO.His.Operation.OperationChangeDAO dao = new EntityDAO.His.Operation.OperationChangeDAO(DataAccess);
                // Looks up rows by operation number on the change DAO.
                return dao.FindOneByOperationNO(OperationNO);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }
        /// <summary>
        /// 根据手术号插入变更表
        /// </summary>
        /// <param name="OperationNO"></param>
        /// <param name="MaxChangeNO"></param>
        public void InsertToOPERATIONCHANGEByOperationNO(System.Object OperationNO, System.Object MaxChangeNO)
        {
            IDataAccess DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                EntityDAO.His.Operation.OperationChangeDAO dao = new EntityDAO.His.Operation.OperationChangeDAO(DataAccess);

                // Unlike insertEntity, no SingleTransaction is begun here, so nothing is rolled
                // back in this method; a failure is only wrapped and rethrown.
                dao.InsertToOPERATIONCHANGEByOperationNO(OperationNO, MaxChangeNO);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }
        #endregion
        #region 药剂
        /// <summary>
        /// 查询药剂统计所有数据
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet FindAllMoney(string strStartTime, string strEndTime)
        {
            IDataAccess DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                EntityDAO.His.Operation.OperationChangeDAO dao = new EntityDAO.His.Operation.OperationChangeDAO(DataAccess);
                // The two time strings are passed to the DAO unchanged, without being parsed or
                // checked here.
                return dao.FindAllMoney(strStartTime, strEndTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }

        public System.Data.DataSet FindAllhosMoney(string strStartTime, string strEndTime)
        {
            IDataAccess DataAccess = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            DataAccess.Open();
            try
            {
                EntityDAO.His.Operation.OperationChangeDAO dao = new EntityDAO.His.Operation.OperationChangeDAO(DataAccess);
                // Same connection handling as FindAllMoney; only the DAO query differs.
                return dao.FindAllhosMoney(strStartTime, strEndTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                DataAccess.Close();
            }
        }
        #endregion
    }
}
