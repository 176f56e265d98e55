/*
 * A business-rule layer over UserDataTableDAO. Every public method gets a fresh IDataAccess from
 * DataAccessFactory, opens it, builds a DAO on that same object, makes one DAO call and closes the
 * access object in a finally block. insertEntity, updateEntity and deleteEntity also wrap the DAO
 * call in a SingleTransaction: it commits after the call and rolls back on any exception. The
 * lookups, the counts, the report queries and the history cleanup run without a transaction. Every
 * caught exception is rethrown as LogonException with the original message and the original
 * exception as inner exception. The class has no fields, so nothing carries over between calls.
 */
using System;
using Sylatro.Data;
using System.Data;
using EntityDAO.His.PatientCase.ReportCommon;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.PatientCase.ReportCommon
{
    /// <summary>
    /// 业务规则类，对外提供操作接口
    /// </summary>
    public class UserDataTableRules
    {
        #region ============================ 数据操作 ===========================

        /// <summary>
        /// Fills USERDATAID on every row of the first table, then inserts the DataSet, all in one
        /// transaction on a single IDataAccess. A DataSet with no tables fails at Tables[0] inside
        /// the try, so it is rolled back and wrapped. A first table with zero rows fetches no IDs,
        /// and the DataSet still goes to the DAO insert.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            //返回IDataAccess接口实例
            IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();

            //创建打开并启动，启动包括创建IDbConmmand实例cmd
            //创建，打开一个DataReader,先忽略DataReader相应的开启一个事务
            iDataAccess.Open();
            // 事务的启动时cmd.start()启动
            SingleTransaction singleTransaction = new SingleTransaction(iDataAccess);
            // Begin is called before the try, so the rollback and wrapping in catch apply only to
            // failures after the transaction has started.
            singleTransaction.Begin();
            try
            {
                // 插入数据
                // 插入数据前获取主键ID
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Each row gets its key before the insert, so the DAO receives rows that
                    // already carry USERDATAID. The lookup uses the same iDataAccess, so it runs
                    // inside the transaction begun above. With three rows, GetMaxSerialNo is
                    // called three times, once per row, in row order.
                    dr["USERDATAID"] =
                        ReportIdAndFieldIdMaxNoDAO.GetMaxSerialNo(iDataAccess, "USERDATAID");
                }
                // The DAO is built on the transactional iDataAccess, so the key lookups and the
                // insert commit or roll back together.
                UserDataTableDAO userDataTableRulesDAO = new UserDataTableDAO(iDataAccess);
                userDataTableRulesDAO.insertEntity(entityData);
                // Commit is the last step in the try, so if Commit itself throws, the catch still
                // calls Rollback before rethrowing.
                singleTransaction.Commit();
            }
            catch (Exception ex)
            {
                // 数据库操作事务回滚
                singleTransaction.Rollback();
                // Callers see every failure as LogonException, and the underlying cause is kept
                // only as InnerException and the copied message.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // 关闭cmd,清空
                iDataAccess.Close();
            }
        }
        /// <summary>
        /// 更新报表结果存储数据
        /// </summary>
        /// <param name="entityData"> 创建好的数据集</param>

        public void updateEntity(DataSet entityData)
        {
            //返回IDataAccess接口实例
            IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();

            //创建打开并启动，启动包括创建IDbConmmand实例cmd
            //创建，打开一个DataReader,先忽略DataReader相应的开启一个事务
            iDataAccess.Open();
            // 事务的启动时cmd.start()启动
            SingleTransaction singleTransaction = new SingleTransaction(iDataAccess);
            singleTransaction.Begin();
            try
            {
                // 更新数据
                UserDataTableDAO userDataTableRulesDAO = new UserDataTableDAO(iDataAccess);
                // Unlike insertEntity, the DataSet is passed on unchanged, and no USERDATAID
                // values are generated here.
                userDataTableRulesDAO.updateEntity(entityData);
                singleTransaction.Commit();
            }
            catch (Exception ex)
            {
                // 数据库操作事务回滚
                singleTransaction.Rollback();
                // Rollback has already run by the time this LogonException is thrown, as in
                // insertEntity.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // 关闭cmd,清空
                iDataAccess.Close();
            }
        }
        /// <summary>
        ///删除报表结果存储数据
        /// </summary>
        /// <param name="entityData"> 创建好的数据集</param>

        public void deleteEntity(DataSet entityData)
        {
            //返回IDataAccess接口实例
            IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();

            //创建打开并启动，启动包括创建IDbConmmand实例cmd
            //创建，打开一个DataReader,先忽略DataReader相应的开启一个事务
            iDataAccess.Open();
            // 事务的启动时cmd.start()启动
            SingleTransaction singleTransaction = new SingleTransaction(iDataAccess);
            singleTransaction.Begin();
            try
            {
                // 删除数据
                UserDataTableDAO userDataTableRulesDAO = new UserDataTableDAO(iDataAccess);
                // The DataSet goes to the DAO delete unchanged. The commit follows only if the DAO
                // returns without throwing.
                userDataTableRulesDAO.deleteEntity(entityData);
                singleTransaction.Commit();
            }
            catch (Exception ex)
            {
                // 数据库操作事务回滚
                singleTransaction.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // 关闭cmd,清空
                iDataAccess.Close();
            }
        }

        /// <summary>
        /// Reads by a single key without a transaction. The return value is computed inside the try
        /// before the finally closes the access object.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            //返回IDataAccess接口实例
            IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();

            //创建打开并启动，启动包括创建IDbConmmand实例cmd
            //创建，打开一个DataReader,先忽略DataReader相应的开启一个事务
            iDataAccess.Open();
            try
            {
                UserDataTableDAO UserDataTable = new UserDataTableDAO(iDataAccess);
                return UserDataTable.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // 关闭cmd,清空
                iDataAccess.Close();
            }
        }

        /// <summary>
        /// Overload for several key values, passed as an ArrayList unchanged to the matching DAO
        /// overload; no transaction is opened.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            //返回IDataAccess接口实例
            IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();

            //创建打开并启动，启动包括创建IDbConmmand实例cmd
            //创建，打开一个DataReader,先忽略DataReader相应的开启一个事务
            iDataAccess.Open();
            try
            {
                UserDataTableDAO UserDataTable = new UserDataTableDAO(iDataAccess);
                return UserDataTable.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // 关闭cmd,清空
                iDataAccess.Close();
            }
        }

        /// <summary>
        /// 删除历史数据
        /// </summary>
        public void deleteHistorytDateBeforeEveryTimes()
        {
            //返回IDataAccess接口实例
            IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();
            //创建打开并启动，启动包括创建IDbConmmand实例cmd
            //创建，打开一个DataReader,先忽略DataReader相应的开启一个事务
            iDataAccess.Open();
            try
            {
                UserDataTableDAO UserDataTable = new UserDataTableDAO(iDataAccess);
                 // The history cleanup runs without a SingleTransaction, so nothing the DAO did
                 // before a failure is undone by this method.
                 UserDataTable.deleteHistorytDateBeforeEveryTimes();
             }
            catch (Exception ex)
            {
                // A failure here is only wrapped; unlike the insert, update and delete methods,
                // there is no Rollback call.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // 关闭cmd,清空
                iDataAccess.Close();
            }
        }
        #endregion
        /// <summary>
        /// 查询当月入院病人数（不包含带回家的病人）
        /// </summary>
        /// <param name="officeID">科室名称</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <returns></returns>
        public int InhosPatientOriginAll(string officeID, DateTime StartDate, DateTime EndDate)
        {
            //返回IDataAccess接口实例
            IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();

            //创建打开并启动，启动包括创建IDbConmmand实例cmd
            //创建，打开一个DataReader,先忽略DataReader相应的开启一个事务
            iDataAccess.Open();
            try
            {
                UserDataTableDAO UserDataTable = new UserDataTableDAO(iDataAccess);
                // Returns the DAO's office-filtered count as is; this method does not check its
                // range or sign.
                return UserDataTable.InhosPatientOriginAll(officeID,StartDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // 关闭cmd,清空
                iDataAccess.Close();
            }
        }

        /// <summary>
        /// 查询当月入院病人数（不包含带回家的病人）且所属病区为中药房药库的
        /// </summary>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public int InhosPatientOriginAll(DateTime StartDate, DateTime EndDate)
        {
            //返回IDataAccess接口实例
            IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();

            //创建打开并启动，启动包括创建IDbConmmand实例cmd
            //创建，打开一个DataReader,先忽略DataReader相应的开启一个事务
            iDataAccess.Open();
            try
            {
                UserDataTableDAO UserDataTable = new UserDataTableDAO(iDataAccess);
                // Overload without an office argument; which patients are counted is decided
                // entirely by the DAO call.
                return UserDataTable.InhosPatientOriginAll(StartDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // 关闭cmd,清空
                iDataAccess.Close();
            }
        }

        /// <summary>
        /// 日报→住院统计―全院各科适宜住院病人占病人总数比
        /// </summary>
        public int IMPROPRIATESICKBEDCOUNT(string officeName, DateTime StartDate, DateTime EndDate)
        {
            //返回IDataAccess接口实例
            IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();

            //创建打开并启动，启动包括创建IDbConmmand实例cmd
            //创建，打开一个DataReader,先忽略DataReader相应的开启一个事务
            iDataAccess.Open();
            try
            {
                UserDataTableDAO UserDataTable = new UserDataTableDAO(iDataAccess);
                // officeName and both dates pass to the DAO unchanged; the int comes straight back
                // to the caller.
                return UserDataTable.IMPROPRIATESICKBEDCOUNT(officeName,StartDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // 关闭cmd,清空
                iDataAccess.Close();
            }
        }

        /// <summary>
        /// 日报→住院统计―全院各科适宜住院病人占病人总数比
        /// </summary>
        /// <returns></returns>
        public int IMPROPRIATESICKBEDCOUNT(DateTime StartDate, DateTime EndDate)
        {
            //返回IDataAccess接口实例
            IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();

            //创建打开并启动，启动包括创建IDbConmmand实例cmd
            //创建，打开一个DataReader,先忽略DataReader相应的开启一个事务
            iDataAccess.Open();
            try
            {
                UserDataTableDAO UserDataTable = new UserDataTableDAO(iDataAccess);
                // Date-only overload of the count above; the same open, delegate, close sequence
                // is used, with no transaction.
                return UserDataTable.IMPROPRIATESICKBEDCOUNT(StartDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // 关闭cmd,清空
                iDataAccess.Close();
            }
        }

        /// <summary>
        /// 日报→门诊统计―门诊统计周报表指定日期段的数据
        /// </summary>
        /// <returns></returns>
        public DataSet Rep_mzzygzl_Week(DateTime StartDate, DateTime EndDate)
        {
            //返回IDataAccess接口实例
            IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();

            //创建打开并启动，启动包括创建IDbConmmand实例cmd
            //创建，打开一个DataReader,先忽略DataReader相应的开启一个事务
            iDataAccess.Open();
            try
            {
                UserDataTableDAO UserDataTable = new UserDataTableDAO(iDataAccess);
                // Both dates are forwarded unchanged, so any trimming to whole days or weeks is
                // left to the DAO.
                return UserDataTable.Rep_mzzygzl_Week(StartDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // 关闭cmd,清空
                iDataAccess.Close();
            }
        }

        /// <summary>
        /// 病理统计报表
        /// </summary>
        /// <param name="ProcName"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public DataSet PathologicalStatisticsReport_Proc(string ProcName, DateTime StartDate, DateTime EndDate)
        {
            //返回IDataAccess接口实例
            IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();

            //创建打开并启动，启动包括创建IDbConmmand实例cmd
            //创建，打开一个DataReader,先忽略DataReader相应的开启一个事务
            iDataAccess.Open();
            try
            {
                UserDataTableDAO UserDataTable = new UserDataTableDAO(iDataAccess);
                // ProcName is handed to the DAO together with the dates. This method does not
                // check it, so the accepted names are whatever the DAO accepts.
                return UserDataTable.PathologicalStatisticsReport_Proc(ProcName, StartDate, EndDate);
            }
            catch (Exception ex)
            {
                // As elsewhere in this class, there is no transaction here, so no rollback happens
                // before the wrapped rethrow.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // 关闭cmd,清空
                iDataAccess.Close();
            }
        }
    }
}
