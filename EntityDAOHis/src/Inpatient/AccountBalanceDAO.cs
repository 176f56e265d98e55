/*
 * Reads and writes inpatient settlement data centred on H_BALANCE_RECORD, using only the
 * IDataAccess passed to the constructor; that accessor is the one piece of state the methods
 * share. The three DataSet methods send a caller's H_BALANCE_RECORD rows to the database as one
 * parameterised statement per row, and update and delete key each row by BALANCEID, OPERATETYPE
 * and INVOICEID. DealAccountBalance hands settlement to the PH_ACCOUNTBALANCE stored procedure and
 * returns its p_err output value as a string. The UpdateMedicareInfo overloads then rewrite a
 * stay's balance rows, either from amounts the caller supplies or from an insurance reply string
 * laid out per region. The Find and Get methods assemble DataSets of named tables for settlement
 * screens, invoices and reports. Most single-statement updates throw LogonException when no row is
 * affected, and the methods need no particular call order.
 */
using System;
using System.Data;
using Sylatro.Framework.Common;
using Sylatro.Data;
using System.Data.SqlTypes;

namespace EntityDAO.His.Inpatient
{
	/// <summary>
	/// This class is EntityDAO of H_BALANCE_RECORD Entity Table.
	/// </summary>
	public class AccountBalanceDAO
	{
		Sylatro.LoggingService.LogService log = null;
		/// <summary>
		/// Every query, update and procedure call in the class goes through this accessor. The
		/// class opens no connection of its own and starts no transaction itself.
		/// </summary>
		private IDataAccess data = null;
		public AccountBalanceDAO(IDataAccess data)
		{
			log = Sylatro.LoggingService.LogService.Createinstance("HisServer");
			// The accessor is stored as given. A null one throws NullReferenceException at the
			// first call that uses it; methods with a try block turn that into LogonException, and
			// the rest pass it on unchanged.
			this.data = data;
		}
		#region IEntityDAO 成员

