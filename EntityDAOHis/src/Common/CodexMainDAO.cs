/*
 * Provides data access for the T_CODEX drug codex table, plus read-only lookups that join it with
 * the detail, storage, office, medicare-class, rebate and cost tables. Write methods take a
 * DataSet and run one parameterized statement per row through the injected IDataAccess.
 * insertEntity, UpdateMaterialEntity and deleteEntity each always run the same kind of statement,
 * while updateEntity picks the statement from each row's state. Read methods bind @-parameters and
 * fill a new DataSet, typed in some cases. The only shared state is the data field, so the
 * constructor that takes an IDataAccess must be used before any call, and every method rethrows
 * any failure as a LogonException carrying the original message and the original exception as its
 * inner exception.
 */
namespace EntityDAO.His.Common
{
    using EntityData.His.Common;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using Sylatro.Framework;
    using System;
    using System.Collections;
    using System.Data;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// 药典数据访问类。
    /// </summary>
    public class CodexMainDAO : IEntityDAO
    {
        /// <summary>
        /// Every query, every statement and the Oracle check for quoting SHARE go through this
        /// object, and it is only assigned by the constructor that takes it.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// Leaves data null, so any later method call hits a NullReferenceException inside its try
        /// block, which reaches the caller as a LogonException.
        /// </summary>
        public CodexMainDAO()
        {
        }

