/*
 * Reads and writes inpatient admission records in H_INHOS_RECORD and the tables tied to them, and
 * every statement goes through the one IDataAccess object given to the constructor. Row-based
 * writes pair SQL placeholders with DataRow columns through SqlStruct and ParamField lists, while
 * the other writes and the parameterized reads build a QueryParameterCollection by hand. Reads
 * fill either a typed InHosRecordData set or a plain DataSet, often under a table name that
 * callers index by, and methods with a try block rethrow any failure as LogonException with the
 * original kept as InnerException. Several writes treat an affected-row count of zero as a
 * failure. DeleteInHosInfo chains the most steps: it picks an unused archive number, copies the
 * stay and its details into the leave-hospital tables, then deletes the in-hospital rows and frees
 * the bed.
 */
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System;
using System.Data;
using System.Collections;
using Sylatro.Framework;
using Sylatro.Framework.Common;

namespace EntityDAO.His.Inpatient
{
    /// <summary>
    /// Implements IEntityDAO for the admission table. Its only field is the data access object, so
    /// no per-call state is kept between calls. No method here begins or commits a transaction, and
    /// each statement is a separate call on the data access object.
    /// </summary>
    public class InHosRecordDAO : IEntityDAO
    {
        #region IDAO 成员
        /// <summary>
        /// Every query and update in the class runs through this object. DeleteInHosInfo also hands
        /// it to a new LeaveHosRecordDAO and a new ForegiftDetailDAO, so those helpers work through
        /// the same data access object as the rest of the delete.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Stores the data access object as given. There is no null check, so a null argument only
        /// shows up as an exception on the first query.
        /// </summary>
        public InHosRecordDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Inserts every row of the "H_INHOS_RECORD" table. A row with an empty FEETYPEID stops the
        /// loop with an error, but rows before it have already been inserted.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct TmpSqlStruct = new SqlStruct();
                // Placeholders use the colon prefix. Each ParamField pairs one placeholder with
                // the DataRow column of the same name, and the forty entries must stay in step
                // with the forty columns and the forty VALUES names. Adding a column means
                // changing all three lists and the copy of this statement in updateEntity.
                TmpSqlStruct.SqlString = @"INSERT INTO H_INHOS_RECORD (INHOSID,CURRENTINHOSMARK,DIAGNOSEID,CASEID,FEETYPEID,SICKTYPEID,ENTERHOSOFFICEID,LINKMAN,RELATION,INHOSOFFICEID,ADDRESS,ENTERHOSDATE,LINKMODE,ENTERMODE,ENTERHOSDIAGNOSEID,ENTEROFFICEDATE,OFFICEBEDID,BEDDATE,ADVANCEMONEY,TOTALCONSUMEMONEY,INHOSTRACK,BALANCEMONEY,CLINICDOCTORID,INTRODUCER,CAUTIONERID,INHOSPURPOSEID,INHOSTIMES,INHOSSTATE,MOTHERID,OPERATORID,BESPEAKID,AGE,AGEUNIT,TRANSACTDATE,MARK,CHARGEDOCTORID,RELATIONTELEPHONE,RELATIONPOSTCODE,ALLOWARREARAGEMONEY,TENDLEVEL) values (:INHOSID,:CURRENTINHOSMARK,:DIAGNOSEID,:CASEID,:FEETYPEID,:SICKTYPEID,:ENTERHOSOFFICEID,:LINKMAN,:RELATION,:INHOSOFFICEID,:ADDRESS,:ENTERHOSDATE,:LINKMODE,:ENTERMODE,:ENTERHOSDIAGNOSEID,:ENTEROFFICEDATE,:OFFICEBEDID,:BEDDATE,:ADVANCEMONEY,:TOTALCONSUMEMONEY,:INHOSTRACK,:BALANCEMONEY,:CLINICDOCTORID,:INTRODUCER,:CAUTIONERID,:INHOSPURPOSEID,:INHOSTIMES,:INHOSSTATE,:MOTHERID,:OPERATORID,:BESPEAKID,:AGE,:AGEUNIT,:TRANSACTDATE,:MARK,:CHARGEDOCTORID,:RELATIONTELEPHONE,:RELATIONPOSTCODE,:ALLOWARREARAGEMONEY,:TENDLEVEL)";
                // SUPDOCTORID, DIRECTORDOCTORID, DUTYNURSEID and STATUS are not part of this
                // insert, so a new stay gets whatever the database supplies for them. Only the
                // Modified branch of updateEntity and updateLevelDoctor write those columns.
                TmpSqlStruct.ParamFields = new ParamField[40] 
                { new ParamField(":INHOSID", "INHOSID"), 
                  new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK"), 
                  new ParamField(":DIAGNOSEID", "DIAGNOSEID"), 
                  new ParamField(":CASEID", "CASEID"), 
                  new ParamField(":FEETYPEID", "FEETYPEID"),
                  new ParamField(":SICKTYPEID", "SICKTYPEID"),
                  new ParamField(":ENTERHOSOFFICEID", "ENTERHOSOFFICEID"), 
                  new ParamField(":LINKMAN", "LINKMAN"),new ParamField(":RELATION", "RELATION"), 
                  new ParamField(":INHOSOFFICEID", "INHOSOFFICEID"), 
                  new ParamField(":ADDRESS", "ADDRESS"), new ParamField(":ENTERHOSDATE", "ENTERHOSDATE"),
                  new ParamField(":LINKMODE", "LINKMODE"),new ParamField(":ENTERMODE", "ENTERMODE"),
                  new ParamField(":ENTERHOSDIAGNOSEID", "ENTERHOSDIAGNOSEID"), 
                  new ParamField(":ENTEROFFICEDATE", "ENTEROFFICEDATE"), 
                  new ParamField(":OFFICEBEDID", "OFFICEBEDID"),
                  new ParamField(":BEDDATE", "BEDDATE"),new ParamField(":ADVANCEMONEY", "ADVANCEMONEY"), 
                  new ParamField(":TOTALCONSUMEMONEY", "TOTALCONSUMEMONEY"),
                  new ParamField(":INHOSTRACK", "INHOSTRACK"),new ParamField(":BALANCEMONEY", "BALANCEMONEY"),
                  new ParamField(":CLINICDOCTORID", "CLINICDOCTORID"),
                  new ParamField(":INTRODUCER", "INTRODUCER"),new ParamField(":CAUTIONERID", "CAUTIONERID"),
                  new ParamField(":INHOSPURPOSEID", "INHOSPURPOSEID"), 
                  new ParamField(":INHOSTIMES", "INHOSTIMES"),new ParamField(":INHOSSTATE", "INHOSSTATE"),
                  new ParamField(":MOTHERID", "MOTHERID"),new ParamField(":OPERATORID", "OPERATORID"),
                  new ParamField(":BESPEAKID", "BESPEAKID"),new ParamField(":AGE", "AGE"),
                  new ParamField(":AGEUNIT", "AGEUNIT"),new ParamField(":TRANSACTDATE", "TRANSACTDATE"),
                  new ParamField(":MARK", "MARK"),new ParamField(":CHARGEDOCTORID", "CHARGEDOCTORID"),
                  new ParamField(":RELATIONTELEPHONE", "RELATIONTELEPHONE"),
                  new ParamField(":RELATIONPOSTCODE", "RELATIONPOSTCODE"),
                  new ParamField(":ALLOWARREARAGEMONEY", "ALLOWARREARAGEMONEY"),
                  new ParamField(":TENDLEVEL", "TENDLEVEL") };