		/// <summary>
		/// 将Entity数据添加到数据库
		/// </summary>
		/// <param name="entityData">操作数据集</param>
		public void insertEntity(DataSet entityData)
		{
			// Everything from building the statement to sending the last row sits inside the try,
			// so even a missing table reaches the caller as LogonException rather than as the
			// underlying exception type.
			try
			{
				// One SqlStruct is built before the loop and shared by every row. Only the DataRow
				// passed alongside it changes, so the statement text and the placeholder-to-column
				// pairs are the same for all rows.
				SqlStruct sqlStruct = new SqlStruct();
				// The column list has 29 entries. MARGINMONEY, OTHERALLOWANCE and PREPAY0 to
				// PREPAY6, which other methods here read or copy, are not among them, so an
				// inserted row gets whatever the database supplies for those columns.
				sqlStruct.SqlString = 
					"INSERT INTO H_BALANCE_RECORD (BALANCEID,OPERATETYPE,INHOSID,CURRENTINHOSMARK,LEAVEHOSDATE,INHOSDAYS,BALANCEDATE,INVOICEID,TOTALCONSUMEMONEY,PAYMENTMONEY,CHEQUEADVANCE,PATCHMONEY,DISCOUNTPAY,PERSONALMONEY,AGREEMENTMONEY,OUTHOSARREARAGE,YEARDISCOUNTPAYACCUMULATIVE,YEARDISCOUNTPAYMONEY,STARTMONEY,MEDICAREACCUMULATIVEMONEY,PERSONALACCOUNTPAY,INFACTMONEY,CASHRETURN,CHEQUERETURN,OPERATEDATE,OPERATORID,CASHADVANCE,MIDACCOUNTMARK,SPECIALMONEY) values (:BALANCEID,:OPERATETYPE,:INHOSID,:CURRENTINHOSMARK,:LEAVEHOSDATE,:INHOSDAYS,:BALANCEDATE,:INVOICEID,:TOTALCONSUMEMONEY,:PAYMENTMONEY,:CHEQUEADVANCE,:PATCHMONEY,:DISCOUNTPAY,:PERSONALMONEY,:AGREEMENTMONEY,:OUTHOSARREARAGE,:YEARDISCOUNTPAYACCUMULATIVE,:YEARDISCOUNTPAYMONEY,:STARTMONEY,:MEDICAREACCUMULATIVEMONEY,:PERSONALACCOUNTPAY,:INFACTMONEY,:CASHRETURN,:CHEQUERETURN,:OPERATEDATE,:OPERATORID,:CASHADVANCE,:MIDACCOUNTMARK,:SPECIALMONEY)";
				// Each ParamField pairs a placeholder in the SQL with a column name of the DataRow
				// handed to ExecuteNonQuery. A column added to the INSERT therefore needs a
				// matching entry here and a column of the same name in the caller's table.
				sqlStruct.ParamFields =
					new ParamField[] { new ParamField(":BALANCEID", "BALANCEID"),
										 new ParamField(":OPERATETYPE", "OPERATETYPE"),
										 new ParamField(":INHOSID", "INHOSID"),
										 new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK"),
										 new ParamField(":LEAVEHOSDATE", "LEAVEHOSDATE"),
										 new ParamField(":INHOSDAYS", "INHOSDAYS"),
										 new ParamField(":BALANCEDATE", "BALANCEDATE"),
										 new ParamField(":INVOICEID", "INVOICEID"),
										 new ParamField(":TOTALCONSUMEMONEY", "TOTALCONSUMEMONEY"),
										 new ParamField(":PAYMENTMONEY", "PAYMENTMONEY"),
										 new ParamField(":CHEQUEADVANCE", "CHEQUEADVANCE"),
										 new ParamField(":PATCHMONEY", "PATCHMONEY"),
										 new ParamField(":DISCOUNTPAY", "DISCOUNTPAY"),
										 new ParamField(":PERSONALMONEY", "PERSONALMONEY"),
										 new ParamField(":AGREEMENTMONEY", "AGREEMENTMONEY"),
										 new ParamField(":OUTHOSARREARAGE", "OUTHOSARREARAGE"),
										 new ParamField(":YEARDISCOUNTPAYACCUMULATIVE", "YEARDISCOUNTPAYACCUMULATIVE"),
										 new ParamField(":YEARDISCOUNTPAYMONEY", "YEARDISCOUNTPAYMONEY"),
										 new ParamField(":STARTMONEY", "STARTMONEY"),
										 new ParamField(":MEDICAREACCUMULATIVEMONEY", "MEDICAREACCUMULATIVEMONEY"),
										 new ParamField(":PERSONALACCOUNTPAY", "PERSONALACCOUNTPAY"),
										 new ParamField(":INFACTMONEY", "INFACTMONEY"),
										 new ParamField(":CASHRETURN", "CASHRETURN"),
										 new ParamField(":CHEQUERETURN", "CHEQUERETURN"),
										 new ParamField(":OPERATEDATE", "OPERATEDATE"),
										 new ParamField(":OPERATORID", "OPERATORID"),
										 new ParamField(":CASHADVANCE", "CASHADVANCE"),
										 new ParamField(":MIDACCOUNTMARK", "MIDACCOUNTMARK"),
										new ParamField(":SPECIALMONEY", "SPECIALMONEY") };
				// The table is found by name. When the DataSet has no H_BALANCE_RECORD table the
				// indexer returns null, the foreach throws NullReferenceException, and the catch
				// below reports it as LogonException. An empty table sends nothing and returns
				// normally.
				DataTable table = entityData.Tables["H_BALANCE_RECORD"];

				// One statement runs per row, in table order. An exception stops at the failing
				// row, and rows before it were already sent.
				foreach (DataRow row in table.Rows)
				{
					data.ExecuteNonQuery(row, sqlStruct);
				}
			}
			catch(Exception ex)
			{
				// The original exception is kept as the inner exception.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 更新数据库中的资料
		/// </summary>
		/// <param name="entityData">操作数据集</param>
		public void updateEntity(DataSet entityData)
		{
			// As in insertEntity, any failure is rethrown as LogonException, and statements
			// already sent for earlier rows are not undone here.
			try
			{
				// Each case below resets both the SQL text and the parameter list of this shared
				// SqlStruct before the row is executed, so a row never runs with the statement
				// left over from the previous row.
				SqlStruct sqlStruct = new SqlStruct();
				// With no pending changes nothing is sent and no table lookup happens. The method
				// never calls AcceptChanges, so the caller's rows keep their Added, Modified or
				// Deleted state afterwards, and a second call sends the same statements again.
				if (!entityData.HasChanges()) return;
				// GetChanges holds only added, deleted and modified rows, so unchanged rows cause
				// no statement.
				foreach (DataRow row in entityData.GetChanges().Tables["H_BALANCE_RECORD"].Rows )
				{
					// Only the three states below have a case. A row in any other state matches
					// none of them and is skipped without a statement or an error.
					switch (row.RowState)
					{
						case DataRowState.Added:
							// This is the same 29-column INSERT and parameter list as in
							// insertEntity, so a column added to one must be added to the other as
							// well.
							sqlStruct.SqlString = 
								"INSERT INTO H_BALANCE_RECORD (BALANCEID,OPERATETYPE,INHOSID,CURRENTINHOSMARK,LEAVEHOSDATE,INHOSDAYS,BALANCEDATE,INVOICEID,TOTALCONSUMEMONEY,PAYMENTMONEY,CHEQUEADVANCE,PATCHMONEY,DISCOUNTPAY,PERSONALMONEY,AGREEMENTMONEY,OUTHOSARREARAGE,YEARDISCOUNTPAYACCUMULATIVE,YEARDISCOUNTPAYMONEY,STARTMONEY,MEDICAREACCUMULATIVEMONEY,PERSONALACCOUNTPAY,INFACTMONEY,CASHRETURN,CHEQUERETURN,OPERATEDATE,OPERATORID,CASHADVANCE,MIDACCOUNTMARK,SPECIALMONEY) values (:BALANCEID,:OPERATETYPE,:INHOSID,:CURRENTINHOSMARK,:LEAVEHOSDATE,:INHOSDAYS,:BALANCEDATE,:INVOICEID,:TOTALCONSUMEMONEY,:PAYMENTMONEY,:CHEQUEADVANCE,:PATCHMONEY,:DISCOUNTPAY,:PERSONALMONEY,:AGREEMENTMONEY,:OUTHOSARREARAGE,:YEARDISCOUNTPAYACCUMULATIVE,:YEARDISCOUNTPAYMONEY,:STARTMONEY,:MEDICAREACCUMULATIVEMONEY,:PERSONALACCOUNTPAY,:INFACTMONEY,:CASHRETURN,:CHEQUERETURN,:OPERATEDATE,:OPERATORID,:CASHADVANCE,:MIDACCOUNTMARK,:SPECIALMONEY)";
							sqlStruct.ParamFields =
								new ParamField[] { new ParamField(":BALANCEID", "BALANCEID"),
													 new ParamField(":OPERATETYPE", "OPERATETYPE"),
													 new ParamField(":INHOSID", "INHOSID"),
													 new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK"),
													 new ParamField(":LEAVEHOSDATE", "LEAVEHOSDATE"),
													 new ParamField(":INHOSDAYS", "INHOSDAYS"),
													 new ParamField(":BALANCEDATE", "BALANCEDATE"),
													 new ParamField(":INVOICEID", "INVOICEID"),
													 new ParamField(":TOTALCONSUMEMONEY", "TOTALCONSUMEMONEY"),
													 new ParamField(":PAYMENTMONEY", "PAYMENTMONEY"),
													 new ParamField(":CHEQUEADVANCE", "CHEQUEADVANCE"),
													 new ParamField(":PATCHMONEY", "PATCHMONEY"),
													 new ParamField(":DISCOUNTPAY", "DISCOUNTPAY"),
													 new ParamField(":PERSONALMONEY", "PERSONALMONEY"),
													 new ParamField(":AGREEMENTMONEY", "AGREEMENTMONEY"),
													 new ParamField(":OUTHOSARREARAGE", "OUTHOSARREARAGE"),
													 new ParamField(":YEARDISCOUNTPAYACCUMULATIVE", "YEARDISCOUNTPAYACCUMULATIVE"),
													 new ParamField(":YEARDISCOUNTPAYMONEY", "YEARDISCOUNTPAYMONEY"),
													 new ParamField(":STARTMONEY", "STARTMONEY"),
													 new ParamField(":MEDICAREACCUMULATIVEMONEY", "MEDICAREACCUMULATIVEMONEY"),
													 new ParamField(":PERSONALACCOUNTPAY", "PERSONALACCOUNTPAY"),
													 new ParamField(":INFACTMONEY", "INFACTMONEY"),
													 new ParamField(":CASHRETURN", "CASHRETURN"),
													 new ParamField(":CHEQUERETURN", "CHEQUERETURN"),
													 new ParamField(":OPERATEDATE", "OPERATEDATE"),
													 new ParamField(":OPERATORID", "OPERATORID"),
													 new ParamField(":CASHADVANCE", "CASHADVANCE"),
													 new ParamField(":MIDACCOUNTMARK", "MIDACCOUNTMARK"),
													new ParamField(":SPECIALMONEY", "SPECIALMONEY") };
							data.ExecuteNonQuery(row, sqlStruct);
							break;
						// Deleted rows reach this case only through GetChanges. Its copy still
						// holds each row's original version, which the step below makes readable
						// again.
						case DataRowState.Deleted:
							// The three key columns identify one record. The same invoice can hold
							// several OPERATETYPE rows.
							sqlStruct.SqlString = "DELETE H_BALANCE_RECORD WHERE BALANCEID=:BALANCEID AND OPERATETYPE=:OPERATETYPE AND INVOICEID=:INVOICEID";
							sqlStruct.ParamFields =
								new ParamField[] { new ParamField(":BALANCEID", "BALANCEID"),
													 new ParamField(":OPERATETYPE", "OPERATETYPE"),
													 new ParamField(":INVOICEID", "INVOICEID") };
							// A deleted row's current values cannot be read, so RejectChanges
							// first restores the original values. The DELETE can then bind
							// BALANCEID, OPERATETYPE and INVOICEID. The row ends up Unchanged in
							// the change copy only, not in the caller's DataSet.
							row.RejectChanges();
							// Because the original version is restored, the DELETE binds the key
							// values the row had when it was loaded. A key edited before the row
							// was deleted still matches the stored record.
							data.ExecuteNonQuery(row, sqlStruct);
							break;
						// The UPDATE rewrites all 26 non-key columns from the row, not only the
						// edited ones. Any of those columns changed in the database after the row
						// was loaded is overwritten with the row's value.
						case DataRowState.Modified:
							// The key columns appear only in WHERE, so this path cannot change
							// BALANCEID, OPERATETYPE or INVOICEID.
							sqlStruct.SqlString = "UPDATE H_BALANCE_RECORD SET INHOSID=:INHOSID,CURRENTINHOSMARK=:CURRENTINHOSMARK,LEAVEHOSDATE=:LEAVEHOSDATE,INHOSDAYS=:INHOSDAYS,BALANCEDATE=:BALANCEDATE,TOTALCONSUMEMONEY=:TOTALCONSUMEMONEY,PAYMENTMONEY=:PAYMENTMONEY,CHEQUEADVANCE=:CHEQUEADVANCE,PATCHMONEY=:PATCHMONEY,DISCOUNTPAY=:DISCOUNTPAY,PERSONALMONEY=:PERSONALMONEY,AGREEMENTMONEY=:AGREEMENTMONEY,OUTHOSARREARAGE=:OUTHOSARREARAGE,YEARDISCOUNTPAYACCUMULATIVE=:YEARDISCOUNTPAYACCUMULATIVE,YEARDISCOUNTPAYMONEY=:YEARDISCOUNTPAYMONEY,STARTMONEY=:STARTMONEY,MEDICAREACCUMULATIVEMONEY=:MEDICAREACCUMULATIVEMONEY,PERSONALACCOUNTPAY=:PERSONALACCOUNTPAY,INFACTMONEY=:INFACTMONEY,CASHRETURN=:CASHRETURN,CHEQUERETURN=:CHEQUERETURN,OPERATEDATE=:OPERATEDATE,OPERATORID=:OPERATORID,CASHADVANCE=:CASHADVANCE,MIDACCOUNTMARK=:MIDACCOUNTMARK,SPECIALMONEY=:SPECIALMONEY WHERE BALANCEID=:BALANCEID AND OPERATETYPE=:OPERATETYPE AND INVOICEID=:INVOICEID";
							// The list holds 29 entries: the 26 SET columns plus the three WHERE
							// keys. A new column needs both a SET clause in the text above and an
							// entry here.
							sqlStruct.ParamFields =
								new ParamField[] { new ParamField(":INHOSID", "INHOSID"),
													 new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK"),
													 new ParamField(":LEAVEHOSDATE", "LEAVEHOSDATE"),
													 new ParamField(":INHOSDAYS", "INHOSDAYS"),
													 new ParamField(":BALANCEDATE", "BALANCEDATE"),
													 new ParamField(":TOTALCONSUMEMONEY", "TOTALCONSUMEMONEY"),
													 new ParamField(":PAYMENTMONEY", "PAYMENTMONEY"),
													 new ParamField(":CHEQUEADVANCE", "CHEQUEADVANCE"),
													 new ParamField(":PATCHMONEY", "PATCHMONEY"),
													 new ParamField(":DISCOUNTPAY", "DISCOUNTPAY"),
													 new ParamField(":PERSONALMONEY", "PERSONALMONEY"),
													 new ParamField(":AGREEMENTMONEY", "AGREEMENTMONEY"),
													 new ParamField(":OUTHOSARREARAGE", "OUTHOSARREARAGE"),
													 new ParamField(":YEARDISCOUNTPAYACCUMULATIVE", "YEARDISCOUNTPAYACCUMULATIVE"),
													 new ParamField(":YEARDISCOUNTPAYMONEY", "YEARDISCOUNTPAYMONEY"),
													 new ParamField(":STARTMONEY", "STARTMONEY"),
													 new ParamField(":MEDICAREACCUMULATIVEMONEY", "MEDICAREACCUMULATIVEMONEY"),
													 new ParamField(":PERSONALACCOUNTPAY", "PERSONALACCOUNTPAY"),
													 new ParamField(":INFACTMONEY", "INFACTMONEY"),
													 new ParamField(":CASHRETURN", "CASHRETURN"),
													 new ParamField(":CHEQUERETURN", "CHEQUERETURN"),
													 new ParamField(":OPERATEDATE", "OPERATEDATE"),
													 new ParamField(":OPERATORID", "OPERATORID"),
													 new ParamField(":CASHADVANCE", "CASHADVANCE"),
													 new ParamField(":MIDACCOUNTMARK", "MIDACCOUNTMARK"),
													 new ParamField(":BALANCEID", "BALANCEID"),
													 new ParamField(":OPERATETYPE", "OPERATETYPE"),
													new ParamField(":INVOICEID", "INVOICEID"),
													new ParamField(":SPECIALMONEY", "SPECIALMONEY") };
							data.ExecuteNonQuery(row, sqlStruct);
							break;
					}
				}
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据提供的查询语句条件格式语句,然后将查询到的数据在DataSet中删除
		/// </summary>
		/// <param name="entityData">操作数据集</param>
		public void deleteEntity(DataSet entityData)
		{
			try
			{
				// Deletes use the same three-column key as the Deleted case of updateEntity, so
				// every row passed in must carry BALANCEID, OPERATETYPE and INVOICEID.
				SqlStruct sqlStruct = new SqlStruct();
				sqlStruct.SqlString = "DELETE FROM H_BALANCE_RECORD WHERE BALANCEID=:BALANCEID AND OPERATETYPE=:OPERATETYPE AND INVOICEID=:INVOICEID";
				sqlStruct.ParamFields =
					new ParamField[] { new ParamField(":BALANCEID", "BALANCEID"),
										 new ParamField(":OPERATETYPE", "OPERATETYPE"),
										 new ParamField(":INVOICEID", "INVOICEID") };
				// Each row of the table is sent as it stands, whatever its RowState, so the caller
				// does not need to mark rows deleted first. A row that matches no stored record
				// deletes nothing, and since the affected count is not checked, no error results.
				DataTable table = entityData.Tables["H_BALANCE_RECORD"];

				foreach (DataRow row in table.Rows)
				{
					data.ExecuteNonQuery(row, sqlStruct);
				}
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}
		#endregion

		/// <summary>
		/// 根据住院号查询相关病历的 ID 与 ICD 联合主键
		/// </summary>
		/// <param name="InHosID"></param>
		/// <returns></returns>
		public string FindDiagnoseID(string InHosID)
		{
			string sqlString = "";
			QueryParameterCollection p = new QueryParameterCollection(1);
			// Only H_INHOS_RECORD is consulted. When it has no row for the id, no other table is
			// tried and the caller gets an empty string.
			sqlString = @"SELECT DIAGNOSEID FROM H_INHOS_RECORD WHERE INHOSID=:INHOSID";
			p.Add(":INHOSID",InHosID);

			// If several rows match, only the single value the scalar call returns is used and the
			// others are ignored.
			object obj = data.ExecuteScalar(sqlString,p);
			// No row gives an empty id, and DBNull.ToString is empty as well, so callers always
			// get a string.
			if(obj == null)
				obj = "";

			return obj.ToString();
		}

		/// <summary>
		/// 按住院号查找在住院登记记录
		/// </summary>
		/// <param name="InHosID"></param>
		/// <returns>病人信息集</returns>
		public DataSet FindInHosInfo(string InHosID)
		{
			string sqlString = "";
			// All four queries fill this one DataSet under distinct table names (H_INHOS_RECORD,
			// T_PATIENT_INFO, H_ADVANCE_RECORD and H_INHOS_RECORD_MOTHERID), so callers pick the
			// results apart by name.
			DataSet ds = new DataSet();
			sqlString = @"SELECT * FROM H_INHOS_RECORD WHERE INHOSID=:INHOSID";
			QueryParameterCollection p = new QueryParameterCollection(1);
			p.Add(":INHOSID",InHosID);
			// The stay is matched on INHOSID alone, so rows for every CURRENTINHOSMARK of that id
			// come back together.
			data.ExecuteDataset(sqlString,p,ds,"H_INHOS_RECORD");
			
			string strDiagnoseID = "";
			// Patient info is keyed by DIAGNOSEID, which must come from the stay record first.
			strDiagnoseID = FindDiagnoseID(InHosID);
			// When no stay row exists the id is an empty string, and this query still runs with it
			// instead of being skipped.
			sqlString = "SELECT * FROM T_PATIENT_INFO WHERE DIAGNOSEID=:DIAGNOSEID";
			// The one parameter collection is cleared and refilled before each query, so every
			// query binds exactly the single placeholder it uses.
			p.Clear();
			p.Add(":DIAGNOSEID",strDiagnoseID);
			data.ExecuteDataset(sqlString,p,ds,"T_PATIENT_INFO");

			// Advances are also matched on INHOSID alone, so advances from all stays of the id are
			// returned in one table.
			sqlString = "SELECT * FROM H_ADVANCE_RECORD WHERE INHOSID=:INHOSID";
			p.Clear();
			p.Add(":INHOSID",InHosID);
			data.ExecuteDataset(sqlString,p,ds,"H_ADVANCE_RECORD");

			// Newborn stays are those whose MOTHERID is this INHOSID. They land in a separate
			// table.
			sqlString = "SELECT * FROM H_INHOS_RECORD WHERE MOTHERID=:INHOSID";
			p.Clear();
			p.Add(":INHOSID",InHosID);
			data.ExecuteDataset(sqlString,p,ds,"H_INHOS_RECORD_MOTHERID");

			return ds;
		}

		/// <summary>
		/// 按住院号查找在住院计费明细记录(name,总金额)
		/// </summary>
		/// <param name="InHosID"></param>
		/// <returns>病人信息集</returns>
		public DataSet FindInHosChargeDetail(string InHosID)
		{
			string sqlString = "";
			DataSet ds = new DataSet();
			// Charge rows are joined to D_SUMMARY_INFO by ITEMID and summed per SUMMARY across
			// every stay of the id. A row whose ITEMID has no summary entry drops out of the inner
			// join. Example: two rows under one summary, of 30 and 20, give one row with MONEY 50.
			sqlString = "SELECT SUMMARY,SUM(MONEY) AS MONEY FROM H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO WHERE H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND INHOSID=:INHOSID GROUP BY SUMMARY";
			QueryParameterCollection p = new QueryParameterCollection(1);
			p.Add(":INHOSID",InHosID);
			// The result table is named H_INHOSCHARGE_DETAIL although it holds only the SUMMARY
			// and MONEY columns of the grouped query.
			data.ExecuteDataset(sqlString,p,ds,"H_INHOSCHARGE_DETAIL");
			return ds;
		}

		/// <summary>
		/// 按住院号查找在住院计费明细记录非滚动费用(name,总金额)
		/// </summary>
		/// <param name="InHosID"></param>
		/// <returns>病人信息集</returns>
		public DataSet FindInHosChargeDetailNonRollFee(string InHosID)
		{
			string sqlString = "";
			DataSet ds = new DataSet();
			// Charge kinds whose ACCOUNTSTYPE contains "滚动" are excluded.
			sqlString = "SELECT SUMMARY,SUM(MONEY) AS MONEY FROM H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO WHERE H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND INHOSID=:INHOSID AND  ACCOUNTSTYPE NOT LIKE '%滚动%' GROUP BY SUMMARY";
			// Under standard SQL a NULL ACCOUNTSTYPE makes the NOT LIKE test unknown, so such
			// charge rows are left out along with the excluded kinds.
			QueryParameterCollection p = new QueryParameterCollection(1);
			p.Add(":INHOSID",InHosID);

			// The result has the same two columns and table name as FindInHosChargeDetail, so
			// either result can feed the same consumer.
			data.ExecuteDataset(sqlString,p,ds,"H_INHOSCHARGE_DETAIL");
			return ds;
		}

		/// <summary>
		/// 处理结算
		/// </summary>
		/// <param name="p_zyh">住院号</param>
		/// <param name="CurrentInHosMark">住院次数</param>
		/// <param name="p_cyrq">出院日期</param>
		/// <param name="p_czy">操作员</param>
		/// <param name="p_jfbs">结算标志（0一次；1出院结算；2中途结算）</param>
		/// <param name="p_tcbs">滚动标志（0全结；1预结）</param>
		/// <returns></returns>
        public string DealAccountBalance(string p_zyh,
									 int CurrentInHosMark,
									 DateTime p_cyrq,
									 string p_czy,
									 int p_jfbs,
									 int p_tcbs,
									 int p_err)
		{
			
			//调用存储过程
			QueryParameterCollection pp = new QueryParameterCollection(7);
			QueryParameter p = null;
			// Each QueryParameter carries a name, a value, a database type name and a direction.
			// Six parameters are Input and only p_err is Output.
			p = new QueryParameter("p_zyh",p_zyh,"VARCHAR",ParameterDirection.Input);
			pp.Add(p);
			// The stay number goes to the procedure as VARCHAR even though the C# value is an int.
			p = new QueryParameter("p_zybs",CurrentInHosMark,"VARCHAR",ParameterDirection.Input);
			pp.Add(p);
			// p_cyrq is sent as TIMESTAMP, so the time of day travels with the discharge date.
			p = new QueryParameter("p_cyrq",p_cyrq,"TIMESTAMP",ParameterDirection.Input);
			pp.Add(p);
			p = new QueryParameter("p_czy",p_czy,"VARCHAR",ParameterDirection.Input);
			pp.Add(p);
			// p_jfbs and p_tcbs go to the procedure exactly as passed. Nothing here checks them
			// against the values listed in the doc comment.
			p = new QueryParameter("p_jfbs",p_jfbs,"INTEGER",ParameterDirection.Input);
			pp.Add(p);
			p = new QueryParameter("p_tcbs",p_tcbs,"INTEGER",ParameterDirection.Input);
			pp.Add(p); 
			// The procedure reads the parameters by the names p_zyh through p_err. Each name must
			// match PH_ACCOUNTBALANCE exactly.
			p = new QueryParameter("p_err",p_err,"INTEGER",ParameterDirection.Output);
			pp.Add(p);

			// This method has no try block, so a failure inside the procedure reaches the caller
			// as the data layer's own exception, not as LogonException.
			data.ExecuteNonQuery(CommandType.StoredProcedure,"PH_ACCOUNTBALANCE",pp);
			// At this point p still refers to the last parameter added, p_err. The returned string
			// is therefore the procedure's output value, so p_err must stay the last parameter
			// added. The value passed in for p_err is not sent, because the direction is Output.
			return ((QueryParameter)p).Value.ToString();
		}

		/// <summary>
		/// 查询结算结果
		/// </summary>
		/// <param name="InHosID"></param>
		/// <param name="CurrentInHosMark"></param>
		/// <param name="InHosType"></param>
		public DataSet FindBalanceInfo(string InHosID,int CurrentInHosMark,int InHosType)
		{
			string sqlString = "";
			// The config entry is read once, before any query. Its value chooses both the balance
			// query and the invoice-item query further down, so those two always run in the same
			// printing mode.
			string Value=Sylatro.Framework.Common.SystemInfo.SystemConfigs["母亲和新生儿发票是否分开打印"].DefaultValue;
			DataSet ds = new DataSet();
			string diagnoseId = "";
			// Only the in-hospital query uses this first collection. Every later query, including
			// the first query of the other two branches, builds a fresh collection.
			QueryParameterCollection p = new QueryParameterCollection();
			p.Add(":INHOSID",InHosID);
			p.Add(":CURRENTINHOSMARK",CurrentInHosMark);
			// InHosType 0 is in hospital, 1 is discharged, and any other value is frozen. Every
			// branch fills the same table names (H_LEAVEHOS_RECORD, H_LEAVEHOSCHARGE_DETAIL,
			// H_LEAVEHOSLEECHDOM_RECORD), so callers read one shape whatever the state.
			if(InHosType == 0)///在院
			{
				// For a patient still in hospital, LEAVEHOSTRANSACTDATE is the database's current
				// time, so the SQL has a separate form for each database's clock function.
				if(Sylatro.Data.PersistenceProperty.DatabaseType == DatabaseType.SqlServer)///SQLSever版本
				{
					// The inner join with S_CHARGE_KIND means a stay whose FEETYPEID has no
					// charge-kind row returns no row. That leads to the not-found exception below
					// even though the stay exists.
					sqlString = "SELECT H_INHOS_RECORD.*,S_CHARGE_KIND.CHARGEKIND AS FEETYPE,GETDATE() AS LEAVEHOSTRANSACTDATE FROM H_INHOS_RECORD,S_CHARGE_KIND WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND H_INHOS_RECORD.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID";
				}
				else if (Sylatro.Data.PersistenceProperty.DatabaseType == DatabaseType.Oracle)
				{
					sqlString = "SELECT H_INHOS_RECORD.*,S_CHARGE_KIND.CHARGEKIND AS FEETYPE,sysdate AS LEAVEHOSTRANSACTDATE FROM H_INHOS_RECORD,S_CHARGE_KIND WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND H_INHOS_RECORD.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID";
				}
				else ///db2版本
				{
					// Any database type other than SQL Server and Oracle takes this current
					// timestamp form.
					sqlString = "SELECT H_INHOS_RECORD.*,S_CHARGE_KIND.CHARGEKIND AS FEETYPE,current timestamp AS LEAVEHOSTRANSACTDATE FROM H_INHOS_RECORD,S_CHARGE_KIND WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND H_INHOS_RECORD.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID";
				}
				// The in-hospital row is loaded under the name H_LEAVEHOS_RECORD, with FEETYPE and
				// LEAVEHOSTRANSACTDATE added as computed columns.
				data.ExecuteDataset(sqlString,p,ds,"H_LEAVEHOS_RECORD");
				// An empty result throws here, before the DIAGNOSEID lookup on row 0 could fail.
				if(ds.Tables["H_LEAVEHOS_RECORD"].Rows.Count == 0)
				{
					// Nothing in the method catches this exception, so it reaches the caller
					// directly with the id embedded in its message.
					throw new Sylatro.ExceptionManagement.LogonException("没有找到住院号是[" + InHosID + "]的在院信息");
				}
				// Only the first row's DIAGNOSEID is used. A NULL there prints as an empty string,
				// and the patient query then runs with it.
				diagnoseId = ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["DIAGNOSEID"].ToString();
				sqlString = @"SELECT * FROM T_PATIENT_INFO WHERE DIAGNOSEID=:DIAGNOSEID";
				p = new QueryParameterCollection(1);
				p.Add(":DIAGNOSEID",diagnoseId);
				data.ExecuteDataset(sqlString,p,ds,"T_PATIENT_INFO");
				//当病人在院时，计费存放在明细表H_INHOSCHARGE_DETAIL里，应该显示出来
				sqlString = @"SELECT * FROM H_INHOSCHARGE_DETAIL WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK ";
				p = new QueryParameterCollection();
				p.Add(":INHOSID",InHosID);
				p.Add(":CURRENTINHOSMARK",CurrentInHosMark);
				data.ExecuteDataset(sqlString,p,ds,"H_LEAVEHOSCHARGE_DETAIL");
				
				sqlString = @"SELECT * FROM H_INHOSLEECHDOM_RECORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK ";
				p = new QueryParameterCollection();
				p.Add(":INHOSID",InHosID);
				p.Add(":CURRENTINHOSMARK",CurrentInHosMark);
				data.ExecuteDataset(sqlString,p,ds,"H_LEAVEHOSLEECHDOM_RECORD");
			}
			else
			{
				if(InHosType == 1) ///出院
				{
					// FEETYPE is added as in the in-hospital branch, but LEAVEHOSTRANSACTDATE is
					// not computed here. The stored column of H_LEAVEHOS_RECORD comes through the
					// star instead.
					sqlString = "SELECT H_LEAVEHOS_RECORD.*,S_CHARGE_KIND.CHARGEKIND AS FEETYPE FROM H_LEAVEHOS_RECORD,S_CHARGE_KIND WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND H_LEAVEHOS_RECORD.FEETYPEID = S_CHARGE_KIND.CHARGEKINDID";
					p = new QueryParameterCollection();
					p.Add(":INHOSID",InHosID);
					p.Add(":CURRENTINHOSMARK",CurrentInHosMark);
					data.ExecuteDataset(sqlString,p,ds,"H_LEAVEHOS_RECORD");
					if(ds.Tables["H_LEAVEHOS_RECORD"].Rows.Count == 0)
					{
						throw new Sylatro.ExceptionManagement.LogonException("没有找到住院号是[" + InHosID + "]的出院信息");
					}
					diagnoseId = ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["DIAGNOSEID"].ToString();
					sqlString = @"SELECT * FROM T_PATIENT_INFO WHERE DIAGNOSEID=:DIAGNOSEID";
					p = new QueryParameterCollection(1);
					p.Add(":DIAGNOSEID",diagnoseId);
					data.ExecuteDataset(sqlString,p,ds,"T_PATIENT_INFO");
					sqlString = @"SELECT * FROM H_LEAVEHOSCHARGE_DETAIL WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK ";
					p = new QueryParameterCollection(1);
					p.Add(":INHOSID",InHosID);
					p.Add(":CURRENTINHOSMARK",CurrentInHosMark);
					data.ExecuteDataset(sqlString,p,ds,"H_LEAVEHOSCHARGE_DETAIL");
					sqlString = @"SELECT * FROM H_LEAVEHOSLEECHDOM_RECORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK ";
					p = new QueryParameterCollection(1);
					p.Add(":INHOSID",InHosID);
					p.Add(":CURRENTINHOSMARK",CurrentInHosMark);
					data.ExecuteDataset(sqlString,p,ds,"H_LEAVEHOSLEECHDOM_RECORD");
				}
				else  ///冻结
				{
					// Frozen records come from the frozen-capital snapshot table. Charges and
					// drugs still come from the in-hospital tables.
					sqlString = "SELECT * FROM H_INHOS_RECORD_FROZENCAPITAL WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
					p = new QueryParameterCollection();
					p.Add(":INHOSID",InHosID);
					p.Add(":CURRENTINHOSMARK",CurrentInHosMark);
					// The snapshot query has no S_CHARGE_KIND join, so FEETYPE and
					// LEAVEHOSTRANSACTDATE appear in this branch only if the snapshot table has
					// such columns itself.
					data.ExecuteDataset(sqlString,p,ds,"H_LEAVEHOS_RECORD");
					if(ds.Tables["H_LEAVEHOS_RECORD"].Rows.Count == 0)
					{
						throw new Sylatro.ExceptionManagement.LogonException("没有找到住院号是[" + InHosID + "]的扎账信息");
					}
					diagnoseId = ds.Tables["H_LEAVEHOS_RECORD"].Rows[0]["DIAGNOSEID"].ToString();
					sqlString = @"SELECT * FROM T_PATIENT_INFO WHERE DIAGNOSEID=:DIAGNOSEID";
					p = new QueryParameterCollection(1);
					p.Add(":DIAGNOSEID",diagnoseId);
					data.ExecuteDataset(sqlString,p,ds,"T_PATIENT_INFO");
					sqlString = @"SELECT * FROM H_INHOSCHARGE_DETAIL WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK ";
					p = new QueryParameterCollection();
					p.Add(":INHOSID",InHosID);
					p.Add(":CURRENTINHOSMARK",CurrentInHosMark);
					data.ExecuteDataset(sqlString,p,ds,"H_LEAVEHOSCHARGE_DETAIL");
					sqlString = @"SELECT * FROM H_INHOSLEECHDOM_RECORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK ";
					p = new QueryParameterCollection();
					p.Add(":INHOSID",InHosID);
					p.Add(":CURRENTINHOSMARK",CurrentInHosMark);
					data.ExecuteDataset(sqlString,p,ds,"H_LEAVEHOSLEECHDOM_RECORD");
				}
			}
            // The config value "1" prints mother and newborn invoices separately. Any other value,
            // including a missing one, folds the newborns' settlements into the mother's.
            if (Value == "1")
            {
                //说明母亲的发票和新生儿的发票要进行分开打印
                sqlString = "SELECT * FROM H_BALANCE_RECORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND OPERATETYPE <> 4";
            }
            else
            {
                //合起来打印
                sqlString = @" SELECT INVOICEID,MIN(LEAVEHOSDATE) AS LEAVEHOSDATE,SUM(INHOSDAYS) AS INHOSDAYS,SUM(CASHADVANCE) AS CASHADVANCE,SUM(CHEQUEADVANCE) AS CHEQUEADVANCE,
						SUM(TOTALCONSUMEMONEY) AS TOTALCONSUMEMONEY,SUM(CASHRETURN) AS CASHRETURN,SUM(CHEQUERETURN) AS CHEQUERETURN,SUM(PATCHMONEY) AS PATCHMONEY,
						SUM(INFACTMONEY) AS INFACTMONEY,SUM(OUTHOSARREARAGE) AS OUTHOSARREARAGE,SUM(MARGINMONEY) AS MARGINMONEY,
						SUM(DISCOUNTPAY) AS DISCOUNTPAY,SUM(PERSONALACCOUNTPAY) AS PERSONALACCOUNTPAY,SUM(PERSONALMONEY) AS PERSONALMONEY,
						SUM(AGREEMENTMONEY) AS AGREEMENTMONEY,SUM(STARTMONEY) AS STARTMONEY
						,PREPAY0 as PREPAY0,SUM(T.PREPAY1) AS PREPAY1,SUM(T.PREPAY2) AS PREPAY2,SUM(T.PREPAY3) AS PREPAY3,SUM(T.PREPAY4) AS PREPAY4,SUM(T.PREPAY5) AS PREPAY5,SUM(T.PREPAY6) AS PREPAY6,SUM(SPECIALMONEY) AS SPECIALMONEY,SUM(OTHERALLOWANCE) AS OTHERALLOWANCE 
						FROM(
						SELECT INVOICEID,LEAVEHOSDATE,
								INHOSDAYS, CASHADVANCE,CHEQUEADVANCE,
								TOTALCONSUMEMONEY, CASHRETURN,CHEQUERETURN,
								PATCHMONEY, INFACTMONEY, OUTHOSARREARAGE,
								MARGINMONEY, DISCOUNTPAY, PERSONALACCOUNTPAY,
								PERSONALMONEY, AGREEMENTMONEY, STARTMONEY
								,PREPAY0,PREPAY1,PREPAY2,PREPAY3,PREPAY4,PREPAY5,PREPAY6,SPECIALMONEY,OTHERALLOWANCE
								FROM H_BALANCE_RECORD
								WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND OPERATETYPE <> 4
								UNION ALL
								SELECT INVOICEID,LEAVEHOSDATE,0 AS INHOSDAYS, CASHADVANCE,CHEQUEADVANCE,
								TOTALCONSUMEMONEY, CASHRETURN,CHEQUERETURN,
								PATCHMONEY, INFACTMONEY, OUTHOSARREARAGE,
								MARGINMONEY, DISCOUNTPAY, PERSONALACCOUNTPAY,
								PERSONALMONEY, AGREEMENTMONEY, STARTMONEY
								,PREPAY0,PREPAY1,PREPAY2,PREPAY3,PREPAY4,PREPAY5,PREPAY6,SPECIALMONEY,OTHERALLOWANCE
								FROM H_BALANCE_RECORD
								WHERE OPERATETYPE <> 4 
								AND INHOSID IN (SELECT INHOSID FROM H_LEAVEHOS_RECORD WHERE H_LEAVEHOS_RECORD.INHOSID <> H_LEAVEHOS_RECORD.MOTHERID
									AND H_LEAVEHOS_RECORD.MOTHERID = :INHOSID AND (MARK <> '删除住院' OR MARK IS NULL))
								) T
								GROUP BY INVOICEID,PREPAY0 ";
            }
           
			// Whichever text was chosen uses only :INHOSID and :CURRENTINHOSMARK. In the combined
			// text the newborn half has no CURRENTINHOSMARK filter, so every balance row of each
			// linked newborn id is taken. INHOSDAYS is forced to 0 for those rows so the day count
			// stays the mother's.
			p = new QueryParameterCollection();
			p.Add(":INHOSID",InHosID);
			p.Add(":CURRENTINHOSMARK",CurrentInHosMark);
			// In combined mode rows are summed per INVOICEID and PREPAY0, so a newborn row merges
			// with the mother's only when both carry the same invoice number and PREPAY0. Example:
			// mother rows totalling 3000 and a newborn row of 500 on one invoice give a single row
			// with TOTALCONSUMEMONEY 3500. A newborn on its own invoice stays a separate row.
			// LEAVEHOSDATE becomes the earliest date among the merged rows.
			data.ExecuteDataset(sqlString,p,ds,"H_BALANCE_RECORD");
            // In both combined queries a newborn counts only through an H_LEAVEHOS_RECORD row
            // whose MOTHERID is the mother's id, whose own INHOSID differs from it, and whose MARK
            // is NULL or not '删除住院'. A newborn that exists only in H_INHOS_RECORD adds nothing.
            if (Value == "1")
            {
                // Separate mode sums PAYMENTMONEY per invoice item for this stay alone. Detail
                // rows whose INVOICEITEMID has no T_INHOSINVOICEITEM match drop out of the join.
                sqlString = "SELECT INVOICEITEMID,INVOICEITEM,SUM(PAYMENTMONEY) AS PAYMENTMONEY FROM H_BALANCE_DETAIL,T_INHOSINVOICEITEM WHERE H_BALANCE_DETAIL.INVOICEITEMID=T_INHOSINVOICEITEM.INVOICEID AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK GROUP BY INVOICEITEMID,INVOICEITEM ";
            }
			else
			{
				//母亲和新生儿只有一张发票
                sqlString = @" SELECT INVOICEITEMID,INVOICEITEM,SUM(PAYMENTMONEY) AS PAYMENTMONEY
							  FROM(
							  SELECT INVOICEITEMID,INVOICEITEM,PAYMENTMONEY
							  FROM H_BALANCE_DETAIL,T_INHOSINVOICEITEM
							  WHERE H_BALANCE_DETAIL.INVOICEITEMID=T_INHOSINVOICEITEM.INVOICEID
							  AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK
							  UNION ALL
							  SELECT INVOICEITEMID,INVOICEITEM,PAYMENTMONEY
							  FROM H_BALANCE_DETAIL,T_INHOSINVOICEITEM
							  WHERE H_BALANCE_DETAIL.INVOICEITEMID=T_INHOSINVOICEITEM.INVOICEID
							  AND EXISTS (SELECT INHOSID FROM H_LEAVEHOS_RECORD WHERE H_LEAVEHOS_RECORD.INHOSID <> H_LEAVEHOS_RECORD.MOTHERID
									AND H_LEAVEHOS_RECORD.MOTHERID = :INHOSID AND (MARK <> '删除住院' OR MARK IS NULL) 
							        and H_LEAVEHOS_RECORD.INHOSID = H_BALANCE_DETAIL.INHOSID and H_LEAVEHOS_RECORD.CURRENTINHOSMARK = H_BALANCE_DETAIL.CURRENTINHOSMARK)
							  ) T
							  GROUP BY INVOICEITEMID,INVOICEITEM ";
			}

			// The combined detail query ties each newborn detail row to a linked stay through both
			// INHOSID and CURRENTINHOSMARK in its EXISTS test. Example: the mother's 200 and a
			// newborn's 50 under the same item give one row with PAYMENTMONEY 250.
			p = new QueryParameterCollection(2);
            p.Add(":INHOSID", InHosID);
			p.Add(":CURRENTINHOSMARK",CurrentInHosMark);
			data.ExecuteDataset(sqlString,p,ds,"H_BALANCE_DETAIL");
			// This query takes no parameters and returns the whole item table, whatever the
			// patient.
			sqlString = "SELECT * FROM T_INHOSINVOICEITEM ORDER BY ORDERID ";
			// The full invoice item list is loaded last, ordered by ORDERID, so callers can lay
			// out items even when they have no amount.
			data.ExecuteDataset(sqlString,ds,"T_INHOSINVOICEITEM");
			// The DataSet holds seven tables: H_LEAVEHOS_RECORD, T_PATIENT_INFO,
			// H_LEAVEHOSCHARGE_DETAIL, H_LEAVEHOSLEECHDOM_RECORD, H_BALANCE_RECORD,
			// H_BALANCE_DETAIL and T_INHOSINVOICEITEM. An empty first query throws before any
			// later query runs, and any failure means no DataSet is returned at all.
			return ds;
		}

		/// <summary>
		/// 按住院号及发票号查找该发票结算的票内结果
		/// </summary>
		/// <param name="InHosID"></param>
		/// <param name="CurrentInHosMark"></param>
		/// <returns></returns>
		public DataSet FindAccountBalanceInfo(string InHosID,int CurrentInHosMark)
		{
			string sqlString = "";
			DataSet ds = new DataSet();
			// Unlike FindBalanceInfo, only this stay's own rows are read, with no newborn rows and
			// no summing. Rows with OPERATETYPE 4 are left out here too.
			sqlString = "SELECT * FROM H_BALANCE_RECORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND OPERATETYPE <> 4";
			QueryParameterCollection p = new QueryParameterCollection(2);
			p.Add(":INHOSID",InHosID);
			p.Add(":CURRENTINHOSMARK",CurrentInHosMark);
			data.ExecuteDataset(sqlString,p,ds,"H_BALANCE_RECORD");
			return ds;
		}

		/// <summary>
		/// Stamps one invoice number on every balance row of a stay, with no OPERATETYPE filter.
		/// Rows with OPERATETYPE 4, which the read methods above skip, receive the number too.
		/// </summary>
		public void UpdateInvoice(string InHosID,int CurrentInHosMark,string InvoiceID)
		{
			string sqlString = "";
			DataSet ds = new DataSet();
			sqlString = "UPDATE H_BALANCE_RECORD SET INVOICEID=:INVOICEID WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
			QueryParameterCollection p = new QueryParameterCollection(3);
			p.Add(":INVOICEID",InvoiceID);
			p.Add(":INHOSID",InHosID);
			p.Add(":CURRENTINHOSMARK",CurrentInHosMark);
			// Zero affected rows is treated as a failure so the caller learns that no settlement
			// exists for that stay.
			int intResult = data.ExecuteNonQuery(sqlString,p);
			if(intResult == 0)
			{
				throw new Sylatro.ExceptionManagement.LogonException("数据更新失败!");
			}
		}

		/// <summary>
		/// 按住院号查找在院病人所有的结算记录
		/// </summary>
		/// <param name="InHosID"></param>
		/// <returns>病人信息集</returns>
		public DataSet FindAccountBalanceInfoByInhosID(string InHosID)
		{
			string sqlString = "";
			DataSet ds = new DataSet();
			// Newest stay first.
			sqlString = "SELECT * FROM H_BALANCE_RECORD WHERE INHOSID=:INHOSID ORDER BY CURRENTINHOSMARK DESC";
			QueryParameterCollection p = new QueryParameterCollection(1);
			p.Add(":INHOSID",InHosID);
			// Every stay and every OPERATETYPE of the id is returned, including the OPERATETYPE 4
			// rows that FindAccountBalanceInfo leaves out.
			data.ExecuteDataset(sqlString,p,ds,"H_BALANCE_RECORD");
			return ds;
		}


		/// <summary>
		/// 按发票号查找H_BALANCE_RECORD表记录
		/// </summary>
		/// <param name="InvoiceID"></param>
		/// <returns>病人信息集</returns>
		public DataSet FindAccountBalanceInfoByInvoiceID(string InvoiceID)
		{
			string sqlString = "";
			DataSet ds = new DataSet();
			// All rows carrying the number come back, whatever their stay or OPERATETYPE. A number
			// carried by several stays returns rows of each.
			sqlString = "SELECT * FROM H_BALANCE_RECORD WHERE INVOICEID=:INVOICEID";
			QueryParameterCollection p = new QueryParameterCollection(1);
			p.Add(":INVOICEID",InvoiceID);
			data.ExecuteDataset(sqlString,p,ds,"H_BALANCE_RECORD");
			return ds;
		}

		/// <summary>
		/// 修改结算发票的状态
		/// </summary>
		/// <param name="InvoiceID"></param>
		/// <param name="OperateType"></param>
		public void UpdateOperateType(string InvoiceID,int OperateType)
		{
			string sqlString = "";
			DataSet ds = new DataSet();
			// Every row with this invoice number takes the new OPERATETYPE, whichever stay it
			// belongs to, so rows of other stays that share the number change as well.
			sqlString = "UPDATE H_BALANCE_RECORD SET OPERATETYPE=:OPERATETYPE WHERE INVOICEID=:INVOICEID";
			QueryParameterCollection p = new QueryParameterCollection(2);
			p.Add(":OPERATETYPE",OperateType);
			p.Add(":INVOICEID",InvoiceID);
			// Every row carrying the invoice number changes. Zero rows throws.
			int intResult = data.ExecuteNonQuery(sqlString,p);
			if(intResult == 0)
			{
				throw new Sylatro.ExceptionManagement.LogonException("数据更新失败!");
			}
		}

		/// <summary>
		/// 插入打印的新发票(作废原发票信息)
		/// </summary>
		/// <param name="NewInvoiceID"></param>
		/// <param name="OldInvoiceID"></param>
		public void InsertInvoice(string NewInvoiceID,string OldInvoiceID)
		{
			string sqlString = "";
			DataSet ds = new DataSet();
			// The new invoice number is put into the SQL as a literal, so single quotes are
			// doubled to keep the literal closed. A null number becomes an empty string.
			string newInvoiceLiteral = NewInvoiceID == null ? "" : NewInvoiceID.Replace("'", "''");
			// Copies every row that carries the old invoice number, with all amounts and the same
			// OPERATETYPE, under the new number. The old rows are left in place. Changing
			// OPERATETYPE is up to the caller.
			sqlString = "INSERT INTO H_BALANCE_RECORD (BALANCEID,OPERATETYPE,INHOSID,CURRENTINHOSMARK,LEAVEHOSDATE,INHOSDAYS,BALANCEDATE,INVOICEID,TOTALCONSUMEMONEY,PAYMENTMONEY,INFACTMONEY,CASHRETURN,CHEQUERETURN,OPERATEDATE,OPERATORID,CASHADVANCE,CHEQUEADVANCE,PATCHMONEY,DISCOUNTPAY,PERSONALMONEY,AGREEMENTMONEY,OUTHOSARREARAGE,YEARDISCOUNTPAYACCUMULATIVE,YEARDISCOUNTPAYMONEY,STARTMONEY,MEDICAREACCUMULATIVEMONEY,PERSONALACCOUNTPAY,MIDACCOUNTMARK,MARGINMONEY,PREPAY1,PREPAY2,PREPAY3,PREPAY4,PREPAY5,PREPAY6,PREPAY0,SPECIALMONEY ) "+
				"SELECT BALANCEID,OPERATETYPE,INHOSID,CURRENTINHOSMARK,LEAVEHOSDATE,INHOSDAYS,BALANCEDATE," +
				"'" +  newInvoiceLiteral + "' AS INVOICEID,TOTALCONSUMEMONEY,PAYMENTMONEY,INFACTMONEY,CASHRETURN,CHEQUERETURN,OPERATEDATE,OPERATORID,CASHADVANCE,CHEQUEADVANCE,PATCHMONEY,DISCOUNTPAY,PERSONALMONEY,AGREEMENTMONEY,OUTHOSARREARAGE,YEARDISCOUNTPAYACCUMULATIVE,YEARDISCOUNTPAYMONEY,STARTMONEY,MEDICAREACCUMULATIVEMONEY,PERSONALACCOUNTPAY,MIDACCOUNTMARK,MARGINMONEY,PREPAY1,PREPAY2,PREPAY3,PREPAY4,PREPAY5,PREPAY6,PREPAY0,SPECIALMONEY " +
				"FROM H_BALANCE_RECORD WHERE INVOICEID=:INVOICEID";
			// The old number is bound as a parameter, while the new one is spliced in as text; for
			// example, A'1 appears in the SQL as 'A''1'. BALANCEID and OPERATETYPE are copied
			// unchanged, so old and new rows differ only in INVOICEID. That keeps them distinct
			// under the three-column key that updateEntity and deleteEntity use.
			QueryParameterCollection p = new QueryParameterCollection(1);
			p.Add(":INVOICEID",OldInvoiceID);
			// OTHERALLOWANCE, which FindBalanceInfo sums in combined mode, is not among the copied
			// columns. MARGINMONEY and PREPAY0 to PREPAY6 are copied.
			int intResult = data.ExecuteNonQuery(sqlString,p);
			// Zero copied rows means no row has the old invoice number. That is reported as an
			// insert failure.
			if(intResult == 0)
			{
				throw new Sylatro.ExceptionManagement.LogonException("数据插入失败!");
			}
		}

		/// <summary>
		/// 修改转储信息
		/// </summary>
		public void UpdateMedicareInfo(string InHosID,int CurrentInHosMark,decimal DiscountPay,decimal PersonalMoney,decimal AgreementMoney)
		{
			string sqlString = "";
			DataSet ds = new DataSet();
			// Both results start at 0, and the rule below leaves at most one of them non-zero.
			decimal CashReturn = 0;
			decimal patchMoney = 0;
			// Only the first matching row feeds the calculation. The UPDATE below still writes
			// every row of the stay.
			sqlString = "SELECT * FROM H_BALANCE_RECORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
			QueryParameterCollection p = new QueryParameterCollection(2);
			p.Add(":INHOSID",InHosID);
			p.Add(":CURRENTINHOSMARK",CurrentInHosMark);
			// This overload of ExecuteDataset returns its own DataSet, which replaces the empty
			// one created above. The rows are then read through Tables[0].
			ds = data.ExecuteDataset(sqlString,p);
			// A NULL in CASHADVANCE, CHEQUEADVANCE or TOTALCONSUMEMONEY makes Convert.ToDecimal
			// throw InvalidCastException, and no catch in this method wraps it.
			if(ds.Tables[0].Rows.Count>0)
			{
				// CashReturn is advances plus DiscountPay minus total consumption, and a negative
				// result becomes PATCHMONEY. Example: cash 1000, cheque 0, total 1500, DiscountPay
				// 300 gives -200, so PATCHMONEY is 200 and CASHRETURN is 0.
				CashReturn = Convert.ToDecimal(ds.Tables[0].Rows[0]["CASHADVANCE"]) +  Convert.ToDecimal(ds.Tables[0].Rows[0]["CHEQUEADVANCE"])- Convert.ToDecimal(ds.Tables[0].Rows[0]["TOTALCONSUMEMONEY"]) + DiscountPay;
				// Example of the positive side: cash 2000, cheque 0, total 1500 and DiscountPay
				// 300 give 800. That amount stays as CASHRETURN, and patchMoney remains 0.
				if(CashReturn < 0)
				{
					patchMoney = (-1)*CashReturn;
					CashReturn = 0;
				}
			}
			else
			{
				throw new Sylatro.ExceptionManagement.LogonException("没有找到结算信息!");
			}

			// TOTALCONSUMEMONEY and both advances are read but not written, so they keep their
			// stored values. DISCOUNTPAY is replaced by the caller's value, not added to.
			sqlString = "UPDATE H_BALANCE_RECORD SET DISCOUNTPAY=:DISCOUNTPAY,PERSONALMONEY=:PERSONALMONEY,AGREEMENTMONEY=:AGREEMENTMONEY,PAYMENTMONEY=:PERSONALMONEY,INFACTMONEY=:INFACTMONEY,CASHRETURN = :CASHRETURN,PATCHMONEY=:PATCHMONEY WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
			p = new QueryParameterCollection(8);
			p.Add(":DISCOUNTPAY",DiscountPay);
			p.Add(":PERSONALMONEY",PersonalMoney);
			// PAYMENTMONEY and INFACTMONEY are both set from PersonalMoney.
			p.Add(":INFACTMONEY",PersonalMoney);
			p.Add(":CASHRETURN",CashReturn);
			p.Add(":PATCHMONEY",patchMoney);
			p.Add(":AGREEMENTMONEY",AgreementMoney);
			p.Add(":INHOSID",InHosID);
			p.Add(":CURRENTINHOSMARK",CurrentInHosMark);
			int intResult = data.ExecuteNonQuery(sqlString,p);
			if(intResult == 0)
			{
				throw new Sylatro.ExceptionManagement.LogonException("数据更新失败!");
			}
		}


		/// <summary>
		/// 修改结算明细信息
		/// </summary>
		public void UpdateBalanceDetailInfo(string InHosID,int CurrentInHosMark,string InHosInvoiceItemID,decimal InfactMoney)
		{
			string sqlString = "";
			DataSet ds = new DataSet();
			// Adds InfactMoney to the stored amount rather than replacing it. A negative value
			// reduces it, and calling twice adds twice.
			sqlString = "UPDATE H_BALANCE_DETAIL SET INFACTMONEY=INFACTMONEY + :INFACTMONEY WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND INVOICEITEMID=:INVOICEITEMID";
			QueryParameterCollection p = new QueryParameterCollection(4);
			p.Add(":INHOSID",InHosID);
			p.Add(":CURRENTINHOSMARK",CurrentInHosMark);
			p.Add(":INVOICEITEMID",InHosInvoiceItemID);
			p.Add(":INFACTMONEY",InfactMoney);
			// Zero matched rows throws, so the detail row for this item and stay must already
			// exist; the method never creates one. Example: a stored 100 with InfactMoney -30
			// leaves 70.
			int intResult = data.ExecuteNonQuery(sqlString,p);
			if(intResult == 0)
			{
				throw new Sylatro.ExceptionManagement.LogonException("数据更新失败!");
			}
		}


		/// <summary>
		/// 修改结算状态信息
		/// </summary>
		public void UpdateOperateType(string InHosID,int CurrentInHosMark,int OperateType)
		{
			string sqlString = "";
			DataSet ds = new DataSet();
			// This overload selects by stay rather than by invoice number, so rows on several
			// invoices of the stay change together, OPERATETYPE 4 rows included.
			sqlString = "UPDATE H_BALANCE_RECORD SET OPERATETYPE=:OPERATETYPE WHERE INHOSID=:INHOSID and CURRENTINHOSMARK=:CURRENTINHOSMARK";
			QueryParameterCollection p = new QueryParameterCollection(3);
			p.Add(":INHOSID",InHosID);
			p.Add(":CURRENTINHOSMARK",CurrentInHosMark);
			p.Add(":OPERATETYPE",OperateType);

			// All rows of the stay change. Zero rows throws.
			int intResult = data.ExecuteNonQuery(sqlString,p);
			if(intResult == 0)
			{
				throw new Sylatro.ExceptionManagement.LogonException("数据更新失败!");
			}
		}

		/// <summary>
		/// 按住院号查找在院病人所有的中金结算记录
		/// </summary>
		/// <param name="InHosID"></param>
		/// <returns>病人信息集</returns>
		public DataSet FindMidAccountAccountBalanceInfoByInhosID(string InHosID)
		{
			string sqlString = "";
			DataSet ds = new DataSet();
			// MIDACCOUNTMARK 1 marks mid-way settlement rows.
			sqlString = "SELECT * FROM H_BALANCE_RECORD WHERE INHOSID=:INHOSID AND MIDACCOUNTMARK = 1";
			QueryParameterCollection p = new QueryParameterCollection(1);
			p.Add(":INHOSID",InHosID);
			// Rows from every stay of the id are returned in no set order, since the query has no
			// ORDER BY.
			data.ExecuteDataset(sqlString,p,ds,"H_BALANCE_RECORD");
			return ds;
		}

		/// <summary>
		/// 按住院号查找在院病人所有的中金结算记录（根据次数查找）
		/// </summary>
		/// <param name="InHosID"></param>
		/// <param name="CURRENTINHOSMARK"></param>
		/// <returns>病人信息集</returns>
		public DataSet FindMidAccountAccountBalanceInfoByInhosID(string InHosID,string CURRENTINHOSMARK)
		{
			string sqlString = "";
			DataSet ds = new DataSet();
			// CURRENTINHOSMARK arrives as a string here, unlike the int the other methods take,
			// and is bound as given.
			sqlString = "SELECT * FROM H_BALANCE_RECORD WHERE INHOSID=:INHOSID and CURRENTINHOSMARK =:CURRENTINHOSMARK AND MIDACCOUNTMARK = 1";
			QueryParameterCollection p = new QueryParameterCollection(1);
			p.Add(":INHOSID",InHosID);
			p.Add(":CURRENTINHOSMARK", CURRENTINHOSMARK);
			data.ExecuteDataset(sqlString,p,ds,"H_BALANCE_RECORD");
			return ds;
		}

		/// <summary>
		/// 修改转储信息
		/// </summary>
		public void UpdateMedicareInfo(string InHosID,int CurrentInHosMark,decimal DiscountPay,decimal PersonalMoney,decimal AgreementMoney,decimal MarginMoney,int Mark)
		{
			string sqlString = "";
			DataSet ds = new DataSet();
			decimal CashReturn = 0;
			decimal patchMoney = 0;
			sqlString = "SELECT * FROM H_BALANCE_RECORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
			QueryParameterCollection p = new QueryParameterCollection(2);
			p.Add(":INHOSID",InHosID);
			p.Add(":CURRENTINHOSMARK",CurrentInHosMark);
			ds = data.ExecuteDataset(sqlString,p);
			// TOTALCONSUMEMONEY and DiscountPay play no part in this overload's calculation.
			// PersonalMoney is compared with the advances alone.
			if(ds.Tables[0].Rows.Count>0)
			{
				// The refund is cash advance minus PersonalMoney, floored at 0. The patch is
				// PersonalMoney minus both advances, floored at 0. Example: cash 800, cheque 200,
				// PersonalMoney 1200 gives a refund of 0 and a patch of 200.
				CashReturn = Convert.ToDecimal(ds.Tables[0].Rows[0]["CASHADVANCE"])  - PersonalMoney;
				if(CashReturn < 0)
				{
					CashReturn = 0;
				}
				// The refund counts only the cash advance, while the patch counts both advances,
				// so a cheque advance can leave both at 0. Example: cash 300, cheque 500 and
				// PersonalMoney 600 give a refund of 0 and a patch of 0.
				patchMoney= PersonalMoney- (Convert.ToDecimal(ds.Tables[0].Rows[0]["CASHADVANCE"])+Convert.ToDecimal(ds.Tables[0].Rows[0]["CHEQUEADVANCE"]));
				if(patchMoney<0)
				{
					patchMoney = 0;
				}
			}
			else
			{
				throw new Sylatro.ExceptionManagement.LogonException("没有找到结算信息!");
			}

			// Besides the columns the five-argument overload sets, this overload also writes
			// MarginMoney from its own parameter.
			sqlString = "UPDATE H_BALANCE_RECORD SET DISCOUNTPAY=:DISCOUNTPAY,PERSONALMONEY=:PERSONALMONEY,AGREEMENTMONEY=:AGREEMENTMONEY,PAYMENTMONEY=:PERSONALMONEY,INFACTMONEY=:INFACTMONEY,CASHRETURN = :CASHRETURN,PATCHMONEY=:PATCHMONEY,MarginMoney=:MarginMoney WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
			p = new QueryParameterCollection(9);
			p.Add(":DISCOUNTPAY",DiscountPay);
			p.Add(":PERSONALMONEY",PersonalMoney);
			p.Add(":INFACTMONEY",PersonalMoney);
			p.Add(":CASHRETURN",CashReturn);
			p.Add(":PATCHMONEY",patchMoney);
			p.Add(":AGREEMENTMONEY",AgreementMoney);
			p.Add(":INHOSID",InHosID);
			p.Add(":CURRENTINHOSMARK",CurrentInHosMark);
			p.Add(":MarginMoney",MarginMoney);
			int intResult = data.ExecuteNonQuery(sqlString,p);
			if(intResult == 0)
			{
				throw new Sylatro.ExceptionManagement.LogonException("数据更新失败!");
			}
		}

		/// <summary>
		/// 修改转储信息
		/// </summary>
		public void UpdateMedicareInfo(string InHosID,int CurrentInHosMark,decimal DiscountPay,decimal PersonalMoney,decimal PersonalAccountPay,decimal AgreementMoney)
		{
			string sqlString = "";
			DataSet ds = new DataSet();
			decimal CashReturn = 0;
			decimal patchMoney = 0;
			sqlString = "SELECT * FROM H_BALANCE_RECORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
			QueryParameterCollection p = new QueryParameterCollection(2);
			p.Add(":INHOSID",InHosID);
			p.Add(":CURRENTINHOSMARK",CurrentInHosMark);
			ds = data.ExecuteDataset(sqlString,p);
			if(ds.Tables[0].Rows.Count>0)
			{
				// The same rule as the five-argument overload applies: advances minus total plus
				// DiscountPay, with any shortfall moved to PATCHMONEY.
				CashReturn = Convert.ToDecimal(ds.Tables[0].Rows[0]["CASHADVANCE"]) +  Convert.ToDecimal(ds.Tables[0].Rows[0]["CHEQUEADVANCE"])- Convert.ToDecimal(ds.Tables[0].Rows[0]["TOTALCONSUMEMONEY"]) + DiscountPay;
				if(CashReturn < 0)
				{
					patchMoney = (-1)*CashReturn;
					CashReturn = 0;
				}
			}
			else
			{
				throw new Sylatro.ExceptionManagement.LogonException("没有找到结算信息!");
			}

			sqlString = "UPDATE H_BALANCE_RECORD SET DISCOUNTPAY=:DISCOUNTPAY,PERSONALMONEY=:PERSONALMONEY,AGREEMENTMONEY=:AGREEMENTMONEY,PAYMENTMONEY=:PERSONALMONEY,INFACTMONEY=:INFACTMONEY,CASHRETURN = :CASHRETURN,PATCHMONEY=:PATCHMONEY,PERSONALACCOUNTPAY=:PERSONALACCOUNTPAY WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
			p = new QueryParameterCollection(9);
			p.Add(":DISCOUNTPAY",DiscountPay);
			p.Add(":PERSONALMONEY",PersonalMoney);
			p.Add(":INFACTMONEY",PersonalMoney);
			p.Add(":CASHRETURN",CashReturn);
			p.Add(":PATCHMONEY",patchMoney);
			p.Add(":AGREEMENTMONEY",AgreementMoney);
			// In this overload the fourth decimal is PersonalAccountPay and AgreementMoney comes
			// last. In the five-argument overload AgreementMoney is the third decimal, so a caller
			// switching between the two must reorder its arguments.
			p.Add(":PERSONALACCOUNTPAY",PersonalAccountPay);
			p.Add(":INHOSID",InHosID);
			p.Add(":CURRENTINHOSMARK",CurrentInHosMark);
			int intResult = data.ExecuteNonQuery(sqlString,p);
			if(intResult == 0)
			{
				throw new Sylatro.ExceptionManagement.LogonException("数据更新失败!");
			}
		}

		/// <summary>
		/// 修改转储信息
		/// </summary>
		public void UpdateMedicareInfo(string InHosID,int CurrentInHosMark,string medicareInfo,string medicareType)
		{
			// These locals carry the amounts from whichever region branch runs to the single
			// UPDATE at the end.
			decimal PersonalMoney =0;
			decimal AgreementMoney =0;
			decimal PersonalAccountPay =0;
			decimal DiscountPay =0;
			decimal PrePay =0;
			decimal PrePay2 =0;
			decimal PrePay3 =0;
			decimal STARTMONEY =0;
			decimal PREPAY4 =0;
			decimal PREPAY5 =0;
			decimal OTHERALLOWANCE=0;
			decimal CashReturn = 0;
			decimal patchMoney = 0;
			string PLACE = string.Empty;
			string sqlString = string.Empty;
			sqlString = "SELECT * FROM H_BALANCE_RECORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
			QueryParameterCollection p = new QueryParameterCollection(2);
			p.Add(":INHOSID",InHosID);
			p.Add(":CURRENTINHOSMARK",CurrentInHosMark);
			// Only the Lanzhou and Rizhao branches use the row read here, to compute CashReturn.
			// The other branches never touch ds.
			DataSet ds = data.ExecuteDataset(sqlString,p);
			// The medicare branches below match medicareType exactly. An unmatched type leaves
			// every amount at 0, and the UPDATE then writes those zeros.
			if(ds.Tables[0].Rows.Count==0) throw new Sylatro.ExceptionManagement.LogonException("没有找到结算信息!");

			#region 兰州

			// medicareType.Equals is an instance call, so a null type throws
			// NullReferenceException here. By then the balance row has been read, but nothing has
			// been written.
			if(medicareType.Equals("兰州医保"))
			{
				// ToString on a string returns the same string. A null reply throws
				// NullReferenceException at this call.
				string mediinfo=medicareInfo.ToString();
				//医保个人负担合计
				string[] info=mediinfo.Split('/');
				// At least 40 '/'-separated parts are needed because field 39 is read. An empty
				// reply splits into a single part and fails this check.
				if(info.Length<40) throw new Exception("兰州医保结算信息返回数据错误！");
				// Convert.ToDecimal parses with the current culture, so the reply's decimal
				// separator must match it.
				DiscountPay = Convert.ToDecimal( info[12].ToString());
				//个人自费支出  12
				PersonalMoney = Convert.ToDecimal( info[19].ToString());
				//公务员补助
				PersonalAccountPay = Convert.ToDecimal( info[18].ToString());
				//一老一小
				OTHERALLOWANCE = Convert.ToDecimal( info[36].ToString())+Convert.ToDecimal( info[37].ToString());
				//大病补助
				STARTMONEY = Convert.ToDecimal( info[20].ToString());
				//乙类负担
				PrePay= Convert.ToDecimal( info[3].ToString())+Convert.ToDecimal( info[4].ToString()) + Convert.ToDecimal( info[5].ToString());
				// 丙类负担
				PrePay3 = Convert.ToDecimal( info[2].ToString());
				//基本基金支出 16
				PREPAY4 = Convert.ToDecimal( info[16].ToString());
				//大额基金支出 38
				PREPAY5 = Convert.ToDecimal( info[38].ToString());
				// Example: fund 500, large-sum fund 200 and allowances 30+20 give AgreementMoney
				// 750.
				AgreementMoney=PREPAY4+PREPAY5+OTHERALLOWANCE;
				// Traced through the column mapping of the UPDATE, Lanzhou fields 3+4+5 end in
				// PREPAY2 and field 2 in PREPAY3. Fields 36+37 end in PREPAY4 and also inside
				// AGREEMENTMONEY. Field 38 ends in PREPAY5, field 16 in PREPAY6 and field 31 in
				// PREPAY1.
				PrePay2 = Convert.ToDecimal( info[31].ToString()); 
				PLACE=info[39].ToString();

				// Example: advances of 1000 and 0, a total of 1800 and field 12 of 500 give -300,
				// so patchMoney becomes 300 and CashReturn 0.
				CashReturn = Convert.ToDecimal(ds.Tables[0].Rows[0]["CASHADVANCE"])+Convert.ToDecimal(ds.Tables[0].Rows[0]["CHEQUEADVANCE"])
					-Convert.ToDecimal(ds.Tables[0].Rows[0]["TOTALCONSUMEMONEY"])+ DiscountPay;
				if(CashReturn < 0)
				{
					patchMoney = (-1)*CashReturn;
					CashReturn = 0;
				}
			}
			#endregion

			#region 日照东软
			if(medicareType.Equals("日照医保"))
			{
				//结算返回信息完整
				string mediinfo=medicareInfo.ToString();
				// The Rizhao reply is '|'-separated and needs at least 40 fields, although the
				// highest index read is 27.
				string[] info=mediinfo.Split('|');
				if(info.Length<40) throw new Exception("日照医保结算信息返回数据错误！");
				//补助基金支出
				DiscountPay= Convert.ToDecimal( info[16].ToString());
				//自费金额
				PersonalMoney = Convert.ToDecimal( info[19].ToString());
				//个人账户支出
				PersonalAccountPay = Convert.ToDecimal( info[18].ToString());
				//生育基金支出
				OTHERALLOWANCE= Convert.ToDecimal( info[20].ToString());
				//补充医疗保险
				STARTMONEY=Convert.ToDecimal( info[27].ToString());
				//大额医疗保险
				PrePay = 0;
				//乙类费用
				PrePay3 = 0;
				//乙类支付基金支出
				PREPAY4 = Convert.ToDecimal( info[17].ToString());
				//优惠支出
				PREPAY5 = 0;
				// Example: field 20 of 100 and field 17 of 400 give AgreementMoney 500.
				AgreementMoney=OTHERALLOWANCE+PREPAY4;
				PrePay2 = 0;
				PLACE="";
				// The refund rule is the same as in the Lanzhou branch, with this branch's
				// DiscountPay taken from field 16.
				CashReturn = Convert.ToDecimal( ds.Tables[0].Rows[0]["CASHADVANCE"])+Convert.ToDecimal( ds.Tables[0].Rows[0]["CHEQUEADVANCE"])-Convert.ToDecimal( ds.Tables[0].Rows[0]["TOTALCONSUMEMONEY"])+ DiscountPay;
				if(CashReturn<0)
				{
					patchMoney = (-1)*CashReturn;
					CashReturn = 0;
				}
			}
			#endregion

			#region 重庆合作医疗
			if(medicareType.Equals("重庆合医"))
			{
				// Without a ToString call, a null reply throws NullReferenceException at Split
				// instead.
				string mediinfo=medicareInfo;
				// The branches from here on check no field count. A reply with too few fields
				// throws IndexOutOfRangeException from the array access.
				string[] info=mediinfo.Split('|');
				// 统筹合计
				DiscountPay = Convert.ToDecimal( info[5]);
				// 大额合计
				PersonalMoney= Convert.ToDecimal( info[8]);
				//保健费
				PersonalAccountPay=Convert.ToDecimal( info[3])+Convert.ToDecimal( info[4])+Convert.ToDecimal( info[6])+Convert.ToDecimal( info[31]);
				// Field 31 is read for PersonalAccountPay, so a Chongqing reply needs at least 32
				// '|'-separated fields. Example: fields 3, 4, 6 and 31 of 10, 20, 5 and 15 give
				// PersonalAccountPay 50.
				OTHERALLOWANCE= 0;
				STARTMONEY = 0;
				PrePay = 0;
				PrePay3 = 0;
				PREPAY4 = 0;
				PREPAY5 = 0;
				// 自费合计
				AgreementMoney =Convert.ToDecimal(info[30]);
				// This branch never sets CashReturn or patchMoney, so both keep their initial 0.
				PrePay2= 0;
				//人员身份
				PLACE="";
			}
			#endregion

			#region 重庆东软
			if(medicareType.Equals("重庆东软"))
			{
				string mediinfo=medicareInfo;
				// Fields 2 to 6 are read, so at least seven fields are needed. Fields 0 and 1 are
				// skipped.
				string[] info=mediinfo.Split('|');
				// 合医合计
				DiscountPay = Convert.ToDecimal( info[2]);
				//个人帐支付
				PersonalMoney= Convert.ToDecimal( info[5]);
				//预缴支付
				PersonalAccountPay=Convert.ToDecimal( info[3]);
				//自费金额
				AgreementMoney= Convert.ToDecimal(info[6]);
				//预防性合计
				OTHERALLOWANCE = Convert.ToDecimal( info[4]);
				STARTMONEY = 0;
				PrePay = 0;
				PrePay3 = 0;
				PREPAY4 = 0;
				PREPAY5 = 0;
				PrePay2= 0;
				CashReturn =0;
				patchMoney=0;
				//人员身份
				PLACE="";
			}
			#endregion

			#region 宣城居民
			if(medicareType.Equals("宣城居民"))
			{
				string mediinfo=medicareInfo;
				// Only fields 0 to 3 are read. Field 2 goes to STARTMONEY, and field 3 goes to
				// PrePay2, which the UPDATE stores in PREPAY1.
				string[] info=mediinfo.Split('|');
				// 住院全自费合计
				DiscountPay = Convert.ToDecimal( info[0]);
				//乙类支付
				PersonalMoney= Convert.ToDecimal( info[1]);
				PersonalAccountPay=0;
				AgreementMoney= 0;
				OTHERALLOWANCE = 0;
				STARTMONEY = Convert.ToDecimal( info[2]);
				PrePay = 0;
				PrePay3 = 0;
				PREPAY4 = 0;
				PREPAY5 = 0;
				PrePay2= Convert.ToDecimal( info[3]);
				CashReturn =0;
				patchMoney=0;
			}
			#endregion

			#region 腾冲东软
			if(medicareType.Equals("腾冲东软"))
			{
				string mediinfo=medicareInfo;
				// Fields 2 to 5, 7 and 9 are read, so a reply needs at least ten fields. Fields 0,
				// 1, 6 and 8 are skipped.
				string[] info=mediinfo.Split('|');
				DiscountPay = Convert.ToDecimal( info[2]);
				PersonalMoney= Convert.ToDecimal( info[4]);
				PersonalAccountPay=Convert.ToDecimal( info[3]);
				AgreementMoney= Convert.ToDecimal(info[5]);
				//优抚对象1
				OTHERALLOWANCE = Convert.ToDecimal( info[7]);
				//优抚对象2
				STARTMONEY = Convert.ToDecimal( info[9]);
				PrePay = 0;
				PrePay3 = 0;
				PREPAY4 = 0;
				PREPAY5 = 0;
				PrePay2= 0;
				CashReturn =0;
				patchMoney=0;
			}
			#endregion

            #region 宣城市医保
            if (medicareType.Equals("宣城市医保"))
            {
                string mediinfo = medicareInfo;
                // Fields 0, 1, 2, 4 and 5 are read and field 3 is skipped, so six fields are the
                // minimum. Through the mapping below, field 5 ends in PREPAY4 and field 4 in
                // PREPAY1.
                string[] info = mediinfo.Split('|');
                // 自费合计
                DiscountPay = Convert.ToDecimal(info[0]);
                //职工合计
                PersonalMoney = Convert.ToDecimal(info[1]);
                //个帐合计
                PersonalAccountPay = Convert.ToDecimal(info[2]);
                AgreementMoney = 0;
                //公费合计
                OTHERALLOWANCE = Convert.ToDecimal(info[5]);
                STARTMONEY = 0;
                PrePay = 0;
                PrePay3 = 0;
                PREPAY4 = 0;
                PREPAY5 = 0;
                // 春惠合计
                PrePay2 = Convert.ToDecimal(info[4]);
                CashReturn = 0;
                patchMoney = 0;
            }
            #endregion
            #region 海南医保
            if (medicareType.Equals("海南医保"))
            {
                string mediinfo = medicareInfo;
                // Fields 0 to 6 are read, so a Hainan reply needs at least seven fields.
                string[] info = mediinfo.Split('|');
                //补充保险合计
                DiscountPay = Convert.ToDecimal(info[0]);
                //统筹支付合计
                PersonalMoney = Convert.ToDecimal(info[1]);
                PersonalAccountPay = 0;
                AgreementMoney = 0;
                //大额支付
                PREPAY5 = Convert.ToDecimal(info[6]);
                // A positive field 3 means OTHERALLOWANCE is fields 3 plus 4. Otherwise it is
                // field 2 alone. Example: 0, 120 and 80 in fields 2 to 4 give 80+0? No: field 3 is
                // 0, so the result is field 2, which is 0.
                if (Convert.ToDecimal(info[3]) > 0)
                {
                    // Example: fields 2 to 4 of 50, 120 and 80 give 200. With field 3 at 0 the
                    // result is field 2, that is 50.
                    OTHERALLOWANCE = Convert.ToDecimal(info[4]) + Convert.ToDecimal(info[3]);
                }
                else
                {
                    OTHERALLOWANCE = Convert.ToDecimal(info[2]);
                }
                // 家属自付
                STARTMONEY = Convert.ToDecimal(info[5]);
                PrePay = 0;
                PrePay3 = 0;
                PREPAY4 = 0;
                PrePay2 = 0;
                CashReturn = 0;
                patchMoney = 0;
            }
            #endregion

            #region 陕西省尚阳农合
            if (medicareType.Equals("陕西省尚阳农合"))
            {
                string mediinfo = medicareInfo;
                // Only fields 0 to 2 are read. Field 1 goes to PersonalAccountPay and field 2 to
                // PersonalMoney, the reverse of their order in the reply.
                string[] info = mediinfo.Split('|');
                //医药费总额
                DiscountPay = Convert.ToDecimal(info[0]);
                //农合补助金额
                PersonalMoney = Convert.ToDecimal(info[2]);
                //自费
                PersonalAccountPay = Convert.ToDecimal(info[1]);
                AgreementMoney = 0;
                OTHERALLOWANCE = 0;
                STARTMONEY = 0;
                PrePay = 0;
                PrePay3 = 0;
                PREPAY4 = 0;
                PREPAY5 = 0;
                PrePay2 = 0;
                CashReturn = 0;
                patchMoney = 0;
            }
            #endregion

            #region 湖北英山农合接口
            if (medicareType.Equals("湖北英山农合接口"))
            {
                //医疗费总额|农合补助|剩余自付|核减金额|选择医院名|建议检查|建议检验|建议手术|死亡标志|产妇标志
                string mediinfo = medicareInfo;
                // Only fields 0 to 4 are read, so five fields are the minimum. Through the mapping
                // below, field 2 lands in PREPAY6, field 3 in PREPAY5 and field 4 in PREPAY1.
                string[] info = mediinfo.Split('|');
                //农合补助
                DiscountPay = Convert.ToDecimal(info[1]);
                // PersonalMoney is the total minus subsidy, remaining self-pay and deduction.
                // Example: 1000-600-300-50 gives 50.
                PersonalMoney = Convert.ToDecimal(info[0])-Convert.ToDecimal(info[1])-Convert.ToDecimal(info[2])-Convert.ToDecimal(info[3]);
                PersonalAccountPay = 0;
                AgreementMoney =0;
                OTHERALLOWANCE = 0;
                STARTMONEY = 0;
                PrePay =0;
                PrePay3 = 0;
                //剩余自付
                PREPAY4 =Convert.ToDecimal(info[2]);
                //核减金额
                PREPAY5 =Convert.ToDecimal( info[3]);
                PrePay2 = Convert.ToDecimal(info[4]);
                CashReturn = 0;
                patchMoney = 0;
            }
            #endregion

            #region 锡盟医保
            if (medicareType.Equals("锡盟医保"))
            {
                //医疗费总额|农合补助|起付线自付|自费金额|大额统筹|累计大额统筹|个人已报医疗费
                string mediinfo = medicareInfo;
                // Fields 0 to 6 are read, one each. Field 5 goes to PrePay and so to PREPAY2,
                // field 3 to PrePay2 and so to PREPAY1, field 4 to OTHERALLOWANCE and so to
                // PREPAY4, and field 6 to PREPAY5.
                string[] info = mediinfo.Split('|');
                //医药费总额
                DiscountPay = Convert.ToDecimal(info[0]);
                PersonalMoney = Convert.ToDecimal(info[1]);
                PersonalAccountPay = Convert.ToDecimal(info[2]);
                AgreementMoney = 0;
                OTHERALLOWANCE = Convert.ToDecimal(info[4]);
                STARTMONEY = 0;
                PrePay = Convert.ToDecimal(info[5]);
                PrePay3 = 0;
                PREPAY4 = 0;
                PREPAY5 = Convert.ToDecimal(info[6]);
                PrePay2 = Convert.ToDecimal(info[3]);
                CashReturn = 0;
                patchMoney = 0;
            }
            #endregion
			//修改结算记录H_BALANCE_RECORD
			sqlString = " UPDATE H_BALANCE_RECORD SET DISCOUNTPAY=:DISCOUNTPAY,PERSONALMONEY=:PERSONALMONEY,STARTMONEY=:STARTMONEY,AGREEMENTMONEY" +
				" =:AGREEMENTMONEY,PERSONALACCOUNTPAY=:PERSONALACCOUNTPAY,PREPAY1=:PREPAY1,PREPAY2=:PREPAY2,PREPAY3=:PREPAY3," +
				" PREPAY4=:PREPAY4,PREPAY5=:PREPAY5,PREPAY6=:PREPAY6,PREPAY0=:PREPAY0 " +
				" WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK ";
			// CashReturn and patchMoney set in the branches above are not among the written
			// columns.
			p = new QueryParameterCollection(14);
			// Whatever branch ran, all twelve SET columns are written. A column whose local the
			// matched branch left at 0 is therefore cleared as well.
			p.Add(":DISCOUNTPAY",DiscountPay);
			p.Add(":PERSONALMONEY",PersonalMoney);
			p.Add(":STARTMONEY",STARTMONEY);
			p.Add(":AGREEMENTMONEY",AgreementMoney);
			p.Add(":PERSONALACCOUNTPAY",PersonalAccountPay);
			// The locals do not map to the PREPAY columns by name: PREPAY1 gets PrePay2, PREPAY2
			// gets PrePay, PREPAY4 gets OTHERALLOWANCE and PREPAY6 gets PREPAY4. PREPAY0 is always
			// written as 0. Keep this mapping when adding a region, because the reports read the
			// columns, not the locals.
			p.Add(":PREPAY1",PrePay2);
			p.Add(":PREPAY2",PrePay);
			p.Add(":PREPAY3",PrePay3);
			p.Add(":PREPAY4",OTHERALLOWANCE);
			p.Add(":PREPAY5",PREPAY5);
			p.Add(":PREPAY6",PREPAY4);
			p.Add(":PREPAY0",0);
			p.Add(":INHOSID",InHosID);
			p.Add(":CURRENTINHOSMARK",CurrentInHosMark);
			// Every row of the stay receives the same values, OPERATETYPE 4 rows included.
			int intResult = data.ExecuteNonQuery(sqlString,p);

			if(intResult == 0)
			{
				throw new Sylatro.ExceptionManagement.LogonException("数据更新失败!");
			}
		}

		/// <summary>
		/// 修改转储信息--医保个人负担合计、个人帐合计、自费合计、个人全自费合计
		/// </summary>
		public void UpdateMedicareBalanceInfo(string InHosID,int CurrentInHosMark,decimal DiscountPay,decimal PersonalMoney,decimal Accountpay)
		{
			// Nothing is read first. The three values are written as given to every row of the
			// stay, so a stay with no balance row reaches the zero-row exception below.
			string sqlString = "UPDATE H_BALANCE_RECORD SET DISCOUNTPAY=:DISCOUNTPAY,PERSONALMONEY=:PERSONALMONEY,PERSONALACCOUNTPAY=:PERSONALACCOUNTPAY WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
			QueryParameterCollection p = new QueryParameterCollection(8);
			p.Add(":DISCOUNTPAY",DiscountPay);
			p.Add(":PERSONALMONEY",PersonalMoney);
			p.Add(":PERSONALACCOUNTPAY",Accountpay);
			p.Add(":INHOSID",InHosID);
			p.Add(":CURRENTINHOSMARK",CurrentInHosMark);
			// Only these three columns change. The refund and patch columns are left as stored.
			int intResult = data.ExecuteNonQuery(sqlString,p);
			if(intResult == 0)
			{
				throw new Sylatro.ExceptionManagement.LogonException("数据更新失败!");
			}
		}

		#region 病案首页收费金额
		/// <summary>
		/// 查询一定时间范围内出院病人的结算费用信息
		/// </summary>
		/// <param name="startTime"></param>
		/// <param name="endTime"></param>
		/// <param name="chargekindid"></param>
		/// <returns></returns>
		public DataSet QueryPatientSpendResume(DateTime startTime,DateTime endTime,string chargekindid)
		{
			string sqlCommand = "";
			DataSet ds = new DataSet();

			// "all" drops the fee-type filter. @CHARGEKINDID is still bound but not referenced.
			if(chargekindid == "all")
			{
				// Each discharge record is joined to its office, patient, charge kind and
				// discharge operator, and to every balance row of the stay except OPERATETYPE 4. A
				// stay with two such balance rows therefore appears twice, and a missing lookup
				// row drops the stay. Both date ends are inclusive.
				sqlCommand =" SELECT SCK.CHARGEKIND,TPI.PATIENTNAME,HLR.LEAVEHOSTRANSACTDATE, HLR.INHOSID,HLR.CURRENTINHOSMARK, " +
							" TOF.OFFICE,HLR.TOTALCONSUMEMONEY,HLR.ADVANCEMONEY,HBR.PATCHMONEY,HBR.CASHRETURN,HBR.PERSONALMONEY, " +
							" HBR.DISCOUNTPAY,HBR.PERSONALACCOUNTPAY,HBR.AGREEMENTMONEY,TOR.OPERATORNAME " +
							" FROM H_LEAVEHOS_RECORD HLR,T_OFFICE TOF,T_PATIENT_INFO TPI,S_CHARGE_KIND SCK,H_BALANCE_RECORD HBR,T_OPERATOR TOR " +
							" WHERE HLR.INHOSOFFICEID=TOF.OFFICEID " +
							" AND HLR.DIAGNOSEID=TPI.DIAGNOSEID " +
							" AND HLR.FEETYPEID=SCK.CHARGEKINDID " +
							" AND HLR.INHOSID=HBR.INHOSID " +
							" AND HLR.LEAVEHOSOPERATORID=TOR.OPERATORID " +
							" AND HLR.CURRENTINHOSMARK=HBR.CURRENTINHOSMARK " +
							" AND HLR.LEAVEHOSTRANSACTDATE>=@STARTTIME " +
							" AND HLR.LEAVEHOSTRANSACTDATE<=@ENDTIME " +
							" AND HBR.OPERATETYPE <> 4 " +
							" ORDER BY CHARGEKIND ";
			}
			else
			{
				// This is the same query with HLR.FEETYPEID = @CHARGEKINDID added. An id matching
				// no fee type gives an empty result.
				sqlCommand =" SELECT SCK.CHARGEKIND,TPI.PATIENTNAME,HLR.LEAVEHOSTRANSACTDATE, HLR.INHOSID,HLR.CURRENTINHOSMARK, " +
							" TOF.OFFICE,HLR.TOTALCONSUMEMONEY,HLR.ADVANCEMONEY,HBR.PATCHMONEY,HBR.CASHRETURN,HBR.PERSONALMONEY, " +
							" HBR.DISCOUNTPAY,HBR.PERSONALACCOUNTPAY,HBR.AGREEMENTMONEY,TOR.OPERATORNAME " +
							" FROM H_LEAVEHOS_RECORD HLR,T_OFFICE TOF,T_PATIENT_INFO TPI,S_CHARGE_KIND SCK,H_BALANCE_RECORD HBR,T_OPERATOR TOR " +
							" WHERE HLR.INHOSOFFICEID=TOF.OFFICEID " +
							" AND HLR.DIAGNOSEID=TPI.DIAGNOSEID " +
							" AND HLR.FEETYPEID=SCK.CHARGEKINDID " +
							" AND HLR.INHOSID=HBR.INHOSID " +
							" AND HLR.LEAVEHOSOPERATORID=TOR.OPERATORID " +
							" AND HLR.CURRENTINHOSMARK=HBR.CURRENTINHOSMARK " +
							" AND HLR.LEAVEHOSTRANSACTDATE>=@STARTTIME " +
							" AND HLR.LEAVEHOSTRANSACTDATE<=@ENDTIME " +
							" AND HBR.OPERATETYPE <> 4 " +
							" AND HLR.FEETYPEID=@CHARGEKINDID " +
							" ORDER BY CHARGEKIND ";
			}
			QueryParameterCollection p = new QueryParameterCollection(3);
			p.Add("@STARTTIME",startTime);
			p.Add("@ENDTIME",endTime);
			p.Add("@CHARGEKINDID",chargekindid);
			// The result is loaded without a table name, unlike most queries in this class, so its
			// table's name is whatever the data layer assigns.
			data.ExecuteDataset(sqlCommand,p,ds);
			return ds;
		}
		#endregion

		/// <summary>
		/// 查询病人每天总共的金额
		/// </summary>
		/// <param name="StartTime"></param>
		/// <param name="EndTime"></param>
		/// <param name="operatorid"></param>
		/// <returns></returns>
		public DataSet LeaveHosMoneyStatic(DateTime StartTime, DateTime EndTime,string operatorid)
		{
			try
			{
				string strSql = string.Empty;
				DataSet ds = new DataSet();
				// The parameters are bound after the text is chosen. :OPERATORID is bound in both
				// modes, although the all-operators text never uses it.
				QueryParameterCollection paraCol = new QueryParameterCollection(3);
				// "0" means all operators. Any other value filters discharges by the discharge
				// operator, invoice actions by the invoice operator, and returns by the return
				// operator.
				if(operatorid == "0")
				{
					// Nine blocks are summed per invoice and office. Discharges whose
					// LEAVEHOSTRANSACTDATE falls in range add the stay's total; only this block
					// excludes OPERATETYPE 4. Invoice-use entries in range add the stay's total
					// when INVOICESTATE is 0 and subtract it when it is 2 or 3, for discharged and
					// in-hospital stays alike. For H_BALANCE_RETURN rows those entries only
					// subtract. H_BALANCE_RETURN rows whose LEAVEHOSDATE is in range also add
					// their own TOTALCONSUMEMONEY.
					strSql = "SELECT INVOICEID,OFFICE,COALESCE(SUM(TOTALCONSUMEMONEY),0) AS TOTALCONSUMEMONEY FROM ( SELECT H_BALANCE_RECORD.INVOICEID,H_LEAVEHOS_RECORD.TOTALCONSUMEMONEY,T_OFFICE.OFFICE " +
						" FROM H_BALANCE_RECORD,H_LEAVEHOS_RECORD,T_OFFICE " +
						" WHERE H_BALANCE_RECORD.INHOSID = H_LEAVEHOS_RECORD.INHOSID " +
						" AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
						" AND H_LEAVEHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID AND H_BALANCE_RECORD.OPERATETYPE <> 4 " +
						" AND H_LEAVEHOS_RECORD.LEAVEHOSTRANSACTDATE > :STARTTIME AND H_LEAVEHOS_RECORD.LEAVEHOSTRANSACTDATE <= :ENDTIME " +
						" UNION ALL " +
						" SELECT H_BALANCE_RECORD.INVOICEID,H_LEAVEHOS_RECORD.TOTALCONSUMEMONEY * -1 AS TOTALCONSUMEMONEY,T_OFFICE.OFFICE " +
						" FROM H_BALANCE_RECORD,H_LEAVEHOS_RECORD,T_OFFICE,T_INVOICEUSEDETAIL " +
						" WHERE H_BALANCE_RECORD.INHOSID = H_LEAVEHOS_RECORD.INHOSID " +
						" AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
						" AND H_LEAVEHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" AND H_BALANCE_RECORD.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) " +
						" UNION ALL " +
						" SELECT H_BALANCE_RECORD.INVOICEID,H_LEAVEHOS_RECORD.TOTALCONSUMEMONEY,T_OFFICE.OFFICE " +
						" FROM H_BALANCE_RECORD,H_LEAVEHOS_RECORD,T_OFFICE,T_INVOICEUSEDETAIL " +
						" WHERE H_BALANCE_RECORD.INHOSID = H_LEAVEHOS_RECORD.INHOSID " +
						" AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
						" AND H_LEAVEHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" AND H_BALANCE_RECORD.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND T_INVOICEUSEDETAIL.INVOICESTATE = 0 " +
						" UNION ALL " +
						" SELECT H_BALANCE_RETURN.INVOICEID,H_LEAVEHOS_RECORD.TOTALCONSUMEMONEY * -1 AS TOTALCONSUMEMONEY,T_OFFICE.OFFICE " +
						" FROM H_BALANCE_RETURN,H_LEAVEHOS_RECORD,T_OFFICE,T_INVOICEUSEDETAIL " +
						" WHERE H_BALANCE_RETURN.INHOSID = H_LEAVEHOS_RECORD.INHOSID " +
						" AND H_BALANCE_RETURN.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
						" AND H_LEAVEHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" AND H_BALANCE_RETURN.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) " +
						" UNION ALL " +
						" SELECT H_BALANCE_RECORD.INVOICEID,H_INHOS_RECORD.TOTALCONSUMEMONEY,T_OFFICE.OFFICE " +
						" FROM H_BALANCE_RECORD,H_INHOS_RECORD,T_OFFICE,T_INVOICEUSEDETAIL " +
						" WHERE H_BALANCE_RECORD.INHOSID = H_INHOS_RECORD.INHOSID " +
						" AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK " +
						" AND H_INHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" AND H_BALANCE_RECORD.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND T_INVOICEUSEDETAIL.INVOICESTATE = 0 " +
						" UNION ALL " +
						" SELECT H_BALANCE_RETURN.INVOICEID,H_INHOS_RECORD.TOTALCONSUMEMONEY * -1 AS TOTALCONSUMEMONEY,T_OFFICE.OFFICE " +
						" FROM H_BALANCE_RETURN,H_INHOS_RECORD,T_OFFICE,T_INVOICEUSEDETAIL " +
						" WHERE H_BALANCE_RETURN.INHOSID = H_INHOS_RECORD.INHOSID " +
						" AND H_BALANCE_RETURN.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK " +
						" AND H_INHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" AND H_BALANCE_RETURN.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) " +
						" UNION ALL " +
						" SELECT H_BALANCE_RECORD.INVOICEID,H_INHOS_RECORD.TOTALCONSUMEMONEY * -1 AS TOTALCONSUMEMONEY,T_OFFICE.OFFICE " +
						" FROM H_BALANCE_RECORD,H_INHOS_RECORD,T_OFFICE,T_INVOICEUSEDETAIL " +
						" WHERE H_BALANCE_RECORD.INHOSID = H_INHOS_RECORD.INHOSID " +
						" AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK " +
						" AND H_INHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" AND H_BALANCE_RECORD.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) " +
						" UNION ALL " + 
						" SELECT H_BALANCE_RETURN.INVOICEID,H_BALANCE_RETURN.TOTALCONSUMEMONEY AS TOTALCONSUMEMONEY,T_OFFICE.OFFICE " +
						" FROM H_BALANCE_RETURN,H_INHOS_RECORD,T_OFFICE " +
						" WHERE H_BALANCE_RETURN.INHOSID = H_INHOS_RECORD.INHOSID " +
						" AND H_BALANCE_RETURN.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK " +
						" AND H_INHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID " +
						" AND H_BALANCE_RETURN.LEAVEHOSDATE > :STARTTIME AND H_BALANCE_RETURN.LEAVEHOSDATE <= :ENDTIME " +
						" UNION ALL " + 
						" SELECT H_BALANCE_RETURN.INVOICEID,H_BALANCE_RETURN.TOTALCONSUMEMONEY AS TOTALCONSUMEMONEY,T_OFFICE.OFFICE " +
						" FROM H_BALANCE_RETURN,H_LEAVEHOS_RECORD,T_OFFICE " +
						" WHERE H_BALANCE_RETURN.INHOSID = H_LEAVEHOS_RECORD.INHOSID " +
						" AND H_BALANCE_RETURN.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
						" AND H_LEAVEHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID " +
						" AND H_BALANCE_RETURN.LEAVEHOSDATE > :STARTTIME AND H_BALANCE_RETURN.LEAVEHOSDATE <= :ENDTIME " +
						" ) T GROUP BY INVOICEID,OFFICE";
				}
				else
				{
					// Each block carries its own operator test. A discharge by one operator and an
					// invoice state change by another therefore count toward different operators'
					// totals for the same invoice.
					strSql = "SELECT INVOICEID,OFFICE,COALESCE(SUM(TOTALCONSUMEMONEY),0) AS TOTALCONSUMEMONEY FROM ( SELECT H_BALANCE_RECORD.INVOICEID,H_LEAVEHOS_RECORD.TOTALCONSUMEMONEY,T_OFFICE.OFFICE " +
						" FROM H_BALANCE_RECORD,H_LEAVEHOS_RECORD,T_OFFICE " +
						" WHERE H_BALANCE_RECORD.INHOSID = H_LEAVEHOS_RECORD.INHOSID " +
						" AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
						" AND H_LEAVEHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID AND H_BALANCE_RECORD.OPERATETYPE <> 4 " +
						" AND H_LEAVEHOS_RECORD.LEAVEHOSTRANSACTDATE > :STARTTIME AND H_LEAVEHOS_RECORD.LEAVEHOSTRANSACTDATE <= :ENDTIME " +
						" AND H_LEAVEHOS_RECORD.LEAVEHOSOPERATORID = :OPERATORID" +
						" UNION ALL " +
						" SELECT H_BALANCE_RECORD.INVOICEID,H_LEAVEHOS_RECORD.TOTALCONSUMEMONEY * -1 AS TOTALCONSUMEMONEY,T_OFFICE.OFFICE " +
						" FROM H_BALANCE_RECORD,H_LEAVEHOS_RECORD,T_OFFICE,T_INVOICEUSEDETAIL " +
						" WHERE H_BALANCE_RECORD.INHOSID = H_LEAVEHOS_RECORD.INHOSID " +
						" AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
						" AND H_LEAVEHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" AND H_BALANCE_RECORD.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) " +
						" AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID" +
						" UNION ALL " +
						" SELECT H_BALANCE_RECORD.INVOICEID,H_LEAVEHOS_RECORD.TOTALCONSUMEMONEY,T_OFFICE.OFFICE " +
						" FROM H_BALANCE_RECORD,H_LEAVEHOS_RECORD,T_OFFICE,T_INVOICEUSEDETAIL " +
						" WHERE H_BALANCE_RECORD.INHOSID = H_LEAVEHOS_RECORD.INHOSID " +
						" AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
						" AND H_LEAVEHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" AND H_BALANCE_RECORD.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND T_INVOICEUSEDETAIL.INVOICESTATE = 0 " +
						" AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID" +
						" UNION ALL " +
						" SELECT H_BALANCE_RETURN.INVOICEID,H_LEAVEHOS_RECORD.TOTALCONSUMEMONEY * -1 AS TOTALCONSUMEMONEY,T_OFFICE.OFFICE " +
						" FROM H_BALANCE_RETURN,H_LEAVEHOS_RECORD,T_OFFICE,T_INVOICEUSEDETAIL " +
						" WHERE H_BALANCE_RETURN.INHOSID = H_LEAVEHOS_RECORD.INHOSID " +
						" AND H_BALANCE_RETURN.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
						" AND H_LEAVEHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" AND H_BALANCE_RETURN.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) " +
						" AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID" +
						" UNION ALL " +
						" SELECT H_BALANCE_RECORD.INVOICEID,H_INHOS_RECORD.TOTALCONSUMEMONEY,T_OFFICE.OFFICE " +
						" FROM H_BALANCE_RECORD,H_INHOS_RECORD,T_OFFICE,T_INVOICEUSEDETAIL " +
						" WHERE H_BALANCE_RECORD.INHOSID = H_INHOS_RECORD.INHOSID " +
						" AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK " +
						" AND H_INHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" AND H_BALANCE_RECORD.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND T_INVOICEUSEDETAIL.INVOICESTATE = 0 " +
						" AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID" +
						" UNION ALL " +
						" SELECT H_BALANCE_RETURN.INVOICEID,H_INHOS_RECORD.TOTALCONSUMEMONEY * -1 AS TOTALCONSUMEMONEY,T_OFFICE.OFFICE " +
						" FROM H_BALANCE_RETURN,H_INHOS_RECORD,T_OFFICE,T_INVOICEUSEDETAIL " +
						" WHERE H_BALANCE_RETURN.INHOSID = H_INHOS_RECORD.INHOSID " +
						" AND H_BALANCE_RETURN.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK " +
						" AND H_INHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" AND H_BALANCE_RETURN.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) " +
						" AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID" +
						" UNION ALL " +
						" SELECT H_BALANCE_RECORD.INVOICEID,H_INHOS_RECORD.TOTALCONSUMEMONEY * -1 AS TOTALCONSUMEMONEY,T_OFFICE.OFFICE " +
						" FROM H_BALANCE_RECORD,H_INHOS_RECORD,T_OFFICE,T_INVOICEUSEDETAIL " +
						" WHERE H_BALANCE_RECORD.INHOSID = H_INHOS_RECORD.INHOSID " +
						" AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK " +
						" AND H_INHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID " +
						" AND T_INVOICEUSEDETAIL.OPERATEDATE > :STARTTIME AND T_INVOICEUSEDETAIL.OPERATEDATE <= :ENDTIME " +
						" AND H_BALANCE_RECORD.INVOICEID = T_INVOICEUSEDETAIL.OLDINVOICE " +
						" AND (T_INVOICEUSEDETAIL.INVOICESTATE = 2 OR T_INVOICEUSEDETAIL.INVOICESTATE = 3) " +
						" AND T_INVOICEUSEDETAIL.OPERATORID = :OPERATORID" +
						" UNION ALL " + 
						" SELECT H_BALANCE_RETURN.INVOICEID,H_BALANCE_RETURN.TOTALCONSUMEMONEY AS TOTALCONSUMEMONEY,T_OFFICE.OFFICE " +
						" FROM H_BALANCE_RETURN,H_INHOS_RECORD,T_OFFICE " +
						" WHERE H_BALANCE_RETURN.INHOSID = H_INHOS_RECORD.INHOSID " +
						" AND H_BALANCE_RETURN.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK " +
						" AND H_INHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID " +
						" AND H_BALANCE_RETURN.LEAVEHOSDATE > :STARTTIME AND H_BALANCE_RETURN.LEAVEHOSDATE <= :ENDTIME " +
						" AND H_BALANCE_RETURN.RETURNOPERATORID = :OPERATORID" +
						" UNION ALL " + 
						" SELECT H_BALANCE_RETURN.INVOICEID,H_BALANCE_RETURN.TOTALCONSUMEMONEY AS TOTALCONSUMEMONEY,T_OFFICE.OFFICE " +
						" FROM H_BALANCE_RETURN,H_LEAVEHOS_RECORD,T_OFFICE " +
						" WHERE H_BALANCE_RETURN.INHOSID = H_LEAVEHOS_RECORD.INHOSID " +
						" AND H_BALANCE_RETURN.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
						" AND H_LEAVEHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID " +
						" AND H_BALANCE_RETURN.LEAVEHOSDATE > :STARTTIME AND H_BALANCE_RETURN.LEAVEHOSDATE <= :ENDTIME " +
						" AND H_BALANCE_RETURN.RETURNOPERATORID = :OPERATORID" +
						" ) T GROUP BY INVOICEID,OFFICE";
				}
				
