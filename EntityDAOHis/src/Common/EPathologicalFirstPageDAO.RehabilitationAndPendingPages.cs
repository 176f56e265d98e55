/*
 * Reads and writes rows of E_PATHOLOGICALFIRSTPAGE and its side tables through the class's shared
 * data field, which every method uses for its database calls and which one method also asks for
 * its DatabaseType. The update and delete pair works on E_PATHOLOGICALFIRSTPAGE_HEATHY, keyed by
 * INHOSID and CURRENTINHOSMARK, and takes those keys from rows of the caller's
 * E_PATHOLOGICALFIRSTPAGE table. The Find methods run parameterized queries that join the first
 * page with E_P_ATTACHEDPAGE and E_P_COST and, for some, with leave, balance, admission and
 * patient records. Two of them fall back from a leave-record join to a balance-record join when
 * the first query yields no rows. Failures are rethrown as LogonException or Exception with the
 * original message and the original exception as inner exception.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
	/// <summary>
	/// Summary description for EPathologicalFirstPageDAO.
	/// </summary>
	#region 类.未挂病案首页DAO类
	public partial class EPathologicalFirstPageDAO : IEntityDAO
	{
        #region 变量声明
        #endregion

        #region 方法.康复病案首页附加信息.更新
        /// <summary>
        /// 康复病案首页附加信息.更新
        /// </summary>
        /// <param name="entityData">表实体信息</param>
        public void updateHealthyEntity(DataSet entityData)
        {
            // Every failure in the body, including the zero-row LogonException thrown below, ends
            // in the catch at the bottom of this method.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // The statement touches only E_PATHOLOGICALFIRSTPAGE_HEATHY and changes no key
                // column; INHOSID and CURRENTINHOSMARK appear only in the WHERE clause, so a row
                // whose keys match no existing record updates nothing.
                sqlStruct.SqlString = @" UPDATE E_PATHOLOGICALFIRSTPAGE_HEATHY 
                                            SET INHOSHEALTHYDIAGNOSIS_0=@INHOSHEALTHYDIAGNOSIS_0, 
                                            OUTHOSHEALTHYDIAGNOSIS_0=@OUTHOSHEALTHYDIAGNOSIS_0,ICIDH_0=@ICIDH_0,INHOSHEALTHYDIAGNOSIS_1=@INHOSHEALTHYDIAGNOSIS_1, 
                                            OUTHOSHEALTHYDIAGNOSIS_1=@OUTHOSHEALTHYDIAGNOSIS_1,ICIDH_1=@ICIDH_1,INHOSHEALTHYDIAGNOSIS_2=@INHOSHEALTHYDIAGNOSIS_2, 
                                            OUTHOSHEALTHYDIAGNOSIS_2=@OUTHOSHEALTHYDIAGNOSIS_2,ICIDH_2=@ICIDH_2,INHOSHEALTHYDIAGNOSIS_3=@INHOSHEALTHYDIAGNOSIS_3, 
                                            OUTHOSHEALTHYDIAGNOSIS_3=@OUTHOSHEALTHYDIAGNOSIS_3,ICIDH_3=@ICIDH_3,INHOSHEALTHYDIAGNOSIS_4=@INHOSHEALTHYDIAGNOSIS_4, 
                                            OUTHOSHEALTHYDIAGNOSIS_4=@OUTHOSHEALTHYDIAGNOSIS_4,ICIDH_4=@ICIDH_4,DISABILITYCASE_JIBIN=@DISABILITYCASE_JIBIN, 
                                            DISABILITYCASE_XIANTIAN=@DISABILITYCASE_XIANTIAN,DISABILITYCASE_GONGSHANG=@DISABILITYCASE_GONGSHANG, 
                                            DISABILITYCASE_JTSG=@DISABILITYCASE_JTSG,DISABILITYCASE_CHANSHANG=@DISABILITYCASE_CHANSHANG, 
                                            DISABILITYCASE_YLSG=@DISABILITYCASE_YLSG,DISABILITYCASE_ZHANSHANG=@DISABILITYCASE_ZHANSHANG, 
                                            DISABILITYCASE_ZHONGDU=@DISABILITYCASE_ZHONGDU,DISABILITYCASE_QITA=@DISABILITYCASE_QITA, 
                                            FOCUSCHECK_MRI=@FOCUSCHECK_MRI,FOCUSCHECK_CT=@FOCUSCHECK_CT,FOCUSCHECK_JIDIANTU=@FOCUSCHECK_JIDIANTU, 
                                            FOCUSCHECK_NAODIANTU=@FOCUSCHECK_NAODIANTU,FOCUSCHECK_GUMIDU=@FOCUSCHECK_GUMIDU, 
                                            FOCUSCHECK_XRAY=@FOCUSCHECK_XRAY,FOCUSCHECK_XINDIANTU=@FOCUSCHECK_XINDIANTU, 
                                            FOCUSCHECK_CHAOSHENGBO=@FOCUSCHECK_CHAOSHENGBO,TRAINING_PT=@TRAINING_PT,TRAINING_OT=@TRAINING_OT,TRAINING_ST=@TRAINING_ST, 
                                            TRAINING_WENTI=@TRAINING_WENTI,TRAINING_LILIAO=@TRAINING_LILIAO,TRAINING_SHUILIAO=@TRAINING_SHUILIAO, 
                                            TRAINING_XINLI=@TRAINING_XINLI,TRAINING_SHEKANG=@TRAINING_SHEKANG,TRAINING_JIAOYU=@TRAINING_JIAOYU, 
                                            TRAINING_YINDAO=@TRAINING_YINDAO,TRAINING_ZHENJIU=@TRAINING_ZHENJIU,TRAINING_ANMO=@TRAINING_ANMO, 
                                            TRAINING_PINGHENG=@TRAINING_PINGHENG,TRAINING_RENZHI=@TRAINING_RENZHI,ORTHOSIS_DATE_0=@ORTHOSIS_DATE_0, 
                                            ORTHOSIS_NAME_0=@ORTHOSIS_NAME_0,ORTHOSIS_EFFECT_0=@ORTHOSIS_EFFECT_0,ORTHOSIS_TECHNICIAN_0=@ORTHOSIS_TECHNICIAN_0, 
                                            ORTHOSIS_DATE_1=@ORTHOSIS_DATE_1,ORTHOSIS_NAME_1=@ORTHOSIS_NAME_1,ORTHOSIS_EFFECT_1=@ORTHOSIS_EFFECT_1, 
                                            ORTHOSIS_TECHNICIAN_1=@ORTHOSIS_TECHNICIAN_1,ORTHOSIS_DATE_2=@ORTHOSIS_DATE_2,ORTHOSIS_NAME_2=@ORTHOSIS_NAME_2, 
                                            ORTHOSIS_EFFECT_2=@ORTHOSIS_EFFECT_2,ORTHOSIS_TECHNICIAN_2=@ORTHOSIS_TECHNICIAN_2,INHOSOBSTACLES=@INHOSOBSTACLES, 
                                            OUTHOSOBSTACLES=@OUTHOSOBSTACLES,INHOS_ADL_SCORE=@INHOS_ADL_SCORE,OUTHOS_ADL_SCORE=@OUTHOS_ADL_SCORE, 
                                            SOCIETY_ADVICE=@SOCIETY_ADVICE,CAUSE_ADVICE=@CAUSE_ADVICE,HEALTHYEFFECT=@HEALTHYEFFECT, 
                                            HEALTHYTIME_0=@HEALTHYTIME_0,HEALTHYTIME_1=@HEALTHYTIME_1,HEALTHYTIME_2=@HEALTHYTIME_2, 
                                            FIRSTPAGEDOCTOR=@FIRSTPAGEDOCTOR,FINISHING=@FINISHING,REGISTRATION=@REGISTRATION,CATALOGING=@CATALOGING, 
                                            INTOMACHINE=@INTOMACHINE,FOLLOWUP=@FOLLOWUP,ARCHIVE=@ARCHIVE 
                                         WHERE INHOSID=@INHOSID and CURRENTINHOSMARK=@CURRENTINHOSMARK ";
                // Each ParamField pairs an SQL placeholder with a column of the same name, so the
                // rows passed in are expected to carry every column listed here, the two key
                // columns included.
                sqlStruct.ParamFields = new ParamField[] {
                                                        new ParamField("@INHOSID","INHOSID"),
                                                        new ParamField("@CURRENTINHOSMARK","CURRENTINHOSMARK"),
														new ParamField("@INHOSHEALTHYDIAGNOSIS_0","INHOSHEALTHYDIAGNOSIS_0"),
														new ParamField("@OUTHOSHEALTHYDIAGNOSIS_0","OUTHOSHEALTHYDIAGNOSIS_0"),
														new ParamField("@ICIDH_0","ICIDH_0"),
														new ParamField("@INHOSHEALTHYDIAGNOSIS_1","INHOSHEALTHYDIAGNOSIS_1"),
														new ParamField("@OUTHOSHEALTHYDIAGNOSIS_1","OUTHOSHEALTHYDIAGNOSIS_1"),
														new ParamField("@ICIDH_1","ICIDH_1"),
														new ParamField("@INHOSHEALTHYDIAGNOSIS_2","INHOSHEALTHYDIAGNOSIS_2"),
														new ParamField("@OUTHOSHEALTHYDIAGNOSIS_2","OUTHOSHEALTHYDIAGNOSIS_2"),
														new ParamField("@ICIDH_2","ICIDH_2"),
														new ParamField("@INHOSHEALTHYDIAGNOSIS_3","INHOSHEALTHYDIAGNOSIS_3"),
														new ParamField("@OUTHOSHEALTHYDIAGNOSIS_3","OUTHOSHEALTHYDIAGNOSIS_3"),
														new ParamField("@ICIDH_3","ICIDH_3"),
														new ParamField("@INHOSHEALTHYDIAGNOSIS_4","INHOSHEALTHYDIAGNOSIS_4"),
														new ParamField("@OUTHOSHEALTHYDIAGNOSIS_4","OUTHOSHEALTHYDIAGNOSIS_4"),
														new ParamField("@ICIDH_4","ICIDH_4"),
														new ParamField("@DISABILITYCASE_JIBIN","DISABILITYCASE_JIBIN"),
														new ParamField("@DISABILITYCASE_XIANTIAN","DISABILITYCASE_XIANTIAN"),
														new ParamField("@DISABILITYCASE_GONGSHANG","DISABILITYCASE_GONGSHANG"),
														new ParamField("@DISABILITYCASE_JTSG","DISABILITYCASE_JTSG"),
														new ParamField("@DISABILITYCASE_CHANSHANG","DISABILITYCASE_CHANSHANG"),
														new ParamField("@DISABILITYCASE_YLSG","DISABILITYCASE_YLSG"),
														new ParamField("@DISABILITYCASE_ZHANSHANG","DISABILITYCASE_ZHANSHANG"),
														new ParamField("@DISABILITYCASE_ZHONGDU","DISABILITYCASE_ZHONGDU"),
														new ParamField("@DISABILITYCASE_QITA","DISABILITYCASE_QITA"),
														new ParamField("@FOCUSCHECK_MRI","FOCUSCHECK_MRI"),
														new ParamField("@FOCUSCHECK_CT","FOCUSCHECK_CT"),
														new ParamField("@FOCUSCHECK_JIDIANTU","FOCUSCHECK_JIDIANTU"),
														new ParamField("@FOCUSCHECK_NAODIANTU","FOCUSCHECK_NAODIANTU"),
														new ParamField("@FOCUSCHECK_GUMIDU","FOCUSCHECK_GUMIDU"),
														new ParamField("@FOCUSCHECK_XRAY","FOCUSCHECK_XRAY"),
														new ParamField("@FOCUSCHECK_XINDIANTU","FOCUSCHECK_XINDIANTU"),
														new ParamField("@FOCUSCHECK_CHAOSHENGBO","FOCUSCHECK_CHAOSHENGBO"),
														new ParamField("@TRAINING_PT","TRAINING_PT"),
														new ParamField("@TRAINING_OT","TRAINING_OT"),
														new ParamField("@TRAINING_ST","TRAINING_ST"),
														new ParamField("@TRAINING_WENTI","TRAINING_WENTI"),
														new ParamField("@TRAINING_LILIAO","TRAINING_LILIAO"),
														new ParamField("@TRAINING_SHUILIAO","TRAINING_SHUILIAO"),
														new ParamField("@TRAINING_XINLI","TRAINING_XINLI"),
														new ParamField("@TRAINING_SHEKANG","TRAINING_SHEKANG"),
														new ParamField("@TRAINING_JIAOYU","TRAINING_JIAOYU"),
														new ParamField("@TRAINING_YINDAO","TRAINING_YINDAO"),
														new ParamField("@TRAINING_ZHENJIU","TRAINING_ZHENJIU"),
														new ParamField("@TRAINING_ANMO","TRAINING_ANMO"),
														new ParamField("@TRAINING_PINGHENG","TRAINING_PINGHENG"),
														new ParamField("@TRAINING_RENZHI","TRAINING_RENZHI"),
														new ParamField("@ORTHOSIS_DATE_0","ORTHOSIS_DATE_0"),
														new ParamField("@ORTHOSIS_NAME_0","ORTHOSIS_NAME_0"),
														new ParamField("@ORTHOSIS_EFFECT_0","ORTHOSIS_EFFECT_0"),
														new ParamField("@ORTHOSIS_TECHNICIAN_0","ORTHOSIS_TECHNICIAN_0"),
														new ParamField("@ORTHOSIS_DATE_1","ORTHOSIS_DATE_1"),
														new ParamField("@ORTHOSIS_NAME_1","ORTHOSIS_NAME_1"),
														new ParamField("@ORTHOSIS_EFFECT_1","ORTHOSIS_EFFECT_1"),
														new ParamField("@ORTHOSIS_TECHNICIAN_1","ORTHOSIS_TECHNICIAN_1"),
														new ParamField("@ORTHOSIS_DATE_2","ORTHOSIS_DATE_2"),
														new ParamField("@ORTHOSIS_NAME_2","ORTHOSIS_NAME_2"),
														new ParamField("@ORTHOSIS_EFFECT_2","ORTHOSIS_EFFECT_2"),
														new ParamField("@ORTHOSIS_TECHNICIAN_2","ORTHOSIS_TECHNICIAN_2"),
														new ParamField("@INHOSOBSTACLES","INHOSOBSTACLES"),
														new ParamField("@OUTHOSOBSTACLES","OUTHOSOBSTACLES"),
														new ParamField("@INHOS_ADL_SCORE","INHOS_ADL_SCORE"),
														new ParamField("@OUTHOS_ADL_SCORE","OUTHOS_ADL_SCORE"),
														new ParamField("@SOCIETY_ADVICE","SOCIETY_ADVICE"),
														new ParamField("@CAUSE_ADVICE","CAUSE_ADVICE"),
														new ParamField("@HEALTHYEFFECT","HEALTHYEFFECT"),
														new ParamField("@HEALTHYTIME_0","HEALTHYTIME_0"),
														new ParamField("@HEALTHYTIME_1","HEALTHYTIME_1"),
														new ParamField("@HEALTHYTIME_2","HEALTHYTIME_2"),
														new ParamField("@FIRSTPAGEDOCTOR","FIRSTPAGEDOCTOR"),
														new ParamField("@FINISHING","FINISHING"),
														new ParamField("@REGISTRATION","REGISTRATION"),
														new ParamField("@CATALOGING","CATALOGING"),
														new ParamField("@INTOMACHINE","INTOMACHINE"),
														new ParamField("@FOLLOWUP","FOLLOWUP"),
														new ParamField("@ARCHIVE","ARCHIVE"), 
													};
                // The rows are read from the table named E_PATHOLOGICALFIRSTPAGE in the caller's
                // DataSet, not from a table named after the HEATHY table being updated. If the
                // DataSet has no such table, Tables returns null and the loop throws a
                // NullReferenceException. If the table is empty, the loop does nothing and the
                // method returns without error.
                foreach (DataRow dr in entityData.Tables["E_PATHOLOGICALFIRSTPAGE"].Rows)
                {
                   // num is the affected-row count the data layer reports for this row's UPDATE.
                   int num = data.ExecuteNonQuery(dr, sqlStruct);
                   // A count of zero means no HEATHY record had this INHOSID and CURRENTINHOSMARK.
                   // The loop stops at the first such row, and the updates already sent for
                   // earlier rows are not undone here. For example, with three rows where the
                   // second matches nothing, the first is updated, the second throws, and the
                   // third is never sent.
                   if (num == 0)
                   {
                       // This exception is caught by the catch below and wrapped again, so the
                       // caller receives a LogonException whose InnerException is this one and
                       // whose message is the same.
                       throw new LogonException("记录没有新增成功！");
                   }
                }

            }
            catch (Exception e)
            {
                // Wrapping keeps the original message at the top level and the original exception,
                // with its stack, as InnerException.
                throw new LogonException(e.Message, e);
            }
            
        }
        #endregion

        #region 方法.康复病案首页附加信息.删除
        /// <summary>
        /// 康复病案首页附加信息.删除
        /// </summary>
        /// <param name="entityData">表实体信息</param>
        public void deleteHealthyEntity(DataSet entityData)
        {
            // The keys come only from row 0 of the caller's E_PATHOLOGICALFIRSTPAGE table; any
            // further rows are ignored. An empty table makes Rows[0] throw, and that error leaves
            // as a LogonException.
            try
            {
                string inHosId = entityData.Tables["E_PATHOLOGICALFIRSTPAGE"].Rows[0]["INHOSID"].ToString();
                // Convert.ToInt32 throws when the column holds DBNull or text that is not an
                // integer, so the row must carry a numeric CURRENTINHOSMARK.
                int currentInHosMark = Convert.ToInt32(entityData.Tables["E_PATHOLOGICALFIRSTPAGE"].Rows[0]["CURRENTINHOSMARK"]);

                SqlStruct sqlStruct = new SqlStruct();
                // Only the HEATHY side table is deleted from; the first-page row itself is left in
                // place.
                sqlStruct.SqlString = @"DELETE FROM E_PATHOLOGICALFIRSTPAGE_HEATHY WHERE INHOSID=@INHOSID AND CURRENTINHOSMARK=@CURRENTINHOSMARK";

                // The 2 matches the two parameters added next.
                QueryParameterCollection parames = new QueryParameterCollection(2);
                parames.Add("@INHOSID", inHosId);
                parames.Add("@CURRENTINHOSMARK", currentInHosMark);

                // Unlike the update above, this call binds values from an explicit parameter
                // collection rather than from a DataRow and ParamField mapping.
                int result = data.ExecuteNonQuery(sqlStruct.SqlString, parames);
                // Zero deleted rows counts as failure, so deleting a pair that has no HEATHY
                // record throws instead of passing silently.
                if (result == 0)
                {
                    throw new LogonException("康复病案子表记录删除失败！");
                }
            }
            catch (Exception e)
            {
                // Both the zero-row exception and any database or conversion error end here,
                // wrapped once more in LogonException.
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 方法.判断表是否存在
        /// <summary>
        /// 方法. 判断表是否存在
        /// </summary>
        /// <param name="iTableName">表名</param>
        /// <returns>表信息</returns>
        public DataSet IsComeTrueTable(string iTableName)
        {
            try
            {
                // The query is chosen from the database type because the two catalogs differ in
                // table and column names.
                string sqlString = "";
                DataSet tmpDS = new DataSet();
                switch (this.data.DatabaseType)
                {
                    case DatabaseType.Oracle:
                        // On Oracle the DBA_TABLES view is searched by TABLE_NAME alone, so a
                        // table with this name under any owner visible in that view produces a
                        // row.
                        sqlString = " SELECT * FROM DBA_TABLES WHERE TABLE_NAME =@TABLENAME ";
                        break;
                    default:
                        // Every non-Oracle type falls into this branch, which reads
                        // SYSIBM.SYSTABLES and keeps only tables whose CREATOR is the literal
                        // 'DB2ADMIN'. A table of the same name created by another creator is not
                        // found.
                        sqlString = " SELECT * FROM SYSIBM.SYSTABLES WHERE CREATOR='DB2ADMIN' AND NAME=@TABLENAME ";
                        break;
                }

                // The name is passed as a parameter instead of being concatenated into the SQL.
                QueryParameterCollection parames = new QueryParameterCollection(1);
                parames.Add("@TABLENAME", iTableName);

                // The result goes into a table named TMP_TABLE. The method returns the data set
                // rather than a flag, so the caller decides existence, for example by checking for
                // at least one row.
                data.ExecuteDataset(sqlString, parames, tmpDS, "TMP_TABLE");
                return tmpDS;
            }
            catch (Exception e)
            {
                // This method wraps errors in plain Exception, not LogonException, so a caller
                // that catches only LogonException will not catch them.
                throw new Exception(e.Message, e);
            }
        }
        #endregion

        #region 查询:入院患者费用信息
        /// <summary>
        /// 查询:入院患者费用信息
        /// </summary>
        /// <param name="iINHOSID">住院流水号</param>
        public DataSet FindOldDataFeeToFP(string iINHOSID)
        {
            try
            {
                string sqlString = "";
                DataSet tmpDS = new DataSet();

                // Only rows with ISVOID='FALSE' and FORTYPE='正常出院' are read. Because every fee
                // column is in the GROUP BY, MAX(INHOSDATE) is taken per distinct set of fees. For
                // example, two rows with identical fees dated on different days merge into one row
                // carrying the later date, while two rows that differ in even one fee both stay.
                sqlString = @" SELECT INHOSID,MAX(INHOSDATE) AS INHOSDATE,床位费,西药费,中成药 
                                ,中草药,检查费,治疗费,放射费,手术费,化验费,输血费,输氧费,接生费,婴儿费 
                                ,调温费,陪人费,尸管费,伙食费,理疗费,检验费,护理费,监护费,诊查费,普通材料费 
                                ,手术材料费,CT费,彩超费,微材费,其他费,其他费1,其他费2,其他费3 
                                FROM E_BEUSEFORFIRSTPAGEFEE_TMP 
                                WHERE INHOSID=@INHOSID AND ISVOID='FALSE' AND FORTYPE='正常出院' 
                                GROUP BY INHOSID,床位费,西药费,中成药 
                                ,中草药,检查费,治疗费,放射费,手术费,化验费,输血费,输氧费,接生费,婴儿费 
                                ,调温费,陪人费,尸管费,伙食费,理疗费,检验费,护理费,监护费,诊查费,普通材料费 
                                ,手术材料费,CT费,彩超费,微材费,其他费,其他费1,其他费2,其他费3 ";
                
                // The only parameter is the INHOSID filter.
                QueryParameterCollection parames = new QueryParameterCollection(1);
                parames.Add("@INHOSID",iINHOSID);

                // Results land in a table named like the source table, E_BEUSEFORFIRSTPAGEFEE_TMP,
                // inside a new plain DataSet.
                data.ExecuteDataset(sqlString, parames, tmpDS, "E_BEUSEFORFIRSTPAGEFEE_TMP");
                return tmpDS;
            }
            catch (Exception e)
            {
                // As in IsComeTrueTable, errors here come back as plain Exception.
                throw new Exception(e.Message, e);
            }
        }
        #endregion

        #region 方法.按照查询主键查询信息
        /// <summary>
        /// 方法.按照查询主键查询信息
        /// </summary>
        public DataSet FindByPrimaryKey()
        {
            try
            {
                // sqlStruct is created but not passed to any call; the query below runs from the
                // plain string.
                SqlStruct sqlStruct = new SqlStruct();
                string sqlString = "";
                EPathologicalFirstPageData objData = new EPathologicalFirstPageData();
                // The query has no WHERE clause, so it returns every first-page row. The left
                // joins keep a first-page row that has no attached-page or cost record, with nulls
                // in those columns, and repeat it once per matching row when several share the
                // same INHOSID and CURRENTINHOSMARK.
                sqlString = " SELECT EPG.*,EPA.*,EC.* FROM E_PATHOLOGICALFIRSTPAGE EPG " +
                    " LEFT JOIN E_P_ATTACHEDPAGE EPA ON EPG.INHOSID=EPA.INHOSID AND EPG.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK " +
                    "left join E_P_COST EC ON EPG.INHOSID=EC.INHOSID AND EPG.CURRENTINHOSMARK=EC.CURRENTINHOSMARK ";

                // Rows are loaded into the E_PATHOLOGICALFIRSTPAGE table of the typed data set,
                // and the typed object is returned as a DataSet.
                data.ExecuteDataset(sqlString, objData, "E_PATHOLOGICALFIRSTPAGE");
                return objData;

            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }
        #endregion

        #region 方法.判断病人是否已归档过病案首页
        /// <summary>
        /// 方法.判断病人是否已归档过病案首页
        /// </summary>
        /// <param name="inhosid">住院流水号</param>
        /// <returns></returns>
        public bool FindByInhosidInHosOffice(string inhosid, string inHosOfficeID)
        {
            try
            {
                // The count considers only H_INHOS_RECORD. A record exists only when both INHOSID
                // and INHOSOFFICEID match; an INHOSID registered under a different office gives 0.
                string strSQL = @"SELECT COUNT(*) FROM H_INHOS_RECORD WHERE INHOSID=@INHOSID AND INHOSOFFICEID=@INHOSOFFICEID";

                int result;
                QueryParameterCollection parames = new QueryParameterCollection(2);
                parames.Add("@INHOSID", inhosid);
                parames.Add("@INHOSOFFICEID", inHosOfficeID);
                // COUNT(*) always returns exactly one row, so the scalar is the count itself, for
                // example 0 when nothing matches and 2 for two matching records.
                result =Convert.ToInt32(data.ExecuteScalar(strSQL, parames));
                // Any count above zero gives true; the method does not tell one match from
                // several.
                if (result > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 方法.获得病人是否有离院或结算记录
        /// <summary>
        /// 方法.获得病人是否有离院或结算记录
        /// </summary>
        /// <param name="InHosID">住院流水号</param>
        /// <returns></returns>
        public bool FindLeaveOrBanlanceInfo(string InHosID)
        {
            string sql = "";
            try
            {
                // Only balance rows with OPERATETYPE 1 or 3 qualify. Sorting by CURRENTINHOSMARK
                // descending and fetching one row keeps the entry from the latest admission. The
                // placeholder uses the colon form, and the parameter below is added under the same
                // name.
                sql = "SELECT * FROM H_BALANCE_RECORD WHERE INHOSID=:INHOSID AND (OPERATETYPE= 1 OR OPERATETYPE = 3) ORDER BY CURRENTINHOSMARK DESC FETCH FIRST 1 rows only";

                int result;

                QueryParameterCollection parames = new QueryParameterCollection(1);
                parames.Add(":INHOSID", InHosID);

                // The scalar is the first column of that single row, converted to an integer. The
                // boolean therefore depends on the value of that first column, not on how many
                // rows were found.
                result = Convert.ToInt32(data.ExecuteScalar(sql, parames));
                // The result is true only when that value converts to a number greater than zero;
                // zero or a negative value gives false.
                if (result > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception e)
            {
                // Database and conversion errors, including a first column that cannot be
                // converted to an integer, come back as LogonException.
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 方法.根据住院流水号和序号查询病案首页内的诊断信息
        /// <summary>
        /// 方法.根据住院流水号和序号查询病案首页内的诊断信息
        /// </summary>
        /// <param name="InHosID">住院流水号</param>
        /// <param name="inhosMark">序号</param>
        /// <returns>病案首页内的诊断信息</returns>
        public DataSet FindByFirstPageInfo(string InHosID,int inhosMark)
        {
            string sql = "";
            try
            {
                // Only the two diagnosis columns are selected, for the single admission named by
                // INHOSID and CURRENTINHOSMARK.
                sql = "SELECT INHOSDIAGNOSE,INHOSDIAGNOSENO FROM E_PATHOLOGICALFIRSTPAGE WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK = :CURRENTINHOSMARK";

                QueryParameterCollection parames = new QueryParameterCollection(2);
                parames.Add(":INHOSID", InHosID);
                parames.Add(":CURRENTINHOSMARK", inhosMark);
                DataSet readerData = new DataSet();
                // No table name is given here, so the result table's name is whatever the data
                // layer assigns by default. Callers should use index 0 rather than a name.
                data.ExecuteDataset(sql, parames, readerData);
                return readerData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 方法.按照条件查出待归档患者病案首页信息
        /// <summary>
        /// 方法.按照条件查出待归档患者病案首页信息
        /// </summary>
        public DataSet FindAddInHosFirstPageByInhosidEntity(string inhosid)
        {
            try
            {
                string strSQL;
                EPathologicalFirstPageData objData = new EPathologicalFirstPageData();
                // The query is filtered by INHOSID only, so every admission of that stay id is
                // returned, one row per CURRENTINHOSMARK, with attached-page and cost columns
                // joined on both keys.
                strSQL = "SELECT A.*,EPA.*,EC.* FROM E_PATHOLOGICALFIRSTPAGE A " +
                    " LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK " +
                    " left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK " +
                    " WHERE A.INHOSID=@INHOSID";

                QueryParameterCollection parames = new QueryParameterCollection(1);
                parames.Add("@INHOSID",inhosid);
                // The result fills the typed data set's E_PATHOLOGICALFIRSTPAGE table.
                data.ExecuteDataset(strSQL, parames, objData, "E_PATHOLOGICALFIRSTPAGE");
                return objData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 方法.按照条件查出一个病人的最近病案首页信息
        /// <summary>
        /// 方法.按照条件查出一个病人的最近病案首页信息
        /// </summary>
        public DataSet FindOneAddToFirstPageByInhosid(string inhosid, int currentInhosMark)
        {
            try
            {
                string strSQL;
                EPathologicalFirstPageData objData = new EPathologicalFirstPageData();
                // B and C are inner joins written in the FROM list. A first-page row comes back
                // only if a leave record exists for the same INHOSID and CURRENTINHOSMARK and that
                // record's DIAGNOSEID matches a patient row.
                strSQL = "SELECT A.*,EPA.*,EC.*,B.*,C.*  FROM E_PATHOLOGICALFIRSTPAGE A " +
                    " LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK " +
                    " left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK " +
                    " ,H_LEAVEHOS_RECORD B ,T_PATIENT_INFO C WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK  " +
                    " AND B.DIAGNOSEID=C.DIAGNOSEID AND A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK =@CURRENTINHOSMARK";

                // Both parameters are bound by name, so each placeholder appears twice in the SQL
                // yet needs only one entry.
                QueryParameterCollection parames = new QueryParameterCollection(2);
                parames.Add("@INHOSID", inhosid);
                parames.Add("@CURRENTINHOSMARK", currentInhosMark);

                // objData is a freshly constructed EPathologicalFirstPageData, so Tables[0] starts
                // empty and this leave-record query runs first.
                if (objData.Tables[0].Rows.Count == 0)
                {
                    // Loads rows into the typed E_PATHOLOGICALFIRSTPAGE table, which the
                    // Rows.Count check below then reads through Tables[0].
                    data.ExecuteDataset(strSQL, parames, objData, "E_PATHOLOGICALFIRSTPAGE");
                }
                // No rows means the patient has no leave record for this admission, or its
                // DIAGNOSEID finds no patient, so the balance route is tried instead.
                if (objData.Tables[0].Rows.Count == 0)
                {
                    // Clear removes the rows from every table of the data set but keeps the
                    // schema, so the second query fills the same typed tables from an empty state.
                    objData.Clear();
                    strSQL = string.Empty;

                    // H_INHOS_RECORD is matched to A on INHOSID and CURRENTINHOSMARK; patient data
                    // then comes through C.DIAGNOSEID.
                    strSQL = "SELECT A.*,EPA.*,EC.*,B.*,C.*,D.* FROM E_PATHOLOGICALFIRSTPAGE A " +
                        " LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK " +
                        " left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK " +
                        ",H_BALANCE_RECORD B,H_INHOS_RECORD C,T_PATIENT_INFO D WHERE A.INHOSID=@INHOSID AND A.CURRENTINHOSMARK =@CURRENTINHOSMARK " +
                        "AND A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK AND A.INHOSID=C.INHOSID AND A.CURRENTINHOSMARK = C.CURRENTINHOSMARK " +
                        "AND C.DIAGNOSEID=D.DIAGNOSEID";

                     // A separate collection with the same two values is built for the second
                     // query instead of reusing parames.
                     QueryParameterCollection balanceParames = new QueryParameterCollection(2);
                    balanceParames.Add("@INHOSID", inhosid);
                    balanceParames.Add("@CURRENTINHOSMARK", currentInhosMark);
					
                    // Whatever this query returns is the final result. If it also returns no rows,
                    // the caller receives an empty E_PATHOLOGICALFIRSTPAGE table, not an
                    // exception.
                    data.ExecuteDataset(strSQL, balanceParames, objData, "E_PATHOLOGICALFIRSTPAGE");
                }
                // The returned set holds rows from only one of the two queries, never a mix of
                // both.
                return objData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 方法.按照条件查出待归档患者病案首页信息
        /// <summary>
        /// 方法.按照条件查出待归档患者病案首页信息
        /// </summary>
        public DataSet FindToFirstPageByInhosid(string inhosid)
        {
            try
            {
                string strSQL;
                EPathologicalFirstPageData objData = new EPathologicalFirstPageData();

                // Unlike FindOneAddToFirstPageByInhosid, there is no CURRENTINHOSMARK filter, and
                // the leave record B is joined on INHOSID only. Each first-page row of the stay
                // therefore pairs with every leave record of that INHOSID: two first-page rows and
                // two leave records give four result rows.
                strSQL = "SELECT A.*,EPA.*,EC.*,B.*,C.*  FROM E_PATHOLOGICALFIRSTPAGE A " +
                    " LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK " +
                    " left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK " +
                    " ,H_LEAVEHOS_RECORD B ,T_PATIENT_INFO C WHERE A.INHOSID=B.INHOSID AND B.DIAGNOSEID=C.DIAGNOSEID AND A.INHOSID=@INHOSID";

                // The collection is created with 2, but only one parameter is added here.
                QueryParameterCollection parames = new QueryParameterCollection(2);
                parames.Add("@INHOSID", inhosid);
                
                // As in the method above, the new data set starts empty, so the leave-record query
                // runs first; the balance-record query below runs only if it returns nothing.
                if (objData.Tables[0].Rows.Count == 0)
                {
                    // This first query decides the result whenever it returns at least one row.
                    data.ExecuteDataset(strSQL, parames, objData, "E_PATHOLOGICALFIRSTPAGE");
                }
                // The balance-record query is tried only when the leave-record join produced
                // nothing.
                if (objData.Tables[0].Rows.Count == 0)
                {
                    objData.Clear();
                    strSQL = string.Empty;

                    // This query has the same shape as the first, with H_BALANCE_RECORD in place
                    // of the leave table. It is again joined on INHOSID only, so several balance
                    // rows for one stay multiply the result rows the same way.
                    strSQL = "SELECT A.*,EPA.*,EC.*,B.*,C.*  FROM E_PATHOLOGICALFIRSTPAGE A " +
                        " LEFT JOIN E_P_ATTACHEDPAGE EPA ON A.INHOSID=EPA.INHOSID AND A.CURRENTINHOSMARK=EPA.CURRENTINHOSMARK " +
                        " left join E_P_COST EC ON A.INHOSID=EC.INHOSID AND A.CURRENTINHOSMARK=EC.CURRENTINHOSMARK " +
                        " ,H_BALANCE_RECORD B,T_PATIENT_INFO C WHERE A.INHOSID=B.INHOSID AND B.DIAGNOSEID=C.DIAGNOSEID AND A.INHOSID=@INHOSID";

                    QueryParameterCollection balanceParames = new QueryParameterCollection(1);
                    balanceParames.Add("@INHOSID", inhosid);

                    // An empty result here leaves the returned table empty and raises no error.
                    data.ExecuteDataset(strSQL, balanceParames, objData, "E_PATHOLOGICALFIRSTPAGE");
                }
                return objData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 方法.获得病人当前入院登记信息和诊断方法
        /// <summary>
        /// 方法.获得病人当前入院登记信息和诊断方法
        /// </summary>
        public DataSet FindPatientEntity(string inhosid)
        {
            try
            {
                string strSQL;
                DataSet objData = new DataSet();
               
                // The three tables are inner-joined. An admission whose DIAGNOSEID has no patient
                // row, or whose ENTERHOSOFFICEID has no T_OFFICE row, returns nothing. The office
                // name is exposed under the alias ENTERHOSOFFICE.
                strSQL = "SELECT A.*,B.*,T_OFFICE.OFFICE AS ENTERHOSOFFICE " +
                    " FROM H_INHOS_RECORD A ,T_PATIENT_INFO B,T_OFFICE WHERE A.INHOSID=@INHOSID AND A.DIAGNOSEID=B.DIAGNOSEID AND A.ENTERHOSOFFICEID = T_OFFICE.OFFICEID";
                QueryParameterCollection parames = new QueryParameterCollection(1);
                parames.Add("@INHOSID", inhosid);
                // The rows are placed in a plain DataSet under the table name
                // E_PATHOLOGICALFIRSTPAGE, even though they come from the admission, patient and
                // office tables.
                data.ExecuteDataset(strSQL, parames, objData, "E_PATHOLOGICALFIRSTPAGE");
                return objData;
            }
            catch (Exception e)
            {
                // Errors come back as LogonException with the original message and the original
                // exception as inner exception.
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

    }
    #endregion ->类.未挂病案首页DAO类
}
