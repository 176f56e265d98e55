/*
 * Maintains LeaveHosMode records in H_LEAVEHOS_MODE through LeaveHosModeDAO, opening and closing
 * one connection per call. insertEntity gives each added row of the first table a four-digit
 * serial key from MaxSerialNo and then calls the DAO's insertEntity. All of that runs inside one
 * SingleTransaction that commits on success and rolls back on any exception. updateEntity and
 * deleteEntity hand the set to the DAO within their own transactions, while the lookups run
 * without one. Every error is rethrown as LogonException wrapping the original exception.
 */
using System;
using Sylatro.Data;
using EntityData.His;
using EntityData.His.Common;
using EntityDAO.His.Common;
using Sylatro.ExceptionManagement;
using System.Data;

namespace BusinessRules.His.Common
{
    public class LeaveHosModeRules
    {
        public LeaveHosModeRules()
        {
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="entityData">数据实体</param>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();

            try
            {
                LeaveHosModeDAO myDAO = new LeaveHosModeDAO(dataAccess);

                String max_id;
                // Keys are assigned before the DAO call, so rows reach insertEntity with
                // LEAVEMODEID already set. Tables after the first, and rows not in the Added
                // state, are not touched.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    if (dr.RowState == DataRowState.Added)
                    {
                        // MaxSerialNo is called once per added row, on the transaction's
                        // connection, with the same table name each time.
                        max_id = MaxSerialNo.GetMaxSerialNo(dataAccess, "H_LEAVEHOS_MODE");
                        // For example, a serial of "42" becomes "0042"; values longer than four
                        // characters are kept in full.
                        max_id = max_id.PadLeft(4, '0');

                        dr["LEAVEMODEID"] = max_id;
                    }
                }

                // The whole set is inserted in the same transaction as the key assignment.
                myDAO.insertEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                // A failure in key assignment or in the insert rolls back everything done through
                // this transaction.
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="entityData">数据实体</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();

            try
            {
                LeaveHosModeDAO myDAO = new LeaveHosModeDAO(dataAccess);
                // Update assigns no keys; rows are passed to the DAO exactly as the caller built
                // them.
                myDAO.updateEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="entityData">数据实体</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();

            try
            {
                LeaveHosModeDAO myDAO = new LeaveHosModeDAO(dataAccess);
                // The set is deleted as one unit and commits only if the DAO returns normally.
                myDAO.deleteEntity(entityData);

                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 根据主键查询数据
        /// </summary>
        /// <param name="strKeyValue">主键</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeaveHosModeDAO myDAO = new LeaveHosModeDAO(dataAccess);
                // Single-key lookup: the object is passed through to the DAO unchanged.
                return myDAO.FindByPrimaryKey(strKeyValue);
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
        /// 根据主键查询数据
        /// </summary>
        /// <param name="KeyValue">主键</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeaveHosModeDAO myDAO = new LeaveHosModeDAO(dataAccess);
                // The ArrayList is passed to the DAO unchanged; its contents are not checked here.
                return myDAO.FindByPrimaryKey(KeyValue);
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
        /// 查询全部数据
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeaveHosModeDAO myDAO = new LeaveHosModeDAO(dataAccess);
                // The connection is closed before the caller receives this DataSet.
                return myDAO.FindAll();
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
