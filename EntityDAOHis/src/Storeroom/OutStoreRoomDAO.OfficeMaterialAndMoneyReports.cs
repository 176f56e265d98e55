/*
 * Runs the outbound-storeroom report queries: each method builds one SQL string, binds its values
 * into a QueryParameterCollection, and fills a new DataSet through the data member's
 * ExecuteDataset. The methods share no state besides that member and can be called in any order.
 * Most reports net returns against issues: a UNION ALL puts negated return sums beside issue sums,
 * and an outer query regroups both. Any exception, from parsing or from the database, is rethrown
 * as LogonException with the original as its inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.Storeroom
{
    ///<summary>
    ///创建表格T_OUT_STOREROOM相应的数据访问对象。
    ///</summary>
    public partial class OutStoreRoomDAO : IEntityDAO
    {
        /// <summary>
        /// 查询可以移交的材料
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet FindOutStoreroomInfo(string storeroomId, string startTime, string endTime)
        {
            string strSql = string.Empty;
            try
            {
                DataSet dataSet = new DataSet();

                // Joins T_OFFICE twice: TF1 supplies the accepting office's name and type, and TF2
                // supplies the issuing unit's type. Only slips with OUTSTORAGESTATE 0 and mode
                // '领用' or '代发' are kept, whereas the other reports here read state 1. The date
                // range is half-open, start included and end excluded, and the newest slips come
                // first.
                strSql = "SELECT T.*,TF1.OFFICE  ACCEPTOFFICE,TF1.OFFICETYPE  ACCEPTOFFICETYPE,"
                    + "TF2.OFFICETYPE  OUTOFFICETYPE FROM T_OUT_STOREROOM T,"
                    + "T_OFFICE  TF1,T_OFFICE  TF2 WHERE T.OUTUNITID = @OUTUNITID AND "
                    + "T.OUTSTORAGESTATE = 0 AND T.ACCEPTUNITID = TF1.OFFICEID AND (T.OUTSTORAGEMODE = '领用' OR T.OUTSTORAGEMODE = '代发') AND "
                    + "T.OUTUNITID = TF2.OFFICEID AND T.OUTSTORAGEDATE >= @STARTTIME AND "
                    + "T.OUTSTORAGEDATE < @ENDTIME ORDER BY OUTSTORAGEDATE DESC";

                // The parameter names added here must match the @ placeholders in the SQL above.
                QueryParameterCollection queryParamCollection = new QueryParameterCollection();
                queryParamCollection.Add("@OUTUNITID", storeroomId);
                // Convert.ToDateTime parses with the current culture. A malformed or empty string
                // throws FormatException, which the catch below wraps, and a null string becomes
                // DateTime.MinValue.
                queryParamCollection.Add("@STARTTIME", Convert.ToDateTime(startTime));
                queryParamCollection.Add("@ENDTIME", Convert.ToDateTime(endTime));
                // Fills the result under the table name "T_OUT_STOREROOM1", so callers must look
                // it up by that name.
                data.ExecuteDataset(strSql, queryParamCollection, dataSet, "T_OUT_STOREROOM1");

                return dataSet;
            }
            catch (Exception e)
            {
                // Only the message and inner exception are kept; the original exception type is
                // replaced by LogonException.
                throw new LogonException(e.Message, e);
            }
        }

        //查询科室物料明细
        public DataSet FindOfficeGetMeterialDetail(string StartTime, string EndTime, string acceptOfficeid, string storeRoomid, string repocity)
        {
            string strSql = "";
            DataSet dataSet = new DataSet();
            try
            {
                QueryParameterCollection queryParam = new QueryParameterCollection();
                // The inner query's first branch sums audited (state 1) issues of class '医材' from
                // the given storeroom, one row per accepting office, item and buy/wholesale/retail
                // price triple. APPENDPRICE is summed as AMOUNT times the item's APPENDPRICE.
                // Example: 10 units at an APPENDPRICE of 2 gives 20.
                strSql = "SELECT OFFICEID,OFFICE,LEECHDOMDETAILNO,TRADENAME,SPECS,UNIT,BUYPRICE,WHOLESALEPRICE, RETAILPRICE,"
                    + "SUM(AMOUNT)  AMOUNT,SUM(MONEY)  MONEY,"
                    + "SUM(APPENDPRICE)  APPENDPRICE "
                    + "FROM ( SELECT T_OFFICE.OFFICEID,T_OFFICE.OFFICE,TD.LEECHDOMDETAILNO,TD.TRADENAME,"
                    + "TD.SPECS,TD.UNIT,TL.BUYPRICE,TL.WHOLESALEPRICE, "
                    + "TL.RETAILPRICE,SUM(TL.AMOUNT)  AMOUNT,"
                    + "SUM(TL.MONEY)  MONEY,SUM(TL.AMOUNT*TD.APPENDPRICE)  APPENDPRICE "
                    + "FROM T_OUT_STOREROOM  TS,T_OUTLIST_STOREROOM  TL,"
                    + "T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE,T_OFFICE T WHERE "
                    + "TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TC.LEECHDOMNO = "
                    + "TD.LEECHDOMNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND "
                    + "TL.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TS.ACCEPTUNITID = "
                    + "T_OFFICE.OFFICEID AND TS.OUTUNITID = T.OFFICEID AND "
                    + "TC.LEECHDOMCLASS = '医材' AND TS.AUDITINGTIME >= @STARTTIME AND TS.AUDITINGTIME "
                    + "< @ENDTIME AND TS.OUTUNITID = @STOREROOMID AND TS.OUTSTORAGESTATE = 1";
                // An empty string means no office filter. The same test appends the matching
                // condition to the return branch and binds @OFFICEID, so the SQL and the
                // parameters stay in step.
                if (acceptOfficeid != "")
                {
                    strSql += " AND TS.ACCEPTUNITID=@OFFICEID";
                }
                // Filters on TC.RECIPROCITY only when a value is given; the return branch repeats
                // this test so both halves of the union filter the same way.
                if (repocity != "")
                {
                    strSql += " AND TC.RECIPROCITY=@RECIPROCITY";
                }
                // The first branch's GROUP BY is appended only after the optional filters, which
                // is why the SQL is built in pieces. The same piece starts the UNION ALL return
                // branch. That branch covers '科室退货' and '药房退货' returns in state 1 and negates
                // quantity, money and append price. TW.DEPARTMENTID takes the accepting office's
                // place, and TW.WITHDRAWUNITID is matched to the storeroom.
                strSql += " GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE,TD.LEECHDOMDETAILNO,TD.TRADENAME,"
                    + "TD.SPECS,TD.UNIT,TL.BUYPRICE,TL.WHOLESALEPRICE,"
                    + "\tTL.RETAILPRICE UNION ALL SELECT  T_OFFICE.OFFICEID,T_OFFICE.OFFICE,TD.LEECHDOMDETAILNO,TD.TRADENAME,"
                    + "TD.SPECS,TD.UNIT,TL.BUYPRICE,TL.WHOLESALEPRICE, "
                    + "TL.RETAILPRICE,-1*SUM(TL.WITHDRAWAMOUNT)  AMOUNT,"
                    + "-1*SUM(TL.MONEY)  MONEY,-SUM(TL.WITHDRAWAMOUNT*TD.APPENDPRICE)  APPENDPRICE "
                    + "FROM T_WITHDRAW_LEECHDOM  TW,T_LISTWITH_LEECHDOM  TL,"
                    + "T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE,T_OFFICE T WHERE "
                    + "(TW.WITHDRAWMODE = '科室退货' OR TW.WITHDRAWMODE = '药房退货') AND TW.WITHDRAWNO = TL.WITHDRAWNO "
                    + "AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TL.LEECHDOMNO=TD.LEECHDOMDETAILNO AND "
                    + "TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS = '医材' AND "
                    + "TW.DEPARTMENTID = T_OFFICE.OFFICEID AND TW.WITHDRAWUNITID = T.OFFICEID "
                    + "AND TW.AUDITINGTIME >= @STARTTIME AND TW.AUDITINGTIME < @ENDTIME AND TW.WITHDRAWUNITID = "
                    + "@STOREROOMID "
                    + "AND TW.WITHDRAWSTATE = 1";
                // Office filter for the return branch, applied to the returning department.
                if (acceptOfficeid != "")
                {
                    strSql += " AND TW.DEPARTMENTID=@OFFICEID";
                }
                if (repocity != "")
                {
                    strSql += " AND TC.RECIPROCITY=@RECIPROCITY";
                }
                // Closes the derived table T and regroups issues with returns, so returns offset
                // issues. Example: 10 issued and 3 returned at the same prices gives AMOUNT 7,
                // while 5 issued and 5 returned sum to 0 and HAVING drops the row. An item
                // returned at prices different from its issue prices stays in its own negative
                // row.
                strSql += " GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE,TD.LEECHDOMDETAILNO,TD.TRADENAME,"
                    + "TD.SPECS,TD.UNIT,TL.BUYPRICE,TL.WHOLESALEPRICE,"
                    + "\tTL.RETAILPRICE "
                    + ")T GROUP BY OFFICEID,OFFICE,LEECHDOMDETAILNO,TRADENAME,SPECS,UNIT,BUYPRICE,WHOLESALEPRICE,"
                    + "\tRETAILPRICE HAVING SUM(AMOUNT) <> 0 ORDER BY OFFICE,TRADENAME";

                // Times are bound as the given strings without conversion, so their format must be
                // one the database can compare with AUDITINGTIME.
                queryParam.Add("@STARTTIME", StartTime);
                queryParam.Add("@ENDTIME", EndTime);
                queryParam.Add("@STOREROOMID", storeRoomid);
                // Optional parameters are bound only under the same test that appended their
                // conditions; if a condition is in the SQL, its value must be bound too.
                if (repocity != "")
                {
                    queryParam.Add("@RECIPROCITY", repocity);
                }
                if (acceptOfficeid != "")
                {
                    queryParam.Add("@OFFICEID", acceptOfficeid);
                }
                // No table name is passed here, unlike the other queries in this class.
                data.ExecuteDataset(strSql, queryParam, dataSet);
                return dataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        //查询物料汇总
        public DataSet FindOfficeGetMeterial(string StartTime, string EndTime, string storeRoomid, string recipocity)
        {
            string strSql = "";
            DataSet dataSet = new DataSet();
            try
            {
                QueryParameterCollection queryParam = new QueryParameterCollection();

                // Uses the same issue-minus-return scheme as FindOfficeGetMeterialDetail but joins
                // no office table. Quantities are therefore summed over all receiving offices, one
                // row per item and price triple.
                strSql =
             "SELECT LEECHDOMDETAILNO,TRADENAME,SPECS,UNIT,BUYPRICE,WHOLESALEPRICE, RETAILPRICE," +
             "SUM(AMOUNT)  AMOUNT,SUM(MONEY)  MONEY,"
             + "SUM(APPENDPRICE)  APPENDPRICE "

             //出库单体现
             + "FROM ( SELECT "
             + "TD.LEECHDOMDETAILNO,TD.TRADENAME,"
             + "TD.SPECS,TD.UNIT,TL.BUYPRICE,TL.WHOLESALEPRICE, "
             + "TL.RETAILPRICE,SUM(TL.AMOUNT)  AMOUNT,"
             + "SUM(TL.MONEY)  MONEY,SUM(TL.AMOUNT*TD.APPENDPRICE)  APPENDPRICE "
             + "FROM T_OUT_STOREROOM  TS,T_OUTLIST_STOREROOM  TL,"
             + "T_CODEX  TC,T_CODEX_DETAIL  TD WHERE "
             + "TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TC.LEECHDOMNO = "
             + "TD.LEECHDOMNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND "
             + "TL.LEECHDOMNO=TD.LEECHDOMDETAILNO AND "
             + "TC.LEECHDOMCLASS = '医材' AND TS.AUDITINGTIME >= @STARTTIME AND TS.AUDITINGTIME "
             + "< @ENDTIME AND TS.OUTUNITID = @STOREROOMID AND TS.OUTSTORAGESTATE = 1";
                // An empty recipocity skips the RECIPROCITY filter; the same test is repeated for
                // the return branch and for the parameter binding.
                if (recipocity != "")
                {
                    strSql += " AND TC.RECIPROCITY=@RECIPROCITY";
                }
                // The return branch has no department filter, so every '科室退货' or '药房退货' return to
                // this storeroom in the period offsets the issues.
                strSql += " GROUP BY "
                + "TD.LEECHDOMDETAILNO,TD.TRADENAME,"
                + "TD.SPECS,TD.UNIT,TL.BUYPRICE,TL.WHOLESALEPRICE,"
                + "\tTL.RETAILPRICE "

                //退货单体现
                + "UNION ALL SELECT  "
                + "TD.LEECHDOMDETAILNO,TD.TRADENAME,"
                + "TD.SPECS,TD.UNIT,TL.BUYPRICE,TL.WHOLESALEPRICE, "
                + "TL.RETAILPRICE,-1*SUM(TL.WITHDRAWAMOUNT)  AMOUNT,"
                + "-1*SUM(TL.MONEY)  MONEY,-SUM(TL.WITHDRAWAMOUNT*TD.APPENDPRICE)  APPENDPRICE "
                + "FROM T_WITHDRAW_LEECHDOM  TW,T_LISTWITH_LEECHDOM  TL,"
                + "T_CODEX  TC,T_CODEX_DETAIL  TD WHERE "
                + "(TW.WITHDRAWMODE = '科室退货' OR TW.WITHDRAWMODE = '药房退货') AND TW.WITHDRAWNO = TL.WITHDRAWNO "
                + "AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TL.LEECHDOMNO=TD.LEECHDOMDETAILNO AND "
                + "TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS = '医材' AND "
                + "TW.AUDITINGTIME >= @STARTTIME AND TW.AUDITINGTIME < @ENDTIME AND TW.WITHDRAWUNITID = "
                + "@STOREROOMID "
                + "AND TW.WITHDRAWSTATE = 1";
                // RECIPROCITY filter for the return branch, matching the one in the issue branch.
                if (recipocity != "")
                {
                    strSql += " AND TC.RECIPROCITY=@RECIPROCITY";
                }
                // The outer HAVING drops items whose issues and returns cancel to zero quantity,
                // and the rows are sorted by trade name.
                strSql +=
                " GROUP BY "
                + "TD.LEECHDOMDETAILNO,TD.TRADENAME,"
                + "TD.SPECS,TD.UNIT,TL.BUYPRICE,TL.WHOLESALEPRICE,"
                + "\tTL.RETAILPRICE "
                + ")T GROUP BY LEECHDOMDETAILNO,TRADENAME,SPECS,UNIT,BUYPRICE,WHOLESALEPRICE,"
                + "\tRETAILPRICE HAVING SUM(AMOUNT) <> 0 ORDER BY TRADENAME";

                // Parameters are bound by name, so their order here need not follow the SQL.
                queryParam.Add("@STARTTIME", StartTime);
                queryParam.Add("@ENDTIME", EndTime);
                queryParam.Add("@STOREROOMID", storeRoomid);
                if (recipocity != "")
                {
                    queryParam.Add("@RECIPROCITY", recipocity);
                }
                // As with the detail query, no table name is passed.
                data.ExecuteDataset(strSql, queryParam, dataSet);
                return dataSet;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询各库房、科室的药库药品金额
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="office">SELECT方式标志:true-按科室查询;false-按库房查询</param>
        /// <param name="storeroomId">库房ID</param>
        /// <returns>如果是科室模式,返回库房号，库房名称，药品类型，剂型，营业金额，购进金额，批发进价金额；
        /// 如果是库房模式，返回库房号，库房名称，科室名称，药品类型，剂型，营业金额，购进金额，批发进价金额
        /// </returns>
        public DataSet FindLeechdomSum(String StartTime, String EndTime, bool office, string storeroomId)
        {
            String strSql = "";
            String strCondition1 = "";  //条件--出库库房条件
            String strCondition2 = "";  //条件--退库库房条件

            String strCondition4 = "";  //条件Office
            String strCondition5 = "";  //条件Office
            DataSet dataSet = new DataSet();//药品
            QueryParameterCollection queryParam = new QueryParameterCollection();//数据参数
            try
            {
                //库房ID
                if ("".Equals(storeroomId))
                {
                    // An empty storeroomId means every storeroom. Only the two storeroom-specific
                    // query shapes below concatenate these conditions; the all-storeroom shapes
                    // leave them out.
                    strCondition1 = "";
                    strCondition2 = "";
                }
                else
                {
                    strCondition1 = " AND TS.OUTUNITID = @STOREROOMID";
                    strCondition2 = " AND TW.WITHDRAWUNITID = @STOREROOMID";//退库
                }

                #region 科室 营业 退库(退药房)
                // Office mode drops receiving units whose type is 药库, 二级库 or 药房, checked on the
                // accepting office T2, and counts only '科室退货' returns. Storeroom mode below
                // applies no office-type filter and counts both return modes.
                if (office)
                {
                    strCondition4 = " AND T2.OFFICETYPE <> '药库' AND T2.OFFICETYPE <> '二级库' AND T2.OFFICETYPE <> '药房'";
                    strCondition5 = " AND TW.WITHDRAWMODE = '科室退货'";
                    if ("".Equals(storeroomId))
                    {
                        // Every storeroom and office are folded into the constant labels '全部库房'
                        // and '全部科室', one row per item class and dosage type. GRJMONEY is AMOUNT
                        // times BUYPRICE divided by CHANGERATIO; for example 20 × 50 / 10 = 100.
                        // PFJMONEY uses WHOLESALEPRICE the same way, while MONEY is summed as
                        // stored. Issues count with mode '领用' or an empty mode. The return branch
                        // joins no office, so only the '科室退货' mode limits it.
                        strSql = "SELECT '全部库房'  OUTUNITNAME,'全部科室'  ACCEPTUNIT,LEECHDOMCLASS,DOSAGETYPE,"
                           + "SUM(MONEY)  MONEY,SUM(GRJMONEY)  GRJMONEY,"
                           + "SUM(PFJMONEY)  PFJMONEY FROM ( "
                           + "SELECT TC.DOSAGETYPE,TC.LEECHDOMCLASS,"
                           + "SUM(DOUBLE(TL.AMOUNT * TL.BUYPRICE / TD.CHANGERATIO)) GRJMONEY,"
                           + "SUM(MONEY)  MONEY,SUM(DOUBLE(TL.AMOUNT * TL.WHOLESALEPRICE / TD.CHANGERATIO)) PFJMONEY "
                           + "FROM T_OUT_STOREROOM  TS,T_OUTLIST_STOREROOM  TL,"
                           + "T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  T2 WHERE "
                           + "TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TL.LEECHDOMNO = "
                           + "TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO  AND "
                           + "TS.ACCEPTUNITID=T2.OFFICEID  AND "
                           + "TS.OUTSTORAGESTATE = 1 "
                           + strCondition4
                           + " AND (TS.OUTSTORAGEMODE = '领用' OR TS.OUTSTORAGEMODE = '') AND TS.AUDITINGTIME >= @STARTTIME AND TS.AUDITINGTIME < @ENDTIME GROUP BY "
                           + "TC.DOSAGETYPE,TC.LEECHDOMCLASS UNION ALL SELECT TC.DOSAGETYPE,TC.LEECHDOMCLASS,"
                           + "-1 * SUM(DOUBLE(TL.WITHDRAWAMOUNT * TL.BUYPRICE / TD.CHANGERATIO)) GRJMONEY,"
                           + "(-1)*SUM(MONEY)  MONEY,-1*(SUM(DOUBLE(WITHDRAWAMOUNT*TL.WHOLESALEPRICE/CHANGERATIO))) PFJMONEY "

                           + "FROM T_WITHDRAW_LEECHDOM  TW,T_LISTWITH_LEECHDOM  TL,"
                           + "T_CODEX  TC,T_CODEX_DETAIL  TD WHERE "
                           + "TW.WITHDRAWNO = TL.WITHDRAWNO  AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND "
                           + "TC.LEECHDOMNO = TD.LEECHDOMNO"
                           + strCondition5
                           + " AND TW.AUDITINGTIME >= @STARTTIME AND TW.AUDITINGTIME < @ENDTIME GROUP BY TC.DOSAGETYPE,TC.LEECHDOMCLASS "
                           + ")T " +
                           " GROUP BY '全部库房','全部科室',LEECHDOMCLASS,DOSAGETYPE ORDER BY LEECHDOMCLASS";
                    }
                    else
                    {
                        // Restricts both branches to one storeroom and groups per issuing unit;
                        // the return branch maps WITHDRAWUNITID and its office name onto OUTUNITID
                        // and OUTUNITNAME. The inner return GROUP BY also splits by DEPARTMENTID,
                        // a column it does not select, and the outer query merges those rows
                        // again.
                        strSql = "SELECT DOSAGETYPE,OUTUNITID,OUTUNITNAME,'全部科室'  ACCEPTUNIT,LEECHDOMCLASS,"
                        + "SUM(MONEY)  MONEY,SUM(GRJMONEY)  GRJMONEY,"
                        + "SUM(PFJMONEY)  PFJMONEY FROM ( "
                        + "SELECT TC.DOSAGETYPE,OUTUNITID,T1.OFFICE  OUTUNITNAME,"
                        + "TC.LEECHDOMCLASS,"
                        + "SUM(DOUBLE(TL.AMOUNT * TL.BUYPRICE / TD.CHANGERATIO)) GRJMONEY,"
                        + "SUM(MONEY)  MONEY,SUM(DOUBLE(TL.AMOUNT * TL.WHOLESALEPRICE / TD.CHANGERATIO)) PFJMONEY "
                        + "FROM T_OUT_STOREROOM  TS,T_OUTLIST_STOREROOM  TL,"
                        + "T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  T1,T_OFFICE  T2 WHERE "
                        + "TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TL.LEECHDOMNO = "
                        + "TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO  AND "
                        + "TS.OUTUNITID=T1.OFFICEID AND TS.ACCEPTUNITID=T2.OFFICEID  AND "
                        + "TS.OUTSTORAGESTATE = 1 "
                        + strCondition1 + strCondition4
                        + " AND (TS.OUTSTORAGEMODE = '领用' OR TS.OUTSTORAGEMODE = '') AND TS.AUDITINGTIME >= @STARTTIME AND TS.AUDITINGTIME < @ENDTIME GROUP BY "
                        + "TC.DOSAGETYPE,OUTUNITID,T1.OFFICE,TC.LEECHDOMCLASS UNION ALL "

                        + "SELECT TC.DOSAGETYPE,WITHDRAWUNITID  OUTUNITID,T2.OFFICE  OUTUNITNAME,"
                         + "TC.LEECHDOMCLASS,"
                         + "-1 * SUM(DOUBLE(TL.WITHDRAWAMOUNT * TL.BUYPRICE / TD.CHANGERATIO)) GRJMONEY,"
                         + "(-1)*SUM(MONEY)  MONEY,-1*(SUM(DOUBLE(WITHDRAWAMOUNT*TL.WHOLESALEPRICE/CHANGERATIO))) PFJMONEY "

                         + "FROM T_WITHDRAW_LEECHDOM  TW,T_LISTWITH_LEECHDOM  TL,T_OFFICE T2,"
                         + "T_CODEX  TC,T_CODEX_DETAIL  TD WHERE "
                         + "TW.WITHDRAWNO = TL.WITHDRAWNO AND TW.WITHDRAWUNITID=T2.OFFICEID  AND "
                         + "TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO"
                         + strCondition2 + strCondition5
                         + " AND TW.AUDITINGTIME >= @STARTTIME AND TW.AUDITINGTIME < @ENDTIME GROUP BY TC.DOSAGETYPE,WITHDRAWUNITID,T2.OFFICE,DEPARTMENTID,TC.LEECHDOMCLASS "
                         + ")T  GROUP BY DOSAGETYPE,OUTUNITID,OUTUNITNAME,'全部科室',LEECHDOMCLASS ORDER BY OUTUNITID,LEECHDOMCLASS";
                    }
                }
                #endregion
                #region 库房代发
                else
                {
                    // Storeroom mode groups by the receiving office. Each return's DEPARTMENTID
                    // fills the ACCEPTUNITID column so it nets against issues to that office.
                    if ("".Equals(storeroomId))
                    {
                        // All storerooms fall under '全部库房', giving one row per receiving office,
                        // item class and dosage type, sorted by office name then class.
                        strSql = "SELECT DOSAGETYPE,'全部库房'  OUTUNITNAME,ACCEPTUNITID,ACCEPTUNIT,LEECHDOMCLASS,"
                        + "SUM(MONEY)  MONEY,SUM(GRJMONEY)  GRJMONEY,"
                        + "SUM(PFJMONEY)  PFJMONEY FROM ( "
                        + "SELECT TC.DOSAGETYPE,ACCEPTUNITID,T2.OFFICE  ACCEPTUNIT,TC.LEECHDOMCLASS,"
                        + "SUM(DOUBLE(TL.AMOUNT * TL.BUYPRICE / TD.CHANGERATIO)) GRJMONEY,"
                        + "SUM(MONEY)  MONEY,SUM(DOUBLE(TL.AMOUNT * TL.WHOLESALEPRICE / TD.CHANGERATIO)) PFJMONEY "
                        + "FROM T_OUT_STOREROOM  TS,T_OUTLIST_STOREROOM  TL,"
                        + "T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  T2 WHERE "
                        + "TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TL.LEECHDOMNO = "
                        + "TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO  AND "
                        + "TS.ACCEPTUNITID=T2.OFFICEID  AND "
                        + "TS.OUTSTORAGESTATE = 1 "
                        + " AND (TS.OUTSTORAGEMODE = '领用' OR TS.OUTSTORAGEMODE = '') AND TS.AUDITINGTIME >= @STARTTIME AND TS.AUDITINGTIME < @ENDTIME GROUP BY "
                        + "TC.DOSAGETYPE,ACCEPTUNITID,T2.OFFICE,TC.LEECHDOMCLASS UNION ALL "

                        + "SELECT TC.DOSAGETYPE,DEPARTMENTID  ACCEPTUNITID,T1.OFFICE  ACCEPTUNIT,"
                         + "TC.LEECHDOMCLASS,"
                         + "-1 * SUM(DOUBLE(TL.WITHDRAWAMOUNT * TL.BUYPRICE / TD.CHANGERATIO)) GRJMONEY,"
                         + "(-1)*SUM(MONEY)  MONEY,-1*(SUM(DOUBLE(WITHDRAWAMOUNT*TL.WHOLESALEPRICE/CHANGERATIO))) PFJMONEY "

                         + "FROM T_WITHDRAW_LEECHDOM  TW,T_LISTWITH_LEECHDOM  TL,T_OFFICE T1,"
                         + "T_CODEX  TC,T_CODEX_DETAIL  TD WHERE "
                         + "TW.WITHDRAWNO = TL.WITHDRAWNO AND TW.DEPARTMENTID =T1.OFFICEID  AND "
                         + "TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND "
                         + "(TW.WITHDRAWMODE = '科室退货' OR TW.WITHDRAWMODE = '药房退货')"
                         + " AND TW.AUDITINGTIME >= @STARTTIME AND TW.AUDITINGTIME < @ENDTIME GROUP BY TC.DOSAGETYPE,DEPARTMENTID,T1.OFFICE,TC.LEECHDOMCLASS "
                         + ")T  GROUP BY DOSAGETYPE,'全部库房',ACCEPTUNITID,ACCEPTUNIT,LEECHDOMCLASS ORDER BY ACCEPTUNIT,LEECHDOMCLASS";
                    }
                    else
                    {
                        // One row per issuing unit, receiving office, class and dosage type for
                        // one storeroom. In the return branch, T2 is the returning storeroom,
                        // placed in the OUTUNIT columns, and T1 is the department, placed in the
                        // ACCEPTUNIT columns.
                        strSql = "SELECT DOSAGETYPE,OUTUNITID,OUTUNITNAME,ACCEPTUNITID,ACCEPTUNIT,LEECHDOMCLASS,"
                        + "SUM(MONEY)  MONEY,SUM(GRJMONEY)  GRJMONEY,"
                        + "SUM(PFJMONEY)  PFJMONEY FROM ( "
                        + "SELECT TC.DOSAGETYPE,OUTUNITID,T1.OFFICE  OUTUNITNAME,"
                        + "ACCEPTUNITID,T2.OFFICE  ACCEPTUNIT,TC.LEECHDOMCLASS,"
                        + "SUM(DOUBLE(TL.AMOUNT * TL.BUYPRICE / TD.CHANGERATIO)) GRJMONEY,"
                        + "SUM(MONEY)  MONEY,SUM(DOUBLE(TL.AMOUNT * TL.WHOLESALEPRICE / TD.CHANGERATIO)) PFJMONEY "
                        + "FROM T_OUT_STOREROOM  TS,T_OUTLIST_STOREROOM  TL,"
                        + "T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE  T1,T_OFFICE  T2 WHERE "
                        + "TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TL.LEECHDOMNO = "
                        + "TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO  AND "
                        + "TS.OUTUNITID=T1.OFFICEID AND TS.ACCEPTUNITID=T2.OFFICEID  AND "
                        + "TS.OUTSTORAGESTATE = 1 "
                        + strCondition1
                        + " AND (TS.OUTSTORAGEMODE = '领用' OR TS.OUTSTORAGEMODE = '') AND TS.AUDITINGTIME >= @STARTTIME AND TS.AUDITINGTIME < @ENDTIME GROUP BY "
                        + "TC.DOSAGETYPE,OUTUNITID,T1.OFFICE,ACCEPTUNITID,T2.OFFICE,TC.LEECHDOMCLASS UNION ALL "

                        + "SELECT TC.DOSAGETYPE,WITHDRAWUNITID  OUTUNITID,T2.OFFICE  OUTUNITNAME,"
                         + "DEPARTMENTID  ACCEPTUNITID,T1.OFFICE  ACCEPTUNIT,TC.LEECHDOMCLASS,"
                         + "-1 * SUM(DOUBLE(TL.WITHDRAWAMOUNT * TL.BUYPRICE / TD.CHANGERATIO)) GRJMONEY,"
                         + "(-1)*SUM(MONEY)  MONEY,-1*(SUM(DOUBLE(WITHDRAWAMOUNT*TL.WHOLESALEPRICE/CHANGERATIO))) PFJMONEY "

                         + "FROM T_WITHDRAW_LEECHDOM  TW,T_LISTWITH_LEECHDOM  TL,T_OFFICE T1,T_OFFICE T2,"
                         + "T_CODEX  TC,T_CODEX_DETAIL  TD WHERE "
                         + "TW.WITHDRAWNO = TL.WITHDRAWNO AND TW.DEPARTMENTID =T1.OFFICEID AND TW.WITHDRAWUNITID=T2.OFFICEID  AND "
                         + "TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO"
                         + strCondition2 +
                         " AND (TW.WITHDRAWMODE = '科室退货' OR TW.WITHDRAWMODE = '药房退货')"
                         + " AND TW.AUDITINGTIME >= @STARTTIME AND TW.AUDITINGTIME < @ENDTIME GROUP BY TC.DOSAGETYPE,WITHDRAWUNITID,T2.OFFICE,DEPARTMENTID,T1.OFFICE,TC.LEECHDOMCLASS "
                         + ")T  GROUP BY DOSAGETYPE,OUTUNITID,OUTUNITNAME,ACCEPTUNITID,ACCEPTUNIT,LEECHDOMCLASS ORDER BY ACCEPTUNIT,LEECHDOMCLASS";
                    }
                }
                #endregion

                // @STOREROOMID is bound even when storeroomId is empty and the chosen SQL never
                // uses it. The times are passed as strings.
                queryParam.Add("@STOREROOMID", storeroomId);
                queryParam.Add("@STARTTIME", StartTime);
                queryParam.Add("@ENDTIME", EndTime);
                // The result table is named "T_OUT_STOREROOM", whichever of the four query shapes
                // ran.
                data.ExecuteDataset(strSql, queryParam, dataSet, "T_OUT_STOREROOM");

                return dataSet;
            }
            catch (Exception e)
            {
                // Failures in building or running the query are rethrown as LogonException.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询020101申请入库查询报表
        /// </summary>
        /// <param name="AcceptOfficeID"></param>
        /// <param name="leechdomType"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        public DataSet QueryLeechdomApplyInRecord(string AcceptOfficeID, string leechdomType, string startTime, string endTime)
        {
            try
            {
                string SQLstr = "";
                // The placeholders use ':' rather than '@' and must match the names added below.
                // Rows are filtered by accepting office, by item class equal to leechdomType and
                // by OUTSTORAGEDATE in a half-open range, but not by OUTSTORAGESTATE, which is
                // returned as a column instead. Amount and money are summed per distinct
                // combination of the other columns, so the same item on two dates or with
                // different handlers gives two rows. Rows are sorted by date, newest first, then
                // by trade name.
                SQLstr = " SELECT T_OFFICE.OFFICE,T_CODEX_DETAIL.TRADENAME,  T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.UNIT,  T_OUT_STOREROOM.OUTSTORAGEDATE,T_OUT_STOREROOM.ACCEPTPERSON,  T_OUT_STOREROOM.ACCOUNTANT,T_OUT_STOREROOM.OUTSTORAGEPERSON,  T_OUTLIST_STOREROOM.BUYPRICE,T_OUTLIST_STOREROOM.WHOLESALEPRICE,  T_OUTLIST_STOREROOM.RETAILPRICE,SUM(T_OUTLIST_STOREROOM.AMOUNT)  AMOUNT,  SUM(T_OUTLIST_STOREROOM.MONEY)  MONEY,T_OUT_STOREROOM.OUTSTORAGESTATE,  T_CODEX_DETAIL.BARCODE  FROM T_OUT_STOREROOM,T_OUTLIST_STOREROOM,T_OFFICE,T_CODEX,T_CODEX_DETAIL  WHERE T_OUT_STOREROOM.OUTSTORAGENO=T_OUTLIST_STOREROOM.OUTSTORAGENO  AND T_OUT_STOREROOM.ACCEPTUNITID=T_OFFICE.OFFICEID AND T_OUT_STOREROOM.ACCEPTUNITID=:ACCEPTUNITID AND T_OUTLIST_STOREROOM.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO  AND T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO  AND T_CODEX.LEECHDOMCLASS=:LEECHDOMCLASS  AND T_OUT_STOREROOM.OUTSTORAGEDATE>=:STARTTIME AND T_OUT_STOREROOM.OUTSTORAGEDATE<:ENDTIME GROUP BY T_OFFICE.OFFICE,T_CODEX_DETAIL.TRADENAME,  T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.UNIT,  T_OUT_STOREROOM.OUTSTORAGEDATE,T_OUT_STOREROOM.ACCEPTPERSON,  T_OUT_STOREROOM.ACCOUNTANT,T_OUT_STOREROOM.OUTSTORAGEPERSON,  T_OUTLIST_STOREROOM.BUYPRICE,T_OUTLIST_STOREROOM.WHOLESALEPRICE,  T_OUTLIST_STOREROOM.RETAILPRICE,T_OUT_STOREROOM.OUTSTORAGESTATE,T_CODEX_DETAIL.BARCODE  ORDER BY T_OUT_STOREROOM.OUTSTORAGEDATE DESC,T_CODEX_DETAIL.TRADENAME ";

                // The initial capacity of 4 matches the four parameters added next.
                QueryParameterCollection queryPara = new QueryParameterCollection(4);
                queryPara.Add(":LEECHDOMCLASS", leechdomType);
                queryPara.Add(":ACCEPTUNITID", AcceptOfficeID);
                queryPara.Add(":STARTTIME", startTime);
                queryPara.Add(":ENDTIME", endTime);
                DataSet retDataset = new DataSet();
                // Fills the result under the table name "T_OUTLIST_STOREROOM".
                data.ExecuteDataset(SQLstr, queryPara, retDataset, "T_OUTLIST_STOREROOM");
                return retDataset;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
