/*
 * Reads and updates inpatient charge-detail rows in H_INHOSCHARGE_DETAIL for one admission:
 * bar-code report rows for a day and department, a reset of the escape-charge flag, the
 * admission's summed money, rolling-settlement charges after discharge, and money per invoice
 * item. Each method builds SQL with colon-prefixed named placeholders and fills a
 * QueryParameterCollection whose entries match those names. It then runs the SQL through the
 * class's `data` member. The methods share no state apart from that member, so they can be called
 * in any order. Failures inside each try block are rethrown as LogonException with the original as
 * inner exception, except in UpdateEscapechargemark, which throws a plain Exception carrying only
 * the message.
 */
using System;
using System.Data;

using Sylatro.Data;
using EntityData.His.Inpatient;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;



namespace EntityDAO.His.Inpatient
{
    /// <summary>
    /// InHosChargeDetail数据访问层
    /// </summary>
    public partial class InHosChargeDetailDAO : IEntityDAO
    {
        /// <summary>
        /// 根据住院号出报表
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <returns>Dss</returns>
        public DataSet FindBarCodeByInHosID(string InHosID, string officeID, DateTime operateDate)
        {
            // Builds the day window by formatting operateDate to text and parsing it back. A value
            // at 14:35 gives a start at 00:00:00 and an end at 23:59:59 of that same day. These
            // two conversions sit outside the try block, so a parse failure here is not wrapped in
            // LogonException.
            DateTime StartOperateDate =Convert.ToDateTime ( operateDate.ToString ( "yyyy-MM-dd 00:00:00" ) );
            DateTime EndOperateDate=Convert.ToDateTime ( operateDate.ToString ( "yyyy-MM-dd 23:59:59" ) );
            // Any failure while building or running the query, including database errors, is
            // rethrown as LogonException with the original exception kept as inner.
            try
            {
                string strsql = string.Empty;
                DataSet dsBarcode = new DataSet ();
                QueryParameterCollection parameters = new QueryParameterCollection ();
                // The two SQL texts differ only in how a missing OCCUROFFICEID is tested. Oracle
                // stores an empty string as NULL, so a NULL test is enough there. Other databases
                // need an explicit check for the empty string as well.
                if ( PersistenceProperty.DatabaseType == DatabaseType.Oracle )
                {
                    // Four UNION ALL blocks with the same columns. Blocks 1 and 2 take charges
                    // billed by officeID whose OCCUROFFICEID is null. Blocks 3 and 4 take charges
                    // whose OCCUROFFICEID equals officeID. Within each pair, PRINTMARK is 0 when
                    // the CHECKID has no H_BAR_CODE row created since the start of the day, and 1
                    // when it has one. These conditions exclude one another, so no row appears in
                    // two blocks. All blocks drop ITEMID '01' to '04', rows with a nonzero
                    // CANCELMARK and rows with a null CHECKID.
                    strsql = @" SELECT 0 AS PRINTMARK,P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID,
                                        D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY,
                                        P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,
                    TOF.OFFICE AS EXECOFFICE
                    FROM H_INHOSCHARGE_DETAIL A,T_PATIENT_INFO P,H_INHOS_RECORD R,D_SUMMARY_INFO, T_OFFICE,T_OFFICE TOF
                    WHERE A.DIAGNOSEID=P.DIAGNOSEID AND R.INHOSID=A.INHOSID AND A.ITEMID <> '01' AND A.ITEMID <> '02' 
                    AND A.ITEMID <> '03' AND A.ITEMID <> '04' 
                     AND (A.CHECKID is not null
                    AND NOT exists (SELECT CODEID FROM H_BAR_CODE where A.CHECKID=H_BAR_CODE.CODEID and CREATEDATE>=:OPERATEDATE1)) 
                     AND A.OPERATEDATE>=:OPERATEDATE2 
                     AND A.OPERATEDATE<=:OPERATEDATE3 
                     AND A.BILLOFOFFICEID=:OFFICEID1
                     AND A.ITEMID=D_SUMMARY_INFO.ITEMID AND A.CANCELMARK=0 
                     AND A.OCCUROFFICEID IS NULL
                    AND A.BILLOFOFFICEID = T_OFFICE.OFFICEID AND A.EXECOFFICEID = TOF.OFFICEID
                    AND A.INHOSID = :INHOSID1 
                    GROUP BY P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID,
                        D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY,
                        P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,TOF.OFFICE 
                    UNION ALL 
                    SELECT 1 AS PRINTMARK,P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID,
                        D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY,
                        P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,
                    TOF.OFFICE AS EXECOFFICE
                     FROM H_INHOSCHARGE_DETAIL A,T_PATIENT_INFO P,H_INHOS_RECORD R,D_SUMMARY_INFO, T_OFFICE,T_OFFICE TOF
                     WHERE A.DIAGNOSEID=P.DIAGNOSEID AND R.INHOSID=A.INHOSID AND A.ITEMID <> '01' AND A.ITEMID <>'02' 
                     AND A.ITEMID <> '03' AND A.ITEMID <> '04'
                     AND (A.CHECKID is not null
                    AND exists (SELECT CODEID FROM H_BAR_CODE where A.CHECKID=H_BAR_CODE.CODEID and CREATEDATE>=:OPERATEDATE4)) 
                     AND A.OPERATEDATE>=:OPERATEDATE5 
                     AND A.OPERATEDATE<=:OPERATEDATE6  
                     AND A.BILLOFOFFICEID=:OFFICEID2 
                     AND A.ITEMID=D_SUMMARY_INFO.ITEMID 
                     AND A.CANCELMARK=0 AND A.OCCUROFFICEID IS NULL
                    AND A.BILLOFOFFICEID = T_OFFICE.OFFICEID AND A.EXECOFFICEID = TOF.OFFICEID
                    AND A.INHOSID = :INHOSID2 
                    GROUP BY P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID,
                        D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY,
                        P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,TOF.OFFICE 
                     UNION ALL 
                     SELECT 0 AS PRINTMARK,P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID,
                        D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY,
                        P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,
                    TOF.OFFICE AS EXECOFFICE
                     FROM H_INHOSCHARGE_DETAIL A,T_PATIENT_INFO P,H_INHOS_RECORD R,D_SUMMARY_INFO, T_OFFICE,T_OFFICE TOF
                     WHERE A.DIAGNOSEID=P.DIAGNOSEID AND R.INHOSID=A.INHOSID AND A.ITEMID <> '01' AND A.ITEMID <> '02' 
                     AND A.ITEMID <> '03' AND A.ITEMID <> '04'
                     AND (A.CHECKID is not null
                    AND NOT exists (SELECT CODEID FROM H_BAR_CODE where A.CHECKID=H_BAR_CODE.CODEID and CREATEDATE>=:OPERATEDATE7)) 
                     AND A.OPERATEDATE>=:OPERATEDATE8 
                     AND A.OPERATEDATE<=:OPERATEDATE9  
                     AND A.OCCUROFFICEID=:OFFICEID3 
                     AND A.ITEMID=D_SUMMARY_INFO.ITEMID 
                     AND A.CANCELMARK=0 AND A.OCCUROFFICEID IS NOT NULL
                    AND A.BILLOFOFFICEID = T_OFFICE.OFFICEID AND A.EXECOFFICEID = TOF.OFFICEID
                    AND A.INHOSID = :INHOSID3
                    GROUP BY P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID,
                        D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY,
                        P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,TOF.OFFICE 
                     UNION ALL 
                     SELECT 1 AS PRINTMARK,P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID,
                        D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY,
                        P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,
                    TOF.OFFICE AS EXECOFFICE
                     FROM H_INHOSCHARGE_DETAIL A,T_PATIENT_INFO P,H_INHOS_RECORD R,D_SUMMARY_INFO, T_OFFICE,T_OFFICE TOF
                     WHERE A.DIAGNOSEID=P.DIAGNOSEID AND R.INHOSID=A.INHOSID AND A.ITEMID <> '01' AND A.ITEMID <>'02' 
                     AND A.ITEMID <> '03' AND A.ITEMID <> '04'
                     AND (A.CHECKID is not null
                    AND exists (SELECT CODEID FROM H_BAR_CODE where A.CHECKID=H_BAR_CODE.CODEID and CREATEDATE>=:OPERATEDATE10)) 
                     AND A.OPERATEDATE>=:OPERATEDATE11 
                     AND A.OPERATEDATE<=:OPERATEDATE12  
                     AND A.OCCUROFFICEID=:OFFICEID4 
                     AND A.ITEMID=D_SUMMARY_INFO.ITEMID 
                     AND A.CANCELMARK=0 AND A.OCCUROFFICEID IS NOT NULL
                    AND A.BILLOFOFFICEID = T_OFFICE.OFFICEID AND A.EXECOFFICEID = TOF.OFFICEID
                    AND A.INHOSID = :INHOSID4
                    GROUP BY P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID,
                        D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY,
                        P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,TOF.OFFICE 
                     ORDER BY OPERATEDATE DESC";
                }
                else
                {
                    // Same four blocks as the Oracle text. Here "absent" means `IS NULL OR = ''`
                    // and "present" means `IS NOT NULL AND <> ''`, so a row with an empty-string
                    // OCCUROFFICEID is treated as billed by its billing office. The GROUP BY lists
                    // every selected column, which collapses identical detail lines into one
                    // report row. The final ORDER BY sorts the whole union newest first.
                    strsql = @" SELECT 0 AS PRINTMARK,P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID,
                                        D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY,
                                        P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,
                    TOF.OFFICE AS EXECOFFICE
                    FROM H_INHOSCHARGE_DETAIL A,T_PATIENT_INFO P,H_INHOS_RECORD R,D_SUMMARY_INFO, T_OFFICE,T_OFFICE TOF
                    WHERE A.DIAGNOSEID=P.DIAGNOSEID AND R.INHOSID=A.INHOSID AND A.ITEMID <> '01' AND A.ITEMID <> '02' 
                    AND A.ITEMID <> '03' AND A.ITEMID <> '04' 
                     AND (A.CHECKID is not null 
                        AND NOT exists (SELECT CODEID FROM H_BAR_CODE where A.CHECKID=H_BAR_CODE.CODEID and CREATEDATE>=:OPERATEDATE1))  
                     AND A.OPERATEDATE>=:OPERATEDATE2 
                     AND A.OPERATEDATE<=:OPERATEDATE3 
                     AND A.BILLOFOFFICEID=:OFFICEID1
                     AND A.ITEMID=D_SUMMARY_INFO.ITEMID AND A.CANCELMARK=0 
                     AND (A.OCCUROFFICEID IS NULL OR A.OCCUROFFICEID = '')
                    AND A.BILLOFOFFICEID = T_OFFICE.OFFICEID AND A.EXECOFFICEID = TOF.OFFICEID
                    AND A.INHOSID = :INHOSID1
                    GROUP BY P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID,
                        D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY,
                        P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,TOF.OFFICE 
                    UNION ALL 
                    SELECT 1 AS PRINTMARK,P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID,
                        D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY,
                        P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,
                    TOF.OFFICE AS EXECOFFICE
                     FROM H_INHOSCHARGE_DETAIL A,T_PATIENT_INFO P,H_INHOS_RECORD R,D_SUMMARY_INFO, T_OFFICE,T_OFFICE TOF
                     WHERE A.DIAGNOSEID=P.DIAGNOSEID AND R.INHOSID=A.INHOSID AND A.ITEMID <> '01' AND A.ITEMID <>'02' 
                     AND A.ITEMID <> '03' AND A.ITEMID <> '04'
                     AND (A.CHECKID is not null
                    AND exists (SELECT CODEID FROM H_BAR_CODE where A.CHECKID=H_BAR_CODE.CODEID and CREATEDATE>=:OPERATEDATE4)) 
                     AND A.OPERATEDATE>=:OPERATEDATE5 
                     AND A.OPERATEDATE<=:OPERATEDATE6  
                     AND A.BILLOFOFFICEID=:OFFICEID2 
                     AND A.ITEMID=D_SUMMARY_INFO.ITEMID 
                     AND A.CANCELMARK=0 AND (A.OCCUROFFICEID IS NULL OR A.OCCUROFFICEID = '')
                    AND A.BILLOFOFFICEID = T_OFFICE.OFFICEID AND A.EXECOFFICEID = TOF.OFFICEID
                    AND A.INHOSID = :INHOSID2
                    GROUP BY P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID,
                        D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY,
                        P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,TOF.OFFICE 
                     UNION ALL 
                     SELECT 0 AS PRINTMARK,P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID,
                        D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY,
                        P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,
                    TOF.OFFICE AS EXECOFFICE
                     FROM H_INHOSCHARGE_DETAIL A,T_PATIENT_INFO P,H_INHOS_RECORD R,D_SUMMARY_INFO, T_OFFICE,T_OFFICE TOF
                     WHERE A.DIAGNOSEID=P.DIAGNOSEID AND R.INHOSID=A.INHOSID AND A.ITEMID <> '01' AND A.ITEMID <> '02' 
                     AND A.ITEMID <> '03' AND A.ITEMID <> '04'
                     AND (A.CHECKID is not null
                    AND NOT exists (SELECT CODEID FROM H_BAR_CODE where A.CHECKID=H_BAR_CODE.CODEID and CREATEDATE>=:OPERATEDATE7)) 
                     AND A.OPERATEDATE>=:OPERATEDATE8 
                     AND A.OPERATEDATE<=:OPERATEDATE9  
                     AND A.OCCUROFFICEID=:OFFICEID3 
                     AND A.ITEMID=D_SUMMARY_INFO.ITEMID 
                     AND A.CANCELMARK=0 AND A.OCCUROFFICEID IS NOT NULL AND  A.OCCUROFFICEID <> ''
                    AND A.BILLOFOFFICEID = T_OFFICE.OFFICEID AND A.EXECOFFICEID = TOF.OFFICEID
                    AND A.INHOSID = :INHOSID3
                    GROUP BY P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID,
                        D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY,
                        P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,TOF.OFFICE 
                     UNION ALL 
                     SELECT 1 AS PRINTMARK,P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID,
                        D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY,
                        P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,
                    TOF.OFFICE AS EXECOFFICE
                     FROM H_INHOSCHARGE_DETAIL A,T_PATIENT_INFO P,H_INHOS_RECORD R,D_SUMMARY_INFO, T_OFFICE,T_OFFICE TOF
                     WHERE A.DIAGNOSEID=P.DIAGNOSEID AND R.INHOSID=A.INHOSID AND A.ITEMID <> '01' AND A.ITEMID <>'02' 
                     AND A.ITEMID <> '03' AND A.ITEMID <> '04'
                     AND (A.CHECKID is not null
                    AND exists (SELECT CODEID FROM H_BAR_CODE where A.CHECKID=H_BAR_CODE.CODEID and CREATEDATE>=:OPERATEDATE10)) 
                     AND A.OPERATEDATE>=:OPERATEDATE11 
                     AND A.OPERATEDATE<=:OPERATEDATE12  
                     AND A.OCCUROFFICEID=:OFFICEID4 
                     AND A.ITEMID=D_SUMMARY_INFO.ITEMID 
                     AND A.CANCELMARK=0 AND A.OCCUROFFICEID IS NOT NULL AND  A.OCCUROFFICEID <> ''
                    AND A.BILLOFOFFICEID = T_OFFICE.OFFICEID AND A.EXECOFFICEID = TOF.OFFICEID
                    AND A.INHOSID = :INHOSID4
                    GROUP BY P.PATIENTNAME,A.OPERATEDATE,A.CHECKID,A.INHOSID,R.OFFICEBEDID,
                        D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.LISITEM,D_SUMMARY_INFO.SUMMARY,
                        P.SEX,R.AGE,R.AGEUNIT,A.UNITECODE,A.UNITENAME,T_OFFICE.OFFICE ,TOF.OFFICE 
                     ORDER BY OPERATEDATE DESC";
                }
                // Entries follow the placeholders block by block. OPERATEDATE1/4/7/10 are the
                // bar-code CREATEDATE cutoff, 2/5/8/11 are the lower bound of the day and 3/6/9/12
                // are the upper bound. Each placeholder occurs once in the text, so adding a block
                // or a condition needs its own new entry here.
                parameters.Add ( ":OPERATEDATE1" , StartOperateDate );
                parameters.Add ( ":OPERATEDATE2" , StartOperateDate );
                parameters.Add ( ":OPERATEDATE3" , EndOperateDate );
                parameters.Add ( ":OFFICEID1" , officeID );
                parameters.Add ( ":INHOSID1" , InHosID );
                parameters.Add ( ":OPERATEDATE4" , StartOperateDate );
                parameters.Add ( ":OPERATEDATE5" , StartOperateDate );
                parameters.Add ( ":OPERATEDATE6" , EndOperateDate );
                parameters.Add ( ":OFFICEID2" , officeID );
                parameters.Add ( ":INHOSID2" , InHosID );
                parameters.Add ( ":OPERATEDATE7" , StartOperateDate );
                parameters.Add ( ":OPERATEDATE8" , StartOperateDate );
                parameters.Add ( ":OPERATEDATE9" , EndOperateDate );
                parameters.Add ( ":OFFICEID3" , officeID );
                parameters.Add ( ":INHOSID3" , InHosID );
                parameters.Add ( ":OPERATEDATE10" , StartOperateDate );
                parameters.Add ( ":OPERATEDATE11" , StartOperateDate );
                parameters.Add ( ":OPERATEDATE12" , EndOperateDate );
                parameters.Add ( ":OFFICEID4" , officeID );
                parameters.Add ( ":INHOSID4" , InHosID );
                // Fills dsBarcode with the union's rows. If nothing matches, the returned DataSet
                // holds a table with no rows rather than null.
                data.ExecuteDataset ( strsql , parameters , dsBarcode );
                return dsBarcode;
            }
            catch ( Exception objEx )
            {
                throw new LogonException ( objEx.Message , objEx );
            }
        }

