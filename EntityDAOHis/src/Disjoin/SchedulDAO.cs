/*
 * Stores queue rows for patients in F_SCHEDUL and reads them back, running all SQL through the
 * IDataAccess held in the data field. Instances made without one cannot run any method until that
 * field is set. The QueueIn overloads, QueueInSpecial and UpdateQUEUEID share one pattern. Each
 * first gives every row a QUEUEID and QUEUEORDER, either from ScheculMaxDAO.GetMaxNo or left blank
 * depending on system settings. Then it records visit counts through ArranageRecordDAO and writes
 * the rows one command at a time. CallNext and the MovePosition methods change state and order
 * directly in SQL, and the query methods join F_SCHEDUL to patient, office, user and registration
 * tables. Most failures come back as LogonException, some as plain Exception, and a few pass
 * through unwrapped.
 */
namespace EntityDAO.His.Disjoin
{
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using Sylatro.Framework;
    using Sylatro.Framework.Common;
    using System;
    using System.Collections;
    using System.Data;
    using EntityData.His.Disjoin;
    /// <summary>
    /// Data access for F_SCHEDUL, the queue table. Each row is one patient's place in a doctor's
    /// queue, or in an office queue when DOCTORID is '-1'. Most failures are rethrown as
    /// LogonException with the original as inner exception.
    /// </summary>
    public class SchedulDAO : IEntityDAO
    {
        /// <summary>
        /// Set only by the IDataAccess constructor. An instance built with the parameterless
        /// constructor has no data access until something else assigns this field.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Leaves the data field unassigned. Every method below reads data without checking it, so
        /// each call fails until the field is given a value.
        /// </summary>
        public SchedulDAO()
        {
        }

        /// <summary>
        /// The one IDataAccess given here is used by every statement in the class. The queue
        /// methods also pass it on to the ScheculMaxDAO and ArranageRecordDAO helpers they create,
        /// so all of them reach the same data access.
        /// </summary>
        public SchedulDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Inserts every row of the F_SCHEDUL table as it stands, ignoring RowState. Queue numbers
        /// must already be filled in; QueueIn is the path that assigns them.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                // Each ParamField pairs a SQL parameter name with the DataRow column of the same
                // name. ExecuteNonQuery(row, sql) takes that column's value from the row for each
                // command. The column list and the parameter list cover the same twenty columns.
                sql.SqlString = "INSERT INTO F_SCHEDUL (COORDINATORID,CALLDOCTORID,CALLFINISH,CALLTIME,DIAGNOSEID,DOCTORID,EXAMINENAME,OFFICEID,OPERATORID,PRIORITY,QUEUEDATE,QUEUEID,QUEUEORDER,QUEUESTATE,QUEUETIME,REGISTERCLASS,REGISTERID,SCHEDULTYPE,CANCELMARK,WORKTYPE) values(@COORDINATORID,@CALLDOCTORID,@CALLFINISH,@CALLTIME,@DIAGNOSEID,@DOCTORID,@EXAMINENAME,@OFFICEID,@OPERATORID,@PRIORITY,@QUEUEDATE,@QUEUEID,@QUEUEORDER,@QUEUESTATE,@QUEUETIME,@REGISTERCLASS,@REGISTERID,@SCHEDULTYPE,@CANCELMARK,@WORKTYPE)";
                sql.ParamFields = new ParamField[] {
                    new ParamField("@COORDINATORID", "COORDINATORID"),
                    new ParamField("@CALLDOCTORID", "CALLDOCTORID"),
                    new ParamField("@CALLFINISH", "CALLFINISH"),
                    new ParamField("@CALLTIME", "CALLTIME"),
                    new ParamField("@DIAGNOSEID", "DIAGNOSEID"),
                    new ParamField("@DOCTORID", "DOCTORID"),
                    new ParamField("@EXAMINENAME", "EXAMINENAME"),
                    new ParamField("@OFFICEID", "OFFICEID"),
                    new ParamField("@OPERATORID", "OPERATORID"),
                    new ParamField("@PRIORITY", "PRIORITY"),
                    new ParamField("@QUEUEDATE", "QUEUEDATE"),
                    new ParamField("@QUEUEID", "QUEUEID"),
                    new ParamField("@QUEUEORDER", "QUEUEORDER"),
                    new ParamField("@QUEUESTATE", "QUEUESTATE"),
                    new ParamField("@QUEUETIME", "QUEUETIME"),
                    new ParamField("@REGISTERCLASS", "REGISTERCLASS"),
                    new ParamField("@REGISTERID", "REGISTERID"),
                    new  ParamField("@SCHEDULTYPE", "SCHEDULTYPE"),
                    new ParamField("@CANCELMARK", "CANCELMARK"),
                    new ParamField("@WORKTYPE", "WORKTYPE")
                };

