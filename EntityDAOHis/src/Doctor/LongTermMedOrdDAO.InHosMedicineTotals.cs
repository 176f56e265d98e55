/*
 * Builds and runs summary queries of drug quantities and costs for one inpatient office over an
 * operation-date window, reading from two drug tables chosen by a state code. Both methods follow
 * the same steps: build an optional admission-ID filter fragment, pick the SQL text by state (0, 1
 * or 2), bind the same named parameters, then fill a new DataSet through the class's data member.
 * State 0 reads P_INHOSSENDLEECHDOM, state 1 reads H_INHOSLEECHDOM_RECORD rows with
 * SENDLEECHDOMMARK = 0, and state 2 combines both with UNION ALL. Any exception is rethrown as
 * LogonException carrying the original message and inner exception.
 */
using System;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using Sylatro.Framework;
using System.Data;
using EntityData.His;

namespace EntityDAO.His.Doctor
{
    /// <summary>
    /// 长期医嘱发药
    /// </summary>
    public partial class LongTermMedOrdDAO : IEntityDAO
    {
        /// <summary>
        /// Returns one row per drug item, trade name, specs, unit price and office, with the summed
        /// amount and the summed amount times price. Unlike FindPatientMedOrdInfo, it carries no
        /// patient columns and no ORDER BY.
        /// </summary>
        public DataSet FindMedOrdInfo(DateTime startTime, DateTime endTime, string inHosOfficeId, int state, string inhosid)
        {
            try
            {
                string sqlText = string.Empty;
                QueryParameterCollection param = new QueryParameterCollection(3);
                DataSet dataset = new DataSet();
                string inhosidstr = "";
                // An empty inhosid leaves the fragment empty, so every admission in the office is
                // totalled. The fragment has no spaces of its own and relies on the literals on
                // either side ending and starting with a space.
                if (inhosid!=string.Empty)
                {
                    inhosidstr="AND H_INHOS_RECORD.INHOSID=:INHOSID";
                }
                if (0 == state)
                {
                 // The pharmacy office is found through EXECPHARMACYID. Rows are matched to the
                 // admission on both INHOSID and CURRENTINHOSMARK. Example: amounts 3 and 2 of one
                 // drug at price 2.5 give TOTALAMOUNT 5 and PAYSUM 12.5. The same drug at another
                 // price forms a separate row because UNITPRICE is a grouping key.
                 sqlText = " SELECT P.LEECHDOMNO AS ITEMNO,TC.TRADENAME AS MEDORD,P.UNITPRICE,TC.SPECS,SUM(P.AMOUNT) AS TOTALAMOUNT,SUM(P.AMOUNT*P.UNITPRICE) AS PAYSUM,T_OFFICE.OFFICE "
               +" FROM T_OFFICE,H_INHOS_RECORD,P_INHOSSENDLEECHDOM P,T_CODEX_DETAIL TC"
                + " WHERE T_OFFICE.OFFICEID = P.EXECPHARMACYID "
                +" AND H_INHOS_RECORD.INHOSID = P.INHOSID"
                +" AND H_INHOS_RECORD.CURRENTINHOSMARK = P.CURRENTINHOSMARK"
                +" AND P.OPERATEDATE BETWEEN :STARTTIME "
                +" AND :ENDTIME "
                +" AND H_INHOS_RECORD.INHOSOFFICEID =:INHOSOFFICEID "
                +" AND P.LEECHDOMSTATE = 0 "+ inhosidstr + " AND P.LEECHDOMNO=TC.LEECHDOMDETAILNO"
                +" GROUP BY P.LEECHDOMNO,TC.TRADENAME,TC.SPECS,P.UNITPRICE,T_OFFICE.OFFICE ";

                }
                if (1 == state)
                {
                // Has the same shape as state 0, but the office comes from STOREROOMID. Besides
                // LEECHDOMSTATE = 0, only rows with SENDLEECHDOMMARK = 0 are counted.
                sqlText = " SELECT H.LEECHDOMNO AS ITEMNO,TC.TRADENAME AS MEDORD,H.UNITPRICE,TC.SPECS,SUM(H.AMOUNT) AS TOTALAMOUNT,"
                +"  SUM(H.AMOUNT*H.UNITPRICE) AS PAYSUM,T_OFFICE.OFFICE"
               +" FROM T_OFFICE,H_INHOS_RECORD,H_INHOSLEECHDOM_RECORD H,T_CODEX_DETAIL TC"
               + " WHERE T_OFFICE.OFFICEID = H.STOREROOMID"
               +" AND H.OPERATEDATE BETWEEN :STARTTIME"
               +" AND :ENDTIME"
               +" AND H_INHOS_RECORD.INHOSOFFICEID = :INHOSOFFICEID"
               +" AND H.INHOSID = H_INHOS_RECORD.INHOSID"
               +" AND H.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK"
                +" AND H.SENDLEECHDOMMARK = 0"
                +" AND H.LEECHDOMSTATE = 0 " + inhosidstr + " AND H.LEECHDOMNO=TC.LEECHDOMDETAILNO"
                +" GROUP BY H.LEECHDOMNO,TC.TRADENAME,H.UNITPRICE,TC.SPECS,T_OFFICE.OFFICE ";
                }
                if (2 == state)
                {
                    // Each branch is grouped first, then the outer query groups again by the same
                    // five keys. A drug found in both tables with the same price and office
                    // therefore collapses to one row; for example, amounts 5 and 4 become
                    // TOTALAMOUNT 9. UNION ALL keeps equal rows from the two branches so they are
                    // summed rather than dropped. The inhosid fragment appears in both branches
                    // and binds to the one :INHOSID parameter.
                    string itemnoSqlText = " SELECT ITEMNO,MEDORD,UNITPRICE,SPECS,SUM(TOTALAMOUNT) AS TOTALAMOUNT,"
                +" SUM(PAYSUM) AS PAYSUM,OFFICE "
                +" FROM("
                +" SELECT P.LEECHDOMNO AS ITEMNO,TC.TRADENAME AS MEDORD,P.UNITPRICE,TC.SPECS,SUM(P.AMOUNT) AS TOTALAMOUNT,"
                +" SUM(P.AMOUNT*P.UNITPRICE) AS PAYSUM,T_OFFICE.OFFICE"
                +" FROM T_OFFICE,H_INHOS_RECORD,P_INHOSSENDLEECHDOM P,T_CODEX_DETAIL TC"
                +" WHERE T_OFFICE.OFFICEID = P.EXECPHARMACYID"
                +" AND H_INHOS_RECORD.INHOSID = P.INHOSID"
                +" AND H_INHOS_RECORD.CURRENTINHOSMARK = P.CURRENTINHOSMARK"
                +" AND P.OPERATEDATE BETWEEN :STARTTIME"
                +" AND :ENDTIME"
                +" AND H_INHOS_RECORD.INHOSOFFICEID =:INHOSOFFICEID "
                + " AND P.LEECHDOMSTATE = 0 " + inhosidstr + " AND P.LEECHDOMNO=TC.LEECHDOMDETAILNO"
                + " GROUP BY P.LEECHDOMNO,TC.TRADENAME,P.UNITPRICE,TC.SPECS,T_OFFICE.OFFICE "
                +" UNION ALL"
                +" SELECT H.LEECHDOMNO AS ITEMNO,TC.TRADENAME AS MEDORD,H.UNITPRICE,TC.SPECS,SUM(H.AMOUNT) AS TOTALAMOUNT,"
                +" SUM(H.AMOUNT*H.UNITPRICE) AS PAYSUM,T_OFFICE.OFFICE"
                +" FROM T_OFFICE,H_INHOS_RECORD,H_INHOSLEECHDOM_RECORD H,T_CODEX_DETAIL TC"
                +" WHERE T_OFFICE.OFFICEID = H.STOREROOMID"
                +" AND H.OPERATEDATE BETWEEN :STARTTIME "
                +" AND :ENDTIME "
                +" AND H_INHOS_RECORD.INHOSOFFICEID = :INHOSOFFICEID "
                +" AND H.INHOSID = H_INHOS_RECORD.INHOSID"
                +" AND H.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK"
                +" AND H.SENDLEECHDOMMARK = 0 "
                + " AND H.LEECHDOMSTATE = 0 " + inhosidstr + " AND H.LEECHDOMNO=TC.LEECHDOMDETAILNO"
                +" GROUP BY H.LEECHDOMNO,TC.TRADENAME,H.UNITPRICE,TC.SPECS,T_OFFICE.OFFICE "
                + " )T "
                +" GROUP BY ITEMNO,MEDORD,UNITPRICE,SPECS,OFFICE ";
                    sqlText = itemnoSqlText;
                }
                // All three parameters are bound whatever the state, since every branch uses
                // :STARTTIME, :ENDTIME and :INHOSOFFICEID. BETWEEN makes both ends of the date
                // window inclusive.
                param.Add(":STARTTIME", startTime);
                param.Add(":ENDTIME", endTime);
                param.Add(":INHOSOFFICEID", inHosOfficeId);
                // :INHOSID is added under the same test that inserted the fragment, so the SQL
                // text and the parameter list stay in step.
                if (inhosid != string.Empty)
                {
                    param.Add(":INHOSID", inhosid);
                }
                // The query result is loaded into the DataSet created above, which is then
                // returned.
                data.ExecuteDataset(sqlText, param, dataset);
                return dataset;
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception, so callers see a
                // LogonException for any failure raised inside the try block.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按病人查询药品
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="inHosOfficeId">科室id</param>
        /// <param name="state">状态</param>
        /// <param name="inhosid">住院号</param>
        /// <returns></returns>
        public DataSet FindPatientMedOrdInfo(DateTime startTime, DateTime endTime, string inHosOfficeId, int state, string inhosid)
        {
            try
            {
                string sqlText = string.Empty;
                QueryParameterCollection param = new QueryParameterCollection(3);
                DataSet dataset = new DataSet();
                string inhosidstr = "";
                // This is the same optional admission filter as in FindMedOrdInfo; here it narrows
                // the per-patient listing to a single admission.
                if (inhosid != string.Empty)
                {
                    inhosidstr = "AND H_INHOS_RECORD.INHOSID=:INHOSID";
                }
                if (0 == state)
                {
                    // Admission ID, bed and patient name are added to the grouping keys, so totals
                    // are per patient per drug and price. The patient name comes from
                    // T_PATIENT_INFO, joined on DIAGNOSEID. Rows are ordered by drug item, then
                    // admission, so one drug's patients sit together.
                    sqlText = " SELECT P.INHOSID,H_INHOS_RECORD.OFFICEBEDID,TP.PATIENTNAME,P.LEECHDOMNO AS ITEMNO,TC.TRADENAME AS MEDORD,TC.SPECS,"
                        + "P.UNITPRICE,SUM(P.AMOUNT) AS TOTALAMOUNT,"
                        + "SUM(P.AMOUNT*P.UNITPRICE) AS PAYSUM,T_OFFICE.OFFICE"
                        + " FROM T_OFFICE,H_INHOS_RECORD,P_INHOSSENDLEECHDOM P,T_CODEX_DETAIL TC,T_PATIENT_INFO TP"
                        + " WHERE T_OFFICE.OFFICEID = P.EXECPHARMACYID "
                        + " AND H_INHOS_RECORD.INHOSID = P.INHOSID AND H_INHOS_RECORD.DIAGNOSEID=TP.DIAGNOSEID"
                        + " AND H_INHOS_RECORD.CURRENTINHOSMARK = P.CURRENTINHOSMARK"
                        + " AND P.OPERATEDATE BETWEEN :STARTTIME "
                        + " AND :ENDTIME "
                        + " AND H_INHOS_RECORD.INHOSOFFICEID =:INHOSOFFICEID "
                        + " AND P.LEECHDOMSTATE = 0 " + inhosidstr + " AND P.LEECHDOMNO=TC.LEECHDOMDETAILNO"
                        + " GROUP BY P.INHOSID,H_INHOS_RECORD.OFFICEBEDID,TP.PATIENTNAME,P.LEECHDOMNO,TC.TRADENAME,TC.SPECS,P.UNITPRICE,T_OFFICE.OFFICE "
                        + " ORDER BY P.LEECHDOMNO,P.INHOSID ";

                }
                if (1 == state)
                {
                    // This is the per-patient counterpart of the state 1 query in FindMedOrdInfo,
                    // with the same STOREROOMID join and SENDLEECHDOMMARK = 0 filter, plus the
                    // patient join on DIAGNOSEID.
                    sqlText = " SELECT H.INHOSID,H_INHOS_RECORD.OFFICEBEDID,TP.PATIENTNAME,H.LEECHDOMNO AS ITEMNO,TC.TRADENAME AS MEDORD,TC.SPECS,"
                        + "H.UNITPRICE,SUM(H.AMOUNT) AS TOTALAMOUNT,"
                        + "SUM(H.AMOUNT*H.UNITPRICE) AS PAYSUM,T_OFFICE.OFFICE"
                        + " FROM T_OFFICE,H_INHOS_RECORD,H_INHOSLEECHDOM_RECORD H,T_CODEX_DETAIL TC,T_PATIENT_INFO TP"
                        + " WHERE T_OFFICE.OFFICEID = H.STOREROOMID AND H_INHOS_RECORD.DIAGNOSEID=TP.DIAGNOSEID"
                        + " AND H.OPERATEDATE BETWEEN :STARTTIME "
                        + " AND :ENDTIME "
                        + " AND H_INHOS_RECORD.INHOSOFFICEID = :INHOSOFFICEID "
                        + " AND H.INHOSID = H_INHOS_RECORD.INHOSID"
                        + " AND H.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK"
                        + " AND H.SENDLEECHDOMMARK = 0"
                        + " AND H.LEECHDOMSTATE = 0 " + inhosidstr + " AND H.LEECHDOMNO=TC.LEECHDOMDETAILNO"
                        + " GROUP BY H.INHOSID,H_INHOS_RECORD.OFFICEBEDID,TP.PATIENTNAME,H.LEECHDOMNO,TC.TRADENAME,TC.SPECS,H.UNITPRICE,T_OFFICE.OFFICE "
                        + " ORDER BY H.LEECHDOMNO,H.INHOSID ";
                }
                if (2 == state)
                {
                    // Unlike FindMedOrdInfo, the outer query does not regroup; it only selects and
                    // orders the combined rows. A patient with the same drug, price and office in
                    // both tables therefore gets two rows, one per source, rather than one summed
                    // row. In the second branch the inhosid fragment sits between the two state
                    // filters, which changes only its place in the AND list.
                    sqlText = " SELECT INHOSID,OFFICEBEDID,PATIENTNAME,ITEMNO,MEDORD,SPECS,UNITPRICE,TOTALAMOUNT,PAYSUM,OFFICE "
                + " FROM " 
                +" (" 
                +" SELECT P.INHOSID,H_INHOS_RECORD.OFFICEBEDID,TP.PATIENTNAME,P.LEECHDOMNO AS ITEMNO,TC.TRADENAME AS MEDORD,TC.SPECS,"
                + "P.UNITPRICE,SUM(P.AMOUNT) AS TOTALAMOUNT,"
                + "SUM(P.AMOUNT*P.UNITPRICE) AS PAYSUM,T_OFFICE.OFFICE"
                + " FROM T_OFFICE,H_INHOS_RECORD,P_INHOSSENDLEECHDOM P,T_CODEX_DETAIL TC,T_PATIENT_INFO TP"
                + " WHERE T_OFFICE.OFFICEID = P.EXECPHARMACYID AND H_INHOS_RECORD.DIAGNOSEID=TP.DIAGNOSEID"
                + " AND H_INHOS_RECORD.INHOSID = P.INHOSID"
                + " AND H_INHOS_RECORD.CURRENTINHOSMARK = P.CURRENTINHOSMARK"
                + " AND P.OPERATEDATE BETWEEN :STARTTIME "
                + " AND :ENDTIME "
                + " AND H_INHOS_RECORD.INHOSOFFICEID =:INHOSOFFICEID "
                + " AND P.LEECHDOMSTATE = 0 " + inhosidstr + " AND P.LEECHDOMNO=TC.LEECHDOMDETAILNO"
                + " GROUP BY P.INHOSID,H_INHOS_RECORD.OFFICEBEDID,TP.PATIENTNAME,P.LEECHDOMNO,TC.TRADENAME,TC.SPECS,P.UNITPRICE,T_OFFICE.OFFICE "
                +" UNION ALL" 
                +" SELECT H.INHOSID,H_INHOS_RECORD.OFFICEBEDID,TP.PATIENTNAME,H.LEECHDOMNO AS ITEMNO,TC.TRADENAME AS MEDORD,TC.SPECS,"
                + "H.UNITPRICE,SUM(H.AMOUNT) AS TOTALAMOUNT,"
                + "SUM(H.AMOUNT*H.UNITPRICE) AS PAYSUM,T_OFFICE.OFFICE"
                + " FROM T_OFFICE,H_INHOS_RECORD,H_INHOSLEECHDOM_RECORD H,T_CODEX_DETAIL TC,T_PATIENT_INFO TP"
                + " WHERE T_OFFICE.OFFICEID = H.STOREROOMID AND H_INHOS_RECORD.DIAGNOSEID=TP.DIAGNOSEID"
                + " AND H.OPERATEDATE BETWEEN :STARTTIME "
                + " AND :ENDTIME "
                + " AND H_INHOS_RECORD.INHOSOFFICEID = :INHOSOFFICEID "
                + " AND H.INHOSID = H_INHOS_RECORD.INHOSID"
                + " AND H.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK"
                + " AND H.SENDLEECHDOMMARK = 0 " + inhosidstr + " AND H.LEECHDOMSTATE = 0 "
                + " AND H.LEECHDOMNO=TC.LEECHDOMDETAILNO"
                + " GROUP BY H.INHOSID,H_INHOS_RECORD.OFFICEBEDID,TP.PATIENTNAME,H.LEECHDOMNO,TC.TRADENAME,TC.SPECS,H.UNITPRICE,T_OFFICE.OFFICE "
                +" )T "
                + " ORDER BY ITEMNO,INHOSID ";
                }
                // Parameters are bound the same way as in FindMedOrdInfo. The state branches
                // differ only in SQL text, not in the parameters they need.
                param.Add(":STARTTIME", startTime);
                param.Add(":ENDTIME", endTime);
                param.Add(":INHOSOFFICEID", inHosOfficeId);
                if (inhosid != string.Empty)
                {
                    param.Add(":INHOSID", inhosid);
                }
                // Runs the chosen text through the class's data member and fills the fresh
                // DataSet.
                data.ExecuteDataset(sqlText, param, dataset);
                return dataset;
            }
            catch (Exception ex)
            {
                // As in FindMedOrdInfo, any failure reaches the caller as a LogonException
                // wrapping the original.
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
