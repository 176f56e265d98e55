/*
 * Runs inpatient spending-detail report queries for one inpatient office over a time window and
 * returns each result as a DataSet. Init stores the office id and the start and end times. Each
 * query method formats its SQL text, putting the parameter names into {0} to {2}, and hands it to
 * GetDataSet. The variants that sum rows with a nonzero CANCELMARK or LEECHDOMSTATE also put the
 * string from InpatientSpendDetailCommon.ToSysDateString into {3}. GetDataSet binds the stored
 * values under those same names and runs the text through the IDataAccess given to the
 * constructor, so Init must come before any query.
 */
using System;
using Sylatro.Data;
using System.Data;

namespace EntityDAO.His.ReportDesign
{
    /// <summary>
    /// The nine query methods share no state beyond the three fields that Init sets, so any of them
    /// can run many times after one Init. Calling Init again points every later query at the new
    /// office and window. The variants differ along three lines: charge-detail rows
    /// (H_INHOSCHARGE_DETAIL) or leechdom rows (H_INHOSLEECHDOM_RECORD); ACCOUNTSTYPE other than
    /// '划价' or equal to it; and whether flagged rows are summed, listed as they are, or dropped.
    /// </summary>
    public class InHosOfficeDetailDAO : IInpatientSpendDetailDAO
    {
        private string _inHosOffice;
        /// <summary>
        /// Inclusive lower bound of the BETWEEN filter, which charge queries apply to B.OCCURDATE
        /// and leechdom queries apply to B.OPERATEDATE; it is DateTime.MinValue until Init runs.
        /// </summary>
        private DateTime _startTime;
        private DateTime _endTime;
        /// <summary>
        /// Used for two things: running every query, and building the {3} date text through
        /// InpatientSpendDetailCommon.ToSysDateString, so both rely on the same connection setup.
        /// </summary>
        private IDataAccess _dataAccess;

        /// <summary>
        /// Only stores the data access; the office and time window are left at their defaults until
        /// Init supplies them.
        /// </summary>
        public InHosOfficeDetailDAO(IDataAccess dataAccess)
        {
            _dataAccess = dataAccess;
        }

        /// <summary>
        /// Must be called before any query method, because GetDataSet binds these three fields and
        /// nothing else. The id is stored as a string and passed to the database as given.
        /// </summary>
        public void Init(string id, DateTime startTime, DateTime endTime)
        {
            _inHosOffice = id;
            _startTime = startTime;
            _endTime = endTime;
        }

        #region IInpatientSpendDetailDAO 成员

