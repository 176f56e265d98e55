/*
 * Reads and writes H_CHARGESEGMENTATION rows through one IDataAccess held in a field, which only
 * the second constructor sets. The write methods build a SqlStruct whose ParamFields pair each SQL
 * parameter with a DataRow column, then pass rows one at a time to ExecuteNonQuery. updateEntity
 * chooses INSERT, DELETE or UPDATE for each row by its RowState. The read methods and deleteAll
 * bind values into a QueryParameterCollection and run ExecuteDataset. Every method catches any
 * exception and rethrows it as a LogonException, with the original kept as the inner exception.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;
using EntityData.His.Inpatient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.Inpatient
{
	/// <summary>
	/// Data access for H_CHARGESEGMENTATION. A row is keyed by INHOSID, CURRENTINHOSMARK,
	/// DETAILACCOUNTID and ORDERID.
	/// </summary>
	public class ChargeSegmentationDAO : IEntityDAO
	{
        /// <summary>
        /// Every method uses this field and none checks it for null.
        /// </summary>
        private IDataAccess data;
		/// <summary>
		/// Leaves data null. Any later call then fails inside its try block, so the
		/// NullReferenceException reaches the caller wrapped in a LogonException.
		/// </summary>
		public ChargeSegmentationDAO()
		{
		}
        public ChargeSegmentationDAO(IDataAccess data)
        {
            this.data = data;
        }
		/// <summary>
		/// The DataSet must hold a table named H_CHARGESEGMENTATION. If it does not, the name
		/// lookup returns null, the foreach throws, and the caller gets a LogonException.
		/// </summary>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				// One SqlStruct serves every row. Only the row passed to ExecuteNonQuery changes
				// between calls.
				Sylatro.Data.SqlStruct sqlStruct=new Sylatro.Data.SqlStruct();
				sqlStruct.SqlString="INSERT INTO H_CHARGESEGMENTATION (AMOUNT,CHARGEKINDID,CURRENTINHOSMARK,DETAILACCOUNTID,INHOSID,ITEMID,MEDICARETYPE,MONEY,ORDERID,UNITPRICE) values (@AMOUNT,@CHARGEKINDID,@CURRENTINHOSMARK,@DETAILACCOUNTID,@INHOSID,@ITEMID,@MEDICARETYPE,@MONEY,@ORDERID,@UNITPRICE)";
				// Each pair names the SQL parameter first and then the DataRow column its value
				// comes from. All ten table columns are sent, the key columns included.
				sqlStruct.ParamFields=new Sylatro.Data.ParamField[]{
																	 new Sylatro.Data.ParamField("@AMOUNT","AMOUNT"),
																	 new Sylatro.Data.ParamField("@CHARGEKINDID","CHARGEKINDID"),
																	 new Sylatro.Data.ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
																	 new Sylatro.Data.ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
																	 new Sylatro.Data.ParamField("@INHOSID","INHOSID"),
																	 new Sylatro.Data.ParamField("@ITEMID","ITEMID"),
																	 new Sylatro.Data.ParamField("@MEDICARETYPE","MEDICARETYPE"),
																	 new Sylatro.Data.ParamField("@MONEY","MONEY"),
																	 new Sylatro.Data.ParamField("@ORDERID","ORDERID"),
																	 new Sylatro.Data.ParamField("@UNITPRICE","UNITPRICE")};
				// Inserts all rows whatever their RowState. A failure midway leaves the earlier
				// inserts in place unless the caller's IDataAccess wraps the loop in a
				// transaction.
				foreach(DataRow r in entityData.Tables["H_CHARGESEGMENTATION"].Rows)
				{
				    // Each row is a separate statement. Three rows mean three INSERTs, and the
				    // third can fail after the first two have been written.
				    data.ExecuteNonQuery(r,sqlStruct);
				}
			}
			catch(Exception ex)
			{
				// Only the message text is copied into the new exception. The original exception
				// and its stack trace remain reachable through InnerException.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}

		}
		/// <summary>
		/// Unchanged rows are not in the GetChanges copy, so they send no SQL. The switch has no
		/// default, so any other state is skipped.
		/// </summary>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				// Each case sets both SqlString and ParamFields before it executes, so the
				// statement from one row's case never carries over to the next row.
				Sylatro.Data.SqlStruct sqlStruct=new Sylatro.Data.SqlStruct();
				// GetChanges returns null when nothing changed, in which case there is nothing to save.
				// RejectChanges below acts only on the returned copy.
				DataSet changes=entityData.GetChanges();
				if(changes==null)
					return;
				// Statements run in table row order, not grouped by kind. A deleted row and an
				// added row with the same key run in whatever order they sit in the table.
				foreach(DataRow row in changes.Tables["H_CHARGESEGMENTATION"].Rows)
				{
					switch(row.RowState)
					{
						case DataRowState.Added:
							sqlStruct.SqlString="INSERT INTO H_CHARGESEGMENTATION (AMOUNT,CHARGEKINDID,CURRENTINHOSMARK,DETAILACCOUNTID,INHOSID,ITEMID,MEDICARETYPE,MONEY,ORDERID,UNITPRICE) values (@AMOUNT,@CHARGEKINDID,@CURRENTINHOSMARK,@DETAILACCOUNTID,@INHOSID,@ITEMID,@MEDICARETYPE,@MONEY,@ORDERID,@UNITPRICE)";
							sqlStruct.ParamFields=new Sylatro.Data.ParamField[]{
																				  new Sylatro.Data.ParamField("@AMOUNT","AMOUNT"),
																				  new Sylatro.Data.ParamField("@CHARGEKINDID","CHARGEKINDID"),
																				  new Sylatro.Data.ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
																				  new Sylatro.Data.ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
																				  new Sylatro.Data.ParamField("@INHOSID","INHOSID"),
																				  new Sylatro.Data.ParamField("@ITEMID","ITEMID"),
																				  new Sylatro.Data.ParamField("@MEDICARETYPE","MEDICARETYPE"),
																				  new Sylatro.Data.ParamField("@MONEY","MONEY"),
																				  new Sylatro.Data.ParamField("@ORDERID","ORDERID"),
																				  new Sylatro.Data.ParamField("@UNITPRICE","UNITPRICE")};
							// An Added row sends all ten columns, exactly as insertEntity does.
							data.ExecuteNonQuery(row,sqlStruct);
							break;
						case DataRowState.Deleted:
							sqlStruct.SqlString="DELETE FROM H_CHARGESEGMENTATION WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND DETAILACCOUNTID=@DETAILACCOUNTID AND ORDERID=@ORDERID";
							sqlStruct.ParamFields=new Sylatro.Data.ParamField[]{
																				  new Sylatro.Data.ParamField("@INHOSID","INHOSID"),
																				  new Sylatro.Data.ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
																				  new Sylatro.Data.ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
																				  new Sylatro.Data.ParamField("@ORDERID","ORDERID")};
							// The key of a Deleted row is only readable after its values are
							// restored, so this must come before ExecuteNonQuery.
							row.RejectChanges();
                            // After RejectChanges the row carries its loaded values. If a row's
                            // ORDERID was changed from 5 to 6 and the row was then deleted, the
                            // DELETE targets ORDERID 5.
                            data.ExecuteNonQuery(row, sqlStruct);
							break;
						case DataRowState.Modified:
							// The four key columns are not updated, and edits to them make the
							// WHERE clause match no row.
							sqlStruct.SqlString="UPDATE H_CHARGESEGMENTATION SET AMOUNT=@AMOUNT,CHARGEKINDID=@CHARGEKINDID,ITEMID=@ITEMID,MEDICARETYPE=@MEDICARETYPE,MONEY=@MONEY,UNITPRICE=@UNITPRICE WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND DETAILACCOUNTID=@DETAILACCOUNTID AND ORDERID=@ORDERID";
							sqlStruct.ParamFields=new Sylatro.Data.ParamField[]{
																				  new Sylatro.Data.ParamField("@AMOUNT","AMOUNT"),
																				  new Sylatro.Data.ParamField("@CHARGEKINDID","CHARGEKINDID"),
																				  new Sylatro.Data.ParamField("@ITEMID","ITEMID"),
																				  new Sylatro.Data.ParamField("@MEDICARETYPE","MEDICARETYPE"),
																				  new Sylatro.Data.ParamField("@MONEY","MONEY"),
																				  new Sylatro.Data.ParamField("@UNITPRICE","UNITPRICE"),
																				  new Sylatro.Data.ParamField("@INHOSID","INHOSID"),
																				  new Sylatro.Data.ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
																				  new Sylatro.Data.ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
																				  new Sylatro.Data.ParamField("@ORDERID","ORDERID")};
							// Values come from the current version. If AMOUNT was edited from 2 to
							// 3, the statement sets AMOUNT=3 for the row whose current key values
							// match.
							data.ExecuteNonQuery(row,sqlStruct);
							break;
					}
				}
			}
			catch(Exception ex)
			{
				// Statements that ran before the failure are not undone here. Whether they persist
				// depends on the IDataAccess.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// Every row in the table is used as a delete key, whatever its RowState. A Deleted row's
		/// values cannot be read through the current version, so such rows make the call throw.
		/// </summary>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			// Added and Modified rows are deleted by their current key values. A row whose key was
			// edited therefore deletes by the new key, not the loaded one.
			try
			{
				// All rows share one SqlStruct, and only the four key columns are read from each
				// row.
				Sylatro.Data.SqlStruct sqlStruct=new Sylatro.Data.SqlStruct();
				sqlStruct.SqlString="DELETE FROM H_CHARGESEGMENTATION WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND DETAILACCOUNTID=@DETAILACCOUNTID AND ORDERID=@ORDERID";
				sqlStruct.ParamFields=new Sylatro.Data.ParamField[]{
																	  new Sylatro.Data.ParamField("@INHOSID","INHOSID"),
																	  new Sylatro.Data.ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
																	  new Sylatro.Data.ParamField("@DETAILACCOUNTID","DETAILACCOUNTID"),
																	  new Sylatro.Data.ParamField("@ORDERID","ORDERID")};
				// The loop does not change the RowState of the caller's rows.
				foreach(DataRow r in entityData.Tables["H_CHARGESEGMENTATION"].Rows)
				{
                    // Deleting a key that no longer exists sends the same statement. Whether zero
                    // affected rows counts as an error is up to the executor.
                    data.ExecuteNonQuery(r, sqlStruct);
				}
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
        /// <summary>
        /// The one value is bound to all four key parameters, so a row matches only when all four
        /// key columns equal it.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			// This overload fits only data where all four key columns hold the same value.
			try
			{
				Sylatro.Data.SqlStruct sqlStruct=new Sylatro.Data.SqlStruct();
				string strSql="";
				// The typed DataSet is filled and returned even when no row matches.
				EntityData.His.Inpatient.ChargeSegmentationData objResultDataSet=new EntityData.His.Inpatient.ChargeSegmentationData();
				strSql="SELECT H_CHARGESEGMENTATION.AMOUNT,H_CHARGESEGMENTATION.CHARGEKINDID,H_CHARGESEGMENTATION.CURRENTINHOSMARK,H_CHARGESEGMENTATION.DETAILACCOUNTID,H_CHARGESEGMENTATION.INHOSID,H_CHARGESEGMENTATION.ITEMID,H_CHARGESEGMENTATION.MEDICARETYPE,H_CHARGESEGMENTATION.MONEY,H_CHARGESEGMENTATION.ORDERID,H_CHARGESEGMENTATION.UNITPRICE from H_CHARGESEGMENTATION WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND DETAILACCOUNTID=@DETAILACCOUNTID AND ORDERID=@ORDERID";
                // The 4 is the number of parameters bound below.
                QueryParameterCollection objParams = new QueryParameterCollection(4);

                objParams.Add("@INHOSID", strKeyValue);
                objParams.Add("@CURRENTINHOSMARK", strKeyValue);
                objParams.Add("@DETAILACCOUNTID", strKeyValue);
                objParams.Add("@ORDERID", strKeyValue);
                // The table name directs the result rows into the H_CHARGESEGMENTATION table of
                // the typed DataSet.
                data.ExecuteDataset(strSql, objParams, objResultDataSet, "H_CHARGESEGMENTATION");
				return objResultDataSet;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
        /// <summary>
        /// KeyValue must hold four items in the order INHOSID, CURRENTINHOSMARK, DETAILACCOUNTID,
        /// ORDERID.
        /// </summary>
        public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
		{
			// Items are read by index 0 to 3. With three items, KeyValue[3] throws
			// ArgumentOutOfRangeException, which is rethrown as a LogonException. Items past the
			// fourth are ignored.
			try
			{
				Sylatro.Data.SqlStruct sqlStruct=new Sylatro.Data.SqlStruct();
				string strSql="";
				EntityData.His.Inpatient.ChargeSegmentationData objResultDataSet=new EntityData.His.Inpatient.ChargeSegmentationData();
				strSql="SELECT H_CHARGESEGMENTATION.AMOUNT,H_CHARGESEGMENTATION.CHARGEKINDID,H_CHARGESEGMENTATION.CURRENTINHOSMARK,H_CHARGESEGMENTATION.DETAILACCOUNTID,H_CHARGESEGMENTATION.INHOSID,H_CHARGESEGMENTATION.ITEMID,H_CHARGESEGMENTATION.MEDICARETYPE,H_CHARGESEGMENTATION.MONEY,H_CHARGESEGMENTATION.ORDERID,H_CHARGESEGMENTATION.UNITPRICE from H_CHARGESEGMENTATION WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK AND DETAILACCOUNTID=@DETAILACCOUNTID AND ORDERID=@ORDERID";
                QueryParameterCollection objParams = new QueryParameterCollection(4);

                // ArrayList items are passed as objects, so each one's type must suit its column.
                objParams.Add("@INHOSID", KeyValue[0]);
                objParams.Add("@CURRENTINHOSMARK", KeyValue[1]);
                objParams.Add("@DETAILACCOUNTID", KeyValue[2]);
                objParams.Add("@ORDERID", KeyValue[3]);
                data.ExecuteDataset(strSql, objParams, objResultDataSet, "H_CHARGESEGMENTATION");
				return objResultDataSet;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
        /// <summary>
        /// 根据发票号查找结算明细
        /// </summary>
        /// <param name="invoiceID"></param>
        /// <returns></returns>
        public DataSet FindByInvoiceID(string invoiceID)
        {
            try
            {
                // The name differs from the other methods, but the role is the same: the typed
                // DataSet that receives the rows.
                EntityData.His.Inpatient.ChargeSegmentationData objResutlDataSet = new EntityData.His.Inpatient.ChargeSegmentationData();
                // Only balance records with OPERATETYPE = 3 count. The inner joins drop a charge
                // row if the admission has no H_LEAVEHOS_RECORD, or if its charge kind, item,
                // invoice item or MEDICARETYPE has no lookup row. More than one matching balance
                // or leave record for the same admission repeats each charge row.
                string sqlstr = " SELECT H_BALANCE_RECORD.INVOICEID,H_CHARGESEGMENTATION.*,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,T_CHECK_TYPE.CHECKTYPE,S_CHARGE_KIND.CHARGEKIND,T_INHOSINVOICEITEM.INVOICEITEM AS SUMMARY  FROM H_BALANCE_RECORD,H_CHARGESEGMENTATION,D_SUMMARY_INFO,T_CHECK_TYPE,H_LEAVEHOS_RECORD,S_CHARGE_KIND,T_INHOSINVOICEITEM  WHERE  H_BALANCE_RECORD.INVOICEID = @INVOICEID AND H_BALANCE_RECORD.INHOSID = H_CHARGESEGMENTATION.INHOSID  AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_CHARGESEGMENTATION.CURRENTINHOSMARK  AND H_BALANCE_RECORD.OPERATETYPE = 3  AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOS_RECORD.INHOSID  AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK  AND H_CHARGESEGMENTATION.CHARGEKINDID = S_CHARGE_KIND.CHARGEKINDID  AND H_CHARGESEGMENTATION.ITEMID = D_SUMMARY_INFO.ITEMID  AND D_SUMMARY_INFO.INHOSINVOICEID = T_INHOSINVOICEITEM.INVOICEID  AND H_CHARGESEGMENTATION.MEDICARETYPE = T_CHECK_TYPE.CHECKID ";

                // invoiceID is bound only to H_BALANCE_RECORD.INVOICEID. Every charge row comes
                // from the balance records that carry this invoice.
                QueryParameterCollection objParams = new QueryParameterCollection(1);
                objParams.Add("@INVOICEID", invoiceID);
                // The joined columns INVOICEID, CHARGEITEM, UNIT, CHECKTYPE, CHARGEKIND and
                // SUMMARY are returned under the H_CHARGESEGMENTATION table name, alongside the
                // table's own columns.
                data.ExecuteDataset(sqlstr, objParams, objResutlDataSet, "H_CHARGESEGMENTATION");
                return objResutlDataSet;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除所有
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="currentinhosmark"></param>
        public void deleteAll(string inhosid, int currentinhosmark)
        {
            try
            {
                // Matches on two of the four key columns, so every row for that INHOSID and
                // CURRENTINHOSMARK pair is removed, whatever its DETAILACCOUNTID or ORDERID. For
                // example, inhosid A with mark 2 deletes all of A's mark-2 rows and leaves A's
                // mark-1 rows.
                string sqlstr = "DELETE FROM H_CHARGESEGMENTATION WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK ";
                QueryParameterCollection objParams = new QueryParameterCollection(2);

                objParams.Add("@INHOSID", inhosid);
                // The mark is bound as an int, while inhosid is bound as a string.
                objParams.Add("@CURRENTINHOSMARK", currentinhosmark);

                // The DELETE runs through ExecuteDataset, and the result is discarded.
                data.ExecuteDataset(sqlstr, objParams);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }

        }
    }
}
