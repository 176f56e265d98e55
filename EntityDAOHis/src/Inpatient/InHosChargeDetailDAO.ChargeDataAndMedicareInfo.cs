/*
 * Reads inpatient charge detail rows and the item, office, operator, patient and medicare cost
 * data joined to them. Each method builds a fixed SQL string with named parameters and runs it
 * through the class's `data` object. The result is loaded into a DataSet under the table name
 * H_INHOSCHARGE_DETAIL, except FindBalanceState, which returns the sign of a summed amount. The
 * methods share no state besides `data` and can be called in any order. Most of them rethrow any
 * failure as a LogonException that keeps the original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Inpatient;

namespace EntityDAO.His.Inpatient
{
    public partial class InHosChargeDetailDAO : IEntityDAO
    {
		/// <summary>
		/// 汇总病人的住院就诊编号、费用明细编号、项目编号、单价、数量、金额、开方科室编号
		/// 执行科室编号、发生科室编号、开单医生编号、操作员、操作日期、发生方式、现金支付、记帐支付、 优惠支付、个人
		/// 账户支付、自费支付、退费状态，以上条件从病人主记录费用明细表检索,若没录操作员检索出该住院近当前时间的所
		/// 有费用
		/// </summary>
		/// <returns></returns>
		public DataSet GetInHosChargeByInHosIDBarringYJ (string InHosID, string strOperator, string  OperatorOffice)
		{	
			// Any exception from building or running the query is caught below and rethrown as a
			// LogonException, so callers see one exception type with the original as its inner
			// exception.
			try
			{
					DataSet ds = new DataSet ();
					string strSql;
					// The branch is chosen by which filter is null. Both null returns every charge
					// of the stay. A null operator with an office given filters by billing office.
					// A non-null operator filters by operator, and the office is then ignored even
					// when set.
					if (OperatorOffice == null && strOperator == null)
					{ 
							strSql = "";
							// The query keeps only rows with CANCELMARK 0. It drops account types
							// containing '滚动' and executing offices of type '医技' or '检验'. The
							// inner joins drop rows whose item, executing office or operator has
							// no match. MIDACCOUNTMARK is a constant 0 column.
							strSql = "SELECT 0 AS MIDACCOUNTMARK,T_OFFICE.OFFICE AS EXECOFFICE,H_INHOSCHARGE_DETAIL.INHOSID,H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_INHOSCHARGE_DETAIL.DIAGNOSEID,H_INHOSCHARGE_DETAIL.DETAILACCOUNTID,H_INHOSCHARGE_DETAIL.BILLID,H_INHOSCHARGE_DETAIL.ITEMID,H_INHOSCHARGE_DETAIL.UNITPRICE,H_INHOSCHARGE_DETAIL.AMOUNT,H_INHOSCHARGE_DETAIL.MONEY,H_INHOSCHARGE_DETAIL.BILLOFOFFICEID,H_INHOSCHARGE_DETAIL.EXECOFFICEID,H_INHOSCHARGE_DETAIL.OCCUROFFICEID,H_INHOSCHARGE_DETAIL.BILLOFDOCTORID,H_INHOSCHARGE_DETAIL.OPERATEDATE,H_INHOSCHARGE_DETAIL.OPERATORID,H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_INHOSCHARGE_DETAIL.CASHDEFRAY,H_INHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_INHOSCHARGE_DETAIL.DISCOUNTPAY,H_INHOSCHARGE_DETAIL.SELFMONEYPAY,H_INHOSCHARGE_DETAIL.CANCELMARK,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,OPERATORNAME from H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR WHERE INHOSID=:INHOSID  AND CANCELMARK=0 And H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICETYPE <> '医技' and T_OFFICE.officetype <> '检验' AND H_INHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID";
							QueryParameterCollection param = new QueryParameterCollection(1);
							param.Add(":INHOSID",InHosID);
							data.ExecuteDataset(strSql,param,ds,"H_INHOSCHARGE_DETAIL");
					}
					else if (strOperator == null)
					{
							strSql = "";
							// Same as the unfiltered query, plus two conditions: the billing
							// office must equal the given office, and OCCUROFFICEID must be null
							// or an empty string.
							strSql = "SELECT 0 AS MIDACCOUNTMARK,T_OFFICE.OFFICE AS EXECOFFICE,H_INHOSCHARGE_DETAIL.INHOSID,H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_INHOSCHARGE_DETAIL.DIAGNOSEID,H_INHOSCHARGE_DETAIL.DETAILACCOUNTID,H_INHOSCHARGE_DETAIL.BILLID,H_INHOSCHARGE_DETAIL.ITEMID,H_INHOSCHARGE_DETAIL.UNITPRICE,H_INHOSCHARGE_DETAIL.AMOUNT,H_INHOSCHARGE_DETAIL.MONEY,H_INHOSCHARGE_DETAIL.BILLOFOFFICEID,H_INHOSCHARGE_DETAIL.EXECOFFICEID,H_INHOSCHARGE_DETAIL.OCCUROFFICEID,H_INHOSCHARGE_DETAIL.BILLOFDOCTORID,H_INHOSCHARGE_DETAIL.OPERATEDATE,H_INHOSCHARGE_DETAIL.OPERATORID,H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_INHOSCHARGE_DETAIL.CASHDEFRAY,H_INHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_INHOSCHARGE_DETAIL.DISCOUNTPAY,H_INHOSCHARGE_DETAIL.SELFMONEYPAY,H_INHOSCHARGE_DETAIL.CANCELMARK,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,OPERATORNAME from H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR WHERE INHOSID=:INHOSID  AND CANCELMARK=0 And H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND H_INHOSCHARGE_DETAIL.BILLOFOFFICEID=:OPERATOROFFICE AND (OCCUROFFICEID IS NULL OR OCCUROFFICEID = '') AND ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICETYPE <> '医技' and T_OFFICE.officetype <> '检验' AND H_INHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID";
							QueryParameterCollection param = new QueryParameterCollection(2);
							param.Add(":INHOSID",InHosID);
							param.Add(":OPERATOROFFICE",OperatorOffice);
							data.ExecuteDataset(strSql,param,ds,"H_INHOSCHARGE_DETAIL");
					}
					else
					{
							strSql = "";
							// Same conditions as the office branch, except the match is on the
							// operator id instead of the billing office.
							strSql = "SELECT 0 AS MIDACCOUNTMARK,T_OFFICE.OFFICE AS EXECOFFICE,H_INHOSCHARGE_DETAIL.INHOSID,H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK,H_INHOSCHARGE_DETAIL.DIAGNOSEID,H_INHOSCHARGE_DETAIL.DETAILACCOUNTID,H_INHOSCHARGE_DETAIL.BILLID,H_INHOSCHARGE_DETAIL.ITEMID,H_INHOSCHARGE_DETAIL.UNITPRICE,H_INHOSCHARGE_DETAIL.AMOUNT,H_INHOSCHARGE_DETAIL.MONEY,H_INHOSCHARGE_DETAIL.BILLOFOFFICEID,H_INHOSCHARGE_DETAIL.EXECOFFICEID,H_INHOSCHARGE_DETAIL.OCCUROFFICEID,H_INHOSCHARGE_DETAIL.BILLOFDOCTORID,H_INHOSCHARGE_DETAIL.OPERATEDATE,H_INHOSCHARGE_DETAIL.OPERATORID,H_INHOSCHARGE_DETAIL.ACCOUNTSTYPE,H_INHOSCHARGE_DETAIL.CASHDEFRAY,H_INHOSCHARGE_DETAIL.ACCOUNTDEFRAY,H_INHOSCHARGE_DETAIL.DISCOUNTPAY,H_INHOSCHARGE_DETAIL.SELFMONEYPAY,H_INHOSCHARGE_DETAIL.CANCELMARK,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT,OPERATORNAME from H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_OFFICE,T_OPERATOR WHERE INHOSID=:INHOSID  AND CANCELMARK=0 And H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID AND H_INHOSCHARGE_DETAIL.OPERATORID=:OPERATOR AND (OCCUROFFICEID IS NULL OR OCCUROFFICEID = '') AND ACCOUNTSTYPE NOT LIKE '%滚动%' AND H_INHOSCHARGE_DETAIL.EXECOFFICEID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICETYPE <> '医技' and T_OFFICE.officetype <> '检验' AND H_INHOSCHARGE_DETAIL.OPERATORID = T_OPERATOR.OPERATORID";
							QueryParameterCollection param = new QueryParameterCollection(2);
							param.Add(":INHOSID",InHosID);
							param.Add(":OPERATOR",strOperator);
							data.ExecuteDataset(strSql,param,ds,"H_INHOSCHARGE_DETAIL");
					}
					// Returns the DataSet even when no rows matched, leaving an empty table.
					return ds;
			}
			catch (Exception ex) 
			{
					throw new LogonException(ex.Message,ex);					
			}		
		}
		/// <summary>
		/// 汇总病人的住院就诊编号、费用明细编号、项目编号、单价、数量、金额、开方科室编号
		/// 执行科室编号、发生科室编号、开单医生编号、操作员、操作日期、发生方式、现金支付、记帐支付、 优惠支付、个人
		/// 账户支付、自费支付、退费状态，以上条件从病人主记录费用明细表检索,若没录操作员检索出该住院近当前时间的所
		/// 有费用
		/// </summary>
		/// <returns></returns>
		public DataSet FindInHosChargeDataByInHosID (string InHosID,int CurrentInHosMark)
		{	
			try
			{
				// Fills the typed InHosChargeDetailData rather than a plain DataSet, so the rows
				// load into that schema's H_INHOSCHARGE_DETAIL table.
				InHosChargeDetailData ds=new InHosChargeDetailData();
				string strSql="";
				// Keeps uncancelled rows for one stay, selected by CURRENTINHOSMARK, whose item
				// exists in D_SUMMARY_INFO, sorted by item id. ORDERID is a constant '1'.
				// INHOSINVOICEID is not qualified by a table name.
				strSql="SELECT H_INHOSCHARGE_DETAIL.*,'1' as ORDERID,INHOSINVOICEID FROM H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK AND CANCELMARK=0 AND H_INHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID ORDER BY H_INHOSCHARGE_DETAIL.ITEMID";
				QueryParameterCollection param = new QueryParameterCollection(2);
				param.Add(":INHOSID",InHosID);
				param.Add(":CURRENTINHOSMARK",CurrentInHosMark);
				data.ExecuteDataset(strSql,param,ds,"H_INHOSCHARGE_DETAIL");
				return ds;
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message,ex);					
			}		
		}
        /// <summary>
        /// 医保汇总病人的住院就诊编号、费用明细编号、项目编号、单价、数量、金额、开方科室编号
        /// 执行科室编号、发生科室编号、开单医生编号、操作员、操作日期、发生方式、现金支付、记帐支付、 优惠支付、个人
        /// 账户支付、自费支付、退费状态，以上条件从病人主记录费用明细表检索,若没录操作员检索出该住院近当前时间的所
        /// 有费用
        /// </summary>
        /// <returns></returns>
        public DataSet FindInHosChargeData(string InHosID, int currentInHosMark)
        {
            try
            {
                InHosChargeDetailData ds = new InHosChargeDetailData();
                string strSql = string.Empty;
                // Same filter as FindInHosChargeDataByInHosID, but it also returns every
                // D_SUMMARY_INFO column and sorts by DETAILACCOUNTID.
                strSql = "SELECT H_INHOSCHARGE_DETAIL.*,D_SUMMARY_INFO.*,'1' as ORDERID FROM H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO WHERE INHOSID=:INHOSID  AND CURRENTINHOSMARK =:CURRENTINHOSMARK AND CANCELMARK=0 AND H_INHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID ORDER BY H_INHOSCHARGE_DETAIL.DETAILACCOUNTID";
                QueryParameterCollection param = new QueryParameterCollection(2);
                param.Add(":INHOSID", InHosID);
                param.Add(":CURRENTINHOSMARK", currentInHosMark);
                data.ExecuteDataset(strSql, param, ds, "H_INHOSCHARGE_DETAIL");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 取得病人记录信息
        /// </summary>
        /// <returns>病人记录信息</returns>
        public DataSet FindChargeInfo(string inHosId, string detailId, int currentInHosMark, int cancelMark)
        {
            try
            {
                string strSql = string.Empty;
                InHosChargeDetailData ds = new InHosChargeDetailData();
                QueryParameterCollection param = new QueryParameterCollection(4);
                // There is no item join, and the cancel flag is a parameter. Callers can therefore
                // fetch cancelled rows of a detail id by passing a non-zero cancelMark.
                strSql = "SELECT H_INHOSCHARGE_DETAIL.*,'1' as ORDERID FROM H_INHOSCHARGE_DETAIL WHERE INHOSID=:INHOSID AND DETAILACCOUNTID = :DETAILACCOUNTID AND CURRENTINHOSMARK =:CURRENTINHOSMARK AND CANCELMARK=:CANCELMARK ";
                param.Add(":INHOSID", inHosId);
                param.Add(":DETAILACCOUNTID", detailId);
                param.Add(":CURRENTINHOSMARK", currentInHosMark);
                param.Add(":CANCELMARK", cancelMark);
                data.ExecuteDataset(strSql, param, ds, "H_INHOSCHARGE_DETAIL");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
		/// <summary>
		/// 计算结算状态
		/// </summary>
		/// <param name="inHosID">住院编号</param>
		/// <param name="currentInHosMark">住院次数标记</param>
		/// <param name="detailAccountID">费用明细编号</param>
		/// <returns>数值</returns>
		public int FindBalanceState(string inHosID, int currentInHosMark, string detailAccountID)
		{
			// This method has no try/catch, so database errors reach the caller as thrown by
			// `data`, not as LogonException.
			string strSql;			

			QueryParameterCollection param = null;
			// The sum covers every row with this detail id in the stay, whatever its CANCELMARK. A
			// charge and its reversal therefore net out.
			strSql = "SELECT SUM(MONEY) FROM H_INHOSCHARGE_DETAIL WHERE INHOSID = :INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND  DETAILACCOUNTID = :DETAILACCOUNTID";
			param = new QueryParameterCollection(3);
			param.Add(":INHOSID", inHosID);
			param.Add(":DETAILACCOUNTID", detailAccountID);
			param.Add(":CURRENTINHOSMARK", currentInHosMark);
			object obj = data.ExecuteScalar(strSql, param);
			// SUM over no rows yields NULL, which comes back as DBNull. That case returns -1, the
			// same value a negative sum gives.
			if (obj == DBNull.Value)
			{
				return -1;
			}
			// Math.Sign maps the total to -1, 0 or 1. For example, rows of 50 and -50 give 0, rows
			// of 30 give 1, and a single row of -20 gives -1.
			return Math.Sign(Convert.ToDecimal(obj));
		}
        /// <summary>
        /// 取得病人记录信息(医保)
        /// </summary>
        /// <returns>病人记录信息</returns>
        public DataSet getMedicareChargeInfo(string inHosID,int currentInHosMark)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection(2);
                // Patient info is joined on DIAGNOSEID and the item on ITEMID. The left join keeps
                // charges whose MEDICARETYPE has no T_CHECK_TYPE row, with CHECKTYPE null. Rows
                // with ACCOUNTSTYPE '划价' and cancelled rows are excluded. SELFMONEY and
                // MEDICAREMONEY are MONEY*0, zero-valued numeric columns.
                strSql = "SELECT A.INHOSID,A.CURRENTINHOSMARK,A.DIAGNOSEID,A.DETAILACCOUNTID,A.BILLID,A.ITEMID,A.MEDICARETYPE,D.CHECKTYPE,B.SUMMARY,A.CHECKID, A.UNITPRICE,A.AMOUNT,A.MONEY,A.BILLOFOFFICEID,A.EXECOFFICEID,A.OCCUROFFICEID,A.BILLOFDOCTORID,A.OPERATEDATE,A.OPERATORID, A.ACCOUNTSTYPE,A.CASHDEFRAY,A.ACCOUNTDEFRAY,A.DISCOUNTPAY,A.SELFMONEYPAY,A.CANCELMARK,B.CHARGEITEM,B.UNIT,C.PATIENTNAME,A.MONEY*0 AS SELFMONEY,A.MONEY*0 AS MEDICAREMONEY,B.MEDICAREPRICEFIXING,A.OCCURDATE,A.ESCAPECHARGEMARK,A.UNITECODE,A.UNITENAME,B.CODENO,B.SPELLNO,B.CUSTOMNO,B.STROKENO FROM T_PATIENT_INFO C,D_SUMMARY_INFO B,H_INHOSCHARGE_DETAIL A LEFT JOIN T_CHECK_TYPE D ON A.MEDICARETYPE=D.CHECKID WHERE A.INHOSID=:INHOSID and A.CURRENTINHOSMARK =:CURRENTINHOSMARK and CANCELMARK=0 AND A.ITEMID=B.ITEMID AND A.DIAGNOSEID=C.DIAGNOSEID AND A.ACCOUNTSTYPE<>'划价'";
                param.Add(":INHOSID", inHosID);
                param.Add(":CURRENTINHOSMARK", currentInHosMark);
                data.ExecuteDataset(strSql, param, ds, "H_INHOSCHARGE_DETAIL");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 取得病人记录信息(医保),合并同类项
        /// </summary>
        /// <returns>病人记录信息</returns>
        public DataSet getMedicareChargeInfoMerge(string inHosID, int currentInHosMark)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection(2);
                // Grouping merges rows that agree on item, unit price, medicare type and every
                // other listed column, summing AMOUNT and MONEY. For example, two rows of one item
                // at 5.00 with amounts 2 and 3 become one row with amount 5 and money 25.00. A row
                // with a different unit price stays separate.
                strSql = "SELECT A.INHOSID,A.CURRENTINHOSMARK,A.DIAGNOSEID,A.ITEMID,A.MEDICARETYPE,D.CHECKTYPE,B.SUMMARY,A.CHECKID, A.UNITPRICE,SUM(A.AMOUNT) AS AMOUNT,SUM(A.MONEY) AS MONEY, B.CHARGEITEM,B.UNIT,C.PATIENTNAME,SUM(A.MONEY*0) AS SELFMONEY,SUM(A.MONEY*0) AS MEDICAREMONEY,B.MEDICAREPRICEFIXING,A.ESCAPECHARGEMARK,B.CODENO,B.SPELLNO,B.CUSTOMNO,B.STROKENO FROM T_PATIENT_INFO C,D_SUMMARY_INFO B,H_INHOSCHARGE_DETAIL A LEFT JOIN T_CHECK_TYPE D ON A.MEDICARETYPE=D.CHECKID WHERE A.INHOSID=:INHOSID AND A.CURRENTINHOSMARK =:CURRENTINHOSMARK AND CANCELMARK=0 AND A.ITEMID=B.ITEMID AND A.DIAGNOSEID=C.DIAGNOSEID AND A.ACCOUNTSTYPE<>'划价' GROUP BY A.INHOSID,A.CURRENTINHOSMARK,A.DIAGNOSEID,A.ITEMID,A.MEDICARETYPE,D.CHECKTYPE,B.SUMMARY,A.CHECKID,A.UNITPRICE,B.CHARGEITEM,B.UNIT,C.PATIENTNAME,B.MEDICAREPRICEFIXING,A.ESCAPECHARGEMARK,B.CODENO,B.SPELLNO,B.CUSTOMNO,B.STROKENO";
                param.Add(":INHOSID", inHosID);
                param.Add(":CURRENTINHOSMARK", currentInHosMark);
                data.ExecuteDataset(strSql, param, ds, "H_INHOSCHARGE_DETAIL");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns every charge row carrying the given check id, with no stay, cancel or
        /// account-type filter.
        /// </summary>
        public DataSet getInfoByCheckID(string CHECKID)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection(1);
                // The whole table row is selected, so the columns follow whatever
                // H_INHOSCHARGE_DETAIL holds.
                strSql = "select * from H_INHOSCHARGE_DETAIL where CHECKID=:CHECKID";
                param.Add(":CHECKID", CHECKID);
                data.ExecuteDataset(strSql, param, ds, "H_INHOSCHARGE_DETAIL");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Summarises the stay's drug and non-drug charges, split into self-paid and medicare parts
        /// by the self rate stored for the given rebate id. Example: money 100 with SELFRATE 0.2
        /// gives SELFMONEY 20 and MEDICAREMONEY 80.
        /// </summary>
        public DataSet getChargeDetailByLeechdom(string inhosID,string inhosRebateID)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection(2);
                // The first branch takes drug records with LEECHDOMSTATE 0 and reads the rate from
                // T_MATERIA_COST. The second branch takes uncancelled charges other than '划价' and
                // reads the rate from T_CHECK_COST. Rows with no cost entry for the rebate id are
                // dropped by the inner joins. Neither branch filters by CURRENTINHOSMARK. The
                // outer GROUP BY sums lines that share name, spec, price and rate, and sorts by
                // name.
                strSql = " SELECT CURRENCYNAME,SPECS,UNIT,UNITPRICE,SUM(AMOUNT) AS AMOUNT,SUM(MONEY) AS MONEY,MEDICARECLASS,SUM(INMEDICAREMONEY) AS INMEDICAREMONEY, "+ 
                        " SUM(SELFMONEY) AS SELFMONEY,SUM(MEDICAREMONEY) AS MEDICAREMONEY,MEDICAREPRICEFIXING,SELFRATE,LEECHDOMCLASS,NMEDICARETYPE,TYPE "+
                        " FROM "+
                        " ( "+
                        " SELECT B.CURRENCYNAME,C.SPECS,C.UNIT,A.UNITPRICE, "+
                        " A.AMOUNT,A.MONEY,D.MEDICARECLASS,A.MONEY AS INMEDICAREMONEY, "+
                        " A.MONEY*E.SELFRATE AS SELFMONEY,A.MONEY*(1-E.SELFRATE) AS MEDICAREMONEY, "+
                        " C.TOPRETAILPRICE MEDICAREPRICEFIXING, "+
                        " E.SELFRATE,B.LEECHDOMCLASS,A.NMEDICARETYPE,'药品' AS TYPE "+
                        " FROM H_INHOSLEECHDOM_RECORD A,T_CODEX B,T_CODEX_DETAIL C,T_MEDICARE_CLASS D,T_MATERIA_COST E "+
                        " WHERE INHOSID=@INHOSID AND "+
                        " A.MEDICARETYPE=D.MEDICAREID AND D.MEDICAREID=E.MATERIAID AND A.MEDICARETYPE=E.MATERIAID AND E.REBATEID=@REBATEID AND "+
                        " (LEECHDOMSTATE=0) AND "+
                        " A.LEECHDOMNO=C.LEECHDOMDETAILNO AND B.LEECHDOMNO = C.LEECHDOMNO "+
                        " UNION ALL "+
                        " SELECT B.CHARGEITEM AS CURRENCYNAME,B.SUMMARY AS SPECS,B.UNIT,A.UNITPRICE,A.AMOUNT,A.MONEY,"+
                        "D.CHECKTYPE AS MEDICARECLASS,A.MONEY AS INMEDICAREMONEY,A.MONEY*E.SELFRATE AS SELFMONEY,A.MONEY*(1-E.SELFRATE) AS MEDICAREMONEY,"+
                        "B.MEDICAREPRICEFIXING,E.SELFRATE,'医材' LEECHDOMCLASS,'' AS NMEDICARETYPE,'非药品' AS TYPE "+
                        " FROM H_INHOSCHARGE_DETAIL A,D_SUMMARY_INFO B,T_PATIENT_INFO C,T_CHECK_TYPE D,T_CHECK_COST E "+
                        " WHERE A.INHOSID=@INHOSID AND CANCELMARK=0 "+
                        " AND A.MEDICARETYPE=D.CHECKID AND A.ITEMID=B.ITEMID AND D.CHECKID=E.CHECKID AND E.REBATEID=@REBATEID "+
                        " AND\tA.DIAGNOSEID=C.DIAGNOSEID AND A.ACCOUNTSTYPE<>'划价'"+
                        " ) T "+
                        " GROUP BY CURRENCYNAME,SPECS,UNIT,UNITPRICE,MEDICARECLASS,MEDICAREPRICEFIXING,SELFRATE,LEECHDOMCLASS,NMEDICARETYPE,TYPE "+
                        " ORDER BY CURRENCYNAME ";
                // These names use the '@' prefix because the SQL above refers to @INHOSID and
                // @REBATEID, unlike the ':' names in the other queries.
                param.Add("@INHOSID", inhosID);
                param.Add("@REBATEID", inhosRebateID);
                data.ExecuteDataset(strSql, param, ds, "H_INHOSCHARGE_DETAIL");
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

		
    }
}
