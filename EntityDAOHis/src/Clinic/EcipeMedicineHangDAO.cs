/*
 * Writes and reads D_ECIPE_MEDICINE_HANG rows through the IDataAccess held in the data field,
 * turning DataSet rows into parameterised SQL. Each ParamField pairs a parameter with the row
 * column it is bound from. insertEntity, updateEntity and deleteEntity push rows to the table,
 * with updateEntity choosing a statement from each changed row's RowState. The read methods fill
 * typed datasets: EcipeMedicineHangData by the HANGID/HANGITEMID pair, or EcipeMedicineData from
 * joins with the T_CODEX tables. Every method rethrows any failure as a LogonException that keeps
 * the original message and has the original as its inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Clinic;

namespace EntityDAO.His.Clinic
{
    /// <summary>
    /// Keeps no state besides the data field, and each method builds its own SqlStruct or parameter
    /// collection, so calls do not depend on one another's order.
    /// </summary>
    public class EcipeMedicineHangDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Only the second constructor sets this field, and nothing else can. After the
        /// parameterless constructor, every method hits a NullReferenceException that its catch
        /// block rethrows as a LogonException.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Leaves data null, so an instance built this way cannot run any query.
        /// </summary>
        public EcipeMedicineHangDAO()
        {
        }
        /// <summary>
        /// All SQL in this class runs through the given access object; its database type is not
        /// checked here, only the global PersistenceProperty.DatabaseType.
        /// </summary>
        public EcipeMedicineHangDAO(IDataAccess data)
        {
            this.data=data;
        }
		
        /// <summary>
        /// Inserts every row of the dataset's D_ECIPE_MEDICINE table, not the _HANG table, so those
        /// rows must carry all nineteen columns named in ParamFields. Rows are sent one at a time,
        /// and the first failing row stops the loop.
        /// </summary>
        public void insertEntity( DataSet entityData)
        {
            try
            {
                SqlStruct entityDataSql = new SqlStruct();
                // All nineteen columns are written, including both key columns HANGID and
                // HANGITEMID, so the caller must fill the keys before calling.
                entityDataSql.SqlString = "INSERT INTO D_ECIPE_MEDICINE_HANG (ORDERID,LEECHDOMNO,DIAGNOSEID,AMOUNT,UNITPRICE,TOTALMONEY,REGISTEROFFICEID,DOCTORID,OPERATEDATE,STOREROOMID,DOSAGE,OPERATORID,CANCELMARK,HANGTIME,HANGITEMID,DETAILACCOUNTID,SENDLEECHDOMMARK,ECIPENUM,HANGID) values (:ORDERID,:LEECHDOMNO,:DIAGNOSEID,:AMOUNT,:UNITPRICE,:TOTALMONEY,:REGISTEROFFICEID,:DOCTORID,:OPERATEDATE,:STOREROOMID,:DOSAGE,:OPERATORID,:CANCELMARK,:HANGTIME,:HANGITEMID,:DETAILACCOUNTID,:SENDLEECHDOMMARK,:ECIPENUM,:HANGID)";
                entityDataSql.ParamFields = new ParamField[]{		 							                   new ParamField(":ORDERID","ORDERID"),
new ParamField(":LEECHDOMNO","LEECHDOMNO"),
new ParamField(":DIAGNOSEID","DIAGNOSEID"),
new ParamField(":AMOUNT","AMOUNT"),
new ParamField(":UNITPRICE","UNITPRICE"),
new ParamField(":TOTALMONEY","TOTALMONEY"),
new ParamField(":REGISTEROFFICEID","REGISTEROFFICEID"),
new ParamField(":DOCTORID","DOCTORID"),
new ParamField(":OPERATEDATE","OPERATEDATE"),
new ParamField(":STOREROOMID","STOREROOMID"),
new ParamField(":DOSAGE","DOSAGE"),
new ParamField(":OPERATORID","OPERATORID"),
new ParamField(":CANCELMARK","CANCELMARK"),
new ParamField(":HANGTIME","HANGTIME"),
new ParamField(":HANGITEMID","HANGITEMID"),
new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
new ParamField(":SENDLEECHDOMMARK","SENDLEECHDOMMARK"),
new ParamField(":ECIPENUM","ECIPENUM"),
new ParamField(":HANGID","HANGID")
	   							};

                ///更新所有的表
                foreach (DataRow dr in entityData.Tables["D_ECIPE_MEDICINE"].Rows)
                {
                    // The same SqlStruct is reused for each row, with the values taken from the
                    // current row's columns.
                    int effectedRows = data.ExecuteNonQuery(dr,entityDataSql);
                    // A count of zero is treated as failure. Only this method checks the affected
                    // row count; updateEntity and deleteEntity ignore it.
                    if(effectedRows==0)
                    {
                        // This exception is caught by the method's own catch block and wrapped
                        // once more, so the caller sees a LogonException whose inner exception
                        // carries the same message.
                        throw new LogonException("数据插入失败!");
                    }
                }
            }
            catch (Exception ex)
            {
                 // Wraps any failure, including a missing table, whose null from Tables[name]
                 // fails on .Rows.
                 throw new LogonException(ex.Message, ex);
            }
        }

			
        /// <summary>
        /// Applies only pending changes from the D_ECIPE_MEDICINE_HANG table. Each changed row
        /// becomes an INSERT, DELETE or UPDATE, run in the order the rows appear. The caller's
        /// dataset is never accepted here, so its row states stay as they were after the call.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct entityDataSql = new SqlStruct();
	
                ///更新所有的表
                DataSet changes = entityData.GetChanges();
                // GetChanges returns null when no row is added, deleted or modified, so an
                // unchanged dataset makes no database call.
                if (changes == null)
                {
                    return;
                }
                // The rows come from the copy returned by GetChanges, so RejectChanges below
                // alters only that copy and not entityData.
                foreach (DataRow dr in changes.Tables["D_ECIPE_MEDICINE_HANG"].Rows)
                {
                    switch(dr.RowState)
                    {
                        // Added rows use the same nineteen-column INSERT as insertEntity, but a
                        // zero count is not checked.
                        case DataRowState.Added:
                    entityDataSql.SqlString = "INSERT INTO D_ECIPE_MEDICINE_HANG (ORDERID,LEECHDOMNO,DIAGNOSEID,AMOUNT,UNITPRICE,TOTALMONEY,REGISTEROFFICEID,DOCTORID,OPERATEDATE,STOREROOMID,DOSAGE,OPERATORID,CANCELMARK,HANGTIME,HANGITEMID,DETAILACCOUNTID,SENDLEECHDOMMARK,ECIPENUM,HANGID) values (:ORDERID,:LEECHDOMNO,:DIAGNOSEID,:AMOUNT,:UNITPRICE,:TOTALMONEY,:REGISTEROFFICEID,:DOCTORID,:OPERATEDATE,:STOREROOMID,:DOSAGE,:OPERATORID,:CANCELMARK,:HANGTIME,:HANGITEMID,:DETAILACCOUNTID,:SENDLEECHDOMMARK,:ECIPENUM,:HANGID)";
                    entityDataSql.ParamFields = new ParamField[]{		 							                   new ParamField(":ORDERID","ORDERID"),
new ParamField(":LEECHDOMNO","LEECHDOMNO"),
new ParamField(":DIAGNOSEID","DIAGNOSEID"),
new ParamField(":AMOUNT","AMOUNT"),
new ParamField(":UNITPRICE","UNITPRICE"),
new ParamField(":TOTALMONEY","TOTALMONEY"),
new ParamField(":REGISTEROFFICEID","REGISTEROFFICEID"),
new ParamField(":DOCTORID","DOCTORID"),
new ParamField(":OPERATEDATE","OPERATEDATE"),
new ParamField(":STOREROOMID","STOREROOMID"),
new ParamField(":DOSAGE","DOSAGE"),
new ParamField(":OPERATORID","OPERATORID"),
new ParamField(":CANCELMARK","CANCELMARK"),
new ParamField(":HANGTIME","HANGTIME"),
new ParamField(":HANGITEMID","HANGITEMID"),
new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
new ParamField(":SENDLEECHDOMMARK","SENDLEECHDOMMARK"),
new ParamField(":ECIPENUM","ECIPENUM"),
new ParamField(":HANGID","HANGID")
	   							};
                        data.ExecuteNonQuery(dr,entityDataSql);
                        break;

                        case DataRowState.Deleted:
                        // Deletes by the composite key alone, so the other columns of the row are
                        // not needed.
                        entityDataSql.SqlString = "DELETE D_ECIPE_MEDICINE_HANG WHERE HANGID=:HANGID AND HANGITEMID=:HANGITEMID";
                        entityDataSql.ParamFields = new ParamField[]{ 
										 new ParamField(":HANGID","HANGID"),
 new ParamField(":HANGITEMID","HANGITEMID")
};
						// A Deleted row's current values cannot be read, so restoring it to its
						// original values lets HANGID and HANGITEMID be bound from it; this must
						// run before ExecuteNonQuery.
						dr.RejectChanges();
                         data.ExecuteNonQuery(dr,entityDataSql);
                        break;

                        // The key columns are used only in WHERE. ParamFields still lists all
                        // nineteen so that :HANGID and :HANGITEMID are bound, and changing a key
                        // value in the row makes the UPDATE target the row with the new key.
                        case DataRowState.Modified:
                    entityDataSql.SqlString = "UPDATE D_ECIPE_MEDICINE_HANG SET ORDERID=:ORDERID,LEECHDOMNO=:LEECHDOMNO,DIAGNOSEID=:DIAGNOSEID,AMOUNT=:AMOUNT,UNITPRICE=:UNITPRICE,TOTALMONEY=:TOTALMONEY,REGISTEROFFICEID=:REGISTEROFFICEID,DOCTORID=:DOCTORID,OPERATEDATE=:OPERATEDATE,STOREROOMID=:STOREROOMID,DOSAGE=:DOSAGE,OPERATORID=:OPERATORID,CANCELMARK=:CANCELMARK,HANGTIME=:HANGTIME,DETAILACCOUNTID=:DETAILACCOUNTID,SENDLEECHDOMMARK=:SENDLEECHDOMMARK,ECIPENUM=:ECIPENUM WHERE HANGID=:HANGID AND HANGITEMID=:HANGITEMID";
                    entityDataSql.ParamFields = new ParamField[]{		 							                   new ParamField(":ORDERID","ORDERID"),
new ParamField(":LEECHDOMNO","LEECHDOMNO"),
new ParamField(":DIAGNOSEID","DIAGNOSEID"),
new ParamField(":AMOUNT","AMOUNT"),
new ParamField(":UNITPRICE","UNITPRICE"),
new ParamField(":TOTALMONEY","TOTALMONEY"),
new ParamField(":REGISTEROFFICEID","REGISTEROFFICEID"),
new ParamField(":DOCTORID","DOCTORID"),
new ParamField(":OPERATEDATE","OPERATEDATE"),
new ParamField(":STOREROOMID","STOREROOMID"),
new ParamField(":DOSAGE","DOSAGE"),
new ParamField(":OPERATORID","OPERATORID"),
new ParamField(":CANCELMARK","CANCELMARK"),
new ParamField(":HANGTIME","HANGTIME"),
new ParamField(":HANGITEMID","HANGITEMID"),
new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
new ParamField(":SENDLEECHDOMMARK","SENDLEECHDOMMARK"),
new ParamField(":ECIPENUM","ECIPENUM"),
new ParamField(":HANGID","HANGID")
	   							};
                        // Statement text and ParamFields are replaced in each case before
                        // executing, so one SqlStruct serves all three row states.
                        data.ExecuteNonQuery(dr,entityDataSql);
                        break;

                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends a keyed DELETE for every row in the D_ECIPE_MEDICINE_HANG table, whatever its
        /// RowState. A row with no match in the database deletes nothing and raises no error.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct entityDataSql = new SqlStruct();
                entityDataSql.SqlString = "DELETE D_ECIPE_MEDICINE_HANG WHERE HANGID=:HANGID AND HANGITEMID=:HANGITEMID";
	
                entityDataSql.ParamFields = new ParamField[]{ 
										 new ParamField(":HANGID","HANGID"),
 new ParamField(":HANGITEMID","HANGITEMID")
};

                ///更新所有的表
                foreach (DataRow dr in entityData.Tables["D_ECIPE_MEDICINE_HANG"].Rows)
                {
                    // The affected count is discarded, unlike in insertEntity.
                    data.ExecuteNonQuery(dr,entityDataSql);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		
        /// <summary>
        /// Returns an EcipeMedicineHangData whose D_ECIPE_MEDICINE_HANG table holds the matching
        /// rows, or none.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
			
            try
            {
                SqlStruct entityDataSql = new SqlStruct();
                string sqlKey = "";

                sqlKey =  "SELECT D_ECIPE_MEDICINE_HANG.ORDERID,D_ECIPE_MEDICINE_HANG.LEECHDOMNO,D_ECIPE_MEDICINE_HANG.DIAGNOSEID,D_ECIPE_MEDICINE_HANG.AMOUNT,D_ECIPE_MEDICINE_HANG.UNITPRICE,D_ECIPE_MEDICINE_HANG.TOTALMONEY,D_ECIPE_MEDICINE_HANG.REGISTEROFFICEID,D_ECIPE_MEDICINE_HANG.DOCTORID,D_ECIPE_MEDICINE_HANG.OPERATEDATE,D_ECIPE_MEDICINE_HANG.STOREROOMID,D_ECIPE_MEDICINE_HANG.DOSAGE,D_ECIPE_MEDICINE_HANG.OPERATORID,D_ECIPE_MEDICINE_HANG.CANCELMARK,D_ECIPE_MEDICINE_HANG.HANGTIME,D_ECIPE_MEDICINE_HANG.HANGITEMID,D_ECIPE_MEDICINE_HANG.DETAILACCOUNTID,D_ECIPE_MEDICINE_HANG.SENDLEECHDOMMARK,D_ECIPE_MEDICINE_HANG.ECIPENUM,D_ECIPE_MEDICINE_HANG.HANGID from D_ECIPE_MEDICINE_HANG WHERE HANGID=:HANGID AND HANGITEMID=:HANGITEMID";

                QueryParameterCollection param = new QueryParameterCollection(2);			
                // The single value is bound to both key parameters. A row is returned only when
                // its HANGID and HANGITEMID are both equal to strKeyValue: with 5 it matches
                // HANGID=5 and HANGITEMID=5, but not HANGID=5 with HANGITEMID=2.
                param.Add(":HANGID",strKeyValue);
 param.Add(":HANGITEMID",strKeyValue);	
	
                EcipeMedicineHangData dataset = new EcipeMedicineHangData();
                data.ExecuteDataset(sqlKey, param, dataset,"D_ECIPE_MEDICINE_HANG");
	
                return dataset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Element 0 is bound to HANGID and element 1 to HANGITEMID. A list with fewer than two
        /// entries throws on the index, which comes back as a LogonException; extra entries are
        /// ignored.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct entityDataSql = new SqlStruct();
                string sqlKey = "";

                sqlKey =  "SELECT D_ECIPE_MEDICINE_HANG.ORDERID,D_ECIPE_MEDICINE_HANG.LEECHDOMNO,D_ECIPE_MEDICINE_HANG.DIAGNOSEID,D_ECIPE_MEDICINE_HANG.AMOUNT,D_ECIPE_MEDICINE_HANG.UNITPRICE,D_ECIPE_MEDICINE_HANG.TOTALMONEY,D_ECIPE_MEDICINE_HANG.REGISTEROFFICEID,D_ECIPE_MEDICINE_HANG.DOCTORID,D_ECIPE_MEDICINE_HANG.OPERATEDATE,D_ECIPE_MEDICINE_HANG.STOREROOMID,D_ECIPE_MEDICINE_HANG.DOSAGE,D_ECIPE_MEDICINE_HANG.OPERATORID,D_ECIPE_MEDICINE_HANG.CANCELMARK,D_ECIPE_MEDICINE_HANG.HANGTIME,D_ECIPE_MEDICINE_HANG.HANGITEMID,D_ECIPE_MEDICINE_HANG.DETAILACCOUNTID,D_ECIPE_MEDICINE_HANG.SENDLEECHDOMMARK,D_ECIPE_MEDICINE_HANG.ECIPENUM,D_ECIPE_MEDICINE_HANG.HANGID from D_ECIPE_MEDICINE_HANG WHERE HANGID=:HANGID AND HANGITEMID=:HANGITEMID";

                QueryParameterCollection param = new QueryParameterCollection(2);			
                param.Add(":HANGID",KeyValue[0]);
 param.Add(":HANGITEMID",KeyValue[1]);
	
                EcipeMedicineHangData dataset = new EcipeMedicineHangData();
                data.ExecuteDataset(sqlKey, param, dataset,"D_ECIPE_MEDICINE_HANG");
	
                return dataset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 查询获取诊疗单
        /// </summary>
        /// <param name="hangId">挂单ID</param>
        /// <returns></returns>
        public DataSet SetFullEcipeMedicineData(string hangId)
        {
            string entityDataSql = string.Empty;
            EcipeMedicineData dataset = new EcipeMedicineData();
            try
            {
                // All three branches join the hang rows to T_CODEX_DETAIL by LEECHDOMNO =
                // LEECHDOMDETAILNO and then to T_CODEX, renaming columns to the EcipeMedicineData
                // layout (LEECHDOMCLASS as SUMMARY, TRADENAME as LEECHDOMNAME, RETAILPRICE as
                // OLDUNITPRICE, constant 0 as DOSE). They differ only in how SERIALNO is made.
                if (PersistenceProperty.DatabaseType == DatabaseType.SqlServer)
                {
                    // In SQL Server, ROW_NUMBER requires an ORDER BY in its OVER clause. This
                    // branch therefore selects 0 as a placeholder and numbers the rows in code.
                    entityDataSql = "SELECT 0 as SERIALNO,D_ECIPE_MEDICINE_HANG.ORDERID,D_ECIPE_MEDICINE_HANG.LEECHDOMNO,D_ECIPE_MEDICINE_HANG.DIAGNOSEID,D_ECIPE_MEDICINE_HANG.AMOUNT,D_ECIPE_MEDICINE_HANG.UNITPRICE,D_ECIPE_MEDICINE_HANG.TOTALMONEY,D_ECIPE_MEDICINE_HANG.REGISTEROFFICEID,D_ECIPE_MEDICINE_HANG.DOCTORID,D_ECIPE_MEDICINE_HANG.OPERATEDATE,D_ECIPE_MEDICINE_HANG.STOREROOMID,D_ECIPE_MEDICINE_HANG.DOSAGE,D_ECIPE_MEDICINE_HANG.OPERATORID,D_ECIPE_MEDICINE_HANG.CANCELMARK,D_ECIPE_MEDICINE_HANG.DETAILACCOUNTID,D_ECIPE_MEDICINE_HANG.ECIPENUM,T_CODEX.LEECHDOMCLASS AS SUMMARY, T_CODEX_DETAIL.TRADENAME as LEECHDOMNAME,SPECS,UNIT,D_ECIPE_MEDICINE_HANG.SENDLEECHDOMMARK,T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.MEDICARETYPE,T_CODEX_DETAIL.RETAILPRICE AS OLDUNITPRICE,0 as DOSE FROM D_ECIPE_MEDICINE_HANG,T_CODEX,T_CODEX_DETAIL WHERE D_ECIPE_MEDICINE_HANG.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND HANGID=:HANGID and T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO ";

                    DataSet tempDataSet = new DataSet();
                    QueryParameterCollection param = new QueryParameterCollection(1);
                    param.Add(":HANGID", hangId);

                    // Fills a plain DataSet first, so SERIALNO can be rewritten before the rows
                    // reach the typed table.
                    data.ExecuteDataset(entityDataSql, param, tempDataSet, "D_ECIPE_MEDICINE");
                    // Numbers follow the order the rows are returned in, starting at 1; three
                    // matching rows get 1, 2 and 3. There is no ORDER BY, so that order is
                    // whatever the database returns.
                    int index = 1;
                    foreach (DataRow row in tempDataSet.Tables[0].Rows)
                    {
                        row["SERIALNO"] = index++;
                        // ImportRow copies values into the typed table by column name; columns
                        // absent from either side are left out.
                        dataset.Tables[0].ImportRow(row);
                    }
                    return dataset;
                }
                else if (PersistenceProperty.DatabaseType == DatabaseType.Oracle)
                {
                    // ROWNUM numbers rows as Oracle produces them, from 1 upward and with no ORDER
                    // BY. The typed dataset is filled directly.
                    entityDataSql = "SELECT ROWNUM as SERIALNO,D_ECIPE_MEDICINE_HANG.ORDERID,D_ECIPE_MEDICINE_HANG.LEECHDOMNO,D_ECIPE_MEDICINE_HANG.DIAGNOSEID,D_ECIPE_MEDICINE_HANG.AMOUNT,D_ECIPE_MEDICINE_HANG.UNITPRICE,D_ECIPE_MEDICINE_HANG.TOTALMONEY,D_ECIPE_MEDICINE_HANG.REGISTEROFFICEID,D_ECIPE_MEDICINE_HANG.DOCTORID,D_ECIPE_MEDICINE_HANG.OPERATEDATE,D_ECIPE_MEDICINE_HANG.STOREROOMID,D_ECIPE_MEDICINE_HANG.DOSAGE,D_ECIPE_MEDICINE_HANG.OPERATORID,D_ECIPE_MEDICINE_HANG.CANCELMARK,D_ECIPE_MEDICINE_HANG.DETAILACCOUNTID,D_ECIPE_MEDICINE_HANG.ECIPENUM,T_CODEX.LEECHDOMCLASS AS SUMMARY, T_CODEX_DETAIL.TRADENAME as LEECHDOMNAME,SPECS,UNIT,D_ECIPE_MEDICINE_HANG.SENDLEECHDOMMARK,T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.MEDICARETYPE,T_CODEX_DETAIL.RETAILPRICE AS OLDUNITPRICE,0 as DOSE FROM D_ECIPE_MEDICINE_HANG,T_CODEX,T_CODEX_DETAIL WHERE D_ECIPE_MEDICINE_HANG.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND HANGID=:HANGID and T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO ";

                    QueryParameterCollection param = new QueryParameterCollection(1);
                    param.Add(":HANGID", hangId);

                    data.ExecuteDataset(entityDataSql, param, dataset, "D_ECIPE_MEDICINE");
                    return dataset;
                }
                else
                {
                    // Any other database type uses ROW_NUMBER() OVER() with an empty window, which
                    // only works on engines that accept OVER without ORDER BY.
                    entityDataSql = "SELECT ROW_NUMBER()OVER() as SERIALNO,D_ECIPE_MEDICINE_HANG.ORDERID,D_ECIPE_MEDICINE_HANG.LEECHDOMNO,D_ECIPE_MEDICINE_HANG.DIAGNOSEID,D_ECIPE_MEDICINE_HANG.AMOUNT,D_ECIPE_MEDICINE_HANG.UNITPRICE,D_ECIPE_MEDICINE_HANG.TOTALMONEY,D_ECIPE_MEDICINE_HANG.REGISTEROFFICEID,D_ECIPE_MEDICINE_HANG.DOCTORID,D_ECIPE_MEDICINE_HANG.OPERATEDATE,D_ECIPE_MEDICINE_HANG.STOREROOMID,D_ECIPE_MEDICINE_HANG.DOSAGE,D_ECIPE_MEDICINE_HANG.OPERATORID,D_ECIPE_MEDICINE_HANG.CANCELMARK,D_ECIPE_MEDICINE_HANG.DETAILACCOUNTID,D_ECIPE_MEDICINE_HANG.ECIPENUM,T_CODEX.LEECHDOMCLASS AS SUMMARY, T_CODEX_DETAIL.TRADENAME as LEECHDOMNAME,SPECS,UNIT,D_ECIPE_MEDICINE_HANG.SENDLEECHDOMMARK,T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.MEDICARETYPE,T_CODEX_DETAIL.RETAILPRICE AS OLDUNITPRICE,0 as DOSE FROM D_ECIPE_MEDICINE_HANG,T_CODEX,T_CODEX_DETAIL WHERE D_ECIPE_MEDICINE_HANG.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND HANGID=:HANGID and T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO ";
                    QueryParameterCollection param = new QueryParameterCollection(1);
                    param.Add(":HANGID", hangId);
                    data.ExecuteDataset(entityDataSql, param, dataset, "D_ECIPE_MEDICINE");
                    return dataset;
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取未开票的免费药品数据
        /// </summary>
        /// <returns></returns>
        public DataSet FreeChargeEcipeMedicineData()
        {
            string entityDataSql = string.Empty;
            EcipeMedicineData dataset = new EcipeMedicineData();
            try
            {
                // Takes no parameters and selects hang medicine rows whose account record in
                // D_DETAIL_ACCOUNT_HANG matches on both HANGID and DETAILACCOUNTID. It keeps only
                // rows whose charge kind from S_CHARGE_KIND has the name '免费' and whose INVOICEID
                // is null or empty. REGISTEROFFICEID and DOCTORID are replaced by fixed literals.
                // Unlike SetFullEcipeMedicineData, this query always uses ROW_NUMBER() OVER() with
                // no branch on DatabaseType, and it selects no DOSE column.
                entityDataSql = "SELECT ROW_NUMBER()OVER() AS SERIALNO,D_ECIPE_MEDICINE_HANG.ORDERID,D_ECIPE_MEDICINE_HANG.LEECHDOMNO,D_ECIPE_MEDICINE_HANG.DIAGNOSEID,D_ECIPE_MEDICINE_HANG.AMOUNT,D_ECIPE_MEDICINE_HANG.UNITPRICE,D_ECIPE_MEDICINE_HANG.TOTALMONEY,'77' AS REGISTEROFFICEID,'0755' AS DOCTORID,D_ECIPE_MEDICINE_HANG.OPERATEDATE,D_ECIPE_MEDICINE_HANG.STOREROOMID,D_ECIPE_MEDICINE_HANG.DOSAGE,D_ECIPE_MEDICINE_HANG.OPERATORID,D_ECIPE_MEDICINE_HANG.CANCELMARK,D_ECIPE_MEDICINE_HANG.DETAILACCOUNTID,D_ECIPE_MEDICINE_HANG.ECIPENUM,T_CODEX.LEECHDOMCLASS AS SUMMARY, T_CODEX_DETAIL.TRADENAME AS LEECHDOMNAME,SPECS,UNIT,D_ECIPE_MEDICINE_HANG.SENDLEECHDOMMARK,T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.MEDICARETYPE,T_CODEX_DETAIL.RETAILPRICE AS OLDUNITPRICE FROM D_ECIPE_MEDICINE_HANG,T_CODEX,T_CODEX_DETAIL,D_DETAIL_ACCOUNT_HANG ,S_CHARGE_KIND WHERE D_ECIPE_MEDICINE_HANG.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND D_ECIPE_MEDICINE_HANG.HANGID = D_DETAIL_ACCOUNT_HANG.HANGID AND D_ECIPE_MEDICINE_HANG.DETAILACCOUNTID = D_DETAIL_ACCOUNT_HANG.DETAILACCOUNTID AND S_CHARGE_KIND.CHARGEKINDID = D_DETAIL_ACCOUNT_HANG.SICKTYPEID AND S_CHARGE_KIND.CHARGEKIND = '免费' AND (D_DETAIL_ACCOUNT_HANG.INVOICEID IS NULL OR D_DETAIL_ACCOUNT_HANG.INVOICEID = '')";
                // Uses the ExecuteDataset overload without a parameter collection, since the query
                // has no bind variables.
                data.ExecuteDataset(entityDataSql, dataset, "D_ECIPE_MEDICINE");
                return dataset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

    }
}
