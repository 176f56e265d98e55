/*
 * Builds and runs parameterized SQL over long-term and temporary medical order tables and their
 * execution records, and each method returns a DataSet produced by the shared data object. The
 * transfusion query picks one of three query texts by order kind. For one case it appends a
 * not-stopped filter, then a sort clause, and then binds the office and time window before
 * executing. The other methods list nursing-level items for a stay, pending orders per ordering
 * doctor, and a stay's orders within a start-time span. Further methods return antibacterial and
 * non-drug cost rows drawn from in-hospital and C_OUTHOS order tables, either for a time window or
 * for one stay. Every method rethrows any exception as LogonException with the original as inner
 * exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His;

namespace EntityDAO.His.Doctor
{
    public partial class LongTermMedOrdDAO : IEntityDAO
    {
        /// <summary>
        /// 按科室和输液单类型查询输液单
        /// </summary>
        /// <param name="officeid">科室ID</param>
        /// <param name="medtype">1 长期，2 临时，3 长期和临时</param>
        public DataSet FindTransfusionOffice(string officeid, DateTime starttime, DateTime endtimes, int medtype, int geshi)
        {
            // Everything from choosing the text to running it sits inside the try, so a database
            // error also reaches the caller as the LogonException thrown below.
            try
            {
                // The switch has no default branch, so this stays empty unless medtype is 1, 2 or
                // 3.
                string sql = "";
                // medtype picks the source: 1 reads long-term orders with their execution rows, 2
                // reads temporary orders with theirs, and 3 reads both through UNION ALL.
                switch (medtype)
                {
                    case 1:
                        // Keeps only orders with INVALIDMARK 0, usage type '静滴' and an execution
                        // row whose ISCHARGE is neither 0 nor 2. The window is open at the start
                        // and closed at the end: with starttime today 08:00 and endtimes tomorrow
                        // 08:00, a row executed exactly at 08:00 today is dropped and one at 08:00
                        // tomorrow is kept. T_OFFICE is left joined, so OFFICE may be null. There
                        // is no ORDER BY here; it is appended later.
                        sql = @" SELECT '长期' AS ORDER_TYPE,CLT.DETAILACCOUNTID,CLT.EXECDATE,CLT.OPERATETIME,TP.PATIENTNAME,TP.SEX,TP.AGEUNIT,TP.AGE,HI.OFFICEBEDID,HI.INHOSID,CL.PARENTNO,  CL.CHILDNO,CL.MEDORD, CL.DOSE,CL.DOSEUNIT,CL.AMOUNT,CM.MEDUSAGE,CP.PERFORMFREQ ,CP.CHINESENAME,'长期' AS TYPE ,HI.INHOSTIMES ,CLT.EXECTIMES,T.OFFICE "
                            + " FROM C_LONGTERMMEDORD CL "
                            + " INNER JOIN C_LTMEDORDEXEC CLT ON CL.CHILDNO=CLT.CHILDNO AND CL.PARENTNO = CLT.PARENTNO AND CL.INHOSID=CLT.INHOSID "
                            + " INNER JOIN C_PERFORMFREQ CP ON CP.FREQID=CL.FREQID "
                            + " INNER JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID=CL.DIAGNOSEID "
                            + " INNER JOIN H_INHOS_RECORD HI ON HI.INHOSID=CL.INHOSID AND HI.CURRENTINHOSMARK=CL.CURRENTINHOSMARK "
                            + " INNER JOIN C_MEDUSAGE CM ON CM.USAGEID = CL.USAGEID LEFT JOIN T_OFFICE T ON T.OFFICEID=HI.INHOSOFFICEID "
                            + " WHERE CL.INVALIDMARK=0 AND CM.TYPE='静滴' AND CLT.ISCHARGE<>2 and CLT.ISCHARGE<>0 "
                            + " AND HI.INHOSOFFICEID=@INHOSOFFICEID AND (CLT.EXECDATE >@STARTTIME AND CLT.EXECDATE <= @ENDTIME) ";
                        break;
                    case 2:
                        // Mirrors case 1 on C_TEMPMEDORD and C_TEMPMEDORDEXEC, also drops orders
                        // whose ISAPPLICATION is -1, and adds LSTEXECDATE. Its column order
                        // differs from case 1, so consumers should read columns by name.
                        sql = @" SELECT '临时' AS ORDER_TYPE,CLT.DETAILACCOUNTID,TP.PATIENTNAME,TP.SEX,TP.AGEUNIT,TP.AGE,HI.OFFICEBEDID,HI.INHOSID,CL.LSTEXECDATE,CL.PARENTNO,  CL.CHILDNO,CL.MEDORD, CL.DOSE,CL.DOSEUNIT,CL.AMOUNT,CM.MEDUSAGE,CP.PERFORMFREQ  ,CP.CHINESENAME,'临时' AS TYPE ,HI.INHOSTIMES,CLT.EXECTIMES,CLT.OPERATETIME,CLT.EXECDATE,T.OFFICE "
                              + " FROM C_TEMPMEDORD CL "
                              + " INNER JOIN C_TEMPMEDORDEXEC CLT ON CL.CHILDNO=CLT.CHILDNO AND CL.PARENTNO = CLT.PARENTNO AND CL.INHOSID=CLT.INHOSID "
                              + " INNER JOIN C_PERFORMFREQ CP ON CP.FREQID=CL.FREQID "
                              + " INNER JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID=CL.DIAGNOSEID "
                              + " INNER JOIN H_INHOS_RECORD HI ON HI.INHOSID=CL.INHOSID AND HI.CURRENTINHOSMARK=CL.CURRENTINHOSMARK "
                              + " INNER JOIN C_MEDUSAGE CM ON CM.USAGEID = CL.USAGEID LEFT JOIN T_OFFICE T ON T.OFFICEID=HI.INHOSOFFICEID "
                              + " WHERE CL.INVALIDMARK=0 AND CL.ISAPPLICATION<>-1 AND CM.TYPE='静滴' AND CLT.ISCHARGE<>2 and CLT.ISCHARGE<>0 "
                              + " AND HI.INHOSOFFICEID=@INHOSOFFICEID AND (CLT.EXECDATE >@STARTTIME AND CLT.EXECDATE <= @ENDTIME) ";
                        break;
                    case 3:
                        // Wraps both halves in derived table A and sorts inside the text, so no
                        // ORDER BY is appended later. Unlike cases 1 and 2 it uses comma joins,
                        // which makes T_OFFICE an inner join. It also requires INHOSSTATE=0 and
                        // returns NOTE. The temporary half exposes LSTEXECDATE as OPERATETIME, so
                        // both halves line up column for column under UNION ALL.
                        sql = @" SELECT A.* FROM 
                                            ( SELECT '长期' AS ORDER_TYPE,C_LTMEDORDEXEC.DETAILACCOUNTID,C_LTMEDORDEXEC.EXECDATE,C_LTMEDORDEXEC.OPERATETIME,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.AGEUNIT,T_PATIENT_INFO.AGE,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,C_LONGTERMMEDORD.PARENTNO,  C_LONGTERMMEDORD.CHILDNO,C_LONGTERMMEDORD.MEDORD, C_LONGTERMMEDORD.DOSE,C_LONGTERMMEDORD.DOSEUNIT,C_LONGTERMMEDORD.AMOUNT,C_MEDUSAGE.MEDUSAGE,  C_PERFORMFREQ.PERFORMFREQ ,C_PERFORMFREQ.CHINESENAME ,'长期' AS TYPE ,T_PATIENT_INFO.SEX ,H_INHOS_RECORD.INHOSTIMES ,C_LTMEDORDEXEC.EXECTIMES,T_OFFICE.OFFICE,C_LONGTERMMEDORD.NOTE
                                              FROM C_LONGTERMMEDORD ,C_LTMEDORDEXEC ,C_MEDUSAGE ,C_PERFORMFREQ,T_PATIENT_INFO,H_INHOS_RECORD,T_OFFICE
                                              WHERE C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID AND C_MEDUSAGE.TYPE='静滴' AND C_PERFORMFREQ.FREQID =C_LONGTERMMEDORD.FREQID
                                              AND T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID AND H_INHOS_RECORD.INHOSID = C_LONGTERMMEDORD.INHOSID AND 
                                              H_INHOS_RECORD.CURRENTINHOSMARK = C_LONGTERMMEDORD.CURRENTINHOSMARK AND H_INHOS_RECORD.INHOSOFFICEID=@INHOSOFFICEID
                                              AND H_INHOS_RECORD.INHOSOFFICEID=T_OFFICE.OFFICEID
                                              AND C_LONGTERMMEDORD.INHOSID=C_LTMEDORDEXEC.INHOSID AND C_LONGTERMMEDORD.PARENTNO= C_LTMEDORDEXEC.PARENTNO 
                                              AND C_LONGTERMMEDORD.CHILDNO= C_LTMEDORDEXEC.CHILDNO AND C_LTMEDORDEXEC.ISCHARGE<>2 and C_LTMEDORDEXEC.ISCHARGE<>0
                                              AND (C_LTMEDORDEXEC.EXECDATE >@STARTTIME AND C_LTMEDORDEXEC.EXECDATE <= @ENDTIME) 
                                              AND C_LONGTERMMEDORD.INVALIDMARK=0 AND H_INHOS_RECORD.INHOSSTATE=0
                                              UNION ALL
                                              SELECT '临时' AS ORDER_TYPE,C_TEMPMEDORDEXEC.DETAILACCOUNTID,C_TEMPMEDORDEXEC.EXECDATE,C_TEMPMEDORD.LSTEXECDATE AS OPERATETIME,T_PATIENT_INFO.PATIENTNAME,T_PATIENT_INFO.AGEUNIT,T_PATIENT_INFO.AGE,H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,C_TEMPMEDORD.PARENTNO,  C_TEMPMEDORD.CHILDNO,C_TEMPMEDORD.MEDORD, C_TEMPMEDORD.DOSE,C_TEMPMEDORD.DOSEUNIT,C_TEMPMEDORD.AMOUNT,C_MEDUSAGE.MEDUSAGE,  C_PERFORMFREQ.PERFORMFREQ ,C_PERFORMFREQ.CHINESENAME ,'临时' AS TYPE ,T_PATIENT_INFO.SEX ,H_INHOS_RECORD.INHOSTIMES ,C_TEMPMEDORDEXEC.EXECTIMES,T_OFFICE.OFFICE,C_TEMPMEDORD.NOTE 
                                              FROM C_TEMPMEDORD,C_TEMPMEDORDEXEC ,C_MEDUSAGE ,C_PERFORMFREQ,T_PATIENT_INFO,H_INHOS_RECORD,T_OFFICE
                                              WHERE C_TEMPMEDORD.USAGEID = C_MEDUSAGE.USAGEID AND C_MEDUSAGE.TYPE='静滴' AND C_PERFORMFREQ.FREQID =C_TEMPMEDORD.FREQID
                                              AND T_PATIENT_INFO.DIAGNOSEID =H_INHOS_RECORD.DIAGNOSEID AND H_INHOS_RECORD.INHOSID = C_TEMPMEDORD.INHOSID AND 
                                              H_INHOS_RECORD.CURRENTINHOSMARK = C_TEMPMEDORD.CURRENTINHOSMARK 
                                              AND C_TEMPMEDORD.INVALIDMARK=0 AND H_INHOS_RECORD.INHOSSTATE=0
                                              AND H_INHOS_RECORD.INHOSOFFICEID=@INHOSOFFICEID
                                              AND H_INHOS_RECORD.INHOSOFFICEID=T_OFFICE.OFFICEID
                                              AND C_TEMPMEDORD.INHOSID=C_TEMPMEDORDEXEC.INHOSID AND C_TEMPMEDORD.PARENTNO=C_TEMPMEDORDEXEC.PARENTNO AND C_TEMPMEDORD.ISAPPLICATION<>-1 
                                              AND C_TEMPMEDORD.CHILDNO=C_TEMPMEDORDEXEC.CHILDNO AND C_TEMPMEDORDEXEC.ISCHARGE<>2 and C_TEMPMEDORDEXEC.ISCHARGE<>0 
                                              AND (C_TEMPMEDORDEXEC.EXECDATE > @STARTTIME AND C_TEMPMEDORDEXEC.EXECDATE <= @ENDTIME) 
                                              ) A
                                              ORDER BY A.OFFICEBEDID,A.PARENTNO,A.EXECDATE,A.OPERATETIME ";
                        break;
                }
                // This condition has to be concatenated before orderBySql, because an AND clause
                // cannot come after ORDER BY.
                string shiYong = "";
                // Only a long-term sheet with geshi 1 is limited to orders with STOPDOCTORID null
                // or empty. For medtype 2 or 3, geshi has no effect.
                if (geshi == 1 && medtype == 1)
                {
                    shiYong  = " AND (CL.STOPDOCTORID IS NULL or CL.STOPDOCTORID = '')";
                }
                // Stays empty for medtype 3, whose text already ends with its own ORDER BY.
                string orderBySql = "";
                if (medtype == 1)
                {
                    // Lists rows bed by bed. Within a bed, rows are ordered by order group, then
                    // execution date and operate time, then child number.
                    orderBySql = " ORDER BY HI.OFFICEBEDID,CL.PARENTNO,CLT.EXECDATE,CLT.OPERATETIME,CL.CHILDNO ";
                }
                else if (medtype == 2)
                {
                    // Temporary rows sort only by bed, group and child number, without execution
                    // times.
                    orderBySql = " ORDER BY HI.OFFICEBEDID,CL.PARENTNO,CL.CHILDNO ";
                }
                DataSet ds = new DataSet();
                // The capacity of 3 matches the three placeholders that every branch uses.
                QueryParameterCollection inParams = new QueryParameterCollection(3);
                inParams.Add("@INHOSOFFICEID", officeid);
                // Convert.ToDateTime on a DateTime returns that same value. The times are bound as
                // parameters rather than written into the SQL text.
                inParams.Add("@STARTTIME", Convert.ToDateTime(starttime));
                inParams.Add("@ENDTIME", Convert.ToDateTime(endtimes));
                // The final text is the query, then the optional stop filter, then the optional
                // sort. For medtype 1 and geshi 1 that is the case-1 text, then AND
                // (CL.STOPDOCTORID ...), then ORDER BY HI.OFFICEBEDID,...
                data.ExecuteDataset(sql + shiYong + orderBySql , inParams, ds);
                // Returns the DataSet that was filled by ExecuteDataset.
                return ds;
            }
            catch (Exception e)
            {
                // Callers never see database-specific exception types directly, only
                // LogonException with the original message and the original exception inside.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据住院标识查询护理医嘱级别的数据
        /// </summary>
        /// <param name="inHosID">住院标识</param>
        public DataSet GetTendItem(string inHosID)
        {
            try
            {
                DataSet set = new DataSet();

                string sql = string.Empty;
                // Matches long-term rows of type '护理项目' whose MEDORD ends in '级护理'. The leading %
                // allows any prefix before that ending. There is no CURRENTINHOSMARK or
                // INVALIDMARK condition, so every row under this INHOSID comes back, whatever its
                // mark, with all columns.
                sql = @" SELECT * FROM C_LONGTERMMEDORD WHERE MEDORDTYPE = '护理项目' AND MEDORD LIKE '%级护理' AND INHOSID = @INHOSID ";

                QueryParameterCollection inParams = new QueryParameterCollection ();
                inParams.Add("@INHOSID",inHosID);

                // The given DataSet is filled and then returned unchanged by the next line.
                data.ExecuteDataset(sql, inParams, set);
                return set ;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询指定医生已保存未确认的暂存医嘱
        /// </summary>
        /// <param name="medordDoctorID">开嘱医生ID</param>
        /// <param name="medordType">医嘱标识为0时表示长期医嘱，为1时表示临时医嘱</param>
        public DataSet FindNotAffirmMedordByOfficeIDAndMedordType(string medordDoctorID, int medordType)
        {
            try
            {
                DataSet ds = new DataSet();

                // Only medordType 0 or 1 builds a query; any other value leaves this empty.
                string sql = string.Empty;

                if (medordType == 0)
                {
                    // DISTINCT reduces a doctor's many pending orders on one stay to a single row
                    // of stay, bed, office name and patient name. Pending here means ISAFFIRM=0,
                    // INVALIDMARK=0 and no STOPDOCTORID, on a stay whose INHOSSTATE is 0.
                    sql = @" SELECT DISTINCT H.INHOSID,H.OFFICEBEDID,TF.OFFICE,TP.PATIENTNAME "
                    + " FROM C_LONGTERMMEDORD C,H_INHOS_RECORD H,T_OFFICE  TF ,T_PATIENT_INFO  TP "
                    + " WHERE C.INHOSID = H.INHOSID AND C.CURRENTINHOSMARK = H.CURRENTINHOSMARK "
                    + " AND TF.OFFICEID = H.INHOSOFFICEID "
                    + " AND TP.DIAGNOSEID = H.DIAGNOSEID AND (STOPDOCTORID IS NULL or STOPDOCTORID = '') "
                    + " AND INVALIDMARK=0 AND ISAFFIRM=0 AND H.INHOSSTATE = 0 "
                    + " AND C.MEDORDDOCTORID = :MEDORDDOCTORID ";
                }
                else if (medordType == 1)
                {
                    // Temporary orders have no stop check here. Instead they must have EXECTIMES=0
                    // and ISAPPLICATION=0, so an order executed at least once or carrying any
                    // nonzero application flag is left out.
                    sql = @" SELECT DISTINCT H.INHOSID,H.OFFICEBEDID,TF.OFFICE,TP.PATIENTNAME "
                    + " FROM C_TEMPMEDORD C,H_INHOS_RECORD H " 
                     + " ,T_OFFICE TF ,T_PATIENT_INFO TP "
                    + " WHERE C.INHOSID = H.INHOSID AND C.CURRENTINHOSMARK = H.CURRENTINHOSMARK "
                     + " AND TF.OFFICEID = H.INHOSOFFICEID "
                     + " AND TP.DIAGNOSEID = H.DIAGNOSEID "
                    + " AND EXECTIMES=0 "
                    + " AND INVALIDMARK=0 AND ISAFFIRM = 0 AND ISAPPLICATION = 0 AND H.INHOSSTATE = 0 "
                    + " AND C.MEDORDDOCTORID = :MEDORDDOCTORID ";
                }

                QueryParameterCollection inParams = new QueryParameterCollection ();
                // Unlike the other methods, this one uses the ':' prefix. The parameter name must
                // match the ':MEDORDDOCTORID' placeholder that both texts use.
                inParams.Add(":MEDORDDOCTORID",medordDoctorID); 
                // Returns whatever ExecuteDataset yields for the supplied DataSet.
                return data.ExecuteDataset(sql, inParams, ds);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }                       
        }

        /// <summary>
        /// Lists one stay's long-term and temporary orders, keyed by INHOSID plus CURRENTINHOSMARK,
        /// whose STARTTIME lies between start and end, both ends included. Each row carries the
        /// execution time and the ordering doctor's name.
        /// </summary>
        public DataSet FindByTimeLongAndTemp(string inhosid, int mark, DateTime start, DateTime end)
        {
            try
            {
                DataSet ds = new DataSet();

                // The LEFT JOIN to the execution tables keeps orders that were never executed,
                // with OPERATETIME null. An executed order gives up to one row per execution
                // record. UNION, rather than UNION ALL, merges rows that are identical in every
                // column. The third column is an unnamed literal label, '长期医嘱' or '临时医嘱'.
                // OPERATORNAME is null when MEDORDDOCTORID has no T_OPERATOR match.
                string sql = @"select c.INHOSID,c.CURRENTINHOSMARK,c.PATIENTSDOCTORINFO,c.MEDORDTYPE,c.MEDORD,c.STARTTIME,l.OPERATETIME,'长期医嘱',o.OPERATORNAME from C_LONGTERMMEDORD c
                        left join C_LTMEDORDEXEC l on c.INHOSID=l.INHOSID and c.CURRENTINHOSMARK = l.CURRENTINHOSMARK and c.PARENTNO = l.PARENTNO and c.CHILDNO = l.CHILDNO 
                        left join T_OPERATOR o on c.MEDORDDOCTORID = o.USERID
                        where c.INHOSID = @INHOSID and c.CURRENTINHOSMARK = @MARK AND c.STARTTIME between @STARTTIME and @ENDTIME
                        union
                        select c.INHOSID,c.CURRENTINHOSMARK,c.PATIENTSDOCTORINFO,c.MEDORDTYPE,c.MEDORD,c.STARTTIME,l.OPERATETIME,'临时医嘱',OPERATORNAME from C_TEMPMEDORD c
                        left join C_TEMPMEDORDEXEC l on c.INHOSID=l.INHOSID and c.CURRENTINHOSMARK = l.CURRENTINHOSMARK and c.PARENTNO = l.PARENTNO and c.CHILDNO = l.CHILDNO 
                        left join T_OPERATOR o on c.MEDORDDOCTORID = o.USERID
                        where c.INHOSID = @INHOSID and c.CURRENTINHOSMARK = @MARK AND c.STARTTIME between @STARTTIME and @ENDTIME";
                QueryParameterCollection inParams = new QueryParameterCollection ();
                inParams.Add("@INHOSID", inhosid);
                // The int mark is compared with CURRENTINHOSMARK in both halves.
                inParams.Add("@MARK", mark);
                inParams.Add("@STARTTIME", start);
                inParams.Add("@ENDTIME", end);
                // This overload takes no DataSet, so the result comes straight from
                // ExecuteDataset.
                return data.ExecuteDataset(sql, inParams);
            }
            catch (Exception e)
            {
                // Wraps any exception in LogonException, keeping the original as inner exception.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns antibacterial cost rows for every patient whose CP_PATIENTSCLINICAL INTOPATHTIME
        /// lies between start and end, both ends included, across all four order sources.
        /// </summary>
        public DataSet FindByAntibacterialLongAndTemp(DateTime start, DateTime end)
        {
            try
            {
                DataSet ds = new DataSet();

                // There are four UNION ALL branches: in-hospital long-term, in-hospital temporary,
                // and the C_OUTHOS long-term and temporary tables, each labelled '长期医嘱' or '临时医嘱'.
                // An execution row is kept only if its ITEMID equals some T_CODEX_DETAIL
                // LEECHDOMDETAILNO. T_CODEX is left joined, so LEECHDOMCLASS may be null.
                // Duplicates are kept, so a sum of MONEY counts every matching row.
                string sql = @"select te.INHOSID,te.CURRENTINHOSMARK,te.MONEY,cd.ANTIBACTERIALLEVEL,c.LEECHDOMCLASS,'长期医嘱' 
                                from C_LONGTERMMEDORD t ,C_LTMEDORDEXEC te,T_CODEX_DETAIL cd
                                left join T_CODEX c on c.LEECHDOMNO = cd.LEECHDOMNO,CP_PATIENTSCLINICAL pc
                                where te.INHOSID = t.INHOSID and te.CURRENTINHOSMARK = t.CURRENTINHOSMARK 
                                and te.PARENTNO = t.PARENTNO and te.CHILDNO = t.CHILDNO 
                                and cd.LEECHDOMDETAILNO = te.ITEMID 
                                and te.INHOSID = pc.INHOSID and te.CURRENTINHOSMARK = pc.CURRENTINHOSMARK 
                                and pc.INTOPATHTIME between @STARTTIME and @ENDTIME

                                union all 

                                select te.INHOSID,te.CURRENTINHOSMARK,te.MONEY,cd.ANTIBACTERIALLEVEL,c.LEECHDOMCLASS,'临时医嘱' 
                                from C_TEMPMEDORD t ,C_TEMPMEDORDEXEC te,T_CODEX_DETAIL cd
                                left join T_CODEX c on c.LEECHDOMNO = cd.LEECHDOMNO ,CP_PATIENTSCLINICAL pc
                                where te.INHOSID = t.INHOSID and te.CURRENTINHOSMARK = t.CURRENTINHOSMARK
                                and te.PARENTNO = t.PARENTNO and te.CHILDNO = t.CHILDNO 
                                and cd.LEECHDOMDETAILNO = te.ITEMID 
                                and te.INHOSID = pc.INHOSID and te.CURRENTINHOSMARK = pc.CURRENTINHOSMARK 
                                and pc.INTOPATHTIME between @STARTTIME and @ENDTIME
                                
                                union all

                                SELECT TE.INHOSID,TE.CURRENTINHOSMARK,TE.MONEY,CD.ANTIBACTERIALLEVEL,C.LEECHDOMCLASS,'长期医嘱'
                                FROM C_OUTHOSLTMEDORD T ,C_OUTHOSLTMEDORDEXEC TE,T_CODEX_DETAIL CD
                                LEFT JOIN T_CODEX C ON C.LEECHDOMNO = CD.LEECHDOMNO,CP_PATIENTSCLINICAL pc
                                WHERE TE.INHOSID = T.INHOSID AND TE.CURRENTINHOSMARK = T.CURRENTINHOSMARK
                                AND TE.PARENTNO = T.PARENTNO AND TE.CHILDNO = T.CHILDNO
                                AND CD.LEECHDOMDETAILNO = TE.ITEMID
                                and te.INHOSID = pc.INHOSID and te.CURRENTINHOSMARK = pc.CURRENTINHOSMARK 
                                and pc.INTOPATHTIME between @STARTTIME and @ENDTIME

                                UNION ALL

                                SELECT TE.INHOSID,TE.CURRENTINHOSMARK,TE.MONEY,CD.ANTIBACTERIALLEVEL,C.LEECHDOMCLASS,'临时医嘱'
                                FROM C_OUTHOSTEMPMEDORD T ,C_OUTHOSTEMPMEDORDEXEC TE,T_CODEX_DETAIL CD
                                LEFT JOIN T_CODEX C ON C.LEECHDOMNO = CD.LEECHDOMNO,CP_PATIENTSCLINICAL pc
                                WHERE TE.INHOSID = T.INHOSID AND TE.CURRENTINHOSMARK = T.CURRENTINHOSMARK
                                AND TE.PARENTNO = T.PARENTNO AND TE.CHILDNO = T.CHILDNO
                                AND CD.LEECHDOMDETAILNO = TE.ITEMID
                                and te.INHOSID = pc.INHOSID and te.CURRENTINHOSMARK = pc.CURRENTINHOSMARK 
                                and pc.INTOPATHTIME between @STARTTIME and @ENDTIME";
                QueryParameterCollection inParams = new QueryParameterCollection();
                // The same two values serve every branch's window condition.
                inParams.Add("@STARTTIME", start);
                inParams.Add("@ENDTIME", end);
                return data.ExecuteDataset(sql, inParams);
            }
            catch (Exception e)
            {
                // Wraps any exception in LogonException, keeping the original as inner exception.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns the same four-source antibacterial rows for one stay. It filters on the
        /// execution row's INHOSID and CURRENTINHOSMARK instead of a time window, and does not join
        /// CP_PATIENTSCLINICAL.
        /// </summary>
        public DataSet FindByAntibacterialLongAndTemp(string inhosid, int mark)
        {
            try
            {
                DataSet ds = new DataSet();

                // Each branch repeats the two placeholders, and every occurrence takes the same
                // bound value.
                string sql = @"select te.INHOSID,te.CURRENTINHOSMARK,te.MONEY,cd.ANTIBACTERIALLEVEL,c.LEECHDOMCLASS,'长期医嘱' 
                                from C_LONGTERMMEDORD t ,C_LTMEDORDEXEC te,T_CODEX_DETAIL cd
                                left join T_CODEX c on c.LEECHDOMNO = cd.LEECHDOMNO
                                where te.INHOSID = t.INHOSID and te.CURRENTINHOSMARK = t.CURRENTINHOSMARK 
                                and te.PARENTNO = t.PARENTNO and te.CHILDNO = t.CHILDNO 
                                and cd.LEECHDOMDETAILNO = te.ITEMID 
                                and te.INHOSID = @INHOSID and te.CURRENTINHOSMARK = @CURRENTINHOSMARK 
                                union all 
                                select te.INHOSID,te.CURRENTINHOSMARK,te.MONEY,cd.ANTIBACTERIALLEVEL,c.LEECHDOMCLASS,'临时医嘱' 
                                from C_TEMPMEDORD t ,C_TEMPMEDORDEXEC te,T_CODEX_DETAIL cd 
                                left join T_CODEX c on c.LEECHDOMNO = cd.LEECHDOMNO
                                where te.INHOSID = t.INHOSID and te.CURRENTINHOSMARK = t.CURRENTINHOSMARK
                                and te.PARENTNO = t.PARENTNO and te.CHILDNO = t.CHILDNO 
                                and cd.LEECHDOMDETAILNO = te.ITEMID 
                                and te.INHOSID = @INHOSID and te.CURRENTINHOSMARK = @CURRENTINHOSMARK

                                union all

                                SELECT TE.INHOSID,TE.CURRENTINHOSMARK,TE.MONEY,CD.ANTIBACTERIALLEVEL,C.LEECHDOMCLASS,'长期医嘱'
                                FROM C_OUTHOSLTMEDORD T ,C_OUTHOSLTMEDORDEXEC TE,T_CODEX_DETAIL CD
                                LEFT JOIN T_CODEX C ON C.LEECHDOMNO = CD.LEECHDOMNO
                                WHERE TE.INHOSID = T.INHOSID AND TE.CURRENTINHOSMARK = T.CURRENTINHOSMARK
                                AND TE.PARENTNO = T.PARENTNO AND TE.CHILDNO = T.CHILDNO
                                AND CD.LEECHDOMDETAILNO = TE.ITEMID
                                and te.INHOSID = @INHOSID and te.CURRENTINHOSMARK = @CURRENTINHOSMARK 
                                UNION ALL
                                SELECT TE.INHOSID,TE.CURRENTINHOSMARK,TE.MONEY,CD.ANTIBACTERIALLEVEL,C.LEECHDOMCLASS,'临时医嘱'
                                FROM C_OUTHOSTEMPMEDORD T ,C_OUTHOSTEMPMEDORDEXEC TE,T_CODEX_DETAIL CD
                                LEFT JOIN T_CODEX C ON C.LEECHDOMNO = CD.LEECHDOMNO
                                WHERE TE.INHOSID = T.INHOSID AND TE.CURRENTINHOSMARK = T.CURRENTINHOSMARK
                                AND TE.PARENTNO = T.PARENTNO AND TE.CHILDNO = T.CHILDNO
                                AND CD.LEECHDOMDETAILNO = TE.ITEMID
                                and te.INHOSID = @INHOSID and te.CURRENTINHOSMARK = @CURRENTINHOSMARK";
                QueryParameterCollection inParams = new QueryParameterCollection();
                inParams.Add("@INHOSID", inhosid);
                // The int mark is compared with CURRENTINHOSMARK in all four branches.
                inParams.Add("@CURRENTINHOSMARK", mark);
                return data.ExecuteDataset(sql, inParams);
            }
            catch (Exception e)
            {
                // Wraps any exception in LogonException, keeping the original as inner exception.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns non-drug cost rows from the same four sources, matched to D_SUMMARY_INFO by
        /// ITEMID and returning SUMMARY. The window applies to the order's STARTTIME, both ends
        /// included, and not to a clinical-path time.
        /// </summary>
        public DataSet FindByNotDrugLongAndTemp(DateTime start, DateTime end)
        {
            try
            {
                DataSet ds = new DataSet();

                // Because D_SUMMARY_INFO is inner joined, execution rows with no summary entry are
                // dropped. An ITEMID with several summary rows repeats the execution row once per
                // match.
                string sql = @"select te.INHOSID,te.CURRENTINHOSMARK,te.MONEY,si.SUMMARY,'长期医嘱' from C_LONGTERMMEDORD t ,C_LTMEDORDEXEC te
                                ,D_SUMMARY_INFO si 
                                where te.INHOSID = t.INHOSID and te.CURRENTINHOSMARK = t.CURRENTINHOSMARK
                                and te.PARENTNO = t.PARENTNO and te.CHILDNO = t.CHILDNO 
                                and si.ITEMID = te.ITEMID 
                                and t.STARTTIME between @STARTTIME and @ENDTIME
                                union all 
                                select te.INHOSID,te.CURRENTINHOSMARK,te.MONEY,si.SUMMARY,'临时医嘱' from C_TEMPMEDORD t ,C_TEMPMEDORDEXEC te
                                ,D_SUMMARY_INFO si 
                                where te.INHOSID = t.INHOSID and te.CURRENTINHOSMARK = t.CURRENTINHOSMARK
                                and te.PARENTNO = t.PARENTNO and te.CHILDNO = t.CHILDNO 
                                and si.ITEMID = te.ITEMID 
                                and t.STARTTIME between @STARTTIME and @ENDTIME
                                
                                union all

                                SELECT TE.INHOSID,TE.CURRENTINHOSMARK,TE.MONEY,SI.SUMMARY,'长期医嘱' FROM C_OUTHOSLTMEDORD T ,C_OUTHOSLTMEDORDEXEC TE
                                ,D_SUMMARY_INFO SI
                                WHERE TE.INHOSID = T.INHOSID AND TE.CURRENTINHOSMARK = T.CURRENTINHOSMARK
                                AND TE.PARENTNO = T.PARENTNO AND TE.CHILDNO = T.CHILDNO
                                AND SI.ITEMID = TE.ITEMID
                                AND T.STARTTIME BETWEEN @STARTTIME AND @ENDTIME
                                UNION ALL
                                SELECT TE.INHOSID,TE.CURRENTINHOSMARK,TE.MONEY,SI.SUMMARY,'临时医嘱' FROM C_OUTHOSTEMPMEDORD T ,C_OUTHOSTEMPMEDORDEXEC TE
                                ,D_SUMMARY_INFO SI
                                WHERE TE.INHOSID = T.INHOSID AND TE.CURRENTINHOSMARK = T.CURRENTINHOSMARK
                                AND TE.PARENTNO = T.PARENTNO AND TE.CHILDNO = T.CHILDNO
                                AND SI.ITEMID = TE.ITEMID
                                AND T.STARTTIME BETWEEN @STARTTIME AND @ENDTIME";
                QueryParameterCollection inParams = new QueryParameterCollection();
                // The same two values serve every branch's STARTTIME condition.
                inParams.Add("@STARTTIME", start);
                inParams.Add("@ENDTIME", end);
                return data.ExecuteDataset(sql, inParams);
            }
            catch (Exception e)
            {
                // Wraps any exception in LogonException, keeping the original as inner exception.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns the same four-source non-drug rows for one stay instead of a time window.
        /// </summary>
        public DataSet FindByNotDrugLongAndTemp(string inhosid, int mark)
        {
            try
            {
                DataSet ds = new DataSet();

                // The filter sits on te columns. Since te joins t on INHOSID and CURRENTINHOSMARK,
                // this selects the same orders as filtering on t.
                string sql = @"select te.INHOSID,te.CURRENTINHOSMARK,te.MONEY,si.SUMMARY,'长期医嘱' from C_LONGTERMMEDORD t ,C_LTMEDORDEXEC te
                                ,D_SUMMARY_INFO si 
                                where te.INHOSID = t.INHOSID and te.CURRENTINHOSMARK = t.CURRENTINHOSMARK
                                and te.PARENTNO = t.PARENTNO and te.CHILDNO = t.CHILDNO 
                                and si.ITEMID = te.ITEMID 
                                and te.INHOSID = @INHOSID and te.CURRENTINHOSMARK = @CURRENTINHOSMARK 
                                union all 
                                select te.INHOSID,te.CURRENTINHOSMARK,te.MONEY,si.SUMMARY,'临时医嘱' from C_TEMPMEDORD t ,C_TEMPMEDORDEXEC te
                                ,D_SUMMARY_INFO si 
                                where te.INHOSID = t.INHOSID and te.CURRENTINHOSMARK = t.CURRENTINHOSMARK
                                and te.PARENTNO = t.PARENTNO and te.CHILDNO = t.CHILDNO 
                                and si.ITEMID = te.ITEMID 
                                and te.INHOSID = @INHOSID and te.CURRENTINHOSMARK = @CURRENTINHOSMARK
                                
                                union all

                                SELECT TE.INHOSID,TE.CURRENTINHOSMARK,TE.MONEY,SI.SUMMARY,'长期医嘱' FROM C_OUTHOSLTMEDORD T ,C_OUTHOSLTMEDORDEXEC TE
                                ,D_SUMMARY_INFO SI
                                WHERE TE.INHOSID = T.INHOSID AND TE.CURRENTINHOSMARK = T.CURRENTINHOSMARK
                                AND TE.PARENTNO = T.PARENTNO AND TE.CHILDNO = T.CHILDNO
                                AND SI.ITEMID = TE.ITEMID
                                AND TE.INHOSID = @INHOSID AND TE.CURRENTINHOSMARK = @CURRENTINHOSMARK
                                UNION ALL
                                SELECT TE.INHOSID,TE.CURRENTINHOSMARK,TE.MONEY,SI.SUMMARY,'临时医嘱' FROM C_OUTHOSTEMPMEDORD T ,C_OUTHOSTEMPMEDORDEXEC TE
                                ,D_SUMMARY_INFO SI
                                WHERE TE.INHOSID = T.INHOSID AND TE.CURRENTINHOSMARK = T.CURRENTINHOSMARK
                                AND TE.PARENTNO = T.PARENTNO AND TE.CHILDNO = T.CHILDNO
                                AND SI.ITEMID = TE.ITEMID
                                AND TE.INHOSID = @INHOSID AND TE.CURRENTINHOSMARK = @CURRENTINHOSMARK";
                QueryParameterCollection inParams = new QueryParameterCollection();
                inParams.Add("@INHOSID", inhosid);
                // The int mark is compared with CURRENTINHOSMARK in all four branches.
                inParams.Add("@CURRENTINHOSMARK", mark);
                return data.ExecuteDataset(sql, inParams);
            }
            catch (Exception e)
            {
                // Wraps any exception in LogonException, keeping the original as inner exception.
                throw new LogonException(e.Message, e);
            }
        }
    }
}