        /// <summary>
        /// Charge rows whose ACCOUNTSTYPE is not '划价' come from a UNION ALL of two branches. The
        /// first lists each row with CANCELMARK = 0 on its own. The second sums rows with
        /// CANCELMARK &lt;&gt; 0 per patient, item, price and office, replacing their dates with
        /// {3}. For example, three flagged rows for one patient and item at the same price with
        /// AMOUNT 1, 1 and 2 come out as one row with AMOUNT 4 and the {3} value as both dates.
        /// </summary>
        public DataSet ExpenseDetailShowZero()
        {
            // Both UNION ALL branches must keep the same column count and order, so a new column
            // goes into both SELECT lists and into the second branch's GROUP BY. The outer aliases
            // (InHosDate, BedID, FeeType, Advance, TotalMoney, ITEM, BUYPRICE, SUMMONEY,
            // CHECKITEM, EXECOFFICE, UNITECODE) become the DataSet column names that callers read.
            // H.CURRENTINHOSMARK is not matched against B here, unlike the NotShowZero and
            // NotRefund variants.
            string sql = string.Format(@" SELECT ENTERHOSDATE as InHosDate,PATIENTNAME,INHOSOFFICE,OFFICEBEDID as BedID,INHOSID,CURRENTINHOSMARK,CHARGEKIND as FeeType,AdvanceMoney as Advance,TOTALCONSUMEMONEY as TotalMoney,InvoiceItem ,CHARGEITEM as ITEM,UNIT,UNITPRICE as BUYPRICE, AMOUNT, MONEY as SUMMONEY,ESPECIALCHECK as CHECKITEM,ACCOUNTSTYPE,OPERATEDATE,OCCURDATE,office as EXECOFFICE,UNITENAME as UNITECODE,SUMMARY,CODENO
	                                       FROM
                                           ( SELECT B.INHOSID,H.CURRENTINHOSMARK,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,InvoiceItem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE, AMOUNT, MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK,B.ACCOUNTSTYPE,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,B.OPERATEDATE,B.OCCURDATE,E.office,UNITENAME,SUMMARY,A.CODENO
                                             FROM H_INHOSCHARGE_DETAIL B,D_SUMMARY_INFO A,T_PATIENT_INFO T,H_INHOS_RECORD H ,T_OFFICE,S_CHARGE_KIND ,T_INHOSINVOICEITEM,T_CHECK_TYPE,T_OFFICE E
                                             WHERE 
                                             H.INHOSOFFICEID={0} AND (B.OCCURDATE BETWEEN {1} AND {2}) 
                                             AND T_OFFICE.officeid = H.INHOSOFFICEID AND T.DIAGNOSEID=H.DIAGNOSEID and S_CHARGE_KIND.CHARGEKINDID =  H.FEETYPEID  AND H.INHOSID=B.INHOSID AND B.CANCELMARK = 0
                                             AND B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.invoiceid = A.inhosinvoiceid AND B.ACCOUNTSTYPE <> '划价' and T_CHECK_TYPE.CHECKID = B.MEDICARETYPE and INHOSSTATE = 0
                                             and B.execofficeid = E.officeid
                                             UNION ALL
                                             SELECT B.INHOSID,H.CURRENTINHOSMARK,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,InvoiceItem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,SUM(AMOUNT) AS AMOUNT,SUM(MONEY) AS MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK,B.ACCOUNTSTYPE ,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,H.OFFICEBEDID ,{3} as OPERATEDATE,{3} as OCCURDATE,E.office,UNITENAME,SUMMARY,A.CODENO
                                             FROM H_INHOSCHARGE_DETAIL B,D_SUMMARY_INFO A,T_PATIENT_INFO T,H_INHOS_RECORD H ,T_OFFICE,S_CHARGE_KIND ,T_INHOSINVOICEITEM,T_CHECK_TYPE,T_OFFICE E
                                             WHERE 
                                             H.INHOSOFFICEID={0} AND  (B.OCCURDATE BETWEEN {1} AND {2}) 
                                             AND T_OFFICE.officeid = H.INHOSOFFICEID AND T.DIAGNOSEID=H.DIAGNOSEID and S_CHARGE_KIND.CHARGEKINDID =  H.FEETYPEID  AND H.INHOSID=B.INHOSID AND B.CANCELMARK <> 0
                                             AND B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.invoiceid = A.inhosinvoiceid AND B.ACCOUNTSTYPE <> '划价' and T_CHECK_TYPE.CHECKID = B.MEDICARETYPE and INHOSSTATE = 0
                                             and B.execofficeid = E.officeid
                                             group by B.INHOSID,H.CURRENTINHOSMARK,T.PATIENTNAME,T_OFFICE.office,InvoiceItem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,T_CHECK_TYPE.CHECKTYPE,B.ACCOUNTSTYPE ,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,E.office,UNITENAME,SUMMARY,A.CODENO
                                           ) T
                                           order by inhosid"
                                    , "@InHosOfficeID"
                                    , "@StartTime"
                                    , "@EndTime"
                                    , InpatientSpendDetailCommon.ToSysDateString(_dataAccess));


            // GetDataSet binds the values for {0} to {2}; the {3} text was already placed into the
            // SQL by string.Format.
            return GetDataSet(sql);
        }

        /// <summary>
        /// Lists every charge row that is not '划价' in the window one by one, whatever its
        /// CANCELMARK, with no summing. It also keeps only rows whose B.CURRENTINHOSMARK equals the
        /// record's H.CURRENTINHOSMARK.
        /// </summary>
        public DataSet ExpenseDetailNotShowZero()
        {
            // Since nothing filters on CANCELMARK, a cancelled charge and any row that offsets it
            // both appear. Any reconciling of the two falls to whoever reads the DataSet.
            string sql = string.Format(@" SELECT ENTERHOSDATE as InHosDate,PATIENTNAME,INHOSOFFICE,OFFICEBEDID as BedID,INHOSID,CURRENTINHOSMARK,CHARGEKIND as FeeType,AdvanceMoney as Advance,TOTALCONSUMEMONEY as TotalMoney,InvoiceItem ,CHARGEITEM as ITEM,UNIT,UNITPRICE as BUYPRICE, AMOUNT, money as SUMMONEY,ESPECIALCHECK as CHECKITEM,ACCOUNTSTYPE,OPERATEDATE,OCCURDATE,office as EXECOFFICE,UNITENAME as UNITECODE,SUMMARY,CODENO
	                                       FROM
                                           ( SELECT B.INHOSID,H.CURRENTINHOSMARK,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,InvoiceItem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK,B.ACCOUNTSTYPE,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,B.OPERATEDATE,B.OCCURDATE,E.office,UNITENAME,SUMMARY,A.CODENO
                                             FROM H_INHOSCHARGE_DETAIL B,D_SUMMARY_INFO A,T_PATIENT_INFO T,H_INHOS_RECORD H,T_OFFICE,S_CHARGE_KIND,T_INHOSINVOICEITEM,T_CHECK_TYPE,T_OFFICE E
                                             WHERE 
                                             H.INHOSOFFICEID={0} AND (B.OCCURDATE BETWEEN {1} AND {2})
                                             AND H.CURRENTINHOSMARK = B.CURRENTINHOSMARK and T_OFFICE.officeid = H.INHOSOFFICEID AND T.DIAGNOSEID=H.DIAGNOSEID and S_CHARGE_KIND.CHARGEKINDID =  H.FEETYPEID  AND H.INHOSID=B.INHOSID
                                             AND B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.invoiceid = A.inhosinvoiceid AND B.ACCOUNTSTYPE <> '划价' and T_CHECK_TYPE.CHECKID = B.MEDICARETYPE and INHOSSTATE = 0
                                             and B.execofficeid = E.officeid
                                           ) T	
  	                                       order by inhosid"
                                    , "@InHosOfficeID"
                                    , "@StartTime"
                                    , "@EndTime");
            return GetDataSet(sql);
        }

