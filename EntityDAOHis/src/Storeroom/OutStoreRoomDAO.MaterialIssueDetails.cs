/*
 * Builds and runs read-only SQL reports on how much supply stock left storerooms in a time window.
 * Each query counts issues as positive, counts audited returns as negative, and nets the two with
 * an outer SUM. Every method follows the same path: pick one of two SQL texts from its office
 * argument, bind the dates and optional office id as named parameters, and fill a fresh DataSet
 * through the class's shared data member. Any failure inside the try block is rethrown as a
 * LogonException that keeps the original exception as its inner exception. The methods share no
 * state with each other, so they can be called in any order.
 */
using System;
using System.Data;

using EntityData.His;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Storeroom
{
    // 出库数据库处理层
    public partial class OutStoreRoomDAO : IEntityDAO
    {
        /// <summary>
        /// 查询库房出库明细,按物品统计
        /// </summary>
        /// <param name="StartTime"></param>
        /// <returns></returns>
        //根据日期查找医药材出库汇总统计
        public DataSet FindOfficeMaterialInfo(string StartTime, string EndTime, string officeId)
        {
            // FindOfficeMaterialInfo gives net issued quantity and money per item usage class,
            // receiving office and issuing storeroom, limited to '医材' items. It works by UNION ALL
            // of an issue branch (T_OUT_STOREROOM/T_OUTLIST_STOREROOM) and a return branch
            // (T_WITHDRAW_LEECHDOM/T_LISTWITH_LEECHDOM). The return branch's sums are multiplied
            // by -1, and the outer query sums both. For example, 10 issued and 3 returned nets to
            // AMOUNT 7.
            string StrSql = "";
            DataSet ds = new DataSet();
            try
            {
                // The same named parameters are bound once but are referenced in both union
                // branches, so the issue rows and the return rows share one time window.
                QueryParameterCollection queryParameter = new QueryParameterCollection();
                // Only the exact literal '全部' selects the unfiltered query. Any other value,
                // including an empty string, is bound as @OFFICEID and compared with storeroom
                // ids.
                if (officeId == "全部")
                {
                    // T_OFFICE is joined twice. The unaliased copy is the receiving office
                    // (ACCEPTUNITID or DEPARTMENTID), and alias T is the issuing storeroom
                    // (OUTUNITID or WITHDRAWUNITID). 购入金额 is BUYPRICE/CHANGERATIO*AMOUNT: BUYPRICE
                    // 12, CHANGERATIO 6 and AMOUNT 10 give 20. 购销差价 is retail value minus that
                    // cost: RETAILPRICE 3 gives 30-20=10. Grouping also uses SPECS, UNIT and
                    // BUYPRICE, so one class splits into several rows when these differ. The '二级库'
                    // exclusion and the state = 1 checks apply as written in each branch.
                    StrSql = " SELECT  物品分类,科室,库房,SUM(AMOUNT)  AMOUNT,SUM(MONEY)  MONEY,SUM(购入金额)  购入金额,SUM(批发金额)  批发金额,SUM(零售金额)  零售金额,SUM(购销差价)  购销差价,SPECS,UNIT,BUYPRICE FROM ("+
                        "  SELECT TC.LEECHDOMUSE 物品分类,T_OFFICE.OFFICE  科室,T.OFFICE  库房,SUM(TL.AMOUNT)  AMOUNT,SUM(TL.MONEY)  MONEY, "+ 
                        "SUM(double(TL.BUYPRICE/TD.CHANGERATIO)*TL.AMOUNT)  购入金额,TD.SPECS,TD.UNIT,TD.BUYPRICE , "+
                        "SUM(double(TL.WHOLESALEPRICE/TD.CHANGERATIO)*TL.AMOUNT)  批发金额,SUM(TL.RETAILPRICE*TL.AMOUNT)  零售金额,"+
                        "SUM(double(TL.RETAILPRICE*TL.AMOUNT)-double(TL.BUYPRICE/TD.CHANGERATIO)*TL.AMOUNT)  购销差价 FROM"+
                        " T_OUT_STOREROOM  TS,T_OUTLIST_STOREROOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE,T_OFFICE T WHERE "+
                        "TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND "+
                        "TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TS.ACCEPTUNITID = T_OFFICE.OFFICEID"+
                        " AND TS.OUTUNITID = T.OFFICEID AND TC.LEECHDOMCLASS = '医材'"+
                        " AND TS.AUDITINGTIME >= @STARTTIME AND TS.AUDITINGTIME < @ENDTIME "+
                       " AND T_OFFICE.OFFICETYPE <> '二级库'  AND TS.OUTSTORAGESTATE = 1 "+
                        "GROUP BY TC.LEECHDOMUSE,T_OFFICE.OFFICE,T.OFFICE,TD.SPECS,TD.UNIT,TD.BUYPRICE UNION "+
                        "ALL SELECT TC.LEECHDOMUSE 物品分类,T_OFFICE.OFFICE  科室,T.OFFICE  库房,"+
                        "-1*SUM(TL.WITHDRAWAMOUNT)  AMOUNT,-1*SUM(TL.MONEY)  MONEY, "+
                        "-1*SUM(double(TL.BUYPRICE/TD.CHANGERATIO)*TL.WITHDRAWAMOUNT)  购入金额,TD.SPECS,TD.UNIT,TD.BUYPRICE , "+
                        "-1*SUM(double(TL.WHOLESALEPRICE/TD.CHANGERATIO)*TL.WITHDRAWAMOUNT)  批发金额,"+
                        "-1*SUM(TL.RETAILPRICE*TL.WITHDRAWAMOUNT)  零售金额,-1*SUM(double(TL.RETAILPRICE*TL.WITHDRAWAMOUNT)-double(TL.BUYPRICE/TD.CHANGERATIO)*TL.WITHDRAWAMOUNT)"+
                        "  购销差价 FROM T_WITHDRAW_LEECHDOM  TW,T_LISTWITH_LEECHDOM  TL,T_CODEX  TC,"+
                        "T_CODEX_DETAIL  TD,T_OFFICE,T_OFFICE T WHERE (TW.WITHDRAWMODE = '科室退货' OR TW.WITHDRAWMODE = '药房退货') "+
                        "AND TW.WITHDRAWNO = TL.WITHDRAWNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND "+
                        "TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS = '医材' AND TW.DEPARTMENTID = "+
                        "T_OFFICE.OFFICEID AND TW.WITHDRAWUNITID = T.OFFICEID AND TW.AUDITINGTIME >= @STARTTIME "+
                        "AND TW.AUDITINGTIME < @ENDTIME AND TW.WITHDRAWSTATE = 1 GROUP BY TC.LEECHDOMUSE,T_OFFICE.OFFICE,T.OFFICE,TD.SPECS,TD.UNIT,TD.BUYPRICE ) T"+
                        " GROUP BY 物品分类,科室,库房,SPECS,UNIT,BUYPRICE ORDER BY 科室,物品分类";

                    // Both bounds go through as the caller's strings. The window is half-open (>=
                    // start, < end), so a row audited exactly at EndTime falls outside it.
                    queryParameter.Add("@STARTTIME", StartTime);
                    queryParameter.Add("@ENDTIME", EndTime);
                }
                else
                {
                    // This variant has the same arithmetic, but it neither selects nor groups by
                    // SPECS, UNIT and BUYPRICE. Its result therefore has fewer columns and fewer
                    // rows than the '全部' variant, and any caller that reads those columns must
                    // handle both shapes.
                    StrSql = " SELECT  物品分类,科室,库房,SUM(AMOUNT)  AMOUNT,SUM(MONEY)  MONEY,SUM(购入金额)  购入金额,"+
                        "SUM(批发金额)  批发金额,SUM(零售金额)  零售金额,SUM(购销差价)  购销差价 FROM ("+
                        "  SELECT TC.LEECHDOMUSE 物品分类,T_OFFICE.OFFICE  科室,T.OFFICE  库房,SUM(TL.AMOUNT)  AMOUNT,SUM(TL.MONEY)  MONEY, "+
                        "SUM(double(TL.BUYPRICE/TD.CHANGERATIO)*TL.AMOUNT)  购入金额 , "+
                        "SUM(double(TL.WHOLESALEPRICE/TD.CHANGERATIO)*TL.AMOUNT)  批发金额,SUM(TL.RETAILPRICE*TL.AMOUNT)  零售金额,"+
                        "SUM(double(TL.RETAILPRICE*TL.AMOUNT)-(double(TL.BUYPRICE/TD.CHANGERATIO)*TL.AMOUNT))  购销差价 FROM"+
                        " T_OUT_STOREROOM  TS,T_OUTLIST_STOREROOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE,T_OFFICE T WHERE "+
                        "TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND "+
                        "TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TS.ACCEPTUNITID = T_OFFICE.OFFICEID"+
                        " AND TS.OUTUNITID = T.OFFICEID AND TC.LEECHDOMCLASS = '医材'"+
                        " AND TS.AUDITINGTIME >= @STARTTIME AND TS.AUDITINGTIME < @ENDTIME AND TS.OUTUNITID = @OFFICEID"+
                        " AND T_OFFICE.OFFICETYPE <> '二级库'  AND TS.OUTSTORAGESTATE = 1 "+
                        "GROUP BY TC.LEECHDOMUSE,T_OFFICE.OFFICE,T.OFFICE UNION "+
                        "ALL SELECT TC.LEECHDOMUSE 物品分类,T_OFFICE.OFFICE  科室,T.OFFICE  库房,"+
                        "-1*SUM(TL.WITHDRAWAMOUNT)  AMOUNT,-1*SUM(TL.MONEY)  MONEY, "+
                        "-1*SUM(double(TL.BUYPRICE/TD.CHANGERATIO)*TL.WITHDRAWAMOUNT)  购入金额 , "+
                        "-1*SUM(double(TL.WHOLESALEPRICE/TD.CHANGERATIO)*TL.WITHDRAWAMOUNT)  批发金额,"+
                        "-1*SUM(TL.RETAILPRICE*TL.WITHDRAWAMOUNT)  零售金额,-1*SUM(double(TL.RETAILPRICE*TL.WITHDRAWAMOUNT)-(double(TL.BUYPRICE/TD.CHANGERATIO)*TL.WITHDRAWAMOUNT))"+
                        "  购销差价 FROM T_WITHDRAW_LEECHDOM  TW,T_LISTWITH_LEECHDOM  TL,T_CODEX  TC,"+
                        "T_CODEX_DETAIL  TD,T_OFFICE,T_OFFICE T WHERE (TW.WITHDRAWMODE = '科室退货' OR TW.WITHDRAWMODE = '药房退货') "+
                        "AND TW.WITHDRAWNO = TL.WITHDRAWNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND "+
                        "TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS = '医材' AND TW.DEPARTMENTID = "+
                        "T_OFFICE.OFFICEID AND TW.WITHDRAWUNITID = T.OFFICEID AND TW.AUDITINGTIME >= @STARTTIME "+
                        "AND TW.AUDITINGTIME < @ENDTIME AND TW.WITHDRAWUNITID = @OFFICEID AND TW.WITHDRAWSTATE = 1 GROUP BY TC.LEECHDOMUSE,T_OFFICE.OFFICE,T.OFFICE ) T"+
                        " GROUP BY 物品分类,科室,库房 ORDER BY 科室,物品分类"; //按出库明细
                    queryParameter.Add("@STARTTIME", StartTime);
                    queryParameter.Add("@ENDTIME", EndTime);
                    // @OFFICEID is matched against TS.OUTUNITID and TW.WITHDRAWUNITID, so officeId
                    // here names the issuing storeroom, not the receiving office.
                    queryParameter.Add("@OFFICEID", officeId);
                }
                // The result table is named T_OUT_STOREROOM. Callers that look up the table by
                // name rely on this argument.
                data.ExecuteDataset(StrSql, queryParameter, ds, "T_OUT_STOREROOM");
                return ds;
            }

            catch (Exception exception)
            {
                // Every database or SQL error reaches callers as LogonException with the same
                // message. Code catching other exception types will not see them.
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查询医药材出库明细汇总统计
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindOfficeMaterialDetailInfo(string StartTime, string EndTime, string officeId)
        {
            // FindOfficeMaterialDetailInfo breaks the same '医材' issue and return data down to
            // single item details per receiving office. Each row carries the item's trade name,
            // specs, unit and the three prices from the list line. GXCJ is line money minus
            // converted buy cost. Returns are negated in the same way as in
            // FindOfficeMaterialInfo.
            string StrSql = "";
            DataSet ds = new DataSet();
            try
            {
                QueryParameterCollection queryParameter = new QueryParameterCollection();
                // The all-offices sentinel here is also the literal '全部'. Any other string filters
                // on the issuing storeroom id.
                if (officeId == "全部")
                {
                    // Grouping on TL.BUYPRICE, WHOLESALEPRICE and RETAILPRICE keeps an item issued
                    // at two price levels as two rows. HAVING SUM(AMOUNT) <> 0 drops a group whose
                    // issues and returns cancel out, e.g. 5 issued and 5 returned. Such a row is
                    // dropped even if its MONEY or GXCJ does not net to zero. GXCJ example: MONEY
                    // 30, BUYPRICE 12, CHANGERATIO 6, AMOUNT 10 gives 30-20=10. A matching return
                    // line contributes -10.
                    StrSql = "SELECT OFFICEID,OFFICE,LEECHDOMDETAILNO,TRADENAME,SPECS,UNIT,BUYPRICE,WHOLESALEPRICE, "+
                        "RETAILPRICE,SUM(AMOUNT)  AMOUNT,SUM(MONEY)  MONEY,SUM(GXCJ)  GXCJ FROM ( "+
                        "SELECT T_OFFICE.OFFICEID,T_OFFICE.OFFICE,TD.LEECHDOMDETAILNO,TD.TRADENAME,TD.SPECS,"+
                        "TD.UNIT,TL.BUYPRICE,TL.WHOLESALEPRICE, TL.RETAILPRICE,SUM(TL.AMOUNT)  AMOUNT,"+
                        "SUM(TL.MONEY)  MONEY,SUM(TL.MONEY) - SUM(DOUBLE(TL.BUYPRICE/TD.CHANGERATIO)*TL.AMOUNT)  GXCJ FROM"+
                        " T_OUT_STOREROOM  TS,T_OUTLIST_STOREROOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE,T_OFFICE T WHERE "+
                        "TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND "+
                        "TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TS.ACCEPTUNITID = T_OFFICE.OFFICEID AND "+
                        "TS.OUTUNITID = T.OFFICEID AND TC.LEECHDOMCLASS = '医材' AND TS.AUDITINGTIME >= @STARTTIME "+
                        "AND TS.AUDITINGTIME < @ENDTIME  AND T_OFFICE.OFFICETYPE <> '二级库' AND TS.OUTSTORAGESTATE = 1 GROUP BY T_OFFICE.OFFICEID,"+
                        "T_OFFICE.OFFICE,TD.LEECHDOMDETAILNO,TD.TRADENAME,TD.SPECS,TD.UNIT,TL.BUYPRICE,TL.WHOLESALEPRICE,"+
                        "\tTL.RETAILPRICE UNION ALL"+
                        " SELECT  T_OFFICE.OFFICEID,T_OFFICE.OFFICE,TD.LEECHDOMDETAILNO,TD.TRADENAME,TD.SPECS,TD.UNIT,TL.BUYPRICE,TL.WHOLESALEPRICE, "+
                        "TL.RETAILPRICE,-1*SUM(TL.WITHDRAWAMOUNT)  AMOUNT,-1*SUM(TL.MONEY)  MONEY,-1*(SUM(TL.MONEY) - SUM(DOUBLE(TL.BUYPRICE/TD.CHANGERATIO)*TL.WITHDRAWAMOUNT)) "+
                        " GXCJ FROM T_WITHDRAW_LEECHDOM  TW,T_LISTWITH_LEECHDOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE,T_OFFICE T WHERE "+
                        "(TW.WITHDRAWMODE = '科室退货' OR TW.WITHDRAWMODE = '药房退货') AND TW.WITHDRAWNO = TL.WITHDRAWNO AND "+
                        "TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS = '医材' AND "+
                        "TW.DEPARTMENTID = T_OFFICE.OFFICEID AND TW.WITHDRAWUNITID = T.OFFICEID AND "+
                        "TW.AUDITINGTIME >= @STARTTIME AND TW.AUDITINGTIME < @ENDTIME "+
                        "AND TW.WITHDRAWSTATE = 1 GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE,TD.LEECHDOMDETAILNO,TD.TRADENAME,TD.SPECS,"+
                        "TD.UNIT,TL.BUYPRICE,TL.WHOLESALEPRICE,\tTL.RETAILPRICE )T"+
                        " GROUP BY OFFICEID,OFFICE,LEECHDOMDETAILNO,TRADENAME,SPECS,UNIT,BUYPRICE,WHOLESALEPRICE,\tRETAILPRICE"+
                        " HAVING SUM(AMOUNT) <> 0 ORDER BY OFFICE,TRADENAME"; //按总库出库统计, 明细
                    queryParameter.Add("@STARTTIME", StartTime);
                    queryParameter.Add("@ENDTIME", EndTime);
                }
                else
                {
                    // This text is identical to the '全部' query apart from the added TS.OUTUNITID
                    // and TW.WITHDRAWUNITID filters, so both variants return the same columns.
                    StrSql = "SELECT OFFICEID,OFFICE,LEECHDOMDETAILNO,TRADENAME,SPECS,UNIT,BUYPRICE,WHOLESALEPRICE, RETAILPRICE,"+
                        "SUM(AMOUNT)  AMOUNT,SUM(MONEY)  MONEY,SUM(GXCJ)  GXCJ FROM ("+
                        " SELECT T_OFFICE.OFFICEID,T_OFFICE.OFFICE,TD.LEECHDOMDETAILNO,TD.TRADENAME,TD.SPECS,"+
                        "TD.UNIT,TL.BUYPRICE,TL.WHOLESALEPRICE, TL.RETAILPRICE,SUM(TL.AMOUNT)  AMOUNT,"+
                        "SUM(TL.MONEY)  MONEY,SUM(TL.MONEY) - SUM(DOUBLE(TL.BUYPRICE/TD.CHANGERATIO)*TL.AMOUNT)  GXCJ FROM"+
                        " T_OUT_STOREROOM  TS,T_OUTLIST_STOREROOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE,T_OFFICE T WHERE "+
                        "TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND "+
                        "TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TS.ACCEPTUNITID = T_OFFICE.OFFICEID AND "+
                        "TS.OUTUNITID = T.OFFICEID AND TC.LEECHDOMCLASS = '医材' AND TS.AUDITINGTIME >= @STARTTIME "+
                        "AND TS.AUDITINGTIME < @ENDTIME AND TS.OUTUNITID = @OFFICEID "+
                        "AND T_OFFICE.OFFICETYPE <> '二级库' AND TS.OUTSTORAGESTATE = 1 GROUP BY T_OFFICE.OFFICEID,"+
                        "T_OFFICE.OFFICE,TD.LEECHDOMDETAILNO,TD.TRADENAME,TD.SPECS,TD.UNIT,TL.BUYPRICE,TL.WHOLESALEPRICE,"+
                        "\tTL.RETAILPRICE UNION ALL SELECT  T_OFFICE.OFFICEID,T_OFFICE.OFFICE,TD.LEECHDOMDETAILNO,TD.TRADENAME,TD.SPECS,TD.UNIT,TL.BUYPRICE,TL.WHOLESALEPRICE, "+
                        "TL.RETAILPRICE,-1*SUM(TL.WITHDRAWAMOUNT)  AMOUNT,-1*SUM(TL.MONEY)  MONEY,-1*(SUM(TL.MONEY) - SUM(DOUBLE(TL.BUYPRICE/TD.CHANGERATIO)*TL.WITHDRAWAMOUNT)) "+
                        " GXCJ FROM T_WITHDRAW_LEECHDOM  TW,T_LISTWITH_LEECHDOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE,T_OFFICE T WHERE "+
                        "(TW.WITHDRAWMODE = '科室退货' OR TW.WITHDRAWMODE = '药房退货') AND TW.WITHDRAWNO = TL.WITHDRAWNO AND "+
                        "TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS = '医材' AND "+
                        "TW.DEPARTMENTID = T_OFFICE.OFFICEID AND TW.WITHDRAWUNITID = T.OFFICEID AND "+
                        "TW.AUDITINGTIME >= @STARTTIME AND TW.AUDITINGTIME < @ENDTIME AND TW.WITHDRAWUNITID = @OFFICEID "+
                        "AND TW.WITHDRAWSTATE = 1 GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE,TD.LEECHDOMDETAILNO,TD.TRADENAME,TD.SPECS,"+
                        "TD.UNIT,TL.BUYPRICE,TL.WHOLESALEPRICE,\tTL.RETAILPRICE )T"+
                        " GROUP BY OFFICEID,OFFICE,LEECHDOMDETAILNO,TRADENAME,SPECS,UNIT,BUYPRICE,WHOLESALEPRICE,"+
                        "\tRETAILPRICE HAVING SUM(AMOUNT) <> 0 ORDER BY OFFICE,TRADENAME"; //按总库出库统计, 明细
                    queryParameter.Add("@STARTTIME", StartTime);
                    queryParameter.Add("@ENDTIME", EndTime);
                    // Three parameters are bound here, against two in the '全部' branch, because
                    // only this SQL text references @OFFICEID.
                    queryParameter.Add("@OFFICEID", officeId);
                }
                // No table name is passed here, unlike FindOfficeMaterialInfo. Callers should read
                // the result by index or by whatever name this overload assigns.
                data.ExecuteDataset(StrSql, queryParameter, ds);
                return ds;
            }

            catch (Exception exception)
            {
                // This wraps the error the same way as the other methods, so callers see only
                // LogonException.
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查询各个科室领用库房材料金额汇总统计
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindOfficeGetLeechdomInfo(string StartTime, string EndTime, string officeId)
        {
            // FindOfficeGetLeechdomInfo totals, for each receiving office and item class, the
            // buy-cost value (BUYMONEY) and line money (MONEY) it took, net of returns. It joins
            // no second T_OFFICE, so the issuing storeroom is neither shown nor filtered.
            string StrSql = "";
            DataSet ds = new DataSet();
            try
            {
                QueryParameterCollection queryParameter = new QueryParameterCollection();
                // Unlike the two methods above, the all-offices sentinel here is the empty string.
                // Passing '全部' binds it as an office id instead.
                if (officeId == "")
                {
                    // No LEECHDOMCLASS filter is applied, so all classes appear, one row per
                    // class. Each branch rounds its sums to 2 places before the outer sum. For
                    // example, issue money 10.456 and return money 2.111 become 10.46 and -2.11,
                    // netting to 8.35. The '药库' exclusion is written in the issue branch only.
                    // Neither branch tests OUTSTORAGESTATE or WITHDRAWSTATE, so rows count
                    // whatever their state.
                    StrSql="SELECT OFFICEID,ACCEPTUNIT,LEECHDOMCLASS,SUM(BUYMONEY)  BUYMONEY,SUM(MONEY)  MONEY FROM ("+
                        " SELECT T_OFFICE.OFFICEID,T_OFFICE.OFFICE  ACCEPTUNIT,TC.LEECHDOMCLASS,Round(SUM(TL.BUYPRICE/TD.CHANGERATIO*TL.AMOUNT),2)  BUYMONEY,"+
                        "Round(SUM(TL.MONEY),2)  MONEY FROM T_OUT_STOREROOM  TS,T_OUTLIST_STOREROOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,"+
                        "T_OFFICE WHERE TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND "+
                        "TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TS.ACCEPTUNITID = T_OFFICE.OFFICEID AND "+
                        "T_OFFICE.OFFICETYPE <> '药库' AND TS.AUDITINGTIME >= @STARTTIME AND "+
                        "TS.AUDITINGTIME < @ENDTIME GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE,TC.LEECHDOMCLASS UNION ALL"+
                        " SELECT T_OFFICE.OFFICEID,T_OFFICE.OFFICE  ACCEPTUNIT,TC.LEECHDOMCLASS,-1 * Round(SUM(TL.BUYPRICE/TD.CHANGERATIO*TL.WITHDRAWAMOUNT),2)  BUYMONEY, "+
                        "-1 *Round(SUM(TL.MONEY),2)  MONEY FROM T_WITHDRAW_LEECHDOM  TW,T_LISTWITH_LEECHDOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,"+
                        "T_OFFICE WHERE (TW.WITHDRAWMODE = '科室退货' OR TW.WITHDRAWMODE = '药房退货') AND TW.WITHDRAWNO = TL.WITHDRAWNO "+
                        "AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO  AND TW.DEPARTMENTID = T_OFFICE.OFFICEID "+
                        "AND TW.AUDITINGTIME >= @STARTTIME AND TW.AUDITINGTIME < @ENDTIME GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE,"+
                        "TC.LEECHDOMCLASS )T GROUP BY OFFICEID,ACCEPTUNIT,LEECHDOMCLASS ORDER BY ACCEPTUNIT,LEECHDOMCLASS";

                    queryParameter.Add("@STARTTIME", StartTime);
                    queryParameter.Add("@ENDTIME", EndTime);
                }
                else
                {
                    // In this variant @OFFICEID is compared with TS.ACCEPTUNITID and
                    // TW.DEPARTMENTID, so officeId names the receiving office here. In the methods
                    // above it names the issuing storeroom.
                    StrSql="SELECT OFFICEID,ACCEPTUNIT,LEECHDOMCLASS,SUM(BUYMONEY)  BUYMONEY,SUM(MONEY)  MONEY FROM ("+
                        " SELECT T_OFFICE.OFFICEID,T_OFFICE.OFFICE  ACCEPTUNIT,TC.LEECHDOMCLASS,Round(SUM(TL.BUYPRICE/TD.CHANGERATIO*TL.AMOUNT),2)  BUYMONEY,"+
                        "Round(SUM(TL.MONEY),2)  MONEY FROM T_OUT_STOREROOM  TS,T_OUTLIST_STOREROOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,"+
                        "T_OFFICE WHERE TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND "+
                        "TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TS.ACCEPTUNITID = T_OFFICE.OFFICEID AND "+
                        "T_OFFICE.OFFICETYPE <> '药库' AND TS.AUDITINGTIME >= @STARTTIME AND "+
                        "TS.AUDITINGTIME < @ENDTIME AND TS.ACCEPTUNITID = @OFFICEID GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE,TC.LEECHDOMCLASS UNION ALL"+
                        " SELECT T_OFFICE.OFFICEID,T_OFFICE.OFFICE  ACCEPTUNIT,TC.LEECHDOMCLASS,-1 * Round(SUM(TL.BUYPRICE/TD.CHANGERATIO*TL.WITHDRAWAMOUNT),2)  BUYMONEY, "+
                        "-1 *Round(SUM(TL.MONEY),2)  MONEY FROM T_WITHDRAW_LEECHDOM  TW,T_LISTWITH_LEECHDOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,"+
                        "T_OFFICE WHERE (TW.WITHDRAWMODE = '科室退货' OR TW.WITHDRAWMODE = '药房退货') AND TW.WITHDRAWNO = TL.WITHDRAWNO "+
                        "AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO  AND TW.DEPARTMENTID = T_OFFICE.OFFICEID "+
                        "AND TW.AUDITINGTIME >= @STARTTIME AND TW.AUDITINGTIME < @ENDTIME AND TW.DEPARTMENTID = @OFFICEID GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE,"+
                        "TC.LEECHDOMCLASS )T GROUP BY OFFICEID,ACCEPTUNIT,LEECHDOMCLASS ORDER BY ACCEPTUNIT,LEECHDOMCLASS";
                    queryParameter.Add("@STARTTIME", StartTime);
                    queryParameter.Add("@ENDTIME", EndTime);
                    queryParameter.Add("@OFFICEID", officeId);
                }
                // The result table is named T_OUT_STOREROOM, the same name as in
                // FindOfficeMaterialInfo, so callers reading by that name see the same table name
                // from both methods.
                data.ExecuteDataset(StrSql, queryParameter, ds, "T_OUT_STOREROOM");
                return ds;
            }

            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查询药房库领库材出库明细专用于过账
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <param name="storeroomId"></param>
        /// <returns></returns>
        public DataSet FindOutStorerommToPharmacySum(string StartTime, string EndTime, string storeroomId)
        {

            // FindOutStorerommToPharmacySum gives, for one issuing storeroom, the net amount,
            // money, buy-cost value and wholesale value sent to each office of type '药房'. It is
            // returned as two separate row sets (issues, then returns) rather than one netted row
            // per office.
            string StrSql = "";
            DataSet ds = new DataSet();

            // The collection is built before the try block, so only failures from the query text
            // onward are wrapped in LogonException.
            QueryParameterCollection queryParameter = new QueryParameterCollection();
            try
            {
                // There is no outer GROUP BY, so an office that both received and returned goods
                // appears twice: once positive and once negative. Callers must add the rows
                // themselves. Prices are rounded to 2 places, divided by CHANGERATIO, rounded
                // again, then multiplied by the amount. For example, BUYPRICE 10.00, CHANGERATIO 3
                // and AMOUNT 6 give 3.33*6=19.98, not 20. Only '药房退货' returns count, and no item
                // class filter is applied.
                StrSql = "SELECT T_OFFICE.OFFICE  ACCEPTUNIT,SUM(TL.AMOUNT)  AMOUNT,ROUND(SUM(TL.MONEY),2)  MONEY,"+
                    "SUM(ROUND(ROUND(TL.BUYPRICE,2)/TD.CHANGERATIO,2)*TL.AMOUNT)  BUYPRICEMONEY, "+
                    "SUM(ROUND(ROUND(TL.WHOLESALEPRICE,2)/TD.CHANGERATIO,2)*TL.AMOUNT)  WHOLEMONEY FROM "+
                    "T_OUT_STOREROOM  TS,T_OUTLIST_STOREROOM  TL,T_OFFICE,T_CODEX_DETAIL  TD WHERE "+
                    "TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TS.ACCEPTUNITID = T_OFFICE.OFFICEID AND "+
                    "T_OFFICE.OFFICETYPE = '药房' AND TS.OUTSTORAGESTATE = 1 AND TL.LEECHDOMNO = "+
                    "TD.LEECHDOMDETAILNO AND TS.OUTUNITID = @STOREROOMID AND "+
                    "TS.AUDITINGTIME >= @STARTTIME AND TS.AUDITINGTIME < @ENDTIME GROUP BY "+
                    "T_OFFICE.OFFICE UNION ALL SELECT T_OFFICE.OFFICE  ACCEPTUNIT,-1 * SUM(TL.WITHDRAWAMOUNT)  AMOUNT, "+
                    "ROUND(-1 *SUM(TL.MONEY),2)  MONEY,-1 * SUM(ROUND(ROUND(TL.BUYPRICE,2)/TD.CHANGERATIO,2)*TL.WITHDRAWAMOUNT)  BUYPRICEMONEY,"+
                    "-1 * SUM(ROUND(ROUND(TL.WHOLESALEPRICE,2)/TD.CHANGERATIO,2)*TL.WITHDRAWAMOUNT)  WHOLEMONEY FROM "+
                    "T_WITHDRAW_LEECHDOM  TW,T_LISTWITH_LEECHDOM  TL,T_CODEX_DETAIL  TD,T_OFFICE WHERE TW.WITHDRAWMODE = '药房退货' "+
                    "AND TW.WITHDRAWNO = TL.WITHDRAWNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND "+
                    "TW.DEPARTMENTID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICETYPE = '药房' AND TW.WITHDRAWSTATE = 1 AND "+
                    "TW.WITHDRAWUNITID = @STOREROOMID AND TW.AUDITINGTIME >= @STARTTIME AND TW.AUDITINGTIME < @ENDTIME "+
                    "GROUP BY T_OFFICE.OFFICE"; //按出库明细
                queryParameter.Add("@STARTTIME", StartTime);
                queryParameter.Add("@ENDTIME", EndTime);
                // There is no sentinel in this method, so @STOREROOMID is always applied, to both
                // TS.OUTUNITID and TW.WITHDRAWUNITID. An empty storeroomId matches only rows whose
                // unit id is empty.
                queryParameter.Add("@STOREROOMID", storeroomId);

                // No table name is passed, as in FindOfficeMaterialDetailInfo.
                data.ExecuteDataset(StrSql, queryParameter, ds);
                return ds;
            }
            catch (Exception exception)
            {
                // This wraps the error the same way as the other methods.
                throw new LogonException(exception.Message, exception);
            }

        }


        //查询医药材出库明细                  
        public DataSet FindOfficeMaterialDetailInfoByAcceptUnitId(string StartTime, string EndTime, string acceptUnitId)
        {
            // FindOfficeMaterialDetailInfoByAcceptUnitId lists net '医材' quantities and money
            // received by one office, broken down by issuing storeroom and by item detail at each
            // price level.
            string StrSql = "";
            DataSet ds = new DataSet();
            try
            {
                QueryParameterCollection queryParameter = new QueryParameterCollection();
                // The output OFFICEID and OFFICE come from alias T, the issuing storeroom. The
                // filter @OFFICEID is on the receiving side (ACCEPTUNITID or DEPARTMENTID). This
                // reverses the roles seen in FindOfficeMaterialDetailInfo. No OFFICETYPE exclusion
                // is written here. The cost term is computed without the double() conversion that
                // the other '医材' detail query uses. HAVING SUM(AMOUNT) <> 0 again hides groups
                // whose issues and returns cancel out.
                StrSql = "SELECT OFFICEID,OFFICE,LEECHDOMDETAILNO,TRADENAME,SPECS,UNIT,BUYPRICE,WHOLESALEPRICE, RETAILPRICE,"+
                    "SUM(AMOUNT)  AMOUNT,SUM(MONEY)  MONEY,SUM(GXCJ)  GXCJ FROM ("+
                    " SELECT T.OFFICEID,T.OFFICE,TD.LEECHDOMDETAILNO,TD.TRADENAME,TD.SPECS,TD.UNIT,TL.BUYPRICE,"+
                    "TL.WHOLESALEPRICE, TL.RETAILPRICE,SUM(TL.AMOUNT)  AMOUNT,"+
                    "SUM(TL.MONEY)  MONEY,SUM(TL.MONEY) - SUM(TL.BUYPRICE/TD.CHANGERATIO*TL.AMOUNT)"+
                    "  GXCJ FROM T_OUT_STOREROOM  TS,T_OUTLIST_STOREROOM  TL,T_CODEX  TC,T_CODEX_DETAIL"+
                    "  TD,T_OFFICE,T_OFFICE T WHERE TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TC.LEECHDOMNO"+
                    " = TD.LEECHDOMNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TS.ACCEPTUNITID"+
                    " = T_OFFICE.OFFICEID AND TS.OUTUNITID = T.OFFICEID AND TC.LEECHDOMCLASS = '医材' "+
                    "AND TS.AUDITINGTIME >= @STARTTIME AND TS.AUDITINGTIME < @ENDTIME AND TS.ACCEPTUNITID = @OFFICEID "+
                    "AND TS.OUTSTORAGESTATE = 1 GROUP BY T.OFFICEID,T.OFFICE,TD.LEECHDOMDETAILNO,TD.TRADENAME,TD.SPECS,"+
                    "TD.UNIT,TL.BUYPRICE,TL.WHOLESALEPRICE,"+
                    "\tTL.RETAILPRICE UNION ALL SELECT  T.OFFICEID,T.OFFICE,TD.LEECHDOMDETAILNO,TD.TRADENAME,TD.SPECS,TD.UNIT,TL.BUYPRICE,TL.WHOLESALEPRICE, "+
                    "TL.RETAILPRICE,-1*SUM(TL.WITHDRAWAMOUNT)  AMOUNT,-1*SUM(TL.MONEY)  MONEY,"+
                    "-1*(SUM(TL.MONEY) - SUM(TL.BUYPRICE/TD.CHANGERATIO*TL.WITHDRAWAMOUNT))"+
                    "  GXCJ FROM T_WITHDRAW_LEECHDOM  TW,T_LISTWITH_LEECHDOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,"+
                    "T_OFFICE,T_OFFICE T WHERE (TW.WITHDRAWMODE = '科室退货' OR TW.WITHDRAWMODE = '药房退货') AND "+
                    "TW.WITHDRAWNO = TL.WITHDRAWNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO"+
                    " = TD.LEECHDOMNO AND TC.LEECHDOMCLASS = '医材' AND TW.DEPARTMENTID = T_OFFICE.OFFICEID AND "+
                    "TW.WITHDRAWUNITID = T.OFFICEID AND TW.AUDITINGTIME >= @STARTTIME AND TW.AUDITINGTIME < @ENDTIME"+
                    " AND TW.DEPARTMENTID = @OFFICEID AND TW.WITHDRAWSTATE = 1 GROUP BY T.OFFICEID,T.OFFICE,TD.LEECHDOMDETAILNO,"+
                    "TD.TRADENAME,TD.SPECS,TD.UNIT,TL.BUYPRICE,TL.WHOLESALEPRICE,"+
                    "\tTL.RETAILPRICE )T GROUP BY OFFICEID,OFFICE,LEECHDOMDETAILNO,TRADENAME,SPECS,UNIT,BUYPRICE,WHOLESALEPRICE,"+
                    "RETAILPRICE HAVING SUM(AMOUNT) <> 0 ORDER BY OFFICE,TRADENAME";
                //按总库出库统计, 明细 

                queryParameter.Add("@STARTTIME", StartTime);
                queryParameter.Add("@ENDTIME", EndTime);
                // The receiving office id is bound under the name @OFFICEID, because that is the
                // placeholder the SQL text uses. Renaming either side alone would leave the
                // parameter unmatched.
                queryParameter.Add("@OFFICEID", acceptUnitId);
                // No table name is passed, as with the other detail queries.
                data.ExecuteDataset(StrSql, queryParameter, ds);
                return ds;
            }

            catch (Exception exception)
            {
                // This wraps the error the same way as the other methods.
                throw new LogonException(exception.Message, exception);
            }
        }
    }
}
