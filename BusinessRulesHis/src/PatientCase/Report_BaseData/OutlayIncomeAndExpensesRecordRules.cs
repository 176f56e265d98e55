/*
 * A business-rule layer over OutlayIncomeAndExpensesRecordDAO. Each public method opens its own
 * IDataAccess from DataAccessFactory, builds a DAO on it, makes one call and closes the access
 * object in finally. insertEntity, updateEntity and deleteEntity run inside a SingleTransaction
 * that commits after the DAO call and rolls back on any exception. The key lookups, the two date
 * checks and the fee queries run without a transaction. All caught exceptions are rethrown as
 * LogonException with the original message and the original exception as inner exception.
 */
using System;
using Sylatro.Data;
using System.Data;
using EntityDAO.His.PatientCase.Report_BaseData;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.PatientCase.Report_BaseData
{
    /// <summary>
    /// The class has no fields, so one instance can serve many calls, and each call owns its
    /// connection only while it runs.
    /// </summary>
    public class OutlayIncomeAndExpensesRecordRules
    {
        #region ============================ 数据操作 ===========================

        /// <summary>
        /// Inserts the DataSet as given, inside one transaction. Unlike
        /// UserDataTableRules.insertEntity, no key column is filled in here before the DAO call.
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
            // Begin is called before the try, so the rollback in catch applies only to failures
            // after the transaction has started.
            singleTransaction.Begin();
            try
            {
                // 插入数据
                OutlayIncomeAndExpensesRecordDAO utilityDAO = new OutlayIncomeAndExpensesRecordDAO(iDataAccess);
                utilityDAO.insertEntity(entityData);
                // Commit comes last in the try, so a failing commit still reaches Rollback and the
                // wrapping below.
                singleTransaction.Commit();
            }
            catch (Exception ex)
            {
                // 数据库操作事务回滚
                singleTransaction.Rollback();
                // Every failure reaches callers as LogonException; the real cause is kept as
                // InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // 关闭cmd,清空
                iDataAccess.Close();
            }
        }
        /// <summary>
        /// 更新出入的数据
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
                OutlayIncomeAndExpensesRecordDAO utilityDAO = new OutlayIncomeAndExpensesRecordDAO(iDataAccess);
                // The DataSet passes to the DAO update unchanged, within the same transaction
                // opened just above.
                utilityDAO.updateEntity(entityData);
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
        /// 删除出入的数据，不建议使用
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
                OutlayIncomeAndExpensesRecordDAO utilityDAO = new OutlayIncomeAndExpensesRecordDAO(iDataAccess);
                // Delete uses the same Begin, Commit and Rollback sequence as insert and update,
                // all on one IDataAccess.
                utilityDAO.deleteEntity(entityData);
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
        /// Key lookup with no transaction. The return inside the try is evaluated before the
        /// finally closes the access object.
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
                OutlayIncomeAndExpensesRecordDAO outlay = new OutlayIncomeAndExpensesRecordDAO(iDataAccess);
                return outlay.FindByPrimaryKey(strKeyValue);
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
        /// ArrayList overload for several key values, forwarded unchanged to the matching DAO
        /// overload.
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
                OutlayIncomeAndExpensesRecordDAO outlay = new OutlayIncomeAndExpensesRecordDAO(iDataAccess);
                return outlay.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                // The read runs without a transaction, so there is nothing to roll back; the
                // exception is only wrapped.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
            finally
            {
                // 关闭cmd,清空
                iDataAccess.Close();
            }
        }

        /// <summary>
        /// 查询出当前日期表格中时候存在数据
        /// </summary>
        /// <param name="Date">查询时间,格式（YYYY-MM-DD）,如果填入时间格式不对，系统会自动返回DataSet为空。调用者要判断。</param>
        /// <returns>存在返回字段（count‘字段设置的数字大于0,否则不存在）false返回Dataset中的table中没有数据。</returns>
        public DataSet FindRecordExistByDateTimeRules(DateTime Date)
        {
            //返回IDataAccess接口实例
            IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();

            //创建打开并启动，启动包括创建IDbConmmand实例cmd
            //创建，打开一个DataReader,先忽略DataReader相应的开启一个事务
            iDataAccess.Open();
            try
            {
                OutlayIncomeAndExpensesRecordDAO outlay = new OutlayIncomeAndExpensesRecordDAO(iDataAccess);
                // Returns the DAO's DataSet as it is. The caller reads the count field to decide
                // whether the date has records, whereas FindRecordIsExistByDateTimeRules returns a
                // bool from the DAO.
                return outlay.FindRecordExistByDateTimeDAO(Date);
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
        /// 查询出当前日期表格中时候存在数据
        /// </summary>
        /// <param name="Date">查询时间</param>
        /// <returns>存在返回true，否则返回false。</returns>
        public bool FindRecordIsExistByDateTimeRules(DateTime Date)
        {
            //返回IDataAccess接口实例
            IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();

            //创建打开并启动，启动包括创建IDbConmmand实例cmd
            //创建，打开一个DataReader,先忽略DataReader相应的开启一个事务
            iDataAccess.Open();
            try
            {
                OutlayIncomeAndExpensesRecordDAO outlay = new OutlayIncomeAndExpensesRecordDAO(iDataAccess);
                // Same date check as above, reduced to a bool inside the DAO. This method only
                // opens, delegates and closes.
                return outlay.FindRecordIsExistByDateTimeDAO(Date);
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
        /// 获取门诊挂号费的收入合计
        /// </summary>
        /// <param name="startdateTime">开始时间（格式YYYY-MM-DD 00:00:00）</param>
        /// <param name="enddateTime">结束时间（格式YYYY-MM-DD 23:59:59）</param>
        /// <returns></returns>
        public DataSet GetClinicRegisterFeeRules(DateTime startdateTime, DateTime enddateTime)
        {
            //返回IDataAccess接口实例
            IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();

            //创建打开并启动，启动包括创建IDbConmmand实例cmd
            //创建，打开一个DataReader,先忽略DataReader相应的开启一个事务
            iDataAccess.Open();
            try
            {
                OutlayIncomeAndExpensesRecordDAO outlay = new OutlayIncomeAndExpensesRecordDAO(iDataAccess);
                // Both dates pass through unchanged. The 00:00:00 and 23:59:59 bounds in the doc
                // comment are not applied here, so callers must build them.
                return outlay.GetClinicRegisterFeeDAO(startdateTime, enddateTime);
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
        /// 获取门诊门诊检查费统计
        /// </summary>
        /// <param name="startdateTime">开始时间（格式YYYY-MM-DD 00:00:00）</param>
        /// <param name="enddateTime">结束时间（格式YYYY-MM-DD 23:59:59）</param>
        /// <returns></returns>
        public DataSet GetClinicCheckFeeRules(DateTime startdateTime, DateTime enddateTime)
        {
            //返回IDataAccess接口实例
            IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();

            //创建打开并启动，启动包括创建IDbConmmand实例cmd
            //创建，打开一个DataReader,先忽略DataReader相应的开启一个事务
            iDataAccess.Open();
            try
            {
                OutlayIncomeAndExpensesRecordDAO outlay = new OutlayIncomeAndExpensesRecordDAO(iDataAccess);
                // Same pattern as the registration fee query: the range is forwarded as given and
                // the DAO's DataSet is returned directly.
                return outlay.GetClinicCheckFeeDAO(startdateTime, enddateTime);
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
        /// 获取住院收入大类信息
        /// </summary>
        /// <param name="startdateTime">开始时间（格式YYYY-MM-DD 00:00:00）</param>
        /// <param name="enddateTime">结束时间（格式YYYY-MM-DD 23:59:59）</param>
        /// <returns></returns>
        public DataSet GetInhosFeeRules(DateTime startdateTime, DateTime enddateTime)
        {
            //返回IDataAccess接口实例
            IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();

            //创建打开并启动，启动包括创建IDbConmmand实例cmd
            //创建，打开一个DataReader,先忽略DataReader相应的开启一个事务
            iDataAccess.Open();
            try
            {
                OutlayIncomeAndExpensesRecordDAO outlay = new OutlayIncomeAndExpensesRecordDAO(iDataAccess);
                // Inpatient income categories for the range. This method adds no filtering or
                // totals of its own; the DataSet comes straight from the DAO.
                return outlay.GetInhosFeeDAO(startdateTime, enddateTime);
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
        /// 日报→住院统计—住院收入—中草药费
        /// </summary>
        /// <param name="startdateTime"></param>
        /// <param name="enddateTime"></param>
        /// <returns></returns>
        public DataSet GetLeechdomIncome_InHosFeeRules(DateTime startdateTime, DateTime enddateTime)
        {
            //返回IDataAccess接口实例
            IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();

            //创建打开并启动，启动包括创建IDbConmmand实例cmd
            //创建，打开一个DataReader,先忽略DataReader相应的开启一个事务
            iDataAccess.Open();
            try
            {
                OutlayIncomeAndExpensesRecordDAO outlay = new OutlayIncomeAndExpensesRecordDAO(iDataAccess);
                // Inpatient income for one category. The dates are forwarded unchanged, and no
                // transaction is opened for the read.
                return outlay.GetLeechdomIncome_InHosFeeDAO(startdateTime, enddateTime);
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
        /// 日报→门诊统计―门诊收入—中草药费收入
        /// </summary>
        /// <param name="startdateTime"></param>
        /// <param name="enddateTime"></param>
        /// <returns></returns>
        public DataSet GetLeechdomIncome_ClinicFeeRules(DateTime startdateTime, DateTime enddateTime)
        {
            //返回IDataAccess接口实例
            IDataAccess iDataAccess = DataAccessFactory.instance.CreateDataAccess();

            //创建打开并启动，启动包括创建IDbConmmand实例cmd
            //创建，打开一个DataReader,先忽略DataReader相应的开启一个事务
            iDataAccess.Open();
            try
            {
                OutlayIncomeAndExpensesRecordDAO outlay = new OutlayIncomeAndExpensesRecordDAO(iDataAccess);
                // Outpatient counterpart of the inpatient query above, using the same open,
                // delegate and close sequence.
                return outlay.GetLeechdomIncome_ClinicFeeDAO(startdateTime, enddateTime);
            }
            catch (Exception ex)
            {
                // Any failure in the query ends here as LogonException; the access object is still
                // closed by the finally below.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // 关闭cmd,清空
                iDataAccess.Close();
            }
        }
        #endregion
    }
}