                // Each row runs as its own command. If one row fails, the loop stops and the
                // remaining rows are not written.
                foreach (DataRow row in entityData.Tables["F_SCHEDUL"].Rows)
                {
                    // The same SqlStruct is reused for every row, and only the row supplying the
                    // values changes. An empty F_SCHEDUL table runs no command and returns
                    // normally.
                    this.data.ExecuteNonQuery(row, sql);
                }
            }
            catch (Exception err)
            {
                // The original exception travels as InnerException and its message is kept, so a
                // caller catching LogonException can still reach the database error. The same
                // wrapping is used by most methods below.
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// Writes only pending changes. Added rows are inserted, Modified rows are updated by
        /// COORDINATORID, and Deleted rows are deleted by COORDINATORID. Rows in any other state
        /// are skipped.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct is shared across the whole loop. Each case sets both SqlString and
                // ParamFields before executing, so a row never runs with the statement left by a
                // row in another state.
                SqlStruct sql = new SqlStruct();
                // GetChanges returns null when the DataSet has no pending changes. That failure
                // then surfaces here as LogonException.
                foreach (DataRow row in entityData.GetChanges().Tables["F_SCHEDUL"].Rows)
                {
                    // The rows come from the copy that GetChanges builds. Nothing in this method
                    // calls AcceptChanges, so the changes in the DataSet the caller passed are
                    // still pending after a successful run.
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            {
                                // The same twenty columns as insertEntity, with COORDINATORID
                                // placed near the end. The key is taken from the Added row itself,
                                // so the caller must fill it in before calling.
                                sql.SqlString = "INSERT INTO F_SCHEDUL (CALLDOCTORID,CALLFINISH,CALLTIME,DIAGNOSEID,DOCTORID,EXAMINENAME,OFFICEID,OPERATORID,PRIORITY,QUEUEDATE,QUEUEID,QUEUEORDER,QUEUESTATE,QUEUETIME,REGISTERCLASS,REGISTERID,SCHEDULTYPE,COORDINATORID,CANCELMARK,WORKTYPE) values (@CALLDOCTORID,@CALLFINISH,@CALLTIME,@DIAGNOSEID,@DOCTORID,@EXAMINENAME,@OFFICEID,@OPERATORID,@PRIORITY,@QUEUEDATE,@QUEUEID,@QUEUEORDER,@QUEUESTATE,@QUEUETIME,@REGISTERCLASS,@REGISTERID,@SCHEDULTYPE,@COORDINATORID,@CANCELMARK,@WORKTYPE)";
                                sql.ParamFields = new ParamField[] {
                                    new ParamField("@CALLDOCTORID", "CALLDOCTORID"),
                                    new ParamField("@CALLFINISH", "CALLFINISH"),
                                    new ParamField("@CALLTIME", "CALLTIME"),
                                    new ParamField("@DIAGNOSEID", "DIAGNOSEID"),
                                    new ParamField("@DOCTORID", "DOCTORID"),
                                    new ParamField("@EXAMINENAME", "EXAMINENAME"),
                                    new ParamField("@OFFICEID", "OFFICEID"),
                                    new ParamField("@OPERATORID", "OPERATORID"),
                                    new ParamField("@PRIORITY", "PRIORITY"),
                                    new ParamField("@QUEUEDATE", "QUEUEDATE"),
                                    new ParamField("@QUEUEID", "QUEUEID"),
                                    new ParamField("@QUEUEORDER", "QUEUEORDER"),
                                    new ParamField("@QUEUESTATE", "QUEUESTATE"),
                                    new ParamField("@QUEUETIME", "QUEUETIME"),
                                    new ParamField("@REGISTERCLASS", "REGISTERCLASS"),
                                    new ParamField("@REGISTERID", "REGISTERID"),
                                    new ParamField("@SCHEDULTYPE", "SCHEDULTYPE"),
                                    new ParamField("@COORDINATORID", "COORDINATORID"),
                                    new ParamField("@CANCELMARK", "CANCELMARK"),
                                    new ParamField("@WORKTYPE", "WORKTYPE")
                                };
                                this.data.ExecuteNonQuery(row, sql);
                                // The switch is the last statement in the loop body, so continue
                                // here has the same effect as break would: the loop moves on to
                                // the next changed row.
                                continue;
                            }
                        case DataRowState.Deleted:
                            sql.SqlString = "DELETE F_SCHEDUL WHERE COORDINATORID=@COORDINATORID";
                            sql.ParamFields = new ParamField[] { new ParamField("@COORDINATORID", "COORDINATORID") };
                            // A Deleted row's current values cannot be read. RejectChanges
                            // restores the original values so COORDINATORID can be bound to the
                            // DELETE. The row is then no longer marked deleted in the caller's
                            // DataSet.
                            row.RejectChanges();
                            // After RejectChanges the copied row reads as Unchanged with its
                            // original values. That is what lets ParamField read COORDINATORID for
                            // the delete.
                            this.data.ExecuteNonQuery(row, sql);
                            continue;

                        case DataRowState.Modified:
                            {
                                // COORDINATORID is the key and appears only in the WHERE clause.
                                // OFFICEID, REGISTERID and QUEUEDATE are overwritten along with
                                // the other columns.
                                sql.SqlString = "UPDATE F_SCHEDUL SET CALLDOCTORID=@CALLDOCTORID,CALLFINISH=@CALLFINISH,CALLTIME=@CALLTIME,DIAGNOSEID=@DIAGNOSEID,DOCTORID=@DOCTORID,EXAMINENAME=@EXAMINENAME,OPERATORID=@OPERATORID,PRIORITY=@PRIORITY,QUEUEID=@QUEUEID,QUEUEORDER=@QUEUEORDER,QUEUESTATE=@QUEUESTATE,QUEUETIME=@QUEUETIME,REGISTERCLASS=@REGISTERCLASS,SCHEDULTYPE=@SCHEDULTYPE,OFFICEID=@OFFICEID,REGISTERID=@REGISTERID,QUEUEDATE=@QUEUEDATE,CANCELMARK=@CANCELMARK,WORKTYPE=@WORKTYPE WHERE COORDINATORID=@COORDINATORID";
                                // Twenty parameters for nineteen SET columns plus the key.
                                // COORDINATORID is last because it is bound only for the WHERE
                                // clause.
                                sql.ParamFields = new ParamField[] {
                                    new ParamField("@CALLDOCTORID", "CALLDOCTORID"),
                                    new ParamField("@CALLFINISH", "CALLFINISH"),
                                    new ParamField("@CALLTIME", "CALLTIME"),
                                    new ParamField("@DIAGNOSEID", "DIAGNOSEID"),
                                    new ParamField("@DOCTORID", "DOCTORID"),
                                    new ParamField("@EXAMINENAME", "EXAMINENAME"),
                                    new ParamField("@OPERATORID", "OPERATORID"),
                                    new ParamField("@PRIORITY", "PRIORITY"),
                                    new ParamField("@QUEUEID", "QUEUEID"),
                                    new ParamField("@QUEUEORDER", "QUEUEORDER"),
                                    new ParamField("@QUEUESTATE", "QUEUESTATE"),
                                    new ParamField("@QUEUETIME", "QUEUETIME"),
                                    new ParamField("@REGISTERCLASS", "REGISTERCLASS"),
                                    new ParamField("@SCHEDULTYPE", "SCHEDULTYPE"),
                                    new ParamField("@OFFICEID", "OFFICEID"),
                                    new ParamField("@REGISTERID", "REGISTERID"),
                                    new ParamField("@QUEUEDATE", "QUEUEDATE"),
                                    new ParamField("@CANCELMARK", "CANCELMARK"),
                                    new ParamField("@WORKTYPE", "WORKTYPE"),
                                    new ParamField("@COORDINATORID", "COORDINATORID")
                                };
                                // A Modified row whose COORDINATORID matches nothing in the table
                                // updates zero rows. The count is not checked, so this passes
                                // without error.
                                this.data.ExecuteNonQuery(row, sql);
                                continue;
                            }
                    }
                }
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// Deletes by COORDINATORID for every row in the table, whatever its RowState.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                // Only COORDINATORID is read from each row. The other columns of the passed rows
                // play no part in the delete.
                sql.SqlString = "DELETE F_SCHEDUL WHERE COORDINATORID=@COORDINATORID";
                sql.ParamFields = new ParamField[] { new ParamField("@COORDINATORID", "COORDINATORID") };
                foreach (DataRow row in entityData.Tables["F_SCHEDUL"].Rows)
                {
                    // A key that matches no stored row deletes nothing and raises no error,
                    // because the returned count is ignored.
                    this.data.ExecuteNonQuery(row, sql);
                }
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// Returns every column of the row whose COORDINATORID matches, in a table named F_SCHEDUL.
        /// The result is empty when there is no match.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string selectString = "";
                QueryParameterCollection qpc;
                DataSet result = new DataSet();
                // SELECT * returns the full column set of the table into a plain DataSet. The
                // table is named F_SCHEDUL so callers can index it by that name.
                selectString = "SELECT * from F_SCHEDUL WHERE COORDINATORID=@COORDINATORID";
                qpc = new QueryParameterCollection(1);
                // strKeyValue is bound as it is passed, so its runtime type has to suit the
                // COORDINATORID column. No conversion to string happens here.
                qpc.Add("@COORDINATORID", strKeyValue);
                data.ExecuteDataset(selectString, qpc, result, "F_SCHEDUL");
                return result;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// Only the first element of KeyValue is used, and an empty list throws. The result is a
        /// typed SchedulData. Its column list has no COORDINATORID and repeats OFFICEID, REGISTERID
        /// and QUEUEDATE.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string selectString = "";
                QueryParameterCollection qpc;
                // The typed set is filled through its DataSet base under the table name F_SCHEDUL.
                // Callers therefore receive SchedulData typed as DataSet and may cast it back.
                EntityData.His.Disjoin.SchedulData result = new EntityData.His.Disjoin.SchedulData();
                selectString = "SELECT F_SCHEDUL.CALLDOCTORID,F_SCHEDUL.CALLFINISH,F_SCHEDUL.CALLTIME,F_SCHEDUL.DIAGNOSEID,F_SCHEDUL.DOCTORID,F_SCHEDUL.EXAMINENAME,F_SCHEDUL.OFFICEID,F_SCHEDUL.OPERATORID,F_SCHEDUL.PRIORITY,F_SCHEDUL.QUEUEDATE,F_SCHEDUL.QUEUEID,F_SCHEDUL.QUEUEORDER,F_SCHEDUL.QUEUESTATE,F_SCHEDUL.QUEUETIME,F_SCHEDUL.REGISTERCLASS,F_SCHEDUL.REGISTERID,F_SCHEDUL.SCHEDULTYPE,F_SCHEDUL.OFFICEID,F_SCHEDUL.REGISTERID,F_SCHEDUL.QUEUEDATE,F_SCHEDUL.CANCELMARK from F_SCHEDUL WHERE COORDINATORID=@COORDINATORID";
                qpc = new QueryParameterCollection(1);
                qpc.Add("@COORDINATORID", KeyValue[0]);
                // A KeyValue list with no elements throws ArgumentOutOfRangeException at the index
                // read above. That exception is wrapped here like any database error.
                data.ExecuteDataset(selectString, qpc, (DataSet)result, "F_SCHEDUL");
                return result;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 按科室编码查找本科所有的患者队列信息
        /// </summary>
        /// <param name="OfficeID"></param>
        /// <returns></returns>
        public DataSet ByOfficeQueryQueue(string OfficeID, DateTime dt)
        {
            try
            {
                string QueryString = "";
                QueryParameterCollection qpc;
                DataSet ds = new DataSet();
                // Office-level queue only: DOCTORID '-1' and not cancelled, with '便民' rows left
                // out; those are read by ByOfficeQueryQueueByAdvantage. USERNAME and ROLE are
                // empty literals so the shape matches the doctor queries, which also makes
                // USERNAME a no-op in the ORDER BY.
                QueryString = " SELECT F_SCHEDUL.*,T_PATIENT_INFO.PATIENTNAME,''AS USERNAME ,''AS ROLE "
                            + " FROM F_SCHEDUL,T_PATIENT_INFO "
                            + " WHERE T_PATIENT_INFO.DIAGNOSEID=F_SCHEDUL.DIAGNOSEID AND CANCELMARK = 0 AND F_SCHEDUL.DOCTORID='-1'"
                            + " AND F_SCHEDUL.OFFICEID  =@OFFICEID"
                            + " AND F_SCHEDUL.SCHEDULTYPE<>'便民' and  F_SCHEDUL.QUEUEDATE>=@dt ORDER BY QUEUEDATE,USERNAME,QUEUEORDER,PATIENTNAME";
                qpc = new QueryParameterCollection(2);
                qpc.Add("@OFFICEID", OfficeID);
                // Only the date part is bound, so a dt of 15:30 still returns rows queued earlier
                // the same day.
                qpc.Add("@dt", dt.Date);
                // Each result row carries every F_SCHEDUL column plus PATIENTNAME. A queue row
                // whose DIAGNOSEID has no T_PATIENT_INFO row is dropped by the join.
                this.data.ExecuteDataset(QueryString, qpc, ds, "F_SCHEDUL");
                return ds;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 对于便民挂号的原有取单方式存在（先取号，后排队）的问题，本函数可以解决上述的问题（晚上取号的患者需要到第二天上班之后才能排队）
        /// </summary>
        /// <param name="officeid"></param>
        /// <param name="queuedate"></param>
        public DataSet ByOfficeQueryQueueByAdvantage(string officeid, DateTime queuedate)
        {
            try
            {
                string QueryString = string.Empty;
                DataSet ds = new DataSet();
                // Only '便民' rows. The inner join to T_USERS drops any row whose DOCTORID has no
                // user, including office-level '-1' rows unless '-1' exists as a user.
                QueryString = " SELECT FS.*,TP.PATIENTNAME,TU.USERNAME,TU.ROLE "
                              + " FROM F_SCHEDUL  FS,"
                              + "      T_PATIENT_INFO  TP,"
                              + "      T_USERS  TU "
                              + " WHERE FS.DIAGNOSEID=TP.DIAGNOSEID "
                              + " AND CANCELMARK = 0 "
                              + " AND FS.DOCTORID = TU.USERID "
                              + " AND FS.OFFICEID =@OFFICEID"
                              + " AND FS.SCHEDULTYPE='便民' "
                              + " AND FS.QUEUEDATE>=@QUEUEDATE "
                              + " ORDER BY QUEUEDATE,USERNAME,QUEUEORDER,PATIENTNAME ";
                QueryParameterCollection qpc = new QueryParameterCollection(2);
                qpc.Add("@OFFICEID", officeid);
                // Only the date part is bound, so the whole day counts. For example, a call at
                // 21:00 on the 10th returns '便民' rows dated the 10th and any later date.
                qpc.Add("@QUEUEDATE", queuedate.Date);
                this.data.ExecuteDataset(QueryString, qpc, ds, "F_SCHEDUL");
                return ds;
            }
            catch (Exception ex)
            {
                // Unlike most methods here, failures come back as a plain Exception wrapping the
                // original, not as LogonException.
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Differs from the two-argument overload. Neither half of the UNION filters SCHEDULTYPE,
        /// so '便民' rows are included, and doctor queues are returned as well as the office-level
        /// one. Both halves are narrowed to one exam room name.
        /// </summary>
        public DataSet ByOfficeQueryQueue(string OfficeID, DateTime dt, string ExaminName)
        {
            try
            {
                string QueryString = "";
                QueryParameterCollection qpc;
                DataSet ds = new DataSet();
                // UNION of the doctor queues (joined to T_USERS) and the office-level queue
                // (DOCTORID '-1'), both limited to one exam room name. UNION also drops rows that
                // come out identical in both parts.
                QueryString = " SELECT F_SCHEDUL.*,T_PATIENT_INFO.PATIENTNAME,T_USERS.USERNAME  "
                            + " ,T_USERS.ROLE "
                            + "FROM F_SCHEDUL,T_PATIENT_INFO,T_USERS "
                            + " WHERE T_PATIENT_INFO.DIAGNOSEID=F_SCHEDUL.DIAGNOSEID AND T_USERS.USERID=F_SCHEDUL.DOCTORID "
                            + " AND F_SCHEDUL.OFFICEID=@OFFICEID and CANCELMARK = 0 "
                            + " AND  F_SCHEDUL.QUEUEDATE>=@dt AND F_SCHEDUL.DOCTORID<>'-1' AND  F_SCHEDUL.EXAMINENAME = @ExaminName UNION "
                            + " SELECT F_SCHEDUL.*,T_PATIENT_INFO.PATIENTNAME,''AS USERNAME ,''AS ROLE "
                            + " FROM F_SCHEDUL,T_PATIENT_INFO "
                            + " WHERE T_PATIENT_INFO.DIAGNOSEID=F_SCHEDUL.DIAGNOSEID AND CANCELMARK = 0 AND F_SCHEDUL.DOCTORID='-1'"
                            + " AND F_SCHEDUL.OFFICEID  =@OFFICEID and "
                            + " F_SCHEDUL.QUEUEDATE>=@dt "
                            + "AND F_SCHEDUL.EXAMINENAME = @ExaminName "
                            + " ORDER BY QUEUEDATE,USERNAME,QUEUEORDER,PATIENTNAME";

                // @OFFICEID, @dt and @ExaminName each appear in both halves of the UNION text.
                // Each is bound once here by name.
                qpc = new QueryParameterCollection(3);
                qpc.Add("@OFFICEID", OfficeID);
                qpc.Add("@dt", dt.Date);
                qpc.Add("@ExaminName", ExaminName);
                // The two halves produce the same column list, with USERNAME and ROLE as empty
                // literals in the office half. That is what allows the UNION and the shared ORDER
                // BY.
                this.data.ExecuteDataset(QueryString, qpc, ds, "F_SCHEDUL");
                return ds;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 查询本科全部队列
        /// </summary>
        /// <returns></returns>
        public DataSet ByOfficeQueryQueue()
        {
            try
            {
                string QueryString = "";
                DataSet ds = new DataSet();
                // Every queue of every office and every date, not cancelled, ordered only by
                // QUEUEORDER. Orders from different doctors and days interleave.
                QueryString = " SELECT F_SCHEDUL.*,T_PATIENT_INFO.PATIENTNAME,T_USERS.USERNAME  "
                            + " ,T_USERS.ROLE  "
                            + "FROM F_SCHEDUL,T_PATIENT_INFO,T_USERS "
                            + " WHERE T_PATIENT_INFO.DIAGNOSEID=F_SCHEDUL.DIAGNOSEID AND T_USERS.USERID=F_SCHEDUL.DOCTORID "
                            + " AND CANCELMARK = 0 AND F_SCHEDUL.DOCTORID<>'-1'  UNION "
                            + " SELECT F_SCHEDUL.*,T_PATIENT_INFO.PATIENTNAME,''AS USERNAME  "
                            + " ,''AS ROLE "
                            + " FROM F_SCHEDUL,T_PATIENT_INFO "
                            + " WHERE T_PATIENT_INFO.DIAGNOSEID=F_SCHEDUL.DIAGNOSEID AND CANCELMARK = 0 AND F_SCHEDUL.DOCTORID='-1'"
                            + " ORDER BY  QUEUEORDER";
                // The query takes no parameters, so the overload without a parameter collection is
                // used. Doctor rows whose DOCTORID has no T_USERS match appear in neither half.
                this.data.ExecuteDataset(QueryString, ds, "F_SCHEDUL");
                return ds;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 取得要查询的病人信息
        /// </summary>
        /// <returns>患者信息</returns>
        public DataSet QueryPatientInfo(String PatientID)
        {
            try
            {
                string QueryString = "";
                // Only rows queued in the last three days, counted from the current time rather
                // than from midnight. For example, a call at 10:00 finds rows queued at or after
                // 10:00 three days earlier.
                DateTime date_Result = System.DateTime.Now.AddDays(-3);
                QueryParameterCollection qpc = new QueryParameterCollection(2);
                qpc.Add("@PatientID", PatientID);
                // The cut-off keeps its time of day, unlike the .Date binding used by the queue
                // queries. PatientID is compared with REGISTERID, not DIAGNOSEID.
                qpc.Add("@QUEUETIME", date_Result);
                DataSet ds = new DataSet();
                // '预约' rows are excluded. The second half covers office-level rows, which have no
                // user to join, so USERNAME is empty and ROLE is the literal '无'.
                QueryString = " SELECT F_SCHEDUL.QUEUEID,F_SCHEDUL.REGISTERID,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.BIRTHDAY "
                            + " ,T_OFFICE.OFFICE,F_SCHEDUL.SCHEDULTYPE,T_USERS.USERNAME,T_USERS.ROLE,F_SCHEDUL.EXAMINENAME,F_SCHEDUL.QUEUEORDER,F_SCHEDUL.QUEUESTATE "
                            + " FROM F_SCHEDUL,T_PATIENT_INFO,T_OFFICE,T_USERS "
                            + " WHERE F_SCHEDUL.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND T_OFFICE.OFFICEID=F_SCHEDUL.OFFICEID "
                            + " AND T_USERS.USERID=F_SCHEDUL.DOCTORID AND F_SCHEDUL.REGISTERID=@PATIENTID AND F_SCHEDUL.DOCTORID<>'-1' "
                            + " AND F_SCHEDUL.SCHEDULTYPE <>'预约' and QUEUETIME>=@QUEUETIME UNION "
                            +
                            " SELECT F_SCHEDUL.QUEUEID,F_SCHEDUL.REGISTERID,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.BIRTHDAY "
                            + " ,T_OFFICE.OFFICE,F_SCHEDUL.SCHEDULTYPE,''AS USERNAME,'无' AS ROLE,F_SCHEDUL.EXAMINENAME,F_SCHEDUL.QUEUEORDER,F_SCHEDUL.QUEUESTATE "
                            + " FROM F_SCHEDUL,T_PATIENT_INFO,T_OFFICE "
                            + " WHERE F_SCHEDUL.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND T_OFFICE.OFFICEID=F_SCHEDUL.OFFICEID "
                            + " AND F_SCHEDUL.DOCTORID='-1' AND F_SCHEDUL.REGISTERID=@PATIENTID  AND F_SCHEDUL.SCHEDULTYPE <>'预约' and QUEUETIME>=@QUEUETIME ";

                // Both halves require a T_OFFICE row for the office. There is no ORDER BY, so the
                // row order is whatever the database returns.
                this.data.ExecuteDataset(QueryString, qpc, ds, "F_SCHEDUL");
                return ds;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 取已挂号患者和科室
        /// </summary>
        /// <param name="officeid"></param>
        /// <returns></returns>
        public DataSet QueryOfficeAndPatient(String officeid)
        {

            try
            {
                string QueryString = "";
                DataSet ds = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection(1);
                qpc.Add("@officeid", officeid);
                // Reads registrations, not queue rows. A registration shows up here whether or not
                // it has been queued.
                QueryString = "SELECT T_REGISTER_INFO.REGISTERID,T_PATIENT_INFO.PATIENTNAME ,T_PATIENT_INFO.SEX"
                             + " FROM  T_REGISTER_INFO ,T_PATIENT_INFO WHERE  T_REGISTER_INFO.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID "
                             + " and  T_REGISTER_INFO.REGISTEROFFICEID=@officeid";
                // The result table is named T_REGISTER_INFO and holds only REGISTERID, PATIENTNAME
                // and SEX. A registration without a T_PATIENT_INFO row by DIAGNOSEID is dropped.
                this.data.ExecuteDataset(QueryString, qpc, ds, "T_REGISTER_INFO");
                return ds;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }


        }
        /// <summary>
        /// 取已挂号患者和科员
        /// </summary>
        /// <returns></returns>
        public DataSet QueryOfficeAndPatient()
        {

            try
            {
                string QueryString = "";
                DataSet ds = new DataSet();
                QueryString = "SELECT T_REGISTER_INFO.REGISTERID,T_PATIENT_INFO.PATIENTNAME ,T_PATIENT_INFO.SEX"
                             + " FROM  T_REGISTER_INFO ,T_PATIENT_INFO WHERE "
                             + " T_REGISTER_INFO.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID";
                // Same query as the office overload without the office filter. It covers every
                // registration of every office and date, with no date limit.
                this.data.ExecuteDataset(QueryString, ds, "T_REGISTER_INFO");
                return ds;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// ///院办诊室使用情况统计用
        /// </summary>
        public DataSet QueryRegisterPatient(DateTime dt, bool mark)
        {
            try
            {
                string QueryString = "";
                QueryParameterCollection qpc;
                DataSet Ds = new DataSet();
                qpc = new QueryParameterCollection(1);
                // dt.Date makes the cut-off midnight of that day. Rows from that day and every
                // later date are counted.
                qpc.Add("@QueueDate", dt.Date);
                // mark adds EXAMINENAME, so there is one row per office and exam room; without
                // mark there is one row per office. Exactly one of the two branches always sets
                // QueryString.
                if (mark)
                {
                    QueryString = "SELECT distinct T_OFFICE.OFFICE,T_OFFICE.OFFICEID,F_SCHEDUL.EXAMINENAME FROM "
                                  + "F_SCHEDUL,T_OFFICE WHERE F_SCHEDUL.OFFICEID = T_OFFICE.OFFICEID "
                                  + "AND QUEUEDATE >= @QueueDate ORDER BY OFFICE,EXAMINENAME";
                }
                if (!mark)
                {
                    QueryString = "SELECT distinct T_OFFICE.OFFICE,T_OFFICE.OFFICEID FROM "
                             + "F_SCHEDUL,T_OFFICE WHERE F_SCHEDUL.OFFICEID = T_OFFICE.OFFICEID "
                             + "AND QUEUEDATE >= @QueueDate ORDER BY OFFICE";
                }
                // The result table is named "0", so callers must read it by index or by that name.
                this.data.ExecuteDataset(QueryString, qpc, Ds, "0");
                // DISTINCT turns queue rows into one line per office, or per office and room, that
                // has any queue row on or after the date. It is a list of offices in use, not a
                // count.
                return Ds;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        public DataSet QueryRegisterPatient(DateTime dt, string OfficeID)
        {
            try
            {
                string QueryString = "";
                QueryParameterCollection qpc;
                DataSet Ds = new DataSet();
                qpc = new QueryParameterCollection(2);
                qpc.Add("@QueueDate", dt.Date);
                qpc.Add("@OfficeID", OfficeID);
                // One row per distinct office, exam room and doctor with queue rows on or after
                // the date. Office-level rows drop out unless '-1' exists in T_USERS.
                QueryString = "SELECT distinct T_OFFICE.OFFICE,T_OFFICE.OFFICEID, T_USERS.EXAMINENAME,T_USERS.USERNAME,F_SCHEDUL.DOCTORID FROM "
                              + "F_SCHEDUL,T_OFFICE,T_USERS WHERE F_SCHEDUL.OFFICEID = T_OFFICE.OFFICEID AND T_USERS.USERID = F_SCHEDUL.DOCTORID "
                              + "AND QUEUEDATE >= @QueueDate AND T_OFFICE.OFFICEID = @OfficeID ORDER BY T_OFFICE.OFFICE";
                // EXAMINENAME here comes from T_USERS, the doctor's own room, not from the room
                // stored on the queue row as in the mark overload.
                this.data.ExecuteDataset(QueryString, qpc, Ds, "0");
                return Ds;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        #region 排队区

        /// <summary>
        /// 导入Schedul数据和队列数据用于插入数据库
        ///</summary>
        /// <returns></returns>
        public void QueueIn(DataSet entityData, int isUsedByClinicDoctor)
        {
            // One ScheculMaxDAO serves all rows. Each GetMaxNo call below passes the current time,
            // not the row's QUEUEDATE, so numbers are drawn for today.
            ScheculMaxDAO maxdao = new ScheculMaxDAO(this.data);
            int Maxqueueid;

            #region 获取队列号

            // Numbers are written into Tables[0], but the insert further down reads
            // Tables["F_SCHEDUL"]. The caller's DataSet must have F_SCHEDUL as its first table for
            // the stamped values to be the ones inserted.
            foreach (DataRow row in entityData.Tables[0].Rows)
            {
                // isUsedByClinicDoctor picks the numbering mode. 0 leaves the row unnumbered. 1
                // numbers it unless the triage setting is on. Any other value stores QUEUEID '0'
                // and QUEUEORDER 0.
                if (isUsedByClinicDoctor == 0)
                {
                    // An empty QUEUEID and a null QUEUEORDER mean the patient has no number yet
                    // and will be numbered later, for example by UpdateQUEUEID.
                    row["QUEUEID"] = "";
                    row["QUEUEORDER"] = DBNull.Value;
                }
                else if (isUsedByClinicDoctor == 1)
                {
                    //使用分诊台排队的模式
                    if ("1" == SystemInfo.SystemConfigs["是否启用分诊台排队"].DefaultValue)
                    {
                        row["QUEUEID"] = "";
                        row["QUEUEORDER"] = DBNull.Value;
                    }
                    else
                    {  //获取队列号
                        // OFFICEID is trimmed both in the row that gets stored and in the key
                        // passed to GetMaxNo, so padded ids share one number sequence.
                        row["OFFICEID"] = row["OFFICEID"].ToString().Trim();
                        // The next number comes from the '挂号' sequence for this office, doctor,
                        // work type and day. Every insert path below draws from the same sequence,
                        // except booked patients under the priority setting.
                        Maxqueueid = maxdao.GetMaxNo(row["OFFICEID"].ToString(),
                                             row["DOCTORID"].ToString().Trim(),
                                             "挂号", System.DateTime.Now, row["WORKTYPE"].ToString());
                        row["QUEUEID"] = Maxqueueid;
                        // QUEUEID is the number shown to the patient, and QUEUEORDER is the
                        // position used for calling. They start equal. The MovePosition methods
                        // later change only QUEUEORDER, so the shown number stays the same.
                        row["QUEUEORDER"] = Maxqueueid;
                    }
                }
                else
                {
                    // GetweitP_sql excludes only empty QUEUEIDs, so it counts a QUEUEID of '0' as
                    // a taken number while the row is waiting or being called.
                    row["QUEUEID"] = "0";
                    row["QUEUEORDER"] = 0;
                }

                //排号后记录医生看诊数
                ArranageRecordDAO UserStoppageDAO = new ArranageRecordDAO(this.data);
                // The lookup key is office, doctor, work type and today's date in this list order.
                // A new ArranageRecordDAO and key list are built for each row.
                ArrayList altemp = new ArrayList();
                altemp.Add(row["OFFICEID"].ToString());
                altemp.Add(row["DOCTORID"].ToString());
                altemp.Add(row["WORKTYPE"].ToString());
                altemp.Add(System.DateTime.Now.Date);
                DataSet ds = new DataSet();
                // In mode 1 OFFICEID has just been trimmed, so the lookup uses the trimmed id. In
                // the other modes it uses the row value as passed.
                ds = UserStoppageDAO.FindByPrimaryKey(altemp);
                // The doctor's visit count is recorded only when an arrangement row exists for
                // this office, doctor, work type and today. Office-level queues ('-1') are never
                // counted. This runs once per row, whatever the numbering mode.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (row["DOCTORID"].ToString() != "-1")
                    {
                        UserStoppageDAO.RecordUserArranage(row["OFFICEID"].ToString(), row["DOCTORID"].ToString(), row["WORKTYPE"].ToString(), System.DateTime.Now.Date);
                    }
                }
            }

            #endregion

            #region 执行队列

            // All numbering and visit counting finish before the first insert. If an insert fails,
            // the counts already recorded for earlier rows are not undone here.
            try
            {
                SqlStruct sql = new SqlStruct();
                // The same twenty columns as insertEntity in another order. The values are read
                // from each row after the numbering above has set QUEUEID and QUEUEORDER.
                sql.SqlString = "INSERT INTO F_SCHEDUL (CALLDOCTORID,CALLFINISH,CALLTIME,DOCTORID,EXAMINENAME,OFFICEID,OPERATORID,PRIORITY,QUEUEDATE,QUEUEID,QUEUEORDER,QUEUESTATE,QUEUETIME,REGISTERCLASS,REGISTERID,SCHEDULTYPE,DIAGNOSEID,COORDINATORID,CANCELMARK,WORKTYPE) values (@CALLDOCTORID,@CALLFINISH,@CALLTIME,@DOCTORID,@EXAMINENAME,@OFFICEID,@OPERATORID,@PRIORITY,@QUEUEDATE,@QUEUEID, @QUEUEORDER,@QUEUESTATE,@QUEUETIME,@REGISTERCLASS,@REGISTERID,@SCHEDULTYPE,@DIAGNOSEID,@COORDINATORID,@CANCELMARK,@WORKTYPE)";
                sql.ParamFields = new ParamField[] {
					new ParamField("@CALLDOCTORID","CALLDOCTORID"),
					new ParamField("@CALLFINISH","CALLFINISH"),
					new ParamField("@CALLTIME","CALLTIME"),
					new ParamField("@DOCTORID","DOCTORID"),
					new ParamField("@EXAMINENAME","EXAMINENAME"),
					new ParamField("@OFFICEID","OFFICEID"),
					new ParamField("@OPERATORID","OPERATORID"),
					new ParamField("@PRIORITY","PRIORITY"),
					new ParamField("@QUEUEDATE","QUEUEDATE"),
					new ParamField("@QUEUEID","QUEUEID"),
					new ParamField("@QUEUEORDER","QUEUEORDER"),
					new ParamField("@QUEUESTATE","QUEUESTATE"),
					new ParamField("@QUEUETIME","QUEUETIME"),
					new ParamField("@REGISTERCLASS","REGISTERCLASS"),
					new ParamField("@REGISTERID","REGISTERID"),
					new ParamField("@SCHEDULTYPE","SCHEDULTYPE"),
					new ParamField("@DIAGNOSEID","DIAGNOSEID"),
					new ParamField("@COORDINATORID","COORDINATORID"),
					new ParamField("@CANCELMARK","CANCELMARK"),
					new ParamField("@WORKTYPE","WORKTYPE")
				};

                foreach (DataRow row in entityData.Tables["F_SCHEDUL"].Rows)						 //插入到F_SCHEDUL表中						 
                {
                    // Rows are inserted one by one. A failure stops the loop, so earlier rows stay
                    // inserted and later ones are not written.
                    this.data.ExecuteNonQuery(row, sql);
                }

            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }

            #endregion

        }

        /// <summary>
        /// 挂号、预约挂号患者加入队列
        /// </summary>
        /// <param name="entityData"></param>
        public void QueueIn(DataSet entityData)
        {
            // The single-argument form runs mode 1, which numbers rows from the '挂号' sequence
            // unless the triage setting is "1".
            QueueIn(entityData, 1);
        }

        /// <summary>
        /// /插入特殊排队
        /// </summary>
        /// <param name="entityData"></param>
        public void QueueInSpecial(DataSet entityData)
        {
            // Numbering follows mode 1 of QueueIn, with no mode argument. The difference is in the
            // arrangement step below, which calls UpdateExpertSpecialNum instead of
            // RecordUserArranage.
            ScheculMaxDAO maxdao = new ScheculMaxDAO(this.data);
            int Maxqueueid;
            foreach (DataRow row in entityData.Tables[0].Rows)
            {
                // With the triage setting "1", the row is stored without a number, as in QueueIn,
                // and is numbered later.
                if ("1" == SystemInfo.SystemConfigs["是否启用分诊台排队"].DefaultValue)
                {
                    row["QUEUEID"] = "";
                    row["QUEUEORDER"] = DBNull.Value;
                }
                else
                {
                    row["OFFICEID"] = row["OFFICEID"].ToString().Trim();
                    Maxqueueid = maxdao.GetMaxNo(row["OFFICEID"].ToString(),
                                         row["DOCTORID"].ToString().Trim(),
                                         "挂号", System.DateTime.Now, row["WORKTYPE"].ToString());
                    row["QUEUEID"] = Maxqueueid;
                    row["QUEUEORDER"] = Maxqueueid;
                }
                // As in QueueIn, the arrangement lookup runs for every row whether or not a number
                // was drawn, and office-level rows ('-1') are skipped.
                ArranageRecordDAO UserStoppageDAO = new ArranageRecordDAO(this.data);
                ArrayList altemp = new ArrayList();
                altemp.Add(row["OFFICEID"].ToString());
                altemp.Add(row["DOCTORID"].ToString());
                altemp.Add(row["WORKTYPE"].ToString());
                altemp.Add(System.DateTime.Now.Date);
                DataSet ds = new DataSet();
                ds = UserStoppageDAO.FindByPrimaryKey(altemp);
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (row["DOCTORID"].ToString() != "-1")
                    {
                        UserStoppageDAO.UpdateExpertSpecialNum(row["OFFICEID"].ToString(), row["DOCTORID"].ToString(), row["WORKTYPE"].ToString(), System.DateTime.Now.Date);
                    }
                }
            }
            try
            {
                SqlStruct sql = new SqlStruct();
                // The verbatim string carries line breaks and indentation into the SQL text. These
                // are whitespace to the database and do not change the statement.
                sql.SqlString = @"INSERT INTO F_SCHEDUL (COORDINATORID,CALLDOCTORID,CALLFINISH,CALLTIME,DOCTORID,EXAMINENAME,OFFICEID,OPERATORID,PRIORITY,
    QUEUEDATE,QUEUEID,QUEUEORDER,QUEUESTATE,QUEUETIME,REGISTERCLASS,REGISTERID,SCHEDULTYPE,DIAGNOSEID,CANCELMARK,WORKTYPE) 
    values (@COORDINATORID,@CALLDOCTORID,@CALLFINISH,@CALLTIME,@DOCTORID,@EXAMINENAME,@OFFICEID,@OPERATORID,@PRIORITY,@QUEUEDATE,@QUEUEID,@QUEUEORDER,
    @QUEUESTATE,@QUEUETIME,@REGISTERCLASS,@REGISTERID,@SCHEDULTYPE,@DIAGNOSEID,@CANCELMARK,@WORKTYPE)";
                sql.ParamFields = new ParamField[] {
					new ParamField("@COORDINATORID","COORDINATORID"),
					new ParamField("@CALLDOCTORID","CALLDOCTORID"),
					new ParamField("@CALLFINISH","CALLFINISH"),
					new ParamField("@CALLTIME","CALLTIME"),
					new ParamField("@DOCTORID","DOCTORID"),
					new ParamField("@EXAMINENAME","EXAMINENAME"),
					new ParamField("@OFFICEID","OFFICEID"),
					new ParamField("@OPERATORID","OPERATORID"),
					new ParamField("@PRIORITY","PRIORITY"),
					new ParamField("@QUEUEDATE","QUEUEDATE"),
					new ParamField("@QUEUEID","QUEUEID"),
					new ParamField("@QUEUEORDER","QUEUEORDER"),
					new ParamField("@QUEUESTATE","QUEUESTATE"),
					new ParamField("@QUEUETIME","QUEUETIME"),
					new ParamField("@REGISTERCLASS","REGISTERCLASS"),
					new ParamField("@REGISTERID","REGISTERID"),
					new ParamField("@SCHEDULTYPE","SCHEDULTYPE"),
					new ParamField("@DIAGNOSEID","DIAGNOSEID"),
					new ParamField("@CANCELMARK","CANCELMARK"),
					new ParamField("@WORKTYPE","WORKTYPE")
				};
                foreach (DataRow row in entityData.Tables["F_SCHEDUL"].Rows)						 //插入到F_SCHEDUL表中						 
                {
                    this.data.ExecuteNonQuery(row, sql);
                }
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 导入schedul数据
        /// </summary>
        /// <param name="entityData"></param>
        /// <param name="isBespeak">是否是预约</param>
        public void QueueIn(DataSet entityData, bool isBespeak)
        {
            // Numbering depends on two settings. The triage setting first decides whether any
            // number is drawn. For booked patients, the priority setting then picks the '挂号' or
            // the '预约' sequence.
            ScheculMaxDAO maxdao = new ScheculMaxDAO(this.data);
            int Maxqueueid;

            #region 获取队列号

            // As in the other QueueIn, numbers go into Tables[0] while the insert reads
            // Tables["F_SCHEDUL"], so these must be the same table.
            foreach (DataRow row in entityData.Tables[0].Rows)
            {
                if ("1" == SystemInfo.SystemConfigs["是否启用分诊台排队"].DefaultValue)
                {
                    row["QUEUEID"] = "";
                    row["QUEUEORDER"] = DBNull.Value;
                }
                else
                {

                    if (isBespeak)
                    {
                        // A value of exactly "0" puts booked patients into the ordinary '挂号'
                        // sequence with plain numbers. Any other value gives them the separate
                        // '预约' sequence.
                        if ("0" == SystemInfo.SystemConfigs["预约患者是否在分诊台优先排队"].DefaultValue)
                        {
                            row["OFFICEID"] = row["OFFICEID"].ToString().Trim();
                            Maxqueueid = maxdao.GetMaxNo(row["OFFICEID"].ToString(),
                                                 row["DOCTORID"].ToString().Trim(),
                                                 "挂号", System.DateTime.Now, row["WORKTYPE"].ToString());
                            row["QUEUEID"] = Maxqueueid;
                            row["QUEUEORDER"] = Maxqueueid;
                        }
                        else
                        {
                            row["OFFICEID"] = row["OFFICEID"].ToString().Trim();
                            Maxqueueid = maxdao.GetMaxNo(row["OFFICEID"].ToString(),
                                                 row["DOCTORID"].ToString().Trim(),
                                                 "预约", System.DateTime.Now, row["WORKTYPE"].ToString());
                            // The display number gets a '预约' prefix, for example '预约3'. QUEUEORDER
                            // keeps the bare number from the separate sequence, so a booked and a
                            // registered patient can share the same QUEUEORDER value.
                            row["QUEUEID"] = "预约" + Maxqueueid;
                            row["QUEUEORDER"] = Maxqueueid;
                        }
                    }
                    else
                    {

                        // Registered patients always draw from the '挂号' sequence, so their QUEUEID
                        // and QUEUEORDER are the same plain number.
                        row["OFFICEID"] = row["OFFICEID"].ToString().Trim();
                        Maxqueueid = maxdao.GetMaxNo(row["OFFICEID"].ToString(),
                                             row["DOCTORID"].ToString().Trim(),
                                             "挂号", System.DateTime.Now, row["WORKTYPE"].ToString());
                        row["QUEUEID"] = Maxqueueid;
                        row["QUEUEORDER"] = Maxqueueid;
                    }
                }
                // Booked patients do not add to the doctor's visit count at this point; only
                // registered patients are recorded.
                if (!isBespeak)
                {
                    //排号后记录医生看诊数
                    ArranageRecordDAO UserStoppageDAO = new ArranageRecordDAO(this.data);
                    ArrayList altemp = new ArrayList();
                    altemp.Add(row["OFFICEID"].ToString());
                    altemp.Add(row["DOCTORID"].ToString());
                    altemp.Add(row["WORKTYPE"].ToString());
                    altemp.Add(System.DateTime.Now.Date);
                    DataSet ds = new DataSet();
                    ds = UserStoppageDAO.FindByPrimaryKey(altemp);
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        if (row["DOCTORID"].ToString() != "-1")
                        {
                            UserStoppageDAO.RecordUserArranage(row["OFFICEID"].ToString(), row["DOCTORID"].ToString(), row["WORKTYPE"].ToString(), System.DateTime.Now.Date);
                        }
                    }
                }
            }

            #endregion

            #region 执行队列

            // Inserts start only after every row has been numbered. A failed insert leaves behind
            // the visit counts already recorded for registered patients.
            try
            {
                SqlStruct sql = new SqlStruct();
                sql.SqlString = @"INSERT INTO F_SCHEDUL (COORDINATORID,CALLDOCTORID,CALLFINISH,CALLTIME,DOCTORID,EXAMINENAME,OFFICEID,OPERATORID,
        PRIORITY,QUEUEDATE,QUEUEID,QUEUEORDER,QUEUESTATE,QUEUETIME,REGISTERCLASS,REGISTERID,SCHEDULTYPE,DIAGNOSEID,CANCELMARK,WORKTYPE) 
        values (@COORDINATORID,@CALLDOCTORID,@CALLFINISH,@CALLTIME,@DOCTORID,@EXAMINENAME,@OFFICEID,@OPERATORID,@PRIORITY,@QUEUEDATE,@QUEUEID,@QUEUEORDER,
        @QUEUESTATE,@QUEUETIME,@REGISTERCLASS,@REGISTERID,@SCHEDULTYPE,@DIAGNOSEID,@CANCELMARK,@WORKTYPE)";
                sql.ParamFields = new ParamField[] {
					new ParamField("@COORDINATORID","COORDINATORID"),
					new ParamField("@CALLDOCTORID","CALLDOCTORID"),
					new ParamField("@CALLFINISH","CALLFINISH"),
					new ParamField("@CALLTIME","CALLTIME"),
					new ParamField("@DOCTORID","DOCTORID"),
					new ParamField("@EXAMINENAME","EXAMINENAME"),
					new ParamField("@OFFICEID","OFFICEID"),
					new ParamField("@OPERATORID","OPERATORID"),
					new ParamField("@PRIORITY","PRIORITY"),
					new ParamField("@QUEUEDATE","QUEUEDATE"),
					new ParamField("@QUEUEID","QUEUEID"),
					new ParamField("@QUEUEORDER","QUEUEORDER"),
					new ParamField("@QUEUESTATE","QUEUESTATE"),
					new ParamField("@QUEUETIME","QUEUETIME"),
					new ParamField("@REGISTERCLASS","REGISTERCLASS"),
					new ParamField("@REGISTERID","REGISTERID"),
					new ParamField("@SCHEDULTYPE","SCHEDULTYPE"),
					new ParamField("@DIAGNOSEID","DIAGNOSEID"),
					new ParamField("@CANCELMARK","CANCELMARK"),
					new ParamField("@WORKTYPE","WORKTYPE")
				};
                foreach (DataRow row in entityData.Tables["F_SCHEDUL"].Rows)						 //插入到F_SCHEDUL表中						 
                {
                    this.data.ExecuteNonQuery(row, sql);
                }

            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            #endregion
        }

        /// <summary>
        /// 呼叫下一个
        /// </summary>
        /// <param name="OfficeID"></param>
        /// <param name="CallDoctorID"></param>
        public DataSet CallNext(String OfficeID, String QueueDoctorID, String CallDoctorID, DateTime date)
        {
            // The three statements run as separate commands in a fixed order: finish the caller's
            // current patients, mark the next one '诊疗', then read back what the caller now holds.
            // CURRENT TIMESTAMP and FETCH FIRST 1 ROWS ONLY are written in a SQL dialect the
            // database must accept.
            try
            {
                // This step must run before the call step. Otherwise the patient just called would
                // match this filter and be marked '完成' immediately. It matches QUEUEDATE >= date,
                // so rows from later dates held by this caller are finished too.
                string cmdString = " UPDATE F_SCHEDUL SET QUEUESTATE='完成' ,CALLFINISH=CURRENT TIMESTAMP  "
                                 + "WHERE OFFICEID=@OFFICEID AND CALLDOCTORID=@CALLDOCTORID AND QUEUEDATE>=@QUEUEDATE ";
                // One parameter set is shared by all three statements, so @DOCTORID is bound even
                // where a statement does not use it.
                QueryParameterCollection qpc = new QueryParameterCollection(4);
                qpc.Add("@OFFICEID", OfficeID);
                qpc.Add("@CALLDOCTORID", CallDoctorID);
                qpc.Add("@QUEUEDATE", date.Date);
                qpc.Add("@DOCTORID", QueueDoctorID);
                int c = data.ExecuteNonQuery(cmdString, qpc);

                // The earliest waiting patient by QUEUEORDER, on exactly this date, is picked. The
                // outer update matches on REGISTERID alone, so every F_SCHEDUL row carrying that
                // register id takes the new state.
                cmdString = " UPDATE F_SCHEDUL SET CALLDOCTORID=@CALLDOCTORID , QUEUESTATE='诊疗'  , CALLTIME=CURRENT TIMESTAMP  "
                          + " WHERE  REGISTERID =  "
                          + " (  SELECT REGISTERID FROM F_SCHEDUL"
                          + "  WHERE OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND QUEUESTATE='等待'  AND QUEUEDATE=@QUEUEDATE"
                          + "  ORDER BY QUEUEORDER  FETCH FIRST 1 ROWS ONLY  ) ";
                // For example, with waiting rows at QUEUEORDER 4, 5 and 7 for this doctor and
                // date, the row at 4 is called. If nobody is waiting, the subquery is empty and
                // nothing changes.
                c = data.ExecuteNonQuery(cmdString, qpc);

                // The first statement has already set the caller's earlier patients to '完成', so
                // rows still in '诊疗' for this caller and date are normally only the ones just
                // called.
                cmdString = " SELECT *  FROM F_SCHEDUL  WHERE CALLDOCTORID=@CALLDOCTORID AND QUEUESTATE='诊疗'  AND QUEUEDATE=@QUEUEDATE  ";
                // The result may be empty when nobody was waiting, or hold more than one row when
                // the called patient has several rows with that REGISTERID on the date.
                return data.ExecuteDataset(cmdString, qpc, "F_SCHEDUL");
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }

        }

        /// <summary>
        /// 上移排队注册号
        /// </summary>
        /// <param name="registerid"></param>
        public int MovePositionUp(string registerid, DateTime dt, string Priority)
        {
            // Swaps this patient with the patient one position earlier in the same office, doctor
            // and date. The neighbour is found by QUEUEORDER alone, in any QUEUESTATE.
            try
            {
                string QueryString = "";
                DataSet ds = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection(6);
                qpc.Add("@REGISTERID", registerid);
                qpc.Add("@QUEUEDATE", dt.Date);
                qpc.Add("@Priority", Priority);
                QueryString = "SELECT OFFICEID,DOCTORID,QUEUESTATE,QUEUEORDER FROM F_SCHEDUL WHERE REGISTERID=@REGISTERID AND QUEUEDATE=@QUEUEDATE";
                // The result table is named T_REGISTER_INFO although it is read from F_SCHEDUL;
                // only Tables[0] is used below.
                ds = this.data.ExecuteDataset(QueryString, qpc, ds, "T_REGISTER_INFO");
                // When the patient has more than one row on the date, only the first row returned
                // decides the order, office and doctor used.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // This cast requires QUEUEORDER to be a non-null integer. Unnumbered patients
                    // (null order) throw here and surface as LogonException.
                    Int32 pOrderNO = (Int32)ds.Tables[0].Rows[0]["QUEUEORDER"];
                    string OfficeID = ds.Tables[0].Rows[0]["OFFICEID"].ToString();
                    string DoctorID = ds.Tables[0].Rows[0]["DOCTORID"].ToString();
                    qpc.Add("@QUEUEORDER", pOrderNO);
                    qpc.Add("@OFFICEID", OfficeID);
                    qpc.Add("@DOCTORID", DoctorID);
                    //先更改当前排队患者前的一个患者的序号
                    QueryString = "update F_SCHEDUL SET queueorder = queueorder+1 WHERE QUEUEORDER= @QUEUEORDER-1 AND OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND QUEUEDATE=@QUEUEDATE";
                    int result = this.data.ExecuteNonQuery(QueryString, qpc);
                    // Return values: -1 when the patient has no row on the date, 0 when there is
                    // no neighbour to swap with, otherwise the number of neighbour rows that were
                    // shifted.
                    if (result == 0)
                    {
                        return 0;
                    }
                    else
                    {
                        // Keyed by REGISTERID only, with no date filter, so all of this patient's
                        // rows shift by one.
                        QueryString = " update F_SCHEDUL set queueorder =queueorder-1, Priority = @Priority where REGISTERID=@REGISTERID";
                        // @Priority is written onto this patient's rows together with the move, so
                        // every move also records the priority text the caller passed.
                        this.data.ExecuteNonQuery(QueryString, qpc);
                        return result;
                    }
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 下移排队注册号
        /// </summary>
        /// <param name="registerid"></param>
        public int MovePositionDown(string registerid, DateTime dt, string Priority)
        {
            // The mirror of MovePositionUp: swaps with the patient one position later, with the
            // same return values of -1, 0 or the neighbour count.
            try
            {
                string QueryString = "";
                DataSet ds = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection(5);
                qpc.Add("@REGISTERID", registerid);
                qpc.Add("@QUEUEDATE", dt.Date);
                qpc.Add("@Priority", Priority);
                QueryString = "SELECT OFFICEID,DOCTORID,QUEUESTATE,QUEUEORDER FROM F_SCHEDUL WHERE REGISTERID=@REGISTERID AND QUEUEDATE=@QUEUEDATE";
                ds = this.data.ExecuteDataset(QueryString, qpc, ds, "T_REGISTER_INFO");
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // As in MovePositionUp, a null QUEUEORDER makes this cast throw, and the error
                    // comes back wrapped as LogonException.
                    Int32 pOrderNO = (Int32)ds.Tables[0].Rows[0]["QUEUEORDER"];
                    string OfficeID = ds.Tables[0].Rows[0]["OFFICEID"].ToString();
                    string DoctorID = ds.Tables[0].Rows[0]["DOCTORID"].ToString();
                    qpc.Add("@QUEUEORDER", pOrderNO);
                    qpc.Add("@OFFICEID", OfficeID);
                    qpc.Add("@DOCTORID", DoctorID);
                    //依照路径判断在诊室后显示患者时，应当先更改下一个患者的序号，故后续患者的序号不需改变。
                    QueryString = "update F_SCHEDUL SET queueorder =queueorder-1 WHERE QUEUEORDER= @QUEUEORDER+1 AND OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND QUEUEDATE=@QUEUEDATE ";
                    int result = this.data.ExecuteNonQuery(QueryString, qpc);
                    if (result == 0)
                    {
                        return 0;
                    }
                    else
                    {
                        // The patient's rows are matched by REGISTERID with no date filter, as in
                        // MovePositionUp, so rows on other dates shift by one too.
                        QueryString = " update F_SCHEDUL set queueorder =queueorder+1, Priority = @Priority where REGISTERID=@REGISTERID";
                        this.data.ExecuteNonQuery(QueryString, qpc);
                        return result;
                    }
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        #endregion
        /// <summary>
        /// 按照科室编码取就诊总数
        /// </summary>
        /// <param name="Officeid"></param>
        /// <returns></returns>
        public int GetOfficeCount(String Officeid, DateTime dtime)
        {
            try
            {
                string QueryString = ""; ;
                DataSet ds = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection(2);
                // Counts every row for the office from dtime on, including cancelled rows and all
                // states. dtime keeps its time part here, unlike the queue queries that bind
                // .Date.
                QueryString = " SELECT COUNT(OFFICEID) AMOUNT FROM F_SCHEDUL WHERE OFFICEID=@OFFICEID "
                             + " AND QUEUEDATE>=@QUEUEDATE";
                qpc.Add("@OFFICEID", Officeid);
                qpc.Add("@QUEUEDATE", dtime);
                // No table name is given, so the result is read from Tables[0].
                ds = this.data.ExecuteDataset(QueryString, qpc, ds);
                // COUNT always yields exactly one row, so Rows[0] exists even for an office with
                // no rows, and AMOUNT is then 0.
                int ReturnVal = System.Convert.ToInt32(ds.Tables[0].Rows[0]["AMOUNT"]);
                return ReturnVal;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }

        }

        /// <summary>
        /// 取该病人的此科室的挂号记录
        /// </summary>
        /// <param name="Diagnoseid">病人挂号ID</param>
        /// <param name="officeid">科室</param>
        /// <returns>号表</returns>
        public DataSet FindPatientbyDiagnoseidAndOfficeid(string Diagnoseid, string officeid)
        {
            try
            {
                string SQLString = "";
                QueryParameterCollection qpc;
                DataSet dataset = new DataSet();
                // '挂号有效期限' is a number of days and must parse as an integer. For example, 3 on a
                // 10th gives 00:00 on the 7th as the earliest QUEUETIME.
                string a = SystemInfo.SystemConfigs["挂号有效期限"].DefaultValue;
                // A value that is not an integer makes Convert.ToInt32 throw, and the error comes
                // back wrapped in a plain Exception.
                int day = System.Convert.ToInt32(a);
                DateTime dateTime = System.DateTime.Today.AddDays(-day);
                // The inner join to T_USERS leaves out office-level rows unless '-1' exists as a
                // user.
                SQLString = " SELECT FS.*,TOF.OFFICE,TU.USERNAME,FS.QUEUETIME AS OPERATEDATE "
                            + " FROM F_SCHEDUL  FS,"
                            + "      T_OFFICE  TOF,"
                            + "      T_USERS  TU "
                            + "WHERE FS.DIAGNOSEID=@DIAGNOSEID and FS.OFFICEID=@OFFICEID AND FS.CANCELMARK=0 and FS.QUEUETIME>=@QUEUETIME "
                            + " AND FS.DOCTORID = TU.USERID AND FS.OFFICEID = TOF.OFFICEID ";
                qpc = new QueryParameterCollection(2);
                qpc.Add("@DIAGNOSEID", Diagnoseid);
                qpc.Add("@OFFICEID", officeid);
                qpc.Add("@QUEUETIME", dateTime);
                // Only non-cancelled rows in the validity window for this patient and office are
                // returned, with OPERATEDATE as a copy of QUEUETIME.
                this.data.ExecuteDataset(SQLString, qpc, dataset);
                return dataset;


            }
            catch (Exception err)
            {
                // Failures are wrapped in a plain Exception rather than LogonException.
                throw new Exception(err.Message, err);
            }
        }
        /// <summary>
        /// 取该病人的所有挂号记录
        /// </summary>
        /// <param name="Diagnoseid">病人挂号ID</param>
        /// <returns>号表</returns>
        public DataSet FindPatientbyDiagnoseidAndOfficeid(string Diagnoseid)
        {
            try
            {
                string SQLString = "";
                QueryParameterCollection qpc;
                DataSet dataset = new DataSet();
                // No date window and no office filter: every non-cancelled row for the patient in
                // any office. The same inner joins to T_USERS and T_OFFICE apply.
                SQLString = " SELECT FS.*,TOF.OFFICE,TU.USERNAME,FS.QUEUETIME AS OPERATEDATE "
                            + " FROM F_SCHEDUL  FS,"
                            + "      T_OFFICE  TOF,"
                            + "      T_USERS  TU "
                            + "WHERE FS.DIAGNOSEID=@DIAGNOSEID AND FS.CANCELMARK=0 "
                            + "  AND FS.DOCTORID = TU.USERID  AND FS.OFFICEID = TOF.OFFICEID ";
                qpc = new QueryParameterCollection(2);
                qpc.Add("@DIAGNOSEID", Diagnoseid);
                // No table name is passed, so callers read the result from Tables[0].
                this.data.ExecuteDataset(SQLString, qpc, dataset);
                return dataset;


            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err);
            }
        }
        /// <summary>
        /// 按科室编码查找本科指定医生的患者队列信息
        /// </summary>
        /// <param name="OfficeID">科室</param>
        /// <param name="dt">时间</param>
        /// <param name="DoctorID">医生</param>
        /// <returns>号表</returns>
        public DataSet ByOfficeQueryQueueDoctor(string OfficeID, DateTime dt, string DoctorID)
        {
            try
            {
                string QueryString = "";
                QueryParameterCollection qpc;
                DataSet ds = new DataSet();
                // One doctor's queue on or after the date, without '便民' rows, ordered by date and
                // then queue position.
                QueryString = " SELECT F_SCHEDUL.*,T_PATIENT_INFO.PATIENTNAME,T_USERS.USERNAME  "
                             + " ,T_USERS.ROLE "
                             + "FROM F_SCHEDUL,T_PATIENT_INFO,T_USERS "
                             + " WHERE T_PATIENT_INFO.DIAGNOSEID=F_SCHEDUL.DIAGNOSEID AND T_USERS.USERID=F_SCHEDUL.DOCTORID " +
                             " AND F_SCHEDUL.OFFICEID=@OFFICEID and  F_SCHEDUL.QUEUEDATE>=@dt AND F_SCHEDUL.DOCTORID<>'-1' AND CANCELMARK = 0 "
                             + " AND  F_SCHEDUL.DoctorID = @DoctorID AND F_SCHEDUL.SCHEDULTYPE<>'便民' "
                             + "ORDER BY QUEUEDATE,F_SCHEDUL.OFFICEID,F_SCHEDUL.DOCTORID,QUEUEORDER";
                qpc = new QueryParameterCollection(3);
                qpc.Add("@OFFICEID", OfficeID);
                qpc.Add("@dt", dt.Date);
                qpc.Add("@DoctorID", DoctorID);
                // Because the text requires DOCTORID<>'-1' as well as DOCTORID=@DoctorID, passing
                // '-1' as DoctorID returns an empty table.
                this.data.ExecuteDataset(QueryString, qpc, ds, "F_SCHEDUL");
                return ds;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 根据关键字更新数据，关键字可以是多个字段（用于关键字为组合字段的情况）
        /// </summary>
        /// <param name="keyValue">关键字</param>
        /// <param name="values">要修改的数据值</param>
        public void UpdatebyKey(string keyValue, Hashtable values)
        {
            // Each key of values is placed into the SQL text as a column name, and its value is
            // bound as a string parameter @P0, @P1 and so on. For example, {QUEUESTATE: '等待'}
            // gives "update F_SCHEDUL set QUEUESTATE = @P0 where COORDINATORID = @COORDINATORID".
            string commandString = "update F_SCHEDUL set ";
            QueryParameterCollection qpc = new QueryParameterCollection();
            int index = 0;
            foreach (DictionaryEntry item in values)
            {
                // Hashtable order is not fixed, but each column gets its own numbered parameter in
                // the same step, so the pairing of column and value holds in any order.
                string paramName = "@P" + index++;
                commandString += item.Key.ToString() + " = " + paramName + ",";
                // A null value throws here.
                qpc.Add(paramName, item.Value.ToString());
            }
            // An empty values table leaves no comma, so LastIndexOf returns -1 and Substring
            // throws.
            commandString = commandString.Substring(0, commandString.LastIndexOf(","));
            commandString += " where COORDINATORID = @COORDINATORID";
            // A null key becomes an empty string and is still bound.
            qpc.Add("@COORDINATORID", keyValue ?? "");
            // There is no try block, so errors reach the caller unwrapped. A key that matches no
            // row updates nothing and raises no error.
            data.ExecuteNonQuery(commandString, qpc);
        }

        #region  call实现变化
        public DataSet WhereCancelMark(string Coordinatorid)
        {
            try
            {
                string QueryString = string.Empty;
                DataSet ds = new DataSet();
                // This method and those below bind with the ':' prefix, while the rest of the
                // class uses '@'.
                QueryString = " SELECT FS.CANCELMARK,FS.PRIORITY "
                      + " FROM F_SCHEDUL  FS "
                      + " WHERE COORDINATORID =:COORDINATORID ";
                QueryParameterCollection qpc = new QueryParameterCollection(1);
                qpc.Add(":COORDINATORID", Coordinatorid);
                // Returns only CANCELMARK and PRIORITY for the one coordinator row, in a table
                // with no name given. Failures come back as a plain Exception.
                this.data.ExecuteDataset(QueryString, qpc, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Queue rows of clinical offices ('临床') attached to the operator, queued at or after
        /// ConfigDays. Exceptions pass through unwrapped.
        /// </summary>
        public DataSet FindAllOperateSchedul(string operatorID, DateTime ConfigDays)
        {
            string QueryString = string.Empty;
            DataSet ds = new DataSet();
            // The conditions joining T_USERS and T_PATIENT_INFO sit inside the EXISTS, so outer
            // rows without a matching user, patient or attached clinical office are dropped.
            // CANCELMARK is not filtered, so cancelled rows are included.
            QueryString = " SELECT F_SCHEDUL.*,T_PATIENT_INFO.PATIENTNAME,T_USERS.USERNAME  "
                        + " FROM F_SCHEDUL,T_PATIENT_INFO,T_USERS "
                        + " WHERE EXISTS "
                        + " (  SELECT *"
                        + " FROM T_OFFICE,T_OFFICEATTACH"
                        + " WHERE T_OFFICEATTACH.OFFICEID=T_OFFICE.OFFICEID AND OFFICETYPE='临床' "
                        + " AND T_OFFICEATTACH.OPERATORID=:OPERATORID "
                        + " AND F_SCHEDUL.OFFICEID=T_OFFICEATTACH.OFFICEID AND "
                        + " T_USERS.USERID=F_SCHEDUL.DOCTORID "
                        + " AND T_PATIENT_INFO.DIAGNOSEID=F_SCHEDUL.DIAGNOSEID "
                        + " ) "

                        + " AND QUEUETIME >= :CONFIGDAYS "

                        + " ORDER BY QUEUEDATE,USERNAME,QUEUEORDER,PATIENTNAME";
            QueryParameterCollection qpc = new QueryParameterCollection();
            qpc.Add(":OPERATORID", operatorID);
            // ConfigDays is bound with its time part, so the cut-off is that exact moment rather
            // than midnight.
            qpc.Add(":CONFIGDAYS", ConfigDays);
            this.data.ExecuteDataset(QueryString, qpc, ds);
            return ds;
        }

        /// <summary>
        /// Sets QUEUESTATE for one COORDINATORID to whatever text callState holds. No check is made
        /// against the states used elsewhere ('等待', '呼叫', '诊疗', '完成').
        /// </summary>
        public void Updatestate(string coordinatorid, string callState)
        {
            try
            {
                string cmdString = string.Empty;
                DataSet ds = new DataSet();
                cmdString = " SELECT * FROM F_SCHEDUL WHERE COORDINATORID=:COORDINATORID ";
                QueryParameterCollection qpc = new QueryParameterCollection(1);
                qpc.Add(":COORDINATORID", coordinatorid);
                this.data.ExecuteDataset(cmdString, qpc, ds);

                cmdString = " UPDATE F_SCHEDUL SET QUEUESTATE =:QUEUESTATE "
                         + " WHERE COORDINATORID =:COORDINATORID ";
                QueryParameterCollection qpc1 = new QueryParameterCollection(2);
                qpc1.Add(":QUEUESTATE", callState);
                qpc1.Add(":COORDINATORID", coordinatorid);
                // An unknown coordinatorid updates zero rows without error. The result of the
                // earlier select does not affect the update.
                this.data.ExecuteNonQuery(cmdString, qpc1);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 按日期查询患者信息
        /// </summary>
        /// <param name="starttime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        /// <param name="officeid">科室编码</param>
        /// <param name="doctorid">用户编码</param>
        /// <param name="contagion">传染性别</param>
        /// <param name="PagBegin">开始行</param>
        /// <param name="PagEnd">结束行</param>
        /// <param name="isSickness">需要病症情况</param>
        /// <returns>病人病症</returns>
        public DataSet GetQueryInformation(DateTime starttime, DateTime endtime, string officeid, string doctorid, string contagion, int PagBegin, int PagEnd, bool isSickness)
        {
            try
            {
                string QueryString = string.Empty;
                string VesWhere = "";
                string ContString = "";
                DataSet dataSet = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection(5);
                qpc.Add(":OFFICEID", officeid);
                qpc.Add(":STARTTIME", starttime);
                qpc.Add(":ENDTIME", endtime);

                // The paging wraps the distinct detail query twice. The inner select numbers the
                // rows by OPERATORTIME descending as rn, and the outer one keeps the rows whose
                // number falls in the requested range.
                QueryString = "select * from (select   REGISTERID,QUEUEORDER,PATIENTNAME,SEX,AGE,AGEUNIT,EMPLOYMENT,WORKUNIT,"
                    + "ADDRESS,TELEPHONE,SICKNESSNAME1,CONTAGION,OPERATORTIME,REGISTERCLASS,TRANCONCEIT,"
                    + "OFFICE,USERNAME, REEXAM,GETPDATE,rownumber() over(order by operatortime desc) as rn from ("
                    + "SELECT distinct FS.REGISTERID,FS.QUEUEORDER,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.AGEUNIT,TP.EMPLOYMENT,TP.WORKUNIT,"
                             + " TP.ADDRESS,TP.TELEPHONE,FD.SICKNESSNAME1,FD.CONTAGION,FD.OPERATORTIME,R.REGISTERCLASS,"
                             +
                             " TOF.OFFICE,TU.USERNAME,CASE MR.REEXAM WHEN 1 THEN '是' ELSE '否' END AS REEXAM,MR.GETPDATE,MR.TRANCONCEIT "
                             + " FROM F_SCHEDUL  FS "
                             + " LEFT JOIN F_DIAGNOSE  FD ON FS.COORDINATORID=FD.COORDINATORID "
                             + " LEFT JOIN CLINICBRIEFEMR MR ON MR.REGISTERID=FS.REGISTERID "
                             + " ,T_PATIENT_INFO  TP,"
                             + "      T_OFFICE  TOF,"
                             + "      T_USERS  TU,"
                             + "  T_REGISTER_INFO R "
                             + "WHERE FS.DIAGNOSEID=TP.DIAGNOSEID AND FS.OFFICEID=TOF.OFFICEID AND R.DOCTORID=TU.USERID  $2$ "
                             + " AND FS.OFFICEID=:OFFICEID $1$  AND R.REGISTERID=FS.REGISTERID AND R.DOCTORID=MR.VISITDOCTOR "
                             + " AND FS.QUEUETIME BETWEEN  :STARTTIME AND :ENDTIME AND FS.CANCELMARK=0 ";

                // $2$ is replaced with the doctor filter, or with nothing when doctorid is empty.
                if (doctorid != "")
                {
                    // The doctor filter compares the registration's doctor (R.DOCTORID), not the
                    // doctor on the queue row.
                    VesWhere = "AND R.DOCTORID=:DOCTORID";
                }
                else
                {
                    VesWhere = "";
                }

                QueryString = QueryString.Replace("$2$", VesWhere);

                // '全部' turns off the infectious-disease filter; any other value must match
                // FD.CONTAGION exactly.
                if (contagion == "全部")
                {
                    ContString = "";
                }
                else
                {
                    ContString = " AND FD.CONTAGION=:CONTAGION";
                    qpc.Add(":CONTAGION", contagion);
                }

                QueryString = QueryString.Replace("$1$", ContString);

                // Without isSickness, only rows with a diagnosis name are kept.
                if (!isSickness)

                    QueryString += " AND FD.SICKNESSNAME1 IS NOT NULL AND FD.SICKNESSNAME1 <> ''";
                // RN is numbered after DISTINCT, so each page counts distinct rows. BETWEEN
                // includes both ends.
                QueryString += ") as ta ) as tb where RN between @PagBegin and @PagEnd";

               
                // Bound even when the doctor filter was not added.
                qpc.Add(":DOCTORID", doctorid);
                // For example, PagBegin 1 and PagEnd 20 return the twenty newest distinct rows by
                // OPERATORTIME, and 21 and 40 return the next twenty.
                qpc.Add("@PagBegin", PagBegin);
                qpc.Add("@PagEnd", PagEnd);
                // The count uses its own parameter collection so that its binding does not depend
                // on which placeholders were filled in the detail text.
                QueryParameterCollection qpc1 = new QueryParameterCollection();
                // The count query repeats the detail filters but appends them at the end instead
                // of through the placeholders, which are blanked. Any filter change must be made
                // in both places, or the count and the pages will disagree.
                string countString =
"select count(*) as num from (SELECT distinct FS.REGISTERID,FS.QUEUEORDER,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.AGEUNIT,TP.EMPLOYMENT,TP.WORKUNIT,"
+ " TP.ADDRESS,TP.TELEPHONE,FD.SICKNESSNAME1,FD.CONTAGION,FD.OPERATORTIME,"
+ " TOF.OFFICE,TU.USERNAME,CASE MR.REEXAM WHEN 1 THEN '是' ELSE '否' END AS REEXAM,MR.GETPDATE"
+ " FROM F_SCHEDUL  FS "
+ " LEFT JOIN F_DIAGNOSE  FD ON FS.COORDINATORID=FD.COORDINATORID "
+ " LEFT JOIN CLINICBRIEFEMR MR ON MR.REGISTERID=FS.REGISTERID "
+ " ,T_PATIENT_INFO  TP,"
+ "      T_OFFICE  TOF,"
+ "      T_USERS  TU,"
+ "  T_REGISTER_INFO R "
+ "WHERE FS.DIAGNOSEID=TP.DIAGNOSEID AND FS.OFFICEID=TOF.OFFICEID AND R.DOCTORID=TU.USERID  $2$ "
+ " AND FS.OFFICEID=:OFFICEID $1$  AND R.REGISTERID=FS.REGISTERID AND R.DOCTORID=MR.VISITDOCTOR "
+ " AND FS.QUEUETIME BETWEEN  :STARTTIME AND :ENDTIME AND FS.CANCELMARK=0 ";
                // Filters here are appended to the end of the WHERE instead of at the
                // placeholders. Since every condition is joined by AND, where they appear does not
                // change which rows match.
                if (!string.IsNullOrEmpty(doctorid))
                    countString += " AND R.DOCTORID=:DOCTORID ";
                countString = countString.Replace("$2$", " ");
                if (!contagion.Equals("全部"))

                    countString += " AND FD.CONTAGION=:CONTAGION";

                countString = countString.Replace("$1$", " ");
                if (!isSickness)

                    countString += " AND FD.SICKNESSNAME1 IS NOT NULL  AND FD.SICKNESSNAME1 <> ''";
                countString += ") as tb ";
                qpc1.Add(":OFFICEID", officeid);
                qpc1.Add(":STARTTIME", starttime);
                qpc1.Add(":ENDTIME", endtime);
                // :CONTAGION and :DOCTORID are bound for the count whether or not its text uses
                // them.
                qpc1.Add(":CONTAGION", contagion);
                qpc1.Add(":DOCTORID", doctorid);

                // The returned DataSet holds two tables. "detail" holds the page rows, and "count"
                // holds one row whose num column is the total for the same filters.
                data.ExecuteDataset(QueryString, qpc, dataSet, "detail");
                data.ExecuteDataset(countString, qpc1, dataSet, "count");
                return dataSet;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 急诊统计的分页
        /// </summary>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="officeid"></param>
        /// <param name="doctorid"></param>
        /// <param name="contagion"></param>
        /// <param name="PagBegin"></param>
        /// <param name="PageEnd"></param>
        /// <returns></returns>
        public DataSet GetQueryInformationEm(DateTime starttime, DateTime endtime, string officeid, string doctorid, string BESPEAKMODE, string contagion, int PagBegin, int PageEnd, bool isBalacned, bool isSickness)
        {
            // Unlike GetQueryInformation, every join is a LEFT JOIN and the doctor filter is on
            // FS.DOCTORID. Rows are numbered by QUEUETIME descending, and only rows with PRIORITY
            // '急诊' are kept.
            string QueryString = @" select * from (select REGISTERID,QUEUEORDER,PATIENTNAME,SEX,AGE,AGEUNIT,EMPLOYMENT,WORKUNIT,
                         ADDRESS,TELEPHONE,SICKNESSNAME1,CONTAGION,OPERATORTIME,REGISTERCLASS,TRANCONCEIT,  
                         OFFICE,USERNAME,REEXAM,GETPDATE,BALANCESTATE,rownumber() over(order by QUEUETIME desc) as rn
                         from (SELECT distinct FS.REGISTERID,FS.QUEUEORDER,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.AGEUNIT,TP.EMPLOYMENT,TP.WORKUNIT,
                         TP.ADDRESS,TP.TELEPHONE,FD.SICKNESSNAME1,FD.CONTAGION,FD.OPERATORTIME,R.REGISTERCLASS,  
                         TOF.OFFICE,TU.USERNAME,CASE MR.REEXAM WHEN 1 THEN '是' ELSE '否' END AS REEXAM,MR.GETPDATE,R.BALANCESTATE,FS.QUEUETIME,MR.TRANCONCEIT
                         FROM F_SCHEDUL  FS 
                         LEFT JOIN F_DIAGNOSE  FD ON FS.COORDINATORID=FD.COORDINATORID  
                         LEFT JOIN CLINICBRIEFEMR MR ON MR.REGISTERID=FS.REGISTERID  
                         left join T_PATIENT_INFO  TP on FS.DIAGNOSEID=TP.DIAGNOSEID
                         left join T_OFFICE  TOF on FS.OFFICEID=TOF.OFFICEID 
                         left join T_REGISTER_INFO R on  R.REGISTERID=FS.REGISTERID and R.DOCTORID=MR.VISITDOCTOR 
                         left join T_USERS  TU on FS.DOCTORID=TU.USERID
                         left join T_BESPEAK_REGISTER BE ON FS.DIAGNOSEID = BE.DIAGNOSEID 
                         WHERE  FS.OFFICEID=@OFFICEID
                         AND FS.QUEUETIME BETWEEN  @STARTTIME  AND @ENDTIME
                         AND FS.CANCELMARK=0 AND FS.PRIORITY = '急诊'";
              if (!string.IsNullOrEmpty(doctorid)) QueryString += " AND FS.DOCTORID =@DOCTORID";
              // The join to T_BESPEAK_REGISTER is by DIAGNOSEID. A patient with several bookings
              // can give several joined rows, which DISTINCT folds only when all selected columns
              // match.
              if (!string.IsNullOrEmpty(BESPEAKMODE)) QueryString += " AND BE.BESPEAKMODE = @BESPEAKMODE";
              // contagion must not be null, because .Equals is called on it while the query text
              // is built, before the try block.
              if (!contagion.Equals("全部")) QueryString += " AND FD.CONTAGION=@CONTAGION";
              // isBalacned false keeps only registrations with no BALANCESTATE. true applies no
              // filter on balance state.
              if (!isBalacned) QueryString += " AND  R.BALANCESTATE is null";
              if (!isSickness)
                  QueryString += " AND FD.SICKNESSNAME1 IS NOT NULL ";
              // PagBegin and PageEnd are inclusive row numbers. For example, 21 and 40 give the
              // second page of twenty.
              QueryString += ")as ta ) as tb where RN between @PagBegin and @PagEnd";
              // Every optional parameter is bound even when its filter was not appended, so the
              // collection is the same for every combination of flags.
              QueryParameterCollection qpc = new QueryParameterCollection(5);
              qpc.Add("@OFFICEID", officeid);
              qpc.Add("@STARTTIME", starttime);
              qpc.Add("@ENDTIME", endtime);
              qpc.Add("@DOCTORID", doctorid);
              qpc.Add("@BESPEAKMODE", BESPEAKMODE);
              qpc.Add("@CONTAGION", contagion);
              qpc.Add("@PagBegin",PagBegin);
              qpc.Add("@PagEnd",PageEnd);
 
            // The count uses the same joins and appended filters as the detail text, wrapped in
            // count(*), so the "count" table holds one row with num.
            string countString =
               @" select count(*) as num from (SELECT distinct FS.REGISTERID,FS.QUEUEORDER,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.AGEUNIT,TP.EMPLOYMENT,TP.WORKUNIT,
                         TP.ADDRESS,TP.TELEPHONE,FD.SICKNESSNAME1,FD.CONTAGION,FD.OPERATORTIME,  
                         TOF.OFFICE,TU.USERNAME,CASE MR.REEXAM WHEN 1 THEN '是' ELSE '否' END AS REEXAM,MR.GETPDATE,R.BALANCESTATE
                         FROM F_SCHEDUL  FS 
                         LEFT JOIN F_DIAGNOSE  FD ON FS.COORDINATORID=FD.COORDINATORID  
                         LEFT JOIN CLINICBRIEFEMR MR ON MR.REGISTERID=FS.REGISTERID  
                         left join T_PATIENT_INFO  TP on FS.DIAGNOSEID=TP.DIAGNOSEID
                         left join T_OFFICE  TOF on FS.OFFICEID=TOF.OFFICEID 
                         left join T_REGISTER_INFO R on  R.REGISTERID=FS.REGISTERID and R.DOCTORID=MR.VISITDOCTOR 
                         left join T_USERS  TU on FS.DOCTORID=TU.USERID
                         left join T_BESPEAK_REGISTER BE ON FS.DIAGNOSEID = BE.DIAGNOSEID 
                         WHERE  FS.OFFICEID=@OFFICEID
                         AND FS.QUEUETIME BETWEEN  @STARTTIME  AND @ENDTIME
                         AND FS.CANCELMARK=0 AND FS.PRIORITY = '急诊'";
            if(!string.IsNullOrEmpty(doctorid)) countString+=" AND FS.DOCTORID =@DOCTORID";
            if (!string.IsNullOrEmpty(BESPEAKMODE)) countString += " AND BE.BESPEAKMODE = @BESPEAKMODE";
            if (!contagion.Equals("全部")) countString += " AND FD.CONTAGION=@CONTAGION";
            if (!isBalacned) countString += " AND R.BALANCESTATE is null ";
            if (!isSickness)
                countString += " AND FD.SICKNESSNAME1 IS NOT NULL ";
            countString += ") as tb ";
            QueryParameterCollection qpc1 = new QueryParameterCollection(5);
            qpc1.Add("@OFFICEID", officeid);
            qpc1.Add("@STARTTIME", starttime);
            qpc1.Add("@ENDTIME", endtime);
            qpc1.Add("@DOCTORID", doctorid);
            qpc1.Add("@BESPEAKMODE", BESPEAKMODE);
            qpc1.Add("@CONTAGION", contagion);
 
            DataSet ds = new DataSet();

            // Only the two executions are inside the try block. Errors while building the strings
            // reach the caller unwrapped.
            try
            {                
                data.ExecuteDataset(QueryString, qpc, ds, "detail");
                data.ExecuteDataset(countString, qpc1, ds, "count");
                return ds;
            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 取患者挂号记录根据注册号
        /// </summary>
        /// <param name="Register"></param>
        /// <param name="officeid"></param>
        /// <returns></returns>
        public DataSet FindPatientbyRegisterAndOfficeid(string Register, string officeid)
        {
            try
            {
                string SQLString = "";
                DataSet ds = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection(2);
                // An empty officeid searches every office. A null officeid is not equal to "", so
                // it adds the office filter with a null value.
                if (officeid != "")
                {
                    // SQLString first holds only the office filter, then is wrapped into the full
                    // query below.
                    SQLString = " and FS.OFFICEID=@OFFICEID ";
                    qpc.Add("@OFFICEID", officeid);
                }

                // The result has both FS.EXAMINENAME from FS.* and TU.EXAMINENAME, the room on the
                // doctor's user record. Rows whose doctor has no T_USERS entry are dropped.
                SQLString = ""
                          + " SELECT FS.*,TOF.OFFICE,TU.USERNAME,FS.QUEUETIME AS OPERATEDATE "
                          + " ,TU.EXAMINENAME "
                          + " FROM F_SCHEDUL FS,"
                          + "      T_OFFICE  TOF,"
                          + "T_USERS  TU "
                          + "WHERE FS.REGISTERID=@REGISTERID  AND FS.CANCELMARK=0  AND FS.DOCTORID = TU.USERID "
                          + " AND FS.OFFICEID = TOF.OFFICEID " + SQLString
                          + "";
                qpc.Add("@REGISTERID", Register);
                // No date window is applied, so every non-cancelled row for the register id is
                // returned in a table with no name given.
                this.data.ExecuteDataset(SQLString, qpc, ds);
                return ds;


            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err);
            }
        }

        /// <summary>
        /// /更新队列ID和排号
        /// </summary>
        /// <param name="entityData"></param>
        /// <param name="schedultype"></param>
        public DataSet UpdateQUEUEID(DataSet entityData, string schedultype)
        {
            // schedultype selects the GetMaxNo sequence, so '复诊' rows draw from their own sequence
            // and other values draw from the sequence with that name.
            ScheculMaxDAO maxdao = new ScheculMaxDAO(this.data);
            int Maxqueueid;

            #region 获取队列号

            // Numbers are written into Tables[0] and the update reads Tables["F_SCHEDUL"], so the
            // DataSet's first table must be F_SCHEDUL.
            foreach (DataRow row in entityData.Tables[0].Rows)
            {
                row["OFFICEID"] = row["OFFICEID"].ToString().Trim();
                Maxqueueid = maxdao.GetMaxNo(row["OFFICEID"].ToString(),
                                         row["DOCTORID"].ToString().Trim(),
                                         schedultype, System.DateTime.Now, row["WORKTYPE"].ToString());
                // For '复诊' the shown number is prefixed with '续诊', for example '续诊7'. QUEUEORDER
                // stays numeric so it sorts with the other patients.
                if (schedultype == "复诊")
                {
                    row.BeginEdit();
                    row["QUEUEID"] = "续诊" + Maxqueueid;
                    row["QUEUEORDER"] = Maxqueueid;
                    // Requeued patients go back to '等待' with no priority and a new queue time,
                    // whatever state they were in.
                    row["QUEUESTATE"] = "等待";
                    row["PRIORITY"] = "";
                    row["QUEUETIME"] = System.DateTime.Now;
                    row.EndEdit();
                }
                else
                {
                    // Apart from the QUEUEID prefix, both branches set the same values: a number
                    // as order, '等待', an empty priority and the current time.
                    row.BeginEdit();
                    row["QUEUEID"] = Maxqueueid;
                    row["QUEUEORDER"] = Maxqueueid;
                    row["QUEUETIME"] = System.DateTime.Now;
                    row["QUEUESTATE"] = "等待";
                    row["PRIORITY"] = "";
                    row.EndEdit();
                }
            }

            #endregion

            #region 执行队列

            try
            {
                SqlStruct sql = new SqlStruct();
                // The full row is written back, so every column in the row must hold the value
                // meant for storage, not only the queue fields.
                sql.SqlString = "UPDATE F_SCHEDUL SET CALLDOCTORID=@CALLDOCTORID,CALLFINISH=@CALLFINISH,CALLTIME=@CALLTIME,DIAGNOSEID=@DIAGNOSEID,DOCTORID=@DOCTORID, EXAMINENAME=@EXAMINENAME,OFFICEID=@OFFICEID,OPERATORID=@OPERATORID,PRIORITY=@PRIORITY,QUEUEDATE=@QUEUEDATE,QUEUEID=@QUEUEID,QUEUEORDER=@QUEUEORDER,QUEUESTATE=@QUEUESTATE,QUEUETIME=@QUEUETIME, REGISTERCLASS=@REGISTERCLASS,REGISTERID=@REGISTERID,SCHEDULTYPE=@SCHEDULTYPE,CANCELMARK=@CANCELMARK,WORKTYPE=@WORKTYPE WHERE COORDINATORID=@COORDINATORID";
                sql.ParamFields = new ParamField[] {
					new ParamField("@CALLDOCTORID","CALLDOCTORID"),
					new ParamField("@CALLFINISH","CALLFINISH"),
					new ParamField("@CALLTIME","CALLTIME"),
					new ParamField("@DIAGNOSEID","DIAGNOSEID"),
					new ParamField("@DOCTORID","DOCTORID"),
					new ParamField("@EXAMINENAME","EXAMINENAME"),
					new ParamField("@OFFICEID","OFFICEID"),
					new ParamField("@OPERATORID","OPERATORID"),
					new ParamField("@PRIORITY","PRIORITY"),
					new ParamField("@QUEUEDATE","QUEUEDATE"),
					new ParamField("@QUEUEID","QUEUEID"),
					new ParamField("@QUEUEORDER","QUEUEORDER"),
					new ParamField("@QUEUESTATE","QUEUESTATE"),
					new ParamField("@QUEUETIME","QUEUETIME"),
					new ParamField("@REGISTERCLASS","REGISTERCLASS"),
					new ParamField("@REGISTERID","REGISTERID"),
					new ParamField("@SCHEDULTYPE","SCHEDULTYPE"),
					new ParamField("@CANCELMARK","CANCELMARK"),
					new ParamField("@WORKTYPE","WORKTYPE"),
                    new ParamField("@COORDINATORID","COORDINATORID")
				};
                // Each row is matched by its COORDINATORID. A row whose key is not in the table
                // updates nothing and raises no error.
                foreach (DataRow row in entityData.Tables["F_SCHEDUL"].Rows)
                {
                    this.data.ExecuteNonQuery(row, sql);
                }
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
            #endregion

            // Returns the same DataSet it was given, now holding the new numbers. Nothing calls
            // AcceptChanges, so the rows keep their edited state.
            return entityData;


        }

        /// <summary>
        /// 删除F_SCHEDUL 
        /// </summary>
        /// <param name="registerID">患者注册ID</param>
        public void DeleteSchedulInfo(string registerID)
        {
            try
            {
                string QueryString = "";
                QueryParameterCollection qpc = new QueryParameterCollection();
                // Removes every F_SCHEDUL row for the register id, across all dates, states and
                // offices.
                QueryString = "DELETE FROM F_SCHEDUL WHERE REGISTERID = @REGISTERID";
                qpc.Add("@REGISTERID", registerID);
                int retVal = this.data.ExecuteNonQuery(QueryString, qpc);
                // Deleting nothing counts as a failure. The exception thrown here is caught just
                // below and wrapped again, so its message reaches the caller both as the outer
                // message and inside InnerException.
                if (0 == retVal)
                {
                    throw new Exception("数据删除失败！");
                }
            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err);
            }

        }

        /// <summary>
        /// 更新F_SCHEDUL 
        /// </summary>
        /// <param name="registerID">患者注册ID</param>
        /// <param name="officeID">更改后的科室编码</param>
        /// <param name="examineName">更改后的诊室名称</param>
        /// <param name="doctorID">更改后的医生编码</param>
        /// <param name="operatorID">操作员编码</param>
        /// <param name="queueID">队列编码</param>
        /// <param name="queueOrder">队列排号</param>
        public void UpdateSchedulInfo(string registerID, string officeID, string examineName, string doctorID, string workType, string operatorID, string queueID, object queueOrder)
        {
            try
            {
                string QueryString = string.Empty;
                QueryParameterCollection qpc = new QueryParameterCollection();
                // Every row of the register id is moved to the given office, doctor, room and work
                // type, redated to today with QUEUETIME set to now, and given the passed QUEUEID
                // and QUEUEORDER.
                QueryString = "UPDATE F_SCHEDUL SET OFFICEID = :OFFICEID, DOCTORID = :DOCTORID, EXAMINENAME = :EXAMINENAME, OPERATORID = :OPERATORID, " +
                    "QUEUEDATE = :QUEUEDATE, QUEUETIME = :QUEUETIME, WORKTYPE = :WORKTYPE, QUEUEID = :QUEUEID, QUEUEORDER = :QUEUEORDER  " +
                    "WHERE REGISTERID =:REGISTERID ";
                qpc.Add(":OFFICEID", officeID);
                qpc.Add(":DOCTORID", doctorID);
                qpc.Add(":EXAMINENAME", examineName);
                qpc.Add(":OPERATORID", operatorID);
                qpc.Add(":QUEUEDATE", DateTime.Now.Date);
                qpc.Add(":QUEUETIME", DateTime.Now);
                qpc.Add(":WORKTYPE", workType);
                qpc.Add(":QUEUEID", queueID);
                // queueOrder is an object and is bound as it is passed, so its runtime value must
                // suit the QUEUEORDER column.
                qpc.Add(":QUEUEORDER", queueOrder);
                qpc.Add(":REGISTERID", registerID);
                // As in DeleteSchedulInfo, zero matched rows throws, and the exception is wrapped
                // once more by the catch below.
                int retVal = this.data.ExecuteNonQuery(QueryString, qpc);
                if (0 == retVal)
                {
                    throw new Exception("数据更新失败！");
                }
            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err);
            }

        }


        /// <summary>
        /// 根据科室医生序列类别号当日的取到多少号
        /// </summary>
        /// <param name="officeid"></param>
        /// <param name="doctorid"></param>
        /// <param name="schedultype"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        public int GetweitP_sql(string officeid, string doctorid, string schedultype, DateTime date, string workType)
        {
            try
            {
                int count;
                string strselect = "";
                // Counts rows for one office, doctor, schedule type and day that are still '等待' or
                // '呼叫' and carry a non-empty QUEUEID. Only date.Date is bound, so the time part
                // does not matter.
                QueryParameterCollection qpc = new QueryParameterCollection(5);
                qpc.Add("@OFFICEID", officeid);
                qpc.Add("@DOCTORID", doctorid);
                qpc.Add("@SCHEDULTYPE", schedultype);
                qpc.Add("@GetDATE", date.Date);
                if (this.data.DatabaseType == DatabaseType.Oracle)
                {
                    // In Oracle an empty string is NULL, so QUEUEID != '' is never true. On Oracle
                    // the count therefore rests on QUEUEID IS NOT NULL.
                    strselect = "select count(*) from F_SCHEDUL WHERE  OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND  SCHEDULTYPE=@SCHEDULTYPE AND QUEUEDATE=@GetDATE AND (QUEUESTATE='等待' or QUEUESTATE='呼叫') and (QUEUEID!='' or QUEUEID is not null) ";
                }
                else
                {
                    strselect = "select count(*) from F_SCHEDUL WHERE  OFFICEID=@OFFICEID AND DOCTORID=@DOCTORID AND  SCHEDULTYPE=@SCHEDULTYPE AND QUEUEDATE=@GetDATE AND (QUEUESTATE='等待' or QUEUESTATE='呼叫') and QUEUEID!='' ";
                }
                // For example, three rows for the day in '等待', '呼叫' and '完成' with QUEUEIDs 1, 2
                // and 3 give 2. A '等待' row whose QUEUEID is empty is not counted.
                count = Convert.ToInt32(this.data.ExecuteScalar(strselect, qpc));
                return count;
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
        /// <summary>
        /// 取该病人的挂号记录
        /// </summary>
        /// <param name="Diagnoseid">病人挂号ID</param>
        /// <param name="PName">病人姓名</param>
        /// <returns>号表</returns>
        public DataSet FindPatientbyDiagnoseidAndName(string Diagnoseid, string PName)
        {
            try
            {
                string SQLString = "";
                string ss = "";
                DataSet dataset = new DataSet();
                string a = SystemInfo.SystemConfigs["挂号有效期限"].DefaultValue;
                int day = System.Convert.ToInt32(a);
                // For example, with '挂号有效期限' set to 7 on a 10th, rows queued from 00:00 on the 3rd
                // are returned.
                DateTime dateTime = System.DateTime.Today.AddDays(-day);
                QueryParameterCollection qpc = new QueryParameterCollection(2);

                qpc.Add("@QUEUETIME", dateTime);
                // Both filters are optional. With both empty, every valid registration in the
                // window is returned.
                if (Diagnoseid == "")
                {
                    ss = "";

                }
                else
                {
                    ss = " AND FS.DIAGNOSEID=@DIAGNOSEID ";
                    qpc.Add("@DIAGNOSEID", Diagnoseid);
                }
                if (PName == "")
                {
                    ss = ss + "";
                }
                else
                {
                    ss = ss + " AND T.PATIENTNAME LIKE @PATIENTNAME";
                    // Matches the name anywhere in PATIENTNAME.
                    qpc.Add("@PATIENTNAME", "%" + PName + "%");
                }
                SQLString = " SELECT FS.*,TOF.OFFICE,TU.USERNAME,FS.QUEUETIME AS OPERATEDATE,T.PATIENTNAME  "

                              + " FROM F_SCHEDUL  FS,"
                              + "      T_OFFICE  TOF,"
                              + "      T_USERS  TU,"
                              + "     T_PATIENT_INFO T "
                              + "WHERE T.DIAGNOSEID=FS.DIAGNOSEID AND FS.CANCELMARK=0 and FS.QUEUETIME>=@QUEUETIME "
                              + " AND FS.DOCTORID = TU.USERID  AND FS.OFFICEID = TOF.OFFICEID "
                              + ss;
                // The result joins T_USERS and T_OFFICE with inner joins, so rows without a
                // matching user or office are left out. The table is returned with no name given.
                this.data.ExecuteDataset(SQLString, qpc, dataset);
                return dataset;


            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err);
            }
        }

        /// <summary>
        ///挂号修改时修改F_serchul表的注册信息
        /// </summary>
        /// <param name="oldRegisterID"></param>
        /// <param name="newRegisterID"></param>
        public void UpdateRegisterID(string oldRegisterID, string newRegisterID)
        {
            try
            {
                // Moves every queue row from the old register id to the new one, whatever its date
                // or state. The caller's registration change and this update run as separate
                // commands.
                string QureyString = "UPDATE F_SCHEDUL SET REGISTERID = @NEWREGISTERID "
                    + " WHERE  REGISTERID=@OLDREGISTERID";
                QueryParameterCollection qpc = new QueryParameterCollection(2);
                qpc.Add("@NEWREGISTERID", newRegisterID);
                qpc.Add("@OLDREGISTERID", oldRegisterID);
                data.ExecuteNonQuery(QureyString, qpc);
            }
            catch (Exception ex)
            {
                // Rethrows without wrapping. Matching no rows is not an error here.
                throw ex;
            }
        }

        /// <summary>
        /// 获取医生个人排班信息
        /// </summary>
        /// <param name="_DoctorID">医生编码</param>
        /// <param name="_EXECDATE">执行日期</param>
        /// <returns></returns>
        public DataSet GetSchedulInfoByDoctorID(string _DoctorID, DateTime _EXECDATE)
        {
            try
            {
                DataSet ds = new DataSet();
                string strSql = "";
                QueryParameterCollection qpc = new QueryParameterCollection(1);
                // _EXECDATE keeps its time part, and the query requires EXECDATE both >= and <=
                // it. Only arrangements whose EXECDATE equals that exact value match, so a
                // midnight value matches rows stored at midnight.
                qpc.Add("@EXECDATE", _EXECDATE);

                // An empty doctor id returns every doctor's arrangements for the date.
                string docIdSql = _DoctorID == "" ? "" : " AND T0.DOCTORID=@DOCTORID ";
                if (_DoctorID != "")
                {
                    // A null _DoctorID is not equal to "", so it reaches this line. The filter is
                    // then added to the text and "" is bound for @DOCTORID.
                    qpc.Add("@DOCTORID", _DoctorID ?? "");
                }

                // Two office joins are made. T1, joined through the doctor's own OFFICEID, gives
                // CURRENTOFFICE. T4, joined through the arrangement's OFFICEID, gives
                // ARRANGEOFFICE. Rows with FLAG '停止' are excluded.
                strSql = " SELECT T.*,T4.OFFICE AS ARRANGEOFFICE,T.USERNAME,T.ROLE,T.EXAMINENAME "
                            + " FROM (SELECT T0.*,T1.OFFICE AS CURRENTOFFICE,T2.USERNAME,T2.ROLE,T2.EXAMINENAME "
                                     + " FROM T_ARRANAGE_RECORD  T0,T_OFFICE T1,T_USERS T2 WHERE T0.DOCTORID=T2.USERID "
                                     + " AND T1.OFFICEID=T2.OFFICEID AND T0.FLAG<>'停止'" + docIdSql + " ) "
                            + " T,T_OFFICE T4 WHERE T.OFFICEID=T4.OFFICEID "
                            + " AND T.EXECDATE >=@EXECDATE "
                            + " AND T.EXECDATE <=@EXECDATE "
                            + " ORDER BY T.EXECDATE,T.OFFICEID ";
                data.ExecuteDataset(strSql, qpc, ds);

                return ds;

            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }
    }
}
