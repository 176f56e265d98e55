/*
 * Loads, saves, audits and reports on stock transfer orders between departments. Each order is a
 * header row in T_MOVE_LEECHDOM and line rows in T_LISTMOVE_LEECHDOM, carried in a DataSet whose
 * Tables[0] is the header and Tables[1] the lines. Editing goes through FindByPrimaryKey,
 * insertEntity, updateEntity and the two delete methods. Each of the three audit methods sets
 * MOVESTATE to 1 and then turns every line into a positive stock row for the receiving department
 * (EXISTINGDEPTID) and a negative one for the sending department (ORIGINALDEPTID), using a
 * matching Find…Move query, Fill… builders and a proxy. The remaining methods are report queries
 * over audited orders, and most methods rethrow any failure as LogonException.
 */
using System;
using System.Data;
using System.Data.OleDb;

using Sylatro.ExceptionManagement;

namespace EntityDAO.His.Storeroom
{
    /// <Description>
    /// Entity Access Class
    /// MoveDAO for the MoveDAO
    /// </Description>
    public class MoveDAO : Sylatro.Framework.IEntityDAO
    {
        /// <summary>
        /// Proxy for the second-level store kind: FindTwoStorage reads stock through it, and
        /// TwoStorageToTwoStorage hands it the signed TwoStorageData rows built by
        /// FillTwoMedPlusStorageData and FillTwoMedNegativeStorageData.
        /// </summary>
        private TwoStorageProxy twoStorageProxy;
        /// <summary>
        /// Proxy that takes the per-drug count rows from FillCountStorageData;
        /// DrugStorageToDrugStorage calls it twice per retail audit, once for each department.
        /// </summary>
        private CountDrugstoreProxy  CDSProxy;
        /// <summary>
        /// Proxy for the retail store kind: FindLDStorage reads through it, and
        /// DrugStorageToDrugStorage gives it the signed ListDrugstorageData rows.
        /// </summary>
        private ListDrugStorageProxy  LDSProxy;
        /// <summary>
        /// Proxy for the T_MEDIC_STORAGE kind: FindStorage reads through it, and StorageToStorage
        /// gives it the signed MedicStorageData rows.
        /// </summary>
        private MedicStorageProxy  MSProxy ;
        /// <summary>
        /// Builds the four proxies without a connection and leaves DBCon null, so the methods here
        /// that run SQL through DBCon need the other constructor; only the proxy pass-through
        /// methods can work on an object made this way.
        /// </summary>
        public MoveDAO()
        {
             twoStorageProxy = new TwoStorageProxy();
             CDSProxy = new CountDrugstoreProxy();
             LDSProxy = new ListDrugStorageProxy();
             MSProxy = new MedicStorageProxy();
        }
        /// <summary>
        /// Shares one IDataAccess among this class, the four proxies and the BusinessMidstDAO
        /// created in UpdataStorageMidst, so every statement an audit runs goes through the same
        /// connection object.
        /// </summary>
        public MoveDAO(Sylatro.Data.IDataAccess dbCon)
        {
            DBCon = dbCon;
            twoStorageProxy = new TwoStorageProxy(DBCon);
            CDSProxy = new CountDrugstoreProxy(DBCon);
            LDSProxy = new ListDrugStorageProxy(DBCon);
            MSProxy = new MedicStorageProxy(dbCon);
        }
        
        #region IEntityDAO 成员
        /// <summary>
        /// Connection used for every SQL statement in this class; only the constructor that takes a
        /// connection sets it.
        /// </summary>
        private Sylatro.Data.IDataAccess DBCon;
        /// <summary>
        /// Loads one order into a fresh MoveData: first the header through SQL that SqlGenerator
        /// builds from the MoveData schema for T_MOVE_LEECHDOM, then the order's lines together
        /// with drug details. If no header matches, the line query still runs with the same key,
        /// and the caller gets whatever lines exist.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {  
                string strSql;
                EntityData.His.Storeroom.MoveData dsMove = new EntityData.His.Storeroom.MoveData();
                Sylatro.Data.SqlGenerator SqlGen = Sylatro.Data.SqlGenerator.Instance();
                Sylatro.Data.SqlStruct SqlStr = SqlGen.GenerateSql(dsMove, "T_MOVE_LEECHDOM", Sylatro.Data.SqlOperationType.FindByPrimaryKey);  
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection();
                // Only the first generated key parameter is bound, so the header table's primary
                // key is taken to be a single column holding the order number.
                Parameters.Add(SqlStr.ParamFields[0].ParamName, strKeyValue);

                DBCon.ExecuteDataset(SqlStr.SqlString, Parameters, dsMove, "T_MOVE_LEECHDOM");

