/*
 * Reads and writes the P_DIAGSENDLEECHDOM dispensing records, and builds report queries around
 * them, by handing SQL strings to the IDataAccess instance supplied at construction. Values are
 * bound as parameters wherever a statement has any. The write methods walk the rows of the DataSet
 * table named P_DIAGSENDLEECHDOM. They either pair placeholders with column names through
 * ParamField arrays or add values to a QueryParameterCollection, and they treat a statement that
 * affects no row as a failure. The query methods fill a DiagSendLeechdomData or a plain DataSet,
 * mostly filtering on LEECHDOMSTATE and joining catalogue, patient, office, user and operator
 * tables. The access object is the only shared state, so calls may come in any order. updateEntity
 * and updateSendLeechdom act only on rows whose RowState still shows a pending change. Most
 * methods rethrow failures as LogonException; those without a try block let exceptions through
 * unchanged.
 */
using System;
using System.Data;

using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityData.His.Pharmacy;

namespace EntityDAO.His.Pharmacy
{
    /// <summary>
    /// 诊疗明细登帐发药表DAO类
    /// </summary>
    public class DiagSendLeechdomDAO : IEntityDAO
    {
        /// <summary>
        /// All SQL runs through this access object, which is passed in by the caller.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data"></param>
        public DiagSendLeechdomDAO(IDataAccess data)
        {
            // The instance is stored as given, without a null check. A null makes each later call
            // fail, and that failure is wrapped where a try block exists.
            this.data = data;
        }

        #region IEntityDAO 成员