        /// <summary>
        /// Keeps only uncancelled (cancelmark = 0) charge rows that are not '划价' and match
        /// CURRENTINHOSMARK. It then groups by every output column and sums AMOUNT and MONEY. Rows
        /// identical in all those columns collapse into one row. For example, two rows for the same
        /// patient, item, price and dates with AMOUNT 1 and 2 become one row with AMOUNT 3.
        /// </summary>
        public DataSet ExpenseDetailNotRefund()
        {
            // DETAILACCOUNTID is selected in the inner query but is absent from the outer GROUP
            // BY. That absence is what lets separate detail rows merge, so adding it to the
            // grouping would return one row per detail record.
            string sql = string.Format(@" SELECT ENTERHOSDATE as InHosDate,PATIENTNAME,INHOSOFFICE,OFFICEBEDID as BedID,INHOSID,CURRENTINHOSMARK,CHARGEKIND as FeeType,AdvanceMoney as Advance,TOTALCONSUMEMONEY as TotalMoney, InvoiceItem ,CHARGEITEM as ITEM,UNIT,UNITPRICE as BUYPRICE,SUM(AMOUNT) AS AMOUNT,SUM(MONEY) AS SUMMONEY,ESPECIALCHECK as CHECKITEM,ACCOUNTSTYPE,OPERATEDATE,OCCURDATE,office as EXECOFFICE,UNITENAME as UNITECODE,SUMMARY ,CODENO
	                                    FROM
                                        ( SELECT B.INHOSID,H.CURRENTINHOSMARK,B.DETAILACCOUNTID,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,InvoiceItem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,AMOUNT,MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK,B.ACCOUNTSTYPE ,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,B.OPERATEDATE,B.OCCURDATE,E.office,UNITENAME,SUMMARY,A.CODENO
                                          FROM H_INHOSCHARGE_DETAIL B,D_SUMMARY_INFO A,T_PATIENT_INFO T,H_INHOS_RECORD H ,T_OFFICE,S_CHARGE_KIND ,T_INHOSINVOICEITEM,T_CHECK_TYPE,T_OFFICE E
                                          WHERE 
                                          H.INHOSOFFICEID={0} AND  (B.OCCURDATE BETWEEN {1} AND {2})
                                          AND H.CURRENTINHOSMARK = B.CURRENTINHOSMARK and T_OFFICE.officeid = H.INHOSOFFICEID AND T.DIAGNOSEID=H.DIAGNOSEID and S_CHARGE_KIND.CHARGEKINDID =  H.FEETYPEID  AND H.INHOSID=B.INHOSID
                                          AND B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.invoiceid = A.inhosinvoiceid AND B.ACCOUNTSTYPE <> '划价'   and cancelmark = 0 and T_CHECK_TYPE.CHECKID = B.MEDICARETYPE and INHOSSTATE = 0
                                          and B.execofficeid = E.officeid
                                        ) T
                                        group by ENTERHOSDATE,PATIENTNAME,INHOSOFFICE,OFFICEBEDID,INHOSID,CURRENTINHOSMARK,CHARGEKIND,AdvanceMoney,TOTALCONSUMEMONEY, InvoiceItem ,CHARGEITEM,UNIT,UNITPRICE,ESPECIALCHECK,ACCOUNTSTYPE,OPERATEDATE,OCCURDATE,office,UNITENAME,SUMMARY,CODENO
                                        order by inhosid"
                                    , "@InHosOfficeID"
                                    , "@StartTime"
                                    , "@EndTime");
            return GetDataSet(sql);
        }

