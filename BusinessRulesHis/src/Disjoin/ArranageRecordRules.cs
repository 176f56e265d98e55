/*
 * Serves as the business layer for scheduling records: it inserts, updates and deletes rows and
 * runs many scheduling, doctor and examination queries, each by creating an ArranageRecordDAO on a
 * new IDataAccess. Every method opens its own connection and closes it in finally, so nothing is
 * shared between calls. insertEntity, updateEntity, deleteEntity and UpdateArrangeRecord run
 * inside a SingleTransaction that commits on success and rolls back on failure; the other methods,
 * including RecordUserArranage, UpdateBespeakRecord and UpdateBespokeBeclinic, call the DAO with
 * no SingleTransaction. FindArranageWorkTypeInfo alone adds logic of its own, keeping only rows
 * whose ONDUTY to OFFDUTY span holds the requested time of day. Failures inside each try surface
 * as LogonException wrapping the original.
 */
using System;
using System.Data;
using Sylatro.Data;
using System.Collections;
using EntityDAO.His.Disjoin;
using System.Data.SqlClient;
using EntityData.His.Disjoin;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.Disjoin
{
    /// <summary>
    /// Has no fields; each method builds and releases its own connection and DAO, so one instance
    /// can serve any sequence of calls.
    /// </summary>
    public class ArranageRecordRules
    {
	/// <summary>
        /// 增加一条记录。
        /// </summary>
        /// <param name="entityData">一行记录集。</param>
        public  void insertEntity(DataSet entityData)  //增加
        {
            // Open and Begin both sit before the try, so a failure there escapes unwrapped and
            // neither Rollback nor Close runs for it.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            // The DAO below is created on this same dataAccess, which is what places its write
            // inside this transaction.
            SingleTransaction singleTransaction = new SingleTransaction(dataAccess);
            singleTransaction.Begin();
            try
            {
                ArranageRecordDAO arranageRecordDAO = new ArranageRecordDAO(dataAccess);
                arranageRecordDAO.insertEntity(entityData);
                // Commit is reached only if the DAO call returned normally; a throw jumps to
                // Rollback instead.
                singleTransaction.Commit();
            }
            catch (Exception exp)
            {
                // Rollback happens before the LogonException is thrown, while the connection is
                // still open; finally then closes it.
                singleTransaction.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                // Closes the connection after the transaction has been committed or rolled back,
                // on both paths.
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 更新一条记录。
        /// </summary>
        /// <param name="entityData">一行记录集。</param>
        public  void updateEntity(DataSet entityData)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction singleTransaction = new SingleTransaction(dataAccess);
            singleTransaction.Begin();
  
            try
            {
                ArranageRecordDAO arranageRecordDAO = new ArranageRecordDAO(dataAccess);
                arranageRecordDAO.updateEntity(entityData);
                singleTransaction.Commit();
            }
            catch (Exception exp)
            {
                singleTransaction.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
           
        }


       /// <summary>
        /// 删除一条记录。
        /// </summary>
        /// <param name="entityData">一行记录集。</param>
        public void deleteEntity(DataSet entityData) 
        {
          IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
          dataAccess.Open();
          SingleTransaction singleTransaction = new SingleTransaction(dataAccess);
          singleTransaction.Begin();
          try
          {
              ArranageRecordDAO arranageRecordDAO = new ArranageRecordDAO(dataAccess);
              arranageRecordDAO.deleteEntity(entityData);
              singleTransaction.Commit();
          }
          catch (Exception exp)
          {
              singleTransaction.Rollback(); 
              throw new LogonException(exp.Message, exp);
           }
           finally
           {
               dataAccess.Close();
           }
       }
       
       /// <summary>
       /// 主键查询。
       /// </summary>
       /// <param name="strKeyValue">查询字符串</param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Read-only lookup with no transaction; the key is passed to the DAO as an object
            // without conversion.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ArranageRecordDAO arranageRecordDAO = new ArranageRecordDAO(dataAccess);
                DataSet dataSet = arranageRecordDAO.FindByPrimaryKey(strKeyValue);
                return dataSet;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// 根据关键字查询数据
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // The ArrayList goes to the DAO as is; nothing here checks for a null or empty list.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ArranageRecordDAO arranageRecordDAO = new ArranageRecordDAO(dataAccess);
                DataSet dataSet = arranageRecordDAO.FindByPrimaryKey(KeyValue);
                return dataSet;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 查询所有记录。
        /// </summary>
        /// <returns>符合条件的记录集。</returns>
        public DataSet FindAll()
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
               ArranageRecordDAO arranageRecordDAO = new ArranageRecordDAO(dataAccess);
               DataSet dataSet = arranageRecordDAO.FindAll();
               return dataSet;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Returns the DAO's integer result unchanged. No SingleTransaction is opened here, so
        /// whatever the DAO writes is not wrapped in a Begin and Commit pair by this method.
        /// </summary>
        public int RecordUserArranage(string officeid, string doctorid, string worktype, DateTime date)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ArranageRecordDAO dao = new ArranageRecordDAO(dataAccess);
                return dao.RecordUserArranage(officeid, doctorid, worktype, date);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 按着时间段查询
        /// </summary>
        public DataSet FindByTime(DateTime beginTime, DateTime endTime)
        {
            // Both bounds are forwarded unchanged; nothing here checks that beginTime is not after
            // endTime.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ArranageRecordDAO dao = new ArranageRecordDAO(dataAccess);
                return dao.FindByTime(beginTime, endTime);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public int UpdateArrangeRecord(DataSet entityData)
        {
            // Initialised so the variable is definitely assigned for the return after the try and
            // finally blocks.
            int result = 0;
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            SingleTransaction singleTransaction = new SingleTransaction(dataAccess);
            singleTransaction.Begin();
            try
            {
                ArranageRecordDAO dao = new ArranageRecordDAO(dataAccess);
                // The DAO's integer result is kept and returned only after Commit; if anything
                // throws, the catch rethrows and the return below is never reached.
                result = dao.UpdateArrangeRecord(entityData);
                singleTransaction.Commit();
            }
            catch (Exception exp)
            {
                singleTransaction.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
            // Reached only on success, after finally has already closed the connection.
            return result;
        }

        /// <summary>
        /// Overload of FindByTime that also forwards officeID to narrow the range query.
        /// </summary>
        public DataSet FindByTime(DateTime beginTime, DateTime endTime, String officeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ArranageRecordDAO dao = new ArranageRecordDAO(dataAccess);
                return dao.FindByTime(beginTime, endTime, officeID);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Forwards office and time to the DAO and returns its DataSet as is.
        /// </summary>
        public DataSet FindDoctorInfo(String officeID, DateTime time)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ArranageRecordDAO dao = new ArranageRecordDAO(dataAccess);
                return dao.FindDoctorInfo(officeID, time);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Separate DAO query from FindDoctorInfo, taking the same office and time arguments.
        /// </summary>
        public DataSet FindDoctorInfoForAutoRegister(String officeID, DateTime time)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ArranageRecordDAO dao = new ArranageRecordDAO(dataAccess);
                return dao.FindDoctorInfoForAutoRegister(officeID, time);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Takes only the office ID; no date is passed to the DAO for this query.
        /// </summary>
        public DataSet FindDoctorInfoWithOutArr(String officeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ArranageRecordDAO dao = new ArranageRecordDAO(dataAccess);
                return dao.FindDoctorInfoWithOutArr(officeID);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Forwards the time range and office to the DAO's examination query and returns its
        /// DataSet.
        /// </summary>
        public DataSet FindExamine(DateTime beginTime, DateTime endTime, String officeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ArranageRecordDAO dao = new ArranageRecordDAO(dataAccess);
                return dao.FindExamine(beginTime, endTime, officeID);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// Three-argument form; the overload below adds a type string that is forwarded too.
        /// </summary>
        public DataSet FindDoctorExaminesInfo(DateTime beginTime, DateTime endTime, String officeID)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ArranageRecordDAO dao = new ArranageRecordDAO(dataAccess);
                return dao.FindDoctorExaminesInfo(beginTime, endTime, officeID);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// Same as the three-argument overload with _type passed through to the DAO unchanged.
        /// </summary>
        public DataSet FindDoctorExaminesInfo(DateTime beginTime, DateTime endTime, String officeID, string _type)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ArranageRecordDAO dao = new ArranageRecordDAO(dataAccess);
                return dao.FindDoctorExaminesInfo(beginTime, endTime, officeID, _type);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// 获取表中所有医生
        /// </summary>
        /// <param name="officeID"></param>
        /// <param name="time"></param>
        public DataSet FindAllDoctorInfo(String officeID, DateTime time)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ArranageRecordDAO dao = new ArranageRecordDAO(dataAccess);
                return dao.FindAllDoctorInfo(officeID, time);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Overload that takes a start and end time plus a doctor ID instead of a single time.
        /// </summary>
        public DataSet FindAllDoctorInfo(String officeID, DateTime starttime, DateTime endtime, String doctorid)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ArranageRecordDAO dao = new ArranageRecordDAO(dataAccess);
                return dao.FindAllDoctorInfo(officeID, starttime, endtime, doctorid);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        /// <summary>
        /// Overload that adds a work type string to the office and time.
        /// </summary>
        public DataSet FindAllDoctorInfo(String officeID, DateTime time, string workType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ArranageRecordDAO dao = new ArranageRecordDAO(dataAccess);
                return dao.FindAllDoctorInfo(officeID, time,workType);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }



        /// <summary>
        /// Returns the DAO's integer result. Like RecordUserArranage, it runs without a
        /// SingleTransaction on this connection.
        /// </summary>
        public int UpdateBespeakRecord(string officeid, string doctorid, string worktype, DateTime date)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ArranageRecordDAO dao = new ArranageRecordDAO(dataAccess);
                return dao.UpdateBespeakRecord(officeid, doctorid, worktype, date);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        /// <summary>
        /// Returns the DAO's DataSet unfiltered, unlike FindArranageWorkTypeInfo, which trims rows
        /// by duty hours.
        /// </summary>
        public DataSet FindArranageInfo(String officeID, String doctorID, DateTime date)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ArranageRecordDAO dao = new ArranageRecordDAO(dataAccess);
                return dao.FindArranageInfo(officeID, doctorID, date);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// 得到需要到诊的医生，只保留给定时间处于上下班时间之间的排班
        /// </summary>
        /// <param name="officeID">科室</param>
        /// <param name="doctorID">医生</param>
        /// <param name="date">日期</param>
        public DataSet FindArranageWorkTypeInfo(String officeID, String doctorID, DateTime date)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                // Both start null; ds is filled by the DAO and ret becomes an empty copy of its
                // schema.
                DataSet ds = null;
                DataSet ret = null;
                ArranageRecordDAO dao = new ArranageRecordDAO(dataAccess);

                ds = dao.FindArranageWorkTypeInfo(officeID, doctorID, date);

                // Clone copies the tables and columns but not the rows, so ret starts with an
                // empty first table whose columns match ds and can receive imported rows.
                ret = ds.Clone();
                // Only the first table is filtered; any further tables in ds stay empty in ret. If
                // the DAO returns no rows, the empty clone is returned.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Both bounds are inclusive and compare only the time of day. Example: date at
                    // 09:30 with ONDUTY 08:00 and OFFDUTY 12:00 keeps the row, and 12:00 exactly
                    // is also kept, while 14:00 drops it. Since the test is ONDUTY at or before
                    // and OFFDUTY at or after the time, a span with OFFDUTY earlier than ONDUTY
                    // never matches. A null or non-TimeSpan value makes the cast throw, which the
                    // catch wraps.
                    if (date.TimeOfDay >= (TimeSpan)dr["ONDUTY"] &&
                       date.TimeOfDay <= (TimeSpan)dr["OFFDUTY"])
                    {
                        // ImportRow copies the row with its values into ret, leaving ds unchanged.
                        ret.Tables[0].ImportRow(dr);
                    }
                }
                return ret;
            }
            catch (Exception exp)
            {
                // Also catches a failed TimeSpan cast or an absent first table from the filtering
                // above, not only DAO errors.
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// Forwards office, date and work type to the DAO's query and returns its DataSet.
        /// </summary>
        public DataSet FindArranageDoctorInfo(String officeID, DateTime date, string workType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ArranageRecordDAO dao = new ArranageRecordDAO(dataAccess);
                return dao.FindArranageDoctorInfo(officeID, date, workType);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }

        }


        /// <summary>
        /// Overload without an office ID: only date and work type reach the DAO.
        /// </summary>
        public DataSet FindArranageDoctorInfo(DateTime date, string workType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ArranageRecordDAO dao = new ArranageRecordDAO(dataAccess);
                return dao.FindArranageDoctorInfo(date, workType);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// Adds a work type to the three-argument FindArranageInfo; the result is returned without
        /// the duty-hour filter.
        /// </summary>
        public DataSet FindArranageInfo(String officeID, String doctorID, DateTime date, string workType)
        {
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ArranageRecordDAO dao = new ArranageRecordDAO(dataAccess);
                return dao.FindArranageInfo(officeID, doctorID, date, workType);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// 修改总床位数
        /// </summary>
        /// <param name="officeID"></param>
        /// <param name="doctorID"></param>
        /// <param name="worktype"></param>
        /// <param name="date"></param>
        public void UpdateBespokeBeclinic(string officeID, string doctorID, string worktype, DateTime date)
        {
            // Returns nothing and opens no SingleTransaction; the DAO call runs directly on this
            // connection, and the connection is closed in finally.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ArranageRecordDAO dao = new ArranageRecordDAO(dataAccess);
                dao.UpdateBespokeBeclinic(officeID, doctorID, worktype ,date);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        // 根据科室医生查询可使用床位数、挂号记录床位
        public DataSet FindArrageDoctor(string doctorid, string officeid, DateTime execdate)
        {
            // Opens its own connection for this one query and closes it in finally; any failure
            // reaches the caller as a LogonException.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess();
            dataAccess.Open();
            try
            {
                ArranageRecordDAO dao = new ArranageRecordDAO(dataAccess);
                return dao.FindArrageDoctor(doctorid, officeid, execdate);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                dataAccess.Close();
            }
        }
    }
}
