/*
 * Reads and writes a department's daily report: E_OFFICEDAYREP_MAININFO holds one row per patient
 * movement and E_OFFICEDAYREP_OTHERINFO holds per-day counts, both keyed by OFFICEID and
 * RPTDATETIME. Writes build a SqlStruct of SQL text plus ParamFields and run it once per DataRow
 * through the injected IDataAccess. Most reads build a one-day window from midnight to 23:59:59
 * and run SQL text looked up by SqlType in a static dictionary. The data-taking constructor fills
 * that dictionary the first time it runs, so it must run before any query method. Database methods
 * other than GetDataByPara rethrow failures as LogonException carrying the original message.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.PatientCase.Report_BaseData;

using System.Collections.Generic;


namespace EntityDAO.His.PatientCase.Report_BaseData
{
    /// <summary>
    /// 科室日报表DAO
    /// </summary>
    public class OfficeDayRptInfoDAO : IEntityDAO
    {
        /// <summary>
        /// Keys for the sqlList dictionary; OfficeGetInOrOutInfoStr registers exactly one SQL text
        /// under each member.
        /// </summary>
        private enum SqlType
        {
            /// <summary>
            /// Live in-movements for a department and day, computed from the admission and transfer
            /// records.
            /// </summary>
            HISIN,
            /// <summary>
            /// Live out-movements for a department and day, computed from the discharge, balance
            /// and transfer records.
            /// </summary>
            HISOUT,
            /// <summary>
            /// Saved report rows whose OUTORINSTATUS is 0 or 1, with the code turned into its text
            /// label.
            /// </summary>
            OFFICEDAYREPIN,
            /// <summary>
            /// Saved report rows whose OUTORINSTATUS is 2, 3 or 4, with the code turned into its
            /// text label.
            /// </summary>
            OFFICEDAYREPOUT,
            /// <summary>
            /// All saved main-info rows for a department and day; HaveByPrimaryKey uses it as an
            /// existence test.
            /// </summary>
            EXISTS,
            /// <summary>
            /// Patient basics for one INHOSID, taken from both the current and the leave records.
            /// </summary>
            GETBYINHOSID,
            /// <summary>
            /// Saved E_OFFICEDAYREP_OTHERINFO rows for a department and day.
            /// </summary>
            GETOTHERINFO,
            /// <summary>
            /// Two partial patient counts at the start of a day, which GetOldCount_Other adds
            /// together.
            /// </summary>
            OLDCOUNT

        }
        /// <summary>
        /// Every database call goes through this field; only the second constructor sets it, so an
        /// instance built without arguments cannot run any method that queries.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// Static, so all instances share one set of SQL texts, built once per process.
        /// </summary>
        private static IDictionary<SqlType, string> sqlList = null;
        /// <summary>
        /// Sets neither data nor sqlList.
        /// </summary>
        public OfficeDayRptInfoDAO()
        {
        }
        public OfficeDayRptInfoDAO(IDataAccess data)
        {
            this.data = data;
            // Builds the SQL texts only while none exist yet; later instances reuse the first
            // dictionary unchanged.
            if (sqlList == null )
                OfficeGetInOrOutInfoStr();
        }

        #region 基本方法（增删改查）
        /// <summary>
        /// Inserts every row of the E_OFFICEDAYREP_MAININFO table, whatever its RowState, with one
        /// ExecuteNonQuery call per row; if the table is missing, the Rows access throws and the
        /// error surfaces as LogonException.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                // The column list and the VALUES list line up by position, and each parameter is
                // named after the column it fills.
                ss.SqlString = "INSERT INTO E_OFFICEDAYREP_MAININFO (OFFICEID,RPTDATETIME,INHOSID,INHOSTIMES,PATIENTNAME,OFFICEBEDID,OUTORINSTATUS,SEX,OPERATORID,TRANSOFFICEID,TRANSOFFICE) values (@OFFICEID,@RPTDATETIME,@INHOSID,@INHOSTIMES,@PATIENTNAME,@OFFICEBEDID,@OUTORINSTATUS,@SEX,@OPERATORID,@TRANSOFFICEID,@TRANSOFFICE)";
                // Each ParamField pairs an SQL parameter with the row column of the same name; the
                // one SqlStruct is reused for every row.
                ss.ParamFields = new ParamField[] { new ParamField("@OFFICEID", "OFFICEID"), 
                        new ParamField("@RPTDATETIME", "RPTDATETIME"),
                        new ParamField("@INHOSID","INHOSID"),
                        new ParamField("@INHOSTIMES","INHOSTIMES"),
                        new ParamField("@PATIENTNAME","PATIENTNAME"),
                        new ParamField("@OFFICEBEDID","OFFICEBEDID"),
                        new ParamField("@OUTORINSTATUS","OUTORINSTATUS"),
                        new ParamField("@SEX","SEX"),
                        new ParamField("@OPERATORID","OPERATORID"),
                        new ParamField("@TRANSOFFICEID","TRANSOFFICEID"),
                        new ParamField("@TRANSOFFICE","TRANSOFFICE")
                        };
               
                foreach (DataRow row in entityData.Tables["E_OFFICEDAYREP_MAININFO"].Rows)
                {
                    data.ExecuteNonQuery(row,ss);
                }

            }
            catch (Exception e)
            {
                // Any failure, including a missing table or a key clash on one row, ends the loop
                // here; rows inserted before that point are not rolled back by this method.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Writes only pending changes: GetChanges yields a copy that holds just the Added,
        /// Modified and Deleted rows, and each row is sent with the statement that matches its
        /// state.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                DataSet changes = entityData.GetChanges();
                // Returns without touching the database when nothing changed or the change set has
                // no main-info table.
                if (changes == null || changes.Tables["E_OFFICEDAYREP_MAININFO"] == null)
                    return;
                foreach (DataRow row in changes.Tables["E_OFFICEDAYREP_MAININFO"].Rows)
                {
                    // Unchanged and Detached rows fall through the switch without a statement.
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            // Same statement and parameter order as insertEntity.
                            ss.SqlString = "INSERT INTO E_OFFICEDAYREP_MAININFO (OFFICEID,RPTDATETIME,INHOSID,INHOSTIMES,PATIENTNAME,OFFICEBEDID,OUTORINSTATUS,SEX,OPERATORID,TRANSOFFICEID,TRANSOFFICE) values (@OFFICEID,@RPTDATETIME,@INHOSID,@INHOSTIMES,@PATIENTNAME,@OFFICEBEDID,@OUTORINSTATUS,@SEX,@OPERATORID,@TRANSOFFICEID,@TRANSOFFICE)";
                            ss.ParamFields = new ParamField[] { new ParamField("@OFFICEID", "OFFICEID"), 
                                    new ParamField("@RPTDATETIME", "RPTDATETIME"),
                                    new ParamField("@INHOSID","INHOSID"),
                                    new ParamField("@INHOSTIMES","INHOSTIMES"),
                                    new ParamField("@PATIENTNAME","PATIENTNAME"),
                                    new ParamField("@OFFICEBEDID","OFFICEBEDID"),
                                    new ParamField("@OUTORINSTATUS","OUTORINSTATUS"),
                                    new ParamField("@SEX","SEX"),
                                    new ParamField("@OPERATORID","OPERATORID"),
                                    new ParamField("@TRANSOFFICEID","TRANSOFFICEID"),
                                    new ParamField("@TRANSOFFICE","TRANSOFFICE")
                                    };
               
                            data.ExecuteNonQuery(row,ss);
                            break;
                        case DataRowState.Deleted:
                            // Deletes by the two key columns only.
                            ss.SqlString = "DELETE from E_OFFICEDAYREP_MAININFO WHERE OFFICEID=@OFFICEID AND RPTDATETIME=@RPTDATETIME";
                            ss.ParamFields = new ParamField[] { new ParamField("@OFFICEID", "OFFICEID"), new ParamField("@RPTDATETIME", "RPTDATETIME") };
                            // A Deleted row's current values cannot be read, so RejectChanges
                            // brings it back to Unchanged with its original values, giving the key
                            // parameters something to read; this only alters the GetChanges copy,
                            // not the caller's DataSet.
                            row.RejectChanges();
                            data.ExecuteNonQuery(row,ss);
                        break;
                            
                        case DataRowState.Modified:
                        // Rewrites every non-key column; OFFICEID and RPTDATETIME appear only in
                        // the WHERE clause, so the key pair itself is never updated.
                        ss.SqlString = "UPDATE E_OFFICEDAYREP_MAININFO SET INHOSID=@INHOSID,INHOSTIMES=@INHOSTIMES, PATIENTNAME=@PATIENTNAME,OFFICEBEDID=@OFFICEBEDID,OUTORINSTATUS=@OUTORINSTATUS,SEX=@SEX,OPERATORID=@OPERATORID,TRANSOFFICEID=@TRANSOFFICEID,TRANSOFFICE=@TRANSOFFICE  WHERE OFFICEID=@OFFICEID AND RPTDATETIME=@RPTDATETIME";
                            // The parameters follow the order in which they appear in the SQL,
                            // with the two key parameters last.
                            ss.ParamFields = new ParamField[] { new ParamField("@INHOSID","INHOSID"),
                                    new ParamField("@INHOSTIMES","INHOSTIMES"),
                                    new ParamField("@PATIENTNAME","PATIENTNAME"),
                                    new ParamField("@OFFICEBEDID","OFFICEBEDID"),
                                    new ParamField("@OUTORINSTATUS","OUTORINSTATUS"),
                                    new ParamField("@SEX","SEX"),
                                    new ParamField("@OPERATORID","OPERATORID"),
                                    new ParamField("@TRANSOFFICEID","TRANSOFFICEID"),
                                    new ParamField("@TRANSOFFICE","TRANSOFFICE"),
                                    new ParamField("@OFFICEID","OFFICEID"), 
                                    new ParamField("@RPTDATETIME", "RPTDATETIME"),
                             };
               
                            data.ExecuteNonQuery(row,ss);
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Deletes by OFFICEID and RPTDATETIME for every row in the main-info table, ignoring
        /// RowState, one statement per row.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                ss.SqlString = "DELETE from E_OFFICEDAYREP_MAININFO WHERE OFFICEID=@OFFICEID AND RPTDATETIME=@RPTDATETIME";
                ss.ParamFields = new ParamField[] { new ParamField("@OFFICEID", "OFFICEID"), new ParamField("@RPTDATETIME", "RPTDATETIME") };
                foreach (DataRow row in entityData.Tables["E_OFFICEDAYREP_MAININFO"].Rows)
                {
                    data.ExecuteNonQuery(row,ss);
                }

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns null without running a query; the List&lt;string&gt; overload further down does
        /// the actual lookup.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            return null;
        }


        /// <summary>
        /// Inserts a single per-day counts row; the caller passes the DataRow directly rather than
        /// a DataSet.
        /// </summary>
        public void insertEntity_OtherInfo(DataRow row)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                ss.SqlString = "INSERT INTO E_OFFICEDAYREP_OTHERINFO (OFFICEID,RPTDATETIME,PATIENTHAVENOW,PATIENTHAVEORIGINAL,PATIENTCRITICAL,PATIENTCOMPANION,TREATMENTDININGCOUNT,PATIENTDININGCOUNT) values (@OFFICEID,@RPTDATETIME,@PATIENTHAVENOW,@PATIENTHAVEORIGINAL,@PATIENTCRITICAL,@PATIENTCOMPANION,@TREATMENTDININGCOUNT,@PATIENTDININGCOUNT)";
                ss.ParamFields = new ParamField[] { new ParamField("@OFFICEID", "OFFICEID"), 
                        new ParamField("@RPTDATETIME", "RPTDATETIME"),
                        new ParamField("@PATIENTHAVENOW","PATIENTHAVENOW"),
                        new ParamField("@PATIENTHAVEORIGINAL","PATIENTHAVEORIGINAL"),
                        new ParamField("@PATIENTCRITICAL","PATIENTCRITICAL"),
                        new ParamField("@PATIENTCOMPANION","PATIENTCOMPANION"),
                        new ParamField("@TREATMENTDININGCOUNT","TREATMENTDININGCOUNT"),
                        new ParamField("@PATIENTDININGCOUNT","PATIENTDININGCOUNT")
                    };

                data.ExecuteNonQuery(row, ss);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Overwrites the six count columns of the row that matches this row's OFFICEID and
        /// RPTDATETIME; the parameters follow the order of the SQL, with the key last.
        /// </summary>
        public void updateEntity_OtherInfo(DataRow row)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                ss.SqlString = "UPDATE E_OFFICEDAYREP_OTHERINFO SET PATIENTHAVENOW=@PATIENTHAVENOW,PATIENTHAVEORIGINAL=@PATIENTHAVEORIGINAL, PATIENTCRITICAL=@PATIENTCRITICAL,PATIENTCOMPANION=@PATIENTCOMPANION,TREATMENTDININGCOUNT=@TREATMENTDININGCOUNT,PATIENTDININGCOUNT=@PATIENTDININGCOUNT  WHERE OFFICEID=@OFFICEID AND RPTDATETIME=@RPTDATETIME";

                ss.ParamFields = new ParamField[] { 
                        new ParamField("@PATIENTHAVENOW","PATIENTHAVENOW"),
                        new ParamField("@PATIENTHAVEORIGINAL","PATIENTHAVEORIGINAL"),
                        new ParamField("@PATIENTCRITICAL","PATIENTCRITICAL"),
                        new ParamField("@PATIENTCOMPANION","PATIENTCOMPANION"),
                        new ParamField("@TREATMENTDININGCOUNT","TREATMENTDININGCOUNT"),
                        new ParamField("@PATIENTDININGCOUNT","PATIENTDININGCOUNT"),
                        new ParamField("@OFFICEID","OFFICEID"), 
                        new ParamField("@RPTDATETIME", "RPTDATETIME"),
                    };

                data.ExecuteNonQuery(row, ss);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// Removes the counts row that matches the row's two key values.
        /// </summary>
        public void deleteEntity_OtherInfo(DataRow row)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                ss.SqlString = "DELETE from E_OFFICEDAYREP_OTHERINFO WHERE OFFICEID=@OFFICEID AND RPTDATETIME=@RPTDATETIME";
                ss.ParamFields = new ParamField[] { new ParamField("@OFFICEID", "OFFICEID"), new ParamField("@RPTDATETIME", "RPTDATETIME") };
                data.ExecuteNonQuery(row, ss);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// strKeyValue[0] is the department id and strKeyValue[1] any date/time text; returns that
        /// day's counts rows in a table named E_OFFICEDAYREP_OTHERINFO. A list with fewer than two
        /// items, or text that is not a date, ends in LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey_OtherInfo(List<string> strKeyValue)
        {
            try
            {
                DataSet dataset = new DataSet();
                QueryParameterCollection queryParams = new QueryParameterCollection(3);

                // Date drops the time part, so a value of 14:20 on some day becomes 00:00:00 of
                // that same day.
                DateTime iSTARTDATE = (Convert.ToDateTime(strKeyValue[1])).Date;
                // The end bound is produced by formatting to text and parsing it back, giving
                // 23:59:59 of the same day; a time later than that within the same second falls
                // outside the window.
                DateTime iENDDATE = Convert.ToDateTime(iSTARTDATE.ToString("yyyy-MM-dd 23:59:59"));
                queryParams.Add("@OFFICEID", strKeyValue[0]);
                queryParams.Add("@STARTDATE", iSTARTDATE);
                queryParams.Add("@ENDDATE", iENDDATE);


                data.ExecuteDataset(sqlList[SqlType.GETOTHERINFO], queryParams, dataset, "E_OFFICEDAYREP_OTHERINFO");
                return dataset;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Builds the eight SQL texts and stores each under its SqlType key in a new dictionary
        /// that replaces the static field.
        /// </summary>
        private void OfficeGetInOrOutInfoStr()
        {
            sqlList = new Dictionary<SqlType, string>();
            string OfficeGetInfoDayEntering = string.Empty;
            string OfficeGetInfoDayOutOf = string.Empty;

            string OfficeGetInfoStrExists1 = string.Empty;
            string OfficeGetInfoSearchInOrOut = string.Empty;
            string OfficeGetInfoSearchInOrOut_1 = string.Empty;
            string OfficeGetInfoStrExists = string.Empty;
            string OfficeGetInfoZYinYuanStr = string.Empty;
            string OfficeGetOldPatByIdStr = string.Empty;


            // Registered as EXISTS; RPTDATETIME is tested against both day bounds.
            OfficeGetInfoStrExists1 = "select * from E_OFFICEDAYREP_MAININFO where  OFFICEID=@OFFICEID AND RPTDATETIME>=@STARTDATE AND RPTDATETIME<=@ENDDATE ";
            // Registered as GETOTHERINFO, using the same day window as EXISTS.
            OfficeGetInfoStrExists = "select * from E_OFFICEDAYREP_OTHERINFO where  OFFICEID=@OFFICEID AND RPTDATETIME>=@STARTDATE AND RPTDATETIME<=@ENDDATE";

            // GETBYINHOSID: joins each record table to T_PATIENT_INFO through DIAGNOSEID. Leave
            // records marked '中途结转' are dropped, and a NULL MARK is kept explicitly because MARK
            // <> '中途结转' is not true for NULL. Because of UNION ALL, a patient found in both tables
            // returns two rows.
            OfficeGetInfoZYinYuanStr = " SELECT A.INHOSID,A.INHOSTIMES,A.OFFICEBEDID,T.PATIENTNAME,T.SEX,A.INHOSOFFICEID FROM H_INHOS_RECORD A,T_PATIENT_INFO T  WHERE A.DIAGNOSEID=T.DIAGNOSEID AND A.INHOSID=@INHOSID " +
                                        " UNION ALL " +
                                        " SELECT A.INHOSID,A.INHOSTIMES,A.OFFICEBEDID,T.PATIENTNAME,T.SEX ,A.INHOSOFFICEID FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO T  WHERE (A.MARK <>'中途结转' OR A.MARK IS NULL)AND A.INHOSID=@INHOSID AND A.DIAGNOSEID=T.DIAGNOSEID ";
            // OFFICEDAYREPIN: CASE turns the stored codes 0 and 1 into the labels '新入' and '转入'.
            // The column list matches HISIN, so saved and live results have the same shape.
            OfficeGetInfoSearchInOrOut = " SELECT INHOSID,INHOSTIMES,OFFICEBEDID,PATIENTNAME,SEX,  CASE WHEN OUTORINSTATUS=0 THEN '新入'  WHEN OUTORINSTATUS=1 THEN '转入' END AS OUTORINSTATUS, TRANSOFFICEID,TRANSOFFICE FROM E_OFFICEDAYREP_MAININFO " +
                                         " WHERE  OFFICEID=@OFFICEID  AND RPTDATETIME>=@STARTDATE AND RPTDATETIME<=@ENDDATE  AND OUTORINSTATUS IN (0,1) ";

            // OFFICEDAYREPOUT: codes 2, 3 and 4 become '出院', '转出' and '死亡出院', in columns that
            // match HISOUT.
            OfficeGetInfoSearchInOrOut_1 = " SELECT INHOSID,INHOSTIMES,OFFICEBEDID,PATIENTNAME,SEX,  CASE WHEN OUTORINSTATUS=2 THEN '出院'  WHEN OUTORINSTATUS=3 THEN '转出' WHEN OUTORINSTATUS=4 THEN '死亡出院' END AS OUTORINSTATUS, TRANSOFFICEID,TRANSOFFICE FROM E_OFFICEDAYREP_MAININFO " +
                                           " WHERE  OFFICEID=@OFFICEID AND RPTDATETIME>=@STARTDATE AND RPTDATETIME<=@ENDDATE  AND OUTORINSTATUS IN (2,3,4) ";

            // HISIN: new entries are rows of H_INHOS_RECORD and H_LEAVEHOS_RECORD whose
            // ENTERHOSOFFICEID is the department and whose ENTEROFFICEDATE falls in the window;
            // they get the '新入' label and empty transfer columns. Transfers in come from
            // H_TRANSFER_OFFICE, matched to the patient record by INHOSID and CURRENTINHOSMARK,
            // with the source department's name from T_OFFICE and the bed from NOWBEDID. Transfers
            // within one department are excluded.
            OfficeGetInfoDayEntering = " SELECT A.INHOSID,A.INHOSTIMES,A.OFFICEBEDID,T.PATIENTNAME,T.SEX,'新入' AS OUTORINSTATUS,'' AS TRANSOFFICEID,'' AS TRANSOFFICE " +
                                       " FROM H_INHOS_RECORD A,T_PATIENT_INFO T " +
                                        " WHERE  A.DIAGNOSEID=T.DIAGNOSEID " +
                                        " AND A.ENTERHOSOFFICEID=@OFFICEID AND A.ENTEROFFICEDATE>=@STARTDATE AND A.ENTEROFFICEDATE<=@ENDDATE " +
                                        " UNION ALL " +
                                        " SELECT A.INHOSID,A.INHOSTIMES,A.OFFICEBEDID,T.PATIENTNAME,T.SEX,'新入' AS OUTORINSTATUS,'' AS TRANSOFFICEID,'' AS TRANSOFFICE " +
                                        " FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO T " +
                                        " WHERE  (A.MARK <>'中途结转' OR A.MARK IS NULL) " +
                                        " AND A.ENTERHOSOFFICEID=@OFFICEID AND A.ENTEROFFICEDATE>=@STARTDATE AND A.ENTEROFFICEDATE<=@ENDDATE " +
                                        " AND A.DIAGNOSEID=T.DIAGNOSEID " +
                                        " UNION ALL " +
                                        " SELECT TIN.INHOSID,TIN.INHOSTIMES,TIN.NOWBEDID AS OFFICEBEDID,TIN.PATIENTNAME,TIN.SEX,TIN.OUTORINSTATUS,TIN.TRANSOFFICEID,TIN.TRANSOFFICE " +
                                        " FROM " +
                                        " (" +
                                        " SELECT H.INHOSID,H.INHOSTIMES,T.NOWBEDID,P.PATIENTNAME,P.SEX,'转入' AS OUTORINSTATUS,T.TRANSFEROUTOFFICEID AS TRANSOFFICEID,TOUT.OFFICE AS TRANSOFFICE " +
                                        " FROM H_TRANSFER_OFFICE T,H_INHOS_RECORD H,T_PATIENT_INFO P ,T_OFFICE TOUT " +
                                        " WHERE T.INHOSID=H.INHOSID AND T.CURRENTINHOSMARK=H.CURRENTINHOSMARK AND H.DIAGNOSEID=P.DIAGNOSEID AND T.TRANSFEROUTOFFICEID=TOUT.OFFICEID " +
                                        " AND TRANSFERINOFFICEID=@OFFICEID AND DEALTIME>=@STARTDATE AND DEALTIME<=@ENDDATE   " +
                                        " AND TRANSFEROUTOFFICEID <> TRANSFERINOFFICEID " +
                                        " UNION ALL " +
                                        " SELECT H.INHOSID,H.INHOSTIMES,T.NOWBEDID,P.PATIENTNAME,P.SEX,'转入' AS OUTORINSTATUS,T.TRANSFEROUTOFFICEID AS TRANSOFFICEID,TOUT.OFFICE AS TRANSOFFICE " +
                                        " FROM H_TRANSFER_OFFICE T,H_LEAVEHOS_RECORD H,T_PATIENT_INFO P,T_OFFICE TOUT " +
                                        " WHERE T.INHOSID=H.INHOSID AND T.CURRENTINHOSMARK=H.CURRENTINHOSMARK AND H.DIAGNOSEID=P.DIAGNOSEID AND T.TRANSFEROUTOFFICEID=TOUT.OFFICEID " +
                                        " AND TRANSFERINOFFICEID=@OFFICEID AND DEALTIME>=@STARTDATE AND DEALTIME<=@ENDDATE " +
                                        " AND TRANSFEROUTOFFICEID <> TRANSFERINOFFICEID AND " +
                                        " (H.MARK <>'中途结转' OR H.MARK IS NULL) " +
                                        " )TIN ";

            // HISOUT: for current patients, a discharge needs a matching H_BALANCE_RECORD with
            // OPERATETYPE=1 and a LEAVEHOSDATE in the window; for leave records, the date alone is
            // enough. Transfers out take the destination department's name, so only the labels
            // '出院' and '转出' come from this query.
            OfficeGetInfoDayOutOf = " SELECT A.INHOSID,A.INHOSTIMES,A.OFFICEBEDID,T.PATIENTNAME,T.SEX,'出院' AS OUTORINSTATUS,'' AS TRANSOFFICEID,'' AS TRANSOFFICE " +
                                 " FROM H_INHOS_RECORD A,T_PATIENT_INFO T,H_BALANCE_RECORD B " +
                                " WHERE  A.DIAGNOSEID=T.DIAGNOSEID AND A.INHOSID=B.INHOSID AND  A.CURRENTINHOSMARK=B.CURRENTINHOSMARK  " +
                                " AND A.INHOSOFFICEID=@OFFICEID AND LEAVEHOSDATE >=@STARTDATE AND LEAVEHOSDATE <=@ENDDATE AND B.OPERATETYPE=1 " +
                                " UNION ALL " +
                                " SELECT A.INHOSID,A.INHOSTIMES,A.OFFICEBEDID,T.PATIENTNAME,T.SEX,'出院' AS OUTORINSTATUS,'' AS TRANSOFFICEID,'' AS TRANSOFFICE " +
                                " FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO T " +
                                " WHERE  (A.MARK <>'中途结转' OR A.MARK IS NULL)  " +
                                " AND A.INHOSOFFICEID=@OFFICEID AND A.LEAVEHOSDATE >=@STARTDATE AND A.LEAVEHOSDATE <=@ENDDATE " +
                                " AND A.DIAGNOSEID=T.DIAGNOSEID " +
                                " UNION ALL " +
                                " SELECT TIN.INHOSID,TIN.INHOSTIMES,TIN.NOWBEDID AS OFFICEBEDID,TIN.PATIENTNAME,TIN.SEX,TIN.OUTORINSTATUS,TIN.TRANSOFFICEID,TIN.TRANSOFFICE " +
                                " FROM " +
                                " ( " +
                                " SELECT H.INHOSID,H.INHOSTIMES,T.NOWBEDID,P.PATIENTNAME,P.SEX,'转出' AS OUTORINSTATUS,T.TRANSFERINOFFICEID AS TRANSOFFICEID,TUIN.OFFICE AS TRANSOFFICE " +
                                " FROM H_TRANSFER_OFFICE T,H_INHOS_RECORD H,T_PATIENT_INFO P,T_OFFICE TUIN " +
                                " WHERE T.INHOSID=H.INHOSID AND T.CURRENTINHOSMARK=H.CURRENTINHOSMARK AND H.DIAGNOSEID=P.DIAGNOSEID AND T.TRANSFERINOFFICEID=TUIN.OFFICEID " +
                                " AND TRANSFEROUTOFFICEID=@OFFICEID AND DEALTIME>=@STARTDATE AND DEALTIME<=@ENDDATE  " +
                                " AND TRANSFEROUTOFFICEID <> TRANSFERINOFFICEID " +
                                " UNION ALL " +
                                " SELECT H.INHOSID,H.INHOSTIMES,T.NOWBEDID,P.PATIENTNAME,P.SEX,'转出' AS OUTORINSTATUS,T.TRANSFERINOFFICEID AS TRANSOFFICEID,TUIN.OFFICE AS TRANSOFFICE " +
                                " FROM H_TRANSFER_OFFICE T,H_LEAVEHOS_RECORD H,T_PATIENT_INFO P,T_OFFICE TUIN " +
                                " WHERE T.INHOSID=H.INHOSID AND T.CURRENTINHOSMARK=H.CURRENTINHOSMARK AND H.DIAGNOSEID=P.DIAGNOSEID AND T.TRANSFERINOFFICEID=TUIN.OFFICEID  " +
                                " AND TRANSFEROUTOFFICEID=@OFFICEID AND DEALTIME>=@STARTDATE AND DEALTIME<=@ENDDATE " +
                                " AND TRANSFEROUTOFFICEID <> TRANSFERINOFFICEID AND " +
                                " (H.MARK <>'中途结转' OR H.MARK IS NULL) " +
                                " )TIN ";

            //old期初
            OfficeGetOldPatByIdStr = " SELECT COUNT(INHOSID) AS iCOUNT FROM H_INHOS_RECORD " +
                                 " WHERE  INHOSOFFICEID=@OFFICEID AND ENTEROFFICEDATE <= @STARTDATE " +
                                 " UNION ALL " +
                                 " SELECT COUNT(INHOSID) AS iCOUNT FROM H_LEAVEHOS_RECORD " +
                                 " WHERE (MARK <>'中途结转' OR MARK IS NULL) AND INHOSOFFICEID=@OFFICEID " +
                                 " AND ENTEROFFICEDATE <= @STARTDATE AND LEAVEHOSDATE>@STARTDATE ";

            // Dictionary.Add throws on a repeated key, so each SqlType may be registered only once
            // per build.
            sqlList.Add(SqlType.HISIN, OfficeGetInfoDayEntering);
            sqlList.Add(SqlType.HISOUT, OfficeGetInfoDayOutOf);

            sqlList.Add(SqlType.EXISTS, OfficeGetInfoStrExists1);
            sqlList.Add(SqlType.OFFICEDAYREPIN, OfficeGetInfoSearchInOrOut);
            sqlList.Add(SqlType.OFFICEDAYREPOUT, OfficeGetInfoSearchInOrOut_1);
            sqlList.Add(SqlType.GETBYINHOSID, OfficeGetInfoZYinYuanStr);
            sqlList.Add(SqlType.GETOTHERINFO, OfficeGetInfoStrExists);
            // OLDCOUNT returns two rows: patients still admitted whose ENTEROFFICEDATE is on or
            // before @STARTDATE, and leave records that entered by then and left after it.
            sqlList.Add(SqlType.OLDCOUNT, OfficeGetOldPatByIdStr);


        }


        /// <summary>
        /// Returns true when at least one saved main-info row exists for strKeyValue[0] as the
        /// department and for the day of strKeyValue[1].
        /// </summary>
        public Boolean HaveByPrimaryKey(List<string> strKeyValue)
        {
            try
            {
                // A typed dataset is used, and the query fills a table named
                // E_OFFICEDAYREP_MAININFO inside it.
                OfficeDayRptInfoData dataset = new OfficeDayRptInfoData();
                QueryParameterCollection queryParams = new QueryParameterCollection(3);

                DateTime iSTARTDATE = (Convert.ToDateTime(strKeyValue[1])).Date;
                DateTime iENDDATE = Convert.ToDateTime(iSTARTDATE.ToString("yyyy-MM-dd 23:59:59"));
                queryParams.Add("@OFFICEID", strKeyValue[0]);
                queryParams.Add("@STARTDATE", iSTARTDATE);
                queryParams.Add("@ENDDATE", iENDDATE);


                data.ExecuteDataset(sqlList[SqlType.EXISTS], queryParams, dataset, "E_OFFICEDAYREP_MAININFO");

                // Looks only at the first table of the dataset.
                if (dataset != null && dataset.Tables[0].Rows.Count != 0)
                {
                    return true;

                }
                else
                {
                    return false;

                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Loads the saved report for a department and day into two tables of one dataset:
        /// INHOSINFO for codes 0 and 1, and OUTHOSINFO for codes 2, 3 and 4. Both share their names
        /// and columns with OfficeGetInOrOutInfo.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(System.Collections.Generic.List<string> strKeyValue)
        {
            try
            {
                OfficeDayRptInfoData dataset = new OfficeDayRptInfoData();
                QueryParameterCollection queryParams = new QueryParameterCollection(3);

                DateTime iSTARTDATE = (Convert.ToDateTime(strKeyValue[1])).Date;
                DateTime iENDDATE = Convert.ToDateTime(iSTARTDATE.ToString("yyyy-MM-dd 23:59:59"));
                queryParams.Add("@OFFICEID", strKeyValue[0]);
                queryParams.Add("@STARTDATE", iSTARTDATE);
                queryParams.Add("@ENDDATE", iENDDATE);


                // Both queries read the same three parameters, so one collection is passed to
                // each.
                data.ExecuteDataset(sqlList[SqlType.OFFICEDAYREPIN], queryParams, dataset, "INHOSINFO");
                data.ExecuteDataset(sqlList[SqlType.OFFICEDAYREPOUT], queryParams, dataset, "OUTHOSINFO");
                return dataset;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Works out the day's movements live from the hospital records instead of from the saved
        /// report, filling the same INHOSINFO and OUTHOSINFO tables.
        /// </summary>
        public DataSet OfficeGetInOrOutInfo(DateTime iRPTDATE, string iOFFICEID)
        {
            try
            {
                OfficeDayRptInfoData dataset = new OfficeDayRptInfoData();
                QueryParameterCollection queryParams = new QueryParameterCollection(2);

                // The window covers the calendar day of iRPTDATE, from 00:00:00 to 23:59:59.
                DateTime iSTARTDATE = iRPTDATE.Date;
                DateTime iENDDATE = Convert.ToDateTime(iSTARTDATE.ToString("yyyy-MM-dd 23:59:59"));
                queryParams.Add("@OFFICEID", iOFFICEID);
                queryParams.Add("@STARTDATE", iSTARTDATE);
                queryParams.Add("@ENDDATE", iENDDATE);


                data.ExecuteDataset(sqlList[SqlType.HISIN], queryParams, dataset, "INHOSINFO");
                data.ExecuteDataset(sqlList[SqlType.HISOUT], queryParams, dataset, "OUTHOSINFO");
                return dataset;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns the patient basics for one INHOSID in a table named GETDATAROWBYINHOSID; there
        /// can be zero, one or two rows.
        /// </summary>
        public DataSet GetDataByInhosid(string iInhosid)
        { 
            try
            {
                DataSet dataSet = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add("@INHOSID", iInhosid);

                data.ExecuteDataset(sqlList[SqlType.GETBYINHOSID], param, dataSet, "GETDATAROWBYINHOSID");

                return dataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public int GetOldCount_Other(DateTime iRPTDATE, string iOFFICEID)
        {
            try
            {
                DataSet dataSet = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection(2);
                DateTime iSTARTDATE = iRPTDATE.Date;
                param.Add("@OFFICEID", iOFFICEID);
                param.Add("@STARTDATE", iSTARTDATE);

                data.ExecuteDataset(sqlList[SqlType.OLDCOUNT], param, dataSet, "OTHERTABLE");

                // With no rows the result is 0.
                if (dataSet != null && dataSet.Tables["OTHERTABLE"].Rows.Count > 0)
                {
                    int total = 0;
                    foreach (DataRow row in dataSet.Tables["OTHERTABLE"].Rows)
                    {
                        // A DataRow lookup by column name ignores case, so "iCount" finds the
                        // iCOUNT alias.
                        total += Convert.ToInt32(row["iCount"]);
                    }
                    return total;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <param name="condition">查询条件语句</param>
        /// <param name="Params">查询条件参数</param>
        public DataSet GetDataByPara(string condition, params object[] Params)
        {
            // Each element of Params must itself be an object[] whose item 0 is the parameter
            // name, used through ToString, and item 1 is its value; any other element fails the
            // cast. This method has no try/catch, so errors reach the caller as they are.
            DataSet dataSet = new DataSet();
            QueryParameterCollection param = new QueryParameterCollection(Params.Length);
            foreach (object[] item in Params)
            {
                param.Add(item.GetValue(0).ToString(), item.GetValue(1));
            }
            //RPTDATETIME实际上是Timestamp，所以加Date转化只能用to_date转化
            if (condition.Contains("DATE(RPTDATETIME)"))
            {
                // The rewrite happens only on Oracle; on any other database the condition passes
                // through unchanged.
                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    condition = condition.Replace("DATE(RPTDATETIME)", "to_date(RPTDATETIME)");
                }
            }
            // The caller writes the whole predicate after WHERE, and its parameter names must
            // match those added above.
            string str = " select * from E_OFFICEDAYREP_MAININFO where " + condition;
            data.ExecuteDataset(str, param, dataSet, "E_OFFICEDAYREP_MAININFO");
            return dataSet;
        }

        /// <summary>
        /// 按条件查询同一病人在当日以外的入院或出院信息
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        public DataTable GetSameInOrOutInfoData(List<string> strKeyValue, string Type)
        {
            // strKeyValue holds a comma-separated INHOSID list, a comma-separated INHOSTIMES list
            // and a date. A null or empty list returns null, and a list of fewer than three items
            // fails indexing and ends in LogonException.
            try
            {
                DataSet dataset = new DataSet();
                if (strKeyValue != null && strKeyValue.Count > 0)
                {
                    // The default '0' keeps each IN list non-empty; AddInListParams strips the
                    // quotes, so the bound value is "0".
                    string sinhidstr = "'0'";
                    string inhostimsstr = "'0'";

                    if (strKeyValue[0] != null && strKeyValue[0] != "")
                    {
                        sinhidstr = strKeyValue[0];
                    }

                    if (strKeyValue[1] != null && strKeyValue[1] != "")
                    {
                        inhostimsstr = strKeyValue[1];
                    }



                    // Both bounds are formatted as yyyy-MM-dd-HH.mm.ss text for timestamp()
                    // literals: the start has the time 00.00.00 and the end always has 23.59.59.
                    // Rows outside that day are selected.
                    string sTimetostr = (Convert.ToDateTime(strKeyValue[2])).Date.ToString("yyyy-MM-dd-HH.mm.ss");
                    string sTimetoEndstr = (Convert.ToDateTime(strKeyValue[2])).Date.ToString("yyyy-MM-dd-23.59.59");

                    string str = string.Empty;

                    QueryParameterCollection queryParams = new QueryParameterCollection(2);
                    // Each list item gets its own numbered parameter, and the returned name list
                    // is placed inside IN (...).
                    string inhosidParams = AddInListParams(sinhidstr, "@INHOSID", queryParams);
                    string inhostimesParams = AddInListParams(inhostimsstr, "@INHOSTIMES", queryParams);

                    // Only the exact text "InHos" selects entry rows, and then only code 0; any
                    // other Type selects codes 2 and 4, leaving out 3.
                    if (Type == "InHos")
                    {
                        str = " SELECT INHOSID,INHOSTIMES,  CASE WHEN OUTORINSTATUS=0 THEN '新入'  WHEN OUTORINSTATUS=1 THEN '转入' END AS OUTORINSTATUS FROM E_OFFICEDAYREP_MAININFO " +
                             " WHERE  INHOSID in (" + inhosidParams + ") AND INHOSTIMES in (" + inhostimesParams + ") AND (RPTDATETIME<timestamp('" + sTimetostr + "') or RPTDATETIME>timestamp('" + sTimetoEndstr + "'))  " +
                             " AND OUTORINSTATUS IN (0) ";

                        data.ExecuteDataset(str, queryParams, dataset, "INHOSINFO");
                    }
                    else
                    {
                        str = " SELECT INHOSID,INHOSTIMES, CASE WHEN OUTORINSTATUS=2 THEN '出院'  WHEN OUTORINSTATUS=3 THEN '转出' WHEN OUTORINSTATUS=4 THEN '死亡出院' END AS OUTORINSTATUS FROM E_OFFICEDAYREP_MAININFO " +
                        " WHERE INHOSID in (" + inhosidParams + ") AND INHOSTIMES in (" + inhostimesParams + ") AND (RPTDATETIME<timestamp('" + sTimetostr + "') or RPTDATETIME>timestamp('" + sTimetoEndstr + "'))  " +
                        " AND OUTORINSTATUS IN (2,4) ";

                        data.ExecuteDataset(str, queryParams, dataset, "OUTHOSINFO");
                    }

                    // The dataset is new and receives one query, so Tables[0] is the table just
                    // filled.
                    if (dataset != null && dataset.Tables != null && dataset.Tables[0] != null)
                    { return dataset.Tables[0]; }
                }
                return null;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        private static string AddInListParams(string list, string prefix, QueryParameterCollection queryParams)
        {
            List<string> names = new List<string>();
            foreach (string part in list.Split(','))
            {
                string value = part.Trim();
                // The length check keeps a lone quote character from being stripped to a
                // negative-length substring.
                if (value.Length >= 2 && value.StartsWith("'") && value.EndsWith("'"))
                {
                    value = value.Substring(1, value.Length - 2).Replace("''", "'");
                }
                // Numbering restarts at 0 on every call, so separate prefixes keep the INHOSID and
                // INHOSTIMES names from colliding in the shared collection.
                string name = prefix + names.Count;
                queryParams.Add(name, value);
                names.Add(name);
            }
            return string.Join(",", names.ToArray());
        }
        #endregion 基本方法（增删改查）

    }
}
