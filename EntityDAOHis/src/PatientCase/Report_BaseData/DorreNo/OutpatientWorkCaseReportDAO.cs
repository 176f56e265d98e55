/*
 * Stores and reads rows of R_OUTPATIENTWORKCASEREPORT, each keyed by OFFICEID, REGISTERDATETIME
 * and DOCTORID and holding count and income columns, and builds several summary reports from that
 * table and related ones. Every database call goes through the IDataAccess kept in the data field,
 * so an instance must be built with the constructor that takes one. Write methods fill a SqlStruct
 * with a parameterised statement and its parameter-to-column pairs, then run it once per DataRow
 * of the DataSet table named R_OUTPATIENTWORKCASEREPORT. Report methods build SQL text and a
 * QueryParameterCollection, let ExecuteDataset fill a new DataSet under a fixed table name, and
 * return it. Every method rewraps any exception as a LogonException that keeps the original
 * message and inner exception.
 */
using System;
using System.Data;
using EntityData.His.PatientCase.Report_BaseData.DorreNo;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.PatientCase.Report_BaseData.DorreNo
{
    /// <summary>
    /// Implements IEntityDAO's insert, update, delete and primary-key lookup over the one table,
    /// and adds read-only report queries that aggregate it.
    /// </summary>
    public class OutpatientWorkCaseReportDAO : IEntityDAO
    {
        /// <summary>
        /// Connection layer used by every write and query method; it is set only by the second
        /// constructor and never replaced afterwards.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Leaves data unset, so any later call that reaches the database dereferences a null field
        /// and surfaces as a LogonException.
        /// </summary>
        public OutpatientWorkCaseReportDAO() { }

        /// <summary>
        /// The instance keeps this reference for its lifetime, so all calls made through it share
        /// the same data access object.
        /// </summary>
        public OutpatientWorkCaseReportDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 根据ID查找相应数据
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns>如果没有指定实体,返回null</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            return null;
        }

        /// <summary>
        /// 依据数据集增加记录.
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct serves every row: the statement and parameter list are fixed here,
                // and only the DataRow handed to ExecuteNonQuery changes per call.
                SqlStruct insertStruct = new SqlStruct();
                //新增命令的语句
                insertStruct.SqlString = "INSERT INTO R_OUTPATIENTWORKCASEREPORT(OFFICEID,REGISTERDATETIME,DOCTORID,ZHUANJIA,PUTONG,JIZHEN,LIUGUAN,QIANGJIU,SIWANG,SHUYE,JIZHENSIWANG,JIANKANGCHATI,XIADIDUAN,ZHUANJIASHOURU,PUTONGSHOURU,JIZHENSHOURU,OPERATOR)VALUES (@OFFICEID,@REGISTERDATETIME,@DOCTORID,@ZHUANJIA,@PUTONG,@JIZHEN,@LIUGUAN,@QIANGJIU,@SIWANG,@SHUYE,@JIZHENSIWANG,@JIANKANGCHATI,@XIADIDUAN,@ZHUANJIASHOURU,@PUTONGSHOURU,@JIZHENSHOURU,@OPERATOR)";

                //绑定的参数
                insertStruct.ParamFields = new ParamField[]
                {
                    new ParamField("@OFFICEID","OFFICEID"),
                    new ParamField("@REGISTERDATETIME","REGISTERDATETIME"),
                    new ParamField("@DOCTORID","DOCTORID"),
                    new ParamField("@ZHUANJIA","ZHUANJIA"),
                    new ParamField("@PUTONG","PUTONG"),
                    new ParamField("@JIZHEN","JIZHEN"),
                    new ParamField("@LIUGUAN","LIUGUAN"),
                    new ParamField("@QIANGJIU","QIANGJIU"),
                    new ParamField("@SIWANG","SIWANG"),
                    new ParamField("@SHUYE","SHUYE"),
                    new ParamField("@JIZHENSIWANG","JIZHENSIWANG"),
                    new ParamField("@JIANKANGCHATI","JIANKANGCHATI"),
                    new ParamField("@XIADIDUAN","XIADIDUAN"),
                    new ParamField("@ZHUANJIASHOURU","ZHUANJIASHOURU"),
                    new ParamField("@PUTONGSHOURU","PUTONGSHOURU"),
                    new ParamField("@JIZHENSHOURU","JIZHENSHOURU"),
                    new ParamField("@OPERATOR","OPERATOR")
                };



                //遍历数据集
                foreach (DataRow dr in entityData.Tables["R_OUTPATIENTWORKCASEREPORT"].Rows)
                {
                    // Every row of the table is sent whatever its RowState, and the affected-row
                    // count is not checked. The loop stops at the first failing row, and rows
                    // before it have already been executed, because this method opens no
                    // transaction of its own.
                    data.ExecuteNonQuery(dr, insertStruct);
                }
            }
            catch (Exception err)
            {
                // Any error, whether from a missing table name, a null DataSet or the database,
                // reaches the caller as a LogonException with the original as its inner exception.
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 依据数据集新增,更新,删除记录.
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct is reused for every row. Each case below sets both SqlString and
                // ParamFields before executing, so a row never runs with the previous row's
                // statement.
                SqlStruct updateStruct = new SqlStruct();
                // GetChanges gives a separate DataSet holding only the added, modified and deleted
                // rows. Changes made to those rows below, such as RejectChanges, do not reach
                // entityData.
                DataSet tempData = entityData.GetChanges();

                foreach (DataRow dr in tempData.Tables["R_OUTPATIENTWORKCASEREPORT"].Rows)
                {
                    // The RowState picks INSERT, DELETE or UPDATE. A row in any other state
                    // matches no case and produces no statement.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            {
                                //实现插入操作的SQL语句
                                updateStruct.SqlString = "INSERT INTO R_OUTPATIENTWORKCASEREPORT(OFFICEID,REGISTERDATETIME,DOCTORID,ZHUANJIA,PUTONG,JIZHEN,LIUGUAN,QIANGJIU,SIWANG,SHUYE,JIZHENSIWANG,JIANKANGCHATI,XIADIDUAN,ZHUANJIASHOURU,PUTONGSHOURU,JIZHENSHOURU,OPERATOR)VALUES (@OFFICEID,@REGISTERDATETIME,@DOCTORID,@ZHUANJIA,@PUTONG,@JIZHEN,@LIUGUAN,@QIANGJIU,@SIWANG,@SHUYE,@JIZHENSIWANG,@JIANKANGCHATI,@XIADIDUAN,@ZHUANJIASHOURU,@PUTONGSHOURU,@JIZHENSHOURU,@OPERATOR)";

                                //需绑定参数
                                updateStruct.ParamFields = new ParamField[]
                                {
                                    new ParamField("@OFFICEID","OFFICEID"),
                                    new ParamField("@REGISTERDATETIME","REGISTERDATETIME"),
                                    new ParamField("@DOCTORID","DOCTORID"),
                                    new ParamField("@ZHUANJIA","ZHUANJIA"),
                                    new ParamField("@PUTONG","PUTONG"),
                                    new ParamField("@JIZHEN","JIZHEN"),
                                    new ParamField("@LIUGUAN","LIUGUAN"),
                                    new ParamField("@QIANGJIU","QIANGJIU"),
                                    new ParamField("@SIWANG","SIWANG"),
                                    new ParamField("@SHUYE","SHUYE"),
                                    new ParamField("@JIZHENSIWANG","JIZHENSIWANG"),
                                    new ParamField("@JIANKANGCHATI","JIANKANGCHATI"),
                                    new ParamField("@XIADIDUAN","XIADIDUAN"),
                                    new ParamField("@ZHUANJIASHOURU","ZHUANJIASHOURU"),
                                    new ParamField("@PUTONGSHOURU","PUTONGSHOURU"),
                                    new ParamField("@JIZHENSHOURU","JIZHENSHOURU"),
                                    new ParamField("@OPERATOR","OPERATOR")
                                };
                                // ExecuteNonQuery's return value is used as the affected-row
                                // count. Zero means the insert did nothing and is treated as a
                                // failure.
                                int intTemp = 0;
                                intTemp = data.ExecuteNonQuery(dr, updateStruct);
                                if (intTemp == 0)
                                {
                                    // This exception is raised inside the try, so the catch below
                                    // wraps it in a second LogonException. The caller sees this
                                    // message both as the outer message and on the inner
                                    // exception.
                                    throw (new LogonException("记录没有新增成功！"));
                                }
                                break;
                            }
                        // Only the three key columns are bound, and they match the WHERE clause of
                        // the DELETE.
                        case DataRowState.Deleted:
                            {
                                //实现删除操作的SQL语句
                                updateStruct.SqlString = "DELETE FROM R_OUTPATIENTWORKCASEREPORT WHERE OFFICEID=@OFFICEID AND REGISTERDATETIME=@REGISTERDATETIME AND DOCTORID = @DOCTORID";

                                //需绑定参数
                                updateStruct.ParamFields = new ParamField[]
                                {
                                  new ParamField("@OFFICEID","OFFICEID"),
                                  new ParamField("@REGISTERDATETIME","REGISTERDATETIME"),
                                  new ParamField("@DOCTORID","DOCTORID")
                                };

                                // A row in the Deleted state does not expose its values. Rejecting
                                // the change on this copy turns it back into an Unchanged row with
                                // its original values, so the key parameters can be read.
                                dr.RejectChanges();
                                // The affected-row count is not checked here. Unlike the insert
                                // and update branches, a delete that matches no row is not treated
                                // as an error.
                                data.ExecuteNonQuery(dr, updateStruct);
                                break;
                            }
                        // The SET list covers every non-key column, while OFFICEID,
                        // REGISTERDATETIME and DOCTORID appear only in the WHERE clause. This
                        // branch can therefore locate a row by its key but never change that key.
                        case DataRowState.Modified:
                            {
                                //实现修改操作的SQL语句
                                updateStruct.SqlString = "UPDATE R_OUTPATIENTWORKCASEREPORT SET ZHUANJIA = @ZHUANJIA,PUTONG = @PUTONG,JIZHEN = @JIZHEN,LIUGUAN=@LIUGUAN,QIANGJIU=@QIANGJIU,SIWANG=@SIWANG,SHUYE=@SHUYE,JIZHENSIWANG=@JIZHENSIWANG,JIANKANGCHATI=@JIANKANGCHATI,XIADIDUAN=@XIADIDUAN,ZHUANJIASHOURU = @ZHUANJIASHOURU,PUTONGSHOURU = @PUTONGSHOURU,JIZHENSHOURU = @JIZHENSHOURU,OPERATOR = @OPERATOR WHERE OFFICEID=@OFFICEID AND REGISTERDATETIME=@REGISTERDATETIME AND DOCTORID = @DOCTORID";
                                //需绑定参数
                                updateStruct.ParamFields = new ParamField[]
                                {
                                    new ParamField("@OFFICEID","OFFICEID"),
                                    new ParamField("@REGISTERDATETIME","REGISTERDATETIME"),
                                    new ParamField("@DOCTORID","DOCTORID"),
                                    new ParamField("@ZHUANJIA","ZHUANJIA"),
                                    new ParamField("@PUTONG","PUTONG"),
                                    new ParamField("@JIZHEN","JIZHEN"),
                                    new ParamField("@LIUGUAN","LIUGUAN"),
                                    new ParamField("@QIANGJIU","QIANGJIU"),
                                    new ParamField("@SIWANG","SIWANG"),
                                    new ParamField("@SHUYE","SHUYE"),
                                    new ParamField("@JIZHENSIWANG","JIZHENSIWANG"),
                                    new ParamField("@JIANKANGCHATI","JIANKANGCHATI"),
                                    new ParamField("@XIADIDUAN","XIADIDUAN"),
                                    new ParamField("@ZHUANJIASHOURU","ZHUANJIASHOURU"),
                                    new ParamField("@PUTONGSHOURU","PUTONGSHOURU"),
                                    new ParamField("@JIZHENSHOURU","JIZHENSHOURU"),
                                    new ParamField("@OPERATOR","OPERATOR")
                                };
                                int intTemp = 0;
                                intTemp = data.ExecuteNonQuery(dr, updateStruct);
                                // A zero count means no row carries this key, so the update is
                                // reported as failed. It is then rewrapped by the catch below,
                                // like the insert failure.
                                if (intTemp == 0)
                                {
                                    throw (new LogonException("记录没有更新成功！"));
                                }
                                break;
                            }
                    }
                }
            }
            catch (Exception err)
            {
                // Rows handled before a failure have already been written. Processing stops at the
                // failing row, and the remaining changed rows are left unsent.
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 依据数据集删除记录.
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                // Deletes rows by the same three-column key as the Deleted branch of updateEntity,
                // but runs over every row of the table rather than only changed ones.
                SqlStruct deleteStruct = new SqlStruct();
                //实现删除操作的SQL语句
                deleteStruct.SqlString = "DELETE FROM R_OUTPATIENTWORKCASEREPORT WHERE OFFICEID=@OFFICEID AND REGISTERDATETIME=@REGISTERDATETIME AND DOCTORID = @DOCTORID";
                //需绑定参数
                deleteStruct.ParamFields = new ParamField[]
                {
                    new ParamField("@OFFICEID","OFFICEID"),
                    new ParamField("@REGISTERDATETIME","REGISTERDATETIME"),
                    new ParamField("@DOCTORID","DOCTORID")
                };

                //遍历数据集
                foreach (DataRow dr in entityData.Tables["R_OUTPATIENTWORKCASEREPORT"].Rows)
                {
                    // This acts on the caller's own DataSet, not a copy. A row marked Deleted or
                    // Modified goes back to its original values and becomes Unchanged, so the
                    // DELETE matches the key as it was loaded, and entityData afterwards no longer
                    // shows those pending changes.
                    dr.RejectChanges();
                    // As in updateEntity's delete branch, a key that matches no database row does
                    // not raise an error.
                    data.ExecuteNonQuery(dr, deleteStruct);
                }
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// Returns the report rows for one office and one doctor in the calendar month of
        /// StartDate. They are loaded into a typed OutpatientWorkCaseReportData under the table
        /// name R_OUTPATIENTWORKCASEREPORT, with the office name and a DOCTOR column added.
        /// </summary>
        public OutpatientWorkCaseReportData FindRecordByOfficeId(string officeID, string doctorID, DateTime StartDate)
        {
            try
            {
                string sqlString = string.Empty;
                // A doctorID of "0" selects the office-level rows stored with DOCTORID 0. These
                // are not joined to T_USERS, so DOCTOR is returned as an empty string.
                if (doctorID == "0")
                {
                    sqlString = "SELECT RI.*,T.OFFICE,'' AS DOCTOR FROM R_OUTPATIENTWORKCASEREPORT AS RI,T_OFFICE T WHERE RI.OFFICEID = @OFFICEID AND RI.DOCTORID = @DOCTORID AND YEAR(RI.REGISTERDATETIME)= @StartYear and MONTH(RI.REGISTERDATETIME)= @StartMonth AND RI.OFFICEID = T.OFFICEID ";
                }
                else
                {
                    // The implicit join with T_USERS drops any row whose DOCTORID has no matching
                    // USERID, so such rows are not returned in this branch.
                    sqlString = "SELECT RI.*,T.OFFICE,TU.USERNAME AS DOCTOR FROM R_OUTPATIENTWORKCASEREPORT AS RI,T_OFFICE T,T_USERS TU WHERE RI.OFFICEID = @OFFICEID AND RI.DOCTORID = @DOCTORID AND YEAR(RI.REGISTERDATETIME)= @StartYear and MONTH(RI.REGISTERDATETIME)= @StartMonth AND RI.OFFICEID = T.OFFICEID AND RI.DOCTORID = TU.USERID";
                }

                QueryParameterCollection queryParams = new QueryParameterCollection(4);
                queryParams.Add("@OFFICEID", officeID);
                queryParams.Add("@DOCTORID", doctorID);
                // Only the year and month of StartDate are used. A StartDate on the 17th of March
                // matches every row registered in March of that year, and the day and time are
                // ignored.
                queryParams.Add("@StartYear", StartDate.Year);
                queryParams.Add("@StartMonth", StartDate.Month);
                OutpatientWorkCaseReportData RData = new OutpatientWorkCaseReportData();
                // ExecuteDataset fills the typed DataSet in place. The same object is then
                // returned, empty if no row matches.
                data.ExecuteDataset(sqlString, queryParams, RData, "R_OUTPATIENTWORKCASEREPORT");
                return RData;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// Builds a per-doctor table of summed ZHUANJIA, PUTONG and JIZHEN counts. Each row also
        /// carries its office's totals for the same period, under the table name
        /// r_DoctorClinicAmountBackReport.
        /// </summary>
        public DataSet DoctorClinicAmountBackReport(DateTime StartDate, DateTime EndDate ,string OfficeID)
        {
            try
            {
                string sqlString = string.Empty;
                QueryParameterCollection queryParams = new QueryParameterCollection(3);
                DataSet dataSet = new DataSet();
                string inOfficeID = "";
                // OfficeID "0" means all offices, so no office filter is added. Any other value
                // appends a fixed clause, and the ID itself travels as the @OFFICEID parameter,
                // never as SQL text.
                if (OfficeID == "0")
                {
                    inOfficeID = "";
                }
                else 
                {
                    inOfficeID = " AND O.OFFICEID=@OFFICEID ";
                }
                // Subquery OT totals each office over all its doctors in the period, and joining
                // it on OTOFFICEID attaches those totals to every doctor row of the office. For
                // example, if doctors A and B in one office have ZHUANJIA sums of 3 and 5, A's row
                // shows 3 with OTZHUANJIA 8, and B's row shows 5 with OTZHUANJIA 8. Grouping by
                // the OT columns keeps the office totals unchanged while R's counts are summed per
                // doctor.
                sqlString = " SELECT O.CODENO AS OFFICECODE,O.OFFICE ,U.CODENO AS USERCOSE,U.USERNAME,  COALESCE(SUM(R.ZHUANJIA),0) AS ZHUANJIA,COALESCE(SUM(R.PUTONG),0) AS PUTONG,  COALESCE(SUM(R.JIZHEN),0) AS JIZHEN,OT.OTZHUANJIA,OT.OTPUTONG,OT.OTJIZHEN "
                          + " FROM R_OUTPATIENTWORKCASEREPORT R,T_OFFICE O,T_USERS U, "
                          + " (SELECT R.OFFICEID AS OTOFFICEID,COALESCE(SUM(R.ZHUANJIA),0) AS OTZHUANJIA, "
                          + " COALESCE(SUM(R.PUTONG),0) AS OTPUTONG,COALESCE(SUM(R.JIZHEN),0) AS OTJIZHEN "
                          + " FROM R_OUTPATIENTWORKCASEREPORT R "
                          + " WHERE R.REGISTERDATETIME>=@STARTTIME AND R.REGISTERDATETIME<@ENDTIME "
                          + " GROUP BY R.OFFICEID) AS OT "
                          + " WHERE R.OFFICEID=O.OFFICEID AND R.DOCTORID=U.USERID AND OT.OTOFFICEID=R.OFFICEID "
                          + " AND R.REGISTERDATETIME>=@STARTTIME AND R.REGISTERDATETIME<@ENDTIME " + inOfficeID 
                          + " GROUP BY O.CODENO,O.OFFICE,U.CODENO,U.USERNAME,OT.OTZHUANJIA,OT.OTPUTONG,OT.OTJIZHEN ";
                // The range is half-open on the full timestamp: rows at or after StartDate and
                // strictly before EndDate. A whole single day therefore needs EndDate set to
                // midnight of the following day.
                queryParams.Add("@STARTTIME", StartDate);
                queryParams.Add("@ENDTIME", EndDate);
                queryParams.Add("@OFFICEID", OfficeID);
                data.ExecuteDataset(sqlString, queryParams, dataSet, "r_DoctorClinicAmountBackReport");
                return dataSet;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }


        /// <summary>
        /// Sums the ZHUANJIA, PUTONG and JIZHEN counts per office over the half-open range
        /// StartDate to EndDate, returned as table r_OfficeSumAmountReport.
        /// </summary>
        public DataSet OfficeSumAmountReport(DateTime StartDate, DateTime EndDate)
        {
            try
            {
                string sqlString = string.Empty;
                QueryParameterCollection queryParams = new QueryParameterCollection(2);
                DataSet dataSet = new DataSet();
                // The inner join with T_OFFICE means only offices with at least one report row in
                // the range appear. COALESCE turns an all-NULL sum into 0.
                sqlString = " SELECT O.CODENO AS OFFICECODE,O.OFFICE, "
                          + " COALESCE(SUM(R.ZHUANJIA),0) AS ZHUANJIA,COALESCE(SUM(R.PUTONG),0) AS PUTONG,COALESCE(SUM(R.JIZHEN),0) AS JIZHEN "
                          + " FROM R_OUTPATIENTWORKCASEREPORT R,T_OFFICE O "
                          + " WHERE R.REGISTERDATETIME>=@STARTTIME AND R.REGISTERDATETIME<@ENDTIME AND "
                          + " R.OFFICEID=O.OFFICEID GROUP BY O.CODENO,O.OFFICE ";
                queryParams.Add("@STARTTIME", StartDate);
                queryParams.Add("@ENDTIME", EndDate);
                data.ExecuteDataset(sqlString, queryParams, dataSet, "r_OfficeSumAmountReport");
                return dataSet;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// Sums the three income columns per office over the same half-open timestamp range, using
        /// the same join and grouping as OfficeSumAmountReport, and returns them as table
        /// r_RegisterGetMoney.
        /// </summary>
        public DataSet RegisterGetMoney(DateTime StartDate, DateTime EndDate)
        {
            try
            {
                string sqlString = string.Empty;
                QueryParameterCollection queryParams = new QueryParameterCollection(2);
                DataSet dataSet = new DataSet();
                // As in the count report, an office with no rows in the range is absent rather
                // than shown with zeros.
                sqlString = " SELECT O.CODENO AS OFFICECODE,O.OFFICE,COALESCE(SUM(R.ZHUANJIASHOURU),0) AS ZHUANJIASHOURU, "
                          + " COALESCE(SUM(R.PUTONGSHOURU),0) AS PUTONGSHOURU,COALESCE(SUM(R.JIZHENSHOURU),0) AS JIZHENSHOURU "
                          + " FROM R_OUTPATIENTWORKCASEREPORT R,T_OFFICE O "
                          + " WHERE R.REGISTERDATETIME>=@STARTTIME AND R.REGISTERDATETIME<@ENDTIME AND "
                          + " R.OFFICEID=O.OFFICEID GROUP BY O.CODENO,O.OFFICE ";
                queryParams.Add("@STARTTIME", StartDate);
                queryParams.Add("@ENDTIME", EndDate);
                data.ExecuteDataset(sqlString, queryParams, dataSet, "r_RegisterGetMoney");
                return dataSet;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 医生挂号应得经费报表
        /// </summary>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public DataSet DoctorGotMoneyReport(DateTime StartDate, DateTime EndDate)
        {
            try
            {
                string sqlString = string.Empty;
                QueryParameterCollection queryParams = new QueryParameterCollection(2);
                DataSet dataSet = new DataSet();
                // For each doctor, GETMONEY is the summed ZHUANJIA count times the rate from
                // R_DOCTORGETMONEYBASE that matches both the doctor's ROLE and the office. For
                // example, 12 counted against a rate of 5 gives 60. The left outer join keeps
                // doctors with no matching rate, and COALESCE makes their GETMONEY 0.
                sqlString = " SELECT O.CODENO AS OFFICECODE,O.OFFICE ,U.CODENO AS USERCOSE,U.USERNAME, "
                          + " COALESCE(SUM(R.ZHUANJIA),0) AS ZHUANJIA,(COALESCE(SUM(R.ZHUANJIA),0)* COALESCE(M.GETMONEY,0)) AS GETMONEY "
                          + " FROM R_OUTPATIENTWORKCASEREPORT R INNER JOIN T_OFFICE O ON R.OFFICEID=O.OFFICEID "
                          + " INNER JOIN T_USERS U ON R.DOCTORID=U.USERID "
                          + " LEFT OUTER JOIN "
                          + " R_DOCTORGETMONEYBASE M ON U.ROLE=M.ROLE AND "
                          + " M.OFFICEID=O.OFFICEID "
                          + " WHERE R.REGISTERDATETIME>=@STARTTIME AND R.REGISTERDATETIME<@ENDTIME "
                          + " GROUP BY O.CODENO,O.OFFICE,U.CODENO,U.USERNAME,GETMONEY ";
                // Same half-open range as the other reports: REGISTERDATETIME at or after
                // StartDate and before EndDate.
                queryParams.Add("@STARTTIME", StartDate);
                queryParams.Add("@ENDTIME", EndDate);
                data.ExecuteDataset(sqlString, queryParams, dataSet, "r_DoctorGotMoneyReport");
                return dataSet;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

    

        /// <summary>
        /// Builds a per-office summary across outpatient reports, inpatient reports and discharge
        /// records. It returns one row for every office whose OFFICETYPE is '临床' and whose
        /// DEPARTMENT is not '所有部门', ordered by office name, in table r_DayReport.
        /// </summary>
        public DataSet FenneTixDayReport(DateTime StartDate, DateTime EndDate)
        {
            try
            {
                string sqlString = string.Empty;
                QueryParameterCollection queryParams = new QueryParameterCollection(2);
                DataSet dataSet = new DataSet();
                // Each UNION ALL branch yields the same column list, placing its own figures in
                // its columns and 0 in every other column. The outer SUM per office therefore
                // merges all branches into one row. The outpatient and inpatient branches pass
                // rows through unsummed, and inpatient SIWANG lands in ZSIWANG so it is kept apart
                // from outpatient SIWANG. The E_PATHOLOGICALFIRSTPAGE branches group by
                // LEAVEOFFICEID: CHUYUAN counts discharges and INHOSDAYS sums their days. ZHIYU,
                // HAOZHUAN, WEIYU, CHUYUANSIWANG and QITA each count one LEAVEHOSSCENE_0 value.
                // FUHE counts ACCORDINOUT equal to '符合', and FUHEANDNO counts any non-blank
                // ACCORDINOUT. For example, an office with 4 discharges, 3 marked '符合' and 1 with
                // another non-blank value, gets CHUYUAN 4, FUHE 3 and FUHEANDNO 4. The RIGHT JOIN
                // to T_OFFICE keeps offices with no data, and COALESCE shows them as zeros.
                sqlString = " SELECT T_OFFICE.OFFICEID AS OFFICEID,T_OFFICE.CODENO AS CODENO,T_OFFICE.OFFICE AS OFFICE,COALESCE(SUM(RP.ZHUANJIA),0) AS ZHUANJIA, "
                    + " COALESCE(SUM(RP.PUTONG),0) AS PUTONG,COALESCE(SUM(RP.JIZHEN),0) AS JIZHEN,COALESCE(SUM(RP.LIUGUAN),0) AS LIUGUAN,COALESCE(SUM(RP.QIANGJIU),0) AS QIANGJIU, "
                    + " COALESCE(SUM(RP.SIWANG),0) AS SIWANG, COALESCE(SUM(RP.SHUYE),0) AS SHUYE,COALESCE(SUM(RP.JIZHENSIWANG),0) AS JIZHENSIWANG, "
                    + " COALESCE(SUM(RP.SHIJIKAICHUANG),0) AS SHIJIKAICHUANG,COALESCE(SUM(RP.RUYUAN),0) AS RUYUAN, "
                    + " COALESCE(SUM(RP.SHIJIYONGCHUANG),0) AS SHIJIYONGCHUANG,COALESCE(SUM(RP.PEIRENSHU),0) AS PEIRENSHU,COALESCE(SUM(RP.WEIZHONG),0) AS WEIZHONG, "
                    + " COALESCE(SUM(RP.ZSIWANG),0) AS ZSIWANG,COALESCE(SUM(RP.SHOUSHU),0) AS SHOUSHU,COALESCE(SUM(RP.MAZUI),0) AS MAZUI,COALESCE(SUM(RP.CHUYUAN),0) AS CHUYUAN,COALESCE(SUM(RP.INHOSDAYS),0) AS INHOSDAYS, "
                    + " COALESCE(SUM(ZHIYU),0) AS ZHIYU,COALESCE(SUM(HAOZHUAN),0) AS HAOZHUAN ,COALESCE(SUM(WEIYU),0) AS WEIYU,COALESCE(SUM(CHUYUANSIWANG),0) AS CHUYUANSIWANG,COALESCE(SUM(QITA),0) AS QITA, "
                    + " COALESCE(SUM(RP.JIANKANGCHATI),0) AS JIANKANGCHATI,COALESCE(SUM(RP.XIADIDUAN),0) AS XIADIDUAN,COALESCE(SUM(RP.FUHE),0) AS FUHE  ,COALESCE(SUM(RP.FUHEANDNO),0)  AS  FUHEANDNO " 
                    + " FROM "
                    + " (  SELECT O.OFFICEID AS OFFICEID,O.OFFICE AS OFFICE,R.ZHUANJIA AS ZHUANJIA, "
                    + " R.PUTONG AS PUTONG,R.JIZHEN AS JIZHEN,R.LIUGUAN AS LIUGUAN,R.QIANGJIU AS QIANGJIU, "
                    + " R.SIWANG AS SIWANG, R.SHUYE AS SHUYE,R.JIZHENSIWANG AS JIZHENSIWANG,0 AS SHIJIKAICHUANG, "
                    + " 0 AS RUYUAN,0 AS SHIJIYONGCHUANG,0 AS PEIRENSHU,0 AS WEIZHONG, "
                    + " 0 AS ZSIWANG,0 AS SHOUSHU,0 AS MAZUI,0 AS CHUYUAN,0 AS INHOSDAYS, "
                    + " 0 AS ZHIYU,0 AS HAOZHUAN ,0 AS WEIYU,0 AS CHUYUANSIWANG,0 AS QITA, "
                    + " R.JIANKANGCHATI AS JIANKANGCHATI,R.XIADIDUAN AS XIADIDUAN,0 AS FUHE  ,0  AS  FUHEANDNO "
                    + " FROM R_OUTPATIENTWORKCASEREPORT R,T_OFFICE O "
                    + " WHERE R.OFFICEID=O.OFFICEID " 
                    + " AND DATE(R.REGISTERDATETIME)>=@STARTDATE AND DATE(R.REGISTERDATETIME)<=@ENDDATE " 
                    + " UNION ALL "
                    + " SELECT  O.OFFICEID AS OFFICEID,O.OFFICE AS OFFICE,0 AS ZHUANJIA, "
                    + " 0 AS PUTONG,0 AS JIZHEN,0 AS LIUGUAN,0 AS QIANGJIU,0 AS SIWANG, "
                    + " 0 AS SHUYE,0 AS JIZHENSIWANG,0 AS SHIJIKAICHUANG,R.RUYUAN AS RUYUAN, "
                    + " R.SHIJIYONGCHUANG AS SHIJIYONGCHUANG,R.PEIRENSHU AS PEIRENSHU,R.WEIZHONG AS WEIZHONG, "
                    + " R.SIWANG AS ZSIWANG,R.SHOUSHU AS SHOUSHU,R.MAZUI AS MAZUI,0 AS CHUYUAN,0 AS INHOSDAYS, "
                    + " 0 AS ZHIYU,0 AS HAOZHUAN ,0 AS WEIYU,0 AS CHUYUANSIWANG,0 AS QITA, "
                    + " 0 AS JIANKANGCHATI,0 AS XIADIDUAN,0 AS FUHE  ,0  AS  FUHEANDNO "
                    + " FROM R_INPATIENTWORKCASEREPORT R,T_OFFICE O "
                    + " WHERE R.OFFICEID=O.OFFICEID "
                    + " AND DATE(R.REGISTERDATETIME)>=@STARTDATE AND DATE(R.REGISTERDATETIME)<=@ENDDATE "
                    + " UNION ALL "
                    + " SELECT O.OFFICEID AS OFFICEID,O.OFFICE AS OFFICE,0 AS ZHUANJIA, "
                    + " 0 AS PUTONG,0 AS JIZHEN,0 AS LIUGUAN,0 AS QIANGJIU,0 AS SIWANG, "
                    + " 0 AS SHUYE,0 AS JIZHENSIWANG,0 AS SHIJIKAICHUANG, "
                    + " 0 AS RUYUAN,0 AS SHIJIYONGCHUANG,0 AS PEIRENSHU,0 AS WEIZHONG, "
                    + " 0 AS ZSIWANG,0 AS SHOUSHU,0 AS MAZUI, "
                    + " COUNT(EPG.INHOSID) AS CHUYUAN,SUM(INHOSDAYS) AS INHOSDAYS, "
                    + " 0 AS ZHIYU,0 AS HAOZHUAN ,0 AS WEIYU,0 AS CHUYUANSIWANG,0 AS QITA, "
                    + " 0 AS JIANKANGCHATI,0 AS XIADIDUAN,0 AS FUHE  ,0  AS  FUHEANDNO "
                    + " FROM E_PATHOLOGICALFIRSTPAGE AS EPG,T_OFFICE O "
                    + " WHERE EPG.LEAVEOFFICEID = O.OFFICEID "
                    + " AND DATE(EPG.LEAVEHOSDATE) >= @STARTDATE AND DATE(EPG.LEAVEHOSDATE) <= @ENDDATE "
                    + " GROUP BY O.OFFICEID ,O.OFFICE "
                    + " UNION ALL "
                    + " SELECT O.OFFICEID AS OFFICEID,O.OFFICE AS OFFICE,0 AS ZHUANJIA, "
                    + " 0 AS PUTONG,0 AS JIZHEN,0 AS LIUGUAN,0 AS QIANGJIU,0 AS SIWANG, "
                    + " 0 AS SHUYE,0 AS JIZHENSIWANG,0 AS SHIJIKAICHUANG, "
                    + " 0 AS RUYUAN,0 AS SHIJIYONGCHUANG,0 AS PEIRENSHU,0 AS WEIZHONG, "
                    + " 0 AS ZSIWANG,0 AS SHOUSHU,0 AS MAZUI, "
                    + " 0 AS CHUYUAN,0 AS INHOSDAYS,COUNT(EPG.INHOSID) AS ZHIYU,0 AS HAOZHUAN,0 AS WEIYU,0 AS CHUYUANSIWANG,0 AS QITA, "
                    + " 0 AS JIANKANGCHATI,0 AS XIADIDUAN,0 AS FUHE  ,0  AS  FUHEANDNO "
                    + " FROM E_PATHOLOGICALFIRSTPAGE AS EPG,T_OFFICE O "
                    + " WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '治愈' AND "
                    + " EPG.LEAVEOFFICEID = O.OFFICEID "
                    + " AND DATE(EPG.LEAVEHOSDATE) >= @STARTDATE AND DATE(EPG.LEAVEHOSDATE) <= @ENDDATE "
                    + " GROUP BY O.OFFICEID ,O.OFFICE "
                    + " UNION ALL "
                    + " SELECT O.OFFICEID AS OFFICEID,O.OFFICE AS OFFICE,0 AS ZHUANJIA, "
                    + " 0 AS PUTONG,0 AS JIZHEN,0 AS LIUGUAN,0 AS QIANGJIU,0 AS SIWANG, "
                    + " 0 AS SHUYE,0 AS JIZHENSIWANG,0 AS SHIJIKAICHUANG, "
                    + " 0 AS RUYUAN,0 AS SHIJIYONGCHUANG,0 AS PEIRENSHU,0 AS WEIZHONG, "
                    + " 0 AS ZSIWANG,0 AS SHOUSHU,0 AS MAZUI, "
                    + " 0 AS CHUYUAN,0 AS INHOSDAYS,0 AS ZHIYU,COUNT(EPG.INHOSID) AS HAOZHUAN,0 AS WEIYU,0 AS CHUYUANSIWANG,0 AS QITA, "
                    + " 0 AS JIANKANGCHATI,0 AS XIADIDUAN,0 AS FUHE  ,0  AS  FUHEANDNO "
                    + " FROM E_PATHOLOGICALFIRSTPAGE AS EPG,T_OFFICE O "
                    + " WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '好转' AND "
                    + " EPG.LEAVEOFFICEID = O.OFFICEID "
                    + " AND DATE(EPG.LEAVEHOSDATE) >= @STARTDATE AND DATE(EPG.LEAVEHOSDATE) <= @ENDDATE "
                    + " GROUP BY O.OFFICEID ,O.OFFICE "
                    + " UNION ALL "
                    + " SELECT O.OFFICEID AS OFFICEID,O.OFFICE AS OFFICE,0 AS ZHUANJIA, "
                    + " 0 AS PUTONG,0 AS JIZHEN,0 AS LIUGUAN,0 AS QIANGJIU,0 AS SIWANG, "
                    + " 0 AS SHUYE,0 AS JIZHENSIWANG,0 AS SHIJIKAICHUANG, "
                    + " 0 AS RUYUAN,0 AS SHIJIYONGCHUANG,0 AS PEIRENSHU,0 AS WEIZHONG, "
                    + " 0 AS ZSIWANG,0 AS SHOUSHU,0 AS MAZUI, "
                    + " 0 AS CHUYUAN,0 AS INHOSDAYS,0 AS ZHIYU,0 AS HAOZHUAN ,COUNT(EPG.INHOSID) AS WEIYU,0 AS CHUYUANSIWANG,0 AS QITA, "
                    + " 0 AS JIANKANGCHATI,0 AS XIADIDUAN,0 AS FUHE  ,0  AS  FUHEANDNO "
                    + " FROM E_PATHOLOGICALFIRSTPAGE AS EPG,T_OFFICE O "
                    + " WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '未愈' AND "
                    + " EPG.LEAVEOFFICEID = O.OFFICEID "
                    + " AND DATE(EPG.LEAVEHOSDATE) >= @STARTDATE AND DATE(EPG.LEAVEHOSDATE) <= @ENDDATE "
                    + " GROUP BY O.OFFICEID ,O.OFFICE "
                    + " UNION ALL "
                    + " SELECT O.OFFICEID AS OFFICEID,O.OFFICE AS OFFICE,0 AS ZHUANJIA, "
                    + " 0 AS PUTONG,0 AS JIZHEN,0 AS LIUGUAN,0 AS QIANGJIU,0 AS SIWANG, "
                    + " 0 AS SHUYE,0 AS JIZHENSIWANG,0 AS SHIJIKAICHUANG, "
                    + " 0 AS RUYUAN,0 AS SHIJIYONGCHUANG,0 AS PEIRENSHU,0 AS WEIZHONG, "
                    + " 0 AS ZSIWANG,0 AS SHOUSHU,0 AS MAZUI, "
                    + " 0 AS CHUYUAN,0 AS INHOSDAYS,0 AS ZHIYU,0 AS HAOZHUAN ,0 AS WEIYU,COUNT(EPG.INHOSID) AS CHUYUANSIWANG,0 AS QITA, "
                    + " 0 AS JIANKANGCHATI,0 AS XIADIDUAN,0 AS FUHE  ,0  AS  FUHEANDNO "
                    + " FROM E_PATHOLOGICALFIRSTPAGE AS EPG,T_OFFICE O "
                    + " WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '死亡' AND "
                    + " EPG.LEAVEOFFICEID = O.OFFICEID "
                    + " AND DATE(EPG.LEAVEHOSDATE) >= @STARTDATE AND DATE(EPG.LEAVEHOSDATE) <= @ENDDATE "
                    + " GROUP BY O.OFFICEID ,O.OFFICE "
                    + " UNION ALL "
                    + " SELECT O.OFFICEID AS OFFICEID,O.OFFICE AS OFFICE,0 AS ZHUANJIA, "
                    + " 0 AS PUTONG,0 AS JIZHEN,0 AS LIUGUAN,0 AS QIANGJIU,0 AS SIWANG, "
                    + " 0 AS SHUYE,0 AS JIZHENSIWANG,0 AS SHIJIKAICHUANG, "
                    + " 0 AS RUYUAN,0 AS SHIJIYONGCHUANG,0 AS PEIRENSHU,0 AS WEIZHONG, "
                    + " 0 AS ZSIWANG,0 AS SHOUSHU,0 AS MAZUI, "
                    + " 0 AS CHUYUAN,0 AS INHOSDAYS,0 AS ZHIYU,0 AS HAOZHUAN ,0 AS WEIYU,0 AS CHUYUANSIWANG,COUNT(EPG.INHOSID) AS QITA, "
                    + " 0 AS JIANKANGCHATI,0 AS XIADIDUAN,0 AS FUHE  ,0  AS  FUHEANDNO "
                    + " FROM E_PATHOLOGICALFIRSTPAGE AS EPG,T_OFFICE O "
                    + " WHERE EPG.LEAVEHOSSCENE_0 <>' ' AND EPG.LEAVEHOSSCENE_0 = '其它' AND "
                    + " EPG.LEAVEOFFICEID = O.OFFICEID "
                    + " AND DATE(EPG.LEAVEHOSDATE) >= @STARTDATE AND DATE(EPG.LEAVEHOSDATE) <= @ENDDATE "
                    + " GROUP BY O.OFFICEID ,O.OFFICE "
                    + " UNION ALL "
                    + " SELECT O.OFFICEID AS OFFICEID,O.OFFICE AS OFFICE,0 AS ZHUANJIA, "
                    + " 0 AS PUTONG,0 AS JIZHEN,0 AS LIUGUAN,0 AS QIANGJIU,0 AS SIWANG, "
                    + " 0 AS SHUYE,0 AS JIZHENSIWANG,0 AS SHIJIKAICHUANG, "
                    + " 0 AS RUYUAN,0 AS SHIJIYONGCHUANG,0 AS PEIRENSHU,0 AS WEIZHONG, "
                    + " 0 AS ZSIWANG,0 AS SHOUSHU,0 AS MAZUI, "
                    + " 0 AS CHUYUAN,0 AS INHOSDAYS,0 AS ZHIYU,0 AS HAOZHUAN ,0 AS WEIYU,0 AS CHUYUANSIWANG,0 AS QITA, "
                    + " 0 AS JIANKANGCHATI,0 AS XIADIDUAN,COUNT(EPG.INHOSID) AS FUHE ,0  AS  FUHEANDNO "
                    + " FROM E_PATHOLOGICALFIRSTPAGE AS EPG,T_OFFICE O "
                    + " WHERE EPG.ACCORDINOUT <>' ' AND EPG.ACCORDINOUT='符合' AND "
                    + " EPG.LEAVEOFFICEID = O.OFFICEID "
                    + " AND DATE(EPG.LEAVEHOSDATE) >= @STARTDATE AND DATE(EPG.LEAVEHOSDATE) <= @ENDDATE "
                    + " GROUP BY O.OFFICEID ,O.OFFICE "
                    + " UNION ALL "
                    + " SELECT O.OFFICEID AS OFFICEID,O.OFFICE AS OFFICE,0 AS ZHUANJIA, "
                    + " 0 AS PUTONG,0 AS JIZHEN,0 AS LIUGUAN,0 AS QIANGJIU,0 AS SIWANG, "
                    + " 0 AS SHUYE,0 AS JIZHENSIWANG,0 AS SHIJIKAICHUANG, "
                    + " 0 AS RUYUAN,0 AS SHIJIYONGCHUANG,0 AS PEIRENSHU,0 AS WEIZHONG, "
                    + " 0 AS ZSIWANG,0 AS SHOUSHU,0 AS MAZUI, "
                    + " 0 AS CHUYUAN,0 AS INHOSDAYS,0 AS ZHIYU,0 AS HAOZHUAN ,0 AS WEIYU,0 AS CHUYUANSIWANG,0 AS QITA, "
                    + " 0 AS JIANKANGCHATI,0 AS XIADIDUAN,0 AS FUHE,COUNT(EPG.INHOSID) AS  FUHEANDNO"
                    + " FROM E_PATHOLOGICALFIRSTPAGE AS EPG,T_OFFICE O "
                    + " WHERE EPG.ACCORDINOUT <>' ' "
                    + " AND  EPG.LEAVEOFFICEID = O.OFFICEID "
                    + " AND DATE(EPG.LEAVEHOSDATE) >= @STARTDATE AND DATE(EPG.LEAVEHOSDATE) <= @ENDDATE "
                    + " GROUP BY O.OFFICEID ,O.OFFICE "
                    + " )RP RIGHT JOIN T_OFFICE ON RP.OFFICEID=T_OFFICE.OFFICEID "
                    + " WHERE T_OFFICE.OFFICETYPE = '临床' AND T_OFFICE.DEPARTMENT<>'所有部门' "
                    + " GROUP BY T_OFFICE.OFFICE,T_OFFICE.CODENO ,T_OFFICE.OFFICEID " 
                    + " ORDER BY T_OFFICE.OFFICE ";
                // Unlike the other reports, this range compares DATE() of each timestamp and is
                // inclusive at both ends. Passing the same day as StartDate and EndDate covers
                // that whole day.
                queryParams.Add("@STARTDATE", StartDate);
                queryParams.Add("@ENDDATE", EndDate);
                // The result table is named r_DayReport, not after the method. Callers must read
                // it under that name.
                data.ExecuteDataset(sqlString, queryParams, dataSet, "r_DayReport");
                return dataSet;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
    }
}
