/*
 * Reads and writes rows of the E_PATHOLOGICAL_INSTORAGE table through an injected IDataAccess,
 * moving data between that table and the E_PATHOLOGICAL_INSTORAGE table inside ADO.NET data sets.
 * The write methods walk the data set's rows and bind each row's columns to colon-prefixed
 * placeholders. They stop at the first statement that affects zero rows. Writes address a record
 * by INHOSID together with CURRENTINHOSMARK, while the key lookups filter on CASENUMBER. The two
 * search methods join discharge or in-hospital records with first-page, patient and office tables,
 * and fill the results into the same table name. Each method wraps failures from its database work
 * in LogonException, and the data field must be set by the one-argument constructor before any
 * call reaches the database.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;
namespace EntityDAO.His.Common
{
    /// <summary>
    /// EPathologicalInstorageDAO 的摘要说明。
    /// </summary>
    public partial class EPathologicalInstorageDAO : IEntityDAO
    {
        /// <summary>
        /// Shared database gateway for every method here; it stays null when the parameterless
        /// constructor is used.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Leaves data unset, so a later call that reaches the database throws a
        /// NullReferenceException inside its try block, and the caller receives it as a
        /// LogonException.
        /// </summary>
        public EPathologicalInstorageDAO()
        {
        }

        /// <summary>
        /// Stores the gateway that every query and statement below runs through; nothing here opens
        /// or closes it.
        /// </summary>
        public EPathologicalInstorageDAO ( IDataAccess data )
        {
            this.data = data;
        }

        #region IEntityDAO 成员

        /// <summary>
        /// Inserts every row of the E_PATHOLOGICAL_INSTORAGE table, whatever its RowState, one
        /// statement per row. An empty table runs no statement and returns normally.
        /// </summary>
        public void insertEntity( DataSet entityData )
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // All twelve columns are written, including the INHOSID and CURRENTINHOSMARK pair
                // that the update and delete statements use to find the record again.
                sqlStruct.SqlString = "INSERT INTO E_PATHOLOGICAL_INSTORAGE (INHOSID,CURRENTINHOSMARK,CASENUMBER,ARCHIVES,FRAME,SURFACE,FLOOR,INSTORAGEOPTIME,INSTORAGEOPID,INSTORAGEOPSHOW,MARK,STORAGEMARK) VALUES " +
                    "(:INHOSID,:CURRENTINHOSMARK,:CASENUMBER,:ARCHIVES,:FRAME,:SURFACE,:FLOOR,:INSTORAGEOPTIME,:INSTORAGEOPID,:INSTORAGEOPSHOW,:MARK,:STORAGEMARK)";
                // Each ParamField pairs a placeholder with the same-named column, so the source
                // table must contain every one of these twelve columns.
                sqlStruct.ParamFields = new ParamField[] {
															 new ParamField( ":INHOSID","INHOSID"),
															 new ParamField( ":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                                             new ParamField( ":CASENUMBER","CASENUMBER"),
                                                             new ParamField( ":ARCHIVES","ARCHIVES"),
                                                             new ParamField( ":FRAME","FRAME"),
                                                             new ParamField( ":SURFACE","SURFACE"),
                                                             new ParamField( ":FLOOR","FLOOR"),
                                                             new ParamField( ":INSTORAGEOPTIME","INSTORAGEOPTIME"),
                                                             new ParamField( ":INSTORAGEOPID","INSTORAGEOPID"),
                                                             new ParamField( ":INSTORAGEOPSHOW","INSTORAGEOPSHOW"),
                                                             new ParamField( ":MARK","MARK"),
                                                             new ParamField( ":STORAGEMARK","STORAGEMARK")};
                int iRowAffected = 0;
                // Looking up a table name that is not in the data set yields null, so the Rows
                // access throws; that exception is wrapped below like any other.
                foreach ( DataRow row in entityData.Tables["E_PATHOLOGICAL_INSTORAGE"].Rows )
                {
                    // The same SqlStruct is reused for each row, and only the row values change.
                    // When a row fails, the rows before it have already been sent.
                    iRowAffected = data.ExecuteNonQuery( row, sqlStruct );
                    if ( iRowAffected == 0 )
                        throw new LogonException( "记录没有新增成功！" );
                }
            }
            catch ( Exception e )
            {
                // Also catches the LogonException thrown for zero affected rows and wraps it again
                // with the same message, so callers see a single exception type.
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// Applies pending row changes by RowState: Added rows are inserted, Deleted rows are
        /// deleted by key, and Modified rows are updated by key. Other states match no case and are
        /// skipped.
        /// </summary>
        public void updateEntity( DataSet entityData )
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // GetChanges returns a new data set holding only the changed rows, or null when
                // nothing is pending; in that case the dereference throws and the caller gets a
                // LogonException. Rows are read from this copy, so the caller's data set keeps its
                // pending changes after this method returns.
                foreach ( DataRow row in entityData.GetChanges().Tables["E_PATHOLOGICAL_INSTORAGE"].Rows )
                {

                    // Both SqlString and ParamFields are reassigned in every case, so the shared
                    // SqlStruct never carries a statement over from the previous row.
                    switch ( row.RowState )
                    {
                        case DataRowState.Added:
                            // Uses the same statement and bindings as insertEntity, so a change to
                            // the column list must be made in both places.
                            sqlStruct.SqlString = "INSERT INTO E_PATHOLOGICAL_INSTORAGE (INHOSID,CURRENTINHOSMARK,CASENUMBER,ARCHIVES,FRAME,SURFACE,FLOOR,INSTORAGEOPTIME,INSTORAGEOPID,INSTORAGEOPSHOW,MARK,STORAGEMARK) VALUES " +
                                "(:INHOSID,:CURRENTINHOSMARK,:CASENUMBER,:ARCHIVES,:FRAME,:SURFACE,:FLOOR,:INSTORAGEOPTIME,:INSTORAGEOPID,:INSTORAGEOPSHOW,:MARK,:STORAGEMARK)";
                            sqlStruct.ParamFields = new ParamField[] {
															 new ParamField( ":INHOSID","INHOSID"),
															 new ParamField( ":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                                             new ParamField( ":CASENUMBER","CASENUMBER"),
                                                             new ParamField( ":ARCHIVES","ARCHIVES"),
                                                             new ParamField( ":FRAME","FRAME"),
                                                             new ParamField( ":SURFACE","SURFACE"),
                                                             new ParamField( ":FLOOR","FLOOR"),
                                                             new ParamField( ":INSTORAGEOPTIME","INSTORAGEOPTIME"),
                                                             new ParamField( ":INSTORAGEOPID","INSTORAGEOPID"),
                                                             new ParamField( ":INSTORAGEOPSHOW","INSTORAGEOPSHOW"),
                                                             new ParamField( ":MARK","MARK"),
                                                             new ParamField( ":STORAGEMARK","STORAGEMARK")};
                            int iRowInsert = data.ExecuteNonQuery( row, sqlStruct );
                            if ( iRowInsert == 0 )
                                throw new LogonException( "记录没有新增成功！" );
                            break;
                        case DataRowState.Deleted:
                            // Only the INHOSID and CURRENTINHOSMARK pair is bound. Every record
                            // matching that pair is removed, and zero matches counts as failure.
                            sqlStruct.SqlString = "DELETE E_PATHOLOGICAL_INSTORAGE WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK";
                            sqlStruct.ParamFields = new ParamField[] { new ParamField( ":INHOSID", "INHOSID" ), 
																	new ParamField( ":CURRENTINHOSMARK","CURRENTINHOSMARK")};
                            // A row in Deleted state cannot yield its current values.
                            // RejectChanges returns this copied row to its original values so that
                            // the key columns can be read for the WHERE clause.
                            row.RejectChanges( );
                            int iRowDelete = data.ExecuteNonQuery( row, sqlStruct );
                            if ( iRowDelete == 0 )
                                throw new LogonException( "记录没有删除成功！" );
                            break;
                        case DataRowState.Modified:
                            // Sets every column except INHOSID, CURRENTINHOSMARK and CASENUMBER.
                            // The first two only locate the record, and CASENUMBER cannot be
                            // changed through this path.
                            sqlStruct.SqlString = "UPDATE E_PATHOLOGICAL_INSTORAGE SET ARCHIVES=:ARCHIVES,FRAME=:FRAME,SURFACE=:SURFACE,FLOOR=:FLOOR,INSTORAGEOPTIME=:INSTORAGEOPTIME,INSTORAGEOPID=:INSTORAGEOPID,INSTORAGEOPSHOW=:INSTORAGEOPSHOW,MARK=:MARK,STORAGEMARK=:STORAGEMARK WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK";
                            // Bindings follow the placeholder order in the statement, with the two
                            // key placeholders last.
                            sqlStruct.ParamFields = new ParamField[] { 														
                                                             new ParamField( ":ARCHIVES","ARCHIVES"),
                                                             new ParamField( ":FRAME","FRAME"),
                                                             new ParamField( ":SURFACE","SURFACE"),
                                                             new ParamField( ":FLOOR","FLOOR"),
                                                             new ParamField( ":INSTORAGEOPTIME","INSTORAGEOPTIME"),
                                                             new ParamField( ":INSTORAGEOPID","INSTORAGEOPID"),
                                                             new ParamField( ":INSTORAGEOPSHOW","INSTORAGEOPSHOW"),
                                                             new ParamField( ":MARK","MARK"),
															new ParamField( ":STORAGEMARK","STORAGEMARK"),
                                                             new ParamField( ":INHOSID","INHOSID"),
                                                             new ParamField( ":CURRENTINHOSMARK","CURRENTINHOSMARK")
                                                         };
                            // A zero count means no record had this key pair. The exception stops
                            // the loop, and statements already run for earlier changed rows are
                            // not undone here.
                            int iRowUpdate = data.ExecuteNonQuery( row, sqlStruct );
                            if ( iRowUpdate == 0 )
                                throw new LogonException( "记录没有更新成功！" );
                            break;
                    }
                }
            }
            catch ( Exception e )
            {
                // Same wrapping as insertEntity: any failure in the loop, including the zero-row
                // checks, reaches the caller as LogonException.
                throw new Sylatro.ExceptionManagement.LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// Deletes by the INHOSID and CURRENTINHOSMARK of each row in the table, whatever its
        /// RowState. Each row must still expose those two columns, and a row that matches nothing
        /// aborts the loop.
        /// </summary>
        public void deleteEntity( DataSet entityData )
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "DELETE E_PATHOLOGICAL_INSTORAGE WHERE INHOSID = :INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                sqlStruct.ParamFields = new ParamField[] { 
														 new ParamField( ":INHOSID","INHOSID" ),
														 new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK")};
                int iRowAffected = 0;
                // Rows are taken as they stand, with no RejectChanges. This differs from the
                // Deleted case in updateEntity.
                foreach ( DataRow row in entityData.Tables[ "E_PATHOLOGICAL_INSTORAGE" ].Rows )
                {
                    iRowAffected = data.ExecuteNonQuery( row, sqlStruct );
                    if ( iRowAffected == 0 )
                        throw new LogonException( "记录没有删除成功！" );
                }
            }
            catch ( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// Loads every row whose CASENUMBER equals the given value into a new typed data set. No
        /// match leaves the table empty and does not throw.
        /// </summary>
        public DataSet FindByPrimaryKey( object strKeyValue )
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection paramList;
                EPathologicalInstorageData dsEntity = new EPathologicalInstorageData();
                // The select list leaves out INHOSID and CURRENTINHOSMARK, so the returned rows do
                // not carry the key that updateEntity and deleteEntity bind on.
                strSql = "SELECT E_PATHOLOGICAL_INSTORAGE.CASENUMBER,E_PATHOLOGICAL_INSTORAGE.ARCHIVES,E_PATHOLOGICAL_INSTORAGE.FRAME,"
                   +"E_PATHOLOGICAL_INSTORAGE.SURFACE,E_PATHOLOGICAL_INSTORAGE.FLOOR,E_PATHOLOGICAL_INSTORAGE.INSTORAGEOPTIME,"
                   +"E_PATHOLOGICAL_INSTORAGE.INSTORAGEOPID,E_PATHOLOGICAL_INSTORAGE.INSTORAGEOPSHOW,E_PATHOLOGICAL_INSTORAGE.MARK,E_PATHOLOGICAL_INSTORAGE.STORAGEMARK"
                   +" from E_PATHOLOGICAL_INSTORAGE WHERE CASENUMBER=:CASENUMBER";
                // Capacity 1 matches the single placeholder. The value is passed as a parameter
                // rather than spliced into the SQL text.
                paramList = new QueryParameterCollection( 1 );
                paramList.Add( ":CASENUMBER", strKeyValue );
                // Results go into the typed data set under the E_PATHOLOGICAL_INSTORAGE table
                // name, the same name the write methods read from.
                data.ExecuteDataset( strSql, paramList, dsEntity, "E_PATHOLOGICAL_INSTORAGE");
                return dsEntity;
            }
            catch ( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// Uses only the first list element as the CASENUMBER and ignores any others. An empty list
        /// makes the index throw, and the caller gets a LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey( System.Collections.ArrayList KeyValue )
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection paramList;
                EPathologicalInstorageData dsEntity = new EPathologicalInstorageData();
                // Unlike the object overload, this select list omits STORAGEMARK, so that column
                // is not filled by this query.
                strSql = "SELECT E_PATHOLOGICAL_INSTORAGE.CASENUMBER,E_PATHOLOGICAL_INSTORAGE.ARCHIVES,E_PATHOLOGICAL_INSTORAGE.FRAME,"
                   +"E_PATHOLOGICAL_INSTORAGE.SURFACE,E_PATHOLOGICAL_INSTORAGE.FLOOR,E_PATHOLOGICAL_INSTORAGE.INSTORAGEOPTIME,"
                   +"E_PATHOLOGICAL_INSTORAGE.INSTORAGEOPID,E_PATHOLOGICAL_INSTORAGE.INSTORAGEOPSHOW,E_PATHOLOGICAL_INSTORAGE.MARK"
                   +" from E_PATHOLOGICAL_INSTORAGE WHERE CASENUMBER=:CASENUMBER";
                paramList = new QueryParameterCollection( 1 );
                paramList.Add( ":CASENUMBER", KeyValue[0] );
                data.ExecuteDataset( strSql, paramList, dsEntity, "E_PATHOLOGICAL_INSTORAGE");
                return dsEntity;
            }
            catch ( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        #endregion

        /// <summary>
        /// 更新病案首页时库存更新为异常件...
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="inhostimes"></param>
        /// <param name="strCaseNumber"></param>
        /// <param name="intStorageMark"></param>
        public void UpdateStorageMark(string inhosid,int inhostimes, string strCaseNumber, int intStorageMark)
        {
            // Sets STORAGEMARK on the single record identified by the three given values. For
            // example, inhosid "A", inhostimes 2 and case "C" update only the row where
            // INHOSID='A', CURRENTINHOSMARK=2 and CASENUMBER='C'.
            try
            {
                string strSql = string.Empty;   //SQL语句...
                int intRecordAffected;          //影响的行数... 
                QueryParameterCollection  paramList = new QueryParameterCollection(4);

                // The :INHOSTIMES placeholder is compared with the CURRENTINHOSMARK column, so the
                // caller's inhostimes value must be the visit counter stored there.
                strSql = "UPDATE E_PATHOLOGICAL_INSTORAGE SET STORAGEMARK = :STORAGEMARK WHERE INHOSID = :INHOSID AND CURRENTINHOSMARK = :INHOSTIMES AND CASENUMBER=:CASENUMBER";
                paramList.Add(":STORAGEMARK", intStorageMark);
                paramList.Add(":INHOSID", inhosid);
                paramList.Add(":INHOSTIMES", inhostimes);
                paramList.Add(":CASENUMBER", strCaseNumber);

                intRecordAffected=data.ExecuteNonQuery(strSql, paramList);

                // A zero count means no record matched all three values. The plain Exception
                // thrown here is caught below and rethrown as LogonException with the same
                // message.
                if(0 == intRecordAffected)
                {
                    throw new Exception("库存标识更新失败！");
                }
            }
            catch(Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
            }

        }

        /// <summary>
        /// Deletes the record for each row's INHOSID and CURRENTINHOSMARK, but only while its
        /// STORAGEMARK is 0.
        /// </summary>
        public void recallDao( DataSet entityData )
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // The STORAGEMARK = 0 condition is fixed in the SQL. A record with STORAGEMARK 1
                // matches nothing, gives a count of 0, and aborts with the delete-failed message.
                sqlStruct.SqlString = "DELETE FROM E_PATHOLOGICAL_INSTORAGE WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK AND STORAGEMARK = 0";
                sqlStruct.ParamFields = new ParamField[] { 
														 new ParamField( ":INHOSID","INHOSID" ),
														 new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK")};
                int iRowAffected = 0;
                foreach ( DataRow row in entityData.Tables[ "E_PATHOLOGICAL_INSTORAGE" ].Rows )
                {
                    iRowAffected = data.ExecuteNonQuery( row, sqlStruct );
                    if ( iRowAffected == 0 )
                        throw new LogonException( "记录没有删除成功！" );
                }
            }
            catch ( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }
        /// <summary>
        /// 根据科室代码获取病案首页信息
        /// </summary>
        /// <param name="strOffice">科室代码</param>
        /// <returns></returns>        	
        public EPathologicalInstorageData FindPathologicalInfoByOffice( string strOffice ,string workkind, bool usingerp)
        {
            // The SQL text, result set and parameter list are created before the try block, so
            // only the query itself and parameter binding are wrapped in LogonException.
            string sqlString = "";
            EPathologicalInstorageData ds = new EPathologicalInstorageData( );
            QueryParameterCollection paramList = new QueryParameterCollection(1);
            try
            {
                // The two branches differ only in the ISPIGEONHOLE filter: 0 when usingerp is
                // false and 1 when it is true. Every other condition and column is the same.
                if(!usingerp)
                {
                    // The first half takes discharge records from H_LEAVEHOS_RECORD, excluding the
                    // fixed MARK value but keeping rows whose MARK is NULL; without the IS NULL
                    // test, a NULL MARK would fail the <> comparison. The second half takes
                    // in-hospital records from H_INHOS_RECORD that have a balance record with
                    // OPERATETYPE 1. UNION removes duplicate rows across the two halves. The
                    // office is matched by its name in T_OFFICE, not by its id.
                    sqlString = " SELECT H.CASEID AS CASENUMBER,H.INHOSID,H.INHOSTIMES,H.ENTERHOSDATE AS INHOSDATE,"
                        +"  E.CURRENTINHOSMARK,E.LEAVEHOSDATE AS OUTHOSDATE,E.LEAVEHOSDIAGNOSE_0,E.LEAVEHOSDIAGNOSE_1,"
                        +"  E.LEAVEHOSDIAGNOSE_2,E.LEAVEHOSDIAGNOSE_3,E.LEAVEHOSDIAGNOSE_4,E.LEAVEHOSDIAGNOSE_5,"
                        +"  E.LEAVEHOSDIAGNOSE_6,E.LEAVEHOSDIAGNOSE_7,E.LEAVEHOSDIAGNOSE_8,"
                        +"  T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.REGISTEREDADDRESS,T.TELEPHONE,"
                        +"  T_O.OFFICE AS OUTHOSOFFICE "
                        +" FROM H_LEAVEHOS_RECORD H,E_PATHOLOGICALFIRSTPAGE E,T_PATIENT_INFO T,T_OFFICE T_O "
                        +" WHERE H.INHOSID = E.INHOSID AND H.INHOSTIMES = E.CURRENTINHOSMARK AND "
                        +" H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=T_O.OFFICEID AND "
                        +" E.ISPIGEONHOLE = 0 AND (H.MARK<>'中途结转' OR H.MARK IS NULL) "
                        +" AND T_o.OFFICE = :OFFICE "
                        +" UNION "
                        +" SELECT H.CASEID AS CASENUMBER,H.INHOSID,H.INHOSTIMES,H.ENTERHOSDATE AS INHOSDATE,"
                        +"  E.CURRENTINHOSMARK,E.LEAVEHOSDATE AS OUTHOSDATE,E.LEAVEHOSDIAGNOSE_0,E.LEAVEHOSDIAGNOSE_1,"
                        +"  E.LEAVEHOSDIAGNOSE_2,E.LEAVEHOSDIAGNOSE_3,E.LEAVEHOSDIAGNOSE_4,E.LEAVEHOSDIAGNOSE_5,"
                        +"  E.LEAVEHOSDIAGNOSE_6,E.LEAVEHOSDIAGNOSE_7,E.LEAVEHOSDIAGNOSE_8,"
                        +"  T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.REGISTEREDADDRESS,T.TELEPHONE,"
                        +"  T_O.OFFICE AS OUTHOSOFFICE "
                        +" FROM H_INHOS_RECORD H,E_PATHOLOGICALFIRSTPAGE E,H_BALANCE_RECORD,"
                        +"  T_PATIENT_INFO T,T_OFFICE T_O "
                        +" WHERE H.INHOSID = E.INHOSID AND H.INHOSTIMES = E.CURRENTINHOSMARK AND "
                        +" H_BALANCE_RECORD.INHOSID=H.INHOSID AND H.CURRENTINHOSMARK=H_BALANCE_RECORD.CURRENTINHOSMARK "
                        +" AND H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=T_O.OFFICEID AND "
                        +" E.ISPIGEONHOLE = 0 AND H_BALANCE_RECORD.OPERATETYPE = 1 "
                        +" AND T_o.OFFICE = :OFFICE ";
                }
                else
                {
                    sqlString = " SELECT H.CASEID AS CASENUMBER,H.INHOSID,H.INHOSTIMES,H.ENTERHOSDATE AS INHOSDATE,"
                        +"  E.CURRENTINHOSMARK,E.LEAVEHOSDATE AS OUTHOSDATE,E.LEAVEHOSDIAGNOSE_0,E.LEAVEHOSDIAGNOSE_1,"
                        +"  E.LEAVEHOSDIAGNOSE_2,E.LEAVEHOSDIAGNOSE_3,E.LEAVEHOSDIAGNOSE_4,E.LEAVEHOSDIAGNOSE_5,"
                        +"  E.LEAVEHOSDIAGNOSE_6,E.LEAVEHOSDIAGNOSE_7,E.LEAVEHOSDIAGNOSE_8,"
                        +"  T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.REGISTEREDADDRESS,T.TELEPHONE,"
                        +"  T_O.OFFICE AS OUTHOSOFFICE "
                        +" FROM H_LEAVEHOS_RECORD H,E_PATHOLOGICALFIRSTPAGE E,T_PATIENT_INFO T,T_OFFICE T_O "
                        +" WHERE H.INHOSID = E.INHOSID AND H.INHOSTIMES = E.CURRENTINHOSMARK AND "
                        +" H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=T_O.OFFICEID AND "
                        +" E.ISPIGEONHOLE = 1 AND (H.MARK<>'中途结转' OR H.MARK IS NULL) "
                        +" AND T_o.OFFICE = :OFFICE "
                        +" UNION "
                        +" SELECT H.CASEID AS CASENUMBER,H.INHOSID,H.INHOSTIMES,H.ENTERHOSDATE AS INHOSDATE,"
                        +"  E.CURRENTINHOSMARK,E.LEAVEHOSDATE AS OUTHOSDATE,E.LEAVEHOSDIAGNOSE_0,E.LEAVEHOSDIAGNOSE_1,"
                        +"  E.LEAVEHOSDIAGNOSE_2,E.LEAVEHOSDIAGNOSE_3,E.LEAVEHOSDIAGNOSE_4,E.LEAVEHOSDIAGNOSE_5,"
                        +"  E.LEAVEHOSDIAGNOSE_6,E.LEAVEHOSDIAGNOSE_7,E.LEAVEHOSDIAGNOSE_8,"
                        +"  T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.REGISTEREDADDRESS,T.TELEPHONE,"
                        +"  T_O.OFFICE AS OUTHOSOFFICE "
                        +" FROM H_INHOS_RECORD H,E_PATHOLOGICALFIRSTPAGE E,H_BALANCE_RECORD,"
                        +"  T_PATIENT_INFO T,T_OFFICE T_O "
                        +" WHERE H.INHOSID = E.INHOSID AND H.INHOSTIMES = E.CURRENTINHOSMARK AND "
                        +" H_BALANCE_RECORD.INHOSID=H.INHOSID AND H.CURRENTINHOSMARK=H_BALANCE_RECORD.CURRENTINHOSMARK "
                        +" AND H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=T_O.OFFICEID AND "
                        +" E.ISPIGEONHOLE = 1 AND H_BALANCE_RECORD.OPERATETYPE = 1 "
                        +" AND T_o.OFFICE = :OFFICE ";
                }
                // Both halves of the UNION use the same :OFFICE placeholder, and one binding
                // serves both.
                paramList.Add( ":OFFICE", strOffice );
                // The aliased columns (CASENUMBER, INHOSDATE, OUTHOSDATE, OUTHOSOFFICE) are filled
                // into the E_PATHOLOGICAL_INSTORAGE table of the typed set, although the rows come
                // from the joined record tables.
                data.ExecuteDataset ( sqlString, paramList, ds, "E_PATHOLOGICAL_INSTORAGE");
                return ds;
            }
            catch ( Exception e )
            {
                throw new Sylatro.ExceptionManagement.LogonException( e.Message, e );
            }
        }
        /// <summary>
        /// 根据病人住院健康号获取病案首页信息
        /// </summary>
        /// <param name="strInhosid">住院号</param>
        /// <returns></returns>        	
        public EPathologicalInstorageData FindPathologicalInfoByInhosid( string strInhosid  ,string workkind, bool usingerp)
        {
            // Like the office search, the SQL text, result set and parameter list are created
            // before the try block.
            string sqlString = "";
            EPathologicalInstorageData ds = new EPathologicalInstorageData( );
            QueryParameterCollection paramList = new QueryParameterCollection(1);
            try
            {
                // Uses the same UNION as the office search and the same usingerp switch between
                // ISPIGEONHOLE 0 and 1, but filters on H.INHOSID instead of the office name.
                if(!usingerp)
                {
                    sqlString = " SELECT H.CASEID AS CASENUMBER,H.INHOSID,H.INHOSTIMES,H.ENTERHOSDATE AS INHOSDATE,"
                        +"  E.CURRENTINHOSMARK,E.LEAVEHOSDATE AS OUTHOSDATE,E.LEAVEHOSDIAGNOSE_0,E.LEAVEHOSDIAGNOSE_1,"
                        +"  E.LEAVEHOSDIAGNOSE_2,E.LEAVEHOSDIAGNOSE_3,E.LEAVEHOSDIAGNOSE_4,E.LEAVEHOSDIAGNOSE_5,"
                        +"  E.LEAVEHOSDIAGNOSE_6,E.LEAVEHOSDIAGNOSE_7,E.LEAVEHOSDIAGNOSE_8,"
                        +"  T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.REGISTEREDADDRESS,T.TELEPHONE,"
                        +"  T_O.OFFICE AS OUTHOSOFFICE "
                        +" FROM H_LEAVEHOS_RECORD H,E_PATHOLOGICALFIRSTPAGE E,T_PATIENT_INFO T,T_OFFICE T_O "
                        +" WHERE H.INHOSID = E.INHOSID AND H.INHOSTIMES = E.CURRENTINHOSMARK AND "
                        +" H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=T_O.OFFICEID AND "
                        +" E.ISPIGEONHOLE = 0 AND (H.MARK<>'中途结转' OR H.MARK IS NULL) "
                        +" AND H.INHOSID = :INHOSID "
                        +" UNION "
                        +" SELECT H.CASEID AS CASENUMBER,H.INHOSID,H.INHOSTIMES,H.ENTERHOSDATE AS INHOSDATE,"
                        +"  E.CURRENTINHOSMARK,E.LEAVEHOSDATE AS OUTHOSDATE,E.LEAVEHOSDIAGNOSE_0,E.LEAVEHOSDIAGNOSE_1,"
                        +"  E.LEAVEHOSDIAGNOSE_2,E.LEAVEHOSDIAGNOSE_3,E.LEAVEHOSDIAGNOSE_4,E.LEAVEHOSDIAGNOSE_5,"
                        +"  E.LEAVEHOSDIAGNOSE_6,E.LEAVEHOSDIAGNOSE_7,E.LEAVEHOSDIAGNOSE_8,"
                        +"  T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.REGISTEREDADDRESS,T.TELEPHONE,"
                        +"  T_O.OFFICE AS OUTHOSOFFICE "
                        +" FROM H_INHOS_RECORD H,E_PATHOLOGICALFIRSTPAGE E,H_BALANCE_RECORD,"
                        +"  T_PATIENT_INFO T,T_OFFICE T_O "
                        +" WHERE H.INHOSID = E.INHOSID AND H.INHOSTIMES = E.CURRENTINHOSMARK AND "
                        +" H_BALANCE_RECORD.INHOSID=H.INHOSID AND H.CURRENTINHOSMARK=H_BALANCE_RECORD.CURRENTINHOSMARK "
                        +" AND H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=T_O.OFFICEID AND "
                        +" E.ISPIGEONHOLE = 0 AND H_BALANCE_RECORD.OPERATETYPE = 1 "
                        +" AND H.INHOSID = :INHOSID ";
                }
                else
                {
                    // This branch selects records with ISPIGEONHOLE 1 from both the discharge and
                    // the in-hospital halves. A patient with several visits can return one row per
                    // matching visit.
                    sqlString = " SELECT H.CASEID AS CASENUMBER,H.INHOSID,H.INHOSTIMES,H.ENTERHOSDATE AS INHOSDATE,"
                        +"  E.CURRENTINHOSMARK,E.LEAVEHOSDATE AS OUTHOSDATE,E.LEAVEHOSDIAGNOSE_0,E.LEAVEHOSDIAGNOSE_1,"
                        +"  E.LEAVEHOSDIAGNOSE_2,E.LEAVEHOSDIAGNOSE_3,E.LEAVEHOSDIAGNOSE_4,E.LEAVEHOSDIAGNOSE_5,"
                        +"  E.LEAVEHOSDIAGNOSE_6,E.LEAVEHOSDIAGNOSE_7,E.LEAVEHOSDIAGNOSE_8,"
                        +"  T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.REGISTEREDADDRESS,T.TELEPHONE,"
                        +"  T_O.OFFICE AS OUTHOSOFFICE "
                        +" FROM H_LEAVEHOS_RECORD H,E_PATHOLOGICALFIRSTPAGE E,T_PATIENT_INFO T,T_OFFICE T_O "
                        +" WHERE H.INHOSID = E.INHOSID AND H.INHOSTIMES = E.CURRENTINHOSMARK AND "
                        +" H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=T_O.OFFICEID AND "
                        +" E.ISPIGEONHOLE = 1 AND (H.MARK<>'中途结转' OR H.MARK IS NULL) "
                        +" AND H.INHOSID = :INHOSID "
                        +" UNION "
                        +" SELECT H.CASEID AS CASENUMBER,H.INHOSID,H.INHOSTIMES,H.ENTERHOSDATE AS INHOSDATE,"
                        +"  E.CURRENTINHOSMARK,E.LEAVEHOSDATE AS OUTHOSDATE,E.LEAVEHOSDIAGNOSE_0,E.LEAVEHOSDIAGNOSE_1,"
                        +"  E.LEAVEHOSDIAGNOSE_2,E.LEAVEHOSDIAGNOSE_3,E.LEAVEHOSDIAGNOSE_4,E.LEAVEHOSDIAGNOSE_5,"
                        +"  E.LEAVEHOSDIAGNOSE_6,E.LEAVEHOSDIAGNOSE_7,E.LEAVEHOSDIAGNOSE_8,"
                        +"  T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.REGISTEREDADDRESS,T.TELEPHONE,"
                        +"  T_O.OFFICE AS OUTHOSOFFICE "
                        +" FROM H_INHOS_RECORD H,E_PATHOLOGICALFIRSTPAGE E,H_BALANCE_RECORD,"
                        +"  T_PATIENT_INFO T,T_OFFICE T_O "
                        +" WHERE H.INHOSID = E.INHOSID AND H.INHOSTIMES = E.CURRENTINHOSMARK AND "
                        +" H_BALANCE_RECORD.INHOSID=H.INHOSID AND H.CURRENTINHOSMARK=H_BALANCE_RECORD.CURRENTINHOSMARK "
                        +" AND H.DIAGNOSEID=T.DIAGNOSEID AND H.INHOSOFFICEID=T_O.OFFICEID AND "
                        +" E.ISPIGEONHOLE = 1 AND H_BALANCE_RECORD.OPERATETYPE = 1 "
                        +" AND H.INHOSID = :INHOSID ";
                }
                // Bound once and used by both halves of the UNION. An id with no matching records
                // returns an empty table and does not throw.
                paramList.Add( ":INHOSID", strInhosid );
                // Fills the same table name as the other searches, so callers can handle the
                // results of either search the same way.
                data.ExecuteDataset ( sqlString, paramList, ds, "E_PATHOLOGICAL_INSTORAGE");
                return ds;
            }
            catch ( Exception e )
            {
                throw new Sylatro.ExceptionManagement.LogonException( e.Message, e );
            }
        }
    }
}