        /// <summary>
        /// Leechdom version of ExpenseDetailShowZero. Rows with LEECHDOMSTATE = 0 are listed one by
        /// one, and rows with any other LEECHDOMSTATE are summed per patient, drug detail, price
        /// and storeroom, with {3} as both dates. The window is checked against B.OPERATEDATE, and
        /// OCCURDATE is just OPERATEDATE repeated. There is no ORDER BY, so row order is whatever
        /// the database returns.
        /// </summary>
        public DataSet LeechdomDetailShopZero()
        {
            // The executing office comes from B.STOREROOMID, not an execofficeid column.
            // A.LEECHDOMCLASS fills both InvoiceItem and SUMMARY, and B.LEECHDOMNO becomes CODENO.
            // SPECS, NMEDICARETYPE and DOSAGETYPE are extra columns that the charge variants lack.
            // As in the charge version, both UNION ALL branches and the GROUP BY must stay aligned
            // column for column.
            string sql = string.Format(@"SELECT ENTERHOSDATE as InHosDate,PATIENTNAME,INHOSOFFICE,OFFICEBEDID as BedID,INHOSID,CURRENTINHOSMARK,CHARGEKIND as FeeType,AdvanceMoney as Advance,TOTALCONSUMEMONEY as TotalMoney, InvoiceItem ,CHARGEITEM as ITEM,SPECS,UNIT,UNITPRICE as BUYPRICE,AMOUNT,MONEY as SUMMONEY,ESPECIALCHECK as CHECKITEM,OPERATEDATE,OCCURDATE,office as EXECOFFICE,NMEDICARETYPE,DOSAGETYPE,LEECHDOMCLASS as SUMMARY,CODENO
	                                       FROM	
	                                       ( SELECT H.ENTERHOSDATE,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,H.OFFICEBEDID,B.INHOSID,H.CURRENTINHOSMARK,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,A.LEECHDOMCLASS AS InvoiceItem,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_MEDICARE_CLASS.MEDICARECLASS AS ESPECIALCHECK,B.OPERATEDATE,B.OPERATEDATE as OCCURDATE,E.office,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,LEECHDOMCLASS,B.LEECHDOMNO as CODENO
	                                         FROM H_INHOSLEECHDOM_RECORD B,T_CODEX A,T_PATIENT_INFO T,H_INHOS_RECORD H ,T_OFFICE,S_CHARGE_KIND,T_CODEX_DETAIL,T_MEDICARE_CLASS,T_OFFICE E
	                                         WHERE 
	                                         H.INHOSOFFICEID={0} AND (B.OPERATEDATE BETWEEN  {1} AND {2})
	                                         AND T_OFFICE.officeid = H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID and S_CHARGE_KIND.CHARGEKINDID =  H.FEETYPEID  AND H.INHOSID=B.INHOSID
	                                         AND B.LEECHDOMNO=T_CODEX_DETAIL.LeechdomDetailNo and A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO and T_MEDICARE_CLASS.MEDICAREID = B.MEDICARETYPE
	                                         AND B.LEECHDOMSTATE = 0  and INHOSSTATE = 0
	                                     and b.STOREROOMID = E.officeid
	                                     UNION ALL      	
	                                     SELECT H.ENTERHOSDATE,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,H.OFFICEBEDID,B.INHOSID,H.CURRENTINHOSMARK,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,A.LEECHDOMCLASS AS InvoiceItem,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,B.UNITPRICE,SUM(B.AMOUNT) AS AMOUNT,SUM(B.MONEY) AS MONEY,T_MEDICARE_CLASS.MEDICARECLASS AS ESPECIALCHECK ,{3} as OPERATEDATE,{3} as OCCURDATE,E.office,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,LEECHDOMCLASS,B.LEECHDOMNO as CODENO
	                                     FROM H_INHOSLEECHDOM_RECORD B,T_CODEX A,T_PATIENT_INFO T,H_INHOS_RECORD H,T_OFFICE,S_CHARGE_KIND,T_CODEX_DETAIL,T_MEDICARE_CLASS,T_OFFICE E
	                                     WHERE 
	                                     H.INHOSOFFICEID={0} AND (B.OPERATEDATE BETWEEN  {1} AND {2})
	                                     AND T_OFFICE.officeid = H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID and S_CHARGE_KIND.CHARGEKINDID =  H.FEETYPEID  AND H.INHOSID=B.INHOSID
	                                     AND B.LEECHDOMNO=T_CODEX_DETAIL.LeechdomDetailNo and A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO and T_MEDICARE_CLASS.MEDICAREID = B.MEDICARETYPE
	                                     AND B.LEECHDOMSTATE <> 0 and INHOSSTATE = 0
	                                     and b.STOREROOMID = E.officeid
	                                     GROUP BY H.ENTERHOSDATE,T.PATIENTNAME,T_OFFICE.office,H.OFFICEBEDID,B.INHOSID,H.CURRENTINHOSMARK,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,A.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,B.UNITPRICE,T_MEDICARE_CLASS.MEDICARECLASS,E.office,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,LEECHDOMCLASS,B.LEECHDOMNO
	                                   ) T"
                                    , "@InHosOfficeID"
                                    , "@StartTime"
                                    , "@EndTime"
                                    , InpatientSpendDetailCommon.ToSysDateString(_dataAccess));
            return GetDataSet(sql);
        }

