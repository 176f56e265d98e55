/*
 * Passes DataSet writes and lookups for account periods through to AccountPeriodDAO. Every call
 * opens its own IDataAccess from DataAccessFactory.instance and closes it in a finally block.
 * Insert, update and delete run inside a SingleTransaction that commits on success and rolls back
 * on any exception. Lookups open a connection but no transaction. Before insert and update,
 * STARTTIME and ENDTIME in the first table are widened to whole days. Failures inside the try are
 * rethrown as LogonException with the original as inner exception, and no state is kept between
 * calls.
 */
using System;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using System.Data;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// AccountPeriodRules 的摘要说明。
	/// </summary>
    public class AccountPeriodRules
	{
		public AccountPeriodRules()
		{
		}

        /// <summary>
        /// 插入实体方法
        /// </summary>
        /// <param name="entityData">数据模型</param>
        public void insertEntity(DataSet entityData)
        {
            // Each call gets a new connection object, and both the transaction and the DAO below
            // are constructed with this same object.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            //数据事务开始
            SingleTransaction trans = new SingleTransaction(data);
            // Open and Begin sit outside the try, so an exception from either escapes as-is,
            // without Rollback and without the LogonException wrapping.
            trans.Begin();

            try
            {
                //开始时间从零点起，结束时间到当天最后一秒
                foreach(DataRow dr in entityData.Tables[0].Rows)
                {
                    // Only Tables[0] is rewritten. The time of day is dropped by .Date and the
                    // column receives a string: a STARTTIME of any day at 14:20 becomes that day
                    // as yyyy-MM-dd followed by " 00:00:00". A DBNull value makes
                    // Convert.ToDateTime throw, which reaches the catch and rolls back.
                    dr["STARTTIME"] = Convert.ToDateTime(dr["STARTTIME"]).Date.ToString("yyyy-MM-dd") + " 00:00:00";
                    // ENDTIME moves to the last whole second of its own day, so a stored period
                    // runs from midnight of its start day through 23:59:59 of its end day.
                    dr["ENDTIME"] = Convert.ToDateTime(dr["ENDTIME"]).Date.ToString("yyyy-MM-dd") + " 23:59:59";
                }
                AccountPeriodDAO dao = new AccountPeriodDAO(data);

                // Called only after the loop, so the DAO receives the rewritten STARTTIME and
                // ENDTIME values.
                dao.insertEntity(entityData);

                //数据提交
                trans.Commit();
            }
            catch (Exception ex)
            {
                //数据回滚
                trans.Rollback();
                // Rollback runs before the rethrow, and the original exception is kept as
                // InnerException, so callers see a LogonException whatever the underlying error
                // was.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after Commit, or after Rollback and the rethrow, so the connection is
                // closed on both paths.
                data.Close();
            }
        }

        /// <summary>
        /// 更新实体方法
        /// </summary>
        /// <param name="entityData">数据模型</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                AccountPeriodDAO dao = new AccountPeriodDAO(data);

                // As on insert, update widens STARTTIME and ENDTIME to whole days before saving.
                foreach(DataRow dr in entityData.Tables[0].Rows)
                {
                    // Rows marked Deleted are skipped because reading a deleted DataRow's current
                    // values throws DeletedRowInaccessibleException. They still reach
                    // dao.updateEntity as they are.
                    if (dr.RowState == DataRowState.Deleted)
                        continue;
                    dr["STARTTIME"] = Convert.ToDateTime(dr["STARTTIME"]).Date.ToString("yyyy-MM-dd") + " 00:00:00";
                    dr["ENDTIME"] = Convert.ToDateTime(dr["ENDTIME"]).Date.ToString("yyyy-MM-dd") + " 23:59:59";
                }
                // The whole DataSet, Deleted rows included, goes to the DAO inside the single
                // transaction.
                dao.updateEntity(entityData);

                //数据提交
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 删除实体方法
        /// </summary>
        /// <param name="entityData">数据模型</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                AccountPeriodDAO dao = new AccountPeriodDAO(data);

                // No date rewriting on delete: the DataSet reaches the DAO as given.
                dao.deleteEntity(entityData);

                //数据提交
                trans.Commit();
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据Key查找数据方法
        /// </summary>
        /// <param name="strKeyValue">object类型的参数</param>
        /// <returns>dataset数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Read-only: no transaction is started, and the finally block closes the connection
            // after the return value has been computed.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                AccountPeriodDAO dao = new AccountPeriodDAO(data);

                // The compiler picks this object overload unless the argument's static type is
                // ArrayList, in which case the overload below is used.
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
        /// 根据主键Key查找数据方法
        /// </summary>
        /// <param name="KeyValue">ArrayList类型的参数</param>
        /// <returns>dataset数据集</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                AccountPeriodDAO dao = new AccountPeriodDAO(data);

                // The list is passed to the DAO's ArrayList overload unchanged.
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

        /// <summary>
        /// 根据主键查找数据方法
        /// </summary>
        /// <param name="strKeyValue">object类型的参数</param>
        /// <returns>dataset数据集</returns>
        public DataSet FindByCustom(object strKeyValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                AccountPeriodDAO dao = new AccountPeriodDAO(data);

                // Takes the same object argument as FindByPrimaryKey but calls a separate DAO
                // query.
                return dao.FindByCustom(strKeyValue);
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
        /// 查找全部的数据方法
        /// </summary>
        /// <returns>dataset数据集</returns>
        public DataSet FindAll()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                AccountPeriodDAO dao = new AccountPeriodDAO(data);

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
        /// 按时间查找会计期间
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public string GetAccountantPeriod(DateTime date)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                AccountPeriodDAO dao = new AccountPeriodDAO(data);

                // The date is passed with its time part intact. Unlike the writes above, no
                // truncation to the day is done here.
                return dao.GetAccountantPeriod(date);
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
        /// 取得当前会计期间
        /// </summary>
        /// <returns></returns>
        public string GetCurrAccountantPeriod()
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                AccountPeriodDAO dao = new AccountPeriodDAO(data);

                // Takes no argument, so what counts as current is decided entirely by the DAO.
                return dao.GetCurrAccountantPeriod();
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
        /// 根据期望号查找数据方法
        /// </summary>
        /// <param name="Periodp">string类型的参数</param>
        /// <returns>dataset数据集</returns>
        public DataSet FindByPeriodp(string Periodp)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                AccountPeriodDAO dao = new AccountPeriodDAO(data);

                // Periodp is handed to the DAO unchanged.
                return dao.FindByPeriodp(Periodp);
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
