/*
 * Reads and writes discharged-inpatient records in H_LEAVEHOS_RECORD. It also runs the discharge,
 * discharge-recall and mid-account workflows, which move a patient's rows between the in-hospital
 * tables and their discharged counterparts. Every method goes through the IDataAccess held in
 * data. SQL uses colon-prefixed placeholders, filled from a QueryParameterCollection or, in the
 * CUD methods, from DataRow fields named by ParamField pairs. OutHosTest copies each in-hospital
 * table into its discharged twin and deletes the source, and LeaveHosRecall does the reverse, so a
 * column added to one side of a pair needs matching edits in both methods. OutHosTest switches a
 * visit's H_Balance_Record from OperateType 1 to 3 and LeaveHosRecall switches it back; several
 * queries here select on those two values, and most methods rethrow any failure as LogonException
 * with the original inside.
 */
using System;
using System.Collections;
using System.Linq;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Inpatient
{
    /// <summary>
    /// Holds no state besides the data-access object and the logger, so one instance can serve any
    /// sequence of calls. The only call-order dependency inside the class is that OutHosTest reuses
    /// insertEntity and relies on its column list.
    /// </summary>
    public class LeaveHosRecordDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Every query and command goes through this object. Only the IDataAccess constructor
        /// assigns it, so on an instance made with the parameterless constructor any method that
        /// touches it fails with a NullReferenceException.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// Logging service instance, created with an empty name by the IDataAccess constructor and
        /// left null by the parameterless one.
        /// </summary>
        private Sylatro.LoggingService.LogService log = null;
       
        /// <summary>
        /// Leaves data unset, so an instance built this way cannot run any of the queries below
        /// until data is supplied by the other constructor.
        /// </summary>
        public LeaveHosRecordDAO()
        {
        }
        /// <summary>
        /// The constructor the workflows use; LeaveHosRecall and MidAccount build their helper DAOs
        /// the same way, handing over this instance's data so all of them work through one
        /// IDataAccess object.
        /// </summary>
        public LeaveHosRecordDAO(IDataAccess data)
        {
            this.data = data;
            log = Sylatro.LoggingService.LogService.Createinstance("");
        }
        #region CUD
        /// <summary>
        /// Inserts one database row for every row of the DataSet table named H_LEAVEHOS_RECORD,
        /// binding all values from that row. The statement and bindings are built once before the
        /// loop. If the DataSet has no table of that name, Tables[...] yields null and the loop
        /// throws, which surfaces as LogonException.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct mySqlStruct = new SqlStruct();
                // The column list, placeholder list and ParamField list below must stay in step
                // one for one. OutHosTest adds and renames columns on its DataSet so that they
                // line up with this list.
                mySqlStruct.SqlString = "INSERT INTO H_LEAVEHOS_RECORD (ENTERHOSDATE,LINKMODE,RELATIONTELEPHONE,CHARGEDOCTORID,ENTERHOSDIAGNOSEID,ENTERMODE,ENTEROFFICEDATE,OFFICEBEDID,BEDDATE,ADVANCEMONEY,INHOSTRACK,TOTALCONSUMEMONEY,BALANCEMONEY,CLINICDOCTORID,INTRODUCER,AFTERABATEMOENY,CAUTIONERID,INHOSPURPOSEID,INHOSTIMES,INHOSSTATE,MOTHERID,AGE,AGEUNIT,ENTERHOSOPERATORID,LEAVEHOSDIAGNOSEID,LEAVEHOSMODE,ENTERHOSTRANSACTDATE,LEAVEHOSDATE,MARK,INHOSDAYS,LEAVEHOSOPERATORID,LEAVEHOSTRANSACTDATE,INHOSID,CURRENTINHOSMARK,DIAGNOSEID,CASEID,FEETYPEID,SICKTYPEID,ENTERHOSOFFICEID,LINKMAN,RELATION,INHOSOFFICEID,ADDRESS,RELATIONPOSTCODE) values (:ENTERHOSDATE,:LINKMODE,:RELATIONTELEPHONE,:CHARGEDOCTORID,:ENTERHOSDIAGNOSEID,:ENTERMODE,:ENTEROFFICEDATE,:OFFICEBEDID,:BEDDATE,:ADVANCEMONEY,:INHOSTRACK,:TOTALCONSUMEMONEY,:BALANCEMONEY,:CLINICDOCTORID,:INTRODUCER,:AFTERABATEMOENY,:CAUTIONERID,:INHOSPURPOSEID,:INHOSTIMES,:INHOSSTATE,:MOTHERID,:AGE,:AGEUNIT,:ENTERHOSOPERATORID,:LEAVEHOSDIAGNOSEID,:LEAVEHOSMODE,:ENTERHOSTRANSACTDATE,:LEAVEHOSDATE,:MARK,:INHOSDAYS,:LEAVEHOSOPERATORID,:LEAVEHOSTRANSACTDATE,:INHOSID,:CURRENTINHOSMARK,:DIAGNOSEID,:CASEID,:FEETYPEID,:SICKTYPEID,:ENTERHOSOFFICEID,:LINKMAN,:RELATION,:INHOSOFFICEID,:ADDRESS,:RELATIONPOSTCODE)";

                // Each ParamField pairs a placeholder with a column name of the same spelling; the
                // DataRow handed to ExecuteNonQuery supplies the value for each pair.
                mySqlStruct.ParamFields = new ParamField[]
                {new ParamField(":ENTERHOSDATE","ENTERHOSDATE"),new ParamField(":LINKMODE","LINKMODE"),new ParamField(":RELATIONTELEPHONE","RELATIONTELEPHONE"),new ParamField(":CHARGEDOCTORID","CHARGEDOCTORID"),new ParamField(":ENTERHOSDIAGNOSEID","ENTERHOSDIAGNOSEID"),new ParamField(":ENTERMODE","ENTERMODE"),new ParamField(":ENTEROFFICEDATE","ENTEROFFICEDATE"),new ParamField(":OFFICEBEDID","OFFICEBEDID"),new ParamField(":BEDDATE","BEDDATE"),new ParamField(":ADVANCEMONEY","ADVANCEMONEY"),new ParamField(":INHOSTRACK","INHOSTRACK"),new ParamField(":TOTALCONSUMEMONEY","TOTALCONSUMEMONEY"),new ParamField(":BALANCEMONEY","BALANCEMONEY"),new ParamField(":CLINICDOCTORID","CLINICDOCTORID"),new ParamField(":INTRODUCER","INTRODUCER"),new ParamField(":AFTERABATEMOENY","AFTERABATEMOENY"),new ParamField(":CAUTIONERID","CAUTIONERID"),new ParamField(":INHOSPURPOSEID","INHOSPURPOSEID"),new ParamField(":INHOSTIMES","INHOSTIMES"),new ParamField(":INHOSSTATE","INHOSSTATE"),new ParamField(":MOTHERID","MOTHERID"),new ParamField(":AGE","AGE"),new ParamField(":AGEUNIT","AGEUNIT"),new ParamField(":ENTERHOSOPERATORID","ENTERHOSOPERATORID"),new ParamField(":LEAVEHOSDIAGNOSEID","LEAVEHOSDIAGNOSEID"),new ParamField(":LEAVEHOSMODE","LEAVEHOSMODE"),new ParamField(":ENTERHOSTRANSACTDATE","ENTERHOSTRANSACTDATE"),new ParamField(":LEAVEHOSDATE","LEAVEHOSDATE"),new ParamField(":MARK","MARK"),new ParamField(":INHOSDAYS","INHOSDAYS"),new ParamField(":LEAVEHOSOPERATORID","LEAVEHOSOPERATORID"),new ParamField(":LEAVEHOSTRANSACTDATE","LEAVEHOSTRANSACTDATE"),new ParamField(":INHOSID","INHOSID"),new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),new ParamField(":DIAGNOSEID","DIAGNOSEID"),new ParamField(":CASEID","CASEID"),new ParamField(":FEETYPEID","FEETYPEID"),new ParamField(":SICKTYPEID","SICKTYPEID"),new ParamField(":ENTERHOSOFFICEID","ENTERHOSOFFICEID"),new ParamField(":LINKMAN","LINKMAN"),new ParamField(":RELATION","RELATION"),new ParamField(":INHOSOFFICEID","INHOSOFFICEID"),new ParamField(":ADDRESS","ADDRESS"),new ParamField(":RELATIONPOSTCODE","RELATIONPOSTCODE")};

                int count;
                foreach (DataRow item in entityData.Tables["H_LEAVEHOS_RECORD"].Rows)
                {
                    // Rows are sent one at a time in table order, so a failure on a later row
                    // leaves the earlier rows already written by this method.
                    count = data.ExecuteNonQuery(item, mySqlStruct);
                    // A count of zero is taken as failure even when the database raised no error,
                    // for example when the command ran but wrote nothing.
                    if (count == 0)
                    {
                        // Thrown inside the try, so the catch below wraps it in a second
                        // LogonException that carries the same message.
                        throw new LogonException("数据插入失败!");
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure, including the ones raised above, leaves as LogonException with
                // the original as inner exception; inserts that already succeeded are not undone
                // here.
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Writes the pending changes of the H_LEAVEHOS_RECORD table back to the database. Each
        /// row's RowState picks INSERT, DELETE or UPDATE, with rows keyed by INHOSID plus
        /// CURRENTINHOSMARK. It loops over the copy returned by GetChanges, so the caller's DataSet
        /// keeps its pending row states after this returns.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                int count = 0;
                // One SqlStruct serves every row. Each case sets both SqlString and ParamFields
                // before executing, so nothing from the previous row's statement carries over.
                SqlStruct mySqlStruct = new SqlStruct();
                ParamField[] paraField;
                // GetChanges returns null when nothing is pending, so calling with an unchanged
                // DataSet throws here and is reported as LogonException. Unchanged rows are never
                // in the copy, which is why the switch has no case for them.
                foreach (DataRow item in entityData.GetChanges().Tables["H_LEAVEHOS_RECORD"].Rows)
                {
                    switch (item.RowState)
                    {
                        case DataRowState.Added:
                            {
                                // Same statement and bindings as insertEntity, repeated so that
                                // added rows are saved in the same pass as edits and deletions.
                                mySqlStruct.SqlString = "INSERT INTO H_LEAVEHOS_RECORD (ENTERHOSDATE,LINKMODE,RELATIONTELEPHONE,CHARGEDOCTORID,ENTERHOSDIAGNOSEID,ENTERMODE,ENTEROFFICEDATE,OFFICEBEDID,BEDDATE,ADVANCEMONEY,INHOSTRACK,TOTALCONSUMEMONEY,BALANCEMONEY,CLINICDOCTORID,INTRODUCER,AFTERABATEMOENY,CAUTIONERID,INHOSPURPOSEID,INHOSTIMES,INHOSSTATE,MOTHERID,AGE,AGEUNIT,ENTERHOSOPERATORID,LEAVEHOSDIAGNOSEID,LEAVEHOSMODE,ENTERHOSTRANSACTDATE,LEAVEHOSDATE,MARK,INHOSDAYS,LEAVEHOSOPERATORID,LEAVEHOSTRANSACTDATE,INHOSID,CURRENTINHOSMARK,DIAGNOSEID,CASEID,FEETYPEID,SICKTYPEID,ENTERHOSOFFICEID,LINKMAN,RELATION,INHOSOFFICEID,ADDRESS,RELATIONPOSTCODE) values (:ENTERHOSDATE,:LINKMODE,:RELATIONTELEPHONE,:CHARGEDOCTORID,:ENTERHOSDIAGNOSEID,:ENTERMODE,:ENTEROFFICEDATE,:OFFICEBEDID,:BEDDATE,:ADVANCEMONEY,:INHOSTRACK,:TOTALCONSUMEMONEY,:BALANCEMONEY,:CLINICDOCTORID,:INTRODUCER,:AFTERABATEMOENY,:CAUTIONERID,:INHOSPURPOSEID,:INHOSTIMES,:INHOSSTATE,:MOTHERID,:AGE,:AGEUNIT,:ENTERHOSOPERATORID,:LEAVEHOSDIAGNOSEID,:LEAVEHOSMODE,:ENTERHOSTRANSACTDATE,:LEAVEHOSDATE,:MARK,:INHOSDAYS,:LEAVEHOSOPERATORID,:LEAVEHOSTRANSACTDATE,:INHOSID,:CURRENTINHOSMARK,:DIAGNOSEID,:CASEID,:FEETYPEID,:SICKTYPEID,:ENTERHOSOFFICEID,:LINKMAN,:RELATION,:INHOSOFFICEID,:ADDRESS,:RELATIONPOSTCODE)";
                                paraField = new ParamField[]
                                {new ParamField(":ENTERHOSDATE","ENTERHOSDATE"),new ParamField(":LINKMODE","LINKMODE"),new ParamField(":RELATIONTELEPHONE","RELATIONTELEPHONE"),new ParamField(":CHARGEDOCTORID","CHARGEDOCTORID"),new ParamField(":ENTERHOSDIAGNOSEID","ENTERHOSDIAGNOSEID"),new ParamField(":ENTERMODE","ENTERMODE"),new ParamField(":ENTEROFFICEDATE","ENTEROFFICEDATE"),new ParamField(":OFFICEBEDID","OFFICEBEDID"),new ParamField(":BEDDATE","BEDDATE"),new ParamField(":ADVANCEMONEY","ADVANCEMONEY"),new ParamField(":INHOSTRACK","INHOSTRACK"),new ParamField(":TOTALCONSUMEMONEY","TOTALCONSUMEMONEY"),new ParamField(":BALANCEMONEY","BALANCEMONEY"),new ParamField(":CLINICDOCTORID","CLINICDOCTORID"),new ParamField(":INTRODUCER","INTRODUCER"),new ParamField(":AFTERABATEMOENY","AFTERABATEMOENY"),new ParamField(":CAUTIONERID","CAUTIONERID"),new ParamField(":INHOSPURPOSEID","INHOSPURPOSEID"),new ParamField(":INHOSTIMES","INHOSTIMES"),new ParamField(":INHOSSTATE","INHOSSTATE"),new ParamField(":MOTHERID","MOTHERID"),new ParamField(":AGE","AGE"),new ParamField(":AGEUNIT","AGEUNIT"),new ParamField(":ENTERHOSOPERATORID","ENTERHOSOPERATORID"),new ParamField(":LEAVEHOSDIAGNOSEID","LEAVEHOSDIAGNOSEID"),new ParamField(":LEAVEHOSMODE","LEAVEHOSMODE"),new ParamField(":ENTERHOSTRANSACTDATE","ENTERHOSTRANSACTDATE"),new ParamField(":LEAVEHOSDATE","LEAVEHOSDATE"),new ParamField(":MARK","MARK"),new ParamField(":INHOSDAYS","INHOSDAYS"),new ParamField(":LEAVEHOSOPERATORID","LEAVEHOSOPERATORID"),new ParamField(":LEAVEHOSTRANSACTDATE","LEAVEHOSTRANSACTDATE"),new ParamField(":INHOSID","INHOSID"),new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),new ParamField(":DIAGNOSEID","DIAGNOSEID"),new ParamField(":CASEID","CASEID"),new ParamField(":FEETYPEID","FEETYPEID"),new ParamField(":SICKTYPEID","SICKTYPEID"),new ParamField(":ENTERHOSOFFICEID","ENTERHOSOFFICEID"),new ParamField(":LINKMAN","LINKMAN"),new ParamField(":RELATION","RELATION"),new ParamField(":INHOSOFFICEID","INHOSOFFICEID"),new ParamField(":ADDRESS","ADDRESS"),new ParamField(":RELATIONPOSTCODE","RELATIONPOSTCODE")};
                                mySqlStruct.ParamFields = paraField;
                                count = data.ExecuteNonQuery(item, mySqlStruct);
                                if (count == 0)
                                {
                                    throw new LogonException("数据插入失败!");
                                }
                                break;
                            }
                        case DataRowState.Deleted:
                            {
                                // Matches on the composite key only. No other column is compared,
                                // so the row is removed even if other fields changed in the
                                // database after it was loaded.
                                mySqlStruct.SqlString = "DELETE FROM H_LEAVEHOS_RECORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                                paraField = new ParamField[]
                                { new ParamField(":INHOSID","INHOSID"),new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK")};
                                mySqlStruct.ParamFields = paraField;
                                // A Deleted row's current values cannot be read. RejectChanges
                                // puts this row of the GetChanges copy back to its original values
                                // so the two key columns can be bound. The row in the caller's
                                // DataSet stays marked Deleted.
                                item.RejectChanges();
                                count = data.ExecuteNonQuery(item, mySqlStruct);
                                if (count == 0)
                                {
                                    throw new LogonException("数据删除失败!");
                                }
                                break;
                            }
                        case DataRowState.Modified:
                            {
                                // The SET list leaves out INHOSID and CURRENTINHOSMARK, which
                                // appear only in the WHERE clause, so this statement never changes
                                // a row's key. Rows are found by the key values the row currently
                                // holds.
                                mySqlStruct.SqlString = "UPDATE H_LEAVEHOS_RECORD SET ENTERHOSDATE=:ENTERHOSDATE,LINKMODE=:LINKMODE,RELATIONTELEPHONE=:RELATIONTELEPHONE,CHARGEDOCTORID=:CHARGEDOCTORID,ENTERHOSDIAGNOSEID=:ENTERHOSDIAGNOSEID,ENTERMODE=:ENTERMODE,ENTEROFFICEDATE=:ENTEROFFICEDATE,OFFICEBEDID=:OFFICEBEDID,BEDDATE=:BEDDATE,ADVANCEMONEY=:ADVANCEMONEY,INHOSTRACK=:INHOSTRACK,TOTALCONSUMEMONEY=:TOTALCONSUMEMONEY,BALANCEMONEY=:BALANCEMONEY,CLINICDOCTORID=:CLINICDOCTORID,INTRODUCER=:INTRODUCER,AFTERABATEMOENY=:AFTERABATEMOENY,CAUTIONERID=:CAUTIONERID,INHOSPURPOSEID=:INHOSPURPOSEID,INHOSTIMES=:INHOSTIMES,INHOSSTATE=:INHOSSTATE,MOTHERID=:MOTHERID,AGE=:AGE,AGEUNIT=:AGEUNIT,ENTERHOSOPERATORID=:ENTERHOSOPERATORID,LEAVEHOSDIAGNOSEID=:LEAVEHOSDIAGNOSEID,LEAVEHOSMODE=:LEAVEHOSMODE,ENTERHOSTRANSACTDATE=:ENTERHOSTRANSACTDATE,LEAVEHOSDATE=:LEAVEHOSDATE,MARK=:MARK,INHOSDAYS=:INHOSDAYS,LEAVEHOSOPERATORID=:LEAVEHOSOPERATORID,LEAVEHOSTRANSACTDATE=:LEAVEHOSTRANSACTDATE,DIAGNOSEID=:DIAGNOSEID,CASEID=:CASEID,FEETYPEID=:FEETYPEID,SICKTYPEID=:SICKTYPEID,ENTERHOSOFFICEID=:ENTERHOSOFFICEID,LINKMAN=:LINKMAN,RELATION=:RELATION,INHOSOFFICEID=:INHOSOFFICEID,ADDRESS=:ADDRESS,RELATIONPOSTCODE=:RELATIONPOSTCODE WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                                // Same bindings as the insert minus the key pair, which is
                                // appended at the end to feed the WHERE clause.
                                paraField = new ParamField[]
                                {new ParamField(":ENTERHOSDATE","ENTERHOSDATE"),new ParamField(":LINKMODE","LINKMODE"),new ParamField(":RELATIONTELEPHONE","RELATIONTELEPHONE"),new ParamField(":CHARGEDOCTORID","CHARGEDOCTORID"),new ParamField(":ENTERHOSDIAGNOSEID","ENTERHOSDIAGNOSEID"),new ParamField(":ENTERMODE","ENTERMODE"),new ParamField(":ENTEROFFICEDATE","ENTEROFFICEDATE"),new ParamField(":OFFICEBEDID","OFFICEBEDID"),new ParamField(":BEDDATE","BEDDATE"),new ParamField(":ADVANCEMONEY","ADVANCEMONEY"),new ParamField(":INHOSTRACK","INHOSTRACK"),new ParamField(":TOTALCONSUMEMONEY","TOTALCONSUMEMONEY"),new ParamField(":BALANCEMONEY","BALANCEMONEY"),new ParamField(":CLINICDOCTORID","CLINICDOCTORID"),new ParamField(":INTRODUCER","INTRODUCER"),new ParamField(":AFTERABATEMOENY","AFTERABATEMOENY"),new ParamField(":CAUTIONERID","CAUTIONERID"),new ParamField(":INHOSPURPOSEID","INHOSPURPOSEID"),new ParamField(":INHOSTIMES","INHOSTIMES"),new ParamField(":INHOSSTATE","INHOSSTATE"),new ParamField(":MOTHERID","MOTHERID"),new ParamField(":AGE","AGE"),new ParamField(":AGEUNIT","AGEUNIT"),new ParamField(":ENTERHOSOPERATORID","ENTERHOSOPERATORID"),new ParamField(":LEAVEHOSDIAGNOSEID","LEAVEHOSDIAGNOSEID"),new ParamField(":LEAVEHOSMODE","LEAVEHOSMODE"),new ParamField(":ENTERHOSTRANSACTDATE","ENTERHOSTRANSACTDATE"),new ParamField(":LEAVEHOSDATE","LEAVEHOSDATE"),new ParamField(":MARK","MARK"),new ParamField(":INHOSDAYS","INHOSDAYS"),new ParamField(":LEAVEHOSOPERATORID","LEAVEHOSOPERATORID"),new ParamField(":LEAVEHOSTRANSACTDATE","LEAVEHOSTRANSACTDATE"),new ParamField(":DIAGNOSEID","DIAGNOSEID"),new ParamField(":CASEID","CASEID"),new ParamField(":FEETYPEID","FEETYPEID"),new ParamField(":SICKTYPEID","SICKTYPEID"),new ParamField(":ENTERHOSOFFICEID","ENTERHOSOFFICEID"),new ParamField(":LINKMAN","LINKMAN"),new ParamField(":RELATION","RELATION"),new ParamField(":INHOSOFFICEID","INHOSOFFICEID"),new ParamField(":ADDRESS","ADDRESS"),new ParamField(":RELATIONPOSTCODE","RELATIONPOSTCODE"),new ParamField(":INHOSID","INHOSID"),new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK")};
                                mySqlStruct.ParamFields = paraField;
                                count = data.ExecuteNonQuery(item, mySqlStruct);
                                if (count == 0)
                                {
                                    // Zero rows updated, for example because the key no longer
                                    // exists in the table, counts as failure and stops the loop.
                                    throw new LogonException("数据更新失败!");
                                }
                                break;
                            }
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Deletes one database row for each row of the H_LEAVEHOS_RECORD table, matching INHOSID
        /// and CURRENTINHOSMARK. It reads each row as is, without the RejectChanges step
        /// updateEntity applies to Deleted rows, and it ignores RowState entirely.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct mySqlStruct = new SqlStruct();
                mySqlStruct.SqlString = "DELETE H_LEAVEHOS_RECORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                ParamField[] paraField = 
                { new ParamField(":INHOSID", "INHOSID"), new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK") };
                mySqlStruct.ParamFields = paraField;
                int count;
                foreach (DataRow item in entityData.Tables["H_LEAVEHOS_RECORD"].Rows)
                {
                    count = data.ExecuteNonQuery(item, mySqlStruct);
                    // A row whose key matches nothing stops the loop; deletes already run for
                    // earlier rows stay in effect.
                    if (count == 0)
                    {
                        throw new LogonException("数据删除失败!");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        #region 查询方法
        /// <summary>
        /// Looks up by INHOSID alone, so it returns every visit of the patient. It inner-joins
        /// T_OFFICE on INHOSOFFICEID and adds the office name as INHOSOFFICE. A visit whose office
        /// id has no T_OFFICE row is not returned.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sql = "";
                QueryParameterCollection prams;				
                EntityData.His.Inpatient.LeaveHosRecordData entityData = new EntityData.His.Inpatient.LeaveHosRecordData();
                sql = "SELECT A.*,B.OFFICE AS INHOSOFFICE from H_LEAVEHOS_RECORD A,T_OFFICE B WHERE A.INHOSOFFICEID=B.OFFICEID AND INHOSID=:INHOSID";
                prams = new QueryParameterCollection(2);
                prams.Add(":INHOSID", strKeyValue);
                // Fills the typed LeaveHosRecordData under the table name H_LEAVEHOS_RECORD, the
                // same name the CUD methods read, so the result can be edited and passed back to
                // updateEntity.
                data.ExecuteDataset(sql, prams, entityData,"H_LEAVEHOS_RECORD");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Expects KeyValue[0] to hold INHOSID and KeyValue[1] CURRENTINHOSMARK. A list with fewer
        /// than two items throws ArgumentOutOfRangeException, reported as LogonException. Returns
        /// only rows with that key pair and plain table columns, without the office join of the
        /// overload above.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sql = "";
                QueryParameterCollection prams;
                EntityData.His.Inpatient.LeaveHosRecordData entityData = new EntityData.His.Inpatient.LeaveHosRecordData();
                sql = "SELECT * FROM H_LEAVEHOS_RECORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                prams = new QueryParameterCollection(2);
                prams.Add(":INHOSID", KeyValue[0]);
                prams.Add(":CURRENTINHOSMARK", KeyValue[1]);
                data.ExecuteDataset(sql, prams, entityData, "H_LEAVEHOS_RECORD");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询指定的时间段内的所有退预交款金额
        /// </summary>
        public DataSet FindLeaveAdvanceMoney(string StarteTime, string EndTime)
        {
            try
            {
                // Adds CCHADVANCE and CCQADVANCE for each day-report row whose ENDTIME lies after
                // StarteTime and up to and including EndTime. A row ending exactly at StarteTime
                // is left out and one ending exactly at EndTime is counted. An aggregate over no
                // rows still yields one row, holding a NULL sum.
                string sql = "select sum(CCHADVANCE +CCQADVANCE) as LeaveADVANCEMONEY  from H_INHOSPERSONPAYREPORTBYDAY where  ENDTIME >:StarteTime and  ENDTIME <= :EndTime";
                QueryParameterCollection prams;
                DataSet entityData;
                prams = new QueryParameterCollection(2);
                // Both bounds are bound as the strings the caller passes, so their format must be
                // one the database can compare with ENDTIME.
                prams.Add(":StarteTime", StarteTime);
                prams.Add(":EndTime", EndTime);
                entityData = new DataSet();
                // Fills an untyped DataSet; the single LeaveADVANCEMONEY value sits in the first
                // table's first row.
                data.ExecuteDataset(sql, prams, entityData);
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询所有
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                // Returns every discharged visit joined to its patient row. A visit whose
                // DIAGNOSEID has no T_PATIENT_INFO row is left out by the inner join. Columns of
                // both tables land in the one table named H_LEAVEHOS_RECORD.
                string sql = "SELECT * FROM H_LEAVEHOS_RECORD A, T_PATIENT_INFO B WHERE A.DIAGNOSEID=B.DIAGNOSEID";
                EntityData.His.Inpatient.LeaveHosRecordData entityData = new EntityData.His.Inpatient.LeaveHosRecordData();
                data.ExecuteDataset(sql, entityData, "H_LEAVEHOS_RECORD");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            } 
        }
        
        /// <summary>
        /// 查询出院病人信息
        /// </summary>
        public DataSet FindAllLeaveHosInfo()
        {
            try
            {
                // Lists a visit when its matching balance record has OperateType 3 (the value
                // OutHosTest writes at discharge) or when the leave record's INHOSSTATE is 0. The
                // join still needs a balance row with the same INHOSID and CURRENTINHOSMARK in
                // both cases.
                string sql = "SELECT A.INHOSID,A.INHOSTIMES, A.CURRENTINHOSMARK,A.LEAVEHOSTRANSACTDATE,B.PATIENTNAME,B.SEX,C.OPERATETYPE FROM H_LEAVEHOS_RECORD A, T_PATIENT_INFO B , H_BALANCE_RECORD C WHERE A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSID=C.INHOSID AND A.CURRENTINHOSMARK=C.CURRENTINHOSMARK AND (C.OPERATETYPE=3 OR A.INHOSSTATE=0)";
                DataSet entityData = new DataSet();
                data.ExecuteDataset(sql, entityData, "H_LEAVEHOS_RECORD");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据住院ID查询出院病人记录信息
        /// </summary>
        /// <param name="strInHosID">住院ID </param>
        /// <returns>出院病人记录</returns>
        public DataSet FindByInHosID(string strInHosID)
        {
            try
            {
                string sql;
                QueryParameterCollection prams;                
                EntityData.His.Inpatient.LeaveHosRecordData entityData = new EntityData.His.Inpatient.LeaveHosRecordData();
                    // Both statements sort CURRENTINHOSMARK descending so the latest visit comes
                    // first. Only the DatabaseType.DB2 branch trims the result to that one row; on
                    // other databases all visits come back and row 0 is the latest. The choice
                    // reads the static PersistenceProperty.DatabaseType, not data.DatabaseType.
                    if (PersistenceProperty.DatabaseType == DatabaseType.DB2)
                    {
                        // The inner joins need a patient row, a T_OFFICE row and a charge kind for
                        // FEETYPEID; a visit without any one of them is not returned. Adds
                        // INHOSOFFICE, CHARGEKIND and ISNOTMEDINSURANCE to the leave and patient
                        // columns.
                        sql = "SELECT A.*,B.*,T_OFFICE.OFFICE AS INHOSOFFICE,S_CHARGE_KIND.CHARGEKIND,S_CHARGE_KIND.ISNOTMEDINSURANCE FROM H_LEAVEHOS_RECORD A, T_PATIENT_INFO B ,T_OFFICE,S_CHARGE_KIND WHERE A.INHOSID =:INHOSID AND A.DIAGNOSEID=B.DIAGNOSEID AND T_OFFICE.OFFICEID = A.INHOSOFFICEID  AND A.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID ORDER BY A.CURRENTINHOSMARK DESC FETCH FIRST 1 ROWS ONLY";
                    }
                    else
                    {
                        sql = "SELECT  A.*,B.*,T_OFFICE.OFFICE AS INHOSOFFICE,S_CHARGE_KIND.CHARGEKIND,S_CHARGE_KIND.ISNOTMEDINSURANCE FROM H_LEAVEHOS_RECORD A, T_PATIENT_INFO B ,T_OFFICE,S_CHARGE_KIND WHERE A.INHOSID =:INHOSID AND A.DIAGNOSEID=B.DIAGNOSEID AND T_OFFICE.OFFICEID = A.INHOSOFFICEID  AND A.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID ORDER BY A.CURRENTINHOSMARK DESC";
                    }
                // The single :INHOSID binding serves whichever statement was chosen.
                prams = new QueryParameterCollection(1);
                prams.Add(":INHOSID", strInHosID);
                data.ExecuteDataset(sql, prams, entityData, "H_LEAVEHOS_RECORD");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 撤消查询出院病人基本信息、出院主费用
        /// </summary>
        /// <param name="strInHosID">住院ID</param>
        /// <returns>出院病人基本信息+出院主费用的集合</returns>
        public DataSet FindRecallInfo(string strInHosID)
        {
            try
            {
                string sql= string.Empty;
                // Three database-specific forms of one query. Each returns only the newest
                // discharged visit, meaning a balance row with OperateType 3. Rows are sorted by
                // CURRENTINHOSMARK descending and the first is kept through TOP 1, rownum or FETCH
                // FIRST.
                if (PersistenceProperty.DatabaseType == DatabaseType.SqlServer)
                {
                    //撤消查询有无经办人的主费用
                    sql = "select top 1 * from ( SELECT a.*,b.PATIENTNAME,c.INVOICEID,c.MIDACCOUNTMARK,T_office.office as inhosoffice,S_CHARGE_KIND.CHARGEKIND as FEETYPE,t_users.username as CAUTIONER,S_CHARGE_KIND.ISNOTMEDINSURANCE,C.INFACTMONEY FROM H_LEAVEHOS_RECORD A, T_PATIENT_INFO B ,H_BALANCE_RECORD C,T_office,S_CHARGE_KIND,t_users WHERE A.INHOSID =:INHOSID AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSID=C.INHOSID and a.inhosofficeid = T_office.officeid AND S_CHARGE_KIND.CHARGEKINDID = FEETYPEID and t_users.USERID = CAUTIONERID and CAUTIONERID <> '' and CAUTIONERID is not null AND A.CURRENTINHOSMARK=C.CURRENTINHOSMARK AND OPERATETYPE = 3 union all SELECT a.*,b.PATIENTNAME,c.INVOICEID,c.MIDACCOUNTMARK,T_office.office as inhosoffice,S_CHARGE_KIND.CHARGEKIND as FEETYPE,'' as CAUTIONER,S_CHARGE_KIND.ISNOTMEDINSURANCE,C.INFACTMONEY FROM H_LEAVEHOS_RECORD A, T_PATIENT_INFO B ,H_BALANCE_RECORD C,T_office,S_CHARGE_KIND WHERE A.INHOSID =:INHOSID AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSID=C.INHOSID and a.inhosofficeid = T_office.officeid AND S_CHARGE_KIND.CHARGEKINDID = FEETYPEID and (CAUTIONERID = '' or CAUTIONERID is null) AND A.CURRENTINHOSMARK=C.CURRENTINHOSMARK AND OPERATETYPE = 3) as e ORDER BY CURRENTINHOSMARK DESC ";
                }
                else if (PersistenceProperty.DatabaseType == DatabaseType.Oracle)
                {
                    // Here the sort happens in an inner query before rownum=1 filters, because
                    // rownum is assigned before ORDER BY at the same query level. This form also
                    // returns only the listed columns instead of every column of the joined
                    // tables.
                    sql = "select * from (select INHOSID,CURRENTINHOSMARK,LEAVEHOSTRANSACTDATE,MIDACCOUNTMARK,LEAVEHOSOPERATORID, PATIENTNAME,inhosoffice,FEETYPE,CAUTIONER,ENTERMODE,ENTERHOSDATE,LEAVEHOSDATE,INHOSDAYS,ADVANCEMONEY,TOTALCONSUMEMONEY,INFACTMONEY,BALANCEMONEY from ( SELECT a.*,b.*,c.INVOICEID,c.MIDACCOUNTMARK,T_office.office as inhosoffice,S_CHARGE_KIND.CHARGEKIND as FEETYPE,t_users.username as CAUTIONER,S_CHARGE_KIND.ISNOTMEDINSURANCE,C.INFACTMONEY FROM H_LEAVEHOS_RECORD A, T_PATIENT_INFO B ,H_BALANCE_RECORD C,T_office,S_CHARGE_KIND,t_users WHERE A.INHOSID =:INHOSID AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSID=C.INHOSID and a.inhosofficeid = T_office.officeid AND S_CHARGE_KIND.CHARGEKINDID = A.FEETYPEID and t_users.USERID = CAUTIONERID and CAUTIONERID <> '' and CAUTIONERID is not null AND A.CURRENTINHOSMARK=C.CURRENTINHOSMARK AND OPERATETYPE = 3 union all SELECT a.*,b.*,c.INVOICEID,c.MIDACCOUNTMARK,T_office.office as inhosoffice,S_CHARGE_KIND.CHARGEKIND as FEETYPE,'' as CAUTIONER,S_CHARGE_KIND.ISNOTMEDINSURANCE,C.INFACTMONEY FROM H_LEAVEHOS_RECORD A, T_PATIENT_INFO B ,H_BALANCE_RECORD C,T_office,S_CHARGE_KIND WHERE A.INHOSID =:INHOSID AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSID=C.INHOSID and a.inhosofficeid = T_office.officeid AND S_CHARGE_KIND.CHARGEKINDID = A.FEETYPEID and (CAUTIONERID = '' or CAUTIONERID is null) AND A.CURRENTINHOSMARK=C.CURRENTINHOSMARK AND OPERATETYPE = 3) e ORDER BY CURRENTINHOSMARK DESC) where rownum=1";
                }
                else
                {
                    // In all three forms the UNION ALL halves split visits by CAUTIONERID. The
                    // first half joins t_users to return the cautioner's username; the second
                    // covers an empty or NULL id and returns '' instead, so each visit appears
                    // once. A visit whose non-empty CAUTIONERID has no t_users row matches neither
                    // half.
                    sql = "select * from ( SELECT a.*,b.*,c.INVOICEID,c.MIDACCOUNTMARK,T_office.office as inhosoffice,S_CHARGE_KIND.CHARGEKIND as FEETYPE,t_users.username as CAUTIONER,S_CHARGE_KIND.ISNOTMEDINSURANCE,C.INFACTMONEY FROM H_LEAVEHOS_RECORD A, T_PATIENT_INFO B ,H_BALANCE_RECORD C,T_office,S_CHARGE_KIND,t_users WHERE A.INHOSID =:INHOSID AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSID=C.INHOSID and a.inhosofficeid = T_office.officeid AND S_CHARGE_KIND.CHARGEKINDID = FEETYPEID and t_users.USERID = CAUTIONERID and CAUTIONERID <> '' and CAUTIONERID is not null AND A.CURRENTINHOSMARK=C.CURRENTINHOSMARK AND OPERATETYPE = 3 union all SELECT a.*,b.*,c.INVOICEID,c.MIDACCOUNTMARK,T_office.office as inhosoffice,S_CHARGE_KIND.CHARGEKIND as FEETYPE,'' as CAUTIONER,S_CHARGE_KIND.ISNOTMEDINSURANCE,C.INFACTMONEY FROM H_LEAVEHOS_RECORD A, T_PATIENT_INFO B ,H_BALANCE_RECORD C,T_office,S_CHARGE_KIND WHERE A.INHOSID =:INHOSID AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSID=C.INHOSID and a.inhosofficeid = T_office.officeid AND S_CHARGE_KIND.CHARGEKINDID = FEETYPEID and (CAUTIONERID = '' or CAUTIONERID is null) AND A.CURRENTINHOSMARK=C.CURRENTINHOSMARK AND OPERATETYPE = 3) as e ORDER BY CURRENTINHOSMARK DESC FETCH FIRST 1 ROWS ONLY";
                }

                // :INHOSID occurs in both halves of each statement and is added once for all its
                // occurrences.
                QueryParameterCollection prams = new QueryParameterCollection(1);
                prams.Add(":INHOSID", strInHosID);

                EntityData.His.Inpatient.LeaveHosRecordData entityData = new EntityData.His.Inpatient.LeaveHosRecordData();
                // Filled into the typed LeaveHosRecordData under the H_LEAVEHOS_RECORD name, so
                // the extra columns such as CAUTIONER and INFACTMONEY travel alongside the
                // record's own.
                data.ExecuteDataset(sql, prams, entityData, "H_LEAVEHOS_RECORD");

                return entityData;
            }

            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询出院病人基本信息、出院主费用、中途结转病人基本信息
        /// </summary>
        /// <param name="strInHosID">住院ID</param>
        /// <param name="CurrentInHosMark">住院次数</param>
        /// <returns>出院病人基本信息+出院主费用的集合</returns>
        public DataSet FindByInHosID(string strInHosID, int CurrentInHosMark)
        {
            try
            {
                string sql=string.Empty;
                QueryParameterCollection prams = new QueryParameterCollection(2);
                // Bound before the branch because both statements filter on the patient id.
                prams.Add(":INHOSID", strInHosID);
                //查询出院病人基本信息
                if (CurrentInHosMark == -1)
                {
                    // Used when CurrentInHosMark is -1, the sentinel for every visit of the
                    // patient. A visit qualifies when its balance record is discharged
                    // (OperateType 3) or is a mid-account settlement (OperateType 1 with
                    // MIDACCOUNTMARK 1). Other OperateType 1 rows are excluded.
                    sql = "SELECT * FROM H_LEAVEHOS_RECORD A, T_PATIENT_INFO B ,H_BALANCE_RECORD C,S_CHARGE_KIND WHERE A.INHOSID =:INHOSID AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSID=C.INHOSID AND A.CURRENTINHOSMARK=C.CURRENTINHOSMARK AND (OPERATETYPE=3 OR (OPERATETYPE = 1 and MIDACCOUNTMARK = 1)) and A.FEETYPEID=S_CHARGE_KIND.CHARGEKINDID ORDER BY A.CURRENTINHOSMARK DESC";
                }
                else
                {
                    sql = "SELECT * FROM H_LEAVEHOS_RECORD A, T_PATIENT_INFO B ,H_BALANCE_RECORD C,S_CHARGE_KIND WHERE A.INHOSID =:INHOSID AND A.DIAGNOSEID=B.DIAGNOSEID AND A.CURRENTINHOSMARK=:CURRENTINHOSMARK AND A.INHOSID=C.INHOSID AND A.CURRENTINHOSMARK=C.CURRENTINHOSMARK AND (OPERATETYPE=3 OR (OPERATETYPE = 1 and MIDACCOUNTMARK = 1)) and A.FEETYPEID=S_CHARGE_KIND.CHARGEKINDID ORDER BY A.CURRENTINHOSMARK DESC";
                    // Added only in this branch because the -1 statement has no :CURRENTINHOSMARK
                    // placeholder.
                    prams.Add(":CURRENTINHOSMARK", CurrentInHosMark);
                }
                EntityData.His.Inpatient.LeaveHosRecordData entityData = new EntityData.His.Inpatient.LeaveHosRecordData();
                // The charge-kind and balance columns join the leave and patient columns in the
                // H_LEAVEHOS_RECORD table, newest visit first.
                data.ExecuteDataset(sql, prams, entityData, "H_LEAVEHOS_RECORD");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据住院ID和当前住院次数查询病人基本信息
        /// </summary>
        /// <param name="strInHosID">住院ID</param>
        /// <param name="CurrentInHosMark">住院次数 </param>
        /// <returns>病人基本信息</returns>
        public DataSet FindByInHosIDAndCurrentInHosMark(string strInHosID, int CurrentInHosMark)
        {
            try
            {
                string sql = string.Empty;
                EntityData.His.Inpatient.LeaveHosRecordData entityData = new EntityData.His.Inpatient.LeaveHosRecordData();

                QueryParameterCollection prams = new QueryParameterCollection(2);
                prams.Add(":INHOSID", strInHosID);
                // These two bindings are reused unchanged by the fallback query below, which has
                // the same two placeholders.
                prams.Add(":CURRENTINHOSMARK", CurrentInHosMark);

                //查询出院病人基本信息
                sql = "SELECT * FROM H_LEAVEHOS_RECORD A, T_PATIENT_INFO B ,S_CHARGE_KIND D WHERE A.INHOSID =:INHOSID AND A.DIAGNOSEID=B.DIAGNOSEID AND A.CURRENTINHOSMARK=:CURRENTINHOSMARK AND A.FEETYPEID=D.CHARGEKINDID  ORDER BY A.INHOSTIMES DESC";
                // Needs a matching patient row and a charge kind for FEETYPEID. Without them this
                // lookup comes back empty and control passes to the in-hospital fallback below.
                data.ExecuteDataset(sql, prams, entityData, "H_LEAVEHOS_RECORD");
                //若出院病人基本信息不存在，则查询中途结转信息
                if (entityData.Tables[0].Rows.Count == 0)
                {
                    #region
                    // Clears the rows only; this typed DataSet is not returned on the fallback
                    // path, which fills a separate InHosRecordData.
                    entityData.Clear();
                    sql = "";
                    EntityData.His.Inpatient.InHosRecordData bhData = new EntityData.His.Inpatient.InHosRecordData();
                    // Matches the caller's CURRENTINHOSMARK value against INHOSTIMES of
                    // H_INHOS_RECORD, not against its CURRENTINHOSMARK. The balance join still
                    // pairs the table's own CURRENTINHOSMARK columns. Patient columns come from
                    // T_PATIENT_INFO under alias D.
                    sql = "SELECT * FROM H_INHOS_RECORD A,H_BALANCE_RECORD B,T_PATIENT_INFO D WHERE A.INHOSID=:INHOSID AND A.INHOSTIMES = :CURRENTINHOSMARK AND A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK AND A.DIAGNOSEID = D.DIAGNOSEID";
                    data.ExecuteDataset(sql, prams, bhData, "H_INHOS_RECORD");
                    // Returns a different typed DataSet whose table is named H_INHOS_RECORD, so
                    // callers reading the result by table name have to check for both names.
                    return bhData;
                    #endregion
                }
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据住院ID查询住院记录表中的次数记录
        /// </summary>
        /// <param name="strInHosID">住院ID </param>
        public DataSet GetInhosTimesByInHosID(string strInHosID)
        {
            try
            {
                string sql = string.Empty;
                DataSet entityData = new EntityData.His.Inpatient.LeaveHosRecordData();
                QueryParameterCollection prams = new QueryParameterCollection(1);
                prams.Add(":INHOSID", strInHosID);
                // Returns INHOSTIMES for each discharged visit whose number also appears as a
                // CURRENTINHOSMARK in H_BALANCE_RECORD for the same patient. The join yields one
                // output row per matching balance row, so one visit can appear more than once.
                sql = "SELECT A.INHOSTIMES  FROM H_LEAVEHOS_RECORD A,H_BALANCE_RECORD B WHERE A.INHOSID=:INHOSID AND A.INHOSID=B.INHOSID AND A.INHOSTIMES = B.CURRENTINHOSMARK";
                data.ExecuteDataset(sql, prams, entityData, "H_LEAVEHOS_RECORD");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #region 根据要求修改出院病人的主治医生
        /// <summary>
        /// 根据出院病人ID和主费ID修改主治医生
        /// </summary>
        /// <param name="strInHosID">住院ID </param>
        /// <param name="CurrentInHosMark">住院次数 </param>
        /// <param name="ChargeDoctorId">医生ID</param>
        public void UpdateChargeDoctorByInhosIdAndCurrentInHosMark(string strInHosID, int CurrentInHosMark, string ChargeDoctorId, bool type)
        {
            string strUpdate1 = string.Empty;
            string strUpdate2 = string.Empty;
            try
            {
                // With type true, H_LEAVEHOS_RECORD.CHARGEDOCTORID is set. With false,
                // CLINICDOCTORID is set in both H_LEAVEHOS_RECORD and H_INHOS_RECORD. Rows are
                // chosen by INHOSTIMES equal to the CurrentInHosMark argument, not by the
                // CURRENTINHOSMARK column.
                if (type)
                {
                    //修改H_LeaveHos_Record中的病人主治医生
                    strUpdate1 = "UPDATE H_LEAVEHOS_RECORD SET CHARGEDOCTORID = :CHARGEDOCTORID WHERE INHOSID=:INHOSID AND INHOSTIMES = :CURRENTINHOSMARK";
                    strUpdate2 = "UPDATE H_LEAVEHOS_RECORD SET CHARGEDOCTORID = :CHARGEDOCTORID WHERE INHOSID=:INHOSID AND INHOSTIMES = :CURRENTINHOSMARK";
                }
                else
                {
                    //修改H_LeaveHos_Record中的病人门诊医生
                    strUpdate1 = "UPDATE H_LEAVEHOS_RECORD SET CLINICDOCTORID = :CHARGEDOCTORID WHERE INHOSID=:INHOSID AND INHOSTIMES = :CURRENTINHOSMARK";
                    //修改H_InHos_Record中的病人门诊医生
                    strUpdate2 = "UPDATE H_INHOS_RECORD SET CLINICDOCTORID = :CHARGEDOCTORID WHERE INHOSID=:INHOSID AND INHOSTIMES = :CURRENTINHOSMARK";                    
                }

                // :CHARGEDOCTORID carries the doctor id whichever column is being set, so the same
                // three bindings serve both statements.
                QueryParameterCollection prams = new QueryParameterCollection(3);
                prams.Add(":INHOSID", strInHosID);
                prams.Add(":CURRENTINHOSMARK", CurrentInHosMark);
                prams.Add(":CHARGEDOCTORID", ChargeDoctorId);

                //执行H_LeaveHos_Record更新
                data.ExecuteDataset(strUpdate1, prams);
                // Both statements run in order without an affected-row check, so a visit absent
                // from either table is passed over without error.
                data.ExecuteDataset(strUpdate2, prams);

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        #endregion
        #region   其它方法
        
        #region 出院、其他存储过程
        /// <summary>
        /// 出院撤消的存储过程
        /// </summary>
        public string DealLeaveHosRecall(string InHosID, int strCurrentInHosMark, string OperatorID, int Succeed)
        {
            // Wraps the stored procedure PH_LEAVEHOSRECALL with three inputs and an ERR output
            // whose starting value is Succeed. There is no try block here, so database errors
            // reach the caller unwrapped, unlike in most methods of this class.
            QueryParameterCollection prams = new QueryParameterCollection(4);
            QueryParameter qp = null;
            qp = new QueryParameter("InHosID", InHosID, "VARCHAR"
                                , System.Data.ParameterDirection.Input);
            prams.Add(qp);
            qp = new QueryParameter("CurrentInHosMark", strCurrentInHosMark, "INTEGER"
                                , System.Data.ParameterDirection.Input);
            prams.Add(qp);
            qp = new QueryParameter("OperatorID", OperatorID, "VARCHAR"
                                , System.Data.ParameterDirection.Input);
            prams.Add(qp);
            QueryParameter qp4 = new QueryParameter("ERR", Succeed, "INTEGER"
                                , System.Data.ParameterDirection.Output);
            prams.Add(qp4);
            // Runs as CommandType.StoredProcedure, so the parameter names above must match the
            // procedure's own parameter names.
            data.ExecuteNonQuery(CommandType.StoredProcedure, "PH_LEAVEHOSRECALL", prams);
            // Returns ERR after execution as a string; an ERR of 0 becomes "0", the same string
            // LeaveHosRecall returns on success.
            return qp4.Value.ToString();
        }
        /// <summary>
        /// 出院撤消处理
        /// </summary>
        public string LeaveHosRecall(string InHosID, int strCurrentInHosMark, string OperatorID, int Succeed)
        {
            // Undoes a discharge with individual statements rather than the stored procedure. It
            // first checks that the balance and leave records exist, then writes a balance-return
            // log row. Each discharged table's rows for this INHOSID and CURRENTINHOSMARK then
            // move back to the in-hospital twin by INSERT...SELECT followed by DELETE, and the
            // balance record returns to OperateType 1. The table pairs are those OutHosTest moves,
            // taken in reverse.
            try
            {
                string sql = "";
                string v_InHosID = "";
                string v_ReturnID = "";
                int v_CurrentInHosMark;
                QueryParameterCollection prams = new QueryParameterCollection();
                // One clock reading taken up front and written as RETURNTIME.
                DateTime NowDate = System.DateTime.Now;

                v_InHosID = InHosID;
                v_CurrentInHosMark = strCurrentInHosMark;

                //检查在”H_Balance_Record”中是否有此病人的记录
                prams.Add(":v_InHosID", v_InHosID);
                // These two bindings stay in prams for the whole method. Every later statement
                // uses exactly :v_InHosID and :v_CurrentInHosMark, so the collection is never
                // cleared.
                prams.Add(":v_CurrentInHosMark", v_CurrentInHosMark);
                // Only a discharged balance row (OperateType 3) counts, so recalling a visit whose
                // balance is still 1 fails here before anything is written.
                sql = "select InvoiceID,OperateDate,OperatorID,INHOSDAYS,OPERATORID,BALANCEDATE from H_Balance_Record where InHosID= :v_InHosID And CurrentInHosMark = :v_CurrentInHosMark and OperateType=3";
                DataSet dataset = new DataSet();
                data.ExecuteDataset(sql, prams, dataset);
                // The first row's INHOSDAYS, OperatorID and BALANCEDATE are copied into the return
                // record below.
                if (dataset.Tables[0].Rows.Count == 0)
                {
                    throw new Exception("“H_Balance_Record”表中没有此病人的记录！");
                }
                //检查在“H_LEAVEHOS_RECORD”中是否有此病人的记录
                sql = "select ENTERHOSDATE,LEAVEHOSDATE from H_LEAVEHOS_RECORD where InHosID= :v_InHosID And CurrentInHosMark = :v_CurrentInHosMark";
                DataSet dataset1 = new DataSet();
                // Supplies ENTERHOSDATE and LEAVEHOSDATE for the return record; no leave row for
                // the key stops the recall here.
                data.ExecuteDataset(sql, prams, dataset1);
                if (dataset1.Tables[0].Rows.Count == 0)
                {
                    throw new Exception("“H_LEAVEHOS_RECORD”表中没有此病人的记录！");
                }
                // The next RETURNID comes from the shared serial generator, called only after both
                // existence checks have passed.
                v_ReturnID = InHosMaxSerialNo.GetMaxSerialNo(data, "RETURNID");
                EntityData.His.Inpatient.BalanceReturnData balanceReturnData = new EntityData.His.Inpatient.BalanceReturnData();
                // Tables[0] of the typed BalanceReturnData must contain every column set below.
                // RETURNMODE 1 is what this path records.
                DataRow dRow = balanceReturnData.Tables[0].NewRow();
                dRow["RETURNID"] = v_ReturnID;
                dRow["INHOSID"] = v_InHosID;
                dRow["CURRENTINHOSMARK"] = v_CurrentInHosMark;
                dRow["ENTERHOSDATE"] = dataset1.Tables[0].Rows[0]["ENTERHOSDATE"];
                dRow["LEAVEHOSDATE"] = dataset1.Tables[0].Rows[0]["LEAVEHOSDATE"];
                dRow["INHOSDAYS"] = dataset.Tables[0].Rows[0]["INHOSDAYS"];
                // The balance operator and time come from the discharged balance row; the return
                // operator and time come from this call.
                dRow["BALANCEOPERATORID"] = dataset.Tables[0].Rows[0]["OperatorID"];
                dRow["BALANCETIME"] = dataset.Tables[0].Rows[0]["BALANCEDATE"];
                dRow["RETURNOPERATORID"] = OperatorID;
                dRow["RETURNTIME"] = NowDate;
                dRow["RETURNMODE"] = 1;
                balanceReturnData.Tables[0].Rows.Add(dRow);
                BalanceReturnDAO balanceReturnDAO = new BalanceReturnDAO(data);
                // The return record is written before any data moves, so if a later step fails,
                // this row stays written by this method.
                balanceReturnDAO.insertEntity(balanceReturnData);

                // Recreates the in-hospital row from the leave row. INHOSSTATE is forced to 1,
                // BESPEAKID to '' and ALLOWARREARAGEMONEY to 0; OPERATORID takes
                // LEAVEHOSOPERATORID and TRANSACTDATE takes ENTERHOSTRANSACTDATE. Leave-only
                // columns such as LEAVEHOSDATE are dropped. It must run before the DELETE below
                // removes its source.
                sql = "Insert Into H_InHos_Record(inhosid, currentinhosmark, DIAGNOSEID, caseid, inhostimes, sicktypeID, feetypeID, linkman, relation,address, relationpostcode, linkmode, relationtelephone, enterhosofficeID, inhosofficeID, chargedoctorID, enterhosdiagnoseID,enterhosdate, entermode, inhospurposeID, inhostrack, enterofficedate, officebedid, beddate, advancemoney, totalconsumemoney,balancemoney, clinicdoctorID, introducer, cautionerID, inhosstate, motherid, bespeakid, age, ageunit, operatorid,transactdate, mark,ALLOWARREARAGEMONEY) Select inhosid, currentinhosmark, DIAGNOSEID, caseid, inhostimes, sicktypeID, feetypeID, linkman, relation, address,relationpostcode, linkmode, relationtelephone, enterhosofficeID, inhosofficeID, chargedoctorID, enterhosdiagnoseID, enterhosdate,entermode, inhospurposeID, inhostrack, enterofficedate, officebedid, beddate, advancemoney, totalconsumemoney, balancemoney,clinicdoctorID, introducer, cautionerID, 1, motherid, '', age, ageunit, leavehosoperatorID, enterhostransactdate, mark,0 as ALLOWARREARAGEMONEY From H_LeaveHos_record Where inhosid = :v_InHosID And currentinhosmark = :v_CurrentInHosMark ";
                int count = data.ExecuteNonQuery(sql, prams);
                // Zero rows copied stops the recall, leaving only the return record written.
                if (count == 0)
                {
                    throw new LogonException("将出院病人记录表中的数据导入住院病人记录表中时失败!");
                }
                // Affected counts are checked for this first pair only; for the detail tables that
                // follow, an empty table simply copies and deletes nothing.
                sql = "Delete From h_leavehos_record Where inhosid = :v_InHosID  And currentinhosmark = :v_CurrentInHosMark";
                count = data.ExecuteNonQuery(sql, prams);
                if (count == 0)
                {
                    throw new LogonException("删除出院病人记录表中的数据时失败!");
                }

                // Charge details come back with the discharged LOWMONEYPAY column stored into
                // SELFMONEYPAY, the inverse of OutHosTest's SelfMoneyPay As LowMoneyPay mapping.
                sql = "Insert Into H_InHosCharge_Detail(inhosid, currentinhosmark, detailaccountid, cancelmark, diagnoseid, billid,itemid, unitprice,amount, money, billofofficeID, billofdoctorID, execofficeID, occurofficeID, operatedate, operatorID, accountstype, cashdefray, accountdefray,discountpay, selfmoneypay,MEDICARETYPE,OCCURDATE,ESCAPECHARGEMARK )Select inhosid, currentinhosmark, detailaccountid, cancelmark, diagnoseid, billid,itemid, unitprice, amount, money, billofofficeID,billofdoctorID, execofficeID, occurofficeID, operatedate, operatorID, accountstype, cashdefray, accountdefray,discountpay, lowmoneypay,MEDICARETYPE,OCCURDATE,ESCAPECHARGEMARK From H_LeaveHosCharge_Detail Where inhosid = :v_InHosID And currentinhosmark = :v_CurrentInHosMark";
                data.ExecuteNonQuery(sql, prams);
                sql = "Delete From h_leavehoscharge_detail Where inhosid = :v_InHosID And currentinhosmark = :v_CurrentInHosMark";
                data.ExecuteNonQuery(sql, prams);

                // Drug records return with the same column set on both sides; as with every pair
                // here, the copy runs before its source is deleted.
                sql = "Insert Into H_InHosLeechdom_Record(inhosid, currentinhosmark, detailaccountid, leechdomstate, leechdomno, ecipenum, unitprice, amount, money, dosage, billofofficeID, billofdoctorID, storeroomID, occurofficeID, operatedate, operatorID, leavehosleechdom,sendleechdommark,MEDICARETYPE,LEECHSOURCETYPE,NMEDICARETYPE,SERIALNO,EXECTYPE) Select inhosid, currentinhosmark, detailaccountid, leechdomstate, leechdomno, ecipenum, unitprice, amount, money, dosage, billofofficeID, billofdoctorID, storeroomID, occurofficeID, operatedate, operatorID, leavehosleechdom,sendleechdommark,MEDICARETYPE,LEECHSOURCETYPE,NMEDICARETYPE,SERIALNO,EXECTYPE From H_LeaveHosLeechdom_Record Where inhosid = :v_InHosID And currentinhosmark = :v_CurrentInHosMark";
                data.ExecuteNonQuery(sql, prams);
                sql = "Delete From h_leavehosleechdom_record Where inhosid = :v_InHosID And currentinhosmark = :v_CurrentInHosMark";
                data.ExecuteNonQuery(sql, prams);

                // Drug batch details for the visit move back the same way.
                sql = " Insert Into H_InHosLeechdom_Detail(inhosid, currentinhosmark, detailaccountid, leechdomstate, leechdomno,leechdombatch,buyprice, wholesaleprice, retailprice, amount, money, storeroomID, operatedate) Select inhosid, currentinhosmark, detailaccountid, leechdomstate, leechdomno, leechdombatch, buyprice, wholesaleprice, retailprice, amount, money, storeroomID, operatedate From H_LeaveHosLeechdom_detail Where inhosid = :v_InHosID And currentinhosmark = :v_CurrentInHosMark";
                data.ExecuteNonQuery(sql, prams);
                sql = "Delete From h_leavehosleechdom_detail Where inhosid = :v_InHosID And currentinhosmark = :v_CurrentInHosMark";
                data.ExecuteNonQuery(sql, prams);

                // Deposits return with H_Deal_Advance.MONEY stored into H_Advance_Record.PAYMONEY,
                // reversing the rename OutHosTest makes.
                sql = "  Insert Into H_Advance_Record(advanceid,cancelmark,inhosid,currentinhosmark,officeID,receiptid,paymoney,paymodeID,chequeid,businessbank,operatedate,operatorid)Select advanceid,cancelmark,inhosid,currentinhosmark,officeID,receiptid,money,paymodeID,chequeid,businessbank,operatedate,operatorid From H_Deal_Advance Where inhosid = :v_InHosID And currentinhosmark = :v_CurrentInHosMark";
                data.ExecuteNonQuery(sql, prams);
                sql = "Delete From H_Deal_Advance Where inhosid = :v_InHosID And currentinhosmark = :v_CurrentInHosMark";
                data.ExecuteNonQuery(sql, prams);

                // Reopens the balance row by setting OperateType back to 1. The OperateType=3
                // condition limits the change to the row the first check found.
                sql = " update H_Balance_Record set OperateType = 1 where InHosID= :v_InHosID And CurrentInHosMark = :v_CurrentInHosMark and OperateType=3";
                data.ExecuteNonQuery(sql, prams);
                //长期医嘱备份

                sql = "insert into C_LongTermMedOrd (InHosID,CurrentInHosMark,ParentNo,ChildNo,DiagnoseID,StartTime,ItemNo,MedOrdType,MedOrd,FreqID,USAGEID,Dose,DoseUnit,DoseCount,Amount,TotalAmount,ExecOfficeID,UnitPrice,PaySum,IrrResult,Children,OccurDate,StopDate,LstExecDate,ExecTimes,OutHosMed,MedOrdDoctorID,MedOrdNurseID,StopDoctorID,StopNurseID,OperatorID)select InHosID,CurrentInHosMark,ParentNo,ChildNo,DiagnoseID,StartTime,ItemNo,MedOrdType,MedOrd,FreqID,USAGEID,Dose,DoseUnit,DoseCount,Amount,TotalAmount,ExecOfficeID,UnitPrice,PaySum,IrrResult,Children,OccurDate,StopDate,LstExecDate,ExecTimes,OutHosMed,MedOrdDoctorID,MedOrdNurseID,StopDoctorID,StopNurseID,OperatorID from C_OutHosLTMedOrd where InHosID = :v_InHosID and CurrentInHosMark = :v_CurrentInHosMark";
                // Long-term orders for this visit move from the discharge archive back into
                // C_LongTermMedOrd.
                data.ExecuteNonQuery(sql, prams);
                sql = "Delete from C_OutHosLTMedOrd where InHosID = :v_InHosID and CurrentInHosMark = :v_CurrentInHosMark";
                data.ExecuteNonQuery(sql, prams);

                //临时医嘱备份
                sql = "insert into C_TempMedOrd(InHosID,CurrentInHosMark,ParentNo,ChildNo,DiagnoseID,StartTime,ItemNo,MedOrdType,MedOrd,FreqID,USAGEID,Dose,DoseUnit,DoseCount,Amount,TotalAmount,ExecOfficeID,UnitPrice,PaySum,IrrResult,Children,OccurDate,LstExecDate,ExecTimes,OutHosMed,MedOrdDoctorID,MedOrdNurseID,OperatorID)select InHosID,CurrentInHosMark,ParentNo,ChildNo,DiagnoseID,StartTime,ItemNo,MedOrdType,MedOrd,FreqID,USAGEID,Dose,DoseUnit,DoseCount,Amount,TotalAmount,ExecOfficeID,UnitPrice,PaySum,IrrResult,Children,OccurDate,LstExecDate,ExecTimes,OutHosMed,MedOrdDoctorID,MedOrdNurseID,OperatorID from C_OutHosTempMedOrd where InHosID = :v_InHosID and CurrentInHosMark = :v_CurrentInHosMark";
                // Temporary orders for this visit move back into C_TempMedOrd the same way.
                data.ExecuteNonQuery(sql, prams);
                sql = "Delete from C_OutHosTempMedOrd where InHosID = :v_InHosID and CurrentInHosMark = :v_CurrentInHosMark";
                data.ExecuteNonQuery(sql, prams);

                //备份医嘱发药表
                sql = "insert into P_InHosSendLeechdom (ID,INHOSID,DETAILACCOUNTID,LEECHDOMSTATE,OPERATEDATE,OPERATORID,CURRENTINHOSMARK,EXECPHARMACYID,DOSAGEPHYSICIANID,LEECHDOMNO,UNITPRICE ,AMOUNT ,MONEY ,DOSAGE ,BILLOFOFFICEID ,BILLOFDOCTORID ,ECIPESTOREROOMID ,OCCUROFFICEID ,ECIPEOPERATEDATE ,ECIPEOPERATORID ,LEAVEHOSLEECHDOM,APPLYID,SERIALNO,FREQ,DOSE,DOSEUNIT,EXECTYPE,LEECHSOURCETYPE)select ID,INHOSID,DETAILACCOUNTID,LEECHDOMSTATE,OPERATEDATE,OPERATORID,CURRENTINHOSMARK,EXECPHARMACYID,DOSAGEPHYSICIANID,LEECHDOMNO,UNITPRICE ,AMOUNT ,MONEY ,DOSAGE ,BILLOFOFFICEID ,BILLOFDOCTORID ,ECIPESTOREROOMID ,OCCUROFFICEID ,ECIPEOPERATEDATE ,ECIPEOPERATORID ,LEAVEHOSLEECHDOM,OFFICESENDLEENUM,SERIALNO,FREQ,DOSE,DOSEUNIT,EXECTYPE,LEECHSOURCETYPE  from P_LeaveHosSendLeechdom where inhosid = :v_InHosID and CurrentInHosMark = :v_CurrentInHosMark";
                // Dispensing rows return with OFFICESENDLEENUM from the discharged table stored
                // into APPLYID, reversing OutHosTest's APPLYID to OFFICESENDLEENUM copy.
                data.ExecuteNonQuery(sql, prams);
                sql = "delete from P_LeaveHosSendLeechdom where inhosid = :v_InHosID and CurrentInHosMark = :v_CurrentInHosMark";
                data.ExecuteNonQuery(sql, prams);
                // Success is reported as the literal string "0"; every failure leaves through an
                // exception instead.
                return "0";
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 出院时执行存储过程
        /// </summary>
        /// <param name="InHosID">住员号</param>
        /// <param name="cyzd">出院诊断</param>
        /// <param name="cyfs">出院方式</param>
        /// <param name="bz">备注</param>
        /// <param name="Operator">出院操作员</param>
        /// <param name="ssje">三方接口传回的实际支付的金额</param>
        public int OutHos(string InHosID, string cyzd, string cyfs, string bz, string Operator, decimal ssje, decimal xjtk)
        {
            try
            {
                // Wraps the stored procedure PH_OUTHOS. It passes seven inputs under the names the
                // procedure declares plus an ERR output starting at 0, and returns ERR as an int
                // after execution.
                QueryParameterCollection prams = new QueryParameterCollection(8);
                QueryParameter qp = null;
                qp = new QueryParameter("zyh", InHosID, "VARCHAR"
                                    , System.Data.ParameterDirection.Input);
                prams.Add(qp);
                qp = new QueryParameter("cyzd", cyzd, "VARCHAR"
                                    , System.Data.ParameterDirection.Input);
                prams.Add(qp);
                qp = new QueryParameter("cyfs", cyfs, "VARCHAR"
                                    , System.Data.ParameterDirection.Input);
                prams.Add(qp);
                qp = new QueryParameter("bz", bz, "VARCHAR"
                                    , System.Data.ParameterDirection.Input);
                prams.Add(qp);
                qp = new QueryParameter("v_Operator", Operator, "VARCHAR"
                                    , System.Data.ParameterDirection.Input);
                prams.Add(qp);
                qp = new QueryParameter("ssje", ssje, "DECIMAL"
                                    , System.Data.ParameterDirection.Input);
                prams.Add(qp);
                qp = new QueryParameter("xjtk", xjtk, "DECIMAL"
                                    , System.Data.ParameterDirection.Input);
                prams.Add(qp);
                QueryParameter qp8 = new QueryParameter("ERR", 0, "INTEGER"
                                    , System.Data.ParameterDirection.Output);
                prams.Add(qp8);
                // Runs as CommandType.StoredProcedure, so the parameter names above must match the
                // procedure's parameters.
                data.ExecuteNonQuery(CommandType.StoredProcedure, "PH_OUTHOS", prams);
                return Convert.ToInt32(qp8.Value);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 出院处理
        /// </summary>
        /// <param name="zyh">住员号</param>
        /// <param name="cyzd">出院诊断</param>
        /// <param name="cyfs">出院方式</param>
        /// <param name="bz">备注</param>
        /// <param name="v_Operator">出院操作员</param>
        /// <param name="ssje">实收金额</param>
        public int OutHosTest(string zyh,
                    string cyzd,
                    string cyfs,
                    string bz,
                    string v_Operator,
                    decimal ssje,
                    decimal xjtk)
        {
            // Performs a full discharge with individual statements. It first checks that three
            // money totals agree, then reads the balance and in-hospital rows and copies the
            // patient row into H_LEAVEHOS_RECORD through insertEntity. Every per-visit table then
            // moves to its discharged twin, an invoice number is assigned, H_Balance_Record is
            // settled to OperateType 3 and the bed is freed. It returns 1 without writing anything
            // when the totals disagree and 0 after all steps.
            try
            {
                decimal AfterAbateMoeny;
                int CurrentInHosMark;
                decimal DiscountPay, FactPayMoney, Money, Money2, ABS;
                int mothernewid;
                decimal v_oughtpay;
                string LeaveHosDate = "";
                string v_ChildInvoiceID = "";
                int v_LeaveHosDays;
                string v_MidCHisInvoiceID = "";
                string v_MotherID = "";
                string sql = "";
                QueryParameterCollection prams = new QueryParameterCollection();
                // One clock reading, stored as LEAVEHOSTRANSACTDATE on the new leave record.
                DateTime NowDate = System.DateTime.Now;
                sql = "SELECT CURRENTINHOSMARK FROM H_INHOS_RECORD WHERE INHOSID=:INHOSID";
                prams.Add(":INHOSID", zyh);
                // The current visit number of the in-hospital row. The unboxing cast needs an
                // integer result, so a patient with no H_INHOS_RECORD row fails here before any
                // write.
                CurrentInHosMark = (int)data.ExecuteScalar(sql, prams);
                //判断H_Inhoscharge_Detail的金额与H_BALANCE_DETAIL的金额和H_BALANCE_RECORD的金额是否一样
                sql = "SELECT COALESCE(ROUND(SUM(MONEY),2),0) FROM H_INHOSCHARGE_DETAIL WHERE INHOSID = :INHOSID";
                // Charge details are summed for the INHOSID across all visit marks, while the two
                // balance sums below use the current mark only. Each sum is rounded to two places,
                // and COALESCE turns an empty set into 0.
                decimal hihMoney = (decimal)data.ExecuteScalar(sql, prams);
                // Cleared because the next queries bind :CURRENTINHOSMARK alongside a fresh
                // :INHOSID.
                prams.Clear();
                sql = "SELECT COALESCE(ROUND(SUM(H_BALANCE_DETAIL.PAYMENTMONEY),2),0) FROM H_BALANCE_DETAIL WHERE INHOSID = :INHOSID AND  CURRENTINHOSMARK = :CURRENTINHOSMARK";
                prams.Add(":INHOSID", zyh);
                prams.Add(":CURRENTINHOSMARK", CurrentInHosMark);
                decimal hbdMoney = (decimal)data.ExecuteScalar(sql, prams);
                sql = "SELECT COALESCE(ROUND(SUM(H_BALANCE_RECORD.TOTALCONSUMEMONEY),2),0) FROM H_BALANCE_RECORD WHERE INHOSID = :INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK AND OPERATETYPE = 1";
                decimal hbrMoney = (decimal)data.ExecuteScalar(sql, prams);
                // Any pair that differs returns 1. For example, charges of 100.00 and balance
                // detail of 100.00 against a balance record of 99.50 fails. Three empty sources
                // give 0 = 0 = 0 and pass.
                if (hbdMoney != hbrMoney || hbdMoney != hihMoney || hbrMoney != hihMoney)
                {
                    return 1;
                }
                //得到余额,优惠金额,出院日期信息
                sql = "SELECT CASHADVANCE + CHEQUEADVANCE - TOTALCONSUMEMONEY AS V_JKJY,DISCOUNTPAY + AGREEMENTMONEY AS DISCOUNTPAY,TOTALCONSUMEMONEY - DISCOUNTPAY AS V_AFTERABATEMOENY,LEAVEHOSDATE,OPERATEDATE,INHOSDAYS FROM H_BALANCE_RECORD WHERE INHOSID = :INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK AND OPERATETYPE = 1";
                // V_JKJY is deposits minus consumption, so cash 500 plus cheque 0 against a total
                // of 620 gives -120. DISCOUNTPAY adds AGREEMENTMONEY to the discount, and
                // V_AFTERABATEMOENY is the total less the raw DISCOUNTPAY column. Rows[0] below
                // needs the OperateType 1 row to exist.
                DataSet dataset1 = new DataSet();
                data.ExecuteDataset(sql, prams, dataset1);				
                DiscountPay = Convert.ToDecimal(dataset1.Tables[0].Rows[0]["DISCOUNTPAY"]);
                v_oughtpay = Convert.ToDecimal(dataset1.Tables[0].Rows[0]["v_jkjy"]);
                // Keeps the deposit balance rounded to two places for the shortfall formula
                // further down.
                FactPayMoney = Math.Round(v_oughtpay, 2);
                AfterAbateMoeny = Convert.ToDecimal(dataset1.Tables[0].Rows[0]["V_AFTERABATEMOENY"]);
                // Kept as text here and turned back into a DateTime later with Convert.ToDateTime,
                // which follows the current culture.
                LeaveHosDate = dataset1.Tables[0].Rows[0]["LEAVEHOSDATE"].ToString();
                v_LeaveHosDays = Convert.ToInt32(dataset1.Tables[0].Rows[0]["INHOSDAYS"]);
                prams.Clear();

                // Read before H_INHOS_RECORD is deleted further down, because the bed id is needed
                // afterwards to free the bed and the mother id to choose the invoice.
                sql = "SELECT INHOSOFFICEID,OFFICEBEDID,MOTHERID FROM H_INHOS_RECORD WHERE INHOSID = :INHOSID AND INHOSSTATE = 1";
                prams.Add(":INHOSID", zyh);
                DataSet dataset2 = new DataSet();
                data.ExecuteDataset(sql, prams, dataset2);				
                string v_InHosOfficename = dataset2.Tables[0].Rows[0]["INHOSOFFICEID"].ToString();
                string v_InHosOfficeBed = dataset2.Tables[0].Rows[0]["OFFICEBEDID"].ToString();
                v_MotherID = dataset2.Tables[0].Rows[0]["MOTHERID"].ToString();
                //母亲和新生儿的主费发票是分开打印的时候，获取母亲的发票
                sql = "SELECT DEFAULTVALUE FROM T_SYSTEM_CONFIG WHERE SETCONTENT='母亲和新生儿发票是否分开打印'";
                // Only the value "0" triggers the mother-invoice lookup here and the invoice reuse
                // later; any other value skips both.
                string strInvoicePrintMode = (data.ExecuteScalar(sql)).ToString();
                object mothermodel;
                if ("0" == strInvoicePrintMode)
                {
                    prams.Clear();
                    // ExecuteScalar keeps the first row, so sorting descending yields the mother's
                    // latest discharged visit. Convert.ToInt32 turns a null result, meaning no
                    // such visit, into 0.
                    sql = "SELECT CURRENTINHOSMARK FROM H_LEAVEHOS_RECORD WHERE INHOSID = :V_MOTHERID ORDER BY CURRENTINHOSMARK DESC ";
                    prams.Add(":V_MOTHERID", v_MotherID);
                    mothernewid = Convert.ToInt32(data.ExecuteScalar(sql, prams));
                    prams.Clear();
                    // Takes the invoice of that visit's discharged balance row. An absent row
                    // leaves v_MidCHisInvoiceID empty, which later sends this patient to the
                    // normal invoice pool.
                    sql = "SELECT INVOICEID FROM H_BALANCE_RECORD  WHERE INHOSID = :V_MOTHERID AND CURRENTINHOSMARK = :V_MOTHERCURRENTINHOS AND OPERATETYPE = 3";
                    prams.Add(":V_MOTHERID", v_MotherID);
                    prams.Add(":V_MOTHERCURRENTINHOS", mothernewid);
                    mothermodel = data.ExecuteScalar(sql, prams);
                    if (mothermodel == null)
                        v_MidCHisInvoiceID = "";
                    else
                        v_MidCHisInvoiceID = mothermodel.ToString();
                }

                //获取出院日期
                DateTime LeaveHosDate2;
                // Parses the leave date read from the balance row; a value the current culture
                // cannot parse ends the discharge here, before any write.
                LeaveHosDate2 = Convert.ToDateTime(LeaveHosDate);


                prams.Clear();
                // Rebuilt with :INHOSID only; every move below filters on the patient id alone.
                prams.Add(":INHOSID", zyh);

                //insert into H_LEAVEHOS_RECORD 表
                sql = "Select * From H_InHos_Record Where InHosID = :INHOSID";
                DataSet dataset3 = new DataSet();
                // Loads the in-hospital row into a table named H_LEAVEHOS_RECORD, because
                // insertEntity reads its rows from that table name.
                data.ExecuteDataset(sql, prams, dataset3, "H_LEAVEHOS_RECORD");
                // Adds the leave-only columns insertEntity binds; the names must keep the spelling
                // used there, including AfterAbateMoeny.
                dataset3.Tables[0].Columns.Add("AfterAbateMoeny", typeof(decimal));
                dataset3.Tables[0].Columns.Add("LeaveHosDiagnoseID", typeof(string));
                dataset3.Tables[0].Columns.Add("LeaveHosMode", typeof(string));
                dataset3.Tables[0].Columns.Add("LeaveHosDate", typeof(DateTime));
                dataset3.Tables[0].Columns.Add("INHOSDAYS", typeof(int));
                dataset3.Tables[0].Columns.Add("LeaveHosOperatorID", typeof(string));
                dataset3.Tables[0].Columns.Add("LeaveHosTransactDate", typeof(DateTime));
                // Renames the two columns whose in-hospital names differ from the names
                // insertEntity binds. Columns insertEntity does not list simply go unused.
                dataset3.Tables[0].Columns["OPERATORID"].ColumnName = "ENTERHOSOPERATORID";
                dataset3.Tables[0].Columns["TRANSACTDATE"].ColumnName = "ENTERHOSTRANSACTDATE";
                // Only the first row receives the discharge values, and Rows[0] throws if the
                // patient has no in-hospital row.
                DataRow dataRow = dataset3.Tables[0].Rows[0];
                dataRow.BeginEdit();
                dataRow["AfterAbateMoeny"] = AfterAbateMoeny;
                dataRow["LeaveHosDiagnoseID"] = cyzd;
                dataRow["LeaveHosMode"] = cyfs;
                dataRow["LeaveHosDate"] = LeaveHosDate2;
                dataRow["INHOSDAYS"] = v_LeaveHosDays;
                dataRow["LeaveHosOperatorID"] = v_Operator;
                dataRow["LeaveHosTransactDate"] = NowDate;
                dataRow.EndEdit();
                // A zero count inside insertEntity aborts the discharge before the source row is
                // deleted.
                insertEntity(dataset3);
                //delete from H_INHOS_RECORD
                sql = " DELETE FROM H_INHOS_RECORD WHERE INHOSID = :INHOSID";
                // Must remove at least one row; otherwise the discharge stops with the new leave
                // record already inserted.
                int v_executecount = data.ExecuteNonQuery(sql, prams);
                if (0 == v_executecount)
                {
                    throw new LogonException("删除住院病人记录表中的数据时失败!");
                }

                //insert into H_LeaveHosCharge_Detail 表记录
                sql = " Insert Into H_LeaveHosCharge_Detail(InHosID,CurrentInHosMark,DetailAccountID,CancelMark,DiagnoseID,BillID,ItemID,UnitPrice,Amount,Money,BillOfofficeID,BillOfDoctorID,ExecOfficeID,OccurOfficeID,OperateDate,OperatorID,AccountsType,CashDefray,AccountDefray,DiscountPay,LowMoneyPay,MEDICARETYPE,OCCURDATE,CANCELDETAILACCOUNTID,ESCAPECHARGEMARK)  Select InHosID,CurrentInHosMark,DetailAccountID,CancelMark,DiagnoseID,BillID,ItemID,UnitPrice,Amount,Money,BillOfofficeID,BillOfDoctorID,ExecOfficeID,OccurOfficeID,OperateDate,OperatorID,AccountsType,CashDefray,AccountDefray,DiscountPay,SelfMoneyPay As LowMoneyPay,MEDICARETYPE,OCCURDATE,'0' as CANCELDETAILACCOUNTID,ESCAPECHARGEMARK From H_InHosCharge_Detail Where InHosID = :INHOSID";
                // Charge details move with SelfMoneyPay stored as LowMoneyPay and
                // CANCELDETAILACCOUNTID set to '0'. LeaveHosRecall maps the column back. This and
                // every later move filter on INHOSID alone, taking rows of every visit mark still
                // in the in-hospital tables.
                data.ExecuteNonQuery(sql, prams);
                sql = " Delete from H_InHosCharge_Detail Where InHosID = :INHOSID";
                data.ExecuteNonQuery(sql, prams);

                //insert into H_LEAVEHOSLEECHDOM_RECORD 医嘱用药记录表
                sql = " Insert Into H_LEAVEHOSLEECHDOM_RECORD(InHosID,CurrentInHosMark,DetailAccountID,LeechdomState,LeechdomNo,EcipeNum,UnitPrice,Amount, Money,Dosage,BillOfofficeID,BillOfDoctorID,StoreRoomID,OccurOfficeID,OperateDate,OperatorID,LeaveHosLeechdom,SENDLEECHDOMMARK, MEDICARETYPE,LEECHSOURCETYPE,EXECTYPE,SERIALNO,NMEDICARETYPE) Select InHosID,CurrentInHosMark,DetailAccountID,LeechdomState,LeechdomNo,EcipeNum,UnitPrice,Amount, Money,Dosage,BillOfofficeID,BillOfDoctorID,StoreRoomID,OccurOfficeID,OperateDate,OperatorID,LeaveHosLeechdom, SENDLEECHDOMMARK,MEDICARETYPE,LEECHSOURCETYPE,EXECTYPE,SERIALNO,NMEDICARETYPE From H_InHosLeechdom_Record Where InHosID = :INHOSID";
                // Drug records move to the discharged table with the same columns.
                data.ExecuteNonQuery(sql, prams);
                sql = "Delete  from H_InHosLeechdom_Record Where InHosID = :INHOSID";
                int v_executecount2 = data.ExecuteNonQuery(sql, prams);
                // Drug batch details move the same way; the source table is emptied for the
                // patient right after.
                sql = "Insert Into H_LeaveHosLeechdom_Detail(InHosID,CurrentInHosMark,DetailAccountID,LeechdomState,LeechdomNO,LeechdomBatch,BuyPrice, WholeSalePrice,RetailPrice,Amount,Money,StoreRoomID,OperateDate) Select InHosID,CurrentInHosMark,DetailAccountID,LeechdomState,LeechdomNO,LeechdomBatch,BuyPrice, WholeSalePrice,RetailPrice,Amount,Money,StoreRoomID,OperateDate From H_InHosLeechdom_Detail Where InHosID = :INHOSID";
                data.ExecuteNonQuery(sql, prams);
                sql = "Delete from H_InHosLeechdom_Detail Where InHosID = :INHOSID";
                data.ExecuteNonQuery(sql, prams);

                // Rolling fee items are copied into H_LeaveHos_RollFee before the in-hospital rows
                // are deleted.
                sql = "Insert Into H_LeaveHos_RollFee(InHosID,CurrentInHosMark,ChargeItemID,ChargeItem,Unit,Price,CountPriceEndDate) Select InHosID,CurrentInHosMark,ChargeItemID,ChargeItem,Unit,Price,CountPriceEndDate From H_InHos_RollFee Where InHosID = :INHOSID";
                data.ExecuteNonQuery(sql, prams);
                sql = "DELETE FROM H_INHOS_ROLLFEE WHERE INHOSID = :INHOSID";
                data.ExecuteNonQuery(sql, prams);

                // Deposits move to H_Deal_Advance with PAYMONEY stored as MONEY; LeaveHosRecall
                // reverses this rename.
                sql = "Insert Into H_Deal_Advance(AdvanceID,CancelMark,InHosID,CurrentInHosMark,OfficeID,ReceiptID,Money,PayModeID,ChequeID, BusinessBank,OperateDate,OperatorID) Select AdvanceID,CancelMark,InHosID,CurrentInHosMark,OfficeID,ReceiptID,PayMoney,PayModeID,ChequeID, BusinessBank,OperateDate,OperatorID From H_Advance_Record Where InHosID = :INHOSID";
                data.ExecuteNonQuery(sql, prams);
                sql = "DELETE FROM H_ADVANCE_RECORD WHERE INHOSID = :INHOSID";
                data.ExecuteNonQuery(sql, prams);

                // Pending hang charges are deleted without an archive copy, so a recall cannot
                // restore them.
                sql = "Delete from H_INHOSCHARGE_DETAIL_HANG Where InHosID = :INHOSID";
                data.ExecuteNonQuery(sql, prams);

                if ("0" == strInvoicePrintMode)
                {
                    // A newborn, meaning a patient whose MotherID is set and differs from its own
                    // INHOSID, takes the mother's invoice number found above instead of drawing a
                    // new one. A blank MotherID, or one equal to the patient's own id, leaves the
                    // invoice empty at this point.
                    if (v_MotherID != zyh && v_MotherID != "" && v_MotherID != null)
                    {
                        v_ChildInvoiceID = v_MidCHisInvoiceID;
                    }
                }

                string infInvoice = "";


                // A new invoice is drawn when none was inherited: the config is not "0", the
                // patient is not a newborn, or the mother had no discharged invoice.
                if (v_ChildInvoiceID == null || v_ChildInvoiceID == "")
                {
                    //发票领用方式
                    sql = "SELECT defaultValue FROM T_SYSTEM_CONFIG where setcontent='出院发票领用方式'";
                    // The issuing mode comes from config. "1" draws from any operator's
                    // discharge-invoice batches; any other value draws only from batches belonging
                    // to v_Operator.
                    infInvoice = (data.ExecuteScalar(sql)).ToString();

                    long v_CurrentInvoiceID = 0;
                    DataSet infodataset = new DataSet();
                    if ("1" == infInvoice)
                    {
                        // Picks the first batch by ID that still has numbers left and whose
                        // CURRNUMBER has not passed ENDNUMBER.
                        sql = "SELECT ID,CURRNUMBER,SURPLUSNUMBER FROM T_OPERATOR_INVOICE WHERE INVOICETYPE='出院发票'  AND SURPLUSNUMBER>'0'  AND CURRNUMBER<=ENDNUMBER ORDER BY ID ";

                        infodataset = data.ExecuteDataset(sql, infodataset);
                        if (!(infodataset.Tables[0].Rows.Count > 0))
                        {
                            throw new Exception("您没有可用的出院发票！");
                        }
                        else
                        {
                            // Issues CURRNUMBER as the invoice and advances the batch. For
                            // example, CURRNUMBER 0000001234 with SURPLUSNUMBER 50 issues
                            // 0000001234 and stores 0000001235 and 49. PadLeft(10,'0') restores
                            // the leading zeros that Convert.ToInt64 drops.
                            int dr_id = Convert.ToInt32(infodataset.Tables[0].Rows[0]["ID"]);
                            v_ChildInvoiceID = infodataset.Tables[0].Rows[0]["CURRNUMBER"].ToString();
                            v_CurrentInvoiceID = Convert.ToInt64(infodataset.Tables[0].Rows[0]["SURPLUSNUMBER"]) - 1;
                            string temp_invoiceid = (Convert.ToInt64(v_ChildInvoiceID) + 1).ToString();
                            temp_invoiceid = temp_invoiceid.PadLeft(10, '0');
                            prams.Clear();
                            sql = "update T_Operator_Invoice set CURRNUMBER = :temp_invoiceid,surplusnumber=:surplusnumber where id= :v_id";
                            prams.Add(":temp_invoiceid", temp_invoiceid);
                            prams.Add(":surplusnumber", v_CurrentInvoiceID.ToString());
                            prams.Add(":v_id", dr_id);
                            int result = data.ExecuteNonQuery(sql, prams);

                            //当需要补退时记录退补的金额
                            if (v_oughtpay < 0)
                            {
                                // When deposits fall short of consumption, v_oughtpay is clamped
                                // to 0 and Money is 0. Otherwise Money is the surplus less the
                                // cash refund xjtk, for example 80 - 80 = 0.
                                v_oughtpay = 0;
                                Money = 0;
                            }
                            else
                            {
                                Money = v_oughtpay - xjtk;
                            }
                        }
                    }
                    else
                    {
                        // Same issuing steps as the branch above, but the query binds :v_Operator
                        // so only that operator's batches qualify.
                        prams.Clear();
                        sql = "select id,CURRNUMBER,SURPLUSNUMBER from T_Operator_Invoice where InVoiceType='出院发票' and OperatorID = :v_Operator  AND SURPLUSNUMBER>'0'  AND CURRNUMBER<=ENDNUMBER ORDER BY ID ";
                        prams.Add(":v_Operator", v_Operator);
                        infodataset = data.ExecuteDataset(sql, prams, infodataset);
                        if (!(infodataset.Tables[0].Rows.Count > 0))
                        {
                            throw new Exception("您没有可用的出院发票！");
                        }
                        else
                        {
                            int dr_id = Convert.ToInt32(infodataset.Tables[0].Rows[0]["ID"]);
                            v_ChildInvoiceID = infodataset.Tables[0].Rows[0]["CURRNUMBER"].ToString();
                            v_CurrentInvoiceID = Convert.ToInt64(infodataset.Tables[0].Rows[0]["SURPLUSNUMBER"]) - 1;
                            string temp_invoiceid = (Convert.ToInt64(v_ChildInvoiceID) + 1).ToString();
                            temp_invoiceid = temp_invoiceid.PadLeft(10, '0');
                            prams.Clear();
                            sql = "update T_Operator_Invoice set CURRNUMBER = :temp_invoiceid,surplusnumber=:surplusnumber where id= :v_id";
                            prams.Add(":temp_invoiceid", temp_invoiceid);
                            prams.Add(":surplusnumber", v_CurrentInvoiceID.ToString());
                            prams.Add(":v_id", dr_id);
                            int result = data.ExecuteNonQuery(sql, prams);
                            //当需要补退时记录退补的金额
                            if (v_oughtpay < 0)
                            {
                                v_oughtpay = 0;
                                Money = 0;
                            }
                            else
                            {
                                Money = v_oughtpay - xjtk;
                            }
                        }
                    }
                }

                // Config value "1" rounds ssje to two places with Math.Round's default banker's
                // rounding, so 12.345 becomes 12.34 and 12.355 becomes 12.36. Any other value
                // stores ssje unchanged as InfactMoney.
                sql = "SELECT defaultValue FROM T_SYSTEM_CONFIG where setcontent='出院发票实际金额是否四舍五入'";
                string options = (data.ExecuteScalar(sql)).ToString();
                decimal Infactmoney;
                if ("1" == options)
                {
                    Infactmoney = Math.Round(ssje,2);//进行四舍五入
                }
                else
                {
                    Infactmoney = ssje;

                }

                #region 公式为：病人优惠金额 + 已经交出的余额 - 实际找零的金额
                // Money2 ends up as the shortfall after discounts: DiscountPay + FactPayMoney is
                // kept only when negative and then made positive. A discount of 20 with a balance
                // of -120 gives -100, so Money2 is 100; a discount of 20 with a balance of +30
                // gives Money2 0.
                Money2 = DiscountPay + FactPayMoney;
                //获取负数的金额数
                if (Money2 > 0)
                {
                    Money2 = 0;
                }
                if (Money2 < 0)
                {
                    Money2 = -Money2;
                }
                
                //获取无症状时需要补交的金额
                ABS = new decimal(-1) * (-Money2 + ssje);
                #endregion
                // ABS above works out to Money2 - ssje. With Money2 at 100, a payment of 100 gives
                // 0 and no arrearage, while a payment of 60 gives 40, which is stored as
                // OutHosArrearage.
                prams.Clear();
                // The collection is rebuilt from empty because these placeholders use names
                // different from the earlier ones.
                prams.Add(":v_invoiceid", v_ChildInvoiceID);
                prams.Add(":v_infactmoney", Infactmoney);
                prams.Add(":xjtk", xjtk);
                prams.Add(":v_PatchMoney", Money2);
                
                prams.Add(":zyh", zyh);
                prams.Add(":v_CurrentInHosMark", CurrentInHosMark);
                // The arrearage binding is added only in the else branch, because only that
                // statement contains :v_OutHosArrearage.
                if (ABS <= 0)
                {
                    // Settles the visit. OperateType 1 becomes 3, which FindRecallInfo and
                    // LeaveHosRecall later select on. PATCHMONEY gets Money2, CashReturn gets xjtk
                    // and ChequeReturn 0.
                    sql = "Update H_Balance_Record Set OperateType=3 ,Invoiceid = :v_invoiceid ,InfactMoney = :v_infactmoney, CashReturn=:xjtk,ChequeReturn=0,PATCHMONEY =:v_PatchMoney ,OutHosArrearage = 0 where InHosID=:zyh and CurrentInHosMark=:v_CurrentInHosMark and operatetype = 1";
                }
                else
                {
                    sql = "Update H_Balance_Record Set OperateType=3 ,Invoiceid = :v_invoiceid ,InfactMoney=:v_infactmoney, CashReturn=:xjtk,ChequeReturn=0,PATCHMONEY =:v_PatchMoney,OutHosArrearage = :v_OutHosArrearage where InHosID=:zyh and CurrentInHosMark=:v_CurrentInHosMark and operatetype = 1";
                    prams.Add(":v_OutHosArrearage", ABS);
                }
                data.ExecuteNonQuery(sql, prams);
                prams.Clear();
                prams.Add(":INHOSID", zyh);
                sql = "Delete from H_InHos_rollfee where InHosID=:INHOSID";
                data.ExecuteNonQuery(sql, prams);
                // Blanks the bed on the new leave record; the next statement frees the bed id that
                // was read before the in-hospital row was deleted.
                sql = "Update H_LeaveHos_Record Set OFFICEBEDID='' where InHosID = :INHOSID";
                data.ExecuteNonQuery(sql, prams);
                // Separate collection because this statement's only placeholder is :BEDID.
                QueryParameterCollection bedPrams = new QueryParameterCollection(1);
                bedPrams.Add(":BEDID", v_InHosOfficeBed);
                sql = "Update H_BED_FILE Set BedIsUse = 0 where BEDID = :BEDID";
                data.ExecuteNonQuery(sql, bedPrams);
                sql = "Delete from h_inhosleechdom_record_Hang where InHosID = :INHOSID";
                data.ExecuteNonQuery(sql, prams);

                //长期医嘱备份
                sql = " insert into C_OutHosLTMedOrd (InHosID,CurrentInHosMark,ParentNo,ChildNo,DiagnoseID,StartTime,ItemNo,MedOrdType,MedOrd,FreqID,USAGEID,Dose,DoseUnit,DoseCount,Amount,TotalAmount,ExecOfficeID,UnitPrice,PaySum,IrrResult,Children,OccurDate,StopDate,LstExecDate,ExecTimes,OutHosMed,MedOrdDoctorID,MedOrdNurseID,StopDoctorID,StopNurseID,OperatorID) select InHosID,CurrentInHosMark,ParentNo,ChildNo,DiagnoseID,StartTime,ItemNo,MedOrdType,MedOrd,FreqID,USAGEID,Dose,DoseUnit,DoseCount,Amount,TotalAmount,ExecOfficeID,UnitPrice,PaySum,IrrResult,Children,OccurDate,StopDate,LstExecDate,ExecTimes,OutHosMed,MedOrdDoctorID,MedOrdNurseID,StopDoctorID,StopNurseID,OperatorID from C_LongTermMedOrd where InHosID = :INHOSID";
                // Long-term orders are archived into C_OutHosLTMedOrd. Their execution, attachment
                // and log tables below are deleted without a copy, so LeaveHosRecall has nothing
                // of them to bring back.
                data.ExecuteNonQuery(sql, prams);
                sql = " Delete from C_LongTermMedOrd where InHosID = :INHOSID";
                data.ExecuteNonQuery(sql, prams);
                sql = " Delete from C_LTMedOrdExec where InHosID = :INHOSID";
                data.ExecuteNonQuery(sql, prams);
                sql = " Delete from C_LTAttMedOrd where InHosID = :INHOSID";
                data.ExecuteNonQuery(sql, prams);
                sql = " Delete from C_LTAttMedOrdExec where InHosID = :INHOSID";
                data.ExecuteNonQuery(sql, prams);
                sql = " Delete from C_NoExecLog where InHosID = :INHOSID";
                data.ExecuteNonQuery(sql, prams);

                //临时医嘱备份
                sql = " insert into C_OutHosTempMedOrd(InHosID,CurrentInHosMark,ParentNo,ChildNo,DiagnoseID,StartTime,ItemNo,MedOrdType,MedOrd,FreqID,USAGEID,Dose,DoseUnit,DoseCount,Amount,TotalAmount,ExecOfficeID,UnitPrice,PaySum,IrrResult,Children,OccurDate,LstExecDate,ExecTimes,OutHosMed,MedOrdDoctorID,MedOrdNurseID,OperatorID,INVALIDMARK,INVALIDOPERATOR,INVALIDTIME,NOTE) select InHosID,CurrentInHosMark,ParentNo,ChildNo,DiagnoseID,StartTime,ItemNo,MedOrdType,MedOrd,FreqID,USAGEID,Dose,DoseUnit,DoseCount,Amount,TotalAmount,ExecOfficeID,UnitPrice,PaySum,IrrResult,Children,OccurDate,LstExecDate,ExecTimes,OutHosMed,MedOrdDoctorID,MedOrdNurseID,OperatorID,INVALIDMARK,INVALIDOPERATOR,INVALIDTIME,NOTE from C_TempMedOrd where InHosID = :INHOSID";
                // Temporary orders are archived with their INVALIDMARK, INVALIDOPERATOR,
                // INVALIDTIME and NOTE columns; the execution, attachment and failure-log tables
                // after them are deleted outright.
                data.ExecuteNonQuery(sql, prams);
                sql = " Delete from C_TempMedOrd where InHosID = :INHOSID";
                data.ExecuteNonQuery(sql, prams);
                sql = " Delete from C_TempMedOrdExec where InHosID = :INHOSID";
                data.ExecuteNonQuery(sql, prams);
                sql = " Delete from C_TEMPATTMEDORD where InHosID = :INHOSID";
                data.ExecuteNonQuery(sql, prams);
                sql = " Delete from C_TempAttMedOrdExec where InHosID = :INHOSID";
                data.ExecuteNonQuery(sql, prams);
                sql = " Delete from C_ExecFailLog where InHosID = :INHOSID";
                data.ExecuteNonQuery(sql, prams);

                //备份医嘱发药表
                sql = " insert into P_LeaveHosSendLeechdom (ID,INHOSID,DETAILACCOUNTID,LEECHDOMSTATE,OPERATEDATE,OPERATORID, CURRENTINHOSMARK,EXECPHARMACYID,DOSAGEPHYSICIANID,LEECHDOMNO,UNITPRICE , AMOUNT ,MONEY ,DOSAGE ,BILLOFOFFICEID ,BILLOFDOCTORID ,ECIPESTOREROOMID , OCCUROFFICEID ,ECIPEOPERATEDATE ,ECIPEOPERATORID ,LEAVEHOSLEECHDOM,OFFICESENDLEENUM,SERIALNO,FREQ,DOSE,DOSEUNIT,EXECTYPE,LEECHSOURCETYPE) select ID,INHOSID,DETAILACCOUNTID,LEECHDOMSTATE,OPERATEDATE,OPERATORID, CURRENTINHOSMARK,EXECPHARMACYID,DOSAGEPHYSICIANID,LEECHDOMNO,UNITPRICE , AMOUNT ,MONEY ,DOSAGE ,BILLOFOFFICEID ,BILLOFDOCTORID ,ECIPESTOREROOMID , OCCUROFFICEID ,ECIPEOPERATEDATE ,ECIPEOPERATORID ,LEAVEHOSLEECHDOM,APPLYID,SERIALNO,FREQ,DOSE,DOSEUNIT,EXECTYPE,LEECHSOURCETYPE from P_InHosSendLeechdom where inhosid = :INHOSID";
                // Dispensing rows move with APPLYID stored as OFFICESENDLEENUM.
                data.ExecuteNonQuery(sql, prams);
                sql = " Delete from P_InHosSendLeechdom where InHosID = :INHOSID";
                data.ExecuteNonQuery(sql, prams);


                //更改担保医生信息
                sql = " Update H_CAUTIONER  Set InHosState = 0 where InHosID = :InHosID and CurrentInHosMark = :CurrentInHosMark";
                // New collection because this statement spells its placeholders :InHosID and
                // :CurrentInHosMark. The cautioner row for the discharged visit gets InHosState 0.
                prams.Clear();
                prams.Add(":InHosID", zyh);
                prams.Add(":CurrentInHosMark", CurrentInHosMark);
                data.ExecuteNonQuery(sql, prams);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            // Reached only after every step succeeded; the only other normal return is the 1 from
            // the totals check.
            return 0;
        }
        /// <summary>
        /// 中途结转执行存储过程
        /// </summary>
        /// <param name="InHosID">住员号</param>
        /// <param name="cyrq">出院日期（中途出院）（接口传回）</param>
        /// <param name="czy">操作员</param>
        /// <param name="InfactMoney">接口传回的实际支付金额</param>
        /// <param name="cashreturn">接口传回的需退找给病人的金额</param>
        /// <param name="tf">判断科室账单是否打印完成：1，完成</param>
        public int MidAccount(string InHosID, DateTime cyrq, string czy, decimal InfactMoney, decimal cashreturn, int tf)
        {
            try
            {
                // Wraps the stored procedure PH_MID with six inputs and an err output starting at
                // 0, and returns err as an int. p_tf is passed as given; per its doc, 1 means the
                // office bill printing is complete.
                QueryParameterCollection prams = new QueryParameterCollection(7);
                QueryParameter qp = null;
                qp = new QueryParameter("p_zyh", InHosID, "VARCHAR"
                                    , System.Data.ParameterDirection.Input);
                prams.Add(qp);
                qp = new QueryParameter("p_cyrq", cyrq, "TIMESTAMP"
                                    , System.Data.ParameterDirection.Input);
                prams.Add(qp);
                qp = new QueryParameter("p_czy", czy, "VARCHAR"
                                    , System.Data.ParameterDirection.Input);
                prams.Add(qp);
                qp = new QueryParameter("p_InfactMoney", InfactMoney, "DECIMAL"
                                    , System.Data.ParameterDirection.Input);
                prams.Add(qp);
                qp = new QueryParameter("p_cashreturn", cashreturn, "DECIMAL"
                                    , System.Data.ParameterDirection.Input);
                prams.Add(qp);
                qp = new QueryParameter("p_tf", tf, "INTEGER"
                                    , System.Data.ParameterDirection.Input);
                prams.Add(qp);
                QueryParameter qp8 = new QueryParameter("err", 0, "INTEGER"
                                    , System.Data.ParameterDirection.Output);
                prams.Add(qp8);
                // Runs as CommandType.StoredProcedure, so the names above must match the
                // procedure's parameters.
                data.ExecuteNonQuery(CommandType.StoredProcedure, "PH_MID", prams);
                //更新临床路径留取的记录
                EntityDAO.His.ClinicalPathway.CPPatientsclinicalDAO cppaclDAO = new EntityDAO.His.ClinicalPathway.CPPatientsclinicalDAO(data);
                // Runs for the same INHOSID whatever err the procedure reported; the helper DAO
                // shares this instance's data object.
                cppaclDAO.UpdateCurrentMark(InHosID);
                return Convert.ToInt32(qp8.Value);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 单笔收费时在收费界面结账，执行存储过程
        /// </summary>
        /// <param name="mxzhhj">账单合计,零为否，非零为是</param>
        /// <param name="ryrq">入院日期</param>
        /// <param name="cyrq">出院日期（与入院日期取最大）（接口传回）</param>
        /// <param name="czy">操作员</param>
        /// <param name="InfactMoney">接口传回的实际支付金额</param>
        /// <param name="cashreturn">接口传回的需退找给病人的金额</param>
        public int SingleFeeBalance(string InHosID, string mxzhhj, DateTime ryrq, DateTime cyrq, string czy, decimal InfactMoney, decimal cashreturn)
        {
            try
            {
                // Wraps the stored procedure PH_SINGLEFEEBALANCE with seven inputs and an err
                // output, returning err as an int. mxzhhj is passed through as a VARCHAR string,
                // not a number.
                QueryParameterCollection prams = new QueryParameterCollection(8);
                QueryParameter qp = null;
                qp = new QueryParameter("p_zyh", InHosID, "VARCHAR"
                                    , System.Data.ParameterDirection.Input);
                prams.Add(qp);
                qp = new QueryParameter("p_mxzhhj", mxzhhj, "VARCHAR"
                                    , System.Data.ParameterDirection.Input);
                prams.Add(qp);
                qp = new QueryParameter("p_ryrq", ryrq, "TIMESTAMP"
                                    , System.Data.ParameterDirection.Input);
                prams.Add(qp);
                qp = new QueryParameter("p_cyrq", cyrq, "TIMESTAMP"
                                    , System.Data.ParameterDirection.Input);
                prams.Add(qp);
                qp = new QueryParameter("p_czy", czy, "VARCHAR"
                                    , System.Data.ParameterDirection.Input);
                prams.Add(qp);
                qp = new QueryParameter("p_InfactMoney", InfactMoney, "DECIMAL"
                                    , System.Data.ParameterDirection.Input);
                prams.Add(qp);
                qp = new QueryParameter("p_cashreturn", cashreturn, "DECIMAL"
                                    , System.Data.ParameterDirection.Input);
                prams.Add(qp);
                QueryParameter qp8 = new QueryParameter("err", 0, "INTEGER"
                                    , System.Data.ParameterDirection.Output);
                prams.Add(qp8);
                data.ExecuteNonQuery(CommandType.StoredProcedure, "PH_SINGLEFEEBALANCE", prams);
                return Convert.ToInt32(qp8.Value);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 中途结转撤消的存储过程
        /// </summary>
        /// <param name="InHosID">住员号</param>
        public int MidAccountReCall(string InHosID, int CurrentInHosMark, string czy)
        {
            try
            {
                // Wraps the stored procedure PH_MidAccountReCall with the patient, visit number
                // and operator, returning the procedure's err as an int.
                QueryParameterCollection prams = new QueryParameterCollection(4);
                QueryParameter qp = null;
                qp = new QueryParameter("p_zyh", InHosID, "VARCHAR"
                                    , System.Data.ParameterDirection.Input);
                prams.Add(qp);
                qp = new QueryParameter("p_currentinhosmark", CurrentInHosMark, "INTEGER"
                                    , System.Data.ParameterDirection.Input);
                prams.Add(qp);
                qp = new QueryParameter("p_czy", czy, "VARCHAR"
                                    , System.Data.ParameterDirection.Input);
                prams.Add(qp);
                QueryParameter qp4 = new QueryParameter("err", 0, "INTEGER"
                                    , System.Data.ParameterDirection.Output);
                prams.Add(qp4);
                data.ExecuteNonQuery(CommandType.StoredProcedure, "PH_MidAccountReCall", prams);
                return Convert.ToInt32(qp4.Value);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        #region 模糊查询出院病人
        /// <summary>
        /// 查询出院病人的患者姓名为strPatientname的记录
        /// </summary> 
        /// <param name="strPatientname">病人姓名</param>
        /// <param name="strSex">性别</param>
        /// <param name="strCsny">出生年月</param>
        /// <returns>data包括出院病人的患者 姓名为strPatientname的记录</returns>
        public DataSet FindByPatientname(string strPatientname, string strSex, DateTime strCsny)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sql = "";
                QueryParameterCollection prams;
                DataSet entityData = new DataSet();
                // Returns one row per INHOSID, with its highest CURRENTINHOSMARK and latest
                // ENTERHOSDATE, for an exact name and sex and a birthday on the given day. One
                // MARK value drops a visit; the IS NULL test keeps unmarked visits, which <> alone
                // would exclude. Ids starting with J are left out.
                sql = "SELECT INHOSID,MAX(CURRENTINHOSMARK) AS CURRENTINHOSMARK,PATIENTNAME,SEX,MAX(ENTERHOSDATE) AS ENTERHOSDATE,IDENTITYCARD,REGISTEREDADDRESS,T_PATIENT_INFO.ADDRESS,TELEPHONE,CASEID FROM T_PATIENT_INFO,H_LEAVEHOS_RECORD WHERE T_PATIENT_INFO.DIAGNOSEID=H_LEAVEHOS_RECORD.DIAGNOSEID AND PATIENTNAME=:PATIENTNAME AND SEX=:SEX AND BIRTHDAY >= :BIRTHDAY AND BIRTHDAY <= :BIRTHDAY2 AND (H_LEAVEHOS_RECORD.MARK <> '删除住院' OR H_LEAVEHOS_RECORD.MARK IS NULL) AND INHOSID NOT LIKE 'J%' GROUP BY INHOSID,PATIENTNAME,SEX,IDENTITYCARD,REGISTEREDADDRESS,T_PATIENT_INFO.ADDRESS,TELEPHONE,CASEID ORDER BY CURRENTINHOSMARK DESC";
                prams = new QueryParameterCollection(4);
                prams.Add(":PATIENTNAME", strPatientname);
                prams.Add(":SEX", strSex);
                // The lower bound is midnight of the given day.
                prams.Add(":BIRTHDAY", strCsny.Date);
                // The upper bound is the last second of the same day, so a birthday passed as
                // 14:00 on some day becomes the range 00:00:00 to 23:59:59 of that day. It is
                // built by formatting and reparsing, so Convert.ToDateTime must accept the
                // yyyy-MM-dd HH:mm:ss text.
                prams.Add(":BIRTHDAY2", Convert.ToDateTime(strCsny.Date.ToString("yyyy-MM-dd")+" 23:59:59"));
                // The table is named T_PATIENT_INFO even though it also carries the grouped leave
                // columns.
                data.ExecuteDataset(sql, prams, entityData, "T_PATIENT_INFO");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        
        /// <summary>
        /// 查询患者姓名为strPatientname的记录
        /// </summary> 
        /// <param name="strPatientname">病人姓名</param>
        /// <returns>data包括患者 姓名为strPatientname的记录</returns>
        public DataSet FindByPatientname(string strPatientname)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sql = "";
                QueryParameterCollection prams;
                DataSet entityData = new DataSet();
                // Returns every visit for the exact name, newest mark first. It applies the same
                // MARK exclusion as the overload above but no birthday, sex or id-prefix filter.
                sql = "SELECT * FROM T_PATIENT_INFO,H_LEAVEHOS_RECORD WHERE T_PATIENT_INFO.DIAGNOSEID=H_LEAVEHOS_RECORD.DIAGNOSEID AND PATIENTNAME=:PATIENTNAME AND (H_LEAVEHOS_RECORD.MARK <> '删除住院' OR H_LEAVEHOS_RECORD.MARK IS NULL) ORDER BY CURRENTINHOSMARK DESC";
                prams = new QueryParameterCollection(1);
                prams.Add(":PATIENTNAME", strPatientname);
                data.ExecuteDataset(sql, prams, entityData, "T_PATIENT_INFO");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }   
        /// <summary>
        /// Returns a patient's discharged visits with their charge kind for one DIAGNOSEID, newest
        /// first. If none match, it falls back to the bare patient row so the caller still gets the
        /// patient's details. Both outcomes use the table name T_PATIENT_INFO.
        /// </summary>
        public DataSet FindLeaveHosInfoByDiagnoseid(string DIAGNOSEID)
        {
            try
            {
                SqlStruct mySqlStruct = new SqlStruct();
                string sql = "SELECT HLR.*,TPI.*,SCK.CHARGEKIND FROM H_LEAVEHOS_RECORD HLR,T_PATIENT_INFO TPI,S_CHARGE_KIND SCK WHERE HLR.DIAGNOSEID =:DIAGNOSEID AND HLR.DIAGNOSEID = TPI.DIAGNOSEID AND HLR.FEETYPEID=SCK.CHARGEKINDID AND HLR.MARK <> '删除住院' ORDER BY CURRENTINHOSMARK DESC ";
                DataSet entityData = new DataSet();
                QueryParameterCollection prams = new QueryParameterCollection(1);
                prams.Add(":DIAGNOSEID", DIAGNOSEID);
                data.ExecuteDataset(sql, prams, entityData, "T_PATIENT_INFO");
                if (entityData.Tables[0].Rows.Count < 1)
                {
                    // DataSet.Clear removes rows but keeps the columns the first query created, so
                    // the fallback row sits in a table that still has the leave columns, left
                    // empty.
                    entityData.Clear();
                    // Reuses the :DIAGNOSEID binding already in prams.
                    sql = "SELECT TPI.* FROM T_PATIENT_INFO AS TPI WHERE TPI.DIAGNOSEID = :DIAGNOSEID";
                    data.ExecuteDataset(sql, prams, entityData, "T_PATIENT_INFO");

                }
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据住院ID查询出院病人记录及病人基本信息
        /// </summary>
        /// <param name="strInHosID">住院ID</param>
        public DataSet FindOutHosByInHosID(string strInHosID)
        {
            try
            {
                string sql = string.Empty;
                string diagnoseID = string.Empty;
                DataSet entityData = new DataSet();
                DataTable table = new DataTable();
                EntityData.His.Inpatient.LeaveHosRecordData leaveHosData = new EntityData.His.Inpatient.LeaveHosRecordData();
                EntityData.His.Common.PatientInfoData patientData = new EntityData.His.Common.PatientInfoData();
                QueryParameterCollection prams = new QueryParameterCollection(1);
                QueryParameterCollection patientPrams = new QueryParameterCollection(1);
                // The result is built from clones of the two typed tables' schemas, so it contains
                // both tables even when no leave row is found. The fills below address them by
                // name.
                table = leaveHosData.Tables[0].Clone();
                entityData.Tables.Add(table);
                table = patientData.Tables[0].Clone();
                entityData.Tables.Add(table);
                // May return several visits. INHOSOFFICENAME comes from T_OFFICE, and a visit
                // whose office id has no T_OFFICE row is dropped by the join.
                sql = "SELECT H_LEAVEHOS_RECORD.*,T_OFFICE.OFFICE AS INHOSOFFICENAME FROM H_LEAVEHOS_RECORD,T_OFFICE WHERE INHOSID=:INHOSID AND H_LEAVEHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID";
                prams.Add(":INHOSID", strInHosID);
                data.ExecuteDataset(sql, prams, entityData, "H_LEAVEHOS_RECORD");
                if (entityData.Tables[0].Rows.Count > 0)
                {
                    // Patient details are looked up from the first returned visit's DIAGNOSEID,
                    // trimmed of surrounding spaces.
                    diagnoseID = entityData.Tables["H_LEAVEHOS_RECORD"].Rows[0]["DIAGNOSEID"].ToString().Trim();
                    sql = "SELECT * FROM T_PATIENT_INFO WHERE DIAGNOSEID=:DIAGNOSEID";
                    patientPrams.Add(":DIAGNOSEID", diagnoseID);
                    data.ExecuteDataset(sql, patientPrams, entityData, "T_PATIENT_INFO");
                }
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询指定时间之后的出院病人信息
        /// </summary>
        /// <param name="Days">出院办理时间的起始时间</param>
        public DataSet FindAllLeaveHosInfoByDays(DateTime Days)
        {
            try
            {
                // Same selection as FindAllLeaveHosInfo plus MIDACCOUNTMARK, limited to
                // LEAVEHOSTRANSACTDATE at or after Days and listed newest first.
                string sql = "SELECT A.INHOSID,A.INHOSTIMES, A.CURRENTINHOSMARK,A.LEAVEHOSTRANSACTDATE,B.PATIENTNAME,B.SEX,C.OPERATETYPE,C.MIDACCOUNTMARK FROM H_LEAVEHOS_RECORD A, T_PATIENT_INFO B , H_BALANCE_RECORD C WHERE A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSID=C.INHOSID AND A.CURRENTINHOSMARK=C.CURRENTINHOSMARK AND (C.OPERATETYPE=3 OR A.INHOSSTATE=0) and LEAVEHOSTRANSACTDATE >=:LEAVEHOSTRANSACTDATE ORDER BY LEAVEHOSTRANSACTDATE DESC";
                DataSet entityData = new DataSet();
                QueryParameterCollection prams = new QueryParameterCollection();
                prams.Add(":LEAVEHOSTRANSACTDATE", Days);
                data.ExecuteDataset(sql, prams, entityData, "H_LEAVEHOS_RECORD");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        /// <summary>
        /// 根据出院病人的住院号查找出院病人的详细信息，用于重新打印出院病人的发票（仅查询一次出院的病人信息）
        /// </summary>
        /// <param name="InHosID">出院病人的住院id</param>
        public DataSet FindLeaveHosInfoByInHosID(string InHosID)
        {
            try
            {
                // All visits joined to their charge kind, oldest INHOSTIMES first. A visit whose
                // FEETYPEID has no charge-kind row is left out.
                string sql = "SELECT * FROM H_LEAVEHOS_RECORD,S_CHARGE_KIND WHERE INHOSID =:INHOSID AND H_LEAVEHOS_RECORD.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID ORDER BY INHOSTIMES";
                QueryParameterCollection prams = new QueryParameterCollection(1);
                prams.Add(":INHOSID", InHosID);
                EntityData.His.Inpatient.LeaveHosRecordData entityData = new EntityData.His.Inpatient.LeaveHosRecordData();
                data.ExecuteDataset(sql, prams, entityData, "H_LEAVEHOS_RECORD");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据住院病人的住院id，查询病人的出院信息
        /// </summary>
        /// <param name="inHosId">住院id</param>
        public DataSet FindPatientInfoByInHosId(string inHosId)
        {
            try
            {
                string sql = "";
                QueryParameterCollection prams = new QueryParameterCollection(1);
                DataSet entityData = new DataSet();
                // Returns name, sex and office name for each discharged visit of the patient; the
                // \t escapes are tab characters acting as whitespace inside the SQL.
                sql = "SELECT T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_OFFICE.OFFICE AS INHOSOFFICENAME\tFROM H_LEAVEHOS_RECORD,T_PATIENT_INFO,T_OFFICE WHERE H_LEAVEHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID\tAND H_LEAVEHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID AND H_LEAVEHOS_RECORD.INHOSID = :INHOSID";
                prams.Add(":INHOSID", inHosId);
                // The DataSet this overload returns replaces the empty one created above.
                entityData = data.ExecuteDataset(sql, prams);
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #region 出院病人预约
        /// <summary>
        /// 更新出院病人的费用、余额及优惠后金额
        /// </summary>
        public void updateInHosCharge(string inHosID, int CurrentInHosMark, double zhf)
        {
            string sql = "";
            // Moves zhf out of consumption into balance in one statement. For example, total 1000,
            // balance 200 and after-discount 900 with zhf 50 become 950, 250 and 850. Three
            // placeholders carry the same value.
            sql = "UPDATE H_LEAVEHOS_RECORD SET TOTALCONSUMEMONEY=TOTALCONSUMEMONEY-:ZHF1,BALANCEMONEY=BALANCEMONEY+:ZHF2,AFTERABATEMOENY=AFTERABATEMOENY-:ZHF3 WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
            QueryParameterCollection prams = new QueryParameterCollection(5);
            prams.Add(":ZHF1", zhf);
            prams.Add(":ZHF2", zhf);
            prams.Add(":ZHF3", zhf);
            prams.Add(":INHOSID", inHosID);
            prams.Add(":CURRENTINHOSMARK", CurrentInHosMark);
            try
            {
                int count = data.ExecuteNonQuery(sql, prams);
                // Zero rows means no record for that INHOSID and CURRENTINHOSMARK pair.
                if (count == 0)
                {
                    throw new LogonException("数据更新失败!");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 更新登记操作员ID
        /// </summary>
        public void updateLeaveHosOperator(string inHosID, int CurrentInHosMark, string leaveHosOperatorID, DateTime leaveHostransactDate)
        {
            string sql = "";
            // Overwrites the discharge operator and transaction time of one visit; a visit that
            // does not exist gives a zero count and an exception.
            sql = "UPDATE H_LEAVEHOS_RECORD SET LEAVEHOSOPERATORID=:LEAVEHOSOPERATORID,LEAVEHOSTRANSACTDATE=:LEAVEHOSTRANSACTDATE WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
            QueryParameterCollection prams = new QueryParameterCollection(4);
            prams.Add(":LEAVEHOSOPERATORID", leaveHosOperatorID);
            prams.Add(":LEAVEHOSTRANSACTDATE", leaveHostransactDate);
            prams.Add(":INHOSID", inHosID);
            prams.Add(":CURRENTINHOSMARK", CurrentInHosMark);
            try
            {
                int count = data.ExecuteNonQuery(sql, prams);
                if (count == 0)
                {
                    throw new LogonException("数据更新失败!");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        #region 根据住院号查找病人的出院信息
        /// <summary>
        /// 根据住院号查找病人的出院信息
        /// </summary>
        public DataSet QuaryLeaveHosInfoLastByInHosID(string InHosID)
        {
            try
            {
                string sql;
                // Branches on this.data.DatabaseType, whereas FindByInHosID reads the static
                // PersistenceProperty.DatabaseType. Only the DatabaseType.DB2 form limits the
                // result to the newest visit; the other returns every visit, newest first.
                if (this.data.DatabaseType == DatabaseType.DB2)
                {
                    sql = "SELECT H_LEAVEHOS_RECORD.*,T_PATIENT_INFO.*,T_OFFICE.OFFICE AS INHOSOFFICE FROM H_LEAVEHOS_RECORD,T_PATIENT_INFO,T_OFFICE WHERE INHOSID =:INHOSID AND H_LEAVEHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND H_LEAVEHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID ORDER BY CURRENTINHOSMARK DESC FETCH FIRST 1 ROWS ONLY";
                }
                else
                {
                    sql = "SELECT H_LEAVEHOS_RECORD.*,T_PATIENT_INFO.*,T_OFFICE.OFFICE AS INHOSOFFICE FROM H_LEAVEHOS_RECORD,T_PATIENT_INFO,T_OFFICE WHERE INHOSID =:INHOSID AND H_LEAVEHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND H_LEAVEHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID ORDER BY CURRENTINHOSMARK DESC";
                }
                QueryParameterCollection prams = new QueryParameterCollection(1);
                prams.Add(":INHOSID", InHosID);
                DataSet entityData = new DataSet();

                // Fills an untyped DataSet under the name H_LEAVEHOS_RECORD, with leave, patient
                // and office columns side by side.
                data.ExecuteDataset(sql, prams, entityData, "H_LEAVEHOS_RECORD");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据病人的病案号查找病人的出院信息
        /// </summary>
        public DataSet QuaryLeaveHosInfoLastByDiagnoseID(string diagnoseID)
        {
            try
            {
                // All visits recorded under the DIAGNOSEID, newest CURRENTINHOSMARK first; the
                // latest visit is row 0.
                string sql = "SELECT H_LEAVEHOS_RECORD.* FROM H_LEAVEHOS_RECORD WHERE H_LEAVEHOS_RECORD.DIAGNOSEID = :DIAGNOSEID ORDER BY CURRENTINHOSMARK DESC";
                QueryParameterCollection prams = new QueryParameterCollection(1);
                prams.Add(":DIAGNOSEID", diagnoseID);
                DataSet entityData = new DataSet();

                data.ExecuteDataset(sql, prams, entityData, "H_LEAVEHOS_RECORD");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion 
        
        #region 出院病人婴儿样本库管理
        /// <summary>
        /// 出院病人婴儿样本库管理[保存出院病人婴儿样本库]
        /// </summary>
        /// <param name="inHosId">病人住院号</param>
        public void OutHosSample(string inHosId)
        {
            try
            {
                int count;
                string sql = "";
                QueryParameterCollection prams = new QueryParameterCollection(1);
                // Two statements in one command text. The INSERT...SELECT copies the in-hospital
                // row into H_LEAVEHOS_RECORD with a blank leave diagnosis, mode, operators and
                // mark, AFTERABATEMOENY 0, INHOSDAYS 0, and the current timestamp as leave date
                // and transaction date; the DELETE then removes the source. Unlike OutHosTest, no
                // charge, drug, deposit or order table is moved.
                sql = @"   Insert Into H_LeaveHos_Record(InHosID,CurrentInHosMark,DIAGNOSEID,CaseID,InHosTimes,SickTypeID,FeeTypeID,Linkman,Relation,
               Address,RelationPostcode,LinkMode,RelationTelephone,EnterHosOfficeID,InHosOfficeID,ChargeDoctorID,EnterHosDiagnoseID,
               EnterHosDate,EnterMode,InHosPurposeID,InHosTrack,EnterOfficeDate,OfficeBedID,BedDate,AdvanceMoney,TotalConsumeMoney,
               BalanceMoney,AfterAbateMoeny,ClinicDoctorID,Introducer,CautionerID,InHosState,MotherID,Age,AgeUnit,LeaveHosDiagnoseID,
               LeaveHosMode,LeaveHosDate,InHosDays,EnterHosOperatorID,EnterHosTransactDate,LeaveHosOperatorID,LeaveHosTransactDate,
               Mark) Select InHosID,CurrentInHosMark,DIAGNOSEID,CaseID,InHosTimes,SickTypeID,FeeTypeID,Linkman,Relation,
               Address,RelationPostcode,LinkMode,RelationTelephone,EnterHosOfficeID,InHosOfficeID,ChargeDoctorID,EnterHosDiagnoseID,
               EnterHosDate,EnterMode,InHosPurposeID,InHosTrack,EnterOfficeDate,OfficeBedID,BedDate,AdvanceMoney,TotalConsumeMoney,
               BalanceMoney,0,ClinicDoctorID,Introducer,CautionerID,
               InHosState,MotherID,Age,AgeUnit,'' As LeaveHosDiagnoseID ,'' As LeaveHosMode, current timestamp,
               0 As InHosDays,'' As EnterHosOperator,TransactDate As EnterHosTransactDate,
               '' As LeaveHosOperatorID,current timestamp As LeaveHosTransactDate, '' As Mark  From H_InHos_Record Where InHosID=:INHOSID ;
                Delete from H_InHos_Record Where InHosID=:INHOSID;";
                prams.Add(":INHOSID", inHosId);
                // A zero count is treated as failure.
                count = data.ExecuteNonQuery(CommandType.Text, sql, prams);
                if (count == 0)
                {
                    throw new LogonException("数据插入失败!");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        /// <summary>
        /// 通过母亲的病历号查询属于母亲的的新生儿信息
        /// </summary>
        public DataSet FindChildInfoByMotherID(string motherID,Int32 CurrentInHosMark)
        {
            try
            {
                SqlStruct mySqlStruct = new SqlStruct();
                // Children are rows whose MOTHERID names the mother and differs from their own
                // INHOSID, which keeps the mother's own record out. The child's visit mark must
                // equal the one passed, and one MARK value is excluded while unmarked rows are
                // kept.
                string sql = "SELECT * FROM H_LEAVEHOS_RECORD WHERE MOTHERID IS NOT NULL AND MOTHERID <> INHOSID AND MOTHERID =:MOTHERID AND (MARK <> '删除住院' OR MARK IS NULL) and CURRENTINHOSMARK =:CurrentInHosMark ";
                EntityData.His.Inpatient.LeaveHosRecordData bhData = new EntityData.His.Inpatient.LeaveHosRecordData();
                QueryParameterCollection prams = new QueryParameterCollection(1);
                prams.Add(":MOTHERID", motherID);
                prams.Add(":CurrentInHosMark", CurrentInHosMark);
                data.ExecuteDataset(sql, prams, bhData, "H_LEAVEHOS_RECORD");
                return bhData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询出院病人数
        /// </summary>
        /// <param name="startTime">查询开始时间</param>
        /// <param name="endTime">查询结束时间</param>
        /// <returns>出院病人数</returns>
        public DataSet FindLeaveHosPatientAmount(string startTime, string endTime)
        {
            try
            {
                DataSet ds = new DataSet();
                // Counts distinct patients per INHOSOFFICEID whose ENTERHOSDATE lies from
                // startTime up to but not including endTime. The window is on the admission date,
                // and a patient with several visits in range counts once per office.
                string sqlStr = @"SELECT COUNT(DISTINCT INHOSID) AS AMOUNT,INHOSOFFICEID FROM H_LEAVEHOS_RECORD WHERE ENTERHOSDATE >= :STARTTIME AND ENTERHOSDATE < :ENDTIME GROUP BY INHOSOFFICEID";
                QueryParameterCollection param = new QueryParameterCollection(2);
                // Bounds are bound as the caller's strings.
                param.Add(":STARTTIME", startTime);
                param.Add(":ENDTIME", endTime);
                data.ExecuteDataset(sqlStr, param, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #region 出院医生债务表
        public DataSet LeaveHosPatientPayList(string iOfficID, DateTime iStartTime, DateTime iEndTime)
        {
            DataSet ds = new DataSet();
            string sqlStr = "";
            string sqlStr2 = "";
            // An office id of "0" means all offices, so no filter is appended; any other id
            // restricts results to that INHOSOFFICEID.
            if (iOfficID != "0")
            {
                sqlStr2 = " AND H.INHOSOFFICEID=:INHOSOFFICEID ";
            }
            try
            {
               // Sums charge-detail MONEY per patient visit, office and D_SUMMARY_INFO.SUMMARY for
               // visits whose LEAVEHOSDATE lies from iStartTime up to but not including iEndTime.
               // Charges whose ITEMID has no summary row are left out by the join.
               sqlStr = @" SELECT C.INHOSID,H.CURRENTINHOSMARK,T.PATIENTNAME,T_OFFICE.OFFICE AS INHOSOFFICE,  D.SUMMARY,SUM(C.MONEY) AS MONEY  FROM H_LEAVEHOSCHARGE_DETAIL C,D_SUMMARY_INFO D, T_PATIENT_INFO T,  H_LEAVEHOS_RECORD H,T_OFFICE  WHERE C.ITEMID=D.ITEMID AND T_OFFICE.OFFICEID = H.INHOSOFFICEID AND  T.DIAGNOSEID=H.DIAGNOSEID AND H.INHOSID=C.INHOSID AND H.CURRENTINHOSMARK=C.CURRENTINHOSMARK AND  H.LEAVEHOSDATE >=:STARTTIME and H.LEAVEHOSDATE <:ENDTIME " + sqlStr2 +
                          " GROUP BY C.INHOSID,H.CURRENTINHOSMARK,T.PATIENTNAME,T_OFFICE.OFFICE,  D.SUMMARY ";
                QueryParameterCollection param = new QueryParameterCollection(3);
                param.Add(":INHOSOFFICEID", iOfficID);
                param.Add(":STARTTIME", iStartTime);
                param.Add(":ENDTIME", iEndTime);
                data.ExecuteDataset(sqlStr, param, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        #region 出院病人保险减免
        /// <summary>
        /// 更新折扣优惠
        /// </summary>
        /// <param name="inHosID">住院号</param>
        /// <param name="CurrentInHosMark">住院次数</param>
        /// <param name="afterabateMoeny">更改的折扣优惠金额数</param>
        public void updateAfterabateMoeny(string inHosID, int CurrentInHosMark, decimal afterabateMoeny)
        {
            string sql = "";
            // Sets AFTERABATEMOENY to the given amount outright, whereas updateInHosCharge
            // subtracts from the stored value.
            sql = "UPDATE H_LEAVEHOS_RECORD SET AFTERABATEMOENY = :AFTERABATEMOENY WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
            QueryParameterCollection prams = new QueryParameterCollection(3);
            prams.Add(":INHOSID", inHosID);
            prams.Add(":CURRENTINHOSMARK", CurrentInHosMark);
            prams.Add(":AFTERABATEMOENY", afterabateMoeny);
            try
            {
                // Zero rows updated, meaning no record for the key pair, raises the update-failed
                // exception.
                int count = data.ExecuteNonQuery(sql, prams);
                if (count == 0)
                {
                    throw new LogonException("数据更新失败!");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion
        #region 医务人力资源统计表
        /// <summary>
        /// 医务人力资源统计表
        /// </summary>
        public DataSet QueryTransactOperatorInfoByDate(DateTime StartTime, DateTime EndTime)
        {
            try
            {
                DataSet ds = new DataSet();
                // Distinct operator ids that acted from StartTime up to but not including EndTime,
                // across discharges, deposits and handled deposits. UNION removes ids repeated
                // between the three sources. Placeholders here use the @ prefix and are bound
                // under the same names.
                string sqlstr = " SELECT DISTINCT LEAVEHOSOPERATORID  FROM H_LEAVEHOS_RECORD  WHERE LEAVEHOSTRANSACTDATE>=@STARTTIME  AND LEAVEHOSTRANSACTDATE<@ENDTIME  UNION  SELECT DISTINCT OPERATORID FROM H_ADVANCE_RECORD  WHERE OPERATEDATE>=@STARTTIME  AND OPERATEDATE<@ENDTIME  UNION  SELECT DISTINCT OPERATORID FROM H_DEAL_ADVANCE  WHERE OPERATEDATE>=@STARTTIME  AND OPERATEDATE<@ENDTIME ";

                QueryParameterCollection param = new QueryParameterCollection(2);
                param.Add("@STARTTIME", StartTime);
                param.Add("@ENDTIME", EndTime);
                data.ExecuteDataset(sqlstr, param, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }
        #endregion
        #region 模糊查询  序列号后
        /// <summary>
        /// 根据住院号后几位查询出院病人
        /// </summary>
        public DataSet FindByLikeInhosID(string likeInHosID)
        {
            try
            {
                EntityData.His.Inpatient.LeaveHosRecordData entityData = new EntityData.His.Inpatient.LeaveHosRecordData();
                string sql = "SELECT * FROM H_LEAVEHOS_RECORD WHERE INHOSID LIKE :INHOSID ORDER BY LEAVEHOSTRANSACTDATE DESC";
                QueryParameterCollection prams = new QueryParameterCollection(1);
                // Only a leading % is added, so this is a suffix match: "123" finds any id ending
                // in 123. An empty string matches every id, and % or _ typed by the caller act as
                // wildcards.
                prams.Add(":INHOSID", "%" + likeInHosID);
                data.ExecuteDataset(sql, prams, entityData, "H_LEAVEHOS_RECORD");
                return entityData;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 住院工作量统计表
        /// <summary>
        /// 住院工作量统计表
        /// </summary>
        public DataSet WorkloadStatic(DateTime StartTime, DateTime EndTime)
        {
            try
            {
                DataSet ds = new DataSet();
                // Deposit branches count CANCELMARK other than 2 as payments and exactly 2 as
                // returns; charge branches count 0 or 1 as charges and 2 as refunds, and only for
                // operators whose T_USERS.WORKKIND is one of three listed kinds. Admissions are
                // counted from both record tables, skipping ids containing + and, in the leave
                // table, ids starting with d.
                QueryParameterCollection param = new QueryParameterCollection(3);
                 // Each UNION ALL branch fills one group of per-operator counters and sets the
                 // rest to 0; the outer GROUP BY adds them up so each operator gets one row. The
                 // window excludes StartTime and includes EndTime. Discharges and mid-account
                 // settlements are split on one MARK value, with NULL marks counted as discharges.
                 string sqlstr = " SELECT 操作员,操作员代码,SUM(预交款发票数) AS 预交款发票数,SUM(预交款总金额) AS 预交款总金额,  SUM(退预交款发票数) AS 退预交款发票数,SUM(退预交款金额) AS 退预交款金额,SUM(计费笔数) AS 计费笔数,SUM(计费金额) AS 计费金额,SUM(退费笔数) AS 退费笔数,SUM(退费金额) AS 退费金额,SUM(入院人次) AS 入院人次,  SUM(出院人次) AS 出院人次,SUM(中途结转人数) AS 中途结转人数,SUM(出院总费用) AS 出院总费用 FROM (  SELECT T_OPERATOR.OPERATORNAME AS 操作员,T_OPERATOR.CODENO AS 操作员代码 ,COUNT(DISTINCT RECEIPTID) AS 预交款发票数,  SUM(PAYMONEY) AS 预交款总金额,0 AS 退预交款发票数,0 AS 退预交款金额,0 AS 计费笔数,0 AS 计费金额,0 AS 退费笔数,0 AS 退费金额,  0 AS 入院人次,0 AS 出院人次,0 AS 中途结转人数,0 AS 出院总费用  FROM H_ADVANCE_RECORD,T_OPERATOR  WHERE H_ADVANCE_RECORD.OPERATORID = T_OPERATOR.OPERATORID  AND CANCELMARK <> 2  AND OPERATEDATE > :STARTTIME AND OPERATEDATE <= :ENDTIME GROUP BY T_OPERATOR.OPERATORNAME,T_OPERATOR.CODENO  UNION ALL  SELECT T_OPERATOR.OPERATORNAME AS 操作员,T_OPERATOR.CODENO AS 操作员代码 ,COUNT(DISTINCT RECEIPTID) AS 预交款发票数,  SUM(MONEY) AS 预交款总金额,0 AS 退预交款发票数,0 AS 退预交款金额,0 AS 计费笔数,0 AS 计费金额,0 AS 退费笔数,0 AS 退费金额,  0 AS 入院人次,0 AS 出院人次,0 AS 中途结转人数,0 AS 出院总费用  FROM H_DEAL_ADVANCE,T_OPERATOR  WHERE H_DEAL_ADVANCE.OPERATORID = T_OPERATOR.OPERATORID  AND CANCELMARK <> 2  AND OPERATEDATE > :STARTTIME AND OPERATEDATE <= :ENDTIME GROUP BY T_OPERATOR.OPERATORNAME,T_OPERATOR.CODENO  UNION ALL  SELECT T_OPERATOR.OPERATORNAME AS 操作员,T_OPERATOR.CODENO AS 操作员代码 ,0 AS 预交款发票数,  0 AS 预交款总金额,COUNT(DISTINCT RECEIPTID) AS 退预交款发票数,SUM(PAYMONEY) AS 退预交款金额,  0 AS 计费笔数,0 AS 计费金额,0 AS 退费笔数,0 AS 退费金额,0 AS 入院人次,0 AS 出院人次,0 AS 中途结转人数,0 AS 出院总费用  FROM H_ADVANCE_RECORD,T_OPERATOR  WHERE H_ADVANCE_RECORD.OPERATORID = T_OPERATOR.OPERATORID AND CANCELMARK = 2  AND OPERATEDATE > :STARTTIME AND OPERATEDATE <= :ENDTIME GROUP BY T_OPERATOR.OPERATORNAME,T_OPERATOR.CODENO  UNION ALL  SELECT T_OPERATOR.OPERATORNAME AS 操作员,T_OPERATOR.CODENO AS 操作员代码 ,0 AS 预交款发票数,  0 AS 预交款总金额,COUNT(DISTINCT RECEIPTID) AS 退预交款发票数,SUM(MONEY) AS 退预交款金额,  0 AS 计费笔数,0 AS 计费金额,0 AS 退费笔数,0 AS 退费金额,0 AS 入院人次,0 AS 出院人次,0 AS 中途结转人数,0 AS 出院总费用  FROM H_DEAL_ADVANCE,T_OPERATOR  WHERE H_DEAL_ADVANCE.OPERATORID = T_OPERATOR.OPERATORID AND CANCELMARK = 2  AND OPERATEDATE > :STARTTIME AND OPERATEDATE <= :ENDTIME GROUP BY T_OPERATOR.OPERATORNAME,T_OPERATOR.CODENO  UNION ALL  SELECT T_OPERATOR.OPERATORNAME AS 操作员,T_OPERATOR.CODENO AS 操作员代码,0 AS 预交款发票数,  0 AS 预交款总金额,0 AS 退预交款发票数,0 AS 退预交款金额,COUNT(*) AS 计费笔数,SUM(MONEY) AS 计费金额,0 AS 退费笔数,0 AS 退费金额,  0 AS 入院人次,0 AS 出院人次,0 AS 中途结转人数,0 AS 出院总费用  FROM H_INHOSCHARGE_DETAIL,T_OPERATOR,T_USERS  WHERE H_INHOSCHARGE_DETAIL.OPERATEDATE > :STARTTIME  AND H_INHOSCHARGE_DETAIL.OPERATEDATE <= :ENDTIME  AND (CANCELMARK=0 OR CANCELMARK=1)  AND H_INHOSCHARGE_DETAIL.OPERATORID=T_OPERATOR.OPERATORID  AND T_USERS.USERID=T_OPERATOR.USERID  AND (T_USERS.WORKKIND='住院收费员' OR T_USERS.WORKKIND='全院收费员' OR T_USERS.WORKKIND='门诊住院收费员')  GROUP BY T_OPERATOR.OPERATORNAME,T_OPERATOR.CODENO  UNION ALL  SELECT T_OPERATOR.OPERATORNAME AS 操作员,T_OPERATOR.CODENO AS 操作员代码,0 AS 预交款发票数,  0 AS 预交款总金额,0 AS 退预交款发票数,0 AS 退预交款金额,COUNT(*) AS 计费笔数,SUM(MONEY) AS 计费金额,0 AS 退费笔数,0 AS 退费金额,  0 AS 入院人次,0 AS 出院人次,0 AS 中途结转人数,0 AS 出院总费用  FROM H_LEAVEHOSCHARGE_DETAIL,T_OPERATOR,T_USERS  WHERE H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE > :STARTTIME  AND H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE <= :ENDTIME  AND (CANCELMARK=0 OR CANCELMARK=1)  AND H_LEAVEHOSCHARGE_DETAIL.OPERATORID=T_OPERATOR.OPERATORID  AND T_USERS.USERID=T_OPERATOR.USERID  AND (T_USERS.WORKKIND='住院收费员' OR T_USERS.WORKKIND='全院收费员' OR T_USERS.WORKKIND='门诊住院收费员')  GROUP BY T_OPERATOR.OPERATORNAME,T_OPERATOR.CODENO  UNION ALL  SELECT T_OPERATOR.OPERATORNAME AS 操作员,T_OPERATOR.CODENO AS 操作员代码,0 AS 预交款发票数,  0 AS 预交款总金额,0 AS 退预交款发票数,0 AS 退预交款金额,0 AS 计费笔数,0 AS 计费金额,COUNT(*) AS 退费笔数,SUM(MONEY) AS 退费金额,  0 AS 入院人次,0 AS 出院人次,0 AS 中途结转人数,0 AS 出院总费用  FROM H_INHOSCHARGE_DETAIL,T_OPERATOR,T_USERS  WHERE H_INHOSCHARGE_DETAIL.OPERATEDATE > :STARTTIME  AND H_INHOSCHARGE_DETAIL.OPERATEDATE <= :ENDTIME  AND CANCELMARK=2 AND H_INHOSCHARGE_DETAIL.OPERATORID=T_OPERATOR.OPERATORID  AND T_USERS.USERID=T_OPERATOR.USERID  AND (T_USERS.WORKKIND='住院收费员' OR T_USERS.WORKKIND='全院收费员' OR T_USERS.WORKKIND='门诊住院收费员')  GROUP BY T_OPERATOR.OPERATORNAME,T_OPERATOR.CODENO  UNION ALL  SELECT T_OPERATOR.OPERATORNAME AS 操作员,T_OPERATOR.CODENO AS 操作员代码,0 AS 预交款发票数,  0 AS 预交款总金额,0 AS 退预交款发票数,0 AS 退预交款金额,0 AS 计费笔数,0 AS 计费金额,COUNT(*) AS 退费笔数,SUM(MONEY) AS 退费金额,  0 AS 入院人次,0 AS 出院人次,0 AS 中途结转人数,0 AS 出院总费用  FROM H_LEAVEHOSCHARGE_DETAIL,T_OPERATOR,T_USERS  WHERE H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE > :STARTTIME  AND H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE <= :ENDTIME  AND CANCELMARK=2  AND H_LEAVEHOSCHARGE_DETAIL.OPERATORID=T_OPERATOR.OPERATORID  AND T_USERS.USERID=T_OPERATOR.USERID  AND (T_USERS.WORKKIND='住院收费员' OR T_USERS.WORKKIND='全院收费员' OR T_USERS.WORKKIND='门诊住院收费员')  GROUP BY T_OPERATOR.OPERATORNAME,T_OPERATOR.CODENO  UNION ALL  SELECT T_OPERATOR.OPERATORNAME AS 操作员,T_OPERATOR.CODENO AS 操作员代码,  0 AS 预交款发票数,0 AS 预交款总金额,0 AS 退预交款发票数,0 AS 退预交款金额,0 AS 计费笔数,0 AS 计费金额,0 AS 退费笔数,0 AS 退费金额,  COUNT(DISTINCT INHOSID) AS 入院人次,0 AS 出院人次,0 AS 中途结转人数,0 AS 出院总费用  FROM H_INHOS_RECORD,T_OPERATOR  WHERE H_INHOS_RECORD.OPERATORID = T_OPERATOR.OPERATORID  AND TRANSACTDATE > :STARTTIME AND TRANSACTDATE <= :ENDTIME AND H_INHOS_RECORD.INHOSID NOT LIKE '%+%' GROUP BY T_OPERATOR.OPERATORNAME,T_OPERATOR.CODENO  UNION ALL  SELECT T_OPERATOR.OPERATORNAME AS 操作员,T_OPERATOR.CODENO AS 操作员代码,  0 AS 预交款发票数,0 AS 预交款总金额,0 AS 退预交款发票数,0 AS 退预交款金额,0 AS 计费笔数,0 AS 计费金额,0 AS 退费笔数,0 AS 退费金额,  COUNT(DISTINCT INHOSID) AS 入院人次,0 AS 出院人次,0 AS 中途结转人数,0 AS 出院总费用  FROM H_LEAVEHOS_RECORD,T_OPERATOR  WHERE H_LEAVEHOS_RECORD.ENTERHOSOPERATORID = T_OPERATOR.OPERATORID  AND ENTERHOSTRANSACTDATE > :STARTTIME AND ENTERHOSTRANSACTDATE <= :ENDTIME AND H_LEAVEHOS_RECORD.INHOSID NOT LIKE 'd%'  AND H_LEAVEHOS_RECORD.INHOSID NOT LIKE '%+%'  GROUP BY T_OPERATOR.OPERATORNAME,T_OPERATOR.CODENO  UNION ALL  SELECT T_OPERATOR.OPERATORNAME AS 操作员,T_OPERATOR.CODENO AS 操作员代码,  0 AS 预交款发票数,0 AS 预交款总金额,0 AS 退预交款发票数,0 AS 退预交款金额,0 AS 计费笔数,0 AS 计费金额,0 AS 退费笔数,0 AS 退费金额,  0 AS 入院人次,COUNT(INHOSID) AS 出院人次,0 AS 中途结转人数,SUM(TOTALCONSUMEMONEY) AS 出院总费用  FROM H_LEAVEHOS_RECORD,T_OPERATOR  WHERE H_LEAVEHOS_RECORD.LEAVEHOSOPERATORID = T_OPERATOR.OPERATORID  AND LEAVEHOSTRANSACTDATE > :STARTTIME  AND LEAVEHOSTRANSACTDATE <= :ENDTIME  AND H_LEAVEHOS_RECORD.INHOSID NOT LIKE 'd%'  AND H_LEAVEHOS_RECORD.INHOSID NOT LIKE '%+%'  AND (H_LEAVEHOS_RECORD.MARK <> '中途结转' or H_LEAVEHOS_RECORD.MARK is null)  GROUP BY T_OPERATOR.OPERATORNAME,T_OPERATOR.CODENO  UNION ALL  SELECT T_OPERATOR.OPERATORNAME AS 操作员,T_OPERATOR.CODENO AS 操作员代码,  0 AS 预交款发票数,0 AS 预交款总金额,0 AS 退预交款发票数,0 AS 退预交款金额,0 AS 计费笔数,0 AS 计费金额,0 AS 退费笔数,0 AS 退费金额,  0 AS 入院人次,0 AS 出院人次,COUNT(INHOSID) AS 中途结转人数 ,SUM(TOTALCONSUMEMONEY) AS 出院总费用  FROM H_LEAVEHOS_RECORD,T_OPERATOR  WHERE H_LEAVEHOS_RECORD.LEAVEHOSOPERATORID = T_OPERATOR.OPERATORID  AND LEAVEHOSTRANSACTDATE > :STARTTIME  AND LEAVEHOSTRANSACTDATE <= :ENDTIME  AND H_LEAVEHOS_RECORD.INHOSID NOT LIKE 'd%'  AND H_LEAVEHOS_RECORD.INHOSID NOT LIKE '%+%'  AND H_LEAVEHOS_RECORD.MARK = '中途结转'  GROUP BY T_OPERATOR.OPERATORNAME,T_OPERATOR.CODENO  ) T GROUP BY 操作员,操作员代码 ";

                
                // Each placeholder is bound once although it appears in every branch of the union.
                param.Add(":STARTTIME", StartTime);
                param.Add(":ENDTIME", EndTime);
                data.ExecuteDataset(sqlstr, param, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        /// <summary>
        /// 出院病人基本信息查询（没有出院病人不存在信息）
        /// </summary>
        public DataSet FindOutHosPatientInfoByInHosID(string inHosID)
        {
            try
            {
                string strsql = string.Empty;
                // A union of discharged visits with and without a cautioner: the first half joins
                // T_USERS for the name, the second returns ''. Two MARK values are excluded. The
                // INHOSID filter applies outside the union, newest INHOSTIMES first.
                strsql = @" SELECT * FROM  (SELECT H_LEAVEHOS_RECORD.*,CHARGEKIND AS FEETYPE,T_OFFICE.LIMITFUND,T_OFFICE.OFFICE AS INHOSOFFICE,  USERNAME AS CAUTIONER,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.MARRIAGESTATUS,  T_PATIENT_INFO.NATION,T_PATIENT_INFO.EMPLOYMENT,T_PATIENT_INFO.HOMEPLACE,T_PATIENT_INFO.MEDICARESAFETYID,  T_PATIENT_INFO.IDENTITYCARD,S_CHARGE_KIND.ISNOTMEDINSURANCE  FROM H_LEAVEHOS_RECORD,T_PATIENT_INFO,T_OFFICE,S_CHARGE_KIND,T_USERS  WHERE T_OFFICE.OFFICEID = INHOSOFFICEID  AND T_USERS.USERID = CAUTIONERID  AND S_CHARGE_KIND.CHARGEKINDID = FEETYPEID  AND H_LEAVEHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID  AND CAUTIONERID <> ''  AND CAUTIONERID IS NOT NULL  AND H_LEAVEHOS_RECORD.MARK <> '删除住院' AND H_LEAVEHOS_RECORD.MARK <> '中途结转'  UNION ALL  SELECT H_LEAVEHOS_RECORD.*,CHARGEKIND AS FEETYPE,T_OFFICE.LIMITFUND,T_OFFICE.OFFICE AS INHOSOFFICE,'' AS CAUTIONER,  T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.MARRIAGESTATUS,T_PATIENT_INFO.NATION,  T_PATIENT_INFO.EMPLOYMENT,T_PATIENT_INFO.HOMEPLACE ,T_PATIENT_INFO.MEDICARESAFETYID,T_PATIENT_INFO.IDENTITYCARD,  S_CHARGE_KIND.ISNOTMEDINSURANCE  FROM H_LEAVEHOS_RECORD,T_PATIENT_INFO,T_OFFICE,S_CHARGE_KIND  WHERE T_OFFICE.OFFICEID = INHOSOFFICEID  AND (CAUTIONERID IS NULL OR CAUTIONERID = '')  AND S_CHARGE_KIND.CHARGEKINDID = FEETYPEID  AND H_LEAVEHOS_RECORD.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID  AND H_LEAVEHOS_RECORD.MARK <> '删除住院' AND H_LEAVEHOS_RECORD.MARK <> '中途结转'  ) A WHERE INHOSID=:INHOSID ORDER BY INHOSTIMES DESC ";

                DataSet ds = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add(":INHOSID", inHosID);
                // Returns the DataSet that ExecuteDataset hands back.
                return data.ExecuteDataset(strsql, param, ds);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #region 根据住院号查找操作员
        public DataSet FindLeaveHosOperatorID(string inHosID, string currentinhosmark)
        {
            try
            {
                // Whole record for one visit; the visit mark arrives as a string and is bound as a
                // string.
                string sql = "SELECT * FROM H_LEAVEHOS_RECORD WHERE INHOSID =:INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK";
                QueryParameterCollection prams = new QueryParameterCollection(1);
                prams.Add(":INHOSID", inHosID);
                prams.Add(":CURRENTINHOSMARK", currentinhosmark);
                EntityData.His.Inpatient.LeaveHosRecordData entityData = new EntityData.His.Inpatient.LeaveHosRecordData();
                data.ExecuteDataset(sql, prams, entityData, "H_LEAVEHOS_RECORD");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 医生账务统计表
        public DataSet GetInHosPatientInfoByIsAllOffice(string chargeDoctorID, string officeID, bool isAllOffice, string timeColumn)
        {
            try
            {
                DataSet ds = new DataSet();
                string strSql = string.Empty;
                QueryParameterCollection param = new QueryParameterCollection();
                // isAllOffice true filters by the given office and false by the charge doctor. ~@~
                // is a marker that is later replaced by a NOT NULL test on the caller's time
                // column.
                if (isAllOffice)
                {
                    strSql = "SELECT * FROM H_LEAVEHOS_RECORD WHERE INHOSOFFICEID = @INHOSOFFICEID ~@~";
                    param.Add("@INHOSOFFICEID", officeID);
                }
                else
                {
                    strSql = "SELECT * FROM H_LEAVEHOS_RECORD WHERE CHARGEDOCTORID = @CHARGEDOCTORID ~@~";
                    param.Add("@CHARGEDOCTORID", chargeDoctorID);
                }
                DataSet columnData = new DataSet();
                // Schema-only query: 1=0 returns no rows, so only the table's column names are
                // learned.
                data.ExecuteDataset("SELECT * FROM H_LEAVEHOS_RECORD WHERE 1=0", columnData, "H_LEAVEHOS_RECORD");
                DataColumnCollection leaveHosColumns = columnData.Tables["H_LEAVEHOS_RECORD"].Columns;
                string columnName = timeColumn == null ? string.Empty : timeColumn.Trim();
                // Rejects a blank or unknown column name before any text reaches the SQL;
                // surrounding spaces are trimmed first.
                if (columnName.Length == 0 || !leaveHosColumns.Contains(columnName))
                {
                    // Raised inside the try, so callers see it as the inner exception of a
                    // LogonException.
                    throw new ArgumentException("无效的时间列: " + timeColumn, "timeColumn");
                }
                // Splices in the column name as stored in the schema, so timeColumn " LEAVEHOSDATE
                // " becomes AND LEAVEHOSDATE IS NOT NULL.
                strSql = strSql.Replace("~@~", "AND " + leaveHosColumns[columnName].ColumnName + " IS NOT NULL");
                return data.ExecuteDataset(strSql, param, ds);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        #region 根据住院号和出院次数查询病人记录信息
        /// <summary>
        /// 根据住院ID和出院次数查询病人记录信息
        /// </summary>
        /// <param name="strinhosid">住院号</param>
        /// <param name="inhostimes">出院次数</param>
        public DataSet FindByInHosTimes(string strinhosid, int inhostimes)
        {
            try
            {
                string sql = string.Empty;
                QueryParameterCollection prams = new QueryParameterCollection();
                // Same visit rules as FindByInHosID(string, int), but the visit is picked by
                // INHOSTIMES instead of CURRENTINHOSMARK.
                sql = "SELECT * FROM H_LEAVEHOS_RECORD A, T_PATIENT_INFO B ,H_BALANCE_RECORD C,S_CHARGE_KIND WHERE A.INHOSID =:INHOSID and INHOSTIMES = :INHOSTIMES AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSID=C.INHOSID AND A.CURRENTINHOSMARK=C.CURRENTINHOSMARK AND (OPERATETYPE=3 OR (OPERATETYPE = 1 and MIDACCOUNTMARK = 1)) and A.FEETYPEID=S_CHARGE_KIND.CHARGEKINDID ORDER BY A.CURRENTINHOSMARK DESC";
                prams.Add(":INHOSID", strinhosid);
                prams.Add(":INHOSTIMES", inhostimes);
                EntityData.His.Inpatient.LeaveHosRecordData entityData = new EntityData.His.Inpatient.LeaveHosRecordData();
                data.ExecuteDataset(sql, prams, entityData, "H_LEAVEHOS_RECORD");
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        #region 根据住院号查询出院次数
        /// <summary>
        /// 根据住院ID查询出院次数
        /// </summary>
        /// <param name="strinhosid">住院号</param>
        public DataSet FindByInHosTimes(string strinhosid)
        {
            try
            {
                string sql = string.Empty;
                QueryParameterCollection prams = new QueryParameterCollection();
                // Distinct INHOSTIMES values of the patient's discharged or mid-account visits
                // under the same join rules, returned unsorted.
                sql = "SELECT distinct INHOSTIMES FROM H_LEAVEHOS_RECORD A, T_PATIENT_INFO B ,H_BALANCE_RECORD C,S_CHARGE_KIND WHERE A.INHOSID =:INHOSID AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSID=C.INHOSID AND A.CURRENTINHOSMARK=C.CURRENTINHOSMARK AND (OPERATETYPE=3 OR (OPERATETYPE = 1 and MIDACCOUNTMARK = 1)) and A.FEETYPEID=S_CHARGE_KIND.CHARGEKINDID";
                prams.Add(":INHOSID", strinhosid);
                DataSet entityData =  new DataSet();
                data.ExecuteDataset(sql, prams, entityData, "H_LEAVEHOS_RECORD"); 
                return entityData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 查询病人出院结转转入的科室
        /// <summary>
        /// 查询病人出院结转转入的科室
        /// </summary>
        public DataSet FindLevelOfficeByInHosIdAndTimes(string inhosId, int inHosTimes)
        {
            try
            {
                string sql = string.Empty;
                QueryParameterCollection prams = new QueryParameterCollection();
                // Office id and name for the given visit count, skipping rows that carry the
                // mid-account MARK value.
                sql = @"SELECT A.INHOSOFFICEID AS INHOSOFFICEID,B.OFFICE AS INHOSOFFICE FROM H_LEAVEHOS_RECORD A, T_OFFICE B  WHERE A.INHOSOFFICEID=B.OFFICEID and mark<>'中途结转'  AND  A.INHOSID =:INHOSID and A.INHOSTIMES = :INHOSTIMES ";
                prams.Add(":INHOSID", inhosId);
                prams.Add(":INHOSTIMES", inHosTimes);
                DataSet entityData = new DataSet();
                data.ExecuteDataset(sql, prams, entityData, "H_LEAVEHOS_RECORD");
                return entityData;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        #region 获取最小日期（责任科室管理模块用）
        /// <summary>
        /// 获取最小日期（用于创建工作量统计表中的最小日期）
        /// </summary>
        public DataSet GetMinOpertorDate(string OpertorID)
        {
            string sql = string.Empty;
            QueryParameterCollection prams = new QueryParameterCollection();
            // Earliest operation time of the operator across discharges, deposits and handled
            // deposits. The ORDER BY applies to the whole union and FETCH FIRST keeps one row.
            // There is no try block, so errors reach the caller unwrapped.
            string sqlmin = @"  SELECT  a.LEAVEHOSTRANSACTDATE as   OPERATEDATE   FROM  H_LEAVEHOS_RECORD  a  where a.LEAVEHOSOPERATORID = :OPERTORID  union all  SELECT a.OPERATEDATE   FROM  H_ADVANCE_RECORD  a where  a.OPERATORID =:OPERTORID   union all    SELECt a.OPERATEDATE   FROM  h_deal_advance  a where a.OPERATORID =:OPERTORID order by  OPERATEDATE  FETCH FIRST  1 ROWS ONLY";
            prams.Add(":OPERTORID", OpertorID);
            DataSet ds = new DataSet();
            data.ExecuteDataset(sqlmin,prams,ds);
            return ds;
        }
        #endregion
        #endregion
    }
}
