/*
 * Builds and runs one SQL query that lists a ward's drip orders for a time window, and returns the
 * rows as a DataSet. The state argument picks one of four query shapes: long-term orders,
 * temporary orders, both combined row by row, or a per-order summary. The same three parameters
 * (office id, start time, end time) are bound by name for every shape. The long-term and combined
 * shapes fill a plain DataSet. The temporary and summary shapes fill a VeinDroppingBillData table.
 * Any exception is rethrown wrapped, with the original as its inner exception.
 */
using System;
using Sylatro.Framework;
using EntityData.His.Doctor;
using Sylatro.Data;
using System.Data;
using System.Data.SqlClient;
using EntityData.His.Pharmacy;

namespace EntityDAO.His.Doctor
{
    public partial class LongTermMedOrdDAO:Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// 根据科室查找所有输液单（及医嘱执行表数据）
        /// </summary>
        public System.Data.DataSet FindAllVeinDroppingBillFromMedOrdByOffice(string inHosOfficeId, string state, string startTime, string endTime)
        {
            // Everything runs inside this try, including the date conversions further down. A
            // startTime or endTime that cannot be parsed fails here as a FormatException and
            // reaches the catch below.
            try
            {
                // The SQL text is chosen by exact string comparison against four state values. The
                // value also decides, further down, which kind of DataSet receives the rows.
                string sql = "";
                if (state == "长期")
                {  
                    // Long-term orders are joined to their execution rows on INHOSID, PARENTNO and
                    // CHILDNO, so each execution in the window gives a row. Rows are kept only
                    // when ISCHARGE is neither 0 nor 2, the usage TYPE is '静滴', the order has no
                    // STOPDOCTORID (NULL or empty) and INVALIDMARK is 0. The window is open at the
                    // start and closed at the end: an execution exactly at startTime is left out,
                    // one exactly at endTime is kept. Grouping on every selected column folds
                    // identical joined rows into one. The literal TYPE column labels each row as
                    // long-term.
                    sql = " SELECT "
                        + " C_LONGTERMMEDORD.OCCURDATE,C_LONGTERMMEDORD.AMOUNT,C_LTMEDORDEXEC.EXECDATE,C_LTMEDORDEXEC.OPERATETIME,T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,C_LONGTERMMEDORD.PARENTNO,"
                        + " C_LONGTERMMEDORD.CHILDNO,C_LONGTERMMEDORD.MEDORD, C_LONGTERMMEDORD.DOSE,C_LONGTERMMEDORD.DOSEUNIT,H_INHOS_RECORD.AGE,H_INHOS_RECORD.AGEUNIT,C_MEDUSAGE.MEDUSAGE,"
                        + " C_PERFORMFREQ.PERFORMFREQ,'长期' AS TYPE,T_PATIENT_INFO.SEX,t_office.office as INHOSOFFICE ,C_LONGTERMMEDORD.NOTE "
                        + " FROM C_LONGTERMMEDORD ,C_LTMEDORDEXEC ,C_MEDUSAGE ,C_PERFORMFREQ,T_PATIENT_INFO,H_INHOS_RECORD,T_OFFICE "
                        + " WHERE " + " C_LTMEDORDEXEC.ISCHARGE<>2 AND "
                        + " C_LTMEDORDEXEC.ISCHARGE<>0 AND"
                        + " C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID AND C_MEDUSAGE.TYPE='静滴' AND C_PERFORMFREQ.FREQID =C_LONGTERMMEDORD.FREQID "
                        + " AND T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID"
                        + " AND H_INHOS_RECORD.INHOSID = C_LONGTERMMEDORD.INHOSID AND "
                        + " H_INHOS_RECORD.CURRENTINHOSMARK = C_LONGTERMMEDORD.CURRENTINHOSMARK "
                        + " AND H_INHOS_RECORD.INHOSOFFICEID=:INHOSOFFICEID "
                        + " AND (C_LONGTERMMEDORD.STOPDOCTORID IS NULL or C_LONGTERMMEDORD.STOPDOCTORID = '') " 
                        + " AND C_LONGTERMMEDORD.INVALIDMARK=0  "
                        + " AND C_LONGTERMMEDORD.INHOSID=C_LTMEDORDEXEC.INHOSID AND C_LONGTERMMEDORD.PARENTNO= C_LTMEDORDEXEC.PARENTNO "
                        + " AND C_LONGTERMMEDORD.CHILDNO= C_LTMEDORDEXEC.CHILDNO "
                        + " and H_INHOS_RECORD.INHOSOFFICEID=t_office.OFFICEID  "
                        + " AND (C_LTMEDORDEXEC.EXECDATE >@STARTTIME AND C_LTMEDORDEXEC.EXECDATE <= @ENDTIME) "
                        + " GROUP BY C_LONGTERMMEDORD.OCCURDATE,C_LONGTERMMEDORD.AMOUNT,C_LTMEDORDEXEC.EXECDATE,C_LTMEDORDEXEC.OPERATETIME,T_PATIENT_INFO.PATIENTNAME "
                        + " ,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,C_LONGTERMMEDORD.PARENTNO, C_LONGTERMMEDORD.CHILDNO,C_LONGTERMMEDORD.MEDORD, C_LONGTERMMEDORD.DOSE "
                        + " ,C_LONGTERMMEDORD.DOSEUNIT,H_INHOS_RECORD.AGE,H_INHOS_RECORD.AGEUNIT,C_MEDUSAGE.MEDUSAGE, C_PERFORMFREQ.PERFORMFREQ,TYPE,T_PATIENT_INFO.SEX "
                        + " ,t_office.office ,C_LONGTERMMEDORD.NOTE "
                        + " ORDER BY "
                        + " H_INHOS_RECORD.OFFICEBEDID,C_LONGTERMMEDORD.PARENTNO,C_LTMEDORDEXEC.EXECDATE,C_LTMEDORDEXEC.OPERATETIME ";
                }
                else if (state == "临时")
                {   
                    // Temporary orders are filtered on their execution rows' EXECDATE but report
                    // the order's own LSTEXECDATE. DISTINCT together with GROUP BY therefore folds
                    // all executions of one order line into a single row. Unlike the long-term
                    // shape, there is no STOPDOCTORID check. Lines with ISAPPLICATION equal to -1
                    // are dropped. Rows are sorted by bed, parent number, then LSTEXECDATE.
                    sql = " SELECT DISTINCT C_TEMPMEDORD.OCCURDATE,C_TEMPMEDORD.AMOUNT,T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,"
                        + " H_INHOS_RECORD.INHOSID,C_TEMPMEDORD.PARENTNO,C_TEMPMEDORD.LSTEXECDATE,"
                        + " C_TEMPMEDORD.CHILDNO,C_TEMPMEDORD.MEDORD, C_TEMPMEDORD.DOSE,C_TEMPMEDORD.DOSEUNIT,H_INHOS_RECORD.AGE,H_INHOS_RECORD.AGEUNIT," 
                        + " C_MEDUSAGE.MEDUSAGE," 
                        + " C_PERFORMFREQ.PERFORMFREQ " 
                        + " ,'临时' AS TYPE,T_PATIENT_INFO.SEX,T_OFFICE.OFFICE as INHOSOFFICE,C_TEMPMEDORD.NOTE "
                        + " FROM C_TEMPMEDORD ,C_TEMPMEDORDEXEC,C_MEDUSAGE ,C_PERFORMFREQ,T_PATIENT_INFO,H_INHOS_RECORD,T_OFFICE" 
                        + " WHERE " 
                        + "  C_TEMPMEDORDEXEC.ISCHARGE<>2 "
                        + " AND C_TEMPMEDORDEXEC.ISCHARGE<>0 "
                        + " AND C_TEMPMEDORD.USAGEID = C_MEDUSAGE.USAGEID AND C_MEDUSAGE.TYPE='静滴' AND C_PERFORMFREQ.FREQID =C_TEMPMEDORD.FREQID "
                        + " AND T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID"
                        + " AND H_INHOS_RECORD.INHOSID = C_TEMPMEDORD.INHOSID AND "
                        + " H_INHOS_RECORD.CURRENTINHOSMARK = C_TEMPMEDORD.CURRENTINHOSMARK "
                        + " AND C_TEMPMEDORD.INVALIDMARK=0  "
                        + " and H_INHOS_RECORD.INHOSOFFICEID=t_office.OFFICEID  "
                        + " AND H_INHOS_RECORD.INHOSOFFICEID=:INHOSOFFICEID "
                        + " AND C_TEMPMEDORD.INHOSID=C_TEMPMEDORDEXEC.INHOSID AND C_TEMPMEDORD.PARENTNO=C_TEMPMEDORDEXEC.PARENTNO "
                        + " AND C_TEMPMEDORD.CHILDNO=C_TEMPMEDORDEXEC.CHILDNO " 
                        + " AND C_TEMPMEDORD.ISAPPLICATION<>-1 "
                        + " AND (C_TEMPMEDORDEXEC.EXECDATE > :STARTTIME AND C_TEMPMEDORDEXEC.EXECDATE <= :ENDTIME) " 
                        + " GROUP BY H_INHOS_RECORD.OFFICEBEDID,C_TEMPMEDORD.PARENTNO,C_TEMPMEDORD.CHILDNO,C_TEMPMEDORD.OCCURDATE,C_TEMPMEDORD.AMOUNT,T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.INHOSID,C_TEMPMEDORD.LSTEXECDATE,"
                        + " C_TEMPMEDORD.MEDORD, C_TEMPMEDORD.DOSE,C_TEMPMEDORD.DOSEUNIT,H_INHOS_RECORD.AGE,H_INHOS_RECORD.AGEUNIT,C_MEDUSAGE.MEDUSAGE," 
                        + " C_PERFORMFREQ.PERFORMFREQ "
                        + "  , TYPE,T_PATIENT_INFO.SEX,T_OFFICE.OFFICE,C_TEMPMEDORD.NOTE "
                        + " ORDER BY H_INHOS_RECORD.OFFICEBEDID,C_TEMPMEDORD.PARENTNO,C_TEMPMEDORD.LSTEXECDATE";
                }
                else if (state == "全部格式1")
                {
                    // The two shapes are stacked with UNION ALL, and both halves also require
                    // INHOSSTATE=0. The temporary half returns LSTEXECDATE under both EXECDATE and
                    // OPERATETIME, so its columns line up by position with the long-term half. The
                    // outer DISTINCT and GROUP BY drop exact duplicates across the halves. Sorting
                    // by bed, parent number and then TYPE keeps long-term and temporary rows with
                    // the same parent number in separate runs, each in execution order.
                    sql = " SELECT DISTINCT A.* FROM ( "
                       + " SELECT C_LONGTERMMEDORD.OCCURDATE,C_LONGTERMMEDORD.AMOUNT,C_LTMEDORDEXEC.EXECDATE,C_LTMEDORDEXEC.OPERATETIME,T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,C_LONGTERMMEDORD.PARENTNO,"
                       + " C_LONGTERMMEDORD.CHILDNO,C_LONGTERMMEDORD.MEDORD, C_LONGTERMMEDORD.DOSE,C_LONGTERMMEDORD.DOSEUNIT,H_INHOS_RECORD.AGE,H_INHOS_RECORD.AGEUNIT,C_MEDUSAGE.MEDUSAGE,T_OFFICE.OFFICE as INHOSOFFICE,"
                       + " C_PERFORMFREQ.PERFORMFREQ ,'长期' AS TYPE ,T_PATIENT_INFO.SEX,C_LONGTERMMEDORD.NOTE"
                       + " FROM C_LONGTERMMEDORD ,C_LTMEDORDEXEC,T_OFFICE,C_MEDUSAGE ,C_PERFORMFREQ,T_PATIENT_INFO,H_INHOS_RECORD "
                       + " WHERE " + " C_LTMEDORDEXEC.ISCHARGE<>2 AND "
                       + " C_LTMEDORDEXEC.ISCHARGE<>0 AND"
                       + " C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID AND C_MEDUSAGE.TYPE='静滴' AND C_PERFORMFREQ.FREQID =C_LONGTERMMEDORD.FREQID "
                       + " AND T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID"
                       + " AND H_INHOS_RECORD.INHOSID = C_LONGTERMMEDORD.INHOSID AND "
                       + " H_INHOS_RECORD.CURRENTINHOSMARK = C_LONGTERMMEDORD.CURRENTINHOSMARK "
                       + " AND H_INHOS_RECORD.INHOSOFFICEID=:INHOSOFFICEID "
                       + " AND C_LONGTERMMEDORD.INHOSID=C_LTMEDORDEXEC.INHOSID AND C_LONGTERMMEDORD.PARENTNO= C_LTMEDORDEXEC.PARENTNO "
                       + " AND C_LONGTERMMEDORD.CHILDNO= C_LTMEDORDEXEC.CHILDNO " 
                       + " and H_INHOS_RECORD.INHOSOFFICEID=t_office.OFFICEID  "
                       + " AND (C_LTMEDORDEXEC.EXECDATE >@STARTTIME AND C_LTMEDORDEXEC.EXECDATE <= @ENDTIME) "
                       + " AND (C_LONGTERMMEDORD.STOPDOCTORID IS NULL or C_LONGTERMMEDORD.STOPDOCTORID = '') "
                       + " AND C_LONGTERMMEDORD.INVALIDMARK=0 "
                       + " AND H_INHOS_RECORD.INHOSSTATE=0 "

                       + " UNION ALL SELECT C_TEMPMEDORD.OCCURDATE,C_TEMPMEDORD.AMOUNT,C_TEMPMEDORD.LSTEXECDATE as EXECDATE, C_TEMPMEDORD.LSTEXECDATE AS OPERATETIME,T_PATIENT_INFO.PATIENTNAME,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,C_TEMPMEDORD.PARENTNO,"
                       + " C_TEMPMEDORD.CHILDNO,C_TEMPMEDORD.MEDORD, C_TEMPMEDORD.DOSE,C_TEMPMEDORD.DOSEUNIT,H_INHOS_RECORD.AGE,H_INHOS_RECORD.AGEUNIT,C_MEDUSAGE.MEDUSAGE,T_OFFICE.OFFICE as INHOSOFFICE,"
                       + " C_PERFORMFREQ.PERFORMFREQ ,'临时' AS TYPE ,T_PATIENT_INFO.SEX,C_TEMPMEDORD.NOTE "
                       + " FROM C_TEMPMEDORD,C_TEMPMEDORDEXEC,T_OFFICE,C_MEDUSAGE ,C_PERFORMFREQ,T_PATIENT_INFO,H_INHOS_RECORD "
                       + " WHERE C_TEMPMEDORDEXEC.ISCHARGE<>2 "
                       + " AND C_TEMPMEDORDEXEC.ISCHARGE<>0 "
                       + " AND C_TEMPMEDORD.USAGEID = C_MEDUSAGE.USAGEID AND C_MEDUSAGE.TYPE='静滴' AND C_PERFORMFREQ.FREQID =C_TEMPMEDORD.FREQID "
                       + " AND T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID"
                       + " AND H_INHOS_RECORD.INHOSID = C_TEMPMEDORD.INHOSID AND "
                       + " H_INHOS_RECORD.CURRENTINHOSMARK = C_TEMPMEDORD.CURRENTINHOSMARK "
                       + " AND C_TEMPMEDORD.INVALIDMARK=0 "
                       + " AND H_INHOS_RECORD.INHOSSTATE=0 "
                       + " AND H_INHOS_RECORD.INHOSOFFICEID=:INHOSOFFICEID"
                       + " and H_INHOS_RECORD.INHOSOFFICEID=t_office.OFFICEID "
                       + " AND C_TEMPMEDORD.INHOSID=C_TEMPMEDORDEXEC.INHOSID AND C_TEMPMEDORD.PARENTNO=C_TEMPMEDORDEXEC.PARENTNO "
                       + " AND C_TEMPMEDORD.CHILDNO=C_TEMPMEDORDEXEC.CHILDNO"
                       + " AND C_TEMPMEDORD.ISAPPLICATION<>-1 "
                       + " AND (C_TEMPMEDORDEXEC.EXECDATE > :STARTTIME AND C_TEMPMEDORDEXEC.EXECDATE <= :ENDTIME)) A "
                       + " GROUP BY A.OFFICEBEDID,A.PARENTNO,A.CHILDNO, A.OCCURDATE,A.AMOUNT,A.EXECDATE,A.OPERATETIME,A.PATIENTNAME,A.INHOSID," 
                       + " A.MEDORD, A.DOSE,A.DOSEUNIT,A.AGE,A.AGEUNIT,A.MEDUSAGE,A.INHOSOFFICE,"
                       + " A.PERFORMFREQ " 
                       + "  , A.TYPE ,A.SEX,A.NOTE "
                       + " ORDER BY A.OFFICEBEDID,A.PARENTNO,A.TYPE,A.EXECDATE,A.OPERATETIME ";
                }
                //汇总格式
                else if (state == "全部格式3")
                {
                    // The summary shape does not read execution tables. It filters orders by
                    // OCCURDATE in the same open-start, closed-end window and adds up TOTALAMOUNT
                    // for each order line. The drug name and specification come from
                    // T_CODEX_DETAIL, matched on ITEMNO = LEECHDOMDETAILNO, and MEDORD carries the
                    // trade name in place of the order text. Only the long-term half checks
                    // INHOSSTATE, INVALIDMARK and STOPDOCTORID. The temporary half filters on
                    // ISAPPLICATION alone. Rows are sorted by bed, type, stay, then parent and
                    // child number.
                    sql = " SELECT * FROM (SELECT '长期' AS TYPE,B.INHOSID,B.CURRENTINHOSMARK,B.PARENTNO,B.CHILDNO, "
                        + " B.DOSE,B.DOSEUNIT,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.TRADENAME AS MEDORD,B.DIAGNOSEID, "
                        + " E.MEDUSAGE,F.PERFORMFREQ,B.ITEMNO, B.MEDORDTYPE,SUM(B.TOTALAMOUNT) AS TOTALAMOUNT, B.EXECOFFICEID, D.PATIENTNAME,D.SEX,H.OFFICEBEDID,H.AGE,H.AGEUNIT "
                        + " FROM C_LONGTERMMEDORD B,T_PATIENT_INFO D,C_MEDUSAGE E,C_PERFORMFREQ F ,H_INHOS_RECORD H ,T_CODEX_DETAIL "
                        + " WHERE "
                        + " B.INHOSID=H.INHOSID AND B.CURRENTINHOSMARK=H.CURRENTINHOSMARK AND B.DIAGNOSEID=D.DIAGNOSEID AND E.USAGEID=B.USAGEID AND F.FREQID=B.FREQID "
                        + " AND H.INHOSOFFICEID=:INHOSOFFICEID AND E.TYPE='静滴' AND (B.OCCURDATE > :STARTTIME AND B.OCCURDATE <= :ENDTIME) "
                        + " AND H.INHOSSTATE=0 "
                        + " AND B.ITEMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "
                        + " AND B.INVALIDMARK = 0 AND (B.STOPDOCTORID IS NULL or B.STOPDOCTORID = '') "
                        + " GROUP BY H.OFFICEBEDID,B.INHOSID,B.PARENTNO,B.CHILDNO,B.CURRENTINHOSMARK, "
                        + " B.DOSE,B.DOSEUNIT,T_CODEX_DETAIL.TRADENAME,B.DIAGNOSEID, "
                        + " E.MEDUSAGE,F.PERFORMFREQ,B.ITEMNO,TYPE, B.MEDORDTYPE,B.EXECOFFICEID, D.PATIENTNAME,D.SEX,T_CODEX_DETAIL.SPECS,H.AGE,H.AGEUNIT"
                        + " UNION ALL "
                        + " SELECT '临时' AS TYPE,B.INHOSID,B.CURRENTINHOSMARK,B.PARENTNO,B.CHILDNO, "
                        + " B.DOSE,B.DOSEUNIT,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.TRADENAME AS MEDORD,B.DIAGNOSEID, "
                        + " E.MEDUSAGE,F.PERFORMFREQ,B.ITEMNO, B.MEDORDTYPE,SUM(B.TOTALAMOUNT) AS TOTALAMOUNT, B.EXECOFFICEID, D.PATIENTNAME,D.SEX,H.OFFICEBEDID,H.AGE,H.AGEUNIT "
                        + " FROM C_TEMPMEDORD B,C_MEDUSAGE E,C_PERFORMFREQ F,T_CODEX_DETAIL,T_PATIENT_INFO D "
                        + " ,H_INHOS_RECORD H"
                        + " WHERE "
                        + " E.USAGEID=B.USAGEID AND F.FREQID=B.FREQID "
                        + " AND H.INHOSOFFICEID=:INHOSOFFICEID AND E.TYPE='静滴' AND (B.OCCURDATE > :STARTTIME AND B.OCCURDATE <= :ENDTIME)"
                        + " AND B.DIAGNOSEID=D.DIAGNOSEID "
                        + " AND B.ITEMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "
                        + " AND B.ISAPPLICATION<>-1 "
                        + " AND B.INHOSID = H.INHOSID AND B.CURRENTINHOSMARK = H.CURRENTINHOSMARK "
                        + " GROUP BY H.OFFICEBEDID,B.INHOSID,B.PARENTNO,B.CHILDNO,TYPE,B.CURRENTINHOSMARK, "
                        + " B.DOSE,B.DOSEUNIT,T_CODEX_DETAIL.TRADENAME,B.DIAGNOSEID, "
                        + " E.MEDUSAGE,F.PERFORMFREQ,B.ITEMNO, B.MEDORDTYPE,B.EXECOFFICEID, D.PATIENTNAME,D.SEX, "
                        + " T_CODEX_DETAIL.SPECS,H.AGE,H.AGEUNIT) T "
                        + " ORDER BY "
                        + " T.OFFICEBEDID,T.TYPE,T.INHOSID,T.PARENTNO,T.CHILDNO";
                }
                // Both locals are left unassigned here. Each branch below assigns only what it
                // uses.
                VeinDroppingBillData veinDroppingBillData;
                QueryParameterCollection pCollection;
                // Only "长期" and "全部格式1" go to the plain DataSet branch. Every other state,
                // including "临时" and "全部格式3", fills the typed VeinDroppingBillData instead.
                if (state != "长期" && state != "全部格式1")
                {
                    veinDroppingBillData = new VeinDroppingBillData();
                    // There are three slots for the three names. A name that appears more than
                    // once in the SQL, such as the office id in both halves of a union, is bound
                    // once and used everywhere it appears.
                    pCollection = new QueryParameterCollection(3);
                    pCollection.Add(":INHOSOFFICEID", inHosOfficeId);
                    // Convert.ToDateTime parses with the current culture. A null string becomes
                    // DateTime.MinValue, which leaves the lower bound effectively open.
                    pCollection.Add(":STARTTIME", Convert.ToDateTime(startTime));
                    pCollection.Add(":ENDTIME", Convert.ToDateTime(endTime));
                    // Rows are loaded into the typed set under the table name "VEINDROPPINGBILL".
                    // It is returned through the DataSet return type, so callers that need the
                    // typed members must cast it.
                    data.ExecuteDataset(sql, pCollection, veinDroppingBillData, "VEINDROPPINGBILL");
                    return veinDroppingBillData;
                }
                else
                {
                    // A fresh untyped DataSet is created for the long-term and combined shapes.
                    // The table it receives takes whatever name the data helper gives by default.
                    DataSet billDataSet = new System.Data.DataSet();
                    pCollection = new QueryParameterCollection(3);
                    // The parameter binding is the same as in the typed branch, so the three names
                    // must match the placeholders used in the SQL of either shape.
                    pCollection.Add(":INHOSOFFICEID", inHosOfficeId);
                    pCollection.Add(":STARTTIME", Convert.ToDateTime(startTime));
                    pCollection.Add(":ENDTIME", Convert.ToDateTime(endTime));
                    // No table name is passed here, unlike the typed branch above.
                    data.ExecuteDataset(sql, pCollection, billDataSet);
                    return billDataSet;
                }
                
            }
            catch (Exception ex)
            {
                // The original exception's message is reused, and the original is kept as the
                // inner exception. This preserves the underlying database or parse error for
                // anyone catching the wrapper.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            
        }
    }
}
