/*
 * Reads and updates outpatient prescription lines in CLINICPHYSICIANRECIPE for dispensing,
 * charging and drug returns. Each method builds one SQL string, binds its values through a
 * QueryParameterCollection and runs it through the shared `data` member: ExecuteNonQuery for the
 * state updates, ExecuteDataset for the lookups. The lookups fill either a new plain DataSet or a
 * ClinicPhysicianRecipeData under the table name CLINICPHYSICIANRECIPE. Several queries agree on
 * RECIPESTATE, where 0 means not yet dispensed and 1 means dispensed, and the updates only move
 * rows out of state 0. Errors are rethrown wrapped, as LogonException or plain Exception depending
 * on the method.
 */
using System;
using System.Data;
using Sylatro.Framework;
using Sylatro.Framework.Common;
using Sylatro.Data;
using System.Resources;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ClinicDoctor
{
    public partial class ClinicPhysicianRecipeDAO : IEntityDAO
    {
        #region 方法  

        #region 按 门诊处方ID 查找
        /// <summary>
        /// 按 门诊处方ID 查找
        /// </summary>
        /// <param name="clinicrecipeID">门诊处方ID</param>
        /// <returns>已经填充控件</returns>
        public DataSet FindByClinicrecipeID(string clinicrecipeID)
        {
            try
            {
                // Returns every row whose CLINICRECIPEID equals the given ID, with all columns,
                // inside a typed ClinicPhysicianRecipeData instead of a plain DataSet.
                SqlStruct sql = new SqlStruct();
                string strSql = "";
                EntityData.His.ClinicDoctor.ClinicPhysicianRecipeData recipeData = new EntityData.His.ClinicDoctor.ClinicPhysicianRecipeData();
                strSql = "SELECT * FROM CLINICPHYSICIANRECIPE WHERE CLINICRECIPEID=@CLINICRECIPEID";
                QueryParameterCollection paras = new QueryParameterCollection(1);
                paras.Add("@CLINICRECIPEID", clinicrecipeID);


                // The table name passed here has to match the table defined in the typed set, so
                // that callers can read the rows through it. No match leaves that table empty and
                // does not throw.
                data.ExecuteDataset(strSql, paras, recipeData, "CLINICPHYSICIANRECIPE");
                return recipeData;
            }
            catch (Exception ex)
            {
                // Any failure, including one from the database, reaches the caller as a
                // LogonException carrying the original message, with the original exception kept
                // as inner.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
        /// <summary>
        /// 药品处方发药调用
        /// </summary>
        /// <param name="recipeId">主处方ID</param>
        /// <param name="recipecontent">处方明细ID</param>
        /// <param name="recipeState">状态</param>
        public void UpdateRecipeStateByDetail(string recipeId, string recipecontent, int recipeState)
        {
            string strsql = string.Empty;
            try
            {
                // The RECIPESTATE = 0 condition makes the update one-way. A line that already has
                // a non-zero state matches nothing, so a second dispensing call for the same
                // recipe ID and content fails and does not overwrite the state.
                strsql = "UPDATE CLINICPHYSICIANRECIPE SET RECIPESTATE = :RECIPESTATE WHERE CLINICRECIPEID = :CLINICRECIPEID AND RECIPECONTENT = :RECIPECONTENT AND RECIPESTATE = 0";
                QueryParameterCollection para = new QueryParameterCollection(2);

                para.Add(":RECIPESTATE", recipeState);
                para.Add(":CLINICRECIPEID", recipeId);
                para.Add(":RECIPECONTENT", recipecontent);

                // ExecuteNonQuery returns the number of rows changed. Zero means no undispensed
                // line matched the recipe ID and content, either because it does not exist or
                // because it was already dispensed.
                int ret = data.ExecuteNonQuery(strsql, para);
                if (ret == 0)
                {
                    // This exception is thrown inside the try, so the catch below catches it and
                    // wraps it again. The caller gets a LogonException whose inner exception is
                    // this one, with the same message.
                    throw new Sylatro.ExceptionManagement.LogonException("处方信息更新失败!");
                }

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 药品处方发药调用
        /// </summary>
        /// <param name="recipeId">主处方ID</param>
        /// <param name="recipecontent">处方明细ID</param>
        /// <param name="recipeState">状态</param>
        public void UpdateRecipeStateByDetail(string recipeId, string recipecontent, string Recipelistno, int recipeState)
        {
            string strsql = string.Empty;
            try
            {
                // Does the same as the two-key overload above, but also requires RECIPELISTNUM to
                // match. That narrows the update to a single list entry when one recipe ID holds
                // the same content more than once.
                strsql = "UPDATE CLINICPHYSICIANRECIPE SET RECIPESTATE = :RECIPESTATE WHERE CLINICRECIPEID = :CLINICRECIPEID AND RECIPECONTENT = :RECIPECONTENT AND RECIPELISTNUM=@RECIPELISTNUM AND RECIPESTATE = 0";
                QueryParameterCollection para = new QueryParameterCollection(3);

                para.Add(":RECIPESTATE", recipeState);
                para.Add(":CLINICRECIPEID", recipeId);
                para.Add(":RECIPECONTENT", recipecontent);
                para.Add(":RECIPELISTNUM", Recipelistno);
                // The zero-row check works as in the other overload. It throws when the line is
                // missing or already out of state 0, and the catch below wraps that in another
                // LogonException.
                int ret = data.ExecuteNonQuery(strsql, para);
                if (ret == 0)
                {
                    throw new Sylatro.ExceptionManagement.LogonException("处方信息更新失败!");
                }

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取执行前置处方信息
        /// </summary>
        /// <param name="ApplydocNo">执行单标记信息号</param>
        /// <returns>DataSet：：处方明细信息</returns>
        public DataSet GetBeforeRecipeInfo(string ApplydocNo, string Type)
        {
            try
            {
                string strSql = string.Empty;
                DataSet Ds = new DataSet();


                // Returns medical-order lines of one recipe type for one apply document number.
                // Columns that drug lines would fill from the drug catalogue are given fixed
                // values here, for example UNIT as '次', CHANGERATIO as 1 and SPECS as empty, so
                // both kinds of line can share one row shape. ITEMID, CHARGE, UNITECODE,
                // CHINESENAME and UNITETYPE are aliases of recipe columns.
                strSql = " SELECT C.*,C.UNITPRICE AS HUnitPrice,C.AMOUNT AS HAMOUNT,'' AS MEDUSAGE,"
                       + "   T_OFFICE.OFFICE AS EXECOFFICE,T_OFFICE.OFFICEADDRESS AS OFFICEADDRESS,"
                       + "   D.MEDORDNAME AS NAME,  '' AS SPECS,'' AS PACK,'次' AS UNIT,1 AS CHANGERATIO,  '单位' AS OUTPATIENTUNIT,0 AS SPEC,'' AS TOXICITY,"
                       + "   C.RECIPECONTENT AS ITEMID,"
                       + "   C.TOTALMONEY AS CHARGE,"
                       + "   C.COMPAGESID AS UNITECODE,"
                       + "   C.TOHAVEMEDICINEFREQUENCY AS CHINESENAME,"
                       + "   C.RECIPETYPE AS UNITETYPE "
                       + " FROM S_MEDORD_MAIN D,CLINICPHYSICIANRECIPE C,T_OFFICE,T_PATIENT_INFO TP "
                       + " WHERE C.RECIPETYPE = :RECIPETYPE AND D.MEDORDID = C.RECIPECONTENT "
                       + " AND C.EXECOFFICEID = T_OFFICE.OFFICEID  "
                       + " AND TP.DIAGNOSEID = C.DIAGNOSEID " // 病人类型、执行科室
                       + " AND C.APPLYDOCNO=:ApplydocNo ";


                // Type is compared with RECIPETYPE as it is. The query uses inner joins, so a line
                // is returned only when its content exists in S_MEDORD_MAIN, its executing office
                // exists in T_OFFICE, and a T_PATIENT_INFO row has its DIAGNOSEID. TP supplies no
                // columns; it only acts as a filter.
                QueryParameterCollection Paras = new QueryParameterCollection(2);
                Paras.Add(":RECIPETYPE", Type);
                Paras.Add(":ApplydocNo", ApplydocNo);
                // Fills a plain, untyped DataSet, so the column names come from the aliases in the
                // SELECT above.
                data.ExecuteDataset(strSql, Paras, Ds);

                return Ds;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// Totals the prescription money of one registration, returning one row per RECIPETYPE. For
        /// example, two '药品费' lines of 10 and 15 and one '检查' line of 30 give two rows, 25 for
        /// '药品费' and 30 for '检查'. A registration with no lines gives an empty table.
        /// </summary>
        public DataSet GetTOTALMONEY(string iREGISTERID)
        {
            try
            {
                string strSql = string.Empty;
                DataSet Ds = new DataSet();


                strSql = " SELECT SUM(TOTALMONEY) AS TOTALMONEY,RECIPETYPE "
                       + " FROM  CLINICPHYSICIANRECIPE WHERE REGISTERID=@REGISTERID"
                       + " GROUP BY RECIPETYPE ";

                QueryParameterCollection Paras = new QueryParameterCollection(1);
                Paras.Add("@REGISTERID", iREGISTERID);
                data.ExecuteDataset(strSql, Paras, Ds);

                return Ds;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 通过挂号RegisterOfficeID检索一个就诊科室的挂号明细
        /// 
        /// </summary>
        /// <param name="strRegisterID">挂号ID</param>
        /// <param name="strRegisterOfficeID">挂号科室ID</param>
        public DataSet FindRecipeInfoRep(string REGISTERID, string strRegisterOfficeID, string type)
        {
            try
            {
                string sqlstr = string.Empty;

                // Lists one registration's lines for one registration office. Every join is a LEFT
                // JOIN, so a line is kept even when it has no usage, office, catalogue or
                // medical-order match, and those columns come back null. NAME and UNIT come from
                // S_MEDORD_MAIN for the four medical-order types and from the drug catalogue
                // subquery T1 for every other type.
                sqlstr= "SELECT C.*,C_MEDUSAGE.MEDUSAGE,T_OFFICE.OFFICE AS EXECOFFICE,"
                         + " T_OFFICE.OFFICEADDRESS AS OFFICEADDRESS,"
                         + "CASE C.RECIPETYPE WHEN '治疗' THEN MEDORDNAME "
                         + " WHEN '检查' THEN MEDORDNAME "
                         + " WHEN '化验' THEN MEDORDNAME "
                         + " WHEN '手术' THEN MEDORDNAME "
                         + " ELSE TRADENAME END AS NAME,"
                         + "T1.SPECS,T1.PACK,"
                         + "CASE C.RECIPETYPE WHEN '治疗' THEN D.UNIT "
                         + " WHEN '检查' THEN D.UNIT "
                         + " WHEN '化验' THEN D.UNIT "
                         + " WHEN '手术' THEN D.UNIT "
                         + " ELSE T1.UNIT END AS UNIT,"
                         + "T1.CHANGERATIO,"
                         + "T1.OUTPATIENTUNIT AS POSITION,T1.SPEC,0 AS TIMES,T1.TOXICITY "
                         + " FROM CLINICPHYSICIANRECIPE  C LEFT JOIN C_MEDUSAGE ON C.USAGEID = C_MEDUSAGE.USAGEID "
                         + " LEFT JOIN T_OFFICE ON C.EXECOFFICEID = T_OFFICE.OFFICEID  "
                         + " LEFT JOIN (SELECT LEECHDOMDETAILNO,TRADENAME,SPECS,PACK,UNIT,CHANGERATIO,OUTPATIENTUNIT,SPEC,TOXICITY FROM T_CODEX_DETAIL,T_CODEX WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO)T1 "
                         + " ON C.RECIPECONTENT = T1.LEECHDOMDETAILNO "
                         + " LEFT JOIN S_MEDORD_MAIN  D ON D.MEDORDID = C.RECIPECONTENT  "
                         + " WHERE C.REGISTEROFFICEID = :REGISTEROFFICEID AND C.REGISTERID=:ID "
                         + " ^@^ ORDER BY C.EXECOFFICEID,c.recipelistnum";


                EntityData.His.ClinicDoctor.ClinicPhysicianRecipeData recipeData = new EntityData.His.ClinicDoctor.ClinicPhysicianRecipeData();
                // The original value is copied first because type is overwritten on the next line
                // with the SQL fragment. The copy is what gets bound as the parameter.
                string recipeType = type;
                // An empty type turns the ^@^ placeholder into nothing, so no type filter applies.
                // Any other value, null included since null is not equal to "", becomes the
                // fragment " AND C.RECIPETYPE=:RECIPETYPE ".
                if (type != "")
                    type = " AND C.RECIPETYPE=:RECIPETYPE ";
                // The placeholder sits just before ORDER BY. With type '检查' the tail of the query
                // becomes "AND C.REGISTERID=:ID AND C.RECIPETYPE=:RECIPETYPE ORDER BY
                // C.EXECOFFICEID,c.recipelistnum".
                sqlstr = sqlstr.Replace("^@^", type);
                QueryParameterCollection paras = new QueryParameterCollection(3);
                paras.Add(":REGISTEROFFICEID", strRegisterOfficeID);
                paras.Add(":ID", REGISTERID);
                // The parameter is bound only when the fragment was inserted, so the SQL text and
                // the parameter list always agree on whether :RECIPETYPE exists.
                if (recipeType != "")
                    paras.Add(":RECIPETYPE", recipeType);

                // The results come back in the typed set under the CLINICPHYSICIANRECIPE table,
                // ordered by executing office and then list number.
                data.ExecuteDataset(sqlstr, paras, recipeData, "CLINICPHYSICIANRECIPE");
                return recipeData;
            }
            catch (Exception ex)
            {
                // Only the message is passed on, so the caller does not get the original exception
                // as inner.
                throw new Exception(ex.Message);
            }
        }


 

        /// <summary>
        /// 通过挂号LEECHDOMDETAILNO检索一个就诊科室的挂号明细 
        /// 
        /// </summary>
        /// <param name="strRegisterID">挂号ID</param>
         public DataSet FindRecipeInfoRep(string REGISTERID)
        {
            try
            {
                string sqlstr = string.Empty;

                sqlstr = " SELECT  T.* FROM (  SELECT C.*,C_MEDUSAGE.MEDUSAGE,T_OFFICE.OFFICE AS EXECOFFICE,'' AS OFFICEADDRESS,T_CODEX_DETAIL.TRADENAME AS NAME,"
                        + " T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.CHANGERATIO,"
                        + " T_CODEX_DETAIL.OUTPATIENTUNIT AS POSITION,T_CODEX_DETAIL.SPEC,0 AS TIMES,T_CODEX.TOXICITY"
                        + " FROM CLINICPHYSICIANRECIPE C,C_MEDUSAGE,T_OFFICE,T_CODEX_DETAIL,T_CODEX "
                        + " WHERE (C.RECIPETYPE ='药品费' OR  C.RECIPETYPE ='中草药') "
                        + " AND C.RECIPECONTENT = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                        + " AND T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO"
                        + " AND C.USAGEID = C_MEDUSAGE.USAGEID AND C.EXECOFFICEID = T_OFFICE.OFFICEID "
                        + " AND C.REGISTERID=:ID  "
                        + "  UNION ALL"
                        + " SELECT C.*,'' AS MEDUSAGE,T_OFFICE.OFFICE AS EXECOFFICE,T_OFFICE.OFFICEADDRESS AS OFFICEADDRESS,"
                        + " D.MEDORDNAME AS NAME,  '' AS SPECS,'' AS PACK,'次' AS UNIT,1 AS CHANGERATIO,"
                        + " '单位' AS POSITION,0 AS SPEC,0 AS TIMES,'' AS TOXICITY"
                        + " FROM S_MEDORD_MAIN D,CLINICPHYSICIANRECIPE C,T_OFFICE"
                        + " WHERE C.RECIPETYPE IN ('治疗','检查','化验','手术') "
                        + " AND D.MEDORDID = C.RECIPECONTENT AND C.EXECOFFICEID = T_OFFICE.OFFICEID "
                        + " AND C.REGISTERID= :ID "
                        + " UNION ALL "
                        + " SELECT C.*,'' AS MEDUSAGE,T_OFFICE.OFFICE AS EXECOFFICE,'' AS OFFICEADDRESS,T_CODEX_DETAIL.TRADENAME AS NAME,"
                        + " T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.CHANGERATIO,"
                        + " T_CODEX_DETAIL.OUTPATIENTUNIT AS POSITION,T_CODEX_DETAIL.SPEC,0 AS TIMES,'' AS TOXICITY"
                        + " FROM CLINICPHYSICIANRECIPE C,T_OFFICE,T_CODEX_DETAIL "
                        + " WHERE C.RECIPETYPE = '医材' "
                        + " AND C.RECIPECONTENT = T_CODEX_DETAIL.LEECHDOMDETAILNO "
                        + " AND C.EXECOFFICEID = T_OFFICE.OFFICEID "
                        + " AND C.REGISTERID= :ID "
                        + " ) T ORDER BY T.CLINICRECIPEID,T.RECIPELISTNUM ";
                QueryParameterCollection paras = new QueryParameterCollection(1);
                EntityData.His.ClinicDoctor.ClinicPhysicianRecipeData recipeData = new EntityData.His.ClinicDoctor.ClinicPhysicianRecipeData();
                // A single binding of :ID is used by all three branches. The outer ORDER BY sorts
                // the combined rows by recipe ID and then list number.
                paras.Add(":ID", REGISTERID);
                data.ExecuteDataset(sqlstr, paras, recipeData, "CLINICPHYSICIANRECIPE");
                return recipeData;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 通过门诊号检索已收费的药品
        /// </summary>
        /// <param name="DiagnoseID">门诊号</param>
        /// <returns>DataSet 已收费的药品</returns>
        public DataSet FindChargedLeechdomByDiagnoseID(string DiagnoseID)
        {
            try
            {
                string sqlstr = string.Empty;
                DataSet Ds = new DataSet();
                // Lists charged drug lines for one outpatient number that can still be returned. A
                // line qualifies when the recipe line is dispensed (RECIPESTATE = 1) and its
                // account is not cancelled (CANCELMARK = 0). The line also has to be matched to
                // its own medicine line through RECIPELISTNUM = SERIALNO, and it must not already
                // appear in D_CLINICRETURNLEECHDOMAPPLY. That table is matched on account, drug,
                // serial number and recipe ID together.
                sqlstr = " SELECT CLINICPHYSICIANRECIPE.DIAGNOSEID,CLINICPHYSICIANRECIPE.CLINICRECIPEID,D_DETAIL_ACCOUNT.DETAILACCOUNTID,D_ECIPE_MEDICINE.LEECHDOMNO,D_ECIPE_MEDICINE.SERIALNO,"
                       + " D_ECIPE_MEDICINE.EXISTINGAMOUNT,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.UNIT,D_ECIPE_MEDICINE.UNITPRICE,D_ECIPE_MEDICINE.AMOUNT,"
                       + " D_ECIPE_MEDICINE.SENDLEECHDOMMARK,T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.PACK,T_PATIENT_INFO.PATIENTNAME"
                       + " FROM CLINICPHYSICIANRECIPE,D_DETAIL_ACCOUNT,D_ECIPE_MEDICINE,T_CODEX_DETAIL,T_PATIENT_INFO"
                       + " WHERE CLINICPHYSICIANRECIPE.CLINICRECIPEID = D_DETAIL_ACCOUNT.CLINICRECIPEID"
                       + " AND D_DETAIL_ACCOUNT.DETAILACCOUNTID = D_ECIPE_MEDICINE.DETAILACCOUNTID"
                       + " AND D_ECIPE_MEDICINE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                       + " AND CLINICPHYSICIANRECIPE.RECIPECONTENT = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                       + " AND CLINICPHYSICIANRECIPE.Recipelistnum=D_ECIPE_MEDICINE.Serialno"// 添加关联是为了 已经退药的诊疗项目没有了对应的药品明细
                       + " AND CLINICPHYSICIANRECIPE.RECIPESTATE = 1"
                       + " AND D_DETAIL_ACCOUNT.CANCELMARK = 0"
                       + " AND CLINICPHYSICIANRECIPE.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID"
                       + " AND NOT EXISTS (SELECT CLINICRECIPEID,DETAILACCOUNTID,LEECHDOMNO,SERIALNO FROM D_CLINICRETURNLEECHDOMAPPLY WHERE DIAGNOSEID = @DIAGNOSEID "
                       + " AND D_ECIPE_MEDICINE.DETAILACCOUNTID = D_CLINICRETURNLEECHDOMAPPLY.DETAILACCOUNTID"
                       + " AND D_ECIPE_MEDICINE.LEECHDOMNO = D_CLINICRETURNLEECHDOMAPPLY.LEECHDOMNO"
                       + " AND D_ECIPE_MEDICINE.SERIALNO = D_CLINICRETURNLEECHDOMAPPLY.SERIALNO"
                       + " AND CLINICPHYSICIANRECIPE.CLINICRECIPEID = D_CLINICRETURNLEECHDOMAPPLY.CLINICRECIPEID "// 退药申请，判断该处方是否发药完，如果发药完则该退药明细已经全部发完药，不能出现在退药申请，否则再操作新增的时候会导致发药记录无法对应退药的信息导致程序出错
                       + " )"
                       + " AND D_DETAIL_ACCOUNT.DIAGNOSEID = @DIAGNOSEID ";

                QueryParameterCollection Paras = new QueryParameterCollection(1);
                // @DIAGNOSEID appears twice in the SQL, once inside NOT EXISTS and once in the
                // outer WHERE, and both places take this single binding.
                Paras.Add("@DIAGNOSEID", DiagnoseID);
                data.ExecuteDataset(sqlstr, Paras, Ds);

                return Ds;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 通过挂号ID检索已收费的药品
        /// </summary>
        /// <param name="RegisterID">挂号ID</param>
        /// <returns>DataSet 已收费的药品</returns>
        public DataSet FindChargedLeechdomByRegisterID(string RegisterID)
        {
            try
            {
                string sqlstr = string.Empty;
                DataSet Ds = new DataSet();
                // Returns the same columns and applies the same dispensed, not-cancelled and
                // not-yet-applied rules as the outpatient-number version, but selects by
                // D_DETAIL_ACCOUNT.REGISTERID. Its NOT EXISTS subquery has no DIAGNOSEID condition
                // and matches return applications only on account, drug, serial number and recipe
                // ID.
                sqlstr = " SELECT CLINICPHYSICIANRECIPE.DIAGNOSEID,CLINICPHYSICIANRECIPE.CLINICRECIPEID,D_DETAIL_ACCOUNT.DETAILACCOUNTID,D_ECIPE_MEDICINE.LEECHDOMNO,D_ECIPE_MEDICINE.SERIALNO,"
                       + " D_ECIPE_MEDICINE.EXISTINGAMOUNT,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.UNIT,D_ECIPE_MEDICINE.UNITPRICE,D_ECIPE_MEDICINE.AMOUNT,"
                       + " D_ECIPE_MEDICINE.SENDLEECHDOMMARK,T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.PACK,T_PATIENT_INFO.PATIENTNAME"
                       + " FROM CLINICPHYSICIANRECIPE,D_DETAIL_ACCOUNT,D_ECIPE_MEDICINE,T_CODEX_DETAIL,T_PATIENT_INFO"
                       + " WHERE CLINICPHYSICIANRECIPE.CLINICRECIPEID = D_DETAIL_ACCOUNT.CLINICRECIPEID"
                       + " AND D_DETAIL_ACCOUNT.DETAILACCOUNTID = D_ECIPE_MEDICINE.DETAILACCOUNTID"
                       + " AND CLINICPHYSICIANRECIPE.Recipelistnum=D_ECIPE_MEDICINE.Serialno"// 添加关联是为了 已经退药的诊疗项目没有了对应的药品明细
                       + " AND D_ECIPE_MEDICINE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                       + " AND CLINICPHYSICIANRECIPE.RECIPECONTENT = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                       + " AND CLINICPHYSICIANRECIPE.RECIPESTATE = 1"
                       + " AND D_DETAIL_ACCOUNT.CANCELMARK = 0"
                       + " AND CLINICPHYSICIANRECIPE.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID"
                       + " AND NOT EXISTS (SELECT CLINICRECIPEID,DETAILACCOUNTID,LEECHDOMNO,SERIALNO FROM D_CLINICRETURNLEECHDOMAPPLY WHERE "
                       +" D_ECIPE_MEDICINE.DETAILACCOUNTID = D_CLINICRETURNLEECHDOMAPPLY.DETAILACCOUNTID"
                       + " AND D_ECIPE_MEDICINE.LEECHDOMNO = D_CLINICRETURNLEECHDOMAPPLY.LEECHDOMNO"
                       + " AND D_ECIPE_MEDICINE.SERIALNO = D_CLINICRETURNLEECHDOMAPPLY.SERIALNO"
                       + " AND CLINICPHYSICIANRECIPE.CLINICRECIPEID = D_CLINICRETURNLEECHDOMAPPLY.CLINICRECIPEID "// 退药申请，判断该处方是否发药完，如果发药完则该退药明细已经全部发完药，不能出现在退药申请，否则再操作新增的时候会导致发药记录无法对应退药的信息导致程序出错
                       + " )"
                       + " AND D_DETAIL_ACCOUNT.REGISTERID = @REGISTERID ";

                QueryParameterCollection Paras = new QueryParameterCollection(1);
                Paras.Add("@REGISTERID", RegisterID);
                data.ExecuteDataset(sqlstr, Paras, Ds);

                return Ds;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 通过门诊号检索已申请退药的药品
        /// </summary>
        /// <param name="DiagnoseID">门诊号</param>
        /// <returns>DataSet 已发药的药品</returns>
        public DataSet FindApplyChargedLeechdomByDiagnoseID(string DiagnoseID)
        {
            try
            {
                string sqlstr = string.Empty;
                DataSet Ds = new DataSet();
                // Is the counterpart of the charged-drug query. It inner-joins
                // D_CLINICRETURNLEECHDOMAPPLY, so it returns only lines that already have a return
                // application, and it adds INVOICEID. Its EXISTINGAMOUNT comes from the
                // application row, not from D_ECIPE_MEDICINE. It has no RECIPELISTNUM = SERIALNO
                // condition.
                sqlstr = " SELECT D_DETAIL_ACCOUNT.INVOICEID,CLINICPHYSICIANRECIPE.DIAGNOSEID,CLINICPHYSICIANRECIPE.CLINICRECIPEID,D_DETAIL_ACCOUNT.DETAILACCOUNTID,D_ECIPE_MEDICINE.LEECHDOMNO,D_ECIPE_MEDICINE.SERIALNO,"
                       + " D_CLINICRETURNLEECHDOMAPPLY.EXISTINGAMOUNT,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.UNIT,D_ECIPE_MEDICINE.UNITPRICE,D_ECIPE_MEDICINE.AMOUNT,"
                       + " D_ECIPE_MEDICINE.SENDLEECHDOMMARK,T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.CHANGERATIO"
                       + " FROM CLINICPHYSICIANRECIPE,D_DETAIL_ACCOUNT,D_ECIPE_MEDICINE,T_CODEX_DETAIL,D_CLINICRETURNLEECHDOMAPPLY"
                       + " WHERE CLINICPHYSICIANRECIPE.CLINICRECIPEID = D_DETAIL_ACCOUNT.CLINICRECIPEID"
                       + " AND D_DETAIL_ACCOUNT.DETAILACCOUNTID = D_ECIPE_MEDICINE.DETAILACCOUNTID"
                       + " AND D_ECIPE_MEDICINE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                       + " AND CLINICPHYSICIANRECIPE.RECIPECONTENT = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                       + " AND CLINICPHYSICIANRECIPE.RECIPESTATE = 1"
                       + " AND D_DETAIL_ACCOUNT.CANCELMARK = 0"
                       + " AND D_ECIPE_MEDICINE.DETAILACCOUNTID = D_CLINICRETURNLEECHDOMAPPLY.DETAILACCOUNTID"
                       + " AND D_ECIPE_MEDICINE.LEECHDOMNO = D_CLINICRETURNLEECHDOMAPPLY.LEECHDOMNO"
                       + " AND D_ECIPE_MEDICINE.SERIALNO = D_CLINICRETURNLEECHDOMAPPLY.SERIALNO"
                       + " AND CLINICPHYSICIANRECIPE.CLINICRECIPEID = D_CLINICRETURNLEECHDOMAPPLY.CLINICRECIPEID "
                       + " AND D_DETAIL_ACCOUNT.DIAGNOSEID = @DIAGNOSEID ";

                QueryParameterCollection Paras = new QueryParameterCollection(1);
                Paras.Add("@DIAGNOSEID", DiagnoseID);
                data.ExecuteDataset(sqlstr, Paras, Ds);

                return Ds;
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
        }

        /// <summary>
        /// 按门诊号查询该门诊号尚未发药并且在有效期内的医嘱
        /// </summary>
        /// <param name="diagnoseID">门诊号</param>
        /// <param name="exeofficeID">执行科室ID</param>
        /// <returns>门诊号查询该门诊号尚未发药并且在有效期内的医嘱</returns>
        public DataSet FindRecipeMedordInfoByDiagnoseID(string diagnoseID, string exeofficeID)
        {
            string strsql = string.Empty;
            DataSet ds = new DataSet();
            // Both validity periods are read as day counts before the try block starts. Any
            // exception raised by these lookups therefore reaches the caller unwrapped. A failure
            // in Convert.ToInt32 further down is wrapped in LogonException.
            string strYPValidityPeriod = SystemInfo.SystemConfigs["药品处方有效期"].DefaultValue;//取药品处方有效期
            string strJZFValidityPeriod = SystemInfo.SystemConfigs["检治费处方有效期"].DefaultValue;//取检治费处方有效期

            try
            {
                QueryParameterCollection para;
                // Only an exactly empty string skips the office filter. A null exeofficeID goes
                // down the filtered branch and is bound as a null value.
                if (exeofficeID != string.Empty)
                {

                    para = new QueryParameterCollection(6);
                    // Lists undispensed lines (RECIPESTATE = 0) that are still inside their
                    // validity period, in three UNION ALL branches. The first branch takes lines
                    // found in the drug catalogue and uses the drug period. The second takes lines
                    // found in S_MEDORD_MAIN, except the '附加' type. The third takes '附加' lines
                    // found in D_SUMMARY_INFO, where TOTALMONEY is computed as UNITPRICE × AMOUNT,
                    // for example 12.5 × 2 = 25. The second and third branches use the examination
                    // and treatment period.
                    strsql = " SELECT CLINICPHYSICIANRECIPE.CLINICRECIPEID,CLINICPHYSICIANRECIPE.RECIPELISTNUM,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,CLINICPHYSICIANRECIPE.UNITPRICE,CLINICPHYSICIANRECIPE.AMOUNT,CLINICPHYSICIANRECIPE.TOTALMONEY,T_USERS.USERNAME AS DOCTOR,OPERATETIME,CLINICPHYSICIANRECIPE.RECIPECONTENT"
                           + " FROM CLINICPHYSICIANRECIPE,T_CODEX_DETAIL,T_USERS"
                           + " WHERE CLINICPHYSICIANRECIPE.RECIPECONTENT = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                           + " AND CLINICPHYSICIANRECIPE.DOCTORID = T_USERS.USERID"
                           + " AND CLINICPHYSICIANRECIPE.EXECOFFICEID = :EXEOFFICEID AND CLINICPHYSICIANRECIPE.DIAGNOSEID=:DIAGNOSEID AND RECIPESTATE = 0 AND OPERATETIME >= :YPDATE"
                           + " UNION ALL"
                           + " SELECT CLINICPHYSICIANRECIPE.CLINICRECIPEID,CLINICPHYSICIANRECIPE.RECIPELISTNUM,S_MEDORD_MAIN.MEDORDNAME AS CHARGEITEM,CLINICPHYSICIANRECIPE.UNITPRICE,CLINICPHYSICIANRECIPE.AMOUNT,CLINICPHYSICIANRECIPE.TOTALMONEY,T_USERS.USERNAME AS DOCTOR,OPERATETIME,CLINICPHYSICIANRECIPE.RECIPECONTENT"
                           + " FROM CLINICPHYSICIANRECIPE,S_MEDORD_MAIN,T_USERS"
                           + " WHERE CLINICPHYSICIANRECIPE.RECIPECONTENT = S_MEDORD_MAIN.MEDORDID"
                           + " AND CLINICPHYSICIANRECIPE.DOCTORID = T_USERS.USERID"
                           + " AND CLINICPHYSICIANRECIPE.DIAGNOSEID=:DIAGNOSEID1 AND CLINICPHYSICIANRECIPE.EXECOFFICEID = :EXEOFFICEID1 AND RECIPESTATE = 0 AND CLINICPHYSICIANRECIPE.RECIPETYPE <> '附加' AND OPERATETIME >= :JZFDATE"
                           + " UNION ALL"
                           + " SELECT CLINICPHYSICIANRECIPE.CLINICRECIPEID,CLINICPHYSICIANRECIPE.RECIPELISTNUM,D_SUMMARY_INFO.CHARGEITEM,CLINICPHYSICIANRECIPE.UNITPRICE,CLINICPHYSICIANRECIPE.AMOUNT,CLINICPHYSICIANRECIPE.UNITPRICE * CLINICPHYSICIANRECIPE.AMOUNT AS TOTALMONEY,T_USERS.USERNAME AS DOCTOR,OPERATETIME,CLINICPHYSICIANRECIPE.RECIPECONTENT"
                           + " FROM CLINICPHYSICIANRECIPE,D_SUMMARY_INFO,T_USERS"
                           + " WHERE CLINICPHYSICIANRECIPE.RECIPECONTENT = D_SUMMARY_INFO.ITEMID"
                           + " AND CLINICPHYSICIANRECIPE.DOCTORID = T_USERS.USERID"
                           + " AND RECIPESTATE = 0"
                           + " AND CLINICPHYSICIANRECIPE.RECIPETYPE = '附加'"
                           + " AND CLINICPHYSICIANRECIPE.DIAGNOSEID=:DIAGNOSEID1 AND CLINICPHYSICIANRECIPE.EXECOFFICEID = :EXEOFFICEID1 AND OPERATETIME >= :JZFDATE";
                    // The first branch takes the plain names. The second and third branches take
                    // the names ending in 1, which are bound to the same office and outpatient
                    // values.
                    para.Add(":EXEOFFICEID", exeofficeID);
                    para.Add(":DIAGNOSEID", diagnoseID);

                    // The cutoff is midnight today minus the configured number of days. A setting
                    // of 3 gives midnight three days ago, so a line passes when its OPERATETIME is
                    // at or after that moment. A setting of 0 keeps only lines from today.
                    para.Add(":YPDATE", System.DateTime.Today.AddDays(Convert.ToInt32(strYPValidityPeriod) * (-1)));

                    para.Add(":DIAGNOSEID1", diagnoseID);
                    para.Add(":EXEOFFICEID1", exeofficeID);
                    // The second and third branches share this one cutoff, which is derived from
                    // the examination and treatment period in the same way as :YPDATE.
                    para.Add(":JZFDATE", System.DateTime.Today.AddDays(Convert.ToInt32(strJZFValidityPeriod) * (-1)));

                }
                else
                {
                    // Has the same three branches as above, without the EXECOFFICEID conditions,
                    // so lines from every executing office for the outpatient number are returned.
                    para = new QueryParameterCollection(3);
                    strsql = " SELECT CLINICPHYSICIANRECIPE.CLINICRECIPEID,CLINICPHYSICIANRECIPE.RECIPELISTNUM,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,CLINICPHYSICIANRECIPE.UNITPRICE,CLINICPHYSICIANRECIPE.AMOUNT,CLINICPHYSICIANRECIPE.TOTALMONEY,T_USERS.USERNAME AS DOCTOR,OPERATETIME,CLINICPHYSICIANRECIPE.RECIPECONTENT"
                           + " FROM CLINICPHYSICIANRECIPE,T_CODEX_DETAIL,T_USERS"
                           + " WHERE CLINICPHYSICIANRECIPE.RECIPECONTENT = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                           + " AND CLINICPHYSICIANRECIPE.DOCTORID = T_USERS.USERID"
                           + " AND CLINICPHYSICIANRECIPE.DIAGNOSEID=:DIAGNOSEID AND RECIPESTATE = 0 AND OPERATETIME >= :YPDATE"
                           + " UNION ALL"
                           + " SELECT CLINICPHYSICIANRECIPE.CLINICRECIPEID,CLINICPHYSICIANRECIPE.RECIPELISTNUM,S_MEDORD_MAIN.MEDORDNAME AS CHARGEITEM,CLINICPHYSICIANRECIPE.UNITPRICE,CLINICPHYSICIANRECIPE.AMOUNT,CLINICPHYSICIANRECIPE.TOTALMONEY,T_USERS.USERNAME AS DOCTOR,OPERATETIME,CLINICPHYSICIANRECIPE.RECIPECONTENT"
                           + " FROM CLINICPHYSICIANRECIPE,S_MEDORD_MAIN,T_USERS"
                           + " WHERE CLINICPHYSICIANRECIPE.RECIPECONTENT = S_MEDORD_MAIN.MEDORDID"
                           + " AND CLINICPHYSICIANRECIPE.DOCTORID = T_USERS.USERID"
                           + " AND CLINICPHYSICIANRECIPE.DIAGNOSEID=:DIAGNOSEID1 AND RECIPESTATE = 0 AND CLINICPHYSICIANRECIPE.RECIPETYPE <> '附加' AND OPERATETIME >= :JZFDATE"
                           + " UNION ALL"
                           + " SELECT CLINICPHYSICIANRECIPE.CLINICRECIPEID,CLINICPHYSICIANRECIPE.RECIPELISTNUM,D_SUMMARY_INFO.CHARGEITEM,CLINICPHYSICIANRECIPE.UNITPRICE,CLINICPHYSICIANRECIPE.AMOUNT,CLINICPHYSICIANRECIPE.UNITPRICE * CLINICPHYSICIANRECIPE.AMOUNT AS TOTALMONEY,T_USERS.USERNAME AS DOCTOR,OPERATETIME,CLINICPHYSICIANRECIPE.RECIPECONTENT"
                           + " FROM CLINICPHYSICIANRECIPE,D_SUMMARY_INFO,T_USERS"
                           + " WHERE CLINICPHYSICIANRECIPE.RECIPECONTENT = D_SUMMARY_INFO.ITEMID"
                           + " AND CLINICPHYSICIANRECIPE.DOCTORID = T_USERS.USERID"
                           + " AND RECIPESTATE = 0"
                           + " AND CLINICPHYSICIANRECIPE.RECIPETYPE = '附加'"
                           + " AND CLINICPHYSICIANRECIPE.DIAGNOSEID=:DIAGNOSEID1 AND OPERATETIME >= :JZFDATE";
                    para.Add(":DIAGNOSEID", diagnoseID);
                    para.Add(":YPDATE", System.DateTime.Today.AddDays(Convert.ToInt32(strYPValidityPeriod) * (-1)));

                    para.Add(":DIAGNOSEID1", diagnoseID);

                    para.Add(":JZFDATE", System.DateTime.Today.AddDays(Convert.ToInt32(strJZFValidityPeriod) * (-1)));
                }

                // A single ExecuteDataset call runs whichever SQL and parameter set the branch
                // above prepared.
                data.ExecuteDataset(strsql, para, ds);
                return ds;
            }
            catch (Exception e)
            {
                // Errors from parameter building, such as a non-numeric validity setting, and
                // errors from the query itself reach the caller as a LogonException with the
                // original exception as inner.
                throw new LogonException(e.Message, e);
            }
        }



        #endregion

    }
}