        /// <summary>
        /// Lists every leechdom row in the window whatever its LEECHDOMSTATE, without summing. It
        /// keeps only rows whose CURRENTINHOSMARK matches the record's, and orders by INHOSID.
        /// </summary>
        public DataSet LeechdomDetailNotShopZero()
        {
            // The inner SELECT orders its columns differently from LeechdomDetailShopZero, with
            // CURRENTINHOSMARK second. That is harmless only because the outer SELECT picks
            // columns by name and there is no UNION here.
            string sql = string.Format(@"SELECT ENTERHOSDATE as InHosDate,PATIENTNAME,INHOSOFFICE,OFFICEBEDID as BedID,INHOSID,CURRENTINHOSMARK,CHARGEKIND as FeeType,AdvanceMoney as Advance,TOTALCONSUMEMONEY as TotalMoney, InvoiceItem ,CHARGEITEM as ITEM,SPECS,UNIT,UNITPRICE as BUYPRICE,AMOUNT,MONEY as SUMMONEY,ESPECIALCHECK as CHECKITEM,OPERATEDATE,OCCURDATE,office as EXECOFFICE,NMEDICARETYPE,DOSAGETYPE,LEECHDOMCLASS as SUMMARY,CODENO
	                                   FROM
	                                   ( SELECT H.ENTERHOSDATE,H.CURRENTINHOSMARK,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,H.OFFICEBEDID,B.INHOSID,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,A.LEECHDOMCLASS AS InvoiceItem,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_MEDICARE_CLASS.MEDICARECLASS AS ESPECIALCHECK,B.OPERATEDATE,B.OPERATEDATE as OCCURDATE,E.office,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,LEECHDOMCLASS,B.LEECHDOMNO as CODENO
	                                     FROM H_INHOSLEECHDOM_RECORD B,T_CODEX A,T_PATIENT_INFO T,H_INHOS_RECORD H ,T_OFFICE,S_CHARGE_KIND,T_CODEX_DETAIL,T_MEDICARE_CLASS,T_OFFICE E
	                                         WHERE 
	                                         H.INHOSOFFICEID={0} AND (B.OPERATEDATE BETWEEN  {1} AND {2})
	                                         AND H.CURRENTINHOSMARK = B.CURRENTINHOSMARK and T_OFFICE.officeid = H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID and S_CHARGE_KIND.CHARGEKINDID =  H.FEETYPEID  AND H.INHOSID=B.INHOSID
 	                                         AND B.LEECHDOMNO=T_CODEX_DETAIL.LeechdomDetailNo  and A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO and T_MEDICARE_CLASS.MEDICAREID = B.MEDICARETYPE
 	                                         and INHOSSTATE = 0
 	                                         and b.STOREROOMID = E.officeid
 	                                       ) T 
 	                                       ORDER BY INHOSID", "@InHosOfficeID"
                                    , "@StartTime"
                                    , "@EndTime");
            return GetDataSet(sql);
        }

