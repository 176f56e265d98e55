/*
 * Gives callers a connection-per-call business layer over DynamicEffectiveDailyReportDAO for daily
 * report records: insert, update, delete, and lookups by key, office, date range, operator and
 * day. Every method asks DataAccessFactory.instance for a fresh IDataAccess, opens it, builds a
 * DAO on it and delegates one call. Any exception raised inside the try is rewrapped as
 * LogonException with the original as inner exception, and the connection is closed in finally.
 * Only insertEntity and updateEntity run their work in a SingleTransaction that commits on success
 * and rolls back on failure. The class has no fields, so calls share no state.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityDAO.His.PatientCase.Report_BaseData;

namespace BusinessRules.His.PatientCase.Report_BaseData
{
    /// <summary>
    /// 动态有效日报表业务类。
    /// 文件名:DynamicEffectiveDailyReportRules.cs
    /// 功能:主要提供动态有效日报表的业务处理操作等
    /// </summary>
    public class DynamicEffectiveDailyReportRules
    {
        #region 默认构造函数

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DynamicEffectiveDailyReportRules()
        {
        }

        #endregion

        #region 插入一条动态有效日报表记录

        /// <summary>
        /// 插入一条动态有效日报表记录
        /// </summary>
        /// <param name="entityData">动态有效日报表记录数据集</param>
        public void insertEntity(DataSet entityData)
        {
            // Each call gets its own connection, so nothing here spans calls; two inserts in a row
            // commit separately.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();

            // The transaction is begun on the just-opened connection, so Open must come first.
            // Both Open and Begin sit outside the try, so failures there reach the caller
            // unwrapped and without a rollback.
            SingleTransaction st = new SingleTransaction(da);
            st.Begin();

            try
            {
                // The DAO is built on the same connection the transaction was begun on, so its
                // insert runs inside that transaction.
                DynamicEffectiveDailyReportDAO reportDAO = new DynamicEffectiveDailyReportDAO(da);
                reportDAO.insertEntity(entityData); ;//插入动态有效日报表
                // Commit is the last step inside the try, so any DAO exception skips it and goes
                // to Rollback instead.
                st.Commit();
            }
            catch (Exception ex)
            {
                // Rollback runs before finally closes the connection, and the exception is then
                // rethrown wrapped in LogonException.
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally { da.Close(); }
        }

        #endregion

        #region 修改动态有效日报表一条记录

        /// <summary>
        /// 修改动态有效日报表一条记录
        /// </summary>
        /// <param name="entityData">动态有效日报表数据集</param>
        public void updateEntity(DataSet entityData)
        {

            // Follows the same open, begin, delegate, then commit-or-rollback sequence as
            // insertEntity, calling the DAO's update instead.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();

            SingleTransaction st = new SingleTransaction(da);
            st.Begin();

            try
            {
                DynamicEffectiveDailyReportDAO reportDAO = new DynamicEffectiveDailyReportDAO(da);
                reportDAO.updateEntity(entityData); ;//更新动态有效日报表
                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally { da.Close(); }
        }
        #endregion

        #region 删除动态有效日报表

        /// <summary>
        /// 删除动态有效日报表
        /// </summary>
        /// <param name="entityData">要删除动态有效日报表数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();

            try
            {
                // Unlike insert and update, no SingleTransaction is begun here, so the DAO delete
                // runs directly on the opened connection with nothing in this method to roll back.
                DynamicEffectiveDailyReportDAO reportDAO = new DynamicEffectiveDailyReportDAO(da);
                reportDAO.deleteEntity(entityData); ;//删除动态有效日报表
            }
            catch (Exception ex)
            {
                // Only the wrapping happens on failure here; there is no rollback step because no
                // transaction was begun.
                throw new LogonException(ex.Message, ex);
            }
            finally { da.Close(); }
        }
        #endregion

        #region 按主键查询对应的动态有效日报表记录

        /// <summary>
        /// 查询动态有效日报表记录(表R_DAILYREPORT)
        /// </summary>
        /// <param name="strKeyValue">动态有效日报表主键值</param>
        /// <returns>返回动态有效日报表数据集</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // The DataSet is produced inside the try and returned after finally has closed the
            // connection. A DataSet keeps its rows in memory, so it stays readable once the
            // connection is closed.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                DynamicEffectiveDailyReportDAO daoDynamicEffectiveDailyReport = new DynamicEffectiveDailyReportDAO(da);
                return daoDynamicEffectiveDailyReport.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on both the return path and the exception path, so the connection opened
                // above is always released once the try has been entered.
                da.Close();
            }
        }


        /// <summary>
        /// 查询动态有效日报表记录(表R_DAILYREPORT)
        /// </summary>
        /// <param name="KeyValue">动态有效日报表复合主键数据集</param>
        /// <returns>返回动态有效日报表记录数据集</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                DynamicEffectiveDailyReportDAO daoDynamicEffectiveDailyReport = new DynamicEffectiveDailyReportDAO(da);
                // The cast to object sends the composite key list to the DAO's object-typed
                // FindByPrimaryKey, the same DAO entry point the single-key overload uses.
                return daoDynamicEffectiveDailyReport.FindByPrimaryKey((object)KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        #endregion

        #region 按机构ID查询日期范围查找记录Rules

        /// <summary>
        /// 按机构ID,日期范围查找记录
        /// </summary>
        /// <param name="officeID">机构ID</param>
        /// <param name="StartDate">日期 字符型</param>
        /// <param name="EndDate">日期 字符型</param>
        /// <returns>返回动态有效日报表数据集</returns>
        public DataSet FindRecordByOfficeIdRules(string officeID, string StartDate, string EndDate)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                DynamicEffectiveDailyReportDAO dao = new DynamicEffectiveDailyReportDAO(da);
                // The start and end dates are passed on as the caller's strings; this layer does
                // no parsing or range check.
                return dao.FindRecordByOfficeIdDAO(officeID, StartDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        #endregion

        #region 按机构ID查询日期查找记录Rules

        /// <summary>
        /// 按机构ID,日期查找记录
        /// </summary>
        /// <param name="officeID">机构ID</param>
        /// <param name="Date">日期 字符型</param>
        /// <returns>返回动态有效日报表数据集</returns>
        public DataSet FindRecordByOfficeIdRules(string officeID, string Date)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                DynamicEffectiveDailyReportDAO dao = new DynamicEffectiveDailyReportDAO(da);
                // Single-day overload of the office lookup. Date is also passed through as an
                // unchanged string.
                return dao.FindRecordByOfficeIdDAO(officeID, Date);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        #endregion

        #region 通过机构ID，日期，操作者查找记录Rule
        /// <summary>
        /// 通过机构ID，日期，操作者查找记录
        /// </summary>
        /// <param name="officeID">机构ID信息</param>
        /// <param name="StartDate">开始日期 字符型</param>
        /// <param name="EndDate">结束日期 字符型</param>
        /// <param name="Operator">操作员</param>
        /// <returns>操作员信息</returns>
        public DataSet FindRecordByOfficeIdAndOperatorRules(string officeID, string StartDate, string EndDate, string Operator)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                DynamicEffectiveDailyReportDAO dao = new DynamicEffectiveDailyReportDAO(da);
                // Adds the operator as a fourth filter on top of the office and date range, all
                // forwarded unchanged.
                return dao.FindRecordByOfficeIdAndOperatorDAO(officeID, StartDate, EndDate, Operator);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region 按机构ID,日期删除记录Rule

        /// <summary>
        /// 按机构ID,日期删除记录
        /// </summary>
        /// <param name="officeID">机构ID</param>
        /// <param name="Date">日期 字符型</param>
        /// <returns>删除记录条数</returns>
        public int deleteRecordByOfficeIdRules(string officeID, string Date)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                DynamicEffectiveDailyReportDAO dao = new DynamicEffectiveDailyReportDAO(da);
                // Returns the DAO's count of deleted rows. Like deleteEntity, this runs without a
                // transaction.
                return dao.deleteRecordByOfficeIdDAO(officeID, Date);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        #endregion

        #region 操作员是否已被标记查询Rule

        /// <summary>
        /// 操作员是否已被标记查询
        /// </summary>
        /// <param name="Date">时间</param>
        /// <returns>验证该时间段被标记操作员数量</returns>
        public bool FindRecordIsOperatorMarkByDateTimeRules(DateTime Date)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                DynamicEffectiveDailyReportDAO dao = new DynamicEffectiveDailyReportDAO(da);
                // The DAO's boolean is returned as is; whether any operator counts as marked is
                // decided entirely in the DAO.
                return dao.FindRecordIsOperatorMarkByDateTimeDAO(Date);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region 该时间段已经存在的记录

        /// <summary>
        /// 该时间段已经存在的记录
        /// </summary>
        /// <param name="Date">日期</param>
        /// <returns>返回数据集</returns>
        public DataSet FindRecordExistByDateTimeRules(DateTime Date)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                DynamicEffectiveDailyReportDAO dao = new DynamicEffectiveDailyReportDAO(da);
                // Takes no office ID, unlike FindOneRecordExistByDateTimeRules, and returns the
                // DAO's rows for Date.
                return dao.FindRecordExistByDateTimeDAO(Date);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion


        #region 前一天日期存在的记录
        /// <summary>
        /// 该天前一天记录
        /// </summary>
        /// <param name="Date">日期</param>
        /// <returns>返回数据集</returns>
        public DataSet FindYestodayRecordExistByDateTimeRules(DateTime Date)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                DynamicEffectiveDailyReportDAO dao = new DynamicEffectiveDailyReportDAO(da);
                // Date is passed unchanged; the previous-day selection is done by the DAO, not by
                // shifting the date here.
                return dao.FindYestodayRecordExistByDateTimeDAO(Date);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region 指定时间段,机构已经存在的记录

        /// <summary>
        /// 指定时间段,机构已经存在的记录
        /// </summary>
        /// <param name="officeID">机构ID</param>
        /// <param name="Date">日期</param>
        /// <returns>返回数据集</returns>
        public DataSet FindOneRecordExistByDateTimeRules(string officeID, DateTime Date)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                DynamicEffectiveDailyReportDAO dao = new DynamicEffectiveDailyReportDAO(da);
                // Office-scoped counterpart of FindRecordExistByDateTimeRules, returning the
                // matching rows rather than a flag.
                return dao.FindOneRecordExistByDateTimeDAO(officeID, Date);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region 该时间段是否已经存在的记录

        /// <summary>
        /// 该时间段是否已经存在的记录
        /// </summary>
        /// <param name="Date">日期</param>
        /// <returns>是否存在只有一个记录</returns>
        public bool FindRecordIsExistByDateTimeRules(DateTime Date)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                DynamicEffectiveDailyReportDAO dao = new DynamicEffectiveDailyReportDAO(da);
                // Boolean counterpart of FindRecordExistByDateTimeRules, taking the same Date
                // argument.
                return dao.FindRecordIsExistByDateTimeDAO(Date);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region 指定时间段,机构是否已经存在的记录

        /// <summary>
        /// 指定时间段,机构是否已经存在的记录
        /// </summary>
        /// <param name="officeID">机构ID</param>
        /// <param name="Date">日期</param>
        /// <returns>是否存在</returns>
        public bool FindOneRecordIsExistByDateTimeRules(string officeID, DateTime Date)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                DynamicEffectiveDailyReportDAO dao = new DynamicEffectiveDailyReportDAO(da);
                // Boolean counterpart of FindOneRecordExistByDateTimeRules, taking the same office
                // and date.
                return dao.FindOneRecordIsExistByDateTimeDAO(officeID, Date);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion

        #region 在院病人清单数据
        /// <summary>
        /// 在院病人清单数据
        /// </summary>
        /// <param name="officeID">机构代码</param>
        /// <param name="Date">日期 到第二天</param>
        /// <returns>返回清单数据数据集</returns>
        public DataSet FindInhosPatientInfoRules(string officeID, DateTime Date)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                DynamicEffectiveDailyReportDAO dao = new DynamicEffectiveDailyReportDAO(da);
                // Date is forwarded unchanged; any extension to the following day happens inside
                // the DAO.
                return dao.FindInhosPatientInfoDAO(officeID, Date);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion


        #region 统计汇总段之前的在院人数
        /// <summary>
        /// 统计汇总段之前的在院人数
        /// </summary>
        /// <param name="officeID">机构代码</param>
        /// <param name="StartDate">段头日期</param>
        /// <param name="EndDate">段尾日期</param>
        /// <returns>返回统计结果</returns>
        public int FindInhoscountRule(string officeID, DateTime StartDate, DateTime EndDate)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                DynamicEffectiveDailyReportDAO dao = new DynamicEffectiveDailyReportDAO(da);
                // The count comes straight from the DAO as an int, with no default applied here. A
                // failure surfaces as LogonException, not as a zero count.
                return dao.FindInhoscountDAO(officeID, StartDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        
        /// <summary>
        /// 统计医院统计汇总段之前的在院人数
        /// </summary>
        /// <param name="StartDate">段头日期</param>
        /// <param name="EndDate">段尾日期</param>
        /// <returns>返回统计结果</returns>
        public int FindInhoscountRule(DateTime StartDate, DateTime EndDate)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                DynamicEffectiveDailyReportDAO dao = new DynamicEffectiveDailyReportDAO(da);
                // Overload without an office ID; it forwards only the two dates to the DAO's
                // two-argument FindInhoscountDAO.
                return dao.FindInhoscountDAO(StartDate, EndDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion


    }
}
