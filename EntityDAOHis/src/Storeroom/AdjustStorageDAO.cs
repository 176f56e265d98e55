using Sylatro.Data;
using Sylatro.ExceptionManagement;

using System;
using System.Data;
using System.Collections;
using System.Linq;

using Sylatro.Framework;
using EntityDAO.His.Common;
using EntityData.His.Storeroom;
using SystemFramework.NewCommon;
using System.Data.Common;
using EntityData.His.Common;

namespace EntityDAO.His.Storeroom
{
    /// <summary>
    /// Implements the IEntityDAO operations for T_ADJUST_STORAGE and adds the adjustment workflows
    /// and report queries on top of them. Every method that runs SQL or creates a helper DAO goes
    /// through the data field, so instances are meant to be built with the IDataAccess constructor.
    /// </summary>
    public class AdjustStorageDAO:IEntityDAO
    {
        /// <summary>
        /// Per-batch pharmacy stock, looked up with FindMedicStorage and changed with
        /// UpdateMedicStorageAmout. Rows written through it are posted to the ledger with outMark
        /// 0, which reads opening amounts from T_MEDIC_STORAGE.
        /// </summary>
        private MedicStorageProxy medicStorageProxy;
        /// <summary>
        /// Per-batch secondary-store stock, looked up with FindTwoStorage and changed with
        /// UpdateTwoStorageAmout. Its paths post to the ledger with outMark 1, which reads opening
        /// amounts from T_TWO_STORAGE.
        /// </summary>
        private TwoStorageProxy twoStorageProxy;
        /// <summary>
        /// Per-batch dispensary list stock, looked up with FindListStorage and changed with
        /// UpdateListdrugStorageAmout, or with UpdateListdrugStorageFactStorage in the Init path.
        /// Its paths post to the ledger with outMark 2.
        /// </summary>
        private ListDrugStorageProxy LDSProxy;
        /// <summary>
        /// Per-drug dispensary count, changed once per drug by the dispensary paths in addition to
        /// the batch-level list stock.
        /// </summary>
        private CountDrugstoreProxy countDrugstoreProxy;
        /// <summary>
        /// The single data access for this instance. Queries, proxies, DeptInventoryDAO,
        /// BusinessMidstDAO, MaxSerialNo and the adjustment-number lookup all receive this same
        /// object, so their statements run through one access object.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// DAO默认构造函数
        /// </summary>
        public AdjustStorageDAO()
        {
            // No data access is handed to the proxies here, so each is created through its own
            // parameterless constructor and the data field keeps its default.
            medicStorageProxy=new MedicStorageProxy();
            twoStorageProxy = new TwoStorageProxy();
            LDSProxy = new ListDrugStorageProxy();
            countDrugstoreProxy = new CountDrugstoreProxy();
        }

        /// <summary>
        /// All proxies share this data access, so their work runs on the same connection as this
        /// DAO. The parameterless constructor leaves data null.
        /// </summary>
        public AdjustStorageDAO(IDataAccess Data)
        {
            // The field is assigned before the proxies are built because each proxy receives it as
            // a constructor argument; assigning it afterwards would give them null.
            data=Data;
            medicStorageProxy =new MedicStorageProxy(data);
            twoStorageProxy = new TwoStorageProxy(data);
            LDSProxy = new ListDrugStorageProxy(data);
            countDrugstoreProxy = new CountDrugstoreProxy(data);
        }

        #region IEntityDAO 成员

