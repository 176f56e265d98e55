/*
 * Loads pathology first-page stays, looked up by diagnosis, into the E_PATHOLOGICAL_INSTORAGE
 * table of a new EPathologicalInstorageData, running the SQL through the class's data field. Each
 * overload chooses its SQL by flag. Flag 0 joins the archive table E to first page EP for rows
 * with ISPIGEONHOLE = 2, and any other flag reads EP alone for ISPIGEONHOLE = 0. Every query is a
 * UNION ALL of two branches: one through the leave-hospital record H, the other through the
 * in-hospital record HIR and balance record HBR with OPERATETYPE = 1. The code overloads match
 * EP.ICD_10CODE_0 directly, the spell-no overloads map through S_SICKNESSCODE, and the date
 * overloads add a range on both branches.
 */
using System;
using System.Data.OracleClient;

using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityData.His.Common;

namespace EntityDAO.His.Common
{
	public partial class EPathologicalInstorageDAO : IEntityDAO
	{
        #region 实现接口
        #region EPathologicalConsultationDAO 方面
        /// <summary>
        /// 通过疾病代码查询归档信息
        /// </summary>
        /// <param name="sickenesscode"></param>
        /// <returns></returns>
        public EPathologicalInstorageData QueryPIIbySickenessCode(string sickenesscode,int flag)
        {
            // Every path through the flag test below assigns this before it is executed, so the
            // empty start value is never sent.
            string strSql = "";
            // A new dataset is built on each call and handed to the caller, so results from
            // earlier calls are never mixed in.
            EPathologicalInstorageData dst = new EPathologicalInstorageData();
            // The SQL uses :ICD_10CODE_0 in both UNION ALL branches, and this single entry is the
            // only value supplied for it.
            QueryParameterCollection paramCollection = new QueryParameterCollection(1);	
            // The code is bound exactly as given, with no trimming or case change, so it must
            // match EP.ICD_10CODE_0 character for character.
            paramCollection.Add(":ICD_10CODE_0", sickenesscode);
            try
            {
                // Only 0 selects the archived query; every other value, negative ones included,
                // takes the else branch.
                if (flag == 0)
                {
                    // Both branches link E and EP on INHOSID plus CURRENTINHOSMARK, then reach
                    // T_PATIENT_INFO through DIAGNOSEID. The first branch keeps H rows whose MARK
                    // is NULL through the explicit IS NULL test, because NULL <> '…' is unknown in
                    // SQL and would drop them. UNION ALL does not remove duplicates, so a stay
                    // that satisfies both branches comes back twice. ORDER BY INHOSID sorts the
                    // combined result.
                    strSql = "SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,"
    + "E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEOFFICE AS"
    + " OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,	EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0"
    + "  AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,	T.SEX,	"
    + "T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICAL_INSTORAGE " +
                    " E,H_LEAVEHOS_RECORD  H,E_PATHOLOGICALFIRSTPAGE " +
                    " EP,T_PATIENT_INFO  T WHERE EP.ICD_10CODE_0 = :ICD_10CODE_0 AND EP.ISPIGEONHOLE" +
                    " = 2 AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK " +
                    " AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID " +
                    " = T.DIAGNOSEID AND (H.MARK<>'中途结转' OR H.MARK IS NULL) UNION ALL SELECT E.INHOSID," +
                    " E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW," +
                    " E.MARK,E.STORAGEMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE	AS INHOSDATE," +
                    " EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0	AS " +
                    " OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,	" +
                    " T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICAL_INSTORAGE  E,E_PATHOLOGICALFIRSTPAGE " +
                    " EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T WHERE EP.ICD_10CODE_0" +
                    " = :ICD_10CODE_0 AND	EP.ISPIGEONHOLE = 2 AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK" +
                    " = EP.CURRENTINHOSMARK AND E.INHOSID=HIR.INHOSID AND E.CURRENTINHOSMARK =	HIR.INHOSTIMES" +
                    " AND E.INHOSID=HBR.INHOSID AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID" +
                    " = T.DIAGNOSEID AND HBR.OPERATETYPE = 1 ORDER BY INHOSID ";
                }
                else
                {
                    // The archive table E is not joined here, so these rows have no values for its
                    // columns such as CASENUMBER or INSTORAGEOPTIME. The H and HIR/HBR branches
                    // are built the same way as in the flag 0 query, but use ISPIGEONHOLE = 0.
                    strSql=" SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE," +
                    " EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0" +
                    " AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,	" +
                    " T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE  FROM H_LEAVEHOS_RECORD  H,E_PATHOLOGICALFIRSTPAGE " +
                    " EP,T_PATIENT_INFO  T  WHERE EP.ICD_10CODE_0 = :ICD_10CODE_0 AND EP.ISPIGEONHOLE = 0 AND (H.MARK<>'中途结转' OR H.MARK IS NULL) " +
                    " AND EP.INHOSID = H.INHOSID AND EP.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID = T.DIAGNOSEID " +
                    "  UNION ALL  SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE," +
                    " EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0" +
                    " AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,	" +
                    " T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE  FROM E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR," +
                    " H_BALANCE_RECORD HBR,T_PATIENT_INFO T  WHERE EP.ICD_10CODE_0 = :ICD_10CODE_0" +
                    " AND EP.ISPIGEONHOLE = 0 AND EP.INHOSID=HIR.INHOSID AND EP.CURRENTINHOSMARK =" +
                    " HIR.INHOSTIMES  AND EP.INHOSID=HBR.INHOSID AND EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK" +
                    " AND HIR.DIAGNOSEID = T.DIAGNOSEID AND HBR.OPERATETYPE = 1  ORDER BY INHOSID ";
                }

                // Both flag branches load into the same table name, and the column aliases such as
                // OUTHOSOFFICE, INHOSDATE and REGISTEREDADDRESS give the results the names they
                // are stored under.
                data.ExecuteDataset(strSql, paramCollection, dst, "E_PATHOLOGICAL_INSTORAGE");
                return dst;
            }
            catch (Exception ex)
            {

                // Any failure, including a database error, reaches the caller as a LogonException
                // with the original message and the original exception as its inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过时间段与疾病代码查询归档信息
        /// </summary>
        /// <param name="sickenesscode"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public EPathologicalInstorageData QueryPIIbySickenessCode(string sickenesscode,DateTime BeginDate,DateTime EndDate,int flag)
        {
            // The structure matches the code-only overload; only the two date bounds are added.
            string strSql = "";
            EPathologicalInstorageData dst = new EPathologicalInstorageData();
            // Holds the code and the two date bounds, and each is referenced in both UNION ALL
            // branches.
            QueryParameterCollection paramCollection = new QueryParameterCollection(3);	
            paramCollection.Add(":ICD_10CODE_0", sickenesscode);
            paramCollection.Add(":BEGINDATE",BeginDate);
            // EndDate is rounded up to the last second of its day: an EndDate of any time on day D
            // becomes D 23:59:59, so records through that day pass the <= test. BeginDate is used
            // as given, so a time part on it cuts off the earlier hours of its first day.
            paramCollection.Add(":ENDDATE",Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
            try
            {
                // Same split as the code-only overload: 0 gives archived stays and any other value
                // gives unarchived stays.
                if (flag == 0)
                {
                    // The date range is checked against different columns in the two branches:
                    // EP.LEAVEHOSDATE in the H branch and HBR.BALANCEDATE in the HIR/HBR branch. A
                    // stay can therefore fall inside the range for one branch but not the other.
                    strSql = "SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,"
    + "E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEOFFICE AS"
    + " OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,	EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0"
    + "  AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,	T.SEX,	"
    + "T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICAL_INSTORAGE " +
                    " E,H_LEAVEHOS_RECORD  H,E_PATHOLOGICALFIRSTPAGE " +
                    " EP,T_PATIENT_INFO  T WHERE EP.ICD_10CODE_0 = :ICD_10CODE_0 AND EP.ISPIGEONHOLE" +
                    " = 2 AND EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE AND E.INHOSID = EP.INHOSID" +
                    " AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK" +
                    " AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES" +
                    " AND H.DIAGNOSEID = T.DIAGNOSEID AND (H.MARK<>'中途结转' OR H.MARK IS NULL) " +
                    " UNION ALL SELECT E.INHOSID," +
                    " E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW," +
                    " E.MARK,E.STORAGEMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE	AS INHOSDATE," +
                    " EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0	AS " +
                    " OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,	" +
                    " T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICAL_INSTORAGE  E,E_PATHOLOGICALFIRSTPAGE " +
                    " EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T WHERE EP.ICD_10CODE_0" +
                    " = :ICD_10CODE_0 AND	EP.ISPIGEONHOLE = 2 AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK" +
                    " = EP.CURRENTINHOSMARK AND E.INHOSID=HIR.INHOSID AND E.CURRENTINHOSMARK =	HIR.INHOSTIMES" +
                    " AND E.INHOSID=HBR.INHOSID AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID" +
                    " = T.DIAGNOSEID AND HBR.OPERATETYPE = 1 AND HBR.BALANCEDATE >= :BEGINDATE AND HBR.BALANCEDATE <= :ENDDATE ORDER BY INHOSID ";
                }
                else
                {
                    // Unlike the flag 0 query, both branches here filter on EP.LEAVEHOSDATE, and
                    // HBR.BALANCEDATE is not tested.
                    strSql=" SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE," +
                    " EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0" +
                    " AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,	" +
                    " T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE  FROM H_LEAVEHOS_RECORD  H,E_PATHOLOGICALFIRSTPAGE " +
                    " EP,T_PATIENT_INFO  T  WHERE EP.ICD_10CODE_0 = :ICD_10CODE_0 AND EP.ISPIGEONHOLE = 0 AND (H.MARK<>'中途结转' OR H.MARK IS NULL) " +
                    " AND EP.INHOSID = H.INHOSID AND EP.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID = T.DIAGNOSEID " +
                    " AND EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE  UNION ALL" +
                    "  SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE," +
                    " EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0" +
                    " AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,	" +
                    " T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE  FROM E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR," +
                    " H_BALANCE_RECORD HBR,T_PATIENT_INFO T  WHERE EP.ICD_10CODE_0 = :ICD_10CODE_0" +
                    " AND EP.ISPIGEONHOLE = 0 AND EP.INHOSID=HIR.INHOSID AND EP.CURRENTINHOSMARK =" +
                    " HIR.INHOSTIMES  AND EP.INHOSID=HBR.INHOSID AND EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK" +
                    " AND HIR.DIAGNOSEID = T.DIAGNOSEID AND HBR.OPERATETYPE = 1 AND EP.LEAVEHOSDATE >= :BEGINDATE" +
                    " AND EP.LEAVEHOSDATE <= :ENDDATE ORDER BY INHOSID ";
                }                

                // The result goes into the same table name as every other overload, so callers
                // read the result the same way whichever overload they called.
                data.ExecuteDataset(strSql, paramCollection, dst, "E_PATHOLOGICAL_INSTORAGE");
                return dst;
            }
            catch (Exception ex)
            {

                // Failures are wrapped in LogonException with the inner exception kept, as in the
                // other overloads.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过取整名称与疾病代码查询归档信息
        /// </summary>
        /// <param name="sickenessspellno"></param>
        /// <returns></returns>
        public EPathologicalInstorageData QueryPIIbySicknessSpellno(string sickenessspellno, int flag)
        {
            // The flow is the same as the code-based overloads, but the input is a spell number
            // resolved through S_SICKNESSCODE.
            string strSql = "";
            EPathologicalInstorageData dst = new EPathologicalInstorageData();
            QueryParameterCollection paramCollection = new QueryParameterCollection(1);	
            // The spell number is trimmed and upper-cased, so " abc " is bound as "ABC". It goes
            // into the parameter named :ICD_10CODE_0 but is compared with S.SPELLNO. A null
            // argument throws here, before the try, so it is not wrapped in LogonException.
            paramCollection.Add(":ICD_10CODE_0", sickenessspellno.Trim().ToUpper());
            try
            {
                // 0 selects archived stays (ISPIGEONHOLE = 2); any other value selects unarchived
                // stays (ISPIGEONHOLE = 0).
                if (flag == 0)
                {
                    // S_SICKNESSCODE links the spell number to diagnosis codes through
                    // EP.ICD_10CODE_0 = S.ICD. If several S rows share the spell number, stays for
                    // all their ICD codes are returned. If S holds repeated ICD/SPELLNO pairs,
                    // each stay repeats once per match.
                    strSql = "SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,"
    + "E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEOFFICE AS"
    + " OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,	EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0"
    + "  AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,	T.SEX,	"
    + "T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM " +
                    "E_PATHOLOGICAL_INSTORAGE  E,H_LEAVEHOS_RECORD  H,E_PATHOLOGICALFIRSTPAGE  EP,T_PATIENT_INFO  T,S_SICKNESSCODE  S " +
                                            "WHERE EP.ICD_10CODE_0 = S.ICD AND S.SPELLNO = :ICD_10CODE_0 " +
                                            "AND EP.ISPIGEONHOLE = 2 AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK " +
                    " AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID = T.DIAGNOSEID AND (H.MARK<>'中途结转' OR H.MARK IS NULL) " +
                    " UNION ALL SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEOFFICE AS " +
                    "OUTHOSOFFICE,EP.ENTERHOSDATE	AS INHOSDATE,"	+
                    "EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0	AS "	+
                    "OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,"	+
                    "T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICAL_INSTORAGE  E,E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T,S_SICKNESSCODE  S "	+
                    "WHERE EP.ICD_10CODE_0 = S.ICD AND S.SPELLNO = :ICD_10CODE_0 "	+
                    "AND EP.ISPIGEONHOLE = 2 AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK AND E.INHOSID=HIR.INHOSID AND E.CURRENTINHOSMARK "	+
                    "= HIR.INHOSTIMES AND E.INHOSID=HBR.INHOSID AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID "	+
                    "= T.DIAGNOSEID AND HBR.OPERATETYPE = 1 ORDER BY INHOSID ";
                }
                else
                {
                    // This is the unarchived form: E is left out, so there are no archive columns,
                    // and both branches require ISPIGEONHOLE = 0 and the same spell-number join to
                    // S.
                    strSql="SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE," +
                    "EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE " +
                    "FROM H_LEAVEHOS_RECORD  H,E_PATHOLOGICALFIRSTPAGE  EP,T_PATIENT_INFO  T,S_SICKNESSCODE  S WHERE EP.ICD_10CODE_0 = S.ICD AND S.SPELLNO = :ICD_10CODE_0 AND EP.ISPIGEONHOLE = 0 AND (H.MARK<>'中途结转' OR H.MARK IS NULL) " +
                        "AND EP.INHOSID = H.INHOSID AND EP.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID = T.DIAGNOSEID " +
                        "UNION ALL SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 " +
                        "AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR," +
                        "H_BALANCE_RECORD HBR,T_PATIENT_INFO T,S_SICKNESSCODE  S " +
                        "WHERE EP.ICD_10CODE_0 = S.ICD AND S.SPELLNO = :ICD_10CODE_0 AND EP.ISPIGEONHOLE = 0 AND EP.INHOSID=HIR.INHOSID AND EP.CURRENTINHOSMARK = HIR.INHOSTIMES AND EP.INHOSID=HBR.INHOSID AND EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK " +
                        "AND HIR.DIAGNOSEID = T.DIAGNOSEID AND HBR.OPERATETYPE = 1 ORDER BY INHOSID ";
                }

                // Loads into the same E_PATHOLOGICAL_INSTORAGE table of the new dataset as the
                // other overloads.
                data.ExecuteDataset(strSql, paramCollection, dst, "E_PATHOLOGICAL_INSTORAGE");
                return dst;
            }
            catch (Exception ex)
            {

                // Only exceptions raised inside the try are wrapped; a null spell number fails
                // earlier without the wrapper.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过时间段与取整名称查询归档信息
        /// </summary>
        /// <param name="sickenessspellno"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public EPathologicalInstorageData QueryPIIbySicknessSpellno(string sickenessspellno, DateTime BeginDate, DateTime EndDate, int flag)
        {
            // This combines the spell-number lookup with the same date window handling as the
            // dated code overload.
            string strSql = "";
            EPathologicalInstorageData dst = new EPathologicalInstorageData();
            QueryParameterCollection paramCollection = new QueryParameterCollection(3);	
            // Trimmed and upper-cased before binding; a null value throws before the try block.
            paramCollection.Add(":ICD_10CODE_0", sickenessspellno.Trim().ToUpper());
            paramCollection.Add(":BEGINDATE",BeginDate);
            // The end bound is pushed to 23:59:59 on its own day, so records anywhere in that day
            // count, while BeginDate keeps whatever time it carries.
            paramCollection.Add(":ENDDATE",Convert.ToDateTime(EndDate.ToString("yyyy-MM-dd 23:59:59")));
            try
            {
                // 0 selects archived stays and any other value selects unarchived stays, as in the
                // other overloads.
                if (flag == 0)
                {
                    // As in the dated code query for flag 0, the H branch filters on
                    // EP.LEAVEHOSDATE and the HIR/HBR branch on HBR.BALANCEDATE.
                    strSql = "SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,"
    + "E.INSTORAGEOPID,E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK,EP.LEAVEOFFICE AS"
    + " OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,	EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0"
    + "  AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,	T.SEX,	"
    + "T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE FROM " +
                    "E_PATHOLOGICAL_INSTORAGE  E,H_LEAVEHOS_RECORD  H,E_PATHOLOGICALFIRSTPAGE  EP," +
                    "T_PATIENT_INFO  T,S_SICKNESSCODE  S WHERE EP.ICD_10CODE_0 = S.ICD AND S.SPELLNO = :ICD_10CODE_0 AND" +
                    " EP.ISPIGEONHOLE = 2 AND EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE " +
                    "AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK" +
                    " AND E.INHOSID = H.INHOSID AND E.CURRENTINHOSMARK = H.INHOSTIMES" +
                    " AND H.DIAGNOSEID = T.DIAGNOSEID AND (H.MARK<>'中途结转' OR H.MARK IS NULL) " +
                    " UNION ALL SELECT E.INHOSID,E.CURRENTINHOSMARK,E.CASENUMBER,E.INSTORAGEOPTIME,E.INSTORAGEOPID," +
                    "E.INSTORAGEOPSHOW,E.MARK,E.STORAGEMARK," +
                    "EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE	AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0	AS OUTHOSDIAGNOSE," +
                    "EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE " +
                    "FROM E_PATHOLOGICAL_INSTORAGE  E," +
                    "E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR,H_BALANCE_RECORD HBR,T_PATIENT_INFO T,S_SICKNESSCODE  S " +
                    "WHERE EP.ICD_10CODE_0 = S.ICD AND S.SPELLNO = :ICD_10CODE_0 AND EP.ISPIGEONHOLE = 2 " +
                    "AND E.INHOSID = EP.INHOSID AND E.CURRENTINHOSMARK = EP.CURRENTINHOSMARK" +
                    " AND E.INHOSID=HIR.INHOSID AND E.CURRENTINHOSMARK = HIR.INHOSTIMES AND E.INHOSID=HBR.INHOSID" +
                    " AND E.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID" +
                    " = T.DIAGNOSEID AND HBR.OPERATETYPE = 1 AND HBR.BALANCEDATE >= :BEGINDATE AND HBR.BALANCEDATE <= :ENDDATE " +
                    "ORDER BY INHOSID ";
                }
                else
                {
                    // Here the H branch filters on EP.LEAVEHOSDATE and the HIR/HBR branch on
                    // HBR.BALANCEDATE. This is not the same as the dated code overload's
                    // unarchived query, which uses EP.LEAVEHOSDATE in both branches, so the two
                    // overloads can return different stays for the same diagnosis and range.
                    strSql="SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE," +
                    "EP.LEAVEHOSDATE AS OUTHOSDATE,EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID," +
                    "T.PATIENTNAME,T.AGE,T.SEX,	T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE " +
                    "FROM H_LEAVEHOS_RECORD  H," +
                    "E_PATHOLOGICALFIRSTPAGE  EP,T_PATIENT_INFO  T,S_SICKNESSCODE  S " +
                    "WHERE EP.ICD_10CODE_0 = S.ICD AND S.SPELLNO = :ICD_10CODE_0 AND EP.ISPIGEONHOLE = 0 " +
                    "AND EP.LEAVEHOSDATE >= :BEGINDATE AND EP.LEAVEHOSDATE <= :ENDDATE AND EP.INHOSID = H.INHOSID " +
                    "AND EP.CURRENTINHOSMARK = H.INHOSTIMES AND H.DIAGNOSEID = T.DIAGNOSEID AND (H.MARK<>'中途结转' OR H.MARK IS NULL)" +
                    " UNION ALL SELECT EP.INHOSID,EP.CURRENTINHOSMARK,EP.LEAVEOFFICE AS OUTHOSOFFICE,EP.ENTERHOSDATE AS INHOSDATE,EP.LEAVEHOSDATE AS OUTHOSDATE," +
                    "EP.LEAVEHOSDIAGNOSE_0 AS OUTHOSDIAGNOSE,EP.COMEHOSDOCTOR,T.DIAGNOSEID,T.PATIENTNAME,T.AGE,T.SEX,T.WORKUNIT AS REGISTEREDADDRESS,T.TELEPHONE" +
                    " FROM E_PATHOLOGICALFIRSTPAGE EP,H_INHOS_RECORD HIR," +
                    "H_BALANCE_RECORD HBR,T_PATIENT_INFO T ,S_SICKNESSCODE  S " +
                    "WHERE EP.ICD_10CODE_0 = S.ICD AND S.SPELLNO = :ICD_10CODE_0 AND EP.ISPIGEONHOLE = 0 AND EP.INHOSID=HIR.INHOSID AND EP.CURRENTINHOSMARK = HIR.INHOSTIMES" +
                    " AND EP.INHOSID=HBR.INHOSID AND EP.CURRENTINHOSMARK = HBR.CURRENTINHOSMARK AND HIR.DIAGNOSEID" +
                    " = T.DIAGNOSEID AND HBR.OPERATETYPE = 1 AND HBR.BALANCEDATE >= :BEGINDATE AND HBR.BALANCEDATE <= :ENDDATE ORDER BY INHOSID ";
                }
                

                // Fills the shared table name, ordered by INHOSID across both UNION ALL branches.
                data.ExecuteDataset(strSql, paramCollection, dst, "E_PATHOLOGICAL_INSTORAGE");
                return dst;
            }
            catch (Exception ex)
            {

                // Errors from building or running the query surface as LogonException, with the
                // original exception kept inside.
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion
        #endregion
	}
}
