/*
 * Builds hospital charge reports by running fixed SQL text through the data field and returning
 * the rows as a DataSet. The first method totals quantity and money for each billing office,
 * executing office, charge item and unit price over a time window. It merges the in-hospital and
 * leave detail tables, so each item appears once per office pair and price. Its type argument
 * chooses whole-hospital or single-department filtering, and its itemID argument chooses all items
 * or one. The second method sums one stay's in-hospital charges per summary category and returns
 * them with the patient name. Both methods wrap any failure, including a date conversion error, in
 * a LogonException that carries the original message and inner exception.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using Sylatro;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;


namespace EntityDAO.His.Inpatient
{
    public partial class InHosChargeDetailDAO : IEntityDAO
    {
        /// <summary>
        /// Returns charge totals for the window from startTime to endTime, inclusive at both ends
        /// on OPERATEDATE. Every SQL variant has the same shape. The inner SELECTs group each
        /// detail table by office names, item and unit price. The outer SELECT then regroups their
        /// UNION ALL, so partial sums from different tables add up. For example, item X at unit
        /// price 10 with 3 units (money 30) in the in-hospital table and 2 units (money 20) in the
        /// leave table gives one row with CHARGECOUNT 5 and MONEY 50.
        /// </summary>
        public System.Data.DataSet InAndLeaveHosChargeDetailByChargeItem(string officeID, string startTime, string endTime, string type, string itemID)
        {
            // Any exception from building the parameters or running the query is caught below and
            // rethrown as a LogonException, so callers see only that type.
            try
            {
                string strSQL = string.Empty;
                // ds starts empty and is only filled when one of the two type branches runs.
                System.Data.DataSet ds = new DataSet();
                // Assigned separately in each branch because the two branches bind different
                // parameter sets.
                QueryParameterCollection ocQuerySqlCol;

                // Whole-hospital mode. officeID is not bound here. Rows only need a non-empty
                // BILLOFOFFICEID that resolves to a T_OFFICE row.
                if (type == "全部")//全部类型
                {
                    // An itemID equal to the same literal means every item. Any other value is
                    // matched exactly against D_SUMMARY_INFO.ITEMID.
                    if (itemID == "全部")
                    {
                        // T_OFFICE is joined twice: alias A names the billing office (REOFFICE)
                        // and alias B names the executing office (EXEOFFICE). These are inner
                        // joins, so a detail row is left out of every total if either office id
                        // has no T_OFFICE row or its INHOSID and CURRENTINHOSMARK pair has no stay
                        // record. UNION ALL is needed instead of UNION, because UNION would merge
                        // two identical partial rows and the outer SUM would count them once. In
                        // the outer SELECT, A is the derived table, not T_OFFICE.
                        strSQL = "SELECT REOFFICE,EXEOFFICE,A.ITEMID,A.CODENO,A.CHARGEITEM,A.REPORTITEM,A.SUMMARY, UNITPRICE,SUM(CHARGECOUNT) AS CHARGECOUNT,SUM(A.MONEY) AS MONEY " +
                                    "FROM " +
                                    " ( SELECT A.OFFICE as REOFFICE,B.OFFICE as EXEOFFICE,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY, H_INHOSCHARGE_DETAIL.UNITPRICE," +
                                    " SUM(AMOUNT) AS CHARGECOUNT,SUM(H_INHOSCHARGE_DETAIL.MONEY) AS MONEY " +
                                    " FROM D_SUMMARY_INFO,H_INHOSCHARGE_DETAIL,H_INHOS_RECORD,T_OFFICE A , T_OFFICE B" +
                                    " WHERE D_SUMMARY_INFO.ITEMID = H_INHOSCHARGE_DETAIL.ITEMID AND H_INHOSCHARGE_DETAIL.INHOSID=H_INHOS_RECORD.INHOSID AND H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK=H_INHOS_RECORD.CURRENTINHOSMARK " +
                                    " AND H_INHOSCHARGE_DETAIL.OPERATEDATE>=@STARTTIME AND H_INHOSCHARGE_DETAIL.OPERATEDATE <=@ENDTIME " +
                                    " AND H_INHOSCHARGE_DETAIL.BILLOFOFFICEID <>'' AND H_INHOSCHARGE_DETAIL.BILLOFOFFICEID = A.OFFICEID and " +
                                    " H_INHOSCHARGE_DETAIL.EXECOFFICEID = B.OFFICEID " +
                                    " GROUP BY A.OFFICE,B.OFFICE,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO, H_INHOSCHARGE_DETAIL.UNITPRICE " +
                                    " UNION ALL " +
                                    " SELECT A.OFFICE as REOFFICE,B.OFFICE as EXEOFFICE,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY, H_LEAVEHOSCHARGE_DETAIL.UNITPRICE," +
                                    " SUM(AMOUNT) AS CHARGECOUNT,SUM(H_LEAVEHOSCHARGE_DETAIL.MONEY) AS MONEY" +
                                    " FROM D_SUMMARY_INFO,H_LEAVEHOSCHARGE_DETAIL,H_LEAVEHOS_RECORD,T_OFFICE A , T_OFFICE B" +
                                    " WHERE D_SUMMARY_INFO.ITEMID = H_LEAVEHOSCHARGE_DETAIL.ITEMID AND H_LEAVEHOSCHARGE_DETAIL.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK=H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                                    " AND H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE>=@STARTTIME AND H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE <=@ENDTIME" +
                                    " AND H_LEAVEHOSCHARGE_DETAIL.BILLOFOFFICEID <>'' AND H_LEAVEHOSCHARGE_DETAIL.BILLOFOFFICEID = A.OFFICEID and " +
                                    " H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID =B.OFFICEID " +
                                    " GROUP BY A.OFFICE,B.OFFICE,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO, H_LEAVEHOSCHARGE_DETAIL.UNITPRICE) A " +
                                    " GROUP BY REOFFICE,EXEOFFICE,A.ITEMID,A.CODENO,A.CHARGEITEM,A.REPORTITEM,A.SUMMARY,UNITPRICE " +
                                    " ORDER BY REOFFICE,EXEOFFICE,A.SUMMARY ,A.ITEMID,A.CODENO,A.REPORTITEM,A.CHARGEITEM";
                    }
                    else
                    {
                        // Same query as the all-items text, plus D_SUMMARY_INFO.ITEMID = @ITEMID
                        // in both inner SELECTs. Only that item's rows reach the outer grouping.
                        strSQL = "SELECT REOFFICE,EXEOFFICE,A.ITEMID,A.CODENO,A.CHARGEITEM,A.REPORTITEM,A.SUMMARY,UNITPRICE, SUM(CHARGECOUNT) AS CHARGECOUNT,SUM(A.MONEY) AS MONEY " +
                            "FROM " +
                            " ( SELECT A.OFFICE as REOFFICE,B.OFFICE as EXEOFFICE,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY, H_INHOSCHARGE_DETAIL.UNITPRICE," +
                            " SUM(AMOUNT) AS CHARGECOUNT,SUM(H_INHOSCHARGE_DETAIL.MONEY) AS MONEY " +
                            " FROM D_SUMMARY_INFO,H_INHOSCHARGE_DETAIL,H_INHOS_RECORD,T_OFFICE A , T_OFFICE B" +
                            " WHERE D_SUMMARY_INFO.ITEMID = H_INHOSCHARGE_DETAIL.ITEMID AND H_INHOSCHARGE_DETAIL.INHOSID=H_INHOS_RECORD.INHOSID AND H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK=H_INHOS_RECORD.CURRENTINHOSMARK " +
                            " AND H_INHOSCHARGE_DETAIL.OPERATEDATE>=@STARTTIME AND H_INHOSCHARGE_DETAIL.OPERATEDATE <=@ENDTIME " +
                            " AND H_INHOSCHARGE_DETAIL.BILLOFOFFICEID <>'' AND D_SUMMARY_INFO.ITEMID = @ITEMID AND H_INHOSCHARGE_DETAIL.BILLOFOFFICEID = A.OFFICEID and " +
                            " H_INHOSCHARGE_DETAIL.EXECOFFICEID = B.OFFICEID " +
                            " GROUP BY A.OFFICE,B.OFFICE,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO, H_INHOSCHARGE_DETAIL.UNITPRICE " +
                            " UNION ALL " +
                            " SELECT A.OFFICE as REOFFICE,B.OFFICE as EXEOFFICE,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY, H_LEAVEHOSCHARGE_DETAIL.UNITPRICE," +
                            " SUM(AMOUNT) AS CHARGECOUNT,SUM(H_LEAVEHOSCHARGE_DETAIL.MONEY) AS MONEY" +
                            " FROM D_SUMMARY_INFO,H_LEAVEHOSCHARGE_DETAIL,H_LEAVEHOS_RECORD,T_OFFICE A , T_OFFICE B" +
                            " WHERE D_SUMMARY_INFO.ITEMID = H_LEAVEHOSCHARGE_DETAIL.ITEMID AND H_LEAVEHOSCHARGE_DETAIL.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK=H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                            " AND H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE>=@STARTTIME AND H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE <=@ENDTIME" +
                            " AND H_LEAVEHOSCHARGE_DETAIL.BILLOFOFFICEID <>'' AND D_SUMMARY_INFO.ITEMID = @ITEMID AND H_LEAVEHOSCHARGE_DETAIL.BILLOFOFFICEID = A.OFFICEID and " +
                            " H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID =B.OFFICEID " +
                            " GROUP BY A.OFFICE,B.OFFICE,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO, H_LEAVEHOSCHARGE_DETAIL.UNITPRICE) A " +
                            " GROUP BY REOFFICE,EXEOFFICE,A.ITEMID,A.CODENO,A.CHARGEITEM,A.REPORTITEM,A.SUMMARY,UNITPRICE " +
                            " ORDER BY REOFFICE,EXEOFFICE,A.SUMMARY ,A.CODENO,A.ITEMID,A.REPORTITEM,A.CHARGEITEM";
                    }

                    // These three parameters are added whichever of the two texts was chosen. The
                    // date strings go through Convert.ToDateTime, which turns a null string into
                    // DateTime.MinValue and throws FormatException on an unparseable value; that
                    // exception is caught below.
                    ocQuerySqlCol = new QueryParameterCollection(3);
                    ocQuerySqlCol.Add("@STARTTIME", Convert.ToDateTime(startTime));
                    // The window is inclusive at both ends. An end value with no time part
                    // converts to midnight, so charges later on that day fall outside the window.
                    ocQuerySqlCol.Add("@ENDTIME", Convert.ToDateTime(endTime));
                    ocQuerySqlCol.Add("@ITEMID", itemID);
                    // Both type branches pass the same table name, H_INHOSCHARGE_DETAIL, to
                    // ExecuteDataset, even though the rows combine in-hospital and leave details.
                    data.ExecuteDataset(strSQL, ocQuerySqlCol, ds, "H_INHOSCHARGE_DETAIL");
                }
                else if (type == "科室")//科室类型
                {
                    // Department mode. A charge belongs to the department in OCCUROFFICEID when
                    // that column is filled, and otherwise to the department in BILLOFOFFICEID.
                    if (itemID == "全部")
                    {
                        // There are four inner SELECTs, two per detail table. One matches
                        // @OFFICEID on BILLOFOFFICEID where OCCUROFFICEID is NULL or blank after
                        // LTRIM. The other matches it on OCCUROFFICEID where that column is
                        // non-blank. The blank tests are opposite, so no row is counted by both
                        // halves. Example: a row billed by office P with OCCUROFFICEID Q is
                        // excluded when querying P and included when querying Q. Its REOFFICE then
                        // shows Q's name, because A is joined on OCCUROFFICEID in that half. For a
                        // NULL OCCUROFFICEID, LTRIM(...)='' is unknown, so the explicit IS NULL
                        // test is what keeps such rows.
                        strSQL = "SELECT REOFFICE,EXEOFFICE,A.ITEMID,A.CODENO,A.CHARGEITEM,A.REPORTITEM,A.SUMMARY,UNITPRICE, SUM(CHARGECOUNT) AS CHARGECOUNT,SUM(A.MONEY) AS MONEY " +
                                    "FROM " +
                                    " ( SELECT A.OFFICE as REOFFICE,B.OFFICE as EXEOFFICE,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY, H_INHOSCHARGE_DETAIL.UNITPRICE," +
                                    " SUM(AMOUNT) AS CHARGECOUNT,SUM(H_INHOSCHARGE_DETAIL.MONEY) AS MONEY " +
                                    " FROM D_SUMMARY_INFO,H_INHOSCHARGE_DETAIL,H_INHOS_RECORD,T_OFFICE A , T_OFFICE B" +
                                    " WHERE D_SUMMARY_INFO.ITEMID = H_INHOSCHARGE_DETAIL.ITEMID AND H_INHOSCHARGE_DETAIL.INHOSID=H_INHOS_RECORD.INHOSID AND H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK=H_INHOS_RECORD.CURRENTINHOSMARK " +
                                    " AND H_INHOSCHARGE_DETAIL.OPERATEDATE>=@STARTTIME AND H_INHOSCHARGE_DETAIL.OPERATEDATE <=@ENDTIME " +
                                    " AND H_INHOSCHARGE_DETAIL.BILLOFOFFICEID = @OFFICEID AND H_INHOSCHARGE_DETAIL.BILLOFOFFICEID = A.OFFICEID and " +
                                    " H_INHOSCHARGE_DETAIL.EXECOFFICEID = B.OFFICEID " +
                                    " AND (LTRIM(OCCUROFFICEID)='' OR H_INHOSCHARGE_DETAIL.OCCUROFFICEID IS NULL)" +
                                    " GROUP BY A.OFFICE,B.OFFICE,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO, H_INHOSCHARGE_DETAIL.UNITPRICE " +
                                    " UNION ALL " +
                                    " SELECT A.OFFICE as REOFFICE,B.OFFICE as EXEOFFICE,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY, H_INHOSCHARGE_DETAIL.UNITPRICE," +
                                    " SUM(AMOUNT) AS CHARGECOUNT,SUM(H_INHOSCHARGE_DETAIL.MONEY) AS MONEY " +
                                    " FROM D_SUMMARY_INFO,H_INHOSCHARGE_DETAIL,H_INHOS_RECORD,T_OFFICE A , T_OFFICE B" +
                                    " WHERE D_SUMMARY_INFO.ITEMID = H_INHOSCHARGE_DETAIL.ITEMID AND H_INHOSCHARGE_DETAIL.INHOSID=H_INHOS_RECORD.INHOSID AND H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK=H_INHOS_RECORD.CURRENTINHOSMARK " +
                                    " AND H_INHOSCHARGE_DETAIL.OPERATEDATE>=@STARTTIME AND H_INHOSCHARGE_DETAIL.OPERATEDATE <=@ENDTIME " +
                                    " AND H_INHOSCHARGE_DETAIL.OCCUROFFICEID = @OFFICEID AND H_INHOSCHARGE_DETAIL.OCCUROFFICEID = A.OFFICEID and " +
                                    " H_INHOSCHARGE_DETAIL.EXECOFFICEID = B.OFFICEID" +
                                    " AND LTRIM(OCCUROFFICEID) <> '' AND H_INHOSCHARGE_DETAIL.OCCUROFFICEID IS NOT NULL" +
                                    " GROUP BY A.OFFICE,B.OFFICE,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO, H_INHOSCHARGE_DETAIL.UNITPRICE " +
                                    " UNION ALL " +
                                    " SELECT A.OFFICE as REOFFICE,B.OFFICE as EXEOFFICE,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY, H_LEAVEHOSCHARGE_DETAIL.UNITPRICE," +
                                    " SUM(AMOUNT) AS CHARGECOUNT,SUM(H_LEAVEHOSCHARGE_DETAIL.MONEY) AS MONEY" +
                                    " FROM D_SUMMARY_INFO,H_LEAVEHOSCHARGE_DETAIL,H_LEAVEHOS_RECORD,T_OFFICE A , T_OFFICE B" +
                                    " WHERE D_SUMMARY_INFO.ITEMID = H_LEAVEHOSCHARGE_DETAIL.ITEMID AND H_LEAVEHOSCHARGE_DETAIL.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK=H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                                    " AND H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE>=@STARTTIME AND H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE <=@ENDTIME" +
                                    " AND H_LEAVEHOSCHARGE_DETAIL.BILLOFOFFICEID = @OFFICEID AND H_LEAVEHOSCHARGE_DETAIL.BILLOFOFFICEID = A.OFFICEID and " +
                                    "  H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID = B.OFFICEID " +
                                    " AND (LTRIM(OCCUROFFICEID)='' OR H_LEAVEHOSCHARGE_DETAIL.OCCUROFFICEID IS NULL)" +
                                    " GROUP BY A.OFFICE,B.OFFICE,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO, H_LEAVEHOSCHARGE_DETAIL.UNITPRICE " +
                                    " UNION ALL " +
                                    " SELECT A.OFFICE as REOFFICE,B.OFFICE as EXEOFFICE,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY, H_LEAVEHOSCHARGE_DETAIL.UNITPRICE," +
                                    " SUM(AMOUNT) AS CHARGECOUNT,SUM(H_LEAVEHOSCHARGE_DETAIL.MONEY) AS MONEY" +
                                    " FROM D_SUMMARY_INFO,H_LEAVEHOSCHARGE_DETAIL,H_LEAVEHOS_RECORD,T_OFFICE A , T_OFFICE B" +
                                    " WHERE D_SUMMARY_INFO.ITEMID = H_LEAVEHOSCHARGE_DETAIL.ITEMID AND H_LEAVEHOSCHARGE_DETAIL.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK=H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                                    " AND H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE>=@STARTTIME AND H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE <=@ENDTIME" +
                                    " AND H_LEAVEHOSCHARGE_DETAIL.OCCUROFFICEID = @OFFICEID AND H_LEAVEHOSCHARGE_DETAIL.OCCUROFFICEID = A.OFFICEID and " +
                                    " H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID = B.OFFICEID" +
                                    " AND LTRIM(OCCUROFFICEID) <> '' AND " +
                                    " H_LEAVEHOSCHARGE_DETAIL.OCCUROFFICEID IS NOT NULL" +
                                    " GROUP BY A.OFFICE,B.OFFICE,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO, H_LEAVEHOSCHARGE_DETAIL.UNITPRICE) A " +
                                    " GROUP BY REOFFICE,EXEOFFICE,A.ITEMID,A.CODENO,A.CHARGEITEM,A.REPORTITEM,A.SUMMARY,UNITPRICE " +
                                    " ORDER BY REOFFICE,EXEOFFICE,A.SUMMARY ,A.ITEMID,A.CODENO,A.REPORTITEM,A.CHARGEITEM";
                    }
                    else
                    {
                        // Applies the same department rule with the extra filter
                        // D_SUMMARY_INFO.ITEMID = @ITEMID in all four inner SELECTs. The outer
                        // regrouping and ordering are unchanged from the all-items department
                        // text.
                        strSQL = "SELECT REOFFICE,EXEOFFICE,A.ITEMID,A.CODENO,A.CHARGEITEM,A.REPORTITEM,A.SUMMARY,UNITPRICE, SUM(CHARGECOUNT) AS CHARGECOUNT,SUM(A.MONEY) AS MONEY " +
                            "FROM " +
                            " ( SELECT A.OFFICE as REOFFICE,B.OFFICE as EXEOFFICE,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY, H_INHOSCHARGE_DETAIL.UNITPRICE," +
                            " SUM(AMOUNT) AS CHARGECOUNT,SUM(H_INHOSCHARGE_DETAIL.MONEY) AS MONEY " +
                            " FROM D_SUMMARY_INFO,H_INHOSCHARGE_DETAIL,H_INHOS_RECORD,T_OFFICE A , T_OFFICE B" +
                            " WHERE D_SUMMARY_INFO.ITEMID = H_INHOSCHARGE_DETAIL.ITEMID AND H_INHOSCHARGE_DETAIL.INHOSID=H_INHOS_RECORD.INHOSID AND H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK=H_INHOS_RECORD.CURRENTINHOSMARK " +
                            " AND H_INHOSCHARGE_DETAIL.OPERATEDATE>=@STARTTIME AND H_INHOSCHARGE_DETAIL.OPERATEDATE <=@ENDTIME  AND D_SUMMARY_INFO.ITEMID = @ITEMID " +
                            " AND H_INHOSCHARGE_DETAIL.BILLOFOFFICEID = @OFFICEID AND H_INHOSCHARGE_DETAIL.BILLOFOFFICEID = A.OFFICEID and H_INHOSCHARGE_DETAIL.EXECOFFICEID = B.OFFICEID " +
                            " AND (LTRIM(OCCUROFFICEID)='' OR H_INHOSCHARGE_DETAIL.OCCUROFFICEID IS NULL)" +
                            " GROUP BY A.OFFICE,B.OFFICE,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO, H_INHOSCHARGE_DETAIL.UNITPRICE " +
                            " UNION ALL " +
                            " SELECT A.OFFICE as REOFFICE,B.OFFICE as EXEOFFICE,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY, H_INHOSCHARGE_DETAIL.UNITPRICE," +
                            " SUM(AMOUNT) AS CHARGECOUNT,SUM(H_INHOSCHARGE_DETAIL.MONEY) AS MONEY " +
                            " FROM D_SUMMARY_INFO,H_INHOSCHARGE_DETAIL,H_INHOS_RECORD,T_OFFICE A , T_OFFICE B" +
                            " WHERE D_SUMMARY_INFO.ITEMID = H_INHOSCHARGE_DETAIL.ITEMID AND H_INHOSCHARGE_DETAIL.INHOSID=H_INHOS_RECORD.INHOSID AND H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK=H_INHOS_RECORD.CURRENTINHOSMARK " +
                            " AND H_INHOSCHARGE_DETAIL.OPERATEDATE>=@STARTTIME AND H_INHOSCHARGE_DETAIL.OPERATEDATE <=@ENDTIME AND D_SUMMARY_INFO.ITEMID = @ITEMID " +
                            " AND H_INHOSCHARGE_DETAIL.OCCUROFFICEID = @OFFICEID AND H_INHOSCHARGE_DETAIL.OCCUROFFICEID = A.OFFICEID and H_INHOSCHARGE_DETAIL.EXECOFFICEID = B.OFFICEID " +
                            " AND LTRIM(OCCUROFFICEID) <> '' AND H_INHOSCHARGE_DETAIL.OCCUROFFICEID IS NOT NULL " +
                            " GROUP BY A.OFFICE,B.OFFICE,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO, H_INHOSCHARGE_DETAIL.UNITPRICE " +
                            " UNION ALL " +
                            " SELECT A.OFFICE as REOFFICE,B.OFFICE as EXEOFFICE,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY, H_LEAVEHOSCHARGE_DETAIL.UNITPRICE," +
                            " SUM(AMOUNT) AS CHARGECOUNT,SUM(H_LEAVEHOSCHARGE_DETAIL.MONEY) AS MONEY" +
                            " FROM D_SUMMARY_INFO,H_LEAVEHOSCHARGE_DETAIL,H_LEAVEHOS_RECORD,T_OFFICE A , T_OFFICE B" +
                            " WHERE D_SUMMARY_INFO.ITEMID = H_LEAVEHOSCHARGE_DETAIL.ITEMID AND H_LEAVEHOSCHARGE_DETAIL.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK=H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                            " AND H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE>=@STARTTIME AND H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE <=@ENDTIME AND D_SUMMARY_INFO.ITEMID = @ITEMID " +
                            " AND H_LEAVEHOSCHARGE_DETAIL.BILLOFOFFICEID = @OFFICEID AND H_LEAVEHOSCHARGE_DETAIL.BILLOFOFFICEID = A.OFFICEID and H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID = B.OFFICEID " +
                            " AND (LTRIM(OCCUROFFICEID)='' OR H_LEAVEHOSCHARGE_DETAIL.OCCUROFFICEID IS NULL)" +
                            " GROUP BY A.OFFICE,B.OFFICE,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO, H_LEAVEHOSCHARGE_DETAIL.UNITPRICE " +
                            " UNION ALL " +
                            " SELECT A.OFFICE as REOFFICE,B.OFFICE as EXEOFFICE,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY, H_LEAVEHOSCHARGE_DETAIL.UNITPRICE," +
                            " SUM(AMOUNT) AS CHARGECOUNT,SUM(H_LEAVEHOSCHARGE_DETAIL.MONEY) AS MONEY" +
                            " FROM D_SUMMARY_INFO,H_LEAVEHOSCHARGE_DETAIL,H_LEAVEHOS_RECORD,T_OFFICE A , T_OFFICE B" +
                            " WHERE D_SUMMARY_INFO.ITEMID = H_LEAVEHOSCHARGE_DETAIL.ITEMID AND H_LEAVEHOSCHARGE_DETAIL.INHOSID=H_LEAVEHOS_RECORD.INHOSID AND H_LEAVEHOSCHARGE_DETAIL.CURRENTINHOSMARK=H_LEAVEHOS_RECORD.CURRENTINHOSMARK " +
                            " AND H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE>=@STARTTIME AND H_LEAVEHOSCHARGE_DETAIL.OPERATEDATE <=@ENDTIME AND D_SUMMARY_INFO.ITEMID = @ITEMID " +
                            " AND H_LEAVEHOSCHARGE_DETAIL.OCCUROFFICEID = @OFFICEID AND H_LEAVEHOSCHARGE_DETAIL.OCCUROFFICEID = A.OFFICEID and H_LEAVEHOSCHARGE_DETAIL.EXECOFFICEID = B.OFFICEID " +
                            " AND LTRIM(OCCUROFFICEID) <> '' AND " +
                            " H_LEAVEHOSCHARGE_DETAIL.OCCUROFFICEID IS NOT NULL" +
                            " GROUP BY A.OFFICE,B.OFFICE,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.REPORTITEM,D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.ITEMID,D_SUMMARY_INFO.CODENO, H_LEAVEHOSCHARGE_DETAIL.UNITPRICE) A " +
                           " GROUP BY REOFFICE,EXEOFFICE,A.ITEMID,A.CODENO,A.CHARGEITEM,A.REPORTITEM,A.SUMMARY,UNITPRICE " +
                            " ORDER BY REOFFICE,EXEOFFICE,A.SUMMARY ,A.ITEMID,A.CODENO,A.REPORTITEM,A.CHARGEITEM";
                    }

                    // Four parameters are bound for both department texts. officeID feeds
                    // @OFFICEID, which both halves of each detail table compare against.
                    ocQuerySqlCol = new QueryParameterCollection(4);
                    ocQuerySqlCol.Add("@OFFICEID", officeID);
                    // Same inclusive date window and conversion rules as in whole-hospital mode.
                    ocQuerySqlCol.Add("@STARTTIME", Convert.ToDateTime(startTime));
                    ocQuerySqlCol.Add("@ENDTIME", Convert.ToDateTime(endTime));
                    ocQuerySqlCol.Add("@ITEMID", itemID);
                    // The result uses the same table name as whole-hospital mode, so callers read
                    // one name for either type.
                    data.ExecuteDataset(strSQL, ocQuerySqlCol, ds, "H_INHOSCHARGE_DETAIL");
                }

                // If type matched neither literal, this returns an empty DataSet with no query
                // run.
                return ds;
            }
            catch (Exception ex)
            {
                // The original exception becomes the inner exception, so its type and stack trace
                // stay available; only its message is copied to the new one.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns one row per D_SUMMARY_INFO.SUMMARY category for a single stay, with the patient
        /// name, the stay id and the summed MONEY for that category. The patient comes from
        /// H_INHOS_RECORD.DIAGNOSEID joined to T_PATIENT_INFO. Only H_INHOSCHARGE_DETAIL is read,
        /// with no date window and no CURRENTINHOSMARK match. Example: items of money 10 and 5 that
        /// both map to category S give one row for S with MONEY 15.
        /// </summary>
        public System.Data.DataSet GetPatientChargeAccountByInHosID(string InHosID)
        {
            try
            {
                System.Data.DataSet ds = new DataSet();
                string strSQL = "";
                // All joins are inner, so a detail row drops out of the sums if its ITEMID has no
                // D_SUMMARY_INFO row or its stay's DIAGNOSEID has no patient row. PATIENTNAME and
                // INHOSID are in the GROUP BY so they can appear in the SELECT next to the summed
                // money. Rows are sorted by category name.
                strSQL = " SELECT T_PATIENT_INFO.PATIENTNAME,H_INHOSCHARGE_DETAIL.INHOSID, " +
                        " D_SUMMARY_INFO.SUMMARY,SUM(H_INHOSCHARGE_DETAIL.MONEY) AS MONEY " +
                        " FROM H_INHOSCHARGE_DETAIL,D_SUMMARY_INFO,T_PATIENT_INFO,H_INHOS_RECORD " +
                        " WHERE H_INHOSCHARGE_DETAIL.INHOSID = H_INHOS_RECORD.INHOSID " +
                        " AND H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID " +
                        " AND H_INHOSCHARGE_DETAIL.ITEMID = D_SUMMARY_INFO.ITEMID " +
                        " AND H_INHOSCHARGE_DETAIL.INHOSID =:INHOSID  " +
                        "  GROUP BY PATIENTNAME,H_INHOSCHARGE_DETAIL.INHOSID,SUMMARY" +
                        " ORDER BY SUMMARY ";
                QueryParameterCollection ocQuerySqlCol = new QueryParameterCollection(1);
                // The placeholder in the text uses a colon prefix, so the parameter must be named
                // :INHOSID exactly to bind; the first method uses @-prefixed names instead.
                ocQuerySqlCol.Add(":INHOSID", InHosID);
                // The result table is named H_INHOSCHARGE_DETAIL, the same as in the first method.
                data.ExecuteDataset(strSQL, ocQuerySqlCol, ds, "H_INHOSCHARGE_DETAIL");

                return ds;
            }
            catch (Exception ex)
            {
                // Failures are wrapped the same way as in the first method, keeping the original
                // as the inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
