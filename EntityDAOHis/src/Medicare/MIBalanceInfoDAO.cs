/*
 * Stores and queries medical-insurance settlement records in table I_BALANCE_INFO, and builds
 * reports that join them to patient, stay, invoice-detail and per-settlement item tables. Write
 * methods take a DataSet whose I_BALANCE_INFO rows supply values by column name to a SqlStruct.
 * Read methods build SQL text, bind a QueryParameterCollection and let IDataAccess fill a new
 * DataSet under the name I_BALANCE_INFO. The one shared state is the IDataAccess passed to the
 * constructor, which every data method uses. Each data method rethrows any failure as a
 * LogonException holding the original. Date-range reports take OPERATEDATE after the start and up
 * to the end, inclusive.
 */
using System;

using System.Data;
using EntityData.His.Medicare ;
using Sylatro.Data ;
using Sylatro.ExceptionManagement;
using System.Collections;
using System.Text.RegularExpressions;

namespace EntityDAO.His.Medicare
{
    /// <summary>
    /// 医保结算DAO类
    /// </summary>
    public class MIBalanceInfoDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Assigned only in the IDataAccess constructor and never changed afterwards, so one
        /// instance talks to one data-access object for its whole life. The null that the
        /// parameterless constructor leaves here surfaces inside each method's try block. Callers
        /// therefore see it wrapped in a LogonException rather than as a bare
        /// NullReferenceException.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// This constructor leaves data null, so every method fails until an instance made with the
        /// IDataAccess constructor is used.
        /// </summary>
        public MIBalanceInfoDAO()
        {}
		/// <summary>
		/// The given object is stored as is, with no null check. Passing null gives the same
		/// unusable instance as the parameterless constructor, and the failure only shows up at the
		/// first query.
		/// </summary>
		public MIBalanceInfoDAO(IDataAccess data)
		{
			// All queries and commands go through this IDataAccess. Connection and transaction
			// handling belong to it, not to this class.
			this.data=data;
		}
        #region 实体CURD方法
        /// <summary>
        /// Writes every row of the I_BALANCE_INFO table as a new record. All 42 columns are bound
        /// from the row's current values, including the key columns MEDICARETYPE, BALANCEID and
        /// MEDTYPE. This method itself calls no AcceptChanges, so it leaves RowState values as it
        /// found them. An empty table issues no statement and returns normally.
        /// </summary>
        public void insertEntity( System.Data.DataSet entityData )
        {
            try
            {
                // One SqlStruct holds the statement and its parameter map for the whole loop. Only
                // the DataRow passed with it changes between calls.
                SqlStruct sqlStruct = new SqlStruct();
                    
                // SQL pairs the column list with the VALUES list by position. A new column must go
                // into both lists at the same position, and into ParamFields below as well.
                sqlStruct.SqlString = 
                    "INSERT INTO I_BALANCE_INFO " +
                    "(ACCOUNTBALANCE,ACCOUNTPAY,BALANCEID,BALANCEINFO,BALANCESIGN,CARDNO,CURRENTINHOSMARK,DIAGNOSEID,DIAGNOSETIME,DISACOUNTPAY,FLAG,INHOSCHECK,INHOSID,INVOICEID,MEDAREAID,MEDICARENO,MEDICARETYPE,MEDTYPE,OPERATEDATE,OPERATORID,OTHERPAY,OUTHOSCHECK,PERSONMONEY,PERSONTYPE,PRE0,PRE1,PRE2,PRE3,PRE4,PRE5,PRE6,PRE7,PRE8,PRE9,REGISTFLOWNO,REMARK,RETURNMEDNO,TOTALMONEY,UPLOADSIGN,MEDBALANCEID,ITEM1,ITEM2) "+
                    "values "+
                    "(@ACCOUNTBALANCE,@ACCOUNTPAY,@BALANCEID,@BALANCEINFO,@BALANCESIGN,@CARDNO,@CURRENTINHOSMARK,@DIAGNOSEID,@DIAGNOSETIME,@DISACOUNTPAY,@FLAG,@INHOSCHECK,@INHOSID,@INVOICEID,@MEDAREAID,@MEDICARENO,@MEDICARETYPE,@MEDTYPE,@OPERATEDATE,@OPERATORID,@OTHERPAY,@OUTHOSCHECK,@PERSONMONEY,@PERSONTYPE,@PRE0,@PRE1,@PRE2,@PRE3,@PRE4,@PRE5,@PRE6,@PRE7,@PRE8,@PRE9,@REGISTFLOWNO,@REMARK,@RETURNMEDNO,@TOTALMONEY,@UPLOADSIGN,@MEDBALANCEID,@ITEM1,@ITEM2)";
                // Each ParamField pairs an @name in the SQL with the DataRow column of the same
                // name. The two lists must stay in step when a column is added.
                sqlStruct.ParamFields = new Sylatro.Data.ParamField[] {
                        new Sylatro.Data.ParamField("@ACCOUNTBALANCE", "ACCOUNTBALANCE")
                        , new Sylatro.Data.ParamField("@ACCOUNTPAY", "ACCOUNTPAY")
                        , new Sylatro.Data.ParamField("@BALANCEID", "BALANCEID")
                        , new Sylatro.Data.ParamField("@BALANCEINFO", "BALANCEINFO")
                        , new Sylatro.Data.ParamField("@BALANCESIGN", "BALANCESIGN")
                        , new Sylatro.Data.ParamField("@CARDNO", "CARDNO")
                        , new Sylatro.Data.ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK")
                        , new Sylatro.Data.ParamField("@DIAGNOSEID", "DIAGNOSEID")
                        , new Sylatro.Data.ParamField("@DIAGNOSETIME", "DIAGNOSETIME")
                        , new Sylatro.Data.ParamField("@DISACOUNTPAY", "DISACOUNTPAY")
                        , new Sylatro.Data.ParamField("@FLAG", "FLAG")
                        , new Sylatro.Data.ParamField("@INHOSCHECK", "INHOSCHECK")
                        , new Sylatro.Data.ParamField("@INHOSID", "INHOSID")
                        , new Sylatro.Data.ParamField("@INVOICEID", "INVOICEID")
                        , new Sylatro.Data.ParamField("@MEDAREAID", "MEDAREAID")
                        , new Sylatro.Data.ParamField("@MEDICARENO", "MEDICARENO")
                        , new Sylatro.Data.ParamField("@MEDICARETYPE", "MEDICARETYPE")
                        , new Sylatro.Data.ParamField("@MEDTYPE", "MEDTYPE")
                        , new Sylatro.Data.ParamField("@OPERATEDATE", "OPERATEDATE")
                        , new Sylatro.Data.ParamField("@OPERATORID", "OPERATORID")
                        , new Sylatro.Data.ParamField("@OTHERPAY", "OTHERPAY")
                        , new Sylatro.Data.ParamField("@OUTHOSCHECK", "OUTHOSCHECK")
                        , new Sylatro.Data.ParamField("@PERSONMONEY", "PERSONMONEY")
                        , new Sylatro.Data.ParamField("@PERSONTYPE", "PERSONTYPE")
                        , new Sylatro.Data.ParamField("@PRE0", "PRE0")
                        , new Sylatro.Data.ParamField("@PRE1", "PRE1")
                        , new Sylatro.Data.ParamField("@PRE2", "PRE2")
                        , new Sylatro.Data.ParamField("@PRE3", "PRE3")
                        , new Sylatro.Data.ParamField("@PRE4", "PRE4")
                        , new Sylatro.Data.ParamField("@PRE5", "PRE5")
                        , new Sylatro.Data.ParamField("@PRE6", "PRE6")
                        , new Sylatro.Data.ParamField("@PRE7", "PRE7")
                        , new Sylatro.Data.ParamField("@PRE8", "PRE8")
                        , new Sylatro.Data.ParamField("@PRE9", "PRE9")
                        , new Sylatro.Data.ParamField("@REGISTFLOWNO", "REGISTFLOWNO")
                        , new Sylatro.Data.ParamField("@REMARK", "REMARK")
                        , new Sylatro.Data.ParamField("@RETURNMEDNO", "RETURNMEDNO")
                        , new Sylatro.Data.ParamField("@TOTALMONEY", "TOTALMONEY")
                        , new Sylatro.Data.ParamField("@UPLOADSIGN", "UPLOADSIGN")
                        ,new Sylatro.Data.ParamField("@MEDBALANCEID", "MEDBALANCEID")
						, new Sylatro.Data.ParamField("@ITEM1", "ITEM1")
						, new Sylatro.Data.ParamField("@ITEM2", "ITEM2")
                };

                // Every row in the table is inserted whatever its RowState. The table must be
                // named I_BALANCE_INFO, or the lookup returns null and the call fails.
                foreach( DataRow row in entityData.Tables["I_BALANCE_INFO"].Rows )
                {                  				
                    // Each row is a separate statement, so rows inserted before a failure stay in
                    // the database unless the IDataAccess passed in wraps them in a transaction.
                    data.ExecuteNonQuery( row, sqlStruct );                    
                }
            }
            catch( Exception exp )
            {
                // Every failure is rethrown as a LogonException, with the original kept as the
                // inner exception. Callers catch this one type for all data errors.
                throw new LogonException( exp.Message, exp );
            }
        }
        
