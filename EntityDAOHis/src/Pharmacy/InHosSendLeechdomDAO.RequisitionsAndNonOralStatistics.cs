/*
 * Reads dispensing records from the inpatient, discharge and outpatient dispensing tables and
 * returns them as DataSets, either as per-drug detail for one apply id and time or as totals per
 * office, pharmacy and drug. Each method builds its SQL text, appends filter fragments chosen from
 * its arguments, binds values into a fresh QueryParameterCollection and runs the text through the
 * shared `this.data` accessor with ExecuteDataset. The only state the methods share is
 * `this.data`, so they need no call order and can be used on their own. Database errors raised
 * while a query runs are rethrown as LogonException, carrying the original message and the
 * original exception as the inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework.Common;
namespace EntityDAO.His.Pharmacy
{
	public partial class InHosSendLeechdomDAO : Sylatro.Framework.IEntityDAO
	{
      #region 查询医嘱
      /// <summary>
        /// 查询医嘱
      /// </summary>
      /// <param name="officeSendNum">科室发药单号</param>
      /// <param name="sendLeeTime">发药时间</param>
      /// <param name="officeId">科室ID</param>
      /// <param name="pharmacyId">执行药房ID</param>
      /// <param name="state">0开方科室 1开方科室且无发生科室 2发生科室</param>
      /// <param name="execType">0非大输液 其他为大输液</param>
      /// <returns>发药信息</returns>
      public DataSet GetOfficeDaShuYeSendLeechdomInfo(string officeSendNum, DateTime sendLeeTime, string officeId, string pharmacyId, int state, int execType)
      {
          // Everything up to the ExecuteDataset call sits in this try, so an error during
          // parameter binding is also rethrown as LogonException.
          try
          {
              string queryCmdText = string.Empty;
              QueryParameterCollection queryParm = new QueryParameterCollection(1);
              DataSet queryDs = new DataSet();

              // The apply id here is the office dispensing number, and OPERATEDATE is compared by
              // equality, so only rows stamped with exactly the bound time are returned. Amounts
              // and money are summed for each group that the GROUP BY appended below defines.
              queryCmdText = @"SELECT TC.LEECHDOMCLASS,TC.DOSAGETYPE,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TD.UNIT, P.UNITPRICE,SUM(P.AMOUNT)  AMOUNT,SUM(P.MONEY)  MONEY,TD.EXECTYPE,TC.TOXICITY, TD.PACK,TD.CHANGERATIO,TD.INHOSPITALUNIT FROM P_INHOSSENDLEECHDOM  P,T_CODEX_DETAIL  TD,T_CODEX  TC WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TD.LEECHDOMNO = TC.LEECHDOMNO AND P.OPERATEDATE = :SENDLEETIME AND P.EXECPHARMACYID = :PHARMACYID AND P.APPLYID = :APPLYID";
              // State picks which office column officeId is matched against. For any value other
              // than 0, 1 or 2 no office condition is appended, so rows from every office for that
              // apply id and time come back.
              if (0 == state)
              {
                  queryCmdText += " AND BILLOFOFFICEID = :OFFICEID";
              }
              else if (1 == state)
              {
                  // State 1 keeps only rows billed by the office that have no occurrence office.
                  // An empty string and NULL both count as no occurrence office.
                  queryCmdText += " AND BILLOFOFFICEID = :OFFICEID AND (OCCUROFFICEID = '' or OCCUROFFICEID is null)";
              }
              else if (2 == state)
              {
                  // State 2 matches the occurrence office instead of the billing office, whichever
                  // office billed the row.
                  queryCmdText += " AND OCCUROFFICEID = :OFFICEID";
              }
              if (0 == execType)
              {
                  // NULL EXECTYPE is kept on purpose: `<>` against NULL is not true in SQL, so
                  // without the IS NULL test, drugs with no execution type would drop out of the
                  // non-infusion list.
                  queryCmdText += " AND (TD.EXECTYPE <> '大输液' OR TD.EXECTYPE IS NULL)";
              }
              else
              {
                  // Any non-zero execType selects only rows whose execution type is exactly '大输液'.
                  // A longer value containing it does not match.
                  queryCmdText += " AND TD.EXECTYPE = '大输液'";
              }

              // P.UNITPRICE is a grouping column, so one drug dispensed at two unit prices yields
              // two rows. Each other selected column is either grouped or summed, as GROUP BY
              // requires.
              queryCmdText += " GROUP BY TC.DOSAGETYPE,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,TD.UNIT,P.UNITPRICE,TD.EXECTYPE,TC.TOXICITY,TD.PACK,TD.CHANGERATIO,TD.INHOSPITALUNIT ORDER BY TC.DOSAGETYPE";
              
              // On Oracle the time goes through a "yyyy-MM-dd HH:mm:ss" string and back, which
              // drops fractional seconds. For example, 10:05:30.750 is bound as 10:05:30 before
              // the equality test. Other database types receive the DateTime unchanged.
              if (this.data.DatabaseType == DatabaseType.Oracle)
              {
                  queryParm.Add(":SENDLEETIME", Convert.ToDateTime(sendLeeTime.ToString("yyyy-MM-dd HH:mm:ss")));
              }
              else
              {
                  queryParm.Add(":SENDLEETIME", sendLeeTime);
              }
              // :OFFICEID is bound for every state, including the values that append no office
              // condition.
              queryParm.Add(":PHARMACYID", pharmacyId);
              queryParm.Add(":APPLYID", officeSendNum);
              queryParm.Add(":OFFICEID", officeId);

              // ExecuteDataset fills queryDs, and that same DataSet object is returned.
              this.data.ExecuteDataset(queryCmdText, queryParm, queryDs);

              return queryDs;
          }
          catch (Exception ex)
          {
              // The caller sees only LogonException, with the database error kept as
              // InnerException.
              throw new LogonException(ex.Message, ex);
          }
      }
	    #endregion

      #region 查询医嘱编号药品发药信息
      /// <summary>
      /// 查询医嘱编号药品发药信息
      /// </summary>
      /// <param name="applyId">医嘱编号</param>
      /// <param name="sendTime">发药时间</param>
      /// <returns>医嘱编号药品发药信息</returns>
      public DataSet FindSumApplyIdSendLeeInfo(string applyId, DateTime sendTime)
      {
          try
          {
              string queryCmdText = string.Empty;
              string queryLeftCmd = string.Empty;
              DataSet queryDs = new DataSet();
              QueryParameterCollection queryParm = new QueryParameterCollection();

              // Only rows with LEECHDOMSTATE = 0 are counted. Rows are grouped per dispensed drug
              // detail number, and the catalog retail price is shown rather than the dispensed
              // unit price, so rows at different unit prices merge into one total.
              queryLeftCmd = @"SELECT P.APPLYID,P.LEECHDOMNO,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,TD.RETAILPRICE,TD.UNIT,SUM(P.AMOUNT)  AMOUNT,SUM(P.MONEY)  MONEY FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD WHERE P.APPLYID = :APPLYID AND P.OPERATEDATE = :SENDTIME	AND P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 0	AND TC.LEECHDOMNO = TD.LEECHDOMNO GROUP BY P.APPLYID,P.LEECHDOMNO,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,TD.RETAILPRICE,TD.UNIT";
              queryParm.Add(":APPLYID", applyId);

              // Same Oracle handling as in GetOfficeDaShuYeSendLeechdomInfo: fractional seconds
              // are dropped before the exact OPERATEDATE match.
              if (this.data.DatabaseType == DatabaseType.Oracle)
              {
                  queryParm.Add(":SENDTIME", Convert.ToDateTime(sendTime.ToString("yyyy-MM-dd HH:mm:ss")));
              }
              else
              {
                  queryParm.Add(":SENDTIME", sendTime);
              }

              // Returns the filled DataSet. It has no rows when nothing matches the apply id and
              // time.
              this.data.ExecuteDataset(queryLeftCmd, queryParm, queryDs);

              return queryDs;
          }
          catch (Exception ex)
          {
              throw new LogonException(ex.Message, ex);
          }
      }

      /// <summary>
      /// 查询医嘱编号药品发药信息
      /// </summary>
      /// <param name="applyId">医嘱编号</param>
      /// <param name="sendTime">发药时间</param>
      /// <param name="leaveHosLeechdom">0院内药品查询 1出院带药查询 2院内药品和出院带药查询</param>
      /// <returns>医嘱编号药品发药信息</returns>
      public DataSet FindSumApplyIdSendLeeInfo(string applyId, DateTime sendTime,int leaveHosLeechdom)
      {
          try
          {
              string str = "";
              string queryCmdText = string.Empty;
              string queryLeftCmd = string.Empty;
              DataSet queryDs = new DataSet();
              QueryParameterCollection queryParm = new QueryParameterCollection();
              // 0 and 1 filter on LEAVEHOSLEECHDOM. 2, and any other value, leave the fragment
              // empty, so in-hospital and discharge rows are both included.
              if (0 == leaveHosLeechdom)
              {
                  str = " AND LEAVEHOSLEECHDOM = 0";
              }
              else if (1 == leaveHosLeechdom)
              {
                  str = " AND LEAVEHOSLEECHDOM = 1";
              }
              else if (2 == leaveHosLeechdom)
              {
                  str = "";
              }
              // The filter fragment is spliced in just before GROUP BY, so it must start with "
              // AND". Unlike the two-argument overload, P.UNITPRICE is grouped, so a drug
              // dispensed at 2.5 and at 3.0 gives two rows. This overload also returns pack,
              // in-hospital unit and change ratio.
              queryLeftCmd = @"SELECT P.APPLYID,P.LEECHDOMNO,P.UNITPRICE,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,TD.RETAILPRICE,TD.UNIT,SUM(P.AMOUNT)  AMOUNT,SUM(P.MONEY)  MONEY,TD.PACK,TD.INHOSPITALUNIT,TD.CHANGERATIO FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD WHERE P.APPLYID = :APPLYID AND P.OPERATEDATE = :SENDTIME	AND P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 0	AND TC.LEECHDOMNO = TD.LEECHDOMNO" + str + " GROUP BY P.APPLYID,P.LEECHDOMNO,P.UNITPRICE,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,TD.RETAILPRICE,TD.UNIT,TD.PACK,TD.INHOSPITALUNIT,TD.CHANGERATIO";
              queryParm.Add(":APPLYID", applyId);

              // Fractional seconds are dropped on Oracle for the exact time match, as in the other
              // overload.
              if (this.data.DatabaseType == DatabaseType.Oracle)
              {
                  queryParm.Add(":SENDTIME", Convert.ToDateTime(sendTime.ToString("yyyy-MM-dd HH:mm:ss")));
              }
              else
              {
                  queryParm.Add(":SENDTIME", sendTime);
              }

              // The result has one row per drug and unit price for the apply id and time,
              // restricted by the leaveHosLeechdom choice.
              this.data.ExecuteDataset(queryLeftCmd, queryParm, queryDs);

              return queryDs;
          }
          catch (Exception ex)
          {
              throw new LogonException(ex.Message, ex);
          }
      }

      /// <summary>
      /// 查询医嘱编号科室信息
      /// </summary>
      /// <param name="applyId">医嘱编号</param>
      /// <returns>医嘱编号药品发药信息</returns>
      public DataSet FindApplyIdSendLeeInfo(string applyId)
      {
          string queryCmdText = string.Empty;
          DataSet queryDs = new DataSet();
          QueryParameterCollection queryParm = new QueryParameterCollection();
          try
          {
              // T_OFFICE is joined twice: T supplies the billing office name and T1 the executing
              // pharmacy name. These are inner joins, so a row whose billing office, pharmacy or
              // operator has no matching record is left out. DISTINCT collapses the per-drug rows
              // to one row per dispensing time and office combination, newest first.
              queryCmdText = @"SELECT DISTINCT P.APPLYID  OFFICESENDLEENUM,T.OFFICE  OFFICE,T.OFFICETYPE,OPERATEDATE,T1.OFFICE  EXECPHARMACY,TP.OPERATORNAME,TP.CODENO,P.BILLOFOFFICEID,P.EXECPHARMACYID,P.OCCUROFFICEID FROM P_INHOSSENDLEECHDOM  P,T_OFFICE  T,T_OFFICE  T1,T_OPERATOR  TP WHERE P.BILLOFOFFICEID = T.OFFICEID AND P.EXECPHARMACYID = T1.OFFICEID AND P.OPERATORID = TP.OPERATORID AND P.APPLYID = :APPLYID AND P.LEECHDOMSTATE = 0 ORDER BY OPERATEDATE DESC";
              queryParm.Add(":APPLYID", applyId);
              this.data.ExecuteDataset(queryCmdText, queryParm, queryDs);
              return queryDs;
          }
          catch (Exception ex)
          {
              // The query runs inside the try, so a database failure reaches the caller as
              // LogonException.
              throw new LogonException(ex.Message, ex);
          }
      }

      ///<summary>
      ///非口服药品查询
      ///</summary>
      ///<param name="officeid">开方科室ID</param>
      ///<param name="pharmacyid">执行药房ID</param>
      ///<param name="starttime">开始时间</param>
      ///<param name="endtime">结束时间</param>
      ///<param name="staType">全部/大输液/小针剂</param>
      ///<param name="officeType">科室类型/临床/辅助</param>
      ///<returns></returns>
      public DataSet NonOralLeechdomStatic(string officeid, string pharmacyid,string starttime, string endtime, string staType, string officeType) 
      {
          // officeCmd collects the office and execution-type conditions, and is spliced unchanged
          // into each of the four subqueries below so they all filter alike.
          string officeCmd = "";
          string cmdText = string.Empty;
          DataSet queryDs = new DataSet();
          QueryParameterCollection queryParm = new QueryParameterCollection();

          //如有原发科室的原发科室统计发药，否则用申请科室统计
          if ("1" == SystemInfo.SystemConfigs["发生科室是否单独发药"].DefaultValue)
          {
              // When the setting is on, "临床" attributes rows by billing office and keeps only rows
              // with no occurrence office. Any other officeType attributes rows by occurrence
              // office. TOF is joined to the chosen column, so the office named in the result is
              // that office.
              if ("临床" == officeType)//当统计类型为临床
              {
                  // An empty officeid only joins TOF, which reports every office. A non-empty one
                  // adds the :OFFICEID placeholder, which is bound further down.
                  if ("" == officeid)
                  {
                      officeCmd = " AND PL.BILLOFOFFICEID=TOF.OFFICEID AND (PL.OCCUROFFICEID = '' OR PL.OCCUROFFICEID IS NULL)";
                  }
                  else
                  {
                      officeCmd = " AND PL.BILLOFOFFICEID=TOF.OFFICEID AND PL.BILLOFOFFICEID=:OFFICEID AND (PL.OCCUROFFICEID = '' OR PL.OCCUROFFICEID IS NULL)";
                  }
              }
              else
              {
                  if ("" == officeid)
                  {
                      officeCmd = " AND PL.OCCUROFFICEID=TOF.OFFICEID";
                  }
                  else
                  {
                      officeCmd = " AND PL.OCCUROFFICEID=TOF.OFFICEID and PL.OCCUROFFICEID = :OFFICEID";
                  }

              }
          }
          else
          {
              // With the setting off, rows are always attributed to the billing office, and
              // officeType is ignored.
              if ("" == officeid)
              {
                  officeCmd = " AND PL.BILLOFOFFICEID=TOF.OFFICEID";
              }
              else
              {
                  officeCmd = " AND PL.BILLOFOFFICEID=:OFFICEID AND PL.BILLOFOFFICEID=TOF.OFFICEID";
              }
          }

          //替换部分公共SQL，避免重复代码
          if (staType == "大输液")
          {
              // LIKE '%…%' matches any execution type containing the text, not only the exact
              // value.
              officeCmd += @" AND TD.EXECTYPE LIKE '%大输液%' ";
          }
          else if (staType == "小针剂")
          {
              // The oral test reads the dispensing row's own EXECTYPE, while the infusion test
              // reads the catalog detail's. Any staType other than the two handled adds no
              // condition.
              officeCmd += @" AND PL.EXECTYPE NOT LIKE '%口服%' AND TD.EXECTYPE NOT LIKE '%大输液%'";
          }

          try
          {
            // Four UNION ALL branches cover inpatient and discharge dispensing, each split into
            // state 0 and non-zero state. The HAVING clause drops non-zero-state groups whose
            // amounts net to zero. The outer query re-sums per office, pharmacy, drug and unit
            // price. For example, branch amounts 10 and -4 for one key give 6. The time range is
            // half-open: from STARTTIME inclusive up to ENDTIME exclusive.
            cmdText = @" SELECT BILLOFOFFICEID,BILLOFOFFICE,EXECPHARMACYID,PHARMACY,LEECHDOMNO,TRADENAME,SPECS, SUM(AMOUNT)  AMOUNT,UNIT,UNITPRICE,SUM(MONEY)  MONEY "
                    +@" FROM (" 

                    +@"  SELECT TOF.OFFICEID  BILLOFOFFICEID,TOF.OFFICE  BILLOFOFFICE,PL.EXECPHARMACYID,TF.OFFICE  PHARMACY,PL.LEECHDOMNO,TD.TRADENAME,TD.SPECS,"
                    +@"  SUM(PL.AMOUNT)  AMOUNT,TD.UNIT,PL.UNITPRICE,SUM(PL.MONEY)  MONEY"
                    +@"  FROM P_INHOSSENDLEECHDOM  PL,T_CODEX_DETAIL  TD,T_OFFICE  TF,T_OFFICE  TOF"
                    +@"  WHERE PL.LEECHDOMNO=TD.LEECHDOMDETAILNO AND PL.LEECHDOMSTATE=0" + officeCmd + " AND PL.EXECPHARMACYID=:PHARMACYID AND PL.EXECPHARMACYID=TF.OFFICEID "
                    +@"  AND PL.OPERATEDATE>=:STARTTIME AND PL.OPERATEDATE<:ENDTIME"
                    +@"  GROUP BY TOF.OFFICEID,TOF.OFFICE,PL.EXECPHARMACYID,TF.OFFICE,PL.LEECHDOMNO,TD.TRADENAME,TD.SPECS,TD.UNIT,PL.UNITPRICE"
                    +@"  UNION ALL"
                    +@"  SELECT TOF.OFFICEID  BILLOFOFFICEID,TOF.OFFICE  BILLOFOFFICE,PL.EXECPHARMACYID,TF.OFFICE  PHARMACY,PL.LEECHDOMNO,TD.TRADENAME,TD.SPECS,"
                    +@"  SUM(PL.AMOUNT)  AMOUNT,TD.UNIT,PL.UNITPRICE,SUM(PL.MONEY)  MONEY"
                    +@"  FROM P_INHOSSENDLEECHDOM  PL,T_CODEX_DETAIL  TD,T_OFFICE  TF,T_OFFICE  TOF"
                    +@"  WHERE PL.LEECHDOMNO=TD.LEECHDOMDETAILNO  AND PL.LEECHDOMSTATE<>0" + officeCmd + " AND PL.EXECPHARMACYID=:PHARMACYID AND PL.EXECPHARMACYID=TF.OFFICEID "
                    +@"  AND PL.OPERATEDATE>=:STARTTIME AND PL.OPERATEDATE<:ENDTIME"
                    +@"  GROUP BY TOF.OFFICEID,TOF.OFFICE,PL.EXECPHARMACYID,TF.OFFICE,PL.LEECHDOMNO,TD.TRADENAME,TD.SPECS,TD.UNIT,PL.UNITPRICE"
                    +@"  HAVING SUM(PL.AMOUNT)<>0"
                    + @"  UNION ALL SELECT TOF.OFFICEID  BILLOFOFFICEID,TOF.OFFICE  BILLOFOFFICE,PL.EXECPHARMACYID,TF.OFFICE  PHARMACY,PL.LEECHDOMNO,TD.TRADENAME,TD.SPECS,"
                    +@"  SUM(PL.AMOUNT)  AMOUNT,TD.UNIT,PL.UNITPRICE,SUM(PL.MONEY)  MONEY"
                    + @"  FROM P_LEAVEHOSSENDLEECHDOM  PL,T_CODEX_DETAIL  TD,T_OFFICE  TF,T_OFFICE  TOF"
                    + @"  WHERE PL.LEECHDOMNO=TD.LEECHDOMDETAILNO AND PL.LEECHDOMSTATE=0" + officeCmd + " AND PL.EXECPHARMACYID=:PHARMACYID AND PL.EXECPHARMACYID=TF.OFFICEID "
                    + @"  AND PL.OPERATEDATE>=:STARTTIME AND PL.OPERATEDATE<:ENDTIME"
                    + @"  GROUP BY TOF.OFFICEID,TOF.OFFICE,PL.EXECPHARMACYID,TF.OFFICE,PL.LEECHDOMNO,TD.TRADENAME,TD.SPECS,TD.UNIT,PL.UNITPRICE"
                    + @"  UNION ALL"
                    + @"  SELECT TOF.OFFICEID  BILLOFOFFICEID,TOF.OFFICE  BILLOFOFFICE,PL.EXECPHARMACYID,TF.OFFICE  PHARMACY,PL.LEECHDOMNO,TD.TRADENAME,TD.SPECS,"
                    + @"  SUM(PL.AMOUNT)  AMOUNT,TD.UNIT,PL.UNITPRICE,SUM(PL.MONEY)  MONEY"
                    + @"  FROM P_LEAVEHOSSENDLEECHDOM  PL,T_CODEX_DETAIL  TD,T_OFFICE  TF,T_OFFICE  TOF"
                    + @"  WHERE PL.LEECHDOMNO=TD.LEECHDOMDETAILNO AND PL.LEECHDOMSTATE<>0" + officeCmd + " AND PL.EXECPHARMACYID=:PHARMACYID AND PL.EXECPHARMACYID=TF.OFFICEID "
                    + @"  AND PL.OPERATEDATE>=:STARTTIME AND PL.OPERATEDATE<:ENDTIME"
                    + @"  GROUP BY TOF.OFFICEID,TOF.OFFICE,PL.EXECPHARMACYID,TF.OFFICE,PL.LEECHDOMNO,TD.TRADENAME,TD.SPECS,TD.UNIT,PL.UNITPRICE"
                    + @"  HAVING SUM(PL.AMOUNT)<>0"
                    + @" )T "
                    +@" GROUP BY BILLOFOFFICEID,BILLOFOFFICE,EXECPHARMACYID,PHARMACY,LEECHDOMNO,TRADENAME,SPECS,UNIT,UNITPRICE"
                    +@" ORDER BY BILLOFOFFICE,TRADENAME ";
            // :OFFICEID is bound only for a non-empty officeid, which matches the branches above:
            // only those branches put the placeholder into officeCmd.
            if (officeid != "")
            {
                queryParm.Add(":OFFICEID", officeid);
            }
            queryParm.Add(":PHARMACYID", pharmacyid);
            // Start and end times are passed as strings unchanged, and they are compared directly
            // against OPERATEDATE in all four branches.
            queryParm.Add(":STARTTIME", starttime);
            queryParm.Add(":ENDTIME", endtime);
            this.data.ExecuteDataset(cmdText, queryParm, queryDs);
            return queryDs;
          }
          catch(Exception ex)
          {
              throw new LogonException(ex.Message, ex);
          }
      }

      #endregion

      #region 门诊发药与收费发药的查询

      /// <summary>
      /// 门诊发药与收费发药的查询
      /// </summary>
      /// <param name="pharmacyId">药房编号</param>
      /// <param name="operatorId">操作员ID</param>
      /// <returns></returns>
      public DataSet FindEnd5SendLeechdomInfo(string pharmacyId, string operatorId)
      {
          string cmdText = "";
          DataSet queryDs = new DataSet();
          QueryParameterCollection queryParm = new QueryParameterCollection();

          try
          {
              // The patient name comes from H_INHOS_RECORD via DIAGNOSEID, and these are inner
              // joins, so rows without an inpatient record or patient info are dropped. Only
              // state-0 rows for the given pharmacy and operator are kept, newest first. FETCH
              // FIRST 10 ROWS ONLY caps the result at the ten most recent.
              cmdText = "SELECT p.INHOSID,p.DETAILACCOUNTID,tp.PATIENTNAME,td.TRADENAME,td.SPECS,p.AMOUNT,td.RETAILPRICE,P.MONEY,  T_OFFICE.OFFICE,T_OPERATOR.OPERATORNAME,P.OPERATEDATE "
                        + "FROM P_INHOSSENDLEECHDOM p,H_INHOS_RECORD h,T_PATIENT_INFO tp,T_CODEX_DETAIL td,T_OFFICE ,T_OPERATOR "
                        +"WHERE p.INHOSID = h.INHOSID AND h.DIAGNOSEID = tp.DIAGNOSEID "
                        + "AND  p.LEECHDOMNO = td.LEECHDOMDETAILNO AND p.BILLOFOFFICEID = T_OFFICE.OFFICEID "
                        +"AND p.OPERATORID = T_OPERATOR.OPERATORID AND p.OPERATEDATE >= :OPERATEDATE "
                        +"AND P.LEECHDOMSTATE = 0 AND P.EXECPHARMACYID = :PHARMACYID AND P.OPERATORID = :OPERATORID ORDER BY OPERATEDATE DESC "
                        + "FETCH FIRST 10 ROWS ONLY ";
              // The lower bound is today's date with a fixed midnight time part in a
              // hyphen-and-dot layout, passed as a string. There is no upper bound, so every row
              // from the start of today onward qualifies.
              queryParm.Add(":OPERATEDATE", DateTime.Now.ToString("yyyy-MM-dd-00.00.00"));
              queryParm.Add(":PHARMACYID", pharmacyId);
              queryParm.Add(":OPERATORID", operatorId);

              this.data.ExecuteDataset(cmdText, queryParm, queryDs);
              return queryDs;
          }
          catch (Exception ex)
          {
              throw new LogonException(ex.Message, ex);
          }
      }
      #endregion

      #region 门诊收费与发药药品统计
      /// <summary>
      /// 门诊收费与发药药品统计
      /// </summary>
      /// <param name="startTime">开始时间</param>
      /// <param name="endTime">结束时间</param>
      /// <returns></returns>
      public DataSet FindSendSelfLeechdomSum(string startTime, string endTime)
      {
          string cmdText = string.Empty;
          string cmdFrom = string.Empty;
          DataSet queryDs = new DataSet();
          try
          {
              QueryParameterCollection queryParm = new QueryParameterCollection();
              // Five branches add up money per office. Outpatient rows use TOTALMONEY and are
              // attributed to the registering office. Inpatient and discharge rows are attributed
              // to the billing office when there is no occurrence office, and to the occurrence
              // office otherwise, so no row counts twice. The TD subquery keeps only catalog
              // details whose medicare class is neither '甲类' nor '乙类'. Because that test sits in
              // the WHERE of a left join, details with no class row are dropped too.
              cmdText =
@"SELECT OFFICE,OFFICEID,ROUND(SUM(MONEY),2) MONEY FROM (
	SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(TOTALMONEY),2) MONEY FROM P_DIAGSENDLEECHDOM P,T_CODEX  TC,
(select T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO, T_MEDICARE_CLASS.MEDICARECLASS from T_CODEX_DETAIL left join T_MEDICARE_CLASS on T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE
 where T_MEDICARE_CLASS.MEDICARECLASS <>'甲类'AND T_MEDICARE_CLASS.MEDICARECLASS <>'乙类')  
 TD,T_OFFICE TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND 
 TC.LEECHDOMNO = TD.LEECHDOMNO AND P.LEECHDOMSTATE = 0 AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME
 AND P.REGISTEROFFICEID = TF.OFFICEID GROUP BY TF.OFFICE,TF.OFFICEID
UNION ALL
	SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2) MONEY FROM P_INHOSSENDLEECHDOM P,T_CODEX  TC,
(select T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO, T_MEDICARE_CLASS.MEDICARECLASS from T_CODEX_DETAIL left join T_MEDICARE_CLASS on T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE
 where T_MEDICARE_CLASS.MEDICARECLASS <>'甲类'AND T_MEDICARE_CLASS.MEDICARECLASS <>'乙类')  
TD,T_OFFICE TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND 
TC.LEECHDOMNO = TD.LEECHDOMNO AND P.LEECHDOMSTATE = 0 AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME 
AND P.BILLOFOFFICEID = TF.OFFICEID AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) GROUP BY TF.OFFICE,TF.OFFICEID
UNION ALL
	SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2) MONEY FROM P_INHOSSENDLEECHDOM P,T_CODEX  TC,
(select T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO, T_MEDICARE_CLASS.MEDICARECLASS from T_CODEX_DETAIL left join T_MEDICARE_CLASS on T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE
 where T_MEDICARE_CLASS.MEDICARECLASS <>'甲类'AND T_MEDICARE_CLASS.MEDICARECLASS <>'乙类')  
 TD,T_OFFICE TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND 
 TC.LEECHDOMNO = TD.LEECHDOMNO AND P.LEECHDOMSTATE = 0 AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME
 AND P.OCCUROFFICEID = TF.OFFICEID GROUP BY TF.OFFICE,TF.OFFICEID
UNION ALL
	SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2) MONEY FROM P_LEAVEHOSSENDLEECHDOM P,T_CODEX  TC,
(select T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO, T_MEDICARE_CLASS.MEDICARECLASS from T_CODEX_DETAIL left join T_MEDICARE_CLASS on T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE
 where T_MEDICARE_CLASS.MEDICARECLASS <>'甲类'AND T_MEDICARE_CLASS.MEDICARECLASS <>'乙类')  
 TD,T_OFFICE TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND 
 TC.LEECHDOMNO = TD.LEECHDOMNO AND P.LEECHDOMSTATE = 0 AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME 
AND P.BILLOFOFFICEID = TF.OFFICEID AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL) GROUP BY TF.OFFICE,TF.OFFICEID
UNION ALL
	SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2) MONEY FROM P_LEAVEHOSSENDLEECHDOM P,T_CODEX  TC,
(select T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO, T_MEDICARE_CLASS.MEDICARECLASS from T_CODEX_DETAIL left join T_MEDICARE_CLASS on T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE
where T_MEDICARE_CLASS.MEDICARECLASS <>'甲类'AND T_MEDICARE_CLASS.MEDICARECLASS <>'乙类')  
TD,T_OFFICE TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND 
TC.LEECHDOMNO = TD.LEECHDOMNO AND P.LEECHDOMSTATE = 0 AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME 
AND P.OCCUROFFICEID = TF.OFFICEID GROUP BY TF.OFFICE,TF.OFFICEID)T GROUP BY OFFICE,OFFICEID ORDER BY OFFICE";
              // These placeholders use the '@' prefix, and the names match the @STARTTIME and
              // @ENDTIME markers in the text above.
              queryParm.Add("@STARTTIME", startTime);
              queryParm.Add("@ENDTIME", endTime);

              // Each branch is rounded to two decimals, then summed and rounded again per office.
              // For example, branch totals of 100.00 and 20.50 for one office give 120.50. The
              // method returns whatever ExecuteDataset returns.
              return this.data.ExecuteDataset(cmdText, queryParm, queryDs);
          }
          catch (Exception ex)
          {
              throw new LogonException(ex.Message, ex);
          }
      }
      /// <summary>
      /// 门诊收费与发药药品统计
      /// </summary>
      /// <param name="startTime">开始时间</param>
      /// <param name="endTime">结束时间</param>
      /// <param name="pharmacyId">执行药房ID</param>
      /// <param name="officeId">科室ID</param>
      /// <returns></returns>
      public DataSet FindSendSelfLeechdomSum(string startTime, string endTime,string pharmacyId,string officeId)
      {
          string cmdText = string.Empty;
          string cmdFrom = string.Empty;
          string strTemp = string.Empty;
          DataSet queryDs = new DataSet();
          QueryParameterCollection queryParm = new QueryParameterCollection();
          try
          {
              // An empty pharmacyId adds no pharmacy filter and binds no @PHARMACYID. Otherwise
              // the same fragment is appended to each of the five branches.
              if (string.Empty == pharmacyId)
              {
                  strTemp = "";
              }
              else
              {
                  strTemp = " AND EXECPHARMACYID = @PHARMACYID";
                  queryParm.Add("@PHARMACYID", pharmacyId);
              }

              // The structure is the same as the two-argument overload, but each branch also
              // restricts rows to one office. The outpatient branch restricts by registering
              // office, and the inpatient and discharge branches by billing or occurrence office.
              // strTemp is spliced into each branch just before its GROUP BY.
              cmdText =
 @"SELECT OFFICE,OFFICEID,ROUND(SUM(MONEY),2) MONEY FROM (
	SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(TOTALMONEY),2) MONEY FROM P_DIAGSENDLEECHDOM P,T_CODEX  TC,
(select T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO, T_MEDICARE_CLASS.MEDICARECLASS from T_CODEX_DETAIL left join T_MEDICARE_CLASS on T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE
 where T_MEDICARE_CLASS.MEDICARECLASS <>'甲类'AND T_MEDICARE_CLASS.MEDICARECLASS <>'乙类')  
 TD,T_OFFICE TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND 
 TC.LEECHDOMNO = TD.LEECHDOMNO AND P.LEECHDOMSTATE = 0 AND P.REGISTEROFFICEID = @OFFICEID AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME
 AND P.REGISTEROFFICEID = TF.OFFICEID " + strTemp + " GROUP BY TF.OFFICE,TF.OFFICEID "
 + @" UNION ALL "

 + @" SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2) MONEY FROM P_INHOSSENDLEECHDOM P,T_CODEX  TC,
(select T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO, T_MEDICARE_CLASS.MEDICARECLASS from T_CODEX_DETAIL left join T_MEDICARE_CLASS on T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE
 where T_MEDICARE_CLASS.MEDICARECLASS <>'甲类'AND T_MEDICARE_CLASS.MEDICARECLASS <>'乙类')  
TD,T_OFFICE TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND 
TC.LEECHDOMNO = TD.LEECHDOMNO AND P.LEECHDOMSTATE = 0 AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME 
AND P.BILLOFOFFICEID = TF.OFFICEID AND P.BILLOFOFFICEID = :OFFICEID AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL)" + strTemp + " GROUP BY TF.OFFICE,TF.OFFICEID"
 + @" UNION ALL "

 + @" SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2) MONEY FROM P_INHOSSENDLEECHDOM P,T_CODEX  TC,
(select T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO, T_MEDICARE_CLASS.MEDICARECLASS from T_CODEX_DETAIL left join T_MEDICARE_CLASS on T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE
 where T_MEDICARE_CLASS.MEDICARECLASS <>'甲类'AND T_MEDICARE_CLASS.MEDICARECLASS <>'乙类')  
 TD,T_OFFICE TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND 
 TC.LEECHDOMNO = TD.LEECHDOMNO AND P.LEECHDOMSTATE = 0 AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME
 AND P.OCCUROFFICEID = TF.OFFICEID AND P.OCCUROFFICEID = :OFFICEID" + strTemp + " GROUP BY TF.OFFICE,TF.OFFICEID "
 + @" UNION ALL "

 + @" SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2) MONEY FROM P_LEAVEHOSSENDLEECHDOM P,T_CODEX  TC,
(select T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO, T_MEDICARE_CLASS.MEDICARECLASS from T_CODEX_DETAIL left join T_MEDICARE_CLASS on T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE
 where T_MEDICARE_CLASS.MEDICARECLASS <>'甲类'AND T_MEDICARE_CLASS.MEDICARECLASS <>'乙类')  
 TD,T_OFFICE TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND 
 TC.LEECHDOMNO = TD.LEECHDOMNO AND P.LEECHDOMSTATE = 0 AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME 
AND P.BILLOFOFFICEID = TF.OFFICEID and P.BILLOFOFFICEID = :OFFICEID AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL)" + strTemp + "  GROUP BY TF.OFFICE,TF.OFFICEID "
 + @" UNION ALL "

 + @" SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(MONEY),2) MONEY FROM P_LEAVEHOSSENDLEECHDOM P,T_CODEX  TC,
(select T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO, T_MEDICARE_CLASS.MEDICARECLASS from T_CODEX_DETAIL left join T_MEDICARE_CLASS on T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE
where T_MEDICARE_CLASS.MEDICARECLASS <>'甲类'AND T_MEDICARE_CLASS.MEDICARECLASS <>'乙类')  
TD,T_OFFICE TF WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND 
TC.LEECHDOMNO = TD.LEECHDOMNO AND P.LEECHDOMSTATE = 0 AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME 
AND P.OCCUROFFICEID = TF.OFFICEID AND P.OCCUROFFICEID = :OFFICEID" + strTemp + " GROUP BY TF.OFFICE,TF.OFFICEID)T GROUP BY OFFICE,OFFICEID ORDER BY OFFICE";
              queryParm.Add("@STARTTIME", startTime);
              queryParm.Add("@ENDTIME", endTime);
              // officeId is bound even when empty. Unlike pharmacyId, the office condition is
              // always part of the query text.
              queryParm.Add("@OFFICEID", officeId);

              // The result has at most one row per office, and since each branch already filters
              // to officeId, normally just that office.
              return this.data.ExecuteDataset(cmdText, queryParm, queryDs);
          }
          catch (Exception ex)
          {
              throw new LogonException(ex.Message, ex);
          }
      }      
      #endregion
	}
}
