/*
 * Gives the storeroom layer insert, update, delete and lookups over drug dispensing records by
 * delegating to LeechdomCopeRecordDAO. Each write gets a data access object from the factory,
 * opens it, begins a SingleTransaction on it, runs the DAO call and commits. On error it rolls
 * back and rethrows as LogonException. The key lookups and the search by stock unit and type run
 * with no transaction and return whatever DataSet the DAO builds. No state is kept between calls.
 */
using System;
using System.Collections;
using Sylatro.Data;
using System.Data;
using EntityDAO.His.Storeroom;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Storeroom
{
    /// <summary>
    /// Business rules for drug dispensing records. Each method opens a fresh connection and closes
    /// it in finally.
    /// </summary>
    public class LeechdomCopeRecordRules
    {
        public LeechdomCopeRecordRules()
        { }
        /// <summary>
        /// 插入一个实体
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // The same data access object serves the transaction and the DAO, so the DAO's insert
            // runs on the connection this Begin starts from.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            // Begin runs outside the try block. If it throws, the finally block is not reached and
            // the connection opened above stays open.
            tran.Begin();
            try
            {
                LeechdomCopeRecordDAO dao = new LeechdomCopeRecordDAO(dataAccess);
                dao.insertEntity(entityData);
                // Commit is the last statement in the try block, so it runs only when the DAO
                // insert has not thrown.
                tran.Commit();
            }
            catch (Exception ex)
            {
                // Rollback is reached when either the DAO call or Commit throws. The rethrown
                // LogonException carries the original exception as InnerException.
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 更新一个实体
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                LeechdomCopeRecordDAO dao = new LeechdomCopeRecordDAO(dataAccess);
                dao.updateEntity(entityData);
                // An update is committed only after the DAO returns. On failure the catch below
                // undoes it before rethrowing.
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 删除一个实体
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                LeechdomCopeRecordDAO dao = new LeechdomCopeRecordDAO(dataAccess);
                dao.deleteEntity(entityData);
                // The delete follows the same Begin, DAO call and Commit order as insert and
                // update, so a failed delete is rolled back too.
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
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
        /// <param name="strKeyValue">主键的值</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomCopeRecordDAO dao = new LeechdomCopeRecordDAO(dataAccess);
                // No transaction is needed for a read. The DAO result is obtained before the
                // finally block closes the connection.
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
        /// 根据复合主键查询
        /// </summary>
        /// <param name="KeyValue">复合主键的内容</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomCopeRecordDAO dao = new LeechdomCopeRecordDAO(dataAccess);
                // The ArrayList is passed as is, so the DAO overload chosen is the one that best
                // matches an ArrayList argument.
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
        /// 根据库存部门和类型查询对应的药品的所有相应信息
        /// </summary>
        /// <param name="stockUnitID">库存部门ID</param>
        /// <param name="leechdomType">医疗器械类型</param>
        /// <returns>药品的所有相应信息的列表</returns>
        public DataSet FindByStockUnitAndLeechdomType(string stockUnitID, string leechdomType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                LeechdomCopeRecordDAO dao = new LeechdomCopeRecordDAO(dataAccess);
                // Both filters go to the DAO unchanged. This method does not check them for null
                // or empty strings.
                return dao.FindByStockUnitAndLeechdomType(stockUnitID, leechdomType);
            }
            catch (Exception ex)
            {
                // Read failures are wrapped in LogonException the same way write failures are.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
