/*
 * Builds and runs read-only SELECT reports over drug-dispensing records. Each method assembles one
 * SQL string and a QueryParameterCollection, then passes both, with a new DataSet, to the class's
 * data field through ExecuteDataset. Every query combines several dispensing tables with UNION ALL
 * (P_INHOSSENDLEECHDOM and P_LEAVEHOSSENDLEECHDOM, plus P_DIAGSENDLEECHDOM for the office reports)
 * and inner-joins each row to T_CODEX_DETAIL and T_CODEX by drug number. Rows are kept only when
 * OPERATEDATE is at or after startTime and strictly before endTime. Inner selects aggregate per
 * source table, and an outer select regroups the union so matching rows from different tables
 * collapse into one. Any exception is rethrown as LogonException with the original attached.
 */
using System;
using System.Data ;
using System.Data.OleDb ;
using System.Data.SqlClient  ;
using Sylatro.ExceptionManagement;
using Sylatro.Framework ;
using Sylatro.Data ;
using EntityData.His.Pharmacy ;
namespace EntityDAO.His.Pharmacy
{
    /// <summary>
    /// 住院发药明细ADO操作数据类
    /// </summary>
    public partial class InHosSendLeechdomDAO : IEntityDAO
    {
        /// <summary>
        /// 查询出库科室医师中药汇总表
        /// </summary>
        public DataSet FindInHosDoctorLeechdomSum(string startTime, string endTime, string pharmacyId, string condition, int state)
        {
            // strSql collects the optional WHERE fragments. The same text is appended to both
            // union branches, so a filter applies equally to the inpatient and the leave-hospital
            // table.
            string strSql = string.Empty;
            string table = string.Empty;
            DataSet ds = new DataSet();

            // state chooses the column that @CONDITION is compared with: 0 matches TC.RECIPROCITY,
            // and any other value matches the detail drug number TD.LEECHDOMDETAILNO. One of the
            // two branches always runs, so @CONDITION always appears in the SQL and is always
            // bound below.
            if (0 == state)
            {
                strSql = " AND TC.RECIPROCITY = @CONDITION";
            }
            else
            {
                strSql = " AND TD.LEECHDOMDETAILNO = @CONDITION";
            }

            // An empty pharmacyId adds no pharmacy filter, so all pharmacies are included. A null
            // pharmacyId is not equal to "", so it takes the else branch and adds the filter, and
            // the parameter is then bound as an empty string.
            if ("" == pharmacyId)
            {
                strSql = strSql ?? "";
            }
            else
            {
                strSql = strSql + " AND P.EXECPHARMACYID = @PHARMACYID";
            }

            try
            {
                QueryParameterCollection queryParamCol = new QueryParameterCollection();

                // Each inner select sums AMOUNT and MONEY per doctor (BILLOFDOCTORID joined to
                // T_USERS), per drug and per unit price. The outer select regroups the UNION ALL
                // result on the same keys, so identical lines from both tables merge. For example,
                // 3 units from one table and 2 units of the same drug at the same price from the
                // other become one row with AMOUNT 5. A different unit price stays a separate row.
                // MONEY and RETAILPRICE are rounded to 2 decimals, RECIPROCITY is returned as
                // LEECHDOMCLASS, and rows are ordered by CUSTOMNO.
                table = "SELECT USERID,USERNAME,LEECHDOMNO,RECIPROCITY  LEECHDOMCLASS,LEECHDOMUSE,TRADENAME,DOSAGETYPE,SPECS,UNIT,"
                    + "SUM(AMOUNT)  AMOUNT,ROUND(RETAILPRICE,2)  RETAILPRICE,ROUND(SUM(MONEY),2)  MONEY,LEECHDOMALIAS,CUSTOMNO "
                    + "FROM ("
                    + "SELECT TU.USERID,TU.USERNAME,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,"
                    + "SUM(P.AMOUNT)  AMOUNT,P.UNITPRICE  RETAILPRICE,"
                    + "SUM(MONEY)  MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO "
                    + "FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_USERS  TU "
                    + "WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO "
                    + "AND TC.LEECHDOMNO = TD.LEECHDOMNO	"
                    + "AND P.OPERATEDATE >= @STARTTIME "
                    + "AND P.OPERATEDATE < @ENDTIME "
                    + "AND P.BILLOFDOCTORID = TU.USERID" + strSql
                    + " GROUP BY TU.USERID,TU.USERNAME,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,"
                    + "TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO "
                    + "UNION ALL "
                    + "SELECT TU.USERID,TU.USERNAME,P.LEECHDOMNO,TC.RECIPROCITY,TC.LEECHDOMUSE,TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.UNIT,"
                    + "SUM(P.AMOUNT)  AMOUNT,P.UNITPRICE  RETAILPRICE,"
                    + "SUM(MONEY)  MONEY,TC.LEECHDOMALIAS,TD.CUSTOMNO "
                    + "FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_USERS  TU "
                    + "WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO "
                    + "AND TC.LEECHDOMNO = TD.LEECHDOMNO	"
                    + "AND P.OPERATEDATE >= @STARTTIME "
                    + "AND P.OPERATEDATE < @ENDTIME "
                    + "AND P.BILLOFDOCTORID = TU.USERID" + strSql
                    + " GROUP BY TU.USERID,TU.USERNAME,TC.RECIPROCITY,P.LEECHDOMNO,TC.LEECHDOMUSE,TD.TRADENAME,"
                    + "TC.DOSAGETYPE,TD.SPECS,TD.UNIT,P.UNITPRICE,TC.LEECHDOMALIAS,TD.CUSTOMNO)T  "
                    + "GROUP BY USERID,USERNAME,RECIPROCITY,LEECHDOMNO,LEECHDOMUSE,TRADENAME,"
                    + "DOSAGETYPE,SPECS,UNIT,RETAILPRICE,LEECHDOMALIAS,CUSTOMNO ORDER BY CUSTOMNO"
                    ;

                queryParamCol.Add("@STARTTIME", startTime);
                queryParamCol.Add("@ENDTIME", endTime);
                // A null condition is bound as an empty string, which matches only rows whose
                // compared column is ''.
                queryParamCol.Add("@CONDITION", condition ?? string.Empty);
                // @PHARMACYID is bound only when the fragment that names it was appended above.
                // This test mirrors that one, including the null case.
                if ("" != pharmacyId)
                {
                    queryParamCol.Add("@PHARMACYID", pharmacyId ?? string.Empty);
                }

                return (this.data.ExecuteDataset(table, queryParamCol, ds));
            }
            catch (Exception ex)
            {
                // Every failure, whether in building parameters or in running the query, is
                // rethrown as LogonException. The original message is kept and the original
                // exception becomes the inner one, so callers only need to catch this type.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询出库药房药品汇总表
        /// </summary>
        public DataSet FindSendLeechdomSum(string startTime, string endTime)
        {
            string table = string.Empty;
            DataSet ds = new DataSet();

            try
            {
                QueryParameterCollection queryParamCol = new QueryParameterCollection();

                // Five branches credit money to an office. Outpatient rows are credited to
                // REGISTEROFFICEID and summed from TOTALMONEY. Inpatient and leave-hospital rows
                // are credited to OCCUROFFICEID when it is set, otherwise to BILLOFOFFICEID. The
                // '' OR IS NULL test in the billing branches keeps a row with a set OCCUROFFICEID
                // out of those branches. A null OCCUROFFICEID cannot satisfy the equality join in
                // the other branch. So each row is counted in at most one branch, and rows whose
                // office id has no T_OFFICE record are dropped by the inner join.
                table = "SELECT OFFICE,OFFICEID,ROUND(SUM(MONEY),2)  MONEY "
                    + "FROM ("
						+ "SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(TOTALMONEY),2)  MONEY "
                        + "FROM P_DIAGSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF "
						+ "WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO "
						+ "AND TC.LEECHDOMNO = TD.LEECHDOMNO "
						+ "AND P.OPERATEDATE >= @STARTTIME "
						+ "AND P.OPERATEDATE < @ENDTIME "
				        + "AND P.REGISTEROFFICEID = TF.OFFICEID "
						+ "GROUP BY TF.OFFICE,TF.OFFICEID "
						+ "UNION ALL "
						+ "SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2)  MONEY "
						+ "FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF "
						+ "WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO "
						+ "AND TC.LEECHDOMNO = TD.LEECHDOMNO "
						+ "AND P.OPERATEDATE >= @STARTTIME "
						+ "AND P.OPERATEDATE < @ENDTIME "
						+ "AND P.BILLOFOFFICEID = TF.OFFICEID "
				        + "AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) "
						+ "GROUP BY TF.OFFICE,TF.OFFICEID "
                        + "UNION ALL "
						+ "SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2)  MONEY "
						+ "FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF "
						+ "WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO "
						+ "AND TC.LEECHDOMNO = TD.LEECHDOMNO "
						+ "AND P.OPERATEDATE >= @STARTTIME "
						+ "AND P.OPERATEDATE < @ENDTIME "
						+ "AND P.OCCUROFFICEID = TF.OFFICEID "
						+ "GROUP BY TF.OFFICE,TF.OFFICEID "
						+ "UNION ALL "
						+ "SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2)  MONEY "
						+ "FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF "
						+ "WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO "
						+ "AND TC.LEECHDOMNO = TD.LEECHDOMNO "
						+ "AND P.OPERATEDATE >= @STARTTIME "
						+ "AND P.OPERATEDATE < @ENDTIME "
						+ "AND P.BILLOFOFFICEID = TF.OFFICEID "
				        + "AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) "
						+ "GROUP BY TF.OFFICE,TF.OFFICEID "
                        + "UNION ALL "
						+ "SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2)  MONEY "
						+ "FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF "
						+ "WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO "
						+ "AND TC.LEECHDOMNO = TD.LEECHDOMNO "
						+ "AND P.OPERATEDATE >= @STARTTIME "
						+ "AND P.OPERATEDATE < @ENDTIME "
						+ "AND P.OCCUROFFICEID = TF.OFFICEID "
                        + "GROUP BY TF.OFFICE,TF.OFFICEID"
					+ ")T GROUP BY OFFICE,OFFICEID ORDER BY OFFICE"
					;

                // Only the date range is bound, so all pharmacies and offices are included.
                queryParamCol.Add("@STARTTIME", startTime);
                queryParamCol.Add("@ENDTIME", endTime);

                // The result has one row per office, ordered by office name. Each branch rounds
                // its sum to 2 decimals before the outer SUM rounds again. For example, branch
                // totals of 10.004 and 5.004 give 10.00 + 5.00 = 15.00, not the 15.01 that
                // rounding the raw 15.008 would give.
                return (this.data.ExecuteDataset(table, queryParamCol, ds));
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindSendLeechdomSum(string startTime, string endTime, string pharmacyId, string officeId)
        {
            string strSql = string.Empty;
            string table = string.Empty;
            DataSet ds = new DataSet();
            // The collection is created before the try because the pharmacy branch below adds a
            // parameter to it while it builds strSql.
            QueryParameterCollection queryParamCol = new QueryParameterCollection();

            try
            {
                // An empty pharmacyId adds no filter. Otherwise the fragment compares the
                // unqualified EXECPHARMACYID column, is appended to all five branches, and its
                // parameter is bound at once. A null pharmacyId is not equal to string.Empty, so
                // it also reaches the else branch and is bound as an empty string.
                if (string.Empty == pharmacyId)
                {
                    strSql = "";
                }
                else
                {
                    strSql = " AND EXECPHARMACYID = @PHARMACYID";
                    queryParamCol.Add("@PHARMACYID", pharmacyId ?? string.Empty);
                }
                

                // strSql is spliced in just before each GROUP BY. Each fragment therefore starts
                // with a space before AND, and the text that follows starts with " GROUP BY", so
                // the SQL stays well formed when strSql is empty. The outpatient branch also
                // compares REGISTEROFFICEID with @OFFICEID, besides joining it to T_OFFICE.
                table = "SELECT OFFICE,OFFICEID,ROUND(SUM(MONEY),2)  MONEY "
                    + "FROM ("
						+ "SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(TOTALMONEY),2)  MONEY "
                        + "FROM P_DIAGSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF "
						+ "WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO "
						+ "AND TC.LEECHDOMNO = TD.LEECHDOMNO "
                        + "AND P.REGISTEROFFICEID = @OFFICEID "
						+ "AND P.OPERATEDATE >= @STARTTIME "
						+ "AND P.OPERATEDATE < @ENDTIME "
                        + "AND P.REGISTEROFFICEID = TF.OFFICEID" + strSql
						+ " GROUP BY TF.OFFICE,TF.OFFICEID "
						+ "UNION ALL "
						+ "SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2)  MONEY "
						+ "FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF "
						+ "WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO "
						+ "AND TC.LEECHDOMNO = TD.LEECHDOMNO "
						+ "AND P.OPERATEDATE >= @STARTTIME "
						+ "AND P.OPERATEDATE < @ENDTIME "
						+ "AND P.BILLOFOFFICEID = TF.OFFICEID "
                        + "AND P.BILLOFOFFICEID = :OFFICEID "
				        + "AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL)" + strSql
						+ " GROUP BY TF.OFFICE,TF.OFFICEID "
                        + "UNION ALL "
						+ "SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2)  MONEY "
						+ "FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF "
						+ "WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO "
						+ "AND TC.LEECHDOMNO = TD.LEECHDOMNO "
						+ "AND P.OPERATEDATE >= @STARTTIME "
						+ "AND P.OPERATEDATE < @ENDTIME "
						+ "AND P.OCCUROFFICEID = TF.OFFICEID "
                        + "AND P.OCCUROFFICEID = :OFFICEID" + strSql
						+ " GROUP BY TF.OFFICE,TF.OFFICEID "
						+ "UNION ALL "
						+ "SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2)  MONEY "
						+ "FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF "
						+ "WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO "
						+ "AND TC.LEECHDOMNO = TD.LEECHDOMNO "
						+ "AND P.OPERATEDATE >= @STARTTIME "
						+ "AND P.OPERATEDATE < @ENDTIME "
						+ "AND P.BILLOFOFFICEID = TF.OFFICEID "
                        + "and P.BILLOFOFFICEID = :OFFICEID "
				        + "AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL)" + strSql
						+ " GROUP BY TF.OFFICE,TF.OFFICEID "
                        + "UNION ALL "
						+ "SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2)  MONEY "
						+ "FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF "
						+ "WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO "
						+ "AND TC.LEECHDOMNO = TD.LEECHDOMNO "
						+ "AND P.OPERATEDATE >= @STARTTIME "
						+ "AND P.OPERATEDATE < @ENDTIME "
						+ "AND P.OCCUROFFICEID = TF.OFFICEID "
                        + "AND P.OCCUROFFICEID = :OFFICEID" + strSql
                        + " GROUP BY TF.OFFICE,TF.OFFICEID"
					+ ")T GROUP BY OFFICE,OFFICEID ORDER BY OFFICE"
					;

                queryParamCol.Add("@STARTTIME", startTime);
                queryParamCol.Add("@ENDTIME", endTime);
                // Unlike pharmacyId, officeId has no empty or null check and is always bound as
                // given.
                queryParamCol.Add("@OFFICEID", officeId);

                return (this.data.ExecuteDataset(table, queryParamCol, ds));
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询出库药房药品汇总表
        /// </summary>
        public DataSet FindSendLeechdomSum(string startTime, string endTime, string pharmacyId)
        {
            string strSql = string.Empty;
            string table = string.Empty;
            DataSet ds = new DataSet();

            try
            {
                QueryParameterCollection queryParamCol = new QueryParameterCollection();

                // Uses the same five branches as the two-argument overload, and every branch also
                // requires P.EXECPHARMACYID = @PHARMACYID. There is no empty check here, so an
                // empty pharmacyId is compared literally and matches only rows whose
                // EXECPHARMACYID is ''.
                table = "SELECT OFFICE,OFFICEID,ROUND(SUM(MONEY),2)  MONEY "
                    + "FROM ("
						+ "SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(TOTALMONEY),2)  MONEY "
                        + "FROM P_DIAGSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF "
						+ "WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO "
						+ "AND TC.LEECHDOMNO = TD.LEECHDOMNO "
						+ "AND P.OPERATEDATE >= @STARTTIME "
						+ "AND P.OPERATEDATE < @ENDTIME "
				        + "AND P.REGISTEROFFICEID = TF.OFFICEID "
                        + "AND P.EXECPHARMACYID = @PHARMACYID "
						+ "GROUP BY TF.OFFICE,TF.OFFICEID "
						+ "UNION ALL "
						+ "SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2)  MONEY "
						+ "FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF "
						+ "WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO "
						+ "AND TC.LEECHDOMNO = TD.LEECHDOMNO "
						+ "AND P.OPERATEDATE >= @STARTTIME "
						+ "AND P.OPERATEDATE < @ENDTIME "
						+ "AND P.BILLOFOFFICEID = TF.OFFICEID "
                        + "AND P.EXECPHARMACYID = @PHARMACYID "
				        + "AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) "
						+ "GROUP BY TF.OFFICE,TF.OFFICEID "
                        + "UNION ALL "
						+ "SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2)  MONEY "
						+ "FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF "
						+ "WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO "
						+ "AND TC.LEECHDOMNO = TD.LEECHDOMNO "
						+ "AND P.OPERATEDATE >= @STARTTIME "
						+ "AND P.OPERATEDATE < @ENDTIME "
						+ "AND P.OCCUROFFICEID = TF.OFFICEID "
                        + "AND P.EXECPHARMACYID = @PHARMACYID "
						+ "GROUP BY TF.OFFICE,TF.OFFICEID "
						+ "UNION ALL "
						+ "SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2)  MONEY "
						+ "FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF "
						+ "WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO "
						+ "AND TC.LEECHDOMNO = TD.LEECHDOMNO "
						+ "AND P.OPERATEDATE >= @STARTTIME "
						+ "AND P.OPERATEDATE < @ENDTIME "
						+ "AND P.BILLOFOFFICEID = TF.OFFICEID "
                        + "AND P.EXECPHARMACYID = @PHARMACYID "
				        + "AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) "
						+ "GROUP BY TF.OFFICE,TF.OFFICEID "
                        + "UNION ALL "
						+ "SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2)  MONEY "
						+ "FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF "
						+ "WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO "
						+ "AND TC.LEECHDOMNO = TD.LEECHDOMNO "
						+ "AND P.OPERATEDATE >= @STARTTIME "
						+ "AND P.OPERATEDATE < @ENDTIME "
						+ "AND P.OCCUROFFICEID = TF.OFFICEID "
                        + "AND P.EXECPHARMACYID = @PHARMACYID "
                        + "GROUP BY TF.OFFICE,TF.OFFICEID"
					+ ")T GROUP BY OFFICE,OFFICEID ORDER BY OFFICE"
					;

                queryParamCol.Add("@STARTTIME", startTime);
                queryParamCol.Add("@ENDTIME", endTime);
                // pharmacyId is bound exactly as passed, without the null-to-empty conversion the
                // other overloads apply.
                queryParamCol.Add("@PHARMACYID", pharmacyId);

                return (this.data.ExecuteDataset(table, queryParamCol, ds));
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询出库药品统计表
        /// </summary>
        public DataSet FindSendLeechdomList(string startTime, string endTime)
        {
            string table = string.Empty;
            DataSet ds = new DataSet();

            try
            {
                QueryParameterCollection queryParamCol = new QueryParameterCollection();

                // The inner branches use the same five-way office attribution as the office
                // summaries. They group by drug number, catalogue attributes, unit price,
                // executing pharmacy id and department name (returned as 科室). The outer LEFT JOIN
                // looks up EXECPHARMACYID in T_OFFICE to supply the pharmacy name 药房, and rows
                // whose pharmacy id has no T_OFFICE record are kept with a null name. The outer
                // GROUP BY uses pharmacy and department names rather than ids. So pharmacy ids
                // that share a name, or that are all unmatched, merge into one row per drug, price
                // and department. AMOUNT and MONEY are summed again across the union.
                table = " SELECT LEECHDOMNO,TRADENAME,LEECHDOMALIAS,DOSAGETYPE,SPECS,BUYPRICE,UNITPRICE,CHANGERATIO " 
                    + " ,PACK,UNIT,ROUND(SUM(MONEY),2)  MONEY,SUM(AMOUNT)  AMOUNT,T1.OFFICE  药房,T.科室,T.CUSTOMNO " 
                    + " FROM " 
                    + " ( " 
                    + " SELECT P.LEECHDOMNO,P.EXECPHARMACYID,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE " 
                    + " ,P.UNITPRICE,TD.CHANGERATIO,TD.PACK,TD.UNIT,TD.CUSTOMNO,ROUND(SUM(TOTALMONEY),2)  MONEY " 
                    + " ,SUM(P.AMOUNT)  AMOUNT,TF.OFFICE  科室 " 
                    + " FROM P_DIAGSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF " 
                    + " WHERE P.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO=TD.LEECHDOMNO " 
                    + " AND P.OPERATEDATE >=@STARTTIME AND P.OPERATEDATE <@ENDTIME AND P.REGISTEROFFICEID=TF.OFFICEID " 
                    + " GROUP BY P.LEECHDOMNO,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TD.PACK,TD.UNIT,TD.CUSTOMNO,P.EXECPHARMACYID,TF.OFFICE " 
                    + " UNION ALL " 
                    + " SELECT P.LEECHDOMNO,P.EXECPHARMACYID,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE " 
                    + " ,P.UNITPRICE,TD.CHANGERATIO,TD.PACK,TD.UNIT,TD.CUSTOMNO,ROUND(SUM(MONEY),2)  MONEY " 
                    + " ,SUM(P.AMOUNT)  AMOUNT,TF.OFFICE  科室 " 
                    + " FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF " 
                    + " WHERE P.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO=TD.LEECHDOMNO " 
                    + " AND P.OPERATEDATE >=@STARTTIME AND P.OPERATEDATE <@ENDTIME AND P.BILLOFOFFICEID=TF.OFFICEID " 
                    + " AND (P.OCCUROFFICEID='' OR P.OCCUROFFICEID IS NULL) " 
                    + " GROUP BY P.LEECHDOMNO,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TD.PACK,TD.UNIT,TD.CUSTOMNO,P.EXECPHARMACYID,TF.OFFICE " 
                    + " UNION ALL " 
                    + " SELECT P.LEECHDOMNO,P.EXECPHARMACYID,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE " 
                    + " ,P.UNITPRICE,TD.CHANGERATIO,TD.PACK,TD.UNIT,TD.CUSTOMNO,ROUND(SUM(MONEY),2)  MONEY " 
                    + " ,SUM(P.AMOUNT)  AMOUNT,TF.OFFICE  科室 " 
                    + " FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF " 
                    + " WHERE P.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO=TD.LEECHDOMNO " 
                    + " AND P.OPERATEDATE >=@STARTTIME AND P.OPERATEDATE <@ENDTIME AND P.OCCUROFFICEID=TF.OFFICEID " 
                    + " GROUP BY P.LEECHDOMNO,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TD.PACK,TD.UNIT,TD.CUSTOMNO,P.EXECPHARMACYID,TF.OFFICE " 
                    + " UNION ALL " 
                    + " SELECT P.LEECHDOMNO,P.EXECPHARMACYID,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE " 
                    + " ,P.UNITPRICE,TD.CHANGERATIO,TD.PACK,TD.UNIT,TD.CUSTOMNO,ROUND(SUM(MONEY),2)  MONEY " 
                    + " ,SUM(P.AMOUNT)  AMOUNT,TF.OFFICE  科室 " 
                    + " FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF " 
                    + " WHERE P.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO=TD.LEECHDOMNO " 
                    + " AND P.OPERATEDATE >=@STARTTIME AND P.OPERATEDATE <@ENDTIME AND P.BILLOFOFFICEID=TF.OFFICEID " 
                    + " AND (P.OCCUROFFICEID='' OR P.OCCUROFFICEID IS NULL) " 
                    + " GROUP BY P.LEECHDOMNO,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TD.PACK,TD.UNIT,TD.CUSTOMNO,P.EXECPHARMACYID,TF.OFFICE " 
                    + " UNION ALL " 
                    + " SELECT P.LEECHDOMNO,P.EXECPHARMACYID,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE " 
                    + " ,P.UNITPRICE,TD.CHANGERATIO,TD.PACK,TD.UNIT,TD.CUSTOMNO,ROUND(SUM(MONEY),2)  MONEY " 
                    + " ,SUM(P.AMOUNT)  AMOUNT,TF.OFFICE  科室 " 
                    + " FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF " 
                    + " WHERE P.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO=TD.LEECHDOMNO " 
                    + " AND P.OPERATEDATE >=@STARTTIME AND P.OPERATEDATE <@ENDTIME AND P.OCCUROFFICEID=TF.OFFICEID " 
                    + " GROUP BY P.LEECHDOMNO,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TD.PACK,TD.UNIT,TD.CUSTOMNO,P.EXECPHARMACYID,TF.OFFICE " 
                    + " )T " 
                    + " LEFT JOIN T_OFFICE T1 ON T1.OFFICEID=T.EXECPHARMACYID" 
                    + " GROUP BY LEECHDOMNO,TRADENAME,LEECHDOMALIAS,DOSAGETYPE,SPECS,BUYPRICE,UNITPRICE,CHANGERATIO,PACK,UNIT,T.CUSTOMNO,T1.OFFICE,T.科室 " 
                    + " ORDER BY T1.OFFICE,T.科室,T.CUSTOMNO,LEECHDOMNO,TRADENAME,LEECHDOMALIAS,DOSAGETYPE,SPECS,BUYPRICE,UNITPRICE "
					;

                // Only the date range is bound. No pharmacy or office filter exists, so every
                // dispensing row in the range is counted.
                queryParamCol.Add("@STARTTIME", startTime);
                queryParamCol.Add("@ENDTIME", endTime);

                // Rows come back sorted by pharmacy name, then department, CUSTOMNO and the drug
                // columns, which places each pharmacy's lines together.
                return (this.data.ExecuteDataset(table, queryParamCol, ds));
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
