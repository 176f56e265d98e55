/*
 * Runs outpatient workload record changes and several statistics reports by opening a data access
 * object for each call, building OutpatientWorkCaseReportDAO on it, and closing it in a finally
 * block on every path. Insert and update wrap the DAO call in a SingleTransaction that commits on
 * success and rolls back on an exception, while delete and the queries run without one. Every
 * exception raised inside a try block is rethrown as a LogonException that keeps the original
 * message and holds the original exception as its inner exception. The two day-report methods
 * reshape the DAO's r_DayReport table in memory. They join per-department open-bed counts from
 * OfficePatientCaseAmountDAO and derive bed-day totals and percentage rates row by row.
 */
using System;

using Sylatro.Data;
using EntityDAO.His.PatientCase.Report_BaseData.DorreNo;
using Sylatro.ExceptionManagement;
using EntityData.His.PatientCase.Report_BaseData.DorreNo;
using EntityDAO.His.PatientCase.Report_BaseData;
using System.Data;


namespace BusinessRules.His.PatientCase.Report_BaseData.DorreNo
{
    /// <summary>
    /// Business rules for outpatient workload records and the department, doctor and bed statistics
    /// reports.
    /// </summary>
    public class OutpatientWorkCaseReportRules
    {
        /// <summary>
        /// The class holds no fields; each method creates and closes its own connection, so nothing
        /// carries over from one call to the next.
        /// </summary>
        public OutpatientWorkCaseReportRules() { }

        /// <summary>
        /// 新增门诊工作量统计记录
        /// </summary>
        /// <param name="entityData">门诊工作量统计实体</param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            // Open and Begin run before the try, so an exception from either reaches the caller as
            // thrown, not wrapped in LogonException.
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            SingleTransaction m_Tx = new SingleTransaction(m_AccessObj);
            m_Tx.Begin();
            try
            {                
                // The DAO shares the access object the transaction was begun on.
                OutpatientWorkCaseReportDAO work_DAO = new OutpatientWorkCaseReportDAO(m_AccessObj);
                
                work_DAO.insertEntity(entityData);

                // Commit is the last step inside try, so any DAO failure reaches the catch before
                // anything is committed.
                m_Tx.Commit();

            }
            catch (System.Exception e)
            {
                // Rollback comes before the rethrow, so the transaction is undone before finally
                // closes the connection.
                m_Tx.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Runs after the commit, or after the rollback and rethrow, so the connection is
                // closed on both paths.
                m_AccessObj.Close();
            }
        }

