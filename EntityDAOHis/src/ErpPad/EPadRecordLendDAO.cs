/*
 * Keeps E_PADRECORD_LEND rows in step with the database; each row is identified by the INHOSID,
 * INHOSTIMES and LENDDOCTORID trio. The IEntityDAO methods take a DataSet and run one statement
 * per row of its E_PADRECORD_LEND table, using SqlStruct to pair each SQL parameter with a column
 * name. The remaining methods bind their values directly. Lookups fill a new EPadRecordLendData
 * under the table name E_PADRECORD_LEND, while the report returns a plain DataSet. ExistLend reads
 * a lend's state, CheckLend sets it to 1 with a three-day expiry, and CleanOvertime removes
 * expired rows.
 */
using EntityData.His.ErpPad;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using System;
using System.Collections;
using System.Data;

namespace EntityDAO.His.ErpPad
{
    public class EPadRecordLendDAO : IEntityDAO
    {
        /// <summary>
        /// Leaves the data property unset, and every database method below reads that property.
        /// </summary>
        public EPadRecordLendDAO()
        {
        }

        /// <summary>
        /// Stores the data access used by all queries and commands.
        /// </summary>
        public EPadRecordLendDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Issues one INSERT for every row in the E_PADRECORD_LEND table, whatever that row's
        /// RowState is.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct struer = new SqlStruct
                {
                    SqlString = "INSERT INTO E_PADRECORD_LEND (APPLYTIME,INHOSID,INHOSTIMES,LENDDOCTORID,LENDOFFICEID,LENDTIME,OPERATORID,OVERTIME,STATE) values (@APPLYTIME,@INHOSID,@INHOSTIMES,@LENDDOCTORID,@LENDOFFICEID,@LENDTIME,@OPERATORID,@OVERTIME,@STATE)",
                    ParamFields = new ParamField[] { new ParamField("@APPLYTIME", "APPLYTIME"), new ParamField("@INHOSID", "INHOSID"), new ParamField("@INHOSTIMES", "INHOSTIMES"), new ParamField("@LENDDOCTORID", "LENDDOCTORID"), new ParamField("@LENDOFFICEID", "LENDOFFICEID"), new ParamField("@LENDTIME", "LENDTIME"), new ParamField("@OPERATORID", "OPERATORID"), new ParamField("@OVERTIME", "OVERTIME"), new ParamField("@STATE", "STATE") }
                };
                // A DataSet without a table of that name yields a null table here, and the
                // resulting failure surfaces as a LogonException.
                foreach (DataRow row in entityData.Tables["E_PADRECORD_LEND"].Rows)
                {
                    this.data.ExecuteNonQuery(row, struer);
                }
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Replays pending changes: each changed row is dispatched on its RowState to an UPDATE,
        /// DELETE or INSERT. One SqlStruct is reused, with its text and parameter map replaced for
        /// each row. Unchanged rows are not part of GetChanges and cause no statement.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                ParamField[] paramFields;
                SqlStruct struer = new SqlStruct();
                // GetChanges returns a copy holding only the changed rows, or null when there are
                // none. In the null case the loop is never reached and a LogonException is thrown.
                foreach (DataRow row in entityData.GetChanges().Tables["E_PADRECORD_LEND"].Rows)
                {
                    switch (row.RowState)
                    {
                        case DataRowState.Modified:
                            // Only the non-key columns are written, and the three key columns form
                            // the WHERE clause.
                            struer.SqlString = "UPDATE E_PADRECORD_LEND SET APPLYTIME=@APPLYTIME,LENDOFFICEID=@LENDOFFICEID,LENDTIME=@LENDTIME,OPERATORID=@OPERATORID,OVERTIME=@OVERTIME,STATE=@STATE WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES AND LENDDOCTORID=@LENDDOCTORID";
                            paramFields = new ParamField[] { new ParamField("@APPLYTIME", "APPLYTIME"), new ParamField("@LENDOFFICEID", "LENDOFFICEID"), new ParamField("@LENDTIME", "LENDTIME"), new ParamField("@OPERATORID", "OPERATORID"), new ParamField("@OVERTIME", "OVERTIME"), new ParamField("@STATE", "STATE"), new ParamField("@INHOSID", "INHOSID"), new ParamField("@INHOSTIMES", "INHOSTIMES"), new ParamField("@LENDDOCTORID", "LENDDOCTORID") };
                            struer.ParamFields = paramFields;
                            this.data.ExecuteNonQuery(row, struer);
                            break;

                        case DataRowState.Deleted:
                            struer.SqlString = "DELETE E_PADRECORD_LEND WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES AND LENDDOCTORID=@LENDDOCTORID";
                            paramFields = new ParamField[] { new ParamField("@INHOSID", "INHOSID"), new ParamField("@INHOSTIMES", "INHOSTIMES"), new ParamField("@LENDDOCTORID", "LENDDOCTORID") };
                            struer.ParamFields = paramFields;
                            // A deleted row's current values cannot be read, so RejectChanges
                            // restores the row in this copy and makes its original key values
                            // available to the DELETE. The caller's DataSet is not affected, since
                            // the rows come from the GetChanges copy.
                            row.RejectChanges();
                            this.data.ExecuteNonQuery(row, struer);
                            break;

                        case DataRowState.Added:
                            // Same statement and mapping as insertEntity.
                            struer.SqlString = "INSERT INTO E_PADRECORD_LEND (APPLYTIME,INHOSID,INHOSTIMES,LENDDOCTORID,LENDOFFICEID,LENDTIME,OPERATORID,OVERTIME,STATE) values (@APPLYTIME,@INHOSID,@INHOSTIMES,@LENDDOCTORID,@LENDOFFICEID,@LENDTIME,@OPERATORID,@OVERTIME,@STATE)";
                            paramFields = new ParamField[] { new ParamField("@APPLYTIME", "APPLYTIME"), new ParamField("@INHOSID", "INHOSID"), new ParamField("@INHOSTIMES", "INHOSTIMES"), new ParamField("@LENDDOCTORID", "LENDDOCTORID"), new ParamField("@LENDOFFICEID", "LENDOFFICEID"), new ParamField("@LENDTIME", "LENDTIME"), new ParamField("@OPERATORID", "OPERATORID"), new ParamField("@OVERTIME", "OVERTIME"), new ParamField("@STATE", "STATE") };
                            struer.ParamFields = paramFields;
                            this.data.ExecuteNonQuery(row, struer);
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Deletes by the three key columns for every row of the table, whatever that row's
        /// RowState is.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct struer = new SqlStruct
                {
                    SqlString = "DELETE E_PADRECORD_LEND WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES AND LENDDOCTORID=@LENDDOCTORID",
                    ParamFields = new ParamField[] { new ParamField("@INHOSID", "INHOSID"), new ParamField("@INHOSTIMES", "INHOSTIMES"), new ParamField("@LENDDOCTORID", "LENDDOCTORID") }
                };
                foreach (DataRow row in entityData.Tables["E_PADRECORD_LEND"].Rows)
                {
                    this.data.ExecuteNonQuery(row, struer);
                }
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Returns lends together with the lending user's name and the patient's name. A lend
        /// appears only when its admission has an H_LEAVEHOS_RECORD row whose MARK is NULL or
        /// differs from the fixed value in the query.
        /// </summary>
        public DataSet FindAllLend(string doctorid, int state)
        {
            try
            {
                SqlStruct struer = new SqlStruct();
                string sqlString = "";
                QueryParameterCollection parameters = new QueryParameterCollection();
                EPadRecordLendData data = new EPadRecordLendData();
                sqlString = " SELECT E_PADRECORD_LEND.APPLYTIME,E_PADRECORD_LEND.INHOSID,E_PADRECORD_LEND.INHOSTIMES  ,E_PADRECORD_LEND.LENDDOCTORID,E_PADRECORD_LEND.LENDOFFICEID,E_PADRECORD_LEND.LENDTIME  ,E_PADRECORD_LEND.OPERATORID,E_PADRECORD_LEND.OVERTIME,E_PADRECORD_LEND.STATE  ,T_USERS.USERNAME,T_PATIENT_INFO.PATIENTNAME  FROM  E_PADRECORD_LEND ,T_USERS,H_LEAVEHOS_RECORD,T_PATIENT_INFO  WHERE E_PADRECORD_LEND.LENDDOCTORID = T_USERS.USERID  AND E_PADRECORD_LEND.INHOSID=H_LEAVEHOS_RECORD.INHOSID  AND E_PADRECORD_LEND.INHOSTIMES=H_LEAVEHOS_RECORD.INHOSTIMES  AND (H_LEAVEHOS_RECORD.MARK!='中途结转' OR H_LEAVEHOS_RECORD.MARK IS NULL )  AND H_LEAVEHOS_RECORD.DIAGNOSEID= T_PATIENT_INFO.DIAGNOSEID ";
                // An empty doctorid means any doctor, and state -1 means any state. For example,
                // ("", 0) appends only " AND STATE=0", while ("D1", -1) appends only the doctor
                // filter, as a parameter.
                if (doctorid != string.Empty)
                {
                    sqlString = sqlString + " AND LENDDOCTORID=@LENDDOCTORID";
                    parameters.Add("@LENDDOCTORID", doctorid);
                }
                if (state != -1)
                {
                    // The integer is written into the SQL text directly rather than bound as a
                    // parameter.
                    sqlString = sqlString + " AND STATE=" + state;
                }
                this.data.ExecuteDataset(sqlString, parameters, data, "E_PADRECORD_LEND");
                return data;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Despite the name, this filters on INHOSID alone, so it can return several rows covering
        /// different admissions and doctors.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct struer = new SqlStruct();
                string sqlString = "";
                EPadRecordLendData data = new EPadRecordLendData();
                sqlString = "SELECT E_PADRECORD_LEND.APPLYTIME,E_PADRECORD_LEND.INHOSID,E_PADRECORD_LEND.INHOSTIMES,E_PADRECORD_LEND.LENDDOCTORID,E_PADRECORD_LEND.LENDOFFICEID,E_PADRECORD_LEND.LENDTIME,E_PADRECORD_LEND.OPERATORID,E_PADRECORD_LEND.OVERTIME,E_PADRECORD_LEND.STATE from E_PADRECORD_LEND WHERE INHOSID=@INHOSID";
                QueryParameterCollection parameters = new QueryParameterCollection(1) {
                    { "@INHOSID", strKeyValue }
                };
                this.data.ExecuteDataset(sqlString, parameters, data, "E_PADRECORD_LEND");
                return data;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Expects the key as [INHOSID, INHOSTIMES, LENDDOCTORID], and the second item must convert
        /// to an int. A list shorter than three fails with an index error, which is wrapped in a
        /// LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct struer = new SqlStruct();
                string sqlString = "";
                EPadRecordLendData data = new EPadRecordLendData();
                sqlString = "SELECT E_PADRECORD_LEND.APPLYTIME,E_PADRECORD_LEND.INHOSID,E_PADRECORD_LEND.INHOSTIMES,E_PADRECORD_LEND.LENDDOCTORID,E_PADRECORD_LEND.LENDOFFICEID,E_PADRECORD_LEND.LENDTIME,E_PADRECORD_LEND.OPERATORID,E_PADRECORD_LEND.OVERTIME,E_PADRECORD_LEND.STATE from E_PADRECORD_LEND WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES AND LENDDOCTORID=@LENDDOCTORID";
                QueryParameterCollection parameters = new QueryParameterCollection(3) {
                    { "@INHOSID", KeyValue[0] },
                    { "@INHOSTIMES", Convert.ToInt32(KeyValue[1]) },
                    { "@LENDDOCTORID", KeyValue[2] }
                };
                this.data.ExecuteDataset(sqlString, parameters, data, "E_PADRECORD_LEND");
                return data;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Marks an existing lend as state 1, with LENDTIME set to now and OVERTIME three days
        /// later. For example, a call at 09:00 sets OVERTIME to 09:00 three days on, after which
        /// CleanOvertime removes the row. No row is created when none matches.
        /// </summary>
        public void CheckLend(string inhosid, int inhostimes, string doctorid)
        {
            try
            {
                SqlStruct struer = new SqlStruct();
                string sqlString = "";
                EPadRecordLendData data = new EPadRecordLendData();
                sqlString = "UPDATE E_PADRECORD_LEND SET STATE=1,OVERTIME=@OVERTIME,LENDTIME=@LENDTIME  where INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES AND LENDDOCTORID=@LENDDOCTORID";
                // DateTime.Now is read separately for each of the two time parameters, so the
                // stored times can differ by a tiny amount.
                QueryParameterCollection parameters = new QueryParameterCollection(5) {
                    { "@OVERTIME", DateTime.Now.AddDays(3.0) },
                    { "@LENDTIME", DateTime.Now },
                    { "@INHOSID", inhosid },
                    { "@INHOSTIMES", inhostimes },
                    { "@LENDDOCTORID", doctorid }
                };
                this.data.ExecuteNonQuery(sqlString, parameters);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Lists patients whose E_PATHOLOGICALFIRSTPAGE row has ISPIGEONHOLE 14, drawn from both
        /// discharge records and current admissions with INHOSSTATE 1, together with messages sent
        /// in the given window. Results land in table EPADBACK, ordered by office and then user
        /// name.
        /// </summary>
        public DataSet EpadBackReport(string officeID, DateTime startTime, DateTime endTime)
        {
            string sqlCondition = "";
            DataSet ds = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                string officeWhere = string.Empty;
                string messageJoin = string.Empty;
                // The join compares 10 characters of MESSAGEID with INHOSID; the substring starts
                // at position 4 on Oracle and at position 6 on other databases.
                if (this.data.DatabaseType == DatabaseType.Oracle)
                {
                    messageJoin = " ON substr(M.MESSAGEID,4,10)=G.INHOSID ";
                }
                else
                {
                    messageJoin = " ON substr(M.MESSAGEID,6,10)=G.INHOSID ";
                }
                if (!string.IsNullOrEmpty(officeID))
                {
                    // The same fragment is inserted into both halves of the UNION, and both refer
                    // to the single @OFFICEID parameter added below.
                    officeWhere = " AND b.INHOSOFFICEID= @OFFICEID ";
                }
                // The second branch has no discharge date, so LEAVEHOSDATE is filled with a fixed
                // text value. Because the WHERE tests M.SENDTIME, patients without a matching
                // message have NULL there and drop out despite the LEFT JOIN. Both time bounds are
                // exclusive.
                sqlCondition = " SELECT *  FROM  (  SELECT B.INHOSID,B.INHOSTIMES,C.PATIENTNAME,B.LEAVEHOSDATE,U.USERNAME,T.OFFICE  FROM E_PATHOLOGICALFIRSTPAGE A ,H_LEAVEHOS_RECORD B,T_PATIENT_INFO C,T_USERS U  ,T_OFFICE T  WHERE  A.ISPIGEONHOLE=14 AND A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES  AND B.MARK<>'中途结转'  AND B.DIAGNOSEID =C.DIAGNOSEID  AND B.CHARGEDOCTORID = U.USERID  AND B.INHOSOFFICEID = T.OFFICEID " + officeWhere + " UNION ALL SELECT B.INHOSID,B.INHOSTIMES,C.PATIENTNAME,'1900-01-01-00.00.00 'as LEAVEHOSDATE,U.USERNAME,T.OFFICE  FROM E_PATHOLOGICALFIRSTPAGE A ,H_INHOS_RECORD B,T_PATIENT_INFO C,T_USERS U  ,T_OFFICE T  WHERE  A.ISPIGEONHOLE=14 AND A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES  AND B.MARK<>'中途结转' AND B.INHOSSTATE=1  AND B.DIAGNOSEID =C.DIAGNOSEID  AND B.CHARGEDOCTORID = U.USERID  AND B.INHOSOFFICEID = T.OFFICEID " + officeWhere + " ) G LEFT JOIN E_MESSAGE M " + messageJoin + " WHERE M.SENDTIME>@STARTTIME AND M.SENDTIME<@ENDTIME ORDER BY OFFICE,USERNAME ";
                if (!string.IsNullOrEmpty(officeID))
                {
                    parameters.Add("@OFFICEID", officeID);
                }
                parameters.Add("@STARTTIME", startTime);
                parameters.Add("@ENDTIME", endTime);
                this.data.ExecuteDataset(sqlCondition, parameters, ds, "EPADBACK");
                return ds;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// ExecuteScalar yields the STATE of the first row matching the full key. The method
        /// returns -1 when no such row exists or its STATE is NULL.
        /// </summary>
        public int ExistLend(string inhosid, int inhostimes, string doctorid)
        {
            try
            {
                SqlStruct struer = new SqlStruct();
                string sqlString = "";
                EPadRecordLendData data = new EPadRecordLendData();
                sqlString = "SELECT STATE from E_PADRECORD_LEND WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES AND LENDDOCTORID=@LENDDOCTORID";
                QueryParameterCollection parameters = new QueryParameterCollection(3) {
                    { "@INHOSID", inhosid },
                    { "@INHOSTIMES", inhostimes },
                    { "@LENDDOCTORID", doctorid }
                };
                object state = this.data.ExecuteScalar(sqlString, parameters);
                if ((state == null) || (state == DBNull.Value))
                {
                    return -1;
                }
                return Convert.ToInt32(state);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Deletes every lend whose OVERTIME is earlier than now, whatever its state. Rows with a
        /// NULL OVERTIME fail the comparison and stay.
        /// </summary>
        public void CleanOvertime()
        {
            try
            {
                SqlStruct struer = new SqlStruct();
                string sqlString = "";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                EPadRecordLendData data = new EPadRecordLendData();
                sqlString = "DELETE FROM  E_PADRECORD_LEND where OVERTIME<@OVERTIME";
                parameters.Add("@OVERTIME", DateTime.Now);
                this.data.ExecuteNonQuery(sqlString, parameters);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Removes the lend with this key. Nothing happens when none matches, and no count is
        /// returned.
        /// </summary>
        public void DeleteLend(string inhosid, int inhostimes, string doctorid)
        {
            try
            {
                SqlStruct struer = new SqlStruct();
                string sqlString = "";
                QueryParameterCollection parameters = new QueryParameterCollection(3);
                EPadRecordLendData data = new EPadRecordLendData();
                sqlString = "DELETE FROM E_PADRECORD_LEND  where INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES AND LENDDOCTORID=@LENDDOCTORID";
                parameters.Add("@INHOSID", inhosid);
                parameters.Add("@INHOSTIMES", inhostimes);
                parameters.Add("@LENDDOCTORID", doctorid);
                this.data.ExecuteNonQuery(sqlString, parameters);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Set only by the constructor that takes a data access.
        /// </summary>
        private IDataAccess data { get; set; }
    }
}
