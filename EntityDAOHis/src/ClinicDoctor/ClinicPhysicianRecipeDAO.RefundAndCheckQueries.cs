/*
 * Builds and runs SQL against the clinic prescription table and its related tables. It covers
 * refundable charges, prescription state changes, dispensed drug detail, registration charge
 * items, and patients or items waiting for checks and treatments in an executing office. Each
 * query method concatenates SQL text and, in some methods, splices in optional filter clauses or
 * substitutes placeholders. It then collects named parameters into a QueryParameterCollection and
 * passes both to the shared data object, which fills a new DataSet or, for the updates, returns a
 * row count. Several queries are UNION ALL of two halves that must keep the same column count and
 * order, and each filter clause must be added together with its parameter binding. Exceptions from
 * the try blocks are rethrown around the original, as LogonException or plain Exception depending
 * on the method.
 */
namespace EntityDAO.His.ClinicDoctor
{
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using Sylatro.Framework;
    using Sylatro.Framework.Common;
    using System;
    using System.Data;

    /// <summary>
    /// 类名：ClinicPhysicianRecipeDAO
    /// 描述：诊疗处方表
    /// </summary>
    public partial class ClinicPhysicianRecipeDAO : IEntityDAO
    {
        #region -FindReturnRecipeByDiagnoseID 方法
        /// <summary>
        /// 按诊疗号查询费用信息
        /// </summary>
        /// <param name="diagnoseID">诊疗号</param>
        /// <returns>诊疗处方</returns>
        public DataSet FindReturnRecipeByDiagnoseID(string diagnoseID, string type)
        {
            string sqlStatement = string.Empty;
            DataSet dataSet = new DataSet();

            try
            {
                // The first half covers drug, medical material and herbal prescriptions.
                // RECIPETYPE is repeated under the alias MEDORDNAME so that this half has the same
                // ten columns, in the same order, as the second half, whose MEDORDNAME comes from
                // S_MEDORD_MAIN. The left join to S_CHARGE_KIND keeps patients with no matching
                // charge kind, leaving ISNOTMEDINSURANCE null.
                sqlStatement = " SELECT DISTINCT CLINICRECIPEID,REGISTERID,T_USERS.USERNAME AS DOCTOR,OPERATETIME,RECIPETYPE " 
                             + " ,SUM(TOTALMONEY) AS TOTALMONEY,T_PATIENT_INFO.SICKTYPE,S_CHARGE_KIND.ISNOTMEDINSURANCE" + ",RECIPETYPE as MEDORDNAME"
                             + ",T_PATIENT_INFO.PATIENTNAME " 
                             + " FROM CLINICPHYSICIANRECIPE LEFT JOIN S_MEDORD_MAIN ON CLINICPHYSICIANRECIPE.RECIPECONTENT = S_MEDORD_MAIN.MEDORDID,T_USERS,T_PATIENT_INFO "
                             + " LEFT JOIN S_CHARGE_KIND ON T_PATIENT_INFO.SICKTYPE=S_CHARGE_KIND.CHARGEKINDID"
                             + " WHERE ";
                
                // Type "诊疗号" filters on DIAGNOSEID; any other value, null included, filters on
                // REGISTERID, and the parameter keeps the name :DIAGNOSEID either way.
                if (type == "诊疗号")
                {
                    sqlStatement += " CLINICPHYSICIANRECIPE.DIAGNOSEID=:DIAGNOSEID ";
                }
                else
                {
                    sqlStatement += " CLINICPHYSICIANRECIPE.REGISTERID=:DIAGNOSEID ";
                }
                // Only rows with RECIPESTATE 2 and OPERATETIME on or after the drug cutoff date
                // qualify. TOTALMONEY is summed per prescription group.
                sqlStatement +=
                              " AND T_USERS.USERID=CLINICPHYSICIANRECIPE.DOCTORID "
                            + " AND RECIPESTATE=2 AND CLINICPHYSICIANRECIPE.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID " 
                            + " AND CLINICPHYSICIANRECIPE.RECIPETYPE IN ('药品费','医材','中草药') AND OPERATETIME >= :YPDATE "
                            + " GROUP BY CLINICRECIPEID,REGISTERID,T_USERS.USERNAME,OPERATETIME,RECIPETYPE" 
                            + ",T_PATIENT_INFO.SICKTYPE,S_CHARGE_KIND.ISNOTMEDINSURANCE,S_MEDORD_MAIN.MEDORDNAME,T_PATIENT_INFO.PATIENTNAME "
                            + " UNION ALL "
                            + " SELECT DISTINCT CLINICRECIPEID,REGISTERID,T_USERS.USERNAME AS DOCTOR,OPERATETIME,RECIPETYPE " 
                            + " ,SUM(TOTALMONEY) AS TOTALMONEY,T_PATIENT_INFO.SICKTYPE,S_CHARGE_KIND.ISNOTMEDINSURANCE" 
                            + ",S_MEDORD_MAIN.MEDORDNAME" 
                            + ",T_PATIENT_INFO.PATIENTNAME " 
                            + " FROM CLINICPHYSICIANRECIPE LEFT JOIN S_MEDORD_MAIN ON CLINICPHYSICIANRECIPE.RECIPECONTENT = S_MEDORD_MAIN.MEDORDID,T_USERS,T_PATIENT_INFO "
                            + " LEFT JOIN S_CHARGE_KIND ON T_PATIENT_INFO.SICKTYPE=S_CHARGE_KIND.CHARGEKINDID"
                            + " WHERE ";
                // The second half repeats the same choice under its own parameter name
                // :DIAGNOSEID2, so the same value is bound twice, once per half.
                if (type == "诊疗号")
                {
                    sqlStatement += " CLINICPHYSICIANRECIPE.DIAGNOSEID=:DIAGNOSEID2 ";
                }
                else
                {
                    sqlStatement += " CLINICPHYSICIANRECIPE.REGISTERID=:DIAGNOSEID2 ";
                }
                // Covers every recipe type not in the drug list and applies the check/treatment
                // cutoff instead. The final ORDER BY sorts the combined union by CLINICRECIPEID.
                sqlStatement +=
                              " AND T_USERS.USERID=CLINICPHYSICIANRECIPE.DOCTORID "
                            + " AND RECIPESTATE=2 AND CLINICPHYSICIANRECIPE.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID " 
                            + " AND CLINICPHYSICIANRECIPE.RECIPETYPE NOT IN ('药品费','医材','中草药') AND OPERATETIME >= :JZFDATE "
                            + " GROUP BY CLINICRECIPEID,REGISTERID,T_USERS.USERNAME,OPERATETIME,RECIPETYPE" 
                            + ",T_PATIENT_INFO.SICKTYPE,S_CHARGE_KIND.ISNOTMEDINSURANCE,S_MEDORD_MAIN.MEDORDNAME,T_PATIENT_INFO.PATIENTNAME"
                            + " ORDER BY CLINICRECIPEID ASC ";

                // Both retention periods are read as day counts from system configuration. A
                // non-numeric value makes Convert.ToInt32 throw, and the catch below rewraps that
                // exception.
                string yp = SystemInfo.SystemConfigs["药品处方有效期"].DefaultValue;
                string jz = SystemInfo.SystemConfigs["检治费处方有效期"].DefaultValue;
                // Four named parameters, one per placeholder; the two cutoffs are bound as
                // DateTime values, not text.
                QueryParameterCollection parameters = new QueryParameterCollection(4);
                parameters.Add(":DIAGNOSEID", diagnoseID);
                // The cutoff is today's midnight minus the configured days. For example, a value
                // of 7 read on the 15th gives midnight of the 8th, so rows operated on the 8th or
                // later are returned; a value of 0 keeps only today's rows.
                parameters.Add(":YPDATE", DateTime.Today.AddDays(Convert.ToInt32(yp) * -1));
                parameters.Add(":DIAGNOSEID2", diagnoseID);
                parameters.Add(":JZFDATE", DateTime.Today.AddDays(Convert.ToInt32(jz) * -1));
                data.ExecuteDataset(sqlStatement, parameters, dataSet);

                return dataSet;
            }
            catch (Exception ex)
            {
                // Any exception raised in the try block, including the configuration read and the
                // conversion, surfaces as a LogonException carrying the original as its inner
                // exception.
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region  -updateRecipeState 方法
        /// <summary>
        /// 更改处方状态
        /// </summary>
        /// <param name="recipeID">处方号</param>
        /// <param name="recipeState">处方状态</param>
        public void updateRecipeState(string recipeID, int recipeState)
        {
            string sqlStatement = string.Empty;

            try
            {
                    // Unconditional update: it sets the state of every row with this prescription
                    // ID, whatever its current state or time. The affected row count is stored but
                    // never examined, so zero matching rows raises nothing.
                    sqlStatement = "UPDATE CLINICPHYSICIANRECIPE SET RECIPESTATE = @RECIPESTATE "
                               + " WHERE CLINICRECIPEID = @CLINICRECIPEID";

                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add("@RECIPESTATE", recipeState);
                parameters.Add("@CLINICRECIPEID", recipeID);

                int updatedRows = data.ExecuteNonQuery(sqlStatement, parameters);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Guarded variant: the update applies only while the row still has the OPERATETIME the
        /// caller read and a RECIPESTATE of 0. A prescription changed or already processed since it
        /// was read is left untouched.
        /// </summary>
        public void updateRecipeState(string recipeID, int recipeState, DateTime operateTime)
        {
            string sqlStatement = string.Empty;

            try
            {
                sqlStatement = "UPDATE CLINICPHYSICIANRECIPE SET RECIPESTATE = @RECIPESTATE "
                            + " WHERE CLINICRECIPEID = @CLINICRECIPEID"
                            + " AND OPERATETIME = @OPERATETIME"
                            + " AND RECIPESTATE = 0";
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add("@RECIPESTATE", recipeState);
                parameters.Add("@CLINICRECIPEID", recipeID);
                parameters.Add("@OPERATETIME", operateTime);

                int updatedRows = data.ExecuteNonQuery(sqlStatement, parameters);

                // Zero affected rows means the time no longer matches or the state has moved off
                // 0. The LogonException thrown here is itself caught below and wrapped in another
                // LogonException with the same message.
                if (!(updatedRows > 0))
                {
                    throw new LogonException("处方状态更新失败,可能处方已经修改，请重新读取数据!");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region -FindRecipeInfo 方法
        /// <summary>
        /// 按诊疗号查询费用信息
        /// </summary>
        /// <param name="diagnoseId">诊疗号</param>
        /// <returns>诊疗处方</returns>
        public System.Data.DataSet FindRecipeInfo(
            string officeId
          , string doctorId
          , string startTime
          , string endTime
          , string registerId
          , string diagnoseId)
        {
            // Returns one row per dispensed drug or herbal line, with patient, doctor, usage,
            // office, pharmacy and diagnosis names. Empty-string arguments disable their filters,
            // while the time range is always applied.
            string sqlStatement = string.Empty;
            System.Data.DataSet dataSet = new System.Data.DataSet();

            try
            {
                // The derived table T unions two halves of dispensed lines with LEECHDOMSTATE 0
                // and an OPERATEDATE in the range that excludes the start and includes the end.
                // The first half matches the dispense record straight to the prescription item by
                // drug number and serial. The second goes through P_CLINICLEECHDOMCHANGE_RECORD,
                // linking the dispensed NEWLEECHDOMNO back to the prescribed OLDLEECHDOMNO, so
                // lines whose drug was swapped at dispensing still appear.
                sqlStatement = "SELECT T.TRADENAME,T.DOSAGETYPE,T.SPECS,T.SPEC,DOSAGEAMOUNT,T.AMOUNT,T.TOTALMONEY,T.DOSE,T.DOSEUNIT,T.TOHAVEMEDICINEFREQUENCY,T.ADVICE,T.REMARK, T.OPERATETIME,T.DOCTORID,T.PATIENTNAME,T.SEX,T.AGE,T.AGEUNIT,T.AVOIRDUPOIS,T.USERNAME,T.ADDRESS,SENDLEEPERSON, T.DIAGNOSEID,T_USERS.USERNAME AS DOSAGEPERSON,T.DETAILACCOUNTID,T.PACK,T.UNIT,T.CLINICRECIPEID,T.RECIPELISTNUM, T.REGISTERID,T.CARDID,T.USETYPE,T.DOSECOUNT,T.UNITPRICE,T.RECIPESTATE,"
                    + "T.RECIPETYPE,CHARGEKIND,T.OUTPATIENTUNIT,T.MEDUSAGE, T.CHANGERATIO,REGISTEROFFICE,EXECPHARMACY" 
                    +",T.USEDAYS,SICKNESSNAME1,SICKNESSNAME2,SICKNESSNAME3" 
                    + " FROM "
                    + "(SELECT TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.SPEC,C.AMOUNT AS DOSAGEAMOUNT,C.TOTALAMOUNT AMOUNT,C.TOTALMONEY,C.DOSE,C.DOSEUNIT,C.TOHAVEMEDICINEFREQUENCY,C.ADVICE,C.REMARK, "
                    + " C.OPERATETIME,C.DOCTORID,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.AGEUNIT,TP.AVOIRDUPOIS,TP.ADDRESS,TU.USERNAME,T_OPERATOR.OPERATORNAME AS SENDLEEPERSON, "
                    + " C.DIAGNOSEID,P.DETAILACCOUNTID,TD.PACK,TD.UNIT,P.DOSAGEPHYSICIANID,C.CLINICRECIPEID,C.RECIPELISTNUM,C.REGISTERID,C.CARDID,C.USETYPE, "
                    + " C.DOSECOUNT,P.UNITPRICE,C.RECIPESTATE,C.RECIPETYPE,CHARGEKIND,TD.OUTPATIENTUNIT,C_MEDUSAGE.MEDUSAGE,TD.CHANGERATIO, "
                    + " OFFICE.OFFICE AS REGISTEROFFICE,PHARMACY.OFFICE AS EXECPHARMACY,C.USEDAYS, "
                    + " F_DIAGNOSE.SICKNESSNAME1,F_DIAGNOSE.SICKNESSNAME2,F_DIAGNOSE.SICKNESSNAME3 "
                    + " FROM CLINICPHYSICIANRECIPE C,P_DIAGSENDLEECHDOM P,C_MEDUSAGE,T_OFFICE AS OFFICE,T_OFFICE AS PHARMACY,F_DIAGNOSE, "
                    + " T_CODEX TC,T_CODEX_DETAIL TD,T_PATIENT_INFO TP,T_USERS TU,T_OPERATOR,S_CHARGE_KIND "
                    + " WHERE P.SUMMARY = C.CLINICRECIPEID AND P.LEECHDOMNO = C.RECIPECONTENT AND C.RECIPELISTNUM = P.SERIALNO "
                    + " AND C.USAGEID = C_MEDUSAGE.USAGEID AND TC.LEECHDOMNO = TD.LEECHDOMNO AND C.RECIPECONTENT = TD.LEECHDOMDETAILNO "
                    + " AND C.DIAGNOSEID = TP.DIAGNOSEID AND C.DOCTORID = TU.USERID AND C.COORDINATORID = F_DIAGNOSE.COORDINATORID AND P.OPERATORID = T_OPERATOR.OPERATORID "
                    + " AND TP.SICKTYPE = S_CHARGE_KIND.CHARGEKINDID "
                    + " AND P.LEECHDOMSTATE = 0 AND P.REGISTEROFFICEID = OFFICE.OFFICEID AND P.EXECPHARMACYID = PHARMACY.OFFICEID "
                    + " AND (C.RECIPETYPE = '药品费' OR C.RECIPETYPE = '中草药') "
                    + " AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME" + "";
                // Each optional filter is appended only when its argument differs from the empty
                // string, so a null argument counts as supplied. The same four checks follow the
                // second half and the parameter binding, keeping clause text and parameters in
                // step.
                if ("" != officeId)
                {
                    sqlStatement = sqlStatement + " AND C.REGISTEROFFICEID = :OFFICEID";
                }
                if ("" != doctorId)
                {
                    sqlStatement = sqlStatement + " AND TU.USERID = :DOCTORID";
                }
                if ("" != registerId)
                {
                    sqlStatement = sqlStatement + " AND C.REGISTERID = :REGISTERID";
                }
                if ("" != diagnoseId)
                {
                    sqlStatement = sqlStatement + " AND TP.DIAGNOSEID = :DIAGNOSEID";
                }
                // The second half has the same column list as the first, which UNION ALL requires
                // by position.
                sqlStatement = sqlStatement + " UNION ALL "
                    + " SELECT TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,TD.SPEC,C.AMOUNT AS DOSAGEAMOUNT,C.TOTALAMOUNT AMOUNT,C.TOTALMONEY,C.DOSE,C.DOSEUNIT,C.TOHAVEMEDICINEFREQUENCY,C.ADVICE,C.REMARK, "
                    + " C.OPERATETIME,C.DOCTORID,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.AGEUNIT,TP.AVOIRDUPOIS,TP.ADDRESS,TU.USERNAME,T_OPERATOR.OPERATORNAME AS SENDLEEPERSON, "
                    + " C.DIAGNOSEID,P.DETAILACCOUNTID,TD.PACK,TD.UNIT,P.DOSAGEPHYSICIANID,C.CLINICRECIPEID,C.RECIPELISTNUM,C.REGISTERID,C.CARDID,C.USETYPE, "
                    + " C.DOSECOUNT,P.UNITPRICE,C.RECIPESTATE,C.RECIPETYPE,CHARGEKIND,TD.OUTPATIENTUNIT,C_MEDUSAGE.MEDUSAGE,TD.CHANGERATIO, "
                    + " OFFICE.OFFICE AS REGISTEROFFICE,PHARMACY.OFFICE AS EXECPHARMACY,C.USEDAYS, "
                    + " F_DIAGNOSE.SICKNESSNAME1,F_DIAGNOSE.SICKNESSNAME2,F_DIAGNOSE.SICKNESSNAME3 "
                    + " FROM CLINICPHYSICIANRECIPE C,P_DIAGSENDLEECHDOM P,P_CLINICLEECHDOMCHANGE_RECORD AS PC,C_MEDUSAGE,T_OFFICE AS OFFICE,T_OFFICE AS PHARMACY,F_DIAGNOSE, "
                    + " T_CODEX TC,T_CODEX_DETAIL TD,T_PATIENT_INFO TP,T_USERS TU,T_OPERATOR,S_CHARGE_KIND "
                    + " WHERE P.DETAILACCOUNTID = PC.DETAILACCOUNTID AND P.LEECHDOMNO = PC.NEWLEECHDOMNO AND P.SERIALNO = PC.SERIALNO "
                    + " AND P.SUMMARY = C.CLINICRECIPEID AND PC.OLDLEECHDOMNO = C.RECIPECONTENT "
                    + " AND PC.SERIALNO =  C.RECIPELISTNUM "
                    + " AND C.USAGEID = C_MEDUSAGE.USAGEID AND TC.LEECHDOMNO = TD.LEECHDOMNO AND C.RECIPECONTENT = TD.LEECHDOMDETAILNO "
                    + " AND C.DIAGNOSEID = TP.DIAGNOSEID AND C.DOCTORID = TU.USERID AND C.COORDINATORID = F_DIAGNOSE.COORDINATORID AND P.OPERATORID = T_OPERATOR.OPERATORID "
                    + " AND TP.SICKTYPE = S_CHARGE_KIND.CHARGEKINDID "
                    + " AND P.LEECHDOMSTATE = 0 AND P.REGISTEROFFICEID = OFFICE.OFFICEID AND P.EXECPHARMACYID = PHARMACY.OFFICEID "
                    + " AND (C.RECIPETYPE = '药品费' OR C.RECIPETYPE = '中草药') "
                    + " AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME" + "";
                if ("" != officeId)
                {
                    sqlStatement = sqlStatement + " AND C.REGISTEROFFICEID = :OFFICEID";
                }
                if ("" != doctorId)
                {
                    sqlStatement = sqlStatement + " AND TU.USERID = :DOCTORID";
                }
                if ("" != registerId)
                {
                    sqlStatement = sqlStatement + " AND C.REGISTERID = :REGISTERID";
                }
                if ("" != diagnoseId)
                {
                    sqlStatement = sqlStatement + " AND TP.DIAGNOSEID = :DIAGNOSEID";
                }
                // The ORDER BY and closing parenthesis end the derived table T. The outer LEFT
                // JOIN adds the dispensing physician's name as DOSAGEPERSON and keeps rows whose
                // DOSAGEPHYSICIANID matches no user.
                sqlStatement = sqlStatement 
                            + " ORDER BY USERNAME,PATIENTNAME,DETAILACCOUNTID,RECIPELISTNUM)T "
                            + " LEFT OUTER JOIN T_USERS ON T.DOSAGEPHYSICIANID = T_USERS.USERID";

                // Each named parameter is bound once even though it appears in both halves.
                // startTime and endTime are passed on as the strings received.
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add(":STARTTIME", startTime);
                parameters.Add(":ENDTIME", endTime);
                if ("" != officeId)
                {
                    parameters.Add(":OFFICEID", officeId);
                }
                if ("" != doctorId)
                {
                    parameters.Add(":DOCTORID", doctorId);
                }
                if ("" != registerId)
                {
                    parameters.Add(":REGISTERID", registerId);
                }
                if ("" != diagnoseId)
                {
                    parameters.Add(":DIAGNOSEID", diagnoseId);
                }
                data.ExecuteDataset(sqlStatement, parameters, dataSet);

                return dataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// Lists registration-fee charge items for a diagnose ID. Bookings not yet used (USEMARK 0)
        /// with a positive booking amount are joined through ITEM_TYPE_PARALLELISM to the charge
        /// items and their clinic invoice item.
        /// </summary>
        public System.Data.DataSet FindRecipeRegChargeByDiagnoseID(string diagnoseID)
        {
            string sqlStatement = string.Empty;
            DataSet dataSet = new DataSet();

            try
            {
                // BESPEAKMODE is compared with CHAR(REGISTERTYPEID), which converts the numeric
                // type ID to text for the join. The constant columns supply 1 for CHANGERATIO and
                // empty text for SPECS, OUTPATIENTUNIT and PACK.
                sqlStatement = " SELECT T_BESPEAK_REGISTER.DIAGNOSEID,T_BESPEAK_REGISTER.BESPEAKMODE,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.SUMMARY, "
                                + " D_SUMMARY_INFO.ITEMID,'' AS SPECS "  //医院特殊字段，故用常量处理
                                + " ,D_SUMMARY_INFO.UNIT,D_SUMMARY_INFO.ESPECIALCHECK AS MEDICARETYPE,'' AS OUTPATIENTUNIT "  //医院特殊字段，故用常量处理
                                + " ,1 AS CHANGERATIO,'' AS PACK,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.UNITPRICE,D_SUMMARY_INFO.CLINICINVOICEID,T_CLINICINVOICEITEM.INVOICEITEM "
                                + " FROM T_BESPEAK_REGISTER,ITEM_TYPE_PARALLELISM,D_SUMMARY_INFO ,T_CLINICINVOICEITEM "
                                + " WHERE T_BESPEAK_REGISTER.BESPEAKMODE = CHAR(ITEM_TYPE_PARALLELISM.REGISTERTYPEID) "
                                + " AND ITEM_TYPE_PARALLELISM.ITEMID = D_SUMMARY_INFO.ITEMID "
                                + " AND T_BESPEAK_REGISTER.USEMARK = 0 AND D_SUMMARY_INFO.CLINICINVOICEID = T_CLINICINVOICEITEM.INVOICEID "
                                + " AND T_BESPEAK_REGISTER.BESPEAKMONEY > 0 AND T_BESPEAK_REGISTER.DIAGNOSEID = :DIAGNOSEID";

                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":DIAGNOSEID", diagnoseID);
                data.ExecuteDataset(sqlStatement, parameters, dataSet);

                return dataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过查询条件查找满足条件的患者
        /// </summary>
        /// <param name="exeofficeid">执行科室ID</param>
        /// <param name="startdate">起始日期</param>
        /// <param name="enddate">结束日期</param> 
        /// <param name="strNumber">挂号或诊疗号</param>
        /// <param name="type">查询类型，"诊疗号"或"挂号号"</param>
        /// <returns></returns>
        public DataSet FindCheckSufferer(string exeofficeid,
                                              DateTime startdate,
                                              DateTime enddate,
                                               string strNumber,
                                              string type)
        {
            string sqlstatement = string.Empty;
            string strWhere = "";
            DataSet ds = new DataSet();
            try
            {
                QueryParameterCollection parameters = new QueryParameterCollection(3);
                // The query has two halves. The outpatient half takes check and treatment
                // prescriptions in state 1 that have an uncancelled account line. The inpatient
                // half takes temporary orders of type 检查化验 that are applied for, not invalid and
                // have EXECTIMES above 0. RESERVETYPE marks each row's source, and the inpatient
                // half returns INHOSID under the column name REGISTERID. Both halves are limited
                // to the executing office and to an account OPERATEDATE between the bounds, both
                // ends inclusive. ^@^ and ^_^ mark where each half's optional number filter goes.
                sqlstatement = " SELECT distinct C.REGISTERID,TP.PATIENTNAME,TOF.OFFICE,C.DIAGNOSEID,DDA.ESCAPECHARGEMARK,'门诊' as RESERVETYPE "
                             + " FROM CLINICPHYSICIANRECIPE C,T_OFFICE TOF,D_DETAIL_ACCOUNT DDA,T_PATIENT_INFO TP "
                             + " WHERE C.REGISTEROFFICEID=TOF.OFFICEID "
                             + " AND C.RECIPETYPE IN ('治疗','检查','化验','手术','附加') "
                             + " AND C.DIAGNOSEID = TP.DIAGNOSEID "
                             + " AND C.EXECOFFICEID =:EXECOFFICEID "
                             + " AND C.RECIPESTATE = 1 AND C.CLINICRECIPEID = DDA.CLINICRECIPEID ^@^ "
                             + " AND DDA.CANCELMARK=0 "
                             + " AND DDA.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME GROUP BY C.REGISTERID,TP.PATIENTNAME,TOF.OFFICE,C.DIAGNOSEID,DDA.ESCAPECHARGEMARK"
                             + " union all select distinct C.INHOSID as REGISTERID,P.PATIENTNAME,TOF.OFFICE,C.DIAGNOSEID,DDA.ESCAPECHARGEMARK "
                             + " ,'住院' as RESERVETYPE "
                             + @" from C_TEMPMEDORD C,H_INHOS_RECORD h,T_OFFICE TOF,H_INHOSCHARGE_DETAIL DDA,T_PATIENT_INFO P   
                        where h.INHOSOFFICEID=TOF.OFFICEID 
                        and h.DIAGNOSEID = P.DIAGNOSEID and h.INHOSID = C.INHOSID
                        and c.INHOSID = dda.INHOSID
                        AND C.MEDORDTYPE = '检查化验'   
                        AND C.EXECTIMES > 0 AND C.INVALIDMARK <> 1
                        AND C.DIAGNOSEID = P.DIAGNOSEID   
                        AND C.EXECOFFICEID =:EXECOFFICEID   AND C.ISAPPLICATION = 1 ^_^   AND
                         DDA.CANCELMARK=0   AND DDA.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME
                        group by C.INHOSID,P.PATIENTNAME,TOF.OFFICE,C.DIAGNOSEID,DDA.ESCAPECHARGEMARK ";

                parameters.Add(":EXECOFFICEID", exeofficeid);

                // When a number is supplied, "挂号号" filters outpatient rows on REGISTERID and "诊疗号"
                // filters them on DIAGNOSEID. An empty number leaves strWhere empty, so the
                // placeholder is simply removed and no number filter applies.
                if (strNumber != "")
                {
                    if (type == "挂号号")
                    {
                        strWhere = "AND C.REGISTERID=:NumberID "; //门诊
                    }
                    else if (type == "诊疗号")
                    {
                        strWhere = "AND C.DIAGNOSEID = :NumberID";
                    }
                    parameters.Add(":NumberID", strNumber);
                }
                // Replace must run before strWhere is reassigned, because the same variable then
                // carries the inpatient clause for ^_^.
                sqlstatement = sqlstatement.Replace("^@^", strWhere);

                parameters.Add(":STARTTIME", startdate);
                parameters.Add(":ENDTIME", enddate);

                // For the inpatient half, "挂号号" maps to INHOSID and "诊疗号" to DIAGNOSEID, and the
                // same number is bound a second time as :INHOSID.
                if (strNumber != "")
                {
                    if (type == "挂号号")
                    {
                        strWhere = "AND C.INHOSID=:INHOSID "; //住院
                    }
                    else if (type == "诊疗号")
                    {
                        strWhere = "AND C.DIAGNOSEID = :INHOSID";
                    }
                    parameters.Add(":INHOSID", strNumber);
                }
                sqlstatement = sqlstatement.Replace("^_^", strWhere);
                data.ExecuteDataset(sqlstatement, parameters, ds);
                return ds;

            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex); }

        }

        /// <summary>
        /// 通过查询条件查找满足条件的患者
        /// </summary>
        /// <param name="exeofficeid">执行科室ID</param>
        /// <param name="startdate">起始日期</param>
        /// <param name="enddate">结束日期</param> 
        /// <param name="strNumber">挂号或诊疗号</param>
        /// <param name="type">查询类型，"诊疗号"或"挂号号"</param>
        /// <returns></returns>
        public DataSet GetCheckSufferer(string exeofficeid,
                                              DateTime startdate,
                                              DateTime enddate,
                                               string strNumber,
                                              string type)
        {
            string sqlstatement = string.Empty;
            string strWhere = "";
            DataSet ds = new DataSet();
            try
            {
                QueryParameterCollection parameters = new QueryParameterCollection(3);
                // Same query and placeholder handling as FindCheckSufferer, except that the
                // outpatient half omits the 治疗 recipe type, so it lists only checks, lab tests,
                // surgery and additional items.
                sqlstatement = " SELECT distinct C.REGISTERID,TP.PATIENTNAME,TOF.OFFICE,C.DIAGNOSEID,DDA.ESCAPECHARGEMARK,'门诊' as RESERVETYPE "
                             + " FROM CLINICPHYSICIANRECIPE C,T_OFFICE TOF,D_DETAIL_ACCOUNT DDA,T_PATIENT_INFO TP "
                             + " WHERE C.REGISTEROFFICEID=TOF.OFFICEID "
                             + " AND C.RECIPETYPE IN ('检查','化验','手术','附加') "
                             + " AND C.DIAGNOSEID = TP.DIAGNOSEID "
                             + " AND C.EXECOFFICEID =:EXECOFFICEID "
                             + " AND C.RECIPESTATE = 1 AND C.CLINICRECIPEID = DDA.CLINICRECIPEID ^@^ "
                             + " AND DDA.CANCELMARK=0 "
                             + " AND DDA.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME GROUP BY C.REGISTERID,TP.PATIENTNAME,TOF.OFFICE,C.DIAGNOSEID,DDA.ESCAPECHARGEMARK"
                             + " union all select distinct C.INHOSID as REGISTERID,P.PATIENTNAME,TOF.OFFICE,C.DIAGNOSEID,DDA.ESCAPECHARGEMARK "
                             + " ,'住院' as RESERVETYPE "
                             + @" from C_TEMPMEDORD C,H_INHOS_RECORD h,T_OFFICE TOF,H_INHOSCHARGE_DETAIL DDA,T_PATIENT_INFO P   
                        where h.INHOSOFFICEID=TOF.OFFICEID 
                        and h.DIAGNOSEID = P.DIAGNOSEID and h.INHOSID = C.INHOSID
                        and c.INHOSID = dda.INHOSID
                        AND C.MEDORDTYPE = '检查化验'   
                        AND C.EXECTIMES > 0 AND C.INVALIDMARK <> 1
                        AND C.DIAGNOSEID = P.DIAGNOSEID   
                        AND C.EXECOFFICEID =:EXECOFFICEID   AND C.ISAPPLICATION = 1 ^_^   AND
                         DDA.CANCELMARK=0   AND DDA.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME
                        group by C.INHOSID,P.PATIENTNAME,TOF.OFFICE,C.DIAGNOSEID,DDA.ESCAPECHARGEMARK ";

                parameters.Add(":EXECOFFICEID", exeofficeid);

                if (strNumber != "")
                {
                    if (type == "挂号号")
                    {
                        strWhere = "AND C.REGISTERID=:NumberID "; //门诊
                    }
                    else if (type == "诊疗号")
                    {
                        strWhere = "AND C.DIAGNOSEID = :NumberID";
                    }
                    parameters.Add(":NumberID", strNumber);
                }
                // As in FindCheckSufferer, ^@^ is replaced before strWhere is overwritten with the
                // inpatient clause for ^_^.
                sqlstatement = sqlstatement.Replace("^@^", strWhere);

                parameters.Add(":STARTTIME", startdate);
                parameters.Add(":ENDTIME", enddate);

                if (strNumber != "")
                {
                    if (type == "挂号号")
                    {
                        strWhere = "AND C.INHOSID=:INHOSID "; //住院
                    }
                    else if (type == "诊疗号")
                    {
                        strWhere = "AND C.DIAGNOSEID = :INHOSID";
                    }
                    parameters.Add(":INHOSID", strNumber);
                }
                sqlstatement = sqlstatement.Replace("^_^", strWhere);
                data.ExecuteDataset(sqlstatement, parameters, ds);
                return ds;

            }
            catch (Exception ex)
            { throw new Exception(ex.Message, ex); }

        }



        #region 门诊护士工作站-----------------根据诊疗号,登记号或发票号查询处方
        /// <summary>
        /// 通过患者诊疗号，登记号或发票号查询处方
        /// </summary>
        /// <param name="NumberID">就诊号码</param>
        /// <param name="type">界面上查询类型，"诊疗号"\"挂号号"</param>
        /// <param name="exeofficeid">查询科室ID</param>
        /// <param name="starttime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        /// <returns>结果集</returns>
        public DataSet FindClinicrecipeByDiagnoseID(string NumberID, 
            string type, 
            string exeofficeid,
            DateTime starttime,
            DateTime endtime)
        {
            try
            {
                string sqlstatement = string.Empty;
                string strWhere = "";
                DataSet ds = new DataSet();
                // Returns outpatient items in an executing office. The first half names ordinary
                // items from S_MEDORD_MAIN; the second takes 附加 items from D_SUMMARY_INFO, filling
                // both MEDORDNAME and CHECKITEMID from CHARGEITEM and DOSEUNIT from its UNIT. The
                // left join on EXEDOCTORID keeps rows with no executing doctor, leaving USERNAME1
                // and USERID1 null. Both the account date and the prescription's OPERATETIME must
                // fall within the bounds.
                sqlstatement = " SELECT DISTINCT C.REGISTERID,C.DIAGNOSEID,C.CLINICRECIPEID,C.RECIPELISTNUM,C.RECIPECONTENT AS ITEMID,SM.MEDORDNAME "
                             + " ,C.RECIPETYPE,SM.CHECKITEMID,C.DOCTORID,TU.USERNAME,C.EXECOFFICEID,C.UNITPRICE,C.AMOUNT, "
                             + " C.DOSEUNIT,C.TOTALMONEY,C.ADVICE,C.USETYPE,C.RECIPESTATE,C.OPERATETIME,TP.PATIENTNAME,TP.SEX,TP.AGE,TOF.OFFICE AS REGISTEROFFICE,C.REGISTEROFFICEID,C.COORDINATORID,C.APPLYDOCNO,TU1.USERNAME AS USERNAME1,TU1.USERID as USERID1 "
                             + " FROM CLINICPHYSICIANRECIPE C left join T_users TU1 on C.EXEDOCTORID=TU1.USERID ,S_MEDORD_MAIN AS SM,T_PATIENT_INFO TP,T_OFFICE AS TOF,D_DETAIL_ACCOUNT AS DDA,T_users TU "
                             + " WHERE C.RECIPETYPE IN ('治疗','检查','化验','手术') AND C.DIAGNOSEID =TP.DIAGNOSEID AND C.REGISTEROFFICEID = TOF.OFFICEID ^@^ "
                             + " AND C.RECIPECONTENT = SM.MEDORDID AND C.EXECOFFICEID = :EXECOFFICEID "
                             + " AND C.CLINICRECIPEID = DDA.CLINICRECIPEID AND DDA.CANCELMARK = 0 "
                             + " AND C.DOCTORID = TU.USERID "
                             + " AND DDA.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME "
                             + " AND C.OPERATETIME BETWEEN :STARTTIME AND :ENDTIME "
                             + " UNION all "
                             + " SELECT DISTINCT C.REGISTERID,C.DIAGNOSEID,C.CLINICRECIPEID,C.RECIPELISTNUM,C.RECIPECONTENT AS ITEMID,DS.CHARGEITEM AS MEDORDNAME "
                             + " ,C.RECIPETYPE,DS.CHARGEITEM AS CHECKITEMID,C.DOCTORID,TU.USERNAME,C.EXECOFFICEID,C.UNITPRICE,C.AMOUNT, "
                             + " DS.UNIT AS DOSEUNIT,C.TOTALMONEY,C.ADVICE,C.USETYPE,C.RECIPESTATE,C.OPERATETIME,TP.PATIENTNAME,TP.SEX,TP.AGE,TOF.OFFICE AS REGISTEROFFICE,C.REGISTEROFFICEID,C.COORDINATORID,C.APPLYDOCNO,TU1.USERNAME AS USERNAME1,TU1.USERID as USERID1 "
                             + " FROM CLINICPHYSICIANRECIPE C left join T_users TU1 on C.EXEDOCTORID=TU1.USERID ,D_SUMMARY_INFO AS DS,T_PATIENT_INFO TP,T_OFFICE AS TOF,D_DETAIL_ACCOUNT AS DDA,T_users TU "
                             + " WHERE C.RECIPETYPE ='附加' AND C.DIAGNOSEID =TP.DIAGNOSEID AND C.REGISTEROFFICEID = TOF.OFFICEID ^@^ "
                             + " AND C.RECIPECONTENT = DS.ITEMID AND C.EXECOFFICEID = :EXECOFFICEID "
                             + " AND C.CLINICRECIPEID = DDA.CLINICRECIPEID AND DDA.CANCELMARK = 0 "
                             + " AND C.DOCTORID = TU.USERID "
                             + " AND DDA.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME "
                             + " AND C.OPERATETIME BETWEEN :STARTTIME AND :ENDTIME ";

                // ^@^ occurs in both halves and Replace substitutes every occurrence, so one
                // clause filters both halves. A type other than the two listed leaves the
                // placeholder empty, so every matching row for the office and period is returned.
                if (type == "挂号号")
                {
                    strWhere = "AND C.REGISTERID=:NumberID ";//门诊
                }
                else if (type == "诊疗号")
                {
                    strWhere = "AND C.DIAGNOSEID = :NumberID";
                }
                
                sqlstatement = sqlstatement.Replace("^@^", strWhere);//装载 

                // :STARTTIME and :ENDTIME are each referenced four times in the SQL but bound only
                // once.
                QueryParameterCollection parameters = new QueryParameterCollection(4);//建立SQL参数类
                parameters.Add(":NumberID", NumberID);
                parameters.Add(":EXECOFFICEID", exeofficeid);
                parameters.Add(":STARTTIME", starttime);
                parameters.Add(":ENDTIME", endtime);
                data.ExecuteDataset(sqlstatement, parameters, ds);
                return ds;

            }

            catch (Exception ex)
            {
                // Rewrapped as a plain Exception, unlike the LogonException used by the earlier
                // methods.
                throw new Exception(ex.Message, ex);
            }
        }
        #endregion
    }
}