                // The line query joins T_LISTMOVE_LEECHDOM to subquery B, which merges T_CODEX and
                // T_CODEX_DETAIL and renames LEECHDOMDETAILNO to LEECHDOMNO and TRADENAME to
                // LEECHDOMNAME so the join and the returned columns line up. Because it is an
                // inner join, a line whose drug has no catalog entry is not returned.
                // PACKRETAILPRICE is RETAILPRICE times CHANGERATIO, e.g. 0.5 × 20 = 10. Lines come
                // back ordered by SMALLMOVENO within the order.
                strSql = "SELECT LEECHDOMCLASS,A.MOVENO,A.SMALLMOVENO,A.LEECHDOMNO,A.BATCHSERIAL,A.BATCHNO,A.BUYPRICE,A.WHOLESALEPRICE,A.RETAILPRICE,A.RETAILPRICE*B.CHANGERATIO  PACKRETAILPRICE,A.MOVEAMOUNT,A.MONEY ,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE,B.CHANGERATIO,B.PRODUCTAREA,B.BATCHCALCULATE,B.SPELLNO,B.CUSTOMNO,B.ALIASNO,B.BARCODE ,B.RECIPROCITY  FROM T_LISTMOVE_LEECHDOM A,  (  SELECT CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  \"SHARE\",\"EXPLAIN\", ARCHIVESTIME, STOPTIME, LEECHDOMALIAS,\"CHARACTER\",  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK,\"STORAGE\",  LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH,\"SOURCE\", BUYPRICE, MEDICARETYPE, BID ,  \"RATIO\", WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO  FROM T_CODEX ,T_CODEX_DETAIL  WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  ) B  WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.MOVENO=:MOVENO ORDER BY A.MOVENO,A.SMALLMOVENO";
                // The collection still holds the generated key parameter, so it is cleared before
                // :MOVENO is added; otherwise both would be sent with the line query.
                Parameters.Clear();
                Parameters.Add(":MOVENO", strKeyValue);
                DBCon.ExecuteDataset(strSql, Parameters, dsMove, "T_LISTMOVE_LEECHDOM");
                return dsMove;
            }
            catch (Exception ex)
            {
                // Every error, whether from the database or from a missing table or column, leaves
                // as a LogonException that keeps the original message and inner exception, so
                // callers only need to catch that type.
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Writes a new order: the first header row through generated INSERT SQL, then every line
        /// through a fixed INSERT. Each statement runs on its own, and one that affects no rows
        /// throws. This method does not remove rows already written when a later statement fails.
        /// The DataSet must name its tables T_MOVE_LEECHDOM and T_LISTMOVE_LEECHDOM, since both are
        /// looked up by name here.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            #region 插入方法
            try
            {
                //插入方法

                string strSql;
                int iResult;
              
                Sylatro.Data.SqlGenerator SqlGen = Sylatro.Data.SqlGenerator.Instance();
                // The SQL is generated from the whole DataSet before the loop below; the loop only
                // changes values in the rows, and ExecuteNonQuery reads them from the row when it
                // runs.
                Sylatro.Data.SqlStruct SqlStr = SqlGen.GenerateSql(entityData, Sylatro.Data.SqlOperationType.Insert);
                // New orders start with both summary marks at 0. The …SumInfoX and …SumQueryX
                // reports count only orders whose INSUMMARK or OUTSUMMARK is still 0.
                foreach (DataRow dtr in entityData.Tables["T_MOVE_LEECHDOM"].Rows)
                {
                    dtr.BeginEdit();
                    dtr["OUTSUMMARK"] = 0;
                    dtr["INSUMMARK"] = 0;
                    dtr.EndEdit();
                }
                // Only Rows[0] of the header table is inserted; any further header rows have their
                // marks set but are not written.
                iResult = DBCon.ExecuteNonQuery(entityData.Tables["T_MOVE_LEECHDOM"].Rows[0], SqlStr);
                if (iResult == 0) { throw new LogonException("插入没有成功"); }

               foreach(DataRow drTemp in entityData.Tables["T_LISTMOVE_LEECHDOM"].Rows)
                {
                    // A fresh SqlStruct is built for each line. Each ParamField pairs an @ name
                    // with a column of the line row, and ExecuteNonQuery(drTemp, SqlStr) takes the
                    // ten values from that row.
                    SqlStr = new Sylatro.Data.SqlStruct();
                    strSql = "INSERT INTO T_LISTMOVE_LEECHDOM (MOVENO,SMALLMOVENO,LEECHDOMNO,BATCHSERIAL,BATCHNO,BUYPRICE,WHOLESALEPRICE,RETAILPRICE,MOVEAMOUNT,MONEY) VALUES (@MOVENO,@SMALLMOVENO,@LEECHDOMNO,@BATCHSERIAL,@BATCHNO,@BUYPRICE,@WHOLESALEPRICE,@RETAILPRICE,@MOVEAMOUNT,@MONEY)";
                    SqlStr.SqlString = strSql;
                    Sylatro.Data.ParamField[] ParamFields = new Sylatro.Data.ParamField[10];
                    ParamFields[0] = new Sylatro.Data.ParamField("@MOVENO", "MOVENO");
                    ParamFields[1] = new Sylatro.Data.ParamField("@SMALLMOVENO", "SMALLMOVENO");
                    ParamFields[2] = new Sylatro.Data.ParamField("@LEECHDOMNO", "LEECHDOMNO");
                    ParamFields[3] = new Sylatro.Data.ParamField("@BATCHSERIAL", "BATCHSERIAL");
                    ParamFields[4] = new Sylatro.Data.ParamField("@BATCHNO", "BATCHNO");
                    ParamFields[5] = new Sylatro.Data.ParamField("@BUYPRICE", "BUYPRICE");
                    ParamFields[6] = new Sylatro.Data.ParamField("@WHOLESALEPRICE", "WHOLESALEPRICE");
                    ParamFields[7] = new Sylatro.Data.ParamField("@RETAILPRICE", "RETAILPRICE");
                    ParamFields[8] = new Sylatro.Data.ParamField("@MOVEAMOUNT", "MOVEAMOUNT");
                    ParamFields[9] = new Sylatro.Data.ParamField("@MONEY", "MONEY");
                    SqlStr.ParamFields = ParamFields;

                    strSql = SqlStr.SqlString;

                    drTemp.BeginEdit();
                    // MONEY is recomputed from RETAILPRICE and MOVEAMOUNT before the insert, so
                    // any MONEY the caller set is replaced. For example, 0.333 × 3 = 0.999, which
                    // rounds to 1.00 at two places. MOVEAMOUNT goes through Convert.ToInt32, so a
                    // fractional amount is first rounded to a whole number.
                    drTemp["MONEY"] = Sylatro.Framework.Common.DecimalRound.Round(Convert.ToDecimal(drTemp["RETAILPRICE"]) * Convert.ToInt32(drTemp["MOVEAMOUNT"]), 2);
                    drTemp.EndEdit();
                    iResult = DBCon.ExecuteNonQuery(drTemp, SqlStr);
                    if (iResult == 0) { throw new LogonException("插入没有成功"); }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            #endregion
        }

        /// <summary>
        /// Saves edits to a loaded order by reading DataRow states. The header is updated or
        /// deleted according to its state, and each line is inserted, deleted or updated according
        /// to its own. Rows that are Unchanged send nothing. AcceptChanges is not called here.
        /// Deleted rows end up Unchanged through RejectChanges, and the other rows keep their
        /// states.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            #region 更新方法
            try
            {
                //更新方法
                string strSql;
                Sylatro.Data.SqlStruct SqlStr;

                Sylatro.Data.SqlGenerator SqlGen = Sylatro.Data.SqlGenerator.Instance();
                // EndEdit closes any edit still open on the header row, such as one begun by a
                // bound control, so that RowState shows the change before it is tested.
                entityData.Tables[0].Rows[0].EndEdit();
                DataRow dr = entityData.Tables[0].Rows[0];
                if (dr.RowState == DataRowState.Modified)
                {
                    SqlStr = SqlGen.GenerateSql(entityData, Sylatro.Data.SqlOperationType.Update);
                    DBCon.ExecuteNonQuery(dr, SqlStr); 
                }
                // A Deleted row's current values cannot be read, so the DELETE SQL is generated
                // first. RejectChanges then brings back the original values for ExecuteNonQuery to
                // bind the key from. After this the row is Unchanged, not Deleted.
                if (dr.RowState == DataRowState.Deleted)
                {
                    // The overload that takes a table index builds the DELETE for Tables[0], the
                    // header.
                    SqlStr = SqlGen.GenerateSql(entityData, 0, Sylatro.Data.SqlOperationType.Delete);
                    dr.RejectChanges();
                    DBCon.ExecuteNonQuery(dr, SqlStr); 
                }

                // Lines are handled in row order. The first statement that reports zero rows
                // affected throws, and the lines after it are not sent.
                foreach (DataRow drTemp in entityData.Tables[1].Rows)
                {
                    switch (drTemp.RowState)
                    {
                        // Added lines use the same fixed INSERT as insertEntity, but MONEY is sent
                        // exactly as the row holds it, with no recomputation.
                        case DataRowState.Added:
                            SqlStr = new Sylatro.Data.SqlStruct();
                            strSql = "INSERT INTO T_LISTMOVE_LEECHDOM (MOVENO,SMALLMOVENO,LEECHDOMNO,BATCHSERIAL,BATCHNO,BUYPRICE,WHOLESALEPRICE,RETAILPRICE,MOVEAMOUNT,MONEY) VALUES (@MOVENO,@SMALLMOVENO,@LEECHDOMNO,@BATCHSERIAL,@BATCHNO,@BUYPRICE,@WHOLESALEPRICE,@RETAILPRICE,@MOVEAMOUNT,@MONEY)";
                            SqlStr.SqlString = strSql;
                            Sylatro.Data.ParamField[] ParamFields = new Sylatro.Data.ParamField[10];
                            ParamFields[0] = new Sylatro.Data.ParamField("@MOVENO", "MOVENO");
                            ParamFields[1] = new Sylatro.Data.ParamField("@SMALLMOVENO", "SMALLMOVENO");
                            ParamFields[2] = new Sylatro.Data.ParamField("@LEECHDOMNO", "LEECHDOMNO");
                            ParamFields[3] = new Sylatro.Data.ParamField("@BATCHSERIAL", "BATCHSERIAL");
                            ParamFields[4] = new Sylatro.Data.ParamField("@BATCHNO", "BATCHNO");
                            ParamFields[5] = new Sylatro.Data.ParamField("@BUYPRICE", "BUYPRICE");
                            ParamFields[6] = new Sylatro.Data.ParamField("@WHOLESALEPRICE", "WHOLESALEPRICE");
                            ParamFields[7] = new Sylatro.Data.ParamField("@RETAILPRICE", "RETAILPRICE");
                            ParamFields[8] = new Sylatro.Data.ParamField("@MOVEAMOUNT", "MOVEAMOUNT");
                            ParamFields[9] = new Sylatro.Data.ParamField("@MONEY", "MONEY");
                            SqlStr.ParamFields = ParamFields;

                            strSql = SqlStr.SqlString;

                            int iResult = DBCon.ExecuteNonQuery(drTemp, SqlStr);
                            if (iResult == 0) { throw new LogonException("插入没有成功"); }
                            break;

                        case DataRowState.Deleted:
                            // The same restore-then-bind step as for the header, with the DELETE
                            // generated for Tables[1].
                            SqlStr = SqlGen.GenerateSql(entityData, 1, Sylatro.Data.SqlOperationType.Delete);
                            drTemp.RejectChanges();
                            int iResult1 = DBCon.ExecuteNonQuery(drTemp, SqlStr);

                            if (iResult1 == 0) { throw new LogonException("删除没有成功"); }
                            break;

                        // The UPDATE finds the line by MOVENO and SMALLMOVENO, so those two
                        // columns cannot be changed through it; the other eight columns take the
                        // row's current values.
                        case DataRowState.Modified:
                            SqlStr = new Sylatro.Data.SqlStruct();
                            SqlStr.SqlString = "UPDATE T_LISTMOVE_LEECHDOM SET LEECHDOMNO=@LEECHDOMNO,BATCHSERIAL=@BATCHSERIAL,BATCHNO=@BATCHNO,BUYPRICE=@BUYPRICE,WHOLESALEPRICE=@WHOLESALEPRICE,RETAILPRICE=@RETAILPRICE,MOVEAMOUNT=@MOVEAMOUNT,MONEY=@MONEY WHERE MOVENO=@MOVENO AND SMALLMOVENO=@SMALLMOVENO";
                            Sylatro.Data.ParamField[] Params1 = new Sylatro.Data.ParamField[10];
                            Params1[0] = new Sylatro.Data.ParamField("@LEECHDOMNO", "LEECHDOMNO");
                            Params1[1] = new Sylatro.Data.ParamField("@BATCHSERIAL", "BATCHSERIAL");
                            Params1[2] = new Sylatro.Data.ParamField("@BATCHNO", "BATCHNO");
                            Params1[3] = new Sylatro.Data.ParamField("@BUYPRICE", "BUYPRICE");
                            Params1[4] = new Sylatro.Data.ParamField("@WHOLESALEPRICE", "WHOLESALEPRICE");
                            Params1[5] = new Sylatro.Data.ParamField("@RETAILPRICE", "RETAILPRICE");
                            Params1[6] = new Sylatro.Data.ParamField("@MOVEAMOUNT", "MOVEAMOUNT");
                            Params1[7] = new Sylatro.Data.ParamField("@MONEY", "MONEY");
                            Params1[8] = new Sylatro.Data.ParamField("@MOVENO", "MOVENO");
                            Params1[9] = new Sylatro.Data.ParamField("@SMALLMOVENO", "SMALLMOVENO");
                            SqlStr.ParamFields = Params1;
                            // MONEY is set to RETAILPRICE × MOVEAMOUNT just before the update,
                            // e.g. 2.5 × 4 = 10. The product is stored as computed; there is no
                            // rounding step on this path.
                            drTemp["MONEY"] = Convert.ToDecimal(drTemp["RETAILPRICE"]) * Convert.ToInt32(drTemp["MOVEAMOUNT"]);
                            int iResult2 = DBCon.ExecuteNonQuery(drTemp, SqlStr);
                            if (iResult2 == 0){ throw new LogonException("更新没有成功");}
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            #endregion
        }

        /// <summary>
        /// Removes a whole order from the database, lines first and then the header.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            #region 删除方法
            try
            {

                // RejectChanges undoes pending edits and deletions on every table. Rows marked
                // Deleted become readable again, and the key values sent are the ones loaded from
                // the database rather than edited ones. Rows added since the last AcceptChanges
                // are dropped, so an order whose lines are all new has no line row left to bind
                // from.
                entityData.RejectChanges();
                //删除方法
                Sylatro.Data.SqlGenerator SqlGen = Sylatro.Data.SqlGenerator.Instance();
                // Lines go before the header so that no detail row is left pointing at a removed
                // header. DeleteByForeignKey binds from the first detail row, so it assumes Tables[1] has
                // at least one row. An order with no lines throws, and then the header is not
                // removed.
                Sylatro.Data.SqlStruct SqlStr = SqlGen.GenerateSql(entityData, 1, Sylatro.Data.SqlOperationType.DeleteByForeignKey);
                int iResult = DBCon.ExecuteNonQuery(entityData.Tables[1].Rows[0], SqlStr);
                if (iResult == 0) { throw new LogonException("删除没有成功"); }

                // The header DELETE is generated for the first table and bound from its first row.
                // A count of zero also throws here, after the lines are already gone.
                SqlStr = SqlGen.GenerateSql(entityData, Sylatro.Data.SqlOperationType.Delete);
                int iResult1 = DBCon.ExecuteNonQuery(entityData.Tables[0].Rows[0], SqlStr);
                if (iResult1 == 0) { throw new LogonException("删除没有成功"); }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            #endregion
        }

        /// <summary>
        /// Deletes lines of one order matching MOVENO, LEECHDOMNO and BATCHSERIAL rather than
        /// SMALLMOVENO. If the same drug batch appears on two lines of the order, both are removed.
        /// The statement throws when nothing matched. The row's current values are read, so a row
        /// in the Deleted state throws DeletedRowInaccessibleException.
        /// </summary>
        public void deleteRow(DataRow row)
        {
            #region 删除方法
            string strSql = "DELETE T_LISTMOVE_LEECHDOM WHERE MOVENO=:MOVENO AND LEECHDOMNO=:LEECHDOMNO AND BATCHSERIAL=:BATCHSERIAL";
            try
            {
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection();
                Parameters.Add(":MOVENO", row["MOVENO"]);
                Parameters.Add(":LEECHDOMNO", row["LEECHDOMNO"]);
                Parameters.Add(":BATCHSERIAL", row["BATCHSERIAL"]);

                int iResult = DBCon.ExecuteNonQuery(strSql, Parameters);
                if (iResult == 0) { throw new LogonException("删除没有成功"); }

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            #endregion
        }

        #endregion
        /// <summary>
        /// 将entityData中主表的信息转换成药品二级库库存表中相应字段
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public DataSet FillTwoMedPlusStorageData(DataSet entityData)
        {
            try
            {
                EntityData.His.Storeroom.TwoStorageData TSData = new EntityData.His.Storeroom.TwoStorageData();
                DataRow drTemp;
                // Builds one TwoStorageData row per order line for the receiving department, which
                // is EXISTINGDEPTID of the first header row, with the moved amount as a positive
                // AMOUNT. The lines must have VALIDITY and PUTPLACE columns; FindTwoStorageMove
                // supplies them from T_TWO_STORAGE and FindByPrimaryKey does not. Rows are only
                // built in memory here; writing them is left to the proxy.
                foreach (DataRow dr in entityData.Tables[1].Rows)
                {
                    drTemp = TSData.Tables[0].NewRow();
                    drTemp["LEECHDOMNO"] = dr["LEECHDOMNO"];
                    drTemp["BATCHSERIAL"] = dr["BATCHSERIAL"];
                    drTemp["DRUGSTOREID"] = entityData.Tables[0].Rows[0]["EXISTINGDEPTID"];
                    drTemp["BATCHNO"] = dr["BATCHNO"];
                    drTemp["BUYPRICE"] = dr["BUYPRICE"];
                    drTemp["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                    drTemp["AMOUNT"] = dr["MOVEAMOUNT"];
                    drTemp["VALIDITY"] = dr["VALIDITY"];
                    drTemp["PUTPLACE"] = dr["PUTPLACE"];
                    drTemp["RETAILPRICE"] = dr["RETAILPRICE"];
                    TSData.Tables[0].Rows.Add(drTemp);
                }
                return TSData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 将entityData中主表的信息转换成指定药房的药品二级库库存表中相应字段
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public DataSet FillTwoMedNegativeStorageData(DataSet entityData)
        {
            try
            {
                EntityData.His.Storeroom.TwoStorageData TSData = new EntityData.His.Storeroom.TwoStorageData();
                DataRow drTemp;
                // Mirror of FillTwoMedPlusStorageData for the sending department. It copies the
                // same columns but takes DRUGSTOREID from ORIGINALDEPTID and negates the amount.
                foreach (DataRow dr in entityData.Tables[1].Rows)
                {
                    drTemp = TSData.Tables[0].NewRow();
                    drTemp["LEECHDOMNO"] = dr["LEECHDOMNO"];
                    drTemp["BATCHSERIAL"] = dr["BATCHSERIAL"];
                    drTemp["DRUGSTOREID"] = entityData.Tables[0].Rows[0]["ORIGINALDEPTID"];
                    drTemp["BATCHNO"] = dr["BATCHNO"];
                    drTemp["BUYPRICE"] = dr["BUYPRICE"];
                    drTemp["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                    // For example, a line with MOVEAMOUNT 20 gives AMOUNT -20, so once both sets
                    // are written the 20 leaves the sender and reaches the receiver.
                    drTemp["AMOUNT"] = new decimal(-1) * Convert.ToDecimal(dr["MOVEAMOUNT"]);
                    drTemp["VALIDITY"] = dr["VALIDITY"];
                    drTemp["PUTPLACE"] = dr["PUTPLACE"];
                    drTemp["RETAILPRICE"] = dr["RETAILPRICE"];
                    TSData.Tables[0].Rows.Add(drTemp);
                }
                return TSData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据查询条件返回二级库库存列表
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="yfID"></param>
        /// <returns></returns>
        public DataSet FindTwoStorage(string strValue,string yfID,string stopFlag,bool needZeroAmount)
        {
            // Passes the call straight to the proxy. Nothing is caught here, so errors arrive as
            // the proxy throws them.
            return twoStorageProxy.FindByCustom(strValue,yfID,stopFlag,needZeroAmount);

        }
        /// <summary>
        /// 根据查询条件返回二级库的库存列表（库存大于0） 
        /// </summary> 
        /// <param name="strValue"></param>
        /// <param name="yfID"></param>
        /// <returns></returns>
        public DataSet FindTwoStorage(string strValue,string yfID)
        {
            // The two-argument overload passes the call straight to the proxy's matching
            // FindByCustom and leaves the other filters to it.
            return twoStorageProxy.FindByCustom(strValue,yfID);

        }
        /// <summary>
        /// 对二级库表中互调明细列表进行处理
        /// </summary>
        /// <param name="entityData"></param>
        public void TwoMoveAuditing(DataSet entityData)
        {
            // Audits a second-level store order in three steps. It sets MOVESTATE 1 with the
            // auditor and the current time on the header, writes the day's ledger with outMark 1,
            // and then writes the signed stock rows. If MOVENO matches no header, the update
            // counts 0 and the method throws before the ledger or stock is touched. The steps are
            // separate calls, and earlier ones are not undone if a later one throws. entityData
            // should come from FindTwoStorageMove so that the lines carry CHANGERATIO, VALIDITY
            // and PUTPLACE.
            try
            {
                string strSql = "UPDATE T_MOVE_LEECHDOM SET MOVESTATE=1,AUDITINGPERSONID=@AUDITINGPERSONID,AUDITINGTIME=@AUDITINGTIME WHERE MOVENO=@MOVENO";
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection(3);
                Parameters.Add("@AUDITINGPERSONID", entityData.Tables[0].Rows[0]["AUDITINGPERSONID"]);
                // AUDITINGTIME comes from the clock of the machine running this code, and the
                // report queries below filter on this value.
                Parameters.Add("@AUDITINGTIME", System.DateTime.Now);
                Parameters.Add("@MOVENO", entityData.Tables[0].Rows[0]["MOVENO"]);
                int iResult = DBCon.ExecuteNonQuery(strSql, Parameters);
                if (iResult == 0) { throw new LogonException("更新没有成功"); }

                UpdataStorageMidst(entityData, 1);
                
                TwoStorageToTwoStorage(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 将entityData中主表的信息转换成药品二级库库存表中相应字段
        /// </summary>
        /// <param name="entityData"></param>
        private void TwoStorageToTwoStorage(DataSet entityData)
        {

            // The receiving rows reach the proxy before the sending rows. Both sets come from the
            // same order lines, so each line moves MOVEAMOUNT from ORIGINALDEPTID to
            // EXISTINGDEPTID.
            EntityData.His.Storeroom.TwoStorageData ETPlus = (EntityData.His.Storeroom.TwoStorageData)FillTwoMedPlusStorageData(entityData);
            twoStorageProxy.insertEntity(ETPlus);
            EntityData.His.Storeroom.TwoStorageData ETNegative = (EntityData.His.Storeroom.TwoStorageData)FillTwoMedNegativeStorageData(entityData);
            twoStorageProxy.insertEntity(ETNegative);
        }

        /// <summary>
        /// 根据查询条件返回明细表中已审核出该二级库的互调单号
        /// </summary>
        /// <param name="MoveNo"></param>
        /// <param name="DrugstoreID"></param>
        /// <param name="MoveState"></param>
        /// <returns></returns>
        public DataSet FindTwoStorageMove(string MoveNo, string DrugstoreID, string MoveState)
        {
            // Returns the order only when its header has the given MOVESTATE. If none matches, the
            // DataSet comes back with an empty header table and the line query is never run.
            // MoveNo and DrugstoreID are converted with ToString, so a null argument throws
            // NullReferenceException, which is rethrown as LogonException.
            try
            {
                string strSql;
                EntityData.His.Storeroom.MoveData dsMove = new EntityData.His.Storeroom.MoveData();
                strSql = "SELECT * FROM T_MOVE_LEECHDOM A WHERE A.MOVENO=:MOVENO AND A.MOVESTATE=:MOVESTATE ";
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection();
                Parameters.Add(":MOVENO", MoveNo.ToString());
                Parameters.Add(":MOVESTATE", MoveState);
                DBCon.ExecuteDataset(strSql, Parameters, dsMove, "T_MOVE_LEECHDOM");
                if (dsMove.Tables[0].Rows.Count == 0) { return dsMove; }

                // Lines are joined to T_TWO_STORAGE C for the given store to add the current
                // AMOUNT, VALIDITY and PUTPLACE that the Fill… builders and the audit need. A line
                // whose drug batch has no stock row in that store is left out of the result.
                strSql = "SELECT A.MOVENO,A.SMALLMOVENO,A.LEECHDOMNO,A.BATCHSERIAL,A.BATCHNO,A.BUYPRICE,A.WHOLESALEPRICE,A.RETAILPRICE,A.MOVEAMOUNT,A.MONEY ,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.RECIPROCITY,B.SPECS,B.PACK,B.UNIT,B.PRODUCTAREA,B.BATCHCALCULATE,B.CHANGERATIO ,C.AMOUNT,C.VALIDITY,C.PUTPLACE,A.RETAILPRICE * B.CHANGERATIO AS PACKRETAILPRICE FROM T_LISTMOVE_LEECHDOM A,  (  select CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO  FROM T_CODEX ,T_CODEX_DETAIL  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  )  B  ,T_TWO_STORAGE C WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.LEECHDOMNO=C.LEECHDOMNO AND A.BATCHSERIAL=C.BATCHSERIAL AND A.MOVENO=:MOVENO AND C.DRUGSTOREID=:DRUGSTOREID ";
                Parameters.Clear();
                Parameters.Add(":MOVENO", MoveNo.ToString());
                Parameters.Add(":DRUGSTOREID", DrugstoreID.ToString());
                DBCon.ExecuteDataset(strSql, Parameters, dsMove, "T_LISTMOVE_LEECHDOM");
                if (dsMove.Tables[1].Rows.Count == 0) { return dsMove; }
                
                return dsMove;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询调拨单未审核单据编号列表
        /// </summary>
        /// <returns></returns>
        public DataSet FindNotAuditMoveNo()
        {
            // Fills two tables in one DataSet. "T_MOVE_LEECHDOM" holds every column of orders at
            // MOVESTATE 0. "T_MOVE_LEECHDOM1" holds the number, date and both office names of
            // orders at MOVESTATE 1. Both are sorted with the highest MOVENO first.
            try
            {
                string strSql,strSql1;
                DataSet dsTemp = new DataSet();
                strSql = "SELECT * FROM T_MOVE_LEECHDOM WHERE MOVESTATE=0 ORDER BY MOVENO DESC ";
                // Alias b is the office joined on EXISTINGDEPTID and c the one on ORIGINALDEPTID,
                // so EXISTINGDEPT names the receiver and ORIGINALDEPT the sender. An order whose
                // department has no T_OFFICE row is left out.
                strSql1 = "SELECT a.MOVENO,a.MOVEDATE,b.office  EXISTINGDEPT ,c.office  ORIGINALDEPT FROM T_MOVE_LEECHDOM a,T_OFFICE b,T_OFFICE c  WHERE a.ORIGINALDEPTID = c.officeid and a.EXISTINGDEPTID = b.officeid and MOVESTATE=1 ORDER BY MOVENO DESC  ";
                DBCon.ExecuteDataset(strSql, dsTemp, "T_MOVE_LEECHDOM");
                DBCon.ExecuteDataset(strSql1, dsTemp, "T_MOVE_LEECHDOM1");
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 将entityData中主表的信息转换成药品零售库库存表中相应字段
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public DataSet FillLDStoragePlusData(DataSet entityData)
        {
            try
            {
                EntityData.His.Storeroom.ListDrugstorageData EData = new EntityData.His.Storeroom.ListDrugstorageData();
                DataRow drTemp;
                // Same mapping as the second-level builder but into ListDrugstorageData.
                // RETAILPRICE is not copied and BANSELL is set to an empty string. VALIDITY and
                // PUTPLACE come from lines loaded by FindLDSMove.
                foreach (DataRow dr in entityData.Tables[1].Rows)
                {
                    drTemp = EData.Tables[0].NewRow();
                    drTemp["LEECHDOMNO"] = dr["LEECHDOMNO"];
                    drTemp["BATCHSERIAL"] = dr["BATCHSERIAL"];
                    drTemp["DRUGSTOREID"] = entityData.Tables[0].Rows[0]["EXISTINGDEPTID"];
                    drTemp["BATCHNO"] = dr["BATCHNO"];
                    drTemp["BUYPRICE"] = dr["BUYPRICE"];
                    drTemp["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                    drTemp["AMOUNT"] = dr["MOVEAMOUNT"];
                    drTemp["VALIDITY"] = dr["VALIDITY"];
                    drTemp["PUTPLACE"] = dr["PUTPLACE"];
                    drTemp["BANSELL"] = "";
                    EData.Tables[0].Rows.Add(drTemp);
                }
                return EData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 将entityData中主表的信息转换成药品零售库库存表中相应字段
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public DataSet FillLDStorageReduceData(DataSet entityData)
        {
            try
            {
                EntityData.His.Storeroom.ListDrugstorageData EData = new EntityData.His.Storeroom.ListDrugstorageData();
                DataRow drTemp;
                // Mirror for the sending department (ORIGINALDEPTID). Each amount is negated, e.g.
                // MOVEAMOUNT 12 gives AMOUNT -12.
                foreach (DataRow dr in entityData.Tables[1].Rows)
                {
                    drTemp = EData.Tables[0].NewRow();
                    drTemp["LEECHDOMNO"] = dr["LEECHDOMNO"];
                    drTemp["BATCHSERIAL"] = dr["BATCHSERIAL"];
                    drTemp["DRUGSTOREID"] = entityData.Tables[0].Rows[0]["ORIGINALDEPTID"];
                    drTemp["BATCHNO"] = dr["BATCHNO"];
                    drTemp["BUYPRICE"] = dr["BUYPRICE"];
                    drTemp["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                    drTemp["AMOUNT"] = new decimal(-1) * Convert.ToDecimal(dr["MOVEAMOUNT"]);
                    drTemp["VALIDITY"] = dr["VALIDITY"];
                    drTemp["PUTPLACE"] = dr["PUTPLACE"];
                    drTemp["BANSELL"] = "";
                    EData.Tables[0].Rows.Add(drTemp);
                }
                return EData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据查询条件返回零售库库存列表
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="yfID"></param>
        /// <returns></returns>
        public DataSet FindLDStorage(string strValue, string yfID)
        {
            // Passes the call straight to the retail proxy, without catching anything.
            return LDSProxy.FindByCustom(strValue, yfID);
       }
        /// <summary>
        /// 根据查询条件检索列表
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="yfID"></param>
        /// <param name="stopFlag"></param>
        /// <returns></returns>
        public DataSet FindLDStorage(string strValue, string yfID, string stopFlag, bool needZeroAmount)
        {
            // Passes the call straight to the retail proxy's four-argument FindByCustom.
            return LDSProxy.FindByCustom(strValue, yfID, stopFlag, needZeroAmount);
        }

        /// <summary>
        /// Audits a retail store order. It sets MOVESTATE 1, binding the auditor and order number
        /// as strings with : style parameters, and then moves stock and counts through
        /// DrugStorageToDrugStorage. It throws before any stock is written when MOVENO matches no
        /// header. Unlike TwoMoveAuditing and StorageMoveAuditing, it does not call
        /// UpdataStorageMidst, so these orders write no ledger rows.
        /// </summary>
        public void LDSMoveAuditing(DataSet entityData)
        {
            try
            {
                string strSql = "UPDATE T_MOVE_LEECHDOM SET MOVESTATE=1,AUDITINGPERSONID=:AUDITINGPERSONID,AUDITINGTIME=:AUDITINGTIME WHERE MOVENO=:MOVENO";
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection();
                Parameters.Add(":AUDITINGPERSONID", entityData.Tables[0].Rows[0]["AUDITINGPERSONID"].ToString());
                Parameters.Add(":AUDITINGTIME", System.DateTime.Now);
                Parameters.Add(":MOVENO", entityData.Tables[0].Rows[0]["MOVENO"].ToString());
                int iResult = DBCon.ExecuteNonQuery(strSql, Parameters);
                if (iResult == 0) { throw new LogonException("更新没有成功"); }

                DrugStorageToDrugStorage(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Applies a retail order in four writes: positive stock rows for the receiver, per-drug
        /// count rows for the receiver, negative stock rows for the sender, and then the same count
        /// rows changed over to the sender. There is no try/catch here; LDSMoveAuditing wraps any
        /// error.
        /// </summary>
        private void DrugStorageToDrugStorage(DataSet entityData)
        {
            //入库
            EntityData.His.Storeroom.ListDrugstorageData ETPlus = (EntityData.His.Storeroom.ListDrugstorageData)FillLDStoragePlusData(entityData);
            LDSProxy.insertEntity(ETPlus);

            //入库计数
            DataSet EDCountStorageData = FillCountStorageData(entityData);
            // The count DataSet is kept after this insert and reused below, so the sender's count
            // rows are the receiver's totals with the department and sign changed.
            CDSProxy.insertEntity(EDCountStorageData);

            //出库
            EntityData.His.Storeroom.ListDrugstorageData ETNegative = (EntityData.His.Storeroom.ListDrugstorageData)FillLDStorageReduceData(entityData);
            LDSProxy.insertEntity(ETNegative);

            //出库计数
            foreach (DataRow dr in EDCountStorageData.Tables[0].Rows)
            {
                // The rows are changed in place. For example, a receiver row with AMOUNT 15
                // becomes the sender's row with AMOUNT -15. Convert.ToInt32 rounds a fractional
                // total to a whole number first.
                dr["DRUGSTOREID"] = entityData.Tables[0].Rows[0]["ORIGINALDEPTID"].ToString();
                dr["AMOUNT"] = -1 * Convert.ToInt32(dr["AMOUNT"]);
            }
            CDSProxy.insertEntity(EDCountStorageData);
        }
        /// <summary>
        /// 查询是否修改过该调拨单
        /// </summary>
        /// <param name="MoveNo"></param>
        /// <param name="DrugstoreID"></param>
        /// <param name="MoveState"></param>
        /// <returns></returns>
        public DataSet FindLDSMove(string MoveNo, string DrugstoreID, string MoveState)
        {
            // Same as FindTwoStorageMove but with stock taken from T_LISTDRUG_STORAGE, adding
            // LEECHDOMCLASS and DOSAGETYPE to the line columns. A line whose batch has no stock
            // row in the given store is left out.
            try
            {
                string strSql;
                EntityData.His.Storeroom.MoveData dsMove = new EntityData.His.Storeroom.MoveData();
                strSql = "SELECT * FROM T_MOVE_LEECHDOM A WHERE A.MOVENO=:MOVENO AND A.MOVESTATE=:MOVESTATE";
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection();
                Parameters.Add(":MOVENO", MoveNo.ToString());
                Parameters.Add(":MOVESTATE", MoveState);
                DBCon.ExecuteDataset(strSql, Parameters, dsMove, "T_MOVE_LEECHDOM");
                if (dsMove.Tables[0].Rows.Count == 0) { return dsMove; }

                strSql = "SELECT A.MOVENO,A.SMALLMOVENO,A.LEECHDOMNO,A.BATCHSERIAL,A.BATCHNO,A.BUYPRICE,A.WHOLESALEPRICE,A.RETAILPRICE,A.MOVEAMOUNT,A.MONEY ,B.LEECHDOMNAME,B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,B.PRODUCTAREA,B.BATCHCALCULATE,B.CHANGERATIO  ,B.LEECHDOMCLASS ,C.AMOUNT,C.VALIDITY,C.PUTPLACE,B.RECIPROCITY,B.DOSAGETYPE,A.RETAILPRICE * B.CHANGERATIO AS PACKRETAILPRICE FROM T_LISTMOVE_LEECHDOM A,  (  select CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO  FROM T_CODEX ,T_CODEX_DETAIL  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  )  B  ,T_LISTDRUG_STORAGE C WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.LEECHDOMNO=C.LEECHDOMNO AND A.BATCHSERIAL=C.BATCHSERIAL AND A.MOVENO=:MOVENO AND C.DRUGSTOREID=:DRUGSTOREID ";
                Parameters.Clear();
                Parameters.Add(":MOVENO", MoveNo.ToString());
                Parameters.Add(":DRUGSTOREID", DrugstoreID.ToString());
                DBCon.ExecuteDataset(strSql, Parameters, dsMove, "T_LISTMOVE_LEECHDOM");
                if (dsMove.Tables[1].Rows.Count == 0) { return dsMove; }

                return dsMove;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Writes the day's ledger row for every line of the order, once for the receiving
        /// department (move-in columns) and once for the sending department (move-out columns).
        /// outMark picks the stock table used for the opening amount of a new row: 0 reads
        /// T_MEDIC_STORAGE by PHARMACYID, 1 reads T_TWO_STORAGE, and any other value reads
        /// T_LISTDRUG_STORAGE. TwoMoveAuditing passes 1 and StorageMoveAuditing passes 0. Every
        /// line in Tables[1] must carry CHANGERATIO, BUYPRICE, WHOLESALEPRICE and RETAILPRICE, and
        /// CHANGERATIO must not be zero, or the division throws.
        /// </summary>
        public void UpdataStorageMidst(DataSet entityData, int outMark)
        {
            string strSql;//sql语句
            int intTemp;//当前库存
            // One timestamp taken at the start is used for every UPTIME and ENDTIME written in
            // this call, so all ledger rows from one audit share it.
            DateTime dt = System.DateTime.Now;
            Sylatro.Data.QueryParameterCollection Parameters = null;
            
            try
            {
                // The ledger row is keyed by this day string together with office, drug and batch.
                // A second move of the same batch on the same day therefore adds to the row
                // created by the first.
                string strPeriod = System.DateTime.Today.ToString("yyyy-MM-dd");
                Parameters = new Sylatro.Data.QueryParameterCollection();
                //业务中间表初始化
                EntityDAO.His.Common.BusinessMidstDAO BMDAO = new EntityDAO.His.Common.BusinessMidstDAO(DBCon);
                EntityData.His.Common.BusinessMidstData BMData = new EntityData.His.Common.BusinessMidstData();
                //业主中间表操作：用于修改当前库存

                DataRow drTemp = null;
                // For each line, the receiving department's ledger row is handled first and then
                // the sending department's. Each one either adds to today's existing row or
                // inserts a new one.
                foreach(DataRow dr in entityData.Tables[1].Rows)
                {
                    BMData.Tables[0].Clear();
                    // BMData is replaced by what FindBusinessMidst returns, and its first row is
                    // taken as today's row for this office, drug and batch.
                    BMData = (EntityData.His.Common.BusinessMidstData)BMDAO.FindBusinessMidst(strPeriod, entityData.Tables[0].Rows[0]["EXISTINGDEPTID"].ToString(), dr["LEECHDOMNO"].ToString(), dr["BATCHSERIAL"].ToString());
                    if (BMData.Tables[0].Rows.Count > 0)
                    {
                        drTemp = BMData.Tables[0].Rows[0]; 
                        drTemp.BeginEdit();
                        //累加入库数据
                        drTemp["MOVEINAMOUNT"] = Convert.ToDecimal(drTemp["MOVEINAMOUNT"]) + Convert.ToDecimal(dr["MOVEAMOUNT"]);
                        // Buy and wholesale money divide the amount by CHANGERATIO before
                        // multiplying by the price, while retail money multiplies directly. For
                        // example, with amount 30, CHANGERATIO 10, BUYPRICE 5 and RETAILPRICE 0.6,
                        // buy money is 30 / 10 × 5 = 15 and retail money is 30 × 0.6 = 18.
                        drTemp["MOVEINBUYMONEY"] = Convert.ToDecimal(drTemp["MOVEINBUYMONEY"]) + Convert.ToDecimal(dr["MOVEAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["BUYPRICE"]);
                        drTemp["MOVEINWHOLESALEMONEY"] = Convert.ToDecimal(drTemp["MOVEINWHOLESALEMONEY"]) + Convert.ToDecimal(dr["MOVEAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                        drTemp["MOVEINRETAILMONEY"] = Convert.ToDecimal(drTemp["MOVEINRETAILMONEY"]) + Convert.ToDecimal(dr["MOVEAMOUNT"]) * Convert.ToDecimal(dr["RETAILPRICE"]);
                        // Only ENDTIME moves forward on an existing row; UPTIME keeps the value
                        // set when the row was created.
                        drTemp["ENDTIME"] = dt;

                        drTemp.EndEdit();
                        // The whole BMData goes to BusinessMidstDAO.updateEntity, with the edited
                        // row in the Modified state.
                        BMDAO.updateEntity(BMData);
                    }
                    else
                    {
                        //取零时库存
                        if (outMark == 0)
                        {
                            // Callers write stock only after this method returns, so the amount
                            // read here is the receiving department's stock before this move.
                            strSql = "SELECT AMOUNT FROM T_MEDIC_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND PHARMACYID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                        }
                        else if (outMark == 1)
                        {
                            strSql = "SELECT AMOUNT FROM T_TWO_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                        }
                        else 
                        {
                            strSql = "SELECT AMOUNT FROM T_LISTDRUG_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                        }

                        Parameters.Clear();
                        Parameters.Add(":LEECHDOMNO", dr["LEECHDOMNO"]);
                        Parameters.Add(":OFFICEID", entityData.Tables[0].Rows[0]["EXISTINGDEPTID"]);
                        Parameters.Add(":BATCHSERIAL", dr["BATCHSERIAL"]);
                        // A null scalar converts to 0, so UPAMOUNT starts at 0 when
                        // Convert.ToInt32 receives null.
                        intTemp = Convert.ToInt32(DBCon.ExecuteScalar(strSql, Parameters));

                        // Clearing the table before NewRow leaves BMData holding only this new
                        // row, so insertEntity writes just this one.
                        BMData.Tables[0].Clear();
                        drTemp = BMData.Tables[0].NewRow();
                        drTemp["PERIOD"] = strPeriod;
                        drTemp["OFFICEID"] = entityData.Tables[0].Rows[0]["EXISTINGDEPTID"];
                        drTemp["LEECHDOMNO"] = dr["LEECHDOMNO"];
                        drTemp["BATCHSERIAL"] = dr["BATCHSERIAL"];
                        drTemp["BUYPRICE"] = dr["BUYPRICE"];
                        drTemp["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        drTemp["RETAILPRICE"] = dr["RETAILPRICE"];
                        drTemp["UPAMOUNT"] = intTemp;
                        // Opening money uses the same formula as the move columns. For example, 50
                        // in stock with CHANGERATIO 10 and WHOLESALEPRICE 8 gives 50 / 10 × 8 =
                        // 40. intTemp is an int, but dividing by a decimal makes the whole
                        // expression decimal, so no integer division takes place.
                        drTemp["UPBUYMONEY"] = intTemp/Convert.ToDecimal(dr["CHANGERATIO"])* Convert.ToDecimal(dr["BUYPRICE"]);
                        drTemp["UPWHOLESALEMONEY"] = intTemp / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                        drTemp["UPRETAILMONEY"] = intTemp * Convert.ToDecimal(dr["RETAILPRICE"]);
                        // Every movement column other than the move-in set starts at 0, so a later
                        // pass that adds to this row reads a number; Convert.ToDecimal on DBNull
                        // would throw.
                        drTemp["INAMOUNT"] = 0;
                        drTemp["INBUYMONEY"] = 0;
                        drTemp["INWHOLESALEMONEY"] = 0;
                        drTemp["INRETAILMONEY"] = 0;
                        drTemp["OUTAMOUNT"] = 0;
                        drTemp["OUTBUYMONEY"] = 0;
                        drTemp["OUTWHOLESALEMONEY"] = 0;
                        drTemp["OUTRETAILMONEY"] = 0;
                        drTemp["DISCARDAMOUNT"] = 0;
                        drTemp["DISCARDBUYMONEY"] = 0;
                        drTemp["DISCARDWHOLESALEMONEY"] = 0;
                        drTemp["DISCARDRETAILMONEY"] = 0;
                        drTemp["WITHDRAWINAMOUNT"] = 0;
                        drTemp["WITHDRAWINBUYMONEY"] = 0;
                        drTemp["WITHDRAWINWHOLESALEMONEY"] = 0;
                        drTemp["WITHDRAWINRETAILMONEY"] = 0;
                        drTemp["WITHDRAWOUTAMOUNT"] = 0;
                        drTemp["WITHDRAWOUTBUYMONEY"] = 0;
                        drTemp["WITHDRAWOUTWHOLESALEMONEY"] = 0;
                        drTemp["WITHDRAWOUTRETAILMONEY"] = 0;
                        // The new receiving row records this line as its first move-in, with money
                        // worked out as in the update branch above.
                        drTemp["MOVEINAMOUNT"] = dr["MOVEAMOUNT"];
                        drTemp["MOVEINBUYMONEY"] = Convert.ToDecimal(dr["MOVEAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["BUYPRICE"]);
                        drTemp["MOVEINWHOLESALEMONEY"] = Convert.ToDecimal(dr["MOVEAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                        drTemp["MOVEINRETAILMONEY"] = Convert.ToDecimal(dr["MOVEAMOUNT"]) * Convert.ToDecimal(dr["RETAILPRICE"]);
                        drTemp["MOVEOUTAMOUNT"] = 0;
                        drTemp["MOVEOUTBUYMONEY"] = 0;
                        drTemp["MOVEOUTWHOLESALEMONEY"] = 0;
                        drTemp["MOVEOUTRETAILMONEY"] = 0;
                        drTemp["ADJUSTAMOUNT"] = 0;
                        drTemp["ADJUSTBUYMONEY"] = 0;
                        drTemp["ADJUSTWHOLESALEMONEY"] = 0;
                        drTemp["ADJUSTRETAILMONEY"] = 0;
                        drTemp["ADJUSTPRICEAMOUNT"] = 0;
                        drTemp["ADJUSTPRICEBUYMONEY"] = 0;
                        drTemp["ADJUSTPRICEWHOLESALEMONEY"] = 0;
                        drTemp["ADJUSTPRICERETAILMONEY"] = 0;
                        drTemp["DOWMAMOUNT"] = 0;
                        drTemp["DOWMBUYMONEY"] = 0;
                        // Column names here, including DOWMAMOUNT and DOWMBUYMONEY, must match the
                        // BusinessMidstData schema exactly as written, since DataRow looks columns
                        // up by name.
                        drTemp["DOWNWHOLESALEMONEY"] = 0;
                        drTemp["DOWNRETAILMONEY"] = 0;
                        drTemp["UPTIME"] = dt;
                        drTemp["ENDTIME"] = dt;
                        BMData.Tables[0].Rows.Add(drTemp);
                        BMDAO.insertEntity(BMData);
                    }

                    BMData.Tables[0].Clear();
                    // Second half for the sending department. The steps are the same but use
                    // ORIGINALDEPTID and the MOVEOUT columns.
                    BMData = (EntityData.His.Common.BusinessMidstData)BMDAO.FindBusinessMidst(strPeriod, entityData.Tables[0].Rows[0]["ORIGINALDEPTID"].ToString(), dr["LEECHDOMNO"].ToString(), dr["BATCHSERIAL"].ToString());
                    if (BMData.Tables[0].Rows.Count > 0)
                    {
                        drTemp = BMData.Tables[0].Rows[0];
                        drTemp.BeginEdit();
                        //累加出库数据
                        drTemp["MOVEOUTAMOUNT"] = Convert.ToDecimal(drTemp["MOVEOUTAMOUNT"]) + Convert.ToDecimal(dr["MOVEAMOUNT"]);
                        drTemp["MOVEOUTBUYMONEY"] = Convert.ToDecimal(drTemp["MOVEOUTBUYMONEY"]) + Convert.ToDecimal(dr["MOVEAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["BUYPRICE"]);
                        drTemp["MOVEOUTWHOLESALEMONEY"] = Convert.ToDecimal(drTemp["MOVEOUTWHOLESALEMONEY"]) + Convert.ToDecimal(dr["MOVEAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                        drTemp["MOVEOUTRETAILMONEY"] = Convert.ToDecimal(drTemp["MOVEOUTRETAILMONEY"]) + Convert.ToDecimal(dr["MOVEAMOUNT"]) * Convert.ToDecimal(dr["RETAILPRICE"]);
                        drTemp["ENDTIME"] = dt;

                        drTemp.EndEdit();
                        BMDAO.updateEntity(BMData);
                    }
                    else
                    {
                        //取零时库存
                        if (outMark == 0)
                        {
                            strSql = "SELECT AMOUNT FROM T_MEDIC_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND PHARMACYID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                        }
                        else if (outMark == 1)
                        {
                            strSql = "SELECT AMOUNT FROM T_TWO_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                        }
                        else
                        {
                            strSql = "SELECT AMOUNT FROM T_LISTDRUG_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                        }

                        Parameters.Clear();
                        // The opening amount read here is the sending department's stock before
                        // this move, since stock is written only after this method returns.
                        Parameters.Add(":OFFICEID", entityData.Tables[0].Rows[0]["ORIGINALDEPTID"]);
                        Parameters.Add(":LEECHDOMNO", dr["LEECHDOMNO"]);
                        Parameters.Add(":BATCHSERIAL", dr["BATCHSERIAL"]);
                        intTemp = Convert.ToInt32(DBCon.ExecuteScalar(strSql, Parameters));

                        BMData.Tables[0].Clear();
                        drTemp = BMData.Tables[0].NewRow();
                        drTemp["PERIOD"] = strPeriod;
                        drTemp["OFFICEID"] = entityData.Tables[0].Rows[0]["ORIGINALDEPTID"];
                        drTemp["LEECHDOMNO"] = dr["LEECHDOMNO"];
                        drTemp["BATCHSERIAL"] = dr["BATCHSERIAL"];
                        drTemp["BUYPRICE"] = dr["BUYPRICE"];
                        drTemp["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                        drTemp["RETAILPRICE"] = dr["RETAILPRICE"];
                        drTemp["UPAMOUNT"] = intTemp;
                        drTemp["UPBUYMONEY"] = intTemp / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["BUYPRICE"]);
                        drTemp["UPWHOLESALEMONEY"] = intTemp / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                        drTemp["UPRETAILMONEY"] = intTemp * Convert.ToDecimal(dr["RETAILPRICE"]);
                        drTemp["INAMOUNT"] = 0;
                        drTemp["INBUYMONEY"] = 0;
                        drTemp["INWHOLESALEMONEY"] = 0;
                        drTemp["INRETAILMONEY"] = 0;
                        drTemp["OUTAMOUNT"] = 0;
                        drTemp["OUTBUYMONEY"] = 0;
                        drTemp["OUTWHOLESALEMONEY"] = 0;
                        drTemp["OUTRETAILMONEY"] = 0;
                        drTemp["DISCARDAMOUNT"] = 0;
                        drTemp["DISCARDBUYMONEY"] = 0;
                        drTemp["DISCARDWHOLESALEMONEY"] = 0;
                        drTemp["DISCARDRETAILMONEY"] = 0;
                        drTemp["WITHDRAWINAMOUNT"] = 0;
                        drTemp["WITHDRAWINBUYMONEY"] = 0;
                        drTemp["WITHDRAWINWHOLESALEMONEY"] = 0;
                        drTemp["WITHDRAWINRETAILMONEY"] = 0;
                        drTemp["WITHDRAWOUTAMOUNT"] = 0;
                        drTemp["WITHDRAWOUTBUYMONEY"] = 0;
                        drTemp["WITHDRAWOUTWHOLESALEMONEY"] = 0;
                        drTemp["WITHDRAWOUTRETAILMONEY"] = 0;
                        drTemp["MOVEINAMOUNT"] = 0;
                        drTemp["MOVEINBUYMONEY"] = 0;
                        drTemp["MOVEINWHOLESALEMONEY"] = 0;
                        drTemp["MOVEINRETAILMONEY"] = 0;
                        // On a new sending row only the move-out columns carry this line; the
                        // move-in columns stay at 0.
                        drTemp["MOVEOUTAMOUNT"] = dr["MOVEAMOUNT"];
                        drTemp["MOVEOUTBUYMONEY"] = Convert.ToDecimal(dr["MOVEAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["BUYPRICE"]);
                        drTemp["MOVEOUTWHOLESALEMONEY"] = Convert.ToDecimal(dr["MOVEAMOUNT"]) / Convert.ToDecimal(dr["CHANGERATIO"]) * Convert.ToDecimal(dr["WHOLESALEPRICE"]);
                        drTemp["MOVEOUTRETAILMONEY"] = Convert.ToDecimal(dr["MOVEAMOUNT"]) * Convert.ToDecimal(dr["RETAILPRICE"]);
                        drTemp["ADJUSTAMOUNT"] = 0;
                        drTemp["ADJUSTBUYMONEY"] = 0;
                        drTemp["ADJUSTWHOLESALEMONEY"] = 0;
                        drTemp["ADJUSTRETAILMONEY"] = 0;
                        drTemp["ADJUSTPRICEAMOUNT"] = 0;
                        drTemp["ADJUSTPRICEBUYMONEY"] = 0;
                        drTemp["ADJUSTPRICEWHOLESALEMONEY"] = 0;
                        drTemp["ADJUSTPRICERETAILMONEY"] = 0;
                        drTemp["DOWMAMOUNT"] = 0;
                        drTemp["DOWMBUYMONEY"] = 0;
                        drTemp["DOWNWHOLESALEMONEY"] = 0;
                        drTemp["DOWNRETAILMONEY"] = 0;
                        drTemp["UPTIME"] = dt;
                        drTemp["ENDTIME"] = dt;
                        BMData.Tables[0].Rows.Add(drTemp);
                        BMDAO.insertEntity(BMData);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询一张调拨单状态
        /// </summary>
        /// <param name="MoveNo"></param>
        /// <returns></returns>
        public string FindAuditStateMark(string MoveNo)
        {
            // Returns the order's MOVESTATE as text, e.g. "1" once an audit has set it. If the
            // query yields null, ToString throws, and the error is rethrown as LogonException.
            try
            {
                string strMark = string.Empty;
                string strSql;
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection();
                Parameters.Clear();
                strSql = "SELECT MOVESTATE FROM T_MOVE_LEECHDOM  WHERE MOVENO=@MOVENO";
                Parameters.Add("@MOVENO", MoveNo);
                strMark = DBCon.ExecuteScalar(strSql, Parameters).ToString();
                return strMark;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询调拨单未审核单据编号列表
        /// </summary>
        /// <param name="operatorID"></param>
        /// <param name="isEdit"></param>
        /// <returns></returns>
        public DataSet FindNotAuditMoveNo(string operatorID,string isEdit)
        {
            // The config value is read before the try, so any exception from reading it leaves
            // this method without being wrapped in LogonException.
            string isFormula = Sylatro.Framework.Common.SystemInfo.SystemConfigs["调拨单审核单位"].DefaultValue;
            try
            {
                string strSql;
                DataSet dsTemp = new DataSet();
                // Edit list: orders at MOVESTATE 0 whose sending department is among the
                // operator's offices in T_OFFICEATTACH, with both office names joined in.
                strSql = @"SELECT T_MOVE_LEECHDOM.*,t1.OFFICE  ORIGINALDEPT,t2.OFFICE  EXISTINGDEPT  FROM T_MOVE_LEECHDOM,T_OFFICE t1,T_OFFICE t2  WHERE MOVESTATE=0 and t1.OFFICEID=T_MOVE_LEECHDOM.ORIGINALDEPTID and t2.OFFICEID = T_MOVE_LEECHDOM.EXISTINGDEPTID and   ORIGINALDEPTID in (select officeid from  T_OFFICEATTACH where T_OFFICEATTACH.OPERATORID = @OPERATORID )  ORDER BY MOVENO DESC ";
                string strSql1 = @"SELECT T_MOVE_LEECHDOM.*,t1.OFFICE  ORIGINALDEPT,t2.OFFICE  EXISTINGDEPT  FROM T_MOVE_LEECHDOM,T_OFFICE t1,T_OFFICE t2  WHERE MOVESTATE=0 and t1.OFFICEID=T_MOVE_LEECHDOM.ORIGINALDEPTID and t2.OFFICEID = T_MOVE_LEECHDOM.EXISTINGDEPTID and ";

                // For the audit list, a setting of "1" matches the operator's offices against the
                // receiving department; any other value matches them against the sending
                // department.
                if (isFormula == "1")
                {
                    strSql1 += " EXISTINGDEPTID in (select officeid from  T_OFFICEATTACH where T_OFFICEATTACH.OPERATORID = @OPERATORID ) ORDER BY MOVENO DESC ";
                }
                else
                {
                    strSql1 += " ORIGINALDEPTID in (select officeid from  T_OFFICEATTACH where T_OFFICEATTACH.OPERATORID = @OPERATORID ) ORDER BY MOVENO DESC ";
                }
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection(1);
                Parameters.Add("@OPERATORID", operatorID);
                // isEdit picks the list: "编辑" runs the edit query and "审核" the audit query. Any
                // other value runs nothing and returns a DataSet with no tables.
                if (isEdit == "编辑")
                {
                    DBCon.ExecuteDataset(strSql, Parameters, dsTemp, "T_MOVE_LEECHDOM");
                }
                else if (isEdit == "审核")
                {
                    DBCon.ExecuteDataset(strSql1, Parameters, dsTemp, "T_MOVE_LEECHDOM");
                }
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询调拨单号领药部门名称列表
        /// </summary>
        /// <param name="operatorID"></param>
        /// <returns></returns>
        public DataSet FindNotAuditMoveNo(string operatorID)
        {
            // Lists audited orders (MOVESTATE 1) sent from the operator's offices. newDep is the
            // receiving office's name and oldDep the sending office's, newest MOVENO first.
            try
            {
                string strSql;
                DataSet dsTemp = new DataSet();
                strSql = @"SELECT a.MOVENO,a.MOVEDATE,b.office  newDep,c.office  oldDep FROM T_MOVE_LEECHDOM a,T_OFFICE b,T_OFFICE c  
                WHERE a.ORIGINALDEPTID = c.officeid and a.EXISTINGDEPTID = b.officeid and MOVESTATE=1 AND  ORIGINALDEPTID in 
                (select officeid from  T_OFFICEATTACH where T_OFFICEATTACH.OPERATORID = @OPERATORID ) ORDER BY MOVENO DESC ";
                Sylatro.Data.QueryParameterCollection Parameters =new Sylatro.Data.QueryParameterCollection(1);
                Parameters.Add("@OPERATORID",operatorID);
                DBCon.ExecuteDataset(strSql, Parameters, dsTemp, "T_MOVE_LEECHDOM");
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 调拨统计表
        /// </summary>
        /// <param name="originalDeptID">调出部门</param>
        /// <param name="existingDeptID">调入部门</param>
        /// <param name="startDate">统计期间起始日期</param>
        /// <param name="endDate">统计期间终止日期</param>
        /// <returns>符合条件的调拨信息数据集</returns>
        public DataSet MoveStatic(string originalDeptID, string existingDeptID, DateTime startDate, DateTime endDate)
        {
            // Returns one row per line of audited orders from originalDeptID to existingDeptID
            // whose AUDITINGTIME lies between the two dates, both ends included. The auditor's
            // name is reached through T_OPERATOR and T_USERS, so lines without a catalog row or
            // with an auditor lacking a user row are left out.
            try
            {
                DataSet dsTemp = new DataSet();
                string strSql = @"SELECT T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.PACK,
							 T_CODEX_DETAIL.UNIT,T_LISTMOVE_LEECHDOM.RETAILPRICE,T_LISTMOVE_LEECHDOM.MOVEAMOUNT,
							 T_LISTMOVE_LEECHDOM.MONEY,T_MOVE_LEECHDOM.MOVETIME,T_MOVE_LEECHDOM.MOVEPERSON,
							 T_USERS.USERNAME  AUDITINGPERSON,T_MOVE_LEECHDOM.MOVEDATE
				FROM T_MOVE_LEECHDOM,T_LISTMOVE_LEECHDOM,T_CODEX_DETAIL,T_OPERATOR,T_USERS
				WHERE T_MOVE_LEECHDOM.MOVENO = T_LISTMOVE_LEECHDOM.MOVENO AND
						T_LISTMOVE_LEECHDOM.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND
						T_OPERATOR.OPERATORID = T_MOVE_LEECHDOM.AUDITINGPERSONID AND
						T_USERS.USERID = T_OPERATOR.USERID AND 
						MOVESTATE = 1 AND AUDITINGTIME BETWEEN :STARTDATE AND :ENDDATE AND
						ORIGINALDEPTID = :ORIGINALDEPTID AND EXISTINGDEPTID = :EXISTINGDEPTID";
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection(4);
                Parameters.Add(":ORIGINALDEPTID", originalDeptID);
                Parameters.Add(":EXISTINGDEPTID", existingDeptID);
                Parameters.Add(":STARTDATE", startDate);
                Parameters.Add(":ENDDATE", endDate);
                DBCon.ExecuteDataset(strSql, Parameters, dsTemp);
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        //入出库信息
        public DataSet FindMoveInfo(string pharmacyId, DateTime startTime, DateTime endTime)
        {
            try
            {
                // Builds two aggregates with no GROUP BY, joined by UNION ALL. The result
                // therefore always has two rows: '出库单' for orders the pharmacy sent and '入库单' for
                // orders it received. A side with no orders still gets a row, with DJZS 0 and null
                // sums. DJZS counts distinct orders, and PLCJ is the retail total minus the
                // wholesale total, e.g. 120 − 100 = 20.
                string strSql = string.Empty;
                DataSet dsTemp = new DataSet();
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection(3);
                //出库信息
                strSql = @"SELECT MAXMOVENO,MINMOVENO,DJZS,ALLPFJ,ALLLSJ,(ALLLSJ-ALLPFJ)  PLCJ,TYPE
                FROM(  SELECT MAX(TM.MOVENO)  MAXMOVENO,MIN(TM.MOVENO)  MINMOVENO,
 COUNT(DISTINCT TM.MOVENO)  DJZS,'出库单'  TYPE,
 SUM(TL.WHOLESALEPRICE*TL.MOVEAMOUNT)  ALLPFJ,
 SUM(TL.RETAILPRICE*TL.MOVEAMOUNT)  ALLLSJ
FROM T_MOVE_LEECHDOM  TM,T_LISTMOVE_LEECHDOM  TL
WHERE TM.MOVENO = TL.MOVENO AND TM.ORIGINALDEPTID = :PHARMACYID AND TM.MOVESTATE = 1
  AND TM.AUDITINGTIME BETWEEN :STARTTIME AND :ENDTIME )T
UNION ALL
SELECT MAXMOVENO,MINMOVENO,DJZS,ALLPFJ,ALLLSJ,(ALLLSJ-ALLPFJ)  PLCJ,TYPE
FROM(  SELECT MAX(TM.MOVENO)  MAXMOVENO,MIN(TM.MOVENO)  MINMOVENO,
 COUNT(DISTINCT TM.MOVENO)  DJZS,'入库单'  TYPE,
 SUM(TL.WHOLESALEPRICE*TL.MOVEAMOUNT)  ALLPFJ,
 SUM(TL.RETAILPRICE*TL.MOVEAMOUNT)  ALLLSJ
FROM T_MOVE_LEECHDOM  TM,T_LISTMOVE_LEECHDOM  TL
WHERE TM.MOVENO = TL.MOVENO AND TM.EXISTINGDEPTID = :PHARMACYID AND TM.MOVESTATE = 1
  AND TM.AUDITINGTIME BETWEEN :STARTTIME AND :ENDTIME )T";
                Parameters.Add(":PHARMACYID", pharmacyId);
                Parameters.Add(":STARTTIME", startTime);
                Parameters.Add(":ENDTIME", endTime);
                DBCon.ExecuteDataset(strSql, Parameters, dsTemp);
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Totals the retail value of audited orders received by pharmacyId, one row per sending
        /// office.
        /// </summary>
        public DataSet FindMoveInSumInfo(string pharmacyId, string startTime, DateTime endTime)
        {
            try
            {
                string strSql = string.Empty;
                DataSet dsTemp = new DataSet();
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection();
                //入库信息汇总
                if (string.Empty == startTime)
                {
                    // An empty startTime means all audited orders before endTime, with the
                    // earliest AUDITINGTIME returned as STARTTIME. A null startTime does not equal
                    // string.Empty, so it takes the other branch, where Convert.ToDateTime(null)
                    // gives DateTime.MinValue.
                    strSql = @"SELECT MIN(AUDITINGTIME)  STARTTIME,SUM(TL.RETAILPRICE*TL.MOVEAMOUNT)  RETAILMONEY,OFFICE,OFFICEID
FROM T_MOVE_LEECHDOM  TM,T_LISTMOVE_LEECHDOM  TL,T_OFFICE
WHERE TM.MOVENO = TL.MOVENO AND TM.EXISTINGDEPTID = :PHARMACYID AND TM.MOVESTATE = 1 AND TM.AUDITINGTIME < :ENDTIME AND TM.ORIGINALDEPTID = T_OFFICE.OFFICEID 
 GROUP BY OFFICEID,OFFICE";
                    Parameters.Add(":PHARMACYID", pharmacyId);
                    Parameters.Add(":ENDTIME", endTime);
                }
                else
                {
                    strSql = @"SELECT SUM(TL.RETAILPRICE*TL.MOVEAMOUNT)  RETAILMONEY,OFFICE,OFFICEID
FROM T_MOVE_LEECHDOM  TM,T_LISTMOVE_LEECHDOM  TL,T_OFFICE
WHERE TM.MOVENO = TL.MOVENO AND TM.EXISTINGDEPTID = :PHARMACYID AND TM.MOVESTATE = 1 AND TM.AUDITINGTIME BETWEEN :STARTTIME AND :ENDTIME AND TM.ORIGINALDEPTID = T_OFFICE.OFFICEID 
GROUP BY OFFICEID,OFFICE";
                    Parameters.Add(":PHARMACYID", pharmacyId);
                    // startTime is parsed with the current culture. A string it cannot read throws
                    // FormatException, rethrown as LogonException. With a start date, BETWEEN
                    // includes both ends.
                    Parameters.Add(":STARTTIME", Convert.ToDateTime(startTime));
                    Parameters.Add(":ENDTIME", endTime);
                }
                DBCon.ExecuteDataset(strSql, Parameters, dsTemp);
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public DataSet FindMoveInSumInfoX(string InPharmacyId, string OutPharmacyId, DateTime endTime)
        {
            try
            {
                // Covers one sender and receiver pair: audited orders still at INSUMMARK 0 up to
                // and including endTime. Each line is rounded to two places before summing, so two
                // lines of 0.333 give 0.33 + 0.33 = 0.66 rather than a rounded 0.67.
                string strSql = string.Empty;
                DataSet dsTemp = new DataSet();
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection();
                //入库信息汇总
                strSql = @"SELECT SUM(round((TL.RETAILPRICE*TL.MOVEAMOUNT),2))  RETAILMONEY,OFFICE,OFFICEID 
FROM T_MOVE_LEECHDOM  TM,T_LISTMOVE_LEECHDOM  TL,T_OFFICE 
WHERE TM.MOVENO = TL.MOVENO AND TM.MOVESTATE = 1 AND TM.INSUMMARK = 0 
 AND TM.ORIGINALDEPTID = T_OFFICE.OFFICEID AND TM.ORIGINALDEPTID = :ORIGINALDEPTID AND TM.EXISTINGDEPTID = :EXISTINGDEPTID 
 AND TM.AUDITINGTIME <= :ENDTIME 
GROUP BY OFFICEID,OFFICE";
                Parameters.Add(":ORIGINALDEPTID", OutPharmacyId);
                Parameters.Add(":EXISTINGDEPTID", InPharmacyId);
                Parameters.Add(":ENDTIME", endTime);
                DBCon.ExecuteDataset(strSql, Parameters, dsTemp);
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Mirror of FindMoveInSumInfo for orders sent by pharmacyId, with one row per receiving
        /// office and the same empty or null startTime rules.
        /// </summary>
        public DataSet FindMoveOutSumInfo(string pharmacyId, string startTime, DateTime endTime)
        {
            try
            {
                string strSql = string.Empty;
                DataSet dsTemp = new DataSet();
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection();
                //出库信息汇总
                if (string.Empty == startTime)
                {
                    strSql = @"SELECT MIN(AUDITINGTIME)  STARTTIME,SUM(TL.RETAILPRICE*TL.MOVEAMOUNT)  RETAILMONEY,OFFICE,OFFICEID
FROM T_MOVE_LEECHDOM  TM,T_LISTMOVE_LEECHDOM  TL,T_OFFICE
WHERE TM.MOVENO = TL.MOVENO AND TM.ORIGINALDEPTID = :PHARMACYID AND TM.MOVESTATE = 1 AND TM.AUDITINGTIME < :ENDTIME AND OFFICEID = TM.EXISTINGDEPTID
 GROUP BY OFFICEID,OFFICE";
                    Parameters.Add(":PHARMACYID", pharmacyId);
                    Parameters.Add(":ENDTIME", endTime);
                }
                else
                {
                    strSql = @"SELECT SUM(TL.RETAILPRICE*TL.MOVEAMOUNT)  RETAILMONEY,OFFICE,OFFICEID
FROM T_MOVE_LEECHDOM  TM,T_LISTMOVE_LEECHDOM  TL,T_OFFICE
WHERE TM.MOVENO = TL.MOVENO AND TM.ORIGINALDEPTID = :PHARMACYID AND TM.MOVESTATE = 1 AND TM.AUDITINGTIME BETWEEN :STARTTIME AND :ENDTIME AND OFFICEID = TM.EXISTINGDEPTID
GROUP BY OFFICEID,OFFICE";
                    Parameters.Add(":PHARMACYID", pharmacyId);
                    Parameters.Add(":STARTTIME", Convert.ToDateTime(startTime));
                    Parameters.Add(":ENDTIME", endTime);
                }
                DBCon.ExecuteDataset(strSql, Parameters, dsTemp);
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindMoveOutSumInfoX(string InPharmacyId, string OutPharmacyId, DateTime endTime)
        {
            try
            {
                // Mirror of FindMoveInSumInfoX for the sending side. It filters on OUTSUMMARK 0,
                // names the receiving office, and rounds each line to two places before summing.
                string strSql = string.Empty;
                DataSet dsTemp = new DataSet();
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection();
                //出库信息汇总
                strSql = @"SELECT SUM(round((TL.RETAILPRICE*TL.MOVEAMOUNT),2))  RETAILMONEY,OFFICE,OFFICEID
FROM T_MOVE_LEECHDOM  TM,T_LISTMOVE_LEECHDOM  TL,T_OFFICE
WHERE TM.MOVENO = TL.MOVENO AND TM.MOVESTATE = 1 AND TM.OUTSUMMARK = 0 
 AND OFFICEID = TM.EXISTINGDEPTID AND TM.ORIGINALDEPTID = :ORIGINALDEPTID AND TM.EXISTINGDEPTID = :EXISTINGDEPTID 
 AND TM.AUDITINGTIME <= :ENDTIME 
GROUP BY OFFICEID,OFFICE";
                Parameters.Add(":ORIGINALDEPTID", OutPharmacyId);
                Parameters.Add(":EXISTINGDEPTID", InPharmacyId);
                Parameters.Add(":ENDTIME", endTime);
                DBCon.ExecuteDataset(strSql, Parameters, dsTemp);
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }




        public DataSet FindOfficeMove(string MoveNo, string OfficeId, string MoveState)
        {
            return  null;

        }

        /// <summary>
        /// For orders received by pharmacyId, returns one row per sending office. Each row holds
        /// the order number range, the distinct order count DJZS, wholesale money WHOLESALEPRICE ×
        /// MOVEAMOUNT / CHANGERATIO, the stored MONEY total, and PLCJ as their difference. For
        /// example, 20 × 8 / 10 = 16 against MONEY 25 gives PLCJ 9.
        /// </summary>
        public DataSet FindPharmacyMoveInSumQuery(string pharmacyId, string startTime, DateTime endTime)
        {
            try
            {
                string strSql = string.Empty;
                DataSet dsTemp = new DataSet();
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection();
                //入库信息汇总
                if(string.Empty == startTime)
                {
                    // Without a start date the bound is AUDITINGTIME < endTime, so an order
                    // audited exactly at endTime is not counted.
                    strSql = @"SELECT MIN(TM.MOVENO)  MINMOVENO,MAX(TM.MOVENO)  MAXMOVENO,T_OFFICE.OFFICE,COUNT(DISTINCT TM.MOVENO)  DJZS,
                                            SUM(TL.WHOLESALEPRICE*TL.MOVEAMOUNT/CHANGERATIO)  WHOLESALEMONEY,SUM(TL.MONEY)  MONEY,
    (SUM(TL.MONEY) - SUM(TL.WHOLESALEPRICE*TL.MOVEAMOUNT/CHANGERATIO))  PLCJ
  FROM T_MOVE_LEECHDOM  TM,T_LISTMOVE_LEECHDOM  TL,T_OFFICE,T_CODEX_DETAIL
	WHERE TM.MOVENO = TL.MOVENO AND TM.ORIGINALDEPTID = T_OFFICE.OFFICEID
		AND TL.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO
		AND TM.MOVESTATE = 1 AND TM.EXISTINGDEPTID = :PHARMACYID AND TM.AUDITINGTIME < :ENDTIME 
						GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE";
                    Parameters.Add(":PHARMACYID", pharmacyId);
                    Parameters.Add(":ENDTIME", endTime);
                }
                else
                {
                    // With a start date both bounds are strict, so orders audited exactly at
                    // startTime or endTime are not counted.
                    strSql = @"SELECT MIN(TM.MOVENO)  MINMOVENO,MAX(TM.MOVENO)  MAXMOVENO,T_OFFICE.OFFICE,COUNT(DISTINCT TM.MOVENO)  DJZS,
                            SUM(TL.WHOLESALEPRICE*TL.MOVEAMOUNT/CHANGERATIO)  WHOLESALEMONEY,SUM(TL.MONEY)  MONEY,
                            (SUM(TL.MONEY) - SUM(TL.WHOLESALEPRICE*TL.MOVEAMOUNT/CHANGERATIO))  PLCJ
                        FROM T_MOVE_LEECHDOM  TM,T_LISTMOVE_LEECHDOM  TL,T_OFFICE,T_CODEX_DETAIL
						WHERE TM.MOVENO = TL.MOVENO AND TM.ORIGINALDEPTID = T_OFFICE.OFFICEID
						AND TL.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO
						AND TM.MOVESTATE = 1 AND TM.EXISTINGDEPTID = :PHARMACYID AND TM.AUDITINGTIME > :STARTTIME AND TM.AUDITINGTIME < :ENDTIME 
                        GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE";
                    Parameters.Add(":PHARMACYID", pharmacyId);
                    Parameters.Add(":STARTTIME", Convert.ToDateTime(startTime));
                    Parameters.Add(":ENDTIME", endTime);
                }
                DBCon.ExecuteDataset(strSql, Parameters, dsTemp);
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public DataSet FindPharmacyMoveInSumQueryX(string InPharmacyId, string OutPharmacyId, DateTime endTime)
        {
            try
            {
                // Covers one sender and receiver pair: orders still at INSUMMARK 0, audited up to
                // and including endTime. MONEY is recomputed as RETAILPRICE × MOVEAMOUNT instead
                // of read from the stored column, and both it and the wholesale money are rounded
                // per line before summing.
                string strSql = string.Empty;
                DataSet dsTemp = new DataSet();
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection();
                //入库信息汇总
                strSql = @"SELECT MIN(TM.MOVENO)  MINMOVENO,MAX(TM.MOVENO)  MAXMOVENO,T_OFFICE.OFFICE,
               COUNT(DISTINCT TM.MOVENO)  DJZS,
             SUM(round((TL.WHOLESALEPRICE*TL.MOVEAMOUNT/CHANGERATIO),2))  WHOLESALEMONEY,
             SUM(round((TL.RETAILPRICE * MOVEAMOUNT),2))  MONEY,
             (SUM(round((TL.RETAILPRICE * MOVEAMOUNT),2))  - SUM(round((TL.WHOLESALEPRICE*TL.MOVEAMOUNT/CHANGERATIO),2))) PLCJ
              FROM T_MOVE_LEECHDOM  TM,T_LISTMOVE_LEECHDOM  TL,T_OFFICE,T_CODEX_DETAIL 
             WHERE TM.MOVENO = TL.MOVENO AND TM.ORIGINALDEPTID = T_OFFICE.OFFICEID 
              AND TL.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO 
              AND TM.MOVESTATE = 1 AND TM.INSUMMARK = 0 
              AND TM.ORIGINALDEPTID = :ORIGINALDEPTID AND TM.EXISTINGDEPTID = :EXISTINGDEPTID  
              AND TM.AUDITINGTIME <= :ENDTIME 
             GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE ";
                Parameters.Add(":ORIGINALDEPTID", OutPharmacyId);
                Parameters.Add(":EXISTINGDEPTID", InPharmacyId);
                Parameters.Add(":ENDTIME", endTime);
                DBCon.ExecuteDataset(strSql, Parameters, dsTemp);
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindPharmacyMoveOutSumQuery(string pharmacyId, string startTime, DateTime endTime)
        {
            try
            {
                string strSql = string.Empty;
                DataSet dsTemp = new DataSet();
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection();
                //出库信息汇总
                if(string.Empty == startTime)
                {
                    // T_OFFICE is joined on ORIGINALDEPTID, which is the pharmacy itself, so
                    // grouping by office yields at most one row covering every receiver.
                    strSql = @"SELECT MIN(TM.MOVENO)  MINMOVENO,MAX(TM.MOVENO)  MAXMOVENO,T_OFFICE.OFFICE,COUNT(DISTINCT TM.MOVENO)  DJZS,
                            SUM(TL.WHOLESALEPRICE*TL.MOVEAMOUNT/CHANGERATIO)  WHOLESALEMONEY,SUM(TL.MONEY)  MONEY,
                             (SUM(TL.MONEY) - SUM(TL.WHOLESALEPRICE*TL.MOVEAMOUNT/CHANGERATIO))  PLCJ 
                        FROM T_MOVE_LEECHDOM  TM,T_LISTMOVE_LEECHDOM  TL,T_OFFICE,T_CODEX_DETAIL
						WHERE TM.MOVENO = TL.MOVENO AND TM.ORIGINALDEPTID = T_OFFICE.OFFICEID
						AND TL.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO
						AND TM.MOVESTATE = 1 AND TM.ORIGINALDEPTID = :PHARMACYID AND TM.AUDITINGTIME < :ENDTIME 
                        GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE";
                    Parameters.Add(":PHARMACYID", pharmacyId);
                    Parameters.Add(":ENDTIME", endTime);
                }
                else
                {
                    strSql = @"SELECT MIN(TM.MOVENO)  MINMOVENO,MAX(TM.MOVENO)  MAXMOVENO,T_OFFICE.OFFICE,COUNT(DISTINCT TM.MOVENO)  DJZS,
                            SUM(TL.WHOLESALEPRICE*TL.MOVEAMOUNT/CHANGERATIO)  WHOLESALEMONEY,SUM(TL.MONEY)  MONEY,
                             (SUM(TL.MONEY) - SUM(TL.WHOLESALEPRICE*TL.MOVEAMOUNT/CHANGERATIO))  PLCJ 
                        FROM T_MOVE_LEECHDOM  TM,T_LISTMOVE_LEECHDOM  TL,T_OFFICE,T_CODEX_DETAIL
						WHERE TM.MOVENO = TL.MOVENO AND TM.ORIGINALDEPTID = T_OFFICE.OFFICEID
						AND TL.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO
						AND TM.MOVESTATE = 1 AND TM.ORIGINALDEPTID = :PHARMACYID AND TM.AUDITINGTIME > :STARTTIME AND TM.AUDITINGTIME < :ENDTIME 
                        GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE";
                    Parameters.Add(":PHARMACYID", pharmacyId);
                    Parameters.Add(":STARTTIME", Convert.ToDateTime(startTime));
                    Parameters.Add(":ENDTIME", endTime);
                }
                DBCon.ExecuteDataset(strSql, Parameters, dsTemp);
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public DataSet FindPharmacyMoveOutSumQueryX(string InPharmacyId, string OutPharmacyId, DateTime endTime)
        {
            try
            {
                // Covers one sender and receiver pair: orders still at OUTSUMMARK 0, audited up to
                // and including endTime. Each line is rounded as in FindPharmacyMoveInSumQueryX,
                // and the office name is the sender's.
                string strSql = string.Empty;
                DataSet dsTemp = new DataSet();
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection();
                //出库信息汇总
                strSql = @"SELECT MIN(TM.MOVENO)  MINMOVENO,MAX(TM.MOVENO)  MAXMOVENO,T_OFFICE.OFFICE,COUNT(DISTINCT TM.MOVENO)  DJZS,
              SUM(round((TL.WHOLESALEPRICE*TL.MOVEAMOUNT/CHANGERATIO),2))  WHOLESALEMONEY,
              SUM(round((TL.RETAILPRICE * MOVEAMOUNT),2))  MONEY,
              (SUM(round((TL.RETAILPRICE * MOVEAMOUNT),2))  - SUM(round((TL.WHOLESALEPRICE*TL.MOVEAMOUNT/CHANGERATIO),2))) PLCJ
              FROM T_MOVE_LEECHDOM  TM,T_LISTMOVE_LEECHDOM  TL,T_OFFICE,T_CODEX_DETAIL
              WHERE TM.MOVENO = TL.MOVENO AND TM.ORIGINALDEPTID = T_OFFICE.OFFICEID 
              AND TL.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO
              AND TM.MOVESTATE = 1 AND TM.OUTSUMMARK = 0 
              AND TM.ORIGINALDEPTID = :ORIGINALDEPTID AND TM.EXISTINGDEPTID = :EXISTINGDEPTID 
              AND TM.AUDITINGTIME <= :ENDTIME 
             GROUP BY T_OFFICE.OFFICEID,T_OFFICE.OFFICE";
                Parameters.Add(":ORIGINALDEPTID", OutPharmacyId);
                Parameters.Add(":EXISTINGDEPTID", InPharmacyId);
                Parameters.Add(":ENDTIME", endTime);
                DBCon.ExecuteDataset(strSql, Parameters, dsTemp);
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sums buy, wholesale and retail money of audited order lines for one store, grouped by
        /// drug category. MaterialFlag set groups by LEECHDOMUSE alone; otherwise the grouping is
        /// DOSAGETYPE and LEECHDOMCLASS. Either way the group column is returned under the alias
        /// LEECHDOMCLASS.
        /// </summary>
        public DataSet GetMoveStoreRoomDataGather(string StoreRoomID, DateTime StartTime, DateTime EndTime, bool Mode, bool MaterialFlag)
        {
            string strType = "";
            string strGroupBy = "";

            if (MaterialFlag)
            {
                strGroupBy = "LEECHDOMUSE";
            }
            else
            {
                strGroupBy = "LEECHDOMCLASS";
                strType = "DOSAGETYPE,";
            }

            try
            {
                string strSql;
                DataSet dsTemp = new DataSet();
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection();
                Parameters.Clear();
                // With MaterialFlag false, the SQL begins "SELECT DOSAGETYPE,LEECHDOMCLASS
                // LEECHDOMCLASS," and ends with "GROUP BY DOSAGETYPE,LEECHDOMCLASS". strType and
                // strGroupBy only ever hold the fixed strings set above. Buy and wholesale sums
                // divide by CHANGERATIO; the retail sum does not.
                strSql = "SELECT " + strType + strGroupBy + @" LEECHDOMCLASS,SUM(T_LISTMOVE_LEECHDOM.MOVEAMOUNT*T_LISTMOVE_LEECHDOM.BUYPRICE/CHANGERATIO)  购入价,SUM(T_LISTMOVE_LEECHDOM.MOVEAMOUNT*T_LISTMOVE_LEECHDOM.WHOLESALEPRICE/CHANGERATIO)  批发价,SUM(T_LISTMOVE_LEECHDOM.MOVEAMOUNT*T_LISTMOVE_LEECHDOM.RETAILPRICE)  零售价
				FROM T_LISTMOVE_LEECHDOM left outer join T_CODEX_DETAIL on T_LISTMOVE_LEECHDOM.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO
				left outer join T_CODEX on T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO 
				left outer join T_MOVE_LEECHDOM on T_MOVE_LEECHDOM.MOVENO=T_LISTMOVE_LEECHDOM.MOVENO WHERE ";
                // Mode true totals what the store received (EXISTINGDEPTID); false totals what it
                // sent (ORIGINALDEPTID).
                if (Mode)
                {
                    strSql += "EXISTINGDEPTID";
                }
                else
                {
                    //药库或药房移出库或报损库为移出方
                    strSql += "ORIGINALDEPTID";
                }
                // The window is half-open, from StartTime up to but not including EndTime. Lines
                // whose group column is null, including those left without a catalog match by the
                // outer joins, are left out.
                strSql += "=:STOREROOMID and AUDITINGTIME>=:StartTime and AUDITINGTIME<:EndTime AND MOVESTATE=1  and " + strGroupBy + " is not  null GROUP BY " + strType + strGroupBy;
                Parameters.Add(":STOREROOMID", StoreRoomID);
                Parameters.Add(":StartTime", StartTime);
                Parameters.Add(":EndTime", EndTime);
                DBCon.ExecuteDataset(strSql, Parameters, dsTemp, "T_INOUTSTOREROOMGATHER");
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same totals across every office whose OfficeType is '药房' on the side Mode picks, always
        /// grouped by T_CODEX.DOSAGETYPE plus LEECHDOMCLASS or LEECHDOMUSE.
        /// </summary>
        public DataSet GetMoveStoreRoomDataGather(DateTime StartTime, DateTime EndTime, bool Mode, bool MaterialFlag)
        {
            string strGroupBy = "LEECHDOMCLASS";

            if (MaterialFlag)
                strGroupBy = "LEECHDOMUSE";

            try
            {
                string strSql;
                DataSet dsTemp = new DataSet();
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection();
                Parameters.Clear();
                // T_Office is listed before the joins with a comma, and the WHERE condition on
                // OfficeId appended below is what ties it to the order header.
                strSql = "SELECT T_CODEX.DOSAGETYPE," + strGroupBy + @" LEECHDOMCLASS,SUM(T_LISTMOVE_LEECHDOM.MOVEAMOUNT*T_LISTMOVE_LEECHDOM.BUYPRICE/CHANGERATIO)  购入价,SUM(T_LISTMOVE_LEECHDOM.MOVEAMOUNT*T_LISTMOVE_LEECHDOM.WHOLESALEPRICE/CHANGERATIO)  批发价,SUM(T_LISTMOVE_LEECHDOM.MOVEAMOUNT*T_LISTMOVE_LEECHDOM.RETAILPRICE)  零售价 
				FROM T_Office,T_LISTMOVE_LEECHDOM left outer join T_CODEX_DETAIL on T_LISTMOVE_LEECHDOM.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO
                left outer join T_CODEX on T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO 
                left outer join T_MOVE_LEECHDOM on T_MOVE_LEECHDOM.MOVENO=T_LISTMOVE_LEECHDOM.MOVENO  WHERE ";
                if (Mode)
                {
                    strSql += "EXISTINGDEPTID";
                }
                else
                {
                    //药库或药房移出库或报损库为移出方
                    strSql += "ORIGINALDEPTID";
                }
                strSql += "=T_Office.OfficeId and T_Office.OfficeType = '药房' and AUDITINGTIME>=:StartTime and AUDITINGTIME<:EndTime AND MOVESTATE=1  and " + strGroupBy + " is not  null GROUP BY T_CODEX.DOSAGETYPE," + strGroupBy;
                Parameters.Add(":StartTime", StartTime);
                Parameters.Add(":EndTime", EndTime);
                DBCon.ExecuteDataset(strSql, Parameters, dsTemp, "T_INOUTSTOREROOMGATHER");
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sums money per drug number over audited lines for one store, on the side Mode picks, in
        /// a half-open window. Buy and wholesale prices are divided by CHANGERATIO first, e.g. 30 ×
        /// (5 / 10) = 15. The inner join to T_CODEX_DETAIL leaves out drugs with no detail row.
        /// </summary>
        public DataSet GetLeechdomGather(string StoreRoomID, DateTime StartTime, DateTime EndTime, bool Mode)
        {
            try
            {
                string strSql;
                DataSet dsTemp = new DataSet();
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection();
                Parameters.Clear();
                strSql = @"SELECT T_LISTMOVE_LEECHDOM.LEECHDOMNO,SUM(T_LISTMOVE_LEECHDOM.MOVEAMOUNT*(T_LISTMOVE_LEECHDOM.BUYPRICE/TD.CHANGERATIO))  购入价,
							    SUM(T_LISTMOVE_LEECHDOM.MOVEAMOUNT*(T_LISTMOVE_LEECHDOM.WHOLESALEPRICE/TD.CHANGERATIO))  批发价,
							    SUM(T_LISTMOVE_LEECHDOM.MOVEAMOUNT*T_LISTMOVE_LEECHDOM.RETAILPRICE)  零售价
						    FROM T_LISTMOVE_LEECHDOM,T_MOVE_LEECHDOM,T_CODEX_DETAIL  TD
						    WHERE T_MOVE_LEECHDOM.MOVENO=T_LISTMOVE_LEECHDOM.MOVENO
						    AND T_LISTMOVE_LEECHDOM.LEECHDOMNO = TD.LEECHDOMDETAILNO AND";
                if (Mode)
                {
                    strSql += " EXISTINGDEPTID";
                }
                else
                {
                    //药库或药房移出库或报损库为移出方
                    strSql += " ORIGINALDEPTID";
                }
                strSql += "=:STOREROOMID and AUDITINGTIME>=:StartTime and AUDITINGTIME<:EndTime  AND MOVESTATE=1  GROUP BY T_LISTMOVE_LEECHDOM.LEECHDOMNO ";
                Parameters.Add(":STOREROOMID", StoreRoomID);
                Parameters.Add(":StartTime", StartTime);
                Parameters.Add(":EndTime", EndTime);
                DBCon.ExecuteDataset(strSql, Parameters, dsTemp, "T_INOUTLEECHDOMGATHER");
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 调拨统计表
        /// </summary>
        /// <param name="originalDeptID">调出部门</param>
        /// <param name="existingDeptID">调入部门</param>
        /// <param name="startDate">统计期间起始日期</param>
        /// <param name="endDate">统计期间终止日期</param>
        /// <returns>符合条件的调拨信息数据集</returns>
        public DataSet FindMoveSum(string originalDeptID, string existingDeptID, string startDate, string endDate)
        {
            try
            {
                // Sums amount, MONEY, and buy and wholesale money of audited orders, grouped by
                // drug class, MOVEPERSON and auditor, with AUDITINGTIME between the two date
                // strings, both ends included.
                DataSet dsTemp = new DataSet();
                string strSql = string.Empty;
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection();
                string strType = string.Empty;
                // When either side is "ALL", the open side is limited by office type: '药房' only,
                // or also '二级库' when the config "是否启用二级库" is "1".
                if ("ALL" == originalDeptID || "ALL" == existingDeptID)
                {
                    string FormulaMark = Sylatro.Framework.Common.SystemInfo.SystemConfigs["是否启用二级库"].DefaultValue;
                    if (FormulaMark == "1")
                        strType = " and ( OFFICETYPE='药房' OR OFFICETYPE='二级库') ";
                    else
                        strType = " and  T_OFFICE.OFFICETYPE='药房' ";
                }
                if ("ALL" == originalDeptID)
                {
                    // "ALL" as sender joins T_OFFICE on ORIGINALDEPTID, so every sender of the
                    // allowed types into existingDeptID is summed.
                    strSql = @"SELECT TC.LEECHDOMCLASS,TM.MOVEPERSON,TP.OPERATORNAME,TP.OPERATORID,
								SUM(TL.MOVEAMOUNT) MOVEAMOUNT,SUM(TL.MONEY) MONEY,sum(TL.BUYPRICE /Td.CHANGERATIO * TL.MOVEAMOUNT) BUYPRICE,sum(TL.WHOLESALEPRICE /Td.CHANGERATIO * TL.MOVEAMOUNT) WHOLESALEPRICE  
						FROM T_MOVE_LEECHDOM  TM,T_LISTMOVE_LEECHDOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OPERATOR  TP ,T_OFFICE
							WHERE TM.MOVENO = TL.MOVENO 
                            AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO 
							AND TC.LEECHDOMNO = TD.LEECHDOMNO 
                            AND TM.AUDITINGPERSONID = TP.OPERATORID 
							AND TM.MOVESTATE = 1 AND AUDITINGTIME BETWEEN :STARTDATE AND :ENDDATE 
							AND ORIGINALDEPTID = T_OFFICE.OFFICEID 
							AND EXISTINGDEPTID = :EXISTINGDEPTID" + strType + " GROUP BY TC.LEECHDOMCLASS,TM.MOVEPERSON,TP.OPERATORNAME,TP.OPERATORID";
                    Parameters.Add(":EXISTINGDEPTID", existingDeptID);
                }
                if ("ALL" == existingDeptID)
                {
                    // "ALL" as receiver is the mirror case: T_OFFICE is joined on EXISTINGDEPTID,
                    // and everything originalDeptID sent to offices of the allowed types is
                    // summed.
                    strSql = @"SELECT TC.LEECHDOMCLASS,TM.MOVEPERSON,TP.OPERATORNAME,TP.OPERATORID,
								SUM(TL.MOVEAMOUNT) MOVEAMOUNT,SUM(TL.MONEY) MONEY,sum(TL.BUYPRICE /Td.CHANGERATIO * TL.MOVEAMOUNT) BUYPRICE,sum(TL.WHOLESALEPRICE /Td.CHANGERATIO * TL.MOVEAMOUNT) WHOLESALEPRICE  
						FROM T_MOVE_LEECHDOM  TM,T_LISTMOVE_LEECHDOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OPERATOR  TP,T_OFFICE
							WHERE TM.MOVENO = TL.MOVENO 
                            AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO 
							AND TC.LEECHDOMNO = TD.LEECHDOMNO 
                            AND TM.AUDITINGPERSONID = TP.OPERATORID 
							AND TM.MOVESTATE = 1 AND AUDITINGTIME BETWEEN :STARTDATE AND :ENDDATE 
							AND ORIGINALDEPTID = :ORIGINALDEPTID 
							AND EXISTINGDEPTID = T_OFFICE.OFFICEID "
                        + strType + " GROUP BY TC.LEECHDOMCLASS,TM.MOVEPERSON,TP.OPERATORNAME,TP.OPERATORID";
                    Parameters.Add(":ORIGINALDEPTID", originalDeptID);
                }
                if (("ALL" != originalDeptID) && ("ALL" != existingDeptID))
                {
                    // With two specific departments there is no office join or type filter; only
                    // that exact pair is summed.
                    strSql = @"SELECT TC.LEECHDOMCLASS,TM.MOVEPERSON,TP.OPERATORNAME,TP.OPERATORID,
								SUM(TL.MOVEAMOUNT) MOVEAMOUNT,SUM(TL.MONEY) MONEY,sum(TL.BUYPRICE /Td.CHANGERATIO * TL.MOVEAMOUNT) BUYPRICE,sum(TL.WHOLESALEPRICE /Td.CHANGERATIO * TL.MOVEAMOUNT) WHOLESALEPRICE  
						FROM T_MOVE_LEECHDOM  TM,T_LISTMOVE_LEECHDOM  TL,T_CODEX  TC,T_CODEX_DETAIL  TD,T_OPERATOR  TP
							WHERE TM.MOVENO = TL.MOVENO 
                            AND TL.LEECHDOMNO = TD.LEECHDOMDETAILNO 
							AND TC.LEECHDOMNO = TD.LEECHDOMNO 
                            AND TM.AUDITINGPERSONID = TP.OPERATORID 
							AND TM.MOVESTATE = 1 AND AUDITINGTIME BETWEEN :STARTDATE AND :ENDDATE 
							AND ORIGINALDEPTID = :ORIGINALDEPTID 
							AND EXISTINGDEPTID = :EXISTINGDEPTID GROUP BY TC.LEECHDOMCLASS,TM.MOVEPERSON,TP.OPERATORNAME,TP.OPERATORID";
                    Parameters.Add(":ORIGINALDEPTID", originalDeptID);
                    Parameters.Add(":EXISTINGDEPTID", existingDeptID);
                }
                Parameters.Add(":STARTDATE", startDate);
                Parameters.Add(":ENDDATE", endDate);
                DBCon.ExecuteDataset(strSql, Parameters, dsTemp);
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #region 报损确认	
        /// <summary>
        /// 根据查询条件返回明细表中已审核出该药房的调拨单号
        /// </summary>
        /// <param name="MoveNo"></param>
        /// <param name="DrugstoreID"></param>
        /// <param name="MoveState"></param>
        /// <returns></returns>
        public DataSet FindStorageMove(string MoveNo, string DrugstoreID, string MoveState)
        {
            // Same as FindTwoStorageMove but against T_MEDIC_STORAGE, matched on PHARMACYID. Its
            // PERIODVALIDITY comes back as VALIDITY, and STOCKUNITID is added;
            // FillMedPlusStorageData and FillMedNegativeStorageData read both. A line with no
            // stock row in that pharmacy is left out.
            try
            {
                string strSql;
                EntityData.His.Storeroom.MoveData dsMove = new EntityData.His.Storeroom.MoveData();
                strSql = "SELECT * FROM T_MOVE_LEECHDOM A WHERE A.MOVENO=:MOVENO AND A.MOVESTATE=:MOVESTATE ";
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection();
                Parameters.Add(":MOVENO", MoveNo.ToString());
                Parameters.Add(":MOVESTATE", MoveState);
                DBCon.ExecuteDataset(strSql, Parameters, dsMove, "T_MOVE_LEECHDOM");
                if (dsMove.Tables[0].Rows.Count == 0) { return dsMove; }

                strSql = @"SELECT A.MOVENO,A.SMALLMOVENO,A.LEECHDOMNO,A.BATCHSERIAL,A.BATCHNO,A.BUYPRICE,A.WHOLESALEPRICE,A.RETAILPRICE,
							A.MOVEAMOUNT,A.MONEY ,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.RECIPROCITY,B.SPECS,B.PACK,B.UNIT,
							B.PRODUCTAREA,B.BATCHCALCULATE,B.CHANGERATIO ,C.AMOUNT,C.PERIODVALIDITY  VALIDITY,C.PUTPLACE,C.STOCKUNITID,
							B.DOSAGETYPE,B.LEECHDOMALIAS,A.RETAILPRICE * B.CHANGERATIO AS PACKRETAILPRICE
							FROM T_LISTMOVE_LEECHDOM A,
							(
							select CURRENCYNAME, LEECHDOMCHEMNAME, 
							STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , 
							""SHARE"", ""EXPLAIN"", ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, ""CHARACTER"", 
							FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK,""STORAGE"", 
							LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, 
							CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, 
							OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, ""SOURCE"", BUYPRICE, MEDICARETYPE, BID , 
							""RATIO"", WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, 
							BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, 
							T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO 
							FROM T_CODEX ,T_CODEX_DETAIL 
							WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO 
							) B 
							,T_MEDIC_STORAGE C WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.LEECHDOMNO=C.LEECHDOMNO 
							AND A.BATCHSERIAL=C.BATCHSERIAL AND A.MOVENO=:MOVENO AND C.PHARMACYID=:DRUGSTOREID ";
                Parameters.Clear();
                Parameters.Add(":MOVENO", MoveNo.ToString());
                Parameters.Add(":DRUGSTOREID", DrugstoreID.ToString());
                DBCon.ExecuteDataset(strSql, Parameters, dsMove, "T_LISTMOVE_LEECHDOM");
                if (dsMove.Tables[1].Rows.Count == 0) { return dsMove; }

                return dsMove;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据查询条件返回备品库存列表
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="yfID"></param>
        /// <returns></returns>
        public DataSet FindStorage(string strValue, string yfID)
        {
            // Passes the call straight to the T_MEDIC_STORAGE proxy, without catching anything.
            return	MSProxy.FindByCustom(strValue,yfID);
        }
        /// <summary>
        /// 根据查询条件检索列表
        /// </summary>
        /// <param name="strValue"></param>
        /// <param name="yfID"></param>
        /// <param name="stopFlag"></param>
        /// <returns></returns>
        public DataSet FindStorage(string strValue, string yfID, string stopFlag, bool needZeroAmount)
        {
            // Passes the call straight to the proxy's four-argument FindByCustom.
            return	MSProxy.FindByCustom(strValue,yfID,stopFlag,needZeroAmount);
        }

        /// <summary>
        /// Audits a T_MEDIC_STORAGE order. It sets MOVESTATE 1 with the auditor and the current
        /// time, and throws when MOVENO matches no header, before the ledger and stock are written.
        /// entityData should come from FindStorageMove, so its lines carry CHANGERATIO, VALIDITY
        /// and STOCKUNITID.
        /// </summary>
        public void StorageMoveAuditing(DataSet entityData)
        {
            try
            {
                string strSql = "UPDATE T_MOVE_LEECHDOM SET MOVESTATE=1,AUDITINGPERSONID=@AUDITINGPERSONID,AUDITINGTIME=@AUDITINGTIME WHERE MOVENO=@MOVENO";
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection(3);
                Parameters.Add("@AUDITINGPERSONID", entityData.Tables[0].Rows[0]["AUDITINGPERSONID"]);
                Parameters.Add("@AUDITINGTIME", System.DateTime.Now);
                Parameters.Add("@MOVENO", entityData.Tables[0].Rows[0]["MOVENO"]);
                int iResult = DBCon.ExecuteNonQuery(strSql, Parameters);
                if (iResult == 0) { throw new LogonException("更新没有成功"); }
                // Same order as TwoMoveAuditing: the ledger first, then stock. The stock written
                // here is T_MEDIC_STORAGE, and outMark 0 reads the opening amount from it.
                UpdataStorageMidst(entityData, 0);
                StorageToStorage(entityData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Receiving rows are written before sending rows. There is no try/catch here;
        /// StorageMoveAuditing wraps any error.
        /// </summary>
        private void StorageToStorage(DataSet entityData)
        {
            EntityData.His.Storeroom.MedicStorageData ETPlus = (EntityData.His.Storeroom.MedicStorageData)FillMedPlusStorageData(entityData);
            MSProxy.insertEntity(ETPlus);
            EntityData.His.Storeroom.MedicStorageData ETNegative = (EntityData.His.Storeroom.MedicStorageData)FillMedNegativeStorageData(entityData);
            MSProxy.insertEntity(ETNegative);
        }
        /// <summary>
        /// 将entityData中主表的信息转换成备品库存表中相应字段
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public DataSet FillMedPlusStorageData(DataSet entityData)
        {
            try
            {
                // Builds one positive MedicStorageData row per line for the receiving department.
                // This table uses PHARMACYID for the department and PERIODVALIDITY for the line's
                // VALIDITY, and it also copies STOCKUNITID, so the lines must include that column.
                EntityData.His.Storeroom.MedicStorageData MSData = new EntityData.His.Storeroom.MedicStorageData();
                DataRow drTemp;
                foreach (DataRow dr in entityData.Tables[1].Rows)
                {
                    drTemp = MSData.Tables[0].NewRow();
                    drTemp["LEECHDOMNO"] = dr["LEECHDOMNO"];
                    drTemp["BATCHSERIAL"] = dr["BATCHSERIAL"];
                    drTemp["PHARMACYID"] = entityData.Tables[0].Rows[0]["EXISTINGDEPTID"];
                    drTemp["BATCHNO"] = dr["BATCHNO"];
                    drTemp["BUYPRICE"] = dr["BUYPRICE"];
                    drTemp["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                    drTemp["AMOUNT"] = dr["MOVEAMOUNT"];
                    drTemp["STOCKUNITID"] = dr["STOCKUNITID"];
                    drTemp["PERIODVALIDITY"] = dr["VALIDITY"];
                    drTemp["PUTPLACE"] = dr["PUTPLACE"];
                    drTemp["RETAILPRICE"] = dr["RETAILPRICE"];
                    MSData.Tables[0].Rows.Add(drTemp);
                }
                return MSData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 将entityData中主表的信息转换成备品库存表中相应字段
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public DataSet FillMedNegativeStorageData(DataSet entityData)
        {
            try
            {
                // Mirror for the sending department (ORIGINALDEPTID). The amount is negated, e.g.
                // MOVEAMOUNT 8 gives AMOUNT -8.
                EntityData.His.Storeroom.MedicStorageData MSData = new EntityData.His.Storeroom.MedicStorageData();
                DataRow drTemp;
                foreach (DataRow dr in entityData.Tables[1].Rows)
                {
                    drTemp = MSData.Tables[0].NewRow();
                    drTemp["LEECHDOMNO"] = dr["LEECHDOMNO"];
                    drTemp["BATCHSERIAL"] = dr["BATCHSERIAL"];
                    drTemp["PHARMACYID"] = entityData.Tables[0].Rows[0]["ORIGINALDEPTID"];
                    drTemp["BATCHNO"] = dr["BATCHNO"];
                    drTemp["BUYPRICE"] = dr["BUYPRICE"];
                    drTemp["WHOLESALEPRICE"] = dr["WHOLESALEPRICE"];
                    drTemp["AMOUNT"] = new decimal(-1) * Convert.ToDecimal(dr["MOVEAMOUNT"]);
                    drTemp["STOCKUNITID"] = dr["STOCKUNITID"];
                    drTemp["PERIODVALIDITY"] = dr["VALIDITY"];
                    drTemp["PUTPLACE"] = dr["PUTPLACE"];
                    drTemp["RETAILPRICE"] = dr["RETAILPRICE"];
                    MSData.Tables[0].Rows.Add(drTemp);
                }
                return MSData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #region 药品商标流向
        /// <summary>
        /// Lists one drug's audited moves in a half-open time window, with both office names, per
        /// order. The times are bound as the strings passed in.
        /// </summary>
        public DataSet FindMoveInfo(string pharmacyId, string leechdomNo, string startTime, string endTime, string type)
        {
            try
            {
                string strSql = string.Empty;
                DataSet dsTemp = new DataSet();
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection();
                //出库信息
                strSql = @"SELECT TM.MOVENO,TM.ORIGINALDEPTID,TM.EXISTINGDEPTID,A.OFFICE  ORIGINAL,B.OFFICE  EXISTING,
 SUM(TL.MOVEAMOUNT)  AMOUNT,
 SUM(TL.MONEY)  MONEY,
 TL.RETAILPRICE,TM.AUDITINGTIME
FROM T_MOVE_LEECHDOM  TM,T_LISTMOVE_LEECHDOM  TL,T_OFFICE A,T_OFFICE  B
WHERE TM.MOVENO = TL.MOVENO AND TM.ORIGINALDEPTID = A.OFFICEID AND TM.EXISTINGDEPTID = B.OFFICEID AND 
TL.LEECHDOMNO = @LEECHDOMNO AND TM.AUDITINGTIME >= @STARTTIME AND TM.AUDITINGTIME < @ENDTIME AND TM.MOVESTATE = 1";
                // A type of "调入" selects orders the pharmacy received; any other value selects
                // orders it sent.
                if ("调入" == type)
                {
                    strSql += " AND TM.EXISTINGDEPTID = @PHARMACYID";
                }
                else
                {
                    strSql += " AND TM.ORIGINALDEPTID = @PHARMACYID";
                }
                // Grouping is per order and RETAILPRICE, so the same drug at two prices on one
                // order gives two rows. Results are sorted by AUDITINGTIME.
                strSql += " GROUP BY TM.MOVENO,TM.ORIGINALDEPTID,TM.EXISTINGDEPTID,A.OFFICE,B.OFFICE,TL.RETAILPRICE,TM.AUDITINGTIME ORDER BY TM.AUDITINGTIME";
                Parameters.Add("@PHARMACYID", pharmacyId);
                Parameters.Add("@LEECHDOMNO", leechdomNo);
                Parameters.Add("@STARTTIME", startTime);
                Parameters.Add("@ENDTIME", endTime);

                DBCon.ExecuteDataset(strSql, Parameters, dsTemp);
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #endregion
        #region 材料库存统计
        /// <summary>
        /// 材料库存统计
        /// </summary>
        /// <param name="OutStoreroomID"></param>
        /// <param name="InStoreroomID"></param>
        /// <param name="starttime"></param>
        /// <param name="endtime"></param>
        /// <param name="staType"></param>
        /// <returns></returns>
        public DataSet MertialMoveBetweenStoreroomSta(string OutStoreroomID, string InStoreroomID, string starttime, string endtime, string staType)
        {
            // Reports audited moves out of OutStoreroomID into offices of type '药库' or '二级库',
            // limited to items whose detail number starts with '04', in a half-open window.
            // staType "明细表" gives a row per receiving office, item and price set, and "汇总表" a row
            // per office and LEECHDOMUSE.
            try
            {
                string strSql = "";
                DataSet dsTemp = new DataSet();
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection();
                if (staType == "明细表")
                {
                    // BUYMONEY and WHOLEMONEY divide by CHANGERATIO before multiplying by the
                    // amount; MONEY sums the stored line MONEY.
                    strSql = @" SELECT TF.OFFICE,TD.TRADENAME,TD.SPECS,TD.UNIT,TC.LEECHDOMUSE,TLM.BUYPRICE,TLM.RETAILPRICE,TLM.WHOLESALEPRICE,SUM(TLM.MOVEAMOUNT) AMOUNT,Sum(TLM.MONEY) MONEY  , sum(TLM.BUYPRICE /TD.CHANGERATIO * TLM.MOVEAMOUNT) BUYMONEY ,sum(TLM.WHOLESALEPRICE /TD.CHANGERATIO * TLM.MOVEAMOUNT) WHOLEMONEY 

FROM T_MOVE_LEECHDOM  TM,T_LISTMOVE_LEECHDOM  TLM,T_CODEX_DETAIL  TD,T_CODEX  TC,T_OFFICE  TF  

WHERE TM.MOVENO=TLM.MOVENO AND TLM.LEECHDOMNO=TD.LEECHDOMDETAILNO 

AND TD.LEECHDOMDETAILNO LIKE '04%' AND TC.LEECHDOMNO=TD.LEECHDOMNO  

AND TM.EXISTINGDEPTID=TF.OFFICEID  AND TM.ORIGINALDEPTID=:OUTSTOREROOMID AND TM.MOVESTATE=1 AND (TF.OFFICETYPE='药库' OR TF.OFFICETYPE='二级库')";
                    // An empty InStoreroomID means all receivers. A null one throws on Length, and
                    // the error is rethrown as LogonException.
                    if (InStoreroomID.Length != 0)
                        strSql += " AND TM.EXISTINGDEPTID=:INSTOREROOMID";
                    strSql += " AND TM.AUDITINGTIME>=:STARTTIME AND TM.AUDITINGTIME<:ENDTIME  GROUP BY TF.OFFICE,TD.TRADENAME,TD.SPECS,TD.UNIT,TC.LEECHDOMUSE,TLM.BUYPRICE,TLM.RETAILPRICE,TLM.WHOLESALEPRICE  ORDER BY TF.OFFICE,TRADENAME";
                }
                if (staType == "汇总表")
                {
                    strSql = @" SELECT TF.OFFICE,TC.LEECHDOMUSE,sum(TLM.BUYPRICE /TD.CHANGERATIO * TLM.MOVEAMOUNT) BUYMONEY ,Sum(TLM.MONEY) MONEY ,sum(TLM.WHOLESALEPRICE /TD.CHANGERATIO * TLM.MOVEAMOUNT) WHOLEMONEY

FROM T_MOVE_LEECHDOM  TM,T_LISTMOVE_LEECHDOM  TLM,T_CODEX_DETAIL  TD,T_CODEX  TC,T_OFFICE  TF  

WHERE TM.MOVENO=TLM.MOVENO AND TLM.LEECHDOMNO=TD.LEECHDOMDETAILNO 

AND TD.LEECHDOMDETAILNO LIKE '04%' AND TC.LEECHDOMNO=TD.LEECHDOMNO  

AND TM.EXISTINGDEPTID=TF.OFFICEID  AND TM.ORIGINALDEPTID=:OUTSTOREROOMID AND TM.MOVESTATE=1 AND (TF.OFFICETYPE='药库' OR TF.OFFICETYPE='二级库')";
                    if (InStoreroomID.Length != 0)
                        strSql += " AND TM.EXISTINGDEPTID=:INSTOREROOMID";
                    strSql += " AND TM.AUDITINGTIME>=:STARTTIME AND TM.AUDITINGTIME<:ENDTIME  GROUP BY TF.OFFICE,TC.LEECHDOMUSE  ORDER BY TF.OFFICE,TC.LEECHDOMUSE ";
                }
                Parameters.Add(":OUTSTOREROOMID", OutStoreroomID);
                Parameters.Add(":STARTTIME", starttime);
                Parameters.Add(":ENDTIME", endtime);
                // The :INSTOREROOMID parameter is added under the same test that added its
                // condition, so the SQL and the parameters always agree.
                if (InStoreroomID.Length != 0)
                {
                    Parameters.Add(":INSTOREROOMID", InStoreroomID);
                }
                DBCon.ExecuteDataset(strSql, Parameters, dsTemp);
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 材料调拨明细统计
        /// </summary>
        /// <param name="originalDeptID"></param>
        /// <param name="existingDeptID"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public DataSet MoveMateriadStatic(string originalDeptID, string existingDeptID, DateTime startDate, DateTime endDate)
        {
            try
            {
                DataSet dsTemp = new DataSet();
                // Covers one sender and receiver pair, limited to items whose detail number starts
                // with '04', in a half-open window. Grouping includes BUYPRICE and RETAILPRICE, so
                // one item moved at two prices gives two rows.
                string strSql = @" SELECT TF.OFFICE,TD.LEECHDOMNO,TLM.BUYPRICE,
							 TFO.OFFICE OUTOFFICE,TD.TRADENAME,TD.SPECS,TD.UNIT,TC.LEECHDOMUSE,TLM.RETAILPRICE,SUM(TLM.MOVEAMOUNT) AMOUNT,SUM(TLM.MONEY) MONEY
				
FROM T_MOVE_LEECHDOM  TM,T_LISTMOVE_LEECHDOM  TLM,T_CODEX_DETAIL  TD,T_CODEX  TC,T_OFFICE  TF,T_OFFICE  TFO

WHERE TM.MOVENO=TLM.MOVENO AND TLM.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TD.LEECHDOMDETAILNO LIKE '04%'

AND TC.LEECHDOMNO=TD.LEECHDOMNO  AND TM.EXISTINGDEPTID=TF.OFFICEID AND TM.ORIGINALDEPTID=TFO.OFFICEID

AND TM.ORIGINALDEPTID=:ORIGINALDEPTID AND TM.MOVESTATE=1  AND TM.EXISTINGDEPTID=:EXISTINGDEPTID

AND TM.AUDITINGTIME>=:STARTTIME AND TM.AUDITINGTIME<:ENDTIME  GROUP BY TLM.BUYPRICE, TF.OFFICE,TFO.OFFICE,TD.LEECHDOMNO,TD.TRADENAME,TD.SPECS,TD.UNIT,TC.LEECHDOMUSE,TLM.RETAILPRICE

 ORDER BY TF.OFFICE,TRADENAME ";
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection(4);
                Parameters.Add(":ORIGINALDEPTID", originalDeptID);
                Parameters.Add(":EXISTINGDEPTID", existingDeptID);
                Parameters.Add(":STARTTIME", startDate);
                Parameters.Add(":ENDTIME", endDate);
                DBCon.ExecuteDataset(strSql, Parameters, dsTemp);
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        /// <summary>
        /// 将entityData中主表的信息更新到二级库库存计数表的相应字段中
        /// </summary>
        /// <param name="EntityData"></param>
        /// <returns></returns>
        private DataSet FillCountStorageData(DataSet EntityData)
        {
            // Sums line amounts per drug for the receiving department into CountStorageData, one
            // row per drug number whatever the batch. BANSELL and PUTPLACE are set to empty
            // strings. Nothing is written to the database here.
            EntityData.His.Storeroom.CountStorageData CStorageData = new EntityData.His.Storeroom.CountStorageData();
            DataRow drFind;
            DataRow drTemp;
            foreach (DataRow dr in EntityData.Tables[1].Rows)
            {
                drTemp = CStorageData.Tables[0].NewRow();
                // Rows.Find searches by the table's primary key, with the values given as drug
                // number then department. Two lines of the same drug with 10 and 5 therefore end
                // as one row with AMOUNT 15.
                drFind = CStorageData.Tables[0].Rows.Find(new object[] { dr["LEECHDOMNO"], EntityData.Tables[0].Rows[0]["EXISTINGDEPTID"] });
                if (drFind != null)
                {
                    drFind["AMOUNT"] = Convert.ToDecimal(drFind["AMOUNT"]) + Convert.ToDecimal(dr["MOVEAMOUNT"]);
                }
                else
                {
                    drTemp["LEECHDOMNO"] = dr["LEECHDOMNO"];
                    drTemp["DRUGSTOREID"] = EntityData.Tables[0].Rows[0]["EXISTINGDEPTID"];
                    drTemp["AMOUNT"] = dr["MOVEAMOUNT"];
                    drTemp["BANSELL"] = "";
                    drTemp["PUTPLACE"] = "";
                    CStorageData.Tables[0].Rows.Add(drTemp);

                }
            }
            return CStorageData;
        }

        //查询批次号是否调拨
        public DataSet GetMoveByBarCode(string barcode)
        {
            try
            {
                DataSet dsTemp = new DataSet();
                // Finds orders holding a batch whose storeroom in-list row has PLCODE equal to the
                // barcode. Order lines match the in-list on BATCHSERIAL alone, and an out-list row
                // with the same drug and batch must also exist. Each matching out-list row repeats
                // the order in the result.
                string strSql = @"select ORIGINALDEPTID,EXISTINGDEPTID,ACCEPTPERSON,MOVEPERSON,MOVEDATE,OUTSUMMARK 
                from T_MOVE_LEECHDOM,T_LISTMOVE_LEECHDOM,T_INLIST_STOREROOM,T_OUTLIST_STOREROOM 
                where T_MOVE_LEECHDOM.MOVENO=T_LISTMOVE_LEECHDOM.MOVENO
                and T_LISTMOVE_LEECHDOM.BATCHSERIAL=T_INLIST_STOREROOM.BATCHSERIAL
                and T_OUTLIST_STOREROOM.LEECHDOMNO=T_INLIST_STOREROOM.LEECHDOMNO and T_OUTLIST_STOREROOM.BATCHSERIAL=T_INLIST_STOREROOM.BATCHSERIAL and T_INLIST_STOREROOM.PLCODE=@BARCODE";
                Sylatro.Data.QueryParameterCollection Parameters = new Sylatro.Data.QueryParameterCollection();
                Parameters.Add("@BARCODE", barcode);
                DBCon.ExecuteDataset(strSql, Parameters, dsTemp);
                return dsTemp;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }

}