                // Tables indexed by a name it does not hold returns null, and reading Rows on that
                // throws. The catch below turns that into a LogonException that carries the
                // null-reference message.
                foreach (DataRow NewRow in entityData.Tables["H_INHOS_RECORD"].Rows)
                {
                    // ToString on DBNull gives an empty string, and Trim removes blanks, so a
                    // null, empty or all-space FEETYPEID is rejected in the same way.
                    if (NewRow["FEETYPEID"].ToString().Trim() == string.Empty)
                    {
                        // The message tells the user that the fee type entered is wrong and asks
                        // for a retry. The catch below wraps it again, so the caller receives a
                        // LogonException whose InnerException is this one, with the same message
                        // text.
                        throw new LogonException("您输入的费用类别错误，请重试!");
                    }
                    // The two money columns are rounded to 2 places in the caller's row before
                    // binding. Convert.ToDecimal throws on DBNull, so both columns must have a
                    // value.
                    NewRow["TOTALCONSUMEMONEY"] = DecimalRound.Round(Convert.ToDecimal(NewRow["TOTALCONSUMEMONEY"]), 2);
                    NewRow["BALANCEMONEY"] = DecimalRound.Round(Convert.ToDecimal(NewRow["BALANCEMONEY"]), 2);
                    // ExecuteNonQuery takes the row and the struct and returns the number of rows
                    // the INSERT affected. The rounded money values set just above are the ones it
                    // binds.
                    int operatorVector = data.ExecuteNonQuery(NewRow, TmpSqlStruct);
                    // An insert that affects no row is treated as a failure. Together with the
                    // per-row rounding, this matches updateEntity's Added branch.
                    if (operatorVector == 0)
                    {
                        throw new LogonException("数据插入失败!");
                    }
                }
            }
            catch (Exception exc)
            {
                // Every failure in the try, including the LogonExceptions raised above, is wrapped
                // once more. The message is copied and the original exception becomes
                // InnerException, so callers that match on the message text still see it.
                throw new LogonException(exc.Message,exc);
            }


        }

        /// <summary>
        /// Changes only the fee type of each row in the first table. The number of affected rows is
        /// not checked, so a key that matches nothing passes without an error.
        /// </summary>
        public void updateAuditingEntity(DataSet entityData)
        { 
            try
            {
                SqlStruct TmpSqlStruct = new SqlStruct();
                // This statement uses '@' placeholders, and the ParamFields below use the same '@'
                // names, so the two lists agree. The other row-based writes in the class use ':'
                // throughout.
                TmpSqlStruct.SqlString = "UPDATE H_INHOS_RECORD SET FEETYPEID=@FEETYPEID WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
                TmpSqlStruct.ParamFields = new ParamField[3] { new ParamField("@FEETYPEID", "FEETYPEID"),
                new ParamField("@INHOSID", "INHOSID"), new ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK") };
                // Tables[0] is taken by position, so the first table of whatever DataSet is passed
                // gets written, and every row in it is sent whatever its RowState. A row with an
                // empty FEETYPEID is not rejected here, unlike in insertEntity and updateMedic.
                foreach (DataRow NewRow in entityData.Tables[0].Rows)
                {
                        data.ExecuteNonQuery(NewRow, TmpSqlStruct);
                }
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        
        }

        /// <summary>
        /// Writes the pending DataSet changes, one row at a time, based on each row's RowState.
        /// Nothing is written when GetChanges() returns null. The table must be named
        /// "H_INHOS_RECORD", or the lookup fails and is rethrown as LogonException.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            

            try
            {
                // Holds the affected-row count of the statement just run for the current row. Each
                // case tests it before the loop moves on to the next row.
                int operatorVector=0;

                // A DataSet without added, deleted or modified rows returns here and sends
                // nothing. Unchanged rows are not part of GetChanges, so they are not written on
                // any path.
                if (entityData.GetChanges() == null)
                {
                    return;
                }

                // The Added and Deleted cases share one SqlStruct, and both set its SQL and its
                // ParamFields for every row before running it, so a row never runs with the
                // previous row's statement. The Modified case builds its own struct.
                SqlStruct TmpSqlStruct = new SqlStruct();
                // GetChanges() returns a copy, so the rows changed here, such as rounded money or
                // rejected deletes, belong to that copy. The caller's DataSet keeps its own row
                // states and values.
                foreach (DataRow dr in entityData.GetChanges().Tables["H_INHOS_RECORD"].Rows)
                {
                    // Only Added, Deleted and Modified are handled. A row in any other state
                    // leaves the switch without a statement and without an error.
                    switch (dr.RowState)
                    {
                        case DataRowState.Added:

                            // Same statement and column bindings as insertEntity, so the two
                            // copies have to change together.
                            TmpSqlStruct.SqlString = "INSERT INTO H_INHOS_RECORD (INHOSID,CURRENTINHOSMARK,DIAGNOSEID,CASEID,FEETYPEID,SICKTYPEID,ENTERHOSOFFICEID,LINKMAN,RELATION,INHOSOFFICEID,ADDRESS,ENTERHOSDATE,LINKMODE,ENTERMODE,ENTERHOSDIAGNOSEID,ENTEROFFICEDATE,OFFICEBEDID,BEDDATE,ADVANCEMONEY,TOTALCONSUMEMONEY,INHOSTRACK,BALANCEMONEY,CLINICDOCTORID,INTRODUCER,CAUTIONERID,INHOSPURPOSEID,INHOSTIMES,INHOSSTATE,MOTHERID,OPERATORID,BESPEAKID,AGE,AGEUNIT,TRANSACTDATE,MARK,CHARGEDOCTORID,RELATIONTELEPHONE,RELATIONPOSTCODE,ALLOWARREARAGEMONEY,TENDLEVEL) values (:INHOSID,:CURRENTINHOSMARK,:DIAGNOSEID,:CASEID,:FEETYPEID,:SICKTYPEID,:ENTERHOSOFFICEID,:LINKMAN,:RELATION,:INHOSOFFICEID,:ADDRESS,:ENTERHOSDATE,:LINKMODE,:ENTERMODE,:ENTERHOSDIAGNOSEID,:ENTEROFFICEDATE,:OFFICEBEDID,:BEDDATE,:ADVANCEMONEY,:TOTALCONSUMEMONEY,:INHOSTRACK,:BALANCEMONEY,:CLINICDOCTORID,:INTRODUCER,:CAUTIONERID,:INHOSPURPOSEID,:INHOSTIMES,:INHOSSTATE,:MOTHERID,:OPERATORID,:BESPEAKID,:AGE,:AGEUNIT,:TRANSACTDATE,:MARK,:CHARGEDOCTORID,:RELATIONTELEPHONE,:RELATIONPOSTCODE,:ALLOWARREARAGEMONEY,:TENDLEVEL)";
                            TmpSqlStruct.ParamFields = new ParamField[40] 
                { new ParamField(":INHOSID", "INHOSID"), 
                  new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK"), 
                  new ParamField(":DIAGNOSEID", "DIAGNOSEID"), 
                  new ParamField(":CASEID", "CASEID"), 
                  new ParamField(":FEETYPEID", "FEETYPEID"),
                  new ParamField(":SICKTYPEID", "SICKTYPEID"),
                  new ParamField(":ENTERHOSOFFICEID", "ENTERHOSOFFICEID"), 
                  new ParamField(":LINKMAN", "LINKMAN"),new ParamField(":RELATION", "RELATION"), 
                  new ParamField(":INHOSOFFICEID", "INHOSOFFICEID"), 
                  new ParamField(":ADDRESS", "ADDRESS"), new ParamField(":ENTERHOSDATE", "ENTERHOSDATE"),
                  new ParamField(":LINKMODE", "LINKMODE"),new ParamField(":ENTERMODE", "ENTERMODE"),
                  new ParamField(":ENTERHOSDIAGNOSEID", "ENTERHOSDIAGNOSEID"), 
                  new ParamField(":ENTEROFFICEDATE", "ENTEROFFICEDATE"), 
                  new ParamField(":OFFICEBEDID", "OFFICEBEDID"),
                  new ParamField(":BEDDATE", "BEDDATE"),new ParamField(":ADVANCEMONEY", "ADVANCEMONEY"), 
                  new ParamField(":TOTALCONSUMEMONEY", "TOTALCONSUMEMONEY"),
                  new ParamField(":INHOSTRACK", "INHOSTRACK"),new ParamField(":BALANCEMONEY", "BALANCEMONEY"),
                  new ParamField(":CLINICDOCTORID", "CLINICDOCTORID"),
                  new ParamField(":INTRODUCER", "INTRODUCER"),new ParamField(":CAUTIONERID", "CAUTIONERID"),
                  new ParamField(":INHOSPURPOSEID", "INHOSPURPOSEID"), 
                  new ParamField(":INHOSTIMES", "INHOSTIMES"),new ParamField(":INHOSSTATE", "INHOSSTATE"),
                  new ParamField(":MOTHERID", "MOTHERID"),new ParamField(":OPERATORID", "OPERATORID"),
                  new ParamField(":BESPEAKID", "BESPEAKID"),new ParamField(":AGE", "AGE"),
                  new ParamField(":AGEUNIT", "AGEUNIT"),new ParamField(":TRANSACTDATE", "TRANSACTDATE"),
                  new ParamField(":MARK", "MARK"),new ParamField(":CHARGEDOCTORID", "CHARGEDOCTORID"),
                  new ParamField(":RELATIONTELEPHONE", "RELATIONTELEPHONE"),
                  new ParamField(":RELATIONPOSTCODE", "RELATIONPOSTCODE"),
                  new ParamField(":ALLOWARREARAGEMONEY", "ALLOWARREARAGEMONEY"),
                  new ParamField(":TENDLEVEL", "TENDLEVEL") };

                            // The fee check runs after the struct is set up but before anything is
                            // written for this row. An empty fee type therefore stops the loop
                            // while the rows before it are already sent.
                            if (dr["FEETYPEID"].ToString().Trim() == string.Empty)
                            {
                                throw new LogonException("您输入的费用类别错误，请重试!");
                            }
                            dr["TOTALCONSUMEMONEY"] = DecimalRound.Round(Convert.ToDecimal(dr["TOTALCONSUMEMONEY"]), 2);
                            dr["BALANCEMONEY"] = DecimalRound.Round(Convert.ToDecimal(dr["BALANCEMONEY"]), 2);
                            operatorVector = data.ExecuteNonQuery(dr, TmpSqlStruct);
                            if (operatorVector == 0)
                            {
                                throw new LogonException("数据插入失败!");
                            }
                            break;

                        case DataRowState.Deleted:
                            // Deletes by the composite key INHOSID plus CURRENTINHOSMARK, so only
                            // this one stay goes and other stays under the same admission number
                            // remain. DeleteInHosInfo, by contrast, removes every stay of a
                            // number.
                            TmpSqlStruct.SqlString = "DELETE FROM H_INHOS_RECORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                            TmpSqlStruct.ParamFields = new ParamField[2] { new ParamField(":INHOSID", "INHOSID"), new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK") };
                            // A deleted row's current values cannot be read. RejectChanges
                            // restores them so the key parameters can be bound for the DELETE.
                            dr.RejectChanges();
                            // After RejectChanges the row is Unchanged and holds its originally
                            // loaded values. The DELETE therefore uses the key as it was loaded,
                            // even if the key columns were edited before the row was deleted.
                            operatorVector = data.ExecuteNonQuery(dr, TmpSqlStruct);
                            if (operatorVector == 0)
                            {
                                // A key that matches nothing, for example a stay another user
                                // already removed, stops the loop here. Rows handled before it
                                // stay written.
                                throw new LogonException("数据删除失败!");
                            }
                            break;

                        case DataRowState.Modified:

                            // Built fresh for each modified row and kept apart from the shared
                            // struct, so the Added and Deleted cases keep their own statements.
                            SqlStruct TmpUpdateSqlStruct = new SqlStruct();
                            // Optimistic concurrency. The WHERE clause repeats the original values
                            // of the status, ward, date and money columns, so the UPDATE hits no
                            // row if anyone changed them since the load. Zero rows is then
                            // reported as a busy-network retry.
                            TmpUpdateSqlStruct.SqlString = @" UPDATE H_INHOS_RECORD SET DIAGNOSEID=:DIAGNOSEID,CASEID=:CASEID,FEETYPEID=:FEETYPEID  ,SICKTYPEID=:SICKTYPEID,ENTERHOSOFFICEID=:ENTERHOSOFFICEID,LINKMAN=:LINKMAN,RELATION  =:RELATION,INHOSOFFICEID=:INHOSOFFICEID,ADDRESS=:ADDRESS,ENTERHOSDATE=:ENTERHOSDATE  ,LINKMODE=:LINKMODE,ENTERMODE=:ENTERMODE,ENTERHOSDIAGNOSEID=:ENTERHOSDIAGNOSEID,ENTEROFFICEDATE  =:ENTEROFFICEDATE,OFFICEBEDID=:OFFICEBEDID,BEDDATE=:BEDDATE,ADVANCEMONEY=:ADVANCEMONEY  ,TOTALCONSUMEMONEY=:TOTALCONSUMEMONEY,INHOSTRACK=:INHOSTRACK,BALANCEMONEY=:BALANCEMONEY  ,CLINICDOCTORID=:CLINICDOCTORID,INTRODUCER=:INTRODUCER,CAUTIONERID=:CAUTIONERID,INHOSPURPOSEID  =:INHOSPURPOSEID,INHOSTIMES=:INHOSTIMES,INHOSSTATE=:INHOSSTATE,MOTHERID=:MOTHERID  ,OPERATORID=:OPERATORID,BESPEAKID=:BESPEAKID,AGE=:AGE,AGEUNIT=:AGEUNIT,TRANSACTDATE  =:TRANSACTDATE,MARK=:MARK,CHARGEDOCTORID=:CHARGEDOCTORID,RELATIONTELEPHONE=:RELATIONTELEPHONE  ,RELATIONPOSTCODE=:RELATIONPOSTCODE,ALLOWARREARAGEMONEY=:ALLOWARREARAGEMONEY  ,TENDLEVEL=:TENDLEVEL ,SUPDOCTORID=:SUPDOCTORID,DIRECTORDOCTORID=:DIRECTORDOCTORID,DUTYNURSEID=:DUTYNURSEID,STATUS=:STATUS WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK  AND INHOSSTATE=:_INHOSSTATE  AND ENTERHOSOFFICEID=:_ENTERHOSOFFICEID  AND INHOSOFFICEID=:_INHOSOFFICEID  AND ENTERHOSDATE=:_ENTERHOSDATE  AND ALLOWARREARAGEMONEY=:_ALLOWARREARAGEMONEY  AND BEDDATE=:_BEDDATE  AND ADVANCEMONEY=:_ADVANCEMONEY  AND TOTALCONSUMEMONEY=:_TOTALCONSUMEMONEY  AND BALANCEMONEY=:_BALANCEMONEY ";

                            // Fifty-three pairs: forty-two SET columns, then INHOSID and
                            // CURRENTINHOSMARK for the key, then nine ':_' names mapped to the
                            // same columns as their SET twins for the WHERE check. The key columns
                            // appear only in the WHERE clause, so this path never changes a stay's
                            // key.
                            TmpUpdateSqlStruct.ParamFields = new ParamField[53] { new ParamField(":DIAGNOSEID", "DIAGNOSEID"),
                                                                            new ParamField(":CASEID", "CASEID"),
                                                                            new ParamField(":FEETYPEID", "FEETYPEID"),
                                                                            new ParamField(":SICKTYPEID", "SICKTYPEID"),
                                                                            new ParamField(":ENTERHOSOFFICEID", "ENTERHOSOFFICEID"),
                                                                            new ParamField(":LINKMAN", "LINKMAN"),
                                                                            new ParamField(":RELATION", "RELATION"),
                                                                            new ParamField(":INHOSOFFICEID", "INHOSOFFICEID"),
                                                                            new ParamField(":ADDRESS", "ADDRESS"),
                                                                            new ParamField(":ENTERHOSDATE", "ENTERHOSDATE"),
                                                                            new ParamField(":LINKMODE", "LINKMODE"),
                                                                            new ParamField(":ENTERMODE", "ENTERMODE"),
                                                                            new ParamField(":ENTERHOSDIAGNOSEID", "ENTERHOSDIAGNOSEID"),
                                                                            new ParamField(":ENTEROFFICEDATE", "ENTEROFFICEDATE"),
                                                                            new ParamField(":OFFICEBEDID", "OFFICEBEDID"),
                                                                            new ParamField(":BEDDATE", "BEDDATE"),
                                                                            new ParamField(":ADVANCEMONEY", "ADVANCEMONEY"),
                                                                            new ParamField(":TOTALCONSUMEMONEY", "TOTALCONSUMEMONEY"),
                                                                            new ParamField(":INHOSTRACK", "INHOSTRACK"),
                                                                            new ParamField(":BALANCEMONEY", "BALANCEMONEY"),
                                                                            new ParamField(":CLINICDOCTORID", "CLINICDOCTORID"),
                                                                            new ParamField(":INTRODUCER", "INTRODUCER"),
                                                                            new ParamField(":CAUTIONERID", "CAUTIONERID"),
                                                                            new ParamField(":INHOSPURPOSEID", "INHOSPURPOSEID"),
                                                                            new ParamField(":INHOSTIMES", "INHOSTIMES"),
                                                                            new ParamField(":INHOSSTATE", "INHOSSTATE"),
                                                                            new ParamField(":MOTHERID", "MOTHERID"),
                                                                            new ParamField(":OPERATORID", "OPERATORID"),
                                                                            new ParamField(":BESPEAKID", "BESPEAKID"),
                                                                            new ParamField(":AGE", "AGE"),
                                                                            new ParamField(":AGEUNIT", "AGEUNIT"),
                                                                            new ParamField(":TRANSACTDATE", "TRANSACTDATE"),
                                                                            new ParamField(":MARK", "MARK"),
                                                                            new ParamField(":CHARGEDOCTORID", "CHARGEDOCTORID"),
                                                                            new ParamField(":RELATIONTELEPHONE", "RELATIONTELEPHONE"),
                                                                            new ParamField(":RELATIONPOSTCODE", "RELATIONPOSTCODE"),
                                                                            new ParamField(":ALLOWARREARAGEMONEY", "ALLOWARREARAGEMONEY"),
                                                                            new ParamField(":TENDLEVEL", "TENDLEVEL"),
                                                                            new ParamField(":SUPDOCTORID","SUPDOCTORID"),
                                                                            new ParamField(":DIRECTORDOCTORID","DIRECTORDOCTORID"),
                                                                            new ParamField(":DUTYNURSEID","DUTYNURSEID"),
                                                                            new ParamField(":STATUS","STATUS"),
                                                                            new ParamField(":INHOSID", "INHOSID"),
                                                                            new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK"),
                                                                            new ParamField(":_INHOSSTATE", "INHOSSTATE"),
                                                                            new ParamField(":_ENTERHOSOFFICEID", "ENTERHOSOFFICEID"),
                                                                            new ParamField(":_INHOSOFFICEID", "INHOSOFFICEID"),
                                                                            new ParamField(":_ENTERHOSDATE", "ENTERHOSDATE"),
                                                                            new ParamField(":_ALLOWARREARAGEMONEY", "ALLOWARREARAGEMONEY"),
                                                                            new ParamField(":_BEDDATE", "BEDDATE"),
                                                                            new ParamField(":_ADVANCEMONEY", "ADVANCEMONEY"),
                                                                            new ParamField(":_TOTALCONSUMEMONEY", "TOTALCONSUMEMONEY"),
                                                                            new ParamField(":_BALANCEMONEY", "BALANCEMONEY") };
                    
                            // An empty fee type is rejected before the log lines below run, so a
                            // rejected row leaves nothing in the log.
                            if (dr["FEETYPEID"].ToString().Trim() == string.Empty)
                            {
                                throw new LogonException("您输入的费用类别错误，请重试!");
                            }


                            // Writes the current value and the original value of each column used
                            // in the concurrency check, so a failed update can be traced in the
                            // log.
                            Sylatro.LoggingService.LogService.GlobalInfoMessage(dr["FEETYPEID"].ToString () +" FEETYPEID   "+ dr["FEETYPEID",DataRowVersion.Original].ToString ());

                            // Reading DataRowVersion.Original works because a Modified row always
                            // has an original version. An Added row has none, so these reads
                            // belong in this case only.
                            Sylatro.LoggingService.LogService.GlobalInfoMessage(dr["ALLOWARREARAGEMONEY"].ToString() + " ALLOWARREARAGEMONEY  " + dr["ALLOWARREARAGEMONEY",DataRowVersion.Original].ToString() );
                            Sylatro.LoggingService.LogService.GlobalInfoMessage(dr["ENTERHOSOFFICEID"].ToString() + " ENTERHOSOFFICEID  " + dr["ENTERHOSOFFICEID",DataRowVersion.Original].ToString() );
                            Sylatro.LoggingService.LogService.GlobalInfoMessage(dr["INHOSOFFICEID"].ToString() + " INHOSOFFICEID  " + dr["INHOSOFFICEID",DataRowVersion.Original].ToString() );
                            Sylatro.LoggingService.LogService.GlobalInfoMessage(dr["ENTERHOSDATE"].ToString() + "  ENTERHOSDATE " + dr["ENTERHOSDATE", DataRowVersion.Original].ToString() );
                            Sylatro.LoggingService.LogService.GlobalInfoMessage(dr["ENTEROFFICEDATE"].ToString() + " ENTEROFFICEDATE  " + dr["ENTEROFFICEDATE",DataRowVersion.Original].ToString() );
                            Sylatro.LoggingService.LogService.GlobalInfoMessage(dr["OFFICEBEDID"].ToString() + "  OFFICEBEDID " + dr["OFFICEBEDID",DataRowVersion.Original].ToString() );
                            Sylatro.LoggingService.LogService.GlobalInfoMessage(dr["BEDDATE"].ToString() + " BEDDATE  " + dr["BEDDATE",DataRowVersion.Original].ToString() );
                            Sylatro.LoggingService.LogService.GlobalInfoMessage(dr["ADVANCEMONEY"].ToString() + "  ADVANCEMONEY " + dr["ADVANCEMONEY", DataRowVersion.Original].ToString() );
                            Sylatro.LoggingService.LogService.GlobalInfoMessage(dr["TOTALCONSUMEMONEY"].ToString() + "  TOTALCONSUMEMONEY " + dr["TOTALCONSUMEMONEY",DataRowVersion.Original].ToString() );
                            Sylatro.LoggingService.LogService.GlobalInfoMessage(dr["BALANCEMONEY"].ToString() + "  BALANCEMONEY " + dr["BALANCEMONEY",DataRowVersion.Original].ToString() );
                            Sylatro.LoggingService.LogService.GlobalInfoMessage(dr["INHOSSTATE"].ToString() + " INHOSSTATE  " + dr["INHOSSTATE", DataRowVersion.Original].ToString());

                            // The money columns are rounded to 2 places just before the write, for
                            // example 12.345 becomes 12.35 or 12.34, depending on DecimalRound.
                            // They are rounded after the log lines, so the log shows the values
                            // before rounding.
                            dr["TOTALCONSUMEMONEY"] = DecimalRound.Round(Convert.ToDecimal(dr["TOTALCONSUMEMONEY"]), 2);
                            dr["BALANCEMONEY"] = DecimalRound.Round(Convert.ToDecimal(dr["BALANCEMONEY"]), 2);
                            // Binds through this case's own struct, the one with the extended SET
                            // list and the concurrency columns.
                            operatorVector = data.ExecuteNonQuery(dr, TmpUpdateSqlStruct);
                            if (operatorVector == 0)
                            {
                                throw new LogonException("网络繁忙，数据更新失败，请重试!");
                            }
                            break;
                    }
                }

            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
          

    
        }

        /// <summary>
        /// Deletes each row of "H_INHOS_RECORD" by INHOSID and CURRENTINHOSMARK. The first row that
        /// matches nothing stops the loop, after the earlier rows were already deleted.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        { 
            try
            {
                SqlStruct TmpSqlStruct = new SqlStruct();
                // Deletes by the composite key, one stay for each DataSet row.
                TmpSqlStruct.SqlString = "DELETE FROM H_INHOS_RECORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                TmpSqlStruct.ParamFields = new ParamField[2] { new ParamField(":INHOSID", "INHOSID"), 
                                                               new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK") };

                int operatorVector;

                // Every row of the named table is sent, whatever its RowState. The DataSet itself
                // is not changed, so the caller's rows keep their states afterwards.
                foreach (DataRow NewRow in entityData.Tables["H_INHOS_RECORD"].Rows)
                {
                    operatorVector = data.ExecuteNonQuery(NewRow, TmpSqlStruct);
                    if (operatorVector == 0)
                    {
                        throw new LogonException("数据删除失败!");
                    }
                }

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                return null;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
        }

        /// <summary>
        /// Loads every stay under one admission number, unordered and without joins, into the typed
        /// InHosRecordData set under the table name H_INHOS_RECORD.
        /// </summary>
        public DataSet FindInfor(string InhosID)
        {
            try
            {
                SqlStruct TmpSqlStruct = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection parameters;
                EntityData.His.Inpatient.InHosRecordData TmpEntityData = new EntityData.His.Inpatient.InHosRecordData();

                strSQL = "select * from H_INHOS_RECORD where INHOSID=@INHOSID";
                parameters = new QueryParameterCollection(2);
                parameters.Add(":INHOSID", InhosID);
                data.ExecuteDataset(strSQL, parameters, TmpEntityData, "H_INHOS_RECORD");

                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
        }

        /// <summary>
        /// KeyValue[0] is the admission number and KeyValue[1] the stay mark. A list with fewer
        /// than two items throws ArgumentOutOfRangeException, which the catch turns into a
        /// LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct TmpSqlStruct = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection parameters;
                EntityData.His.Inpatient.InHosRecordData TmpEntityData = new EntityData.His.Inpatient.InHosRecordData();
                // The inner join to T_OFFICE leaves out a stay whose ward has no office row, so
                // such a stay reads as not found. The ward's name comes back in the extra column
                // INHOSOFFICE.
                strSQL = "SELECT A.*,B.OFFICE AS INHOSOFFICE from H_INHOS_RECORD A,T_OFFICE B WHERE A.INHOSOFFICEID=B.OFFICEID AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                parameters = new QueryParameterCollection(2);
                parameters.Add(":INHOSID", KeyValue[0]);
                parameters.Add(":CURRENTINHOSMARK", KeyValue[1]);
                data.ExecuteDataset(strSQL, parameters, TmpEntityData, "H_INHOS_RECORD");

                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
        }


        /// <summary>
        /// Returns the S_SICKNESSCODE row for one sickness id. It is stored under the table name
        /// H_INHOS_RECORD even though its columns come from the sickness table, so callers read it
        /// under that name.
        /// </summary>
        public DataSet FindSickName(string ENTERHOSDIAGNOSEID)
        {
            string strSQL = "";
            DataSet TmpEntityData = new DataSet();
           
            strSQL = "SELECT * FROM S_SICKNESSCODE where SICKNESSID = :SICKNESSID";
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add(":SICKNESSID",ENTERHOSDIAGNOSEID);
            try
            {
                data.ExecuteDataset(strSQL, parameters, TmpEntityData, "H_INHOS_RECORD");
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
        }

        public DataSet FindAll()
        {
            try
            {
                // Inner join, so a stay without a T_PATIENT_INFO row is left out. SELECT * returns
                // the columns of both tables, so names held by both, such as DIAGNOSEID and AGE,
                // come from each side. Rows are sorted by admission number, ascending.
                string strSQl = "SELECT * FROM H_INHOS_RECORD, T_PATIENT_INFO WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID  ORDER BY INHOSID ASC";
                EntityData.His.Inpatient.InHosRecordData TmpReadData = new EntityData.His.Inpatient.InHosRecordData();
                data.ExecuteDataset(strSQl, TmpReadData, "H_INHOS_RECORD");
                return TmpReadData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
        }



        public DataSet FindAll(string InHosId)
        {
            try
            {
                EntityData.His.Inpatient.InHosRecordData TmpReadData = new EntityData.His.Inpatient.InHosRecordData();
                // Four-way inner join: a stay needs a patient row, a fee kind in S_CHARGE_KIND and
                // a ward in T_OFFICE, or it is left out. The fee name and the ward name are added
                // as FEETYPE and INHOSOFFICE, and all stays of the number come back.
                string strSQL = "SELECT H_INHOS_RECORD.*,T_PATIENT_INFO.*,S_CHARGE_KIND.CHARGEKIND AS FEETYPE,T_OFFICE.OFFICE AS INHOSOFFICE FROM H_INHOS_RECORD, T_PATIENT_INFO,S_CHARGE_KIND,T_OFFICE WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND INHOSID=:INHOSID AND S_CHARGE_KIND.CHARGEKINDID = H_INHOS_RECORD.FEETYPEID AND H_INHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":INHOSID", InHosId);
                data.ExecuteDataset(strSQL, parameters, TmpReadData, "H_INHOS_RECORD");
                return TmpReadData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
        }

        public DataSet FindPaientInfoByInhosid(string InHosID)
        {
            try
            {
                DataSet TmpEntityData = new DataSet();
                string strSQL = "";
                // Selects a fixed set of columns: bed, INHOSTIMES, ENTEROFFICEDATE, TENDLEVEL,
                // ENTERMODE, the patient's AGE, SEX, PATIENTNAME, AVOIRDUPOIS and MEDICARETYPE,
                // the fee kind name, the ward name and the charge doctor's USERNAME. All joins are
                // inner, so a stay whose CHARGEDOCTORID is empty or missing from T_USERS returns
                // no row.
                strSQL = " SELECT  "
                         +"H_INHOS_RECORD.INHOSID,  "
                         +"H_INHOS_RECORD.OFFICEBEDID,  "
                         +"H_INHOS_RECORD.INHOSTIMES,  "
                         +"H_INHOS_RECORD.ENTEROFFICEDATE,  "
                         +"H_INHOS_RECORD.TENDLEVEL,  "
                         +"H_INHOS_RECORD.ENTERMODE,  "
                         +"T_PATIENT_INFO.AGE,  "
                         +"T_PATIENT_INFO.SEX,  "
                         +"T_PATIENT_INFO.PATIENTNAME,  "
                         +"T_PATIENT_INFO.AVOIRDUPOIS,  "
                         +"T_PATIENT_INFO.MEDICARETYPE,  "
                         +"S_CHARGE_KIND.CHARGEKIND,  "
                         +"T_OFFICE.OFFICE,  "
                         +"T_USERS.USERNAME  "
						 +"FROM H_INHOS_RECORD,T_PATIENT_INFO,S_CHARGE_KIND,T_OFFICE,T_USERS  "
						 +"WHERE H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID  "
						 +"AND S_CHARGE_KIND.CHARGEKINDID = H_INHOS_RECORD.FEETYPEID  "
						 +"AND H_INHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID  "
						 +"AND H_INHOS_RECORD.CHARGEDOCTORID = T_USERS.USERID  "
						 +"AND H_INHOS_RECORD.INHOSID = :INHOSID ";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":INHOSID", InHosID); 
				// No table name is passed, so the result sits in the DataSet's first table under
				// the default name the fill gives it. Callers reach it by index.
				data.ExecuteDataset(strSQL, parameters, TmpEntityData);

				return TmpEntityData;

			}
			catch(Exception exc)
			{
				throw new LogonException(exc.Message,exc);
			}
		}

        public DataSet FindInHosInfo(string InHosNo)
        {
            string strSQL = "";
            DataSet TmpEntityData = new DataSet();
              
            // The guarantor is joined with LEFT JOIN, so a stay without one still comes back, with
            // CAUTIONER null. The ward and fee kind joins are inner and drop a stay that lacks
            // either. The ward's LIMITFUND and the patient's WORKUNIT are also returned.
            strSQL = " SELECT H_INHOS_RECORD.*,CHARGEKIND AS FEETYPE,T_OFFICE.LIMITFUND,T_OFFICE.OFFICE AS INHOSOFFICE  " +
                     " ,USERNAME AS CAUTIONER,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.MARRIAGESTATUS  " +
                     " ,T_PATIENT_INFO.NATION,T_PATIENT_INFO.EMPLOYMENT,T_PATIENT_INFO.HOMEPLACE,T_PATIENT_INFO.MEDICARESAFETYID  " +
                     " ,T_PATIENT_INFO.IDENTITYCARD,S_CHARGE_KIND.ISNOTMEDINSURANCE,T_PATIENT_INFO.WORKUNIT  " +
                     " FROM H_INHOS_RECORD LEFT JOIN T_USERS ON T_USERS.USERID=CAUTIONERID  " +
                     " ,T_PATIENT_INFO,T_OFFICE,S_CHARGE_KIND  " +
                     " WHERE T_OFFICE.OFFICEID=INHOSOFFICEID AND S_CHARGE_KIND.CHARGEKINDID=FEETYPEID  " +
                     " AND H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID  AND INHOSID=@INHOSID " ;

            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add(":INHOSID",InHosNo);
            

            try
            {
                data.ExecuteDataset(strSQL, parameters, TmpEntityData, "H_INHOS_RECORD");
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }

        }

        /// <summary>
        /// 按床位获取病人在院信息(在病例管理界面使用)
        /// </summary>
        /// <param name="bedID"></param>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindInHosInfoByBedID(string bedID, string officeID)
        {
            string strSQL = "";
            DataSet TmpEntityData = new DataSet();
              
            // Two branches replace an outer join to T_USERS. The first takes rows with a guarantor
            // and their name, the second takes rows without one and uses an empty name.
            strSQL = " SELECT * FROM " +
                     " (SELECT H_INHOS_RECORD.*,CHARGEKIND AS FEETYPE,T_OFFICE.LIMITFUND,T_OFFICE.OFFICE AS INHOSOFFICE" +
                     " ,USERNAME AS CAUTIONER,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.MARRIAGESTATUS" +
                     " ,T_PATIENT_INFO.NATION,T_PATIENT_INFO.EMPLOYMENT,T_PATIENT_INFO.HOMEPLACE,T_PATIENT_INFO.MEDICARESAFETYID" +
                     " ,T_PATIENT_INFO.IDENTITYCARD,S_CHARGE_KIND.ISNOTMEDINSURANCE" +
                     " FROM H_INHOS_RECORD,T_PATIENT_INFO,T_OFFICE,S_CHARGE_KIND,T_USERS" +
                     " WHERE T_OFFICE.OFFICEID = INHOSOFFICEID AND T_USERS.USERID = CAUTIONERID AND S_CHARGE_KIND.CHARGEKINDID = FEETYPEID AND H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID" +
                     " AND CAUTIONERID <> '' AND CAUTIONERID IS NOT NULL" +
                     " UNION ALL" +
                     " SELECT H_INHOS_RECORD.*,CHARGEKIND AS FEETYPE,T_OFFICE.LIMITFUND,T_OFFICE.OFFICE AS INHOSOFFICE" +
                     " ,'' AS CAUTIONER,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.MARRIAGESTATUS" +
                     " ,T_PATIENT_INFO.NATION,T_PATIENT_INFO.EMPLOYMENT,T_PATIENT_INFO.HOMEPLACE " +
                     " ,T_PATIENT_INFO.MEDICARESAFETYID,T_PATIENT_INFO.IDENTITYCARD,S_CHARGE_KIND.ISNOTMEDINSURANCE" +
                     " FROM H_INHOS_RECORD,T_PATIENT_INFO,T_OFFICE,S_CHARGE_KIND" +
                     " WHERE T_OFFICE.OFFICEID = INHOSOFFICEID AND (CAUTIONERID IS NULL OR CAUTIONERID = '') AND S_CHARGE_KIND.CHARGEKINDID = FEETYPEID AND H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID) AS A" +
                     " WHERE A.OFFICEBEDID=@OFFICEBEDID AND A.INHOSOFFICEID = :INHOSOFFICEID";
            // The outer WHERE filters after the union, so both branches are built over all stays
            // before the result is cut to one bed in one ward. If several stays are recorded on
            // the same bed and ward, all of them come back.
            QueryParameterCollection parameters = new QueryParameterCollection(2);
            parameters.Add(":OFFICEBEDID", bedID); 
            parameters.Add(":INHOSOFFICEID", officeID);
            

            try
            {
                data.ExecuteDataset(strSQL, parameters, TmpEntityData, "H_INHOS_RECORD");
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
        }

        /// <summary>
        /// 获取没有退院病人档案中最新的一条信息
        /// </summary>
        /// <param name="InHosNo">住院号</param>
        /// <returns></returns>
        public DataSet FindNewInHosInfo(string InHosNo)
        {
            string strSQL = "";
                var ds = new DataSet();

                // All joins are LEFT, so a stay comes back even without a patient, ward or doctor
                // row. ORDER BY sorts INHOSTIMES ascending, the default, and sorts ENTERHOSDATE
                // descending only among rows with the same INHOSTIMES. No INHOSSTATE filter is
                // applied.
                strSQL = "SELECT  HI.*,TP.*,TF.OFFICE,TU.USERNAME FROM H_INHOS_RECORD HI LEFT JOIN T_PATIENT_INFO TP ON HI.DIAGNOSEID=TP.DIAGNOSEID LEFT JOIN T_OFFICE TF ON TF.OFFICEID=HI.INHOSOFFICEID LEFT JOIN T_USERS TU ON TU.USERID=HI.CHARGEDOCTORID WHERE HI.INHOSID=@INHOSID ORDER BY INHOSTIMES,ENTERHOSDATE DESC";

                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":INHOSID", InHosNo);
            try
            {
                // Without a table name the result sits in the first, default-named table.
                data.ExecuteDataset(strSQL, parameters,ds);
                return ds;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
        }

        /// <summary>
        /// 获取已经退院病人档案中最新的一条信息
        /// </summary>
        /// <param name="InHosNo"></param>
        /// <returns></returns>
        public DataSet FindoutHosInfo(string InHosNo)
        {
            string strSql = "";
            var ds = new DataSet();

            // Reads the discharge archive H_LEAVEHOS_RECORD, and every join is LEFT. T_REBATETYPE
            // is joined through the fee kind, so a fee kind with several rebate rows returns the
            // archived stay once per rebate row. The doctor joined here is CLINICDOCTORID, while
            // FindNewInHosInfo joins CHARGEDOCTORID. YYBM and XQDM are aliases of CUSTOMNO and
            // CODENO.
            strSql = " SELECT  HI.*,TP.*,TF.OFFICE,TU.USERNAME,SC.CHARGEKIND,TR.CUSTOMNO AS YYBM,TR.CODENO AS XQDM " +         
                     " FROM H_LEAVEHOS_RECORD HI " +
                     " LEFT JOIN T_PATIENT_INFO TP ON HI.DIAGNOSEID=TP.DIAGNOSEID " +
                     " LEFT JOIN T_OFFICE TF ON TF.OFFICEID=HI.INHOSOFFICEID " +
                     " LEFT JOIN T_USERS TU ON TU.USERID=HI.CLINICDOCTORID " +
                     " LEFT JOIN S_CHARGE_KIND SC ON SC.CHARGEKINDID=HI.FEETYPEID " +
                     " LEFT JOIN T_REBATETYPE TR ON TR.CHARGKINDID = SC.CHARGEKINDID " +
                     " WHERE HI.INHOSID=@INHOSID ";

            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add(":INHOSID", InHosNo);
            try
            {
                data.ExecuteDataset(strSql, parameters, ds);
                return ds;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        //获取住院最大次数

        public DataSet FindMaxInhostimesInfo(string InHosNo)
        {
            string strSql = "";
            var ds = new DataSet();

            // MAX over every stay of one admission number. An aggregate without GROUP BY always
            // yields one row, so a number with no stays returns one row whose INHOSTIMES is
            // DBNull, not an empty table.
            strSql = "SELECT MAX(INHOSTIMES) as INHOSTIMES FROM H_INHOS_RECORD WHERE INHOSID=@INHOSID";

            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add(":INHOSID", InHosNo);
            try
            {
                data.ExecuteDataset(strSql, parameters, ds);
                return ds;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 获取新生孕妇的基本信息
        /// </summary>
        /// <param name="MotherID">母亲ID</param>
        /// <returns></returns>
        public DataSet FindNewInHosInfo_Mother(string MotherID)
        {
            string strSql = "";
            var ds = new DataSet();
            // Returns the stays linked to one mother, each joined to its patient row. A NULL
            // MOTHERID never satisfies the equality, so unlinked stays are never returned.
            strSql = "SELECT H.*,T.* FROM H_INHOS_RECORD H,T_PATIENT_INFO T where H.DIAGNOSEID=T.DIAGNOSEID AND MOTHERID=:MOTHERID AND MOTHERID <> INHOSID";
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add(":MOTHERID", MotherID);
            try
            {
                data.ExecuteDataset(strSql,parameters, ds);
                return ds;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        public DataSet FindNewInHosInfo_Mother(string MotherID,string Sex)
        {
            string strSql = "";
            var ds = new DataSet();
            // Same as the one-argument form, narrowed further by the patient's SEX.
            strSql = "SELECT H.*,T.* FROM H_INHOS_RECORD H,T_PATIENT_INFO T where H.DIAGNOSEID=T.DIAGNOSEID AND MOTHERID=:MOTHERID AND SEX=:SEX AND MOTHERID <> INHOSID";
            QueryParameterCollection parameters = new QueryParameterCollection(2);
            parameters.Add(":MOTHERID", MotherID);
            parameters.Add(":SEX", Sex);
            try
            {
                data.ExecuteDataset(strSql, parameters, ds);
                return ds;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        public DataSet FindLeaveHos_Mother(string MotherID)
        {
            string strSql = "";
            var ds = new DataSet();
            // Reads archived stays for a mother, with no join and no MOTHERID <> INHOSID test. The
            // mother's own archived stay is therefore included when its MOTHERID equals the given
            // id.
            strSql = "SELECT * FROM H_LEAVEHOS_RECORD WHERE MOTHERID=:MOTHERID";
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add(":MOTHERID", MotherID);
            try
            {
                data.ExecuteDataset(strSql, parameters, ds);
                return ds;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }


        /// <summary>
        /// Runs an UPDATE through ExecuteDataset, so the returned DataSet holds no rows and the
        /// affected count is neither returned nor tested. A number with no stay passes without an
        /// error, and every stay under the number is changed.
        /// </summary>
        public DataSet SetMotherID(string InhosID,string state )
        {
            string strSql = "";
            var ds = new DataSet();
            // State "1" marks the admission as its own mother (MOTHERID = INHOSID). Any other
            // value clears MOTHERID. The child lookups leave out rows where MOTHERID equals
            // INHOSID.
            if(state == "1")
            strSql = "UPDATE H_INHOS_RECORD SET MOTHERID=:INHOSID WHERE INHOSID=:INHOSID";
            else
                strSql = "UPDATE H_INHOS_RECORD SET MOTHERID='' WHERE INHOSID=:INHOSID";
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add(":INHOSID", InhosID);
            try
            {
                data.ExecuteDataset(strSql, parameters, ds);
                return ds;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 根据科室名称获取科室病人信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindOfficePatient(string InHosOffice)
        {
            string strSql = "";
            var ds = new DataSet();

            // Filters on the ward's display name, T_OFFICE.OFFICE, although the placeholder is
            // called INHOSOFFICEID, so callers pass the name. The column list ends at
            // RELATIONPOSTCODE, so ALLOWARREARAGEMONEY, TENDLEVEL and the doctor-level columns are
            // not returned, and the ward name as INHOSOFFICE takes the place of INHOSOFFICEID.
            strSql = "SELECT H_INHOS_RECORD.INHOSID,H_INHOS_RECORD.CURRENTINHOSMARK,H_INHOS_RECORD.DIAGNOSEID,H_INHOS_RECORD.CASEID,H_INHOS_RECORD.FEETYPEID,H_INHOS_RECORD.SICKTYPEID,H_INHOS_RECORD.ENTERHOSOFFICEID,H_INHOS_RECORD.LINKMAN,H_INHOS_RECORD.RELATION,T_OFFICE.OFFICE as INHOSOFFICE,H_INHOS_RECORD.ADDRESS,H_INHOS_RECORD.ENTERHOSDATE,H_INHOS_RECORD.LINKMODE,H_INHOS_RECORD.ENTERMODE,H_INHOS_RECORD.ENTERHOSDIAGNOSEID,H_INHOS_RECORD.ENTEROFFICEDATE,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.BEDDATE,H_INHOS_RECORD.ADVANCEMONEY,H_INHOS_RECORD.TOTALCONSUMEMONEY,H_INHOS_RECORD.INHOSTRACK,H_INHOS_RECORD.BALANCEMONEY,H_INHOS_RECORD.CLINICDOCTORID,H_INHOS_RECORD.INTRODUCER,H_INHOS_RECORD.CAUTIONERID,H_INHOS_RECORD.INHOSPURPOSEID,H_INHOS_RECORD.INHOSTIMES,H_INHOS_RECORD.INHOSSTATE,H_INHOS_RECORD.MOTHERID,H_INHOS_RECORD.OPERATORID,H_INHOS_RECORD.BESPEAKID,H_INHOS_RECORD.AGE,H_INHOS_RECORD.AGEUNIT,H_INHOS_RECORD.TRANSACTDATE,H_INHOS_RECORD.MARK,H_INHOS_RECORD.CHARGEDOCTORID,H_INHOS_RECORD.RELATIONTELEPHONE,H_INHOS_RECORD.RELATIONPOSTCODE, " +
                     "T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.MARRIAGESTATUS,T_PATIENT_INFO.NATION,T_PATIENT_INFO.EMPLOYMENT,T_PATIENT_INFO.HOMEPLACE " +
                     " FROM H_INHOS_RECORD,T_PATIENT_INFO,T_OFFICE WHERE INHOSOFFICEID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICE = :INHOSOFFICEID  AND H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID";

            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add(":INHOSOFFICEID", InHosOffice); 
            try
            {
                data.ExecuteDataset(strSql,parameters,ds,"H_INHOS_RECORD");
                return ds;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }


        public DataSet FindePatientByOfficeID(string OfficeID)
        {
            string strSQL = string.Empty;
            DataSet TmpEntityData = new DataSet();

            // E_PATHOLOGICALFIRSTPAGE is LEFT joined on INHOSTIMES against its CURRENTINHOSMARK,
            // the same pairing DeleteInHosInfo uses, so a stay with no first page still returns
            // with INHOSDIAGNOSE null. The charge doctor's name is LEFT joined too. ISPIGEONHOLE
            // is a constant single space. No INHOSSTATE filter is applied, and rows are sorted by
            // bed, then admission number.
            strSQL = " SELECT A.INHOSID,A.CURRENTINHOSMARK,A.DIAGNOSEID,  " +
                     " A.CASEID,A.FEETYPEID,A.SICKTYPEID,A.ENTERHOSOFFICEID,  " +
                     " A.LINKMAN,A.RELATION,C.OFFICE AS INHOSOFFICE,A.ADDRESS,  " +
                     " A.ENTERHOSDATE,A.LINKMODE,A.ENTERMODE,A.ENTERHOSDIAGNOSEID,  " +
                     " A.ENTEROFFICEDATE,A.OFFICEBEDID,A.BEDDATE,A.ADVANCEMONEY,  " +
                     " A.TOTALCONSUMEMONEY,A.INHOSTRACK,A.BALANCEMONEY,A.CLINICDOCTORID,  " +
                     " A.INTRODUCER,A.CAUTIONERID,A.INHOSPURPOSEID,A.INHOSTIMES,  " +
                     " A.INHOSSTATE,A.MOTHERID,A.OPERATORID,A.BESPEAKID,  " +
                     " A.AGE,A.AGEUNIT,A.TRANSACTDATE,A.MARK,A.CHARGEDOCTORID,  " +
                     " A.RELATIONTELEPHONE,A.RELATIONPOSTCODE, A.TENDLEVEL,A.SUPDOCTORID,A.DIRECTORDOCTORID,A.DUTYNURSEID,A.STATUS,  " +
                     " B.PATIENTNAME,B.SEX,B.MARRIAGESTATUS,B.NATION,B.EMPLOYMENT,B.HOMEPLACE,  " +
                     " D.INHOSDIAGNOSE,E.CHARGEKIND,T.USERNAME AS CHARGEDOCTOR,B.BIRTHDAY,' ' as ISPIGEONHOLE,A.INHOSOFFICEID  " +
                     " FROM H_INHOS_RECORD  A  " +
                     " LEFT JOIN E_PATHOLOGICALFIRSTPAGE  D ON  A.INHOSTIMES = D.CURRENTINHOSMARK and a.INHOSID=d.INHOSID  " +
                     " LEFT JOIN T_USERS T ON T.USERID=A.CHARGEDOCTORID,  " +
                     " T_PATIENT_INFO  B,T_OFFICE   C,S_CHARGE_KIND  E  " +
                     " WHERE A.INHOSOFFICEID = C.OFFICEID  " +
                         " AND C.OFFICEID =:INHOSOFFICEID   " +
                         " AND A.DIAGNOSEID=B.DIAGNOSEID AND A.FEETYPEID=E.CHARGEKINDID  " +
                     " ORDER BY A.OFFICEBEDID, A.INHOSID " ;
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add(":INHOSOFFICEID", OfficeID); 

            try
            {
                data.ExecuteDataset(strSQL, parameters, TmpEntityData, "H_INHOS_RECORD");
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 针对医生站住院病人数字签名获取分管医生关心下全科室病人信息
        /// </summary>
        /// <param name="DoctorID"></param>
        /// <param name="OfficeID"></param>
        /// <returns></returns>
        public DataSet FindePatientByDoctorID(string DoctorID, string OfficeID)
        {
            string strSQL = string.Empty;
            DataSet TmpEntityData = new DataSet();

            // Same columns, joins and order as FindePatientByOfficeID, narrowed to one
            // CHARGEDOCTORID inside the ward.
            strSQL = " SELECT A.INHOSID,A.CURRENTINHOSMARK,A.DIAGNOSEID,  " +
                     " A.CASEID,A.FEETYPEID,A.SICKTYPEID,A.ENTERHOSOFFICEID,  " +
                     " A.LINKMAN,A.RELATION,C.OFFICE AS INHOSOFFICE,A.ADDRESS,  " +
                     " A.ENTERHOSDATE,A.LINKMODE,A.ENTERMODE,A.ENTERHOSDIAGNOSEID,  " +
                     " A.ENTEROFFICEDATE,A.OFFICEBEDID,A.BEDDATE,A.ADVANCEMONEY,  " +
                     " A.TOTALCONSUMEMONEY,A.INHOSTRACK,A.BALANCEMONEY,A.CLINICDOCTORID,  " +
                     " A.INTRODUCER,A.CAUTIONERID,A.INHOSPURPOSEID,A.INHOSTIMES,  " +
                     " A.INHOSSTATE,A.MOTHERID,A.OPERATORID,A.BESPEAKID,  " +
                     " A.AGE,A.AGEUNIT,A.TRANSACTDATE,A.MARK,A.CHARGEDOCTORID,  " +
                     " A.RELATIONTELEPHONE,A.RELATIONPOSTCODE, A.TENDLEVEL,A.SUPDOCTORID,A.DIRECTORDOCTORID,A.DUTYNURSEID,A.STATUS,  " +
                     " B.PATIENTNAME,B.SEX,B.MARRIAGESTATUS,B.NATION,B.EMPLOYMENT,B.HOMEPLACE,  " +
                     " D.INHOSDIAGNOSE,E.CHARGEKIND,T.USERNAME AS CHARGEDOCTOR,B.BIRTHDAY,' ' as ISPIGEONHOLE,A.INHOSOFFICEID  " +
                     " FROM H_INHOS_RECORD A LEFT JOIN E_PATHOLOGICALFIRSTPAGE  D ON  A.INHOSTIMES = D.CURRENTINHOSMARK and a.INHOSID=d.INHOSID   " +
                     " LEFT JOIN T_USERS T ON T.USERID=A.CHARGEDOCTORID,  " +
                     " T_PATIENT_INFO  B,T_OFFICE C,S_CHARGE_KIND  E  "+
                     " WHERE A.INHOSOFFICEID = C.OFFICEID  " +
                         " AND A.CHARGEDOCTORID =:DOCTORID "+
                         " AND C.OFFICEID = :INHOSOFFICEID " +
                         " AND A.DIAGNOSEID=B.DIAGNOSEID  AND A.FEETYPEID=E.CHARGEKINDID "+
                     " ORDER BY A.OFFICEBEDID, A.INHOSID " ;
            QueryParameterCollection parameters = new QueryParameterCollection(2);
            parameters.Add(":DoctorID", DoctorID);
            parameters.Add(":INHOSOFFICEID", OfficeID); 

            try
            {
                data.ExecuteDataset(strSQL, parameters, TmpEntityData, "H_INHOS_RECORD");
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        public string FindDiagnoseIDByInHosID(string InHosID)
        {
            string strSQL = "SELECT DIAGNOSEID FROM H_INHOS_RECORD WHERE INHOSID=:INHOSID";
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add(":INHOSID", InHosID); 
 
            try
            {
                // Returns the DIAGNOSEID of the first row the database hands back, or an empty
                // string when the scalar is null. There is no ORDER BY, so when stays under one
                // number carry different ids, the database decides which comes first.
                object TmpStr = null;
                TmpStr = data.ExecuteScalar(strSQL, parameters);
                if (TmpStr != null)
                {
                    string ReturnStr = TmpStr.ToString();
                    return ReturnStr;
                }
                return "";
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }

        }
        public string FindDiagnoseIDByCaseID(string CaseID)
        {

            // Same lookup keyed on CASEID. FindInHosInfoByCaseID uses it to find the patient for
            // its second table.
            string strSQL = "SELECT DIAGNOSEID FROM H_INHOS_RECORD WHERE CASEID=:CASEID";
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add(":CASEID", CaseID); 
            try
            {
                object TmpStr = null;
                TmpStr = data.ExecuteScalar(strSQL, parameters);
                if (TmpStr != null)
                {
                    string ReturnStr = TmpStr.ToString();
                    return ReturnStr;
                }
                return "";
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
        }
        /// <summary>
        /// 按诊断序号查病人在院信息
        /// </summary>
        /// <param name="DIAGNOSEID">诊断序号</param>
        /// <returns>病人信息源</returns>
        public DataSet FindInHosInfoByDiagnoseid( string DIAGNOSEID )
        {
            try
            {
                SqlStruct TmpSqlStruct = new SqlStruct();
                // Inner joins to the patient and the fee kind, so a stay whose FEETYPEID is not in
                // S_CHARGE_KIND does not come back. Both HIR.* and TPI.* appear, so names shared
                // by the two tables come from each side, followed by CHARGEKIND.
                string strSQL = "SELECT HIR.*,TPI.*,SCK.CHARGEKIND" +
                                " FROM H_INHOS_RECORD HIR,T_PATIENT_INFO TPI,S_CHARGE_KIND SCK" +
                                " WHERE HIR.DIAGNOSEID =:DIAGNOSEID"+
                                " AND HIR.DIAGNOSEID=TPI.DIAGNOSEID" +
                                " AND HIR.FEETYPEID=SCK.CHARGEKINDID" ;
                EntityData.His.Inpatient.InHosRecordData TmpEntityData = new EntityData.His.Inpatient.InHosRecordData();

                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":DIAGNOSEID",DIAGNOSEID);

                data.ExecuteDataset(strSQL, parameters, TmpEntityData, "H_INHOS_RECORD");
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        public DataSet FindInHosInfoByInHosID(string InHosID)
        {
            try
            {
                string strSQL = string.Empty;
                string DiagnoseID = string.Empty;
                DataSet TmpEntityData = new DataSet();
                System.Data.DataTable TmpTable = new System.Data.DataTable();
                EntityData.His.Inpatient.InHosRecordData TmpInHosRecordData = new EntityData.His.Inpatient.InHosRecordData();
                EntityData.His.Common.PatientInfoData TmpPatientInfoData = new EntityData.His.Common.PatientInfoData();
                QueryParameterCollection inHosParameters = new QueryParameterCollection(1);
                QueryParameterCollection patientParameters = new QueryParameterCollection(1);

                DataSet testInhos = new DataSet();
                // Empty copies of the two typed schemas are added first, the admission schema and
                // then the patient schema. The check below reads the admission rows through
                // Tables[0], so this order matters.
                TmpTable = TmpInHosRecordData.Tables[0].Clone();
                TmpEntityData.Tables.Add(TmpTable);
                TmpTable = TmpPatientInfoData.Tables[0].Clone();
                TmpEntityData.Tables.Add(TmpTable);
                //住户基本信息

                strSQL = " SELECT H_INHOS_RECORD.*,T_PATIENT_INFO.MEDICARETYPE,T_OFFICE.OFFICE AS INHOSOFFICENAME,A.OFFICE AS ENTERHOSOFFICE,'' AS CHARGEDOCTOR,S_CHARGE_KIND.CHARGEKIND AS FEETYPE,'' AS SICKNESSNAME,S_CHARGE_KIND.ISNOTMEDINSURANCE "
                        +" FROM H_INHOS_RECORD,T_PATIENT_INFO,T_OFFICE,T_OFFICE "
                        +" A,S_CHARGE_KIND "
                        +" WHERE INHOSID=:INHOSID "
                        +" AND H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID "
                        +" AND H_INHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID "
                        +" AND H_INHOS_RECORD.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID "
                        +" AND A.OFFICEID = ENTERHOSOFFICEID "
                        +" AND (H_INHOS_RECORD.ENTERHOSDIAGNOSEID='' OR H_INHOS_RECORD.ENTERHOSDIAGNOSEID IS NULL) "
                        +" UNION "
                        +" SELECT H_INHOS_RECORD.*,T_PATIENT_INFO.MEDICARETYPE,T_OFFICE.OFFICE AS INHOSOFFICENAME,A.OFFICE AS ENTERHOSOFFICE,'' AS CHARGEDOCTOR,S_CHARGE_KIND.CHARGEKIND AS FEETYPE,S.SICKNESSNAME,S_CHARGE_KIND.ISNOTMEDINSURANCE "
                        +" FROM H_INHOS_RECORD,T_PATIENT_INFO,T_OFFICE,T_OFFICE "
                        +" A,S_CHARGE_KIND,S_SICKNESSCODE S "
                        +" WHERE INHOSID=:INHOSID "
                        +" AND H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID "
                        +" AND H_INHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID "
                        +" AND H_INHOS_RECORD.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID "
                        +" AND A.OFFICEID = ENTERHOSOFFICEID "
                        +" AND H_INHOS_RECORD.ENTERHOSDIAGNOSEID = S.SICKNESSID ";

                // The UNION splits on ENTERHOSDIAGNOSEID. A blank or null code yields SICKNESSNAME
                // ''. Any other code is looked up in S_SICKNESSCODE, and a code missing there
                // drops the stay from both branches. T_OFFICE is joined twice: as the current ward
                // (INHOSOFFICENAME) and, under alias A, as the entry ward (ENTERHOSOFFICE). UNION
                // removes rows that are equal in every column, and CHARGEDOCTOR is a constant ''.
                inHosParameters.Add(":INHOSID", InHosID);

                data.ExecuteDataset(strSQL, inHosParameters, TmpEntityData, "H_INHOS_RECORD");
                // An admission number that matches nothing is reported as a missing patient
                // instead of an empty set. The first row's DIAGNOSEID then selects the patient
                // record.
                if (TmpEntityData.Tables[0].Rows.Count == 0)//没查到数据
                {
                    throw new LogonException("没有该病人信息!");
                }
                // The trimmed DIAGNOSEID of the first admission row selects the single patient
                // record that goes into the second table.
                DiagnoseID = TmpEntityData.Tables[0].Rows[0]["DIAGNOSEID"].ToString().Trim();


                strSQL = "SELECT * FROM T_PATIENT_INFO WHERE DIAGNOSEID=:DIAGNOSEID";
                patientParameters.Add(":DIAGNOSEID",DiagnoseID);

                // Fills the table named T_PATIENT_INFO with every column of the patient row.
                data.ExecuteDataset(strSQL, patientParameters, TmpEntityData, "T_PATIENT_INFO");
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
        }

        public DataSet FindInHosInfoByInHosID(string InHosID,int CurrentInHosMark)
        {
            try
            {
                SqlStruct TmpSqlStruct = new SqlStruct();
                // Exact lookup by the composite key with no joins, so the typed set gets only
                // H_INHOS_RECORD columns.
                string strSQL = "SELECT  * FROM H_INHOS_RECORD WHERE H_INHOS_RECORD.INHOSID =:INHOSID AND H_INHOS_RECORD.CURRENTINHOSMARK=:CURRENTINHOSMARK";
                EntityData.His.Inpatient.InHosRecordData TmpEntityData = new EntityData.His.Inpatient.InHosRecordData();

                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add(":INHOSID",InHosID);
                parameters.Add(":CURRENTINHOSMARK",CurrentInHosMark);
                data.ExecuteDataset(strSQL, parameters, TmpEntityData, "H_INHOS_RECORD");
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
        }

        public DataSet FindInHosInfoByInHosIDD(string InHosID)
        {
            try
            {
                SqlStruct TmpSqlStruct = new SqlStruct();
                // Every stay of an admission number, with no joins and no order. It differs from
                // FindInHosInfoByInHosID(string, int) only in not filtering on the stay mark.
                string strSQL = "SELECT  * FROM H_INHOS_RECORD WHERE H_INHOS_RECORD.INHOSID =:INHOSID";
                EntityData.His.Inpatient.InHosRecordData TmpEntityData = new EntityData.His.Inpatient.InHosRecordData();

                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add(":INHOSID", InHosID);
                data.ExecuteDataset(strSQL,parameters, TmpEntityData, "H_INHOS_RECORD");
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
        }

        //取一个患者在院信息  入院登记后用的 再查一次
        public DataSet GetInHosPatientInfo(string InHosID)
        {
            try
            {
                SqlStruct TmpSqlStruct = new SqlStruct();
                // All stays of the number, with patient columns and the fee kind name. The inner
                // join to S_CHARGE_KIND means a stay with an unknown fee type returns no row.
                // UpdateInHosInfo reads its stored record through this method.
                string strSQL = "SELECT H_INHOS_RECORD.*,T_PATIENT_INFO.*,S_CHARGE_KIND.CHARGEKIND FROM H_INHOS_RECORD,T_PATIENT_INFO,S_CHARGE_KIND WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND H_INHOS_RECORD.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID AND INHOSID=:INHOSID ";
                EntityData.His.Inpatient.InHosRecordData TmpEntityData = new EntityData.His.Inpatient.InHosRecordData();
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":INHOSID", InHosID);
                data.ExecuteDataset(strSQL,parameters, TmpEntityData, "H_INHOS_RECORD");
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
        }

        public DataSet FindInHosPatientInfoByCardID(string CardID)
        {
            try
            {
                SqlStruct TmpSqlStruct = new SqlStruct();
                // Adds up advances and consumption over current and discharged stays for the same
                // card. Discharged rows give 0 as balance, so the summed balance comes only from
                // current stays.
                string strSQL = "select INHOSID, DIAGNOSEID,CASEID,INHOSOFFICEID,OFFICEBEDID,sum(ADVANCEMONEY) as ADVANCEMONEY, sum(TOTALCONSUMEMONEY) as TOTALCONSUMEMONEY, sum(BalanceMoney) as BalanceMoney,PATIENTNAME,SEX, BIRTHDAY, CARDID ,CHARGEKIND "+
" from ( "+
"SELECT  H_INHOS_RECORD.INHOSID, H_INHOS_RECORD.DIAGNOSEID,  H_INHOS_RECORD.CASEID,H_INHOS_RECORD.INHOSOFFICEID,H_INHOS_RECORD.OFFICEBEDID,  H_INHOS_RECORD.ADVANCEMONEY, H_INHOS_RECORD.TOTALCONSUMEMONEY,H_INHOS_RECORD.BalanceMoney,T_PATIENT_INFO.PATIENTNAME,  T_PATIENT_INFO.SEX, T_PATIENT_INFO.BIRTHDAY, T_PATIENT_INFO.CARDID ,S_CHARGE_KIND.CHARGEKIND  FROM H_INHOS_RECORD,T_PATIENT_INFO,S_CHARGE_KIND  WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND H_INHOS_RECORD.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID AND T_PATIENT_INFO.CARDID=:CARDID "+
"union "+
"SELECT  H_LEAVEHOS_RECORD.INHOSID, H_LEAVEHOS_RECORD.DIAGNOSEID,  H_LEAVEHOS_RECORD.CASEID,H_LEAVEHOS_RECORD.INHOSOFFICEID,H_LEAVEHOS_RECORD.OFFICEBEDID,  H_LEAVEHOS_RECORD.ADVANCEMONEY, H_LEAVEHOS_RECORD.TOTALCONSUMEMONEY,0 as BalanceMoney,T_PATIENT_INFO.PATIENTNAME,  T_PATIENT_INFO.SEX, T_PATIENT_INFO.BIRTHDAY, T_PATIENT_INFO.CARDID ,S_CHARGE_KIND.CHARGEKIND  FROM H_LEAVEHOS_RECORD,T_PATIENT_INFO,S_CHARGE_KIND  WHERE H_LEAVEHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND H_LEAVEHOS_RECORD.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID AND T_PATIENT_INFO.CARDID=:CARDID "+
")T group by INHOSID, DIAGNOSEID,CASEID,INHOSOFFICEID,OFFICEBEDID,PATIENTNAME,SEX, BIRTHDAY, CARDID ,CHARGEKIND ";
                // The UNION inside the derived table removes rows that are equal in every selected
                // column before the sums run, so two identical contributions count once. The outer
                // GROUP BY then yields one row for each combination of the grouped columns, with
                // the three money columns summed.
                DataSet TmpEntityData = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":CARDID",CardID);
                data.ExecuteDataset(strSQL, parameters, TmpEntityData, "H_INHOS_RECORD");
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
        }

        public DataSet FindInHosInfoByCaseID(string CaseID)
        {
            string strSQL = "";
            DataSet TmpEntityData = new DataSet();
            DataTable TmpTable = new DataTable();
            EntityData.His.Inpatient.InHosRecordData TmpInHosRecordData = new EntityData.His.Inpatient.InHosRecordData();
            // Empty copies of the admission and patient schemas are added first, in that order.
            // This setup runs outside the try, so a failure here reaches the caller unwrapped.
            TmpTable = TmpInHosRecordData.Tables[0].Clone();
            TmpEntityData.Tables.Add(TmpTable);
            EntityData.His.Common.PatientInfoData TmpPatientInfoData = new EntityData.His.Common.PatientInfoData();
            TmpTable = TmpPatientInfoData.Tables[0].Clone();
            TmpEntityData.Tables.Add(TmpTable);
            //住户基本信息
            strSQL = "SELECT * FROM H_INHOS_RECORD WHERE CASEID=:CASEID";

            QueryParameterCollection inHosParameters = new QueryParameterCollection(1);
            inHosParameters.Add(":CASEID", CaseID);
            try
            {
                // Loads every stay that carries this case id.
                data.ExecuteDataset(strSQL,inHosParameters, TmpEntityData,"H_INHOS_RECORD");
                string DiagnoseID = "";
                // The patient id comes from a second query on the same case id, not from the rows
                // just loaded. FindDiagnoseIDByCaseID returns the first id it finds.
                DiagnoseID = this.FindDiagnoseIDByCaseID(CaseID);


                strSQL = "SELECT * FROM T_PATIENT_INFO WHERE DIAGNOSEID=:DIAGNOSEID";
                QueryParameterCollection patientParameters = new QueryParameterCollection(1);
                patientParameters.Add(":DIAGNOSEID",DiagnoseID);
                data.ExecuteDataset(strSQL,patientParameters, TmpEntityData, "T_PATIENT_INFO");

            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
            return TmpEntityData;
        }

        /// <summary>
        /// Matches the exact patient name, with no wildcard. Every patient and every stay with that
        /// name comes back, in the two tables.
        /// </summary>
        public DataSet FindInHosInfoByPatientName(string name)
        {
            string strSQL = "";
            DataSet TmpEntityData = new DataSet();
            DataTable TmpTable = new DataTable();
            EntityData.His.Inpatient.InHosRecordData TmpInHosRecordData = new EntityData.His.Inpatient.InHosRecordData();
            TmpTable = TmpInHosRecordData.Tables[0].Clone();
            TmpEntityData.Tables.Add(TmpTable);
            EntityData.His.Common.PatientInfoData TmpPatientInfoData = new EntityData.His.Common.PatientInfoData();
            TmpTable = TmpPatientInfoData.Tables[0].Clone();
            TmpEntityData.Tables.Add(TmpTable);
            //住户基本信息
            strSQL = "SELECT H_INHOS_RECORD.* FROM H_INHOS_RECORD,T_PATIENT_INFO WHERE T_PATIENT_INFO.PATIENTNAME=:NAME " +
                     " AND H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID";
            QueryParameterCollection inHosParameters = new QueryParameterCollection(1);
            inHosParameters.Add(":NAME",name);
            try
            {
                data.ExecuteDataset(strSQL, inHosParameters, TmpEntityData, "H_INHOS_RECORD");
                string DiagnoseID = "";
                // The name is passed to the case-number lookup and the result is never used. The
                // patient rows are loaded by name right after.
                DiagnoseID = FindDiagnoseIDByCaseID(name);


                strSQL = "SELECT * FROM T_PATIENT_INFO WHERE PATIENTNAME=:NAME";
                QueryParameterCollection patientParameters = new QueryParameterCollection(1);
                patientParameters.Add(":NAME", name);
                data.ExecuteDataset(strSQL, patientParameters, TmpEntityData, "T_PATIENT_INFO");
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
            return TmpEntityData;
        }

        /// <summary>
        /// 查询已结算病人在院信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindInHosAccountBalancePatientInfo()
        {
            string strSQL = "";
            DataSet TmpEntityData = new DataSet();
            EntityData.His.Inpatient.InHosRecordData TmpInHosRecordData = new EntityData.His.Inpatient.InHosRecordData();
            // Not inside try, so database errors reach the caller unwrapped, unlike most methods
            // in this class. The same is true for the other methods without try.
            strSQL = "SELECT * FROM H_INHOS_RECORD WHERE INHOSSTATE=1";
            // INHOSSTATE=1 selects settled stays with no join, the same test IsBanlancedbyInHosID
            // applies to a single stay.
            data.ExecuteDataset(strSQL, TmpEntityData, "H_INHOS_RECORD");
            return TmpEntityData;
        }

        /// <summary>
        /// 查询未结算病人在院信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindInHosNonAccountBalancePatientInfo()
        {
            string strSQL = "";
            DataSet TmpEntityData = new DataSet();
            // Unsettled stays (INHOSSTATE=0) joined to the patient and sorted by admission number.
            strSQL = "SELECT * FROM H_INHOS_RECORD,T_PATIENT_INFO WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND INHOSSTATE=0 ORDER BY H_INHOS_RECORD.INHOSID";
            data.ExecuteDataset(strSQL, TmpEntityData, "H_INHOS_RECORD");
            return TmpEntityData;

        }

        public DataSet FindInHosNonAccountBalancePatientInfo(string InHosID)
        {
            string strSQL = "";
            DataSet TmpEntityData = new DataSet();
            // DeleteInHosInfo uses this to find the stay it moves. The doctor join is LEFT, but
            // the patient, fee kind and ward joins are inner, so a stay that lacks any of those
            // reads as not found there. The doctor's USERNAME and the ward's OFFICE and OFFICEID
            // lead the column list.
            strSQL = " SELECT U.USERNAME, T.OFFICE,T.OFFICEID, H.*,T_PATIENT_INFO.*, S_CHARGE_KIND.CHARGEKIND AS FEETYPE " +
                " FROM H_INHOS_RECORD H " +
                " LEFT JOIN T_USERS U ON H.CHARGEDOCTORID=U.USERID " +
                " ,T_PATIENT_INFO,S_CHARGE_KIND ,T_OFFICE T" +
                " WHERE H.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID " +
                " AND INHOSSTATE=0" +
                " AND H.INHOSID =:INHOSID" +
                " AND S_CHARGE_KIND.CHARGEKINDID = H.FEETYPEID" +
                " AND T.OFFICEID = H.INHOSOFFICEID";

            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add(":INHOSID", InHosID);
            data.ExecuteDataset(strSQL, parameters, TmpEntityData, "H_INHOS_RECORD");
            return TmpEntityData;

        }



        public DataSet FindRollItem()
        {
            string strSQL = "";
            EntityData.His.Inpatient.InHosRollFeeData TmpEntityData = new EntityData.His.Inpatient.InHosRollFeeData();
            // Builds template rows for the rolling-fee set from every D_SUMMARY_INFO item with
            // ROLLTYPE=1. INHOSID is the constant '0' and BEDID the constant '-1', not real keys.
            // UNITPRICE is returned as PRICE.
            strSQL = "SELECT '0' AS INHOSID,ITEMID AS CHARGEITEMID,CHARGEITEM,UNIT,UNITPRICE AS PRICE,'-1' BEDID FROM D_SUMMARY_INFO WHERE ROLLTYPE=1";
            data.ExecuteDataset(strSQL, TmpEntityData, "H_INHOS_ROLLFEE");
            return TmpEntityData;
        }

        public DataSet RollRefound(String InHosID)
        {
            string strSQL = "";
            EntityData.His.Inpatient.InHosRollFeeData TmpEntityData = new EntityData.His.Inpatient.InHosRollFeeData();
            // Returns the stay's charge rows of ACCOUNTSTYPE '滚动' that are not cancelled
            // (CANCELMARK=0), with BEDID '-1', in the rolling-fee set's H_INHOS_ROLLFEE table.
            // rollRefound further down differs only in the case of its first letter and returns a
            // joined form of the same rows.
            strSQL = "SELECT H_INHOSCHARGE_DETAIL.*,'-1' as BEDID FROM H_INHOSCHARGE_DETAIL where accountstype='滚动' and cancelmark=0 and INHOSID =:INHOSID";
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add(":INHOSID", InHosID);
            data.ExecuteDataset(strSQL, parameters, TmpEntityData, "H_INHOS_ROLLFEE");
            return TmpEntityData;

        }
        /// <summary>
        /// 获取一次性收费项目
        /// </summary>
        /// <param name="rollType"></param>
        /// <returns></returns>
        public DataSet FindOneItem(int rollType)
        {
            string strSQL = "";
            DataSet TmpEntityData = new DataSet();
            // Lists the items of one ROLLTYPE with their price and ESPECIALCHECK value.
            strSQL = "SELECT ITEMID,CHARGEITEM,UNITPRICE,ESPECIALCHECK FROM D_SUMMARY_INFO WHERE ROLLTYPE=:ROLLTYPE";
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add(":ROLLTYPE", rollType);
            data.ExecuteDataset(strSQL,parameters,TmpEntityData, "D_SUMMARY_INFO");
            return TmpEntityData;
        }
        /// <summary>
        /// 获取病区病床信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindOfficeBedID()
        {
            string strSQL = "";
            DataSet TmpEntityData = new DataSet();
            // A bed counts as free when no stay holds the same ward and bed; BEDISUSE is not read.
            // Because of the inner join to T_OFFICE inside the subquery, a stay whose ward has no
            // T_OFFICE row does not hold its bed here. INHOSSTATE is not tested, so a settled stay
            // still holds its bed.
            strSQL = "SELECT OFFICEID,BEDID FROM H_BED_FILE WHERE NOT EXISTS " +
                      "( SELECT OFFICEID,OFFICEBEDID  FROM H_INHOS_RECORD,T_OFFICE WHERE H_INHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID" +
                      " AND H_INHOS_RECORD.INHOSOFFICEID = H_BED_FILE.OFFICEID AND H_INHOS_RECORD.OFFICEBEDID = H_BED_FILE.BEDID)";

            data.ExecuteDataset(strSQL, TmpEntityData, "H_BED_FILE");
            return TmpEntityData;
        }
        /// <summary>
        /// 查询已结算病人信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindAccountPatientInfo()
        {

            string strSQL = "";
            DataSet TmpEntityData = new DataSet();
            // First table: settled stays (INHOSSTATE=1) with patient name and sex and the ward
            // name as INHOSOFFICE, sorted by ward name. Numbers containing '+' are skipped, as in
            // GetInHosList and FindInHosInfo().
            strSQL = "SELECT H_INHOS_RECORD.INHOSID,H_INHOS_RECORD.CURRENTINHOSMARK,H_INHOS_RECORD.DIAGNOSEID,H_INHOS_RECORD.CASEID,H_INHOS_RECORD.FEETYPEID,H_INHOS_RECORD.SICKTYPEID,H_INHOS_RECORD.ENTERHOSOFFICEID,H_INHOS_RECORD.LINKMAN,H_INHOS_RECORD.RELATION,H_INHOS_RECORD.INHOSOFFICEID,H_INHOS_RECORD.ADDRESS,H_INHOS_RECORD.ENTERHOSDATE,H_INHOS_RECORD.LINKMODE,H_INHOS_RECORD.ENTERMODE,H_INHOS_RECORD.ENTERHOSDIAGNOSEID,H_INHOS_RECORD.ENTEROFFICEDATE,H_INHOS_RECORD.OFFICEBEDID,T_OFFICE.OFFICE AS INHOSOFFICE,H_INHOS_RECORD.BEDDATE,H_INHOS_RECORD.ADVANCEMONEY,H_INHOS_RECORD.TOTALCONSUMEMONEY,H_INHOS_RECORD.INHOSTRACK,H_INHOS_RECORD.BALANCEMONEY,H_INHOS_RECORD.CLINICDOCTORID,H_INHOS_RECORD.INTRODUCER,H_INHOS_RECORD.CAUTIONERID,H_INHOS_RECORD.INHOSPURPOSEID,H_INHOS_RECORD.INHOSTIMES,H_INHOS_RECORD.INHOSSTATE,H_INHOS_RECORD.MOTHERID,H_INHOS_RECORD.OPERATORID,H_INHOS_RECORD.BESPEAKID,H_INHOS_RECORD.AGE,H_INHOS_RECORD.AGEUNIT,H_INHOS_RECORD.TRANSACTDATE,H_INHOS_RECORD.MARK,H_INHOS_RECORD.CHARGEDOCTORID,H_INHOS_RECORD.RELATIONTELEPHONE,H_INHOS_RECORD.RELATIONPOSTCODE,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX FROM H_INHOS_RECORD,T_PATIENT_INFO,T_OFFICE WHERE T_OFFICE.OFFICEID = H_INHOS_RECORD.INHOSOFFICEID AND H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND INHOSSTATE=1 AND INHOSID NOT LIKE '%+%' ORDER BY T_OFFICE.OFFICE ASC";
            data.ExecuteDataset(strSQL, TmpEntityData, "H_INHOS_RECORD");

            // Second table, INHOSOFFICE: the distinct wards of the same settled stays, under the
            // same filters and order, so the two tables list matching wards.
            strSQL = "SELECT DISTINCT T_OFFICE.OFFICE AS INHOSOFFICE,INHOSOFFICEID FROM H_INHOS_RECORD,T_PATIENT_INFO,T_OFFICE WHERE T_OFFICE.OFFICEID = H_INHOS_RECORD.INHOSOFFICEID AND H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND INHOSSTATE=1 AND INHOSID NOT LIKE '%+%' ORDER BY T_OFFICE.OFFICE ASC";
            data.ExecuteDataset(strSQL, TmpEntityData, "INHOSOFFICE");
            return TmpEntityData;
        }

        /// <summary>
        /// 更新担保余额
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="zhf"></param>
        public void updateInHosCharge(string inHosID, double zhf)
        {
            // The amount is rounded once before binding, so both columns move by exactly the same
            // value. Example: an amount of 50 lowers TOTALCONSUMEMONEY from 300 to 250 and raises
            // BALANCEMONEY from 100 to 150, and their sum stays 400.
            zhf = DecimalRound.Round(zhf, 2);
            string str="";
            // Changes every stay under the admission number, not just one stay. The same value is
            // bound twice under two names, ZHF and ZHF1, one for each placeholder.
            str = "UPDATE H_INHOS_RECORD SET TOTALCONSUMEMONEY=TOTALCONSUMEMONEY-:ZHF,BALANCEMONEY=BALANCEMONEY+:ZHF1 WHERE INHOSID=:INHOSID";
            QueryParameterCollection parameters = new QueryParameterCollection(2);
            parameters.Add(":ZHF",zhf);
            parameters.Add(":ZHF1", zhf);
            parameters.Add(":INHOSID",inHosID) ;
            
            try
            {
                int i = data.ExecuteNonQuery(str,parameters);
                // Zero rows means no stay with this number exists.
                if (i == 0)
                {
                    throw new LogonException("数据更新失败!");
                }
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// The reverse move, done by negating the amount. For example, 20 adds 20 to the consumed
        /// total and takes 20 from the balance.
        /// </summary>
        public void updateInHosChargeByInc(string inHosID, double zhf)
        {
            updateInHosCharge(inHosID, -zhf);
        }
        /// <summary>
        /// 删除患者在科所有信息并移入退科信息档案中
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <param name="OperatorID">操作员ID</param>
        /// <param name="IfReturnForegift">是否还订金</param>
        public void DeleteInHosInfo(string inHosID, string OperatorID, bool IfReturnForegift)
        {
            // Moves one admission out of the in-hospital tables into the discharge archive and
            // deletes its dependent rows. Each statement runs on its own through the shared data
            // access object, so the steps are not one transaction here. If a later step throws,
            // the earlier inserts and deletes stay done unless the caller wraps the call in a
            // transaction.
            string strSQL = "";
            string NewInHosID = "";
            // Holds the archive number the search settles on. Every archive insert below writes it
            // in place of the real admission number.
            DataSet tempDs = null;

            //生成退院档案使用的住院号，检查其是否已经存在
            var n = 0;
            // Searches for an archive number that is not yet used. It tries the prefixes "d000"
            // through "d099" in front of the admission number with its first four characters
            // dropped. For example, if the admission number is "0012345678" and d000 is already
            // taken, the first candidate is "d000345678" and the next is "d001345678".
            while (n < 100)
            {
                // Substring(4) throws when the admission number is shorter than four characters.
                // In that case the archive number can never be built.
                NewInHosID = "d" + n.ToString().PadLeft(3,'0') + inHosID.Substring(4);
                // This search and the lookups up to the try run outside it, so their errors, such
                // as the Substring failure or a query error, reach the caller unwrapped. Each
                // candidate is checked by asking LeaveHosRecordDAO for archived stays under that
                // number.
                tempDs = new LeaveHosRecordDAO(this.data).FindOutHosByInHosID(NewInHosID);
                // The first candidate with no archived rows ends the search.
                if (tempDs.Tables[0].Rows.Count == 0)
                {
                    break;
                }
                // If all 100 candidates are taken, the loop ends with n at 100. NewInHosID is then
                // left as the "d099" candidate, which already exists in the archive.
                n += 1;
            }

            string BedID = "";
            int InHosMarkNo = 0;
            int InHosTime = 0;
            string PatientID = string.Empty;
            string OfficeID = string.Empty;
            DataSet InHosds = null;
            // Only an admission that is not yet settled (INHOSSTATE=0) is found here. A settled
            // admission fails with the "no in-hospital record" message before anything is changed.
            InHosds = FindInHosNonAccountBalancePatientInfo(inHosID);
            if (InHosds.Tables[0].Rows.Count == 0)
            {
                throw new LogonException("没有找到住院号是[" + inHosID + "]的在院信息");
            }
            BedID = InHosds.Tables[0].Rows[0]["OFFICEBEDID"].ToString();
            // CURRENTINHOSMARK and INHOSTIMES are read separately because the later deletes key on
            // different ones. The medical-record tables use INHOSTIMES as their CURRENTINHOSMARK,
            // while the pad, consultation and audit tables use the admission mark.
            InHosMarkNo = Convert.ToInt32(InHosds.Tables[0].Rows[0]["CURRENTINHOSMARK"]);
            // DIAGNOSEID selects the patient master row that gets flagged below when this is the
            // first stay.
            PatientID = InHosds.Tables[0].Rows[0]["DIAGNOSEID"].ToString();
            InHosTime = Convert.ToInt32(InHosds.Tables[0].Rows[0]["INHOSTIMES"]);

            OfficeID = InHosds.Tables[0].Rows[0]["INHOSOFFICEID"].ToString();

            // One parameter collection serves every statement. Each step clears it first, so no
            // placeholder from the previous statement is bound to the next one.
            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                n = 0;
                // Only the first stay (mark 1) writes an audit row and flags the patient master
                // record as '删除住院'. For later stays the patient row is left as it is.
                if (InHosMarkNo == 1)
                {
                    parameters.Clear();
                    // Admission numbers that contain '+' skip the audit insert. They still get the
                    // patient flag below. The reports in this class also leave out '+' numbers
                    // through NOT LIKE '%+%'.
                    if (inHosID.IndexOf("+") < 0)
                    {
                        // The audit row copies FEETYPEID, LINKMAN, RELATION, ADDRESS,
                        // RELATIONPOSTCODE, LINKMODE, RELATIONTELEPHONE, ENTERHOSDIAGNOSEID,
                        // ENTERMODE, INHOSPURPOSEID, INHOSTRACK, AGE, AGEUNIT and CASEID as OLD
                        // values with empty NEW values. NEWAGE takes AGE instead of an empty
                        // value. AGAINUSEMARK and OPERATETYPE are 0 here, while UpdateInHosInfo
                        // writes 1 for both. OPERATEDATE comes from the database clock.
                        strSQL = "INSERT INTO H_DELINHOS_INFO(INHOSID,OPERATEDATE,OPERATORID,AGAINUSEMARK,CURRENTINHOSMARK,OLDFEETYPEID,NEWFEETYPEID,OLDLINKMAN,NEWLINKMAN,OLDRELATION,NEWRELATION , OLDADDRESS,NEWADDRESS,OLDPOSTCODE,NEWPOSTCODE,OLDLINKMODE,NEWLINKMODE,OLDTELEPHONE,NEWTELEPHONE,OLDENTERHOSDIAGNOSEID,NEWENTERHOSDIAGNOSEID,OLDENTERMODE,NEWENTERMODE,OLDINHOSPURPOSEID,NEWINHOSPURPOSEID,OLDINHOSTRACK,NEWINHOSTRACK,OLDAGE,NEWAGE,OLDAGEUNIT,NEWAGEUNIT,OLDCASEID,NEWCASEID,OPERATETYPE,AGAINCASEID) "
                                + "SELECT INHOSID,CURRENT TIMESTAMP AS OPERATEDATE, "
                                + ":OPERATOR AS OPERATOR,0 AS  AGAINUSEMARK ,  "
                                + "CURRENTINHOSMARK,FEETYPEID AS OLDFEETYPEID,'' AS NEWFEETYPEID,LINKMAN AS OLDLINKMAN,'' AS NEWLINKMAN,RELATION AS OLDRELATION,'' AS NEWRELATION , "
                                + "ADDRESS AS OLDADDRESS,'' AS NEWADDRESS,RELATIONPOSTCODE AS  OLDPOSTCODE,'' AS NEWPOSTCODE,LINKMODE AS OLDLINKMODE,'' AS NEWLINKMODE,RELATIONTELEPHONE AS OLDTELEPHONE,'' AS NEWTELEPHONE,"
                                + "ENTERHOSDIAGNOSEID AS OLDENTERHOSDIAGNOSEID,'' AS NEWENTERHOSDIAGNOSEID,ENTERMODE AS OLDENTERMODE,'' AS NEWENTERMODE, "
                                + "INHOSPURPOSEID AS OLDINHOSPURPOSEID, '' AS NEWINHOSPURPOSEID,INHOSTRACK AS OLDINHOSTRACK,'' AS NEWINHOSTRACK,AGE AS OLDAGE,AGE AS NEWAGE,AGEUNIT AS OLDAGEUNIT,'' AS NEWAGEUNIT,CASEID AS OLDCASEID,'' AS NEWCASEID,0 AS OPERATETYPE,0 AS AGAINCASEID"
                                + " FROM H_INHOS_RECORD WHERE INHOSID = :INHOSID";
                        parameters.Add(":OPERATOR", OperatorID);
                        parameters.Add(":INHOSID", inHosID);
                        n = data.ExecuteNonQuery(strSQL, parameters);
                        if (n == 0)
                        {
                            // The count is the number of rows the INSERT ... SELECT copied, so
                            // zero means H_INHOS_RECORD held no row for the number at this point.
                            throw new LogonException("数据插入失败!");
                        }
                        parameters.Clear();
                    }
                    // This UPDATE must change a row, or the whole delete stops here. It runs
                    // before anything has been archived.
                    strSQL = "UPDATE T_PATIENT_INFO SET MARK = '删除住院' WHERE DIAGNOSEID=:DIAGNOSEID";
                    parameters.Add(":DIAGNOSEID", PatientID);
                    n = data.ExecuteNonQuery(strSQL, parameters);
                    if (n == 0)
                    {
                        throw new LogonException("数据删除失败!");
                    }
                }
                //移入退院档案
                strSQL = "INSERT INTO H_LEAVEHOS_RECORD(INHOSID,CURRENTINHOSMARK,DIAGNOSEID,CASEID,INHOSTIMES,SICKTYPEID,FEETYPEID,LINKMAN,RELATION,ADDRESS,RELATIONPOSTCODE,LINKMODE,RELATIONTELEPHONE,ENTERHOSOFFICEID,INHOSOFFICEID,CHARGEDOCTORID,ENTERHOSDIAGNOSEID,ENTERHOSDATE,ENTERMODE,INHOSPURPOSEID,INHOSTRACK,ENTEROFFICEDATE,OFFICEBEDID,BEDDATE,ADVANCEMONEY,TOTALCONSUMEMONEY,BALANCEMONEY,AFTERABATEMOENY,CLINICDOCTORID,INTRODUCER,CAUTIONERID,INHOSSTATE,MOTHERID,AGE,AGEUNIT,LEAVEHOSDIAGNOSEID,LEAVEHOSMODE,LEAVEHOSDATE,INHOSDAYS,ENTERHOSOPERATORID,ENTERHOSTRANSACTDATE,LEAVEHOSOPERATORID,LEAVEHOSTRANSACTDATE,MARK) "
                    + "SELECT :NEWINHOSID as INHOSID,CURRENTINHOSMARK,DIAGNOSEID,CASEID,INHOSTIMES,SICKTYPEID,FEETYPEID,LINKMAN,RELATION,ADDRESS,RELATIONPOSTCODE,LINKMODE,RELATIONTELEPHONE,ENTERHOSOFFICEID,INHOSOFFICEID,CHARGEDOCTORID,ENTERHOSDIAGNOSEID,ENTERHOSDATE,ENTERMODE,INHOSPURPOSEID,INHOSTRACK,ENTEROFFICEDATE,OFFICEBEDID,BEDDATE,ADVANCEMONEY,TOTALCONSUMEMONEY,BALANCEMONEY,0 AS AFTERABATEMOENY,CLINICDOCTORID,INTRODUCER,CAUTIONERID,INHOSSTATE,MOTHERID,AGE,AGEUNIT,'','删除住院', current  timestamp AS LEAVEHOSDATE,0 AS INHOSDAYS,OPERATORID AS ENTERHOSOPERATORID,TRANSACTDATE AS ENTERHOSTRANSACTDATE,:LEAVEHOSOPERATORID AS LEAVEHOSOPERATORID, current  timestamp AS LEAVEHOSTRANSACTDATE, '删除住院'  FROM H_INHOS_RECORD WHERE INHOSID=:INHOSID";
                // The archive row keeps the stay's fields but takes the new number as INHOSID.
                // LEAVEHOSMODE and MARK are both '删除住院', LEAVEHOSDIAGNOSEID is '', INHOSDAYS and
                // AFTERABATEMOENY are 0, both leave timestamps come from the database, and the
                // leave operator is OperatorID. InHosSumReport leaves out archive rows with this
                // MARK.
                parameters.Clear();
                parameters.Add(":NEWINHOSID", NewInHosID);
                parameters.Add(":LEAVEHOSOPERATORID", OperatorID);
                parameters.Add(":INHOSID", inHosID);
                // This INSERT ... SELECT selects by INHOSID alone. If several stays share the
                // number, all of them are copied under the same new archive number.
                n = data.ExecuteNonQuery(strSQL, parameters);
                if (n == 0)
                {
                    throw new LogonException("数据插入失败!");
                }
                //删除住院登记信息
                parameters.Clear();
                // Removes every stay under the number, matching the archive insert above, which
                // also copied every stay.
                strSQL = "DELETE FROM H_INHOS_RECORD  WHERE INHOSID=:INHOSID ";
                parameters.Add(":INHOSID", inHosID);
                n = data.ExecuteNonQuery(strSQL, parameters);
                if (n == 0)
                {
                    throw new LogonException("数据删除失败!");
                }


                //移入退院计费信息
                parameters.Clear();
                // Each detail table is copied to its leave-hospital twin before its own delete,
                // for the same reason as the archive row. Zero affected rows is accepted from here
                // on, since a patient may have no charges, drug records or deposits.
                strSQL = "INSERT INTO H_LEAVEHOSCHARGE_DETAIL(INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,CANCELMARK,DIAGNOSEID,BILLID,ITEMID,UNITPRICE,AMOUNT,MONEY,BILLOFOFFICEID,BILLOFDOCTORID,EXECOFFICEID,OCCUROFFICEID,OPERATEDATE,OPERATORID,ACCOUNTSTYPE,CASHDEFRAY,ACCOUNTDEFRAY,DISCOUNTPAY,LOWMONEYPAY,CHECKID,MEDICARETYPE,OCCURDATE,CANCELDETAILACCOUNTID,ESCAPECHARGEMARK) "
                    + " SELECT :NEWINHOSID as INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,CANCELMARK,DIAGNOSEID,BILLID,ITEMID,UNITPRICE,AMOUNT,MONEY,BILLOFOFFICEID,BILLOFDOCTORID,EXECOFFICEID,OCCUROFFICEID,OPERATEDATE AS OPERATEDATE,OPERATORID,ACCOUNTSTYPE,CASHDEFRAY,ACCOUNTDEFRAY,DISCOUNTPAY,SELFMONEYPAY AS LOWMONEYPAY,CHECKID,MEDICARETYPE,OCCURDATE,'0' as CANCELDETAILACCOUNTID,ESCAPECHARGEMARK FROM H_INHOSCHARGE_DETAIL WHERE INHOSID=:INHOSID";
                // Charge details go to H_LEAVEHOSCHARGE_DETAIL under the new number. SELFMONEYPAY
                // is stored as LOWMONEYPAY and CANCELDETAILACCOUNTID is set to '0'.
                parameters.Add(":NEWINHOSID", NewInHosID);
                parameters.Add(":INHOSID", inHosID);
                n = data.ExecuteNonQuery(strSQL, parameters);

                //删除住院计费信息
                parameters.Clear();
                // The in-hospital charges are deleted only after their copy is inserted. Swapping
                // these two steps would lose the rows.
                strSQL = "DELETE FROM H_INHOSCHARGE_DETAIL WHERE INHOSID=:INHOSID";
                parameters.Add(":INHOSID", inHosID);
                n = data.ExecuteNonQuery(strSQL, parameters);

                //移入出院取药信息
                parameters.Clear();
                // Drug records move to H_LEAVEHOSLEECHDOM_RECORD column for column, with only
                // INHOSID changed.
                strSQL = "INSERT INTO H_LEAVEHOSLEECHDOM_RECORD(INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMSTATE,LEECHDOMNO,ECIPENUM,UNITPRICE,AMOUNT,MONEY,DOSAGE,BILLOFOFFICEID,BILLOFDOCTORID,STOREROOMID,OCCUROFFICEID,OPERATEDATE,OPERATORID,LEAVEHOSLEECHDOM,SENDLEECHDOMMARK,MEDICARETYPE) "
                    + " SELECT :NEWINHOSID AS INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMSTATE,LEECHDOMNO,ECIPENUM,UNITPRICE,AMOUNT,MONEY,DOSAGE,BILLOFOFFICEID,BILLOFDOCTORID,STOREROOMID,OCCUROFFICEID,OPERATEDATE,OPERATORID,LEAVEHOSLEECHDOM,SENDLEECHDOMMARK,MEDICARETYPE FROM H_INHOSLEECHDOM_RECORD WHERE INHOSID=:INHOSID";
                parameters.Add(":NEWINHOSID", NewInHosID);
                parameters.Add(":INHOSID", inHosID);
                n = data.ExecuteNonQuery(strSQL, parameters);

                //删除出院取药信息
                parameters.Clear();
                strSQL = "DELETE  FROM H_INHOSLEECHDOM_RECORD WHERE INHOSID=:INHOSID";
                parameters.Add(":INHOSID", inHosID);
                n = data.ExecuteNonQuery(strSQL, parameters);

                //移入出院取药明细信息
                parameters.Clear();
                // Drug detail rows move the same way, into H_LEAVEHOSLEECHDOM_DETAIL.
                strSQL = "INSERT INTO H_LEAVEHOSLEECHDOM_DETAIL(INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMSTATE,LEECHDOMNO,LEECHDOMBATCH,BUYPRICE,WHOLESALEPRICE,RETAILPRICE,AMOUNT,MONEY,STOREROOMID,OPERATEDATE) "
                     + " SELECT :NEWINHOSID AS INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMSTATE,LEECHDOMNO,LEECHDOMBATCH,BUYPRICE,WHOLESALEPRICE,RETAILPRICE,AMOUNT,MONEY,STOREROOMID,OPERATEDATE FROM H_INHOSLEECHDOM_DETAIL WHERE INHOSID=:INHOSID";
                parameters.Add(":NEWINHOSID", NewInHosID);
                parameters.Add(":INHOSID", inHosID);
                n = data.ExecuteNonQuery(strSQL, parameters);

                //删除出院取药明细信息
                parameters.Clear();
                strSQL = "DELETE FROM H_INHOSLEECHDOM_DETAIL WHERE INHOSID=:INHOSID";
                parameters.Add(":INHOSID", inHosID);
                n = data.ExecuteNonQuery(strSQL, parameters);

                //删除医生护士滚动项信息
                parameters.Clear();
                // Rolling-fee rows are deleted without an archive copy.
                strSQL = "DELETE FROM H_INHOS_ROLLFEE WHERE INHOSID=:INHOSID";
                parameters.Add(":INHOSID", inHosID);
                n = data.ExecuteNonQuery(strSQL, parameters);

                //更改病床表
                parameters.Clear();
                // Frees the bed that was read before the admission row was deleted. The bed and
                // ward values have to be captured first, because the source row no longer exists
                // at this point.
                strSQL = "UPDATE H_BED_FILE SET BEDISUSE = 0 WHERE OFFICEID =:OFFICEID AND BEDID =:BEDID";
                parameters.Add(":OFFICEID", OfficeID);
                parameters.Add(":BEDID", BedID);
                // The affected count is not tested, so a bed missing from H_BED_FILE goes
                // unnoticed.
                n = data.ExecuteNonQuery(strSQL, parameters);

                //移入退院档案住院预交信息
                parameters.Clear();
                // The advance payments are archived before the deposit handling and before
                // H_ADVANCE_RECORD is deleted. This keeps the archive copy complete whatever the
                // deposit step does.
                strSQL = "INSERT INTO H_DEAL_ADVANCE(ADVANCEID,CANCELMARK,INHOSID,CURRENTINHOSMARK,OFFICEID,RECEIPTID,MONEY,PAYMODEID,CHEQUEID,BUSINESSBANK,OPERATEDATE,OPERATORID) "
                     + " SELECT ADVANCEID,CANCELMARK,:NEWINHOSID AS INHOSID,CURRENTINHOSMARK,OFFICEID,RECEIPTID,PAYMONEY,PAYMODEID,CHEQUEID,BUSINESSBANK,OPERATEDATE,OPERATORID FROM H_ADVANCE_RECORD WHERE INHOSID=:INHOSID";
                parameters.Add(":NEWINHOSID", NewInHosID);
                parameters.Add(":INHOSID", inHosID);
                // PAYMONEY of H_ADVANCE_RECORD is stored as MONEY in H_DEAL_ADVANCE. ADVANCEID and
                // CANCELMARK are kept as they were.
                n = data.ExecuteNonQuery(strSQL, parameters);

                //增加押金归还

                if (IfReturnForegift)
                {
                    // Deposit rows are looked up by admission number and INHOSTIMES, not the
                    // admission mark, and then removed through ForegiftDetailDAO.deleteEntity with
                    // the same data access object. When IfReturnForegift is false they are left in
                    // place.
                    EntityData.His.Inpatient.ForegiftDetailData InForegiftData = new EntityData.His.Inpatient.ForegiftDetailData();
                    EntityData.His.Inpatient.ForegiftDetailData OutForegiftData = new EntityData.His.Inpatient.ForegiftDetailData();
                    ForegiftDetailDAO ForegiftDAO = new ForegiftDetailDAO(data);
                    // The cast requires FindByInHosID to return a ForegiftDetailData. Any other
                    // DataSet type throws InvalidCastException, which the catch wraps.
                    InForegiftData = (EntityData.His.Inpatient.ForegiftDetailData)ForegiftDAO.FindByInHosID(inHosID, InHosTime);
                    ForegiftDAO.deleteEntity(InForegiftData);

                }
                //删除住院预交信息
                parameters.Clear();
                strSQL = "DELETE FROM H_ADVANCE_RECORD WHERE INHOSID=:INHOSID";
                parameters.Add(":INHOSID", inHosID);
                // Advance payments are deleted only after their archive copy above and after the
                // deposit step.
                n = data.ExecuteNonQuery(strSQL, parameters);

                //删除H_CAUTIONER表存储的担保人记录
                parameters.Clear();
                // Guarantor rows in H_CAUTIONER are deleted without an archive copy, and so are
                // the H_INHOSCHARGE_DETAIL_HANG rows right after them.
                strSQL = "DELETE FROM H_CAUTIONER WHERE INHOSID=:INHOSID";
                parameters.Add(":INHOSID", inHosID);
                n = data.ExecuteNonQuery(strSQL, parameters);

                //删除 H_INHOSCHARGE_DETAIL_HANG 表存储的缓交费用记录
                parameters.Clear();
                strSQL = "DELETE FROM H_INHOSCHARGE_DETAIL_HANG WHERE INHOSID=:INHOSID";
                parameters.Add(":INHOSID", inHosID);
                n = data.ExecuteNonQuery(strSQL, parameters);

                //删除医生站的数据
                //C_LONGTERMMEDORD
                parameters.Clear();
                // From here through P_INHOSSENDLEECHDOM the doctor-station tables are cleared by
                // admission number alone, so the rows of every stay go, and none of them is
                // archived.
                strSQL = "DELETE FROM C_LONGTERMMEDORD WHERE INHOSID=:INHOSID";
                parameters.Add(":INHOSID", inHosID);
                n = data.ExecuteNonQuery(strSQL, parameters);

                //C_LTATTMEDORD
                parameters.Clear();
                strSQL = "DELETE FROM C_LTATTMEDORD WHERE INHOSID=:INHOSID";
                parameters.Add(":INHOSID", inHosID);
                n = data.ExecuteNonQuery(strSQL, parameters);

                //C_TEMPMEDORD
                parameters.Clear();
                strSQL = "DELETE FROM C_TEMPMEDORD WHERE INHOSID=:INHOSID";
                parameters.Add(":INHOSID", inHosID);
                n = data.ExecuteNonQuery(strSQL, parameters);

                //C_TENDRECORD
                parameters.Clear();
                strSQL = "DELETE FROM C_TENDRECORD  WHERE INHOSID=:INHOSID";
                parameters.Add(":INHOSID", inHosID);
                n = data.ExecuteNonQuery(strSQL, parameters);
                //C_TENDDETAIL
                parameters.Clear();
                strSQL = "DELETE FROM C_TENDDETAIL  WHERE INHOSID=:INHOSID";
                parameters.Add(":INHOSID", inHosID);
                n = data.ExecuteNonQuery(strSQL, parameters);

                //C_TEMPATTMEDORD
                parameters.Clear();
                strSQL = "DELETE FROM C_TEMPATTMEDORD WHERE INHOSID=:INHOSID";
                parameters.Add(":INHOSID", inHosID);
                n = data.ExecuteNonQuery(strSQL, parameters);

                //C_LTATTMEDORDEXEC 长嘱临嘱附嘱执行时间
                parameters.Clear();
                strSQL = "DELETE FROM C_LTATTMEDORDEXEC WHERE INHOSID=:INHOSID";
                parameters.Add(":INHOSID", inHosID);
                n = data.ExecuteNonQuery(strSQL, parameters);

                //C_LTMEDORDEXEC 长嘱执行时间
                parameters.Clear();
                strSQL = "DELETE FROM C_LTMEDORDEXEC WHERE INHOSID=:INHOSID";
                parameters.Add(":INHOSID", inHosID);
                n = data.ExecuteNonQuery(strSQL, parameters);

                //C_TEMPATTMEDORDEXEC 临嘱附嘱执行时间
                parameters.Clear();
                strSQL = "DELETE FROM C_TEMPATTMEDORDEXEC WHERE INHOSID=:INHOSID";
                parameters.Add(":INHOSID", inHosID);
                n = data.ExecuteNonQuery(strSQL, parameters);

                //C_TEMPMEDORDEXEC 临嘱执行时间
                parameters.Clear();
                strSQL = "DELETE FROM C_TEMPMEDORDEXEC WHERE INHOSID=:INHOSID";
                parameters.Add(":INHOSID", inHosID);
                n = data.ExecuteNonQuery(strSQL, parameters);

                //P_INHOSSENDLEECHDOM
                parameters.Clear();
                strSQL = "DELETE FROM P_INHOSSENDLEECHDOM WHERE INHOSID=:INHOSID";
                parameters.Add(":INHOSID", inHosID);
                // P_INHOSSENDLEECHDOM rows are cleared the same way, by number alone.
                n = data.ExecuteNonQuery(strSQL, parameters);

                parameters.Clear();
                // E_PATHOLOGICALFIRSTPAGE, E_ZKZBINFO, E_NEWPATIENTPADCONTROL, the advice print
                // tables and the E_P_ tables are matched on INHOSTIMES. The pad, consultation,
                // check-report and medicare tables below are matched on CURRENTINHOSMARK. If these
                // two values differ, the wrong rows are kept.
                strSQL = "DELETE FROM E_PATHOLOGICALFIRSTPAGE WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK";
                parameters.Add(":INHOSID", inHosID);
                parameters.Add(":CURRENTINHOSMARK", InHosTime);
                n = data.ExecuteNonQuery(strSQL, parameters);

                parameters.Clear();
                strSQL = "DELETE FROM E_PATIENTPADRECORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK";
                parameters.Add(":INHOSID", inHosID);
                parameters.Add(":CURRENTINHOSMARK", InHosMarkNo);
                n = data.ExecuteNonQuery(strSQL, parameters);

                parameters.Clear();
                strSQL = "DELETE FROM E_PADRECORD_TRANS WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK";
                parameters.Add(":INHOSID", inHosID);
                parameters.Add(":CURRENTINHOSMARK", InHosMarkNo);
                n = data.ExecuteNonQuery(strSQL, parameters);

                parameters.Clear();
                strSQL = "DELETE FROM E_CONSULTATION WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK";
                parameters.Add(":INHOSID", inHosID);
                parameters.Add(":CURRENTINHOSMARK", InHosMarkNo);
                n = data.ExecuteNonQuery(strSQL, parameters);

                parameters.Clear();
                // In the medicare audit table the admission mark is stored in INHOSNUMBER, not in
                // CURRENTINHOSMARK.
                strSQL = "DELETE FROM T_MEDICARE_INOUTAUDITING WHERE INHOSID=:INHOSID AND INHOSNUMBER = :INHOSNUMBER";
                parameters.Add(":INHOSID", inHosID);
                parameters.Add(":INHOSNUMBER", InHosMarkNo);
                n = data.ExecuteNonQuery(strSQL, parameters);

                parameters.Clear();
                strSQL = "DELETE FROM E_CHECKREQUISITIONREPORT WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK";
                parameters.Add(":INHOSID", inHosID);
                parameters.Add(":CURRENTINHOSMARK", InHosMarkNo);
                n = data.ExecuteNonQuery(strSQL, parameters);

                parameters.Clear();
                strSQL = "DELETE FROM E_ZKZBINFO  WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK";
                parameters.Add(":INHOSID", inHosID);
                parameters.Add(":CURRENTINHOSMARK", InHosTime);
                n = data.ExecuteNonQuery(strSQL, parameters);

                parameters.Clear();
                strSQL = "DELETE FROM E_NEWPATIENTPADCONTROL   WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK";
                parameters.Add(":INHOSID", inHosID);
                parameters.Add(":CURRENTINHOSMARK", InHosTime);
                n = data.ExecuteNonQuery(strSQL, parameters);

                parameters.Clear();
                strSQL = "DELETE FROM C_TEMPDOCADVICECONPRT   WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK";
                parameters.Add(":INHOSID", inHosID);
                parameters.Add(":CURRENTINHOSMARK", InHosTime);
                n = data.ExecuteNonQuery(strSQL, parameters);

                parameters.Clear();
                strSQL = "DELETE FROM C_LONGDOCADVICECONPRT   WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK";
                parameters.Add(":INHOSID", inHosID);
                parameters.Add(":CURRENTINHOSMARK", InHosTime);
                n = data.ExecuteNonQuery(strSQL, parameters);

                parameters.Clear();
                strSQL = "DELETE FROM E_P_ATTACHEDPAGE   WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK";
                parameters.Add(":INHOSID", inHosID);
                parameters.Add(":CURRENTINHOSMARK", InHosTime);
                n = data.ExecuteNonQuery(strSQL, parameters);

                parameters.Clear();
                strSQL = "DELETE FROM E_P_COST   WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK";
                parameters.Add(":INHOSID", inHosID);
                parameters.Add(":CURRENTINHOSMARK", InHosTime);
                n = data.ExecuteNonQuery(strSQL, parameters);


            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
        }


        /// <summary>
        /// 根据床位科室ID获取床头卡项目
        /// </summary>
        /// <param name="OfficeID"></param>
        /// <param name="BedID"></param>
        /// <returns></returns>
        public DataSet FindRollItemByOfficeBed(string OfficeID, string BedID)
        {
            try
            {
                string strSQL = "";
                QueryParameterCollection parameters;
                EntityData.His.Inpatient.InHosRollFeeData TmpEntityData = new EntityData.His.Inpatient.InHosRollFeeData();
                // Lists the items attached to one bed in H_BED_ROLLITEM, with their D_SUMMARY_INFO
                // names and units. PRICE and NEWPRICE both start as UNITPRICE and INHOSID is the
                // constant '0'. The rows land in the rolling-fee set under the name
                // H_BED_ROLLITEM.
                strSQL = "SELECT '0' AS INHOSID,H_BED_ROLLITEM.OFFICEID,H_BED_ROLLITEM.BEDID,H_BED_ROLLITEM.CHARGEITEMID,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNITPRICE AS PRICE,D_SUMMARY_INFO.UNITPRICE AS NEWPRICE,"
                         +"D_SUMMARY_INFO.UNIT "
                         +"FROM H_BED_ROLLITEM,D_SUMMARY_INFO "
                         + "WHERE H_BED_ROLLITEM.CHARGEITEMID=D_SUMMARY_INFO.ITEMID "
                         + "AND H_BED_ROLLITEM.OFFICEID=:OFFICEID AND H_BED_ROLLITEM.BEDID=:BEDID ";

                parameters = new QueryParameterCollection(2);
                parameters.Add(":OFFICEID",OfficeID);
                parameters.Add(":BEDID", BedID);
                data.ExecuteDataset(strSQL, parameters, TmpEntityData,"H_BED_ROLLITEM");
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
        }

        /// <summary>
        /// 获取床头卡项目
        /// </summary>
        /// <param name="BedID">床号</param>
        /// <param name="OfficeID">科室号</param>
        /// <returns></returns>
        public DataSet FindRollItemByBedID(string BedID,int OfficeID)
        {
            try
            {
                string strSQL = "";
                QueryParameterCollection parameters;
                EntityData.His.Inpatient.InHosRollFeeData TmpEntityData = new EntityData.His.Inpatient.InHosRollFeeData();
                // The same bed items, shaped for the H_INHOS_ROLLFEE table. The ward id is bound
                // as an int here, while FindRollItemByOfficeBed takes it as a string.
                strSQL = "SELECT '0' AS INHOSID,ITEMID AS CHARGEITEMID,CHARGEITEM,UNIT,UNITPRICE AS PRICE,OFFICEID,BEDID " +
                         " FROM D_SUMMARY_INFO,H_BED_ROLLITEM WHERE BEDID =:BEDID AND OFFICEID=:OFFICEID AND H_BED_ROLLITEM.CHARGEITEMID = D_SUMMARY_INFO.ITEMID";

                parameters = new QueryParameterCollection(2);
                parameters.Add(":BEDID", BedID);
                parameters.Add(":OFFICEID", OfficeID);

                data.ExecuteDataset(strSQL, parameters, TmpEntityData, "H_INHOS_ROLLFEE");
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
        }


        public int GetInHosCount(string Name, string Sex)
        {
            string strSQL = "";
            // Exact match on name and sex. The join means only patients with at least one stay are
            // counted.
            strSQL = "SELECT COUNT(*) FROM H_INHOS_RECORD,T_PATIENT_INFO WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID" +
                     " AND T_PATIENT_INFO.PATIENTNAME =:NAME AND SEX=:SEX";
            QueryParameterCollection parameters = new QueryParameterCollection(2);
            parameters.Add(":NAME",Name);
            parameters.Add(":SEX",Sex);
            // Counts admissions, not patients. A patient with two stays counts twice.
            return Convert.ToInt32(data.ExecuteScalar(strSQL,parameters));
        }

        public DataSet GetInHosList()
        {
            string strSQL = "";
            try
            {
                DataSet TmpDataSet = new DataSet();

                // First table, INHOSOFFICE: every ward that holds any stay, settled or not, with
                // no '+' filter.
                strSQL = "SELECT DISTINCT T_OFFICE.OFFICEID AS INHOSOFFICEID,OFFICE FROM H_INHOS_RECORD,T_OFFICE WHERE T_OFFICE.OFFICEID = INHOSOFFICEID ";
                data.ExecuteDataset(strSQL, TmpDataSet,"INHOSOFFICE");

                // Same guarantor split as above, then grouped over all columns to remove duplicate
                // rows.
                strSQL =
                    "select INHOSID,CURRENTINHOSMARK,PATIENTNAME,SEX,INHOSOFFICEID,CAUTIONERID,CAUTIONER,OFFICE,OFFICEBEDID from (SELECT INHOSID,H_INHOS_RECORD.CURRENTINHOSMARK,PATIENTNAME,T_PATIENT_INFO.SEX," +
                     "INHOSOFFICEID,CAUTIONERID,USERNAME AS CAUTIONER,T_OFFICE.OFFICE,OFFICEBEDID FROM H_INHOS_RECORD,T_PATIENT_INFO,T_USERS,T_OFFICE WHERE" +
                     " H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND H_INHOS_RECORD.INHOSSTATE=0 AND T_USERS.USERID = CAUTIONERID " +
                     " AND T_OFFICE.OFFICEID = H_INHOS_RECORD.INHOSOFFICEID AND INHOSID NOT LIKE '%+%' union all SELECT INHOSID,H_INHOS_RECORD.CURRENTINHOSMARK,PATIENTNAME,T_PATIENT_INFO.SEX," +
                     "INHOSOFFICEID,'' as CAUTIONERID,'' AS CAUTIONER,T_OFFICE.OFFICE,OFFICEBEDID FROM H_INHOS_RECORD,T_PATIENT_INFO," +
                     "T_OFFICE WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND H_INHOS_RECORD.INHOSSTATE=0" +
                     " AND (CAUTIONERID is null or CAUTIONERID = '') AND T_OFFICE.OFFICEID = H_INHOS_RECORD.INHOSOFFICEID AND INHOSID NOT LIKE '%+%') a "+
                     " group by INHOSID,CURRENTINHOSMARK,PATIENTNAME,SEX,INHOSOFFICEID,CAUTIONERID,CAUTIONER,OFFICE,OFFICEBEDID";

                // Second table, INHOSLIST: unsettled stays whose number has no '+', one row each
                // after the grouping, with the guarantor's name or '' when there is none. A
                // guarantor id that is set but missing from T_USERS matches neither branch, so
                // that stay is left out.
                data.ExecuteDataset(strSQL,TmpDataSet, "INHOSLIST");
                return TmpDataSet;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
           
        }

        public void UpdateCautioner(string InHosID,string CautionerID)
        {
            string strSQL = "";
            try
            {
                // Sets the guarantor on every stay of the admission number. Zero affected rows
                // means the number does not exist and raises the update-failed message.
                strSQL = "UPDATE H_INHOS_RECORD SET CAUTIONERID=:CAUTIONERID WHERE INHOSID=:INHOSID";
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add(":CAUTIONERID", CautionerID);
                parameters.Add(":INHOSID", InHosID);
                int i = data.ExecuteNonQuery(strSQL,parameters);

                if (i == 0)
                {
                    throw new LogonException("数据更新失败!");
                }
            }

               
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
        }

        /// <summary>
        /// Writes one audit row that compares the edited record with the stored one. H_INHOS_RECORD
        /// itself is not changed here. Only the first row of each DataSet is used. A stored record
        /// that is missing makes Rows[0] throw before the try block.
        /// </summary>
        public void UpdateInHosInfo(DataSet newInHosRecordData, string OperatorID)
        {
            // This check and the reads below run before the try, so their errors reach the caller
            // unwrapped.
            if (newInHosRecordData.Tables[0].Rows.Count == 0)
                throw new LogonException("没有需要修改的信息");

            // GetInHosPatientInfo returns every stay of the number, and only its first row is
            // compared with the first edited row.
            DataSet OldInHosRecordData = GetInHosPatientInfo(newInHosRecordData.Tables[0].Rows[0]["INHOSID"].ToString());
            DataRow newDr = newInHosRecordData.Tables[0].Rows[0];
            DataRow oldDr = OldInHosRecordData.Tables[0].Rows[0];

            QueryParameterCollection parameters = new QueryParameterCollection();
            string strSQL = string.Empty;
            // SqlClient lets the database supply the key, so the ID column is left out there. The
            // OleDb branch below takes its key from InHosMaxSerialNo instead. Other providers bind
            // the SQL with :ID but add no ID parameter.
            if (data.DatabaseType == DatabaseType.SqlServer)
            {
                strSQL = "INSERT INTO H_DELINHOS_INFO(INHOSID,OPERATEDATE,OPERATORID,AGAINUSEMARK,CURRENTINHOSMARK,OLDFEETYPEID,"
                    + "NEWFEETYPEID,OLDLINKMAN,NEWLINKMAN,OLDRELATION,NEWRELATION , OLDADDRESS,NEWADDRESS,OLDPOSTCODE,"
                    + "NEWPOSTCODE,OLDLINKMODE,NEWLINKMODE,OLDTELEPHONE,NEWTELEPHONE,OLDENTERHOSDIAGNOSEID,NEWENTERHOSDIAGNOSEID,"
                    + "OLDENTERMODE,NEWENTERMODE,OLDINHOSPURPOSEID,NEWINHOSPURPOSEID,OLDINHOSTRACK,NEWINHOSTRACK,OLDAGE,NEWAGE,"
                    + "OLDAGEUNIT,NEWAGEUNIT,OLDCASEID,NEWCASEID,OPERATETYPE,AGAINCASEID,OLDPATIENTNAME,NEWPATIENTNAME) "
                    + " Values(:INHOSID,:OPERATEDATE,:OPERATORID,:AGAINUSEMARK,:CURRENTINHOSMARK,:OLDFEETYPEID,:NEWFEETYPEID,"
                    + ":OLDLINKMAN,:NEWLINKMAN,:OLDRELATION,:NEWRELATION , :OLDADDRESS,:NEWADDRESS,:OLDPOSTCODE,:NEWPOSTCODE,:OLDLINKMODE,:NEWLINKMODE,:OLDTELEPHONE,:NEWTELEPHONE,"
                    + ":OLDENTERHOSDIAGNOSEID,:NEWENTERHOSDIAGNOSEID,:OLDENTERMODE,:NEWENTERMODE,:OLDINHOSPURPOSEID,:NEWINHOSPURPOSEID,"
                    + ":OLDINHOSTRACK,:NEWINHOSTRACK,:OLDAGE,:NEWAGE,:OLDAGEUNIT,:NEWAGEUNIT,:OLDCASEID,:NEWCASEID,:OPERATETYPE,:AGAINCASEID,:OLDPATIENTNAME,:NEWPATIENTNAME)";
            }
            else
            {
                strSQL = "INSERT INTO H_DELINHOS_INFO(ID,INHOSID,OPERATEDATE,OPERATORID,AGAINUSEMARK,CURRENTINHOSMARK,OLDFEETYPEID,"
                    + "NEWFEETYPEID,OLDLINKMAN,NEWLINKMAN,OLDRELATION,NEWRELATION , OLDADDRESS,NEWADDRESS,OLDPOSTCODE,"
                    + "NEWPOSTCODE,OLDLINKMODE,NEWLINKMODE,OLDTELEPHONE,NEWTELEPHONE,OLDENTERHOSDIAGNOSEID,NEWENTERHOSDIAGNOSEID,"
                    + "OLDENTERMODE,NEWENTERMODE,OLDINHOSPURPOSEID,NEWINHOSPURPOSEID,OLDINHOSTRACK,NEWINHOSTRACK,OLDAGE,NEWAGE,"
                    + "OLDAGEUNIT,NEWAGEUNIT,OLDCASEID,NEWCASEID,OPERATETYPE,AGAINCASEID,OLDPATIENTNAME,NEWPATIENTNAME) "
                    + " Values(:ID,:INHOSID,:OPERATEDATE,:OPERATORID,:AGAINUSEMARK,:CURRENTINHOSMARK,:OLDFEETYPEID,:NEWFEETYPEID,"
                    + ":OLDLINKMAN,:NEWLINKMAN,:OLDRELATION,:NEWRELATION , :OLDADDRESS,:NEWADDRESS,:OLDPOSTCODE,:NEWPOSTCODE,:OLDLINKMODE,:NEWLINKMODE,:OLDTELEPHONE,:NEWTELEPHONE,"
                    + ":OLDENTERHOSDIAGNOSEID,:NEWENTERHOSDIAGNOSEID,:OLDENTERMODE,:NEWENTERMODE,:OLDINHOSPURPOSEID,:NEWINHOSPURPOSEID,"
                    + ":OLDINHOSTRACK,:NEWINHOSTRACK,:OLDAGE,:NEWAGE,:OLDAGEUNIT,:NEWAGEUNIT,:OLDCASEID,:NEWCASEID,:OPERATETYPE,:AGAINCASEID,:OLDPATIENTNAME,:NEWPATIENTNAME)";
            }
            try
            {
                string id;
                // DatabaseType is tested twice. SqlServer or not picks the SQL text above, and
                // OleDbClient alone adds the ID parameter from InHosMaxSerialNo.
                if (data.DatabaseType == DatabaseType.OleDbClient)
                {
                    id = InHosMaxSerialNo.GetMaxSerialNo(data,"H_DELINHOS_INFO");
                    parameters.Add(":ID",id);
                }


                parameters.Add(":INHOSID", newDr["INHOSID"]);
                // OPERATEDATE comes from the application clock, DateTime.Now, whereas
                // DeleteInHosInfo lets the database stamp its audit rows.
                parameters.Add(":OPERATEDATE", DateTime.Now);
                parameters.Add(":OPERATORID", OperatorID);
                // AGAINUSEMARK 1, together with OPERATETYPE 1 further down, marks an edit record.
                // DeleteInHosInfo writes 0 for both.
                parameters.Add(":AGAINUSEMARK", 1);
                parameters.Add(":CURRENTINHOSMARK", newDr["CURRENTINHOSMARK"]);
                parameters.Add(":OLDFEETYPEID", oldDr["FEETYPEID"]);
                // A field that has not changed is stored as the marker "-1" in its NEW column, so
                // a real change stands apart from an empty value. AGE uses 0 as its marker,
                // because that column holds a number.
                if (newDr["FEETYPEID"].ToString() == oldDr["FEETYPEID"].ToString())
                    parameters.Add(":NEWFEETYPEID", "-1");
                else
                    parameters.Add(":NEWFEETYPEID", newDr["FEETYPEID"]);

                // Comparisons go through ToString, so DBNull and an empty string count as equal
                // and are stored as unchanged. For example, a LINKMAN that goes from null to ''
                // records '-1' as NEWLINKMAN.
                parameters.Add(":OLDLINKMAN", oldDr["LINKMAN"]);
                if (newDr["LINKMAN"].ToString() == oldDr["LINKMAN"].ToString())
                    parameters.Add(":NEWLINKMAN", "-1");
                else
                    parameters.Add(":NEWLINKMAN", newDr["LINKMAN"]);

                parameters.Add(":OLDRELATION", oldDr["RELATION"]);
                if (newDr["RELATION"].ToString() == oldDr["RELATION"].ToString())
                    parameters.Add(":NEWRELATION", "-1");
                else
                    parameters.Add(":NEWRELATION", newDr["RELATION"]);

                parameters.Add(":OLDADDRESS", oldDr["ADDRESS"]);
                if (newDr["ADDRESS"].ToString() == oldDr["ADDRESS"].ToString())
                    parameters.Add(":NEWADDRESS", "-1");
                else
                    parameters.Add(":NEWADDRESS", newDr["ADDRESS"]);

                // The postcode and telephone comparisons read RELATIONPOSTCODE and
                // RELATIONTELEPHONE, but the values are stored under OLDPOSTCODE/NEWPOSTCODE and
                // OLDTELEPHONE/NEWTELEPHONE.
                parameters.Add(":OLDPOSTCODE", oldDr["RELATIONPOSTCODE"]);
                if (newDr["RELATIONPOSTCODE"].ToString() == oldDr["RELATIONPOSTCODE"].ToString())
                    parameters.Add(":NEWPOSTCODE", "-1");
                else
                    parameters.Add(":NEWPOSTCODE", newDr["RELATIONPOSTCODE"]);

                parameters.Add(":OLDLINKMODE", oldDr["LINKMODE"]);
                if (newDr["LINKMODE"].ToString() == oldDr["LINKMODE"].ToString())
                    parameters.Add(":NEWLINKMODE", "-1");
                else
                    parameters.Add(":NEWLINKMODE", newDr["LINKMODE"]);

                parameters.Add(":OLDTELEPHONE", oldDr["RELATIONTELEPHONE"]);
                if (newDr["RELATIONTELEPHONE"].ToString() == oldDr["RELATIONTELEPHONE"].ToString())
                    parameters.Add(":NEWTELEPHONE", "-1");
                else
                    parameters.Add(":NEWTELEPHONE", newDr["RELATIONTELEPHONE"]);

                parameters.Add(":OLDENTERHOSDIAGNOSEID", oldDr["ENTERHOSDIAGNOSEID"]);
                if (newDr["ENTERHOSDIAGNOSEID"].ToString() == oldDr["ENTERHOSDIAGNOSEID"].ToString())
                    parameters.Add(":NEWENTERHOSDIAGNOSEID", "-1");
                else
                    parameters.Add(":NEWENTERHOSDIAGNOSEID", newDr["ENTERHOSDIAGNOSEID"]);

                parameters.Add(":OLDENTERMODE", oldDr["ENTERMODE"]);
                if (newDr["ENTERMODE"].ToString() == oldDr["ENTERMODE"].ToString())
                    parameters.Add(":NEWENTERMODE", "-1");
                else
                    parameters.Add(":NEWENTERMODE", newDr["ENTERMODE"]);

                parameters.Add(":OLDINHOSPURPOSEID", oldDr["INHOSPURPOSEID"]);
                if (newDr["INHOSPURPOSEID"].ToString() == oldDr["INHOSPURPOSEID"].ToString())
                    parameters.Add(":NEWINHOSPURPOSEID", "-1");
                else
                    parameters.Add(":NEWINHOSPURPOSEID", newDr["INHOSPURPOSEID"]);

                parameters.Add(":OLDINHOSTRACK", oldDr["INHOSTRACK"]);
                if (newDr["INHOSTRACK"].ToString() == oldDr["INHOSTRACK"].ToString())
                    parameters.Add(":NEWINHOSTRACK", "-1");
                else
                    parameters.Add(":NEWINHOSTRACK", newDr["INHOSTRACK"]);

                parameters.Add(":OLDAGE", oldDr["AGE"]);
                if (newDr["AGE"].ToString() == oldDr["AGE"].ToString())
                    parameters.Add(":NEWAGE", 0);
                else
                    parameters.Add(":NEWAGE", newDr["AGE"]);

                parameters.Add(":OLDAGEUNIT", oldDr["AGEUNIT"]);
                if (newDr["AGEUNIT"].ToString() == oldDr["AGEUNIT"].ToString())
                    parameters.Add(":NEWAGEUNIT", "-1");
                else
                    parameters.Add(":NEWAGEUNIT", newDr["AGEUNIT"]);

                parameters.Add(":OLDCASEID", oldDr["CASEID"]);
                if (newDr["CASEID"].ToString() == oldDr["CASEID"].ToString())
                    parameters.Add(":NEWCASEID", "-1");
                else
                    parameters.Add(":NEWCASEID", newDr["CASEID"]);

                parameters.Add(":OPERATETYPE", 1);
                // AGAINCASEID is always 0 for an edit record.
                parameters.Add(":AGAINCASEID", 0);

                // PATIENTNAME comes from the joined patient columns, so the edited DataSet needs a
                // PATIENTNAME column as well, or the indexer throws ArgumentException.
                parameters.Add(":OLDPATIENTNAME", oldDr["PATIENTNAME"]);
                if (newDr["PATIENTNAME"].ToString() == oldDr["PATIENTNAME"].ToString())
                    parameters.Add(":NEWPATIENTNAME", "-1");
                else
                    parameters.Add(":NEWPATIENTNAME", newDr["PATIENTNAME"]);

                // One audit row is inserted per call, and zero affected rows raises the
                // insert-failed message.
                int i = data.ExecuteNonQuery(strSQL,parameters);
                if (i == 0)
                {
                    throw new LogonException("数据插入失败!");
                }
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
        }

        /// <summary>
        /// 判断是否已经有此CaseID
        /// </summary>
        /// <param name="CaseID">病历号</param>
        /// <returns></returns>
        public bool WheatherCaseIDInUse(string CaseID)
        {
            string strSQL = "";
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            // Checks CASENUMBER in T_PATIENT_INFO, not CASEID in H_INHOS_RECORD. Any count above
            // zero returns true.
            strSQL = "SELECT COUNT(*) FROM T_PATIENT_INFO WHERE CASENUMBER=:CASENUMBER";
            parameters.Add(":CASENUMBER",CaseID);
            if(Convert.ToInt32( data.ExecuteScalar(strSQL,parameters) )== 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// 查询在院病人前N条记录
        /// </summary>
        /// <param name="Number">记录条数</param>
        /// <returns></returns>
        public DataSet FindAllFrontN(int Number)
        {
            // The row count is added to the SQL text as an int, so only a number can get in. FETCH
            // FIRST ... ROWS ONLY needs a database that accepts this syntax.
            try
            {
                EntityData.His.Inpatient.InHosRecordData TmpReadData = new EntityData.His.Inpatient.InHosRecordData();
                // The rows are the patient join sorted by admission number, so the result is the
                // first Number rows of that ascending sort.
                string strSQL = "SELECT * FROM H_INHOS_RECORD, T_PATIENT_INFO WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID " 
                                    +" ORDER BY INHOSID ASC FETCH FIRST "+Number.ToString() +" ROWS ONLY"; //取前Number条
                data.ExecuteDataset(strSQL, TmpReadData, "H_INHOS_RECORD");
                return TmpReadData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
        }


        /// <summary>
        /// 根据住院号获取患者基本信息
        /// </summary>
        /// <param name="inHosId"></param>
        /// <returns></returns>
        public DataSet FindPatientInfoByInHosId(string inHosId)
        {
            try
            {
                string strSQL = "";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                DataSet TmpEntityData = new DataSet();
                // Returns name, sex and ward name for every stay under the number, and the inner
                // joins drop a stay without a patient or ward row. The result is the DataSet that
                // ExecuteDataset returns, not one filled in place.
                strSQL = "SELECT T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_OFFICE.OFFICE AS INHOSOFFICENAME" +
                         "	FROM H_INHOS_RECORD,T_PATIENT_INFO,T_OFFICE WHERE H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID" +
                         "	AND H_INHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID AND H_INHOS_RECORD.INHOSID = :INHOSID";
                parameters.Add(":INHOSID", inHosId); 
                TmpEntityData = data.ExecuteDataset(strSQL, parameters);

                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }
        /// <summary>
        /// 根据住院号和住院次数获取病人住院信息
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="currentinhosmark"></param>
        /// <returns></returns>
        public DataSet FindPatientInfoByInHosIdAndCurrentInhosMark(string inhosid, int currentinhosmark)
        {
            try
            {
                string strSQL;
                EntityData.His.Inpatient.InHosRecordData TmpEntityData = new EntityData.His.Inpatient.InHosRecordData();
                // Although the argument is called currentinhosmark, it is compared with
                // INHOSTIMES. The join to T_PATIENT_INFO only filters, and just A.* is returned.
                strSQL = "SELECT A.* FROM H_INHOS_RECORD  A ,"
                         + "T_PATIENT_INFO  B "
                         + "WHERE A.INHOSID=@INHOSID "
                         + "AND A.INHOSTIMES = @CURRENTINHOSMARK"
                         + " AND A.DIAGNOSEID=B.DIAGNOSEID";
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add("@INHOSID", inhosid); 
                parameters.Add("@CURRENTINHOSMARK", currentinhosmark); 
                data.ExecuteDataset(strSQL, parameters, TmpEntityData, "H_INHOS_RECORD");
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }


        /// <summary>
        /// 根据住院科室和床位ID获取病人信息
        /// </summary>
        /// <param name="officeID"></param>
        /// <param name="officeBedID"></param>
        /// <returns></returns>
        public DataSet FindAllByOfficeIDBedID(string officeID, string officeBedID)
        {
            try
            {
                string strSQL = "";
                QueryParameterCollection parameters = new QueryParameterCollection(2);

                DataSet TmpEntityData = new DataSet();
                // Every stay on one ward bed, settled or not, joined to its patient row, with the
                // columns of both tables.
                strSQL = "SELECT * FROM H_INHOS_RECORD,T_PATIENT_INFO " +
                         "WHERE H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID and " +
                         "OFFICEBEDID = :OFFICEBEDID AND INHOSOFFICEID = :INHOSOFFICEID";
                parameters.Add(":INHOSOFFICEID", officeID);
                parameters.Add(":OFFICEBEDID", officeBedID);
                TmpEntityData = data.ExecuteDataset(strSQL, parameters);

                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 获取在院病人信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindInHosInfo()
        {
            string strSQL = "";
            DataSet TmpEntityData = new DataSet();
               
            // Every stay whose number has no '+', with the same columns and joins as
            // FindInHosInfo(string): the guarantor is LEFT joined, and ward and fee kind are inner
            // joins.
            strSQL = " SELECT H_INHOS_RECORD.*,CHARGEKIND AS FEETYPE,T_OFFICE.LIMITFUND,T_OFFICE.OFFICE AS INHOSOFFICE  " +
                     " ,USERNAME AS CAUTIONER,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.MARRIAGESTATUS  " +
                     " ,T_PATIENT_INFO.NATION,T_PATIENT_INFO.EMPLOYMENT,T_PATIENT_INFO.HOMEPLACE,T_PATIENT_INFO.MEDICARESAFETYID  " +
                     " ,T_PATIENT_INFO.IDENTITYCARD,S_CHARGE_KIND.ISNOTMEDINSURANCE,T_PATIENT_INFO.WORKUNIT  " +
                     " FROM H_INHOS_RECORD LEFT JOIN T_USERS ON T_USERS.USERID=CAUTIONERID  " +
                     " ,T_PATIENT_INFO,T_OFFICE,S_CHARGE_KIND  " +
                     " WHERE T_OFFICE.OFFICEID=INHOSOFFICEID AND S_CHARGE_KIND.CHARGEKINDID=FEETYPEID  " +
                     " AND H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND H_INHOS_RECORD.INHOSID NOT LIKE '%+%'";
            try
            {
                data.ExecuteDataset(strSQL, TmpEntityData, "H_INHOS_RECORD");
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }

        }

        /// <summary>
        /// 根据住院科室ID获取所有病人信息
        /// </summary>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindAllPatientByInHosOfficID(string officeID)
        {
            try
            {
                string strSQL = "";
                QueryParameterCollection parameters = new QueryParameterCollection(1);

                DataSet TmpEntityData = new DataSet();
                // Unsettled stays of one ward, sorted by bed, with BALANCEMONEY and the patient
                // name.
                strSQL = "SELECT H_INHOS_RECORD.INHOSID,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.DIAGNOSEID,"+
                         "H_INHOS_RECORD.CURRENTINHOSMARK,H_INHOS_RECORD.BALANCEMONEY,T_PATIENT_INFO.PATIENTNAME "+
                         "FROM H_INHOS_RECORD,T_PATIENT_INFO " +
                        " WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND " +
                        " H_INHOS_RECORD.INHOSSTATE=0 and H_INHOS_RECORD.INHOSOFFICEID = :INHOSOFFICEID" +
                        " order by  H_INHOS_RECORD.OFFICEBEDID";
                parameters.Add(":INHOSOFFICEID", officeID);
                TmpEntityData = data.ExecuteDataset(strSQL, parameters);

                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 更新病人预交和担保余额
        /// </summary>
        /// <param name="InhosID">住院号</param>
        /// <param name="CurrentInhosMark">当前入院标识号码</param>
        /// <param name="Allowarrearage">担保金额</param>
        public void UpdateAllowarrearage(string InhosID,int CurrentInhosMark, decimal Allowarrearage,decimal AdvanceMoney)
        {
            try
            {
                string strSQL = "";
                // Adds to the stored amount instead of replacing it, so a repeated call adds
                // again. The three-argument overload further down overwrites the value.
                strSQL = "UPDATE H_INHOS_RECORD SET ALLOWARREARAGEMONEY = ALLOWARREARAGEMONEY + :ALLOWARREARAGEMONEY WHERE INHOSID=:INHOSID and CURRENTINHOSMARK=:CURRENTINHOSMARK";

                QueryParameterCollection parameters = new QueryParameterCollection(3);
                // Adds the product of the two arguments to the allowed arrears, not either value
                // alone. For example, a ratio of 0.5 with an advance of 1000 adds 500.
                parameters.Add(":ALLOWARREARAGEMONEY",  (Allowarrearage * AdvanceMoney));
                parameters.Add(":INHOSID",InhosID);
                parameters.Add(":CURRENTINHOSMARK", CurrentInhosMark);
                int i = data.ExecuteNonQuery(strSQL,parameters);
                // Zero rows means no stay with that number and mark.
                if (i == 0)
                {
                    throw new LogonException("病人档案信息更新失败!");
                }
            }
                
                

            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
        }

        /// <summary>
        /// 根据科室ID查找在院病人信息
        /// </summary>
        /// <param name="InHosOfficeID">科室ID</param>
        /// <returns></returns>
        public DataSet FindAllByInHosOfficeID(string InHosOfficeID)
        {
            try
            {
                EntityData.His.Inpatient.InHosRecordData TmpReadData = new EntityData.His.Inpatient.InHosRecordData();
                string strSQL = "";
                // The literal '全部' selects every ward, and any other value is bound as a ward id.
                if (InHosOfficeID == "全部")
                {
                    strSQL = "SELECT * FROM H_INHOS_RECORD, T_PATIENT_INFO WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID " +
                     "ORDER BY INHOSID ASC";
                    data.ExecuteDataset(strSQL, TmpReadData, "H_INHOS_RECORD");
                }
                else
                {
                    strSQL = "SELECT * FROM H_INHOS_RECORD, T_PATIENT_INFO WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID and INHOSOFFICEID=:INHOSOFFICEID " +
                     " ORDER BY INHOSID ASC";
                    QueryParameterCollection parameters = new QueryParameterCollection(1);
                    parameters.Add(":INHOSOFFICEID",InHosOfficeID); 
                    data.ExecuteDataset(strSQL, parameters, TmpReadData, "H_INHOS_RECORD");
                }
                return TmpReadData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 查找不重复的床位科室帐户
        /// </summary>
        /// <returns></returns>
        public DataSet FindDistinctInHosOffice()
        {
            try
            {
                DataSet TmpReadData = new DataSet();
                string strSQL = "";
                // One row per distinct INHOSOFFICEID, from settled and unsettled stays alike.
                strSQL = "SELECT DISTINCT INHOSOFFICEID FROM H_INHOS_RECORD";
                data.ExecuteDataset(strSQL, TmpReadData);
                return TmpReadData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 根据入院ID和入院标识号码更新累计发生费用和余额
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="CurrentInHosMark"></param>
        /// <param name="TotalConsumeMoney"></param>
        public int UpdateInHosMoney(string InHosID, string CurrentInHosMark, decimal TotalConsumeMoney)
        {
            // Adds a charge to the consumed total and takes it from the balance, for one stay
            // only. The affected-row count is returned instead of checked, so the caller has to
            // handle 0. CurrentInHosMark must be an integer string, or Convert.ToInt32 throws.
            string strSQL = "";
            try
            {
                // The same amount is added to TOTALCONSUMEMONEY and taken from BALANCEMONEY, so
                // their sum stays fixed. For example, 100 and 400 with a charge of 25 become 125
                // and 375. A NULL in either column stays NULL, because SQL arithmetic with NULL
                // gives NULL.
                TotalConsumeMoney = DecimalRound.Round(TotalConsumeMoney, 2);
                strSQL = "UPDATE H_INHOS_RECORD SET TOTALCONSUMEMONEY=TOTALCONSUMEMONEY+:TOTALCONSUMEMONEY1,"+
						 "BALANCEMONEY=BALANCEMONEY-:TOTALCONSUMEMONEY2 "+
                         " WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                QueryParameterCollection parameters = new QueryParameterCollection(3);
                parameters.Add(":TOTALCONSUMEMONEY1",TotalConsumeMoney);
                parameters.Add(":TOTALCONSUMEMONEY2", TotalConsumeMoney);
                parameters.Add(":INHOSID",InHosID);
                parameters.Add(":CURRENTINHOSMARK",Convert.ToInt32(CurrentInHosMark));
                int i = data.ExecuteNonQuery(strSQL,parameters);

                return i;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
        }

        /// <summary>
        /// 获取药剂形态收费项目
        /// </summary>
        /// <param name="Preparation"></param>
        /// <returns></returns>
        public DataSet FindPreparation(string Preparation)
        {
            string strSQL = "";
            DataSet TmpEntityData = new DataSet();
            // Charge items linked to a dosage form through T_SPICEACTION, with price and
            // ESPECIALCHECK.
            strSQL = "SELECT D_SUMMARY_INFO.ITEMID,CHARGEITEM,UNITPRICE,ESPECIALCHECK FROM D_SUMMARY_INFO,T_SPICEACTION WHERE " +
                     "D_SUMMARY_INFO.ITEMID = T_SPICEACTION.ITEMID and T_SPICEACTION.SPICEACTION = :SPICEACTION";
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add(":SPICEACTION",Preparation); 
            data.ExecuteDataset(strSQL, parameters, TmpEntityData,"D_SUMMARY_INFO");
            return TmpEntityData;
        }

        /// <summary>
        /// 获取该病人退滚动项费用信息
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet rollRefound(string InHosID)
        {
            string strSQL = "";
            DataSet TmpEntityData = new DataSet();
            // Same filter as RollRefound, joined to the item's name and unit and to the executing
            // office's name as officename. An item or office missing from those tables drops the
            // charge row.
            strSQL = "SELECT H_INHOSCHARGE_DETAIL.*,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_OFFICE.OFFICE as officename from H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_office WHERE INHOSID=:INHOSID  " +
                        " AND CANCELMARK=0 And H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND ACCOUNTSTYPE='滚动'and T_office.officeid=H_INHOSCHARGE_DETAIL.execofficeid";
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add(":INHOSID",InHosID);
            data.ExecuteDataset(strSQL, parameters, TmpEntityData, "H_INHOSCHARGE_DETAIL");
            return TmpEntityData;
        }

        /// <summary>
        /// 获取在院病人科室ID和床位ID
        /// </summary>
        /// <param name="dsInHos"></param>
        /// <param name="dsOffice"></param>
        public void GetTreeDs(out DataSet dsInHos, out DataSet dsOffice)
        {
            // Both out parameters are set only after both queries succeed. When an exception
            // leaves the method they are never assigned, which C# allows because the method does
            // not return normally.
            DataSet InHosOfficeDs = new DataSet();
            DataSet InHosDs = new DataSet();
            string strSQL = "";
            string strSQL1 = "";
            try
            {
                // Office table: every ward that holds any stay.
                strSQL1 = "SELECT DISTINCT INHOSOFFICEID,T_OFFICE.OFFICE FROM H_INHOS_RECORD,T_OFFICE WHERE T_OFFICE.OFFICEID = INHOSOFFICEID";
                data.ExecuteDataset(strSQL1, InHosOfficeDs);

                // Patient table: unsettled stays with at least one uncancelled '滚动' charge. The
                // GROUP BY folds the charge rows, so each stay appears once.
                strSQL = "SELECT H_INHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID,OFFICEBEDID FROM H_INHOS_RECORD,T_PATIENT_INFO,H_INHOSCHARGE_DETAIL " +
                         "WHERE H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND INHOSSTATE=0 AND H_INHOSCHARGE_DETAIL.INHOSID=H_INHOS_RECORD.INHOSID " +
                         " AND H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE='滚动' AND H_INHOSCHARGE_DETAIL.CANCELMARK = 0  GROUP BY H_INHOS_RECORD.INHOSID,PATIENTNAME,SEX,INHOSOFFICEID "+
                        ",OFFICEBEDID ORDER BY H_INHOS_RECORD.INHOSID";
                data.ExecuteDataset(strSQL, InHosDs);
                dsInHos = InHosDs;
                dsOffice = InHosOfficeDs;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }
        /// <summary>
        /// 更新病人担保余额
        /// </summary>
        /// <param name="InhosID">住院号</param>
        /// <param name="CurrentInhosMark">当前入院标识号码</param>
        /// <param name="Allowarrearage">担保金额</param>
        public void UpdateAllowarrearage(string InhosID, int CurrentInhosMark, decimal Allowarrearage)
        {
            try
            {
                string strSQL = "";
                // Overwrites the allowed arrears of one stay with the given amount.
                strSQL = "UPDATE H_INHOS_RECORD SET ALLOWARREARAGEMONEY =:ALLOWARREARAGEMONEY WHERE INHOSID=:INHOSID and CURRENTINHOSMARK=:CURRENTINHOSMARK";
                QueryParameterCollection parameters= new QueryParameterCollection(3);
                parameters.Add(":ALLOWARREARAGEMONEY", Allowarrearage);
                parameters.Add(":INHOSID",InhosID);
                parameters.Add(":CURRENTINHOSMARK",CurrentInhosMark);

                int i = data.ExecuteNonQuery(strSQL, parameters);
                if (i == 0)
                {
                    throw new LogonException("病人档案信息更新失败!");
                }
            }



            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 更新病人费用类别、病人类别和担保金额
        /// </summary>
        /// <param name="entityData"></param>
        public void updateMedic(DataSet entityData)
        {
            try
            {
                int operatorVector = 0;

                if (entityData.GetChanges() == null)
                {
                    return;
                }

                SqlStruct TmpSqlStruct = new SqlStruct();
                foreach (DataRow dr in entityData.GetChanges().Tables["H_INHOS_RECORD"].Rows)
                {
                    // Writes only the fee type, sick type and allowed arrears of each changed row.
                    // The row state is not checked, so a row marked deleted would throw when its
                    // values are read.
                    TmpSqlStruct.SqlString = "UPDATE H_INHOS_RECORD SET FEETYPEID=:FEETYPEID,SICKTYPEID=:SICKTYPEID,ALLOWARREARAGEMONEY=:ALLOWARREARAGEMONEY WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                    // Rebuilt with the same content for every row.
                    TmpSqlStruct.ParamFields = new ParamField[5] { new ParamField(":INHOSID", "INHOSID"),
                                                                   new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK"),
                                                                   new ParamField(":FEETYPEID", "FEETYPEID"),
                                                                   new ParamField(":SICKTYPEID", "SICKTYPEID"),
                                                                   new ParamField(":ALLOWARREARAGEMONEY", "ALLOWARREARAGEMONEY") };

                    if (dr["FEETYPEID"].ToString().Trim() == string.Empty)
                    {
                        throw new LogonException("您输入的费用类别错误，请重试!");
                    }
                    // Binds the five named columns from the GetChanges copy's row, not from the
                    // caller's row.
                    operatorVector = data.ExecuteNonQuery(dr, TmpSqlStruct);
                    if (operatorVector == 0)
                    {
                        throw new LogonException("数据更新失败!");
                    }
                }
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 获取住院次数
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <returns></returns>
        public string GetInHosTimes(string inhosid)
        {
            string strSQL = "SELECT INHOSTIMES FROM H_INHOS_RECORD WHERE INHOSID=:INHOSID";
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add(":INHOSID", inhosid);
            // Returns the stay count of the first matching row. An admission number with no row
            // throws on ToString.
            return data.ExecuteScalar(strSQL, parameters).ToString();
        }

        /// <summary>
        /// 判断病人是否已结算
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <returns></returns>
        public bool IsBanlancedbyInHosID(string inhosid)
        {
            string strSQL = " SELECT INHOSSTATE FROM H_INHOS_RECORD WHERE INHOSID=:INHOSID ";
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add(":INHOSID", inhosid);
            // True only when the first matching state reads "1". No row makes ExecuteScalar return
            // null, and ToString then throws.
            return data.ExecuteScalar(strSQL, parameters).ToString() == "1";
        }

        /// <summary>
        /// 入院汇总报表
        /// </summary>
        /// <param name="begintime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        /// <returns></returns>
        public DataSet InHosSumReport(DateTime begintime, DateTime endtime)
        {
            try
            {
                DataSet TmpEntityData = new DataSet();
                QueryParameterCollection parameters;
                // Four UNION ALL branches: current stays with and without a guarantor, then
                // archived stays with and without one, each filtered by ENTERHOSDATE inside the
                // closed range from begintime to endtime. Archive rows marked '中途结转' or '删除住院' are
                // left out, so admissions removed by DeleteInHosInfo do not count. A guarantor id
                // that is set but missing from T_USERS matches none of the branches. The Chinese
                // aliases become the column headers.
                string strSQL = " SELECT A.INHOSID AS 住院号,B.PATIENTNAME AS 姓名,B.SEX AS 性别,B.AGE AS 年龄,C.OFFICE AS 入院科室,D.CHARGEKIND AS 费用类别,E.USERNAME AS 担保人,B.WORKUNIT AS 单位 " +
                                " FROM H_INHOS_RECORD A,T_PATIENT_INFO B,T_OFFICE C,S_CHARGE_KIND D,T_USERS E " +
                                " WHERE A.DIAGNOSEID=B.DIAGNOSEID AND A.ENTERHOSOFFICEID=C.OFFICEID " +
                                " AND A.FEETYPEID=D.CHARGEKINDID AND A.CAUTIONERID=E.USERID " +
                                " AND ENTERHOSDATE>=:BEGINTIME AND ENTERHOSDATE<=:ENDTIME " +
                                " UNION ALL " +
                                " SELECT A.INHOSID AS 住院号,B.PATIENTNAME AS 姓名,B.SEX AS 性别,B.AGE AS 年龄,C.OFFICE AS 入院科室,D.CHARGEKIND AS 费用类别,'' AS 担保人,B.WORKUNIT AS 单位 " +
                                " FROM H_INHOS_RECORD A,T_PATIENT_INFO B,T_OFFICE C,S_CHARGE_KIND D " +
                                " WHERE A.DIAGNOSEID=B.DIAGNOSEID AND A.ENTERHOSOFFICEID=C.OFFICEID " +
                                " AND A.FEETYPEID=D.CHARGEKINDID AND (A.CAUTIONERID='' OR A.CAUTIONERID IS NULL) " +
                                " AND ENTERHOSDATE>=:BEGINTIME AND ENTERHOSDATE<=:ENDTIME " +
                                " UNION ALL " +
                                " SELECT A.INHOSID AS 住院号,B.PATIENTNAME AS 姓名,B.SEX AS 性别,B.AGE AS 年龄,C.OFFICE AS 入院科室,D.CHARGEKIND AS 费用类别,E.USERNAME AS 担保人,B.WORKUNIT AS 单位 " +
                                " FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO B,T_OFFICE C,S_CHARGE_KIND D,T_USERS E " +
                                " WHERE A.DIAGNOSEID=B.DIAGNOSEID AND A.ENTERHOSOFFICEID=C.OFFICEID " +
                                " AND A.FEETYPEID=D.CHARGEKINDID AND A.CAUTIONERID=E.USERID AND A.MARK<>'中途结转' AND A.MARK<>'删除住院' " +
                                " AND ENTERHOSDATE>=:BEGINTIME AND ENTERHOSDATE<=:ENDTIME " +
                                " UNION ALL " +
                                " SELECT A.INHOSID AS 住院号,B.PATIENTNAME AS 姓名,B.SEX AS 性别,B.AGE AS 年龄,C.OFFICE AS 入院科室,D.CHARGEKIND AS 费用类别,'' AS 担保人,B.WORKUNIT AS 单位 " +
                                " FROM H_LEAVEHOS_RECORD A,T_PATIENT_INFO B,T_OFFICE C,S_CHARGE_KIND D " +
                                " WHERE A.DIAGNOSEID=B.DIAGNOSEID AND A.ENTERHOSOFFICEID=C.OFFICEID " +
                                " AND A.FEETYPEID=D.CHARGEKINDID  AND (A.CAUTIONERID='' OR A.CAUTIONERID IS NULL) AND A.MARK<>'中途结转' AND A.MARK<>'删除住院' " +
                                " AND ENTERHOSDATE>=:BEGINTIME AND ENTERHOSDATE<=:ENDTIME " +
                                " ORDER BY 住院号 ";
                parameters = new QueryParameterCollection(2);
                parameters.Add(":begintime", begintime);
                parameters.Add(":endtime", endtime);
                data.ExecuteDataset(strSQL, parameters, TmpEntityData, "InHosSumReport");
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 根据住院号和住院次数获取在院信息
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="INHOSTIMES">住院次数</param>
        /// <returns></returns>
        public DataSet FindH_INHOS_RECORDByInHosIDAndInhostimes(string InHosID, int INHOSTIMES)
        {
            try
            {
                // The placeholder is named CURRENTINHOSMARK but is compared with INHOSTIMES.
                string strSQL = "SELECT  * FROM H_INHOS_RECORD WHERE H_INHOS_RECORD.INHOSID =:INHOSID AND H_INHOS_RECORD.INHOSTIMES=:CURRENTINHOSMARK";
                EntityData.His.Inpatient.InHosRecordData TmpEntityData = new EntityData.His.Inpatient.InHosRecordData();

                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add(":INHOSID", InHosID);
                parameters.Add(":CURRENTINHOSMARK", INHOSTIMES);
                data.ExecuteDataset(strSQL, parameters, TmpEntityData, "H_INHOS_RECORD");
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 根据母亲住院号获取新生儿在院信息
        /// </summary>
        /// <param name="motherID">母亲住院号</param>
        /// <returns></returns>
        public DataSet FindChildInfoByMotherID(string motherID)
        {
            try
            {
                // The children's stays of one mother. The equality test alone already excludes a
                // NULL MOTHERID.
                string strSQL = "SELECT * FROM H_INHOS_RECORD,T_PATIENT_INFO WHERE H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID " +
                                " AND MOTHERID IS NOT NULL AND MOTHERID <> INHOSID AND MOTHERID =:MOTHERID";
                EntityData.His.Inpatient.InHosRecordData TmpEntityData = new EntityData.His.Inpatient.InHosRecordData();

                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":MOTHERID", motherID);
                data.ExecuteDataset(strSQL, parameters, TmpEntityData, "H_INHOS_RECORD");
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 获取未结算病人的费用、入院日期和床位信息
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="CurrentInHosMark">当前入院标识号码</param>
        /// <returns></returns>
        public DataSet GetInhosRecordInfo(string InHosID, int CurrentInHosMark)
        {
            try
            {
                DataSet TmpEntityData = new DataSet();
                string strSQL = "";
                // COALESCE turns a null consumed total into 0. The expression has no alias, so its
                // column name is whatever the database gives it, and callers read it by position.
                // Only unsettled stays (INHOSSTATE=0) match.
                strSQL = "SELECT COALESCE(TOTALCONSUMEMONEY,0),DIAGNOSEID,ENTERHOSDATE,INHOSOFFICEID,OFFICEBEDID FROM H_INHOS_RECORD " +
                         "WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND INHOSSTATE=0";
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add(":INHOSID", InHosID);
                parameters.Add(":CURRENTINHOSMARK", CurrentInHosMark);
                data.ExecuteDataset(strSQL, parameters, TmpEntityData, "H_INHOS_RECORD");
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 清空病人床位号
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="CurrentInHosMark">当前入院标识号码</param>
        public void UpdateOfficeBedID(string InHosID, int CurrentInHosMark)
        {
            try
            {
                string strSQL = "";
                // Clears the bed on this stay only and does not change H_BED_FILE.BEDISUSE, unlike
                // DeleteInHosInfo. The affected count is not tested.
                strSQL = "UPDATE H_INHOS_RECORD SET OFFICEBEDID='' WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add(":INHOSID", InHosID);
                parameters.Add(":CURRENTINHOSMARK", CurrentInHosMark);
                data.ExecuteNonQuery(strSQL, parameters);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 按科室统计时间段内的在院病人数
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindInHosPatientAmount(string startTime, string endTime)
        {
            try
            {
                DataSet TmpEntityData = new DataSet();
                // Adds together the current admissions entered by the end time and the discharged
                // ones that overlap the period. Distinct counting is done per table, so a number
                // present in both tables is counted twice.
                string strSQL = " SELECT SUM(AMOUNT) AS AMOUNT,INHOSOFFICEID FROM (" +
                                " SELECT COUNT(DISTINCT INHOSID) AS AMOUNT,INHOSOFFICEID FROM H_INHOS_RECORD WHERE ENTERHOSDATE <= :ENDTIME GROUP BY INHOSOFFICEID" +
                                " UNION ALL" +
                                " SELECT COUNT(DISTINCT INHOSID) AS AMOUNT,INHOSOFFICEID FROM H_LEAVEHOS_RECORD" +
                                " WHERE (LEAVEHOSDATE >= :STARTTIME AND LEAVEHOSDATE < :ENDTIME)" +
                                " or (ENTERHOSDATE >= :STARTTIME AND ENTERHOSDATE < :ENDTIME)" +
                                " or (ENTERHOSDATE < :STARTTIME AND LEAVEHOSDATE > :ENDTIME) GROUP BY INHOSOFFICEID) T GROUP BY INHOSOFFICEID";
                // Leave dates count from the start time inclusive to the end time exclusive, while
                // current stays count if they entered on or before the end time. A stay that
                // entered before the start and left exactly at the end time matches none of the
                // three tests.
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add(":STARTTIME", startTime);
                parameters.Add(":ENDTIME", endTime);
                data.ExecuteDataset(strSQL, parameters, TmpEntityData);
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 按科室统计时间段内的出院病人数
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet FindOutHosPatientAmount(string startTime, string endTime)
        {
            try
            {
                DataSet TmpEntityData = new DataSet();
                // Start inclusive, end exclusive: a discharge stamped exactly at the end time
                // counts in the next period. Each ward counts distinct admission numbers.
                string strSQL = " SELECT COUNT(DISTINCT INHOSID) AS AMOUNT,INHOSOFFICEID FROM H_LEAVEHOS_RECORD" +
                                " WHERE (LEAVEHOSDATE >= :STARTTIME AND LEAVEHOSDATE < :ENDTIME) GROUP BY INHOSOFFICEID ";
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add(":STARTTIME", startTime);
                parameters.Add(":ENDTIME", endTime);
                data.ExecuteDataset(strSQL, parameters, TmpEntityData);
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 根据科室ID获取科室病人信息
        /// </summary>
        /// <param name="InHosOfficeId">科室ID</param>
        /// <returns></returns>
        public DataSet FindPatientbyOfficeId(string InHosOfficeId)
        {
            string strSql = "";
            DataSet ds = new DataSet();
            // There is no INHOSSTATE filter, so settled stays are listed too. SPELLNO comes from
            // the patient row.
            strSql = "SELECT H_INHOS_RECORD.INHOSID,H_INHOS_RECORD.CURRENTINHOSMARK,H_INHOS_RECORD.DIAGNOSEID,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.SPELLNO " +
                     " FROM H_INHOS_RECORD,T_PATIENT_INFO WHERE INHOSOFFICEID = :INHOSOFFICEID  AND H_INHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID";
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add(":INHOSOFFICEID", InHosOfficeId);
            try
            {
                data.ExecuteDataset(strSql, parameters, ds);
                return ds;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 更换病人的主治医生
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="inhostime">住院次数</param>
        /// <param name="DocUserid">主治医生ID</param>
        public void TranInhosChargeDoc(string inhosid, string inhostime, string DocUserid)
        {
            try
            {
                // For a non-empty doctor id missing from T_USERS the scalar comes back null, and
                // the ToString call below throws.
                string strSQL = " SELECT USERNAME FROM T_USERS WHERE USERID=:CHARGEDOCTORID ";
                QueryParameterCollection userParameters = new QueryParameterCollection(2);
                userParameters.Add(":CHARGEDOCTORID", DocUserid);
                string DocName = "";
                // An empty doctor ID skips the name lookup and clears the name in both tables. The
                // admission row is matched on INHOSTIMES here, not on CURRENTINHOSMARK.
                if (!string.IsNullOrEmpty(DocUserid))
                    DocName = data.ExecuteScalar(strSQL, userParameters).ToString();

                QueryParameterCollection updateParameters = new QueryParameterCollection(4);
                updateParameters.Add(":INHOSID", inhosid);
                updateParameters.Add(":INHOSTIMES", inhostime);
                updateParameters.Add(":CHARGEDOCTORID", DocUserid);
                updateParameters.Add(":CHARGEDOCTOR", DocName);

                // Changes CHARGEDOCTORID only. The doctor's name is stored only in the
                // e_pathologicalfirstpage update that follows, and the affected counts of both
                // statements are ignored.
                strSQL = " UPDATE H_INHOS_RECORD SET CHARGEDOCTORID =:CHARGEDOCTORID  WHERE INHOSID=:INHOSID AND INHOSTIMES=:INHOSTIMES ";
                data.ExecuteNonQuery(strSQL, updateParameters);

                // The same parameter set is used again, so the case record gets the same doctor ID
                // and name as the admission row.
                strSQL = " UPDATE e_pathologicalfirstpage SET CHARGEDOCTORID =:CHARGEDOCTORID,CHARGEDOCTOR= :CHARGEDOCTOR   WHERE INHOSID=:INHOSID AND currentinhosmark=:INHOSTIMES ";
                data.ExecuteNonQuery(strSQL, updateParameters);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 获取医保病人的预结算信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindManyInfoForMIPreBalance()
        {
            try
            {
                DataSet TmpEntityData = new DataSet();
                // Only fee kinds whose ISNOTMEDINSURANCE equals '是' are included. Settled and
                // unsettled stays both qualify, each with its ADVANCEMONEY.
                string strSQL = " SELECT HIR.INHOSID,TPI.PATIENTNAME,SCK.CHARGEKIND,TOF.OFFICE,HIR.ADVANCEMONEY " +
                                " FROM H_INHOS_RECORD HIR,S_CHARGE_KIND SCK,T_PATIENT_INFO TPI,T_OFFICE TOF " +
                                " WHERE  SCK.ISNOTMEDINSURANCE='是' " +
                                " AND HIR.FEETYPEID=SCK.CHARGEKINDID " +
                                " AND HIR.INHOSOFFICEID = TOF.OFFICEID " +
                                " AND TPI.DIAGNOSEID = HIR.DIAGNOSEID ";
                data.ExecuteDataset(strSQL, TmpEntityData, "");
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 根据住院号获取病人基本信息
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <returns></returns>
        public DataSet GetPatientInfoByInhosIDAndCurrentinhosmark(string inhosid)
        {
            try
            {
                DataSet TmpEntityData = new DataSet();
                // Despite the method name, only the admission number is used, so every stay under
                // it comes back. The patient and doctor joins are LEFT, so missing rows give
                // nulls.
                string strSQL = "SELECT T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,T_PATIENT_INFO.EMPLOYMENT,T_PATIENT_INFO.AGE,T_PATIENT_INFO.TELEPHONE,T_PATIENT_INFO.ADDRESS,T_PATIENT_INFO.WORKUNIT,T_USERS.USERNAME,H_INHOS_RECORD.ENTERHOSDATE" +
                                " FROM H_INHOS_RECORD LEFT JOIN T_USERS ON(H_INHOS_RECORD.CHARGEDOCTORID = T_USERS.USERID)" +
                                "LEFT JOIN T_PATIENT_INFO ON(H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID)" +
                                "WHERE H_INHOS_RECORD.INHOSID = @INHOSID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                // Admission numbers are stored left-padded with zeros to 10 characters. For
                // example, "12345" becomes "0000012345".
                parameters.Add("@INHOSID", inhosid.PadLeft(10, '0'));
                return data.ExecuteDataset(strSQL, parameters, TmpEntityData, "H_INHOS_RECORD");
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 获取产科未登记分娩的在院孕妇
        /// </summary>
        /// <returns></returns>
        public DataSet GetDeChildbearingGravida()
        {
            try
            {
                DataSet TmpEntityData = new DataSet();
                // Keeps unsettled stays in wards whose name contains '产', except those whose
                // number and mark appear among check-ins with INVALIDORIGIN '产房' or '分娩'. The pair
                // is compared on both sides by joining INHOSID with the mark cast to CHAR. Because
                // WHERE tests T_OFFICE.OFFICE, the LEFT JOIN to T_OFFICE acts as an inner join.
                string strSQL = "SELECT H_INHOS_RECORD.CURRENTINHOSMARK,H_INHOS_RECORD.INHOSID,T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,T_PATIENT_INFO.EMPLOYMENT,T_PATIENT_INFO.AGE,T_PATIENT_INFO.TELEPHONE,T_PATIENT_INFO.ADDRESS,T_PATIENT_INFO.WORKUNIT," +
                                "E_PATHOLOGICALFIRSTPAGE.CLINICDIAGNOSE,T_USERS.USERNAME,H_INHOS_RECORD.ENTERHOSDATE,E_PATHOLOGICALFIRSTPAGE.INHOSDIAGNOSE,E_PATHOLOGICALFIRSTPAGE.INHOSDIAGNOSEDATE,T_OFFICE.OFFICE" +
                                " FROM H_INHOS_RECORD LEFT JOIN T_USERS ON( H_INHOS_RECORD.CHARGEDOCTORID = T_USERS.USERID)" +
                                "LEFT JOIN T_PATIENT_INFO ON( H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID)" +
                                "LEFT JOIN E_PATHOLOGICALFIRSTPAGE ON( H_INHOS_RECORD.INHOSID = E_PATHOLOGICALFIRSTPAGE.INHOSID and H_INHOS_RECORD.INHOSTIMES=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK)" +
                                "LEFT JOIN T_OFFICE ON( H_INHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID)" +
                                "WHERE T_OFFICE.OFFICE LIKE '%产%' AND H_INHOS_RECORD.INHOSID || CAST(H_INHOS_RECORD.CURRENTINHOSMARK AS CHAR) NOT IN " +
                                "( SELECT INHOSID || CAST(CURRENTINHOSMARK AS CHAR) FROM DR_ANTEPARTUMCHECKIN WHERE INVALIDORIGIN = '产房' OR INVALIDORIGIN = '分娩')" +
                                " AND H_INHOS_RECORD.INHOSSTATE = 0 ORDER BY H_INHOS_RECORD.ENTERHOSDATE,E_PATHOLOGICALFIRSTPAGE.INHOSDIAGNOSEDATE";
                return data.ExecuteDataset(strSQL, TmpEntityData, "H_INHOS_RECORD");
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 根据住院号获取未登记分娩的在院孕妇
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <returns></returns>
        public DataSet GetDeChildbearingGravida(string inHosID)
        {
            try
            {
                DataSet TmpEntityData = new DataSet();
                // The same query for one number padded to 10 characters. This form excludes only
                // '产房' check-ins and has no ward-name filter.
                string strSQL = "SELECT H_INHOS_RECORD.CURRENTINHOSMARK,H_INHOS_RECORD.INHOSID,T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,T_PATIENT_INFO.EMPLOYMENT,T_PATIENT_INFO.AGE,T_PATIENT_INFO.TELEPHONE,T_PATIENT_INFO.ADDRESS,T_PATIENT_INFO.WORKUNIT," +
                                "E_PATHOLOGICALFIRSTPAGE.CLINICDIAGNOSE,T_USERS.USERNAME,H_INHOS_RECORD.ENTERHOSDATE,E_PATHOLOGICALFIRSTPAGE.INHOSDIAGNOSE,E_PATHOLOGICALFIRSTPAGE.INHOSDIAGNOSEDATE,T_OFFICE.OFFICE" +
                                " FROM H_INHOS_RECORD LEFT JOIN T_USERS ON( H_INHOS_RECORD.CHARGEDOCTORID = T_USERS.USERID)" +
                                "LEFT JOIN T_PATIENT_INFO ON( H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID)" +
                                "LEFT JOIN E_PATHOLOGICALFIRSTPAGE ON( H_INHOS_RECORD.INHOSID = E_PATHOLOGICALFIRSTPAGE.INHOSID and H_INHOS_RECORD.INHOSTIMES=E_PATHOLOGICALFIRSTPAGE.CURRENTINHOSMARK)" +
                                "LEFT JOIN T_OFFICE ON( H_INHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID)" +
                                "WHERE H_INHOS_RECORD.INHOSID || CAST(H_INHOS_RECORD.CURRENTINHOSMARK AS CHAR) NOT IN " +
                                "( SELECT INHOSID || CAST(CURRENTINHOSMARK AS CHAR) FROM DR_ANTEPARTUMCHECKIN WHERE INVALIDORIGIN = '产房')" +
                                " AND H_INHOS_RECORD.INHOSID = @inHosID AND H_INHOS_RECORD.INHOSSTATE = 0 ORDER BY H_INHOS_RECORD.ENTERHOSDATE,E_PATHOLOGICALFIRSTPAGE.INHOSDIAGNOSEDATE";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@inHosID", inHosID.PadLeft(10, '0'));
                return data.ExecuteDataset(strSQL, parameters, TmpEntityData, "H_INHOS_RECORD");
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        public void UpdateNewPeopleInfo(string diagnoseID,string name,string sex,DateTime birthday)
        {
            string sql = "";
            // AGE is stored as the number of whole days from the birth date to today. For example,
            // a baby born 3 days ago gets 3. The same value is written to both the patient table
            // and the admission table.
            TimeSpan tim = DateTime.Now.Date - birthday.Date;
            decimal Age = Convert.ToDecimal(tim.Days);
            // The patient table gets name, sex and birthday. The admission row gets AGE only, so
            // the fewer-parameter call passes false.
            Action<string, bool> execute = (str, withPatientInfo) =>
            {
                QueryParameterCollection collection = new QueryParameterCollection(5);
                if (withPatientInfo)
                {
                    collection.Add(":PATIENTNAME", name);
                    collection.Add(":SEX", sex);
                    collection.Add(":BIRTHDAY", birthday);
                }
                collection.Add(":AGE", Age);
                collection.Add(":DIAGNOSEID", diagnoseID);
                try
                {
                    data.ExecuteNonQuery(str, collection);
                }
                catch (Exception exc)
                {
                    throw new LogonException(exc.Message, exc);
                }
            };
            // The patient update runs first, and if it throws, the admission update never runs.
            // Neither affected count is tested.
            sql = " UPDATE T_PATIENT_INFO SET PATIENTNAME = :PATIENTNAME,SEX = :SEX,BIRTHDAY = :BIRTHDAY ,AGE =:AGE WHERE DIAGNOSEID=:DIAGNOSEID";
            execute(sql, true);
            // Matches by DIAGNOSEID, so every stay of the patient receives the new AGE.
            sql = " UPDATE   H_inhos_record set AGE =:AGE where DIAGNOSEID=:DIAGNOSEID";
            execute(sql, false);
        }
        /// <summary>
        /// 检索医嘱干预记录轨迹
        /// </summary>
        /// <param name="inHosID"></param>
        /// <returns></returns>
        public DataSet GetIrrResult(string inHosID, string irrResult, string officeID)
        {
            try
            {
                var dataSet = new DataSet();
                string sql = string.Empty;

                // Current stays are labelled '在院' with a fixed 1900-01-01 leave date. Archived
                // ones are labelled '出院' with their real leave date, except archive rows marked
                // '中途结转', which are left out. Both branches join the intervention record to
                // C_TEMPMEDORD by stay and PARENTNO/CHILDNO and require an operator row.
                sql = " SELECT '在院' AS STATE,I.INHOSID,I.CURRENTINHOSMARK,P.PATIENTNAME,P.SEX,P.AGE,P.AGEUNIT,C.MEDORD,"
                    + " I.IRRRESULT,I.NARID,U.USERNAME,O.OFFICE,H.ENTERHOSDATE,cast('1900-01-01-00.00.00' as date) AS LEAVEHOSDATE,TF.OPERATORNAME,I.OPERATORDATE"
                    + " FROM C_IRRRESULT I,H_INHOS_RECORD H LEFT JOIN T_USERS U ON H.CHARGEDOCTORID = U.USERID "
                    + " ,T_PATIENT_INFO P,C_TEMPMEDORD C,T_OFFICE O,T_OPERATOR TF "
                    + " WHERE I.INHOSID = H.INHOSID AND I.CURRENTINHOSMARK = H.CURRENTINHOSMARK "
                    + " AND H.DIAGNOSEID = P.DIAGNOSEID AND I.INHOSID = C.INHOSID AND I.CURRENTINHOSMARK = C.CURRENTINHOSMARK "
                    + " AND I.PARENTNO = C.PARENTNO AND I.CHILDNO = C.CHILDNO AND H.INHOSOFFICEID = O.OFFICEID "
                    + " AND I.OPERATORID = TF.OPERATORID AND H.INHOSOFFICEID = @INHOSOFFICEID ~@~ UNION ALL "
                    + " SELECT '出院' AS STATE,I.INHOSID,I.CURRENTINHOSMARK,P.PATIENTNAME,P.SEX,P.AGE,P.AGEUNIT,C.MEDORD,"
                    + " I.IRRRESULT,I.NARID,U.USERNAME,O.OFFICE,H.ENTERHOSDATE,cast(H.LEAVEHOSDATE as date) as LEAVEHOSDATE,TF.OPERATORNAME,I.OPERATORDATE"
                    + " FROM C_IRRRESULT I,H_LEAVEHOS_RECORD H LEFT JOIN T_USERS U ON H.CHARGEDOCTORID = U.USERID "
                    + " ,T_PATIENT_INFO P,C_TEMPMEDORD C,T_OFFICE O,T_OPERATOR TF "
                    + " WHERE I.INHOSID = H.INHOSID AND I.CURRENTINHOSMARK = H.CURRENTINHOSMARK "
                    + " AND H.DIAGNOSEID = P.DIAGNOSEID AND I.INHOSID = C.INHOSID AND I.CURRENTINHOSMARK = C.CURRENTINHOSMARK "
                    + " AND I.PARENTNO = C.PARENTNO AND I.CHILDNO = C.CHILDNO AND H.INHOSOFFICEID = O.OFFICEID "
                    + " AND I.OPERATORID = TF.OPERATORID AND H.INHOSOFFICEID = @INHOSOFFICEID AND H.MARK <> '中途结转' ~@~";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@INHOSOFFICEID", officeID);

                // "~@~" marks where the optional filters go, once in each branch of the UNION.
                // Replace fills both places, so both branches get the same condition.
                if (string.IsNullOrEmpty(inHosID) && string.IsNullOrEmpty(irrResult))
                {
                    sql = sql.Replace("~@~", "");
                }
                else if (!string.IsNullOrEmpty(inHosID) && string.IsNullOrEmpty(irrResult))
                {
                    sql = sql.Replace("~@~", " AND I.INHOSID = @INHOSID");
                    parameters.Add("@INHOSID", inHosID);
                }
                else if (string.IsNullOrEmpty(inHosID) && !string.IsNullOrEmpty(irrResult))
                {
                    sql = sql.Replace("~@~", " AND I.IRRRESULT LIKE @IRRRESULT");
                    // The search text is wrapped in '%' for a contains match. '%' or '_' typed by
                    // the user still act as wildcards.
                    parameters.Add("@IRRRESULT", "%" + irrResult + "%");
                }
                else if (!string.IsNullOrEmpty(inHosID) && !string.IsNullOrEmpty(irrResult))
                {
                    sql = sql.Replace("~@~", " AND I.INHOSID = @INHOSID AND I.IRRRESULT LIKE @IRRRESULT");
                    parameters.Add("@INHOSID", inHosID);
                    parameters.Add("@IRRRESULT", "%" + irrResult + "%");
                }
                // The four branches cover every combination of empty and filled arguments, so the
                // '~@~' marks are always replaced before the query runs.
                return data.ExecuteDataset(sql, parameters, dataSet);

            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }
        /// <summary>
        /// 获得某科室的未结算病人
        /// </summary>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet GetUnBalanceByOfficeID(string officeID)
        {
            try
            {
                DataSet dataSet = new DataSet();
                string sql = string.Empty;
                sql = " SELECT H.OFFICEBEDID,P.PATIENTNAME,H.INHOSID "
                    + " FROM H_INHOS_RECORD H,T_PATIENT_INFO P "
                    + " WHERE H.DIAGNOSEID = P.DIAGNOSEID AND H.INHOSSTATE = 0 "
                    + " AND H.INHOSOFFICEID = @INHOSOFFICEID "
                    + " ORDER BY P.PATIENTNAME ";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@INHOSOFFICEID", officeID);
                return data.ExecuteDataset(sql, parameters, dataSet);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 通过住院号和次数获得病人诊断序号
        /// </summary>
        /// <param name="InhosID"></param>
        /// <param name="InhosTimes"></param>
        /// <returns></returns>
        public DataSet FindDiagnoseIDByInhosID(string InhosID, int InhosTimes)
        {
            string strSQl = "select DIAGNOSEID from H_INHOS_RECORD where INHOSID=@INHOSID and INHOSTIMES=@INHOSTIMES";
            DataSet TmpEntityData = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection();
            parameters.Add("@INHOSID",InhosID);
            parameters.Add("@INHOSTIMES",InhosTimes);
            data.ExecuteDataset(strSQl, parameters, TmpEntityData);
            return TmpEntityData;
        }

        /// <summary>
        /// 按条件查询是否取所有病人
        /// </summary>
        /// <param name="chargeDoctorID">主治医生</param>
        /// <param name="officeID">科室</param>
        /// <param name="isAllOffice">全科、全院</param>
        /// <param name="timeColumn">时间列名</param>
        /// <returns></returns>
        public DataSet GetInHosPatientInfoByIsAllOffice(string chargeDoctorID, string officeID,
                                                        bool isAllOffice, string timeColumn)
        {
            try
            {
                var ds = new DataSet();
                string sql = string.Empty;

                var parameters = new QueryParameterCollection();
                // True filters by ward and ignores chargeDoctorID. False filters by charge doctor
                // across all wards and ignores officeID.
                if (isAllOffice)
                {
                    sql = "SELECT * FROM H_INHOS_RECORD WHERE INHOSOFFICEID = @INHOSOFFICEID ~@~";
                    parameters.Add("@INHOSOFFICEID", officeID);
                }
                else
                {
                    sql = "SELECT * FROM H_INHOS_RECORD WHERE CHARGEDOCTORID = @CHARGEDOCTORID ~@~";
                    parameters.Add("@CHARGEDOCTORID", chargeDoctorID);
                }
                // The column name cannot be passed as a parameter, so every character except
                // letters, digits, '_' and '.' is stripped before it is put into the SQL. A null
                // or fully stripped name leaves "AND  IS NOT NULL", which the database rejects.
                string safeTimeColumn = System.Text.RegularExpressions.Regex.Replace(timeColumn ?? "", @"[^A-Za-z0-9_\.]", "");
                // For example, 'ENTERHOSDATE ' with a trailing space becomes 'ENTERHOSDATE', which
                // gives "AND ENTERHOSDATE IS NOT NULL".
                sql = sql.Replace("~@~", "AND " + safeTimeColumn + " IS NOT NULL");
                return data.ExecuteDataset(sql, parameters, ds);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 按条件查询是否取所有病人
        /// </summary>
        /// <param name="chargeDoctorID">主治医生</param>
        /// <param name="officeID">科室</param>
        /// <param name="isAllOffice">全科、全院</param>
        /// <returns></returns>
        public DataSet GetInHosPatientInfoByIsAllOffice(string chargeDoctorID, string officeID, bool isAllOffice)
        {
            try
            {
                var ds = new DataSet();
                string sql = string.Empty;
                var parameters = new QueryParameterCollection();
                // Same choice as the four-argument overload, without the time-column condition.
                if (isAllOffice)
                {
                    sql = "SELECT * FROM H_INHOS_RECORD WHERE INHOSOFFICEID = @INHOSOFFICEID ";
                    parameters.Add("@INHOSOFFICEID", officeID);
                }
                else
                {
                    sql = "SELECT * FROM H_INHOS_RECORD WHERE CHARGEDOCTORID = @CHARGEDOCTORID ";
                    parameters.Add("@CHARGEDOCTORID", chargeDoctorID);
                }
                return data.ExecuteDataset(sql, parameters, ds);
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 通过主键获取在院信息
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <returns></returns>
        public DataSet FindInHosPathByinHosID(string InHosID)
        {
            try
            {
                SqlStruct TmpSqlStruct = new SqlStruct();
                // Every stay of the number, with no joins, into the typed set.
                string strSQL = "SELECT  * FROM H_INHOS_RECORD WHERE H_INHOS_RECORD.INHOSID =:INHOSID ";

                EntityData.His.Inpatient.InHosRecordData TmpEntityData = new EntityData.His.Inpatient.InHosRecordData();

                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":INHOSID", InHosID);

                data.ExecuteDataset(strSQL, parameters, TmpEntityData, "H_INHOS_RECORD");
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }
        /// <summary>
        /// 在院病人入院第一笔费用
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet FindFirstInhosMoney(string InHosID)
        {
            try
            {
                DataSet TmpEntityData = new DataSet();
                string strSQL = string.Empty;

                // Sums MONEY over charge rows whose item has ROLLTYPE=2, and CANCELMARK is not
                // tested. With no matching rows, the single result row holds a DBNull Money.
                strSQL = " SELECT SUM(A.MONEY) as Money "
                       + " FROM H_INHOSCHARGE_DETAIL A ,D_SUMMARY_INFO B  "
                       + " WHERE A.ITEMID =B.ITEMID AND B.ROLLTYPE =2   "
                       + " AND  INHOSID =@INHOSID ";

                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@INHOSID",InHosID);     
                data.ExecuteDataset(strSQL, parameters, TmpEntityData);
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message,exc);
            }
        }

        /// <summary>
        /// 根据诊断ID取住院信息
        /// </summary>
        /// <param name="DiagnoseID">诊断ID</param>
        /// <returns>返回住院信息</returns>
        public DataSet FindInHosInfoByDiagnoseID(string DiagnoseID)
        {
            try
            {
                string strSQL = string.Empty;
                DataSet TmpEntityData = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                // The command text holds two statements. If the provider runs both, the DataSet
                // gets one table per statement, patient first. H_HOSPITAL_CARD is matched to
                // T_OFFICE by office name, which supplies OFFICEID.
                strSQL = "SELECT * FROM T_PATIENT_INFO WHERE DIAGNOSEID=:DIAGNOSEID; SELECT H_HOSPITAL_CARD.*,T_OFFICE.OFFICEID FROM H_HOSPITAL_CARD,T_OFFICE WHERE DIAGNOSEID=:DIAGNOSEID and H_HOSPITAL_CARD.INHOSOFFICE =T_OFFICE.OFFICE";
                parameters.Add(":DIAGNOSEID",DiagnoseID);

                data.ExecuteDataset(strSQL,parameters, TmpEntityData);
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 根据诊断ID取住院记录表信息
        /// </summary>
        /// <param name="DiagnoseID">诊断ID</param>
        /// <returns>返回住院信息</returns>
        public DataSet FindInfoByDiagnoseID(string DiagnoseID)
        {
            try
            {
                string strSQL = string.Empty;
                DataSet TmpEntityData = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                // Every stay of the patient, with no joins.
                strSQL = " SELECT * FROM H_INHOS_RECORD WHERE DIAGNOSEID =:DIAGNOSEID ";
                parameters.Add(":DIAGNOSEID",DiagnoseID);

                data.ExecuteDataset(strSQL, parameters, TmpEntityData);
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 执行存储过程
        /// </summary>
        /// <param name="storedProc">存储过程名称</param>
        /// <param name="keys">参数名队列</param>
        /// <param name="inParamList">in型参数值队列</param>
        /// <param name="outParamList">out型参数值队列</param>
        /// <returns></returns>
        public DataSet ExecStoredProc(string storedProc, ArrayList keys,
            Hashtable inParamList, Hashtable outParamList)
        {
            // Logs the database type of this instance and the one held in PersistenceProperty
            // before any parameter is built.
            Sylatro.LoggingService.LogService.GlobalInfoMessage("data.DatabaseType="+data.DatabaseType.ToString());
            Sylatro.LoggingService.LogService.GlobalInfoMessage("PersistenceProperty"+PersistenceProperty.DatabaseType.ToString());
            // The capacity is the number of input entries plus output entries, and the actual
            // order comes from keys.
            QueryParameterCollection parameters = new QueryParameterCollection(inParamList.Count + outParamList.Count);
            QueryParameter tmpParam = null;
            // Parameters are added in the order of keys. A key whose input entry is non-null
            // becomes an input parameter. Any other key is treated as an output, and for SqlServer
            // and OleDb it needs a non-null entry in outParamList because ToString is called on
            // it.
            foreach (object item in keys)
            {
                if (inParamList[item] != null)
                {
                    switch (data.DatabaseType)
                    {
                        case DatabaseType.SqlServer:
                            tmpParam = new QueryParameter(item.ToString(), inParamList[item]);
                            break;
                        case DatabaseType.OleDbClient:
                            tmpParam = new QueryParameter(item.ToString (), inParamList[item]);
                            break;
                        case DatabaseType.Oracle:
                            tmpParam = new QueryParameter(item.ToString(), inParamList[item]);
                            break;
                    }
                    
                }
                else
                {
                    switch (data.DatabaseType)
                    {
                        case DatabaseType.SqlServer:
                            // For SqlServer and OleDb the output entry's ToString is passed as the
                            // third argument. The Oracle form passes only the value and the
                            // direction.
                            tmpParam = new QueryParameter(item.ToString(), outParamList[item], outParamList[item].ToString(), ParameterDirection.Output);
                            break;
                        case DatabaseType.OleDbClient:
                            tmpParam = new QueryParameter(item.ToString(), outParamList[item], outParamList[item].ToString(), ParameterDirection.Output);
                            break;
                        case DatabaseType.Oracle:
                            tmpParam = new QueryParameter(item.ToString(), outParamList[item],  ParameterDirection.Output);
                            break;
                    }
                    
                }
                parameters.Add(tmpParam);
            }

            DataSet tmpDataSet = new DataSet();
            try
            {
                Sylatro.LoggingService.LogService.GlobalInfoMessage("开始执行");
                // Runs the procedure by name with CommandType.StoredProcedure and fills tmpDataSet
                // with the result sets it returns.
                data.ExecuteDataset(CommandType.StoredProcedure,storedProc, 
                                    parameters,
                                    tmpDataSet);
                Sylatro.LoggingService.LogService.GlobalInfoMessage("执行完成");

                // Copies the output values back into the caller's Hashtable. Only names that
                // already have a non-null entry are updated.
                foreach (QueryParameter item in parameters)
                {
                    if (outParamList[item.ParameterName] != null)
                    {
                        outParamList[item.ParameterName] = item.Value;
                    }
                }
                Sylatro.LoggingService.LogService.GlobalInfoMessage("匹配输出参数完成");

                return tmpDataSet;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 查询临嘱信息（用于更新首次出院登记时标记）
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="CurrentInHosMark"></param>
        /// <returns></returns>
        public DataSet FindTempmedordInfo(string InHosID, int CurrentInHosMark)
        {
            try
            {
                string strSQL = string.Empty;
                DataSet TmpEntityData = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                //编写查询语句
                strSQL = " select  * from C_TEMPMEDORD "
                 + " where    INHOSID =@INHOSID "							
                 + "and CURRENTINHOSMARK =@CURRENTINHOSMARK "
                 + "and   INVALIDMARK=0 " 
                 + " and    EXECTIMES>0 "
                 + "and   MEDORDTYPE ='医嘱术语' "
                 + "and  ( MEDORD like '%出院%' "
                 + " or  MEDORD like '%死亡%' "
                 + " or  MEDORD like '%转院%' ) ";

                // Returns valid orders (INVALIDMARK=0) of MEDORDTYPE '医嘱术语' that have been
                // executed at least once and whose text contains '出院', '死亡' or '转院'.
                parameters.Add("@INHOSID",InHosID);
                parameters.Add("@CURRENTINHOSMARK",CurrentInHosMark);
				//执行查询
                data.ExecuteDataset(strSQL,parameters, TmpEntityData);

                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 获取某个住院医师的管辖权限
        /// </summary>
        /// <param name="operationID">住院医师ID</param>
        /// <returns></returns>
        public DataSet FindRulesByOperationID(string operationID)
        {
            try
            {
                string strSQL = string.Empty;
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                DataSet TmpEntityData = new DataSet();
                //编写查询语句
                strSQL = " SELECT OFFICEID FROM T_OFFICEATTACH WHERE OPERATORID=:OPERATORID ";
                // The offices linked to one operator through T_OFFICEATTACH.
                parameters.Add(":OPERATORID",operationID);

                data.ExecuteDataset(strSQL, parameters, TmpEntityData);
                return TmpEntityData;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// 根据科室ID和床位ID判断床位是否空闲
        /// </summary>
        /// <param name="officeID">科室ID</param>
        /// <param name="officeBedID">床位ID</param>
        /// <returns></returns>
        public string FindOfficeBedID(string officeID, string officeBedID)
        {
            try
            {
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                string strSQL = string.Empty;

                strSQL = " SELECT BEDISUSE FROM H_BED_FILE WHERE OFFICEID=:OFFICEID AND BEDID=:BEDID ";
                parameters.Add(":OFFICEID", officeID);
                parameters.Add(":BEDID", officeBedID);

                // Returns BEDISUSE as a string. A bed that does not exist makes ExecuteScalar
                // return null and throws.
                string OfficeBedID = (data.ExecuteScalar(strSQL, parameters)).ToString();

                return OfficeBedID;
            }
            catch (Exception exc)
            {
                throw new LogonException(exc.Message, exc);
            }
        }

        /// <summary>
        /// Sets all three doctor fields for every stay with this admission number and returns how
        /// many rows changed.
        /// </summary>
        public int updateLevelDoctor(string zrDoctor,string sjDoctor,string chargedoctorid,string inhosid)
        {
            try {
                DataSet dsTemp = new DataSet ( );
                // zrDoctor is written to DIRECTORDOCTORID and sjDoctor to SUPDOCTORID, and callers
                // have to keep that pairing. The count goes back to the caller without being
                // tested.
                string strSql = "update H_INHOS_RECORD set CHARGEDOCTORID=:CHARGEDOCTORID,DIRECTORDOCTORID=:DIRECTORDOCTORID,SUPDOCTORID=:SUPDOCTORID where inhosid=:inhosid";
                QueryParameterCollection collection = new QueryParameterCollection(3);
                collection.Add(":DIRECTORDOCTORID", zrDoctor);
                collection.Add(":SUPDOCTORID", sjDoctor);
                collection.Add(":CHARGEDOCTORID", chargedoctorid);
                collection.Add(":inhosid", inhosid);

                return this.data.ExecuteNonQuery(strSql, collection);
            }
            catch ( Exception exc ) {
                throw new LogonException ( exc.Message, exc );
            }
        }
        #endregion
    }
}
