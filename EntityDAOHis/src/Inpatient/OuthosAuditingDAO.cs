/*
 * Reads and writes discharge-audit rows in H_OUTHOSAUDITING and builds reporting DataSets from the
 * inpatient, leave-hospital, charge-detail and drug-record tables. Every method goes through the
 * IDataAccess in the data field, and only the second constructor sets that field, so callers must
 * supply it before any call. The three write methods run one parameterized statement for each row
 * of the DataSet's H_OUTHOSAUDITING table. The finders and reports run fixed SQL with bound
 * parameters and return DataSets, some holding several named tables filled one after another. Any
 * failure inside a method's try block is rethrown as LogonException, keeping the original message
 * and the caught exception as its inner exception.
 */
using System;
//DataAccessNamespace
using Sylatro.Data;
using System.Data;


using Sylatro.Framework;
using Sylatro.ExceptionManagement;

using EntityData.His.Inpatient;
namespace EntityDAO.His.Inpatient
{
    /// <summary>
    /// Data-access object for discharge audit records, keyed by the pair INHOSID and INHOSTIMES,
    /// plus read-only report queries that join that table and its neighbours.
    /// </summary>
    public class OuthosAuditingDAO : IEntityDAO
    {
        #region 联合查询类
        /// <summary>
        /// Shared by every method; stays null unless the second constructor was used.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// Leaves data null, so any later call fails inside its try block and surfaces as a
        /// LogonException that wraps a NullReferenceException.
        /// </summary>
        public OuthosAuditingDAO()
        {
        }
        /// <summary>
        /// The only way to give the instance a working data layer; the instance keeps the reference
        /// it is given and uses it for every query.
        /// </summary>
        public OuthosAuditingDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion

        #region 基本方法
        /// <summary>
        /// 新增操作
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                // All seventeen columns are written, including both key columns INHOSID and
                // INHOSTIMES, so each inserted row must carry the full key.
                ss.SqlString = "INSERT INTO H_OUTHOSAUDITING (DISEASECODE,HOSPITALLEVEL,INHOSID,INHOSTIMES,OPERATECODE,OUTHOSAUDITDATE,OUTHOSSTATE,TRANSFERHOSPITAL,ALLPAY,CASHPAY,ACCOUNTPAY,MEDICINECODE,DIAGNOSEID,OUTHOSDISEASE,OUTHOSOFFICEID,FEETYPEID,OUTHOSCOSTDATE) values (@DISEASECODE,@HOSPITALLEVEL,@INHOSID,@INHOSTIMES,@OPERATECODE,@OUTHOSAUDITDATE,@OUTHOSSTATE,@TRANSFERHOSPITAL,@ALLPAY,@CASHPAY,@ACCOUNTPAY,@MEDICINECODE,@DIAGNOSEID,@OUTHOSDISEASE,@OUTHOSOFFICEID,@FEETYPEID,@OUTHOSCOSTDATE)";
                // Each pair gives a SQL placeholder and, as its second argument, the name of a row
                // column with the same spelling; the row handed to ExecuteNonQuery is expected to
                // have every one of these columns.
                ss.ParamFields = new ParamField[]{  new ParamField("@DISEASECODE", "DISEASECODE"),
 new ParamField("@HOSPITALLEVEL", "HOSPITALLEVEL"),
 new ParamField("@INHOSID", "INHOSID"),
 new ParamField("@INHOSTIMES", "INHOSTIMES"),
 new ParamField("@OPERATECODE", "OPERATECODE"),
 new ParamField("@OUTHOSAUDITDATE", "OUTHOSAUDITDATE"),
 new ParamField("@OUTHOSSTATE", "OUTHOSSTATE"),
 new ParamField("@TRANSFERHOSPITAL", "TRANSFERHOSPITAL"),
 new ParamField("@ALLPAY", "ALLPAY"),
 new ParamField("@CASHPAY", "CASHPAY"),
 new ParamField("@ACCOUNTPAY", "ACCOUNTPAY"),
 new ParamField("@MEDICINECODE", "MEDICINECODE"),
 new ParamField("@DIAGNOSEID", "DIAGNOSEID"),
 new ParamField("@OUTHOSDISEASE", "OUTHOSDISEASE"),
 new ParamField("@OUTHOSOFFICEID", "OUTHOSOFFICEID"),
 new ParamField("@FEETYPEID", "FEETYPEID"),
 new ParamField("@OUTHOSCOSTDATE", "OUTHOSCOSTDATE")
 };
                // If the DataSet has no table named H_OUTHOSAUDITING, Tables returns null and
                // reading Rows throws, which the catch wraps; an empty table runs no statement at
                // all.
                foreach (DataRow rowconfig1 in entityData.Tables["H_OUTHOSAUDITING"].Rows)
                {
                    // Rows run one by one with the same SqlStruct; a failure stops the loop, and
                    // rows before it have already been passed to ExecuteNonQuery.
                    data.ExecuteNonQuery(rowconfig1, ss);
                }
            }
            catch (Exception ex)
            {
                // Only the message and the inner exception carry the cause; the caller sees
                // LogonException whatever the data layer threw.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 修改操作
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                // The key columns appear only in the WHERE clause, so an update never changes a
                // record's INHOSID or INHOSTIMES; to move a record to another key, delete it and
                // insert it again.
                ss.SqlString = "UPDATE H_OUTHOSAUDITING SET DISEASECODE=@DISEASECODE,HOSPITALLEVEL=@HOSPITALLEVEL,OPERATECODE=@OPERATECODE,OUTHOSAUDITDATE=@OUTHOSAUDITDATE,OUTHOSSTATE=@OUTHOSSTATE,TRANSFERHOSPITAL=@TRANSFERHOSPITAL,ALLPAY=@ALLPAY,CASHPAY=@CASHPAY,ACCOUNTPAY=@ACCOUNTPAY,MEDICINECODE=@MEDICINECODE,DIAGNOSEID=@DIAGNOSEID,OUTHOSDISEASE=@OUTHOSDISEASE,OUTHOSOFFICEID=@OUTHOSOFFICEID,FEETYPEID=@FEETYPEID,OUTHOSCOSTDATE=@OUTHOSCOSTDATE WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES";
                // Both key columns must be listed here even though they are not set, because the
                // WHERE clause binds them from the same row.
                ss.ParamFields = new ParamField[]{  new ParamField("@DISEASECODE", "DISEASECODE"),
 new ParamField("@HOSPITALLEVEL", "HOSPITALLEVEL"),
 new ParamField("@OPERATECODE", "OPERATECODE"),
 new ParamField("@OUTHOSAUDITDATE", "OUTHOSAUDITDATE"),
 new ParamField("@OUTHOSSTATE", "OUTHOSSTATE"),
 new ParamField("@TRANSFERHOSPITAL", "TRANSFERHOSPITAL"),
 new ParamField("@INHOSID", "INHOSID"),
 new ParamField("@INHOSTIMES", "INHOSTIMES"),
 new ParamField("@ALLPAY", "ALLPAY"),
 new ParamField("@CASHPAY", "CASHPAY"),
 new ParamField("@ACCOUNTPAY", "ACCOUNTPAY"),
 new ParamField("@MEDICINECODE", "MEDICINECODE"),
 new ParamField("@DIAGNOSEID", "DIAGNOSEID"),
 new ParamField("@OUTHOSDISEASE", "OUTHOSDISEASE"),
 new ParamField("@OUTHOSOFFICEID", "OUTHOSOFFICEID"),
 new ParamField("@FEETYPEID", "FEETYPEID"),
 new ParamField("@OUTHOSCOSTDATE", "OUTHOSCOSTDATE")
 };
                // Each row updates whatever rows in the table share its INHOSID and INHOSTIMES; a
                // row whose key matches nothing changes nothing and raises no error here.
                foreach (DataRow rowconfig1 in entityData.Tables["H_OUTHOSAUDITING"].Rows)
                {
                    data.ExecuteNonQuery(rowconfig1, ss);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除操作
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                // Deletes by the full two-column key, so only the one admission count given by
                // INHOSTIMES is removed, not the whole stay.
                ss.SqlString = "DELETE FROM H_OUTHOSAUDITING WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES";
                ss.ParamFields = new ParamField[]{  new ParamField("@INHOSID", "INHOSID"),
 new ParamField("@INHOSTIMES", "INHOSTIMES")
 };
                // Only the two key columns of each row are read; the other columns in the DataSet
                // are ignored for deletion.
                foreach (DataRow rowconfig1 in entityData.Tables["H_OUTHOSAUDITING"].Rows)
                {
                    data.ExecuteNonQuery(rowconfig1, ss);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 主键查找
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                string strSql = "";
                // Matching on INHOSID alone can return several rows, one per INHOSTIMES.
                strSql = "SELECT * from H_OUTHOSAUDITING WHERE INHOSID=@INHOSID";
                QueryParameterCollection queryParams = new QueryParameterCollection(1);
                ;
                // The value is the stay id (INHOSID), the leading key: every audit record of
                // that stay is returned, whatever its INHOSTIMES.
                queryParams.Add("@INHOSID", strKeyValue);
                OuthosAuditingData ds = new OuthosAuditingData();
                // Fills the typed OuthosAuditingData under the table name H_OUTHOSAUDITING, the
                // same name the write methods read from, so the result can be edited and passed
                // back to updateEntity.
                data.ExecuteDataset(strSql, queryParams, ds, "H_OUTHOSAUDITING");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 主键查找
        /// </summary>
        public DataSet FindByPrimaryKey(string InhosID, string InhosTimes)
        {
            try
            {
                SqlStruct ss = new SqlStruct();
                string strSql = "";
                // Narrows to a single admission by binding both key columns.
                strSql = "SELECT * from H_OUTHOSAUDITING WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES";
                QueryParameterCollection queryParams = new QueryParameterCollection(2);
                ;
                queryParams.Add("@INHOSID", InhosID);
                // InhosTimes is converted before binding: "3" becomes 3, null becomes 0, and
                // non-numeric text throws a FormatException, which the catch wraps.
                queryParams.Add("@INHOSTIMES", Convert.ToInt32(InhosTimes));
                OuthosAuditingData ds = new OuthosAuditingData();
                data.ExecuteDataset(strSql, queryParams, ds, "H_OUTHOSAUDITING");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查找出院审核信息
        /// </summary>
        public DataSet FindOutAuditingDetail(string InhosID, int InhosTimes)
        {
            string strsql = "";
            DataSet du = new DataSet();
            // Three branches share one column layout and are joined with UNION ALL: charge lines
            // whose REPORTITEM contains '材料', other charge lines whose REPORTITEM contains neither
            // '材料' nor '药', and drug lines from H_LEAVEHOSLEECHDOM_RECORD. Charge branches fix
            // SPECS to '' and LEECHDOMNAME to 9, and map SUBJECTID to SUMMARY, so '0007' gives 6;
            // a SUBJECTID outside the listed ones gives NULL, since that CASE has no ELSE. The
            // drug branch fixes SUMMARY to 9 and maps LEECHDOMCLASS to 1, 2 or 9. The WHERE test
            // on D.REPORTITEM drops charge lines with no D_SUMMARY_INFO match despite the LEFT
            // JOIN.
            strsql = " SELECT HLD.ITEMID,'' AS SPECS,D.UNIT,HLD.UNITPRICE,HLD.AMOUNT,HLD.MONEY,D.CHARGEITEM,TC.CHECKTYPE,TU.USERNAME,HLD.OPERATEDATE,9 AS LEECHDOMNAME, D.REPORTITEM,  CASE WHEN D.SUBJECTID='0005' THEN 9 WHEN D.SUBJECTID='0006' THEN 4  WHEN D.SUBJECTID='0007' THEN 6 WHEN D.SUBJECTID='0008' THEN 6  WHEN D.SUBJECTID='0009' THEN 3 WHEN D.SUBJECTID='0010' THEN 9  WHEN D.SUBJECTID='0011' THEN 8 WHEN D.SUBJECTID='0012' THEN 5  WHEN D.SUBJECTID='0013' THEN 7 END AS SUMMARY  FROM H_LEAVEHOSCHARGE_DETAIL HLD  LEFT JOIN D_SUMMARY_INFO D ON D.ITEMID = HLD.ITEMID  LEFT JOIN T_CHECK_TYPE TC ON TC.CHECKID=HLD.MEDICARETYPE  LEFT JOIN T_USERS TU ON TU.USERID = HLD.BILLOFDOCTORID  WHERE HLD.INHOSID=@INHOSID AND D.REPORTITEM LIKE '%材料%'  AND CURRENTINHOSMARK  IN (SELECT CURRENTINHOSMARK FROM H_LEAVEHOS_RECORD WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES)  UNION ALL  SELECT HLD.ITEMID,'' AS SPECS,D.UNIT,HLD.UNITPRICE,HLD.AMOUNT,HLD.MONEY,D.CHARGEITEM,TC.CHECKTYPE,TU.USERNAME,HLD.OPERATEDATE,9 AS LEECHDOMNAME, D.REPORTITEM,  CASE WHEN D.SUBJECTID='0005' THEN 9 WHEN D.SUBJECTID='0006' THEN 4  WHEN D.SUBJECTID='0007' THEN 6 WHEN D.SUBJECTID='0008' THEN 6  WHEN D.SUBJECTID='0009' THEN 3 WHEN D.SUBJECTID='0010' THEN 9  WHEN D.SUBJECTID='0011' THEN 8 WHEN D.SUBJECTID='0012' THEN 5  WHEN D.SUBJECTID='0013' THEN 7 END AS SUMMARY  FROM H_LEAVEHOSCHARGE_DETAIL HLD  LEFT JOIN D_SUMMARY_INFO D ON D.ITEMID = HLD.ITEMID  LEFT JOIN T_CHECK_TYPE TC ON TC.CHECKID=HLD.MEDICARETYPE  LEFT JOIN T_USERS TU ON TU.USERID = HLD.BILLOFDOCTORID  WHERE HLD.INHOSID=@INHOSID AND D.REPORTITEM NOT LIKE '%材料%' AND D.REPORTITEM NOT LIKE '%药%'  AND CURRENTINHOSMARK  IN (SELECT CURRENTINHOSMARK FROM H_LEAVEHOS_RECORD WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES)  UNION ALL  SELECT TC.BARCODE AS ITEMID,TC.SPECS, TC.UNIT,HLD.UNITPRICE,HLD.AMOUNT,HLD.MONEY,TC.TRADENAME AS CHARGEITEM,TM.MEDICARECLASS AS CHECKTYPE,TU.USERNAME,HLD.OPERATEDATE,  CASE WHEN TCO.LEECHDOMCLASS='西药' THEN 1 WHEN TCO.LEECHDOMCLASS='中成药' THEN 2 WHEN TCO.LEECHDOMCLASS='中草药' THEN 2 ELSE 9 END  AS LEECHDOMNAME, TCO.LEECHDOMCLASS AS REPORTITEM,9 AS SUMMARY  FROM H_LEAVEHOSLEECHDOM_RECORD HLD  LEFT JOIN T_MEDICARE_CLASS TM ON TM.MEDICAREID=HLD.MEDICARETYPE  LEFT JOIN T_CODEX_DETAIL TC ON TC.LEECHDOMDETAILNO=HLD.LEECHDOMNO  LEFT JOIN T_CODEX TCO ON TCO.LEECHDOMNO=TC.LEECHDOMNO  LEFT JOIN T_USERS TU ON TU.USERID = HLD.BILLOFDOCTORID  WHERE HLD.INHOSID=@INHOSID AND HLD.CURRENTINHOSMARK  IN (SELECT CURRENTINHOSMARK FROM H_LEAVEHOS_RECORD WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES) ";
            // Every branch limits rows to the CURRENTINHOSMARK values that H_LEAVEHOS_RECORD holds
            // for the given stay and admission count, so both values must be bound.
            QueryParameterCollection queryParams = new QueryParameterCollection(2);
            queryParams.Add(":INHOSID", InhosID);
            queryParams.Add(":INHOSTIMES", InhosTimes);
            try
            {
                // No table name is passed, so callers read the result by the name ExecuteDataset
                // gives the table it fills.
                data.ExecuteDataset(strsql, queryParams, du);
                return du;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查找出院审核总价
        /// </summary>
        public DataSet FindTotalMoney(string InhosID, int InhosTimes)
        {
            string strsql = "";
            DataSet du = new DataSet();
            // An aggregate with no GROUP BY returns one row even when nothing matches, so the
            // result always has three rows in the order '材料', '项目', '药品', and TOTAL is NULL for a
            // category with no lines. Charge branches use INNER JOIN, so a charge line without a
            // D_SUMMARY_INFO row counts in neither charge total. The drug branch joins no codex
            // tables, so every drug line of the admission is summed.
            strsql = " SELECT SUM(MONEY) AS TOTAL,'材料' AS TOTALNAME  FROM H_LEAVEHOSCHARGE_DETAIL HLD  INNER JOIN D_SUMMARY_INFO D ON D.ITEMID = HLD.ITEMID  WHERE HLD.INHOSID=@INHOSID AND D.REPORTITEM LIKE '%材料%'  AND CURRENTINHOSMARK  IN (SELECT CURRENTINHOSMARK FROM H_LEAVEHOS_RECORD WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES)  UNION ALL  SELECT SUM(MONEY) AS TOTAL,'项目' AS TOTALNAME  FROM H_LEAVEHOSCHARGE_DETAIL HLD  INNER JOIN D_SUMMARY_INFO D ON D.ITEMID = HLD.ITEMID  WHERE HLD.INHOSID=@INHOSID AND D.REPORTITEM NOT LIKE '%材料%' AND D.REPORTITEM NOT LIKE '%药%'  AND CURRENTINHOSMARK  IN (SELECT CURRENTINHOSMARK FROM H_LEAVEHOS_RECORD WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES)  UNION ALL  SELECT  SUM(MONEY) AS TOTAL,'药品' AS TOTALNAME  FROM H_LEAVEHOSLEECHDOM_RECORD HLD  WHERE HLD.INHOSID=@INHOSID AND HLD.CURRENTINHOSMARK  IN (SELECT CURRENTINHOSMARK FROM H_LEAVEHOS_RECORD WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES) ";
            QueryParameterCollection queryParams = new QueryParameterCollection(2);
            queryParams.Add(":INHOSID", InhosID);
            queryParams.Add(":INHOSTIMES", InhosTimes);
            try
            {
                // Each row's TOTAL can be matched to the detail rows of FindOutAuditingDetail,
                // which splits lines with the same REPORTITEM and CURRENTINHOSMARK filters.
                data.ExecuteDataset(strsql, queryParams, du);
                return du;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查找出院审核分类核算信息
        /// </summary>
        public DataSet FindDetailMoney(string InhosID, int InhosTimes)
        {
            // Unlike FindTotalMoney, GROUP BY returns no row for a branch with no matching lines,
            // so the result can hold anywhere from zero rows upward. Example: charge lines with
            // REPORTITEM '治疗费' summing 120 and '手术费' summing 80 give the rows (120, 6) and (80,
            // 7); drug classes '中成药' at 50 and '中草药' at 30 give two rows, each with SUMMARY 2.
            string strsql = "";
            DataSet du = new DataSet();
            // Each branch groups by report item or drug class and maps it to a SUMMARY code. In
            // the material branch, items outside the six listed names get 9. UNION ALL keeps every
            // group's row, also where two groups with the same SUMMARY code have equal sums.
            strsql = " SELECT SUM(MONEY) AS TOTAL,  CASE WHEN D.REPORTITEM='治疗费' THEN 6 WHEN D.REPORTITEM='手术费' THEN 7 WHEN D.REPORTITEM='床位费' THEN 8 WHEN D.REPORTITEM='化验费' THEN 5 WHEN D.REPORTITEM='检查费' THEN 3 WHEN D.REPORTITEM='诊查费' THEN 4 ELSE 9 END AS SUMMARY  FROM H_LEAVEHOSCHARGE_DETAIL HLD  INNER JOIN D_SUMMARY_INFO D ON D.ITEMID = HLD.ITEMID  WHERE HLD.INHOSID=@INHOSID AND D.REPORTITEM LIKE '%材料%'  AND CURRENTINHOSMARK  IN (SELECT CURRENTINHOSMARK FROM H_LEAVEHOS_RECORD WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES)  GROUP BY REPORTITEM  UNION ALL  SELECT SUM(MONEY) AS TOTAL,  CASE WHEN D.REPORTITEM='治疗费' THEN 6 WHEN D.REPORTITEM='手术费' THEN 7 WHEN D.REPORTITEM='床位费' THEN 8 WHEN D.REPORTITEM='化验费' THEN 5 WHEN D.REPORTITEM='检查费' THEN 3 WHEN D.REPORTITEM='诊查费' THEN 4 ELSE 9 END AS SUMMARY  FROM H_LEAVEHOSCHARGE_DETAIL HLD  INNER JOIN D_SUMMARY_INFO D ON D.ITEMID = HLD.ITEMID  WHERE HLD.INHOSID=@INHOSID AND D.REPORTITEM NOT LIKE '%材料%' AND D.REPORTITEM NOT LIKE '%药%'  AND CURRENTINHOSMARK  IN (SELECT CURRENTINHOSMARK FROM H_LEAVEHOS_RECORD WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES)  GROUP BY REPORTITEM  UNION ALL  SELECT SUM(MONEY) AS TOTAL,CASE WHEN TCO.LEECHDOMCLASS='西药' THEN 1 WHEN TCO.LEECHDOMCLASS='中成药' THEN 2 WHEN TCO.LEECHDOMCLASS='中草药' THEN 2 ELSE 9 END  AS SUMMARY  FROM H_LEAVEHOSLEECHDOM_RECORD HLD  INNER JOIN T_CODEX_DETAIL TC ON TC.LEECHDOMDETAILNO=HLD.LEECHDOMNO  INNER JOIN T_CODEX TCO ON TCO.LEECHDOMNO=TC.LEECHDOMNO  WHERE HLD.INHOSID=@INHOSID AND HLD.CURRENTINHOSMARK  IN (SELECT CURRENTINHOSMARK FROM H_LEAVEHOS_RECORD WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES)  GROUP BY LEECHDOMCLASS ";
            QueryParameterCollection queryParams = new QueryParameterCollection(2);
            queryParams.Add(":INHOSID", InhosID);
            queryParams.Add(":INHOSTIMES", InhosTimes);
            try
            {
                data.ExecuteDataset(strsql, queryParams, du);
                return du;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 药品费
        /// </summary>
        public DataSet GetTotalYP(DateTime Startdate, DateTime Enddate)
        {
            string strsql = "";
            DataSet ds = new DataSet();
            // Returns one row per rebate type whose name contains '农合', for stays that left in the
            // half-open range from Startdate up to but not including Enddate. A counts ALLPAY with
            // NULL as 0, B repeats the consumption total, and BUCHANGBI is A divided by B: A of
            // 300 over B of 1000 gives 0.3. The name test in WHERE drops rows whose left joins
            // found no rebate type.
            strsql = " SELECT SUM(TOTALCONSUMEMONEY) AS TOTAL,COUNT(*) AS RENSHU,  ROUND(AVG(TOTALCONSUMEMONEY) ,2) AS PINGJUN ,SUM(CASE WHEN ALLPAY IS NULL THEN 0 ELSE ALLPAY END) A,SUM(H.TOTALCONSUMEMONEY) B,  DECIMAL(SUM(CASE WHEN ALLPAY IS NULL THEN 0 ELSE ALLPAY END))/DECIMAL(SUM(H.TOTALCONSUMEMONEY)) AS BUCHANGBI,  HI.REBATEID,TR.REBATENAME FROM H_LEAVEHOS_RECORD H  LEFT JOIN H_INHOSAUDITING HI ON HI.INHOSID=H.INHOSID  LEFT JOIN T_REBATETYPE TR ON TR.REBATEID = HI.REBATEID  LEFT JOIN H_OUTHOSAUDITING HO ON H.INHOSID=HO.INHOSID  WHERE TR.REBATENAME LIKE '%农合%'  AND H.LEAVEHOSDATE >= @STARTDATE AND H.LEAVEHOSDATE<@ENDDATE GROUP BY HI.REBATEID,TR.REBATENAME ";
            QueryParameterCollection queryParams = new QueryParameterCollection(2);
            // The same two parameters serve all five queries below.
            queryParams.Add("@StartDate", Startdate);
            queryParams.Add("@EndDate", Enddate);
            try
            {
                // Each query fills its own named table in the one DataSet; a failure in any later
                // query throws before ds is returned, so the caller gets either all five tables or
                // none.
                data.ExecuteDataset(strsql, queryParams, ds, "tb1");
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            // tbkebao sums drug money only for drugs that have a T_CODEX_COST row for the same
            // rebate id, because that join is INNER.
            strsql = " SELECT SUM( HLD.MONEY) AS BAOXIAOYP,HI.REBATEID,TR.REBATENAME FROM H_LEAVEHOS_RECORD H  LEFT JOIN H_LEAVEHOSLEECHDOM_RECORD HLD ON HLD.INHOSID=H.INHOSID AND HLD.CURRENTINHOSMARK=H.CURRENTINHOSMARK  LEFT JOIN H_INHOSAUDITING HI ON HI.INHOSID=H.INHOSID  LEFT JOIN T_REBATETYPE TR ON TR.REBATEID = HI.REBATEID  INNER JOIN T_CODEX_COST TCC ON TCC.LEECHDOMNO = HLD.LEECHDOMNO  and TCC.REBATEID=TR.REBATEID  WHERE TR.REBATENAME LIKE '%农合%' AND H.LEAVEHOSDATE >= @STARTDATE AND H.LEAVEHOSDATE<@ENDDATE  GROUP BY HI.REBATEID,TR.REBATENAME ";
            try
            {
                data.ExecuteDataset(strsql, queryParams, ds, "tbkebao");
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            // tbTotal is the same drug sum without the T_CODEX_COST restriction, so for each
            // rebate type tbkebao is at most tbTotal.
            strsql = " SELECT SUM( HLD.MONEY) AS BAOXIAOYP,HI.REBATEID,TR.REBATENAME FROM H_LEAVEHOS_RECORD H  LEFT JOIN H_LEAVEHOSLEECHDOM_RECORD HLD ON HLD.INHOSID=H.INHOSID AND HLD.CURRENTINHOSMARK=H.CURRENTINHOSMARK  LEFT JOIN H_INHOSAUDITING HI ON HI.INHOSID=H.INHOSID  LEFT JOIN T_REBATETYPE TR ON TR.REBATEID = HI.REBATEID  WHERE TR.REBATENAME LIKE '%农合%' AND H.LEAVEHOSDATE >= @STARTDATE AND H.LEAVEHOSDATE<@ENDDATE  GROUP BY HI.REBATEID,TR.REBATENAME ";
            try
            {
                data.ExecuteDataset(strsql, queryParams, ds, "tbTotal");
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            // tbkebaoXM applies the same T_CODEX_COST restriction to charge lines, matching its
            // LEECHDOMNO against the charge item's ITEMID.
            strsql = " SELECT SUM(HLD.MONEY) AS BAOXIAOZL,HI.REBATEID,TR.REBATENAME  FROM H_LEAVEHOS_RECORD H  LEFT JOIN H_LEAVEHOSCHARGE_DETAIL HLD ON HLD.INHOSID = H.INHOSID AND HLD.CURRENTINHOSMARK=H.CURRENTINHOSMARK  LEFT JOIN D_SUMMARY_INFO D ON D.ITEMID=HLD.ITEMID  LEFT JOIN H_INHOSAUDITING HI ON HI.INHOSID=H.INHOSID  LEFT JOIN T_REBATETYPE TR ON TR.REBATEID = HI.REBATEID  INNER JOIN T_CODEX_COST TCC ON TCC.LEECHDOMNO = D.ITEMID and TCC.REBATEID=TR.REBATEID  WHERE TR.REBATENAME LIKE '%农合%' AND H.LEAVEHOSDATE >= @STARTDATE AND H.LEAVEHOSDATE<@ENDDATE  GROUP BY HI.REBATEID,TR.REBATENAME ";
            try
            {
                data.ExecuteDataset(strsql, queryParams, ds, "tbkebaoXM");
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            // tbTotalXM sums charge lines whose REPORTITEM does not contain '药'; tbkebaoXM above
            // has no such REPORTITEM test.
            strsql = " SELECT SUM(HLD.MONEY) AS BAOXIAOZL,HI.REBATEID,TR.REBATENAME  FROM H_LEAVEHOS_RECORD H  LEFT JOIN H_LEAVEHOSCHARGE_DETAIL HLD ON HLD.INHOSID = H.INHOSID AND HLD.CURRENTINHOSMARK=H.CURRENTINHOSMARK  LEFT JOIN D_SUMMARY_INFO D ON D.ITEMID=HLD.ITEMID  LEFT JOIN H_INHOSAUDITING HI ON HI.INHOSID=H.INHOSID  LEFT JOIN T_REBATETYPE TR ON TR.REBATEID = HI.REBATEID  WHERE TR.REBATENAME LIKE '%农合%' and REPORTITEM not LIKE '%药%' AND H.LEAVEHOSDATE >=  @STARTDATE AND H.LEAVEHOSDATE<@ENDDATE  GROUP BY HI.REBATEID,TR.REBATENAME ";
            try
            {
                data.ExecuteDataset(strsql, queryParams, ds, "tbTotalXM");
                // The five tables are tb1, tbkebao, tbTotal, tbkebaoXM and tbTotalXM, and callers
                // read them by these names.
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 汇总分析
        /// </summary>
        public DataSet GetData(string TYPEID)
        {
            string strsql = "";
            DataSet ds = new DataSet();

            // FENBU lists inpatient stays whose audit rebate id equals TYPEID, ordered by office;
            // the equality test in WHERE drops stays with no H_INHOSAUDITING row despite the LEFT
            // JOIN.
            strsql = " SELECT H.INHOSID,SS.SICKNESSNAME,H.ENTERHOSDATE,H.TOTALCONSUMEMONEY,  TP.PATIENTNAME,TP.ADDRESS,TF.OFFICE,HI.REBATEID FROM H_INHOS_RECORD H  LEFT JOIN T_OFFICE TF ON TF.OFFICEID= H.INHOSOFFICEID  LEFT JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID = H.DIAGNOSEID  LEFT JOIN S_SICKNESSCODE SS ON SS.SICKNESSID = H.ENTERHOSDIAGNOSEID  LEFT JOIN H_INHOSAUDITING HI ON HI.INHOSID=H.INHOSID  WHERE HI.REBATEID=@REBATEID  ORDER BY TF.OFFICEID ";
            QueryParameterCollection queryParams = new QueryParameterCollection(1);
            queryParams.Add("@REBATEID", TYPEID);
            try
            {
                data.ExecuteDataset(strsql, queryParams, ds, "FENBU");
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            // XIANQU counts the same set of stays as FENBU, using the same bound REBATEID.
            strsql = " SELECT COUNT(*) FROM H_INHOS_RECORD H  LEFT JOIN H_INHOSAUDITING HI ON HI.INHOSID = H.INHOSID  WHERE HI.REBATEID=@REBATEID ";
            try
            {
                // As in GetTotalYP, a failure here throws before the DataSet is returned,
                // discarding FENBU.
                data.ExecuteDataset(strsql, queryParams, ds, "XIANQU");
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            // TOTAL counts every inpatient record without a filter, so it takes no parameters and
            // uses the overload without a collection.
            strsql = "select COUNT(*) from H_INHOS_RECORD ";
            try
            {
                data.ExecuteDataset(strsql, ds, "TOTAL");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 汇总分析
        /// </summary>
        public DataSet GetData()
        {
            string strsql = "";
            DataSet ds = new DataSet();

            // Selects stays by a rebate type name containing '农合' rather than by one id, and
            // orders by rebate id and then by office so each type's stays come together.
            strsql = " SELECT H.INHOSID,SS.SICKNESSNAME,H.ENTERHOSDATE,H.TOTALCONSUMEMONEY,  TP.PATIENTNAME,TP.ADDRESS,TF.OFFICE,HI.REBATEID,TR.REBATENAME FROM H_INHOS_RECORD H  LEFT JOIN T_OFFICE TF ON TF.OFFICEID= H.INHOSOFFICEID  LEFT JOIN T_PATIENT_INFO TP ON TP.DIAGNOSEID = H.DIAGNOSEID  LEFT JOIN S_SICKNESSCODE SS ON SS.SICKNESSID = H.ENTERHOSDIAGNOSEID  LEFT JOIN H_INHOSAUDITING HI ON HI.INHOSID=H.INHOSID  LEFT JOIN T_REBATETYPE TR ON TR.REBATEID=HI.REBATEID  WHERE TR.REBATENAME LIKE '%农合%'  ORDER BY HI.REBATEID,TF.OFFICEID ";
            try
            {
                data.ExecuteDataset(strsql, ds, "FENBU");
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            // XIANQU here counts by charge kind name through FEETYPEID, not by rebate type as
            // FENBU does, so its count need not equal the number of FENBU rows.
            strsql = " SELECT COUNT(*) FROM H_INHOS_RECORD H  LEFT JOIN S_CHARGE_KIND SCK ON SCK.CHARGEKINDID=H.FEETYPEID  WHERE SCK.CHARGEKIND LIKE '%农合%' ";
            try
            {
                data.ExecuteDataset(strsql, ds, "XIANQU");
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            strsql = "select COUNT(*) from H_INHOS_RECORD ";
            try
            {
                data.ExecuteDataset(strsql, ds, "TOTAL");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 上报综合查询
        /// </summary>
        public DataSet FindLeavehosCost(DateTime starttime, DateTime endtime)
        {
            string strsql = "";
            DataSet ds = new DataSet();
            // Rows whose ALLPAY is NULL are left out before grouping, so NHCOUNT counts only audit
            // rows that have a reimbursed amount. Rows whose FEETYPEID matches no rebate type fall
            // into one group with a NULL REBATENAME. The date range on OUTHOSCOSTDATE includes
            // starttime and excludes endtime.
            strsql = " SELECT SUM(HO.ALLPAY) AS BXTOTAL,TR.REBATENAME,COUNT(*) AS NHCOUNT FROM H_OUTHOSAUDITING HO  LEFT JOIN T_REBATETYPE TR ON TR.CHARGKINDID= HO.FEETYPEID  WHERE HO.OUTHOSCOSTDATE >=@STARTTIME AND HO.OUTHOSCOSTDATE<@ENDTIME AND HO.ALLPAY IS NOT NULL  GROUP BY TR.REBATENAME ";
            QueryParameterCollection queryParams = new QueryParameterCollection(2);
            queryParams.Add("@STARTTIME", starttime);
            queryParams.Add("@ENDTIME", endtime);
            try
            {
                // A single query with no table name, so the result holds one table.
                data.ExecuteDataset(strsql, queryParams, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

    }
}