        /// <summary>
        /// Sends a DataSet's pending edits of I_BALANCE_INFO to the database, choosing INSERT,
        /// DELETE or UPDATE for each row from its RowState. Rows run one statement each, in the
        /// order of the changes table. A key that is deleted and re-added in the same DataSet is
        /// therefore handled in whatever order those two rows appear there. The caller's DataSet
        /// keeps its pending state afterwards, because the work happens on the GetChanges copy and
        /// the original gets no AcceptChanges here.
        /// </summary>
        public void updateEntity( System.Data.DataSet entityData )
        {
            try
            {
                // One SqlStruct is shared by all three branches. Each branch sets both SqlString
                // and ParamFields before it executes, so a new branch must do the same or it will
                // run the previous row's statement.
                SqlStruct sqlStruct = new SqlStruct();
                // GetChanges works on a copy that holds only Added, Deleted and Modified rows, so
                // Unchanged rows are never sent. The caller's own rows keep their RowState after
                // this runs. If the DataSet has no pending changes, GetChanges returns null and
                // the call fails inside the try.
                foreach( DataRow row in entityData.GetChanges().Tables["I_BALANCE_INFO"].Rows  )
                {
                    // The switch has no default branch. GetChanges with no argument yields only
                    // Added, Deleted and Modified rows, so each row meets exactly one of the three
                    // cases.
                    switch ( row.RowState )
                    {
                        // New rows use the full insert, with the same columns and parameter map as
                        // insertEntity, so the key values come from the row itself.
                        case DataRowState.Added:
                            sqlStruct.SqlString = 
                            "INSERT INTO I_BALANCE_INFO " +
                            "(ACCOUNTBALANCE,ACCOUNTPAY,BALANCEID,BALANCEINFO,BALANCESIGN,CARDNO,CURRENTINHOSMARK,DIAGNOSEID,DIAGNOSETIME,DISACOUNTPAY,FLAG,INHOSCHECK,INHOSID,INVOICEID,MEDAREAID,MEDICARENO,MEDICARETYPE,MEDTYPE,OPERATEDATE,OPERATORID,OTHERPAY,OUTHOSCHECK,PERSONMONEY,PERSONTYPE,PRE0,PRE1,PRE2,PRE3,PRE4,PRE5,PRE6,PRE7,PRE8,PRE9,REGISTFLOWNO,REMARK,RETURNMEDNO,TOTALMONEY,UPLOADSIGN,MEDBALANCEID,ITEM1,ITEM2) "+
                            "values "+
                            "(@ACCOUNTBALANCE,@ACCOUNTPAY,@BALANCEID,@BALANCEINFO,@BALANCESIGN,@CARDNO,@CURRENTINHOSMARK,@DIAGNOSEID,@DIAGNOSETIME,@DISACOUNTPAY,@FLAG,@INHOSCHECK,@INHOSID,@INVOICEID,@MEDAREAID,@MEDICARENO,@MEDICARETYPE,@MEDTYPE,@OPERATEDATE,@OPERATORID,@OTHERPAY,@OUTHOSCHECK,@PERSONMONEY,@PERSONTYPE,@PRE0,@PRE1,@PRE2,@PRE3,@PRE4,@PRE5,@PRE6,@PRE7,@PRE8,@PRE9,@REGISTFLOWNO,@REMARK,@RETURNMEDNO,@TOTALMONEY,@UPLOADSIGN,@MEDBALANCEID,@ITEM1,@ITEM2)";

                            // This is the same column list as insertEntity, so both must be
                            // changed together.
                            sqlStruct.ParamFields = new Sylatro.Data.ParamField[] {
                        new Sylatro.Data.ParamField("@ACCOUNTBALANCE", "ACCOUNTBALANCE")
                        , new Sylatro.Data.ParamField("@ACCOUNTPAY", "ACCOUNTPAY")
                        , new Sylatro.Data.ParamField("@BALANCEID", "BALANCEID")
                        , new Sylatro.Data.ParamField("@BALANCEINFO", "BALANCEINFO")
                        , new Sylatro.Data.ParamField("@BALANCESIGN", "BALANCESIGN")
                        , new Sylatro.Data.ParamField("@CARDNO", "CARDNO")
                        , new Sylatro.Data.ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK")
                        , new Sylatro.Data.ParamField("@DIAGNOSEID", "DIAGNOSEID")
                        , new Sylatro.Data.ParamField("@DIAGNOSETIME", "DIAGNOSETIME")
                        , new Sylatro.Data.ParamField("@DISACOUNTPAY", "DISACOUNTPAY")
                        , new Sylatro.Data.ParamField("@FLAG", "FLAG")
                        , new Sylatro.Data.ParamField("@INHOSCHECK", "INHOSCHECK")
                        , new Sylatro.Data.ParamField("@INHOSID", "INHOSID")
                        , new Sylatro.Data.ParamField("@INVOICEID", "INVOICEID")
                        , new Sylatro.Data.ParamField("@MEDAREAID", "MEDAREAID")
                        , new Sylatro.Data.ParamField("@MEDICARENO", "MEDICARENO")
                        , new Sylatro.Data.ParamField("@MEDICARETYPE", "MEDICARETYPE")
                        , new Sylatro.Data.ParamField("@MEDTYPE", "MEDTYPE")
                        , new Sylatro.Data.ParamField("@OPERATEDATE", "OPERATEDATE")
                        , new Sylatro.Data.ParamField("@OPERATORID", "OPERATORID")
                        , new Sylatro.Data.ParamField("@OTHERPAY", "OTHERPAY")
                        , new Sylatro.Data.ParamField("@OUTHOSCHECK", "OUTHOSCHECK")
                        , new Sylatro.Data.ParamField("@PERSONMONEY", "PERSONMONEY")
                        , new Sylatro.Data.ParamField("@PERSONTYPE", "PERSONTYPE")
                        , new Sylatro.Data.ParamField("@PRE0", "PRE0")
                        , new Sylatro.Data.ParamField("@PRE1", "PRE1")
                        , new Sylatro.Data.ParamField("@PRE2", "PRE2")
                        , new Sylatro.Data.ParamField("@PRE3", "PRE3")
                        , new Sylatro.Data.ParamField("@PRE4", "PRE4")
                        , new Sylatro.Data.ParamField("@PRE5", "PRE5")
                        , new Sylatro.Data.ParamField("@PRE6", "PRE6")
                        , new Sylatro.Data.ParamField("@PRE7", "PRE7")
                        , new Sylatro.Data.ParamField("@PRE8", "PRE8")
                        , new Sylatro.Data.ParamField("@PRE9", "PRE9")
                        , new Sylatro.Data.ParamField("@REGISTFLOWNO", "REGISTFLOWNO")
                        , new Sylatro.Data.ParamField("@REMARK", "REMARK")
                        , new Sylatro.Data.ParamField("@RETURNMEDNO", "RETURNMEDNO")
                        , new Sylatro.Data.ParamField("@TOTALMONEY", "TOTALMONEY")
                        , new Sylatro.Data.ParamField("@UPLOADSIGN", "UPLOADSIGN")
                        ,new Sylatro.Data.ParamField("@MEDBALANCEID", "MEDBALANCEID")
						, new Sylatro.Data.ParamField("@ITEM1", "ITEM1")
						, new Sylatro.Data.ParamField("@ITEM2", "ITEM2")
                };
                            // Binds the Added row's current values, which for a new row are its
                            // only values.
                            data.ExecuteNonQuery( row,sqlStruct );
                            break;
                        // Rows are matched on the same three-part key used by deleteEntity and
                        // FindByPrimaryKey.
                        case DataRowState.Deleted:
                            // The statement matches on the three key columns alone. The other
                            // column values of the deleted row play no part in choosing the
                            // record.
                            sqlStruct.SqlString = 
                        "DELETE FROM I_BALANCE_INFO WHERE  MEDICARETYPE=@MEDICARETYPE  AND BALANCEID=@BALANCEID  AND MEDTYPE=@MEDTYPE";
                            sqlStruct.ParamFields = new Sylatro.Data.ParamField[] {
                        new Sylatro.Data.ParamField("@MEDICARETYPE", "MEDICARETYPE")
                        , new Sylatro.Data.ParamField("@BALANCEID", "BALANCEID")
                        , new Sylatro.Data.ParamField("@MEDTYPE", "MEDTYPE")
                        };

                            // A Deleted row's current values cannot be read, so the key columns
                            // would be unavailable for the WHERE clause. RejectChanges restores
                            // the original values first. This only resets the row in the
                            // GetChanges copy, not in the caller's DataSet.
                            row.RejectChanges();
                            // After RejectChanges the row is Unchanged and its current values
                            // equal its originals. The three key parameters therefore bind the key
                            // the row had when it was loaded, even if the caller edited the key
                            // before deleting the row.
                            data.ExecuteNonQuery( row, sqlStruct );							
                            break;
                        // Modified rows set every non-key column to the row's current value. The
                        // statement writes all of those columns, not only the ones the caller
                        // changed.
                        case DataRowState.Modified:
                            sqlStruct.SqlString = 
                            "UPDATE I_BALANCE_INFO SET "+
                            " ACCOUNTBALANCE=@ACCOUNTBALANCE, ACCOUNTPAY=@ACCOUNTPAY, BALANCEINFO=@BALANCEINFO," +
                            " BALANCESIGN=@BALANCESIGN, CARDNO=@CARDNO, CURRENTINHOSMARK=@CURRENTINHOSMARK," +
                            " DIAGNOSEID=@DIAGNOSEID, DIAGNOSETIME=@DIAGNOSETIME, DISACOUNTPAY=@DISACOUNTPAY," +
                            " FLAG=@FLAG, INHOSCHECK=@INHOSCHECK, INHOSID=@INHOSID,"+
                            " INVOICEID=@INVOICEID, MEDAREAID=@MEDAREAID,MEDICARENO=@MEDICARENO,"+
                            " OPERATEDATE=@OPERATEDATE, OPERATORID=@OPERATORID, OTHERPAY=@OTHERPAY, OUTHOSCHECK=@OUTHOSCHECK,"+
                            " PERSONMONEY=@PERSONMONEY, PERSONTYPE=@PERSONTYPE,PRE0=@PRE0,PRE1=@PRE1,"+
                            " PRE2=@PRE2,PRE3=@PRE3,PRE4=@PRE4,PRE5=@PRE5,PRE6=@PRE6,PRE7=@PRE7,"+
                            " PRE8=@PRE8,PRE9=@PRE9,REGISTFLOWNO=@REGISTFLOWNO,REMARK=@REMARK,RETURNMEDNO=@RETURNMEDNO,"+
                            " TOTALMONEY=@TOTALMONEY,UPLOADSIGN=@UPLOADSIGN" +
                            ",MEDBALANCEID=@MEDBALANCEID,ITEM1=@ITEM1,ITEM2=@ITEM2"+
                            " WHERE MEDICARETYPE=@MEDICARETYPE AND BALANCEID=@BALANCEID AND MEDTYPE=@MEDTYPE";
                            // The key columns MEDICARETYPE, BALANCEID and MEDTYPE are bound from
                            // the row's current values for the WHERE clause. The SET list leaves
                            // them out, so a key can only be changed by a delete followed by an
                            // insert.
                            sqlStruct.ParamFields = new Sylatro.Data.ParamField[] {
                        new Sylatro.Data.ParamField("@ACCOUNTBALANCE", "ACCOUNTBALANCE")
                        , new Sylatro.Data.ParamField("@ACCOUNTPAY", "ACCOUNTPAY")
                        ,new Sylatro.Data.ParamField("@BALANCEINFO", "BALANCEINFO")
                        , new Sylatro.Data.ParamField("@BALANCESIGN", "BALANCESIGN")
                        ,new Sylatro.Data.ParamField("@CARDNO", "CARDNO")
                        , new Sylatro.Data.ParamField("@CURRENTINHOSMARK", "CURRENTINHOSMARK")
                        , new Sylatro.Data.ParamField("@DIAGNOSEID", "DIAGNOSEID")
                        , new Sylatro.Data.ParamField("@DIAGNOSETIME", "DIAGNOSETIME")
                        , new Sylatro.Data.ParamField("@DISACOUNTPAY", "DISACOUNTPAY")
                        , new Sylatro.Data.ParamField("@FLAG", "FLAG")
                        , new Sylatro.Data.ParamField("@INHOSCHECK", "INHOSCHECK")
                        , new Sylatro.Data.ParamField("@INHOSID", "INHOSID")
                        , new Sylatro.Data.ParamField("@INVOICEID", "INVOICEID")
                        , new Sylatro.Data.ParamField("@MEDAREAID", "MEDAREAID")
                        , new Sylatro.Data.ParamField("@MEDICARENO", "MEDICARENO")
                        , new Sylatro.Data.ParamField("@OPERATEDATE", "OPERATEDATE")
                        , new Sylatro.Data.ParamField("@OPERATORID", "OPERATORID")
                        , new Sylatro.Data.ParamField("@OTHERPAY", "OTHERPAY")
                        , new Sylatro.Data.ParamField("@OUTHOSCHECK", "OUTHOSCHECK")
                        , new Sylatro.Data.ParamField("@PERSONMONEY", "PERSONMONEY")
                        , new Sylatro.Data.ParamField("@PERSONTYPE", "PERSONTYPE")
                        , new Sylatro.Data.ParamField("@PRE0", "PRE0")
                        , new Sylatro.Data.ParamField("@PRE1", "PRE1")
                        , new Sylatro.Data.ParamField("@PRE2", "PRE2")
                        , new Sylatro.Data.ParamField("@PRE3", "PRE3")
                        , new Sylatro.Data.ParamField("@PRE4", "PRE4")
                        , new Sylatro.Data.ParamField("@PRE5", "PRE5")
                        , new Sylatro.Data.ParamField("@PRE6", "PRE6")
                        , new Sylatro.Data.ParamField("@PRE7", "PRE7")
                        , new Sylatro.Data.ParamField("@PRE8", "PRE8")
                        , new Sylatro.Data.ParamField("@PRE9", "PRE9")
                        , new Sylatro.Data.ParamField("@REGISTFLOWNO", "REGISTFLOWNO")
                        , new Sylatro.Data.ParamField("@REMARK", "REMARK")
                        , new Sylatro.Data.ParamField("@RETURNMEDNO", "RETURNMEDNO")
                        , new Sylatro.Data.ParamField("@TOTALMONEY", "TOTALMONEY")
                        , new Sylatro.Data.ParamField("@UPLOADSIGN", "UPLOADSIGN")
                        , new Sylatro.Data.ParamField("@MEDICARETYPE", "MEDICARETYPE")
                        , new Sylatro.Data.ParamField("@BALANCEID", "BALANCEID")
                        , new Sylatro.Data.ParamField("@MEDTYPE", "MEDTYPE")
                        ,new Sylatro.Data.ParamField("@MEDBALANCEID", "MEDBALANCEID")
						, new Sylatro.Data.ParamField("@ITEM1", "ITEM1")
						, new Sylatro.Data.ParamField("@ITEM2", "ITEM2")
                };
                            // The count of affected records is not read, so a Modified row whose
                            // key finds no record completes without error. The key parameters bind
                            // current values, so editing a key column in the DataSet makes this
                            // statement look for the edited key, not the loaded one.
                            data.ExecuteNonQuery( row, sqlStruct );                            
                            break;
                    }
                }
            }
            catch( Exception exp )
            {
                // A failure stops the loop at that row. Statements already run for earlier rows
                // are not undone here.
                throw new LogonException( exp.Message, exp );
            }
        }
        
