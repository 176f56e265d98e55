/*
 * Exposes the clinic daily-report base data as a set of stateless operations. Each one asks
 * DataAccessFactory for a fresh IDataAccess, opens it, hands it to a new
 * DailyReportOfClinicWorkDAO, returns or discards the DAO's result, and closes the connection in a
 * finally block. No connection, DAO or transaction is shared between calls, so the methods can be
 * called in any order. Only insertEntity and updateEntity wrap the DAO call in a
 * SingleTransaction, committed on success and rolled back on failure; the deletes and queries run
 * without one. Any exception raised inside a try block reaches the caller as a LogonException
 * whose InnerException is the original error.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.PatientCase.Report_BaseData;

namespace BusinessRules.His.PatientCase.Report_BaseData
{
    /// <summary>
    /// 门诊日报表-基础数据,规则类
    /// </summary>
    public class DailyReportOfClinicWorkRules
    {
        #region 构造函数

        /// <summary>
        /// The class has no fields, so one instance can serve any number of calls; all state lives
        /// in the locals of each method.
        /// </summary>
        public DailyReportOfClinicWorkRules()
        {

        }
        #endregion
        #region 插入数据

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="entityData">待插入的数据集</param>
        public void insertEntity(DataSet entityData)
        {
            // 打开数据库连接
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            // Open, the SingleTransaction constructor and Begin all sit outside the try block, so
            // an exception from any of them reaches the caller unwrapped and skips the finally
            // block's Close.
            db.Open();
            // The transaction is created on the same db that the DAO receives below, which is what
            // ties the DAO's writes to Commit and Rollback.
            SingleTransaction st = new SingleTransaction(db);
            st.Begin();

            try
            {
                // A new DAO is built for each call and bound to this call's connection; DAO
                // instances are never reused across methods.
                DailyReportOfClinicWorkDAO da = new DailyReportOfClinicWorkDAO(db);
                da.insertEntity(entityData);
                // Commit runs only after da.insertEntity returns; if the DAO or Commit itself
                // throws, control moves to the catch block and the transaction is rolled back.
                st.Commit();
            }
            catch (Exception ex)
            {
                // 错误处理
                st.Rollback();
                // Only the message is copied to the outer exception and the original is kept as
                // InnerException, so a caller that needs, for example, a database error code must
                // unwrap the LogonException first.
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
        /// 更新数据
        /// </summary>
        /// <param name="entityData">待更新的数据集</param>
        public void updateEntity(DataSet entityData)
        {
            // 打开数据库连接
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();
            SingleTransaction st = new SingleTransaction(db);
            st.Begin();

            try
            {
                DailyReportOfClinicWorkDAO da = new DailyReportOfClinicWorkDAO(db);
                da.updateEntity(entityData);
                // Same shape as insertEntity: the rows of entityData that the DAO writes through
                // db are committed together or, on any exception, rolled back together.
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

        #region 删除数据

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="entityData">待删除的数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            // 打开数据库连接
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            // Unlike insertEntity and updateEntity, no SingleTransaction is begun here, so this
            // method issues no Commit or Rollback around the DAO's delete; a failure is still
            // wrapped and the connection still closed.
            db.Open();

            try
            {
                DailyReportOfClinicWorkDAO da = new DailyReportOfClinicWorkDAO(db);
                da.deleteEntity(entityData);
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

        /// <summary>
        /// 按照部门Id和日期删除数据
        /// </summary>
        /// <param name="officeID">部门Id</param>
        /// <param name="Date">日期</param>
        public void deleteEntity(string officeID, DateTime Date)
        {
            // 打开数据库连接
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();

            try
            {
                DailyReportOfClinicWorkDAO da = new DailyReportOfClinicWorkDAO(db);
                // officeID and Date go to the DAO unchanged and nothing is returned, whereas
                // deleteRecordByOfficeIdRules takes the same two arguments and returns the DAO's
                // int.
                da.deleteEntity(officeID, Date);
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
                DailyReportOfClinicWorkDAO da = new DailyReportOfClinicWorkDAO(db);
                // The return value is computed before the finally block closes the connection, and
                // an ADO.NET DataSet holds its rows in memory, so the caller can still read it
                // afterwards.
                return da.FindByPrimaryKey(strKeyValue);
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

        #region 按主键集合查找数据
        /// <summary>
        /// 按主键集合查找数据的方法
        /// </summary>
        /// <param name="KeyValue">主键数据集合</param>
        /// <returns>数据集</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // 打开数据库连接
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();

            try
            {
                DailyReportOfClinicWorkDAO da = new DailyReportOfClinicWorkDAO(db);
                // The ArrayList is passed through without checks; how an empty list or mixed key
                // types are handled is left to the DAO.
                return da.FindByPrimaryKey(KeyValue);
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

        #region 规则方法

        /// <summary>
        /// 按部门Id查询数据
        /// </summary>
        /// <param name="officeID">部门ID</param>
        /// <param name="StartDate">起止时间1</param>
        /// <param name="EndDate">起止时间2</param>
        /// <returns>数据集</returns>
        public DataSet FindRecordByOfficeIdRules(string officeID, string StartDate, string EndDate)
        {
            // 打开数据库连接
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();

            try
            {
                DailyReportOfClinicWorkDAO da = new DailyReportOfClinicWorkDAO(db);
                // StartDate and EndDate are strings handed to the DAO with no parsing, validation
                // or swapping of a reversed range, so callers must format them as the DAO's query
                // expects.
                return da.FindRecordByOfficeIdDAO(officeID, StartDate, EndDate);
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

        /// <summary>
        /// 按部门Id查询数据(存在所输入的起始日期内的记录)
        /// </summary>
        /// <param name="officeID">部门Id</param>
        /// <param name="Date">时间</param>
        /// <returns>数据集</returns>
        public DataSet FindRecordByOfficeIdRules(string officeID, string Date)
        {
            // 打开数据库连接
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();

            try
            {
                DailyReportOfClinicWorkDAO da = new DailyReportOfClinicWorkDAO(db);
                // This overload takes a single date string instead of a range; as above, its
                // format is not checked here.
                return da.FindRecordByOfficeIdDAO(officeID, Date);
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

        /// <summary>
        /// 根据部门Id,操作员等查询数据
        /// </summary>
        /// <param name="officeID">部门Id</param>
        /// <param name="StartDate">起始日期</param>
        /// <param name="EndDate">截止日期</param>
        /// <param name="Operator">操作员</param>
        /// <returns>数据集</returns>
        public DataSet FindRecordByOfficeIdAndOperatorRules(string officeID, string StartDate,string EndDate,string Operator)
        {
            // 打开数据库连接
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();

            try
            {
                DailyReportOfClinicWorkDAO da = new DailyReportOfClinicWorkDAO(db);
                // Operator is passed on as a fourth filter, alongside the same office and
                // date-range strings that FindRecordByOfficeIdRules uses.
                return da.FindRecordByOfficeIdAndOperatorDAO(officeID, StartDate, EndDate, Operator);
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

        /// <summary>
        /// 根据日期判断记录是否存在(完成一者即可)
        /// </summary>
        /// <param name="Date">日期</param>
        /// <returns>数据集</returns>
        public DataSet FindRecordExistByDateTimeRules(DateTime Date)
        {
            // 打开数据库连接
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();

            try
            {
                DailyReportOfClinicWorkDAO da = new DailyReportOfClinicWorkDAO(db);
                // Returns the matching rows as a DataSet; FindRecordIsExistByDateTimeRules with
                // the same argument returns only a bool, which suits callers that need no row
                // data.
                return da.FindRecordExistByDateTimeDAO(Date);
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

        /// <summary>
        /// 根据部门Id和日期判断记录是否存在(完成一者即可)
        /// </summary>
        /// <param name="officeID">部门Id</param>
        /// <param name="Date">日期</param>
        /// <returns>数据集</returns>
        public DataSet FindRecordExistByDateTimeRules(string officeID,DateTime Date)
        {
            // 打开数据库连接
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();

            try
            {
                DailyReportOfClinicWorkDAO da = new DailyReportOfClinicWorkDAO(db);
                // Adds officeID to the date lookup; neither argument is checked, so a null
                // officeID reaches the DAO as is.
                return da.FindRecordExistByDateTimeDAO(officeID, Date);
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

        /// <summary>
        /// 按部门Id和日期判断记录是否存在(完成一者即可)
        /// </summary>
        /// <param name="officeID">部门Id</param>
        /// <param name="Date">日期</param>
        /// <returns>数据集</returns>
        public DataSet FindOneRecordExistByDateTimeRules(string officeID,DateTime Date)
        {
            // 打开数据库连接
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();

            try
            {
                DailyReportOfClinicWorkDAO da = new DailyReportOfClinicWorkDAO(db);
                // Calls a different DAO method from FindRecordExistByDateTimeRules(officeID, Date)
                // with the same arguments; which rows each one selects is decided in the DAO.
                return da.FindOneRecordExistByDateTimeDAO(officeID, Date);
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

        /// <summary>
        /// 根据日期判断记录是否存在(完成一者即可)
        /// </summary>
        /// <param name="Date">日期</param>
        /// <returns>是否存在</returns>
        public bool FindRecordIsExistByDateTimeRules(DateTime Date)
        {
            // 打开数据库连接
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();

            try
            {
                DailyReportOfClinicWorkDAO da = new DailyReportOfClinicWorkDAO(db);
                // The bool comes straight from the DAO; a database failure never yields false but
                // surfaces as a LogonException.
                return da.FindRecordIsExistByDateTimeDAO(Date);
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

        /// <summary>
        /// 按部门Id和日期判断记录是否存在(完成一者即可)
        /// </summary>
        /// <param name="officeID">部门Id</param>
        /// <param name="Date">日期</param>
        /// <returns>是否存在</returns>
        public bool FindRecordIsExistByDateTimeRules(string officeID, DateTime Date)
        {
            // 打开数据库连接
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();

            try
            {
                DailyReportOfClinicWorkDAO da = new DailyReportOfClinicWorkDAO(db);
                // Office-scoped counterpart of the bool check above, with the same connection and
                // error handling.
                return da.FindRecordIsExistByDateTimeDAO(officeID, Date);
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

        /// <summary>
        /// 按部门Id和日期判断记录是否存在(完成一者即可)
        /// </summary>
        /// <param name="officeID">部门Id</param>
        /// <param name="Date">日期</param>
        /// <returns>是否存在</returns>
        public bool FindOneRecordIsExistByDateTimeRules(string officeID,DateTime Date)
        {
            // 打开数据库连接
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();

            try
            {
                DailyReportOfClinicWorkDAO da = new DailyReportOfClinicWorkDAO(db);
                // Pairs with FindOneRecordExistByDateTimeRules the way the IsExist methods pair
                // with the DataSet ones: same arguments, a bool instead of rows.
                return da.FindOneRecordIsExistByDateTimeDAO(officeID, Date);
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

        /// <summary>
        /// 按日期判断是否有操作员处于"签入"或"登记中"状态
        /// </summary>
        /// <param name="Date">日期</param>
        /// <returns>是否存在</returns>
        public bool FindRecordIsOperatorMarkByDateTimeRules(DateTime Date)
        {
            // 打开数据库连接
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();

            try
            {
                DailyReportOfClinicWorkDAO da = new DailyReportOfClinicWorkDAO(db);
                // Date is passed unchanged; the check for operator states is carried out entirely
                // inside the DAO.
                return da.FindRecordIsOperatorMarkByDateTimeDAO(Date);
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

        /// <summary>
        /// 按日期查询前一天的数据
        /// </summary>
        /// <param name="Date">日期</param>
        /// <returns>数据集</returns>
        public DataSet FindYestodayRecordExistByDateTimeRules(DateTime Date)
        {
            // 打开数据库连接
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();

            try
            {
                DailyReportOfClinicWorkDAO da = new DailyReportOfClinicWorkDAO(db);
                // No date arithmetic happens here: Date goes to the DAO unchanged, so any shift to
                // the previous day is made by the DAO.
                return da.FindYestodayRecordExistByDateTimeDAO(Date);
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

        /// <summary>
        ///  按部门Id删除数据
        /// </summary>
        /// <param name="officeID">部门Id</param>
        /// <param name="Date">日期</param>
        /// <returns>影响行数</returns>
        public int deleteRecordByOfficeIdRules(string officeID, DateTime Date)
        {
            // 打开数据库连接
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();

            try
            {
                DailyReportOfClinicWorkDAO da = new DailyReportOfClinicWorkDAO(db);
                // Returns the DAO's int unchanged; like the other deletes in this class, it runs
                // without a transaction begun here.
                return da.deleteRecordByOfficeIdDAO(officeID, Date);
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
        /// <summary>
        /// 查询指定日期的挂号情况统计信息
        /// </summary>
        /// <param name="dateTime">切换日期：当天的0点</param>
        /// <returns>数据集</returns>
        public DataSet GetRegisterInfo(DateTime dateTime)
        {
            // 打开数据库连接
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();

            try
            {
                DailyReportOfClinicWorkDAO dao = new DailyReportOfClinicWorkDAO(db);
                // dateTime is not truncated here: a caller passing 14:30 instead of midnight sends
                // 14:30 to the DAO, so the caller must keep the midnight rule from the doc
                // comment.
                return dao.GetRegisterInfo(dateTime);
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
        /// <summary>
        /// 查询指定日期和执行科室的挂号情况统计信息
        /// </summary>
        /// <param name="dateTime">切换日期：当天的0点</param>
        /// <returns>数据集</returns>
        public DataSet GetRegisterInfo(DateTime dateTime,string registerOfficeId)
        {
            // 打开数据库连接
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();

            try
            {
                DailyReportOfClinicWorkDAO dao = new DailyReportOfClinicWorkDAO(db);
                // registerOfficeId narrows the same statistics to one office and is not checked
                // for null or empty before the call.
                return dao.GetRegisterInfo(dateTime, registerOfficeId);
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
        /// <summary>
        /// 查询指定日期的就诊情况统计信息
        /// </summary>
        /// <param name="dateTime">切换日期：当天的0点</param>
        /// <returns>数据集</returns>
        public DataSet GetClinicInfo(DateTime dateTime)
        {
            // 打开数据库连接
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();

            try
            {
                DailyReportOfClinicWorkDAO dao = new DailyReportOfClinicWorkDAO(db);
                // Same handling as GetRegisterInfo(dateTime): the date reaches the DAO exactly as
                // given.
                return dao.GetClinicInfo(dateTime);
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
        /// <summary>
        /// 查询指定日期和执行科室的就诊情况统计信息
        /// </summary>
        /// <param name="dateTime">切换日期：当天的0点</param>
        /// <returns>数据集</returns>
        public DataSet GetClinicInfo(DateTime dateTime, string registerOfficeId)
        {
            // 打开数据库连接
            IDataAccess db = DataAccessFactory.instance.CreateDataAccess();
            db.Open();

            try
            {
                DailyReportOfClinicWorkDAO dao = new DailyReportOfClinicWorkDAO(db);
                // Office-scoped form of GetClinicInfo; the DAO receives dateTime and
                // registerOfficeId unchanged.
                return dao.GetClinicInfo(dateTime, registerOfficeId);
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
    }
}
