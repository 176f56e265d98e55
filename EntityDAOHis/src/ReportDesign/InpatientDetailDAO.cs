/*
 * Builds and runs report queries that list one inpatient's charge and drug records within a time
 * window. A caller first calls Init to store the inpatient ID and the start and end times. Each
 * query method puts the names @InHosID, @StartTime and @EndTime into its SQL text at {0}, {1} and
 * {2}, then hands the text to GetDataSet, which binds those names to the stored values. The
 * queries fall into three families (charge rows whose ACCOUNTSTYPE is not '划价', drug records, and
 * charge rows whose ACCOUNTSTYPE is '划价'), each with a grouped-cancellations, an all-rows and an
 * uncancelled-only variant.
 */
using System;
using System.Data;
using Sylatro.Data;

namespace EntityDAO.His.ReportDesign
{
    /// <summary>
    /// Query inputs live in instance fields, so an instance serves one inpatient and window at a
    /// time, and calling Init again changes what every later query returns.
    /// </summary>
    public class InpatientDetailDAO : InpatientDA0, IInpatientSpendDetailDAO
    {
        private string _inHosID;
        private DateTime _startTime;
        private DateTime _endTime;

        /// <summary>
        /// Only hands the data access object to the base constructor; the query inputs stay unset
        /// until Init runs.
        /// </summary>
        public InpatientDetailDAO(IDataAccess dataAccess)
            : base(dataAccess)
        {
        }

        /// <summary>
        /// Must run before any query method. It only stores the values, and GetDataSet reads them
        /// again on each call, so a later Init takes effect on the next query without rebuilding
        /// anything.
        /// </summary>
        public void Init(string id, DateTime startTime, DateTime endTime)
        {
            _inHosID = id;
            _startTime = startTime;
            _endTime = endTime;
        }

        /// <summary>
        /// Charge rows whose ACCOUNTSTYPE is not '划价'. Rows with CANCELMARK = 0 come through one by
        /// one with their own dates. Rows with a nonzero CANCELMARK are grouped by detail account,
        /// item, price, check type, office and the other listed columns, and AMOUNT and MONEY are
        /// summed. For example, a group holding amounts 3 and -3 returns as one row with AMOUNT 0.
        /// Such a row has no single date, so both date columns take the ToSysDateString text
        /// instead.
        /// </summary>
        public DataSet ExpenseDetailShowZero()
        {
            //有退款的用具明细已包括在用具中显示，此处只显示退款过的用具明细（包括退款过的项目）
            string sql = string.Format(@" SELECT InvoiceItem,CHARGEITEM as ITEM,UNIT,UNITPRICE as BUYPRICE,AMOUNT,MONEY as SUMMONEY,ESPECIALCHECK as CHECKITEM,ACCOUNTSTYPE,OPERATEDATE,OCCURDATE,office as EXECOFFICE,UNITENAME as UNITECODE,SUMMARY,CODENO
					                       FROM
					                       ( SELECT B.INHOSID , B.DETAILACCOUNTID,InvoiceItem,  A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK,B.ACCOUNTSTYPE,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.office,UNITENAME,SUMMARY,A.CODENO
                                             FROM H_INHOSCHARGE_DETAIL B,D_SUMMARY_INFO A  ,T_INHOSINVOICEITEM,T_CHECK_TYPE,T_OFFICE
                                             WHERE 
                                             B.INHOSID={0} AND (B.OCCURDATE BETWEEN {1} AND {2}) AND 
                                             B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.Invoiceid = A.inhosinvoiceid AND B.ACCOUNTSTYPE <> '划价'
                                             AND CANCELMARK =0 and T_CHECK_TYPE.CHECKID = B.MEDICARETYPE
                                             and B.execofficeid = T_OFFICE.officeid
                                             UNION all
                                             SELECT B.INHOSID , B.DETAILACCOUNTID ,InvoiceItem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,SUM(B.AMOUNT) AS AMOUNT ,SUM(B.MONEY) AS MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK,B.ACCOUNTSTYPE,{3} as OPERATEDATE,{3} as OCCURDATE,T_OFFICE.office,UNITENAME,SUMMARY,A.CODENO
                                             FROM H_INHOSCHARGE_DETAIL B,D_SUMMARY_INFO A ,T_INHOSINVOICEITEM,T_CHECK_TYPE,T_OFFICE
                                             WHERE 
                                             B.INHOSID={0} AND (B.OCCURDATE BETWEEN {1} AND {2}) AND
                                             B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.Invoiceid = A.inhosinvoiceid AND B.ACCOUNTSTYPE <> '划价'
                                             AND CANCELMARK <> 0 and T_CHECK_TYPE.CHECKID = B.MEDICARETYPE
                                             and B.execofficeid = T_OFFICE.officeid
                                             GROUP BY B.INHOSID,B.DETAILACCOUNTID,InvoiceItem,A.CHARGEITEM,A.UNIT,B.UNITPRICE,T_CHECK_TYPE.CHECKTYPE,B.ACCOUNTSTYPE,T_OFFICE.office,UNITENAME,SUMMARY,A.CODENO
                                           ) T", "@InHosID", "@StartTime", "@EndTime",
                InpatientSpendDetailCommon.ToSysDateString(_dataAccess));
            // The first branch selects INHOSID and DETAILACCOUNTID only so that its columns line
            // up with the grouped branch for UNION ALL; the outer SELECT drops them again. The {3}
            // value is pasted into the text rather than bound, so the text must be valid SQL for
            // the database behind _dataAccess.
            return GetDataSet(sql);
        }

