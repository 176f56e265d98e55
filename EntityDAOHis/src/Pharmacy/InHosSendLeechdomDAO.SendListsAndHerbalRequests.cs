/*
 * Runs read-only report queries over dispensed-drug records. Each method builds one SQL string,
 * binds its inputs in a QueryParameterCollection and fills a new DataSet through the shared data
 * member's ExecuteDataset. Most queries join a dispensing table (P_DIAGSENDLEECHDOM,
 * P_INHOSSENDLEECHDOM or P_LEAVEHOSSENDLEECHDOM) to the drug catalogue T_CODEX/T_CODEX_DETAIL and
 * to office, patient or operator tables, then sum AMOUNT and MONEY per group. The methods keep no
 * state between calls, so they can be called in any order. Lookups by apply id and dispensing time
 * match OPERATEDATE exactly and trim the time to whole seconds on PostgreSQL, and every failure is
 * rethrown as LogonException.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.Framework;
using EntityData.His;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Pharmacy
{
    public partial class InHosSendLeechdomDAO : IEntityDAO
    {
        /// <summary> 
        /// 查询病区药房药品发药表发药信息清单
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="officeId">病区编码</param> 
        /// <param name="pharmacyId">药房编码</param> 
        /// <returns>病区药房药品发药表发药信息清单</returns>
        public DataSet FindSendLeechdomList(string startTime,string endTime,string pharmacyId,string officeId)
        {
            // strPharmacy holds an optional WHERE fragment that is appended to each of the five
            // union branches, so one pharmacy filter applies to all of them at once.
            string strPharmacy = string.Empty;
            string sqlText = string.Empty;
            // A fresh DataSet is created per call and handed to ExecuteDataset, so no rows carry
            // over from a previous report.
            DataSet relust = new DataSet();
            QueryParameterCollection paramCollection = new QueryParameterCollection();
            try
            {
                // Only an empty string means "all pharmacies" and leaves the fragment empty; a
                // null pharmacyId is not equal to string.Empty, so it takes the else branch and is
                // bound as the filter value.
                if(string.Empty == pharmacyId)
                {
                    strPharmacy = "";
                }
                else
                {
                    strPharmacy = " AND EXECPHARMACYID = @PHARMACYID";
                    // The pharmacy parameter is added only when the fragment that names it is part
                    // of the SQL, so the collection and the text stay in step.
                    paramCollection.Add("@PHARMACYID", pharmacyId);
                }

                // Five UNION ALL branches feed derived table T. P_DIAGSENDLEECHDOM rows are
                // attributed to REGISTEROFFICEID. For both P_INHOSSENDLEECHDOM and
                // P_LEAVEHOSSENDLEECHDOM, one branch takes rows whose OCCUROFFICEID is empty or
                // NULL and attributes them to BILLOFOFFICEID, and another branch attributes rows
                // to OCCUROFFICEID. A row therefore counts for its occurring office when one is
                // set and for its billing office otherwise. The diagnosis branch sums TOTALMONEY
                // under the same MONEY alias that the other tables use for MONEY.
                sqlText = "	" +
                    "SELECT LEECHDOMNO,TRADENAME,LEECHDOMALIAS,DOSAGETYPE,SPECS,BUYPRICE,UNITPRICE,CHANGERATIO,PACK,UNIT,ROUND(SUM(MONEY),2)  MONEY,SUM(AMOUNT)  AMOUNT,T.CUSTOMNO,T1.OFFICE  药房,T.科室 FROM (" +
                    "	SELECT P.LEECHDOMNO,EXECPHARMACYID,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TF.OFFICE  科室,TD.PACK,TD.UNIT,TD.CUSTOMNO,ROUND(SUM(TOTALMONEY),2)  MONEY,SUM(P.AMOUNT)  AMOUNT" +
                    " FROM P_DIAGSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF" +
                    " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO" +
                    " AND TC.LEECHDOMNO = TD.LEECHDOMNO" +
                    " AND P.REGISTEROFFICEID = @OFFICEID" +
                    " AND P.OPERATEDATE >= @STARTTIME" +
                    " AND P.OPERATEDATE < @ENDTIME" +
                    " AND P.REGISTEROFFICEID = TF.OFFICEID" + strPharmacy + " GROUP BY P.LEECHDOMNO,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TF.OFFICE,TD.PACK,TD.UNIT,TD.CUSTOMNO,EXECPHARMACYID" +
                    "  UNION ALL" +
                    "	SELECT P.LEECHDOMNO,EXECPHARMACYID,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TF.OFFICE  科室,TD.PACK,TD.UNIT,TD.CUSTOMNO,ROUND(SUM(MONEY),2)  MONEY,SUM(P.AMOUNT)  AMOUNT" +
                    " FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF" +
                    " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO" +
                    " AND TC.LEECHDOMNO = TD.LEECHDOMNO" +
                    " AND P.OPERATEDATE >= @STARTTIME" +
                    " AND P.OPERATEDATE < @ENDTIME" +
                    " AND P.BILLOFOFFICEID = TF.OFFICEID" +
                    " AND P.BILLOFOFFICEID = :OFFICEID" +
                    " AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL)" + strPharmacy + " GROUP BY P.LEECHDOMNO,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TF.OFFICE,TD.PACK,TD.UNIT,TD.CUSTOMNO,EXECPHARMACYID" +
                    "  UNION ALL" +
                    "	SELECT P.LEECHDOMNO,EXECPHARMACYID,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TF.OFFICE  科室,TD.PACK,TD.UNIT,TD.CUSTOMNO,ROUND(SUM(MONEY),2)  MONEY,SUM(P.AMOUNT)  AMOUNT" +
                    " FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF" +
                    " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO" +
                    " AND TC.LEECHDOMNO = TD.LEECHDOMNO" +
                    " AND P.OPERATEDATE >= @STARTTIME" +
                    " AND P.OPERATEDATE < @ENDTIME" +
                    " AND P.OCCUROFFICEID = TF.OFFICEID" +
                    " AND P.OCCUROFFICEID = :OFFICEID" + strPharmacy + " GROUP BY P.LEECHDOMNO,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TF.OFFICE,TD.PACK,TD.UNIT,TD.CUSTOMNO,EXECPHARMACYID" +
                    "  UNION ALL" +
                    " SELECT P.LEECHDOMNO,EXECPHARMACYID,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TF.OFFICE  科室,TD.PACK,TD.UNIT,TD.CUSTOMNO,ROUND(SUM(MONEY),2)  MONEY,SUM(P.AMOUNT)  AMOUNT" +
                    " FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF" +
                    " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO" +
                    " AND TC.LEECHDOMNO = TD.LEECHDOMNO" +
                    " AND P.OPERATEDATE >= @STARTTIME" +
                    " AND P.OPERATEDATE < @ENDTIME" +
                    " AND P.BILLOFOFFICEID = TF.OFFICEID and P.BILLOFOFFICEID = :OFFICEID" +
                    " AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL)" + strPharmacy + " GROUP BY P.LEECHDOMNO,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TF.OFFICE,TD.PACK,TD.UNIT,TD.CUSTOMNO,EXECPHARMACYID" +
                    "  UNION ALL" +
                    " SELECT P.LEECHDOMNO,EXECPHARMACYID,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TF.OFFICE  科室,TD.PACK,TD.UNIT,TD.CUSTOMNO,ROUND(SUM(MONEY),2)  MONEY,SUM(P.AMOUNT)  AMOUNT" +
                    " FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF" +
                    " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO" +
                    " AND TC.LEECHDOMNO = TD.LEECHDOMNO" +
                    " AND P.OPERATEDATE >= @STARTTIME" +
                    " AND P.OPERATEDATE < @ENDTIME" +
                    " AND P.OCCUROFFICEID = TF.OFFICEID" +
                    " AND P.OCCUROFFICEID = :OFFICEID" + strPharmacy + " GROUP BY P.LEECHDOMNO,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TF.OFFICE,TD.PACK,TD.UNIT,TD.CUSTOMNO,EXECPHARMACYID" +
                    " )T " +
                    " LEFT JOIN T_OFFICE T1 ON T1.OFFICEID=T.EXECPHARMACYID" +
                    "  GROUP BY LEECHDOMNO,TRADENAME,LEECHDOMALIAS,DOSAGETYPE,SPECS,BUYPRICE,UNITPRICE,CHANGERATIO,T1.OFFICE,T.科室,PACK,UNIT,T.CUSTOMNO" +
                    " ORDER BY T1.OFFICE,T.科室,T.CUSTOMNO,LEECHDOMNO,TRADENAME,LEECHDOMALIAS,DOSAGETYPE,SPECS,BUYPRICE,UNITPRICE";


                // The range is half-open (OPERATEDATE >= start and < end), so a start at midnight
                // and an end at the next midnight cover exactly one day. Both bounds are bound as
                // strings, and their conversion is left to the data layer and the database.
                paramCollection.Add("@STARTTIME", startTime);
                paramCollection.Add("@ENDTIME", endTime);
                // officeId restricts every branch to one ward. It is compared with the same office
                // column that supplies that branch's 科室 name, so the report covers only drugs
                // attributed to that ward.
                paramCollection.Add("@OFFICEID", officeId);

                // The inner branches group by EXECPHARMACYID so that the outer LEFT JOIN can look
                // up the pharmacy name as 药房. A pharmacy id that is missing from T_OFFICE still
                // yields rows, with a NULL name. The outer query sums again per drug, price, ward
                // and pharmacy name, rounds MONEY to two decimals, orders by pharmacy, ward and
                // custom number, and returns whatever ExecuteDataset returns.
                return data.ExecuteDataset(sqlText, paramCollection, relust);
            }
            catch (Exception f)
            {
                // Every exception, including SQL errors, is rethrown as LogonException with the
                // original message and the original exception as InnerException, so a caller that
                // handles LogonException sees all failures of this method.
                throw new LogonException(f.Message, f);
            }
        }


        /// <summary> 
        /// 查询药房药品发药表发药信息清单
        /// </summary>
        /// <param name="startTime">开始时间</param> 
        /// <param name="endTime">结束时间</param> 
        /// <param name="pharmacyId">药房编码</param> 
        /// <returns>药房药品发药表发药信息清单</returns>
        public DataSet FindSendLeechdomList(string startTime, string endTime,string pharmacyId)
        {
            string strPharmacy = string.Empty;
            string sqlText = string.Empty;
            DataSet relust = new DataSet();
            try
            {
                QueryParameterCollection paramCollection = new QueryParameterCollection();
     
                // This uses the same five-branch office attribution as the four-argument overload.
                // Here, though, every branch is fixed to one pharmacy through P.EXECPHARMACYID and
                // none filters by ward, so the result spans all wards that the pharmacy served.
                // There is no pharmacy-name join, and EXECPHARMACYID is neither selected nor
                // grouped. The outer query sums per drug, price and ward name 科室, and orders by
                // ward, custom number, then drug.
                sqlText = "	" +
                    "SELECT LEECHDOMNO,TRADENAME,LEECHDOMALIAS,DOSAGETYPE,SPECS,BUYPRICE,UNITPRICE,CHANGERATIO,PACK,UNIT,ROUND(SUM(MONEY),2)  MONEY,SUM(AMOUNT)  AMOUNT,CUSTOMNO,T.科室 FROM (" +
                    "	SELECT P.LEECHDOMNO,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TF.OFFICE  科室,TD.PACK,TD.UNIT,TD.CUSTOMNO,ROUND(SUM(TOTALMONEY),2)  MONEY,SUM(P.AMOUNT)  AMOUNT" +
                    " FROM P_DIAGSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF" +
                    " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO" +
                    " AND TC.LEECHDOMNO = TD.LEECHDOMNO" +
                    " AND P.OPERATEDATE >= @STARTTIME" +
                    " AND P.OPERATEDATE < @ENDTIME" +
                    " AND P.REGISTEROFFICEID = TF.OFFICEID" +
                    " AND P.EXECPHARMACYID = @PHARMACYID" +
                    " GROUP BY P.LEECHDOMNO,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TF.OFFICE,TD.PACK,TD.UNIT,TD.CUSTOMNO" +
                    "  UNION ALL" +
                    "	SELECT P.LEECHDOMNO,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TF.OFFICE  科室,TD.PACK,TD.UNIT,TD.CUSTOMNO,ROUND(SUM(MONEY),2)  MONEY,SUM(P.AMOUNT)  AMOUNT" +
                    " FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF" +
                    " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO" +
                    " AND TC.LEECHDOMNO = TD.LEECHDOMNO" +
                    " AND P.OPERATEDATE >= @STARTTIME" +
                    " AND P.OPERATEDATE < @ENDTIME" +
                    " AND P.BILLOFOFFICEID = TF.OFFICEID AND P.EXECPHARMACYID = @PHARMACYID" +
                    " AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL)" +
                    " GROUP BY P.LEECHDOMNO,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TF.OFFICE,TD.PACK,TD.UNIT,TD.CUSTOMNO" +
                    "  UNION ALL" +
                    "	SELECT P.LEECHDOMNO,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TF.OFFICE  科室,TD.PACK,TD.UNIT,TD.CUSTOMNO,ROUND(SUM(MONEY),2)  MONEY,SUM(P.AMOUNT)  AMOUNT" +
                    " FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF" +
                    " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO" +
                    " AND TC.LEECHDOMNO = TD.LEECHDOMNO" +
                    " AND P.OPERATEDATE >= @STARTTIME" +
                    " AND P.OPERATEDATE < @ENDTIME" +
                    " AND P.OCCUROFFICEID = TF.OFFICEID AND P.EXECPHARMACYID = @PHARMACYID" +
                    " GROUP BY P.LEECHDOMNO,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TF.OFFICE,TD.PACK,TD.UNIT,TD.CUSTOMNO" +
                    "  UNION ALL" +
                    "	SELECT P.LEECHDOMNO,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TF.OFFICE  科室,TD.PACK,TD.UNIT,TD.CUSTOMNO,ROUND(SUM(MONEY),2)  MONEY,SUM(P.AMOUNT)  AMOUNT" +
                    " FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF" +
                    " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO" +
                    " AND TC.LEECHDOMNO = TD.LEECHDOMNO" +
                    " AND P.OPERATEDATE >= @STARTTIME" +
                    " AND P.OPERATEDATE < @ENDTIME" +
                    " AND P.BILLOFOFFICEID = TF.OFFICEID" +
                    " AND P.EXECPHARMACYID = @PHARMACYID" +
                    " AND (P.OCCUROFFICEID = '' OR P.OCCUROFFICEID IS NULL)" +
                    " GROUP BY P.LEECHDOMNO,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TF.OFFICE,TD.PACK,TD.UNIT,TD.CUSTOMNO" +
                    "  UNION ALL" +
                    "	SELECT P.LEECHDOMNO,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TF.OFFICE  科室,TD.PACK,TD.UNIT,TD.CUSTOMNO,ROUND(SUM(MONEY),2)  MONEY,SUM(P.AMOUNT)  AMOUNT" +
                    " FROM P_LEAVEHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  TF" +
                    " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO" +
                    " AND TC.LEECHDOMNO = TD.LEECHDOMNO" +
                    " AND P.OPERATEDATE >= @STARTTIME" +
                    " AND P.OPERATEDATE < @ENDTIME" +
                    " AND P.OCCUROFFICEID = TF.OFFICEID" +
                    " AND P.EXECPHARMACYID = @PHARMACYID" +
                    " GROUP BY P.LEECHDOMNO,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TD.BUYPRICE,P.UNITPRICE,TD.CHANGERATIO,TF.OFFICE,TD.PACK,TD.UNIT,TD.CUSTOMNO" +
                    ")T " +
                    "  GROUP BY LEECHDOMNO,TRADENAME,LEECHDOMALIAS,DOSAGETYPE,SPECS,BUYPRICE,UNITPRICE,CHANGERATIO,PACK,UNIT,CUSTOMNO,T.科室" +
                    "  ORDER BY T.科室,CUSTOMNO,LEECHDOMNO,TRADENAME,LEECHDOMALIAS,DOSAGETYPE,SPECS,BUYPRICE,UNITPRICE";


                // As in the other overload, start is inclusive and end is exclusive, and both are
                // bound as unconverted strings.
                paramCollection.Add("@STARTTIME", startTime);
                paramCollection.Add("@ENDTIME", endTime);
                // pharmacyId is always bound and compared with equality in every branch, so this
                // overload has no "all pharmacies" case.
                paramCollection.Add("@PHARMACYID", pharmacyId);
               

                // The result is whatever ExecuteDataset returns for the DataSet it was given.
                return data.ExecuteDataset(sqlText, paramCollection, relust);
            }
            catch (Exception f)
            {
                // Failures are wrapped in LogonException in the same way as in the other overload.
                throw new LogonException(f.Message, f);
            }
        }


        /// <summary>
        /// 根据住院领药医嘱单编码得到汇总药品信息
        /// </summary>
        /// <param name="applyId">领药医嘱单编码</param>
        /// <param name="sendTime">发药时间</param>
        /// <param name="leechdomSource">药品来源</param>
        /// <returns>病区领药信息清单</returns>
        public DataSet FindSumApplyIdSendLeeInfo(string applyId, DateTime sendTime, string leechdomSource)
        {

            try
            {
                string strLeechdomSource = string.Empty;
                string sqlText = string.Empty;
                DataSet sumApplyIdSendLeeInfo = new DataSet();


                QueryParameterCollection paramCollection = new QueryParameterCollection();

               
                                       
                // This reads only P_INHOSSENDLEECHDOM rows for one source type, one apply id and
                // one exact OPERATEDATE with LEECHDOMSTATE = 0, and sums AMOUNT and MONEY per
                // drug. The NOT LIKE tests drop any drug whose TOXICITY contains 精, 麻 or 毒, which
                // are the drugs FindJmdSumApplyIdSendLeeInfo selects. A NULL TOXICITY makes both
                // NOT LIKE and LIKE unknown, so such a drug appears in neither method's result.
                sqlText = "SELECT P.APPLYID,P.LEECHDOMNO,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,TD.RETAILPRICE,TD.UNIT," +
                    "SUM(P.AMOUNT)  AMOUNT,SUM(P.MONEY)  MONEY" +
                    " FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD" +
                    " WHERE P.LEECHSOURCETYPE = :LEECHDOMSOURCE" +
                    " AND P.APPLYID = :APPLYID AND P.OPERATEDATE = :SENDTIME" +
                    "	AND P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND P.LEECHDOMSTATE = 0" +
                    "	AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TOXICITY NOT LIKE '%精%' AND TOXICITY NOT LIKE '%麻%' AND TOXICITY NOT LIKE '%毒%' GROUP BY P.APPLYID,P.LEECHDOMNO,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,TD.RETAILPRICE,TD.UNIT";

                // leechdomSource is compared with LEECHSOURCETYPE by exact equality, so it must
                // match a stored value exactly.
                paramCollection.Add(":LEECHDOMSOURCE", leechdomSource);
                paramCollection.Add(":APPLYID", applyId);
                // On PostgreSQL, sendTime is formatted as "yyyy-MM-dd HH:mm:ss" and parsed back,
                // which drops the fractional part: 08:30:15.640 becomes 08:30:15. Other databases
                // receive the DateTime unchanged.
                if (data.DatabaseType == DatabaseType.PostgreSQL)
                {
                    paramCollection.Add(":SENDTIME", DateTime.Parse(sendTime.ToString("yyyy-MM-dd HH:mm:ss")));
                }
                else
                {
                    paramCollection.Add(":SENDTIME", sendTime);
                }
                // The return value of ExecuteDataset is ignored, and the caller gets the DataSet
                // instance that was passed in and filled.
                data.ExecuteDataset(sqlText, paramCollection, sumApplyIdSendLeeInfo);
                return sumApplyIdSendLeeInfo;  
                
            }
            catch (Exception f)
            {
                // Any failure in building, binding or executing is rethrown as LogonException
                // around the original exception.
                throw new LogonException(f.Message, f);
            }
        }


        /// <summary>
        /// 根据住院领药医嘱单编码得到汇总精麻毒药品信息
        /// </summary>
        /// <param name="applyId">领药医嘱单编码</param>
        /// <param name="sendTime">发药时间</param>        
        /// <returns>病区领药信息清单</returns>
        public DataSet FindJmdSumApplyIdSendLeeInfo(string applyId, DateTime sendTime)
        {

            try
            {
                string strLeechdomSource = string.Empty;
                string sqlText = string.Empty;
                DataSet sumApplyIdSendLeeInfo = new DataSet();


                QueryParameterCollection paramCollection = new QueryParameterCollection();


                // This mirrors FindSumApplyIdSendLeeInfo, but the toxicity test is inverted to
                // keep only drugs whose TOXICITY contains 精, 麻 or 毒. The source type is fixed to
                // the literals 长期 or 临时 rather than taken as a parameter. The OR inside the WHERE
                // clause does not duplicate rows, so a drug that matches several characters is
                // still summed once per group.
                sqlText = "SELECT P.APPLYID,P.LEECHDOMNO,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,TD.RETAILPRICE,TD.UNIT," +
                    "SUM(P.AMOUNT)  AMOUNT,SUM(P.MONEY)  MONEY" +
                    " FROM P_INHOSSENDLEECHDOM  P,T_CODEX  TC,T_CODEX_DETAIL  TD" +
                    " WHERE (P.LEECHSOURCETYPE = '长期' OR P.LEECHSOURCETYPE = '临时')" +
                    " AND P.APPLYID = :APPLYID AND P.OPERATEDATE = :SENDTIME" +
                    " AND P.LEECHDOMSTATE = 0" +
                    " AND P.LEECHDOMNO = TD.LEECHDOMDETAILNO" +
                    " AND TC.LEECHDOMNO = TD.LEECHDOMNO AND (TOXICITY LIKE '%精%' OR TOXICITY LIKE '%麻%' OR TOXICITY LIKE '%毒%')" +
                    " GROUP BY P.APPLYID,P.LEECHDOMNO,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,TD.RETAILPRICE,TD.UNIT";              
                // applyId and sendTime together pick one dispensing batch, because OPERATEDATE is
                // compared with equality rather than with a range.
                paramCollection.Add(":APPLYID", applyId);
                // As in the sibling methods, sendTime is truncated to whole seconds on
                // PostgreSQL so equality against the seconds-precision column can succeed.
                if (data.DatabaseType == DatabaseType.PostgreSQL)
                {
                    paramCollection.Add(":SENDTIME", DateTime.Parse(sendTime.ToString("yyyy-MM-dd HH:mm:ss")));
                }
                else
                {
                    paramCollection.Add(":SENDTIME", sendTime);
                }
                // As in the sibling summary method, the DataSet passed in is the one returned.
                data.ExecuteDataset(sqlText, paramCollection, sumApplyIdSendLeeInfo);
                return sumApplyIdSendLeeInfo;

            }
            catch (Exception f)
            {
                // Failures are rethrown as LogonException with the original as the inner
                // exception.
                throw new LogonException(f.Message, f);
            }
        }



        /// <summary>
        /// 根据药品编码获取全部发药明细信息
        /// </summary>
        /// <param name="LeechdomNo">药品编码</param>
        /// <param name="StartTime">日期起</param>
        /// <param name="EndTime">日期止</param>
        /// <param name="Pharmacyid">药房编码</param>       
        /// <returns>指定药品编码获取全部发药明细信息</returns>
        public DataSet FindAllSendLeeDetailInfo(string LeechdomNo, string StartTime, string EndTime, string Pharmacyid)
        {
            try
            {
                string sqlText = string.Empty;
                DataSet sendLeeDetailInfo = new DataSet();
                QueryParameterCollection paramCollection = new QueryParameterCollection();

                // Lists every dispensing of one drug from one pharmacy within [start, end) per
                // patient. The first branch takes rows that have no OCCUROFFICEID and names the
                // billing office; the second joins on OCCUROFFICEID and names that office. Both
                // return the office id as OFFICEID. H_INHOS_RECORD is matched on INHOSID and
                // CURRENTINHOSMARK and leads to T_PATIENT_INFO through DIAGNOSEID. Grouping by
                // OPERATEDATE and UNITPRICE gives one row per patient, time and price, and the
                // final ORDER BY sorts the whole union by office and patient name.
                sqlText = "SELECT L.INHOSID,T.OFFICE,P.PATIENTNAME,P.SEX,P.AGE,H.OFFICEBEDID,L.BILLOFOFFICEID  OFFICEID," +
                    "SUM(L.AMOUNT)  AMOUNT,L.UNITPRICE,L.OPERATEDATE,SUM(L.MONEY)  MONEY,O.OPERATORNAME" +
                    " FROM P_INHOSSENDLEECHDOM L,T_PATIENT_INFO P,T_OFFICE T,T_OPERATOR O,H_INHOS_RECORD  H" +
                    " WHERE L.BILLOFOFFICEID = T.OFFICEID AND L.OPERATORID=O.OPERATORID AND L.EXECPHARMACYID=:PHARMACYID" +
                    "	AND L.LEECHDOMNO=:LEECHDOMNO AND (OPERATEDATE>=:STARTTIME AND OPERATEDATE<:ENDTIME)" +
                    " AND (L.OCCUROFFICEID = '' OR L.OCCUROFFICEID IS NULL) AND L.INHOSID = H.INHOSID" +
                    " AND L.CURRENTINHOSMARK = H.CURRENTINHOSMARK AND H.DIAGNOSEID = P.DIAGNOSEID" +
                    " GROUP BY L.INHOSID,T.OFFICE,P.PATIENTNAME,P.SEX,P.AGE,H.OFFICEBEDID,L.BILLOFOFFICEID,L.UNITPRICE,L.OPERATEDATE,O.OPERATORNAME" +
                    " UNION ALL" +
                    " SELECT L.INHOSID,T.OFFICE,P.PATIENTNAME,P.SEX,P.AGE,H.OFFICEBEDID,L.OCCUROFFICEID  OFFICEID," +
                    "SUM(L.AMOUNT)  AMOUNT,L.UNITPRICE,L.OPERATEDATE,SUM(L.MONEY)  MONEY,O.OPERATORNAME" +
                    " FROM P_INHOSSENDLEECHDOM L,T_PATIENT_INFO P,T_OFFICE T,T_OPERATOR O,H_INHOS_RECORD  H" +
                    " WHERE L.OCCUROFFICEID = T.OFFICEID AND L.OPERATORID=O.OPERATORID AND L.EXECPHARMACYID=:PHARMACYID " +
                    "	AND L.LEECHDOMNO=:LEECHDOMNO AND (OPERATEDATE>=:STARTTIME AND OPERATEDATE<:ENDTIME)" +
                    " AND L.INHOSID = H.INHOSID AND L.CURRENTINHOSMARK = H.CURRENTINHOSMARK AND H.DIAGNOSEID = P.DIAGNOSEID" +
                    " GROUP BY L.INHOSID,T.OFFICE,P.PATIENTNAME,P.SEX,P.AGE,H.OFFICEBEDID,L.OCCUROFFICEID,L.UNITPRICE,L.OPERATEDATE,O.OPERATORNAME ORDER BY OFFICE,PATIENTNAME";

                // Every parameter is referenced by both union branches, so each value is added
                // once and serves both.
                paramCollection.Add(":PHARMACYID", Pharmacyid);
                paramCollection.Add(":LEECHDOMNO", LeechdomNo);
                // StartTime and EndTime are bound as strings here, unlike FindAmountForMediSale,
                // which converts them to DateTime first.
                paramCollection.Add(":STARTTIME", StartTime);
                paramCollection.Add(":ENDTIME", EndTime);
                // The filled DataSet passed in is what the caller receives.
                data.ExecuteDataset(sqlText, paramCollection, sendLeeDetailInfo);
                return sendLeeDetailInfo;
            }
            catch (Exception f)
            {
                // Failures surface as LogonException wrapping the original exception.
                throw new LogonException(f.Message, f);
            }
        }


        /// <summary>
        /// 根据住院领药医嘱单编码及发药时间，得到领药信息
        /// </summary>
        /// <param name="applyID">领药医嘱单编码</param>
        /// <param name="sendLeeTime">发药时间</param>
        /// <returns>病区领药信息清单</returns>
        public DataSet FindApplyIdOfficeBedIdSendLeeInfo(string applyID, DateTime sendLeeTime)
        {
            try
            {
                string sqlText = "";

                QueryParameterCollection paramCollection = new QueryParameterCollection();
                DataSet officeBedIdLeeInfo = new DataSet();

                // Returns the per-bed dispensing list for one apply id and one exact OPERATEDATE,
                // limited to LEECHDOMSTATE = 0. Rows are joined to H_INHOS_RECORD for the bed, to
                // T_PATIENT_INFO through DIAGNOSEID, and to the catalogue. They are summed per
                // drug, unit price, frequency, dose, dosage, bed and patient. The order puts drug
                // class, name, number and frequency before bed, so all beds for one drug sit
                // together.
                sqlText = "SELECT P.LEECHDOMNO,TC.LEECHDOMCLASS,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,P.UNITPRICE,TD.PRODUCTAREA,H_INHOS_RECORD.OFFICEBEDID," +
                    "TD.INHOSPITALUNIT,SUM(P.AMOUNT)  AMOUNT,SUM(P.MONEY)  MONEY,TD.CHANGERATIO,P.FREQ,P.DOSE,P.DOSAGE,P.APPLYID,TP.PATIENTNAME,TP.SEX,TP.AGE,TD.PACK,TD.UNIT" +
                    " FROM P_INHOSSENDLEECHDOM  P,H_INHOS_RECORD,T_PATIENT_INFO  TP,T_CODEX_DETAIL  TD,T_CODEX  TC" +
                    " WHERE P.LEECHDOMSTATE = 0" +
                    " AND P.INHOSID = H_INHOS_RECORD.INHOSID" +
                    " AND P.LEECHDOMNO = TD.LEECHDOMDETAILNO" +
                    "	AND H_INHOS_RECORD.DIAGNOSEID = TP.DIAGNOSEID " +
                    " AND P.APPLYID = :APPLYID AND P.OPERATEDATE = :SENDLEETIME" +
                    " AND TC.LEECHDOMNO = TD.LEECHDOMNO GROUP BY P.LEECHDOMNO,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,P.UNITPRICE,TD.PRODUCTAREA,\t" +
                    "H_INHOS_RECORD.OFFICEBEDID,TD.CHANGERATIO,P.FREQ,P.DOSE,P.DOSAGE,P.APPLYID,TP.PATIENTNAME,TP.SEX,TP.AGE,TD.PACK,TD.UNIT,TD.INHOSPITALUNIT" +
                    " ORDER BY TC.LEECHDOMCLASS,TD.TRADENAME,P.LEECHDOMNO,P.FREQ,H_INHOS_RECORD.OFFICEBEDID,TP.PATIENTNAME";
                paramCollection.Add(":APPLYID", applyID);

                // The same whole-second trimming is applied on PostgreSQL as in the summary
                // lookups; for example, 14:05:09.300 is bound as 14:05:09.
                if (data.DatabaseType == DatabaseType.PostgreSQL)
                {
                    paramCollection.Add(":SENDLEETIME", DateTime.Parse(sendLeeTime.ToString("yyyy-MM-dd HH:mm:ss")));
                }
                else
                {
                    paramCollection.Add(":SENDLEETIME", sendLeeTime);
                }

                // ExecuteDataset fills officeBedIdLeeInfo, and that same DataSet is returned.
                data.ExecuteDataset(sqlText, paramCollection, officeBedIdLeeInfo);
                return officeBedIdLeeInfo;
            }
            catch (Exception f)
            {
                // Failures are rethrown as LogonException.
                throw new LogonException(f.Message, f);
            }
        }


        /// <summary>
        /// 根据住院领药医嘱单编码及发药时间，得到领药信息
        /// </summary>
        /// <param name="applyID">领药医嘱单编码</param>
        /// <param name="sendLeeTime">发药时间</param>
        /// <param name="leaveHosLeechdom">是否出院带药(0/1/2是否出院带药)</param>
        /// <returns>病区领药信息清单</returns>
        public DataSet FindApplyIdOfficeBedIdSendLeeInfo(string applyID, DateTime sendLeeTime,int leaveHosLeechdom)
        {
            try
            {
                string sqlText = "";
                string str = "";

                QueryParameterCollection paramCollection = new QueryParameterCollection();
                DataSet officeBedIdLeeInfo = new DataSet();

                // leaveHosLeechdom chooses the LEAVEHOSLEECHDOM filter. A value of 0 keeps rows
                // where it is 0, a value of 1 keeps rows where it is 1, and 2 adds nothing, so
                // both kinds are listed. Any other value also leaves str empty and therefore
                // behaves like 2.
                if(0 == leaveHosLeechdom)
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

                // This is the same query as the two-argument overload, with str spliced into the
                // WHERE clause after the patient join. str only ever holds one of the fixed
                // literals above, never text supplied by the caller.
                sqlText = "SELECT P.LEECHDOMNO,TC.LEECHDOMCLASS,TD.TRADENAME  LEECHDOMNAME,TD.SPECS,P.UNITPRICE,TD.PRODUCTAREA,H_INHOS_RECORD.OFFICEBEDID," +
                    "SUM(P.AMOUNT)  AMOUNT,SUM(P.MONEY)  MONEY,TD.CHANGERATIO,P.FREQ,P.DOSE,P.DOSAGE,P.APPLYID,TP.PATIENTNAME,TP.SEX,TP.AGE,TD.PACK,TD.UNIT,TD.INHOSPITALUNIT" +
                    " FROM P_INHOSSENDLEECHDOM  P,H_INHOS_RECORD,T_PATIENT_INFO  TP,T_CODEX_DETAIL  TD,T_CODEX  TC" +
                    " WHERE P.LEECHDOMSTATE = 0" +
                    " AND P.INHOSID = H_INHOS_RECORD.INHOSID" +
                    " AND P.LEECHDOMNO = TD.LEECHDOMDETAILNO" +
                    "	AND H_INHOS_RECORD.DIAGNOSEID = TP.DIAGNOSEID " + str +
                    " AND P.APPLYID = :APPLYID AND P.OPERATEDATE = :SENDLEETIME" +
                    " AND TC.LEECHDOMNO = TD.LEECHDOMNO GROUP BY P.LEECHDOMNO,TC.LEECHDOMCLASS,TD.TRADENAME,TD.SPECS,P.UNITPRICE,TD.PRODUCTAREA,\t" +
                    "H_INHOS_RECORD.OFFICEBEDID,TD.CHANGERATIO,P.FREQ,P.DOSE,P.DOSAGE,P.APPLYID,TP.PATIENTNAME,TP.SEX,TP.AGE,TD.PACK,TD.UNIT,TD.INHOSPITALUNIT" +
                    " ORDER BY TC.LEECHDOMCLASS,TD.TRADENAME,P.LEECHDOMNO,P.FREQ,H_INHOS_RECORD.OFFICEBEDID,TP.PATIENTNAME";

                // applyID and sendLeeTime again select one batch by exact OPERATEDATE equality.
                paramCollection.Add(":APPLYID", applyID);
                // On PostgreSQL the fractional seconds are dropped through the format-and-parse
                // round trip before binding; other databases get the DateTime as given.
                if (data.DatabaseType == DatabaseType.PostgreSQL)
                {
                    paramCollection.Add(":SENDLEETIME", DateTime.Parse(sendLeeTime.ToString("yyyy-MM-dd HH:mm:ss")));
                }
                else
                {
                    paramCollection.Add(":SENDLEETIME", sendLeeTime);
                }

                // The DataSet passed in is returned after ExecuteDataset fills it.
                data.ExecuteDataset(sqlText, paramCollection, officeBedIdLeeInfo);
                return officeBedIdLeeInfo;
            }
            catch (Exception f)
            {
                // Failures become LogonException with the original exception kept as the inner
                // exception.
                throw new LogonException(f.Message, f);
            }
        }


        /// <summary>
        /// 根据药品编码获取统计药房药品明细账发药数量
        /// </summary>
        /// <param name="LeechdomNo">药品编码</param>
        /// <param name="StartTime">日期起</param>
        /// <param name="EndTime">日期止</param>        
        /// <param name="Pharmacyid">药房编码</param>       
        /// <returns>统计药房药品明细账发药数量</returns>
        public DataSet FindAmountForMediSale(string LeechdomNo, string StartTime, string EndTime, string Pharmacyid)
        {
            try
            {
                string sqlText = "";
                QueryParameterCollection paramCollection = new QueryParameterCollection();
                DataSet officeBedIdLeeInfo = new DataSet();

                // Totals one drug's dispensed AMOUNT from one pharmacy across the inpatient,
                // leave-hospital and diagnosis tables, counting only LEECHDOMSTATE = 0. Each inner
                // SUM returns one row, which is NULL when its table has no match, and the outer
                // SUM skips NULLs. For example, 10, NULL and 5 give 15, while three NULLs give a
                // single NULL AMOUNT row rather than 0. Unlike the list queries, ENDTIME is
                // inclusive here (<=).
                sqlText = " SELECT SUM(T.AMOUNT)  AMOUNT " +
                " FROM " +
                " (" +
                " SELECT SUM(AMOUNT)  AMOUNT FROM P_INHOSSENDLEECHDOM " +
                " WHERE LEECHDOMNO=:LEECHDOMNO AND EXECPHARMACYID=:PHARMACYID " +
                " AND OPERATEDATE>=:STARTTIME AND OPERATEDATE<=:ENDTIME AND LEECHDOMSTATE=0 " +
                " UNION ALL " +
                " SELECT SUM(AMOUNT)  AMOUNT FROM P_LEAVEHOSSENDLEECHDOM " +
                " WHERE LEECHDOMNO=:LEECHDOMNO AND EXECPHARMACYID=:PHARMACYID " +
                " AND OPERATEDATE>=:STARTTIME AND OPERATEDATE<=:ENDTIME AND LEECHDOMSTATE=0 " +
                " UNION ALL " +
                " SELECT SUM(AMOUNT)  AMOUNT FROM P_DIAGSENDLEECHDOM " +
                " WHERE LEECHDOMNO=:LEECHDOMNO AND EXECPHARMACYID=:PHARMACYID " +
                " AND OPERATEDATE>=:STARTTIME AND OPERATEDATE<=:ENDTIME AND LEECHDOMSTATE=0 " +
                " ) T";

                // Each named parameter appears in all three inner queries and is bound once here.
                paramCollection.Add(":LEECHDOMNO", LeechdomNo);
                paramCollection.Add(":PHARMACYID", Pharmacyid);
                // Convert.ToDateTime parses with the current culture. Text that does not parse
                // throws FormatException, which the catch below turns into LogonException, and a
                // null string becomes DateTime.MinValue.
                paramCollection.Add(":STARTTIME", Convert.ToDateTime(StartTime));
                paramCollection.Add(":ENDTIME", Convert.ToDateTime(EndTime));
                // The single-row result lands in the DataSet passed in, which is then returned.
                data.ExecuteDataset(sqlText, paramCollection, officeBedIdLeeInfo);
                return officeBedIdLeeInfo;
            }
            catch (Exception f)
            {
                // Parsing and SQL failures alike are rethrown as LogonException around the
                // original exception.
                throw new LogonException(f.Message, f);
            }
        }
    }
}
