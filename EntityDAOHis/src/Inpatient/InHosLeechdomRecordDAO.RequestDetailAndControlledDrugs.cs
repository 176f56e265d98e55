/*
 * Queries the undispensed inpatient drug records that fall inside one pharmacy drug-draw request,
 * so the rows for that request can be listed. Each public method follows the same path. It turns
 * its integer and string switches into fixed SQL WHERE fragments, splices them into one statement,
 * binds only applyId as :APPLYID, runs the statement through the shared data field into a new
 * DataSet, and returns that DataSet. The main query joins H_INHOSLEECHDOM_RECORD to the request
 * row in C_APPLYDRAWLEECHDOM on time window, pharmacy and office. The per-sign and overload
 * variants only change which drug rows survive and whether equal rows are summed. Any exception is
 * rethrown as LogonException.
 */
using System;
using Sylatro.Framework;
using System.Data;
using Sylatro.Data;
using EntityData.His.Inpatient;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Inpatient
{
    /// <summary>
    /// 住院药品记录DAO。
    /// </summary>
    public partial class InHosLeechdomRecordDAO : IEntityDAO
    {
        /// <summary>
        /// Returns the request's undispensed drug rows narrowed by office rule (state), order
        /// source (leechSourceType with leechdomConfig), leave-hospital flag and drug bucket
        /// (LeechdomSign "1" to "4"). The caller's strings only choose among fixed SQL fragments
        /// and never enter the statement text. applyId is the only value bound as a parameter. Each
        /// switch that matches none of its listed values adds no condition at all. The exception is
        /// LeechdomSign, which leaves the SQL empty.
        /// </summary>
        public DataSet FindLongOrTempMedOrdDetailInfo(
            string applyId
            ,int state
            ,string leechSourceType
            ,string leechdomConfig
            ,int leaveHosLeechdom
            ,string LeechdomSign)
        {
              try
              {

                  // Stays empty unless LeechdomSign is "1", "2", "3" or "4". For any other value,
                  // the empty string is what gets passed to ExecuteDataset.
                  string sqlString = "";
                  string strState = string.Empty;
                  string strLeechSourceType = string.Empty;
                  string strLeaveHosLeechdomMark = string.Empty;

                  DataSet ds = new DataSet();
                  QueryParameterCollection collection = new QueryParameterCollection();

                  // The office rule compares the drug record's offices with the request's
                  // CA.OFFICEID. With 0 the billing office must match. With 1 the billing office
                  // must match and the occur office must be empty or NULL. With 2 the occur office
                  // must match. Any other value adds no office condition.
                  if (0 == state)
                  {
                      strState = " AND H.BILLOFOFFICEID = CA.OFFICEID";
                  }
                  else if (1 == state)
                  {
                      strState = " AND H.BILLOFOFFICEID = CA.OFFICEID AND (H.OCCUROFFICEID = '' OR H.OCCUROFFICEID IS NULL)";
                  }
                  else if (2 == state)
                  {
                      strState = " AND H.OCCUROFFICEID = CA.OFFICEID";
                  }

                  // An exact match on "长期" keeps only sources that start with "长期". An exact match
                  // on "临时" delegates to leechdomConfig. Any other leechSourceType, null included,
                  // leaves the source unfiltered.
                  if (leechSourceType == "长期")
                  {
                      strLeechSourceType = " AND H.LEECHSOURCETYPE LIKE '长期%'";
                  }
                  else if (leechSourceType == "临时")
                  {
                      // Under "临时", config "0" keeps sources starting with "临时". Config "1" is
                      // wider: it keeps every source that does not start with "长期". Any other
                      // config value applies no source filter.
                      if ("0" == leechdomConfig)
                      {
                          strLeechSourceType = " AND H.LEECHSOURCETYPE LIKE '临时%'";
                      }
                      else if ("1" == leechdomConfig)
                      {
                          strLeechSourceType = " AND H.LEECHSOURCETYPE NOT LIKE '长期%'";
                      }
                  }

                  // 0 and 1 pin LEAVEHOSLEECHDOM to that value. 2, or any other number, adds no
                  // leave-hospital condition.
                  if (0 == leaveHosLeechdom)
                  {
                      strLeaveHosLeechdomMark = " AND H.LEAVEHOSLEECHDOM = 0";
                  }
                  else if (1 == leaveHosLeechdom)
                  {
                      strLeaveHosLeechdomMark = " AND H.LEAVEHOSLEECHDOM = 1";
                  }
                  else if (2 == leaveHosLeechdom)
                  {
                      strLeaveHosLeechdomMark = "";
                  }

                  // Sign "1" selects the rows whose TC.TOXICITY contains any of '精', '麻' or '毒'.
                  // The rows are returned one per record, without grouping, ordered by
                  // LEECHDOMCLASS then TRADENAME. Signs "2" to "4" instead require TOXICITY to
                  // contain none of the three, so sign 1 never overlaps them.
                  if (LeechdomSign == "1")
                  {
                      // Besides the record's own UNITPRICE and MONEY, each row carries the catalog
                      // RETAILPRICE as TJHUNITPRICE and AMOUNT times that price as TJHMONEY. For
                      // example, AMOUNT 3 at RETAILPRICE 2.5 gives TJHMONEY 7.5. ORDERID is the
                      // constant 0. The OPERATEDATE window is half-open, so a record stamped
                      // exactly at CA.ENDTIME does not belong to this request.
                      sqlString = " SELECT H.INHOSID,H.CURRENTINHOSMARK,H.DETAILACCOUNTID,H.LEECHDOMNO,H.ECIPENUM,H.UNITPRICE, " + 
                      " H.DOSAGE,H.BILLOFOFFICEID,H.BILLOFDOCTORID,H.STOREROOMID,H.OCCUROFFICEID, " + 
                      " H.OPERATEDATE,H.OPERATORID,H.LEAVEHOSLEECHDOM,H.LEECHDOMSTATE,H.SENDLEECHDOMMARK, " + 
                      " TD.TRADENAME,TC.LEECHDOMALIAS,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TD.UNIT, " +
                      " CA.APPLYID,CA.LEECHDOMTYPE,TD.RETAILPRICE  TJHUNITPRICE,(H.AMOUNT*TD.RETAILPRICE)  TJHMONEY, " + 
                      " TC.DOSAGETYPE,TC.LEECHDOMCLASS,TD.PRODUCTAREA,H.AMOUNT,H.MONEY,TC.CURRENCYNAME,H.SERIALNO, " +
                      " H.MEDICARETYPE,H.FREQ,H.DOSE,H.DOSEUNIT,TD.PACK,0  ORDERID,H.LEECHSOURCETYPE,HR.DIAGNOSEID,H.EXECTYPE,TD.INHOSPITALUNIT,TD.OUTPATIENTUNIT,TD.CHANGERATIO,ANTIBACTERIALLEVEL " +
                      " FROM H_INHOSLEECHDOM_RECORD  H,H_INHOS_RECORD  HR,T_CODEX  TC,T_CODEX_DETAIL  TD,C_APPLYDRAWLEECHDOM  CA " + 
                      " WHERE H.LEECHDOMSTATE =0 " +
                      " AND H.SENDLEECHDOMMARK = 0 " +
                      strLeechSourceType + 
                      " AND H.INHOSID = HR.INHOSID AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
                      " AND H.OPERATEDATE>=CA.STARTTIME AND H.OPERATEDATE<CA.ENDTIME AND CA.APPLYID=:APPLYID " +
                      " AND CA.SENDMARK=0 AND H.STOREROOMID=CA.EXECPHARMACYID " + 
                      strState + strLeaveHosLeechdomMark + 
                      " AND (TC.TOXICITY LIKE '%精%' OR TC.TOXICITY LIKE '%麻%' OR TC.TOXICITY LIKE '%毒%') " + 
                      " ORDER BY TC.LEECHDOMCLASS,TD.TRADENAME";
                  }
                  else if (LeechdomSign == "2")
                  {
                      // Sign "2" keeps records with H.EXECTYPE '口服' and non-matching toxicity. The
                      // first UNION ALL branch takes catalog details whose TD.EXECTYPE is set and
                      // lacks '大输液'. The second branch takes details whose TD.EXECTYPE is NULL.
                      // The outer GROUP BY merges rows equal in every listed column and sums
                      // TJHMONEY, AMOUNT and MONEY. For example, two such rows with AMOUNT 2 and 3
                      // become one row with AMOUNT 5.
                      sqlString = "SELECT INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMNO,ECIPENUM,UNITPRICE, " +
                      "DOSAGE,BILLOFOFFICEID,BILLOFDOCTORID,STOREROOMID,OCCUROFFICEID, " +
                      "OPERATEDATE,OPERATORID,LEAVEHOSLEECHDOM,LEECHDOMSTATE,SENDLEECHDOMMARK, " +
                      "TRADENAME,LEECHDOMALIAS,LEECHDOMNAME,SPECS,UNIT, " +
                      "APPLYID,LEECHDOMTYPE,TJHUNITPRICE,CURRENCYNAME, " +
                      "DOSAGETYPE,LEECHDOMCLASS,PRODUCTAREA,SUM(TJHMONEY)  TJHMONEY,SUM(AMOUNT)  AMOUNT,SUM(MONEY) " +
                      " MONEY,SERIALNO, " +
                      "MEDICARETYPE,FREQ,DOSE,DOSEUNIT,PACK,ORDERID,LEECHSOURCETYPE,DIAGNOSEID,EXECTYPE,INHOSPITALUNIT,OUTPATIENTUNIT,CHANGERATIO,ANTIBACTERIALLEVEL " +
                      "FROM( " +
                      "SELECT H.INHOSID,H.CURRENTINHOSMARK,H.DETAILACCOUNTID,H.LEECHDOMNO,H.ECIPENUM,H.UNITPRICE, " +
                      "H.DOSAGE,H.BILLOFOFFICEID,H.BILLOFDOCTORID,H.STOREROOMID,H.OCCUROFFICEID, " +
                      "H.OPERATEDATE,H.OPERATORID,H.LEAVEHOSLEECHDOM,H.LEECHDOMSTATE,H.SENDLEECHDOMMARK, " +
                      "TD.TRADENAME,TC.LEECHDOMALIAS,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TD.UNIT, " +
                      "CA.APPLYID,CA.LEECHDOMTYPE,TD.RETAILPRICE  TJHUNITPRICE,(H.AMOUNT*TD.RETAILPRICE)  TJHMONEY, " +
                      "TC.DOSAGETYPE,TC.LEECHDOMCLASS,TD.PRODUCTAREA,H.AMOUNT,H.MONEY,TC.CURRENCYNAME,H.SERIALNO, " +
                      "H.MEDICARETYPE,H.FREQ,H.DOSE,H.DOSEUNIT,TD.PACK,0  ORDERID,H.LEECHSOURCETYPE,HR.DIAGNOSEID,H.EXECTYPE,TD.INHOSPITALUNIT,TD.OUTPATIENTUNIT,TD.CHANGERATIO,ANTIBACTERIALLEVEL " +
                      "FROM H_INHOSLEECHDOM_RECORD  H,H_INHOS_RECORD  HR,T_CODEX  TC,T_CODEX_DETAIL  TD,C_APPLYDRAWLEECHDOM  CA " +
                      "WHERE H.LEECHDOMSTATE =0 " +
                      "AND H.SENDLEECHDOMMARK = 0 " +
                      strLeechSourceType +
                      " AND H.INHOSID = HR.INHOSID AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
                      "AND H.OPERATEDATE>=CA.STARTTIME AND H.OPERATEDATE<CA.ENDTIME AND CA.APPLYID=:APPLYID " +
                      "AND CA.SENDMARK=0 AND H.STOREROOMID=CA.EXECPHARMACYID " +
                      strState + strLeaveHosLeechdomMark + 
                      " AND H.EXECTYPE='口服' " +
                      "AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%') " +
                      "AND TD.EXECTYPE NOT LIKE '%大输液%' AND TD.EXECTYPE IS NOT NULL " +
                      "UNION ALL " +
                      "SELECT H.INHOSID,H.CURRENTINHOSMARK,H.DETAILACCOUNTID,H.LEECHDOMNO,H.ECIPENUM,H.UNITPRICE, " +
                      "H.DOSAGE,H.BILLOFOFFICEID,H.BILLOFDOCTORID,H.STOREROOMID,H.OCCUROFFICEID, " +
                      "H.OPERATEDATE,H.OPERATORID,H.LEAVEHOSLEECHDOM,H.LEECHDOMSTATE,H.SENDLEECHDOMMARK, " +
                      "TD.TRADENAME,TC.LEECHDOMALIAS,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TD.UNIT, " +
                      "CA.APPLYID,CA.LEECHDOMTYPE,TD.RETAILPRICE  TJHUNITPRICE,(H.AMOUNT*TD.RETAILPRICE)  TJHMONEY, " +
                      "TC.DOSAGETYPE,TC.LEECHDOMCLASS,TD.PRODUCTAREA,H.AMOUNT,H.MONEY,TC.CURRENCYNAME,H.SERIALNO, " +
                      "H.MEDICARETYPE,H.FREQ,H.DOSE,H.DOSEUNIT,TD.PACK,0  ORDERID,H.LEECHSOURCETYPE,HR.DIAGNOSEID,H.EXECTYPE,TD.INHOSPITALUNIT,TD.OUTPATIENTUNIT,TD.CHANGERATIO,ANTIBACTERIALLEVEL " +
                      "FROM H_INHOSLEECHDOM_RECORD  H,H_INHOS_RECORD  HR,T_CODEX  TC,T_CODEX_DETAIL  TD,C_APPLYDRAWLEECHDOM  CA " +
                      "WHERE H.LEECHDOMSTATE =0 " +
                      "AND H.SENDLEECHDOMMARK = 0 " +
                      strLeechSourceType + 
                      " AND H.INHOSID = HR.INHOSID AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
                      "AND H.OPERATEDATE>=CA.STARTTIME AND H.OPERATEDATE<CA.ENDTIME AND CA.APPLYID=:APPLYID " +
                      "AND CA.SENDMARK=0 AND H.STOREROOMID=CA.EXECPHARMACYID " +
                      strState + strLeaveHosLeechdomMark + 
                      " AND H.EXECTYPE='口服' " + 
                      "AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%') " +
                      "AND TD.EXECTYPE IS NULL)T GROUP BY INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMNO,ECIPENUM,UNITPRICE,  DOSAGE,BILLOFOFFICEID,BILLOFDOCTORID,STOREROOMID,OCCUROFFICEID,  OPERATEDATE,OPERATORID,LEAVEHOSLEECHDOM,LEECHDOMSTATE,SENDLEECHDOMMARK,  TRADENAME,LEECHDOMALIAS,LEECHDOMNAME,SPECS,UNIT,  APPLYID,LEECHDOMTYPE,TJHUNITPRICE,  DOSAGETYPE,LEECHDOMCLASS,PRODUCTAREA,CURRENCYNAME,SERIALNO,MEDICARETYPE,FREQ,DOSE,DOSEUNIT,PACK,ORDERID,LEECHSOURCETYPE,DIAGNOSEID,EXECTYPE,INHOSPITALUNIT,OUTPATIENTUNIT,CHANGERATIO,ANTIBACTERIALLEVEL ORDER BY LEECHDOMNAME,SPECS";
                  }
                  else if (LeechdomSign == "3")
                  {
                      // Sign "3" is the counterpart of sign 2 for records whose H.EXECTYPE is
                      // anything but '口服'. The first branch takes a set, different value and the
                      // second takes NULL. Both accept catalog details whose TD.EXECTYPE is NULL
                      // or lacks '大输液'. As in sign 2, the branches test disjoint conditions, so a
                      // record enters at most one of them. The GROUP BY sums therefore add up only
                      // genuinely equal rows, never a row counted twice.
                      sqlString = "SELECT INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMNO,ECIPENUM,UNITPRICE, " +
                      "DOSAGE,BILLOFOFFICEID,BILLOFDOCTORID,STOREROOMID,OCCUROFFICEID, " +
                      "OPERATEDATE,OPERATORID,LEAVEHOSLEECHDOM,LEECHDOMSTATE,SENDLEECHDOMMARK, " +
                      "TRADENAME,LEECHDOMALIAS,LEECHDOMNAME,SPECS,UNIT, " +
                      "APPLYID,LEECHDOMTYPE,TJHUNITPRICE,CURRENCYNAME, " +
                      "DOSAGETYPE,LEECHDOMCLASS,PRODUCTAREA,SUM(TJHMONEY)  TJHMONEY,SUM(AMOUNT)  AMOUNT,SUM(MONEY) " +
                      " MONEY,SERIALNO, " +
                      "MEDICARETYPE,FREQ,DOSE,DOSEUNIT,PACK,ORDERID,LEECHSOURCETYPE,DIAGNOSEID,EXECTYPE,INHOSPITALUNIT,OUTPATIENTUNIT,CHANGERATIO,ANTIBACTERIALLEVEL " +
                      "FROM ( " +
                      "SELECT H.INHOSID,H.CURRENTINHOSMARK,H.DETAILACCOUNTID,H.LEECHDOMNO,H.ECIPENUM,H.UNITPRICE, " +
                      "H.DOSAGE,H.BILLOFOFFICEID,H.BILLOFDOCTORID,H.STOREROOMID,H.OCCUROFFICEID, " +
                      "H.OPERATEDATE,H.OPERATORID,H.LEAVEHOSLEECHDOM,H.LEECHDOMSTATE,H.SENDLEECHDOMMARK, " +
                      "TD.TRADENAME,TC.LEECHDOMALIAS,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TD.UNIT, " +
                      "CA.APPLYID,CA.LEECHDOMTYPE,TD.RETAILPRICE  TJHUNITPRICE,(H.AMOUNT*TD.RETAILPRICE)  TJHMONEY, " +
                      "TC.DOSAGETYPE,TC.LEECHDOMCLASS,TD.PRODUCTAREA,H.AMOUNT,H.MONEY,TC.CURRENCYNAME,H.SERIALNO, " +
                      "H.MEDICARETYPE,H.FREQ,H.DOSE,H.DOSEUNIT,TD.PACK,0  ORDERID,H.LEECHSOURCETYPE,HR.DIAGNOSEID,H.EXECTYPE,TD.INHOSPITALUNIT,TD.OUTPATIENTUNIT,TD.CHANGERATIO,ANTIBACTERIALLEVEL " +
                      "FROM H_INHOSLEECHDOM_RECORD  H,H_INHOS_RECORD  HR,T_CODEX  TC,T_CODEX_DETAIL  TD,C_APPLYDRAWLEECHDOM  CA " +
                      "WHERE H.LEECHDOMSTATE =0 " +
                      "AND H.SENDLEECHDOMMARK = 0 " +
                      strLeechSourceType +
                      " AND H.INHOSID = HR.INHOSID AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
                      "AND H.OPERATEDATE>=CA.STARTTIME AND H.OPERATEDATE<CA.ENDTIME AND CA.APPLYID=:APPLYID " +
                      "AND CA.SENDMARK=0 AND H.STOREROOMID=CA.EXECPHARMACYID " +
                      strState + strLeaveHosLeechdomMark + 
                      " AND H.EXECTYPE<>'口服' " +
                      "AND H.EXECTYPE IS NOT NULL " +
                      "AND ((TD.EXECTYPE NOT LIKE '%大输液%' AND TD.EXECTYPE IS NOT NULL) OR TD.EXECTYPE IS NULL) " +
                      "AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%') " +
                      "UNION ALL " +
                      "SELECT H.INHOSID,H.CURRENTINHOSMARK,H.DETAILACCOUNTID,H.LEECHDOMNO,H.ECIPENUM,H.UNITPRICE, " +
                      "H.DOSAGE,H.BILLOFOFFICEID,H.BILLOFDOCTORID,H.STOREROOMID,H.OCCUROFFICEID, " +
                      "H.OPERATEDATE,H.OPERATORID,H.LEAVEHOSLEECHDOM,H.LEECHDOMSTATE,H.SENDLEECHDOMMARK, " +
                      "TD.TRADENAME,TC.LEECHDOMALIAS,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TD.UNIT, " +
                      "CA.APPLYID,CA.LEECHDOMTYPE,TD.RETAILPRICE  TJHUNITPRICE,(H.AMOUNT*TD.RETAILPRICE)  TJHMONEY, " +
                      "TC.DOSAGETYPE,TC.LEECHDOMCLASS,TD.PRODUCTAREA,H.AMOUNT,H.MONEY,TC.CURRENCYNAME,H.SERIALNO, " +
                      "H.MEDICARETYPE,H.FREQ,H.DOSE,H.DOSEUNIT,TD.PACK,0  ORDERID,H.LEECHSOURCETYPE,HR.DIAGNOSEID,H.EXECTYPE,INHOSPITALUNIT,OUTPATIENTUNIT,TD.CHANGERATIO,ANTIBACTERIALLEVEL " +
                      "FROM H_INHOSLEECHDOM_RECORD  H,H_INHOS_RECORD  HR,T_CODEX  TC,T_CODEX_DETAIL  TD,C_APPLYDRAWLEECHDOM  CA " +
                      "WHERE H.LEECHDOMSTATE =0 " +
                      "AND H.SENDLEECHDOMMARK = 0 " +
                      strLeechSourceType +
                      " AND H.INHOSID = HR.INHOSID AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
                      "AND H.OPERATEDATE>=CA.STARTTIME AND H.OPERATEDATE<CA.ENDTIME AND CA.APPLYID=:APPLYID " +
                      "AND CA.SENDMARK=0 AND H.STOREROOMID=CA.EXECPHARMACYID " + 
                      strState + strLeaveHosLeechdomMark + 
                      " AND H.EXECTYPE IS NULL " +
                      "AND ((TD.EXECTYPE NOT LIKE '%大输液%' AND TD.EXECTYPE IS NOT NULL) OR TD.EXECTYPE IS NULL) " +
                      "AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%') " +
                      ") T GROUP BY INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMNO,ECIPENUM,UNITPRICE,  DOSAGE,BILLOFOFFICEID,BILLOFDOCTORID,STOREROOMID,OCCUROFFICEID,  OPERATEDATE,OPERATORID,LEAVEHOSLEECHDOM,LEECHDOMSTATE,SENDLEECHDOMMARK,  TRADENAME,LEECHDOMALIAS,LEECHDOMNAME,SPECS,UNIT,  APPLYID,LEECHDOMTYPE,TJHUNITPRICE,  DOSAGETYPE,LEECHDOMCLASS,PRODUCTAREA,CURRENCYNAME,SERIALNO,MEDICARETYPE,FREQ,DOSE,DOSEUNIT,PACK,ORDERID,LEECHSOURCETYPE,DIAGNOSEID,EXECTYPE,INHOSPITALUNIT,OUTPATIENTUNIT,CHANGERATIO,ANTIBACTERIALLEVEL " +
                      "ORDER BY LEECHDOMNAME,SPECS";
                  }
                  else if (LeechdomSign == "4")
                  {
                      // Sign "4" takes the non-matching-toxicity records whose catalog TD.EXECTYPE
                      // contains '大输液', whatever H.EXECTYPE is. This covers the detail rows that
                      // signs 2 and 3 exclude. Like sign 1, it is ungrouped and ordered by
                      // LEECHDOMCLASS then TRADENAME.
                      sqlString = " SELECT H.INHOSID,H.CURRENTINHOSMARK,H.DETAILACCOUNTID,H.LEECHDOMNO,H.ECIPENUM,H.UNITPRICE, " +
                        " H.DOSAGE,H.BILLOFOFFICEID,H.BILLOFDOCTORID,H.STOREROOMID,H.OCCUROFFICEID, " +
                        " H.OPERATEDATE,H.OPERATORID,H.LEAVEHOSLEECHDOM,H.LEECHDOMSTATE,H.SENDLEECHDOMMARK, " +
                        " TD.TRADENAME,TC.LEECHDOMALIAS,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,TD.UNIT, " +
                        " CA.APPLYID,CA.LEECHDOMTYPE,TD.RETAILPRICE  TJHUNITPRICE,(H.AMOUNT*TD.RETAILPRICE)  TJHMONEY, " +
                        " TC.DOSAGETYPE,TC.LEECHDOMCLASS,TD.PRODUCTAREA,H.AMOUNT,H.MONEY,TC.CURRENCYNAME,H.SERIALNO, " +
                        " H.MEDICARETYPE,H.FREQ,H.DOSE,H.DOSEUNIT,TD.PACK,0  ORDERID,H.LEECHSOURCETYPE,HR.DIAGNOSEID,H.EXECTYPE,TD.INHOSPITALUNIT,TD.OUTPATIENTUNIT,TD.CHANGERATIO,ANTIBACTERIALLEVEL  " +
                        " FROM H_INHOSLEECHDOM_RECORD  H,H_INHOS_RECORD  HR,T_CODEX  TC,T_CODEX_DETAIL  TD,C_APPLYDRAWLEECHDOM  CA " +
                        " WHERE H.LEECHDOMSTATE =0 " +
                        " AND H.SENDLEECHDOMMARK = 0 " +
                        strLeechSourceType +
                        " AND H.INHOSID = HR.INHOSID AND H.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO " +
                        " AND H.OPERATEDATE>=CA.STARTTIME AND H.OPERATEDATE<CA.ENDTIME AND CA.APPLYID=:APPLYID " +
                        " AND CA.SENDMARK=0 AND H.STOREROOMID=CA.EXECPHARMACYID " +
                        strState + strLeaveHosLeechdomMark +
                        " AND TD.EXECTYPE LIKE '%大输液%' " +
                        " AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%') " +
                        " ORDER BY TC.LEECHDOMCLASS,TD.TRADENAME";
                  }

                  // Every variant, all branches of the unions included, refers to the same
                  // :APPLYID name, so this one binding serves each occurrence.
                  collection.Add(":APPLYID",applyId);

                  // ds is filled by this call and then returned. Its tables and columns are
                  // whatever ExecuteDataset produces from the chosen statement.
                  data.ExecuteDataset(sqlString, collection, ds);

                  return ds;
              }
              catch (System.Exception ex)
              {
                  // Every failure, SQL errors included, reaches the caller as LogonException, with
                  // the original message kept and the original exception as the inner one.
                  throw new LogonException(ex.Message, ex);
              }
        }

        /// <summary>
        /// Returns the same request-window rows with two differences. The drug split is by toxicity
        /// alone: isJmd true keeps TOXICITY containing '精', '麻' or '毒', and false keeps TOXICITY
        /// containing none of them. There is no leave-hospital filter and no grouping by
        /// administration route.
        /// </summary>
        public DataSet FindJmdOrNotJmdApplyIdLeechdomInfo(
            string applyId,
            int state,
            bool isJmd,
            string leechdomConfig)
        { 
              string strToxicity = "";
              string strLeechdomSource = "";
              string strState = "";
              string returnString = string.Empty;

              DataSet ds = new DataSet();
              QueryParameterCollection collection = new QueryParameterCollection(1);

              try
              {
                  // Same office rule as FindLongOrTempMedOrdDetailInfo, applied to alias T. An
                  // unmatched state adds no office condition.
                  if (0 == state)
                  {
                      strState = " AND T.BILLOFOFFICEID = CA.OFFICEID";
                  }
                  else if (1 == state)
                  {
                      strState = " AND T.BILLOFOFFICEID = CA.OFFICEID AND (T.OCCUROFFICEID = '' OR T.OCCUROFFICEID IS NULL)";
                  }
                  else if (2 == state)
                  {
                      strState = " AND T.OCCUROFFICEID = CA.OFFICEID";
                  }

                  // Here leechdomConfig alone decides the source filter. "0" keeps sources
                  // starting with either "长期" or "临时", while "1" or any other value keeps every
                  // source.
                  if ("0" == leechdomConfig)
                  {
                      strLeechdomSource = " AND (T.LEECHSOURCETYPE LIKE '长期%' OR T.LEECHSOURCETYPE LIKE '临时%')";
                  }
                  else if ("1" == leechdomConfig)
                  {
                      strLeechdomSource = "";
                  }


                  // The two branches are exact complements for non-NULL TOXICITY values. A call
                  // with true and a call with false therefore split such rows between them.
                  if (isJmd)
                  {
                      strToxicity = " AND (TOXICITY LIKE '%精%' OR TOXICITY LIKE '%麻%' OR TOXICITY LIKE '%毒%')";
                  }
                  else
                  {
                      strToxicity = " AND TOXICITY NOT LIKE '%精%' AND TOXICITY NOT LIKE '%麻%' AND TOXICITY NOT LIKE '%毒%'";
                  }

                  // H_InHos_Record is joined only on INHOSID and none of its columns are selected.
                  // Its effect is to drop drug records that have no matching stay row. The column
                  // set differs slightly from FindLongOrTempMedOrdDetailInfo; HR.DIAGNOSEID, for
                  // example, is not returned. Rows are one per record, ordered by LEECHDOMCLASS
                  // then TRADENAME.
                  returnString = "SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE,"
                            + " T.AMOUNT,T.MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID,"
                            + " T.OPERATEDATE,T.OPERATORID,T.LEAVEHOSLEECHDOM,T.LEECHDOMSTATE,T.SENDLEECHDOMMARK,"
                            + " T.MEDICARETYPE,T.SERIALNO,T.LEECHSOURCETYPE,T.EXECTYPE,0  ORDERID,T.FREQ,T.DOSE,T.DOSEUNIT,"
                            + " T_CODEX.CURRENCYNAME,T_CODEX.LEECHDOMALIAS,"
                            + " T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.PACK,"
                            + " CA.APPLYID,CA.LEECHDOMTYPE,T_CODEX_DETAIL.RETAILPRICE  TJHUNITPRICE,(T.AMOUNT*T_CODEX_DETAIL.RETAILPRICE)  TJHMONEY, T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.PRODUCTAREA,ANTIBACTERIALLEVEL,T_CODEX_DETAIL.INHOSPITALUNIT,T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.CHANGERATIO,ANTIBACTERIALLEVEL" 
                            + " FROM H_INHOSLEECHDOM_RECORD  T,C_APPLYDRAWLEECHDOM  CA,T_CODEX,T_CODEX_DETAIL,H_InHos_Record  HR"
                            + " WHERE T.LEECHDOMSTATE = 0 AND T.SENDLEECHDOMMARK = 0"
                            + " AND T.OPERATEDATE >= CA.STARTTIME AND T.OPERATEDATE < CA.ENDTIME AND CA.APPLYID = :APPLYID " 
                            + " AND CA.SENDMARK = 0 AND T.STOREROOMID = CA.EXECPHARMACYID AND T.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "
                            + " AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND T.INHOSID = HR.INHOSID" + strState + strLeechdomSource + strToxicity
                            + " ORDER BY T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME";

                  // applyId is the only bound value. The other conditions come from the fixed
                  // fragments chosen above.
                  collection.Add(":APPLYID",applyId);

                  data.ExecuteDataset(returnString,collection,ds);

                  return ds;
              }
              catch (System.Exception ex)
              {
                  // Failures are rewrapped the same way as in the other methods.
                  throw new LogonException(ex.Message, ex);
              }
        }

        /// <summary>
        /// Overload of the four-argument version. It adds a leave-hospital switch and returns a
        /// slightly reordered column list. Callers choosing between the two should compare the
        /// selected columns, not only the filters.
        /// </summary>
        public DataSet FindJmdOrNotJmdApplyIdLeechdomInfo(
            string applyId,
            int state,
            bool isJmd,
            string leechdomConfig,
            int leaveHosLeechdom)
        {
            string strToxicity = "";
            string strLeechdomSource = "";
            string strState = "";
            string strLeaveDose = "";
            string returnString = string.Empty;

            DataSet ds = new DataSet();
            QueryParameterCollection collection = new QueryParameterCollection(1);

            try
            {
                // 0 or 1 restricts LEAVEHOSLEECHDOM to that value, and 2 or any other number adds
                // nothing. The column is written without the T alias.
                if (0 == leaveHosLeechdom)
                {
                    strLeaveDose = " AND LEAVEHOSLEECHDOM = 0";
                }
                else if (1 == leaveHosLeechdom)
                {
                    strLeaveDose = " AND LEAVEHOSLEECHDOM = 1";
                }
                else if (2 == leaveHosLeechdom)
                {
                    strLeaveDose = "";
                }

                // Identical office rule to the four-argument overload. 0 matches the billing
                // office, 1 also needs an empty or NULL occur office, and 2 matches the occur
                // office.
                if (0 == state)
                {
                    strState = " AND T.BILLOFOFFICEID = CA.OFFICEID";
                }
                else if (1 == state)
                {
                    strState = " AND T.BILLOFOFFICEID = CA.OFFICEID AND (T.OCCUROFFICEID = '' OR T.OCCUROFFICEID IS NULL)";
                }
                else if (2 == state)
                {
                    strState = " AND T.OCCUROFFICEID = CA.OFFICEID";
                }

                // "0" limits sources to those starting with "长期" or "临时". Any other value leaves
                // them open.
                if ("0" == leechdomConfig)
                {
                    strLeechdomSource = " AND (T.LEECHSOURCETYPE LIKE '长期%' OR T.LEECHSOURCETYPE LIKE '临时%')";
                }
                else if ("1" == leechdomConfig)
                {
                    strLeechdomSource = "";
                }


                // As in the other overload, true keeps TOXICITY containing any of the three
                // characters and false keeps TOXICITY containing none of them.
                if (isJmd)
                {
                    strToxicity = " AND (TOXICITY LIKE '%精%' OR TOXICITY LIKE '%麻%' OR TOXICITY LIKE '%毒%')";
                }
                else
                {
                    strToxicity = " AND TOXICITY NOT LIKE '%精%' AND TOXICITY NOT LIKE '%麻%' AND TOXICITY NOT LIKE '%毒%'";
                }

                // The tab characters only act as whitespace between the concatenated pieces. The
                // leave-hospital fragment is appended after the toxicity fragment and before ORDER
                // BY. Any new condition must also stay ahead of ORDER BY to remain part of the
                // WHERE clause.
                returnString = "SELECT T.INHOSID,T.CURRENTINHOSMARK,T.DETAILACCOUNTID,T.LEECHDOMNO,T.ECIPENUM,T.UNITPRICE,"
                          + "\tT.AMOUNT,T.MONEY,T.DOSAGE,T.BILLOFOFFICEID,T.BILLOFDOCTORID,T.STOREROOMID,T.OCCUROFFICEID,"
                          + "\tT.OPERATEDATE,T.OPERATORID,T.LEAVEHOSLEECHDOM,T.LEECHDOMSTATE,T.SENDLEECHDOMMARK,"
                          + "\tT.MEDICARETYPE,T.SERIALNO,T.LEECHSOURCETYPE,T.EXECTYPE,0  ORDERID,T.FREQ,T.DOSE,T.DOSEUNIT,"
                          + "\tT_CODEX.CURRENCYNAME,T_CODEX.LEECHDOMALIAS,"
                          + "\tT_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,"
                          + "\tCA.APPLYID,CA.LEECHDOMTYPE,T_CODEX_DETAIL.RETAILPRICE  TJHUNITPRICE,(T.AMOUNT*T_CODEX_DETAIL.RETAILPRICE)  TJHMONEY, T_CODEX.DOSAGETYPE,T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.INHOSPITALUNIT,CHANGERATIO,PACK,ANTIBACTERIALLEVEL" 
                          + " FROM H_INHOSLEECHDOM_RECORD  T,C_APPLYDRAWLEECHDOM  CA,T_CODEX,T_CODEX_DETAIL,H_InHos_Record  HR"
                          + " WHERE T.LEECHDOMSTATE = 0 AND T.SENDLEECHDOMMARK = 0"
                          + " AND T.OPERATEDATE >= CA.STARTTIME AND T.OPERATEDATE < CA.ENDTIME AND CA.APPLYID = :APPLYID " 
                          + " AND CA.SENDMARK = 0 AND T.STOREROOMID = CA.EXECPHARMACYID AND T.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "
                          + " AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND T.INHOSID = HR.INHOSID" + strState + strLeechdomSource + strToxicity
                          + strLeaveDose
                          + " ORDER BY T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME";

                // The placeholder is bound once and used once.
                collection.Add(":APPLYID", applyId);

                data.ExecuteDataset(returnString, collection, ds);

                return ds;
            }
            catch (System.Exception ex)
            {
                // Any failure from building or running the query is rewrapped as LogonException
                // with the same message and the inner exception kept.
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
