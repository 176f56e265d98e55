/*
 * Builds the SQL behind inpatient doctor's-order sheets: long-term orders read from
 * C_OUTHOSLTMEDORD (with one summary over C_LONGTERMMEDORD) and temporary orders read from
 * C_TEMPMEDORD. Three methods return a five-slot int array: the order count for the stay, then the
 * lowest and the highest PARENTNO/CHILDNO pair among orders started today. The range overloads
 * take start and end PARENTNO/CHILDNO bounds of the same shape and fetch only that slice of a
 * sheet. The other DataSet methods fetch whole sheets, splicing optional filters into ~@~ and &
 * markers based on SystemConfigDAO settings and an isDoctor flag. Every method runs its queries
 * through the class's shared data object and rethrows any failure as LogonException.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His;
using EntityData.His.Doctor;
using EntityDAO.His.Common;


namespace EntityDAO.His.Doctor
{
    public partial class ReportDoctorDAO
    {
        /// <summary>
        /// 用于医嘱单数据
        /// </summary>
        /// <param name="inHosid">住院ID</param>
        /// <returns>返回医嘱条数，当日第一笔医嘱的组号和子号，当日最后一笔医嘱的组号和子号</returns>
        public int[] FindLongInDoctor(string inHosid)
        {
            try
            {
                // Slot layout is [0] order count, [1] first PARENTNO, [2] its CHILDNO, [3] last
                // PARENTNO and [4] its CHILDNO. A slot holds 0 until the matching query result is
                // stored.
                int[] list = new int[5];
                int count = 0;            
                int firstParentNo = 0;
                int lastChildNo = 0;
                int firstChildNo = 0;
                int lastParentNo = 0;
                string sqlCount = "";
                string sqlFirstParentNo = "";
                string sqlFirstChildNo = "";
                string sqlLastChildNo = "";
                string sqlLastParentNo = "";
             

                // The count has no STARTTIME filter, unlike the four queries below, so slot 0
                // counts every long-term order of the stay and not only today's.
                sqlCount = "SELECT COUNT(*) FROM C_LONGTERMMEDORD WHERE INHOSID=:INHOSID";
                // Rows are ranked by PARENTNO and FETCH FIRST 1 ROWS ONLY keeps the top one, so if
                // today's orders have parents 3 and 5 this returns 3.
                sqlFirstParentNo = "SELECT PARENTNO FROM C_LONGTERMMEDORD WHERE INHOSID=:INHOSID AND  STARTTIME BETWEEN :STARTTIME AND :ENDTIME ORDER BY PARENTNO FETCH FIRST 1 ROWS ONLY";
                // The subquery orders by PARENTNO then CHILDNO and one row is taken. For rows
                // (3,2), (3,1) and (5,1) in that ordering, the first row is (3,1), giving CHILDNO
                // 1.
                sqlFirstChildNo = "SELECT A.CHILDNO FROM (SELECT PARENTNO,CHILDNO FROM C_LONGTERMMEDORD WHERE INHOSID=:INHOSID AND  STARTTIME BETWEEN :STARTTIME AND :ENDTIME ORDER BY PARENTNO ,CHILDNO ) A FETCH FIRST 1 ROWS  ONLY";
                sqlLastParentNo =  "SELECT PARENTNO FROM C_LONGTERMMEDORD WHERE INHOSID=:INHOSID AND  STARTTIME BETWEEN :STARTTIME AND :ENDTIME ORDER BY PARENTNO DESC FETCH FIRST 1 ROWS ONLY";
                sqlLastChildNo = "SELECT A.CHILDNO FROM (SELECT PARENTNO,CHILDNO FROM C_LONGTERMMEDORD WHERE INHOSID=:INHOSID AND  STARTTIME BETWEEN :STARTTIME AND :ENDTIME ORDER BY PARENTNO DESC,CHILDNO DESC) A FETCH FIRST 1 ROWS  ONLY";
               

                // STARTTIME must lie between today's midnight and the current moment, so an order
                // started this morning qualifies and one from yesterday evening does not. The same
                // three parameters go to all five queries, though the count query uses only
                // :INHOSID.
                QueryParameterCollection paras = new QueryParameterCollection(3);
                paras.Add(":INHOSID",inHosid);
                paras.Add(":STARTTIME",System.DateTime.Today);
                paras.Add(":ENDTIME",   System.DateTime.Now);
               
                // Each scalar passes through Convert.ToInt32, which turns a null result into 0.
                count = Convert.ToInt32(data.ExecuteScalar(sqlCount, paras));
                firstParentNo = Convert.ToInt32(data.ExecuteScalar(sqlFirstParentNo, paras));
                firstChildNo = Convert.ToInt32(data.ExecuteScalar(sqlFirstChildNo, paras));
                // sqlLastParentNo reads the highest PARENTNO and goes in slot 3. sqlLastChildNo
                // reads the CHILDNO under that highest parent and goes in slot 4.
                lastParentNo = Convert.ToInt32(data.ExecuteScalar(sqlLastParentNo, paras));
                lastChildNo = Convert.ToInt32(data.ExecuteScalar(sqlLastChildNo, paras));
                list[0] = count;
                list[1] = firstParentNo;
                list[2] = firstChildNo;
                list[3] = lastParentNo;
                list[4] = lastChildNo;
                return list;
            }
            catch (Exception ex)
            {
                // Any failure, including a failed conversion, is rethrown as LogonException with
                // the original message and the original exception as its inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找长期医嘱医嘱单的信息-首日医嘱单用
        /// </summary>
        public DataSet FindBillLongOutDoctor(string inHosid)
        {
            try
            {
                string sql;                
                DataSet ds = new DataSet() ;
                
                // Each order row A is left-joined to C_MEDUSAGE and C_PERFORMFREQ, so an order
                // without a usage or frequency still appears. It is then inner-joined to the leave
                // record, patient info and office, so an order lacking any of those rows is
                // dropped. T_CODEX_DETAIL and T_CODEX add specs, trade name and currency name by
                // ITEMNO. '' MARK adds an empty MARK column. Rows come out in sheet order,
                // PARENTNO then CHILDNO.
                sql = " SELECT TC.SPECS,TT.*,PATIENTNAME,OFFICEBEDID,INHOSOFFICE,''  MARK,TC.TRADENAME,TC2.CURRENCYNAME  FROM (  SELECT E.*,PATIENTNAME,OFFICEBEDID,O.OFFICE  INHOSOFFICE FROM (SELECT C.*,D.PERFORMFREQ,D.CUSTOMNO  PERFORMFREQCUSTOM FROM (SELECT A.*,B.MEDUSAGE,B.CUSTOMNO  MEDUSAGECUSTOMNO   FROM C_OUTHOSLTMEDORD A LEFT OUTER JOIN C_MEDUSAGE B ON A.USAGEID=B.USAGEID) C LEFT OUTER JOIN  C_PERFORMFREQ D ON C.FREQID=D.FREQID) E,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O  WHERE E.INHOSID=H.INHOSID AND O.OFFICEID=H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID  AND E.INHOSID=:INHOSID) TT LEFT OUTER JOIN T_CODEX_DETAIL TC ON TT.ITEMNO=TC.LEECHDOMDETAILNO  LEFT JOIN T_CODEX TC2 ON TC.LEECHDOMNO=TC2.LEECHDOMNO  ORDER BY TT.PARENTNO,TT.CHILDNO";

                // Only :INHOSID is bound, and this overload applies no void, confirmation,
                // admission-count or date filter.
                QueryParameterCollection paras = new QueryParameterCollection(1);
                paras.Add(":INHOSID",inHosid);               

                // ExecuteDataset fills ds in place, and the filled set is returned to the
                // caller.
                data.ExecuteDataset(sql, paras, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找长期医嘱医嘱单的信息-非首日医嘱单用
        /// </summary>
        public DataSet FindBillLongOutDoctor(string inHosid,int inhostimes)
        {
            try
            {
                string sql;
                DataSet ds = new DataSet();
                // The join shape matches the first-day query, with sex, age fields and INHOSTIMES
                // added. E.CURRENTINHOSMARK must equal H's, H.INHOSTIMES picks the admission, and
                // only orders with EXECTIMES>0 are kept. DISTINCT removes identical rows from the
                // result.
                sql = " SELECT DISTINCT TC.SPECS,TT.*,PATIENTNAME,SEX,OFFICEBEDID,INHOSOFFICE,''  MARK,TC.TRADENAME,TC2.CURRENCYNAME FROM (  SELECT E.*,PATIENTNAME,SEX,H.INHOSTIMES,H.AGE,H.AGEUNIT,T.AGE  AGE1,OFFICEBEDID,O.OFFICE  INHOSOFFICE  FROM (SELECT C.*,D.PERFORMFREQ,D.CHINESENAME,D.CUSTOMNO  PERFORMFREQCUSTOM  FROM (SELECT A.*,B.MEDUSAGE,B.CUSTOMNO  MEDUSAGECUSTOMNO  FROM C_OUTHOSLTMEDORD A LEFT OUTER JOIN C_MEDUSAGE B ON A.USAGEID=B.USAGEID) C  LEFT OUTER JOIN C_PERFORMFREQ D ON C.FREQID=D.FREQID) E,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T,  T_OFFICE O  WHERE  E.INHOSID=H.INHOSID AND E.CURRENTINHOSMARK=H.CURRENTINHOSMARK AND O.OFFICEID=H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID  AND E.INHOSID=@INHOSID AND H.INHOSTIMES=@INHOSTIMES ~@~ AND E.EXECTIMES>0) TT LEFT OUTER JOIN T_CODEX_DETAIL TC ON TT.ITEMNO=TC.LEECHDOMDETAILNO  LEFT JOIN T_CODEX TC2 ON TC.LEECHDOMNO=TC2.LEECHDOMNO  ORDER BY TT.PARENTNO,TT.CHILDNO ";
                string where = "";
                SystemConfigDAO dao = new SystemConfigDAO(data);
                // When this setting returns "0", voided orders are left out, and rows whose
                // INVALIDMARK is 0 or NULL remain. Any other value, including null, leaves the
                // marker empty, so voided orders are listed.
                if (dao.GetDefaultValue("医嘱单打印是否允许打印作废医嘱") == "0")
                {
                    where = " AND (E.INVALIDMARK=0 OR E.INVALIDMARK IS NULL)";
                }
               
                // ~@~ sits just before AND E.EXECTIMES>0, so both the empty string and the filter
                // give valid SQL.
                sql = sql.Replace("~@~", where);

                QueryParameterCollection paras = new QueryParameterCollection(2);
                paras.Add(":INHOSID",inHosid);
                // inhostimes is bound as an int and compared with H.INHOSTIMES.
                paras.Add(":INHOSTIMES", inhostimes);

                data.ExecuteDataset(sql, paras, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找长期医嘱医嘱单的信息-非首日医嘱单用
        /// </summary>
        /// <param name="inHosid">住院流水号</param>
        /// <param name="inhostimes">入院次数</param>       
        /// <returns></returns>
        public DataSet FindBillLongOutDoctor(string inHosid, int inhostimes, string isDoctor)
        {
            try
            {
                string sql;

                DataSet ds = new DataSet();

                // This adds TC.UNIT to the second overload's columns and drops rows whose MEDORD
                // text contains 重整医嘱. It has no EXECTIMES condition. Two markers follow: ~@~ takes
                // the void filter and & takes the confirmation filter.
                sql = " SELECT DISTINCT TC.SPECS,TC.UNIT,TT.*,PATIENTNAME,SEX,OFFICEBEDID,INHOSOFFICE,''  MARK,TC.TRADENAME,TC2.CURRENCYNAME FROM (  SELECT E.*,PATIENTNAME,SEX,H.INHOSTIMES,H.AGE,H.AGEUNIT,T.AGE  AGE1,OFFICEBEDID,O.OFFICE  INHOSOFFICE  FROM (SELECT C.*,D.PERFORMFREQ,D.CHINESENAME,D.CUSTOMNO  PERFORMFREQCUSTOM  FROM (SELECT A.*,B.MEDUSAGE,B.CUSTOMNO  MEDUSAGECUSTOMNO  FROM C_OUTHOSLTMEDORD A LEFT OUTER JOIN C_MEDUSAGE B ON A.USAGEID=B.USAGEID) C  LEFT OUTER JOIN C_PERFORMFREQ D ON C.FREQID=D.FREQID) E,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T,  T_OFFICE O  WHERE  E.INHOSID=H.INHOSID AND E.CURRENTINHOSMARK=H.CURRENTINHOSMARK AND O.OFFICEID=H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID  AND E.INHOSID=@INHOSID AND H.INHOSTIMES=@INHOSTIMES AND  E.MEDORD NOT LIKE '%重整医嘱%' ~@~  &) TT LEFT OUTER JOIN T_CODEX_DETAIL TC ON TT.ITEMNO=TC.LEECHDOMDETAILNO  LEFT JOIN T_CODEX TC2 ON TC.LEECHDOMNO=TC2.LEECHDOMNO  ORDER BY TT.PARENTNO,TT.CHILDNO ";
                string where = "";
                // Only an isDoctor of exactly "1" limits rows to ISAFFIRM = 1. Any other value,
                // null included, keeps unconfirmed orders too.
                if (isDoctor == "1")
                {
                    where = " AND ISAFFIRM = 1";
                }
                string where2 = "";
                SystemConfigDAO dao = new SystemConfigDAO(data);
                // As in the two-argument overload, "0" keeps only rows whose INVALIDMARK is 0 or
                // NULL.
                if (dao.GetDefaultValue("医嘱单打印是否允许打印作废医嘱") == "0")
                {
                    where2 = " AND (E.INVALIDMARK=0 OR E.INVALIDMARK IS NULL)";
                }
                // ~@~ is replaced before &. The query text holds exactly one '&', and neither
                // inserted fragment contains '&' or '~@~', so the two replacements cannot disturb
                // each other.
                sql = sql.Replace("~@~", where2);
                sql = sql.Replace("&", where);

                QueryParameterCollection paras = new QueryParameterCollection(2);
                paras.Add(":INHOSID", inHosid);
                paras.Add(":INHOSTIMES", inhostimes);

                data.ExecuteDataset(sql, paras, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找存在中药长期医嘱医嘱单的信息-非首日医嘱单用
        /// </summary>
        public DataSet FindBillLongOutDoctor(string inHosid,int parentNoStart,int childNoStart,int parentNoEnd,int childNoEnd)
        {
            try
            {
                string sql;
                DataSet ds = new DataSet() ;

                // The range condition keeps parents strictly between the bounds with any child,
                // plus the start parent from childNoStart upward and the end parent up to
                // childNoEnd. For start (3,2) and end (5,1): (4,7), (3,2) and (5,1) match, while
                // (3,1) and (5,2) do not. This query has no T_CODEX join and no CURRENCYNAME
                // column.
                sql = " SELECT TC.SPECS,TT.*,PATIENTNAME,OFFICEBEDID,INHOSOFFICE,''  MARK,TC.TRADENAME FROM (  SELECT E.*,PATIENTNAME,OFFICEBEDID,O.OFFICE  INHOSOFFICE FROM (SELECT C.*,D.PERFORMFREQ,D.CUSTOMNO  PERFORMFREQCUSTOM FROM (SELECT A.*,B.MEDUSAGE,B.CUSTOMNO  MEDUSAGECUSTOMNO   FROM C_OUTHOSLTMEDORD A LEFT OUTER JOIN C_MEDUSAGE B ON A.USAGEID=B.USAGEID) C LEFT OUTER JOIN  C_PERFORMFREQ D ON C.FREQID=D.FREQID) E,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O  WHERE E.INHOSID=H.INHOSID AND O.OFFICEID=H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID  AND E.INHOSID=:INHOSID AND (E.PARENTNO>:PARENTNOSTART AND  E.PARENTNO<:PARENTNOEND OR (E.PARENTNO=:PARENTNOSTART2 AND  E.CHILDNO>=:CHILDNOSTART) OR (E.PARENTNO=:PARENTNOEND2 AND  E.CHILDNO<=:CHILDNOEND))) TT LEFT OUTER JOIN T_CODEX_DETAIL TC ON TT.ITEMNO=TC.LEECHDOMDETAILNO  ORDER BY TT.PARENTNO,TT.CHILDNO";
                

                QueryParameterCollection paras = new QueryParameterCollection(5);
                paras.Add(":INHOSID", inHosid);
                paras.Add(":PARENTNOSTART", parentNoStart);
                paras.Add(":PARENTNOEND", parentNoEnd);
                // parentNoStart and parentNoEnd are each bound twice because the SQL names each
                // use separately, as :PARENTNOSTART2 and :PARENTNOEND2.
                paras.Add(":PARENTNOSTART2", parentNoStart);
                paras.Add(":CHILDNOSTART",childNoStart);
                paras.Add(":PARENTNOEND2", parentNoEnd);
                paras.Add(":CHILDNOEND", childNoEnd);

                data.ExecuteDataset(sql, paras, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 中药医嘱不打印-非首日医嘱单用
        /// </summary>
        /// <param name="inHosid"></param>
        /// <param name="parentNoStart"></param>
        /// <param name="childNoStart"></param>
        /// <param name="parentNoEnd"></param>
        /// <param name="childNoEnd"></param>
        /// <returns></returns>
        public DataSet FindBillLongOutDoctorNoCh(string inHosid, int parentNoStart, int childNoStart, int parentNoEnd, int childNoEnd)
        {
            // Because the row filter is a plain <> test, rows whose MEDORDTYPE is NULL are left
            // out as well as those equal to 中草药.
            try
            {
                string sql;
                DataSet ds = new DataSet();

                // This is the same range query as the overload above. It also carries the
                // MEDORDTYPE <> '中草药' condition as a row filter.
                sql = " SELECT TC.SPECS,TT.*,PATIENTNAME,OFFICEBEDID,INHOSOFFICE,''  MARK,TC.TRADENAME FROM (  SELECT E.*,PATIENTNAME,OFFICEBEDID,O.OFFICE  INHOSOFFICE FROM (SELECT C.*,D.PERFORMFREQ,D.CUSTOMNO  PERFORMFREQCUSTOM FROM (SELECT A.*,B.MEDUSAGE,B.CUSTOMNO  MEDUSAGECUSTOMNO   FROM C_OUTHOSLTMEDORD A LEFT OUTER JOIN C_MEDUSAGE B ON A.USAGEID=B.USAGEID) C LEFT OUTER JOIN  C_PERFORMFREQ D ON C.FREQID=D.FREQID) E,H_LEAVEHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O  WHERE E.INHOSID=H.INHOSID AND O.OFFICEID=H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID  AND E.INHOSID=:INHOSID AND (E.PARENTNO>:PARENTNOSTART AND  E.PARENTNO<:PARENTNOEND OR (E.PARENTNO=:PARENTNOSTART2 AND  E.CHILDNO>=:CHILDNOSTART) OR (E.PARENTNO=:PARENTNOEND2 AND  E.CHILDNO<=:CHILDNOEND))) TT LEFT OUTER JOIN T_CODEX_DETAIL TC ON TT.ITEMNO=TC.LEECHDOMDETAILNO   WHERE  TT.MEDORDTYPE<> '中草药' ORDER BY TT.PARENTNO,TT.CHILDNO";
                

                // The bindings mirror the range overload above placeholder for placeholder,
                // including the doubled parent bounds.
                QueryParameterCollection paras = new QueryParameterCollection(5);
                paras.Add(":INHOSID", inHosid);
                paras.Add(":PARENTNOSTART", parentNoStart);
                paras.Add(":PARENTNOEND", parentNoEnd);
                paras.Add(":PARENTNOSTART2", parentNoStart);
                paras.Add(":CHILDNOSTART", childNoStart);
                paras.Add(":PARENTNOEND2", parentNoEnd);
                paras.Add(":CHILDNOEND", childNoEnd);

                data.ExecuteDataset(sql, paras, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 用于医嘱单数据
        /// </summary>
        /// <param name="inHosid">住院ID</param>
        /// <returns>返回医嘱条数，当日第一笔医嘱的组号和子号，当日最后一笔医嘱的组号和子号</returns>
        public int[] FindLongOutDoctor(string inHosid)
        {
            try
            {

                // Same slot layout as FindLongInDoctor, but every query reads C_OUTHOSLTMEDORD,
                // the table the long-term sheet queries in this class use.
                int[] list = new int[5];
                int count = 0;
                int firstParentNo = 0;
                int lastChildNo = 0;
                int firstChildNo = 0;
                int lastParentNo = 0;
                string sqlCount = "";
                string sqlFirstParentNo = "";
                string sqlFirstChildNo = "";
                string sqlLastChildNo = "";
                string sqlLastParentNo = "";

                // Again the count is not limited to today, so slot 0 can exceed the number of
                // orders lying between the first and last pairs.
                sqlCount = "SELECT COUNT(*) FROM C_OUTHOSLTMEDORD WHERE INHOSID=:INHOSID";
                sqlFirstParentNo = "SELECT PARENTNO FROM C_OUTHOSLTMEDORD WHERE INHOSID=:INHOSID AND  STARTTIME BETWEEN :STARTTIME AND :ENDTIME ORDER BY PARENTNO FETCH FIRST 1 ROWS ONLY";
                sqlFirstChildNo = "SELECT A.CHILDNO FROM (SELECT PARENTNO,CHILDNO FROM C_OUTHOSLTMEDORD WHERE INHOSID=:INHOSID AND  STARTTIME BETWEEN :STARTTIME AND :ENDTIME ORDER BY PARENTNO ,CHILDNO ) A FETCH FIRST 1 ROWS  ONLY";
                sqlLastParentNo = "SELECT PARENTNO FROM C_OUTHOSLTMEDORD WHERE INHOSID=:INHOSID AND  STARTTIME BETWEEN :STARTTIME AND :ENDTIME ORDER BY PARENTNO DESC FETCH FIRST 1 ROWS ONLY";
                // Sorting by PARENTNO DESC, CHILDNO DESC makes the first row the highest child
                // under the highest parent. For rows (5,1), (5,3) and (3,2), this gives 3.
                sqlLastChildNo = "SELECT A.CHILDNO FROM (SELECT PARENTNO,CHILDNO FROM C_OUTHOSLTMEDORD WHERE INHOSID=:INHOSID AND  STARTTIME BETWEEN :STARTTIME AND :ENDTIME ORDER BY PARENTNO DESC,CHILDNO DESC) A FETCH FIRST 1 ROWS  ONLY";


                QueryParameterCollection paras = new QueryParameterCollection(3);
                paras.Add(":INHOSID", inHosid);
                // Today at midnight up to now bounds STARTTIME for the four position queries.
                paras.Add(":STARTTIME", System.DateTime.Today);
                paras.Add(":ENDTIME", System.DateTime.Now);
               

                count = Convert.ToInt32(data.ExecuteScalar(sqlCount, paras));
                firstParentNo = Convert.ToInt32(data.ExecuteScalar(sqlFirstParentNo, paras));
                firstChildNo = Convert.ToInt32(data.ExecuteScalar(sqlFirstChildNo, paras));
                lastParentNo = Convert.ToInt32(data.ExecuteScalar(sqlLastParentNo, paras));
                lastChildNo = Convert.ToInt32(data.ExecuteScalar(sqlLastChildNo, paras));
                
                list[0] = count;
                list[1] = firstParentNo;
                list[2] = firstChildNo;
                list[3] = lastParentNo;
                list[4] = lastChildNo;
                return list;

            }
            catch (Exception ex)
            {
                // Failures are rethrown as LogonException with the original exception kept inside.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 临时医嘱段查询
        /// </summary>
        /// <param name="inHosid"></param>
        /// <returns></returns>
        public DataSet FindBillTempInDoctor(string inHosid)
        {
            try
            {
                string sql;
                DataSet ds = new DataSet();

                // This temporary-order sheet joins C_TEMPMEDORD to H_INHOS_RECORD instead of the
                // leave record and adds BESPEAKID. E.ISAFFIRM=1 is fixed in the text, so
                // unconfirmed orders never appear, and ~@~ receives the optional filters.
                sql = " SELECT TC.SPECS,TT.*,PATIENTNAME,SEX,OFFICEBEDID,INHOSOFFICE,''  MARK,TC.TRADENAME,TC.UNIT,TC2.CURRENCYNAME,BESPEAKID FROM (  SELECT E.*,PATIENTNAME,SEX,H.AGE,H.AGEUNIT,T.AGE  age1,OFFICEBEDID,O.OFFICE  INHOSOFFICE,H.BESPEAKID  FROM (SELECT C.*,D.PERFORMFREQ,D.CHINESENAME,D.CUSTOMNO  PERFORMFREQCUSTOM  FROM (SELECT A.*,B.MEDUSAGE,B.CUSTOMNO  MEDUSAGECUSTOMNO  FROM C_TEMPMEDORD A LEFT OUTER JOIN C_MEDUSAGE B ON A.USAGEID=B.USAGEID) C  LEFT OUTER JOIN C_PERFORMFREQ D ON C.FREQID=D.FREQID) E,H_INHOS_RECORD H,T_PATIENT_INFO T,  T_OFFICE O  WHERE E.INHOSID=H.INHOSID  AND O.OFFICEID=H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID  AND E.INHOSID=@INHOSID ~@~ AND E.ISAFFIRM=1 ) TT LEFT OUTER JOIN T_CODEX_DETAIL TC ON TT.ITEMNO=TC.LEECHDOMDETAILNO  LEFT JOIN T_CODEX TC2 ON TC.LEECHDOMNO=TC2.LEECHDOMNO  ORDER BY TT.PARENTNO,TT.CHILDNO ";


                string where = "";
                SystemConfigDAO dao = new SystemConfigDAO(data);
                // Here the void filter is E.INVALIDMARK=0 alone, so rows with NULL INVALIDMARK are
                // excluded too. The long-term queries, by contrast, keep NULL.
                if (dao.GetDefaultValue("医嘱单打印是否允许打印作废医嘱") == "0")
                {
                    where = " AND E.INVALIDMARK=0";
                }
                // The herbal setting appends to the same string. With both settings active, ~@~
                // becomes " AND E.INVALIDMARK=0 AND E.MEDORDTYPE<>'中草药' ", which also drops rows
                // whose MEDORDTYPE is NULL.
                if (dao.GetDefaultValue("临时医嘱单是否打印中草药明细") == "1")
                {
                    where = where + " AND E.MEDORDTYPE<>'中草药' ";
                }
                sql = sql.Replace("~@~",where);
                

                QueryParameterCollection paras = new QueryParameterCollection(1);
                paras.Add(":INHOSID", inHosid);                

                data.ExecuteDataset(sql, paras, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 临时医嘱单打印
        /// </summary>
        /// <param name="inHosid">住院ID</param>
        /// <returns></returns>
        public DataSet FindBillTempInDoctor(string inHosid,string isDoctor)
        {
            try
            {
                string sql;
                DataSet ds = new DataSet(); 

                // This matches the one-argument overload except that ISAFFIRM=1 is not fixed. It
                // arrives through the & marker only when isDoctor is "1".
                sql = " SELECT TC.SPECS,TC.UNIT,TT.*,PATIENTNAME,SEX,OFFICEBEDID,INHOSOFFICE,''  MARK,TC.TRADENAME,TC.UNIT,TC2.CURRENCYNAME,BESPEAKID FROM (  SELECT E.*,PATIENTNAME,SEX,H.AGE,H.AGEUNIT,T.AGE  age1,OFFICEBEDID,O.OFFICE  INHOSOFFICE,H.BESPEAKID  FROM (SELECT C.*,D.PERFORMFREQ,D.CHINESENAME,D.CUSTOMNO  PERFORMFREQCUSTOM  FROM (SELECT A.*,B.MEDUSAGE,B.CUSTOMNO  MEDUSAGECUSTOMNO  FROM C_TEMPMEDORD A LEFT OUTER JOIN C_MEDUSAGE B ON A.USAGEID=B.USAGEID) C  LEFT OUTER JOIN C_PERFORMFREQ D ON C.FREQID=D.FREQID) E,H_INHOS_RECORD H,T_PATIENT_INFO T,  T_OFFICE O  WHERE E.INHOSID=H.INHOSID   AND O.OFFICEID=H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID  AND E.INHOSID=@INHOSID ~@~  & ) TT LEFT OUTER JOIN T_CODEX_DETAIL TC ON TT.ITEMNO=TC.LEECHDOMDETAILNO  LEFT JOIN T_CODEX TC2 ON TC.LEECHDOMNO=TC2.LEECHDOMNO  ORDER BY TT.PARENTNO,TT.CHILDNO ";

                string where = "";
                string where2 = "";
                if (isDoctor == "1")
                {
                    where = " AND ISAFFIRM = 1";
                }
                SystemConfigDAO dao = new SystemConfigDAO(data);
                if (dao.GetDefaultValue("医嘱单打印是否允许打印作废医嘱") == "0")
                {
                    // This gives the same void rule as the one-argument overload: only
                    // INVALIDMARK=0 rows remain, and NULL rows are excluded.
                    where2 = " AND E.INVALIDMARK=0";
                }
                // The herbal filter is appended to where and so lands in the & slot after any
                // confirmation filter. For example, isDoctor "0" with this setting "1" gives & = "
                // AND E.MEDORDTYPE<>'中草药' ".
                if (dao.GetDefaultValue("临时医嘱单是否打印中草药明细") == "1")
                {
                    where = where + " AND E.MEDORDTYPE<>'中草药' ";
                }
                // The query text holds one ~@~ and one '&', and the fragments contain neither
                // marker, so each replacement touches only its own slot.
                sql = sql.Replace("~@~", where2);
                sql = sql.Replace("&", where);

                QueryParameterCollection paras = new QueryParameterCollection(1);
                paras.Add(":INHOSID", inHosid);               

                data.ExecuteDataset(sql, paras, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 临时医嘱段查询
        /// </summary>
        /// <param name="inHosid"></param>
        /// <returns></returns>
        public DataSet FindBillTempInDoctor(string inHosid, int parentNoStart, int childNoStart, int parentNoEnd, int childNoEnd)
        {
            try
            {
                string sql;
                DataSet ds = new DataSet();

                // This uses the same range rule as the long-term range overload, over C_TEMPMEDORD
                // with H_INHOS_RECORD. No ISAFFIRM, void or herbal filter is applied here.
                sql = " SELECT TC.SPECS,TT.*,PATIENTNAME,OFFICEBEDID,INHOSOFFICE,''  MARK,TC.TRADENAME,BESPEAKID FROM ( SELECT E.*,PATIENTNAME,OFFICEBEDID,O.OFFICE  INHOSOFFICE,H.BESPEAKID  FROM (SELECT C.*,D.PERFORMFREQ,D.CUSTOMNO  PERFORMFREQCUSTOM FROM (SELECT A.*,B.MEDUSAGE,B.CUSTOMNO  MEDUSAGECUSTOMNO   FROM C_TEMPMEDORD A LEFT OUTER JOIN C_MEDUSAGE B ON A.USAGEID=B.USAGEID) C  LEFT OUTER JOIN C_PERFORMFREQ D ON C.FREQID=D.FREQID) E, H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O WHERE E.INHOSID=H.INHOSID   AND O.OFFICEID=H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID AND E.INHOSID=:INHOSID AND (E.PARENTNO>:PARENTNOSTART AND  E.PARENTNO<:PARENTNOEND OR (E.PARENTNO=:PARENTNOSTART2 AND  E.CHILDNO>=:CHILDNOSTART) OR (E.PARENTNO=:PARENTNOEND2 AND  E.CHILDNO<=:CHILDNOEND))) TT  LEFT OUTER JOIN T_CODEX_DETAIL TC ON TT.ITEMNO=TC.LEECHDOMDETAILNO ORDER BY TT.PARENTNO,TT.CHILDNO";
                QueryParameterCollection paras = new QueryParameterCollection(5);
                paras.Add(":INHOSID", inHosid);
                paras.Add(":PARENTNOSTART", parentNoStart);
                paras.Add(":PARENTNOEND", parentNoEnd);
                // The start and end parents are bound a second time under their own names,
                // matching the separate placeholders in the SQL.
                paras.Add(":PARENTNOSTART2", parentNoStart);
                paras.Add(":CHILDNOSTART", childNoStart);
                paras.Add(":PARENTNOEND2", parentNoEnd);
                paras.Add(":CHILDNOEND", childNoEnd);

                data.ExecuteDataset(sql, paras, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 临时医嘱段查询不打印中药
        /// </summary>
        /// <param name="inHosid"></param>
        /// <returns></returns>
        public DataSet FindBillTempInDoctorNoCh(string inHosid,int parentNoStart,int childNoStart,int parentNoEnd,int childNoEnd)
        {
            try
            {
                string sql;
                DataSet ds = new DataSet() ;

                // This is the same temporary-order range query with MEDORDTYPE <> '中草药' placed in
                // the row filter after the codex join.
                sql = " SELECT TC.SPECS,TT.*,PATIENTNAME,OFFICEBEDID,INHOSOFFICE,''  MARK,TC.TRADENAME,BESPEAKID FROM ( SELECT E.*,PATIENTNAME,OFFICEBEDID,O.OFFICE  INHOSOFFICE,H.BESPEAKID  FROM (SELECT C.*,D.PERFORMFREQ,D.CUSTOMNO  PERFORMFREQCUSTOM FROM (SELECT A.*,B.MEDUSAGE,B.CUSTOMNO  MEDUSAGECUSTOMNO   FROM C_TEMPMEDORD A LEFT OUTER JOIN C_MEDUSAGE B ON A.USAGEID=B.USAGEID) C  LEFT OUTER JOIN C_PERFORMFREQ D ON C.FREQID=D.FREQID) E, H_INHOS_RECORD H,T_PATIENT_INFO T,T_OFFICE O WHERE E.INHOSID=H.INHOSID   AND O.OFFICEID=H.INHOSOFFICEID AND H.DIAGNOSEID=T.DIAGNOSEID AND E.INHOSID=:INHOSID AND (E.PARENTNO>:PARENTNOSTART AND  E.PARENTNO<:PARENTNOEND OR (E.PARENTNO=:PARENTNOSTART2 AND  E.CHILDNO>=:CHILDNOSTART) OR (E.PARENTNO=:PARENTNOEND2 AND  E.CHILDNO<=:CHILDNOEND))) TT  LEFT OUTER JOIN T_CODEX_DETAIL TC ON TT.ITEMNO=TC.LEECHDOMDETAILNO WHERE  TT.MEDORDTYPE<> '中草药' ORDER BY TT.PARENTNO,TT.CHILDNO";
                

                // The bindings mirror the plain temporary range overload, including the doubled
                // parent bounds.
                QueryParameterCollection paras = new QueryParameterCollection(5);
                paras.Add(":INHOSID", inHosid);
                paras.Add(":PARENTNOSTART", parentNoStart);
                paras.Add(":PARENTNOEND", parentNoEnd);
                paras.Add(":PARENTNOSTART2", parentNoStart);
                paras.Add(":CHILDNOSTART", childNoStart);
                paras.Add(":PARENTNOEND2", parentNoEnd);
                paras.Add(":CHILDNOEND", childNoEnd);

                data.ExecuteDataset(sql, paras, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 用于医嘱单数据
        /// </summary>
        /// <param name="inHosid">住院ID</param>
        /// <returns>返回医嘱条数，当日第一笔医嘱的组号和子号，当日最后一笔医嘱的组号和子号</returns>
        public int[] FindTempInDoctor(string inHosid)
        {
            try
            {
                // Same five-slot layout as the long-term summaries, computed over C_TEMPMEDORD.
                int[] list = new int[5];
                int count = 0;
                int firstParentNo = 0;
                int lastChildNo = 0;
                int firstChildNo = 0;
                int lastParentNo = 0;
                string sqlCount = "";
                string sqlFirstParentNo = "";
                string sqlFirstChildNo = "";
                string sqlLastChildNo = "";
                string sqlLastParentNo = "";


                // The count covers all temporary orders of the stay, while the four position
                // queries below only see orders started today.
                sqlCount = "SELECT COUNT(*) FROM C_TEMPMEDORD WHERE INHOSID=:INHOSID";
                sqlFirstParentNo = "SELECT PARENTNO FROM C_TEMPMEDORD WHERE INHOSID=:INHOSID AND  STARTTIME BETWEEN :STARTTIME AND :ENDTIME ORDER BY PARENTNO FETCH FIRST 1 ROWS ONLY";
                sqlFirstChildNo = "SELECT A.CHILDNO FROM (SELECT PARENTNO,CHILDNO FROM C_TEMPMEDORD WHERE INHOSID=:INHOSID AND  STARTTIME BETWEEN :STARTTIME AND :ENDTIME ORDER BY PARENTNO ,CHILDNO ) A FETCH FIRST 1 ROWS  ONLY";
                sqlLastParentNo = "SELECT PARENTNO FROM C_TEMPMEDORD WHERE INHOSID=:INHOSID AND  STARTTIME BETWEEN :STARTTIME AND :ENDTIME ORDER BY PARENTNO DESC FETCH FIRST 1 ROWS ONLY";
                // The descending double sort puts the highest child of the highest parent first.
                // For rows (2,4), (2,6) and (1,9), this yields 6.
                sqlLastChildNo = "SELECT A.CHILDNO FROM (SELECT PARENTNO,CHILDNO FROM C_TEMPMEDORD WHERE INHOSID=:INHOSID AND  STARTTIME BETWEEN :STARTTIME AND :ENDTIME ORDER BY PARENTNO DESC,CHILDNO DESC) A FETCH FIRST 1 ROWS  ONLY";


                QueryParameterCollection paras = new QueryParameterCollection(3);
                paras.Add(":INHOSID", inHosid);
                paras.Add(":STARTTIME", System.DateTime.Today);
                // These are the same window parameters as the other summaries: midnight today
                // through now.
                paras.Add(":ENDTIME", System.DateTime.Now);

                count = Convert.ToInt32(data.ExecuteScalar(sqlCount, paras));
                firstParentNo = Convert.ToInt32(data.ExecuteScalar(sqlFirstParentNo, paras));
                firstChildNo = Convert.ToInt32(data.ExecuteScalar(sqlFirstChildNo, paras));
                lastParentNo = Convert.ToInt32(data.ExecuteScalar(sqlLastParentNo, paras));
                lastChildNo = Convert.ToInt32(data.ExecuteScalar(sqlLastChildNo, paras));
                list[0] = count;
                list[1] = firstParentNo;
                list[2] = firstChildNo;
                list[3] = lastParentNo;
                list[4] = lastChildNo;
                return list;
            }
            catch (Exception ex)
            {
                // Failures are rethrown as LogonException with the original exception kept as the
                // inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