        /// <summary>
        /// 根据住院号修改逃费标志
        /// </summary>
        /// <param name="inHosid">住院号</param>
        /// <returns></returns>
        public void UpdateEscapechargemark(string inHosid, int currentInHosMark, string detailaccountid)
        {
            try
            {
                string strsql = string.Empty;
                QueryParameterCollection parameters = new QueryParameterCollection();
                // Sets ESCAPECHARGEMARK to 0 only for rows matching all three keys. The `<> 0`
                // condition skips rows that are already 0. If no row matches, the statement
                // changes nothing and raises no error. The affected-row count returned by
                // ExecuteNonQuery is not used.
                strsql = @"UPDATE H_INHOSCHARGE_DETAIL SET ESCAPECHARGEMARK = 0 WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID AND ESCAPECHARGEMARK <>0";
                parameters.Add(":INHOSID", inHosid);
                parameters.Add(":CURRENTINHOSMARK", currentInHosMark);
                parameters.Add(":DETAILACCOUNTID", detailaccountid);
                data.ExecuteNonQuery(strsql, parameters);
            }
            catch (Exception objEx)
            {
                // Unlike the other methods, this wraps the failure in a plain Exception built from
                // the message alone. The original exception and its stack trace are not attached
                // as inner exception.
                throw new Exception(objEx.Message);
            }
        }

