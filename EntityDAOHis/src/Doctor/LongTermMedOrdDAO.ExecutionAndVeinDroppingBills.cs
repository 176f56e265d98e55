/*
 * Data access for long-term medical orders in table C_LONGTERMMEDORD. Every method builds SQL with
 * colon-prefixed parameters and runs it through the class's data member as a DataSet fill, a
 * scalar read or a non-query. Any exception, including ones these methods throw themselves, is
 * rethrown as a LogonException that keeps the message and the inner exception. One group of
 * methods tracks execution of one order line, keyed by InHosID, ParentNo and ChildNo:
 * UpdateExecTimes raises the counter, MinusExecTimes lowers it and UpdateLastExecDate stamps date
 * and nurse. The bill region lists order lines for one office or one in-hospital ID, switching
 * query shape on a type string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.Doctor
{
	/// <summary>
	/// 长期医嘱数据访问类
	/// </summary>
	public partial class LongTermMedOrdDAO : IEntityDAO
	{
		/// <summary>
		/// Returns the patient's order lines with EXECTIMES = 0 and ISAFFIRM = 0 whose stop nurse
		/// is NULL or an empty string. Usage, frequency, executing office and drug catalog columns
		/// are attached with LEFT JOINs, so an order with no matching usage, frequency, office or
		/// drug row still comes back, with NULLs in those columns. Rows are sorted by PARENTNO,
		/// then CHILDNO, so child lines follow their group.
		/// </summary>
		public System.Data.DataSet FindMedOrdNotExec(string InHosID)
		{
            try
            {
                string sqlCommandText = "";
                QueryParameterCollection parameters;

                EntityData.His.Doctor.LongTermMedOrdData EntityData = new EntityData.His.Doctor.LongTermMedOrdData();

                // The derived table renames LEECHDOMDETAILNO to LEECHDOMNO and joins it to ITEMNO,
                // so orders match on the detail-level drug number. Its inner join to
                // T_MEDICARE_CLASS drops a drug that has no medicare class row, which leaves that
                // order's drug columns NULL.
                sqlCommandText = @" SELECT C_LONGTERMMEDORD.*,T_CODEX.LEECHDOMCLASS,T_CODEX.LEECHDOMUSE, T_CODEX.UNIT ,C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,T_OFFICE.OFFICE AS EXECOFFICENAME,T_CODEX.PACK,T_CODEX.CHANGERATIO,T_OFFICE.POSITION  , MEDICARECLASS,T_CODEX.SPEC,T_CODEX.ANTIBACTERIALLEVEL  FROM C_LONGTERMMEDORD  LEFT JOIN C_MEDUSAGE ON C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID  LEFT JOIN C_PERFORMFREQ ON C_LONGTERMMEDORD.FREQID = C_PERFORMFREQ.FREQID  LEFT JOIN T_OFFICE ON C_LONGTERMMEDORD.EXECOFFICEID  = T_OFFICE.OFFICEID  LEFT JOIN  (  SELECT CURRENCYNAME, LEECHDOMCHEMNAME,  T_CODEX.STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO AS LEECHDOMNO, SPECS,SPEC, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO,  T_CODEX_DETAIL.ANTIBACTERIALLEVEL,T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO AS CODENO ,T_MEDICARE_CLASS.MEDICARECLASS  FROM T_CODEX ,T_CODEX_DETAIL  ,T_MEDICARE_CLASS  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  AND T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE  ) T_CODEX ON T_CODEX.LEECHDOMNO=C_LONGTERMMEDORD.ITEMNO  WHERE INHOSID=:INHOSID  AND (STOPNURSEID IS NULL OR STOPNURSEID='')  AND EXECTIMES=0 AND ISAFFIRM=0  ORDER BY PARENTNO ASC,CHILDNO ASC ";

                parameters = new QueryParameterCollection(1);
                parameters.Add(":INHOSID", InHosID);

                // Rows are loaded into the typed LongTermMedOrdData under the table name
                // "C_LONGTERMMEDORD", and that typed object is what gets returned.
                data.ExecuteDataset(sqlCommandText, parameters, EntityData, "C_LONGTERMMEDORD");
                return EntityData; 
            }
            catch (Exception e)
            {
                // The wrapping keeps e.Message, so callers see the database error text inside a
                // LogonException.
                throw new LogonException(e.Message, e);
            }
		}

        /// <summary>
        /// Counts other outstanding lines for the same patient that sit in an earlier group. A line
        /// counts when EXECTIMES = 0, its ITEMNO differs from itemNo, its stop nurse is empty and
        /// its PARENTNO is strictly lower. For example, with pending groups 1, 2 and 3 and PARENTNO
        /// = 3, only lines in groups 1 and 2 are counted. INVALIDMARK &lt;&gt; 1 is false for a
        /// NULL mark, so lines whose mark is NULL are not counted.
        /// </summary>
        public int GetLongTermMedOrdNotExecAndAffirm(string InHosID, string itemNo, int PARENTNO)
        {
            try
            {
                string sqlCommandText = "";

                sqlCommandText = "SELECT COUNT(*) FROM C_LONGTERMMEDORD WHERE INHOSID=:INHOSID AND EXECTIMES=0  AND ITEMNO <> :ITEMNO AND INVALIDMARK <> 1 AND (STOPNURSEID IS NULL OR STOPNURSEID='') AND PARENTNO<:PARENTNO ";
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add(":INHOSID", InHosID);
                parameters.Add(":ITEMNO",itemNo);
                parameters.Add(":PARENTNO",PARENTNO);

                // COUNT(*) always yields exactly one row, so the scalar is a number of zero or
                // more.
                return Convert.ToInt32(data.ExecuteScalar(sqlCommandText, parameters));
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Adds one to EXECTIMES for a single order line and returns the stored value read back
        /// afterwards. For example, a stored 2 becomes 3 and 3 is returned. The update and the read
        /// are separate statements, and the value returned is whatever the second read finds.
        /// </summary>
        public int UpdateExecTimes(string InHosID, int ParentNo, int ChildNo)
        {
            try
            {
                QueryParameterCollection parameters;
                string sqlCommandText = "";

                //首先更新对应医嘱的执行次数
                sqlCommandText = "UPDATE C_LONGTERMMEDORD SET EXECTIMES = EXECTIMES+1 WHERE INHOSID=:INHOSID AND PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO";
                parameters = new QueryParameterCollection();
                parameters.Add(":INHOSID", InHosID);
                parameters.Add(":PARENTNO", ParentNo);
                parameters.Add(":CHILDNO", ChildNo);
                int rows = data.ExecuteNonQuery(sqlCommandText, parameters);
                // No matched row means no order line has that key. This LogonException is caught
                // by the catch below and wrapped again, so the caller gets a LogonException whose
                // inner exception holds this message.
                if (rows <= 0)
                {
                    throw new LogonException("没有找到住院号是[" + InHosID + "],主医嘱号是[" + ParentNo.ToString() + "],子医嘱号是[" + ChildNo.ToString() + "]的病人医嘱信息");
                }

                //返回现在的执行次数
                sqlCommandText = "SELECT EXECTIMES FROM C_LONGTERMMEDORD WHERE INHOSID=:INHOSID AND PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO";
                // The same parameter collection is reused because the SELECT binds the same three
                // names as the UPDATE.
                return Convert.ToInt32(data.ExecuteScalar(sqlCommandText, parameters));
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Subtracts one from EXECTIMES for a single order line and undoes UpdateExecTimes. The
        /// statement puts no floor on the count, and its only check is that some row matched the
        /// key.
        /// </summary>
        public void MinusExecTimes(string InHosID, int ParentNo, int ChildNo)
        {
            try
            {
                QueryParameterCollection parameters;
                string sqlCommandText = "";

                //减少对应医嘱的执行次数
                sqlCommandText = "UPDATE C_LONGTERMMEDORD SET EXECTIMES = EXECTIMES-1 WHERE INHOSID=:INHOSID AND PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO";
                parameters = new QueryParameterCollection();
                parameters.Add(":INHOSID", InHosID);
                parameters.Add(":PARENTNO", ParentNo);
                parameters.Add(":CHILDNO", ChildNo);
                // Zero affected rows triggers the same not-found LogonException as in
                // UpdateExecTimes, and it is wrapped once more by the catch.
                int rows = data.ExecuteNonQuery(sqlCommandText, parameters);
                if (rows <= 0)
                {
                    throw new LogonException("没有找到住院号是[" + InHosID + "],主医嘱号是[" + ParentNo.ToString() + "],子医嘱号是[" + ChildNo.ToString() + "]的病人医嘱信息");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Records the full ExecuteDate value and the nurse ID on one order line, overwriting the
        /// previous LSTEXECDATE and MEDORDNURSEID. It throws the not-found message when the key
        /// matches nothing.
        /// </summary>
        public void UpdateLastExecDate(string InHosID, int ParentNo, int ChildNo,DateTime ExecuteDate,string MedordNurseID)
        {
            try
            {
                QueryParameterCollection parameters;
                string sqlCommandText = "";

                //更新对应医嘱的最后执行日期和执行护士
                sqlCommandText = "UPDATE C_LONGTERMMEDORD SET LSTEXECDATE = :LSTEXECDATE,MEDORDNURSEID = :MEDORDNURSEID WHERE INHOSID=:INHOSID AND PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO";
                parameters = new QueryParameterCollection();
                parameters.Add(":LSTEXECDATE", ExecuteDate);
                parameters.Add(":MEDORDNURSEID",MedordNurseID);
                parameters.Add(":INHOSID", InHosID);
                parameters.Add(":PARENTNO", ParentNo);
                parameters.Add(":CHILDNO", ChildNo);
                int rows = data.ExecuteNonQuery(sqlCommandText, parameters);
                if (rows <= 0)
                {
                    throw new LogonException("没有找到住院号是[" + InHosID + "],主医嘱号是[" + ParentNo.ToString() + "],子医嘱号是[" + ChildNo.ToString() + "]的病人医嘱信息");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns the highest PARENTNO for one stay, InHosID together with CurrentInHosMark, as a
        /// trimmed string. For example, a stay with groups 1, 2 and 5 gives "5", and a stay with no
        /// orders gives "0".
        /// </summary>
        public string FindLongTermMedOrdParentNo(string InHosID, string CurrentInHosMark)
        {
            try
            {
                string sqlCommandText = "";
                string tempStr;
                DataSet ds = new DataSet();

                // An aggregate with no GROUP BY returns one row even when nothing matches, and
                // COALESCE turns the resulting NULL into 0.
                sqlCommandText = "SELECT COALESCE(MAX(PARENTNO),0) AS PARENTNO FROM C_LONGTERMMEDORD WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add(":INHOSID", InHosID);
                // CurrentInHosMark arrives as a string and is converted here. Non-numeric text
                // throws a FormatException, which ends up wrapped in a LogonException.
                parameters.Add(":CURRENTINHOSMARK", Convert.ToInt32(CurrentInHosMark));

                data.ExecuteDataset(sqlCommandText, parameters, ds);
                // This branch returns the same "0" that COALESCE produces for a stay with no
                // orders.
                if (ds.Tables[0].Rows.Count <= 0)
                {
                    return "0";
                }
                else
                {
                    tempStr = ds.Tables[0].Rows[0]["PARENTNO"].ToString().Trim();
                }
                return tempStr;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns the order lines for one stay that have an entry in C_NOEXECLOG on the calendar
        /// day of dt. The join covers all four key columns: PARENTNO, CHILDNO, INHOSID and
        /// CURRENTINHOSMARK. A line logged twice on that day appears twice, because the join is
        /// inner with no grouping.
        /// </summary>
        public System.Data.DataSet FindNonExecMedOrd(string InHosID, int CurrentInHosMark,DateTime dt)
        {
            try
            {
                string sqlCommandText = "";

                DataSet ds = new DataSet();

                sqlCommandText = "SELECT A.* FROM C_LONGTERMMEDORD A,C_NOEXECLOG B WHERE A.PARENTNO=B.PARENTNO";
                sqlCommandText += " AND A.CHILDNO=B.CHILDNO AND A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK";
                sqlCommandText += " AND B.INHOSID=:INHOSID AND B.CURRENTINHOSMARK=:CURRENTINHOSMARK AND DATE(B.EXECDATE)=:EXECDATE";

                QueryParameterCollection parameters = new QueryParameterCollection(3);
                parameters.Add(":INHOSID", InHosID);
                parameters.Add(":CURRENTINHOSMARK", CurrentInHosMark);
                // dt.Date removes the time part so the value lines up with DATE(B.EXECDATE). For
                // example, a dt of 15:30 on some day matches every log row from that day.
                parameters.Add(":EXECDATE",dt.Date);
                data.ExecuteDataset(sqlCommandText, parameters, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
 #region  医嘱单据
        /// <summary>
        /// 获取指定住院号的所有长期医嘱
        /// </summary>
        /// <param name="InHosID"></param>
        /// <returns></returns>
        public DataSet FindAllByInHosID(string InHosID)
        {
            try
            {
                string sqlCommandText = "";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                DataSet ds = new DataSet();
                ds.Clear();
                // Filters on INHOSID alone, so the result covers every stay and includes stopped
                // and invalid lines.
                sqlCommandText = "SELECT * FROM C_LONGTERMMEDORD WHERE INHOSID=:INHOSID";
                parameters.Add(":INHOSID", InHosID);
                data.ExecuteDataset(sqlCommandText, parameters, ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询指定科室时,在病人医嘱表C_LONGTERMMEDORD的基础上关联很多表后查出的静脉滴注单信息集合
        /// </summary>
        /// <param name="officeID">科室主键</param>
        /// <param name="strType">静滴、口服、注射、格式3</param>
        /// <param name="strStartTime">开始时间</param>
        /// <param name="strEndTime">结束时间</param>
        /// <returns>所有静脉滴注单信息的数据集合</returns>
        public DataSet FindAllVeinDroppingBillWithOffice(string officeID, string strType,string strStartTime, string strEndTime)
        {
            try
            {
                QueryParameterCollection parameters = new QueryParameterCollection();
                string sqlCommandText = "";
                // The three administration-route strings are also bound as EXECTYPE and matched
                // against C_LTMEDORDEXEC. "格式3" uses a query on the order table itself instead.
                if (strType == "静滴" || strType == "口服" || strType == "注射")
                {
                    // The UNION ALL has two halves. The first takes execution rows with ISCHARGE =
                    // 1 billed to the office (BILLOFOFFICEID); OFFICE holds the executing office
                    // and INHOSOFFICE the billing office. The second takes ISCHARGE = -1 rows for
                    // patients whose ward is the office; OFFICE is blank and INHOSOFFICE holds the
                    // ward. Both halves need the patient still in hospital (INHOSSTATE = 0), a
                    // line that is not invalid or stopped by a doctor, and EXECDATE in (start,
                    // end]. With a window of 08:00 to 08:00 the next day, an execution at the
                    // first 08:00 is left out and one at the second is kept.
                    sqlCommandText = " SELECT UNITPRICE,AMOUNT,OCCURDATE,INHOSID,CURRENTINHOSMARK,PARENTNO,CHILDNO, DOSE,DOSEUNIT,SPECS, MEDORD,DIAGNOSEID,EXECTYPE,  MEDUSAGE,PERFORMFREQ,ITEMNO, MEDORDTYPE,TOTALAMOUNT, EXECOFFICEID, PATIENTNAME,SEX,OFFICE,INHOSOFFICE,OFFICEBEDID,AGE,AGEUNIT  FROM(  SELECT A.UNITPRICE,B.AMOUNT,B.OCCURDATE,B.INHOSID,B.CURRENTINHOSMARK,B.PARENTNO,B.CHILDNO, B.DOSE,B.DOSEUNIT,SPECS,B.MEDORD,B.DIAGNOSEID,A.EXECTYPE,  E.MEDUSAGE,F.PERFORMFREQ,B.ITEMNO, B.MEDORDTYPE,SUM(B.TOTALAMOUNT) AS TOTALAMOUNT, B.EXECOFFICEID, D.PATIENTNAME,D.SEX,C1.OFFICE,C2.OFFICE AS INHOSOFFICE,H.OFFICEBEDID,H.AGE,H.AGEUNIT  FROM C_LTMEDORDEXEC A,C_LONGTERMMEDORD B,T_OFFICE C1,T_OFFICE C2,T_PATIENT_INFO D,C_MEDUSAGE E,C_PERFORMFREQ F ,H_INHOS_RECORD H ,T_CODEX_DETAIL  WHERE A.ISCHARGE=1 AND A.INHOSID=B.INHOSID AND B.INHOSID=H.INHOSID AND B.CURRENTINHOSMARK=H.CURRENTINHOSMARK AND A.EXECOFFICEID=C1.OFFICEID AND A.DIAGNOSEID=D.DIAGNOSEID AND E.USAGEID=B.USAGEID AND F.FREQID=B.FREQID  AND C2.OFFICEID=A.BILLOFOFFICEID AND A.BILLOFOFFICEID=:OFFICE AND A.EXECTYPE=:EXECTYPE AND A.CHILDNO=B.CHILDNO AND A.PARENTNO=B.PARENTNO AND H.INHOSSTATE=0  AND B.ITEMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND (A.EXECDATE > :STARTTIME AND A.EXECDATE <= :ENDTIME) AND B.INVALIDMARK = 0 AND (B.STOPDOCTORID IS NULL or B.STOPDOCTORID ='')  GROUP BY A.UNITPRICE,B.AMOUNT,B.OCCURDATE,B.INHOSID,B.CURRENTINHOSMARK,B.PARENTNO,B.CHILDNO, B.DOSE,B.DOSEUNIT,B.MEDORD,B.DIAGNOSEID,A.EXECTYPE,  E.MEDUSAGE,F.PERFORMFREQ,B.ITEMNO, B.MEDORDTYPE,B.EXECOFFICEID, D.PATIENTNAME,D.SEX,C1.OFFICE,C2.OFFICE,H.OFFICEBEDID,T_CODEX_DETAIL.SPECS,H.AGE,H.AGEUNIT  UNION ALL  SELECT A.UNITPRICE,B.AMOUNT,B.OCCURDATE,B.INHOSID,B.CURRENTINHOSMARK,B.PARENTNO,B.CHILDNO, B.DOSE,B.DOSEUNIT,T_CODEX_DETAIL.SPECS,B.MEDORD,B.DIAGNOSEID,A.EXECTYPE,  E.MEDUSAGE,F.PERFORMFREQ,B.ITEMNO, B.MEDORDTYPE,SUM(B.TOTALAMOUNT) AS TOTALAMOUNT, B.EXECOFFICEID, D.PATIENTNAME,D.SEX, '' AS OFFICE,t.office as INHOSOFFICE,H.OFFICEBEDID,H.AGE,H.AGEUNIT  FROM C_LTMEDORDEXEC A,C_LONGTERMMEDORD B,T_PATIENT_INFO D,C_MEDUSAGE E,C_PERFORMFREQ F ,H_INHOS_RECORD H ,T_CODEX_DETAIL,t_office t  WHERE A.ISCHARGE=-1 AND A.INHOSID=B.INHOSID AND H.INHOSOFFICEID=:OFFICE AND A.EXECTYPE=:EXECTYPE AND B.INHOSID=H.INHOSID AND B.CURRENTINHOSMARK=H.CURRENTINHOSMARK AND A.DIAGNOSEID=D.DIAGNOSEID AND E.USAGEID=B.USAGEID AND F.FREQID=B.FREQID  AND A.CHILDNO=B.CHILDNO AND A.PARENTNO=B.PARENTNO AND H.INHOSSTATE=0 and t.officeid=h.INHOSOFFICEID  AND B.ITEMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO AND (A.EXECDATE > :STARTTIME AND A.EXECDATE <= :ENDTIME) AND B.INVALIDMARK = 0 AND (B.STOPDOCTORID IS NULL or B.STOPDOCTORID ='')  GROUP BY A.UNITPRICE,t.office,B.AMOUNT,B.OCCURDATE,B.INHOSID,B.CURRENTINHOSMARK,B.PARENTNO,B.CHILDNO, B.DOSE,B.DOSEUNIT,B.MEDORD,B.DIAGNOSEID,A.EXECTYPE,  E.MEDUSAGE,F.PERFORMFREQ,B.ITEMNO, B.MEDORDTYPE,B.EXECOFFICEID, D.PATIENTNAME,D.SEX,H.OFFICEBEDID,T_CODEX_DETAIL.SPECS,H.AGE,H.AGEUNIT  ) T  GROUP BY OFFICEBEDID,PARENTNO,CHILDNO,UNITPRICE,AMOUNT,OCCURDATE,INHOSID,CURRENTINHOSMARK, DOSE,DOSEUNIT,DIAGNOSEID,EXECTYPE,TOTALAMOUNT,MEDORD,  MEDUSAGE,PERFORMFREQ,ITEMNO, MEDORDTYPE,EXECOFFICEID, PATIENTNAME,SEX,OFFICE,INHOSOFFICE,SPECS,AGE,AGEUNIT  ORDER BY OFFICEBEDID,INHOSID,PARENTNO";
                    parameters.Add(":OFFICE", officeID);
                    parameters.Add(":EXECTYPE", strType);
                    // Both bounds are parsed with Convert.ToDateTime under the current culture. A
                    // null string becomes DateTime.MinValue, and unparseable text throws a
                    // FormatException that is rethrown as a LogonException.
                    parameters.Add(":STARTTIME", Convert.ToDateTime(strStartTime));
                    parameters.Add(":ENDTIME", Convert.ToDateTime(strEndTime));
                }
                else if (strType == "格式3")
                {
                    // Reads order lines directly, with no execution records. It keeps lines whose
                    // usage TYPE is '静滴' for patients in the office's ward, with OCCURDATE in
                    // (start, end]. MEDORD is replaced by the drug's trade name. UNITPRICE,
                    // AMOUNT, EXECTYPE and OFFICE are not selected in this shape.
                    sqlCommandText = " SELECT B.OCCURDATE,B.INHOSID,H.AGE,H.AGEUNIT,B.CURRENTINHOSMARK,B.PARENTNO,B.CHILDNO, B.DOSE,B.DOSEUNIT,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.TRADENAME AS MEDORD,B.DIAGNOSEID,  E.MEDUSAGE,F.PERFORMFREQ,B.ITEMNO, B.MEDORDTYPE,SUM(B.TOTALAMOUNT) AS TOTALAMOUNT, B.EXECOFFICEID, D.PATIENTNAME,D.SEX,H.OFFICEBEDID  FROM C_LONGTERMMEDORD B,T_PATIENT_INFO D,C_MEDUSAGE E,C_PERFORMFREQ F ,H_INHOS_RECORD H ,T_CODEX_DETAIL  WHERE  B.INHOSID=H.INHOSID AND B.CURRENTINHOSMARK=H.CURRENTINHOSMARK AND B.DIAGNOSEID=D.DIAGNOSEID AND E.USAGEID=B.USAGEID AND F.FREQID=B.FREQID  AND H.INHOSOFFICEID=:OFFICE AND E.TYPE='静滴' AND (B.OCCURDATE > :STARTTIME AND B.OCCURDATE <= :ENDTIME)  AND H.INHOSSTATE=0  AND B.ITEMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO  AND B.INVALIDMARK = 0 AND (B.STOPDOCTORID IS NULL or B.STOPDOCTORID ='')  GROUP BY H.OFFICEBEDID,B.PARENTNO,B.CHILDNO,B.OCCURDATE,B.INHOSID,H.AGE,H.AGEUNIT,B.CURRENTINHOSMARK, B.DOSE,B.DOSEUNIT,T_CODEX_DETAIL.TRADENAME,B.DIAGNOSEID,  E.MEDUSAGE,F.PERFORMFREQ,B.ITEMNO, B.MEDORDTYPE,B.EXECOFFICEID, D.PATIENTNAME,D.SEX,T_CODEX_DETAIL.SPECS  ORDER BY B.INHOSID,H.OFFICEBEDID,B.PARENTNO,B.CHILDNO ";
                    parameters.Add(":OFFICE", officeID);
                    parameters.Add(":STARTTIME", Convert.ToDateTime(strStartTime));
                    parameters.Add(":ENDTIME", Convert.ToDateTime(strEndTime));
                }
                // Both query shapes fill the same typed VeinDroppingBillData under the table name
                // "VEINDROPPINGBILL", so they share one table definition.
                EntityData.His.Doctor.VeinDroppingBillData eData = new EntityData.His.Doctor.VeinDroppingBillData();
                data.ExecuteDataset(sqlCommandText, parameters, eData, "VEINDROPPINGBILL");
                return eData; 
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

        }

        /// <summary>
        /// 查询指定住院时,在病人医嘱表C_LONGTERMMEDORD的基础上关联很多表后查出的静脉滴注单信息集合
        /// </summary>
        /// <param name="strInhosID">住院号</param>
        /// <param name="strType">静滴、口服、注射、格式3</param>
        /// <param name="strStartTime">开始时间</param>
        /// <param name="strEndTime">结束时间</param>
        /// <returns>所有静脉滴注单信息的数据集合</returns>
        public DataSet FindAllVeinDroppingBillWithInHosID(string strInhosID, string strType,string strStartTime, string strEndTime)
        {
            try
            {
                QueryParameterCollection parameters = new QueryParameterCollection();
                string sqlCommandText = "";
                // This follows the same type switch as the office version, keyed by one
                // in-hospital ID instead of an office.
                if (strType == "静滴" || strType == "口服" || strType == "注射")
                {
                    // A single query with no UNION. It accepts any ISCHARGE value other than 2 and
                    // 0, so both 1 and -1 rows appear together. INHOSOFFICE always comes from the
                    // patient's ward, and no executing-office column is returned. The (start, end]
                    // EXECDATE window and the per-execution SUM of TOTALAMOUNT work as in the
                    // office query.
                    sqlCommandText = " SELECT A.UNITPRICE,B.OCCURDATE,B.AMOUNT,B.INHOSID,H.AGE,H.AGEUNIT,B.CURRENTINHOSMARK,B.PARENTNO,B.CHILDNO, B.DOSE,B.DOSEUNIT,B.MEDORD,T_CODEX_DETAIL.SPECS,B.DIAGNOSEID,A.EXECTYPE,  E.MEDUSAGE,F.PERFORMFREQ,B.ITEMNO, B.MEDORDTYPE,SUM(B.TOTALAMOUNT) AS TOTALAMOUNT, B.EXECOFFICEID, D.PATIENTNAME,D.SEX,H.OFFICEBEDID,t.office as INHOSOFFICE  FROM C_LTMEDORDEXEC A,C_LONGTERMMEDORD B,T_PATIENT_INFO D,C_MEDUSAGE E,C_PERFORMFREQ F,H_INHOS_RECORD H,T_CODEX_DETAIL,t_office t  WHERE A.ISCHARGE<>2 and A.ISCHARGE<>0 AND A.INHOSID=B.INHOSID AND B.INHOSID=H.INHOSID AND B.CURRENTINHOSMARK=H.CURRENTINHOSMARK  AND A.DIAGNOSEID=D.DIAGNOSEID AND E.USAGEID=B.USAGEID  AND F.FREQID=B.FREQID and h.INHOSOFFICEID=t.officeid  AND B.INHOSID=:INHOSID AND A.EXECTYPE=:EXECTYPE AND (A.EXECDATE > :STARTTIME AND A.EXECDATE <= :ENDTIME) AND A.CHILDNO=B.CHILDNO AND A.PARENTNO=B.PARENTNO  AND H.INHOSSTATE=0  AND B.ITEMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO  AND B.INVALIDMARK = 0 AND (B.STOPDOCTORID IS NULL or B.STOPDOCTORID ='') GROUP BY H.OFFICEBEDID,B.PARENTNO,B.CHILDNO,A.UNITPRICE,t.office,B.OCCURDATE,H.AGE,H.AGEUNIT,B.AMOUNT,B.INHOSID,B.CURRENTINHOSMARK, B.DOSE,B.DOSEUNIT,B.MEDORD,T_CODEX_DETAIL.SPECS,B.DIAGNOSEID,A.EXECTYPE,  E.MEDUSAGE,F.PERFORMFREQ,B.ITEMNO, B.MEDORDTYPE,B.EXECOFFICEID, D.PATIENTNAME,D.SEX  ORDER BY H.OFFICEBEDID,B.PARENTNO ";
                    parameters.Add(":INHOSID", strInhosID);
                    parameters.Add(":EXECTYPE", strType);
                    parameters.Add(":STARTTIME", Convert.ToDateTime(strStartTime));
                    // Parsing of the bounds follows the same rules as in the office version.
                    parameters.Add(":ENDTIME", Convert.ToDateTime(strEndTime));
                }
                else if (strType == "格式3")
                {
                    // This is the "格式3" shape for one patient: order lines with usage TYPE '静滴'
                    // and OCCURDATE in (start, end], with MEDORD taken from the drug's trade name.
                    // Rows are sorted by INHOSID, then bed and PARENTNO.
                    sqlCommandText = " SELECT B.OCCURDATE,H.AGE,H.AGEUNIT,B.INHOSID,B.CURRENTINHOSMARK,B.PARENTNO,B.CHILDNO, B.DOSE,B.DOSEUNIT,T_CODEX_DETAIL.TRADENAME AS MEDORD,T_CODEX_DETAIL.SPECS,B.DIAGNOSEID,  E.MEDUSAGE,F.PERFORMFREQ,B.ITEMNO, B.MEDORDTYPE,SUM(B.TOTALAMOUNT) AS TOTALAMOUNT, B.EXECOFFICEID, H.OFFICEBEDID ,D.PATIENTNAME,D.SEX  FROM C_LONGTERMMEDORD B,C_MEDUSAGE E,C_PERFORMFREQ F,H_INHOS_RECORD H,T_CODEX_DETAIL,T_PATIENT_INFO D  WHERE  B.INHOSID=H.INHOSID AND B.CURRENTINHOSMARK=H.CURRENTINHOSMARK AND E.USAGEID=B.USAGEID  AND F.FREQID=B.FREQID AND B.DIAGNOSEID=D.DIAGNOSEID  AND B.INHOSID=:INHOSID AND E.TYPE='静滴'  AND (B.OCCURDATE > :STARTTIME AND B.OCCURDATE <= :ENDTIME)  AND H.INHOSSTATE=0  AND B.ITEMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO  AND B.INVALIDMARK = 0 AND (B.STOPDOCTORID IS NULL or B.STOPDOCTORID ='') GROUP BY H.OFFICEBEDID,B.PARENTNO,B.CHILDNO,B.OCCURDATE,H.AGE,H.AGEUNIT,B.INHOSID,B.CURRENTINHOSMARK, B.DOSE,B.DOSEUNIT,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,B.DIAGNOSEID,  E.MEDUSAGE,F.PERFORMFREQ,B.ITEMNO, B.MEDORDTYPE,B.EXECOFFICEID,D.PATIENTNAME,D.SEX  ORDER BY B.INHOSID,H.OFFICEBEDID,B.PARENTNO ";
                    parameters.Add(":INHOSID", strInhosID);
                    parameters.Add(":STARTTIME", Convert.ToDateTime(strStartTime));
                    parameters.Add(":ENDTIME", Convert.ToDateTime(strEndTime));
                }
                // The result goes into the same typed table as in the office query, whichever
                // branch ran.
                EntityData.His.Doctor.VeinDroppingBillData eData = new EntityData.His.Doctor.VeinDroppingBillData();
                data.ExecuteDataset(sqlCommandText, parameters, eData, "VEINDROPPINGBILL");
                return eData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion
	}
}
