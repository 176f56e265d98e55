/*
 * Reads inpatient charge totals for reports by joining H_InHosCharge_Detail rows through
 * D_SUMMARY_INFO to invoice items. Each method puts parameter-name placeholders into its SQL with
 * string.Format, binds the values through a QueryParameterCollection, and runs the query through
 * the _dataAccess member that the base constructor receives. GetInHosSum returns per-item totals
 * for one stay as a dictionary. GetInHosData returns an office listing as a DataSet, and
 * GetSumMoney returns one decimal for one stay within one office.
 */
using System;
using System.Collections.Generic;
using Sylatro.Data;
using System.Data;

namespace EntityDAO.His.ReportDesign
{
    public class InpatientSpendSumDAO : InpatientDA0
    {
        public InpatientSpendSumDAO(IDataAccess dataAccess) : base(dataAccess) { }

        /// <summary>
        /// 根据住院号获取某个患者的费用总额
        /// </summary>
        /// <param name="inpatientID">住院病历号</param>
        /// <param name="mark">住院标记</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>费用字典</returns>
        public Dictionary<string, decimal> GetInHosSum(string inpatientID, int mark, DateTime startTime, DateTime endTime)
        {
            QueryParameterCollection pc = new QueryParameterCollection();
            pc.Add("@InPatientID", inpatientID);
            pc.Add("@StartTime", startTime);
            pc.Add("@EndTime", endTime);

            // Placeholders {0}, {2} and {3} become the parameter names bound above, while mark is
            // written into the text as a number and needs no parameter. Grouping by INVOICEITEM
            // yields one row per item, summing C.MONEY over that stay's charges whose OCCURDATE
            // falls in the inclusive range.
            string sql = string.Format(@"SELECT INVOICEITEM, SUM(C.MONEY) AS MONEY FROM H_InHosCharge_Detail C,D_SUMMARY_INFO D,T_INHOSINVOICEITEM 
                                    WHERE   C.ITEMID=D.ITEMID 
                                    AND D.INHOSINVOICEID = T_INHOSINVOICEITEM.INVOICEID 
                                    and C.INHOSID={0} and C.CURRENTINHOSMARK={1} AND (C.OCCURDATE BETWEEN {2} AND {3}) 
                                    GROUP BY INVOICEITEM
                                    ", "@InPatientID", mark, "@StartTime", "@EndTime");

            Dictionary<string, decimal> dic = new Dictionary<string, decimal>();

            // The reader is closed when the loop ends or throws.
            using (IDataReader res = _dataAccess.ExecuteReader(sql, pc))
            while (res.Read())
            {
                // Keys are unique because the query groups by INVOICEITEM, so Add meets no
                // duplicate. The total is unboxed straight to decimal, so the provider must return
                // it as a decimal.
                dic.Add(res[0].ToString(), (decimal)res[1]);
            }

            return dic;
        }
        /// <summary>
        /// 查询患者住院记录主表信息,用于报表的最终显示
        /// </summary>
        /// <returns></returns>
        public DataSet GetInHosData(string hosID, DateTime startTime, DateTime endTime)
        {
            // hosID is bound to @InHostID, which filters on H.INHOSOFFICEID, so it selects an
            // office, not a stay. The inner query sums C.MONEY per invoice item and stay,
            // alongside patient, office, bed and fee-kind details. The outer query regroups those
            // rows on the displayed columns and sums TOTALCONSUMEMONEY.
            string sqlStr = string.Format(@"SELECT  ENTERHOSDATE as InHosDate,PATIENTNAME,INHOSOFFICE,OFFICEBEDID as BedID,INHOSID,CURRENTINHOSMARK,CHARGEKIND as FeeType,AdvanceMoney as Advance,sum(TOTALCONSUMEMONEY) as TotalMoney,INVOICEITEM,MONEY ,INHOSSTATE
                                    FROM
                                   (SELECT C.INHOSID,H.CURRENTINHOSMARK,C.DIAGNOSEID,T.PATIENTNAME,T_OFFICE.office as INHOSOFFICE,INVOICEITEM, SUM(C.MONEY) AS MONEY,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,H.INHOSSTATE
                                           FROM H_InHosCharge_Detail C,D_SUMMARY_INFO D, T_PATIENT_INFO T,H_INHOS_RECORD H,T_OFFICE,S_CHARGE_KIND ,T_INHOSINVOICEITEM
                                           WHERE  C.ITEMID=D.ITEMID  and T_OFFICE .officeid = H.INHOSOFFICEID and S_CHARGE_KIND.CHARGEKINDID = H.FEETYPEID AND T.DIAGNOSEID=H.DIAGNOSEID
                                           AND H.INHOSOFFICEID = {0} AND  (C.OCCURDATE BETWEEN {1} AND {2}) 
                                           AND H.INHOSID=C.INHOSID AND  D.INHOSINVOICEID = T_INHOSINVOICEITEM.INVOICEID
                                           GROUP BY INVOICEITEM,C.INHOSID,H.CURRENTINHOSMARK,C.DIAGNOSEID,T.PATIENTNAME,H.ENTERHOSDATE,CHARGEKIND,H.AdvanceMoney,H.TOTALCONSUMEMONEY,H.OFFICEBEDID,T_OFFICE.office,H.INHOSSTATE)T
                                           group by ENTERHOSDATE,PATIENTNAME,INHOSOFFICE,OFFICEBEDID,INHOSID,CURRENTINHOSMARK,CHARGEKIND,AdvanceMoney,INVOICEITEM,MONEY,INHOSSTATE
                                     ", "@InHostID", "@StartTime", "@EndTime");
            QueryParameterCollection pc = new QueryParameterCollection();

            pc.Add("@InHostID", hosID);
            pc.Add("@StartTime", startTime);
            pc.Add("@EndTime", endTime);
            return this._dataAccess.ExecuteDataset(sqlStr, pc);
        }
        /// <summary>
        /// 获得指定科室的总费用
        /// </summary>
        /// <param name="inHosOfficeID">科室ID</param>
        /// <returns>总费用</returns>
        public decimal GetSumMoney(string inHosOfficeID, string inHosID, DateTime startTime, DateTime endTime)
        {
            QueryParameterCollection pc = new QueryParameterCollection();
            pc.Add("@InHostOfficeID", inHosOfficeID);
            pc.Add("@StartTime", startTime);
            pc.Add("@EndTime", endTime);
            pc.Add("@InHosID", inHosID);

            // The inner query totals charges per stay in the office and date range. The outer
            // query groups again, and HAVING keeps only the stay matching @InHosID, so at most one
            // row returns. Example: charges of 120 and 80 for that stay in range give 200.
            string sql = string.Format(@"SELECT sum(MONEY)
                                      FROM
	                                   (SELECT C.INHOSID,SUM(C.MONEY) AS MONEY
                                           FROM H_InHosCharge_Detail C,D_SUMMARY_INFO D, T_PATIENT_INFO T,H_INHOS_RECORD H
                                           WHERE  C.ITEMID=D.ITEMID  AND T.DIAGNOSEID=H.DIAGNOSEID
                                           AND H.INHOSOFFICEID = {0} AND  (C.OCCURDATE BETWEEN {1} AND {2}) 
                                           AND H.INHOSID=C.INHOSID
                                           GROUP BY C.INHOSID)T
                                           GROUP BY T.inhosid having T.inhosid = {3}", "@InHostOfficeID", "@StartTime", "@EndTime", "@InHosID");

            // If the patient has no charges in the range, no row comes back; the scalar is then
            // null and zero is returned.
            object result = _dataAccess.ExecuteScalar(sql, pc);
            return result == null || result is DBNull ? 0m : (decimal)result;
        }
    }
}