        /// <summary>
        /// Keeps leechdom rows with LEECHDOMSTATE = 0 that match CURRENTINHOSMARK, then groups by
        /// every output column and sums AMOUNT and MONEY. Rows that agree on patient, drug, price,
        /// dates and storeroom merge into one. Like the other leechdom summing query, it has no
        /// ORDER BY.
        /// </summary>
        public DataSet LeechdomDetailNotRefund()
        {
            // Because OCCURDATE is a copy of OPERATEDATE, rows merge only when their OPERATEDATE
            // values are identical. Grouping by both therefore adds no extra split.
            string sql = string.Format(@"SELECT ENTERHOSDATE as InHosDate,PATIENTNAME,INHOSOFFICE,OFFICEBEDID as BedID,INHOSID,CURRENTINHOSMARK,CHARGEKIND as FeeType,AdvanceMoney as Advance,TOTALCONSUMEMONEY as TotalMoney, InvoiceItem ,CHARGEITEM as ITEM,SPECS,UNIT,UNITPRICE as BUYPRICE,SUM(AMOUNT) AS AMOUNT,SUM(MONEY) AS SUMMONEY,
                                            ESPECIALCHECK as CHECKITEM,OPERATEDATE,OCCURDATE,office as EXECOFFICE,NMEDICARETYPE,DOSAGETYPE,LEECHDOMCLASS as SUMMARY,CODENO
		                                FROM  	
	                                    ( SELECT H.ENTERHOSDATE,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,H.OFFICEBEDID,B.INHOSID,H.CURRENTINHOSMARK,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,A.LEECHDOMCLASS AS InvoiceItem,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,B.UNITPRICE, AMOUNT, MONEY,T_MEDICARE_CLASS.MEDICARECLASS AS ESPECIALCHECK,B.OPERATEDATE,B.OPERATEDATE as OCCURDATE,E.office,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,LEECHDOMCLASS,B.LEECHDOMNO as CODENO
	                                      FROM H_INHOSLEECHDOM_RECORD B,T_CODEX A,T_PATIENT_INFO T,H_INHOS_RECORD H,T_OFFICE,S_CHARGE_KIND,T_CODEX_DETAIL,T_MEDICARE_CLASS,T_OFFICE E
	                                      WHERE 
	                                      H.INHOSOFFICEID={0} AND (B.OPERATEDATE BETWEEN  {1} AND {2})
	                                      AND H.CURRENTINHOSMARK = B.CURRENTINHOSMARK and T_OFFICE.officeid = H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID and S_CHARGE_KIND.CHARGEKINDID =  H.FEETYPEID  AND H.INHOSID=B.INHOSID
	                                      AND B.LEECHDOMNO=T_CODEX_DETAIL.LeechdomDetailNo and A.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO  and LEECHDOMSTATE = 0 and T_MEDICARE_CLASS.MEDICAREID = B.MEDICARETYPE
	                                      and INHOSSTATE = 0
	                                      and b.STOREROOMID = E.officeid
	                                    ) T
	                                    GROUP BY ENTERHOSDATE,PATIENTNAME,INHOSOFFICE,OFFICEBEDID,INHOSID,CURRENTINHOSMARK,CHARGEKIND,AdvanceMoney,TOTALCONSUMEMONEY, InvoiceItem ,CHARGEITEM,SPECS,UNIT,UNITPRICE,ESPECIALCHECK,OPERATEDATE,OCCURDATE,office,NMEDICARETYPE,DOSAGETYPE,LEECHDOMCLASS,CODENO", "@InHosOfficeID"
                                    , "@StartTime"
                                    , "@EndTime");
            return GetDataSet(sql);
        }

