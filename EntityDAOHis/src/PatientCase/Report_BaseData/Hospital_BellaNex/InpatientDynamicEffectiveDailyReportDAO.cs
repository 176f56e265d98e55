/*
 * Writes and reads per-office daily report rows through IDataAccess. The constructor picks the
 * database table name from data.DatabaseType: Oracle gets R_INPATIENTDYNAMICDAILYREPORT, and any
 * other type gets R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT. Whatever the database, the write methods
 * read their rows from the DataSet table named R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT and pass
 * each row to data.ExecuteNonQuery with parameters paired to the row's columns. Update and delete
 * identify a record by OFFICEID together with REGISTERDATETIME. The two lookup methods join
 * T_OFFICE to add its OFFICE column and filter by office and then either by year or by a single
 * calendar day.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.PatientCase.Report_BaseData.Hospital_BellaNex;

namespace EntityDAO.His.PatientCase.Report_BaseData.Hospital_BellaNex
{
    public class InpatientDynamicEffectiveDailyReportDAO : IEntityDAO
    {
        /// <summary>
        /// This is null after the parameterless constructor, and every method then fails on first
        /// use. The lookup methods fail on data.DatabaseType before any SQL is built.
        /// </summary>
        private IDataAccess data = null;
        /// <summary>
        /// The initializer gives the parameterless constructor the non-Oracle name. Only the SQL
        /// text uses this field; the DataSet table names in this class are always the literal long
        /// name.
        /// </summary>
        private string _TableName = "R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT";

        public InpatientDynamicEffectiveDailyReportDAO()
        {
        }

        public InpatientDynamicEffectiveDailyReportDAO(IDataAccess data)
        {
            this.data = data;
            // The choice is made once here. Every SQL statement built later concatenates
            // _TableName, so all of them follow the database type of data.
            switch (data.DatabaseType)
            {
                case DatabaseType.Oracle:
                    _TableName = "R_INPATIENTDYNAMICDAILYREPORT";
                    break;
                default:
                    _TableName = "R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT";
                    break;
            }
        }

        #region IEntityDAO 成员

        /// <summary>
        /// This always returns null and issues no query.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            return null;
        }

        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct m_Struct = new SqlStruct();
                // There are twenty columns, and each one is bound by the ParamField at the same
                // position below. Adding a column means extending the column list, the VALUES list
                // and the array size together.
                m_Struct.SqlString = "INSERT INTO " + _TableName + "(OFFICEID,REGISTERDATETIME,OPERATOR,ENDDATEBEDTOTAL,BEGINDATEORGPATIENTTOTAL,INHOSCOUNT,TRANSFERFROMOFFICECOUNT,TRANSFERTOOFFICECOUNT,IMPROPRIATESICKBEDCOUNT,EMERGENCYCOUNT,ACCOMPANYCOUNT,MATERNALCOUNT,MATERNALDEATHCOUNT,NEWBORNCOUNT,NEWBORNDEATHCOUNT,TREATMENTDININGCOUNT,PATIENTDININGCOUNT,TODAYREMAINCOUNT,LEAVEHOSCOUNT,RESCUECOUNT)VALUES (@OFFICEID,@REGISTERDATETIME,@OPERATOR,@ENDDATEBEDTOTAL,@BEGINDATEORGPATIENTTOTAL,@INHOSCOUNT,@TRANSFERFROMOFFICECOUNT,@TRANSFERTOOFFICECOUNT,@IMPROPRIATESICKBEDCOUNT,@EMERGENCYCOUNT,@ACCOMPANYCOUNT,@MATERNALCOUNT,@MATERNALDEATHCOUNT,@NEWBORNCOUNT,@NEWBORNDEATHCOUNT,@TREATMENTDININGCOUNT,@PATIENTDININGCOUNT,@TODAYREMAINCOUNT,@LEAVEHOSCOUNT,@RESCUECOUNT)";
                ParamField[] m_Param = new ParamField[20];
                m_Param[0] = new ParamField("@OFFICEID", "OFFICEID");
                m_Param[1] = new ParamField("@REGISTERDATETIME", "REGISTERDATETIME");
                m_Param[2] = new ParamField("@OPERATOR", "OPERATOR");
                m_Param[3] = new ParamField("@ENDDATEBEDTOTAL", "ENDDATEBEDTOTAL");
                m_Param[4] = new ParamField("@BEGINDATEORGPATIENTTOTAL", "BEGINDATEORGPATIENTTOTAL");
                m_Param[5] = new ParamField("@INHOSCOUNT", "INHOSCOUNT");
                m_Param[6] = new ParamField("@TRANSFERFROMOFFICECOUNT", "TRANSFERFROMOFFICECOUNT");
                m_Param[7] = new ParamField("@TRANSFERTOOFFICECOUNT", "TRANSFERTOOFFICECOUNT");
                m_Param[8] = new ParamField("@IMPROPRIATESICKBEDCOUNT", "IMPROPRIATESICKBEDCOUNT");
                m_Param[9] = new ParamField("@EMERGENCYCOUNT", "EMERGENCYCOUNT");
                m_Param[10] = new ParamField("@ACCOMPANYCOUNT", "ACCOMPANYCOUNT");
                m_Param[11] = new ParamField("@MATERNALCOUNT", "MATERNALCOUNT");
                m_Param[12] = new ParamField("@MATERNALDEATHCOUNT", "MATERNALDEATHCOUNT");
                m_Param[13] = new ParamField("@NEWBORNCOUNT", "NEWBORNCOUNT");
                m_Param[14] = new ParamField("@NEWBORNDEATHCOUNT", "NEWBORNDEATHCOUNT");
                m_Param[15] = new ParamField("@TREATMENTDININGCOUNT", "TREATMENTDININGCOUNT");
                m_Param[16] = new ParamField("@PATIENTDININGCOUNT", "PATIENTDININGCOUNT");
                m_Param[17] = new ParamField("@TODAYREMAINCOUNT", "TODAYREMAINCOUNT");
                m_Param[18] = new ParamField("@LEAVEHOSCOUNT", "LEAVEHOSCOUNT");
                m_Param[19] = new ParamField("@RESCUECOUNT", "RESCUECOUNT");
                m_Struct.ParamFields = m_Param;

                // The DataSet table name stays the long name even on Oracle, where the SQL targets
                // R_INPATIENTDYNAMICDAILYREPORT.
                foreach (DataRow dr in entityData.Tables["R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT"].Rows)
                {
                    // The affected-row count is not checked here, so a row that inserts nothing
                    // does not stop the loop. Any exception from data still ends the loop and is
                    // wrapped below.
                    data.ExecuteNonQuery(dr, m_Struct);
                }
            }

            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct m_Struct = new SqlStruct();

                // Only Added and Modified rows reach the database. Deleted rows in the changes
                // copy fall through the switch without any SQL being run.
                foreach (DataRow dr in entityData.GetChanges().Tables["R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT"].Rows)
                {
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:
                            m_Struct.SqlString = "INSERT INTO " + _TableName + "(OFFICEID,REGISTERDATETIME,OPERATOR,ENDDATEBEDTOTAL,BEGINDATEORGPATIENTTOTAL,INHOSCOUNT,TRANSFERFROMOFFICECOUNT,TRANSFERTOOFFICECOUNT,IMPROPRIATESICKBEDCOUNT,EMERGENCYCOUNT,ACCOMPANYCOUNT,MATERNALCOUNT,MATERNALDEATHCOUNT,NEWBORNCOUNT,NEWBORNDEATHCOUNT,TREATMENTDININGCOUNT,PATIENTDININGCOUNT,TODAYREMAINCOUNT,LEAVEHOSCOUNT,RESCUECOUNT)VALUES (@OFFICEID,@REGISTERDATETIME,@OPERATOR,@ENDDATEBEDTOTAL,@BEGINDATEORGPATIENTTOTAL,@INHOSCOUNT,@TRANSFERFROMOFFICECOUNT,@TRANSFERTOOFFICECOUNT,@IMPROPRIATESICKBEDCOUNT,@EMERGENCYCOUNT,@ACCOMPANYCOUNT,@MATERNALCOUNT,@MATERNALDEATHCOUNT,@NEWBORNCOUNT,@NEWBORNDEATHCOUNT,@TREATMENTDININGCOUNT,@PATIENTDININGCOUNT,@TODAYREMAINCOUNT,@LEAVEHOSCOUNT,@RESCUECOUNT)";
                            ParamField[] param = new ParamField[20];
                            param[0] = new ParamField("@OFFICEID", "OFFICEID");
                            param[1] = new ParamField("@REGISTERDATETIME", "REGISTERDATETIME");
                            param[2] = new ParamField("@OPERATOR", "OPERATOR");
                            param[3] = new ParamField("@ENDDATEBEDTOTAL", "ENDDATEBEDTOTAL");
                            param[4] = new ParamField("@BEGINDATEORGPATIENTTOTAL", "BEGINDATEORGPATIENTTOTAL");
                            param[5] = new ParamField("@INHOSCOUNT", "INHOSCOUNT");
                            param[6] = new ParamField("@TRANSFERFROMOFFICECOUNT", "TRANSFERFROMOFFICECOUNT");
                            param[7] = new ParamField("@TRANSFERTOOFFICECOUNT", "TRANSFERTOOFFICECOUNT");
                            param[8] = new ParamField("@IMPROPRIATESICKBEDCOUNT", "IMPROPRIATESICKBEDCOUNT");
                            param[9] = new ParamField("@EMERGENCYCOUNT", "EMERGENCYCOUNT");
                            param[10] = new ParamField("@ACCOMPANYCOUNT", "ACCOMPANYCOUNT");
                            param[11] = new ParamField("@MATERNALCOUNT", "MATERNALCOUNT");
                            param[12] = new ParamField("@MATERNALDEATHCOUNT", "MATERNALDEATHCOUNT");
                            param[13] = new ParamField("@NEWBORNCOUNT", "NEWBORNCOUNT");
                            param[14] = new ParamField("@NEWBORNDEATHCOUNT", "NEWBORNDEATHCOUNT");
                            param[15] = new ParamField("@TREATMENTDININGCOUNT", "TREATMENTDININGCOUNT");
                            param[16] = new ParamField("@PATIENTDININGCOUNT", "PATIENTDININGCOUNT");
                            param[17] = new ParamField("@TODAYREMAINCOUNT", "TODAYREMAINCOUNT");
                            param[18] = new ParamField("@LEAVEHOSCOUNT", "LEAVEHOSCOUNT");
                            param[19] = new ParamField("@RESCUECOUNT", "RESCUECOUNT");
                            m_Struct.ParamFields = param;

                            // A 0 count throws here, unlike insertEntity, and the LogonException
                            // is wrapped once more by the catch below.
                            int result = data.ExecuteNonQuery(dr, m_Struct);
                            if (result == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;
                        case DataRowState.Modified:						
                            // OFFICEID and REGISTERDATETIME form the WHERE key and are never
                            // written, so only the other eighteen columns change. REGISTERDATETIME
                            // is compared for equality, so the row's value must equal the stored
                            // value including its time part.
                            m_Struct.SqlString = "UPDATE " + _TableName + " SET OPERATOR = @OPERATOR,ENDDATEBEDTOTAL = @ENDDATEBEDTOTAL,BEGINDATEORGPATIENTTOTAL=@BEGINDATEORGPATIENTTOTAL,INHOSCOUNT=@INHOSCOUNT,TRANSFERFROMOFFICECOUNT=@TRANSFERFROMOFFICECOUNT,TRANSFERTOOFFICECOUNT=@TRANSFERTOOFFICECOUNT,IMPROPRIATESICKBEDCOUNT=@IMPROPRIATESICKBEDCOUNT,EMERGENCYCOUNT=@EMERGENCYCOUNT,ACCOMPANYCOUNT=@ACCOMPANYCOUNT, MATERNALCOUNT=@MATERNALCOUNT,MATERNALDEATHCOUNT=@MATERNALDEATHCOUNT,NEWBORNCOUNT=@NEWBORNCOUNT,NEWBORNDEATHCOUNT=@NEWBORNDEATHCOUNT,TREATMENTDININGCOUNT=@TREATMENTDININGCOUNT, PATIENTDININGCOUNT=@PATIENTDININGCOUNT,TODAYREMAINCOUNT=@TODAYREMAINCOUNT,LEAVEHOSCOUNT=@LEAVEHOSCOUNT,RESCUECOUNT=@RESCUECOUNT WHERE OFFICEID=@OFFICEID AND REGISTERDATETIME=@REGISTERDATETIME";
                            // The parameters follow the order of their placeholders in the SQL:
                            // the eighteen SET columns first and the two key columns last, twenty
                            // in all.
                            ParamField[] param2 = new ParamField[20];
                            param2[0] = new ParamField("@OPERATOR", "OPERATOR");
                            param2[1] = new ParamField("@ENDDATEBEDTOTAL", "ENDDATEBEDTOTAL");                           
                            param2[2] = new ParamField("@BEGINDATEORGPATIENTTOTAL", "BEGINDATEORGPATIENTTOTAL");
                            param2[3] = new ParamField("@INHOSCOUNT", "INHOSCOUNT");
                            param2[4] = new ParamField("@TRANSFERFROMOFFICECOUNT", "TRANSFERFROMOFFICECOUNT");
                            param2[5] = new ParamField("@TRANSFERTOOFFICECOUNT", "TRANSFERTOOFFICECOUNT");
                            param2[6] = new ParamField("@IMPROPRIATESICKBEDCOUNT", "IMPROPRIATESICKBEDCOUNT");
                            param2[7] = new ParamField("@EMERGENCYCOUNT", "EMERGENCYCOUNT");
                            param2[8] = new ParamField("@ACCOMPANYCOUNT", "ACCOMPANYCOUNT");
                            param2[9] = new ParamField("@MATERNALCOUNT", "MATERNALCOUNT");
                            param2[10] = new ParamField("@MATERNALDEATHCOUNT", "MATERNALDEATHCOUNT");
                            param2[11] = new ParamField("@NEWBORNCOUNT", "NEWBORNCOUNT");
                            param2[12] = new ParamField("@NEWBORNDEATHCOUNT", "NEWBORNDEATHCOUNT");
                            param2[13] = new ParamField("@TREATMENTDININGCOUNT", "TREATMENTDININGCOUNT");
                            param2[14] = new ParamField("@PATIENTDININGCOUNT", "PATIENTDININGCOUNT");
                            param2[15] = new ParamField("@TODAYREMAINCOUNT", "TODAYREMAINCOUNT");
                            param2[16] = new ParamField("@LEAVEHOSCOUNT", "LEAVEHOSCOUNT");
                            param2[17] = new ParamField("@RESCUECOUNT", "RESCUECOUNT");                            
                            param2[18] = new ParamField("@OFFICEID", "OFFICEID");
                            param2[19] = new ParamField("@REGISTERDATETIME", "REGISTERDATETIME");
                            m_Struct.ParamFields = param2;

                            int results = data.ExecuteNonQuery(dr, m_Struct);
                            if (results == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct m_Struct = new SqlStruct();
                // This deletes by the same OFFICEID plus REGISTERDATETIME key that the update
                // uses.
                m_Struct.SqlString = "DELETE FROM " + _TableName + " WHERE OFFICEID=@OFFICEID AND REGISTERDATETIME=@REGISTERDATETIME";
                ParamField[] param = new ParamField[2];
                param[0] = new ParamField("@OFFICEID", "OFFICEID");
                param[1] = new ParamField("@REGISTERDATETIME", "REGISTERDATETIME");
                m_Struct.ParamFields = param;

                foreach (DataRow dr in entityData.Tables["R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT"].Rows)
                {
                    // The counts are ignored, so a row already missing from the database is passed
                    // over without error.
                    data.ExecuteNonQuery(dr, m_Struct);
                }
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region 个性化接口

        #region 查找病人动态有效日报信息
        /// <summary>
        /// 按病区查找病人动态有效日报信息
        /// </summary>
        /// <param name="officeID">病区ID</param>
        /// <returns>病人动态有效日报DataSet</returns>
        public InpatientDynamicEffectiveDailyReportData FindRecordByOfficeIdDAO(string officeID,DateTime StartDate)
        {
            try
            {
                string sqlcmd = string.Empty;
                // Both branches select the same columns and apply the same office filter. Only the
                // year test differs: TO_CHAR with 'yyyy' on Oracle and YEAR() on any other
                // database.
                switch (data.DatabaseType)
                { 
                    case DatabaseType.Oracle:
                        // The inner join with T_OFFICE drops report rows whose OFFICEID has no
                        // T_OFFICE entry.
                        sqlcmd = "SELECT RI.*,T.OFFICE FROM " + _TableName + "  RI,T_OFFICE T " +
                            "WHERE RI.OFFICEID = @OFFICEID AND TO_CHAR(RI.REGISTERDATETIME,'yyyy')= @StartDate AND RI.OFFICEID = T.OFFICEID";
                        break;
                    default:
                        sqlcmd = "SELECT RI.*,T.OFFICE FROM " + _TableName + "  RI,T_OFFICE T " +
                            "WHERE RI.OFFICEID = @OFFICEID AND YEAR(RI.REGISTERDATETIME)= @StartDate AND RI.OFFICEID = T.OFFICEID";
                        break;
                }
                

                QueryParameterCollection prams = new QueryParameterCollection(2);
                prams.Add("@OFFICEID", officeID);
                // Only StartDate.Year is bound. A StartDate on the first or the last day of a year
                // therefore returns the same rows: the whole of that year for the office, not just
                // the rows from StartDate onward.
                prams.Add("@StartDate",StartDate.Year);
                InpatientDynamicEffectiveDailyReportData m_InpatientDynamicEffectiveDailyReport = new InpatientDynamicEffectiveDailyReportData();
                // The rows are loaded into the table named R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT
                // of a new InpatientDynamicEffectiveDailyReportData, whatever the database table
                // is called.
                data.ExecuteDataset(sqlcmd, prams, m_InpatientDynamicEffectiveDailyReport, "R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT");

                return m_InpatientDynamicEffectiveDailyReport;
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 判断是否已存在这处填报数据的方法
        /// <summary>
        /// 判断是否已存在这处填报数据的方法
        /// </summary>
        /// <param name="officeID"></param>
        /// <param name="Date"></param>
        /// <returns></returns>
        public bool FindRecordIsExistByDateTimeDAO(string officeID, DateTime Date)
        {
            // This method has no try/catch, unlike the others. Database errors, and a null data,
            // reach the caller as thrown rather than as a LogonException.
            bool flag = false;
            string sqlcmd = string.Empty;
            // Both branches build identical SQL, so the database type only affects _TableName.
            switch (data.DatabaseType)
            {
                case DatabaseType.Oracle:
                    sqlcmd = "SELECT RI.*,T.OFFICE FROM " + _TableName + "  RI,T_OFFICE T " +
                        "WHERE RI.OFFICEID = @OFFICEID AND RI.REGISTERDATETIME >= @DateTemp AND RI.REGISTERDATETIME < @DateEnd AND RI.OFFICEID = T.OFFICEID";
                    break;
                default:
                    sqlcmd = "SELECT RI.*,T.OFFICE FROM " + _TableName + "  RI,T_OFFICE T " +
                        "WHERE RI.OFFICEID = @OFFICEID AND RI.REGISTERDATETIME >= @DateTemp AND RI.REGISTERDATETIME < @DateEnd AND RI.OFFICEID = T.OFFICEID";
                    break;
            }

            QueryParameterCollection prams = new QueryParameterCollection(3);
            prams.Add("@OFFICEID", officeID);
            // The range is half-open. Take a Date at 14:30 on some day: @DateTemp is that day's
            // midnight and @DateEnd is the next midnight. Any row stamped within that day matches,
            // but a row stamped exactly at the next midnight belongs to the next day.
            prams.Add("@DateTemp", Date.Date);
            prams.Add("@DateEnd", Date.Date.AddDays(1));
            DataSet Data = new DataSet();
            data.ExecuteDataset(sqlcmd, prams, Data, "R_INPATIENTDYNAMICEFFECTIVEDAILYREPORT");
            // Data starts empty, so Tables[0] is the table just filled. A single matching row that
            // has a T_OFFICE entry is enough to return true.
            if (Data.Tables[0].Rows.Count > 0)
                flag = true;
            else
                flag = false;
            return flag;
        }
        #endregion

        #endregion
    }
}
