/*
 * Reads and writes H_BALANCE_DETAIL rows through an injected IDataAccess, and builds settlement
 * and discharge report queries over the related billing tables. insertEntity, updateEntity and
 * deleteEntity walk the H_BALANCE_DETAIL table of a caller's DataSet and run one parameterised
 * statement per row, where each ParamField ties a placeholder to the row column of the same name;
 * rows are keyed by BALANCEID plus INVOICEITEMID. The finders fill a typed BalanceDetailData,
 * while the report methods fill a plain DataSet. BuildBalanceDetail derives unsaved detail rows
 * from discharge charges, and QueryLeaveHosPatientDetail assembles a pivot report with one column
 * per invoice item, adding returned settlements as negated rows. Every data method except
 * BuildBalanceDetail rewraps any exception as LogonException, keeping the message and the inner
 * exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;


namespace EntityDAO.His.Inpatient
{
    /// <summary>
    /// Implements IEntityDAO for H_BALANCE_DETAIL; apart from the data access object it keeps no
    /// state between calls, so each method builds its own SQL and parameters.
    /// </summary>
    public class BalanceDetailDAO : IEntityDAO
    {
        /// <summary>
        /// Shared by every method for all database calls; only the second constructor assigns it.
        /// </summary>
        IDataAccess data;
        /// <summary>
        /// Leaves data null, and every data method dereferences it, so an instance built this way
        /// cannot run queries.
        /// </summary>
        public BalanceDetailDAO()
        {
        }

        /// <summary>
        /// The given access object is used for all reads and writes of this instance.
        /// </summary>
        public BalanceDetailDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// Inserts every row of the H_BALANCE_DETAIL table whatever its RowState; the table must
        /// exist under that exact name, or the Rows lookup fails on a null table and the error is
        /// rewrapped.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
				// One SqlStruct serves all rows, because the statement and the column mapping are
				// the same for each row and only the row values change.
				SqlStruct ss = new SqlStruct();
				ss.SqlString = "INSERT INTO H_BALANCE_DETAIL (BALANCEID,INHOSID,INVOICEITEMID,CURRENTINHOSMARK,PAYMENTMONEY,INFACTMONEY) values (:BALANCEID,:INHOSID,:INVOICEITEMID,:CURRENTINHOSMARK,:PAYMENTMONEY,:INFACTMONEY)";
				// Each pair maps a placeholder to a row column; for a row whose BALANCEID is 7 and
				// INVOICEITEMID is 3, :BALANCEID binds 7 and :INVOICEITEMID binds 3.
				ss.ParamFields = new ParamField[] {
													 new ParamField(":BALANCEID", "BALANCEID"),
							    					 new ParamField(":INHOSID", "INHOSID"),
													 new ParamField(":INVOICEITEMID", "INVOICEITEMID"),
													 new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK"),
													 new ParamField(":PAYMENTMONEY", "PAYMENTMONEY"),
													 new ParamField(":INFACTMONEY", "INFACTMONEY")};
				// Rows are sent one at a time, so a failure stops at that row, and the rows before
				// it have already been sent.
				foreach(DataRow dr in entityData.Tables["H_BALANCE_DETAIL"].Rows)
				{
				    data.ExecuteNonQuery(dr, ss);
				}
            }
                catch (Exception ex)
            {
                // Any failure, including a missing table, reaches the caller as LogonException,
                // with the original exception kept as its inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Replays the pending edits of the DataSet by row state: Added rows become INSERTs,
        /// Deleted rows DELETEs by key, and Modified rows UPDATEs by key.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct is reused, and each case reassigns both SqlString and ParamFields
                // before it executes, so no statement carries over from the previous row.
                SqlStruct ss=new SqlStruct();
                // GetChanges returns null when nothing changed, so an unchanged DataSet writes
                // nothing. Only Added, Deleted and Modified rows are handled; other states are
                // skipped.
                DataSet changes = entityData.GetChanges();
                if (changes == null) return;
                foreach(DataRow dr in changes.Tables["H_BALANCE_DETAIL"].Rows)
                {
                    switch(dr.RowState)
                    {
                        // Same statement and mapping as insertEntity.
                        case DataRowState.Added:
                            ss.SqlString = "INSERT INTO H_BALANCE_DETAIL (BALANCEID,INHOSID,INVOICEITEMID,CURRENTINHOSMARK,PAYMENTMONEY,INFACTMONEY) values (:BALANCEID,:INHOSID,:INVOICEITEMID,:CURRENTINHOSMARK,:PAYMENTMONEY,:INFACTMONEY)";
						    ss.ParamFields = new ParamField[] 
													{
													    new ParamField(":BALANCEID", "BALANCEID"),
							    					    new ParamField(":INHOSID", "INHOSID"),
													    new ParamField(":INVOICEITEMID", "INVOICEITEMID"),
													    new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK"),
													    new ParamField(":PAYMENTMONEY", "PAYMENTMONEY"),
													    new ParamField(":INFACTMONEY", "INFACTMONEY")
													};
                            data.ExecuteNonQuery(dr, ss);
                            break;
                        // Only the two key columns are needed to remove the row.
                        case DataRowState.Deleted:
                            ss.SqlString = "DELETE FROM H_BALANCE_DETAIL WHERE BALANCEID=:BALANCEID AND INVOICEITEMID=:INVOICEITEMID";
                            ss.ParamFields= new ParamField[] 
                                                                    {
                                                                        new ParamField(":BALANCEID","BALANCEID"),
									    								new ParamField(":INVOICEITEMID","INVOICEITEMID")
                                                                    };
                            // Column values of a Deleted row cannot be read through the default
                            // row version; RejectChanges returns the row to its original values so
                            // the key can be bound. It acts on the copy from GetChanges, so the
                            // caller's DataSet still holds the row as deleted.
                            dr.RejectChanges();
                            data.ExecuteNonQuery(dr, ss);
                            break;
                        case DataRowState.Modified:
                            // BALANCEID and INVOICEITEMID appear only in the WHERE clause, so this
                            // path never rewrites a key; all four other columns are always
                            // written.
                            ss.SqlString = "UPDATE H_BALANCE_DETAIL SET INHOSID=:INHOSID,CURRENTINHOSMARK=:CURRENTINHOSMARK,PAYMENTMONEY=:PAYMENTMONEY,INFACTMONEY=:INFACTMONEY WHERE BALANCEID=:BALANCEID AND INVOICEITEMID=:INVOICEITEMID";
						    // Placeholders are matched by name, and this list follows their order
						    // in the SQL text: SET columns first, key columns last.
						    ss.ParamFields = new ParamField[] 
													{
													    new ParamField(":INHOSID", "INHOSID"),
													    new ParamField(":CURRENTINHOSMARK", "CURRENTINHOSMARK"),
													    new ParamField(":PAYMENTMONEY", "PAYMENTMONEY"),
													    new ParamField(":INFACTMONEY", "INFACTMONEY"),
														new ParamField(":BALANCEID", "BALANCEID"),
													    new ParamField(":INVOICEITEMID", "INVOICEITEMID")
													};
                            data.ExecuteNonQuery(dr, ss);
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
        /// Treats every row of the table as a key to delete, whatever its RowState; only BALANCEID
        /// and INVOICEITEMID are read, and all other columns are ignored.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
			try
			{
				SqlStruct ss = new SqlStruct();
			 	ss.SqlString = "DELETE FROM H_BALANCE_DETAIL WHERE BALANCEID=:BALANCEID AND INVOICEITEMID=:INVOICEITEMID";
				ss.ParamFields=new ParamField[] 
										    {
										 	    new ParamField(":BALANCEID","BALANCEID"),
									    		new ParamField(":INVOICEITEMID","INVOICEITEMID")
										    };
			    // One DELETE per row; a row whose key matches nothing deletes nothing.
			    foreach(DataRow dr in entityData.Tables["H_BALANCE_DETAIL"].Rows)
			    {
				    data.ExecuteNonQuery(dr, ss);
			    }
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}  
        }

        /// <summary>
        /// Filters on BALANCEID alone, so the result holds every invoice-item row of one balance,
        /// or an empty H_BALANCE_DETAIL table when none match.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
			try
			{
				SqlStruct ss = new SqlStruct();
				string strSql = "";
				QueryParameterCollection qpc;
				// The typed dataset is returned, so callers get the H_BALANCE_DETAIL table shape
				// that insertEntity and updateEntity expect.
				EntityData.His.Inpatient.BalanceDetailData ds = new EntityData.His.Inpatient.BalanceDetailData();
				strSql = "SELECT H_BALANCE_DETAIL.BALANCEID,H_BALANCE_DETAIL.INHOSID,H_BALANCE_DETAIL.INVOICEITEMID,H_BALANCE_DETAIL.CURRENTINHOSMARK,H_BALANCE_DETAIL.PAYMENTMONEY,H_BALANCE_DETAIL.INFACTMONEY from H_BALANCE_DETAIL WHERE BALANCEID=:BALANCEID"; 
				qpc = new QueryParameterCollection(1);
			 	qpc.Add(":BALANCEID",strKeyValue);
				this.data.ExecuteDataset(strSql,qpc,ds,"H_BALANCE_DETAIL");
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
          
        }
        /// <summary>
        /// Looks up the full composite key: element 0 is bound as BALANCEID and element 1 as
        /// INVOICEITEMID. A list with fewer than two items raises ArgumentOutOfRangeException,
        /// which is rewrapped.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
			try
			{
				SqlStruct ss = new SqlStruct();
				string strSql = "";
				QueryParameterCollection qpc;
				EntityData.His.Inpatient.BalanceDetailData ds = new EntityData.His.Inpatient.BalanceDetailData();
				strSql = "SELECT H_BALANCE_DETAIL.BALANCEID,H_BALANCE_DETAIL.INHOSID,H_BALANCE_DETAIL.INVOICEITEMID,H_BALANCE_DETAIL.CURRENTINHOSMARK,H_BALANCE_DETAIL.PAYMENTMONEY,H_BALANCE_DETAIL.INFACTMONEY from H_BALANCE_DETAIL WHERE BALANCEID=:BALANCEID AND INVOICEITEMID=:INVOICEITEMID"; 
				qpc = new QueryParameterCollection(2);
			 	qpc.Add(":BALANCEID",KeyValue[0]);
				qpc.Add(":INVOICEITEMID",KeyValue[1]);
				this.data.ExecuteDataset(strSql,qpc,ds,"H_BALANCE_DETAIL");
				return ds;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
        }

        /// <summary>
        /// Removes every detail row that matches both InHosID and CurrentInHosMark, across all
        /// BALANCEID values, in a single statement rather than row by row.
        /// </summary>
        public void deleteBalanceDetail(string InHosID,int CurrentInHosMark)
        {
			try
			{
				string strSql = "";
			 	strSql = "DELETE FROM H_BALANCE_DETAIL WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
			    QueryParameterCollection qpc = new QueryParameterCollection(2);
				qpc.Add(":INHOSID",InHosID);
				qpc.Add(":CURRENTINHOSMARK",CurrentInHosMark);
				this.data.ExecuteNonQuery(strSql,qpc);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
        }

        /// <summary>
        /// Computes detail rows without saving them. It has no try/catch, so database errors reach
        /// the caller unwrapped rather than as LogonException.
        /// </summary>
        public DataSet BuildBalanceDetail(string InHosID, int CurrentInHosMark)
        {

            string strSql = "";
            EntityData.His.Inpatient.BalanceDetailData ds = new EntityData.His.Inpatient.BalanceDetailData();
            // Sums discharge charges per invoice item through D_SUMMARY_INFO: charges of 30 and 20
            // whose items map to invoice 5 give one row with INVOICEITEMID 5, PAYMENTMONEY 50 and
            // INFACTMONEY 50. BALANCEID is 0 in every row. Charges whose ITEMID has no
            // D_SUMMARY_INFO entry drop out of the inner join, and COALESCE turns a null sum into
            // 0.
            strSql = @"SELECT 0 as BALANCEID,H_LEAVEHOSCHARGE_DETAIL.INHOSID,H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK,T_INHOSINVOICEITEM.INVOICEID AS INVOICEITEMID,COALESCE(SUM(H_LEAVEHOSCHARGE_DETAIL.MONEY),0)AS PAYMENTMONEY,COALESCE(SUM(H_LEAVEHOSCHARGE_DETAIL.MONEY),0)AS INFACTMONEY FROM D_SUMMARY_INFO,T_INHOSINVOICEITEM,H_LEAVEHOSCHARGE_DETAIL WHERE D_SUMMARY_INFO.INHOSINVOICEID=T_INHOSINVOICEITEM.INVOICEID AND H_LEAVEHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND H_LEAVEHOSCHARGE_DETAIL.INHOSID=:INHOSID AND H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK=:CURRENTINHOSMARK GROUP BY T_INHOSINVOICEITEM.INVOICEID,INHOSID,CURRENTINHOSMARK";
            QueryParameterCollection qpc = new QueryParameterCollection(2);
            qpc.Add(":INHOSID", InHosID);
            qpc.Add(":CURRENTINHOSMARK",CurrentInHosMark);
            // Filling the table named H_BALANCE_DETAIL lets the result be passed straight to
            // insertEntity or updateEntity.
            data.ExecuteDataset(strSql, qpc, ds, "H_BALANCE_DETAIL");
            return ds;

        }
        /// <summary>
        /// 获取一个病人的所有结算费用明细
        /// </summary>
        /// <param name="InHosID">住院号</param>
        public DataSet GetBalanceChargeByInHosIDandCurrentInHosMark(string InHosID)
        {
            try
            {
                System.Data.DataSet ds = new DataSet();
                string strSql = "";
                // Joins balance records to their detail rows and to invoice items for one patient
                // id across every stay, with no OPERATETYPE filter; the two-argument overload adds
                // both restrictions.
                strSql = @"SELECT A.INHOSID,A.BALANCEID,C.INVOICEID,B.PAYMENTMONEY,C.INVOICEITEM FROM H_BALANCE_RECORD A ,H_BALANCE_DETAIL B,T_INHOSINVOICEITEM C WHERE  
		                     A.INHOSID= :INHOSID AND A.BALANCEID=B.BALANCEID AND A.INHOSID =B.INHOSID AND B.INVOICEITEMID =C.INVOICEID";

                QueryParameterCollection qpc = new QueryParameterCollection(2);
                qpc.Add(":INHOSID", InHosID);
                data.ExecuteDataset(strSql, qpc, ds, "H_BALANCE_DETAIL");
                return ds;
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// Narrows the balance detail to one stay by matching the mark against the INHOSTIMES
        /// column of the discharge and in-hospital records.
        /// </summary>
        public DataSet GetBalanceChargeByInHosIDandCurrentInHosMark(string InHosID,int CurrentInHosMark)
        {
            try
            {
                System.Data.DataSet ds = new DataSet();
                string strSql = "";
                // The two branches differ only in the record table, H_LEAVEHOS_RECORD or
                // H_INHOS_RECORD. The parameter is compared with INHOSTIMES, and the balance is
                // then linked through that record's CURRENTINHOSMARK. Rows with OPERATETYPE 4 are
                // excluded. UNION ALL keeps duplicates, so a stay present in both tables yields
                // its rows twice.
                strSql = @"SELECT A.INHOSID,A.BALANCEID,C.INVOICEID,B.PAYMENTMONEY,C.INVOICEITEM FROM H_BALANCE_RECORD  A ,H_BALANCE_DETAIL  B,T_INHOSINVOICEITEM  C,H_LEAVEHOS_RECORD  H  WHERE  
		                     H.INHOSID= :INHOSID AND H.INHOSTIMES=:CURRENTINHOSMARK AND A.BALANCEID=B.BALANCEID AND A.INHOSID =B.INHOSID AND B.INVOICEITEMID =C.INVOICEID
                             AND H.INHOSID=A.INHOSID AND A.CURRENTINHOSMARK=H.CURRENTINHOSMARK AND A.OPERATETYPE<>4
                             UNION ALL
                             SELECT A.INHOSID,A.BALANCEID,C.INVOICEID,B.PAYMENTMONEY,C.INVOICEITEM FROM H_BALANCE_RECORD  A ,H_BALANCE_DETAIL  B,T_INHOSINVOICEITEM  C,H_INHOS_RECORD  H  WHERE  
		                     H.INHOSID= :INHOSID AND H.INHOSTIMES=:CURRENTINHOSMARK AND A.BALANCEID=B.BALANCEID AND A.INHOSID =B.INHOSID AND B.INVOICEITEMID =C.INVOICEID
                             AND H.INHOSID=A.INHOSID AND A.CURRENTINHOSMARK=H.CURRENTINHOSMARK AND A.OPERATETYPE<>4";
               
                QueryParameterCollection qpc = new QueryParameterCollection(2);
                qpc.Add(":INHOSID",InHosID);
                qpc.Add(":CURRENTINHOSMARK",CurrentInHosMark);
                data.ExecuteDataset(strSql,qpc,ds,"H_BALANCE_DETAIL");
                return ds;
            }
            catch (Exception ex)
            {
                
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// Builds a discharge settlement report for the window after startTime up to and including
        /// endTime. Passing "all" for officeID or chargeKindID drops that filter.
        /// </summary>
        public DataSet QueryLeaveHosPatientDetail(DateTime startTime, DateTime endTime, string officeID, string chargeKindID)
        {
            try
            {
                DataSet ds = new DataSet();

                System.Text.StringBuilder builder = new System.Text.StringBuilder();
                System.Text.StringBuilder builder4Ret = new System.Text.StringBuilder();
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                string condition = string.Empty;
                string condition1 = string.Empty;

                // The office filter is added to all five UNION branches, as are the charge-kind
                // filter below and the window condition.
                if (officeID != "all")
                {
                    condition = "AND HLR.INHOSOFFICEID=@OFFICEID ";
                }
                if (chargeKindID != "all")
                {
                    condition1 = "AND HLR.FEETYPEID=@REBATEID ";
                }

                // 取发票项目名称
                EntityDAO.His.Common.InHosInvoiceDAO dao = new EntityDAO.His.Common.InHosInvoiceDAO(this.data);
                // The first table returned by FindAll lists the invoice items; each INVOICEITEM
                // name becomes one report column, so the column set follows that table's current
                // rows.
                DataTable dt = dao.FindAll().Tables[0];
                foreach (DataRow dr in dt.Rows)
                {
                    // Adds one pivot column per invoice item that sums HLD.MONEY only where the
                    // charge's item name matches. Quotes are doubled inside the string literal,
                    // but the alias uses the name as is.
                    builder.Append("COALESCE(SUM(CASE TII.INVOICEITEM WHEN '" + dr["INVOICEITEM"].ToString().Replace("'", "''") + "' THEN HLD.MONEY ELSE 0 END),0) AS " + dr["INVOICEITEM"].ToString() + ",");
                    // Same pivot with the sum negated, for the branches that subtract returned
                    // settlements.
                    builder4Ret.Append("COALESCE(SUM(CASE TII.INVOICEITEM WHEN '" + dr["INVOICEITEM"].ToString().Replace("'", "''") + "' THEN HLD.MONEY ELSE 0 END),0) * -1 AS " + dr["INVOICEITEM"].ToString() + ",");
                    // Builds the expression for the total column from the item aliases, each with
                    // a leading plus sign.
                    sb.Append("+" + dr["INVOICEITEM"].ToString());
                }
                // Drops the leading plus: items A, B and C give "+A+B+C", which becomes "A+B+C",
                // summed as the 合计 column. With no invoice items sb is empty, and Remove(0,1)
                // throws ArgumentOutOfRangeException, which is rewrapped.
                sb = sb.Remove(0, 1);

                // Five UNION ALL branches feed the outer select. The first has settled records by
                // discharge transaction date, excluding OPERATETYPE 4. Then come returns, each
                // negated by RETURNTIME and positive by LEAVEHOSDATE, first with discharge
                // charges, then with in-hospital charges. Return branches need RETURNDAYSMARK 2,
                // count only charges dated before the cutoff, and output 0 for the two PREPAY
                // columns. The outer query adds 合计 and sorts by office, then charge kind.
                string strSql = "SELECT T.*," + sb
                        .ToString() + " AS 合计 FROM ( " +
                                           @"SELECT SCK.CHARGEKIND AS 医保类别,TOF.OFFICE AS 科室,HBR.INVOICEID AS 票号,TPI.PATIENTNAME AS 姓名, "
                                          + builder.ToString()
                                          + @" HBR.TOTALCONSUMEMONEY AS 住院费合计,HBR.PERSONALMONEY AS 自付,HBR.DISCOUNTPAY AS 统筹,
  HBR.PREPAY4 AS 公务员补助,HBR.PREPAY6 AS 大额支付,HBR.PERSONALACCOUNTPAY AS 医保卡支付,
  HBR.CASHADVANCE+HBR.CHEQUEADVANCE AS 预收款,HBR.PATCHMONEY AS 补交,
  HBR.CASHRETURN+HBR.CHEQUERETURN AS 退款,SSC.SICKNESSNAME AS 入院诊断,
  HLR.ENTERHOSDATE AS 入院日期,HLR.LEAVEHOSDATE AS 出院日期,HLR.INHOSDAYS AS 住院天数,HLR.INHOSID,T_USERS.USERNAME AS 住院医师
  FROM H_BALANCE_RECORD HBR,H_LEAVEHOSCHARGE_DETAIL HLD,S_CHARGE_KIND SCK,D_SUMMARY_INFO,
  T_PATIENT_INFO TPI,T_OFFICE TOF,T_INHOSINVOICEITEM TII,H_LEAVEHOS_RECORD HLR LEFT JOIN T_USERS ON HLR.CHARGEDOCTORID = T_USERS.USERID
LEFT JOIN S_SICKNESSCODE SSC ON HLR.ENTERHOSDIAGNOSEID=SSC.SICKNESSID
WHERE HBR.INHOSID = HLR.INHOSID 
  AND HBR.CURRENTINHOSMARK = HLR.CURRENTINHOSMARK 
  AND HLD.INHOSID = HLR.INHOSID 
  AND HLD.CURRENTINHOSMARK = HLR.CURRENTINHOSMARK 
  AND HLD.ITEMID = D_SUMMARY_INFO.ITEMID 
  AND D_SUMMARY_INFO.INHOSINVOICEID = TII.INVOICEID 
  AND HLR.DIAGNOSEID=TPI.DIAGNOSEID
  AND HLR.FEETYPEID=SCK.CHARGEKINDID
  AND HLR.INHOSOFFICEID=TOF.OFFICEID "
                                          + condition
                                          + @" AND HBR.OPERATETYPE<>4 "
                                          + condition1
                                          + @" AND HLR.LEAVEHOSTRANSACTDATE>@STARTTIME 
  AND HLR.LEAVEHOSTRANSACTDATE<= @ENDTIME 
  GROUP BY SCK.CHARGEKIND,TOF.OFFICE,HBR.INVOICEID,TPI.PATIENTNAME,HBR.TOTALCONSUMEMONEY,
  HBR.PERSONALMONEY,HBR.DISCOUNTPAY,HBR.PREPAY4,HBR.PREPAY6,
  HBR.PERSONALACCOUNTPAY,HBR.CASHADVANCE+HBR.CHEQUEADVANCE,HBR.PATCHMONEY,
  HBR.CASHRETURN+HBR.CHEQUERETURN,SSC.SICKNESSNAME,HLR.ENTERHOSDATE,HLR.LEAVEHOSDATE,HLR.INHOSDAYS,HLR.INHOSID,T_USERS.USERNAME
  UNION ALL
  SELECT SCK.CHARGEKIND AS 医保类别,TOF.OFFICE AS 科室,HBR.INVOICEID AS 票号,TPI.PATIENTNAME AS 姓名, "
                                          + builder4Ret.ToString()
                                          + @" HBR.TOTALCONSUMEMONEY * -1 AS 住院费合计,HBR.PERSONALMONEY * -1 AS 自付,HBR.DISCOUNTPAY * -1 AS 统筹,
  0 AS 公务员补助,0 AS 大额支付,HBR.PERSONALACCOUNTPAY * -1 AS 医保卡支付,
  (HBR.CASHADVANCE+HBR.CHEQUEADVANCE) * -1 AS 预收款,HBR.PATCHMONEY * -1 AS 补交,
  (HBR.CASHRETURN+HBR.CHEQUERETURN) * -1 AS 退款,SSC.SICKNESSNAME AS 入院诊断,
  HLR.ENTERHOSDATE AS 入院日期,HLR.LEAVEHOSDATE AS 出院日期,HLR.INHOSDAYS AS 住院天数,HLR.INHOSID,T_USERS.USERNAME AS 住院医师
  FROM H_BALANCE_RETURN HBR,H_LEAVEHOSCHARGE_DETAIL HLD,S_CHARGE_KIND SCK,D_SUMMARY_INFO,
  T_PATIENT_INFO TPI,T_OFFICE TOF,T_INHOSINVOICEITEM TII,H_LEAVEHOS_RECORD HLR LEFT JOIN T_USERS ON HLR.CHARGEDOCTORID = T_USERS.USERID
  LEFT JOIN S_SICKNESSCODE SSC ON HLR.ENTERHOSDIAGNOSEID=SSC.SICKNESSID
  WHERE HBR.INHOSID = HLR.INHOSID 
  AND HBR.CURRENTINHOSMARK = HLR.CURRENTINHOSMARK 
  AND HLD.INHOSID = HLR.INHOSID 
  AND HLD.CURRENTINHOSMARK = HLR.CURRENTINHOSMARK 
  AND HLD.ITEMID = D_SUMMARY_INFO.ITEMID 
  AND D_SUMMARY_INFO.INHOSINVOICEID = TII.INVOICEID 
  AND HLR.DIAGNOSEID=TPI.DIAGNOSEID
  AND HLR.FEETYPEID=SCK.CHARGEKINDID
  AND HLR.INHOSOFFICEID=TOF.OFFICEID "
                                          + condition + condition1
                                          + @" AND HBR.RETURNTIME>@STARTTIME 
  AND HBR.RETURNTIME<= @ENDTIME 
  AND HBR.RETURNDAYSMARK=2 
  AND HLD.OPERATEDATE < HBR.RETURNTIME 
  GROUP BY SCK.CHARGEKIND,TOF.OFFICE,HBR.INVOICEID,TPI.PATIENTNAME,HBR.TOTALCONSUMEMONEY,
  HBR.PERSONALMONEY,HBR.DISCOUNTPAY,
  HBR.PERSONALACCOUNTPAY,HBR.CASHADVANCE+HBR.CHEQUEADVANCE,HBR.PATCHMONEY,
  HBR.CASHRETURN+HBR.CHEQUERETURN,SSC.SICKNESSNAME,HLR.ENTERHOSDATE,HLR.LEAVEHOSDATE,HLR.INHOSDAYS,HLR.INHOSID,T_USERS.USERNAME
  UNION ALL
  SELECT SCK.CHARGEKIND AS 医保类别,TOF.OFFICE AS 科室,HBR.INVOICEID AS 票号,TPI.PATIENTNAME AS 姓名, "
                                          + builder.ToString()
                                          + @" HBR.TOTALCONSUMEMONEY AS 住院费合计,HBR.PERSONALMONEY AS 自付,HBR.DISCOUNTPAY AS 统筹,
  0 AS 公务员补助,0 AS 大额支付,HBR.PERSONALACCOUNTPAY AS 医保卡支付,
  HBR.CASHADVANCE+HBR.CHEQUEADVANCE AS 预收款,HBR.PATCHMONEY AS 补交,
  HBR.CASHRETURN+HBR.CHEQUERETURN AS 退款,SSC.SICKNESSNAME AS 入院诊断,
  HLR.ENTERHOSDATE AS 入院日期,HLR.LEAVEHOSDATE AS 出院日期,HLR.INHOSDAYS AS 住院天数,HLR.INHOSID,T_USERS.USERNAME AS 住院医师
  FROM H_BALANCE_RETURN HBR,H_LEAVEHOSCHARGE_DETAIL HLD,S_CHARGE_KIND SCK,D_SUMMARY_INFO,
  T_PATIENT_INFO TPI,T_OFFICE TOF,T_INHOSINVOICEITEM TII,H_LEAVEHOS_RECORD HLR LEFT JOIN T_USERS ON HLR.CHARGEDOCTORID = T_USERS.USERID
  LEFT JOIN S_SICKNESSCODE SSC ON HLR.ENTERHOSDIAGNOSEID=SSC.SICKNESSID
  WHERE HBR.INHOSID = HLR.INHOSID 
  AND HBR.CURRENTINHOSMARK = HLR.CURRENTINHOSMARK 
  AND HLD.INHOSID = HLR.INHOSID 
  AND HLD.CURRENTINHOSMARK = HLR.CURRENTINHOSMARK 
  AND HLD.ITEMID = D_SUMMARY_INFO.ITEMID 
  AND D_SUMMARY_INFO.INHOSINVOICEID = TII.INVOICEID 
  AND HLR.DIAGNOSEID=TPI.DIAGNOSEID
  AND HLR.FEETYPEID=SCK.CHARGEKINDID
  AND HLR.INHOSOFFICEID=TOF.OFFICEID "
                                          + condition + condition1
                                          + @" AND HBR.LEAVEHOSDATE>@STARTTIME 
  AND HBR.LEAVEHOSDATE<= @ENDTIME 
  AND HBR.RETURNDAYSMARK=2 
  AND HLD.OPERATEDATE < HBR.LEAVEHOSDATE 
  GROUP BY SCK.CHARGEKIND,TOF.OFFICE,HBR.INVOICEID,TPI.PATIENTNAME,HBR.TOTALCONSUMEMONEY,
  HBR.PERSONALMONEY,HBR.DISCOUNTPAY,
  HBR.PERSONALACCOUNTPAY,HBR.CASHADVANCE+HBR.CHEQUEADVANCE,HBR.PATCHMONEY,
  HBR.CASHRETURN+HBR.CHEQUERETURN,SSC.SICKNESSNAME,HLR.ENTERHOSDATE,HLR.LEAVEHOSDATE,HLR.INHOSDAYS,HLR.INHOSID,T_USERS.USERNAME
  UNION ALL
  SELECT SCK.CHARGEKIND AS 医保类别,TOF.OFFICE AS 科室,HBR.INVOICEID AS 票号,TPI.PATIENTNAME AS 姓名, "
                                          + builder4Ret.ToString()
                                          + @" HBR.TOTALCONSUMEMONEY * -1 AS 住院费合计,HBR.PERSONALMONEY * -1 AS 自付,HBR.DISCOUNTPAY * -1 AS 统筹,
  0 AS 公务员补助,0 AS 大额支付,HBR.PERSONALACCOUNTPAY * -1 AS 医保卡支付,
  (HBR.CASHADVANCE+HBR.CHEQUEADVANCE) * -1 AS 预收款,HBR.PATCHMONEY * -1 AS 补交,
  (HBR.CASHRETURN+HBR.CHEQUERETURN) * -1 AS 退款,SSC.SICKNESSNAME AS 入院诊断,
  HLR.ENTERHOSDATE AS 入院日期,HBR.LEAVEHOSDATE AS 出院日期,HBR.INHOSDAYS AS 住院天数,HLR.INHOSID,T_USERS.USERNAME AS 住院医师
  FROM H_BALANCE_RETURN HBR,H_INHOSCHARGE_DETAIL HLD,S_CHARGE_KIND SCK,D_SUMMARY_INFO,
  T_PATIENT_INFO TPI,T_OFFICE TOF,T_INHOSINVOICEITEM TII,H_INHOS_RECORD HLR LEFT JOIN T_USERS ON HLR.CHARGEDOCTORID = T_USERS.USERID
  LEFT JOIN S_SICKNESSCODE SSC ON HLR.ENTERHOSDIAGNOSEID=SSC.SICKNESSID
  WHERE HBR.INHOSID = HLR.INHOSID 
  AND HBR.CURRENTINHOSMARK = HLR.CURRENTINHOSMARK 
  AND HLD.INHOSID = HLR.INHOSID 
  AND HLD.CURRENTINHOSMARK = HLR.CURRENTINHOSMARK 
  AND HLD.ITEMID = D_SUMMARY_INFO.ITEMID 
  AND D_SUMMARY_INFO.INHOSINVOICEID = TII.INVOICEID 
  AND HLR.DIAGNOSEID=TPI.DIAGNOSEID
  AND HLR.FEETYPEID=SCK.CHARGEKINDID
  AND HLR.INHOSOFFICEID=TOF.OFFICEID "
                                          + condition + condition1
                                          + @" AND HBR.RETURNTIME>@STARTTIME 
  AND HBR.RETURNTIME<= @ENDTIME 
  AND HBR.RETURNDAYSMARK=2 
  AND HLD.OPERATEDATE < HBR.RETURNTIME 
  GROUP BY SCK.CHARGEKIND,TOF.OFFICE,HBR.INVOICEID,TPI.PATIENTNAME,HBR.TOTALCONSUMEMONEY,
  HBR.PERSONALMONEY,HBR.DISCOUNTPAY,
  HBR.PERSONALACCOUNTPAY,HBR.CASHADVANCE+HBR.CHEQUEADVANCE,HBR.PATCHMONEY,
  HBR.CASHRETURN+HBR.CHEQUERETURN,SSC.SICKNESSNAME,HLR.ENTERHOSDATE,HBR.LEAVEHOSDATE,HBR.INHOSDAYS,HLR.INHOSID,T_USERS.USERNAME
  UNION ALL
  SELECT SCK.CHARGEKIND AS 医保类别,TOF.OFFICE AS 科室,HBR.INVOICEID AS 票号,TPI.PATIENTNAME AS 姓名, "
                                          + builder.ToString()
                                          + @" HBR.TOTALCONSUMEMONEY AS 住院费合计,HBR.PERSONALMONEY AS 自付,HBR.DISCOUNTPAY AS 统筹,
  0 AS 公务员补助,0 AS 大额支付,HBR.PERSONALACCOUNTPAY AS 医保卡支付,
  HBR.CASHADVANCE+HBR.CHEQUEADVANCE AS 预收款,HBR.PATCHMONEY AS 补交,
  HBR.CASHRETURN+HBR.CHEQUERETURN AS 退款,SSC.SICKNESSNAME AS 入院诊断,
  HLR.ENTERHOSDATE AS 入院日期,HBR.LEAVEHOSDATE AS 出院日期,HBR.INHOSDAYS AS 住院天数,HLR.INHOSID,T_USERS.USERNAME AS 住院医师
  FROM H_BALANCE_RETURN HBR,H_INHOSCHARGE_DETAIL HLD,S_CHARGE_KIND SCK,D_SUMMARY_INFO,
  T_PATIENT_INFO TPI,T_OFFICE TOF,T_INHOSINVOICEITEM TII,H_INHOS_RECORD HLR LEFT JOIN T_USERS ON HLR.CHARGEDOCTORID = T_USERS.USERID
  LEFT JOIN S_SICKNESSCODE SSC ON HLR.ENTERHOSDIAGNOSEID=SSC.SICKNESSID
  WHERE HBR.INHOSID = HLR.INHOSID 
  AND HBR.CURRENTINHOSMARK = HLR.CURRENTINHOSMARK 
  AND HLD.INHOSID = HLR.INHOSID 
  AND HLD.CURRENTINHOSMARK = HLR.CURRENTINHOSMARK 
  AND HLD.ITEMID = D_SUMMARY_INFO.ITEMID 
  AND D_SUMMARY_INFO.INHOSINVOICEID = TII.INVOICEID 
  AND HLR.DIAGNOSEID=TPI.DIAGNOSEID
  AND HLR.FEETYPEID=SCK.CHARGEKINDID
  AND HLR.INHOSOFFICEID=TOF.OFFICEID "
                                          + condition + condition1
                                          + @" AND HBR.LEAVEHOSDATE>@STARTTIME 
  AND HBR.LEAVEHOSDATE<= @ENDTIME 
  AND HBR.RETURNDAYSMARK=2 
  AND HLD.OPERATEDATE < HBR.LEAVEHOSDATE 
  GROUP BY SCK.CHARGEKIND,TOF.OFFICE,HBR.INVOICEID,TPI.PATIENTNAME,HBR.TOTALCONSUMEMONEY,
  HBR.PERSONALMONEY,HBR.DISCOUNTPAY,
  HBR.PERSONALACCOUNTPAY,HBR.CASHADVANCE+HBR.CHEQUEADVANCE,HBR.PATCHMONEY,
  HBR.CASHRETURN+HBR.CHEQUERETURN,SSC.SICKNESSNAME,HLR.ENTERHOSDATE,HBR.LEAVEHOSDATE,HBR.INHOSDAYS,HLR.INHOSID,T_USERS.USERNAME
 ) T 
  ORDER BY 科室,医保类别";
                // All four parameters are always bound, including @OFFICEID and @REBATEID when
                // their conditions were left out; this query uses @ placeholders, matching these
                // names.
                QueryParameterCollection qpc = new QueryParameterCollection(4);
                qpc.Add("@STARTTIME", startTime);
                qpc.Add("@ENDTIME", endTime);
                qpc.Add("@OFFICEID", officeID);
                qpc.Add("@REBATEID", chargeKindID);
                // No table name is passed, unlike the other queries in this class, and the caller
                // reads the result from the returned DataSet.
                data.ExecuteDataset(strSql, qpc, ds);

                return ds;
            }
            catch (Exception ex)
            {
                // Failures while reading invoice items, building the SQL or running the query all
                // surface here as LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
