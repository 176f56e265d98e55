/*
 * Builds and runs the SQL reports behind ward drug requisition forms. Each method turns its filter
 * arguments into SQL fragments, assembles one statement around a derived table or a single join,
 * and binds office, pharmacy and time window as named parameters. The statement runs through the
 * class's data member into a new DataSet. Every method looks only at dispensing records with
 * LEECHDOMSTATE 0 and SENDLEECHDOMMARK 0, joined to the in-hospital record HR so that bed-number
 * ranges can narrow the rows. Any exception is rethrown as a LogonException that keeps the
 * original as inner exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Doctor
{
    public partial class ReportDoctorDAO
    {
        #region "病区申领单"

        /// <summary>
        /// 病区申领单(可补打)
        /// </summary>
        /// <param name="startTime">统计时间段</param>
        /// <param name="endTime">统计时间段</param>
        /// <param name="leechdomType">医嘱类型</param>
        /// <param name="applyID">病区代码（0为全部，首字母A-E对应楼层）</param>
        public DataSet FindBingQuApplyLeechdomReprint(string inOfficeId, string pharmacyId
           , string startTime, string endTime, string leechdomType, string applyID)
        {
            // Everything runs inside one try, so failures in string handling, date parsing or the
            // query are all wrapped by the same catch.
            try
            {
                string str = string.Empty;
                string whereBedNo = string.Empty;
                // The first character is taken before the "0" check, so an empty applyID throws
                // here and ends in the catch. For "0" this yields "0", which matches no letter
                // branch.
                str = applyID.Substring(0, 1);
                // "0" means no bed filter. A first letter other than A to E also leaves whereBedNo
                // empty, so it behaves like "0".
                if ("0" == applyID)
                {
                    whereBedNo = "";
                }
                else if ("A" == str)
                {
                    // OFFICEBEDID is compared as text against a half-open range. For applyID "A1"
                    // the letter is "A", so bed '205' is kept and '214' is not. B to E move the
                    // same 01 to 13 window up one hundred each.
                    whereBedNo = " AND HR.OFFICEBEDID >= '201' AND HR.OFFICEBEDID < '214' ";
                }
                else if ("B" == str)
                {
                    whereBedNo = " AND HR.OFFICEBEDID >= '301' AND HR.OFFICEBEDID < '314' ";
                }
                else if ("C" == str)
                {
                    whereBedNo = " AND HR.OFFICEBEDID >= '401' AND HR.OFFICEBEDID < '414' ";
                }
                else if ("D" == str)
                {
                    whereBedNo = " AND HR.OFFICEBEDID >= '501' AND HR.OFFICEBEDID < '514' ";
                }
                else if ("E" == str)
                {
                    whereBedNo = " AND HR.OFFICEBEDID >= '601' AND HR.OFFICEBEDID < '614' ";
                }
                // The outer query sums AMOUNT and MONEY again over the derived table C and groups
                // without UNITPRICE. The same item at two unit prices therefore ends up as one
                // row. LEECHDOMTYPE and APPLYID are echoed back as constant columns so the printed
                // form can show its filters.
                string strSql = "SELECT  C.ITEMNO,C.LEECHDOMNAME ,SUM(C.AMOUNT) AMOUNT,C.SPECS,C.TOXICITY,SUM(C.MONEY) MONEY ,C.OFFICE,C.OFFICEID,C.EXECTYPE, :LEECHDOMTYPE  LEECHDOMTYPE, :APPLYID  APPLYID FROM ";
                DataSet dsResult = new DataSet();
                // The capacity of 6 matches the six parameters bound below.
                Sylatro.Data.QueryParameterCollection paramCollection = new Sylatro.Data.QueryParameterCollection(6);

                // Only the three values "长期医嘱", "临时医嘱" and "精麻毒" append a derived table before the
                // alias C is added. The caller has to pass one of them.
                if (leechdomType == "长期医嘱")
                {
                    // This is the long-term branch, joining orders to their executions on INHOSID,
                    // PARENTNO and CHILDNO, and to dispensing records on DETAILACCOUNTID.
                    // Execution dates use BETWEEN, so both ends of the window are included. The
                    // "WHERE (" opened here stays open so the bed filter can go inside it.
                    strSql = strSql + "( SELECT A2.ITEMNO ,A2.UNITPRICE,SUM(A2.PAYSUM)  MONEY,A3.LEECHDOMNAME,A3.SPECS,A3.TOXICITY, SUM(A2.AMOUNT)  AMOUNT,A4.OFFICE,A4.OFFICEID,A2.EXECTYPE FROM ( SELECT A.*,A1.EXECTYPE FROM C_LONGTERMMEDORD A,C_LTMEDORDEXEC A1,H_INHOSLEECHDOM_RECORD H,H_InHos_Record  HR WHERE (A1.DETAILACCOUNTID=H.DETAILACCOUNTID  AND H.LEECHDOMSTATE =0 AND H.SENDLEECHDOMMARK = 0 AND H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND A.INHOSID=H.INHOSID AND A.ITEMNO=H.LEECHDOMNO AND A.INHOSID=A1.INHOSID  AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO AND A.MEDORDTYPE ='药品费' AND  A1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME AND H.INHOSID = HR.INHOSID";
                    // The bed filter has to be appended between these two fragments, inside the
                    // open WHERE parenthesis, because the next fragment closes it.
                    strSql = strSql + whereBedNo;
                    // The drug rows are joined to the formulary on item number, excluding the
                    // toxicity markers 精, 麻 and 毒; rows with a NULL TOXICITY also drop out under
                    // NOT LIKE. The attach-order half matches on ATTACHNO instead of CHILDNO and
                    // keeps only the '医材费' type. UNION ALL keeps duplicate rows so the outer SUM
                    // counts them all.
                    strSql = strSql + ") )  A2, (SELECT  TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME FROM T_CODEX ,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and (T_CODEX.TOXICITY not like '%精%' and T_CODEX.TOXICITY not like '%麻%' and T_CODEX.TOXICITY not like '%毒%')  )   A3,T_OFFICE  A4 WHERE A2.ITEMNO=A3.LEECHDOMNO AND A2.EXECOFFICEID=A4.OFFICEID GROUP BY  A2.ITEMNO,A3.LEECHDOMNAME,A3.SPECS,A3.TOXICITY,A2.UNITPRICE,A4.OFFICE,A2.EXECTYPE,A4.OFFICEID UNION ALL SELECT M2.ITEMNO ,M2.UNITPRICE,SUM(M2.PAYSUM)  MONEY,M3.LEECHDOMNAME,M3.SPECS,M3.TOXICITY, SUM(M2.AMOUNT)  AMOUNT,M4.OFFICE,M4.OFFICEID,M2.EXECTYPE FROM ( SELECT M.* ,M1.EXECTYPE FROM C_LTATTMEDORD M,C_LTATTMEDORDEXEC M1,H_INHOSLEECHDOM_RECORD H,H_InHos_Record  HR WHERE (M1.DETAILACCOUNTID=H.DETAILACCOUNTID  AND H.LEECHDOMSTATE =0  AND H.SENDLEECHDOMMARK = 0 AND H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND M.INHOSID=H.INHOSID AND M.ITEMNO=H.LEECHDOMNO AND M.INHOSID=M1.INHOSID  AND M.PARENTNO=M1.PARENTNO AND M.ATTACHNO=M1.ATTACHNO AND M.MEDORDTYPE ='医材费' AND  M1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME AND H.INHOSID = HR.INHOSID";
                    // The same bed filter is applied a second time for the attach-order half of
                    // the union.
                    strSql = strSql + whereBedNo;
                    // The trailing ")" closes the derived table that becomes C.
                    strSql = strSql + ") )  M2, (SELECT  TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME FROM T_CODEX ,T_CODEX_DETAIL  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and (T_CODEX.TOXICITY not like '%精%' and T_CODEX.TOXICITY not like '%麻%' and T_CODEX.TOXICITY not like '%毒%')  )  M3,T_OFFICE  M4 WHERE M2.ITEMNO=M3.LEECHDOMNO AND M2.EXECOFFICEID=M4.OFFICEID GROUP BY  M2.ITEMNO ,M3.LEECHDOMNAME,M3.SPECS,M3.TOXICITY,M2.UNITPRICE,M4.OFFICE ,M2.EXECTYPE,M4.OFFICEID )";
                }
                else if (leechdomType == "临时医嘱")
                {
                    // The temporary-order branch mirrors the long-term one, but on the
                    // C_TEMPMEDORD and C_TEMPMEDORDEXEC tables, with the same state, office,
                    // storeroom and date conditions.
                    strSql = strSql + "( SELECT  B2.ITEMNO ,B2.UNITPRICE,SUM(B2.PAYSUM)  MONEY,B3.LEECHDOMNAME,B3.SPECS, B3.TOXICITY,SUM(B2.AMOUNT)  AMOUNT,B4.OFFICE,B4.OFFICEID,B2.EXECTYPE FROM ( SELECT B.*,B1.EXECTYPE FROM C_TEMPMEDORD B,C_TEMPMEDORDEXEC B1,H_INHOSLEECHDOM_RECORD H,H_InHos_Record  HR WHERE (B1.DETAILACCOUNTID=H.DETAILACCOUNTID  AND H.LEECHDOMSTATE =0  AND H.SENDLEECHDOMMARK = 0 AND  H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND B.INHOSID=H.INHOSID AND B.ITEMNO=H.LEECHDOMNO AND B.INHOSID=B1.INHOSID  AND B.PARENTNO=B1.PARENTNO AND B.CHILDNO=B1.CHILDNO AND B.MEDORDTYPE ='药品费' AND  B1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME AND H.INHOSID = HR.INHOSID";
                    strSql = strSql + whereBedNo;
                    // The non-toxic formulary filter and the '医材费' attach-order union are repeated
                    // for temporary orders.
                    strSql = strSql + ") )  B2, ( SELECT  TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME FROM T_CODEX ,T_CODEX_DETAIL  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and (T_CODEX.TOXICITY not like '%精%' and T_CODEX.TOXICITY not like '%麻%' and T_CODEX.TOXICITY not like '%毒%')  )    B3,T_OFFICE  B4 WHERE B2.ITEMNO=B3.LEECHDOMNO AND B2.EXECOFFICEID=B4.OFFICEID GROUP BY B2.ITEMNO ,B3.LEECHDOMNAME,B3.SPECS,B3.TOXICITY,B2.UNITPRICE,B4.OFFICE,B4.OFFICEID,B2.EXECTYPE  UNION ALL  SELECT  N2.ITEMNO ,N2.UNITPRICE,SUM(N2.PAYSUM)  MONEY,N3.LEECHDOMNAME,N3.SPECS, N3.TOXICITY,SUM(N2.AMOUNT)  AMOUNT ,N4.OFFICE,N4.OFFICEID,N2.EXECTYPE FROM ( SELECT N.*,N1.EXECTYPE FROM C_TEMPATTMEDORD N,C_TEMPATTMEDORDEXEC N1,H_INHOSLEECHDOM_RECORD H,H_InHos_Record  HR WHERE (N1.DETAILACCOUNTID=H.DETAILACCOUNTID  AND H.LEECHDOMSTATE =0  AND  H.SENDLEECHDOMMARK = 0 AND H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND N.INHOSID=H.INHOSID AND N.ITEMNO=H.LEECHDOMNO AND N.INHOSID=N1.INHOSID   AND N.PARENTNO=N1.PARENTNO AND N.ATTACHNO=N1.ATTACHNO AND N.MEDORDTYPE ='医材费' AND  N1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME AND H.INHOSID = HR.INHOSID";
                    strSql = strSql + whereBedNo;
                    strSql = strSql + ") )  N2, ( SELECT  TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME FROM T_CODEX ,T_CODEX_DETAIL  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and (T_CODEX.TOXICITY not like '%精%' and T_CODEX.TOXICITY not like '%麻%' and T_CODEX.TOXICITY not like '%毒%')  )   N3,T_OFFICE   N4 WHERE N2.ITEMNO=N3.LEECHDOMNO AND N2.EXECOFFICEID=N4.OFFICEID GROUP BY  N2.ITEMNO ,N3.LEECHDOMNAME,N3.SPECS,N3.TOXICITY,N2.UNITPRICE,N4.OFFICE,N4.OFFICEID,N2.EXECTYPE )";
                }
                else if (leechdomType == "精麻毒")
                {
                    // The 精麻毒 branch opens two levels of parentheses. It unions the long-term drug
                    // and attach rows with the temporary drug and attach rows, so both order kinds
                    // appear on one form.
                    strSql = strSql + "(( SELECT A2.ITEMNO ,A2.UNITPRICE,SUM(A2.PAYSUM)  MONEY,A3.LEECHDOMNAME,A3.SPECS,A3.TOXICITY, SUM(A2.AMOUNT)  AMOUNT,A4.OFFICE,A4.OFFICEID,A2.EXECTYPE FROM ( SELECT A.*,A1.EXECTYPE FROM C_LONGTERMMEDORD A,C_LTMEDORDEXEC A1,H_INHOSLEECHDOM_RECORD H,H_InHos_Record  HR WHERE (A1.DETAILACCOUNTID=H.DETAILACCOUNTID  AND H.LEECHDOMSTATE =0 AND H.SENDLEECHDOMMARK = 0 AND H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND A.INHOSID=H.INHOSID AND A.ITEMNO=H.LEECHDOMNO AND A.INHOSID=A1.INHOSID  AND A.PARENTNO=A1.PARENTNO AND A.CHILDNO=A1.CHILDNO AND A.MEDORDTYPE IN('药品费') AND  A1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME AND H.INHOSID = HR.INHOSID";
                    strSql = strSql + whereBedNo;
                    // Here the toxicity test is reversed: a row is kept if TOXICITY contains any
                    // one of the three markers.
                    strSql = strSql + ") )  A2, (SELECT  TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME FROM T_CODEX ,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and (T_CODEX.TOXICITY  like '%精%' or T_CODEX.TOXICITY  like '%麻%' or T_CODEX.TOXICITY  like '%毒%')  )   A3,T_OFFICE  A4 WHERE A2.ITEMNO=A3.LEECHDOMNO AND A2.EXECOFFICEID=A4.OFFICEID GROUP BY  A2.ITEMNO,A3.LEECHDOMNAME,A3.SPECS,A3.TOXICITY,A2.UNITPRICE,A4.OFFICE,A2.EXECTYPE,A4.OFFICEID UNION ALL SELECT M2.ITEMNO ,M2.UNITPRICE,SUM(M2.PAYSUM)  MONEY,M3.LEECHDOMNAME,M3.SPECS,M3.TOXICITY, SUM(M2.AMOUNT)  AMOUNT,M4.OFFICE,M4.OFFICEID,M2.EXECTYPE FROM ( SELECT M.* ,M1.EXECTYPE FROM C_LTATTMEDORD M,C_LTATTMEDORDEXEC M1,H_INHOSLEECHDOM_RECORD H,H_InHos_Record  HR WHERE (M1.DETAILACCOUNTID=H.DETAILACCOUNTID  AND H.LEECHDOMSTATE =0  AND H.SENDLEECHDOMMARK = 0 AND H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND M.INHOSID=H.INHOSID AND M.ITEMNO=H.LEECHDOMNO AND M.INHOSID=M1.INHOSID  AND M.PARENTNO=M1.PARENTNO AND M.ATTACHNO=M1.ATTACHNO AND M.MEDORDTYPE IN('医材费') AND  M1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME AND H.INHOSID = HR.INHOSID";
                    strSql = strSql + whereBedNo;
                    // The long-term group is closed here and UNION ALL joins it to the temporary
                    // group that starts on this same line.
                    strSql = strSql + ") )  M2, (SELECT  TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME FROM T_CODEX ,T_CODEX_DETAIL  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and (T_CODEX.TOXICITY  like '%精%' or T_CODEX.TOXICITY  like '%麻%' or T_CODEX.TOXICITY  like '%毒%')  )  M3,T_OFFICE  M4 WHERE M2.ITEMNO=M3.LEECHDOMNO AND M2.EXECOFFICEID=M4.OFFICEID GROUP BY  M2.ITEMNO ,M3.LEECHDOMNAME,M3.SPECS,M3.TOXICITY,M2.UNITPRICE,M4.OFFICE ,M2.EXECTYPE,M4.OFFICEID ) UNION ALL ( SELECT  B2.ITEMNO ,B2.UNITPRICE,SUM(B2.PAYSUM)  MONEY,B3.LEECHDOMNAME,B3.SPECS, B3.TOXICITY,SUM(B2.AMOUNT)  AMOUNT,B4.OFFICE,B4.OFFICEID,B2.EXECTYPE FROM ( SELECT B.*,B1.EXECTYPE FROM C_TEMPMEDORD B,C_TEMPMEDORDEXEC B1,H_INHOSLEECHDOM_RECORD H,H_InHos_Record  HR WHERE (B1.DETAILACCOUNTID=H.DETAILACCOUNTID  AND H.LEECHDOMSTATE =0  AND H.SENDLEECHDOMMARK = 0 AND  H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND B.INHOSID=H.INHOSID AND B.ITEMNO=H.LEECHDOMNO AND B.INHOSID=B1.INHOSID  AND B.PARENTNO=B1.PARENTNO AND B.CHILDNO=B1.CHILDNO AND B.MEDORDTYPE IN('药品费') AND  B1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME AND H.INHOSID = HR.INHOSID";
                    strSql = strSql + whereBedNo;
                    // The temporary drug rows use the same inclusive toxicity filter as the
                    // long-term ones.
                    strSql = strSql + ") )  B2, ( SELECT  TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME FROM T_CODEX ,T_CODEX_DETAIL  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and (T_CODEX.TOXICITY  like '%精%' or T_CODEX.TOXICITY  like '%麻%' or T_CODEX.TOXICITY  like '%毒%')  )    B3,T_OFFICE  B4 WHERE B2.ITEMNO=B3.LEECHDOMNO AND B2.EXECOFFICEID=B4.OFFICEID GROUP BY B2.ITEMNO ,B3.LEECHDOMNAME,B3.SPECS,B3.TOXICITY,B2.UNITPRICE,B4.OFFICE,B4.OFFICEID,B2.EXECTYPE UNION ALL SELECT  N2.ITEMNO ,N2.UNITPRICE,SUM(N2.PAYSUM)  MONEY,N3.LEECHDOMNAME,N3.SPECS, N3.TOXICITY,SUM(N2.AMOUNT)  AMOUNT ,N4.OFFICE,N4.OFFICEID,N2.EXECTYPE FROM ( SELECT N.*,N1.EXECTYPE FROM C_TEMPATTMEDORD N,C_TEMPATTMEDORDEXEC N1,H_INHOSLEECHDOM_RECORD H,H_InHos_Record  HR WHERE (N1.DETAILACCOUNTID=H.DETAILACCOUNTID  AND H.LEECHDOMSTATE =0  AND  H.SENDLEECHDOMMARK = 0 AND H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND N.INHOSID=H.INHOSID AND N.ITEMNO=H.LEECHDOMNO AND N.INHOSID=N1.INHOSID   AND N.PARENTNO=N1.PARENTNO AND N.ATTACHNO=N1.ATTACHNO AND N.MEDORDTYPE IN('医材费') AND  N1.EXECDATE BETWEEN :STARTTIME AND :ENDTIME AND H.INHOSID = HR.INHOSID";
                    strSql = strSql + whereBedNo;
                    // The final "( ) )" closes the temporary group and then the outer derived
                    // table.
                    strSql = strSql + ") )  N2, ( SELECT  TOXICITY , LEECHDOMDETAILNO  LEECHDOMNO, SPECS, TRADENAME  LEECHDOMNAME FROM T_CODEX ,T_CODEX_DETAIL  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and (T_CODEX.TOXICITY  like '%精%' or T_CODEX.TOXICITY  like '%麻%' or T_CODEX.TOXICITY  like '%毒%')  )   N3,T_OFFICE   N4 WHERE N2.ITEMNO=N3.LEECHDOMNO AND N2.EXECOFFICEID=N4.OFFICEID GROUP BY  N2.ITEMNO ,N3.LEECHDOMNAME,N3.SPECS,N3.TOXICITY,N2.UNITPRICE,N4.OFFICE,N4.OFFICEID,N2.EXECTYPE ) ) ";
                }
                // The alias C is appended after whichever branch ran, and the result is sorted by
                // office, name and specification for printing.
                strSql = strSql + "  C GROUP BY  C.ITEMNO , C.LEECHDOMNAME ,C.SPECS,C.TOXICITY,C.OFFICE,C.OFFICEID,C.EXECTYPE ORDER BY C.OFFICE,C.LEECHDOMNAME,C.SPECS";

                // A null leechdomType is bound as DBNull, so the echoed column comes back as NULL
                // instead of failing the bind.
                paramCollection.Add(":LEECHDOMTYPE", (object)leechdomType ?? DBNull.Value);
                paramCollection.Add(":APPLYID", applyID);
                paramCollection.Add(":INOFFICE", inOfficeId);
                paramCollection.Add(":STOREROOMID", pharmacyId);
                // Start and end strings are parsed with Convert.ToDateTime under the current
                // culture. Text that cannot be parsed throws a FormatException, which the catch
                // rewraps.
                paramCollection.Add(":STARTTIME", Convert.ToDateTime(startTime));
                paramCollection.Add(":ENDTIME", Convert.ToDateTime(endTime));

                // The statement and parameters go to the class's data member, which fills
                // dsResult. The caller gets back a new DataSet on every call.
                data.ExecuteDataset(strSql, paramCollection, dsResult);

                return dsResult;
            }
            catch (Exception ex)
            {
                // The original exception stays available as InnerException. Only its message is
                // copied into the new LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }



        /// <summary>
        /// 病区申领单
        /// </summary>
        /// <param name="startTime">统计时间段</param>
        /// <param name="endTime">统计时间段</param>
        /// <param name="sign">申领单标识</param>
        public DataSet FindBingQuApplyLeechdom(string inOfficeId, string pharmacyId
           , string startTime, string endTime, string sign, string floorNum)
        {
            // All failures below, including date parsing, end in the LogonException wrapper.
            try
            {
                string whereFloorNum = string.Empty;
                // Floor names map to the same bed ranges as letters A to E in
                // FindBingQuApplyLeechdomReprint. For example, "三楼" keeps beds '301' through '313'
                // as text. Any other value, including null, adds no bed filter.
                if ("二楼" == floorNum)
                {
                    whereFloorNum = " AND HR.OFFICEBEDID >= '201' AND HR.OFFICEBEDID < '214' ";
                }
                else if ("三楼" == floorNum)
                {
                    whereFloorNum = " AND HR.OFFICEBEDID >= '301' AND HR.OFFICEBEDID < '314' ";
                }
                else if ("四楼" == floorNum)
                {
                    whereFloorNum = " AND HR.OFFICEBEDID >= '401' AND HR.OFFICEBEDID < '414' ";
                }
                else if ("五楼" == floorNum)
                {
                    whereFloorNum = " AND HR.OFFICEBEDID >= '501' AND HR.OFFICEBEDID < '514' ";
                }
                else if ("六楼" == floorNum)
                {
                    whereFloorNum = " AND HR.OFFICEBEDID >= '601' AND HR.OFFICEBEDID < '614' ";
                }
                // The outer select renames LEECHDOMNO to ITEMNO, so callers see the same column
                // name as the reprint query. It sums again without UNITPRICE, PACK or UNIT.
                string strSql = "SELECT  C.LEECHDOMNO  ITEMNO,C.LEECHDOMNAME ,SUM(C.AMOUNT) AMOUNT,C.SPECS,C.TOXICITY,SUM(C.MONEY) MONEY ,C.OFFICE,C.OFFICEID,C.EXECTYPE FROM (";
                DataSet dsResult = new DataSet();

                // Four parameters are bound. Unlike the reprint query, there is no echoed type or
                // ward column.
                Sylatro.Data.QueryParameterCollection paramCollection = new Sylatro.Data.QueryParameterCollection(4);

                // sign must be "1", "2" or "3"; only these add the inner SELECT that the closing "
                // )C" expects.
                if (sign == "1")
                {
                    // This reads dispensing records directly instead of order executions. It
                    // filters on OPERATEDATE as a half-open window, so a record stamped exactly at
                    // endTime is left out. LEECHSOURCETYPE starting with '长期' limits the rows to
                    // long-term orders.
                    strSql = strSql + "SELECT H.LEECHDOMNO,H.UNITPRICE,SUM(H.MONEY)  MONEY,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TC.TOXICITY,SUM(H.AMOUNT)  AMOUNT,TF.OFFICE,TF.OFFICEID,H.EXECTYPE,TD.PACK,TD.UNIT FROM H_INHOSLEECHDOM_RECORD H,H_INHOS_RECORD  HR,T_CODEX TC,T_CODEX_DETAIL TD,T_OFFICE TF "
                        + "WHERE H.LEECHDOMSTATE =0 AND H.SENDLEECHDOMMARK = 0 AND H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND H.OPERATEDATE >= :STARTTIME AND H.OPERATEDATE < :ENDTIME AND H.LEECHSOURCETYPE LIKE '长期%' "
                        + "AND H.INHOSID = HR.INHOSID AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND H.STOREROOMID = TF.OFFICEID" + whereFloorNum;
                    // The toxicity filter is appended after the bed filter, so whereFloorNum must
                    // end without a trailing clause. Rows whose TOXICITY contains 精, 麻 or 毒 are
                    // excluded.
                    strSql = strSql + " AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%') GROUP BY H.LEECHDOMNO,H.UNITPRICE,TD.TRADENAME,TD.SPECS,TC.TOXICITY,TF.OFFICE,TF.OFFICEID,H.EXECTYPE,TD.PACK,TD.UNIT";
                }
                else if (sign == "2")
                {
                    // This is the same query as sign "1", except that only source types starting
                    // with '临时' are kept.
                    strSql = strSql + "SELECT H.LEECHDOMNO,H.UNITPRICE,SUM(H.MONEY)  MONEY,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TC.TOXICITY,SUM(H.AMOUNT)  AMOUNT,TF.OFFICE,TF.OFFICEID,H.EXECTYPE,TD.PACK,TD.UNIT FROM H_INHOSLEECHDOM_RECORD H,H_INHOS_RECORD  HR,T_CODEX TC,T_CODEX_DETAIL TD,T_OFFICE TF "
                        + "WHERE H.LEECHDOMSTATE =0 AND H.SENDLEECHDOMMARK = 0 AND H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND H.OPERATEDATE >= :STARTTIME AND H.OPERATEDATE < :ENDTIME AND H.LEECHSOURCETYPE LIKE '临时%' "
                        + "AND H.INHOSID = HR.INHOSID AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND H.STOREROOMID = TF.OFFICEID" + whereFloorNum;
                    strSql = strSql + " AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%') GROUP BY H.LEECHDOMNO,H.UNITPRICE,TD.TRADENAME,TD.SPECS,TC.TOXICITY,TF.OFFICE,TF.OFFICEID,H.EXECTYPE,TD.PACK,TD.UNIT";
                }
                else if (sign == "3")
                {
                    // Sign "3" has no source-type filter, so long-term and temporary toxic items
                    // are listed together.
                    strSql = strSql + "SELECT H.LEECHDOMNO,H.UNITPRICE,SUM(H.MONEY)  MONEY,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TC.TOXICITY,SUM(H.AMOUNT)  AMOUNT,TF.OFFICE,TF.OFFICEID,H.EXECTYPE,TD.PACK,TD.UNIT FROM H_INHOSLEECHDOM_RECORD H,H_INHOS_RECORD  HR,T_CODEX TC,T_CODEX_DETAIL TD,T_OFFICE TF "
                        + "WHERE H.LEECHDOMSTATE =0 AND H.SENDLEECHDOMMARK = 0 AND H.BILLOFOFFICEID=:INOFFICE AND H.STOREROOMID = :STOREROOMID AND H.OPERATEDATE >= :STARTTIME AND H.OPERATEDATE < :ENDTIME "
                        + "AND H.INHOSID = HR.INHOSID AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND H.STOREROOMID = TF.OFFICEID" + whereFloorNum;
                    // A row is kept if its TOXICITY contains any one of the three markers.
                    strSql = strSql + " AND (TC.TOXICITY LIKE '%精%' OR TC.TOXICITY LIKE '%麻%' OR TC.TOXICITY LIKE '%毒%') GROUP BY H.LEECHDOMNO,H.UNITPRICE,TD.TRADENAME,TD.SPECS,TC.TOXICITY,TF.OFFICE,TF.OFFICEID,H.EXECTYPE,TD.PACK,TD.UNIT";
                }
                // Rows from the single inner SELECT are collapsed per item, office and execution
                // type, then sorted for printing.
                strSql = strSql + " )C GROUP BY  C.LEECHDOMNO, C.LEECHDOMNAME ,C.SPECS,C.TOXICITY,C.OFFICE,C.OFFICEID,C.EXECTYPE ORDER BY C.OFFICE,C.LEECHDOMNAME,C.SPECS";

                paramCollection.Add(":INOFFICE", inOfficeId);
                paramCollection.Add(":STOREROOMID", pharmacyId);
                paramCollection.Add(":STARTTIME", Convert.ToDateTime(startTime));
                paramCollection.Add(":ENDTIME", Convert.ToDateTime(endTime));

                // The statement runs through the data member into the new dsResult.
                data.ExecuteDataset(strSql, paramCollection, dsResult);

                return dsResult;
            }
            catch (Exception ex)
            {
                // The same wrapping rule applies as in the reprint query.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 【合并整件散药和非整件散药医嘱明细查询】
        /// </summary>
        /// <param name="officeId">科室ID</param>
        /// <param name="pharmacyId">药局ID</param>
        /// <param name="startTime">统计时间段</param>
        /// <param name="endTime">统计时间段</param>
        /// <param name="officeType">科室类型（0是执行科室；1是申请科室；2是开药科室)</param>
        /// <param name="execType">药品类型（非口服；口服；全部）因为这两种申领单打印起来有格式差异</param>
        /// <param name="isJmd">精放毒 判断 （0是不包含精放毒；1是只包括精放毒）</param>
        /// <returns>医嘱申请明细</returns>
        public DataSet FindKfAndNotKfLeechdomApplyInfo(string officeId, string pharmacyId,
            string startTime, string endTime, int officeType, string execType, int isJmd, string leechdomConfig)
        {
            // This query returns rows straight from one grouped SELECT, with no outer regrouping.
            // Each unit price, pack and unit combination stays a separate row.
            try
            {
                string sql = "";
                string whereSql = "";
                string whereJmd = "";
                string whereOfficeType = string.Empty;
                string whereConfig = "";

                DataSet dsResult = new DataSet();

                // The capacity of 4 matches the parameters bound below; :OFFICEID is bound even
                // when no office condition uses it.
                Sylatro.Data.QueryParameterCollection paramCollection = new Sylatro.Data.QueryParameterCollection(4);

                // officeType decides which office column :OFFICEID is matched against. 0 matches
                // the billing office, 1 matches the billing office where OCCUROFFICEID is empty or
                // NULL, and 2 matches OCCUROFFICEID. Any other value adds no office filter.
                if (0 == officeType)
                {
                    whereOfficeType = " AND H.BILLOFOFFICEID = :OFFICEID";
                }
                else if (1 == officeType)
                {
                    whereOfficeType = " AND H.BILLOFOFFICEID = :OFFICEID AND (H.OCCUROFFICEID = '' OR H.OCCUROFFICEID IS NULL)";
                }
                else if (2 == officeType)
                {
                    whereOfficeType = " AND H.OCCUROFFICEID = :OFFICEID";
                }

                // "口服" keeps oral rows only. "非口服" keeps everything else, including a NULL
                // EXECTYPE, which would otherwise fail the <> test. Any other string, such as
                // "全部", applies no execution-type filter.
                if ("口服" == execType)
                {
                    whereSql = " AND H.EXECTYPE = '口服'";
                }
                else if ("非口服" == execType)
                {
                    whereSql = " AND ( H.EXECTYPE <> '口服' OR H.EXECTYPE IS NULL)";
                }

                // isJmd 0 drops rows whose TOXICITY contains any marker and also drops NULL
                // TOXICITY. isJmd 1 keeps only marked rows. Any other number applies no toxicity
                // filter.
                if (0 == isJmd)
                {
                    whereJmd = " AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%')";
                }
                else if (1 == isJmd)
                {
                    whereJmd = " AND (TC.TOXICITY LIKE '%精%' OR TC.TOXICITY LIKE '%麻%' OR TC.TOXICITY LIKE '%毒%')";
                }
                // With "0", source types beginning with '划价' are left out. "1", or any other
                // value, adds nothing.
                if ("0" == leechdomConfig)
                {
                    whereConfig = " AND H.LEECHSOURCETYPE NOT LIKE '划价%'";
                }
                else if ("1" == leechdomConfig)
                {
                    whereConfig = "";
                }

                // The fragments are joined in a fixed order after the base join: office, execution
                // type, toxicity, then source type. Each starts with " AND", so an empty fragment
                // leaves valid SQL. The result is ordered by class, formulary execution type,
                // dosage form, name and specification, so the oral and non-oral layouts print
                // grouped.
                sql = "SELECT H.LEECHDOMNO,TD.EXECTYPE,TC.DOSAGETYPE,H.UNITPRICE,SUM(H.MONEY)  MONEY,TC.LEECHDOMCLASS,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TC.TOXICITY,SUM(H.AMOUNT)  AMOUNT,TF.OFFICE,TF.OFFICEID,H.EXECTYPE,TD.PACK,TD.UNIT FROM H_INHOSLEECHDOM_RECORD H,H_INHOS_RECORD "
                        + "HR,T_CODEX TC,T_CODEX_DETAIL TD,T_OFFICE TF WHERE H.LEECHDOMSTATE =0 AND H.SENDLEECHDOMMARK = 0 AND H.STOREROOMID = :STOREROOMID "
                        + "AND H.OPERATEDATE >= :STARTTIME AND H.OPERATEDATE < :ENDTIME "
                        + " AND H.INHOSID = HR.INHOSID AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND H.STOREROOMID = TF.OFFICEID"
                        + whereOfficeType + whereSql + whereJmd + whereConfig
                        + " GROUP BY  TD.EXECTYPE,TC.DOSAGETYPE,TD.TRADENAME,H.LEECHDOMNO,H.UNITPRICE,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,TC.TOXICITY,TF.OFFICE,TF.OFFICEID,H.EXECTYPE,TD.PACK,TD.UNIT "
                        + "ORDER BY TC.LEECHDOMCLASS,TD.EXECTYPE,TC.DOSAGETYPE,TD.TRADENAME,TD.SPECS";
                // The dates are parsed at bind time with the current culture; a bad string throws
                // and is rewrapped below.
                paramCollection.Add(":STOREROOMID", pharmacyId);
                paramCollection.Add(":STARTTIME", Convert.ToDateTime(startTime));
                paramCollection.Add(":ENDTIME", Convert.ToDateTime(endTime));
                paramCollection.Add(":OFFICEID", officeId);

                // The data member fills the new DataSet, which is returned as is.
                data.ExecuteDataset(sql, paramCollection, dsResult);
                return dsResult;
            }
            catch (Exception ex)
            {
                // Every failure reaches the caller as a LogonException carrying the original
                // exception.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        #endregion
    }
}
