/*
 * Reads and writes daily outpatient work report rows in R_DAILYREPORTOFCLINICWORK through one
 * IDataAccess object, and also computes per-office, per-role counts from the registration and
 * billing tables. The write methods take a DataSet and look up its report table by the
 * DailyReportOfClinicWorkData name constant. insertEntity sends the Added rows, updateEntity sends
 * the rows returned by GetChanges as INSERT or UPDATE, and deleteEntity removes rows by the
 * OFFICEID plus REGISTERDATETIME pair. Queries select either by a day window or by a calendar
 * month. A day window runs from a start time to 23:59:59 of the same day. For month filters, the
 * SQL is chosen by the connection's DatabaseType: Oracle or any other. Many methods catch every
 * exception and rethrow it as a LogonException that keeps the original as its inner exception; the
 * rest let errors reach the caller unchanged.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Sylatro;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using Sylatro.Data;

using EntityData.His.PatientCase.Report_BaseData;

namespace EntityDAO.His.PatientCase.Report_BaseData
{
    /// <summary>
    /// DailyReportOfClinicWorkDAO: Entity DailyReportOfClinicWorkData的数据库操作类
    /// </summary>
    public class DailyReportOfClinicWorkDAO : IEntityDAO
    {

        /// <summary>
        /// Every statement in the class runs through this object, which also supplies DatabaseType
        /// for the Oracle-or-other SQL choices. It stays null when the parameterless constructor is
        /// used, and nothing else in the class assigns it, so such an instance cannot run any query
        /// or command.
        /// </summary>
        private IDataAccess data = null;
        public DailyReportOfClinicWorkDAO()
        {
        }

        /// <summary>
        /// The data access object passed here is kept for the life of the instance. It therefore
        /// fixes both the connection that all methods use and the SQL dialect chosen in the
        /// month-based methods.
        /// </summary>
        public DailyReportOfClinicWorkDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// 根据主键值获得相应的数据集
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            return null;
        }


        #region 公有方法

        /// <summary>
        /// 新增
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            // Any exception thrown inside the try, including the LogonException raised for a zero
            // row count, is caught below and rethrown as a new LogonException with the same
            // message and the original as its inner exception.
            try
            {
                // SqlStruct holds the statement text together with ParamField entries. Each entry
                // pairs a placeholder with a column name of the DataRow that is passed alongside
                // it to ExecuteNonQuery.
                SqlStruct insertSql = new SqlStruct();
                // The statement writes 35 columns, including the key pair OFFICEID and
                // REGISTERDATETIME. The column list, the placeholder list and the ParamField list
                // below follow the same order, so adding a column means changing all three, and
                // the identical copy in updateEntity as well.
                insertSql.SqlString = @"INSERT INTO R_DAILYREPORTOFCLINICWORK (OFFICEID,REGISTERDATETIME,OPERATOR,OPERATIONMARK,CLINICPERSONTIMETOTAL,REGISTRATIONTOTAL,DIRECTORDOCTORREGISTRATION,DIRECTORDOCTORCLINICPERSONTIME,DIRECTORDOCTORWORKHOUR,DIRECTORDOCTORPEOPLECOUNT,ASTDOCTORREGISTRATION,ASTDOCTORCLINICPERSONTIME,ASSISTANTDOCTORWORKHOUR,ASSISTANTDOCTORPEOPLECOUNT,INHOSDOCTORREGISTRATION,INHOSDOCTORCLINICPERSONTIME,INHOSDOCTORWORKHOUR,INHOSDOCTORPEOPLECOUNT,HOSTDOCTORREGISTRATION,HOSTDOCTORCLINICPERSONTIME,HOSTDOCTORWORKHOUR,HOSTDOCTORPEOPLECOUNT,STDUTYDOCTORREGISTRATION,STDUTYDOCTORCLINICPERSONTIME,STDUTYDOCTORWORKHOUR,STDUTYDOCTORPEOPLECOUNT,EMERGENCIESPERSONTIMETOTAL,ERGPERSONTIMEDEATHCOUNT,OBSERVEROOMACCEPTCOUNT,OBSERVEROOMDEATHCOUNT,REGISTERCOUNT,OTHEREXAMINE,CLINICWORKDAYS,RESCUECCOUNT,RESCUECSUCCESSCOUNT) VALUES (@OFFICEID,@REGISTERDATETIME,@OPERATOR,@OPERATIONMARK,@CLINICPERSONTIMETOTAL,@REGISTRATIONTOTAL,@DIRECTORDOCTORREGISTRATION,@DIRECTORDOCTORCLINICPERSONTIME,@DIRECTORDOCTORWORKHOUR,@DIRECTORDOCTORPEOPLECOUNT,@ASTDOCTORREGISTRATION,@ASTDOCTORCLINICPERSONTIME,@ASSISTANTDOCTORWORKHOUR,@ASSISTANTDOCTORPEOPLECOUNT,@INHOSDOCTORREGISTRATION,@INHOSDOCTORCLINICPERSONTIME,@INHOSDOCTORWORKHOUR,@INHOSDOCTORPEOPLECOUNT,@HOSTDOCTORREGISTRATION,@HOSTDOCTORCLINICPERSONTIME,@HOSTDOCTORWORKHOUR,@HOSTDOCTORPEOPLECOUNT,@STDUTYDOCTORREGISTRATION,@STDUTYDOCTORCLINICPERSONTIME,@STDUTYDOCTORWORKHOUR,@STDUTYDOCTORPEOPLECOUNT,@EMERGENCIESPERSONTIMETOTAL,@ERGPERSONTIMEDEATHCOUNT,@OBSERVEROOMACCEPTCOUNT,@OBSERVEROOMDEATHCOUNT,@REGISTERCOUNT,@OTHEREXAMINE,@CLINICWORKDAYS,@RESCUECCOUNT,@RESCUECSUCCESSCOUNT)";
                insertSql.ParamFields = new ParamField[]{
		                                                        new ParamField("@OFFICEID","OFFICEID"),
		                                                        new ParamField("@REGISTERDATETIME","REGISTERDATETIME"),
		                                                        new ParamField("@OPERATOR","OPERATOR"),
		                                                        new ParamField("@OPERATIONMARK","OPERATIONMARK"),
		                                                        new ParamField("@CLINICPERSONTIMETOTAL","CLINICPERSONTIMETOTAL"),
		                                                        new ParamField("@REGISTRATIONTOTAL","REGISTRATIONTOTAL"),
		                                                        new ParamField("@DIRECTORDOCTORREGISTRATION","DIRECTORDOCTORREGISTRATION"),
		                                                        new ParamField("@DIRECTORDOCTORCLINICPERSONTIME","DIRECTORDOCTORCLINICPERSONTIME"),
		                                                        new ParamField("@DIRECTORDOCTORWORKHOUR","DIRECTORDOCTORWORKHOUR"),
		                                                        new ParamField("@DIRECTORDOCTORPEOPLECOUNT","DIRECTORDOCTORPEOPLECOUNT"),
		                                                        new ParamField("@ASTDOCTORREGISTRATION","ASTDOCTORREGISTRATION"),
		                                                        new ParamField("@ASTDOCTORCLINICPERSONTIME","ASTDOCTORCLINICPERSONTIME"),
		                                                        new ParamField("@ASSISTANTDOCTORWORKHOUR","ASSISTANTDOCTORWORKHOUR"),
		                                                        new ParamField("@ASSISTANTDOCTORPEOPLECOUNT","ASSISTANTDOCTORPEOPLECOUNT"),
		                                                        new ParamField("@INHOSDOCTORREGISTRATION","INHOSDOCTORREGISTRATION"),
		                                                        new ParamField("@INHOSDOCTORCLINICPERSONTIME","INHOSDOCTORCLINICPERSONTIME"),
		                                                        new ParamField("@INHOSDOCTORWORKHOUR","INHOSDOCTORWORKHOUR"),
		                                                        new ParamField("@INHOSDOCTORPEOPLECOUNT","INHOSDOCTORPEOPLECOUNT"),
		                                                        new ParamField("@HOSTDOCTORREGISTRATION","HOSTDOCTORREGISTRATION"),
		                                                        new ParamField("@HOSTDOCTORCLINICPERSONTIME","HOSTDOCTORCLINICPERSONTIME"),
		                                                        new ParamField("@HOSTDOCTORWORKHOUR","HOSTDOCTORWORKHOUR"),
		                                                        new ParamField("@HOSTDOCTORPEOPLECOUNT","HOSTDOCTORPEOPLECOUNT"),
		                                                        new ParamField("@STDUTYDOCTORREGISTRATION","STDUTYDOCTORREGISTRATION"),
		                                                        new ParamField("@STDUTYDOCTORCLINICPERSONTIME","STDUTYDOCTORCLINICPERSONTIME"),
		                                                        new ParamField("@STDUTYDOCTORWORKHOUR","STDUTYDOCTORWORKHOUR"),
		                                                        new ParamField("@STDUTYDOCTORPEOPLECOUNT","STDUTYDOCTORPEOPLECOUNT"),
		                                                        new ParamField("@EMERGENCIESPERSONTIMETOTAL","EMERGENCIESPERSONTIMETOTAL"),
		                                                        new ParamField("@ERGPERSONTIMEDEATHCOUNT","ERGPERSONTIMEDEATHCOUNT"),
		                                                        new ParamField("@OBSERVEROOMACCEPTCOUNT","OBSERVEROOMACCEPTCOUNT"),
		                                                        new ParamField("@OBSERVEROOMDEATHCOUNT","OBSERVEROOMDEATHCOUNT"),
		                                                        new ParamField("@REGISTERCOUNT","REGISTERCOUNT"),
		                                                        new ParamField("@OTHEREXAMINE","OTHEREXAMINE"),
		                                                        new ParamField("@CLINICWORKDAYS","CLINICWORKDAYS"),
		                                                        new ParamField("@RESCUECCOUNT","RESCUECCOUNT"),
		                                                        new ParamField("@RESCUECSUCCESSCOUNT","RESCUECSUCCESSCOUNT")};

                // The table is looked up by name, so the DataSet must contain a table under that
                // name. Otherwise the indexer returns null, reading Rows throws, and the catch
                // turns that into a LogonException before anything is written.
                foreach (DataRow dr in entityData.Tables[DailyReportOfClinicWorkData.DAILYREPORTOFCLINICWORK_TABLE].Rows)
                {
                // Only rows in the Added state are sent. Unchanged, Modified and Deleted rows are
                // passed over, so a DataSet freshly filled from the database inserts nothing here.
                if (dr.RowState == DataRowState.Added)
	            {

		        // ExecuteNonQuery returns the affected row count. A single-row INSERT that reports
		        // zero is treated as a failure.
		        int i = data.ExecuteNonQuery(dr, insertSql);
                if( i == 0)
                {
                    // Throwing leaves the loop at this row, so rows after it are not attempted.
                    // The catch below then wraps this exception once more.
                    throw new LogonException("记录没有新增成功！");
                }
	        }
                }
            }
            catch (Exception ex)
            {
                // ex.Message becomes the new message and ex becomes InnerException, so callers of
                // this method see failures only as LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 公用方法
        /// <summary>
        /// 更新
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
            // One SqlStruct is reused for every changed row. Each case sets both SqlString and
            // ParamFields before executing, so a row never runs with the statement left over from
            // the previous row.
            SqlStruct insertSql = new SqlStruct();
            // GetChanges copies only the Added, Modified and Deleted rows into a new DataSet. Each
            // copied row keeps its RowState, and that state drives the switch below.
            DataSet changes = entityData.GetChanges();
            // GetChanges returns null when nothing has changed, so an untouched DataSet makes this
            // method return quietly instead of failing.
            if (changes == null)
            {
                return;
            }
            foreach (DataRow dr in changes.Tables[DailyReportOfClinicWorkData.DAILYREPORTOFCLINICWORK_TABLE].Rows)
            {

                // Only Added and Modified have cases. Deleted rows match neither, so this method
                // never removes stored rows; deletions go through deleteEntity.
                switch (dr.RowState)
                {
                    // This is the same INSERT text and 35-entry parameter list as in insertEntity,
                    // so both copies need the same edit when the column set changes.
                    case DataRowState.Added: insertSql.SqlString = @"INSERT INTO R_DAILYREPORTOFCLINICWORK (OFFICEID,REGISTERDATETIME,OPERATOR,OPERATIONMARK,CLINICPERSONTIMETOTAL,REGISTRATIONTOTAL,DIRECTORDOCTORREGISTRATION,DIRECTORDOCTORCLINICPERSONTIME,DIRECTORDOCTORWORKHOUR,DIRECTORDOCTORPEOPLECOUNT,ASTDOCTORREGISTRATION,ASTDOCTORCLINICPERSONTIME,ASSISTANTDOCTORWORKHOUR,ASSISTANTDOCTORPEOPLECOUNT,INHOSDOCTORREGISTRATION,INHOSDOCTORCLINICPERSONTIME,INHOSDOCTORWORKHOUR,INHOSDOCTORPEOPLECOUNT,HOSTDOCTORREGISTRATION,HOSTDOCTORCLINICPERSONTIME,HOSTDOCTORWORKHOUR,HOSTDOCTORPEOPLECOUNT,STDUTYDOCTORREGISTRATION,STDUTYDOCTORCLINICPERSONTIME,STDUTYDOCTORWORKHOUR,STDUTYDOCTORPEOPLECOUNT,EMERGENCIESPERSONTIMETOTAL,ERGPERSONTIMEDEATHCOUNT,OBSERVEROOMACCEPTCOUNT,OBSERVEROOMDEATHCOUNT,REGISTERCOUNT,OTHEREXAMINE,CLINICWORKDAYS,RESCUECCOUNT,RESCUECSUCCESSCOUNT) VALUES (@OFFICEID,@REGISTERDATETIME,@OPERATOR,@OPERATIONMARK,@CLINICPERSONTIMETOTAL,@REGISTRATIONTOTAL,@DIRECTORDOCTORREGISTRATION,@DIRECTORDOCTORCLINICPERSONTIME,@DIRECTORDOCTORWORKHOUR,@DIRECTORDOCTORPEOPLECOUNT,@ASTDOCTORREGISTRATION,@ASTDOCTORCLINICPERSONTIME,@ASSISTANTDOCTORWORKHOUR,@ASSISTANTDOCTORPEOPLECOUNT,@INHOSDOCTORREGISTRATION,@INHOSDOCTORCLINICPERSONTIME,@INHOSDOCTORWORKHOUR,@INHOSDOCTORPEOPLECOUNT,@HOSTDOCTORREGISTRATION,@HOSTDOCTORCLINICPERSONTIME,@HOSTDOCTORWORKHOUR,@HOSTDOCTORPEOPLECOUNT,@STDUTYDOCTORREGISTRATION,@STDUTYDOCTORCLINICPERSONTIME,@STDUTYDOCTORWORKHOUR,@STDUTYDOCTORPEOPLECOUNT,@EMERGENCIESPERSONTIMETOTAL,@ERGPERSONTIMEDEATHCOUNT,@OBSERVEROOMACCEPTCOUNT,@OBSERVEROOMDEATHCOUNT,@REGISTERCOUNT,@OTHEREXAMINE,@CLINICWORKDAYS,@RESCUECCOUNT,@RESCUECSUCCESSCOUNT)";
                                    insertSql.ParamFields = new ParamField[]{
		                                                        new ParamField("@OFFICEID","OFFICEID"),
		                                                        new ParamField("@REGISTERDATETIME","REGISTERDATETIME"),
		                                                        new ParamField("@OPERATOR","OPERATOR"),
		                                                        new ParamField("@OPERATIONMARK","OPERATIONMARK"),
		                                                        new ParamField("@CLINICPERSONTIMETOTAL","CLINICPERSONTIMETOTAL"),
		                                                        new ParamField("@REGISTRATIONTOTAL","REGISTRATIONTOTAL"),
		                                                        new ParamField("@DIRECTORDOCTORREGISTRATION","DIRECTORDOCTORREGISTRATION"),
		                                                        new ParamField("@DIRECTORDOCTORCLINICPERSONTIME","DIRECTORDOCTORCLINICPERSONTIME"),
		                                                        new ParamField("@DIRECTORDOCTORWORKHOUR","DIRECTORDOCTORWORKHOUR"),
		                                                        new ParamField("@DIRECTORDOCTORPEOPLECOUNT","DIRECTORDOCTORPEOPLECOUNT"),
		                                                        new ParamField("@ASTDOCTORREGISTRATION","ASTDOCTORREGISTRATION"),
		                                                        new ParamField("@ASTDOCTORCLINICPERSONTIME","ASTDOCTORCLINICPERSONTIME"),
		                                                        new ParamField("@ASSISTANTDOCTORWORKHOUR","ASSISTANTDOCTORWORKHOUR"),
		                                                        new ParamField("@ASSISTANTDOCTORPEOPLECOUNT","ASSISTANTDOCTORPEOPLECOUNT"),
		                                                        new ParamField("@INHOSDOCTORREGISTRATION","INHOSDOCTORREGISTRATION"),
		                                                        new ParamField("@INHOSDOCTORCLINICPERSONTIME","INHOSDOCTORCLINICPERSONTIME"),
		                                                        new ParamField("@INHOSDOCTORWORKHOUR","INHOSDOCTORWORKHOUR"),
		                                                        new ParamField("@INHOSDOCTORPEOPLECOUNT","INHOSDOCTORPEOPLECOUNT"),
		                                                        new ParamField("@HOSTDOCTORREGISTRATION","HOSTDOCTORREGISTRATION"),
		                                                        new ParamField("@HOSTDOCTORCLINICPERSONTIME","HOSTDOCTORCLINICPERSONTIME"),
		                                                        new ParamField("@HOSTDOCTORWORKHOUR","HOSTDOCTORWORKHOUR"),
		                                                        new ParamField("@HOSTDOCTORPEOPLECOUNT","HOSTDOCTORPEOPLECOUNT"),
		                                                        new ParamField("@STDUTYDOCTORREGISTRATION","STDUTYDOCTORREGISTRATION"),
		                                                        new ParamField("@STDUTYDOCTORCLINICPERSONTIME","STDUTYDOCTORCLINICPERSONTIME"),
		                                                        new ParamField("@STDUTYDOCTORWORKHOUR","STDUTYDOCTORWORKHOUR"),
		                                                        new ParamField("@STDUTYDOCTORPEOPLECOUNT","STDUTYDOCTORPEOPLECOUNT"),
		                                                        new ParamField("@EMERGENCIESPERSONTIMETOTAL","EMERGENCIESPERSONTIMETOTAL"),
		                                                        new ParamField("@ERGPERSONTIMEDEATHCOUNT","ERGPERSONTIMEDEATHCOUNT"),
		                                                        new ParamField("@OBSERVEROOMACCEPTCOUNT","OBSERVEROOMACCEPTCOUNT"),
		                                                        new ParamField("@OBSERVEROOMDEATHCOUNT","OBSERVEROOMDEATHCOUNT"),
		                                                        new ParamField("@REGISTERCOUNT","REGISTERCOUNT"),
		                                                        new ParamField("@OTHEREXAMINE","OTHEREXAMINE"),
		                                                        new ParamField("@CLINICWORKDAYS","CLINICWORKDAYS"),
		                                                        new ParamField("@RESCUECCOUNT","RESCUECCOUNT"),
		                                                        new ParamField("@RESCUECSUCCESSCOUNT","RESCUECSUCCESSCOUNT")};

                                        // A zero count throws, which ends the loop, so changed
                                        // rows after this one are not written.
                                        int i = data.ExecuteNonQuery(dr, insertSql);
                                        if (i == 0)
                                        {
                                            throw new LogonException("记录没有新增成功！");
                                        }
                                        break;
                    // Sets every non-key column and finds the stored row by OFFICEID and
                    // REGISTERDATETIME, both compared with equality. The key values themselves are
                    // never changed by this statement.
                    case DataRowState.Modified: insertSql.SqlString = @"UPDATE R_DAILYREPORTOFCLINICWORK SET OPERATOR=@OPERATOR,OPERATIONMARK=@OPERATIONMARK,CLINICPERSONTIMETOTAL=@CLINICPERSONTIMETOTAL,REGISTRATIONTOTAL=@REGISTRATIONTOTAL,DIRECTORDOCTORREGISTRATION=@DIRECTORDOCTORREGISTRATION,DIRECTORDOCTORCLINICPERSONTIME=@DIRECTORDOCTORCLINICPERSONTIME,DIRECTORDOCTORWORKHOUR=@DIRECTORDOCTORWORKHOUR,DIRECTORDOCTORPEOPLECOUNT=@DIRECTORDOCTORPEOPLECOUNT,ASTDOCTORREGISTRATION=@ASTDOCTORREGISTRATION,ASTDOCTORCLINICPERSONTIME=@ASTDOCTORCLINICPERSONTIME,ASSISTANTDOCTORWORKHOUR=@ASSISTANTDOCTORWORKHOUR,ASSISTANTDOCTORPEOPLECOUNT=@ASSISTANTDOCTORPEOPLECOUNT,INHOSDOCTORREGISTRATION=@INHOSDOCTORREGISTRATION,INHOSDOCTORCLINICPERSONTIME=@INHOSDOCTORCLINICPERSONTIME,INHOSDOCTORWORKHOUR=@INHOSDOCTORWORKHOUR,INHOSDOCTORPEOPLECOUNT=@INHOSDOCTORPEOPLECOUNT,HOSTDOCTORREGISTRATION=@HOSTDOCTORREGISTRATION,HOSTDOCTORCLINICPERSONTIME=@HOSTDOCTORCLINICPERSONTIME,HOSTDOCTORWORKHOUR=@HOSTDOCTORWORKHOUR,HOSTDOCTORPEOPLECOUNT=@HOSTDOCTORPEOPLECOUNT,STDUTYDOCTORREGISTRATION=@STDUTYDOCTORREGISTRATION,STDUTYDOCTORCLINICPERSONTIME=@STDUTYDOCTORCLINICPERSONTIME,STDUTYDOCTORWORKHOUR=@STDUTYDOCTORWORKHOUR,STDUTYDOCTORPEOPLECOUNT=@STDUTYDOCTORPEOPLECOUNT,EMERGENCIESPERSONTIMETOTAL=@EMERGENCIESPERSONTIMETOTAL,ERGPERSONTIMEDEATHCOUNT=@ERGPERSONTIMEDEATHCOUNT,OBSERVEROOMACCEPTCOUNT=@OBSERVEROOMACCEPTCOUNT,OBSERVEROOMDEATHCOUNT=@OBSERVEROOMDEATHCOUNT,REGISTERCOUNT=@REGISTERCOUNT,OTHEREXAMINE=@OTHEREXAMINE,CLINICWORKDAYS=@CLINICWORKDAYS,RESCUECCOUNT=@RESCUECCOUNT,RESCUECSUCCESSCOUNT=@RESCUECSUCCESSCOUNT WHERE OFFICEID = @OFFICEID AND REGISTERDATETIME = @REGISTERDATETIME";
                                    // The entries follow the order in which placeholders appear in
                                    // the statement: the SET columns first, then the two key
                                    // placeholders of the WHERE clause. Keep this list in step
                                    // with the text when editing either one.
                                    insertSql.ParamFields = new ParamField[]{
                                                            
		                                                        new ParamField("@OPERATOR","OPERATOR"),
		                                                        new ParamField("@OPERATIONMARK","OPERATIONMARK"),
		                                                        new ParamField("@CLINICPERSONTIMETOTAL","CLINICPERSONTIMETOTAL"),
		                                                        new ParamField("@REGISTRATIONTOTAL","REGISTRATIONTOTAL"),
		                                                        new ParamField("@DIRECTORDOCTORREGISTRATION","DIRECTORDOCTORREGISTRATION"),
		                                                        new ParamField("@DIRECTORDOCTORCLINICPERSONTIME","DIRECTORDOCTORCLINICPERSONTIME"),
		                                                        new ParamField("@DIRECTORDOCTORWORKHOUR","DIRECTORDOCTORWORKHOUR"),
		                                                        new ParamField("@DIRECTORDOCTORPEOPLECOUNT","DIRECTORDOCTORPEOPLECOUNT"),
		                                                        new ParamField("@ASTDOCTORREGISTRATION","ASTDOCTORREGISTRATION"),
		                                                        new ParamField("@ASTDOCTORCLINICPERSONTIME","ASTDOCTORCLINICPERSONTIME"),
		                                                        new ParamField("@ASSISTANTDOCTORWORKHOUR","ASSISTANTDOCTORWORKHOUR"),
		                                                        new ParamField("@ASSISTANTDOCTORPEOPLECOUNT","ASSISTANTDOCTORPEOPLECOUNT"),
		                                                        new ParamField("@INHOSDOCTORREGISTRATION","INHOSDOCTORREGISTRATION"),
		                                                        new ParamField("@INHOSDOCTORCLINICPERSONTIME","INHOSDOCTORCLINICPERSONTIME"),
		                                                        new ParamField("@INHOSDOCTORWORKHOUR","INHOSDOCTORWORKHOUR"),
		                                                        new ParamField("@INHOSDOCTORPEOPLECOUNT","INHOSDOCTORPEOPLECOUNT"),
		                                                        new ParamField("@HOSTDOCTORREGISTRATION","HOSTDOCTORREGISTRATION"),
		                                                        new ParamField("@HOSTDOCTORCLINICPERSONTIME","HOSTDOCTORCLINICPERSONTIME"),
		                                                        new ParamField("@HOSTDOCTORWORKHOUR","HOSTDOCTORWORKHOUR"),
		                                                        new ParamField("@HOSTDOCTORPEOPLECOUNT","HOSTDOCTORPEOPLECOUNT"),
		                                                        new ParamField("@STDUTYDOCTORREGISTRATION","STDUTYDOCTORREGISTRATION"),
		                                                        new ParamField("@STDUTYDOCTORCLINICPERSONTIME","STDUTYDOCTORCLINICPERSONTIME"),
		                                                        new ParamField("@STDUTYDOCTORWORKHOUR","STDUTYDOCTORWORKHOUR"),
		                                                        new ParamField("@STDUTYDOCTORPEOPLECOUNT","STDUTYDOCTORPEOPLECOUNT"),
		                                                        new ParamField("@EMERGENCIESPERSONTIMETOTAL","EMERGENCIESPERSONTIMETOTAL"),
		                                                        new ParamField("@ERGPERSONTIMEDEATHCOUNT","ERGPERSONTIMEDEATHCOUNT"),
		                                                        new ParamField("@OBSERVEROOMACCEPTCOUNT","OBSERVEROOMACCEPTCOUNT"),
		                                                        new ParamField("@OBSERVEROOMDEATHCOUNT","OBSERVEROOMDEATHCOUNT"),
		                                                        new ParamField("@REGISTERCOUNT","REGISTERCOUNT"),
		                                                        new ParamField("@OTHEREXAMINE","OTHEREXAMINE"),
		                                                        new ParamField("@CLINICWORKDAYS","CLINICWORKDAYS"),
		                                                        new ParamField("@RESCUECCOUNT","RESCUECCOUNT"),
		                                                        new ParamField("@RESCUECSUCCESSCOUNT","RESCUECSUCCESSCOUNT"),
		                                                        new ParamField("@OFFICEID","OFFICEID"),
		                                                        new ParamField("@REGISTERDATETIME","REGISTERDATETIME")};

                                    // A count of zero means no stored row had this key pair. That
                                    // is reported as an update failure; the code does not fall
                                    // back to an INSERT.
                                    int j = data.ExecuteNonQuery(dr, insertSql);
                                        if (j == 0)
                                        {
                                            throw new LogonException("记录没有更新成功！");
                                        }
                                        break;
                }
            } 
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 删除
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                ParamField[] insertParam;
                SqlStruct deleteSql = new SqlStruct();
                // Deletes by exact key pair, so REGISTERDATETIME must match the stored value
                // exactly. deleteRecordByOfficeIdDAO, by contrast, removes a whole day.
                deleteSql.SqlString = @"DELETE FROM R_DAILYREPORTOFCLINICWORK WHERE OFFICEID=@OFFICEID AND REGISTERDATETIME=@REGISTERDATETIME";
                insertParam = new ParamField[]{
		                                                        new ParamField("@OFFICEID","OFFICEID"),
		                                                        new ParamField("@REGISTERDATETIME","REGISTERDATETIME")};
                deleteSql.ParamFields = insertParam;

                // Every row of the table is sent regardless of its RowState. The affected count is
                // ignored, so rows with no stored match pass without an error.
                foreach (DataRow dr in entityData.Tables[DailyReportOfClinicWorkData.DAILYREPORTOFCLINICWORK_TABLE].Rows)
                {
                    data.ExecuteNonQuery(dr, deleteSql);
                }
               
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region
        /// <summary>
        /// 删除
        /// </summary>
        public void deleteEntity(string officeID,System.DateTime Date)
        {
            try
            {
                string SQL = "";
                      // The year-and-month filter is written per database. Oracle uses TO_CHAR
                      // with the 'yyyy' and 'mm' formats; every other DatabaseType uses YEAR() and
                      // MONTH().
                      switch(data.DatabaseType)
                    {   
                            case DatabaseType.Oracle: SQL = "DELETE FROM R_DAILYREPORTOFCLINICWORK WHERE OFFICEID=@OFFICEID AND TO_CHAR(REGISTERDATETIME,'yyyy')=@DateYear and TO_CHAR(REGISTERDATETIME,'mm')=@DateMonth ";
                                break;
                            default: SQL = "DELETE FROM R_DAILYREPORTOFCLINICWORK WHERE OFFICEID=@OFFICEID AND year(REGISTERDATETIME)=@DateYear and month(REGISTERDATETIME)=@DateMonth ";
                                break;
                    }
                       // Only Date.Year and Date.Month are bound, so the day and time of Date play
                       // no part. A Date on the 1st and one on the 28th of the same month delete
                       // exactly the same rows of that office: all of its rows for the month.
                       QueryParameterCollection Param = new QueryParameterCollection(3);
                Param.Add("@OFFICEID", officeID);            
                Param.Add("@DateYear", Date.Year);
                Param.Add("@DateMonth", Date.Month);
                // The affected count is discarded, so a month with no rows for the office
                // completes without error.
                data.ExecuteNonQuery(SQL, Param);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
         #endregion

        #region 
        /// <summary>
        /// Returns the office's report rows whose REGISTERDATETIME lies from StartDate up to
        /// 23:59:59 on the day of EndDate. The rows are joined with T_OFFICE to add the OFFICE name
        /// column.
        /// </summary>
        public DataSet FindRecordByOfficeIdDAO(string officeID, string StartDate, string EndDate)
        {
            try
            {
                string SQL = string.Empty;
                QueryParameterCollection queryParam;
                DailyReportOfClinicWorkData ds = new DailyReportOfClinicWorkData();

                // Both bounds arrive as text and are parsed by Convert.ToDateTime under the
                // current culture. Unparsable text throws FormatException, which the catch wraps;
                // a null string becomes DateTime.MinValue.
                DateTime begindate = Convert.ToDateTime(StartDate);
                // The end date is formatted as its calendar day plus 23:59:59 and then parsed
                // back. An EndDate given as a bare day at 00:00 therefore becomes 23:59:59 on that
                // same day, and the <= comparison includes that whole day.
                DateTime enddate = Convert.ToDateTime(Convert.ToDateTime( EndDate).ToString("yyyy-MM-dd 23:59:59"));
                // The office filter and the join to T_OFFICE both sit in WHERE, so a report row
                // whose OFFICEID has no T_OFFICE row is left out of the result.
                SQL = "SELECT RD.*,T.OFFICE FROM R_DAILYREPORTOFCLINICWORK  RD,T_OFFICE T WHERE RD.OFFICEID = @OFFICEID AND RD.REGISTERDATETIME >= @StartDate AND RD.REGISTERDATETIME <= @EndDate  AND RD.OFFICEID = T.OFFICEID";
                queryParam = new QueryParameterCollection(3);
                queryParam.Add("@officeID", officeID);            
                queryParam.Add("@StartDate", begindate);
                queryParam.Add("@EndDate", enddate);
                // Rows are filled into a new typed DailyReportOfClinicWorkData, under the same
                // table name that the write methods look up.
                data.ExecuteDataset(SQL, queryParam, ds, DailyReportOfClinicWorkData.DAILYREPORTOFCLINICWORK_TABLE);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }

        }
        #endregion

        #region  
        /// <summary>
        /// Single-day form: returns one office's rows from the time carried by Date up to 23:59:59
        /// on the same day.
        /// </summary>
        public DataSet FindRecordByOfficeIdDAO(string officeID, string Date)
        {
            try
            {
                string SQL = string.Empty;
                QueryParameterCollection queryParam;
                DailyReportOfClinicWorkData ds = new DailyReportOfClinicWorkData();

                // The window starts at whatever time the parsed text carries, not at midnight. A
                // Date text of 08:00 skips rows stamped earlier that day, while a bare date covers
                // the full day.
                DateTime begindate = Convert.ToDateTime(Date);
                DateTime enddate = Convert.ToDateTime(begindate.ToString("yyyy-MM-dd 23:59:59"));
                SQL = "SELECT RD.*,T.OFFICE FROM R_DAILYREPORTOFCLINICWORK  RD,T_OFFICE T WHERE RD.OFFICEID = @OFFICEID AND RD.REGISTERDATETIME >= @StartDate AND RD.REGISTERDATETIME <= @EndDate AND RD.OFFICEID = T.OFFICEID";
                queryParam = new QueryParameterCollection(3);
                queryParam.Add("@OFFICEID", officeID);            
                queryParam.Add("@StartDate", begindate);
                queryParam.Add("@EndDate", enddate);
                data.ExecuteDataset(SQL, queryParam, ds, DailyReportOfClinicWorkData.DAILYREPORTOFCLINICWORK_TABLE);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region
        /// <summary>
        /// Adds an exact OPERATOR match to the office and date-range query, so only rows stored
        /// under that operator value are returned.
        /// </summary>
        public DataSet FindRecordByOfficeIdAndOperatorDAO(string officeID, string StartDate, string EndDate, string Operator)
        {
            try
            {
                string SQL = string.Empty;
                QueryParameterCollection queryParam;
                DailyReportOfClinicWorkData ds = new DailyReportOfClinicWorkData();

                DateTime begindate = Convert.ToDateTime(StartDate);
                DateTime enddate = Convert.ToDateTime(Convert.ToDateTime(EndDate).ToString("yyyy-MM-dd 23:59:59"));

                SQL = "SELECT RD.*,T.OFFICE FROM R_DAILYREPORTOFCLINICWORK  RD,T_OFFICE T WHERE RD.OFFICEID = @OFFICEID AND RD.REGISTERDATETIME >= @StartDate AND RD.REGISTERDATETIME <= @EndDate  AND RD.OPERATOR = @Operator AND RD.OFFICEID = T.OFFICEID";
                queryParam = new QueryParameterCollection(4);
                queryParam.Add("@officeID", officeID);            
                queryParam.Add("@StartDate", begindate);
                queryParam.Add("@EndDate", enddate);
                queryParam.Add("@Operator", Operator);
                data.ExecuteDataset(SQL, queryParam, ds, DailyReportOfClinicWorkData.DAILYREPORTOFCLINICWORK_TABLE);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// Lists, for every office with a report row in the day window, only OFFICEID,
        /// OPERATIONMARK and the OFFICE name. The rows go into a table named R_DAILYYESTODAY rather
        /// than the report table name, so callers must read that name.
        /// </summary>
        public DataSet FindYestodayRecordExistByDateTimeDAO(DateTime Date)
        {

            string SQL = string.Empty;
            QueryParameterCollection queryParam;
            DailyReportOfClinicWorkData ds = new DailyReportOfClinicWorkData();

            DateTime begindate = Date;
            // This is the same end-of-day step as in the other day queries. A Date of 08:30 on
            // some day gives an enddate of 23:59:59 on that day, while begindate keeps 08:30.
            DateTime enddate = Convert.ToDateTime(begindate.ToString("yyyy-MM-dd 23:59:59"));

            SQL = "SELECT RD.OFFICEID,RD.OPERATIONMARK,T.OFFICE FROM R_DAILYREPORTOFCLINICWORK  RD,T_OFFICE T WHERE  RD.REGISTERDATETIME >= @StartDate AND RD.REGISTERDATETIME <= @EndDate AND RD.OFFICEID = T.OFFICEID";
            queryParam = new QueryParameterCollection(2);           
            queryParam.Add("@StartDate", begindate);
            queryParam.Add("@EndDate", enddate);
            // There is no try/catch here, so database errors reach the caller as raised, not as
            // LogonException.
            data.ExecuteDataset(SQL, queryParam, ds, "R_DAILYYESTODAY");
            return ds;

        }
        
        /// <summary>
        /// Returns all report columns plus OFFICE for the rows of every office in the day window.
        /// It has no office filter, unlike FindOneRecordExistByDateTimeDAO.
        /// </summary>
        public DataSet FindRecordExistByDateTimeDAO(DateTime Date)
        {

            string SQL = string.Empty;
            QueryParameterCollection queryParam;
            DailyReportOfClinicWorkData ds = new DailyReportOfClinicWorkData();

            DateTime begindate = Date;
            DateTime enddate = Convert.ToDateTime(begindate.ToString("yyyy-MM-dd 23:59:59"));

            SQL = "SELECT RD.*,T.OFFICE FROM R_DAILYREPORTOFCLINICWORK  RD,T_OFFICE T WHERE RD.REGISTERDATETIME >= @StartDate AND RD.REGISTERDATETIME <= @EndDate AND RD.OFFICEID = T.OFFICEID";
            queryParam = new QueryParameterCollection(2);           
            queryParam.Add("@StartDate", begindate);
            queryParam.Add("@EndDate", enddate);
            data.ExecuteDataset(SQL, queryParam, ds, DailyReportOfClinicWorkData.DAILYREPORTOFCLINICWORK_TABLE);
            return ds;
        }

         #region
        /// <summary>
        /// Month form for one office: only the year and month of Date select rows, exactly as in
        /// the month-wide deleteEntity overload.
        /// </summary>
        public DataSet FindRecordExistByDateTimeDAO(string officeID ,DateTime Date)
        {
            try
            {
                string SQL = string.Empty;
                QueryParameterCollection queryParam;
                DailyReportOfClinicWorkData ds = new DailyReportOfClinicWorkData();              

                switch(data.DatabaseType)
                {   
                    // The Oracle text extracts year and month with TO_CHAR; the default text uses
                    // YEAR() and MONTH(). Both compare against the integer Date.Year and
                    // Date.Month bound below.
                    case DatabaseType.Oracle: SQL = "SELECT RI.*,T.OFFICE FROM R_DAILYREPORTOFCLINICWORK  RI,T_OFFICE T WHERE RI.OFFICEID = @OFFICEID AND TO_CHAR(RI.REGISTERDATETIME,'yyyy')= @DateYear AND TO_CHAR(RI.REGISTERDATETIME,'mm')= @StartMonth AND  RI.OFFICEID = T.OFFICEID ";
                        break;
                    default: SQL = "SELECT RI.*,T.OFFICE FROM R_DAILYREPORTOFCLINICWORK  RI,T_OFFICE T WHERE RI.OFFICEID = @OFFICEID AND YEAR(RI.REGISTERDATETIME)= @DateYear AND MONTH(RI.REGISTERDATETIME)= @StartMonth AND  RI.OFFICEID = T.OFFICEID ";
                        break;
                }

                queryParam = new QueryParameterCollection(3);
                queryParam.Add("@OFFICEID", officeID);            
                queryParam.Add("@DateYear", Date.Year);
                queryParam.Add("@StartMonth", Date.Month);
                data.ExecuteDataset(SQL, queryParam, ds, DailyReportOfClinicWorkData.DAILYREPORTOFCLINICWORK_TABLE);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion
        /// <summary>
        /// Runs the same query as the single-day FindRecordByOfficeIdDAO, but takes a DateTime
        /// instead of text and lets errors pass without wrapping.
        /// </summary>
        public DataSet FindOneRecordExistByDateTimeDAO(string officeID, DateTime Date)
        {

            string SQL = string.Empty;
            QueryParameterCollection queryParam;
            DailyReportOfClinicWorkData ds = new DailyReportOfClinicWorkData();


            DateTime begindate = Date;
            DateTime enddate = Convert.ToDateTime(begindate.ToString("yyyy-MM-dd 23:59:59"));

            SQL = "SELECT RD.*,T.OFFICE FROM R_DAILYREPORTOFCLINICWORK  RD,T_OFFICE T WHERE RD.OFFICEID = @OFFICEID AND RD.REGISTERDATETIME >= @StartDate AND RD.REGISTERDATETIME <= @EndDate  AND RD.OFFICEID = T.OFFICEID";
            queryParam = new QueryParameterCollection(3);
            queryParam.Add("@OFFICEID", officeID);           
            queryParam.Add("@StartDate", begindate);
            queryParam.Add("@EndDate", enddate);
            data.ExecuteDataset(SQL, queryParam, ds, DailyReportOfClinicWorkData.DAILYREPORTOFCLINICWORK_TABLE);
            return ds;
        }
       
        #region
        /// <summary>
        /// Answers whether any office has a report row in the day window from Date's time to
        /// 23:59:59. Only the two key columns are fetched, since only the row count matters.
        /// </summary>
        public bool FindRecordIsExistByDateTimeDAO(DateTime Date)
        {
            bool b = false;
            string SQL = string.Empty;
            QueryParameterCollection queryParam;
            DataSet ds = new DataSet();

            DateTime begindate = Date;
            DateTime enddate = Convert.ToDateTime(begindate.ToString("yyyy-MM-dd 23:59:59"));

            SQL = "SELECT OFFICEID,REGISTERDATETIME FROM R_DAILYREPORTOFCLINICWORK WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
            queryParam = new QueryParameterCollection(2);            
            queryParam.Add("@StartDate", begindate);
            queryParam.Add("@EndDate", enddate);
            data.ExecuteDataset(SQL, queryParam, ds, DailyReportOfClinicWorkData.DAILYREPORTOFCLINICWORK_TABLE);
            // The DataSet starts empty and untyped, so Tables[0] is the table the fill added. The
            // result is true for one or more rows and false for zero.
            if ((ds.Tables[0].Rows.Count > 0))
                b = true;
            else
                b = false;

            return b;

        }
        #endregion


        #region
        /// <summary>
        /// Month-based existence check for one office: it returns true if the office has any report
        /// row in Date's year and month, whatever the day.
        /// </summary>
        public bool FindRecordIsExistByDateTimeDAO(string officeID,DateTime Date)
        {
            bool b = false;
            string SQL = string.Empty;
            QueryParameterCollection queryParam;
            DataSet ds = new DataSet();

            switch (data.DatabaseType)
            {
                case DatabaseType.Oracle: SQL = "SELECT RI.*,T.OFFICE FROM R_DAILYREPORTOFCLINICWORK  RI,T_OFFICE T WHERE RI.OFFICEID = @OFFICEID AND TO_CHAR(RI.REGISTERDATETIME,'yyyy')= @DateYear AND TO_CHAR(RI.REGISTERDATETIME,'mm')= @StartMonth AND RI.OFFICEID = T.OFFICEID";
                        break;
                       // The default text aliases the table with AS RI, while the Oracle text
                       // leaves out AS. Oracle does not accept AS before a table alias, which is
                       // why the two strings differ there as well.
                       default: SQL ="SELECT RI.*,T.OFFICE FROM R_DAILYREPORTOFCLINICWORK AS RI,T_OFFICE T WHERE RI.OFFICEID = @OFFICEID AND YEAR(RI.REGISTERDATETIME)= @DateYear AND MONTH(RI.REGISTERDATETIME)= @StartMonth AND RI.OFFICEID = T.OFFICEID";
                            break;
            }           
            queryParam = new QueryParameterCollection(2);
            queryParam.Add("@OFFICEID", officeID);        
            queryParam.Add("@DateYear", Date.Year);
            queryParam.Add("@StartMonth", Date.Month);
            data.ExecuteDataset(SQL, queryParam, ds, DailyReportOfClinicWorkData.DAILYREPORTOFCLINICWORK_TABLE);
            if ((ds.Tables[0].Rows.Count > 0))
                b = true;
            else
                b = false;

            return b;

        }
        #endregion

        /// <summary>
        /// Reports whether the day's report rows are marked. It looks only at the first returned
        /// row and returns true when that row's OPERATIONMARK converts to 1.
        /// </summary>
        public bool FindRecordIsOperatorMarkByDateTimeDAO(DateTime Date)
        {
            bool b = false;
            string SQL = string.Empty;
            QueryParameterCollection queryParam;
            DataSet ds = new DataSet();

            DateTime begindate = Date;
            DateTime enddate = Convert.ToDateTime( begindate.ToString("yyyy-MM-dd 23:59:59"));
                     
            SQL = "SELECT OFFICEID,REGISTERDATETIME,OPERATIONMARK FROM R_DAILYREPORTOFCLINICWORK WHERE REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
            queryParam = new QueryParameterCollection(2);             
            queryParam.Add("@StartDate", begindate);
            queryParam.Add("@EndDate", enddate);
            data.ExecuteDataset(SQL, queryParam, ds,DailyReportOfClinicWorkData.DAILYREPORTOFCLINICWORK_TABLE);   
            // The else binds to the inner if. The outcomes are: no rows gives false, the initial
            // value; a first row with mark 1 gives true; any other mark gives false. The query has
            // no ORDER BY, so the database decides which row comes first. A NULL mark in that row
            // makes Convert.ToInt32 throw on DBNull.
            if ((ds.Tables[0].Rows.Count > 0))
                 if(Convert.ToInt32(ds.Tables[0].Rows[0]["OPERATIONMARK"])==1)
                    b = true;
            else
                b = false;
           
            return b;
           
        }

        /// <summary>
        /// Checks whether one office has a report row in the day window from Date's time to
        /// 23:59:59. Because of the T_OFFICE join, a row whose office is absent from T_OFFICE
        /// counts as missing.
        /// </summary>
        public bool FindOneRecordIsExistByDateTimeDAO(string officeID, DateTime Date)
        {
            bool b = false;
            string SQL = string.Empty;
            QueryParameterCollection queryParam;
            DataSet ds = new DataSet();

            DateTime begindate = Date;
            DateTime enddate = Convert.ToDateTime(begindate.ToString("yyyy-MM-dd 23:59:59"));
                     
            SQL = "SELECT RD.OFFICEID,RD.REGISTERDATETIME,T.OFFICE FROM R_DAILYREPORTOFCLINICWORK  RD,T_OFFICE T WHERE RD.OFFICEID = @OFFICEID AND RD.REGISTERDATETIME >= @StartDate AND RD.REGISTERDATETIME <= @EndDate  AND RD.OFFICEID = T.OFFICEID";
            queryParam = new QueryParameterCollection(3);            
            queryParam.Add("@OFFICEID", officeID);            
            queryParam.Add("@StartDate", begindate);
            queryParam.Add("@EndDate", enddate);
            data.ExecuteDataset(SQL, queryParam, ds,DailyReportOfClinicWorkData.DAILYREPORTOFCLINICWORK_TABLE);   
            if ((ds.Tables[0].Rows.Count > 0))
                b = true;
            else
                b = false;
           
            return b;
           
        }

         /// <summary>
         /// Deletes one office's rows for the day window and returns how many were removed.
         /// Removing none is treated as a failure and thrown.
         /// </summary>
         public int deleteRecordByOfficeIdDAO(string officeID, DateTime REGISTERDATETIME)
         {
             try
             {
                 DateTime begindate = REGISTERDATETIME;
                 // For example, a Date of 00:00 gives a window covering the whole day up to
                 // 23:59:59. A Date carrying 09:00 leaves that office's earlier rows from the same
                 // day in place.
                 DateTime enddate = Convert.ToDateTime(begindate.ToString("yyyy-MM-dd 23:59:59"));

                 SqlStruct deleteSql = new SqlStruct();
                 // Here the SqlStruct only carries the text. Values come from the
                 // QueryParameterCollection below rather than from a DataRow.
                 deleteSql.SqlString = "DELETE FROM R_DAILYREPORTOFCLINICWORK WHERE OFFICEID=@OFFICEID AND REGISTERDATETIME >= @StartDate AND REGISTERDATETIME <= @EndDate ";
                
                 QueryParameterCollection deleteParam = new QueryParameterCollection(3);
                 deleteParam.Add("@OFFICEID", officeID);
                 deleteParam.Add("@StartDate", begindate);
                 deleteParam.Add("@EndDate", enddate);

                 int i = data.ExecuteNonQuery(deleteSql.SqlString, deleteParam);
                 if (i == 0)
                 {
                     // This exception is caught just below and wrapped again, so the caller
                     // receives a LogonException whose inner exception is this one.
                     throw new LogonException("记录删除失败！");
                 }
                 // Reaching this line means the count was nonzero.
                 return i;
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }
        #region 取得活动统计，医师工作量统计

         /// <summary>
         /// Counts distinct REGISTERID values in T_REGISTER_INFO for each registering office and
         /// each role of the registration's doctor. Only rows with OperateDate in the day window
         /// and CancelMark = 0 count. The count column is aliased 挂号次数, and callers must read it by
         /// that exact name.
         /// </summary>
         public DataSet GetRegisterInfo(DateTime dateTime)
         {
             try
             {
                 DateTime begindate = dateTime;
                 DateTime enddate = Convert.ToDateTime(begindate.ToString("yyyy-MM-dd 23:59:59"));

                 string SQL = string.Empty;
                 DataSet ds = new DataSet();
                 QueryParameterCollection queryParam = new QueryParameterCollection(2); 

                 // The join on DOCTORID = UserID drops registrations whose doctor has no T_Users
                 // row, so those registrations are not counted under any role.
                 SQL = "Select count(distinct REGISTERID) as 挂号次数,a.RegisterOfficeID,b.ROLE From T_REGISTER_INFO  a,T_Users  b Where OperateDate >= @StartDate and OperateDate <= @EndDate and CancelMark = 0 and a.DOCTORID = b.UserID Group by a.RegisterOfficeID,b.ROLE";

                 queryParam.Add("@StartDate", begindate);
                 queryParam.Add("@EndDate", enddate);
                
                 // Unlike the report queries, no table name is passed, and the DataSet is a plain
                 // one.
                 data.ExecuteDataset(SQL, queryParam, ds);
                 return ds;
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }

         /// <summary>
         /// Same count restricted to one registering office. The grouping columns are listed in a
         /// different order, but the result still has one row per role for that office.
         /// </summary>
         public DataSet GetRegisterInfo(DateTime dateTime, string registerOfficeId)
         {
             try
             {
                 DateTime begindate = dateTime;
                 DateTime enddate = Convert.ToDateTime(begindate.ToString("yyyy-MM-dd 23:59:59"));

                 string SQL = string.Empty;
                 DataSet ds = new DataSet();
                 QueryParameterCollection queryParam = new QueryParameterCollection(3);

                 SQL = "Select count(distinct REGISTERID) as 挂号次数,b.ROLE,a.RegisterOfficeID From T_REGISTER_INFO  a,T_Users  b Where OperateDate >= @StartDate and OperateDate <= @EndDate and CancelMark = 0 and a.RegisterOfficeID = @REGISTEROFFICEID and a.DOCTORID = b.UserID Group by b.ROLE,a.RegisterOfficeID";
                     
                 queryParam.Add("@StartDate", begindate);
                 queryParam.Add("@EndDate", enddate);
                 queryParam.Add("@REGISTEROFFICEID", registerOfficeId);
                 
                 data.ExecuteDataset(SQL, queryParam, ds);
                 return ds;
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }



         /// <summary>
         /// Counts distinct DIAGNOSEID values in D_DETAIL_ACCOUNT for each registering office and
         /// doctor role, for OperateDate in the day window. The office name is added as
         /// REGISTEROFFICE, and the count column is aliased 门诊人次.
         /// </summary>
         public DataSet GetClinicInfo(DateTime dateTime)
         {
             try
             {
                 DateTime begindate = dateTime;
                 DateTime enddate = Convert.ToDateTime(begindate.ToString("yyyy-MM-dd 23:59:59"));

                 string SQL = string.Empty;
                 DataSet ds = new DataSet();
                 QueryParameterCollection queryParam = new QueryParameterCollection(2);

                 // The joins to T_USERS and T_OFFICE drop account rows whose doctor or office is
                 // missing. T_OFFICE.OFFICE appears in GROUP BY so it can be selected; each office
                 // ID has a single name, so the grouping does not split the counts.
                 SQL = "SELECT D_DETAIL_ACCOUNT.REGISTEROFFICEID,T_OFFICE.OFFICE as REGISTEROFFICE,T_USERS.ROLE,count(distinct DIAGNOSEID) as 门诊人次 FROM D_DETAIL_ACCOUNT,T_USERS,T_OFFICE where D_DETAIL_ACCOUNT.DOCTORID = T_USERS.USERID and D_DETAIL_ACCOUNT.REGISTEROFFICEID = T_OFFICE.OFFICEID and OperateDate >= @StartDate and OperateDate <= @EndDate group by D_DETAIL_ACCOUNT.REGISTEROFFICEID,T_OFFICE.OFFICE,T_USERS.ROLE";

                 queryParam.Add("@StartDate", begindate);
                 queryParam.Add("@EndDate", enddate);
              
                 data.ExecuteDataset(SQL, queryParam, ds);
                 return ds;
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }

         /// <summary>
         /// Single-office form of GetClinicInfo. The filter is on
         /// D_DETAIL_ACCOUNT.REGISTEROFFICEID, so the result has one row per doctor role within
         /// that office.
         /// </summary>
         public DataSet GetClinicInfo(DateTime dateTime, string registerOfficeId)
         {
             try
             {
                 DateTime begindate = dateTime;
                 DateTime enddate = Convert.ToDateTime(begindate.ToString("yyyy-MM-dd 23:59:59"));

                 string SQL = string.Empty;
                 DataSet ds = new DataSet();
                 QueryParameterCollection queryParam = new QueryParameterCollection(3);

                 SQL = "SELECT D_DETAIL_ACCOUNT.REGISTEROFFICEID,T_OFFICE.OFFICE as REGISTEROFFICE,T_USERS.ROLE,count(distinct DIAGNOSEID) as 门诊人次 FROM D_DETAIL_ACCOUNT,T_USERS,T_OFFICE where D_DETAIL_ACCOUNT.DOCTORID = T_USERS.USERID and D_DETAIL_ACCOUNT.REGISTEROFFICEID = T_OFFICE.OFFICEID and OperateDate >= @StartDate and OperateDate <= @EndDate and D_DETAIL_ACCOUNT.REGISTEROFFICEID = @REGISTEROFFICEID group by D_DETAIL_ACCOUNT.REGISTEROFFICEID,T_OFFICE.OFFICE,T_USERS.ROLE";

                 queryParam.Add("@StartDate", begindate);
                 queryParam.Add("@EndDate", enddate);
                 queryParam.Add("@REGISTEROFFICEID", registerOfficeId);
              
                 data.ExecuteDataset(SQL, queryParam, ds);
                 return ds;
             }
             catch (Exception ex)
             {
                 throw new LogonException(ex.Message, ex);
             }
         }
        #endregion

        
    }
}
