/*
 * Runs read-only SQL queries that join pathology first-page rows in E_PATHOLOGICALFIRSTPAGE to the
 * patient record and to the records of the same hospital stay, and returns the rows as a DataSet.
 * Each method fills a named parameter collection, picks a fixed SQL text and passes both to the
 * shared data field's ExecuteDataset, with E_PATHOLOGICALFIRSTPAGE as the table name. The office
 * and all-office queries combine two stay sources with UNION ALL: the leave-hospital record, or
 * the in-hospital record paired with a balance record. The date, INHOSID and CASEID queries try
 * the leave-record source first and run the other source only when the first yields no rows. The
 * Manege queries take the archive flag as a parameter, the PatientInfo queries fix ISPIGEONHOLE to
 * 0, and any exception inside a try block is rethrown as LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
	/// <summary>
	/// 病理系统集成类
	/// </summary>
	public partial class EPathologicalFirstPageDAO:IEntityDAO
	{

        /// <summary>
        /// 根据患者所属科室和出入转封存日期查询病理首页
        /// </summary>
        /// <param name="officeid">患者所属科室</param>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <param name="iflag">0入转日期1出转日期</param>
        /// <param name="iPigeonhole">0未封存1已封存</param>
        /// <returns></returns>
        public DataSet FindFirstPageManegeByOfficeid(string officeid, DateTime startDate, DateTime endDate, int iflag, int iPigeonhole)
        {
            // Holds the chosen query text; only the iflag branches below assign it.
            string strSQL=string.Empty;
            try
            {
                DataSet ds = new DataSet();

                #region "参数"
                // Each named parameter is added once but appears in both halves of the UNION ALL,
                // so both halves share the same office, date bounds and archive value.
                QueryParameterCollection param = new QueryParameterCollection(4);
                param.Add("@LEAVEOFFICEID", officeid);
                param.Add("@OPERATORDATETIME1", startDate);
                param.Add("@OPERATORDATETIME2", endDate);
                // iPigeonhole is compared directly with A.ISPIGEONHOLE in both halves, so a value
                // other than 0 or 1 matches whatever rows carry that value.
                param.Add("@PIGEONHOLE", iPigeonhole);
                #endregion

                // Only iflag 0 and 1 assign a query text. Flag 0 filters on the date part of
                // A.OPERATORDATETIME and flag 1 on the date part of A.LEAVEHOSDATE.
                if (iflag == 0)
                {
                    // The first half ties the page to H_LEAVEHOS_RECORD by INHOSID and
                    // A.CURRENTINHOSMARK = B.INHOSTIMES. The second half ties it to H_INHOS_RECORD
                    // D and H_BALANCE_RECORD B and takes the patient through D. The LEFT JOINs
                    // keep a page that has no E_P_ATTACHEDPAGE or E_P_COST row and leave nulls in
                    // those columns. DATE() drops the time of day, so with bounds given at
                    // midnight, a page stamped at any hour of the end day still passes the <=
                    // test.
                    strSQL = " SELECT A.*,EPA.*,EC.*,C.*  FROM E_PATHOLOGICALFIRSTPAGE A  LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK ,H_LEAVEHOS_RECORD B,T_PATIENT_INFO C  WHERE A.LEAVEOFFICEID=@LEAVEOFFICEID AND DATE(A.OPERATORDATETIME)>=@OPERATORDATETIME1 AND  DATE(A.OPERATORDATETIME)<=@OPERATORDATETIME2 AND A.CURRENTINHOSMARK =B.INHOSTIMES AND A.INHOSID = B.INHOSID AND B.DIAGNOSEID = C.DIAGNOSEID AND A.ISPIGEONHOLE =@PIGEONHOLE " +
                            " UNION ALL " +
                            " SELECT A.*,EPA.*,EC.*,C.*  FROM E_PATHOLOGICALFIRSTPAGE A  LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK ,H_BALANCE_RECORD B,H_INHOS_RECORD D,T_PATIENT_INFO C  WHERE A.INHOSID=D.INHOSID AND  D.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK =D.INHOSTIMES AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK  AND A.ISPIGEONHOLE =@PIGEONHOLE  AND D.DIAGNOSEID=C.DIAGNOSEID AND A.LEAVEOFFICEID=@LEAVEOFFICEID AND DATE(A.OPERATORDATETIME)>=@OPERATORDATETIME1 AND  DATE(A.OPERATORDATETIME)<=@OPERATORDATETIME2";
                }
                else if (iflag ==1)
                {
                    // Uses the same joins as the flag 0 branch and changes only the filtered
                    // column, so a join changed in one of these four SELECTs does not reach the
                    // other three.
                    strSQL = " SELECT A.*,EPA.*,EC.*,C.*  FROM E_PATHOLOGICALFIRSTPAGE A  LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK ,H_LEAVEHOS_RECORD B,T_PATIENT_INFO C  WHERE A.LEAVEOFFICEID=@LEAVEOFFICEID AND DATE(A.LEAVEHOSDATE)>=@OPERATORDATETIME1 AND  DATE(A.LEAVEHOSDATE)<=@OPERATORDATETIME2 AND  A.CURRENTINHOSMARK =B.INHOSTIMES AND A.INHOSID = B.INHOSID AND B.DIAGNOSEID = C.DIAGNOSEID AND A.ISPIGEONHOLE =@PIGEONHOLE " +
                            " UNION ALL " +
                            " SELECT A.*,EPA.*,EC.*,C.*  FROM E_PATHOLOGICALFIRSTPAGE A  LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK ,H_BALANCE_RECORD B,H_INHOS_RECORD D,T_PATIENT_INFO C  WHERE A.INHOSID=D.INHOSID AND  D.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK =D.INHOSTIMES AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK AND A.ISPIGEONHOLE =@PIGEONHOLE AND D.DIAGNOSEID=C.DIAGNOSEID AND A.LEAVEOFFICEID=@LEAVEOFFICEID AND DATE(A.LEAVEHOSDATE)>=@OPERATORDATETIME1 AND  DATE(A.LEAVEHOSDATE)<=@OPERATORDATETIME2";
                }
                // Both halves select the same A, EPA, EC and C column lists, which UNION ALL
                // needs. UNION ALL keeps duplicates, so a page that satisfies both halves, or
                // matches several stay rows, is returned once per match.
                data.ExecuteDataset(strSQL, param, ds, "E_PATHOLOGICALFIRSTPAGE");
                return ds;
            }
            catch (Exception e)
            {
                // The original message and the original exception, as inner exception, are kept.
                // Callers that catch the database's own exception types will not see them at this
                // level.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据选择时间段查询所有科室的病理首页
        /// </summary>
        /// <param name="startDate">开始时间</param>
        /// <param name="endDate">结束时间</param>
        /// <param name="iflag">0入转日期1出转日期</param>
        /// <param name="iPigeonhole">0未封存1已封存</param>
        /// <returns></returns>
        public DataSet FindFirstPageManegeByAllOffice( DateTime startDate, DateTime endDate, int iflag, int iPigeonhole)
        {
            try
            {
                string strSQL = string.Empty;
                DataSet ds = new DataSet();
                #region "参数"
                // There is no office parameter, so every page in the date range with the given
                // archive state can be returned.
                QueryParameterCollection param = new QueryParameterCollection(3);
                param.Add("@OPERATORDATETIME1", startDate);
                param.Add("@OPERATORDATETIME2", endDate);
                param.Add("@PIGEONHOLE", iPigeonhole);
                #endregion

                // Uses the same flag meaning as the per-office query: 0 filters on the date part
                // of A.OPERATORDATETIME and 1 on the date part of A.LEAVEHOSDATE.
                if (iflag == 0)
                {
                    // The first half pairs the page with H_INHOS_RECORD B and an H_BALANCE_RECORD
                    // C row whose OPERATETYPE is 1, and takes LEAVEHOSDATE from C. The second half
                    // pairs it with H_LEAVEHOS_RECORD B and a balance row whose OPERATETYPE is 3,
                    // and takes LEAVEHOSDATE from B. Each half emits A.*, one LEAVEHOSDATE, D.*
                    // and one office column, so the columns line up. The office name comes through
                    // an inner join from B.ENTERHOSOFFICEID to T_OFFICE, so a stay whose office id
                    // has no T_OFFICE row is dropped.
                    strSQL = "SELECT A.*,C.LEAVEHOSDATE,D.*,T.OFFICE  AS ENTERHOSOFFICE FROM E_PATHOLOGICALFIRSTPAGE A,H_INHOS_RECORD B ,H_BALANCE_RECORD C,T_PATIENT_INFO D,T_OFFICE T WHERE DATE(A.OPERATORDATETIME)>=@OPERATORDATETIME1 AND  DATE(A.OPERATORDATETIME)<=@OPERATORDATETIME2 AND A.INHOSID = B.INHOSID AND  A.INHOSID = C.INHOSID AND A.CURRENTINHOSMARK = C.CURRENTINHOSMARK AND A.CURRENTINHOSMARK = B.INHOSTIMES AND C.OPERATETYPE = 1 AND A.ISPIGEONHOLE =@PIGEONHOLE AND B.DIAGNOSEID=D.DIAGNOSEID AND B.ENTERHOSOFFICEID = T.OFFICEID" +
                              " union all " +
                              "SELECT A.*,B.LEAVEHOSDATE, D.*,T.OFFICE  AS ENTERHOSOFFICE FROM E_PATHOLOGICALFIRSTPAGE A,H_LEAVEHOS_RECORD B ,H_BALANCE_RECORD C,T_PATIENT_INFO D,T_OFFICE T WHERE DATE(A.OPERATORDATETIME)>=@OPERATORDATETIME1 AND  DATE(A.OPERATORDATETIME)<=@OPERATORDATETIME2 AND A.INHOSID = B.INHOSID AND A.INHOSID = C.INHOSID AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK AND A.CURRENTINHOSMARK = C.CURRENTINHOSMARK AND C.OPERATETYPE = 3 AND A.ISPIGEONHOLE =@PIGEONHOLE AND B.DIAGNOSEID=D.DIAGNOSEID  AND B.ENTERHOSOFFICEID = T.OFFICEID";
                }
                else if (iflag == 1)
                {
                    // Same as the flag 0 branch, with A.LEAVEHOSDATE as the filtered date. The
                    // OPERATETYPE filters stay 1 for the in-hospital half and 3 for the leave
                    // half.
                    strSQL = "SELECT A.*,C.LEAVEHOSDATE,D.*,T.OFFICE  AS ENTERHOSOFFICE FROM E_PATHOLOGICALFIRSTPAGE A,H_INHOS_RECORD B ,H_BALANCE_RECORD C,T_PATIENT_INFO D,T_OFFICE T WHERE DATE(A.LEAVEHOSDATE)>=@OPERATORDATETIME1 AND  DATE(A.LEAVEHOSDATE)<=@OPERATORDATETIME2 AND A.INHOSID = B.INHOSID AND  A.INHOSID = C.INHOSID AND A.CURRENTINHOSMARK = C.CURRENTINHOSMARK AND A.CURRENTINHOSMARK = B.INHOSTIMES AND C.OPERATETYPE = 1 AND A.ISPIGEONHOLE =@PIGEONHOLE AND B.DIAGNOSEID=D.DIAGNOSEID AND B.ENTERHOSOFFICEID = T.OFFICEID" +
                              " union all " +
                              "SELECT A.*,B.LEAVEHOSDATE, D.*,T.OFFICE  AS ENTERHOSOFFICE FROM E_PATHOLOGICALFIRSTPAGE A,H_LEAVEHOS_RECORD B ,H_BALANCE_RECORD C,T_PATIENT_INFO D,T_OFFICE T WHERE DATE(A.LEAVEHOSDATE)>=@OPERATORDATETIME1 AND  DATE(A.LEAVEHOSDATE)<=@OPERATORDATETIME2 AND A.INHOSID = B.INHOSID AND A.INHOSID = C.INHOSID AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK AND A.CURRENTINHOSMARK = C.CURRENTINHOSMARK AND C.OPERATETYPE = 3 AND A.ISPIGEONHOLE =@PIGEONHOLE AND B.DIAGNOSEID=D.DIAGNOSEID  AND B.ENTERHOSOFFICEID = T.OFFICEID";
                }
                // Unlike the per-office query, the rows carry no E_P_ATTACHEDPAGE or E_P_COST
                // columns and gain the ENTERHOSOFFICE name column.
                data.ExecuteDataset(strSQL, param, ds, "E_PATHOLOGICALFIRSTPAGE");
                return ds;                
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }        
        }


        /// <summary>
        ///  根据OPS日期查询病案信息
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="iPigeonhole"></param>
        /// <returns></returns>
        public DataSet FindFirstPageManegeByDateTime_Ops(DateTime startDate, DateTime endDate, int iPigeonhole)
        {
            string strSQL = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                #region "参数"
                // The same three parameters serve both the first query and the fallback query
                // below.
                QueryParameterCollection param = new QueryParameterCollection(3);
                param.Add("@OPERATORDATETIME1", startDate);
                param.Add("@OPERATORDATETIME2", endDate);
                param.Add("@PIGEONHOLE", iPigeonhole);
                #endregion

                // There is no UNION here. The leave-record source runs alone, joined on
                // A.CURRENTINHOSMARK = B.INHOSTIMES, and B.* adds the leave record's own columns
                // to each row.
                strSQL = "SELECT A.*,B.*,C.* FROM E_PATHOLOGICALFIRSTPAGE A,H_LEAVEHOS_RECORD B,T_PATIENT_INFO C WHERE DATE(A.OPERATORDATETIME)>=@OPERATORDATETIME1 AND  DATE(A.OPERATORDATETIME)<=@OPERATORDATETIME2 AND A.CURRENTINHOSMARK =B.INHOSTIMES AND A.INHOSID = B.INHOSID AND B.DIAGNOSEID = C.DIAGNOSEID AND A.ISPIGEONHOLE =@PIGEONHOLE ";
                data.ExecuteDataset(strSQL, param, ds, "E_PATHOLOGICALFIRSTPAGE");
                // The fallback is all-or-nothing. If a range holds page X with a leave record and
                // page Y with only balance and in-hospital records, only X is returned. A range
                // holding only Y returns Y through the second query.
                if (ds.Tables[0].Rows.Count == 0)//在出院登记表中找不到相关信息则在转出登记表中找
                {
                    // DataSet.Clear removes the rows of every table but keeps the tables and their
                    // columns, so the second query fills the same table that the first one used.
                    ds.Clear();
                    strSQL= string.Empty;
                    // Here B is H_BALANCE_RECORD, so B.* yields balance columns instead of
                    // leave-record columns, and the set of B fields depends on which query
                    // produced the rows.
                    strSQL = "SELECT A.*,B.*,C.*  FROM E_PATHOLOGICALFIRSTPAGE A ,H_BALANCE_RECORD B,H_INHOS_RECORD D,T_PATIENT_INFO C WHERE DATE(A.OPERATORDATETIME)>=@OPERATORDATETIME1 AND  DATE(A.OPERATORDATETIME)<=@OPERATORDATETIME2 AND  A.INHOSID=B.INHOSID AND A.INHOSID = D.INHOSID AND A.CURRENTINHOSMARK = D.INHOSTIMES AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK AND D.DIAGNOSEID=C.DIAGNOSEID AND A.ISPIGEONHOLE =@PIGEONHOLE";
                    data.ExecuteDataset(strSQL, param, ds, "E_PATHOLOGICALFIRSTPAGE");

                }
                // Returns the leave-record result when it has rows, otherwise the fallback result,
                // which may also be empty.
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }          
        }

        /// <summary>
        /// 根据出院日期查询病案信息
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="iPigeonhole"></param>
        /// <returns></returns>
        public DataSet FindFirstPageManegeByDateTime_Leave(DateTime startDate, DateTime endDate, int iPigeonhole)
        {
            string strSQL = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                #region "参数"
                // These are the same parameters as the OPS-date query; only the filtered column
                // differs.
                QueryParameterCollection param = new QueryParameterCollection(3);
                param.Add("@OPERATORDATETIME1", startDate);
                param.Add("@OPERATORDATETIME2", endDate);
                param.Add("@PIGEONHOLE", iPigeonhole);
                #endregion

                // Same as the OPS-date query, except that the range applies to the date part of
                // A.LEAVEHOSDATE.
                strSQL = "SELECT A.*,B.*,C.* FROM E_PATHOLOGICALFIRSTPAGE A,H_LEAVEHOS_RECORD B,T_PATIENT_INFO C WHERE DATE(A.LEAVEHOSDATE)>=@OPERATORDATETIME1 AND  DATE(A.LEAVEHOSDATE)<=@OPERATORDATETIME2 AND A.CURRENTINHOSMARK =B.INHOSTIMES AND A.INHOSID = B.INHOSID AND B.DIAGNOSEID = C.DIAGNOSEID AND A.ISPIGEONHOLE =@PIGEONHOLE ";
                data.ExecuteDataset(strSQL, param, ds, "E_PATHOLOGICALFIRSTPAGE");
                // Follows the same all-or-nothing rule as the OPS-date query: rows from the leave
                // source stop the balance source from being read.
                if (ds.Tables[0].Rows.Count == 0)//在出院登记表中找不到相关信息则在转出登记表中找
                {
                    ds.Clear();
                    strSQL = string.Empty;
                    // Has the same joins as the OPS-date fallback, written in a different order.
                    // The stay matches D on INHOSTIMES and B on CURRENTINHOSMARK.
                    strSQL = "SELECT A.*,B.*,C.*  FROM E_PATHOLOGICALFIRSTPAGE A ,H_BALANCE_RECORD B,H_INHOS_RECORD D,T_PATIENT_INFO C WHERE DATE(A.LEAVEHOSDATE)>=@OPERATORDATETIME1 AND  DATE(A.LEAVEHOSDATE)<=@OPERATORDATETIME2 AND  A.INHOSID=B.INHOSID AND A.ISPIGEONHOLE =@PIGEONHOLE AND A.INHOSID=D.INHOSID AND A.CURRENTINHOSMARK = D.INHOSTIMES AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK AND D.DIAGNOSEID=C.DIAGNOSEID";
                    data.ExecuteDataset(strSQL, param, ds, "E_PATHOLOGICALFIRSTPAGE");

                }
                // An empty table comes back when neither source has a matching page in the range.
                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }        
        }

        /// <summary>
        /// 根据INHOSID查询病案信息待封存（已封存）状态
        /// </summary>
        /// <param name="inhosid"></param>
        /// <returns></returns>
        public DataSet FindFirstPagePatientInfoByInhosid(string inhosid)
        {
            string strSQL = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                #region "参数"
                QueryParameterCollection param = new QueryParameterCollection(1);
                // Only the stay id is bound. The archive state is not a parameter of this method.
                param.Add("@INHOSID", inhosid);

                #endregion

                // Because of A.ISPIGEONHOLE = 0, only pages not flagged as archived are found. The
                // leave record is matched on B.CURRENTINHOSMARK, not on B.INHOSTIMES as in the
                // Manege queries. An INHOSID with several CURRENTINHOSMARK values can return
                // several rows.
                strSQL = "SELECT A.*,EPA.*,EC.*,B.*,C.* FROM E_PATHOLOGICALFIRSTPAGE A  LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK ,H_LEAVEHOS_RECORD B,T_PATIENT_INFO C WHERE A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK =B.CURRENTINHOSMARK AND A.INHOSID = B.INHOSID AND B.DIAGNOSEID = C.DIAGNOSEID AND A.ISPIGEONHOLE = 0";
                data.ExecuteDataset(strSQL, param, ds, "E_PATHOLOGICALFIRSTPAGE");
                // An unknown INHOSID, or one whose pages are all archived, ends with an empty
                // table and no exception.
                if (ds.Tables[0].Rows.Count == 0)//在出院登记表中找不到相关信息则在转出登记表中找
                {
                    // The rows are cleared so the fallback fills the same table. With zero rows
                    // there is nothing to remove, but the table and columns stay.
                    ds.Clear();
                    strSQL = string.Empty;
                    // The balance and in-hospital source keeps the same LEFT JOINs, so
                    // attached-page and cost columns appear in either result.
                    strSQL = "SELECT A.*,EPA.*,EC.*,B.*,C.*  FROM E_PATHOLOGICALFIRSTPAGE A  LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK ,H_BALANCE_RECORD B,H_INHOS_RECORD D,T_PATIENT_INFO C WHERE A.INHOSID=D.INHOSID AND  D.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK =D.INHOSTIMES AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK AND A.ISPIGEONHOLE = 0 AND D.DIAGNOSEID=C.DIAGNOSEID AND A.INHOSID=@INHOSID";
                    data.ExecuteDataset(strSQL, param, ds, "E_PATHOLOGICALFIRSTPAGE");

                }
                // Callers cannot tell from the result which source supplied the rows, except by
                // which B columns are present.
                return ds;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }   

        }

        /// <summary>
        /// 根据CASEID查询病案信息待封存（已封存）状态
        /// </summary>
        /// <param name="caseid"></param>
        /// <returns></returns>
        public DataSet FindFirstPagePatientInfoByCaseid(string caseid)
        {
            string strSQL = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                #region "参数"
                QueryParameterCollection param = new QueryParameterCollection(1);
                // The case id is the only filter. Its rows are joined to stay tables through
                // A.INHOSID and A.CURRENTINHOSMARK, as in the INHOSID query.
                param.Add("@CASEID", caseid);

                #endregion

                // Same as the INHOSID query, with A.CASEID as the key. Only pages with
                // ISPIGEONHOLE 0 are returned.
                strSQL = "SELECT A.*,EPA.*,EC.*,B.*,C.* FROM E_PATHOLOGICALFIRSTPAGE A  LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK ,H_LEAVEHOS_RECORD B,T_PATIENT_INFO C WHERE A.CASEID=@CASEID AND A.CURRENTINHOSMARK =B.CURRENTINHOSMARK AND A.INHOSID = B.INHOSID AND B.DIAGNOSEID = C.DIAGNOSEID AND A.ISPIGEONHOLE = 0";
                data.ExecuteDataset(strSQL, param, ds, "E_PATHOLOGICALFIRSTPAGE");
                // Falls back exactly as the INHOSID query does: the balance and in-hospital source
                // is read only when the leave source returns nothing.
                if (ds.Tables[0].Rows.Count == 0)//在出院登记表中找不到相关信息则在转出登记表中找
                {
                    ds.Clear();
                    strSQL = string.Empty;
                    // Binds @CASEID again from the same parameter collection. The A.CASEID filter
                    // is placed last in this text.
                    strSQL = "SELECT A.*,EPA.*,EC.*,B.*,C.*  FROM E_PATHOLOGICALFIRSTPAGE A  LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK ,H_BALANCE_RECORD B,H_INHOS_RECORD D,T_PATIENT_INFO C WHERE A.INHOSID=D.INHOSID AND  D.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK =D.INHOSTIMES AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK AND A.ISPIGEONHOLE = 0 AND D.DIAGNOSEID=C.DIAGNOSEID AND A.CASEID=@CASEID";
                    data.ExecuteDataset(strSQL, param, ds, "E_PATHOLOGICALFIRSTPAGE");

                }
                // Returns an empty table when the case id has no unarchived page in either source.
                return ds;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }   

        }
		/// <summary>
		/// 根据患者所属科室和出入转封存日期查找病理首页患者信息
		/// </summary>
		/// <param name="officeid"></param>
        /// <param name="startDate"></param>
		/// <param name="endDate"></param>
        /// <param name="iflag">0入转日期1出院日期</param>
		/// <returns></returns>
        public DataSet FindFirstPagePatientInfoByOfficeid(string officeid, DateTime startDate, DateTime endDate, int iflag)
		{
            string strSQL = string.Empty;
			try
			{
				DataSet ds = new DataSet();
                #region "参数"
                // There are three parameters: office and two date bounds.
                QueryParameterCollection param = new QueryParameterCollection(3);
                param.Add("@LEAVEOFFICEID", officeid);
                param.Add("@OPERATORDATETIME1", startDate);
                param.Add("@OPERATORDATETIME2", endDate);
                #endregion
				
                // Here both halves are fixed to unarchived rows with ISPIGEONHOLE = 0, and
                // there is no archive parameter.
                if (iflag == 0)
                {
                    // Only A.* and C.* are selected, so both halves produce the same columns even
                    // though their B tables differ. The leave record is matched on
                    // B.CURRENTINHOSMARK.
                    strSQL = "SELECT A.*,C.* FROM E_PATHOLOGICALFIRSTPAGE A,H_LEAVEHOS_RECORD B,T_PATIENT_INFO C WHERE A.LEAVEOFFICEID=@LEAVEOFFICEID AND DATE(A.OPERATORDATETIME)>=@OPERATORDATETIME1 AND  DATE(A.OPERATORDATETIME)<=@OPERATORDATETIME2 AND A.CURRENTINHOSMARK =B.CURRENTINHOSMARK AND A.INHOSID = B.INHOSID AND B.DIAGNOSEID = C.DIAGNOSEID AND A.ISPIGEONHOLE = 0" +
                          " UNION ALL " +
                          "SELECT A.*,C.* FROM E_PATHOLOGICALFIRSTPAGE A ,H_BALANCE_RECORD B,H_INHOS_RECORD D,T_PATIENT_INFO C WHERE A.INHOSID=D.INHOSID AND  D.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK =D.INHOSTIMES AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK AND A.ISPIGEONHOLE = 0 AND D.DIAGNOSEID=C.DIAGNOSEID AND A.LEAVEOFFICEID=@LEAVEOFFICEID AND DATE(A.OPERATORDATETIME)>=@OPERATORDATETIME1 AND  DATE(A.OPERATORDATETIME)<=@OPERATORDATETIME2";
                }
                else if (iflag == 1)
                {
                    // Same as the flag 0 branch, filtered on the date part of A.LEAVEHOSDATE
                    // instead of A.OPERATORDATETIME.
                    strSQL = "SELECT A.*,C.* FROM E_PATHOLOGICALFIRSTPAGE A,H_LEAVEHOS_RECORD B,T_PATIENT_INFO C WHERE A.LEAVEOFFICEID=@LEAVEOFFICEID AND DATE(A.LEAVEHOSDATE)>=@OPERATORDATETIME1 AND  DATE(A.LEAVEHOSDATE)<=@OPERATORDATETIME2 AND  A.CURRENTINHOSMARK =B.CURRENTINHOSMARK AND A.INHOSID = B.INHOSID AND B.DIAGNOSEID = C.DIAGNOSEID AND A.ISPIGEONHOLE = 0" +
                          " UNION ALL " +
                          "SELECT A.*,C.* FROM E_PATHOLOGICALFIRSTPAGE A ,H_BALANCE_RECORD B,H_INHOS_RECORD D,T_PATIENT_INFO C WHERE A.INHOSID=D.INHOSID AND  D.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK =D.INHOSTIMES AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK AND A.ISPIGEONHOLE = 0 AND D.DIAGNOSEID=C.DIAGNOSEID AND A.LEAVEOFFICEID=@LEAVEOFFICEID AND DATE(A.LEAVEHOSDATE)>=@OPERATORDATETIME1 AND  DATE(A.LEAVEHOSDATE)<=@OPERATORDATETIME2";
                }
                // UNION ALL keeps duplicates here too, so a page found through both sources
                // appears twice.
                data.ExecuteDataset(strSQL, param, ds, "E_PATHOLOGICALFIRSTPAGE");

                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
		/// 根据入院或出院日期查找所有科室的病理首页患者信息
		/// </summary>
		/// <param name="startDate">开始时间</param>
		/// <param name="endDate">结束时间</param>
        /// <param name="iflag">0入院日期1出院日期</param>
		/// <returns></returns>
        public DataSet FindFirstPagePatientInfoByAllOffice(DateTime startDate, DateTime endDate, int iflag)
		{
            try
            {
                string strSQL = string.Empty;
                // The rows are filled into an EPathologicalFirstPageData instance instead of a
                // bare DataSet. It goes back through the DataSet return type, so callers see a
                // DataSet unless they cast.
                EPathologicalFirstPageData ds = new EPathologicalFirstPageData();
                #region "参数"
                // With no office or archive parameter, only the two date bounds are bound.
                QueryParameterCollection param = new QueryParameterCollection(2);
                param.Add("@OPERATORDATETIME1", startDate);
                param.Add("@OPERATORDATETIME2", endDate);
                #endregion
				
                if (iflag == 0)
                {
                    // Has the same two-half shape as FindFirstPageManegeByAllOffice, with
                    // ISPIGEONHOLE fixed at 0. The in-hospital half matches A.CURRENTINHOSMARK to
                    // B.CURRENTINHOSMARK, not to B.INHOSTIMES.
                    strSQL = "SELECT A.*,C.LEAVEHOSDATE,D.*,T.OFFICE  AS ENTERHOSOFFICE FROM E_PATHOLOGICALFIRSTPAGE A,H_INHOS_RECORD B ,H_BALANCE_RECORD C,T_PATIENT_INFO D,T_OFFICE T WHERE DATE(A.OPERATORDATETIME)>=@OPERATORDATETIME1 AND  DATE(A.OPERATORDATETIME)<=@OPERATORDATETIME2 AND A.INHOSID = B.INHOSID AND  A.INHOSID = C.INHOSID AND A.CURRENTINHOSMARK = C.CURRENTINHOSMARK AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK AND C.OPERATETYPE = 1 AND A.ISPIGEONHOLE = 0 AND B.DIAGNOSEID=D.DIAGNOSEID AND B.ENTERHOSOFFICEID = T.OFFICEID" +
                          " union all " +
                          "SELECT A.*,B.LEAVEHOSDATE, D.*,T.OFFICE  AS ENTERHOSOFFICE FROM E_PATHOLOGICALFIRSTPAGE A,H_LEAVEHOS_RECORD B ,H_BALANCE_RECORD C,T_PATIENT_INFO D,T_OFFICE T WHERE DATE(A.OPERATORDATETIME)>=@OPERATORDATETIME1 AND  DATE(A.OPERATORDATETIME)<=@OPERATORDATETIME2 AND A.INHOSID = B.INHOSID AND A.INHOSID = C.INHOSID AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK AND A.CURRENTINHOSMARK = C.CURRENTINHOSMARK AND C.OPERATETYPE = 3 AND A.ISPIGEONHOLE = 0 AND B.DIAGNOSEID=D.DIAGNOSEID  AND B.ENTERHOSOFFICEID = T.OFFICEID";
                }
                else if (iflag == 1)
                {
                    // Same as the flag 0 branch, with the date part of A.LEAVEHOSDATE as the
                    // filtered column.
                    strSQL = "SELECT A.*,C.LEAVEHOSDATE,D.*,T.OFFICE  AS ENTERHOSOFFICE FROM E_PATHOLOGICALFIRSTPAGE A,H_INHOS_RECORD B ,H_BALANCE_RECORD C,T_PATIENT_INFO D,T_OFFICE T WHERE DATE(A.LEAVEHOSDATE)>=@OPERATORDATETIME1 AND  DATE(A.LEAVEHOSDATE)<=@OPERATORDATETIME2 AND A.INHOSID = B.INHOSID AND  A.INHOSID = C.INHOSID AND A.CURRENTINHOSMARK = C.CURRENTINHOSMARK AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK AND C.OPERATETYPE = 1 AND A.ISPIGEONHOLE = 0 AND B.DIAGNOSEID=D.DIAGNOSEID AND B.ENTERHOSOFFICEID = T.OFFICEID" +
                          " union all " +
                          "SELECT A.*,B.LEAVEHOSDATE, D.*,T.OFFICE  AS ENTERHOSOFFICE FROM E_PATHOLOGICALFIRSTPAGE A,H_LEAVEHOS_RECORD B ,H_BALANCE_RECORD C,T_PATIENT_INFO D,T_OFFICE T WHERE DATE(A.LEAVEHOSDATE)>=@OPERATORDATETIME1 AND  DATE(A.LEAVEHOSDATE)<=@OPERATORDATETIME2 AND A.INHOSID = B.INHOSID AND A.INHOSID = C.INHOSID AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK AND A.CURRENTINHOSMARK = C.CURRENTINHOSMARK AND C.OPERATETYPE = 3 AND A.ISPIGEONHOLE = 0 AND B.DIAGNOSEID=D.DIAGNOSEID  AND B.ENTERHOSOFFICEID = T.OFFICEID";
                }
               
                // Only iflag 0 and 1 assign a query text before this call.
                data.ExecuteDataset(strSQL, param, ds, "E_PATHOLOGICALFIRSTPAGE");

                return ds;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据出入转封存日期查找病理首页患者信息
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public DataSet FindFirstPagePatientInfoByDateTime_Ops(DateTime startDate, DateTime endDate)
        {
            string strSQL = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                #region "参数"
                QueryParameterCollection param = new QueryParameterCollection(2);
                param.Add("@OPERATORDATETIME1", startDate);
                param.Add("@OPERATORDATETIME2", endDate);
                #endregion

                // Same as FindFirstPageManegeByDateTime_Ops, with ISPIGEONHOLE fixed at 0 and the
                // leave record matched on B.CURRENTINHOSMARK.
                strSQL = "SELECT A.*,B.*,C.* FROM E_PATHOLOGICALFIRSTPAGE A,H_LEAVEHOS_RECORD B,T_PATIENT_INFO C WHERE DATE(A.OPERATORDATETIME)>=@OPERATORDATETIME1 AND  DATE(A.OPERATORDATETIME)<=@OPERATORDATETIME2 AND A.CURRENTINHOSMARK =B.CURRENTINHOSMARK AND A.INHOSID = B.INHOSID AND B.DIAGNOSEID = C.DIAGNOSEID AND A.ISPIGEONHOLE = 0";
                data.ExecuteDataset(strSQL, param, ds, "E_PATHOLOGICALFIRSTPAGE");
                // All-or-nothing again: a single matching leave-record row stops the balance
                // source from being read.
                if (ds.Tables[0].Rows.Count == 0)//在出院登记表中找不到相关信息则在转出登记表中找
                {
                    ds.Clear();
                    strSQL = string.Empty;
                    // The fallback selects B.* from H_BALANCE_RECORD, so its columns differ from
                    // those of the first query.
                    strSQL = "SELECT A.*,B.*,C.*  FROM E_PATHOLOGICALFIRSTPAGE A ,H_BALANCE_RECORD B,H_INHOS_RECORD D,T_PATIENT_INFO C WHERE DATE(A.OPERATORDATETIME)>=@OPERATORDATETIME1 AND  DATE(A.OPERATORDATETIME)<=@OPERATORDATETIME2 AND A.INHOSID=D.INHOSID AND  D.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK = D.INHOSTIMES AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK AND A.ISPIGEONHOLE = 0 AND D.DIAGNOSEID=C.DIAGNOSEID";
                    data.ExecuteDataset(strSQL, param, ds, "E_PATHOLOGICALFIRSTPAGE");

                }
                // Returns the first result when it has rows, otherwise the fallback result, which
                // may be empty.
                return ds;
            }
            catch (Exception e)
            {               
                throw new LogonException(e.Message, e);
            }      
        }

        /// <summary>
        /// 根据出院日期查找病理首页患者信息
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public DataSet FindFirstPagePatientInfoByDateTime_Leave(DateTime startDate, DateTime endDate)
        {
            string strSQL = string.Empty;
            try
            {
                DataSet ds = new DataSet();
                #region "参数"
                QueryParameterCollection param = new QueryParameterCollection(2);
                param.Add("@OPERATORDATETIME1", startDate);
                param.Add("@OPERATORDATETIME2", endDate);
                #endregion

                // Same as the OPS-date PatientInfo query, with the range applied to the date part
                // of A.LEAVEHOSDATE.
                strSQL = "SELECT A.*,B.*,C.* FROM E_PATHOLOGICALFIRSTPAGE A,H_LEAVEHOS_RECORD B,T_PATIENT_INFO C WHERE DATE(A.LEAVEHOSDATE)>=@OPERATORDATETIME1 AND  DATE(A.LEAVEHOSDATE)<=@OPERATORDATETIME2 AND A.CURRENTINHOSMARK =B.CURRENTINHOSMARK AND A.INHOSID = B.INHOSID AND B.DIAGNOSEID = C.DIAGNOSEID AND A.ISPIGEONHOLE = 0";
                data.ExecuteDataset(strSQL, param, ds, "E_PATHOLOGICALFIRSTPAGE");
                // Follows the same fallback rule as the other date queries.
                if (ds.Tables[0].Rows.Count == 0)//在出院登记表中找不到相关信息则在转出登记表中找
                {
                    ds.Clear();
                    strSQL = string.Empty;
                    // Keeps the discharge-date filter and the fixed ISPIGEONHOLE = 0 filter.
                    strSQL = "SELECT A.*,B.*,C.*  FROM E_PATHOLOGICALFIRSTPAGE A ,H_BALANCE_RECORD B,H_INHOS_RECORD D,T_PATIENT_INFO C WHERE DATE(A.LEAVEHOSDATE)>=@OPERATORDATETIME1 AND  DATE(A.LEAVEHOSDATE)<=@OPERATORDATETIME2 AND A.INHOSID=D.INHOSID AND  D.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK = D.INHOSTIMES AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK AND A.ISPIGEONHOLE = 0 AND D.DIAGNOSEID=C.DIAGNOSEID";
                    data.ExecuteDataset(strSQL, param, ds, "E_PATHOLOGICALFIRSTPAGE");

                }
                // An empty table means that no unarchived page in the range was found in either
                // source.
                return ds;
            }
            catch (Exception e)
            {               
                throw new LogonException(e.Message, e);
            }     
        }  
  

    }
}
