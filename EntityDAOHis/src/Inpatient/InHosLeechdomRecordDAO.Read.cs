/*
 * Builds a pharmacy dispensing summary for one drug-draw application. The application's header row
 * is loaded by primary key, and its LEECHDOMTYPE picks one of three Oracle queries that are nearly
 * the same. The chosen query runs with the application id bound as :APPLYID. Each query merges
 * four order sources: long-term and temporary orders, each with drug rows and attached material
 * rows. Only execution rows inside the application's time window that match a state-0 inpatient
 * dispensing record count, and quantity and payment are totalled per item, price, pharmacy and
 * drug class. The class's data object serves both the header lookup and the final query, and any
 * failure surfaces as a LogonException.
 */
using Sylatro;
using Sylatro.Data;
using System;
using System.Data;
using System.Data.OracleClient;
using System.Collections;
using EntityData.His.Doctor;

namespace EntityDAO.His.Inpatient
{
    public partial class InHosLeechdomRecordDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// 单个领药申请单相关的药品汇总（按精麻毒、口服、非口服分类）
        /// </summary>
        public DataSet FindLeechdomInfoByApplyId(string applyId)
        {
            // The whole method runs inside this block, from the header lookup to query execution.
            // A failed lookup, a bad cast, a missing column or a database error therefore all end
            // in the single catch at the bottom instead of escaping with their own types.
            try
            {
                // Stays empty until one of the three LEECHDOMTYPE branches assigns a statement.
                // Each branch writes a complete, self-contained query rather than appending to a
                // shared prefix, so a change to a join or a filter has to be repeated in every
                // branch and every union part.
                string sql = string.Empty;
                // Created before any lookup so the early exit can return it untouched, as a
                // DataSet with no tables. On the normal path ExecuteDataset fills this same
                // instance, which is what the caller receives.
                DataSet ds = new DataSet();
                // Holds the bind values for the query. Only one entry, :APPLYID, is added below,
                // while every statement refers to that name four times, once in each unioned order
                // source.
                Sylatro.Data.QueryParameterCollection coll = new Sylatro.Data.QueryParameterCollection(1);

                // Typed holder for the application header. After the lookup below, its first table
                // carries the LEECHDOMTYPE column that decides which of the three statements is
                // built.
                EntityData.His.Doctor.ApplyDrawLeechdomData dataCa = new EntityData.His.Doctor.ApplyDrawLeechdomData();
                // The header DAO is built on this DAO's own data object, so the header lookup and
                // the summary query both go through the same data access instance.
                EntityDAO.His.Doctor.ApplyDrawLeechdomDAO daoCa = new EntityDAO.His.Doctor.ApplyDrawLeechdomDAO(this.data);
                // FindByPrimaryKey takes its key values in an ArrayList. Here the list holds a
                // single element, the application id passed in, which is also the value later
                // bound to :APPLYID.
                ArrayList primaryKeyList = new ArrayList();
                primaryKeyList.Add(applyId);
                // Loads the application header. The result is cast to ApplyDrawLeechdomData, so a
                // returned object of another type throws InvalidCastException here, and the catch
                // below rewraps it. Only Tables[0] of the result is read afterwards.
                dataCa = (EntityData.His.Doctor.ApplyDrawLeechdomData)daoCa.FindByPrimaryKey(primaryKeyList);

                // An unknown application id yields a header table with Rows.Count of 0, and
                // reading Rows[0] below would then throw IndexOutOfRangeException. This check
                // turns that case into an early return, and no summary SQL is sent.
                if (dataCa.Tables[0].Rows.Count < 1)
                {
                    // Callers get a DataSet with no tables at all here, not one holding an empty
                    // table. Code that indexes Tables[0] on the result has to check Tables.Count
                    // first to tell an unknown application apart from one with no matching
                    // records.
                    return ds;
                }
                // Only the first header row's LEECHDOMTYPE is read, and it is trimmed first, so
                // padded values such as '口服 ' still match. The comparison is exact ordinal string
                // equality, so '非口服' is never mistaken for '口服': the two strings differ, and the
                // branches are tested in this order, 精麻毒, then 口服, then 非口服.
                if ("精麻毒" == dataCa.Tables[0].Rows[0]["LEECHDOMTYPE"].ToString().Trim())
                {
                    // 精麻毒 summary: four inner SELECTs joined by UNION ALL, one per order source.
                    // Long-term and temporary drug orders pair order and execution rows on
                    // INHOSID, CURRENTINHOSMARK, PARENTNO and CHILDNO, keeping MEDORDTYPE 药品费 or
                    // 中草药. The attached-order pairs match on PARENTNO and ATTACHNO, keep only 医材费
                    // and sum the order table's Amount. The only drug filter is TOXICITY
                    // containing 精, 麻 or 毒, with no EXECTYPE test, so oral and non-oral drugs
                    // carrying any of these marks are all counted in this branch.
                    sql = "select ITEMNO,MEDORD,UNITPRICE,sum(TotalAmount)  TOTALAMOUNT,sum(PaySum)  PAYSUM,"
                        + "OFFICE,LEECHDOMCLASS from (select ITEMNO,MEDORD,C_LongTermMedOrd.UNITPRICE,sum(TotalAmount)  TotalAmount, "
                        + "sum(PaySum)  PaySum,T_Office.Office,T_CODEX.LEECHDOMCLASS from C_LongTermMedOrd,C_LTMedOrdExec,T_Office,C_APPLYDRAWLEECHDOM  ca, "
                        + " H_InHosLeechdom_Record  h,(SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO, "
                        + "TRADENAME  LEECHDOMNAME,TOXICITY,LEECHDOMCLASS,RETAILPRICE FROM T_CODEX,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO = "
                        + "T_CODEX_DETAIL.LEECHDOMNO )  T_CODEX where C_LongTermMedOrd.INHOSID = C_LTMedOrdExec.INHOSID"
                        + "\tand C_LongTermMedOrd.CURRENTINHOSMARK = C_LTMedOrdExec.CURRENTINHOSMARK "
                        + "\tand (C_LongTermMedOrd.MEDORDTYPE = '药品费' or C_LongTermMedOrd.MEDORDTYPE = '中草药')"
                        + "\tand C_LongTermMedOrd.PARENTNO = C_LTMedOrdExec.PARENTNO"
                        + "\tand C_LongTermMedOrd.CHILDNO = C_LTMedOrdExec.CHILDNO"
                        + "\tand T_Office.OFFICEID = ca.EXECPHARMACYID"
                        + "\tand ca.APPLYID = :APPLYID and C_LTMedOrdExec.EXECDATE BETWEEN ca.STARTTIME AND ca.ENDTIME"
                        + "\tand CA.OFFICEID = h.BILLOFOFFICEID and h.STOREROOMID = ca.EXECPHARMACYID"
                        + "\tand h.LEECHDOMNO = T_CODEX.LEECHDOMNO and h.LEECHDOMSTATE = 0 and h.SENDLEECHDOMMARK = ca.SENDMARK"
                        + "\tAND (T_CODEX.TOXICITY LIKE '%精%' "
                        + "OR T_CODEX.TOXICITY LIKE '%麻%' "
                        + "OR T_CODEX.TOXICITY LIKE '%毒%')"
                           + "\tand H.inhosid = C_LTMedOrdExec.INHOSID and h.DetailAccountId = C_LTMedOrdExec.DETAILACCOUNTID"
                        + "\tand h.CURRENTINHOSMARK = C_LTMedOrdExec.CURRENTINHOSMARK "
                        + "group by ITEMNO,MEDORD,C_LongTermMedOrd.UNITPRICE,Office,T_CODEX.LEECHDOMCLASS "
                        + "union all select ITEMNO,MEDORD,C_LTATTMEDORD.UNITPRICE,sum(C_LTATTMEDORD.Amount)  TotalAmount,"
                        + "sum(PaySum)  PaySum,T_Office.Office,T_CODEX.LEECHDOMCLASS from C_LTATTMEDORD,C_LTATTMEDORDEXEC,T_Office,C_APPLYDRAWLEECHDOM  ca,"
                        + "H_InHosLeechdom_Record  h,(SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO, "
                        + "TRADENAME  LEECHDOMNAME,TOXICITY,LEECHDOMCLASS,RETAILPRICE FROM T_CODEX,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO = "
                        + "T_CODEX_DETAIL.LEECHDOMNO)  T_CODEX where C_LTATTMEDORD.INHOSID = C_LTATTMEDORDEXEC.INHOSID "
                        + "\tand C_LTATTMEDORD.CURRENTINHOSMARK = C_LTATTMEDORDEXEC.CURRENTINHOSMARK"
                        + "\tand (C_LTATTMEDORD.MEDORDTYPE = '医材费')"
                        + "\tand C_LTATTMEDORD.PARENTNO = C_LTATTMEDORDEXEC.PARENTNO"
                        + "\tand C_LTATTMEDORD.ATTACHNO = C_LTATTMEDORDEXEC.ATTACHNO"
                        + "\tand T_Office.OFFICEID = ca.EXECPHARMACYID"
                        + "\tand ca.APPLYID = :APPLYID and C_LTATTMEDORDEXEC.EXECDATE BETWEEN ca.STARTTIME AND ca.ENDTIME"
                        + "\tand CA.OFFICEID = h.BILLOFOFFICEID and h.STOREROOMID = ca.EXECPHARMACYID"
                        + "\tand h.LEECHDOMNO = T_CODEX.LEECHDOMNO and h.LEECHDOMSTATE = 0 and h.SENDLEECHDOMMARK = ca.SENDMARK"
                        + "\tAND (T_CODEX.TOXICITY LIKE '%精%' "
                        + "OR T_CODEX.TOXICITY LIKE '%麻%' "
                        + "OR T_CODEX.TOXICITY LIKE '%毒%')"
                           + "\tand H.inhosid = C_LTATTMEDORDEXEC.INHOSID and h.DetailAccountId = C_LTATTMEDORDEXEC.DETAILACCOUNTID"
                        + "\tand h.CURRENTINHOSMARK = C_LTATTMEDORDEXEC.CURRENTINHOSMARK "
                        + "group by ITEMNO,MEDORD,C_LTATTMEDORD.UNITPRICE,Office,T_CODEX.LEECHDOMCLASS union all "
                        + "select ITEMNO,MEDORD,C_TEMPMEDORD.UNITPRICE,sum(TotalAmount)  TotalAmount,"
                        + "sum(PaySum)  PaySum,T_Office.Office,T_CODEX.LEECHDOMCLASS from C_TEMPMEDORD,C_TEMPMEDORDEXEC,T_Office,C_APPLYDRAWLEECHDOM  ca,"
                        + "H_InHosLeechdom_Record  h,(SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO, "
                        + "TRADENAME  LEECHDOMNAME,TOXICITY,LEECHDOMCLASS,RETAILPRICE FROM T_CODEX,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO = "
                        + "T_CODEX_DETAIL.LEECHDOMNO)  T_CODEX where C_TEMPMEDORD.INHOSID = C_TEMPMEDORDEXEC.INHOSID "
                        + "\tand C_TEMPMEDORD.CURRENTINHOSMARK = C_TEMPMEDORDEXEC.CURRENTINHOSMARK"
                        + "\tand (C_TEMPMEDORD.MEDORDTYPE = '药品费' or C_TEMPMEDORD.MEDORDTYPE = '中草药')"
                        + "\tand C_TEMPMEDORD.PARENTNO = C_TEMPMEDORDEXEC.PARENTNO"
                        + "\tand C_TEMPMEDORD.CHILDNO = C_TEMPMEDORDEXEC.CHILDNO"
                        + "\tand T_Office.OFFICEID = ca.EXECPHARMACYID"
                        + "\tand ca.APPLYID = :APPLYID and C_TEMPMEDORDEXEC.EXECDATE BETWEEN ca.STARTTIME AND ca.ENDTIME"
                        + "\tand CA.OFFICEID = h.BILLOFOFFICEID and h.STOREROOMID = ca.EXECPHARMACYID"
                        + "\tand h.LEECHDOMNO = T_CODEX.LEECHDOMNO and h.LEECHDOMSTATE = 0 and h.SENDLEECHDOMMARK = ca.SENDMARK"
                        + "\tAND (T_CODEX.TOXICITY LIKE '%精%' "
                        + "OR T_CODEX.TOXICITY LIKE '%麻%' "
                        + "OR T_CODEX.TOXICITY LIKE '%毒%')"
                           + "\tand H.inhosid = C_TEMPMEDORDEXEC.INHOSID and h.DetailAccountId = C_TEMPMEDORDEXEC.DETAILACCOUNTID"
                        + "\tand h.CURRENTINHOSMARK = C_TEMPMEDORDEXEC.CURRENTINHOSMARK "
                        + "group by ITEMNO,MEDORD,C_TEMPMEDORD.UNITPRICE,Office,T_CODEX.LEECHDOMCLASS "
                        + "union all select ITEMNO,MEDORD,C_TEMPATTMEDORD.UNITPRICE,sum(C_TEMPATTMEDORD.Amount)  TotalAmount,"
                        + "sum(PaySum)  PaySum,T_Office.Office,T_CODEX.LEECHDOMCLASS from C_TEMPATTMEDORD,C_TEMPATTMEDORDEXEC,T_Office,C_APPLYDRAWLEECHDOM  ca,"
                        + "H_InHosLeechdom_Record  h,(SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO, "
                        + "TRADENAME  LEECHDOMNAME,TOXICITY,LEECHDOMCLASS,RETAILPRICE FROM T_CODEX,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO = "
                        + "T_CODEX_DETAIL.LEECHDOMNO)  T_CODEX where C_TEMPATTMEDORD.INHOSID = C_TEMPATTMEDORDEXEC.INHOSID "
                        + "\tand C_TEMPATTMEDORD.CURRENTINHOSMARK = C_TEMPATTMEDORDEXEC.CURRENTINHOSMARK"
                        + "\tand (C_TEMPATTMEDORD.MEDORDTYPE = '医材费')"
                        + "\tand C_TEMPATTMEDORD.PARENTNO = C_TEMPATTMEDORDEXEC.PARENTNO"
                        + "\tand C_TEMPATTMEDORD.ATTACHNO = C_TEMPATTMEDORDEXEC.ATTACHNO"
                        + "\tand T_Office.OFFICEID = ca.EXECPHARMACYID"
                        + "\tand ca.APPLYID = :APPLYID and C_TEMPATTMEDORDEXEC.EXECDATE BETWEEN ca.STARTTIME AND ca.ENDTIME"
                        + "\tand CA.OFFICEID = h.BILLOFOFFICEID and h.STOREROOMID = ca.EXECPHARMACYID"
                        + "\tand h.LEECHDOMNO = T_CODEX.LEECHDOMNO and h.LEECHDOMSTATE = 0 and h.SENDLEECHDOMMARK = ca.SENDMARK"
                        + "\tAND (T_CODEX.TOXICITY LIKE '%精%' "
                        + "OR T_CODEX.TOXICITY LIKE '%麻%' "
                        + "OR T_CODEX.TOXICITY LIKE '%毒%')"
                           + "\tand H.inhosid = C_TEMPATTMEDORDEXEC.INHOSID and h.DetailAccountId = C_TEMPATTMEDORDEXEC.DETAILACCOUNTID"
                        + "\tand h.CURRENTINHOSMARK = C_TEMPATTMEDORDEXEC.CURRENTINHOSMARK group by ITEMNO,MEDORD,"
                        + "C_TEMPATTMEDORD.UNITPRICE,Office,T_CODEX.LEECHDOMCLASS )T "
                        + "group by ITEMNO,MEDORD,UNITPRICE,Office,LEECHDOMCLASS order by LEECHDOMCLASS,MEDORD";
                }
                else if ("口服" == dataCa.Tables[0].Rows[0]["LEECHDOMTYPE"].ToString().Trim())
                {
                    // 口服 summary: the same four-source union, but each execution row needs
                    // EXECTYPE 口服, and TOXICITY must contain none of 精, 麻, 毒, so marked drugs
                    // appear only in the 精麻毒 summary. In all branches the execution EXECDATE lies
                    // between ca.STARTTIME and ca.ENDTIME, inclusive at both ends.
                    // ca.EXECPHARMACYID names both the T_Office row and h.STOREROOMID, ca.OFFICEID
                    // equals h.BILLOFOFFICEID and ca.SENDMARK equals h.SENDLEECHDOMMARK. h needs
                    // LEECHDOMSTATE 0 and the execution row's INHOSID, DetailAccountId and
                    // CURRENTINHOSMARK.
                    sql = "select ITEMNO,MEDORD,UNITPRICE,sum(TotalAmount)  TOTALAMOUNT,sum(PaySum)  PAYSUM,"
                        + "OFFICE,LEECHDOMCLASS from (select ITEMNO,MEDORD,C_LongTermMedOrd.UNITPRICE,sum(TotalAmount)  TotalAmount, "
                        + "sum(PaySum)  PaySum,T_Office.Office,T_CODEX.LEECHDOMCLASS from C_LongTermMedOrd,C_LTMedOrdExec,T_Office,C_APPLYDRAWLEECHDOM  ca, "
                        + "H_InHosLeechdom_Record  h,(SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO, "
                        + "TRADENAME  LEECHDOMNAME,TOXICITY,LEECHDOMCLASS,RETAILPRICE FROM T_CODEX,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO = "
                        + "T_CODEX_DETAIL.LEECHDOMNO )  T_CODEX where C_LongTermMedOrd.INHOSID = C_LTMedOrdExec.INHOSID"
                        + "\tand C_LongTermMedOrd.CURRENTINHOSMARK = C_LTMedOrdExec.CURRENTINHOSMARK "
                        + "\tand (C_LongTermMedOrd.MEDORDTYPE = '药品费' or C_LongTermMedOrd.MEDORDTYPE = '中草药')"
                        + "\tand C_LongTermMedOrd.PARENTNO = C_LTMedOrdExec.PARENTNO"
                        + "\tand C_LongTermMedOrd.CHILDNO = C_LTMedOrdExec.CHILDNO"
                        + "\tand T_Office.OFFICEID = ca.EXECPHARMACYID"
                        + "\tand ca.APPLYID = :APPLYID and C_LTMedOrdExec.EXECDATE BETWEEN ca.STARTTIME AND ca.ENDTIME"
                        + "\tand CA.OFFICEID = h.BILLOFOFFICEID and h.STOREROOMID = ca.EXECPHARMACYID"
                        + "\tand h.LEECHDOMNO = T_CODEX.LEECHDOMNO and h.LEECHDOMSTATE = 0 and h.SENDLEECHDOMMARK = ca.SENDMARK"
                        + "\tAND C_LTMedOrdExec.EXECTYPE = '口服' "
                        + "AND T_CODEX.TOXICITY NOT LIKE '%精%'   " 
                        + "AND T_CODEX.TOXICITY NOT LIKE '%麻%' "
                        + "AND T_CODEX.TOXICITY NOT LIKE '%毒%'"
                           + "\tand H.inhosid = C_LTMedOrdExec.INHOSID and h.DetailAccountId = C_LTMedOrdExec.DETAILACCOUNTID"
                        + "\tand h.CURRENTINHOSMARK = C_LTMedOrdExec.CURRENTINHOSMARK "
                        + "group by ITEMNO,MEDORD,C_LongTermMedOrd.UNITPRICE,Office,T_CODEX.LEECHDOMCLASS "
                        + "union all select ITEMNO,MEDORD,C_LTATTMEDORD.UNITPRICE,sum(C_LTATTMEDORD.Amount)  TotalAmount,"
                        + "sum(PaySum)  PaySum,T_Office.Office,T_CODEX.LEECHDOMCLASS from C_LTATTMEDORD,C_LTATTMEDORDEXEC,T_Office,C_APPLYDRAWLEECHDOM  ca,"
                        + "H_InHosLeechdom_Record  h,(SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO, "
                        + "TRADENAME  LEECHDOMNAME,TOXICITY,LEECHDOMCLASS,RETAILPRICE FROM T_CODEX,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO = "
                        + "T_CODEX_DETAIL.LEECHDOMNO)  T_CODEX where C_LTATTMEDORD.INHOSID = C_LTATTMEDORDEXEC.INHOSID "
                        + "\tand C_LTATTMEDORD.CURRENTINHOSMARK = C_LTATTMEDORDEXEC.CURRENTINHOSMARK"
                        + "\tand (C_LTATTMEDORD.MEDORDTYPE = '医材费')"
                        + "\tand C_LTATTMEDORD.PARENTNO = C_LTATTMEDORDEXEC.PARENTNO"
                        + "\tand C_LTATTMEDORD.ATTACHNO = C_LTATTMEDORDEXEC.ATTACHNO"
                        + "\tand T_Office.OFFICEID = ca.EXECPHARMACYID"
                        + "\tand ca.APPLYID = :APPLYID and C_LTATTMEDORDEXEC.EXECDATE BETWEEN ca.STARTTIME AND ca.ENDTIME"
                        + "\tand CA.OFFICEID = h.BILLOFOFFICEID and h.STOREROOMID = ca.EXECPHARMACYID"
                        + "\tand h.LEECHDOMNO = T_CODEX.LEECHDOMNO and h.LEECHDOMSTATE = 0 and h.SENDLEECHDOMMARK = ca.SENDMARK"
                        + "\tAND C_LTATTMEDORDEXEC.EXECTYPE = '口服' "
                        + "AND T_CODEX.TOXICITY NOT LIKE '%精%'   " 
                        + "AND T_CODEX.TOXICITY NOT LIKE '%麻%' "
                        + "AND T_CODEX.TOXICITY NOT LIKE '%毒%'"
                           + "\tand H.inhosid = C_LTATTMEDORDEXEC.INHOSID and h.DetailAccountId = C_LTATTMEDORDEXEC.DETAILACCOUNTID"
                        + "\tand h.CURRENTINHOSMARK = C_LTATTMEDORDEXEC.CURRENTINHOSMARK "
                        + "group by ITEMNO,MEDORD,C_LTATTMEDORD.UNITPRICE,Office,T_CODEX.LEECHDOMCLASS union all "
                        + "select ITEMNO,MEDORD,C_TEMPMEDORD.UNITPRICE,sum(TotalAmount)  TotalAmount,"
                        + "sum(PaySum)  PaySum,T_Office.Office,T_CODEX.LEECHDOMCLASS from C_TEMPMEDORD,C_TEMPMEDORDEXEC,T_Office,C_APPLYDRAWLEECHDOM  ca,"
                        + "H_InHosLeechdom_Record  h,(SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO, "
                        + "TRADENAME  LEECHDOMNAME,TOXICITY,LEECHDOMCLASS,RETAILPRICE FROM T_CODEX,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO = "
                        + "T_CODEX_DETAIL.LEECHDOMNO)  T_CODEX where C_TEMPMEDORD.INHOSID = C_TEMPMEDORDEXEC.INHOSID "
                        + "\tand C_TEMPMEDORD.CURRENTINHOSMARK = C_TEMPMEDORDEXEC.CURRENTINHOSMARK"
                        + "\tand (C_TEMPMEDORD.MEDORDTYPE = '药品费' or C_TEMPMEDORD.MEDORDTYPE = '中草药')"
                        + "\tand C_TEMPMEDORD.PARENTNO = C_TEMPMEDORDEXEC.PARENTNO"
                        + "\tand C_TEMPMEDORD.CHILDNO = C_TEMPMEDORDEXEC.CHILDNO"
                        + "\tand T_Office.OFFICEID = ca.EXECPHARMACYID"
                        + "\tand ca.APPLYID = :APPLYID and C_TEMPMEDORDEXEC.EXECDATE BETWEEN ca.STARTTIME AND ca.ENDTIME"
                        + "\tand CA.OFFICEID = h.BILLOFOFFICEID and h.STOREROOMID = ca.EXECPHARMACYID"
                        + "\tand h.LEECHDOMNO = T_CODEX.LEECHDOMNO and h.LEECHDOMSTATE = 0 and h.SENDLEECHDOMMARK = ca.SENDMARK"
                        + "\tAND C_TEMPMEDORDEXEC.EXECTYPE = '口服' "
                        + "AND T_CODEX.TOXICITY NOT LIKE '%精%'   " 
                        + "AND T_CODEX.TOXICITY NOT LIKE '%麻%' "
                        + "AND T_CODEX.TOXICITY NOT LIKE '%毒%'"
                           + "\tand H.inhosid = C_TEMPMEDORDEXEC.INHOSID and h.DetailAccountId = C_TEMPMEDORDEXEC.DETAILACCOUNTID"
                        + "\tand h.CURRENTINHOSMARK = C_TEMPMEDORDEXEC.CURRENTINHOSMARK "
                        + "group by ITEMNO,MEDORD,C_TEMPMEDORD.UNITPRICE,Office,T_CODEX.LEECHDOMCLASS "
                        + "union all select ITEMNO,MEDORD,C_TEMPATTMEDORD.UNITPRICE,sum(C_TEMPATTMEDORD.Amount)  TotalAmount,"
                        + "sum(PaySum)  PaySum,T_Office.Office,T_CODEX.LEECHDOMCLASS from C_TEMPATTMEDORD,C_TEMPATTMEDORDEXEC,T_Office,C_APPLYDRAWLEECHDOM  ca,"
                        + "H_InHosLeechdom_Record  h,(SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO, "
                        + "TRADENAME  LEECHDOMNAME,TOXICITY,LEECHDOMCLASS,RETAILPRICE FROM T_CODEX,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO = "
                        + "T_CODEX_DETAIL.LEECHDOMNO)  T_CODEX where C_TEMPATTMEDORD.INHOSID = C_TEMPATTMEDORDEXEC.INHOSID "
                        + "\tand C_TEMPATTMEDORD.CURRENTINHOSMARK = C_TEMPATTMEDORDEXEC.CURRENTINHOSMARK"
                        + "\tand (C_TEMPATTMEDORD.MEDORDTYPE = '医材费')"
                        + "\tand C_TEMPATTMEDORD.PARENTNO = C_TEMPATTMEDORDEXEC.PARENTNO"
                        + "\tand C_TEMPATTMEDORD.ATTACHNO = C_TEMPATTMEDORDEXEC.ATTACHNO"
                        + "\tand T_Office.OFFICEID = ca.EXECPHARMACYID"
                        + "\tand ca.APPLYID = :APPLYID and C_TEMPATTMEDORDEXEC.EXECDATE BETWEEN ca.STARTTIME AND ca.ENDTIME"
                        + "\tand CA.OFFICEID = h.BILLOFOFFICEID and h.STOREROOMID = ca.EXECPHARMACYID"
                        + "\tand h.LEECHDOMNO = T_CODEX.LEECHDOMNO and h.LEECHDOMSTATE = 0 and h.SENDLEECHDOMMARK = ca.SENDMARK"
                        + "\tAND C_TEMPATTMEDORDEXEC.EXECTYPE = '口服' "
                        + "AND T_CODEX.TOXICITY NOT LIKE '%精%'   " 
                        + "AND T_CODEX.TOXICITY NOT LIKE '%麻%' "
                        + "AND T_CODEX.TOXICITY NOT LIKE '%毒%'"
                           + "\tand H.inhosid = C_TEMPATTMEDORDEXEC.INHOSID and h.DetailAccountId = C_TEMPATTMEDORDEXEC.DETAILACCOUNTID"
                        + "\tand h.CURRENTINHOSMARK = C_TEMPATTMEDORDEXEC.CURRENTINHOSMARK group by ITEMNO,MEDORD,"
                        + "C_TEMPATTMEDORD.UNITPRICE,Office,T_CODEX.LEECHDOMCLASS )T "
                        + "group by ITEMNO,MEDORD,UNITPRICE,Office,LEECHDOMCLASS order by LEECHDOMCLASS,MEDORD";
                }
                else if ("非口服" == dataCa.Tables[0].Rows[0]["LEECHDOMTYPE"].ToString().Trim())
                {
                    // 非口服 summary: identical to the 口服 query except that the EXECTYPE test is !=
                    // '口服'. In every branch the T_CODEX inline view joins T_CODEX to
                    // T_CODEX_DETAIL and exposes LEECHDOMDETAILNO as LEECHDOMNO, so h.LEECHDOMNO
                    // matches at detail level. Inner SELECTs group by ITEMNO, MEDORD, UNITPRICE,
                    // Office and LEECHDOMCLASS, and the outer SELECT regroups the union on those
                    // keys. Example: 3 units from long-term and 2 from temporary orders at the
                    // same price and class give one row, TOTALAMOUNT 5, while differing prices
                    // keep two rows.
                    sql = "select ITEMNO,MEDORD,UNITPRICE,sum(TotalAmount)  TOTALAMOUNT,sum(PaySum)  PAYSUM,"
                        + "OFFICE,LEECHDOMCLASS from (select ITEMNO,MEDORD,C_LongTermMedOrd.UNITPRICE,sum(TotalAmount)  TotalAmount, "
                        + "sum(PaySum)  PaySum,T_Office.Office,T_CODEX.LEECHDOMCLASS from C_LongTermMedOrd,C_LTMedOrdExec,T_Office,C_APPLYDRAWLEECHDOM  ca, "
                        + "H_InHosLeechdom_Record  h,(SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO, "
                        + "TRADENAME  LEECHDOMNAME,TOXICITY,LEECHDOMCLASS,RETAILPRICE FROM T_CODEX,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO = "
                        + "T_CODEX_DETAIL.LEECHDOMNO )  T_CODEX where C_LongTermMedOrd.INHOSID = C_LTMedOrdExec.INHOSID"
                        + "\tand C_LongTermMedOrd.CURRENTINHOSMARK = C_LTMedOrdExec.CURRENTINHOSMARK "
                        + "\tand (C_LongTermMedOrd.MEDORDTYPE = '药品费' or C_LongTermMedOrd.MEDORDTYPE = '中草药')"
                        + "\tand C_LongTermMedOrd.PARENTNO = C_LTMedOrdExec.PARENTNO"
                        + "\tand C_LongTermMedOrd.CHILDNO = C_LTMedOrdExec.CHILDNO"
                        + "\tand T_Office.OFFICEID = ca.EXECPHARMACYID"
                        + "\tand ca.APPLYID = :APPLYID and C_LTMedOrdExec.EXECDATE BETWEEN ca.STARTTIME AND ca.ENDTIME"
                        + "\tand CA.OFFICEID = h.BILLOFOFFICEID and h.STOREROOMID = ca.EXECPHARMACYID"
                        + "\tand h.LEECHDOMNO = T_CODEX.LEECHDOMNO and h.LEECHDOMSTATE = 0 and h.SENDLEECHDOMMARK = ca.SENDMARK"
                        + "\tAND C_LTMedOrdExec.EXECTYPE != '口服' "
                        + "AND T_CODEX.TOXICITY NOT LIKE '%精%'   " 
                        + "AND T_CODEX.TOXICITY NOT LIKE '%麻%' "
                        + "AND T_CODEX.TOXICITY NOT LIKE '%毒%'"
                           + "\tand H.inhosid = C_LTMedOrdExec.INHOSID and h.DetailAccountId = C_LTMedOrdExec.DETAILACCOUNTID"
                        + "\tand h.CURRENTINHOSMARK = C_LTMedOrdExec.CURRENTINHOSMARK "
                        + "group by ITEMNO,MEDORD,C_LongTermMedOrd.UNITPRICE,Office,T_CODEX.LEECHDOMCLASS "
                        + "union all select ITEMNO,MEDORD,C_LTATTMEDORD.UNITPRICE,sum(C_LTATTMEDORD.Amount)  TotalAmount,"
                        + "sum(PaySum)  PaySum,T_Office.Office,T_CODEX.LEECHDOMCLASS from C_LTATTMEDORD,C_LTATTMEDORDEXEC,T_Office,C_APPLYDRAWLEECHDOM  ca,"
                        + "H_InHosLeechdom_Record  h,(SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO, "
                        + "TRADENAME  LEECHDOMNAME,TOXICITY,LEECHDOMCLASS,RETAILPRICE FROM T_CODEX,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO = "
                        + "T_CODEX_DETAIL.LEECHDOMNO)  T_CODEX where C_LTATTMEDORD.INHOSID = C_LTATTMEDORDEXEC.INHOSID "
                        + "\tand C_LTATTMEDORD.CURRENTINHOSMARK = C_LTATTMEDORDEXEC.CURRENTINHOSMARK"
                        + "\tand (C_LTATTMEDORD.MEDORDTYPE = '医材费')"
                        + "\tand C_LTATTMEDORD.PARENTNO = C_LTATTMEDORDEXEC.PARENTNO"
                        + "\tand C_LTATTMEDORD.ATTACHNO = C_LTATTMEDORDEXEC.ATTACHNO"
                        + "\tand T_Office.OFFICEID = ca.EXECPHARMACYID"
                        + "\tand ca.APPLYID = :APPLYID and C_LTATTMEDORDEXEC.EXECDATE BETWEEN ca.STARTTIME AND ca.ENDTIME"
                        + "\tand CA.OFFICEID = h.BILLOFOFFICEID and h.STOREROOMID = ca.EXECPHARMACYID"
                        + "\tand h.LEECHDOMNO = T_CODEX.LEECHDOMNO and h.LEECHDOMSTATE = 0 and h.SENDLEECHDOMMARK = ca.SENDMARK"
                        + "\tAND C_LTATTMEDORDEXEC.EXECTYPE != '口服' "
                        + "AND T_CODEX.TOXICITY NOT LIKE '%精%'   " 
                        + "AND T_CODEX.TOXICITY NOT LIKE '%麻%' "
                        + "AND T_CODEX.TOXICITY NOT LIKE '%毒%'"
                           + "\tand H.inhosid = C_LTATTMEDORDEXEC.INHOSID and h.DetailAccountId = C_LTATTMEDORDEXEC.DETAILACCOUNTID"
                        + "\tand h.CURRENTINHOSMARK = C_LTATTMEDORDEXEC.CURRENTINHOSMARK "
                        + "group by ITEMNO,MEDORD,C_LTATTMEDORD.UNITPRICE,Office,T_CODEX.LEECHDOMCLASS union all "
                        + "select ITEMNO,MEDORD,C_TEMPMEDORD.UNITPRICE,sum(TotalAmount)  TotalAmount,"
                        + "sum(PaySum)  PaySum,T_Office.Office,T_CODEX.LEECHDOMCLASS from C_TEMPMEDORD,C_TEMPMEDORDEXEC,T_Office,C_APPLYDRAWLEECHDOM  ca,"
                        + "H_InHosLeechdom_Record  h,(SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO, "
                        + "TRADENAME  LEECHDOMNAME,TOXICITY,LEECHDOMCLASS,RETAILPRICE FROM T_CODEX,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO = "
                        + "T_CODEX_DETAIL.LEECHDOMNO)  T_CODEX where C_TEMPMEDORD.INHOSID = C_TEMPMEDORDEXEC.INHOSID "
                        + "\tand C_TEMPMEDORD.CURRENTINHOSMARK = C_TEMPMEDORDEXEC.CURRENTINHOSMARK"
                        + "\tand (C_TEMPMEDORD.MEDORDTYPE = '药品费' or C_TEMPMEDORD.MEDORDTYPE = '中草药')"
                        + "\tand C_TEMPMEDORD.PARENTNO = C_TEMPMEDORDEXEC.PARENTNO"
                        + "\tand C_TEMPMEDORD.CHILDNO = C_TEMPMEDORDEXEC.CHILDNO"
                        + "\tand T_Office.OFFICEID = ca.EXECPHARMACYID"
                        + "\tand ca.APPLYID = :APPLYID and C_TEMPMEDORDEXEC.EXECDATE BETWEEN ca.STARTTIME AND ca.ENDTIME"
                        + "\tand CA.OFFICEID = h.BILLOFOFFICEID and h.STOREROOMID = ca.EXECPHARMACYID"
                        + "\tand h.LEECHDOMNO = T_CODEX.LEECHDOMNO and h.LEECHDOMSTATE = 0 and h.SENDLEECHDOMMARK = ca.SENDMARK"
                        + "\tAND C_TEMPMEDORDEXEC.EXECTYPE != '口服' "
                        + "AND T_CODEX.TOXICITY NOT LIKE '%精%'   " 
                        + "AND T_CODEX.TOXICITY NOT LIKE '%麻%' "
                        + "AND T_CODEX.TOXICITY NOT LIKE '%毒%'"
                           + "\tand H.inhosid = C_TEMPMEDORDEXEC.INHOSID and h.DetailAccountId = C_TEMPMEDORDEXEC.DETAILACCOUNTID"
                        + "\tand h.CURRENTINHOSMARK = C_TEMPMEDORDEXEC.CURRENTINHOSMARK "
                        + "group by ITEMNO,MEDORD,C_TEMPMEDORD.UNITPRICE,Office,T_CODEX.LEECHDOMCLASS "
                        + "union all select ITEMNO,MEDORD,C_TEMPATTMEDORD.UNITPRICE,sum(C_TEMPATTMEDORD.Amount)  TotalAmount,"
                        + "sum(PaySum)  PaySum,T_Office.Office,T_CODEX.LEECHDOMCLASS from C_TEMPATTMEDORD,C_TEMPATTMEDORDEXEC,T_Office,C_APPLYDRAWLEECHDOM  ca,"
                        + "H_InHosLeechdom_Record  h,(SELECT CURRENCYNAME,SPECS,UNIT,LEECHDOMALIAS,LEECHDOMDETAILNO  LEECHDOMNO, "
                        + "TRADENAME  LEECHDOMNAME,TOXICITY,LEECHDOMCLASS,RETAILPRICE FROM T_CODEX,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO = "
                        + "T_CODEX_DETAIL.LEECHDOMNO)  T_CODEX where C_TEMPATTMEDORD.INHOSID = C_TEMPATTMEDORDEXEC.INHOSID "
                        + "\tand C_TEMPATTMEDORD.CURRENTINHOSMARK = C_TEMPATTMEDORDEXEC.CURRENTINHOSMARK"
                        + "\tand (C_TEMPATTMEDORD.MEDORDTYPE = '医材费')"
                        + "\tand C_TEMPATTMEDORD.PARENTNO = C_TEMPATTMEDORDEXEC.PARENTNO"
                        + "\tand C_TEMPATTMEDORD.ATTACHNO = C_TEMPATTMEDORDEXEC.ATTACHNO"
                        + "\tand T_Office.OFFICEID = ca.EXECPHARMACYID"
                        + "\tand ca.APPLYID = :APPLYID and C_TEMPATTMEDORDEXEC.EXECDATE BETWEEN ca.STARTTIME AND ca.ENDTIME"
                        + "\tand CA.OFFICEID = h.BILLOFOFFICEID and h.STOREROOMID = ca.EXECPHARMACYID"
                        + "\tand h.LEECHDOMNO = T_CODEX.LEECHDOMNO and h.LEECHDOMSTATE = 0 and h.SENDLEECHDOMMARK = ca.SENDMARK"
                        + "\tAND C_TEMPATTMEDORDEXEC.EXECTYPE != '口服' "
                        + "AND T_CODEX.TOXICITY NOT LIKE '%精%'   " 
                        + "AND T_CODEX.TOXICITY NOT LIKE '%麻%' "
                        + "AND T_CODEX.TOXICITY NOT LIKE '%毒%'"
                           + "\tand H.inhosid = C_TEMPATTMEDORDEXEC.INHOSID and h.DetailAccountId = C_TEMPATTMEDORDEXEC.DETAILACCOUNTID"
                        + "\tand h.CURRENTINHOSMARK = C_TEMPATTMEDORDEXEC.CURRENTINHOSMARK group by ITEMNO,MEDORD,"
                        + "C_TEMPATTMEDORD.UNITPRICE,Office,T_CODEX.LEECHDOMCLASS )T "
                        + "group by ITEMNO,MEDORD,UNITPRICE,Office,LEECHDOMCLASS order by LEECHDOMCLASS,MEDORD";
                }

                // Added once, by name. Oracle binds parameters by name, so all four :APPLYID
                // references in whichever statement was chosen take this one value, and the id is
                // never concatenated into the SQL text.
                coll.Add(":APPLYID", applyId);

                // Runs the chosen statement through the class's data object and fills ds. The
                // outer SELECT returns ITEMNO, MEDORD, UNITPRICE, TOTALAMOUNT, PAYSUM, OFFICE and
                // LEECHDOMCLASS, one row per distinct combination of the grouping keys, ordered by
                // LEECHDOMCLASS, then MEDORD.
                data.ExecuteDataset(sql, coll, ds);

                // The instance created at the top is returned, now holding the query result rather
                // than the empty state of the early exit.
                return ds;
            }
            catch (Exception e)
            {
                // Every exception, whatever its type, is rethrown as LogonException, carrying the
                // original message and the original exception as InnerException. Callers that
                // catch specific Oracle or cast exceptions will not see them directly and must
                // look at InnerException to find the cause.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
    }
}
