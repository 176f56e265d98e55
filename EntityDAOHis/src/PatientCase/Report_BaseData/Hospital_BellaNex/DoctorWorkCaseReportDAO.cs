/*
 * Reads and writes doctors' work entries in the R_DOCTORWORKCASEREPORT table through the
 * IDataAccess held in the data field. The three save methods take a DataSet with a table named
 * R_DOCTORWORKCASEREPORT and turn each row into a parameterised INSERT, UPDATE or DELETE, binding
 * values by column name. The query methods build SELECTs filtered by office, doctor, year, month
 * or a date range. Where they filter by year or month, they switch on data.DatabaseType between
 * Oracle TO_CHAR and YEAR()/MONTH(). They fill a new DataSet under the same table name. Every
 * method except the two FindRecordIsExistByDateTimeDAO overloads rethrows any error as a
 * LogonException.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.PatientCase.Report_BaseData.Hospital_BellaNex;

namespace EntityDAO.His.PatientCase.Report_BaseData.Hospital_BellaNex
{
	/// <summary>
	/// DoctorWorkCaseReportDAO 的摘要说明。
	/// </summary>
	public class DoctorWorkCaseReportDAO : IEntityDAO
    {
        /// <summary>
        /// Only the one-argument constructor assigns this, and nothing reassigns it, so an instance
        /// stays bound to one connection object and one SQL dialect for its whole life.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Without an IDataAccess, data stays null and every query or save method here fails when
        /// first used, so use the other constructor before calling them.
        /// </summary>
        public DoctorWorkCaseReportDAO() { }

        /// <summary>
        /// Every method runs its SQL through this object, and its DatabaseType decides which
        /// date-function dialect the monthly and yearly queries use.
        /// </summary>
        public DoctorWorkCaseReportDAO(IDataAccess data)
        {
            // There is no null check here. A null argument shows up later as a
            // NullReferenceException on the first call that uses data.
            this.data = data;
        }

        #region IEntityDAO 成员

        /// <summary>
        /// This always returns null. Look up report rows through the FindRecord and SelectRecord
        /// methods instead.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            return null;
        }

        /// <summary>
        /// 新增医生工作日报
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // The statement and its parameter map are built once and reused for every row,
                // because only the row values change between executions.
                SqlStruct insertSql = new SqlStruct();

                // The column list and the parameter list must stay in step. Each ParamField maps a
                // named parameter to the DataRow column with the same name.
                insertSql.SqlString = "INSERT INTO R_DOCTORWORKCASEREPORT(OFFICEID,REGISTERDATETIME,DOCTORID,OPERATOR,UNIVERSALCOUNT,EMERGENCYCOUNT,CONSULTATIONCOUNT,DIPLOMATECOUNT,EXPERTCOUNT,EXAMINECOUNT,OTHERCOUNT,OPERATIONCOUNT,OBSERVERASYLUMCOUNT,ENTRANCEDEATHCOUNT,SALVAGECOUNT,SALVAGSUCCESSECOUNT)" +
                                      "VALUES (@OFFICEID,@REGISTERDATETIME,@DOCTORID,@OPERATOR,@UNIVERSALCOUNT,@EMERGENCYCOUNT,@CONSULTATIONCOUNT,@DIPLOMATECOUNT,@EXPERTCOUNT,@EXAMINECOUNT,@OTHERCOUNT,@OPERATIONCOUNT,@OBSERVERASYLUMCOUNT,@ENTRANCEDEATHCOUNT,@SALVAGECOUNT,@SALVAGSUCCESSECOUNT)";

                insertSql.ParamFields = new ParamField[]
                    {
                        new ParamField( "@OFFICEID", "OFFICEID" ),
                        new ParamField( "@REGISTERDATETIME", "REGISTERDATETIME" ),
                        new ParamField( "@DOCTORID", "DOCTORID" ),
                        new ParamField( "@OPERATOR", "OPERATOR" ),
                        new ParamField( "@UNIVERSALCOUNT", "UNIVERSALCOUNT" ),
                        new ParamField( "@EMERGENCYCOUNT", "EMERGENCYCOUNT" ),
                        new ParamField( "@CONSULTATIONCOUNT", "CONSULTATIONCOUNT" ),
                        new ParamField( "@DIPLOMATECOUNT", "DIPLOMATECOUNT" ),
                        new ParamField( "@EXPERTCOUNT", "EXPERTCOUNT" ),
                        new ParamField( "@EXAMINECOUNT", "EXAMINECOUNT" ),
                        new ParamField( "@OTHERCOUNT", "OTHERCOUNT" ),
                        new ParamField( "@OPERATIONCOUNT", "OPERATIONCOUNT" ),
                        new ParamField( "@OBSERVERASYLUMCOUNT", "OBSERVERASYLUMCOUNT" ),
                        new ParamField( "@ENTRANCEDEATHCOUNT", "ENTRANCEDEATHCOUNT" ),
                        new ParamField( "@SALVAGECOUNT", "SALVAGECOUNT" ),
                        new ParamField( "@SALVAGSUCCESSECOUNT", "SALVAGSUCCESSECOUNT" )
                                                     
                    };

                // Every row in the table is sent as an INSERT whatever its RowState, so rows that
                // are already stored must not be in the DataSet. If the DataSet has no table with
                // this name, Tables returns null and the loop throws. The catch below rethrows
                // that as a LogonException. Rows are executed one at a time, and nothing here
                // rolls back the earlier inserts when a later one fails.
                foreach (DataRow dr in entityData.Tables["R_DOCTORWORKCASEREPORT"].Rows)
                {
                    // The affected-row count is not checked here, unlike the Added branch of
                    // updateEntity.
                    data.ExecuteNonQuery(dr, insertSql);
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether from the database, a missing column or a missing table,
                // leaves as a LogonException with the same message, and the original error is kept
                // as the inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存医生工作日报的变更
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            // If entityData has no pending changes, GetChanges returns null and the loop header
            // throws a NullReferenceException. The catch then turns it into a LogonException, so a
            // caller with possibly nothing to save should test HasChanges first.
            try
            {
                // One SqlStruct is reused for every row. Each case sets both SqlString and
                // ParamFields before it executes, so nothing is left over from the previous row's
                // statement.
                SqlStruct sql = new SqlStruct();
                // GetChanges works on a copy. Rejecting changes on these rows leaves the caller's
                // DataSet untouched, and that DataSet still holds its pending changes afterwards
                // because AcceptChanges is never called here.
                foreach (DataRow dr in entityData.GetChanges().Tables["R_DOCTORWORKCASEREPORT"].Rows)
                {
                    // GetChanges returns only Added, Deleted and Modified rows, so each row
                    // reaching this switch has one of the three cases below.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            // This is the same statement and column list as insertEntity, so a
                            // column added to the table has to be added in both places.
                            sql.SqlString = "INSERT INTO R_DOCTORWORKCASEREPORT(OFFICEID,REGISTERDATETIME,DOCTORID,OPERATOR,UNIVERSALCOUNT,EMERGENCYCOUNT,CONSULTATIONCOUNT,DIPLOMATECOUNT,EXPERTCOUNT,EXAMINECOUNT,OTHERCOUNT,OPERATIONCOUNT,OBSERVERASYLUMCOUNT,ENTRANCEDEATHCOUNT,SALVAGECOUNT,SALVAGSUCCESSECOUNT)" +
                                      "VALUES (@OFFICEID,@REGISTERDATETIME,@DOCTORID,@OPERATOR,@UNIVERSALCOUNT,@EMERGENCYCOUNT,@CONSULTATIONCOUNT,@DIPLOMATECOUNT,@EXPERTCOUNT,@EXAMINECOUNT,@OTHERCOUNT,@OPERATIONCOUNT,@OBSERVERASYLUMCOUNT,@ENTRANCEDEATHCOUNT,@SALVAGECOUNT,@SALVAGSUCCESSECOUNT)";

                            // There are sixteen parameters, one per column in the INSERT list, in
                            // the same order as insertEntity's map.
                            sql.ParamFields = new ParamField[]
                    {
                        new ParamField( "@OFFICEID", "OFFICEID" ),
                        new ParamField( "@REGISTERDATETIME", "REGISTERDATETIME" ),
                        new ParamField( "@DOCTORID", "DOCTORID" ),
                        new ParamField( "@OPERATOR", "OPERATOR" ),
                        new ParamField( "@UNIVERSALCOUNT", "UNIVERSALCOUNT" ),
                        new ParamField( "@EMERGENCYCOUNT", "EMERGENCYCOUNT" ),
                        new ParamField( "@CONSULTATIONCOUNT", "CONSULTATIONCOUNT" ),
                        new ParamField( "@DIPLOMATECOUNT", "DIPLOMATECOUNT" ),
                        new ParamField( "@EXPERTCOUNT", "EXPERTCOUNT" ),
                        new ParamField( "@EXAMINECOUNT", "EXAMINECOUNT" ),
                        new ParamField( "@OTHERCOUNT", "OTHERCOUNT" ),
                        new ParamField( "@OPERATIONCOUNT", "OPERATIONCOUNT" ),
                        new ParamField( "@OBSERVERASYLUMCOUNT", "OBSERVERASYLUMCOUNT" ),
                        new ParamField( "@ENTRANCEDEATHCOUNT", "ENTRANCEDEATHCOUNT" ),
                        new ParamField( "@SALVAGECOUNT", "SALVAGECOUNT" ),
                        new ParamField( "@SALVAGSUCCESSECOUNT", "SALVAGSUCCESSECOUNT" )
                     
                    };
                            // ExecuteNonQuery returns the number of rows the statement touched.
                            // For a single-row INSERT that is 1 on success.
                            int count = data.ExecuteNonQuery(dr, sql);

                            // If no row is inserted, the method throws. The catch below wraps this
                            // again, so callers get a LogonException whose inner exception holds
                            // this message.
                            if (count == 0)
                            {
                                // Rows earlier in the loop have already been executed by the time
                                // this throws, and nothing in this method undoes them.
                                throw new LogonException("记录没有新增成功！");
                            }

                            break;

                        case DataRowState.Deleted:
                            // The row key is OFFICEID plus REGISTERDATETIME plus DOCTORID. All
                            // three must match for the row to be deleted.
                            sql.SqlString = "DELETE FROM R_DOCTORWORKCASEREPORT WHERE OFFICEID=@OFFICEID AND REGISTERDATETIME=@REGISTERDATETIME AND DOCTORID = @DOCTORID";
                            sql.ParamFields = new ParamField[]
                            {
                                new ParamField( "@OFFICEID", "OFFICEID" ),
                                new ParamField( "@REGISTERDATETIME", "REGISTERDATETIME" ),
                                new ParamField( "@DOCTORID", "DOCTORID" ),                              

                            };
                            // A Deleted row's current values cannot be read in ADO.NET.
                            // RejectChanges brings the original values back so the key parameters
                            // can be filled. It also sets the row back to Unchanged, but only in
                            // the GetChanges copy.
                            dr.RejectChanges();
                            // A delete that matches no row is not treated as an error.
                            data.ExecuteNonQuery(dr, sql);

                            break;

                        case DataRowState.Modified:
                            // DOCTORID can be changed here, so the WHERE clause finds the stored
                            // row by DOCTORIDold. DOCTORIDold is the alias of RI.DOCTORID returned
                            // by FindRecordByOfficeIdDAO(officeID, Date). Rows loaded any other
                            // way must carry a DOCTORIDold column with the doctor ID as it was
                            // stored. OFFICEID and REGISTERDATETIME are key parts and are not
                            // updated.
                            sql.SqlString = "UPDATE R_DOCTORWORKCASEREPORT SET DOCTORID = @DOCTORID,OPERATOR = @OPERATOR,UNIVERSALCOUNT = @UNIVERSALCOUNT,EMERGENCYCOUNT=@EMERGENCYCOUNT,CONSULTATIONCOUNT=@CONSULTATIONCOUNT,DIPLOMATECOUNT=@DIPLOMATECOUNT,EXPERTCOUNT=@EXPERTCOUNT,EXAMINECOUNT=@EXAMINECOUNT,OTHERCOUNT=@OTHERCOUNT,OPERATIONCOUNT=@OPERATIONCOUNT,OBSERVERASYLUMCOUNT = @OBSERVERASYLUMCOUNT,ENTRANCEDEATHCOUNT = @ENTRANCEDEATHCOUNT,SALVAGECOUNT = @SALVAGECOUNT,SALVAGSUCCESSECOUNT = @SALVAGSUCCESSECOUNT WHERE OFFICEID=@OFFICEID AND REGISTERDATETIME=@REGISTERDATETIME AND DOCTORID = @DOCTORIDold";
                            // The SET parameters come first and the three key parameters come
                            // last, matching the order they appear in the statement.
                            sql.ParamFields = new ParamField[]
                            {                             
                                 new ParamField( "@DOCTORID", "DOCTORID" ),
                                 new ParamField( "@OPERATOR", "OPERATOR" ),
                                 new ParamField( "@UNIVERSALCOUNT", "UNIVERSALCOUNT" ),
                                 new ParamField( "@EMERGENCYCOUNT", "EMERGENCYCOUNT" ),
                                 new ParamField( "@CONSULTATIONCOUNT", "CONSULTATIONCOUNT" ),
                                 new ParamField( "@DIPLOMATECOUNT", "DIPLOMATECOUNT" ),
                                 new ParamField( "@EXPERTCOUNT", "EXPERTCOUNT" ),
                                 new ParamField( "@EXAMINECOUNT", "EXAMINECOUNT" ),
                                 new ParamField( "@OTHERCOUNT", "OTHERCOUNT" ),
                                 new ParamField( "@OPERATIONCOUNT", "OPERATIONCOUNT" ),
                                 new ParamField( "@OBSERVERASYLUMCOUNT", "OBSERVERASYLUMCOUNT" ),
                                 new ParamField( "@ENTRANCEDEATHCOUNT", "ENTRANCEDEATHCOUNT" ),
                                 new ParamField( "@SALVAGECOUNT","SALVAGECOUNT" ),
                                 new ParamField( "@SALVAGSUCCESSECOUNT","SALVAGSUCCESSECOUNT" ),

                                 new ParamField( "@OFFICEID", "OFFICEID" ),
                                 new ParamField( "@REGISTERDATETIME", "REGISTERDATETIME" ),
                                 new ParamField( "@DOCTORIDold", "DOCTORIDold" ),
                            };
                            // The result is 0 when no stored row has this OFFICEID,
                            // REGISTERDATETIME and DOCTORIDold, for example when the row was
                            // deleted or its doctor was changed elsewhere after loading.
                            int count3 = data.ExecuteNonQuery(dr, sql);

                            // If the key no longer matches any stored row, the update fails loudly
                            // instead of skipping the row silently.
                            if (count3 == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }

                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The LogonExceptions thrown inside the loop are caught here too, so a caller sees
                // a LogonException that wraps a LogonException carrying the same message.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Each row is deleted by its three-part key. RejectChanges first undoes any edits or
        /// deletion still pending on the row in the caller's DataSet, so the key values used are
        /// the ones originally loaded. This changes the caller's rows.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct deleteSql = new SqlStruct();

                // This DELETE and its three-part key match the Deleted branch of updateEntity, so
                // a key change has to be made in both.
                deleteSql.SqlString = "DELETE FROM R_DOCTORWORKCASEREPORT WHERE OFFICEID=@OFFICEID AND REGISTERDATETIME=@REGISTERDATETIME AND DOCTORID = @DOCTORID";
                deleteSql.ParamFields = new ParamField[]
                {
                        new ParamField( "@OFFICEID", "OFFICEID" ),
                        new ParamField( "@REGISTERDATETIME", "REGISTERDATETIME" ),
                        new ParamField( "@DOCTORID", "DOCTORID" ),                        

                };
                // Unlike updateEntity, every row in the table is deleted, not only the changed
                // ones, so the caller controls the scope by which rows it puts in the DataSet.
                foreach (DataRow dr in entityData.Tables["R_DOCTORWORKCASEREPORT"].Rows)
                {
                    dr.RejectChanges();
                    // The affected-row count is ignored, so a row with no stored match is passed
                    // over without an error.
                    data.ExecuteNonQuery(dr, deleteSql);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 自定义方法

        /// <summary>
        /// 查询日报对象 通过科室以及医生主键ID查询
        /// </summary>
        /// <param name="officeID">科室主键ID</param>
        /// <param name="StartDate">查询年份</param>
        /// <returns></returns>
        public DoctorWorkCaseReportData FindRecordByOfficeIdDAO(string officeID, string doctorID,DateTime StartDate)
        {
            try
            {
                string sqlString = string.Empty;
                QueryParameterCollection qpc;

                // The result is a DoctorWorkCaseReportData instance filled under the table name
                // R_DOCTORWORKCASEREPORT, so callers can read it by that name.
                DoctorWorkCaseReportData dset = new DoctorWorkCaseReportData();

                // Oracle compares the year through TO_CHAR on the date. Other databases use
                // YEAR(). Both branches must keep the same parameter names.
                switch (data.DatabaseType)
                {
                    case DatabaseType.Oracle:
                        // The comma joins with equality tests in WHERE act as inner joins. An
                        // entry whose OFFICEID has no T_OFFICE row, or whose DOCTORID has no
                        // T_USERS row, is left out. Each returned row holds all RI columns plus
                        // OFFICE and the user name as DOCTOR.
                        sqlString = "SELECT RI.*,T.OFFICE,TU.USERNAME AS DOCTOR "
                                  + "FROM R_DOCTORWORKCASEREPORT  RI,T_OFFICE T,T_USERS  TU "
                                  + "WHERE RI.OFFICEID = @OFFICEID AND RI.DOCTORID = @DOCTORID AND TO_CHAR(RI.REGISTERDATETIME,'yyyy')= @StartDate  "
                                  + "AND RI.OFFICEID = T.OFFICEID AND RI.DOCTORID = TU.USERID";
                        break;

                    default:
                        sqlString = "SELECT RI.*,T.OFFICE,TU.USERNAME AS DOCTOR "
                                  + "FROM R_DOCTORWORKCASEREPORT  RI,T_OFFICE T,T_USERS  TU "
                                  + "WHERE RI.OFFICEID = @OFFICEID AND RI.DOCTORID = @DOCTORID AND YEAR(RI.REGISTERDATETIME)= @StartDate "
                                  + "AND RI.OFFICEID = T.OFFICEID AND RI.DOCTORID = TU.USERID";
                        break;
                }

                // The capacity of 3 matches the three parameters added below. Names must match the
                // @ placeholders in both SQL branches.
                qpc = new QueryParameterCollection(3);
                qpc.Add("@OFFICEID", officeID);
                qpc.Add("@DOCTORID", doctorID);
                // Only the year is passed. Any StartDate inside a year selects that whole year for
                // this office and doctor, and its month, day and time are ignored.
                qpc.Add("@StartDate", StartDate.Year);

                data.ExecuteDataset(sqlString, qpc, dset, "R_DOCTORWORKCASEREPORT");

                return dset;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询日报对象 通过科室主键ID查询
        /// </summary>
        /// <param name="officeID">科室主键ID</param>
        /// <param name="Date">查询月份</param>
        /// <returns></returns>
        public DoctorWorkCaseReportData FindRecordByOfficeIdDAO(string officeID, DateTime Date)
        {
            try
            {
                string sqlString = string.Empty;
                QueryParameterCollection qpc;

                // This fills the same typed DataSet as the overload above, but the rows also carry
                // DOCTORIDTEMP and DOCTORIDold. That makes the result suitable for editing and
                // then passing to updateEntity.
                DoctorWorkCaseReportData dset = new DoctorWorkCaseReportData();

                switch (data.DatabaseType)
                {
                    case DatabaseType.Oracle:
                        // RI.DOCTORID is selected twice: once inside RI.* and once as DOCTORIDold.
                        // Editing DOCTORID in the returned rows therefore leaves DOCTORIDold
                        // holding the stored value. TU.CODENO comes back as DOCTORIDTEMP.
                        sqlString = "SELECT RI.*,TU.CODENO AS DOCTORIDTEMP,T.OFFICE,TU.USERNAME AS DOCTOR,RI.DOCTORID AS DOCTORIDold "
                                  + "FROM R_DOCTORWORKCASEREPORT  RI,T_OFFICE T,T_USERS  TU "
                                  + "WHERE RI.OFFICEID = @OFFICEID AND TO_CHAR(RI.REGISTERDATETIME,'yyyy')= @DateYear AND TO_CHAR(RI.REGISTERDATETIME,'mm')= @StartMonth "
                                  + "AND  RI.OFFICEID = T.OFFICEID AND RI.DOCTORID = TU.USERID";
                        break;

                    default:
                        sqlString = "SELECT RI.*,TU.CODENO AS DOCTORIDTEMP,T.OFFICE,TU.USERNAME AS DOCTOR,RI.DOCTORID AS DOCTORIDold "
                                  + "FROM R_DOCTORWORKCASEREPORT  RI,T_OFFICE T,T_USERS  TU "
                                  + "WHERE RI.OFFICEID = @OFFICEID AND YEAR(RI.REGISTERDATETIME)= @DateYear AND MONTH(RI.REGISTERDATETIME)= @StartMonth "
                                  + "AND  RI.OFFICEID = T.OFFICEID AND RI.DOCTORID = TU.USERID";
                        break;
                }

                // Year and month are passed as two separate integers. A Date on the 20th of month
                // 6 gives @DateYear its year and @StartMonth 6, and the whole month for the office
                // is returned whatever the day.
                qpc = new QueryParameterCollection(3);
                qpc.Add("@OFFICEID", officeID);
                qpc.Add("@DateYear", Date.Year);
                qpc.Add("@StartMonth", Date.Month);

                data.ExecuteDataset(sqlString, qpc, dset, "R_DOCTORWORKCASEREPORT");

                return dset;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 主键查询医生本月工作日报
        /// </summary>
        /// <param name="doctorID"></param>
        /// <param name="StartDate"></param>
        /// <returns></returns>
        public DataSet SelectRecordByDoctorIdDAO(string doctorID, DateTime StartDate)
        {
            try
            {
                string sqlString = string.Empty;
                QueryParameterCollection qpc;
                // A plain DataSet is used because the result columns are aggregates, not the
                // entity table's columns.
                DataSet dset = new DataSet();

                switch (data.DatabaseType)
                {
                    case DatabaseType.Oracle:
                        // The eight count columns from UNIVERSALCOUNT to OPERATIONCOUNT are
                        // summed. OBSERVERASYLUMCOUNT, ENTRANCEDEATHCOUNT, SALVAGECOUNT and
                        // SALVAGSUCCESSECOUNT are not in the result. Grouping by office and user
                        // name gives one row per office the doctor worked in. For example, entries
                        // in office A with UNIVERSALCOUNT 2, 3 and 4 plus one in office B with 5
                        // give two rows, 9 and 5.
                        sqlString = "SELECT TU.USERNAME,T.OFFICE,SUM(RI.UNIVERSALCOUNT) AS UNIVERSALCOUNT,SUM(RI.EMERGENCYCOUNT) AS EMERGENCYCOUNT, "
                                    + "SUM(RI.CONSULTATIONCOUNT) AS CONSULTATIONCOUNT,SUM(RI.DIPLOMATECOUNT) AS DIPLOMATECOUNT,SUM(RI.EXPERTCOUNT) AS EXPERTCOUNT, "
                                    + "SUM(RI.EXAMINECOUNT) AS EXAMINECOUNT,SUM(RI.OTHERCOUNT) AS OTHERCOUNT,SUM(RI.OPERATIONCOUNT) AS OPERATIONCOUNT "
                                    + "FROM R_DOCTORWORKCASEREPORT  RI,T_OFFICE T,T_USERS  TU WHERE RI.DOCTORID = @DOCTORID "
                                    + "AND TO_CHAR(RI.REGISTERDATETIME,'yyyy')= @DateYear AND TO_CHAR(RI.REGISTERDATETIME,'mm')= @DateMonth "
                                    + "AND RI.DOCTORID = TU.USERID AND RI.OFFICEID = T.OFFICEID GROUP BY T.OFFICE,TU.USERNAME";                     
                        break;
                    default:
                        sqlString = "SELECT TU.USERNAME,T.OFFICE,SUM(RI.UNIVERSALCOUNT) AS UNIVERSALCOUNT,SUM(RI.EMERGENCYCOUNT) AS EMERGENCYCOUNT, "
                                    + "SUM(RI.CONSULTATIONCOUNT) AS CONSULTATIONCOUNT,SUM(RI.DIPLOMATECOUNT) AS DIPLOMATECOUNT,SUM(RI.EXPERTCOUNT) AS EXPERTCOUNT, "
                                    + "SUM(RI.EXAMINECOUNT) AS EXAMINECOUNT,SUM(RI.OTHERCOUNT) AS OTHERCOUNT,SUM(RI.OPERATIONCOUNT) AS OPERATIONCOUNT "
                                    + "FROM R_DOCTORWORKCASEREPORT  RI,T_OFFICE T,T_USERS  TU WHERE RI.DOCTORID = @DOCTORID "
                                    + "AND YEAR(RI.REGISTERDATETIME)= @DateYear AND MONTH(RI.REGISTERDATETIME)= @DateMonth "
                                    + "AND RI.DOCTORID = TU.USERID AND RI.OFFICEID = T.OFFICEID GROUP BY T.OFFICE,TU.USERNAME";
                        break;
                }
                // Three parameters are used: the doctor plus the year and month taken from
                // StartDate. The day of StartDate is ignored.
                qpc = new QueryParameterCollection(3);
                qpc.Add("@DOCTORID", doctorID);
                qpc.Add("@DateYear", StartDate.Year);
                qpc.Add("@DateMonth", StartDate.Month);

                // If nothing matches, the table comes back with no rows, because with GROUP BY and
                // no matching entries the SELECT returns no rows at all.
                data.ExecuteDataset(sqlString, qpc, dset, "R_DOCTORWORKCASEREPORT");
                return dset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询所有医生本月工作日报
        /// </summary>        
        /// <returns></returns>
        public DataSet SelectRecordByDoctorIdDAO(DateTime StartDate)
        {
            try
            {
                string sqlString = string.Empty;
                QueryParameterCollection qpc;
                DataSet dset = new DataSet();

                switch (data.DatabaseType)
                {
                    case DatabaseType.Oracle:
                        // This is the same aggregate as the single-doctor overload, without the
                        // DOCTORID filter, and ordered by office. Rows are grouped by USERNAME,
                        // not by DOCTORID, so two users with the same name in one office are
                        // summed into one row.
                        sqlString = "SELECT TU.USERNAME,T.OFFICE,SUM(RI.UNIVERSALCOUNT) AS UNIVERSALCOUNT,SUM(RI.EMERGENCYCOUNT) AS EMERGENCYCOUNT, "
                                    + "SUM(RI.CONSULTATIONCOUNT) AS CONSULTATIONCOUNT,SUM(RI.DIPLOMATECOUNT) AS DIPLOMATECOUNT,SUM(RI.EXPERTCOUNT) AS EXPERTCOUNT, "
                                    + "SUM(RI.EXAMINECOUNT) AS EXAMINECOUNT,SUM(RI.OTHERCOUNT) AS OTHERCOUNT,SUM(RI.OPERATIONCOUNT) AS OPERATIONCOUNT "
                                    + "FROM R_DOCTORWORKCASEREPORT  RI,T_OFFICE T,T_USERS  TU WHERE "
                                    + "TO_CHAR(RI.REGISTERDATETIME,'yyyy')= @DateYear AND TO_CHAR(RI.REGISTERDATETIME,'mm')= @DateMonth "
                                    + "AND RI.DOCTORID = TU.USERID AND RI.OFFICEID = T.OFFICEID GROUP BY T.OFFICE,TU.USERNAME ORDER BY T.OFFICE";
                        break;
                    default:
                        sqlString = "SELECT TU.USERNAME,T.OFFICE,SUM(RI.UNIVERSALCOUNT) AS UNIVERSALCOUNT,SUM(RI.EMERGENCYCOUNT) AS EMERGENCYCOUNT, "
                                    + "SUM(RI.CONSULTATIONCOUNT) AS CONSULTATIONCOUNT,SUM(RI.DIPLOMATECOUNT) AS DIPLOMATECOUNT,SUM(RI.EXPERTCOUNT) AS EXPERTCOUNT, "
                                    + "SUM(RI.EXAMINECOUNT) AS EXAMINECOUNT,SUM(RI.OTHERCOUNT) AS OTHERCOUNT,SUM(RI.OPERATIONCOUNT) AS OPERATIONCOUNT "
                                    + "FROM R_DOCTORWORKCASEREPORT  RI,T_OFFICE T,T_USERS  TU WHERE "
                                    + "YEAR(RI.REGISTERDATETIME)= @DateYear AND MONTH(RI.REGISTERDATETIME)= @DateMonth "
                                    + "AND RI.DOCTORID = TU.USERID AND RI.OFFICEID = T.OFFICEID GROUP BY T.OFFICE,TU.USERNAME ORDER BY T.OFFICE";
                        break;
                }
                // Only two parameters are needed because no office or doctor filter is applied.
                qpc = new QueryParameterCollection(2);                
                qpc.Add("@DateYear", StartDate.Year);
                qpc.Add("@DateMonth", StartDate.Month);

                data.ExecuteDataset(sqlString, qpc, dset, "R_DOCTORWORKCASEREPORT");
                return dset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询所有医生 按日期
        /// </summary>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public DataSet SelectRecordByDoctorIdDAO(DateTime StartDate, DateTime EndDate)
        {
            try
            {
                string sqlString = string.Empty;
                QueryParameterCollection qpc;
                DataSet dset = new DataSet();


                // The join to T_USERS adds no columns here. It only keeps out entries whose
                // DOCTORID has no user row.
                sqlString = "SELECT T.OFFICE,SUM(RI.UNIVERSALCOUNT) AS UNIVERSALCOUNT,SUM(RI.EMERGENCYCOUNT) AS EMERGENCYCOUNT, "
                                   + "SUM(RI.CONSULTATIONCOUNT) AS CONSULTATIONCOUNT,SUM(RI.DIPLOMATECOUNT) AS DIPLOMATECOUNT,SUM(RI.EXPERTCOUNT) AS EXPERTCOUNT, "
                                   + "SUM(RI.EXAMINECOUNT) AS EXAMINECOUNT,SUM(RI.OTHERCOUNT) AS OTHERCOUNT,SUM(RI.OPERATIONCOUNT) AS OPERATIONCOUNT "
                                   + "FROM R_DOCTORWORKCASEREPORT  RI,T_OFFICE T,T_USERS  TU WHERE "
                                   + "RI.REGISTERDATETIME >= @StartDate AND RI.REGISTERDATETIME <= @EndDate "
                                   + "AND RI.DOCTORID = TU.USERID AND RI.OFFICEID = T.OFFICEID GROUP BY T.OFFICE ORDER BY T.OFFICE";
                // The names @StartDate and @EndDate must match the placeholders in the SQL above.
                qpc = new QueryParameterCollection(2);
                qpc.Add("@StartDate", StartDate);
                qpc.Add("@EndDate", EndDate);


                // Grouping by office alone merges all doctors, so the result has one row per
                // office with activity in the range.
                data.ExecuteDataset(sqlString, qpc, dset, "R_DOCTORWORKCASEREPORT");
                return dset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询医生 按日期
        /// </summary>
        /// <param name="officeID"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public DataSet SelectRecordByDoctorIdDAO(string officeID, DateTime StartDate, DateTime EndDate )
        {
            try
            {
                string sqlString = string.Empty;
                QueryParameterCollection qpc;
                DataSet dset = new DataSet();


                // This is the range query above limited to one office, so the result has at most
                // one row.
                sqlString = "SELECT T.OFFICE,SUM(RI.UNIVERSALCOUNT) AS UNIVERSALCOUNT,SUM(RI.EMERGENCYCOUNT) AS EMERGENCYCOUNT, "
                                   + "SUM(RI.CONSULTATIONCOUNT) AS CONSULTATIONCOUNT,SUM(RI.DIPLOMATECOUNT) AS DIPLOMATECOUNT,SUM(RI.EXPERTCOUNT) AS EXPERTCOUNT, "
                                   + "SUM(RI.EXAMINECOUNT) AS EXAMINECOUNT,SUM(RI.OTHERCOUNT) AS OTHERCOUNT,SUM(RI.OPERATIONCOUNT) AS OPERATIONCOUNT "
                                   + "FROM R_DOCTORWORKCASEREPORT  RI,T_OFFICE T,T_USERS  TU WHERE "
                                   + "RI.OFFICEID = @OFFICEID AND RI.REGISTERDATETIME >= @StartDate AND RI.REGISTERDATETIME <= @EndDate "
                                   + "AND RI.DOCTORID = TU.USERID AND RI.OFFICEID = T.OFFICEID GROUP BY T.OFFICE ORDER BY T.OFFICE";

                // The officeID is bound first, but binding is by name, so the order here does not
                // have to follow the SQL.
                qpc = new QueryParameterCollection(3);
                qpc.Add("@OFFICEID", officeID);
                qpc.Add("@StartDate", StartDate);
                qpc.Add("@EndDate", EndDate);


                data.ExecuteDataset(sqlString, qpc, dset, "R_DOCTORWORKCASEREPORT");
                return dset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 通过科室Id查询科室下所有医生本月工作日报
        /// </summary>
        /// <param name="StartDate"></param>
        /// <returns></returns>
        public DataSet SelectRecordByOfficeIdDAO(string officeID, DateTime StartDate)
        {
            try
            {
                string sqlString = string.Empty;
                QueryParameterCollection qpc;
                DataSet dset = new DataSet();

                switch (data.DatabaseType)
                {
                    case DatabaseType.Oracle:
                        // Both dialects filter to a single office and month and group by office,
                        // so the result has at most one row and needs no ORDER BY.
                        sqlString = "SELECT T.OFFICE,SUM(RI.UNIVERSALCOUNT) AS UNIVERSALCOUNT,SUM(RI.EMERGENCYCOUNT) AS EMERGENCYCOUNT, "
                                    + "SUM(RI.CONSULTATIONCOUNT) AS CONSULTATIONCOUNT,SUM(RI.DIPLOMATECOUNT) AS DIPLOMATECOUNT,SUM(RI.EXPERTCOUNT) AS EXPERTCOUNT, "
                                    + "SUM(RI.EXAMINECOUNT) AS EXAMINECOUNT,SUM(RI.OTHERCOUNT) AS OTHERCOUNT,SUM(RI.OPERATIONCOUNT) AS OPERATIONCOUNT "
                                    + "FROM R_DOCTORWORKCASEREPORT  RI,T_OFFICE T,T_USERS  TU WHERE RI.OFFICEID = @OFFICEID "
                                    + "AND TO_CHAR(RI.REGISTERDATETIME,'yyyy')= @DateYear AND TO_CHAR(RI.REGISTERDATETIME,'mm')= @DateMonth "
                                    + "AND RI.DOCTORID = TU.USERID AND RI.OFFICEID = T.OFFICEID GROUP BY T.OFFICE";
                        break;
                    default:
                        sqlString = "SELECT T.OFFICE,SUM(RI.UNIVERSALCOUNT) AS UNIVERSALCOUNT,SUM(RI.EMERGENCYCOUNT) AS EMERGENCYCOUNT, "
                                    + "SUM(RI.CONSULTATIONCOUNT) AS CONSULTATIONCOUNT,SUM(RI.DIPLOMATECOUNT) AS DIPLOMATECOUNT,SUM(RI.EXPERTCOUNT) AS EXPERTCOUNT, "
                                    + "SUM(RI.EXAMINECOUNT) AS EXAMINECOUNT,SUM(RI.OTHERCOUNT) AS OTHERCOUNT,SUM(RI.OPERATIONCOUNT) AS OPERATIONCOUNT "
                                    + "FROM R_DOCTORWORKCASEREPORT  RI,T_OFFICE T,T_USERS  TU WHERE RI.OFFICEID = @OFFICEID "
                                    + "AND YEAR(RI.REGISTERDATETIME)= @DateYear AND MONTH(RI.REGISTERDATETIME)= @DateMonth "
                                    + "AND RI.DOCTORID = TU.USERID AND RI.OFFICEID = T.OFFICEID GROUP BY T.OFFICE";
                        break;
                }
                // StartDate gives only its year and month. Any day in the month produces the same
                // totals.
                qpc = new QueryParameterCollection(3);
                qpc.Add("@OFFICEID", officeID);                
                qpc.Add("@DateYear", StartDate.Year);
                qpc.Add("@DateMonth", StartDate.Month);

                data.ExecuteDataset(sqlString, qpc, dset, "R_DOCTORWORKCASEREPORT");
                return dset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询所有科室下所有医生本月工作日报
        /// </summary> 
        /// <returns></returns>
        public DataSet SelectRecordByOfficeIdDAO(DateTime StartDate)
        {
            try
            {
                string sqlString = string.Empty;
                QueryParameterCollection qpc;
                DataSet dset = new DataSet();

                switch (data.DatabaseType)
                {
                    case DatabaseType.Oracle:
                        // This sums across all offices for one month, one row per office, sorted
                        // by office name.
                        sqlString = "SELECT T.OFFICE,SUM(RI.UNIVERSALCOUNT) AS UNIVERSALCOUNT,SUM(RI.EMERGENCYCOUNT) AS EMERGENCYCOUNT, "
                                    + "SUM(RI.CONSULTATIONCOUNT) AS CONSULTATIONCOUNT,SUM(RI.DIPLOMATECOUNT) AS DIPLOMATECOUNT,SUM(RI.EXPERTCOUNT) AS EXPERTCOUNT, "
                                    + "SUM(RI.EXAMINECOUNT) AS EXAMINECOUNT,SUM(RI.OTHERCOUNT) AS OTHERCOUNT,SUM(RI.OPERATIONCOUNT) AS OPERATIONCOUNT "
                                    + "FROM R_DOCTORWORKCASEREPORT  RI,T_OFFICE T,T_USERS  TU WHERE "
                                    + "TO_CHAR(RI.REGISTERDATETIME,'yyyy')= @DateYear AND TO_CHAR(RI.REGISTERDATETIME,'mm')= @DateMonth "
                                    + "AND RI.DOCTORID = TU.USERID AND RI.OFFICEID = T.OFFICEID GROUP BY T.OFFICE ORDER BY T.OFFICE";
                        break;
                    default:
                        sqlString = "SELECT T.OFFICE,SUM(RI.UNIVERSALCOUNT) AS UNIVERSALCOUNT,SUM(RI.EMERGENCYCOUNT) AS EMERGENCYCOUNT, "
                                    + "SUM(RI.CONSULTATIONCOUNT) AS CONSULTATIONCOUNT,SUM(RI.DIPLOMATECOUNT) AS DIPLOMATECOUNT,SUM(RI.EXPERTCOUNT) AS EXPERTCOUNT, "
                                    + "SUM(RI.EXAMINECOUNT) AS EXAMINECOUNT,SUM(RI.OTHERCOUNT) AS OTHERCOUNT,SUM(RI.OPERATIONCOUNT) AS OPERATIONCOUNT "
                                    + "FROM R_DOCTORWORKCASEREPORT  RI,T_OFFICE T,T_USERS  TU WHERE "
                                    + "YEAR(RI.REGISTERDATETIME)= @DateYear AND MONTH(RI.REGISTERDATETIME)= @DateMonth "
                                    + "AND RI.DOCTORID = TU.USERID AND RI.OFFICEID = T.OFFICEID GROUP BY T.OFFICE ORDER BY T.OFFICE";
                        break;
                }
                // Two parameters are used: year and month. There is no office filter here.
                qpc = new QueryParameterCollection(2);                
                qpc.Add("@DateYear", StartDate.Year);
                qpc.Add("@DateMonth", StartDate.Month);

                data.ExecuteDataset(sqlString, qpc, dset, "R_DOCTORWORKCASEREPORT");
                return dset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询科室 按日期
        /// </summary>
        /// <param name="StartDate"></param>
        /// <param name="EndData"></param>
        /// <returns></returns>
        public DataSet SelectRecordByOfficeIdDAO(DateTime StartDate, DateTime EndData)
        {
            try
            {
                string sqlString = string.Empty;
                QueryParameterCollection qpc;
                DataSet dset = new DataSet();


                // This SQL is identical to SelectRecordByDoctorIdDAO(DateTime, DateTime) apart
                // from the name @EndData, so both return the same office totals for the same
                // range.
                sqlString = "SELECT T.OFFICE,SUM(RI.UNIVERSALCOUNT) AS UNIVERSALCOUNT,SUM(RI.EMERGENCYCOUNT) AS EMERGENCYCOUNT, "
                                  + "SUM(RI.CONSULTATIONCOUNT) AS CONSULTATIONCOUNT,SUM(RI.DIPLOMATECOUNT) AS DIPLOMATECOUNT,SUM(RI.EXPERTCOUNT) AS EXPERTCOUNT, "
                                  + "SUM(RI.EXAMINECOUNT) AS EXAMINECOUNT,SUM(RI.OTHERCOUNT) AS OTHERCOUNT,SUM(RI.OPERATIONCOUNT) AS OPERATIONCOUNT "
                                  + "FROM R_DOCTORWORKCASEREPORT  RI,T_OFFICE T,T_USERS  TU WHERE "
                                  + "RI.REGISTERDATETIME >= @StartDate AND RI.REGISTERDATETIME <= @EndData "
                                  + "AND RI.DOCTORID = TU.USERID AND RI.OFFICEID = T.OFFICEID GROUP BY T.OFFICE ORDER BY T.OFFICE";
                qpc = new QueryParameterCollection(2);
                qpc.Add("@StartDate", StartDate);
                // @EndData is the placeholder name used in the SQL above, so the two must change
                // together.
                qpc.Add("@EndData", EndData);


                data.ExecuteDataset(sqlString, qpc, dset, "R_DOCTORWORKCASEREPORT");
                return dset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 判断该科室该医生在指定年份是否已有记录
        /// </summary>
        /// <param name="officeID"></param>
        /// <param name="doctorID"></param>
        /// <param name="Date"></param>
        /// <returns></returns>
        public bool FindRecordIsExistByDateTimeDAO(string officeID, string doctorID, DateTime Date)
        {
            // This method has no try/catch, so database errors and a null data field reach the
            // caller unwrapped, not as LogonException.
            bool isTrue = false;
            string sqlString = string.Empty;
            QueryParameterCollection qpc;
            DataSet dset = new DataSet();

            // As in FindRecordByOfficeIdDAO, the Oracle branch compares the TO_CHAR year and the
            // other branch compares YEAR().
            switch (data.DatabaseType)
            {
                case DatabaseType.Oracle:
                    // There is no join here, so entries count even when their office or doctor has
                    // no row in T_OFFICE or T_USERS. This differs from FindRecordByOfficeIdDAO,
                    // which would not return such entries.
                    sqlString = "SELECT RI.* "
                              + "FROM R_DOCTORWORKCASEREPORT  RI "
                              + "WHERE RI.OFFICEID = @OFFICEID AND RI.DOCTORID = @DOCTORID AND TO_CHAR(RI.REGISTERDATETIME,'yyyy')= @StartDate";
                    break;

                default:
                    sqlString = "SELECT RI.* "
                              + "FROM R_DOCTORWORKCASEREPORT  RI "
                              + "WHERE RI.OFFICEID = @OFFICEID AND RI.DOCTORID = @DOCTORID AND YEAR(RI.REGISTERDATETIME)= @StartDate";
                    break;
            }

            qpc = new QueryParameterCollection(3);
            qpc.Add("@OFFICEID", officeID);
            qpc.Add("@DOCTORID", doctorID);
            // Only Date.Year is used. An entry on any day of that year for this office and doctor
            // makes the result true.
            qpc.Add("@StartDate", Date.Year);

            data.ExecuteDataset(sqlString, qpc, dset, "R_DOCTORWORKCASEREPORT");
            // dset starts with no tables, so index 0 is the table this fill created. The answer is
            // simply whether at least one entry row came back.
            if (dset.Tables[0].Rows.Count > 0)
                isTrue = true;
            else
                isTrue = false;

            return isTrue;
        }
        /// <summary>
        /// This returns true if the office has any entry, for any doctor, in the month and year of
        /// Date. Errors are passed on unwrapped, as in the overload above.
        /// </summary>
        public bool FindRecordIsExistByDateTimeDAO(string officeID, DateTime Date)
        {
            bool isTrue = false;
            string sqlString = string.Empty;
            QueryParameterCollection qpc;
            DataSet dset = new DataSet();

            // There is no doctor filter, so one entry from any doctor in the office that month is
            // enough for true.
            switch (data.DatabaseType)
            {
                case DatabaseType.Oracle:
                    sqlString = "SELECT RI.* "
                              + "FROM R_DOCTORWORKCASEREPORT  RI "
                              + "WHERE RI.OFFICEID = @OFFICEID AND TO_CHAR(RI.REGISTERDATETIME,'yyyy')= @DateYear AND TO_CHAR(RI.REGISTERDATETIME,'mm')= @StartMonth";
                    break;

                default:
                    sqlString = "SELECT RI.* "
                              + "FROM R_DOCTORWORKCASEREPORT  RI "
                              + "WHERE RI.OFFICEID = @OFFICEID AND YEAR(RI.REGISTERDATETIME)= @DateYear AND MONTH(RI.REGISTERDATETIME)= @StartMonth";
                    break;
            }

            // The parameters are the office plus Date's year and month. The day is ignored, so any
            // date in month 6 checks the whole of month 6.
            qpc = new QueryParameterCollection(3);
            qpc.Add("@OFFICEID", officeID);
            qpc.Add("@DateYear", Date.Year);
            qpc.Add("@StartMonth", Date.Month);

            data.ExecuteDataset(sqlString, qpc, dset, "R_DOCTORWORKCASEREPORT");
            // Rows.Count > 0 turns the query result into the boolean, the same way as the overload
            // above.
            if (dset.Tables[0].Rows.Count > 0)
                isTrue = true;
            else
                isTrue = false;

            return isTrue;
        }

        /// <summary>
        /// 查询所有医生 按日期
        /// </summary>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public DataSet SelectRecordByDoctorIdDAO(DateTime StartDate, DateTime EndDate, bool Doctor)
        {
            try
            {
                string sqlString = string.Empty;
                QueryParameterCollection qpc;
                DataSet dset = new DataSet();


                // This is the range query grouped by user name and office instead of by office
                // alone, so each doctor gets a separate totals row per office, sorted by office.
                sqlString = "SELECT TU.USERNAME,T.OFFICE,SUM(RI.UNIVERSALCOUNT) AS UNIVERSALCOUNT,SUM(RI.EMERGENCYCOUNT) AS EMERGENCYCOUNT, "
                                   + "SUM(RI.CONSULTATIONCOUNT) AS CONSULTATIONCOUNT,SUM(RI.DIPLOMATECOUNT) AS DIPLOMATECOUNT,SUM(RI.EXPERTCOUNT) AS EXPERTCOUNT, "
                                   + "SUM(RI.EXAMINECOUNT) AS EXAMINECOUNT,SUM(RI.OTHERCOUNT) AS OTHERCOUNT,SUM(RI.OPERATIONCOUNT) AS OPERATIONCOUNT "
                                   + "FROM R_DOCTORWORKCASEREPORT  RI,T_OFFICE T,T_USERS  TU WHERE "
                                   + "RI.REGISTERDATETIME >= @StartDate AND RI.REGISTERDATETIME <= @EndDate "
                                   + "AND RI.DOCTORID = TU.USERID AND RI.OFFICEID = T.OFFICEID GROUP BY TU.USERNAME,T.OFFICE ORDER BY T.OFFICE";
                // As in the two-DateTime overload, both bounds are inclusive full date-time
                // comparisons.
                qpc = new QueryParameterCollection(2);
                qpc.Add("@StartDate", StartDate);
                qpc.Add("@EndDate", EndDate);


                data.ExecuteDataset(sqlString, qpc, dset, "R_DOCTORWORKCASEREPORT");
                return dset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询医生 按日期
        /// </summary>
        /// <param name="officeID"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public DataSet SelectRecordByDoctorIdDAO(string officeID, DateTime StartDate, DateTime EndDate, bool Doctor)
        {
            try
            {
                string sqlString = string.Empty;
                QueryParameterCollection qpc;
                DataSet dset = new DataSet();


                // This is the per-doctor range query limited to one office, so each row is one
                // doctor's totals in that office, keyed by user name.
                sqlString = "SELECT TU.USERNAME,T.OFFICE,SUM(RI.UNIVERSALCOUNT) AS UNIVERSALCOUNT,SUM(RI.EMERGENCYCOUNT) AS EMERGENCYCOUNT, "
                                   + "SUM(RI.CONSULTATIONCOUNT) AS CONSULTATIONCOUNT,SUM(RI.DIPLOMATECOUNT) AS DIPLOMATECOUNT,SUM(RI.EXPERTCOUNT) AS EXPERTCOUNT, "
                                   + "SUM(RI.EXAMINECOUNT) AS EXAMINECOUNT,SUM(RI.OTHERCOUNT) AS OTHERCOUNT,SUM(RI.OPERATIONCOUNT) AS OPERATIONCOUNT "
                                   + "FROM R_DOCTORWORKCASEREPORT  RI,T_OFFICE T,T_USERS  TU WHERE "
                                   + "RI.OFFICEID = @OFFICEID AND RI.REGISTERDATETIME >= @StartDate AND RI.REGISTERDATETIME <= @EndDate "
                                   + "AND RI.DOCTORID = TU.USERID AND RI.OFFICEID = T.OFFICEID GROUP BY TU.USERNAME,T.OFFICE ORDER BY T.OFFICE";

                // Three parameters are bound by name: office, start and end, matching the
                // placeholders above.
                qpc = new QueryParameterCollection(3);
                qpc.Add("@OFFICEID", officeID);
                qpc.Add("@StartDate", StartDate);
                qpc.Add("@EndDate", EndDate);


                data.ExecuteDataset(sqlString, qpc, dset, "R_DOCTORWORKCASEREPORT");
                return dset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        #endregion
    }


}