        /// <summary>
        /// 到收费明细表里汇总总费用
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="CurrentInHosMark">住院次数</param>
        /// <returns></returns>
        public double GetInhosChargeAccount(string InHosID,int CurrentInHosMark)
        {
            try
            {
                DataSet dsAccounts = new DataSet();
                string strsql = "";
                    strsql = "SELECT COALESCE(SUM(MONEY),0) FROM H_INHOSCHARGE_DETAIL " +
                    " WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                // Capacity 2 matches the two placeholders added below.
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add(":INHOSID", InHosID);
                parameters.Add(":CURRENTINHOSMARK", CurrentInHosMark);
                // The result lands in a table named H_INHOSCHARGE_DETAIL. It is read back by
                // index, not by that name.
                data.ExecuteDataset(strsql, parameters, dsAccounts, "H_INHOSCHARGE_DETAIL");
                // Reads the single scalar in row 0, column 0. The value comes back as a double,
                // whatever numeric type the provider returns for the sum.
                return Convert.ToDouble(dsAccounts.Tables[0].Rows[0][0]);
            }
            catch (Exception obj)
            {
                throw new LogonException(obj.Message, obj);
            }
        }

     /// <summary>
        /// 查询滚动结算中发生日期大于出院日期的费用
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="OutHosDate">出院日期</param>
        /// <returns></returns>
      public DataSet GetRollFeeforRefound(string InHosID, DateTime OutHosDate)
      {
          try
          {
              // Results are loaded into the typed InHosChargeDetailData, which is returned as its
              // DataSet base. Callers can cast it back to read typed columns.
              InHosChargeDetailData objData = new InHosChargeDetailData();
              string strSql = "";
              // Matches rows whose ACCOUNTSTYPE contains '滚动' anywhere in the text, since both
              // ends of the LIKE pattern are wildcards. Cancelled rows are excluded. OCCURDATE
              // must be strictly later than the bound.
              strSql = "SELECT * FROM H_INHOSCHARGE_DETAIL WHERE INHOSID=:INHOSID AND ACCOUNTSTYPE LIKE '%滚动%' AND OCCURDATE > :OUTHOSDATE AND CANCELMARK=0";
              QueryParameterCollection parameters = new QueryParameterCollection(2);
              parameters.Add(":INHOSID", InHosID);
              // The time part of OutHosDate is dropped, so the bound is midnight at the start of
              // the discharge day. A charge at 08:00 on the discharge day therefore counts as
              // later than the bound and is returned. Only a charge stamped exactly at that
              // midnight is left out.
              parameters.Add(":OUTHOSDATE", OutHosDate.Date);
              data.ExecuteDataset(strSql, parameters, objData, "H_INHOSCHARGE_DETAIL");
              return objData;
          }
          catch (Exception obj)
          {
              throw new LogonException(obj.Message, obj);

          }
      }

