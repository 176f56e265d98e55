/*
 * Serves case lists and archive-state changes for the first-page table E_PATHOLOGICALFIRSTPAGE,
 * joined with in-hospital records, discharge records, patients, users, offices and charge kinds.
 * Query methods build SQL text, bind values in a QueryParameterCollection and fill a DataSet
 * through the shared data object's ExecuteDataset. Update methods run ExecuteNonQuery and treat
 * zero affected rows as a failure. The two SupperFindAllInfo methods read three tables, copy
 * archive state and case id onto the patient rows with a sorted merge walk, join the lists with
 * MergeDataTable and drop adjacent duplicates with ClearRepeatInhosID. Most methods wrap any
 * exception in a LogonException that carries the original as its inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;


namespace EntityDAO.His.Common
{
    /// <summary>
    /// EPathologicalFirstPageDAO
    /// </summary>
    /// <remarks>
    /// 病案首页的数据访问层
    /// 主要功能是访问病案首页相关的数据
    /// 
    /// 引用的对象：
    ///		1. Sylatro.Data.DataAccess
    ///		2. Sylatro.Data.QueryParameterCollection
    ///		3. Sylatro.ExceptionManagement.LogonException
    /// </remarks>
    public partial class EPathologicalFirstPageDAO : IEntityDAO
    {
        #region 数据成员
        #endregion

        #region 公有函数
        /// <summary>
        /// 查找指定医师下所有归档状态为“未归档”或“复归”的记录
        /// </summary>
        /// <remarks>
        /// 医师是这里为主治医师，包括在院的和出院的
        /// </remarks>
        /// <param name="userid">主治医师的编号</param>
        /// <returns>医师病例的所有情况</returns>
        public DataSet SupperFindAllInfo_医师(string userid)
        {
            // Any failure in the three reads or the merge, including a missing result table,
            // reaches the caller as a LogonException with the original exception inside.
            try
            {
                string strSql;
                DataSet dtIn = new DataSet();

                // 读病案首页数据
                strSql = " SELECT INHOSID,CURRENTINHOSMARK,ISPIGEONHOLE,CASEID  "
                    + " FROM E_PATHOLOGICALFIRSTPAGE "
                    + " WHERE ISPIGEONHOLE IN (0 ,14) "
                    + " AND CHARGEDOCTORID=:CHARGEDOCTORID "
                    + " ORDER BY INHOSID ";

                // One parameter collection holding the doctor id is built once and reused by all
                // three queries below, each of which names :CHARGEDOCTORID.
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":CHARGEDOCTORID", userid);
                // Each ExecuteDataset call adds its result to the same DataSet under the given
                // table name, so the later lookups by "FIRSTPAGE", "INHOSRECORD" and
                // "OUTHOSRECORD" depend on these names.
                data.ExecuteDataset(strSql, parameters, dtIn, "FIRSTPAGE");

                // 读在院病人数据
               
                strSql = " SELECT '在院'AS HOSSTATE ,H.INHOSID,H.INHOSTIMES,H.CURRENTINHOSMARK  "
                    + " ,T.SEX,H.OFFICEBEDID,H.CHARGEDOCTORID "
                    + " ,T.PATIENTNAME "
                    + " FROM H_INHOS_RECORD H,T_PATIENT_INFO T "
                    + " WHERE H.DIAGNOSEID= T.DIAGNOSEID "
                    + " AND H.CHARGEDOCTORID= :CHARGEDOCTORID "
                    + " ORDER BY INHOSID ";

                // The merge walk below relies on ORDER BY INHOSID here and in the first-page
                // query, because both sides must arrive sorted the same way.
                data.ExecuteDataset(strSql, parameters, dtIn, "INHOSRECORD");

                // 读出院病人数据，只查询出院时间在1个月以内的病人
                strSql = " SELECT '出院'AS HOSSTATE ,H.INHOSID,H.INHOSTIMES,H.CURRENTINHOSMARK  "
                    + " ,T.SEX,H.OFFICEBEDID,H.CHARGEDOCTORID "
                    + " ,T.PATIENTNAME "
                    + " FROM  H_LEAVEHOS_RECORD H,T_PATIENT_INFO T "
                    + " WHERE H.DIAGNOSEID= T.DIAGNOSEID "
                    + " AND H.LEAVEHOSDATE > CURRENT TIMESTAMP - 30 DAYS "
                    + " AND H.CHARGEDOCTORID= :CHARGEDOCTORID "
                    + " ORDER BY INHOSID,INHOSTIMES ";


                // The discharge list keeps only rows whose LEAVEHOSDATE is later than 30 days
                // before the current timestamp. It is ordered by INHOSID and then INHOSTIMES, so
                // the stays of one patient sit together.
                data.ExecuteDataset(strSql, parameters, dtIn, "OUTHOSRECORD");

                DataTable dtFirst = dtIn.Tables["FIRSTPAGE"];
                DataTable dtInMark = dtIn.Tables["INHOSRECORD"];
                DataTable dtOutMark = dtIn.Tables["OUTHOSRECORD"];
                // Neither patient query selects ISPIGEONHOLE or CASEID, so these string columns
                // are added here to receive the values copied from first-page rows. Patient rows
                // with no matching first page keep them null.
                if (!dtInMark.Columns.Contains("ISPIGEONHOLE")) dtInMark.Columns.Add("ISPIGEONHOLE", typeof(String));
                if (!dtInMark.Columns.Contains("CASEID")) dtInMark.Columns.Add("CASEID", typeof(String));
                if (!dtOutMark.Columns.Contains("ISPIGEONHOLE")) dtOutMark.Columns.Add("ISPIGEONHOLE", typeof(String));
                if (!dtOutMark.Columns.Contains("CASEID")) dtOutMark.Columns.Add("CASEID", typeof(String));
                int i = 0;
                int j = 0;
                // A two-pointer walk over the first-page rows (i) and the in-hospital rows (j),
                // both sorted by INHOSID. It pairs rows by INHOSID alone and stops when either
                // list runs out. Example: first page A, C against in-hospital A, B, C. A equals A
                // and both advance, C is greater than B so j advances, then C equals C.
                while (i < dtFirst.Rows.Count && j < dtInMark.Rows.Count)
                {
                    // The comparison result is reduced to its sign, so the switch sees only the
                    // results -1, 0 and 1.
                    switch (Math.Sign(String.Compare(dtFirst.Rows[i]["INHOSID"].ToString(), dtInMark.Rows[j]["INHOSID"].ToString())))
                    {
                        // The first-page id sorts lower, so it has no in-hospital row at this
                        // position, and the walk moves to the next first-page row.
                        case -1:
                            i++;
                            break;
                        case 0:
                            // 更新是否归档字段
                            dtInMark.Rows[j]["ISPIGEONHOLE"] = dtFirst.Rows[i]["ISPIGEONHOLE"];
                            dtInMark.Rows[j]["CASEID"] = dtFirst.Rows[i]["CASEID"];
                            // After a match both pointers advance, so a second patient row with
                            // the same INHOSID is compared with the next first-page row, not this
                            // one.
                            i++;
                            j++;
                            break;
                        // The patient id sorts lower, so this patient row has no first page and
                        // keeps null archive columns.
                        case 1:
                            j++;
                            break;
                    }
                }
                // The pointers are reset so the discharge list is walked against the first-page
                // rows from the start, by the same rules as the in-hospital walk.
                i = 0;
                j = 0;
                // Equal ids pair off in order. Two first-page rows with one INHOSID fill the first
                // two discharge rows with that id, while a single one fills only the earliest of
                // them.
                while (i < dtFirst.Rows.Count && j < dtOutMark.Rows.Count)
                {
                    switch (Math.Sign(String.Compare(dtFirst.Rows[i]["INHOSID"].ToString(), dtOutMark.Rows[j]["INHOSID"].ToString())))
                    {
                        case -1:
                            i++;
                            break;
                        case 0:
                            // 更新是否归档字段
                            dtOutMark.Rows[j]["ISPIGEONHOLE"] = dtFirst.Rows[i]["ISPIGEONHOLE"];
                            dtOutMark.Rows[j]["CASEID"] = dtFirst.Rows[i]["CASEID"];
                            i++;
                            j++;
                            break;
                        case 1:
                            j++;
                            break;
                    }
                }

                DataSet dsresult = new DataSet();
                DataTable dtnew = new DataTable();
                // The result table holds the in-hospital rows first and then the discharge rows,
                // in a fresh DataSet.
                MergeDataTable(dtInMark, dtOutMark, out dtnew);
                dsresult.Tables.Add(dtnew);
                // Removes each row whose INHOSID and INHOSTIMES equal those of the row before it,
                // within each block and at the seam between the in-hospital and discharge blocks.
                ClearRepeatInhosID(dsresult);
                return dsresult;
            }
            catch (Exception e)
            {
                // The message is kept, and the original exception is passed as the inner
                // exception.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找指定科室下的病人及其病案首页的归档状态
        /// </summary>
        /// <remarks>
        /// 指定科室的所有病人，包括在院的和出院的
        /// </remarks>
        /// <param name="inhosid">科室编号</param>
        /// <returns>科室病例的所有情况</returns>
        public DataSet SupperFindAllInfo_科室(string inhosid)
        {
            // Follows the same three reads, merge walks and combining steps as
            // SupperFindAllInfo_医师, with office conditions in place of the doctor condition.
            try
            {
                string strSql;
                DataSet dtIn = new DataSet();

                // 读病案首页数据
                strSql = " SELECT INHOSID,CURRENTINHOSMARK,ISPIGEONHOLE,CASEID  "
                    + " FROM E_PATHOLOGICALFIRSTPAGE "
                    + " WHERE ISPIGEONHOLE IN (0 ,14) "
                    + " ORDER BY INHOSID ";

                // This first-page read takes no parameters and returns every row in the two listed
                // archive states. The merge walk then matches these rows against the office's
                // patients.
                data.ExecuteDataset(strSql, dtIn, "FIRSTPAGE");

                // 读在院病人数据
                strSql = " SELECT '在院'AS HOSSTATE ,H.INHOSID,H.INHOSTIMES,H.CURRENTINHOSMARK  "
                    + " ,T.SEX,H.OFFICEBEDID,H.CHARGEDOCTORID "
                    + " ,T.PATIENTNAME "
                    + " FROM H_INHOS_RECORD H,T_PATIENT_INFO T "
                    + " WHERE H.DIAGNOSEID= T.DIAGNOSEID "
                    + " AND H.INHOSOFFICEID= :INHOSOFFICEID "
                    + " ORDER BY INHOSID ";
                
                // The same collection is passed to both patient queries that follow.
                QueryParameterCollection parameters = new QueryParameterCollection(1);

                parameters.Add("@INHOSOFFICEID", inhosid);

                data.ExecuteDataset(strSql, parameters , dtIn, "INHOSRECORD");

                // 读出院病人数据，只查询出院时间在1个月以内的病人
                strSql = " SELECT '出院'AS HOSSTATE ,H.INHOSID,H.INHOSTIMES,H.CURRENTINHOSMARK  "
                    + " ,T.SEX,H.OFFICEBEDID,H.CHARGEDOCTORID "
                    + " ,T.PATIENTNAME "
                    + " FROM  H_LEAVEHOS_RECORD H,T_PATIENT_INFO T "
                    + " WHERE H.DIAGNOSEID= T.DIAGNOSEID "
                    + " AND H.LEAVEHOSDATE > CURRENT TIMESTAMP - 30 DAYS "
                    + " AND H.INHOSOFFICEID= :INHOSOFFICEID "
                    + " ORDER BY INHOSID,INHOSTIMES ";
                    

                // Discharges are again limited to the last 30 days and ordered by INHOSID and then
                // INHOSTIMES.
                data.ExecuteDataset(strSql, parameters , dtIn, "OUTHOSRECORD");

                DataTable dtFirst = dtIn.Tables["FIRSTPAGE"];
                DataTable dtInMark = dtIn.Tables["INHOSRECORD"];
                DataTable dtOutMark = dtIn.Tables["OUTHOSRECORD"];
                // As in the doctor version, the archive columns are added empty to both patient
                // tables before the walks fill them.
                if (!dtInMark.Columns.Contains("ISPIGEONHOLE")) dtInMark.Columns.Add("ISPIGEONHOLE", typeof(String));
                if (!dtInMark.Columns.Contains("CASEID")) dtInMark.Columns.Add("CASEID", typeof(String));
                if (!dtOutMark.Columns.Contains("ISPIGEONHOLE")) dtOutMark.Columns.Add("ISPIGEONHOLE", typeof(String));
                if (!dtOutMark.Columns.Contains("CASEID")) dtOutMark.Columns.Add("CASEID", typeof(String));
                int i = 0;
                int j = 0;
                // The same sorted two-pointer walk as in SupperFindAllInfo_医师, in which unmatched
                // rows on either side are passed over.
                while (i < dtFirst.Rows.Count && j < dtInMark.Rows.Count)
                {
                    switch (Math.Sign(String.Compare(dtFirst.Rows[i]["INHOSID"].ToString(), dtInMark.Rows[j]["INHOSID"].ToString())))
                    {
                        case -1:
                            i++;
                            break;
                        case 0:
                            // 更新是否归档字段
                            dtInMark.Rows[j]["ISPIGEONHOLE"] = dtFirst.Rows[i]["ISPIGEONHOLE"];
                            dtInMark.Rows[j]["CASEID"] = dtFirst.Rows[i]["CASEID"];
                            i++;
                            j++;
                            break;
                        case 1:
                            j++;
                            break;
                    }
                }
                i = 0;
                j = 0;
                // A second walk over the discharge rows, restarted at zero.
                while (i < dtFirst.Rows.Count && j < dtOutMark.Rows.Count)
                {
                    switch (Math.Sign(String.Compare(dtFirst.Rows[i]["INHOSID"].ToString(), dtOutMark.Rows[j]["INHOSID"].ToString())))
                    {
                        case -1:
                            i++;
                            break;
                        case 0:
                            // 更新是否归档字段
                            dtOutMark.Rows[j]["ISPIGEONHOLE"] = dtFirst.Rows[i]["ISPIGEONHOLE"];
                            dtOutMark.Rows[j]["CASEID"] = dtFirst.Rows[i]["CASEID"];
                            i++;
                            j++;
                            break;
                        case 1:
                            j++;
                            break;
                    }
                }

                DataSet dsresult = new DataSet();
                DataTable dtnew = new DataTable();
                // In-hospital rows come first, then discharge rows, and adjacent duplicates are
                // removed afterwards.
                MergeDataTable(dtInMark, dtOutMark, out dtnew);
                dsresult.Tables.Add(dtnew);
                ClearRepeatInhosID(dsresult);
                return dsresult;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取医师作为主治医师的病例的病案首页资料
        /// </summary>
        /// <remarks>
        /// 需要传入的参数：
        ///     1. doctorID 医师ID
        ///     2. InhosState 在院/出院状态
        ///     
        /// 需要返回的参数：
        ///     1. 病案首页数据
        /// </remarks>
        /// <param name="doctorID">医师ID；查询出院数据时，如果为“全部”或-1，那么查找所有医师的数据</param>
        /// <param name="InhosState">如果InhosState为“在院”，则查询在院病人的数据；如果为“出院”，则查询未归档或复归的出院病人的数据；如果为“出院未归档”，则查询出院未归档病人的数据</param>
        /// <returns>病案首页数据</returns>
        public DataSet FindAllByDoctorTechnical(string doctorID, string InhosState)
        {
            // Three InhosState values select a query. The discharge branch runs its query and
            // returns on its own, while the other two fall through to the shared parameter binding
            // and execution at the end.
            try
            {
                string strSql = string.Empty;
                DataSet dsFirstPage = new DataSet();

                // The right join keeps every in-hospital record, with first-page columns null
                // where no first page exists for that INHOSID and CURRENTINHOSMARK.
                if (InhosState == "在院")//查找在院病人本次入住期间的数据
                {
                    // The inner joins to T_USERS, T_OFFICE and S_CHARGE_KIND drop any in-hospital
                    // record whose doctor, office or fee type has no matching row.
                    strSql = " SELECt C.*,D.*  "
                        + " ,E.USERNAME,F.OFFICE,G.CHARGEKIND  "
                        + " FROM  "
                        + " (SELECT  B.INHOSID,B.CURRENTINHOSMARK,A.INHOSDIAGNOSE,A.CASEID  "
                        + " ,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID"                        
                        + ",B.OFFICEBEDID,B.AGE  "
                        + " ,B.AGEUNIT,B.LINKMAN,B.RELATION,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL  "
                        + " ,B.INHOSTIMES,B.BALANCEMONEY,B.ADVANCEMONEY,B.ENTEROFFICEDATE "
                        + ",A.ISPIGEONHOLE,A.ENTERHOSOFFICE "
                        + "FROM E_PATHOLOGICALFIRSTPAGE A  "
                        + " RIGHT JOIN H_INHOS_RECORD B  "
                        + " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK) C  "
                        + " ,T_PATIENT_INFO D  "
                        + " ,T_USERS E  "
                        + " ,T_OFFICE F  "
                        + " ,S_CHARGE_KIND G  "
                        + " WHERE C.DIAGNOSEID = D.DIAGNOSEID  "
                        + " AND C.CHARGEDOCTORID = E.USERID  "
                        + " AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID "
                        + " AND C.CHARGEDOCTORID = @DOCTORID";
                }
                else if (InhosState == "出院")//查找出院病人本次入住期间的数据
                {
                    // Here the first page is joined to discharge records on CURRENTINHOSMARK =
                    // INHOSTIMES. The inner WHERE keeps discharges whose first page is in state 0
                    // or 14, and also those with no first page, since the right join then leaves
                    // ISPIGEONHOLE null.
                    strSql = " SELECT C.*,D.*  "
                              + " FROM (SELECT B.INHOSID,B.CURRENTINHOSMARK,A.INHOSDIAGNOSE,A.CASEID  "
                              + " ,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID  "
                              + " ,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION  "
                              + " ,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL  "
                              + " ,B.INHOSTIMES,B.BALANCEMONEY  "
                              + " ,B.ADVANCEMONEY,B.ENTEROFFICEDATE ,A.ISPIGEONHOLE  "
                              + " FROM E_PATHOLOGICALFIRSTPAGE A  "
                              + " RIGHT JOIN H_LEAVEHOS_RECORD B  "
                              + " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.INHOSTIMES "
                              + " where A.ISPIGEONHOLE IN (0 , 14) or A.ISPIGEONHOLE is Null " //病案首页为未归档/复归
                              + " ) C  "
                              + " ,T_PATIENT_INFO D  "
                              + " ,T_USERS E  "
                              + " ,T_OFFICE F  "
                              + " ,S_CHARGE_KIND G  "
                              + " WHERE C.DIAGNOSEID = D.DIAGNOSEID  "
                              + " AND C.CHARGEDOCTORID = E.USERID  "
                              + " AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID ";

                    // "全部" or "-1" runs the query without any doctor condition, so the discharges
                    // of every doctor are returned.
                    if (doctorID == "全部" || doctorID == "-1")//如果是全部
                    {
                        data.ExecuteDataset(strSql, dsFirstPage, "E_PATHOLOGICALFIRSTPAGE");
                    }
                    else
                    {
                        // The doctor condition is appended to the outer WHERE, after the joins.
                        strSql += " AND C.CHARGEDOCTORID = @DOCTORID";

                        QueryParameterCollection parametersOut = new QueryParameterCollection(1);
                        parametersOut.Add("@DOCTORID", doctorID);

                        data.ExecuteDataset(strSql, parametersOut, dsFirstPage, "E_PATHOLOGICALFIRSTPAGE");
                    }
                    // Only this branch removes adjacent rows with equal INHOSID and INHOSTIMES,
                    // and the other branches return rows as read.
                    ClearRepeatInhosID(dsFirstPage);
                    return dsFirstPage;
                }
                else if (InhosState == "出院未归档")//查找出院病人本次入住期间的数据
                {
                    // The state test sits in the ON clause of a left join, so first pages in other
                    // states still come through with null discharge columns. The outer DIAGNOSEID
                    // join then drops them, which leaves first pages in state 15 that have a
                    // matching discharge record.
                    strSql = " SELECt C.*,D.*  "
                              + " FROM (SELECT B.INHOSID,B.CURRENTINHOSMARK,A.INHOSDIAGNOSE,A.CASEID  "
                              + " ,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID  "
                              + " ,B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION  "
                              + " ,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL  "
                              + " ,B.INHOSTIMES,B.BALANCEMONEY  "
                              + " ,B.ADVANCEMONEY,B.ENTEROFFICEDATE  "
                              + " FROM E_PATHOLOGICALFIRSTPAGE A  "
                              + " LEFT JOIN H_LEAVEHOS_RECORD B  "
                              + " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK  "
                              + " AND A.ISPIGEONHOLE=15  " //病案首页为未归档
                              + " ) C  "
                              + " ,T_PATIENT_INFO D  "
                              + " ,T_USERS E  "
                              + " ,T_OFFICE F  "
                              + " ,S_CHARGE_KIND G  "
                              + " WHERE C.DIAGNOSEID = D.DIAGNOSEID  "
                              + " AND C.CHARGEDOCTORID = E.USERID  "
                              + " AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID "
                              + " AND C.CHARGEDOCTORID = @DOCTORID"; //左外连

                }
                // Reached by the 在院 and 出院未归档 branches, and also by any other InhosState, with
                // strSql still empty.
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@DOCTORID", doctorID);

                data.ExecuteDataset(strSql, parameters, dsFirstPage, "E_PATHOLOGICALFIRSTPAGE");

                // Unlike the 出院 branch, no duplicate removal is applied before returning.
                return dsFirstPage;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据科室编码查找出科室的所有未指定主治医师的在院病人
        /// </summary>
        /// <param name="officeId">科室编码</param>
        /// <returns>病案首页数据</returns>
        public DataSet FindAllInHosByOfficeId(string officeId)
        {
            // Lists the in-hospital records of one office whose CHARGEDOCTORID is null or an empty
            // string, with first-page fields where a first page exists.
            try
            {
                string strSql = string.Empty;
                DataSet dsFirstPage = new DataSet();
            
                // There is no T_USERS join, since these records have no doctor to join on. The
                // right join keeps records that have no first page yet.
                strSql = " SELECt C.*,D.*  "
                    + " ,F.OFFICE,G.CHARGEKIND  "
                    + " FROM  "
                    + " (SELECT  B.INHOSID,B.CURRENTINHOSMARK,A.INHOSDIAGNOSE,A.CASEID  "
                    + " ,B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID"
                    + ",B.OFFICEBEDID,B.AGE  "
                    + " ,B.AGEUNIT,B.LINKMAN,B.RELATION,B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL  "
                    + " ,B.INHOSTIMES,B.BALANCEMONEY,B.ADVANCEMONEY,B.ENTEROFFICEDATE "
                    + ",A.ISPIGEONHOLE,A.ENTERHOSOFFICE "
                    + "FROM E_PATHOLOGICALFIRSTPAGE A  "
                    + " RIGHT JOIN H_INHOS_RECORD B  "
                    + " ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK) C  "
                    + " ,T_PATIENT_INFO D  "
                    + " ,T_OFFICE F  "
                    + " ,S_CHARGE_KIND G  "
                    + " WHERE C.DIAGNOSEID = D.DIAGNOSEID  "
                    + " AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID "
                    + " AND C.INHOSOFFICEID = @INHOSOFFICEID AND (C.CHARGEDOCTORID is null OR C.CHARGEDOCTORID='')";

                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@INHOSOFFICEID", officeId);

                // The rows land in a table named E_PATHOLOGICALFIRSTPAGE inside a new DataSet.
                data.ExecuteDataset(strSql, parameters, dsFirstPage, "E_PATHOLOGICALFIRSTPAGE");

                return dsFirstPage;
                
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查找科室下的在院病人
        /// </summary>
        /// <param name="officeID">科室编码</param>
        /// <returns>病案首页数据</returns>
        public DataSet FindPatientInfoByOfficeID(string officeID)
        {
            // Lists the office's in-hospital records with first-page fields, doctor name, office
            // name and charge kind.
            try
            {
                string strSql = string.Empty;
                DataSet dsFirstPage = new DataSet();

                // The inner join on C.CHARGEDOCTORID = E.USERID drops records whose doctor id has
                // no T_USERS row, which includes a null id. Records returned by
                // FindAllInHosByOfficeId with a null doctor therefore do not appear here.
                strSql = " SELECt C.*,D.*  "
                + " ,E.USERNAME,F.OFFICE,G.CHARGEKIND "
                + "FROM    "
                + " (SELECT  A.ISPIGEONHOLE "
                + ",B.INHOSID,B.CURRENTINHOSMARK,A.INHOSDIAGNOSE,A.CASEID"
                + ",B.CHARGEDOCTORID,B.FEETYPEID,B.INHOSOFFICEID,B.DIAGNOSEID"
                + ",B.OFFICEBEDID,B.AGE,B.AGEUNIT,B.LINKMAN,B.RELATION"
                + ",B.INHOSTRACK,B.ADDRESS,B.TENDLEVEL,B.INHOSTIMES"
                + ",B.BALANCEMONEY,B.ADVANCEMONEY,B.ENTEROFFICEDATE"
                + " FROM E_PATHOLOGICALFIRSTPAGE A    "
                + " RIGHT JOIN H_INHOS_RECORD B ON A.INHOSID = B.INHOSID AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK)"
                + " C,T_PATIENT_INFO D,T_USERS E,T_OFFICE F,S_CHARGE_KIND G    "
                + " WHERE C.DIAGNOSEID = D.DIAGNOSEID  "
                + " AND C.CHARGEDOCTORID = E.USERID"
                + " AND C.FEETYPEID=G.CHARGEKINDID AND C.INHOSOFFICEID= F.OFFICEID    "
                + "  AND C.INHOSOFFICEID = @OFFICEID ";

                QueryParameterCollection parametersOut = new QueryParameterCollection(1);
                parametersOut.Add("@OFFICEID", officeID);
                data.ExecuteDataset(strSql, parametersOut, dsFirstPage, "E_PATHOLOGICALFIRSTPAGE");

                return dsFirstPage;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        //查找科室下尚未建立病案首页的出院病人信息
        public DataSet FindAllNotInFirstPageByOffice(string inHosOfficeID)
        {
            // Returns the discharge records of one office for which no first-page row has the same
            // INHOSID and CURRENTINHOSMARK, with patient and office details.
            try
            {
                string strSql;
                DataSet ds = new DataSet();

                // NOT EXISTS with the correlated subquery is true only when the first page lacks
                // that stay. Rows are ordered by INHOSID and then CURRENTINHOSMARK.
                strSql = "SELECT H.INHOSID, H.CURRENTINHOSMARK, H.DIAGNOSEID," +
                        "H.ENTERHOSOFFICEID,H.INHOSOFFICEID,E.office as INHOSOFFICE, T.PATIENTNAME, T.SEX, T.BIRTHDAY, T.AGE " +
                        " FROM H_LEAVEHOS_RECORD H, T_PATIENT_INFO  T ,T_office E" +
                        "\t WHERE (not exists " +
                        "(SELECT B.INHOSID,B.CURRENTINHOSMARK " +
                        " FROM  E_PATHOLOGICALFIRSTPAGE  B " +
                        " where h.inhosid=b.inhosid and h.CURRENTINHOSMARK=B.CURRENTINHOSMARK))" +
                        "  AND H.DIAGNOSEID=T.DIAGNOSEID " +
                        " AND H.INHOSOFFICEID=@INHOSOFFICEID " +
                        "  and H.INHOSOFFICEID=E.officeid ORDER BY H.INHOSID,H.CURRENTINHOSMARK";

                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@INHOSOFFICEID", inHosOfficeID);

                data.ExecuteDataset(strSql, parameters , ds);
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 是否归档状态：病案归档（是）
        /// </summary>
        /// <param name="strInHosId">住院流水号</param>
        public void UpdateIsPigeonhole(string strInHosId)
        {
            // Sets state 1 on every first-page row with this INHOSID, whatever its
            // CURRENTINHOSMARK. The two-argument overload touches a single stay.
            try
            {
                string strSql;
                int execResult;

                QueryParameterCollection parameters = new QueryParameterCollection(1);
                strSql = "UPDATE E_PATHOLOGICALFIRSTPAGE SET ISPIGEONHOLE = 1 WHERE INHOSID = @INHOSID";
                parameters.Add("@INHOSID", strInHosId);
                execResult = data.ExecuteNonQuery(strSql, parameters);

                // Zero affected rows means no first page has this id. The exception thrown here is
                // caught by the catch below and reaches the caller wrapped in a LogonException.
                if (execResult == 0)
                {
                    throw new Exception("病案首页表的“是否归档”字段更新失败！");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Performs the same update as the one-argument overload but is limited to the stay given
        /// by currentmark, so only rows with both that INHOSID and that CURRENTINHOSMARK change.
        /// </summary>
        public void UpdateIsPigeonhole(string strInHosId, int currentmark)
        {
            try
            {
                string strSql;
                int execResult;

                QueryParameterCollection parameters = new QueryParameterCollection(2);
                strSql = "UPDATE E_PATHOLOGICALFIRSTPAGE SET ISPIGEONHOLE = 1 WHERE INHOSID = @INHOSID AND CURRENTINHOSMARK = @CURRENTINHOSMARK";
                parameters.Add("@INHOSID", strInHosId);
                parameters.Add("@CURRENTINHOSMARK",currentmark);
                execResult = data.ExecuteNonQuery(strSql, parameters);

                // An unknown id or stay number affects zero rows and produces the wrapped failure.
                if (execResult == 0)
                {
                    throw new Exception("病案首页表的“是否归档”字段更新失败！");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 是否归档状态：入库归档（是）
        /// </summary>
        /// <param name="strInHosId">住院流水号</param>
        /// <param name="currentmark">本次住院标识</param>
        /// <param name="casenumber">病案号</param>
        public void UpdateInStoragePigeonhole(string strInHosId, int currentmark, string casenumber)
        {
            // Sets state 2 only where INHOSID, CURRENTINHOSMARK and CASEID all match. A case
            // number that differs from the stored CASEID leaves the row unchanged and raises the
            // failure below.
            try
            {
                string strSql;
                int execResult;

                QueryParameterCollection parameters = new QueryParameterCollection(3);
                strSql = "UPDATE E_PATHOLOGICALFIRSTPAGE SET ISPIGEONHOLE = 2 WHERE INHOSID = @INHOSID AND CURRENTINHOSMARK = @CURRENTINHOSMARK AND CASEID = @CASENUMBER";
                parameters.Add("@INHOSID", strInHosId);
                parameters.Add("@CURRENTINHOSMARK", currentmark);
                parameters.Add("@CASENUMBER", casenumber);
                execResult = data.ExecuteNonQuery(strSql, parameters);

                if (execResult == 0)
                {
                    throw new Exception("病案首页表的“是否归档”字段更新失败！");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 归档召回 （否）
        /// </summary>
        /// <param name="strInHosId">住院流水号</param>
        /// <param name="currentmark">本次住院标识</param>
        /// <param name="casenumber">病案号</param>
        /// <param name="workkind">操作员</param>
        /// <param name="bStartUsingERP">是否启用有电子病历</param>
        public void UpdateInStoragePigeonhole_Recall(string strInHosId, int currentmark, string casenumber,
            string workkind, bool bStartUsingERP)
        {
            // Reverses an archive. The target state depends on bStartUsingERP, and the row must
            // match INHOSID, CURRENTINHOSMARK and CASEID.
            try
            {
                string strSql=string.Empty;
                int execResult;

                QueryParameterCollection parameters = new QueryParameterCollection(3);
                // Without the electronic record system the record goes back to state 0. With it,
                // the record goes back to state 1, the state that UpdateIsPigeonhole sets.
                if (!bStartUsingERP)
                {
                    strSql = "UPDATE E_PATHOLOGICALFIRSTPAGE SET ISPIGEONHOLE = 0 WHERE INHOSID = @INHOSID AND CURRENTINHOSMARK = @CURRENTINHOSMARK AND CASEID = @CASENUMBER";
                }
                else //复归还是归档，假设此时还没有发生写错病历的情况
                {
                    strSql = "UPDATE E_PATHOLOGICALFIRSTPAGE SET ISPIGEONHOLE = 1 WHERE INHOSID = @INHOSID AND CURRENTINHOSMARK = @CURRENTINHOSMARK AND CASEID = @CASENUMBER";
                }
                parameters.Add("@INHOSID", strInHosId);
                parameters.Add("@CURRENTINHOSMARK", currentmark);
                parameters.Add("@CASENUMBER", casenumber);
                execResult = data.ExecuteNonQuery(strSql, parameters);

                // A row that does not match all three values gives zero affected rows and the
                // wrapped failure.
                if (execResult == 0)
                {
                    throw new Exception("病案首页表的“是否归档”字段更新失败！");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 查找医师管理的所有病案记录，检查病案的病人信息是否已经存在
        /// </summary>
        /// <param name="doctorID">操作员编号</param>
        /// <param name="InhosState">在院/出院状态</param>
        /// <returns>病案首页数据</returns>
        public DataSet FindPatientCaseInfoByDoctor(string doctorID, string InhosState)
        {
            // The doctorID argument is matched against A.OPERATORID, the first page's operator,
            // not against the charge doctor.
            try
            {
                string strSql = string.Empty;
                DataSet dsFirstPage = new DataSet();

                // Joins in-hospital records on INHOSID and CURRENTINHOSMARK to the first pages
                // this operator made, adding patient and office details.
                if (InhosState == "在院")
                {
                    strSql = " SELECT A.INHOSID,A.CURRENTINHOSMARK,B.SEX,B.PATIENTNAME,B.HOMEPLACE"
                        + ",B.REGISTEREDADDRESS,B.ADDRESS,B.BIRTHDAY,B.MARRIAGESTATUS,B.NATION"
                        + ",B.IDENTITYCARD,B.EMPLOYMENT,B.TELEPHONE,B.MOBILE,B.WORKUNIT,C.OFFICEBEDID"
                        + ",C.AGE,C.AGEUNIT,C.LINKMAN,C.RELATION,INHOSTRACK,C.ADDRESS,C.TENDLEVEL,C.INSHOSTIMS,D.OFFICE "
                        + " FROM E_PATHOLOGICALFIRSTPAGE A,T_PATIENT_INFO B,H_INHOS_RECORD C,T_OFFICE D "
                        + " WHERE A.INHOSID=C.INHOSID and A.CURRENTINHOSMARK=C.CURRENTINHOSMARK"
                        + " AND B.DIAGNOSEID = C.DIAGNOSEID "
                        + " AND A.OPERATORID = @OPERATORID "
                        + " AND C.INHOSOFFICEID= D.OFFICEID ";

                }
                // The discharge query differs only in reading H_LEAVEHOS_RECORD. The two checks
                // are independent, and an InhosState that matches neither leaves strSql empty.
                if (InhosState == "出院")
                {
                    strSql = " SELECT A.INHOSID,A.CURRENTINHOSMARK,B.SEX,B.PATIENTNAME,B.HOMEPLACE"
                    + ",B.REGISTEREDADDRESS,B.ADDRESS,B.BIRTHDAY,B.MARRIAGESTATUS,B.NATION"
                    + ",B.IDENTITYCARD,B.EMPLOYMENT,B.TELEPHONE,B.MOBILE,B.WORKUNIT,C.OFFICEBEDID"
                    + ",C.AGE,C.AGEUNIT,C.LINKMAN,C.RELATION,INHOSTRACK,C.ADDRESS,C.TENDLEVEL"
                    + ",C.INSHOSTIMS,D.OFFICE "
                    + " FROM E_PATHOLOGICALFIRSTPAGE A,T_PATIENT_INFO B,H_LEAVEHOS_RECORD C,T_OFFICE D "
                    + " WHERE A.INHOSID=C.INHOSID and A.CURRENTINHOSMARK=C.CURRENTINHOSMARK"
                    + " AND B.DIAGNOSEID = C.DIAGNOSEID "
                    + " AND A.OPERATORID = @OPERATORID "
                    + " AND C.INHOSOFFICEID= D.OFFICEID ";
                }
                QueryParameterCollection parametersOut = new QueryParameterCollection(1);
                parametersOut.Add("@OPERATORID", doctorID);

                data.ExecuteDataset(strSql, parametersOut, dsFirstPage, "E_PATHOLOGICALFIRSTPAGE");

                return dsFirstPage;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        //对 DataSet里住院号和住院次数都相同的相邻记录只保留一条
        public void ClearRepeatInhosID(DataSet ds)
        {
            // Any exception, such as an empty DataSet or a missing INHOSTIMES column, is
            // discarded. Rows already removed stay removed, and AcceptChanges is then skipped.
            try
            {
               
                // These hold the INHOSID and INHOSTIMES of row i+1, the row visited just before
                // row i.
                string sustrInhosID = string.Empty;
                string sustrInSTime = string.Empty;
                // Walking from the end keeps the indexes of the rows still to visit unchanged when
                // row i+1 is removed. Example with keys A1, A1, B1: at i=2 B1 is stored, at i=1 A1
                // differs, and at i=0 A1 equals the stored A1, so row 1 is removed and A1, B1
                // remain.
                for (int i = ds.Tables[0].Rows.Count - 1; i >= 0; i--)
                {
                    if (ds.Tables[0].Rows[i]["INHOSID"].ToString() == sustrInhosID
                        && ds.Tables[0].Rows[i]["INHOSTIMES"].ToString() ==sustrInSTime)
                    {
                        // The later of the two equal rows is dropped, so within a run of equal
                        // keys the first row survives.
                        ds.Tables[0].Rows.RemoveAt(i + 1);
                    }

                    // The keys are read from row i, which equals any row just removed, so a run of
                    // three or more equal rows shrinks to one.
                    sustrInhosID = ds.Tables[0].Rows[i]["INHOSID"].ToString();
                    sustrInSTime = ds.Tables[0].Rows[i]["INHOSTIMES"].ToString();
                }

               
                // Marks every remaining row Unchanged, so the row states left by the fill, the
                // imports and the copied archive values are no longer reported as pending changes.
                ds.Tables[0].AcceptChanges();
            }
            catch (Exception)
            {
            }
        }

        //对 dt1 dt2 进行 merge
        public void MergeDataTable(DataTable dt1, DataTable dt2, out DataTable dtout)
        {
            // Clone copies only the schema of dt1, so dtout starts empty with dt1's columns,
            // including the archive columns the callers added.
            dtout = dt1.Clone();
            for (int i = 0; i < dt1.Rows.Count; i++)
            {
                // ImportRow copies each row's values and row state into dtout.
                dtout.ImportRow(dt1.Rows[i]);
            }
            // The rows of dt2 follow all rows of dt1, and each table keeps its own order.
            for (int i = 0; i < dt2.Rows.Count; i++)
            {
                // Values are matched by column name, so columns of dt2 that dt1 lacks are not
                // carried over.
                dtout.ImportRow(dt2.Rows[i]);
            }
        }


        #region 数据迁移用函数
        /// <summary>
        /// Reads rows of E_BEUSEFORFIRSTPAGEFEE_TMP joined by INHOSID to the first page's
        /// LEAVEHOSDATE, limited by a fixed entry-date cutoff written into the query text.
        /// </summary>
        public DataSet GetTmp()
        {
            try
            {
                string strSql = string.Empty;
                DataSet dsTmp = new DataSet();

                //查询本院之前收费的正常病例
                strSql = " SELECT E_BEUSEFORFIRSTPAGEFEE_TMP.*,E_PATHOLOGICALFIRSTPAGE.LEAVEHOSDATE "
                    + " FROM E_BEUSEFORFIRSTPAGEFEE_TMP,E_PATHOLOGICALFIRSTPAGE "
                    + " WHERE  "
                    + " DATE(ENTERHOSDATE)<='2009-04-03' "
                    + " AND E_PATHOLOGICALFIRSTPAGE.INHOSID IN "
                    + " (SELECT INHOSID FROM E_BEUSEFORFIRSTPAGEFEE_TMP) "
                    + " AND E_PATHOLOGICALFIRSTPAGE.INHOSID=E_BEUSEFORFIRSTPAGEFEE_TMP.INHOSID ";


                // The collection is passed empty because the query has no parameters.
                QueryParameterCollection parameters = new QueryParameterCollection(1);

                data.ExecuteDataset(strSql, parameters,dsTmp, "E_BEUSEFORFIRSTPAGEFEE_TMP");

                return dsTmp;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// Writes one date into both ENTERHOSDATE and ENTEROFFICEDATE and sets INHOSDAYS, on every
        /// first-page row with the given INHOSID.
        /// </summary>
        public void SetTmp(string iInHosID,DateTime iDate,int INHOSDAYS)
        {
            try
            {
                string strSql;
                int execResult;

                QueryParameterCollection parameters = new QueryParameterCollection(2);

               
                strSql = " UPDATE E_PATHOLOGICALFIRSTPAGE "
                    + " SET ENTERHOSDATE=@DT,ENTEROFFICEDATE=@DT,INHOSDAYS=@INHOSDAYS "
                    + " WHERE INHOSID=@INHOSID ";

                parameters.Add("@INHOSID", iInHosID);
                parameters.Add("@DT", iDate);
                parameters.Add("@INHOSDAYS", INHOSDAYS);
                execResult = data.ExecuteNonQuery(strSql, parameters);

                // No row with this INHOSID means zero affected rows, and "更新失败！" reaches the
                // caller wrapped in a LogonException.
                if (execResult == 0)
                {
                    throw new Exception("更新失败！");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion
        /// <summary>
        /// 更新归档时间,用于修改首页后修改完成时间
        /// </summary>
        /// <param name="IINHOSID">住院流水号</param>
        /// <param name="PIGEONHOLEDATE">归档时间</param>
        /// <param name="CURRENTINHOSMARK">本次住院标识</param>
        public void UpdateFirstPage(string IINHOSID, DateTime PIGEONHOLEDATE,int CURRENTINHOSMARK)
        {
            // Changes only PIGEONHOLEDATE, for the single stay given by INHOSID and
            // CURRENTINHOSMARK. No matching row raises the wrapped failure below.
            try
            {
                string strSql;
                int execResult;

                QueryParameterCollection parameters = new QueryParameterCollection(3);

                strSql = " UPDATE E_PATHOLOGICALFIRSTPAGE "
                    + " SET PIGEONHOLEDATE=@PIGEONHOLEDATE "
                    + " WHERE INHOSID=@INHOSID and CURRENTINHOSMARK=@CURRENTINHOSMARK ";

                parameters.Add("@PIGEONHOLEDATE", PIGEONHOLEDATE);
                parameters.Add("@INHOSID", IINHOSID);
                parameters.Add("@CURRENTINHOSMARK", CURRENTINHOSMARK);
                execResult = data.ExecuteNonQuery(strSql, parameters);

                if (execResult == 0)
                {
                    throw new Exception("更新失败！");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据住院号或姓名获取处于在院病历列表中的病人档案
        /// </summary>
        /// <remarks>
        /// 根据住院号或姓名和病案读取病人档案
        /// </remarks>
        /// <param name="type">0:在院病历列表；1：出院病历列表;2:双方互相查</param>
        /// <param name="inhosid">住院号</param>
        /// <param name="name">病人姓名</param>
        /// <returns>病人档案信息列表</returns>
        public DataSet GetPatientInfoByInosIdOrName(int type, string inhosid, string name)
        {
            // A null or empty inhosid switches the search to a substring match on PATIENTNAME;
            // otherwise INHOSID must equal the given value and the name is ignored. Example:
            // inhosid "" with name "X" matches every name containing "X".
            string condition = string.IsNullOrEmpty(inhosid)
               ? "PATIENTNAME LIKE '%' || @name || '%'" : "INHOSID=@INHOSID";
            string strSql = string.Empty;
            // {0} fills the last select column, {1} is the record table aliased I, and {2} is the
            // search condition chosen above.
            string formatSql = "SELECT P.PATIENTNAME,P.SEX, INHOSID,INHOSTIMES,CURRENTINHOSMARK  "
                  + ",OFFICE,ENTERHOSDATE,{0}  "
                  + "FROM  {1} I,T_OFFICE,T_PATIENT_INFO P  "
                  + "WHERE {2} AND I.INHOSOFFICEID = T_OFFICE.OFFICEID  "
                  + "AND P.DIAGNOSEID = I.DIAGNOSEID";
            // Type 2 stacks both lists with UNION ALL. The in-hospital half supplies a null
            // TIMESTAMP column so that both halves have the same column list.
            if (type == 2)
            {
                strSql = string.Format(formatSql, "CAST(NULL AS TIMESTAMP) AS LEAVEHOSTRANSACTDATE",
                                        "H_INHOS_RECORD", condition)
                        + " UNION ALL "
                        + string.Format(formatSql, "LEAVEHOSTRANSACTDATE",
                                        "H_LEAVEHOS_RECORD", condition);
            }
            else
            {
                // Type 0 reads in-hospital records with a null leave date. Any type other than 0
                // and 2 reads discharge records with their LEAVEHOSTRANSACTDATE.
                strSql = string.Format(formatSql, (type == 0 ? "CAST(NULL AS TIMESTAMP) AS LEAVEHOSTRANSACTDATE" :
                                        "LEAVEHOSTRANSACTDATE"),
                                        (type == 0 ? "H_INHOS_RECORD" : "H_LEAVEHOS_RECORD"), condition);

            }



            // Both values are added, whichever condition was chosen.
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add("@INHOSID", inhosid);
            parameters.Add("@name", name);

            DataSet result = new DataSet();
            // Only the database call is inside the try, so only its failures are wrapped in a
            // LogonException.
            try
            {
                data.ExecuteDataset(strSql, parameters, result, "T_PATIENT_INFO");
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }

            return result;
        }


        #endregion
    }
}
