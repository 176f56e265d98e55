/*
 * Creates and tracks department stock-takes in T_DEPT_INVENTORY and, for the "All" variants, the
 * per-batch records written through DeptInventoryDetaillDAO. The AddNew methods read a
 * department's current stock and turn each result row into a header row. Each header row gets an
 * ID counted from 1, the current time as INVENTORYDATE, zero counted amount and ADJUSTMARK 0. All
 * header rows go to the database through insertEntity, and the All variants then attach each stock
 * batch to the header ID of the same department and drug. Later calls move the rows of one
 * department and date through ADJUSTMARK values: UpdateInvertory records counted amounts,
 * AuditSaveInvertory sets 1 and UpdateAdjustmark sets 2, while the Find and Check methods select
 * rows by those values. All statements run through the shared data field, and every public method
 * rethrows any failure as a LogonException holding the caught exception.
 */
using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.Storeroom;
using SystemFramework.NewCommon;
using Sylatro.LoggingService;

namespace EntityDAO.His.Storeroom
{
    /// <summary>
    /// One stock-take is identified by INVENTORYDEPTID together with INVENTORYDATE, and ID numbers
    /// the rows inside it. This is why deletes and updates by key match on all three columns rather
    /// than on ID alone.
    /// </summary>
    public class DeptInventoryDAO : IEntityDAO
    {
        /// <summary>
        /// The data access object used by every statement in this class. It is also handed to
        /// DeptInventoryDetaillDAO, so header and detail writes go through the same instance. Only
        /// the one-argument constructor assigns it.
        /// </summary>
        private IDataAccess data;
        
        /// <summary>
        /// Leaves data null. Any method called on an instance built this way fails at its first
        /// database call, and callers see that failure as a LogonException.
        /// </summary>
        public DeptInventoryDAO()
        {
        }

        /// <summary>
        /// Stores the caller's IDataAccess as given. Nothing in this class opens, closes or
        /// disposes it, so its lifetime stays with the caller.
        /// </summary>
        public DeptInventoryDAO(IDataAccess Data)
        {
            data = Data;
        }
        /// <summary>
        /// Inserts every row of the T_DEPT_INVENTORY table in entityData whatever its RowState.
        /// Rows that were loaded by a query and then edited, as in AddNewTwoStorageInventory, are
        /// therefore still inserted as new records. The DataSet is not changed and AcceptChanges is
        /// not called.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                //Define sql statment
                sqlStruct.SqlString = "INSERT INTO T_DEPT_INVENTORY (ID,INVENTORYDATE,INVENTORYDEPTID,LEECHDOMNO,BATCHSERIAL,BUYPRICE,WHOLESALEPRICE,RETAILPRICE,EXISTINGSTORAGE,FACTSTORAGE,PUTPLACE,OPERATORID,AUDITINGPERSONID,MINUSVALUE,ADJUSTMARK) values (:ID,:INVENTORYDATE,:INVENTORYDEPTID,:LEECHDOMNO,:BATCHSERIAL,:BUYPRICE,:WHOLESALEPRICE,:RETAILPRICE,:EXISTINGSTORAGE,:FACTSTORAGE,:PUTPLACE,:OPERATORID,:AUDITINGPERSONID,:MINUSVALUE,:ADJUSTMARK)";
                // Each ParamField pairs a placeholder with a column name. The list names all
                // fifteen columns of the insert, from ID to ADJUSTMARK, so the rows passed in are
                // expected to carry each of these columns.
                sqlStruct.ParamFields =
                    new ParamField[] {
                     new ParamField(":ID","ID")
                     , new ParamField(":INVENTORYDATE","INVENTORYDATE")
                     , new ParamField(":INVENTORYDEPTID","INVENTORYDEPTID")
                     , new ParamField(":LEECHDOMNO","LEECHDOMNO")
                     , new ParamField(":BATCHSERIAL","BATCHSERIAL")
                     , new ParamField(":BUYPRICE","BUYPRICE")
                     , new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE")
                     , new ParamField(":RETAILPRICE","RETAILPRICE")
                     , new ParamField(":EXISTINGSTORAGE","EXISTINGSTORAGE")
                     , new ParamField(":FACTSTORAGE","FACTSTORAGE")
                     , new ParamField(":PUTPLACE","PUTPLACE")
                     , new ParamField(":OPERATORID","OPERATORID")
                     , new ParamField(":AUDITINGPERSONID","AUDITINGPERSONID")
                     , new ParamField(":MINUSVALUE","MINUSVALUE")
                     , new ParamField(":ADJUSTMARK","ADJUSTMARK")
                    };

