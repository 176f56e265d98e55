/*
 * Looks up a drug-draw application by its id, reads its LEECHDOMTYPE, and runs one of three
 * aggregate SQL queries that total, per inpatient and item, the matching order executions with
 * their dispensing records. The application row is fetched first through ApplyDrawLeechdomDAO, and
 * that DAO shares the same data object that later runs the chosen query, so both reads go through
 * one data access path. Each query unions four order sources (long-term, long-term attached,
 * temporary, temporary attached), sums each one, then sums again across the union. The result is
 * returned as a DataSet; failures are rethrown wrapped in a LogonException.
 */
namespace EntityDAO.His.Inpatient
{
    public partial class InHosLeechdomRecordDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Returns, for one application id, a DataSet whose rows hold INHOSID, ITEMNO, PATIENTNAME,
        /// TOTALAMOUNT, PAYSUM, Office and OFFICEBEDID. The application's LEECHDOMTYPE decides
        /// which of three query texts is used. Only the first row of the application lookup is
        /// consulted. If no application row exists, an empty DataSet with no tables comes back
        /// instead of an exception, so callers must check Tables.Count before reading Tables[0].
        /// </summary>
        public System.Data.DataSet FindPatientLeechdomInfoByApplyId(string applyId)
        {
            // Everything, including the primary-key lookup and the query run, sits inside this
            // try. Any exception from either call, or from reading a missing LEECHDOMTYPE column,
            // ends up in the single catch below and is rethrown as one wrapper type.
            try
            {
                // Holds the SQL text. It is assigned only inside the three LEECHDOMTYPE branches
                // below and is then passed unchanged to ExecuteDataset.
                string _strSQL = string.Empty;
                // Collects the bind values for the query. One entry, for :APPLYID, is added to it
                // just before execution, after the SQL text has been chosen.
                Sylatro.Data.QueryParameterCollection _parameters = new Sylatro.Data.QueryParameterCollection(1);
                // Created up front so the early return for an unknown application and the normal
                // path both hand back a non-null DataSet. ExecuteDataset fills this same instance
                // rather than returning a new one.
                System.Data.DataSet _ds = new System.Data.DataSet();
                // This instance is replaced by the result of FindByPrimaryKey further down; the
                // value used later is the one that lookup returns.
                EntityData.His.Doctor.ApplyDrawLeechdomData myApply = new EntityData.His.Doctor.ApplyDrawLeechdomData();
                // The application DAO is built around the same data object this class uses for its
                // own query, so both the application lookup and the totals query go through it.
                EntityDAO.His.Doctor.ApplyDrawLeechdomDAO myApplyDAO = new EntityDAO.His.Doctor.ApplyDrawLeechdomDAO(data);
                // FindByPrimaryKey takes its key values as a list; a single-element list is built
                // here because the application is looked up by its id alone.
                System.Collections.ArrayList idKey = new System.Collections.ArrayList();   //查询主键
                // The key list holds exactly one value, the caller's applyId, in the position
                // FindByPrimaryKey reads as the application's key.
                idKey.Add(applyId);

                // The lookup result is cast to ApplyDrawLeechdomData so its first table can be
                // read as the application record. The LEECHDOMTYPE column of its first row is what
                // picks the query branch below.
                myApply = (EntityData.His.Doctor.ApplyDrawLeechdomData)myApplyDAO.FindByPrimaryKey(idKey);
                // An unknown applyId gives zero rows; the method then returns the still-empty
                // DataSet without running any totals query, so nothing reaches the database a
                // second time.
                if (myApply.Tables[0].Rows.Count < 1)
                { return _ds; }
                else
                {
                    // The type is compared after Trim, so trailing spaces in LEECHDOMTYPE do not
                    // stop a match. The comparison is exact and case-sensitive, and only Rows[0]
                    // is read even if the lookup returned more rows.
                    if ("精麻毒" == myApply.Tables[0].Rows[0]["LEECHDOMTYPE"].ToString().Trim())
                    {
                        _strSQL = "select INHOSID,ITEMNO,PATIENTNAME, " +
                                    "sum(TotalAmount)  TOTALAMOUNT,sum(PaySum)  PAYSUM,Office,OFFICEBEDID from (" +
                                //--LongTermOrder
                                "select C_LongTermMedOrd.INHOSID,ITEMNO,PATIENTNAME, " +
                                    "sum(TotalAmount)  TOTALAMOUNT,sum(PaySum)  PAYSUM,Office,OFFICEBEDID from C_LongTermMedOrd,C_LTMedOrdExec,T_Office,C_APPLYDRAWLEECHDOM  ca,	" +
                                    "H_InHosLeechdom_Record  h,T_Patient_Info,H_InHos_Record,(	SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO,		" +
                                    "	TRADENAME  LEECHDOMNAME,TOXICITY,LEECHDOMCLASS,RETAILPRICE	FROM T_CODEX,T_CODEX_DETAIL	 " +
                                    "WHERE T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO	)  T_CODEX  " +
                                    "where C_LongTermMedOrd.INHOSID = C_LTMedOrdExec.INHOSID   " +
                                    "and C_LongTermMedOrd.CURRENTINHOSMARK = C_LTMedOrdExec.CURRENTINHOSMARK " +
                                    "and (C_LongTermMedOrd.MEDORDTYPE = '药品费' or C_LongTermMedOrd.MEDORDTYPE = '中草药') " +
                                    "and C_LongTermMedOrd.PARENTNO = C_LTMedOrdExec.PARENTNO " +
                                    "and C_LongTermMedOrd.CHILDNO = C_LTMedOrdExec.CHILDNO " +
                                    "and T_Office.OFFICEID = ca.EXECPHARMACYID " +
                                    "and ca.APPLYID = :APPLYID and C_LTMedOrdExec.EXECDATE BETWEEN ca.STARTTIME AND ca.ENDTIME " +
                                    "and CA.OFFICEID = h.BILLOFOFFICEID and h.STOREROOMID = ca.EXECPHARMACYID " +
                                    "and T_Patient_Info.DIAGNOSEID = C_LongTermMedOrd.DIAGNOSEID " +
                                    "and h.LEECHDOMNO = T_CODEX.LEECHDOMNO and h.LEECHDOMSTATE = 0 and h.SENDLEECHDOMMARK = ca.SENDMARK " +
                                    "AND (T_CODEX.TOXICITY LIKE '%精%' OR T_CODEX.TOXICITY LIKE '%麻%' OR T_CODEX.TOXICITY LIKE '%毒%') " +
                                    "and H.inhosid = C_LTMedOrdExec.INHOSID and h.DetailAccountId = C_LTMedOrdExec.DETAILACCOUNTID " +
                                    "and h.CURRENTINHOSMARK = C_LTMedOrdExec.CURRENTINHOSMARK " +
                                    "and H_InHos_Record.INHOSID = h.inhosid " +
                                    "group by C_LongTermMedOrd.INHOSID,C_LongTermMedOrd.ITEMNO,	T_Patient_Info.patientname,T_Office.Office,H_InHos_Record.OfficeBedID " +
                                "union all " +
                                //--LongTimeAttacheOrder
                                "select C_LTATTMEDORD.INHOSID,ITEMNO,PATIENTNAME, " +
                                    "sum(C_LTATTMEDORD.Amount)  TOTALAMOUNT,sum(PaySum)  PAYSUM,Office,OFFICEBEDID from C_LTATTMEDORD,C_LTATTMEDORDEXEC,T_Office,C_APPLYDRAWLEECHDOM  ca,	" +
                                    "H_InHosLeechdom_Record  h,T_Patient_Info,H_InHos_Record,(	SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO, 		" +
                                    "	TRADENAME  LEECHDOMNAME,TOXICITY,LEECHDOMCLASS,RETAILPRICE	FROM T_CODEX,T_CODEX_DETAIL	" +
                                    "WHERE T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO	)  T_CODEX " +
                                    "where C_LTATTMEDORD.INHOSID = C_LTATTMEDORDEXEC.INHOSID   " +
                                    "and C_LTATTMEDORD.CURRENTINHOSMARK = C_LTATTMEDORDEXEC.CURRENTINHOSMARK " +
                                    "and (C_LTATTMEDORD.MEDORDTYPE = '医材费') " +
                                    "and C_LTATTMEDORD.PARENTNO = C_LTATTMEDORDEXEC.PARENTNO " +
                                    "and C_LTATTMEDORD.AttachNo = C_LTATTMEDORDEXEC.AttachNo " +
                                    "and T_Office.OFFICEID = ca.EXECPHARMACYID " +
                                    "and ca.APPLYID = :APPLYID and C_LTATTMEDORDEXEC.EXECDATE BETWEEN ca.STARTTIME AND ca.ENDTIME " +
                                    "and CA.OFFICEID = h.BILLOFOFFICEID and h.STOREROOMID = ca.EXECPHARMACYID " +
                                    "and T_Patient_Info.DIAGNOSEID = C_LTATTMEDORD.DIAGNOSEID " +
                                    "and h.LEECHDOMNO = T_CODEX.LEECHDOMNO and h.LEECHDOMSTATE = 0 and h.SENDLEECHDOMMARK = ca.SENDMARK " +
                                    "AND (T_CODEX.TOXICITY LIKE '%精%' OR T_CODEX.TOXICITY LIKE '%麻%' OR T_CODEX.TOXICITY LIKE '%毒%') " +
                                    "and H.inhosid = C_LTATTMEDORDEXEC.INHOSID and h.DetailAccountId = C_LTATTMEDORDEXEC.DETAILACCOUNTID " +
                                    "and h.CURRENTINHOSMARK = C_LTATTMEDORDEXEC.CURRENTINHOSMARK " +
                                    "and H_InHos_Record.INHOSID = h.inhosid " +
                                    "group by C_LTATTMEDORD.INHOSID,C_LTATTMEDORD.ITEMNO,	T_Patient_Info.patientname,T_Office.Office,H_InHos_Record.OfficeBedID " +
                                "union all " +
                                //--TemporaryOrder
                                "select C_TEMPMEDORD.INHOSID,ITEMNO,PATIENTNAME, " +
                                    "sum(TotalAmount)  TOTALAMOUNT,sum(PaySum)  PAYSUM,Office,OFFICEBEDID from C_TEMPMEDORD,C_TEMPMEDORDEXEC,T_Office,C_APPLYDRAWLEECHDOM  ca,	" +
                                    "H_InHosLeechdom_Record  h,T_Patient_Info,H_InHos_Record,(	SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO, 		" +
                                    "	TRADENAME  LEECHDOMNAME,TOXICITY,LEECHDOMCLASS,RETAILPRICE	FROM T_CODEX,T_CODEX_DETAIL	" +
                                    "WHERE T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO	)  T_CODEX where C_TEMPMEDORD.INHOSID = C_TEMPMEDORDEXEC.INHOSID   " +
                                    "and C_TEMPMEDORD.CURRENTINHOSMARK = C_TEMPMEDORDEXEC.CURRENTINHOSMARK " +
                                    "and (C_TEMPMEDORD.MEDORDTYPE = '药品费' or C_TEMPMEDORD.MEDORDTYPE = '中草药') " +
                                    "and C_TEMPMEDORD.PARENTNO = C_TEMPMEDORDEXEC.PARENTNO " +
                                    "and C_TEMPMEDORD.CHILDNO = C_TEMPMEDORDEXEC.CHILDNO " +
                                    "and T_Office.OFFICEID = ca.EXECPHARMACYID " +
                                    "and ca.APPLYID = :APPLYID and C_TEMPMEDORDEXEC.EXECDATE BETWEEN ca.STARTTIME AND ca.ENDTIME " +
                                    "and CA.OFFICEID = h.BILLOFOFFICEID and h.STOREROOMID = ca.EXECPHARMACYID " +
                                    "and T_Patient_Info.DIAGNOSEID = C_TEMPMEDORD.DIAGNOSEID " +
                                    "and h.LEECHDOMNO = T_CODEX.LEECHDOMNO and h.LEECHDOMSTATE = 0 and h.SENDLEECHDOMMARK = ca.SENDMARK " +
                                    "AND (T_CODEX.TOXICITY LIKE '%精%' OR T_CODEX.TOXICITY LIKE '%麻%' OR T_CODEX.TOXICITY LIKE '%毒%') " +
                                    "and H.inhosid = C_TEMPMEDORDEXEC.INHOSID and h.DetailAccountId = C_TEMPMEDORDEXEC.DETAILACCOUNTID " +
                                    "and h.CURRENTINHOSMARK = C_TEMPMEDORDEXEC.CURRENTINHOSMARK " +
                                    "and H_InHos_Record.INHOSID = h.inhosid " +
                                    "group by C_TEMPMEDORD.INHOSID,C_TEMPMEDORD.ITEMNO,	T_Patient_Info.patientname,T_Office.Office,H_InHos_Record.OfficeBedID " +
                                "union all " +

                                //--TemporaryAttachedOrder
                                "select C_TEMPATTMEDORD.INHOSID,ITEMNO,PATIENTNAME, " +
                                    "sum(C_TEMPATTMEDORD.Amount)  TOTALAMOUNT,sum(PaySum)  PAYSUM,Office,OFFICEBEDID from C_TEMPATTMEDORD,C_TEMPATTMEDORDEXEC,T_Office,C_APPLYDRAWLEECHDOM  ca,	" +
                                    "H_InHosLeechdom_Record  h,T_Patient_Info,H_InHos_Record,(	SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO, 		" +
                                    "	TRADENAME  LEECHDOMNAME,TOXICITY,LEECHDOMCLASS,RETAILPRICE	FROM T_CODEX,T_CODEX_DETAIL	" +
                                    "WHERE T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO	)  T_CODEX where C_TEMPATTMEDORD.INHOSID = C_TEMPATTMEDORDEXEC.INHOSID   " +
                                    "and C_TEMPATTMEDORD.CURRENTINHOSMARK = C_TEMPATTMEDORDEXEC.CURRENTINHOSMARK " +
                                    "and (C_TEMPATTMEDORD.MEDORDTYPE = '医材费') " +
                                    "and C_TEMPATTMEDORD.PARENTNO = C_TEMPATTMEDORDEXEC.PARENTNO " +
                                    "and C_TEMPATTMEDORD.AttachNo = C_TEMPATTMEDORDEXEC.AttachNo " +
                                    "and T_Office.OFFICEID = ca.EXECPHARMACYID " +
                                    "and ca.APPLYID = :APPLYID and C_TEMPATTMEDORDEXEC.EXECDATE BETWEEN ca.STARTTIME AND ca.ENDTIME " +
                                    "and CA.OFFICEID = h.BILLOFOFFICEID and h.STOREROOMID = ca.EXECPHARMACYID " +
                                    "and T_Patient_Info.DIAGNOSEID = C_TEMPATTMEDORD.DIAGNOSEID " +
                                    "and h.LEECHDOMNO = T_CODEX.LEECHDOMNO and h.LEECHDOMSTATE = 0 and h.SENDLEECHDOMMARK = ca.SENDMARK " +
                                    "AND (T_CODEX.TOXICITY LIKE '%精%' OR T_CODEX.TOXICITY LIKE '%麻%' OR T_CODEX.TOXICITY LIKE '%毒%') " +
                                    "and H.inhosid = C_TEMPATTMEDORDEXEC.INHOSID and h.DetailAccountId = C_TEMPATTMEDORDEXEC.DETAILACCOUNTID " +
                                    "and h.CURRENTINHOSMARK = C_TEMPATTMEDORDEXEC.CURRENTINHOSMARK " +
                                    "and H_InHos_Record.INHOSID = h.inhosid" +
                                    "	group by C_TEMPATTMEDORD.INHOSID,C_TEMPATTMEDORD.ITEMNO,	T_Patient_Info.patientname,T_Office.Office,H_InHos_Record.OfficeBedID)T " +
                                    "group by INHOSID,ITEMNO,patientname,Office,OfficeBedID";

                    }
                    else if ("口服" == myApply.Tables[0].Rows[0]["LEECHDOMTYPE"].ToString().Trim())
                    {
                        // Query for type '口服'. It has the same joins, date window,
                        // dispensing-state checks and outer regrouping as the '精麻毒' query. The
                        // difference is that each branch keeps only executions whose EXECTYPE
                        // equals '口服', and it excludes any drug whose TOXICITY contains '精', '麻'
                        // or '毒'. By SQL three-valued logic, a NULL TOXICITY fails every NOT LIKE
                        // test, so such drugs are dropped here as well as from the '精麻毒' query. An
                        // item with TOXICITY containing '麻' that was taken by mouth is therefore
                        // counted only under '精麻毒', never under '口服'. This keeps the types from
                        // sharing rows in most cases. Any change to the filters must be made in
                        // all four branches, and usually in all three queries, so the types stay
                        // apart.
                        _strSQL = "select INHOSID,ITEMNO,PATIENTNAME, " +
                                    "sum(TotalAmount)  TOTALAMOUNT,sum(PaySum)  PAYSUM,Office,OFFICEBEDID from (" +
                                //--LongTermOrder
                                "select C_LongTermMedOrd.INHOSID,ITEMNO,PATIENTNAME, " +
                                    "sum(TotalAmount)  TOTALAMOUNT,sum(PaySum)  PAYSUM,Office,OFFICEBEDID from C_LongTermMedOrd,C_LTMedOrdExec,T_Office,C_APPLYDRAWLEECHDOM  ca,	" +
                                    "H_InHosLeechdom_Record  h,T_Patient_Info,H_InHos_Record,(	SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO,		" +
                                    "	TRADENAME  LEECHDOMNAME,TOXICITY,LEECHDOMCLASS,RETAILPRICE	FROM T_CODEX,T_CODEX_DETAIL	" +
                                    "WHERE T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO	)  T_CODEX  " +
                                    "where C_LongTermMedOrd.INHOSID = C_LTMedOrdExec.INHOSID   " +
                                    "and C_LongTermMedOrd.CURRENTINHOSMARK = C_LTMedOrdExec.CURRENTINHOSMARK " +
                                    "and (C_LongTermMedOrd.MEDORDTYPE = '药品费' or C_LongTermMedOrd.MEDORDTYPE = '中草药') " +
                                    "and C_LongTermMedOrd.PARENTNO = C_LTMedOrdExec.PARENTNO " +
                                    "and C_LongTermMedOrd.CHILDNO = C_LTMedOrdExec.CHILDNO " +
                                    "and T_Office.OFFICEID = ca.EXECPHARMACYID " +
                                    "and ca.APPLYID = :APPLYID and C_LTMedOrdExec.EXECDATE BETWEEN ca.STARTTIME AND ca.ENDTIME " +
                                    "and CA.OFFICEID = h.BILLOFOFFICEID and h.STOREROOMID = ca.EXECPHARMACYID " +
                                    "and T_Patient_Info.DIAGNOSEID = C_LongTermMedOrd.DIAGNOSEID " +
                                    "and h.LEECHDOMNO = T_CODEX.LEECHDOMNO and h.LEECHDOMSTATE = 0 and h.SENDLEECHDOMMARK = ca.SENDMARK " +
                                    "AND C_LTMedOrdExec.EXECTYPE = '口服' AND T_CODEX.TOXICITY NOT LIKE '%精%'   AND T_CODEX.TOXICITY NOT LIKE '%麻%' AND T_CODEX.TOXICITY NOT LIKE '%毒%'" +
                                    "and H.inhosid = C_LTMedOrdExec.INHOSID and h.DetailAccountId = C_LTMedOrdExec.DETAILACCOUNTID " +
                                    "and h.CURRENTINHOSMARK = C_LTMedOrdExec.CURRENTINHOSMARK " +
                                    "and H_InHos_Record.INHOSID = h.inhosid " +
                                    "group by C_LongTermMedOrd.INHOSID,C_LongTermMedOrd.ITEMNO,	T_Patient_Info.patientname,T_Office.Office,H_InHos_Record.OfficeBedID " +
                                "union all " +
                                //--LongTimeAttacheOrder
                                "select C_LTATTMEDORD.INHOSID,ITEMNO,PATIENTNAME, " +
                                    "sum(C_LTATTMEDORD.Amount)  TOTALAMOUNT,sum(PaySum)  PAYSUM,Office,OFFICEBEDID from C_LTATTMEDORD,C_LTATTMEDORDEXEC,T_Office,C_APPLYDRAWLEECHDOM  ca,	" +
                                    "H_InHosLeechdom_Record  h,T_Patient_Info,H_InHos_Record,(	SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO, 		" +
                                    "	TRADENAME  LEECHDOMNAME,TOXICITY,LEECHDOMCLASS,RETAILPRICE	FROM T_CODEX,T_CODEX_DETAIL	" +
                                    "WHERE T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO	)  T_CODEX " +
                                    "where C_LTATTMEDORD.INHOSID = C_LTATTMEDORDEXEC.INHOSID   " +
                                    "and C_LTATTMEDORD.CURRENTINHOSMARK = C_LTATTMEDORDEXEC.CURRENTINHOSMARK " +
                                    "and (C_LTATTMEDORD.MEDORDTYPE = '医材费') " +
                                    "and C_LTATTMEDORD.PARENTNO = C_LTATTMEDORDEXEC.PARENTNO " +
                                    "and C_LTATTMEDORD.AttachNo = C_LTATTMEDORDEXEC.AttachNo " +
                                    "and T_Office.OFFICEID = ca.EXECPHARMACYID " +
                                    "and ca.APPLYID = :APPLYID and C_LTATTMEDORDEXEC.EXECDATE BETWEEN ca.STARTTIME AND ca.ENDTIME " +
                                    "and CA.OFFICEID = h.BILLOFOFFICEID and h.STOREROOMID = ca.EXECPHARMACYID " +
                                    "and T_Patient_Info.DIAGNOSEID = C_LTATTMEDORD.DIAGNOSEID " +
                                    "and h.LEECHDOMNO = T_CODEX.LEECHDOMNO and h.LEECHDOMSTATE = 0 and h.SENDLEECHDOMMARK = ca.SENDMARK " +
                                    "AND C_LTATTMEDORDEXEC.EXECTYPE = '口服' AND T_CODEX.TOXICITY NOT LIKE '%精%'   AND T_CODEX.TOXICITY NOT LIKE '%麻%' AND T_CODEX.TOXICITY NOT LIKE '%毒%'" +
                                    "and H.inhosid = C_LTATTMEDORDEXEC.INHOSID and h.DetailAccountId = C_LTATTMEDORDEXEC.DETAILACCOUNTID " +
                                    "and h.CURRENTINHOSMARK = C_LTATTMEDORDEXEC.CURRENTINHOSMARK " +
                                    "and H_InHos_Record.INHOSID = h.inhosid " +
                                    "group by C_LTATTMEDORD.INHOSID,C_LTATTMEDORD.ITEMNO,	T_Patient_Info.patientname,T_Office.Office,H_InHos_Record.OfficeBedID " +
                                "union all " +
                                //--TemporaryOrder
                                "select C_TEMPMEDORD.INHOSID,ITEMNO,PATIENTNAME, " +
                                    "sum(TotalAmount)  TOTALAMOUNT,sum(PaySum)  PAYSUM,Office,OFFICEBEDID from C_TEMPMEDORD,C_TEMPMEDORDEXEC,T_Office,C_APPLYDRAWLEECHDOM  ca,	" +
                                    "H_InHosLeechdom_Record  h,T_Patient_Info,H_InHos_Record,(	SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO, 		" +
                                    "	TRADENAME  LEECHDOMNAME,TOXICITY,LEECHDOMCLASS,RETAILPRICE	FROM T_CODEX,T_CODEX_DETAIL	" +
                                    "WHERE T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO	)  T_CODEX where C_TEMPMEDORD.INHOSID = C_TEMPMEDORDEXEC.INHOSID   " +
                                    "and C_TEMPMEDORD.CURRENTINHOSMARK = C_TEMPMEDORDEXEC.CURRENTINHOSMARK " +
                                    "and (C_TEMPMEDORD.MEDORDTYPE = '药品费' or C_TEMPMEDORD.MEDORDTYPE = '中草药') " +
                                    "and C_TEMPMEDORD.PARENTNO = C_TEMPMEDORDEXEC.PARENTNO " +
                                    "and C_TEMPMEDORD.CHILDNO = C_TEMPMEDORDEXEC.CHILDNO " +
                                    "and T_Office.OFFICEID = ca.EXECPHARMACYID " +
                                    "and ca.APPLYID = :APPLYID and C_TEMPMEDORDEXEC.EXECDATE BETWEEN ca.STARTTIME AND ca.ENDTIME " +
                                    "and CA.OFFICEID = h.BILLOFOFFICEID and h.STOREROOMID = ca.EXECPHARMACYID " +
                                    "and T_Patient_Info.DIAGNOSEID = C_TEMPMEDORD.DIAGNOSEID " +
                                    "and h.LEECHDOMNO = T_CODEX.LEECHDOMNO and h.LEECHDOMSTATE = 0 and h.SENDLEECHDOMMARK = ca.SENDMARK " +
                                    "AND C_TEMPMEDORDEXEC.EXECTYPE = '口服' AND T_CODEX.TOXICITY NOT LIKE '%精%'   AND T_CODEX.TOXICITY NOT LIKE '%麻%' AND T_CODEX.TOXICITY NOT LIKE '%毒%'" +
                                    "and H.inhosid = C_TEMPMEDORDEXEC.INHOSID and h.DetailAccountId = C_TEMPMEDORDEXEC.DETAILACCOUNTID " +
                                    "and h.CURRENTINHOSMARK = C_TEMPMEDORDEXEC.CURRENTINHOSMARK " +
                                    "and H_InHos_Record.INHOSID = h.inhosid " +
                                    "group by C_TEMPMEDORD.INHOSID,C_TEMPMEDORD.ITEMNO,	T_Patient_Info.patientname,T_Office.Office,H_InHos_Record.OfficeBedID " +
                                "union all " +

                                //--TemporaryAttachedOrder
                                "select C_TEMPATTMEDORD.INHOSID,ITEMNO,PATIENTNAME, " +
                                    "sum(C_TEMPATTMEDORD.Amount)  TOTALAMOUNT,sum(PaySum)  PAYSUM,Office,OFFICEBEDID from C_TEMPATTMEDORD,C_TEMPATTMEDORDEXEC,T_Office,C_APPLYDRAWLEECHDOM  ca,	" +
                                    "H_InHosLeechdom_Record  h,T_Patient_Info,H_InHos_Record,(	SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO, 		" +
                                    "	TRADENAME  LEECHDOMNAME,TOXICITY,LEECHDOMCLASS,RETAILPRICE	FROM T_CODEX,T_CODEX_DETAIL	" +
                                    "WHERE T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO	)  T_CODEX where C_TEMPATTMEDORD.INHOSID = C_TEMPATTMEDORDEXEC.INHOSID   " +
                                    "and C_TEMPATTMEDORD.CURRENTINHOSMARK = C_TEMPATTMEDORDEXEC.CURRENTINHOSMARK " +
                                    "and (C_TEMPATTMEDORD.MEDORDTYPE = '医材费') " +
                                    "and C_TEMPATTMEDORD.PARENTNO = C_TEMPATTMEDORDEXEC.PARENTNO " +
                                    "and C_TEMPATTMEDORD.AttachNo = C_TEMPATTMEDORDEXEC.AttachNo " +
                                    "and T_Office.OFFICEID = ca.EXECPHARMACYID " +
                                    "and ca.APPLYID = :APPLYID and C_TEMPATTMEDORDEXEC.EXECDATE BETWEEN ca.STARTTIME AND ca.ENDTIME " +
                                    "and CA.OFFICEID = h.BILLOFOFFICEID and h.STOREROOMID = ca.EXECPHARMACYID " +
                                    "and T_Patient_Info.DIAGNOSEID = C_TEMPATTMEDORD.DIAGNOSEID " +
                                    "and h.LEECHDOMNO = T_CODEX.LEECHDOMNO and h.LEECHDOMSTATE = 0 and h.SENDLEECHDOMMARK = ca.SENDMARK " +
                                    "AND C_TEMPATTMEDORDEXEC.EXECTYPE = '口服' AND T_CODEX.TOXICITY NOT LIKE '%精%'   AND T_CODEX.TOXICITY NOT LIKE '%麻%' AND T_CODEX.TOXICITY NOT LIKE '%毒%'" +
                                    "and H.inhosid = C_TEMPATTMEDORDEXEC.INHOSID and h.DetailAccountId = C_TEMPATTMEDORDEXEC.DETAILACCOUNTID " +
                                    "and h.CURRENTINHOSMARK = C_TEMPATTMEDORDEXEC.CURRENTINHOSMARK " +
                                    "and H_InHos_Record.INHOSID = h.inhosid" +
                                    "	group by C_TEMPATTMEDORD.INHOSID,C_TEMPATTMEDORD.ITEMNO,	T_Patient_Info.patientname,T_Office.Office,H_InHos_Record.OfficeBedID)T " +
                                    "group by INHOSID,ITEMNO,patientname,Office,OfficeBedID";
                    }
                    else if ("非口服" == myApply.Tables[0].Rows[0]["LEECHDOMTYPE"].ToString().Trim())
                    {
                        // Query for type '非口服'. It repeats the '口服' query with EXECTYPE != '口服'
                        // instead of = '口服', so for toxicity-free drugs each execution with a
                        // non-NULL EXECTYPE falls into exactly one of the two types. Executions
                        // whose EXECTYPE is NULL satisfy neither = nor != and are left out of both
                        // queries. For example, an execution of a drug whose TOXICITY contains
                        // none of the three characters, with EXECTYPE '口服', is summed only by the
                        // '口服' query, while the same drug with any other non-NULL EXECTYPE is
                        // summed only here.
                        _strSQL = "select INHOSID,ITEMNO,PATIENTNAME, " +
                                    "sum(TotalAmount)  TOTALAMOUNT,sum(PaySum)  PAYSUM,Office,OFFICEBEDID from (" +
                                //--LongTermOrder
                                "select C_LongTermMedOrd.INHOSID,ITEMNO,PATIENTNAME, " +
                                    "sum(TotalAmount)  TOTALAMOUNT,sum(PaySum)  PAYSUM,Office,OFFICEBEDID from C_LongTermMedOrd,C_LTMedOrdExec,T_Office,C_APPLYDRAWLEECHDOM  ca,	" +
                                    "H_InHosLeechdom_Record  h,T_Patient_Info,H_InHos_Record,(	SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO,		" +
                                    "	TRADENAME  LEECHDOMNAME,TOXICITY,LEECHDOMCLASS,RETAILPRICE	FROM T_CODEX,T_CODEX_DETAIL	" +
                                    "WHERE T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO	)  T_CODEX  " +
                                    "where C_LongTermMedOrd.INHOSID = C_LTMedOrdExec.INHOSID   " +
                                    "and C_LongTermMedOrd.CURRENTINHOSMARK = C_LTMedOrdExec.CURRENTINHOSMARK " +
                                    "and (C_LongTermMedOrd.MEDORDTYPE = '药品费' or C_LongTermMedOrd.MEDORDTYPE = '中草药') " +
                                    "and C_LongTermMedOrd.PARENTNO = C_LTMedOrdExec.PARENTNO " +
                                    "and C_LongTermMedOrd.CHILDNO = C_LTMedOrdExec.CHILDNO " +
                                    "and T_Office.OFFICEID = ca.EXECPHARMACYID " +
                                    "and ca.APPLYID = :APPLYID and C_LTMedOrdExec.EXECDATE BETWEEN ca.STARTTIME AND ca.ENDTIME " +
                                    "and CA.OFFICEID = h.BILLOFOFFICEID and h.STOREROOMID = ca.EXECPHARMACYID " +
                                    "and T_Patient_Info.DIAGNOSEID = C_LongTermMedOrd.DIAGNOSEID " +
                                    "and h.LEECHDOMNO = T_CODEX.LEECHDOMNO and h.LEECHDOMSTATE = 0 and h.SENDLEECHDOMMARK = ca.SENDMARK " +
                                    "AND C_LTMedOrdExec.EXECTYPE != '口服' AND T_CODEX.TOXICITY NOT LIKE '%精%'   AND T_CODEX.TOXICITY NOT LIKE '%麻%' AND T_CODEX.TOXICITY NOT LIKE '%毒%'" +
                                    "and H.inhosid = C_LTMedOrdExec.INHOSID and h.DetailAccountId = C_LTMedOrdExec.DETAILACCOUNTID " +
                                    "and h.CURRENTINHOSMARK = C_LTMedOrdExec.CURRENTINHOSMARK " +
                                    "and H_InHos_Record.INHOSID = h.inhosid " +
                                    "group by C_LongTermMedOrd.INHOSID,C_LongTermMedOrd.ITEMNO,	T_Patient_Info.patientname,T_Office.Office,H_InHos_Record.OfficeBedID " +
                                "union all " +
                                //--LongTimeAttacheOrder
                                "select C_LTATTMEDORD.INHOSID,ITEMNO,PATIENTNAME, " +
                                    "sum(C_LTATTMEDORD.Amount)  TOTALAMOUNT,sum(PaySum)  PAYSUM,Office,OFFICEBEDID from C_LTATTMEDORD,C_LTATTMEDORDEXEC,T_Office,C_APPLYDRAWLEECHDOM  ca,	" +
                                    "H_InHosLeechdom_Record  h,T_Patient_Info,H_InHos_Record,(	SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO, 		" +
                                    "	TRADENAME  LEECHDOMNAME,TOXICITY,LEECHDOMCLASS,RETAILPRICE	FROM T_CODEX,T_CODEX_DETAIL	" +
                                    "WHERE T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO	)  T_CODEX " +
                                    "where C_LTATTMEDORD.INHOSID = C_LTATTMEDORDEXEC.INHOSID   " +
                                    "and C_LTATTMEDORD.CURRENTINHOSMARK = C_LTATTMEDORDEXEC.CURRENTINHOSMARK " +
                                    "and (C_LTATTMEDORD.MEDORDTYPE = '医材费') " +
                                    "and C_LTATTMEDORD.PARENTNO = C_LTATTMEDORDEXEC.PARENTNO " +
                                    "and C_LTATTMEDORD.AttachNo = C_LTATTMEDORDEXEC.AttachNo " +
                                    "and T_Office.OFFICEID = ca.EXECPHARMACYID " +
                                    "and ca.APPLYID = :APPLYID and C_LTATTMEDORDEXEC.EXECDATE BETWEEN ca.STARTTIME AND ca.ENDTIME " +
                                    "and CA.OFFICEID = h.BILLOFOFFICEID and h.STOREROOMID = ca.EXECPHARMACYID " +
                                    "and T_Patient_Info.DIAGNOSEID = C_LTATTMEDORD.DIAGNOSEID " +
                                    "and h.LEECHDOMNO = T_CODEX.LEECHDOMNO and h.LEECHDOMSTATE = 0 and h.SENDLEECHDOMMARK = ca.SENDMARK " +
                                    "AND C_LTATTMEDORDEXEC.EXECTYPE != '口服' AND T_CODEX.TOXICITY NOT LIKE '%精%'   AND T_CODEX.TOXICITY NOT LIKE '%麻%' AND T_CODEX.TOXICITY NOT LIKE '%毒%'" +
                                    "and H.inhosid = C_LTATTMEDORDEXEC.INHOSID and h.DetailAccountId = C_LTATTMEDORDEXEC.DETAILACCOUNTID " +
                                    "and h.CURRENTINHOSMARK = C_LTATTMEDORDEXEC.CURRENTINHOSMARK " +
                                    "and H_InHos_Record.INHOSID = h.inhosid " +
                                    "group by C_LTATTMEDORD.INHOSID,C_LTATTMEDORD.ITEMNO,	T_Patient_Info.patientname,T_Office.Office,H_InHos_Record.OfficeBedID " +
                                "union all " +
                                //--TemporaryOrder
                                "select C_TEMPMEDORD.INHOSID,ITEMNO,PATIENTNAME, " +
                                    "sum(TotalAmount)  TOTALAMOUNT,sum(PaySum)  PAYSUM,Office,OFFICEBEDID from C_TEMPMEDORD,C_TEMPMEDORDEXEC,T_Office,C_APPLYDRAWLEECHDOM  ca,	" +
                                    "H_InHosLeechdom_Record  h,T_Patient_Info,H_InHos_Record,(	SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO, 		" +
                                    "	TRADENAME  LEECHDOMNAME,TOXICITY,LEECHDOMCLASS,RETAILPRICE	FROM T_CODEX,T_CODEX_DETAIL	" +
                                    "WHERE T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO	)  T_CODEX where C_TEMPMEDORD.INHOSID = C_TEMPMEDORDEXEC.INHOSID   " +
                                    "and C_TEMPMEDORD.CURRENTINHOSMARK = C_TEMPMEDORDEXEC.CURRENTINHOSMARK " +
                                    "and (C_TEMPMEDORD.MEDORDTYPE = '药品费' or C_TEMPMEDORD.MEDORDTYPE = '中草药') " +
                                    "and C_TEMPMEDORD.PARENTNO = C_TEMPMEDORDEXEC.PARENTNO " +
                                    "and C_TEMPMEDORD.CHILDNO = C_TEMPMEDORDEXEC.CHILDNO " +
                                    "and T_Office.OFFICEID = ca.EXECPHARMACYID " +
                                    "and ca.APPLYID = :APPLYID and C_TEMPMEDORDEXEC.EXECDATE BETWEEN ca.STARTTIME AND ca.ENDTIME " +
                                    "and CA.OFFICEID = h.BILLOFOFFICEID and h.STOREROOMID = ca.EXECPHARMACYID " +
                                    "and T_Patient_Info.DIAGNOSEID = C_TEMPMEDORD.DIAGNOSEID " +
                                    "and h.LEECHDOMNO = T_CODEX.LEECHDOMNO and h.LEECHDOMSTATE = 0 and h.SENDLEECHDOMMARK = ca.SENDMARK " +
                                    "AND C_TEMPMEDORDEXEC.EXECTYPE != '口服' AND T_CODEX.TOXICITY NOT LIKE '%精%'   AND T_CODEX.TOXICITY NOT LIKE '%麻%' AND T_CODEX.TOXICITY NOT LIKE '%毒%'" +
                                    "and H.inhosid = C_TEMPMEDORDEXEC.INHOSID and h.DetailAccountId = C_TEMPMEDORDEXEC.DETAILACCOUNTID " +
                                    "and h.CURRENTINHOSMARK = C_TEMPMEDORDEXEC.CURRENTINHOSMARK " +
                                    "and H_InHos_Record.INHOSID = h.inhosid " +
                                    "group by C_TEMPMEDORD.INHOSID,C_TEMPMEDORD.ITEMNO,	T_Patient_Info.patientname,T_Office.Office,H_InHos_Record.OfficeBedID " +
                                "union all " +

                                //--TemporaryAttachedOrder
                                "select C_TEMPATTMEDORD.INHOSID,ITEMNO,PATIENTNAME, " +
                                    "sum(C_TEMPATTMEDORD.Amount)  TOTALAMOUNT,sum(PaySum)  PAYSUM,Office,OFFICEBEDID from C_TEMPATTMEDORD,C_TEMPATTMEDORDEXEC,T_Office,C_APPLYDRAWLEECHDOM  ca,	" +
                                    "H_InHosLeechdom_Record  h,T_Patient_Info,H_InHos_Record,(	SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO, 		" +
                                    "	TRADENAME  LEECHDOMNAME,TOXICITY,LEECHDOMCLASS,RETAILPRICE	FROM T_CODEX,T_CODEX_DETAIL	" +
                                    "WHERE T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO	)  T_CODEX where C_TEMPATTMEDORD.INHOSID = C_TEMPATTMEDORDEXEC.INHOSID   " +
                                    "and C_TEMPATTMEDORD.CURRENTINHOSMARK = C_TEMPATTMEDORDEXEC.CURRENTINHOSMARK " +
                                    "and (C_TEMPATTMEDORD.MEDORDTYPE = '医材费') " +
                                    "and C_TEMPATTMEDORD.PARENTNO = C_TEMPATTMEDORDEXEC.PARENTNO " +
                                    "and C_TEMPATTMEDORD.AttachNo = C_TEMPATTMEDORDEXEC.AttachNo " +
                                    "and T_Office.OFFICEID = ca.EXECPHARMACYID " +
                                    "and ca.APPLYID = :APPLYID and C_TEMPATTMEDORDEXEC.EXECDATE BETWEEN ca.STARTTIME AND ca.ENDTIME " +
                                    "and CA.OFFICEID = h.BILLOFOFFICEID and h.STOREROOMID = ca.EXECPHARMACYID " +
                                    "and T_Patient_Info.DIAGNOSEID = C_TEMPATTMEDORD.DIAGNOSEID " +
                                    "and h.LEECHDOMNO = T_CODEX.LEECHDOMNO and h.LEECHDOMSTATE = 0 and h.SENDLEECHDOMMARK = ca.SENDMARK " +
                                    "AND C_TEMPATTMEDORDEXEC.EXECTYPE != '口服' AND T_CODEX.TOXICITY NOT LIKE '%精%'   AND T_CODEX.TOXICITY NOT LIKE '%麻%' AND T_CODEX.TOXICITY NOT LIKE '%毒%'" +
                                    "and H.inhosid = C_TEMPATTMEDORDEXEC.INHOSID and h.DetailAccountId = C_TEMPATTMEDORDEXEC.DETAILACCOUNTID " +
                                    "and h.CURRENTINHOSMARK = C_TEMPATTMEDORDEXEC.CURRENTINHOSMARK " +
                                    "and H_InHos_Record.INHOSID = h.inhosid" +
                                    "	group by C_TEMPATTMEDORD.INHOSID,C_TEMPATTMEDORD.ITEMNO,	T_Patient_Info.patientname,T_Office.Office,H_InHos_Record.OfficeBedID)T " +
                                    "group by INHOSID,ITEMNO,patientname,Office,OfficeBedID";
                    }
                    // The chosen query text refers to :APPLYID once in each of its four union
                    // branches. One parameter with that name, carrying the caller's applyId, is
                    // added for all of them.
                    _parameters.Add(":APPLYID", applyId);
                    // Runs the chosen SQL with the bound application id and fills _ds in place.
                    // The rows come back already aggregated to one per INHOSID, ITEMNO, patient
                    // name, Office and OfficeBedID combination.
                    data.ExecuteDataset(_strSQL, _parameters, _ds);
                    // Returns the DataSet filled by the query; when no execution matches the
                    // filters, the query still runs and yields a table with the seven columns and
                    // no rows.
                    return _ds;
                }
            }
            catch (System.Exception _ex)
            {
                // The caught exception is kept as the inner exception and its message is reused,
                // so callers see only LogonException but can still reach the underlying database
                // or lookup error through InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(_ex.Message, _ex);
            }
        }
    }
}
