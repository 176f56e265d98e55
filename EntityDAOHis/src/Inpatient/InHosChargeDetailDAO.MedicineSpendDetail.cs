/*
 * Builds and runs two inpatient charge reports, each returning a DataSet filled by the class's
 * data member. Both methods choose one of two SQL texts by comparing feeType with the literal 住院号.
 * On a match they filter by patient; otherwise they treat feeType as a charge-kind name and filter
 * on S_CHARGE_KIND.CHARGEKIND. MedicineSpendDetailDetail lists individual charge and medicine
 * lines from the H_INHOS tables. MedicineOutSpendDetailSum totals money per invoice item from the
 * H_LEAVEHOS tables. Both bind named parameters before executing and rethrow any exception as a
 * LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Inpatient
{
    public partial class InHosChargeDetailDAO: IEntityDAO
    {
        /// <summary>
        /// 药物使用明细
        /// </summary>
        public DataSet MedicineSpendDetailDetail(string feeType, string inHosID, DateTime startDate, DateTime endDate)
        {
            // Building the SQL, binding parameters and filling the DataSet all run inside this
            // try, so callers see any failure as the LogonException thrown in the catch below.
            try
            {
                string sql = string.Empty;
                // ds starts empty, is filled in place by ExecuteDataset, and is the object the
                // method returns.
                DataSet ds = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection();
                // The literal 住院号 selects the per-patient text, which is bound to :INHOSID. Any
                // other value, including null, falls to the else branch and is compared with
                // S_CHARGE_KIND.CHARGEKIND. If a null reaches the database there, CHARGEKIND =
                // NULL is never true in SQL, so no rows match.
                if (feeType == "住院号")
                {
                    // Four SELECTs are joined by UNION ALL inside an outer SELECT that renames
                    // columns (CHARGEITEM to ITEM, UNITPRICE to BUYPRICE, MONEY to SUMMONEY,
                    // ESPECIALCHECK to CHECKITEM, OFFICE to EXECOFFICE) and sorts by INHOSID. The
                    // first two read H_INHOSCHARGE_DETAIL lines not marked 划价 and filter on
                    // OCCURDATE. The last two read H_INHOSLEECHDOM_RECORD, filter on OPERATEDATE
                    // and copy it into OCCURDATE. In each pair, the first takes a check label
                    // through H_INHOSAUDITING and T_CODEX_COST, and the second, guarded by NOT
                    // EXISTS, emits an empty label.
                    sql = @" SELECT  INHOSID,CURRENTINHOSMARK  " +
                        @",INVOICEITEM,CHARGEITEM AS ITEM,UNIT,UNITPRICE AS BUYPRICE,AMOUNT,MONEY AS SUMMONEY  " +
                        @",ESPECIALCHECK AS CHECKITEM,OPERATEDATE,OCCURDATE,OFFICE AS EXECOFFICE,NMEDICARETYPE,DOSAGETYPE,UNITECODE,SPECS  " +
                        @"FROM (  " +
                        @"SELECT B.INHOSID,H.CURRENTINHOSMARK,INVOICEITEM  " +
                        @",A.CHARGEITEM,'' as SPECS,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK  " +
                        @",B.OPERATEDATE,B.OCCURDATE,T.OFFICE,'' as NMEDICARETYPE,'' as DOSAGETYPE,UNITECODE  " +
                        @"FROM H_INHOSCHARGE_DETAIL B,D_SUMMARY_INFO A,T_PATIENT_INFO T,H_INHOS_RECORD H,T_OFFICE  " +
                        @",S_CHARGE_KIND,T_INHOSINVOICEITEM,T_CHECK_TYPE,T_OFFICE T,H_INHOSAUDITING,T_CODEX_COST  " +
                        @"WHERE H.CURRENTINHOSMARK=B.CURRENTINHOSMARK  " +
                        @"AND T_OFFICE.OFFICEID=H.INHOSOFFICEID AND T.DIAGNOSEID=H.DIAGNOSEID  " +
                        @"AND S_CHARGE_KIND.CHARGEKINDID=H.FEETYPEID  " +
                        @"AND H.INHOSID=B.INHOSID AND B.ITEMID=A.ITEMID  " +
                        @"AND T_INHOSINVOICEITEM.INVOICEID=A.INHOSINVOICEID  " +
                        @"AND B.ACCOUNTSTYPE <> '划价'  " +
                        @"AND H.INHOSID = :INHOSID  " +
                        @"AND H_INHOSAUDITING.INHOSID = H.INHOSID  " +
                        @"AND H_INHOSAUDITING.INHOSTIMES = H.CURRENTINHOSMARK  " +
                        @"AND H_INHOSAUDITING.REBATEID = T_CODEX_COST.REBATEID  " +
                        @"AND A.ITEMID = T_CODEX_COST.LEECHDOMNO  " +
                        @"AND T_CODEX_COST.MEDICARETYPEID = T_CHECK_TYPE.CHECKID  " +
                        @"AND B.EXECOFFICEID=T.OFFICEID  " +
                        @"AND (B.OCCURDATE BETWEEN :STARTTIME AND :ENDTIME)  " +
                        @"UNION ALL  " +
                        @"SELECT B.INHOSID,H.CURRENTINHOSMARK,INVOICEITEM  " +
                        @",A.CHARGEITEM,'' as SPECS,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,'' AS ESPECIALCHECK  " +
                        @",B.OPERATEDATE,B.OCCURDATE,T.OFFICE,'' as NMEDICARETYPE,'' as DOSAGETYPE,UNITECODE  " +
                        @"FROM H_INHOSCHARGE_DETAIL B,D_SUMMARY_INFO A,T_PATIENT_INFO T,H_INHOS_RECORD H,T_OFFICE  " +
                        @",S_CHARGE_KIND,T_INHOSINVOICEITEM,T_OFFICE T  " +
                        @"WHERE H.CURRENTINHOSMARK=B.CURRENTINHOSMARK  " +
                        @"AND T_OFFICE.OFFICEID=H.INHOSOFFICEID AND T.DIAGNOSEID=H.DIAGNOSEID  " +
                        @"AND S_CHARGE_KIND.CHARGEKINDID=H.FEETYPEID  " +
                        @"AND H.INHOSID=B.INHOSID AND B.ITEMID=A.ITEMID  " +
                        @"AND T_INHOSINVOICEITEM.INVOICEID=A.INHOSINVOICEID  " +
                        @"AND B.ACCOUNTSTYPE <> '划价'  " +
                        @"AND H.INHOSID = :INHOSID  " +
                        @"AND B.EXECOFFICEID=T.OFFICEID  " +
                        @"AND (B.OCCURDATE BETWEEN :STARTTIME AND :ENDTIME)  " +
                        @"AND NOT EXISTS (SELECT * FROM H_INHOSAUDITING,T_CODEX_COST  " +
                        @"WHERE H_INHOSAUDITING.INHOSID = H.INHOSID  " +
                        @"AND H_INHOSAUDITING.INHOSTIMES = H.CURRENTINHOSMARK " +
                        @"AND H_INHOSAUDITING.REBATEID = T_CODEX_COST.REBATEID  " +
                        @"AND A.ITEMID = T_CODEX_COST.LEECHDOMNO)  " +
                        @"UNION ALL  " +
                        @"SELECT B.INHOSID,H.CURRENTINHOSMARK,  " +
                        @"A.LEECHDOMCLASS AS INVOICEITEM,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT  " +
                        @",B.UNITPRICE,B.AMOUNT,B.MONEY,T_MEDICARE_CLASS.MEDICARECLASS AS ESPECIALCHECK,B.OPERATEDATE  " +
                        @",B.OPERATEDATE AS OCCURDATE,T.OFFICE,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,'' as UNITECODE  " +
                        @"FROM H_INHOSLEECHDOM_RECORD B,T_CODEX A,T_PATIENT_INFO T,H_INHOS_RECORD H,T_OFFICE,S_CHARGE_KIND  " +
                        @",T_CODEX_DETAIL,T_MEDICARE_CLASS,T_OFFICE T,H_INHOSAUDITING,T_CODEX_COST  " +
                        @"WHERE H.CURRENTINHOSMARK=B.CURRENTINHOSMARK AND T_OFFICE.OFFICEID  " +
                        @"=H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID AND S_CHARGE_KIND.CHARGEKINDID=H.FEETYPEID  " +
                        @"AND H.INHOSID=B.INHOSID AND B.LEECHDOMNO  " +
                        @"=T_CODEX_DETAIL.LEECHDOMDETAILNO AND A.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO  " +
                        @"AND (B.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME)  " +
                        @"AND H_INHOSAUDITING.INHOSID = H.INHOSID  " +
                        @"AND H_INHOSAUDITING.INHOSTIMES = H.CURRENTINHOSMARK  " +
                        @"AND H_INHOSAUDITING.REBATEID = T_CODEX_COST.REBATEID  " +
                        @"AND T_CODEX_DETAIL.LEECHDOMDETAILNO = T_CODEX_COST.LEECHDOMNO  " +
                        @"AND T_CODEX_COST.MEDICARETYPEID = T_MEDICARE_CLASS.MEDICAREID  " +
                        @"AND B.STOREROOMID=T.OFFICEID  " +
                        @"AND H.INHOSID = :INHOSID  " +
                        @"UNION ALL  " +
                        @"SELECT B.INHOSID,H.CURRENTINHOSMARK,  " +
                        @"A.LEECHDOMCLASS AS INVOICEITEM,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT  " +
                        @",B.UNITPRICE,B.AMOUNT,B.MONEY,'' AS ESPECIALCHECK,B.OPERATEDATE  " +
                        @",B.OPERATEDATE AS OCCURDATE,T.OFFICE,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,'' as UNITECODE  " +
                        @"FROM H_INHOSLEECHDOM_RECORD B,T_CODEX A,T_PATIENT_INFO T,H_INHOS_RECORD H,T_OFFICE,S_CHARGE_KIND  " +
                        @",T_CODEX_DETAIL,T_OFFICE T  " +
                        @"WHERE H.CURRENTINHOSMARK=B.CURRENTINHOSMARK AND T_OFFICE.OFFICEID  " +
                        @"=H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID AND S_CHARGE_KIND.CHARGEKINDID=H.FEETYPEID  " +
                        @"AND H.INHOSID=B.INHOSID AND B.LEECHDOMNO  " +
                        @"=T_CODEX_DETAIL.LEECHDOMDETAILNO AND A.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO  " +
                        @"AND (B.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME)  " +
                        @"AND B.STOREROOMID=T.OFFICEID  " +
                        @"AND H.INHOSID = :INHOSID  " +
                        @"AND NOT EXISTS (SELECT * FROM H_INHOSAUDITING,T_CODEX_COST  " +
                        @"WHERE H_INHOSAUDITING.INHOSID = H.INHOSID  " +
                        @"AND H_INHOSAUDITING.INHOSTIMES = H.CURRENTINHOSMARK  " +
                        @"AND H_INHOSAUDITING.REBATEID = T_CODEX_COST.REBATEID  " +
                        @"AND T_CODEX_DETAIL.LEECHDOMDETAILNO = T_CODEX_COST.LEECHDOMNO)  " +
                        @")T  " +
                        @"ORDER BY INHOSID "; 
                }
                  else
                {
                    // This is the same four-branch union with the same output columns as the
                    // per-patient text. Every H.INHOSID = :INHOSID test is replaced by
                    // S_CHARGE_KIND.CHARGEKIND = :FEETYPE, so it returns lines for all stays of
                    // that charge kind within the date window. Each fragment ends in spaces;
                    // without them, adjacent keywords and identifiers would fuse when the pieces
                    // are concatenated.
                    sql = @" SELECT  INHOSID,CURRENTINHOSMARK  " +
                              @",INVOICEITEM,CHARGEITEM AS ITEM,UNIT,UNITPRICE AS BUYPRICE,AMOUNT,MONEY AS SUMMONEY  " +
                              @",ESPECIALCHECK AS CHECKITEM,OPERATEDATE,OCCURDATE,OFFICE AS EXECOFFICE,NMEDICARETYPE,DOSAGETYPE,UNITECODE,SPECS  " +
                              @"FROM (  " +
                              @"SELECT B.INHOSID,H.CURRENTINHOSMARK,INVOICEITEM  " +
                              @",A.CHARGEITEM,'' as SPECS,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,T_CHECK_TYPE.CHECKTYPE AS ESPECIALCHECK  " +
                              @",B.OPERATEDATE,B.OCCURDATE,T.OFFICE,'' as NMEDICARETYPE,'' as DOSAGETYPE,UNITECODE  " +
                              @"FROM H_INHOSCHARGE_DETAIL B,D_SUMMARY_INFO A,T_PATIENT_INFO T,H_INHOS_RECORD H,T_OFFICE  " +
                              @",S_CHARGE_KIND,T_INHOSINVOICEITEM,T_CHECK_TYPE,T_OFFICE T,H_INHOSAUDITING,T_CODEX_COST  " +
                              @"WHERE H.CURRENTINHOSMARK=B.CURRENTINHOSMARK  " +
                              @"AND T_OFFICE.OFFICEID=H.INHOSOFFICEID AND T.DIAGNOSEID=H.DIAGNOSEID  " +
                              @"AND S_CHARGE_KIND.CHARGEKINDID=H.FEETYPEID  " +
                              @"AND H.INHOSID=B.INHOSID AND B.ITEMID=A.ITEMID  " +
                              @"AND T_INHOSINVOICEITEM.INVOICEID=A.INHOSINVOICEID  " +
                              @"AND B.ACCOUNTSTYPE <> '划价'  " +
                              @"AND S_CHARGE_KIND.CHARGEKIND = :FEETYPE  " +
                              @"AND H_INHOSAUDITING.INHOSID = H.INHOSID  " +
                              @"AND H_INHOSAUDITING.INHOSTIMES = H.CURRENTINHOSMARK  " +
                              @"AND H_INHOSAUDITING.REBATEID = T_CODEX_COST.REBATEID  " +
                              @"AND A.ITEMID = T_CODEX_COST.LEECHDOMNO  " +
                              @"AND T_CODEX_COST.MEDICARETYPEID = T_CHECK_TYPE.CHECKID  " +
                              @"AND B.EXECOFFICEID=T.OFFICEID  " +
                              @"AND (B.OCCURDATE BETWEEN :STARTTIME AND :ENDTIME)  " +
                              @"UNION ALL  " +
                              @"SELECT B.INHOSID,H.CURRENTINHOSMARK,INVOICEITEM  " +
                              @",A.CHARGEITEM,'' as SPECS,A.UNIT,B.UNITPRICE,B.AMOUNT,B.MONEY,'' AS ESPECIALCHECK  " +
                              @",B.OPERATEDATE,B.OCCURDATE,T.OFFICE,'' as NMEDICARETYPE,'' as DOSAGETYPE,UNITECODE  " +
                              @"FROM H_INHOSCHARGE_DETAIL B,D_SUMMARY_INFO A,T_PATIENT_INFO T,H_INHOS_RECORD H,T_OFFICE  " +
                              @",S_CHARGE_KIND,T_INHOSINVOICEITEM,T_OFFICE T  " +
                              @"WHERE H.CURRENTINHOSMARK=B.CURRENTINHOSMARK  " +
                              @"AND T_OFFICE.OFFICEID=H.INHOSOFFICEID AND T.DIAGNOSEID=H.DIAGNOSEID  " +
                              @"AND S_CHARGE_KIND.CHARGEKINDID=H.FEETYPEID  " +
                              @"AND H.INHOSID=B.INHOSID AND B.ITEMID=A.ITEMID  " +
                              @"AND T_INHOSINVOICEITEM.INVOICEID=A.INHOSINVOICEID  " +
                              @"AND B.ACCOUNTSTYPE <> '划价'  " +
                              @"AND S_CHARGE_KIND.CHARGEKIND = :FEETYPE  " +
                              @"AND B.EXECOFFICEID=T.OFFICEID  " +
                              @"AND (B.OCCURDATE BETWEEN :STARTTIME AND :ENDTIME)  " +
                              @"AND NOT EXISTS (SELECT * FROM H_INHOSAUDITING,T_CODEX_COST  " +
                              @"WHERE H_INHOSAUDITING.INHOSID = H.INHOSID  " +
                              @"AND H_INHOSAUDITING.INHOSTIMES = H.CURRENTINHOSMARK " +
                              @"AND H_INHOSAUDITING.REBATEID = T_CODEX_COST.REBATEID  " +
                              @"AND A.ITEMID = T_CODEX_COST.LEECHDOMNO)  " +
                              @"UNION ALL  " +
                              @"SELECT B.INHOSID,H.CURRENTINHOSMARK,  " +
                              @"A.LEECHDOMCLASS AS INVOICEITEM,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT  " +
                              @",B.UNITPRICE,B.AMOUNT,B.MONEY,T_MEDICARE_CLASS.MEDICARECLASS AS ESPECIALCHECK,B.OPERATEDATE  " +
                              @",B.OPERATEDATE AS OCCURDATE,T.OFFICE,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,'' as UNITECODE  " +
                              @"FROM H_INHOSLEECHDOM_RECORD B,T_CODEX A,T_PATIENT_INFO T,H_INHOS_RECORD H,T_OFFICE,S_CHARGE_KIND  " +
                              @",T_CODEX_DETAIL,T_MEDICARE_CLASS,T_OFFICE T,H_INHOSAUDITING,T_CODEX_COST  " +
                              @"WHERE H.CURRENTINHOSMARK=B.CURRENTINHOSMARK AND T_OFFICE.OFFICEID  " +
                              @"=H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID AND S_CHARGE_KIND.CHARGEKINDID=H.FEETYPEID  " +
                              @"AND H.INHOSID=B.INHOSID AND B.LEECHDOMNO  " +
                              @"=T_CODEX_DETAIL.LEECHDOMDETAILNO AND A.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO  " +
                              @"AND (B.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME)  " +
                              @"AND H_INHOSAUDITING.INHOSID = H.INHOSID  " +
                              @"AND H_INHOSAUDITING.INHOSTIMES = H.CURRENTINHOSMARK  " +
                              @"AND H_INHOSAUDITING.REBATEID = T_CODEX_COST.REBATEID  " +
                              @"AND T_CODEX_DETAIL.LEECHDOMDETAILNO = T_CODEX_COST.LEECHDOMNO  " +
                              @"AND T_CODEX_COST.MEDICARETYPEID = T_MEDICARE_CLASS.MEDICAREID  " +
                              @"AND B.STOREROOMID=T.OFFICEID  " +
                              @"AND S_CHARGE_KIND.CHARGEKIND = :FEETYPE  " +
                              @"UNION ALL  " +
                              @"SELECT B.INHOSID,H.CURRENTINHOSMARK,  " +
                              @"A.LEECHDOMCLASS AS INVOICEITEM,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT  " +
                              @",B.UNITPRICE,B.AMOUNT,B.MONEY,'' AS ESPECIALCHECK,B.OPERATEDATE  " +
                              @",B.OPERATEDATE AS OCCURDATE,T.OFFICE,T_CODEX_DETAIL.NMEDICARETYPE,DOSAGETYPE,'' as UNITECODE  " +
                              @"FROM H_INHOSLEECHDOM_RECORD B,T_CODEX A,T_PATIENT_INFO T,H_INHOS_RECORD H,T_OFFICE,S_CHARGE_KIND  " +
                              @",T_CODEX_DETAIL,T_OFFICE T  " +
                              @"WHERE H.CURRENTINHOSMARK=B.CURRENTINHOSMARK AND T_OFFICE.OFFICEID  " +
                              @"=H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID AND S_CHARGE_KIND.CHARGEKINDID=H.FEETYPEID  " +
                              @"AND H.INHOSID=B.INHOSID AND B.LEECHDOMNO  " +
                              @"=T_CODEX_DETAIL.LEECHDOMDETAILNO AND A.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMNO  " +
                              @"AND (B.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME)  " +
                              @"AND B.STOREROOMID=T.OFFICEID  " +
                              @"AND S_CHARGE_KIND.CHARGEKIND = :FEETYPE  " +
                              @"AND NOT EXISTS (SELECT * FROM H_INHOSAUDITING,T_CODEX_COST  " +
                              @"WHERE H_INHOSAUDITING.INHOSID = H.INHOSID  " +
                              @"AND H_INHOSAUDITING.INHOSTIMES = H.CURRENTINHOSMARK  " +
                              @"AND H_INHOSAUDITING.REBATEID = T_CODEX_COST.REBATEID  " +
                              @"AND T_CODEX_DETAIL.LEECHDOMDETAILNO = T_CODEX_COST.LEECHDOMNO)  " +
                              @")T  " +
                              @"ORDER BY INHOSID "; 
                }
                // BETWEEN includes both bounds, so lines stamped exactly at startDate or endDate
                // are returned.
                qpc.Add(":STARTTIME", startDate);
                qpc.Add(":ENDTIME", endDate);
                // All four parameters are added on both paths. :FEETYPE appears only in the else
                // text, and :INHOSID only in the 住院号 text.
                qpc.Add(":FEETYPE", feeType);
                qpc.Add(":INHOSID", inHosID);
                // Runs the chosen text with the bound parameters into ds. The rows carry the outer
                // SELECT's renamed columns in INHOSID order.
                data.ExecuteDataset(sql, qpc, ds);
                return ds;
            }
            catch (Exception eX)
            {
                // The caught exception's message and the exception itself are handed to the
                // LogonException, so every database or binding failure in this method leaves as
                // that type.
                throw new LogonException(eX.Message, eX);
            }
        }
          /// <summary>
        /// 药物使用明细 合计
        /// </summary>
        public DataSet MedicineOutSpendDetailSum(string feeType, string inHosID, string currentInHosMark, DateTime startDate, DateTime endDate)
        {
            // This method follows the detail method's pattern: pick an SQL text by feeType, bind
            // parameters, fill and return a DataSet, and rethrow any failure as a LogonException.
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection();
                // On the 住院号 path, rows are limited to one patient and one stay mark through
                // :INHOSID and :CURRENTINHOSMARK. Any other feeType is matched against
                // S_CHARGE_KIND.CHARGEKIND and covers every stay of that kind.
                if (feeType == "住院号")
                {
                    // The inner query joins H_LEAVEHOSCHARGE_DETAIL lines to their invoice item
                    // and sums MONEY per group. Because GROUP BY also lists the patient, stay,
                    // date, office, bed and money columns, each output row is one invoice item for
                    // one stay, with those stay values repeated. For example, lines of 10 and 20
                    // under item X and 5 under item Y for one stay give two rows: X with MONEY 30
                    // and Y with 5, sharing ADVANCE and TOTALMONEY.
                    sql = @" SELECT ENTERHOSDATE AS INHOSDATE,LEAVEHOSDATE,PATIENTNAME,ENTERHOSOFFICE AS INHOSOFFICE,OFFICEBEDID AS BEDID,  " +
                        @"INHOSID,CURRENTINHOSMARK,CHARGEKIND AS FEETYPE,ADVANCEMONEY AS ADVANCE,TOTALCONSUMEMONEY AS TOTALMONEY,INVOICEITEM,MONEY,ENTERHOSDIAGNOSEID  " +
                        @"FROM (SELECT C.INHOSID,H.CURRENTINHOSMARK,H.LEAVEHOSDATE,C.DIAGNOSEID,T.PATIENTNAME  " +
                        @",T_OFFICE.OFFICE AS ENTERHOSOFFICE,INVOICEITEM,SUM(C.MONEY) AS MONEY,H.ENTERHOSDATE,S_CHARGE_KIND.CHARGEKIND  " +
                        @",H.ADVANCEMONEY,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,ENTERHOSDIAGNOSEID  " +
                        @"FROM H_LEAVEHOSCHARGE_DETAIL C,D_SUMMARY_INFO D,T_PATIENT_INFO T,H_LEAVEHOS_RECORD H,T_OFFICE  " +
                        @",S_CHARGE_KIND,T_INHOSINVOICEITEM  " +
                        @"WHERE C.ITEMID=D.ITEMID AND T_OFFICE.OFFICEID=H.INHOSOFFICEID  " +
                        @"AND T.DIAGNOSEID=H.DIAGNOSEID AND H.CURRENTINHOSMARK=C.CURRENTINHOSMARK AND T_INHOSINVOICEITEM.INVOICEID  " +
                        @"=D.INHOSINVOICEID AND S_CHARGE_KIND.CHARGEKINDID=FEETYPEID  " +
                        @"AND (C.OCCURDATE BETWEEN :STARTTIME AND :ENDTIME)  " +
                        @"AND H.INHOSID=C.INHOSID  " +
                        @"AND H.INHOSID = :INHOSID AND H.CURRENTINHOSMARK = :CURRENTINHOSMARK  " +
                        @"GROUP BY H.CURRENTINHOSMARK,H.LEAVEHOSDATE,INVOICEITEM  " +
                        @",C.INHOSID,C.DIAGNOSEID,T.PATIENTNAME,H.ENTERHOSDATE,CHARGEKIND,H.ADVANCEMONEY,H.TOTALCONSUMEMONEY  " +
                        @",H.OFFICEBEDID,T_OFFICE.OFFICE,ENTERHOSDIAGNOSEID)T ";
                }
                  else
                {
                    // This text is identical to the one above except that the patient and
                    // stay-mark tests are replaced by S_CHARGE_KIND.CHARGEKIND = :FEETYPE, so
                    // grouped rows for many patients and stays come back together. Neither text
                    // has an ORDER BY, so row order is whatever the database yields.
                    sql = @" SELECT ENTERHOSDATE AS INHOSDATE,LEAVEHOSDATE,PATIENTNAME,ENTERHOSOFFICE AS INHOSOFFICE,OFFICEBEDID AS BEDID,  " +
                        @"INHOSID,CURRENTINHOSMARK,CHARGEKIND AS FEETYPE,ADVANCEMONEY AS ADVANCE,TOTALCONSUMEMONEY AS TOTALMONEY,INVOICEITEM,MONEY,ENTERHOSDIAGNOSEID  " +
                        @"FROM (SELECT C.INHOSID,H.CURRENTINHOSMARK,H.LEAVEHOSDATE,C.DIAGNOSEID,T.PATIENTNAME  " +
                        @",T_OFFICE.OFFICE AS ENTERHOSOFFICE,INVOICEITEM,SUM(C.MONEY) AS MONEY,H.ENTERHOSDATE,S_CHARGE_KIND.CHARGEKIND  " +
                        @",H.ADVANCEMONEY,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,ENTERHOSDIAGNOSEID  " +
                        @"FROM H_LEAVEHOSCHARGE_DETAIL C,D_SUMMARY_INFO D,T_PATIENT_INFO T,H_LEAVEHOS_RECORD H,T_OFFICE  " +
                        @",S_CHARGE_KIND,T_INHOSINVOICEITEM  " +
                        @"WHERE C.ITEMID=D.ITEMID AND T_OFFICE.OFFICEID=H.INHOSOFFICEID  " +
                        @"AND T.DIAGNOSEID=H.DIAGNOSEID AND H.CURRENTINHOSMARK=C.CURRENTINHOSMARK AND T_INHOSINVOICEITEM.INVOICEID  " +
                        @"=D.INHOSINVOICEID AND S_CHARGE_KIND.CHARGEKINDID=FEETYPEID  " +
                        @"AND (C.OCCURDATE BETWEEN :STARTTIME AND :ENDTIME)  " +
                        @"AND H.INHOSID=C.INHOSID  " +
                        @"AND S_CHARGE_KIND.CHARGEKIND = :FEETYPE  " +
                        @"GROUP BY H.CURRENTINHOSMARK,H.LEAVEHOSDATE,INVOICEITEM  " +
                        @",C.INHOSID,C.DIAGNOSEID,T.PATIENTNAME,H.ENTERHOSDATE,CHARGEKIND,H.ADVANCEMONEY,H.TOTALCONSUMEMONEY  " +
                        @",H.OFFICEBEDID,T_OFFICE.OFFICE,ENTERHOSDIAGNOSEID)T ";
                }
                // Both bounds are inclusive and apply to each charge line's OCCURDATE, not to the
                // admission or discharge dates shown in the output.
                qpc.Add(":STARTTIME", startDate);
                qpc.Add(":ENDTIME", endDate);
                qpc.Add(":FEETYPE", feeType);
                qpc.Add(":INHOSID", inHosID);
                // currentInHosMark is referenced only by the 住院号 text; on the charge-kind path it
                // is bound but the SQL does not name it.
                qpc.Add(":CURRENTINHOSMARK", currentInHosMark);
                // Fills ds from the chosen text. The columns are the renamed outer list, such as
                // INHOSDATE, BEDID, FEETYPE, ADVANCE and TOTALMONEY.
                data.ExecuteDataset(sql, qpc, ds);
                return ds;
            }
            catch (Exception eX)
            {
                // As in the detail method, the caught exception and its message are passed into
                // the LogonException that callers receive.
                throw new LogonException(eX.Message, eX);
            }
        }
    }
}
