/*
 * Stores and looks up medicare admission and discharge audit records in T_MEDICARE_INOUTAUDITING,
 * and builds reports over the billing, invoice and advance-payment tables linked to them. Every
 * method turns its arguments into parameterized SQL and passes it to the IDataAccess held in data,
 * the only state the class keeps, so an instance needs the constructor that sets it. Records are
 * found either by stay (INHOSID with INHOSNUMBER) or by REGISTERID. The UpdateByRegisterID
 * overloads and OutAuditingReturn move STATUSFLAG between its values. Most methods catch any
 * failure and rethrow it as LogonException, keeping the original as the inner exception.
 */
using System;
using System.Data;
using System.Collections;

using Sylatro.Data;
using Sylatro.Framework;
using EntityData.His.Medicare;
using Sylatro.ExceptionManagement;
using Sylatro.Framework.Common;

using System.Data.SqlClient;

namespace EntityDAO.His.Medicare
{
    /// <summary>
    /// MedicareInOutAuditingDAO 医保门诊申请实体对象接口实现
    /// </summary>
    public class MedicareInOutAuditingDAO : IEntityDAO
    {
        /// <summary>
        /// 数据访问接口
        /// </summary>
        private IDataAccess data;
        
        /// <summary>
        /// 缺省构造
        /// </summary>
        public MedicareInOutAuditingDAO()
        {
        }