        /// <summary>
        /// Stores the given access object as is; there is no null check here, so a null argument
        /// only fails later, on the first method call.
        /// </summary>
        public CodexMainDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Inserts every row of the DataSet's first table into T_CODEX, one parameterized INSERT
        /// per row, with 27 columns including MANAGETYPE. Row states are not checked, so each row
        /// is inserted whatever its state. If a row fails, the loop stops, and rows already
        /// executed are not undone by this method.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                string str = "";
                // SHARE is a reserved word in Oracle, so the column name is double-quoted there
                // and left bare for other database types; the same string is spliced into the SQL
                // text rather than bound.
                if (this.data.DatabaseType == DatabaseType.Oracle)
                {
                    str = "\"SHARE\"";
                }
                else
                {
                    str = "SHARE";
                }
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "INSERT INTO T_CODEX (LEECHDOMNO,CURRENCYNAME,LEECHDOMCHEMNAME,SPELLNO,ALIASNO,CUSTOMNO,STROKENO,LEECHDOMCLASS,LEECHDOMUSE,LEECHDOMALIAS,CHARACTER,FUNCTIONSORT,DRUGTRUTHACTION,FITDISEASE,TABU,ADVERT,RECIPROCITY,BADNESSFEEDBACK,RECIPEHEADSHIP,DOSAGETYPE,TOXICITY," + str + ",EXPLAIN,ARCHIVESTIME,STOPTIME,STORAGE,MANAGETYPE) values (@LEECHDOMNO,@CURRENCYNAME,@LEECHDOMCHEMNAME,@SPELLNO,@ALIASNO,@CUSTOMNO,@STROKENO,@LEECHDOMCLASS,@LEECHDOMUSE,@LEECHDOMALIAS,@CHARACTER,@FUNCTIONSORT,@DRUGTRUTHACTION,@FITDISEASE,@TABU,@ADVERT,@RECIPROCITY,@BADNESSFEEDBACK,@RECIPEHEADSHIP,@DOSAGETYPE,@TOXICITY,@SHARE1,@EXPLAIN,@ARCHIVESTIME,@STOPTIME,@STORAGE,@MANAGETYPE)";
                // 27 entries (0x1b), one per placeholder in the SQL above. Each pairs a
                // placeholder with the column name of the row passed to ExecuteNonQuery; @SHARE1
                // is paired with the SHARE column.
                ParamField[] paramFields = new ParamField[0x1b];
                paramFields[0] = new ParamField("@LEECHDOMNO", "LEECHDOMNO");
                paramFields[1] = new ParamField("@CURRENCYNAME", "CURRENCYNAME");
                paramFields[2] = new ParamField("@LEECHDOMCHEMNAME", "LEECHDOMCHEMNAME");
                paramFields[3] = new ParamField("@SPELLNO", "SPELLNO");
                paramFields[4] = new ParamField("@ALIASNO", "ALIASNO");
                paramFields[5] = new ParamField("@CUSTOMNO", "CUSTOMNO");
                paramFields[6] = new ParamField("@STROKENO", "STROKENO");
                paramFields[7] = new ParamField("@LEECHDOMCLASS", "LEECHDOMCLASS");
                paramFields[8] = new ParamField("@LEECHDOMUSE", "LEECHDOMUSE");
                paramFields[9] = new ParamField("@LEECHDOMALIAS", "LEECHDOMALIAS");
                paramFields[10] = new ParamField("@CHARACTER", "CHARACTER");
                paramFields[11] = new ParamField("@FUNCTIONSORT", "FUNCTIONSORT");
                paramFields[12] = new ParamField("@DRUGTRUTHACTION", "DRUGTRUTHACTION");
                paramFields[13] = new ParamField("@FITDISEASE", "FITDISEASE");
                paramFields[14] = new ParamField("@TABU", "TABU");
                paramFields[15] = new ParamField("@ADVERT", "ADVERT");
                paramFields[0x10] = new ParamField("@RECIPROCITY", "RECIPROCITY");
                paramFields[0x11] = new ParamField("@BADNESSFEEDBACK", "BADNESSFEEDBACK");
                paramFields[0x12] = new ParamField("@RECIPEHEADSHIP", "RECIPEHEADSHIP");
                paramFields[0x13] = new ParamField("@DOSAGETYPE", "DOSAGETYPE");
                paramFields[20] = new ParamField("@TOXICITY", "TOXICITY");
                paramFields[0x15] = new ParamField("@SHARE1", "SHARE");
                paramFields[0x16] = new ParamField("@EXPLAIN", "EXPLAIN");
                paramFields[0x17] = new ParamField("@ARCHIVESTIME", "ARCHIVESTIME");
                paramFields[0x18] = new ParamField("@STOPTIME", "STOPTIME");
                paramFields[0x19] = new ParamField("@STORAGE", "STORAGE");
                paramFields[0x1a] = new ParamField("@MANAGETYPE", "MANAGETYPE");
                sqlStruct.ParamFields = paramFields;
                // Uses Tables[0] by position, not by name, so the first table is written whatever
                // it is called; the same SqlStruct is reused for every row.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    this.data.ExecuteNonQuery(row, sqlStruct);
                }
            }
            catch (Exception exception)
            {
                // Every catch in this class follows this pattern: the caller always receives a
                // LogonException with the original message and the original exception kept as its
                // inner exception.
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Updates 13 columns of T_CODEX for each row of the first table, keyed on LEECHDOMNO. A
        /// row that matches nothing stops the loop with an error, and rows updated before it are
        /// not rolled back here.
        /// </summary>
        public void UpdateMaterialEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    sqlStruct.SqlString = "UPDATE T_CODEX SET CURRENCYNAME=@CURRENCYNAME,LEECHDOMCHEMNAME=@LEECHDOMCHEMNAME,SPELLNO=@SPELLNO,CUSTOMNO=@CUSTOMNO,\r\nLEECHDOMCLASS=@LEECHDOMCLASS,LEECHDOMUSE=@LEECHDOMUSE,LEECHDOMALIAS=@LEECHDOMALIAS,RECIPROCITY=@RECIPROCITY,DOSAGETYPE=@DOSAGETYPE,TOXICITY=@TOXICITY,\r\nSTOPTIME=@STOPTIME,STORAGE=@STORAGE,MANAGETYPE=@MANAGETYPE WHERE LEECHDOMNO=@LEECHDOMNO";
                    // 14 entries: the 13 SET values in the order they appear in the SQL, then the
                    // key last for the WHERE clause; keep the array in step with the placeholders
                    // when editing either.
                    ParamField[] paramFields = new ParamField[14];
                    paramFields[0] = new ParamField("@CURRENCYNAME", "CURRENCYNAME");
                    paramFields[1] = new ParamField("@LEECHDOMCHEMNAME", "LEECHDOMCHEMNAME");
                    paramFields[2] = new ParamField("@SPELLNO", "SPELLNO");
                    paramFields[3] = new ParamField("@CUSTOMNO", "CUSTOMNO");
                    paramFields[4] = new ParamField("@LEECHDOMCLASS", "LEECHDOMCLASS");
                    paramFields[5] = new ParamField("@LEECHDOMUSE", "LEECHDOMUSE");
                    paramFields[6] = new ParamField("@LEECHDOMALIAS", "LEECHDOMALIAS");
                    paramFields[7] = new ParamField("@RECIPROCITY", "RECIPROCITY");
                    paramFields[8] = new ParamField("@DOSAGETYPE", "DOSAGETYPE");
                    paramFields[9] = new ParamField("@TOXICITY", "TOXICITY");
                    paramFields[10] = new ParamField("@STOPTIME", "STOPTIME");
                    paramFields[11] = new ParamField("@STORAGE", "STORAGE");
                    paramFields[12] = new ParamField("@MANAGETYPE", "MANAGETYPE");
                    paramFields[13] = new ParamField("@LEECHDOMNO", "LEECHDOMNO");
                    sqlStruct.ParamFields = paramFields;
                    int affectedRows = this.data.ExecuteNonQuery(row, sqlStruct);
                    // Zero affected rows means no T_CODEX row had this row's LEECHDOMNO. For
                    // example, a row with a key absent from the table throws here, and the catch
                    // below rewraps it as a LogonException with the same message.
                    if (0 == affectedRows)
                    {
                        throw new Exception("数据更新失败！");
                    }
                }
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Deletes from T_CODEX the key of each row in the table named T_CODEX. If the DataSet has
        /// no table by that name, the name indexer yields null and the loop fails with a wrapped
        /// NullReferenceException. Unlike the string overload, rows that delete nothing are not
        /// reported.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // Only LEECHDOMNO is bound, so the other columns of each row play no part in the
                // delete.
                sqlStruct.SqlString = "DELETE T_CODEX WHERE LEECHDOMNO=@LEECHDOMNO";
                ParamField[] paramFields = new ParamField[1];
                paramFields[0] = new ParamField("@LEECHDOMNO", "LEECHDOMNO");
                sqlStruct.ParamFields = paramFields;
                foreach (DataRow row in entityData.Tables["T_CODEX"].Rows)
                {
                    this.data.ExecuteNonQuery(row, sqlStruct);
                }
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Writes the pending changes of the T_CODEX table: INSERT for added rows, DELETE for
        /// deleted rows and UPDATE for modified rows, each as one statement per row. The SHARE
        /// spelling is fixed once, before the loop, from the database type.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                ParamField[] paramFields;
                string str = "";
                if (this.data.DatabaseType == DatabaseType.Oracle)
                {
                    str = "\"SHARE\"";
                }
                else
                {
                    str = "SHARE";
                }
                // GetChanges returns a copy that holds only added, deleted and modified rows, or
                // null when nothing changed. Because the work is done on this copy, the
                // RejectChanges call below never touches the caller's DataSet, and the caller's
                // row states are left as they were after saving.
                DataSet changes = entityData.GetChanges();
                if (changes == null)
                {
                    return;
                }
                // The table is looked up by name, so changed rows in other tables of the DataSet
                // are ignored.
                foreach (DataRow row in changes.Tables["T_CODEX"].Rows)
                {
                    // Unchanged rows are never in the copy, and any state without a case here is
                    // skipped silently.
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            // 26 columns. Unlike insertEntity, MANAGETYPE is not part of this
                            // INSERT.
                            sqlStruct.SqlString = "INSERT INTO T_CODEX (LEECHDOMNO,CURRENCYNAME,LEECHDOMCHEMNAME,SPELLNO,ALIASNO,CUSTOMNO,STROKENO,LEECHDOMCLASS,LEECHDOMUSE,LEECHDOMALIAS,CHARACTER,FUNCTIONSORT,DRUGTRUTHACTION,FITDISEASE,TABU,ADVERT,RECIPROCITY,BADNESSFEEDBACK,RECIPEHEADSHIP,DOSAGETYPE,TOXICITY," + str + ",EXPLAIN,ARCHIVESTIME,STOPTIME,STORAGE) values (@LEECHDOMNO,@CURRENCYNAME,@LEECHDOMCHEMNAME,@SPELLNO,@ALIASNO,@CUSTOMNO,@STROKENO,@LEECHDOMCLASS,@LEECHDOMUSE,@LEECHDOMALIAS,@CHARACTER,@FUNCTIONSORT,@DRUGTRUTHACTION,@FITDISEASE,@TABU,@ADVERT,@RECIPROCITY,@BADNESSFEEDBACK,@RECIPEHEADSHIP,@DOSAGETYPE,@TOXICITY,@SHARE1,@EXPLAIN,@ARCHIVESTIME,@STOPTIME,@STORAGE)";
                            // 26 entries (0x1a) in the same order as the placeholders; @SHARE1
                            // reads the SHARE column as in insertEntity.
                            paramFields = new ParamField[0x1a];
                            paramFields[0] = new ParamField("@LEECHDOMNO", "LEECHDOMNO");
                            paramFields[1] = new ParamField("@CURRENCYNAME", "CURRENCYNAME");
                            paramFields[2] = new ParamField("@LEECHDOMCHEMNAME", "LEECHDOMCHEMNAME");
                            paramFields[3] = new ParamField("@SPELLNO", "SPELLNO");
                            paramFields[4] = new ParamField("@ALIASNO", "ALIASNO");
                            paramFields[5] = new ParamField("@CUSTOMNO", "CUSTOMNO");
                            paramFields[6] = new ParamField("@STROKENO", "STROKENO");
                            paramFields[7] = new ParamField("@LEECHDOMCLASS", "LEECHDOMCLASS");
                            paramFields[8] = new ParamField("@LEECHDOMUSE", "LEECHDOMUSE");
                            paramFields[9] = new ParamField("@LEECHDOMALIAS", "LEECHDOMALIAS");
                            paramFields[10] = new ParamField("@CHARACTER", "CHARACTER");
                            paramFields[11] = new ParamField("@FUNCTIONSORT", "FUNCTIONSORT");
                            paramFields[12] = new ParamField("@DRUGTRUTHACTION", "DRUGTRUTHACTION");
                            paramFields[13] = new ParamField("@FITDISEASE", "FITDISEASE");
                            paramFields[14] = new ParamField("@TABU", "TABU");
                            paramFields[15] = new ParamField("@ADVERT", "ADVERT");
                            paramFields[0x10] = new ParamField("@RECIPROCITY", "RECIPROCITY");
                            paramFields[0x11] = new ParamField("@BADNESSFEEDBACK", "BADNESSFEEDBACK");
                            paramFields[0x12] = new ParamField("@RECIPEHEADSHIP", "RECIPEHEADSHIP");
                            paramFields[0x13] = new ParamField("@DOSAGETYPE", "DOSAGETYPE");
                            paramFields[20] = new ParamField("@TOXICITY", "TOXICITY");
                            paramFields[0x15] = new ParamField("@SHARE1", "SHARE");
                            paramFields[0x16] = new ParamField("@EXPLAIN", "EXPLAIN");
                            paramFields[0x17] = new ParamField("@ARCHIVESTIME", "ARCHIVESTIME");
                            paramFields[0x18] = new ParamField("@STOPTIME", "STOPTIME");
                            paramFields[0x19] = new ParamField("@STORAGE", "STORAGE");
                            sqlStruct.ParamFields = paramFields;
                            this.data.ExecuteNonQuery(row, sqlStruct);
                            break;

                        case DataRowState.Deleted:
                            // Deletes by key only; the key value is read from the row after it is
                            // restored below.
                            sqlStruct.SqlString = "DELETE T_CODEX WHERE LEECHDOMNO=@LEECHDOMNO";
                            paramFields = new ParamField[] { new ParamField("@LEECHDOMNO", "LEECHDOMNO") };
                            sqlStruct.ParamFields = paramFields;
                            // A row in the Deleted state has no current values, so reading
                            // LEECHDOMNO from it would throw. RejectChanges restores the original
                            // values in the copy so the key can be bound, and the caller's DataSet
                            // is not affected.
                            row.RejectChanges();
                            this.data.ExecuteNonQuery(row, sqlStruct);
                            break;

                        case DataRowState.Modified:
                            // Sets 25 columns, the same ones as the Added branch without the key,
                            // which appears only in the WHERE clause; the affected row count is
                            // not checked in this branch.
                            sqlStruct.SqlString = "UPDATE T_CODEX SET CURRENCYNAME=@CURRENCYNAME,LEECHDOMCHEMNAME=@LEECHDOMCHEMNAME,SPELLNO=@SPELLNO,ALIASNO=@ALIASNO,CUSTOMNO=@CUSTOMNO,STROKENO=@STROKENO,LEECHDOMCLASS=@LEECHDOMCLASS,LEECHDOMUSE=@LEECHDOMUSE,LEECHDOMALIAS=@LEECHDOMALIAS,CHARACTER=@CHARACTER,FUNCTIONSORT=@FUNCTIONSORT,DRUGTRUTHACTION=@DRUGTRUTHACTION,FITDISEASE=@FITDISEASE,TABU=@TABU,ADVERT=@ADVERT,RECIPROCITY=@RECIPROCITY,BADNESSFEEDBACK=@BADNESSFEEDBACK,RECIPEHEADSHIP=@RECIPEHEADSHIP,DOSAGETYPE=@DOSAGETYPE,TOXICITY=@TOXICITY," + str + "=@SHARE1,EXPLAIN=@EXPLAIN,ARCHIVESTIME=@ARCHIVESTIME,STOPTIME=@STOPTIME,STORAGE=@STORAGE WHERE LEECHDOMNO=@LEECHDOMNO";
                            // 26 entries: the 25 SET values in placeholder order, then @LEECHDOMNO
                            // last for the WHERE clause.
                            paramFields = new ParamField[0x1a];
                            paramFields[0] = new ParamField("@CURRENCYNAME", "CURRENCYNAME");
                            paramFields[1] = new ParamField("@LEECHDOMCHEMNAME", "LEECHDOMCHEMNAME");
                            paramFields[2] = new ParamField("@SPELLNO", "SPELLNO");
                            paramFields[3] = new ParamField("@ALIASNO", "ALIASNO");
                            paramFields[4] = new ParamField("@CUSTOMNO", "CUSTOMNO");
                            paramFields[5] = new ParamField("@STROKENO", "STROKENO");
                            paramFields[6] = new ParamField("@LEECHDOMCLASS", "LEECHDOMCLASS");
                            paramFields[7] = new ParamField("@LEECHDOMUSE", "LEECHDOMUSE");
                            paramFields[8] = new ParamField("@LEECHDOMALIAS", "LEECHDOMALIAS");
                            paramFields[9] = new ParamField("@CHARACTER", "CHARACTER");
                            paramFields[10] = new ParamField("@FUNCTIONSORT", "FUNCTIONSORT");
                            paramFields[11] = new ParamField("@DRUGTRUTHACTION", "DRUGTRUTHACTION");
                            paramFields[12] = new ParamField("@FITDISEASE", "FITDISEASE");
                            paramFields[13] = new ParamField("@TABU", "TABU");
                            paramFields[14] = new ParamField("@ADVERT", "ADVERT");
                            paramFields[15] = new ParamField("@RECIPROCITY", "RECIPROCITY");
                            paramFields[0x10] = new ParamField("@BADNESSFEEDBACK", "BADNESSFEEDBACK");
                            paramFields[0x11] = new ParamField("@RECIPEHEADSHIP", "RECIPEHEADSHIP");
                            paramFields[0x12] = new ParamField("@DOSAGETYPE", "DOSAGETYPE");
                            paramFields[0x13] = new ParamField("@TOXICITY", "TOXICITY");
                            paramFields[20] = new ParamField("@SHARE1", "SHARE");
                            paramFields[0x15] = new ParamField("@EXPLAIN", "EXPLAIN");
                            paramFields[0x16] = new ParamField("@ARCHIVESTIME", "ARCHIVESTIME");
                            paramFields[0x17] = new ParamField("@STOPTIME", "STOPTIME");
                            paramFields[0x18] = new ParamField("@STORAGE", "STORAGE");
                            paramFields[0x19] = new ParamField("@LEECHDOMNO", "LEECHDOMNO");
                            sqlStruct.ParamFields = paramFields;
                            this.data.ExecuteNonQuery(row, sqlStruct);
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据LEECHDOMNO得到表T_CODEX信息
        /// </summary>
        /// <param name="strKeyValue">LEECHDOMNO主键</param>
        /// <returns>返回表T_CODEX的DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Loads at most the T_CODEX rows whose LEECHDOMNO equals the key into a typed
            // CodexMainData, in its T_CODEX table. The SELECT lists 25 columns and not SHARE or
            // MANAGETYPE, so those two are not loaded. A key with no match gives an empty table,
            // not an error.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sql = "";
                QueryParameterCollection collection;
                CodexMainData dataSet = new CodexMainData();
                sql = "SELECT T_CODEX.LEECHDOMNO,T_CODEX.CURRENCYNAME,T_CODEX.LEECHDOMCHEMNAME,T_CODEX.SPELLNO,T_CODEX.ALIASNO,T_CODEX.CUSTOMNO,\r\n                        T_CODEX.STROKENO,T_CODEX.LEECHDOMCLASS,T_CODEX.LEECHDOMUSE,T_CODEX.LEECHDOMALIAS,T_CODEX.CHARACTER,T_CODEX.FUNCTIONSORT,\r\n                        T_CODEX.DRUGTRUTHACTION,T_CODEX.FITDISEASE,T_CODEX.TABU,T_CODEX.ADVERT,T_CODEX.RECIPROCITY,T_CODEX.BADNESSFEEDBACK,\r\n                        T_CODEX.RECIPEHEADSHIP,T_CODEX.DOSAGETYPE,T_CODEX.TOXICITY,T_CODEX.EXPLAIN,T_CODEX.ARCHIVESTIME,T_CODEX.STOPTIME,\r\n                        T_CODEX.STORAGE from T_CODEX WHERE LEECHDOMNO=@LEECHDOMNO";
                collection = new QueryParameterCollection(1);
                // The key is passed as an object and bound as is, so the type of the value reaches
                // the parameter unchanged.
                collection.Add("@LEECHDOMNO", strKeyValue);
                this.data.ExecuteDataset(sql, collection, dataSet, "T_CODEX");
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Deletes the T_CODEX row with the given key, and unlike deleteEntity(DataSet) it treats
        /// "nothing deleted" as an error.
        /// </summary>
        public void deleteEntity(string LEECHDOMNO)
        {
            try
            {
                string sql = "";
                QueryParameterCollection collection = new QueryParameterCollection(1);
                sql = "DELETE from T_CODEX WHERE LEECHDOMNO=@LEECHDOMNO";
                collection.Add("@LEECHDOMNO", LEECHDOMNO);
                int affectedRows = this.data.ExecuteNonQuery(sql, collection);
                if (affectedRows == 0)
                {
                    // This LogonException is caught by the method's own catch and wrapped again,
                    // so the caller gets a LogonException whose inner exception is this one, with
                    // the same message.
                    throw new LogonException("药典删除失败！");
                }
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据LEECHDOMNO得到表T_CODEX信息
        /// </summary>
        /// <param name="KeyValue">LEECHDOMNO主键</param>
        /// <returns>返回表T_CODEX的DataSet</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // Only the first element of the list is used as the key, and an empty list throws
            // ArgumentOutOfRangeException, which is wrapped. This SELECT lists 26 columns
            // including SHARE, one more than the object overload, with the same typed result and
            // table name.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sql = "";
                QueryParameterCollection collection;
                CodexMainData dataSet = new CodexMainData();
                sql = "SELECT T_CODEX.LEECHDOMNO,T_CODEX.CURRENCYNAME,T_CODEX.LEECHDOMCHEMNAME,T_CODEX.SPELLNO,T_CODEX.ALIASNO,T_CODEX.CUSTOMNO,T_CODEX.STROKENO,T_CODEX.LEECHDOMCLASS,T_CODEX.LEECHDOMUSE,T_CODEX.LEECHDOMALIAS,T_CODEX.CHARACTER,T_CODEX.FUNCTIONSORT,T_CODEX.DRUGTRUTHACTION,T_CODEX.FITDISEASE,T_CODEX.TABU,T_CODEX.ADVERT,T_CODEX.RECIPROCITY,T_CODEX.BADNESSFEEDBACK,T_CODEX.RECIPEHEADSHIP,T_CODEX.DOSAGETYPE,T_CODEX.TOXICITY,T_CODEX.SHARE,T_CODEX.EXPLAIN,T_CODEX.ARCHIVESTIME,T_CODEX.STOPTIME,T_CODEX.STORAGE from T_CODEX WHERE LEECHDOMNO=@LEECHDOMNO";
                collection = new QueryParameterCollection(1);
                collection.Add("@LEECHDOMNO", KeyValue[0]);
                this.data.ExecuteDataset(sql, collection, dataSet, "T_CODEX");
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Returns every column of every T_CODEX row in a plain, untyped DataSet whose table is
        /// named T_CODEX.
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                string selectCommandText = "";
                DataSet dataSet = new DataSet();
                selectCommandText = "SELECT * FROM T_CODEX ";
                this.data.ExecuteDataset(selectCommandText, dataSet, "T_CODEX");
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Lists the stock of every codex detail stored in the office whose name equals strOffice,
        /// with one row per matching storage row. The columns are renamed to CODENO, CHARGEITEM,
        /// UNIT, RUNIT, ITEMID, UNITPRICE and others, and here ITEMID is the detail number.
        /// </summary>
        public DataSet FindAllByType(string strOffice)
        {
            try
            {
                string sql = "";
                DataSet dataSet = new DataSet();
                QueryParameterCollection collection = new QueryParameterCollection(1);
                // An exact, case-sensitive comparison against one office name; a null strOffice
                // throws here and is wrapped like any other error.
                if (strOffice.Equals("住院西药房3"))
                {
                    // For this office, RUNIT comes from d.PACK and UNITPRICE is the retail price
                    // multiplied by CHANGERATIO. For example, a retail price of 0.5 and a ratio of
                    // 20 give a UNITPRICE of 10.
                    sql = @"SELECT c.LeechdomNo as CODENO,d.SPELLNO,d.CUSTOMNO,c.STROKENO,d.CHANGERATIO,s.AMOUNT, c.currencyname as CHARGEITEM,c.Leechdomclass as SUMMARY,d.specs as UNIT,d.PACK as RUNIT, d.LEECHDOMDETAILNO as ITEMID,d.RETAILPRICE*d.CHANGERATIO as UNITPRICE,d.MedicareType as ESPECIALCHECK  FROM T_CODEX_DETAIL d,T_CODEX c,T_COUNT_STORAGE s,t_office t  where d.LeechdomNo = c.LeechdomNo and s.LeechdomNo = d.LeechdomDETAILNo  and s.DRUGSTOREID = t.officeid and t.office =@strOffice";
                }
                else
                {
                    // For every other office, RUNIT comes from d.unit and UNITPRICE is the plain
                    // retail price.
                    sql = @"SELECT c.LeechdomNo as CODENO,d.SPELLNO,d.CUSTOMNO,c.STROKENO,d.CHANGERATIO,s.AMOUNT, c.currencyname as CHARGEITEM,c.Leechdomclass as SUMMARY,d.specs as UNIT,d.unit as RUNIT, d.LEECHDOMDETAILNO as ITEMID,d.RETAILPRICE as UNITPRICE,d.MedicareType as ESPECIALCHECK  FROM T_CODEX_DETAIL d,T_CODEX c,T_COUNT_STORAGE s,t_office t  where d.LeechdomNo = c.LeechdomNo and s.LeechdomNo = d.LeechdomDETAILNo  and s.DRUGSTOREID = t.officeid and t.office =@strOffice";
                }
                // Bound once for whichever SQL was chosen, and compared with t.office, the office
                // name, not its id.
                collection.Add("@strOffice", strOffice);
                this.data.ExecuteDataset(sql, collection, dataSet);
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Same storage join as FindAllByType, plus the office id, name and type, filtered by
        /// detail number and/or office type. An empty or null argument means "no filter on that
        /// field", which gives four cases.
        /// </summary>
        public DataSet FindALLByType(string CODENO, string officeType)
        {
            try
            {
                DataSet dataSet = new DataSet();
                string sql = string.Empty;
                // Both filters empty: every detail in every store is returned, with no parameters
                // bound.
                if (string.IsNullOrEmpty(CODENO) && string.IsNullOrEmpty(officeType))
                {
                    sql = @"SELECT c.LeechdomNo as CODENO,d.SPELLNO,d.CUSTOMNO,c.STROKENO,d.CHANGERATIO,s.AMOUNT,C.LEECHDOMCLASS , c.currencyname as CHARGEITEM,c.Leechdomclass as SUMMARY,d.specs as UNIT,d.SPEC,d.unit as RUNIT,d.DOSAGEUNIT, d.LEECHDOMDETAILNO as ITEMID,d.RETAILPRICE as UNITPRICE,d.MedicareType as ESPECIALCHECK,t.officeid,t.office as OFFICE,t.OFFICETYPE FROM T_CODEX_DETAIL d,T_CODEX c,T_COUNT_STORAGE s,t_office t  where d.LeechdomNo = c.LeechdomNo and s.LeechdomNo = d.LeechdomDETAILNo  and s.DRUGSTOREID = t.officeid";
                    this.data.ExecuteDataset(sql, dataSet);
                }
                else
                {
                    // Reached only when at least one argument is set, so an empty officeType here
                    // means only CODENO was given.
                    if (string.IsNullOrEmpty(officeType))
                    {
                        QueryParameterCollection collection = new QueryParameterCollection(1);
                        sql = @"SELECT c.LeechdomNo as CODENO,d.SPELLNO,d.CUSTOMNO,c.STROKENO,d.CHANGERATIO,s.AMOUNT,C.LEECHDOMCLASS , c.currencyname as CHARGEITEM,c.Leechdomclass as SUMMARY,d.specs as UNIT,d.SPEC,d.unit as RUNIT,d.DOSAGEUNIT, d.LEECHDOMDETAILNO as ITEMID,d.RETAILPRICE as UNITPRICE,d.MedicareType as ESPECIALCHECK,t.officeid,t.office as OFFICE,t.OFFICETYPE FROM T_CODEX_DETAIL d,T_CODEX c,T_COUNT_STORAGE s,t_office t  where d.LeechdomNo = c.LeechdomNo and s.LeechdomNo = d.LeechdomDETAILNo  and s.DRUGSTOREID = t.officeid and d.LEECHDOMDETAILNO = @LEECHDOMDETAILNO";
                        // CODENO is matched against d.LEECHDOMDETAILNO, the detail number, even
                        // though the CODENO output column is c.LeechdomNo, the codex number.
                        collection.Add("@LEECHDOMDETAILNO", CODENO);
                        this.data.ExecuteDataset(sql, collection, dataSet);
                    }
                    else if (string.IsNullOrEmpty(CODENO) && !string.IsNullOrEmpty(officeType))
                    {
                        // Only officeType was given; rows are kept whose office has that
                        // OFFICETYPE.
                        QueryParameterCollection collection2 = new QueryParameterCollection(1);
                        sql = @"SELECT c.LeechdomNo as CODENO,d.SPELLNO,d.CUSTOMNO,c.STROKENO,d.CHANGERATIO,s.AMOUNT,C.LEECHDOMCLASS , c.currencyname as CHARGEITEM,c.Leechdomclass as SUMMARY,d.specs as UNIT,d.SPEC,d.unit as RUNIT,d.DOSAGEUNIT, d.LEECHDOMDETAILNO as ITEMID,d.RETAILPRICE as UNITPRICE,d.MedicareType as ESPECIALCHECK,t.officeid,t.office as OFFICE,t.OFFICETYPE FROM T_CODEX_DETAIL d,T_CODEX c,T_COUNT_STORAGE s,t_office t  where d.LeechdomNo = c.LeechdomNo and s.LeechdomNo = d.LeechdomDETAILNo  and s.DRUGSTOREID = t.officeid and t.OFFICETYPE = @OFFICETYPE";
                        collection2.Add("@OFFICETYPE", officeType);
                        this.data.ExecuteDataset(sql, collection2, dataSet);
                    }
                    else
                    {
                        // Both were given, and both conditions must hold, so the collection is
                        // sized for two parameters.
                        QueryParameterCollection collection3 = new QueryParameterCollection(2);
                        sql = @"SELECT c.LeechdomNo as CODENO,d.SPELLNO,d.CUSTOMNO,c.STROKENO,d.CHANGERATIO,s.AMOUNT,C.LEECHDOMCLASS , c.currencyname as CHARGEITEM,c.Leechdomclass as SUMMARY,d.specs as UNIT,d.SPEC,d.unit as RUNIT,d.DOSAGEUNIT, d.LEECHDOMDETAILNO as ITEMID,d.RETAILPRICE as UNITPRICE,d.MedicareType as ESPECIALCHECK,t.officeid,t.office as OFFICE,t.OFFICETYPE FROM T_CODEX_DETAIL d,T_CODEX c,T_COUNT_STORAGE s,t_office t  where d.LeechdomNo = c.LeechdomNo and s.LeechdomNo = d.LeechdomDETAILNo  and s.DRUGSTOREID = t.officeid and d.LEECHDOMDETAILNO = @LEECHDOMDETAILNO and t.OFFICETYPE = @OFFICETYPE";
                        collection3.Add("@LEECHDOMDETAILNO", CODENO);
                        collection3.Add("@OFFICETYPE", officeType);
                        this.data.ExecuteDataset(sql, collection3, dataSet);
                    }
                }
                // Each branch fills the same untyped DataSet, so the result shape is identical
                // whichever case ran.
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 得到药典及批价材料数据列表
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllMed()
        {
            try
            {
                string selectCommandText = "";
                DataSet dataSet = new DataSet();
                // Lists every codex detail row joined to its codex entry. The LEFT JOIN keeps
                // details whose MEDICARETYPE matches no medicare class, with MEDICARECLASS null.
                // Details with no parent codex row are dropped by the WHERE. LEECHDOMDETAILNO and
                // RETAILPRICE are each selected twice.
                selectCommandText = "SELECT C.LEECHDOMNO,D.SPECS,D.UNIT ,D.DOSAGEUNIT,D.LEECHDOMDETAILNO,D.PRODUCTAREA ,D.RETAILPRICE ,D.BUYPRICE,D.WHOLESALEPRICE ,D.SPELLNO,D.CUSTOMNO,D.TRADENAME,C.STROKENO,  C.CURRENCYNAME ,C.LEECHDOMCLASS , D.LEECHDOMDETAILNO ,D.RETAILPRICE,D.MEDICARETYPE,T_MEDICARE_CLASS.MEDICARECLASS   FROM T_CODEX_DETAIL D LEFT JOIN T_MEDICARE_CLASS ON D.MEDICARETYPE=T_MEDICARE_CLASS.MEDICAREID,T_CODEX C WHERE D.LEECHDOMNO = C.LEECHDOMNO ";
                this.data.ExecuteDataset(selectCommandText, dataSet);
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Returns the detail rows of one codex entry, one row per detail, renamed to the same
        /// CODENO/ITEMID/UNITPRICE style as FindAllByType but without stock figures.
        /// </summary>
        public DataSet FindAllMed(string LeechdomNo)
        {
            try
            {
                string sql = "";
                DataSet dataSet = new DataSet();
                QueryParameterCollection collection = new QueryParameterCollection(1);
                // Here the medicare class is an inner join, so detail rows whose MEDICARETYPE has
                // no match in T_MEDICARE_CLASS are left out, unlike in the parameterless overload.
                sql = @"SELECT c.LeechdomNo as CODENO,d.SPELLNO,d.CUSTOMNO,c.STROKENO,d.CHANGERATIO,  c.currencyname as CHARGEITEM,c.Leechdomclass as SUMMARY,d.specs as UNIT,d.unit as RUNIT, d.LEECHDOMDETAILNO as ITEMID,d.RETAILPRICE as UNITPRICE,d.MedicareType as ESPECIALCHECK ,D.MEDICARETYPE ,TM.MEDICARECLASS FROM T_CODEX_DETAIL D,T_CODEX C,T_MEDICARE_CLASS TM  WHERE D.LEECHDOMNO = C.LEECHDOMNO AND TM.MEDICAREID=D.MEDICARETYPE AND C.LEECHDOMNO = @LeechdomNo";
                collection.Add("@LeechdomNo", LeechdomNo);
                this.data.ExecuteDataset(sql, collection, dataSet);
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        // 查询病人病种
        public DataSet FindRebateID(string INHOSID)
        {
            try
            {
                string sql = "";
                DataSet dataSet = new DataSet();
                QueryParameterCollection collection = new QueryParameterCollection(1);
                // An INHOSID with no inpatient record gives zero rows. A record with no auditing
                // row gives one row with a null REBATEID, because of the LEFT JOIN. Several
                // auditing rows give several rows.
                sql = " SELECT TM.REBATEID FROM H_INHOS_RECORD HI  LEFT JOIN H_INHOSAUDITING TM ON TM.INHOSID = HI.INHOSID  WHERE HI.INHOSID =@INHOSID ";
                collection.Add("@INHOSID", INHOSID);
                this.data.ExecuteDataset(sql, collection, dataSet);
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 药典 单价 信息。
        /// </summary>
        /// <returns></returns>
        public DataSet FindCodeCost()
        {
            try
            {
                string selectCommandText = "";
                Codex_CostData dataSet = new Codex_CostData();
                // Fills a typed Codex_CostData with cost rows where TYPEMARK is 0. Each cost row's
                // LEECHDOMNO is matched to a detail number. The LEFT JOINs keep cost rows that
                // lack a detail, rebate type or medicare class, with the joined names left null.
                selectCommandText = "SELECT TCC.*,TCD.TRADENAME,TCD.SPELLNO,TCD.UNIT,TR.REBATENAME,TM.MEDICARECLASS FROM T_CODEX_COST TCC LEFT JOIN T_CODEX_DETAIL TCD ON TCD.LEECHDOMDETAILNO=TCC.LEECHDOMNO LEFT JOIN T_REBATETYPE TR ON TR.REBATEID=TCC.REBATEID LEFT JOIN T_MEDICARE_CLASS TM ON TM.MEDICAREID=TCC.MEDICARETYPEID WHERE TCC.TYPEMARK=0 ";
                this.data.ExecuteDataset(selectCommandText, dataSet, "T_CODEX_COST");
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 取得每一个药品或材料的单价
        /// </summary>
        public DataSet FindCodeCost(string rebateid)
        {
            try
            {
                string sql = "";
                DataSet dataSet = new DataSet();
                QueryParameterCollection collection = new QueryParameterCollection(1);
                // Same TYPEMARK 0 filter as the parameterless overload, but with no joins, limited
                // to one REBATEID and returned in a table named T_CHECK_COST.
                sql = "SELECT * FROM T_CODEX_COST WHERE REBATEID=@REBATEID and typemark=0";
                collection.Add("@REBATEID", rebateid);
                this.data.ExecuteDataset(sql, collection, dataSet, "T_CHECK_COST");
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        // 单价信息
        public DataSet FindCodeMedord(string rebateid)
        {
            try
            {
                string sql = "";
                DataSet dataSet = new DataSet();
                QueryParameterCollection collection = new QueryParameterCollection(1);
                // Selects the TYPEMARK 1 cost rows for one REBATEID, inner-joined to
                // S_MEDORD_DETAIL on ITEMID, so cost rows with no matching ITEMID are left out;
                // the \t is only whitespace in the SQL. The result table is also named
                // T_CHECK_COST.
                sql = " SELECT * FROM T_CODEX_COST A,S_MEDORD_DETAIL B  WHERE TYPEMARK=1\tAND A.LEECHDOMNO = B.ITEMID AND  REBATEID=@REBATEID";
                collection.Add("@REBATEID", rebateid);
                this.data.ExecuteDataset(sql, collection, dataSet, "T_CHECK_COST");
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 获得药品费用类型
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllCostType()
        {
            try
            {
                string selectCommandText = "";
                DataSet dataSet = new DataSet();
                // Every row of T_REBATETYPE, unfiltered, in an untyped DataSet.
                selectCommandText = "SELECT * FROM T_REBATETYPE";
                this.data.ExecuteDataset(selectCommandText, dataSet);
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        public DataSet FindTSNoheTpe()
        {
            try
            {
                string selectCommandText = "";
                DataSet dataSet = new DataSet();
                // Keeps only rebate types whose charge kind has a CHARGEKIND name containing the
                // fixed text in the LIKE pattern; the pattern is a literal, not a bound parameter.
                selectCommandText = " SELECT * FROM T_REBATETYPE TR  INNER JOIN S_CHARGE_KIND SCK ON SCK.CHARGEKINDID=TR.CHARGKINDID  WHERE SCK.CHARGEKIND LIKE '%农合%' ";
                this.data.ExecuteDataset(selectCommandText, dataSet);
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 将医嘱的单位转换成药品的单位。
        /// </summary>
        public decimal PackConvertToUnit(string itemid)
        {
            try
            {
                string sql = "";
                DataSet dataSet = new DataSet();
                QueryParameterCollection collection = new QueryParameterCollection(1);
                // Filters on LeechdomNo, the codex number, despite the parameter being named
                // itemid. When a codex entry has several detail rows, the ratio of the first row
                // returned is used, and the query gives no ordering.
                sql = "select CHANGERATIO from T_CODEX_DETAIL where LeechdomNo= @itemid";
                collection.Add("@itemid", itemid);
                this.data.ExecuteDataset(sql, collection, dataSet);
                // No matching row makes Rows[0] throw, and a ratio that cannot be parsed as a
                // decimal makes the conversion throw; both are wrapped in a LogonException. The
                // value is converted through its string form.
                return Convert.ToDecimal(dataSet.Tables[0].Rows[0]["CHANGERATIO"].ToString());
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        // 根据LeechdomNo,查询药典主表
        public DataSet FindAllByLeechdomNo(string LeechdomNo)
        {
            try
            {
                string sql = "";
                CodexMainData dataset = new CodexMainData();
                // SELECT * loads every column of the matching row, SHARE and MANAGETYPE included,
                // into the typed CodexMainData table T_CODEX; this differs from
                // FindByPrimaryKey(object), which lists 25 columns.
                sql = "SELECT * FROM T_CODEX where LEECHDOMNO = @LEECHDOMNO";
                QueryParameterCollection collection = new QueryParameterCollection(1);
                collection.Add("@LEECHDOMNO", LeechdomNo);
                this.data.ExecuteDataset(sql, collection, dataset, "T_CODEX");
                return dataset;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        // 得到药典及批价材料数据列表
        public DataSet FindAllMedCodex()
        {
            try
            {
                string selectCommandText = "";
                DataSet dataSet = new DataSet();
                // Here ITEMID is c.LeechdomNo, the codex number, whereas FindAllByType and
                // FindALLByType put the detail number in ITEMID. Every detail row with a parent
                // codex row is returned, with no stock or office filter.
                selectCommandText = @"SELECT c.LeechdomNo as ITEMID ,d.SPELLNO,d.CUSTOMNO,c.STROKENO,d.CHANGERATIO,  c.currencyname as CHARGEITEM,c.Leechdomclass as SUMMARY,d.specs ,d.unit , d.PACK,  d.RETAILPRICE as UNITPRICE,d.MedicareType as ESPECIALCHECK ,D.MEDICARETYPE  FROM T_CODEX_DETAIL D,T_CODEX C  WHERE D.LEECHDOMNO = C.LEECHDOMNO ";
                this.data.ExecuteDataset(selectCommandText, dataSet);
                return dataSet;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
    }
}
