/*
 * Applies stock changes to the per-batch stock table T_MEDIC_STORAGE and reads stock back out of
 * it, through the shared `data` helper of this partial class. `insertInitializeEntity` walks every
 * row of the first table of a DataSet. For each row it either inserts directly, subtracts from an
 * existing batch after a sufficiency check, or adds to an existing batch, inserting when no batch
 * matches. `AdjustBuyPriceWholesalePrice` rewrites the prices of one batch. The Find methods join
 * stock with the drug catalogue, office and stock-unit tables and return DataSets summing AMOUNT
 * per drug for one pharmacy.
 */
using Sylatro.Data;
using System;
using System.Data;
using System.Data.OleDb;
using Sylatro.ExceptionManagement;
using System.Data.SqlClient;

namespace EntityDAO.His.Storeroom
{
    /// <summary>
    /// 病区库存数据库操作类
    /// </summary>
    public partial class MedicStorageDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        ///初始化药品库存，根据入库业务修改相应的药品库存
        /// </summary>
        /// <param name="entityData"></param>
        public void insertInitializeEntity(DataSet entityData)
        {
            // `batchSerial` is the string form of `batchserial`, the raw scalar from the price
            // lookup.
            string sqlCmd, batchSerial;
            int iResult;
            object batchserial;
            int DBAmount = 0;
            // One parameter collection serves every query in the loop, so it is cleared before
            // each use. Without the clear, the previous statement's parameters would be sent
            // along.
            QueryParameterCollection parms = new QueryParameterCollection();
            SqlStruct sqlInvDetail = null;
            try
            {
                // Rows are handled one at a time in table order, and each row's statements run
                // before the next row starts. If a later row throws, the changes already made for
                // earlier rows are not undone in this method.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // The flag is compared as the string "1". Any other value, including an empty
                    // value or DBNull, takes the non-batch-calculated path below.
                    if (row["BATCHCALCULATE"].ToString() == "1")//是否批次计算
                    {
                        data.ExecuteNonQuery(row, insertPrepare(row, true));//doesn't need to find out BatchSerial
                    }
                    else
                    {
                        // A negative AMOUNT is an outbound change against an existing batch. Zero
                        // or positive goes to the add-or-insert branch.
                        if (Convert.ToInt32(row["AMOUNT"]) < 0)
                        {
                            sqlCmd = "SELECT AMOUNT FROM T_MEDIC_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND PHARMACYID=:PHARMACYID AND BATCHSERIAL=:BATCHSERIAL";
                            parms.Clear();
                            parms.Add(":LEECHDOMNO", row["LEECHDOMNO"].ToString().Trim());//药品代码
                            parms.Add(":PHARMACYID", row["PHARMACYID"].ToString());//药库
                            parms.Add(":BATCHSERIAL", row["BATCHSERIAL"].ToString());//批次号
                            // If the batch row does not exist, ExecuteScalar yields null and
                            // Convert.ToInt32 turns it into 0. A negative request for a missing
                            // batch therefore always fails the check below.
                            DBAmount = Convert.ToInt32(data.ExecuteScalar(sqlCmd, parms));
                            // The requested amount is negated to compare magnitudes. With 3 in
                            // stock and AMOUNT -5, 3 < 5 throws. With 8 in stock, the update
                            // leaves 8 + (-5) = 3. With exactly 5, it leaves 0 and is allowed.
                            if (DBAmount < -Convert.ToInt32(row["AMOUNT"]))
                                throw new Exception("该业务将导致库存为负数!");

                            sqlCmd = "UPDATE T_MEDIC_STORAGE SET AMOUNT=AMOUNT+:AMOUNT WHERE LEECHDOMNO=:LEECHDOMNO";
                            sqlCmd = sqlCmd + " AND PHARMACYID=:PHARMACYID";
                            sqlCmd = sqlCmd + " AND BATCHSERIAL=:BATCHSERIAL";
                            parms.Clear();
                            parms.Add(":AMOUNT", Convert.ToInt32(row["AMOUNT"]));//数量
                            parms.Add(":LEECHDOMNO", row["LEECHDOMNO"].ToString().Trim());//药品代码
                            parms.Add(":PHARMACYID", row["PHARMACYID"].ToString());//药库
                            parms.Add(":BATCHSERIAL", row["BATCHSERIAL"].ToString());//批次号
                            // The signed AMOUNT is added, so a negative value subtracts. The row
                            // count is not checked in this branch.
                            iResult = data.ExecuteNonQuery(sqlCmd, parms);
                        }
                        else//采购入库
                        {
                            // This only tests whether the exact batch exists for this drug in this
                            // pharmacy. The selected value is used just for its null-ness.
                            sqlCmd = " SELECT BATCHSERIAL FROM T_MEDIC_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND PHARMACYID=:PHARMACYID AND BATCHSERIAL=:BATCHSERIAL";
                            parms.Clear();
                            parms.Add(":LEECHDOMNO", row["LEECHDOMNO"].ToString().Trim());//药品代码
                            parms.Add(":PHARMACYID", row["PHARMACYID"].ToString());//仓库
                            parms.Add(":BATCHSERIAL", row["BATCHSERIAL"].ToString());//批次号
                            object OBJ = data.ExecuteScalar(sqlCmd, parms);
                            if (OBJ != null)
                            {
                                //存在药品则修改药品的数量
                                sqlCmd = "UPDATE T_MEDIC_STORAGE SET AMOUNT=AMOUNT+:AMOUNT WHERE LEECHDOMNO=:LEECHDOMNO";
                                sqlCmd = sqlCmd + " AND PHARMACYID=:PHARMACYID";
                                sqlCmd = sqlCmd + " AND BATCHSERIAL=:BATCHSERIAL";
                                parms.Clear();
                                parms.Add(":AMOUNT", Convert.ToInt32(row["AMOUNT"]));//数量
                                parms.Add(":LEECHDOMNO", row["LEECHDOMNO"].ToString().Trim());//药品代码
                                parms.Add(":PHARMACYID", row["PHARMACYID"].ToString());//仓库
                                parms.Add(":BATCHSERIAL", row["BATCHSERIAL"].ToString());//批次号
                                iResult = data.ExecuteNonQuery(sqlCmd, parms);
                                // Zero updated rows means the batch vanished between the lookup
                                // and the update. The row is then inserted instead so the quantity
                                // is not lost.
                                if (iResult <= 0)
                                {
                                    sqlInvDetail = insertPrepare(row, false);
                                    data.ExecuteNonQuery(row, sqlInvDetail);//插入记录
                                }
                            }
                            else
                            {
                                //不存在药品就插入药品的数据
                                sqlCmd = "SELECT BATCHSERIAL FROM T_MEDIC_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND BUYPRICE=:BUYPRICE AND WHOLESALEPRICE=:WHOLESALEPRICE ORDER BY BATCHSERIAL DESC ";
                                parms.Clear();
                                parms.Add(":LEECHDOMNO", row["LEECHDOMNO"].ToString());
                                parms.Add(":BATCHNO", row["BATCHNO"].ToString());
                                parms.Add(":BUYPRICE", row["BUYPRICE"].ToString());
                                parms.Add(":WHOLESALEPRICE", row["WHOLESALEPRICE"].ToString());
                                // The prices are passed as strings, so the comparison with the
                                // price columns depends on the database's conversion.
                                batchserial = data.ExecuteScalar(sqlCmd, parms);
                                // A DBNull result would also become an empty string through
                                // ToString, so both null and DBNull lead to the insert path.
                                if (batchserial == null)
                                    batchSerial = string.Empty;
                                else
                                    batchSerial = batchserial.ToString();

                                if (batchSerial == string.Empty)
                                {
                                    // No batch with these prices exists, so the row is inserted
                                    // through insertPrepare with the flag true, the same call the
                                    // batch-calculated path uses.
                                    sqlInvDetail = insertPrepare(row, true);
                                    data.ExecuteNonQuery(row, sqlInvDetail);//插入记录

                                }
                                else
                                {
                                    // The caller's row is changed in place. It takes the found
                                    // BATCHSERIAL and NEWBATCHSERIAL is set false, so both the
                                    // update below and any fallback insert use the reused batch
                                    // number. The caller's DataSet keeps these values.
                                    row.BeginEdit();
                                    row["BATCHSERIAL"] = batchSerial;
                                    row["NEWBATCHSERIAL"] = false;
                                    row.EndEdit();

                                    //存在药品则修改药品的数量
                                    sqlCmd = "UPDATE T_MEDIC_STORAGE SET AMOUNT=AMOUNT+:AMOUNT WHERE LEECHDOMNO=:LEECHDOMNO";
                                    sqlCmd = sqlCmd + " AND PHARMACYID=:PHARMACYID";
                                    sqlCmd = sqlCmd + " AND BATCHSERIAL=:BATCHSERIAL";
                                    parms.Clear();
                                    parms.Add(":AMOUNT", Convert.ToInt32(row["AMOUNT"]));//数量
                                    parms.Add(":LEECHDOMNO", row["LEECHDOMNO"].ToString().Trim());//药品代码
                                    parms.Add(":PHARMACYID", row["PHARMACYID"].ToString());//仓库
                                    parms.Add(":BATCHSERIAL", row["BATCHSERIAL"].ToString());//批次号
                                    // The update targets the reused batch number within the row's
                                    // own pharmacy. If that batch number was found under a
                                    // different pharmacy, no row matches and the insert below
                                    // runs.
                                    iResult = data.ExecuteNonQuery(sqlCmd, parms);
                                    if (iResult <= 0)
                                    {
                                        //修复入库流水帐丢失
                                        if (row["STOCKUNITID"].ToString().Trim() == string.Empty)
                                            row["STOCKUNITID"] = "";
                                        // Unlike the empty-result branch, this insert passes false
                                        // to insertPrepare, with BATCHSERIAL already overwritten
                                        // above.
                                        sqlInvDetail = insertPrepare(row, false);
                                        data.ExecuteNonQuery(row, sqlInvDetail);//插入记录
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // Every failure, including the negative-stock check, is rethrown as LogonException
                // with the original message and the original exception as inner.
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 根据药品编码和批次号码更改药品批次，进价
        /// </summary>
        /// <param name="leechdomno"></param>
        /// <param name="batchseria"></param>
        /// <param name="BuyPrice"></param>
        /// <param name="WholesalePrice"></param>
        public void AdjustBuyPriceWholesalePrice(string leechdomno, string batchseria, decimal BuyPrice, decimal WholesalePrice)
        {
            // `code` receives the affected-row count, which is not examined, so an unmatched drug
            // and batch passes silently.
            string sql = "";
            int code = 0;
            try
            {
                // Every row with this drug code and batch serial is updated regardless of
                // pharmacy. Parameters here use the @ prefix rather than the colon prefix used
                // elsewhere in this file.
                sql = "UPDATE T_MEDIC_STORAGE SET BUYPRICE=@BUYPRICE,WHOLESALEPRICE=@WHOLESALEPRICE WHERE LEECHDOMNO=@LEECHDOMNO AND BATCHSERIAL=@BATCHSERIAL";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@BUYPRICE", BuyPrice);
                parms.Add("@WHOLESALEPRICE", WholesalePrice);
                parms.Add("@LEECHDOMNO", leechdomno);
                parms.Add("@BATCHSERIAL", batchseria);
                code = data.ExecuteNonQuery(sql, parms);
            }
            catch (Exception err)
            {
                throw new LogonException(err.Message, err);
            }
        }

        /// <summary>
        /// 查找药库药品信息
        /// </summary>
        /// <param name="storageid"></param>
        /// <returns></returns>
        public DataSet FindStorageAmount(string storageid)
        {
            DataSet ds;
            // One row per drug detail for the given pharmacy, with UNITAMOUNT the summed batch
            // quantities. MONEY rounds each batch row's amount times retail price to 2 places
            // before summing. For example, batches of 3 and 4 at 1.255 give ROUND(3.765,2) +
            // ROUND(5.02,2).
            string strSql = "SELECT " +
                                  "LEECHDOMDETAILNO, " +
                                  "SPECS, " +
                                  "PACK, " +
                                  "UNIT, " +
                                  "PRODUCTAREA, " +
                                  "OUTPATIENTUNIT, " +
                                  "INHOSPITALUNIT, " +
                                  "GMP, " +
                                  "TRADENAME, " +
                                  "T_CODEX_DETAIL.RETAILPRICE, " +
                                  "CHANGERATIO, " +
                                   " T_OFFICE.OFFICE, " +
                                  "SUM(T_MEDIC_STORAGE.AMOUNT) " +
                                  "  UNITAMOUNT, " +
                                  "SUM(ROUND(( T_MEDIC_STORAGE.AMOUNT*T_CODEX_DETAIL.RETAILPRICE),2)) " +
                                  "  MONEY " +
                                  "FROM T_CODEX_DETAIL,T_MEDIC_STORAGE,T_OFFICE " +
                                  "WHERE T_MEDIC_STORAGE.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO " +
                                  " AND T_MEDIC_STORAGE.PHARMACYID = T_OFFICE.OFFICEID " +
                                  " AND PHARMACYID=@STORAGEID GROUP BY " +
                                  " LEECHDOMDETAILNO, " +
                                  "SPECS, " +
                                  "PACK, " +
                                  "UNIT, " +
                                  "PRODUCTAREA, " +
                                  "OUTPATIENTUNIT, " +
                                  "INHOSPITALUNIT, " +
                                  "GMP, " +
                                  "TRADENAME, " +
                                  "T_CODEX_DETAIL.RETAILPRICE, " +
                                  "CHANGERATIO, " +
                                  "T_OFFICE.OFFICE " +
                                  " ORDER BY TRADENAME ";
            // The capacity argument 1 matches the single parameter added below.
            QueryParameterCollection parms = new QueryParameterCollection(1);
            parms.Add("@STORAGEID", storageid);
            ds = new DataSet();

            // The returned DataSet replaces the one just created, so the method returns whatever
            // ExecuteDataset hands back.
            ds = data.ExecuteDataset(strSql, parms, ds, "T_MEDIC_STORAGE");

            return ds;
        }

        /// <summary>
        /// 查询药品库存信息
        /// </summary>
        /// <param name="storeroomId">药剂科室ID</param>
        /// <param name="leechdomNo">药品代码</param>
        /// <returns></returns>
        public DataSet FindMedicStorageAmount(string storeroomId, string leechdomNo)
        {
            string strSQL;

            DataSet ds = new DataSet();

            // This yields at most one row, the drug's total across all its batches in the
            // pharmacy. It yields no rows when the drug has no stock record there.
            strSQL = "SELECT A.LEECHDOMNO,SUM(A.AMOUNT) " +
                    " AMOUNT FROM T_MEDIC_STORAGE A WHERE A.LEECHDOMNO=:LEECHDOMNO AND A.PHARMACYID=:PHARMACYID GROUP BY A.LEECHDOMNO";
            QueryParameterCollection parms = new QueryParameterCollection(2);
            parms.Add(":LEECHDOMNO", leechdomNo);
            parms.Add(":PHARMACYID", storeroomId);
            // The return value of ExecuteDataset is ignored here, unlike in FindStorageAmount. The
            // method returns the DataSet it passed in.
            data.ExecuteDataset(strSQL, parms, ds, "T_MEDIC_STORAGE");
            return ds;
        }

        /// <summary>
        /// 查找药剂科室的药品
        /// </summary>
        /// <param name="storeroomId">药剂科室ID</param>
        /// <returns></returns>
        public DataSet FindStoreroomLeechdom(string storeroomId)
        {
            string strSQL = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection parms = new QueryParameterCollection();

            //如果修改了表结构或者表名，请通知开发人员，以便修改相关SQL代码！
            strSQL = " SELECT T.*,CASE WHEN QT.STORAGELOWERLIMIT IS NULL THEN 0 ELSE QT.STORAGELOWERLIMIT END " +
    " STORAGELOWERLIMIT, " +
    " CASE WHEN QT.STORAGEUPERLIMIT IS NULL THEN 0 ELSE QT.STORAGEUPERLIMIT END " +
    " STORAGEUPERLIMIT FROM (" +
    " SELECT TD.LEECHDOMDETAILNO,A.LEECHDOMNO,TD.TRADENAME " +
    " LEECHDOMNAME,TC.LEECHDOMALIAS,TD.REMARK,TC.CURRENCYNAME " +
    " ,TD.PRODUCTAREA,TD.SPECS,TC.DOSAGETYPE,TD.PACK,TD.UNIT,A.PHARMACYID,TF.OFFICE,SUM(A.AMOUNT) " +
    "  AMOUNT,A.STOCKUNITID,TS.UNITNAME,TD.SPELLNO " +
    " CODENO,TD.SPELLNO,TD.CUSTOMNO,TD.BID " +
    " ,A.BUYPRICE,TD.RETAILPRICE,TD.CHANGERATIO,A.BANSELL,A.PUTPLACE  " +
       "FROM T_MEDIC_STORAGE A,T_CODEX " +
    " TC,T_CODEX_DETAIL " +
    " TD,T_OFFICE " +
    " TF,T_STOCK_UNIT " +
    " TS " +
    " WHERE A.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO=TD.LEECHDOMNO AND A.PHARMACYID " +
    " =TF.OFFICEID AND A.STOCKUNITID=TS.STOCKUNITID AND A.PHARMACYID=:PHARMACYID " +
    " AND (A.BANSELL " +
    " ='否' OR A.BANSELL='' OR A.BANSELL IS NULL) GROUP BY A.LEECHDOMNO,TD.LEECHDOMDETAILNO,TD.TRADENAME,TC.LEECHDOMALIAS " +
    " ,TD.REMARK,TC.CURRENCYNAME,TD.PRODUCTAREA,TD.SPECS,TC.DOSAGETYPE,TD.PACK,TD.UNIT, " +
    " A.PHARMACYID,TF.OFFICE,A.STOCKUNITID,TS.UNITNAME,TD.SPELLNO,TD.CUSTOMNO,TD.BID," +
    " A.BUYPRICE,TD.RETAILPRICE,TD.CHANGERATIO,A.BANSELL,A.PUTPLACE " +
    " ) T LEFT JOIN T_LEECHDOM_QUOTA " +
    " QT ON QT.LEECHDOMNO = T.LEECHDOMDETAILNO ";

            // The same pharmacy parameter filters the inner query only; the quota join is by drug
            // detail number alone.
            parms.Add(":PHARMACYID", storeroomId);

            data.ExecuteDataset(strSQL, parms, ds, "T_MEDIC_STORAGE");
            return ds;
        }
        /// <summary>
        /// 查找药剂科室的药品[所有库存记录，包括为0的]
        /// </summary>
        /// <param name="storeroomId">药剂科室ID</param>
        /// <returns></returns>
        public DataSet FindAllStoreroomLeechdom(string storeroomId)
        {
            string strSQL = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection parms = new QueryParameterCollection();

            //如果修改了表结构或者表名，请通知开发人员，以便修改相关SQL代码！
            strSQL = " SELECT T.*,CASE WHEN QT.STORAGELOWERLIMIT IS NULL THEN 0 ELSE QT.STORAGELOWERLIMIT END " +
    " STORAGELOWERLIMIT, " +
    " CASE WHEN QT.STORAGEUPERLIMIT IS NULL THEN 0 ELSE QT.STORAGEUPERLIMIT END " +
    " STORAGEUPERLIMIT FROM (" +
    " SELECT TD.LEECHDOMDETAILNO,A.LEECHDOMNO,TD.TRADENAME " +
    " LEECHDOMNAME,TC.LEECHDOMALIAS,TD.REMARK,TC.CURRENCYNAME " +
    " ,TD.PRODUCTAREA,TD.SPECS,TC.DOSAGETYPE,TD.PACK,TD.UNIT,A.PHARMACYID,TF.OFFICE,SUM(A.AMOUNT) " +
    "  AMOUNT,A.STOCKUNITID,TS.UNITNAME,TD.SPELLNO " +
    " CODENO,TD.SPELLNO,TD.CUSTOMNO,TD.BID " +
    " ,A.BUYPRICE,TD.RETAILPRICE,TD.CHANGERATIO,A.BANSELL,A.PUTPLACE  " +
       "FROM T_MEDIC_STORAGE A,T_CODEX " +
    " TC,T_CODEX_DETAIL " +
    " TD,T_OFFICE " +
    " TF,T_STOCK_UNIT " +
    " TS " +
    " WHERE A.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO=TD.LEECHDOMNO AND A.PHARMACYID " +
    " =TF.OFFICEID AND A.STOCKUNITID=TS.STOCKUNITID AND A.PHARMACYID=:PHARMACYID " +
    " AND (A.BANSELL " +
    " ='否' OR A.BANSELL='是' OR A.BANSELL='' OR A.BANSELL IS NULL) GROUP BY A.LEECHDOMNO,TD.LEECHDOMDETAILNO,TD.TRADENAME,TC.LEECHDOMALIAS " +
    " ,TD.REMARK,TC.CURRENCYNAME,TD.PRODUCTAREA,TD.SPECS,TC.DOSAGETYPE,TD.PACK,TD.UNIT, " +
    " A.PHARMACYID,TF.OFFICE,A.STOCKUNITID,TS.UNITNAME,TD.SPELLNO,TD.CUSTOMNO,TD.BID," +
    " A.BUYPRICE,TD.RETAILPRICE,TD.CHANGERATIO,A.BANSELL,A.PUTPLACE " +
    " ) T LEFT JOIN T_LEECHDOM_QUOTA " +
    " QT ON QT.LEECHDOMNO = T.LEECHDOMDETAILNO ";

            parms.Add(":PHARMACYID", storeroomId);

            data.ExecuteDataset(strSQL, parms, ds, "T_MEDIC_STORAGE");
            return ds;
        }
        /// <summary>
        /// 查找药剂科室的药品信息
        /// </summary>
        /// <param name="storeroomId"></param>
        /// <returns></returns>
        public DataSet FindStoreroomLeechdomInfo(string storeroomId)
        {
            string strSQL = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection parms = new QueryParameterCollection();

            //如果修改了表结构或者表名，请通知开发人员，以便修改相关SQL代码！
            strSQL = "SELECT TM.LEECHDOMNO,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,"
                            + "SUM(TM.AMOUNT) " +
                             " AMOUNT,TM.PERIODVALIDITY,TM.BATCHNO,TU.UNITNAME,TD.UNIT,TD.PACK,TD.CHANGERATIO,TD.RETAILPRICE," +
                     "0 " +
                             " PACKAMOUNT,'' " +
                             " YELLOW,'' " +
                             " CHENG,'' " +
                                     " RED FROM T_MEDIC_STORAGE " +
                     " TM,T_CODEX " +
                     " TC,T_CODEX_DETAIL " +
                     " TD,T_STOCK_UNIT " +
                     " TU WHERE TM.LEECHDOMNO = " +
                     " TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND TM.STOCKUNITID = TU.STOCKUNITID AND TM.PHARMACYID = " +
                     " :PHARMACYID GROUP BY TM.LEECHDOMNO,TD.TRADENAME,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.SPECS,TM.PERIODVALIDITY,TM.BATCHNO,TU.UNITNAME, " +
                     " TD.UNIT,TD.PACK,TD.CHANGERATIO,TD.RETAILPRICE " +
                     " ORDER BY TRADENAME";

            parms.Add(":PHARMACYID", storeroomId);

            // Results are requested under the table name T_MEDIC_STORAGE, as in the other Find
            // methods. Callers read that table name whichever query produced it.
            data.ExecuteDataset(strSQL, parms, ds, "T_MEDIC_STORAGE");
            return ds;
        }

    }
}