        /// <summary>
        /// 构造函数，传入IDataAccess 对象。
        /// </summary>
        /// <param name="data">IDataAccess类型数据访问对象</param>
        public MedicareInOutAuditingDAO(IDataAccess data)
        {
            // No method checks data for null. With the parameterless constructor, every call fails
            // at its first data access: methods with a catch block report that as LogonException,
            // and the others let the NullReferenceException through.
            this.data = data;
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="entityData">含有数据的数据集对象</param>
        /// <returns>无返回值</returns>
        public void insertEntity(DataSet entityData)
        {
            // A DataSet without a table named T_MEDICARE_INOUTAUDITING makes the Tables lookup
            // return null, so the Rows access throws. The catch below turns that into
            // LogonException like a database error.
            try
            {
                // One SqlStruct serves every row. Its text and parameter map are set once before
                // the loop and stay the same for each execution.
                SqlStruct sqlstr = new SqlStruct();
                // The column list and the values list follow the same order. Adding a column means
                // editing this text, the ParamFields array below, and the identical pair in the
                // Added branch of updateEntity, or the two insert paths will write different
                // columns.
                sqlstr.SqlString = "INSERT INTO T_MEDICARE_INOUTAUDITING (INHOSID,INHOSNUMBER,REBATEID,PERSONTYPEID,INHOSDIAGNOSE,MAXARREARAGE,MEDICAREPAYMENT,OUTAUDITINGPERSONID,OUTAUDITINGTIME,INAUDITINGCONCEIT,INAUDITINGPERSONID,INAUDITINGTIME,OUTHOSDIAGNOSE,HEALCOMPLEXION,MEDICARETOTAL,DIAGNOSEID,MEDICAREINHOSNUMBER,WORKUNITTYPE,RETIRE,BASICMONEY,INHOSTYPE,MEDICPAY,OFFICIAL,TOTALASSISTANCE,REGISTERID,DIAGNOSECARDID,INHOSOFFICEID,INHOSDATE,REGISTERDATE,SINGLEDISEASEID,SINGLELIMITMONEY,SINGLEREMINDMONEY,FEETYPEID,STATUSFLAG,C_HOUSEHOLDCARDNUM,C_COMMUNITYNUM,C_COMMUNITYNAME,C_TIMEJOINMEDICARE,R_TREATMENT,R_RELATIVETEL,INDUSTRIALINJURY,WORKUNITID) values (@INHOSID,@INHOSNUMBER,@REBATEID,@PERSONTYPEID,@INHOSDIAGNOSE,@MAXARREARAGE,@MEDICAREPAYMENT,@OUTAUDITINGPERSONID,@OUTAUDITINGTIME,@INAUDITINGCONCEIT,@INAUDITINGPERSONID,@INAUDITINGTIME,@OUTHOSDIAGNOSE,@HEALCOMPLEXION,@MEDICARETOTAL,@DIAGNOSEID,@MEDICAREINHOSNUMBER,@WORKUNITTYPE,@RETIRE,@BASICMONEY,@INHOSTYPE,@MEDICPAY,@OFFICIAL,@TOTALASSISTANCE,@REGISTERID,@DIAGNOSECARDID,@INHOSOFFICEID,@INHOSDATE,@REGISTERDATE,@SINGLEDISEASEID,@SINGLELIMITMONEY,@SINGLEREMINDMONEY,@FEETYPEID,@STATUSFLAG,@C_HOUSEHOLDCARDNUM,@C_COMMUNITYNUM,@C_COMMUNITYNAME,@C_TIMEJOINMEDICARE,@R_TREATMENT,@R_RELATIVETEL,@INDUSTRIALINJURY,@WORKUNITID)";
                // Each ParamField pairs a placeholder in the SQL with a column name of the DataRow
                // handed to ExecuteNonQuery. The table in entityData is therefore expected to hold
                // a column for every name listed here.
                sqlstr.ParamFields = new ParamField[] { new ParamField("@INHOSID","INHOSID"),new ParamField("@INHOSNUMBER","INHOSNUMBER"),new ParamField("@REBATEID","REBATEID"),new ParamField("@PERSONTYPEID","PERSONTYPEID"),new ParamField("@INHOSDIAGNOSE","INHOSDIAGNOSE"),new ParamField("@MAXARREARAGE","MAXARREARAGE"),new ParamField("@MEDICAREPAYMENT","MEDICAREPAYMENT"),new ParamField("@OUTAUDITINGPERSONID","OUTAUDITINGPERSONID"),new ParamField("@OUTAUDITINGTIME","OUTAUDITINGTIME"),new ParamField("@INAUDITINGCONCEIT","INAUDITINGCONCEIT"),new ParamField("@INAUDITINGPERSONID","INAUDITINGPERSONID"),new ParamField("@INAUDITINGTIME","INAUDITINGTIME"),new ParamField("@OUTHOSDIAGNOSE","OUTHOSDIAGNOSE"),new ParamField("@HEALCOMPLEXION","HEALCOMPLEXION"),new ParamField("@MEDICARETOTAL","MEDICARETOTAL"),new ParamField("@DIAGNOSEID","DIAGNOSEID"),new ParamField("@MEDICAREINHOSNUMBER","MEDICAREINHOSNUMBER"),new ParamField("@WORKUNITTYPE","WORKUNITTYPE"),new ParamField("@RETIRE","RETIRE"),new ParamField("@BASICMONEY","BASICMONEY"),new ParamField("@INHOSTYPE","INHOSTYPE"),new ParamField("@MEDICPAY","MEDICPAY"),new ParamField("@OFFICIAL","OFFICIAL"),new ParamField("@TOTALASSISTANCE","TOTALASSISTANCE"),new ParamField("@REGISTERID","REGISTERID"),new ParamField("@DIAGNOSECARDID","DIAGNOSECARDID"),new ParamField("@INHOSOFFICEID","INHOSOFFICEID"),new ParamField("@INHOSDATE","INHOSDATE"),new ParamField("@REGISTERDATE","REGISTERDATE"),new ParamField("@SINGLEDISEASEID","SINGLEDISEASEID"),new ParamField("@SINGLELIMITMONEY","SINGLELIMITMONEY"),new ParamField("@SINGLEREMINDMONEY","SINGLEREMINDMONEY"),new ParamField("@FEETYPEID","FEETYPEID"),new ParamField("@STATUSFLAG","STATUSFLAG"),new ParamField("@C_HOUSEHOLDCARDNUM","C_HOUSEHOLDCARDNUM"),new ParamField("@C_COMMUNITYNUM","C_COMMUNITYNUM"),new ParamField("@C_COMMUNITYNAME","C_COMMUNITYNAME"),new ParamField("@C_TIMEJOINMEDICARE","C_TIMEJOINMEDICARE"),new ParamField("@R_TREATMENT","R_TREATMENT"),new ParamField("@R_RELATIVETEL","R_RELATIVETEL"),new ParamField("@INDUSTRIALINJURY","INDUSTRIALINJURY"),new ParamField("@WORKUNITID","WORKUNITID")};
                
            
                // Each row runs as its own statement. If a later row fails, the rows before it
                // stay inserted unless the IDataAccess object has a transaction open.
                foreach( DataRow dr in entityData.Tables["T_MEDICARE_INOUTAUDITING"].Rows )
                {
                    // RowState is not looked at, so every row in the table is inserted, whatever
                    // its state. An empty table runs no SQL and the method returns normally.
                    data.ExecuteNonQuery(dr,sqlstr);
                }
            

            }
            catch(Exception ex)
            {
                // Only the message and the inner exception carry the cause. Callers that need the
                // database error must read InnerException.
                throw new LogonException(ex.Message,ex);
            }

        }
        
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entityData">含有数据的数据集对象</param>
        /// <returns>无返回值</returns>
        public void updateEntity(DataSet entityData)
        {
            // A missing table, a null DataSet and a database error all leave the method through
            // the catch below as LogonException, with the original as its inner exception.
            try
            {
                // The SqlStruct is shared across the loop. Each branch sets both SqlString and
                // ParamFields before it executes, so a Deleted row that follows a Modified row
                // does not run with the update's text or fields.
                SqlStruct sqlstr = new SqlStruct();

                // GetChanges returns only Added, Deleted and Modified rows, so unchanged rows send
                // no SQL. When nothing has changed it returns null, and the next member access
                // throws; that exception is wrapped like any other failure.
                foreach( DataRow dr in entityData.GetChanges().Tables["T_MEDICARE_INOUTAUDITING"].Rows )
                {
                    // GetChanges builds a separate DataSet that holds copies of the Added, Deleted
                    // and Modified rows. State changes made on dr in this loop land on those
                    // copies, not on the rows of entityData, and this method never calls
                    // AcceptChanges.
                    switch(dr.RowState)
                    {
                    // An Added row goes through the same insert text and parameter map as
                    // insertEntity, so an inserted row is written the same way by either method.
                    case DataRowState.Added:
                        sqlstr.SqlString = "INSERT INTO T_MEDICARE_INOUTAUDITING (INHOSID,INHOSNUMBER,REBATEID,PERSONTYPEID,INHOSDIAGNOSE,MAXARREARAGE,MEDICAREPAYMENT,OUTAUDITINGPERSONID,OUTAUDITINGTIME,INAUDITINGCONCEIT,INAUDITINGPERSONID,INAUDITINGTIME,OUTHOSDIAGNOSE,HEALCOMPLEXION,MEDICARETOTAL,DIAGNOSEID,MEDICAREINHOSNUMBER,WORKUNITTYPE,RETIRE,BASICMONEY,INHOSTYPE,MEDICPAY,OFFICIAL,TOTALASSISTANCE,REGISTERID,DIAGNOSECARDID,INHOSOFFICEID,INHOSDATE,REGISTERDATE,SINGLEDISEASEID,SINGLELIMITMONEY,SINGLEREMINDMONEY,FEETYPEID,STATUSFLAG,C_HOUSEHOLDCARDNUM,C_COMMUNITYNUM,C_COMMUNITYNAME,C_TIMEJOINMEDICARE,R_TREATMENT,R_RELATIVETEL,INDUSTRIALINJURY,WORKUNITID) values (@INHOSID,@INHOSNUMBER,@REBATEID,@PERSONTYPEID,@INHOSDIAGNOSE,@MAXARREARAGE,@MEDICAREPAYMENT,@OUTAUDITINGPERSONID,@OUTAUDITINGTIME,@INAUDITINGCONCEIT,@INAUDITINGPERSONID,@INAUDITINGTIME,@OUTHOSDIAGNOSE,@HEALCOMPLEXION,@MEDICARETOTAL,@DIAGNOSEID,@MEDICAREINHOSNUMBER,@WORKUNITTYPE,@RETIRE,@BASICMONEY,@INHOSTYPE,@MEDICPAY,@OFFICIAL,@TOTALASSISTANCE,@REGISTERID,@DIAGNOSECARDID,@INHOSOFFICEID,@INHOSDATE,@REGISTERDATE,@SINGLEDISEASEID,@SINGLELIMITMONEY,@SINGLEREMINDMONEY,@FEETYPEID,@STATUSFLAG,@C_HOUSEHOLDCARDNUM,@C_COMMUNITYNUM,@C_COMMUNITYNAME,@C_TIMEJOINMEDICARE,@R_TREATMENT,@R_RELATIVETEL,@INDUSTRIALINJURY,@WORKUNITID)";
                        sqlstr.ParamFields = new ParamField[] { new ParamField("@INHOSID","INHOSID"),new ParamField("@INHOSNUMBER","INHOSNUMBER"),new ParamField("@REBATEID","REBATEID"),new ParamField("@PERSONTYPEID","PERSONTYPEID"),new ParamField("@INHOSDIAGNOSE","INHOSDIAGNOSE"),new ParamField("@MAXARREARAGE","MAXARREARAGE"),new ParamField("@MEDICAREPAYMENT","MEDICAREPAYMENT"),new ParamField("@OUTAUDITINGPERSONID","OUTAUDITINGPERSONID"),new ParamField("@OUTAUDITINGTIME","OUTAUDITINGTIME"),new ParamField("@INAUDITINGCONCEIT","INAUDITINGCONCEIT"),new ParamField("@INAUDITINGPERSONID","INAUDITINGPERSONID"),new ParamField("@INAUDITINGTIME","INAUDITINGTIME"),new ParamField("@OUTHOSDIAGNOSE","OUTHOSDIAGNOSE"),new ParamField("@HEALCOMPLEXION","HEALCOMPLEXION"),new ParamField("@MEDICARETOTAL","MEDICARETOTAL"),new ParamField("@DIAGNOSEID","DIAGNOSEID"),new ParamField("@MEDICAREINHOSNUMBER","MEDICAREINHOSNUMBER"),new ParamField("@WORKUNITTYPE","WORKUNITTYPE"),new ParamField("@RETIRE","RETIRE"),new ParamField("@BASICMONEY","BASICMONEY"),new ParamField("@INHOSTYPE","INHOSTYPE"),new ParamField("@MEDICPAY","MEDICPAY"),new ParamField("@OFFICIAL","OFFICIAL"),new ParamField("@TOTALASSISTANCE","TOTALASSISTANCE"),new ParamField("@REGISTERID","REGISTERID"),new ParamField("@DIAGNOSECARDID","DIAGNOSECARDID"),new ParamField("@INHOSOFFICEID","INHOSOFFICEID"),new ParamField("@INHOSDATE","INHOSDATE"),new ParamField("@REGISTERDATE","REGISTERDATE"),new ParamField("@SINGLEDISEASEID","SINGLEDISEASEID"),new ParamField("@SINGLELIMITMONEY","SINGLELIMITMONEY"),new ParamField("@SINGLEREMINDMONEY","SINGLEREMINDMONEY"),new ParamField("@FEETYPEID","FEETYPEID"),new ParamField("@STATUSFLAG","STATUSFLAG"),new ParamField("@C_HOUSEHOLDCARDNUM","C_HOUSEHOLDCARDNUM"),new ParamField("@C_COMMUNITYNUM","C_COMMUNITYNUM"),new ParamField("@C_COMMUNITYNAME","C_COMMUNITYNAME"),new ParamField("@C_TIMEJOINMEDICARE","C_TIMEJOINMEDICARE"),new ParamField("@R_TREATMENT","R_TREATMENT"),new ParamField("@R_RELATIVETEL","R_RELATIVETEL"),new ParamField("@INDUSTRIALINJURY","INDUSTRIALINJURY"),new ParamField("@WORKUNITID","WORKUNITID")};
                        // The insert runs once per Added row in the copied table. A failure part
                        // way stops the loop and leaves earlier statements to whatever transaction
                        // the data object holds.
                        data.ExecuteNonQuery(dr,sqlstr);
                        break;
                    case DataRowState.Deleted:
                        // Deletes here match on REGISTERID, while deleteEntity matches on INHOSID
                        // plus INHOSNUMBER. The two methods can remove different sets of rows for
                        // the same record.
                        sqlstr.SqlString = "DELETE T_MEDICARE_INOUTAUDITING WHERE REGISTERID = @REGISTERID";
                        // Only REGISTERID is bound for the delete. No other column of the deleted
                        // row is read.
                        sqlstr.ParamFields = new ParamField[] { new ParamField("@REGISTERID","REGISTERID")};
                        // A row in the Deleted state throws when its current values are read, so
                        // its changes are rejected first to restore the values and let the
                        // parameter binding read REGISTERID. The row then counts as unchanged in
                        // the caller's DataSet.
                        dr.RejectChanges();
                        // The delete runs after RejectChanges, on the restored copy of the row.
                        data.ExecuteNonQuery(dr,sqlstr);
                        break;
                    case DataRowState.Modified:
                        // The update matches on REGISTERID and also writes INHOSID and
                        // INHOSNUMBER, so a row's stay keys can change while its registration id
                        // stays fixed.
                        sqlstr.SqlString = "UPDATE T_MEDICARE_INOUTAUDITING SET REBATEID=@REBATEID,PERSONTYPEID=@PERSONTYPEID,INHOSDIAGNOSE=@INHOSDIAGNOSE,MAXARREARAGE=@MAXARREARAGE,MEDICAREPAYMENT=@MEDICAREPAYMENT,OUTAUDITINGPERSONID=@OUTAUDITINGPERSONID,OUTAUDITINGTIME=@OUTAUDITINGTIME,INAUDITINGCONCEIT=@INAUDITINGCONCEIT,INAUDITINGPERSONID=@INAUDITINGPERSONID,INAUDITINGTIME=@INAUDITINGTIME,OUTHOSDIAGNOSE=@OUTHOSDIAGNOSE,HEALCOMPLEXION=@HEALCOMPLEXION,MEDICARETOTAL=@MEDICARETOTAL,DIAGNOSEID=@DIAGNOSEID,MEDICAREINHOSNUMBER=@MEDICAREINHOSNUMBER,WORKUNITTYPE=@WORKUNITTYPE,RETIRE=@RETIRE,INHOSNUMBER=@INHOSNUMBER,BASICMONEY=@BASICMONEY,INHOSTYPE=@INHOSTYPE,MEDICPAY=@MEDICPAY,OFFICIAL=@OFFICIAL,TOTALASSISTANCE=@TOTALASSISTANCE,DIAGNOSECARDID=@DIAGNOSECARDID,INHOSOFFICEID=@INHOSOFFICEID,INHOSDATE=@INHOSDATE,REGISTERDATE=@REGISTERDATE,SINGLEDISEASEID=@SINGLEDISEASEID,SINGLELIMITMONEY=@SINGLELIMITMONEY,SINGLEREMINDMONEY=@SINGLEREMINDMONEY,FEETYPEID=@FEETYPEID,STATUSFLAG=@STATUSFLAG,C_HOUSEHOLDCARDNUM=@C_HOUSEHOLDCARDNUM,C_COMMUNITYNUM=@C_COMMUNITYNUM,C_COMMUNITYNAME=@C_COMMUNITYNAME,C_TIMEJOINMEDICARE=@C_TIMEJOINMEDICARE,R_TREATMENT=@R_TREATMENT,R_RELATIVETEL=@R_RELATIVETEL,INDUSTRIALINJURY=@INDUSTRIALINJURY,WORKUNITID=@WORKUNITID WHERE REGISTERID=@REGISTERID";
                        // The map binds INHOSID and INHOSNUMBER, but the SET list above names only
                        // INHOSNUMBER of the two, so INHOSID in the database keeps its stored
                        // value. REGISTERID is used only in the WHERE clause.
                        sqlstr.ParamFields = new ParamField[] { new ParamField("@REBATEID","REBATEID"),new ParamField("@PERSONTYPEID","PERSONTYPEID"),new ParamField("@INHOSDIAGNOSE","INHOSDIAGNOSE"),new ParamField("@MAXARREARAGE","MAXARREARAGE"),new ParamField("@MEDICAREPAYMENT","MEDICAREPAYMENT"),new ParamField("@OUTAUDITINGPERSONID","OUTAUDITINGPERSONID"),new ParamField("@OUTAUDITINGTIME","OUTAUDITINGTIME"),new ParamField("@INAUDITINGCONCEIT","INAUDITINGCONCEIT"),new ParamField("@INAUDITINGPERSONID","INAUDITINGPERSONID"),new ParamField("@INAUDITINGTIME","INAUDITINGTIME"),new ParamField("@OUTHOSDIAGNOSE","OUTHOSDIAGNOSE"),new ParamField("@HEALCOMPLEXION","HEALCOMPLEXION"),new ParamField("@MEDICARETOTAL","MEDICARETOTAL"),new ParamField("@DIAGNOSEID","DIAGNOSEID"),new ParamField("@INHOSID","INHOSID"),new ParamField("@INHOSNUMBER","INHOSNUMBER"),new ParamField("@MEDICAREINHOSNUMBER","MEDICAREINHOSNUMBER"),new ParamField("@WORKUNITTYPE","WORKUNITTYPE"),new ParamField("@RETIRE","RETIRE"),new ParamField("@BASICMONEY","BASICMONEY"),new ParamField("@INHOSTYPE","INHOSTYPE"),new ParamField("@MEDICPAY","MEDICPAY"),new ParamField("@OFFICIAL","OFFICIAL"),new ParamField("@TOTALASSISTANCE","TOTALASSISTANCE"),new ParamField("@REGISTERID","REGISTERID"),new ParamField("@DIAGNOSECARDID","DIAGNOSECARDID"),new ParamField("@INHOSOFFICEID","INHOSOFFICEID"),new ParamField("@INHOSDATE","INHOSDATE"),new ParamField("@REGISTERDATE","REGISTERDATE"),new ParamField("@SINGLEDISEASEID","SINGLEDISEASEID"),new ParamField("@SINGLELIMITMONEY","SINGLELIMITMONEY"),new ParamField("@SINGLEREMINDMONEY","SINGLEREMINDMONEY"),new ParamField("@FEETYPEID","FEETYPEID"),new ParamField("@STATUSFLAG","STATUSFLAG"),new ParamField("@C_HOUSEHOLDCARDNUM","C_HOUSEHOLDCARDNUM"),new ParamField("@C_COMMUNITYNUM","C_COMMUNITYNUM"),new ParamField("@C_COMMUNITYNAME","C_COMMUNITYNAME"),new ParamField("@C_TIMEJOINMEDICARE","C_TIMEJOINMEDICARE"),new ParamField("@R_TREATMENT","R_TREATMENT"),new ParamField("@R_RELATIVETEL","R_RELATIVETEL"),new ParamField("@INDUSTRIALINJURY","INDUSTRIALINJURY"),new ParamField("@WORKUNITID","WORKUNITID")};
                        // When REGISTERID matches no stored row, the update changes nothing, and
                        // the count is not checked here, so no error is raised.
                        data.ExecuteNonQuery(dr,sqlstr);
                        break;
                    }
                }

            }
            catch(Exception ex)
            {
                // Every branch shares this handler, so a failure on any row ends the whole call.
                throw new LogonException(ex.Message,ex);
            }

        }
        
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entityData">含有数据的数据集对象</param>
        /// <returns>无返回值</returns>
        public void deleteEntity(DataSet entityData)
        {
            // Failures are wrapped in LogonException in the same way as in insertEntity.
            try
            {
                // The text and the two-field map are set once and reused for every row in the
                // loop.
                SqlStruct sqlstr = new SqlStruct();
                // Every row in the table must carry both INHOSID and INHOSNUMBER. All audit rows
                // matching that pair are removed, whatever their REGISTERID.
                sqlstr.SqlString = "DELETE T_MEDICARE_INOUTAUDITING WHERE INHOSID=@INHOSID AND INHOSNUMBER=@INHOSNUMBER";
                // Only the stay pair is read from each row. REGISTERID and every other column are
                // ignored by this delete.
                sqlstr.ParamFields = new ParamField[] { new ParamField("@INHOSID","INHOSID"),new ParamField("@INHOSNUMBER","INHOSNUMBER")};
            
                // RowState is not checked, so unchanged rows in the table are deleted too. A table
                // with no rows runs no SQL.
                foreach( DataRow dr in entityData.Tables["T_MEDICARE_INOUTAUDITING"].Rows )
                {
                    // Two rows with the same INHOSID and INHOSNUMBER run the same delete twice.
                    // The second run matches nothing and is not an error.
                    data.ExecuteNonQuery(dr,sqlstr);
                }
            
            }
            catch(Exception ex)
            {
                // The original exception is kept as the inner exception.
                throw new LogonException(ex.Message,ex);
            }

        }
		
		
        /// <summary>
        /// 通过关键字返回一个DataSet
        /// </summary>
        /// <param name="strKeyValue">关键字数据</param>
        /// <returns>返回结果集</returns>
		public DataSet FindByPrimaryKey(object strKeyValue)
        {	
			// The catch at the end of the method wraps query failures and a null data field alike.
			try
            {
                // The empty start value is always replaced by the query below before use.
                string strSql = "";
                QueryParameterCollection QPC;
                // The typed DataSet is filled through its T_MEDICARE_INOUTAUDITING table name, so
                // the rows land in that table, not in a new one.
                MedicareInOutAuditingData entityData = new MedicareInOutAuditingData();
				
				// The same key value is bound to both INHOSID and INHOSNUMBER, so a row comes back
				// only when the two columns are equal to that one value.
				strSql = "SELECT T_MEDICARE_INOUTAUDITING.INHOSID,T_MEDICARE_INOUTAUDITING.INHOSNUMBER,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.BIRTHDAY,T_PATIENT_INFO.WORKUNIT,T_PATIENT_INFO.TELEPHONE,H_INHOS_RECORD.FEETYPEID,H_INHOS_RECORD.ENTERHOSOFFICEID,H_INHOS_RECORD.INHOSOFFICEID,H_INHOS_RECORD.ENTERHOSDIAGNOSEID,H_INHOS_RECORD.INHOSTIMES,T_MEDICARE_INOUTAUDITING.REBATEID,T_MEDICARE_INOUTAUDITING.PERSONTYPEID,T_MEDICARE_INOUTAUDITING.INHOSDIAGNOSE,T_MEDICARE_INOUTAUDITING.MAXARREARAGE,T_MEDICARE_INOUTAUDITING.MEDICAREPAYMENT,T_MEDICARE_INOUTAUDITING.OUTAUDITINGPERSONID,T_MEDICARE_INOUTAUDITING.OUTAUDITINGTIME,T_MEDICARE_INOUTAUDITING.INAUDITINGCONCEIT,T_MEDICARE_INOUTAUDITING.INAUDITINGPERSONID,T_MEDICARE_INOUTAUDITING.INAUDITINGTIME,T_MEDICARE_INOUTAUDITING.OUTHOSDIAGNOSE,T_MEDICARE_INOUTAUDITING.HEALCOMPLEXION,T_MEDICARE_INOUTAUDITING.MEDICARETOTAL,T_MEDICARE_INOUTAUDITING.DIAGNOSEID,T_MEDICARE_INOUTAUDITING.MEDICAREINHOSNUMBER,T_MEDICARE_INOUTAUDITING.WORKUNITTYPE,T_MEDICARE_INOUTAUDITING.TOTALASSISTANCE " +
						" from T_MEDICARE_INOUTAUDITING,H_INHOS_RECORD,T_PATIENT_INFO" +
						" WHERE T_MEDICARE_INOUTAUDITING.INHOSID=@INHOSID AND T_MEDICARE_INOUTAUDITING.INHOSNUMBER=@INHOSNUMBER" +
						" AND T_MEDICARE_INOUTAUDITING.INHOSID=H_INHOS_RECORD.INHOSID" +
						" AND T_MEDICARE_INOUTAUDITING.INHOSNUMBER=H_INHOS_RECORD.CURRENTINHOSMARK" +
                        " AND T_MEDICARE_INOUTAUDITING.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID";
                // Two parameters are declared because the query text uses both placeholders.
                QPC = new QueryParameterCollection(2);
                // For example, key 7 finds an audit row only if its INHOSID is 7 and its
                // INHOSNUMBER is also 7, and only while a matching stay exists in H_INHOS_RECORD.
                QPC.Add( "@INHOSID", strKeyValue );
                // The same object is bound a second time, under the stay-number placeholder.
                QPC.Add( "@INHOSNUMBER", strKeyValue );
                
                // All joins are inner joins. An audit row without a matching in-hospital record or
                // patient row is left out, and an empty table is returned rather than an error.
                data.ExecuteDataset(strSql, QPC, entityData, "T_MEDICARE_INOUTAUDITING" );
                return entityData;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        
        /// <summary>
        /// 通过关键字返回一个DataSet
        /// </summary>
        /// <param name="KeyValue">关键字数据</param>
        /// <returns>返回结果集</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {	
			// The catch at the end turns an empty or null ArrayList, and any query error, into
			// LogonException.
			try
            {
                string strSql = "";
                QueryParameterCollection QPC;
                // The result goes into the typed DataSet under the audit table name.
                MedicareInOutAuditingData entityData = new MedicareInOutAuditingData();

                // KeyValue[0] is the in-hospital id. Element 0 must exist or the indexer throws
                // before the query runs.
                strSql=" SELECT T_MEDICARE_INOUTAUDITING.*,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.MEDICARESAFETYID,"
                    +"  T_PATIENT_INFO.BIRTHDAY,T_PATIENT_INFO.WORKUNIT,T_PATIENT_INFO.TELEPHONE,H_INHOS_RECORD.FEETYPEID,"
                    +"  H_INHOS_RECORD.ENTERHOSOFFICEID,H_INHOS_RECORD.INHOSOFFICEID,H_INHOS_RECORD.ENTERHOSDIAGNOSEID,"
                    +"  H_INHOS_RECORD.INHOSTIMES,A.OFFICE AS ENTEROFFICE,B.OFFICE AS INOFFICE,E.PERSONTYPE,F.REBATENAME "
                    +"  FROM T_MEDICARE_INOUTAUDITING,H_INHOS_RECORD,T_PATIENT_INFO,T_OFFICE A,T_OFFICE B,T_MEDIPERSON_TYPE E,T_REBATETYPE F "
                    +"  WHERE T_MEDICARE_INOUTAUDITING.PERSONTYPEID=E.PERSONTYPEID "
                    +"  AND H_INHOS_RECORD.INHOSID=@INHOSID "
                    +"  AND T_MEDICARE_INOUTAUDITING.INHOSID=H_INHOS_RECORD.INHOSID "
                    +"  AND T_MEDICARE_INOUTAUDITING.INHOSNUMBER=H_INHOS_RECORD.CURRENTINHOSMARK "
                    +"  AND T_MEDICARE_INOUTAUDITING.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID "
                    +"  AND H_INHOS_RECORD.ENTERHOSOFFICEID=A.OFFICEID "
                    +"  AND H_INHOS_RECORD.INHOSOFFICEID=B.OFFICEID "
                    +"  AND T_MEDICARE_INOUTAUDITING.REBATEID=F.REBATEID ";
                
                // Only the first element of KeyValue is read. Any further elements are ignored by
                // this overload.
                QPC = new QueryParameterCollection(1);
                // The stay is chosen by the join to CURRENTINHOSMARK, not by a parameter. A
                // patient whose stay is still in H_INHOS_RECORD gets the audit row of that stay.
                QPC.Add( "@INHOSID", KeyValue[0]);
                                
                // Each join is an inner join: an audit row whose REBATEID has no row in
                // T_REBATETYPE, or whose stay offices are missing from T_OFFICE, comes back as no
                // row at all. For example, a stay with a valid audit row but an unknown rebate id
                // returns an empty table.
                data.ExecuteDataset(strSql, QPC, entityData, "T_MEDICARE_INOUTAUDITING" );
                return entityData;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 查询下朝的病人的医保住院登记的信息
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="inHosTimes"></param>
        /// <returns></returns>
        public DataSet FindLeaveHosInfo(string inHosID,int inHosTimes)
        {	
			// Query errors come back as LogonException through the catch below.
			try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection qPC;
                // A plain DataSet is used here, not the typed audit DataSet.
                DataSet dsResult=new DataSet();
                
                // The discharged-stay table is used, and the stay is picked by INHOSTIMES as well
                // as by the current stay mark.
                strSql = "SELECT T_MEDICARE_INOUTAUDITING.*,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.MEDICARESAFETYID,T_PATIENT_INFO.BIRTHDAY,T_PATIENT_INFO.WORKUNIT,T_PATIENT_INFO.TELEPHONE,H_LEAVEHOS_RECORD.FEETYPEID,H_LEAVEHOS_RECORD.ENTERHOSOFFICEID,H_LEAVEHOS_RECORD.INHOSOFFICEID,H_LEAVEHOS_RECORD.ENTERHOSDIAGNOSEID,H_LEAVEHOS_RECORD.INHOSTIMES,A.OFFICE AS ENTEROFFICE,B.OFFICE AS INOFFICE,E.PERSONTYPE,F.REBATENAME,S_CHARGE_KIND.CHARGEKIND "
                    +" FROM T_MEDICARE_INOUTAUDITING,H_LEAVEHOS_RECORD,T_PATIENT_INFO,T_OFFICE A,T_OFFICE B,T_MEDIPERSON_TYPE E,T_REBATETYPE F,S_CHARGE_KIND "
                    +" WHERE T_MEDICARE_INOUTAUDITING.PERSONTYPEID=E.PERSONTYPEID " 
                    +" AND H_LEAVEHOS_RECORD.INHOSID=@INHOSID " 
                    +" AND T_MEDICARE_INOUTAUDITING.INHOSID=H_LEAVEHOS_RECORD.INHOSID " 
                    +" AND T_MEDICARE_INOUTAUDITING.INHOSNUMBER=H_LEAVEHOS_RECORD.CURRENTINHOSMARK "
                    +" AND T_MEDICARE_INOUTAUDITING.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID " 
                    +" AND H_LEAVEHOS_RECORD.ENTERHOSOFFICEID=A.OFFICEID " 
                    +" AND H_LEAVEHOS_RECORD.INHOSOFFICEID=B.OFFICEID " 
                    +" AND T_MEDICARE_INOUTAUDITING.REBATEID=F.REBATEID "
                    +" AND H_LEAVEHOS_RECORD.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID "
                    +" AND H_LEAVEHOS_RECORD.INHOSTIMES=@INHOSTIMES";

                // The collection is created before the two parameters are added below.
                qPC = new QueryParameterCollection(1);
                // inHosID is compared with H_LEAVEHOS_RECORD.INHOSID, and the audit row must share
                // that id.
                qPC.Add( "@INHOSID",inHosID);
                // inHosTimes is compared with H_LEAVEHOS_RECORD.INHOSTIMES, so for a given id,
                // passing 2 returns only the discharged record whose INHOSTIMES is 2.
                qPC.Add( "@INHOSTIMES",inHosTimes);
                                
                // No table name is passed here, so the result table takes the name the data layer
                // assigns by default rather than T_MEDICARE_INOUTAUDITING.
                data.ExecuteDataset(strSql, qPC, dsResult);
                // Besides the audit columns, the result carries CHARGEKIND from the S_CHARGE_KIND
                // join, which the FindByPrimaryKey overloads do not return.
                return dsResult;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
                
        /// <summary>
        /// 通过关键字返回一个DataSet
        /// </summary>
        /// <param name="KeyValue">关键字数据</param>
        /// <param name="mark">0:住院登记 其它：转朝登记</param>
        /// <returns>返回结果集</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue,int mark)
        {	
			// A KeyValue with fewer than two elements throws at the indexer below and comes back
			// as LogonException.
			try
            {
                string strSql = "";
                QueryParameterCollection QPC;
                MedicareInOutAuditingData entityData = new MedicareInOutAuditingData();

                // Mark 0 reads the active in-hospital record, 99 reads the final approval, and any
                // other value reads the discharged-stay record.
                if(mark==0)
                {
                    // In this branch, the audit row's INHOSNUMBER must equal both the bound stay
                    // number and the in-hospital record's CURRENTINHOSMARK, so a stay number that
                    // is not the current one returns nothing.
                    strSql = "SELECT T_MEDICARE_INOUTAUDITING.*,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.MEDICARESAFETYID,T_PATIENT_INFO.BIRTHDAY,T_PATIENT_INFO.WORKUNIT,T_PATIENT_INFO.TELEPHONE,H_INHOS_RECORD.FEETYPEID,H_INHOS_RECORD.ENTERHOSOFFICEID,H_INHOS_RECORD.INHOSOFFICEID,H_INHOS_RECORD.ENTERHOSDIAGNOSEID,H_INHOS_RECORD.INHOSTIMES,a.OFFICE as ENTEROFFICE,b.OFFICE as INOFFICE,e.PersonType,f.rebatename " +
                        " from T_MEDICARE_INOUTAUDITING,H_INHOS_RECORD,T_PATIENT_INFO,T_OFFICE a,T_OFFICE b,T_MediPerson_Type e,t_rebatetype f" +
                        " WHERE T_MEDICARE_INOUTAUDITING.personTypeid=e.personTypeid and " +
                        " T_MEDICARE_INOUTAUDITING.INHOSID=@INHOSID" +
                        " AND T_MEDICARE_INOUTAUDITING.INHOSNUMBER=@INHOSNUMBER" +
                        " AND T_MEDICARE_INOUTAUDITING.INHOSID=H_INHOS_RECORD.INHOSID" +
                        " AND T_MEDICARE_INOUTAUDITING.INHOSNUMBER=H_INHOS_RECORD.CURRENTINHOSMARK" +
                        " AND T_MEDICARE_INOUTAUDITING.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID" +
                        " and H_INHOS_RECORD.ENTERHOSOFFICEID=a.OFFICEID and H_INHOS_RECORD.INHOSOFFICEID=b.OFFICEID" + 
                        " and T_MEDICARE_INOUTAUDITING.rebateid=f.rebateid";
                }
                else if(mark==99)//通过医保最终审批查询
                {
                    // In this branch INHOSNUMBER is matched against INHOSTIMES rather than
                    // CURRENTINHOSMARK. The rebate type is not joined, so REBATENAME is absent
                    // from the result.
                    strSql = "SELECT T_MEDICARE_INOUTAUDITING.*,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.MEDICARESAFETYID,T_PATIENT_INFO.BIRTHDAY,T_PATIENT_INFO.WORKUNIT,T_PATIENT_INFO.TELEPHONE,H_INHOS_RECORD.FEETYPEID,H_INHOS_RECORD.ENTERHOSOFFICEID,H_INHOS_RECORD.INHOSOFFICEID,H_INHOS_RECORD.ENTERHOSDIAGNOSEID,H_INHOS_RECORD.INHOSTIMES,a.OFFICE as ENTEROFFICE,b.OFFICE as INOFFICE,f.PERSONTYPE " +
                        " from T_MEDICARE_INOUTAUDITING,H_INHOS_RECORD,T_PATIENT_INFO,T_OFFICE a,T_OFFICE b,T_MEDIPERSON_TYPE f" +
                        " WHERE T_MEDICARE_INOUTAUDITING.personTypeid=f.PERSONTYPEID and " +
                        " T_MEDICARE_INOUTAUDITING.INHOSID=@INHOSID" +//传出院单号
                        " AND T_MEDICARE_INOUTAUDITING.INHOSNUMBER=@INHOSNUMBER" +
                        " AND T_MEDICARE_INOUTAUDITING.INHOSID=H_INHOS_RECORD.INHOSID" +
                        " AND T_MEDICARE_INOUTAUDITING.INHOSNUMBER=H_INHOS_RECORD.INHOSTIMES" +//传的是住院次数
                        " AND T_MEDICARE_INOUTAUDITING.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID" +
                        " and H_INHOS_RECORD.ENTERHOSOFFICEID=a.OFFICEID and H_INHOS_RECORD.INHOSOFFICEID=b.OFFICEID" + 
                        " and T_MEDICARE_INOUTAUDITING.PERSONTYPEID=f.PERSONTYPEID" + 
                        " and (INAUDITINGCONCEIT='同意' or INAUDITINGCONCEIT='不同意')" + 
                        "";
                }
                else
                {
                    // Every mark other than 0 and 99, such as 1 or -1, reads H_LEAVEHOS_RECORD, so
                    // the stay must already be in the discharged table.
                    strSql = "SELECT T_MEDICARE_INOUTAUDITING.*,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.MEDICARESAFETYID,T_PATIENT_INFO.BIRTHDAY,T_PATIENT_INFO.WORKUNIT,T_PATIENT_INFO.TELEPHONE,H_LEAVEHOS_RECORD.FEETYPEID,H_LEAVEHOS_RECORD.ENTERHOSOFFICEID,H_LEAVEHOS_RECORD.INHOSOFFICEID,H_LEAVEHOS_RECORD.ENTERHOSDIAGNOSEID,H_LEAVEHOS_RECORD.INHOSTIMES,a.OFFICE as ENTEROFFICE,b.OFFICE as INOFFICE,e.PersonType,f.rebatename " +
                            " from T_MEDICARE_INOUTAUDITING,H_LEAVEHOS_RECORD,T_PATIENT_INFO,T_OFFICE a,T_OFFICE b,T_MediPerson_Type e,t_rebatetype f" +
                            " WHERE T_MEDICARE_INOUTAUDITING.personTypeid=e.personTypeid and " +
                            " T_MEDICARE_INOUTAUDITING.INHOSID=@INHOSID" +
                            " AND T_MEDICARE_INOUTAUDITING.INHOSNUMBER=@INHOSNUMBER" +
                            " AND T_MEDICARE_INOUTAUDITING.INHOSID=H_LEAVEHOS_RECORD.INHOSID" +
                            " AND T_MEDICARE_INOUTAUDITING.INHOSNUMBER=H_LEAVEHOS_RECORD.CURRENTINHOSMARK" +
                            " AND T_MEDICARE_INOUTAUDITING.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID" +
                            " and H_LEAVEHOS_RECORD.ENTERHOSOFFICEID=a.OFFICEID and H_LEAVEHOS_RECORD.INHOSOFFICEID=b.OFFICEID" + 
                            " and T_MEDICARE_INOUTAUDITING.rebateid=f.rebateid";
                }

                // The same two parameters serve all three query texts, since each uses both
                // placeholders.
                QPC = new QueryParameterCollection(2);
                // KeyValue must hold at least two elements: the in-hospital id first, then the
                // stay number.
                QPC.Add( "@INHOSID", KeyValue[0]);
                // For example, KeyValue {"A100", 2} binds A100 as the id and 2 as the stay number.
                // With mark 99, the stay is matched on INHOSTIMES 2; otherwise it is matched on
                // the current stay mark.
                QPC.Add( "@INHOSNUMBER", KeyValue[1]);
                                
                // Whichever branch ran, the rows go into the typed table T_MEDICARE_INOUTAUDITING.
                data.ExecuteDataset(strSql, QPC, entityData, "T_MEDICARE_INOUTAUDITING" );
                return entityData;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 通过关键字返回一个DataSet
        /// </summary>
        /// <param name="inHosID">在院号</param>
        /// <param name="mark">0:住院登记 其它：转朝登记</param>
        /// <returns>返回结果集</returns>
        public DataSet FindByPrimaryKey(string inHosID,int mark)
        {	
            // Failures are wrapped like the other lookups.
            try
            {
                string strSql = "";
                QueryParameterCollection QPC;
                MedicareInOutAuditingData entityData = new MedicareInOutAuditingData();

                // Mark 0 reads H_INHOS_RECORD, and any other value reads H_LEAVEHOS_RECORD, the
                // same split as the ArrayList overload without its special value 99.
                if(mark==0)
                {
                    // The stay is not filtered by a parameter. The current-stay join limits the
                    // result to the active stay, or to the latest discharged stay in the other
                    // branch.
                    strSql = "SELECT T_MEDICARE_INOUTAUDITING.*,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.MEDICARESAFETYID,T_PATIENT_INFO.BIRTHDAY,T_PATIENT_INFO.WORKUNIT,T_PATIENT_INFO.TELEPHONE,H_INHOS_RECORD.FEETYPEID,H_INHOS_RECORD.ENTERHOSOFFICEID,H_INHOS_RECORD.INHOSOFFICEID,H_INHOS_RECORD.ENTERHOSDIAGNOSEID,H_INHOS_RECORD.INHOSTIMES,a.OFFICE as ENTEROFFICE,b.OFFICE as INOFFICE,e.PersonType,f.rebatename " +
                        " from T_MEDICARE_INOUTAUDITING,H_INHOS_RECORD,T_PATIENT_INFO,T_OFFICE a,T_OFFICE b,T_MediPerson_Type e,t_rebatetype f" +
                        " WHERE T_MEDICARE_INOUTAUDITING.personTypeid=e.personTypeid and " +
                        " T_MEDICARE_INOUTAUDITING.INHOSID=@INHOSID" +
                        " AND T_MEDICARE_INOUTAUDITING.INHOSID=H_INHOS_RECORD.INHOSID" +
                        " AND T_MEDICARE_INOUTAUDITING.INHOSNUMBER=H_INHOS_RECORD.CURRENTINHOSMARK" +
                        " AND T_MEDICARE_INOUTAUDITING.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID" +
                        " and H_INHOS_RECORD.ENTERHOSOFFICEID=a.OFFICEID and H_INHOS_RECORD.INHOSOFFICEID=b.OFFICEID" + 
                        " and T_MEDICARE_INOUTAUDITING.rebateid=f.rebateid";
                }
                else
                {
                    // Only a patient whose discharged record has this INHOSID and whose audit stay
                    // number equals its current mark is returned.
                    strSql = "SELECT T_MEDICARE_INOUTAUDITING.*,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.MEDICARESAFETYID,T_PATIENT_INFO.BIRTHDAY,T_PATIENT_INFO.WORKUNIT,T_PATIENT_INFO.TELEPHONE,H_LEAVEHOS_RECORD.FEETYPEID,H_LEAVEHOS_RECORD.ENTERHOSOFFICEID,H_LEAVEHOS_RECORD.INHOSOFFICEID,H_LEAVEHOS_RECORD.ENTERHOSDIAGNOSEID,H_LEAVEHOS_RECORD.INHOSTIMES,a.OFFICE as ENTEROFFICE,b.OFFICE as INOFFICE,e.PersonType,f.rebatename " +
                            " from T_MEDICARE_INOUTAUDITING,H_LEAVEHOS_RECORD,T_PATIENT_INFO,T_OFFICE a,T_OFFICE b,T_MediPerson_Type e,t_rebatetype f" +
                            " WHERE T_MEDICARE_INOUTAUDITING.personTypeid=e.personTypeid and " +
                            " T_MEDICARE_INOUTAUDITING.INHOSID=@INHOSID" +
                            " AND T_MEDICARE_INOUTAUDITING.INHOSID=H_LEAVEHOS_RECORD.INHOSID" +
                            " AND T_MEDICARE_INOUTAUDITING.INHOSNUMBER=H_LEAVEHOS_RECORD.CURRENTINHOSMARK" +
                            " AND T_MEDICARE_INOUTAUDITING.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID" +
                            " and H_LEAVEHOS_RECORD.ENTERHOSOFFICEID=a.OFFICEID and H_LEAVEHOS_RECORD.INHOSOFFICEID=b.OFFICEID" + 
                            " and T_MEDICARE_INOUTAUDITING.rebateid=f.rebateid";
                }

                // The capacity is set for two, but only one parameter is added below.
                QPC = new QueryParameterCollection(2);
                // Only INHOSID is bound, since neither query text uses a stay-number parameter.
                QPC.Add( "@INHOSID",inHosID);
                                
                // If the patient has several audit rows, only those whose INHOSNUMBER matches the
                // joined record's current mark are returned.
                data.ExecuteDataset(strSql, QPC, entityData, "T_MEDICARE_INOUTAUDITING" );
                return entityData;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        
        /// <summary>
        /// 医保出院审核退回
        /// </summary>
        /// <param name="inhosID">在院号</param>
        /// <param name="currentMark">在院次数</param>
        public void OutAuditingReturn(string inhosID, int currentMark)
        {
            // Database errors come back as LogonException.
            try
            {
                // 修改医保出院审核状态
                string updteSql = "update t_medicare_inoutauditing set outauditingpersonid=null "
                                  + ",outauditingtime=null, STATUSFLAG=1 "
                                  + " where inhosid=@INHOSID and INHOSNUMBER=@INHOSNUMBER";
                // Two parameters select exactly one stay by id and stay number.
                QueryParameterCollection qPC = new QueryParameterCollection(2);
                // inhosID is matched against the audit row's INHOSID.
                qPC.Add("@INHOSID", inhosID);
                // currentMark is bound as an int against INHOSNUMBER. After this update,
                // CountrysideMedicalReport no longer lists the stay, because that report
                // inner-joins T_OPERATOR on the out-audit person id that is set to null here.
                qPC.Add("@INHOSNUMBER", currentMark);
                // When no row matches, nothing is updated and no error is raised.
                data.ExecuteNonQuery(updteSql, qPC);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 取得住院模式
        /// </summary>
        /// <returns></returns>
        public DataSet FindInHosMode()
        {
            // Errors are wrapped in LogonException.
            try
            {
                // A new DataSet is built for each call.
                DataSet dsResult = new DataSet();
                // DISTINCT gives one row per change type, with no ordering.
                string strSql = " SELECT distinct changetype FROM H_CHANGEHOS;" ;

                // No parameters are bound. The rows go into a table named InHosMode, which callers
                // read by that name.
                data.ExecuteDataset(strSql, dsResult,"InHosMode");
                return dsResult;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 下乡医疗补助报表
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet CountrysideMedicalReport(DateTime startTime,DateTime endTime)
        {
            // Failures, including a null data field, come back as LogonException.
            try
            {
                string strSql="";
                QueryParameterCollection qPC;
                DataSet dsResult=new DataSet();

                // The date range is half-open: with a start at midnight of one day and an end at
                // midnight of the next, a discharge at exactly the end time is left out, and one
                // at the start time is kept. Stays with no out-audit person drop out through the
                // inner join to T_OPERATOR.
                strSql ="SELECT H_LEAVEHOS_RECORD.INHOSID,H_LEAVEHOS_RECORD.CURRENTINHOSMARK,T_PATIENT_INFO.PATIENTNAME,H_LEAVEHOS_RECORD.LEAVEHOSDATE,T_PATIENT_INFO.WORKUNIT AS ADDRESS,T_MEDICARE_INOUTAUDITING.OUTHOSDIAGNOSE,T_OFFICE.OFFICE AS INHOSOFFICE,MEDICARESAFETYID,T_OPERATOR.OPERATORNAME,H_LEAVEHOS_RECORD.TOTALCONSUMEMONEY " +
                        " FROM H_LEAVEHOS_RECORD,T_PATIENT_INFO,T_OFFICE,T_OPERATOR,T_MEDICARE_INOUTAUDITING " +
                        " WHERE H_LEAVEHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID " +
                        " AND T_OFFICE.OFFICEID = H_LEAVEHOS_RECORD.INHOSOFFICEID " +
                        " AND H_LEAVEHOS_RECORD.INHOSID = T_MEDICARE_INOUTAUDITING.INHOSID " +
                        " AND H_LEAVEHOS_RECORD.CURRENTINHOSMARK = T_MEDICARE_INOUTAUDITING.INHOSNUMBER " +
                        " AND T_OPERATOR.OPERATORID = T_MEDICARE_INOUTAUDITING.OUTAUDITINGPERSONID " +
                        " AND H_LEAVEHOS_RECORD.LEAVEHOSDATE >= @STARTTIME " +
                        " AND H_LEAVEHOS_RECORD.LEAVEHOSDATE < @ENDTIME";
                
                // Both range parameters are always bound.
                qPC = new QueryParameterCollection(2);
                qPC.Add( "@STARTTIME",startTime);
                qPC.Add( "@ENDTIME",endTime);

                // No table name is given, so the result table takes the data layer's default name.
                data.ExecuteDataset(strSql, qPC,dsResult);
                return dsResult;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 住院工作量统计
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="chargekindID">病人类型</param>
        /// <param name="operatorID">统计人员</param>
        /// <param name="type">账目|退费</param>
        /// <returns></returns>
        public DataSet QueryInHosChargeByRebateType(DateTime startTime,DateTime endTime,string chargekindID,
            string operatorID,string type)
        {
            // An exception in any of the eight queries stops the rest and comes back as
            // LogonException, so the caller never gets a partly filled DataSet.
            try
            {
                // All eight result tables are added to this one DataSet.
                DataSet dsResult=new DataSet();
                
                // SCK is the alias every query below gives S_CHARGE_KIND, so this fragment filters
                // each query by charge kind.
                string querychargekindID="AND SCK.CHARGEKINDID=@CHARGEKINDID ";
                // Each operator fragment targets a different column. Settlements are filtered by
                // the discharge operator (HLR), voids and reissues by the invoice operator (TI),
                // and refunds by the return operator (HBR). A bill settled by one operator and
                // voided by another therefore appears in each operator's report with its own sign.
                string queryHLR="AND HLR.LEAVEHOSOPERATORID=@OPERATORID ";
                // HDA is used for advance receipts on discharged stays.
                string queryHDA="AND HDA.OPERATORID=@OPERATORID ";
                // HAR is used for advance receipts on stays still in hospital.
                string queryHAR="AND HAR.OPERATORID=@OPERATORID ";
                string queryTI="AND TI.OPERATORID=@OPERATORID ";
                // This fragment is appended only to the refund parts, which alias H_BALANCE_RETURN
                // as HBR.
                string queryHBR="AND HBR.RETURNOPERATORID=@OPERATORID ";

                // All eight strings start empty, and only the branches below fill them.
                string strSql_bill="";//账目
                string strSql_final="";//最终结算 
                string strSql_advanceCash="";//预交金 现金
                string strSql_advanceCheque="";//预交金 支票
                string strSql_deposit_cash="";//预交金 现金收款
                string strSql_deposit_cheque="";//预交金 支票收款
                string strSql_invoiceNum="";//发票数
                string strSql_reinvoiceNum="";//退发票数

                // The literal value 全部 in either filter removes that filter's condition from every
                // query below. Any other string is bound as an exact match.
                if(chargekindID=="全部")
                {
                    // With the filter removed, @CHARGEKINDID still gets bound below, but no SQL
                    // text uses it.
                    querychargekindID="";
                }
                // The operator filter is removed from all five fragments together, so the queries
                // never mix filtered and unfiltered parts.
                if(operatorID=="全部")
                {
                    queryHLR="";
                    queryHDA="";
                    queryHAR="";
                    queryTI="";
                    queryHBR="";
                }

                // Only the values account and refund build SQL. For any other type the strings
                // stay empty, and the eight ExecuteDataset calls below run empty commands.
                if(type=="account")//统计结果
                {
                    #region 账目金额
                    // Per invoice item and charge kind, the outer query adds the four inner parts.
                    // For example, an item settled for 500 and then voided (-500), reissued (+500)
                    // and partly refunded for 120 (-120) comes out at 380. Settlements are dated
                    // by LEAVEHOSTRANSACTDATE and the other parts by TI.OPERATEDATE, so a void
                    // done in a later period subtracts in that period's report, not in the
                    // settlement's. Both ends of the range are included.
                    strSql_bill =" SELECT REPORTITEM,COALESCE(SUM(CHARGE),0) AS CHARGE,CHARGEKIND  FROM "//从账目表里读费用
                        +" (SELECT TII.INVOICEITEM AS REPORTITEM,COALESCE(SUM(HBD.PAYMENTMONEY),0) AS CHARGE,SCK.CHARGEKIND "//结算记录表中的收费方式为现金，转帐支票和预交金的
                        +" FROM H_BALANCE_DETAIL HBD,H_BALANCE_RECORD HBR,T_INHOSINVOICEITEM TII,H_LEAVEHOS_RECORD HLR,S_CHARGE_KIND SCK "
                        +" WHERE HLR.FEETYPEID=SCK.CHARGEKINDID "
                        +" AND TII.INVOICEID=HBD.INVOICEITEMID "
                        +" AND HLR.CURRENTINHOSMARK=HBR.CURRENTINHOSMARK "
                        +" AND HLR.INHOSID=HBR.INHOSID "
                        +" AND HBR.BALANCEID=HBD.BALANCEID "
                        +" AND HBR.OPERATETYPE<>4 "
                        +" AND (HBR.OPERATETYPE=3 OR HBR.MIDACCOUNTMARK=1) "
                        +" AND HLR.LEAVEHOSTRANSACTDATE>=@STARTTIME AND HLR.LEAVEHOSTRANSACTDATE<=@ENDTIME "
                        +querychargekindID+queryHLR
                        +" GROUP BY TII.INVOICEITEM,SCK.CHARGEKIND "
                        +" UNION ALL "//作废费用
                        +" SELECT TII.INVOICEITEM AS REPORTITEM,COALESCE(SUM(HBD.PAYMENTMONEY),0) * -1 AS CHARGE,SCK.CHARGEKIND "
                        +" FROM H_BALANCE_DETAIL HBD,H_BALANCE_RECORD HBR,T_INVOICEUSEDETAIL TI,"
                        +" T_INHOSINVOICEITEM TII,H_LEAVEHOS_RECORD HLR,S_CHARGE_KIND SCK "
                        +" WHERE HBR.BALANCEID = HBD.BALANCEID"
                        +" AND HBR.INHOSID=HLR.INHOSID "
                        +" AND HBR.CURRENTINHOSMARK=HLR.CURRENTINHOSMARK "
                        +" AND HLR.FEETYPEID=SCK.CHARGEKINDID "
                        +" AND TI.OLDINVOICE=HBR.INVOICEID "
                        +" AND TII.INVOICEID=HBD.INVOICEITEMID "
                        +" AND (TI.INVOICESTATE = 2 OR TI.INVOICESTATE = 3) "
                        +" AND TI.INVOICETYPE='出院发票' "
                        +" AND TI.OPERATEDATE>=@STARTTIME " 
                        +" AND TI.OPERATEDATE<=@ENDTIME "
                        +querychargekindID+queryTI
                        +" GROUP BY TII.INVOICEITEM,SCK.CHARGEKIND "
                        +" UNION ALL "//补办费用
                        +" SELECT TII.INVOICEITEM AS REPORTITEM,COALESCE(SUM(HBD.PAYMENTMONEY),0) AS CHARGE,SCK.CHARGEKIND "
                        +" FROM H_BALANCE_DETAIL HBD,H_BALANCE_RECORD HBR,T_INVOICEUSEDETAIL TI,"
                        +" T_INHOSINVOICEITEM TII,H_LEAVEHOS_RECORD HLR,S_CHARGE_KIND SCK "
                        +" WHERE HBR.BALANCEID = HBD.BALANCEID"
                        +" AND HBR.INHOSID=HLR.INHOSID "
                        +" AND HBR.CURRENTINHOSMARK=HLR.CURRENTINHOSMARK "
                        +" AND HLR.FEETYPEID=SCK.CHARGEKINDID "
                        +" AND TI.OLDINVOICE=HBR.INVOICEID "
                        +" AND TII.INVOICEID=HBD.INVOICEITEMID "
                        +" AND TI.INVOICESTATE = 0 "
                        +" AND TI.INVOICETYPE='出院发票' "
                        +" AND TI.OPERATEDATE>=@STARTTIME " 
                        +" AND TI.OPERATEDATE<=@ENDTIME "
                        +querychargekindID+queryTI
                        +" GROUP BY TII.INVOICEITEM,SCK.CHARGEKIND "
                        +" UNION ALL "//退费
                        +" SELECT DISTINCT TII.INVOICEITEM AS REPORTITEM,COALESCE(SUM(BDR.PAYMENTMONEY),0) * -1 AS CHARGE,SCK.CHARGEKIND "
                        +" FROM H_BALANCE_RETURN HBR,H_BALANCE_DETAIL_RETURN BDR,T_INHOSINVOICEITEM TII,"
                        +" T_INVOICEUSEDETAIL TI,H_LEAVEHOS_RECORD HLR,S_CHARGE_KIND SCK "
                        +" WHERE HBR.RETURNID=BDR.RETURNID "
                        +" AND HBR.INHOSID=HLR.INHOSID "
                        +" AND HBR.CURRENTINHOSMARK=HLR.CURRENTINHOSMARK "
                        +" AND HLR.FEETYPEID=SCK.CHARGEKINDID "
                        +" AND TII.INVOICEID=BDR.INVOICEITEMID "
                        +" AND HBR.INVOICEID=TI.OLDINVOICE "
                        +" AND HBR.RETURNDAYSMARK=2 "
                        +" AND (TI.INVOICESTATE = 2 OR TI.INVOICESTATE = 3) "
                        +" AND TI.INVOICETYPE='出院发票' "
                        +" AND TI.OPERATEDATE>=@STARTTIME " 
                        +" AND TI.OPERATEDATE<=@ENDTIME " 
                        +querychargekindID+queryHBR
                        +" GROUP BY TII.INVOICEITEM,SCK.CHARGEKIND " 
                        +" ) A "
                        +" GROUP BY REPORTITEM,CHARGEKIND ";
                    #endregion

                    #region 最终结算金额
                    // The same four-part sign pattern as the bill query is applied to discount,
                    // balance, arrears and personal-account totals. Per charge kind, the result is
                    // the value settled, minus voids, plus reissues, minus refunds.
                    strSql_final =" SELECT SUM(DISCOUNTPAY) AS DISCOUNTPAY,SUM(BALANCEMONEY) AS BALANCEMONEY,SUM(OUTHOSARREARAGE) AS OUTHOSARREARAGE,"//从最终结算表里读
                        +" SUM(PERSONALACCOUNTPAY) AS PERSONALACCOUNTPAY,CHARGEKIND "
                        +" FROM ("
                        +" SELECT COALESCE(SUM(HBR.DISCOUNTPAY),0) AS DISCOUNTPAY, COALESCE(SUM(HLR.BALANCEMONEY),0) AS BALANCEMONEY,"
                        +" COALESCE(SUM(HBR.OUTHOSARREARAGE),0) AS OUTHOSARREARAGE,COALESCE(SUM(HBR.PERSONALACCOUNTPAY),0) AS PERSONALACCOUNTPAY,SCK.CHARGEKIND "
                        +" FROM H_BALANCE_RECORD HBR,H_LEAVEHOS_RECORD HLR,S_CHARGE_KIND SCK "
                        +" WHERE HLR.FEETYPEID=SCK.CHARGEKINDID "
                        +" AND HLR.CURRENTINHOSMARK=HBR.CURRENTINHOSMARK "
                        +" AND HLR.INHOSID=HBR.INHOSID "
                        +" AND HBR.OPERATETYPE<>4 "
                        +" AND (HBR.OPERATETYPE=3 OR HBR.MIDACCOUNTMARK=1) "
                        +" AND HLR.LEAVEHOSTRANSACTDATE>=@STARTTIME AND HLR.LEAVEHOSTRANSACTDATE<=@ENDTIME "
                        +querychargekindID+queryHLR
                        +" GROUP BY SCK.CHARGEKIND "
                        +" UNION ALL "
                        +" SELECT COALESCE(SUM(HBR.DISCOUNTPAY),0) * -1 AS DISCOUNTPAY, COALESCE(SUM(HLR.BALANCEMONEY),0) * -1 AS BALANCEMONEY,"
                        +" COALESCE(SUM(HBR.OUTHOSARREARAGE),0) * -1 AS OUTHOSARREARAGE,COALESCE(SUM(HBR.PERSONALACCOUNTPAY),0) * -1 AS PERSONALACCOUNTPAY,SCK.CHARGEKIND "
                        +" FROM H_BALANCE_RECORD HBR,T_INVOICEUSEDETAIL TI,H_LEAVEHOS_RECORD HLR,S_CHARGE_KIND SCK "
                        +" WHERE HBR.INHOSID=HLR.INHOSID "
                        +" AND HBR.CURRENTINHOSMARK=HLR.CURRENTINHOSMARK "
                        +" AND HLR.FEETYPEID=SCK.CHARGEKINDID "
                        +" AND TI.OLDINVOICE=HBR.INVOICEID "
                        +" AND (TI.INVOICESTATE = 2 OR TI.INVOICESTATE = 3) "
                        +" AND TI.INVOICETYPE='出院发票' "
                        +" AND TI.OPERATEDATE>=@STARTTIME " 
                        +" AND TI.OPERATEDATE<=@ENDTIME "
                        +querychargekindID+queryTI
                        +" GROUP BY SCK.CHARGEKIND "
                        +" UNION ALL "
                        +" SELECT COALESCE(SUM(HBR.DISCOUNTPAY),0) AS DISCOUNTPAY, COALESCE(SUM(HLR.BALANCEMONEY),0) AS BALANCEMONEY,"
                        +" COALESCE(SUM(HBR.OUTHOSARREARAGE),0) AS OUTHOSARREARAGE,COALESCE(SUM(HBR.PERSONALACCOUNTPAY),0) AS PERSONALACCOUNTPAY,SCK.CHARGEKIND "
                        +" FROM H_BALANCE_RECORD HBR,T_INVOICEUSEDETAIL TI,H_LEAVEHOS_RECORD HLR,S_CHARGE_KIND SCK "
                        +" WHERE HBR.INHOSID=HLR.INHOSID "
                        +" AND HBR.CURRENTINHOSMARK=HLR.CURRENTINHOSMARK "
                        +" AND HLR.FEETYPEID=SCK.CHARGEKINDID "
                        +" AND TI.OLDINVOICE=HBR.INVOICEID "
                        +" AND TI.INVOICESTATE = 0 "
                        +" AND TI.INVOICETYPE='出院发票' "
                        +" AND TI.OPERATEDATE>=@STARTTIME " 
                        +" AND TI.OPERATEDATE<=@ENDTIME "
                        +querychargekindID+queryTI
                        +" GROUP BY SCK.CHARGEKIND "
                        +" UNION ALL "
                        +" SELECT DISTINCT COALESCE(SUM(HBR.DISCOUNTPAY),0) * -1 AS DISCOUNTPAY, COALESCE(SUM(HLR.BALANCEMONEY),0) * -1 AS BALANCEMONEY,"
                        +" COALESCE(SUM(HBR.OUTHOSARREARAGE),0) * -1 AS OUTHOSARREARAGE,COALESCE(SUM(HBR.PERSONALACCOUNTPAY),0) * -1 AS PERSONALACCOUNTPAY,SCK.CHARGEKIND "
                        +" FROM H_BALANCE_RETURN HBR,T_INVOICEUSEDETAIL TI,H_LEAVEHOS_RECORD HLR,S_CHARGE_KIND SCK "
                        +" WHERE HBR.INHOSID=HLR.INHOSID "
                        +" AND HBR.CURRENTINHOSMARK=HLR.CURRENTINHOSMARK "
                        +" AND HLR.FEETYPEID=SCK.CHARGEKINDID "
                        +" AND HBR.INVOICEID=TI.OLDINVOICE "
                        +" AND HBR.RETURNDAYSMARK=2 "
                        +" AND (TI.INVOICESTATE = 2 OR TI.INVOICESTATE = 3) "
                        +" AND TI.INVOICETYPE='出院发票' "
                        +" AND TI.OPERATEDATE>=@STARTTIME " 
                        +" AND TI.OPERATEDATE<=@ENDTIME " 
                        +querychargekindID+queryHBR
                        +" GROUP BY SCK.CHARGEKIND "
                        +" ) B"
                        +" GROUP BY CHARGEKIND ";
                    #endregion

                    #region 预交金现金统计
                    // Cash advance payments are counted with the same sign pattern. Advances of
                    // discharged stays are added, advances tied to voided invoices are subtracted,
                    // advances tied to reissued invoices are added again, and cash refunds of
                    // advances are subtracted.
                    strSql_advanceCash ="SELECT COALESCE(SUM(MONEY),0) AS ADVANCEMONEY,CHARGEKIND FROM " //从收费日志里读预交金
                        +" (SELECT H_DEAL_ADVANCE.MONEY,SCK.CHARGEKIND "
                        +" FROM H_DEAL_ADVANCE,H_LEAVEHOS_RECORD HLR,H_CHARGE_TYPE,S_CHARGE_KIND SCK "
                        +" WHERE H_DEAL_ADVANCE.CANCELMARK=0 "
                        +" AND HLR.FEETYPEID=SCK.CHARGEKINDID "
                        +" AND H_DEAL_ADVANCE.INHOSID=HLR.INHOSID AND H_DEAL_ADVANCE.CURRENTINHOSMARK=HLR.CURRENTINHOSMARK "
                        +querychargekindID+queryHLR
                        +" AND HLR.LEAVEHOSTRANSACTDATE >= @STARTTIME " 
                        +" AND HLR.LEAVEHOSTRANSACTDATE <= @ENDTIME "
                        +" AND H_CHARGE_TYPE.CHARGETYPE='现金' AND H_CHARGE_TYPE.CHARGETYPEID = H_DEAL_ADVANCE.PAYMODEID "
                        +" UNION ALL "
                        +" SELECT COALESCE(SUM(H_DEAL_ADVANCE.MONEY),0) * -1 AS MONEY,SCK.CHARGEKIND "//产生发票，HBD.INVOECEID=TII.INVOICEID
                        +" FROM H_DEAL_ADVANCE,H_LEAVEHOS_RECORD,H_CHARGE_TYPE,H_BALANCE_RECORD,T_INVOICEUSEDETAIL TI,S_CHARGE_KIND SCK "
                        +" WHERE H_DEAL_ADVANCE.CANCELMARK=0 "
                        +" AND H_LEAVEHOS_RECORD.FEETYPEID=SCK.CHARGEKINDID "
                        +" AND H_DEAL_ADVANCE.INHOSID=H_LEAVEHOS_RECORD.INHOSID "
                        +" AND H_DEAL_ADVANCE.CURRENTINHOSMARK=H_LEAVEHOS_RECORD.CURRENTINHOSMARK "
                        +" AND H_CHARGE_TYPE.CHARGETYPE='现金' "
                        +" AND H_CHARGE_TYPE.CHARGETYPEID = H_DEAL_ADVANCE.PAYMODEID "
                        +" AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOS_RECORD.INHOSID "
                        +" AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK "
                        +" AND TI.OLDINVOICE=H_BALANCE_RECORD.INVOICEID "
                        +" AND (TI.INVOICESTATE = 2 OR TI.INVOICESTATE = 3) "
                        +" AND TI.INVOICETYPE='出院发票' "
                        +" AND TI.OPERATEDATE>=@STARTTIME " 
                        +" AND TI.OPERATEDATE<=@ENDTIME " 
                        +querychargekindID+queryTI
                        +" GROUP BY SCK.CHARGEKIND "
                        +" UNION ALL "//产生发票，HBD.INVOECEID<>TII.INVOICEID
                        +" SELECT H_DEAL_ADVANCE.MONEY,SCK.CHARGEKIND "
                        +" FROM H_DEAL_ADVANCE,H_LEAVEHOS_RECORD,H_CHARGE_TYPE ,H_BALANCE_RECORD,T_INVOICEUSEDETAIL TI,S_CHARGE_KIND SCK "
                        +" WHERE H_DEAL_ADVANCE.CANCELMARK=0 "
                        +" AND H_LEAVEHOS_RECORD.FEETYPEID=SCK.CHARGEKINDID "
                        +" AND H_DEAL_ADVANCE.INHOSID=H_LEAVEHOS_RECORD.INHOSID "
                        +" AND H_DEAL_ADVANCE.CURRENTINHOSMARK=H_LEAVEHOS_RECORD.CURRENTINHOSMARK "
                        +" AND H_CHARGE_TYPE.CHARGETYPE='现金' "
                        +" AND H_CHARGE_TYPE.CHARGETYPEID = H_DEAL_ADVANCE.PAYMODEID "
                        +" AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOS_RECORD.INHOSID "
                        +" AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK "
                        +" AND TI.OLDINVOICE=H_BALANCE_RECORD.INVOICEID "
                        +" AND TI.INVOICESTATE = 0 "
                        +" AND TI.INVOICETYPE='出院发票' "
                        +" AND TI.OPERATEDATE>=@STARTTIME " 
                        +" AND TI.OPERATEDATE<=@ENDTIME "
                        +querychargekindID+queryTI
                        +" UNION ALL "//退预交金 14
                        +" SELECT COALESCE(SUM(H_BALANCE_RETURN.CASHADVANCE),0) * -1 AS MONEY,SCK.CHARGEKIND "
                        +" FROM H_BALANCE_RETURN,T_INVOICEUSEDETAIL TI,S_CHARGE_KIND SCK,H_LEAVEHOS_RECORD "
                        +" WHERE H_BALANCE_RETURN.RETURNDAYSMARK=2 "
                        +" AND H_LEAVEHOS_RECORD.FEETYPEID=SCK.CHARGEKINDID "
                        +" AND H_BALANCE_RETURN.INHOSID = H_LEAVEHOS_RECORD.INHOSID "
                        +" AND H_BALANCE_RETURN.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK "
                        +" AND TI.OLDINVOICE=H_BALANCE_RETURN.INVOICEID "
                        +" AND (TI.INVOICESTATE = 2 OR TI.INVOICESTATE = 3) "
                        +" AND TI.INVOICETYPE='出院发票' "
                        +" AND TI.OPERATEDATE>=@STARTTIME " 
                        +" AND TI.OPERATEDATE<=@ENDTIME "
                        +querychargekindID+queryTI
                        +" GROUP BY SCK.CHARGEKIND "
                        +" ) A "
                        +" GROUP BY CHARGEKIND ";
                    #endregion

                    #region 预交金支票
                    // This mirrors the cash advance query with the cheque pay type, and it
                    // subtracts CHEQUEADVANCE instead of CASHADVANCE on refunds.
                    strSql_advanceCheque ="SELECT COALESCE(SUM(MONEY),0) AS ADVANCEMONEY,CHARGEKIND FROM "
                        +" (SELECT H_DEAL_ADVANCE.MONEY,SCK.CHARGEKIND "
                        +" FROM H_DEAL_ADVANCE,H_LEAVEHOS_RECORD HLR,H_CHARGE_TYPE,S_CHARGE_KIND SCK "
                        +" WHERE H_DEAL_ADVANCE.CANCELMARK=0 "
                        +" AND HLR.FEETYPEID=SCK.CHARGEKINDID "
                        +" AND H_DEAL_ADVANCE.INHOSID=HLR.INHOSID AND H_DEAL_ADVANCE.CURRENTINHOSMARK=HLR.CURRENTINHOSMARK "
                        +querychargekindID+queryHLR
                        +" AND HLR.LEAVEHOSTRANSACTDATE >= @STARTTIME " 
                        +" AND HLR.LEAVEHOSTRANSACTDATE <= @ENDTIME "
                        +" AND H_CHARGE_TYPE.CHARGETYPE='支票' AND H_CHARGE_TYPE.CHARGETYPEID = H_DEAL_ADVANCE.PAYMODEID "
                        +" UNION ALL "
                        +" SELECT COALESCE(SUM(H_DEAL_ADVANCE.MONEY),0) * -1 AS MONEY,SCK.CHARGEKIND "
                        +" FROM H_DEAL_ADVANCE,H_LEAVEHOS_RECORD,H_CHARGE_TYPE,H_BALANCE_RECORD,T_INVOICEUSEDETAIL TI,S_CHARGE_KIND SCK "
                        +" WHERE H_DEAL_ADVANCE.CANCELMARK=0 "
                        +" AND H_LEAVEHOS_RECORD.FEETYPEID=SCK.CHARGEKINDID "
                        +" AND H_DEAL_ADVANCE.INHOSID=H_LEAVEHOS_RECORD.INHOSID "
                        +" AND H_DEAL_ADVANCE.CURRENTINHOSMARK=H_LEAVEHOS_RECORD.CURRENTINHOSMARK "
                        +" AND H_CHARGE_TYPE.CHARGETYPE='支票' "
                        +" AND H_CHARGE_TYPE.CHARGETYPEID = H_DEAL_ADVANCE.PAYMODEID "
                        +" AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOS_RECORD.INHOSID "
                        +" AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK "
                        +" AND TI.OLDINVOICE=H_BALANCE_RECORD.INVOICEID "
                        +" AND (TI.INVOICESTATE = 2 OR TI.INVOICESTATE = 3) "
                        +" AND TI.INVOICETYPE='出院发票' "
                        +" AND TI.OPERATEDATE>=@STARTTIME " 
                        +" AND TI.OPERATEDATE<=@ENDTIME " 
                        +querychargekindID+queryTI
                        +" GROUP BY SCK.CHARGEKIND "
                        +" UNION ALL "
                        +" SELECT H_DEAL_ADVANCE.MONEY,SCK.CHARGEKIND "
                        +" FROM H_DEAL_ADVANCE,H_LEAVEHOS_RECORD,H_CHARGE_TYPE ,H_BALANCE_RECORD,T_INVOICEUSEDETAIL TI,S_CHARGE_KIND SCK "
                        +" WHERE H_DEAL_ADVANCE.CANCELMARK=0 "
                        +" AND H_LEAVEHOS_RECORD.FEETYPEID=SCK.CHARGEKINDID "
                        +" AND H_DEAL_ADVANCE.INHOSID=H_LEAVEHOS_RECORD.INHOSID "
                        +" AND H_DEAL_ADVANCE.CURRENTINHOSMARK=H_LEAVEHOS_RECORD.CURRENTINHOSMARK "
                        +" AND H_CHARGE_TYPE.CHARGETYPE='支票' "
                        +" AND H_CHARGE_TYPE.CHARGETYPEID = H_DEAL_ADVANCE.PAYMODEID "
                        +" AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOS_RECORD.INHOSID "
                        +" AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK "
                        +" AND TI.OLDINVOICE=H_BALANCE_RECORD.INVOICEID "
                        +" AND TI.INVOICESTATE = 0 "
                        +" AND TI.INVOICETYPE='出院发票' "
                        +" AND TI.OPERATEDATE>=@STARTTIME " 
                        +" AND TI.OPERATEDATE<=@ENDTIME "
                        +querychargekindID+queryTI
                        +" UNION ALL "//退预交金 14
                        +" SELECT COALESCE(SUM(H_BALANCE_RETURN.CHEQUEADVANCE),0) * -1 AS MONEY,SCK.CHARGEKIND "
                        +" FROM H_BALANCE_RETURN,T_INVOICEUSEDETAIL TI,S_CHARGE_KIND SCK,H_LEAVEHOS_RECORD "
                        +" WHERE H_BALANCE_RETURN.RETURNDAYSMARK=2 "
                        +" AND H_LEAVEHOS_RECORD.FEETYPEID=SCK.CHARGEKINDID "
                        +" AND H_BALANCE_RETURN.INHOSID = H_LEAVEHOS_RECORD.INHOSID "
                        +" AND H_BALANCE_RETURN.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK "
                        +" AND TI.OLDINVOICE=H_BALANCE_RETURN.INVOICEID "
                        +" AND (TI.INVOICESTATE = 2 OR TI.INVOICESTATE = 3) "
                        +" AND TI.INVOICETYPE='出院发票' "
                        +" AND TI.OPERATEDATE>=@STARTTIME " 
                        +" AND TI.OPERATEDATE<=@ENDTIME " 
                        +querychargekindID+queryTI
                        +" GROUP BY SCK.CHARGEKIND "
                        +" ) A "
                        +" GROUP BY CHARGEKIND ";
                    #endregion

                    #region 预交金现金收款
                    // Here the advance receipts are filtered by when they were taken, not by
                    // discharge. Receipts are taken from both the discharged-stay deal table and
                    // the in-hospital advance table, so patients still in hospital are counted
                    // too.
                    strSql_deposit_cash ="SELECT COALESCE(SUM(ADVANCEMONEY),0) AS ADVANCEMONEY,CHARGEKIND FROM ( "
                        +"SELECT COALESCE(SUM(HDA.MONEY),0) AS ADVANCEMONEY,SCK.CHARGEKIND "
                        +"FROM H_DEAL_ADVANCE HDA,H_LEAVEHOS_RECORD HLR,S_CHARGE_KIND SCK,H_CHARGE_TYPE HCT "
                        +"WHERE HLR.FEETYPEID=SCK.CHARGEKINDID "
                        +"AND HDA.INHOSID = HLR.INHOSID "
                        +"AND HDA.CURRENTINHOSMARK = HLR.CURRENTINHOSMARK "
                        +"AND HDA.PAYMODEID=HCT.CHARGETYPEID "
                        +"AND HCT.CHARGETYPE='现金' "
                        +"AND HDA.OPERATEDATE>@STARTTIME AND HDA.OPERATEDATE<=@ENDTIME "
                        +querychargekindID+queryHDA
                        +"GROUP BY SCK.CHARGEKIND "
                        +"UNION ALL "
                        +"SELECT COALESCE(SUM(HAR.PAYMONEY),0) AS ADVANCEMONEY,SCK.CHARGEKIND "
                        +"FROM H_ADVANCE_RECORD HAR,H_INHOS_RECORD HIR,S_CHARGE_KIND SCK,H_CHARGE_TYPE HCT "
                        +"WHERE HIR.FEETYPEID=SCK.CHARGEKINDID "
                        +"AND HAR.INHOSID = HIR.INHOSID "
                        +"AND HAR.CURRENTINHOSMARK = HIR.CURRENTINHOSMARK "
                        +"AND HAR.PAYMODEID=HCT.CHARGETYPEID "
                        +"AND HCT.CHARGETYPE='现金' "
                        +"AND HAR.OPERATEDATE>@STARTTIME AND HAR.OPERATEDATE<=@ENDTIME "
                        +querychargekindID+queryHAR
                        +"GROUP BY SCK.CHARGEKIND ) T GROUP BY CHARGEKIND ";
                    #endregion

                    #region 预交金支票收款
                    // This repeats the cash receipt query with the cheque pay type. The range
                    // excludes its start and includes its end, unlike the bill, settlement and
                    // advance queries, which include both ends. A receipt taken exactly at
                    // startTime is therefore counted in neither receipt table.
                    strSql_deposit_cheque ="SELECT COALESCE(SUM(ADVANCEMONEY),0) AS ADVANCEMONEY,CHARGEKIND FROM ( "
                        +"SELECT COALESCE(SUM(HDA.MONEY),0) AS ADVANCEMONEY,SCK.CHARGEKIND "
                        +"FROM H_DEAL_ADVANCE HDA,H_LEAVEHOS_RECORD HLR,S_CHARGE_KIND SCK,H_CHARGE_TYPE HCT "
                        +"WHERE HLR.FEETYPEID=SCK.CHARGEKINDID "
                        +"AND HDA.INHOSID = HLR.INHOSID "
                        +"AND HDA.CURRENTINHOSMARK = HLR.CURRENTINHOSMARK "
                        +"AND HDA.PAYMODEID=HCT.CHARGETYPEID "
                        +"AND HCT.CHARGETYPE='支票' "
                        +"AND HDA.OPERATEDATE>@STARTTIME AND HDA.OPERATEDATE<=@ENDTIME "
                        +querychargekindID+queryHDA
                        +"GROUP BY SCK.CHARGEKIND "
                        +"UNION ALL "
                        +"SELECT COALESCE(SUM(HAR.PAYMONEY),0) AS ADVANCEMONEY,SCK.CHARGEKIND "
                        +"FROM H_ADVANCE_RECORD HAR,H_INHOS_RECORD HIR,S_CHARGE_KIND SCK,H_CHARGE_TYPE HCT "
                        +"WHERE HIR.FEETYPEID=SCK.CHARGEKINDID "
                        +"AND HAR.INHOSID = HIR.INHOSID "
                        +"AND HAR.CURRENTINHOSMARK = HIR.CURRENTINHOSMARK "
                        +"AND HAR.PAYMODEID=HCT.CHARGETYPEID "
                        +"AND HCT.CHARGETYPE='支票' "
                        +"AND HAR.OPERATEDATE>@STARTTIME AND HAR.OPERATEDATE<=@ENDTIME "
                        +querychargekindID+queryHAR
                        +"GROUP BY SCK.CHARGEKIND ) T GROUP BY CHARGEKIND ";
                    #endregion

                    #region 发票数
                    // COUNT never returns null, so COALESCE here has no effect. Charge kinds with
                    // no settlement in the range give no row at all, not a row with zero.
                    strSql_invoiceNum=@"SELECT COALESCE(COUNT(DISTINCT(HBR.INVOICEID)),0) AS INVOICENUM,SCK.CHARGEKIND " //从结算记录里读发票数
                        +"FROM H_BALANCE_RECORD HBR,H_LEAVEHOS_RECORD HLR,S_CHARGE_KIND SCK "
                        +"WHERE HBR.INHOSID=HLR.INHOSID " 
                        +"AND HBR.CURRENTINHOSMARK=HLR.CURRENTINHOSMARK "
                        +"AND HLR.FEETYPEID=SCK.CHARGEKINDID " 
                        +"AND HLR.LEAVEHOSTRANSACTDATE>@STARTTIME " 
                        +"AND HLR.LEAVEHOSTRANSACTDATE<=@ENDTIME "
                        +querychargekindID+queryHLR
                        +"GROUP BY SCK.CHARGEKIND ";
                    #endregion

                    #region 退发票数
                    // Each voided original invoice counts once, however many use-detail rows refer
                    // to it.
                    strSql_reinvoiceNum=@"SELECT COALESCE(COUNT(DISTINCT(TI.OLDINVOICE)),0) AS REINVOICENUM,SCK.CHARGEKIND " //从发票表里读退发票数
                        +@"FROM T_INVOICEUSEDETAIL TI,H_BALANCE_RECORD HBR,H_LEAVEHOS_RECORD HLR,S_CHARGE_KIND SCK "
                        +@"WHERE TI.INVOICETYPE='出院发票' " 
                        +@"AND HBR.INVOICEID=TI.OLDINVOICE "
                        +@"AND HBR.INHOSID=HLR.INHOSID " 
                        +@"AND HBR.CURRENTINHOSMARK=HLR.CURRENTINHOSMARK "
                        +@"AND HLR.FEETYPEID=SCK.CHARGEKINDID " 
                        +@"AND TI.OPERATEDATE>@STARTTIME AND TI.OPERATEDATE<=@ENDTIME " 
                        +@"AND (TI.INVOICESTATE=2 OR TI.INVOICESTATE=3) "
                        +querychargekindID+queryTI
                        +@"GROUP BY SCK.CHARGEKIND ";//退发票数量
                    #endregion
                }
                else if(type=="refund")//统计明细
                {
                    #region 账目金额
                    // The refund detail reads cancelled discharge charges (CANCELMARK 2) and
                    // negates amount and money so that refunds show as positive figures. This
                    // branch never sets the other seven strings.
                    strSql_bill ="SELECT DSI.CHARGEITEM,HLD.UNITPRICE,(HLD.AMOUNT)*-1 AS AMOUNT,(HLD.MONEY)*-1 AS MONEY,HLD.OPERATEDATE"
                        + " FROM H_LEAVEHOSCHARGE_DETAIL HLD,T_MEDICARE_INOUTAUDITING TMI,D_SUMMARY_INFO DSI"
                        + " WHERE HLD.INHOSID=TMI.INHOSID AND HLD.CURRENTINHOSMARK=TMI.INHOSNUMBER"
                        + " AND HLD.ITEMID=DSI.ITEMID"
                        + " AND HLD.OPERATEDATE>@STARTTIME AND HLD.OPERATEDATE<=@ENDTIME " +querychargekindID
                        + " AND HLD.CANCELMARK=2 ";
                    #endregion
                }

                // All four parameters are always bound, even when a filter was removed and its
                // placeholder no longer appears in the SQL.
                QueryParameterCollection qPC = new QueryParameterCollection(4);
                // The range values go into every query, each of which compares one or more date
                // columns against them.
                qPC.Add("@STARTTIME",startTime);
                // endTime is an inclusive upper bound in all eight queries.
                qPC.Add("@ENDTIME",endTime);
                // The literal filter value is still bound as a string when the charge-kind
                // condition was removed.
                qPC.Add("@CHARGEKINDID",chargekindID);
                // The operator id is compared as a string with the operator columns named in the
                // fragments.
                qPC.Add("@OPERATORID",operatorID);

                // Result tables are named 0 to 7 in this fixed order. Callers read them by these
                // names, so the order and names must not change.
                data.ExecuteDataset(strSql_bill,qPC,dsResult,"0");
                // Table 1 holds one row per charge kind with the discount, balance, arrears and
                // personal-account sums.
                data.ExecuteDataset(strSql_final,qPC,dsResult,"1");
                // Table 2 holds the net cash advance per charge kind, and table 3 below holds the
                // cheque equivalent.
                data.ExecuteDataset(strSql_advanceCash,qPC,dsResult,"2");
                data.ExecuteDataset(strSql_advanceCheque,qPC,dsResult,"3");
                // Tables 4 and 5 hold advance receipts by the date they were taken, including
                // patients still in hospital.
                data.ExecuteDataset(strSql_deposit_cash,qPC,dsResult,"4");
                data.ExecuteDataset(strSql_deposit_cheque,qPC,dsResult,"5");
                // Table 6 counts distinct settlement invoices per charge kind, and table 7 counts
                // distinct voided original invoices.
                data.ExecuteDataset(strSql_invoiceNum,qPC,dsResult,"6");
                data.ExecuteDataset(strSql_reinvoiceNum,qPC,dsResult,"7");

                // In the refund case, table 0 holds the detail rows and tables 1 to 7 come from
                // empty query strings.
                return dsResult;
            }
            catch(Exception ex)
            {
                // The message of the first failing query is passed on, and the remaining queries
                // never run.
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 门诊工作量统计
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="sickTypeID">病人类型</param>
        /// <param name="operatorID">统计人员</param>
        /// <param name="type">账目|退费</param>
        /// <returns></returns>
        public DataSet QueryClinicChargeByRebateType(DateTime startTime,DateTime endTime,string sickTypeID,
            string operatorID,string type)
        {
            // Any failure comes back as LogonException.
            try
            {
                // The single result goes into this DataSet.
                DataSet dsResult=new DataSet();

                // The sick-type and operator conditions are appended to both halves of the union,
                // so charges and refunds are filtered alike.
                string querySickTypeID="AND DDA.SICKTYPEID=@SICKTYPEID ";
                // Both fragments target D_DETAIL_ACCOUNT (DDA), the only billing table in either
                // clinic query.
                string queryOperatorID="AND DDA.OPERATORID=@OPERATORID ";

                // SqlStr stays empty when type is neither account nor refund, and that empty text
                // is still passed to ExecuteDataset.
                string SqlStr="";

                if(sickTypeID=="全部")
                {
                    // Removing this condition drops both the text and, further down, the
                    // parameter.
                    querySickTypeID="";
                }

                if(operatorID=="全部")
                {
                    // The operator filter is removed in the same way.
                    queryOperatorID="";
                }

                if(type=="account")
                {
                    // CHARGE sums the rows with CANCELMARK 0 or 1, and REFUND negates the sum of
                    // rows with CANCELMARK 2. For example, charges of 100 and 50 plus a cancel row
                    // stored as -30 give CHARGE 150 and REFUND 30 for that report item. The range
                    // excludes its start and includes its end.
                    SqlStr ="SELECT REPORTITEM,SUM(CHARGE) AS CHARGE,SUM(REFUND) AS REFUND FROM"
                        + "( SELECT DSI.REPORTITEM,SUM(DDA.MONEY) AS CHARGE,0 AS REFUND "
                        + " FROM D_DETAIL_ACCOUNT DDA,D_SUMMARY_INFO DSI"
                        + " WHERE DDA.ITEMID=DSI.ITEMID AND (DDA.CANCELMARK=0 OR DDA.CANCELMARK=1)"
                        + " AND DDA.OPERATEDATE>@STARTTIME AND DDA.OPERATEDATE<=@ENDTIME "  + querySickTypeID
                        + queryOperatorID
                        + " GROUP BY DSI.REPORTITEM"
                        + " UNION ALL"
                        + " SELECT DSI.REPORTITEM,0 AS CHARGE,SUM(DDA.MONEY)*-1 AS REFUND"
                        + " FROM D_DETAIL_ACCOUNT DDA,D_SUMMARY_INFO DSI"
                        + " WHERE DDA.ITEMID=DSI.ITEMID AND DDA.CANCELMARK=2"
                        + " AND DDA.OPERATEDATE>@STARTTIME AND DDA.OPERATEDATE<=@ENDTIME " + querySickTypeID
                        + queryOperatorID
                        + " GROUP BY DSI.REPORTITEM ) T GROUP BY REPORTITEM ";
                }
                else if(type=="refund")
                {
                    // The refund detail lists each cancelled row on its own, with amount and money
                    // negated, with no grouping.
                    SqlStr="SELECT DSI.CHARGEITEM,DDA.UNITPRICE,(DDA.AMOUNT)*-1 AS AMOUNT,(DDA.MONEY)*-1 AS MONEY,DDA.OPERATEDATE"
                        +" FROM D_DETAIL_ACCOUNT DDA,D_SUMMARY_INFO DSI"
                        +" WHERE DDA.ITEMID=DSI.ITEMID"
                        +" AND DDA.OPERATEDATE>@STARTTIME AND DDA.OPERATEDATE<=@ENDTIME " +querySickTypeID
                        +queryOperatorID
                        +" AND DDA.CANCELMARK=2 ";
                }
                
                // Up to four parameters are added, depending on which filters stay.
                QueryParameterCollection qPC = new QueryParameterCollection(4);
                // The range parameters are bound in every case.
                qPC.Add("@STARTTIME",startTime);
                qPC.Add("@ENDTIME",endTime);
                // A parameter is added only when its condition is in the SQL, unlike the inpatient
                // report, which always binds all of them.
                if(sickTypeID!="全部")qPC.Add("@SICKTYPEID",sickTypeID);
                // The condition text and the parameter are decided by the same comparison, so the
                // two always agree.
                if(operatorID!="全部")qPC.Add("@OPERATORID",operatorID);

                // No table name is given, so the result table takes the data layer's default name.
                data.ExecuteDataset(SqlStr,qPC,dsResult);

                // The caller receives one table with either summary rows or detail rows, depending
                // on type.
                return dsResult;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 根据就诊号查询医保申请信息
        /// </summary>
        /// <param name="registerID"></param>
        /// <returns></returns>
        public DataSet FindByRegisterID(string registerID)
        {	
            // Errors are wrapped in LogonException.
            try
            {
                string strSql = "";
                QueryParameterCollection QPC;
                // The result fills the typed audit DataSet.
                MedicareInOutAuditingData entityData = new MedicareInOutAuditingData();

                // SICKNESSNAME is an alias of INHOSDIAGNOSE, placed ahead of A.* so callers can
                // read the diagnosis under that name. Columns that share a name in A and B appear
                // twice in the result.
                strSql=" SELECT A.INHOSDIAGNOSE AS SICKNESSNAME,A.*,B.* " 
                    +" FROM T_MEDICARE_INOUTAUDITING A,T_PATIENT_INFO B"
                    +" WHERE A.DIAGNOSEID = B.DIAGNOSEID "
                    +" AND A.REGISTERID = @REGISTERID ";
                
                // A single parameter selects by registration id.
                QPC = new QueryParameterCollection(1);
                // Several audit rows with the same REGISTERID all come back, each joined with its
                // patient row.
                QPC.Add("@REGISTERID", registerID);

                // A registration without a matching patient row returns no rows, because of the
                // inner join on DIAGNOSEID.
                data.ExecuteDataset(strSql, QPC, entityData, "T_MEDICARE_INOUTAUDITING");
                return entityData;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 取得医保结算报表数据
        /// </summary>
        /// <param name="inhosID"></param>
        /// <param name="currentMark"></param>
        /// <returns></returns>
        public DataSet getMedicareDetailReportData(string inhosID,int currentMark)
        {	
            // Both the not-found case below and database errors leave the method as
            // LogonException.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection qPC;
                DataSet dsResult=new DataSet();
                
                // Only settlement rows with OPERATETYPE 1 and MIDACCOUNTMARK 0 are joined, and the
                // stay must still be in H_INHOS_RECORD. The _Leave variant instead takes
                // OPERATETYPE 3 from H_LEAVEHOS_RECORD and leaves out INDUSTRIALINJURY and
                // WORKUNITID.
                strSql  = "SELECT A.MEDICARESAFETYID,A.PATIENTNAME,A.SEX,A.AGE,A.IDENTITYCARD,A.WORKUNIT,B.INHOSTIMES,B.INHOSID," 
                            + "B.OFFICEBEDID,B.ENTERHOSDATE,B.TOTALCONSUMEMONEY,B.DIAGNOSEID,C.OFFICE,E.PERSONALMONEY,D.PERSONTYPE,"
                            + "F.INDUSTRIALINJURY,F.WORKUNITID,E.INHOSDAYS,E.LEAVEHOSDATE,E.BALANCEID,F.MEDICARETOTAL,E.SPECIALMONEY,"
                            + "E.DISCOUNTPAY,E.PERSONALACCOUNTPAY,F.INHOSDIAGNOSE,F.DIAGNOSECARDID,F.OUTHOSDIAGNOSE,F.HEALCOMPLEXION,"
                            + "F.C_COMMUNITYNAME,F.C_COMMUNITYNUM,F.C_HOUSEHOLDCARDNUM,F.C_TIMEJOINMEDICARE,F.R_TREATMENT,F.R_RELATIVETEL,F.SINGLEDISEASEID "
                            + "FROM T_PATIENT_INFO A,H_INHOS_RECORD B,T_OFFICE C,T_MEDIPERSON_TYPE D, "
                            + "H_BALANCE_RECORD E,T_MEDICARE_INOUTAUDITING F "
                            + "WHERE F.PERSONTYPEID = D.PERSONTYPEID AND F.INHOSID = @INHOSID AND F.INHOSNUMBER = @CURRENTMARK AND F.INHOSID = B.INHOSID"
                            + " AND F.INHOSNUMBER = B.CURRENTINHOSMARK AND F.DIAGNOSEID = A.DIAGNOSEID "
                            + " AND B.INHOSOFFICEID = C.OFFICEID " 
                            + " AND E.INHOSID = B.INHOSID AND F.INHOSNUMBER = E.CURRENTINHOSMARK " 
                            //住院结算记录行中审核状态为1的小记为最后一次结算
                            + " and E.OPERATETYPE = 1 and E.MIDACCOUNTMARK = 0 " ;

                // The stay id and the stay number select the audit row.
                qPC = new QueryParameterCollection(2);
                qPC.Add( "@INHOSID",inhosID);
                // currentMark is bound as an int and compared with INHOSNUMBER, and through it
                // with the stay and settlement marks.
                qPC.Add( "@CURRENTMARK",currentMark);

                // The summary rows go into a table named PersonInfo, which the row count check and
                // the BALANCEID read below depend on.
                data.ExecuteDataset(strSql, qPC, dsResult, "PersonInfo");
                // An empty result raises an error instead of returning an empty report, so a stay
                // that has not been settled cannot be printed.
                if ( dsResult.Tables["PersonInfo"].Rows.Count == 0 )
                {
                    // This exception is thrown inside the try, so the catch wraps it again. The
                    // caller gets a LogonException whose inner exception is this one, with the
                    // same message.
                    throw new LogonException("没有找到结算记录，his没有结算。");
                }
                string balanceID;
                // When several settlements match, only the first row's BALANCEID is used to load
                // the detail. The rows have no ORDER BY, so which one comes first is up to the
                // database.
                balanceID = dsResult.Tables["PersonInfo"].Rows[0]["BALANCEID"].ToString();
                // The detail rows come from T_MEDICAREBALANCE_DETAIL, selected by the settlement
                // id just read.
                strSql = " SELECT * FROM T_MEDICAREBALANCE_DETAIL WHERE BALANCEID = @BALANCEID ";
                qPC = new QueryParameterCollection(1);
                // BALANCEID is bound as the string form of the value read from PersonInfo.
                qPC.Add("@BALANCEID",balanceID);
                // The detail goes into the same DataSet under its own table name, so the caller
                // receives both tables together.
                data.ExecuteDataset(strSql,qPC,dsResult,"T_MEDICAREBALANCE_DETAIL");

                return dsResult;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 此方法从方法getMedicareDetailReportData（）改动而来
        /// 为了兼容，医保出院打印（不是中间结算）
        /// 修改医保结算打印报表按结帐时间顺序提取
        /// </summary>
        /// <param name="inhosID"></param>
        /// <param name="currentMark"></param>
        /// <returns></returns>
        public DataSet getMedicareDetailReportData_Leave(string inhosID, int currentMark)
        {
            // Errors and the not-found case are wrapped in LogonException.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection qPC;
                DataSet dsResult = new DataSet();

                // This version reads the discharged-stay table and settlement rows with
                // OPERATETYPE 3 and MIDACCOUNTMARK 0, so it finds stays that are already
                // discharged and finally settled.
                strSql = "SELECT A.MEDICARESAFETYID,A.PATIENTNAME,A.SEX,A.AGE,A.IDENTITYCARD,A.WORKUNIT,B.INHOSTIMES,B.INHOSID,"
                            + "B.OFFICEBEDID,B.ENTERHOSDATE,B.TOTALCONSUMEMONEY,B.DIAGNOSEID,C.OFFICE,E.PERSONALMONEY,D.PERSONTYPE,"
                            + "E.INHOSDAYS,E.LEAVEHOSDATE,E.BALANCEID,F.MEDICARETOTAL,E.SPECIALMONEY,"
                            + "E.DISCOUNTPAY,E.PERSONALACCOUNTPAY,F.INHOSDIAGNOSE,F.DIAGNOSECARDID,F.OUTHOSDIAGNOSE,F.HEALCOMPLEXION,"
                            + "F.C_COMMUNITYNAME,F.C_COMMUNITYNUM,F.C_HOUSEHOLDCARDNUM,F.C_TIMEJOINMEDICARE,F.R_TREATMENT,F.R_RELATIVETEL,F.SINGLEDISEASEID "
                            + "FROM T_PATIENT_INFO A,H_LEAVEHOS_RECORD B,T_OFFICE C,T_MEDIPERSON_TYPE D, "
                            + "H_BALANCE_RECORD E,T_MEDICARE_INOUTAUDITING F "
                            + "WHERE F.PERSONTYPEID = D.PERSONTYPEID AND F.INHOSID = @INHOSID AND F.INHOSNUMBER = @CURRENTMARK "
                            + "AND F.INHOSID = B.INHOSID"
                            + " AND F.INHOSNUMBER = B.CURRENTINHOSMARK AND F.DIAGNOSEID = A.DIAGNOSEID "
                            + " AND B.INHOSOFFICEID = C.OFFICEID "
                            + " AND E.INHOSID = B.INHOSID AND F.INHOSNUMBER = E.CURRENTINHOSMARK "
                //住院结算记录行中审核状态为1的小记为最后一次结算
                            + " and E.OPERATETYPE = 3 and E.MIDACCOUNTMARK = 0 ";

                // The parameters match those of getMedicareDetailReportData.
                qPC = new QueryParameterCollection(2);
                qPC.Add("@INHOSID", inhosID);
                qPC.Add("@CURRENTMARK", currentMark);

                // The summary goes into PersonInfo, as in the in-hospital version.
                data.ExecuteDataset(strSql, qPC, dsResult, "PersonInfo");
                if (dsResult.Tables["PersonInfo"].Rows.Count == 0)
                {
                    // This is thrown inside the try and wrapped again by the catch, so the caller
                    // sees it as the inner exception.
                    throw new LogonException("没有找到结算记录，his没有结算。");
                }
                string balanceID;
                // As above, the detail comes from the first matching settlement only.
                balanceID = dsResult.Tables["PersonInfo"].Rows[0]["BALANCEID"].ToString();
                // The detail query is the same as in the in-hospital version.
                strSql = " SELECT * FROM T_MEDICAREBALANCE_DETAIL WHERE BALANCEID = @BALANCEID ";
                qPC = new QueryParameterCollection(1);
                qPC.Add("@BALANCEID", balanceID);
                // Both tables are returned in one DataSet.
                data.ExecuteDataset(strSql, qPC, dsResult, "T_MEDICAREBALANCE_DETAIL");

                return dsResult;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        //医保住院登记病人读取病人信息查询
        public DataSet QueryMedicareInhosPatient(string starttime,string endtime,string patientname,string operatorname,string inhosdiagnose)
        {
            // Failures are wrapped in LogonException.
            try
            {
                string strSql="";
                DataSet dsResult=new DataSet();

                // Only registrations with STATUSFLAG 0 or 1 are listed, and only those with an
                // in-audit operator in T_OPERATOR. The range excludes its start and includes its
                // end, and the start and end values are bound as the strings passed in.
                strSql="SELECT TMI.INHOSID,TMI.INHOSNUMBER,TPI.PATIENTNAME,TMI.INHOSDIAGNOSE,TMI.INAUDITINGTIME,OP.OPERATORNAME " +
                        "FROM T_MEDICARE_INOUTAUDITING TMI, T_OPERATOR OP,T_PATIENT_INFO TPI " +
                        "WHERE (STATUSFLAG=0 OR STATUSFLAG=1) " +
                        "AND TPI.DIAGNOSEID=TMI.DIAGNOSEID " +
                        "AND OP.OPERATORID=TMI.INAUDITINGPERSONID " +
                        "AND INAUDITINGTIME>@STARTTIME " +
                        "AND INAUDITINGTIME<=@ENDTIME";
                // Empty strings mean "no filter". A null argument is not equal to string.Empty, so
                // it adds the condition and binds a pattern of two percent signs, which matches
                // any non-null value.
                if(patientname!=string.Empty)
                {
                    // Each optional condition is added to the text by the same test that later
                    // binds its parameter.
                    strSql=strSql+" AND TPI.PATIENTNAME like @PATIENTNAME";
                }
                if(operatorname!=string.Empty)
                {
                    // The operator filter matches the name of the in-audit operator.
                    strSql=strSql+" AND OP.OPERATORNAME like @OPERATORNAME";
                }
                if(inhosdiagnose!=string.Empty)
                {
                    // The diagnosis filter matches the text stored in INHOSDIAGNOSE.
                    strSql=strSql+" AND TMI.INHOSDIAGNOSE like @INHOSDIAGNOSE";
                }
                // At most five parameters are added: the two range values and up to three search
                // terms.
                QueryParameterCollection qPC = new QueryParameterCollection(5);
                // The start time is bound as a string, and the database does the comparison.
                qPC.Add("@STARTTIME",starttime);
                qPC.Add("@ENDTIME",endtime);
                // The term is wrapped in percent signs for a contains-match. Percent or underscore
                // characters typed by the user act as wildcards.
                if(patientname!=string.Empty)qPC.Add("@PATIENTNAME","%"+patientname+"%");
                // For example, operatorname "Li" binds "%Li%" and matches any operator name that
                // contains Li.
                if(operatorname!=string.Empty)qPC.Add("@OPERATORNAME","%"+operatorname+"%");
                if(inhosdiagnose!=string.Empty)qPC.Add("@INHOSDIAGNOSE","%"+inhosdiagnose+"%");
                // The rows go into a plain DataSet, under the audit table name.
                data.ExecuteDataset(strSql,qPC,dsResult,"T_MEDICARE_INOUTAUDITING");
                return dsResult;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 删除医保表的数据
        /// </summary>
        /// <param name="diagnoseID"></param>
        public void DeleteByDiagnoseID(string diagnoseID)
        {
            // Errors are wrapped in LogonException.
            try
            {
                string strSql="";
                // Every audit record of the patient is removed, across all stays and
                // registrations.
                strSql="DELETE FROM T_MEDICARE_INOUTAUDITING WHERE DIAGNOSEID=@DIAGNOSEID";
                // The patient is chosen by DIAGNOSEID alone.
                QueryParameterCollection qPC = new QueryParameterCollection(1);
                qPC.Add("@DIAGNOSEID",diagnoseID);
                // The number of deleted rows is not checked, so an unknown DIAGNOSEID deletes
                // nothing and raises no error.
                data.ExecuteNonQuery(strSql,qPC);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        //更新医保表的数据:STATUSFLAG为2表示已经结算
        public void UpdateByRegisterID(string registerID)
        {	
            // Failures come back as LogonException.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                // Status 2 marks the registration as settled. It is set without regard to the
                // current status.
                strSql = "UPDATE T_MEDICARE_INOUTAUDITING SET STATUSFLAG=2 WHERE REGISTERID=@REGISTERID";

                // One parameter selects by registration id.
                QueryParameterCollection qPC = new QueryParameterCollection(1);
                qPC.Add("@REGISTERID", registerID);
                // Every row with this REGISTERID is set to status 2. An unknown id changes nothing
                // and is not reported.
                data.ExecuteNonQuery(strSql, qPC);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        //更新医保表的数据:STATUSFLAG为1表示已经入院
        public void UpdateByRegisterID(string registerID,DataRow drInHosRecord)
        {	
            // Conversion errors from the row and database errors are both wrapped in
            // LogonException.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                // The registration is linked to the new stay, and its office, date, diagnosis and
                // fee type are copied from the in-hospital record. Status 1 marks it admitted.
                strSql = "UPDATE T_MEDICARE_INOUTAUDITING SET INHOSID=@INHOSID,INHOSNUMBER=@CURRENTINHOSMARK,STATUSFLAG = 1,"
                    + "INHOSOFFICEID = @INHOSOFFICEID,INHOSDATE = @INHOSDATE,INHOSDIAGNOSE = @INHOSDIAGNOSE,FEETYPEID = @FEETYPEID "
                    + "WHERE REGISTERID=@REGISTERID";

                // Seven parameters are bound, one for each placeholder in the statement.
                QueryParameterCollection qPC = new QueryParameterCollection(7);
                qPC.Add("@REGISTERID", registerID);
                // INHOSID is bound as the string form of the in-hospital record's value.
                qPC.Add("@INHOSID", drInHosRecord["INHOSID"].ToString());
                // The row must have non-null CURRENTINHOSMARK and ENTERHOSDATE. Convert throws on
                // DBNull, and the caller receives that as a LogonException.
                qPC.Add("@CURRENTINHOSMARK", Convert.ToInt32(drInHosRecord["CURRENTINHOSMARK"]));
                // The office id is copied as a string.
                qPC.Add("@INHOSOFFICEID", drInHosRecord["INHOSOFFICEID"].ToString());
                // ENTERHOSDATE from the in-hospital row is written into the audit column
                // INHOSDATE.
                qPC.Add("@INHOSDATE", Convert.ToDateTime(drInHosRecord["ENTERHOSDATE"]));
                qPC.Add("@INHOSDIAGNOSE", drInHosRecord["ENTERHOSDIAGNOSEID"].ToString());
                // The fee type is copied so that later lookups by FEETYPEID see the stay's fee
                // type.
                qPC.Add("@FEETYPEID", drInHosRecord["FEETYPEID"].ToString());
                // After this update, FindPatientByRegisterID no longer finds the registration,
                // since it requires STATUSFLAG 0. The stay keys written here are what the
                // stay-based lookups match on.
                data.ExecuteNonQuery(strSql, qPC);
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 通过dignoseCardID查询医保info
        /// </summary>
        /// <param name="diagnoseCardID"></param>
        /// <returns></returns>
        public DataSet FindRegisterIDByDiagnoseCardID(string diagnoseCardID)
        {	
            // Errors are wrapped in LogonException.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection QPC;
                MedicareInOutAuditingData entityData = new MedicareInOutAuditingData();

                // Rows are sorted newest in-audit time first, so row 0 holds the latest
                // registration for the card. Each row carries the audit columns and then the
                // patient columns.
                strSql=" SELECT A.*,B.* FROM T_MEDICARE_INOUTAUDITING A,T_PATIENT_INFO B"
                    +" WHERE A.DIAGNOSEID = B.DIAGNOSEID "
                    +" AND A.DIAGNOSECARDID = @DIAGNOSECARDID ORDER BY A.INAUDITINGTIME DESC" ;
                
                // One parameter selects by diagnose card id.
                QPC = new QueryParameterCollection(1);
                QPC.Add("@DIAGNOSECARDID", diagnoseCardID);

                // A card with no registrations gives an empty table, not an error.
                data.ExecuteDataset(strSql, QPC, entityData, "T_MEDICARE_INOUTAUDITING");
                return entityData;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        
        /// <summary>
        /// 根据就诊号查询病人基本信息
        /// </summary>
        /// <param name="registerID"></param>
        /// <returns></returns>
        public DataSet FindPatientByRegisterID(string registerID)
        {	
            // Errors are wrapped in LogonException.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection QPC;
                // The result fills a patient-info typed DataSet, not the audit DataSet used by the
                // other lookups.
                DataSet entityData = new EntityData.His.Common.PatientInfoData();

                strSql=" SELECT T_PATIENT_INFO.*,T_MEDICARE_INOUTAUDITING.INHOSOFFICEID,"
                    +"T_MEDICARE_INOUTAUDITING.FEETYPEID,T_MEDICARE_INOUTAUDITING.INHOSDATE "
                    +" FROM T_MEDICARE_INOUTAUDITING,T_PATIENT_INFO" 
                    +" WHERE T_MEDICARE_INOUTAUDITING.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID"
                    +" AND STATUSFLAG = 0 AND T_MEDICARE_INOUTAUDITING.REGISTERID = @REGISTERID";
                // One parameter selects by registration id.
                QPC = new QueryParameterCollection(1);
                QPC.Add("@REGISTERID", registerID);

                // The result fills the patient-info typed DataSet. The three audit columns are
                // added to T_PATIENT_INFO beside the patient columns.
                data.ExecuteDataset(strSql, QPC, entityData, "T_PATIENT_INFO");
                return entityData;
            }
            catch(Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 单病种查询
        /// </summary>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet QuerySingleDiseaseInfo(string officeId)
        {
            try
            {
                string strSql = "";
                DataSet dsResult = new DataSet();
                // The collection stays empty in the all-offices case, because that query has no
                // placeholder.
                QueryParameterCollection qpc = new QueryParameterCollection(1);

                // An empty officeId lists single-disease patients across all offices. Otherwise
                // only the given in-hospital office is listed.
                if (officeId == string.Empty)
                {
                    // Audit rows are joined to in-hospital records by DIAGNOSEID, not by stay. A
                    // patient with two audit rows and one in-hospital record therefore appears
                    // twice. Each row carries a constant MARK of 0.
                    strSql =  "SELECT HIR.INHOSID,TPI.PATIENTNAME,TPI.SEX,HIR.OFFICEBEDID,HIR.TOTALCONSUMEMONEY,HIR.ADVANCEMONEY, "
                                + "SSI.SICKNESSNAME,TMI.SINGLELIMITMONEY,TMI.SINGLEREMINDMONEY,TOF.OFFICE,0 AS MARK "
                                + "FROM T_MEDICARE_INOUTAUDITING TMI,T_OFFICE TOF,H_INHOS_RECORD HIR,T_PATIENT_INFO TPI,T_SINGLEDISEASE TSI,S_SICKNESSCODE SSI "
                                + "WHERE TMI.DIAGNOSEID=TPI.DIAGNOSEID AND TMI.DIAGNOSEID=HIR.DIAGNOSEID AND HIR.INHOSOFFICEID=TOF.OFFICEID "
                                + "AND TMI.SINGLEDISEASEID=TSI.SICKNESSID AND TSI.SICKNESSID=SSI.SICKNESSID ";
                }
                else
                {
                   // This is the same query as the all-offices case, restricted to the given
                   // in-hospital office.
                   strSql =  " SELECT HIR.INHOSID,TPI.PATIENTNAME,TPI.SEX,HIR.OFFICEBEDID,HIR.TOTALCONSUMEMONEY,HIR.ADVANCEMONEY, "
                             + " SSI.SICKNESSNAME,TMI.SINGLELIMITMONEY,TMI.SINGLEREMINDMONEY,TOF.OFFICE,0 AS MARK "
                             + " FROM T_MEDICARE_INOUTAUDITING TMI,T_OFFICE TOF,H_INHOS_RECORD HIR,T_PATIENT_INFO TPI,T_SINGLEDISEASE TSI,S_SICKNESSCODE SSI "
                             + " WHERE TMI.DIAGNOSEID=TPI.DIAGNOSEID AND TMI.DIAGNOSEID=HIR.DIAGNOSEID AND HIR.INHOSOFFICEID=TOF.OFFICEID "
                             + " AND TMI.SINGLEDISEASEID=TSI.SICKNESSID AND TSI.SICKNESSID=SSI.SICKNESSID AND HIR.INHOSOFFICEID=@OFFICEID ";
                   // The office parameter is added only in this branch, where the text uses it.
                   qpc.Add("@OFFICEID", officeId);
                }

                // Whichever branch ran, the rows go into dsResult.
                data.ExecuteDataset(strSql,qpc ,dsResult, "");

                return dsResult;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过就诊号来更新出院诊断，SIX算法需要用到
        /// </summary>
        /// <param name="registerID"></param>
        /// <param name="outHosDiagnose"></param>
        public void UpdateByRegisterID(string registerID, string outHosDiagnose)
        {
            // The zero-row check below and any database error both leave the method as
            // LogonException.
            try
            {
                string strSql = "";
                SqlStruct sqlStruct = new SqlStruct();
                QueryParameterCollection qPC = new QueryParameterCollection();

                strSql = "UPDATE T_MEDICARE_INOUTAUDITING SET OUTHOSDIAGNOSE = :OUTHOSDIAGNOSE WHERE REGISTERID=@REGISTERID";
                // The registration id is bound for the WHERE clause.
                qPC.Add("@REGISTERID", registerID );
                // The diagnosis text is bound as given.
                qPC.Add("@OUTHOSDIAGNOSE", outHosDiagnose);
                // i receives the count that ExecuteNonQuery returns for the update.
                int i = data.ExecuteNonQuery(strSql, qPC);
                // A zero row count is treated as failure, so an unknown registration id raises an
                // error here, unlike the other update methods.
                if (0 == i)
                {
                    // This exception is thrown inside the try, so the catch wraps it in
                    // LogonException with the same message.
                    throw new Exception("出院诊断更新失败！");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// No try block here, so data-layer exceptions reach the caller unwrapped, unlike the
        /// methods above.
        /// </summary>
        public DataSet FindMedicareinfoByIhosID(string inhosID,int INHOSNUMBER)
        {
            // Inner joins to T_MEDIPERSON_TYPE and T_REBATETYPE mean a stay whose person type or
            // rebate id has no lookup row returns an empty table.
            string pSql="select b.PERSONTYPE,c.REBATENAME,a.REBATEID from T_MEDICARE_INOUTAUDITING a," +
                "T_MEDIPERSON_TYPE b,T_REBATETYPE c where b.PERSONTYPEID=a.PERSONTYPEID and c.REBATEID=a.REBATEID " +
                "and a.INHOSID=@INHOSID and a.INHOSNUMBER=@INHOSNUMBER";
            QueryParameterCollection qpc = new QueryParameterCollection(2);
            DataSet ds=new DataSet();
            qpc.Add( "@INHOSID", inhosID);
            qpc.Add( "@INHOSNUMBER", INHOSNUMBER);
            // No table name is given, so the table takes the data layer's default name.
            data.ExecuteDataset(pSql,qpc,ds);
            return ds;
        }
         
        public DataSet FindLImitedMoneyByInhosID(string inhosID,int INHOSNUMBER)
        {
            // The inner join to the single-disease table returns no rows for a stay without a
            // known single disease.
            string pSql="select a.SINGLELIMITMONEY,a.SINGLEREMINDMONEY from T_MEDICARE_INOUTAUDITING a," +
                "T_SINGLEDISEASE b where a.SINGLEDISEASEID=b.SICKNESSID and a.INHOSID=@INHOSID and a.INHOSNUMBER=@INHOSNUMBER";
            // Two parameters select the stay.
            QueryParameterCollection qpc = new QueryParameterCollection(2);
            DataSet ds=new DataSet();
            qpc.Add( "@INHOSID", inhosID);
            qpc.Add( "@INHOSNUMBER", INHOSNUMBER);
            // Errors from the data layer reach the caller unwrapped, as in
            // FindMedicareinfoByIhosID.
            data.ExecuteDataset(pSql,qpc,ds);
            return ds;
        }

        /// <summary>
        /// 一栏式处方清单
        /// </summary>
        /// <param name="inHosid"></param>
        /// <param name="inHosnumber"></param>
        /// <returns></returns>
        public DataSet GetSelfChargeDetail(string inHosid, int inHosnumber)
        {
            //病人自费明细入库表
            string pSql = " SELECT D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,"
                            +" H_INHOSCHARGE_DETAIL.UNITPRICE,SUM(H_INHOSCHARGE_DETAIL.AMOUNT) AS AMOUNT,"
                            +" SUM(H_INHOSCHARGE_DETAIL.MONEY) AS MONEY "
                            +" FROM H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,H_INHOS_RECORD,T_REBATETYPE,T_CHECK_COST "
                            +" WHERE H_INHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID "
                            +" AND H_INHOSCHARGE_DETAIL.ITEMID <> '01' AND H_INHOSCHARGE_DETAIL.ITEMID <> '02' AND H_INHOSCHARGE_DETAIL.ITEMID <> '03'"
                            +" AND H_INHOSCHARGE_DETAIL.ITEMID <> '04' "
                            +" AND H_INHOSCHARGE_DETAIL.CANCELMARK = 0 "
                            +" AND H_INHOSCHARGE_DETAIL.INHOSID = H_INHOS_RECORD.INHOSID "
                            +" AND H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK "
                            +" AND H_INHOS_RECORD.FEETYPEID = T_REBATETYPE.CHARGKINDID "
                            +" AND T_REBATETYPE.REBATEID = T_CHECK_COST.REBATEID "
                            +" AND H_INHOSCHARGE_DETAIL.MEDICARETYPE = T_CHECK_COST.CHECKID "
                            +" AND T_CHECK_COST.SELFRATE = 1 "
                            +" AND H_INHOS_RECORD.INHOSID = @INHOSID "
                            +" AND H_INHOS_RECORD.CURRENTINHOSMARK = @INHOSNUMBER "
                            +" GROUP BY D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,H_INHOSCHARGE_DETAIL.UNITPRICE "

                            +" UNION ALL "

                            +" SELECT D_SUMMARY_INFO.SUMMARY, T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX_DETAIL.UNIT,"
                            +" H_INHOSLEECHDOM_RECORD.UNITPRICE,SUM(H_INHOSLEECHDOM_RECORD.AMOUNT) AS AMOUNT,"
                            +" SUM(H_INHOSLEECHDOM_RECORD.MONEY) AS MONEY "
                            +" FROM H_INHOSLEECHDOM_RECORD ,H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_CODEX_DETAIL,H_INHOS_RECORD,T_REBATETYPE,T_MATERIA_COST "
                            +" WHERE H_INHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID "
                            +" AND H_INHOSLEECHDOM_RECORD.INHOSID = H_INHOSCHARGE_DETAIL.INHOSID"
                            +" AND H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK = H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK "
                            +" AND H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID = H_INHOSCHARGE_DETAIL.DETAILACCOUNTID "
                            +" AND H_INHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "
                            +" AND H_INHOSCHARGE_DETAIL.CANCELMARK = 0 "
                            +" AND H_INHOSCHARGE_DETAIL.INHOSID = H_INHOS_RECORD.INHOSID "
                            +" AND H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK "
                            +" AND H_INHOS_RECORD.FEETYPEID = T_REBATETYPE.CHARGKINDID "
                            +" AND T_REBATETYPE.REBATEID = T_MATERIA_COST.REBATEID "
                            +" AND H_INHOSLEECHDOM_RECORD.MEDICARETYPE = T_MATERIA_COST.MATERIAID "
                            +" AND T_MATERIA_COST.SELFRATE = 1 "
                            +" AND H_INHOS_RECORD.INHOSID = @INHOSID "
                            +" AND H_INHOS_RECORD.CURRENTINHOSMARK = @INHOSNUMBER "
                            +" GROUP BY D_SUMMARY_INFO.SUMMARY, T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.UNIT,H_INHOSLEECHDOM_RECORD.UNITPRICE "

                            +" UNION ALL "

                            +" SELECT D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,H_LEAVEHOSCHARGE_DETAIL.UNITPRICE,"
                            +" SUM(H_LEAVEHOSCHARGE_DETAIL.AMOUNT) AS AMOUNT,SUM(H_LEAVEHOSCHARGE_DETAIL.MONEY) AS MONEY "
                            +" FROM H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO,H_LEAVEHOS_RECORD,T_REBATETYPE,T_CHECK_COST "
                            +" WHERE H_LEAVEHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID "
                            +" AND H_LEAVEHOSCHARGE_DETAIL.ITEMID <> '01' "
                            +" AND H_LEAVEHOSCHARGE_DETAIL.ITEMID <> '02' "
                            +" AND H_LEAVEHOSCHARGE_DETAIL.ITEMID <> '03' "
                            +" AND H_LEAVEHOSCHARGE_DETAIL.ITEMID <> '04' "
                            +" AND H_LEAVEHOSCHARGE_DETAIL.CANCELMARK = 0 "
                            +" AND H_LEAVEHOSCHARGE_DETAIL.INHOSID = H_LEAVEHOS_RECORD.INHOSID "
                            +" AND H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK "
                            +" AND H_LEAVEHOS_RECORD.FEETYPEID = T_REBATETYPE.CHARGKINDID "
                            +" AND T_REBATETYPE.REBATEID = T_CHECK_COST.REBATEID "
                            +" AND H_LEAVEHOSCHARGE_DETAIL.MEDICARETYPE = T_CHECK_COST.CHECKID "
                            +" AND T_CHECK_COST.SELFRATE = 1 "
                            +" AND H_LEAVEHOS_RECORD.INHOSID = @INHOSID "
                            +" AND H_LEAVEHOS_RECORD.CURRENTINHOSMARK = @INHOSNUMBER "
                            +" GROUP BY D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,H_LEAVEHOSCHARGE_DETAIL.UNITPRICE "		

                            +" UNION ALL "

                            +" SELECT D_SUMMARY_INFO.SUMMARY, T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX_DETAIL.UNIT,"
                            +" H_LEAVEHOSLEECHDOM_RECORD.UNITPRICE,SUM(H_LEAVEHOSLEECHDOM_RECORD.AMOUNT) AS AMOUNT,"
                            +" SUM(H_LEAVEHOSLEECHDOM_RECORD.MONEY) AS MONEY "
                            +" FROM H_LEAVEHOSLEECHDOM_RECORD ,H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_CODEX_DETAIL,H_LEAVEHOS_RECORD,T_REBATETYPE,T_MATERIA_COST "
                            +" WHERE H_LEAVEHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID "
                            +" AND H_LEAVEHOSLEECHDOM_RECORD.INHOSID = H_LEAVEHOSCHARGE_DETAIL.INHOSID"
                            +" AND H_LEAVEHOSLEECHDOM_RECORD.CURRENTINHOSMARK = H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK "
                            +" AND H_LEAVEHOSLEECHDOM_RECORD.DETAILACCOUNTID = H_LEAVEHOSCHARGE_DETAIL.DETAILACCOUNTID "
                            +" AND H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "
                            +" AND H_LEAVEHOSCHARGE_DETAIL.CANCELMARK = 0 "
                            +" AND H_LEAVEHOSCHARGE_DETAIL.INHOSID = H_LEAVEHOS_RECORD.INHOSID "
                            +" AND H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK "
                            +" AND H_LEAVEHOS_RECORD.FEETYPEID = T_REBATETYPE.CHARGKINDID "
                            +" AND T_REBATETYPE.REBATEID = T_MATERIA_COST.REBATEID "
                            +" AND H_LEAVEHOSLEECHDOM_RECORD.MEDICARETYPE = T_MATERIA_COST.MATERIAID "
                            +" AND T_MATERIA_COST.SELFRATE = 1 "
                            +" AND H_LEAVEHOS_RECORD.INHOSID = @INHOSID "
                            +" AND H_LEAVEHOS_RECORD.CURRENTINHOSMARK = @INHOSNUMBER "
                            +" GROUP BY D_SUMMARY_INFO.SUMMARY, T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.UNIT,"
                            +" H_LEAVEHOSLEECHDOM_RECORD.UNITPRICE ";

            // The query above joins four parts: charge items, then drug records, first for the
            // stay in H_INHOS_RECORD and then for the same stay in H_LEAVEHOS_RECORD. It keeps
            // only items whose cost rule has SELFRATE 1. The charge-item parts leave out the four
            // listed item ids, and the drug parts have no such filter. Rows group by summary,
            // item, unit and unit price, so one item billed at two prices gives two rows.
            QueryParameterCollection qpc = new QueryParameterCollection(2);
            DataSet ds = new DataSet();
            qpc.Add("@INHOSID", inHosid);
            qpc.Add("@INHOSNUMBER", inHosnumber);
            // No try block surrounds this call, so data-layer exceptions reach the caller
            // unwrapped.
            data.ExecuteDataset(pSql, qpc, ds);
            return ds;
        }

        /// <summary>
        /// 医保个人账户现金支付清单
        /// </summary>
        /// <param name="inHosid"></param>
        /// <param name="inHosnumber"></param>
        /// <returns></returns>
        public DataSet GetYBJZFDetail(string inHosid, int inHosnumber)
        {
            // The two parts read charge items of the stay from the in-hospital and the discharged
            // tables, keeping only cost rules with SELFRATE 0. No drug records are included. The
            // same four item ids are left out as in GetSelfChargeDetail.
            string pSql = " SELECT D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,"
                            +" H_INHOSCHARGE_DETAIL.UNITPRICE,SUM(H_INHOSCHARGE_DETAIL.AMOUNT) AS AMOUNT,"
                            +" SUM(H_INHOSCHARGE_DETAIL.MONEY) AS MONEY "
                            +" FROM H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,H_INHOS_RECORD,T_REBATETYPE,T_CHECK_COST "
                            +" WHERE H_INHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID "
                            +" AND H_INHOSCHARGE_DETAIL.ITEMID <> '01' AND H_INHOSCHARGE_DETAIL.ITEMID <> '02' AND H_INHOSCHARGE_DETAIL.ITEMID <> '03'"
                            +" AND H_INHOSCHARGE_DETAIL.ITEMID <> '04' "
                            +" AND H_INHOSCHARGE_DETAIL.CANCELMARK = 0 "
                            +" AND H_INHOSCHARGE_DETAIL.INHOSID = H_INHOS_RECORD.INHOSID "
                            +" AND H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK "
                            +" AND H_INHOS_RECORD.FEETYPEID = T_REBATETYPE.CHARGKINDID "
                            +" AND T_REBATETYPE.REBATEID = T_CHECK_COST.REBATEID "
                            +" AND H_INHOSCHARGE_DETAIL.MEDICARETYPE = T_CHECK_COST.CHECKID "
                            +" AND T_CHECK_COST.SELFRATE = 0 "
                            +" AND H_INHOS_RECORD.INHOSID = @INHOSID "
                            +" AND H_INHOS_RECORD.CURRENTINHOSMARK = @INHOSNUMBER "
                            +" GROUP BY D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,H_INHOSCHARGE_DETAIL.UNITPRICE "		

                            +" UNION ALL "

                            +" SELECT D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,H_LEAVEHOSCHARGE_DETAIL.UNITPRICE,"
                            +" SUM(H_LEAVEHOSCHARGE_DETAIL.AMOUNT) AS AMOUNT,SUM(H_LEAVEHOSCHARGE_DETAIL.MONEY) AS MONEY "
                            +" FROM H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO,H_LEAVEHOS_RECORD,T_REBATETYPE,T_CHECK_COST "
                            +" WHERE H_LEAVEHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID "
                            +" AND H_LEAVEHOSCHARGE_DETAIL.ITEMID <> '01' "
                            +" AND H_LEAVEHOSCHARGE_DETAIL.ITEMID <> '02' "
                            +" AND H_LEAVEHOSCHARGE_DETAIL.ITEMID <> '03' "
                            +" AND H_LEAVEHOSCHARGE_DETAIL.ITEMID <> '04' "
                            +" AND H_LEAVEHOSCHARGE_DETAIL.CANCELMARK = 0 "
                            +" AND H_LEAVEHOSCHARGE_DETAIL.INHOSID = H_LEAVEHOS_RECORD.INHOSID "
                            +" AND H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK "
                            +" AND H_LEAVEHOS_RECORD.FEETYPEID = T_REBATETYPE.CHARGKINDID "
                            +" AND T_REBATETYPE.REBATEID = T_CHECK_COST.REBATEID "
                            +" AND H_LEAVEHOSCHARGE_DETAIL.MEDICARETYPE = T_CHECK_COST.CHECKID "
                            +" AND T_CHECK_COST.SELFRATE = 0 "
                            +" AND H_LEAVEHOS_RECORD.INHOSID = @INHOSID "
                            +" AND H_LEAVEHOS_RECORD.CURRENTINHOSMARK = @INHOSNUMBER "
                            +" GROUP BY D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,H_LEAVEHOSCHARGE_DETAIL.UNITPRICE ";

            // The same two stay parameters serve both parts of the union.
            QueryParameterCollection qpc = new QueryParameterCollection(2);
            DataSet ds = new DataSet();
            qpc.Add("@INHOSID", inHosid);
            qpc.Add("@INHOSNUMBER", inHosnumber);
            // Failures are not wrapped here, unlike the methods with a catch block.
            data.ExecuteDataset(pSql, qpc, ds);
            return ds;
        }

        /// <summary>
        /// 医院自费本清单
        /// </summary>
        /// <param name="inHosid"></param>
        /// <param name="inHosnumber"></param>
        /// <returns></returns>
        public DataSet GetJLYPDetail(string inHosid, int inHosnumber)
        {
            // Only drug records are read here, from the in-hospital and the discharged tables,
            // keeping material cost rules with SELFRATE 0. These are the same drug parts as in
            // GetSelfChargeDetail with the opposite SELFRATE value.
            string pSql = " SELECT D_SUMMARY_INFO.SUMMARY, T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX_DETAIL.UNIT,"
                            +" H_INHOSLEECHDOM_RECORD.UNITPRICE,SUM(H_INHOSLEECHDOM_RECORD.AMOUNT) AS AMOUNT,"
                            +" SUM(H_INHOSLEECHDOM_RECORD.MONEY) AS MONEY "
                            +" FROM H_INHOSLEECHDOM_RECORD ,H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_CODEX_DETAIL,H_INHOS_RECORD,T_REBATETYPE,T_MATERIA_COST "
                            +" WHERE H_INHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID "
                            +" AND H_INHOSLEECHDOM_RECORD.INHOSID = H_INHOSCHARGE_DETAIL.INHOSID"
                            +" AND H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK = H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK "
                            +" AND H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID = H_INHOSCHARGE_DETAIL.DETAILACCOUNTID "
                            +" AND H_INHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "
                            +" AND H_INHOSCHARGE_DETAIL.CANCELMARK = 0 "
                            +" AND H_INHOSCHARGE_DETAIL.INHOSID = H_INHOS_RECORD.INHOSID "
                            +" AND H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK "
                            +" AND H_INHOS_RECORD.FEETYPEID = T_REBATETYPE.CHARGKINDID "
                            +" AND T_REBATETYPE.REBATEID = T_MATERIA_COST.REBATEID "
                            +" AND H_INHOSLEECHDOM_RECORD.MEDICARETYPE = T_MATERIA_COST.MATERIAID "
                            +" AND T_MATERIA_COST.SELFRATE = 0 "
                            +" AND H_INHOS_RECORD.INHOSID = @INHOSID "
                            +" AND H_INHOS_RECORD.CURRENTINHOSMARK = @INHOSNUMBER "
                            +" GROUP BY D_SUMMARY_INFO.SUMMARY, T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.UNIT,H_INHOSLEECHDOM_RECORD.UNITPRICE "

                            +" UNION ALL "

                            +" SELECT D_SUMMARY_INFO.SUMMARY, T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX_DETAIL.UNIT,"
                            +" H_LEAVEHOSLEECHDOM_RECORD.UNITPRICE,SUM(H_LEAVEHOSLEECHDOM_RECORD.AMOUNT) AS AMOUNT,"
                            +" SUM(H_LEAVEHOSLEECHDOM_RECORD.MONEY) AS MONEY "
                            +" FROM H_LEAVEHOSLEECHDOM_RECORD ,H_LEAVEHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_CODEX_DETAIL,H_LEAVEHOS_RECORD,T_REBATETYPE,T_MATERIA_COST "
                            +" WHERE H_LEAVEHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID "
                            +" AND H_LEAVEHOSLEECHDOM_RECORD.INHOSID = H_LEAVEHOSCHARGE_DETAIL.INHOSID"
                            +" AND H_LEAVEHOSLEECHDOM_RECORD.CURRENTINHOSMARK = H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK "
                            +" AND H_LEAVEHOSLEECHDOM_RECORD.DETAILACCOUNTID = H_LEAVEHOSCHARGE_DETAIL.DETAILACCOUNTID "
                            +" AND H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "
                            +" AND H_LEAVEHOSCHARGE_DETAIL.CANCELMARK = 0 "
                            +" AND H_LEAVEHOSCHARGE_DETAIL.INHOSID = H_LEAVEHOS_RECORD.INHOSID "
                            +" AND H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK "
                            +" AND H_LEAVEHOS_RECORD.FEETYPEID = T_REBATETYPE.CHARGKINDID "
                            +" AND T_REBATETYPE.REBATEID = T_MATERIA_COST.REBATEID "
                            +" AND H_LEAVEHOSLEECHDOM_RECORD.MEDICARETYPE = T_MATERIA_COST.MATERIAID "
                            +" AND T_MATERIA_COST.SELFRATE = 0 "
                            +" AND H_LEAVEHOS_RECORD.INHOSID = @INHOSID "
                            +" AND H_LEAVEHOS_RECORD.CURRENTINHOSMARK = @INHOSNUMBER "
                            +" GROUP BY D_SUMMARY_INFO.SUMMARY, T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.UNIT,"
                            +" H_LEAVEHOSLEECHDOM_RECORD.UNITPRICE ";

            // The two stay parameters are shared by both parts.
            QueryParameterCollection qpc = new QueryParameterCollection(2);
            DataSet ds = new DataSet();
            qpc.Add("@INHOSID", inHosid);
            qpc.Add("@INHOSNUMBER", inHosnumber);
            // No try block surrounds this call, so data-layer exceptions reach the caller
            // unwrapped.
            data.ExecuteDataset(pSql, qpc, ds);
            return ds;
        }

    }
}