        /// <summary>
        /// Same shape as ExpenseDetailShowZero, but it takes only ACCOUNTSTYPE '划价' rows and has no
        /// medicare-type join. Uncancelled rows are listed one by one, and cancelled rows are
        /// summed per item with the {3} server date. Like the other charge variants, it returns
        /// UNITENAME aliased as UNITECODE.
        /// </summary>
        public DataSet LeechdomNotDetailShopZero()
        {
            // The window is checked against B.OCCURDATE, and H.CURRENTINHOSMARK is not compared
            // with B's. Since there is no CHECKITEM column, a caller that reads that column from
            // the non-'划价' results gets no such column here.
            string sql = string.Format(@"  SELECT ENTERHOSDATE as InHosDate,PATIENTNAME,INHOSOFFICE,OFFICEBEDID as BedID,INHOSID,CURRENTINHOSMARK,CHARGEKIND as FeeType,AdvanceMoney as Advance,TOTALCONSUMEMONEY as TotalMoney,InvoiceItem ,CHARGEITEM as ITEM,UNIT,UNITPRICE as BUYPRICE, AMOUNT,MONEY as SUMMONEY,ACCOUNTSTYPE,OPERATEDATE,OCCURDATE,office as EXECOFFICE,UNITENAME as UNITECODE,SUMMARY,CODENO
	                                       FROM
                                           ( SELECT B.INHOSID,H.CURRENTINHOSMARK,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,InvoiceItem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE, AMOUNT, MONEY,B.ACCOUNTSTYPE,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,B.OPERATEDATE,B.OCCURDATE,E.office,UNITENAME,SUMMARY,A.CODENO
                                             FROM H_INHOSCHARGE_DETAIL B,D_SUMMARY_INFO A,T_PATIENT_INFO T,H_INHOS_RECORD H ,T_OFFICE,S_CHARGE_KIND ,T_INHOSINVOICEITEM,T_OFFICE E
                                             WHERE 
                                             H.INHOSOFFICEID={0} AND (B.OCCURDATE BETWEEN {1} AND {2})
                                             AND T_OFFICE.officeid = H.INHOSOFFICEID AND T.DIAGNOSEID=H.DIAGNOSEID and S_CHARGE_KIND.CHARGEKINDID =  H.FEETYPEID  AND H.INHOSID=B.INHOSID AND B.CANCELMARK = 0
                                             AND B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.invoiceid = A.inhosinvoiceid AND B.ACCOUNTSTYPE = '划价' and INHOSSTATE = 0
                                             and B.execofficeid = E.officeid
                                             UNION ALL
                                             SELECT B.INHOSID,H.CURRENTINHOSMARK,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,InvoiceItem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,SUM(AMOUNT) AS AMOUNT,SUM(MONEY) AS MONEY,B.ACCOUNTSTYPE ,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,H.OFFICEBEDID ,{3} as OPERATEDATE,{3} as OCCURDATE,E.office,UNITENAME,SUMMARY,A.CODENO
                                             FROM H_INHOSCHARGE_DETAIL B,D_SUMMARY_INFO A,T_PATIENT_INFO T,H_INHOS_RECORD H ,T_OFFICE,S_CHARGE_KIND ,T_INHOSINVOICEITEM,T_OFFICE E
                                             WHERE 
                                             H.INHOSOFFICEID={0} AND  (B.OCCURDATE BETWEEN {1} AND {2})
                                             AND T_OFFICE.officeid = H.INHOSOFFICEID AND T.DIAGNOSEID=H.DIAGNOSEID and S_CHARGE_KIND.CHARGEKINDID =  H.FEETYPEID  AND H.INHOSID=B.INHOSID AND B.CANCELMARK <> 0
                                             AND B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.invoiceid = A.inhosinvoiceid AND B.ACCOUNTSTYPE = '划价' and INHOSSTATE = 0
                                             and B.execofficeid = E.officeid
                                             group by B.INHOSID,H.CURRENTINHOSMARK,T.PATIENTNAME,T_OFFICE.office,InvoiceItem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.ACCOUNTSTYPE ,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,E.office,UNITENAME,SUMMARY,A.CODENO
                                           ) T
                                           order by inhosid"
                                    , "@InHosOfficeID"
                                    , "@StartTime"
                                    , "@EndTime"
                                    , InpatientSpendDetailCommon.ToSysDateString(_dataAccess));

            return GetDataSet(sql);
        }

        /// <summary>
        /// Lists every charge row with ACCOUNTSTYPE '划价' one by one, whatever its CANCELMARK. It
        /// keeps rows whose CURRENTINHOSMARK matches the record's and orders by inhosid. It is the
        /// '划价' counterpart of ExpenseDetailNotShowZero, without the medicare-type join or the
        /// CHECKITEM column.
        /// </summary>
        public DataSet LeechdomNotDetailNotShopZero()
        {
            // With no T_CHECK_TYPE join, rows are not dropped for lacking a matching MEDICARETYPE.
            // The non-'划价' variants do drop such rows through their inner join.
            string sql = string.Format(@"SELECT ENTERHOSDATE as InHosDate,PATIENTNAME,INHOSOFFICE,OFFICEBEDID as BedID,INHOSID,CURRENTINHOSMARK,CHARGEKIND as FeeType,AdvanceMoney as Advance,TOTALCONSUMEMONEY as TotalMoney,InvoiceItem ,CHARGEITEM as ITEM,UNIT,UNITPRICE as BUYPRICE, AMOUNT, money as SUMMONEY, ACCOUNTSTYPE,OPERATEDATE,OCCURDATE,office as EXECOFFICE,UNITENAME as UNITECODE,SUMMARY,CODENO
	                                       FROM
                                           ( SELECT B.INHOSID,H.CURRENTINHOSMARK,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,InvoiceItem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,B.ACCOUNTSTYPE,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,B.OPERATEDATE,B.OCCURDATE,E.office,UNITENAME,SUMMARY,A.CODENO
                                             FROM H_INHOSCHARGE_DETAIL B,D_SUMMARY_INFO A,T_PATIENT_INFO T,H_INHOS_RECORD H,T_OFFICE,S_CHARGE_KIND,T_INHOSINVOICEITEM,T_OFFICE E
                                             WHERE 
                                             H.INHOSOFFICEID={0} AND (B.OCCURDATE BETWEEN {1} AND {2})
                                             AND H.CURRENTINHOSMARK = B.CURRENTINHOSMARK and T_OFFICE.officeid = H.INHOSOFFICEID AND T.DIAGNOSEID=H.DIAGNOSEID and S_CHARGE_KIND.CHARGEKINDID =  H.FEETYPEID  AND H.INHOSID=B.INHOSID
                                             AND B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.invoiceid = A.inhosinvoiceid AND B.ACCOUNTSTYPE = '划价' and INHOSSTATE = 0
                                             and B.execofficeid = E.officeid
                                           ) T
  	                                       order by inhosid"
                                    , "@InHosOfficeID"
                                    , "@StartTime"
                                    , "@EndTime");
            return GetDataSet(sql);
        }

