/*
 * Reads pharmacy stock as DataSets through the shared data accessor. One method totals stock per
 * drug batch along with storeroom quota limits. A second lists each stock row with its unit name,
 * using optional class and zero-amount filters. A third combines two stock tables to find batches
 * whose validity ends by a given date. Each method builds its SQL as text, binds values through
 * named colon parameters, and runs it with data.ExecuteDataset; the first two rethrow a failed run
 * as LogonException, while the expiry query lets errors pass unchanged.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Storeroom;

namespace EntityDAO.His.Storeroom
{
    public partial class MedicStorageDAO : IEntityDAO
    {
        /// <summary>
        /// Returns the stock of pharmacy ykID, summed per drug, batch serial, prices and place,
        /// with lower and upper quota limits from T_Leechdom_Quota. Because of the left join, drugs
        /// without a quota row still appear, with null limits. Catalogue entries with STOPFLAG 1
        /// are left out. AMOUNT and MONEY are sums over rows sharing all grouped values, so two
        /// rows of 3 and 5 units at retail 2.0 give AMOUNT 8 and MONEY 16.
        /// </summary>
        public DataSet FindGatherLeechdomStorage(string strValue, string ykID)
        {
            string strSql = "";
            DataSet dsResult = new DataSet();
            QueryParameterCollection parameterCollection = new QueryParameterCollection(); 
            try
            {
                // Null and empty both mean no search text; string == accepts null, so testing
                // empty first raises no exception.
                if (strValue == string.Empty || strValue == null)
                {
                    // Unfiltered form: every stock row of the pharmacy joined to catalogue
                    // subquery B, where LEECHDOMDETAILNO is renamed LEECHDOMNO so it can match
                    // stock rows, and T_CODEX.SPELLNO becomes CODENO.
                    strSql = @" SELECT A.LEECHDOMNO,A.BATCHSERIAL,B.LEECHDOMNAME,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.PHARMACYID,A.BUYPRICE,  A.WHOLESALEPRICE,B.RETAILPRICE ,SUM(A.AMOUNT) AS AMOUNT,B.LEECHDOMUSE,  B.RECIPROCITY,BARCODE,MANAGETYPE,RATIFYNO,REGISTERBRAND,  A.PUTPLACE,B.CHANGERATIO,B.BATCHCALCULATE,B.SPELLNO,B.ALIASNO,B.CUSTOMNO,B.STROKENO,B.CODENO,  B.LEECHDOMCLASS,B.DOSAGETYPE,B.RETAILPRICE*B.CHANGERATIO AS PACKRETAILPRICE,  SUM(B.RETAILPRICE*A.AMOUNT) AS MONEY,BID,LEECHDOMALIAS ,T.STORAGELOWERLIMIT,T.STORAGEUPERLIMIT  FROM T_MEDIC_STORAGE A  left join  T_Leechdom_Quota T  on  A.PHARMACYID=T.STOREROOMID  and   T.LEECHDOMNO = A.LEECHDOMNO ,  (  SELECT CURRENCYNAME, LEECHDOMCHEMNAME,MANAGETYPE,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX_DETAIL.REMARK,T_CODEX.SPELLNO AS CODENO,STOPFLAG  FROM T_CODEX ,T_CODEX_DETAIL  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO AND STOPFLAG <> 1  ) AS B  WHERE A.LEECHDOMNO=B.LEECHDOMNO   AND A.PHARMACYID=:PHARMACYID   GROUP BY  A.LEECHDOMNO,A.BATCHSERIAL,B.LEECHDOMNAME,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.PHARMACYID,A.BUYPRICE,  A.WHOLESALEPRICE,B.RETAILPRICE ,B.LEECHDOMUSE,  B.RECIPROCITY,BARCODE,MANAGETYPE,RATIFYNO,REGISTERBRAND,  A.PUTPLACE,B.CHANGERATIO,B.BATCHCALCULATE,B.SPELLNO,B.ALIASNO,  B.CUSTOMNO,B.CODENO,B.STROKENO,B.LEECHDOMCLASS,B.DOSAGETYPE,BID,LEECHDOMALIAS ,STORAGELOWERLIMIT,STORAGEUPERLIMIT"; 
                    parameterCollection.Clear();
                    parameterCollection.Add(":PHARMACYID", ykID);
                    data.ExecuteDataset(strSql, parameterCollection, dsResult, "T_MEDIC_STORAGE");
                }
                else
                {
                    // Search form: same select, joins and grouping, but the WHERE ends on a
                    // trailing AND so the OR group below can be appended before GROUP BY.
                    strSql = @" SELECT A.LEECHDOMNO,A.BATCHSERIAL,B.LEECHDOMNAME,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.PHARMACYID,A.BUYPRICE,  A.WHOLESALEPRICE,B.RETAILPRICE ,SUM(A.AMOUNT) AS AMOUNT,B.LEECHDOMUSE,  B.RECIPROCITY,BARCODE,MANAGETYPE,RATIFYNO,REGISTERBRAND,  A.PUTPLACE,B.CHANGERATIO,B.BATCHCALCULATE,B.SPELLNO,B.ALIASNO,B.CUSTOMNO,B.STROKENO, B.CODENO, B.LEECHDOMCLASS,B.DOSAGETYPE,B.RETAILPRICE*B.CHANGERATIO AS PACKRETAILPRICE,  SUM(B.RETAILPRICE*A.AMOUNT) AS MONEY,BID,LEECHDOMALIAS,T.STORAGELOWERLIMIT ,T.STORAGEUPERLIMIT  FROM T_MEDIC_STORAGE A  left join  T_Leechdom_Quota T  on  A.PHARMACYID=T.STOREROOMID and T.LEECHDOMNO = A.LEECHDOMNO ,  (  SELECT CURRENCYNAME, LEECHDOMCHEMNAME,MANAGETYPE,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX_DETAIL.REMARK,T_CODEX.SPELLNO AS CODENO,STOPFLAG  FROM T_CODEX ,T_CODEX_DETAIL  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO AND STOPFLAG <> 1  ) AS B  WHERE A.LEECHDOMNO=B.LEECHDOMNO    AND A.PHARMACYID=:PHARMACYID AND "; 
                    // The drug number must match exactly in upper or lower case, while the six
                    // code columns match by prefix; search text "am" binds AM, am, AM% and am%, so
                    // a mixed-case stored value such as Am matches neither form.
                    strSql = strSql + "(A.LEECHDOMNO = :VALUEUPPER"; 
                    strSql = strSql + " OR A.LEECHDOMNO = :VALUELOWER";
                    strSql = strSql + " OR B.CODENO LIKE :LIKEUPPER";
                    strSql = strSql + " OR B.CODENO LIKE :LIKELOWER";
                    strSql = strSql + " OR B.SPELLNO LIKE :LIKEUPPER";
                    strSql = strSql + " OR B.SPELLNO LIKE :LIKELOWER";
                    strSql = strSql + " OR B.CUSTOMNO LIKE :LIKEUPPER";
                    strSql = strSql + " OR B.CUSTOMNO LIKE :LIKELOWER";
                    strSql = strSql + " OR B.STROKENO LIKE :LIKEUPPER";
                    strSql = strSql + " OR B.STROKENO LIKE :LIKELOWER";
                    strSql = strSql + " OR B.ALIASNO LIKE :LIKEUPPER";
                    strSql = strSql + " OR B.ALIASNO LIKE :LIKELOWER";
                    strSql = strSql + " OR B.BARCODE LIKE :LIKEUPPER";
                    // The closing parenthesis ends the OR group, so the pharmacy condition still
                    // applies to every alternative.
                    strSql = strSql + " OR B.BARCODE LIKE :LIKELOWER)";
                    strSql = strSql + " GROUP BY  A.LEECHDOMNO,A.BATCHSERIAL,B.LEECHDOMNAME,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,A.PHARMACYID,A.BUYPRICE,  A.WHOLESALEPRICE,B.RETAILPRICE ,B.LEECHDOMUSE,  B.RECIPROCITY,BARCODE,MANAGETYPE,RATIFYNO,REGISTERBRAND,  A.PUTPLACE,B.CHANGERATIO,B.BATCHCALCULATE,B.SPELLNO,B.ALIASNO,B.CODENO,  B.CUSTOMNO,B.STROKENO,B.LEECHDOMCLASS,B.DOSAGETYPE,BID,LEECHDOMALIAS,STORAGELOWERLIMIT,STORAGEUPERLIMIT "; 
                    parameterCollection.Clear();
                    parameterCollection.Add(":PHARMACYID", ykID);
                    // Each placeholder is bound once, although the SQL refers to LIKEUPPER and
                    // LIKELOWER six times each by name.
                    parameterCollection.Add(":VALUEUPPER", strValue.ToUpper());
                    parameterCollection.Add(":VALUELOWER", strValue.ToLower());
                    parameterCollection.Add(":LIKEUPPER", strValue.ToUpper() + "%");
                    parameterCollection.Add(":LIKELOWER", strValue.ToLower() + "%");
                    data.ExecuteDataset(strSql, parameterCollection, dsResult, "T_MEDIC_STORAGE");
                }
                return dsResult;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as LogonException, with a fixed failure prefix plus the
                // original message, and the original exception kept as inner exception.
                throw new LogonException("提取数据失败！" + ex.Message, ex); 
            }
        }

        /// <summary>
        /// 库存信息
        /// </summary>
        /// <param name="strValue">检索条件,为空表示不按条件搜索</param>
        /// <param name="isMaterial">true：医材;false：非医材</param>
        /// <param name="isShow0Amount">true：显示0库存药品;false：不显示0库存药品</param>
        public DataSet FindStoreInfo(string strValue, string ykID, bool isMaterial, bool isShow0Amount)
        {
            // Rows are per stock record, not grouped, and carry the stock unit name from
            // T_STOCK_UNIT; the inner join drops a row whose STOCKUNITID has no unit entry. Unlike
            // the grouped query, this one does not exclude stopped catalogue entries and reads no
            // quota limits.
            string strSql = ""; 
            string strAmount = "";
            string strMaterial = "";
            MedicStorageData storageData = new MedicStorageData();
            QueryParameterCollection parameterCollection = new QueryParameterCollection(); 
            // The class filter is spliced into catalogue subquery B, so it limits which catalogue
            // entries can join at all; the spliced text is a fixed literal, never caller input.
            if (isMaterial)
            {
                strMaterial = " AND LEECHDOMCLASS = '医材'"; 
            }
            else
            {
                strMaterial = " AND LEECHDOMCLASS <> '医材'"; 
            }
            // Hiding zero stock adds AMOUNT > 0 to the outer WHERE; when zero rows are shown,
            // nothing is added and every amount stays.
            if (!isShow0Amount)
            {
                strAmount = " AND AMOUNT > 0"; 
            }

            if (strValue == string.Empty || strValue == null)
            {
                strSql = "SELECT A.LEECHDOMNO,B.LEECHDOMNAME,B.CURRENCYNAME ,B.PRODUCTAREA , B.SPELLNO,B.SPECS,B.PACK,B.UNIT,A.BATCHSERIAL,A.PHARMACYID,A.BATCHNO,A.BUYPRICE, A.WHOLESALEPRICE,B.RETAILPRICE ,A.AMOUNT,A.STOCKUNITID,E.UNITNAME,A.PERIODVALIDITY,B.LEECHDOMUSE,B.RECIPROCITY,BARCODE,MANAGETYPE,RATIFYNO,REGISTERBRAND, A.PUTPLACE,B.BATCHCALCULATE,B.CHANGERATIO,B.SPELLNO,B.ALIASNO,B.CUSTOMNO,B.STROKENO,B.LEECHDOMCLASS,B.DOSAGETYPE,B.RETAILPRICE*B.CHANGERATIO AS PACKRETAILPRICE, B.RETAILPRICE*A.AMOUNT AS MONEY FROM T_MEDIC_STORAGE A,  (  SELECT CURRENCYNAME, LEECHDOMCHEMNAME,MANAGETYPE,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX_DETAIL.REMARK,T_CODEX.SPELLNO AS CODENO,STOPFLAG  FROM T_CODEX ,T_CODEX_DETAIL  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO" + strMaterial + " ) AS B ,T_STOCK_UNIT E  WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.PHARMACYID=:PHARMACYID AND A.STOCKUNITID=E.STOCKUNITID" + strAmount + " ORDER BY B.LEECHDOMNAME,A.AMOUNT";
            }
            else
            {
                // Here the drug number also matches by prefix, unlike the exact match in
                // FindGatherLeechdomStorage. Results are ordered by drug name, then by ascending
                // amount.
                strSql = "SELECT A.LEECHDOMNO,B.LEECHDOMNAME,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPELLNO,B.SPECS,B.PACK,B.UNIT,A.BATCHSERIAL,A.PHARMACYID,A.BATCHNO,A.BUYPRICE,A.WHOLESALEPRICE,B.RETAILPRICE,A.AMOUNT,A.STOCKUNITID,E.UNITNAME,A.PERIODVALIDITY,B.LEECHDOMUSE,B.RECIPROCITY,BARCODE,MANAGETYPE,RATIFYNO,REGISTERBRAND,A.PUTPLACE,B.BATCHCALCULATE,B.CHANGERATIO,B.SPELLNO,B.ALIASNO,B.CUSTOMNO,B.STROKENO,B.LEECHDOMCLASS,B.DOSAGETYPE,B.RETAILPRICE*B.CHANGERATIO AS PACKRETAILPRICE, B.RETAILPRICE*A.AMOUNT AS MONEY FROM T_MEDIC_STORAGE A, (  SELECT CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  SHARE, EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO AS LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,MANAGETYPE,  BATCHCALCULATE, TRADENAME AS LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX_DETAIL.REMARK,T_CODEX.SPELLNO AS CODENO,STOPFLAG  FROM T_CODEX ,T_CODEX_DETAIL  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO" + strMaterial + " ) AS B  ,T_STOCK_UNIT E    WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.PHARMACYID=:PHARMACYID AND A.STOCKUNITID=E.STOCKUNITID AND (A.LEECHDOMNO LIKE :LIKEUPPER OR A.LEECHDOMNO LIKE :LIKELOWER OR B.CODENO LIKE :LIKEUPPER OR B.CODENO LIKE :LIKELOWER OR B.SPELLNO LIKE :LIKEUPPER OR B.SPELLNO LIKE :LIKELOWER OR B.CUSTOMNO LIKE :LIKEUPPER OR B.CUSTOMNO LIKE :LIKELOWER OR B.STROKENO LIKE :LIKEUPPER OR B.STROKENO LIKE :LIKELOWER OR B.ALIASNO LIKE :LIKEUPPER OR B.ALIASNO LIKE :LIKELOWER OR B.BARCODE LIKE :LIKEUPPER OR B.BARCODE LIKE :LIKELOWER)" + strAmount + " ORDER BY B.LEECHDOMNAME,A.AMOUNT";
                parameterCollection.Add(":LIKEUPPER", strValue.ToUpper() + "%");
                parameterCollection.Add(":LIKELOWER", strValue.ToLower() + "%");
            }
            try
            {
                // The pharmacy is bound here, so both branches share it; the search values were
                // added earlier only in the search branch.
                parameterCollection.Add(":PHARMACYID", ykID);
                // Rows fill the MedicStorageData set under table name T_MEDIC_STORAGE, and that
                // object is returned as the DataSet. Only this run is inside the try, so only its
                // errors become LogonException.
                data.ExecuteDataset(strSql, parameterCollection, storageData, "T_MEDIC_STORAGE");
                return storageData;
            }
            catch (Exception ex)
            {
                throw new LogonException("提取数据失败！" + ex.Message, ex); 
            }
        }

        /// <summary>
        /// 获取有效期查询数据集
        /// </summary>
        public DataSet GetExpiredDrugs(string Drugclass, string Dosagetype, string office, DateTime validityDays)
        {
            // Lists batches with a positive amount whose validity date is on or before
            // validityDays, from two sources joined by UNION ALL. The first source is
            // T_LISTDRUG_STORAGE rows that also have a T_COUNT_STORAGE entry for the same store
            // and drug; the second is T_MEDIC_STORAGE rows. Each half becomes derived table info,
            // left-joined to T_LEECHDOM_QUOTA on office and drug, so rows without a quota are
            // kept. Drugclass, office and Dosagetype must not be null, since Equals is called on
            // each.
            string strSql = "";
            DataSet ds = new DataSet();
            QueryParameterCollection parameterCollection = new QueryParameterCollection(); 
            // VALIDITYDAYS counts the days left: a batch valid until five days from today gives 5,
            // and one that expired two days ago gives -2. Both halves list their columns in the
            // same order, which UNION ALL needs.
            strSql = @" select distinct *  from (select DAYS(VALIDITY) - DAYS(CURRENT DATE) VALIDITYDAYS,T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS ,T_LISTDRUG_STORAGE.LEECHDOMNO,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,T_LISTDRUG_STORAGE.AMOUNT,UNIT ,BATCHNO,VALIDITY,BANSELL,T_CODEX.DOSAGETYPE,T_CODEX_DETAIL.RATIFYNO,T_CODEX_DETAIL.RETAILPRICE, T_CODEX_DETAIL.WHOLESALEPRICE,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.CUSTOMNO,T_CODEX_DETAIL.SPELLNO,T_CODEX.LEECHDOMALIAS,T_OFFICE.OFFICEID from T_LISTDRUG_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX,T_COUNT_STORAGE   where T_LISTDRUG_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_CODEX.LEECHDOMNO =  T_CODEX_DETAIL.LEECHDOMNO AND T_LISTDRUG_STORAGE.DRUGSTOREID = T_COUNT_STORAGE.DRUGSTOREID AND  T_COUNT_STORAGE.LEECHDOMNO = T_LISTDRUG_STORAGE.LEECHDOMNO AND T_LISTDRUG_STORAGE.DRUGSTOREID = T_OFFICE.OFFICEID  AND T_LISTDRUG_STORAGE.AMOUNT > 0 ";
            // The all-classes literal skips the class filter; office and dosage type are skipped
            // when empty.
            if (!Drugclass.Equals("全部"))
            {
                strSql = strSql + " and T_CODEX.LEECHDOMCLASS=:LEECHDOMCLASS";
                // Values are added only in the first half; the second half reuses the same
                // placeholder names, so each value is bound once and applies to both halves.
                parameterCollection.Add(":LEECHDOMCLASS", Drugclass);
            }
            if (!office.Equals(""))
            {
                strSql = strSql + " and T_OFFICE.OFFICEID=:OFFICEID";
                parameterCollection.Add(":OFFICEID", office);
            }
            if (!Dosagetype.Equals(""))
            {
                strSql = strSql + " and T_CODEX.DOSAGETYPE=:DOSAGETYPE";
                parameterCollection.Add(":DOSAGETYPE", Dosagetype);
            }
            // validityDays is a date cutoff compared directly with VALIDITY, not a day count.
            strSql += " and VALIDITY <= :VALIDITYDAYS) info left join T_LEECHDOM_QUOTA " +
                " on info.LEECHDOMNO=T_LEECHDOM_QUOTA.LEECHDOMNO and " +
                " T_LEECHDOM_QUOTA.STOREROOMID=info.OFFICEID ";
            // The medic-storage half casts PERIODVALIDITY with DATE and names it VALIDITY, so its
            // columns line up with the first half; it has no T_COUNT_STORAGE join. DISTINCT acts
            // within each half, and UNION ALL keeps rows that appear in both.
            strSql += " union all " +
                  "  select distinct * from ( select DAYS(PERIODVALIDITY) - DAYS(CURRENT DATE) VALIDITYDAYS,T_OFFICE.OFFICE,T_CODEX.LEECHDOMCLASS ,T_MEDIC_STORAGE.LEECHDOMNO, T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,PACK,AMOUNT,UNIT,BATCHNO ,DATE(PERIODVALIDITY) VALIDITY,BANSELL ,T_CODEX.DOSAGETYPE,T_CODEX_DETAIL.RATIFYNO,T_CODEX_DETAIL.RETAILPRICE, T_CODEX_DETAIL.WHOLESALEPRICE,T_CODEX_DETAIL.PRODUCTAREA,T_CODEX_DETAIL.CUSTOMNO,T_CODEX_DETAIL.SPELLNO,T_CODEX.LEECHDOMALIAS,T_OFFICE.OFFICEID from T_MEDIC_STORAGE,T_CODEX_DETAIL,T_OFFICE,T_CODEX  where T_MEDIC_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND  T_CODEX.LEECHDOMNO =  T_CODEX_DETAIL.LEECHDOMNO AND T_MEDIC_STORAGE.PHARMACYID = T_OFFICE.OFFICEID AND AMOUNT > 0";
            // These tests must mirror those of the first half; otherwise a placeholder would
            // appear without its bound value, or a value would be bound without its placeholder.
            if (!Drugclass.Equals("全部"))
            {
                strSql = strSql + " and T_CODEX.LEECHDOMCLASS=:LEECHDOMCLASS";
            }
            if (!office.Equals(""))
            {
                strSql = strSql + " and T_OFFICE.OFFICEID=:OFFICEID";
            }
            if (!Dosagetype.Equals(""))
            {
                strSql = strSql + " and T_CODEX.DOSAGETYPE=:DOSAGETYPE";
            }
            strSql += " and DATE(PERIODVALIDITY) <= :VALIDITYDAYS order by OFFICE " +
                   "   ) info left join T_LEECHDOM_QUOTA " +
                   "  on  T_LEECHDOM_QUOTA.STOREROOMID=info.OFFICEID and " +
                   " info.LEECHDOMNO=T_LEECHDOM_QUOTA.LEECHDOMNO ";
            // The cutoff is bound once and serves the comparisons in both halves.
            parameterCollection.Add(":VALIDITYDAYS", validityDays);
            // No table name is passed and there is no try, unlike the other two methods, so
            // database errors reach the caller unchanged.
            data.ExecuteDataset(strSql, parameterCollection,ds);
            return ds;
        }
    }
}
