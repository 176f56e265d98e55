/*
 * Reads and adjusts drug stock rows in T_MEDIC_STORAGE, and for expiry checks also
 * T_LISTDRUG_STORAGE, through the shared data object, building SQL text plus a
 * QueryParameterCollection for each call. The expiry query picks one of three SQL dialects and one
 * of three scopes, then fills and returns a DataSet. The two storeroom lookups return a per-use
 * summary and per-batch detail rows for one storeroom. The update methods walk rows of a
 * caller-supplied DataSet, or take single values, and change amounts, put places or the BANSELL
 * flag batch by batch. Four of the eight methods rethrow any failure as LogonException carrying
 * the original message.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Storeroom
{
    /// <summary>
    /// MedicStorageDAO 的摘要说明。
    /// </summary>
    public partial class MedicStorageDAO : IEntityDAO
    {
        #region 药剂科有效期监控
        /// <summary>
        /// 药剂科药品有效期查询筛选
        /// </summary>
        /// <param name="officeID"></param>
        /// <param name="officeType"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public DataSet PeriodOfValidityQuary(string officeID, string officeType, DateTime startDate, DateTime endDate)
        {
            // The result depends on two independent choices: scope (every office, one office of
            // type "药房", or one office of any other type) and SQL dialect. Each branch only sets
            // sql and its parameters, and a single DataSet is filled and returned.
            string sql = string.Empty;
            DataSet ds = new DataSet();
            try
            {
                // The comparison is exact and case-sensitive; when officeID is "All", officeType
                // is ignored and both storage tables are read.
                if ("All" == officeID)
                {
                    // The SQL Server text is chosen from PersistenceProperty.DatabaseType, while
                    // the Oracle test reads data.DatabaseType; any other value falls through to
                    // the DAYS/CURRENT DATE dialect.
                    if (PersistenceProperty.DatabaseType == DatabaseType.SqlServer)
                    {
                        // UNION ALL keeps duplicate rows from the two tables, and the trailing
                        // ORDER BY OFFICE sorts the combined result. datediff counts day
                        // boundaries from now, so a VALIDITY ten calendar days ahead gives 10 and
                        // an expired one gives a negative number. This dialect returns no BANSELL
                        // column and does not join T_COUNT_STORAGE.
                        sql = " SELECT datediff(day,getdate(),VALIDITY)  VALIDITYDAYS,T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS,T_LISTDRUG_STORAGE.LEECHDOMNO, T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,AMOUNT,UNIT,BATCHNO,VALIDITY " +
                            " FROM T_LISTDRUG_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX " +
                            " WHERE T_LISTDRUG_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND " +
                            " T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND " +
                            " T_LISTDRUG_STORAGE.DRUGSTOREID = T_OFFICE.OFFICEID " +
                            " AND AMOUNT > 0 AND VALIDITY BETWEEN :STARTDATE AND :ENDDATE " +
                            " UNION ALL " +
                            " SELECT datediff(day,getdate(),PERIODVALIDITY)  VALIDITYDAYS,T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS,T_MEDIC_STORAGE.LEECHDOMNO, T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,AMOUNT,UNIT,BATCHNO, PERIODVALIDITY  VALIDITY " +
                            " FROM T_MEDIC_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX " +
                            " WHERE T_MEDIC_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND " +
                            " T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND T_MEDIC_STORAGE.PHARMACYID = T_OFFICE.OFFICEID " +
                            " AND AMOUNT > 0 " +
                            " AND PERIODVALIDITY BETWEEN :STARTDATE AND :ENDDATE ORDER BY OFFICE";
                    }
                    else if (data.DatabaseType == DatabaseType.Oracle)
                    {
                        // Only the date part of VALIDITY is kept, but sysdate still has its time,
                        // so the difference is fractional before trunc. Example: validity on the
                        // 10th, now the 1st at 18:00, difference 8.25, VALIDITYDAYS 8. The join to
                        // T_COUNT_STORAGE on store and drug drops T_LISTDRUG_STORAGE rows that
                        // have no matching T_COUNT_STORAGE row.
                        sql = "SELECT trunc(to_date(to_char(VALIDITY,'yyyy-mm-dd'),'yyyy-MM-dd') - sysdate) VALIDITYDAYS,T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS,T_LISTDRUG_STORAGE.LEECHDOMNO,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,T_LISTDRUG_STORAGE.AMOUNT,UNIT,BATCHNO,VALIDITY,BANSELL " +
                            " FROM T_LISTDRUG_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX,T_COUNT_STORAGE " +
                            " WHERE T_LISTDRUG_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND " +
                            " T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND " +
                            " T_LISTDRUG_STORAGE.DRUGSTOREID = T_COUNT_STORAGE.DRUGSTOREID AND " +
                            " T_COUNT_STORAGE.LEECHDOMNO = T_LISTDRUG_STORAGE.LEECHDOMNO AND " +
                            " T_LISTDRUG_STORAGE.DRUGSTOREID = T_OFFICE.OFFICEID " +
                            " AND T_LISTDRUG_STORAGE.AMOUNT > 0 AND VALIDITY BETWEEN :STARTDATE AND :ENDDATE " +
                            " UNION ALL " +
                            " SELECT trunc(to_date(to_char(PERIODVALIDITY,'yyyy-mm-dd'),'yyyy-MM-dd') - sysdate) VALIDITYDAYS,T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS,T_MEDIC_STORAGE.LEECHDOMNO,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,AMOUNT,UNIT,BATCHNO,to_DATE(to_char(PERIODVALIDITY,'yyyy-MM-dd'),'yyyy-MM-dd')  VALIDITY,BANSELL " +
                            " FROM T_MEDIC_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX " +
                            " WHERE T_MEDIC_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND " +
                            " T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND T_MEDIC_STORAGE.PHARMACYID = T_OFFICE.OFFICEID " +
                            " AND AMOUNT > 0 " +
                            " AND PERIODVALIDITY BETWEEN :STARTDATE AND :ENDDATE ORDER BY OFFICE ";
                    }
                    else
                    {
                        // DAYS subtracts whole dates, so the same example (validity on the 10th,
                        // today the 1st) gives 9 here rather than the 8 of the Oracle text.
                        // PERIODVALIDITY is cut to DATE so both halves of the union return a
                        // date-typed VALIDITY.
                        sql = "SELECT DAYS(VALIDITY) - DAYS(CURRENT DATE) VALIDITYDAYS,T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS,T_LISTDRUG_STORAGE.LEECHDOMNO,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,T_LISTDRUG_STORAGE.AMOUNT,UNIT,BATCHNO,VALIDITY,BANSELL " +
                            " FROM T_LISTDRUG_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX,T_COUNT_STORAGE " +
                            " WHERE T_LISTDRUG_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND " +
                            " T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND " +
                            " T_LISTDRUG_STORAGE.DRUGSTOREID = T_COUNT_STORAGE.DRUGSTOREID AND " +
                            " T_COUNT_STORAGE.LEECHDOMNO = T_LISTDRUG_STORAGE.LEECHDOMNO AND " +
                            " T_LISTDRUG_STORAGE.DRUGSTOREID = T_OFFICE.OFFICEID " +
                            " AND T_LISTDRUG_STORAGE.AMOUNT > 0 AND VALIDITY BETWEEN :STARTDATE AND :ENDDATE " +
                            " UNION ALL " +
                            " SELECT DAYS(PERIODVALIDITY) - DAYS(CURRENT DATE) VALIDITYDAYS,T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS,T_MEDIC_STORAGE.LEECHDOMNO,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,AMOUNT,UNIT,BATCHNO,DATE(PERIODVALIDITY) VALIDITY,BANSELL " +
                            " FROM T_MEDIC_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX " +
                            " WHERE T_MEDIC_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND " +
                            " T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND T_MEDIC_STORAGE.PHARMACYID = T_OFFICE.OFFICEID " +
                            " AND AMOUNT > 0 " +
                            " AND PERIODVALIDITY BETWEEN :STARTDATE AND :ENDDATE ORDER BY OFFICE";
                    }
                    // Only the two date bounds are bound here, since the all-office texts have no
                    // :OFFICEID placeholder. BETWEEN includes both startDate and endDate.
                    QueryParameterCollection queryParameters = new QueryParameterCollection();
                    queryParameters.Add(":STARTDATE", startDate);
                    queryParameters.Add(":ENDDATE", endDate);
                    data.ExecuteDataset(sql, queryParameters, ds);
                }
                else
                {
                    // "药房" selects the T_LISTDRUG_STORAGE table keyed by DRUGSTOREID; every other
                    // officeType reads T_MEDIC_STORAGE keyed by PHARMACYID.
                    if ("药房" == officeType)
                    {
                        if (PersistenceProperty.DatabaseType == DatabaseType.SqlServer)
                        {
                            // This is the first half of the all-office union, narrowed to one
                            // OFFICEID, so the rows and VALIDITYDAYS rules match that case.
                            sql = " SELECT datediff(day,getdate(),VALIDITY)  VALIDITYDAYS,T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS,T_LISTDRUG_STORAGE.LEECHDOMNO,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,AMOUNT,UNIT,BATCHNO,VALIDITY " +
                                " FROM T_LISTDRUG_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX " +
                                " WHERE T_LISTDRUG_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND " +
                                " T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND " +
                                " T_LISTDRUG_STORAGE.DRUGSTOREID = T_OFFICE.OFFICEID " +
                                " AND T_OFFICE.OFFICEID = :OFFICEID AND AMOUNT > 0 AND VALIDITY BETWEEN :STARTDATE AND :ENDDATE ORDER BY OFFICE";
                        }
                        else if (data.DatabaseType == DatabaseType.Oracle)
                        {
                            // Same columns and T_COUNT_STORAGE join as the Oracle all-office text,
                            // narrowed to one office.
                            sql = "SELECT trunc(to_date(to_char(VALIDITY,'yyyy-mm-dd'),'yyyy-MM-dd') - sysdate) " +
                                " VALIDITYDAYS,T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS,T_LISTDRUG_STORAGE.LEECHDOMNO,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,T_LISTDRUG_STORAGE.AMOUNT,UNIT,BATCHNO,VALIDITY,BANSELL " +
                                " FROM T_LISTDRUG_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX,T_COUNT_STORAGE " +
                                " WHERE T_LISTDRUG_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                                " AND T_LISTDRUG_STORAGE.DRUGSTOREID = T_COUNT_STORAGE.DRUGSTOREID AND " +
                                " T_COUNT_STORAGE.LEECHDOMNO = T_LISTDRUG_STORAGE.LEECHDOMNO AND " +
                                " T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND " +
                                " T_LISTDRUG_STORAGE.DRUGSTOREID = T_OFFICE.OFFICEID " +
                                " AND T_OFFICE.OFFICEID = :OFFICEID AND T_LISTDRUG_STORAGE.AMOUNT > 0 " +
                                " AND VALIDITY BETWEEN :STARTDATE AND :ENDDATE ORDER BY OFFICE";
                        }
                        else
                        {
                            sql = "SELECT DAYS(VALIDITY) - DAYS(CURRENT DATE) VALIDITYDAYS,T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS,T_LISTDRUG_STORAGE.LEECHDOMNO,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,T_LISTDRUG_STORAGE.AMOUNT,UNIT,BATCHNO,VALIDITY,BANSELL " +
                                " FROM T_LISTDRUG_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX,T_COUNT_STORAGE " +
                                " WHERE T_LISTDRUG_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND " +
                                " T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND " +
                                " T_LISTDRUG_STORAGE.DRUGSTOREID = T_COUNT_STORAGE.DRUGSTOREID AND " +
                                " T_COUNT_STORAGE.LEECHDOMNO = T_LISTDRUG_STORAGE.LEECHDOMNO AND " +
                                " T_LISTDRUG_STORAGE.DRUGSTOREID = T_OFFICE.OFFICEID " +
                                " AND T_OFFICE.OFFICEID = :OFFICEID AND T_LISTDRUG_STORAGE.AMOUNT > 0 AND VALIDITY BETWEEN :STARTDATE AND :ENDDATE ORDER BY OFFICE";
                        }
                        // :OFFICEID is added here because the single-office texts filter on
                        // T_OFFICE.OFFICEID.
                        QueryParameterCollection queryParameters = new QueryParameterCollection();
                        queryParameters.Add(":OFFICEID", officeID);
                        queryParameters.Add(":STARTDATE", startDate);
                        queryParameters.Add(":ENDDATE", endDate);
                        data.ExecuteDataset(sql, queryParameters, ds);
                    }
                    else
                    {
                        // T_MEDIC_STORAGE stores the expiry as PERIODVALIDITY, which every dialect
                        // renames to VALIDITY so callers see one column name in all scopes.
                        if (PersistenceProperty.DatabaseType == DatabaseType.SqlServer)
                        {
                            sql = " SELECT datediff(day,getdate(),PERIODVALIDITY)  VALIDITYDAYS,T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS,T_MEDIC_STORAGE.LEECHDOMNO,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,AMOUNT,UNIT,BATCHNO,PERIODVALIDITY  VALIDITY " +
                                " FROM T_MEDIC_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX " +
                                " WHERE T_MEDIC_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND " +
                                " T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND T_MEDIC_STORAGE.PHARMACYID = T_OFFICE.OFFICEID " +
                                " AND T_OFFICE.OFFICEID = :OFFICEID AND AMOUNT > 0 " +
                                " AND PERIODVALIDITY BETWEEN :STARTDATE AND :ENDDATE ORDER BY OFFICE";
                        }
                        else if (data.DatabaseType == DatabaseType.Oracle)
                        {
                            // The expiry is cut to a date both for VALIDITYDAYS and for the
                            // returned VALIDITY column, so any time part is dropped from the
                            // result.
                            sql = "SELECT trunc(to_date(to_char(PERIODVALIDITY,'yyyy-mm-dd'),'yyyy-MM-dd') - sysdate) VALIDITYDAYS,T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS,T_MEDIC_STORAGE.LEECHDOMNO,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,AMOUNT,UNIT,BATCHNO,to_DATE(to_char(PERIODVALIDITY,'yyyy-MM-dd'),'yyyy-MM-dd') VALIDITY,BANSELL " +
                                " FROM T_MEDIC_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX " +
                                " WHERE T_MEDIC_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                                " AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND T_MEDIC_STORAGE.PHARMACYID = T_OFFICE.OFFICEID " +
                                " AND T_OFFICE.OFFICEID = :OFFICEID AND AMOUNT > 0 " +
                                " AND PERIODVALIDITY BETWEEN :STARTDATE AND :ENDDATE ORDER BY OFFICE";
                        }
                        else
                        {
                            sql = "SELECT DAYS(PERIODVALIDITY) - DAYS(CURRENT DATE)  VALIDITYDAYS,T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS,T_MEDIC_STORAGE.LEECHDOMNO,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,AMOUNT,UNIT,BATCHNO,DATE(PERIODVALIDITY)  VALIDITY,BANSELL " +
                                " FROM T_MEDIC_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX " +
                                " WHERE T_MEDIC_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                                " AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND T_MEDIC_STORAGE.PHARMACYID = T_OFFICE.OFFICEID " +
                                " AND T_OFFICE.OFFICEID = :OFFICEID AND AMOUNT > 0 " +
                                " AND PERIODVALIDITY BETWEEN :STARTDATE AND :ENDDATE ORDER BY OFFICE";
                        }
                        QueryParameterCollection queryParameters = new QueryParameterCollection();
                        queryParameters.Add(":OFFICEID", officeID);
                        queryParameters.Add(":STARTDATE", startDate);
                        queryParameters.Add(":ENDDATE", endDate);
                        data.ExecuteDataset(sql, queryParameters, ds);
                    }
                }
                // When nothing matches, the DataSet is still returned, filled with no rows by
                // ExecuteDataset.
                return ds;
            }
            catch (Exception exce)
            {
                // Any failure, including a database error in ExecuteDataset, reaches the caller as
                // LogonException with the original exception kept as the inner exception.
                throw new Sylatro.ExceptionManagement.LogonException(exce.Message, exce);
            }
        }

        #endregion

        /// <summary>
        /// 更据库房的ID查找比库存的信息
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <returns></returns>
        public DataSet FindStorageInfo(string storeroomId)
        {
            // Sums one storeroom's stock per LEECHDOMUSE value, giving one row per use ordered by
            // that value.
            string sql = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection queryParameter = new QueryParameterCollection();
            // MONEY uses the detail RETAILPRICE as is, while BUYMONEY and WHOLESALEMONEY divide
            // the stored price by CHANGERATIO. Example: AMOUNT 20, BUYPRICE 50, CHANGERATIO 10
            // gives BUYMONEY 20*50/10 = 100.
            sql = " SELECT TC.LEECHDOMUSE,SUM(TM.AMOUNT)  AMOUNT,SUM(TM.AMOUNT*TD.RETAILPRICE)  MONEY,SUM(TM.AMOUNT*TM.BUYPRICE/TD.CHANGERATIO)  BUYMONEY,SUM(TM.AMOUNT*TM.WHOLESALEPRICE/TD.CHANGERATIO)  WHOLESALEMONEY FROM T_MEDIC_STORAGE " +
                " TM,T_CODEX " +
                " TC,T_CODEX_DETAIL " +
                " TD WHERE TM.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND PHARMACYID = :PHARMACYID GROUP BY TC.LEECHDOMUSE ORDER BY TC.LEECHDOMUSE";
            // The storeroom id is bound to PHARMACYID, the T_MEDIC_STORAGE column that holds it.
            queryParameter.Add(":PHARMACYID", storeroomId);
            data.ExecuteDataset(sql, queryParameter, ds);
            return ds;
        }

        /// <summary>
        /// 检索药房药剂科库存药品信息表(含药品详细)
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <returns></returns>
        public DataSet FindStorageLeechdomInfo(string storeroomId)
        {
            string sql = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection queryParameter = new QueryParameterCollection();
            // Joins each stock batch to in-storeroom documents with INSTORAGESTATE = 1 that list
            // the same drug and BATCHSERIAL. Batches with no such document are left out, and
            // grouping on every other column collapses several matching documents into one row
            // whose AUDITINGTIME is the latest. PACKRETAILPRICE is RETAILPRICE*CHANGERATIO, for
            // example 2.5*10 = 25. Rows are ordered by name, then amount.
            sql = " SELECT A.LEECHDOMNO,TD.TRADENAME  LEECHDOMNAME,TC.CURRENCYNAME ,TD.PRODUCTAREA , TD.SPELLNO,TD.SPECS,TD.PACK,TD.UNIT,A.BATCHSERIAL,A.PHARMACYID,A.BATCHNO,A.BUYPRICE,A.WHOLESALEPRICE,TD.RETAILPRICE ," +
                " A.AMOUNT,A.STOCKUNITID,E.UNITNAME,A.PERIODVALIDITY,TC.LEECHDOMALIAS,TD.MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,TD.TOPRETAILPRICE," +
                " A.PUTPLACE,TD.BATCHCALCULATE,TD.CHANGERATIO,TD.ALIASNO,TD.CUSTOMNO,TC.LEECHDOMCLASS,TC.DOSAGETYPE,TD.RETAILPRICE*TD.CHANGERATIO" +
                "  PACKRETAILPRICE, TD.RETAILPRICE*A.AMOUNT  MONEY,MAX(T.AUDITINGTIME)  AUDITINGTIME,A.BANSELL " +
                " FROM T_MEDIC_STORAGE "
                + "A,T_CODEX "
                + " TC,T_CODEX_DETAIL "
                + " TD,T_STOCK_UNIT E,T_IN_STOREROOM "
                + " T,T_INLIST_STOREROOM "
                + " TL WHERE A.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND A.STOCKUNITID = E.STOCKUNITID " +
                " AND A.PHARMACYID = T.STOREROOMID AND T.INSTORAGENO = TL.INSTORAGENO AND A.LEECHDOMNO = TL.LEECHDOMNO AND A.BATCHSERIAL = TL.BATCHSERIAL " +
                " AND A.PHARMACYID = :PHARMACYID AND T.INSTORAGESTATE = 1 GROUP BY A.LEECHDOMNO,TD.TRADENAME,TC.CURRENCYNAME ,TD.PRODUCTAREA , TD.SPELLNO,TD.SPECS,TD.PACK,TD.UNIT, " +
                " A.BATCHSERIAL,A.PHARMACYID,A.BATCHNO,A.BUYPRICE,A.WHOLESALEPRICE,TD.RETAILPRICE ,A.AMOUNT,A.STOCKUNITID,E.UNITNAME, A.PERIODVALIDITY,TC.LEECHDOMALIAS,TD.MEDICARETYPE,TD.TOPWHOLESALEPRICE,TD.TOPBUYPRICE,TD.TOPRETAILPRICE, " +
                " A.PUTPLACE,TD.BATCHCALCULATE,TD.CHANGERATIO,TD.ALIASNO,TD.CUSTOMNO,TC.LEECHDOMCLASS,TC.DOSAGETYPE, TD.RETAILPRICE*TD.CHANGERATIO, TD.RETAILPRICE*A.AMOUNT,A.BANSELL ORDER BY LEECHDOMNAME,AMOUNT";
            queryParameter.Add(":PHARMACYID", storeroomId);
            data.ExecuteDataset(sql, queryParameter, ds);
            return ds;
        }

        /// <summary>
        /// 加减库房库存方法。正数为出库加，负数为入库减
        /// </summary>
        /// <param name="entityData">单据数据集</param>
        public void AddOrMinusStoreroomStorage(DataSet entityData)
        {
            // Processes the first table row by row. A row's AMOUNT is added to the matching
            // T_MEDIC_STORAGE batch, keyed by LEECHDOMNO, PHARMACYID and BATCHSERIAL. A negative
            // amount is checked against current stock first. A zero or positive amount that
            // matches no batch inserts a new row instead.
            string sql;
            int num;
            int mount = 0;
            // One parameter collection is reused for every statement, so each use starts with
            // Clear to stop earlier parameters from carrying over.
            QueryParameterCollection queryParameter = new QueryParameterCollection();
            Sylatro.Data.SqlStruct ss = null;
            try
            {
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Only negative amounts are checked against current stock; zero and positive
                    // amounts go straight to the update-or-insert branch.
                    if (System.Convert.ToInt32(dr["AMOUNT"]) < 0)
                    {
                        sql = "SELECT AMOUNT FROM T_MEDIC_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND PHARMACYID=:PHARMACYID AND BATCHSERIAL=:BATCHSERIAL";
                        queryParameter.Clear();
                        queryParameter.Add(":LEECHDOMNO", dr["LEECHDOMNO"].ToString().Trim());
                        queryParameter.Add(":PHARMACYID", dr["PHARMACYID"].ToString());
                        queryParameter.Add(":BATCHSERIAL", dr["BATCHSERIAL"].ToString());
                        // Reads the current quantity of this exact batch before subtracting.
                        mount = Convert.ToInt32(data.ExecuteScalar(sql, queryParameter));
                        // The check compares current stock with the magnitude of the change.
                        // Current 5 with AMOUNT -8 throws, because 5 < 8. AMOUNT -5 passes,
                        // because 5 < 5 is false, and leaves the batch at 0.
                        if (mount < -Convert.ToInt32(dr["AMOUNT"]))
                            throw new Exception("该业务将导致库存为负数!");//数量不足


                        // Adding the negative AMOUNT lowers stock by its size; the affected-row
                        // count is not checked in this branch.
                        sql = "UPDATE T_MEDIC_STORAGE SET AMOUNT=AMOUNT+:AMOUNT WHERE LEECHDOMNO=:LEECHDOMNO";
                        sql = sql + " AND PHARMACYID=:PHARMACYID";
                        sql = sql + " AND BATCHSERIAL=:BATCHSERIAL";
                        queryParameter.Clear();
                        queryParameter.Add(":AMOUNT", System.Convert.ToInt32(dr["AMOUNT"]));
                        queryParameter.Add(":LEECHDOMNO", dr["LEECHDOMNO"].ToString().Trim());
                        queryParameter.Add(":PHARMACYID", dr["PHARMACYID"].ToString());
                        queryParameter.Add(":BATCHSERIAL", dr["BATCHSERIAL"].ToString());
                        num = data.ExecuteNonQuery(sql, queryParameter);
                    }
                    else
                    {
                        // The update is tried first; num holds how many batch rows it changed.
                        sql = "UPDATE T_MEDIC_STORAGE SET AMOUNT=AMOUNT+:AMOUNT WHERE LEECHDOMNO=:LEECHDOMNO";
                        sql = sql + " AND PHARMACYID=:PHARMACYID";
                        sql = sql + " AND BATCHSERIAL=:BATCHSERIAL";
                        queryParameter.Clear();
                        queryParameter.Add(":AMOUNT", System.Convert.ToInt32(dr["AMOUNT"]));
                        queryParameter.Add(":LEECHDOMNO", dr["LEECHDOMNO"].ToString().Trim());
                        queryParameter.Add(":PHARMACYID", dr["PHARMACYID"].ToString());
                        queryParameter.Add(":BATCHSERIAL", dr["BATCHSERIAL"].ToString());
                        num = data.ExecuteNonQuery(sql, queryParameter);
                        // No batch row matched, so the row is inserted from the DataRow's own
                        // values using the statement built by insertPrepare.
                        if (!(num > 0))
                        {
                            ss = insertPrepare(dr, false);
                            data.ExecuteNonQuery(dr, ss);
                        }
                    }
                }
            }
            catch (Exception exce)
            {
                // The first failing row stops the loop, and its error, including the
                // stock-shortage message, is rethrown as LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(exce.Message, exce);
            }
        }
        /// <summary>
        /// 按照药品检索药品的批次(往后加的时候需要按照批次最小的检索，往前减的时候按照最大进行搜索)
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <param name="leechdomNo"></param>
        /// <returns></returns>
        public string FindMinBatchserial(string storeroomId, string leechdomNo)
        {
            string batchserial = "";
            string sql = string.Empty;
            QueryParameterCollection queryParameter = new QueryParameterCollection();
            // Returns the smallest BATCHSERIAL of the drug in that storeroom, as text from
            // ToString on the scalar.
            sql = "SELECT MIN(BATCHSERIAL) FROM T_MEDIC_STORAGE WHERE LEECHDOMNO = :LEECHDOMNO AND PHARMACYID = :STOREROOMID";
            queryParameter.Add(":LEECHDOMNO", leechdomNo);
            queryParameter.Add(":STOREROOMID", storeroomId);
            batchserial = data.ExecuteScalar(sql, queryParameter).ToString();
            return batchserial;
        }

        /// <summary>
        /// 更加材料的准限量消耗数量
        /// </summary>
        /// <param name="ds"></param>
        public void UpdateMaterialAmount(DataSet ds)
        {
            // Unlike the methods around it, this one does not wrap failures, so a plain Exception
            // or database error reaches the caller unchanged.
            int returnValue = 0;
            string selectSql = string.Empty;
            string batch = "";
            string updateSql = "";
            QueryParameterCollection queryParameter = new QueryParameterCollection();
            // Both statements are built once before the loop and reused for every row, with only
            // their parameters changing.
            selectSql = "SELECT MAX(BATCHSERIAL) FROM T_MEDIC_STORAGE WHERE LEECHDOMNO = :LEECHDOMNO AND PHARMACYID = :STOREROOMID";
            updateSql = "UPDATE T_MEDIC_STORAGE SET AMOUNT=AMOUNT+:AMOUNT WHERE LEECHDOMNO=:LEECHDOMNO AND PHARMACYID=:STOREROOMID AND BATCHSERIAL=:BATCHSERIAL";

            // Each row supplies LEECHDOMNO, STOREROOMID and a signed AMOUNT; the change is always
            // applied to the drug's highest BATCHSERIAL in that storeroom.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                queryParameter.Clear();
                queryParameter.Add(":LEECHDOMNO", dr["LEECHDOMNO"].ToString());
                queryParameter.Add(":STOREROOMID", dr["STOREROOMID"].ToString());
                // The MAX result is turned into a string and bound as :BATCHSERIAL for the update
                // below.
                batch = data.ExecuteScalar(selectSql, queryParameter).ToString();

                queryParameter.Clear();
                queryParameter.Add(":AMOUNT", System.Convert.ToInt32(dr["AMOUNT"]));
                queryParameter.Add(":LEECHDOMNO", dr["LEECHDOMNO"].ToString());
                queryParameter.Add(":STOREROOMID", dr["STOREROOMID"].ToString());
                queryParameter.Add(":BATCHSERIAL", batch);
                // No stock check is made here, so a negative AMOUNT larger than the batch quantity
                // is applied as given.
                returnValue = data.ExecuteNonQuery(updateSql, queryParameter);
                // Zero affected rows, for example when the drug has no batch in that storeroom,
                // aborts the loop at that row.
                if (returnValue == 0)
                {
                    throw new Exception("数据更新失败!");//数据更新失败
                }
            }
        }

        /// <summary>
        /// 保存OK按钮时T_MEDIC_STORAGE表的操作
        /// </summary>
        /// <param name="entityData"></param>
        public void UpdateMedicStorateQuota(System.Data.DataSet entityData)
        {
            try
            {
                // Builds one statement whose ParamFields pair each placeholder with the DataRow
                // column of the same name, so ExecuteNonQuery(dr, ss) can take its values from
                // each row.
                Sylatro.Data.SqlStruct ss = new Sylatro.Data.SqlStruct();
                // The WHERE clause has no BATCHSERIAL, so PUTPLACE and BANSELL are set on every
                // batch of the drug in that pharmacy.
                ss.SqlString = "UPDATE T_MEDIC_STORAGE SET PUTPLACE=:PUTPLACE,BANSELL=:BANSELL " +
                 " WHERE  LEECHDOMNO =:LEECHDOMNO AND PHARMACYID=:PHARMACYID ";
                ss.ParamFields = new Sylatro.Data.ParamField[]{
                new Sylatro.Data.ParamField(":PUTPLACE","PUTPLACE"),
                new Sylatro.Data.ParamField(":BANSELL","BANSELL"),
                new Sylatro.Data.ParamField(":LEECHDOMNO","LEECHDOMNO"),
                new Sylatro.Data.ParamField(":PHARMACYID","PHARMACYID")                
                };
                // The DataSet must contain a table named T_MEDIC_STORAGE.
                foreach (System.Data.DataRow dr in entityData.Tables["T_MEDIC_STORAGE"].Rows)
                {
                    // Only Modified rows are written; Added, Deleted and Unchanged rows are
                    // skipped.
                    if (dr.RowState != DataRowState.Modified)
                    {
                        continue;
                    }
                    // Zero affected rows means no stock row matched this drug and pharmacy, which
                    // stops the loop with the message below.
                    int num = data.ExecuteNonQuery(dr, ss);
                    //数据更新失败
                    if (0 == num)
                    {
                        throw new Exception("药品正被使用，请退出界面重试！");
                    }
                }
            }
            catch (System.Exception exce)
            {
                // The caller sees "更新失败！" placed in front of the original message.
                throw new Sylatro.ExceptionManagement.LogonException("更新失败！" + exce.Message, exce);
            }
        }

        /// <summary>
        /// 药品斯帝申请停用--无对应单据
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <param name="leechdomno"></param>
        /// <param name="batchseria"></param>
        /// <param name="state"></param>
        public void UpdateLeechdomStopState(string  storeroomId, string leechdomno, string batchseria, string state)
        {
            string upstr = "";
            int num = 0;
            try
            {
                // Sets BANSELL to the given state for exactly one batch of one drug in one
                // storeroom. These placeholders use the @ prefix, where the other statements here
                // use a colon.
                upstr = "UPDATE T_MEDIC_STORAGE SET BANSELL = @STATE WHERE PHARMACYID = @STOREROOMID AND LEECHDOMNO=@LEECHDOMNO AND BATCHSERIAL=@BATCHSERIAL";
                QueryParameterCollection queryPara = new QueryParameterCollection();
                queryPara.Add("@STATE",state);
                queryPara.Add("@STOREROOMID", storeroomId);
                queryPara.Add("@LEECHDOMNO", leechdomno);
                queryPara.Add("@BATCHSERIAL", batchseria);
                num = data.ExecuteNonQuery(upstr, queryPara);
                // Zero affected rows means that storeroom, drug and batch combination matched
                // nothing; it is reported as a failure rather than ignored.
                if (0 == num)
                {//修改失败(记录可能不存在了)
                    throw new Exception("数据更新失败!");
                }
            }
            catch (System.Exception exce)
            {
                // The "数据更新失败!" message, like any database error, is rethrown as LogonException
                // with the original kept as the inner exception.
                throw new Sylatro.ExceptionManagement.LogonException(exce.Message, exce);
            }
        }

    }
}