        /// <summary>
        /// Keeps uncancelled '划价' charge rows that match CURRENTINHOSMARK, then groups by every
        /// output column and sums AMOUNT and MONEY. Identical rows merge just as in
        /// ExpenseDetailNotRefund.
        /// </summary>
        public DataSet LeechdomNotDetailNotRefund()
        {
            // As in ExpenseDetailNotRefund, DETAILACCOUNTID is selected inside but left out of the
            // grouping, which is what allows separate detail rows to merge.
            string sql = string.Format(@"SELECT ENTERHOSDATE as InHosDate,PATIENTNAME,INHOSOFFICE,OFFICEBEDID as BedID,INHOSID,CURRENTINHOSMARK,CHARGEKIND as FeeType,AdvanceMoney as Advance,TOTALCONSUMEMONEY as TotalMoney, InvoiceItem ,CHARGEITEM as ITEM,UNIT,UNITPRICE as BUYPRICE,SUM(AMOUNT) AS AMOUNT,SUM(MONEY) AS SUMMONEY,ACCOUNTSTYPE,OPERATEDATE,OCCURDATE,office as EXECOFFICE,UNITENAME as UNITECODE,SUMMARY ,CODENO
	                                    FROM
                                        ( SELECT B.INHOSID,H.CURRENTINHOSMARK,B.DETAILACCOUNTID,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,InvoiceItem ,A.CHARGEITEM,A.UNIT,B.UNITPRICE,AMOUNT,MONEY,B.ACCOUNTSTYPE ,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,B.OPERATEDATE,B.OCCURDATE,E.office,UNITENAME,SUMMARY,A.CODENO
                                          FROM H_INHOSCHARGE_DETAIL B,D_SUMMARY_INFO A,T_PATIENT_INFO T,H_INHOS_RECORD H ,T_OFFICE,S_CHARGE_KIND ,T_INHOSINVOICEITEM,T_OFFICE E
                                          WHERE 
                                          H.INHOSOFFICEID={0} AND  (B.OCCURDATE BETWEEN {1} AND {2})
                                          AND H.CURRENTINHOSMARK = B.CURRENTINHOSMARK and T_OFFICE.officeid = H.INHOSOFFICEID AND T.DIAGNOSEID=H.DIAGNOSEID and S_CHARGE_KIND.CHARGEKINDID =  H.FEETYPEID  AND H.INHOSID=B.INHOSID
                                          AND B.ITEMID=A.ITEMID and T_INHOSINVOICEITEM.invoiceid = A.inhosinvoiceid AND B.ACCOUNTSTYPE = '划价'   and cancelmark = 0 and INHOSSTATE = 0
                                          and B.execofficeid = E.officeid
                                        ) T
                                        group by ENTERHOSDATE,PATIENTNAME,INHOSOFFICE,OFFICEBEDID,INHOSID,CURRENTINHOSMARK,CHARGEKIND,AdvanceMoney,TOTALCONSUMEMONEY, InvoiceItem ,CHARGEITEM,UNIT,UNITPRICE,ACCOUNTSTYPE,OPERATEDATE,OCCURDATE,office,UNITENAME,SUMMARY,CODENO
                                        order by inhosid"
                                        , "@InHosOfficeID"
                                        , "@StartTime"
                                        , "@EndTime");
            return GetDataSet(sql);
        }

        #endregion
        
        /// <summary>
        /// Runs any of the query texts above. A new QueryParameterCollection is built on each call,
        /// so no parameter state carries over between queries.
        /// </summary>
        private DataSet GetDataSet(string sql)
        {
            // The names added below must match the strings each query passes to string.Format for
            // {0} to {2}, character for character. Renaming one side alone leaves a placeholder in
            // the SQL with no bound value.
            QueryParameterCollection para = new QueryParameterCollection();
            para.Add("@InHosOfficeID", _inHosOffice);
            para.Add("@StartTime", _startTime);
            para.Add("@EndTime", _endTime);

            // All three parameters are always supplied, even though each query text uses only
            // these names. A query that returns no rows gives whatever empty result ExecuteDataset
            // produces.
            return _dataAccess.ExecuteDataset(sql, para);
        }
    }
}
