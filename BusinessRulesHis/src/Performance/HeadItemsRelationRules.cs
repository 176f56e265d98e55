/*
 * Business wrapper over the performance head-item relation and expression data. insertEntity
 * writes a DataSet through HeadItemsRelationDAO inside a transaction that is committed on success
 * or rolled back. FindByPrimaryKey reads expressions through ExpressionsDAO and rewrites their
 * EXPCLASS codes into display labels. FindByHeadInfo and DeleteRow look up or remove relation rows
 * by form and head identifiers. Each method that touches the database opens its own connection,
 * closes it in finally, and reports failures inside try as LogonException.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.Performance;
using System.Data;

namespace BusinessRules.His.Performance
{
    public class HeadItemsRelationRules
    {

        #region 构造函数

        /// <summary>
        /// No fields are set; each database call builds its own connection and DAO.
        /// </summary>
        public HeadItemsRelationRules()
        {
        }

        #endregion

        #region 插入数据

        /// <summary>
        /// 插入数据的方法
        /// </summary>
        /// <param name="entityData">待插入的数据集</param>
        public void insertEntity(DataSet entityData)
        {
            // 打开数据库连接
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();
            SingleTransaction st = new SingleTransaction(db);
            st.Begin();

            try
            {
                HeadItemsRelationDAO da = new HeadItemsRelationDAO(db);
                da.insertEntity(entityData);
                // Commit follows the DAO insert directly; if either throws, the catch rolls back
                // before wrapping the error.
                st.Commit();
            }
            catch (Exception ex)
            {
                // 错误处理
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // 关闭数据库连接
                db.Close();
            }
        }

        #endregion

        #region 更新数据

        /// <summary>
        /// 更新数据的方法
        /// </summary>
        /// <param name="entityData">待更新的数据集</param>
        public void updateEntity(DataSet entityData)
        {
        }

        #endregion

        #region 删除数据

        /// <summary>
        /// 删除数据的方法
        /// </summary>
        /// <param name="entityData">待删除的数据集</param>
        public void deleteEntity(DataSet entityData)
        {
        }

        #endregion

        #region 按主键查询数据

        /// <summary>
        /// 按主键查找数据的方法
        /// </summary>
        /// <param name="strKeyValue">主键数据</param>
        /// <returns>数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // 打开数据库连接
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();

            try
            {
                // The key goes to ExpressionsDAO, not HeadItemsRelationDAO, so it identifies an
                // expression record.
                ExpressionsDAO expdao = new ExpressionsDAO(db);
                DataSet exp = new DataSet();
                exp = expdao.FindByPrimaryKey(strKeyValue);

                // The result must contain a PER_EXPRESSIONS table; otherwise the indexer returns
                // null, the Rows access throws, and the catch wraps that error in LogonException.
                for (int i = 0; i < exp.Tables["PER_EXPRESSIONS"].Rows.Count; i++)
                {
                    // Codes are compared after Trim, so " 0 " becomes "0--SQL", while every other
                    // value, including "1", "2" or an empty string, becomes "1--存储过程"; the column
                    // is overwritten in place.
                    if (exp.Tables["PER_EXPRESSIONS"].Rows[i]["EXPCLASS"].ToString().Trim() == "0")
                        exp.Tables["PER_EXPRESSIONS"].Rows[i]["EXPCLASS"] = "0--SQL";
                    else
                        exp.Tables["PER_EXPRESSIONS"].Rows[i]["EXPCLASS"] = "1--存储过程";


                }

                // The caller receives the relabelled DataSet, not the DAO's original codes.
                return exp;
            }
            catch (Exception ex)
            {
                // 错误处理
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // 关闭数据库连接
                db.Close();
            }
        }

        #endregion

        #region 接口方法

        /// <summary>
        /// 根据报表标识和报表头查询关联的Items
        /// </summary>
        /// <param name="FormsID">formid</param>
        /// <param name="HeadID">headid</param>
        /// <returns>dataset</returns>
        public DataSet FindByHeadInfo(int FormsID,int HeadID)
        {
            // Although this method only reads, it opens a SingleTransaction around the query.
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();
            SingleTransaction st = new SingleTransaction(db);
            st.Begin();
            try
            {
                HeadItemsRelationDAO hir = new HeadItemsRelationDAO(db);
                // The return value is evaluated first; on success the finally block then commits
                // and closes the connection.
                return hir.FindByHeadInfo(FormsID, HeadID);
            }
            catch (Exception ex)
            {
                // 错误处理
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                st.Commit();
                // 关闭数据库连接
                db.Close();
            }
        }


        /// <summary>
        /// 删除一行
        /// </summary>
        /// <param name="FormsID">formsid</param>
        /// <param name="HeadID">headid</param>
        /// <param name="ItemID">HEADITEMSRELATIONID</param>
        public void DeleteRow(int FormsID,int HeadID,string ItemID)
        {
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();
            SingleTransaction st = new SingleTransaction(db);
            st.Begin();
            try
            {
                HeadItemsRelationDAO hir = new HeadItemsRelationDAO(db);
                // FormsID, HeadID and ItemID go to the DAO unchanged; on success the Commit in the
                // finally block runs before the connection is closed.
                hir.DeleteRow(FormsID,HeadID,ItemID);
            }
            catch (Exception ex)
            {
                // 错误处理
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                st.Commit();
                // 关闭数据库连接
                db.Close();
            }
        }

        #endregion
    }
}
