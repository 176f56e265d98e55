/*
 * Reads infusion orders for one inpatient office, plus full operator and execution-frequency
 * lookup lists, through the shared `data` accessor. FindTransfusionOffice builds a single SQL text
 * in three steps: it picks a base query by order kind, may append an extra filter, then appends an
 * ORDER BY. It binds three parameters and fills a new DataSet. The two lookup methods run fixed
 * queries. Every method rethrows any failure as a LogonException that carries the original message
 * and the inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityData;
using EntityData.His;
using EntityData.His.Common;

namespace EntityDAO.His.MobileDoctor
{
    public partial class MobileDoctorDAO
    {
        /// <summary>
        /// 获取液体输注医嘱
        /// </summary>
        /// <param name="officeid"></param>
        /// <param name="starttime"></param>
        /// <param name="endtimes"></param>
        /// <param name="medtype"></param>
        /// <returns></returns>
        public System.Data.DataSet FindTransfusionOffice(string officeid,DateTime starttime,DateTime endtimes,int medtype,int geshi)
        {
            try
            {
                string SQL = "";
                // medtype 1 selects long-term orders with their execution rows, 2 selects
                // temporary orders, and 3 combines both in one statement that already carries its
                // own ordering.
                switch (medtype)
                {
                    case 1:
                        // Keeps execution rows where INVALIDMARK is 0, there is no STOPNURSEID,
                        // usage TYPE is '静滴' excluding '皮试' and '雾化吸入', and ISCHARGE is null or
                        // neither 0 nor 2. The rows must also belong to the given office, with
                        // EXECDATE in the half-open range (STARTTIME, ENDTIME]. For example, a row
                        // executed exactly at starttime is dropped, while one executed exactly at
                        // endtime is kept.
                        SQL = @" SELECT CL.MEDORDTYPE,'长期' AS ORDER_TYPE,CLT.DETAILACCOUNTID,CLT.EXECDATE,CLT.OPERATETIME,TP.PATIENTNAME,TP.SEX,HI.OFFICEBEDID,HI.INHOSID,CL.PARENTNO,
  CL.CHILDNO,CL.MEDORD, CL.DOSE,CL.DOSEUNIT,CL.AMOUNT,CM.MEDUSAGE,CP.PERFORMFREQ ,CP.CHINESENAME,'长期' AS TYPE ,HI.INHOSTIMES ,CLT.EXECTIMES ,CLT.TRUEEXECDATE,CLT.TRUEEXECOPERATORID,CLT.TRUEOPERATEDATE FROM C_LONGTERMMEDORD CL 
  INNER JOIN C_LTMEDORDEXEC CLT ON CL.CHILDNO=CLT.CHILDNO AND CL.PARENTNO = CLT.PARENTNO AND CL.INHOSID=CLT.INHOSID 
  INNER JOIN C_PERFORMFREQ CP ON CP.FREQID=CL.FREQID 
  INNER JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID=CL.DIAGNOSEID 
  INNER JOIN H_INHOS_RECORD HI ON HI.INHOSID=CL.INHOSID AND HI.CURRENTINHOSMARK=CL.CURRENTINHOSMARK 
  INNER JOIN C_MEDUSAGE CM ON CM.USAGEID = CL.USAGEID 
  WHERE CL.INVALIDMARK=0 AND CL.STOPNURSEID IS NULL AND CM.TYPE='静滴' AND CM.MEDUSAGE<>'皮试' AND CM.MEDUSAGE<>'雾化吸入' 
  AND (CLT.ISCHARGE<>2 AND CLT.ISCHARGE<>0 or CLT.ISCHARGE is null) 
  AND HI.INHOSOFFICEID=@INHOSOFFICEID AND (CLT.EXECDATE >@STARTTIME AND CLT.EXECDATE <= @ENDTIME) ";
                        break;
                    case 2:
                        // Uses the same filters as the long-term query but without the STOPNURSEID
                        // check. OPERATETIME is the database's current timestamp at query time
                        // rather than a stored column, and the order's LSTEXECDATE is added to the
                        // columns.
                        SQL = @" SELECT CL.MEDORDTYPE,'临时' AS ORDER_TYPE,CLT.DETAILACCOUNTID, current timestamp OPERATETIME ,TP.PATIENTNAME,TP.SEX,HI.OFFICEBEDID,HI.INHOSID,CL.LSTEXECDATE,CL.PARENTNO,
  CL.CHILDNO,CL.MEDORD, CL.DOSE,CL.DOSEUNIT,CL.AMOUNT,CM.MEDUSAGE,CP.PERFORMFREQ  ,CP.CHINESENAME,'临时' AS TYPE ,HI.INHOSTIMES,CLT.EXECTIMES,CLT.EXECDATE ,CLT.TRUEEXECDATE,CLT.TRUEEXECOPERATORID,CLT.TRUEOPERATEDATE FROM C_TEMPMEDORD CL 
  INNER JOIN C_TEMPMEDORDEXEC CLT ON CL.CHILDNO=CLT.CHILDNO AND CL.PARENTNO = CLT.PARENTNO AND CL.INHOSID=CLT.INHOSID 
  INNER JOIN C_PERFORMFREQ CP ON CP.FREQID=CL.FREQID 
  INNER JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID=CL.DIAGNOSEID 
  INNER JOIN H_INHOS_RECORD HI ON HI.INHOSID=CL.INHOSID AND HI.CURRENTINHOSMARK=CL.CURRENTINHOSMARK 
  INNER JOIN C_MEDUSAGE CM ON CM.USAGEID = CL.USAGEID 
  WHERE CL.INVALIDMARK=0 AND CM.TYPE='静滴' AND CM.MEDUSAGE<>'皮试' AND CM.MEDUSAGE<>'雾化吸入' 
  AND (CLT.ISCHARGE<>2 AND CLT.ISCHARGE<>0 or CLT.ISCHARGE is null) 
  AND HI.INHOSOFFICEID=@INHOSOFFICEID AND (CLT.EXECDATE >@STARTTIME AND CLT.EXECDATE <= @ENDTIME) ";
                        break;
                    case 3:
                        // Uses comma joins, adds INHOSSTATE=0 to both halves, and keeps duplicates
                        // through UNION ALL. The columns are wrapped as A and sorted inside the
                        // statement. Because this text has no CL/CLT/HI aliases, the appended
                        // filter and ORDER BY below are only built for medtype 1 and 2. The column
                        // order also differs from cases 1 and 2, with SEX after TYPE.
                        SQL = @" SELECT A.* FROM 
  (
  SELECT C_LONGTERMMEDORD.MEDORDTYPE,'长期' AS ORDER_TYPE,C_LTMEDORDEXEC.DETAILACCOUNTID,C_LTMEDORDEXEC.EXECDATE,C_LTMEDORDEXEC.OPERATETIME,T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,C_LONGTERMMEDORD.PARENTNO,
  C_LONGTERMMEDORD.CHILDNO,C_LONGTERMMEDORD.MEDORD, C_LONGTERMMEDORD.DOSE,C_LONGTERMMEDORD.DOSEUNIT,C_LONGTERMMEDORD.AMOUNT,C_MEDUSAGE.MEDUSAGE, 
  C_PERFORMFREQ.PERFORMFREQ ,C_PERFORMFREQ.CHINESENAME ,'长期' AS TYPE ,T_PATIENT_INFO.SEX ,H_INHOS_RECORD.INHOSTIMES ,C_LTMEDORDEXEC.EXECTIMES ,C_LTMEDORDEXEC.TRUEEXECDATE,C_LTMEDORDEXEC.TRUEEXECOPERATORID,C_LTMEDORDEXEC.TRUEOPERATEDATE FROM C_LONGTERMMEDORD ,C_LTMEDORDEXEC ,C_MEDUSAGE ,C_PERFORMFREQ,T_PATIENT_INFO,H_INHOS_RECORD 
  WHERE C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID AND C_LONGTERMMEDORD.STOPNURSEID IS NULL AND C_MEDUSAGE.TYPE='静滴' AND C_MEDUSAGE.MEDUSAGE<>'皮试' AND C_MEDUSAGE.MEDUSAGE<>'雾化吸入' 
  AND C_PERFORMFREQ.FREQID =C_LONGTERMMEDORD.FREQID 
  AND T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID AND H_INHOS_RECORD.INHOSID = C_LONGTERMMEDORD.INHOSID AND 
  H_INHOS_RECORD.CURRENTINHOSMARK = C_LONGTERMMEDORD.CURRENTINHOSMARK AND H_INHOS_RECORD.INHOSOFFICEID=@INHOSOFFICEID 
  AND C_LONGTERMMEDORD.INHOSID=C_LTMEDORDEXEC.INHOSID AND C_LONGTERMMEDORD.PARENTNO= C_LTMEDORDEXEC.PARENTNO 
  AND C_LONGTERMMEDORD.CHILDNO= C_LTMEDORDEXEC.CHILDNO AND (C_LTMEDORDEXEC.ISCHARGE<>2 AND C_LTMEDORDEXEC.ISCHARGE<>0 or C_LTMEDORDEXEC.ISCHARGE is null) 
  AND (C_LTMEDORDEXEC.EXECDATE >@STARTTIME AND C_LTMEDORDEXEC.EXECDATE <= @ENDTIME) 
  AND C_LONGTERMMEDORD.INVALIDMARK=0 AND H_INHOS_RECORD.INHOSSTATE=0 
  UNION ALL 
  SELECT C_TEMPMEDORD.MEDORDTYPE,'临时' AS ORDER_TYPE,C_TEMPMEDORDEXEC.DETAILACCOUNTID,C_TEMPMEDORDEXEC.EXECDATE, current timestamp AS OPERATETIME,T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,C_TEMPMEDORD.PARENTNO, 
  C_TEMPMEDORD.CHILDNO,C_TEMPMEDORD.MEDORD, C_TEMPMEDORD.DOSE,C_TEMPMEDORD.DOSEUNIT,C_TEMPMEDORD.AMOUNT,C_MEDUSAGE.MEDUSAGE, 
  C_PERFORMFREQ.PERFORMFREQ ,C_PERFORMFREQ.CHINESENAME ,'临时' AS TYPE ,T_PATIENT_INFO.SEX ,H_INHOS_RECORD.INHOSTIMES ,C_TEMPMEDORDEXEC.EXECTIMES  ,C_TEMPMEDORDEXEC.TRUEEXECDATE,C_TEMPMEDORDEXEC.TRUEEXECOPERATORID,C_TEMPMEDORDEXEC.TRUEOPERATEDATE FROM C_TEMPMEDORD,C_TEMPMEDORDEXEC ,C_MEDUSAGE ,C_PERFORMFREQ,T_PATIENT_INFO,H_INHOS_RECORD 
  WHERE C_TEMPMEDORD.USAGEID = C_MEDUSAGE.USAGEID AND C_MEDUSAGE.TYPE='静滴' 
  AND C_MEDUSAGE.MEDUSAGE<>'皮试' AND C_MEDUSAGE.MEDUSAGE<>'雾化吸入' AND C_PERFORMFREQ.FREQID =C_TEMPMEDORD.FREQID 
  AND T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID AND H_INHOS_RECORD.INHOSID = C_TEMPMEDORD.INHOSID AND 
  H_INHOS_RECORD.CURRENTINHOSMARK = C_TEMPMEDORD.CURRENTINHOSMARK 
  AND C_TEMPMEDORD.INVALIDMARK=0 AND H_INHOS_RECORD.INHOSSTATE=0 
  AND H_INHOS_RECORD.INHOSOFFICEID=@INHOSOFFICEID 
  AND C_TEMPMEDORD.INHOSID=C_TEMPMEDORDEXEC.INHOSID AND C_TEMPMEDORD.PARENTNO=C_TEMPMEDORDEXEC.PARENTNO 
  AND C_TEMPMEDORD.CHILDNO=C_TEMPMEDORDEXEC.CHILDNO AND (C_TEMPMEDORDEXEC.ISCHARGE<>2 AND C_TEMPMEDORDEXEC.ISCHARGE<>0 or C_TEMPMEDORDEXEC.ISCHARGE is null) 
  AND (C_TEMPMEDORDEXEC.EXECDATE > @STARTTIME AND C_TEMPMEDORDEXEC.EXECDATE <= @ENDTIME) 
  ) A 
  ORDER BY A.OFFICEBEDID,A.PARENTNO,A.EXECDATE,A.OPERATETIME,A.CHILDNO ";
                        break;

                }

                // This filter starts with AND so it extends the WHERE clause of the medtype 1
                // query. It must come before the ORDER BY, which the concatenation order at the
                // execute call guarantees.
                string geshiwjy = "";
                // Only when geshi is 1 and the orders are long-term, keep just the orders whose
                // STOPDOCTORID is null or empty.
                if (geshi == 1 && medtype == 1)
                {
                    geshiwjy = @" AND (CL.STOPDOCTORID IS NULL or CL.STOPDOCTORID = '')";
                }
                string ordchild = "";//排序用
                if (medtype == 1)//长期
                {
                    // Long-term rows are grouped by bed and parent order, then sorted by execution
                    // date, operate time, and child order.
                    ordchild = " ORDER BY HI.OFFICEBEDID,CL.PARENTNO,CLT.EXECDATE,CLT.OPERATETIME,CL.CHILDNO ";
                }
                else if (medtype == 2)//临时
                {
                    // Temporary rows sort by bed, parent, and child only, since their OPERATETIME
                    // is the same query-time timestamp for every row.
                    ordchild = " ORDER BY HI.OFFICEBEDID,CL.PARENTNO,CL.CHILDNO ";
                }

                DataSet ds = new DataSet();
                // The parameter names below must match the placeholders used in all three SQL
                // texts.
                QueryParameterCollection qp = new QueryParameterCollection(3);
                qp.Add("@INHOSOFFICEID", officeid);
                // Both values are already DateTime, so the conversions return them unchanged.
                qp.Add("@STARTTIME", Convert.ToDateTime(starttime));
                qp.Add("@ENDTIME", Convert.ToDateTime(endtimes));
                // The accessor fills the DataSet created above, which is then returned.
                data.ExecuteDataset(SQL + geshiwjy + ordchild , qp,ds);
                return ds;              
            }
            catch (Exception er)
            {
                // Callers see a LogonException for any query failure, not only for login problems.
                throw new Sylatro.ExceptionManagement.LogonException(er.Message, er);
            }
        }

        /// <summary>
        /// 查找所有Operator
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllOperator()
        {
            try
            {
                // T_ROLE is inner-joined through the WHERE clause, so operators whose ROLEID has
                // no role row are dropped. T_USERS is left-joined, so operators without a user row
                // still appear with null user columns. The USERS.ROLE column is aliased USERROLE
                // to keep it apart from T_ROLE.ROLE. Rows are ordered by CODENO.
                string SQL = @" SELECT T_USERS.WORKKIND,T_USERS.ROLE AS USERROLE,T_ROLE.ROLE,T_ROLE.ROLEID,T_OPERATOR.USERID,T_OPERATOR.OPERATORNAME,
  T_OPERATOR.OPERATORID,T_OPERATOR.CODENO,T_OPERATOR.CANWESTMED,T_OPERATOR.WESTMEDSTORE,
  T_OPERATOR.CHINESEMEDSTORE,T_OPERATOR.PATENTMEDSTORE,T_OPERATOR.MATERIALSTORE,
  T_OPERATOR.PASSWORD,T_OPERATOR.CANCHINESEMED,T_OPERATOR.CANPATENTMED,T_OPERATOR.CANMATERIAL,
  T_OPERATOR.ACCEPTMSGTYPE,T_USERS.SPELLNO,T_USERS.OFFICEID 
  FROM T_OPERATOR LEFT JOIN T_USERS ON 
  T_OPERATOR.USERID=T_USERS.USERID ,T_ROLE
  WHERE T_OPERATOR.ROLEID=T_ROLE.ROLEID 
  ORDER BY T_OPERATOR.CODENO ";

                // This overload returns a DataSet created by the accessor rather than one passed
                // in.
                return data.ExecuteDataset(SQL);
            }
            catch (Exception deq)
            {
                throw new Sylatro.ExceptionManagement.LogonException(deq.Message, deq);
            }
        }

        /// <summary>
        ///查找所有执行频率
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllNotStop()
        {   
                try
                {  
                    string SQL = "";
                    // Despite the method name, no stop filter is applied: every row of
                    // C_PERFORMFREQ is loaded, ordered by FREQID.
                    PerfromFreqData freqData = new PerfromFreqData();
                    SQL = "SELECT * FROM C_PERFORMFREQ  ORDER BY FREQID";
                     // Fills the typed PerfromFreqData under the table name "C_PERFORMFREQ", which
                     // is returned as a plain DataSet.
                     data.ExecuteDataset(SQL,freqData,"C_PERFORMFREQ");
                    return freqData;
                }
                catch (Exception deq)
                {
                    throw new Sylatro.ExceptionManagement.LogonException(deq.Message, deq);
                }    
        }

    }
}
