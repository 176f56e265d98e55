/*
 * Records the unpacking of stocked packages as a header row in PRS_UNPACKAGE_RECORD with detail
 * rows in PRS_UNPACKAGE_DETAIL, and moves stock when packages are opened. insertEntity and
 * updateEntity take a DataSet with both tables and write the header before the details.
 * FindUnPackageInfo and FindUnPackagePrintInfo fill a PrsUnpackageData under the same two table
 * names, so the read and write sides share one shape. UpdateMedicineAmount lowers package stock
 * and moves each contained material's quantity from the package store into T_MEDIC_STORAGE, and
 * UnPackageAuditing sets the audit flag. Zero affected rows and other failures mostly surface as
 * LogonException.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.ProvideService;

namespace EntityDAO.His.ProvideService
{
    /// <summary>
    /// UnPackageRecordDAO
    ///</summary>

    public class UnPackageRecordDAO
    {
        /// <summary>
        /// Data-access object for every query; the parameterless constructor leaves it unset, so it
        /// must come from the other constructor before any method that runs SQL is called.
        /// </summary>
        private IDataAccess data;
        public UnPackageRecordDAO()
        {
        }

        /// <summary>
        /// Construcor with parameters.
        /// </summary>
        /// <param name="data">IDataAccess interface.</param>
        public UnPackageRecordDAO(IDataAccess data)
        {
            //Do not delete or modify the following code.
            //BEGIN
            this.data = data;
            //END
        }
        /// <summary>
        /// 新增拆包记录
        /// </summary>
        /// <param name="entityData">拆包记录表Data对象</param>
        /// <returns> void</returns>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // Header rows are inserted first, then detail rows, each through its own SqlStruct
                // whose ParamFields read the same-named columns from the row being sent.
                SqlStruct ss1 = new SqlStruct();
                ss1.SqlString = "INSERT INTO PRS_UNPACKAGE_RECORD(" +
                    "UNPACKAGENO," +//拆包单号
                    "STOREROOMID," +//库房ID
                    "TABLEMAKERID," +//制单人ID
                    "UNPACKAGEDATE," +//申请日期
                    "AUDITINGFLAG," +//审核标记
                    "AUDITINGPERSONID," +//审核人ID
                    "AUDITINGTIME," +//审核日期
                    "ACCOUNTANT," +//入库账号
                    "COMMENTARY" +//备注
                    ")  " +
                    "VALUES" +
                    "(" +
                    "@UNPACKAGENO," +
                    "@STOREROOMID," +
                    "@TABLEMAKERID," +
                    "@UNPACKAGEDATE," +
                    "@AUDITINGFLAG," +
                    "@AUDITINGPERSONID," +
                    "@AUDITINGTIME," +
                    "@ACCOUNTANT," +
                    "@COMMENTARY" +
                    ")" + " ";
                ss1.ParamFields = new ParamField[]{
                    new ParamField("@UNPACKAGENO","UNPACKAGENO"),
                    new ParamField("@STOREROOMID","STOREROOMID"),
                    new ParamField("@TABLEMAKERID","TABLEMAKERID"),
                    new ParamField("@UNPACKAGEDATE","UNPACKAGEDATE"),
                    new ParamField("@AUDITINGFLAG","AUDITINGFLAG"),
                    new ParamField("@AUDITINGPERSONID","AUDITINGPERSONID"),
                    new ParamField("@AUDITINGTIME","AUDITINGTIME"),
                    new ParamField("@ACCOUNTANT","ACCOUNTANT"),
                    new ParamField("@COMMENTARY","COMMENTARY")
                };
                int ret = 0;
                // Each header row must insert exactly something: an affected count of zero throws
                // at once, and the rows already inserted by this method stay in place.
                foreach (DataRow recordRow in entityData.Tables["PRS_UNPACKAGE_RECORD"].Rows)
                {
                    ret = data.ExecuteNonQuery(recordRow, ss1);
                    if (ret == 0) throw new LogonException("拆包记录表插入失败！");
                }

                SqlStruct ss2 = new SqlStruct();
                ss2.SqlString = "INSERT INTO PRS_UNPACKAGE_DETAIL(" +
                    "UNPACKAGENO," +//拆包单号
                    "UNPACKAGESMALLNO," +//拆包单号
                    "BATCHSERIALNO," +//批号
                    "PACKAGEID," +//包ID
                    "AMOUNT," +//数量
                    "PROVIDEPRICE," +//供应单价
                    "DESINFECTIONPRICE" +//消毒单价
                    ")  " +
                    "VALUES" +
                    "(" +
                    "@UNPACKAGENO," +
                    "@UNPACKAGESMALLNO," +
                    "@BATCHSERIALNO," +
                    "@PACKAGEID," +
                    "@AMOUNT," +
                    "@PROVIDEPRICE," +
                    "@DESINFECTIONPRICE" +
                    ")";
                ss2.ParamFields = new ParamField[]{
                    new ParamField("@UNPACKAGENO","UNPACKAGENO"),
                    new ParamField("@UNPACKAGESMALLNO","UNPACKAGESMALLNO"),
                    new ParamField("@BATCHSERIALNO","BATCHSERIALNO"),
                    new ParamField("@PACKAGEID","PACKAGEID"),
                    new ParamField("@AMOUNT","AMOUNT"),
                    new ParamField("@PROVIDEPRICE","PROVIDEPRICE"),
                    new ParamField("@DESINFECTIONPRICE","DESINFECTIONPRICE")
                };

                // Detail rows follow the header rows; a zero count throws here, and the catch
                // below wraps every failure, this one included, in a new LogonException that keeps
                // the message and the inner exception.
                foreach (DataRow detailRow in entityData.Tables["PRS_UNPACKAGE_DETAIL"].Rows)
                {
                    ret = data.ExecuteNonQuery(detailRow, ss2);
                    if (ret == 0) throw new LogonException("拆包明细记录表插入失败！");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新拆包记录
        /// </summary>
        /// <param name="entityData">拆包记录表Data对象</param>
        /// <returns> void</returns>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                int ret = 0;

                SqlStruct ss1 = new SqlStruct();
                // Only the first header row's RowState decides whether headers are updated; an
                // empty header table makes Rows[0] throw, and an unchanged first row skips the
                // header update for every header row.
                DataRow dr = entityData.Tables["PRS_UNPACKAGE_RECORD"].Rows[0];
                if (dr.RowState == DataRowState.Modified)
                {
                    // Only the date, account and commentary are rewritten; store room, table maker
                    // and audit fields keep the values from the insert or from UnPackageAuditing.
                    ss1.SqlString = "UPDATE PRS_UNPACKAGE_RECORD SET " +
                        "UNPACKAGEDATE = @UNPACKAGEDATE," +
                        "ACCOUNTANT = @ACCOUNTANT," +
                        "COMMENTARY = @COMMENTARY " +
                        "WHERE UNPACKAGENO = @UNPACKAGENO";
                    ss1.ParamFields = new ParamField[]{
                        new ParamField("@UNPACKAGEDATE","UNPACKAGEDATE"),
                        new ParamField("@ACCOUNTANT","ACCOUNTANT"),
                        new ParamField("@COMMENTARY","COMMENTARY"),
                        new ParamField("@UNPACKAGENO","UNPACKAGENO")
                    };
                    foreach (DataRow recordRow in entityData.Tables["PRS_UNPACKAGE_RECORD"].Rows)
                    {
                        ret = data.ExecuteNonQuery(recordRow, ss1);
                        if (0 == ret)
                            throw new Exception("数据更新失败！");
                    }
                }

                // The three detail statements are built once and then picked per row by RowState
                // in the loop below, reusing ss1 after the header step.
                string insertSqlString = "INSERT INTO PRS_UNPACKAGE_DETAIL(" +
                    "UNPACKAGENO," +//拆包单号
                    "UNPACKAGESMALLNO," +//拆包单号
                    "BATCHSERIALNO," +//批号
                    "PACKAGEID," +//包ID
                    "AMOUNT," +//数量
                    "PROVIDEPRICE," +//供应单价
                    "DESINFECTIONPRICE" +//消毒单价
                    ")  " +
                    "VALUES" +
                    "(" +
                    "@UNPACKAGENO," +
                    "@UNPACKAGESMALLNO," +
                    "@BATCHSERIALNO," +
                    "@PACKAGEID," +
                    "@AMOUNT," +
                    "@PROVIDEPRICE," +
                    "@DESINFECTIONPRICE" +
                    ")";
                string deleteSqlString = "DELETE FROM PRS_UNPACKAGE_DETAIL WHERE UNPACKAGENO = @UNPACKAGENO AND UNPACKAGESMALLNO = @UNPACKAGESMALLNO";
                string updateSqlString = "UPDATE PRS_UNPACKAGE_DETAIL SET " +
                    "BATCHSERIALNO = @BATCHSERIALNO," +
                    "PACKAGEID = @PACKAGEID," +
                    "AMOUNT = @AMOUNT, " +
                    "PROVIDEPRICE = @PROVIDEPRICE," +
                    "DESINFECTIONPRICE = @DESINFECTIONPRICE" +
                    " WHERE UNPACKAGENO = @UNPACKAGENO AND UNPACKAGESMALLNO = @UNPACKAGESMALLNO";


                ParamField[] insertParamField = new ParamField[]{
                    new ParamField("@UNPACKAGENO","UNPACKAGENO"),
                    new ParamField("@UNPACKAGESMALLNO","UNPACKAGESMALLNO"),
                    new ParamField("@BATCHSERIALNO","BATCHSERIALNO"),
                    new ParamField("@PACKAGEID","PACKAGEID"),
                    new ParamField("@AMOUNT","AMOUNT"),
                    new ParamField("@PROVIDEPRICE","PROVIDEPRICE"),
                    new ParamField("@DESINFECTIONPRICE","DESINFECTIONPRICE")
                };
                // Deletion needs only the two key columns, UNPACKAGENO plus UNPACKAGESMALLNO,
                // which together identify one detail line.
                ParamField[] deleteParamField = new ParamField[]{
                    new ParamField("@UNPACKAGENO","UNPACKAGENO"),
                    new ParamField("@UNPACKAGESMALLNO","UNPACKAGESMALLNO")
                };



                // Detail rows whose state is Unchanged, Detached or anything else not listed fall
                // through the switch and are not sent.
                foreach (DataRow detailRow in entityData.Tables["PRS_UNPACKAGE_DETAIL"].Rows)
                {
                    switch (detailRow.RowState)
                    {
                        case DataRowState.Added:
                            ss1.SqlString = insertSqlString;
                            ss1.ParamFields = insertParamField;
                            ret = data.ExecuteNonQuery(detailRow, ss1);
                            if (ret == 0)
                                throw new LogonException("插入没有成功");
                            break;
                        case DataRowState.Deleted:
                            ss1.SqlString = deleteSqlString;
                            ss1.ParamFields = deleteParamField;
                            // A row in Deleted state cannot have its current values read, so
                            // RejectChanges restores its original values for the parameters;
                            // afterwards the row is no longer marked deleted in the caller's
                            // DataSet.
                            detailRow.RejectChanges();
                            ret = data.ExecuteNonQuery(detailRow, ss1);
                            if (ret == 0)
                                throw new LogonException("删除没有成功");
                            break;
                        case DataRowState.Modified:
                            ss1.SqlString = updateSqlString;
                            // The insert field list is reused because it names every parameter of
                            // the update statement, the five SET columns plus the two key columns.
                            ss1.ParamFields = insertParamField;
                            ret = data.ExecuteNonQuery(detailRow, ss1);
                            if (ret == 0)
                                throw new LogonException("更新没有成功");
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据拆包单号查找拆包记录
        /// </summary>
        /// <param name="strKeyValue">拆包单号</param>
        /// <returns>拆包记录</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                string strSql = "SELECT * FROM PRS_UNPACKAGE_RECORD WHERE UNPACKAGENO=@UNPACKAGENO";
                QueryParameterCollection parm = new QueryParameterCollection(1);
                parm.Add("@UNPACKAGENO", strKeyValue);

                // Filled into the typed PrsUnpackageData under the PRS_UNPACKAGE_RECORD table
                // name, with all columns of the header row.
                PrsUnpackageData ds = new PrsUnpackageData();
                data.ExecuteDataset(strSql, parm, ds, "PRS_UNPACKAGE_RECORD");
                return ds;
            }
            catch (System.Exception Ex)
            {
                throw new LogonException(Ex.Message, Ex);
            }
        }

        public DataSet FindAllPackageStorageInfo()
        {
            try
            {
                // Joins package dictionary, storeroom storage and office so that each storage row
                // gets its package name and storeroom name; BATCHSERIAL is aliased to
                // BATCHSERIALNO to match the detail table's column name.
                string strSql = "SELECT B.PACKAGEID," +//包ID
                    "A.PACKAGENAME," +//包装物名称
                    "C.OFFICE," +
                    "C.OFFICEID," +
                    "B.BATCHSERIAL BATCHSERIALNO," +//批号
                    "B.PROVIDEPRICE," +//供应单价
                    "B.DESINFECTIONPRICE," +//消毒单价
                    "B.AMOUNT " +//数量
                    "FROM PRS_PACKAGEDICTIONARY_RECORD A,PRS_PACKAGESTOREROOMSTORAGE B,T_OFFICE C " +
                    "WHERE A.PACKAGEID=B.PACKAGEID AND C.OFFICEID=B.STOREROOMID;";

                DataSet ds = new DataSet();
                // Results go into a table named PackagestoreInfo, not into any table the write
                // methods read.
                data.ExecuteDataset(strSql, ds, "PackagestoreInfo");

                return ds;
            }
            catch (System.Exception Ex)
            {
                throw new LogonException(Ex.Message, Ex);
            }
        }
        /// <summary>
        /// Applies an unpacking to stock, reading STOREROOMID from the first header row and walking
        /// every detail row; an empty header table makes Rows[0] throw, and any failure is rethrown
        /// as a LogonException.
        /// </summary>
        public void UpdateMedicineAmount(DataSet entityData)
        {
            try
            {
                string packageId = string.Empty;
                string packBatchSerial = string.Empty;
                int totalAmount = 0;
                string leechDomNo = string.Empty;
                string storeBatchSerial = string.Empty;
                int amount = 0;
                string storeRoomId = entityData.Tables["PRS_UNPACKAGE_RECORD"].Rows[0]["STOREROOMID"].ToString();
                foreach (DataRow row in entityData.Tables["PRS_UNPACKAGE_DETAIL"].Rows)
                {
                    packageId = row["PACKAGEID"].ToString();
                    packBatchSerial = row["BATCHSERIALNO"].ToString();
                    // Convert.ToInt32 throws on a DBNull or non-numeric AMOUNT, which ends the
                    // whole method through the catch.
                    amount = Convert.ToInt32(row["AMOUNT"]);

                    #region 更新消毒包库存

                    // Package stock is matched by package, storeroom and batch, and
                    // nothing here stops AMOUNT from going below zero.
                    string strSql = "UPDATE PRS_PACKAGESTOREROOMSTORAGE SET AMOUNT=AMOUNT-@AMOUNT " +
                        "WHERE PACKAGEID=@PACKAGEID AND STOREROOMID=@STOREROOMID AND BATCHSERIAL=@BATCHSERIAL;";

                    // A zero affected count means no stock row matched the package, storeroom and
                    // batch, and this throws before any material is moved for this detail row.
                    QueryParameterCollection parmPackageStorage = new QueryParameterCollection(5);
                    parmPackageStorage.Add("@AMOUNT", amount);
                    parmPackageStorage.Add("@PACKAGEID", packageId);
                    parmPackageStorage.Add("@STOREROOMID", storeRoomId);
                    parmPackageStorage.Add("@BATCHSERIAL", packBatchSerial);

                    if (data.ExecuteNonQuery(strSql, parmPackageStorage) == 0)
                    {
                        throw new LogonException("库房物品信息更新失败!");
                    }

                    #endregion

                    #region 批量更新令单号库存
                    //查询消毒包包含的材料信息
                    strSql = "SELECT PACKAGEID,LEECHDOMNO,MATERIALTYPE,SPECS,PACK,UNIT,PROVIDEPRICE,APPENDPRICE,AMOUNT " +
                        "FROM PRS_PACKAGEDICTIONARY_DETAIL WHERE PACKAGEID=@PACKAGEID;";

                    QueryParameterCollection parmPackageMedicDetail = new QueryParameterCollection(1);
                    parmPackageMedicDetail.Add("@PACKAGEID", packageId);

                    DataSet medicDetail = new DataSet();
                    // Lists every material the package's dictionary says one package contains,
                    // with the per-package quantity in AMOUNT.
                    data.ExecuteDataset(strSql, parmPackageMedicDetail, medicDetail);
                    foreach (DataRow myrow in medicDetail.Tables[0].Rows)
                    {
                        // Quantity released is packages opened times the per-package quantity: for
                        // example, 3 packages whose dictionary line has AMOUNT 4 give totalAmount
                        // 12.
                        totalAmount = amount * Convert.ToInt32(myrow["AMOUNT"]);
                        leechDomNo = myrow["LEECHDOMNO"].ToString();
                        //获取令单批次
                        strSql = "SELECT PACKAGEID,PACKBATCHSERIAL,STOREBATCHSERIAL,LEECHDOMNO,AMOUNT,STOREROOMID FROM PRS_PACKAGEMEDICINESTORE WHERE PACKAGEID=@PACKAGEID AND PACKBATCHSERIAL=@PACKBATCHSERIAL AND STOREROOMID=@STOREROOMID AND LEECHDOMNO=@LEECHDOMNO;";

                        QueryParameterCollection parmMedicBatch = new QueryParameterCollection(4);
                        parmMedicBatch.Add("@PACKAGEID", packageId);
                        parmMedicBatch.Add("@PACKBATCHSERIAL", packBatchSerial);
                        parmMedicBatch.Add("@STOREROOMID", storeRoomId);
                        parmMedicBatch.Add("@LEECHDOMNO", leechDomNo);

                        DataSet MedicBatch = new DataSet();
                        // Finds the store-batch rows linking this package batch and material in
                        // this storeroom; when none match, nothing is moved for this material and
                        // no error is raised.
                        data.ExecuteDataset(strSql, parmMedicBatch, MedicBatch);
                        foreach (DataRow batchRow in MedicBatch.Tables[0].Rows)
                        {
                            leechDomNo = batchRow["LEECHDOMNO"].ToString();
                            storeBatchSerial = batchRow["STOREBATCHSERIAL"].ToString();
                            // Each matching batch row is checked against the full totalAmount, and
                            // each one that passes receives and gives up that full amount; with
                            // totalAmount 12, a batch row holding 10 throws.
                            if (totalAmount > Convert.ToInt32(batchRow["AMOUNT"]))
                            {
                                throw new LogonException("拆包信息录入有误！");
                            }

                            //令单号库存增加
                            strSql = "UPDATE T_MEDIC_STORAGE SET AMOUNT=AMOUNT+@AMOUNT WHERE BATCHSERIAL=@BATCHSERIAL AND PHARMACYID=@PHARMACYID AND LEECHDOMNO=@LEECHDOMNO;";

                            // The storeroom id is used as PHARMACYID, so the material is returned
                            // to the same room's medicine storage under the batch taken from the
                            // package store.
                            QueryParameterCollection parmMedicStorage = new QueryParameterCollection(4);
                            parmMedicStorage.Add("@AMOUNT", totalAmount);
                            parmMedicStorage.Add("@BATCHSERIAL", storeBatchSerial);
                            parmMedicStorage.Add("@PHARMACYID", storeRoomId);
                            parmMedicStorage.Add("@LEECHDOMNO", leechDomNo);

                            if (data.ExecuteNonQuery(strSql, parmMedicStorage) == 0)
                            {
                                throw new LogonException("库房物品信息更新失败!");
                            }

                            //消毒包与令单号库存减少
                            strSql = "UPDATE PRS_PACKAGEMEDICINESTORE SET AMOUNT=AMOUNT-@AMOUNT WHERE PACKAGEID=@PACKAGEID AND STOREBATCHSERIAL=@STOREBATCHSERIAL AND PACKBATCHSERIAL=@PACKBATCHSERIAL AND LEECHDOMNO=@LEECHDOMNO AND STOREROOMID=@STOREROOMID;";

                            // The matching package-store row is lowered by the same totalAmount
                            // just added to medicine storage, keyed by package, both batch
                            // numbers, material and storeroom.
                            QueryParameterCollection parmPackageMedicStorage = new QueryParameterCollection(6);
                            parmPackageMedicStorage.Add("@AMOUNT", totalAmount);
                            parmPackageMedicStorage.Add("@PACKAGEID", packageId);
                            parmPackageMedicStorage.Add("@STOREBATCHSERIAL", storeBatchSerial);
                            parmPackageMedicStorage.Add("@PACKBATCHSERIAL", packBatchSerial);
                            parmPackageMedicStorage.Add("@LEECHDOMNO", leechDomNo);
                            parmPackageMedicStorage.Add("@STOREROOMID", storeRoomId);

                            // Earlier updates in this method have already run when this or any
                            // later check throws, and nothing here undoes them.
                            if (data.ExecuteNonQuery(strSql, parmPackageMedicStorage) == 0)
                            {
                                throw new LogonException("库房物品信息更新失败!");
                            }
                        }
                    }
                    #endregion

                }
            }
            catch (Exception Ex)
            {
                throw new LogonException(Ex.Message, Ex);
            }
        }

        /// <summary>
        /// Lists unpacking headers only for storerooms linked to the given operator through
        /// T_OFFICEATTACH, filtered by AUDITINGFLAG, with the storeroom name from T_OFFICE.
        /// </summary>
        public DataSet FindAllUnPackageInfo(string operatorId, int auditingState)
        {
            try
            {
                string strSql = "";
                QueryParameterCollection param = new QueryParameterCollection();

                strSql = "SELECT P.UNPACKAGENO,TF.OFFICE,P.UNPACKAGEDATE,P.STOREROOMID " +
                    "FROM T_OFFICEATTACH T,PRS_UNPACKAGE_RECORD P,T_OFFICE  TF WHERE T.OPERATORID = @OPERATORID " +
                    "AND T.OFFICEID = P.STOREROOMID AND T.OFFICEID = TF.OFFICEID AND P.AUDITINGFLAG = @AUDITINGSTATE";
                param.Add("@OPERATORID", operatorId);
                param.Add("@AUDITINGSTATE", auditingState);

                DataSet ds = new DataSet();
                // Filled into a default-named table, since no table name is given.
                data.ExecuteDataset(strSql, param, ds);
                return ds;
            }
            catch (System.Exception Ex)
            {
                throw new LogonException(Ex.Message, Ex);
            }
        }


        /// <summary>
        /// 查找拆包单信息
        /// </summary>
        /// <param name="unPackageNo">拆包单号</param>
        /// <param name="storeroomId">库房ID</param>
        /// <returns>拆包单信息</returns>
        public DataSet FindUnPackageInfo(string unPackageNo, string storeroomId)
        {
            try
            {
                string strSql = "";
                // The inner join with T_OPERATOR on TABLEMAKERID drops a header whose maker has no
                // operator row, leaving the header table empty.
                strSql = "SELECT PRS.*,T_OFFICE.OFFICE STOREROOM,T_OPERATOR.OPERATORNAME " +
                    "FROM PRS_UNPACKAGE_RECORD PRS,T_OFFICE,T_OPERATOR " +
                    "WHERE PRS.STOREROOMID=T_OFFICE.OFFICEID AND PRS.UNPACKAGENO=@UNPACKAGENO " +
                    "AND PRS.TABLEMAKERID = T_OPERATOR.OPERATORID";
                QueryParameterCollection parm = new QueryParameterCollection();

                PrsUnpackageData ds = new PrsUnpackageData();
                parm.Add("@UNPACKAGENO", unPackageNo);

                data.ExecuteDataset(strSql, parm, ds, "PRS_UNPACKAGE_RECORD");//查询拆包单信息

                //查询拆包详细单信息
                strSql = "SELECT A.*,B.PACKAGENAME,B.SPECS,B.UNIT,B.SPELLNO,B.CODENO," +
                    "B.CUSTOMNO,B.STROKENO,C.AMOUNT  STORAGEAMOUNT FROM PRS_UNPACKAGE_DETAIL A,PRS_PACKAGEDICTIONARY_RECORD B,PRS_PACKAGESTOREROOMSTORAGE C " +
                    "WHERE A.PACKAGEID=B.PACKAGEID AND A.PACKAGEID = C.PACKAGEID AND A.BATCHSERIALNO = C.BATCHSERIAL " +
                    "AND C.STOREROOMID = @STOREROOMID AND A.UNPACKAGENO=@UNPACKAGENO ORDER BY A.UNPACKAGESMALLNO";

                // A fresh collection is needed because the second query takes two parameters, and
                // both results go into the same PrsUnpackageData.
                parm = new QueryParameterCollection();

                parm.Add("@STOREROOMID", storeroomId);
                parm.Add("@UNPACKAGENO", unPackageNo);

                data.ExecuteDataset(strSql, parm, ds, "PRS_UNPACKAGE_DETAIL");

                return ds;
            }
            catch (System.Exception Ex)
            {
                throw new LogonException(Ex.Message, Ex);
            }
        }

        public DataSet FindUnPackagePrintInfo(string unPackageNo)
        {
            try
            {
                string strSql = "";
                strSql = "SELECT PRS.*,T_OFFICE.OFFICE STOREROOM,T_OPERATOR.OPERATORNAME FROM PRS_UNPACKAGE_RECORD PRS,T_OFFICE,T_OPERATOR " +
                    "WHERE PRS.STOREROOMID=T_OFFICE.OFFICEID AND PRS.UNPACKAGENO=@UNPACKAGENO AND PRS.TABLEMAKERID = T_OPERATOR.OPERATORID";
                QueryParameterCollection parm = new QueryParameterCollection();

                PrsUnpackageData ds = new PrsUnpackageData();
                parm.Add("@UNPACKAGENO", unPackageNo);

                data.ExecuteDataset(strSql, parm, ds, "PRS_UNPACKAGE_RECORD");//查询拆包单信息

                //查询拆包详细单信息
                strSql = "SELECT A.*,B.PACKAGENAME,B.SPECS,B.UNIT,B.SPELLNO,B.CODENO,B.CUSTOMNO,B.STROKENO FROM PRS_UNPACKAGE_DETAIL A,PRS_PACKAGEDICTIONARY_RECORD B " +
                    "WHERE A.PACKAGEID=B.PACKAGEID AND A.UNPACKAGENO=@UNPACKAGENO ORDER BY B.PACKAGENAME";

                parm = new QueryParameterCollection();
                parm.Add("@UNPACKAGENO", unPackageNo);
                data.ExecuteDataset(strSql, parm, ds, "PRS_UNPACKAGE_DETAIL");

                return ds;
            }
            catch (System.Exception Ex)
            {
                throw new LogonException(Ex.Message, Ex);
            }
        }

        /// <summary>
        /// 删除拆包单
        /// </summary>
        /// <param name="unPackageNo">拆包单号</param>
        public void deleteEntity(string unPackageNo)
        {
            try
            {
                int ret = 0;
                string strSql = "";

                QueryParameterCollection parm = new QueryParameterCollection();
                // The header is deleted before its details, and the same parameter collection
                // serves both statements since both bind only UNPACKAGENO.
                strSql = "DELETE FROM PRS_UNPACKAGE_RECORD  " +
                    "WHERE UNPACKAGENO=@UNPACKAGENO";
                parm.Add("@UNPACKAGENO", unPackageNo);

                ret = data.ExecuteNonQuery(strSql, parm);
                if (ret == 0)
                    throw new LogonException("删除没有成功");

                strSql = "DELETE FROM PRS_UNPACKAGE_DETAIL WHERE UNPACKAGENO=@UNPACKAGENO";
                ret = data.ExecuteNonQuery(strSql, parm);
                // A header with no detail rows throws here after the header delete has already
                // run.
                if (ret == 0)
                    throw new LogonException("删除没有成功");
            }
            catch (System.Exception Ex)
            {
                throw new LogonException(Ex.Message, Ex);
            }
        }

        /// <summary>
        /// 查询拆包单审核状态
        /// </summary>
        /// <param name="unPackageNo">拆包单号</param>
        /// <returns>拆包单审核状态</returns>
        public string FindAuditStateMark(string unPackageNo)
        {
            try
            {
                string auditState = string.Empty;
                string strSql = "";
                QueryParameterCollection parm = new QueryParameterCollection();
                strSql = "SELECT AUDITINGFLAG FROM PRS_UNPACKAGE_RECORD  " +
                    "WHERE UNPACKAGENO = @UNPACKAGENO";
                parm.Add("@UNPACKAGENO", unPackageNo);

                // The flag is returned as text; UnPackageAuditing sets it to 1, and
                // FindAllUnPackageInfo filters on the same column.
                auditState = data.ExecuteScalar(strSql, parm).ToString();

                return auditState;
            }
            catch (System.Exception Ex)
            {
                throw new LogonException(Ex.Message, Ex);
            }
        }

        /// <summary>
        /// 审核拆包单
        /// </summary>
        /// <param name="unPackageNo">拆包单号</param>
        /// <param name="auditingPersonId">审核人ID</param>
        public void UnPackageAuditing(string unPackageNo, string auditingPersonId)
        {
            try
            {
                // Sets AUDITINGFLAG to 1 whatever its current value, so auditing an already
                // audited record overwrites the auditor and time.
                string strSql = "UPDATE PRS_UNPACKAGE_RECORD SET AUDITINGFLAG=1" +
                    ",AUDITINGPERSONID=@AUDITINGPERSONID" +
                    ",AUDITINGTIME=@AUDITINGTIME" +
                    " WHERE UNPACKAGENO=@UNPACKAGENO;";

                QueryParameterCollection parm = new QueryParameterCollection(3);
                parm.Add("@AUDITINGPERSONID", auditingPersonId);
                // The audit time is the local clock of the machine running this code.
                parm.Add("@AUDITINGTIME", DateTime.Now);
                parm.Add("@UNPACKAGENO", unPackageNo);

                int ret = data.ExecuteNonQuery(strSql, parm);

                if (ret == 0)
                {
                    throw new LogonException("消毒包拆包单审核失败！");
                }
            }
            catch (System.Exception Ex)
            {
                throw new LogonException(Ex.Message, Ex);
            }
        }

        public DataSet GetPackageMaterailInfo(string unPackageNo)
        {
            try
            {
                // Gives one row per material in each unpacked package, with AMOUNT equal to
                // packages unpacked times the per-package quantity: 3 packages times 4 gives 12,
                // the same figure UpdateMedicineAmount moves.
                string strSql = "SELECT D.STOREROOMID,A.PACKAGEID,A.AMOUNT*C.AMOUNT AMOUNT,C.LEECHDOMNO,C.MATERIALTYPE " +
                    "FROM PRS_UNPACKAGE_DETAIL A,PRS_PACKAGEDICTIONARY_RECORD B,PRS_PACKAGEDICTIONARY_DETAIL C,PRS_UNPACKAGE_RECORD D " +
                    "WHERE A.PACKAGEID=B.PACKAGEID AND B.PACKAGEID=C.PACKAGEID AND A.UNPACKAGENO=D.UNPACKAGENO AND D.UNPACKAGENO=@UNPACKAGENO;";

                QueryParameterCollection parm = new QueryParameterCollection(1);
                parm.Add("@UNPACKAGENO", unPackageNo);

                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql, parm, ds);

                return ds;
            }
            catch (System.Exception Ex)
            {
                throw new LogonException(Ex.Message, Ex);
            }
        }
    }
}