				// Ranges here are open at the start and closed at the end (> start, <= end),
				// unlike GetInhosIDByLEAVEHOSTRANSACTDATE, so a row stamped exactly at StartTime
				// falls outside. Example: a stay of 800 discharged in range and then entered with
				// INVOICESTATE 2 in the same range nets 800 - 800 = 0 on its invoice.
				paraCol.Add(":STARTTIME",StartTime);
				paraCol.Add(":ENDTIME",EndTime);
				paraCol.Add(":OPERATORID",operatorid);
				// COALESCE turns a NULL sum into 0 per invoice and office. A group exists only
				// where some block produced a row.
				data.ExecuteDataset(strSql,paraCol,ds);
				return ds;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据发票号查询病人
		/// </summary>
		/// <param name="invoiceID"></param>
		/// <returns></returns>
		public DataSet FindPatientByInvoiceID(string invoiceID)
		{
			try
			{
				DataSet ds = new DataSet();
				// Only balance rows with OPERATETYPE 3 match, and the inner joins need a discharge
				// record, patient and office for the stay. An invoice of a patient still only in
				// H_INHOS_RECORD therefore returns nothing.
				string strSql = " SELECT H_BALANCE_RECORD.*,T_PATIENT_INFO.*,T_OFFICE.OFFICE AS INHOSOFFICE,H_LEAVEHOS_RECORD.* " +
								" FROM H_BALANCE_RECORD,H_LEAVEHOS_RECORD,T_PATIENT_INFO,T_OFFICE " +
								" WHERE H_BALANCE_RECORD.INVOICEID = @INVOICEID AND H_BALANCE_RECORD.OPERATETYPE = 3 " +
								" AND H_BALANCE_RECORD.INHOSID = H_LEAVEHOS_RECORD.INHOSID " +
								" AND H_BALANCE_RECORD.CURRENTINHOSMARK = H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
								" AND H_LEAVEHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID " +
								" AND H_LEAVEHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID ";
				QueryParameterCollection paraCol = new QueryParameterCollection(1);
				paraCol.Add("@INVOICEID",invoiceID);
				data.ExecuteDataset(strSql,paraCol,ds);
				return ds;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 根据住院号查询病人最近一次出院或冻结信息
		/// </summary>
		/// <param name="InhosID"></param>
		/// <returns></returns>
		public DataSet FindPatientByInhosID(string InhosID)
		{
			try
			{
				string strSql = "";
				if(Sylatro.Data.PersistenceProperty.DatabaseType == DatabaseType.DB2)///db2版本
				{
					// DB2 has no TOP, so it uses FETCH FIRST 1 ROWS ONLY. Both forms keep the stay
					// with the highest CURRENTINHOSMARK.
					strSql = "SELECT A.*,B.*,C.*,D.CHARGEKIND,E.OFFICE FROM H_LEAVEHOS_RECORD A, T_PATIENT_INFO B ,H_BALANCE_RECORD C,S_CHARGE_KIND D,T_OFFICE E WHERE A.INHOSID =:INHOSID" +
						" AND A.INHOSOFFICEID=E.OFFICEID" +
						" AND A.DIAGNOSEID=B.DIAGNOSEID " +
						" AND A.FEETYPEID = D.CHARGEKINDID" +
						" AND A.INHOSID=C.INHOSID AND A.CURRENTINHOSMARK=C.CURRENTINHOSMARK ORDER BY A.CURRENTINHOSMARK DESC FETCH FIRST 1 ROWS ONLY";
				}
				else
					strSql = @"SELECT TOP 1 A.*,B.*,C.*,D.CHARGEKIND,E.OFFICE FROM H_LEAVEHOS_RECORD A, T_PATIENT_INFO B ,H_BALANCE_RECORD C,S_CHARGE_KIND D,T_OFFICE E WHERE A.INHOSID =:INHOSID AND A.INHOSOFFICEID=E.OFFICEID AND A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSID=C.INHOSID 
						AND A.FEETYPEID = D.CHARGEKINDID AND A.CURRENTINHOSMARK=C.CURRENTINHOSMARK
						ORDER BY A.CURRENTINHOSMARK DESC";
				// The single row is taken after the joins. If the latest stay has several balance
				// rows only one comes back, and the ORDER BY on CURRENTINHOSMARK does not fix
				// which one.
				QueryParameterCollection paraCol = new QueryParameterCollection(1);
				paraCol.Add(":INHOSID",InhosID);
				DataSet ds = new DataSet();
				// The row is loaded under the table name H_LEAVEHOS_RECORD, although it also holds
				// patient, balance, charge-kind and office columns.
				data.ExecuteDataset(strSql,paraCol,ds,"H_LEAVEHOS_RECORD");
				return ds;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 查出所有出院已经结账的病人
		/// </summary>
		/// <returns></returns>
		public DataSet FindAllLeaveHosInfo()
		{
			try
			{
				// The date test uses DB2's current date from sysibm.sysdummy1 with the DATE
				// function. It lists the day's discharges whose balance rows have OPERATETYPE 3,
				// and no parameters are bound.
				string strSql =  "SELECT A.INHOSID,A.INHOSTIMES, A.CURRENTINHOSMARK,A.LEAVEHOSTRANSACTDATE,B.PATIENTNAME,B.SEX,C.*,D.CHARGEKIND FROM H_LEAVEHOS_RECORD A, T_PATIENT_INFO B "+
					", H_BALANCE_RECORD C,S_CHARGE_KIND D WHERE A.DIAGNOSEID=B.DIAGNOSEID AND A.INHOSID=C.INHOSID AND A.FEETYPEID=D.CHARGEKINDID"+
					" AND A.CURRENTINHOSMARK=C.CURRENTINHOSMARK and DATE( A.LEAVEHOSTRANSACTDATE)=(select current date from sysibm.sysdummy1) AND C.OPERATETYPE=3";
				DataSet ds = new DataSet();
				data.ExecuteDataset(strSql,ds);
				return ds;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 查询某段时间内发票的钱数
		/// </summary>
		/// <param name="startInvoiceId"></param>
		/// <param name="endInvoiceId"></param>
		/// <param name="operatorId"></param>
		/// <returns></returns>
		public DataSet FindMoneyInfo(string startInvoiceId,string endInvoiceId,string operatorId)
		{
			try
			{
				string strSql = string.Empty;
				DataSet ds = new DataSet();
				QueryParameterCollection paraCol = new QueryParameterCollection();
				//发票操作方式=3表示在出院时操作
				strSql = "SELECT SUM(CASHADVANCE + CHEQUEADVANCE) AS MONEY FROM H_BALANCE_RECORD WHERE INVOICEID >= :STARTINVOICEID AND INVOICEID <= :ENDINVOICEID " +
					" AND (MIDACCOUNTMARK = 1 OR (MIDACCOUNTMARK <> 1 AND OPERATETYPE = 3)) AND OPERATORID = :OPERATORID";
				// The sum covers rows within the inclusive invoice range that were entered by
				// operatorId and have either MIDACCOUNTMARK 1 or OPERATETYPE 3. Example: two such
				// rows with advances 500+0 and 300+200 give MONEY 1000. With no match the query
				// still returns one row, whose MONEY is NULL.
				paraCol.Add(":STARTINVOICEID",startInvoiceId);
				paraCol.Add(":ENDINVOICEID",endInvoiceId);
				paraCol.Add(":OPERATORID",operatorId);
				data.ExecuteDataset(strSql,paraCol,ds);
				return ds;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Builds five named tables for one stay picked by INHOSID and INHOSTIMES. Each query
		/// matches INHOSTIMES on the discharge record and then reaches related rows through
		/// CURRENTINHOSMARK.
		/// </summary>
		public DataSet GetInvoiceInfo(string INHOSID, int INHOSTIMES)
		{
			// Only balance rows with OPERATETYPE 3 are joined, so a stay without one gives an
			// empty PatientInfo table. The star over four tables repeats shared column names such
			// as INHOSID.
			string strSql = 
				@"select * from  H_LEAVEHOS_RECORD b,S_CHARGE_KIND e, T_PATIENT_INFO g,H_BALANCE_RECORD h
  where b.INHOSID=@INHOSID and  b.INHOSTIMES=@INHOSTIMES and e.CHARGEKINDID=b.FEETYPEID and g.DIAGNOSEID=b.DIAGNOSEID
  and b.INHOSID=h.INHOSID and b.CURRENTINHOSMARK=h.CURRENTINHOSMARK and OPERATETYPE=3";
			DataSet ds = new DataSet();
			QueryParameterCollection qpc = new QueryParameterCollection(3);
			qpc.Add("@INHOSID",INHOSID);
			qpc.Add("@INHOSTIMES",INHOSTIMES);
			data.ExecuteDataset(strSql,qpc,ds,"PatientInfo");

			// BalanceDetail renames INVOICEITEMID to INHOSINVOICEID and PAYMENTMONEY to MONEY, and
			// returns one row per stored detail row without summing.
			strSql = @"select e.INVOICEITEMID as INHOSINVOICEID,PAYMENTMONEY as MONEY from  "+
				@"H_LEAVEHOS_RECORD b,H_BALANCE_DETAIL e where b.INHOSID=@INHOSID and  b.INHOSTIMES=@INHOSTIMES"+
				" and e.INHOSID=b.INHOSID and e.CURRENTINHOSMARK=b.CURRENTINHOSMARK";
			qpc = new QueryParameterCollection(3);
			qpc.Add("@INHOSID",INHOSID);
			qpc.Add("@INHOSTIMES",INHOSTIMES);
			data.ExecuteDataset(strSql,qpc,ds,"BalanceDetail");

			// Two blocks are combined: charge rows whose ACCOUNTSTYPE is not '划价', and drug rows
			// tied to their charge row by DETAILACCOUNTID. Both keep only UNITPRICE below 100 and
			// sum MONEY per CHARGEITEM, CHECKTYPE and ITEMID. The left joins keep items with no
			// insurance match, which then carry a NULL CHECKTYPE. Example: two unmatched charge
			// rows of 30 and 40 for one item give one row of 70.
			strSql =" SELECT CHARGEITEM,SUM(A.MONEY) AS MONEY,CHECKTYPE ,F.ITEMID " +
				" FROM  D_SUMMARY_INFO F,H_LEAVEHOS_RECORD B,H_LEAVEHOSCHARGE_DETAIL A " +
				" LEFT JOIN YB_HNJSCHARG C ON C.INHOSID=A.INHOSID AND C.CURRENTINHOSMARK=A.CURRENTINHOSMARK AND A.DETAILACCOUNTID=C.DETAILACCOUNTID " +
				" LEFT JOIN T_CHECK_TYPE D ON D.CHECKID = C.MEDICARETYPEID " +
				" WHERE B.INHOSID=@INHOSID AND  B.INHOSTIMES=@INHOSTIMES AND ACCOUNTSTYPE<>@划价 AND F.ITEMID=A.ITEMID  " +
				" AND B.INHOSID = A.INHOSID AND B.CURRENTINHOSMARK = A.CURRENTINHOSMARK and A.UNITPRICE < 100 " +
				" GROUP BY CHARGEITEM,CHECKTYPE,F.ITEMID " +
				" UNION ALL  "+
				" SELECT CHARGEITEM,SUM(A.MONEY) AS MONEY,CHECKTYPE,H.ITEMID "+
				" FROM  D_SUMMARY_INFO F,H_LEAVEHOSCHARGE_DETAIL H,H_LEAVEHOS_RECORD B,H_LEAVEHOSLEECHDOM_RECORD A "+
				" LEFT JOIN YB_HNJSMED C ON C.LEECHDOMNO=A.LEECHDOMNO  "+
				" AND A.DETAILACCOUNTID=C.DETAILACCOUNTID AND C.INHOSID=A.INHOSID AND C.CURRENTINHOSMARK=A.CURRENTINHOSMARK "+
				" LEFT JOIN T_CHECK_TYPE D ON D.CHECKID = C.MEDICARETYPEID "+
				" WHERE B.INHOSID=@INHOSID AND  B.INHOSTIMES=@INHOSTIMES AND F.ITEMID=H.ITEMID  "+
				" AND A.INHOSID = H.INHOSID AND A.CURRENTINHOSMARK = H.CURRENTINHOSMARK AND A.DETAILACCOUNTID = H.DETAILACCOUNTID " +
				" AND B.INHOSID = H.INHOSID AND B.CURRENTINHOSMARK = H.CURRENTINHOSMARK and A.UNITPRICE < 100 GROUP BY CHARGEITEM,CHECKTYPE,H.ITEMID ";
			qpc = new QueryParameterCollection(3);
			qpc.Add("@INHOSID",INHOSID);
			qpc.Add("@INHOSTIMES",INHOSTIMES);
			// The literal '划价' is bound as a parameter rather than written into the SQL text.
			qpc.Add("@划价","划价");
			data.ExecuteDataset(strSql,qpc,ds,"Chargeinfo");

			// Bed charges are rows whose summary is '床位费' and whose CANCELMARK is 0, summed per
			// OCCURDATE into one row per day. Example: two bed charges of 25 on one date give
			// bedmoney 50 for that date.
			strSql="select sum(MONEY) as bedmoney ,OCCURDATE  from "+
				" ( Select a.money,a.OCCURDATE from H_LEAVEHOSCHARGE_DETAIL a,H_LEAVEHOS_RECORD b,D_SUMMARY_INFO c "+
				" where a.INHOSID=b.INHOSID and a.CURRENTINHOSMARK=b.CURRENTINHOSMARK and a.ITEMID=c.ITEMID and "+ 
				" b.INHOSID=@INHOSID and b.INHOSTIMES=@INHOSTIMES and a.CANCELMARK=0 and c.SUMMARY=@床位费)"+
				" as bedmoney group by  OCCURDATE";
			qpc = new QueryParameterCollection(3);
			qpc.Add("@INHOSID",INHOSID);
			qpc.Add("@INHOSTIMES",INHOSTIMES);
			qpc.Add("@床位费","床位费");
			data.ExecuteDataset(strSql,qpc,ds,"bedmoneyinfo");

			// PersonInfo matches the audit table's INHOSNUMBER to INHOSTIMES. With no audit row
			// for the stay the table is empty.
			strSql="select b.PERSONTYPE "+
				" from T_MEDICARE_INOUTAUDITING a,T_MEDIPERSON_TYPE b "+
				" where a.PERSONTYPEID=b.PERSONTYPEID and  a.INHOSID=@INHOSID and a.INHOSNUMBER=@INHOSTIMES ";
			qpc = new QueryParameterCollection(2);
			qpc.Add("@INHOSID",INHOSID);
			qpc.Add("@INHOSTIMES",INHOSTIMES);
			data.ExecuteDataset(strSql,qpc,ds,"PersonInfo");
			

			return ds;
		}

		public DataSet GetMedicareScal(string INHOSID,int INHOSTIMES)
		{
			// Chains the audit row to its person type and then, by the PERSONTYPE text, to
			// T_MEDICAL_MATCH. A person type with no match row yields no result.
			string strSql="select c.YILEISCAL,c.SPECIALSCAL,c.BEDMONEY,b.PERSONTYPE "+
				" from T_MEDICARE_INOUTAUDITING a,T_MEDIPERSON_TYPE b,T_MEDICAL_MATCH c "+
				" where a.PERSONTYPEID=b.PERSONTYPEID and b.PERSONTYPE=c.PERSONTYPE and a.INHOSID=@INHOSID and "+ 
				" a.INHOSNUMBER=@INHOSTIMES";
			DataSet ds = new DataSet();
			QueryParameterCollection qpc = new QueryParameterCollection(2);
			qpc.Add("@INHOSID",INHOSID);
			qpc.Add("@INHOSTIMES",INHOSTIMES);
			// No table name is given here, unlike GetInvoiceInfo, whose PersonInfo query reads the
			// same audit link.
			data.ExecuteDataset(strSql,qpc,ds);

			return ds;
		}
		/// <summary>
		/// Returns two tables over the same discharge window. cashreport lists every discharge in
		/// it; discountreport lists only the discharges whose balance row has DISCOUNTPAY above 0.
		/// </summary>
		public DataSet GetInhosIDByLEAVEHOSTRANSACTDATE(DateTime startetime,DateTime endtime)
		{
			// The range is half-open, so a discharge exactly at endtime belongs to the next
			// period.
			string strSql="select INHOSID,INHOSTIMES from H_LEAVEHOS_RECORD where LEAVEHOSTRANSACTDATE >=:STARTTIME and LEAVEHOSTRANSACTDATE<:ENDTIME ";
			DataSet ds = new DataSet();
			QueryParameterCollection qpc = new QueryParameterCollection(2);
			qpc.Add(":STARTTIME",startetime);
			qpc.Add(":ENDTIME",endtime);
			data.ExecuteDataset(strSql,qpc,ds,"cashreport");
		
			// The WHERE on b.DISCOUNTPAY drops stays without a balance row, so only stays with a
			// positive DISCOUNTPAY appear.
			string strSql1=" select a.INHOSID,a.INHOSTIMES" +
				           " from H_LEAVEHOS_RECORD a"+
				           " left join H_BALANCE_RECORD b on "+
				           " a.INHOSID=b.INHOSID and a.CURRENTINHOSMARK=b.CURRENTINHOSMARK "+
				           " where b.DISCOUNTPAY>0 and a.LEAVEHOSTRANSACTDATE >=:STARTTIME and"+ 
				           " a.LEAVEHOSTRANSACTDATE< :ENDTIME";
			qpc = new QueryParameterCollection(2);
			qpc.Add(":STARTTIME",startetime);
			qpc.Add(":ENDTIME",endtime);
			// A stay with two qualifying balance rows appears twice in discountreport, since
			// neither query uses DISTINCT.
			data.ExecuteDataset(strSql1,qpc,ds,"discountreport");
			
			return ds;


		}
		/// <summary>
		/// 按科室类型查询药房名称
		/// </summary>
		/// <returns></returns>
		public DataSet GetOfficeByOfficetype()
		{
			try
			{
				// Returns only the OFFICE column of offices whose OFFICETYPE is '药房', under the
				// table name T_OFFICENAME and in no set order.
				string strSql=@"select OFFICE from t_office tof where tof.OFFICETYPE='药房' ";
				DataSet ds= new DataSet();
				data.ExecuteDataset(strSql,ds,"T_OFFICENAME");
				return ds;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 查询药品购入、零售价
		/// </summary>
		/// <param name="stardate"></param>
		/// <param name="enddate"></param>
		/// <param name="setconfig"></param>
		/// <returns></returns>
		public DataSet GetOfficeAccount( DateTime stardate , DateTime enddate , string setconfig)
		{
			try
			{
				DataSet ds = new DataSet();
				QueryParameterCollection qpc = new QueryParameterCollection(2);
				string strSql =string.Empty;
				// setconfig "1" reads the dispensing record tables. Any other value reads the
				// pharmacy send tables, which have different join columns.
				if(setconfig=="1")
				{
					// Purchase cost is BUYPRICE/CHANGERATIO times the amount, rounded after
					// summing. Retail is rounded per line. Example: buy price 12 per pack, ratio
					// 10, amount 3 gives 3.60.
					strSql = " SELECT 科室名称,药品类别,药房名称,sum(购入金额) as 购入金额,sum(零售金额) as 零售金额 FROM (" +
						" SELECT tof.OFFICE 科室名称,c.LEECHDOMCLASS as 药品类别,tyf.OFFICE as 药房名称,round(sum(ded.BUYPRICE/b.CHANGERATIO*ded.LEECHDOMAMOUNT),2) as 购入金额," +
						" sum(round(ded.LEECHDOMAMOUNT*ded.RETAILPRICE,2)) as 零售金额 " +
						" FROM D_ECIPE_DETAIL ded , D_ECIPE_MEDICINE dem,t_codex_detail b,t_codex c,t_office tof,t_office tyf " +
						" where ded.DETAILACCOUNTID=dem.DETAILACCOUNTID and ded.LEECHDOMNO=dem.LEECHDOMNO " +
						" and ded.DRUGSTOREID=dem.STOREROOMID " +
						" and dem.REGISTEROFFICEID=tof.OFFICEID AND " +
						" ded.SERIALNO=dem.SERIALNO and ded.LEECHDOMNO=b.LEECHDOMDETAILNO and b.LEECHDOMNO=c.LEECHDOMNO " +
						"and ded.CANCELMARK=dem.CANCELMARK "+
								"and ded.DRUGSTOREID=tyf.OFFICEID AND ded.OPERATEDATE>=@STARTDATE AND ded.OPERATEDATE<@ENDDATE group by tof.OFFICE,c.LEECHDOMCLASS,tyf.OFFICE" +
						" UNION ALL" +
						" SELECT tof.OFFICE 科室名称,c.LEECHDOMCLASS as 药品类别,tyf.OFFICE as 药房名称,"+
						" round(sum(ded.BUYPRICE/b.CHANGERATIO*ded.AMOUNT),2) as 购入金额,"+
						" sum(round(ded.RETAILPRICE*ded.AMOUNT,2)) as 零售金额"+
						" FROM H_INHOSLEECHDOM_DETAIL ded , H_INHOSLEECHDOM_RECORD dem,t_codex_detail b,t_codex c,t_office tof,t_office tyf"+
						" where ded.INHOSID=dem.INHOSID and ded.CURRENTINHOSMARK=dem.CURRENTINHOSMARK "+
						" and ded.DETAILACCOUNTID=dem.DETAILACCOUNTID and ded.LEECHDOMNO=dem.LEECHDOMNO "+
						" and ded.STOREROOMID=dem.STOREROOMID"+

						" and dem.BILLOFOFFICEID=tof.OFFICEID"+
						" and ded.LEECHDOMNO=b.LEECHDOMDETAILNO"+ 
						" and b.LEECHDOMNO=c.LEECHDOMNO and ded.LEECHDOMSTATE=dem.LEECHDOMSTATE and ded.STOREROOMID=tyf.OFFICEID"+
						" and ded.OPERATEDATE>=@STARTDATE and ded.OPERATEDATE<@ENDDATE"+
						" group by tof.OFFICE,c.LEECHDOMCLASS,tyf.OFFICE" +
						" UNION ALL" +
						" SELECT tof.OFFICE 科室名称,c.LEECHDOMCLASS as 药品类别,tyf.OFFICE as 药房名称,"+
						" round(sum(ded.BUYPRICE/b.CHANGERATIO*ded.AMOUNT),2) as 购入金额,"+
						" sum(round(ded.RETAILPRICE*ded.AMOUNT,2)) as 零售金额"+
						" FROM H_LEAVEHOSLEECHDOM_DETAIL ded , H_LEAVEHOSLEECHDOM_RECORD dem,t_codex_detail b,t_codex c,t_office tof,t_office tyf"+
						" where ded.INHOSID=dem.INHOSID and ded.CURRENTINHOSMARK=dem.CURRENTINHOSMARK "+
						" and ded.DETAILACCOUNTID=dem.DETAILACCOUNTID and ded.LEECHDOMNO=dem.LEECHDOMNO "+
						" and ded.STOREROOMID=dem.STOREROOMID"+

						" and dem.BILLOFOFFICEID=tof.OFFICEID"+
						" and ded.LEECHDOMNO=b.LEECHDOMDETAILNO"+ 
						" and b.LEECHDOMNO=c.LEECHDOMNO and ded.LEECHDOMSTATE=dem.LEECHDOMSTATE and ded.STOREROOMID=tyf.OFFICEID"+
						" and ded.OPERATEDATE>=@STARTDATE and ded.OPERATEDATE<@ENDDATE"+
						" group by tof.OFFICE,c.LEECHDOMCLASS,tyf.OFFICE)T group by 科室名称,药品类别,药房名称 order by 科室名称,药品类别,药房名称 ";
				}
				else
				{
					// This branch joins P_DIAGSENDLEECHDOM, P_INHOSSENDLEECHDOM and
					// P_LEAVEHOSSENDLEECHDOM through EXECPHARMACYID. For D_ECIPE_DETAIL rows it
					// compares CANCELMARK with the send table's LEECHDOMSTATE, whereas the first
					// branch compares two CANCELMARK columns.
					strSql = " SELECT 科室名称,药品类别,药房名称,SUM(购入金额) AS 购入金额,SUM(零售金额) AS 零售金额 " +
						" FROM ( " +
						" SELECT TOF.OFFICE 科室名称,C.LEECHDOMCLASS AS 药品类别,TYF.OFFICE AS 药房名称,ROUND(SUM(DED.BUYPRICE/B.CHANGERATIO*DED.LEECHDOMAMOUNT "+
						" ) ,2) AS 购入金额,SUM(ROUND(DED.LEECHDOMAMOUNT*DED.RETAILPRICE,2)) AS 零售金额 "+
						" FROM D_ECIPE_DETAIL DED,P_DIAGSENDLEECHDOM DEM,T_CODEX_DETAIL B,T_CODEX C,T_OFFICE TOF,T_OFFICE"+
						" TYF WHERE DED.DETAILACCOUNTID=DEM.DETAILACCOUNTID AND DED.LEECHDOMNO=DEM.LEECHDOMNO AND "+
						" DED.DRUGSTOREID=DEM.EXECPHARMACYID AND DEM.REGISTEROFFICEID=TOF.OFFICEID AND DED.LEECHDOMNO "+
						" =B.LEECHDOMDETAILNO AND B.LEECHDOMNO=C.LEECHDOMNO AND DED.CANCELMARK=DEM.LEECHDOMSTATE AND "+
						" DED.DRUGSTOREID=TYF.OFFICEID AND DED.OPERATEDATE>=@STARTDATE AND DED.OPERATEDATE<@ENDDATE AND ded.SERIALNO=dem.SERIALNO "+
						" GROUP BY TOF.OFFICE,C.LEECHDOMCLASS,TYF.OFFICE "+
						" UNION ALL  "+
						" SELECT TOF.OFFICE 科室名称,C.LEECHDOMCLASS AS 药品类别,TYF.OFFICE AS 药房名称,ROUND(SUM(DED.BUYPRICE/B.CHANGERATIO*DED.AMOUNT "+
						" ),2) AS 购入金额,SUM(ROUND(DED.RETAILPRICE*DED.AMOUNT,2)) AS 零售金额 "+
						" FROM H_INHOSLEECHDOM_DETAIL DED,P_INHOSSENDLEECHDOM DEM,T_CODEX_DETAIL B,T_CODEX C,"+
						" T_OFFICE TOF,T_OFFICE TYF WHERE DED.INHOSID=DEM.INHOSID AND DED.CURRENTINHOSMARK=DEM.CURRENTINHOSMARK "+
						" AND DED.DETAILACCOUNTID=DEM.DETAILACCOUNTID AND DED.LEECHDOMNO=DEM.LEECHDOMNO AND DED.STOREROOMID"+
						" =DEM.EXECPHARMACYID AND DEM.BILLOFOFFICEID=TOF.OFFICEID AND DED.LEECHDOMNO=B.LEECHDOMDETAILNO "+
						" AND B.LEECHDOMNO=C.LEECHDOMNO AND DED.LEECHDOMSTATE=DEM.LEECHDOMSTATE AND DED.STOREROOMID"+
						" =TYF.OFFICEID AND DED.OPERATEDATE>=@STARTDATE AND DED.OPERATEDATE<@ENDDATE GROUP BY TOF.OFFICE "+
						" ,C.LEECHDOMCLASS,TYF.OFFICE  "+
						" UNION ALL "+
						" SELECT TOF.OFFICE 科室名称,C.LEECHDOMCLASS AS 药品类别,TYF.OFFICE AS 药房名称,ROUND(SUM(DED.BUYPRICE/B.CHANGERATIO*DED.AMOUNT "+
						" ),2) AS 购入金额,SUM(ROUND(DED.RETAILPRICE*DED.AMOUNT,2)) AS 零售金额 "+
						" FROM H_LEAVEHOSLEECHDOM_DETAIL DED,P_LEAVEHOSSENDLEECHDOM DEM,T_CODEX_DETAIL B,T_CODEX "+
						" C,T_OFFICE TOF,T_OFFICE TYF WHERE DED.INHOSID=DEM.INHOSID AND DED.CURRENTINHOSMARK=DEM.CURRENTINHOSMARK "+
						" AND DED.DETAILACCOUNTID=DEM.DETAILACCOUNTID AND DED.LEECHDOMNO=DEM.LEECHDOMNO AND DED.STOREROOMID"+
						" =DEM.EXECPHARMACYID AND DEM.BILLOFOFFICEID=TOF.OFFICEID AND DED.LEECHDOMNO=B.LEECHDOMDETAILNO "+
						" AND B.LEECHDOMNO=C.LEECHDOMNO AND DED.LEECHDOMSTATE=DEM.LEECHDOMSTATE AND DED.STOREROOMID"+
						" =TYF.OFFICEID AND DED.OPERATEDATE>=@STARTDATE AND DED.OPERATEDATE<@ENDDATE GROUP BY TOF.OFFICE "+
						" ,C.LEECHDOMCLASS,TYF.OFFICE)T GROUP BY 科室名称,药品类别,药房名称 ORDER BY 科室名称,药品类别,药房名称 ";
				}
				
				// Both date ends use >= start and < end.
				qpc.Add(":STARTDATE",stardate);
				qpc.Add(":ENDDATE",enddate); 
				// Each of the three source blocks is already grouped, so the outer SUM adds up to
				// three partial totals per office, drug class and pharmacy. The result columns
				// carry the Chinese aliases 科室名称, 药品类别, 药房名称, 购入金额 and 零售金额, and callers must use
				// those names.
				data.ExecuteDataset(strSql,qpc,ds,"T_OFFICEACCOUNT");
				return ds;
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
			
		}

        public DataSet GetFirstCostByWhere(string ihosid, int mark)
        {
            try
            {
                DataSet ds = new DataSet();
                string strSql = "";

                // Each category sums the in-hospital and discharged tables, so the result holds
                // whether or not the stay is closed. A category with no rows gives a NULL total.
                strSql = " select OWNTYPE,sum(TOTALMONEY) AS TOTALMONEY from ( select '抗菌药物费用' AS OWNTYPE,sum(TOTALMONEY) AS TOTALMONEY from ( "
               +" select sum(HIR.MONEY) as TOTALMONEY"
               +" from H_INHOS_RECORD HI "
               +" INNER JOIN H_INHOSLEECHDOM_RECORD HIR ON HI.INHOSID=HIR.INHOSID AND HI.CURRENTINHOSMARK=HIR.CURRENTINHOSMARK"
               +" inner join T_CODEX_DETAIL TD ON HIR.LEECHDOMNO=TD.LEECHDOMDETAILNO"
               +" left join T_CODEX TC ON TD.LEECHDOMNO=TC.LEECHDOMNO"
               +" where TD.ANTIBACTERIALLEVEL<>'非抗菌素' And TD.ANTIBACTERIALLEVEL<>'' and TD.ANTIBACTERIALLEVEL is not null"
               +" AND HIR.INHOSID=@INHOSID AND HI.INHOSTIMES=@INHOSTIME"
               +" union all"
               +" select sum(HIR.MONEY) as TOTALMONEY"
               +" from H_LEAVEHOS_RECORD HI INNER JOIN H_LEAVEHOSLEECHDOM_RECORD HIR"
               +" ON HI.INHOSID=HIR.INHOSID AND HI.CURRENTINHOSMARK=HIR.CURRENTINHOSMARK"
               +" inner join T_CODEX_DETAIL TD ON HIR.LEECHDOMNO=TD.LEECHDOMDETAILNO"
               +" left join T_CODEX TC ON TD.LEECHDOMNO=TC.LEECHDOMNO"
               +" where TD.ANTIBACTERIALLEVEL<>'非抗菌素' And TD.ANTIBACTERIALLEVEL<>'' and TD.ANTIBACTERIALLEVEL is not null"
               +" AND HIR.INHOSID=@INHOSID AND HI.INHOSTIMES=@INHOSTIME) T1"

               + " UNION ALL "

               + " select '西药费' AS OWNTYPE,sum(TOTALMONEY) AS TOTALMONEY FROM ( "
               + " select sum(HID.MONEY) AS TOTALMONEY"
               + " from H_INHOS_RECORD HIR inner join H_INHOSCHARGE_DETAIL HID "
               + "ON HIR.INHOSID=HID.INHOSID AND HIR.CURRENTINHOSMARK=HID.CURRENTINHOSMARK"
               + " WHERE HID.ITEMID='01'"
               + " AND HIR.INHOSID=@INHOSID AND HIR.INHOSTIMES=@INHOSTIME"
               + " union all"
               + " select sum(HID.MONEY) AS TOTALMONEY"
               + " from H_LEAVEHOS_RECORD HIR inner join H_LEAVEHOSCHARGE_DETAIL HID "
               + " ON HIR.INHOSID=HID.INHOSID AND HIR.CURRENTINHOSMARK=HID.CURRENTINHOSMARK"
               + " WHERE HID.ITEMID='01'"
               + " AND HIR.INHOSID=@INHOSID AND HIR.INHOSTIMES=@INHOSTIME"
               + " ) T2"

               + " UNION ALL"
               + " select '西药费1' AS OWNTYPE,sum(TOTALMONEY) AS TOTALMONEY from "
               + " ( select ECT.OWNTYPE,sum(HIR.MONEY) as TOTALMONEY"
               + " from H_INHOS_RECORD HI INNER JOIN H_INHOSLEECHDOM_RECORD HIR "
               + " ON HI.INHOSID=HIR.INHOSID AND HI.CURRENTINHOSMARK=HIR.CURRENTINHOSMARK"
               + " inner join T_CODEX_DETAIL TD"
               + " ON HIR.LEECHDOMNO=TD.LEECHDOMDETAILNO"
               + " left join T_CODEX TC"
               + " ON TD.LEECHDOMNO=TC.LEECHDOMNO"
               + " inner join E_COSTCONVERTSET ECT"
               + " ON  ECT.ITEMID=TC.LEECHDOMNO"
               + " where ECT.TYPE=2 AND TC.LEECHDOMCLASS='西药' "
               + " AND HIR.INHOSID=@INHOSID AND HI.INHOSTIMES=@INHOSTIME"
               + " AND ECT.OWNTYPE IN ('血费','白蛋白类制品费','球蛋白类制品费','凝血因子类制品费','细胞因子类制品费')"
               + " group by ECT.OWNTYPE"
               + " UNION ALL  "
               + " select ECT.OWNTYPE,sum(HIR.MONEY) as TOTALMONEY"
               + " from H_LEAVEHOS_RECORD HI INNER JOIN H_LEAVEHOSLEECHDOM_RECORD HIR "
               + " ON HI.INHOSID=HIR.INHOSID AND HI.CURRENTINHOSMARK=HIR.CURRENTINHOSMARK"
               + " inner join T_CODEX_DETAIL TD"
               + " ON HIR.LEECHDOMNO=TD.LEECHDOMDETAILNO"
               + " left join T_CODEX TC"
               + " ON TD.LEECHDOMNO=TC.LEECHDOMNO"
               + " inner join E_COSTCONVERTSET ECT"
               + " ON  ECT.ITEMID=TC.LEECHDOMNO"
               + " where ECT.TYPE=2 AND TC.LEECHDOMCLASS='西药' "
               + " AND HIR.INHOSID=@INHOSID AND HI.INHOSTIMES=@INHOSTIME"
               + " AND ECT.OWNTYPE IN ('血费','白蛋白类制品费','球蛋白类制品费','凝血因子类制品费','细胞因子类制品费')"
               + " group by ECT.OWNTYPE"
               + " ) TOUT"

               + " UNION ALL "

               + " select '中成药费' AS OWNTYPE,sum(TOTALMONEY) AS TOTALMONEY FROM(" 
               + " select sum(HID.MONEY) AS TOTALMONEY"
               + " from H_INHOS_RECORD HIR inner join H_INHOSCHARGE_DETAIL HID"
               + " ON HIR.INHOSID=HID.INHOSID AND HIR.CURRENTINHOSMARK=HID.CURRENTINHOSMARK"
               + " WHERE HID.ITEMID='02'"
               + " AND HIR.INHOSID=@INHOSID AND HIR.INHOSTIMES=@INHOSTIME"
               + " union all"
               + " select sum(HID.MONEY) AS TOTALMONEY"
               + " from H_LEAVEHOS_RECORD HIR inner join H_LEAVEHOSCHARGE_DETAIL HID "
               + " ON HIR.INHOSID=HID.INHOSID AND HIR.CURRENTINHOSMARK=HID.CURRENTINHOSMARK"
               + " WHERE HID.ITEMID='02'"
               + " AND HIR.INHOSID=@INHOSID AND HIR.INHOSTIMES=@INHOSTIME"
               + " ) T3"

               + " UNION ALL "

               + " select '中草药费' AS OWNTYPE,sum(TOTALMONEY) AS TOTALMONEY FROM ("
               + " select sum(HID.MONEY) AS TOTALMONEY"
               + " from H_INHOS_RECORD HIR inner join H_INHOSCHARGE_DETAIL HID"
               + " ON HIR.INHOSID=HID.INHOSID AND HIR.CURRENTINHOSMARK=HID.CURRENTINHOSMARK"
               + " WHERE HID.ITEMID='03'"
               + " AND HIR.INHOSID=@INHOSID AND HIR.INHOSTIMES=@INHOSTIME"
               + " union all"
               + " select sum(HID.MONEY) AS TOTALMONEY"
               + " from H_LEAVEHOS_RECORD HIR inner join H_LEAVEHOSCHARGE_DETAIL HID"
               + " ON HIR.INHOSID=HID.INHOSID AND HIR.CURRENTINHOSMARK=HID.CURRENTINHOSMARK"
               + " WHERE HID.ITEMID='03'"
               + " AND HIR.INHOSID=@INHOSID AND HIR.INHOSTIMES=@INHOSTIME"
               + " ) T4"

               + " UNION ALL "

               + " select OWNTYPE,sum(TOTALMONEY) AS TOTALMONEY FROM "
               + " ( select ECT.OWNTYPE,sum(HID.MONEY) AS TOTALMONEY"
               + " from H_INHOS_RECORD HIR inner join H_INHOSCHARGE_DETAIL HID"
               + " ON HIR.INHOSID=HID.INHOSID AND HIR.CURRENTINHOSMARK=HID.CURRENTINHOSMARK"
               + " left join E_COSTCONVERTSET ECT"
               + " ON ECT.ITEMID=HID.ITEMID"
               + " where ECT.TYPE=1 AND ECT.OWNTYPE IS NOT NULL AND ECT.OWNTYPE<>''"
               + " AND HIR.INHOSID=@INHOSID AND HIR.INHOSTIMES=@INHOSTIME"
               + " group by ECT.OWNTYPE"
               + " union all"
               + " select ECT.OWNTYPE,sum(HID.MONEY) AS TOTALMONEY"
               + " from H_LEAVEHOS_RECORD HIR inner join H_LEAVEHOSCHARGE_DETAIL HID"
               + " ON HIR.INHOSID=HID.INHOSID AND HIR.CURRENTINHOSMARK=HID.CURRENTINHOSMARK"
               + " left join E_COSTCONVERTSET ECT"
               + " ON ECT.ITEMID=HID.ITEMID"
               + " where ECT.TYPE=1 AND ECT.OWNTYPE IS NOT NULL AND ECT.OWNTYPE<>''"
               + " AND HIR.INHOSID=@INHOSID AND HIR.INHOSTIMES=@INHOSTIME"
               + " group by ECT.OWNTYPE"
               + " ) T5 group by OWNTYPE "

               + " UNION ALL "

               + " select OWNTYPE,sum(TOTALMONEY) AS TOTALMONEY from "
               + " ( select ECT.OWNTYPE,sum(HIR.MONEY) as TOTALMONEY"
               + " from H_INHOS_RECORD HI INNER JOIN H_INHOSLEECHDOM_RECORD HIR "
               + " ON HI.INHOSID=HIR.INHOSID AND HI.CURRENTINHOSMARK=HIR.CURRENTINHOSMARK"
               + " inner join T_CODEX_DETAIL TD  on HIR.LEECHDOMNO=TD.LEECHDOMDETAILNO"
               + " inner join E_COSTCONVERTSET ECT"
               + " ON  ECT.ITEMID=TD.LEECHDOMNO"
               + " where ECT.TYPE=2 AND ECT.OWNTYPE IS NOT NULL AND ECT.OWNTYPE<>''"
               + " AND HIR.INHOSID=@INHOSID AND HI.INHOSTIMES=@INHOSTIME"
               + " group by ECT.OWNTYPE"
               + " UNION ALL  "
               + " select ECT.OWNTYPE,sum(HIR.MONEY) as TOTALMONEY"
               + " from H_LEAVEHOS_RECORD HI INNER JOIN H_LEAVEHOSLEECHDOM_RECORD HIR "
               + " ON HI.INHOSID=HIR.INHOSID AND HI.CURRENTINHOSMARK=HIR.CURRENTINHOSMARK"
               + " inner join T_CODEX_DETAIL TD  on HIR.LEECHDOMNO=TD.LEECHDOMDETAILNO"
               + " inner join E_COSTCONVERTSET ECT"
               + " ON  ECT.ITEMID=TD.LEECHDOMNO"
               + " where ECT.TYPE=2 AND ECT.OWNTYPE IS NOT NULL AND ECT.OWNTYPE<>''"
               + " AND HIR.INHOSID=@INHOSID AND HI.INHOSTIMES=@INHOSTIME"
               + " group by ECT.OWNTYPE "
               + " ) T6 group by OWNTYPE) T "
               + " group by OWNTYPE";
                // mark is compared with INHOSTIMES on the stay record, not with CURRENTINHOSMARK.
                // The joins then reach charge and drug rows through CURRENTINHOSMARK.
                QueryParameterCollection qpc = new QueryParameterCollection(2);
                qpc.Add("@INHOSID",ihosid);
                // In the charge blocks, the WHERE tests on ECT.TYPE and ECT.OWNTYPE drop the rows
                // the left join leaves unmatched, so only mapped items are counted. The drug
                // blocks get the same effect through inner joins.
                qpc.Add("@INHOSTIME",mark);
                // The fixed categories are: '抗菌药物费用' from drugs whose ANTIBACTERIALLEVEL is set
                // and not '非抗菌素'; '西药费', '中成药费' and '中草药费' from charge ITEMIDs '01', '02' and
                // '03'; and '西药费1' from '西药' drugs mapped to the five listed OWNTYPEs. The last
                // two blocks add one row per OWNTYPE from E_COSTCONVERTSET, using TYPE 1 for
                // charges and TYPE 2 for drugs. The outer GROUP BY merges an OWNTYPE that appears
                // in several blocks.
                data.ExecuteDataset(strSql,qpc,ds);
                return ds;
               
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 医保统筹额
        /// </summary>
        /// <param name="ihosid"></param>
        /// <param name="mark"></param>
        /// <returns></returns>
        public decimal GetPersonalMoneyByWhere(string ihosid, int mark)
        {
            decimal num = decimal.Zero;
            try
            {
                // Starts from E_PATHOLOGICALFIRSTPAGE, whose CURRENTINHOSMARK is matched with the
                // stay's INHOSTIMES. The stay's own CURRENTINHOSMARK then picks the balance rows,
                // from either the in-hospital or the discharge record. PERSONALMONEY is summed
                // over all of them with no OPERATETYPE filter, and a stay present in both records
                // is counted in both halves of the UNION ALL.
                string strSql = " select sum(PERSONALMONEY) as sumTotal "
                               + " from ( select HBR.PERSONALMONEY from E_PATHOLOGICALFIRSTPAGE EPG "
                               + " inner join H_INHOS_RECORD HIR ON EPG.INHOSID=HIR.INHOSID AND EPG.CURRENTINHOSMARK=HIR.INHOSTIMES  "
                               + " inner join H_BALANCE_RECORD HBR ON HIR.INHOSID=HBR.INHOSID AND HIR.CURRENTINHOSMARK=HBR.CURRENTINHOSMARK"
                               + " where EPG.INHOSID=@INHOSID AND EPG.CURRENTINHOSMARK=@INHOSTIME"
                               + " union all select HBR.PERSONALMONEY from E_PATHOLOGICALFIRSTPAGE EPG "
                               + " inner join H_LEAVEHOS_RECORD HIR ON EPG.INHOSID=HIR.INHOSID  AND EPG.CURRENTINHOSMARK=HIR.INHOSTIMES  "
                               + " inner join H_BALANCE_RECORD HBR ON HIR.INHOSID=HBR.INHOSID AND HIR.CURRENTINHOSMARK=HBR.CURRENTINHOSMARK"
                               + " where EPG.INHOSID=@INHOSID AND EPG.CURRENTINHOSMARK=@INHOSTIME)t";
                QueryParameterCollection qpc = new QueryParameterCollection(2);
                qpc.Add("@INHOSID",ihosid);
                qpc.Add("@INHOSTIME",mark);
                Object obj = data.ExecuteScalar(strSql,qpc);
                // A NULL sum, when no rows are found, returns 0. Otherwise the sum is rounded to
                // two places.
                if (obj != null && obj.ToString() != "")
                {
                    // decimal.Round with two places rounds a midpoint to even: 123.445 becomes
                    // 123.44 and 123.455 becomes 123.46.
                    num = decimal.Round(Convert.ToDecimal(obj), 2);//取小数点后两位
                }
                return num;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
	}
}
