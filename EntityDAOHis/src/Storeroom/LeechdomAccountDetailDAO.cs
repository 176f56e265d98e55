/*
 * Reads and writes rows of the T_LEECHDOM_ACCOUNTDETAIL ledger table through the Sylatro
 * IDataAccess layer, as an IEntityDAO implementation. Most methods run against the IDataAccess
 * held in the field, which only the second constructor sets; this class never opens or closes it.
 * The three string-keyed delete methods (two deleteEntity overloads and deleteData) instead
 * create, open and close their own connection from DataAccessFactory. The DataSet-based writes run
 * one statement per row of the DataSet's T_LEECHDOM_ACCOUNTDETAIL table, mapping parameters to row
 * columns through ParamField. Reads fill either a new LeechdomAccountDetailData under that table
 * name or a plain DataSet, and failures inside each method's try block are rethrown as
 * LogonException.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Storeroom
{
	/// <summary>
	/// 非备药材在药库账表
	/// </summary>
	public class LeechdomAccountDetailDAO : IEntityDAO
	{
		/// <summary>
		/// Set only by the second constructor; every method except the three that build their own
		/// connection reads it, so those methods need an instance created with that constructor.
		/// </summary>
		private IDataAccess data;

		/// <summary>
		/// Leaves the data field unset; only the two string-keyed deleteEntity overloads and
		/// deleteData do not depend on it.
		/// </summary>
		public LeechdomAccountDetailDAO()
		{
		}
		/// <summary>
		/// Keeps the caller's data-access object as is; nothing in this class opens, closes or
		/// replaces it afterwards.
		/// </summary>
		public LeechdomAccountDetailDAO(IDataAccess data)
		{
			this.data = data;
		}
		#region IEntityDAO 成员

		/// <summary>
		/// Inserts every row of the T_LEECHDOM_ACCOUNTDETAIL table regardless of RowState, one
		/// ExecuteNonQuery per row. If the DataSet has no table of that name the Tables indexer
		/// returns null, the loop throws, and the catch rethrows it as LogonException. Rows
		/// executed before a failing row are not undone by this method.
		/// </summary>
		public void insertEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sql = new SqlStruct();

				// Names all 25 columns, ID included, so each row must already carry its key value;
				// nothing here generates one.
				sql.SqlString = @"INSERT INTO T_LEECHDOM_ACCOUNTDETAIL	(BORROWAMOUNT,BORROWLEAD,BORROWMONEY,BORROWRETAILPRICE,ID,LEADAMOUNT,LEADMONEY,LEADRETAILPRICE,LEECHDOMNO,MARK,OFFICEID,OPERATEDATE,OPERATEDMONTH,OPERATEDYEAR,OPERATORID,STOREROOMID,SUMMARY,TERMENDAMOUNT,TERMENDMONEY,VOUCHERNO,VOUCHERTYPE,STARTDATETIME,ENDDATETIME,STOCKUNITID,OPERATIONDATE) values (@BORROWAMOUNT,@BORROWLEAD,@BORROWMONEY,@BORROWRETAILPRICE,@ID,@LEADAMOUNT,@LEADMONEY,@LEADRETAILPRICE,@LEECHDOMNO,@MARK,@OFFICEID,@OPERATEDATE,@OPERATEDMONTH,@OPERATEDYEAR,@OPERATORID,@STOREROOMID,@SUMMARY,@TERMENDAMOUNT,@TERMENDMONEY,@VOUCHERNO,@VOUCHERTYPE,@STARTDATETIME,@ENDDATETIME,@STOCKUNITID,@OPERATIONDATE)";
				// Each ParamField pairs a SQL parameter with the row column named beside it; the
				// list order follows the column list of the INSERT text.
				sql.ParamFields = new ParamField[]{

													  new ParamField("@BORROWAMOUNT","BORROWAMOUNT"),
													  new ParamField("@BORROWLEAD","BORROWLEAD"),
													  new ParamField("@BORROWMONEY","BORROWMONEY"),
													  new ParamField("@BORROWRETAILPRICE","BORROWRETAILPRICE"),
													  new ParamField("@ID","ID"),
													  new ParamField("@LEADAMOUNT","LEADAMOUNT"),
													  new ParamField("@LEADMONEY","LEADMONEY"),
													  new ParamField("@LEADRETAILPRICE","LEADRETAILPRICE"),
													  new ParamField("@LEECHDOMNO","LEECHDOMNO"),
													  new ParamField("@MARK","MARK"),
													  new ParamField("@OFFICEID","OFFICEID"),
													  new ParamField("@OPERATEDATE","OPERATEDATE"),
													  new ParamField("@OPERATEDMONTH","OPERATEDMONTH"),
													  new ParamField("@OPERATEDYEAR","OPERATEDYEAR"),
													  new ParamField("@OPERATORID","OPERATORID"),
													  new ParamField("@STOREROOMID","STOREROOMID"),
													  new ParamField("@SUMMARY","SUMMARY"),
													  new ParamField("@TERMENDAMOUNT","TERMENDAMOUNT"),
													  new ParamField("@TERMENDMONEY","TERMENDMONEY"),
													  new ParamField("@VOUCHERNO","VOUCHERNO"),
													  new ParamField("@VOUCHERTYPE","VOUCHERTYPE"),
													  new ParamField("@STARTDATETIME","STARTDATETIME"),
													  new ParamField("@ENDDATETIME","ENDDATETIME"),
													  new ParamField("@STOCKUNITID","STOCKUNITID"),
													  new ParamField("@OPERATIONDATE","OPERATIONDATE")};

				// The same SqlStruct serves every row, since neither the statement nor its
				// parameter mapping changes between rows.
				foreach (DataRow row in entityData.Tables["T_LEECHDOM_ACCOUNTDETAIL"].Rows)
				{
					data.ExecuteNonQuery(row, sql);
				}
			}
			catch (Exception ex)
			{
				// Keeps the original message and passes the exception on as the inner one; each
				// data method here ends with the same wrapping, so callers see data-layer failures
				// as LogonException.
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Saves pending changes by RowState: added rows are inserted, deleted rows are removed by
		/// ID and modified rows are updated by ID. The switch has no branch for any other state, so
		/// such rows are skipped. All work is done on the copy from GetChanges, and AcceptChanges
		/// is not called here.
		/// </summary>
		public void updateEntity(System.Data.DataSet entityData)
		{
			try
			{
				// One SqlStruct is reused for all rows; each case overwrites both SqlString and
				// ParamFields before executing, so a row never runs with the statement set for the
				// row before it.
				SqlStruct sql = new SqlStruct();

				DataSet changeData = entityData.GetChanges();
				// GetChanges returns null when nothing changed; with no added, deleted or modified
				// row in the set there is nothing to save, so the method returns at once.
				if (changeData == null)
				{
					return;
				}
				// Rows are handled in table order, so inserts, deletes and updates run interleaved
				// in the order the rows sit in the table, not grouped by kind.
				foreach (DataRow row in changeData.Tables["T_LEECHDOM_ACCOUNTDETAIL"].Rows)
				{
					switch (row.RowState)
					{
						case DataRowState.Added:
							// Same statement and column list as insertEntity; a change to the
							// table layout has to be made in both places.
							sql.SqlString = @"INSERT INTO T_LEECHDOM_ACCOUNTDETAIL	(BORROWAMOUNT,BORROWLEAD,BORROWMONEY,BORROWRETAILPRICE,ID,LEADAMOUNT,LEADMONEY,LEADRETAILPRICE,LEECHDOMNO,MARK,OFFICEID,OPERATEDATE,OPERATEDMONTH,OPERATEDYEAR,OPERATORID,STOREROOMID,SUMMARY,TERMENDAMOUNT,TERMENDMONEY,VOUCHERNO,VOUCHERTYPE,STARTDATETIME,ENDDATETIME,STOCKUNITID,OPERATIONDATE) values (@BORROWAMOUNT,@BORROWLEAD,@BORROWMONEY,@BORROWRETAILPRICE,@ID,@LEADAMOUNT,@LEADMONEY,@LEADRETAILPRICE,@LEECHDOMNO,@MARK,@OFFICEID,@OPERATEDATE,@OPERATEDMONTH,@OPERATEDYEAR,@OPERATORID,@STOREROOMID,@SUMMARY,@TERMENDAMOUNT,@TERMENDMONEY,@VOUCHERNO,@VOUCHERTYPE,@STARTDATETIME,@ENDDATETIME,@STOCKUNITID,@OPERATIONDATE)";
							sql.ParamFields = new ParamField[]{

																  new ParamField("@BORROWAMOUNT","BORROWAMOUNT"),
																  new ParamField("@BORROWLEAD","BORROWLEAD"),
																  new ParamField("@BORROWMONEY","BORROWMONEY"),
																  new ParamField("@BORROWRETAILPRICE","BORROWRETAILPRICE"),
																  new ParamField("@ID","ID"),
																  new ParamField("@LEADAMOUNT","LEADAMOUNT"),
																  new ParamField("@LEADMONEY","LEADMONEY"),
																  new ParamField("@LEADRETAILPRICE","LEADRETAILPRICE"),
																  new ParamField("@LEECHDOMNO","LEECHDOMNO"),
																  new ParamField("@MARK","MARK"),
																  new ParamField("@OFFICEID","OFFICEID"),
																  new ParamField("@OPERATEDATE","OPERATEDATE"),
																  new ParamField("@OPERATEDMONTH","OPERATEDMONTH"),
																  new ParamField("@OPERATEDYEAR","OPERATEDYEAR"),
																  new ParamField("@OPERATORID","OPERATORID"),
																  new ParamField("@STOREROOMID","STOREROOMID"),
																  new ParamField("@SUMMARY","SUMMARY"),
																  new ParamField("@TERMENDAMOUNT","TERMENDAMOUNT"),
																  new ParamField("@TERMENDMONEY","TERMENDMONEY"),
																  new ParamField("@VOUCHERNO","VOUCHERNO"),
																  new ParamField("@VOUCHERTYPE","VOUCHERTYPE"),
																  new ParamField("@STARTDATETIME","STARTDATETIME"),
																  new ParamField("@ENDDATETIME","ENDDATETIME"),
																  new ParamField("@STOCKUNITID","STOCKUNITID"),
																  new ParamField("@OPERATIONDATE","OPERATIONDATE")};

							data.ExecuteNonQuery(row, sql);
							break;
						case DataRowState.Deleted:
							sql.SqlString = "DELETE FROM T_LEECHDOM_ACCOUNTDETAIL WHERE ID=@ID";
							sql.ParamFields = new ParamField[]{
																  new ParamField("@ID","ID")};
							// A Deleted row's current values cannot be read, so RejectChanges
							// restores its original values and makes ID readable for the
							// parameter. It acts on the GetChanges copy, so the caller's own row
							// stays Deleted.
							row.RejectChanges();
							data.ExecuteNonQuery(row, sql);
							break;
						case DataRowState.Modified:
							// ID is not in the SET list; it appears only in WHERE to select the
							// row, so each modified DataRow updates the record with that ID.
							sql.SqlString = @"UPDATE T_LEECHDOM_ACCOUNTDETAIL SET BORROWAMOUNT=@BORROWAMOUNT,BORROWLEAD=@BORROWLEAD,BORROWMONEY=@BORROWMONEY,BORROWRETAILPRICE=@BORROWRETAILPRICE,LEADAMOUNT=@LEADAMOUNT,LEADMONEY=@LEADMONEY,LEADRETAILPRICE=@LEADRETAILPRICE,LEECHDOMNO=@LEECHDOMNO,MARK=@MARK,OFFICEID=@OFFICEID,OPERATEDATE=@OPERATEDATE,OPERATEDMONTH=@OPERATEDMONTH,OPERATEDYEAR=@OPERATEDYEAR,OPERATORID=@OPERATORID,STOREROOMID=@STOREROOMID,SUMMARY=@SUMMARY,TERMENDAMOUNT=@TERMENDAMOUNT,TERMENDMONEY=@TERMENDMONEY,VOUCHERNO=@VOUCHERNO,VOUCHERTYPE=@VOUCHERTYPE,STARTDATETIME=@STARTDATETIME,ENDDATETIME=@ENDDATETIME,STOCKUNITID=@STOCKUNITID,OPERATIONDATE=@OPERATIONDATE WHERE ID=@ID";
							sql.ParamFields = new ParamField[]{

																  new ParamField("@BORROWAMOUNT","BORROWAMOUNT"),
																  new ParamField("@BORROWLEAD","BORROWLEAD"),
																  new ParamField("@BORROWMONEY","BORROWMONEY"),
																  new ParamField("@BORROWRETAILPRICE","BORROWRETAILPRICE"),
																  new ParamField("@LEADAMOUNT","LEADAMOUNT"),
																  new ParamField("@LEADMONEY","LEADMONEY"),
																  new ParamField("@LEADRETAILPRICE","LEADRETAILPRICE"),
																  new ParamField("@LEECHDOMNO","LEECHDOMNO"),
																  new ParamField("@MARK","MARK"),
																  new ParamField("@OFFICEID","OFFICEID"),
																  new ParamField("@OPERATEDATE","OPERATEDATE"),
																  new ParamField("@OPERATEDMONTH","OPERATEDMONTH"),
																  new ParamField("@OPERATEDYEAR","OPERATEDYEAR"),
																  new ParamField("@OPERATORID","OPERATORID"),
																  new ParamField("@STOREROOMID","STOREROOMID"),
																  new ParamField("@SUMMARY","SUMMARY"),
																  new ParamField("@TERMENDAMOUNT","TERMENDAMOUNT"),
																  new ParamField("@TERMENDMONEY","TERMENDMONEY"),
																  new ParamField("@VOUCHERNO","VOUCHERNO"),
																  new ParamField("@VOUCHERTYPE","VOUCHERTYPE"),
																  new ParamField("@ID","ID"),
																  new ParamField("@STARTDATETIME","STARTDATETIME"),
																  new ParamField("@ENDDATETIME","ENDDATETIME"),
																  new ParamField("@STOCKUNITID","STOCKUNITID"),
																  new ParamField("@OPERATIONDATE","OPERATIONDATE")};

							data.ExecuteNonQuery(row, sql);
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
		/// Unlike updateEntity, ignores RowState and issues one DELETE by ID for each row present
		/// in the table.
		/// </summary>
		public void deleteEntity(System.Data.DataSet entityData)
		{
			try
			{
				SqlStruct sql = new SqlStruct();

				sql.SqlString = "DELETE FROM T_LEECHDOM_ACCOUNTDETAIL WHERE ID=@ID";
				sql.ParamFields = new ParamField[]{
													  new ParamField("@ID","ID")};

				foreach (DataRow row in entityData.Tables["T_LEECHDOM_ACCOUNTDETAIL"].Rows)
				{
					data.ExecuteNonQuery(row, sql);
				}
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Fetches one record by ID into a new LeechdomAccountDetailData under the
		/// T_LEECHDOM_ACCOUNTDETAIL table name. The SELECT lists 21 of the 25 columns insertEntity
		/// writes; STARTDATETIME, ENDDATETIME, STOCKUNITID and OPERATIONDATE are not selected. An
		/// ID with no match yields no rows.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
		{
			try
			{
				SqlStruct sql = new SqlStruct();

				string sql_cmd = "";
				QueryParameterCollection param;
				EntityData.His.Storeroom.LeechdomAccountDetailData myDataSet = new EntityData.His.Storeroom.LeechdomAccountDetailData();
				sql_cmd =  @"SELECT T_LEECHDOM_ACCOUNTDETAIL.BORROWAMOUNT,T_LEECHDOM_ACCOUNTDETAIL.BORROWLEAD,T_LEECHDOM_ACCOUNTDETAIL.BORROWMONEY,T_LEECHDOM_ACCOUNTDETAIL.BORROWRETAILPRICE,T_LEECHDOM_ACCOUNTDETAIL.ID,T_LEECHDOM_ACCOUNTDETAIL.LEADAMOUNT,T_LEECHDOM_ACCOUNTDETAIL.LEADMONEY,T_LEECHDOM_ACCOUNTDETAIL.LEADRETAILPRICE,T_LEECHDOM_ACCOUNTDETAIL.LEECHDOMNO,T_LEECHDOM_ACCOUNTDETAIL.MARK,T_LEECHDOM_ACCOUNTDETAIL.OFFICEID,T_LEECHDOM_ACCOUNTDETAIL.OPERATEDATE,T_LEECHDOM_ACCOUNTDETAIL.OPERATEDMONTH,T_LEECHDOM_ACCOUNTDETAIL.OPERATEDYEAR,T_LEECHDOM_ACCOUNTDETAIL.OPERATORID,T_LEECHDOM_ACCOUNTDETAIL.STOREROOMID,T_LEECHDOM_ACCOUNTDETAIL.SUMMARY,T_LEECHDOM_ACCOUNTDETAIL.TERMENDAMOUNT,T_LEECHDOM_ACCOUNTDETAIL.TERMENDMONEY,T_LEECHDOM_ACCOUNTDETAIL.VOUCHERNO,T_LEECHDOM_ACCOUNTDETAIL.VOUCHERTYPE from T_LEECHDOM_ACCOUNTDETAIL WHERE ID=@ID";
				param = new QueryParameterCollection(1);
				param.Add("@ID",strKeyValue);
				data.ExecuteDataset(sql_cmd, param, myDataSet, "T_LEECHDOM_ACCOUNTDETAIL");
				return myDataSet;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Runs the same query as the single-key overload with only the first list element as ID.
		/// Further elements are ignored, and an empty list makes KeyValue[0] throw
		/// ArgumentOutOfRangeException, which reaches the caller as LogonException.
		/// </summary>
		public System.Data.DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
		{
			try
			{
				SqlStruct sql = new SqlStruct();

				string sql_cmd = "";
				QueryParameterCollection param;
				EntityData.His.Storeroom.LeechdomAccountDetailData myDataSet = new EntityData.His.Storeroom.LeechdomAccountDetailData();

				sql_cmd = @"SELECT T_LEECHDOM_ACCOUNTDETAIL.BORROWAMOUNT,T_LEECHDOM_ACCOUNTDETAIL.BORROWLEAD,T_LEECHDOM_ACCOUNTDETAIL.BORROWMONEY,T_LEECHDOM_ACCOUNTDETAIL.BORROWRETAILPRICE,T_LEECHDOM_ACCOUNTDETAIL.ID,T_LEECHDOM_ACCOUNTDETAIL.LEADAMOUNT,T_LEECHDOM_ACCOUNTDETAIL.LEADMONEY,T_LEECHDOM_ACCOUNTDETAIL.LEADRETAILPRICE,T_LEECHDOM_ACCOUNTDETAIL.LEECHDOMNO,T_LEECHDOM_ACCOUNTDETAIL.MARK,T_LEECHDOM_ACCOUNTDETAIL.OFFICEID,T_LEECHDOM_ACCOUNTDETAIL.OPERATEDATE,T_LEECHDOM_ACCOUNTDETAIL.OPERATEDMONTH,T_LEECHDOM_ACCOUNTDETAIL.OPERATEDYEAR,T_LEECHDOM_ACCOUNTDETAIL.OPERATORID,T_LEECHDOM_ACCOUNTDETAIL.STOREROOMID,T_LEECHDOM_ACCOUNTDETAIL.SUMMARY,T_LEECHDOM_ACCOUNTDETAIL.TERMENDAMOUNT,T_LEECHDOM_ACCOUNTDETAIL.TERMENDMONEY,T_LEECHDOM_ACCOUNTDETAIL.VOUCHERNO,T_LEECHDOM_ACCOUNTDETAIL.VOUCHERTYPE from T_LEECHDOM_ACCOUNTDETAIL WHERE ID=@ID";
				param = new QueryParameterCollection(1);
				param.Add("@ID",KeyValue[0]);
				data.ExecuteDataset(sql_cmd, param, myDataSet, "T_LEECHDOM_ACCOUNTDETAIL");
				return myDataSet;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据药剂科室查询该药库在时间段内的期初账目
		/// </summary>
		/// <param name="storeroomId"></param>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>
		public System.Data.DataSet FindAll(string storeroomId, string startTime, string endTime)
		{
			try
			{
				string sql_cmd = "";
				QueryParameterCollection param = new QueryParameterCollection();
				EntityData.His.Storeroom.LeechdomAccountDetailData myDataSet = new EntityData.His.Storeroom.LeechdomAccountDetailData();

				// Returns rows whose VOUCHERTYPE equals the fixed literal that FindOperationData
				// excludes, with OPERATIONDATE in the half-open range [start, end). The query
				// joins T_CODEX and T_CODEX_DETAIL to add LEECHDOMCLASS, LEECHDOMNAME, SPECS, UNIT
				// and PACK, and the inner join drops ledger rows whose LEECHDOMNO has no matching
				// detail row. Example: a start at midnight of day D and an end at midnight of D+1
				// gives exactly day D's rows.
				sql_cmd = "SELECT T_LEECHDOM_ACCOUNTDETAIL.*,TC.LEECHDOMCLASS,TD.TRADENAME AS LEECHDOMNAME,TD.SPECS,TD.UNIT,TD.PACK  FROM T_LEECHDOM_ACCOUNTDETAIL,T_CODEX TC,T_CODEX_DETAIL TD WHERE STOREROOMID = @STOREROOMID AND OPERATIONDATE >= @STARTTIME AND OPERATIONDATE < @ENDTIME AND VOUCHERTYPE = '期初维护单' AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.LEECHDOMDETAILNO = T_LEECHDOM_ACCOUNTDETAIL.LEECHDOMNO ORDER BY T_LEECHDOM_ACCOUNTDETAIL.OPERATEDATE";
				param.Add("@STOREROOMID",storeroomId);
				// Convert.ToDateTime parses with the current culture and throws FormatException on
				// text it cannot read; a null string yields DateTime.MinValue.
				param.Add("@STARTTIME",System.Convert.ToDateTime(startTime));
				param.Add("@ENDTIME",System.Convert.ToDateTime(endTime));
				data.ExecuteDataset(sql_cmd, param, myDataSet, "T_LEECHDOM_ACCOUNTDETAIL");
				return myDataSet;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// 根据药库查询操作流水数据
        /// </summary>
        /// <param name="storeroomId">药库ID</param>
        /// <param name="leechdomNo">药品ID</param>
        /// <returns></returns>
        public DataSet FindOperationData(string storeroomId, string leechdomNo)
        {
            try
            {
                string sqlString = "";
                QueryParameterCollection param = new QueryParameterCollection();
                EntityData.His.Storeroom.LeechdomAccountDetailData myDataSet = new EntityData.His.Storeroom.LeechdomAccountDetailData();
                // Complement of the opening-voucher query: all rows for one drug in one storeroom
                // whose VOUCHERTYPE is anything other than that literal, ordered by OPERATEDATE.
                // Rows with a NULL VOUCHERTYPE match neither query, since <> compared with NULL is
                // not true in SQL.
                sqlString = @" SELECT * FROM T_LEECHDOM_ACCOUNTDETAIL WHERE STOREROOMID = @STOREROOMID AND LEECHDOMNO = @LEECHDOMNO AND VOUCHERTYPE <> '期初维护单' ORDER BY T_LEECHDOM_ACCOUNTDETAIL.OPERATEDATE";

                param.Add("@STOREROOMID", storeroomId);
                param.Add("@LEECHDOMNO", leechdomNo);
                data.ExecuteDataset(sqlString, param, myDataSet, "T_LEECHDOM_ACCOUNTDETAIL");

                return myDataSet;
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }
        /// <summary>
        /// 查询出非期初数据是否存在
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <returns></returns>
        public int FindOperationData(string storeroomId)
        {
            try
            {
                string sqlString = "";
                int intReturn = 0;
                QueryParameterCollection param = new QueryParameterCollection();
                // Counts rows of the storeroom whose VOUCHERTYPE is not the opening literal.
                // Example: two opening rows and three rows of other voucher types give 3. A result
                // of 0 means the storeroom has only opening rows, or no rows at all.
                sqlString = @" SELECT COUNT(*) FROM T_LEECHDOM_ACCOUNTDETAIL WHERE STOREROOMID = @STOREROOMID AND VOUCHERTYPE <> '期初维护单'";

                param.Add("@STOREROOMID", storeroomId);
                // Convert.ToInt32 accepts whichever numeric type the provider returns for
                // COUNT(*).
                intReturn = Convert.ToInt32(data.ExecuteScalar(sqlString, param));

                return intReturn;
            }
            catch (Exception objEx)
            {
                throw new LogonException(objEx.Message, objEx);
            }
        }

		/// <summary>
		/// 根据药房科室查询启用药库的最大时间
		/// </summary>
		/// <param name="storeroomId"></param>
		/// <returns></returns>
		public DataSet FindMaxTime(string storeroomId, string leechdomNo)
		{
			try
			{
				string sqlString = "";
				QueryParameterCollection param = new QueryParameterCollection();
				DataSet dsTemp = new DataSet();
				
				// MAX without GROUP BY always yields exactly one row. When the storeroom has no
				// rows for the drug, that row's ENDDATETIME is NULL (DBNull in the DataSet), so it
				// has to be checked before converting.
				sqlString = @" SELECT MAX(ENDDATETIME) AS ENDDATETIME FROM T_LEECHDOM_ACCOUNTDETAIL WHERE STOREROOMID = @STOREROOMID AND LEECHDOMNO = @LEECHDOMNO";

				param.Add("@STOREROOMID",storeroomId);
				param.Add("@LEECHDOMNO",leechdomNo);
				data.ExecuteDataset(sqlString, param, dsTemp);

				return dsTemp;
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message, objEx);
			}
		}
		/// <summary>
		/// 根据药库代码和药品Id查询时间列表
		/// </summary>
		/// <param name="storeroomId"></param>
		/// <param name="leechdomNo"></param>
		/// <returns></returns>
		public DataSet FindStartDateTimeAndEndDateTime(string storeroomId, string leechdomNo)
		{
			try
			{
				string sqlString = "";
				QueryParameterCollection param = new QueryParameterCollection();
				DataSet dsTemp = new DataSet();
				
				// DISTINCT collapses the many rows of one period into a single
				// STARTDATETIME/ENDDATETIME pair. Pairs are sorted newest ENDDATETIME first, so
				// the first row is the latest period for this drug.
				sqlString = @" SELECT DISTINCT STARTDATETIME,ENDDATETIME FROM T_LEECHDOM_ACCOUNTDETAIL WHERE STOREROOMID = @STOREROOMID AND LEECHDOMNO = @LEECHDOMNO ORDER BY ENDDATETIME DESC";

				param.Add("@STOREROOMID",storeroomId);
				param.Add("@LEECHDOMNO",leechdomNo);
				data.ExecuteDataset(sqlString, param, dsTemp);

				return dsTemp;
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message, objEx);
			}
		}
		/// <summary>
		/// 根据药库和药品ID查询账目明细（按照操作时间排序）
		/// </summary>
		/// <param name="storeroomId"></param>
		/// <param name="leechdomNo"></param>
		/// <returns></returns>
		public DataSet FindAll(string storeroomId, string leechdomNo)
		{
			try
			{
				string sqlString = "";
				QueryParameterCollection param = new QueryParameterCollection();
				EntityData.His.Storeroom.LeechdomAccountDetailData myDataSet = new EntityData.His.Storeroom.LeechdomAccountDetailData();

				// Returns every row for the drug in the storeroom, opening and other voucher types
				// together, ordered only by OPERATEDATE; rows with equal OPERATEDATE have no
				// defined order.
				sqlString = @" SELECT * FROM T_LEECHDOM_ACCOUNTDETAIL WHERE STOREROOMID = @STOREROOMID AND LEECHDOMNO = @LEECHDOMNO ORDER BY OPERATEDATE";

				param.Add("@STOREROOMID",storeroomId);
				param.Add("@LEECHDOMNO",leechdomNo);
				data.ExecuteDataset(sqlString, param, myDataSet, "T_LEECHDOM_ACCOUNTDETAIL");

				return myDataSet;
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message, objEx);
			}
		}
		/// <summary>
		/// 根据药库药品查询最新的一条账目明细
		/// </summary>
		/// <param name="storeroomId"></param>
		/// <param name="leechdomNo"></param>
		/// <returns></returns>
		public DataSet FindLeechdomAccountDetail(string storeroomId, string leechdomNo)
		{
			try
			{
				string sqlString = "";
				QueryParameterCollection param = new QueryParameterCollection();
				EntityData.His.Storeroom.LeechdomAccountDetailData myDataSet = new EntityData.His.Storeroom.LeechdomAccountDetailData();

				// "Latest" here means the row with the largest ID for this storeroom and drug, not
				// the latest date. If nothing matches, the subquery gives NULL, Id = NULL matches
				// no row, and the table comes back empty.
				sqlString = @"select * from T_Leechdom_AccountDetail where Id = (select max(Id) from T_Leechdom_AccountDetail where STOREROOMID = @STOREROOMID and LeechdomNo = @LEECHDOMNO)";
				
				param.Add("@STOREROOMID",storeroomId);
				param.Add("@LEECHDOMNO",leechdomNo);
				data.ExecuteDataset(sqlString, param, myDataSet, "T_LEECHDOM_ACCOUNTDETAIL");

				return myDataSet;
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message, objEx);
			}
		}

		public DataSet FindLeechdomAccountDetail(string storeroomId, string leechdomNo, string summary)
		{
			try
			{
				string sqlString = "";
				QueryParameterCollection param = new QueryParameterCollection();
				EntityData.His.Storeroom.LeechdomAccountDetailData myDataSet = new EntityData.His.Storeroom.LeechdomAccountDetailData();

				// Applies the SUMMARY filter inside the subquery, so the result is the highest-ID
				// row with that summary even when rows with other summaries have higher IDs.
				sqlString = @"SELECT * FROM T_LEECHDOM_ACCOUNTDETAIL WHERE ID = (SELECT MAX(ID) FROM T_LEECHDOM_ACCOUNTDETAIL WHERE SUMMARY = @SUMMARY AND STOREROOMID = @STOREROOMID AND LEECHDOMNO = @LEECHDOMNO)";

				param.Add("@STOREROOMID", storeroomId);
				param.Add("@LEECHDOMNO", leechdomNo);
				param.Add("@SUMMARY", summary);
				data.ExecuteDataset(sqlString, param, myDataSet, "T_LEECHDOM_ACCOUNTDETAIL");

				return myDataSet;
			}
			catch (Exception objEx)
			{
				throw new LogonException(objEx.Message, objEx);
			}
		}

		public void deleteEntity(string StoreRoomID,string EndTime,string leechdomNo)
		{
            // Creates a separate IDataAccess from the factory; this local variable shadows the
            // field, so the delete does not go through the field's connection.
            IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            // Called before the try, so a failure to open is not wrapped as LogonException and the
            // finally that closes is not reached.
            data.Open();
            try
            {
                // Uses ':' parameter markers, unlike the '@' markers in the queries that run on
                // the field; each QueryParameterCollection entry uses the same marker as its SQL
                // text. Removes one drug's rows whose ENDDATETIME equals the parsed value exactly,
                // time of day included.
                string sqlCommand = @"DELETE  FROM T_LEECHDOM_ACCOUNTDETAIL  WHERE STOREROOMID=:STOREROOMID AND ENDDATETIME=:ENDTIME AND LEECHDOMNO = :LEECHDOMNO";

                QueryParameterCollection param = new QueryParameterCollection();

                param.Add(":STOREROOMID", StoreRoomID);
                // EndTime is parsed to DateTime here, whereas the two-argument overload passes the
                // raw string.
                param.Add(":ENDTIME",Convert.ToDateTime(EndTime));
                param.Add(":LEECHDOMNO", leechdomNo);

                data.ExecuteNonQuery(sqlCommand, param);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after success and after failure, so the connection opened above is closed
                // either way.
                data.Close();
            }			
		}
		/// <summary>
		/// 根据药库、药品和结束时间查找药品账务信息（按ID排序）
		/// </summary>
		/// <param name="storeroomId"></param>
		/// <param name="leechdomNo"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>
		public DataSet FindLeechdomAccountInfo(string storeroomId, string leechdomNo, string endTime)
		{
			try
			{
				string sqlString = "";
				QueryParameterCollection param = new QueryParameterCollection();
				EntityData.His.Storeroom.LeechdomAccountDetailData myDataSet = new EntityData.His.Storeroom.LeechdomAccountDetailData();

				// One period of one drug: ledger rows whose ENDDATETIME equals the parsed endTime,
				// joined to the codex tables for class, name, SPECS, UNIT and PACK, and ordered by
				// ID.
				sqlString = @"SELECT A.*,TC.LEECHDOMCLASS,TD.TRADENAME AS LEECHDOMNAME,TD.SPECS,TD.UNIT,TD.PACK  FROM T_LEECHDOM_ACCOUNTDETAIL A,T_CODEX TC,T_CODEX_DETAIL TD WHERE STOREROOMID = @STOREROOMID AND A.LEECHDOMNO = @LEECHDOMNO AND A.ENDDATETIME = @ENDTIME  AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.LEECHDOMDETAILNO = A.LEECHDOMNO ORDER BY A.ID";

				param.Add("@STOREROOMID",storeroomId);
				param.Add("@LEECHDOMNO",leechdomNo);
				param.Add("@ENDTIME",Convert.ToDateTime(endTime));
				data.ExecuteDataset(sqlString, param, myDataSet, "T_LEECHDOM_ACCOUNTDETAIL");

				return myDataSet;
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message, objEx);
			}
		}

		/// <summary>
		/// 查询药库最近生成的账目明细数据
		/// </summary>
		/// <param name="storeroomId">药房科室</param>
		/// <returns></returns>
		public DataSet FindMaxTime(string storeroomId)
		{
			try
			{
				string sqlString = "";
				QueryParameterCollection param = new QueryParameterCollection();
				DataSet dsTemp = new DataSet();

				// Latest ENDDATETIME across all drugs in the storeroom; the single result row
				// holds NULL when the storeroom has no ledger rows.
				sqlString = @" SELECT MAX(ENDDATETIME) AS ENDDATETIME FROM T_LEECHDOM_ACCOUNTDETAIL WHERE STOREROOMID = @STOREROOMID";

				param.Add("@STOREROOMID",storeroomId);
				data.ExecuteDataset(sqlString, param, dsTemp);

				return dsTemp;
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message, objEx);
			}
		}
		/// <summary>
		/// 查询药剂科室启用的药品账务表明细时间列表
		/// </summary>
		/// <param name="storeroomId"></param>
		/// <returns></returns>
		public DataSet FindStartDateTimeAndEndDateTime(string storeroomId)
		{
			try
			{
				string sqlString = "";
				QueryParameterCollection param = new QueryParameterCollection();
				DataSet dsTemp = new DataSet();

				// Period list for the whole storeroom across all drugs, newest ENDDATETIME first,
				// each pair listed once.
				sqlString = @" SELECT DISTINCT STARTDATETIME,ENDDATETIME FROM T_LEECHDOM_ACCOUNTDETAIL WHERE STOREROOMID = @STOREROOMID ORDER BY ENDDATETIME DESC";

				param.Add("@STOREROOMID",storeroomId);
				data.ExecuteDataset(sqlString, param, dsTemp);

				return dsTemp;
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message, objEx);
			}
		}
		/// <summary>
		/// 查找药剂科室药品账目信息（按药品类别，剂型类别，拼音码，药品id排序）
		/// </summary>
		/// <param name="storeroomId"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>
		public DataSet FindLeechdomAccountInfo(string storeroomId, string endTime)
		{
			try
			{
				string sqlString = "";
				QueryParameterCollection param = new QueryParameterCollection();
				EntityData.His.Storeroom.LeechdomAccountDetailData myDataSet = new EntityData.His.Storeroom.LeechdomAccountDetailData();

				// Returns all drugs' rows for one period, with DATE(OPERATIONDATE) as a day-only
				// column named DATE and CHANGERATIO added from the detail table. Sorting by
				// LEECHDOMCLASS, DOSAGETYPE, SPELLNO and then LEECHDOMNO keeps each drug's rows
				// together, and OPERATIONDATE orders them within a drug.
				sqlString = @"SELECT DATE(OPERATIONDATE) AS DATE,A.*,TC.LEECHDOMCLASS,TD.TRADENAME AS LEECHDOMNAME,TD.SPECS,TD.UNIT,TD.PACK,TD.CHANGERATIO FROM T_LEECHDOM_ACCOUNTDETAIL A,T_CODEX TC,T_CODEX_DETAIL TD WHERE STOREROOMID = @STOREROOMID  AND A.ENDDATETIME = @ENDTIME  AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.LEECHDOMDETAILNO = A.LEECHDOMNO ORDER BY TC.LEECHDOMCLASS,TC.DOSAGETYPE,TD.SPELLNO,A.LEECHDOMNO,OPERATIONDATE";
				param.Add("@STOREROOMID",storeroomId);
				// endTime goes in as the raw string, leaving its conversion to the database; the
				// three-argument overload converts it to DateTime first.
				param.Add("@ENDTIME",endTime);
				data.ExecuteDataset(sqlString, param, myDataSet, "T_LEECHDOM_ACCOUNTDETAIL");

				return myDataSet;
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message, objEx);
			}
		}
		/// <summary>
		/// 根据药库ID、结束时间和摘要查询药品账务信息
		/// </summary>
		/// <param name="storeroomId"></param>
		/// <param name="endTime"></param>
		/// <param name="summary"></param>
		/// <returns></returns>
		public DataSet FindAllLeechdomAccountInfo(string storeroomId, string endTime, string summary)
		{
			try
			{
				string sqlString = "";
				QueryParameterCollection param = new QueryParameterCollection();
				EntityData.His.Storeroom.LeechdomAccountDetailData myDataSet = new EntityData.His.Storeroom.LeechdomAccountDetailData();

				// Has no codex join, so rows come back even for drugs missing from the codex
				// tables; results are limited to one period and one exact SUMMARY and ordered by
				// ID.
				sqlString = @"SELECT DATE(OPERATIONDATE) AS DATE,A.* FROM T_LEECHDOM_ACCOUNTDETAIL A WHERE STOREROOMID = @STOREROOMID  AND A.ENDDATETIME = @ENDTIME AND SUMMARY = @SUMMARY ORDER BY ID";
				param.Add("@STOREROOMID",storeroomId);
				param.Add("@ENDTIME",endTime);
				param.Add("@SUMMARY",summary);
				data.ExecuteDataset(sqlString, param, myDataSet, "T_LEECHDOM_ACCOUNTDETAIL");

				return myDataSet;
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message, objEx);
			}
		}
		public void deleteEntity(string StoreRoomID,string EndTime)
		{
            // Opens its own connection, as the three-argument overload does, but removes every
            // drug's rows for the period and passes EndTime as the raw string rather than a
            // DateTime.
            IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                string sqlCommand = @"DELETE  FROM T_LEECHDOM_ACCOUNTDETAIL  WHERE STOREROOMID=:STOREROOMID AND ENDDATETIME=:ENDTIME";

                QueryParameterCollection param = new QueryParameterCollection();

                param.Add(":STOREROOMID", StoreRoomID);
                param.Add(":ENDTIME", EndTime);

                data.ExecuteNonQuery(sqlCommand, param);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }		
		}
		/// <summary>
		/// 月末结账时，查询药剂科室药库期初存在的数目
		/// </summary>
		/// <param name="storeroomId">药剂科室药剂id</param>
		/// <param name="leechdomNo">药品id</param>
		/// <returns>药剂科室药库期初存在的数据</returns>
		public DataSet FindLeechdomEndSumData(string storeroomId, string leechdomNo)
		{
			try
			{
				string sqlString = "";
				QueryParameterCollection param = new QueryParameterCollection();
				EntityData.His.Storeroom.LeechdomAccountDetailData myDataSet = new EntityData.His.Storeroom.LeechdomAccountDetailData();

				// The subquery finds this drug's latest ENDDATETIME in the storeroom, and the
				// outer filters keep only rows at that period whose SUMMARY is one of the two
				// fixed literals. If the latest period has neither summary, the result is empty
				// even when earlier periods have them.
				sqlString = @"SELECT * FROM T_LEECHDOM_ACCOUNTDETAIL A WHERE A.ENDDATETIME = (SELECT MAX(ENDDATETIME) FROM T_LEECHDOM_ACCOUNTDETAIL WHERE STOREROOMID = @STOREROOMID AND LEECHDOMNO = @LEECHDOMNO)  AND A.STOREROOMID = @STOREROOMID AND LEECHDOMNO = @LEECHDOMNO AND (A.SUMMARY = '期初维护' OR A.SUMMARY = '本月小计并结转')";

				param.Add("@STOREROOMID",storeroomId);
				param.Add("@LEECHDOMNO",leechdomNo);
				data.ExecuteDataset(sqlString, param, myDataSet, "T_LEECHDOM_ACCOUNTDETAIL");

				return myDataSet;
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message, objEx);
			}
		}

		public DataSet FindLeechdomInfoBySummary(string storeroomId, string leechdomNo, string summary)
		{
			try
			{
				string sqlString = "";
				QueryParameterCollection param = new QueryParameterCollection();
				EntityData.His.Storeroom.LeechdomAccountDetailData myDataSet = new EntityData.His.Storeroom.LeechdomAccountDetailData();

				// Uses the same latest-value pattern on OPERATEDATE: it takes the drug's last
				// operate date and then keeps rows at that date with the given SUMMARY. Several
				// rows sharing that date can all come back, and if the last-dated rows carry a
				// different summary the result is empty.
				sqlString = @"SELECT * FROM T_LEECHDOM_ACCOUNTDETAIL A WHERE A.OPERATEDATE = (SELECT MAX(OPERATEDATE) FROM T_LEECHDOM_ACCOUNTDETAIL WHERE STOREROOMID = @STOREROOMID AND LEECHDOMNO = @LEECHDOMNO)  AND A.STOREROOMID = @STOREROOMID AND LEECHDOMNO = @LEECHDOMNO AND A.SUMMARY = @SUMMARY";

				param.Add("@STOREROOMID", storeroomId);
				param.Add("@LEECHDOMNO", leechdomNo);
				param.Add("@SUMMARY", summary);
				data.ExecuteDataset(sqlString, param, myDataSet, "T_LEECHDOM_ACCOUNTDETAIL");

				return myDataSet;
			}
			catch (Exception objEx)
			{
				throw new LogonException(objEx.Message, objEx);
			}
		}
		/// <summary>
		/// 根据摘要查询账务详细信息
		/// </summary>
		/// <param name="storeroomId"></param>
		/// <param name="summary"></param>
		/// <returns></returns>
		public DataSet FindAccountInfoBySummary(string storeroomId, string summary)
		{
			try
			{
				string sqlString = "";
				QueryParameterCollection param = new QueryParameterCollection();
				EntityData.His.Storeroom.LeechdomAccountDetailData myDataSet = new EntityData.His.Storeroom.LeechdomAccountDetailData();

				// Returns every row of the storeroom with exactly this SUMMARY, across all drugs
				// and periods, with no ORDER BY.
				sqlString = @"SELECT * FROM T_LEECHDOM_ACCOUNTDETAIL A WHERE A.STOREROOMID = @STOREROOMID AND A.SUMMARY = @SUMMARY";

				param.Add("@STOREROOMID", storeroomId);
				param.Add("@SUMMARY", summary);
				data.ExecuteDataset(sqlString, param, myDataSet, "T_LEECHDOM_ACCOUNTDETAIL");

				return myDataSet;
			}
			catch (Exception objEx)
			{
				throw new LogonException(objEx.Message, objEx);
			}
		}

		public DataSet FindNoTermBeginLeechdom(string storeroomId, string summary)
		{
			try
			{
				string sqlString = "";
				QueryParameterCollection param = new QueryParameterCollection();
				DataSet myDataSet = new DataSet();

				// Reads T_MEDIC_STORAGE rather than the ledger. It sums AMOUNT per drug for the
				// storeroom (matched on PHARMACYID) and keeps only drugs that have no ledger row
				// with the given summary in that storeroom. Example: storage rows of 5 and 7 for
				// one drug with no such ledger row give one row with AMOUNT 12. The output is
				// ordered by LEECHDOMCLASS, then TRADENAME.
				sqlString = @"SELECT TM.PHARMACYID,TM.LEECHDOMNO,SUM(TM.AMOUNT) AS AMOUNT,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,TD.PACK,TD.UNIT,TD.RETAILPRICE FROM T_MEDIC_STORAGE TM,T_CODEX TC,T_CODEX_DETAIL TD WHERE TM.PHARMACYID = @STOREROOMID AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TM.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TM.LEECHDOMNO NOT IN (SELECT LEECHDOMNO FROM T_LEECHDOM_ACCOUNTDETAIL TA WHERE TA.SUMMARY = @SUMMARY AND TA.STOREROOMID = @STOREROOMID) GROUP BY TM.PHARMACYID,TM.LEECHDOMNO,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,TD.PACK,TD.UNIT,TD.RETAILPRICE ORDER BY TC.LEECHDOMCLASS,TD.TRADENAME";

				param.Add("@STOREROOMID", storeroomId);
				param.Add("@SUMMARY", summary);
				data.ExecuteDataset(sqlString, param, myDataSet);

				return myDataSet;
			}
			catch (Exception objEx)
			{
				throw new LogonException(objEx.Message, objEx);
			}
		}

		public void deleteData(string storeRoomID,string summary)
		{
            // Opens its own connection like the deleteEntity overloads and removes all rows of the
            // storeroom with the exact SUMMARY, across every drug and period.
            IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                string sqlCommand = @"DELETE FROM T_LEECHDOM_ACCOUNTDETAIL WHERE STOREROOMID=:STOREROOMID AND SUMMARY=:SUMMARY";

                QueryParameterCollection param = new QueryParameterCollection();

                param.Add(":STOREROOMID", storeRoomID);
                param.Add(":SUMMARY",summary);

                data.ExecuteNonQuery(sqlCommand, param);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
		}

		/// <summary>
		/// 根据药剂科室和药品查询启用时间之间的操作流水
		/// </summary>
		/// <param name="storeroomId"></param>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>
		public DataSet FindLeechdomAccountInfo(string storeroomId, string leechdomNo, string startTime, string endTime)
		{
			try
			{
                string sqlString = "";
                // The day-only column is built per database. On Oracle it is made by formatting
                // OPERATIONDATE to text and parsing it back, and is named DATEA; elsewhere DATE()
                // is used and the column is named DATE. A caller reading this column must use the
                // name that matches data.DatabaseType.
                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    sqlString = @"SELECT to_DATE(to_char(OPERATIONDATE,'yyyy-MM-dd'),'yyyy-MM-dd') DATEA,A.*,TC.LEECHDOMCLASS,TD.TRADENAME AS LEECHDOMNAME,TD.SPECS,TD.UNIT,TD.PACK  FROM T_LEECHDOM_ACCOUNTDETAIL A,T_CODEX TC,T_CODEX_DETAIL TD WHERE STOREROOMID = @STOREROOMID AND A.LEECHDOMNO = @LEECHDOMNO AND A.OPERATIONDATE >= @STARTTIME AND A.OPERATIONDATE < @ENDTIME  AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.LEECHDOMDETAILNO = A.LEECHDOMNO ORDER BY ""ID""";
                }
                else
                {
                    sqlString = @"SELECT DATE(OPERATIONDATE) AS DATE,A.*,TC.LEECHDOMCLASS,TD.TRADENAME AS LEECHDOMNAME,TD.SPECS,TD.UNIT,TD.PACK  FROM T_LEECHDOM_ACCOUNTDETAIL A,T_CODEX TC,T_CODEX_DETAIL TD WHERE STOREROOMID = @STOREROOMID AND A.LEECHDOMNO = @LEECHDOMNO AND A.OPERATIONDATE >= @STARTTIME AND A.OPERATIONDATE < @ENDTIME  AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TD.LEECHDOMDETAILNO = A.LEECHDOMNO ORDER BY A.ID";
                }
				QueryParameterCollection param = new QueryParameterCollection();
				EntityData.His.Storeroom.LeechdomAccountDetailData myDataSet = new EntityData.His.Storeroom.LeechdomAccountDetailData();

				param.Add("@STOREROOMID",storeroomId);
				param.Add("@LEECHDOMNO",leechdomNo);
				// Both bounds are parsed to DateTime and applied as [start, end) on OPERATIONDATE,
				// so an end at midnight leaves out that day.
				param.Add("@STARTTIME",Convert.ToDateTime(startTime));
				param.Add("@ENDTIME",Convert.ToDateTime(endTime));
				data.ExecuteDataset(sqlString, param, myDataSet, "T_LEECHDOM_ACCOUNTDETAIL");

                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    myDataSet.Tables[0].Columns["DATEA"].ColumnName = "DATEA";
                }
				return myDataSet;
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message, objEx);
			}
		}
		/// <summary>
		/// 查询用药科室，药品id，启用时间到结帐日期之间的科室操作流水记录
		/// </summary>
		/// <param name="pharmacyId"></param>
		/// <param name="leechdomNo"></param>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <returns></returns>
		public DataSet FindLeechdomOperationInfo(string pharmacyId, string leechdomNo, string startTime, string endTime)
		{
			try
			{
				string sqlString = "";
				QueryParameterCollection param = new QueryParameterCollection();
				DataSet myDataSet = new DataSet();
			    // Combines three sources with UNION ALL into one list sorted by AUDITINGTIME. The
			    // first branch takes audited (state 1) outbound records received by the pharmacy
			    // with mode '领用' or empty, labelled '入库'. The second takes audited moves into it,
			    // labelled '调拨', and the third takes initial entries, labelled '初始录入'. Each branch
			    // joins T_Office on OUTUNITID, ORIGINALDEPTID or DRUGSTOREID respectively for the
			    // OFFICE name. Result column names come from the first SELECT, so OPERATETIME
			    // appears as AUDITINGTIME and the ORDER BY sorts all rows together; UNION ALL
			    // keeps duplicates.
			    sqlString = @" SELECT TS.OUTSTORAGENO AS OPERATIONNO,TS.ACCEPTUNITID AS OPERATIONOFFICEID,TS.AUDITINGTIME, TL.AMOUNT,TL.RETAILPRICE,TL.MONEY,TL.BUYPRICE,'入库'  AS OPERATIONTYPE,TF.OFFICE FROM T_OUT_STOREROOM TS,T_OUTLIST_STOREROOM TL,T_Office tf WHERE TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TS.OUTSTORAGESTATE = 1 AND (TS.OUTSTORAGEMODE = '领用' OR TS.OUTSTORAGEMODE = '') AND TS.ACCEPTUNITID = @PHARMACYID AND TL.LEECHDOMNO = @LEECHDOMNO AND TS.AUDITINGTIME >= @STARTTIME AND TS.AUDITINGTIME < @ENDTIME and ts.OUTUNITID = tf.OFFICEID  
						 UNION ALL 
						 SELECT TS.MOVENO AS OPERATIONNO,TS.EXISTINGDEPTID AS OPERATIONOFFICEID,TS.AUDITINGTIME, TL.MOVEAMOUNT AS AMOUNT,TL.RETAILPRICE,TL.MONEY,TL.BUYPRICE,'调拨'  AS OPERATIONTYPE,TF.OFFICE FROM T_MOVE_LEECHDOM TS,T_LISTMOVE_LEECHDOM TL,T_Office tf WHERE TS.MOVENO = TL.MOVENO AND TS.MOVESTATE = 1  AND TS.EXISTINGDEPTID = @PHARMACYID AND TL.LEECHDOMNO = @LEECHDOMNO AND TS.AUDITINGTIME >= @STARTTIME AND TS.AUDITINGTIME < @ENDTIME and ts.ORIGINALDEPTID = tf.OFFICEID
						 UNION ALL   
						 SELECT TL.INITIALIZENO AS OPERATIONNO,TL.DRUGSTOREID AS OPERATIONOFFICEID,TL.OPERATETIME AS AUDITINGTIME, TL.AMOUNT,TL.RETAILPRICE,TL.MONEY,TL.BUYPRICE,'初始录入'  AS OPERATIONTYPE,TF.OFFICE FROM T_LEECHDOM_INITIALIZE TL,T_Office tf WHERE TL.DRUGSTOREID = @PHARMACYID AND TL.LEECHDOMNO = @LEECHDOMNO AND TL.OPERATETIME >= @STARTTIME AND TL.OPERATETIME < @ENDTIME AND TL.DRUGSTOREID = TF.OFFICEID ORDER BY AUDITINGTIME";

				param.Add("@PHARMACYID", pharmacyId);		
				param.Add("@LEECHDOMNO", leechdomNo);	
				// Both time bounds go in as raw strings, unlike the ledger queries that use
				// Convert.ToDateTime, and each branch applies them as a half-open range.
				param.Add("@STARTTIME", startTime);
				param.Add("@ENDTIME", endTime);

				data.ExecuteDataset(sqlString, param, myDataSet);
		
				return myDataSet;
			}
			catch(Exception objEx)
			{
				throw new LogonException(objEx.Message, objEx);
			}
		}
		#endregion
	}
}
