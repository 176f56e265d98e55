/*
 * Reads and writes outpatient prescription lines in D_ECIPE_MEDICINE through the IDataAccess
 * instance given to the constructor. It also builds sales and pharmacy totals from that table
 * together with the inpatient and discharge record tables. Row-based write methods run one
 * statement per DataRow and treat zero affected rows as failure, so the first failing row stops
 * the batch after earlier rows have been sent. Query methods assemble SQL text, bind values by
 * placeholder name and fill a DataSet or the typed EcipeMedicineData. Each public method other
 * than the constructors rethrows any exception as LogonException carrying the inner message.
 */
using System;
using System.Data;
using System.Collections;
using System.Globalization;
using System.Text;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.Framework.Common;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Clinic
{
    /// <summary>
    /// EcipeMedicineDAO 患者药方主表访问类
    /// </summary>
    public class EcipeMedicineDAO : IEntityDAO
    {
        /// <summary>
        /// 数据访问实例
        /// </summary>
        private IDataAccess data;

        /**DAO默认构造函数*/
        public EcipeMedicineDAO()
        {
        }
        /// <summary>
        /// DAO默认构造函数
        /// </summary>
        /// <param name="data">数据访问实例</param>
        public EcipeMedicineDAO( IDataAccess data )
        {
            // Every query and write method calls through this field. The parameterless constructor
            // leaves it null, so any later call on such an instance throws NullReferenceException
            // inside that method's try block, and the catch hands it back as LogonException.
            // Callers therefore build the DAO with this constructor before using it.
            this.data = data;
        }

        /// <summary>
        /// 添加患者药方
        /// </summary>
        /// <param name="entityData">DataSet数据源</param>
        public void insertEntity( DataSet entityData )
        {
            // Everything, including the table lookup, runs inside the try. A missing or misnamed
            // D_ECIPE_MEDICINE table therefore also surfaces as LogonException: the
            // DataTableCollection indexer returns null for an unknown name, and reading Rows from
            // that null throws.
            try
            {
                // The statement and its ParamFields are built once and reused for every row. Each
                // ParamField pairs a placeholder in the SQL with a column name of the DataRow
                // handed to ExecuteNonQuery, and that pairing is how one row's values reach one
                // INSERT.
                SqlStruct sqlStruct = new SqlStruct();

                // The 21 listed columns line up one for one with the 21 placeholders. Some columns
                // that other queries in this class select are not listed here, such as
                // GIVELEECHDOMTIME, GIVELEECHDOMWORKER and ORDERID. This insert does not write
                // them, so they take whatever the table itself supplies.
                sqlStruct.SqlString = "INSERT INTO D_ECIPE_MEDICINE (STOREROOMID,DOSAGE,OPERATORID,CANCELMARK,DETAILACCOUNTID,ECIPENUM,LEECHDOMNO,DIAGNOSEID,AMOUNT,UNITPRICE,TOTALMONEY,REGISTEROFFICEID,DOCTORID,OPERATEDATE,SENDLEECHDOMMARK,MEDICARETYPE,SERIALNO,DOSE,EXISTINGAMOUNT,TRANSNUMBER,UPLOADTIME) values (:STOREROOMID,:DOSAGE,:OPERATORID,:CANCELMARK,:DETAILACCOUNTID,:ECIPENUM,:LEECHDOMNO,:DIAGNOSEID,:AMOUNT,:UNITPRICE,:TOTALMONEY,:REGISTEROFFICEID,:DOCTORID,:OPERATEDATE,:SENDLEECHDOMMARK,:MEDICARETYPE,:SERIALNO,:DOSE,:EXISTINGAMOUNT,:TRANSNUMBER,:UPLOADTIME)";

                // Every placeholder in the INSERT has exactly one pair here, and each pair names a
                // row column with the same spelling. Adding a column to the statement therefore
                // needs a matching pair in this array, so that the row value has a path to its
                // placeholder.
                sqlStruct.ParamFields = new ParamField[]{
						new ParamField(":STOREROOMID","STOREROOMID"),
						new ParamField(":DOSAGE","DOSAGE"),
						new ParamField(":OPERATORID","OPERATORID"),
						new ParamField(":CANCELMARK","CANCELMARK"),
						new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
						new ParamField(":ECIPENUM","ECIPENUM"),
						new ParamField(":LEECHDOMNO","LEECHDOMNO"),
						new ParamField(":DIAGNOSEID","DIAGNOSEID"),
						new ParamField(":AMOUNT","AMOUNT"),
						new ParamField(":UNITPRICE","UNITPRICE"),
						new ParamField(":TOTALMONEY","TOTALMONEY"),
						new ParamField(":REGISTEROFFICEID","REGISTEROFFICEID"),
						new ParamField(":DOCTORID","DOCTORID"),
						new ParamField(":OPERATEDATE","OPERATEDATE"),
						new ParamField(":SENDLEECHDOMMARK","SENDLEECHDOMMARK"),
						new ParamField(":MEDICARETYPE","MEDICARETYPE"),
						new ParamField(":SERIALNO","SERIALNO"),
						new ParamField(":DOSE","DOSE"), 
						new ParamField(":EXISTINGAMOUNT","EXISTINGAMOUNT"),
						new ParamField(":TRANSNUMBER","TRANSNUMBER"),
						new ParamField(":UPLOADTIME","UPLOADTIME")
					};
                // ret holds only the affected-row count of the latest statement. It is overwritten
                // for each row and never summed, so no count of inserted lines is kept or returned
                // to the caller.
                int ret;
                // Each row is inserted separately, and the first failure stops the loop. Rows
                // already inserted stay written unless the caller's data access runs inside a
                // transaction.
                foreach( DataRow dr in entityData.Tables["D_ECIPE_MEDICINE"].Rows )
                {
                    // Detail account ids shorter than five characters after trimming are rejected
                    // before anything is written for that row.
                    if( dr["DETAILACCOUNTID"].ToString().Trim().Length < 5 )
                    {
                        // A DBNull id converts to an empty string and is rejected as well. Tracing
                        // the check: "12345" has five characters and passes. "1234 " trims to
                        // "1234", which has four characters, so the call stops at this row with
                        // this message.
                        throw new LogonException( "明细账号错误，请重试!" );
                    }
                    // The total is rounded to two decimals in the row itself before binding, so
                    // the caller's DataSet also holds the rounded value afterwards.
                    dr["TOTALMONEY"]=DecimalRound.Round(Convert.ToDecimal(dr["TOTALMONEY"]),2);
                    // The row is passed after the rounding assignment, so TOTALMONEY is bound with
                    // its two-decimal value while AMOUNT and UNITPRICE go in unchanged. The stored
                    // total is taken from the row, not recomputed as amount times price, so it can
                    // differ from that product when the caller's figures disagree.
                    ret = data.ExecuteNonQuery( dr, sqlStruct );
                    // Zero affected rows is treated as failure, because the insert gives no other
                    // signal.
                    if( ret == 0 )
                    {
                        throw new LogonException( "数据插入失败!" );
                    }
                }
            }
            catch( Exception e )
            {
                // Every failure, including the validation errors thrown above, is rethrown as
                // LogonException with the inner message kept.
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 修改患者药方
        /// </summary>
        /// <param name="entityData">DataSet数据源</param>
        public void updateEntity( DataSet entityData )
        {
            try
            {
                // One SqlStruct serves every row, as in insertEntity. DETAILACCOUNTID, LEECHDOMNO
                // and SERIALNO appear only in the WHERE clause, so this method never changes the
                // key of an existing line. A row whose key differs from every stored line simply
                // matches nothing and fails.
                SqlStruct sqlStruct = new SqlStruct();
                // Only lines with cancel mark 0 or 2 can be changed. A line in any other state
                // matches nothing, which raises the update failure below. The key is detail
                // account, drug number and serial number.
                sqlStruct.SqlString = "UPDATE D_ECIPE_MEDICINE SET STOREROOMID=:STOREROOMID,DOSAGE=:DOSAGE,OPERATORID=:OPERATORID,CANCELMARK=:CANCELMARK,ECIPENUM=:ECIPENUM,DIAGNOSEID=:DIAGNOSEID,AMOUNT=:AMOUNT,UNITPRICE=:UNITPRICE,TOTALMONEY=:TOTALMONEY,REGISTEROFFICEID=:REGISTEROFFICEID,DOCTORID=:DOCTORID,OPERATEDATE=:OPERATEDATE,SENDLEECHDOMMARK=:SENDLEECHDOMMARK,MEDICARETYPE=:MEDICARETYPE,DOSE=:DOSE,EXISTINGAMOUNT=:EXISTINGAMOUNT,TRANSNUMBER=:TRANSNUMBER,UPLOADTIME=:UPLOADTIME  WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMNO=:LEECHDOMNO AND SERIALNO=:SERIALNO AND (CANCELMARK=0 OR CANCELMARK=2)";
                // The 21 pairs cover 18 SET placeholders and 3 key placeholders. CANCELMARK is
                // bound only as the new value, while the old value is tested against the literals
                // 0 and 2. So a call that moves a line from 0 to 1 leaves a line that no longer
                // matches, and a later call for it throws.
                sqlStruct.ParamFields = new ParamField[]{
						new ParamField(":STOREROOMID","STOREROOMID"),
						new ParamField(":DOSAGE","DOSAGE"),
						new ParamField(":OPERATORID","OPERATORID"),
						new ParamField(":CANCELMARK","CANCELMARK"),
						new ParamField(":ECIPENUM","ECIPENUM"),
						new ParamField(":DIAGNOSEID","DIAGNOSEID"),
						new ParamField(":AMOUNT","AMOUNT"),
						new ParamField(":UNITPRICE","UNITPRICE"),
						new ParamField(":TOTALMONEY","TOTALMONEY"),
						new ParamField(":REGISTEROFFICEID","REGISTEROFFICEID"),
						new ParamField(":DOCTORID","DOCTORID"),
						new ParamField(":OPERATEDATE","OPERATEDATE"),
						new ParamField(":SENDLEECHDOMMARK","SENDLEECHDOMMARK"),
						new ParamField(":MEDICARETYPE","MEDICARETYPE"), 
						new ParamField(":DOSE","DOSE"),
						new ParamField(":EXISTINGAMOUNT","EXISTINGAMOUNT"),
						new ParamField(":TRANSNUMBER","TRANSNUMBER"),
						new ParamField(":UPLOADTIME","UPLOADTIME"),
						new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
						new ParamField(":LEECHDOMNO","LEECHDOMNO"),
						new ParamField(":SERIALNO","SERIALNO")
					};
                int ret;
                // Unlike insertEntity, there is no length check on the detail account id and no
                // rounding of TOTALMONEY. The total is written exactly as the row holds it, with
                // however many decimals it carries.
                foreach( DataRow dr in entityData.Tables["D_ECIPE_MEDICINE"].Rows )
                {
                    // The same row object supplies both the new values and the key. Its key
                    // columns must therefore already hold the stored line's account, drug and
                    // serial number when the row is passed in, or the row matches nothing.
                    ret = data.ExecuteNonQuery( dr, sqlStruct );
                    // A row that matches nothing, whether it is missing or in another cancel
                    // state, stops the whole batch at that row.
                    if( ret == 0 )
                    {
                        throw new LogonException( "数据更新失败!" );
                    }
                }
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 删除患者药方
        /// </summary>
        /// <param name="entityData">DataSet数据源</param>
        public void deleteEntity( DataSet entityData )
        {
            try
            {
                // As in the other row-based writers, one statement is built once and executed for
                // each row. Its four key placeholders are filled from the row's columns of the
                // same names.
                SqlStruct sqlStruct = new SqlStruct();
                // The cancel mark is part of the key, so the caller must send the line's current
                // mark or the delete matches nothing and throws.
                sqlStruct.SqlString = "DELETE FROM D_ECIPE_MEDICINE WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND SERIALNO=:SERIALNO AND LEECHDOMNO=:LEECHDOMNO AND CANCELMARK=:CANCELMARK";
                // Only these four key columns are taken from each row. No other value in the row,
                // such as amount or money, has any effect on what is deleted.
                sqlStruct.ParamFields = new ParamField[]{
						new ParamField(":LEECHDOMNO","LEECHDOMNO"),
						new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
						new ParamField(":CANCELMARK","CANCELMARK"),
						new ParamField(":SERIALNO","SERIALNO")
                   };

                int ret;
                // Rows come from the table named D_ECIPE_MEDICINE. A row whose key matches several
                // stored lines removes all of them in one statement, and any count above zero is a
                // success, because ret is only compared with zero.
                foreach( DataRow dr in entityData.Tables["D_ECIPE_MEDICINE"].Rows )
                {
                    ret = data.ExecuteNonQuery( dr, sqlStruct );
                    if( ret == 0 )
                    {
                        throw new LogonException( "数据删除失败!" );
                    }
                }
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 按主键查询
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>DataSet数据集</returns>
        public DataSet FindByPrimaryKey( Object strKeyValue )
        {
            try
            {
                // This overload always returns null and never queries.
                return null;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 按主键查询
        /// </summary>
        /// <param name="KeyValue">主健</param>
        /// <returns>DataSet数据集</returns>
        public DataSet FindByPrimaryKey( ArrayList KeyValue )
        {
            string strSQL = "";
            DataSet ds = new DataSet();
            try
            {

                SqlStruct sqlStruct = new SqlStruct();
                // The join to T_CODEX keeps only lines whose LEECHDOMNO also exists in that table,
                // so a line whose drug is missing there is left out. Drug name, spec and unit come
                // from T_CODEX, and every other column is the line's own.
                strSQL = "SELECT D_ECIPE_MEDICINE.STOREROOMID,D_ECIPE_MEDICINE.DOSAGE,D_ECIPE_MEDICINE.OPERATORID,D_ECIPE_MEDICINE.GIVELEECHDOMTIME,D_ECIPE_MEDICINE.GIVELEECHDOMWORKER,D_ECIPE_MEDICINE.CANCELMARK,D_ECIPE_MEDICINE.DETAILACCOUNTID,D_ECIPE_MEDICINE.ECIPENUM,D_ECIPE_MEDICINE.ORDERID,D_ECIPE_MEDICINE.LEECHDOMNO,T_CODEX.LEECHDOMNAME,T_CODEX.SPECS,T_CODEX.UNIT,D_ECIPE_MEDICINE.DIAGNOSEID,D_ECIPE_MEDICINE.AMOUNT,D_ECIPE_MEDICINE.UNITPRICE,D_ECIPE_MEDICINE.TOTALMONEY,D_ECIPE_MEDICINE.REGISTEROFFICEID,D_ECIPE_MEDICINE.DOCTORID,D_ECIPE_MEDICINE.OPERATEDATE,D_ECIPE_MEDICINE.SENDLEECHDOMMARK,D_ECIPE_MEDICINE.EXISTINGAMOUNT FROM D_ECIPE_MEDICINE,T_CODEX WHERE ORDERID=:ORDERID AND DETAILACCOUNTID=:DETAILACCOUNTID AND D_ECIPE_MEDICINE.LEECHDOMNO=T_CODEX.LEECHDOMNO";
                QueryParameterCollection ParamCol = new QueryParameterCollection( 3 );
                // KeyValue must hold at least two items: index 0 becomes the order id and index 1
                // the detail account id. A list with fewer items makes the ArrayList indexer throw
                // ArgumentOutOfRangeException, which the catch turns into LogonException. Any
                // items after the second are ignored.
                ParamCol.Add( ":ORDERID", KeyValue[0] );
                ParamCol.Add( ":DETAILACCOUNTID", KeyValue[1] );

                // The results land in a table named D_ECIPE_MEDICINE inside a fresh DataSet, so
                // callers read them by that table name.
                data.ExecuteDataset( strSQL, ParamCol, ds, "D_ECIPE_MEDICINE" );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        ///<summary>
        ///检查药品是否够，并更新库存
        ///</summary>
        public void isEcipeMedicine( DataSet entityData )
        {
            string sql = "";
            // Stock counts use int, so fractional stock or fractional amounts are truncated by
            // Convert.ToInt32.
            int existsOCount = 0, existsNCount = 0;
            int retCount = 0;
            try
            {

                // Only the first table of entityData is read, whatever its name. Each row needs
                // STOREROOM, LEECHDOMNO and amount columns, and the pharmacy is read from the
                // STOREROOM column here. Rows for the same drug are handled in turn, so the second
                // row sees the stock the first left. For example, with 20 in stock and rows of 8
                // and 15, the first writes 12 and the second computes -3 and throws.
                foreach( DataRow drEntity in entityData.Tables[0].Rows )
                {
                    // The SELECT text is reset at the top of each pass because the UPDATE below
                    // overwrites sql. Without this reset, the second row would send the update
                    // text to ExecuteDataset as its stock read.
                    sql = "SELECT AMOUNT FROM T_COUNT_STORAGE  WHERE DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO";
                    // A new two-value collection for each row keeps the previous row's pharmacy
                    // and drug from being bound again. Both values are converted with ToString, so
                    // a DBNull pharmacy binds as an empty string and finds no stock row.
                    QueryParameterCollection paramCol = new QueryParameterCollection( 2 );
                    paramCol.Add( ":DRUGSTOREID", drEntity["STOREROOM"].ToString() );
                    paramCol.Add( ":LEECHDOMNO", drEntity["LEECHDOMNO"].ToString() );
                    DataSet dsAmount = new DataSet();
                    // The stock read fills an unnamed table, read right after as Tables[0]. When
                    // several stock rows exist for the same pharmacy and drug, only the first one
                    // returned is used. The update below then writes that same new amount to all
                    // of them, since its WHERE clause uses the same two keys.
                    data.ExecuteDataset( sql, paramCol, dsAmount );
                    // When the drug has no stock row, the current stock reads as zero, because
                    // Convert.ToInt32(null) is 0. Any positive request then fails the stock check.
                    existsOCount = Convert.ToInt32( dsAmount.Tables[0].Rows.Count > 0 ? dsAmount.Tables[0].Rows[0][0] : null );
                    // The new stock is the current stock minus the requested amount. For example,
                    // 20 in stock and 8 requested leaves 12 to write back.
                    existsNCount = existsOCount - Convert.ToInt32( drEntity["amount"] );
                    // A result of exactly zero is allowed and empties the stock. A negative result
                    // rejects the row, naming the drug.
                    if( existsNCount >= 0 )
                    {
                        // The read and the write are separate statements, so the check holds only
                        // if nothing else changes the same stock row in between.
                        sql = "UPDATE T_COUNT_STORAGE SET AMOUNT=:AMOUNT WHERE DRUGSTOREID=:DRUGSTOREID AND LEECHDOMNO=:LEECHDOMNO";
                        // The write gets its own three-value collection instead of reusing the
                        // read's, so the read's parameters are not sent with the update.
                        paramCol = new QueryParameterCollection( 3 );
                        paramCol.Add( ":AMOUNT", existsNCount );
                        paramCol.Add( ":DRUGSTOREID", drEntity["STOREROOM"].ToString() );
                        paramCol.Add( ":LEECHDOMNO", drEntity["LEECHDOMNO"].ToString() );
                        // Each row's stock is written as soon as it passes. With rows A and B
                        // where B lacks stock, A's stock is already lowered when B throws, and
                        // keeping or undoing that is left to the caller's transaction.
                        retCount = data.ExecuteNonQuery( sql, paramCol );
                        if( retCount == 0 )
                        {
                            throw new LogonException( "数据更新失败!" );
                        }
                    }
                    else
                    {
                        // A plain Exception is thrown here and the catch below wraps it. The
                        // caller receives a LogonException whose message is this one, naming the
                        // drug number that ran short.
                        throw new Exception( "药品(" + drEntity["LEECHDOMNO"].ToString() + ")库存数量不足" );
                    }
                }
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }
        ///<summary>
        ///门诊发药查询
        ///</summary>
        public DataSet FindSendList()
        {
            string strSQL = "";
            DataSet ds = new DataSet();
            try
            {
                // This lists undispensed and uncancelled lines as one row per account, patient,
                // doctor, office, pharmacy, operator code and operate date. NUM is the line count,
                // and MONEY is recomputed from amount times unit price rather than read from the
                // stored total.
                strSQL = "SELECT T1.OPERATEDATE,T1.DETAILACCOUNTID,T2.PATIENTNAME ,T1.DOCTORID,T5.USERNAME  DOCTOR, T1.REGISTEROFFICEID ,T4.OFFICE  REGISTEROFFICE,T1.STOREROOMID,T_OPERATOR.CODENO,T3.OFFICE  STOREROOM,COUNT(*)  NUM,SUM(T1.AMOUNT)  AMOUNT,SUM((T1.AMOUNT*T1.UNITPRICE))  MONEY FROM D_ECIPE_MEDICINE T1,T_PATIENT_INFO T2 ,T_OFFICE T3,T_OFFICE T4,T_USERS T5,T_OPERATOR WHERE T1.DIAGNOSEID = T2.DIAGNOSEID AND T1.CANCELMARK = 0 AND T1.SENDLEECHDOMMARK = 0 AND T1.STOREROOMID = T3.OFFICEID AND T1.REGISTEROFFICEID = T4.OFFICEID AND T1.DOCTORID = T5.USERID AND T1.OPERATORID =  T_OPERATOR.OPERATORID GROUP BY T1.DETAILACCOUNTID,T2.PATIENTNAME,T1.STOREROOMID ,T1.DOCTORID,T5.USERNAME, T1.REGISTEROFFICEID,T4.OFFICE,T3.OFFICE,T_OPERATOR.CODENO,T1.OPERATEDATE ORDER BY T1.DETAILACCOUNTID DESC ";
                // Plain joins to the patient, pharmacy office, registering office, user and
                // operator rows drop any line that is missing one of those partners. OPERATEDATE
                // is part of the grouping, so lines of one account stamped at different times form
                // separate rows, each with its own NUM and MONEY.
                data.ExecuteDataset( strSQL, ds, "brfyxx" );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }
        ///<summary>
        ///门诊发药查询
        ///</summary>
        public DataSet FindSendList( string storeroomid )
        {
            string strSQL = "";
            DataSet ds = new DataSet();
            try
            {
                // This is the same list limited to one pharmacy.
                strSQL = "SELECT T1.OPERATEDATE,T1.DETAILACCOUNTID,T2.PATIENTNAME ,T1.DOCTORID,T5.USERNAME  DOCTOR, T1.REGISTEROFFICEID ,T4.OFFICE  REGISTEROFFICE,T1.STOREROOMID,TP.CODENO, T3.OFFICE  STOREROOM,COUNT(*)  NUM,SUM(T1.AMOUNT)  AMOUNT,SUM((T1.AMOUNT*T1.UNITPRICE))  MONEY  FROM D_ECIPE_MEDICINE T1,T_PATIENT_INFO T2 ,T_OFFICE T3,T_OFFICE T4,T_USERS T5,T_OPERATOR  TP  WHERE T1.DIAGNOSEID = T2.DIAGNOSEID AND T1.CANCELMARK = 0 AND T1.SENDLEECHDOMMARK = 0  AND T1.STOREROOMID = T3.OFFICEID AND T1.REGISTEROFFICEID = T4.OFFICEID AND T1.DOCTORID = T5.USERID AND T1.STOREROOMID = :STOREROOMID and t1.operatorId = tp.operatorId GROUP BY T1.DETAILACCOUNTID,T2.PATIENTNAME,T1.STOREROOMID ,T1.DOCTORID,T5.USERNAME,  T1.REGISTEROFFICEID,T4.OFFICE,T3.OFFICE,TP.CODENO,T1.OPERATEDATE ORDER BY T1.DETAILACCOUNTID DESC ";

                // Only :STOREROOMID is bound. The joins, grouping and columns match the
                // parameterless overload, and the result also lands in the table named brfyxx, so
                // either result is read the same way.
                QueryParameterCollection ParamCol = new QueryParameterCollection( 1 );
                ParamCol.Add( ":STOREROOMID", storeroomid );
                data.ExecuteDataset( strSQL, ParamCol, ds, "brfyxx" );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }
        ///<summary>
        ///门诊发药查询
        ///</summary>
        public DataSet FindSendList( string storeroomid, int days )
        {
            string strSQL = "";
            DataSet ds = new DataSet();
            try
            {
                // This is the same list limited to one pharmacy and to lines operated on or after
                // the cut-off.
                strSQL = "SELECT T1.OPERATEDATE,T1.DETAILACCOUNTID,T2.PATIENTNAME ,T1.DOCTORID,T5.USERNAME  DOCTOR, T1.REGISTEROFFICEID ,T4.OFFICE  REGISTEROFFICE,T1.STOREROOMID,TP.CODENO, T3.OFFICE  STOREROOM,COUNT(*)  NUM,SUM(T1.AMOUNT)  AMOUNT,SUM((T1.AMOUNT*T1.UNITPRICE))  MONEY  FROM D_ECIPE_MEDICINE T1,T_PATIENT_INFO T2 ,T_OFFICE T3,T_OFFICE T4,T_USERS T5,T_OPERATOR  TP  WHERE T1.DIAGNOSEID = T2.DIAGNOSEID AND T1.CANCELMARK = 0 AND T1.SENDLEECHDOMMARK = 0  AND T1.STOREROOMID = T3.OFFICEID AND T1.REGISTEROFFICEID = T4.OFFICEID  AND T1.DOCTORID = T5.USERID AND T1.STOREROOMID = :STOREROOMID AND T1.OPERATORID = TP.OPERATORID AND T1.OPERATEDATE >= :SENDDATETIME GROUP BY T1.DETAILACCOUNTID,T2.PATIENTNAME,T1.STOREROOMID ,T1.DOCTORID,T5.USERNAME,  T1.REGISTEROFFICEID,T4.OFFICE,T3.OFFICE,TP.CODENO,T1.OPERATEDATE ORDER BY T1.DETAILACCOUNTID DESC ";

                QueryParameterCollection ParamCol = new QueryParameterCollection();
                // DateTime.Now is the local clock of the process running this code, not the
                // database clock, so the cut-off follows the application host's time and zone.
                // days = 0 keeps only lines stamped at or after this instant, and a negative value
                // moves the cut-off into the future.
                DateTime dt = DateTime.Now;
                ParamCol.Add( ":STOREROOMID", storeroomid );
                // The cut-off is now minus days, passed as a date value. For example, days = 3
                // keeps lines from the last 72 hours.
                ParamCol.Add( ":SENDDATETIME", dt.AddDays( -days ) );
                data.ExecuteDataset( strSQL, ParamCol, ds, "brfyxx" );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        ///<summary>
        ///通过DETAILACCOUNTID查询EcipeMedicineDAL对象
        ///</summary>
        public EntityData.His.Clinic.EcipeMedicineData FindByDetailAccountID( string KeyValue )
        {
            string strSQL = "";
            // The typed EcipeMedicineData is filled instead of a plain DataSet. The result table
            // is named D_ECIPE_MEDICINE, the same name the row-based write methods read from.
            EntityData.His.Clinic.EcipeMedicineData ds = new EntityData.His.Clinic.EcipeMedicineData();
            try
            {

                // The self, medicare and hospital pay columns are TOTALMONEY*0. They always come
                // back as zero but take TOTALMONEY's numeric type, so the typed DataSet has
                // columns to fill later.
                strSQL = "SELECT D_ECIPE_MEDICINE.STOREROOMID,D_ECIPE_MEDICINE.DOSAGE,D_ECIPE_MEDICINE.OPERATORID, " +
							"D_ECIPE_MEDICINE.CANCELMARK,D_ECIPE_MEDICINE.DETAILACCOUNTID,D_ECIPE_MEDICINE.ECIPENUM, " +
							"D_ECIPE_MEDICINE.LEECHDOMNO,T_CODEX.CURRENCYNAME,T_CODEX.LEECHDOMNAME,T_CODEX.SPECS,T_CODEX.UNIT,T_CODEX.LEECHDOMALIAS,D_ECIPE_MEDICINE.DIAGNOSEID, " +
							"D_ECIPE_MEDICINE.AMOUNT,D_ECIPE_MEDICINE.AMOUNT  EXISTINGAMOUNT,D_ECIPE_MEDICINE.UNITPRICE,D_ECIPE_MEDICINE.TOTALMONEY,D_ECIPE_MEDICINE.REGISTEROFFICEID, " +
							"D_ECIPE_MEDICINE.DOCTORID,D_ECIPE_MEDICINE.OPERATEDATE,D_ECIPE_MEDICINE.SENDLEECHDOMMARK,D_ECIPE_MEDICINE.DOCTORID,D_ECIPE_MEDICINE.MEDICARETYPE, " +
							"T_CODEX.LEECHDOMCLASS,T_CODEX.SPELLNO,T_CODEX.ALIASNO, D_ECIPE_MEDICINE.EXISTINGAMOUNT," +
							"T_OFFICE.OFFICE  REGISTEROFFICE,T_USERS.USERNAME  DOCTOR," +
							"T_MEDICARE_CLASS.MEDICARECLASS,D_ECIPE_MEDICINE.TOTALMONEY*0  SELFMONEY,D_ECIPE_MEDICINE.TOTALMONEY*0  MEDICAREMONEY,D_ECIPE_MEDICINE.TOTALMONEY*0  HOSPAYMONEY " +
							"FROM D_ECIPE_MEDICINE,T_OFFICE,T_MEDICARE_CLASS,T_USERS,(" +
							"select CURRENCYNAME, LEECHDOMCHEMNAME, " +
							" STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " +
							"	EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, " +
							" FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
							" LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
							" CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
							" OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , " +
							" RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
							" BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
							" T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO " +
							" FROM T_CODEX ,T_CODEX_DETAIL " +
							" where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
							" ) T_CODEX " +
							"WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND D_ECIPE_MEDICINE.LEECHDOMNO=T_CODEX.LEECHDOMNO AND (D_ECIPE_MEDICINE.CANCELMARK=0) " +
							"AND D_ECIPE_MEDICINE.REGISTEROFFICEID = T_OFFICE.OFFICEID AND T_USERS.USERID = D_ECIPE_MEDICINE.DOCTORID AND D_ECIPE_MEDICINE.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID ORDER BY SERIALNO";
                // Only the account id is bound. The derived table renames the detail catalogue's
                // LEECHDOMDETAILNO to LEECHDOMNO, so a prescription line is matched on its detail
                // drug number, with the name and codes taken from the detail and master rows.
                // Lines come back in SERIALNO order.
                QueryParameterCollection ParamCol = new QueryParameterCollection( 1 );
                ParamCol.Add( ":DETAILACCOUNTID", KeyValue );
                // The joins to T_OFFICE, T_USERS and T_MEDICARE_CLASS are all inner joins. A line
                // whose registering office, doctor or medicare type has no row in those tables is
                // therefore missing from the result.
                data.ExecuteDataset( strSQL, ParamCol, ds, "D_ECIPE_MEDICINE" );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 通过DETAILACCOUNTID和发药药房查询EcipeMedicineDAL对象
        /// </summary>
        /// <param name="KeyValue">明细帐号ID</param>
        /// <param name="storeroomid">药房ID</param>
        /// <returns>数据集</returns>
        public EntityData.His.Clinic.EcipeMedicineData FindByDetailAccountID( string KeyValue, string storeroomid )
        {
            string strSQL = "";
            EntityData.His.Clinic.EcipeMedicineData ds = new EntityData.His.Clinic.EcipeMedicineData();
            try
            {

                // Unlike the single-key overload, this one also requires the line to be
                // undispensed and in the given pharmacy.
                strSQL = "SELECT D_ECIPE_MEDICINE.*, T_CODEX.CURRENCYNAME,T_CODEX.LEECHDOMNAME,T_CODEX.SPECS,T_CODEX.UNIT,T_CODEX.LEECHDOMALIAS, " +
                                "D_ECIPE_MEDICINE.AMOUNT  EXISTINGAMOUNT,T_OFFICE.OFFICE  REGISTEROFFICE,T_USERS.USERNAME  DOCTOR,T_MEDICARE_CLASS.MEDICARECLASS, " +
                                "D_ECIPE_MEDICINE.TOTALMONEY*0  SELFMONEY,D_ECIPE_MEDICINE.TOTALMONEY*0  MEDICAREMONEY,D_ECIPE_MEDICINE.TOTALMONEY*0  HOSPAYMONEY, " +
                                "T_CODEX.LEECHDOMCLASS,T_CODEX.SPELLNO,T_CODEX.ALIASNO, T_CODEX.EXECTYPE,PRODUCTAREA,DOSAGETYPE,T_CODEX.ANTIBACTERIALLEVEL " +
                                "FROM D_ECIPE_MEDICINE,T_OFFICE,T_MEDICARE_CLASS,T_USERS,(" +
                                "select CURRENCYNAME, LEECHDOMCHEMNAME, " +
                                " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " +
                                "	EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, " +
                                " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
                                " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                                " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                                " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , " +
                                " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                                " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                                " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO,T_CODEX_DETAIL.EXECTYPE,ANTIBACTERIALLEVEL " +
                                " FROM T_CODEX ,T_CODEX_DETAIL " +
                                " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
                                " ) T_CODEX " +
                                "WHERE DETAILACCOUNTID=:DETAILACCOUNTID and STOREROOMID=:STOREROOMID AND D_ECIPE_MEDICINE.LEECHDOMNO=T_CODEX.LEECHDOMNO AND (D_ECIPE_MEDICINE.CANCELMARK=0 AND SENDLEECHDOMMARK = 0)" +
                                " AND D_ECIPE_MEDICINE.REGISTEROFFICEID = T_OFFICE.OFFICEID AND T_USERS.USERID = D_ECIPE_MEDICINE.DOCTORID AND D_ECIPE_MEDICINE.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID";
                // Both the account and the pharmacy are bound. Unlike the one-argument overload,
                // there is no ORDER BY, so lines come in whatever order the database returns them.
                // D_ECIPE_MEDICINE.* brings every stored column ahead of the aliased extras.
                QueryParameterCollection ParamCol = new QueryParameterCollection( 2 );
                ParamCol.Add( ":DETAILACCOUNTID", KeyValue );
                ParamCol.Add( ":STOREROOMID", storeroomid );
                data.ExecuteDataset( strSQL, ParamCol, ds, "D_ECIPE_MEDICINE" );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }
        ///<summary>
        ///药方医嘱配药
        ///</summary>
        public DataSet FindLeeInfoByDetailId( string detailAccountId )
        {
            string strSQL = "";
            // The method is declared to return DataSet but fills EcipeMedicineData. The typed set
            // is returned as a DataSet, so it derives from DataSet and a caller can cast the
            // result back to the typed set.
            EntityData.His.Clinic.EcipeMedicineData ds = new EntityData.His.Clinic.EcipeMedicineData();
            try
            {
                // This returns undispensed, uncancelled lines for one account in serial order,
                // with SHOWAMOUNT and EXISTINGAMOUNT both set to the prescribed amount.
                strSQL = "SELECT D_ECIPE_MEDICINE.STOREROOMID,D_ECIPE_MEDICINE.DOSAGE,D_ECIPE_MEDICINE.OPERATORID, " +
							"D_ECIPE_MEDICINE.CANCELMARK,D_ECIPE_MEDICINE.DETAILACCOUNTID,D_ECIPE_MEDICINE.ECIPENUM, " +
							"D_ECIPE_MEDICINE.LEECHDOMNO,T_CODEX.CURRENCYNAME,T_CODEX.LEECHDOMNAME,T_CODEX.SPECS, " +
							"T_CODEX.UNIT,T_CODEX.LEECHDOMALIAS,D_ECIPE_MEDICINE.DIAGNOSEID,D_ECIPE_MEDICINE.AMOUNT, " +
							"D_ECIPE_MEDICINE.AMOUNT  EXISTINGAMOUNT,D_ECIPE_MEDICINE.UNITPRICE,D_ECIPE_MEDICINE.AMOUNT  SHOWAMOUNT, " +
							"D_ECIPE_MEDICINE.TOTALMONEY,D_ECIPE_MEDICINE.REGISTEROFFICEID, " +
							"D_ECIPE_MEDICINE.DOCTORID,D_ECIPE_MEDICINE.OPERATEDATE, " +
							"D_ECIPE_MEDICINE.SENDLEECHDOMMARK,D_ECIPE_MEDICINE.DOCTORID, " +
							"D_ECIPE_MEDICINE.MEDICARETYPE,T_OFFICE.OFFICE  REGISTEROFFICE, " +
							"T_USERS.USERNAME  DOCTOR,D_ECIPE_MEDICINE.TOTALMONEY*0  SELFMONEY, " +
							"D_ECIPE_MEDICINE.TOTALMONEY*0  MEDICAREMONEY,D_ECIPE_MEDICINE.TOTALMONEY*0  HOSPAYMONEY,D_ECIPE_MEDICINE.EXISTINGAMOUNT, " +
							"T_CODEX.LEECHDOMCLASS,T_CODEX.SPELLNO,T_CODEX.ALIASNO, " +
							"T_CODEX.EXECTYPE,CHANGERATIO,OUTPATIENTUNIT,D_ECIPE_MEDICINE.SERIALNO,PACK,T_CODEX.DOSAGETYPE,PRODUCTAREA,T_CODEX.LEECHDOMCLASS SUMMARY, ANTIBACTERIALLEVEL " +
							"FROM D_ECIPE_MEDICINE,T_OFFICE,T_USERS,(" +
							"select CURRENCYNAME, LEECHDOMCHEMNAME, " +
							" STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " +
							"	EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, " +
							" FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
							" LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
							" CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
							" OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , " +
							" RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
							" BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,ANTIBACTERIALLEVEL, " +
							" T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO,T_CODEX_DETAIL.EXECTYPE" +
							" FROM T_CODEX ,T_CODEX_DETAIL " +
							" where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
							" ) T_CODEX " +
                            "WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND D_ECIPE_MEDICINE.LEECHDOMNO=T_CODEX.LEECHDOMNO AND (D_ECIPE_MEDICINE.CANCELMARK=0 AND SENDLEECHDOMMARK = 0) AND D_ECIPE_MEDICINE.REGISTEROFFICEID = T_OFFICE.OFFICEID AND T_USERS.USERID = D_ECIPE_MEDICINE.DOCTORID " +
							"ORDER BY SERIALNO";
                // Only the account is bound. Unlike FindByDetailAccountID, there is no join to
                // T_MEDICARE_CLASS, so lines whose medicare type has no class row still appear.
                // CHANGERATIO, OUTPATIENTUNIT and PACK come from the detail catalogue, and
                // SERIALNO is returned as a column as well as used for sorting.
                QueryParameterCollection ParamCol = new QueryParameterCollection( 1 );
                ParamCol.Add( ":DETAILACCOUNTID", detailAccountId );
                data.ExecuteDataset( strSQL, ParamCol, ds, "D_ECIPE_MEDICINE" );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }

        }

        ///<summary>
        ///通过医嘱单
        ///</summary>
        public DataSet FindEcipeMedicineByID( string DetailAccountID )
        {
            string strSQL = "";
            DataSet ds = new DataSet();
            try
            {

                // This reads from the doctor's order dispensing table rather than the prescription
                // table, and keeps only items with state 0.
                strSQL = "SELECT D.DOSAGE,D.ECIPEOPERATORID,D.DETAILACCOUNTID,D.LEECHDOMNO,C.LEECHDOMNAME,C.SPECS, " +
                                "D.EXECPHARMACYID,C.UNIT,C.CURRENCYNAME, " +
                                "D.DIAGNOSEID,D.AMOUNT,D.AMOUNT  EXISTINGAMOUNT, D.UNITPRICE,D.TOTALMONEY, " +
                                "D.ECIPEOPERATEDATE,P.PATIENTNAME,TF.OFFICE  REGISTEROFFICE,U.USERNAME  DOCTOR,D.LEECHDOMSTATE,C.LEECHDOMCLASS  SUMMARY " +
                                "FROM P_DIAGSENDLEECHDOM  D,T_OFFICE  TF,T_USERS  U,T_PATIENT_INFO  P,( " +
                                "select CURRENCYNAME, LEECHDOMCHEMNAME, " +
                                " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " +
                                "	EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, " +
                                " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
                                " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                                " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                                " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , " +
                                " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                                " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, " +
                                " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO " +
                                " FROM T_CODEX ,T_CODEX_DETAIL " +
                                " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
                                " ) C " +
                                "WHERE P.DIAGNOSEID=D.DIAGNOSEID AND D.DETAILACCOUNTID=:DETAILACCOUNTID  " +
                                "AND D.LEECHDOMNO = C.LEECHDOMNO AND D.LEECHDOMSTATE = 0 " +
                                "AND TF.OFFICEID = D.REGISTEROFFICEID  " +
                                "AND U.USERID = D.CLINICDOCTORID ";
                // Only the account id is bound. The doctor name comes from the order row's
                // CLINICDOCTORID and the office from its REGISTEROFFICEID, and AMOUNT is also
                // returned as EXISTINGAMOUNT. The result fills an unnamed table that callers read
                // by index.
                QueryParameterCollection ParamCol = new QueryParameterCollection( 1 );
                ParamCol.Add( ":DETAILACCOUNTID", DetailAccountID );
                data.ExecuteDataset( strSQL, ParamCol, ds );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        ///<summary>
        ///查询CANCELMARK为1的药方记录
        ///</summary>
        public EntityData.His.Clinic.EcipeMedicineData FindEcipeMedicine()
        {
            string strSQL = "";
            EntityData.His.Clinic.EcipeMedicineData ds = new EntityData.His.Clinic.EcipeMedicineData();
            try
            {

                // This returns every line with cancel mark 1, across all accounts, with its
                // patient name.
                strSQL = "SELECT D_ECIPE_MEDICINE.STOREROOMID,D_ECIPE_MEDICINE.DOSAGE,D_ECIPE_MEDICINE.OPERATORID,D_ECIPE_MEDICINE.GIVELEECHDOMTIME, " +
							"D_ECIPE_MEDICINE.GIVELEECHDOMWORKER,D_ECIPE_MEDICINE.CANCELMARK,D_ECIPE_MEDICINE.DETAILACCOUNTID,D_ECIPE_MEDICINE.ECIPENUM, " +
							"D_ECIPE_MEDICINE.LEECHDOMNO,T_CODEX.LEECHDOMNAME,T_CODEX.SPECS,T_CODEX.UNIT,D_ECIPE_MEDICINE.DIAGNOSEID, " +
							"D_ECIPE_MEDICINE.AMOUNT,D_ECIPE_MEDICINE.AMOUNT  EXISTINGAMOUNT,D_ECIPE_MEDICINE.UNITPRICE,D_ECIPE_MEDICINE.TOTALMONEY,D_ECIPE_MEDICINE.REGISTEROFFICEID, " +
							"D_ECIPE_MEDICINE.DOCTORID,D_ECIPE_MEDICINE.OPERATEDATE,D_ECIPE_MEDICINE.SENDLEECHDOMMARK,D_ECIPE_MEDICINE.EXITAMOUNT,T_PATIENT_INFO.PATIENTNAME  " +
							"FROM D_ECIPE_MEDICINE,T_CODEX,T_PATIENT_INFO WHERE D_ECIPE_MEDICINE.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID " +
							"AND D_ECIPE_MEDICINE.LEECHDOMNO=T_CODEX.LEECHDOMNO AND (D_ECIPE_MEDICINE.CANCELMARK=1)";

                // No parameters are bound, so the overload without a collection runs the text as
                // it is. The drug name comes from T_CODEX joined directly on the line's
                // LEECHDOMNO, not through the detail catalogue. The result covers every account,
                // so its size grows with the table.
                data.ExecuteDataset( strSQL, ds, "D_ECIPE_MEDICINE" );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }
        ///<summary>
        ///通过检索明确账单
        ///</summary>
        public DataSet FindEcipeMedicineList()
        {
            string strSQL = "";
            DataSet ds = new DataSet();
            try
            {

                // This returns one row per account that still has items with state 0 in the order
                // dispensing table, newest account first.
                strSQL = "SELECT DISTINCT D.DETAILACCOUNTID,P.PATIENTNAME " +
                                "FROM P_DIAGSENDLEECHDOM  D,T_PATIENT_INFO  P,T_OFFICE  TF,T_USERS  U WHERE D.LEECHDOMSTATE = 0 AND P.DIAGNOSEID = D.DIAGNOSEID " +
                                "AND D.REGISTEROFFICEID = TF.OFFICEID AND D.ClinicDoctorID = U.USERID ORDER BY D.DETAILACCOUNTID DESC";

                // DISTINCT over just the account and patient name folds several pending items of
                // one account into one row. The joins to T_OFFICE and T_USERS add no columns but
                // still drop items whose registering office or clinic doctor has no row in those
                // tables.
                data.ExecuteDataset( strSQL, ds );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }
        ///<summary>
        ///通过账单号查询药品
        ///</summary>
        public EntityData.His.Clinic.EcipeMedicineData FindByInvoiceID( string KeyValue )
        {
            string strSQL = "";
            EntityData.His.Clinic.EcipeMedicineData ds = new EntityData.His.Clinic.EcipeMedicineData();
            try
            {
                // The first half returns undispensed lines of uncancelled accounts on the invoice,
                // with money as stored. The second half returns dispensed lines, with money
                // recomputed as remaining amount times price; for example, 2 left at 1.50 gives
                // 3.00. DISTINCT removes exact duplicates only from the dispensed half.
                strSQL = "SELECT A.AMOUNT  EXISTINGAMOUNT, A.SENDLEECHDOMMARK,A.STOREROOMID,A.DOSAGE,A.OPERATORID,A.CANCELMARK,A.DETAILACCOUNTID,A.ECIPENUM,T_CODEX_DETAIL.LEECHDOMDETAILNO  LEECHDOMNO,T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PACK,A.DIAGNOSEID, A.AMOUNT,A.AMOUNT / T_CODEX_DETAIL.CHANGERATIO  PACKAMOUNT,A.UNITPRICE,A.TOTALMONEY,A.TOTALMONEY  OLDMONEY,A.REGISTEROFFICEID,A.DOCTORID,A.OPERATEDATE,T_CODEX_DETAIL.MEDICARETYPE,B.LEECHDOMCLASS  SUMMARY,A.SERIALNO,OUTPATIENTUNIT,CHANGERATIO FROM D_ECIPE_MEDICINE A,T_CODEX B,D_DETAIL_ACCOUNT C,T_CODEX_DETAIL WHERE C.DETAILACCOUNTID=A.DETAILACCOUNTID AND C.INVOICEID=:INVOICEID AND C.CANCELMARK=0 AND A.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND A.SENDLEECHDOMMARK=0 AND T_CODEX_DETAIL.LEECHDOMNO = B.LEECHDOMNO UNION ALL SELECT DISTINCT * FROM (SELECT A.EXISTINGAMOUNT,A.SENDLEECHDOMMARK,A.STOREROOMID,A.DOSAGE,A.OPERATORID,A.CANCELMARK,A.DETAILACCOUNTID,A.ECIPENUM,T_CODEX_DETAIL.LEECHDOMDETAILNO  LEECHDOMNO,T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PACK,A.DIAGNOSEID, A.AMOUNT,A.AMOUNT / T_CODEX_DETAIL.CHANGERATIO  PACKAMOUNT,A.UNITPRICE,A.EXISTINGAMOUNT*A.UNITPRICE  TOTALMONEY,A.TOTALMONEY  OLDMONEY,A.REGISTEROFFICEID,A.DOCTORID,A.OPERATEDATE,T_CODEX_DETAIL.MEDICARETYPE,B.LEECHDOMCLASS  SUMMARY,A.SERIALNO,OUTPATIENTUNIT,CHANGERATIO FROM D_ECIPE_MEDICINE A,T_CODEX B,D_DETAIL_ACCOUNT C,T_CODEX_DETAIL WHERE C.DETAILACCOUNTID=A.DETAILACCOUNTID AND C.INVOICEID=:INVOICEID AND A.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_CODEX_DETAIL.LEECHDOMNO = B.LEECHDOMNO AND A.SENDLEECHDOMMARK=1 )t ";
                // Both halves use :INVOICEID, and it is added once. PACKAMOUNT divides AMOUNT by
                // CHANGERATIO; for example, 24 units at a ratio of 12 give 2 packs. The dispensed
                // half has no C.CANCELMARK=0 test, so dispensed lines of cancelled accounts on the
                // invoice come back as well.
                QueryParameterCollection ParamCol = new QueryParameterCollection( 1 );
                ParamCol.Add( ":INVOICEID", KeyValue );
                // The column lists of the two halves match one for one. The typed D_ECIPE_MEDICINE
                // table therefore gets one column set for both kinds of line, and SENDLEECHDOMMARK
                // tells them apart.
                data.ExecuteDataset( strSQL, ParamCol, ds, "D_ECIPE_MEDICINE" );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }
        ///<summary>
        ///通过账单号查询药品
        ///</summary>
        public EntityData.His.Clinic.EcipeMedicineData FindRepeatByInvoiceID( string KeyValue )
        {
            string strSQL = "";
            EntityData.His.Clinic.EcipeMedicineData ds = new EntityData.His.Clinic.EcipeMedicineData();
            try
            {
                // This is like the invoice lookup but has no dispensed-state filter and no
                // recomputed money, so every line of uncancelled accounts on the invoice comes
                // back once with its stored total.
                strSQL = "SELECT A.AMOUNT  EXISTINGAMOUNT, A.SENDLEECHDOMMARK,A.STOREROOMID,A.DOSAGE,A.OPERATORID,A.CANCELMARK,A.DETAILACCOUNTID,A.ECIPENUM,T_CODEX_DETAIL.LEECHDOMDETAILNO  LEECHDOMNO,T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PACK,A.DIAGNOSEID, A.AMOUNT,A.AMOUNT / T_CODEX_DETAIL.CHANGERATIO  PACKAMOUNT,A.UNITPRICE,A.TOTALMONEY,A.TOTALMONEY  OLDMONEY,A.REGISTEROFFICEID,A.DOCTORID,A.OPERATEDATE,T_CODEX_DETAIL.MEDICARETYPE,B.LEECHDOMCLASS  SUMMARY,A.SERIALNO,OUTPATIENTUNIT,CHANGERATIO FROM D_ECIPE_MEDICINE A,T_CODEX B,D_DETAIL_ACCOUNT C,T_CODEX_DETAIL WHERE C.DETAILACCOUNTID=A.DETAILACCOUNTID AND C.INVOICEID=:INVOICEID AND C.CANCELMARK=0 AND A.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_CODEX_DETAIL.LEECHDOMNO = B.LEECHDOMNO ";
                // For dispensed lines EXISTINGAMOUNT is still just AMOUNT here. A line with AMOUNT
                // 10 and a stored EXISTINGAMOUNT of 4 shows 10. Only accounts on the invoice with
                // cancel mark 0 are included.
                QueryParameterCollection ParamCol = new QueryParameterCollection( 1 );
                ParamCol.Add( ":INVOICEID", KeyValue );
                data.ExecuteDataset( strSQL, ParamCol, ds, "D_ECIPE_MEDICINE" );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 通过门诊号查询药品
        /// </summary>
        /// <param name="diagnoseID">门诊帐号</param>
        /// <returns>数据集</returns>
        public EntityData.His.Clinic.EcipeMedicineData FindNoCheckoutByDiagnoseID( string diagnoseID )
        {
            string strSQL = "";
            EntityData.His.Clinic.EcipeMedicineData ds = new EntityData.His.Clinic.EcipeMedicineData();
            try
            {
                // This is limited to the patient's uncancelled accounts with balance state 0.
                // Undispensed lines report zero as existing amount, while dispensed lines report
                // the stored remaining amount and money recomputed from it.
                strSQL = "SELECT 0  EXISTINGAMOUNT, A.SENDLEECHDOMMARK,A.STOREROOMID,A.DOSAGE,A.OPERATORID,A.CANCELMARK,A.DETAILACCOUNTID,A.ECIPENUM,T_CODEX_DETAIL.LEECHDOMDETAILNO  LEECHDOMNO,T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PACK,A.DIAGNOSEID, A.AMOUNT,A.AMOUNT / T_CODEX_DETAIL.CHANGERATIO  PACKAMOUNT,A.UNITPRICE,A.TOTALMONEY,A.TOTALMONEY  OLDMONEY,A.REGISTEROFFICEID,A.DOCTORID,A.OPERATEDATE,T_CODEX_DETAIL.MEDICARETYPE,B.LEECHDOMCLASS  SUMMARY,A.SERIALNO,OUTPATIENTUNIT,CHANGERATIO FROM D_ECIPE_MEDICINE A,T_CODEX B,D_DETAIL_ACCOUNT C,T_CODEX_DETAIL WHERE C.DETAILACCOUNTID=A.DETAILACCOUNTID AND C.DIAGNOSEID=:DIAGNOSEID AND C.CANCELMARK=0 AND A.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND A.SENDLEECHDOMMARK=0 AND T_CODEX_DETAIL.LEECHDOMNO = B.LEECHDOMNO AND BALANCESTATE = 0 UNION ALL SELECT DISTINCT * FROM (SELECT A.EXISTINGAMOUNT,A.SENDLEECHDOMMARK,A.STOREROOMID,A.DOSAGE,A.OPERATORID,A.CANCELMARK,A.DETAILACCOUNTID,A.ECIPENUM,T_CODEX_DETAIL.LEECHDOMDETAILNO  LEECHDOMNO,T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PACK,A.DIAGNOSEID, A.AMOUNT,A.AMOUNT / T_CODEX_DETAIL.CHANGERATIO  PACKAMOUNT,A.UNITPRICE,A.EXISTINGAMOUNT*A.UNITPRICE  TOTALMONEY,A.TOTALMONEY  OLDMONEY,A.REGISTEROFFICEID,A.DOCTORID,A.OPERATEDATE,T_CODEX_DETAIL.MEDICARETYPE,B.LEECHDOMCLASS  SUMMARY,A.SERIALNO,OUTPATIENTUNIT,CHANGERATIO FROM D_ECIPE_MEDICINE A,T_CODEX B,D_DETAIL_ACCOUNT C,T_CODEX_DETAIL WHERE C.DETAILACCOUNTID=A.DETAILACCOUNTID AND C.DIAGNOSEID=:DIAGNOSEID AND C.CANCELMARK=0 AND A.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_CODEX_DETAIL.LEECHDOMNO = B.LEECHDOMNO AND BALANCESTATE = 0 AND A.SENDLEECHDOMMARK=1 )t ";
                // Both halves keep C.CANCELMARK=0, unlike FindByInvoiceID, so cancelled accounts
                // never appear. Tracing a dispensed line with AMOUNT 10, EXISTINGAMOUNT 4 and
                // UNITPRICE 2.5: it reports EXISTINGAMOUNT 4, TOTALMONEY 10.0, and OLDMONEY as the
                // stored total, which is 25.0 if that total was stored as 10 times 2.5.
                QueryParameterCollection ParamCol = new QueryParameterCollection( 1 );
                ParamCol.Add( ":DIAGNOSEID", diagnoseID );
                data.ExecuteDataset( strSQL, ParamCol, ds, "D_ECIPE_MEDICINE" );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 门诊明细发药
        /// </summary>
        /// <param name="ds">门诊药单DataSet数据源</param>
        public void updateEntity( EntityData.His.Clinic.EcipeDetailData ds )
        {
            try
            {
                int ret = 0;
                // One SqlStruct is shared by all rows. Each branch below replaces both SqlString
                // and ParamFields before executing, so every row runs with the statement for its
                // own state, even when added and modified rows alternate.
                SqlStruct sqlStruct = new SqlStruct();
                // Only the first table of the typed set is walked, in table order, with one
                // statement per handled row. A failing row therefore leaves the rows before it
                // already applied, whatever their states.
                foreach( DataRow dr in ds.Tables[0].Rows )
                {
                    // Rows are routed by their DataRowState, so the caller must not call
                    // AcceptChanges first. Unchanged and detached rows are skipped.
                    switch( dr.RowState )
                    {
                        case DataRowState.Added:
                            // This insert lists GIVELEECHDOMTIME and GIVELEECHDOMWORKER, which
                            // insertEntity leaves out. It omits MEDICARETYPE, SERIALNO, DOSE,
                            // TRANSNUMBER and UPLOADTIME, which insertEntity writes. This path
                            // also has no length check on the detail account id.
                            sqlStruct.SqlString = "INSERT INTO D_ECIPE_MEDICINE (STOREROOMID,DOSAGE,OPERATORID,GIVELEECHDOMTIME,GIVELEECHDOMWORKER,CANCELMARK,DETAILACCOUNTID,ECIPENUM,LEECHDOMNO,DIAGNOSEID,AMOUNT,UNITPRICE,TOTALMONEY,REGISTEROFFICEID,DOCTORID,OPERATEDATE,SENDLEECHDOMMARK,EXISTINGAMOUNT) values (:STOREROOMID,:DOSAGE,:OPERATORID,:GIVELEECHDOMTIME,:GIVELEECHDOMWORKER,:CANCELMARK,:DETAILACCOUNTID,:ECIPENUM,:LEECHDOMNO,:DIAGNOSEID,:AMOUNT,:UNITPRICE,:TOTALMONEY,:REGISTEROFFICEID,:DOCTORID,:OPERATEDATE,:SENDLEECHDOMMARK,:EXISTINGAMOUNT)";
                            // The comma after the last pair is legal in a C# array initializer and
                            // adds no element. The array holds 18 pairs for the 18 placeholders.
                            sqlStruct.ParamFields = new ParamField[]{ 
                                 new ParamField( ":STOREROOMID","STOREROOMID"),
                                 new ParamField( ":DOSAGE","DOSAGE"),
                                 new ParamField( ":OPERATORID","OPERATORID"), 
                                 new ParamField( ":GIVELEECHDOMTIME","GIVELEECHDOMTIME"), 
                                 new ParamField( ":GIVELEECHDOMWORKER","GIVELEECHDOMWORKER"),
                                 new ParamField( ":CANCELMARK","CANCELMARK"), 
                                 new ParamField( ":DETAILACCOUNTID","DETAILACCOUNTID"),
                                 new ParamField( ":ECIPENUM","ECIPENUM"), 
                                 new ParamField( ":LEECHDOMNO","LEECHDOMNO"),
                                 new ParamField( ":DIAGNOSEID","DIAGNOSEID"), 
                                 new ParamField( ":AMOUNT","AMOUNT"),
                                 new ParamField( ":UNITPRICE","UNITPRICE"),
                                 new ParamField( ":TOTALMONEY","TOTALMONEY"),
                                 new ParamField( ":REGISTEROFFICEID","REGISTEROFFICEID"),
                                 new ParamField( ":DOCTORID","DOCTORID"), 
                                 new ParamField( ":OPERATEDATE","OPERATEDATE"),
                                 new ParamField( ":SENDLEECHDOMMARK","SENDLEECHDOMMARK"),
                                 new ParamField( ":EXISTINGAMOUNT","EXISTINGAMOUNT"),
                            };

                            // As in insertEntity, the total is rounded to two decimals in the row
                            // before the insert.
                            dr["TOTALMONEY"] = DecimalRound.Round( Convert.ToDecimal( dr["TOTALMONEY"] ), 2 );
                            ret = data.ExecuteNonQuery( dr, sqlStruct );
                            if( ret == 0 )
                            {
                                throw new LogonException( "数据插入失败!" );
                            }
                            break;
                        case DataRowState.Modified:
                            // The WHERE clause binds CANCELMARK2 from the same column as the new
                            // value, so a row is only updated if its stored mark already equals
                            // the mark being written.
                            sqlStruct.SqlString = "UPDATE D_ECIPE_MEDICINE SET STOREROOMID=:STOREROOMID,DOSAGE=:DOSAGE,OPERATORID=:OPERATORID,CANCELMARK=:CANCELMARK,ECIPENUM=:ECIPENUM,DIAGNOSEID=:DIAGNOSEID,AMOUNT=:AMOUNT,UNITPRICE=:UNITPRICE,TOTALMONEY=:TOTALMONEY,REGISTEROFFICEID=:REGISTEROFFICEID,DOCTORID=:DOCTORID,OPERATEDATE=:OPERATEDATE,SENDLEECHDOMMARK=:SENDLEECHDOMMARK,MEDICARETYPE=:MEDICARETYPE,DOSE=:DOSE,EXISTINGAMOUNT=:EXISTINGAMOUNT,TRANSNUMBER=:TRANSNUMBER,UPLOADTIME=:UPLOADTIME  WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMNO=:LEECHDOMNO AND SERIALNO=:SERIALNO AND CANCELMARK=:CANCELMARK2";
                            // The 22 pairs fill 18 SET placeholders and 4 WHERE placeholders, and
                            // CANCELMARK feeds two of them. Unlike the Added branch, TOTALMONEY is
                            // not rounded before this update. Modified rows also need
                            // MEDICARETYPE, DOSE, TRANSNUMBER, UPLOADTIME and SERIALNO columns,
                            // which the Added branch never reads.
                            sqlStruct.ParamFields = new ParamField[]{
						new ParamField(":STOREROOMID","STOREROOMID"),
						new ParamField(":DOSAGE","DOSAGE"),
						new ParamField(":OPERATORID","OPERATORID"),
						new ParamField(":CANCELMARK","CANCELMARK"),
						new ParamField(":ECIPENUM","ECIPENUM"),
						new ParamField(":DIAGNOSEID","DIAGNOSEID"),
						new ParamField(":AMOUNT","AMOUNT"),
						new ParamField(":UNITPRICE","UNITPRICE"),
						new ParamField(":TOTALMONEY","TOTALMONEY"),
						new ParamField(":REGISTEROFFICEID","REGISTEROFFICEID"),
						new ParamField(":DOCTORID","DOCTORID"),
						new ParamField(":OPERATEDATE","OPERATEDATE"),
						new ParamField(":SENDLEECHDOMMARK","SENDLEECHDOMMARK"),
						new ParamField(":MEDICARETYPE","MEDICARETYPE"), 
						new ParamField(":DOSE","DOSE"),
						new ParamField(":EXISTINGAMOUNT","EXISTINGAMOUNT"),
						new ParamField(":TRANSNUMBER","TRANSNUMBER"),
						new ParamField(":UPLOADTIME","UPLOADTIME"),
						new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
						new ParamField(":LEECHDOMNO","LEECHDOMNO"),
						new ParamField(":SERIALNO","SERIALNO"), 
                        new ParamField(":CANCELMARK2","CANCELMARK") 
					};
                            ret = data.ExecuteNonQuery( dr, sqlStruct );
                            if( ret == 0 )
                            {
                                throw new LogonException( "数据更新失败!" );
                            }
                            break;
                        case DataRowState.Deleted:
                            sqlStruct.SqlString = "DELETE FROM D_ECIPE_MEDICINE WHERE ORDERID=:ORDERID AND DETAILACCOUNTID=:DETAILACCOUNTID";
                            sqlStruct.ParamFields = new ParamField[]{
                            new ParamField(":LEECHDOMNO","LEECHDOMNO"),
                            new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
                            new ParamField(":CANCELMARK","CANCELMARK")
                                                                    };
                            ret = data.ExecuteNonQuery( dr, sqlStruct );
                            if( ret == 0 )
                            {
                                throw new LogonException( "数据删除失败!" );
                            }
                            break;
                    }
                }
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }
        ///<summary>
        ///按明细账号和作废标志查询药方
        ///</summary>
        public DataSet FindEcipeMedicineBy( string detailAccountID, string cancelMark )
        {
            string strSQL = "";
            EntityData.His.Clinic.EcipeMedicineData ds = new EntityData.His.Clinic.EcipeMedicineData();
            try
            {

                // The cancel mark text must parse as an integer, otherwise int.Parse throws before
                // the query runs.
                strSQL = "SELECT * FROM D_ECIPE_MEDICINE WHERE D_ECIPE_MEDICINE.DETAILACCOUNTID=:DETAILACCOUNTID AND D_ECIPE_MEDICINE.CANCELMARK=:CANCELMARK";

                QueryParameterCollection ParamCol = new QueryParameterCollection( 2 );
                ParamCol.Add( ":DETAILACCOUNTID", detailAccountID );
                // int.Parse accepts surrounding spaces and a sign, so " 1 " binds as 1. "1.0" or
                // an empty string throws FormatException, which the catch wraps like any other
                // failure.
                ParamCol.Add( ":CANCELMARK", int.Parse( cancelMark ) );

                // SELECT * passes every stored column into the typed table named D_ECIPE_MEDICINE,
                // so the result's columns follow the table's own layout.
                data.ExecuteDataset( strSQL, ParamCol, ds, "D_ECIPE_MEDICINE" );

                // An empty result is reported as the account being already dispensed, even though
                // this overload filters only on cancel mark.
                if( ds.Tables[0].Rows.Count <= 0 )
                    throw new Exception( "该明细帐号已发药！" );


                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }
        ///<summary>
        ///按明细账号查询未发药的药方
        ///</summary>
        public DataSet FindEcipeMedicineBy( string detailAccountID )
        {
            string strSQL = "";
            EntityData.His.Clinic.EcipeMedicineData ds = new EntityData.His.Clinic.EcipeMedicineData();
            try
            {

                // Only undispensed, uncancelled lines are returned. An empty result throws instead
                // of returning an empty set.
                strSQL = "SELECT * FROM D_ECIPE_MEDICINE WHERE D_ECIPE_MEDICINE.DETAILACCOUNTID=:DETAILACCOUNTID AND D_ECIPE_MEDICINE.CANCELMARK = 0 AND SENDLEECHDOMMARK = 0";

                // Only the account id is bound, and both zero tests are literals in the SQL.
                // Dispensed and cancelled lines never come back, so an account whose lines are all
                // in those states ends in the exception below.
                QueryParameterCollection ParamCol = new QueryParameterCollection( 1 );
                ParamCol.Add( ":DETAILACCOUNTID", detailAccountID );


                data.ExecuteDataset( strSQL, ParamCol, ds, "D_ECIPE_MEDICINE" );

                if( ds.Tables[0].Rows.Count <= 0 )
                    throw new Exception( "该明细帐号已发药！" );


                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }
        /// <summary>
        /// 门诊发药
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEcipeEntity( DataSet entityData )
        {
            try
            {
                QueryParameterCollection pcol = new QueryParameterCollection( );
                int ret;
                string strSqlExec = string.Empty;
                // The SENDLEECHDOMMARK = 0 guard means each line can be marked dispensed only
                // once. A second attempt matches nothing and throws the update failure.
                strSqlExec = "UPDATE D_ECIPE_MEDICINE SET SENDLEECHDOMMARK = :SENDLEECHDOMMARK,STOREROOMID = :STOREROOMID WHERE DETAILACCOUNTID = :DETAILACCOUNTID AND CANCELMARK = 0 AND SENDLEECHDOMMARK = 0 AND LEECHDOMNO = :LEECHDOMNO AND SERIALNO = :SERIALNO";
                // Only the first table of entityData is read. Each row needs SENDLEECHDOMMARK,
                // STOREROOMID, DETAILACCOUNTID, LEECHDOMNO and SERIALNO. The three text keys are
                // trimmed before binding, while the mark and the serial number keep the row's own
                // types.
                foreach( DataRow dr in entityData.Tables[0].Rows )
                {
                    // One parameter collection is reused, so it is cleared before each row's
                    // values are added.
                    pcol.Clear( );
                    // The new mark comes from the row, so the caller decides what value is
                    // written; the guard only requires the stored mark to be 0. A row that carries
                    // 0 rewrites 0, counts as a success and leaves the line open for a later call.
                    pcol.Add( ":SENDLEECHDOMMARK", dr["SENDLEECHDOMMARK"] );
                    // STOREROOMID is overwritten as well. After this call the line is recorded
                    // under the pharmacy named in the row, whatever pharmacy it held before.
                    pcol.Add( ":STOREROOMID", dr["STOREROOMID"].ToString().Trim() );
                    pcol.Add( ":DETAILACCOUNTID", dr["DETAILACCOUNTID"].ToString().Trim() );
                    pcol.Add( ":LEECHDOMNO", dr["LEECHDOMNO"].ToString().Trim() );
                    pcol.Add( ":SERIALNO", dr["SERIALNO"] );

                    // The fixed text is sent with fresh values each time. Because the key includes
                    // SERIALNO, each statement touches only lines that share that account, drug
                    // and serial number.
                    ret = data.ExecuteNonQuery( strSqlExec,pcol );
                    if( ret == 0 )
                    {
                        throw new LogonException( "数据更新失败!" );
                    }
                }
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }
        /// <summary>
        /// 门诊退药,修改作废标志
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEcipeEntityReturnLee( DataSet entityData )
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // Only lines currently marked 1 on the account change. One statement runs per
                // input row, so a second row for the same account finds nothing left and throws.
                sqlStruct.SqlString = "UPDATE D_ECIPE_MEDICINE SET CANCELMARK = :CANCELMARK WHERE DETAILACCOUNTID = :DETAILACCOUNTID AND CANCELMARK = 1";
                // Only two pairs are needed: the account for the WHERE clause and the new cancel
                // mark for SET. The old mark 1 is a literal, so the caller cannot choose which
                // state is replaced.
                sqlStruct.ParamFields = new ParamField[]{
                       new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
						new ParamField(":CANCELMARK","CANCELMARK")
					};
                int ret;
                // Rows are read from the table named D_ECIPE_MEDICINE, and one row changes the
                // whole account. For example, an account with three lines at 1 and one line at 0
                // ends with three lines at the new mark and the 0 line untouched.
                foreach( DataRow dr in entityData.Tables["D_ECIPE_MEDICINE"].Rows )
                {
                    ret = data.ExecuteNonQuery( dr, sqlStruct );
                    if( ret == 0 )
                    {
                        throw new LogonException( "数据更新失败!" );
                    }
                }
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }
        /// <summary>
        /// 查询明细账号未发药品及医保类别
        /// </summary>
        /// <param name="DetailAccountID">明细账号</param>
        /// <returns>数据集</returns>
        public DataSet FindMedicareid( string DetailAccountID )
        {
            try
            {
                EntityData.His.Clinic.EcipeMedicineData ds = new EntityData.His.Clinic.EcipeMedicineData();
                // Drug class is joined to medicare class by name, and the id is returned. A drug
                // with no matching class is dropped from the result.
                string strSQL = "SELECT D_ECIPE_MEDICINE.*,T_MEDICARE_CLASS.MEDICAREID " +
                                    " FROM D_ECIPE_MEDICINE,T_CODEX,T_MEDICARE_CLASS " +
                                    " WHERE DETAILACCOUNTID = :DetailAccountID AND D_ECIPE_MEDICINE.LEECHDOMNO=T_CODEX.LEECHDOMNO " +
                                    " AND T_MEDICARE_CLASS.MEDICARECLASS = T_CODEX.MEDICARETYPE AND CANCELMARK = 0 AND SENDLEECHDOMMARK = 0";

                QueryParameterCollection ParamCol = new QueryParameterCollection( 1 );
                ParamCol.Add( ":DETAILACCOUNTID", DetailAccountID );

                // T_CODEX is joined directly on the line's LEECHDOMNO. A line whose drug number
                // has no T_CODEX row is therefore dropped too, not only a line whose drug has no
                // matching class. D_ECIPE_MEDICINE.* plus MEDICAREID fills the typed table.
                data.ExecuteDataset( strSQL, ParamCol, ds, "D_ECIPE_MEDICINE" );
                // An account with no undispensed lines throws rather than returning an empty set.
                if( ds.Tables[0].Rows.Count <= 0 )
                    throw new Exception( "该明细帐号无药！" );

                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 按药品编号查询医保类别
        /// </summary>
        /// <param name="LeechdomNO">药品编号</param>
        /// <returns>数据集</returns>
        public DataSet FindEcipeMedicareid( string LeechdomNO )
        {
            try
            {
                DataSet ds = new DataSet( );
                string strSQL = "SELECT MEDICAREID FROM T_CODEX,T_MEDICARE_CLASS "+
                                " where T_MEDICARE_CLASS.MEDICARECLASS =T_CODEX.MEDICARETYPE "+
                                " and LEECHDOMNO = :LEECHDOMNO";

                QueryParameterCollection ParamCol = new QueryParameterCollection( 1 );
                ParamCol.Add( ":LEECHDOMNO", LeechdomNO );

                // The drug number is looked up in T_CODEX, and its MEDICARETYPE text is matched to
                // a class name. No match gives an empty unnamed table instead of an exception,
                // unlike FindMedicareid. A class name shared by several class rows yields several
                // ids.
                data.ExecuteDataset( strSQL, ParamCol, ds );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 查询明细账号未发药品
        /// </summary>
        /// <param name="DetailAccountID">明细账号</param>
        /// <returns>数据集</returns>
        public DataSet FindMedicare( string DetailAccountID )
        {
            try
            {
                EntityData.His.Clinic.EcipeMedicineData ds = new EntityData.His.Clinic.EcipeMedicineData();
                // Unlike FindMedicareid, an empty result is returned as is.
                string strSQL =  "SELECT D_ECIPE_MEDICINE.* FROM D_ECIPE_MEDICINE,T_CODEX "+
                                " WHERE DETAILACCOUNTID = :DetailAccountID AND D_ECIPE_MEDICINE.LEECHDOMNO=T_CODEX.LEECHDOMNO AND CANCELMARK = 0 AND SENDLEECHDOMMARK = 0";

                QueryParameterCollection ParamCol = new QueryParameterCollection( 1 );
                ParamCol.Add( ":DETAILACCOUNTID", DetailAccountID );

                // The T_CODEX join adds no columns but still drops lines whose drug number has no
                // T_CODEX row. Both mark tests are zero literals, so only pending lines of the
                // account come back.
                data.ExecuteDataset( strSQL, ParamCol, ds, "D_ECIPE_MEDICINE" );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }


        /// <summary>
        /// 药品销售排行统计
        /// </summary>
        /// <param name="type">排序方式:数量或金额</param>
        /// <param name="system">统计范围</param>
        /// <param name="StartDate">开始时间</param>
        /// <param name="EndDate">结束时间</param>
        /// <param name="count">取前几条</param>
        /// <returns>数据集</returns>
        public DataSet MedSellTaxis( string type, string system, DateTime StartDate, DateTime EndDate,int count )
        {
            try
            {
                DataSet ds = new DataSet( );
                string strSQL = string.Empty;
                // Any system value other than the outpatient text falls through to the inpatient
                // and discharge tables. Likewise, any type other than the quantity text ranks by
                // money.
                if( system == "门诊" )
                {
                    // In this overload FETCH FIRST is always appended, so a count of 0 produces
                    // FETCH FIRST 0 ROWS ONLY. The filtered overload below drops the clause for
                    // counts of zero or less instead.
                    if( type == "数量" )
                    {
                        // The row count is concatenated from an int, so it cannot carry SQL text.
                        // Row numbers are assigned over the already ordered inner query.
                        strSQL = "SELECT ROW_NUMBER()OVER() ROWNUM,A.* FROM " +
                                    "(SELECT T_CODEX_DETAIL.TRADENAME LEECHDOMNAME, T_CODEX_DETAIL.SPECS,D_ECIPE_MEDICINE.UNITPRICE,SUM(AMOUNT) AMOUNT,SUM(TOTALMONEY) MONEY FROM " +
                                    "D_ECIPE_MEDICINE,T_CODEX_DETAIL WHERE D_ECIPE_MEDICINE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                                    "AND OPERATEDATE BETWEEN :STARTDATE AND :ENDDATE GROUP BY TRADENAME, SPECS,UNITPRICE ORDER BY AMOUNT DESC) A " +
                                    "FETCH FIRST "+Convert.ToString(count)+" ROWS ONLY ";
                    }
                    else
                    {
                        // Outpatient grouping is by trade name, spec and unit price, not by drug
                        // number. Two catalogue entries that share all three merge into one row,
                        // while one drug sold at two prices forms two rows. ORDER BY MONEY is the
                        // only change from the quantity branch.
                        strSQL = "SELECT ROW_NUMBER()OVER() ROWNUM,A.* FROM " +
                                    "(SELECT T_CODEX_DETAIL.TRADENAME LEECHDOMNAME, T_CODEX_DETAIL.SPECS,D_ECIPE_MEDICINE.UNITPRICE,SUM(AMOUNT) AMOUNT,SUM(TOTALMONEY) MONEY FROM "+
                                    "D_ECIPE_MEDICINE,T_CODEX_DETAIL WHERE D_ECIPE_MEDICINE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "+
                                    "AND OPERATEDATE BETWEEN :STARTDATE AND :ENDDATE GROUP BY TRADENAME, SPECS,UNITPRICE ORDER BY MONEY DESC) A "+
                                    "FETCH FIRST " + Convert.ToString( count ) + " ROWS ONLY ";
                    }
                }
                else
                {
                    if( type == "数量" )
                    {
                        // The inpatient and discharge records are unioned first and then regrouped
                        // per drug, so a drug sold in both places gets one combined row. For
                        // example, 10 units in one table and 5 in the other rank as 15.
                        strSQL = "select * from (select row_number()over() ROWNUM,leechdomname, SPECS,unitprice,sum(amount) amount,sum(money) money from " +
                                 "(select T_CODEX_DETAIL.TRADENAME leechdomname, T_CODEX_DETAIL.SPECS,H_INHOSLEECHDOM_RECORD.unitprice, " +
                                 "sum(amount) amount,sum(money) money,T_CODEX_DETAIL.LEECHDOMDETAILNO no " +
                                 "From H_INHOSLEECHDOM_RECORD,T_CODEX_DETAIL  " +
                                 "where H_INHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO  " +
                                 "and operatedate between :STARTDATE and :ENDDATE " +
                                 "group by TRADENAME, SPECS,unitprice,LEECHDOMDETAILNO  " +
                                 "union all " +
                                 "select T_CODEX_DETAIL.TRADENAME leechdomname, T_CODEX_DETAIL.SPECS,H_LEAVEHOSLEECHDOM_RECORD.unitprice,  " +
                                 "sum(amount) amount,sum(money) money,T_CODEX_DETAIL.LEECHDOMDETAILNO no  " +
                                 "From H_LEAVEHOSLEECHDOM_RECORD,T_CODEX_DETAIL  " +
                                 "where H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO  " +
                                 "and operatedate between :STARTDATE and :ENDDATE  " +
                                 "group by TRADENAME, SPECS,unitprice,LEECHDOMDETAILNO) a  " +
                                 "group by leechdomname, SPECS,unitprice,no " +
                                 "order by amount desc ) a order by ROWNUM fetch first " + Convert.ToString( count ) + " rows only ";
                    }
                    else
                    {
                        // The money branch differs from the quantity branch only in its inner
                        // ORDER BY. MONEY here sums the money column of the two record tables,
                        // whereas the outpatient branches sum the TOTALMONEY of prescription
                        // lines. The inner groups keep LEECHDOMDETAILNO as no, so entries with the
                        // same name but different numbers stay apart.
                        strSQL = "select * from (select row_number()over() ROWNUM,leechdomname, SPECS,unitprice,sum(amount) amount,sum(money) money from " +
                                 "(select T_CODEX_DETAIL.TRADENAME leechdomname, T_CODEX_DETAIL.SPECS,H_INHOSLEECHDOM_RECORD.unitprice, " +
                                 "sum(amount) amount,sum(money) money,T_CODEX_DETAIL.LEECHDOMDETAILNO no " +
                                 "From H_INHOSLEECHDOM_RECORD,T_CODEX_DETAIL  " +
                                 "where H_INHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO  " +
                                 "and operatedate between :STARTDATE and :ENDDATE " +
                                 "group by TRADENAME, SPECS,unitprice,LEECHDOMDETAILNO  " +
                                 "union all " +
                                 "select T_CODEX_DETAIL.TRADENAME leechdomname, T_CODEX_DETAIL.SPECS,H_LEAVEHOSLEECHDOM_RECORD.unitprice,  " +
                                 "sum(amount) amount,sum(money) money,T_CODEX_DETAIL.LEECHDOMDETAILNO no  " +
                                 "From H_LEAVEHOSLEECHDOM_RECORD,T_CODEX_DETAIL  " +
                                 "where H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO  " +
                                 "and operatedate between :STARTDATE and :ENDDATE  " +
                                 "group by TRADENAME, SPECS,unitprice,LEECHDOMDETAILNO) a  " +
                                 "group by leechdomname, SPECS,unitprice,no " +
                                 "order by money desc ) a order by ROWNUM fetch first " + Convert.ToString( count ) + " rows only ";
                    }
                }
                
                // Only the two dates are bound; the row count is already inside the SQL text.
                QueryParameterCollection pcol = new QueryParameterCollection(2);
                // Both dates are bound as given, with the time of day, and BETWEEN keeps both
                // ends. With a start of day 1 at 00:00 and an end of day 3 at 00:00, days 1 and 2
                // count fully, but day 3 counts only for records stamped exactly at midnight.
                pcol.Add( ":STARTDATE" , StartDate);
                pcol.Add( ":ENDDATE", EndDate);
                // The result fills an unnamed table whose ROWNUM column numbers the ranked rows
                // from 1.
                data.ExecuteDataset( strSQL, pcol, ds );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 药品销售排行统计
        /// </summary>
        /// <param name="type">排序方式:数量或金额</param>
        /// <param name="system">统计范围</param>
        /// <param name="StartDate">开始时间</param>
        /// <param name="EndDate">结束时间</param>
        /// <returns>数据集</returns>
        public DataSet MedSellTaxis( string type, string system, DateTime StartDate, DateTime EndDate, int count,string strLeechClass,string strDosAgeType,
            string strToxicityType,string strUseType,string doctor)
        {
            try
            {
                // Both bounds are snapped to midnight, and the end bound moves to the next
                // midnight, so a single day such as 3rd to 3rd covers that whole day. Because
                // BETWEEN is inclusive, rows stamped exactly at the next midnight also match.
                StartDate = Convert.ToDateTime( StartDate.ToShortDateString() + " 00:00:00" );
                // Only the calendar date survives the trip through ToShortDateString. For example,
                // an end of day 3 at 15:40 becomes day 4 at 00:00, and a start of day 1 at 09:00
                // becomes day 1 at 00:00.
                EndDate = Convert.ToDateTime( EndDate.AddDays( 1 ).ToShortDateString() + " 00:00:00" );
                DataSet ds = new DataSet( );
                string strSQL = string.Empty;
                // The collection is created without a size and is shared by all four filters.
                // BuildInList adds the IN-list values first, and the two dates are added at the
                // end.
                QueryParameterCollection pcol = new QueryParameterCollection( );
                // Each filter list is rebuilt into placeholder names before any SQL is assembled,
                // so the values travel as parameters and only the generated names are
                // concatenated. All four lists share pcol, which is why the prefixes must differ.
                strLeechClass = BuildInList( strLeechClass, ":LEECHCLASS", pcol );
                // If a filter string is null, empty or only separators, BuildInList returns an
                // empty string. That IN list then has nothing between its parentheses, and no
                // placeholder is added for it.
                strDosAgeType = BuildInList( strDosAgeType, ":DOSAGETYPE", pcol );
                strToxicityType = BuildInList( strToxicityType, ":TOXICITY", pcol );
                strUseType = BuildInList( strUseType, ":LEECHDOMUSE", pcol );
                // An empty doctor string keeps totals across all doctors. Any other value only
                // switches to queries that also group by doctor; the value itself is never bound
                // or compared.
                if( doctor == string.Empty )
                {
                    // Only the outpatient, inpatient and all texts select a query. Any other
                    // system text leaves strSQL empty, so the only text sent is the FETCH FIRST
                    // clause, when a positive count adds one. The same holds in the doctor branch
                    // below.
                    if( system == "门诊" )
                    {
                        if( type == "数量" )
                        {
                            // AMOUNT != 0 drops zero-quantity lines before grouping. Groups are by
                            // name, spec, unit, price, producer area, buy price and class, and the
                            // filter lists only narrow which groups exist. ROW_NUMBER follows the
                            // inner ordering, and no outer ORDER BY is added, so any FETCH FIRST
                            // limit applies to rows in that order.
                            strSQL = "SELECT ROW_NUMBER()OVER() ROWNUM,A.* FROM " +
                                        "(SELECT T_CODEX_DETAIL.TRADENAME LEECHDOMNAME, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.BUYPRICE,D_ECIPE_MEDICINE.UNITPRICE,SUM(AMOUNT) AMOUNT,SUM(TOTALMONEY) MONEY," +
                                        "T_CODEX.LEECHDOMCLASS FROM " +
                                        "D_ECIPE_MEDICINE,T_CODEX_DETAIL,T_CODEX WHERE D_ECIPE_MEDICINE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                                        "AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO AND OPERATEDATE BETWEEN :STARTDATE AND :ENDDATE  and T_CODEX.LEECHDOMCLASS in (" + strLeechClass + ") and T_CODEX.DOSAGETYPE in (" + strDosAgeType + ") and T_CODEX.TOXICITY in (" + strToxicityType + ") and T_CODEX.LEECHDOMUSE in (" + strUseType + ") and AMOUNT != 0 GROUP BY TRADENAME, SPECS,UNIT,UNITPRICE,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS ORDER BY AMOUNT DESC) A ";
                        }
                        else
                        {
                            // Only the inner ORDER BY key differs from the quantity branch above:
                            // rows rank by summed TOTALMONEY instead of summed AMOUNT.
                            strSQL = "SELECT ROW_NUMBER()OVER() ROWNUM,A.* FROM " +
                                        "(SELECT T_CODEX_DETAIL.TRADENAME LEECHDOMNAME, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.BUYPRICE,D_ECIPE_MEDICINE.UNITPRICE,SUM(AMOUNT) AMOUNT,SUM(TOTALMONEY) MONEY," +
                                        "T_CODEX.LEECHDOMCLASS FROM " +
                                        "D_ECIPE_MEDICINE,T_CODEX_DETAIL,T_CODEX WHERE D_ECIPE_MEDICINE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                                        "AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO AND OPERATEDATE BETWEEN :STARTDATE AND :ENDDATE  and T_CODEX.LEECHDOMCLASS in (" + strLeechClass + ") and T_CODEX.DOSAGETYPE in (" + strDosAgeType + ") and T_CODEX.TOXICITY in (" + strToxicityType + ") and T_CODEX.LEECHDOMUSE in (" + strUseType + ") and AMOUNT != 0 GROUP BY TRADENAME, SPECS,UNIT,UNITPRICE,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS ORDER BY MONEY DESC) A ";
                        }
                    }
                    else if( system == "住院" )
                    {
                        if( type == "数量" )
                        {
                            // Unlike the outpatient branch, the regroup keeps LEECHDOMNO, taken
                            // from the detail number, so the result carries a drug number column.
                            // Both union parts drop zero-amount records before summing.
                            strSQL = "select * from (select row_number()over() ROWNUM,leechdomname,A.LEECHDOMNO, SPECS,UNIT,unitprice,sum(amount) amount,sum(money) money,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS from " +
                                     "(select T_CODEX_DETAIL.TRADENAME leechdomname, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,H_INHOSLEECHDOM_RECORD.unitprice, " +
                                     "sum(amount) amount,sum(money) money,T_CODEX_DETAIL.LEECHDOMDETAILNO LEECHDOMNO,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.BUYPRICE,T_CODEX.LEECHDOMCLASS  From H_INHOSLEECHDOM_RECORD,T_CODEX_DETAIL,T_CODEX  " +
                                     "where H_INHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO  AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                                     "and operatedate between :STARTDATE and :ENDDATE  and T_CODEX.LEECHDOMCLASS in (" + strLeechClass + ") and T_CODEX.DOSAGETYPE in (" + strDosAgeType + ") and T_CODEX.TOXICITY in (" + strToxicityType + ") and T_CODEX.LEECHDOMUSE in (" + strUseType + ") and AMOUNT != 0 " +
                                     "group by TRADENAME, SPECS,UNIT,unitprice,LEECHDOMDETAILNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS  " +
                                     "union all " +
                                     "select T_CODEX_DETAIL.TRADENAME leechdomname, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,H_LEAVEHOSLEECHDOM_RECORD.unitprice,  " +
                                     "sum(amount) amount,sum(money) money,T_CODEX_DETAIL.LEECHDOMDETAILNO LEECHDOMNO,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.BUYPRICE,T_CODEX.LEECHDOMCLASS " +
                                     "From H_LEAVEHOSLEECHDOM_RECORD,T_CODEX_DETAIL,T_CODEX  " +
                                     "where H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO  AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                                     "and operatedate between :STARTDATE and :ENDDATE  and T_CODEX.LEECHDOMCLASS in (" + strLeechClass + ") and T_CODEX.DOSAGETYPE in (" + strDosAgeType + ") and T_CODEX.TOXICITY in (" + strToxicityType + ") and T_CODEX.LEECHDOMUSE in (" + strUseType + ") and AMOUNT != 0 " +
                                     "group by TRADENAME, SPECS,UNIT,unitprice,LEECHDOMDETAILNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS order by amount desc ) a  " +
                                     "group by leechdomname, SPECS,UNIT,unitprice,LEECHDOMNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS " +
                                     "order by amount desc ) a order by ROWNUM ";
                        }
                        else
                        {
                            // This is the same query as the quantity branch, except that ordering
                            // is by money at each level.
                            strSQL = "select * from (select row_number()over() ROWNUM,leechdomname,A.LEECHDOMNO, SPECS,UNIT,unitprice,sum(amount) amount,sum(money) money,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS from " +
                                     "(select T_CODEX_DETAIL.TRADENAME leechdomname, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,H_INHOSLEECHDOM_RECORD.unitprice, " +
                                     "sum(amount) amount,sum(money) money,T_CODEX_DETAIL.LEECHDOMDETAILNO LEECHDOMNO,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.BUYPRICE,T_CODEX.LEECHDOMCLASS  From H_INHOSLEECHDOM_RECORD,T_CODEX_DETAIL,T_CODEX  " +
                                     "where H_INHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO  AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                                     "and operatedate between :STARTDATE and :ENDDATE  and T_CODEX.LEECHDOMCLASS in (" + strLeechClass + ") and T_CODEX.DOSAGETYPE in (" + strDosAgeType + ") and T_CODEX.TOXICITY in (" + strToxicityType + ") and T_CODEX.LEECHDOMUSE in (" + strUseType + ") and AMOUNT != 0 " +
                                     "group by TRADENAME, SPECS,UNIT,unitprice,LEECHDOMDETAILNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS  " +
                                     "union all " +
                                     "select T_CODEX_DETAIL.TRADENAME leechdomname, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,H_LEAVEHOSLEECHDOM_RECORD.unitprice,  " +
                                     "sum(amount) amount,sum(money) money,T_CODEX_DETAIL.LEECHDOMDETAILNO LEECHDOMNO,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.BUYPRICE,T_CODEX.LEECHDOMCLASS " +
                                     "From H_LEAVEHOSLEECHDOM_RECORD,T_CODEX_DETAIL,T_CODEX  " +
                                     "where H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO  AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                                     "and operatedate between :STARTDATE and :ENDDATE  and T_CODEX.LEECHDOMCLASS in (" + strLeechClass + ") and T_CODEX.DOSAGETYPE in (" + strDosAgeType + ") and T_CODEX.TOXICITY in (" + strToxicityType + ") and T_CODEX.LEECHDOMUSE in (" + strUseType + ") and AMOUNT != 0 " +
                                     "group by TRADENAME, SPECS,UNIT,unitprice,LEECHDOMDETAILNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS order by money desc ) a  " +
                                     "group by leechdomname, SPECS,UNIT,unitprice,LEECHDOMNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS " +
                                     "order by money desc ) a order by ROWNUM ";
                        }
                    }
                    else if( system == "全部" )
                    {
                        if( type == "数量" )
                        {
                            // All three sources are unioned, then regrouped per drug. The
                            // prescription lines sum TOTALMONEY and the two record tables sum
                            // their money column. For example, 4 outpatient, 10 inpatient and 5
                            // discharge units of one drug rank as 19.
                            strSQL = "SELECT ROW_NUMBER()OVER() ROWNUM, A.LEECHDOMNAME, A.SPECS,A.UNIT,A.UNITPRICE,SUM(A.AMOUNT) AMOUNT,SUM(A.MONEY) MONEY,A.LEECHDOMNO,A.PRODUCTAREA,A.BUYPRICE,A.LEECHDOMCLASS " +
                                    " FROM (SELECT T_CODEX_DETAIL.TRADENAME LEECHDOMNAME, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,D_ECIPE_MEDICINE.UNITPRICE,SUM(AMOUNT) AMOUNT,SUM(TOTALMONEY) MONEY, " +
                                    " T_CODEX_DETAIL.LEECHDOMDETAILNO LEECHDOMNO,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.BUYPRICE,T_CODEX.LEECHDOMCLASS " +
                                    " FROM D_ECIPE_MEDICINE,T_CODEX_DETAIL,T_CODEX " +
                                    " WHERE D_ECIPE_MEDICINE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                                    " AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                                    " AND OPERATEDATE BETWEEN :STARTDATE AND :ENDDATE  and T_CODEX.LEECHDOMCLASS in (" + strLeechClass + ") and T_CODEX.DOSAGETYPE in (" + strDosAgeType + ") and T_CODEX.TOXICITY in (" + strToxicityType + ") and T_CODEX.LEECHDOMUSE in (" + strUseType + ") and AMOUNT != 0" +
                                    " GROUP BY TRADENAME, SPECS,UNIT,UNITPRICE,LEECHDOMDETAILNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS " +
                                    " union all " +
                                    " select T_CODEX_DETAIL.TRADENAME leechdomname, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,H_INHOSLEECHDOM_RECORD.unitprice, " +
                                    " sum(amount) amount,sum(money) money,T_CODEX_DETAIL.LEECHDOMDETAILNO LEECHDOMNO,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.BUYPRICE,T_CODEX.LEECHDOMCLASS " +
                                    " From H_INHOSLEECHDOM_RECORD,T_CODEX_DETAIL,T_CODEX " +
                                    " where H_INHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                                    " AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                                    " and operatedate between :STARTDATE and :ENDDATE  and T_CODEX.LEECHDOMCLASS in (" + strLeechClass + ") and T_CODEX.DOSAGETYPE in (" + strDosAgeType + ") and T_CODEX.TOXICITY in (" + strToxicityType + ") and T_CODEX.LEECHDOMUSE in (" + strUseType + ") and AMOUNT != 0" +
                                    " group by TRADENAME, SPECS,UNIT,unitprice,LEECHDOMDETAILNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS " +
                                    " union all " +
                                    " select T_CODEX_DETAIL.TRADENAME leechdomname, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,H_LEAVEHOSLEECHDOM_RECORD.unitprice, " +
                                    " sum(amount) amount,sum(money) money,T_CODEX_DETAIL.LEECHDOMDETAILNO LEECHDOMNO,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.BUYPRICE,T_CODEX.LEECHDOMCLASS " +
                                    " From H_LEAVEHOSLEECHDOM_RECORD,T_CODEX_DETAIL,T_CODEX " +
                                    " where H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                                    " AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                                    " and operatedate between :STARTDATE and :ENDDATE  and T_CODEX.LEECHDOMCLASS in (" + strLeechClass + ") and T_CODEX.DOSAGETYPE in (" + strDosAgeType + ") and T_CODEX.TOXICITY in (" + strToxicityType + ") and T_CODEX.LEECHDOMUSE in (" + strUseType + ") and AMOUNT != 0" +
                                    " group by TRADENAME, SPECS,UNIT,unitprice,LEECHDOMDETAILNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS ORDER BY AMOUNT ) A group by LEECHDOMNAME, SPECS,UNIT,unitprice,LEECHDOMNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS " +
                                    " ORDER BY AMOUNT DESC ";
                        }
                        else
                        {
                            // In this money branch the two record-table parts have no AMOUNT != 0
                            // test, while the prescription part keeps it. Record rows with zero
                            // quantity therefore still add their money to a drug's total.
                            strSQL = "SELECT ROW_NUMBER()OVER() ROWNUM, A.LEECHDOMNAME, A.SPECS,A.UNIT,A.UNITPRICE,SUM(A.AMOUNT) AMOUNT,SUM(A.MONEY) MONEY,A.LEECHDOMNO,A.PRODUCTAREA,A.BUYPRICE,A.LEECHDOMCLASS " +
                                    " FROM (SELECT T_CODEX_DETAIL.TRADENAME LEECHDOMNAME, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,D_ECIPE_MEDICINE.UNITPRICE,SUM(AMOUNT) AMOUNT,SUM(TOTALMONEY) MONEY, " +
                                    " T_CODEX_DETAIL.LEECHDOMDETAILNO LEECHDOMNO,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.BUYPRICE,T_CODEX.LEECHDOMCLASS " +
                                    " FROM D_ECIPE_MEDICINE,T_CODEX_DETAIL,T_CODEX " +
                                    " WHERE D_ECIPE_MEDICINE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                                    " AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                                    " AND OPERATEDATE BETWEEN :STARTDATE AND :ENDDATE  and T_CODEX.LEECHDOMCLASS in (" + strLeechClass + ") and T_CODEX.DOSAGETYPE in (" + strDosAgeType + ") and T_CODEX.TOXICITY in (" + strToxicityType + ") and T_CODEX.LEECHDOMUSE in (" + strUseType + ") and AMOUNT != 0" +
                                    " GROUP BY TRADENAME, SPECS,UNIT,UNITPRICE,LEECHDOMDETAILNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS " +
                                    " union all " +
                                    " select T_CODEX_DETAIL.TRADENAME leechdomname, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,H_INHOSLEECHDOM_RECORD.unitprice, " +
                                    " sum(amount) amount,sum(money) money,T_CODEX_DETAIL.LEECHDOMDETAILNO LEECHDOMNO,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.BUYPRICE,T_CODEX.LEECHDOMCLASS " +
                                    " From H_INHOSLEECHDOM_RECORD,T_CODEX_DETAIL,T_CODEX " +
                                    " where H_INHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                                    " AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                                    " and operatedate between :STARTDATE and :ENDDATE  and T_CODEX.LEECHDOMCLASS in (" + strLeechClass + ") and T_CODEX.DOSAGETYPE in (" + strDosAgeType + ") and T_CODEX.TOXICITY in (" + strToxicityType + ") and T_CODEX.LEECHDOMUSE in (" + strUseType + ")" +
                                    " group by TRADENAME, SPECS,UNIT,unitprice,LEECHDOMDETAILNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS " +
                                    " union all " +
                                    " select T_CODEX_DETAIL.TRADENAME leechdomname, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,H_LEAVEHOSLEECHDOM_RECORD.unitprice, " +
                                    " sum(amount) amount,sum(money) money,T_CODEX_DETAIL.LEECHDOMDETAILNO LEECHDOMNO,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.BUYPRICE,T_CODEX.LEECHDOMCLASS " +
                                    " From H_LEAVEHOSLEECHDOM_RECORD,T_CODEX_DETAIL,T_CODEX " +
                                    " where H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                                    " AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                                    " and operatedate between :STARTDATE and :ENDDATE  and T_CODEX.LEECHDOMCLASS in (" + strLeechClass + ") and T_CODEX.DOSAGETYPE in (" + strDosAgeType + ") and T_CODEX.TOXICITY in (" + strToxicityType + ") and T_CODEX.LEECHDOMUSE in (" + strUseType + ")" +
                                    " group by TRADENAME, SPECS,UNIT,unitprice,LEECHDOMDETAILNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS ORDER BY MONEY ) A group by LEECHDOMNAME, SPECS,UNIT,unitprice,LEECHDOMNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS " +
                                    " ORDER BY MONEY DESC ";
                        }
                    }
                }
                else
                {
                    // These queries also group by doctor: DOCTORID for prescription lines, and
                    // BILLOFDOCTORID renamed DOCTORID for the two record tables. A drug given by
                    // two doctors therefore appears twice, each row with its own totals and rank.
                    if( system == "门诊" )
                    {
                        if( type == "数量" )
                        {
                            // The outpatient doctor query adds DOCTORID to the inner select and
                            // the grouping. Everything else matches the outpatient branch without
                            // a doctor.
                            strSQL = "SELECT ROW_NUMBER()OVER() ROWNUM,A.* FROM " +
                                        "(SELECT T_CODEX_DETAIL.TRADENAME LEECHDOMNAME, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.BUYPRICE,D_ECIPE_MEDICINE.UNITPRICE,SUM(AMOUNT) AMOUNT,SUM(TOTALMONEY) MONEY," +
                                        "T_CODEX.LEECHDOMCLASS,D_ECIPE_MEDICINE.DOCTORID FROM " +
                                        "D_ECIPE_MEDICINE,T_CODEX_DETAIL,T_CODEX WHERE D_ECIPE_MEDICINE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                                        "AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO AND OPERATEDATE BETWEEN :STARTDATE AND :ENDDATE  and T_CODEX.LEECHDOMCLASS in (" + strLeechClass + ") and T_CODEX.DOSAGETYPE in (" + strDosAgeType + ") and T_CODEX.TOXICITY in (" + strToxicityType + ") and T_CODEX.LEECHDOMUSE in (" + strUseType + ") and AMOUNT != 0 GROUP BY D_ECIPE_MEDICINE.DOCTORID,TRADENAME, SPECS,UNIT,UNITPRICE,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS ORDER BY AMOUNT DESC) A ";
                        }
                        else
                        {
                            strSQL = "SELECT ROW_NUMBER()OVER() ROWNUM,A.* FROM " +
                                        "(SELECT T_CODEX_DETAIL.TRADENAME LEECHDOMNAME, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.BUYPRICE,D_ECIPE_MEDICINE.UNITPRICE,SUM(AMOUNT) AMOUNT,SUM(TOTALMONEY) MONEY," +
                                        "T_CODEX.LEECHDOMCLASS,D_ECIPE_MEDICINE.DOCTORID FROM " +
                                        "D_ECIPE_MEDICINE,T_CODEX_DETAIL,T_CODEX WHERE D_ECIPE_MEDICINE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                                        "AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO AND OPERATEDATE BETWEEN :STARTDATE AND :ENDDATE  and T_CODEX.LEECHDOMCLASS in (" + strLeechClass + ") and T_CODEX.DOSAGETYPE in (" + strDosAgeType + ") and T_CODEX.TOXICITY in (" + strToxicityType + ") and T_CODEX.LEECHDOMUSE in (" + strUseType + ") and AMOUNT != 0 GROUP BY D_ECIPE_MEDICINE.DOCTORID,TRADENAME, SPECS,UNIT,UNITPRICE,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS ORDER BY MONEY DESC) A ";
                        }
                    }
                    else if( system == "住院" )
                    {
                        if( type == "数量" )
                        {
                            // DOCTORID is kept through the regroup. Inpatient and discharge
                            // records of one drug therefore merge only when they share the same
                            // billing doctor.
                            strSQL = "select * from (select row_number()over() ROWNUM,leechdomname,A.LEECHDOMNO, SPECS,UNIT,unitprice,sum(amount) amount,sum(money) money,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS,DOCTORID from " +
                                     "(select T_CODEX_DETAIL.TRADENAME leechdomname, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,H_INHOSLEECHDOM_RECORD.unitprice, " +
                                     "sum(amount) amount,sum(money) money,T_CODEX_DETAIL.LEECHDOMDETAILNO LEECHDOMNO,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.BUYPRICE,T_CODEX.LEECHDOMCLASS,H_INHOSLEECHDOM_RECORD.BILLOFDOCTORID DOCTORID From H_INHOSLEECHDOM_RECORD,T_CODEX_DETAIL,T_CODEX  " +
                                     "where H_INHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO  AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                                     "and operatedate between :STARTDATE and :ENDDATE  and T_CODEX.LEECHDOMCLASS in (" + strLeechClass + ") and T_CODEX.DOSAGETYPE in (" + strDosAgeType + ") and T_CODEX.TOXICITY in (" + strToxicityType + ") and T_CODEX.LEECHDOMUSE in (" + strUseType + ") and AMOUNT != 0 " +
                                     "group by H_INHOSLEECHDOM_RECORD.BILLOFDOCTORID,TRADENAME, SPECS,UNIT,unitprice,LEECHDOMDETAILNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS  " +
                                     "union all " +
                                     "select T_CODEX_DETAIL.TRADENAME leechdomname, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,H_LEAVEHOSLEECHDOM_RECORD.unitprice,  " +
                                     "sum(amount) amount,sum(money) money,T_CODEX_DETAIL.LEECHDOMDETAILNO LEECHDOMNO,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.BUYPRICE,T_CODEX.LEECHDOMCLASS,H_LEAVEHOSLEECHDOM_RECORD.BILLOFDOCTORID DOCTORID " +
                                     "From H_LEAVEHOSLEECHDOM_RECORD,T_CODEX_DETAIL,T_CODEX  " +
                                     "where H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO  AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                                     "and operatedate between :STARTDATE and :ENDDATE  and T_CODEX.LEECHDOMCLASS in (" + strLeechClass + ") and T_CODEX.DOSAGETYPE in (" + strDosAgeType + ") and T_CODEX.TOXICITY in (" + strToxicityType + ") and T_CODEX.LEECHDOMUSE in (" + strUseType + ") and AMOUNT != 0 " +
                                     "group by H_LEAVEHOSLEECHDOM_RECORD.BILLOFDOCTORID,TRADENAME, SPECS,UNIT,unitprice,LEECHDOMDETAILNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS order by amount ) a  " +
                                     "group by DOCTORID,leechdomname, SPECS,UNIT,unitprice,LEECHDOMNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS " +
                                     "order by amount desc ) a order by ROWNUM ";
                        }
                        else
                        {
                            strSQL = "select * from (select row_number()over() ROWNUM,leechdomname,A.LEECHDOMNO, SPECS,UNIT,unitprice,sum(amount) amount,sum(money) money,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS,DOCTORID from " +
                                     "(select T_CODEX_DETAIL.TRADENAME leechdomname, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,H_INHOSLEECHDOM_RECORD.unitprice, " +
                                     "sum(amount) amount,sum(money) money,T_CODEX_DETAIL.LEECHDOMDETAILNO LEECHDOMNO,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.BUYPRICE,T_CODEX.LEECHDOMCLASS,H_INHOSLEECHDOM_RECORD.BILLOFDOCTORID DOCTORID From H_INHOSLEECHDOM_RECORD,T_CODEX_DETAIL,T_CODEX  " +
                                     "where H_INHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO  AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                                     "and operatedate between :STARTDATE and :ENDDATE  and T_CODEX.LEECHDOMCLASS in (" + strLeechClass + ") and T_CODEX.DOSAGETYPE in (" + strDosAgeType + ") and T_CODEX.TOXICITY in (" + strToxicityType + ") and T_CODEX.LEECHDOMUSE in (" + strUseType + ") and AMOUNT != 0 " +
                                     "group by H_INHOSLEECHDOM_RECORD.BILLOFDOCTORID,TRADENAME, SPECS,UNIT,unitprice,LEECHDOMDETAILNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS  " +
                                     "union all " +
                                     "select T_CODEX_DETAIL.TRADENAME leechdomname, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,H_LEAVEHOSLEECHDOM_RECORD.unitprice,  " +
                                     "sum(amount) amount,sum(money) money,T_CODEX_DETAIL.LEECHDOMDETAILNO LEECHDOMNO,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.BUYPRICE,T_CODEX.LEECHDOMCLASS,H_LEAVEHOSLEECHDOM_RECORD.BILLOFDOCTORID DOCTORID " +
                                     "From H_LEAVEHOSLEECHDOM_RECORD,T_CODEX_DETAIL,T_CODEX  " +
                                     "where H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO  AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                                     "and operatedate between :STARTDATE and :ENDDATE  and T_CODEX.LEECHDOMCLASS in (" + strLeechClass + ") and T_CODEX.DOSAGETYPE in (" + strDosAgeType + ") and T_CODEX.TOXICITY in (" + strToxicityType + ") and T_CODEX.LEECHDOMUSE in (" + strUseType + ") and AMOUNT != 0 " +
                                     "group by H_LEAVEHOSLEECHDOM_RECORD.BILLOFDOCTORID,TRADENAME, SPECS,UNIT,unitprice,LEECHDOMDETAILNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS order by money ) a  " +
                                     "group by DOCTORID,leechdomname, SPECS,UNIT,unitprice,LEECHDOMNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS " +
                                     "order by money desc ) a order by ROWNUM ";
                        }
                    }
                    else if( system == "全部" )
                    {
                        if( type == "数量" )
                        {
                            // The doctor is part of the final grouping, so the three sources merge
                            // per drug and per doctor. This branch lists UNIT before SPECS in its
                            // outer select, the reverse of the money branch.
                            strSQL = "SELECT ROW_NUMBER()OVER() ROWNUM, A.LEECHDOMNAME,A.UNIT, A.SPECS,A.UNITPRICE,SUM(A.AMOUNT) AMOUNT,SUM(A.MONEY) MONEY,A.LEECHDOMNO,A.PRODUCTAREA,A.BUYPRICE,A.LEECHDOMCLASS,DOCTORID " +
                                    " FROM (SELECT T_CODEX_DETAIL.TRADENAME LEECHDOMNAME, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,D_ECIPE_MEDICINE.UNITPRICE,SUM(AMOUNT) AMOUNT,SUM(TOTALMONEY) MONEY, " +
                                    " T_CODEX_DETAIL.LEECHDOMDETAILNO LEECHDOMNO,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.BUYPRICE,T_CODEX.LEECHDOMCLASS,D_ECIPE_MEDICINE.DOCTORID " +
                                    " FROM D_ECIPE_MEDICINE,T_CODEX_DETAIL,T_CODEX " +
                                    " WHERE D_ECIPE_MEDICINE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                                    " AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                                    " AND OPERATEDATE BETWEEN :STARTDATE AND :ENDDATE  and T_CODEX.LEECHDOMCLASS in (" + strLeechClass + ") and T_CODEX.DOSAGETYPE in (" + strDosAgeType + ") and T_CODEX.TOXICITY in (" + strToxicityType + ") and T_CODEX.LEECHDOMUSE in (" + strUseType + ") and AMOUNT != 0 " +
                                    " GROUP BY D_ECIPE_MEDICINE.DOCTORID,TRADENAME, SPECS,UNIT,UNITPRICE,LEECHDOMDETAILNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS " +
                                    " union all " +
                                    " select T_CODEX_DETAIL.TRADENAME leechdomname, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,H_INHOSLEECHDOM_RECORD.unitprice, " +
                                    " sum(amount) amount,sum(money) money,T_CODEX_DETAIL.LEECHDOMDETAILNO LEECHDOMNO,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.BUYPRICE,T_CODEX.LEECHDOMCLASS,H_INHOSLEECHDOM_RECORD.BILLOFDOCTORID DOCTORID " +
                                    " From H_INHOSLEECHDOM_RECORD,T_CODEX_DETAIL,T_CODEX " +
                                    " where H_INHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                                    " AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                                    " and operatedate between :STARTDATE and :ENDDATE  and T_CODEX.LEECHDOMCLASS in (" + strLeechClass + ") and T_CODEX.DOSAGETYPE in (" + strDosAgeType + ") and T_CODEX.TOXICITY in (" + strToxicityType + ") and T_CODEX.LEECHDOMUSE in (" + strUseType + ") and AMOUNT != 0 " +
                                    " group by H_INHOSLEECHDOM_RECORD.BILLOFDOCTORID,TRADENAME, SPECS,UNIT,unitprice,LEECHDOMDETAILNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS " +
                                    " union all " +
                                    " select T_CODEX_DETAIL.TRADENAME leechdomname, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,H_LEAVEHOSLEECHDOM_RECORD.unitprice, " +
                                    " sum(amount) amount,sum(money) money,T_CODEX_DETAIL.LEECHDOMDETAILNO LEECHDOMNO,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.BUYPRICE,T_CODEX.LEECHDOMCLASS,H_LEAVEHOSLEECHDOM_RECORD.BILLOFDOCTORID DOCTORID " +
                                    " From H_LEAVEHOSLEECHDOM_RECORD,T_CODEX_DETAIL,T_CODEX " +
                                    " where H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                                    " AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                                    " and operatedate between :STARTDATE and :ENDDATE  and T_CODEX.LEECHDOMCLASS in (" + strLeechClass + ") and T_CODEX.DOSAGETYPE in (" + strDosAgeType + ") and T_CODEX.TOXICITY in (" + strToxicityType + ") and T_CODEX.LEECHDOMUSE in (" + strUseType + ") and AMOUNT != 0 " +
                                    " group by H_LEAVEHOSLEECHDOM_RECORD.BILLOFDOCTORID,TRADENAME, SPECS,UNIT,unitprice,LEECHDOMDETAILNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS ORDER BY AMOUNT ) A group by DOCTORID,LEECHDOMNAME, SPECS,UNIT,unitprice,LEECHDOMNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS " +
                                    " ORDER BY AMOUNT DESC ";
                        }
                        else
                        {
                            // As in the money branch without a doctor, the two record-table parts
                            // here lack the AMOUNT != 0 test that the prescription part has.
                            strSQL = "SELECT ROW_NUMBER()OVER() ROWNUM, A.LEECHDOMNAME, A.SPECS,A.UNIT,A.UNITPRICE,SUM(A.AMOUNT) AMOUNT,SUM(A.MONEY) MONEY,A.LEECHDOMNO,A.PRODUCTAREA,A.BUYPRICE,A.LEECHDOMCLASS,DOCTORID " +
                                    " FROM (SELECT T_CODEX_DETAIL.TRADENAME LEECHDOMNAME, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,D_ECIPE_MEDICINE.UNITPRICE,SUM(AMOUNT) AMOUNT,SUM(TOTALMONEY) MONEY, " +
                                    " T_CODEX_DETAIL.LEECHDOMDETAILNO LEECHDOMNO,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.BUYPRICE,T_CODEX.LEECHDOMCLASS,D_ECIPE_MEDICINE.DOCTORID " +
                                    " FROM D_ECIPE_MEDICINE,T_CODEX_DETAIL,T_CODEX " +
                                    " WHERE D_ECIPE_MEDICINE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                                    " AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                                    " AND OPERATEDATE BETWEEN :STARTDATE AND :ENDDATE  and T_CODEX.LEECHDOMCLASS in (" + strLeechClass + ") and T_CODEX.DOSAGETYPE in (" + strDosAgeType + ") and T_CODEX.TOXICITY in (" + strToxicityType + ") and T_CODEX.LEECHDOMUSE in (" + strUseType + ") and AMOUNT != 0 " +
                                    " GROUP BY D_ECIPE_MEDICINE.DOCTORID,TRADENAME, SPECS,UNIT,UNITPRICE,LEECHDOMDETAILNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS " +
                                    " union all " +
                                    " select T_CODEX_DETAIL.TRADENAME leechdomname, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,H_INHOSLEECHDOM_RECORD.unitprice, " +
                                    " sum(amount) amount,sum(money) money,T_CODEX_DETAIL.LEECHDOMDETAILNO LEECHDOMNO,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.BUYPRICE,T_CODEX.LEECHDOMCLASS,H_INHOSLEECHDOM_RECORD.BILLOFDOCTORID DOCTORID " +
                                    " From H_INHOSLEECHDOM_RECORD,T_CODEX_DETAIL,T_CODEX " +
                                    " where H_INHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                                    " AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                                    " and operatedate between :STARTDATE and :ENDDATE  and T_CODEX.LEECHDOMCLASS in (" + strLeechClass + ") and T_CODEX.DOSAGETYPE in (" + strDosAgeType + ") and T_CODEX.TOXICITY in (" + strToxicityType + ") and T_CODEX.LEECHDOMUSE in (" + strUseType + ") " +
                                    " group by H_INHOSLEECHDOM_RECORD.BILLOFDOCTORID,TRADENAME, SPECS,UNIT,unitprice,LEECHDOMDETAILNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS " +
                                    " union all " +
                                    " select T_CODEX_DETAIL.TRADENAME leechdomname, T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,H_LEAVEHOSLEECHDOM_RECORD.unitprice, " +
                                    " sum(amount) amount,sum(money) money,T_CODEX_DETAIL.LEECHDOMDETAILNO LEECHDOMNO,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.BUYPRICE,T_CODEX.LEECHDOMCLASS,H_LEAVEHOSLEECHDOM_RECORD.BILLOFDOCTORID DOCTORID " +
                                    " From H_LEAVEHOSLEECHDOM_RECORD,T_CODEX_DETAIL,T_CODEX " +
                                    " where H_LEAVEHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                                    " AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO " +
                                    " and operatedate between :STARTDATE and :ENDDATE  and T_CODEX.LEECHDOMCLASS in (" + strLeechClass + ") and T_CODEX.DOSAGETYPE in (" + strDosAgeType + ") and T_CODEX.TOXICITY in (" + strToxicityType + ") and T_CODEX.LEECHDOMUSE in (" + strUseType + ") " +
                                    " group by H_LEAVEHOSLEECHDOM_RECORD.BILLOFDOCTORID,TRADENAME, SPECS,UNIT,unitprice,LEECHDOMDETAILNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS ORDER BY money ) A group by DOCTORID,LEECHDOMNAME, SPECS,UNIT,unitprice,LEECHDOMNO,PRODUCTAREA,BUYPRICE,LEECHDOMCLASS " +
                                    " ORDER BY money DESC ";
                        }
                    }
                }
                // A count of zero or less means no row limit. A positive count appends FETCH FIRST
                // after the final ORDER BY, so the limit applies to the ranked result.
                if( count > 0 )
                {
                    // The appended clause has no leading space. Every SQL text above ends in a
                    // space, which keeps it apart from the last word of the query.
                    strSQL += "FETCH FIRST " + Convert.ToString( count ) + " ROWS ONLY ";
                }
                // The date parameters are added after the IN-list parameters that BuildInList
                // already put in pcol. Names, not order, identify them in the SQL.
                pcol.Add( ":STARTDATE", StartDate );
                pcol.Add( ":ENDDATE", EndDate );
                // The result fills an unnamed table. Rows from the doctor branches also carry a
                // DOCTORID column, but no doctor name.
                data.ExecuteDataset( strSQL, pcol, ds );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 将逗号分隔的值列表转换为参数占位符列表
        /// </summary>
        private static string BuildInList( string list, string prefix, QueryParameterCollection paramCol )
        {
            // BuildInList turns a comma or whitespace separated list into numbered bind
            // parameters, adds each value to paramCol, and returns the placeholder names to splice
            // into an IN clause. Null is treated as an empty list, and an empty list returns an
            // empty string with no parameters added.
            string text = list == null ? string.Empty : list;
            // names collects the placeholder names that are returned. index counts the values
            // found so far and also numbers each new name.
            StringBuilder names = new StringBuilder();
            int index = 0;
            int i = 0;
            // The loop makes one pass over the text with i as the cursor. Every branch below
            // leaves i just past what it consumed, so no character is read twice.
            while( i < text.Length )
            {
                char c = text[i];
                // Separators may repeat or mix. " 1 ,, 2 " yields two values, 1 and 2, because
                // each comma and space is skipped on its own and no empty value is ever created.
                if( char.IsWhiteSpace( c ) || c == ',' )
                {
                    i++;
                    continue;
                }
                // value is an object, so quoted items bind as strings and unquoted items bind as
                // decimals in the same collection.
                object value;
                // A value that starts with a single quote is read as a text literal up to the next
                // lone quote. Two quotes in a row inside it stand for one literal quote.
                if( c == '\'' )
                {
                    StringBuilder sb = new StringBuilder();
                    // This skips the opening quote before the literal's characters are collected.
                    i++;
                    while( true )
                    {
                        // If the text ends before the closing quote, an ArgumentException names
                        // the prefix, so the caller can tell which filter list was bad.
                        if( i >= text.Length )
                            throw new ArgumentException( "Invalid value list: " + prefix );
                        if( text[i] == '\'' )
                        {
                            // For example, 'O''Brien' yields the value O'Brien. The doubled quote
                            // is consumed as a pair, and scanning continues after it.
                            if( i + 1 < text.Length && text[i + 1] == '\'' )
                            {
                                sb.Append( '\'' );
                                i += 2;
                                continue;
                            }
                            i++;
                            // A lone quote closes the literal, and the cursor moves past it.
                            // Whatever follows, such as a comma, is left to the outer loop.
                            break;
                        }
                        // Commas and spaces inside quotes are kept, so 'a, b' is one value that
                        // holds a comma and a space.
                        sb.Append( text[i] );
                        i++;
                    }
                    value = sb.ToString();
                }
                else
                {
                    // An unquoted value runs until the next comma or whitespace and is parsed with
                    // the invariant culture. For example, "3.5" becomes 3.5m on any machine
                    // locale. Anything that is not a number throws a FormatException.
                    int start = i;
                    // A quote inside an unquoted run, as in 12'3, does not end the run. The whole
                    // run reaches decimal.Parse and fails there.
                    while( i < text.Length && text[i] != ',' && !char.IsWhiteSpace( text[i] ) )
                        i++;
                    // A comma always splits first, so "1,000" never reaches this call as one
                    // value. It yields 1 and then 000, which parses as 0. A leading sign and a
                    // decimal point are accepted.
                    value = decimal.Parse( text.Substring( start, i - start ), NumberStyles.Number, CultureInfo.InvariantCulture );
                }
                // Names are the prefix plus a zero-based index. For example, ":LEECHCLASS" with
                // "'A','B'" returns ":LEECHCLASS0,:LEECHCLASS1" and binds A and B to those names.
                string name = prefix + index.ToString( CultureInfo.InvariantCulture );
                // Values are added as they are parsed. If a later value throws, earlier ones are
                // already in paramCol, but the exception still ends the caller's query before it
                // runs.
                paramCol.Add( name, value );
                // A comma goes only between names, never before the first one.
                if( index > 0 )
                    names.Append( "," );
                names.Append( name );
                index++;
            }
            // The returned text holds only generated names and commas, never any of the caller's
            // characters.
            return names.ToString();
        }

        /// <summary>
        /// 通过DetailaccountID查询
        /// </summary>
        /// <param name="DetailaccountID">账号</param>
        /// <returns>数据集</returns>
        public DataSet FindByDetailaccountID( string DetailaccountID )
        {
            string strSQL = "";
            EntityData.His.Clinic.EcipeMedicineData ds = new EntityData.His.Clinic.EcipeMedicineData();
            try
            {
                // The first half lists pending lines of the uncancelled account. The second half
                // returns lines of the account, dispensed or not, whenever the account has an
                // order item in state 1. That join is on the account alone, so each line matches
                // once per such item, and DISTINCT folds those copies into one.
                strSQL = "SELECT A.SENDLEECHDOMMARK,A.STOREROOMID,A.DOSAGE,A.OPERATORID,A.CANCELMARK,A.DETAILACCOUNTID,A.ECIPENUM,T_CODEX_DETAIL.LEECHDOMDETAILNO  LEECHDOMNO,T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,A.DIAGNOSEID, A.AMOUNT,A.AMOUNT  EXISTINGAMOUNT,A.UNITPRICE,A.TOTALMONEY,A.TOTALMONEY  OLDMONEY,A.REGISTEROFFICEID,A.DOCTORID,A.OPERATEDATE,T_CODEX_DETAIL.MEDICARETYPE,B.LEECHDOMCLASS  SUMMARY,A.SERIALNO FROM D_ECIPE_MEDICINE A,T_CODEX B,D_DETAIL_ACCOUNT C,T_CODEX_DETAIL WHERE C.DETAILACCOUNTID=A.DETAILACCOUNTID AND C.DETAILACCOUNTID=:DETAILACCOUNTID AND C.CANCELMARK=0 AND A.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND A.SENDLEECHDOMMARK=0 and T_CODEX_DETAIL.LEECHDOMNO = B.LEECHDOMNO  UNION ALL SELECT DISTINCT * FROM (SELECT A.SENDLEECHDOMMARK,A.STOREROOMID,A.DOSAGE,A.OPERATORID,A.CANCELMARK,A.DETAILACCOUNTID,A.ECIPENUM,T_CODEX_DETAIL.LEECHDOMDETAILNO  LEECHDOMNO,T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,A.DIAGNOSEID, A.AMOUNT  AMOUNT,A.AMOUNT  EXISTINGAMOUNT,A.UNITPRICE,A.TOTALMONEY  TOTALMONEY,A.TOTALMONEY  OLDMONEY,A.REGISTEROFFICEID,A.DOCTORID,A.OPERATEDATE,T_CODEX_DETAIL.MEDICARETYPE,B.LEECHDOMCLASS  SUMMARY,A.SERIALNO FROM D_ECIPE_MEDICINE A,T_CODEX B,D_DETAIL_ACCOUNT C,P_DIAGSENDLEECHDOM D,T_CODEX_DETAIL WHERE C.DETAILACCOUNTID=A.DETAILACCOUNTID AND C.DETAILACCOUNTID=:DETAILACCOUNTID AND A.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND A.DETAILACCOUNTID=D.DETAILACCOUNTID and T_CODEX_DETAIL.LEECHDOMNO = B.LEECHDOMNO AND (D.LEECHDOMSTATE = 1))t ";
                QueryParameterCollection ParamCol = new QueryParameterCollection( 1 );
                // Both halves use the same :DETAILACCOUNTID, which is added once. In both halves
                // EXISTINGAMOUNT and OLDMONEY are simply AMOUNT and TOTALMONEY.
                ParamCol.Add( ":DETAILACCOUNTID", DetailaccountID );
                data.ExecuteDataset( strSQL, ParamCol, ds, "D_ECIPE_MEDICINE" );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 门诊药方信息查询
        /// </summary>
        /// <param name="diagnoseId">门诊号</param>
        /// <param name="pharmacyId">药房Id</param>
        /// <returns>数据集</returns>
        public DataSet FindEcipeInfo( string diagnoseId, string pharmacyId )
        {
            string strSQL = "";
            DataSet ds = new DataSet( );
            QueryParameterCollection ParamCol = new QueryParameterCollection( );
            try
            {
                // This returns one row per patient, doctor, registering office and pharmacy for
                // pending lines of one visit. NUM counts lines, and MONEY is recomputed as AMOUNT
                // times UNITPRICE. For example, lines of 2 at 3.00 and 1 at 4.50 give NUM 2,
                // AMOUNT 3 and MONEY 10.50.
                strSQL = "SELECT T2.PATIENTNAME ,T1.DOCTORID,T5.USERNAME  DOCTOR,T1.REGISTEROFFICEID,T4.OFFICE  REGISTEROFFICE,COUNT(*)  NUM,SUM(T1.AMOUNT)  AMOUNT,SUM(T1.AMOUNT*T1.UNITPRICE)  MONEY " +
                        "FROM D_ECIPE_MEDICINE T1,T_PATIENT_INFO T2,T_OFFICE T4,T_USERS T5 " +
                        "WHERE T1.DIAGNOSEID = T2.DIAGNOSEID AND T1.CANCELMARK = 0 AND T1.SENDLEECHDOMMARK = 0 " +
                        "AND T1.REGISTEROFFICEID = T4.OFFICEID AND T1.DOCTORID = T5.USERID " +
                        "AND T1.DIAGNOSEID = :DIAGNOSEID AND T1.STOREROOMID = :PHARMACYID " +
                        "GROUP BY T2.PATIENTNAME,T1.STOREROOMID,T1.DOCTORID,T5.USERNAME,T1.REGISTEROFFICEID,T4.OFFICE ";
                // STOREROOMID is grouped but not selected. With one pharmacy fixed by this
                // parameter, it adds no extra split to the rows.
                ParamCol.Add( ":DIAGNOSEID", diagnoseId );
                ParamCol.Add( ":PHARMACYID", pharmacyId );

                data.ExecuteDataset( strSQL , ParamCol, ds );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 门诊药方信息查询
        /// </summary>
        /// <param name="diagnoseId">门诊号</param>
        /// <param name="pharmacyId">药房Id</param>
        /// <param name="days">天数</param>
        /// <returns>数据集</returns>
        public DataSet FindEcipeInfo( string diagnoseId, string pharmacyId, int days )
        {
            string strSQL = "";
            DataSet ds = new DataSet();
            // Now is read once, before the try, so the cut-off is fixed when the method starts,
            // not when the query runs.
            DateTime dt = DateTime.Now;
            QueryParameterCollection ParamCol = new QueryParameterCollection( );
            try
            {
                strSQL = "SELECT T2.PATIENTNAME ,T1.DOCTORID,T5.USERNAME  DOCTOR,T1.REGISTEROFFICEID,T4.OFFICE  REGISTEROFFICE,COUNT(*)  NUM,SUM(T1.AMOUNT)  AMOUNT,SUM(T1.AMOUNT*T1.UNITPRICE)  MONEY " +
                        "FROM D_ECIPE_MEDICINE T1,T_PATIENT_INFO T2,T_OFFICE T4,T_USERS T5 " +
                        "WHERE T1.DIAGNOSEID = T2.DIAGNOSEID AND T1.CANCELMARK = 0 AND T1.SENDLEECHDOMMARK = 0 " +
                        "AND T1.REGISTEROFFICEID = T4.OFFICEID AND T1.DOCTORID = T5.USERID " +
                        "AND T1.DIAGNOSEID = :DIAGNOSEID AND T1.STOREROOMID = :PHARMACYID AND T1.OPERATEDATE >= :SENDDATETIME " +
                        "GROUP BY T2.PATIENTNAME,T1.STOREROOMID,T1.DOCTORID,T5.USERNAME,T1.REGISTEROFFICEID,T4.OFFICE ";

                ParamCol.Add( ":DIAGNOSEID", diagnoseId );
                ParamCol.Add( ":PHARMACYID", pharmacyId );
                // days = 7 yields now minus seven days with the time of day kept. A line entered a
                // few minutes before that moment is left out, even though it falls on the
                // cut-off's date.
                ParamCol.Add( ":SENDDATETIME",dt.AddDays(-days) );

                data.ExecuteDataset( strSQL , ParamCol, ds );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 药方药品信息查询
        /// </summary>
        /// <param name="diagnoseId">门诊号</param>
        /// <param name="pharmacyId">药房Id</param>
        /// <returns>数据集</returns>
        public DataSet FindLeechdomInfo( string diagnoseId, string pharmacyId )
        {
            string strSQL = "";
            EntityData.His.Clinic.EcipeMedicineData ds = new EntityData.His.Clinic.EcipeMedicineData( );
            QueryParameterCollection ParamCol = new QueryParameterCollection( );
            try
            {
                // The detail catalogue is matched by LEECHDOMDETAILNO, and the master is matched
                // by the detail's LEECHDOMNO. The trade name comes from the detail row, and the
                // class and alias come from the master. Ordering by account and serial number
                // keeps each prescription's lines together and in sequence.
                strSQL = "SELECT D.STOREROOMID,D.DOSAGE,D.OPERATORID, " +
							"D.CANCELMARK,D.DETAILACCOUNTID,D.ECIPENUM, D.LEECHDOMNO,TC.CURRENCYNAME,TD.TRADENAME  LEECHDOMNAME,TD.SPECS, " +
							"TD.UNIT,TC.LEECHDOMALIAS,D.DIAGNOSEID,D.AMOUNT,D.AMOUNT  EXISTINGAMOUNT,D.UNITPRICE,D.AMOUNT  SHOWAMOUNT, " +
							"D.TOTALMONEY,D.REGISTEROFFICEID, " +
							"D.DOCTORID,D.OPERATEDATE, " +
							"D.SENDLEECHDOMMARK,D.DOCTORID, " +
							"D.MEDICARETYPE, " +
							"T_OFFICE.OFFICE  REGISTEROFFICE, " +
							"T_USERS.USERNAME  DOCTOR,D.TOTALMONEY*0  SELFMONEY, " +
							"D.TOTALMONEY*0  MEDICAREMONEY,D.TOTALMONEY*0  HOSPAYMONEY, " +
							"TC.LEECHDOMCLASS,TD.SPELLNO,TD.ALIASNO, " +
							"TD.EXECTYPE,TD.CHANGERATIO,TD.OUTPATIENTUNIT,D.SERIALNO,TD.PACK " +
							"FROM D_ECIPE_MEDICINE  D,T_OFFICE,T_USERS,T_CODEX  TC,T_CODEX_DETAIL  TD " +
                            "WHERE  D.LEECHDOMNO = TD.LEECHDOMDETAILNO AND D.CANCELMARK=0 AND D.SENDLEECHDOMMARK = 0 " +
                            "AND D.REGISTEROFFICEID = T_OFFICE.OFFICEID AND T_USERS.USERID = D.DOCTORID " +
                            "AND TC.LEECHDOMNO = TD.LEECHDOMNO AND D.DIAGNOSEID = :DIAGNOSEID AND D.STOREROOMID = :PHARMACYID " +
                            "ORDER BY D.DETAILACCOUNTID,D.SERIALNO";

                ParamCol.Add( ":DIAGNOSEID", diagnoseId );
                ParamCol.Add( ":PHARMACYID", pharmacyId );

                data.ExecuteDataset( strSQL, ParamCol, ds, "D_ECIPE_MEDICINE" );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }


        /// <summary>
        /// 药方药品信息查询
        /// </summary>
        /// <param name="detailAccountID">账户ID</param>
        /// <param name="cancelMark">0为未发药，1为已发药</param>
        /// <returns>数据集</returns>
        public DataSet FindLeechdomInfo( string detailAccountID, int cancelMark )
        {
            string strSQL = "";
            EntityData.His.Clinic.EcipeMedicineData ds = new EntityData.His.Clinic.EcipeMedicineData();
            try
            {
                // cancelMark is bound as an int straight to CANCELMARK. Unlike
                // FindEcipeMedicineBy, nothing is parsed and an empty result is returned rather
                // than thrown. Dispensed and pending lines with that mark both come back.
                strSQL = "SELECT * FROM D_ECIPE_MEDICINE WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND CANCELMARK = :CANCELMARK";
                QueryParameterCollection ParamCol = new QueryParameterCollection( 2 );
                ParamCol.Add( ":DETAILACCOUNTID", detailAccountID );
                ParamCol.Add( ":CANCELMARK", cancelMark );

                data.ExecuteDataset( strSQL, ParamCol, ds, "D_ECIPE_MEDICINE" );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 门诊药品汇总信息
        /// </summary>
        /// <param name="PharmacyID">药房ID</param>
        /// <param name="StartTime">开始日期</param>
        /// <param name="EndTime">结束日期</param>
        /// <returns>数据集</returns>
        public DataSet GetInOutPharmacyGather( string PharmacyID, DateTime StartTime, DateTime EndTime )
        {
            try
            {
                string strSQL;
                // The left outer joins keep sales whose drug number has no catalogue row, and
                // those sales are summed under a null class instead of being dropped. The columns
                // after LEECHDOMCLASS carry the aliases written in the SQL, so callers read them
                // by those exact names.
                DataSet myDataSet = new DataSet( );

                QueryParameterCollection ParamCol = new QueryParameterCollection();
                // Clear runs on a collection that was just created, so the query starts with no
                // parameters either way.
                ParamCol.Clear();
                // Retail takes stored money from inpatient and discharge records and TOTALMONEY
                // from prescriptions, summed per drug class for one pharmacy. The purchase and
                // wholesale columns are constant zero. The start bound is inclusive and the end
                // bound exclusive.
                strSQL = "SELECT LEECHDOMCLASS,0  购入价,0  批发价,SUM(NRETAILPRICE)  零售价 FROM ("
                        + "SELECT LEECHDOMNO,STOREROOMID,(money)  NRETAILPRICE,OPERATEDATE "
                        + "FROM H_LEAVEHOSLEECHDOM_RECORD "
                        + "union all "
                        + "SELECT LEECHDOMNO,STOREROOMID,(money)  NRETAILPRICE,OPERATEDATE "
                        + "FROM H_INHOSLEECHDOM_RECORD "
                        + "union all "
                        + "SELECT LEECHDOMNO,STOREROOMID,(TOTALMONEY)  NRETAILPRICE,OPERATEDATE "
                        + "FROM D_ECIPE_MEDICINE "
                        + ")  A  left outer join T_CODEX_DETAIL on A.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "
                        + "left outer join T_CODEX on T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO "
                        + "WHERE  STOREROOMID=:PharmacyID and OPERATEDATE>=:StartTime and OPERATEDATE<:EndTime "
                        + "GROUP by LEECHDOMCLASS";
                // Start and end are bound as given, with the time of day. Passing day 1 at 00:00
                // and day 2 at 00:00 covers exactly day 1, because the end bound is exclusive.
                ParamCol.Add( ":PharmacyID", PharmacyID );
                ParamCol.Add( ":StartTime", StartTime );
                ParamCol.Add( ":EndTime", EndTime );
                // The result lands in a table named INOUTSTOREROOMGATHER, the same name the
                // all-pharmacy overload uses.
                data.ExecuteDataset( strSQL, ParamCol, myDataSet, "INOUTSTOREROOMGATHER" );
                return myDataSet;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message,e);
            }
        }
        /// <summary>
        /// 能看到所有药房中药品的统计信息
        /// </summary>
        /// <param name="StartTime">开始日期</param>
        /// <param name="EndTime">结束日期</param>
        /// <returns>数据集</returns>
        public DataSet GetInOutPharmacyGather( DateTime StartTime, DateTime EndTime )
        {
            try
            {
                string strSQL;
                DataSet myDataSet = new DataSet();

                QueryParameterCollection ParamCol = new QueryParameterCollection();
                ParamCol.Clear();
                // The same totals as above, but counting every office whose type is the pharmacy
                // text instead of one given pharmacy.
                strSQL = "SELECT LEECHDOMCLASS,0  购入价,0  批发价,SUM(NRETAILPRICE)  零售价 "
                        + "FROM T_Office,("
                        + "SELECT LEECHDOMNO,STOREROOMID,(money)   NRETAILPRICE,OPERATEDATE "
                        + "FROM H_LEAVEHOSLEECHDOM_RECORD "
                        + " union all "
                        + "SELECT LEECHDOMNO,STOREROOMID,(money)  NRETAILPRICE,OPERATEDATE "
                        + "FROM H_INHOSLEECHDOM_RECORD "
                        + " union all "
                        + "SELECT LEECHDOMNO,STOREROOMID,(TOTALMONEY)  NRETAILPRICE,OPERATEDATE "
                        + "FROM D_ECIPE_MEDICINE "
                        + " ) "
                        + "A  left outer join T_CODEX_DETAIL on A.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "
                        + "left outer join T_CODEX on T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO "
                        + " WHERE "
                        + "STOREROOMID=T_Office.officeId and T_Office.OfficeType = '药房' and OPERATEDATE>=:StartTime and OPERATEDATE<:EndTime "
                        + " GROUP by LEECHDOMCLASS";
                // The join to T_Office keeps only pharmacy offices, so a sale whose STOREROOMID
                // has no office row is left out. The one-pharmacy overload needs no office row at
                // all.
                ParamCol.Add( ":StartTime", StartTime );
                ParamCol.Add( ":EndTime", EndTime );
                data.ExecuteDataset( strSQL, ParamCol, myDataSet, "INOUTSTOREROOMGATHER" );
                return myDataSet;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 门诊药方信息查询
        /// </summary>
        /// <param name="pharmacyId">药房Id</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>数据集</returns>
        public DataSet FindClinicRecipeAmount( string pharmacyId,string startTime,string endTime )
        {
            string strSQL = "";
            DataSet ds = new DataSet( );
            QueryParameterCollection ParamCol = new QueryParameterCollection( );
            try
            {
                // The inner query makes one row per operator, class and account. The outer COUNT
                // therefore counts accounts, not lines: an account with three lines of one class
                // counts once.
                strSQL = "SELECT T.OPERATORID,TP.OPERATORNAME,T.LEECHDOMCLASS,SUM(JE) MONEY,COUNT(T.DETAILACCOUNTID) AMOUNT "+
                                " FROM ( "+
	                            " SELECT D.OPERATORID,TC.LEECHDOMCLASS,SUM(D.TOTALMONEY) JE ,D.DETAILACCOUNTID "+
	                            " FROM D_ECIPE_MEDICINE D,T_CODEX TC,T_CODEX_DETAIL TD "+
	                            " WHERE D.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO "+
                                "  AND D.OPERATEDATE >= :STARTTIME AND D.OPERATEDATE < :ENDTIME "+
                                " AND D.STOREROOMID = :PHARMACYID AND D.CANCELMARK = 0 GROUP BY D.OPERATORID,TC.LEECHDOMCLASS,D.DETAILACCOUNTID  "+
                                " )T,T_OPERATOR TP WHERE T.OPERATORID = TP.OPERATORID GROUP BY T.OPERATORID,TP.OPERATORNAME,T.LEECHDOMCLASS ORDER BY TP.OPERATORNAME";
                // The two times are strings, bound as text and not converted to DateTime here. As
                // an example of the totals, an operator with two accounts of one class totalling
                // 30 and 20 gets MONEY 50 and AMOUNT 2.
                ParamCol.Add( ":PHARMACYID", pharmacyId );
                ParamCol.Add( ":STARTTIME", startTime );
                ParamCol.Add( ":ENDTIME", endTime );
                data.ExecuteDataset( strSQL, ParamCol, ds );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 门诊药方信息查询
        /// </summary>
        /// <param name="diagnoseId">门诊号</param>
        /// <param name="pharmacyId">药房Id</param>
        /// <returns>数据集</returns>
        public DataSet FindPharmacyEcipeInfo( string diagnoseId, string pharmacyId )
        {
            string strSQL = "";
            DataSet ds = new DataSet( );
            QueryParameterCollection ParamCol = new QueryParameterCollection( );
            try
            {
                // Unlike FindSendList, MONEY here sums the stored TOTALMONEY instead of AMOUNT
                // times UNITPRICE, so the rounding that insertEntity applies shows through. Rows
                // are limited to one visit and one pharmacy and grouped per account and operate
                // date.
                strSQL = "SELECT T1.OPERATEDATE,T1.DETAILACCOUNTID,T2.PATIENTNAME ,T1.DOCTORID,T5.USERNAME  DOCTOR, T1.REGISTEROFFICEID ,T4.OFFICE  REGISTEROFFICE,T1.STOREROOMID,TP.CODENO, T3.OFFICE  STOREROOM,COUNT(*)  NUM,SUM(T1.AMOUNT)  AMOUNT,SUM(t1.totalMoney)  MONEY FROM D_ECIPE_MEDICINE T1,T_PATIENT_INFO T2 ,T_OFFICE T3,T_OFFICE T4,T_USERS T5,T_OPERATOR  TP WHERE T1.DIAGNOSEID = T2.DIAGNOSEID AND T1.CANCELMARK = 0 AND T1.SENDLEECHDOMMARK = 0 AND T1.STOREROOMID = T3.OFFICEID AND T1.REGISTEROFFICEID = T4.OFFICEID AND T1.DOCTORID = T5.USERID  AND T1.OPERATORID = TP.OPERATORID AND T1.STOREROOMID = :PHARMACYID and T1.DIAGNOSEID = :DIAGNOSEID GROUP BY T1.DETAILACCOUNTID,T2.PATIENTNAME,T1.STOREROOMID ,T1.DOCTORID,T5.USERNAME,  T1.REGISTEROFFICEID,T4.OFFICE,T3.OFFICE,TP.CODENO,T1.OPERATEDATE ORDER BY T1.DETAILACCOUNTID DESC ";
                ParamCol.Add( ":DIAGNOSEID", diagnoseId );
                ParamCol.Add( ":PHARMACYID", pharmacyId );
                data.ExecuteDataset( strSQL, ParamCol, ds );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 修改药方发药状态
        /// </summary>
        /// <param name="detailId">账户ID</param>
        public void UpdateEcipeInfo( string detailId )
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct( );
                QueryParameterCollection ParamCol = new QueryParameterCollection( );

                // This sets the remaining amount to zero on every line of the account, whatever
                // its state. Zero affected rows is treated as failure.
                string strSQL = "UPDATE D_ECIPE_MEDICINE SET EXISTINGAMOUNT = 0 WHERE DETAILACCOUNTID = :DETAILACCOUNTID";
                ParamCol.Add( ":DETAILACCOUNTID", detailId );

                // One statement covers the whole account, so any positive count passes, whether it
                // touched one line or all of them.
                int ret = data.ExecuteNonQuery( strSQL, ParamCol );
                if( ret == 0 )
                {
                    throw new LogonException( "数据更新失败!" );
                }
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }

        }

        /// <summary>
        /// 根据账户ID查询药方信息
        /// </summary>
        /// <param name="detailAccountID">账户ID</param>
        /// <returns>数据集</returns>
        public DataSet FindAll( string detailAccountID )
        {
            string strSQL = "";
            EntityData.His.Clinic.EcipeMedicineData ds = new EntityData.His.Clinic.EcipeMedicineData( );
            try
            {
                // There is no filter beyond the account, so cancelled, dispensed and pending lines
                // all come back, in no set order.
                strSQL = "SELECT * FROM D_ECIPE_MEDICINE WHERE DETAILACCOUNTID=:DETAILACCOUNTID";
                QueryParameterCollection ParamCol = new QueryParameterCollection( 1 );
                ParamCol.Add( ":DETAILACCOUNTID", detailAccountID );

                data.ExecuteDataset( strSQL, ParamCol, ds, "D_ECIPE_MEDICINE" );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 通过账单号查询未发药品
        /// </summary>
        /// <param name="KeyValue">账单号</param>
        /// <returns>数据集</returns>
        public EntityData.His.Clinic.EcipeMedicineData FindNoSendByInvoiceID( string KeyValue )
        {
            string strSQL = "";
            EntityData.His.Clinic.EcipeMedicineData ds = new EntityData.His.Clinic.EcipeMedicineData( );
            try
            {
                // Dispensed lines are included only when a matching order item on the same
                // account, drug and serial number has state 1.
                strSQL = "SELECT A.AMOUNT  EXISTINGAMOUNT, A.SENDLEECHDOMMARK,A.STOREROOMID,A.DOSAGE,A.OPERATORID,A.CANCELMARK,A.DETAILACCOUNTID,A.ECIPENUM,T_CODEX_DETAIL.LEECHDOMDETAILNO  LEECHDOMNO,T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PACK,A.DIAGNOSEID, A.AMOUNT,A.AMOUNT / T_CODEX_DETAIL.CHANGERATIO  PACKAMOUNT,A.UNITPRICE,A.TOTALMONEY,A.TOTALMONEY  OLDMONEY,A.REGISTEROFFICEID,A.DOCTORID,A.OPERATEDATE,T_CODEX_DETAIL.MEDICARETYPE,B.LEECHDOMCLASS  SUMMARY,A.SERIALNO,OUTPATIENTUNIT,CHANGERATIO FROM D_ECIPE_MEDICINE A,T_CODEX B,D_DETAIL_ACCOUNT C,T_CODEX_DETAIL WHERE C.DETAILACCOUNTID=A.DETAILACCOUNTID AND C.INVOICEID=:INVOICEID AND C.CANCELMARK=0 AND A.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND A.SENDLEECHDOMMARK=0 AND T_CODEX_DETAIL.LEECHDOMNO = B.LEECHDOMNO UNION ALL SELECT A.AMOUNT  EXISTINGAMOUNT, A.SENDLEECHDOMMARK,A.STOREROOMID,A.DOSAGE,A.OPERATORID,A.CANCELMARK,A.DETAILACCOUNTID,A.ECIPENUM,T_CODEX_DETAIL.LEECHDOMDETAILNO  LEECHDOMNO,T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PACK,A.DIAGNOSEID, A.AMOUNT,A.AMOUNT / T_CODEX_DETAIL.CHANGERATIO  PACKAMOUNT,A.UNITPRICE,A.TOTALMONEY,A.TOTALMONEY  OLDMONEY,A.REGISTEROFFICEID,A.DOCTORID,A.OPERATEDATE,T_CODEX_DETAIL.MEDICARETYPE,B.LEECHDOMCLASS  SUMMARY,A.SERIALNO,OUTPATIENTUNIT,CHANGERATIO FROM D_ECIPE_MEDICINE A,T_CODEX B,D_DETAIL_ACCOUNT C,T_CODEX_DETAIL,P_DIAGSENDLEECHDOM WHERE C.DETAILACCOUNTID=A.DETAILACCOUNTID AND C.INVOICEID=:INVOICEID AND C.CANCELMARK=0 AND A.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND A.SENDLEECHDOMMARK=1 AND T_CODEX_DETAIL.LEECHDOMNO = B.LEECHDOMNO AND A.DETAILACCOUNTID = P_DIAGSENDLEECHDOM.DETAILACCOUNTID AND A.LEECHDOMNO = P_DIAGSENDLEECHDOM.LEECHDOMNO AND A.SERIALNO = P_DIAGSENDLEECHDOM.SERIALNO AND P_DIAGSENDLEECHDOM.LEECHDOMSTATE = 1";
                // Both halves report EXISTINGAMOUNT as AMOUNT and TOTALMONEY as stored, unlike
                // FindByInvoiceID. The second half joins order items on account, drug and serial
                // number and has no DISTINCT, so two state-1 items for the same line return it
                // twice.
                QueryParameterCollection ParamCol = new QueryParameterCollection( 1 );
                ParamCol.Add( ":INVOICEID", KeyValue );
                data.ExecuteDataset( strSQL, ParamCol, ds, "D_ECIPE_MEDICINE" );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 查询未发药品信息
        /// </summary>
        /// <param name="detailAccountID">账户ID</param>
        /// <returns>数据集</returns>
        public DataSet FindLeechdomInfo( string detailAccountID )
        {
            string strSQL = "";
            EntityData.His.Clinic.EcipeMedicineData ds = new EntityData.His.Clinic.EcipeMedicineData( );
            try
            {
                // This returns lines where the remaining amount is still below the prescribed
                // amount.
                strSQL = "SELECT * FROM D_ECIPE_MEDICINE WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND AMOUNT > EXISTINGAMOUNT";
                // For example, a line with AMOUNT 10 and EXISTINGAMOUNT 4 is returned, while a
                // line with both at 10 is not. A null EXISTINGAMOUNT makes the comparison unknown
                // in SQL, so such a line is left out.
                QueryParameterCollection ParamCol = new QueryParameterCollection();
                ParamCol.Add( ":DETAILACCOUNTID", detailAccountID );

                data.ExecuteDataset( strSQL, ParamCol, ds, "D_ECIPE_MEDICINE" );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 通过账单号查询药品信息
        /// </summary>
        /// <param name="invoiceID">账单号</param>
        /// <returns>数据集</returns>
        public DataSet FindLeechdomInfoByInvoiceID( string invoiceID )
        {
            string strSQL = "";
            EntityData.His.Clinic.EcipeMedicineData ds = new EntityData.His.Clinic.EcipeMedicineData( );
            try
            {
                // Every line on the invoice's accounts comes back, with no cancel or dispense
                // filter, plus TOPRETAILPRICE from the detail catalogue. A line whose drug number
                // has no detail row is dropped by the inner join.
                strSQL = " SELECT D_ECIPE_MEDICINE.*,T_CODEX_DETAIL.TOPRETAILPRICE " +
                         " FROM D_DETAIL_ACCOUNT,D_ECIPE_MEDICINE,T_CODEX_DETAIL" +
                         " WHERE D_DETAIL_ACCOUNT.INVOICEID = :INVOICEID" +
                         " AND D_DETAIL_ACCOUNT.DETAILACCOUNTID = D_ECIPE_MEDICINE.DETAILACCOUNTID " +
                         " AND D_ECIPE_MEDICINE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO ";
                QueryParameterCollection ParamCol = new QueryParameterCollection( );
                ParamCol.Add( ":INVOICEID", invoiceID );

                data.ExecuteDataset( strSQL, ParamCol, ds, "D_ECIPE_MEDICINE" );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 药方药品信息查询
        /// </summary>
        /// <param name="pharmacyId">药房Id</param>
        /// <param name="leechdomNo">药品Id</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>数据集</returns>
        public DataSet FindLeechdomInfo( string pharmacyId, string leechdomNo,string startTime,string endTime )
        {
            string strSQL = "";
            DataSet ds = new DataSet( );
            QueryParameterCollection ParamCol = new QueryParameterCollection( );
            try
            {
                // Dispensed and sold quantities are combined for one drug and pharmacy from all
                // three sources, regrouped by price. The start bound is exclusive and the end
                // bound inclusive, the reverse of GetInOutPharmacyGather.
                strSQL = "SELECT STOREROOMID,LEECHDOMNO,UNITPRICE,SUM(AMOUNT) AMOUNT,SUM(MONEY) MONEY FROM ("+
	                            "SELECT P.STOREROOMID,P.LEECHDOMNO,P.UNITPRICE,SUM(P.AMOUNT) AMOUNT,SUM(P.TOTALMONEY) MONEY FROM D_ECIPE_MEDICINE "+
	                            " P WHERE P.STOREROOMID = :PHARMACYID AND P.LEECHDOMNO = :LEECHDOMNO AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME "+
	                            " AND (P.CANCELMARK = 0 OR P.CANCELMARK = 1) GROUP BY P.STOREROOMID,P.LEECHDOMNO,P.UNITPRICE UNION ALL SELECT "+
	                            " P.STOREROOMID,P.LEECHDOMNO,P.UNITPRICE,SUM(P.AMOUNT) AMOUNT,SUM(P.MONEY) MONEY FROM H_INHOSLEECHDOM_RECORD "+
	                            " P WHERE P.STOREROOMID = :PHARMACYID AND P.LEECHDOMNO = :LEECHDOMNO AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME "+
                                " AND (P.LEECHDOMSTATE = 0 OR P.LEECHDOMSTATE = 1) GROUP BY P.STOREROOMID,P.LEECHDOMNO,P.UNITPRICE UNION ALL SELECT "+
	                            "  P.STOREROOMID,P.LEECHDOMNO,P.UNITPRICE,SUM(P.AMOUNT) AMOUNT,SUM(P.MONEY) MONEY FROM H_LEAVEHOSLEECHDOM_RECORD "+
	                            "  P WHERE P.STOREROOMID = :PHARMACYID AND P.LEECHDOMNO = :LEECHDOMNO AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME "+
                                " AND (P.LEECHDOMSTATE = 0 OR P.LEECHDOMSTATE = 1) GROUP BY P.STOREROOMID,P.LEECHDOMNO,P.UNITPRICE) T "+
                                " GROUP BY STOREROOMID,LEECHDOMNO,UNITPRICE";
                ParamCol.Add( ":PHARMACYID", pharmacyId );
                ParamCol.Add( ":LEECHDOMNO", leechdomNo );
                // As in FindClinicRecipeAmount, the times are bound as text. Each placeholder
                // appears three times, once per source, and is added once. Marks and states 0 and
                // 1 are counted here and 2 in FindReturnLeechdomInfo, so no line is counted by
                // both methods.
                ParamCol.Add( ":STARTTIME", startTime );
                ParamCol.Add( ":ENDTIME",endTime );

                data.ExecuteDataset( strSQL, ParamCol, ds );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 药方药品退药信息查询
        /// </summary>
        /// <param name="pharmacyId">药房Id</param>
        /// <param name="leechdomNo">药品Id</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>数据集</returns>
        public DataSet FindReturnLeechdomInfo( string pharmacyId, string leechdomNo, string startTime, string endTime )
        {
            string strSQL = "";
            DataSet ds = new DataSet( );
            QueryParameterCollection ParamCol = new QueryParameterCollection( );
            try
            {
                // Prescription lines with cancel mark 2 and records with state 2 are totalled
                // here, using the same time bounds as FindLeechdomInfo.
                strSQL = "SELECT STOREROOMID,LEECHDOMNO,UNITPRICE,SUM(AMOUNT) AMOUNT,SUM(MONEY) MONEY FROM (" +
                            "SELECT P.STOREROOMID,P.LEECHDOMNO,P.UNITPRICE,SUM(P.AMOUNT) AMOUNT,SUM(P.TOTALMONEY) MONEY FROM D_ECIPE_MEDICINE "+
	                        " P WHERE P.STOREROOMID = :PHARMACYID AND P.LEECHDOMNO = :LEECHDOMNO AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME "+
	                        " AND P.CANCELMARK = 2 GROUP BY P.STOREROOMID,P.LEECHDOMNO,P.UNITPRICE UNION ALL SELECT "+
	                        "P.STOREROOMID,P.LEECHDOMNO,P.UNITPRICE,SUM(P.AMOUNT) AMOUNT,SUM(P.MONEY) MONEY FROM H_INHOSLEECHDOM_RECORD "+
	                        " P WHERE P.STOREROOMID = :PHARMACYID AND P.LEECHDOMNO = :LEECHDOMNO AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME "+
                            " AND P.LEECHDOMSTATE = 2 GROUP BY P.STOREROOMID,P.LEECHDOMNO,P.UNITPRICE UNION ALL SELECT "+
	                        " P.STOREROOMID,P.LEECHDOMNO,P.UNITPRICE,SUM(P.AMOUNT) AMOUNT,SUM(P.MONEY) MONEY FROM H_LEAVEHOSLEECHDOM_RECORD "+
	                        " P WHERE P.STOREROOMID = :PHARMACYID AND P.LEECHDOMNO = :LEECHDOMNO AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME "+
                            " AND P.LEECHDOMSTATE = 2 GROUP BY P.STOREROOMID,P.LEECHDOMNO,P.UNITPRICE) T "+
                            " GROUP BY STOREROOMID,LEECHDOMNO,UNITPRICE";
                // The outer grouping merges the three sources per price. For example, 2 returned
                // units at 5.00 from prescriptions and 1 from inpatient records at 5.00 make one
                // row with AMOUNT 3, while a unit at 6.00 forms its own row.
                ParamCol.Add( ":PHARMACYID", pharmacyId );
                ParamCol.Add( ":LEECHDOMNO", leechdomNo );
                ParamCol.Add( ":STARTTIME", startTime );
                ParamCol.Add( ":ENDTIME", endTime );

                data.ExecuteDataset( strSQL, ParamCol, ds );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 门诊发药查询
        /// </summary>
        /// <param name="storeroomid">药房Id</param>
        /// <param name="dateTime">时间</param>
        /// <returns>数据集</returns>
        public DataSet FindSendList( string storeroomid, string dateTime )
        {
            string strSQL = "";
            DataSet ds = new DataSet( );
            try
            {
                // DIAGNOSEID is added to the columns and the grouping, so each row also names the
                // visit. The cut-off is a fixed time from the caller instead of now minus a number
                // of days.
                strSQL = "SELECT T1.OPERATEDATE,T1.DETAILACCOUNTID,T1.DIAGNOSEID,T2.PATIENTNAME ,T1.DOCTORID,T5.USERNAME  DOCTOR, T1.REGISTEROFFICEID ,T4.OFFICE  REGISTEROFFICE,T1.STOREROOMID,TP.CODENO, T3.OFFICE  STOREROOM,COUNT(*)  NUM,SUM(T1.AMOUNT)  AMOUNT,SUM((T1.AMOUNT*T1.UNITPRICE))  MONEY  FROM D_ECIPE_MEDICINE T1,T_PATIENT_INFO T2 ,T_OFFICE T3,T_OFFICE T4,T_USERS T5,T_OPERATOR  TP  WHERE T1.DIAGNOSEID = T2.DIAGNOSEID AND T1.CANCELMARK = 0 AND T1.SENDLEECHDOMMARK = 0  AND T1.STOREROOMID = T3.OFFICEID AND T1.REGISTEROFFICEID = T4.OFFICEID AND T1.DOCTORID = T5.USERID AND T1.STOREROOMID = :STOREROOMID AND T1.OPERATORID = TP.OPERATORID AND OPERATEDATE >= :DATETIME GROUP BY T1.DETAILACCOUNTID,T2.PATIENTNAME,T1.STOREROOMID ,T1.DOCTORID,T5.USERNAME,  T1.REGISTEROFFICEID,T4.OFFICE,T3.OFFICE,TP.CODENO,T1.OPERATEDATE,T1.DIAGNOSEID ORDER BY T1.DETAILACCOUNTID DESC ";
                QueryParameterCollection ParamCol = new QueryParameterCollection( 1 );
                ParamCol.Add( ":STOREROOMID", storeroomid );
                // The text is converted with the server's current culture and throws if it does
                // not parse as a date.
                ParamCol.Add( ":DATETIME", Convert.ToDateTime( dateTime ) );
                data.ExecuteDataset( strSQL, ParamCol, ds, "brfyxx" );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 药方药品信息查询
        /// </summary>
        /// <param name="diagnoseId">门诊号</param>
        /// <param name="pharmacyId">药房Id</param>
        /// <param name="days">天数</param>
        /// <returns>数据集</returns>
        public DataSet FindLeechdomInfo( string diagnoseId, string pharmacyId,int days )
        {
            string strSQL = "";
            EntityData.His.Clinic.EcipeMedicineData ds = new EntityData.His.Clinic.EcipeMedicineData( );
            QueryParameterCollection ParamCol = new QueryParameterCollection( );
            // Now is read once, before the try, which fixes the cut-off when the method starts.
            DateTime dt = DateTime.Now;
            try
            {
                // This matches the two-argument FindLeechdomInfo, plus ANTIBACTERIALLEVEL,
                // DOSAGETYPE, PRODUCTAREA and the class as SUMMARY, and it adds an operate date
                // cut-off.
                strSQL = "SELECT D.STOREROOMID,D.DOSAGE,D.OPERATORID, " +
							"D.CANCELMARK,D.DETAILACCOUNTID,D.ECIPENUM, D.LEECHDOMNO,TC.CURRENCYNAME,TD.TRADENAME  LEECHDOMNAME,TD.SPECS, " +
							"TD.UNIT,TC.LEECHDOMALIAS,D.DIAGNOSEID,D.AMOUNT,D.AMOUNT  EXISTINGAMOUNT,D.UNITPRICE,D.AMOUNT  SHOWAMOUNT, " +
							"D.TOTALMONEY,D.REGISTEROFFICEID, " +
							"D.DOCTORID,D.OPERATEDATE, " +
							"D.SENDLEECHDOMMARK,D.DOCTORID, " +
							"D.MEDICARETYPE, " +
							"T_OFFICE.OFFICE  REGISTEROFFICE, " +
							"T_USERS.USERNAME  DOCTOR,D.TOTALMONEY*0  SELFMONEY, " +
							"D.TOTALMONEY*0  MEDICAREMONEY,D.TOTALMONEY*0  HOSPAYMONEY, " +
							"TC.LEECHDOMCLASS,TD.SPELLNO,TD.ALIASNO,TD.ANTIBACTERIALLEVEL, " +
							"TD.EXECTYPE,TD.CHANGERATIO,TD.OUTPATIENTUNIT,D.SERIALNO,TD.PACK,TC.DOSAGETYPE,TD.PRODUCTAREA,TC.LEECHDOMCLASS SUMMARY " +
							"FROM D_ECIPE_MEDICINE  D,T_OFFICE,T_USERS,T_CODEX  TC,T_CODEX_DETAIL  TD " +
                            "WHERE  D.LEECHDOMNO = TD.LEECHDOMDETAILNO AND D.CANCELMARK=0 AND D.SENDLEECHDOMMARK = 0 " +
                            "AND D.REGISTEROFFICEID = T_OFFICE.OFFICEID AND T_USERS.USERID = D.DOCTORID " +
                            "AND TC.LEECHDOMNO = TD.LEECHDOMNO AND D.DIAGNOSEID = :DIAGNOSEID AND D.STOREROOMID = :PHARMACYID AND D.OPERATEDATE >= :SENDDATETIME " +
                            "ORDER BY D.DETAILACCOUNTID,D.SERIALNO";

                ParamCol.Add( ":DIAGNOSEID", diagnoseId );
                ParamCol.Add( ":PHARMACYID", pharmacyId );
                // days = 1 keeps lines from the last 24 hours, measured back from the moment the
                // method started.
                ParamCol.Add( ":SENDDATETIME", dt.AddDays( -days ) );

                data.ExecuteDataset( strSQL, ParamCol, ds, "D_ECIPE_MEDICINE" );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 修改药方药品剩余数量
        /// </summary>
        /// <param name="detailaccountID">账户Id</param>
        /// <param name="leechdomNo">药品Id</param>
        /// <param name="serialNo">序列号</param>
        /// <param name="existingAmount">新的</param>
        public void UpdateEcipeExistingAmount( string detailaccountID, string leechdomNo, int serialNo, int existingAmount )
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct( );
                QueryParameterCollection ParamCol = new QueryParameterCollection( );

                // This writes a new remaining amount to exactly one line. Zero matches throws.
                string strSQL = "UPDATE D_ECIPE_MEDICINE SET EXISTINGAMOUNT = :EXISTINGAMOUNT " +
                                "WHERE DETAILACCOUNTID = :DETAILACCOUNTID and LEECHDOMNO = :LEECHDOMNO and SERIALNO = :SERIALNO";

                // The value is written as given. Nothing here compares it with AMOUNT or rejects a
                // negative number, and the int type keeps it a whole number.
                ParamCol.Add( ":EXISTINGAMOUNT", existingAmount );
                ParamCol.Add( ":DETAILACCOUNTID", detailaccountID );
                ParamCol.Add( ":LEECHDOMNO", leechdomNo );
                ParamCol.Add( ":SERIALNO", serialNo );

                // One line is expected, keyed by account, drug and serial number, and any positive
                // count passes.
                int ret = data.ExecuteNonQuery( strSQL, ParamCol );
                if( ret == 0 )
                {
                    throw new LogonException( "数据更新失败!" );
                }
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }

        }

        /// <summary>
        /// 查询最新门诊处方表
        /// </summary>
        /// <param name="PharmacyID">药房ID</param>
        /// <param name="MaxDetailAccountID">账户ID</param>
        /// <returns>数据集</returns>
        public DataSet FindClinicRecipeData( string PharmacyID, string MaxDetailAccountID )
        {
            string strSQL = "";
            DataSet ds = new DataSet( );
            try
            {
                // Only accounts with an id greater than the given one and with a recipe id set are
                // returned, so a caller can pass the largest id it has already seen to poll for
                // new prescriptions.
                strSQL = "SELECT T1.OPERATEDATE,T1.DETAILACCOUNTID,T1.DIAGNOSEID,T2.PATIENTNAME ,T1.DOCTORID,T5.USERNAME  DOCTOR, T1.REGISTEROFFICEID ,T4.OFFICE  REGISTEROFFICE,T1.STOREROOMID,TP.CODENO, T3.OFFICE  STOREROOM,COUNT(1)  NUM,SUM(T1.AMOUNT)  AMOUNT,SUM((T1.AMOUNT*T1.UNITPRICE))  MONEY  " +
                            "FROM D_ECIPE_MEDICINE T1,D_DETAIL_ACCOUNT D,T_PATIENT_INFO T2 ,T_OFFICE T3,T_OFFICE T4,T_USERS T5,T_OPERATOR  TP  " +
                            "WHERE  T1.DETAILACCOUNTID=D.DETAILACCOUNTID AND T1.DIAGNOSEID = T2.DIAGNOSEID AND T1.CANCELMARK = 0 " +
                            " AND T1.STOREROOMID = T3.OFFICEID AND T1.REGISTEROFFICEID = T4.OFFICEID " +
                            " AND T1.DOCTORID = T5.USERID AND T1.STOREROOMID = :STOREROOMID AND T1.OPERATORID = TP.OPERATORID " +
                            " AND T1.DETAILACCOUNTID > :DETAILACCOUNTID AND D.CLINICRECIPEID IS NOT NULL  " +
                            "GROUP BY T1.DETAILACCOUNTID,T2.PATIENTNAME,T1.STOREROOMID ,T1.DOCTORID,T5.USERNAME,  T1.REGISTEROFFICEID,T4.OFFICE,T3.OFFICE,TP.CODENO,T1.OPERATEDATE,T1.DIAGNOSEID ORDER BY T1.DETAILACCOUNTID DESC ";
                
                // Unlike FindSendList, there is no SENDLEECHDOMMARK filter, so dispensed lines of
                // new accounts also count. The inner join to D_DETAIL_ACCOUNT drops lines whose
                // account row is missing.
                QueryParameterCollection ParamCol = new QueryParameterCollection( 1 );
                ParamCol.Add( ":STOREROOMID", PharmacyID );
                ParamCol.Add( ":DETAILACCOUNTID", MaxDetailAccountID );
                // The result table is named MAIN, while FindClinicRecipeDetailData fills a table
                // named DETAIL.
                data.ExecuteDataset( strSQL, ParamCol, ds, "MAIN" );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 查询最新门诊处方详细表
        /// </summary>
        /// <param name="PharmacyID">药房ID</param>
        /// <param name="MaxDetailAccountID">账户ID</param>
        /// <param name="isOne">是否取一个数据就可以了</param>
        /// <returns>数据集</returns>
        public DataSet FindClinicRecipeDetailData( string PharmacyID, string MaxDetailAccountID, bool isOne )
        {
            string strSQL = "";
            string strOne = "";
            DataSet ds = new DataSet();
            try
            {
                // isOne chooses an equality test for a single account, or a greater-than test for
                // every account after it. The rest of the query is shared by both choices.
                if( isOne )
                {
                    strOne = " AND D.DETAILACCOUNTID = @DETAILACCOUNTID ";
                }
                else
                {
                    strOne = " AND D.DETAILACCOUNTID > @DETAILACCOUNTID ";
                }
                // Each recipe row is tied to its prescription line by drug number and serial
                // number, through RECIPECONTENT and RECIPELISTNUM. Only recipe types that match
                // one of the two literal texts are kept. DOSAGEPHYSICIANID is an empty constant
                // column.
                strSQL = " select TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.SPEC,C.AMOUNT AS DOSAGEAMOUNT,C.TOTALAMOUNT AMOUNT,C.TOTALMONEY  " +
                         ",C.DOSE,C.DOSEUNIT,C.TOHAVEMEDICINEFREQUENCY,C.ADVICE,C.REMARK,  C.OPERATETIME,C.DOCTORID,TP.PATIENTNAME,TP.SEX  " +
                         ",TP.AGE,TP.AGEUNIT,TP.AVOIRDUPOIS,TP.ADDRESS,TU.USERNAME,T_OPERATOR.OPERATORNAME AS SENDLEEPERSON,  C.DIAGNOSEID  " +
                         ",D.DETAILACCOUNTID,TD.PACK,TD.UNIT,'' DOSAGEPHYSICIANID,C.CLINICRECIPEID,C.RECIPELISTNUM,C.REGISTERID,C.CARDID,  " +
                          "  C.DOSECOUNT,C.UNITPRICE,C.RECIPESTATE,C.RECIPETYPE,CHARGEKIND,TD.OUTPATIENTUNIT,C_MEDUSAGE.MEDUSAGE  " +
                         ",TD.CHANGERATIO,  OFFICE.OFFICE AS REGISTEROFFICE,PHARMACY.OFFICE AS EXECPHARMACY,C.USEDAYS,  " +
                         "  F_DIAGNOSE.SICKNESSNAME1,F_DIAGNOSE.SICKNESSNAME2,F_DIAGNOSE.SICKNESSNAME3  " +
                         "  from CLINICPHYSICIANRECIPE C,D_DETAIL_ACCOUNT D ,D_ECIPE_MEDICINE T1,C_MEDUSAGE,T_OFFICE AS OFFICE,T_OFFICE AS PHARMACY,F_DIAGNOSE,  " +
                         "  T_CODEX TC,T_CODEX_DETAIL TD,T_PATIENT_INFO TP,T_USERS TU,T_OPERATOR,S_CHARGE_KIND  " +
                          "  where C.CLINICRECIPEID = D.CLINICRECIPEID and C.EXECOFFICEID = D.EXECOFFICEID AND D.CANCELMARK = 0  and   " +
                         "  D.DETAILACCOUNTID = T1.DETAILACCOUNTID AND T1.LEECHDOMNO = C.RECIPECONTENT AND T1.SERIALNO = C.RECIPELISTNUM AND   " +
                         "  C.USAGEID = C_MEDUSAGE.USAGEID  AND TC.LEECHDOMNO = TD.LEECHDOMNO AND C.RECIPECONTENT = TD.LEECHDOMDETAILNO  AND   " +
                         "  C.DIAGNOSEID = TP.DIAGNOSEID  AND C.DOCTORID = TU.USERID AND C.COORDINATORID = F_DIAGNOSE.COORDINATORID  AND   " +
                         "  D.OPERATORID = T_OPERATOR.OPERATORID  AND TP.SICKTYPE = S_CHARGE_KIND.CHARGEKINDID  AND   " +
                         "  C.REGISTEROFFICEID = OFFICE.OFFICEID AND C.EXECOFFICEID = PHARMACY.OFFICEID  AND (C.RECIPETYPE = '药品费' OR   " +
                         "  C.RECIPETYPE = '中草药') AND D.EXECOFFICEID = @EXECOFFICEID " + strOne;
                QueryParameterCollection ParamCol = new QueryParameterCollection( 1 );
                ParamCol.Add( ":EXECOFFICEID", PharmacyID );
                ParamCol.Add( ":DETAILACCOUNTID", MaxDetailAccountID );
                data.ExecuteDataset( strSQL, ParamCol, ds, "DETAIL" );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 按明细账号和作废标志查询药方药品信息
        /// </summary>
        /// <param name="detailAccountID">账户ID</param>
        /// <param name="cancelMark">发药状态</param>
        /// <returns>数据集</returns>
        public DataSet FindLeechdomInfoByAccountID( string detailAccountID, int cancelMark )
        {
            string strSQL = "";
            EntityData.His.Clinic.EcipeMedicineData ds = new EntityData.His.Clinic.EcipeMedicineData( );
            try
            {
                // The columns and joins are the same as FindLeeInfoByDetailId, but the cancel mark
                // comes from the caller and there is no SENDLEECHDOMMARK test, so dispensed lines
                // with that mark come back too.
                strSQL = "SELECT D_ECIPE_MEDICINE.STOREROOMID,D_ECIPE_MEDICINE.DOSAGE,D_ECIPE_MEDICINE.OPERATORID, " +
                                "D_ECIPE_MEDICINE.CANCELMARK,D_ECIPE_MEDICINE.DETAILACCOUNTID,D_ECIPE_MEDICINE.ECIPENUM, " +
                                "D_ECIPE_MEDICINE.LEECHDOMNO,T_CODEX.CURRENCYNAME,T_CODEX.LEECHDOMNAME,T_CODEX.SPECS, " +
                                "T_CODEX.UNIT,T_CODEX.LEECHDOMALIAS,D_ECIPE_MEDICINE.DIAGNOSEID,D_ECIPE_MEDICINE.AMOUNT, " +
                                "D_ECIPE_MEDICINE.AMOUNT  EXISTINGAMOUNT,D_ECIPE_MEDICINE.UNITPRICE,D_ECIPE_MEDICINE.AMOUNT  SHOWAMOUNT, " +
                                "D_ECIPE_MEDICINE.TOTALMONEY,D_ECIPE_MEDICINE.REGISTEROFFICEID, " +
                                "D_ECIPE_MEDICINE.DOCTORID,D_ECIPE_MEDICINE.OPERATEDATE, " +
                                "D_ECIPE_MEDICINE.SENDLEECHDOMMARK,D_ECIPE_MEDICINE.DOCTORID, " +
                                "D_ECIPE_MEDICINE.MEDICARETYPE,T_OFFICE.OFFICE  REGISTEROFFICE, " +
                                "T_USERS.USERNAME  DOCTOR,D_ECIPE_MEDICINE.TOTALMONEY*0  SELFMONEY, " +
                                "D_ECIPE_MEDICINE.TOTALMONEY*0  MEDICAREMONEY,D_ECIPE_MEDICINE.TOTALMONEY*0  HOSPAYMONEY,D_ECIPE_MEDICINE.EXISTINGAMOUNT, " +
                                "T_CODEX.LEECHDOMCLASS,T_CODEX.SPELLNO,T_CODEX.ALIASNO, " +
                                "T_CODEX.EXECTYPE,CHANGERATIO,OUTPATIENTUNIT,D_ECIPE_MEDICINE.SERIALNO,PACK,T_CODEX.DOSAGETYPE,PRODUCTAREA,T_CODEX.LEECHDOMCLASS SUMMARY,ANTIBACTERIALLEVEL " +
                                "FROM D_ECIPE_MEDICINE,T_OFFICE,T_USERS," +
                                "( select CURRENCYNAME, LEECHDOMCHEMNAME, " +
                                " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , " +
                                "	EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, " +
                                " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, " +
                                " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, " +
                                " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, " +
                                " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , " +
                                " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, " +
                                " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,ANTIBACTERIALLEVEL, " +
                                " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO,T_CODEX_DETAIL.EXECTYPE" +
                                " FROM T_CODEX ,T_CODEX_DETAIL " +
                                " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO " +
                                " ) T_CODEX " +
                                "WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND D_ECIPE_MEDICINE.LEECHDOMNO=T_CODEX.LEECHDOMNO AND D_ECIPE_MEDICINE.CANCELMARK=:CANCELMARK " +
                                "AND D_ECIPE_MEDICINE.REGISTEROFFICEID = T_OFFICE.OFFICEID AND T_USERS.USERID = D_ECIPE_MEDICINE.DOCTORID " +
                                "ORDER BY SERIALNO";

                QueryParameterCollection ParamCol = new QueryParameterCollection( 2 );
                ParamCol.Add( ":DETAILACCOUNTID", detailAccountID );
                ParamCol.Add( ":CANCELMARK", cancelMark );

                data.ExecuteDataset( strSQL, ParamCol, ds, "D_ECIPE_MEDICINE" );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }

        /// <summary>
        /// 通过明细账号、药品编号和序号查询已发药品
        /// </summary>
        /// <param name="DetailAccountID">明细账号</param>
        /// <param name="Leechdomno">药品编号</param>
        /// <param name="serialNo">序号</param>
        /// <returns>数据集</returns>
        public DataSet FindByDetailAccountIDLeechdomNo( string DetailAccountID, string Leechdomno,int serialNo )
        {
            string strSQL = "";
            DataSet ds = new DataSet( );
            try
            {
                // This matches only a fully dispensed line, meaning it is marked dispensed and
                // nothing remains. An empty result means the line is not in that state.
                strSQL = "SELECT A.SENDLEECHDOMMARK,A.AMOUNT,A.EXISTINGAMOUNT FROM D_ECIPE_MEDICINE A,D_DETAIL_ACCOUNT C WHERE C.DETAILACCOUNTID=A.DETAILACCOUNTID AND C.DETAILACCOUNTID=:DETAILACCOUNTID AND A.LEECHDOMNO=:LEECHDOMNO AND A.SERIALNO =:SERIALNO AND A.SENDLEECHDOMMARK=1 AND A.EXISTINGAMOUNT=0 ";
                QueryParameterCollection ParamCol = new QueryParameterCollection( 1 );
                ParamCol.Add( ":DETAILACCOUNTID", DetailAccountID );
                ParamCol.Add( ":LEECHDOMNO", Leechdomno );
                ParamCol.Add( ":SERIALNO", serialNo );
                // The results fill an unnamed table holding only the dispensed mark, the amount
                // and the remaining amount.
                data.ExecuteDataset( strSQL, ParamCol, ds );
                return ds;
            }
            catch( Exception e )
            {
                throw new LogonException( e.Message, e );
            }
        }
    }
}