                //Obtain the data line of Insert
                int intResult;
                // If entityData has no table of this name, the indexer returns null and the loop
                // throws. An empty table inserts nothing and the method returns normally.
                foreach (DataRow row in entityData.Tables["T_DEPT_INVENTORY"].Rows)
                {
                    intResult = data.ExecuteNonQuery(row, sqlStruct);
                    // A result of 0 affected rows is treated as a failed insert. Rows inserted
                    // earlier in the loop are not undone here. The exception thrown below is
                    // caught by the outer catch and wrapped a second time.
                    if (intResult == 0)
                    {
                        throw new Sylatro.ExceptionManagement.LogonException("插入没有成功");
                    }
                }
            }
            catch (Exception exp)
            {
                // Every failure, including the one raised above, leaves as a LogonException with
                // the caught exception as inner exception. Callers therefore handle a single
                // exception type and read the cause from InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Applies pending row changes of T_DEPT_INVENTORY according to each row's RowState. Added
        /// rows are inserted, Deleted rows are removed by key and Modified rows are updated.
        /// Unchanged rows are not part of GetChanges and are never visited.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            // GetChanges returns null when the DataSet has no pending changes, so calling this
            // with nothing changed fails and is reported as a LogonException. The rows iterated
            // belong to the copy that GetChanges returns, so the caller's DataSet keeps its own
            // row states after this call.
            try
            {
                // instance SqlStruct
                SqlStruct sqlStruct = new SqlStruct();
                //Return the data line of add&Edit&delete
                foreach (DataRow row in entityData.GetChanges().Tables["T_DEPT_INVENTORY"].Rows)
                {
                    // One SqlStruct is reused for all rows. Every case sets both SqlString and
                    // ParamFields before executing, so the statement of one row never carries over
                    // to the next.
                    switch (row.RowState)
                    {
                        // Uses the same fifteen-column insert as insertEntity, applied only to
                        // rows added since the last AcceptChanges.
                        case DataRowState.Added:
                            //Define sql statment
                            sqlStruct.SqlString = "INSERT INTO T_DEPT_INVENTORY (ID,INVENTORYDATE,INVENTORYDEPTID,LEECHDOMNO,BATCHSERIAL,BUYPRICE,WHOLESALEPRICE,RETAILPRICE,EXISTINGSTORAGE,FACTSTORAGE,PUTPLACE,OPERATORID,AUDITINGPERSONID,MINUSVALUE,ADJUSTMARK) values (:ID,:INVENTORYDATE,:INVENTORYDEPTID,:LEECHDOMNO,:BATCHSERIAL,:BUYPRICE,:WHOLESALEPRICE,:RETAILPRICE,:EXISTINGSTORAGE,:FACTSTORAGE,:PUTPLACE,:OPERATORID,:AUDITINGPERSONID,:MINUSVALUE,:ADJUSTMARK)";
                            sqlStruct.ParamFields =
            new ParamField[] {
                                 new ParamField(":ID","ID")
                                 , new ParamField(":INVENTORYDATE","INVENTORYDATE")
                                 , new ParamField(":INVENTORYDEPTID","INVENTORYDEPTID")
                                 , new ParamField(":LEECHDOMNO","LEECHDOMNO")
                                 , new ParamField(":BATCHSERIAL","BATCHSERIAL")
                                 , new ParamField(":BUYPRICE","BUYPRICE")
                                 , new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE")
                                 , new ParamField(":RETAILPRICE","RETAILPRICE")
                                 , new ParamField(":EXISTINGSTORAGE","EXISTINGSTORAGE")
                                 , new ParamField(":FACTSTORAGE","FACTSTORAGE")
                                 , new ParamField(":PUTPLACE","PUTPLACE")
                                 , new ParamField(":OPERATORID","OPERATORID")
                                 , new ParamField(":AUDITINGPERSONID","AUDITINGPERSONID")
                                 , new ParamField(":MINUSVALUE","MINUSVALUE")
                                 , new ParamField(":ADJUSTMARK","ADJUSTMARK")
                                };
                            //Insert
                            int intResultA;
                            intResultA = data.ExecuteNonQuery(row, sqlStruct);

                            // Zero affected rows stops the whole loop. Statements already sent for
                            // earlier rows stay applied as far as this code is concerned.
                            if (intResultA == 0)
                            {
                                throw new Sylatro.ExceptionManagement.LogonException("插入没有成功");
                            }
                            break;

                        // Matches on the three key columns ID, INVENTORYDATE and INVENTORYDEPTID,
                        // so only the row of that stock-take with that ID is targeted.
                        case DataRowState.Deleted:
                            //Define sql statment
                            sqlStruct.SqlString = "DELETE T_DEPT_INVENTORY WHERE ID=:ID AND INVENTORYDATE=:INVENTORYDATE AND INVENTORYDEPTID=:INVENTORYDEPTID ";
                            sqlStruct.ParamFields =
                                new ParamField[] {
                                     new ParamField(":ID","ID")
                                     , new ParamField(":INVENTORYDATE","INVENTORYDATE")
                                     , new ParamField(":INVENTORYDEPTID","INVENTORYDEPTID")
                                    };

                            // Reading a Deleted row's current values throws, so RejectChanges
                            // first restores the row to the values it held before deletion; the
                            // key parameters can then be read from it. This only affects the
                            // GetChanges copy, and the caller's row remains Deleted.
                            row.RejectChanges();
                            //Delete
                            int intResult;
                            intResult = data.ExecuteNonQuery(row, sqlStruct);

                            // Deleting zero rows means no stored row had that key, and this is
                            // raised as a failure.
                            if (intResult == 0)
                            {
                                throw new Sylatro.ExceptionManagement.LogonException("删除没有成功");
                            }
                            break;

                        // Writes all non-key columns. ID, INVENTORYDATE and INVENTORYDEPTID are
                        // used only in the WHERE clause to find the stored row.
                        case DataRowState.Modified:
                            // Update
                            //Define sql statment
                            sqlStruct.SqlString = "UPDATE T_DEPT_INVENTORY SET LEECHDOMNO=:LEECHDOMNO,BATCHSERIAL=:BATCHSERIAL,BUYPRICE=:BUYPRICE,WHOLESALEPRICE=:WHOLESALEPRICE,RETAILPRICE=:RETAILPRICE,EXISTINGSTORAGE=:EXISTINGSTORAGE,FACTSTORAGE=:FACTSTORAGE,PUTPLACE=:PUTPLACE,OPERATORID=:OPERATORID,AUDITINGPERSONID=:AUDITINGPERSONID,MINUSVALUE=:MINUSVALUE,ADJUSTMARK=:ADJUSTMARK WHERE ID=:ID AND INVENTORYDATE=:INVENTORYDATE AND INVENTORYDEPTID=:INVENTORYDEPTID ";
                            // Covers all fifteen placeholders of the statement, including the
                            // three key columns that appear only in the WHERE clause.
                            sqlStruct.ParamFields =
        new ParamField[] {
                                     new ParamField(":INVENTORYDATE","INVENTORYDATE")
                                     , new ParamField(":INVENTORYDEPTID","INVENTORYDEPTID")
                                     , new ParamField(":LEECHDOMNO","LEECHDOMNO")
                                     , new ParamField(":BATCHSERIAL","BATCHSERIAL")
                                     , new ParamField(":BUYPRICE","BUYPRICE")
                                     , new ParamField(":WHOLESALEPRICE","WHOLESALEPRICE")
                                     , new ParamField(":RETAILPRICE","RETAILPRICE")
                                     , new ParamField(":EXISTINGSTORAGE","EXISTINGSTORAGE")
                                     , new ParamField(":FACTSTORAGE","FACTSTORAGE")
                                     , new ParamField(":PUTPLACE","PUTPLACE")
                                     , new ParamField(":OPERATORID","OPERATORID")
                                     , new ParamField(":AUDITINGPERSONID","AUDITINGPERSONID")
                                     , new ParamField(":MINUSVALUE","MINUSVALUE")
                                     , new ParamField(":ADJUSTMARK","ADJUSTMARK")
                                     , new ParamField(":ID","ID")
                    };
                            // Update
                            int intResultM;
                            intResultM = data.ExecuteNonQuery(row, sqlStruct);
                            // Zero updated rows means the key was not found, and this stops
                            // processing of the remaining changed rows.
                            if (intResultM == 0)
                            {
                                throw new LogonException("更新没有成功");
                            }
                            break;
                    }
                }
            }
            catch (Exception exp)
            {
                // Wraps any failure from the loop, including the LogonExceptions raised inside it,
                // once more as a LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Deletes by key every row of the T_DEPT_INVENTORY table in entityData, regardless of
        /// RowState. The key values are read from the rows' current values, so rows already marked
        /// Deleted cannot be read here. updateEntity handles that case by restoring them first.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                // instance SqlStruct
                SqlStruct sqlStruct = new SqlStruct();

                //Define sql statment
                sqlStruct.SqlString = "DELETE FROM T_DEPT_INVENTORY WHERE ID=:ID AND INVENTORYDATE=:INVENTORYDATE AND INVENTORYDEPTID=:INVENTORYDEPTID ";
                sqlStruct.ParamFields =
                new ParamField[] {
                                     new ParamField(":ID","ID")
                                     , new ParamField(":INVENTORYDATE","INVENTORYDATE")
                                     , new ParamField(":INVENTORYDEPTID","INVENTORYDEPTID")
                };
                //Return the data line of deletion
                int intResult;
                foreach (DataRow row in entityData.Tables["T_DEPT_INVENTORY"].Rows)
                {
                    //Delete
                    intResult = data.ExecuteNonQuery(row, sqlStruct);

                    // Any key that matches no stored row stops the loop with an exception. Deletes
                    // for earlier rows have already been issued.
                    if (intResult == 0)
                    {
                        throw new Sylatro.ExceptionManagement.LogonException("删除没有成功");
                    }

                }
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Looks up rows by ID alone and joins them to catalogue data from T_CODEX joined with
        /// T_CODEX_DETAIL; the detail number is exposed as LEECHDOMNO and the trade name as
        /// LEECHDOMNAME. The rows are also joined to T_OFFICE by department. INVENTORYDATE and
        /// INVENTORYDEPTID are not filtered, so an ID used in several stock-takes returns several
        /// rows. A row whose drug or department has no match in the joined tables is left out.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSelect = "";
                //Define sql statment
                strSelect = "SELECT T_DEPT_INVENTORY.ID,T_DEPT_INVENTORY.INVENTORYDATE,T_DEPT_INVENTORY.INVENTORYDEPTID,T_DEPT_INVENTORY.LEECHDOMNO,T_DEPT_INVENTORY.BATCHSERIAL,T_DEPT_INVENTORY.BUYPRICE,T_DEPT_INVENTORY.WHOLESALEPRICE,T_DEPT_INVENTORY.RETAILPRICE,T_DEPT_INVENTORY.EXISTINGSTORAGE,T_DEPT_INVENTORY.FACTSTORAGE,T_DEPT_INVENTORY.PUTPLACE,T_DEPT_INVENTORY.OPERATORID,T_DEPT_INVENTORY.AUDITINGPERSONID,T_DEPT_INVENTORY.MINUSVALUE,T_CODEX.LEECHDOMNAME, T_CODEX.CURRENCYNAME ,T_CODEX.PRODUCTAREA ,T_CODEX.SPECS,T_CODEX.PACK,T_CODEX.UNIT,T_CODEX.PRODUCTAREA,T_CODEX.CHANGERATIO,T_CODEX.BUYPRICE,T_CODEX.WHOLESALEPRICE,T_CODEX.RETAILPRICE,T_OFFICE.OFFICE,T_OFFICE.OFFICETYPE,T_OFFICE.DEPARTMENT,T_DEPT_INVENTORY.ADJUSTMARK from T_DEPT_INVENTORY,  (  select CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO  FROM T_CODEX ,T_CODEX_DETAIL  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  )  T_CODEX  ,T_OFFICE WHERE ID=:ID AND T_DEPT_INVENTORY.LEECHDOMNO=T_CODEX.LEECHDOMNO AND T_DEPT_INVENTORY.INVENTORYDEPTID=T_OFFICE.OFFICEID";
                //Define Entity
                QueryParameterCollection paramCol = new QueryParameterCollection(1);
                // The key is bound as the caller passed it, with no conversion, so its type
                // reaches the data layer unchanged.
                paramCol.Add(":ID", strKeyValue);
                DeptInventoryData deptInventoryData = new DeptInventoryData();
                // A new DeptInventoryData is filled under the table name T_DEPT_INVENTORY, the
                // same typed table the AddNew methods use right after constructing that class.
                data.ExecuteDataset(strSelect, paramCol, deptInventoryData, "T_DEPT_INVENTORY");
                return deptInventoryData;
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Runs the same query as the single-object overload.
        /// </summary>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSelect = "";
                //Define sql statment
                strSelect = "SELECT T_DEPT_INVENTORY.ID,T_DEPT_INVENTORY.INVENTORYDATE,T_DEPT_INVENTORY.INVENTORYDEPTID,T_DEPT_INVENTORY.LEECHDOMNO,T_DEPT_INVENTORY.BATCHSERIAL,T_DEPT_INVENTORY.BUYPRICE,T_DEPT_INVENTORY.WHOLESALEPRICE,T_DEPT_INVENTORY.RETAILPRICE,T_DEPT_INVENTORY.EXISTINGSTORAGE,T_DEPT_INVENTORY.FACTSTORAGE,T_DEPT_INVENTORY.PUTPLACE,T_DEPT_INVENTORY.OPERATORID,T_DEPT_INVENTORY.AUDITINGPERSONID,T_DEPT_INVENTORY.MINUSVALUE,T_CODEX.LEECHDOMNAME,T_CODEX.CURRENCYNAME ,T_CODEX.PRODUCTAREA ,T_CODEX.SPECS,T_CODEX.PACK,T_CODEX.UNIT,T_CODEX.PRODUCTAREA,T_CODEX.CHANGERATIO,T_CODEX.BUYPRICE,T_CODEX.WHOLESALEPRICE,T_CODEX.RETAILPRICE,T_OFFICE.OFFICE,T_OFFICE.OFFICETYPE,T_OFFICE.DEPARTMENT,T_DEPT_INVENTORY.ADJUSTMARK from T_DEPT_INVENTORY,  (  select CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO  FROM T_CODEX ,T_CODEX_DETAIL  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  )  T_CODEX   ,T_OFFICE WHERE ID=:ID AND T_DEPT_INVENTORY.LEECHDOMNO=T_CODEX.LEECHDOMNO AND T_DEPT_INVENTORY.INVENTORYDEPTID=T_OFFICE.OFFICEID";


                //Define Entity
                QueryParameterCollection paramCol = new QueryParameterCollection(1);
                // Only the first element of KeyValue is used and any further elements are ignored.
                // An empty list throws ArgumentOutOfRangeException, and a null list throws
                // NullReferenceException; both are reported as a LogonException.
                paramCol.Add(":ID", KeyValue[0]);
                DeptInventoryData deptInventoryData = new DeptInventoryData();
                data.ExecuteDataset(strSelect, paramCol, deptInventoryData, "T_DEPT_INVENTORY");
                return deptInventoryData;
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 插入医疗库存
        /// </summary>
        /// <param name="PharmacyID">药剂科</param>

        /// <param name="OperatorID"></param>
        public void AddNewMedicStorageInventory(string PharmacyID, string OperatorID)
        {
            // Starts a stock-take for one pharmacy from T_MEDIC_STORAGE. Stock is summed per drug,
            // pharmacy and put place, and one header row is built per group. All rows are then
            // written through insertEntity. No per-batch detail rows are written here;
            // AddNewMedicStorageInventoryAll does both steps.
            string SqlStr = "";

            try
            {

                DataSet dsSource = new DataSet();
                // SUM(A.AMOUNT) becomes EXISTINGSTORAGE per group. For example, two storage rows
                // of one drug at one put place holding 4 and 6 give a single row with 10. The same
                // drug at a second put place gives a separate row. The inner joins drop storage
                // rows whose drug or pharmacy has no match in the catalogue or T_OFFICE.
                SqlStr = "SELECT A.LEECHDOMNO,A.PHARMACYID  INVENTORYDEPTID,SUM(A.AMOUNT)  EXISTINGSTORAGE, A.PUTPLACE,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,  B.CHANGERATIO,B.BUYPRICE,B.WHOLESALEPRICE,B.RETAILPRICE,C.OFFICE "
                + " FROM T_MEDIC_STORAGE A,  "
                + " (  "
                + " select CURRENCYNAME, LEECHDOMCHEMNAME,  "
                + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  "
                + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  "
                + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  "
                + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  "
                + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  "
                + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  "
                + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  "
                + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  "
                + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO  "
                + " FROM T_CODEX ,T_CODEX_DETAIL  "
                + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  "
                + " )  "
                + " B  "
                + " ,T_OFFICE C WHERE A.LEECHDOMNO=B.LEECHDOMNO  "
                + " AND A.PHARMACYID=C.OFFICEID AND A.PHARMACYID=:PHARMACYID GROUP BY A.LEECHDOMNO,A.PHARMACYID,A.PUTPLACE,B.LEECHDOMNAME,B.CURRENCYNAME,B.SPECS,B.PACK,B.UNIT, B.PRODUCTAREA,B.CHANGERATIO,B.BUYPRICE,B.WHOLESALEPRICE,B.RETAILPRICE,C.OFFICE ";
                //定义Entity
                QueryParameterCollection paramCol = new QueryParameterCollection(1);
                paramCol.Add(":PHARMACYID", PharmacyID);
                data.ExecuteDataset(SqlStr, paramCol, dsSource, "T_DEPT_INVENTORY");
                // An empty result stops the operation before anything is inserted.
                if (dsSource.Tables["T_DEPT_INVENTORY"].Rows.Count <= 0) throw new Exception("当前盘点部门没有任何库存信息!");

                // The first argument acts as the format string and has no placeholders, so nowDate
                // is DateTime.Now in the current culture's default text form and the second
                // argument is not used. Every row gets this same text, which keeps the whole
                // stock-take on one INVENTORYDATE.
                string nowDate = string.Format(System.DateTime.Now.ToString(), "YYYY-MM-DD HH:MM:SS");
                DeptInventoryData deptInventoryData = new DeptInventoryData();
                // IDs restart at 1 for every stock-take: three groups give IDs 1, 2 and 3. An ID
                // is therefore unique only together with the department and date.
                int nindex = 1;
                foreach (DataRow row in dsSource.Tables["T_DEPT_INVENTORY"].Rows)
                {
                    // NewRow follows the typed DeptInventoryData schema, so the row also holds
                    // display columns such as LEECHDOMNAME and OFFICE. insertEntity writes only
                    // the fifteen table columns.
                    DataRow dr = deptInventoryData.Tables["T_DEPT_INVENTORY"].NewRow();
                    dr["ID"] = nindex++;
                    dr["LEECHDOMNO"] = row["LEECHDOMNO"];
                    dr["INVENTORYDEPTID"] = row["INVENTORYDEPTID"];
                    dr["EXISTINGSTORAGE"] = row["EXISTINGSTORAGE"];
                    dr["PUTPLACE"] = row["PUTPLACE"];
                    dr["LEECHDOMNAME"] = row["LEECHDOMNAME"];
                    dr["PRODUCTAREA"] = row["PRODUCTAREA"];
                    dr["SPECS"] = row["SPECS"];
                    dr["PACK"] = row["PACK"];
                    dr["UNIT"] = row["UNIT"];
                    dr["CHANGERATIO"] = row["CHANGERATIO"];
                    dr["BUYPRICE"] = row["BUYPRICE"];
                    dr["WHOLESALEPRICE"] = row["WHOLESALEPRICE"];
                    dr["RETAILPRICE"] = row["RETAILPRICE"];
                    dr["OFFICE"] = row["OFFICE"];
                    dr["INVENTORYDATE"] = nowDate;
                    // Batch and auditor are left empty. Counted amount, difference and ADJUSTMARK
                    // start at 0. UpdateInvertory and AuditSaveInvertory fill these in later, and
                    // FindNotAuditInvertory selects rows in state 0.
                    dr["BATCHSERIAL"] = "";
                    dr["FACTSTORAGE"] = "0";
                    dr["OPERATORID"] = OperatorID;
                    dr["AUDITINGPERSONID"] = "";
                    dr["MINUSVALUE"] = "0";
                    dr["ADJUSTMARK"] = "0";

                    deptInventoryData.Tables["T_DEPT_INVENTORY"].Rows.Add(dr);
                }

                // Rows are inserted in ID order. If one fails, the rows before it have already
                // been sent.
                insertEntity(deptInventoryData);
            }
            catch (Exception exp)
            {
                // An exception from insertEntity is already a LogonException and is wrapped once
                // more here.
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 插入医疗库存
        /// </summary>
        /// <param name="PharmacyID">药剂科</param>

        /// <param name="OperatorID"></param>
        public void AddNewMedicStorageInventoryAll(string PharmacyID, string OperatorID)
        {
            // Builds and inserts the same header rows as AddNewMedicStorageInventory. It then
            // reads per-batch stock from T_MEDIC_STORAGE and writes one detail record per batch
            // through DeptInventoryDetaillDAO, each holding the ID of its drug's header row. Each
            // stage is logged under the pharmacy ID.
            string SqlStr = "";


            // The logger is created before the try block, so a failure here is not converted into
            // a LogonException.
            LogService log = LogService.Createinstance("HisServer");
            try
            {
                log.Info(PharmacyID + "开始新增盘点主表");

                DataSet dsSource = new DataSet();
                // Uses the same grouped query as AddNewMedicStorageInventory: one row per drug,
                // pharmacy and put place, with summed amount.
                SqlStr = "SELECT A.LEECHDOMNO,A.PHARMACYID  INVENTORYDEPTID,SUM(A.AMOUNT)  EXISTINGSTORAGE, A.PUTPLACE,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT,  B.CHANGERATIO,B.BUYPRICE,B.WHOLESALEPRICE,B.RETAILPRICE,C.OFFICE "
                + " FROM T_MEDIC_STORAGE A,  "
                + " (  "
                + " select CURRENCYNAME, LEECHDOMCHEMNAME,  "
                + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  "
                + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  "
                + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  "
                + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  "
                + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  "
                + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  "
                + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  "
                + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  "
                + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO  "
                + " FROM T_CODEX ,T_CODEX_DETAIL  "
                + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  "
                + " )  "
                + " B  "
                + " ,T_OFFICE C WHERE A.LEECHDOMNO=B.LEECHDOMNO  "
                + " AND A.PHARMACYID=C.OFFICEID AND A.PHARMACYID=:PHARMACYID GROUP BY A.LEECHDOMNO,A.PHARMACYID,A.PUTPLACE,B.LEECHDOMNAME,B.CURRENCYNAME,B.SPECS,B.PACK,B.UNIT, B.PRODUCTAREA,B.CHANGERATIO,B.BUYPRICE,B.WHOLESALEPRICE,B.RETAILPRICE,C.OFFICE ";


                //定义Entity
                QueryParameterCollection paramCol = new QueryParameterCollection(1);
                paramCol.Add(":PHARMACYID", PharmacyID);
                data.ExecuteDataset(SqlStr, paramCol, dsSource, "T_DEPT_INVENTORY");
                // An empty header result stops the method before any log of counts or any insert.
                if (dsSource.Tables["T_DEPT_INVENTORY"].Rows.Count <= 0) throw new Exception("当前盘点部门没有任何库存信息!");

                // Default text form of the current time, as in AddNewMedicStorageInventory. The
                // detail rows parse this same text back with Convert.ToDateTime, so header and
                // detail rows carry the same moment to the second.
                string nowDate = string.Format(System.DateTime.Now.ToString(), "YYYY-MM-DD HH:MM:SS");
                DeptInventoryData deptInventoryData = new DeptInventoryData();
                int nindex = 1;

                log.Info(PharmacyID + "新增盘点主表，盘点主表查询到的记录数：" + dsSource.Tables["T_DEPT_INVENTORY"].Rows.Count);

                DataRow dr;
                foreach (DataRow row in dsSource.Tables["T_DEPT_INVENTORY"].Rows)
                {
                    dr = deptInventoryData.Tables["T_DEPT_INVENTORY"].NewRow();
                    // Numbering starts at 1 again. The detail step below finds these IDs by
                    // department and drug number.
                    dr["ID"] = nindex++;
                    dr["LEECHDOMNO"] = row["LEECHDOMNO"];
                    dr["INVENTORYDEPTID"] = row["INVENTORYDEPTID"];
                    dr["EXISTINGSTORAGE"] = row["EXISTINGSTORAGE"];
                    dr["PUTPLACE"] = row["PUTPLACE"];
                    dr["LEECHDOMNAME"] = row["LEECHDOMNAME"];
                    dr["PRODUCTAREA"] = row["PRODUCTAREA"];
                    dr["SPECS"] = row["SPECS"];
                    dr["PACK"] = row["PACK"];
                    dr["UNIT"] = row["UNIT"];
                    dr["CHANGERATIO"] = row["CHANGERATIO"];
                    dr["BUYPRICE"] = row["BUYPRICE"];
                    dr["WHOLESALEPRICE"] = row["WHOLESALEPRICE"];
                    dr["RETAILPRICE"] = row["RETAILPRICE"];
                    dr["OFFICE"] = row["OFFICE"];
                    dr["INVENTORYDATE"] = nowDate;
                    dr["BATCHSERIAL"] = "";
                    dr["FACTSTORAGE"] = "0";
                    dr["OPERATORID"] = OperatorID;
                    dr["AUDITINGPERSONID"] = "";
                    dr["MINUSVALUE"] = "0";
                    dr["ADJUSTMARK"] = "0";
                    deptInventoryData.Tables["T_DEPT_INVENTORY"].Rows.Add(dr);
                }

                log.Info(PharmacyID + "新增盘点主表，盘点主表数据组织完成");
                // Header rows are written before the detail query runs, so a failure in the detail
                // step comes after these inserts were issued.
                insertEntity(deptInventoryData);
                log.Info(PharmacyID + "新增盘点主表，盘点主表数据写入数据库完成");

                #region 添加明细表
                // The first half returns every batch with a positive AMOUNT. The second half adds
                // zero-amount batches, but only the one with the highest BATCHSERIAL per drug.
                // Example: batches B1 (5), B2 (0) and B3 (0) of one drug give B1 and B3. This
                // query joins only T_CODEX_DETAIL, not T_CODEX or T_OFFICE.
                SqlStr = "SELECT A.LEECHDOMNO,A.PHARMACYID  INVENTORYDEPTID,A.AMOUNT EXISTINGSTORAGE ,A.BATCHSERIAL, A.PUTPLACE,A.BUYPRICE,A.WHOLESALEPRICE,B.RETAILPRICE "
                    + " FROM T_MEDIC_STORAGE A,T_CODEX_DETAIL B "
                    + " WHERE A.LEECHDOMNO=B.LEECHDOMDETAILNO  "
                    + " AND A.PHARMACYID=:PHARMACYID AND A.AMOUNT > 0 ";
                SqlStr += " UNION ALL ";
                SqlStr += "SELECT A.LEECHDOMNO,A.PHARMACYID  INVENTORYDEPTID,A.AMOUNT EXISTINGSTORAGE ,A.BATCHSERIAL, A.PUTPLACE,A.BUYPRICE,A.WHOLESALEPRICE,B.RETAILPRICE "
                    + " FROM T_MEDIC_STORAGE A,T_CODEX_DETAIL B "
                    + " WHERE A.LEECHDOMNO=B.LEECHDOMDETAILNO  "
                    + " AND A.PHARMACYID=:PHARMACYID "
                    + " AND A.AMOUNT = 0 "
                    + " AND (A.LEECHDOMNO,A.BATCHSERIAL) IN (SELECT AA.LEECHDOMNO,MAX(AA.BATCHSERIAL) FROM T_MEDIC_STORAGE AA "
                    + " WHERE AA.PHARMACYID=:PHARMACYID AND AA.AMOUNT = 0 GROUP BY AA.LEECHDOMNO)";

                //定义Entity
                paramCol = new QueryParameterCollection(1);
                // The SQL uses :PHARMACYID in three places while one parameter of that name is
                // added.
                paramCol.Add(":PHARMACYID", PharmacyID);

                log.Info(PharmacyID + "开始新增盘点明细表");
                // Fills a second table in dsSource next to the grouped header result, so both
                // results sit in one DataSet.
                data.ExecuteDataset(SqlStr, paramCol, dsSource, "T_DEPT_INVENTORY_DETAIL");
                // An empty detail result raises an error even though the header rows are already
                // inserted.
                if (dsSource.Tables["T_DEPT_INVENTORY_DETAIL"].Rows.Count <= 0) throw new Exception("当前盘点部门没有任何库存信息!");

                DeptInventoryDetaillData deptInventoryDetaillData = null;
                EntityList<DeptInventoryDetaillData> deptInventoryDetaillDataList = new EntityList<DeptInventoryDetaillData>();

                log.Info(PharmacyID + "新增盘点明细表，查询到的记录数：" + dsSource.Tables["T_DEPT_INVENTORY_DETAIL"].Rows.Count);
                foreach (DataRow row in dsSource.Tables["T_DEPT_INVENTORY_DETAIL"].Rows)
                {


                    deptInventoryDetaillData = new DeptInventoryDetaillData();

                    // The filter finds the header row with the same department and drug. When the
                    // drug had rows at several put places, several header rows match.
                    string strfe = "INVENTORYDEPTID = '" + PharmacyID + "' and LEECHDOMNO = '" + row["LEECHDOMNO"] + "'";

                    // Tables[0] is expected to be the T_DEPT_INVENTORY table filled above. When
                    // several rows match, the first row Select returns supplies the ID for every
                    // batch of that drug.
                    DataRow[] drr = deptInventoryData.Tables[0].Select(strfe);

                    // Batches without a header row are skipped, for example when the header
                    // query's joins to T_CODEX or T_OFFICE dropped that drug.
                    if (drr == null || drr.Length == 0) { continue; }

                    string dfxID = drr[0]["ID"].ToString();

                    deptInventoryDetaillData.Id = dfxID;
                    deptInventoryDetaillData.Leechdomno = row["LEECHDOMNO"].ToString();
                    deptInventoryDetaillData.Inventorydeptid = row["INVENTORYDEPTID"].ToString();
                    // Book and counted amount both start at the batch's stored AMOUNT with a
                    // difference of 0. Header rows instead start with FACTSTORAGE 0. An empty or
                    // DBNull amount makes Convert.ToDecimal throw and aborts the detail step.
                    deptInventoryDetaillData.Existingstorage = Convert.ToDecimal(row["EXISTINGSTORAGE"].ToString());
                    deptInventoryDetaillData.Factstorage = Convert.ToDecimal(row["EXISTINGSTORAGE"].ToString());
                    deptInventoryDetaillData.Minusvalue = new Decimal(0);
                    deptInventoryDetaillData.Putplace = row["PUTPLACE"].ToString();
                    // Buy and wholesale prices come from the storage batch, while the retail price
                    // comes from T_CODEX_DETAIL. A DBNull price makes Convert.ToDecimal throw
                    // InvalidCastException.
                    deptInventoryDetaillData.Buyprice = Convert.ToDecimal(row["BUYPRICE"]);
                    deptInventoryDetaillData.Wholesaleprice = Convert.ToDecimal(row["WHOLESALEPRICE"]);
                    deptInventoryDetaillData.Retailprice = Convert.ToDecimal(row["RETAILPRICE"]);
                    deptInventoryDetaillData.Batchserial = row["BATCHSERIAL"].ToString();
                    // Parses nowDate back with the current culture, matching the text stored in
                    // the header rows.
                    deptInventoryDetaillData.Inventorydate = Convert.ToDateTime(nowDate);
                    deptInventoryDetaillData.Adjustmark = 0;
                    deptInventoryDetaillDataList.Add(deptInventoryDetaillData);
                }
                log.Info(PharmacyID + "盘点明细表,数据组织完成，明细记录：" + deptInventoryDetaillDataList.Count);
                DeptInventoryDetaillDAO deptInventoryDetaillDAO = new DeptInventoryDetaillDAO(data);
                // The whole list goes to the detail DAO in one call. That DAO shares this
                // instance's data object.
                deptInventoryDetaillDAO.Insert(deptInventoryDetaillDataList);
                log.Info(PharmacyID + "盘点明细表,写入完成");
                #endregion
            }
            catch (Exception exp)
            {
                // Wraps failures from any stage, including the detail insert, as one
                // LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }


        /// <summary>
        /// 插入药剂科盘点库存
        /// </summary>
        /// <param name="DrugstoreID">药剂库</param>

        /// <param name="OperatorID"></param>
        public void AddNewTwoStorageInventory(string DrugstoreID, string OperatorID)
        {
            // Starts a stock-take for one drugstore from T_TWO_STORAGE, grouped like the pharmacy
            // version. Here the query itself numbers the rows and fills DeptInventoryData
            // directly; the loaded rows are then edited and inserted. No detail rows are written.
            try
            {

                // In the SQL, row_number() over() produces IDs 1..n in the order the grouped rows
                // come back. CURRENT TIMESTAMP fills INVENTORYDATE only until the loop below
                // overwrites it with the client time.
                string SqlStr, nowDate;
                //定义sql语句
                SqlStr = "SELECT row_number()over()  ID ,CURRENT TIMESTAMP  INVENTORYDATE,A.LEECHDOMNO,A.DRUGSTOREID  INVENTORYDEPTID,SUM(A.AMOUNT) EXISTINGSTORAGE,  A.PUTPLACE,B.LEECHDOMNAME,B.CURRENCYNAME ,B.PRODUCTAREA , B.SPECS,B.PACK,B.UNIT,  B.CHANGERATIO,B.BUYPRICE,B.WHOLESALEPRICE,B.RETAILPRICE,C.OFFICE  "
                + " FROM T_TWO_STORAGE A,  "
                + " (  "
                + " select CURRENCYNAME, LEECHDOMCHEMNAME,  "
                + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  "
                + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  "
                + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  "
                + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  "
                + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  "
                + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  "
                + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  "
                + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  "
                + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO  "
                + " FROM T_CODEX ,T_CODEX_DETAIL  "
                + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  "
                + " )  "
                + " B  "
                + " ,T_OFFICE C  "
                + " WHERE A.LEECHDOMNO=B.LEECHDOMNO  "
                + " AND A.DRUGSTOREID=C.OFFICEID AND A.DRUGSTOREID=:DRUGSTOREID  "
                + " GROUP BY A.LEECHDOMNO,A.DRUGSTOREID,A.PUTPLACE,B.LEECHDOMNAME,B.CURRENCYNAME , B.SPECS,B.PACK,B.UNIT, B.PRODUCTAREA,B.CHANGERATIO,B.BUYPRICE,B.WHOLESALEPRICE,B.RETAILPRICE,C.OFFICE  ";

                //定义Entity
                DeptInventoryData deptInventoryData = new DeptInventoryData();
                QueryParameterCollection paramCol = new QueryParameterCollection(1);
                paramCol.Add(":DRUGSTOREID", DrugstoreID);
                // The result goes straight into the typed T_DEPT_INVENTORY table. Columns the
                // query does not return, such as BATCHSERIAL and FACTSTORAGE, are set in the loop.
                data.ExecuteDataset(SqlStr, paramCol, deptInventoryData, "T_DEPT_INVENTORY");

                //如果查询获得的信息表为空返回异常信息
                if (deptInventoryData.Tables["T_DEPT_INVENTORY"].Rows.Count <= 0) throw new Exception("当前盘点部门没有任何库存信息!");

                //准备更新数据
                nowDate = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                // nowDate here is written as yyyy-MM-dd HH:mm:ss with a 24-hour clock, unlike the
                // AddNew methods that use the default text form. Every row gets the same value.
                foreach (DataRow row in deptInventoryData.Tables["T_DEPT_INVENTORY"].Rows)
                {
                    // BeginEdit and EndEdit group each row's changes. Whatever RowState results
                    // does not matter, because insertEntity ignores it.
                    row.BeginEdit();
                    row["INVENTORYDATE"] = nowDate;
                    row["BATCHSERIAL"] = "";
                    row["FACTSTORAGE"] = "0";
                    row["OPERATORID"] = OperatorID;
                    row["AUDITINGPERSONID"] = "";
                    row["MINUSVALUE"] = "0";
                    row["ADJUSTMARK"] = "0";
                    // OFFICEAMOUNT is set on the typed row but is not among the columns
                    // insertEntity writes. The assignment throws if DeptInventoryData has no such
                    // column.
                    row["OFFICEAMOUNT"] = 0;
                    row.EndEdit();
                }

                //更新
                insertEntity(deptInventoryData);
            }
            catch (Exception ex)
            {
                // Any failure, including an empty result, leaves as a LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Runs the same header step as AddNewTwoStorageInventory, then writes detail rows per
        /// T_TWO_STORAGE batch through DeptInventoryDetaillDAO, linked to the header by department
        /// and drug. Unlike AddNewMedicStorageInventoryAll, it logs nothing and keeps the detail
        /// result in deptInventoryData as a second table.
        /// </summary>
        public void AddNewTwoStorageInventoryAll(string DrugstoreID, string OperatorID)
        {
            try
            {
                string SqlStr, nowDate;
                //定义sql语句
                SqlStr = "SELECT row_number()over()  ID ,CURRENT TIMESTAMP  INVENTORYDATE,A.LEECHDOMNO,A.DRUGSTOREID  INVENTORYDEPTID,SUM(A.AMOUNT) EXISTINGSTORAGE,  A.PUTPLACE,B.LEECHDOMNAME,B.CURRENCYNAME ,B.PRODUCTAREA , B.SPECS,B.PACK,B.UNIT,  B.CHANGERATIO,B.BUYPRICE,B.WHOLESALEPRICE,B.RETAILPRICE,C.OFFICE  "
                + " FROM T_TWO_STORAGE A,  "
                + " (  "
                + " select CURRENCYNAME, LEECHDOMCHEMNAME,  "
                + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  "
                + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  "
                + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  "
                + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  "
                + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  "
                + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  "
                + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  "
                + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  "
                + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO  "
                + " FROM T_CODEX ,T_CODEX_DETAIL  "
                + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  "
                + " )  "
                + " B  "
                + " ,T_OFFICE C  "
                + " WHERE A.LEECHDOMNO=B.LEECHDOMNO  "
                + " AND A.DRUGSTOREID=C.OFFICEID AND A.DRUGSTOREID=:DRUGSTOREID  "
                + " GROUP BY A.LEECHDOMNO,A.DRUGSTOREID,A.PUTPLACE,B.LEECHDOMNAME,B.CURRENCYNAME , B.SPECS,B.PACK,B.UNIT, B.PRODUCTAREA,B.CHANGERATIO,B.BUYPRICE,B.WHOLESALEPRICE,B.RETAILPRICE,C.OFFICE  ";

                //定义Entity
                DeptInventoryData deptInventoryData = new DeptInventoryData();
                QueryParameterCollection paramCol = new QueryParameterCollection(1);
                paramCol.Add(":DRUGSTOREID", DrugstoreID);
                data.ExecuteDataset(SqlStr, paramCol, deptInventoryData, "T_DEPT_INVENTORY");

                //如果查询获得的信息表为空返回异常信息
                if (deptInventoryData.Tables["T_DEPT_INVENTORY"].Rows.Count <= 0) throw new Exception("当前盘点部门没有任何库存信息!");

                //准备更新数据
                nowDate = string.Format(System.DateTime.Now.ToString(), "YYYY-MM-DD HH:MM:SS");
                // nowDate uses the default text form here. Header rows store that text and detail
                // rows store it parsed back to DateTime, so both hold the same second.
                foreach (DataRow row in deptInventoryData.Tables["T_DEPT_INVENTORY"].Rows)
                {
                    row.BeginEdit();
                    row["INVENTORYDATE"] = nowDate;
                    row["BATCHSERIAL"] = "";
                    row["FACTSTORAGE"] = "0";
                    row["OPERATORID"] = OperatorID;
                    row["AUDITINGPERSONID"] = "";
                    row["MINUSVALUE"] = "0";
                    row["ADJUSTMARK"] = "0";
                    row["OFFICEAMOUNT"] = 0;
                    row.EndEdit();
                }

                //表增加数据
                insertEntity(deptInventoryData);

                // Positive-amount batches plus, per drug, the zero-amount batch with the highest
                // BATCHSERIAL. Example: drug X with batches 01 (3), 02 (0) and 03 (0) yields 01
                // and 03.
                string strsql;

                //定义sql语句

                strsql = "SELECT A.LEECHDOMNO,A.DRUGSTOREID  INVENTORYDEPTID,A.AMOUNT EXISTINGSTORAGE,A.BATCHSERIAL,"
                + " A.PUTPLACE,A.BUYPRICE,A.WHOLESALEPRICE,B.RETAILPRICE "
                + " FROM T_TWO_STORAGE A,T_CODEX_DETAIL B"
                + " WHERE A.LEECHDOMNO=B.LEECHDOMDETAILNO AND A.DRUGSTOREID=:DRUGSTOREID AND A.AMOUNT >0 "
                + " ";

                strsql += " UNION ALL ";
                strsql += "SELECT A.LEECHDOMNO,A.DRUGSTOREID  INVENTORYDEPTID,A.AMOUNT EXISTINGSTORAGE,A.BATCHSERIAL,"
                + " A.PUTPLACE,A.BUYPRICE,A.WHOLESALEPRICE,B.RETAILPRICE "
                + " FROM T_TWO_STORAGE A,T_CODEX_DETAIL B"
                + " WHERE A.LEECHDOMNO=B.LEECHDOMDETAILNO AND A.DRUGSTOREID=:DRUGSTOREID AND A.AMOUNT = 0 "
                + " AND (A.LEECHDOMNO,A.BATCHSERIAL) IN (SELECT AA.LEECHDOMNO,MAX(AA.BATCHSERIAL) FROM T_TWO_STORAGE AA "
                + " WHERE AA.DRUGSTOREID=:DRUGSTOREID AND AA.AMOUNT = 0  GROUP BY AA.LEECHDOMNO )";

                //定义Entity

                paramCol = new QueryParameterCollection(1);
                paramCol.Add(":DRUGSTOREID", DrugstoreID);
                // Adds T_DEPT_INVENTORY_DETAIL to the same DataSet that holds the header rows.
                // Tables[0] below is expected to remain the header table.
                data.ExecuteDataset(strsql, paramCol, deptInventoryData, "T_DEPT_INVENTORY_DETAIL");

                //如果查询获得的信息表为空返回异常信息
                if (deptInventoryData.Tables["T_DEPT_INVENTORY_DETAIL"].Rows.Count <= 0) throw new Exception("当前盘点部门没有任何库存信息!");
                DeptInventoryDetaillData deptIventoryDetaillData = null;

                EntityList<DeptInventoryDetaillData> deptIventoryDetaillDataList = new EntityList<DeptInventoryDetaillData>();

                foreach (DataRow row in deptInventoryData.Tables["T_DEPT_INVENTORY_DETAIL"].Rows)
                {
                    deptIventoryDetaillData = new DeptInventoryDetaillData();
                    // Finds the header row of this drug in this drugstore. With several put
                    // places, several header rows match.
                    string strfe = "INVENTORYDEPTID = '" + DrugstoreID + "' and LEECHDOMNO = '" + row["LEECHDOMNO"] + "'";

                    DataRow[] drr = deptInventoryData.Tables[0].Select(strfe);

                    // Batches whose drug has no header row are skipped silently.
                    if (drr == null || drr.Length == 0) { continue; }

                    // The first row Select returns supplies the header ID for the batch.
                    string dfxID = drr[0]["ID"].ToString();

                    deptIventoryDetaillData.Id = dfxID;
                    deptIventoryDetaillData.Leechdomno = row["LEECHDOMNO"].ToString();
                    deptIventoryDetaillData.Inventorydeptid = row["INVENTORYDEPTID"].ToString();
                    // Book and counted amount both start at the stored batch amount, with a
                    // difference of 0.
                    deptIventoryDetaillData.Existingstorage = Convert.ToDecimal(row["EXISTINGSTORAGE"].ToString());
                    deptIventoryDetaillData.Factstorage = Convert.ToDecimal(row["EXISTINGSTORAGE"].ToString());
                    deptIventoryDetaillData.Minusvalue = new Decimal(0);
                    deptIventoryDetaillData.Putplace = row["PUTPLACE"].ToString();
                    deptIventoryDetaillData.Buyprice = Convert.ToDecimal(row["BUYPRICE"]);
                    deptIventoryDetaillData.Wholesaleprice = Convert.ToDecimal(row["WHOLESALEPRICE"]);
                    deptIventoryDetaillData.Retailprice = Convert.ToDecimal(row["RETAILPRICE"]);
                    deptIventoryDetaillData.Batchserial = row["BATCHSERIAL"].ToString();
                    deptIventoryDetaillData.Inventorydate = Convert.ToDateTime(nowDate);
                    deptIventoryDetaillData.Adjustmark = 0;
                    deptIventoryDetaillDataList.Add(deptIventoryDetaillData);
                }
                DeptInventoryDetaillDAO deptInventoryDetaillDAO = new DeptInventoryDetaillDAO(data);
                // Sends all detail rows in one call through a DAO that shares this instance's data
                // object.
                deptInventoryDetaillDAO.Insert(deptIventoryDetaillDataList);
            }
            catch (Exception ex)
            {
                // Wraps the failure of either the header or the detail step.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 插入库存盘点
        /// </summary>
        /// <param name="DrugstoreID">药剂库</param>

        /// <param name="OperatorID"></param>
        public void AddNewCountStorageInventory(string DrugstoreID, string OperatorID)
        {
            // Starts a stock-take from T_COUNT_STORAGE for one drugstore. The query does not group
            // or sum, so each storage row becomes its own header row, and two rows of the same
            // drug get two IDs.
            try
            {
                string SqlStr, nowDate;
                DataSet dsSource = new DataSet();
                //定义sql语句
                SqlStr = "SELECT A.LEECHDOMNO,A.DRUGSTOREID  INVENTORYDEPTID,A.AMOUNT  EXISTINGSTORAGE, A.PUTPLACE,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT, B.PRODUCTAREA,B.CHANGERATIO,B.BUYPRICE,B.WHOLESALEPRICE,B.RETAILPRICE,C.OFFICE "
                    + " FROM T_COUNT_STORAGE A,  "
                    + " (  "
                    + " select CURRENCYNAME, LEECHDOMCHEMNAME,  "
                    + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  "
                    + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  "
                    + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  "
                    + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  "
                    + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  "
                    + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  "
                    + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  "
                    + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  "
                    + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO  "
                    + " FROM T_CODEX ,T_CODEX_DETAIL  "
                    + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  "
                    + " )  "
                    + " B  "
                    + " ,T_OFFICE C WHERE A.LEECHDOMNO=B.LEECHDOMNO  "
                    + " AND A.DRUGSTOREID=C.OFFICEID AND A.DRUGSTOREID=:DRUGSTOREID ";



                //定义Entity
                QueryParameterCollection paramCol = new QueryParameterCollection(1);
                paramCol.Add(":DRUGSTOREID", DrugstoreID);
                // Fills a separate DataSet; header rows are then copied into a typed
                // DeptInventoryData so that only its schema reaches insertEntity.
                data.ExecuteDataset(SqlStr, paramCol, dsSource, "T_DEPT_INVENTORY");
                // No storage rows for the drugstore stops the method before any insert.
                if (dsSource.Tables["T_DEPT_INVENTORY"].Rows.Count <= 0) throw new Exception("当前盘点部门没有任何库存信息!");

                // Default text form of the current time, shared by every row of this stock-take.
                nowDate = string.Format(System.DateTime.Now.ToString(), "YYYY-MM-DD HH:MM:SS");
                DeptInventoryData deptInventoryData = new DeptInventoryData();
                // IDs count from 1 in the order the query returned the storage rows.
                int nindex = 1;
                foreach (DataRow row in dsSource.Tables["T_DEPT_INVENTORY"].Rows)
                {
                    DataRow dr = deptInventoryData.Tables["T_DEPT_INVENTORY"].NewRow();
                    dr["ID"] = nindex++;
                    dr["LEECHDOMNO"] = row["LEECHDOMNO"];
                    dr["INVENTORYDEPTID"] = row["INVENTORYDEPTID"];
                    dr["EXISTINGSTORAGE"] = row["EXISTINGSTORAGE"];
                    dr["PUTPLACE"] = row["PUTPLACE"];
                    dr["LEECHDOMNAME"] = row["LEECHDOMNAME"];
                    dr["PRODUCTAREA"] = row["PRODUCTAREA"];
                    dr["SPECS"] = row["SPECS"];
                    dr["PACK"] = row["PACK"];
                    dr["UNIT"] = row["UNIT"];
                    dr["CHANGERATIO"] = row["CHANGERATIO"];
                    dr["BUYPRICE"] = row["BUYPRICE"];
                    dr["WHOLESALEPRICE"] = row["WHOLESALEPRICE"];
                    dr["RETAILPRICE"] = row["RETAILPRICE"];
                    dr["OFFICE"] = row["OFFICE"];
                    dr["INVENTORYDATE"] = nowDate;
                    dr["BATCHSERIAL"] = "";
                    dr["FACTSTORAGE"] = "0";
                    dr["OPERATORID"] = OperatorID;
                    dr["AUDITINGPERSONID"] = "";
                    dr["MINUSVALUE"] = "0";
                    dr["ADJUSTMARK"] = "0";

                    deptInventoryData.Tables["T_DEPT_INVENTORY"].Rows.Add(dr);
                }

                // Writes the header rows. This method adds no detail rows.
                insertEntity(deptInventoryData);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 插入库存盘点
        /// </summary>
        /// <param name="DrugstoreID">药剂库</param>

        /// <param name="OperatorID"></param>
        public void AddNewCountStorageInventoryAll(string DrugstoreID, string OperatorID)
        {
            // Builds header rows as in AddNewCountStorageInventory from T_COUNT_STORAGE. The
            // detail rows, however, come from T_LISTDRUG_STORAGE, a different storage table,
            // filtered by the same DrugstoreID.
            try
            {
                string SqlStr, nowDate;
                DataSet dsSource = new DataSet();
                //定义sql语句
                SqlStr = "SELECT A.LEECHDOMNO,A.DRUGSTOREID  INVENTORYDEPTID,A.AMOUNT  EXISTINGSTORAGE, A.PUTPLACE,B.LEECHDOMNAME, B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPECS,B.PACK,B.UNIT, B.PRODUCTAREA,B.CHANGERATIO,B.BUYPRICE,B.WHOLESALEPRICE,B.RETAILPRICE,C.OFFICE "
                    + " FROM T_COUNT_STORAGE A,  "
                    + " (  "
                    + " select CURRENCYNAME, LEECHDOMCHEMNAME,  "
                    + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  "
                    + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  "
                    + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  "
                    + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  "
                    + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  "
                    + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  "
                    + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  "
                    + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  "
                    + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO  "
                    + " FROM T_CODEX ,T_CODEX_DETAIL  "
                    + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  "
                    + " )  "
                    + " B  "
                    + " ,T_OFFICE C WHERE A.LEECHDOMNO=B.LEECHDOMNO  "
                    + " AND A.DRUGSTOREID=C.OFFICEID AND A.DRUGSTOREID=:DRUGSTOREID ";



                //定义Entity
                QueryParameterCollection paramCol = new QueryParameterCollection(1);
                paramCol.Add(":DRUGSTOREID", DrugstoreID);
                data.ExecuteDataset(SqlStr, paramCol, dsSource, "T_DEPT_INVENTORY");
                if (dsSource.Tables["T_DEPT_INVENTORY"].Rows.Count <= 0) throw new Exception("当前盘点部门没有任何库存信息!");

                nowDate = string.Format(System.DateTime.Now.ToString(), "YYYY-MM-DD HH:MM:SS");
                DeptInventoryData deptInventoryData = new DeptInventoryData();
                int nindex = 1;

                DataRow dr;
                foreach (DataRow row in dsSource.Tables["T_DEPT_INVENTORY"].Rows)
                {
                    dr = deptInventoryData.Tables["T_DEPT_INVENTORY"].NewRow();
                    dr["ID"] = nindex++;
                    dr["LEECHDOMNO"] = row["LEECHDOMNO"];
                    dr["INVENTORYDEPTID"] = row["INVENTORYDEPTID"];
                    dr["EXISTINGSTORAGE"] = row["EXISTINGSTORAGE"];
                    dr["PUTPLACE"] = row["PUTPLACE"];
                    dr["LEECHDOMNAME"] = row["LEECHDOMNAME"];
                    dr["PRODUCTAREA"] = row["PRODUCTAREA"];
                    dr["SPECS"] = row["SPECS"];
                    dr["PACK"] = row["PACK"];
                    dr["UNIT"] = row["UNIT"];
                    dr["CHANGERATIO"] = row["CHANGERATIO"];
                    dr["BUYPRICE"] = row["BUYPRICE"];
                    dr["WHOLESALEPRICE"] = row["WHOLESALEPRICE"];
                    dr["RETAILPRICE"] = row["RETAILPRICE"];
                    dr["OFFICE"] = row["OFFICE"];
                    dr["INVENTORYDATE"] = nowDate;
                    dr["BATCHSERIAL"] = "";
                    dr["FACTSTORAGE"] = "0";
                    dr["OPERATORID"] = OperatorID;
                    dr["AUDITINGPERSONID"] = "";
                    dr["MINUSVALUE"] = "0";
                    dr["ADJUSTMARK"] = "0";
                    deptInventoryData.Tables["T_DEPT_INVENTORY"].Rows.Add(dr);
                }


                // Header rows are inserted before the detail rows are read.
                insertEntity(deptInventoryData);
                string strsql;

                //定义sql语句

                strsql = "SELECT A.LEECHDOMNO,A.DRUGSTOREID  INVENTORYDEPTID,A.AMOUNT  EXISTINGSTORAGE,A.BATCHSERIAL, A.PUTPLACE,A.BATCHSERIAL ,A.BUYPRICE,A.WHOLESALEPRICE,B.RETAILPRICE"
                + " FROM T_LISTDRUG_STORAGE A,T_CODEX_DETAIL B WHERE A.LEECHDOMNO=B.LEECHDOMDETAILNO AND A.DRUGSTOREID=:DRUGSTOREID "
                + " AND A.AMOUNT > 0 ";

                strsql += " UNION ALL ";
                strsql += "SELECT A.LEECHDOMNO,A.DRUGSTOREID  INVENTORYDEPTID,A.AMOUNT  EXISTINGSTORAGE,A.BATCHSERIAL, A.PUTPLACE,A.BATCHSERIAL ,A.BUYPRICE,A.WHOLESALEPRICE,B.RETAILPRICE"
                + " FROM T_LISTDRUG_STORAGE A,T_CODEX_DETAIL B WHERE A.LEECHDOMNO=B.LEECHDOMDETAILNO AND A.DRUGSTOREID=:DRUGSTOREID"
                + " AND A.AMOUNT = 0 "
                + " AND (A.LEECHDOMNO,A.BATCHSERIAL) IN (SELECT AA.LEECHDOMNO,MAX(AA.BATCHSERIAL) FROM T_LISTDRUG_STORAGE AA "
                + " WHERE AA.DRUGSTOREID=:DRUGSTOREID AND AA.AMOUNT = 0   GROUP BY AA.LEECHDOMNO )";

                //定义Entity
                paramCol = new QueryParameterCollection(1);
                paramCol.Add(":DRUGSTOREID", DrugstoreID);
                // Adds the detail result as a second table in dsSource.
                data.ExecuteDataset(strsql, paramCol, dsSource, "T_DEPT_INVENTORY_DETAIL");
                // An empty detail result raises an error after the header rows were inserted.
                if (dsSource.Tables["T_DEPT_INVENTORY_DETAIL"].Rows.Count <= 0) throw new Exception("当前盘点部门没有任何库存信息!");

                DeptInventoryDetaillData deptIventoryDetaillData = null;
                EntityList<DeptInventoryDetaillData> deptIventoryDetaillDataList = new EntityList<DeptInventoryDetaillData>();
                foreach (DataRow row in dsSource.Tables["T_DEPT_INVENTORY_DETAIL"].Rows)
                {

                    deptIventoryDetaillData = new DeptInventoryDetaillData();

                    string strfe = "INVENTORYDEPTID = '" + DrugstoreID + "' and LEECHDOMNO = '" + row["LEECHDOMNO"] + "'";

                    // Since T_COUNT_STORAGE may hold several rows per drug, several header rows
                    // can match. The batch takes the ID of the first row Select returns.
                    DataRow[] drr = deptInventoryData.Tables[0].Select(strfe);

                    // Drugs found in T_LISTDRUG_STORAGE but not in the header rows are skipped.
                    if (drr == null || drr.Length == 0) { continue; }

                    string dfxID = drr[0]["ID"].ToString();

                    deptIventoryDetaillData.Id = dfxID;
                    deptIventoryDetaillData.Leechdomno = row["LEECHDOMNO"].ToString();
                    deptIventoryDetaillData.Inventorydeptid = row["INVENTORYDEPTID"].ToString();
                    deptIventoryDetaillData.Existingstorage = Convert.ToDecimal(row["EXISTINGSTORAGE"].ToString());
                    // Counted amount starts equal to the batch amount, so the difference starts at
                    // 0.
                    deptIventoryDetaillData.Factstorage = Convert.ToDecimal(row["EXISTINGSTORAGE"].ToString());
                    deptIventoryDetaillData.Minusvalue = new Decimal(0);
                    deptIventoryDetaillData.Putplace = row["PUTPLACE"].ToString();
                    deptIventoryDetaillData.Buyprice = Convert.ToDecimal(row["BUYPRICE"]);
                    deptIventoryDetaillData.Wholesaleprice = Convert.ToDecimal(row["WHOLESALEPRICE"]);
                    deptIventoryDetaillData.Retailprice = Convert.ToDecimal(row["RETAILPRICE"]);
                    deptIventoryDetaillData.Batchserial = row["BATCHSERIAL"].ToString();
                    deptIventoryDetaillData.Inventorydate = Convert.ToDateTime(nowDate);
                    deptIventoryDetaillData.Adjustmark = 0;
                    deptIventoryDetaillDataList.Add(deptIventoryDetaillData);
                }

                DeptInventoryDetaillDAO deptInventoryDetaillDAO = new DeptInventoryDetaillDAO(data);
                // Inserts the collected detail records in one call.
                deptInventoryDetaillDAO.Insert(deptIventoryDetaillDataList);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 插入物资盘点存储库存信息
        /// </summary>
        /// <param name="DrugstoreID">药剂库ID</param>
        /// <param name="OperatorID">操作员ID</param>
        public void AddNewMaterialCountStorageInventory(string DrugstoreID, string OperatorID)
        {
            // Works like AddNewCountStorageInventory, but the query is limited by a fixed
            // T_CODEX.LEECHDOMCLASS literal. It joins T_CODEX and T_CODEX_DETAIL directly instead
            // of through the derived catalogue table. The name comes from TD.TRADENAME and the
            // prices from T_CODEX_DETAIL, not from the storage row.
            try
            {
                string SqlStr, nowDate;
                DataSet dsSource = new DataSet();
                //定义sql语句
                SqlStr = "SELECT A.LEECHDOMNO,A.DRUGSTOREID  INVENTORYDEPTID,A.AMOUNT  EXISTINGSTORAGE, A.PUTPLACE,TD.TRADENAME  LEECHDOMNAME, CURRENCYNAME ,PRODUCTAREA ,SPECS,PACK,UNIT, CHANGERATIO,TD.BUYPRICE,TD.WHOLESALEPRICE,TD.RETAILPRICE,C.OFFICE "
                    + " FROM T_COUNT_STORAGE A,T_CODEX TC,T_CODEX_DETAIL TD,T_OFFICE C WHERE A.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO"
                    + " AND A.DRUGSTOREID = C.OFFICEID AND A.DRUGSTOREID=:DRUGSTOREID AND TC.LEECHDOMCLASS = '医材'";

                //定义Entity
                QueryParameterCollection paramCol = new QueryParameterCollection();
                // This method builds its collection without a capacity; one parameter is added.
                paramCol.Add(":DRUGSTOREID", DrugstoreID);
                data.ExecuteDataset(SqlStr, paramCol, dsSource, "T_DEPT_INVENTORY");
                // No matching rows of that class stops the method before any insert.
                if (dsSource.Tables["T_DEPT_INVENTORY"].Rows.Count <= 0)
                {
                    throw new Exception("当前盘点部门没有任何库存信息!");
                }
                nowDate = string.Format(System.DateTime.Now.ToString(), "YYYY-MM-DD HH:MM:SS");
                DeptInventoryData deptInventoryData = new DeptInventoryData();
                int nindex = 1;
                foreach (DataRow row in dsSource.Tables["T_DEPT_INVENTORY"].Rows)
                {
                    DataRow dr = deptInventoryData.Tables["T_DEPT_INVENTORY"].NewRow();
                    // IDs count from 1, one per storage row, with no grouping.
                    dr["ID"] = nindex++;
                    dr["LEECHDOMNO"] = row["LEECHDOMNO"];
                    dr["INVENTORYDEPTID"] = row["INVENTORYDEPTID"];
                    dr["EXISTINGSTORAGE"] = row["EXISTINGSTORAGE"];
                    dr["PUTPLACE"] = row["PUTPLACE"];
                    dr["LEECHDOMNAME"] = row["LEECHDOMNAME"];
                    dr["PRODUCTAREA"] = row["PRODUCTAREA"];
                    dr["SPECS"] = row["SPECS"];
                    dr["PACK"] = row["PACK"];
                    dr["UNIT"] = row["UNIT"];
                    dr["CHANGERATIO"] = row["CHANGERATIO"];
                    dr["BUYPRICE"] = row["BUYPRICE"];
                    dr["WHOLESALEPRICE"] = row["WHOLESALEPRICE"];
                    dr["RETAILPRICE"] = row["RETAILPRICE"];
                    dr["OFFICE"] = row["OFFICE"];
                    dr["INVENTORYDATE"] = nowDate;
                    dr["BATCHSERIAL"] = "";
                    dr["FACTSTORAGE"] = "0";
                    dr["OPERATORID"] = OperatorID;
                    dr["AUDITINGPERSONID"] = "";
                    dr["MINUSVALUE"] = "0";
                    dr["ADJUSTMARK"] = "0";

                    deptInventoryData.Tables["T_DEPT_INVENTORY"].Rows.Add(dr);
                }
                // Writes the header rows only.
                insertEntity(deptInventoryData);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 插入物资盘点存储库存信息
        /// </summary>
        /// <param name="DrugstoreID">药剂库ID</param>
        /// <param name="OperatorID">操作员ID</param>
        public void AddNewMaterialCountStorageInventoryAll(string DrugstoreID, string OperatorID)
        {
            // Builds header rows as in AddNewMaterialCountStorageInventory. Detail rows come from
            // T_LISTDRUG_STORAGE restricted to the same class. Every batch is included whatever
            // its AMOUNT, so zero-amount batches are not limited to one per drug as in the other
            // All methods.
            try
            {
                string SqlStr, nowDate;
                DataSet dsSource = new DataSet();
                //定义sql语句
                SqlStr = "SELECT A.LEECHDOMNO,A.DRUGSTOREID  INVENTORYDEPTID,A.AMOUNT  EXISTINGSTORAGE, A.PUTPLACE,TD.TRADENAME  LEECHDOMNAME, CURRENCYNAME ,PRODUCTAREA ,SPECS,PACK,UNIT, CHANGERATIO,TD.BUYPRICE,TD.WHOLESALEPRICE,TD.RETAILPRICE,C.OFFICE "
                    + " FROM T_COUNT_STORAGE A,T_CODEX TC,T_CODEX_DETAIL TD,T_OFFICE C WHERE A.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO"
                    + " AND A.DRUGSTOREID = C.OFFICEID AND A.DRUGSTOREID=:DRUGSTOREID AND TC.LEECHDOMCLASS = '医材'";

                //定义Entity
                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add(":DRUGSTOREID", DrugstoreID);
                data.ExecuteDataset(SqlStr, paramCol, dsSource, "T_DEPT_INVENTORY");
                if (dsSource.Tables["T_DEPT_INVENTORY"].Rows.Count <= 0)
                {
                    throw new Exception("当前盘点部门没有任何库存信息!");
                }
                nowDate = string.Format(System.DateTime.Now.ToString(), "YYYY-MM-DD HH:MM:SS");
                DeptInventoryData deptInventoryData = new DeptInventoryData();
                int nindex = 1;

                DataRow dr;

                foreach (DataRow row in dsSource.Tables["T_DEPT_INVENTORY"].Rows)
                {
                    dr = deptInventoryData.Tables["T_DEPT_INVENTORY"].NewRow();
                    dr["ID"] = nindex++;
                    dr["LEECHDOMNO"] = row["LEECHDOMNO"];
                    dr["INVENTORYDEPTID"] = row["INVENTORYDEPTID"];
                    dr["EXISTINGSTORAGE"] = row["EXISTINGSTORAGE"];
                    dr["PUTPLACE"] = row["PUTPLACE"];
                    dr["LEECHDOMNAME"] = row["LEECHDOMNAME"];
                    dr["PRODUCTAREA"] = row["PRODUCTAREA"];
                    dr["SPECS"] = row["SPECS"];
                    dr["PACK"] = row["PACK"];
                    dr["UNIT"] = row["UNIT"];
                    dr["CHANGERATIO"] = row["CHANGERATIO"];
                    dr["BUYPRICE"] = row["BUYPRICE"];
                    dr["WHOLESALEPRICE"] = row["WHOLESALEPRICE"];
                    dr["RETAILPRICE"] = row["RETAILPRICE"];
                    dr["OFFICE"] = row["OFFICE"];
                    dr["INVENTORYDATE"] = nowDate;
                    dr["BATCHSERIAL"] = "";
                    dr["FACTSTORAGE"] = "0";
                    dr["OPERATORID"] = OperatorID;
                    dr["AUDITINGPERSONID"] = "";
                    dr["MINUSVALUE"] = "0";
                    dr["ADJUSTMARK"] = "0";
                    deptInventoryData.Tables["T_DEPT_INVENTORY"].Rows.Add(dr);
                }


                // Header rows are inserted before the detail query is run.
                insertEntity(deptInventoryData);
                // The detail query joins T_CODEX only to apply the class filter and has no amount
                // condition.
                string strsql;

                //定义sql语句

                strsql = "SELECT A.LEECHDOMNO,A.DRUGSTOREID  INVENTORYDEPTID,A.AMOUNT  EXISTINGSTORAGE,A.BATCHSERIAL, A.PUTPLACE,A.BATCHSERIAL ,A.BUYPRICE,A.WHOLESALEPRICE,B.RETAILPRICE"
                + " FROM T_LISTDRUG_STORAGE A,T_CODEX_DETAIL B,T_CODEX  TC WHERE A.LEECHDOMNO=B.LEECHDOMDETAILNO AND TC.LEECHDOMNO = B.LEECHDOMNO AND A.DRUGSTOREID=:DRUGSTOREID AND TC.LEECHDOMCLASS = '医材'";

                //定义Entity
                paramCol = new QueryParameterCollection();
                paramCol.Add(":DRUGSTOREID", DrugstoreID);
                data.ExecuteDataset(strsql, paramCol, dsSource, "T_DEPT_INVENTORY_DETAIL");
                // An empty detail result raises an error after the header rows are written.
                if (dsSource.Tables["T_DEPT_INVENTORY_DETAIL"].Rows.Count <= 0)
                {
                    throw new Exception("当前盘点部门没有任何库存信息!");
                }

                DeptInventoryDetaillData deptIventoryDetaillData = null;
                EntityList<DeptInventoryDetaillData> deptIventoryDetaillDataList = new EntityList<DeptInventoryDetaillData>();
                foreach (DataRow row in dsSource.Tables["T_DEPT_INVENTORY_DETAIL"].Rows)
                {

                    deptIventoryDetaillData = new DeptInventoryDetaillData();

                    string strfe = "INVENTORYDEPTID = '" + DrugstoreID + "' and LEECHDOMNO = '" + row["LEECHDOMNO"] + "'";

                    // Tables[0] is expected to be the header table. The first matching row's ID is
                    // used for the batch.
                    DataRow[] drr = deptInventoryData.Tables[0].Select(strfe);

                    // Batches whose drug has no header row are skipped.
                    if (drr == null || drr.Length == 0) { continue; }

                    string dfxID = drr[0]["ID"].ToString();

                    deptIventoryDetaillData.Id = dfxID;
                    deptIventoryDetaillData.Leechdomno = row["LEECHDOMNO"].ToString();
                    deptIventoryDetaillData.Inventorydeptid = row["INVENTORYDEPTID"].ToString();
                    deptIventoryDetaillData.Existingstorage = Convert.ToDecimal(row["EXISTINGSTORAGE"].ToString());
                    // Counted amount starts equal to the stored batch amount.
                    deptIventoryDetaillData.Factstorage = Convert.ToDecimal(row["EXISTINGSTORAGE"].ToString());
                    deptIventoryDetaillData.Minusvalue = new Decimal(0);
                    deptIventoryDetaillData.Putplace = row["PUTPLACE"].ToString();
                    deptIventoryDetaillData.Buyprice = Convert.ToDecimal(row["BUYPRICE"]);
                    deptIventoryDetaillData.Wholesaleprice = Convert.ToDecimal(row["WHOLESALEPRICE"]);
                    deptIventoryDetaillData.Retailprice = Convert.ToDecimal(row["RETAILPRICE"]);
                    deptIventoryDetaillData.Batchserial = row["BATCHSERIAL"].ToString();
                    deptIventoryDetaillData.Inventorydate = Convert.ToDateTime(nowDate);
                    deptIventoryDetaillData.Adjustmark = 0;
                    deptIventoryDetaillDataList.Add(deptIventoryDetaillData);
                }

                DeptInventoryDetaillDAO deptInventoryDetaillDAO = new DeptInventoryDetaillDAO(data);
                // Writes all collected detail records in one call.
                deptInventoryDetaillDAO.Insert(deptIventoryDetaillDataList);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 查找没有终审的盘点记录
        /// </summary>
        /// <param name="InventoryDeptID">库房ID</param>
        /// <param name="InventoryDate">盘点时间</param>
        /// <returns></returns>
        public DataSet FindNotAuditInvertory(string InventoryDeptID, string InventoryDate)
        {
            // Returns the rows of one stock-take (department plus date) whose ADJUSTMARK is 0 or
            // 3, the same states CheckEndInventory counts and FindInventoryNo lists as open.
            // Catalogue and office columns are added. The rows are sorted by class, dosage type,
            // spelling code and specs.
            string SqlStr;
            DeptInventoryData deptInventoryData = new DeptInventoryData();
            try
            {
                SqlStr = "SELECT A.ID,A.INVENTORYDATE,A.INVENTORYDEPTID,A.LEECHDOMNO,A.BATCHSERIAL,A.BUYPRICE,A.WHOLESALEPRICE,A.RETAILPRICE,A.EXISTINGSTORAGE,A.FACTSTORAGE,A.PUTPLACE,A.OPERATORID,A.AUDITINGPERSONID,A.MINUSVALUE,A.ADJUSTMARK,B.LEECHDOMNAME,B.LEECHDOMCLASS, B.CURRENCYNAME ,B.PRODUCTAREA ,B.SPELLNO,B.ALIASNO,B.LEECHDOMALIAS,B.CUSTOMNO,B.CODENO,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE,B.BARCODE,B.RECIPROCITY,B.CHANGERATIO,C.OFFICE "
                    + " FROM T_DEPT_INVENTORY A,  "
                    + " (  "
                    + " select CURRENCYNAME, LEECHDOMCHEMNAME,  "
                    + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  "
                    + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  "
                    + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  "
                    + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  "
                    + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  "
                    + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  "
                    + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  "
                    + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  "
                    + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO  "
                    + " FROM T_CODEX ,T_CODEX_DETAIL  "
                    + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  "
                    + " )  "
                    + " B  "
                    + " ,T_OFFICE C WHERE A.LEECHDOMNO=B.LEECHDOMNO  "
                    + " AND A.INVENTORYDEPTID=C.OFFICEID  "
                    + " AND (A.ADJUSTMARK=0 or A.ADJUSTMARK=3) AND A.INVENTORYDEPTID=@INVENTORYDEPTID AND INVENTORYDATE=@INVENTORYDATE  "
                    + "ORDER BY B.LEECHDOMCLASS, B.DOSAGETYPE,B.SPELLNO,B.SPECS";

                QueryParameterCollection paramCol = new QueryParameterCollection(2);
                paramCol.Add("@INVENTORYDEPTID", (object)InventoryDeptID);
                // INVENTORYDATE must equal the stored value, so the text must carry the full time
                // to the second that the AddNew methods stored. An unparsable string throws
                // FormatException before the query runs.
                paramCol.Add("@INVENTORYDATE", Convert.ToDateTime(InventoryDate));
                // Fills the typed T_DEPT_INVENTORY table of a new DeptInventoryData that is
                // returned to the caller.
                data.ExecuteDataset(SqlStr, paramCol, deptInventoryData, "T_DEPT_INVENTORY");
                return deptInventoryData;
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 更新盘点库存数量
        /// </summary>
        /// <param name="Invdata"></param>
        public void UpdateInvertory(DeptInventoryData Invdata)
        {
            // Writes counted amounts back for the rows the caller changed in Invdata.Tables[0].
            // Rows in any other state are ignored.
            string strSql;
            QueryParameterCollection param = null;
            try
            {
                //更新
                int intResult;
                foreach (DataRow row in Invdata.Tables[0].Rows)
                {
                    if (row.RowState == DataRowState.Modified)
                    {
                        // Matches each row on ID, department and date and writes only FACTSTORAGE,
                        // MINUSVALUE and ADJUSTMARK.
                        strSql = "UPDATE T_DEPT_INVENTORY SET FACTSTORAGE=@FACTSTORAGE,MINUSVALUE=@MINUSVALUE,ADJUSTMARK=@ADJUSTMARK WHERE \"ID\"=@IDA AND INVENTORYDEPTID = @INVENTORYDEPTID AND INVENTORYDATE = @INVENTORYDATE ";
                        param = new QueryParameterCollection();
                        param.Add("@FACTSTORAGE", Convert.ToDecimal(row["FACTSTORAGE"]));
                        // The difference is recomputed, not taken from the row: counted 8 against
                        // book 10 stores -2, and counted 12 against 10 stores 2.
                        param.Add("@MINUSVALUE", Convert.ToDecimal(row["FACTSTORAGE"]) - Convert.ToDecimal(row["EXISTINGSTORAGE"]));
                        // ADJUSTMARK is taken from the row, so the caller chooses the state
                        // written, such as 0 or 3.
                        param.Add("@ADJUSTMARK", Convert.ToInt32(row["ADJUSTMARK"]));
                        // The lower-case "id" still resolves, because DataTable column lookup
                        // falls back to a case-insensitive match when no exact name exists.
                        param.Add("@IDA", row["id"]);
                        param.Add("@INVENTORYDEPTID", row["INVENTORYDEPTID"]);
                        // The date is bound as the row holds it, without conversion.
                        param.Add("@INVENTORYDATE", row["INVENTORYDATE"]);
                        intResult = data.ExecuteNonQuery(strSql, param);
                        // Zero updated rows stops the loop. Earlier rows have already been
                        // written.
                        if (intResult == 0)
                        {
                            throw new Sylatro.ExceptionManagement.LogonException("更新没有成功");
                        }
                    }
                }
                // Rows are marked Unchanged only after every update succeeded. After a failure the
                // rows stay Modified, and a repeat call resends all of them, including those
                // already written.
                Invdata.AcceptChanges();
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 更新盘点库存数量
        /// </summary>
        /// <param name="Invdata"></param>
        public void AuditSaveInvertory(DeptInventoryData Invdata)
        {
            // Marks a whole stock-take as audited. Every row with the department and date of the
            // first row of Invdata.Tables[0] gets ADJUSTMARK 1 and that row's AUDITINGPERSONID,
            // whatever its previous ADJUSTMARK, including 2.
            string strSql = null;
            try
            {

                //更新
                strSql = "UPDATE T_DEPT_INVENTORY SET AUDITINGPERSONID=@AUDITINGPERSONID,ADJUSTMARK=1 WHERE INVENTORYDEPTID=@INVENTORYDEPTID AND INVENTORYDATE=@INVENTORYDATE";
                QueryParameterCollection paramCol = new QueryParameterCollection(3);
                // Only the first row is read. An empty table throws IndexOutOfRangeException,
                // reported as a LogonException.
                paramCol.Add("@AUDITINGPERSONID", Invdata.Tables[0].Rows[0]["AUDITINGPERSONID"]);
                paramCol.Add("@INVENTORYDEPTID", Invdata.Tables[0].Rows[0]["INVENTORYDEPTID"]);
                paramCol.Add("@INVENTORYDATE", Invdata.Tables[0].Rows[0]["INVENTORYDATE"]);
                int intResult = data.ExecuteNonQuery(strSql, paramCol);
                // Zero updated rows means no stored stock-take matched that department and date.
                if (intResult == 0)
                {
                    throw new Sylatro.ExceptionManagement.LogonException("更新没有成功");
                }

            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 删除进行中的盘点
        /// </summary>
        /// <param name="InventoryDeptID">库房ID</param>
        /// <param name="InventoryDate">盘点时间</param>
        public void DeleteInvertory(string InventoryDeptID, string InventoryDate)
        {
            // Removes every T_DEPT_INVENTORY row of one stock-take, whatever its ADJUSTMARK.
            // Detail records written by the All methods are not touched by this statement.
            try
            {
                //Define sql statment
                string strSqlDel;
                strSqlDel = "DELETE FROM T_DEPT_INVENTORY WHERE INVENTORYDEPTID=@INVENTORYDEPTID AND INVENTORYDATE=@INVENTORYDATE ";

                QueryParameterCollection paramCol = new QueryParameterCollection(2);
                paramCol.Add("@INVENTORYDEPTID", InventoryDeptID);
                // The date string is parsed with the current culture and must match the stored
                // value exactly.
                paramCol.Add("@INVENTORYDATE", Convert.ToDateTime(InventoryDate));
                int intResult = data.ExecuteNonQuery(strSqlDel, paramCol);
                // Deleting nothing, for example with a wrong date, is raised as a failure.
                if (intResult == 0)
                {
                    throw new Sylatro.ExceptionManagement.LogonException("删除没有成功");
                }
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 获取进行中盘点的时间
        /// </summary>
        /// <param name="InventoryDeptID">库房ID</param>
        /// <returns></returns>
        public string GetEndInventoryDate(string InventoryDeptID)
        {
            // Returns the latest INVENTORYDATE of the department as text, the form in which the
            // other methods here take a date before parsing it with Convert.ToDateTime. ADJUSTMARK
            // is not checked, so the latest stock-take is returned even when already audited.
            try
            {
                string strSql = "SELECT MAX(INVENTORYDATE) INVENTORYDATE FROM T_DEPT_INVENTORY WHERE INVENTORYDEPTID=:INVENTORYDEPTID";
                string strTime;
                QueryParameterCollection paramCol = new QueryParameterCollection(1);
                paramCol.Add("@INVENTORYDEPTID", InventoryDeptID);
                // Converts the scalar result to its string form using the current culture.
                strTime = data.ExecuteScalar(strSql, paramCol).ToString();
                return strTime;
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 检查是否全部终审
        /// </summary>
        /// <param name="InventoryDeptID">库房ID</param>
        /// <param name="InventoryDate">盘点时间</param>
        public bool CheckEndInventory(string InventoryDeptID, string InventoryDate)
        {
            // Returns false while any row of the stock-take still has ADJUSTMARK 0 or 3, and true
            // otherwise. A date with no rows at all also yields true.
            string strSql = "";
            int intChecknum = 0;
            try
            {
                strSql = "SELECT COUNT(*) SL FROM T_DEPT_INVENTORY WHERE (ADJUSTMARK=0 or ADJUSTMARK=3) AND INVENTORYDEPTID=@INVENTORYDEPTID AND INVENTORYDATE=@INVENTORYDATE ";
                QueryParameterCollection paramCol = new QueryParameterCollection(2);
                paramCol.Add("@INVENTORYDEPTID", InventoryDeptID);
                paramCol.Add("@INVENTORYDATE", Convert.ToDateTime(InventoryDate));
                intChecknum = Convert.ToInt32(data.ExecuteScalar(strSql, paramCol));
                // A count of 1 or more means the stock-take is not finished.
                if (intChecknum > 0) return false;

                return true;
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// 检查盘点是否终审
        /// </summary>
        /// <param name="InventoryDeptID">库房ID</param>
        /// <param name="InventoryDate">盘点时间</param>
        public bool CheckInventoryAdjust(string InventoryDeptID, string InventoryDate)
        {
            // Returns true if at least one row of the stock-take has ADJUSTMARK 2, the value
            // UpdateAdjustmark sets, and false otherwise.
            try
            {
                string strSql = "SELECT COUNT(*)  SL FROM T_DEPT_INVENTORY WHERE ADJUSTMARK=2 AND INVENTORYDEPTID=@INVENTORYDEPTID AND INVENTORYDATE=@INVENTORYDATE ";
                int intChecknum;
                QueryParameterCollection paramCol = new QueryParameterCollection(2);
                paramCol.Add("@INVENTORYDEPTID", InventoryDeptID);
                paramCol.Add("@INVENTORYDATE", Convert.ToDateTime(InventoryDate));
                intChecknum = Convert.ToInt32(data.ExecuteScalar(strSql, paramCol));
                if (intChecknum > 0) return true;
                return false;
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }

        }

        /// <summary>
        /// 更新盘点结果产生的数据状态为已调价
        /// </summary>
        /// <param name="leechdomno"></param>
        /// <param name="inventorydeptid"></param>
        /// <param name="inventorydate"></param>
        public int UpdateAdjustmark(string leechdomno, string inventorydeptid, DateTime inventorydate)
        {
            // Sets ADJUSTMARK 2 on the rows of one drug in one stock-take and returns the number
            // of rows changed. A drug stored at several put places has several rows, and all of
            // them change. Unlike most writers here, a count of 0 is returned rather than raised
            // as an error.
            string strSql = "";
            int num = 0;
            try
            {
                strSql = "UPDATE T_DEPT_INVENTORY SET ADJUSTMARK=2 WHERE LEECHDOMNO=@LEECHDOMNO AND INVENTORYDEPTID=@INVENTORYDEPTID AND INVENTORYDATE=@INVENTORYDATE";
                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@LEECHDOMNO", leechdomno);
                paramCol.Add("@INVENTORYDEPTID", inventorydeptid);
                paramCol.Add("@INVENTORYDATE", inventorydate);
                num = data.ExecuteNonQuery(strSql, paramCol);
                return num;
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 根据登录人药剂科查找未终审库存盘点记录
        /// </summary>
        /// <param name="officeID">药剂科ID</param>
        /// <returns></returns>
        public DataSet FindInventoryNo(string officeID)
        {
            // Returns two tables of stock-takes for one office. T_DEPT_INVENTORY_NOAUDIT lists
            // department/date pairs that still have rows with ADJUSTMARK 0 or 3, and
            // T_DEPT_INVENTORY_AUDIT lists pairs with rows at 1 or 2. A stock-take whose rows are
            // in mixed states appears in both.
            string strSql = "";
            string strSql1 = "";
            try
            {
                DataSet dsInventoryNo = new DataSet();
                // GROUP BY reduces the rows to one per department and date, which is then joined
                // to T_OFFICE for its name and type.
                strSql = "SELECT INVENTORYDEPTID,INVENTORYDATE,OFFICE,OFFICETYPE FROM "
                    + " (SELECT INVENTORYDEPTID,INVENTORYDATE"
                    + "  FROM T_DEPT_INVENTORY "
                    + "  WHERE (ADJUSTMARK=0 or ADJUSTMARK=3)"
                    + " GROUP BY INVENTORYDEPTID,INVENTORYDATE"
                    + " ORDER BY "
                    + " INVENTORYDEPTID,INVENTORYDATE DESC) A,"
                    + "  T_OFFICE "
                    + " B "
                    + " WHERE B.OFFICEID=A.INVENTORYDEPTID and A.INVENTORYDEPTID =@OFFICEID ";

                strSql1 = "SELECT INVENTORYDEPTID,INVENTORYDATE,OFFICE,OFFICETYPE FROM "
                    + " (SELECT INVENTORYDEPTID,INVENTORYDATE"
                    + "  FROM T_DEPT_INVENTORY "
                    + "  WHERE ADJUSTMARK=1 OR ADJUSTMARK=2"
                    + " GROUP BY INVENTORYDEPTID,INVENTORYDATE"
                    + " ORDER BY "
                    + " INVENTORYDEPTID,INVENTORYDATE DESC) A,"
                    + "  T_OFFICE "
                    + " B "
                    + " WHERE B.OFFICEID=A.INVENTORYDEPTID and A.INVENTORYDEPTID =@OFFICEID ";

                QueryParameterCollection paramCol = new QueryParameterCollection(1);
                paramCol.Add("@OFFICEID", officeID);
                data.ExecuteDataset(strSql, paramCol, dsInventoryNo, "T_DEPT_INVENTORY_NOAUDIT");

                // A separate parameter collection is built for the second query.
                QueryParameterCollection paramCol1 = new QueryParameterCollection(1);
                paramCol1.Add("@OFFICEID", officeID);
                // The second result is added to the same DataSet under its own table name.
                data.ExecuteDataset(strSql1, paramCol1, dsInventoryNo, "T_DEPT_INVENTORY_AUDIT");

                return dsInventoryNo;
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }

        }

        /// <summary>
        /// 查找已终审的盘点记录
        /// </summary>
        /// <param name="InventoryDeptID">库房ID</param>
        /// <param name="InventoryDate">盘点时间</param>
        /// <returns></returns>
        public DataSet FindAuditInvertory(string InventoryDeptID, string InventoryDate)
        {
            // Uses the same join as FindNotAuditInvertory with a slightly different column set,
            // for rows with ADJUSTMARK 1 or 2, sorted by class, dosage type, spelling code and
            // specs.
            string SqlStr;
            DeptInventoryData deptInventoryData = new DeptInventoryData();
            try
            {
                SqlStr = "SELECT A.ID,A.INVENTORYDATE,A.INVENTORYDEPTID,A.LEECHDOMNO,A.BATCHSERIAL,A.BUYPRICE,A.WHOLESALEPRICE,A.RETAILPRICE,A.EXISTINGSTORAGE,A.FACTSTORAGE,A.PUTPLACE,A.OPERATORID,A.AUDITINGPERSONID,A.MINUSVALUE,A.ADJUSTMARK,B.LEECHDOMNAME, B.CURRENCYNAME ,B.LEECHDOMCLASS,B.PRODUCTAREA ,B.SPELLNO,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE,B.PRODUCTAREA,B.CHANGERATIO,C.OFFICE  ,B.ALIASNO,B.CUSTOMNO "

                    + " FROM T_DEPT_INVENTORY A,  "
                    + " (  "
                    + " select CURRENCYNAME, LEECHDOMCHEMNAME,  "
                    + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  "
                    + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  "
                    + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  "
                    + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  "
                    + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  "
                    + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  "
                    + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  "
                    + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  "
                    + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO  "
                    + " FROM T_CODEX ,T_CODEX_DETAIL  "
                    + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  "
                    + " )  "
                    + " B  "
                    + " ,T_OFFICE C WHERE A.LEECHDOMNO=B.LEECHDOMNO  "
                    + " AND A.INVENTORYDEPTID=C.OFFICEID AND (A.ADJUSTMARK=1 OR A.ADJUSTMARK=2) AND A.INVENTORYDEPTID=@INVENTORYDEPTID AND INVENTORYDATE=@INVENTORYDATE "
                    + "ORDER BY B.LEECHDOMCLASS, B.DOSAGETYPE,B.SPELLNO,B.SPECS";

                QueryParameterCollection paramCol = new QueryParameterCollection(2);
                paramCol.Add("@INVENTORYDEPTID", InventoryDeptID);
                paramCol.Add("@INVENTORYDATE", Convert.ToDateTime(InventoryDate));
                // Fills and returns a new typed DeptInventoryData.
                data.ExecuteDataset(SqlStr, paramCol, deptInventoryData, "T_DEPT_INVENTORY");
                return deptInventoryData;
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Reads the detail records of an audited stock-take (header ADJUSTMARK 1 or 2) and sums
        /// them per drug, prices, put place and header fields. The result is returned in a plain
        /// DataSet under the table name T_DEPT_INVENTORY.
        /// </summary>
        public DataSet FindAuditInvertoryDetail(string InventoryDeptID, string InventoryDate)
        {
            string SqlStr;
            DataSet dt = new DataSet();
            try
            {
                // Detail rows are joined to their header by ID, department and date. Rows with
                // FACTSTORAGE 0 and MINUSVALUE 0 are left out. Amounts are summed: batches of one
                // drug with book 3 and 4 and counted 3 and 5 give 7, 8 and MINUSVALUE as stored.
                // The PACK columns are constant '0'.
                SqlStr = "select A.INVENTORYDATE,A.INVENTORYDEPTID,A.LEECHDOMNO,A.BUYPRICE,A.WHOLESALEPRICE,A.RETAILPRICE,A.PUTPLACE,AA.OPERATORID,AA.AUDITINGPERSONID,AA.ADJUSTMARK,B.LEECHDOMNAME, B.CURRENCYNAME ,B.LEECHDOMCLASS,B.PRODUCTAREA ,B.SPELLNO,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE,B.PRODUCTAREA,B.CHANGERATIO,C.OFFICE ,B.ALIASNO,B.CUSTOMNO," +
                    "MIN(A.ID),MIN(A.BATCHSERIAL),MIN('0') PACKEXISTINGSTORAGE,MIN('0') PACKFACTSTORAGE,MIN('0') MINUSVALUEPACK, SUM(A.EXISTINGSTORAGE) EXISTINGSTORAGE,SUM(A.FACTSTORAGE) FACTSTORAGE,SUM(A.MINUSVALUE) MINUSVALUE " +
                    " from T_DEPT_INVENTORY_DETAIL A, T_DEPT_INVENTORY AA,  "
                    + " (  "
                    + " select CURRENCYNAME, LEECHDOMCHEMNAME, STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY , "
                    + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER, "
                    + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE, "
                    + " LEECHDOMDETAILNO LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT, "
                    + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND, "
                    + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID , "
                    + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE, "
                    + " BATCHCALCULATE, TRADENAME LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO, "
                    + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO CODENO "
                    + " from T_CODEX ,T_CODEX_DETAIL "
                    + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                    + " ) B ,T_OFFICE C "
                    + " where A.LEECHDOMNO=B.LEECHDOMNO AND AA.INVENTORYDEPTID=C.OFFICEID AND A.ID = AA.ID AND A.INVENTORYDEPTID=AA.INVENTORYDEPTID "
                    + " AND  A.INVENTORYDATE=AA.INVENTORYDATE AND (AA.ADJUSTMARK=1 OR AA.ADJUSTMARK=2) "
                    + " AND AA.INVENTORYDEPTID=@INVENTORYDEPTID AND AA.INVENTORYDATE=@INVENTORYDATE "
                    + " and(A.FACTSTORAGE <> 0 or (A.FACTSTORAGE = 0 AND A.MINUSVALUE != 0)) "
                    + " GROUP BY "
                    + " A.INVENTORYDATE,A.INVENTORYDEPTID,A.LEECHDOMNO,A.BUYPRICE,A.WHOLESALEPRICE,A.RETAILPRICE,A.PUTPLACE,AA.OPERATORID,AA.AUDITINGPERSONID,AA.ADJUSTMARK ,B.LEECHDOMNAME, B.CURRENCYNAME ,B.LEECHDOMCLASS,B.PRODUCTAREA ,B.SPELLNO,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE,B.PRODUCTAREA,B.CHANGERATIO,C.OFFICE ,B.ALIASNO,B.CUSTOMNO "
                    + " order by B.LEECHDOMCLASS, B.DOSAGETYPE,B.SPELLNO,B.SPECS;";

                QueryParameterCollection paramCol = new QueryParameterCollection(2);
                paramCol.Add("@INVENTORYDEPTID", InventoryDeptID);
                paramCol.Add("@INVENTORYDATE", Convert.ToDateTime(InventoryDate));
                // The date string must match the header's stored INVENTORYDATE exactly.
                data.ExecuteDataset(SqlStr, paramCol, dt, "T_DEPT_INVENTORY");
                return dt;
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        ///查找已调价盘点记录
        /// </summary>
        /// <param name="InventoryDeptID">库房ID</param>
        /// <param name="InventoryDate">盘点时间</param>
        /// <returns>已调价盘点记录</returns>
        public DataSet FindAdjustInvertory(string InventoryDeptID, string InventoryDate)
        {
            // Returns rows of one stock-take with ADJUSTMARK 2 only, joined to catalogue and
            // office data and ordered by name and spelling code.
            string SqlStr;
            DeptInventoryData deptInventoryData = new DeptInventoryData();
            try
            {
                SqlStr = "SELECT A.ID,A.INVENTORYDATE,A.INVENTORYDEPTID,A.LEECHDOMNO,A.BATCHSERIAL,A.BUYPRICE,A.WHOLESALEPRICE,A.RETAILPRICE,A.EXISTINGSTORAGE,A.FACTSTORAGE,A.PUTPLACE,A.OPERATORID,A.AUDITINGPERSONID,A.MINUSVALUE,A.ADJUSTMARK,B.LEECHDOMNAME, B.CURRENCYNAME ,B.LEECHDOMCLASS,B.PRODUCTAREA ,B.SPELLNO,B.SPECS,B.PACK,B.UNIT,B.DOSAGETYPE,B.PRODUCTAREA,B.CHANGERATIO,C.OFFICE "
                    + " FROM T_DEPT_INVENTORY A,  "
                    + " (  "
                    + " select CURRENCYNAME, LEECHDOMCHEMNAME,  "
                    + " STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  "
                    + " EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  "
                    + " FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  "
                    + " LEECHDOMDETAILNO  LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  "
                    + " CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  "
                    + " OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  "
                    + " RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  "
                    + " BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  "
                    + " T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO  "
                    + " FROM T_CODEX ,T_CODEX_DETAIL  "
                    + " where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  "
                    + " )  "
                    + " B ,T_OFFICE C WHERE A.LEECHDOMNO=B.LEECHDOMNO  "
                    + " AND A.INVENTORYDEPTID=C.OFFICEID AND A.ADJUSTMARK=2 AND A.INVENTORYDEPTID=@INVENTORYDEPTID AND INVENTORYDATE=@INVENTORYDATE "
                    + " ORDER BY  LEECHDOMNAME,SPELLNO";

                QueryParameterCollection paramCol = new QueryParameterCollection(2);
                paramCol.Add("@INVENTORYDEPTID", InventoryDeptID);
                paramCol.Add("@INVENTORYDATE", Convert.ToDateTime(InventoryDate));
                // Fills and returns a new typed DeptInventoryData.
                data.ExecuteDataset(SqlStr, paramCol, deptInventoryData, "T_DEPT_INVENTORY");
                return deptInventoryData;
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 查询盘点信息
        /// </summary>
        /// <param name="pharmacyId">药剂科Id</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>盘点信息</returns>
        public DataSet FindInventoryInfo(string pharmacyId, string startTime, DateTime endTime)
        {
            // Reports stock-take figures with ADJUSTMARK 1 for one pharmacy, grouped by class,
            // drug, name, specs, unit, prices, origin and date.
            string strSql = string.Empty;
            try
            {
                DataSet dsTempSet = new DataSet();
                QueryParameterCollection strParam = new QueryParameterCollection();
                // Only string.Empty selects the query without a start. A null startTime takes the
                // BETWEEN branch, where Convert.ToDateTime(null) yields DateTime.MinValue.
                if (string.Empty == startTime)
                {
                    // The aliased columns give book quantity, its retail value, counted quantity,
                    // the difference and its retail value, wholesale value, retail value and their
                    // gap. Example: book 10, counted 8, retail price 2.5 and wholesale price 2
                    // give a difference of -2 worth -5, a retail value of 25, a wholesale value of
                    // 20 and a gap of 5. This branch takes every date before endTime.
                    strSql = "SELECT T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,SUM(EXISTINGSTORAGE)  账面数量,(D.RETAILPRICE*SUM(EXISTINGSTORAGE))  账面金额,SUM(FACTSTORAGE)  盘点数量,(SUM(FACTSTORAGE)-SUM(EXISTINGSTORAGE))  盈亏数量,(SUM(FACTSTORAGE)*D.RETAILPRICE-SUM(EXISTINGSTORAGE)*D.RETAILPRICE)  盈亏金额,PRODUCTAREA,T_CODEX_DETAIL.UNIT,D.WHOLESALEPRICE,D.RETAILPRICE,(SUM(EXISTINGSTORAGE)*D.WHOLESALEPRICE) 批发金额,(SUM(EXISTINGSTORAGE)*D.RETAILPRICE) 零售金额,((SUM(EXISTINGSTORAGE)*D.RETAILPRICE)-(SUM(EXISTINGSTORAGE)*D.WHOLESALEPRICE)) 批零差价,D.INVENTORYDATE  FROM T_DEPT_INVENTORY D,T_CODEX,T_CODEX_DETAIL WHERE D.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO and T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and D.INVENTORYDATE < :ENDTIME AND D.INVENTORYDEPTID = :PHARMACYID AND D.ADJUSTMARK = 1 GROUP BY T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,D.WHOLESALEPRICE,D.RETAILPRICE,PRODUCTAREA,D.INVENTORYDATE";

                    strParam.Add(":ENDTIME", endTime);
                    strParam.Add(":PHARMACYID", pharmacyId);
                }
                else
                {
                    // BETWEEN includes both ends, so stock-takes at exactly startTime or endTime
                    // are counted.
                    strSql = "SELECT T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,T_CODEX_DETAIL.SPECS,SUM(EXISTINGSTORAGE)  账面数量,(D.RETAILPRICE*SUM(EXISTINGSTORAGE))  账面金额,SUM(FACTSTORAGE)  盘点数量,(SUM(FACTSTORAGE)-SUM(EXISTINGSTORAGE))  盈亏数量,(SUM(FACTSTORAGE)*D.RETAILPRICE-SUM(EXISTINGSTORAGE)*D.RETAILPRICE)  盈亏金额,PRODUCTAREA,T_CODEX_DETAIL.UNIT,D.WHOLESALEPRICE,D.RETAILPRICE,(SUM(EXISTINGSTORAGE)*D.WHOLESALEPRICE) 批发金额,(SUM(EXISTINGSTORAGE)*D.RETAILPRICE) 零售金额,((SUM(EXISTINGSTORAGE)*D.RETAILPRICE)-(SUM(EXISTINGSTORAGE)*D.WHOLESALEPRICE)) 批零差价,D.INVENTORYDATE FROM T_DEPT_INVENTORY D,T_CODEX,T_CODEX_DETAIL WHERE D.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO and T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO and D.INVENTORYDATE BETWEEN :STARTTIME AND :ENDTIME AND D.INVENTORYDEPTID = :PHARMACYID AND D.ADJUSTMARK = 1 GROUP BY T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.UNIT,D.WHOLESALEPRICE,D.RETAILPRICE,PRODUCTAREA,D.INVENTORYDATE";

                    strParam.Add(":STARTTIME", Convert.ToDateTime(startTime));
                    strParam.Add(":ENDTIME", endTime);
                    strParam.Add(":PHARMACYID", pharmacyId);
                }
                // The result is added to a new plain DataSet.
                data.ExecuteDataset(strSql, strParam, dsTempSet);
                return dsTempSet;
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 查询盘点信息
        /// </summary>
        /// <param name="pharmacyId">药剂科Id</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>盘点信息</returns>
        public DataSet FindInventorySumInfo(string pharmacyId, string startTime, DateTime endTime)
        {
            // Returns one row with the earliest INVENTORYDATE and the total retail-value
            // difference of stock-takes with ADJUSTMARK 1.
            string strSql = string.Empty;
            try
            {
                DataSet dsTempSet = new DataSet();
                QueryParameterCollection strParam = new QueryParameterCollection();
                if (string.Empty == startTime)
                {
                    // The inner query computes, per drug and retail price, (SUM(FACTSTORAGE) -
                    // SUM(EXISTINGSTORAGE)) * RETAILPRICE, and the outer query sums these.
                    // Example: drug A -2 at 2.5 gives -5, drug B +3 at 1 gives 3, for a total of
                    // -2.
                    strSql = "SELECT MIN(INVENTORYDATE)  INVENTORYDATE,SUM(YKJE)  YKJE FROM( SELECT MIN(INVENTORYDATE)  INVENTORYDATE,D.LEECHDOMNO,(SUM(FACTSTORAGE)*D.RETAILPRICE-SUM(EXISTINGSTORAGE)*D.RETAILPRICE)  YKJE FROM T_DEPT_INVENTORY D WHERE D.INVENTORYDATE < :ENDTIME AND D.INVENTORYDEPTID = :PHARMACYID AND D.ADJUSTMARK = 1 GROUP BY D.LEECHDOMNO,D.RETAILPRICE)T";

                    strParam.Add(":ENDTIME", endTime);
                    strParam.Add(":PHARMACYID", pharmacyId);
                }
                else
                {
                    // The same calculation restricted to dates from startTime to endTime, both
                    // included.
                    strSql = "SELECT MIN(INVENTORYDATE)  INVENTORYDATE,SUM(YKJE)  YKJE FROM( SELECT MIN(INVENTORYDATE)  INVENTORYDATE,D.LEECHDOMNO,(SUM(FACTSTORAGE)*D.RETAILPRICE-SUM(EXISTINGSTORAGE)*D.RETAILPRICE)  YKJE FROM T_DEPT_INVENTORY D WHERE D.INVENTORYDATE BETWEEN :STARTTIME AND :ENDTIME AND D.INVENTORYDEPTID = :PHARMACYID AND D.ADJUSTMARK = 1 GROUP BY D.LEECHDOMNO,D.RETAILPRICE)T";

                    strParam.Add(":STARTTIME", Convert.ToDateTime(startTime));
                    strParam.Add(":ENDTIME", endTime);
                    strParam.Add(":PHARMACYID", pharmacyId);
                }
                data.ExecuteDataset(strSql, strParam, dsTempSet);
                return dsTempSet;
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 获取未盘点的药品
        /// </summary>
        /// <param name="pharmacyId">药剂科Id</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>部分未盘点药品信息</returns>
        public DataSet GetUnInventory(string pharmacyId, string startTime, string endTime)
        {
            // Returns full T_DEPT_INVENTORY rows with a non-zero MINUSVALUE and ADJUSTMARK 1 for
            // the pharmacy.
            string strSql = string.Empty;
            try
            {
                DataSet dsTempSet = new DataSet();
                QueryParameterCollection strParam = new QueryParameterCollection();
                if (string.Empty == startTime)
                {
                    // With an empty startTime no date range applies, and endTime is ignored.
                    strSql = "select * from T_DEPT_INVENTORY where MINUSVALUE<>0  and ADJUSTMARK=1 and INVENTORYDEPTID = :PHARMACYID";
                    strParam.Add(":PHARMACYID", pharmacyId);
                }
                else
                {
                    strSql = "select * from T_DEPT_INVENTORY where MINUSVALUE<>0  and ADJUSTMARK=1 and INVENTORYDEPTID = :PHARMACYID and INVENTORYDATE BETWEEN :STARTTIME AND :ENDTIME";
                    strParam.Add(":PHARMACYID", pharmacyId);
                    // Both bounds are parsed from strings. A null startTime becomes
                    // DateTime.MinValue and a bad string throws FormatException.
                    strParam.Add(":STARTTIME", Convert.ToDateTime(startTime));
                    strParam.Add(":ENDTIME", Convert.ToDateTime(endTime));
                }
                data.ExecuteDataset(strSql, strParam, dsTempSet);
                return dsTempSet;
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 查询盘点信息
        /// </summary>
        /// <param name="storeroomId">库房Id</param>
        /// <param name="leechdomNo">药品编码</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>盘点信息</returns>
        public DataSet FindInventoryInfo(string storeroomId, string leechdomNo, string startTime, string endTime)
        {
            // Sums book and counted amounts of one drug in one storeroom for stock-takes with
            // ADJUSTMARK 2, grouped by date and retail price.
            try
            {
                string strSql = string.Empty;
                DataSet dsTempSet = new DataSet();
                QueryParameterCollection strParam = new QueryParameterCollection();
                // The range includes startTime and excludes endTime. Two rows of one date and
                // price with book 4 and 6 give a single row with 10.
                strSql = "SELECT T.INVENTORYDATE,T.RETAILPRICE,SUM(T.EXISTINGSTORAGE)  EXISTINGSTORAGE,SUM(T.FACTSTORAGE)  FACTSTORAGE FROM T_DEPT_INVENTORY T WHERE INVENTORYDEPTID = @STOREROOMID AND LEECHDOMNO = @LEECHDOMNO AND INVENTORYDATE >= @STARTTIME AND INVENTORYDATE < @ENDTIME AND ADJUSTMARK = 2 GROUP BY T.INVENTORYDATE,T.RETAILPRICE";
                strParam.Add("@STOREROOMID", storeroomId);
                strParam.Add("@LEECHDOMNO", leechdomNo);
                strParam.Add("@STARTTIME", Convert.ToDateTime(startTime));
                strParam.Add("@ENDTIME", Convert.ToDateTime(endTime));
                data.ExecuteDataset(strSql, strParam, dsTempSet);
                return dsTempSet;
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 查询盘点信息
        /// </summary>
        /// <param name="storeroomId">库房Id</param>
        /// <param name="adjustState">调价状态</param>
        /// <returns>盘点信息</returns>
        public DataSet FindInventoryInfo(string storeroomId, int adjustState)
        {
            // Lists the distinct stock-take dates of a storeroom in one ADJUSTMARK state, newest
            // first. Any integer is accepted as the state.
            try
            {
                string strSql = string.Empty;
                DataSet dsTempSet = new DataSet();
                QueryParameterCollection strParam = new QueryParameterCollection();
                strSql = "SELECT DISTINCT T.INVENTORYDATE FROM T_DEPT_INVENTORY T WHERE INVENTORYDEPTID = @STOREROOMID AND ADJUSTMARK = @ADJUSTSTATE ORDER BY INVENTORYDATE DESC";
                strParam.Add("@STOREROOMID", storeroomId);
                strParam.Add("@ADJUSTSTATE", adjustState);
                data.ExecuteDataset(strSql, strParam, dsTempSet);
                return dsTempSet;
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 查询盘点信息
        /// </summary>
        /// <param name="storeroomId">库房Id</param>
        /// <param name="inventoryDate">盘点日期</param>
        /// <returns>盘点信息</returns>
        public DataSet FindInventoryInfo(string storeroomId, string inventoryDate)
        {
            // Returns every column of every T_DEPT_INVENTORY row of one stock-take.
            try
            {
                string strSql = string.Empty;
                DataSet dsTempSet = new DataSet();
                QueryParameterCollection strParam = new QueryParameterCollection();
                strSql = "SELECT T.* FROM T_DEPT_INVENTORY T WHERE INVENTORYDEPTID = @STOREROOMID AND INVENTORYDATE = @INVENTORYDATE";
                strParam.Add("@STOREROOMID", storeroomId);
                // inventoryDate is bound as the raw string, not converted to DateTime as in the
                // other date lookups. How it compares with the stored date is left to the data
                // layer and database.
                strParam.Add("@INVENTORYDATE", inventoryDate);
                data.ExecuteDataset(strSql, strParam, dsTempSet);
                return dsTempSet;
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
    }


}