        /// <summary>
        /// Uses the same charge filter as ExpenseDetailShowZero, but with no CANCELMARK test and no
        /// grouping. Every stored row, cancelled or not, returns with its own dates, and nothing is
        /// netted.
        /// </summary>
        public DataSet ExpenseDetailNotShowZero()
        {
            string sql = string.Format(@" SELECT InvoiceItem ,CHARGEITEM as ITEM,UNIT,UNITPRICE as BUYPRICE,AMOUNT,MONEY as SUMMONEY,ESPECIALCHECK as CHECKITEM,ACCOUNTSTYPE,OPERATEDATE,OCCURDATE,office as EXECOFFICE,UNITENAME as UNITECODE,SUMMARY ,CODENO
					                       from
					                       ( SELECT InvoiceItem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK,B.ACCOUNTSTYPE,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.office,UNITENAME,SUMMARY,A.CODENO
					                         FROM H_INHOSCHARGE_DETAIL B,D_SUMMARY_INFO A ,T_INHOSINVOICEITEM,T_CHECK_TYPE,T_OFFICE
  					                         WHERE 
                                             B.INHOSID={0} AND (B.OCCURDATE BETWEEN {1} AND {2}) AND 
                                             B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.Invoiceid = A.inhosinvoiceid 
  					                         AND B.ACCOUNTSTYPE <> '划价' and T_CHECK_TYPE.CHECKID = B.MEDICARETYPE and B.execofficeid = T_OFFICE.officeid
  					                       ) T", "@InHosID", "@StartTime", "@EndTime");
            return GetDataSet(sql);
        }

        /// <summary>
        /// Only uncancelled rows (cancelmark = 0), grouped on every selected column including
        /// OPERATEDATE and OCCURDATE. For example, two identical entries of amount 1 posted at the
        /// same moment return as one row with AMOUNT 2, while the same entries at different times
        /// stay as two rows.
        /// </summary>
        public DataSet ExpenseDetailNotRefund()
        {
            string sql = string.Format(@"SELECT InvoiceItem,CHARGEITEM as ITEM,UNIT,UNITPRICE as BUYPRICE,AMOUNT,MONEY as SUMMONEY,ESPECIALCHECK as CHECKITEM,ACCOUNTSTYPE,OPERATEDATE,OCCURDATE,office as EXECOFFICE,UNITENAME as UNITECODE,SUMMARY,CODENO
                                    from (SELECT B.INHOSID , B.DETAILACCOUNTID ,InvoiceItem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,SUM(B.AMOUNT) AS AMOUNT ,SUM(B.MONEY) AS MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK,B.ACCOUNTSTYPE,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.office,UNITENAME,SUMMARY,A.CODENO
                                      FROM H_INHOSCHARGE_DETAIL B,D_SUMMARY_INFO A ,T_INHOSINVOICEITEM,T_CHECK_TYPE,T_OFFICE
                                      WHERE 
                                      B.INHOSID={0} AND (B.OCCURDATE BETWEEN {1} AND {2}) AND
                                      B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.Invoiceid=A.inhosinvoiceid
                                      AND B.ACCOUNTSTYPE<>'划价' and cancelmark=0 and T_CHECK_TYPE.CHECKID=B.MEDICARETYPE and B.execofficeid = T_OFFICE.officeid
                                      GROUP BY B.INHOSID , B.DETAILACCOUNTID ,InvoiceItem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,T_CHECK_TYPE.CHECKTYPE,B.ACCOUNTSTYPE,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.office,UNITENAME,SUMMARY,A.CODENO
                                     ) T ", "@InHosID", "@StartTime", "@EndTime");
            return GetDataSet(sql);
        }

        /// <summary>
        /// Drug records from H_INHOSLEECHDOM_RECORD, filtered on OPERATEDATE and joined to the drug
        /// catalog, the medicare class and the office matched through STOREROOMID. Records with
        /// LEECHDOMSTATE = 0 are listed singly. The others are grouped with AMOUNT and MONEY
        /// summed, and they get the ToSysDateString text as OPERATEDATE. The outer SELECT copies
        /// OPERATEDATE into OCCURDATE and reuses LEECHDOMCLASS as both InvoiceItem and SUMMARY, so
        /// drug rows also carry those columns.
        /// </summary>
        public DataSet LeechdomDetailShopZero()
        {
            //有退款的用具明细已包括在用具中显示，此处只显示退款过的用具明细（包括退款过的项目） 
            string sql = string.Format(@"SELECT LEECHDOMCLASS as InvoiceItem,LEECHDOMNAME as ITEM,SPECS,UNIT,UNITPRICE as BUYPRICE,AMOUNT,MONEY as SUMMONEY,MEDICARETYPE as CHECKITEM,OPERATEDATE,OPERATEDATE as OCCURDATE,office as EXECOFFICE,NMEDICARETYPE,DOSAGETYPE,SUMMARY,CODENO
                                               FROM
                                               ( SELECT A.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME As LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_MEDICARE_CLASS.MEDICARECLASS as MEDICARETYPE,B.OPERATEDATE,T_OFFICE.office,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,LEECHDOMCLASS AS SUMMARY,B.LEECHDOMNO as CODENO
                                                 FROM  H_INHOSLEECHDOM_RECORD B,T_CODEX A,T_CODEX_DETAIL,T_MEDICARE_CLASS,T_OFFICE
	                                             WHERE B.LEECHDOMNO=T_CODEX_DETAIL.LeechdomDetailNo  and A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO
	                                             AND B.INHOSID={0} AND (B.OPERATEDATE BETWEEN {1} AND {2}) 
	                                             and T_MEDICARE_CLASS.MEDICAREID = B.MEDICARETYPE
	                                             AND LEECHDOMSTATE = 0
	                                             and b.STOREROOMID = T_OFFICE.officeid
	                                             UNION all
	                                             SELECT A.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME As LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,B.UNITPRICE,SUM(B.AMOUNT) AS AMOUNT,SUM(B.MONEY) AS MONEY,T_MEDICARE_CLASS.MEDICARECLASS as MEDICARETYPE ,{3} as OPERATEDATE,T_OFFICE.office,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,LEECHDOMCLASS AS SUMMARY,B.LEECHDOMNO as CODENO
                                                 FROM  H_INHOSLEECHDOM_RECORD B,T_CODEX A,T_CODEX_DETAIL,T_MEDICARE_CLASS,T_OFFICE
	                                             WHERE B.LEECHDOMNO=T_CODEX_DETAIL.LeechdomDetailNo and A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO
	                                             AND B.INHOSID={0} AND (B.OPERATEDATE BETWEEN {1} AND {2}) 
	                                             and T_MEDICARE_CLASS.MEDICAREID = B.MEDICARETYPE
	                                             AND LEECHDOMSTATE <> 0
	                                             and b.STOREROOMID = T_OFFICE.officeid
	                                             GROUP BY  A.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,B.UNITPRICE,T_MEDICARE_CLASS.MEDICARECLASS,T_OFFICE.office,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,B.LEECHDOMNO
	                                           ) T", "@InHosID", "@StartTime", "@EndTime",
                                               InpatientSpendDetailCommon.ToSysDateString(_dataAccess));
            // The grouped branch leaves OPERATEDATE out of its GROUP BY. Records with a nonzero
            // state for the same drug, price and office on different days therefore fold into one
            // row.
            return GetDataSet(sql);
        }

        /// <summary>
        /// Every drug record in the window, whatever its LEECHDOMSTATE, comes back as one row with
        /// its own OPERATEDATE, and nothing is summed.
        /// </summary>
        public DataSet LeechdomDetailNotShopZero()
        {
            string sql = string.Format(@"SELECT LEECHDOMCLASS as InvoiceItem,LEECHDOMNAME as ITEM,SPECS,UNIT,UNITPRICE as BUYPRICE,AMOUNT,MONEY as SUMMONEY,MEDICARETYPE as CHECKITEM,OPERATEDATE,OPERATEDATE as OCCURDATE,office as EXECOFFICE,NMEDICARETYPE,DOSAGETYPE,SUMMARY ,CODENO
	                                           from
	                                           ( SELECT A.LEECHDOMCLASS, T_CODEX_DETAIL.TRADENAME As LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_MEDICARE_CLASS.MEDICARECLASS as MEDICARETYPE,B.OPERATEDATE,T_OFFICE.office,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,LEECHDOMCLASS AS SUMMARY,B.LEECHDOMNO as CODENO
                                                 FROM  H_INHOSLEECHDOM_RECORD B,T_CODEX A,T_CODEX_DETAIL,T_MEDICARE_CLASS,T_OFFICE
	                                             WHERE B.LEECHDOMNO=T_CODEX_DETAIL.LeechdomDetailNo and A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO
	                                             AND B.INHOSID={0} AND (B.OPERATEDATE BETWEEN {1} AND {2}) 
	                                             and T_MEDICARE_CLASS.MEDICAREID = B.MEDICARETYPE
	                                             and b.STOREROOMID = T_OFFICE.officeid
	                                           ) T", "@InHosID", "@StartTime", "@EndTime");
            return GetDataSet(sql);
        }

        /// <summary>
        /// Only records with leechdomstate = 0, grouped on every selected column including
        /// OPERATEDATE. Records are summed into one row only when they match in all of these, time
        /// included.
        /// </summary>
        public DataSet LeechdomDetailNotRefund()
        {
            string sql = string.Format(@" SELECT LEECHDOMCLASS as InvoiceItem,LEECHDOMNAME as ITEM,SPECS,UNIT,UNITPRICE as BUYPRICE,AMOUNT,MONEY as SUMMONEY,MEDICARETYPE as CHECKITEM,OPERATEDATE,OPERATEDATE as OCCURDATE,office as EXECOFFICE,NMEDICARETYPE,DOSAGETYPE,SUMMARY,CODENO
                                        FROM
                                        ( SELECT A.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME As LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,B.UNITPRICE,SUM(B.AMOUNT) AS AMOUNT,SUM(B.MONEY) AS MONEY,T_MEDICARE_CLASS.MEDICARECLASS as MEDICARETYPE,B.OPERATEDATE,T_OFFICE.office,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,LEECHDOMCLASS AS SUMMARY,B.LEECHDOMNO as CODENO
                                          FROM  H_INHOSLEECHDOM_RECORD B,T_CODEX A,T_CODEX_DETAIL,T_MEDICARE_CLASS,T_OFFICE
	                                      WHERE B.LEECHDOMNO=T_CODEX_DETAIL.LeechdomDetailNo  and A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO
	                                      AND B.INHOSID={0} AND (B.OPERATEDATE BETWEEN {1} AND {2}) 
	                                      and leechdomstate = 0 and T_MEDICARE_CLASS.MEDICAREID = B.MEDICARETYPE
	                                      and b.STOREROOMID = T_OFFICE.officeid
	                                      GROUP BY  A.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,B.UNITPRICE,T_MEDICARE_CLASS.MEDICARECLASS,B.OPERATEDATE,T_OFFICE.office,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,B.LEECHDOMNO
	                                    ) T", "@InHosID", "@StartTime", "@EndTime");
            return GetDataSet(sql);
        }

        /// <summary>
        /// Charge rows whose ACCOUNTSTYPE equals '划价', the opposite of the filter in the Expense
        /// queries, handled like ExpenseDetailShowZero. Rows with CANCELMARK = 0 come through
        /// singly, and the rest are grouped and summed with the ToSysDateString text as both dates.
        /// There is no T_CHECK_TYPE join here, so rows are not dropped for an unmatched
        /// MEDICARETYPE and the result has no CHECKITEM column.
        /// </summary>
        public DataSet LeechdomNotDetailShopZero()
        {
            string sql = string.Format(@" SELECT InvoiceItem,CHARGEITEM as ITEM,UNIT,UNITPRICE as BUYPRICE,AMOUNT,MONEY as SUMMONEY,ACCOUNTSTYPE,OPERATEDATE,OCCURDATE,office as EXECOFFICE,UNITENAME as UNITECODE,SUMMARY,CODENO
					                       FROM
					                       ( SELECT B.INHOSID,B.DETAILACCOUNTID,InvoiceItem,  A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,B.ACCOUNTSTYPE,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.office,UNITENAME,SUMMARY,A.CODENO
                                             FROM H_INHOSCHARGE_DETAIL B,D_SUMMARY_INFO A  ,T_INHOSINVOICEITEM,T_OFFICE
                                             WHERE 
                                             B.INHOSID={0} AND (B.OCCURDATE BETWEEN {1} AND {2}) AND 
                                             B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.Invoiceid = A.inhosinvoiceid AND B.ACCOUNTSTYPE = '划价'
                                             AND CANCELMARK =0
                                             and B.execofficeid = T_OFFICE.officeid
                                             UNION all
                                             SELECT B.INHOSID , B.DETAILACCOUNTID ,InvoiceItem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,SUM(B.AMOUNT) AS AMOUNT ,SUM(B.MONEY) AS MONEY,B.ACCOUNTSTYPE,{3} as OPERATEDATE,{3} as OCCURDATE,T_OFFICE.office,UNITENAME,SUMMARY,A.CODENO
                                             FROM H_INHOSCHARGE_DETAIL B,D_SUMMARY_INFO A ,T_INHOSINVOICEITEM,T_OFFICE
                                             WHERE 
                                             B.INHOSID={0} AND (B.OCCURDATE BETWEEN {1} AND {2}) AND 
                                             B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.Invoiceid = A.inhosinvoiceid AND B.ACCOUNTSTYPE = '划价'
                                             AND CANCELMARK <> 0
                                             and B.execofficeid = T_OFFICE.officeid
                                             GROUP BY B.INHOSID , B.DETAILACCOUNTID ,InvoiceItem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.ACCOUNTSTYPE,T_OFFICE.office,UNITENAME,SUMMARY,A.CODENO
                                           ) T", "@InHosID", "@StartTime", "@EndTime",
                                           InpatientSpendDetailCommon.ToSysDateString(_dataAccess));
            return GetDataSet(sql);
        }

        /// <summary>
        /// Every '划价' charge row in the window, cancelled or not, returns as stored with its own
        /// dates and without grouping.
        /// </summary>
        public DataSet LeechdomNotDetailNotShopZero()
        {
            string sql = string.Format(@" SELECT InvoiceItem ,CHARGEITEM as ITEM,UNIT,UNITPRICE as BUYPRICE,AMOUNT,MONEY as SUMMONEY,ACCOUNTSTYPE,OPERATEDATE,OCCURDATE,office as EXECOFFICE,UNITENAME,SUMMARY ,CODENO
	                                       from
	                                       ( SELECT InvoiceItem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,B.ACCOUNTSTYPE,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.office,UNITENAME,SUMMARY,A.CODENO
	                                         FROM H_INHOSCHARGE_DETAIL B,D_SUMMARY_INFO A ,T_INHOSINVOICEITEM,T_OFFICE
  	                                         WHERE 
  	                                         B.INHOSID={0} AND (B.OCCURDATE BETWEEN {1} AND {2}) AND 
  	                                         B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.Invoiceid = A.inhosinvoiceid AND B.ACCOUNTSTYPE = '划价'
  	                                         and B.execofficeid = T_OFFICE.officeid
  	                                         ) T", "@InHosID", "@StartTime", "@EndTime");
            return GetDataSet(sql);
        }

        /// <summary>
        /// Only uncancelled '划价' charge rows, grouped on every selected column including both
        /// dates. Entries are summed only when they match in all of them, time included.
        /// </summary>
        public DataSet LeechdomNotDetailNotRefund()
        {
            string sql = string.Format(@" SELECT InvoiceItem,CHARGEITEM as ITEM,UNIT,UNITPRICE as BUYPRICE,AMOUNT,MONEY as SUMMONEY,ACCOUNTSTYPE,OPERATEDATE,OCCURDATE,office as EXECOFFICE,UNITENAME as UNITECODE,SUMMARY,CODENO
	                                    FROM
	                                    ( SELECT B.INHOSID , B.DETAILACCOUNTID ,InvoiceItem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,SUM(B.AMOUNT) AS AMOUNT ,SUM(B.MONEY) AS MONEY,B.ACCOUNTSTYPE,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.office,UNITENAME,SUMMARY,A.CODENO
                                          FROM H_INHOSCHARGE_DETAIL B,D_SUMMARY_INFO A ,T_INHOSINVOICEITEM,T_OFFICE
                                          WHERE 
                                          B.INHOSID={0} AND (B.OCCURDATE BETWEEN {1} AND {2}) AND
                                          B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.Invoiceid = A.inhosinvoiceid
                                          AND B.ACCOUNTSTYPE = '划价' and cancelmark = 0 and B.execofficeid = T_OFFICE.officeid 
                                          GROUP BY B.INHOSID,B.DETAILACCOUNTID ,InvoiceItem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.ACCOUNTSTYPE,B.OPERATEDATE,B.OCCURDATE,T_OFFICE.office,UNITENAME,SUMMARY,A.CODENO
                                        ) T", "@InHosID", "@StartTime", "@EndTime");
            return GetDataSet(sql);
        }

        private DataSet GetDataSet(string sql)
        {
            var parameters = new QueryParameterCollection();
            parameters.Add("@InHosID", _inHosID);
            parameters.Add("@StartTime", _startTime);
            parameters.Add("@EndTime", _endTime);


            // Returns whatever the data access layer produces. Nothing here catches errors, so a
            // failing query reaches the caller.
            return _dataAccess.ExecuteDataset(sql, parameters);
        }
    }
}