        /// <summary>
        /// 修改门诊工作量统计记录
        /// </summary>
        /// <param name="entityData">门诊工作量统计实体</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            // Same open, begin, commit-or-rollback and close sequence as insertEntity, applied to
            // the DAO's update.
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            SingleTransaction m_Tx = new SingleTransaction(m_AccessObj);
            m_Tx.Begin();
            try
            {
               
                 OutpatientWorkCaseReportDAO work_DAO = new OutpatientWorkCaseReportDAO(m_AccessObj);
                 work_DAO.updateEntity(entityData);
                 m_Tx.Commit();

            }
            catch (System.Exception e)
            {
                m_Tx.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            }
        }

        /// <summary>
        /// 删除门诊工作量统计记录
        /// </summary>
        /// <param name="entityData">门诊工作量统计实体</param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            // Unlike insert and update, this delete runs without a transaction, so each statement
            // the DAO runs stands by itself.
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();

            try
            {
                OutpatientWorkCaseReportDAO work_DAO = new OutpatientWorkCaseReportDAO(m_AccessObj);
                work_DAO.deleteEntity(entityData);

            }
            catch (System.Exception e)
            {
                // With no transaction there is nothing to roll back here; the exception is only
                // wrapped and passed on.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            }
        }

        /// <summary>
        /// 主键查询 门诊工作量统计记录
        /// </summary>
        /// <param name="strKeyValue">查询条件</param>
        /// <returns>包含查询数据的dataset</returns>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            // The query methods share one shape: open, build the DAO, return its result from
            // inside try, and let finally close the connection once the return value has been
            // produced.
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            try
            {
                    OutpatientWorkCaseReportDAO work_DAO = new OutpatientWorkCaseReportDAO(m_AccessObj);
                    // This overload takes any single key; a call whose argument is statically
                    // typed as ArrayList binds to the overload below instead.
                    return work_DAO.FindByPrimaryKey(strKeyValue);


            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            }


        }

        /// <summary>
        /// 主键查询 门诊工作量统计记录
        /// </summary>
        /// <param name="KeyValue">查询条件集合</param>
        /// <returns>包含查询数据的dataset</returns>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // Chosen over the object overload whenever the argument's static type is ArrayList, so
            // several key values reach the DAO as one collection.
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            try
            {
                OutpatientWorkCaseReportDAO work_DAO = new OutpatientWorkCaseReportDAO(m_AccessObj);
                return work_DAO.FindByPrimaryKey(KeyValue);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            } 
        }

        /// <summary>
        /// 根据科室查询满足用户输入的统计时间单个科室的门诊工作量统计分析数据
        /// </summary>
        /// <param name="officeID">科室编码</param>
        /// <param name="doctorID">医生编码</param>
        /// <param name="StartDate">开始统计时间</param>
        /// <returns></returns>
        public OutpatientWorkCaseReportData FindRecordByOfficeId(string officeID,string doctorID, DateTime StartDate)
        {
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            try
            {
                OutpatientWorkCaseReportDAO work_DAO = new OutpatientWorkCaseReportDAO(m_AccessObj);
                // Returns the DAO's entity rather than a DataSet; officeID, doctorID and StartDate
                // pass through unchanged, so how they filter is decided by the DAO query.
                return work_DAO.FindRecordByOfficeId(officeID, doctorID, StartDate);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            }
        }

        /// <summary>
        /// 医生门诊量(或收费)返回报表
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public DataSet DoctorClinicAmountBackReport(DateTime StartDate, DateTime EndDate, string OfficeID)
        {
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            try
            {
                OutpatientWorkCaseReportDAO work_DAO = new OutpatientWorkCaseReportDAO(m_AccessObj);
                return work_DAO.DoctorClinicAmountBackReport(StartDate, EndDate, OfficeID);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            }
        }
        /// <summary>
        /// "0" is passed as the department id when none is given; its meaning is decided by the DAO
        /// query.
        /// </summary>
        public DataSet DoctorClinicAmountBackReport(DateTime StartDate, DateTime EndDate)
        {
            // Delegating keeps one copy of the connection handling; this form differs from the
            // three-argument one only by the fixed department value.
            return this.DoctorClinicAmountBackReport(StartDate, EndDate, "0");
        }
        /// <summary>
        /// 各科门诊收费统计日报表
        /// </summary>
        /// <returns></returns>
        public DataSet OfficeSumAmountReport(DateTime StartDate, DateTime EndDate)
        {
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            try
            {
                OutpatientWorkCaseReportDAO work_DAO = new OutpatientWorkCaseReportDAO(m_AccessObj);
                // Both dates pass through unchanged, so whether the range is inclusive is set by
                // the DAO query.
                return work_DAO.OfficeSumAmountReport(StartDate, EndDate);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            }
        }
        /// <summary>
        /// 挂号收入统计报表
        /// </summary>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <returns></returns>
        public DataSet RegisterGetMoney(DateTime StartDate, DateTime EndDate)
        {
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            try
            {
                OutpatientWorkCaseReportDAO work_DAO = new OutpatientWorkCaseReportDAO(m_AccessObj);
                // Same pass-through shape as OfficeSumAmountReport; only the DAO method differs.
                return work_DAO.RegisterGetMoney(StartDate, EndDate);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            }
        }

        /// <summary>
        /// 医生门诊收入统计报表
        /// </summary>
        /// <returns></returns>
        public DataSet DoctorGotMoneyReport(DateTime StartDate, DateTime EndDate)
        {
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            try
            {
                OutpatientWorkCaseReportDAO work_DAO = new OutpatientWorkCaseReportDAO(m_AccessObj);
                // Same pass-through shape again, calling the DAO's DoctorGotMoneyReport.
                return work_DAO.DoctorGotMoneyReport(StartDate, EndDate);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                m_AccessObj.Close();
            }
        }
        /// <summary>
        /// Adds open beds (KFC) to the daily report and computes actual open beds as open beds
        /// times the number of days in the range.
        /// </summary>
        public DataSet FenneTixDayReport(DateTime StartDate, DateTime EndDate)
        {
            DataSet ds = new DataSet("DayReport");
            // Day count uses whole days of End minus Start; the +1 below counts both ends, e.g.
            // 1st to 3rd gives 2 + 1 = 3 days.
            TimeSpan spanTimeDays = EndDate - StartDate;

            // The day count above drops partial days: 1st 08:00 to 3rd 07:00 is 1 day 23 hours, so
            // Days is 1 and the multiplier is 2. If EndDate is two days before StartDate, Days is
            // -2 and the multiplier becomes -1.
            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            try
            {


                OutpatientWorkCaseReportDAO work_DAO = new OutpatientWorkCaseReportDAO(m_AccessObj);
                // The DAO must return a table named r_DayReport with OFFICEID and SHIJIKAICHUANG
                // columns and no KFC column yet, since Columns.Add throws on a duplicate name.
                ds = work_DAO.FenneTixDayReport(StartDate, EndDate);




                //添加列开放床
                ds.Tables["r_DayReport"].Columns.Add("KFC", typeof(System.Int32));


                // Built on the same access object, so both reads happen on one open connection
                // before finally closes it.
                OfficePatientCaseAmountDAO OfficePatientCaseAmountDAO1 = new OfficePatientCaseAmountDAO(m_AccessObj);
                // Open-bed counts for every department, matched to report rows by OFFICEID.
                DataSet dataSetKFC = OfficePatientCaseAmountDAO1.FindAllInfo();
                // Adding KFC gives every existing row a DBNull value there; it only changes for
                // departments matched below.
                foreach (DataRow dr in ds.Tables["r_DayReport"].Rows)
                {
                    // BeginEdit holds the changes to KFC and SHIJIKAICHUANG as proposed values
                    // until EndEdit commits them together for the row.
                    dr.BeginEdit();
                    // Every bed row is scanned for every report row with no break, so if OFFICEID
                    // repeats in the bed data, the last nonzero match is what remains; 20 report
                    // rows against 50 department rows make 1,000 comparisons.
                    foreach (DataRow rowKFC in dataSetKFC.Tables[0].Rows)
                    {
                        // Both ids are compared as strings, so an integer 5 and the text "5"
                        // match, and two DBNull ids both become an empty string and match as well.
                        if (rowKFC["OFFICEID"].ToString() == dr["OFFICEID"].ToString())
                        {
                            // Departments with zero open beds leave KFC and the actual-open value
                            // as they came from the query.
                            if (Convert.ToInt32(rowKFC["AMOUNT"]) != 0)
                            {
                                //开放床
                                dr["KFC"] = rowKFC["AMOUNT"].ToString();
                                //实际开床=开放床*统统计天数
                                int kfc = Convert.ToInt32(dr["KFC"]);
                                // E.g. 30 open beds over 3 days gives 90 bed-days.
                                dr["SHIJIKAICHUANG"] = kfc * (spanTimeDays.Days + 1);
                            }
                        }
                    }
                    // EndEdit commits the row's proposed values; a row with no match keeps its
                    // query values untouched.
                    dr.EndEdit();
                }

                // The DAO's DataSet is returned with the added KFC column and holds its rows in
                // memory, so it stays usable after finally closes the connection.
                return ds;
            }
            catch (System.Exception ex)
            {
                // Any failure, including a missing table or column or a DBNull AMOUNT that
                // Convert.ToInt32 cannot convert, reaches the caller as LogonException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AccessObj.Close();
            }
        }

        /// <summary>
        /// 科室工作情况日报表
        /// </summary>
        /// <param name="startDate">开始日期</param>
        /// <param name="endDate">截至日期</param>
        /// <returns></returns>
        public DataSet FenneTixWorkCaseReport(DateTime StartDate, DateTime EndDate)
        {
            DataSet ds = new DataSet("DayReport");
            // Same inclusive day count as FenneTixDayReport: Days plus one turns open beds into
            // bed-days.
            TimeSpan spanTimeDays = EndDate - StartDate;

            IDataAccess m_AccessObj = DataAccessFactory.instance.CreateDataAccess();
            m_AccessObj.Open();
            try
            {
                OutpatientWorkCaseReportDAO work_DAO = new OutpatientWorkCaseReportDAO(m_AccessObj);
                // This reuses the DAO's day-report query. The table must also supply CHUYUAN,
                // SHIJIYONGCHUANG, INHOSDAYS, ZHIYU, HAOZHUAN, WEIYU, CHUYUANSIWANG, FUHE,
                // FUHEANDNO, SIWANG and LIUGUAN, which the steps below read by name. It must not
                // already contain any of the eleven columns added next.
                ds = work_DAO.FenneTixDayReport(StartDate, EndDate);

                //添加列开放床KFC
                ds.Tables["r_DayReport"].Columns.Add("KFC", typeof(System.Int32));
                //添加列病床周转BINGCHUANGZHOUZHUAN
                ds.Tables["r_DayReport"].Columns.Add("BINGCHUANGZHOUZHUAN", typeof(System.Decimal));
                //添加列病床工作日BINGCHUANGGONGZUORI
                ds.Tables["r_DayReport"].Columns.Add("BINGCHUANGGONGZUORI", typeof(System.Decimal));
                //添加列病床使用率BINGCHUANGSHIYONGLV
                ds.Tables["r_DayReport"].Columns.Add("BINGCHUANGSHIYONGLV", typeof(System.Decimal));
                //添加列出院平均住院CHUYUANPINJUNZHUYUAN
                ds.Tables["r_DayReport"].Columns.Add("CHUYUANPINJUNZHUYUAN", typeof(System.Decimal));
                //添加列治愈率ZHIYULV
                ds.Tables["r_DayReport"].Columns.Add("ZHIYULV", typeof(System.Decimal));
                //添加列好转率HAOZHUANLV
                ds.Tables["r_DayReport"].Columns.Add("HAOZHUANLV", typeof(System.Decimal));
                //添加列未愈率WEIYULV
                ds.Tables["r_DayReport"].Columns.Add("WEIYULV", typeof(System.Decimal));
                //添加列死亡率SIWANGLV
                ds.Tables["r_DayReport"].Columns.Add("SIWANGLV", typeof(System.Decimal));
                //添加列符合率FUHELV
                ds.Tables["r_DayReport"].Columns.Add("FUHELV", typeof(System.Decimal));
                //添加列留观率LIUGUANLV
                ds.Tables["r_DayReport"].Columns.Add("LIUGUANLV", typeof(System.Decimal));

                // Same department bed lookup as in FenneTixDayReport, matched on the string form
                // of OFFICEID.
                OfficePatientCaseAmountDAO OfficePatientCaseAmountDAO1 = new OfficePatientCaseAmountDAO(m_AccessObj);
                DataSet dataSetKFC = OfficePatientCaseAmountDAO1.FindAllInfo();
                // For each row, bed figures come first, and only for a matched department with
                // nonzero open beds; then discharge rates; then FUHELV and LIUGUANLV, which do not
                // depend on a match. Example: 15 discharges with INHOSDAYS 120, ZHIYU 12, HAOZHUAN
                // 2, WEIYU 0 and CHUYUANSIWANG 1 give an average stay of 8 and rates of 80, about
                // 13.33, 0 and about 6.67 percent, kept unrounded as decimals.
                foreach (DataRow dr in ds.Tables["r_DayReport"].Rows)
                {
                    dr.BeginEdit();
                    foreach (DataRow rowKFC in dataSetKFC.Tables[0].Rows)
                    {
                        // Same string comparison and last-match-wins scan as the earlier report,
                        // so duplicate OFFICEID rows overwrite each other's bed results.
                        if (rowKFC["OFFICEID"].ToString() == dr["OFFICEID"].ToString())
                        {
                            // The rates below that divide by kfc are only computed here, so a
                            // department with zero open beds never divides by it.
                            if (Convert.ToInt32(rowKFC["AMOUNT"]) != 0)
                            {
                                //开放床
                                dr["KFC"] = rowKFC["AMOUNT"].ToString();
                                //实际开床=开放床*统统计天数
                                int kfc = Convert.ToInt32(dr["KFC"]);
                                // With 30 open beds over 3 days this sets 90, and 15 discharges
                                // then give a turnover of 15 / 30 = 0.5; a DBNull CHUYUAN leaves
                                // turnover empty.
                                dr["SHIJIKAICHUANG"] = kfc * (spanTimeDays.Days + 1);
                                //病床周转率=出院人数/开放床位
                                if (!(dr["CHUYUAN"] is System.DBNull))
                                    dr["BINGCHUANGZHOUZHUAN"] = Convert.ToDecimal(dr["CHUYUAN"]) / Convert.ToDecimal(kfc);
                                // Both results use kfc, and usage also uses the SHIJIKAICHUANG
                                // value just set: 72 occupied bed-days over 30 beds give 2.4 work
                                // days, and 72 / 90 * 100 gives 80 percent. If the day multiplier
                                // is zero, as with an EndDate between one and two days before
                                // StartDate, SHIJIKAICHUANG is zero, the usage division throws
                                // DivideByZeroException and the report fails as LogonException.
                                if (!(dr["SHIJIYONGCHUANG"] is System.DBNull))
                                {
                                    //病床工作日=历史占用床位/开放床位
                                    dr["BINGCHUANGGONGZUORI"] = Convert.ToDecimal(dr["SHIJIYONGCHUANG"]) / Convert.ToDecimal(kfc);
                                    //病床使用率=历史占用床位/实际开放
                                    dr["BINGCHUANGSHIYONGLV"] = Convert.ToDecimal(dr["SHIJIYONGCHUANG"]) / Convert.ToDecimal(dr["SHIJIKAICHUANG"])* 100 ;
                                }
                            }
                        }
                    }
                    // A missing discharge count or stay total sets all discharge rates to zero
                    // instead of failing the conversion.
                    if (dr["INHOSDAYS"] is System.DBNull || dr["CHUYUAN"] is System.DBNull)
                    {
                        //出院平均住院日=出院者总住院日/出院总人数
                        dr["CHUYUANPINJUNZHUYUAN"] = 0.00M;
                        //治愈率=治愈出院人数/出院总人数
                        dr["ZHIYULV"] = 0.00M;
                        //好转率=好转出院人数/出院总人数
                        dr["HAOZHUANLV"] = 0.00M;
                        //未愈率=未愈出院人数/出院总人数
                        dr["WEIYULV"] = 0.00M;
                        //死亡率=出院死亡人数/出院总人数
                        dr["SIWANGLV"] = 0.00M;
                    }
                    else
                    {
                        // With no discharges the rates are zero, which avoids dividing by zero.
                        if (Convert.ToInt32(dr["CHUYUAN"]) == 0)
                        {
                            //出院平均住院日=出院者总住院日/出院总人数
                            dr["CHUYUANPINJUNZHUYUAN"] = 0.00M;
                            //治愈率=治愈出院人数/出院总人数
                            dr["ZHIYULV"] = 0.00M;
                            //好转率=好转出院人数/出院总人数
                            dr["HAOZHUANLV"] = 0.00M;
                            //未愈率=未愈出院人数/出院总人数
                            dr["WEIYULV"] = 0.00M;
                            //死亡率=出院死亡人数/出院总人数
                            dr["SIWANGLV"] = 0.00M;
                        }
                        else
                        {
                            //出院平均住院日=出院者总住院日/出院总人数
                            if (dr["INHOSDAYS"] != null)
                                dr["CHUYUANPINJUNZHUYUAN"] = Convert.ToDecimal(dr["INHOSDAYS"]) / Convert.ToDecimal(dr["CHUYUAN"]);
                            //治愈率=治愈出院人数/出院总人数
                            if (!(dr["ZHIYU"] is System.DBNull))
                                dr["ZHIYULV"] = Convert.ToDecimal(dr["ZHIYU"]) / Convert.ToDecimal(dr["CHUYUAN"]) * 100;
                            //好转率=好转出院人数/出院总人数
                            if (!(dr["HAOZHUAN"] is System.DBNull))
                                dr["HAOZHUANLV"] = Convert.ToDecimal(dr["HAOZHUAN"]) / Convert.ToDecimal(dr["CHUYUAN"]) * 100;
                            //未愈率=未愈出院人数/出院总人数
                            if (!(dr["WEIYU"] is System.DBNull))
                                dr["WEIYULV"] = Convert.ToDecimal(dr["WEIYU"]) / Convert.ToDecimal(dr["CHUYUAN"]) * 100;
                            //死亡率=出院死亡人数/出院总人数
                            if (!(dr["CHUYUANSIWANG"] is System.DBNull))
                                dr["SIWANGLV"] = Convert.ToDecimal(dr["CHUYUANSIWANG"]) / Convert.ToDecimal(dr["CHUYUAN"]) * 100;
                        }
                    }

                    // The rate is only set when the denominator is nonzero; otherwise the column
                    // stays empty.
                    if (Convert.ToDecimal(dr["FUHEANDNO"]) != 0.00M)
                    {
                        //符合率FUHELV
                        dr["FUHELV"] = Convert.ToDecimal(dr["FUHE"]) / Convert.ToDecimal(dr["FUHEANDNO"]) * 100;
                    }
                    // Likewise skipped when LIUGUAN is zero. The numerator is SIWANG.
                    if (Convert.ToDecimal(dr["LIUGUAN"]) != 0.00M)
                    {
                        //留观率LIUGUANLV
                        dr["LIUGUANLV"] = Convert.ToDecimal(dr["SIWANG"]) / Convert.ToDecimal(dr["LIUGUAN"]) * 100;
                    }

                    // FUHEANDNO and LIUGUAN, and FUHE or SIWANG when their divisor is nonzero,
                    // were read with Convert.ToDecimal, which throws on DBNull, so those columns
                    // must hold values on every row or the whole report fails. Example: FUHE 45 of
                    // FUHEANDNO 50 gives 90, and SIWANG 2 of LIUGUAN 40 gives 5.
                    dr.EndEdit();
                }

                // Any of the eleven added columns still DBNull marks a figure that could not be
                // derived for that row.
                return ds;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                m_AccessObj.Close();
            }
        }
    }
}
