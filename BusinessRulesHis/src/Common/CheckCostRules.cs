/*
 * Wraps the check-cost data access object with connection and transaction handling for the
 * T_CHECK_COST records. Each public method gets its own IDataAccess from the factory, opens it,
 * builds a CheckCostDAO over it and closes it in finally. No state is shared between calls, and
 * the class holds no fields. Insert, update and delete run inside a SingleTransaction that is
 * committed after the DAO call and rolled back on any exception, while the Find methods read
 * without a transaction. Every failure is rethrown as LogonException, carrying the original
 * message and the original exception as the inner exception.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using DataAccess=EntityDAO.His.Common;
using DataEntity=EntityData.His.Common;

namespace BusinessRules.His.Common
{
    public class CheckCostRules
    {
        public CheckCostRules()
        {
        }
         /// <summary>
        /// 对业务实体的新增操作
        /// </summary>
        /// <param name="entityData">需要新增的数据的DataSet</param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            // A fresh connection is made for each call. It is opened before the SingleTransaction
            // is created and begun over it, and the DAO and the serial-number lookups below use
            // this same object.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                DataAccess.CheckCostDAO dao = new DataAccess.CheckCostDAO(data);
                //获得新记录的ID
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // Only rows in Added state get a new CHECKCOSTID. Modified, deleted or
                    // unchanged rows keep their keys. An empty table skips the loop but still
                    // reaches dao.insertEntity. A DataSet with no tables makes Tables[0] throw,
                    // which is caught below, rolled back and wrapped.
                    if (row.RowState == DataRowState.Added)
                    {
                        string ID = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(data, "T_CHECK_COST");//数据库中生成的序列值
                        // PadLeft pads to at least four characters and never truncates. For
                        // example, a serial of "7" becomes "0007", while "12345" stays "12345".
                        ID = ID.PadLeft(4, '0');
                        row["CHECKCOSTID"] = ID;
                    }
                }
                // This runs once for the whole DataSet, after every added row has its ID, so the
                // DAO receives filled keys.
                dao.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                // Rollback comes before the rethrow, so nothing done through this connection in
                // this call is committed.
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // This runs after either Commit or Rollback, so the connection is closed on the
                // success path and on the failure path.
                data.Close();
            }
        }

        /// <summary>
        /// 对业务实体的更新操作
        /// </summary>
        /// <param name="entityData">需要更新的数据的DataSet</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                DataAccess.CheckCostDAO dao = new DataAccess.CheckCostDAO(data);
                dao.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 对业务实体的删除操作
        /// </summary>
        /// <param name="entityData">需要删除的数据的DataSet</param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                DataAccess.CheckCostDAO dao = new DataAccess.CheckCostDAO(data);
                dao.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据主键获取符合条件的数据，方便查询调用并可以和查询调用类共用一部分代码
        /// </summary>
        /// <param name="strKeyValue">需要查询的主键</param>
        /// <returns>返回符合条件的数据的DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Read path: the connection is opened and closed, but no transaction is begun.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                DataAccess.CheckCostDAO dao = new DataAccess.CheckCostDAO(data);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                // Read failures are wrapped in the same way as write failures, with no rollback
                // because nothing was begun.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据主键获取符合条件的数据，方便查询调用并可以和查询调用类共用一部分代码
        /// </summary>
        /// <param name="KeyValue">ArrayList类型，包含需要查询的主键</param>
        /// <returns>返回符合条件的数据的DataSet</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                DataAccess.CheckCostDAO dao = new DataAccess.CheckCostDAO(data);
                return dao.FindByPrimaryKey(KeyValue as ArrayList);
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
        /// 获取所有T_CHECK_COST的结果值
        /// </summary>
        /// <returns>所有的体检费用数据</returns>
        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                DataAccess.CheckCostDAO dao = new DataAccess.CheckCostDAO(data);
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
        /// 根据rebateID和体检项目ID获取体检项目的信息
        /// </summary>
        /// <param name="rebateID">折扣编号</param>
        /// <param name="CheckID">体检项目编号</param>
        /// <returns>返回符合条件的数据的DataSet</returns>
        public DataSet FindByCheckID(string rebateID, string CheckID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                DataAccess.CheckCostDAO dao = new DataAccess.CheckCostDAO(data);
                // Both filters go straight to the DAO, which decides how rebateID and CheckID are
                // combined in the query.
                return dao.FindByCheckID(rebateID, CheckID);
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
