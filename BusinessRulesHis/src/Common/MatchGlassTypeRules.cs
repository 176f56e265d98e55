/*
 * Passes DataSets between callers and MatchGlassTypeDAO, one DAO call per method. Each method
 * creates and opens its own data access and closes it in finally. insertEntity, deleteEntity and
 * updateEntity also wrap their DAO call in a SingleTransaction, which is committed on success and
 * rolled back on failure. Before inserting, insertEntity overwrites the key of every row with a
 * serial number fetched through the same open data access. Every exception is rethrown as
 * LogonException with the original as inner exception.
 */
using System;
using System.Data;
using System.Collections;
using EntityDAO.His.Common;
using EntityData.His.Common;
using IBusinessRules.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.Common
{
    /// <summary>
    ///MatchGlassTypeRules 的摘要说明
    /// </summary>
    public class MatchGlassTypeRules
    {
        #region 增，删，改



        /// <summary>
        /// 更新修改批量数据包括增、删、改的原理，重要的业务操作！
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // 获取数据库连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            // 连接打开
            data.Open();
            // 创建事务
            SingleTransaction transaction = new SingleTransaction(data);
            // 事务开始
            transaction.Begin();
            // The transaction has already begun when the try starts, so both the key assignment
            // and the insert are covered by the rollback below.
            try
            {
                // 创建数据访问对象实例
                MatchGlassTypeDAO dao = new MatchGlassTypeDAO(data);

                // Every row of the first table gets a new MATCHGLASSTYPEID, overwriting whatever
                // value the caller had put there.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    row.BeginEdit();
                    // The serial is fetched once per row through the open data access and
                    // left-padded to ten characters, so "57" becomes "0000000057"; PadLeft never
                    // shortens, so a longer serial is kept whole.
                    row["MATCHGLASSTYPEID"] = MaxSerialNo.GetMaxSerialNo(data, "T_MATCH_GLASS_TYPE").PadLeft(10, '0');
                    row.EndEdit();
                }
                // 调用数据操作访问方法
                dao.insertEntity(entityData);
                // 事务提交
                transaction.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before the rethrow, so no part of this DataSet is committed when
                // the key assignment or the insert fails.
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs on both paths, after Commit or after Rollback.
                data.Close();
            }
        }
        #endregion

        #region 查询
        /// <summary>
        /// 查询视图的主键，返回其值集合
        /// </summary>
        /// <param name="strKeyValue">传入参数</param>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            // Reads open a connection but begin no transaction.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MatchGlassTypeDAO dao = new MatchGlassTypeDAO(data);
                DataSet ds = dao.FindByPrimaryKey(strKeyValue);
                return ds;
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
        /// 查询视图的主键，返回其值集合
        /// </summary>
        /// <param name="strKeyValue">传入参数</param>
        public DataSet FindByPrimaryKey(ArrayList strKeyValue)
        {
            // Works like the Object overload, except that the key values arrive as an ArrayList
            // and go to the DAO's matching overload.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MatchGlassTypeDAO dao = new MatchGlassTypeDAO(data);
                DataSet ds = dao.FindByPrimaryKey(strKeyValue);
                return ds;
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

        #region 删除方法
        /// <summary>
        /// 更新修改批量数据包括增、删、改的原理，重要的业务操作！
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            // 获取数据库连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            // 连接打开
            data.Open();
            // 创建事务
            SingleTransaction transaction = new SingleTransaction(data);
            // 事务开始
            transaction.Begin();
            // The delete is committed only if the DAO call returns without an exception.
            try
            {
                // 创建数据访问对象实例
                MatchGlassTypeDAO dao = new MatchGlassTypeDAO(data);

                // 调用数据操作访问方法
                dao.deleteEntity(entityData);
                // 事务提交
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
        #endregion

        #region 更新方法
        /// <summary>
        /// 更新修改批量数据包括增、删、改的原理，重要的业务操作！
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            // 获取数据库连接
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            // 连接打开
            data.Open();
            // 创建事务
            SingleTransaction transaction = new SingleTransaction(data);
            // 事务开始
            transaction.Begin();
            // The update follows the same open, begin, call, commit pattern as the delete, with
            // rollback on failure.
            try
            {
                // 创建数据访问对象实例
                MatchGlassTypeDAO dao = new MatchGlassTypeDAO(data);

                // 调用数据操作访问方法
                dao.updateEntity(entityData);
                // 事务提交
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
        #endregion

        #region 获得特定值集合
        /// <summary>
        /// 获得所有值的集合
        /// </summary>
        /// <returns>返回DataSet</returns>
        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                MatchGlassTypeDAO dao = new MatchGlassTypeDAO(data);
                // The DataSet the DAO returns is handed back even though the finally then closes
                // the connection.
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
        #endregion
    }
}
