/*
 * Builds report SQL for storeroom issue totals from colon-prefixed named parameters, runs it
 * through the class's data field with ExecuteDataset, and returns the filled DataSet.
 * FindStockUnitSellCollectionReport picks one of six query texts by dispensing scope and drug
 * class, and totals dispensed money per stock unit. FindMaterialOutStoreroomSumInfo totals '医材'
 * issues and returns per receiving office or outside-sale unit. getMateriaSumInfoByLeechdomuse
 * totals '医材' issues and returns per office, filtered by a caller-supplied list of use values.
 * Each method rethrows any failure as LogonException, keeping the message and the inner exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;

namespace EntityDAO.His.Storeroom
{
    /// <summary>
    /// 药库药剂出库数据操作类
    /// </summary>
    public partial class OutStoreRoomDAO : IEntityDAO
    {
        /// <summary>
        /// 统计计价发药金额按库房汇总
        /// </summary>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="findRange">查询范围：门诊，住院，全部</param>
        /// <param name="leechdomclass">开药类型</param>
        /// <param name="stockUnit">库房ID</param>
        /// <returns>DataSet</returns>
        public DataSet FindStockUnitSellCollectionReport(string startTime, string endTime, string findRange, string leechdomclass, string stockUnit)
        {
            // The whole method, including SQL assembly, sits in the try, so any failure reaches
            // the caller as LogonException with the original as its inner exception.
            try
            {
                // If findRange matches none of '门诊', '住院' or '全部', no branch runs and this empty
                // string is what gets executed.
                string sql = "";

                // Each scope-and-class pair gets its own full query text. Only the class filter
                // and the optional stock-unit clause differ inside a scope.
                if (findRange == "门诊")
                {
                    #region 查看门诊
                    // A specific class binds :LEECHDOMCLASS. The '全部' case instead excludes '医材'
                    // rows, so "all" here means every class except '医材'.
                    if (leechdomclass != "全部")
                    {
                        // Outpatient money is computed per detail row as
                        // LEECHDOMAMOUNT*RETAILPRICE, e.g. 3 units at 2.5 give 7.5, and summed per
                        // UNITNAME. TL links each detail row, by drug, batch and drugstore, to the
                        // stock unit that holds it.
                        sql = @" SELECT TS.UNITNAME,SUM(DD.LEECHDOMAMOUNT*DD.RETAILPRICE)  MONEY  
                                FROM D_ECIPE_MEDICINE  DE,D_ECIPE_DETAIL  DD,T_LISTDRUG_STORAGE  TL,T_STOCK_UNIT  TS  
                                ,T_CODEX  TC,T_CODEX_DETAIL  TD  
                                WHERE DE.DETAILACCOUNTID=DD.DETAILACCOUNTID 
                                  AND DE.LEECHDOMNO=DD.LEECHDOMNO  
                                  AND DD.LEECHDOMNO=TL.LEECHDOMNO 
                                  AND DD.BATCHSERIAL=TL.BATCHSERIAL  
                                  AND TD.LEECHDOMNO=TC.LEECHDOMNO AND DD.LEECHDOMNO=TD.LEECHDOMDETAILNO
                                  AND TC.LEECHDOMCLASS=:LEECHDOMCLASS  
                                  AND DD.DRUGSTOREID=TL.DRUGSTOREID AND TL.STOCKUNITID=TS.STOCKUNITID ";
                        // Appended before the date clause so it joins the WHERE conditions. It
                        // must use the same '全部' test as the parameter binding below, or the
                        // placeholder and the bound parameters will not match.
                        if (stockUnit != "全部") sql += " AND TS.STOCKUNITID=:STOCKUNIT";
                        // The date window is half-open: rows at STARTTIME are included and rows at
                        // ENDTIME are not. Only rows with SENDLEECHDOMMARK=1 count. HAVING drops
                        // units whose total is zero or negative, and the largest totals come
                        // first.
                        sql += @" AND DE.OPERATEDATE>=:STARTTIME AND DE.OPERATEDATE<:ENDTIME  AND DE.SENDLEECHDOMMARK=1  
                                GROUP BY TS.UNITNAME  
                                HAVING SUM(DD.LEECHDOMAMOUNT*DD.RETAILPRICE)>0  
                                ORDER BY SUM(DD.LEECHDOMAMOUNT*DD.RETAILPRICE) DESC ";
                    }
                    else
                    {
                        // Same outpatient query as the class-specific one, but it excludes '医材'
                        // instead of binding :LEECHDOMCLASS.
                        sql = @" SELECT TS.UNITNAME,SUM(DD.LEECHDOMAMOUNT*DD.RETAILPRICE)  MONEY  
                                FROM D_ECIPE_MEDICINE  DE,D_ECIPE_DETAIL  DD,T_LISTDRUG_STORAGE  TL,T_STOCK_UNIT  TS ,T_CODEX  TC,T_CODEX_DETAIL  TD
                                WHERE DE.DETAILACCOUNTID=DD.DETAILACCOUNTID 
                                  AND DE.LEECHDOMNO=DD.LEECHDOMNO  
                                  AND TC.LEECHDOMNO=TD.LEECHDOMNO AND TD.LEECHDOMDETAILNO=DD.LEECHDOMNO 
                                  AND DD.LEECHDOMNO=TL.LEECHDOMNO 
                                  AND DD.BATCHSERIAL=TL.BATCHSERIAL  
                                  AND TC.LEECHDOMCLASS<>'医材'
                                  AND DD.DRUGSTOREID=TL.DRUGSTOREID AND TL.STOCKUNITID=TS.STOCKUNITID ";
                        // Same stock-unit clause as the other branches. The parameter is bound
                        // later only under the same condition.
                        if (stockUnit != "全部") sql += " AND TS.STOCKUNITID=:STOCKUNIT";
                        sql += @" AND DE.OPERATEDATE>=:STARTTIME AND DE.OPERATEDATE<:ENDTIME  AND DE.SENDLEECHDOMMARK=1  
                                GROUP BY TS.UNITNAME  
                                HAVING SUM(DD.LEECHDOMAMOUNT*DD.RETAILPRICE)>0  
                                ORDER BY SUM(DD.LEECHDOMAMOUNT*DD.RETAILPRICE) DESC ";
                    }
                    #endregion
                }
                else if (findRange == "住院")
                {
                    #region 查看住院
                    // Inpatient money comes from two record/detail table pairs, H_INHOS… and
                    // H_LEAVEHOS…. Each pair is summed per unit, and the outer query adds the two
                    // partial sums together.
                    if (leechdomclass != "全部")
                    {
                        // Inner branches already group by UNITNAME. UNION ALL keeps both partial
                        // rows, and the outer GROUP BY adds them, e.g. 100 and 40 for the same
                        // unit give 140. HD.MONEY is taken as stored rather than computed from
                        // price and amount.
                        sql = @" SELECT UNITNAME,SUM(MONEY)  MONEY  
                                FROM  
                                (  SELECT TS.UNITNAME,SUM(HD.MONEY)  MONEY  
                                FROM H_INHOSLEECHDOM_RECORD  HR,H_INHOSLEECHDOM_DETAIL  HD,T_STOCK_UNIT  TS,T_LISTDRUG_STORAGE  TG,  
                                  T_CODEX  TC,T_CODEX_DETAIL  TD
                                WHERE HR.INHOSID=HD.INHOSID AND HR.CURRENTINHOSMARK=HD.CURRENTINHOSMARK AND HR.DETAILACCOUNTID=HD.DETAILACCOUNTID  
                                  AND HR.LEECHDOMNO=HD.LEECHDOMNO  
                                  AND HR.LEECHDOMNO=TG.LEECHDOMNO AND HD.LEECHDOMNO=TG.LEECHDOMNO AND HD.LEECHDOMBATCH=TG.BATCHSERIAL  
                                  AND HR.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TD.LEECHDOMNO=TC.LEECHDOMNO 
                                  AND TC.LEECHDOMCLASS=:LEECHDOMCLASS  
                                  AND TG.STOCKUNITID=TS.STOCKUNITID AND HR.SENDLEECHDOMMARK=1 ";
                        // The stock-unit clause is appended separately to each union branch, so
                        // :STOCKUNIT and the date placeholders appear twice in the final text,
                        // while each name is added to the parameter collection only once.
                        if (stockUnit != "全部") sql += " AND TS.STOCKUNITID=:STOCKUNIT";
                        sql += @" AND HR.OPERATEDATE>=:STARTTIME AND HR.OPERATEDATE<:ENDTIME  
                                GROUP BY TS.UNITNAME  
                                  UNION ALL  
                                SELECT TS.UNITNAME,SUM(HD.MONEY)  MONEY  
                                FROM H_LEAVEHOSLEECHDOM_RECORD  HR,H_LEAVEHOSLEECHDOM_DETAIL  HD,T_STOCK_UNIT  TS,T_LISTDRUG_STORAGE  TG,  
                                  T_CODEX  TC,T_CODEX_DETAIL  TD
                                WHERE HR.INHOSID=HD.INHOSID AND HR.CURRENTINHOSMARK=HD.CURRENTINHOSMARK AND HR.DETAILACCOUNTID=HD.DETAILACCOUNTID  
                                  AND HR.LEECHDOMNO=HD.LEECHDOMNO AND HR.LEECHDOMNO=TG.LEECHDOMNO AND HD.LEECHDOMNO=TG.LEECHDOMNO  AND HD.LEECHDOMBATCH=TG.BATCHSERIAL AND HR.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TD.LEECHDOMNO=TC.LEECHDOMNO  AND TC.LEECHDOMCLASS=:LEECHDOMCLASS
                                  AND TG.STOCKUNITID=TS.STOCKUNITID AND HR.SENDLEECHDOMMARK=1 ";
                        if (stockUnit != "全部") sql += " AND TS.STOCKUNITID=:STOCKUNIT";
                        // Closes the second branch and wraps both in the outer sum. The date
                        // window and the positive-total filter match the outpatient case.
                        sql += @" AND HR.OPERATEDATE>=:STARTTIME AND HR.OPERATEDATE<:ENDTIME  
                                GROUP BY TS.UNITNAME  
                                )  T  
                                GROUP BY T.UNITNAME  
                                HAVING SUM(T.MONEY)>0  
                                ORDER BY SUM(T.MONEY) DESC ";
                    }
                    else
                    {
                        // Inpatient counterpart of the '全部' case: both branches exclude '医材'
                        // rather than binding a class.
                        sql = @" SELECT UNITNAME,SUM(MONEY)  MONEY  
                                FROM  
                                (  SELECT TS.UNITNAME,SUM(HD.MONEY)  MONEY  
                                FROM H_INHOSLEECHDOM_RECORD  HR,H_INHOSLEECHDOM_DETAIL  HD,T_STOCK_UNIT  TS,T_LISTDRUG_STORAGE  TG 
                                  ,T_CODEX  TC,T_CODEX_DETAIL  TD
                                WHERE HR.INHOSID=HD.INHOSID AND HR.CURRENTINHOSMARK=HD.CURRENTINHOSMARK AND HR.DETAILACCOUNTID=HD.DETAILACCOUNTID  
                                  AND HR.LEECHDOMNO=HD.LEECHDOMNO AND TD.LEECHDOMNO=TC.LEECHDOMNO AND TD.LEECHDOMDETAILNO=HD.LEECHDOMNO
                                  AND HR.LEECHDOMNO=TG.LEECHDOMNO AND HD.LEECHDOMNO=TG.LEECHDOMNO  AND HD.LEECHDOMBATCH=TG.BATCHSERIAL 
                                  AND TG.STOCKUNITID=TS.STOCKUNITID AND HR.SENDLEECHDOMMARK=1 AND TC.LEECHDOMCLASS<>'医材'";
                        if (stockUnit != "全部") sql += " AND TS.STOCKUNITID=:STOCKUNIT";
                        sql += @" AND HR.OPERATEDATE>=:STARTTIME AND HR.OPERATEDATE<:ENDTIME  
                                GROUP BY TS.UNITNAME  
                                  UNION ALL  
                                SELECT TS.UNITNAME,SUM(HD.MONEY)  MONEY  
                                FROM H_LEAVEHOSLEECHDOM_RECORD  HR,H_LEAVEHOSLEECHDOM_DETAIL  HD,T_STOCK_UNIT  TS,T_LISTDRUG_STORAGE  TG 
                                  ,T_CODEX  TC,T_CODEX_DETAIL  TD
                                WHERE HR.INHOSID=HD.INHOSID AND HR.CURRENTINHOSMARK=HD.CURRENTINHOSMARK AND HR.DETAILACCOUNTID=HD.DETAILACCOUNTID  
                                  AND HR.LEECHDOMNO=HD.LEECHDOMNO AND HR.LEECHDOMNO=TG.LEECHDOMNO AND HD.LEECHDOMNO=TG.LEECHDOMNO  
                                  AND HD.LEECHDOMBATCH=TG.BATCHSERIAL AND TC.LEECHDOMNO=TD.LEECHDOMNO AND TD.LEECHDOMDETAILNO=HD.LEECHDOMNO 
                                  AND TG.STOCKUNITID=TS.STOCKUNITID AND HR.SENDLEECHDOMMARK=1  AND TC.LEECHDOMCLASS<>'医材'";
                        if (stockUnit != "全部") sql += " AND TS.STOCKUNITID=:STOCKUNIT";
                        sql += @" AND HR.OPERATEDATE>=:STARTTIME AND HR.OPERATEDATE<:ENDTIME  
                                GROUP BY TS.UNITNAME  
                                )  T  
                                GROUP BY T.UNITNAME  
                                HAVING SUM(T.MONEY)>0  
                                ORDER BY SUM(T.MONEY) DESC ";
                    }
                    #endregion
                }
                else if (findRange == "全部")
                {
                    #region 查看全部
                    // '全部' scope unions three sources: outpatient computed as amount times retail
                    // price, and the two inpatient pairs using stored MONEY. Each is pre-grouped
                    // per unit and re-summed outside.
                    if (leechdomclass != "全部")
                    {
                        // The outpatient branch comes first in the union. It applies its own
                        // SENDLEECHDOMMARK and date filters on DE before the inpatient branches
                        // are appended.
                        sql = @" SELECT T.UNITNAME,SUM(T.MONEY)  MONEY  
                                FROM ( SELECT TS.UNITNAME,SUM(DD.LEECHDOMAMOUNT*DD.RETAILPRICE)  MONEY  
                                FROM D_ECIPE_MEDICINE  DE,D_ECIPE_DETAIL  DD,T_LISTDRUG_STORAGE  TL,T_STOCK_UNIT  TS  
                                ,T_CODEX  TC,T_CODEX_DETAIL  TD  
                                WHERE DE.DETAILACCOUNTID=DD.DETAILACCOUNTID 
                                  AND DE.LEECHDOMNO=DD.LEECHDOMNO  
                                  AND DD.LEECHDOMNO=TL.LEECHDOMNO 
                                  AND DD.BATCHSERIAL=TL.BATCHSERIAL  
                                  AND TD.LEECHDOMNO=TC.LEECHDOMNO AND DD.LEECHDOMNO=TD.LEECHDOMDETAILNO
                                  AND TC.LEECHDOMCLASS=:LEECHDOMCLASS  AND DD.DRUGSTOREID=TL.DRUGSTOREID AND TL.STOCKUNITID=TS.STOCKUNITID ";
                        if (stockUnit != "全部") sql += " AND TS.STOCKUNITID=:STOCKUNIT";
                        // The outpatient branch's SENDLEECHDOMMARK filter is placed after the date
                        // clause, whereas the inpatient branches put it before the stock-unit
                        // clause. Any change must keep each branch's WHERE complete before its
                        // GROUP BY.
                        sql +=@" AND DE.OPERATEDATE>=:STARTTIME AND DE.OPERATEDATE<:ENDTIME  AND DE.SENDLEECHDOMMARK=1  
                                GROUP BY TS.UNITNAME  
                                UNION ALL
                                SELECT TS.UNITNAME,SUM(HD.MONEY)  MONEY  
                                FROM H_INHOSLEECHDOM_RECORD  HR,H_INHOSLEECHDOM_DETAIL  HD,T_STOCK_UNIT  TS,T_LISTDRUG_STORAGE  TG,  
                                  T_CODEX  TC,T_CODEX_DETAIL  TD
                                WHERE HR.INHOSID=HD.INHOSID AND HR.CURRENTINHOSMARK=HD.CURRENTINHOSMARK AND HR.DETAILACCOUNTID=HD.DETAILACCOUNTID  
                                  AND HR.LEECHDOMNO=HD.LEECHDOMNO  
                                  AND HR.LEECHDOMNO=TG.LEECHDOMNO AND HD.LEECHDOMNO=TG.LEECHDOMNO AND HD.LEECHDOMBATCH=TG.BATCHSERIAL  
                                  AND HR.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TD.LEECHDOMNO=TC.LEECHDOMNO 
                                  AND TC.LEECHDOMCLASS=:LEECHDOMCLASS  
                                  AND TG.STOCKUNITID=TS.STOCKUNITID AND HR.SENDLEECHDOMMARK=1 ";
                        if (stockUnit != "全部") sql += " AND TS.STOCKUNITID=:STOCKUNIT";
                        sql += @" AND HR.OPERATEDATE>=:STARTTIME AND HR.OPERATEDATE<:ENDTIME  
                                GROUP BY TS.UNITNAME  
                                  UNION ALL  
                                SELECT TS.UNITNAME,SUM(HD.MONEY)  MONEY  
                                FROM H_LEAVEHOSLEECHDOM_RECORD  HR,H_LEAVEHOSLEECHDOM_DETAIL  HD,T_STOCK_UNIT  TS,T_LISTDRUG_STORAGE  TG,  
                                  T_CODEX  TC,T_CODEX_DETAIL  TD
                                WHERE HR.INHOSID=HD.INHOSID AND HR.CURRENTINHOSMARK=HD.CURRENTINHOSMARK AND HR.DETAILACCOUNTID=HD.DETAILACCOUNTID  
                                  AND HR.LEECHDOMNO=HD.LEECHDOMNO AND HR.LEECHDOMNO=TG.LEECHDOMNO AND HD.LEECHDOMNO=TG.LEECHDOMNO  
                                  AND HD.LEECHDOMBATCH=TG.BATCHSERIAL AND HR.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TD.LEECHDOMNO=TC.LEECHDOMNO  
                                  AND TC.LEECHDOMCLASS=:LEECHDOMCLASS AND TG.STOCKUNITID=TS.STOCKUNITID AND HR.SENDLEECHDOMMARK=1 ";
                        if (stockUnit != "全部") sql += " AND TS.STOCKUNITID=:STOCKUNIT";
                        sql += @" AND HR.OPERATEDATE>=:STARTTIME AND HR.OPERATEDATE<:ENDTIME  
                                GROUP BY TS.UNITNAME 
                                ) T 
                                GROUP BY T.UNITNAME 
                                HAVING SUM(T.MONEY)>0 
                                ORDER BY SUM(T.MONEY) DESC ";
                    }
                    else
                    {
                        // Same three-source union as above, with '医材' excluded in every branch and
                        // no :LEECHDOMCLASS placeholder.
                        sql = @" SELECT T.UNITNAME,SUM(T.MONEY)  MONEY  
                                FROM ( SELECT TS.UNITNAME,SUM(DD.LEECHDOMAMOUNT*DD.RETAILPRICE)  MONEY  
                                FROM D_ECIPE_MEDICINE  DE,D_ECIPE_DETAIL  DD,T_LISTDRUG_STORAGE  TL,T_STOCK_UNIT  TS  
                                ,T_CODEX  TC,T_CODEX_DETAIL  TD
                                WHERE DE.DETAILACCOUNTID=DD.DETAILACCOUNTID 
                                  AND DE.LEECHDOMNO=DD.LEECHDOMNO  
                                  AND TC.LEECHDOMNO=TD.LEECHDOMNO AND DD.LEECHDOMNO=TD.LEECHDOMDETAILNO 
                                  AND DD.LEECHDOMNO=TL.LEECHDOMNO AND DD.BATCHSERIAL=TL.BATCHSERIAL
                                  AND TC.LEECHDOMCLASS<>'医材'
                                  AND DD.DRUGSTOREID=TL.DRUGSTOREID AND TL.STOCKUNITID=TS.STOCKUNITID ";
                        if (stockUnit != "全部") sql += " AND TS.STOCKUNITID=:STOCKUNIT";
                        sql += @" AND DE.OPERATEDATE>=:STARTTIME AND DE.OPERATEDATE<:ENDTIME  AND DE.SENDLEECHDOMMARK=1  
                                GROUP BY TS.UNITNAME  
                                UNION ALL
                                SELECT TS.UNITNAME,SUM(HD.MONEY)  MONEY  
                                FROM H_INHOSLEECHDOM_RECORD  HR,H_INHOSLEECHDOM_DETAIL  HD,T_STOCK_UNIT  TS,T_LISTDRUG_STORAGE  TG 
                                  ,T_CODEX  TC,T_CODEX_DETAIL  TD
                                WHERE HR.INHOSID=HD.INHOSID AND HR.CURRENTINHOSMARK=HD.CURRENTINHOSMARK AND HR.DETAILACCOUNTID=HD.DETAILACCOUNTID  
                                  AND TC.LEECHDOMNO=TD.LEECHDOMNO AND TD.LEECHDOMDETAILNO=HD.LEECHDOMNO
                                  AND HR.LEECHDOMNO=HD.LEECHDOMNO AND TC.LEECHDOMCLASS<>'医材'
                                  AND HR.LEECHDOMNO=TG.LEECHDOMNO AND HD.LEECHDOMNO=TG.LEECHDOMNO AND HD.LEECHDOMBATCH=TG.BATCHSERIAL 
                                  AND TG.STOCKUNITID=TS.STOCKUNITID AND HR.SENDLEECHDOMMARK=1 ";
                        if (stockUnit != "全部") sql += " AND TS.STOCKUNITID=:STOCKUNIT";
                        sql += @" AND HR.OPERATEDATE>=:STARTTIME AND HR.OPERATEDATE<:ENDTIME  
                                GROUP BY TS.UNITNAME  
                                  UNION ALL  
                                SELECT TS.UNITNAME,SUM(HD.MONEY)  MONEY  
                                FROM H_LEAVEHOSLEECHDOM_RECORD  HR,H_LEAVEHOSLEECHDOM_DETAIL  HD,T_STOCK_UNIT  TS,T_LISTDRUG_STORAGE  TG
                                  ,T_CODEX  TC,T_CODEX_DETAIL  TD
                                WHERE HR.INHOSID=HD.INHOSID AND HR.CURRENTINHOSMARK=HD.CURRENTINHOSMARK AND HR.DETAILACCOUNTID=HD.DETAILACCOUNTID  
                                  AND TC.LEECHDOMNO=TD.LEECHDOMNO AND TD.LEECHDOMDETAILNO=HD.LEECHDOMNO
                                  AND HR.LEECHDOMNO=HD.LEECHDOMNO AND HR.LEECHDOMNO=TG.LEECHDOMNO AND HD.LEECHDOMNO=TG.LEECHDOMNO  
                                  AND HD.LEECHDOMBATCH=TG.BATCHSERIAL AND TC.LEECHDOMCLASS<>'医材'
                                  AND TG.STOCKUNITID=TS.STOCKUNITID AND HR.SENDLEECHDOMMARK=1 ";
                        if (stockUnit != "全部") sql += " AND TS.STOCKUNITID=:STOCKUNIT";
                        sql += @" AND HR.OPERATEDATE>=:STARTTIME AND HR.OPERATEDATE<:ENDTIME  
                                GROUP BY TS.UNITNAME 
                                ) T 
                                GROUP BY T.UNITNAME 
                                HAVING SUM(T.MONEY)>0 
                                ORDER BY SUM(T.MONEY) DESC ";
                    }
                    #endregion
                }


                // Parameters are bound after the SQL text is final. The two dates are always
                // needed, because every branch filters by them.
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add(":STARTTIME", startTime);
                parameters.Add(":ENDTIME", endTime);
                // Mirrors the SQL choice exactly: a class other than '全部' is the only case whose
                // text contains :LEECHDOMCLASS.
                if (leechdomclass != "全部")
                {
                    parameters.Add(":LEECHDOMCLASS", leechdomclass);
                }
                // Same condition as every stock-unit clause appended above, so the placeholder and
                // the parameter are present together or not at all.
                if (stockUnit != "全部")
                {
                    parameters.Add(":STOCKUNIT", stockUnit);
                }

                DataSet dataset = new DataSet();
                // The result fills the new DataSet passed in. Its columns are UNITNAME and MONEY
                // in every branch.
                data.ExecuteDataset(sql, parameters, dataset);
                return dataset;
            }
            catch (Exception e)
            {
                // Only the message and inner exception are kept. Callers catch LogonException, not
                // the database error type.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 统计各科室领用及外售医材的数量、进价金额，以及退货数量、金额
        /// </summary>
        /// <param name="outUnitID">出库部门</param>
        /// <param name="officeId">科室ID</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet FindMaterialOutStoreroomSumInfo(string outUnitID, string officeId, string startTime, string endTime)
        {
            // strGroup filters the two issue branches on ACCEPTUNITID. strGroup1 filters the
            // return branch on DEPARTMENTID. Both use the same :OFFICEID placeholder.
            string strSql = "";
            string strGroup = "";
            string strGroup1 = "";
            DataSet objDataSet = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection();

            // Only an exact empty string skips the office filter. A null officeId differs from ""
            // and still adds the clause.
            if ("" != officeId)
            {
                // The leading space and AND let the clause be spliced straight after ':OUTUNITID'
                // and the mode test.
                strGroup = " AND ACCEPTUNITID = :OFFICEID";
                strGroup1 = " AND DEPARTMENTID = :OFFICEID";
            }

            // The office-filter setup above sits outside this try, while building the SQL and
            // executing it are inside.
            try
            {
                // Three branches are unioned. '领用' issues joined to T_OFFICE, '外售' issues joined
                // to T_OUTSALE_UNIT, and approved returns of three modes. Money is
                // ROUND(SUM(BUYPRICE*AMOUNT/CHANGERATIO),2), e.g. price 12, amount 5, ratio 10
                // gives 6.00. Returns enter AMOUNT and MONEY negated and THAMOUNT and THMONEY
                // positive, so 10 issued and 2 returned give AMOUNT 8 and THAMOUNT 2. The outer
                // query sums per OFFICEID and name, ordered by name.
                strSql = @"SELECT OFFICEID,科室,SUM(AMOUNT)  AMOUNT,SUM(MONEY)  MONEY,SUM(THAMOUNT)  THAMOUNT,SUM(THMONEY)  THMONEY
						FROM (
						SELECT T_OFFICE.OFFICEID,T_OFFICE.OFFICE  科室,SUM(TL.AMOUNT)  AMOUNT,ROUND(SUM(TL.BUYPRICE*TL.AMOUNT/TD.CHANGERATIO),2)  MONEY,0  THAMOUNT,0  THMONEY
						FROM T_OUT_STOREROOM  TS,T_OUTLIST_STOREROOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE
						WHERE TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TC.LEECHDOMNO = TD.LEECHDOMNO
						AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TS.ACCEPTUNITID = T_OFFICE.OFFICEID
						AND TC.LEECHDOMCLASS = '医材' AND TS.OUTSTORAGESTATE = 1
						AND TS.AUDITINGTIME >= :STARTTIME AND TS.AUDITINGTIME < :ENDTIME
						AND TS.OUTUNITID = :OUTUNITID 
						AND   TS.OUTSTORAGEMODE = '领用'  " + strGroup + @" GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE 
						UNION ALL
						SELECT TO.OUTSALEUNITID as OFFICEID,TO.UNITNAME  科室,SUM(TL.AMOUNT)  AMOUNT,ROUND(SUM(TL.BUYPRICE*TL.AMOUNT/TD.CHANGERATIO),2)  MONEY,0  THAMOUNT,0  THMONEY
						FROM T_OUT_STOREROOM  TS,T_OUTLIST_STOREROOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OUTSALE_UNIT TO 
						WHERE TS.OUTSTORAGENO = TL.OUTSTORAGENO AND TC.LEECHDOMNO = TD.LEECHDOMNO
						AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TS.ACCEPTUNITID = TO.OUTSALEUNITID
						AND TC.LEECHDOMCLASS = '医材' AND TS.OUTSTORAGESTATE = 1
						AND TS.AUDITINGTIME >= :STARTTIME AND TS.AUDITINGTIME < :ENDTIME
						AND TS.OUTUNITID = :OUTUNITID 
						AND  TS.OUTSTORAGEMODE='外售'  " + strGroup + @" GROUP BY TO.OUTSALEUNITID,TO.UNITNAME 
						UNION ALL
						SELECT  T_OFFICE.OFFICEID,T_OFFICE.OFFICE  科室,-1*SUM(TL.WITHDRAWAMOUNT)  AMOUNT,-1*ROUND(SUM(TL.BUYPRICE*TL.WITHDRAWAMOUNT/TD.CHANGERATIO),2)  MONEY,
						SUM(TL.WITHDRAWAMOUNT)  THAMOUNT,ROUND(SUM(TL.BUYPRICE*TL.WITHDRAWAMOUNT/TD.CHANGERATIO),2)  THMONEY
						FROM T_WITHDRAW_LEECHDOM  TW,T_LISTWITH_LEECHDOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE
						WHERE (TW.WITHDRAWMODE = '科室退货' OR TW.WITHDRAWMODE = '药房退货' OR TW.WITHDRAWMODE = '二级库退货') 
						AND TW.WITHDRAWNO = TL.WITHDRAWNO AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO
						AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS = '医材'
						AND TW.DEPARTMENTID = T_OFFICE.OFFICEID
						AND TW.AUDITINGTIME >= :STARTTIME AND TW.AUDITINGTIME < :ENDTIME" + strGroup1 + @"
						AND TW.WITHDRAWUNITID = :OUTUNITID AND TW.WITHDRAWSTATE = 1
						GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE) T
						GROUP BY OFFICEID,科室
						ORDER BY 科室";

                // :OUTUNITID is shared by all three branches: it matches OUTUNITID for issues and
                // WITHDRAWUNITID for returns.
                parameters.Add(":OUTUNITID", outUnitID);
                // Added on every call, even when officeId is "" and neither filter clause is in
                // the text.
                parameters.Add(":OFFICEID", officeId);
                parameters.Add(":STARTTIME", startTime);
                parameters.Add(":ENDTIME", endTime);

                // Issue branches use AUDITINGTIME on T_OUT_STOREROOM and the return branch uses
                // AUDITINGTIME on T_WITHDRAW_LEECHDOM. Both use a half-open window and require
                // state 1.
                data.ExecuteDataset(strSql, parameters, objDataSet);

                return objDataSet;
            }
            catch (Exception sqlE)
            {
                // Wraps the failure the same way as the other report methods.
                throw new LogonException(sqlE.Message, sqlE);
            }
        }

        #region 出入库统计报表
        /// <summary>
        /// Builds a per-office report of '医材' issues minus returns for the selected LEECHDOMUSE
        /// values. Each row is rounded before summing, so two rows of 0.333 give 0.66, not the 0.67
        /// a rounded sum would give.
        /// </summary>
        public DataSet getMateriaSumInfoByLeechdomuse(string startTime, string endTime, ArrayList LeechdomuseList)
        {
            string strsql = "";
            DataSet ds = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection();
            try
            {
                // strParm becomes the outer WHERE on derived table D. With an empty list it stays
                // empty, and every use value is reported.
                string strParm = string.Empty;
                // A null list fails at Count inside the try and surfaces as LogonException. A null
                // element fails likewise at ToString.
                for (int i = 0; i < LeechdomuseList.Count; i++)
                {
                    // Numbered names keep placeholders distinct, e.g. two values give
                    // :LEECHDOMUSE0 and :LEECHDOMUSE1.
                    string paramName = ":LEECHDOMUSE" + i;
                    // The first value opens "where (" and later ones join with OR, giving "where
                    // (LEECHDOMUSE= :LEECHDOMUSE0 OR LEECHDOMUSE= :LEECHDOMUSE1)".
                    if (strParm == string.Empty)
                    {
                        strParm += "where (LEECHDOMUSE= " + paramName;
                    }
                    else
                    {
                        strParm += " OR LEECHDOMUSE= " + paramName;
                    }
                    // Values are bound as parameters, not spliced into the SQL text, so each one
                    // is compared as a plain string.
                    parameters.Add(paramName, LeechdomuseList[i].ToString());
                }
                // The closing parenthesis is added only when at least one condition was written,
                // so an empty list leaves no stray ")".
                if (strParm != string.Empty)
                {
                    strParm += ")";
                }

                // Issues are filtered on OUTSTORAGETIME, and returns, limited to the two listed
                // modes, on AUDITINGTIME. Returns are negated so they subtract from BUYPRICE,
                // WHOLESALEPRICE and MONEY. F is the issuing or withdrawing office and is reported
                // as SOFFICE. The use filter is applied to the combined rows before grouping.
                strsql = @" SELECT DISEASEAREA,OFFICE,SOFFICE,DEPARTMENT,LEECHDOMUSE,
						SUM(BUYPRICE)  BUYPRICE,SUM(WHOLESALEPRICE)  WHOLESALEPRICE,SUM(MONEY)  MONEY
						FROM (
						SELECT E.DISEASEAREA,E.OFFICE,F.OFFICE SOFFICE,E.DEPARTMENT, C.LEECHDOMUSE,
						ROUND(A.BUYPRICE*AMOUNT/B.CHANGERATIO,2)  BUYPRICE,ROUND(A.WHOLESALEPRICE*AMOUNT/B.CHANGERATIO,2)  WHOLESALEPRICE,ROUND(A.MONEY,2)  MONEY
						FROM T_OUTLIST_STOREROOM A,T_CODEX_DETAIL B,T_CODEX C,T_OUT_STOREROOM D,T_OFFICE E ,T_OFFICE F
						WHERE A.LEECHDOMNO=B.LEECHDOMDETAILNO AND D.OUTUNITID = F.OFFICEID 
						AND B.LEECHDOMNO=C.LEECHDOMNO
						AND A.OUTSTORAGENO=D.OUTSTORAGENO
						AND D.ACCEPTUNITID=E.OFFICEID
						AND C.LEECHDOMCLASS='医材'
						AND D.OUTSTORAGESTATE=1
						AND D.OUTSTORAGETIME >= :STARTTIME AND D.OUTSTORAGETIME < :ENDTIME
						UNION ALL
						SELECT E.DISEASEAREA,E.OFFICE,F.OFFICE SOFFICE,E.DEPARTMENT,TC.LEECHDOMUSE,
						-1 * ROUND(TL.BUYPRICE*WITHDRAWAMOUNT/TD.CHANGERATIO,2)  BUYPRICE,-1 * ROUND(TL.WHOLESALEPRICE*WITHDRAWAMOUNT/TD.CHANGERATIO,2)  WHOLESALEPRICE,-1 * ROUND(TL.MONEY,2)  MONEY
						FROM T_WITHDRAW_LEECHDOM  TW,T_LISTWITH_LEECHDOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OFFICE E,T_OFFICE F
						WHERE (TW.WITHDRAWMODE = '科室退货' OR TW.WITHDRAWMODE = '药房退货') AND TW.WITHDRAWNO = TL.WITHDRAWNO
						AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO 
						AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TC.LEECHDOMCLASS = '医材'
						AND TW.DEPARTMENTID = E.OFFICEID 
						AND TW.WITHDRAWUNITID = F.OFFICEID AND TW.WITHDRAWSTATE = 1 
						AND TW.AUDITINGTIME >= :STARTTIME AND TW.AUDITINGTIME < :ENDTIME
						)  D " + strParm + @" GROUP BY DISEASEAREA,OFFICE,SOFFICE,DEPARTMENT,LEECHDOMUSE 
						ORDER BY DEPARTMENT,OFFICE,SOFFICE ";
                // The date parameters are added after the use parameters. Both date placeholders
                // appear in each union branch.
                parameters.Add(":STARTTIME", startTime);
                parameters.Add(":ENDTIME", endTime);
                // The result has one row per DISEASEAREA, OFFICE, SOFFICE, DEPARTMENT and
                // LEECHDOMUSE combination, ordered by DEPARTMENT, then OFFICE, then SOFFICE.
                data.ExecuteDataset(strsql, parameters, ds);
                return ds;
            }
            catch (Exception sqlE)
            {
                // Any failure, from list handling through execution, reaches the caller as
                // LogonException.
                throw new LogonException(sqlE.Message, sqlE);
            }
        }
        #endregion
    }
}