        /// <summary>
        /// Deletes, for every row in the I_BALANCE_INFO table, the record whose key matches that
        /// row, whatever the row's RowState. This differs from updateEntity, which deletes only
        /// rows marked Deleted. The caller's DataSet is not modified.
        /// </summary>
        public void deleteEntity( System.Data.DataSet entityData )
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // This is the same three-column key predicate as updateEntity's Deleted branch.
                // When the key is unique, both paths remove exactly one record per key.
                sqlStruct.SqlString="DELETE FROM I_BALANCE_INFO WHERE MEDICARETYPE=@MEDICARETYPE AND BALANCEID=@BALANCEID AND MEDTYPE=@MEDTYPE";
                sqlStruct.ParamFields = new Sylatro.Data.ParamField[] {
                        new Sylatro.Data.ParamField("@MEDICARETYPE", "MEDICARETYPE")
                        , new Sylatro.Data.ParamField("@BALANCEID", "BALANCEID")
                        , new Sylatro.Data.ParamField("@MEDTYPE", "MEDTYPE")

                };
                // Each row is deleted by the three-part key read from its current values. A row
                // already marked Deleted cannot be read this way.
                foreach (DataRow row in entityData.Tables["I_BALANCE_INFO"].Rows)
                {
                    // One DELETE runs per row. A row whose key has no record deletes nothing, and
                    // an empty table leaves the loop without running any statement.
                    data.ExecuteNonQuery(row,sqlStruct);
                }
            }
            catch( Exception exp )
            {
                throw new LogonException( exp.Message, exp );
            }
        }
        
        /// <summary>
        /// Loads the records whose three key columns all equal strKeyValue. For example, passing
        /// "3" binds "3" to MEDICARETYPE, BALANCEID and MEDTYPE alike, so only a record with all
        /// three set to 3 can match. A lookup by three different key values needs the ArrayList
        /// overload, which binds each key separately.
        /// </summary>
        public DataSet FindByPrimaryKey( object strKeyValue )
        {
            try
            {			
                SqlStruct sqlStruct = new SqlStruct();
                string sqlString="";
                QueryParameterCollection param ;
                // Each call returns a new MIBalanceInfoData, whether or not any record matches.
                // Callers should check the row count rather than test for null.
                MIBalanceInfoData entityData=new MIBalanceInfoData();
                // The explicit column list holds the same 42 columns, in the same order, as the
                // insert statements, so a new column belongs here too.
                sqlString = "SELECT I_BALANCE_INFO.ACCOUNTBALANCE,I_BALANCE_INFO.ACCOUNTPAY,I_BALANCE_INFO.BALANCEID,I_BALANCE_INFO.BALANCEINFO,I_BALANCE_INFO.BALANCESIGN,I_BALANCE_INFO.CARDNO,I_BALANCE_INFO.CURRENTINHOSMARK,I_BALANCE_INFO.DIAGNOSEID,I_BALANCE_INFO.DIAGNOSETIME,I_BALANCE_INFO.DISACOUNTPAY,I_BALANCE_INFO.FLAG,I_BALANCE_INFO.INHOSCHECK,I_BALANCE_INFO.INHOSID,I_BALANCE_INFO.INVOICEID,I_BALANCE_INFO.MEDAREAID,I_BALANCE_INFO.MEDICARENO,I_BALANCE_INFO.MEDICARETYPE,I_BALANCE_INFO.MEDTYPE,I_BALANCE_INFO.OPERATEDATE,I_BALANCE_INFO.OPERATORID,I_BALANCE_INFO.OTHERPAY,I_BALANCE_INFO.OUTHOSCHECK,I_BALANCE_INFO.PERSONMONEY,I_BALANCE_INFO.PERSONTYPE,I_BALANCE_INFO.PRE0,I_BALANCE_INFO.PRE1,I_BALANCE_INFO.PRE2,I_BALANCE_INFO.PRE3,I_BALANCE_INFO.PRE4,I_BALANCE_INFO.PRE5,I_BALANCE_INFO.PRE6,I_BALANCE_INFO.PRE7,I_BALANCE_INFO.PRE8,I_BALANCE_INFO.PRE9,I_BALANCE_INFO.REGISTFLOWNO,I_BALANCE_INFO.REMARK,I_BALANCE_INFO.RETURNMEDNO,I_BALANCE_INFO.TOTALMONEY,I_BALANCE_INFO.UPLOADSIGN,I_BALANCE_INFO.MEDBALANCEID,I_BALANCE_INFO.ITEM1,I_BALANCE_INFO.ITEM2 from I_BALANCE_INFO "+
                    "WHERE MEDICARETYPE=@MEDICARETYPE  AND BALANCEID=@BALANCEID  AND MEDTYPE=@MEDTYPE";
                // The same single value is bound to all three key columns.
                param = new QueryParameterCollection(3);
                param.Add("@MEDICARETYPE", strKeyValue);
                param.Add("@BALANCEID", strKeyValue);
                param.Add("@MEDTYPE", strKeyValue);
                // The fill target name I_BALANCE_INFO is the same name that insertEntity,
                // updateEntity and deleteEntity look up in the DataSet they are given.
                data.ExecuteDataset( sqlString, param, entityData, "I_BALANCE_INFO" );

                return entityData;
                
            }
            catch( Exception exp )
            {
                // The return statement is reached only after the fill succeeds. On any failure the
                // caller gets a LogonException, never a partly filled DataSet.
                throw new LogonException( exp.Message, exp );
            } 
        }

		/// <summary>
		/// KeyValue must hold MEDICARETYPE, BALANCEID and MEDTYPE at indexes 0, 1 and 2. A shorter
		/// list throws, and the error is wrapped as a LogonException.
		/// </summary>
		public DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			try
			{			
				SqlStruct sqlStruct = new SqlStruct();
				string sqlString="";
				QueryParameterCollection param ;
				MIBalanceInfoData entityData=new MIBalanceInfoData();
				sqlString = "SELECT I_BALANCE_INFO.ACCOUNTBALANCE,I_BALANCE_INFO.ACCOUNTPAY,I_BALANCE_INFO.BALANCEID,I_BALANCE_INFO.BALANCEINFO,I_BALANCE_INFO.BALANCESIGN,I_BALANCE_INFO.CARDNO,I_BALANCE_INFO.CURRENTINHOSMARK,I_BALANCE_INFO.DIAGNOSEID,I_BALANCE_INFO.DIAGNOSETIME,I_BALANCE_INFO.DISACOUNTPAY,I_BALANCE_INFO.FLAG,I_BALANCE_INFO.INHOSCHECK,I_BALANCE_INFO.INHOSID,I_BALANCE_INFO.INVOICEID,I_BALANCE_INFO.MEDAREAID,I_BALANCE_INFO.MEDICARENO,I_BALANCE_INFO.MEDICARETYPE,I_BALANCE_INFO.MEDTYPE,I_BALANCE_INFO.OPERATEDATE,I_BALANCE_INFO.OPERATORID,I_BALANCE_INFO.OTHERPAY,I_BALANCE_INFO.OUTHOSCHECK,I_BALANCE_INFO.PERSONMONEY,I_BALANCE_INFO.PERSONTYPE,I_BALANCE_INFO.PRE0,I_BALANCE_INFO.PRE1,I_BALANCE_INFO.PRE2,I_BALANCE_INFO.PRE3,I_BALANCE_INFO.PRE4,I_BALANCE_INFO.PRE5,I_BALANCE_INFO.PRE6,I_BALANCE_INFO.PRE7,I_BALANCE_INFO.PRE8,I_BALANCE_INFO.PRE9,I_BALANCE_INFO.REGISTFLOWNO,I_BALANCE_INFO.REMARK,I_BALANCE_INFO.RETURNMEDNO,I_BALANCE_INFO.TOTALMONEY,I_BALANCE_INFO.UPLOADSIGN,I_BALANCE_INFO.MEDBALANCEID,I_BALANCE_INFO.ITEM1,I_BALANCE_INFO.ITEM2 from I_BALANCE_INFO "+
					"WHERE MEDICARETYPE=@MEDICARETYPE  AND BALANCEID=@BALANCEID  AND MEDTYPE=@MEDTYPE";
				param = new QueryParameterCollection(3);
				// Each item is passed on as the object the caller stored, with no conversion or
				// type check. Items past index 2 are never read.
				param.Add("@MEDICARETYPE", KeyValue[0]);
				param.Add("@BALANCEID", KeyValue[1]);
				param.Add("@MEDTYPE", KeyValue[2]);
				// The column list and fill target are the same as in the single-value overload, so
				// both overloads return DataSets of the same shape.
				data.ExecuteDataset( sqlString, param, entityData, "I_BALANCE_INFO" );

				return entityData;
                
			}
			catch( Exception exp )
			{
				throw new LogonException( exp.Message, exp );
			} 
		}
        
        /// <summary>
        /// 根据发票号查询发票批次信息
        /// </summary>
        /// <param name="invoiceID"></param>
        /// <returns></returns>
        public DataSet FindByInvoiceID( string invoiceID )
        {
            try
            {			
                string sqlString="";
                QueryParameterCollection param ;
                MIBalanceInfoData entityData=new MIBalanceInfoData();
                // SELECT * returns the table's columns in database order rather than the explicit
                // list used by FindByPrimaryKey. There is no ORDER BY, so several settlements that
                // share one invoice number come back in no set order.
                sqlString = "SELECT * from I_BALANCE_INFO "+
                    "WHERE INVOICEID=@INVOICEID ";
                param = new QueryParameterCollection(1);
                param.Add("@INVOICEID", (object)invoiceID);
                data.ExecuteDataset( sqlString, param, entityData, "I_BALANCE_INFO" );

                return entityData;                
            }
            catch( Exception exp )
            {
                throw new LogonException( exp.Message, exp );
            } 
        }

        /// <summary>
        /// 根据就诊ID查询发票信息信息
        /// </summary>
        /// <param name="DiagnoseID"></param>
        /// <returns></returns>
        public DataSet FindByDiagnoseID(string DiagnoseID)
        {
            try
            {
                string sqlString = "";
                QueryParameterCollection param;
                MIBalanceInfoData entityData = new MIBalanceInfoData();
                // DIAGNOSEID must match exactly, and there is no BALANCESIGN or FLAG filter.
                // Registration, settlement and refund records of one visit therefore all come back
                // together, in no set order.
                sqlString = "SELECT * from I_BALANCE_INFO " +
                    "WHERE DIAGNOSEID=@DIAGNOSEID ";
                param = new QueryParameterCollection(1);
                param.Add("@DIAGNOSEID", (object)DiagnoseID);
                data.ExecuteDataset(sqlString, param, entityData, "I_BALANCE_INFO");

                return entityData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 根据住院号查询结算记录
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public DataSet FindByInhosID( string inhosid, int currentInhosMark)
        {
            try
            {			
                string sqlString="";
                QueryParameterCollection param ;
                MIBalanceInfoData entityData=new MIBalanceInfoData();
                // Together, INHOSID and CURRENTINHOSMARK identify a single stay.
                sqlString = " SELECT * FROM I_BALANCE_INFO "+
                    "WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
                param = new QueryParameterCollection(2);
                param.Add("@INHOSID", (object)inhosid);
                param.Add("@CURRENTINHOSMARK", (object)currentInhosMark);
                // There is no BALANCESIGN or FLAG filter, so every transaction kind recorded for
                // the stay is returned. The QueryIBalance...ByInHosID methods further down keep
                // only BALANCESIGN '2' and FLAG 0 rows.
                data.ExecuteDataset( sqlString, param, entityData, "I_BALANCE_INFO" );

                return entityData;
            }
            catch( Exception exp )
            {
                throw new LogonException( exp.Message, exp );
            } 
        }

        /// <summary>
        /// 根据住院号删除结算记录
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public void DeleteInfoByInhosID(string inhosid, int currentInhosMark)
        {
            try
            {
                string sqlString = "";                
                // Removes every settlement row of one stay at once, whatever its balance sign.
                sqlString = " DELETE FROM I_BALANCE_INFO " +
                    "WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
                QueryParameterCollection param = new QueryParameterCollection(2);
                param.Add("@INHOSID", (object)inhosid);
                param.Add("@CURRENTINHOSMARK", (object)currentInhosMark);
                // Uses the SQL-text form of ExecuteNonQuery, since there is no DataRow to bind
                // from. The delete runs directly on the database, so a DataSet the caller already
                // loaded for this stay still holds the removed rows. Zero matching records is a
                // normal outcome, not an error.
                data.ExecuteNonQuery( sqlString, param );
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            } 
        }


        #endregion

        #region 业务方法
        /// <summary>
        /// 登记本已经完成处方明细，开始结算
        /// </summary>
        /// <param name="medicareNo">医保卡号</param>
        /// <param name="medtype">医保类型：1.普通门诊	 2.急诊	 3.门诊特病	 4.住院</param>
        /// <param name="balanceSign">交易类型：0 挂号 1 结算冲正 2 结算 3 退费结算 4 退费提示</param>
        /// <returns></returns>
        public DataSet FindBalanceInfoByMedicareNO(string medicareNo, string medtype, string balanceSign)
        {
            try
            {
                string sqlString = "";
                QueryParameterCollection param;
                MIBalanceInfoData entityData = new MIBalanceInfoData();
                // Rows are sorted newest first on OPERATEDATE, so row 0 is the most recent record
                // for that card, medical type and balance sign. Rows with the same OPERATEDATE
                // come in no set order. medtype and balanceSign are bound as the strings the
                // caller gives.
                sqlString = "SELECT * FROM I_BALANCE_INFO "+
                     "WHERE MEDICARENO=@MEDICARENO AND MEDTYPE=@MEDTYPE AND BALANCESIGN=@BALANCESIGN ORDER BY OPERATEDATE DESC";
                param = new QueryParameterCollection(3);
                param.Add("@MEDICARENO", (object)medicareNo);
                param.Add("@MEDTYPE", (object)medtype);
                param.Add("@BALANCESIGN", (object)balanceSign);
                data.ExecuteDataset(sqlString, param, entityData, "I_BALANCE_INFO");

                return entityData;
            }
            catch(Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 登记本已经完成处方明细，开始结算，并且带上科室信息
        /// </summary>
        /// <param name="medicareNo">医保卡号</param>
        /// <param name="medtype">医保类型：1.普通门诊	 2.急诊	 3.门诊特病	 4.住院</param>
        /// <param name="balanceSign">交易类型：0 挂号 1 结算冲正 2 结算 3 退费结算 4 退费提示</param>
        /// <returns></returns>
        public DataSet FindInhosBalanceInfoByMedicareNO(string medicareNo, string medtype, string balanceSign)
        {
            try
            {
                string sqlString = "";
                QueryParameterCollection param;
                MIBalanceInfoData entityData = new MIBalanceInfoData();
                // The joins sit in the WHERE clause as comma joins, so they act as inner joins. A
                // balance row appears only if its stay (INHOSID plus CURRENTINHOSMARK) has a
                // record row, that record's DIAGNOSEID has a patient row, and its ENTERHOSOFFICEID
                // has an office row. The output is all balance columns followed by PATIENTNAME,
                // SEX, AGE and OFFICE.
                sqlString = "SELECT B.*,TP.PATIENTNAME,TP.SEX,TP.AGE,T_OFFICE.OFFICE " +
                     " FROM I_BALANCE_INFO B,T_PATIENT_INFO TP ,H_INHOS_RECORD HI,T_OFFICE " +
                     " WHERE B.INHOSID = HI.INHOSID AND B.CURRENTINHOSMARK = HI.CURRENTINHOSMARK AND " +
                     " HI.DIAGNOSEID = TP.DIAGNOSEID AND HI.ENTERHOSOFFICEID = T_OFFICE.OFFICEID " +
                     " AND B.MEDICARENO=@MEDICARENO AND B.MEDTYPE=@MEDTYPE AND B.BALANCESIGN=@BALANCESIGN ";

                // UNION ALL joins the in-hospital record table with the discharge record table. A
                // stay is found whichever of the two tables holds it, and a stay present in both
                // tables appears twice.
                sqlString += " union all ";

                // This branch must list the same columns in the same order as the first SELECT, or
                // the UNION ALL fails.
                sqlString += " SELECT B.*,TP.PATIENTNAME,TP.SEX,TP.AGE,T_OFFICE.OFFICE " +
                     " FROM I_BALANCE_INFO B,T_PATIENT_INFO TP ,H_LEAVEHOS_RECORD HI,T_OFFICE " +
                     " WHERE B.INHOSID = HI.INHOSID AND B.CURRENTINHOSMARK = HI.CURRENTINHOSMARK AND " +
                     " HI.DIAGNOSEID = TP.DIAGNOSEID AND HI.ENTERHOSOFFICEID = T_OFFICE.OFFICEID " +
                     " AND B.MEDICARENO=@MEDICARENO AND B.MEDTYPE=@MEDTYPE AND B.BALANCESIGN=@BALANCESIGN ";
                // Each placeholder name occurs in both halves of the UNION ALL, and one entry per
                // name serves both occurrences. The two halves therefore always filter on the same
                // card, type and sign.
                param = new QueryParameterCollection(3);
                param.Add("@MEDICARENO", (object)medicareNo);
                param.Add("@MEDTYPE", (object)medtype);
                param.Add("@BALANCESIGN", (object)balanceSign);
                // There is no ORDER BY, so rows from the two halves can interleave in any order.
                // The fill target is named I_BALANCE_INFO even though the rows carry four extra
                // patient and office columns. Its table therefore has more columns than one filled
                // by the plain medicare-number lookups.
                data.ExecuteDataset(sqlString, param, entityData, "I_BALANCE_INFO");

                return entityData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }    

        /// <summary>
        /// 登记本已经完成处方明细，开始结算
        /// </summary>
        /// <param name="medicareNo">医保卡号</param>
        /// <param name="medtype">医保类型：1.普通门诊	 2.急诊	 3.门诊特病	 4.住院</param>
        /// <returns></returns>
        public DataSet FindBalanceInfoByMedicareNO(string medicareNo,string medtype)
        {
            try
            {
                string sqlString = "";
                QueryParameterCollection param;
                MIBalanceInfoData entityData = new MIBalanceInfoData();
                // This matches the three-argument overload without the BALANCESIGN condition.
                // Every transaction kind for that card and medical type comes back, newest
                // OPERATEDATE first.
                sqlString = "SELECT * FROM I_BALANCE_INFO " +
                    "WHERE MEDICARENO=@MEDICARENO AND MEDTYPE=@MEDTYPE ORDER BY OPERATEDATE DESC ";
                param = new QueryParameterCollection(3);
                param.Add("@MEDICARENO", (object)medicareNo);
                param.Add("@MEDTYPE", (object)medtype);
                data.ExecuteDataset(sqlString, param, entityData, "I_BALANCE_INFO");

                return entityData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        #endregion


        #region 补充自定义方法

        #region 采用电子签名身份认证进行发票打印模式

        /// <summary>
        /// 获取类型为结算的交易记录信息
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="currentInhosMark">当前住院次数</param>
        /// <param name="columnName">查询的列</param>
        /// <returns></returns>
        public DataSet QueryIBalanceInfo(string inhosid, int currentInhosMark, string columnName)
        {
            try
            {
                // A null columnName skips both checks. Concatenated into the SQL it becomes an
                // empty string, so the statement reads SELECT followed directly by FROM. The
                // database rejects that, and the catch wraps the error.
                if (columnName != null)
                {
                    // The check runs one character at a time, and an empty string passes, ending
                    // up the same as null. A list such as "INVOICEID, SUM(TOTALMONEY)" passes. A
                    // list containing a quote, semicolon, '=', '-' or '+' stops at the first such
                    // character, so "PRE4 + PRE5" is refused.
                    foreach (char ch in columnName)
                    {
                        // columnName is pasted into the SELECT text and cannot be passed as a
                        // parameter. Only letters, digits, whitespace, '_', ',', '.', '*' and
                        // parentheses are allowed, so lists like "INVOICEID,SUM(TOTALMONEY)" still
                        // work. Any other character raises ArgumentException, which the catch
                        // below turns into a LogonException.
                        if (!char.IsLetterOrDigit(ch) && ch != '_' && ch != ',' && ch != '.' && ch != '*' && ch != '(' && ch != ')' && !char.IsWhiteSpace(ch))
                        {
                            // The ArgumentException is raised inside the try, so callers only ever
                            // see it as the inner exception of a LogonException.
                            throw new ArgumentException("columnName");
                        }
                    }
                    // The words SELECT and FROM are not allowed, so a nested query cannot be
                    // placed in the column list.
                    if (Regex.IsMatch(columnName, @"\b(SELECT|FROM)\b", RegexOptions.IgnoreCase))
                    {
                        // Case does not matter, but \b needs a whole word, so "select" or "From"
                        // is refused. Column names that only contain those letters, such as
                        // FROMDATE or SELECTED, still pass. A letter or '_' right after the word
                        // leaves no word boundary.
                        throw new ArgumentException("columnName");
                    }
                }
                string sqlString = "";
                DataSet entityData = new DataSet();
                // Because the column list comes from the caller, the result is an untyped DataSet
                // instead of MIBalanceInfoData, and its shape depends on columnName.
                sqlString = "SELECT " + columnName + " FROM I_BALANCE_INFO " +
                    "WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";
                QueryParameterCollection param = new QueryParameterCollection(2);
                param.Add("@INHOSID", (object)inhosid);
                param.Add("@CURRENTINHOSMARK", (object)currentInhosMark);
                // The two WHERE values are bound as parameters, and only the column list goes in
                // as text. The fill target name is I_BALANCE_INFO whatever columns were chosen.
                data.ExecuteDataset(sqlString, param, entityData, "I_BALANCE_INFO");

                return entityData;
            }
            catch( Exception exp )
            {
                throw new LogonException( exp.Message, exp );
            } 
        }
        /// <summary>
        /// 根据发票号查找发票的结算信息
        /// </summary>
        /// <param name="invoiceID"></param>
        /// <returns></returns>
        public DataSet QueryIBalanceOtherInfoByInvoiceID(string invoiceID)
        {
            try
            {
                string sqlString = "";
                DataSet entityData = new DataSet();

                // Joins each settlement to its item rows through REGISTFLOWNO = DIAGNOSEID, giving
                // one output row per item. A settlement with three items gives three rows that
                // repeat the I_BALANCE_INFO columns with different ITEMNAME and ITEMVALUE. A
                // settlement with no items is left out entirely. Only BALANCESIGN '2' and FLAG 0
                // rows are kept; the notes elsewhere in this class list these as settlement and
                // normal.
                sqlString = " SELECT I_BALANCE_INFO.*, " +
                            " I_BALANCE_OTHERINFO.ITEMNAME,"+
                            " I_BALANCE_OTHERINFO.ITEMVALUE "+
                            " FROM I_BALANCE_INFO,I_BALANCE_OTHERINFO "+
                            " WHERE I_BALANCE_INFO.INVOICEID=@INVOICEID " +
                            " AND I_BALANCE_INFO.REGISTFLOWNO=I_BALANCE_OTHERINFO.DIAGNOSEID "+
                            " AND I_BALANCE_INFO.BALANCESIGN='2' "+
                            " AND I_BALANCE_INFO.FLAG=0 ";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add("@INVOICEID", (object)invoiceID);
                
                // The rows go into a plain DataSet, not MIBalanceInfoData, still under the table
                // name I_BALANCE_INFO. Each row carries ITEMNAME and ITEMVALUE beside the
                // settlement columns.
                data.ExecuteDataset(sqlString, param, entityData, "I_BALANCE_INFO");

                return entityData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            } 
        }
        /// <summary>
        /// 根据发票号查找发票的结算信息
        /// </summary>
        /// <param name="invoiceID"></param>
        /// <returns></returns>
        public DataSet QueryIBalanceOthermoneyInfoByInvoiceID(string invoiceID)
        {
            try
            {
                string sqlString = "";
                DataSet entityData = new DataSet();

                // This is the same query as QueryIBalanceOtherInfoByInvoiceID with
                // I_BALANCE_OTHERMONEYINFO as the item table. The join key, the BALANCESIGN '2'
                // and FLAG 0 filters and the result shape are unchanged.
                sqlString = " SELECT I_BALANCE_INFO.*, " +
                            " I_BALANCE_OTHERMONEYINFO.ITEMNAME,"+
                            " I_BALANCE_OTHERMONEYINFO.ITEMVALUE "+
                            " FROM I_BALANCE_INFO,I_BALANCE_OTHERMONEYINFO "+
                            " WHERE I_BALANCE_INFO.INVOICEID= @INVOICEID " +
                            " AND I_BALANCE_INFO.REGISTFLOWNO=I_BALANCE_OTHERMONEYINFO.DIAGNOSEID "+
                            " AND I_BALANCE_INFO.BALANCESIGN='2' "+
                            " AND I_BALANCE_INFO.FLAG=0 ";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add("@INVOICEID", (object)invoiceID);
                
                data.ExecuteDataset(sqlString, param, entityData, "I_BALANCE_INFO");

                return entityData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            } 
        }
        /// <summary>
        /// 根据住院号查找结算的其他信息
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="currentInHosMark"></param>
        /// <returns></returns>
        public DataSet QueryIBalanceOtherInfoByInHosID(string inHosID, int currentInHosMark)
        {
            try
            {
                string sqlString = "";
                DataSet entityData = new DataSet();                
                // Uses the same join and filters as the invoice lookup, but chooses the
                // settlements by stay. If a stay has two settlements with BALANCESIGN '2' and FLAG
                // 0, each repeats its settlement columns once for each of its own items. Two
                // settlements with four items each give eight rows.
                sqlString = " SELECT I_BALANCE_INFO.*,  "+
                            " I_BALANCE_OTHERINFO.ITEMNAME, "+
                            " I_BALANCE_OTHERINFO.ITEMVALUE "+
                            " FROM I_BALANCE_INFO,I_BALANCE_OTHERINFO "+
                            " WHERE I_BALANCE_INFO.INHOSID=@INHOSID "+
                            " AND I_BALANCE_INFO.CURRENTINHOSMARK=@CURRENTINHOSMARK "+
                            " AND I_BALANCE_INFO.REGISTFLOWNO=I_BALANCE_OTHERINFO.DIAGNOSEID "+
                            " AND I_BALANCE_INFO.BALANCESIGN='2' "+
                            " AND I_BALANCE_INFO.FLAG=0 ";
                QueryParameterCollection param = new QueryParameterCollection(2);
                param.Add("@INHOSID", (object)inHosID);
                param.Add("@CURRENTINHOSMARK", (object)currentInHosMark);
                
                data.ExecuteDataset(sqlString, param, entityData, "I_BALANCE_INFO");

                return entityData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            } 
        }
        /// <summary>
        /// 根据住院号查找结算的其他信息
        /// </summary>
        /// <param name="inHosID"></param>
        /// <param name="currentInHosMark"></param>
        /// <returns></returns>
        public DataSet QueryIBalanceOthermoneyInfoByInHosID(string inHosID, int currentInHosMark)
        {
            try
            {
                string sqlString = "";
                DataSet entityData = new DataSet();                
                // This is the money-item counterpart of QueryIBalanceOtherInfoByInHosID. Its item
                // table, I_BALANCE_OTHERMONEYINFO, is the one the pivot reports below read. The
                // rows here are the raw name and value pairs that those reports turn into columns.
                sqlString = " SELECT I_BALANCE_INFO.*,  "+
                            " I_BALANCE_OTHERMONEYINFO.ITEMNAME, "+
                            " I_BALANCE_OTHERMONEYINFO.ITEMVALUE "+
                            " FROM I_BALANCE_INFO,I_BALANCE_OTHERMONEYINFO "+
                            " WHERE I_BALANCE_INFO.INHOSID=@INHOSID "+
                            " AND I_BALANCE_INFO.CURRENTINHOSMARK=@CURRENTINHOSMARK "+
                            " AND I_BALANCE_INFO.REGISTFLOWNO=I_BALANCE_OTHERMONEYINFO.DIAGNOSEID "+
                            " AND I_BALANCE_INFO.BALANCESIGN='2' "+
                            " AND I_BALANCE_INFO.FLAG=0 ";
                QueryParameterCollection param = new QueryParameterCollection(2);
                param.Add("@INHOSID", (object)inHosID);
                param.Add("@CURRENTINHOSMARK", (object)currentInHosMark);
                
                data.ExecuteDataset(sqlString, param, entityData, "I_BALANCE_INFO");

                return entityData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            } 
        }
        
        #endregion

        //此方法用于统筹医保结算住院清单报表
        //inHosID：住院编号
        //currentInHosMark：当前住院次数
        public DataSet InHosBalanceReportByXC(string inHosID, int currentInHosMark)
        {
            try
            {
                // Builds the pooled-insurance discharge report for one stay: patient, stay and
                // settlement fields plus one column per money item. The joins to H_LEAVEHOS_RECORD
                // and T_PATIENT_INFO are inner joins, so a stay with no H_LEAVEHOS_RECORD row
                // yields an empty table. There is no BALANCESIGN or FLAG filter, so every
                // settlement of the stay that has items takes part.
                string sqlString = "";
                // Grouping is on the patient, the stay and the settlement's PERSONTYPE, REMARK and
                // OUTHOSCHECK, not on BALANCEID. Two settlements of the stay that agree on those
                // three fields merge into one row and their items add up: two settlements each
                // storing 医疗费总额=500 give 1000. If they differ in REMARK, the report shows two
                // rows, and each sums only its own items.
                DataSet entityData = new DataSet();
                // Each SUM(CASE WHEN ITEMNAME=... ) turns one name/value row of
                // I_BALANCE_OTHERMONEYINFO into its own column. For example, if the items
                // 医疗费总额=1200 and 统筹支付金额=800 are stored, those two columns show 1200 and 800. Every
                // item that was not stored shows 0.
                sqlString = " SELECT T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_PATIENT_INFO.MEDICARESAFETYID, "+
                    " T_PATIENT_INFO.WORKUNIT,H_LEAVEHOS_RECORD.INHOSID,H_LEAVEHOS_RECORD.CURRENTINHOSMARK,H_LEAVEHOS_RECORD.ENTERHOSDATE,H_LEAVEHOS_RECORD.LEAVEHOSDATE, "+
                    " H_LEAVEHOS_RECORD.INHOSDAYS,I_BALANCE_INFO.PERSONTYPE,I_BALANCE_INFO.REMARK,I_BALANCE_INFO.OUTHOSCHECK AS 出院诊断疾病名称, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='本年医疗费累计' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 本年医疗费累计, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='本年进入统筹医疗费总额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 本年进入统筹医疗费总额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='本年统筹支出累计' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 本年统筹支出累计, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='医疗费总额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 医疗费总额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='丙类自费' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 丙类自费, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='乙类药品自理' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 乙类药品自理, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='特检个人自理' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 特检个人自理, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='特治个人自理' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 特治个人自理, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='其它自理金额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 其它自理金额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='进口材料自理' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 进口材料自理, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='转诊先自付金额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 转诊先自付金额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='起付标准自付金额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 起付标准自付金额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='分段1进入统筹医疗费用' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 分段1进入统筹医疗费用, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='分段1自付比例' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 分段1自付比例, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='分段1自付' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 分段1自付, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='单位统筹分担金额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 单位统筹分担金额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='定点医疗机构分担' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 定点医疗机构分担, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='统筹支付金额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 统筹支付金额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='公务员补助支付金额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 公务员补助支付金额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='个人帐户支付' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 个人帐户支付, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='个人现金支付' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 个人现金支付, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='分段1进入大额费用' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 分段1进入大额费用, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='本次进入统筹费用' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 本次进入统筹费用, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='本次进入救助金费用' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 本次进入救助金费用, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='本次进入公务员补助金额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 本次进入公务员补助金额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='符合基本医疗费用总额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 符合基本医疗费用总额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='救助金支付金额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 救助金支付金额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='救助金补助床日补贴' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 救助金补助床日补贴, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='乙类药品费用总额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 乙类药品费用总额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='特检费用总额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 特检费用总额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='特治费用总额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 特治费用总额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='帐户余额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 帐户余额 "+
                    " FROM I_BALANCE_INFO,I_BALANCE_OTHERMONEYINFO,H_LEAVEHOS_RECORD,T_PATIENT_INFO "+
                    " WHERE I_BALANCE_INFO.INHOSID = @INHOSID AND I_BALANCE_INFO.CURRENTINHOSMARK = @CURRENTINHOSMARK "+
                    " AND I_BALANCE_INFO.REGISTFLOWNO = I_BALANCE_OTHERMONEYINFO.DIAGNOSEID "+
                    " AND H_LEAVEHOS_RECORD.INHOSID = I_BALANCE_INFO.INHOSID "+
                    " AND H_LEAVEHOS_RECORD.CURRENTINHOSMARK = I_BALANCE_INFO.CURRENTINHOSMARK "+
                    " AND H_LEAVEHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID "+
                    " GROUP BY T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_PATIENT_INFO.MEDICARESAFETYID, "+
                    " T_PATIENT_INFO.WORKUNIT,H_LEAVEHOS_RECORD.INHOSID,H_LEAVEHOS_RECORD.CURRENTINHOSMARK,H_LEAVEHOS_RECORD.ENTERHOSDATE,H_LEAVEHOS_RECORD.LEAVEHOSDATE, "+
                    " H_LEAVEHOS_RECORD.INHOSDAYS,I_BALANCE_INFO.PERSONTYPE,I_BALANCE_INFO.REMARK,I_BALANCE_INFO.OUTHOSCHECK ";

                QueryParameterCollection param = new QueryParameterCollection(2);
                param.Add("@INHOSID", (object)inHosID);
                param.Add("@CURRENTINHOSMARK", (object)currentInHosMark);

                // The result is a plain DataSet, and the pivot columns keep the aliases written in
                // the SQL. An item whose stored name is spelled differently from the CASE text is
                // counted in no column at all.
                data.ExecuteDataset(sqlString, param, entityData, "I_BALANCE_INFO");

                return entityData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }  
        }

        //此方法用于统筹医保结算在院清单统计报表
        //startTime：开始时间
        //endTime：结束时间
        //persontype：人员类别
        //medicalType：医保类型
        public DataSet InHosBalanceReportStaticByXC(DateTime startTime, DateTime endTime, string persontype, string medicalType, string tcAreaNo)
        {
            try
            {
                // Builds the same pivot over every stay settled in a date window. The window is
                // open at the start and closed at the end. With startTime at midnight and endTime
                // at 23:59:59 of one day, a settlement stamped exactly at midnight falls outside
                // and one at 23:59:59 falls inside.
                string sqlString = "";
                DataSet entityData = new DataSet();
                // This is the same pivot as InHosBalanceReportByXC, but it selects by operate-date
                // window instead of by a single stay.
                sqlString = " SELECT T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_PATIENT_INFO.MEDICARESAFETYID, "+
                    " T_PATIENT_INFO.WORKUNIT,H_LEAVEHOS_RECORD.INHOSID,H_LEAVEHOS_RECORD.CURRENTINHOSMARK,H_LEAVEHOS_RECORD.ENTERHOSDATE,H_LEAVEHOS_RECORD.LEAVEHOSDATE, "+
                    " H_LEAVEHOS_RECORD.INHOSDAYS,I_BALANCE_INFO.PERSONTYPE,I_BALANCE_INFO.REMARK,I_BALANCE_INFO.OUTHOSCHECK AS 出院诊断疾病名称, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='本年医疗费累计' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 本年医疗费累计, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='本年进入统筹医疗费总额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 本年进入统筹医疗费总额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='本年统筹支出累计' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 本年统筹支出累计, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='医疗费总额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 医疗费总额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='丙类自费' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 丙类自费, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='乙类药品自理' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 乙类药品自理, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='特检个人自理' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 特检个人自理, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='特治个人自理' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 特治个人自理, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='其它自理金额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 其它自理金额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='进口材料自理' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 进口材料自理, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='转诊先自付金额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 转诊先自付金额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='起付标准自付金额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 起付标准自付金额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='分段1进入统筹医疗费用' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 分段1进入统筹医疗费用, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='分段1自付比例' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 分段1自付比例, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='分段1自付' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 分段1自付, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='单位统筹分担金额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 单位统筹分担金额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='定点医疗机构分担' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 定点医疗机构分担, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='统筹支付金额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 统筹支付金额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='公务员补助支付金额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 公务员补助支付金额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='个人帐户支付' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 个人帐户支付, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='个人现金支付' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 个人现金支付, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='分段1进入大额费用' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 分段1进入大额费用, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='本次进入统筹费用' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 本次进入统筹费用, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='本次进入救助金费用' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 本次进入救助金费用, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='本次进入公务员补助金额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 本次进入公务员补助金额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='符合基本医疗费用总额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 符合基本医疗费用总额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='救助金支付金额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 救助金支付金额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='救助金补助床日补贴' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 救助金补助床日补贴, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='乙类药品费用总额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 乙类药品费用总额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='特检费用总额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 特检费用总额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='特治费用总额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 特治费用总额, "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='帐户余额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 帐户余额 "+
                    " FROM I_BALANCE_INFO,I_BALANCE_OTHERMONEYINFO,H_LEAVEHOS_RECORD,T_PATIENT_INFO "+
                    " WHERE I_BALANCE_INFO.OPERATEDATE > @STARTTIME AND I_BALANCE_INFO.OPERATEDATE <= @ENDTIME ";
                // A value of "00" means all person types, so no PERSONTYPE filter is added.
                if (persontype != "00")
                {
                    // PERSONTYPE must equal the whole argument exactly. The resident reports
                    // differ: they wrap the value in '%' for a contains-match.
                    sqlString += " AND I_BALANCE_INFO.PERSONTYPE = @PERSONTYPE ";
                }
                // A value of "00" means all types. Otherwise the value is compared against the
                // REMARK column.
                if (medicalType != "00")
                {
                    sqlString += " AND I_BALANCE_INFO.REMARK = @MEDICALTYPE ";
                }

                // The join conditions, GROUP BY and ORDER BY are appended after the optional
                // filters, so they close a single AND chain whichever filters were added. The
                // MEDBALANCEID condition has no "00" shortcut, so every call is limited to the one
                // area code given in tcAreaNo. Rows come out ordered by leave date, earliest
                // discharge first.
                sqlString += " AND I_BALANCE_INFO.REGISTFLOWNO = I_BALANCE_OTHERMONEYINFO.DIAGNOSEID " +
                              " AND H_LEAVEHOS_RECORD.INHOSID = I_BALANCE_INFO.INHOSID " +
                              " AND H_LEAVEHOS_RECORD.CURRENTINHOSMARK = I_BALANCE_INFO.CURRENTINHOSMARK " +
                              " AND H_LEAVEHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID " +
                              " AND MEDBALANCEID = @MEDBALANCEID " +
                              " GROUP BY T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_PATIENT_INFO.MEDICARESAFETYID, " +
                              " T_PATIENT_INFO.WORKUNIT,H_LEAVEHOS_RECORD.INHOSID,H_LEAVEHOS_RECORD.CURRENTINHOSMARK,H_LEAVEHOS_RECORD.ENTERHOSDATE,H_LEAVEHOS_RECORD.LEAVEHOSDATE, " +
                              " H_LEAVEHOS_RECORD.INHOSDAYS,I_BALANCE_INFO.PERSONTYPE,I_BALANCE_INFO.REMARK,I_BALANCE_INFO.OUTHOSCHECK "+
                              " ORDER BY H_LEAVEHOS_RECORD.LEAVEHOSDATE";
                // The parameter list is fixed while the SQL text varies, so @PERSONTYPE and
                // @MEDICALTYPE are added even when the text does not use them.
                QueryParameterCollection param = new QueryParameterCollection(3);
                param.Add("@STARTTIME", (object)startTime);
                param.Add("@ENDTIME", (object)endTime);
                param.Add("@PERSONTYPE", (object)persontype);
                param.Add("@MEDICALTYPE", (object)medicalType);
                // tcAreaNo supplies the MEDBALANCEID condition, which the SQL text always
                // contains.
                param.Add("@MEDBALANCEID", (object)tcAreaNo);

                data.ExecuteDataset(sqlString, param, entityData, "I_BALANCE_INFO");

                return entityData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }  
        }
        //此方法用于统筹医保统筹结算明细统计报表
        //startTime：开始时间
        //endTime：结束时间
        //persontype：人员类别
        //medicalType：医保类型
        public DataSet InHosBalanceDetailReport(DateTime startTime, DateTime endTime, string persontype, string medicalType)
        {
            try
            {
                // Lists invoice-item payments for the settlements in the window, one output row
                // per H_BALANCE_DETAIL line. The join is on the stay, not on a single settlement.
                // A stay with two settlements in the window and five detail lines therefore gives
                // ten rows, each line appearing twice.
                string sqlString = "";
                DataSet entityData = new DataSet();
                // Each settlement joins to every H_BALANCE_DETAIL row of the same stay, giving one
                // output row per invoice item. Totals have to be summed by the caller.
                sqlString = " SELECT I_BALANCE_INFO.INHOSID,I_BALANCE_INFO.CURRENTINHOSMARK, T_INHOSINVOICEITEM.INVOICEITEM,H_BALANCE_DETAIL.PAYMENTMONEY,I_BALANCE_INFO.REMARK "+
                    " FROM I_BALANCE_INFO,H_BALANCE_DETAIL,T_INHOSINVOICEITEM "+
                    " WHERE I_BALANCE_INFO.OPERATEDATE > @STARTTIME AND I_BALANCE_INFO.OPERATEDATE <= @ENDTIME AND I_BALANCE_INFO.INHOSID = H_BALANCE_DETAIL.INHOSID "+
                    " AND I_BALANCE_INFO.CURRENTINHOSMARK = H_BALANCE_DETAIL.CURRENTINHOSMARK "+
                    " AND H_BALANCE_DETAIL.INVOICEITEMID = T_INHOSINVOICEITEM.INVOICEID ";
                // Here too "00" means no PERSONTYPE filter.
                if (persontype != "00")
                {
                    sqlString += " AND I_BALANCE_INFO.PERSONTYPE = @PERSONTYPE ";
                }
                // Here too "00" means no filter, and the value is matched against REMARK.
                if (medicalType != "00")
                {
                    sqlString += " AND I_BALANCE_INFO.REMARK = @MEDICALTYPE ";
                }

                // This report has no MEDBALANCEID condition, no GROUP BY and no ORDER BY. Rows
                // come one per detail line, in no set order, and cover every area.
                QueryParameterCollection param = new QueryParameterCollection(3);
                param.Add("@STARTTIME", (object)startTime);
                param.Add("@ENDTIME", (object)endTime);
                param.Add("@PERSONTYPE", (object)persontype);
                param.Add("@MEDICALTYPE", (object)medicalType);

                data.ExecuteDataset(sqlString, param, entityData, "I_BALANCE_INFO");

                return entityData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }  
        }
        //此方法用于居民医保结算住院清单统计报表
        //inHosID：住院编号
        //currentInHosMark：当前住院次数
        public DataSet InHosBalanceReportByXCJM(string inHosID, int currentInHosMark)
        {
            try
            {
                // Resident-scheme counterpart of InHosBalanceReportByXC. It keeps the same joins,
                // one-stay filter and grouping, but the pivot lists ten different item names.
                string sqlString = "";
                // An item name not stored for the stay shows 0, and a stored item whose name is
                // not among the ten is left out of the report. The list must stay in step with the
                // names the item rows use.
                DataSet entityData = new DataSet();
                sqlString = " SELECT T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_PATIENT_INFO.MEDICARESAFETYID,  "+
                    " T_PATIENT_INFO.WORKUNIT,H_LEAVEHOS_RECORD.INHOSID,H_LEAVEHOS_RECORD.CURRENTINHOSMARK,H_LEAVEHOS_RECORD.ENTERHOSDATE,H_LEAVEHOS_RECORD.LEAVEHOSDATE,  "+
                    " H_LEAVEHOS_RECORD.INHOSDAYS,I_BALANCE_INFO.PERSONTYPE,I_BALANCE_INFO.REMARK,I_BALANCE_INFO.OUTHOSCHECK AS 出院诊断疾病名称,  "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='本年度住院次数' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 本年度住院次数,  "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='本年度已支付金额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 本年度已支付金额,  "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='个人自付' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 个人自付,  "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='进入统筹' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 进入统筹,  "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='个人承担' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 个人承担,  "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='个人承担比例' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 个人承担比例,  "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='起付标准' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 起付标准,  "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='药品费' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 药品费,  "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='统筹支付' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 统筹支付,  "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='总花费' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 总花费  "+
                    " FROM I_BALANCE_INFO,I_BALANCE_OTHERMONEYINFO,H_LEAVEHOS_RECORD,T_PATIENT_INFO  "+
                    " WHERE I_BALANCE_INFO.INHOSID = @INHOSID AND I_BALANCE_INFO.CURRENTINHOSMARK = @CURRENTINHOSMARK  "+
                    " AND I_BALANCE_INFO.REGISTFLOWNO = I_BALANCE_OTHERMONEYINFO.DIAGNOSEID  "+
                    " AND H_LEAVEHOS_RECORD.INHOSID = I_BALANCE_INFO.INHOSID  "+
                    " AND H_LEAVEHOS_RECORD.CURRENTINHOSMARK = I_BALANCE_INFO.CURRENTINHOSMARK  "+
                    " AND H_LEAVEHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID  "+
                    " GROUP BY T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_PATIENT_INFO.MEDICARESAFETYID,  "+
                    " T_PATIENT_INFO.WORKUNIT,H_LEAVEHOS_RECORD.INHOSID,H_LEAVEHOS_RECORD.CURRENTINHOSMARK,H_LEAVEHOS_RECORD.ENTERHOSDATE,H_LEAVEHOS_RECORD.LEAVEHOSDATE,  "+
                    " H_LEAVEHOS_RECORD.INHOSDAYS,I_BALANCE_INFO.PERSONTYPE,I_BALANCE_INFO.REMARK,I_BALANCE_INFO.OUTHOSCHECK ";

                QueryParameterCollection param = new QueryParameterCollection(2);
                param.Add("@INHOSID", (object)inHosID);
                param.Add("@CURRENTINHOSMARK", (object)currentInHosMark);

                data.ExecuteDataset(sqlString, param, entityData, "I_BALANCE_INFO");

                return entityData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }  
        }
        //此方法用于居民医保结算住院清单统计统计报表
        //startTime：开始时间
        //endTime：结束时间
        //persontype：人员类别
        //medicalType：医保类型
        public DataSet InHosBalanceReportStaticByXCJM(DateTime startTime, DateTime endTime, string persontype, string medicalType)
        {
            try
            {
                // Date-window form of InHosBalanceReportByXCJM, using the same open-start,
                // closed-end OPERATEDATE window as InHosBalanceReportStaticByXC. It has no
                // MEDBALANCEID condition. Its type filter works on MEDICARETYPE, not on REMARK as
                // the pooled report does.
                string sqlString = "";
                DataSet entityData = new DataSet();
                sqlString = " SELECT T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_PATIENT_INFO.MEDICARESAFETYID,  "+
                    " T_PATIENT_INFO.WORKUNIT,H_LEAVEHOS_RECORD.INHOSID,H_LEAVEHOS_RECORD.CURRENTINHOSMARK,H_LEAVEHOS_RECORD.ENTERHOSDATE,H_LEAVEHOS_RECORD.LEAVEHOSDATE,  "+
                    " H_LEAVEHOS_RECORD.INHOSDAYS,I_BALANCE_INFO.PERSONTYPE,I_BALANCE_INFO.REMARK,I_BALANCE_INFO.OUTHOSCHECK AS 出院诊断疾病名称,  "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='本年度住院次数' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 本年度住院次数,  "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='本年度已支付金额' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 本年度已支付金额,  "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='个人自付' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 个人自付,  "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='进入统筹' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 进入统筹,  "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='个人承担' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 个人承担,  "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='个人承担比例' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 个人承担比例,  "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='起付标准' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 起付标准,  "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='药品费' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 药品费,  "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='统筹支付' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 统筹支付,  "+
                    " SUM(CASE WHEN I_BALANCE_OTHERMONEYINFO.ITEMNAME='总花费' THEN I_BALANCE_OTHERMONEYINFO.ITEMVALUE ELSE 0 END) AS 总花费  "+
                    " FROM I_BALANCE_INFO,I_BALANCE_OTHERMONEYINFO,H_LEAVEHOS_RECORD,T_PATIENT_INFO  "+
                    " WHERE I_BALANCE_INFO.OPERATEDATE > @STARTTIME AND I_BALANCE_INFO.OPERATEDATE <= @ENDTIME ";
                // In the resident reports "全部" means all person types. Any other value becomes a
                // substring match, because the parameter is wrapped in '%' below.
                if (persontype != "全部")
                {
                    sqlString += " AND I_BALANCE_INFO.PERSONTYPE LIKE @PERSONTYPE ";
                }
                // Only the exact text "居民医保" selects MEDICARETYPE 5. Every other value, including
                // an empty or null one, selects 6.
                if (medicalType == "居民医保")
                {
                    // The type code is written into the text as a literal chosen between two fixed
                    // values, so no parameter carries it. For example, medicalType "居民医保" yields
                    // MEDICARETYPE = 5, and "全部" yields 6.
                    sqlString += " AND I_BALANCE_INFO.MEDICARETYPE = 5 ";
                }
                else
                {
                    sqlString += " AND I_BALANCE_INFO.MEDICARETYPE = 6 ";
                }

                // The tail adds the joins, the same GROUP BY columns as the one-stay report, and
                // ORDER BY leave date, earliest discharge first. The GROUP BY columns are listed
                // in a different order, which does not change the grouping.
                sqlString += " AND I_BALANCE_INFO.REGISTFLOWNO = I_BALANCE_OTHERMONEYINFO.DIAGNOSEID  "+
                              " AND H_LEAVEHOS_RECORD.INHOSID = I_BALANCE_INFO.INHOSID  "+
                              " AND H_LEAVEHOS_RECORD.CURRENTINHOSMARK = I_BALANCE_INFO.CURRENTINHOSMARK  "+
                              " AND H_LEAVEHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID  "+
                              " GROUP BY T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_PATIENT_INFO.MEDICARESAFETYID,  "+
                              " T_PATIENT_INFO.WORKUNIT,H_LEAVEHOS_RECORD.INHOSID,H_LEAVEHOS_RECORD.CURRENTINHOSMARK,H_LEAVEHOS_RECORD.LEAVEHOSDATE,H_LEAVEHOS_RECORD.ENTERHOSDATE,  "+
                              " H_LEAVEHOS_RECORD.INHOSDAYS,I_BALANCE_INFO.PERSONTYPE,I_BALANCE_INFO.REMARK,I_BALANCE_INFO.OUTHOSCHECK " +
                              " ORDER BY H_LEAVEHOS_RECORD.LEAVEHOSDATE";
                QueryParameterCollection param = new QueryParameterCollection(3);
                param.Add("@STARTTIME", (object)startTime);
                param.Add("@ENDTIME", (object)endTime);
                // Wrapping the value in '%' gives a contains-match. For example, a person type of
                // "退休" matches any PERSONTYPE that has "退休" anywhere in it.
                param.Add("@PERSONTYPE", (object)("%" + persontype + "%"));
                param.Add("@MEDICALTYPE", (object)("%" + medicalType + "%"));

                data.ExecuteDataset(sqlString, param, entityData, "I_BALANCE_INFO");

                return entityData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }  
        }
        //此方法用于统筹医保统筹结算明细统计报表
        //startTime：开始时间
        //endTime：结束时间
        //persontype：人员类别
        //medicalType：医保类型
        public DataSet InHosBalanceDetailReportByXCJM(DateTime startTime, DateTime endTime, string persontype, string medicalType)
        {
            try
            {
                // Resident-scheme form of InHosBalanceDetailReport, with the same per-detail-line
                // rows and the same window. The '全部' and 居民医保 rules of
                // InHosBalanceReportStaticByXCJM decide the person-type and MEDICARETYPE
                // conditions.
                string sqlString = "";
                DataSet entityData = new DataSet();
                sqlString = " SELECT I_BALANCE_INFO.INHOSID,I_BALANCE_INFO.CURRENTINHOSMARK, T_INHOSINVOICEITEM.INVOICEITEM,H_BALANCE_DETAIL.PAYMENTMONEY,I_BALANCE_INFO.REMARK "+
                    " FROM I_BALANCE_INFO,H_BALANCE_DETAIL,T_INHOSINVOICEITEM "+
                    " WHERE I_BALANCE_INFO.OPERATEDATE > @STARTTIME AND I_BALANCE_INFO.OPERATEDATE <= @ENDTIME AND I_BALANCE_INFO.INHOSID = H_BALANCE_DETAIL.INHOSID "+
                    " AND I_BALANCE_INFO.CURRENTINHOSMARK = H_BALANCE_DETAIL.CURRENTINHOSMARK "+
                    " AND H_BALANCE_DETAIL.INVOICEITEMID = T_INHOSINVOICEITEM.INVOICEID ";
                // Here PERSONTYPE uses LIKE, but the parameter at 1025 is not wrapped in '%', so
                // it matches only the exact text unless the caller adds wildcards.
                if (persontype != "全部")
                {
                    sqlString += " AND I_BALANCE_INFO.PERSONTYPE LIKE @PERSONTYPE ";
                }
                // The rule is the same as the resident report: only "居民医保" selects 5, and anything
                // else selects 6.
                if (medicalType == "居民医保")
                {
                    sqlString += " AND I_BALANCE_INFO.MEDICARETYPE = 5 ";
                }
                else
                {
                    sqlString += " AND I_BALANCE_INFO.MEDICARETYPE = 6 ";
                }

                QueryParameterCollection param = new QueryParameterCollection(3);
                param.Add("@STARTTIME", (object)startTime);
                param.Add("@ENDTIME", (object)endTime);
                param.Add("@PERSONTYPE", (object)persontype);
                param.Add("@MEDICALTYPE", (object)medicalType);

                // As in InHosBalanceDetailReport, a stay's detail lines repeat once for each of
                // its settlements that falls in the window and passes the type filter. Rows come
                // in no set order.
                data.ExecuteDataset(sqlString, param, entityData, "I_BALANCE_INFO");

                return entityData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            } 
        }

        /// <summary>
        /// 获取买个人员的交款情况
        /// </summary>
        /// <param name="Operatorid"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet GetBalanceTotalByOperatorID(string Operatorid, DateTime startTime, DateTime endTime)
        {
            try
            {
                // Totals the settlements of one operator, or of all operators, in the date window.
                // An aggregate without GROUP BY always returns exactly one row, and with no
                // matching settlement every SUM is NULL rather than 0. There is no BALANCESIGN or
                // FLAG filter, so every transaction kind stored in the window adds to the same
                // totals.
                string sqlString = "";
                // In SQL, PRE4 + PRE5 is NULL for any row where either value is NULL, and SUM
                // skips such rows. A row with PRE4 10 and PRE5 NULL therefore adds nothing to the
                // last column.
                DataSet entityData = new DataSet();
                // The fifth column is the constant 0. PRE4 and PRE5 are added together into one
                // column. None of the columns has an alias, so their names are whatever the
                // database derives from the expressions.
                sqlString = " SELECT SUM(TOTALMONEY),SUM(ACCOUNTPAY),SUM(PERSONMONEY),SUM(DISACOUNTPAY),0" +
                    ",SUM(PRE0),SUM(PRE1),SUM(PRE2),SUM(PRE3),SUM(PRE4 + PRE5) "+
                    " FROM I_BALANCE_INFO " +
                    " WHERE I_BALANCE_INFO.OPERATEDATE > @STARTTIME AND I_BALANCE_INFO.OPERATEDATE <= @ENDTIME ";
                // An empty or null operator id leaves out the OPERATORID filter, so all operators
                // in the window are totalled.
                if (!string.IsNullOrEmpty(Operatorid))
                {
                    // OPERATORID has no table prefix. With only I_BALANCE_INFO in FROM, the name
                    // is unambiguous.
                    sqlString += " AND OPERATORID = @OPERATORID ";
                }
                QueryParameterCollection param = new QueryParameterCollection(3);
                param.Add("@STARTTIME", (object)startTime);
                param.Add("@ENDTIME", (object)endTime);
                param.Add("@OPERATORID", (object)Operatorid);

                data.ExecuteDataset(sqlString, param, entityData, "I_BALANCE_INFO");

                return entityData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取买个人员的交款情况
        /// </summary>
        /// <param name="BusinessCycleCode">医保业务周期</param>
        /// <returns></returns>
        public DataSet GetBalanceInfoByYWZQH(string BusinessCycleCode, string medicalType, string balancesign, string MedType)
        {
            try
            {
                // Returns full settlement rows for one business-cycle code, insurance type and
                // balance sign, with an optional MEDTYPE condition. The table is aliased A, so any
                // added condition must use the A. prefix rather than the table name.
                string sqlString = "";
                DataSet entityData = new DataSet();
                
                // RETURNMEDNO holds the business-cycle code here. MEDTYPE is filtered only when a
                // value is given.
                sqlString = " SELECT A.*"
                            + " FROM I_BALANCE_INFO AS A"
                            + " WHERE A.RETURNMEDNO = @RETURNMEDNO AND A.MEDICARETYPE=@MEDICALTYPE AND A.BALANCESIGN = @BALANCESIGN ";
                if (!string.IsNullOrEmpty(MedType))
                {
                    sqlString += " AND A.MEDTYPE = @MEDTYPE ";
                }
                // The parameter list is fixed while the SQL text varies, so @MEDTYPE is added even
                // when the text does not use it.
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add("@RETURNMEDNO", (object)BusinessCycleCode);
                param.Add("@MEDICALTYPE", (object)medicalType);
                param.Add("@BALANCESIGN", (object)balancesign);
                param.Add("@MEDTYPE", (object)MedType);
                // There is no ORDER BY, so rows come in no set order.
                data.ExecuteDataset(sqlString, param, entityData, "I_BALANCE_INFO");

                return entityData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取买个人员的医保周期结算总金额
        /// </summary>
        /// <param name="BusinessCycleCode">医保业务周期</param>
        /// <returns></returns>
        public DataSet GetBalanceTotalByYWZQH(string BusinessCycleCode, string medicalType, string balancesign, string MedType)
        {
            try
            {
                // Totals the rows that match the same filters as GetBalanceInfoByYWZQH, in one row
                // of twelve columns. These are four named sums, the constant 0, the unnamed sums
                // of PRE0 to PRE5, and the count NUMS. With no match, NUMS is 0 and the sums are
                // NULL.
                string sqlString = "";
                DataSet entityData = new DataSet();

                // COUNT(1) AS NUMS gives the number of settlements summed. The PRE0 to PRE5 sums
                // and the constant 0 have no aliases.
                sqlString = " SELECT SUM(TOTALMONEY) TOTALMONEY,SUM(ACCOUNTPAY) ACCOUNTPAY,SUM(PERSONMONEY) PERSONMONEY ,SUM(DISACOUNTPAY) DISACOUNTPAY ,0 " +
                        "    ,SUM(PRE0),SUM(PRE1),SUM(PRE2),SUM(PRE3),SUM(PRE4),SUM(PRE5),COUNT(1) NUMS " +
                        "    FROM I_BALANCE_INFO " +
                        "    WHERE RETURNMEDNO = @RETURNMEDNO AND MEDICARETYPE=@MEDICALTYPE AND BALANCESIGN = @BALANCESIGN ";
                   
                // This condition names I_BALANCE_INFO directly, which is valid because FROM has no
                // alias here. Giving the table an alias, as GetBalanceInfoByYWZQH does, would make
                // this prefix invalid.
                if (!string.IsNullOrEmpty(MedType))
                {
                    sqlString += " AND I_BALANCE_INFO.MEDTYPE = @MEDTYPE ";
                }
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add("@RETURNMEDNO", (object)BusinessCycleCode);
                param.Add("@MEDICALTYPE", (object)medicalType);
                param.Add("@BALANCESIGN", (object)balancesign);
                param.Add("@MEDTYPE", (object)MedType);
                // Here PRE4 and PRE5 are totalled in separate columns, while the three-argument
                // GetBalanceTotalByOperatorID adds them into one. The column positions of the two
                // results therefore differ after PRE3.
                data.ExecuteDataset(sqlString, param, entityData, "I_BALANCE_INFO");

                return entityData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取买个人员的交款情况
        /// </summary>
        /// <param name="Operatorid"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="persontype">人员类别</param>
        /// <param name="medicalType">医保类型</param>
        /// <returns></returns>
        public DataSet GetBalanceTotalByOperatorID(string Operatorid, DateTime startTime, DateTime endTime, string persontype, string medicalType,string MedType)
        {
            try
            {
                // Returns settlement rows with patient columns, not sums. It lists every
                // BALANCESIGN '2' settlement in the window, narrowed by whichever of the four
                // optional filters are given.
                string sqlString = "";
                DataSet entityData = new DataSet();
                // DISTINCT is needed because joining through D_DETAIL_ACCOUNT on INVOICEID gives
                // one row per detail line. Without it, each settlement would repeat once per line.
                sqlString = " SELECT DISTINCT T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_PATIENT_INFO.MEDICARESAFETYID,  " +
                            " T_PATIENT_INFO.WORKUNIT,I_BALANCE_INFO.*  FROM I_BALANCE_INFO,T_PATIENT_INFO, D_DETAIL_ACCOUNT  WHERE I_BALANCE_INFO.INVOICEID = D_DETAIL_ACCOUNT.INVOICEID " +
                            " AND T_PATIENT_INFO.DIAGNOSEID=D_DETAIL_ACCOUNT.DIAGNOSEID " +
                            " AND I_BALANCE_INFO.OPERATEDATE > @STARTTIME AND I_BALANCE_INFO.OPERATEDATE <= @ENDTIME " +
                            " AND BALANCESIGN = '2'";
                // Each optional filter is skipped when its argument is null or empty, so passing
                // empty strings widens the query.
                if (!string.IsNullOrEmpty(Operatorid))
                {
                    sqlString += " AND I_BALANCE_INFO.OPERATORID = @OPERATORID ";
                }
                if (!string.IsNullOrEmpty(persontype))
                {
                    sqlString += " AND I_BALANCE_INFO.PERSONTYPE = @PERSONTYPE ";
                }
                if (!string.IsNullOrEmpty(medicalType))
                {
                    // medicalType is compared with MEDICARETYPE here, whereas the pooled-insurance
                    // reports compare their medicalType with REMARK.
                    sqlString += " AND I_BALANCE_INFO.MEDICARETYPE = @MEDICARETYPE ";
                }
                if (!string.IsNullOrEmpty(MedType))
                {
                    sqlString += " AND I_BALANCE_INFO.MEDTYPE = @MEDTYPE ";
                }
                QueryParameterCollection param = new QueryParameterCollection(6);
                param.Add("@STARTTIME", (object)startTime);
                param.Add("@ENDTIME", (object)endTime);
                param.Add("@OPERATORID", (object)Operatorid);
                param.Add("@PERSONTYPE", (object)persontype);
                param.Add("@MEDICARETYPE", (object)medicalType);
                param.Add("@MEDTYPE", (object)MedType);

                // Patient data is reached through D_DETAIL_ACCOUNT, so a settlement whose
                // INVOICEID has no detail line is left out. If one invoice's detail lines point to
                // different patient rows, DISTINCT keeps one row per patient row found.
                data.ExecuteDataset(sqlString, param, entityData, "I_BALANCE_INFO");

                return entityData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 根据住院号查询结算记录
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public DataSet FindByInhosID(string inhosid)
        {
            try
            {
                // This one-argument overload returns every stay recorded under the INHOSID. The
                // two-argument FindByInhosID returns one stay.
                string sqlString = "";
                MIBalanceInfoData entityData = new MIBalanceInfoData();
                // An empty collection is used here. Only one parameter is added.
                QueryParameterCollection param = new QueryParameterCollection();

                // Sorted by CURRENTINHOSMARK descending, so the first rows belong to the latest
                // stay.
                sqlString = "SELECT * FROM I_BALANCE_INFO WHERE INHOSID=@INHOSID ORDER BY CURRENTINHOSMARK DESC" ;
                param.Add("@INHOSID", (object)inhosid);
                // Only the stay number is sorted. Rows within one CURRENTINHOSMARK come in no set
                // order.
                data.ExecuteDataset(sqlString, param, entityData, "I_BALANCE_INFO");

                return entityData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="Operatorid">操作人</param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="medtype">医保类型（0  挂号，1  门诊，2  急诊，3  门诊特病，4  住院  ）</param>
        /// <param name="flag">医保显示的退费结算         // 0 正常，1 取消结算</param>
        /// <param name="balanceSign">结算标志（0  挂号，1  结算冲正，2  结算，3  退费结算，4  退费提示总分类）</param>
        /// <returns></returns>
        public DataSet GetBalanceTotalByOperatorID(string Operatorid, DateTime startTime, DateTime endTime,int medtype,int flag,string balanceSign)
        {
            try
            {
                // Sums four money columns over the settlements in the window that match medtype,
                // flag and balanceSign exactly. The columns carry aliases, so callers can read
                // TOTALMONEY and the others by name, unlike the unnamed sums of the three-argument
                // overload. One row always comes back, with NULL sums when nothing matches.
                string sqlString = "";
                DataSet entityData = new DataSet();
                // Every filter except the operator is required here. medtype, flag and balanceSign
                // must match exactly. Per the notes above, flag 0 means normal and balanceSign "2"
                // means 结算.
                sqlString = " SELECT SUM(TOTALMONEY) as TOTALMONEY,SUM(ACCOUNTPAY) as ACCOUNTPAY,SUM(PERSONMONEY) as PERSONMONEY,SUM(DISACOUNTPAY) as DISACOUNTPAY " +
                            " FROM I_BALANCE_INFO " +
                            " WHERE I_BALANCE_INFO.OPERATEDATE > @STARTTIME AND I_BALANCE_INFO.OPERATEDATE <= @ENDTIME " +
                            " AND I_BALANCE_INFO.MEDTYPE = @MEDTYPE " +
                            " AND I_BALANCE_INFO.FLAG=@FLAG " +
                            " AND I_BALANCE_INFO.BALANCESIGN=@BALANCESIGN ";

                // A null or empty Operatorid leaves out the operator condition and gives totals
                // for all operators, as in the three-argument overload.
                if (!string.IsNullOrEmpty(Operatorid))
                {
                    sqlString += " AND OPERATORID = @OPERATORID ";
                }
                // @OPERATORID is added even when the OPERATORID filter is left out of the text.
                QueryParameterCollection param = new QueryParameterCollection(3);
                param.Add("@STARTTIME", (object)startTime);
                param.Add("@ENDTIME", (object)endTime);
                // medtype and flag are bound as int values, and balanceSign as a string.
                param.Add("@MEDTYPE", (object)medtype);
                param.Add("@FLAG", (object)flag);
                param.Add("@BALANCESIGN", (object)balanceSign);
                param.Add("@OPERATORID", (object)Operatorid);

                data.ExecuteDataset(sqlString, param, entityData, "I_BALANCE_INFO");

                return entityData;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }


        #endregion 
    }
}