        /// <summary>
        /// 向数据库增加实体对象信息，实体数据保存在DataSet当中
        /// </summary>
        /// <param name="entityData">盘点调整实体数据集,注意类型应为AdjustStorageData</param>
        public void insertEntity(DataSet entityData)
        {
            // Any failure, including the zero-row case thrown inside this block, is caught below
            // and wrapped again, so the caller sees a LogonException whose inner exception is the
            // first one raised.
            try
            {
                // Fifteen columns and fifteen placeholders; the column list, the values list and
                // the ParamField list below must stay in step when a column is added or removed.
                // MINUSVALUE and CHANGERATIO are not written, so they can sit in the row only to
                // steer stock and ledger changes.
                const string sql="INSERT INTO T_ADJUST_STORAGE (ID,LEECHDOMNO,BATCHSERIAL,BATCHNO,DEPARTMENTID,INVENTORYDATE,FACTSTORAGE,EXISTINGSTORAGE,BUYPRICE,WHOLESALEPRICE,RETAILPRICE,ADJUSTPERSONID,ADJUSTTIME,ADJUSTREASON,ADJUSTSTORAGENO) values (:ID,:LEECHDOMNO,:BATCHSERIAL,:BATCHNO,:DEPARTMENTID,:INVENTORYDATE,:FACTSTORAGE,:EXISTINGSTORAGE,:BUYPRICE,:WHOLESALEPRICE,:RETAILPRICE,:ADJUSTPERSONID,:ADJUSTTIME,:ADJUSTREASON,:ADJUSTSTORAGENO)";

                // The statement and its parameter list are built once and reused for every row,
                // since only the row values change between executions.
                SqlStruct structsql=new SqlStruct();
                structsql.SqlString=sql; 
                // Each ParamField pairs a placeholder with a column name of the row passed to
                // ExecuteNonQuery, which takes the value for that placeholder from the named
                // column.
                structsql.ParamFields=new ParamField[]{
                                                          new ParamField(":ID","ID"),
                                                          new ParamField(":LEECHDOMNO","LEECHDOMNO"),
                                                          new ParamField(":BATCHSERIAL","BATCHSERIAL"),
                                                          new ParamField(":BATCHNO","BATCHNO"),
                                                          new ParamField(":DEPARTMENTID","DEPARTMENTID"),
                                                          new ParamField(":INVENTORYDATE","INVENTORYDATE"),
                                                          new ParamField(":FACTSTORAGE","FACTSTORAGE"),
                                                          new ParamField(":EXISTINGSTORAGE","EXISTINGSTORAGE"),
                                                          new ParamField(":BUYPRICE","BUYPRICE"),
                                                          new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE"),
                                                          new ParamField(":RETAILPRICE","RETAILPRICE"),
                                                          new ParamField(":ADJUSTPERSONID","ADJUSTPERSONID"),
                                                          new ParamField(":ADJUSTTIME","ADJUSTTIME"),
                                                          new ParamField(":ADJUSTREASON","ADJUSTREASON"),
                                                          new ParamField(":ADJUSTSTORAGENO","ADJUSTSTORAGENO")
                                                      };

                // Holds the count returned by the last execution; it is checked per row, not
                // summed.
                int RowAffected;
                // The table is found by name, so a dataset without a T_ADJUST_STORAGE table makes
                // Tables return null and the loop throws. Every row in the table, whatever its
                // RowState, is sent as an INSERT, and an empty table inserts nothing and returns
                // normally.
                foreach(DataRow r in entityData.Tables["T_ADJUST_STORAGE"].Rows)
                {
                    // Rows go one statement at a time in table order, so the first failure leaves
                    // the rows before it already executed.
                    RowAffected=data.ExecuteNonQuery(r,structsql);
                    // Each row must insert exactly one record. A zero count aborts, and rows
                    // already inserted remain unless the caller's transaction rolls back.
                    if(RowAffected ==0)
                    {
                        throw new LogonException("插入没有成功");
                    }
                }

            }
            catch(System.Exception e)
            {
                // The message is copied onto the new exception and the original is kept as its
                // inner exception for diagnosis.
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// 向数据库更新实体对象信息，实体数据保存在DataSet当中
        /// </summary>
        /// <param name="entityData">盘点调整实体数据集</param>
        public void updateEntity(DataSet entityData)
        {
            // Saves the pending changes of T_ADJUST_STORAGE row by row, choosing INSERT, DELETE or
            // UPDATE from each row's RowState. GetChanges yields only Added, Deleted and Modified
            // rows, which the three cases cover.
            try
            {
                // One SqlStruct is reused; each case replaces both its SQL text and its parameter
                // list before executing, so no values carry over between rows.
                SqlStruct structsql=new SqlStruct();
                ParamField[] PF;

                // GetChanges returns null when nothing has changed, and this line then throws.
                foreach( DataRow r in entityData.GetChanges().Tables["T_ADJUST_STORAGE"].Rows)
                {
                    // The rows come from the copy GetChanges builds, and AcceptChanges is not
                    // called here, so the caller's entityData keeps its row states after a
                    // successful save.
                    switch(r.RowState)
                    {
                        case DataRowState.Added:
                            // Same statement and parameter set as insertEntity, so an added row is
                            // saved exactly as a direct insert would save it.
                            structsql.SqlString="INSERT INTO T_ADJUST_STORAGE (ID,LEECHDOMNO,BATCHSERIAL,BATCHNO,DEPARTMENTID,INVENTORYDATE,FACTSTORAGE,EXISTINGSTORAGE,BUYPRICE,WHOLESALEPRICE,RETAILPRICE,ADJUSTPERSONID,ADJUSTTIME,ADJUSTREASON,ADJUSTSTORAGENO) values (:ID,:LEECHDOMNO,:BATCHSERIAL,:BATCHNO,:DEPARTMENTID,:INVENTORYDATE,:FACTSTORAGE,:EXISTINGSTORAGE,:BUYPRICE,:WHOLESALEPRICE,:RETAILPRICE,:ADJUSTPERSONID,:ADJUSTTIME,:ADJUSTREASON,:ADJUSTSTORAGENO)";
                            PF=new ParamField[]{
                                                   new ParamField(":ID","ID"),
                                                   new ParamField(":LEECHDOMNO","LEECHDOMNO"),
                                                   new ParamField(":BATCHSERIAL","BATCHSERIAL"),
                                                   new ParamField(":BATCHNO","BATCHNO"),
                                                   new ParamField(":DEPARTMENTID","DEPARTMENTID"),
                                                   new ParamField(":INVENTORYDATE","INVENTORYDATE"),
                                                   new ParamField(":FACTSTORAGE","FACTSTORAGE"),
                                                   new ParamField(":EXISTINGSTORAGE","EXISTINGSTORAGE"),
                                                   new ParamField(":BUYPRICE","BUYPRICE"),
                                                   new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE"),
                                                   new ParamField(":RETAILPRICE","RETAILPRICE"),
                                                   new ParamField(":ADJUSTPERSONID","ADJUSTPERSONID"),
                                                   new ParamField(":ADJUSTTIME","ADJUSTTIME"),
                                                   new ParamField(":ADJUSTREASON","ADJUSTREASON"),
                                                   new ParamField(":ADJUSTSTORAGENO","ADJUSTSTORAGENO")
                                               };

                            structsql.ParamFields=PF;

                            int RowAffected;
                            // A zero count stops the loop with the remaining changed rows unsaved
                            // and earlier rows already executed.
                            RowAffected=data.ExecuteNonQuery(r,structsql);
                            if(RowAffected ==0)
                            {
                                throw new LogonException("插入没有成功");
                            }
                            break;

                        case DataRowState.Deleted:
                            // Removal is keyed on ID alone; the other columns of the restored row
                            // play no part.
                            structsql.SqlString="DELETE T_ADJUST_STORAGE WHERE ID=:ID";
                            PF=new ParamField[]{
                                                   new ParamField(":ID","ID")
                                               };


                            structsql.ParamFields=PF;
                            // A deleted row's values cannot be read, so the row is restored first
                            // to make its ID available for the parameter.
                            r.RejectChanges();
                            int DeleteAffected;

                            // After RejectChanges the copied row is Unchanged again and its ID is
                            // readable for binding. The caller's own row in entityData is not
                            // touched by this.
                            DeleteAffected=data.ExecuteNonQuery(r,structsql);
                            if(DeleteAffected ==0)
                            {
                                throw new LogonException("删除没有成功");
                            }
                            break;
                        // The current ID value of the row selects the record that is updated.
                        case DataRowState.Modified:
                        {
                            // The UPDATE leaves ADJUSTSTORAGENO unchanged, even though the
                            // parameter is supplied.
                            structsql.SqlString="UPDATE T_ADJUST_STORAGE SET LEECHDOMNO=:LEECHDOMNO,BATCHSERIAL=:BATCHSERIAL,BATCHNO=:BATCHNO,DEPARTMENTID=:DEPARTMENTID,INVENTORYDATE=:INVENTORYDATE,FACTSTORAGE=:FACTSTORAGE,EXISTINGSTORAGE=:EXISTINGSTORAGE,BUYPRICE=:BUYPRICE,WHOLESALEPRICE=:WHOLESALEPRICE,RETAILPRICE=:RETAILPRICE,ADJUSTPERSONID=:ADJUSTPERSONID,ADJUSTTIME=:ADJUSTTIME,ADJUSTREASON=:ADJUSTREASON WHERE ID=:ID";
                            // ID is bound here as the WHERE key, alongside the columns that are
                            // set.
                            PF=new ParamField[]{
                                                   new ParamField(":LEECHDOMNO","LEECHDOMNO"),
                                                   new ParamField(":BATCHSERIAL","BATCHSERIAL"),
                                                   new ParamField(":BATCHNO","BATCHNO"),
                                                   new ParamField(":DEPARTMENTID","DEPARTMENTID"),
                                                   new ParamField(":INVENTORYDATE","INVENTORYDATE"),
                                                   new ParamField(":FACTSTORAGE","FACTSTORAGE"),
                                                   new ParamField(":EXISTINGSTORAGE","EXISTINGSTORAGE"),
                                                   new ParamField(":BUYPRICE","BUYPRICE"),
                                                   new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE"),
                                                   new ParamField(":RETAILPRICE","RETAILPRICE"),
                                                   new ParamField(":ADJUSTPERSONID","ADJUSTPERSONID"),
                                                   new ParamField(":ADJUSTTIME","ADJUSTTIME"),
                                                   new ParamField(":ID","ID"),
                                                   new ParamField(":ADJUSTREASON","ADJUSTREASON"),
                                                   new ParamField(":ADJUSTSTORAGENO","ADJUSTSTORAGENO")
                                               };

                            structsql.ParamFields=PF;
                            int UpdateAffected;

                            UpdateAffected=data.ExecuteNonQuery(r,structsql);
                            // Zero rows means no record carries the row's current ID, which is
                            // reported as a failed update.
                            if(UpdateAffected ==0)
                            {
                                throw new LogonException("更新没有成功");
                            }
                            break;
                        }
                    }
                }

                // Reached only when each changed row affected at least one record.
                return ;
            }
            catch(System.Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// 删除数据库中盘点调整实体对象信息，实体数据保存在DataSet当中
        /// </summary>
        /// <param name="entityData">盘点调整实体数据集</param>
        public void deleteEntity(DataSet entityData)
        {
            // Deletes by ID each row in the dataset's T_ADJUST_STORAGE table, whatever its
            // RowState; the rows themselves stay in the dataset.
            try
            {
                SqlStruct structsql=new SqlStruct();
                // The statement is the same as the Deleted case in updateEntity.
                structsql.SqlString="DELETE T_ADJUST_STORAGE WHERE ID=:ID";
                ParamField[] PF=new ParamField[]{
                                                    new ParamField(":ID","ID")
                                                };


                structsql.ParamFields=PF;

                int RowAffected;
                // A row whose ID matches no record aborts the loop, and deletions executed for
                // earlier rows remain.
                foreach(DataRow r in entityData.Tables["T_ADJUST_STORAGE"].Rows)
                {
                    RowAffected=data.ExecuteNonQuery(r,structsql);
                    if(RowAffected ==0)
                    {
                        throw new LogonException("删除没有成功");
                    }
                }

            }
            catch(System.Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }


        /// <summary>
        /// 根据主键查询盘点调整记录
        /// </summary>
        /// <param name="strKeyValue">用于查询的键值</param>
        /// <returns>返回包含指定记录的DataSet对象实例</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Looks up one adjustment by ID together with the drug names and packaging of its
            // drug.
            try
            {

                SqlStruct structSql = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection paraCollection;
                // The result is loaded into an AdjustPriceData into the "T_ADJUST_STORAGE" table,
                // joined to drug details through LEECHDOMDETAILNO.
                AdjustPriceData rtnDataSet = new AdjustPriceData();

                // The derived table joins T_CODEX to T_CODEX_DETAIL and exposes LEECHDOMDETAILNO
                // as LEECHDOMNO and TRADENAME as LEECHDOMNAME, so the outer condition on
                // LEECHDOMNO matches the detail number stored in the adjustment row.
                strSQL = "SELECT T_ADJUST_STORAGE.ID,T_ADJUST_STORAGE.LEECHDOMNO,T_ADJUST_STORAGE.BATCHSERIAL,T_ADJUST_STORAGE.BATCHNO,T_ADJUST_STORAGE.DEPARTMENTID,T_ADJUST_STORAGE.INVENTORYDATE,T_ADJUST_STORAGE.FACTSTORAGE,T_ADJUST_STORAGE.EXISTINGSTORAGE,T_ADJUST_STORAGE.BUYPRICE,T_ADJUST_STORAGE.WHOLESALEPRICE,T_ADJUST_STORAGE.RETAILPRICE,T_ADJUST_STORAGE.ADJUSTPERSONID,T_CODEX.LEECHDOMNAME, T_CODEX.CURRENCYNAME ,T_CODEX.PRODUCTAREA ,T_CODEX.SPECS,T_CODEX.PACK,T_CODEX.UNIT,T_CODEX.CHANGERATIO,T_CODEX.LEECHDOMCLASS,T_ADJUST_STORAGE.ADJUSTTIME from T_ADJUST_STORAGE, ";
                strSQL = strSQL + "( ";
                strSQL = strSQL + " select CURRENCYNAME, LEECHDOMCHEMNAME, ";
                strSQL = strSQL + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , ";
								strSQL = strSQL + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, ";
								strSQL = strSQL + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, ";
                strSQL = strSQL + " LEECHDOMDETAILNO LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, ";
								strSQL = strSQL + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, ";
								strSQL = strSQL + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , ";
								strSQL = strSQL + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, ";
								strSQL = strSQL + " BATCHCALCULATE, TRADENAME LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, ";
								strSQL = strSQL + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO CODENO ";
								strSQL = strSQL + " FROM T_CODEX ,T_CODEX_DETAIL ";
								strSQL = strSQL + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO ";
                strSQL = strSQL + " ) ";
                strSQL = strSQL + " T_CODEX ";
                // This is an inner join, so an adjustment whose drug has no matching codex detail
                // is not returned and the result table is empty even though the ID exists.
                strSQL = strSQL + " WHERE ID=:ID AND T_ADJUST_STORAGE.LEECHDOMNO=T_CODEX.LEECHDOMNO";


                // Capacity for the single key parameter.
                paraCollection = new QueryParameterCollection(1);
                paraCollection.Add(":ID",strKeyValue);

                // The rows are loaded into the T_ADJUST_STORAGE table of rtnDataSet, and that same
                // object is returned.
                data.ExecuteDataset(strSQL, paraCollection, rtnDataSet, "T_ADJUST_STORAGE");

                return rtnDataSet;
            }
            catch(System.Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// 根据主键查询盘点调整记录
        /// </summary>
        /// <param name="KeyValue">用于查询的键值</param>
        /// <returns>返回包含指定记录的DataSet对象实例</returns> 
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // Runs the same query as the single-key overload, taking its key from a list.
            try
            {
                SqlStruct structSql = new SqlStruct();
                string strSQL = "";
                QueryParameterCollection paraCollection;
                // The result type matches the other overload, so callers can treat both results
                // alike.
                AdjustPriceData rtnDataSet = new AdjustPriceData();

                strSQL = "SELECT T_ADJUST_STORAGE.ID,T_ADJUST_STORAGE.LEECHDOMNO,T_ADJUST_STORAGE.BATCHSERIAL,T_ADJUST_STORAGE.BATCHNO,T_ADJUST_STORAGE.DEPARTMENTID,T_ADJUST_STORAGE.INVENTORYDATE,T_ADJUST_STORAGE.FACTSTORAGE,T_ADJUST_STORAGE.EXISTINGSTORAGE,T_ADJUST_STORAGE.BUYPRICE,T_ADJUST_STORAGE.WHOLESALEPRICE,T_ADJUST_STORAGE.RETAILPRICE,T_ADJUST_STORAGE.ADJUSTPERSONID,T_CODEX.LEECHDOMNAME, T_CODEX.CURRENCYNAME ,T_CODEX.PRODUCTAREA ,T_CODEX.SPECS,T_CODEX.PACK,T_CODEX.UNIT,T_CODEX.CHANGERATIO,T_CODEX.LEECHDOMCLASS,T_ADJUST_STORAGE.ADJUSTTIME from T_ADJUST_STORAGE, ";
                strSQL = strSQL + "( ";
                strSQL = strSQL + " select CURRENCYNAME, LEECHDOMCHEMNAME, ";
                strSQL = strSQL + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , ";
                strSQL = strSQL + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, ";
                strSQL = strSQL + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, ";
                strSQL = strSQL + " LEECHDOMDETAILNO LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, ";
                strSQL = strSQL + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, ";
                strSQL = strSQL + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , ";
                strSQL = strSQL + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, ";
                strSQL = strSQL + " BATCHCALCULATE, TRADENAME LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, ";
                strSQL = strSQL + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO CODENO ";
                strSQL = strSQL + " FROM T_CODEX ,T_CODEX_DETAIL ";
                strSQL = strSQL + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO ";
                strSQL = strSQL + " ) ";
                strSQL = strSQL + " T_CODEX WHERE ID=:ID AND T_ADJUST_STORAGE.LEECHDOMNO=T_CODEX.LEECHDOMNO";


                // An empty list makes KeyValue[0] throw ArgumentOutOfRangeException, which the
                // catch below wraps like any other failure.
                paraCollection = new QueryParameterCollection(1);
                // Only the first key is used.
                paraCollection.Add(":ID",KeyValue[0]);

                // Filled and returned in the same way as the single-key overload.
                data.ExecuteDataset(strSQL, paraCollection, rtnDataSet, "T_ADJUST_STORAGE");

                return rtnDataSet;
            }
            catch(System.Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// 根据盘点部门和盘点日期查找待调整的盘点记录
        /// </summary>
        public DataSet FindAdjustMed(string InventoryDeptID, string InventoryDate)
        {
            // Returns the inventory lines of one department and date that still await adjustment,
            // each joined to its drug details, as the T_DEPT_INVENTORY table of a
            // DeptInventoryData.
            string strSql;
            DeptInventoryData dataSet = new DeptInventoryData();

            try
            {
                // MINUSVALUEPACK is selected as an empty string, so the result carries that column
                // without it being stored. B.LEECHDOMNO is the detail number through the alias in
                // the derived table, as in the key lookups above.
                strSql = "SELECT A.ID,A.INVENTORYDATE,A.INVENTORYDEPTID,A.LEECHDOMNO,A.BATCHSERIAL,A.BUYPRICE,A.WHOLESALEPRICE,A.RETAILPRICE,A.EXISTINGSTORAGE,A.FACTSTORAGE,A.PUTPLACE,A.OPERATORID,A.AUDITINGPERSONID,A.MINUSVALUE,A.ADJUSTMARK,''  MINUSVALUEPACK, B.LEECHDOMNAME, B.CURRENCYNAME ,B.LEECHDOMCLASS ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,B.PRODUCTAREA,B.CHANGERATIO,B.BARCODE,B.LEECHDOMNO FROM T_DEPT_INVENTORY A, ";
                strSql = strSql + "( ";
                strSql = strSql + " select CURRENCYNAME, LEECHDOMCHEMNAME, ";
                strSql = strSql + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , ";
                strSql = strSql + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, ";
                strSql = strSql + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, ";
                strSql = strSql + " LEECHDOMDETAILNO LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, ";
                strSql = strSql + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, ";
                strSql = strSql + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , ";
                strSql = strSql + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, ";
                strSql = strSql + " BATCHCALCULATE, TRADENAME LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, ";
                strSql = strSql + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO CODENO ";
                strSql = strSql + " FROM T_CODEX ,T_CODEX_DETAIL ";
                strSql = strSql + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO ";
                strSql = strSql + " ) ";
                // Selects only lines with a nonzero difference whose adjust mark is 1.
                strSql = strSql + " B WHERE A.LEECHDOMNO=B.LEECHDOMNO AND A.INVENTORYDEPTID=@INVENTORYDEPTID AND INVENTORYDATE=@INVENTORYDATE AND A.MINUSVALUE<>0 AND A.ADJUSTMARK=1";

                // This query uses @ placeholders while the key lookups above use colon names; how
                // each form is bound is left to the data access layer.
                QueryParameterCollection paraCollection = new QueryParameterCollection(2);
                paraCollection.Add("@INVENTORYDEPTID", InventoryDeptID);
                // The date string must parse with the current culture, or a FormatException is
                // wrapped.
                paraCollection.Add("@INVENTORYDATE", Convert.ToDateTime(InventoryDate));

                // INVENTORYDATE is compared for exact equality, so a stored date whose time part
                // differs from the parsed value is not matched.
                data.ExecuteDataset(strSql, paraCollection, dataSet, "T_DEPT_INVENTORY");

                return dataSet;
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        #region 库存调整

        /// <summary>
        /// Applies caller-prepared pharmacy adjustment rows: each row's MINUSVALUE changes its
        /// batch amount, then the row is stamped with a new ID, the current time, a null inventory
        /// date and the shared adjustment number before all rows are inserted together. No ledger
        /// row is written in this path.
        /// </summary>
        public void DealAdjustMedStorageInit(AdjustStorageData entityData)
        {
            try
            {
                decimal minusvalue;
                QueryParameterCollection paracollection = new QueryParameterCollection();

                // One adjustment number covers every row. The department is read from the first
                // row of Tables[0], while the loop reads the "T_ADJUST_STORAGE" table.
                string OperationNo = GetMaxOperationNo(this.data, entityData.Tables[0].Rows[0]["DEPARTMENTID"].ToString());

                // MINUSVALUE must exist in the table even though insertEntity does not write it;
                // here it only steers the stock change.
                foreach (DataRow dataRow in entityData.Tables["T_ADJUST_STORAGE"].Rows)
                {
                    // In this path MINUSVALUE is passed to the stock update unchanged and with its
                    // sign kept, unlike the inventory-driven paths, which negate it.
                    minusvalue = Convert.ToDecimal(dataRow["MINUSVALUE"]);

                    // The stock change happens before the row is stamped, so a failure on a later
                    // row leaves earlier stock changes applied while no row has been inserted yet.
                    medicStorageProxy.UpdateMedicStorageAmout(dataRow["DEPARTMENTID"].ToString().Trim(), dataRow["LEECHDOMNO"].ToString().Trim(), dataRow["BATCHSERIAL"].ToString().Trim(), minusvalue);

                    // BeginEdit and EndEdit group the four assignments into one edit of the row.
                    dataRow.BeginEdit();
                    // Each row gets its own MaxSerialNo call for its ID, rather than one number
                    // for the batch of rows.
                    dataRow["ID"] = MaxSerialNo.GetMaxSerialNo(data, "T_ADJUST_STORAGE");
                    // Initial adjustments are saved with no inventory date. FindAdjustStorageInfo
                    // selects only rows with INVENTORYDATE IS NULL, so it depends on this.
                    dataRow["INVENTORYDATE"] = DBNull.Value;
                    // The time is taken per row, so rows of one call carry slightly different
                    // times; FindAdjustStorageInfo groups by exact ADJUSTTIME, so they can land in
                    // separate groups there.
                    dataRow["ADJUSTTIME"] = DateTime.Now;
                    dataRow["ADJUSTSTORAGENO"] = OperationNo;
                    dataRow.EndEdit();
                }

                // Insertion happens only after the loop, so rows reach the table only when each
                // stock change before it succeeded.
                this.insertEntity(entityData);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Turns each pharmacy inventory line into batch-level adjustments. A surplus works through
        /// the same loop: MinusValue 3 gives minusvalue -3, any first batch passes the strict test,
        /// FACTSTORAGE becomes its amount plus 3, and the stock change is +3. A drug with no
        /// batches gets no row and no adjust mark.
        /// </summary>
        public void DealAdjustMedStorage(DeptInventoryData Invdata)
        {
            decimal minusvalue;
            // Collects the rows of the whole call. They are added to Tables[0] while insertEntity
            // reads the table named T_ADJUST_STORAGE, so in AdjustStorageData these must be the
            // same table.
            AdjustStorageData dataSet = new AdjustStorageData();
            DataRow dataRow = null;
            // Built on this DAO's data access, so the adjust marks are written through the same
            // access object as the stock changes.
            DeptInventoryDAO tempDPIDAO = new DeptInventoryDAO(this.data);
            QueryParameterCollection paracollection = new QueryParameterCollection();
            DataSet medicstoragedata = new DataSet();

            try
            {
                // The adjustment number is taken from the first row's department, so every row in
                // Invdata is expected to belong to that department. An empty table throws here.
                string OperationNo = GetMaxOperationNo(this.data, Invdata.Tables[0].Rows[0]["INVENTORYDEPTID"].ToString());
                // Lines are handled in table order; each gets its own batch lookup and its own
                // walk over the batches. A line with MinusValue 0 still writes a row for the first
                // batch holding stock, with FACTSTORAGE equal to its amount and no change.
                foreach (DataRow dr in Invdata.Tables[0].Rows)
                {
                    // MinusValue is stored as counted minus book, so a shortage is negative.
                    // Flipping the sign makes minusvalue the quantity to remove; a shortage of 5
                    // arrives as -5 and becomes 5.
                    minusvalue = Convert.ToDecimal(dr["MinusValue"]) * -1;

                    // Clears the tables of the previous drug's result before the reference is
                    // replaced by the new lookup.
                    medicstoragedata.Tables.Clear();
                    // The keys are trimmed before the lookup, and the same trimmed values are
                    // passed to the stock update below.
                    medicstoragedata = medicStorageProxy.FindMedicStorage(dr["INVENTORYDEPTID"].ToString().Trim(), dr["LEECHDOMNO"].ToString().Trim());

                    // Batches are consumed in the order FindMedicStorage returns them. Each batch
                    // either absorbs the rest of the shortage and stops the loop, or is emptied to
                    // zero while the remaining shortage is reduced by its amount.
                    foreach (DataRow medicdata in medicstoragedata.Tables[0].Rows)
                    {

                        // The comparison is strict, so a batch holding exactly the remaining
                        // quantity takes the else branch: FACTSTORAGE is written as 0 and the loop
                        // moves to the next batch with nothing left to remove. Example: batches of
                        // 3 and 10 with a shortage of 5 give rows 3 to 0, then 10 to 8.
                        if (Convert.ToDecimal(medicdata["Amount"]) > minusvalue)
                        {
                            // The adjust mark is set once for every batch row that gets written,
                            // so the same inventory line can be marked several times.
                            tempDPIDAO.UpdateAdjustmark(dr["LEECHDOMNO"].ToString().Trim(), dr["INVENTORYDEPTID"].ToString().Trim(), Convert.ToDateTime(dr["INVENTORYDATE"]));

                                // NewRow takes the table's schema. CHANGERATIO is filled on the
                                // row although insertEntity does not write it, because
                                // UpdataStorageMidst divides by it when it computes buy and
                                // wholesale money.
                                dataRow = dataSet.Tables[0].NewRow();
                                dataRow["ID"] = MaxSerialNo.GetMaxSerialNo(data, "T_ADJUST_STORAGE");
                                dataRow["LEECHDOMNO"] = dr["LEECHDOMNO"];
                                dataRow["BATCHSERIAL"] = medicdata["BATCHSERIAL"];
                                dataRow["BATCHNO"] = medicdata["BATCHNO"];
                                dataRow["DEPARTMENTID"] = dr["INVENTORYDEPTID"];
                                dataRow["INVENTORYDATE"] = Convert.ToDateTime(dr["INVENTORYDATE"]);
                                // The batch's amount after the remaining shortage is taken out.
                                // Example: a batch of 10 with 2 still to remove gives 8.
                                dataRow["FACTSTORAGE"] = Convert.ToDecimal(medicdata["Amount"]) - minusvalue;
                                // The batch amount before the change; the ledger difference is
                                // FACTSTORAGE minus this, so 8 against 10 posts -2.
                                dataRow["EXISTINGSTORAGE"] = medicdata["Amount"];
                                // Buy and wholesale prices come from the batch, while the retail
                                // price comes from the inventory line.
                                dataRow["BUYPRICE"] = medicdata["BUYPRICE"];
                                dataRow["WHOLESALEPRICE"] = medicdata["WHOLESALEPRICE"];
                                dataRow["RETAILPRICE"] = dr["RETAILPRICE"];
                                // The inventory line's auditing person is recorded as the
                                // adjuster.
                                dataRow["ADJUSTPERSONID"] = dr["AUDITINGPERSONID"];
                                dataRow["ADJUSTTIME"] = DateTime.Now;
                                dataRow["CHANGERATIO"] = dr["CHANGERATIO"];
                                dataRow["ADJUSTSTORAGENO"] = OperationNo;
                                dataSet.Tables[0].Rows.Add(dataRow);
                                // The ledger is updated before the storage amount changes. On a
                                // first entry for the day, UpdataStorageMidst reads the current
                                // amount as the opening figure, so swapping these two calls would
                                // shift that opening figure by the adjustment.
                                this.UpdataStorageMidst(dataRow, 0);
                                // minusvalue * -1 turns the quantity removed back into a negative
                                // change to the stock amount.
                                medicStorageProxy.UpdateMedicStorageAmout(dr["INVENTORYDEPTID"].ToString().Trim(), dr["LEECHDOMNO"].ToString().Trim(), medicdata["BATCHSERIAL"].ToString().Trim(), minusvalue * -1);

                            // Leaves the batch loop after the batch that absorbed the rest; later
                            // batches of the drug are not touched.
                            break;
                        }
                        else
                        {
                            tempDPIDAO.UpdateAdjustmark(dr["LEECHDOMNO"].ToString().Trim(), dr["INVENTORYDEPTID"].ToString().Trim(), Convert.ToDateTime(dr["INVENTORYDATE"]));

                                // Same row layout as the other branch, differing only in
                                // FACTSTORAGE and the amount removed.
                                dataRow = dataSet.Tables[0].NewRow();
                                dataRow["ID"] = MaxSerialNo.GetMaxSerialNo(data, "T_ADJUST_STORAGE");
                                dataRow["LEECHDOMNO"] = dr["LEECHDOMNO"];
                                dataRow["BATCHSERIAL"] = medicdata["BATCHSERIAL"];
                                dataRow["BATCHNO"] = medicdata["BATCHNO"];
                                dataRow["DEPARTMENTID"] = dr["INVENTORYDEPTID"];
                                dataRow["INVENTORYDATE"] = Convert.ToDateTime(dr["INVENTORYDATE"]);
                                // A batch too small for the remainder is recorded as counted to
                                // zero, so its ledger difference is minus its whole amount.
                                dataRow["FACTSTORAGE"] = 0;
                                dataRow["EXISTINGSTORAGE"] = medicdata["Amount"];
                                dataRow["BUYPRICE"] = medicdata["BUYPRICE"];
                                dataRow["WHOLESALEPRICE"] = medicdata["WHOLESALEPRICE"];
                                dataRow["RETAILPRICE"] = dr["RETAILPRICE"];
                                dataRow["ADJUSTPERSONID"] = dr["AUDITINGPERSONID"];
                                dataRow["ADJUSTTIME"] = DateTime.Now;
                                dataRow["CHANGERATIO"] = dr["CHANGERATIO"];
                                dataRow["ADJUSTSTORAGENO"] = OperationNo;
                                dataSet.Tables[0].Rows.Add(dataRow);
                                this.UpdataStorageMidst(dataRow, 0);
                                // Empties the whole batch by subtracting its full amount.
                                medicStorageProxy.UpdateMedicStorageAmout(dr["INVENTORYDEPTID"].ToString().Trim(), dr["LEECHDOMNO"].ToString().Trim(), medicdata["BATCHSERIAL"].ToString().Trim(), Convert.ToDecimal(medicdata["Amount"]) * -1);
                                // Remaining shortage for the next batch. Example: 5 minus a batch
                                // of 3 leaves 2. When the batches run out first, the loop ends
                                // with the remainder still in minusvalue.
                                minusvalue = minusvalue - Convert.ToDecimal(medicdata["Amount"]);
                        }
                    }
                }

                // Every batch row built for all drugs is inserted in one call at the end. If
                // anything fails earlier, the stock and ledger changes already made through the
                // proxies are not reversed here.
                insertEntity(dataSet);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Single-row variant. It writes no ADJUSTSTORAGENO, and the ledger is updated per batch in
        /// the same way as the bulk path.
        /// </summary>
        public void DealAdjustMedStorage(DataRow row)
        {
            decimal minusvalue;

            DataSet medicstoragedata = new DataSet();
            AdjustStorageData dataSet = new AdjustStorageData();
            try
            {
                // Sign is flipped as in the bulk path, so a shortage of 4 stored as -4 becomes 4
                // to remove.
                minusvalue = Convert.ToDecimal(row["MinusValue"]) * -1;

                QueryParameterCollection paracollection = new QueryParameterCollection();
                medicstoragedata.Tables.Clear();
                // The dataset was created empty just above, so the Clear before this lookup
                // removes nothing; the reference is then replaced.
                medicstoragedata = medicStorageProxy.FindMedicStorage(row["INVENTORYDEPTID"].ToString().Trim(), row["LEECHDOMNO"].ToString().Trim());

                // Created per call on the shared data access, after the batch lookup, so a failing
                // lookup skips its creation.
                DeptInventoryDAO tempDPIDAO = new DeptInventoryDAO(data);
                foreach (DataRow medicdata in medicstoragedata.Tables[0].Rows)
                {
                    // Same strict test as the bulk path: a batch holding exactly the remainder is
                    // emptied through the else branch.
                    if (Convert.ToDecimal(medicdata["Amount"]) > minusvalue)
                    {
                        tempDPIDAO.UpdateAdjustmark(row["LEECHDOMNO"].ToString().Trim(), row["INVENTORYDEPTID"].ToString().Trim(), Convert.ToDateTime(row["INVENTORYDATE"]));

                        DataRow dataRow = null;
                        dataRow = dataSet.Tables[0].NewRow();
                        dataRow["ID"] = MaxSerialNo.GetMaxSerialNo(data, "T_ADJUST_STORAGE");
                        dataRow["LEECHDOMNO"] = row["LEECHDOMNO"];
                        dataRow["BATCHSERIAL"] = medicdata["BATCHSERIAL"];
                        dataRow["BATCHNO"] = medicdata["BATCHNO"];
                        dataRow["DEPARTMENTID"] = row["INVENTORYDEPTID"];
                        dataRow["INVENTORYDATE"] = Convert.ToDateTime(row["INVENTORYDATE"]);
                        dataRow["FACTSTORAGE"] = Convert.ToDecimal(medicdata["Amount"]) - minusvalue;
                        dataRow["EXISTINGSTORAGE"] = medicdata["Amount"];
                        dataRow["BUYPRICE"] = medicdata["BUYPRICE"];
                        dataRow["WHOLESALEPRICE"] = medicdata["WHOLESALEPRICE"];
                        dataRow["RETAILPRICE"] = row["RETAILPRICE"];
                        dataRow["ADJUSTPERSONID"] = row["AUDITINGPERSONID"];
                        dataRow["ADJUSTTIME"] = DateTime.Now;
                        dataRow["CHANGERATIO"] = row["CHANGERATIO"];
                        dataSet.Tables[0].Rows.Add(dataRow);
                        // The accumulated dataset, including rows added in earlier
                        // else-iterations, is inserted once after the loop.
                        this.UpdataStorageMidst(dataRow, 0);
                        // Removes the remainder from the absorbing batch, using the trimmed keys.
                        medicStorageProxy.UpdateMedicStorageAmout(row["INVENTORYDEPTID"].ToString().Trim(), row["LEECHDOMNO"].ToString().Trim(), medicdata["BATCHSERIAL"].ToString().Trim(), minusvalue * -1);

                        break;
                    }
                    else
                    {
                        tempDPIDAO.UpdateAdjustmark(row["LEECHDOMNO"].ToString().Trim(), row["INVENTORYDEPTID"].ToString().Trim(), Convert.ToDateTime(row["INVENTORYDATE"]));

                        DataRow dataRow = null;
                        dataRow = dataSet.Tables[0].NewRow();
                        dataRow["ID"] = MaxSerialNo.GetMaxSerialNo(data, "T_ADJUST_STORAGE");
                        dataRow["LEECHDOMNO"] = row["LEECHDOMNO"];
                        dataRow["BATCHSERIAL"] = medicdata["BATCHSERIAL"];
                        dataRow["BATCHNO"] = medicdata["BATCHNO"];
                        dataRow["DEPARTMENTID"] = row["INVENTORYDEPTID"];
                        dataRow["INVENTORYDATE"] = Convert.ToDateTime(row["INVENTORYDATE"]);
                        dataRow["FACTSTORAGE"] = 0;
                        dataRow["EXISTINGSTORAGE"] = medicdata["Amount"];
                        dataRow["BUYPRICE"] = medicdata["BUYPRICE"];
                        dataRow["WHOLESALEPRICE"] = medicdata["WHOLESALEPRICE"];
                        dataRow["RETAILPRICE"] = row["RETAILPRICE"];
                        dataRow["ADJUSTPERSONID"] = row["AUDITINGPERSONID"];
                        dataRow["ADJUSTTIME"] = DateTime.Now;
                        dataRow["CHANGERATIO"] = row["CHANGERATIO"];
                        dataSet.Tables[0].Rows.Add(dataRow);
                        this.UpdataStorageMidst(dataRow, 0);
                        medicStorageProxy.UpdateMedicStorageAmout(row["INVENTORYDEPTID"].ToString().Trim(), row["LEECHDOMNO"].ToString().Trim(), medicdata["BATCHSERIAL"].ToString().Trim(), Convert.ToDecimal(medicdata["Amount"]) * -1);
                        minusvalue = minusvalue - Convert.ToDecimal(medicdata["Amount"]);
                    }
                }

                // Inserts the rows of this single inventory line; they carry no adjustment number.
                this.insertEntity(dataSet);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        //药剂科
        public void DealAdjustMedStorageByInventory(DeptInventoryData Invdata, EntityList<DeptInventoryDetaillData> DetailList)
        {
            // Pharmacy path that combines the bulk batch walk with a second pass over the caller's
            // detail entities for the same drug, so both the storage batches and the detail
            // records reflect the adjustment.
            decimal minusvalue;
            AdjustStorageData dataSet = new AdjustStorageData();
            DataRow dataRow = null;
            DeptInventoryDAO tempDPIDAO = new DeptInventoryDAO(this.data);
            QueryParameterCollection paracollection = new QueryParameterCollection();
            DataSet medicstoragedata = new DataSet();

            try
            {
                // One adjustment number for the call, taken from the first line's department and
                // written into each row built below.
                string OperationNo = GetMaxOperationNo(this.data, Invdata.Tables[0].Rows[0]["INVENTORYDEPTID"].ToString());
                foreach (DataRow dr in Invdata.Tables[0].Rows)
                {
                    minusvalue = Convert.ToDecimal(dr["MinusValue"]) * -1;
                    // detailMinusvalue is a separate copy of the shortage. It is spread over the
                    // caller's detail entities and is not affected by how minusvalue is used up
                    // across the storage batches.
                    decimal detailMinusvalue = minusvalue;

                    // Clears the tables of the previous drug's result before the reference is
                    // replaced.
                    medicstoragedata.Tables.Clear();
                    medicstoragedata = medicStorageProxy.FindMedicStorage(dr["INVENTORYDEPTID"].ToString().Trim(), dr["LEECHDOMNO"].ToString().Trim());

                    // Same batch walk as DealAdjustMedStorage; the detail pass after it starts
                    // from its own copy of the shortage.
                    foreach (DataRow medicdata in medicstoragedata.Tables[0].Rows)
                    {
                        if (Convert.ToDecimal(medicdata["Amount"]) > minusvalue)
                        {
                            // The mark is written per batch row, as in the other inventory paths.
                            tempDPIDAO.UpdateAdjustmark(dr["LEECHDOMNO"].ToString().Trim(), dr["INVENTORYDEPTID"].ToString().Trim(), Convert.ToDateTime(dr["INVENTORYDATE"]));

                            dataRow = dataSet.Tables[0].NewRow();
                            dataRow["ID"] = MaxSerialNo.GetMaxSerialNo(data, "T_ADJUST_STORAGE");
                            dataRow["LEECHDOMNO"] = dr["LEECHDOMNO"];
                            dataRow["BATCHSERIAL"] = medicdata["BATCHSERIAL"];
                            dataRow["BATCHNO"] = medicdata["BATCHNO"];
                            dataRow["DEPARTMENTID"] = dr["INVENTORYDEPTID"];
                            dataRow["INVENTORYDATE"] = Convert.ToDateTime(dr["INVENTORYDATE"]);
                            dataRow["FACTSTORAGE"] = Convert.ToDecimal(medicdata["Amount"]) - minusvalue;
                            dataRow["EXISTINGSTORAGE"] = medicdata["Amount"];
                            dataRow["BUYPRICE"] = medicdata["BUYPRICE"];
                            dataRow["WHOLESALEPRICE"] = medicdata["WHOLESALEPRICE"];
                            dataRow["RETAILPRICE"] = dr["RETAILPRICE"];
                            dataRow["ADJUSTPERSONID"] = dr["AUDITINGPERSONID"];
                            dataRow["ADJUSTTIME"] = DateTime.Now;
                            dataRow["CHANGERATIO"] = dr["CHANGERATIO"];
                            dataRow["ADJUSTSTORAGENO"] = OperationNo;
                            dataSet.Tables[0].Rows.Add(dataRow);
                            // Ledger before stock, with outMark 0 for the pharmacy table.
                            this.UpdataStorageMidst(dataRow, 0);
                            medicStorageProxy.UpdateMedicStorageAmout(dr["INVENTORYDEPTID"].ToString().Trim(), dr["LEECHDOMNO"].ToString().Trim(), medicdata["BATCHSERIAL"].ToString().Trim(), minusvalue * -1);

                            // Stops the batch walk; the detail pass for this drug still runs after
                            // the loop.
                            break;
                        }
                        else
                        {
                            tempDPIDAO.UpdateAdjustmark(dr["LEECHDOMNO"].ToString().Trim(), dr["INVENTORYDEPTID"].ToString().Trim(), Convert.ToDateTime(dr["INVENTORYDATE"]));

                            dataRow = dataSet.Tables[0].NewRow();
                            dataRow["ID"] = MaxSerialNo.GetMaxSerialNo(data, "T_ADJUST_STORAGE");
                            dataRow["LEECHDOMNO"] = dr["LEECHDOMNO"];
                            dataRow["BATCHSERIAL"] = medicdata["BATCHSERIAL"];
                            dataRow["BATCHNO"] = medicdata["BATCHNO"];
                            dataRow["DEPARTMENTID"] = dr["INVENTORYDEPTID"];
                            dataRow["INVENTORYDATE"] = Convert.ToDateTime(dr["INVENTORYDATE"]);
                            dataRow["FACTSTORAGE"] = 0;
                            dataRow["EXISTINGSTORAGE"] = medicdata["Amount"];
                            dataRow["BUYPRICE"] = medicdata["BUYPRICE"];
                            dataRow["WHOLESALEPRICE"] = medicdata["WHOLESALEPRICE"];
                            dataRow["RETAILPRICE"] = dr["RETAILPRICE"];
                            dataRow["ADJUSTPERSONID"] = dr["AUDITINGPERSONID"];
                            dataRow["ADJUSTTIME"] = DateTime.Now;
                            dataRow["CHANGERATIO"] = dr["CHANGERATIO"];
                            dataRow["ADJUSTSTORAGENO"] = OperationNo;
                            dataSet.Tables[0].Rows.Add(dataRow);
                            this.UpdataStorageMidst(dataRow, 0);
                            medicStorageProxy.UpdateMedicStorageAmout(dr["INVENTORYDEPTID"].ToString().Trim(), dr["LEECHDOMNO"].ToString().Trim(), medicdata["BATCHSERIAL"].ToString().Trim(), Convert.ToDecimal(medicdata["Amount"]) * -1);
                            // Remaining shortage for the next batch, independent of
                            // detailMinusvalue.
                            minusvalue = minusvalue - Convert.ToDecimal(medicdata["Amount"]);
                        }
                    }

                    // The second OrderBy replaces the first, so details are processed by
                    // Batchserial in descending order. These entities are only changed in memory
                    // and marked as Changed; saving them is left to the caller.
                    foreach (DeptInventoryDetaillData detailData in DetailList.FindAll(delegate(DeptInventoryDetaillData a) { return a.Leechdomno == dr["LEECHDOMNO"].ToString().Trim(); }).OrderBy(a=>a.Leechdomno).OrderByDescending(a=>a.Batchserial))
                    {
                        // The first detail that can cover the whole remaining shortage takes all
                        // of it and the loop stops. Any earlier detail that could not cover it was
                        // emptied to zero in the else branch below.
                        if (detailData.Existingstorage >= detailMinusvalue)
                        {
                            // The property read in the test above has already dereferenced
                            // detailData, so this check passes whenever it is reached.
                            if (detailData != null)
                            {
                                // Factstorage is reduced from its current value, not from
                                // Existingstorage. Example: Factstorage 12 and a remainder of 4
                                // give 8 with Minusvalue -4. A surplus of 3 gives a remainder of
                                // -3, so a non-negative detail takes this branch and Factstorage
                                // rises to 15.
                                detailData.Factstorage = detailData.Factstorage - detailMinusvalue;
                                detailData.Minusvalue = (-1) * detailMinusvalue;
                                // Each detail touched gets mark 2 and Modified state; details of
                                // other drugs or beyond the break keep their values.
                                detailData.Adjustmark = 2;
                                detailData.EditState = EntityState.Modified;
                                break;
                            }
                        }
                        else
                        {
                            // The detail's whole stock is recorded as the shortfall, so Minusvalue
                            // is minus Existingstorage.
                            detailData.Minusvalue = detailData.Existingstorage * -1;
                            // Existingstorage plus its own negation is always 0. This branch
                            // empties the detail.
                            detailData.Factstorage = detailData.Existingstorage + detailData.Minusvalue;
                            detailData.Adjustmark = 2;
                            detailData.EditState = EntityState.Modified;

                            // Example: a remainder of 7 and a detail holding 4 leave 3 for the
                            // next detail. Matching uses the trimmed inventory LEECHDOMNO against
                            // the untrimmed Leechdomno of each detail.
                            detailMinusvalue = (decimal)(detailMinusvalue - detailData.Existingstorage);
                        }
                    }
                }

                // All batch rows of all drugs are inserted at once; the detail entities are not
                // saved here.
                insertEntity(dataSet);

            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        //二级药库
        public void DealAdjustTwoStorageByInventory(DeptInventoryData Invdata, EntityList<DeptInventoryDetaillData> DetailList)
        {
            // Secondary-store counterpart of DealAdjustMedStorageByInventory: batches come from
            // FindTwoStorage, stock changes go to UpdateTwoStorageAmout, and the ledger is posted
            // with outMark 1.
            decimal minusvalue;
            AdjustStorageData dataSet = new AdjustStorageData();
            DataRow dataRow = null;
            DeptInventoryDAO tempDPIDAO = new DeptInventoryDAO(this.data);
            DataSet twoStoragedata = new DataSet();

            try
            {                
                // One adjustment number for the call, keyed on the first line's department.
                string OperationNo = GetMaxOperationNo(this.data, Invdata.Tables[0].Rows[0]["INVENTORYDEPTID"].ToString());
                QueryParameterCollection paracollection = new QueryParameterCollection(12);

                
                foreach (DataRow dr in Invdata.Tables[0].Rows)
                {
                    minusvalue = Convert.ToDecimal(dr["MinusValue"]) * -1;
                    decimal detailMinusvalue = minusvalue;

                    // The previous result is not cleared here; the reference is replaced by the
                    // new lookup.
                    twoStoragedata = twoStorageProxy.FindTwoStorage(dr["INVENTORYDEPTID"].ToString().Trim(), dr["LEECHDOMNO"].ToString().Trim());

                    foreach (DataRow twodata in twoStoragedata.Tables[0].Rows)
                    {
                        // Same strict comparison as the pharmacy paths, so a batch holding exactly
                        // the remainder is emptied through the else branch.
                        if (Convert.ToDecimal(twodata["Amount"]) > minusvalue)
                        {
                            tempDPIDAO.UpdateAdjustmark(dr["LEECHDOMNO"].ToString().Trim(), dr["INVENTORYDEPTID"].ToString().Trim(), Convert.ToDateTime(dr["INVENTORYDATE"]));

                            dataRow = dataSet.Tables[0].NewRow();
                            dataRow["ID"] = MaxSerialNo.GetMaxSerialNo(data, "T_ADJUST_STORAGE");
                            dataRow["LEECHDOMNO"] = dr["LEECHDOMNO"];
                            dataRow["BATCHSERIAL"] = twodata["BATCHSERIAL"];
                            dataRow["BATCHNO"] = twodata["BATCHNO"];
                            dataRow["DEPARTMENTID"] = dr["INVENTORYDEPTID"];
                            dataRow["INVENTORYDATE"] = Convert.ToDateTime(dr["INVENTORYDATE"]);
                            dataRow["FACTSTORAGE"] = Convert.ToDecimal(twodata["Amount"]) - minusvalue;
                            dataRow["EXISTINGSTORAGE"] = twodata["Amount"];
                            dataRow["BUYPRICE"] = twodata["BUYPRICE"];
                            dataRow["WHOLESALEPRICE"] = twodata["WHOLESALEPRICE"];
                            dataRow["RETAILPRICE"] = dr["RETAILPRICE"];
                            dataRow["ADJUSTPERSONID"] = dr["AUDITINGPERSONID"];
                            dataRow["CHANGERATIO"] = dr["CHANGERATIO"];
                            dataRow["ADJUSTTIME"] = DateTime.Now;
                            dataRow["ADJUSTSTORAGENO"] = OperationNo;
                            dataSet.Tables[0].Rows.Add(dataRow);
                            // outMark 1 makes a first ledger entry of the day read its opening
                            // amount from T_TWO_STORAGE.
                            this.UpdataStorageMidst(dataRow, 1);
                            // The absorbing batch loses the remainder; minusvalue * -1 turns it
                            // back into a negative change.
                            twoStorageProxy.UpdateTwoStorageAmout(dr["INVENTORYDEPTID"].ToString().Trim(), dr["LEECHDOMNO"].ToString().Trim(), twodata["BATCHSERIAL"].ToString().Trim(), minusvalue * -1);

                            break;
                        }
                        else
                        {
                            tempDPIDAO.UpdateAdjustmark(dr["LEECHDOMNO"].ToString().Trim(), dr["INVENTORYDEPTID"].ToString().Trim(), Convert.ToDateTime(dr["INVENTORYDATE"]));

                            dataRow = dataSet.Tables[0].NewRow();
                            dataRow["ID"] = MaxSerialNo.GetMaxSerialNo(data, "T_ADJUST_STORAGE");
                            dataRow["LEECHDOMNO"] = dr["LEECHDOMNO"];
                            dataRow["BATCHSERIAL"] = twodata["BATCHSERIAL"];
                            dataRow["BATCHNO"] = twodata["BATCHNO"];
                            dataRow["DEPARTMENTID"] = dr["INVENTORYDEPTID"];
                            dataRow["INVENTORYDATE"] = Convert.ToDateTime(dr["INVENTORYDATE"]);
                            // The else branch writes FACTSTORAGE as 0, as the pharmacy and
                            // single-row paths do, because the ledger difference is derived from
                            // this value.
                            dataRow["FACTSTORAGE"] = 0;
                            dataRow["EXISTINGSTORAGE"] = twodata["Amount"];
                            dataRow["BUYPRICE"] = twodata["BUYPRICE"];
                            dataRow["WHOLESALEPRICE"] = twodata["WHOLESALEPRICE"];
                            dataRow["RETAILPRICE"] = dr["RETAILPRICE"];
                            dataRow["ADJUSTPERSONID"] = dr["AUDITINGPERSONID"];
                            dataRow["CHANGERATIO"] = dr["CHANGERATIO"];
                            dataRow["ADJUSTTIME"] = DateTime.Now;
                            dataRow["ADJUSTSTORAGENO"] = OperationNo;
                            dataSet.Tables[0].Rows.Add(dataRow);
                            this.UpdataStorageMidst(dataRow, 1);
                            twoStorageProxy.UpdateTwoStorageAmout(dr["INVENTORYDEPTID"].ToString().Trim(), dr["LEECHDOMNO"].ToString().Trim(), twodata["BATCHSERIAL"].ToString().Trim(), Convert.ToDecimal(twodata["Amount"]) * -1);
                            minusvalue = minusvalue - Convert.ToDecimal(twodata["Amount"]);
                        }
                    }

                    // Same detail pass as the pharmacy path, run after the drug's batches and
                    // before the next inventory line.
                    foreach (DeptInventoryDetaillData detailData in DetailList.FindAll(delegate(DeptInventoryDetaillData a) { return a.Leechdomno == dr["LEECHDOMNO"].ToString().Trim(); }).OrderBy(a=>a.Leechdomno).OrderByDescending(a=>a.Batchserial))
                    {
                        // The first detail whose Existingstorage covers the remainder takes all of
                        // it and ends the pass.
                        if (detailData.Existingstorage >= detailMinusvalue)
                        {
                            if (detailData != null)
                            {
                                detailData.Factstorage = detailData.Factstorage - detailMinusvalue;
                                detailData.Minusvalue = (-1) * detailMinusvalue;
                                detailData.Adjustmark = 2;
                                detailData.EditState = EntityState.Modified;
                                break;
                            }
                        }
                        else
                        {
                            detailData.Minusvalue = detailData.Existingstorage * -1;
                            detailData.Factstorage = detailData.Existingstorage + detailData.Minusvalue;
                            detailData.Adjustmark = 2;
                            detailData.EditState = EntityState.Modified;

                            detailMinusvalue = (decimal)(detailMinusvalue - detailData.Existingstorage);
                        }
                    }

                }
                // Inserts all batch rows of the call; detail entities are only changed in memory.
                insertEntity(dataSet);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        //药品科库
        public void DealAdjustDrugstoreByInventory(DeptInventoryData Invdata, EntityList<DeptInventoryDetaillData> DetailList)
        {
            // Integer arithmetic is used in the dispensary paths. Convert.ToInt32 rounds
            // fractional MinusValue and batch amounts to even, so fractions are not carried
            // through.
            int minusvalue;
            // Dispensary path: batches come from the list storage, stock changes go to
            // UpdateListdrugStorageAmout, the ledger is posted with outMark 2, and the per-drug
            // count is updated once per line.
            DataSet medicstoragedata = new DataSet();
            AdjustStorageData dataSet = new AdjustStorageData();
            DeptInventoryDAO tempDPIDAO = new DeptInventoryDAO(this.data);
            DataRow dataRow = null;

            try
            {                
                // One adjustment number for the call, keyed on the first line's department.
                string OperationNo = GetMaxOperationNo(this.data, Invdata.Tables[0].Rows[0]["INVENTORYDEPTID"].ToString());
                QueryParameterCollection paracollection = new QueryParameterCollection();

                
                foreach (DataRow dr in Invdata.Tables[0].Rows)
                {
                    // Convert.ToInt32 rounds half to even before the sign flip. Example: -2.5
                    // becomes -2, so 2 units are removed; -3.5 becomes -4, so 4 are removed.
                    minusvalue = Convert.ToInt32(dr["MinusValue"]) * -1;
                    // The detail pass starts from the rounded integer, so it also works in whole
                    // units.
                    decimal detailMinusvalue = minusvalue;

                    // The dispensary batches come from the list storage, keyed by trimmed
                    // department and drug.
                    medicstoragedata = LDSProxy.FindListStorage(dr["INVENTORYDEPTID"].ToString().Trim(), dr["LEECHDOMNO"].ToString().Trim());

                    foreach (DataRow medicdata in medicstoragedata.Tables[0].Rows)
                    {
                        // The batch amount is compared as a decimal against the integer remainder.
                        if (Convert.ToDecimal(medicdata["Amount"]) > minusvalue)
                        {
                            // Keys are passed untrimmed here, and the inventory date goes through
                            // ToString before parsing, so it depends on the current culture for
                            // the round trip.
                            tempDPIDAO.UpdateAdjustmark(dr["LEECHDOMNO"].ToString(), dr["INVENTORYDEPTID"].ToString(), Convert.ToDateTime(dr["INVENTORYDATE"].ToString()));

                            dataRow = dataSet.Tables[0].NewRow();
                            dataRow["ID"] = MaxSerialNo.GetMaxSerialNo(data, "T_ADJUST_STORAGE");
                            dataRow["LEECHDOMNO"] = dr["LEECHDOMNO"];
                            dataRow["BATCHSERIAL"] = medicdata["BATCHSERIAL"];
                            dataRow["BATCHNO"] = medicdata["BATCHNO"];
                            dataRow["DEPARTMENTID"] = dr["INVENTORYDEPTID"];
                            dataRow["INVENTORYDATE"] = Convert.ToDateTime(dr["INVENTORYDATE"]);
                            // The integer remainder is widened to decimal for the subtraction; 10
                            // with 3 to remove gives 7.
                            dataRow["FACTSTORAGE"] = Convert.ToDecimal(medicdata["Amount"]) - minusvalue;
                            dataRow["EXISTINGSTORAGE"] = medicdata["Amount"];
                            dataRow["BUYPRICE"] = medicdata["BUYPRICE"];
                            dataRow["WHOLESALEPRICE"] = medicdata["WHOLESALEPRICE"];
                            dataRow["RETAILPRICE"] = dr["RETAILPRICE"];
                            dataRow["ADJUSTPERSONID"] = dr["AUDITINGPERSONID"];
                            dataRow["CHANGERATIO"] = dr["CHANGERATIO"];
                            dataRow["ADJUSTTIME"] = DateTime.Now;
                            dataRow["ADJUSTSTORAGENO"] = OperationNo;
                            dataSet.Tables[0].Rows.Add(dataRow);
                            // outMark 2 selects T_LISTDRUG_STORAGE for a first ledger entry's
                            // opening amount.
                            this.UpdataStorageMidst(dataRow, 2);
                            // The list stock change uses untrimmed keys, unlike the pharmacy and
                            // secondary-store paths.
                            LDSProxy.UpdateListdrugStorageAmout(dr["INVENTORYDEPTID"].ToString(), dr["LEECHDOMNO"].ToString(), medicdata["BATCHSERIAL"].ToString(), minusvalue * -1);

                            break;
                        }
                        else
                        {
                            tempDPIDAO.UpdateAdjustmark(dr["LEECHDOMNO"].ToString(), dr["INVENTORYDEPTID"].ToString(), Convert.ToDateTime(dr["INVENTORYDATE"].ToString()));

                            dataRow = dataSet.Tables[0].NewRow();
                            dataRow["ID"] = MaxSerialNo.GetMaxSerialNo(data, "T_ADJUST_STORAGE");
                            dataRow["LEECHDOMNO"] = dr["LEECHDOMNO"];
                            dataRow["BATCHSERIAL"] = medicdata["BATCHSERIAL"];
                            dataRow["BATCHNO"] = medicdata["BATCHNO"];
                            dataRow["DEPARTMENTID"] = dr["INVENTORYDEPTID"];
                            dataRow["INVENTORYDATE"] = Convert.ToDateTime(dr["INVENTORYDATE"]);
                            dataRow["FACTSTORAGE"] = 0;
                            dataRow["EXISTINGSTORAGE"] = medicdata["Amount"];
                            dataRow["BUYPRICE"] = medicdata["BUYPRICE"];
                            dataRow["WHOLESALEPRICE"] = medicdata["WHOLESALEPRICE"];
                            dataRow["RETAILPRICE"] = dr["RETAILPRICE"];
                            dataRow["ADJUSTPERSONID"] = dr["AUDITINGPERSONID"];
                            dataRow["CHANGERATIO"] = dr["CHANGERATIO"];
                            dataRow["ADJUSTTIME"] = DateTime.Now;
                            dataRow["ADJUSTSTORAGENO"] = OperationNo;
                            dataSet.Tables[0].Rows.Add(dataRow);
                            this.UpdataStorageMidst(dataRow, 2);
                            LDSProxy.UpdateListdrugStorageAmout(dr["INVENTORYDEPTID"].ToString(), dr["LEECHDOMNO"].ToString(), medicdata["BATCHSERIAL"].ToString(), Convert.ToDecimal(medicdata["Amount"]) * -1);
                            // The batch amount is rounded to int before subtraction; 2.5 subtracts
                            // 2 while the stock update above removed the full 2.5.
                            minusvalue = minusvalue - Convert.ToInt32(medicdata["Amount"]);
                        }
                    }

                    // The summary count is changed by the signed MinusValue once per drug,
                    // separately from the per-batch list storage.
                    countDrugstoreProxy.UpdateCountStorageAmout(dr["INVENTORYDEPTID"].ToString(), dr["LEECHDOMNO"].ToString(), Convert.ToInt32(dr["MinusValue"]));

                    // Detail pass for the dispensary, matching the trimmed drug number and ordered
                    // as in the other paths.
                    foreach (DeptInventoryDetaillData detailData in DetailList.FindAll(delegate(DeptInventoryDetaillData a) { return a.Leechdomno == dr["LEECHDOMNO"].ToString().Trim(); }).OrderBy(a=>a.Leechdomno).OrderByDescending(a=>a.Batchserial))
                    {
                        // The first detail that covers the remainder takes all of it; a surplus
                        // gives a negative remainder and is added to that detail's Factstorage.
                        if (detailData.Existingstorage >= detailMinusvalue)
                        {
                            if (detailData != null)
                            {
                                detailData.Factstorage = detailData.Factstorage - detailMinusvalue;
                                detailData.Minusvalue = (-1) * detailMinusvalue;
                                detailData.Adjustmark = 2;
                                detailData.EditState = EntityState.Modified;
                                break;
                            }
                        }
                        else
                        {
                            detailData.Minusvalue = detailData.Existingstorage * -1;
                            detailData.Factstorage = detailData.Existingstorage + detailData.Minusvalue;
                            detailData.Adjustmark = 2;
                            detailData.EditState = EntityState.Modified;

                            detailMinusvalue = (decimal)(detailMinusvalue - detailData.Existingstorage);
                        }
                    }
                }

                // Inserts all batch rows of the call after each line's batches, count and details
                // are processed.
                insertEntity(dataSet);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// Secondary-store Init path: each prepared row's signed MINUSVALUE is passed unchanged to
        /// UpdateTwoStorageAmout, then the row is stamped and all rows are inserted together,
        /// without a ledger entry.
        /// </summary>
        public void DealAdjustTwoStorageInit(AdjustStorageData entityData)
        {
            decimal minusvalue = 0;
            try
            {
                QueryParameterCollection paracollection = new QueryParameterCollection();
                // The department for the adjustment number comes from the first row of Tables[0],
                // so an empty table throws here before any stock changes.
                string OperationNo = GetMaxOperationNo(this.data, entityData.Tables[0].Rows[0]["DEPARTMENTID"].ToString());

                foreach (DataRow dataRow in entityData.Tables["T_ADJUST_STORAGE"].Rows)
                {
                    // The sign is kept, so -3 lowers the batch by 3 and 2 raises it by 2.
                    minusvalue = Convert.ToDecimal(dataRow["MINUSVALUE"]);

                    // The stock change precedes the stamping and the insert, as in the pharmacy
                    // Init path.
                    twoStorageProxy.UpdateTwoStorageAmout(dataRow["DEPARTMENTID"].ToString().Trim(), dataRow["LEECHDOMNO"].ToString().Trim(), dataRow["BATCHSERIAL"].ToString().Trim(), minusvalue);

                    dataRow.BeginEdit();
                    dataRow["ID"] = MaxSerialNo.GetMaxSerialNo(data, "T_ADJUST_STORAGE");
                    dataRow["INVENTORYDATE"] = DBNull.Value;
                    dataRow["ADJUSTTIME"] = DateTime.Now;
                    dataRow["ADJUSTSTORAGENO"] = OperationNo;
                    dataRow.EndEdit();
                }

                // Inserts the stamped rows; their INVENTORYDATE is null, which is what
                // FindAdjustStorageInfo selects on.
                this.insertEntity(entityData);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Secondary-store bulk path without the detail pass: each inventory line's shortage is
        /// drawn from the FindTwoStorage batches, with rows, ledger entries and marks written per
        /// batch touched.
        /// </summary>
        public void DealAdjustTwoStorage(DeptInventoryData Invdata)
        {
            // Quantity still to remove for the current line, reset from each line's MinusValue.
            decimal minusvalue;
            AdjustStorageData dataSet = new AdjustStorageData();

            DataRow dataRow = null;
            DeptInventoryDAO tempDPIDAO = new DeptInventoryDAO(this.data);
            DataSet twoStoragedata = new DataSet();

            try
            {
                // One adjustment number for all rows of the call, from the first line's
                // department.
                string OperationNo = GetMaxOperationNo(this.data, Invdata.Tables[0].Rows[0]["INVENTORYDEPTID"].ToString());
                QueryParameterCollection paracollection = new QueryParameterCollection(12);
                foreach (DataRow dr in Invdata.Tables[0].Rows)
                {
                    minusvalue = Convert.ToDecimal(dr["MinusValue"]) * -1;
                    // The lookup replaces the previous result without clearing it.
                    twoStoragedata = twoStorageProxy.FindTwoStorage(dr["INVENTORYDEPTID"].ToString().Trim(), dr["LEECHDOMNO"].ToString().Trim());

                    foreach (DataRow twodata in twoStoragedata.Tables[0].Rows)
                    {
                        // Strict test: only a batch with more than the remainder absorbs it and
                        // ends the walk.
                        if (Convert.ToDecimal(twodata["Amount"]) > minusvalue)
                        {
                            tempDPIDAO.UpdateAdjustmark(dr["LEECHDOMNO"].ToString().Trim(), dr["INVENTORYDEPTID"].ToString().Trim(), Convert.ToDateTime(dr["INVENTORYDATE"]));

                            dataRow = dataSet.Tables[0].NewRow();
                            dataRow["ID"] = MaxSerialNo.GetMaxSerialNo(data, "T_ADJUST_STORAGE");
                            dataRow["LEECHDOMNO"] = dr["LEECHDOMNO"];
                            dataRow["BATCHSERIAL"] = twodata["BATCHSERIAL"];
                            dataRow["BATCHNO"] = twodata["BATCHNO"];
                            dataRow["DEPARTMENTID"] = dr["INVENTORYDEPTID"];
                            dataRow["INVENTORYDATE"] = Convert.ToDateTime(dr["INVENTORYDATE"]);
                            dataRow["FACTSTORAGE"] = Convert.ToDecimal(twodata["Amount"]) - minusvalue;
                            dataRow["EXISTINGSTORAGE"] = twodata["Amount"];
                            dataRow["BUYPRICE"] = twodata["BUYPRICE"];
                            dataRow["WHOLESALEPRICE"] = twodata["WHOLESALEPRICE"];
                            dataRow["RETAILPRICE"] = dr["RETAILPRICE"];
                            dataRow["ADJUSTPERSONID"] = dr["AUDITINGPERSONID"];
                            dataRow["CHANGERATIO"] = dr["CHANGERATIO"];
                            dataRow["ADJUSTTIME"] = DateTime.Now;
                            dataRow["ADJUSTSTORAGENO"] = OperationNo;
                            dataSet.Tables[0].Rows.Add(dataRow);
                            this.UpdataStorageMidst(dataRow, 1);
                            // Ledger was posted just above with outMark 1; the absorbing batch now
                            // loses the remainder.
                            twoStorageProxy.UpdateTwoStorageAmout(dr["INVENTORYDEPTID"].ToString().Trim(), dr["LEECHDOMNO"].ToString().Trim(), twodata["BATCHSERIAL"].ToString().Trim(), minusvalue * -1);
                            break;
                        }
                        else
                        {
                            tempDPIDAO.UpdateAdjustmark(dr["LEECHDOMNO"].ToString().Trim(), dr["INVENTORYDEPTID"].ToString().Trim(), Convert.ToDateTime(dr["INVENTORYDATE"]));

                            dataRow = dataSet.Tables[0].NewRow();
                            dataRow["ID"] = MaxSerialNo.GetMaxSerialNo(data, "T_ADJUST_STORAGE");
                            dataRow["LEECHDOMNO"] = dr["LEECHDOMNO"];
                            dataRow["BATCHSERIAL"] = twodata["BATCHSERIAL"];
                            dataRow["BATCHNO"] = twodata["BATCHNO"];
                            dataRow["DEPARTMENTID"] = dr["INVENTORYDEPTID"];
                            dataRow["INVENTORYDATE"] = Convert.ToDateTime(dr["INVENTORYDATE"]);
                            dataRow["FACTSTORAGE"] = 0;
                            dataRow["EXISTINGSTORAGE"] = twodata["Amount"];
                            dataRow["BUYPRICE"] = twodata["BUYPRICE"];
                            dataRow["WHOLESALEPRICE"] = twodata["WHOLESALEPRICE"];
                            dataRow["RETAILPRICE"] = dr["RETAILPRICE"];
                            dataRow["ADJUSTPERSONID"] = dr["AUDITINGPERSONID"];
                            dataRow["CHANGERATIO"] = dr["CHANGERATIO"];
                            dataRow["ADJUSTTIME"] = DateTime.Now;
                            dataRow["ADJUSTSTORAGENO"] = OperationNo;
                            dataSet.Tables[0].Rows.Add(dataRow);
                            this.UpdataStorageMidst(dataRow, 1);
                            twoStorageProxy.UpdateTwoStorageAmout(dr["INVENTORYDEPTID"].ToString().Trim(), dr["LEECHDOMNO"].ToString().Trim(), twodata["BATCHSERIAL"].ToString().Trim(), Convert.ToDecimal(twodata["Amount"]) * -1);
                            // Remaining shortage after emptying this batch; 6 minus a batch of 4
                            // leaves 2.
                            minusvalue = minusvalue - Convert.ToDecimal(twodata["Amount"]);
                        }
                    }
                }

                // One insert for all rows built across all inventory lines.
                this.insertEntity(dataSet);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Single-row secondary-store variant: same batch walk and ledger posting with outMark 1,
        /// and no adjustment number on the rows.
        /// </summary>
        public void DealAdjustTwoStorage(DataRow row)
        {
            decimal minusvalue;
            DataSet twoStoragedata = new DataSet();
            AdjustStorageData dataSet = new AdjustStorageData();

            QueryParameterCollection paracollection = new QueryParameterCollection();
            DataRow dataRow = null;
            try
            {
                // DataRow looks up column names case-insensitively when only one column matches,
                // so MINUSVALUE here reads the same column the other paths call MinusValue.
                minusvalue = Convert.ToDecimal(row["MINUSVALUE"]) * -1;
                twoStoragedata = twoStorageProxy.FindTwoStorage(row["INVENTORYDEPTID"].ToString().Trim(), row["LEECHDOMNO"].ToString().Trim());

                DeptInventoryDAO tempDPIDAO = new DeptInventoryDAO(data);
                foreach (DataRow twodata in twoStoragedata.Tables[0].Rows)
                {
                    if (Convert.ToDecimal(twodata["Amount"]) > minusvalue)
                    {
                        // Adjust mark for the single inventory line, written once for each batch
                        // row produced.
                        tempDPIDAO.UpdateAdjustmark(row["LEECHDOMNO"].ToString().Trim(), row["INVENTORYDEPTID"].ToString().Trim(), Convert.ToDateTime(row["INVENTORYDATE"]));


                        dataRow = dataSet.Tables[0].NewRow();
                        dataRow["ID"] = MaxSerialNo.GetMaxSerialNo(data, "T_ADJUST_STORAGE");
                        dataRow["LEECHDOMNO"] = row["LEECHDOMNO"];
                        dataRow["BATCHSERIAL"] = twodata["BATCHSERIAL"];
                        dataRow["BATCHNO"] = twodata["BATCHNO"];
                        dataRow["DEPARTMENTID"] = row["INVENTORYDEPTID"];
                        dataRow["INVENTORYDATE"] = Convert.ToDateTime(row["INVENTORYDATE"]);
                        dataRow["FACTSTORAGE"] = Convert.ToDecimal(twodata["Amount"]) - minusvalue;
                        dataRow["EXISTINGSTORAGE"] = twodata["Amount"];
                        dataRow["BUYPRICE"] = twodata["BUYPRICE"];
                        dataRow["WHOLESALEPRICE"] = twodata["WHOLESALEPRICE"];
                        dataRow["RETAILPRICE"] = row["RETAILPRICE"];
                        dataRow["ADJUSTPERSONID"] = row["AUDITINGPERSONID"];
                        dataRow["CHANGERATIO"] = row["CHANGERATIO"];
                        dataRow["ADJUSTTIME"] = DateTime.Now;
                        // No ADJUSTSTORAGENO is set, so these rows do not show up under any number
                        // in FindAllByAdjustNO.
                        dataSet.Tables[0].Rows.Add(dataRow);
                        this.UpdataStorageMidst(dataRow, 1);
                        twoStorageProxy.UpdateTwoStorageAmout(row["INVENTORYDEPTID"].ToString().Trim(), row["LEECHDOMNO"].ToString().Trim(), twodata["BATCHSERIAL"].ToString().Trim(), minusvalue * -1);

                        break;
                    }
                    else
                    {
                        tempDPIDAO.UpdateAdjustmark(row["LEECHDOMNO"].ToString().Trim(), row["INVENTORYDEPTID"].ToString().Trim(), Convert.ToDateTime(row["INVENTORYDATE"]));

                        dataRow = dataSet.Tables[0].NewRow();
                        dataRow["ID"] = MaxSerialNo.GetMaxSerialNo(data, "T_ADJUST_STORAGE");
                        dataRow["LEECHDOMNO"] = row["LEECHDOMNO"];
                        dataRow["BATCHSERIAL"] = twodata["BATCHSERIAL"];
                        dataRow["BATCHNO"] = twodata["BATCHNO"];
                        dataRow["DEPARTMENTID"] = row["INVENTORYDEPTID"];
                        dataRow["INVENTORYDATE"] = Convert.ToDateTime(row["INVENTORYDATE"]);
                        dataRow["FACTSTORAGE"] = 0;
                        dataRow["EXISTINGSTORAGE"] = twodata["Amount"];
                        dataRow["BUYPRICE"] = twodata["BUYPRICE"];
                        dataRow["WHOLESALEPRICE"] = twodata["WHOLESALEPRICE"];
                        dataRow["RETAILPRICE"] = row["RETAILPRICE"];
                        dataRow["ADJUSTPERSONID"] = row["AUDITINGPERSONID"];
                        dataRow["CHANGERATIO"] = row["CHANGERATIO"];
                        dataRow["ADJUSTTIME"] = DateTime.Now;
                        dataSet.Tables[0].Rows.Add(dataRow);
                        this.UpdataStorageMidst(dataRow, 1);
                        twoStorageProxy.UpdateTwoStorageAmout(row["INVENTORYDEPTID"].ToString().Trim(), row["LEECHDOMNO"].ToString().Trim(), twodata["BATCHSERIAL"].ToString().Trim(), Convert.ToDecimal(twodata["Amount"]) * -1);
                        minusvalue = minusvalue - Convert.ToDecimal(twodata["Amount"]);
                    }
                }

                // Inserts the rows produced for this one line.
                this.insertEntity(dataSet);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Dispensary Init path: the difference is recomputed from counted and book figures and
        /// applied both to the batch through UpdateListdrugStorageFactStorage and to the per-drug
        /// count, then the rows are stamped and inserted, without a ledger entry.
        /// </summary>
        public void DealAdjustDrugstoreInit(AdjustStorageData entityData)
        {
            try
            {
                decimal minusvalue;
                decimal FactStorage;
                QueryParameterCollection paracollection = new QueryParameterCollection();
                // The department for the adjustment number comes from the first row of Tables[0];
                // an empty table throws before any stock change.
                string OperationNo = GetMaxOperationNo(this.data, entityData.Tables[0].Rows[0]["DEPARTMENTID"].ToString());

                foreach (DataRow dataRow in entityData.Tables["T_ADJUST_STORAGE"].Rows)
                {
                    FactStorage = Convert.ToDecimal(dataRow["FACTSTORAGE"]);
                    // Here the difference is recomputed as counted minus book instead of being
                    // read from MINUSVALUE. It is negative for a shortage. Example: a count of 8
                    // against a book figure of 10 gives -2.
                    minusvalue = Convert.ToDecimal(dataRow["FACTSTORAGE"]) - Convert.ToDecimal(dataRow["EXISTINGSTORAGE"]);

                    // This path calls UpdateListdrugStorageFactStorage rather than
                    // UpdateListdrugStorageAmout.
                    LDSProxy.UpdateListdrugStorageFactStorage(dataRow["DEPARTMENTID"].ToString().Trim(), dataRow["LEECHDOMNO"].ToString().Trim(), dataRow["BATCHSERIAL"].ToString().Trim(), minusvalue);
                    // The same signed difference goes to the per-drug count once per row, so two
                    // rows of one drug change the count twice. Example: -2 and -1 lower it by 3.
                    countDrugstoreProxy.UpdateCountStorageAmout(dataRow["DEPARTMENTID"].ToString().Trim(), dataRow["LEECHDOMNO"].ToString().Trim(), minusvalue);

                    dataRow.BeginEdit();
                    dataRow["ID"] = MaxSerialNo.GetMaxSerialNo(data, "T_ADJUST_STORAGE");
                    dataRow["INVENTORYDATE"] = DBNull.Value;
                    dataRow["ADJUSTTIME"] = DateTime.Now;
                    dataRow["ADJUSTSTORAGENO"] = OperationNo;
                    dataRow.EndEdit();
                }

                // Rows are inserted with a null inventory date and the shared number.
                this.insertEntity(entityData);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Dispensary bulk path without the detail pass: integer arithmetic for the remainder, list
        /// stock changed per batch, ledger posted with outMark 2, and the per-drug count changed
        /// once per line.
        /// </summary>
        public void DealAdjustDrugstore(DeptInventoryData Invdata)
        {
            int minusvalue;
            DataSet listdrugstoragedata = new DataSet();
            AdjustStorageData dataSet = new AdjustStorageData();
            DeptInventoryDAO tempDPIDAO = new DeptInventoryDAO(this.data);
            DataRow dataRow = null;

            try
            {
                string OperationNo = GetMaxOperationNo(this.data, Invdata.Tables[0].Rows[0]["INVENTORYDEPTID"].ToString());
                QueryParameterCollection paracollection = new QueryParameterCollection();
                foreach (DataRow dr in Invdata.Tables[0].Rows)
                {
                    // MinusValue is rounded half to even before the sign flip, as in
                    // DealAdjustDrugstoreByInventory.
                    minusvalue = Convert.ToInt32(dr["MinusValue"]) * -1;
                    // The dispensary batches come from the list storage; the result replaces the
                    // previous one.
                    listdrugstoragedata = LDSProxy.FindListStorage(dr["INVENTORYDEPTID"].ToString().Trim(), dr["LEECHDOMNO"].ToString().Trim());

                    foreach (DataRow listdata in listdrugstoragedata.Tables[0].Rows)
                    {
                        // The batch amount is compared as decimal against the integer remainder.
                        if (Convert.ToDecimal(listdata["Amount"]) > minusvalue)
                        {
                            // Untrimmed keys, and the date goes through a string round trip parsed
                            // with the current culture.
                            tempDPIDAO.UpdateAdjustmark(dr["LEECHDOMNO"].ToString(), dr["INVENTORYDEPTID"].ToString(), Convert.ToDateTime(dr["INVENTORYDATE"].ToString()));

                            dataRow = dataSet.Tables[0].NewRow();
                            dataRow["ID"] = MaxSerialNo.GetMaxSerialNo(data, "T_ADJUST_STORAGE");
                            dataRow["LEECHDOMNO"] = dr["LEECHDOMNO"];
                            dataRow["BATCHSERIAL"] = listdata["BATCHSERIAL"];
                            dataRow["BATCHNO"] = listdata["BATCHNO"];
                            dataRow["DEPARTMENTID"] = dr["INVENTORYDEPTID"];
                            dataRow["INVENTORYDATE"] = Convert.ToDateTime(dr["INVENTORYDATE"]);
                            dataRow["FACTSTORAGE"] = Convert.ToDecimal(listdata["Amount"]) - minusvalue;
                            dataRow["EXISTINGSTORAGE"] = listdata["Amount"];
                            dataRow["BUYPRICE"] = listdata["BUYPRICE"];
                            dataRow["WHOLESALEPRICE"] = listdata["WHOLESALEPRICE"];
                            dataRow["RETAILPRICE"] = dr["RETAILPRICE"];
                            dataRow["ADJUSTPERSONID"] = dr["AUDITINGPERSONID"];
                            dataRow["CHANGERATIO"] = dr["CHANGERATIO"];
                            dataRow["ADJUSTTIME"] = DateTime.Now;
                            dataRow["ADJUSTSTORAGENO"] = OperationNo;
                            dataSet.Tables[0].Rows.Add(dataRow);
                            this.UpdataStorageMidst(dataRow, 2);
                            // Removes the integer remainder from the absorbing batch using
                            // untrimmed keys.
                            LDSProxy.UpdateListdrugStorageAmout(dr["INVENTORYDEPTID"].ToString(), dr["LEECHDOMNO"].ToString(), listdata["BATCHSERIAL"].ToString(), minusvalue * -1);
                            break;
                        }
                        else
                        {
                            tempDPIDAO.UpdateAdjustmark(dr["LEECHDOMNO"].ToString(), dr["INVENTORYDEPTID"].ToString(), Convert.ToDateTime(dr["INVENTORYDATE"].ToString()));

                            dataRow = dataSet.Tables[0].NewRow();
                            dataRow["ID"] = MaxSerialNo.GetMaxSerialNo(data, "T_ADJUST_STORAGE");
                            dataRow["LEECHDOMNO"] = dr["LEECHDOMNO"];
                            dataRow["BATCHSERIAL"] = listdata["BATCHSERIAL"];
                            dataRow["BATCHNO"] = listdata["BATCHNO"];
                            dataRow["DEPARTMENTID"] = dr["INVENTORYDEPTID"];
                            dataRow["INVENTORYDATE"] = Convert.ToDateTime(dr["INVENTORYDATE"]);
                            dataRow["FACTSTORAGE"] = 0;
                            dataRow["EXISTINGSTORAGE"] = listdata["Amount"];
                            dataRow["BUYPRICE"] = listdata["BUYPRICE"];
                            dataRow["WHOLESALEPRICE"] = listdata["WHOLESALEPRICE"];
                            dataRow["RETAILPRICE"] = dr["RETAILPRICE"];
                            dataRow["ADJUSTPERSONID"] = dr["AUDITINGPERSONID"];
                            dataRow["CHANGERATIO"] = dr["CHANGERATIO"];
                            dataRow["ADJUSTTIME"] = DateTime.Now;
                            dataRow["ADJUSTSTORAGENO"] = OperationNo;
                            dataSet.Tables[0].Rows.Add(dataRow);
                            this.UpdataStorageMidst(dataRow, 2);
                            LDSProxy.UpdateListdrugStorageAmout(dr["INVENTORYDEPTID"].ToString(), dr["LEECHDOMNO"].ToString(), listdata["BATCHSERIAL"].ToString(), Convert.ToDecimal(listdata["Amount"]) * -1);
                            // Batch amounts are rounded to int for the running remainder.
                            minusvalue = minusvalue - Convert.ToInt32(listdata["Amount"]);
                        }
                    }

                    // The count changes by the full signed MinusValue, rounded, whatever the
                    // batches absorbed. Example: a shortage of 4 lowers the count by 4 even when
                    // the batches held only 3.
                    countDrugstoreProxy.UpdateCountStorageAmout(dr["INVENTORYDEPTID"].ToString(), dr["LEECHDOMNO"].ToString(), Convert.ToInt32(dr["MinusValue"]));
                }

                // One insert for all rows of the call, after the counts were updated.
                this.insertEntity(dataSet);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        /// <summary>
        /// Ledger update for a whole dataset. The department always comes from the first row, so
        /// all rows must share it. midstdata is replaced by each lookup, so the table cleared at
        /// the top of the loop is the previous result.
        /// </summary>
        public void UpdataStorageMidstInit(DataSet entityData, int outMark)
        {

            string medicstoragesql;
            int retailAmount;
            string period;
            // One timestamp for the whole call, used as UPTIME and ENDTIME of every ledger row it
            // writes.
            DateTime optime = DateTime.Now;
            QueryParameterCollection paracollection = null;

            try
            {
                // The ledger period is today's date formatted as yyyy-MM-dd, so there is one
                // ledger row per department, drug, batch and day.
                period = DateTime.Today.ToString("yyyy-MM-dd");
                paracollection = new QueryParameterCollection();
                // Difference of the current row, reassigned on each iteration.
                int differamout = 0;
                // Ledger DAO on the shared data access, used for both lookup and save.
                BusinessMidstDAO businessmidstdao = new BusinessMidstDAO(data);
                BusinessMidstData midstdata = new BusinessMidstData();
                DataRow dataRow = null;

                // Rows are processed in table order; several rows for one batch accumulate into
                // the same day's ledger row because each later lookup finds the row written
                // earlier.
                foreach (DataRow entityDiffAmountRow in entityData.Tables[0].Rows)
                {
                    midstdata.Tables[0].Clear();
                    // The cast requires FindBusinessMidst to return a BusinessMidstData; another
                    // DataSet type throws InvalidCastException, which is wrapped below.
                    midstdata = (BusinessMidstData)businessmidstdao.FindBusinessMidst(period, entityData.Tables[0].Rows[0]["DEPARTMENTID"].ToString(), entityDiffAmountRow["LEECHDOMNO"].ToString(), entityDiffAmountRow["BATCHSERIAL"].ToString());

                    // The difference is counted minus book after both are truncated toward integer
                    // by rounding. For example, 8 counted against 10 on the book gives -2.
                    differamout = Convert.ToInt32(entityDiffAmountRow["FACTSTORAGE"]) - Convert.ToInt32(entityDiffAmountRow["EXISTINGSTORAGE"]);

                    // When the lookup finds more than one row, only the first is updated.
                    if (midstdata.Tables[0].Rows.Count > 0)
                    {
                        dataRow = midstdata.Tables[0].Rows[0];
                        dataRow.BeginEdit();
                        // Amounts accumulate, so several adjustments on one day add up: an
                        // existing -3 plus a new -2 gives -5.
                        dataRow["ADJUSTAMOUNT"] = Convert.ToDecimal(dataRow["ADJUSTAMOUNT"]) + differamout;
                        // Quantities are in the smallest unit, while buy and wholesale prices are
                        // per pack, so the quantity is divided by CHANGERATIO first. Example: -20
                        // with a ratio of 10 and a buy price of 3.5 gives -7. Retail is already
                        // per unit and is not divided. A CHANGERATIO of zero throws
                        // DivideByZeroException.
                        dataRow["ADJUSTBUYMONEY"] = Convert.ToDecimal(dataRow["ADJUSTBUYMONEY"]) + ((differamout) / Convert.ToDecimal(entityDiffAmountRow["CHANGERATIO"]) * Convert.ToDecimal(entityDiffAmountRow["BUYPRICE"]));
                        dataRow["ADJUSTWHOLESALEMONEY"] = Convert.ToDecimal(dataRow["ADJUSTWHOLESALEMONEY"]) + ((differamout) / Convert.ToDecimal(entityDiffAmountRow["CHANGERATIO"]) * Convert.ToDecimal(entityDiffAmountRow["WHOLESALEPRICE"]));
                        // Retail money uses the quantity directly. Example: -20 at a retail price
                        // of 0.4 gives -8.
                        dataRow["ADJUSTRETAILMONEY"] = Convert.ToDecimal(dataRow["ADJUSTRETAILMONEY"]) + (differamout) * Convert.ToDecimal(entityDiffAmountRow["RETAILPRICE"]);
                        // ENDTIME moves to this call's time; UPTIME and the opening figures stay
                        // as first written.
                        dataRow["ENDTIME"] = optime;
                        dataRow.EndEdit();

                        // Saves the edited ledger row through the ledger DAO's own update.
                        businessmidstdao.updateEntity(midstdata);
                    }
                    else
                    {
                        if (outMark == 0)
                        {
                            // outMark selects the stock table: 0 is the pharmacy, 1 is the
                            // secondary store, and any other value is the dispensary list.
                            medicstoragesql = "SELECT AMOUNT FROM T_MEDIC_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND PHARMACYID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                        }
                        else if (outMark == 1)
                        {
                            medicstoragesql = "SELECT AMOUNT FROM T_TWO_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                        }
                        else
                        {
                            medicstoragesql = "SELECT AMOUNT FROM T_LISTDRUG_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                        }
                        // The collection is reused across rows, so it is cleared before the three
                        // keys are added again.
                        paracollection.Clear();
                        paracollection.Add(":OFFICEID", entityData.Tables[0].Rows[0]["DEPARTMENTID"]);
                        paracollection.Add(":LEECHDOMNO", entityDiffAmountRow["LEECHDOMNO"]);
                        paracollection.Add(":BATCHSERIAL", entityDiffAmountRow["BATCHSERIAL"]);
                        // The current amount becomes the day's opening amount (UPAMOUNT). A
                        // missing batch gives null, and Convert.ToInt32 turns that into 0.
                        retailAmount = Convert.ToInt32(data.ExecuteScalar(medicstoragesql, paracollection));

                        // Clears the empty lookup result so the new row is the only one in the
                        // table that is inserted.
                        midstdata.Tables[0].Clear();
                        dataRow = midstdata.Tables[0].NewRow();
                        dataRow["PERIOD"] = period;
                        dataRow["OFFICEID"] = entityData.Tables[0].Rows[0]["DEPARTMENTID"];
                        dataRow["LEECHDOMNO"] = entityDiffAmountRow["LEECHDOMNO"];
                        dataRow["BATCHSERIAL"] = entityDiffAmountRow["BATCHSERIAL"];
                        dataRow["BUYPRICE"] = entityDiffAmountRow["BUYPRICE"];
                        dataRow["WHOLESALEPRICE"] = entityDiffAmountRow["WHOLESALEPRICE"];
                        dataRow["RETAILPRICE"] = entityDiffAmountRow["RETAILPRICE"];
                        // A new ledger row starts with the current stock as its opening amount.
                        // All movement columns are set to zero except the adjustment.
                        dataRow["UPAMOUNT"] = retailAmount;
                        // Opening money uses the same unit conversion as the adjustment. Example:
                        // 120 units with a ratio of 10 and a buy price of 3.5 give 42.
                        dataRow["UPBUYMONEY"] = retailAmount / Convert.ToDecimal(entityDiffAmountRow["CHANGERATIO"]) * Convert.ToDecimal(entityDiffAmountRow["BUYPRICE"]);
                        dataRow["UPWHOLESALEMONEY"] = retailAmount / Convert.ToDecimal(entityDiffAmountRow["CHANGERATIO"]) * Convert.ToDecimal(entityDiffAmountRow["WHOLESALEPRICE"]);
                        dataRow["UPRETAILMONEY"] = retailAmount * Convert.ToDecimal(entityDiffAmountRow["RETAILPRICE"]);
                        // The in, out, discard, withdraw and move columns start at zero, so a new
                        // row carries only the opening figures and this adjustment.
                        dataRow["INAMOUNT"] = 0;
                        dataRow["INBUYMONEY"] = 0;
                        dataRow["INWHOLESALEMONEY"] = 0;
                        dataRow["INRETAILMONEY"] = 0;
                        dataRow["OUTAMOUNT"] = 0;
                        dataRow["OUTBUYMONEY"] = 0;
                        dataRow["OUTWHOLESALEMONEY"] = 0;
                        dataRow["OUTRETAILMONEY"] = 0;
                        dataRow["DISCARDAMOUNT"] = 0;
                        dataRow["DISCARDBUYMONEY"] = 0;
                        dataRow["DISCARDWHOLESALEMONEY"] = 0;
                        dataRow["DISCARDRETAILMONEY"] = 0;
                        dataRow["WITHDRAWINAMOUNT"] = 0;
                        dataRow["WITHDRAWINBUYMONEY"] = 0;
                        dataRow["WITHDRAWINWHOLESALEMONEY"] = 0;
                        dataRow["WITHDRAWINRETAILMONEY"] = 0;
                        dataRow["WITHDRAWOUTAMOUNT"] = 0;
                        dataRow["WITHDRAWOUTBUYMONEY"] = 0;
                        dataRow["WITHDRAWOUTWHOLESALEMONEY"] = 0;
                        dataRow["WITHDRAWOUTRETAILMONEY"] = 0;
                        dataRow["MOVEINAMOUNT"] = 0;
                        dataRow["MOVEINBUYMONEY"] = 0;
                        dataRow["MOVEINWHOLESALEMONEY"] = 0;
                        dataRow["MOVEINRETAILMONEY"] = 0;
                        dataRow["MOVEOUTAMOUNT"] = 0;
                        dataRow["MOVEOUTBUYMONEY"] = 0;
                        dataRow["MOVEOUTWHOLESALEMONEY"] = 0;
                        dataRow["MOVEOUTRETAILMONEY"] = 0;
                        // A new row's adjustment columns hold this difference alone; later rows
                        // for the same key add to them through the update branch.
                        dataRow["ADJUSTAMOUNT"] = differamout;
                        dataRow["ADJUSTBUYMONEY"] = (differamout) / Convert.ToDecimal(entityDiffAmountRow["CHANGERATIO"]) * Convert.ToDecimal(entityDiffAmountRow["BUYPRICE"]);
                        dataRow["ADJUSTWHOLESALEMONEY"] = (differamout) / Convert.ToDecimal(entityDiffAmountRow["CHANGERATIO"]) * Convert.ToDecimal(entityDiffAmountRow["WHOLESALEPRICE"]);
                        dataRow["ADJUSTRETAILMONEY"] = (differamout) * Convert.ToDecimal(entityDiffAmountRow["RETAILPRICE"]);
                        dataRow["ADJUSTPRICEAMOUNT"] = 0;
                        dataRow["ADJUSTPRICEBUYMONEY"] = 0;
                        dataRow["ADJUSTPRICEWHOLESALEMONEY"] = 0;
                        dataRow["ADJUSTPRICERETAILMONEY"] = 0;
                        dataRow["DOWMAMOUNT"] = 0;
                        dataRow["DOWMBUYMONEY"] = 0;
                        dataRow["DOWNWHOLESALEMONEY"] = 0;
                        dataRow["DOWNRETAILMONEY"] = 0;
                        dataRow["UPTIME"] = optime;
                        dataRow["ENDTIME"] = optime;

                        midstdata.Tables[0].Rows.Add(dataRow);
                        // Inserts the single new ledger row through the ledger DAO.
                        businessmidstdao.insertEntity(midstdata);
                    }
                }
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// Single-row form of UpdataStorageMidstInit. If the day's ledger row exists, the
        /// adjustment is added to it; otherwise a row is inserted. It must run before the stock
        /// amount changes, because the opening figure is read live.
        /// </summary>
        public void UpdataStorageMidst(DataRow entityDataRow, int outMark)
        {

            string medicstoragesql;
            int retailAmount;
            string period;
            // Taken per call, so each batch row posted by the adjustment paths gets its own time.
            DateTime optime = DateTime.Now;
            QueryParameterCollection paracollection = null;

            try
            {
                period = DateTime.Today.ToString("yyyy-MM-dd");
                paracollection = new QueryParameterCollection();
                int differamout = 0;
                BusinessMidstDAO businessmidstdao = new BusinessMidstDAO(data);
                BusinessMidstData midstdata = new BusinessMidstData();
                DataRow dataRow = null;

                midstdata.Tables[0].Clear();
                // Department, drug and batch come from the adjustment row itself, so rows of
                // different departments are keyed correctly here.
                midstdata = (BusinessMidstData)businessmidstdao.FindBusinessMidst(period, entityDataRow["DEPARTMENTID"].ToString(), entityDataRow["LEECHDOMNO"].ToString(), entityDataRow["BATCHSERIAL"].ToString());

                // ToInt32 rounds fractional storage values before the difference is taken.
                differamout = Convert.ToInt32(entityDataRow["FACTSTORAGE"]) - Convert.ToInt32(entityDataRow["EXISTINGSTORAGE"]);

                // An existing row for today and this batch is updated; otherwise a new one is
                // inserted with the live stock as opening amount.
                if (midstdata.Tables[0].Rows.Count > 0)
                {
                    dataRow = midstdata.Tables[0].Rows[0];
                    dataRow.BeginEdit();
                    // Example: an existing ADJUSTAMOUNT of -3 plus a new difference of -5 becomes
                    // -8.
                    dataRow["ADJUSTAMOUNT"] = Convert.ToDecimal(dataRow["ADJUSTAMOUNT"]) + differamout;
                    dataRow["ADJUSTBUYMONEY"] = Convert.ToDecimal(dataRow["ADJUSTBUYMONEY"]) + ((differamout) / Convert.ToDecimal(entityDataRow["CHANGERATIO"]) * Convert.ToDecimal(entityDataRow["BUYPRICE"]));
                    dataRow["ADJUSTWHOLESALEMONEY"] = Convert.ToDecimal(dataRow["ADJUSTWHOLESALEMONEY"]) + ((differamout) / Convert.ToDecimal(entityDataRow["CHANGERATIO"]) * Convert.ToDecimal(entityDataRow["WHOLESALEPRICE"]));
                    dataRow["ADJUSTRETAILMONEY"] = Convert.ToDecimal(dataRow["ADJUSTRETAILMONEY"]) + (differamout) * Convert.ToDecimal(entityDataRow["RETAILPRICE"]);
                    dataRow["ENDTIME"] = optime;
                    dataRow.EndEdit();

                    // Saves the edited ledger row.
                    businessmidstdao.updateEntity(midstdata);
                }
                else
                {
                    // Same outMark mapping as UpdataStorageMidstInit: 0 pharmacy, 1 secondary
                    // store, anything else dispensary list.
                    if (outMark == 0)
                    {
                        medicstoragesql = "SELECT AMOUNT FROM T_MEDIC_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND PHARMACYID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                    }
                    else if (outMark == 1)
                    {
                        medicstoragesql = "SELECT AMOUNT FROM T_TWO_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                    }
                    else
                    {
                        medicstoragesql = "SELECT AMOUNT FROM T_LISTDRUG_STORAGE WHERE LEECHDOMNO=:LEECHDOMNO AND DRUGSTOREID=:OFFICEID AND BATCHSERIAL=:BATCHSERIAL";
                    }
                    paracollection.Clear();
                    // The office key is the row's department, matched against PHARMACYID or
                    // DRUGSTOREID depending on the table.
                    paracollection.Add(":OFFICEID", entityDataRow["DEPARTMENTID"]);
                    paracollection.Add(":LEECHDOMNO", entityDataRow["LEECHDOMNO"]);
                    paracollection.Add(":BATCHSERIAL", entityDataRow["BATCHSERIAL"]);
                    // The stock amount read here is the value before this adjustment only when the
                    // caller has not yet applied the change.
                    retailAmount = Convert.ToInt32(data.ExecuteScalar(medicstoragesql, paracollection));

                    midstdata.Tables[0].Clear();
                    dataRow = midstdata.Tables[0].NewRow();
                    dataRow["PERIOD"] = period;
                    dataRow["OFFICEID"] = entityDataRow["DEPARTMENTID"];
                    dataRow["LEECHDOMNO"] = entityDataRow["LEECHDOMNO"];
                    dataRow["BATCHSERIAL"] = entityDataRow["BATCHSERIAL"];
                    dataRow["BUYPRICE"] = entityDataRow["BUYPRICE"];
                    dataRow["WHOLESALEPRICE"] = entityDataRow["WHOLESALEPRICE"];
                    dataRow["RETAILPRICE"] = entityDataRow["RETAILPRICE"];
                    // The live figure becomes UPAMOUNT; with 50 units, a ratio of 10 and a
                    // wholesale price of 4, UPWHOLESALEMONEY is 20.
                    dataRow["UPAMOUNT"] = retailAmount;
                    dataRow["UPBUYMONEY"] = retailAmount / Convert.ToDecimal(entityDataRow["CHANGERATIO"]) * Convert.ToDecimal(entityDataRow["BUYPRICE"]);
                    dataRow["UPWHOLESALEMONEY"] = retailAmount / Convert.ToDecimal(entityDataRow["CHANGERATIO"]) * Convert.ToDecimal(entityDataRow["WHOLESALEPRICE"]);
                    dataRow["UPRETAILMONEY"] = retailAmount * Convert.ToDecimal(entityDataRow["RETAILPRICE"]);
                    dataRow["INAMOUNT"] = 0;
                    dataRow["INBUYMONEY"] = 0;
                    dataRow["INWHOLESALEMONEY"] = 0;
                    dataRow["INRETAILMONEY"] = 0;
                    dataRow["OUTAMOUNT"] = 0;
                    dataRow["OUTBUYMONEY"] = 0;
                    dataRow["OUTWHOLESALEMONEY"] = 0;
                    dataRow["OUTRETAILMONEY"] = 0;
                    dataRow["DISCARDAMOUNT"] = 0;
                    dataRow["DISCARDBUYMONEY"] = 0;
                    dataRow["DISCARDWHOLESALEMONEY"] = 0;
                    dataRow["DISCARDRETAILMONEY"] = 0;
                    dataRow["WITHDRAWINAMOUNT"] = 0;
                    dataRow["WITHDRAWINBUYMONEY"] = 0;
                    dataRow["WITHDRAWINWHOLESALEMONEY"] = 0;
                    dataRow["WITHDRAWINRETAILMONEY"] = 0;
                    dataRow["WITHDRAWOUTAMOUNT"] = 0;
                    dataRow["WITHDRAWOUTBUYMONEY"] = 0;
                    dataRow["WITHDRAWOUTWHOLESALEMONEY"] = 0;
                    dataRow["WITHDRAWOUTRETAILMONEY"] = 0;
                    dataRow["MOVEINAMOUNT"] = 0;
                    dataRow["MOVEINBUYMONEY"] = 0;
                    dataRow["MOVEINWHOLESALEMONEY"] = 0;
                    dataRow["MOVEINRETAILMONEY"] = 0;
                    dataRow["MOVEOUTAMOUNT"] = 0;
                    dataRow["MOVEOUTBUYMONEY"] = 0;
                    dataRow["MOVEOUTWHOLESALEMONEY"] = 0;
                    dataRow["MOVEOUTRETAILMONEY"] = 0;
                    // The first adjustment of the day for this batch, written together with the
                    // opening figures.
                    dataRow["ADJUSTAMOUNT"] = differamout;
                    dataRow["ADJUSTBUYMONEY"] = (differamout) / Convert.ToDecimal(entityDataRow["CHANGERATIO"]) * Convert.ToDecimal(entityDataRow["BUYPRICE"]);
                    dataRow["ADJUSTWHOLESALEMONEY"] = (differamout) / Convert.ToDecimal(entityDataRow["CHANGERATIO"]) * Convert.ToDecimal(entityDataRow["WHOLESALEPRICE"]);
                    dataRow["ADJUSTRETAILMONEY"] = (differamout) * Convert.ToDecimal(entityDataRow["RETAILPRICE"]);
                    dataRow["ADJUSTPRICEAMOUNT"] = 0;
                    dataRow["ADJUSTPRICEBUYMONEY"] = 0;
                    dataRow["ADJUSTPRICEWHOLESALEMONEY"] = 0;
                    dataRow["ADJUSTPRICERETAILMONEY"] = 0;
                    dataRow["DOWMAMOUNT"] = 0;
                    dataRow["DOWMBUYMONEY"] = 0;
                    dataRow["DOWNWHOLESALEMONEY"] = 0;
                    dataRow["DOWNRETAILMONEY"] = 0;
                    dataRow["UPTIME"] = optime;
                    dataRow["ENDTIME"] = optime;

                    midstdata.Tables[0].Rows.Add(dataRow);
                    // Inserts the new ledger row.
                    businessmidstdao.insertEntity(midstdata);
                }
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Sums the value of adjustments for one department over a time range, grouped by drug use
        /// or by dosage type and class.
        /// </summary>
        public DataSet GetAdjustStorageStoreRoomDataGather(string StoreRoomID, DateTime StartTime, DateTime EndTime, bool MaterialFlag)
        {
            // Empty unless the class grouping is chosen, when it adds DOSAGETYPE to both the
            // select and the GROUP BY.
            string sqlCmdAdd = "";
            string LeechdomGroup = "";
            // The material flag groups by LEECHDOMUSE. Otherwise the query groups by LEECHDOMCLASS
            // and also by dosage type. Either way the group column is aliased LEECHDOMCLASS, so
            // callers always read the same column name.
            if (MaterialFlag)
            {
                LeechdomGroup = "LEECHDOMUSE";
            }
            else
            {
                LeechdomGroup = "LEECHDOMCLASS";
                sqlCmdAdd = "DOSAGETYPE,";
            }
            try
            {
                string strSql;
                // The result goes to a new DataSet as table T_INOUTSTOREROOMGATHER.
                DataSet rtnDataSet = new DataSet();
                QueryParameterCollection paraCollection = new QueryParameterCollection();
                paraCollection.Clear();
                // Amounts are signed and computed as counted minus book. Buy and wholesale prices
                // are divided by CHANGERATIO, and retail is not. Rows whose drug has no group
                // value are dropped by the IS NOT NULL filter.
                strSql = "SELECT " + sqlCmdAdd + LeechdomGroup + " LEECHDOMCLASS,SUM((T_ADJUST_STORAGE.FACTSTORAGE-T_ADJUST_STORAGE.EXISTINGSTORAGE)*T_ADJUST_STORAGE.BUYPRICE/CHANGERATIO)  购入价,SUM((T_ADJUST_STORAGE.FACTSTORAGE-T_ADJUST_STORAGE.EXISTINGSTORAGE)*T_ADJUST_STORAGE.WHOLESALEPRICE/CHANGERATIO)  批发价,SUM((T_ADJUST_STORAGE.FACTSTORAGE-T_ADJUST_STORAGE.EXISTINGSTORAGE)*T_ADJUST_STORAGE.RETAILPRICE)  零售价 FROM T_ADJUST_STORAGE " +
                " left outer join T_CODEX_DETAIL on T_ADJUST_STORAGE.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO left outer join T_CODEX on T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO " +
                " WHERE  DEPARTMENTID=" + ":STOREROOMID" + " and ADJUSTTIME >=:StartTime" + " and ADJUSTTIME <:EndTime" + " and " + LeechdomGroup + " is not  null" +
                " GROUP BY " + sqlCmdAdd + LeechdomGroup;

                // StartTime is inclusive and EndTime exclusive, so consecutive ranges do not count
                // an adjustment twice.
                paraCollection.Add(":STOREROOMID", StoreRoomID);
                paraCollection.Add(":StartTime", StartTime);
                paraCollection.Add(":EndTime", EndTime);
                // The three sums are aliased with the labels written in the query; callers read
                // them by those exact names.
                data.ExecuteDataset(strSql.ToString(), paraCollection, rtnDataSet, "T_INOUTSTOREROOMGATHER");

                return rtnDataSet;
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Sums adjustment value across the departments whose T_Office row has the office type
        /// literal in the query, rather than for one department.
        /// </summary>
        public DataSet GetAdjustStorageStoreRoomDataGather(DateTime StartTime, DateTime EndTime, bool MaterialFlag)
        {
            // Dosage type is part of the select and grouping in both modes here; the flag only
            // switches between class and use.
            string LeechdomGroup = "LEECHDOMCLASS";
            if (MaterialFlag)
                LeechdomGroup = "LEECHDOMUSE";
            try
            {
                string strSql;
                DataSet rtnDataSet = new DataSet();
                QueryParameterCollection paraCollection = new QueryParameterCollection();
                paraCollection.Clear();
                // The group column is aliased LEECHDOMCLASS in both modes, as in the
                // single-department overload.
                strSql = "SELECT T_CODEX.DOSAGETYPE," + LeechdomGroup + " LEECHDOMCLASS,SUM((T_ADJUST_STORAGE.FACTSTORAGE-T_ADJUST_STORAGE.EXISTINGSTORAGE)*T_ADJUST_STORAGE.BUYPRICE/CHANGERATIO)  购入价,SUM((T_ADJUST_STORAGE.FACTSTORAGE-T_ADJUST_STORAGE.EXISTINGSTORAGE)*T_ADJUST_STORAGE.WHOLESALEPRICE/CHANGERATIO)  批发价,SUM((T_ADJUST_STORAGE.FACTSTORAGE-T_ADJUST_STORAGE.EXISTINGSTORAGE)*T_ADJUST_STORAGE.RETAILPRICE)  零售价 " +
                 " FROM T_Office,T_ADJUST_STORAGE " +
                " left outer join T_CODEX_DETAIL on T_ADJUST_STORAGE.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO left outer join T_CODEX on T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO " +
                " WHERE  DEPARTMENTID=T_Office.OfficeId and T_Office.officeType = '药房' and ADJUSTTIME >=:StartTime" + " and ADJUSTTIME <:EndTime" + " and " + LeechdomGroup + " is not  null" +
                " GROUP BY T_CODEX.DOSAGETYPE," + LeechdomGroup;

                // Same inclusive start and exclusive end as the single-department overload.
                paraCollection.Add(":StartTime", StartTime);
                paraCollection.Add(":EndTime", EndTime);
                // Result table name matches the other overload, so one reader can handle both.
                data.ExecuteDataset(strSql.ToString(), paraCollection, rtnDataSet, "T_INOUTSTOREROOMGATHER");

                return rtnDataSet;
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Sums price-change value per drug for one department and time range from audited price
        /// adjustments.
        /// </summary>
        public DataSet GetLeechdomGather(string StoreRoomID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                string strSql;
                DataSet rtnDataSet = new DataSet();
                QueryParameterCollection paraCollection = new QueryParameterCollection();
                paraCollection.Clear();
                // Sums price-change value from audited price adjustments, where storage times new
                // price minus old price is the change. It does not read stock-take data.
                strSql = "SELECT T_LISTADJUST_PRICE.LEECHDOMNO,SUM(T_LISTADJUST_PRICE.STORAGE*(T_LISTADJUST_PRICE.NBUYPRICE-T_LISTADJUST_PRICE.OBUYPRICE)/TD.CHANGERATIO)  购入价,"
                + " SUM(T_LISTADJUST_PRICE.STORAGE*(T_LISTADJUST_PRICE.NWHOLESALEPRICE-T_LISTADJUST_PRICE.OWHOLESALEPRICE)/TD.CHANGERATIO)  批发价,"
                + " SUM(T_LISTADJUST_PRICE.STORAGE*(T_LISTADJUST_PRICE.NRETAILPRICE-T_LISTADJUST_PRICE.ORETAILPRICE))  零售价 "
                + " FROM T_LISTADJUST_PRICE,T_ADJUST_PRICE,T_CODEX_DETAIL  TD "
                + " WHERE T_ADJUST_PRICE.ADJUSTNO=T_LISTADJUST_PRICE.ADJUSTNO AND T_LISTADJUST_PRICE.LEECHDOMNO = TD.LEECHDOMDETAILNO"
                + " AND DEPARTMENTID=:STOREROOMID" + " AND ADJUSTTIME >=:STARTTIME" + " AND ADJUSTTIME <:ENDTIME "
                + " AND AUDITMARK=1"
                + " GROUP BY T_LISTADJUST_PRICE.LEECHDOMNO ";

                // The department is bound by name to the placeholder in the WHERE clause.
                paraCollection.Add(":STOREROOMID", StoreRoomID);
                // These parameter names differ in case from the placeholders in the SQL text.
                // Matching depends on the data access layer.
                paraCollection.Add(":StartTime", StartTime);
                paraCollection.Add(":EndTime", EndTime);
                // Result goes to table T_INOUTLEECHDOMGATHER in a new DataSet, one row per drug.
                data.ExecuteDataset(strSql.ToString(), paraCollection, rtnDataSet, "T_INOUTLEECHDOMGATHER");

                return rtnDataSet;
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns initial adjustments for one drug in one department over a time range, grouped by
        /// retail price and exact time.
        /// </summary>
        public DataSet FindAdjustStorageInfo(string storeroomId, string leechdomNo, string startTime, string endTime)
        {
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection para = new QueryParameterCollection();
                // Only initial adjustments without an inventory date are included. Rows are
                // grouped per retail price and exact adjust time.
                sql = "SELECT T.RETAILPRICE,SUM(T.EXISTINGSTORAGE)  EXISTINGSTORAGE,SUM(T.FACTSTORAGE)  FACTSTORAGE,ADJUSTTIME FROM T_ADJUST_STORAGE T WHERE DEPARTMENTID = @STOREROOMID AND LEECHDOMNO = @LEECHDOMNO AND ADJUSTTIME >= @STARTTIME AND ADJUSTTIME < @ENDTIME AND INVENTORYDATE IS NULL GROUP BY T.RETAILPRICE,ADJUSTTIME";
                // The drug number is matched exactly against the stored detail number.
                para.Add("@STOREROOMID", storeroomId);
                para.Add("@LEECHDOMNO", leechdomNo);
                // Both bounds are parsed from strings with the current culture; the start is
                // inclusive and the end exclusive.
                para.Add("@STARTTIME", Convert.ToDateTime(startTime));
                para.Add("@ENDTIME", Convert.ToDateTime(endTime));

                // No table name is passed here, unlike the other queries, so the name of the
                // result table is left to ExecuteDataset.
                data.ExecuteDataset(sql, para, ds);
                return ds;
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #region 调整单号生成

        /// <summary>
        /// Builds an adjustment number of 13 characters: "TZ", the department id left-padded with
        /// zeros to 4 digits, then the sequence left-padded to 7 digits. For department "12" and
        /// sequence "35" the result is "TZ00120000035". Ids longer than 5 characters are refused
        /// before any number is fetched.
        /// </summary>
        private string GetMaxOperationNo(IDataAccess data, string storeroomID)
        {
            // Reused first for the unpadded prefix used in the lookup, then for the final number.
            string strOperationNo = "";
            string MaxOperationNo = "";

            if (storeroomID.Length > 5)
            {
                // A plain Exception; the public callers catch it and rethrow it as LogonException.
                throw new Exception("盘点部门编号不能大于5位!");
            }

            // This unpadded prefix is what the sequence lookup sees.
            strOperationNo = "TZ" + storeroomID;

            // The sequence is looked up with the unpadded prefix, so "TZ12" and "TZ0012" count
            // separately even though both produce "TZ0012..." numbers.
            MaxOperationNo = OperationNo.GetMaxOperationNo(data, strOperationNo);

            // Padding changes only the prefix written into the number, not the lookup key used
            // above.
            storeroomID = storeroomID.PadLeft(4, '0');
            strOperationNo = "TZ" + storeroomID;

            // 11 minus the prefix length gives 5 for a 4-digit id, but a 5-digit id stays unpadded
            // and gives a 7-character prefix, so the width here is 4 and the number grows to 13
            // characters.
            MaxOperationNo = MaxOperationNo.PadLeft(11 - strOperationNo.Length, '0');

            // Prefix followed by the padded sequence; for department 7 and sequence 9 this gives
            // TZ00070000009.
            strOperationNo = strOperationNo + MaxOperationNo;

            return strOperationNo;
        }

        #endregion

        #region "部门调整单查询"

         /// <summary>
         /// Lists the adjustment numbers of one office with their day and office name, newest
         /// first.
         /// </summary>
         public DataSet FindAdjustNOByOfficeID(string OfficeID)
        {
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection para = new QueryParameterCollection();
                // The time is cast to a date, so the same adjustment number can appear once per
                // day it spans. Newest numbers are listed first.
                sql = "SELECT DISTINCT A.ADJUSTSTORAGENO,cast(A.ADJUSTTIME as date) ADJUSTTIME, B.OFFICE FROM T_ADJUST_STORAGE A, T_OFFICE B WHERE A.DEPARTMENTID = B.OFFICEID AND A.DEPARTMENTID = @OFFICEID ORDER BY ADJUSTTIME DESC,ADJUSTSTORAGENO DESC";

                // The office id is bound to the @OFFICEID placeholder.
                para.Add("@OFFICEID", OfficeID);

                // Result goes to table T_ADJUST_STORAGE in a new DataSet.
                data.ExecuteDataset(sql, para, ds, "T_ADJUST_STORAGE");
                return ds;
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns each adjustment row carrying one adjustment number, joined to the office name
        /// and drug details.
        /// </summary>
        public DataSet FindAllByAdjustNO(string AdjustNO)
        {
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection para = new QueryParameterCollection();
                // Inner joins drop rows whose office or drug detail is missing, and A.* brings
                // every stored column of the adjustment row alongside the names.
                sql = "SELECT A.*, B.OFFICE,C.TRADENAME,C.SPECS,D.LEECHDOMCLASS,D.DOSAGETYPE,C.UNIT,C.PACK,C.CHANGERATIO FROM T_ADJUST_STORAGE A, T_OFFICE B, T_CODEX_DETAIL C, T_CODEX D WHERE A.DEPARTMENTID = B.OFFICEID AND C.LEECHDOMDETAILNO = A.LEECHDOMNO AND C.LEECHDOMNO = D.LEECHDOMNO AND A.ADJUSTSTORAGENO = @AdjustNO";
                // Rows written with no number, as the single-row paths write them, cannot be found
                // by any value bound here.
                para.Add("@AdjustNO", AdjustNO);

                // Result goes to table T_ADJUST_STORAGE in a new DataSet.
                data.ExecuteDataset(sql, para, ds, "T_ADJUST_STORAGE");
                return ds;
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion

        #endregion

    }
}
