/*
 * Reads and writes H_INHOSPERSONPAYREPORTBYDAY records through an IDataAccess given at
 * construction, where a record is keyed by CHARGEID together with OPERATORID. The write methods
 * take a DataSet holding a table of that name and run one parameterized statement per row, each
 * statement placeholder paired with the row column of the same name; updateEntity picks INSERT,
 * DELETE or UPDATE from each changed row's state. The query methods fill DataSets by operator and
 * ENDTIME or STARTTIME windows, by key, or as a sum joined with H_INHOSPERSONPAYREPORTDETIALS. The
 * static GetMaxSerialNo keeps a counter per operator and report type in T_OPERATORMAXNO. Every
 * method turns any failure into a LogonException with the original exception kept as its inner
 * exception.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using EntityData.His.Inpatient;

namespace EntityDAO.His.Inpatient
{
	///	<summary>
	///		DAO layer class for H_INHOSPERSONPAYREPORTBYDAY
	///	</summary>
	public class InhosPersonPayReportBydayDAO : IEntityDAO
	{
		/// <summary>
		/// Set only by the IDataAccess constructor. An instance built with the parameterless
		/// constructor keeps it null, so any instance method that reaches a data call fails, and
		/// the failure surfaces as a LogonException. GetMaxSerialNo is static and uses its own
		/// argument instead.
		/// </summary>
		private IDataAccess data;
        ///	<summary>
        ///		Constructor of the class.
        ///	</summary>
        public InhosPersonPayReportBydayDAO()
		{
		}
		/// <summary>
		/// Keeps the caller's data-access object for all instance queries and writes. The caller
		/// owns it, and nothing in this class opens, closes or disposes it.
		/// </summary>
		public InhosPersonPayReportBydayDAO(IDataAccess data)
		{
			this.data = data;
		}
		#region IEntityDAO client code template
		
		///	<summary>
		///		Add the H_INHOSPERSONPAYREPORTBYDAY table to the database.
		///	</summary>
		///	<param name="entityData">Entity that contains the H_INHOSPERSONPAYREPORTBYDAY data to be saved.</param>
		public void insertEntity(DataSet entityData)
		{
			// No transaction is started or committed in this method, so if one row fails, the rows
			// already executed stay written and only the failure is rewrapped below.
			try
			{
				// One statement object serves every row. Only the DataRow handed to
				// ExecuteNonQuery changes between runs.
				SqlStruct sqlObj=new SqlStruct();
				sqlObj.SqlString="INSERT INTO H_INHOSPERSONPAYREPORTBYDAY (ARREAR,BLANKOUTINVOICE,BLANKOUTINVOICENUM,CASHADVANCE,CHARGEID,CHECKOUTPERSON,CHECKOUTTIME,CHEQUEADVANCE,ENDTIME,GATHERINGDATE,GATHERINGMONEY,INDIVIDUALPAY,INVOICEENDNO,INVOICENUM,INVOICESTARTNO,OPERATORID,REMARK,RETURNINVOICE,RETURNINVOICENUM,STARTTIME,JILHOSINVOICENUM,SILHOSINVOICENUM,JILPERSONNUM,CUTRATEMONEY,SILPERSONNUM,ADVANCEINVOICENUM,NORMALLEAVEHOSNUM,REPRTLEAVEHOSNUM,LEAVECHANGENUM,JICSUM,SIARREAR,JIPPAY,SIPPAY,ACCOUNTBALANCE,CCHADVANCE,CCQADVANCE,CCHADVANCENUM,CCQADVANCENUM,ARREARAGEINVOICENUM,ARREARAGEPERSONNUM,ARREARAGEMONEY,FACTMONEY,RETURNARREARAGE,JIHTEMPPAY,REPRTINVOICE,CHANGEINVOICE,BLANKBLANCEINVOICE,BLANKOUTVOICE,ADVANCEINVOICEIDSTART,ADVANCEINVOICEIDEND) values (@ARREAR,@BLANKOUTINVOICE,@BLANKOUTINVOICENUM,@CASHADVANCE,@CHARGEID,@CHECKOUTPERSON,@CHECKOUTTIME,@CHEQUEADVANCE,@ENDTIME,@GATHERINGDATE,@GATHERINGMONEY,@INDIVIDUALPAY,@INVOICEENDNO,@INVOICENUM,@INVOICESTARTNO,@OPERATORID,@REMARK,@RETURNINVOICE,@RETURNINVOICENUM,@STARTTIME,@JILHOSINVOICENUM,@SILHOSINVOICENUM,@JILPERSONNUM,@CUTRATEMONEY,@SILPERSONNUM,@ADVANCEINVOICENUM,@NORMALLEAVEHOSNUM,@REPRTLEAVEHOSNUM,@LEAVECHANGENUM,@JICSUM,@SIARREAR,@JIPPAY,@SIPPAY,@ACCOUNTBALANCE,@CCHADVANCE,@CCQADVANCE,@CCHADVANCENUM,@CCQADVANCENUM,@ARREARAGEINVOICENUM,@ARREARAGEPERSONNUM,@ARREARAGEMONEY,@FACTMONEY,@RETURNARREARAGE,@JIHTEMPPAY,@REPRTINVOICE,@CHANGEINVOICE,@BLANKBLANCEINVOICE,@BLANKOUTVOICE,@ADVANCEINVOICEIDSTART,@ADVANCEINVOICEIDEND)";
				// Each entry pairs a placeholder in the statement with the DataRow column of the
				// same name. To add a column, extend the column list, the values list and this
				// array together so the three stay in step.
				sqlObj.ParamFields=new ParamField[]{
																new ParamField("@ARREAR","ARREAR"),
																new ParamField("@BLANKOUTINVOICE","BLANKOUTINVOICE"),
																new ParamField("@BLANKOUTINVOICENUM","BLANKOUTINVOICENUM"),
																new ParamField("@CASHADVANCE","CASHADVANCE"),
																new ParamField("@CHARGEID","CHARGEID"),
																new ParamField("@CHECKOUTPERSON","CHECKOUTPERSON"),
																new ParamField("@CHECKOUTTIME","CHECKOUTTIME"),
																new ParamField("@CHEQUEADVANCE","CHEQUEADVANCE"),
																new ParamField("@ENDTIME","ENDTIME"),
																new ParamField("@GATHERINGDATE","GATHERINGDATE"),
																new ParamField("@GATHERINGMONEY","GATHERINGMONEY"),
																new ParamField("@INDIVIDUALPAY","INDIVIDUALPAY"),
																new ParamField("@INVOICEENDNO","INVOICEENDNO"),
																new ParamField("@INVOICENUM","INVOICENUM"),
																new ParamField("@INVOICESTARTNO","INVOICESTARTNO"),
																new ParamField("@OPERATORID","OPERATORID"),
																new ParamField("@REMARK","REMARK"),
																new ParamField("@RETURNINVOICE","RETURNINVOICE"),
																new ParamField("@RETURNINVOICENUM","RETURNINVOICENUM"),
																new ParamField("@STARTTIME","STARTTIME"),
												            	new ParamField("@JILHOSINVOICENUM","JILHOSINVOICENUM"),
												            	new ParamField("@SILHOSINVOICENUM","SILHOSINVOICENUM"),
												            	new ParamField("@JILPERSONNUM","JILPERSONNUM"),
												            	new ParamField("@CUTRATEMONEY","CUTRATEMONEY"),
												            	new ParamField("@SILPERSONNUM","SILPERSONNUM"),
												            	new ParamField("@ADVANCEINVOICENUM","ADVANCEINVOICENUM"),
												            	new ParamField("@NORMALLEAVEHOSNUM","NORMALLEAVEHOSNUM"),
												            	new ParamField("@REPRTLEAVEHOSNUM","REPRTLEAVEHOSNUM"),
												            	new ParamField("@LEAVECHANGENUM","LEAVECHANGENUM"),
												            	new ParamField("@JICSUM","JICSUM"),
												            	new ParamField("@SIARREAR","SIARREAR"),
												            	new ParamField("@JIPPAY","JIPPAY"),
												            	new ParamField("@SIPPAY","SIPPAY"),
												            	new ParamField("@ACCOUNTBALANCE","ACCOUNTBALANCE"),
												            	new ParamField("@CCHADVANCE","CCHADVANCE"),
												            	new ParamField("@CCQADVANCE","CCQADVANCE"),
												            	new ParamField("@CCHADVANCENUM","CCHADVANCENUM"),
												            	new ParamField("@CCQADVANCENUM","CCQADVANCENUM"),
												            	new ParamField("@ARREARAGEINVOICENUM","ARREARAGEINVOICENUM"),
												            	new ParamField("@ARREARAGEPERSONNUM","ARREARAGEPERSONNUM"),
												            	new ParamField("@ARREARAGEMONEY","ARREARAGEMONEY"),
												            	new ParamField("@FACTMONEY","FACTMONEY"),
												            	new ParamField("@RETURNARREARAGE","RETURNARREARAGE"),
												            	new ParamField("@JIHTEMPPAY","JIHTEMPPAY"),
																new ParamField("@REPRTINVOICE","REPRTINVOICE"),
												            	new ParamField("@CHANGEINVOICE","CHANGEINVOICE"),
																new ParamField("@BLANKBLANCEINVOICE","BLANKBLANCEINVOICE"),
																new ParamField("@BLANKOUTVOICE","BLANKOUTVOICE"),
																new ParamField("@ADVANCEINVOICEIDSTART","ADVANCEINVOICEIDSTART"),
																new ParamField("@ADVANCEINVOICEIDEND","ADVANCEINVOICEIDEND"),

				};
				// Every row in the table is inserted whatever its RowState, so rows that were
				// saved before are sent again. If the DataSet has no table of this name, the
				// indexer returns null and reading Rows throws, which is rewrapped below.
				foreach(DataRow dr in entityData.Tables["H_INHOSPERSONPAYREPORTBYDAY"].Rows)
				{
					// Runs once per row. With an empty table no statement runs and the method
					// returns without error.
					data.ExecuteNonQuery(dr,sqlObj);
				}
			}
			catch(Exception ex)
			{
				// Only the exception type changes. The message is copied and the original is
				// passed as the inner exception, so callers catch LogonException for any failure
				// here and can still reach the cause.
				throw new LogonException(ex.Message,ex);
			}
		}

		///	<summary>
		///		update the H_INHOSPERSONPAYREPORTBYDAY table to the database.
		///	</summary>
		///	<param name="entityData">Entity that contains the H_INHOSPERSONPAYREPORTBYDAY data to be saved.</param>
		public void updateEntity(DataSet entityData)
		{
			// Changed rows are written one at a time in the order GetChanges lists them, with no
			// transaction opened here, so a failure part-way leaves the earlier rows written.
			try
			{
				// Reused for every changed row. Each case sets both SqlString and ParamFields
				// before executing, so no statement carries over from the previous row's case.
				SqlStruct sqlObj=new SqlStruct();
				// GetChanges returns null when the DataSet has no pending changes, and then
				// nothing is written. Added, deleted and modified rows are handled.
				if (entityData.GetChanges() == null) return;
				// GetChanges is called again and builds a fresh copy, so every row handled below,
				// including the one RejectChanges restores, belongs to that copy. entityData keeps
				// its own pending changes, because nothing here calls AcceptChanges on it.
				foreach(DataRow dr in entityData.GetChanges().Tables["H_INHOSPERSONPAYREPORTBYDAY"].Rows)
				{   
					// GetChanges with no argument returns only Added, Deleted and Modified rows,
					// so each row reaches one of the three cases below.
					switch(dr.RowState)
					{
						case DataRowState.Added:
							// The new row is written with the columns named in this list. No
							// existing key is checked first, so a duplicate CHARGEID and
							// OPERATORID pair is left for the database to accept or reject.
							sqlObj.SqlString="INSERT INTO H_INHOSPERSONPAYREPORTBYDAY (ARREAR,BLANKOUTINVOICE,BLANKOUTINVOICENUM,CASHADVANCE,CHARGEID,CHECKOUTPERSON,CHECKOUTTIME,CHEQUEADVANCE,ENDTIME,GATHERINGDATE,GATHERINGMONEY,INDIVIDUALPAY,INVOICEENDNO,INVOICENUM,INVOICESTARTNO,OPERATORID,REMARK,RETURNINVOICE,RETURNINVOICENUM,STARTTIME) values (@ARREAR,@BLANKOUTINVOICE,@BLANKOUTINVOICENUM,@CASHADVANCE,@CHARGEID,@CHECKOUTPERSON,@CHECKOUTTIME,@CHEQUEADVANCE,@ENDTIME,@GATHERINGDATE,@GATHERINGMONEY,@INDIVIDUALPAY,@INVOICEENDNO,@INVOICENUM,@INVOICESTARTNO,@OPERATORID,@REMARK,@RETURNINVOICE,@RETURNINVOICENUM,@STARTTIME)";
							sqlObj.ParamFields=new ParamField[]{
											            	new ParamField("@ARREAR","ARREAR"),
											            	new ParamField("@BLANKOUTINVOICE","BLANKOUTINVOICE"),
											            	new ParamField("@BLANKOUTINVOICENUM","BLANKOUTINVOICENUM"),
											            	new ParamField("@CASHADVANCE","CASHADVANCE"),
											            	new ParamField("@CHARGEID","CHARGEID"),
											            	new ParamField("@CHECKOUTPERSON","CHECKOUTPERSON"),
											            	new ParamField("@CHECKOUTTIME","CHECKOUTTIME"),
											            	new ParamField("@CHEQUEADVANCE","CHEQUEADVANCE"),
											            	new ParamField("@ENDTIME","ENDTIME"),
											            	new ParamField("@GATHERINGDATE","GATHERINGDATE"),
											            	new ParamField("@GATHERINGMONEY","GATHERINGMONEY"),
											            	new ParamField("@INDIVIDUALPAY","INDIVIDUALPAY"),
											            	new ParamField("@INVOICEENDNO","INVOICEENDNO"),
											            	new ParamField("@INVOICENUM","INVOICENUM"),
											            	new ParamField("@INVOICESTARTNO","INVOICESTARTNO"),
											            	new ParamField("@OPERATORID","OPERATORID"),
											            	new ParamField("@REMARK","REMARK"),
											            	new ParamField("@RETURNINVOICE","RETURNINVOICE"),
											            	new ParamField("@RETURNINVOICENUM","RETURNINVOICENUM"),
											            	new ParamField("@STARTTIME","STARTTIME"),
								   		          	  };
							data.ExecuteNonQuery(dr,sqlObj);
							break;
						// The delete matches on CHARGEID and OPERATORID, so another operator's row
						// with the same settlement number stays.
						case DataRowState.Deleted:
							sqlObj.SqlString="DELETE H_INHOSPERSONPAYREPORTBYDAY WHERE CHARGEID=@CHARGEID AND OPERATORID=@OPERATORID";
							sqlObj.ParamFields=new ParamField[]{
																new ParamField("@CHARGEID","CHARGEID"),new ParamField("@OPERATORID","OPERATORID")};
							// A row in the Deleted state throws when its current values are read.
							// RejectChanges restores the row to Unchanged with its original
							// values, so CHARGEID and OPERATORID can be bound. This call must stay before
							// ExecuteNonQuery. Afterwards the row is no longer marked deleted in
							// the DataSet.
							dr.RejectChanges();
							data.ExecuteNonQuery(dr,sqlObj);
							break;
						// An edited row is found by its key, CHARGEID and OPERATORID, and every other
						// column is written.
						case DataRowState.Modified:
							// CHARGEID and OPERATORID appear only in the WHERE clause, so this
							// statement never changes a row's key. The count ExecuteNonQuery
							// returns is not checked, so an update that matches no stored record
							// passes without error.
							sqlObj.SqlString="UPDATE H_INHOSPERSONPAYREPORTBYDAY SET ARREAR=@ARREAR,BLANKOUTINVOICE=@BLANKOUTINVOICE,BLANKOUTINVOICENUM=@BLANKOUTINVOICENUM,CASHADVANCE=@CASHADVANCE,CHECKOUTPERSON=@CHECKOUTPERSON,CHECKOUTTIME=@CHECKOUTTIME,CHEQUEADVANCE=@CHEQUEADVANCE,ENDTIME=@ENDTIME,GATHERINGDATE=@GATHERINGDATE,GATHERINGMONEY=@GATHERINGMONEY,INDIVIDUALPAY=@INDIVIDUALPAY,INVOICEENDNO=@INVOICEENDNO,INVOICENUM=@INVOICENUM,INVOICESTARTNO=@INVOICESTARTNO,REMARK=@REMARK,RETURNINVOICE=@RETURNINVOICE,RETURNINVOICENUM=@RETURNINVOICENUM,STARTTIME=@STARTTIME,JILHOSINVOICENUM=@JILHOSINVOICENUM,SILHOSINVOICENUM=@SILHOSINVOICENUM,JILPERSONNUM=@JILPERSONNUM,CUTRATEMONEY=@CUTRATEMONEY,SILPERSONNUM=@SILPERSONNUM,ADVANCEINVOICENUM=@ADVANCEINVOICENUM,NORMALLEAVEHOSNUM=@NORMALLEAVEHOSNUM,REPRTLEAVEHOSNUM=@REPRTLEAVEHOSNUM,LEAVECHANGENUM=@LEAVECHANGENUM,JICSUM=@JICSUM,SIARREAR=@SIARREAR,JIPPAY=@JIPPAY,SIPPAY=@SIPPAY,ACCOUNTBALANCE=@ACCOUNTBALANCE,CCHADVANCE=@CCHADVANCE,CCQADVANCE=@CCQADVANCE,CCHADVANCENUM=@CCHADVANCENUM,CCQADVANCENUM=@CCQADVANCENUM,ARREARAGEINVOICENUM=@ARREARAGEINVOICENUM,ARREARAGEPERSONNUM=@ARREARAGEPERSONNUM,ARREARAGEMONEY=@ARREARAGEMONEY,FACTMONEY=@FACTMONEY,RETURNARREARAGE=@RETURNARREARAGE,JIHTEMPPAY=@JIHTEMPPAY,REPRTINVOICE=@REPRTINVOICE,CHANGEINVOICE=@CHANGEINVOICE,BLANKBLANCEINVOICE=@BLANKBLANCEINVOICE,BLANKOUTVOICE=@BLANKOUTVOICE,ADVANCEINVOICEIDSTART=@ADVANCEINVOICEIDSTART,ADVANCEINVOICEIDEND=@ADVANCEINVOICEIDEND WHERE CHARGEID=@CHARGEID AND OPERATORID=@OPERATORID";
							// Every SET column is paired here, followed by the two key columns the
							// WHERE clause needs.
							sqlObj.ParamFields=new ParamField[]{
												new ParamField("@ARREAR","ARREAR"),
												new ParamField("@BLANKOUTINVOICE","BLANKOUTINVOICE"),
												new ParamField("@BLANKOUTINVOICENUM","BLANKOUTINVOICENUM"),
												new ParamField("@CASHADVANCE","CASHADVANCE"),
												new ParamField("@CHECKOUTPERSON","CHECKOUTPERSON"),
												new ParamField("@CHECKOUTTIME","CHECKOUTTIME"),
												new ParamField("@CHEQUEADVANCE","CHEQUEADVANCE"),
												new ParamField("@ENDTIME","ENDTIME"),
												new ParamField("@GATHERINGDATE","GATHERINGDATE"),
												new ParamField("@GATHERINGMONEY","GATHERINGMONEY"),
												new ParamField("@INDIVIDUALPAY","INDIVIDUALPAY"),
												new ParamField("@INVOICEENDNO","INVOICEENDNO"),
												new ParamField("@INVOICENUM","INVOICENUM"),
												new ParamField("@INVOICESTARTNO","INVOICESTARTNO"),
												new ParamField("@REMARK","REMARK"),
												new ParamField("@RETURNINVOICE","RETURNINVOICE"),
												new ParamField("@RETURNINVOICENUM","RETURNINVOICENUM"),
												new ParamField("@STARTTIME","STARTTIME"),
												new ParamField("@JILHOSINVOICENUM","JILHOSINVOICENUM"),
												new ParamField("@SILHOSINVOICENUM","SILHOSINVOICENUM"),
												new ParamField("@JILPERSONNUM","JILPERSONNUM"),
												new ParamField("@CUTRATEMONEY","CUTRATEMONEY"),
												new ParamField("@SILPERSONNUM","SILPERSONNUM"),
												new ParamField("@ADVANCEINVOICENUM","ADVANCEINVOICENUM"),
												new ParamField("@NORMALLEAVEHOSNUM","NORMALLEAVEHOSNUM"),
												new ParamField("@REPRTLEAVEHOSNUM","REPRTLEAVEHOSNUM"),
												new ParamField("@LEAVECHANGENUM","LEAVECHANGENUM"),
												new ParamField("@JICSUM","JICSUM"),
												new ParamField("@SIARREAR","SIARREAR"),
												new ParamField("@JIPPAY","JIPPAY"),
												new ParamField("@SIPPAY","SIPPAY"),
												new ParamField("@ACCOUNTBALANCE","ACCOUNTBALANCE"),
												new ParamField("@CCHADVANCE","CCHADVANCE"),
												new ParamField("@CCQADVANCE","CCQADVANCE"),
												new ParamField("@CCHADVANCENUM","CCHADVANCENUM"),
												new ParamField("@CCQADVANCENUM","CCQADVANCENUM"),
												new ParamField("@ARREARAGEINVOICENUM","ARREARAGEINVOICENUM"),
												new ParamField("@ARREARAGEPERSONNUM","ARREARAGEPERSONNUM"),
												new ParamField("@ARREARAGEMONEY","ARREARAGEMONEY"),
												new ParamField("@FACTMONEY","FACTMONEY"),
												new ParamField("@RETURNARREARAGE","RETURNARREARAGE"),
												new ParamField("@JIHTEMPPAY","JIHTEMPPAY"),
												new ParamField("@REPRTINVOICE","REPRTINVOICE"),
												new ParamField("@CHANGEINVOICE","CHANGEINVOICE"),
												new ParamField("@BLANKBLANCEINVOICE","BLANKBLANCEINVOICE"),
												new ParamField("@BLANKOUTVOICE","BLANKOUTVOICE"),
												new ParamField("@ADVANCEINVOICEIDSTART","ADVANCEINVOICEIDSTART"),
												new ParamField("@ADVANCEINVOICEIDEND","ADVANCEINVOICEIDEND"),
												new ParamField("@CHARGEID","CHARGEID"),
												new ParamField("@OPERATORID","OPERATORID")};
							data.ExecuteNonQuery(dr,sqlObj);
							break;
					}
				}
			}
			catch(Exception ex)
			{
				// Same rewrap as in insertEntity, so a failure in any of the three cases reaches
				// the caller as a LogonException.
				throw new LogonException(ex.Message,ex);
			}
		}

		///	<summary>
		///		Remove the H_INHOSPERSONPAYREPORTBYDAY table to the database.
		///	</summary>
		///	<param name="entityData">Entity that contains the H_INHOSPERSONPAYREPORTBYDAY data to be saved.</param>
		public  void deleteEntity(DataSet entityData)
		{
			try
			{
				SqlStruct sqlObj=new SqlStruct();
				// Unlike updateEntity, this method looks at no RowState. Every row in the table is
				// used as a key to delete, whether or not it was changed.
				sqlObj.SqlString="DELETE H_INHOSPERSONPAYREPORTBYDAY WHERE CHARGEID=@CHARGEID AND OPERATORID=@OPERATORID";
				sqlObj.ParamFields=new ParamField[]{
													new ParamField("@CHARGEID","CHARGEID"),new ParamField("@OPERATORID","OPERATORID")};
				// Each row is deleted by its CHARGEID and OPERATORID, so a settlement number shared
				// by several operators removes only that operator's record.
				foreach(DataRow dr in entityData.Tables["H_INHOSPERSONPAYREPORTBYDAY"].Rows)
				{
					// An empty table runs nothing. A key that matches no stored record deletes
					// nothing and raises no error, because the returned count is not used.
					data.ExecuteNonQuery(dr,sqlObj);
				}
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		#endregion

		#region user code

        /// <summary>
        /// 根据刷卡员查询出院以来的交款本记录
        /// </summary>
        /// <param name="operatorId">操作员Id</param>
        /// <param name="days">截至目前天数</param>
        /// <returns>DataSet</returns>
        public DataSet FindByDays(string operatorId, int days)
        {
            try
            {
                SqlStruct sqlObj = new SqlStruct();
                // days is appended to the SQL text as the row limit rather than bound as a
                // parameter; as an int it can only add digits to the statement.
                string strSql = "";
                // Records come newest ENDTIME first, and FETCH FIRST keeps at most days of them.
                // For example, days=3 returns the operator's three latest records, however many
                // calendar days they span, and fewer if the operator has fewer.
                strSql = "SELECT * FROM H_INHOSPERSONPAYREPORTBYDAY " +
                         " where  operatorid=@OPERATORID " +
                         "ORDER BY ENDTIME DESC FETCH FIRST " + days + " ROWS ONLY";
                // Only the operator is a bind parameter; the row limit is already in the text.
                QueryParameterCollection sqlParams = new QueryParameterCollection(1);
                sqlParams.Add("@OPERATORID",operatorId);
                // Filled as the typed InhosPersonPayReportBydayData under the same table name the
                // write methods read from, with the stored column names unchanged.
                InhosPersonPayReportBydayData EntityData = new InhosPersonPayReportBydayData();
                data.ExecuteDataset(strSql, sqlParams, (DataSet)EntityData, "H_INHOSPERSONPAYREPORTBYDAY");
                return EntityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		///	<summary>
        ///		Query the H_INHOSPERSONPAYREPORTBYDAY table to the database by operator and time.
		///	</summary>
		public DataSet FindDataByTime(DateTime sTime,DateTime eTime,string operatorID)
		{
			try
			{
				// A plain untyped DataSet is filled here, unlike the typed set the key lookups and
				// FindByDays return.
				DataSet dsInhosPersonPay=new DataSet();
                string strSql = "";
                // Every column is given a display caption as its alias, so code reading this
                // result must use those captions, not the stored column names.
                strSql =
					"SELECT "+
					"ChargeId as 交款单编号,"+
					"OperatorID as 操作员ID,"+
					"CHECKOUTTIME as 结帐操作时间,"+
					"CheckoutPerson as 操作员,"+
					"StartTime as 开始时间,"+
					"EndTime as 结束时间,"+
					"InvoiceStartNO as 起始票号,"+
					"InvoiceEndNO as 终止票号,"+
					"InvoiceNum as 出院发票总票数,"+
					"BlankOutInvoice as 废票号,"+
					"BlankOutInvoiceNum as 作废出院发票数,"+
					"ReturnInvoice as 退票号,"+
					"ReturnInvoiceNum as 退票数,"+
					"IndividualPay as 个人自付,"+
					"Arrear as 参保统筹挂帐,"+
					"CashAdvance as 现金预交款,"+
					"ChequeAdvance as 支票预交款,"+
					"GatheringMoney as 项目合计金额,"+
					"GatheringDate as 交款日期," +
                    "JILHosinvoiceNum as 参保出院发票总票数," +
                    "SILHosinvoiceNum as 特保出院发票总票数," +
                    "JILPersonNum as 参保出院人数," +
                    "cutrateMoney as 打折优惠金额," +
                    "SILPersonNum as 特保出院人数," +
                    "AdvanceinvoiceNum as 预交款发票数," +
                    "NormalLeaveHosNum as 正常出院发票数," +
                    "RePrtLeaveHosNum as 重打出院发票数," +
                    "LeaveChangeNum as 出院发票换票数," +
                    "JICSum as 参保现金自付合计," +
                    "SIARREAR as 特保统筹挂帐," +
                    "JIPPAY as 参保病人总花费," +
                    "SIPPAY as 特保病人总花费," +
                    "AccountBalance as 结转余额," +
                    "CCHAdvance as 清理现金预交款," +
                    "CCQAdvance as 清理支票预交款," +
                    "CCHAdvanceNUM as 清理现金预交款票数," +
                    "CCQAdvanceNUM as 清理支票预交款票数," +
                    "ArrearageInvoiceNum as 欠费出院发票数," +
                    "ArrearagePersonNUM as 欠费出院人数," +
                    "ArrearageMoney as 欠费金额," +
                    "FactMoney as 实交款," +
                    "ReturnArrearage as 出院欠款收回," +
                    "JIHTempPay as 参保院内垫付," +
                    "ReprtInvoice as 重打发票号明细," +
                    "ChangeInvoice as 换票发票号明细," +
                    "BlankBlanceInvoice as 废票预交款发票明细," +
                    "RETURNINVOICE as 退预交款发票明细," +
                    "RETURNINVOICENUM as 废票预交款发票数,"+
                    "BLANKOUTVOICE as 作废发票号明细,"+
                    "ADVANCEINVOICEIDSTART AS 预交款起始发票号,"+
                    "ADVANCEINVOICEIDEND AS 预交款终止发票号 "+
					"FROM "+
					"H_INHOSPERSONPAYREPORTBYDAY "+
                    "where EndTime>@STARTTIME and EndTime<=@ENDTIME and OperatorID=@OPERATORID";
				// The window is half-open on ENDTIME: EndTime > sTime and EndTime <= eTime. With
				// sTime 08:00 and eTime 16:00, records ending at 08:01 or at 16:00 are returned,
				// but one ending at exactly 08:00 is not, since it falls in the window that ends
				// at 08:00.
				QueryParameterCollection sqlParams = new QueryParameterCollection(3);
				sqlParams.Add("@STARTTIME",sTime);
				sqlParams.Add("@ENDTIME",eTime);
				sqlParams.Add("@OPERATORID",operatorID);
				data.ExecuteDataset(strSql,sqlParams,dsInhosPersonPay,"H_INHOSPERSONPAYREPORTBYDAY");
				return dsInhosPersonPay;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		///	<summary>
        ///		Query the H_INHOSPERSONPAYREPORTBYDAY table to the database by the total sum of advance.
		///	</summary>
		public decimal FindSumAdvance(string operatorID,DateTime startTime,DateTime endTime)
		{
			try
			{
				string strSql="";
			
				// Sums CHARGEMONEY of the detail rows joined to their header by both CHARGEID and
				// OPERATORID, counting only this operator's headers that lie wholly inside the
				// window, STARTTIME >= startTime and ENDTIME <= endTime. A header that starts
				// before startTime is left out even if it ends inside.
				strSql = " select sum(H_INHOSPERSONPAYREPORTDETIALS.CHARGEMONEY) as money from H_INHOSPERSONPAYREPORTBYDAY,H_INHOSPERSONPAYREPORTDETIALS  "+
					"where H_INHOSPERSONPAYREPORTBYDAY.CHARGEID = H_INHOSPERSONPAYREPORTDETIALS.CHARGEID  "+
					"and H_INHOSPERSONPAYREPORTBYDAY.OPERATORID = H_INHOSPERSONPAYREPORTDETIALS.OPERATORID  "+
					"and H_INHOSPERSONPAYREPORTBYDAY.OPERATORID=:OPERATORID and H_INHOSPERSONPAYREPORTBYDAY.STARTTIME>=:STARTTIME "+
					"and H_INHOSPERSONPAYREPORTBYDAY.ENDTIME<=:ENDTIME";
				// The parameter names keep the ':' prefix used in the statement text, not the '@'
				// prefix used elsewhere in this class. The names here and in the SQL must match
				// each other.
				QueryParameterCollection sqlParams = new QueryParameterCollection(3);
				sqlParams.Add(":OPERATORID",operatorID);
				sqlParams.Add(":STARTTIME",startTime);
				sqlParams.Add(":ENDTIME",endTime);

				// SUM over no matching rows gives NULL, which arrives as DBNull, and that case
				// returns 0. The query runs once for this check and again below for the value.
				if(data.ExecuteScalar(strSql,sqlParams) != System.DBNull.Value)
				{
					// Converts whatever numeric type the provider returns for the sum, so a total
					// of 1200.50 comes back as 1200.50m.
					return Convert.ToDecimal(data.ExecuteScalar(strSql,sqlParams));
				}

				return 0;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}


		///	<summary>
		///		validate the H_INHOSPERSONPAYREPORTBYDAY table to the database.
		///	</summary>
		public bool IsExist(DateTime sTime, DateTime eTime,string OperatorId)
		{
			try
			{
				SqlStruct sqlObj=new SqlStruct();
				string strSql="";
				// Matches this operator's records that lie wholly inside the window, STARTTIME >=
				// sTime and ENDTIME <= eTime. A record that overlaps only one edge of the window
				// is not counted.
				strSql="select * from H_INHOSPERSONPAYREPORTBYDAY WHERE STARTTIME>=@STARTTIME  AND ENDTIME<=@ENDTIME AND OPERATORID=@OPERATORID";
				QueryParameterCollection sqlParams = new QueryParameterCollection(3);
				sqlParams.Add("@STARTTIME",sTime);
				sqlParams.Add("@ENDTIME",eTime);
				sqlParams.Add("@OPERATORID",OperatorId);
				DataSet ds=new DataSet();
				data.ExecuteDataset(strSql,sqlParams,ds,"H_INHOSPERSONPAYREPORTBYDAY");
				// Only the row count is used and the row data is discarded. The method returns
				// false when at least one record lies in the window and true when none does.
				if(ds.Tables["H_INHOSPERSONPAYREPORTBYDAY"].Rows.Count>0)
				{
					return false;
				}
				return true;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		///	<summary>
		///		query H_INHOSPERSONPAYREPORTBYDAY bt OperatorId and EndTime.
		///	</summary>
		public DataSet FindByOperatorIDAndEndTime(string OperatorId, DateTime endTime, bool deleteAll)
		{
			try
			{
				string strSql = "";
				// deleteAll true widens the match from one exact ENDTIME to every record of the
				// operator ending at or after endTime. With false, only records whose ENDTIME
				// equals endTime exactly are returned.
				if(deleteAll)
				{
					strSql="select * from H_INHOSPERSONPAYREPORTBYDAY WHERE ENDTIME >= @ENDTIME AND OPERATORID = @OPERATORID";
				}
				else
				{
					strSql="select * from H_INHOSPERSONPAYREPORTBYDAY WHERE ENDTIME = @ENDTIME AND OPERATORID = @OPERATORID";
				}

				QueryParameterCollection sqlParams = new QueryParameterCollection(2);
				sqlParams.Add("@ENDTIME",endTime);
				sqlParams.Add("@OPERATORID",OperatorId);
                InhosPersonPayReportBydayData EntityData = new InhosPersonPayReportBydayData();
                // Returned as the typed set with stored column names, under the table name the
                // write methods use.
                data.ExecuteDataset(strSql, sqlParams, (DataSet)EntityData, "H_INHOSPERSONPAYREPORTBYDAY");
                return EntityData;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		#endregion


    #region IEntityDAO 成员

    /// <summary>
    /// Matches on CHARGEID alone, so if several operators have records with the same settlement
    /// number, all of them are returned. The ArrayList overload narrows the match to one operator.
    /// </summary>
    public DataSet FindByPrimaryKey(object strKeyValue) 
    {
            try
            {
                SqlStruct sqlObj = new SqlStruct();
                string strSql = "";
                // The columns are given display captions as aliases even though the result is the
                // typed InhosPersonPayReportBydayData, so code reading it must use the captions
                // rather than the stored column names.
                strSql = "SELECT "+
                                   "CHARGEID as 交款单编号,"+
                                   "OPERATORID as 操作员," +
                                   "CHECKOUTTIME as 结帐操作时间,"+
                                   "CHECKOUTPERSON as 结帐操作员,"+
                                   "STARTTIME as 交款起始日期,"+
                                   "ENDTIME as 交款截至日期,"+
                                   "INVOICESTARTNO as 起始票号,"+
                                   "INVOICEENDNO as 终止票号,"+
                                   "INVOICENUM as 出院发票总票数,"+
                                   "BLANKOUTINVOICE as 作废发票号明细,"+
                                   "BLANKOUTINVOICENUM as 作废出院发票数,"+
                                   "BLANKBLANCEINVOICE as 废票预交款发票明细,"+
                                   "RETURNINVOICE as 退预交款发票明细,"+
                                   "RETURNINVOICENUM as 退票数,"+
                                   "REMARK as 备注,"+
                                   "INDIVIDUALPAY as 参保帐户自付合计,"+
                                   "ARREAR as 参保统筹挂帐,"+
                                   "CASHADVANCE as 现金预交款,"+
                                   "CHEQUEADVANCE as 支票预交款,"+
				                   "GATHERINGMONEY as 项目合计金额,"+
				                   "JILHOSINVOICENUM as 参保出院发票总票数,"+
				                   "SILHosinvoiceNum as 特保出院发票总票数,"+
				                   "JILPersonNum as 参保出院人数," +
				                   "cutrateMoney as 打折优惠金额," +
				                   "SILPersonNum as 特保出院人数," +
				                   "AdvanceinvoiceNum as 预交款发票数," +
				                   "NormalLeaveHosNum as 正常出院发票数," +
				                   "RePrtLeaveHosNum as 重打出院发票数, " +
				                   "LeaveChangeNum as 出院发票换票数," +
				                   "JICSum as 参保现金自付合计," +
				                   "SIARREAR as 特保统筹挂帐 ," +
				                   "JIPPAY as 参保病人总花费," +
				                   "SIPPAY as  特保病人总花费," +
				                   "AccountBalance as 结转余额," +
				                   "CCHAdvance as 清理现金预交款," +
				                   "CCQAdvance as 清理支票预交款," +
				                   "CCHAdvanceNUM as 清理现金预交款票数," +
				                   "CCQAdvanceNUM as 清理支票预交款票数," +
				                   "ArrearageInvoiceNum as 欠费出院发票数," +
				                   "ArrearagePersonNUM as 欠费出院人数," +
				                   "ArrearageMoney as 欠费金额," +
				                   "FactMoney as 实交款," +
				                   "ReturnArrearage as 出院欠款收回," +
				                   "JIHTempPay as  参保院内垫付," +
				                   "ReprtInvoice as 重打发票号明细," +
				                   "ChangeInvoice as 换票发票号明细  " +
                                   "from H_INHOSPERSONPAYREPORTBYDAY WHERE CHARGEID=@CHARGEID";
                QueryParameterCollection sqlParams = new QueryParameterCollection(1);
                sqlParams.Add("@CHARGEID", strKeyValue);
                InhosPersonPayReportBydayData EntityData = new InhosPersonPayReportBydayData();
                data.ExecuteDataset(strSql, sqlParams, (DataSet)EntityData, "H_INHOSPERSONPAYREPORTBYDAY");
                return EntityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
    }


    /// <summary>
    /// KeyValue[0] is bound as CHARGEID and KeyValue[1] as OPERATORID. A list with fewer than two
    /// entries throws ArgumentOutOfRangeException, which is rewrapped below, and any entries after
    /// the second are ignored.
    /// </summary>
    public DataSet FindByPrimaryKey(ArrayList KeyValue) {
            try
            {
                SqlStruct sqlObj = new SqlStruct();
                string strSql = "";
                // Selects the same captioned columns as the single-key overload; only the WHERE
                // clause differs, adding OPERATORID.
                strSql = "SELECT "+
                                   "CHARGEID as 交款单编号,"+
                                   "OPERATORID as 操作员," +
                                   "CHECKOUTTIME as 结帐操作时间,"+
                                   "CHECKOUTPERSON as 结帐操作员,"+
                                   "STARTTIME as 交款起始日期,"+
                                   "ENDTIME as 交款截至日期,"+
                                   "INVOICESTARTNO as 起始票号,"+
                                   "INVOICEENDNO as 终止票号,"+
                                   "INVOICENUM as 出院发票总票数,"+
                                   "BLANKOUTINVOICE as 作废发票号明细,"+
                                   "BLANKOUTINVOICENUM as 作废出院发票数,"+
                                   "BLANKBLANCEINVOICE as 废票预交款发票明细,"+
                                   "RETURNINVOICE as 退预交款发票明细,"+
                                   "RETURNINVOICENUM as 退票数,"+
                                   "REMARK as 备注,"+
                                   "INDIVIDUALPAY as 参保帐户自付合计,"+
                                   "ARREAR as 参保统筹挂帐,"+
                                   "CASHADVANCE as 现金预交款,"+
                                   "CHEQUEADVANCE as 支票预交款,"+
				                   "GATHERINGMONEY as 项目合计金额,"+
				                   "JILHOSINVOICENUM as 参保出院发票总票数,"+
				                   "SILHosinvoiceNum as 特保出院发票总票数,"+
				                   "JILPersonNum as 参保出院人数," +
				                   "cutrateMoney as 打折优惠金额," +
				                   "SILPersonNum as 特保出院人数," +
				                   "AdvanceinvoiceNum as 预交款发票数," +
				                   "NormalLeaveHosNum as 正常出院发票数," +
				                   "RePrtLeaveHosNum as 重打出院发票数, " +
				                   "LeaveChangeNum as 出院发票换票数," +
				                   "JICSum as 参保现金自付合计," +
				                   "SIARREAR as 特保统筹挂帐 ," +
				                   "JIPPAY as 参保病人总花费," +
				                   "SIPPAY as  特保病人总花费," +
				                   "AccountBalance as 结转余额," +
				                   "CCHAdvance as 清理现金预交款," +
				                   "CCQAdvance as 清理支票预交款," +
				                   "CCHAdvanceNUM as 清理现金预交款票数," +
				                   "CCQAdvanceNUM as 清理支票预交款票数," +
				                   "ArrearageInvoiceNum as 欠费出院发票数," +
				                   "ArrearagePersonNUM as 欠费出院人数," +
				                   "ArrearageMoney as 欠费金额," +
				                   "FactMoney as 实交款," +
				                   "ReturnArrearage as 出院欠款收回," +
				                   "JIHTempPay as  参保院内垫付," +
				                   "ReprtInvoice as 重打发票号明细," +
				                   "ChangeInvoice as 换票发票号明细  " +
                                   "from H_INHOSPERSONPAYREPORTBYDAY "+
                                   "WHERE CHARGEID=@CHARGEID and OPERATORID=@OPERATORID";
                QueryParameterCollection sqlParams = new QueryParameterCollection(2);
                sqlParams.Add("@CHARGEID",KeyValue[0]);
                sqlParams.Add("@OPERATORID",KeyValue[1]);
                InhosPersonPayReportBydayData EntityData = new InhosPersonPayReportBydayData();
                data.ExecuteDataset(strSql, sqlParams, (DataSet)EntityData, "H_INHOSPERSONPAYREPORTBYDAY");
                return EntityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
    }
    /// <summary>
    /// 修改人员收费类别 获取最再要分配的的序列号 交款单编号 交款单类别YYYYMMDD
    /// </summary>
    /// <param name="data"></param>
    /// <param name="OperatorId">序列号 随用户分类，用用户ID过滤</param>
    /// <param name="ReportType">交款单类型 交款单头1和预交单头2交款单头1是中按交款日期生成，预交单头2是预交单打印前生成</param>
    /// <returns></returns>
    public static int GetMaxSerialNo(IDataAccess data, string OperatorId, string ReportType,string mark)
    {
        // Stays 0 only until the select assigns it. Every exit returns the selected value or
        // throws.
        int iResult = 0;
        try
        {
            // Increments first and reads afterwards, so the value returned is the number just
            // taken. For a pair whose MAXNO is 7, the update makes it 8, and 8 is returned.
            string strSql = "UPDATE T_OPERATORMAXNO SET MAXNO=MAXNO+1 WHERE OPERATORID= @OPERATORID and REPORTTYPE=@REPORTTYPE";
            QueryParameterCollection sqlParams = new QueryParameterCollection(2);
            sqlParams.Add("@OPERATORID", OperatorId);
            sqlParams.Add("@REPORTTYPE", ReportType);
            int iRows = data.ExecuteNonQuery(strSql, sqlParams);
            // No row was updated, so this operator and report type have no counter yet. A new one
            // is created at 1, written as the literal 0001, and the select below returns 1 as the
            // first number.
            if (iRows == 0)
            {
                strSql = "INSERT INTO T_OPERATORMAXNO(OPERATORID,MAXNO,REPORTTYPE,MARK)VALUES(@OPERATORID,0001,@REPORTTYPE,@MARK)";
                QueryParameterCollection insertParams = new QueryParameterCollection(3);
                insertParams.Add("@OPERATORID", OperatorId);
                insertParams.Add("@REPORTTYPE", ReportType);
                // A null mark is sent as DBNull, so the column is stored as NULL rather than the
                // insert failing on a null parameter value.
                insertParams.Add("@MARK", (object)mark ?? DBNull.Value);
                data.ExecuteNonQuery(strSql, insertParams);
            }
            strSql = "SELECT MAXNO FROM T_OPERATORMAXNO WHERE OPERATORID=@OPERATORID and REPORTTYPE=@REPORTTYPE";
            // sqlParams from the update is reused, because the select needs the same two
            // parameters. Convert.ToInt32 turns the numeric column value into an int.
            iResult = Convert.ToInt32(data.ExecuteScalar(strSql, sqlParams));
            return iResult;
        }
        catch (Exception ex)
        {
            // Unlike the other methods, this one puts a fixed prefix before the original message.
            // The original exception is still kept as the inner exception.
            throw new LogonException("获取最大序列号失败！原因：\r\n" + ex.Message, ex);
        }
    }
    #endregion





        /// <summary>
        /// 由收费员ID 和 交款单编号 删除当前的交款信息 
        /// </summary>
        /// <param name="operatorID"></param>
        /// <param name="chargeID"></param>
        public void  DeleteEntity(string operatorID, string chargeID)
        {
            try
            {
                 string strSql = "";
                 // This delete requires both the operator and the settlement number to match,
                 // as deleteEntity does. The statement uses the ':'
                 // prefix for its parameters.
                 strSql = "DELETE FROM H_INHOSPERSONPAYREPORTBYDAY WHERE OPERATORID=:OPERATORID AND CHARGEID=:CHARGEID";
                 QueryParameterCollection sqlParams = new QueryParameterCollection(2);
                 sqlParams.Add(":OPERATORID",operatorID);
                 sqlParams.Add(":CHARGEID",chargeID);
                 // Runs once. Zero matching records is not an error, because the count from
                 // ExecuteNonQuery is discarded.
                 data.ExecuteNonQuery(strSql,sqlParams);
            }
            catch (Exception ex)
            {
                // Same rewrap as elsewhere, so callers see a LogonException whose inner exception
                // holds the database error.
                throw new LogonException(ex.Message, ex);
            }
        }
	}
}