        /// <summary>
        /// 到收费明细表和小结配置表里查询发票号和总金额
        /// </summary>
        /// <param name="InHosID">住院号</param>
        /// <param name="CurrentInHosMark">住院次数</param>
        /// <returns>确定发票字段是否增加的数据集</returns>
      public DataSet GetInvoiceidAndMoney(string InHosID, int CurrentInHosMark)
      {
          try
          {
              DataSet ds = new DataSet();
              string strsql = "";
              // Joins each detail row to D_SUMMARY_INFO by ITEMID, then to T_INHOSINVOICEITEM by
              // invoice id, and sums MONEY per INVOICEID. Items A (30) and B (20) on invoice X and
              // item C (5) on invoice Y give X=50 and Y=5. Detail rows whose item or invoice has
              // no matching row drop out of these inner joins. No CANCELMARK filter is applied.
              strsql = " SELECT T_INHOSINVOICEITEM.INVOICEID,SUM(H_INHOSCHARGE_DETAIL.MONEY)AS MONEY " +
         " FROM D_SUMMARY_INFO,T_INHOSINVOICEITEM,H_INHOSCHARGE_DETAIL " +
         " WHERE D_SUMMARY_INFO.INHOSINVOICEID=T_INHOSINVOICEITEM.INVOICEID " +
         " AND H_INHOSCHARGE_DETAIL.ITEMID=D_SUMMARY_INFO.ITEMID " +
         " AND H_INHOSCHARGE_DETAIL.INHOSID=:INHOSID AND H_INHOSCHARGE_DETAIL.CURRENTINHOSMARK=:CURRENTINHOSMARK " +
          " GROUP BY T_INHOSINVOICEITEM.INVOICEID ";
              // Capacity 2 matches the two placeholders.
              QueryParameterCollection parameters = new QueryParameterCollection(2);
              parameters.Add(":INHOSID", InHosID);
              parameters.Add(":CURRENTINHOSMARK", CurrentInHosMark);
              data.ExecuteDataset(strsql, parameters, ds, "");
              return ds;
          }
          catch (Exception obj)
          {
              // Failures are rethrown as LogonException with the original kept as inner exception,
              // the same way as in the report and total queries.
              throw new LogonException(obj.Message, obj);
          }
      }
    }
}