        /// <summary>
        /// 插入操作
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // The table is looked up by the name P_DIAGSENDLEECHDOM. If the DataSet has no table
            // of that name, the indexer returns null and reading Rows throws
            // NullReferenceException, which the catch below turns into LogonException. An empty
            // table runs no statement and returns normally.
            try
            {
                int Result;
                // One SqlStruct is built before the loop and reused for every row. Only the row
                // passed alongside it changes between calls, so the statement text and placeholder
                // pairings are fixed for the whole table.
                SqlStruct sqlStruct = new SqlStruct();

                // The column list and the values list must stay in the same order and have the
                // same length. Both currently hold 21 entries, matching the 21 ParamField entries
                // below.
                sqlStruct.SqlString = "INSERT INTO P_DIAGSENDLEECHDOM "
                              + "(ID,DETAILACCOUNTID,EXECPHARMACYID,DOSAGEPHYSICIANID,LEECHDOMSTATE,OPERATEDATE,"
                              + "OPERATORID,LEECHDOMNO,DIAGNOSEID,REGISTEROFFICEID,CLINICDOCTORID,SUMMARY,ECIPESTOREROOMID,DOSAGE,"
                              + "UNITPRICE,AMOUNT,TOTALMONEY,ECIPEOPERATEDATE,ECIPEOPERATORID,SERIALNO,DOSAGETIME) "
                              + "values (:ID,:DETAILACCOUNTID,:EXECPHARMACYID,:DOSAGEPHYSICIANID,:LEECHDOMSTATE,:OPERATEDATE,"
                              + ":OPERATORID,:LEECHDOMNO,:DIAGNOSEID,:REGISTEROFFICEID,:CLINICDOCTORID,:SUMMARY,:ECIPESTOREROOMID,"
                              + ":DOSAGE,:UNITPRICE,:AMOUNT,:TOTALMONEY,:ECIPEOPERATEDATE,:ECIPEOPERATORID,:SERIALNO,:DOSAGETIME)";

                // Each ParamField pairs a placeholder in the statement with a column of the row
                // passed to ExecuteNonQuery. Adding a column to the INSERT means adding it to both
                // lists in the SQL, growing this array, and adding a new pairing; otherwise the
                // placeholder has nothing paired with it.
                ParamField[] pa = new ParamField[21];
                pa[0] = new ParamField(":ID", "ID");
                pa[1] = new ParamField(":DETAILACCOUNTID", "DETAILACCOUNTID");
                pa[2] = new ParamField(":EXECPHARMACYID", "EXECPHARMACYID");
                pa[3] = new ParamField(":DOSAGEPHYSICIANID", "DOSAGEPHYSICIANID");
                pa[4] = new ParamField(":LEECHDOMSTATE", "LEECHDOMSTATE");
                pa[5] = new ParamField(":OPERATEDATE", "OPERATEDATE");
                pa[6] = new ParamField(":OPERATORID", "OPERATORID");
                pa[7] = new ParamField(":LEECHDOMNO", "LEECHDOMNO");
                pa[8] = new ParamField(":DIAGNOSEID", "DIAGNOSEID");
                pa[9] = new ParamField(":REGISTEROFFICEID", "REGISTEROFFICEID");
                pa[10] = new ParamField(":CLINICDOCTORID", "CLINICDOCTORID");
                pa[11] = new ParamField(":SUMMARY", "SUMMARY");
                pa[12] = new ParamField(":ECIPESTOREROOMID", "ECIPESTOREROOMID");
                pa[13] = new ParamField(":DOSAGE", "DOSAGE");
                pa[14] = new ParamField(":UNITPRICE", "UNITPRICE");
                pa[15] = new ParamField(":AMOUNT", "AMOUNT");
                pa[16] = new ParamField(":TOTALMONEY", "TOTALMONEY");
                pa[17] = new ParamField(":ECIPEOPERATEDATE", "ECIPEOPERATEDATE");
                pa[18] = new ParamField(":ECIPEOPERATORID", "ECIPEOPERATORID");
                pa[19] = new ParamField(":SERIALNO", "SERIALNO");
                pa[20] = new ParamField(":DOSAGETIME", "DOSAGETIME");
                sqlStruct.ParamFields = pa;

                //遍历Table
                foreach (DataRow vRow in entityData.Tables["P_DIAGSENDLEECHDOM"].Rows)
                {
                    // Each row is sent as its own statement. With three rows where the second
                    // affects nothing, the first is written, the second throws, and the third is
                    // never attempted.
                    Result = data.ExecuteNonQuery(vRow, sqlStruct);
                    // A statement that affects zero rows is treated as a failure. The loop stops
                    // at the first such row, and rows already written stay written because no
                    // transaction is opened here.
                    if (Result == 0)
                    {
                        throw new Exception("数据插入失败！");
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure, including the zero-row ones above, is rethrown as LogonException
                // carrying the same message, with the original exception kept as the inner one.
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 更新操作
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            // GetChanges returns null when the DataSet holds no pending changes, so an unchanged
            // DataSet does nothing and does not throw.
            if (entityData.GetChanges() == null)
            {
                // The GetChanges check sits outside the try block. A null entityData therefore
                // surfaces as a plain NullReferenceException, not as LogonException.
                return;
            }

            try
            {
                // GetChanges is called again for the loop, which builds a second copy. The loop
                // walks that copy, and entityData itself is never passed to AcceptChanges here.
                // After a successful return, the caller's rows keep their Added, Modified or
                // Deleted states, so a second call would issue the same statements again.
                SqlStruct sqlStruct = new SqlStruct();
                // sqlStruct and pa are shared by every iteration. Each case overwrites both
                // SqlString and ParamFields before it executes, so one row's statement or pairings
                // cannot leak into the next row's.
                ParamField[] pa;
                int Result;


                //遍历Table的每行
                foreach (DataRow vRow in entityData.GetChanges().Tables["P_DIAGSENDLEECHDOM"].Rows)
                {
                    // Rows in the Unchanged or Detached state fall through the switch without a
                    // statement.
                    switch (vRow.RowState)
                    {
                        case DataRowState.Added:
                            // The Added branch sends the same 21-column INSERT as insertEntity,
                            // with the same pairings. A column added to one of them has to be
                            // added to the other as well, or rows inserted through the two paths
                            // will differ.
                            sqlStruct.SqlString = "INSERT INTO P_DIAGSENDLEECHDOM"
                                + "(ID,DETAILACCOUNTID,EXECPHARMACYID,DOSAGEPHYSICIANID,LEECHDOMSTATE,OPERATEDATE,"
                                + "OPERATORID,LEECHDOMNO,DIAGNOSEID,REGISTEROFFICEID,CLINICDOCTORID,SUMMARY,ECIPESTOREROOMID,DOSAGE,"
                                + "UNITPRICE,AMOUNT,TOTALMONEY,ECIPEOPERATEDATE,ECIPEOPERATORID,SERIALNO,DOSAGETIME) "
                                + "values (:ID,:DETAILACCOUNTID,:EXECPHARMACYID,:DOSAGEPHYSICIANID,:LEECHDOMSTATE,:OPERATEDATE,"
                                + ":OPERATORID,:LEECHDOMNO,:DIAGNOSEID,:REGISTEROFFICEID,:CLINICDOCTORID,:SUMMARY,:ECIPESTOREROOMID,"
                                + ":DOSAGE,:UNITPRICE,:AMOUNT,:TOTALMONEY,:ECIPEOPERATEDATE,:ECIPEOPERATORID,:SERIALNO,:DOSAGETIME)";
                            // A new array is allocated for every row because each branch needs a
                            // different number of pairings: 21 for insert, 1 for delete and 22 for
                            // update.
                            pa = new ParamField[21];
                            pa[0] = new ParamField(":ID", "ID");
                            pa[1] = new ParamField(":DETAILACCOUNTID", "DETAILACCOUNTID");
                            pa[2] = new ParamField(":EXECPHARMACYID", "EXECPHARMACYID");
                            pa[3] = new ParamField(":DOSAGEPHYSICIANID", "DOSAGEPHYSICIANID");
                            pa[4] = new ParamField(":LEECHDOMSTATE", "LEECHDOMSTATE");
                            pa[5] = new ParamField(":OPERATEDATE", "OPERATEDATE");
                            pa[6] = new ParamField(":OPERATORID", "OPERATORID");
                            pa[7] = new ParamField(":LEECHDOMNO", "LEECHDOMNO");
                            pa[8] = new ParamField(":DIAGNOSEID", "DIAGNOSEID");
                            pa[9] = new ParamField(":REGISTEROFFICEID", "REGISTEROFFICEID");
                            pa[10] = new ParamField(":CLINICDOCTORID", "CLINICDOCTORID");
                            pa[11] = new ParamField(":SUMMARY", "SUMMARY");
                            pa[12] = new ParamField(":ECIPESTOREROOMID", "ECIPESTOREROOMID");
                            pa[13] = new ParamField(":DOSAGE", "DOSAGE");
                            pa[14] = new ParamField(":UNITPRICE", "UNITPRICE");
                            pa[15] = new ParamField(":AMOUNT", "AMOUNT");
                            pa[16] = new ParamField(":TOTALMONEY", "TOTALMONEY");
                            pa[17] = new ParamField(":ECIPEOPERATEDATE", "ECIPEOPERATEDATE");
                            pa[18] = new ParamField(":ECIPEOPERATORID", "ECIPEOPERATORID");
                            pa[19] = new ParamField(":SERIALNO", "SERIALNO");
                            pa[20] = new ParamField(":DOSAGETIME", "DOSAGETIME");
                            sqlStruct.ParamFields = pa;
                            Result = data.ExecuteNonQuery(vRow, sqlStruct);
                            if (Result == 0)
                            {
                                throw new Exception("数据插入失败！");
                            }
                            break;
                        case DataRowState.Deleted:
                            // Deletion here matches on ID alone. This differs from
                            // updateSendLeechdom, which deletes by account, drug number, state and
                            // serial number.
                            sqlStruct.SqlString = "DELETE FROM P_DIAGSENDLEECHDOM WHERE ID=:ID";
                            pa = new ParamField[1];
                            pa[0] = new ParamField(":ID", "ID");
                            sqlStruct.ParamFields = pa;
                            // The row arrives here in the Deleted state, where its fields can no
                            // longer be read. RejectChanges brings back its original values so :ID
                            // can be bound. This only touches the copy that GetChanges returned,
                            // not the caller's DataSet.
                            vRow.RejectChanges();
                            Result = data.ExecuteNonQuery(vRow, sqlStruct);
                            if (Result == 0)
                            {
                                throw new Exception("数据删除失败！");
                            }
                            break;
                        case DataRowState.Modified:
                            // The WHERE clause finds the row by DETAILACCOUNTID, LEECHDOMNO,
                            // SERIALNO and a state, not by ID. A change to any of the first three
                            // keys therefore matches no stored row, and the update fails with the
                            // exception below.
                            sqlStruct.SqlString = "UPDATE P_DIAGSENDLEECHDOM SET ID=:ID, DETAILACCOUNTID=:DETAILACCOUNTID,EXECPHARMACYID=:EXECPHARMACYID,\r\n"
                                + "    DOSAGEPHYSICIANID=:DOSAGEPHYSICIANID,LEECHDOMSTATE=:LEECHDOMSTATE,OPERATEDATE=:OPERATEDATE,OPERATORID=:OPERATORID,LEECHDOMNO = :LEECHDOMNO,\r\n"
                                + "    DIAGNOSEID = :DIAGNOSEID,REGISTEROFFICEID = :REGISTEROFFICEID,CLINICDOCTORID = :CLINICDOCTORID,SUMMARY = :SUMMARY,ECIPESTOREROOMID = :ECIPESTOREROOMID,\r\n"
                                + "    DOSAGE = :DOSAGE,UNITPRICE = :UNITPRICE,AMOUNT = :AMOUNT,TOTALMONEY = :TOTALMONEY,ECIPEOPERATEDATE=:ECIPEOPERATEDATE,ECIPEOPERATORID = :ECIPEOPERATORID,\r\n"
                                + "    SERIALNO=:SERIALNO,DOSAGETIME=:DOSAGETIME WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMSTATE=:_LEECHDOMSTATE AND LEECHDOMNO=:LEECHDOMNO AND SERIALNO=:SERIALNO";
                            // There are 22 pairings, one more than the insert, because the WHERE
                            // placeholder :_LEECHDOMSTATE gets its own entry. It is paired with
                            // the same LEECHDOMSTATE column that :LEECHDOMSTATE uses for SET.
                            pa = new ParamField[22];
                            pa[0] = new ParamField(":ID", "ID");
                            pa[1] = new ParamField(":DETAILACCOUNTID", "DETAILACCOUNTID");
                            pa[2] = new ParamField(":EXECPHARMACYID", "EXECPHARMACYID");
                            pa[3] = new ParamField(":DOSAGEPHYSICIANID", "DOSAGEPHYSICIANID");
                            pa[4] = new ParamField(":LEECHDOMSTATE", "LEECHDOMSTATE");
                            pa[5] = new ParamField(":OPERATEDATE", "OPERATEDATE");
                            pa[6] = new ParamField(":OPERATORID", "OPERATORID");
                            pa[7] = new ParamField(":LEECHDOMNO", "LEECHDOMNO");
                            pa[8] = new ParamField(":DIAGNOSEID", "DIAGNOSEID");
                            pa[9] = new ParamField(":REGISTEROFFICEID", "REGISTEROFFICEID");
                            pa[10] = new ParamField(":CLINICDOCTORID", "CLINICDOCTORID");
                            pa[11] = new ParamField(":SUMMARY", "SUMMARY");
                            pa[12] = new ParamField(":ECIPESTOREROOMID", "ECIPESTOREROOMID");
                            pa[13] = new ParamField(":DOSAGE", "DOSAGE");
                            pa[14] = new ParamField(":UNITPRICE", "UNITPRICE");
                            pa[15] = new ParamField(":AMOUNT", "AMOUNT");
                            pa[16] = new ParamField(":TOTALMONEY", "TOTALMONEY");
                            pa[17] = new ParamField(":ECIPEOPERATEDATE", "ECIPEOPERATEDATE");
                            pa[18] = new ParamField(":ECIPEOPERATORID", "ECIPEOPERATORID");
                            pa[19] = new ParamField(":SERIALNO", "SERIALNO");
                            // :_LEECHDOMSTATE has its own name so the state in the WHERE clause is
                            // bound as a separate parameter from the state being written by SET.
                            pa[20] = new ParamField(":_LEECHDOMSTATE", "LEECHDOMSTATE");
                            pa[21] = new ParamField(":DOSAGETIME", "DOSAGETIME");
                            sqlStruct.ParamFields = pa;
                            // SET also writes ID from the row. A row whose ID was edited therefore
                            // takes the new ID in the database, as long as its WHERE keys still
                            // match.
                            Result = data.ExecuteNonQuery(vRow, sqlStruct);
                            if (Result == 0)
                            {
                                throw new Exception("数据更新失败!");
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entityData">实体DataSet对象</param>
        public void deleteEntity(DataSet entityData)
        {
            // The rows are taken from the table itself, not from GetChanges, so every row present
            // issues a DELETE whatever its RowState. Each delete matches only on ID, and a row
            // whose ID is no longer stored stops the loop with the exception below. Deletions
            // already done stay done.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                // The statement and its single pairing are built once and reused for every row,
                // like insertEntity's insert.
                sqlStruct.SqlString = "DELETE FROM P_DIAGSENDLEECHDOM WHERE ID=:ID";
                ParamField[] pa = new ParamField[1];
                pa[0] = new ParamField(":ID", "ID");
                sqlStruct.ParamFields = pa;

                int Result;

                //遍历Table
                foreach (DataRow vRow in entityData.Tables["P_DIAGSENDLEECHDOM"].Rows)
                {
                    Result = data.ExecuteNonQuery(vRow, sqlStruct);
                    if (Result == 0)
                    {
                        throw new Exception("数据删除失败！");
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 根据关键字查找数据
        /// </summary>
        /// <param name="strKeyValue">主索引</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Only eight of the table's columns are selected. The typed DiagSendLeechdomData may
            // define more, and those stay empty in the result. An ID that matches nothing gives an
            // empty table, not null and not an exception.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string vSql = "";

                vSql = "SELECT P_DIAGSENDLEECHDOM.ID,P_DIAGSENDLEECHDOM.DETAILACCOUNTID,P_DIAGSENDLEECHDOM.EXECPHARMACYID,"
                       + "P_DIAGSENDLEECHDOM.DOSAGEPHYSICIANID,P_DIAGSENDLEECHDOM.LEECHDOMSTATE,P_DIAGSENDLEECHDOM.OPERATEDATE,"
                       + "P_DIAGSENDLEECHDOM.OPERATORID,DOSAGETIME"
                       + " from P_DIAGSENDLEECHDOM"
                       + " WHERE ID=:ID";

                QueryParameterCollection vParam = new QueryParameterCollection(1);
                // The key is bound as an object, so its runtime type (string, number) decides how
                // it is compared with ID.
                vParam.Add(":ID", strKeyValue);
                DiagSendLeechdomData vData = new DiagSendLeechdomData();
                data.ExecuteDataset(vSql, vParam, vData, "P_DIAGSENDLEECHDOM");
                return vData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 根据关键字查找数据
        /// </summary>
        /// <param name="KeyValue">主索引</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // The query and columns are the same as in the object overload. Only the way the key
            // is taken differs.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string vSql = "";

                vSql = "SELECT P_DIAGSENDLEECHDOM.ID,P_DIAGSENDLEECHDOM.DETAILACCOUNTID,P_DIAGSENDLEECHDOM.EXECPHARMACYID,"
                       + "P_DIAGSENDLEECHDOM.DOSAGEPHYSICIANID,P_DIAGSENDLEECHDOM.LEECHDOMSTATE,P_DIAGSENDLEECHDOM.OPERATEDATE,"
                       + "P_DIAGSENDLEECHDOM.OPERATORID,DOSAGETIME"
                       + " from P_DIAGSENDLEECHDOM"
                       + " WHERE ID=:ID";

                QueryParameterCollection vParam = new QueryParameterCollection(1);
                // Only the first element is used. An empty list throws
                // ArgumentOutOfRangeException, which is wrapped below.
                vParam.Add(":ID", KeyValue[0]);
                DiagSendLeechdomData vData = new DiagSendLeechdomData();
                data.ExecuteDataset(vSql, vParam, vData, "P_DIAGSENDLEECHDOM");
                return vData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion


        /// <summary>
        /// 更新P_DIAGSENDLEECHDOM
        /// </summary>
        /// <param name="entityData"></param>
        public void updateSendLeechdom(DataSet entityData)
        {
            // No pending changes gives null here, and the method returns without touching the
            // database.
            if (entityData.GetChanges() == null)
            {
                return;
            }
            try
            {
                // Two calling styles share this loop. The Added branch binds values through
                // ParamField pairings on the row. The Deleted and Modified branches read the
                // values themselves and pass them in viParam with a plain SQL string.
                SqlStruct sqlStruct = new SqlStruct();
                ParamField[] pa;
                int Result;
                string SQLStatement = string.Empty;
                QueryParameterCollection viParam = new QueryParameterCollection();

                //遍历Table的每行
                foreach (DataRow vRow in entityData.GetChanges().Tables["P_DIAGSENDLEECHDOM"].Rows)
                {
                    // Only this method's delete and update key on DETAILACCOUNTID, LEECHDOMNO,
                    // LEECHDOMSTATE and SERIALNO, and its update writes only LEECHDOMSTATE. Every
                    // other column change on a Modified row is ignored.
                    switch (vRow.RowState)
                    {
                        case DataRowState.Added:
                            // The insert lists the same 21 columns and placeholders as
                            // insertEntity and updateEntity, written with line breaks inside the
                            // string.
                            sqlStruct.SqlString = "INSERT INTO P_DIAGSENDLEECHDOM(ID,DETAILACCOUNTID,EXECPHARMACYID,DOSAGEPHYSICIANID,LEECHDOMSTATE,\r\n" 
                                           + "    OPERATEDATE,OPERATORID,LEECHDOMNO,DIAGNOSEID,REGISTEROFFICEID,CLINICDOCTORID,SUMMARY,ECIPESTOREROOMID,DOSAGE,UNITPRICE,AMOUNT,TOTALMONEY,ECIPEOPERATEDATE,\r\n"
                                           + "    ECIPEOPERATORID,SERIALNO,DOSAGETIME) values (:ID,:DETAILACCOUNTID,:EXECPHARMACYID,:DOSAGEPHYSICIANID,:LEECHDOMSTATE,:OPERATEDATE,:OPERATORID,:LEECHDOMNO,:DIAGNOSEID,:REGISTEROFFICEID,:CLINICDOCTORID,:SUMMARY,:ECIPESTOREROOMID,:DOSAGE,:UNITPRICE,:AMOUNT,:TOTALMONEY,:ECIPEOPERATEDATE,:ECIPEOPERATORID,:SERIALNO,:DOSAGETIME)";
                            pa = new ParamField[21];
                            pa[0] = new ParamField(":ID", "ID");
                            pa[1] = new ParamField(":DETAILACCOUNTID", "DETAILACCOUNTID");
                            pa[2] = new ParamField(":EXECPHARMACYID", "EXECPHARMACYID");
                            pa[3] = new ParamField(":DOSAGEPHYSICIANID", "DOSAGEPHYSICIANID");
                            pa[4] = new ParamField(":LEECHDOMSTATE", "LEECHDOMSTATE");
                            pa[5] = new ParamField(":OPERATEDATE", "OPERATEDATE");
                            pa[6] = new ParamField(":OPERATORID", "OPERATORID");
                            pa[7] = new ParamField(":LEECHDOMNO", "LEECHDOMNO");
                            pa[8] = new ParamField(":DIAGNOSEID", "DIAGNOSEID");
                            pa[9] = new ParamField(":REGISTEROFFICEID", "REGISTEROFFICEID");
                            pa[10] = new ParamField(":CLINICDOCTORID", "CLINICDOCTORID");
                            pa[11] = new ParamField(":SUMMARY", "SUMMARY");
                            pa[12] = new ParamField(":ECIPESTOREROOMID", "ECIPESTOREROOMID");
                            pa[13] = new ParamField(":DOSAGE", "DOSAGE");
                            pa[14] = new ParamField(":UNITPRICE", "UNITPRICE");
                            pa[15] = new ParamField(":AMOUNT", "AMOUNT");
                            pa[16] = new ParamField(":TOTALMONEY", "TOTALMONEY");
                            pa[17] = new ParamField(":ECIPEOPERATEDATE", "ECIPEOPERATEDATE");
                            pa[18] = new ParamField(":ECIPEOPERATORID", "ECIPEOPERATORID");
                            pa[19] = new ParamField(":SERIALNO", "SERIALNO");
                            pa[20] = new ParamField(":DOSAGETIME", "DOSAGETIME");
                            sqlStruct.ParamFields = pa;
                            Result = data.ExecuteNonQuery(vRow, sqlStruct);
                            if (Result == 0)
                            {
                                throw new Exception("数据插入失败！");
                            }
                            break;
                        case DataRowState.Deleted:
                            // A Deleted row exposes only its Original version, and reading the
                            // current version throws. So every key value below is read with
                            // DataRowVersion.Original.
                            SQLStatement = "DELETE FROM P_DIAGSENDLEECHDOM WHERE DETAILACCOUNTID = :DETAILACCOUNTID AND LEECHDOMNO = :LEECHDOMNO AND LEECHDOMSTATE = :LEECHDOMSTATE AND SERIALNO = :SERIALNO";
                            // DETAILACCOUNTID and LEECHDOMNO are converted to text and trimmed
                            // before binding. A DBNull value becomes an empty string, and padded
                            // values such as "A01 " are sent as "A01". LEECHDOMSTATE and SERIALNO
                            // are passed as the raw objects.
                            viParam.Add(":DETAILACCOUNTID", vRow["DETAILACCOUNTID", DataRowVersion.Original].ToString().Trim());
                            viParam.Add(":LEECHDOMNO", vRow["LEECHDOMNO", DataRowVersion.Original].ToString().Trim());
                            viParam.Add(":LEECHDOMSTATE", vRow["LEECHDOMSTATE", DataRowVersion.Original]);
                            viParam.Add(":SERIALNO", vRow["SERIALNO", DataRowVersion.Original]);
                            Result = data.ExecuteNonQuery(SQLStatement, viParam);
                            // viParam is shared by every loop iteration. Clearing it after each
                            // statement stops one row's parameters from piling up on the next
                            // row's.
                            viParam.Clear();
                            // Clear runs before the result is checked, so viParam is empty even
                            // when this row throws. If ExecuteNonQuery itself throws, Clear is
                            // skipped, but the catch leaves the method, so the collection is never
                            // used again.
                            if (Result == 0)
                            {
                                throw new Exception("数据删除失败！");
                            }
                            break;
                        case DataRowState.Modified:
                            // Only LEECHDOMSTATE is written. Edits to amounts, prices or any other
                            // column on a Modified row are not sent by this method.
                            SQLStatement = "UPDATE P_DIAGSENDLEECHDOM SET LEECHDOMSTATE = :LEECHDOMSTATE WHERE DETAILACCOUNTID = :DETAILACCOUNTID AND LEECHDOMNO = :LEECHDOMNO AND LEECHDOMSTATE = :OLDLEECHDOMSTATE AND SERIALNO = :SERIALNO";
                            viParam.Add(":LEECHDOMSTATE", vRow["LEECHDOMSTATE"]);
                            // The account, drug number and serial number in the WHERE clause come
                            // from the current row version. Editing any of them in the DataSet
                            // changes which stored row is targeted, and usually leads to zero
                            // matches and the exception below.
                            viParam.Add(":DETAILACCOUNTID", vRow["DETAILACCOUNTID"].ToString().Trim());
                            viParam.Add(":LEECHDOMNO", vRow["LEECHDOMNO"].ToString().Trim());
                            // The row is matched by the state it held before the edit, and the new
                            // state comes from the current version. If the stored state no longer
                            // equals the original one, no row matches, Result is 0, and the update
                            // throws.
                            viParam.Add(":OLDLEECHDOMSTATE", vRow["LEECHDOMSTATE", DataRowVersion.Original]);
                            viParam.Add(":SERIALNO", vRow["SERIALNO"]);
                            Result = data.ExecuteNonQuery(SQLStatement, viParam);
                            viParam.Clear();
                            if (Result == 0)
                            {
                                throw new Exception("数据更新失败!");
                            }
                            break;                        
                    }
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 根据缴费单号删除诊疗明细登帐发药表
        /// </summary>
        /// <param name="detailId">缴费单号</param>
        public void DeleteDiagSendLeechdomRecord(string detailId, int leechdomState)
        {
            // The two arguments are bound as given, without trimming, unlike updateSendLeechdom's
            // keys.
            try
            {
                int iResult = 0;
                String SQLStatement = string.Empty;
                // The collection is sized for two parameters, and exactly two are added.
                QueryParameterCollection viParam = new QueryParameterCollection(2);

                // All rows of the account in the given state are removed together. Zero matches
                // counts as a failure.
                SQLStatement = "DELETE FROM P_DIAGSENDLEECHDOM WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMSTATE = :LEECHDOMSTATE";
                viParam.Add(":DETAILACCOUNTID", detailId);
                viParam.Add(":LEECHDOMSTATE", leechdomState);

                iResult = data.ExecuteNonQuery(SQLStatement, viParam);

                if (iResult == 0)
                {
                    throw new Exception("数据删除失败！");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 根据缴费单号更新诊疗明细登帐发药表
        /// </summary>
        /// <param name="detailId">缴费单号</param>
        public void UpdateDiagSendLeechdomRecord(string detailId, int leechdomState, string operatorId, DateTime operateDate)
        {
            try
            {
                // Binding order follows the placeholders in the statement: operator, date,
                // account, then state.
                int iResult = 0;
                String SQLStatement = string.Empty;
                QueryParameterCollection viParam = new QueryParameterCollection(2);

                // Matching rows always end with LEECHDOMSTATE set to 0. The leechdomState argument
                // only picks which rows are changed. At least one row must match, or the method
                // throws.
                SQLStatement = "UPDATE P_DIAGSENDLEECHDOM SET LEECHDOMSTATE = 0,OPERATORID = :OPERATORID,OPERATEDATE = :OPERATEDATE WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMSTATE = :LEECHDOMSTATE";
                // Every matched row receives the caller's operator and date together with state 0.
                // For example, an account with three rows in state 2 and leechdomState 2 ends with
                // all three in state 0, each stamped with operatorId and operateDate.
                viParam.Add(":OPERATORID", operatorId);
                viParam.Add(":OPERATEDATE", operateDate);
                viParam.Add(":DETAILACCOUNTID", detailId);
                viParam.Add(":LEECHDOMSTATE", leechdomState);

                iResult = data.ExecuteNonQuery(SQLStatement, viParam);

                if (iResult == 0)
                {
                    throw new Exception("数据更新失败！");
                }
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 划价收费
        /// 根据缴费单号查询药品发送情况
        /// </summary>
        /// <param name="DetailID">缴费单号</param>
        public DataSet QuerySendLeechdomByDetailID(string DetailID)
        {
            // An untyped DataSet is returned, with its table named P_DIAGSENDLEECHDOM. Because the
            // join is on account alone, a DETAILACCOUNTID that occurs in several D_DETAIL_ACCOUNT
            // rows repeats each dispensing record once per match.
            try
            {
                string vSql = "";

                // The join to D_DETAIL_ACCOUNT adds ITEMID to each record. Records whose account
                // has no row there are dropped.
                vSql = " SELECT P_DIAGSENDLEECHDOM.*,D_DETAIL_ACCOUNT.ITEMID FROM P_DIAGSENDLEECHDOM,D_DETAIL_ACCOUNT "
                                + " WHERE P_DIAGSENDLEECHDOM.DETAILACCOUNTID=:DETAILACCOUNTID AND  P_DIAGSENDLEECHDOM.DETAILACCOUNTID = D_DETAIL_ACCOUNT.DETAILACCOUNTID";

                QueryParameterCollection vParam = new QueryParameterCollection(1);
                vParam.Add(":DETAILACCOUNTID", DetailID);
                // A plain DataSet is used here, so the result has the columns the query returns
                // plus ITEMID, not the typed schema of DiagSendLeechdomData.
                DataSet vData = new DataSet();
                data.ExecuteDataset(vSql, vParam, vData, "P_DIAGSENDLEECHDOM");
                return vData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 诊疗收费
        /// 根据缴费单号查询药品发送情况
        /// </summary>
        /// <param name="DetailID">缴费单号</param>
        public DataSet QuerySendLeechdomByDetailID(string DetailID, int leechdomState)
        {
            // Unlike the one-argument overload, this one has no join. It returns every column of
            // the account's records in the given state, in a typed DiagSendLeechdomData.
            try
            {
                string vSql = "";
                QueryParameterCollection vParam = new QueryParameterCollection();
                DiagSendLeechdomData vData = new DiagSendLeechdomData();

                vSql = "SELECT * from P_DIAGSENDLEECHDOM WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMSTATE = :LEECHDOMSTATE";
                vParam.Add(":DETAILACCOUNTID", DetailID);
                vParam.Add(":LEECHDOMSTATE", leechdomState);

                data.ExecuteDataset(vSql, vParam, vData, "P_DIAGSENDLEECHDOM");
                return vData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 检查发票已收费药品是否发送药品（包括：正常药品和退药药品）
        /// </summary>
        /// <param name="invoiceID">发票号</param>
        /// <returns>false:未发药品;true:已发药品</returns>
        public bool QuerySendLeechdomByInvoiceID(string invoiceID)
        {
            try
            {
                // This count reads D_ECIPE_MEDICINE lines, not P_DIAGSENDLEECHDOM. A line counts
                // when its account belongs to the invoice and its SENDLEECHDOMMARK is 1.
                string vSql = " SELECT COUNT(*) FROM D_ECIPE_MEDICINE A,D_DETAIL_ACCOUNT B "
                                + " WHERE A.DETAILACCOUNTID=B.DETAILACCOUNTID "
                                + " AND A.SENDLEECHDOMMARK=1 "
                                + " AND B.INVOICEID=:INVOICEID ";

                QueryParameterCollection vParam = new QueryParameterCollection(1);
                vParam.Add(":INVOICEID", invoiceID);
                DiagSendLeechdomData vData = new DiagSendLeechdomData();

                // Any matching line marked as sent makes the result true. A count of zero returns
                // false.
                if (Convert.ToInt32(data.ExecuteScalar(vSql, vParam)) == 0)
                {
                    //没有发送
                    return false;
                }
                //已经发送
                return true;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 根据明细帐号查询已退药药品信息
        /// </summary>
        /// <param name="DetailId">明细帐号</param>
        public DataSet QueryReturnLeechdomByDetail(string DetailId)
        {
            try
            {
                // The two-argument overload further down, called with a state of 2, selects the
                // same rows but returns them in a plain DataSet instead of a DiagSendLeechdomData.
                string vSql = "";
                QueryParameterCollection vParam = new QueryParameterCollection(1);
                DiagSendLeechdomData vData = new DiagSendLeechdomData();

                // Only rows in state 2 are returned.
                vSql = "SELECT * from P_DIAGSENDLEECHDOM WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMSTATE=2";
                vParam.Add(":DETAILACCOUNTID", DetailId);

                data.ExecuteDataset(vSql, vParam, vData, "P_DIAGSENDLEECHDOM");
                return vData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 查询当前登录药剂人员还未发药的药品信息
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet QuerySendLeechdom()
        {
            try
            {
                string vSql = "";
                DiagSendLeechdomData vData = new DiagSendLeechdomData();

                // The only filter is state 0, so records for every pharmacy and operator are
                // returned together, limited to seven columns.
                vSql = "SELECT P_DIAGSENDLEECHDOM.ID,P_DIAGSENDLEECHDOM.DETAILACCOUNTID,P_DIAGSENDLEECHDOM.EXECPHARMACYID,"
                       + "P_DIAGSENDLEECHDOM.DOSAGEPHYSICIANID,P_DIAGSENDLEECHDOM.LEECHDOMSTATE,P_DIAGSENDLEECHDOM.OPERATEDATE,"
                       + "P_DIAGSENDLEECHDOM.OPERATORID"
                       + " from P_DIAGSENDLEECHDOM"
                       + " WHERE LEECHDOMSTATE=0";

                // This is the ExecuteDataset overload without a parameter collection, since the
                // statement has no placeholders.
                data.ExecuteDataset(vSql, vData, "P_DIAGSENDLEECHDOM");
                return vData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        
        /// <summary>
        /// 通过operatorOfficeId查找药品信息
        /// 用于补单打印成药标签
        /// </summary>
        /// <param name="operatorOfficeId">药房科室ID</param>
        /// <returns>DataSet</returns>
        public DataSet FindReturnLeechdomInfo(string operatorOfficeId)
        {
            // The variables are created before the try block. Only the statement and the query run
            // inside it, so any exception from the query arrives as LogonException.
            string SQLStatement = "";
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection(1);

            try
            {
                // DISTINCT gives one row per account and patient name, newest account first.
                SQLStatement = "SELECT DISTINCT D.DETAILACCOUNTID,P.PATIENTNAME FROM P_DIAGSENDLEECHDOM " 
                    + "D,T_PATIENT_INFO  P WHERE D.LEECHDOMSTATE = 0 AND P.DIAGNOSEID = D.DIAGNOSEID AND D.EXECPHARMACYID = :EXECPHARMACYID ORDER BY D.DETAILACCOUNTID DESC";
                // The office ID is compared with EXECPHARMACYID, so the list covers records the
                // given pharmacy executed, with one row per account and patient name.
                viParam.Add(":EXECPHARMACYID", operatorOfficeId);

                data.ExecuteDataset(SQLStatement, viParam, viData);
                return viData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        
        /// <summary>
        /// 通过detailAccountId查找药品发送信息
        /// 用于补单打印单张成药标签
        /// </summary>
        /// <param name="DetailAccountID">明细ID</param>
        /// <param name="operatorOfficeId">药房科室ID</param>
        /// <returns>DataSet</returns>
        public DataSet FindReturnLeechdomInfo(string DetailAccountID, string operatorOfficeId)
        {
            string SQLStatement = "";
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection(2);

            try
            {
                // The subquery C joins T_CODEX to T_CODEX_DETAIL and renames LEECHDOMDETAILNO to
                // LEECHDOMNO and TRADENAME to LEECHDOMNAME, so D.LEECHDOMNO matches catalogue
                // detail numbers. D.AMOUNT is selected twice, the second copy as EXISTINGAMOUNT,
                // and C.LEECHDOMCLASS is returned under the name SUMMARY. The inner joins to
                // T_USERS and T_PATIENT_INFO drop records with no matching doctor or patient.
                SQLStatement = " SELECT D.DOSAGE,D.ECIPEOPERATORID,D.DETAILACCOUNTID,D.LEECHDOMNO,C.LEECHDOMNAME,C.SPECS,D.EXECPHARMACYID,"
                    + " C.UNIT,c.CURRENCYNAME,D.DIAGNOSEID,D.AMOUNT,D.AMOUNT  EXISTINGAMOUNT,D.UNITPRICE,D.TOTALMONEY,"
                    + " D.ECIPEOPERATEDATE,P.PATIENTNAME,U.USERNAME  DOCTOR,D.LEECHDOMSTATE,C.LEECHDOMCLASS SUMMARY,D.SERIALNO,"
                    + " C.LEECHDOMALIAS,C.DOSAGETYPE ,C.OUTPATIENTUNIT,C.CHANGERATIO,C.PACK "
                    + " FROM P_DIAGSENDLEECHDOM  D,T_USERS  U,T_PATIENT_INFO  P,"
                    + " (	SELECT CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, "
                    + " DOSAGETYPE, TOXICITY , EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, "
                    + " DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO  LEECHDOMNO, "
                    + " SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, "
                    + " INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID, RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, "
                    + " RETAILPRICE,  BATCHCALCULATE, TRADENAME  LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, "
                    + " T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO  CODENO   FROM T_CODEX ,T_CODEX_DETAIL  "
                    + " WHERE T_CODEX.LEECHDOMNO  =T_CODEX_DETAIL.LEECHDOMNO ) C "
                    + " WHERE P.DIAGNOSEID=D.DIAGNOSEID AND D.LEECHDOMNO = C.LEECHDOMNO AND D.LEECHDOMSTATE = 0 AND  U.USERID = D.CLINICDOCTORID "
                    + " AND D.DETAILACCOUNTID=:DETAILACCOUNTID AND D.EXECPHARMACYID = :EXECPHARMACYID ORDER BY D.SERIALNO";

                // The account and the pharmacy must both match, and only state-0 lines are
                // returned, ordered by serial number.
                viParam.Add(":DETAILACCOUNTID", DetailAccountID);
                viParam.Add(":EXECPHARMACYID", operatorOfficeId);

                data.ExecuteDataset(SQLStatement, viParam, viData);
                return viData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        
        /// <summary>
        /// 通过detailAccountId查找药品发送信息
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetDiagnosePrintData(string DetailAccountId)
        {
            try
            {
                string vSql = "";
                QueryParameterCollection vParam;

                DataSet vData = new DataSet();

                // The columns given as empty literals (GROUPNUM, MEDUSAGE, DOSE, USAGEID and
                // others) carry the same names that FindDetailAccountIdLeechdomInfo fills from
                // CLINICPHYSICIANRECIPE, so both results share one column layout. The left joins
                // keep records whose doctor is missing from T_USERS, or whose patient SICKTYPE has
                // no charge kind. The other joins are inner and drop unmatched records.
                vSql = "SELECT D.DETAILACCOUNTID,T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.SPEC,"
                       + "D.UNITPRICE,T_CODEX_DETAIL.UNIT,D.AMOUNT,D.TOTALMONEY,'' as GROUPNUM,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.EXECTYPE,D.SERIALNO,TP.DIAGNOSEID,TP.PATIENTNAME,"
                       + "''MEDUSAGE,D.SUMMARY,T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.CHANGERATIO,TU.USERNAME,''DOSE,''DOSEUNIT,D.DOSAGE,''TOHAVEMEDICINEFREQUENCY,''USAGEID,''WARN,''REMARK,''USEDAYS,"
                       + "''ADVICE,T_CODEX.TOXICITY,''OPERATETIME,TP.SEX,TP.AGE,TP.ADDRESS,TP.TELEPHONE,TP.AGEUNIT,''REGISTERID,''CLINICRECIPEID,''SICKNESSNAME1,''SICKNESSNAME2,''SICKNESSNAME3,"
                       + "T_OFFICE.OFFICE REGISTEROFFICE,CHARGEKIND "
                       + "FROM P_DIAGSENDLEECHDOM D left join T_USERS TU on D.CLINICDOCTORID = TU.USERID,T_CODEX,"
                       + "T_CODEX_DETAIL, T_PATIENT_INFO TP left join S_CHARGE_KIND on  TP.SICKTYPE = S_CHARGE_KIND.CHARGEKINDID,T_OFFICE "
                       + "WHERE D.LEECHDOMSTATE = 0 AND D.DETAILACCOUNTID = :DETAILACCOUNTID  AND D.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                       + "  AND  T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO "
                       + "  AND D.DIAGNOSEID = TP.DIAGNOSEID  AND D.REGISTEROFFICEID = T_OFFICE.OFFICEID ORDER BY D.SERIALNO";

                vParam = new QueryParameterCollection(1);
                vParam.Add(":DETAILACCOUNTID", DetailAccountId);
                // No table name is passed, so the rows land in whatever table name ExecuteDataset
                // gives by default, not in P_DIAGSENDLEECHDOM.
                data.ExecuteDataset(vSql, vParam, vData);
                return vData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 通过detailAccountId查找药品信息
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindDetailAccountIdLeechdomInfo(string DetailAccountId)
        {
            try
            {
                string vSql = "";
                QueryParameterCollection vParam;
                DataSet vData = new DataSet();

                // The first branch joins the prescription straight to the dispensed drug. The
                // second branch covers rows whose drug was replaced: it goes through the change
                // record, matching the new number on the dispensed row and the old number on the
                // prescription, and takes catalogue details from the old drug.
                vSql = " SELECT D.DETAILACCOUNTID,T_CODEX.LEECHDOMCLASS,D.LEECHDOMNO,T_CODEX_DETAIL.TRADENAME LEECHDOMNAME"
                       + ",T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.SPEC,D.UNITPRICE,T_CODEX_DETAIL.UNIT,D.AMOUNT,D.TOTALMONEY,A.GROUPNUM,T_CODEX_DETAIL.PACK,"
                       + "T_CODEX_DETAIL.EXECTYPE,D.SERIALNO,TP.DIAGNOSEID,TP.PATIENTNAME,C_MEDUSAGE.MEDUSAGE,D.SUMMARY,"
                       + "T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.SPELLNO,T_CODEX_DETAIL.ALIASNO,T_USERS.USERNAME "
                       + " ,A.DOCTORID,A.DOSE,A.DOSEUNIT,A.DOSECOUNT DOSAGE,A.TOHAVEMEDICINEFREQUENCY,A.USAGEID,A.AMOUNT AS DOSEAMOUNT,A.WARN,A.REMARK,A.USEDAYS,A.ADVICE,T_CODEX.TOXICITY,a.OPERATETIME,"
                       + " TP.SEX,TP.AGE,TP.ADDRESS,TP.TELEPHONE,TP.AGEUNIT,A.REGISTERID,T_Office.office  REGISTEROFFICE,a.CLINICRECIPEID,F_DIAGNOSE.SICKNESSNAME1,F_DIAGNOSE.SICKNESSNAME2,F_DIAGNOSE.SICKNESSNAME3,CHARGEKIND"
                       + " FROM CLINICPHYSICIANRECIPE A,P_DIAGSENDLEECHDOM D,T_CODEX,"
                       + "T_CODEX_DETAIL, T_PATIENT_INFO TP,S_CHARGE_KIND,C_MEDUSAGE,T_USERS,T_Office,F_DIAGNOSE WHERE D.LEECHDOMSTATE = 0 "
                       + " AND D.DETAILACCOUNTID = :DETAILACCOUNTID AND D.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                       + " AND  T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO AND TP.SICKTYPE = S_CHARGE_KIND.CHARGEKINDID "
                       + " AND A.CLINICRECIPEID = D.SUMMARY AND A.RECIPECONTENT = D.LEECHDOMNO AND A.RECIPELISTNUM = D.SERIALNO "
                       + " AND A.DIAGNOSEID = TP.DIAGNOSEID AND A.USAGEID = C_MEDUSAGE.USAGEID "
                       + " AND A.DOCTORID = T_USERS.USERID and a.REGISTEROFFICEID = T_Office.OFFICEID and a.COORDINATORID = F_DIAGNOSE.COORDINATORID  and  a.operatetime >= :StartTime   union all"
                       + " SELECT D.DETAILACCOUNTID,T_CODEX.LEECHDOMCLASS,D.LEECHDOMNO,T_CODEX_DETAIL.TRADENAME LEECHDOMNAME"
                       + ",T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.SPEC,D.UNITPRICE,T_CODEX_DETAIL.UNIT,D.AMOUNT,D.TOTALMONEY,A.GROUPNUM,T_CODEX_DETAIL.PACK,"
                       + "T_CODEX_DETAIL.EXECTYPE,D.SERIALNO,TP.DIAGNOSEID,TP.PATIENTNAME,C_MEDUSAGE.MEDUSAGE,D.SUMMARY,"
                       + "T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.SPELLNO,T_CODEX_DETAIL.ALIASNO,T_USERS.USERNAME ,"
                       + "a.DOCTORID,A.DOSE,A.DOSEUNIT,A.DOSECOUNT DOSAGE,A.TOHAVEMEDICINEFREQUENCY,A.USAGEID,A.AMOUNT AS DOSEAMOUNT,A.WARN,A.REMARK,A.USEDAYS,A.ADVICE,T_CODEX.TOXICITY,a.OPERATETIME,"
                       + "TP.SEX,TP.AGE,TP.ADDRESS,TP.TELEPHONE,TP.AGEUNIT,A.REGISTERID,T_Office.office  REGISTEROFFICE,a.CLINICRECIPEID,F_DIAGNOSE.SICKNESSNAME1,F_DIAGNOSE.SICKNESSNAME2,F_DIAGNOSE.SICKNESSNAME3,CHARGEKIND"
                       + " FROM CLINICPHYSICIANRECIPE A,P_DIAGSENDLEECHDOM D,P_CLINICLEECHDOMCHANGE_RECORD p,T_CODEX,"
                       + "T_CODEX_DETAIL, T_PATIENT_INFO TP,S_CHARGE_KIND,C_MEDUSAGE,T_USERS,T_Office,F_DIAGNOSE WHERE D.LEECHDOMSTATE = 0 "
                       + " AND D.DETAILACCOUNTID = :DETAILACCOUNTID AND D.DETAILACCOUNTID = P.DETAILACCOUNTID"
                       + " AND D.LEECHDOMNO = P.NEWLEECHDOMNO  AND P.OLDLEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND TP.SICKTYPE = S_CHARGE_KIND.CHARGEKINDID "
                       + " AND  T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO AND A.CLINICRECIPEID = D.SUMMARY AND A.RECIPECONTENT = P.OLDLEECHDOMNO AND A.RECIPELISTNUM = D.SERIALNO "
                       + " AND P.SERIALNO = D.SERIALNO "
                       + " AND A.DIAGNOSEID = TP.DIAGNOSEID AND A.USAGEID = C_MEDUSAGE.USAGEID "
                       + " AND A.DOCTORID = T_USERS.USERID and a.REGISTEROFFICEID = T_Office.OFFICEID and a.COORDINATORID = F_DIAGNOSE.COORDINATORID and a.OPERATETIME >= :StartTime  ORDER BY SERIALNO";


                // :DETAILACCOUNTID and :StartTime each occur in both UNION ALL branches and are
                // added to the collection once. Both branches inner join the usage, doctor, office
                // and F_DIAGNOSE tables, so a prescription line missing any of those rows is left
                // out. The final ORDER BY SERIALNO sorts the combined result.
                vParam = new QueryParameterCollection();
                vParam.Add(":DETAILACCOUNTID", DetailAccountId);
                // The window reaches back exactly 30 days from the current local time, to the same
                // time of day. Prescriptions entered before that are dropped from both branches.
                vParam.Add(":StartTime", DateTime.Now.AddDays(-30));
                data.ExecuteDataset(vSql, vParam, vData);
                return vData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 通过diagnoseId查找药品发送信息
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindDiagnoseIdSendLeeInfo(string diagnoseId, string pharmacyId)
        {
            try
            {
                string vSql = string.Empty;
                QueryParameterCollection vParam = new QueryParameterCollection();
                DataSet vData = new DataSet();

                // Each dispensing record is paired with its D_ECIPE_MEDICINE line by account, drug
                // number and serial number, which supplies DOSE, DOSAGE and DOSAGEUNIT. GROUPNUM
                // is an empty literal. Rows come out ordered by account, then serial number.
                vSql = "SELECT D.DETAILACCOUNTID,T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.SPEC,"
                       + "D.UNITPRICE,T_CODEX_DETAIL.UNIT,D.AMOUNT,D.TOTALMONEY,'' as GROUPNUM,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.EXECTYPE,A.DOSE,A.DOSAGE,DOSAGEUNIT,"
                       + "D.DIAGNOSEID,D.SERIALNO,T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.CHANGERATIO FROM D_ECIPE_MEDICINE A,P_DIAGSENDLEECHDOM D,T_CODEX,"
                       + "T_CODEX_DETAIL WHERE D.LEECHDOMSTATE = 0 AND D.DIAGNOSEID = :DIAGNOSEID AND D.EXECPHARMACYID = :EXECPHARMACYID AND "
                       + "D.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND  T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  AND A.DETAILACCOUNTID = D.DETAILACCOUNTID"
                       + "  AND A.LEECHDOMNO = D.LEECHDOMNO AND A.SERIALNO = D.SERIALNO ORDER BY D.DETAILACCOUNTID,D.SERIALNO";
                // Both the patient and the executing pharmacy must match, and only state-0 records
                // are listed.
                vParam.Add(":DIAGNOSEID", diagnoseId);
                vParam.Add(":EXECPHARMACYID", pharmacyId);
                data.ExecuteDataset(vSql, vParam, vData);
                return vData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 根据Detail 查找对应的发药记录 用于补打标签
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetDiafSendLeeByDetailAccountId(string DetailAccountId)
        {
            try
            {
                string vSql = "";
                QueryParameterCollection vParam;
                DataSet vData = new DataSet();

                // There is no state filter here, so records in every state for the account are
                // returned, with all columns, in a plain DataSet.
                vSql = "SELECT * FROM P_DIAGSENDLEECHDOM WHERE DetailAccountId = :DetailAccountId";
                vParam = new QueryParameterCollection(1);

                vParam.Add(":DetailAccountId", DetailAccountId);
                data.ExecuteDataset(vSql, vParam, vData);

                return vData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 药库->药剂科->药房->发送统计表
        /// 药房->药剂科->药库发送统计表
        /// 催领报表
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet FindSendLeechdomInfo(DateTime startTime, DateTime endTime, int state)
        {
            try
            {
                string vSql = string.Empty;
                DataSet vData = new DataSet();
                QueryParameterCollection vParam = new QueryParameterCollection(2);

                // Both time bounds are exclusive, so a record stamped exactly at startTime or
                // endTime is left out. Only state-0 money is summed, once per office and drug
                // class.
                vSql = "SELECT T.OFFICE,C.LEECHDOMCLASS,SUM(P.TOTALMONEY) MONEY FROM P_DIAGSENDLEECHDOM P,T_OFFICE "
                        + "T,(SELECT LEECHDOMCLASS,LEECHDOMDETAILNO FROM T_CODEX,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO ) C "
                        + "WHERE P.EXECPHARMACYID = T.OFFICEID AND P.LEECHDOMNO = C.LEECHDOMDETAILNO AND OPERATEDATE > :STARTTIME AND OPERATEDATE < :ENDTIME AND "
                        + "P.LEECHDOMSTATE = 0 GROUP BY OFFICE,LEECHDOMCLASS";

                // A state of 0 orders by class first, 1 orders by office first, and any other
                // value leaves the rows unordered.
                if (0 == state)
                {
                    vSql += " ORDER BY LEECHDOMCLASS,OFFICE";
                }

                if (1 == state)
                {
                    vSql += " ORDER BY OFFICE,LEECHDOMCLASS";
                }

                // The two parameters are added whichever ordering branch ran, because the ORDER BY
                // suffix has no placeholders.
                vParam.Add(":STARTTIME", startTime);
                vParam.Add(":ENDTIME", endTime);

                data.ExecuteDataset(vSql, vParam, vData);

                return vData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 药库->药剂科->药房->发送统计表
        /// 药房->药剂科->药库发送统计表
        /// 催领报表
        /// </summary>    
        /// <param name="detailAccountId">明细帐目</param>
        /// <param name="pharmacyId">药房科室ID</param>
        /// <returns>DataSet</returns>
        public DataSet FindLeechdomAmountInfo(string detailAccountId, string pharmacyId)
        {
            try
            {
                string vSql = "";
                DataSet vData = new DataSet();
                QueryParameterCollection vParam = new QueryParameterCollection(2);

                // Only lines whose ordered amount exceeds the stock on hand are returned. CZAMOUNT
                // is the shortfall: for example, 10 ordered against 4 in stock gives 6.
                vSql = "SELECT D.AMOUNT - T.AMOUNT CZAMOUNT,T.AMOUNT KCAMOUNT,D.AMOUNT FYAMOUNT,C.LEECHDOMNAME,C.SPECS,C.LEECHDOMCLASS,T_OFFICE.OFFICE PHARMACY"
                        + " FROM D_ECIPE_MEDICINE D,T_COUNT_STORAGE T,T_OFFICE,( SELECT LEECHDOMCLASS,LEECHDOMDETAILNO,TRADENAME LEECHDOMNAME,"
                        + "SPECS FROM T_CODEX,T_CODEX_DETAIL WHERE T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO ) C  WHERE D.DETAILACCOUNTID = :DETAILACCOUNTID AND "
                        + "D.SENDLEECHDOMMARK = 0 AND D.CANCELMARK = 0 AND D.LEECHDOMNO = T.LEECHDOMNO AND T.DRUGSTOREID = :PHARMACYID AND D.AMOUNT > T.AMOUNT "
                        + " AND C.LEECHDOMDETAILNO = D.LEECHDOMNO AND T_OFFICE.OFFICEID = :PHARMACYID";
                // :PHARMACYID appears twice in the statement: once to pick the stock row and once
                // to pick the office whose name is returned. It is added once.
                vParam.Add(":DETAILACCOUNTID", detailAccountId);
                vParam.Add(":PHARMACYID", pharmacyId);

                data.ExecuteDataset(vSql, vParam, vData);

                return vData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 药库->药剂科->药房->发送统计表1
        /// 药房->药剂科->药库发送统计表1
        /// </summary>
        /// <param name="pharmacyId">药房科室ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet FindSendLeechdomInfo(string pharmacyId, string startTime, DateTime endTime)
        {
            try
            {
                string vSql = string.Empty;
                DataSet vData = new DataSet();
                QueryParameterCollection vParam = new QueryParameterCollection();

                // An empty startTime means no lower bound. A non-empty value that
                // Convert.ToDateTime cannot parse throws FormatException, which is wrapped below.
                if (string.Empty == startTime)
                {
                    // Rows are grouped by trade name, specs, unit, wholesale price and unit price.
                    // The same drug dispensed at two unit prices, for example 2.50 and 2.80, comes
                    // back as two rows, each with its own AMOUNT and TOTALMONEY.
                    vSql = "SELECT T_CODEX_DETAIL.TRADENAME LEECHDOMNAME,T_CODEX_DETAIL.SPECS,SUM(AMOUNT) AMOUNT,"
                            + "\tSUM(TOTALMONEY) TOTALMONEY,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.WHOLESALEPRICE,D.UNITPRICE"
                            + " FROM P_DIAGSENDLEECHDOM D,T_CODEX,T_CODEX_DETAIL WHERE D.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                            + "\tAND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO"
                            + "\tAND D.OPERATEDATE < :ENDTIME AND D.EXECPHARMACYID = :PHARMACYID AND D.LEECHDOMSTATE = 0 GROUP BY T_CODEX_DETAIL.TRADENAME,SPECS,UNIT,T_CODEX_DETAIL.WHOLESALEPRICE,D.UNITPRICE";
                    vParam.Add(":ENDTIME", endTime);
                    vParam.Add(":PHARMACYID", pharmacyId);
                }
                else
                {
                    // BETWEEN includes both bounds. The empty-start branch above uses a strict "<"
                    // on the end time, so a record stamped exactly at endTime counts only in this
                    // branch.
                    vSql = "SELECT T_CODEX_DETAIL.TRADENAME LEECHDOMNAME,T_CODEX_DETAIL.SPECS,SUM(AMOUNT) AMOUNT,"
                            + "\tSUM(TOTALMONEY) TOTALMONEY,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.WHOLESALEPRICE,D.UNITPRICE"
                            + " FROM P_DIAGSENDLEECHDOM D,T_CODEX,T_CODEX_DETAIL WHERE D.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                            + "\tAND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO"
                            + "\tAND D.OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME AND D.EXECPHARMACYID = :PHARMACYID AND D.LEECHDOMSTATE = 0 GROUP BY T_CODEX_DETAIL.TRADENAME,SPECS,UNIT,T_CODEX_DETAIL.WHOLESALEPRICE,D.UNITPRICE";

                    vParam.Add(":STARTTIME", Convert.ToDateTime(startTime));
                    vParam.Add(":ENDTIME", endTime);
                    vParam.Add(":PHARMACYID", pharmacyId);
                }
                data.ExecuteDataset(vSql, vParam, vData);

                return vData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 药库->药剂科->药房->发送统计表2
        /// 药房->药剂科->药库发送统计表2
        /// </summary>
        /// <param name="pharmacyId">药房科室ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet FindSendLeechdomSumInfo(string pharmacyId, string startTime, DateTime endTime)
        {
            try
            {
                string vSql = string.Empty;
                DataSet vData = new DataSet();
                QueryParameterCollection vParam = new QueryParameterCollection();

                // An empty startTime drops the lower bound. BETWEEN in the other branch includes
                // both ends.
                if (string.Empty == startTime)
                {
                    // The statement has no GROUP BY, so exactly one row comes back. When nothing
                    // matches, that row holds null for both OPERATEDATE and TOTALMONEY.
                    vSql = "SELECT MIN(OPERATEDATE) OPERATEDATE,SUM(TOTALMONEY) TOTALMONEY FROM P_DIAGSENDLEECHDOM WHERE OPERATEDATE < :ENDTIME AND "
                             + "EXECPHARMACYID = :PHARMACYID AND LEECHDOMSTATE = 0";

                    vParam.Add(":PHARMACYID", pharmacyId);
                    vParam.Add(":ENDTIME", endTime);
                }
                else
                {
                    // OPERATEDATE in the result is the earliest matching record's time, and
                    // TOTALMONEY is the sum over all of them.
                    vSql = "SELECT MIN(OPERATEDATE) OPERATEDATE,SUM(TOTALMONEY) TOTALMONEY FROM P_DIAGSENDLEECHDOM WHERE OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME AND "
                             + " EXECPHARMACYID = :PHARMACYID AND LEECHDOMSTATE = 0";

                    vParam.Add(":PHARMACYID", pharmacyId);
                    vParam.Add(":STARTTIME", Convert.ToDateTime(startTime));
                    vParam.Add(":ENDTIME", endTime);
                }
                data.ExecuteDataset(vSql, vParam, vData);

                return vData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 通过operatorOfficeId查找药品信息
        /// 用于补单打印成药标签
        /// </summary>
        /// <param name="operatorOfficeId">药房科室ID</param>
        /// <returns>DataSet</returns>
        public DataSet FindReturnLeechdomInfo(string operatorOfficeId, DateTime startTime, DateTime endTime)
        {
            string SQLStatement = "";
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection(3);

            try
            {
                // This matches the single-argument overload, plus a time window whose bounds are
                // both exclusive.
                SQLStatement = "SELECT DISTINCT D.DETAILACCOUNTID,P.PATIENTNAME FROM P_DIAGSENDLEECHDOM "
                    + "D,T_PATIENT_INFO  P WHERE D.LEECHDOMSTATE = 0 AND P.DIAGNOSEID = D.DIAGNOSEID AND D.EXECPHARMACYID = :EXECPHARMACYID AND D.OPERATEDATE > :STARTTIME AND D.OPERATEDATE < :ENDTIME ORDER BY D.DETAILACCOUNTID DESC";
                viParam.Add(":EXECPHARMACYID", operatorOfficeId);
                viParam.Add(":STARTTIME", startTime);
                viParam.Add(":ENDTIME", endTime);

                data.ExecuteDataset(SQLStatement, viParam, viData);
                return viData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 药剂科->统计->药剂科工作成果统计
        /// </summary>
        /// <param name="operatorId">发药人ID</param>
        /// <param name="startTime">起始时间</param>
        /// <returns>DataSet</returns>
        public DataSet FindLeechdomStatisticInfo(string operatorId, DateTime startTime)
        {
            string SQLStatement = string.Empty;
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection(2);

            try
            {
                // Each amount is rounded to one decimal before being summed. For example, 2.35 and
                // 1.24 become 2.4 and 1.2, giving 3.6 rather than the 3.59 that rounding the sum
                // would give. The inner GROUP BY adds one subtotal per account before the outer
                // sum.
                SQLStatement = "SELECT SUM(ROUND(TOTALMONEY,1)) TOTALMONEY,ROUND(SUM(DISCOUNTDEFRAY),1) DISCOUNTDEFRAY FROM ("
                         + "SELECT SUM(ROUND(TOTALMONEY,1)) TOTALMONEY,0 DISCOUNTDEFRAY"
                         + " FROM (SELECT SUM(ROUND(TOTALMONEY,1)) TOTALMONEY FROM P_DIAGSENDLEECHDOM"
                         + " WHERE ECIPEOPERATORID = :OPERATORID AND ECIPEOPERATEDATE > :STARTTIME " 
                         + " GROUP BY DETAILACCOUNTID"
                         + ")T UNION ALL SELECT 0 TOTALMONEY,SUM(ROUND(DISCOUNTDEFRAY,1)) DISCOUNTDEFRAY"
                         + " FROM D_DETAIL_ACCOUNT"
                         + " WHERE (ITEMID = '01' OR ITEMID = '02' OR ITEMID = '04') AND OPERATORID = :OPERATORID AND "
                         + " OPERATEDATE > :STARTTIME)T";

                // Each placeholder occurs twice. The first branch filters on ECIPEOPERATORID and
                // ECIPEOPERATEDATE of the dispensing records, the second on OPERATORID and
                // OPERATEDATE of the accounts. There is no upper time bound.
                viParam.Add(":OPERATORID", operatorId);
                viParam.Add(":STARTTIME", startTime);

                //查询
                data.ExecuteDataset(SQLStatement, viParam, viData);
                return viData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 药剂科->统计->药剂科工作成果统计
        /// </summary>
        /// <param name="operatorId">发药人ID</param>
        /// <param name="startTime">起始时间</param>
        /// <returns>DataSet</returns>
        public DataSet FindLeechdomStatisticInfo(string operatorId, DateTime startTime, DateTime endTime)
        {
            string SQLStatement = string.Empty;
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection(2);

            try
            {
                // Every UNION ALL branch fills the columns it does not compute with 0. This lets
                // the outer SUM add each measure separately, so a branch with no rows just
                // contributes null to its own column.
                SQLStatement = "SELECT SUM(SENDMONEY) SENDMONEY,SUM(NOSENDMONEY) NOSENDMONEY,SUM(RETURNMONEY) RETURNMONEY,"
                         + "SUM(NOSENDRETURNCHARGE) NOSENDRETURNCHARGE FROM ("
                         + "SELECT SUM(TOTALMONEY) SENDMONEY,0 NOSENDMONEY,0 RETURNMONEY,0 NOSENDRETURNCHARGE"
                         + " FROM P_DIAGSENDLEECHDOM P"
                         + " WHERE P.ECIPEOPERATORID = :OPERATORID AND P.ECIPEOPERATEDATE >= :STARTTIME "  
	                     +" AND P.ECIPEOPERATEDATE < :ENDTIME UNION ALL SELECT 0 SENDMONEY,SUM(TOTALMONEY) NOSENDMONEY,0 RETURNMONEY,0 NOSENDRETURNCHARGE"
	                     +" FROM D_ECIPE_MEDICINE D"
	                     +" WHERE D.SENDLEECHDOMMARK = 0 AND D.OPERATORID = :OPERATORID AND D.OPERATEDATE >= :STARTTIME"  
	                     +" AND D.OPERATEDATE < :ENDTIME AND D.CANCELMARK = 0 UNION ALL SELECT 0 SENDMONEY,0 NOSENDMONEY,0 RETURNMONEY,SUM(TOTALMONEY)"
                         + " NOSENDRETURNCHARGE FROM D_ECIPE_MEDICINE D WHERE D.SENDLEECHDOMMARK = 0 "
                         + " AND D.OPERATORID = :OPERATORID AND OPERATEDATE >= :STARTTIME AND OPERATEDATE < :ENDTIME AND D.CANCELMARK <> 0 UNION ALL"
                         + " SELECT 0 SENDMONEY,0 NOSENDMONEY,SUM(P.TOTALMONEY) RETURNMONEY,0 NOSENDRETURNCHARGE"
                         + " FROM P_DIAGSENDLEECHDOM P,D_ECIPE_MEDICINE D WHERE P.LEECHDOMSTATE = 1 AND P.ECIPEOPERATORID = :OPERATORID"
                         + " AND P.DETAILACCOUNTID = D.DETAILACCOUNTID AND P.LEECHDOMNO = D.LEECHDOMNO AND P.SERIALNO = D.SERIALNO"
                         + " AND D.CANCELMARK = 0 AND P.ECIPEOPERATEDATE >= :STARTTIME"
                         + " AND P.ECIPEOPERATEDATE < :ENDTIME )T";

                // SENDMONEY sums dispensing records charged by the operator. NOSENDMONEY sums
                // unsent, uncancelled medicine lines, and NOSENDRETURNCHARGE sums unsent cancelled
                // ones. RETURNMONEY sums state-1 records whose matching medicine line is
                // uncancelled. Every range includes its start and excludes its end.
                viParam.Add(":OPERATORID", operatorId);
                viParam.Add(":STARTTIME", startTime);
                viParam.Add(":ENDTIME", endTime);

                //查询
                data.ExecuteDataset(SQLStatement, viParam, viData);
                return viData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 药剂科->统计->药剂科工作量统计
        /// </summary>
        /// <param name="StartTime"></param>
        /// <param name="EndTime"></param>
        /// <returns></returns>
        public DataSet FindPharmacyOperatorWorkLoad(DateTime StartTime, DateTime EndTime, bool Half)
        {
            // This check runs before the try, so it surfaces as a plain Exception rather than
            // LogonException. Equal times are rejected too.
            if (StartTime >= EndTime)
            {
                throw new Exception("起始时间必须大于结束时间，请检查输入!");
            }

            string SQLStatement = string.Empty;
            DataSet viData = new DataSet();
            // The check above has already ensured that StartTime is earlier than EndTime, so both
            // BETWEEN ranges below are non-empty.
            QueryParameterCollection viParam = new QueryParameterCollection(2);

            try
            {
                // When Half is false, the two lists stay separate: one is per operator name, the
                // other per raw DOSAGEPHYSICIANID, in which case the ID itself appears as the
                // name. When Half is true, the two lists are added together per name.
                if (Half == false)
                {
                    // The first branch groups by OPERATORID as well as name, so two operators
                    // sharing a name appear as separate rows. The second branch reports raw
                    // DOSAGEPHYSICIANID values, and an ID with no name lookup still gets a row.
                    SQLStatement = "SELECT T.OPERATORNAME,COUNT(DISTINCT P.DETAILACCOUNTID) CFS FROM "
                        + "P_DIAGSENDLEECHDOM P,T_OPERATOR T WHERE P.OPERATORID = T.OPERATORID AND OPERATEDATE BETWEEN :STARTTIME "
                        + "AND :ENDTIME GROUP BY P.OPERATORID,T.OPERATORNAME UNION ALL SELECT DOSAGEPHYSICIANID OPERATORNAME,"
                        + "COUNT(DISTINCT DETAILACCOUNTID) CFS FROM P_DIAGSENDLEECHDOM WHERE OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME GROUP BY "
                        + "DOSAGEPHYSICIANID ";
                }
                else
                {
                    // Rows merge only when a DOSAGEPHYSICIANID value is the same text as an
                    // OPERATORNAME. For example, 3 accounts counted by operator and 2 by that
                    // physician value give CFS 5. An account counted in both branches is counted
                    // twice in the sum.
                    SQLStatement = "SELECT OPERATORNAME,SUM(CFS) CFS FROM ("
                         + " SELECT DOSAGEPHYSICIANID OPERATORNAME,COUNT(DISTINCT DETAILACCOUNTID) CFS "
                         + "  FROM P_DIAGSENDLEECHDOM WHERE OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME GROUP BY "
                        + "DOSAGEPHYSICIANID "
                        + " UNION ALL "
                        + " SELECT T.OPERATORNAME,COUNT(DISTINCT DETAILACCOUNTID) CFS FROM "
                        + "P_DIAGSENDLEECHDOM P ,T_OPERATOR T "
                        + " WHERE P.OPERATORID=T.OPERATORID AND OPERATEDATE BETWEEN :STARTTIME AND :ENDTIME "
                        + " GROUP BY T.OPERATORNAME ) T GROUP BY OPERATORNAME";
                }

                viParam.Add(":STARTTIME", StartTime);
                viParam.Add(":ENDTIME", EndTime);

                data.ExecuteDataset(SQLStatement, viParam, viData);
                return viData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 通过诊疗号查找药品发送信息
        /// </summary>
        /// <param name="diagnoseId">诊疗号</param>
        /// <returns>DataSet</returns>
        public DataSet FindClinicSendLeeJddReprintInfo(string diagnoseId)
        {
            string SQLStatement = string.Empty;
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection();

            try
            {
                // Only state-0 records whose drug EXECTYPE is '输液' or '注射' are listed. The
                // medicine line is matched on account and drug number but not serial number, so a
                // drug that appears on two serial lines of one account pairs each record with both
                // lines.
                SQLStatement = "SELECT P.DIAGNOSEID,TP.PATIENTNAME,P.OPERATEDATE,T.TRADENAME LEECHDOMNAME,T.SPECS,T_OPERATOR.OPERATORNAME,"
                        + "D.DOSAGE,D.DOSE,DOSAGEUNIT FROM P_DIAGSENDLEECHDOM P,D_ECIPE_MEDICINE D,T_CODEX_DETAIL T,T_PATIENT_INFO "
                        + "TP,T_OPERATOR WHERE P.DIAGNOSEID = :DIAGNOSEID AND P.DETAILACCOUNTID = D.DETAILACCOUNTID "
                        + "AND P.LEECHDOMNO = D.LEECHDOMNO AND P.LEECHDOMNO = T.LEECHDOMDETAILNO"
                        + " AND P.DIAGNOSEID = TP.DIAGNOSEID"
                        + " AND P.OPERATORID = T_OPERATOR.OPERATORID"
                        + " AND (T.EXECTYPE = '输液' OR T.EXECTYPE = '注射') AND P.LEECHDOMSTATE = 0 ORDER BY P.DETAILACCOUNTID,P.SERIALNO";
                // Rows come out ordered by account, then serial number.
                viParam.Add(":DIAGNOSEID", diagnoseId);
                
                data.ExecuteDataset(SQLStatement, viParam, viData);
                return viData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 通过明细帐号查找诊疗信息
        /// </summary>
        /// <param name="detailId">明细帐号</param>
        /// <returns>DataSet</returns>
        public DataSet FindDetailPatientInfo(string detailId)
        {
            string SQLStatement = string.Empty;
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection();

            try
            {
                // The "=" needs the subquery to return at most one DIAGNOSEID. If the account's
                // state-0 rows carry two different ones, the database raises an error, which
                // arrives here as LogonException. If there is none, the result is empty.
                SQLStatement = "SELECT * FROM T_PATIENT_INFO WHERE DIAGNOSEID = "
                    + "(SELECT DISTINCT DIAGNOSEID FROM P_DIAGSENDLEECHDOM WHERE DETAILACCOUNTID = :DETAILACCOUNTID AND LEECHDOMSTATE = 0)";
                viParam.Add(":DETAILACCOUNTID", detailId);

                data.ExecuteDataset(SQLStatement, viParam, viData);
                return viData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 通过日期查找诊疗信息
        /// </summary>
        /// <param name="sendLee">发药开始时间</param>
        /// <returns>DataSet</returns>
        public DataSet FindPatientInfo(DateTime sendLee)
        {
            string SQLStatement = string.Empty;
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection();

            try
            {
                // IN lists each patient once, even when the patient has many state-0 '输液' or '注射'
                // records on the day. The day is compared through DATE(OPERATEDATE).
                SQLStatement = "SELECT * FROM T_PATIENT_INFO WHERE DIAGNOSEID IN "
                        + "(SELECT DISTINCT DIAGNOSEID FROM P_DIAGSENDLEECHDOM "
                        + " P,T_CODEX_DETAIL T WHERE P.LEECHDOMNO = T.LEECHDOMDETAILNO"
                        + " AND (T.EXECTYPE = '输液' OR T.EXECTYPE = '注射') AND DATE(OPERATEDATE) = :OPERATEDATE AND LEECHDOMSTATE = 0)";

                // Only the date part is bound, so every record dispensed at any time on that day
                // matches.
                viParam.Add(":OPERATEDATE", sendLee.Date);

                data.ExecuteDataset(SQLStatement, viParam, viData);
                return viData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 通过明细帐号更新收费人ID和收费时间
        /// </summary>
        /// <param name="detailaccountID">明细帐号ID</param>
        /// <param name="chargeOperatorID">收费员ID</param>
        /// <param name="chargeDate">收费日期</param>
        public void UpdateChargeDateByDetailaccountID(string detailaccountID, string chargeOperatorID, DateTime chargeDate)
        {
            string SQLStatement = string.Empty;
            QueryParameterCollection viParam = new QueryParameterCollection(3);

            try
            {
                // Only state-2 rows of the account get the charging operator and date. Rows in any
                // other state keep their ECIPEOPERATORID and ECIPEOPERATEDATE.
                SQLStatement = "UPDATE P_DIAGSENDLEECHDOM SET ECIPEOPERATORID = :CHARGEOPERATORID,ECIPEOPERATEDATE = :CHARGEDATE"
                             + " WHERE DETAILACCOUNTID = :DETAILACCOUNTID AND LEECHDOMSTATE = 2";
                viParam.Add(":CHARGEOPERATORID", chargeOperatorID);
                viParam.Add(":CHARGEDATE", chargeDate);
                viParam.Add(":DETAILACCOUNTID", detailaccountID);

                // The affected-row count is not checked, so an account with no state-2 rows passes
                // silently.
                data.ExecuteNonQuery(SQLStatement, viParam);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 查找退药病人信息
        /// </summary>
        /// <param name="detailId">帐目编号</param>
        /// <returns>DataSet</returns>
        public DataSet FindReturnLeechdomPatientInfo(string detailId, string pharmacyId)
        {
            string SQLStatement = "";
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection(2);

            try
            {
                // There is no state filter. DISTINCT leaves one row per patient name and
                // registering office found among the account's records for the pharmacy.
                SQLStatement = "SELECT DISTINCT T.PATIENTNAME,T_OFFICE.OFFICE FROM P_DIAGSENDLEECHDOM P,T_PATIENT_INFO T,T_OFFICE"
                             + " WHERE P.DETAILACCOUNTID = :DETAILACCOUNTID AND P.EXECPHARMACYID = :EXECPHARMACYID AND P.DIAGNOSEID = T.DIAGNOSEID AND P.REGISTEROFFICEID = T_OFFICE.OFFICEID";
                viParam.Add(":DETAILACCOUNTID", detailId);
                viParam.Add(":EXECPHARMACYID", pharmacyId);

                data.ExecuteDataset(SQLStatement, viParam, viData);
                return viData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 查找补发药品信息
        /// </summary>
        /// <param name="detailId">明细编号</param>
        /// <returns>DataSet</returns>
        public DataSet FindReSendLeechdomInfo(string detailId)
        {
            string SQLStatement = "";
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection(1);

            try
            {
                // Only state-1 lines are listed, with catalogue name, alias and specs, ordered by
                // serial number. DETAILACCOUNTID is unqualified and resolves to D's column, the
                // only table of the three that has it.
                SQLStatement = "SELECT T_CODEX_DETAIL.TRADENAME LEECHDOMNAME,T_CODEX.LEECHDOMALIAS,T_CODEX_DETAIL.SPECS,D.AMOUNT,T_CODEX_DETAIL.UNIT,D.UNITPRICE,D.TOTALMONEY,"
                    + "D.DOSAGE FROM P_DIAGSENDLEECHDOM D,T_CODEX,T_CODEX_DETAIL "
                    + "WHERE DETAILACCOUNTID=:DETAILACCOUNTID"
                    + " AND D.LEECHDOMSTATE = 1 AND D.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO "
                    + " AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO ORDER BY SERIALNO";
                viParam.Add(":DETAILACCOUNTID", detailId);

                data.ExecuteDataset(SQLStatement, viParam, viData);
                return viData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 药剂科->统计->药剂科工作成果统计
        /// </summary>
        /// <param name="operatorId">发药人ID</param>
        /// <param name="startTime">起始时间</param>
        /// <returns>DataSet</returns>
        public DataSet FindStatisticInfo(string operatorId, DateTime startTime)
        {
            string SQLStatement = string.Empty;
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection(2);

            try
            {
                // The statement has three UNION ALL branches, each contributing one aggregate row.
                // DISCOUNTDEFRAY is 0 in all three, so that column of the result is 0, and no
                // upper time bound is applied. The overload taking string times adds a fourth
                // branch that fills it from D_DETAIL_ACCOUNT.
                SQLStatement = "SELECT SUM(TOTALMONEY) TOTALMONEY,SUM(RETURNMONEY) RETURNMONEY,SUM(NOSENDRETURNCHARGE) NOSENDRETURNCHARGE,"
                            + "SUM(DISCOUNTDEFRAY) DISCOUNTDEFRAY FROM (SELECT SUM(TOTALMONEY) TOTALMONEY,0 RETURNMONEY "
                            + ",0 NOSENDRETURNCHARGE ,0 DISCOUNTDEFRAY FROM P_DIAGSENDLEECHDOM WHERE ECIPEOPERATORID = :OPERATORID AND "
                            + "ECIPEOPERATEDATE >= :STARTTIME UNION ALL "
                            + "SELECT 0 TOTALMONEY,SUM(P.TOTALMONEY) RETURNMONEY,0 NOSENDRETURNCHARGE,0 DISCOUNTDEFRAY FROM P_DIAGSENDLEECHDOM "
                            + "P,D_ECIPE_MEDICINE D WHERE P.LEECHDOMSTATE = 1 "
                            + "AND P.ECIPEOPERATORID = :OPERATORID AND P.DETAILACCOUNTID = D.DETAILACCOUNTID AND P.LEECHDOMNO = D.LEECHDOMNO AND "
                            + "P.SERIALNO = D.SERIALNO AND D.CANCELMARK = 0 AND P.ECIPEOPERATEDATE >= :STARTTIME "
                            + "UNION ALL SELECT 0 TOTALMONEY,0 RETURNMONEY,SUM(TOTALMONEY) NOSENDRETURNCHARGE,0 DISCOUNTDEFRAY FROM "
                            + "D_ECIPE_MEDICINE D WHERE D.SENDLEECHDOMMARK = 0 AND D.OPERATORID = :OPERATORID "
                            + "AND OPERATEDATE >= :STARTTIME AND D.CANCELMARK <> 0 "
                            + ")T";

                viParam.Add(":OPERATORID", operatorId);
                viParam.Add(":STARTTIME", startTime.ToString());

                //查询
                data.ExecuteDataset(SQLStatement, viParam, viData);
                return viData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 药剂科统计--工作明细--发药表
        /// </summary>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="pharmacyId">药房科室ID</param>
        /// <returns>DataSet</returns>
        public DataSet FindSendLeechdomInfo(string startTime, string endTime, string pharmacyId)
        {
            string SQLStatement = "";
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection();

            // This method has no try block, so any failure reaches the caller as the original
            // exception. OPERATEDATE is part of the grouping, so only records with identical
            // timestamps are merged. Records of the same drug at different times stay on separate
            // rows.
            SQLStatement = "SELECT P.DETAILACCOUNTID,P.LEECHDOMNO,SUM(P.AMOUNT) AMOUNT,SUM(P.TOTALMONEY) TOTALMONEY,"
                         + "P.REGISTEROFFICEID, TD.BUYPRICE,TD.WHOLESALEPRICE,TD.RETAILPRICE,TD.CHANGERATIO,TF.OFFICE,P.EXECPHARMACYID,P.OPERATEDATE FROM "
                         + "P_DIAGSENDLEECHDOM P,T_CODEX_DETAIL TD,T_OFFICE TF"
                         + " WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND P.REGISTEROFFICEID = TF.OFFICEID AND P.LEECHDOMSTATE = 0"
                         + "	AND P.EXECPHARMACYID = :PHARMACYID AND P.OPERATEDATE >= :STARTTIME AND "
                         +"    P.OPERATEDATE < :ENDTIME GROUP BY P.DETAILACCOUNTID,P.LEECHDOMNO,P.REGISTEROFFICEID,"
                         + "TD.BUYPRICE,TD.WHOLESALEPRICE,TD.RETAILPRICE, TD.CHANGERATIO,TF.OFFICE,P.EXECPHARMACYID,P.OPERATEDATE";

            viParam.Add(":PHARMACYID", pharmacyId);
            viParam.Add(":STARTTIME", startTime);
            viParam.Add(":ENDTIME", endTime);

            data.ExecuteDataset(SQLStatement, viParam, viData);
            return viData;
        }


        /// <summary>
        /// 药剂科->统计->药剂科工作成果统计
        /// </summary>
        /// <param name="operatorId">发药人ID</param>
        /// <param name="startTime">起始时间</param>
        /// <returns>DataSet</returns>
        public DataSet FindStatisticInfo(string operatorId, string startTime, string endTime)
        {
            string SQLStatement = string.Empty;
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection();

            try
            {
                // This follows FindStatisticInfo(string, DateTime), but with an exclusive upper
                // bound on every branch and a fourth branch for DISCOUNTDEFRAY. Here the discount
                // is summed without rounding, whereas FindLeechdomStatisticInfo rounds each value
                // to one decimal first.
                SQLStatement = "SELECT SUM(TOTALMONEY) TOTALMONEY,SUM(RETURNMONEY) RETURNMONEY,SUM(NOSENDRETURNCHARGE) NOSENDRETURNCHARGE,"
                            + "SUM(DISCOUNTDEFRAY) DISCOUNTDEFRAY FROM (\tSELECT SUM(TOTALMONEY) TOTALMONEY,0 RETURNMONEY "
                            + ",0 NOSENDRETURNCHARGE ,0 DISCOUNTDEFRAY FROM P_DIAGSENDLEECHDOM WHERE ECIPEOPERATORID = :OPERATORID AND ECIPEOPERATEDATE < :ENDTIME"
                            + " AND ECIPEOPERATEDATE >= :STARTTIME UNION ALL "                                                       
                            + "SELECT 0 TOTALMONEY,SUM(P.TOTALMONEY) RETURNMONEY,0 NOSENDRETURNCHARGE,0 DISCOUNTDEFRAY FROM P_DIAGSENDLEECHDOM "
                            + "P,D_ECIPE_MEDICINE D WHERE P.LEECHDOMSTATE = 1 "
                            + "AND P.ECIPEOPERATORID = :OPERATORID AND P.DETAILACCOUNTID = D.DETAILACCOUNTID AND P.LEECHDOMNO = D.LEECHDOMNO AND "
                            + "P.SERIALNO = D.SERIALNO AND D.CANCELMARK = 0 AND P.ECIPEOPERATEDATE >= :STARTTIME AND P.ECIPEOPERATEDATE < :ENDTIME"
                            + " UNION ALL SELECT 0 TOTALMONEY,0 RETURNMONEY,SUM(TOTALMONEY) NOSENDRETURNCHARGE,0 DISCOUNTDEFRAY FROM "
                            + "D_ECIPE_MEDICINE D WHERE D.SENDLEECHDOMMARK = 0 AND D.OPERATORID = :OPERATORID "
                            + "AND OPERATEDATE >= :STARTTIME AND OPERATEDATE < :ENDTIME AND D.CANCELMARK <> 0 "

                            + " UNION ALL SELECT 0 TOTALMONEY,0 RETURNMONEY ,0 NOSENDRETURNCHARGE ,SUM(DISCOUNTDEFRAY) DISCOUNTDEFRAY"
                            + " FROM D_DETAIL_ACCOUNT"
                            + " WHERE (ITEMID = '01' OR ITEMID = '02' OR ITEMID = '04') AND OPERATORID = :OPERATORID AND "
                            + " OPERATEDATE >= :STARTTIME AND OPERATEDATE < :ENDTIME"

                        + ")T";

                viParam.Add(":OPERATORID", operatorId);
                viParam.Add(":STARTTIME", startTime);
                viParam.Add(":ENDTIME", endTime);

                //查询
                data.ExecuteDataset(SQLStatement, viParam, viData);
                return viData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 查询病区住院药品药剂统计
        /// </summary>
        /// <param name="PharmacyID">药房</param>
        /// <param name="StartTime">起始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet GetInOutPharmacyGather(string PharmacyID, DateTime StartTime, DateTime EndTime)
        {
            try
            {
                string SQLStatement;
                DataSet Data = new DataSet();

                QueryParameterCollection vPatams = new QueryParameterCollection();
                vPatams.Clear();

                // Rows from all three dispensing tables are combined before grouping by drug
                // class. The 购入价 and 批发价 columns are always 0.
                SQLStatement = "SELECT LEECHDOMCLASS,0 购入价,0 批发价,SUM(NRETAILPRICE) 零售价 FROM "
                             + " (SELECT LEECHDOMNO,EXECPHARMACYID,(TOTALMONEY)  NRETAILPRICE,"
                             + "  OPERATEDATE FROM P_DIAGSENDLEECHDOM "
                             + "  union all"
                             + "  SELECT LEECHDOMNO,EXECPHARMACYID,(money)  NRETAILPRICE,"
                             + "  OPERATEDATE FROM P_INHOSSENDLEECHDOM "
                             + "  union all"
                             + "  SELECT LEECHDOMNO,EXECPHARMACYID,(money)  NRETAILPRICE,"
                             + "  OPERATEDATE FROM P_LEAVEHOSSENDLEECHDOM "
                             + " ) A "
                             + "  left outer join T_CODEX_DETAIL on  A.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "
                             + "  left outer join T_CODEX on T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO "
                             + " WHERE   EXECPHARMACYID=:PharmacyID and OPERATEDATE>=:StartTime "
                             + " and OPERATEDATE<:EndTime"
                             + " GROUP by LEECHDOMCLASS";


                // The left outer joins keep records whose drug number has no catalogue entry.
                // Those fall into one group whose LEECHDOMCLASS is null. The result table is named
                // INOUTSTOREROOMGATHER. The range includes the start and excludes the end.
                vPatams.Add(":PharmacyID", PharmacyID);
                vPatams.Add(":StartTime", StartTime);
                vPatams.Add(":EndTime", EndTime);

                data.ExecuteDataset(SQLStatement, vPatams, Data, "INOUTSTOREROOMGATHER");

                return Data;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 住院报表
        /// 查询病区住院药品药剂统计
        /// </summary>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <returns></returns>
        public DataSet GetInOutPharmacyGather(DateTime StartTime, DateTime EndTime)
        {
            try
            {
                string SQLStatement;
                DataSet Data = new DataSet();

                QueryParameterCollection vPatams = new QueryParameterCollection();
                vPatams.Clear();

                // Offices count only when their OfficeType is 药房. The join through T_Office
                // applies that filter to records from all three tables.
                SQLStatement = "SELECT LEECHDOMCLASS,0 购入价,0 批发价,SUM(NRETAILPRICE) 零售价 "
                             + " FROM T_Office,"
                             + " ( SELECT LEECHDOMNO,EXECPHARMACYID,(TOTALMONEY)  NRETAILPRICE,"
                             + "  OPERATEDATE FROM P_DIAGSENDLEECHDOM "
                             + "  union all"
                             + "  SELECT LEECHDOMNO,EXECPHARMACYID,(money)  NRETAILPRICE,"
                             + "  OPERATEDATE FROM P_INHOSSENDLEECHDOM "
                             + "  union all"
                             + "  SELECT LEECHDOMNO,EXECPHARMACYID,(money)  NRETAILPRICE,"
                             + "  OPERATEDATE FROM P_LEAVEHOSSENDLEECHDOM "
                             + " ) A "
                             + "  left outer join T_CODEX_DETAIL on A.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO "
                             + "  left outer join T_CODEX on T_CODEX_DETAIL.LEECHDOMNO=T_CODEX.LEECHDOMNO "
                             + " WHERE EXECPHARMACYID=T_Office.OfficeId and T_Office.OfficeType = '药房' and OPERATEDATE>=:StartTime"
                             + " and OPERATEDATE<:EndTime "
                             + " GROUP by LEECHDOMCLASS";


                // There is no pharmacy parameter, so every office of type 药房 is summed together
                // per drug class.
                vPatams.Add(":StartTime", StartTime);
                vPatams.Add(":EndTime", EndTime);

                data.ExecuteDataset(SQLStatement, vPatams, Data, "INOUTSTOREROOMGATHER");

                return Data;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 补单打印
        /// 通过诊疗号查找药品发送信息
        /// </summary>
        /// <param name="operatorOfficeId">药房科室Id</param>
        /// <param name="diagnoseId">诊疗号</param>
        /// <returns>DataSet</returns>
        public DataSet FindReturnLeeInfo(string operatorOfficeId, string diagnoseId)
        {
            string SQLStatement = "";
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection();

            try
            {
                // This matches FindReturnLeechdomInfo(string), but is narrowed to one patient.
                SQLStatement = "SELECT DISTINCT D.DETAILACCOUNTID,P.PATIENTNAME FROM P_DIAGSENDLEECHDOM "
                    + "D,T_PATIENT_INFO  P WHERE D.LEECHDOMSTATE = 0 AND P.DIAGNOSEID = D.DIAGNOSEID AND D.EXECPHARMACYID = :EXECPHARMACYID AND D.DIAGNOSEID = :DIAGNOSEID ORDER BY D.DETAILACCOUNTID DESC";
                viParam.Add(":EXECPHARMACYID", operatorOfficeId);
                viParam.Add(":DIAGNOSEID", diagnoseId);

                data.ExecuteDataset(SQLStatement, viParam, viData);
                return viData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 根据DetailAccount查找帐目中的病人信息记录
        /// </summary>
        /// <param name="Detailaccountid"></param>
        /// <returns></returns>
        public DataSet QueryPatientInfo(string Detailaccountid)
        {
            // This method has no try block, so failures reach the caller unwrapped. The charge
            // kind is found through the account's SICKTYPEID, while other methods here use the
            // patient's SICKTYPE.
            string SQLStatement = "";
            DataSet viData = new DataSet();

            // Only accounts with CANCELMARK 0 are returned.
            SQLStatement = " SELECT DETAILACCOUNTID,INVOICEID,PATIENTNAME,SEX,S_CHARGE_KIND.CHARGEKIND,S_CHARGE_KIND.ISNOTMEDINSURANCE "
            + " FROM D_DETAIL_ACCOUNT,T_PATIENT_INFO,S_CHARGE_KIND "
            + " WHERE D_DETAIL_ACCOUNT.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND CANCELMARK=0 "
            + " AND DETAILACCOUNTID=:DETAILACCOUNTID"
            + " AND D_DETAIL_ACCOUNT.SICKTYPEID=S_CHARGE_KIND.CHARGEKINDID ";

            QueryParameterCollection vParam = new QueryParameterCollection(1);
            vParam.Add(":DETAILACCOUNTID", Detailaccountid);
            data.ExecuteDataset(SQLStatement, vParam, viData);
            return viData;
        }


        /// <summary>
        /// 根据诊疗号查询病人信息
        /// </summary>
        /// <param name="diagnoseId">诊疗号</param>
        /// <returns></returns>
        public DataSet QueryPatientInfoByDiagnoseId(string diagnoseId)
        {
            string SQLStatement = "";
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection();

            // One row per uncancelled account of the patient, whatever its ITEMID. There is no try
            // block.
            SQLStatement = " SELECT DETAILACCOUNTID,INVOICEID,PATIENTNAME,SEX,S_CHARGE_KIND.CHARGEKIND,S_CHARGE_KIND.ISNOTMEDINSURANCE "
            + " FROM D_DETAIL_ACCOUNT,T_PATIENT_INFO,S_CHARGE_KIND "
            + " WHERE D_DETAIL_ACCOUNT.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID AND CANCELMARK=0 "
            + " AND D_DETAIL_ACCOUNT.DIAGNOSEID=:DIAGNOSEID"
            + " AND D_DETAIL_ACCOUNT.SICKTYPEID=S_CHARGE_KIND.CHARGEKINDID ";

            viParam.Add(":DIAGNOSEID", diagnoseId);

            data.ExecuteDataset(SQLStatement, viParam, viData);
            return viData;
        }


        /// <summary>
        /// 按药品查找药品发送明细信息
        /// </summary>
        /// <param name="LeechdomNo">药品编号</param>
        /// <param name="StartTime">起始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <param name="Pharmacyid">药房科室ID</param>
        /// <returns>DataSet</returns>
        public DataSet FindAllSendLeeDetailInfo(string LeechdomNo, string StartTime, string EndTime, string Pharmacyid)
        {
            try
            {
                string vSql = string.Empty;
                DataSet vData = new DataSet();
                QueryParameterCollection vParam = new QueryParameterCollection();

                // There is no state filter, so records in every state are summed. Rows are grouped
                // by account, patient, unit price, dispensing time and operator. The range
                // includes the start and excludes the end.
                vSql = "SELECT L.DETAILACCOUNTID,P.PATIENTNAME,SUM(L.AMOUNT) AMOUNT,L.UNITPRICE,L.OPERATEDATE,SUM(L.TOTALMONEY)"
                            + " MONEY,O.OPERATORNAME FROM P_DIAGSENDLEECHDOM L,T_PATIENT_INFO P,T_OPERATOR O "
                            + "WHERE L.OPERATORID=O.OPERATORID and l.DIAGNOSEID = p.DIAGNOSEID AND L.EXECPHARMACYID=:Pharmacyid "
                            + " AND L.LEECHDOMNO=:LeechdomNo"
                            + " AND (L.OPERATEDATE>=:StartTime AND L.OPERATEDATE<:EndTime)"
                            + " GROUP BY L.DETAILACCOUNTID,P.PATIENTNAME,L.UNITPRICE,L.OPERATEDATE,O.OPERATORNAME";

                vParam.Add(":PHARMACYID", Pharmacyid);
                vParam.Add(":LEECHDOMNO", LeechdomNo);
                vParam.Add(":STARTTIME", StartTime);
                vParam.Add(":ENDTIME", EndTime);
                data.ExecuteDataset(vSql, vParam, vData);

                return vData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 药剂科统计--门诊处方统计表(按发药时间统计)
        /// </summary>
        /// <param name="detailAccountID">明细账目ID</param>
        /// <param name="pharmacyId">药房Id</param>
        /// <param name="InOffId">请领科室Id</param>
        /// <param name="WindowID">发药窗口Id</param>
        /// <param name="sendId">发药人Id</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet GetClinicSendLeechdomInfoByCondition(string detailAccountID, string pharmacyId, string InOffId,
            string WindowID, string sendId, DateTime startTime, DateTime endTime)
        {
            try
            {
                string vSql = string.Empty;
                DataSet vData = new DataSet();
                QueryParameterCollection vParam = new QueryParameterCollection();
                string WhereSql = string.Empty;

                // Trim is called only on detailAccountID, so a null value there throws and is
                // wrapped. The other filters are applied only when they are not exactly
                // string.Empty.
                if (string.Empty != detailAccountID.Trim())
                {
                    // WhereSql is assigned with "=" here and extended with "+=" afterwards.
                    // Because it starts empty, the filters keep the same order whether or not this
                    // one applies.
                    WhereSql = " AND p.DETAILACCOUNTID = :DETAILACCOUNTID ";
                    vParam.Add(":DETAILACCOUNTID", detailAccountID);
                }

                //药房
                if (string.Empty != pharmacyId)
                {
                    WhereSql += " AND P.EXECPHARMACYID = :PHARMACYID ";
                    vParam.Add(":PHARMACYID", pharmacyId);
                }

                //请领科室
                if (string.Empty != InOffId)
                {
                    WhereSql += " AND P.REGISTEROFFICEID = :REGISTEROFFICEID ";
                    vParam.Add(":REGISTEROFFICEID", InOffId);
                }

                //发药人
                if (string.Empty != sendId)
                {
                    WhereSql += " AND P.OPERATORID = :OPERATORID ";
                    vParam.Add(":OPERATORID", sendId);
                }

                //发药窗口
                if (string.Empty != WindowID)
                {
                    // The window filter compares WINDOWNAME, not WINDOWID.
                    WhereSql += " AND P_PHARMACYWINDOW.WINDOWNAME = :WINDOWID ";
                    vParam.Add(":WINDOWID", WindowID);
                }

                // BETWEEN includes both ends of the range.
                WhereSql += " AND P.OPERATEDATE  BETWEEN :STARTTIME AND :ENDTIME ";

                vParam.Add(":STARTTIME", startTime);
                vParam.Add(":ENDTIME", endTime);

                // The Chinese aliases are the column names the caller receives, and the outer
                // ORDER BY refers to them.
                vSql = " SELECT * FROM " +
                             " (" +
                                " SELECT P.DETAILACCOUNTID 明细帐号,T_PATIENT_INFO.PATIENTNAME 姓名," +
                                 " T_CODEX_DETAIL.TRADENAME 药品名称," +
                                 " T_CODEX_DETAIL.SPELLNO 拼音码," +
                                 "T_CODEX_DETAIL.SPECS 规格," +
                                 "T_CODEX_DETAIL.UNIT 单位," +
                                 " P.UNITPRICE 单价," +
                                 "P.AMOUNT 数量," +
                                 " P.TOTALMONEY 金额," +
                                 "T_OFFICE.OFFICE 药房名称," +
                                 " T_OPERATOR.OPERATORNAME 发药人," +
                                 "P.OPERATEDATE 操作时间," +
                                 " TF.OFFICE 就诊科室," +
                                 " P_PHARMACYWINDOW.WINDOWNAME 发药窗口," +
                                 "P.DIAGNOSEID 诊疗号" +
                                 " FROM P_DIAGSENDLEECHDOM P,T_CODEX_DETAIL,T_OFFICE,T_OPERATOR,T_PATIENT_INFO,T_OFFICE TF,P_DOSAGECOMPLETE,P_PHARMACYWINDOW" +
                                 " WHERE P.LEECHDOMNO=T_CODEX_DETAIL.LEECHDOMDETAILNO" +
                                 " AND P.EXECPHARMACYID=T_OFFICE.OFFICEID" +
                                 " AND P.OPERATORID=T_OPERATOR.OPERATORID" +
                                 " AND p.DIAGNOSEID=T_PATIENT_INFO.DIAGNOSEID" +
                                 " AND P_DOSAGECOMPLETE.PHARMACYID = P_PHARMACYWINDOW.PHARMACYID" +
                                 " AND p.DETAILACCOUNTID=P_DOSAGECOMPLETE.DETAILACCOUNTID" +
                                 " AND P_DOSAGECOMPLETE.WINDOWID = P_PHARMACYWINDOW.WINDOWID" +
                                 " AND P.REGISTEROFFICEID=TF.OFFICEID " +
                                 WhereSql +
                             " ) T " +
                             " ORDER BY 就诊科室,姓名 ";

                data.ExecuteDataset(vSql, vParam, vData);

                return vData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 通过科室查找补膏方药统计信息
        /// </summary>
        /// <param name="officeId">科室ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet FindClinicRecipeDetail(string officeId, string startTime, string endTime)
        {
            string SQLStatement = "";
            DataSet viData = new DataSet();
            // This method has no try block, so failures reach the caller unwrapped. The times are
            // bound as the strings given.
            QueryParameterCollection viParam = new QueryParameterCollection();

            // The literal "全部科室" means no office filter. Any other value is bound as
            // REGISTEROFFICEID.
            if ("全部科室" == officeId)
            {
                // Each account gets a state-0 subtotal and a state-1/2 subtotal. The latter is
                // kept only when positive (HAVING > 0). For example, 50 in state 0 and -20 in
                // states 1 and 2 drops the -20 and reports 50, while 50 and 30 report 80. The
                // range excludes the start and includes the end.
                SQLStatement = "SELECT TF.OFFICE,TU.USERNAME,TP.PATIENTNAME,P.DETAILACCOUNTID,SUM(P.MONEY) MONEY FROM T_USERS "
                + " TU,T_PATIENT_INFO  TP,T_OFFICE  TF,(SELECT DETAILACCOUNTID,CLINICDOCTORID,DIAGNOSEID,REGISTEROFFICEID,SUM(TOTALMONEY) "
                + " MONEY FROM P_DIAGSENDLEECHDOM WHERE OPERATEDATE > :STARTTIME AND OPERATEDATE <= :ENDTIME "
                + " AND LEECHDOMSTATE = 0 "
                + " GROUP BY DETAILACCOUNTID,CLINICDOCTORID,DIAGNOSEID,REGISTEROFFICEID "
                + " UNION ALL SELECT DETAILACCOUNTID,CLINICDOCTORID,DIAGNOSEID,REGISTEROFFICEID,SUM(TOTALMONEY) MONEY "
                + " FROM P_DIAGSENDLEECHDOM WHERE OPERATEDATE > :STARTTIME AND OPERATEDATE <= :ENDTIME "
                + " AND (LEECHDOMSTATE = 1 OR LEECHDOMSTATE = 2)  GROUP BY DETAILACCOUNTID," +
                "CLINICDOCTORID,DIAGNOSEID,REGISTEROFFICEID HAVING SUM(TOTALMONEY) > 0 ) P "
                + " WHERE P.CLINICDOCTORID = TU.USERID  "
                + " AND P.DIAGNOSEID = TP.DIAGNOSEID AND P.REGISTEROFFICEID = TF.OFFICEID GROUP BY "
                + " TF.OFFICE,TU.USERNAME,TP.PATIENTNAME,P.DETAILACCOUNTID ORDER BY TF.OFFICE,SUM(P.MONEY)";

                viParam.Add(":STARTTIME", startTime);
                viParam.Add(":ENDTIME", endTime);
            }
            else
            {
                SQLStatement = "SELECT TF.OFFICE,TU.USERNAME,TP.PATIENTNAME,P.DETAILACCOUNTID,SUM(P.MONEY) MONEY FROM T_USERS "
                + " TU,T_PATIENT_INFO  TP,T_OFFICE  TF,(SELECT DETAILACCOUNTID,CLINICDOCTORID,DIAGNOSEID,REGISTEROFFICEID,SUM(TOTALMONEY) "
                + " MONEY FROM P_DIAGSENDLEECHDOM WHERE OPERATEDATE > :STARTTIME AND OPERATEDATE <= :ENDTIME "
                + " AND LEECHDOMSTATE = 0 AND REGISTEROFFICEID = :OFFICEID "
                + " GROUP BY DETAILACCOUNTID,CLINICDOCTORID,DIAGNOSEID,REGISTEROFFICEID "
                + " UNION ALL SELECT DETAILACCOUNTID,CLINICDOCTORID,DIAGNOSEID,REGISTEROFFICEID,SUM(TOTALMONEY) MONEY "
                + " FROM P_DIAGSENDLEECHDOM WHERE OPERATEDATE > :STARTTIME AND OPERATEDATE <= :ENDTIME "
                + " AND (LEECHDOMSTATE = 1 OR LEECHDOMSTATE = 2) AND REGISTEROFFICEID = :OFFICEID  GROUP BY DETAILACCOUNTID," +
                "CLINICDOCTORID,DIAGNOSEID,REGISTEROFFICEID HAVING SUM(TOTALMONEY) > 0 ) P  "
                + " WHERE P.CLINICDOCTORID = TU.USERID  "
                + " AND P.DIAGNOSEID = TP.DIAGNOSEID AND P.REGISTEROFFICEID = TF.OFFICEID GROUP BY "
                + " TF.OFFICE,TU.USERNAME,TP.PATIENTNAME,P.DETAILACCOUNTID ORDER BY TF.OFFICE,SUM(P.MONEY)";

                viParam.Add(":STARTTIME", startTime);
                viParam.Add(":ENDTIME", endTime);
                // :OFFICEID occurs in both UNION ALL parts and is added once.
                viParam.Add(":OFFICEID", officeId);
            }

            data.ExecuteDataset(SQLStatement, viParam, viData);
            return viData;
        }


        /// <summary>
        /// 门诊业务管理--门诊处方统计（出库类型）
        /// 查询每个科室的处方笔数，统计时间为出库时间
        /// </summary>
        /// <param name="officeId">科室Id</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet FindClinicRecipeSum(string officeId, string startTime, string endTime)
        {
            string SQLStatement = "";
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection();

            // The literal "全部科室" drops the office filter. CFS counts the account subtotals from
            // both UNION ALL parts, so an account with state-0 rows and a positive state-1/2 total
            // is counted twice.
            if ("全部科室" == officeId)
            {
                // This range includes the start and excludes the end, the reverse of
                // FindClinicRecipeDetail. A record stamped exactly at startTime counts here but
                // not there.
                SQLStatement = "SELECT TF.OFFICE,TU.USERNAME,COUNT(P.DETAILACCOUNTID) CFS,SUM(P.MONEY) MONEY FROM T_USERS "
                + " TU,T_OFFICE  TF,(SELECT DETAILACCOUNTID,CLINICDOCTORID,REGISTEROFFICEID,SUM(TOTALMONEY) MONEY "
                + " FROM P_DIAGSENDLEECHDOM WHERE OPERATEDATE >= :STARTTIME AND OPERATEDATE < :ENDTIME "
                + " AND LEECHDOMSTATE = 0 GROUP BY DETAILACCOUNTID,CLINICDOCTORID,REGISTEROFFICEID "
                + " UNION ALL SELECT DETAILACCOUNTID,CLINICDOCTORID,REGISTEROFFICEID,SUM(TOTALMONEY) MONEY "
                + " FROM P_DIAGSENDLEECHDOM WHERE OPERATEDATE >= :STARTTIME AND OPERATEDATE < :ENDTIME "
                + " AND (LEECHDOMSTATE = 1 OR LEECHDOMSTATE = 2) GROUP BY DETAILACCOUNTID,CLINICDOCTORID," +
                "REGISTEROFFICEID HAVING SUM(TOTALMONEY) > 0 ) P WHERE P.CLINICDOCTORID = TU.USERID  "
                + " AND P.REGISTEROFFICEID = TF.OFFICEID GROUP BY TF.OFFICE,TU.USERNAME ORDER BY TF.OFFICE,SUM(P.MONEY)";

                viParam.Add(":STARTTIME", startTime);
                viParam.Add(":ENDTIME", endTime);
            }
            else
            {
                SQLStatement = "SELECT TF.OFFICE,TU.USERNAME,COUNT(P.DETAILACCOUNTID) CFS,SUM(P.MONEY) MONEY FROM T_USERS "
                + " TU,T_OFFICE  TF,(SELECT DETAILACCOUNTID,CLINICDOCTORID,REGISTEROFFICEID,SUM(TOTALMONEY) MONEY "
                + " FROM P_DIAGSENDLEECHDOM WHERE OPERATEDATE >= :STARTTIME AND OPERATEDATE < :ENDTIME "
                + " AND LEECHDOMSTATE = 0 AND REGISTEROFFICEID = :OFFICEID "
                + " GROUP BY DETAILACCOUNTID,CLINICDOCTORID,REGISTEROFFICEID "
                + " UNION ALL SELECT DETAILACCOUNTID,CLINICDOCTORID,REGISTEROFFICEID,SUM(TOTALMONEY) MONEY "
                + " FROM P_DIAGSENDLEECHDOM WHERE OPERATEDATE >= :STARTTIME AND OPERATEDATE < :ENDTIME "
                + " AND (LEECHDOMSTATE = 1 OR LEECHDOMSTATE = 2) AND REGISTEROFFICEID = :OFFICEID GROUP BY DETAILACCOUNTID,CLINICDOCTORID," +
                "REGISTEROFFICEID HAVING SUM(TOTALMONEY) > 0 ) P  "
                + " WHERE P.CLINICDOCTORID = TU.USERID  "
                + " AND P.REGISTEROFFICEID = TF.OFFICEID GROUP BY TF.OFFICE,TU.USERNAME ORDER BY TF.OFFICE,SUM(P.MONEY)";                
                
                viParam.Add(":STARTTIME", startTime);
                viParam.Add(":ENDTIME", endTime);
                viParam.Add(":OFFICEID", officeId);
            }

            // There is no try block, so failures surface unwrapped.
            data.ExecuteDataset(SQLStatement, viParam, viData);
            return viData;
        }


        /// <summary>
        /// 药剂科->统计->常规报表->请领报表
        /// </summary>
        /// <param name="pharmacyId">药房Id</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet FindRequestLeechdom(string pharmacyId, string startTime, string endTime)
        {
            string SQLStatement = "";
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection();

            // The right outer join keeps every stock row for the pharmacy, even a drug dispensed
            // nowhere in the period. For such a drug SENDAMOUNT comes back null.
            SQLStatement = "SELECT T_COUNT_STORAGE.DRUGSTOREID,T_COUNT_STORAGE.LEECHDOMNO,"
                     + "T.AMOUNT SENDAMOUNT,T_COUNT_STORAGE.AMOUNT STOREAMOUNT,TC.LEECHDOMCLASS,"
                     + "TD.TRADENAME LEECHDOMNAME,TD.SPECS,TD.PACK,TD.UNIT,"
                     + "TD.PRODUCTAREA,TD.CHANGERATIO,TD.SPELLNO,TD.CUSTOMNO,TD.DOSAGEUNIT,TD.BUYPRICE,TD.WHOLESALEPRICE,"
                     + "TD.RETAILPRICE,TC.DOSAGETYPE,TC.RECIPROCITY FROM (SELECT T.EXECPHARMACYID,T.LEECHDOMNO,SUM(T.AMOUNT) AMOUNT FROM "
                     + "( SELECT P.EXECPHARMACYID,P.LEECHDOMNO,SUM(P.AMOUNT) AMOUNT FROM P_DIAGSENDLEECHDOM "
                     + "P WHERE P.OPERATEDATE >= :STARTTIME AND P.OPERATEDATE < :ENDTIME "
                     + "AND P.LEECHDOMSTATE = 0 AND P.EXECPHARMACYID = :PHARMACYID GROUP BY P.EXECPHARMACYID,P.LEECHDOMNO "
                     + "UNION ALL SELECT P.EXECPHARMACYID,P.LEECHDOMNO,SUM(P.AMOUNT) AMOUNT FROM P_INHOSSENDLEECHDOM "
                     + "P WHERE P.OPERATEDATE >= :STARTTIME AND P.OPERATEDATE < :ENDTIME "
                     + "AND P.LEECHDOMSTATE = 0 AND P.EXECPHARMACYID = :PHARMACYID GROUP BY P.EXECPHARMACYID,P.LEECHDOMNO "
                     + "UNION ALL SELECT P.EXECPHARMACYID,P.LEECHDOMNO,SUM(P.AMOUNT) AMOUNT FROM P_LEAVEHOSSENDLEECHDOM "
                     + "P WHERE P.OPERATEDATE >= :STARTTIME AND P.OPERATEDATE < :ENDTIME "
                     + "AND P.LEECHDOMSTATE = 0 AND P.EXECPHARMACYID = :PHARMACYID GROUP BY P.EXECPHARMACYID,P.LEECHDOMNO "
                     + ") T GROUP BY T.EXECPHARMACYID,T.LEECHDOMNO"

                     + "	) T RIGHT OUTER JOIN T_COUNT_STORAGE ON T.EXECPHARMACYID = "
                     + "T_COUNT_STORAGE.DRUGSTOREID AND T.LEECHDOMNO = T_COUNT_STORAGE.LEECHDOMNO, T_CODEX  TC,T_CODEX_DETAIL  "
                     + "TD WHERE T_COUNT_STORAGE.LEECHDOMNO = TD.LEECHDOMDETAILNO AND "
                     + "TC.LEECHDOMNO = TD.LEECHDOMNO AND T_COUNT_STORAGE.DRUGSTOREID = :PHARMACYID ORDER BY "
                     + "TC.LEECHDOMCLASS,TC.DOSAGETYPE,TD.TRADENAME";

            // Each placeholder occurs in all three inner branches and in the outer filter. The
            // inner T adds the three tables' amounts per pharmacy and drug. For example, 5
            // outpatient units and 3 in-hospital units give SENDAMOUNT 8.
            viParam.Add(":STARTTIME", startTime);
            viParam.Add(":ENDTIME", endTime);
            viParam.Add(":PHARMACYID", pharmacyId);

            data.ExecuteDataset(SQLStatement, viParam, viData);
            return viData;
        }


        /// <summary>
        /// 药剂科->统计->绩麻药品应用监控
        /// 查询患者绩麻药品应用情况
        /// </summary>
        /// <param name="pharmacyId">药房Id</param>
        /// <param name="toxicity">药品类别 "" 为精、麻、毒药品</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet FindPatientJmdLeechdomUseInfo(string pharmacyId, string toxicity, string startTime, string endTime)
        {
            string SQLStatement = "";
            string WhereSQLStatement = "";
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection();

            // An empty toxicity matches any TOXICITY text containing 精, 麻 or 毒. Any other value
            // must match exactly and is bound as :TOXICITY further down.
            if ("" != toxicity)
            {
                WhereSQLStatement = " AND TC.TOXICITY = :TOXICITY";
            }
            else
            {
                WhereSQLStatement = " AND (TC.TOXICITY LIKE '%精%' OR TC.TOXICITY LIKE '%麻%' OR TC.TOXICITY LIKE '%毒%') ";
            }

            // The outpatient part has no in-hospital ID, so it supplies an empty string in its
            // place. The in-hospital and discharge parts reach DIAGNOSEID through their
            // hospitalisation records.
            SQLStatement = "SELECT TF.PATIENTNAME,TF.SEX,TF.AGE,TF.CARDID,TD.TRADENAME,"
                     + "TD.SPECS,SUM(T.AMOUNT) AMOUNT,TU.USERNAME,T.ECIPEOPERATEDATE,"
                     + "TP.OPERATORNAME,T_COUNT_STORAGE.AMOUNT STOREAMOUNT,TC.TOXICITY,TF.IDENTITYCARD,T.INHOSID,TF.AGEUNIT,"
                     + "TD.UNIT,TD.CHANGERATIO"
                     + " FROM (SELECT '' INHOSID,P.DIAGNOSEID,P.LEECHDOMNO,P.AMOUNT,P.CLINICDOCTORID DOCTORID,P.ECIPEOPERATEDATE,P.OPERATORID,P.EXECPHARMACYID"
                     + " FROM P_DIAGSENDLEECHDOM P WHERE P.OPERATEDATE >= :STARTTIME "
                     + "AND P.OPERATEDATE < :ENDTIME AND P.LEECHDOMSTATE = 0 AND P.EXECPHARMACYID = :PHARMACYID"
                     //病区住院部分
                     + " UNION ALL SELECT P.INHOSID,H.DIAGNOSEID,P.LEECHDOMNO,P.AMOUNT,P.BILLOFDOCTORID DOCTORID,P.ECIPEOPERATEDATE,P.OPERATORID,P.EXECPHARMACYID"
                     + " FROM P_INHOSSENDLEECHDOM P,H_INHOS_RECORD H WHERE P.OPERATEDATE >= :STARTTIME "
                     + "AND P.OPERATEDATE < :ENDTIME AND P.INHOSID = H.INHOSID AND P.CURRENTINHOSMARK=H.CURRENTINHOSMARK AND P.LEECHDOMSTATE = 0 AND P.EXECPHARMACYID = :PHARMACYID"
                     //病区出院部分
                     + " UNION ALL SELECT P.INHOSID,H.DIAGNOSEID,P.LEECHDOMNO,P.AMOUNT,P.BILLOFDOCTORID DOCTORID,P.ECIPEOPERATEDATE,P.OPERATORID,P.EXECPHARMACYID"
                     + " FROM P_LEAVEHOSSENDLEECHDOM P,H_LEAVEHOS_RECORD H WHERE P.OPERATEDATE >= :STARTTIME "
                     + "AND P.OPERATEDATE < :ENDTIME AND P.INHOSID = H.INHOSID AND P.CURRENTINHOSMARK=H.CURRENTINHOSMARK AND P.LEECHDOMSTATE = 0  AND P.EXECPHARMACYID = :PHARMACYID)T,"
                     + "T_USERS  TU,T_OPERATOR  TP,T_CODEX  TC,T_CODEX_DETAIL  TD,T_PATIENT_INFO  TF,T_COUNT_STORAGE WHERE"
                     + " TC.LEECHDOMNO = TD.LEECHDOMNO AND T.DOCTORID = TU.USERID "
                     + " AND T.OPERATORID = TP.OPERATORID AND T.LEECHDOMNO = TD.LEECHDOMDETAILNO AND T.DIAGNOSEID = TF.DIAGNOSEID"
                     + WhereSQLStatement + " AND T.LEECHDOMNO = T_COUNT_STORAGE.LEECHDOMNO AND T.EXECPHARMACYID = T_COUNT_STORAGE.DRUGSTOREID "
                     + " GROUP BY TF.PATIENTNAME,TF.SEX,TF.AGE,TF.CARDID,TD.TRADENAME,"
                     + " TD.SPECS,TU.USERNAME,	T.ECIPEOPERATEDATE,TP.OPERATORNAME,T_COUNT_STORAGE.AMOUNT,TC.TOXICITY,"
                     + " TF.IDENTITYCARD,T.INHOSID,TF.AGEUNIT,TD.UNIT,TD.CHANGERATIO ORDER BY TC.TOXICITY,T.ECIPEOPERATEDATE";

            // The grouping includes the charge time and the stock amount, so one patient gets a
            // row per drug, doctor and charge time. The inner join to T_COUNT_STORAGE drops drugs
            // with no stock row at the pharmacy.
            viParam.Add(":STARTTIME", startTime);
            viParam.Add(":ENDTIME", endTime);
            viParam.Add(":PHARMACYID", pharmacyId);

            // :TOXICITY occurs in the statement only when toxicity is non-empty, so it is bound
            // under the same test.
            if ("" != toxicity)
            {
                viParam.Add(":TOXICITY", toxicity);
            }

            data.ExecuteDataset(SQLStatement, viParam, viData);

            return viData;
        }


        /// <summary>
        /// 门诊业务管理--门诊处方统计--门诊处方余药统计表
        /// </summary>
        /// <param name="registerId">挂号ID</param>
        /// <param name="detailId">明细账目</param>
        /// <param name="state">记帐状态(1:按日期查询，2:按明细账目)</param>
        /// <param name="startTime">挂号日期</param>
        /// <returns>DataSet</returns>
        public DataSet FindClinicShuYeLeechdomInfo(string registerId, string detailId, int state, string startTime, string endTime, string useLeechdomType)
        {
            string SQLStatement = "";
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection();

            // Only the states 1 and 2 build a statement. Any other value leaves SQLStatement empty
            // when it is executed.
            if (1 == state)
            {
                // In this branch the registerId argument is compared against C.DIAGNOSEID.
                SQLStatement = "SELECT TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,P.AMOUNT,P.TOTALMONEY,C.DOSE,C.DOSEUNIT,"
                + "C.TOHAVEMEDICINEFREQUENCY,C.ADVICE,C.REMARK,C.OPERATETIME,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.AGEUNIT,TP.AVOIRDUPOIS,"
                + "TU.USERNAME,T_OPERATOR.OPERATORNAME SENDLEEPERSON,C.DIAGNOSEID,P.DETAILACCOUNTID,TD.PACK,TD.UNIT,"
                + "P.DOSAGEPHYSICIANID,C.CLINICRECIPEID,C.RECIPELISTNUM,C.REGISTERID,C.CARDID,C.DOSECOUNT,C.UNITPRICE,C.RECIPESTATE,"
                + "C.RECIPETYPE,CHARGEKIND,TD.OUTPATIENTUNIT,C_MEDUSAGE.MEDUSAGE,TD.CHANGERATIO,C.GROUPNUM "
                + " FROM CLINICPHYSICIANRECIPE C,P_DIAGSENDLEECHDOM P,C_MEDUSAGE,F_SCHEDUL,"
                + " T_CODEX  TC,T_CODEX_DETAIL  TD,T_PATIENT_INFO  TP,T_USERS  TU,T_OPERATOR,S_CHARGE_KIND WHERE P.SUMMARY = C.CLINICRECIPEID "
                + " AND P.LEECHDOMNO = C.RECIPECONTENT AND C.RECIPELISTNUM= P.SERIALNO "
                + " AND C.USAGEID = C_MEDUSAGE.USAGEID "
                + " AND TC.LEECHDOMNO = TD.LEECHDOMNO AND C.RECIPECONTENT = TD.LEECHDOMDETAILNO AND C.DIAGNOSEID = TP.DIAGNOSEID "
                + "  AND C.DOCTORID = TU.USERID AND P.OPERATORID = T_OPERATOR.OPERATORID AND TP.SICKTYPE = S_CHARGE_KIND.CHARGEKINDID AND P.LEECHDOMSTATE = 0"
                + "	 AND C.OPERATETIME > :STARTTIME AND C.OPERATETIME <= :ENDTIME AND C.DIAGNOSEID = :REGISTERID AND C_MEDUSAGE.TYPE = :USELEECHDOMTYPE"
                + " AND C.REGISTERID = F_SCHEDUL.REGISTERID "
                + " ORDER BY C.CLINICRECIPEID,C.GROUPNUM,C.RECIPELISTNUM";

                // This branch excludes the start time and includes the end. The join to F_SCHEDUL
                // drops prescriptions whose REGISTERID has no schedule row.
                viParam.Add(":STARTTIME", startTime);
                viParam.Add(":ENDTIME", endTime);
                viParam.Add(":REGISTERID", registerId);
                viParam.Add(":USELEECHDOMTYPE", useLeechdomType);
            }

            if (2 == state)
            {
                // This branch has no time window and no F_SCHEDUL join. It selects by account and
                // usage type only, and startTime, endTime and registerId are not bound.
                SQLStatement = "SELECT TD.TRADENAME,TC.DOSAGETYPE,TD.SPECS,P.AMOUNT,P.TOTALMONEY,C.DOSE,C.DOSEUNIT,"
                + "C.TOHAVEMEDICINEFREQUENCY,C.ADVICE,C.REMARK,C.OPERATETIME,TP.PATIENTNAME,TP.SEX,TP.AGE,TP.AGEUNIT,TP.AVOIRDUPOIS,"
                + "TU.USERNAME,T_OPERATOR.OPERATORNAME SENDLEEPERSON,C.DIAGNOSEID,P.DETAILACCOUNTID,TD.PACK,TD.UNIT,"
                + "P.DOSAGEPHYSICIANID,C.CLINICRECIPEID,C.RECIPELISTNUM,C.REGISTERID,C.CARDID,C.DOSECOUNT,C.UNITPRICE,C.RECIPESTATE,"
                + "C.RECIPETYPE,CHARGEKIND,TD.OUTPATIENTUNIT,C_MEDUSAGE.MEDUSAGE,TD.CHANGERATIO,C.GROUPNUM"
                + " FROM CLINICPHYSICIANRECIPE C,P_DIAGSENDLEECHDOM P,C_MEDUSAGE,"
                + " T_CODEX  TC,T_CODEX_DETAIL  TD,T_PATIENT_INFO  TP,T_USERS  TU,T_OPERATOR,S_CHARGE_KIND WHERE P.SUMMARY = C.CLINICRECIPEID "
                + " AND P.LEECHDOMNO = C.RECIPECONTENT AND C.USAGEID = C_MEDUSAGE.USAGEID "
                + " AND TC.LEECHDOMNO = TD.LEECHDOMNO AND C.RECIPECONTENT = TD.LEECHDOMDETAILNO AND C.RECIPELISTNUM= P.SERIALNO "
                + " AND C.DIAGNOSEID = TP.DIAGNOSEID "
                + "  AND C.DOCTORID = TU.USERID AND P.OPERATORID = T_OPERATOR.OPERATORID AND TP.SICKTYPE = S_CHARGE_KIND.CHARGEKINDID AND P.LEECHDOMSTATE = 0"
                + "	 AND P.DETAILACCOUNTID = :DETAILID AND C_MEDUSAGE.TYPE = :USELEECHDOMTYPE ORDER BY C.CLINICRECIPEID,"
                + "C.GROUPNUM,C.RECIPELISTNUM";

                viParam.Add(":DETAILID", detailId);
                viParam.Add(":USELEECHDOMTYPE", useLeechdomType);
            }

            // There is no try block, so failures reach the caller unwrapped.
            data.ExecuteDataset(SQLStatement, viParam, viData);
            return viData;
        }


        /// <summary>
        /// 根据明细帐号查询已退药药品信息
        /// </summary>
        /// <param name="DetailId">明细帐号</param>
        public DataSet QueryReturnLeechdomByDetail(string DetailId, int leechdomState)
        {
            try
            {
                string vSql = "";
                QueryParameterCollection vParam = new QueryParameterCollection();
                DataSet vData = new DataSet();

                // Any state can be requested. With 2 this gives the same rows as the one-argument
                // overload, but in a plain DataSet.
                vSql = "SELECT * from P_DIAGSENDLEECHDOM WHERE DETAILACCOUNTID=:DETAILACCOUNTID AND LEECHDOMSTATE=:LEECHDOMSTATE";
                vParam.Add(":DETAILACCOUNTID", DetailId);
                vParam.Add(":LEECHDOMSTATE", leechdomState);

                data.ExecuteDataset(vSql, vParam, vData, "P_DIAGSENDLEECHDOM");
                return vData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 根据诊疗号查询退药上传记录
        /// </summary>
        /// <param name="diagnoseId">诊疗号</param>
        /// <param name="pharmacyId">药房科室ID</param>
        public DataSet QueryReturnLeechdomByDiagnoseId(string diagnoseId, string pharmacyId)
        {
            try
            {
                string vSql = "";
                QueryParameterCollection vParam = new QueryParameterCollection();
                DataSet vData = new DataSet();

                // Records in every state are returned.
                vSql = "SELECT * from P_DIAGSENDLEECHDOM WHERE DIAGNOSEID=:DIAGNOSEID AND EXECPHARMACYID=:PHARMACYID";
                vParam.Add(":DIAGNOSEID", diagnoseId);
                vParam.Add(":PHARMACYID", pharmacyId);

                data.ExecuteDataset(vSql, vParam, vData, "P_DIAGSENDLEECHDOM");
                return vData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 查询退药药品信息
        /// </summary>
        /// <param name="diagnoseId">诊疗号</param>
        /// <param name="pharmacyId">药房科室ID</param>
        /// <returns></returns>
        public DataSet FindDiagnoseIdReturnLeechdomInfo(string diagnoseId, string pharmacyId)
        {
            string SQLStatement = "";
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection();

            try
            {
                // ISSELECTED is the constant 1 on every row, and EXISTINGAMOUNT repeats AMOUNT.
                // Only state-0 records for the patient at the pharmacy are listed, newest first.
                SQLStatement = "SELECT 1 AS ISSELECTED,D.DOSAGE,D.ECIPEOPERATORID,D.DETAILACCOUNTID,D.LEECHDOMNO,"
                     + "TD.TRADENAME LEECHDOMNAME,TD.SPECS,D.EXECPHARMACYID,"
                     + "TD.UNIT,TC.CURRENCYNAME,D.DIAGNOSEID,D.AMOUNT,D.AMOUNT EXISTINGAMOUNT,D.UNITPRICE,D.TOTALMONEY,"
                     + "D.ECIPEOPERATEDATE,P.PATIENTNAME,U.USERNAME DOCTOR,D.LEECHDOMSTATE,"
                     + "TC.LEECHDOMCLASS SUMMARY,D.SERIALNO,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.OUTPATIENTUNIT,TD.CHANGERATIO,"
                     + "TD.PACK  FROM P_DIAGSENDLEECHDOM  D,T_USERS  U,T_PATIENT_INFO  P,T_CODEX  TC,T_CODEX_DETAIL  TD"
                     + " WHERE P.DIAGNOSEID=D.DIAGNOSEID AND D.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO " 
                     + " AND  U.USERID = D.CLINICDOCTORID"
                     + " AND D.DIAGNOSEID=:DIAGNOSEID AND D.EXECPHARMACYID = :PHARMACYID"
                     + " AND D.LEECHDOMSTATE = 0 ORDER BY D.OPERATEDATE DESC";

                viParam.Add(":DIAGNOSEID", diagnoseId);
                viParam.Add(":PHARMACYID", pharmacyId);

                //查找
                data.ExecuteDataset(SQLStatement, viParam, viData);
                return viData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 发药统计单价统计表
        /// </summary>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="leechdomNo">药品编号</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet FindSendLeechdomInfo(string pharmacyId, string leechdomNo, string startTime, string endTime)
        {
            string SQLStatement = "";
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection();

            try
            {
                // Rows in states 0 and 1 from all three tables are summed per unit price. The time
                // range excludes its start and includes its end.
                SQLStatement = "SELECT EXECPHARMACYID,LEECHDOMNO,UNITPRICE,SUM(AMOUNT) AMOUNT,SUM(MONEY) MONEY FROM (" 
                + "SELECT P.EXECPHARMACYID,P.LEECHDOMNO,P.UNITPRICE,SUM(P.AMOUNT) "
                + "AMOUNT,SUM(P.TOTALMONEY) MONEY FROM P_DIAGSENDLEECHDOM P WHERE P.EXECPHARMACYID = :PHARMACYID AND P.LEECHDOMNO = :LEECHDOMNO "
                + " AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME "
                + " AND (P.LEECHDOMSTATE = 0 OR P.LEECHDOMSTATE = 1) GROUP BY P.EXECPHARMACYID,P.LEECHDOMNO,P.UNITPRICE "
                + "UNION ALL SELECT P.EXECPHARMACYID,P.LEECHDOMNO,P.UNITPRICE,SUM(P.AMOUNT) AMOUNT,SUM(P.MONEY) MONEY "
                + "FROM P_INHOSSENDLEECHDOM P WHERE P.EXECPHARMACYID = :PHARMACYID AND P.LEECHDOMNO = :LEECHDOMNO "
                + " AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME "
                + " AND (P.LEECHDOMSTATE = 0 OR P.LEECHDOMSTATE = 1) GROUP BY P.EXECPHARMACYID,P.LEECHDOMNO,P.UNITPRICE "
                + "UNION ALL SELECT P.EXECPHARMACYID,P.LEECHDOMNO,P.UNITPRICE,SUM(P.AMOUNT) AMOUNT,SUM(P.MONEY) MONEY "
                + "FROM P_LEAVEHOSSENDLEECHDOM P WHERE P.EXECPHARMACYID = :PHARMACYID AND P.LEECHDOMNO = :LEECHDOMNO "
                + " AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME "
                + " AND (P.LEECHDOMSTATE = 0 OR P.LEECHDOMSTATE = 1) GROUP BY P.EXECPHARMACYID,P.LEECHDOMNO,P.UNITPRICE ) T "
                + "GROUP BY EXECPHARMACYID,LEECHDOMNO,UNITPRICE";

                // Each placeholder occurs in all three branches. For example, an outpatient record
                // of 2 units and an in-hospital record of 4 units at the same unit price combine
                // into one row with AMOUNT 6. The outpatient part sums TOTALMONEY, and the other
                // two sum MONEY.
                viParam.Add(":PHARMACYID", pharmacyId);
                viParam.Add(":LEECHDOMNO", leechdomNo);
                viParam.Add(":STARTTIME", startTime);
                viParam.Add(":ENDTIME", endTime);

                //查询
                data.ExecuteDataset(SQLStatement, viParam, viData);
                return viData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 发药统计单价统计表
        /// </summary>
        /// <param name="pharmacyId">药房ID</param>
        /// <param name="leechdomNo">药品编号</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>DataSet</returns>
        public DataSet FindReturnLeechdomInfo(string pharmacyId, string leechdomNo, string startTime, string endTime)
        {
            string SQLStatement = "";
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection();

            try
            {
                // Same shape as the state-0/1 statistics, but limited to state 2.
                SQLStatement = "SELECT EXECPHARMACYID,LEECHDOMNO,UNITPRICE,SUM(AMOUNT) AMOUNT,SUM(MONEY) MONEY FROM ("
                + "SELECT P.EXECPHARMACYID,P.LEECHDOMNO,P.UNITPRICE,SUM(P.AMOUNT) "
                + "AMOUNT,SUM(P.TOTALMONEY) MONEY FROM P_DIAGSENDLEECHDOM P WHERE P.EXECPHARMACYID = :PHARMACYID AND P.LEECHDOMNO = :LEECHDOMNO "
                + " AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME "
                + " AND P.LEECHDOMSTATE = 2 "
                + "GROUP BY P.EXECPHARMACYID,P.LEECHDOMNO,P.UNITPRICE "
                + "UNION ALL SELECT P.EXECPHARMACYID,P.LEECHDOMNO,P.UNITPRICE,SUM(P.AMOUNT) AMOUNT,SUM(P.MONEY) MONEY "
                + "FROM P_INHOSSENDLEECHDOM P WHERE P.EXECPHARMACYID = :PHARMACYID AND P.LEECHDOMNO = :LEECHDOMNO "
                + " AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME "
                + " AND P.LEECHDOMSTATE = 2 "
                + "GROUP BY P.EXECPHARMACYID,P.LEECHDOMNO,P.UNITPRICE "

                + "UNION ALL SELECT P.EXECPHARMACYID,P.LEECHDOMNO,P.UNITPRICE,SUM(P.AMOUNT) AMOUNT,SUM(P.MONEY) MONEY "
                + "FROM P_LEAVEHOSSENDLEECHDOM P WHERE P.EXECPHARMACYID = :PHARMACYID AND P.LEECHDOMNO = :LEECHDOMNO "
                + " AND P.OPERATEDATE > :STARTTIME AND P.OPERATEDATE <= :ENDTIME "
                + " AND P.LEECHDOMSTATE = 2 "
                + "GROUP BY P.EXECPHARMACYID,P.LEECHDOMNO,P.UNITPRICE"

                + ") T GROUP BY EXECPHARMACYID,LEECHDOMNO,UNITPRICE";

                // The binding is the same as in the state-0/1 overload, so the two results can be
                // compared row for row by pharmacy, drug and unit price.
                viParam.Add(":PHARMACYID", pharmacyId);
                viParam.Add(":LEECHDOMNO", leechdomNo);
                viParam.Add(":STARTTIME", startTime);
                viParam.Add(":ENDTIME", endTime);

                //查询
                data.ExecuteDataset(SQLStatement, viParam, viData);
                return viData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 独立药房后:通过diagnoseId查找药品发送信息
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindDiagnoseIdSendLeeInfo(string diagnoseId, string pharmacyId, DateTime sendLeeDateTime)
        {
            try
            {
                // Any database type other than Oracle keeps the plain placeholder, and the
                // Informix branch sets the same text. The fragment spliced into the SQL is always
                // one of these two fixed strings, and the time itself is still bound as
                // :SENDLEEDATETIME.
                string vdateSql = " :SENDLEEDATETIME";
                string vSql = string.Empty;
                QueryParameterCollection vParam = new QueryParameterCollection();
                DataSet vData = new DataSet();

                if (data.DatabaseType == DatabaseType.OdbcInformixSE)
                {
                    vdateSql = " :SENDLEEDATETIME";
                }
                else if (data.DatabaseType == DatabaseType.Oracle)
                {
                    // Converting to text and back keeps the timestamp only to whole seconds. The
                    // match against OPERATEDATE is exact equality, so a stored value with
                    // fractional seconds would not match.
                    vdateSql = " to_date(to_char(:SENDLEEDATETIME,'yyyy-MM-dd HH24:mi:ss'),'yyyy-MM-dd HH24:mi:ss')";
                }

                // Only state-0 records whose OPERATEDATE equals sendLeeDateTime are returned. The
                // empty literals give the same column names as GetDiagnosePrintData, and the
                // doctor and charge kind are joined as inner joins here.
                vSql = "SELECT D.DETAILACCOUNTID,T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME LEECHDOMNAME,T_CODEX_DETAIL.SPECS,"
                        + "T_CODEX_DETAIL.SPEC,D.UNITPRICE,T_CODEX_DETAIL.UNIT,D.AMOUNT,D.TOTALMONEY,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.EXECTYPE,D.SERIALNO,TP.DIAGNOSEID,TP.PATIENTNAME,"
                        + "''MEDUSAGE,D.SUMMARY,T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.CHANGERATIO,tu.USERNAME,''DOSE,''DOSEUNIT,d.DOSAGE,"
                        + "''TOHAVEMEDICINEFREQUENCY,''USAGEID,''AS GROUPNUM,''WARN,''REMARK,''USEDAYS,''ADVICE,T_CODEX.TOXICITY,''OPERATETIME,TP.SEX,"
                        + "TP.AGE,TP.ADDRESS,TP.TELEPHONE,TP.AGEUNIT,''REGISTERID,''CLINICRECIPEID,'' SICKNESSNAME1,''SICKNESSNAME2,''SICKNESSNAME3,"
                        + "T_OFFICE.OFFICE REGISTEROFFICE,CHARGEKIND FROM P_DIAGSENDLEECHDOM D,"
                        + "T_CODEX,T_CODEX_DETAIL,T_PATIENT_INFO  TP,T_OFFICE,T_Users tu,S_CHARGE_KIND WHERE D.LEECHDOMSTATE = 0 AND D.DIAGNOSEID = :DIAGNOSEID"
                        + " AND D.EXECPHARMACYID = :EXECPHARMACYID AND D.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                        + "  AND  T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO AND TP.SICKTYPE = S_CHARGE_KIND.CHARGEKINDID AND D.DIAGNOSEID = TP.DIAGNOSEID "
                        + "  AND D.OPERATEDATE = " + vdateSql
                        + " AND D.REGISTEROFFICEID = T_OFFICE.OFFICEID and d.CLINICDOCTORID = tu.USERID "
                        + " ORDER BY D.DETAILACCOUNTID,D.SERIALNO";


                vParam.Add(":DIAGNOSEID", diagnoseId);
                vParam.Add(":EXECPHARMACYID", pharmacyId);
                vParam.Add(":SENDLEEDATETIME", sendLeeDateTime);

                data.ExecuteDataset(vSql, vParam, vData);
                return vData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 查询药品发送信息
        /// </summary>
        /// <param name="detailID">诊疗明细帐号</param>
        /// <param name="leechdomState">药品记账状态</param>
        /// <returns>DataSet</returns>
        public DataSet FindSendLeechdomInfo(string detailID, int leechdomState)
        {
            string SQLStatement = "";
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection();

            try
            {
                // DISTINCT keeps one row per dispensing time. An account dispensed at two
                // different times gives two rows. The office shown is the executing pharmacy,
                // joined on EXECPHARMACYID.
                SQLStatement = "SELECT DISTINCT D.DETAILACCOUNTID,D.OPERATEDATE,D.DIAGNOSEID,P.PATIENTNAME," 
                + "P.SEX,P.AGE,T_OFFICE.OFFICE FROM "
                    + "P_DIAGSENDLEECHDOM  D,T_PATIENT_INFO  P,T_OFFICE WHERE "
                    + "D.LEECHDOMSTATE = :LEECHDOMSTATE AND "
                    + "P.DIAGNOSEID = D.DIAGNOSEID AND D.DETAILACCOUNTID = :DETAILACCOUNTID "
                    + "AND T_OFFICE.OFFICEID = D.EXECPHARMACYID";

                viParam.Add(":LEECHDOMSTATE", leechdomState);
                viParam.Add(":DETAILACCOUNTID", detailID);

                data.ExecuteDataset(SQLStatement, viParam, viData);

                return viData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 独立药房后:查询药品发送信息
        /// </summary>
        /// <param name="diagnoseID">诊疗号</param>
        /// <param name="leechdomState">药品记账状态</param>
        /// <returns>DataSet</returns>
        public DataSet FindSendLeechdomInfoByDiagnoseID(string diagnoseID, int leechdomState, string pharmacyID)
        {
            string SQLStatement = "";
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection();

            try
            {
                // This gives one row per distinct dispensing time of the patient at the pharmacy,
                // newest first. The OPERATEDATE values returned come from the same column that
                // FindDiagnoseIdSendLeeInfo and FindSendLeeInfoByDiagnoseId compare for equality.
                SQLStatement = "SELECT DISTINCT D.OPERATEDATE,D.DIAGNOSEID,P.PATIENTNAME," 
                + "P.SEX,P.AGE,T_OFFICE.OFFICE FROM "
                    + "P_DIAGSENDLEECHDOM  D,T_PATIENT_INFO  P,T_OFFICE WHERE "
                    + "D.LEECHDOMSTATE = :LEECHDOMSTATE AND "
                    + "P.DIAGNOSEID = D.DIAGNOSEID AND D.DIAGNOSEID = :DIAGNOSEID "
                    + "AND T_OFFICE.OFFICEID = D.EXECPHARMACYID AND D.EXECPHARMACYID = :PHARMACYID ORDER BY OPERATEDATE DESC";

                viParam.Add(":LEECHDOMSTATE", leechdomState);
                viParam.Add(":DIAGNOSEID", diagnoseID);
                viParam.Add(":PHARMACYID", pharmacyID);

                data.ExecuteDataset(SQLStatement, viParam, viData);

                return viData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 查询已退药信息
        /// </summary>
        /// <param name="pharmacyID">药房科室ID</param>
        /// <param name="diagnoseID">诊疗号</param>
        /// <returns></returns>
        public DataSet FindClinicRequestReturnLeechdomInfo(string pharmacyID, string diagnoseID)
        {
            string SQLStatement = "";
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection();

            try
            {
                // Only accounts that have a return request and still have state-0 records in this
                // pharmacy are listed.
                SQLStatement = "SELECT DISTINCT P.DIAGNOSEID,P.DETAILACCOUNTID,TP.PATIENTNAME,TP.AGE,TP.SEX,'载入申请' " 
                    + "RETURNLEECHDOMTYPE FROM D_CLINICRETURNLEECHDOMAPPLY  D,P_DIAGSENDLEECHDOM  P,T_PATIENT_INFO  TP WHERE "
                    + "D.DETAILACCOUNTID = P.DETAILACCOUNTID AND P.DIAGNOSEID = TP.DIAGNOSEID "
                    + "AND P.LEECHDOMSTATE = 0 AND P.EXECPHARMACYID = :EXECPHARMACYID "
                    + "AND D.DIAGNOSEID = :DIAGNOSEID "
                    + "ORDER BY P.DETAILACCOUNTID DESC";

                viParam.Add(":EXECPHARMACYID", pharmacyID);
                viParam.Add(":DIAGNOSEID", diagnoseID);

                //查找
                data.ExecuteDataset(SQLStatement, viParam, viData);
                return viData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 根据明细账目查找退药药品信息
        /// </summary>
        /// <param name="detailAccountID">明细账目</param>
        /// <param name="pharmacyID">药房科室ID</param>
        /// <returns>DataSet</returns>
        public DataSet FindRequestReturnLeechdomInfoByDetail(string detailAccountID, string pharmacyID)
        {
            string SQLStatement = "";
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection();

            try
            {
                // The left join keeps lines that have no return request, and for those
                // R.EXISTINGAMOUNT comes back null.
                SQLStatement = "SELECT 1  AS ISSELECTED,D.DOSAGE,D.ECIPEOPERATORID,D.DETAILACCOUNTID,D.LEECHDOMNO,"
                                + " TD.TRADENAME LEECHDOMNAME,TD.SPECS,D.EXECPHARMACYID,"
                                + " TD.UNIT,TC.CURRENCYNAME,D.DIAGNOSEID,D.AMOUNT,R.EXISTINGAMOUNT,D.UNITPRICE,D.TOTALMONEY,"
                                + " D.ECIPEOPERATEDATE,P.PATIENTNAME,U.USERNAME DOCTOR,D.LEECHDOMSTATE,"
                                + " TC.LEECHDOMCLASS SUMMARY,D.SERIALNO,R.EXISTINGAMOUNT ,TC.LEECHDOMALIAS,TC.DOSAGETYPE,TD.OUTPATIENTUNIT,TD.CHANGERATIO,"
                                + " TD.PACK FROM P_DIAGSENDLEECHDOM  D LEFT JOIN D_CLINICRETURNLEECHDOMAPPLY  R ON "
                                + " D.DETAILACCOUNTID = R.DETAILACCOUNTID AND D.LEECHDOMNO = R.LEECHDOMNO,T_USERS "
                                + " U,T_PATIENT_INFO P,T_CODEX  TC,T_CODEX_DETAIL  TD"
                                + " WHERE P.DIAGNOSEID=D.DIAGNOSEID AND D.LEECHDOMNO = TD.LEECHDOMDETAILNO "
                                + " AND D.LEECHDOMSTATE = 0 "
                                + " AND U.USERID = D.CLINICDOCTORID AND D.DETAILACCOUNTID=:DETAILACCOUNTID AND D.EXECPHARMACYID = :EXECPHARMACYID "
                                + " AND TC.LEECHDOMNO = TD.LEECHDOMNO ORDER BY D.SERIALNO";

                // Requests are matched on account and drug number only. Two request rows for the
                // same drug therefore repeat the dispensing line, once per request.
                viParam.Add(":DETAILACCOUNTID", detailAccountID);
                viParam.Add(":EXECPHARMACYID", pharmacyID);

                //查找
                data.ExecuteDataset(SQLStatement, viParam, viData);
                return viData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 前五发药记录表
        /// </summary>
        /// <param name="pharmacyId"></param>
        /// <param name="operatorId"></param>
        /// <returns>DataSet</returns>
        public DataSet FindEnd5SendLeechdomInfo(string pharmacyId, string operatorId)
        {
            string SQLStatement = "";
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection();

            try
            {
                // The inner joins to patient, catalogue, registering office and operator drop
                // records missing any of those rows before the ten-row limit is applied.
                SQLStatement = "SELECT P.DETAILACCOUNTID,TP.PATIENTNAME,TD.TRADENAME,TD.SPECS,P.AMOUNT," +
                " TD.RETAILPRICE,P.TOTALMONEY MONEY, T_OFFICE.OFFICE,T_OPERATOR.OPERATORNAME,P.OPERATEDATE "
                    + "FROM P_DIAGSENDLEECHDOM  P,T_PATIENT_INFO  TP,T_CODEX_DETAIL  TD,T_OFFICE,T_OPERATOR "
                    + "WHERE P.DIAGNOSEID = TP.DIAGNOSEID"
                    + "	AND  P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND P.REGISTEROFFICEID = T_OFFICE.OFFICEID"
                    + "	AND P.OPERATORID = T_OPERATOR.OPERATORID AND P.OPERATEDATE >= :OPERATEDATE"
                    + "	AND P.LEECHDOMSTATE = 0 AND P.EXECPHARMACYID = :PHARMACYID AND P.OPERATORID = :OPERATORID ORDER BY OPERATEDATE DESC  FETCH FIRST 10 ROWS ONLY ";
                    
                // The lower bound is today at midnight, sent as text: today's date followed by
                // "-00.00.00". FETCH FIRST keeps the ten newest rows for this pharmacy and
                // operator.
                viParam.Add(":OPERATEDATE", DateTime.Now.ToString("yyyy-MM-dd-00.00.00"));
                viParam.Add(":PHARMACYID", pharmacyId);
                viParam.Add(":OPERATORID", operatorId);
            
                //查找
                data.ExecuteDataset(SQLStatement, viParam, viData);
                return viData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 门诊业务管理--发药统计--门诊发药统计
        /// 门诊发药药品统计到发药科室
        /// </summary>
        /// <param name="startTime">起始日期</param>
        /// <param name="endTime">结束日期</param>
        /// <param name="statType">统计方式：按科室统计，按医师统计</param>
        /// <param name="pharmacyID">发药科室ID</param>
        /// <param name="officeID">请领科室ID</param>
        /// <param name="doctorID">医师ID</param>
        /// <returns>DataSet 序时簿</returns>
        public DataSet FindSendSelfLeechdomSum(string startTime, string endTime, string statType,string pharmacyID,
            string officeID, string doctorID)
        {
            string SQLStatement = "";
            string InPharmacySELECTSql = "";
            string InOfficeSELECTSql = "";
            string InDoctorSELECTSql = "";
            string GroupBySql = "";
            DataSet viData = new DataSet();
            QueryParameterCollection viParam = new QueryParameterCollection();

            try
            {
                // Both times are bound as the strings given. The range includes the start and
                // excludes the end in every branch.
                viParam.Add("@STARTTIME", startTime);
                viParam.Add("@ENDTIME", endTime);

                //药房(发药科室)
                if ("" != pharmacyID)
                {
                    InPharmacySELECTSql = " AND P.EXECPHARMACYID = @EXECPHARMACYID";
                    viParam.Add("@EXECPHARMACYID", pharmacyID);
                }
                //请领科室
                if ("" != officeID)
                {
                    InOfficeSELECTSql = " AND TF.OFFICEID = @REGISTEROFFICEID";
                    viParam.Add("@REGISTEROFFICEID", officeID);
                }
                //医师
                if ("" != doctorID)
                {
                    InDoctorSELECTSql = " AND P.CLINICDOCTORID = @CLINICDOCTORID";
                    viParam.Add("@CLINICDOCTORID", doctorID);
                }

                // Only "按科室统计" and "按医师统计" build a statement. Any other statType executes an empty
                // one.
                if ("按科室统计" == statType)
                {
                    // MONEY counts only drugs whose medicare class is neither 甲类 nor 乙类. Because
                    // the WHERE clause tests MEDICARECLASS, drugs with no class row are excluded
                    // too. ALLMONEY counts every drug except the 医材 class, and the outer query
                    // adds both per office.
                    SQLStatement = " SELECT OFFICE,OFFICEID,SUM(MONEY) MONEY,SUM(ALLMONEY) ALLMONEY FROM "
                        + " ( SELECT TF.OFFICE,TF.OFFICEID,ROUND(SUM(TOTALMONEY),2) "
                        + " MONEY,0 ALLMONEY FROM P_DIAGSENDLEECHDOM  P,T_CODEX  TC,T_OFFICE  TF,"
                        + " (select T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO, T_MEDICARE_CLASS.MEDICARECLASS from T_CODEX_DETAIL left join "
                        + "T_MEDICARE_CLASS on T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE  "
                        + "where T_MEDICARE_CLASS.MEDICARECLASS <>'甲类'AND T_MEDICARE_CLASS.MEDICARECLASS <>'乙类') TD WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO"
                        + " AND TC.LEECHDOMNO = TD.LEECHDOMNO AND P.LEECHDOMSTATE = 0"
                        + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME"
                        + " AND P.REGISTEROFFICEID = TF.OFFICEID"
                        + " AND TC.LEECHDOMCLASS <> '医材'";
                    // The optional filters are added to both UNION ALL branches, so MONEY and
                    // ALLMONEY always cover the same set of records.
                    SQLStatement += InPharmacySELECTSql;
                    SQLStatement += InOfficeSELECTSql;
                    SQLStatement += InDoctorSELECTSql;

                    // The second branch repeats the filters of the first but reads T_CODEX_DETAIL
                    // directly, so every drug counts toward ALLMONEY whatever its medicare class.
                    SQLStatement += " GROUP BY TF.OFFICE,TF.OFFICEID UNION ALL SELECT TF.OFFICE,TF.OFFICEID,0 MONEY,ROUND(SUM(TOTALMONEY),2) ALLMONEY "
                        + "FROM P_DIAGSENDLEECHDOM  P,T_CODEX"
                        + "  TC,T_OFFICE  TF,T_CODEX_DETAIL TD WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO"
                        + " AND TC.LEECHDOMNO = TD.LEECHDOMNO AND P.LEECHDOMSTATE = 0"
                        + " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME"
                        + " AND P.REGISTEROFFICEID = TF.OFFICEID"
                        + " AND TC.LEECHDOMCLASS <> '医材'";
                    SQLStatement += InPharmacySELECTSql;
                    SQLStatement += InOfficeSELECTSql;
                    SQLStatement += InDoctorSELECTSql;

                    // The outer query adds the two branches per office. For example, a MONEY
                    // subtotal of 120 and an ALLMONEY subtotal of 300 become one row with MONEY
                    // 120 and ALLMONEY 300.
                    GroupBySql = " GROUP BY TF.OFFICE,TF.OFFICEID) T GROUP BY OFFICE,OFFICEID ORDER BY OFFICE";
 
                    SQLStatement += GroupBySql;
                }
                else if ("按医师统计" == statType)
                {
                    // The doctor's office (TU.OFFICEID) drives the grouping here, whereas the
                    // office branch uses P.REGISTEROFFICEID.
                    SQLStatement = 
                        "" +
                        " SELECT OFFICE,OFFICEID,USERID,USERNAME,SUM(MONEY) MONEY,SUM(ALLMONEY) ALLMONEY FROM " +
                        " ( SELECT TF.OFFICE,TF.OFFICEID,TU.USERID,TU.USERNAME,ROUND(SUM(TOTALMONEY),2) MONEY,0 ALLMONEY FROM " +
                        " P_DIAGSENDLEECHDOM P,T_CODEX TC,T_OFFICE TF,T_USERS TU," + 
                        " (select T_CODEX_DETAIL.LEECHDOMDETAILNO,T_CODEX_DETAIL.LEECHDOMNO, T_MEDICARE_CLASS.MEDICARECLASS from T_CODEX_DETAIL left join "
                        + "T_MEDICARE_CLASS on T_MEDICARE_CLASS.MEDICAREID=T_CODEX_DETAIL.MEDICARETYPE  "
                        + "where T_MEDICARE_CLASS.MEDICARECLASS <>'甲类'AND T_MEDICARE_CLASS.MEDICARECLASS <>'乙类') TD WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO" +
                        " AND TC.LEECHDOMNO = TD.LEECHDOMNO AND P.LEECHDOMSTATE = 0" +
                        " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME" +
                        " AND TU.OFFICEID = TF.OFFICEID AND P.CLINICDOCTORID = TU.USERID" +
                        " AND TC.LEECHDOMCLASS <> '医材'";
                    SQLStatement += InPharmacySELECTSql;
                    SQLStatement += InOfficeSELECTSql;
                    SQLStatement += InDoctorSELECTSql;

                    SQLStatement += " GROUP BY TF.OFFICE,TF.OFFICEID,TU.USERID,TU.USERNAME UNION ALL " +
                        " SELECT TF.OFFICE,TF.OFFICEID,TU.USERID,TU.USERNAME,0 MONEY,ROUND(SUM(TOTALMONEY),2) ALLMONEY " +
                        " FROM P_DIAGSENDLEECHDOM P,T_CODEX TC,T_OFFICE TF,T_USERS TU," +
                        " T_CODEX_DETAIL TD WHERE P.LEECHDOMNO = TD.LEECHDOMDETAILNO AND TC.LEECHDOMNO = TD.LEECHDOMNO AND P.LEECHDOMSTATE = 0" +
                        " AND P.OPERATEDATE >= @STARTTIME AND P.OPERATEDATE < @ENDTIME" +
                        " AND TU.OFFICEID = TF.OFFICEID AND P.CLINICDOCTORID = TU.USERID" +
                        " AND TC.LEECHDOMCLASS <> '医材'";
                    SQLStatement += InPharmacySELECTSql;
                    SQLStatement += InOfficeSELECTSql;
                    SQLStatement += InDoctorSELECTSql;

                    GroupBySql = " GROUP BY TF.OFFICE,TF.OFFICEID,TU.USERID,TU.USERNAME) T GROUP BY OFFICE,OFFICEID,USERID,USERNAME ORDER BY OFFICE,USERNAME";
                    SQLStatement += GroupBySql;
                }
            
                // This method returns the DataSet that ExecuteDataset hands back, where the other
                // methods return their own DataSet variable.
                return data.ExecuteDataset(SQLStatement, viParam, viData);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 独立药房后(补单打印):通过诊疗号查找药品发送信息
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindSendLeeInfoByDiagnoseId(string diagnoseId, string pharmacyId, DateTime sendLeeDateTime)
        {
            try
            {
                // The statement fragment is chosen by database type exactly as in
                // FindDiagnoseIdSendLeeInfo(string, string, DateTime).
                string vdateSql = " :SENDLEEDATETIME";
                string vSql = string.Empty;
                QueryParameterCollection vParam = new QueryParameterCollection();
                DataSet vData = new DataSet();

                if (data.DatabaseType == DatabaseType.OdbcInformixSE)
                {
                    vdateSql = " :SENDLEEDATETIME";
                }
                else if (data.DatabaseType == DatabaseType.Oracle)
                {
                    vdateSql = " to_date(to_char(:SENDLEEDATETIME,'yyyy-MM-dd HH24:mi:ss'),'yyyy-MM-dd HH24:mi:ss')";
                }
                
                //信息统一提取自D_Detail_Account表中，以帐目来查维护信息
                vSql = "SELECT distinct DD.*,D.EXECPHARMACYID,D.OPERATEDATE SendleeDateTime "
                        + " FROM D_DETAIL_ACCOUNT as DD,P_DIAGSENDLEECHDOM "
                        + " D, T_CODEX_DETAIL TD WHERE DD.DETAILACCOUNTID = D.DETAILACCOUNTID AND D.LEECHDOMSTATE = 0 AND DD.DIAGNOSEID = :DIAGNOSEID"
                        + " AND D.EXECPHARMACYID = :EXECPHARMACYID AND D.LEECHDOMNO = TD.LEECHDOMDETAILNO "
                        + " AND DD.ITEMID= '03' " //只提取药品的信息
                        + " AND D.OPERATEDATE = " + vdateSql;


                vParam.Add(":DIAGNOSEID", diagnoseId);
                vParam.Add(":EXECPHARMACYID", pharmacyId);
                vParam.Add(":SENDLEEDATETIME", sendLeeDateTime);

                data.ExecuteDataset(vSql, vParam, vData);
                return vData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 诊疗发药(补单):根据明细帐号查找药品发送信息
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindSendLeeInfoByDetailAccountId(string DetailAccountID)
        {
            try
            {
                string vSql = string.Empty;
                QueryParameterCollection vParam = new QueryParameterCollection();
                DataSet vData = new DataSet();
                
                //信息统一提取自D_Detail_Account表中，以帐目来查维护信息
                vSql = "SELECT distinct DD.*,D.EXECPHARMACYID,D.OPERATEDATE SendleeDateTime "
                        + " FROM D_DETAIL_ACCOUNT as DD,P_DIAGSENDLEECHDOM "
                        + " D, T_CODEX_DETAIL TD WHERE DD.DETAILACCOUNTID = D.DETAILACCOUNTID "
                        + " AND D.LEECHDOMNO = TD.LEECHDOMDETAILNO"
                        + " AND D.LEECHDOMSTATE = 0 "
                        + " AND DD.ITEMID= '03' " //只提取药品的信息
                        + " AND DD.DETAILACCOUNTID = :DETAILACCOUNTID ";

                vParam.Add(":DETAILACCOUNTID", DetailAccountID);

                data.ExecuteDataset(vSql, vParam, vData);
                return vData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 通过detailAccountId查找药品发送信息
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetDiagnosePrintDataJY(string DetailAccountId)
        {
            try
            {
                string vSql = "";
                QueryParameterCollection vParam;

                DataSet vData = new DataSet();

                // This is a reduced form of GetDiagnosePrintData: catalogue and amount columns
                // only, state-0 records of the account, ordered by serial number.
                vSql = "SELECT D.DETAILACCOUNTID,T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME AS LEECHDOMNAME,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.SPEC,"
                       + "D.UNITPRICE,T_CODEX_DETAIL.UNIT,D.AMOUNT,D.TOTALMONEY,T_CODEX_DETAIL.PACK FROM P_DIAGSENDLEECHDOM AS D,T_CODEX,"
                       + "T_CODEX_DETAIL WHERE D.LEECHDOMSTATE = 0 AND D.DETAILACCOUNTID = :DETAILACCOUNTID"
                       + "\tAND D.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO"
                       + "\tAND T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO ORDER BY SERIALNO";

                vParam = new QueryParameterCollection(1);
                vParam.Add(":DETAILACCOUNTID", DetailAccountId);
                data.ExecuteDataset(vSql, vParam, vData);
                return vData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
    }
}
