/*
 * Reads and writes execution records of long-term medical orders in table C_LTMEDORDEXEC through
 * one IDataAccess object supplied at construction. The IEntityDAO members take a DataSet whose
 * C_LTMEDORDEXEC table holds the rows. insertEntity inserts every row, deleteEntity deletes every
 * row by a five-column key, and updateEntity walks only pending changes and picks insert, delete
 * or update from each row's state. The other methods run fixed SQL with named parameters: some
 * return a DataSet filled by the data access object, and some change a few columns for rows picked
 * by key. Nearly every method turns any exception into a LogonException that keeps the original as
 * inner exception, and most write statements treat zero affected rows as failure.
 */
using System;
using System.Linq;
using System.Data;

using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;

using EntityData.His.Doctor;

namespace EntityDAO.His.Doctor
{
    /// <summary>
    /// 数据表的DAO:C_LTMEDORDEXEC(CN:长期药品医嘱执行记录数据表)
    /// </summary>
    public class LTMedOrdExecDAO : IEntityDAO
    {
        /// <summary>
        /// Set only by the parameterised constructor. After the parameterless one it stays null, so
        /// every method fails until a data access object is supplied.
        /// </summary>
        private IDataAccess data = null;

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public LTMedOrdExecDAO()
        {

        }

        /// <summary>
        /// 带参构造函数
        /// </summary>
        /// <param name="data"></param>
        public LTMedOrdExecDAO(IDataAccess data)
        {
            // Nothing checks the argument. A null passed here behaves like the parameterless
            // constructor: it only shows up when a method first calls into it. The resulting
            // NullReferenceException then comes back wrapped as LogonException, except from
            // QuaryNotChargeByInHosID, which has no catch of its own.
            this.data = data;
        }

        #region IEntityDAO 接口成员

        /// <summary>
        /// 插入实体
        /// </summary>
        /// <param name="entityData">EntityData.LTMedOrdExecData类型的实体数据</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // Built once before the loop and shared by every row, because neither the SQL text
                // nor the parameter list depends on the row. Only the bound values change from one
                // ExecuteNonQuery call to the next.
                SqlStruct sqlStruct = new SqlStruct();
                // The thirty columns named here do not include REVIEWOPERATORID, REVIEWDATE,
                // TRUEOPERATEDATE or the TAKE columns that other methods write, so on insert those
                // columns get whatever the table defines for omitted columns. Adding a column
                // means editing the column list, the values list, the ParamField array and the
                // copy of this statement in updateEntity together.
                sqlStruct.SqlString = "INSERT INTO C_LTMEDORDEXEC (PARENTNO,CHILDNO,DETAILACCOUNTID,EXECTYPE,EXECDATE,EXECTIMES,INHOSID,CURRENTINHOSMARK,OPERATORID,DIAGNOSEID,MEDORDID,ITEMID,AMOUNT,UNITPRICE,MONEY,BILLOFOFFICEID,BILLOFDOCTORID,EXECOFFICEID,ISCHARGE,MEDORDAMOUNT,CONFIGBATCH,CONFIGMODE,OPERATETIME,AUDITINGMARK,AUDITINGOPERATORID,AUDITINGDATE,ORIBATCH,INVALIDMARK,TRUEEXECDATE,TRUEEXECOPERATORID) values (:PARENTNO,:CHILDNO,:DETAILACCOUNTID,:EXECTYPE,:EXECDATE,:EXECTIMES,:INHOSID,:CURRENTINHOSMARK,:OPERATORID,:DIAGNOSEID,:MEDORDID,:ITEMID,:AMOUNT,:UNITPRICE,:MONEY,:BILLOFOFFICEID,:BILLOFDOCTORID,:EXECOFFICEID,:ISCHARGE,:MEDORDAMOUNT,:CONFIGBATCH,:CONFIGMODE,:OPERATETIME,:AUDITINGMARK,:AUDITINGOPERATORID,:AUDITINGDATE,:ORIBATCH,:INVALIDMARK,:TRUEEXECDATE,:TRUEEXECOPERATORID)";
                // Each ParamField pairs a SQL placeholder with the row column it reads, here
                // always the same name with and without the leading colon. The declared size 30
                // must equal the number of initialisers or the code does not compile, which keeps
                // the array count tied to the column count.
                sqlStruct.ParamFields = new ParamField[30]{
                    new ParamField(":PARENTNO","PARENTNO"),
                    new ParamField(":CHILDNO","CHILDNO"),
                    new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
                    new ParamField(":EXECTYPE","EXECTYPE"),
                    new ParamField(":EXECDATE","EXECDATE"),
                    new ParamField(":EXECTIMES","EXECTIMES"),
                    new ParamField(":INHOSID","INHOSID"),
                    new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                    new ParamField(":OPERATORID","OPERATORID"),
                    new ParamField(":DIAGNOSEID","DIAGNOSEID"),
                    new ParamField(":MEDORDID","MEDORDID"),
                    new ParamField(":ITEMID","ITEMID"),
                    new ParamField(":AMOUNT","AMOUNT"),
                    new ParamField(":UNITPRICE","UNITPRICE"),
                    new ParamField(":MONEY","MONEY"),
                    new ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),
                    new ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),
                    new ParamField(":EXECOFFICEID","EXECOFFICEID"),
                    new ParamField(":ISCHARGE","ISCHARGE"),
                    new ParamField(":MEDORDAMOUNT","MEDORDAMOUNT"),
                    new ParamField(":CONFIGBATCH","CONFIGBATCH"),
                    new ParamField(":CONFIGMODE","CONFIGMODE"),
                    new ParamField(":OPERATETIME","OPERATETIME"),
                    new ParamField(":AUDITINGMARK","AUDITINGMARK"),
                    new ParamField(":AUDITINGOPERATORID","AUDITINGOPERATORID"),
                    new ParamField(":AUDITINGDATE","AUDITINGDATE"),
                    new ParamField(":ORIBATCH","ORIBATCH"),
                    new ParamField(":INVALIDMARK","INVALIDMARK"),
                    new ParamField(":TRUEEXECDATE","TRUEEXECDATE"),
                    new ParamField(":TRUEEXECOPERATORID","TRUEEXECOPERATORID")
                };

                //操作所有的新增行
                int result;
                // The table must be named exactly C_LTMEDORDEXEC. If it is absent, the
                // DataTableCollection indexer returns null and the loop fails before any insert.
                // An empty table inserts nothing and the method returns normally. Rows are taken
                // as they stand, with no check of RowState.
                foreach (DataRow row in entityData.Tables["C_LTMEDORDEXEC"].Rows)
                {
                    // BeginEdit and EndEdit bracket the MONEY rewrite so the row holds the rounded
                    // value when it is bound to the insert parameters.
                    row.BeginEdit();
                    // An empty or null MONEY is stored as 0. Any other value is rounded to two
                    // decimal places before binding, so 3.456 is written as 3.46.
                    if (string.IsNullOrEmpty(row["MONEY"].ToString()))
                        row["MONEY"] = 0;
                    else
                        row["MONEY"] = Sylatro.Framework.Common.DecimalRound.Round(Convert.ToDouble(row["MONEY"]), 2);
                    // EndEdit commits the MONEY change into the row's current version. The row
                    // belongs to the caller's DataSet, so after the call its MONEY holds the
                    // rounded or zeroed value even when a later row fails and the method throws.
                    row.EndEdit();
                    // Rows are inserted one at a time in table order. Rows already written by
                    // earlier passes are not undone here when a later row fails.
                    result = this.data.ExecuteNonQuery(row, sqlStruct);
                    // An insert that reports zero affected rows is treated as a failure, and the
                    // loop stops at that row.
                    if (result == 0)
                    {
                        throw new LogonException("插入没有成功");
                    } 
                }
            }
            catch (Exception ex)
            {
                // Every exception, including the LogonException raised just above, is rewrapped
                // with its message kept and the original as the inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新实体
        /// </summary>
        /// <param name="entityData">EntityData.LTMedOrdExecData类型的实体数据</param>
        public void updateEntity(DataSet entityData)
        {
            // Rows of the C_LTMEDORDEXEC table are sent one by one in the order the change copy
            // lists them, and the first failing statement stops the loop. Nothing here calls
            // AcceptChanges, so after a successful call the caller's rows still carry their Added,
            // Modified or Deleted state. Calling again with the same DataSet would send the same
            // statements again.
            try
            {
                // One SqlStruct is shared by all rows. Each case assigns both the SQL and its
                // parameter list before executing, so no row inherits another case's statement.
                SqlStruct sqlStruct = new SqlStruct();
                // Only pending changes are walked. With no changes at all, GetChanges returns
                // null, and the resulting exception leaves as a LogonException.
                foreach (DataRow row in entityData.GetChanges().Tables["C_LTMEDORDEXEC"].Rows)
                {
                    // For example, a DataSet holding one new row followed by one edited row sends
                    // one INSERT and then one UPDATE. A row added and then deleted before the call
                    // is not in the change copy at all, because Delete on an Added row removes it
                    // from its table.
                    switch (row.RowState)
                    {
                        // Unlike insertEntity, this branch does not touch MONEY. An added row's
                        // MONEY is therefore written exactly as held in the row: not rounded to
                        // two places, and with no zero put in place of an empty value.
                        case DataRowState.Added:
                            // Same column list and placeholders as insertEntity. The two copies
                            // have to be kept identical by hand whenever a column is added,
                            // removed or renamed.
                            sqlStruct.SqlString = "INSERT INTO C_LTMEDORDEXEC (PARENTNO,CHILDNO,DETAILACCOUNTID,EXECTYPE,EXECDATE,EXECTIMES,INHOSID,CURRENTINHOSMARK,OPERATORID,DIAGNOSEID,MEDORDID,ITEMID,AMOUNT,UNITPRICE,MONEY,BILLOFOFFICEID,BILLOFDOCTORID,EXECOFFICEID,ISCHARGE,MEDORDAMOUNT,CONFIGBATCH,CONFIGMODE,OPERATETIME,AUDITINGMARK,AUDITINGOPERATORID,AUDITINGDATE,ORIBATCH,INVALIDMARK,TRUEEXECDATE,TRUEEXECOPERATORID) values (:PARENTNO,:CHILDNO,:DETAILACCOUNTID,:EXECTYPE,:EXECDATE,:EXECTIMES,:INHOSID,:CURRENTINHOSMARK,:OPERATORID,:DIAGNOSEID,:MEDORDID,:ITEMID,:AMOUNT,:UNITPRICE,:MONEY,:BILLOFOFFICEID,:BILLOFDOCTORID,:EXECOFFICEID,:ISCHARGE,:MEDORDAMOUNT,:CONFIGBATCH,:CONFIGMODE,:OPERATETIME,:AUDITINGMARK,:AUDITINGOPERATORID,:AUDITINGDATE,:ORIBATCH,:INVALIDMARK,:TRUEEXECDATE,:TRUEEXECOPERATORID)";
                            sqlStruct.ParamFields = new ParamField[30]{
                                new ParamField(":PARENTNO","PARENTNO"),
                                new ParamField(":CHILDNO","CHILDNO"),
                                new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
                                new ParamField(":EXECTYPE","EXECTYPE"),
                                new ParamField(":EXECDATE","EXECDATE"),
                                new ParamField(":EXECTIMES","EXECTIMES"),
                                new ParamField(":INHOSID","INHOSID"),
                                new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                new ParamField(":OPERATORID","OPERATORID"),
                                new ParamField(":DIAGNOSEID","DIAGNOSEID"),
                                new ParamField(":MEDORDID","MEDORDID"),
                                new ParamField(":ITEMID","ITEMID"),
                                new ParamField(":AMOUNT","AMOUNT"),
                                new ParamField(":UNITPRICE","UNITPRICE"),
                                new ParamField(":MONEY","MONEY"),
                                new ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),
                                new ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),
                                new ParamField(":EXECOFFICEID","EXECOFFICEID"),
                                new ParamField(":ISCHARGE","ISCHARGE"),
                                new ParamField(":MEDORDAMOUNT","MEDORDAMOUNT"),
                                new ParamField(":CONFIGBATCH","CONFIGBATCH"),
                                new ParamField(":CONFIGMODE","CONFIGMODE"),
                                new ParamField(":OPERATETIME","OPERATETIME"),
                                new ParamField(":AUDITINGMARK","AUDITINGMARK"),
                                new ParamField(":AUDITINGOPERATORID","AUDITINGOPERATORID"),
                                new ParamField(":AUDITINGDATE","AUDITINGDATE"),
                                new ParamField(":ORIBATCH","ORIBATCH"),
                                new ParamField(":INVALIDMARK","INVALIDMARK"),
                                new ParamField(":TRUEEXECDATE","TRUEEXECDATE"),
                                new ParamField(":TRUEEXECOPERATORID","TRUEEXECOPERATORID")
                            };
                            // Each case declares its own result variable because all switch
                            // sections share one scope, where a second declaration of the same
                            // name would not compile.
                            int result;
                            result = data.ExecuteNonQuery(row, sqlStruct);
                            // Zero affected rows for an INSERT counts as failure, the same rule as
                            // in insertEntity. The thrown exception also ends the loop, so rows
                            // after this one are not sent and rows before it stay written.
                            if (result == 0)
                            {
                                throw new LogonException("插入没有成功");
                            }
                            break;
                        // A row reaches this branch only when it existed before and was deleted in
                        // the caller's DataSet since changes were last accepted. Its key values
                        // are still held as original values, which is what the steps below rely
                        // on.
                        case DataRowState.Deleted:
                            // Deletion matches on PARENTNO, CHILDNO, EXECTIMES, INHOSID and
                            // CURRENTINHOSMARK only, without DETAILACCOUNTID.
                            sqlStruct.SqlString = "DELETE FROM C_LTMEDORDEXEC WHERE PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO AND EXECTIMES=:EXECTIMES AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                            // Only five ParamFields, matching the five placeholders of the WHERE
                            // clause. No other column of the row is read for the delete, so edits
                            // made to non-key columns before deletion have no effect.
                            sqlStruct.ParamFields = new ParamField[5]{
                                new ParamField(":PARENTNO","PARENTNO"),
                                new ParamField(":CHILDNO","CHILDNO"),
                                new ParamField(":EXECTIMES","EXECTIMES"),
                                new ParamField(":INHOSID","INHOSID"),
                                new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK") 

                            };
                            // A row in the Deleted state has no current values to read.
                            // RejectChanges restores the original values so the five key
                            // parameters can be bound. It acts on the GetChanges copy, not the
                            // caller's DataSet.
                            row.RejectChanges();
                            int result2;
                            // After RejectChanges the copy's row reads as Unchanged with its
                            // original values. The key bound here is therefore the one the row had
                            // when it was loaded or last accepted, not any value edited before it
                            // was deleted.
                            result2 = data.ExecuteNonQuery(row, sqlStruct);
                            if (result2 == 0)
                            {
                                // A delete whose key matches nothing in the table is reported as
                                // failure. Deleting a record that is already gone from the
                                // database therefore stops the whole update at this row.
                                throw new LogonException("删除没有成功");
                            }
                            break;
                        case DataRowState.Modified:
                            // The update also matches on DETAILACCOUNTID, which the delete does
                            // not. It writes REVIEWOPERATORID and REVIEWDATE, which the insert
                            // omits, and leaves TRUEEXECDATE and TRUEEXECOPERATORID untouched.
                            sqlStruct.SqlString = "UPDATE C_LTMEDORDEXEC SET EXECTYPE=:EXECTYPE,EXECDATE=:EXECDATE,OPERATORID=:OPERATORID,DIAGNOSEID=:DIAGNOSEID,AUDITINGMARK=:AUDITINGMARK,AUDITINGOPERATORID=:AUDITINGOPERATORID,AUDITINGDATE=:AUDITINGDATE,MEDORDID=:MEDORDID, ITEMID=:ITEMID , AMOUNT=:AMOUNT , UNITPRICE=:UNITPRICE , MONEY=:MONEY , BILLOFOFFICEID=:BILLOFOFFICEID , BILLOFDOCTORID=:BILLOFDOCTORID , EXECOFFICEID=:EXECOFFICEID , ISCHARGE=:ISCHARGE , MEDORDAMOUNT=:MEDORDAMOUNT , CONFIGBATCH=:CONFIGBATCH , CONFIGMODE=:CONFIGMODE , OPERATETIME=:OPERATETIME ,ORIBATCH=:ORIBATCH,REVIEWOPERATORID=:REVIEWOPERATORID,REVIEWDATE=:REVIEWDATE,INVALIDMARK=:INVALIDMARK WHERE PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO AND EXECTIMES=:EXECTIMES AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID";
                            // Thirty parameters are bound by name, so their order here need not
                            // follow the SET list. Each name must still appear in the SQL and
                            // exist as a column of the row.
                            sqlStruct.ParamFields = new ParamField[30]{
                                new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
                                new ParamField(":EXECTYPE","EXECTYPE"),
                                new ParamField(":EXECDATE","EXECDATE"),
                                new ParamField(":OPERATORID","OPERATORID"),
                                new ParamField(":DIAGNOSEID","DIAGNOSEID"),
                                new ParamField(":PARENTNO","PARENTNO"),
                                new ParamField(":CHILDNO","CHILDNO"),
                                new ParamField(":EXECTIMES","EXECTIMES"),
                                new ParamField(":INHOSID","INHOSID"),
                                new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK"),
                                new ParamField(":AUDITINGMARK","AUDITINGMARK"),
                                new ParamField(":AUDITINGOPERATORID","AUDITINGOPERATORID"),
                                new ParamField(":AUDITINGDATE","AUDITINGDATE"),
                                new ParamField(":MEDORDID","MEDORDID"),
                                new ParamField(":ITEMID","ITEMID"),
                                new ParamField(":AMOUNT","AMOUNT"),
                                new ParamField(":UNITPRICE","UNITPRICE"),
                                new ParamField(":MONEY","MONEY"),
                                new ParamField(":BILLOFOFFICEID","BILLOFOFFICEID"),
                                new ParamField(":BILLOFDOCTORID","BILLOFDOCTORID"),
                                new ParamField(":EXECOFFICEID","EXECOFFICEID"),
                                new ParamField(":ISCHARGE","ISCHARGE"),
                                new ParamField(":MEDORDAMOUNT","MEDORDAMOUNT"),
                                new ParamField(":CONFIGBATCH","CONFIGBATCH"),
                                new ParamField(":CONFIGMODE","CONFIGMODE"),
                                new ParamField(":OPERATETIME","OPERATETIME"),
                                new ParamField(":ORIBATCH","ORIBATCH"),
                                new ParamField(":REVIEWOPERATORID","REVIEWOPERATORID"),
                                new ParamField(":REVIEWDATE", "REVIEWDATE"),
                                new ParamField(":INVALIDMARK","INVALIDMARK")  
                            };
                            int result3;
                            // Values are read from the row as it now stands, including the six
                            // columns of the WHERE clause. Editing PARENTNO, CHILDNO, EXECTIMES,
                            // INHOSID, CURRENTINHOSMARK or DETAILACCOUNTID in the row makes the
                            // update look for the new key rather than the stored one. MONEY is
                            // written as held, without the rounding that insertEntity applies.
                            result3 = data.ExecuteNonQuery(row, sqlStruct);

                            // An update that matches no stored row counts as failure. This
                            // happens, for example, when the row's DETAILACCOUNTID differs from
                            // the stored one, since this statement also filters on that column.
                            if (result3 == 0)
                            {
                                throw new LogonException("更新没有成功");
                            }
                            break;
                        // Unchanged rows, and any other state, issue no statement.
                        default:
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="entityData">EntityData.LTMedOrdExecData类型的实体数据</param>
        public void deleteEntity(DataSet entityData)
        {
            // Uses the same five-column key as the Deleted branch of updateEntity. The rows are
            // read as they stand, however, with no restoring of original values first, so the
            // caller passes rows whose current values still hold the key.
            try
            {
                // One SqlStruct serves every row, since the DELETE statement and its five
                // parameters are the same for all of them.
                SqlStruct sqlStruct = new SqlStruct();
                sqlStruct.SqlString = "DELETE FROM C_LTMEDORDEXEC WHERE PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO AND EXECTIMES=:EXECTIMES AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                sqlStruct.ParamFields = new ParamField[5]{
                    new ParamField(":PARENTNO","PARENTNO"),
                    new ParamField(":CHILDNO","CHILDNO"),
                    new ParamField(":EXECTIMES","EXECTIMES"),
                    new ParamField(":INHOSID","INHOSID"),
                    new ParamField(":CURRENTINHOSMARK","CURRENTINHOSMARK") 

                };
                // Declared once outside the loop and overwritten by every call. Only the count of
                // the row being processed is ever tested.
                int result;
                // Every row in the table is deleted using its current values, whatever its
                // RowState. The caller decides which rows are passed.
                foreach (DataRow deleteRow in entityData.Tables["C_LTMEDORDEXEC"].Rows)
                {
                    result = data.ExecuteNonQuery(deleteRow, sqlStruct);
                    // A key that matches no row counts as a failure and stops the loop. Rows
                    // deleted earlier in the loop stay deleted.
                    if (result == 0)
                    {
                        throw new LogonException("删除没有成功");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        /// <summary>
        /// 根据主键删除实体
        /// </summary>
        /// <param name="inhosid">住院流水号</param>
        /// <param name="currentinhosmark">住院号标识</param>
        /// <param name="detailaccountid">明细账号</param>
        public void deleteEntity(string inhosid, int currentinhosmark,string detailaccountid)
        {
            try
            {
                // This overload identifies a record by stay, stay mark and detail account id
                // rather than by the five-column key used in the DataSet path.
                string sqlString = "DELETE FROM C_LTMEDORDEXEC WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID";
                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(3);
                parameter.Add(":INHOSID", inhosid);
                parameter.Add(":CURRENTINHOSMARK", currentinhosmark);
                parameter.Add(":DETAILACCOUNTID", detailaccountid);
                int result;
                // The count of removed rows is not limited to one. Every execution of the stay
                // that shares this detail account id is deleted in one statement, whatever its
                // PARENTNO, CHILDNO or EXECTIMES. Only a count of zero is rejected.
                result = data.ExecuteNonQuery(sqlString, parameter);
                // Zero matching rows raises an error, so deleting a record that is already gone is
                // reported as a failure.
                if (result == 0)
                {
                    throw new LogonException("删除没有成功");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 更新费用是否记账标识
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="currentinhosmark"></param>
        /// <param name="detailaccountid"></param>
        /// <param name="isCharge"></param>
        public void UpdateIsCharge(string inhosid, int currentinhosmark, string detailaccountid, int isCharge)
        {
            try
            {
                // Only ISCHARGE changes. Every row sharing the stay, stay mark and detail account
                // id gets the same value.
                string sqlString = "UPDATE C_LTMEDORDEXEC SET ISCHARGE = :ISCHARGE WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID";
                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(4);
                parameter.Add(":ISCHARGE",isCharge );
                parameter.Add(":INHOSID", inhosid);
                parameter.Add(":CURRENTINHOSMARK", currentinhosmark);
                parameter.Add(":DETAILACCOUNTID", detailaccountid);
                int result;
                // isCharge is written as given, with no range check here, so any int value reaches
                // the ISCHARGE column. The three filter values select every execution under one
                // detail account of one stay, and any count above zero is accepted.
                result = data.ExecuteNonQuery(sqlString, parameter);
                // When no row matches, the charge flag update is reported as failed instead of
                // silently doing nothing.
                if (result == 0)
                {
                    throw new LogonException("记账标识更新失败!");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据明细账号查找
        /// </summary>
        /// <param name="inhosid">住院流水号</param>
        /// <param name="currentinhosmark">住院号标识</param>
        /// <param name="detailaccountid">明细账号</param>
        /// <returns>返回编码的数据集</returns>
        public DataSet FindByDetailAccountID(string inhosid, int currentinhosmark, string detailaccountid)
        {
            try
            {
                // A plain DataSet, not the typed LTMedOrdExecData that several other finders use.
                // Its single table is named C_LTMEDORDEXEC and its columns are whatever SELECT *
                // returns from the table.
                DataSet entityData = new DataSet();
                // No match gives an empty C_LTMEDORDEXEC table, not null and not an exception.
                string sqlString = "SELECT * FROM C_LTMEDORDEXEC WHERE INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK AND DETAILACCOUNTID=:DETAILACCOUNTID";
                QueryParameterCollection parameter;
                parameter=new QueryParameterCollection(3);
                parameter.Add(":INHOSID", inhosid);
                parameter.Add(":CURRENTINHOSMARK", currentinhosmark);
                parameter.Add(":DETAILACCOUNTID", detailaccountid);
                // Unlike FindByPrimaryKey, every column of the table is returned. Every execution
                // number and order line filed under this detail account is included, not only one.
                data.ExecuteDataset(sqlString, parameter, entityData, "C_LTMEDORDEXEC");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键查找
        /// </summary>
        /// <param name="strKeyValue">字符型</param>
        /// <returns>dataset型返回编码的信息</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Looks up by PARENTNO alone. The result therefore holds every child line and every
            // execution of that order number, across all stays that use the number, limited to the
            // ten columns named in the SELECT.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlString = "";
                QueryParameterCollection parameter;
                LTMedOrdExecData entityData = new LTMedOrdExecData();
                // Only ten columns are selected, so the returned entity lacks amounts, flags and
                // audit fields.
                sqlString = "SELECT C_LTMEDORDEXEC.PARENTNO,C_LTMEDORDEXEC.CHILDNO,C_LTMEDORDEXEC.DETAILACCOUNTID,C_LTMEDORDEXEC.EXECTYPE,C_LTMEDORDEXEC.EXECDATE,C_LTMEDORDEXEC.EXECTIMES,C_LTMEDORDEXEC.INHOSID,C_LTMEDORDEXEC.CURRENTINHOSMARK,C_LTMEDORDEXEC.OPERATORID,C_LTMEDORDEXEC.DIAGNOSEID from C_LTMEDORDEXEC WHERE PARENTNO=:PARENTNO";
                parameter = new QueryParameterCollection(1);
                // Convert.ToInt32 turns the key object into an int. The string "12" becomes 12,
                // and a null object becomes 0, so the query then searches PARENTNO 0. Text such as
                // "A1" throws FormatException, which is rewrapped as LogonException.
                parameter.Add(":PARENTNO",Convert.ToInt32(strKeyValue));
                data.ExecuteDataset(sqlString, parameter, entityData, "C_LTMEDORDEXEC");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键查找
        /// </summary>
        /// <param name="KeyValue">Arraylist型</param>
        /// <returns>dataset型返回编码的信息</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // Takes the full five-part key, so the result is narrowed to one order line, one
            // execution number and one stay. It is still limited to the same ten columns as the
            // single-value overload.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlString = "";
                QueryParameterCollection parameter;
                LTMedOrdExecData entityData = new LTMedOrdExecData();
                sqlString = "SELECT C_LTMEDORDEXEC.PARENTNO,C_LTMEDORDEXEC.CHILDNO,C_LTMEDORDEXEC.DETAILACCOUNTID,C_LTMEDORDEXEC.EXECTYPE,C_LTMEDORDEXEC.EXECDATE,C_LTMEDORDEXEC.EXECTIMES,C_LTMEDORDEXEC.INHOSID,C_LTMEDORDEXEC.CURRENTINHOSMARK,C_LTMEDORDEXEC.OPERATORID,C_LTMEDORDEXEC.DIAGNOSEID from C_LTMEDORDEXEC WHERE PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO AND EXECTIMES=:EXECTIMES AND INHOSID=:INHOSID AND CURRENTINHOSMARK=:CURRENTINHOSMARK";
                parameter = new QueryParameterCollection(5);
                // The list must hold PARENTNO, CHILDNO, EXECTIMES, INHOSID and CURRENTINHOSMARK in
                // that order. Every element except the fourth is converted with Convert.ToInt32,
                // and a non-numeric value throws before the query runs.
                parameter.Add(":PARENTNO", Convert.ToInt32(KeyValue[0]));
                parameter.Add(":CHILDNO", Convert.ToInt32(KeyValue[1]));
                parameter.Add(":EXECTIMES", Convert.ToInt32(KeyValue[2]));
                // INHOSID is bound without conversion: whatever object sits at index 3 is passed
                // on as it is. A list shorter than five elements throws
                // ArgumentOutOfRangeException at the first missing index, before any query is run.
                parameter.Add(":INHOSID", KeyValue[3]);
                parameter.Add(":CURRENTINHOSMARK", Convert.ToInt32(KeyValue[4]));
                data.ExecuteDataset(sqlString, parameter, entityData, "C_LTMEDORDEXEC");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找静脉液--药房
        /// </summary>
        /// <param name="InHosOfficeID">药房ID</param>
        /// <returns>医嘱执行记录实体集</returns>
        public DataSet FindVenaLiquid(string InHosOfficeID)
        {
            // Builds the IV-centre worklist for one ward. Each execution row is joined to its
            // patient, drug detail, drug record, order line, usage, frequency, ordering doctor,
            // order nurse, the executing department and the ward's own department. All joins are
            // inner joins written with commas across thirteen tables. An execution missing a match
            // in any of them is left out, for example an order whose nurse id has no T_OPERATOR
            // row.
            try
            {
                string sqlString = "";
                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(1);
                LTMedOrdExecData entityData = new LTMedOrdExecData();
                // Rows are limited to executions sent to the department named '静脉配置中心'. They must
                // also be unsent (SENDLEECHDOMMARK 0, LEECHDOMSTATE 0), unaudited (AUDITINGMARK
                // 0), already reviewed (REVIEWOPERATORID neither null nor empty), not stopped, and
                // valid on both order and execution. AUDITINGPASS and AUDITINGFAIL are constant
                // 'FALSE' columns, so every row starts with both flags false.
                sqlString = "select H_INHOS_RECORD.inhosid,H_INHOS_RECORD.OFFICEBEDID,PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT, MEDORDTYPE,C_LONGTERMMEDORD.PARENTNO,C_LONGTERMMEDORD.MEDORD,C_LONGTERMMEDORD.ITEMNO,C_LONGTERMMEDORD.DOSEUNIT,T_CODEX_DETAIL.TRADENAME,SPECS,SPEC,UNIT,C_LONGTERMMEDORD.DOSE,C_MEDUSAGE.MEDUSAGE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,T_CODEX_DETAIL.DOSAGEUNIT,C_LTMEDORDEXEC.ITEMID, T_users.USERname  MEDORDDOCTOR,C_LTMEDORDEXEC.*,T_OPERATOR.OPERATORNAME  MEDORDNURSE,B.OFFICE  INHOSOFFICE,H_INHOS_RECORD.INHOSOFFICEID,'FALSE'  AUDITINGPASS,'FALSE'  AUDITINGFAIL,T_CODEX.DRUGTRUTHACTION,'姓名： ' || PATIENTNAME || '    床号： ' || H_INHOS_RECORD.OFFICEBEDID || '    性别： ' || T_PATIENT_INFO.SEX || '    年龄：' || char(T_PATIENT_INFO.AGE) || '    住院号： '|| H_INHOS_RECORD.inhosid  PATIENTINFO " +
"from H_INHOS_RECORD,T_PATIENT_INFO,C_LTMEDORDEXEC,T_CODEX_DETAIL,H_INHOSLEECHDOM_RECORD,C_LONGTERMMEDORD,C_MEDUSAGE,C_PERFORMFREQ,T_users,T_OFFICE,T_OPERATOR,T_OFFICE B,T_CODEX " +
"where H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID and H_INHOS_RECORD.INHOSID = C_LTMEDORDEXEC.INHOSID and H_INHOS_RECORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK and H_INHOSLEECHDOM_RECORD.INHOSID = C_LTMEDORDEXEC.INHOSID and H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK and H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID = C_LTMEDORDEXEC.DETAILACCOUNTID and H_INHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO and C_LONGTERMMEDORD.INHOSID = C_LTMEDORDEXEC.INHOSID and C_LONGTERMMEDORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK and C_LONGTERMMEDORD.PARENTNO = C_LTMEDORDEXEC.PARENTNO AND C_LONGTERMMEDORD.MEDORDNURSEID = T_OPERATOR.OPERATORID and C_LONGTERMMEDORD.CHILDNO = C_LTMEDORDEXEC.CHILDNO and C_MEDUSAGE.USAGEID = C_LONGTERMMEDORD.USAGEID and C_PERFORMFREQ.FREQID = C_LONGTERMMEDORD.FREQID and C_LONGTERMMEDORD.MEDORDDOCTORID = T_users.USERID and C_LONGTERMMEDORD.EXECOFFICEID = T_OFFICE.OFFICEID and T_OFFICE.OFFICE = '静脉配置中心' AND H_INHOS_RECORD.INHOSOFFICEID = B.OFFICEID AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO and H_INHOSLEECHDOM_RECORD.SENDLEECHDOMMARK = 0 AND LEECHDOMSTATE = 0 AND H_INHOS_RECORD.INHOSOFFICEID =:INHOSOFFICEID AND AUDITINGMARK = 0 AND C_LONGTERMMEDORD.STOPDATE is null AND REVIEWOPERATORID IS NOT NULL AND REVIEWOPERATORID <> '' AND C_LONGTERMMEDORD.ISSENDLEECHDOM = 0 and C_LONGTERMMEDORD.INVALIDMARK = 0 and C_LTMEDORDEXEC.INVALIDMARK = 0 ORDER BY H_INHOS_RECORD.inhosid,C_LONGTERMMEDORD.PARENTNO,C_LTMEDORDEXEC.CHILDNO ";
                // Filters on the patients' ward (H_INHOS_RECORD.INHOSOFFICEID), not on the
                // dispensing department.
                parameter.Add(":INHOSOFFICEID", InHosOfficeID);
                // Results are ordered by stay, order number and child number, so the lines of one
                // order sheet come out next to each other. The PATIENTINFO column is one display
                // string built with the || operator from name, bed, sex, age and stay id.
                data.ExecuteDataset(sqlString, parameter, entityData, "C_LTMEDORDEXEC");

                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找静脉液--患者
        /// </summary>
        /// <param name="InHosID">住院ID</param>
        /// <returns>医嘱执行记录实体集</returns>
        public DataSet FindVenaLiquid(string InHosID, int CurrentInHosMark)
        {
            // Its column order differs slightly from the ward overload: here AUDITINGPASS comes
            // before INHOSOFFICE and INHOSOFFICEID, while there it follows them. Code that reads
            // these results by column position has to allow for the difference.
            try
            {
                string sqlString = "";
                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(2);
                LTMedOrdExecData entityData = new LTMedOrdExecData();
                // Same filters and columns as the ward overload, narrowed to one patient stay by
                // INHOSID and CURRENTINHOSMARK.
                sqlString = "select H_INHOS_RECORD.inhosid,H_INHOS_RECORD.OFFICEBEDID,PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT, MEDORDTYPE,C_LONGTERMMEDORD.PARENTNO,C_LONGTERMMEDORD.MEDORD,C_LONGTERMMEDORD.ITEMNO,C_LONGTERMMEDORD.DOSEUNIT,T_CODEX_DETAIL.TRADENAME,SPECS,SPEC,UNIT,C_LONGTERMMEDORD.DOSE,C_MEDUSAGE.MEDUSAGE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,T_CODEX_DETAIL.DOSAGEUNIT,C_LTMEDORDEXEC.ITEMID, T_users.USERname  MEDORDDOCTOR,C_LTMEDORDEXEC.*,T_OPERATOR.OPERATORNAME  MEDORDNURSE,'FALSE'  AUDITINGPASS,B.OFFICE  INHOSOFFICE,H_INHOS_RECORD.INHOSOFFICEID,'FALSE'  AUDITINGFAIL,T_CODEX.DRUGTRUTHACTION,'姓名： ' || PATIENTNAME || '    床号： ' || H_INHOS_RECORD.OFFICEBEDID || '    性别： ' || T_PATIENT_INFO.SEX || '    年龄：' || char(T_PATIENT_INFO.AGE) || '    住院号： '|| H_INHOS_RECORD.inhosid  PATIENTINFO " +
"from H_INHOS_RECORD,T_PATIENT_INFO,C_LTMEDORDEXEC,T_CODEX_DETAIL,H_INHOSLEECHDOM_RECORD,C_LONGTERMMEDORD,C_MEDUSAGE,C_PERFORMFREQ,T_users,T_OFFICE,T_OPERATOR,T_OFFICE B,T_CODEX " +
"where H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID and H_INHOS_RECORD.INHOSID = C_LTMEDORDEXEC.INHOSID and H_INHOS_RECORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK and H_INHOSLEECHDOM_RECORD.INHOSID = C_LTMEDORDEXEC.INHOSID and H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK and H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID = C_LTMEDORDEXEC.DETAILACCOUNTID and H_INHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO and C_LONGTERMMEDORD.INHOSID = C_LTMEDORDEXEC.INHOSID and C_LONGTERMMEDORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK and C_LONGTERMMEDORD.PARENTNO = C_LTMEDORDEXEC.PARENTNO AND C_LONGTERMMEDORD.MEDORDNURSEID = T_OPERATOR.OPERATORID and C_LONGTERMMEDORD.CHILDNO = C_LTMEDORDEXEC.CHILDNO and C_MEDUSAGE.USAGEID = C_LONGTERMMEDORD.USAGEID and C_PERFORMFREQ.FREQID = C_LONGTERMMEDORD.FREQID and C_LONGTERMMEDORD.MEDORDDOCTORID = T_users.USERID and C_LONGTERMMEDORD.EXECOFFICEID = T_OFFICE.OFFICEID and T_OFFICE.OFFICE = '静脉配置中心' AND H_INHOS_RECORD.INHOSOFFICEID = B.OFFICEID AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO and H_INHOSLEECHDOM_RECORD.SENDLEECHDOMMARK = 0 AND LEECHDOMSTATE = 0 AND H_INHOS_RECORD.INHOSID=:INHOSID AND H_INHOS_RECORD.CURRENTINHOSMARK=:CURRENTINHOSMARK AND AUDITINGMARK = 0 AND C_LONGTERMMEDORD.STOPDATE IS NULL AND REVIEWOPERATORID IS NOT NULL AND REVIEWOPERATORID <> '' AND C_LONGTERMMEDORD.ISSENDLEECHDOM = 0 and C_LONGTERMMEDORD.INVALIDMARK = 0 and C_LTMEDORDEXEC.INVALIDMARK = 0 ORDER BY H_INHOS_RECORD.inhosid,C_LONGTERMMEDORD.PARENTNO,C_LTMEDORDEXEC.CHILDNO";
                
                // Both values must match the same H_INHOS_RECORD row. An earlier stay that shares
                // the INHOSID but has another CURRENTINHOSMARK is excluded.
                parameter.Add(":INHOSID", InHosID);
                parameter.Add(":CURRENTINHOSMARK", CurrentInHosMark);
                data.ExecuteDataset(sqlString, parameter, entityData, "C_LTMEDORDEXEC");

                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找已审核医嘱单号
        /// </summary>
        /// <param name="inHosOfficeID">药房ID</param>
        /// <returns>医嘱单号集</returns>
        public DataSet FindParentNo(string inHosOfficeID)
        {
            // Lists the order sheets of one ward at the IV centre that are reviewed but not yet
            // audited. Here the IV centre is matched through the execution's EXECOFFICEID, where
            // FindVenaLiquid matches the order line's. There is also no join to drug records, so
            // SENDLEECHDOMMARK and LEECHDOMSTATE play no part in this query.
            try
            {
                string sqlString = "";
                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(1);
                DataSet entityData = new DataSet();
                // GROUP BY without aggregates yields one row per distinct stay, order number,
                // batch pair and operate time. This gives the list of pending order sheets rather
                // than their lines.
                sqlString = "SELECT C_LTMEDORDEXEC.INHOSID,C_LTMEDORDEXEC.PARENTNO,CONFIGBATCH,ORIBATCH,OPERATETIME FROM C_LTMEDORDEXEC,T_OFFICE,C_LONGTERMMEDORD,H_INHOS_RECORD " +
"WHERE AUDITINGMARK = 0 " +
"AND C_LTMEDORDEXEC.EXECOFFICEID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICE = '静脉配置中心' " +
"AND C_LTMEDORDEXEC.INHOSID = C_LONGTERMMEDORD.INHOSID AND C_LTMEDORDEXEC.CURRENTINHOSMARK = C_LONGTERMMEDORD.CURRENTINHOSMARK AND C_LTMEDORDEXEC.PARENTNO = C_LONGTERMMEDORD.PARENTNO AND C_LTMEDORDEXEC.CHILDNO = C_LONGTERMMEDORD.CHILDNO AND C_LTMEDORDEXEC.INVALIDMARK = 0 AND REVIEWOPERATORID IS NOT NULL AND REVIEWOPERATORID <> '' AND C_LONGTERMMEDORD.ISSENDLEECHDOM = 0 AND C_LONGTERMMEDORD.INVALIDMARK = 0 AND C_LONGTERMMEDORD.STOPDATE IS NULL " +
"AND H_INHOS_RECORD.INHOSID = C_LONGTERMMEDORD.INHOSID " +
"AND H_INHOS_RECORD.CURRENTINHOSMARK = C_LONGTERMMEDORD.CURRENTINHOSMARK " +
"AND H_INHOS_RECORD.INHOSOFFICEID = :INHOSOFFICEID GROUP BY C_LTMEDORDEXEC.INHOSID,C_LTMEDORDEXEC.PARENTNO,CONFIGBATCH,ORIBATCH,OPERATETIME";
                // The ward is the patient's ward on H_INHOS_RECORD, reached through the order
                // line's stay and stay mark.
                parameter.Add(":INHOSOFFICEID", inHosOfficeID);
                // No table name is given, so the result lands in the DataSet's default table.
                data.ExecuteDataset(sqlString, parameter, entityData);

                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找静脉液单分类汇总表--药房
        /// </summary>
        /// <param name="InHosID">住院ID</param>
        /// <param name="ParentNo">医嘱单号</param>
        /// <param name="OldConfigBatch">原始批次</param>
        /// <param name="operateTime">操作时间</param>
        /// <returns>住院药品记录实体集</returns>
        public DataSet FindLeechdomRecordByParentNo(string InHosID, string ParentNo, string OldConfigBatch, DateTime operateTime)
        {
            // Its four arguments correspond to the INHOSID, PARENTNO, ORIBATCH and OPERATETIME
            // columns that FindParentNo returns for one sheet. Each drug record is joined to its
            // drug detail and drug class, so a record whose drug number has no T_CODEX_DETAIL or
            // T_CODEX entry is left out.
            try
            {
                string sqlString = "";
                // Filled into the typed InHosLeechdomRecordData under the table name
                // H_INHOSLEECHDOM_RECORD, so callers read the rows by that name rather than
                // C_LTMEDORDEXEC.
                EntityData.His.Inpatient.InHosLeechdomRecordData entityData = new EntityData.His.Inpatient.InHosLeechdomRecordData();
                // ORDERID 0, PITCHON 'true' and ISCHANGELEECHDOMSTATE 0 are constant columns, so
                // each drug record returns preselected with zeroed defaults.
                sqlString = "SELECT H_INHOSLEECHDOM_RECORD.*,T_CODEX.LEECHDOMCLASS,T_CODEX_DETAIL.TRADENAME  LEECHDOMNAME,0  ORDERID,C_LTMEDORDEXEC.DIAGNOSEID,'true'  PITCHON,0  ISCHANGELEECHDOMSTATE FROM H_INHOSLEECHDOM_RECORD,C_LTMEDORDEXEC,T_CODEX_DETAIL,T_CODEX,T_OFFICE WHERE H_INHOSLEECHDOM_RECORD.INHOSID = C_LTMEDORDEXEC.INHOSID AND H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK AND H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID = C_LTMEDORDEXEC.DETAILACCOUNTID and H_INHOSLEECHDOM_RECORD.SENDLEECHDOMMARK = 0 and C_LTMEDORDEXEC.EXECOFFICEID = T_OFFICE.OFFICEID and T_OFFICE.OFFICE = '静脉配置中心' AND LEECHDOMSTATE = 0 AND C_LTMEDORDEXEC.INHOSID = :INHOSID AND C_LTMEDORDEXEC.PARENTNO = :PARENTNO AND C_LTMEDORDEXEC.ORIBATCH = :ORIBATCH AND AUDITINGMARK = 0 AND OPERATETIME = :OPERATETIME AND H_INHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND T_CODEX_DETAIL.LEECHDOMNO = T_CODEX.LEECHDOMNO";
                QueryParameterCollection parameter = new QueryParameterCollection(4);
                parameter.Add(":INHOSID", InHosID);
                // ParentNo arrives as a string and is converted to int. A non-numeric value throws
                // and is rewrapped as LogonException.
                parameter.Add(":PARENTNO",Convert.ToInt32( ParentNo));
                // The batch argument is matched against ORIBATCH, not CONFIGBATCH. A sheet whose
                // current batch was changed is therefore still found by the batch it started with.
                parameter.Add(":ORIBATCH", OldConfigBatch);
                // OPERATETIME is matched exactly, so the value must carry the same time part as
                // the stored one, as returned by FindParentNo.
                parameter.Add(":OPERATETIME", operateTime);
                data.ExecuteDataset(sqlString, parameter, entityData, "H_INHOSLEECHDOM_RECORD");

                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找静脉液单执行单信息
        /// </summary>
        /// <param name="InHosID"></param>
        /// <param name="ParentNo"></param>
        /// <param name="OldConfigBatch"></param>
        /// <param name="operateTime"></param>
        /// <returns></returns>
        public DataSet FindExecInfoByParentNo(string InHosID, string ParentNo, string OldConfigBatch, DateTime operateTime)
        {
            try
            {
                string sqlString = "";
                LTMedOrdExecData entityData = new LTMedOrdExecData();
                // Uses the same join and filters as FindLeechdomRecordByParentNo but returns the
                // execution rows themselves. Both calls with equal arguments describe the same
                // sheet.
                sqlString = "SELECT C_LTMEDORDEXEC.* FROM H_INHOSLEECHDOM_RECORD,C_LTMEDORDEXEC,T_OFFICE WHERE H_INHOSLEECHDOM_RECORD.INHOSID = C_LTMEDORDEXEC.INHOSID AND H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK AND H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID = C_LTMEDORDEXEC.DETAILACCOUNTID and H_INHOSLEECHDOM_RECORD.SENDLEECHDOMMARK = 0 and C_LTMEDORDEXEC.EXECOFFICEID = T_OFFICE.OFFICEID and T_OFFICE.OFFICE = '静脉配置中心' AND LEECHDOMSTATE = 0 AND C_LTMEDORDEXEC.INHOSID = :INHOSID AND C_LTMEDORDEXEC.PARENTNO = :PARENTNO AND C_LTMEDORDEXEC.ORIBATCH = :ORIBATCH AND AUDITINGMARK = 0 AND OPERATETIME = :OPERATETIME";
                QueryParameterCollection parameter = new QueryParameterCollection(4);
                parameter.Add(":INHOSID", InHosID);
                parameter.Add(":PARENTNO", Convert.ToInt32(ParentNo));
                parameter.Add(":ORIBATCH", OldConfigBatch);
                parameter.Add(":OPERATETIME", operateTime);
                // Only C_LTMEDORDEXEC columns are returned. An execution joined to several unsent
                // drug records under the same detail account appears once for each such record.
                data.ExecuteDataset(sqlString, parameter, entityData, "C_LTMEDORDEXEC");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找静脉液--患者
        /// </summary>
        /// <param name="InHosID">住院ID</param>
        /// <returns>医嘱执行记录实体集</returns>
        public DataSet FindVenaLiquidByInHosID(string InHosID)
        {
            // Unlike FindVenaLiquid(string, int), only INHOSID is filtered. Unreviewed IV
            // executions of every stay sharing that INHOSID are listed together, and the outer
            // SELECT over derived table t lets ORDER BY use the union's column names.
            try
            {
                string sqlString = "";
                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(1);
                LTMedOrdExecData entityData = new LTMedOrdExecData();
                // These rows have not been reviewed yet (REVIEWOPERATORID null or empty). The
                // UNION ALL splits them by batch: ISEDIT 0 where CONFIGBATCH equals ORIBATCH, 1
                // where it differs. A row with either batch null satisfies neither comparison and
                // is absent from both halves.
                sqlString = "select * from (" + 
"select PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT, MEDORDTYPE,C_LONGTERMMEDORD.DOSEUNIT,T_CODEX_DETAIL.TRADENAME,SPECS,SPEC,UNIT,C_LONGTERMMEDORD.DOSE,C_MEDUSAGE.MEDUSAGE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,T_users.USERname  MEDORDDOCTOR,C_LTMEDORDEXEC.*,0  ISEDIT,T_OPERATOR.OPERATORNAME  MEDORDNURSE,B.OFFICE  INHOSOFFICE,H_INHOS_RECORD.INHOSOFFICEID,'姓名： ' || PATIENTNAME || '    床号： ' || H_INHOS_RECORD.OFFICEBEDID || '    性别： ' || T_PATIENT_INFO.SEX || '    年龄：' || char(T_PATIENT_INFO.AGE) || '    住院号： '|| H_INHOS_RECORD.inhosid  PATIENTINFO " +
"from H_INHOS_RECORD,T_PATIENT_INFO,C_LTMEDORDEXEC,T_CODEX_DETAIL,H_INHOSLEECHDOM_RECORD,C_LONGTERMMEDORD,C_MEDUSAGE,C_PERFORMFREQ,T_users,T_OFFICE,T_OPERATOR,T_OFFICE B " +
"where H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID and H_INHOS_RECORD.INHOSID = C_LTMEDORDEXEC.INHOSID and H_INHOS_RECORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK and H_INHOSLEECHDOM_RECORD.INHOSID = C_LTMEDORDEXEC.INHOSID and H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK and H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID = C_LTMEDORDEXEC.DETAILACCOUNTID and H_INHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO and C_LONGTERMMEDORD.INHOSID = C_LTMEDORDEXEC.INHOSID and C_LONGTERMMEDORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK and C_LONGTERMMEDORD.PARENTNO = C_LTMEDORDEXEC.PARENTNO AND C_LONGTERMMEDORD.MEDORDNURSEID = T_OPERATOR.OPERATORID and C_LONGTERMMEDORD.CHILDNO = C_LTMEDORDEXEC.CHILDNO and C_MEDUSAGE.USAGEID = C_LONGTERMMEDORD.USAGEID and C_PERFORMFREQ.FREQID = C_LONGTERMMEDORD.FREQID and C_LONGTERMMEDORD.MEDORDDOCTORID = T_users.USERID and C_LONGTERMMEDORD.EXECOFFICEID = T_OFFICE.OFFICEID and T_OFFICE.OFFICE = '静脉配置中心' AND H_INHOS_RECORD.INHOSOFFICEID = B.OFFICEID " +
"and H_INHOSLEECHDOM_RECORD.SENDLEECHDOMMARK = 0 AND LEECHDOMSTATE = 0 AND H_INHOS_RECORD.INHOSID=:INHOSID AND AUDITINGMARK = 0 AND CONFIGBATCH = ORIBATCH AND C_LONGTERMMEDORD.STOPDATE IS NULL AND (REVIEWOPERATORID IS NULL OR REVIEWOPERATORID = '') AND C_LONGTERMMEDORD.ISSENDLEECHDOM = 0 and C_LONGTERMMEDORD.INVALIDMARK = 0 and C_LTMEDORDEXEC.INVALIDMARK = 0 "+
"union all select PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT, MEDORDTYPE,C_LONGTERMMEDORD.DOSEUNIT,T_CODEX_DETAIL.TRADENAME,SPECS,SPEC,UNIT,C_LONGTERMMEDORD.DOSE,C_MEDUSAGE.MEDUSAGE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,T_users.USERname  MEDORDDOCTOR,C_LTMEDORDEXEC.*,1  ISEDIT,T_OPERATOR.OPERATORNAME  MEDORDNURSE,B.OFFICE  INHOSOFFICE,H_INHOS_RECORD.INHOSOFFICEID,'姓名： ' || PATIENTNAME || '    床号： ' || H_INHOS_RECORD.OFFICEBEDID || '    性别： ' || T_PATIENT_INFO.SEX || '    年龄：' || char(T_PATIENT_INFO.AGE) || '    住院号： '|| H_INHOS_RECORD.inhosid  PATIENTINFO " +
"from H_INHOS_RECORD,T_PATIENT_INFO,C_LTMEDORDEXEC,T_CODEX_DETAIL,H_INHOSLEECHDOM_RECORD,C_LONGTERMMEDORD,C_MEDUSAGE,C_PERFORMFREQ,T_users,T_OFFICE,T_OPERATOR,T_OFFICE B " +
"where H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID and H_INHOS_RECORD.INHOSID = C_LTMEDORDEXEC.INHOSID and H_INHOS_RECORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK and H_INHOSLEECHDOM_RECORD.INHOSID = C_LTMEDORDEXEC.INHOSID and H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK and H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID = C_LTMEDORDEXEC.DETAILACCOUNTID and H_INHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO and C_LONGTERMMEDORD.INHOSID = C_LTMEDORDEXEC.INHOSID and C_LONGTERMMEDORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK and C_LONGTERMMEDORD.PARENTNO = C_LTMEDORDEXEC.PARENTNO AND C_LONGTERMMEDORD.MEDORDNURSEID = T_OPERATOR.OPERATORID and C_LONGTERMMEDORD.CHILDNO = C_LTMEDORDEXEC.CHILDNO and C_MEDUSAGE.USAGEID = C_LONGTERMMEDORD.USAGEID and C_PERFORMFREQ.FREQID = C_LONGTERMMEDORD.FREQID and C_LONGTERMMEDORD.MEDORDDOCTORID = T_users.USERID and C_LONGTERMMEDORD.EXECOFFICEID = T_OFFICE.OFFICEID and T_OFFICE.OFFICE = '静脉配置中心' AND H_INHOS_RECORD.INHOSOFFICEID = B.OFFICEID " +
"and H_INHOSLEECHDOM_RECORD.SENDLEECHDOMMARK = 0 AND LEECHDOMSTATE = 0 AND H_INHOS_RECORD.INHOSID=:INHOSID AND AUDITINGMARK = 0 AND CONFIGBATCH <> ORIBATCH AND C_LONGTERMMEDORD.STOPDATE IS NULL AND (REVIEWOPERATORID IS NULL OR REVIEWOPERATORID = '') AND C_LONGTERMMEDORD.ISSENDLEECHDOM = 0 and C_LONGTERMMEDORD.INVALIDMARK = 0 and C_LTMEDORDEXEC.INVALIDMARK = 0" +
") t ORDER BY t.inhosid,t.PARENTNO,CHILDNO ";
                // A single :INHOSID parameter is added, although the name appears in both halves
                // of the union.
                parameter.Add(":INHOSID", InHosID);
                data.ExecuteDataset(sqlString, parameter, entityData, "C_LTMEDORDEXEC");

                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找静脉液--药房
        /// </summary>
        /// <param name="InHosOfficeID">药房ID</param>
        /// <returns>医嘱执行记录实体集</returns>
        public DataSet FindVenaLiquidByInHosOffice(string InHosOfficeID)
        {
            // Unlike the per-stay version, this one also returns OFFICEBEDID as its first column.
            // The two union halves must keep identical column lists, so a column added to one
            // SELECT has to be added to the other in the same position.
            try
            {
                string sqlString = "";
                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(1);
                LTMedOrdExecData entityData = new LTMedOrdExecData();
                // Ward-wide version of the unreviewed split. ISEDIT is 1 only when the current
                // batch differs from the original batch, and rows with a null batch drop out of
                // both halves.
                sqlString = "select * from (" +
"select H_INHOS_RECORD.OFFICEBEDID,PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,MEDORDTYPE,C_LONGTERMMEDORD.DOSEUNIT,T_CODEX_DETAIL.TRADENAME,SPECS,SPEC,UNIT,C_LONGTERMMEDORD.DOSE,C_MEDUSAGE.MEDUSAGE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,T_users.USERname  MEDORDDOCTOR,C_LTMEDORDEXEC.*,0  ISEDIT,T_OPERATOR.OPERATORNAME  MEDORDNURSE,B.OFFICE  INHOSOFFICE,H_INHOS_RECORD.INHOSOFFICEID,'姓名： ' || PATIENTNAME || '    床号： ' || H_INHOS_RECORD.OFFICEBEDID || '    性别： ' || T_PATIENT_INFO.SEX || '    年龄：' || char(T_PATIENT_INFO.AGE) || '    住院号： '|| H_INHOS_RECORD.inhosid  PATIENTINFO " +
"from H_INHOS_RECORD,T_PATIENT_INFO,C_LTMEDORDEXEC,T_CODEX_DETAIL,H_INHOSLEECHDOM_RECORD,C_LONGTERMMEDORD,C_MEDUSAGE,C_PERFORMFREQ,T_users,T_OFFICE,T_OPERATOR,T_OFFICE B " +
"where H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID and H_INHOS_RECORD.INHOSID = C_LTMEDORDEXEC.INHOSID and H_INHOS_RECORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK and H_INHOSLEECHDOM_RECORD.INHOSID = C_LTMEDORDEXEC.INHOSID and H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK and H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID = C_LTMEDORDEXEC.DETAILACCOUNTID and H_INHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO and C_LONGTERMMEDORD.INHOSID = C_LTMEDORDEXEC.INHOSID and C_LONGTERMMEDORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK and C_LONGTERMMEDORD.PARENTNO = C_LTMEDORDEXEC.PARENTNO AND C_LONGTERMMEDORD.MEDORDNURSEID = T_OPERATOR.OPERATORID and C_LONGTERMMEDORD.CHILDNO = C_LTMEDORDEXEC.CHILDNO and C_MEDUSAGE.USAGEID = C_LONGTERMMEDORD.USAGEID and C_PERFORMFREQ.FREQID = C_LONGTERMMEDORD.FREQID and C_LONGTERMMEDORD.MEDORDDOCTORID = T_users.USERID and C_LONGTERMMEDORD.EXECOFFICEID = T_OFFICE.OFFICEID and T_OFFICE.OFFICE = '静脉配置中心' AND H_INHOS_RECORD.INHOSOFFICEID = B.OFFICEID " +
"and H_INHOSLEECHDOM_RECORD.SENDLEECHDOMMARK = 0 AND LEECHDOMSTATE = 0 AND H_INHOS_RECORD.INHOSOFFICEID =:INHOSOFFICEID AND AUDITINGMARK = 0 AND CONFIGBATCH = ORIBATCH AND C_LONGTERMMEDORD.STOPDATE IS NULL AND (REVIEWOPERATORID IS NULL OR REVIEWOPERATORID = '') AND C_LONGTERMMEDORD.ISSENDLEECHDOM = 0 and C_LONGTERMMEDORD.INVALIDMARK = 0 and C_LTMEDORDEXEC.INVALIDMARK = 0 "+
"UNION ALL " +
"select H_INHOS_RECORD.OFFICEBEDID,PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT, MEDORDTYPE,C_LONGTERMMEDORD.DOSEUNIT,T_CODEX_DETAIL.TRADENAME,SPECS,SPEC,UNIT,C_LONGTERMMEDORD.DOSE,C_MEDUSAGE.MEDUSAGE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,T_users.USERname  MEDORDDOCTOR,C_LTMEDORDEXEC.*,1  ISEDIT,T_OPERATOR.OPERATORNAME  MEDORDNURSE,B.OFFICE  INHOSOFFICE,H_INHOS_RECORD.INHOSOFFICEID,'姓名： ' || PATIENTNAME || '    床号： ' || H_INHOS_RECORD.OFFICEBEDID || '    性别： ' || T_PATIENT_INFO.SEX || '    年龄：' || char(T_PATIENT_INFO.AGE) || '    住院号： '|| H_INHOS_RECORD.inhosid  PATIENTINFO " +
"from H_INHOS_RECORD,T_PATIENT_INFO,C_LTMEDORDEXEC,T_CODEX_DETAIL,H_INHOSLEECHDOM_RECORD,C_LONGTERMMEDORD,C_MEDUSAGE,C_PERFORMFREQ,T_users,T_OFFICE,T_OPERATOR,T_OFFICE B " +
"where H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID and H_INHOS_RECORD.INHOSID = C_LTMEDORDEXEC.INHOSID and H_INHOS_RECORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK and H_INHOSLEECHDOM_RECORD.INHOSID = C_LTMEDORDEXEC.INHOSID and H_INHOSLEECHDOM_RECORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK and H_INHOSLEECHDOM_RECORD.DETAILACCOUNTID = C_LTMEDORDEXEC.DETAILACCOUNTID and H_INHOSLEECHDOM_RECORD.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO and C_LONGTERMMEDORD.INHOSID = C_LTMEDORDEXEC.INHOSID and C_LONGTERMMEDORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK and C_LONGTERMMEDORD.PARENTNO = C_LTMEDORDEXEC.PARENTNO AND C_LONGTERMMEDORD.MEDORDNURSEID = T_OPERATOR.OPERATORID and C_LONGTERMMEDORD.CHILDNO = C_LTMEDORDEXEC.CHILDNO and C_MEDUSAGE.USAGEID = C_LONGTERMMEDORD.USAGEID and C_PERFORMFREQ.FREQID = C_LONGTERMMEDORD.FREQID and C_LONGTERMMEDORD.MEDORDDOCTORID = T_users.USERID and C_LONGTERMMEDORD.EXECOFFICEID = T_OFFICE.OFFICEID and T_OFFICE.OFFICE = '静脉配置中心' AND H_INHOS_RECORD.INHOSOFFICEID = B.OFFICEID " +
"and H_INHOSLEECHDOM_RECORD.SENDLEECHDOMMARK = 0 AND LEECHDOMSTATE = 0 AND H_INHOS_RECORD.INHOSOFFICEID =:INHOSOFFICEID AND AUDITINGMARK = 0 AND CONFIGBATCH <> ORIBATCH AND C_LONGTERMMEDORD.STOPDATE IS NULL AND (REVIEWOPERATORID IS NULL OR REVIEWOPERATORID = '') AND C_LONGTERMMEDORD.ISSENDLEECHDOM = 0 and C_LONGTERMMEDORD.INVALIDMARK = 0 and C_LTMEDORDEXEC.INVALIDMARK = 0)  t ORDER BY t.inhosid,t.PARENTNO,CHILDNO";
                // As with the per-stay version, one parameter covers a name that appears in both
                // halves of the union.
                parameter.Add(":INHOSOFFICEID", InHosOfficeID);
                data.ExecuteDataset(sqlString, parameter, entityData, "C_LTMEDORDEXEC");

                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找启领用医嘱单
        /// </summary>
        /// <param name="StartTime">审查时间</param>
        /// <param name="inhosOfficeID">科室ID</param>
        /// <returns>领用汇总集</returns>
        public DataSet VenaLiquidSendListing(DateTime StartTime, string inhosOfficeID)
        {
            // Totals the drugs issued under one audit time for one billing department. No
            // IV-centre or INVALIDMARK filter applies, so every execution carrying that
            // AUDITINGDATE and BILLOFOFFICEID is counted. Results come out ordered by ward name
            // and then drug name.
            try
            {
                string sqlString = "";
                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(2);
                DataSet entityData = new DataSet();
                // AUDITINGDATE is compared for exact equality, so StartTime must match the stored
                // audit timestamp to the stored precision. Quantities are summed from the order's
                // AMOUNT per drug, grouped by drug, specification, origin, price and ward.
                sqlString = "SELECT T_CODEX_DETAIL.TRADENAME,T_OFFICE.OFFICE  INHOSOFFICE,T_CODEX_DETAIL.SPECS,SPEC,T_CODEX_DETAIL.UNIT,SUM(C_LONGTERMMEDORD.AMOUNT)  AMOUNT,PRODUCTAREA,RETAILPRICE FROM C_LTMEDORDEXEC,C_LONGTERMMEDORD,T_CODEX_DETAIL,T_OFFICE,H_INHOS_RECORD WHERE C_LTMEDORDEXEC.INHOSID = C_LONGTERMMEDORD.INHOSID AND C_LTMEDORDEXEC.CURRENTINHOSMARK = C_LONGTERMMEDORD.CURRENTINHOSMARK AND C_LTMEDORDEXEC.PARENTNO = C_LONGTERMMEDORD.PARENTNO AND C_LTMEDORDEXEC.CHILDNO = C_LONGTERMMEDORD.CHILDNO AND C_LONGTERMMEDORD.ITEMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND H_INHOS_RECORD.INHOSID = C_LONGTERMMEDORD.INHOSID AND H_INHOS_RECORD.CURRENTINHOSMARK = C_LONGTERMMEDORD.CURRENTINHOSMARK AND H_INHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID AND C_LTMEDORDEXEC.BILLOFOFFICEID = :INHOSOFFICEID AND AUDITINGDATE = :STARTTIME GROUP BY T_OFFICE.OFFICE,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,SPEC,PRODUCTAREA,RETAILPRICE,T_CODEX_DETAIL.UNIT ORDER BY INHOSOFFICE,T_CODEX_DETAIL.TRADENAME";
                // The sum adds the order line's AMOUNT once per joined execution row. An order
                // line with AMOUNT 2 and three executions sharing the audit time contributes 6 to
                // its drug's total.
                parameter.Add(":STARTTIME", StartTime);
                parameter.Add(":INHOSOFFICEID", inhosOfficeID);
                data.ExecuteDataset(sqlString, parameter, entityData);

                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找启领用医嘱单
        /// </summary>
        /// <param name="StartTime">审查时间</param>
        /// <param name="inhosOfficeID">科室ID</param>
        /// <returns>领用明细集</returns>
        public DataSet VenaLiquidSendDetail(DateTime StartTime, string inhosOfficeID)
        {
            // Grouping adds the stay, bed and patient name to the listing's keys. Two patients
            // receiving the same drug therefore give two rows here, where VenaLiquidSendListing
            // merges them into one. The department name shown comes from BILLOFOFFICEID.
            try
            {
                string sqlString = "";
                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(2);
                DataSet entityData = new DataSet();
                // Per-patient version of the summary. The ward filter is on the patient's ward
                // here, while the listing filters on BILLOFOFFICEID.
                sqlString = "SELECT H_INHOS_RECORD.INHOSID,H_INHOS_RECORD.OFFICEBEDID,T_PATIENT_INFO.PATIENTNAME,T_CODEX_DETAIL.TRADENAME,T_OFFICE.OFFICE  INHOSOFFICE,T_CODEX_DETAIL.SPECS,SPEC,T_CODEX_DETAIL.UNIT,SUM(C_LONGTERMMEDORD.AMOUNT)  AMOUNT,PRODUCTAREA,RETAILPRICE FROM C_LTMEDORDEXEC,C_LONGTERMMEDORD,T_CODEX_DETAIL,T_OFFICE,H_INHOS_RECORD,T_PATIENT_INFO WHERE C_LTMEDORDEXEC.INHOSID = C_LONGTERMMEDORD.INHOSID AND C_LTMEDORDEXEC.CURRENTINHOSMARK = C_LONGTERMMEDORD.CURRENTINHOSMARK AND C_LTMEDORDEXEC.PARENTNO = C_LONGTERMMEDORD.PARENTNO AND C_LTMEDORDEXEC.CHILDNO = C_LONGTERMMEDORD.CHILDNO AND C_LONGTERMMEDORD.ITEMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND C_LTMEDORDEXEC.BILLOFOFFICEID = T_OFFICE.OFFICEID AND H_INHOS_RECORD.INHOSOFFICEID = :INHOSOFFICEID AND AUDITINGDATE = :STARTTIME AND H_INHOS_RECORD.INHOSID = C_LONGTERMMEDORD.INHOSID AND H_INHOS_RECORD.CURRENTINHOSMARK = C_LONGTERMMEDORD.CURRENTINHOSMARK AND T_PATIENT_INFO.DIAGNOSEID = H_INHOS_RECORD.DIAGNOSEID GROUP BY H_INHOS_RECORD.INHOSID,H_INHOS_RECORD.OFFICEBEDID,T_PATIENT_INFO.PATIENTNAME,T_OFFICE.OFFICE,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,SPEC,PRODUCTAREA,RETAILPRICE,T_CODEX_DETAIL.UNIT ORDER BY H_INHOS_RECORD.OFFICEBEDID,H_INHOS_RECORD.INHOSID,T_CODEX_DETAIL.TRADENAME";
                parameter.Add(":STARTTIME", StartTime);
                parameter.Add(":INHOSOFFICEID", inhosOfficeID);
                data.ExecuteDataset(sqlString, parameter, entityData);
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找停领用医嘱单
        /// </summary>
        /// <param name="StartTime">退药日期</param>
        /// <returns>退药明细集</returns>
        public DataSet VenaLiquidReturnDetail(DateTime StartTime)
        {
            // No ward filter applies, so the returns of all wards on the day are listed, ordered
            // by ward name, bed and drug. AUDITINGDATE and OPERATEDATE are grouping columns, so
            // two returns of the same drug at different times stay separate rows.
            try
            {
                string sqlString = "";
                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(1);
                DataSet entityData = new DataSet();
                // Returned records are those with LEECHDOMSTATE 2 on the send record and
                // AUDITINGMARK -1 on the execution. DATE() drops the time from OPERATEDATE, so any
                // moment on the chosen day matches when StartTime is at midnight.
                sqlString = "SELECT H_INHOS_RECORD.INHOSID,H_INHOS_RECORD.OFFICEBEDID,T_PATIENT_INFO.PATIENTNAME,T_CODEX_DETAIL.TRADENAME,T_OFFICE.OFFICE  INHOSOFFICE,T_CODEX_DETAIL.SPECS,SPEC,T_CODEX_DETAIL.UNIT,SUM(C_LONGTERMMEDORD.AMOUNT)  AMOUNT,PRODUCTAREA,RETAILPRICE ,C_LTMEDORDEXEC.AUDITINGDATE,P_INHOSSENDLEECHDOM.OPERATEDATE FROM C_LTMEDORDEXEC,C_LONGTERMMEDORD,T_CODEX_DETAIL,T_OFFICE,H_INHOS_RECORD,T_PATIENT_INFO ,P_INHOSSENDLEECHDOM WHERE C_LTMEDORDEXEC.INHOSID = C_LONGTERMMEDORD.INHOSID AND C_LTMEDORDEXEC.CURRENTINHOSMARK = C_LONGTERMMEDORD.CURRENTINHOSMARK AND C_LTMEDORDEXEC.PARENTNO = C_LONGTERMMEDORD.PARENTNO AND C_LTMEDORDEXEC.CHILDNO = C_LONGTERMMEDORD.CHILDNO AND C_LONGTERMMEDORD.ITEMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND H_INHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID AND P_INHOSSENDLEECHDOM.INHOSID = C_LTMEDORDEXEC.INHOSID AND P_INHOSSENDLEECHDOM.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK AND P_INHOSSENDLEECHDOM.DETAILACCOUNTID = C_LTMEDORDEXEC.DETAILACCOUNTID AND P_INHOSSENDLEECHDOM.LEECHDOMSTATE = 2 AND DATE(P_INHOSSENDLEECHDOM.OPERATEDATE) = :STARTTIME AND H_INHOS_RECORD.INHOSID = C_LONGTERMMEDORD.INHOSID AND H_INHOS_RECORD.CURRENTINHOSMARK = C_LONGTERMMEDORD.CURRENTINHOSMARK AND T_PATIENT_INFO.DIAGNOSEID = H_INHOS_RECORD.DIAGNOSEID AND C_LTMEDORDEXEC.AUDITINGMARK = -1 GROUP BY H_INHOS_RECORD.INHOSID,H_INHOS_RECORD.OFFICEBEDID,T_PATIENT_INFO.PATIENTNAME,T_OFFICE.OFFICE,T_CODEX_DETAIL.TRADENAME,T_CODEX_DETAIL.SPECS,SPEC,PRODUCTAREA,RETAILPRICE,T_CODEX_DETAIL.UNIT,C_LTMEDORDEXEC.AUDITINGDATE,P_INHOSSENDLEECHDOM.OPERATEDATE ORDER BY T_OFFICE.OFFICE,H_INHOS_RECORD.OFFICEBEDID,T_CODEX_DETAIL.TRADENAME";
                // StartTime is bound with its own time part. If it is not midnight, the date-only
                // left side does not equal it and the result comes back empty.
                parameter.Add(":STARTTIME", StartTime);
                data.ExecuteDataset(sqlString, parameter, entityData);
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询最后审查日期
        /// </summary>
        /// <param name="InHosOfficeID"></param>
        /// <returns></returns>
        public string FindAuditingExecDate(string InHosOfficeID)
        {
            try
            {
                string sqlString = "";
                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(1);
                // Only audit marks 1 and 2 count toward the latest audit time of the ward.
                sqlString = "select max(AUDITINGDATE) from C_LTMEDORDEXEC,H_INHOS_RECORD where H_INHOS_RECORD.INHOSID = C_LTMEDORDEXEC.INHOSID and H_INHOS_RECORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK AND (AUDITINGMARK = 1 OR AUDITINGMARK = 2) AND H_INHOS_RECORD.INHOSOFFICEID = :INHOSOFFICEID";
                parameter.Add(":INHOSOFFICEID", InHosOfficeID);

                // ExecuteScalar yields the single MAX value. A value that is not DBNull is
                // converted with Convert.ToDateTime, so a stored value that cannot be read as a
                // date throws and is rewrapped.
                object obj = data.ExecuteScalar(sqlString, parameter);
                // MAX over no rows returns one DBNull row, which falls to the else branch and
                // yields the current time.
                if (obj != DBNull.Value)
                {
                    // Only a time-of-day string is returned. An audit at 09:30 on an earlier day
                    // gives the current time; one at 09:30 today gives 09:30 in the short time
                    // format of the current culture.
                    if (Convert.ToDateTime(obj).Date < DateTime.Now.Date)
                    {
                        return DateTime.Now.ToShortTimeString();
                    }
                    else
                    {
                        // A latest audit time later than today also lands here, since only a date
                        // before today takes the first branch.
                        return Convert.ToDateTime(obj).ToShortTimeString();
                    }
                    
                }
                else
                {
                    return DateTime.Now.ToShortTimeString();
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找停记录
        /// </summary>
        /// <param name="InHosID">住院流水</param>
        /// <param name="startTime">开始时间</param>
        /// <returns></returns>
        public DataSet QuaryStopLeechdom(string InHosID,DateTime startTime)
        {
            // Patients are chosen through C_LONGTERMMEDORD.INHOSID, so executions of every stay of
            // that INHOSID are included. Rows with a null AUDITINGDATE fail the >= test and are
            // left out. Results are ordered by detail account id.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlString = "";
                QueryParameterCollection parameter;
                LTMedOrdExecData entityData = new LTMedOrdExecData();
                // Lists a patient's executions at the IV centre whose send record is in state 0
                // and whose audit mark is not -1, audited at or after startTime.
                sqlString = "SELECT P_INHOSSENDLEECHDOM.INHOSID,C_LONGTERMMEDORD.DOSEUNIT,T_CODEX_DETAIL.TRADENAME,H_INHOS_RECORD.OFFICEBEDID,PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_CODEX_DETAIL.SPECS,SPEC,T_CODEX_DETAIL.UNIT,P_INHOSSENDLEECHDOM.AMOUNT,P_INHOSSENDLEECHDOM.DOSAGE,C_LONGTERMMEDORD.DOSE,P_INHOSSENDLEECHDOM.MONEY,C_LTMEDORDEXEC.*,C_PERFORMFREQ.PERFORMFREQ,T_users.USERname  MEDORDDOCTOR,B.OFFICE  INHOSOFFICE,H_INHOS_RECORD.INHOSOFFICEID,'姓名： ' || PATIENTNAME || '    床号： ' || H_INHOS_RECORD.OFFICEBEDID || '    性别： ' || T_PATIENT_INFO.SEX || '    年龄：' || char(T_PATIENT_INFO.AGE) || '    住院号： '|| H_INHOS_RECORD.inhosid  PATIENTINFO " +
"FROM H_INHOS_RECORD,T_PATIENT_INFO,P_INHOSSENDLEECHDOM,T_CODEX_DETAIL,T_OFFICE,C_LTMEDORDEXEC,C_LONGTERMMEDORD,C_PERFORMFREQ,T_users,T_OFFICE B " +
"WHERE H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID and H_INHOS_RECORD.INHOSID = C_LTMEDORDEXEC.INHOSID and H_INHOS_RECORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK and P_INHOSSENDLEECHDOM.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND P_INHOSSENDLEECHDOM.LEECHDOMSTATE = 0 AND P_INHOSSENDLEECHDOM.EXECPHARMACYID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICE = '静脉配置中心' AND H_INHOS_RECORD.INHOSOFFICEID = B.OFFICEID AND P_INHOSSENDLEECHDOM.INHOSID = C_LTMEDORDEXEC.INHOSID AND P_INHOSSENDLEECHDOM.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK AND P_INHOSSENDLEECHDOM.DETAILACCOUNTID = C_LTMEDORDEXEC.DETAILACCOUNTID AND C_LTMEDORDEXEC.INHOSID = C_LONGTERMMEDORD.INHOSID AND C_LONGTERMMEDORD.MEDORDDOCTORID = T_users.USERID AND C_LTMEDORDEXEC.CURRENTINHOSMARK = C_LONGTERMMEDORD.CURRENTINHOSMARK AND C_LTMEDORDEXEC.PARENTNO = C_LONGTERMMEDORD.PARENTNO AND C_PERFORMFREQ.FREQID = C_LONGTERMMEDORD.FREQID AND AUDITINGMARK <> -1 AND  C_LTMEDORDEXEC.CHILDNO = C_LONGTERMMEDORD.CHILDNO AND C_LONGTERMMEDORD.INHOSID = :INHOSID AND AUDITINGDATE >= :STARTTIME ORDER BY C_LTMEDORDEXEC.DETAILACCOUNTID";
                parameter = new QueryParameterCollection(2);
                parameter.Add(":INHOSID", InHosID);
                parameter.Add(":STARTTIME", startTime);
                // The typed set receives the joined rows under the table name C_LTMEDORDEXEC. Its
                // columns include P_INHOSSENDLEECHDOM's AMOUNT, DOSAGE and MONEY alongside the
                // execution's own columns.
                data.ExecuteDataset(sqlString, parameter, entityData,"C_LTMEDORDEXEC");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询出退单信息
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="InHosOfficeID"></param>
        /// <returns></returns>
        public DataSet QuaryReturnApplicationLeechdom(DateTime startTime, string InHosOfficeID)
        {
            // Frequency, dose and dose unit come from the send record P_INHOSSENDLEECHDOM rather
            // than from the order line as in QuaryStopLeechdom. There is no join to
            // C_LONGTERMMEDORD here, so no condition on the order line applies. An application
            // with a null AUDITINGDATE is never listed.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlString = "";
                QueryParameterCollection parameter;
                LTMedOrdExecData entityData = new LTMedOrdExecData();
                // Return applications are executions with AUDITINGMARK -1 whose send record is
                // still in state 0 at the IV centre, limited to one ward.
                sqlString = "SELECT P_INHOSSENDLEECHDOM.INHOSID,P_INHOSSENDLEECHDOM.DOSEUNIT,T_CODEX_DETAIL.TRADENAME,H_INHOS_RECORD.OFFICEBEDID,PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_CODEX_DETAIL.SPECS,SPEC,T_CODEX_DETAIL.UNIT,P_INHOSSENDLEECHDOM.AMOUNT,P_INHOSSENDLEECHDOM.DOSAGE,P_INHOSSENDLEECHDOM.DOSE,T_CODEX.DRUGTRUTHACTION,P_INHOSSENDLEECHDOM.MONEY,C_LTMEDORDEXEC.*,P_INHOSSENDLEECHDOM.FREQ,B.OFFICE  INHOSOFFICE,'科室： ' || B.OFFICE || '    姓名： ' || PATIENTNAME || '    床号： ' || H_INHOS_RECORD.OFFICEBEDID || '    性别： ' || T_PATIENT_INFO.SEX || '    年龄：' || CHAR(T_PATIENT_INFO.AGE) || '    住院号： '|| H_INHOS_RECORD.INHOSID  PATIENTINFO " +
"FROM H_INHOS_RECORD,T_PATIENT_INFO,P_INHOSSENDLEECHDOM,T_CODEX_DETAIL,T_OFFICE,C_LTMEDORDEXEC,T_OFFICE B,T_CODEX " +
"WHERE H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND H_INHOS_RECORD.INHOSID = C_LTMEDORDEXEC.INHOSID AND H_INHOS_RECORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK AND P_INHOSSENDLEECHDOM.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND P_INHOSSENDLEECHDOM.LEECHDOMSTATE = 0 AND P_INHOSSENDLEECHDOM.EXECPHARMACYID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICE = '静脉配置中心' AND P_INHOSSENDLEECHDOM.INHOSID = C_LTMEDORDEXEC.INHOSID AND P_INHOSSENDLEECHDOM.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND P_INHOSSENDLEECHDOM.DETAILACCOUNTID = C_LTMEDORDEXEC.DETAILACCOUNTID AND H_INHOS_RECORD.INHOSOFFICEID = B.OFFICEID AND AUDITINGMARK = -1 AND AUDITINGDATE >= :STARTTIME AND H_INHOS_RECORD.INHOSOFFICEID = :INHOSOFFICEID ORDER BY C_LTMEDORDEXEC.DETAILACCOUNTID";
                parameter = new QueryParameterCollection(2);
                parameter.Add(":STARTTIME", startTime);
                parameter.Add(":INHOSOFFICEID", InHosOfficeID);
                // The ward is the patient's ward on H_INHOS_RECORD, and PATIENTINFO here also
                // begins with that ward's name.
                data.ExecuteDataset(sqlString, parameter, entityData, "C_LTMEDORDEXEC");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询出退单信息
        /// </summary>
        /// <param name="startTime"></param>
        /// <returns></returns>
        public DataSet QuaryReturnApplicationLeechdom(DateTime startTime)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlString = "";
                QueryParameterCollection parameter;
                LTMedOrdExecData entityData = new LTMedOrdExecData();
                // Same as the ward overload without the ward filter, so every ward's return
                // applications since startTime are included.
                sqlString = "SELECT P_INHOSSENDLEECHDOM.INHOSID,P_INHOSSENDLEECHDOM.DOSEUNIT,T_CODEX_DETAIL.TRADENAME,H_INHOS_RECORD.OFFICEBEDID,PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_CODEX_DETAIL.SPECS,SPEC,T_CODEX_DETAIL.UNIT,P_INHOSSENDLEECHDOM.AMOUNT,P_INHOSSENDLEECHDOM.DOSAGE,P_INHOSSENDLEECHDOM.DOSE,T_CODEX.DRUGTRUTHACTION,P_INHOSSENDLEECHDOM.MONEY,C_LTMEDORDEXEC.*,P_INHOSSENDLEECHDOM.FREQ,B.OFFICE  INHOSOFFICE,'科室： ' || B.OFFICE || '    姓名： ' || PATIENTNAME || '    床号： ' || H_INHOS_RECORD.OFFICEBEDID || '    性别： ' || T_PATIENT_INFO.SEX || '    年龄：' || CHAR(T_PATIENT_INFO.AGE) || '    住院号： '|| H_INHOS_RECORD.INHOSID  PATIENTINFO " +
"FROM H_INHOS_RECORD,T_PATIENT_INFO,P_INHOSSENDLEECHDOM,T_CODEX_DETAIL,T_OFFICE,C_LTMEDORDEXEC,T_OFFICE B,T_CODEX " +
"WHERE H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID AND H_INHOS_RECORD.INHOSID = C_LTMEDORDEXEC.INHOSID AND H_INHOS_RECORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK AND P_INHOSSENDLEECHDOM.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND P_INHOSSENDLEECHDOM.LEECHDOMSTATE = 0 AND P_INHOSSENDLEECHDOM.EXECPHARMACYID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICE = '静脉配置中心' AND P_INHOSSENDLEECHDOM.INHOSID = C_LTMEDORDEXEC.INHOSID AND P_INHOSSENDLEECHDOM.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO AND P_INHOSSENDLEECHDOM.DETAILACCOUNTID = C_LTMEDORDEXEC.DETAILACCOUNTID AND H_INHOS_RECORD.INHOSOFFICEID = B.OFFICEID AND AUDITINGMARK = -1 AND AUDITINGDATE >= :STARTTIME ORDER BY C_LTMEDORDEXEC.DETAILACCOUNTID";
                parameter = new QueryParameterCollection(2);
                parameter.Add(":STARTTIME", startTime);
                // Ordered only by detail account id across all wards, so rows of different wards
                // are mixed in that order.
                data.ExecuteDataset(sqlString, parameter, entityData, "C_LTMEDORDEXEC");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询出药房的停记录
        /// </summary>
        /// <param name="InHosOfficeID"></param>
        /// <param name="startTime"></param>
        /// <returns></returns>
        public DataSet QuaryStopLeechdomByInHosOfficeID(string InHosOfficeID, DateTime startTime)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlString = "";
                QueryParameterCollection parameter;
                LTMedOrdExecData entityData = new LTMedOrdExecData();
                // Ward-wide form of QuaryStopLeechdom, with the order's nurse name added.
                sqlString = "SELECT P_INHOSSENDLEECHDOM.INHOSID,C_LONGTERMMEDORD.DOSEUNIT,T_CODEX_DETAIL.TRADENAME,H_INHOS_RECORD.OFFICEBEDID,PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_CODEX_DETAIL.SPECS,SPEC,T_CODEX_DETAIL.UNIT,P_INHOSSENDLEECHDOM.AMOUNT,P_INHOSSENDLEECHDOM.DOSAGE,C_LONGTERMMEDORD.DOSE,P_INHOSSENDLEECHDOM.MONEY,C_LTMEDORDEXEC.*,C_PERFORMFREQ.PERFORMFREQ,T_users.USERname  MEDORDDOCTOR,T_OPERATOR.OPERATORNAME  MEDORDNURSE,B.OFFICE  INHOSOFFICE,'姓名： ' || PATIENTNAME || '    床号： ' || H_INHOS_RECORD.OFFICEBEDID || '    性别： ' || T_PATIENT_INFO.SEX || '    年龄：' || char(T_PATIENT_INFO.AGE) || '    住院号： '|| H_INHOS_RECORD.inhosid  PATIENTINFO " +
"FROM H_INHOS_RECORD,T_PATIENT_INFO,P_INHOSSENDLEECHDOM,T_CODEX_DETAIL,T_OFFICE,C_LTMEDORDEXEC,C_LONGTERMMEDORD,C_PERFORMFREQ,T_users,T_OPERATOR,T_OFFICE B " +
"WHERE H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID and H_INHOS_RECORD.INHOSID = C_LTMEDORDEXEC.INHOSID and H_INHOS_RECORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK and P_INHOSSENDLEECHDOM.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND P_INHOSSENDLEECHDOM.LEECHDOMSTATE = 0 AND P_INHOSSENDLEECHDOM.EXECPHARMACYID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICE = '静脉配置中心' AND P_INHOSSENDLEECHDOM.INHOSID = C_LTMEDORDEXEC.INHOSID AND P_INHOSSENDLEECHDOM.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK AND P_INHOSSENDLEECHDOM.DETAILACCOUNTID = C_LTMEDORDEXEC.DETAILACCOUNTID AND C_LTMEDORDEXEC.INHOSID = C_LONGTERMMEDORD.INHOSID AND C_LONGTERMMEDORD.MEDORDDOCTORID = T_users.USERID AND C_LONGTERMMEDORD.MEDORDNURSEID = T_OPERATOR.OPERATORID AND H_INHOS_RECORD.INHOSOFFICEID = B.OFFICEID AND C_LTMEDORDEXEC.CURRENTINHOSMARK = C_LONGTERMMEDORD.CURRENTINHOSMARK AND C_LTMEDORDEXEC.PARENTNO = C_LONGTERMMEDORD.PARENTNO AND C_PERFORMFREQ.FREQID = C_LONGTERMMEDORD.FREQID AND AUDITINGMARK <> -1 AND  C_LTMEDORDEXEC.CHILDNO = C_LONGTERMMEDORD.CHILDNO AND H_INHOS_RECORD.INHOSOFFICEID = :INHOSOFFICEID AND AUDITINGDATE >= :STARTTIME ORDER BY C_LTMEDORDEXEC.DETAILACCOUNTID";
                // The extra inner join to T_OPERATOR through MEDORDNURSEID drops executions whose
                // order has no matching nurse row, which the per-patient QuaryStopLeechdom would
                // still list. Rows with a null AUDITINGDATE are excluded, as there.
                parameter = new QueryParameterCollection(2);
                parameter.Add(":INHOSOFFICEID", InHosOfficeID);
                parameter.Add(":STARTTIME", startTime);
                data.ExecuteDataset(sqlString, parameter, entityData, "C_LTMEDORDEXEC");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询无效医嘱对应执行信息
        /// </summary>
        /// <param name="inhosID">住院流水号</param>
        /// <param name="currentMark">住院号标识</param>
        /// <param name="parentNO">医嘱单号</param>
        /// <param name="childNO">子序号</param>
        /// <returns>医嘱执行单</returns>
        public DataSet FindExecInfoForInvalid(string inhosID, int currentMark, int parentNO, int childNO)
        {
            try
            {
                string sqlString = "";
                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(4);
                LTMedOrdExecData entityData = new LTMedOrdExecData();
                // Matches one order line of one stay on all four values and returns every column
                // of all its executions. No ORDER BY is given, so the rows come back in whatever
                // order the database returns.
                sqlString = "SELECT * FROM C_LTMEDORDEXEC where INHOSID=:INHOSID and CURRENTINHOSMARK=:CURRENTINHOSMARK and PARENTNO=:PARENTNO and CHILDNO=:CHILDNO";

                parameter.Add(":INHOSID", inhosID);
                parameter.Add(":CURRENTINHOSMARK", currentMark);
                parameter.Add(":PARENTNO", parentNO);
                parameter.Add(":CHILDNO", childNO);
                data.ExecuteDataset(sqlString, parameter, entityData, "C_LTMEDORDEXEC");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询无效医嘱对应执行信息
        /// </summary>
        /// <param name="inhosID">住院流水号</param>
        /// <param name="currentMark">住院号标识</param>
        /// <param name="parentNO">医嘱单号</param>
        /// <returns>医嘱执行单</returns>
        public DataSet FindExecInfoForInvalid(string inhosID, int currentMark, int parentNO)
        {
            try
            {
                string sqlString = "";
                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(4);
                LTMedOrdExecData entityData = new LTMedOrdExecData();
                // Without CHILDNO, every line of the order sheet for that stay comes back, with
                // all of their executions.
                sqlString = "SELECT * FROM C_LTMEDORDEXEC where INHOSID=:INHOSID and CURRENTINHOSMARK=:CURRENTINHOSMARK and PARENTNO=:PARENTNO";
                

                parameter.Add(":INHOSID", inhosID);
                parameter.Add(":CURRENTINHOSMARK", currentMark);
                parameter.Add(":PARENTNO", parentNO);
                data.ExecuteDataset(sqlString, parameter, entityData, "C_LTMEDORDEXEC");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 手术医嘱对对应执行信息
        /// </summary>
        /// <param name="inhosID">住院流水号</param>
        /// <param name="currentMark">住院号标识</param>
        /// <param name="parentNO">医嘱单号</param>
        /// <param name="childNO">子序号</param>
        /// <returns>医嘱执行单</returns>
        public DataSet FindExecInfoForInvalid_手术医嘱(string inhosID, int currentMark, int parentNO, int childNO)
        {
            // Returns the executions of one surgery-type order line together with every column of
            // its order line (A.*). The INNER JOIN to T_OPERATOR drops an execution whose
            // OPERATORID has no operator row. The LEFT JOIN to T_OFFICE keeps an execution with no
            // matching executing department and leaves OFFICE null.
            try
            {
                string sqlString = "";
                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(4);
                DataSet entityData = new DataSet();
                // Constant columns such as '' MEDUSAGE, 0 TIMES and 1 CHANGERATIO give this result
                // the same named columns (UNIT, MEDUSAGE, TYPE, PERFORMFREQ, TIMES,
                // EXECOFFICENAME, PACK, CHANGERATIO, POSITION) as the other
                // FindExecInfoForInvalid_ variants, which fill some of them from real tables.
                sqlString =
                    @" SELECT B.INHOSID,B.DETAILACCOUNTID,B.CURRENTINHOSMARK,B.PARENTNO,B.CHILDNO,B.EXECTYPE,
                       B.EXECDATE,B.AMOUNT,B.UNITPRICE,B.MONEY, C.OPERATORNAME,D.OFFICE,B.OPERATETIME,
                       B.EXECTIMES,B.EXECTYPE,A.*,A.DOSEUNIT  UNIT ,''  MEDUSAGE,''  TYPE,''   PERFORMFREQ,0  TIMES,''  EXECOFFICENAME,''  PACK,1  CHANGERATIO,''   POSITION  
                       FROM C_LTMEDORDEXEC B 
                       INNER JOIN C_LONGTERMMEDORD A ON B.PARENTNO=A.PARENTNO AND B.CHILDNO=A.CHILDNO 
                       AND B.CURRENTINHOSMARK = A.CURRENTINHOSMARK 
                       INNER JOIN T_OPERATOR C ON B.OPERATORID=C.OPERATORID 
                       LEFT JOIN T_OFFICE D ON B.EXECOFFICEID = D.OFFICEID 
                       WHERE 
                        A.MEDORDTYPE ='手术医嘱' AND B.INHOSID=:INHOSID AND B.PARENTNO=:PARENTNO 
                        AND B.CHILDNO = :CHILDNO AND B.CURRENTINHOSMARK=:CURRENTINHOSMARK ";

                parameter.Add(":INHOSID", inhosID);
                parameter.Add(":CURRENTINHOSMARK", currentMark);
                parameter.Add(":PARENTNO", parentNO);
                parameter.Add(":CHILDNO", childNO);
                // The DataSet is untyped, so the table named C_LTMEDORDEXEC holds this joined
                // shape rather than the execution table's own columns alone.
                data.ExecuteDataset(sqlString, parameter, entityData, "C_LTMEDORDEXEC");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 医嘱术语
        /// </summary>
        /// <param name="inhosID">住院流水号</param>
        /// <param name="currentMark">住院号标识</param>
        /// <param name="parentNO">医嘱单号</param>
        /// <param name="childNO">子序号</param>
        /// <returns>医嘱执行单</returns>
        public DataSet FindExecInfoForInvalid_医嘱术语(string inhosID, int currentMark, int parentNO, int childNO)
        {
            // The first half covers lines whose FREQID matches a C_PERFORMFREQ row and shows that
            // frequency's name and times. The second half covers FREQID '-1' with an empty
            // frequency and 0 times. UNION ALL keeps both halves as they are, so a line whose '-1'
            // also exists in C_PERFORMFREQ would appear twice.
            try
            {
                string sqlString = "";
                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(4);
                DataSet entityData = new DataSet();
                // Both halves must list the same columns in the same order. A column added to one
                // SELECT of this UNION ALL needs its counterpart, real or constant, in the other.
                sqlString =
                    @" SELECT Z.INHOSID,Z.DETAILACCOUNTID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,
                       Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, C.OPERATORNAME,D.OFFICE,Z.OPERATETIME,
                       Z.EXECTIMES,Z.EXECTYPE,A.MEDORD,
                       A.DOSEUNIT  UNIT,''  MEDUSAGE,''   TYPE,B.PERFORMFREQ,B.TIMES,''  EXECOFFICENAME  ,''  PACK,1  CHANGERATIO,''  POSITION 
                       FROM C_PERFORMFREQ B,C_LONGTERMMEDORD A
                       INNER JOIN C_LTMEDORDEXEC Z ON A.PARENTNO=Z.PARENTNO AND Z.CHILDNO=A.CHILDNO 
                       AND A.CURRENTINHOSMARK = Z.CURRENTINHOSMARK AND A.INHOSID =Z.INHOSID 
                       INNER JOIN T_OPERATOR C ON Z.OPERATORID=C.OPERATORID 
                       LEFT JOIN T_OFFICE D ON Z.EXECOFFICEID = D.OFFICEID 
                       WHERE A.FREQID=B.FREQID AND A.MEDORDTYPE='医嘱术语' AND 
                        Z.INHOSID=:INHOSID AND Z.PARENTNO=:PARENTNO 
                        AND Z.CHILDNO = :CHILDNO AND Z.CURRENTINHOSMARK=:CURRENTINHOSMARK 
                        UNION ALL 
                        SELECT Z.INHOSID,Z.DETAILACCOUNTID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,
                       Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, C.OPERATORNAME,D.OFFICE,Z.OPERATETIME,
                       Z.EXECTIMES,Z.EXECTYPE,A.MEDORD,
                       A.DOSEUNIT  UNIT,''  MEDUSAGE,''   TYPE,''  PERFORMFREQ,0  TIMES,''  EXECOFFICENAME,''  PACK,1  CHANGERATIO
                       ,''  POSITION 
                       FROM C_LONGTERMMEDORD  A INNER JOIN C_LTMEDORDEXEC Z 
                       ON Z.PARENTNO=A.PARENTNO AND Z.CHILDNO=A.CHILDNO 
                       AND Z.CURRENTINHOSMARK = A.CURRENTINHOSMARK AND A.INHOSID =Z.INHOSID 
                       INNER JOIN T_OPERATOR C ON Z.OPERATORID=C.OPERATORID 
                       LEFT JOIN T_OFFICE D ON Z.EXECOFFICEID = D.OFFICEID 
                       WHERE MEDORDTYPE='医嘱术语' AND FREQID='-1' 
                       AND Z.INHOSID=:INHOSID  AND Z.CURRENTINHOSMARK=:CURRENTINHOSMARK 
                       AND Z.PARENTNO=:PARENTNO 
                       AND Z.CHILDNO=:CHILDNO  ";

                parameter.Add(":INHOSID", inhosID);
                parameter.Add(":CURRENTINHOSMARK", currentMark);
                parameter.Add(":PARENTNO", parentNO);
                parameter.Add(":CHILDNO", childNO);
                data.ExecuteDataset(sqlString, parameter, entityData, "C_LTMEDORDEXEC");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 护理项目
        /// </summary>
        /// <param name="inhosID">住院流水号</param>
        /// <param name="currentMark">住院号标识</param>
        /// <param name="parentNO">医嘱单号</param>
        /// <param name="childNO">子序号</param>
        /// <returns>医嘱执行单</returns>
        public DataSet FindExecInfoForInvalid_护理项目(string inhosID, int currentMark, int parentNO, int childNO)
        {
            // Built the same two-part way as the terminology variant. Here the executing
            // department's name is also copied into EXECOFFICENAME, besides OFFICE, so callers
            // find it under either name.
            try
            {
                string sqlString = "";
                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(4);
                DataSet entityData = new DataSet();
                // The order line is joined with comma syntax and WHERE conditions on stay, stay
                // mark, order number and child number. The operator and office joins hang off the
                // alias Z.
                sqlString = 
                    @" SELECT Z.INHOSID,Z.DETAILACCOUNTID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,
                       Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, N.OPERATORNAME,M.OFFICE,Z.OPERATETIME,
                       Z.EXECTIMES,Z.EXECTYPE,C_LONGTERMMEDORD.MEDORD,
                       C_LONGTERMMEDORD.DOSEUNIT  UNIT,''  MEDUSAGE,''   TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,M.OFFICE  EXECOFFICENAME  ,''  PACK,1  CHANGERATIO,''  POSITION 
                       FROM C_LONGTERMMEDORD,C_PERFORMFREQ,C_LTMEDORDEXEC
                       Z  INNER JOIN T_OPERATOR N ON Z.OPERATORID=N.OPERATORID 
                       LEFT JOIN T_OFFICE M ON Z.EXECOFFICEID = M.OFFICEID 
                       WHERE 
                        C_LONGTERMMEDORD.FREQID  =C_PERFORMFREQ.FREQID AND MEDORDTYPE='护理项目' 
                        AND C_LONGTERMMEDORD.INHOSID = Z.INHOSID AND C_LONGTERMMEDORD.CURRENTINHOSMARK=Z.CURRENTINHOSMARK 
                        AND C_LONGTERMMEDORD.PARENTNO = Z.PARENTNO AND C_LONGTERMMEDORD.CHILDNO=Z.CHILDNO 
                        AND Z.INHOSID=:INHOSID AND Z.CURRENTINHOSMARK=:CURRENTINHOSMARK 
                        AND Z.PARENTNO=:PARENTNO AND Z.CHILDNO=:CHILDNO 
                        UNION ALL 
                        SELECT Z.INHOSID,Z.DETAILACCOUNTID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,
                       Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, N.OPERATORNAME,M.OFFICE,Z.OPERATETIME,
                       Z.EXECTIMES,Z.EXECTYPE,C_LONGTERMMEDORD.MEDORD,
                       C_LONGTERMMEDORD.DOSEUNIT  UNIT,''  MEDUSAGE,''   TYPE,''  PERFORMFREQ,0  TIMES,M.OFFICE  EXECOFFICENAME,''  PACK 
                       ,1  CHANGERATIO,''  POSITION 
                       FROM C_LONGTERMMEDORD,C_LTMEDORDEXEC
                       Z  INNER JOIN T_OPERATOR N ON Z.OPERATORID=N.OPERATORID 
                       LEFT JOIN T_OFFICE M ON Z.EXECOFFICEID = M.OFFICEID 
                       WHERE MEDORDTYPE='护理项目' AND FREQID='-1' 
                       AND C_LONGTERMMEDORD.INHOSID = Z.INHOSID AND C_LONGTERMMEDORD.CURRENTINHOSMARK=Z.CURRENTINHOSMARK 
                       AND C_LONGTERMMEDORD.PARENTNO = Z.PARENTNO AND C_LONGTERMMEDORD.CHILDNO=Z.CHILDNO 
                       AND Z.INHOSID=:INHOSID AND Z.CURRENTINHOSMARK=:CURRENTINHOSMARK 
                       AND Z.PARENTNO=:PARENTNO AND Z.CHILDNO=:CHILDNO ";

                parameter.Add(":INHOSID", inhosID);
                parameter.Add(":CURRENTINHOSMARK", currentMark);
                parameter.Add(":PARENTNO", parentNO);
                parameter.Add(":CHILDNO", childNO);
                data.ExecuteDataset(sqlString, parameter, entityData, "C_LTMEDORDEXEC");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 检查化验
        /// </summary>
        /// <param name="inhosID">住院流水号</param>
        /// <param name="currentMark">住院号标识</param>
        /// <param name="parentNO">医嘱单号</param>
        /// <param name="childNO">子序号</param>
        /// <returns>医嘱执行单</returns>
        public DataSet FindExecInfoForInvalid_检查化验(string inhosID, int currentMark, int parentNO, int childNO)
        {
            // A single SELECT: lines of this type are returned without any frequency join.
            // PERFORMFREQ is therefore always empty and TIMES always 0, whatever the order's
            // FREQID.
            try
            {
                string sqlString = "";
                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(4);
                DataSet entityData = new DataSet();
                sqlString =
                   @" SELECT Z.INHOSID,Z.DETAILACCOUNTID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,
                       Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, N.OPERATORNAME,M.OFFICE,Z.OPERATETIME,
                       Z.EXECTIMES,Z.EXECTYPE,C_LONGTERMMEDORD.MEDORD,
                       C_LONGTERMMEDORD.DOSEUNIT  UNIT,''  MEDUSAGE,''   TYPE,''  PERFORMFREQ,0  TIMES,M.OFFICE  EXECOFFICENAME,''  PACK 
                       ,1  CHANGERATIO,''  POSITION 
                       FROM C_LONGTERMMEDORD,C_LTMEDORDEXEC
                       Z  INNER JOIN T_OPERATOR N ON Z.OPERATORID=N.OPERATORID 
                       LEFT JOIN T_OFFICE M ON Z.EXECOFFICEID = M.OFFICEID 
                       WHERE 
                       MEDORDTYPE='检查化验' 
                       AND C_LONGTERMMEDORD.INHOSID = Z.INHOSID AND C_LONGTERMMEDORD.CURRENTINHOSMARK=Z.CURRENTINHOSMARK 
                       AND C_LONGTERMMEDORD.PARENTNO = Z.PARENTNO AND C_LONGTERMMEDORD.CHILDNO=Z.CHILDNO 
                       AND Z.INHOSID=:INHOSID AND Z.CURRENTINHOSMARK=:CURRENTINHOSMARK 
                       AND Z.PARENTNO=:PARENTNO AND Z.CHILDNO=:CHILDNO ";

                parameter.Add(":INHOSID", inhosID);
                parameter.Add(":CURRENTINHOSMARK", currentMark);
                parameter.Add(":PARENTNO", parentNO);
                parameter.Add(":CHILDNO", childNO);
                data.ExecuteDataset(sqlString, parameter, entityData, "C_LTMEDORDEXEC");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 自备药品
        /// </summary>
        /// <param name="inhosID">住院流水号</param>
        /// <param name="currentMark">住院号标识</param>
        /// <param name="parentNO">医嘱单号</param>
        /// <param name="childNO">子序号</param>
        /// <returns>医嘱执行单</returns>
        public DataSet FindExecInfoForInvalid_自备药品(string inhosID, int currentMark, int parentNO, int childNO)
        {
            // Returns a self-supplied drug line's executions with usage, usage type and frequency
            // joined as inner joins. A line whose usage, frequency or drug detail has no match is
            // left out. EXECOFFICENAME, PACK and POSITION are empty constants and CHANGERATIO is
            // 1.
            try
            {
                string sqlString = "";
                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(4);
                DataSet entityData = new DataSet();
                // The derived table renames LEECHDOMDETAILNO to LEECHDOMNO and TRADENAME to
                // LEECHDOMNAME and takes the alias T_CODEX. As a result, T_CODEX.LEECHDOMNO=ITEMNO
                // matches the order's item against the drug detail number, not the drug class
                // number.
                sqlString =
                   @" SELECT Z.INHOSID,Z.DETAILACCOUNTID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,
                       Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, N.OPERATORNAME,M.OFFICE,Z.OPERATETIME,
                       Z.EXECTIMES,Z.EXECTYPE,C_LONGTERMMEDORD.MEDORD,
                       T_CODEX.UNIT, C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,''  EXECOFFICENAME 
                       ,''  PACK,1  CHANGERATIO,''  POSITION 
                       FROM C_LONGTERMMEDORD , C_MEDUSAGE,C_PERFORMFREQ,C_LTMEDORDEXEC Z 
                       INNER JOIN T_OPERATOR N ON Z.OPERATORID=N.OPERATORID 
                       LEFT JOIN T_OFFICE M ON Z.EXECOFFICEID = M.OFFICEID,
                       (
							SELECT CURRENCYNAME,
							LEECHDOMCHEMNAME,
							STROKENO,
							LEECHDOMCLASS,
							LEECHDOMUSE,
							RECIPEHEADSHIP,
							DOSAGETYPE,
							TOXICITY,
							EXPLAIN,
							ARCHIVESTIME,
							STOPTIME,
							LEECHDOMALIAS,
							CHARACTER,
							FUNCTIONSORT,
							DRUGTRUTHACTION,
							FITDISEASE,
							TABU,
							ADVERT,
							RECIPROCITY,
							BADNESSFEEDBACK,
							STORAGE,
							LEECHDOMDETAILNO LEECHDOMNO,
							SPECS,
							PACK,
							UNIT,
							DOSAGEUNIT,
							CHANGERATIO,
							BARCODE,
							GMP,
							PRODUCTAREA,
							RATIFYNO,
							REGISTERBRAND,
							OUTPATIENTUNIT,
							INHOSPITALUNIT,
							WORTH,
							SOURCE,
							BUYPRICE,
							MEDICARETYPE,
							BID,
							RATIO,
							WHOLESALEPRICE,
							USAGEDOSAGE,
							ENHANCERATIO,
							RETAILPRICE,
							BATCHCALCULATE,
							TRADENAME LEECHDOMNAME,
							T_CODEX_DETAIL.SPELLNO,
							T_CODEX_DETAIL.ALIASNO,
							T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO CODENO
							FROM T_CODEX,T_CODEX_DETAIL
							WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO
							) T_CODEX
                       WHERE 
                       C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID 
                       AND 
                       C_LONGTERMMEDORD.FREQID  = C_PERFORMFREQ.FREQID AND 
                       MEDORDTYPE ='自备药品' 
                       AND T_CODEX.LEECHDOMNO=C_LONGTERMMEDORD.ITEMNO 
                       AND C_LONGTERMMEDORD.INHOSID = Z.INHOSID AND C_LONGTERMMEDORD.CURRENTINHOSMARK=Z.CURRENTINHOSMARK 
                       AND C_LONGTERMMEDORD.PARENTNO = Z.PARENTNO AND C_LONGTERMMEDORD.CHILDNO=Z.CHILDNO 
                       AND Z.INHOSID=:INHOSID AND Z.CURRENTINHOSMARK=:CURRENTINHOSMARK 
                       AND Z.PARENTNO=:PARENTNO AND Z.CHILDNO=:CHILDNO ";

                parameter.Add(":INHOSID", inhosID);
                parameter.Add(":CURRENTINHOSMARK", currentMark);
                parameter.Add(":PARENTNO", parentNO);
                parameter.Add(":CHILDNO", childNO);
                data.ExecuteDataset(sqlString, parameter, entityData, "C_LTMEDORDEXEC");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 药品费
        /// </summary>
        /// <param name="inhosID">住院流水号</param>
        /// <param name="currentMark">住院号标识</param>
        /// <param name="parentNO">医嘱单号</param>
        /// <param name="childNO">子序号</param>
        /// <returns>医嘱执行单</returns>
        public DataSet FindExecInfoForInvalid_药品费(string inhosID, int currentMark, int parentNO, int childNO)
        {
            // Uses the same drug join as the self-supplied variant but accepts two order types.
            // PACK and CHANGERATIO come from the derived drug table, and the executing
            // department's name fills EXECOFFICENAME instead of being left empty.
            try
            {
                string sqlString = "";
                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(4);
                DataSet entityData = new DataSet();
                sqlString =
                   @" SELECT Z.INHOSID,Z.DETAILACCOUNTID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,
                       Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, N.OPERATORNAME,M.OFFICE,Z.OPERATETIME,
                       Z.EXECTIMES,Z.EXECTYPE,C_LONGTERMMEDORD.MEDORD,
                       T_CODEX.UNIT ,C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,M.OFFICE  EXECOFFICENAME,T_CODEX.PACK,T_CODEX.CHANGERATIO,''  POSITION 
                       FROM C_LONGTERMMEDORD , C_MEDUSAGE,C_PERFORMFREQ,C_LTMEDORDEXEC
                       Z  INNER JOIN T_OPERATOR N ON Z.OPERATORID=N.OPERATORID 
                       LEFT JOIN T_OFFICE M ON Z.EXECOFFICEID = M.OFFICEID,
                       (
							SELECT CURRENCYNAME,
							LEECHDOMCHEMNAME,
							STROKENO,
							LEECHDOMCLASS,
							LEECHDOMUSE,
							RECIPEHEADSHIP,
							DOSAGETYPE,
							TOXICITY,
							EXPLAIN,
							ARCHIVESTIME,
							STOPTIME,
							LEECHDOMALIAS,
							CHARACTER,
							FUNCTIONSORT,
							DRUGTRUTHACTION,
							FITDISEASE,
							TABU,
							ADVERT,
							RECIPROCITY,
							BADNESSFEEDBACK,
							STORAGE,
							LEECHDOMDETAILNO LEECHDOMNO,
							SPECS,
							PACK,
							UNIT,
							DOSAGEUNIT,
							CHANGERATIO,
							BARCODE,
							GMP,
							PRODUCTAREA,
							RATIFYNO,
							REGISTERBRAND,
							OUTPATIENTUNIT,
							INHOSPITALUNIT,
							WORTH,
							SOURCE,
							BUYPRICE,
							MEDICARETYPE,
							BID,
							RATIO,
							WHOLESALEPRICE,
							USAGEDOSAGE,
							ENHANCERATIO,
							RETAILPRICE,
							BATCHCALCULATE,
							TRADENAME LEECHDOMNAME,
							T_CODEX_DETAIL.SPELLNO,
							T_CODEX_DETAIL.ALIASNO,
							T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO CODENO
							FROM T_CODEX,T_CODEX_DETAIL
							WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO
							) T_CODEX
                       WHERE 
                       C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID 
                       AND 
                       C_LONGTERMMEDORD.FREQID = C_PERFORMFREQ.FREQID 
                       AND T_CODEX.LEECHDOMNO=C_LONGTERMMEDORD.ITEMNO 
                       AND 
                       MEDORDTYPE IN('药品费','中草药') 
                       AND C_LONGTERMMEDORD.INHOSID = Z.INHOSID AND C_LONGTERMMEDORD.CURRENTINHOSMARK=Z.CURRENTINHOSMARK 
                       AND C_LONGTERMMEDORD.PARENTNO = Z.PARENTNO AND C_LONGTERMMEDORD.CHILDNO=Z.CHILDNO 
                       AND Z.INHOSID=:INHOSID AND Z.CURRENTINHOSMARK=:CURRENTINHOSMARK 
                       AND Z.PARENTNO=:PARENTNO AND Z.CHILDNO=:CHILDNO ";


                parameter.Add(":INHOSID", inhosID);
                parameter.Add(":CURRENTINHOSMARK", currentMark);
                parameter.Add(":PARENTNO", parentNO);
                parameter.Add(":CHILDNO", childNO);
                data.ExecuteDataset(sqlString, parameter, entityData, "C_LTMEDORDEXEC");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 医材费
        /// </summary>
        /// <param name="inhosID">住院流水号</param>
        /// <param name="currentMark">住院号标识</param>
        /// <param name="parentNO">医嘱单号</param>
        /// <param name="childNO">子序号</param>
        /// <returns>医嘱执行单</returns>
        public DataSet FindExecInfoForInvalid_医材费(string inhosID, int currentMark, int parentNO, int childNO)
        {
            // Identical in joins and columns to the drug-fee variant, except that only the single
            // order type 医材费 is accepted.
            try
            {
                string sqlString = "";
                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(4);
                DataSet entityData = new DataSet();
                sqlString =
                   @" SELECT Z.INHOSID,Z.DETAILACCOUNTID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,
                       Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, N.OPERATORNAME,M.OFFICE,Z.OPERATETIME,
                       Z.EXECTIMES,Z.EXECTYPE,C_LONGTERMMEDORD.MEDORD,
                       T_CODEX.UNIT ,C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,M.OFFICE  EXECOFFICENAME,T_CODEX.PACK,T_CODEX.CHANGERATIO,''  POSITION 
                       FROM C_LONGTERMMEDORD , C_MEDUSAGE,C_PERFORMFREQ,C_LTMEDORDEXEC
                       Z  INNER JOIN T_OPERATOR N ON Z.OPERATORID=N.OPERATORID 
                       LEFT JOIN T_OFFICE M ON Z.EXECOFFICEID = M.OFFICEID,
                       (
							SELECT CURRENCYNAME,
							LEECHDOMCHEMNAME,
							STROKENO,
							LEECHDOMCLASS,
							LEECHDOMUSE,
							RECIPEHEADSHIP,
							DOSAGETYPE,
							TOXICITY,
							EXPLAIN,
							ARCHIVESTIME,
							STOPTIME,
							LEECHDOMALIAS,
							CHARACTER,
							FUNCTIONSORT,
							DRUGTRUTHACTION,
							FITDISEASE,
							TABU,
							ADVERT,
							RECIPROCITY,
							BADNESSFEEDBACK,
							STORAGE,
							LEECHDOMDETAILNO LEECHDOMNO,
							SPECS,
							PACK,
							UNIT,
							DOSAGEUNIT,
							CHANGERATIO,
							BARCODE,
							GMP,
							PRODUCTAREA,
							RATIFYNO,
							REGISTERBRAND,
							OUTPATIENTUNIT,
							INHOSPITALUNIT,
							WORTH,
							SOURCE,
							BUYPRICE,
							MEDICARETYPE,
							BID,
							RATIO,
							WHOLESALEPRICE,
							USAGEDOSAGE,
							ENHANCERATIO,
							RETAILPRICE,
							BATCHCALCULATE,
							TRADENAME LEECHDOMNAME,
							T_CODEX_DETAIL.SPELLNO,
							T_CODEX_DETAIL.ALIASNO,
							T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO CODENO
							FROM T_CODEX,T_CODEX_DETAIL
							WHERE T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO
							) T_CODEX
                       WHERE 
                       C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID 
                       AND 
                       C_LONGTERMMEDORD.FREQID = C_PERFORMFREQ.FREQID 
                       AND T_CODEX.LEECHDOMNO=C_LONGTERMMEDORD.ITEMNO 
                       AND 
                       MEDORDTYPE ='医材费' 
                       AND C_LONGTERMMEDORD.INHOSID = Z.INHOSID AND C_LONGTERMMEDORD.CURRENTINHOSMARK=Z.CURRENTINHOSMARK 
                       AND C_LONGTERMMEDORD.PARENTNO = Z.PARENTNO AND C_LONGTERMMEDORD.CHILDNO=Z.CHILDNO 
                       AND Z.INHOSID=:INHOSID AND Z.CURRENTINHOSMARK=:CURRENTINHOSMARK 
                       AND Z.PARENTNO=:PARENTNO AND Z.CHILDNO=:CHILDNO ";


                parameter.Add(":INHOSID", inhosID);
                parameter.Add(":CURRENTINHOSMARK", currentMark);
                parameter.Add(":PARENTNO", parentNO);
                parameter.Add(":CHILDNO", childNO);
                data.ExecuteDataset(sqlString, parameter, entityData, "C_LTMEDORDEXEC");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 医师撤销之后的确认查询数据
        /// </summary>
        /// <param name="inhosID">住院流水号</param>
        /// <returns></returns>
        public DataSet FindExecInfoForInvalid(string inhosID)
        {
            // Gathers one INHOSID's executions of valid order lines from three branches. The first
            // takes terminology lines and the second nursing and exam lines, both with frequency
            // joined by LEFT JOIN. The third takes drug, herbal, material and self-supplied lines,
            // joined to V_CODEX, usage and frequency by inner joins. UNION, not UNION ALL, drops
            // rows that are identical in every column.
            try
            {
                string sqlString = "";
                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(4);
                DataSet entityData = new DataSet();
                // ZXOPERATORNAME comes from TAKEOPERATORID, OPERATORNAME from OPERATORID and
                // TRUEEXECOPERATOR from TRUEEXECOPERATORID. The LEFT JOINs keep a row whose
                // operator ids are null or unmatched. The join to T_USERS through MEDORDDOCTORID
                // is an inner join, so a line with an unknown doctor is dropped.
                sqlString =
                   @" SELECT * FROM (
                    SELECT Z.INHOSID,Z.DETAILACCOUNTID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,
                       Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, C.OPERATORNAME  ZXOPERATORNAME,C1.OPERATORNAME,D.OFFICE,Z.OPERATETIME,
                       Z.EXECTIMES,A.MEDORD,
                       A.DOSEUNIT  UNIT,''  MEDUSAGE,''   TYPE,B.PERFORMFREQ,B.TIMES,''  EXECOFFICENAME,T_USERS.USERNAME as MEDORDDOCTOR,OCCURDATE  ,''  PACK,1  CHANGERATIO,''  POSITION ,MEDORDTYPE  ,DOSE,DOSEunit,TAKEOPERATTIME,TAKEOPERATORID,TAKEPLANTIME,Z.TRUEEXECDATE,Z.TRUEEXECOPERATORID,Z.TRUEOPERATEDATE,C2.OPERATORNAME  TRUEEXECOPERATOR,A.NOTE
                       FROM C_LTMEDORDEXEC Z 
                       INNER JOIN C_LONGTERMMEDORD A ON A.PARENTNO=Z.PARENTNO AND Z.CHILDNO=A.CHILDNO 
                       AND A.CURRENTINHOSMARK = Z.CURRENTINHOSMARK AND A.INHOSID =Z.INHOSID AND A.INVALIDMARK = 0
                       LEFT JOIN T_OPERATOR C ON Z.TAKEOPERATORID=C.OPERATORID 
                       LEFT JOIN T_OPERATOR C1 ON Z.OPERATORID=C1.OPERATORID 
                       LEFT JOIN T_OFFICE D ON Z.EXECOFFICEID = D.OFFICEID 
                       LEFT JOIN C_PERFORMFREQ B ON A.FREQID=B.FREQID
                       LEFT JOIN T_OPERATOR C2 ON Z.TRUEEXECOPERATORID=C2.OPERATORID
                       ,T_USERS
                       WHERE A.MEDORDTYPE='医嘱术语' AND
                        Z.INHOSID=:INHOSID and A.MEDORDDOCTORID = T_USERS.USERID
                        UNION
                        SELECT Z.INHOSID,Z.DETAILACCOUNTID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,
                       Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, N.OPERATORNAME  ZXOPERATORNAME,N1.OPERATORNAME,M.OFFICE,Z.OPERATETIME,
                       Z.EXECTIMES,C_LONGTERMMEDORD.MEDORD,
                       C_LONGTERMMEDORD.DOSEUNIT  UNIT,''  MEDUSAGE,''   TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,M.OFFICE  EXECOFFICENAME,T_USERS.USERNAME as MEDORDDOCTOR,OCCURDATE  ,''  PACK
                       ,1  CHANGERATIO,''  POSITION ,MEDORDTYPE ,DOSE,DOSEunit,TAKEOPERATTIME,TAKEOPERATORID,TAKEPLANTIME,Z.TRUEEXECDATE,Z.TRUEEXECOPERATORID,Z.TRUEOPERATEDATE,C2.OPERATORNAME  TRUEEXECOPERATOR,C_LONGTERMMEDORD.NOTE
                       FROM C_LTMEDORDEXEC Z 
                       INNER JOIN C_LONGTERMMEDORD 
                       ON C_LONGTERMMEDORD.INHOSID = Z.INHOSID AND C_LONGTERMMEDORD.CURRENTINHOSMARK=Z.CURRENTINHOSMARK 
                       AND C_LONGTERMMEDORD.PARENTNO = Z.PARENTNO AND C_LONGTERMMEDORD.CHILDNO=Z.CHILDNO  AND C_LONGTERMMEDORD.INVALIDMARK = 0
                       LEFT JOIN T_OPERATOR N ON Z.TAKEOPERATORID=N.OPERATORID 
                       LEFT JOIN T_OPERATOR N1 ON Z.OPERATORID=N1.OPERATORID 
                       LEFT JOIN C_PERFORMFREQ ON  C_LONGTERMMEDORD.FREQID=C_PERFORMFREQ.FREQID
                       LEFT JOIN T_OFFICE M ON Z.EXECOFFICEID = M.OFFICEID 
                       LEFT JOIN T_OPERATOR C2 ON Z.TRUEEXECOPERATORID=C2.OPERATORID
                       ,T_USERS
                       WHERE 
                       MEDORDTYPE IN ('护理项目','检查化验') 
                       AND Z.INHOSID=:INHOSID and C_LONGTERMMEDORD.MEDORDDOCTORID = T_USERS.USERID
                       UNION
                       SELECT Z.INHOSID,Z.DETAILACCOUNTID,Z.CURRENTINHOSMARK,Z.PARENTNO,Z.CHILDNO,Z.EXECTYPE,
                       Z.EXECDATE,Z.AMOUNT,Z.UNITPRICE,Z.MONEY, N.OPERATORNAME  ZXOPERATORNAME,N1.OPERATORNAME,M.OFFICE,Z.OPERATETIME,
                       Z.EXECTIMES,C_LONGTERMMEDORD.MEDORD,
                       T_CODEX.UNIT ,C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,M.OFFICE  EXECOFFICENAME,T_USERS.USERNAME as MEDORDDOCTOR,OCCURDATE
                       ,
                       T_CODEX.PACK,T_CODEX.CHANGERATIO,''  POSITION ,MEDORDTYPE,DOSE,DOSEunit,TAKEOPERATTIME,TAKEOPERATORID,TAKEPLANTIME,Z.TRUEEXECDATE,Z.TRUEEXECOPERATORID,Z.TRUEOPERATEDATE,C2.OPERATORNAME  TRUEEXECOPERATOR,C_LONGTERMMEDORD.NOTE 
                       FROM C_LONGTERMMEDORD , C_MEDUSAGE,C_PERFORMFREQ,C_LTMEDORDEXEC Z 
                       LEFT JOIN T_OPERATOR N ON Z.TAKEOPERATORID=N.OPERATORID 
                       LEFT JOIN T_OPERATOR N1 ON Z.OPERATORID=N1.OPERATORID 
                       LEFT JOIN T_OPERATOR C2 ON Z.TRUEEXECOPERATORID=C2.OPERATORID
                       LEFT JOIN T_OFFICE M ON Z.EXECOFFICEID = M.OFFICEID,
                       V_CODEX T_CODEX,T_USERS
                       WHERE 
                       C_LONGTERMMEDORD.USAGEID = C_MEDUSAGE.USAGEID 
                       AND 
                       C_LONGTERMMEDORD.FREQID = C_PERFORMFREQ.FREQID 
                       AND T_CODEX.LEECHDOMNO=C_LONGTERMMEDORD.ITEMNO 
                       AND 
                       MEDORDTYPE IN('药品费','中草药','医材费','自备药品') 
                       AND C_LONGTERMMEDORD.INHOSID = Z.INHOSID AND C_LONGTERMMEDORD.CURRENTINHOSMARK=Z.CURRENTINHOSMARK 
                       AND C_LONGTERMMEDORD.PARENTNO = Z.PARENTNO AND C_LONGTERMMEDORD.CHILDNO=Z.CHILDNO AND C_LONGTERMMEDORD.INVALIDMARK = 0
                       AND Z.INHOSID=:INHOSID and C_LONGTERMMEDORD.MEDORDDOCTORID = T_USERS.USERID
                       ) EXEC ORDER BY PARENTNO,EXECTIMES,OPERATETIME,CHILDNO";

                parameter.Add(":INHOSID", inhosID);
                // CURRENTINHOSMARK is not filtered, so executions of every stay of the INHOSID are
                // merged. They are ordered by PARENTNO, EXECTIMES, OPERATETIME and CHILDNO across
                // all three branches.
                data.ExecuteDataset(sqlString, parameter, entityData, "C_LTMEDORDEXEC");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询没有记账的医嘱执行单
        /// </summary>
        /// <param name="InHosID">住院流水</param>
        /// <returns>医嘱执行单</returns>
        public DataSet QuaryNotChargeByInHosID(string InHosID)
        {
            // This method has no try block, so database errors reach the caller unwrapped, unlike
            // the rest of the class.
            string sqlString = "";
            QueryParameterCollection parameter;
            parameter = new QueryParameterCollection(1);
            LTMedOrdExecData entityData = new LTMedOrdExecData();
            // Unbilled means ISCHARGE 0. Invalidated executions are excluded, and every stay mark
            // of the INHOSID is included.
            sqlString = "SELECT * FROM C_LTMEDORDEXEC WHERE INHOSID=:INHOSID AND ISCHARGE = 0 AND INVALIDMARK = 0";
            parameter.Add(":INHOSID", InHosID);
            // Every column of the matching rows is returned in the typed set. An INHOSID with no
            // unbilled valid execution yields an empty table rather than null.
            data.ExecuteDataset(sqlString, parameter, entityData, "C_LTMEDORDEXEC");

            return entityData;
        }

        /// <summary>
        /// 查询药房的审查时间
        /// </summary>
        /// <param name="InHosOfficeID">药房流水</param>
        /// <param name="startTime">开始时间</param>
        /// <returns></returns>
        public DataSet QuaryOfficeAuditingDate(string InHosOfficeID, DateTime startTime)
        {
            // No audit-mark filter applies, so any row with an AUDITINGDATE at or after startTime
            // counts, and rows with a null AUDITINGDATE fail the comparison. Two executions
            // audited at the same moment in different batches give two rows, one per batch.
            try
            {
                string sqlString = "";
                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(2);
                DataSet entityData = new DataSet();
                // DISTINCT gives one row per audit time and batch pair, newest audit first.
                sqlString = "SELECT DISTINCT AUDITINGDATE,C_LTMEDORDEXEC.CONFIGBATCH " +
 "FROM H_INHOS_RECORD,C_LTMEDORDEXEC " +
 "WHERE H_INHOS_RECORD.INHOSID = C_LTMEDORDEXEC.INHOSID " +
 "AND H_INHOS_RECORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK " +
 "AND H_INHOS_RECORD.INHOSOFFICEID = :INHOSOFFICEID AND AUDITINGDATE >= :STARTTIME ORDER BY C_LTMEDORDEXEC.AUDITINGDATE DESC";
                parameter.Add(":INHOSOFFICEID", InHosOfficeID);
                parameter.Add(":STARTTIME", startTime);
                data.ExecuteDataset(sqlString, parameter, entityData);

                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询出各药房的审查时间
        /// </summary>
        /// <param name="auditingDate">审查日期</param>
        /// <returns></returns>
        public DataSet QuaryOfficeAuditingDateByAuditingDate( DateTime auditingDate)
        {
            // Lists, for one day, each ward with the distinct audit times found there. A ward
            // audited at two different times gives two rows, newest first within that ward, and
            // the wards are ordered by name.
            try
            {
                string sqlString = "";
                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(1);
                DataSet entityData = new DataSet();
                // Only AUDITINGMARK 1 counts here. DATE() lets any time on the given day match
                // when auditingDate is at midnight.
                sqlString = "SELECT DISTINCT T_OFFICE.OFFICE  INHOSOFFICE,H_INHOS_RECORD.INHOSOFFICEID,AUDITINGDATE,T_OFFICE.SPELLNO " +
                    "FROM H_INHOS_RECORD,C_LTMEDORDEXEC,T_OFFICE " +
                    "WHERE H_INHOS_RECORD.INHOSID = C_LTMEDORDEXEC.INHOSID " +
                    "AND H_INHOS_RECORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK " +
                    "AND H_INHOS_RECORD.INHOSOFFICEID = T_OFFICE.OFFICEID " +
                    "AND C_LTMEDORDEXEC.AUDITINGMARK = 1 " +
                    "AND DATE(C_LTMEDORDEXEC.AUDITINGDATE) = :AUDITINGDATE ORDER BY T_OFFICE.OFFICE,C_LTMEDORDEXEC.AUDITINGDATE DESC";
                parameter.Add(":AUDITINGDATE", auditingDate);
                data.ExecuteDataset(sqlString, parameter, entityData);
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询出药房的停记录
        /// </summary>
        /// <param name="InHosOfficeID"></param>
        /// <param name="AuditingDate"></param>
        /// <param name="startTime"></param>
        /// <param name="CONFIGBATCH"></param>
        /// <returns></returns>
        public DataSet QuaryStopLeechdomByInHosOfficeID(string InHosOfficeID, string AuditingDate, DateTime startTime,string CONFIGBATCH)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlString = "";
                QueryParameterCollection parameter;
                LTMedOrdExecData entityData = new LTMedOrdExecData();
                // Both an exact AUDITINGDATE and a lower bound apply, so a row is returned only
                // when the chosen audit time is also at or after startTime. AuditingDate is bound
                // as a string and compared by the database.
                sqlString = "SELECT P_INHOSSENDLEECHDOM.INHOSID,C_LONGTERMMEDORD.DOSEUNIT,T_CODEX_DETAIL.TRADENAME,H_INHOS_RECORD.OFFICEBEDID,PATIENTNAME,T_PATIENT_INFO.SEX,T_PATIENT_INFO.AGE,T_PATIENT_INFO.AGEUNIT,T_CODEX_DETAIL.SPECS,SPEC,T_CODEX_DETAIL.UNIT,P_INHOSSENDLEECHDOM.AMOUNT,P_INHOSSENDLEECHDOM.DOSAGE,C_LONGTERMMEDORD.DOSE,P_INHOSSENDLEECHDOM.MONEY,C_LTMEDORDEXEC.*,C_PERFORMFREQ.PERFORMFREQ,T_users.USERname  MEDORDDOCTOR,T_OPERATOR.OPERATORNAME  MEDORDNURSE,B.OFFICE  INHOSOFFICE,'姓名： ' || PATIENTNAME || '    床号： ' || H_INHOS_RECORD.OFFICEBEDID || '    性别： ' || T_PATIENT_INFO.SEX || '    年龄：' || char(T_PATIENT_INFO.AGE) || '    住院号： '|| H_INHOS_RECORD.inhosid  PATIENTINFO " +
"FROM H_INHOS_RECORD,T_PATIENT_INFO,P_INHOSSENDLEECHDOM,T_CODEX_DETAIL,T_OFFICE,C_LTMEDORDEXEC,C_LONGTERMMEDORD,C_PERFORMFREQ,T_users,T_OPERATOR,T_OFFICE B " +
"WHERE H_INHOS_RECORD.DIAGNOSEID = T_PATIENT_INFO.DIAGNOSEID and H_INHOS_RECORD.INHOSID = C_LTMEDORDEXEC.INHOSID and H_INHOS_RECORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK and P_INHOSSENDLEECHDOM.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO AND P_INHOSSENDLEECHDOM.LEECHDOMSTATE = 0 AND P_INHOSSENDLEECHDOM.EXECPHARMACYID = T_OFFICE.OFFICEID AND T_OFFICE.OFFICE = '静脉配置中心' AND P_INHOSSENDLEECHDOM.INHOSID = C_LTMEDORDEXEC.INHOSID AND P_INHOSSENDLEECHDOM.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK AND P_INHOSSENDLEECHDOM.DETAILACCOUNTID = C_LTMEDORDEXEC.DETAILACCOUNTID AND C_LTMEDORDEXEC.INHOSID = C_LONGTERMMEDORD.INHOSID AND C_LONGTERMMEDORD.MEDORDDOCTORID = T_users.USERID AND C_LONGTERMMEDORD.MEDORDNURSEID = T_OPERATOR.OPERATORID AND H_INHOS_RECORD.INHOSOFFICEID = B.OFFICEID AND C_LTMEDORDEXEC.CURRENTINHOSMARK = C_LONGTERMMEDORD.CURRENTINHOSMARK AND C_LTMEDORDEXEC.PARENTNO = C_LONGTERMMEDORD.PARENTNO AND C_PERFORMFREQ.FREQID = C_LONGTERMMEDORD.FREQID AND AUDITINGMARK <> -1 AND  C_LTMEDORDEXEC.CHILDNO = C_LONGTERMMEDORD.CHILDNO AND H_INHOS_RECORD.INHOSOFFICEID = :INHOSOFFICEID AND C_LTMEDORDEXEC.CONFIGBATCH=:CONFIGBATCH AND AUDITINGDATE = :AUDITINGDATE AND AUDITINGDATE >= :STARTTIME ORDER BY C_LTMEDORDEXEC.DETAILACCOUNTID";
                // CONFIGBATCH narrows the result to one batch. Together with AuditingDate it
                // selects the rows of one AUDITINGDATE and CONFIGBATCH pair, such as the pairs
                // QuaryOfficeAuditingDate returns.
                parameter = new QueryParameterCollection(3);
                parameter.Add(":INHOSOFFICEID", InHosOfficeID);
                parameter.Add(":CONFIGBATCH", CONFIGBATCH);
                parameter.Add(":AUDITINGDATE", AuditingDate);
                parameter.Add(":STARTTIME", startTime);
                data.ExecuteDataset(sqlString, parameter, entityData, "C_LTMEDORDEXEC");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// QuaryMedordCount
        /// </summary>
        /// <returns></returns>
        public DataSet QuaryMedordCount()
        {
            try
            {
                string sqlString = "";
                DataSet entityData = new DataSet();
                // Counts, per patient currently in hospital (INHOSSTATE 0), the executions that
                // FindVenaLiquid would list as reviewed and pending at the IV centre.
                sqlString = "SELECT H_INHOS_RECORD.INHOSID,INHOSOFFICEID,COUNT(*)  MEDORDCOUNT FROM H_INHOS_RECORD,C_LTMEDORDEXEC,C_LONGTERMMEDORD,T_OFFICE B WHERE H_INHOS_RECORD.INHOSSTATE=0 AND C_LTMEDORDEXEC.INHOSID = H_INHOS_RECORD.INHOSID AND C_LTMEDORDEXEC.CURRENTINHOSMARK = H_INHOS_RECORD.CURRENTINHOSMARK AND B.OFFICEID = C_LONGTERMMEDORD.EXECOFFICEID AND B.OFFICE = '静脉配置中心' AND C_LONGTERMMEDORD.INHOSID = C_LTMEDORDEXEC.INHOSID AND C_LONGTERMMEDORD.CURRENTINHOSMARK = C_LTMEDORDEXEC.CURRENTINHOSMARK AND C_LONGTERMMEDORD.PARENTNO = C_LTMEDORDEXEC.PARENTNO AND C_LONGTERMMEDORD.CHILDNO = C_LTMEDORDEXEC.CHILDNO AND AUDITINGMARK = 0 AND C_LONGTERMMEDORD.STOPDATE IS NULL AND REVIEWOPERATORID IS NOT NULL AND REVIEWOPERATORID <> '' AND C_LONGTERMMEDORD.ISSENDLEECHDOM = 0 AND C_LONGTERMMEDORD.INVALIDMARK = 0 AND C_LTMEDORDEXEC.INVALIDMARK = 0 GROUP BY H_INHOS_RECORD.INHOSID,INHOSOFFICEID";
                // No parameters are needed, so the overload without a parameter collection is
                // used. Each row carries INHOSID, INHOSOFFICEID and MEDORDCOUNT. A stay with no
                // matching executions has no row at all rather than a zero count.
                data.ExecuteDataset(sqlString, entityData);
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据医嘱数据确定是否需要记账
        /// </summary>
        /// <param name="inhosID"></param>
        /// <param name="currentMark"></param>
        /// <param name="parentNO"></param>
        /// <param name="childNO"></param>
        /// <returns></returns>
        public DataSet QueryExecDetailCharge(string inhosID, int currentMark, int parentNO, int childNO)
        {
            try
            {
                string sqlString = "";
                DataSet entityData = new DataSet();
                // The inner join to H_INHOSCHARGE_DETAIL drops executions with no charge detail
                // row, so an empty result means none were billed.
                sqlString = @" SELECT A.PARENTNO,A.CHILDNO,A.INHOSID,A.CURRENTINHOSMARK,A.DETAILACCOUNTID,
                               B.OCCURDATE,C.OPERATORNAME, A.ISCHARGE ,A.ITEMID ,A.MONEY,A.EXECTIMES  ,A.AMOUNT,A.UNITPRICE 
                               FROM 
                               C_LTMEDORDEXEC A,H_INHOSCHARGE_DETAIL B ,T_OPERATOR C 
                                WHERE A.INHOSID=B.INHOSID AND A.CURRENTINHOSMARK = B.CURRENTINHOSMARK 
                                AND A. DETAILACCOUNTID = B.DETAILACCOUNTID AND B.OPERATORID = C.OPERATORID
                                AND A.INHOSID =:INHOSID AND A.CURRENTINHOSMARK =:CURRENTINHOSMARK 
                                AND A.PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO ";

                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(4);
                parameter.Add(":INHOSID", inhosID);
                parameter.Add(":CURRENTINHOSMARK", currentMark);
                parameter.Add(":PARENTNO", parentNO);
                parameter.Add(":CHILDNO", childNO);
                // An execution with two charge detail rows under the same detail account appears
                // twice, each time with that charge row's own OCCURDATE and operator name.
                data.ExecuteDataset(sqlString, parameter, entityData, "C_LTMEDORDEXEC");
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 执行护士更新
        /// </summary>
        /// <param name="entityData">EntityData.LTMedOrdExecData类型的实体数据</param>
        public void UpdateTakeOperator(DataSet entityData)
        {
            // Writes the take plan time, take operator and take time for each row, matching on
            // INHOSID, PARENTNO, EXECTIMES and CHILDNO. CURRENTINHOSMARK and DETAILACCOUNTID are
            // not in the WHERE clause. One row can therefore change executions of several stays or
            // detail accounts that share those four values, and any nonzero count passes.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                // Only the first table of the DataSet is read, whatever its name. Its rows must
                // carry the take columns and the key columns.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    sqlStruct.SqlString = "UPDATE C_LTMEDORDEXEC SET TAKEPLANTIME=:TAKEPLANTIME,TAKEOPERATORID=:TAKEOPERATORID,TAKEOPERATTIME=:TAKEOPERATTIME  WHERE INHOSID=:INHOSID AND PARENTNO=:PARENTNO AND EXECTIMES=:EXECTIMES AND CHILDNO=:CHILDNO";
                    sqlStruct.ParamFields = new ParamField[]
                    {
                         new ParamField(":TAKEPLANTIME","TAKEPLANTIME"),
                         new ParamField(":TAKEOPERATORID","TAKEOPERATORID"),
                         new ParamField(":TAKEOPERATTIME","TAKEOPERATTIME"),
                         new ParamField(":INHOSID","INHOSID"),
                         new ParamField(":DETAILACCOUNTID","DETAILACCOUNTID"),
                         new ParamField(":PARENTNO","PARENTNO"),
                         new ParamField(":EXECTIMES","EXECTIMES"),
                         new ParamField(":CHILDNO","CHILDNO")
                    };
                    
                    int result;
                    // The row's RowState is not consulted, so unchanged rows in the table are
                    // written as well.
                    result = data.ExecuteNonQuery(row, sqlStruct);

                    // Rows are processed in table order and the first row that matches nothing
                    // throws. Updates already made for earlier rows stay in place.
                    if (result == 0)
                    {
                        throw new LogonException("更新没有成功");
                    }
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询没有执行记录的长期或临时医嘱
        /// </summary>
        /// <param name="tag"></param>
        /// <param name="tagValue"></param>
        /// <param name="applyType"></param>
        /// <param name="LongOrTmp">如果为ALL表示全部医嘱，如果为“”表示长期临时同时出</param>
        /// <returns></returns>
        public DataSet FindLongOrTmpUnSendLeechdoms(string tag, string tagValue, string applyType, string starttime, string endtime, string LongOrTmp, string pharmacyid)
        {
            // Lists drug records not yet sent (SENDLEECHDOMMARK 0 and LEECHDOMSTATE 0) for one
            // storeroom and one OPERATEDATE range, joined back to the long-term or temporary order
            // that produced them. The SQL is assembled from four pieces: a mother-and-baby clause
            // from a system setting, a category clause chosen by applyType, a stay-or-ward clause
            // chosen by tag, and one of three query bodies chosen by LongOrTmp. Parameters are
            // added last to match the placeholders in the chosen text.
            try
            {
                string sqlString = "";
                DataSet entityData = new DataSet();
                QueryParameterCollection parameter;
                parameter = new QueryParameterCollection(3);
                string strLT = "";
                // The system setting decides whether a newborn's drugs can match the mother's
                // stay. "0" matches on either the child's or the mother's id; any other value
                // matches only the child's own id.
                string strIsSplit = Sylatro.Framework.Common.SystemInfo.SystemConfigs["母亲和新生儿发票是否分开打印"].DefaultValue;
                string strMotherAndBaby = " AND HL.INHOSID=CM.INHOSID ";
                if (strIsSplit == "0")
                {
                    // MOTHERID comes from the H_INHOS_RECORD row of the order's INHOSID, joined
                    // with LEFT JOIN inside CM. For an order with no such record MOTHERID is null,
                    // and only the direct match on the order's own INHOSID can then apply.
                    strMotherAndBaby = " AND  (HL.INHOSID=CM.INHOSID OR HL.INHOSID=CM.MOTHERID) ";
                }
                // The apply type adds one filter clause. An unlisted value adds none, so every
                // drug record in range is returned.
                switch (applyType)
                {
                    case "口服":
                        // Only records whose EXECTYPE is exactly 口服 pass. A null EXECTYPE is
                        // excluded.
                        strLT = " AND HL.EXECTYPE = '口服'";
                        break;
                    case "非口服":
                        // The IS NULL branch keeps records that have no EXECTYPE, which the !=
                        // test alone would drop. Together with the 口服 case, every record falls
                        // into exactly one of the two.
                        strLT = " AND (HL.EXECTYPE != '口服' OR HL.EXECTYPE IS NULL)";
                        break;
                    case "长期医嘱":
                        // LIKE '长期%' is a prefix match on LEECHSOURCETYPE, so any source type
                        // beginning with those characters passes.
                        strLT = " AND HL.LEECHSOURCETYPE LIKE '长期%'";
                        break;
                    case "临时医嘱":
                        strLT = " AND HL.LEECHSOURCETYPE LIKE '临时%'";
                        break;
                    case "精麻毒":
                        // Requires a long-term or temporary source and a TOXICITY containing any
                        // of the three characters. One of them is enough: a value containing 麻
                        // alone passes. A null TOXICITY never matches.
                        strLT = " AND (HL.LEECHSOURCETYPE LIKE '长期%' OR HL.LEECHSOURCETYPE LIKE '临时%') AND (TC.TOXICITY LIKE '%精%' OR TC.TOXICITY LIKE '%麻%' OR TC.TOXICITY LIKE '%毒%')";
                        break;
                    case "汇总":
                        // Same source restriction as 精麻毒 without the toxicity test, so every
                        // record of that category is also in this one.
                        strLT = " AND (HL.LEECHSOURCETYPE LIKE '长期%' OR HL.LEECHSOURCETYPE LIKE '临时%')";
                        break;

                    case "长期大输液":
                        // NOT LIKE on a null TOXICITY evaluates to unknown, so drugs with no
                        // toxicity value are excluded from the large-infusion, oral and non-oral
                        // categories.
                        strLT = @" AND HL.LEECHSOURCETYPE LIKE '长期%' AND TD.EXECTYPE LIKE '%大输液%' 
                                   AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%') "; 
                        break;
                    case "临时大输液":
                        strLT = @" AND HL.LEECHSOURCETYPE LIKE '临时%' AND TD.EXECTYPE LIKE '%大输液%' 
                                   AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%') ";
                        break;

                    case "长期口服":
                        // Null TD.EXECTYPE is allowed explicitly, because NOT LIKE alone would
                        // drop it.
                        strLT = @" AND HL.LEECHSOURCETYPE LIKE '长期%' AND ((TD.EXECTYPE NOT LIKE '%大输液%' AND TD.EXECTYPE IS NOT NULL) or TD.EXECTYPE IS NULL) AND HL.EXECTYPE='口服' AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%')";
                        break;
                    case "临时口服":
                        strLT = @" AND HL.LEECHSOURCETYPE LIKE '临时%' AND ((TD.EXECTYPE NOT LIKE '%大输液%' AND TD.EXECTYPE IS NOT NULL) or TD.EXECTYPE IS NULL) AND HL.EXECTYPE='口服' AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%')";
                        break;

                    case "长期精麻毒":
                        // Long-term counterpart of 精麻毒, restricted to one source type. A null
                        // TOXICITY again never matches.
                        strLT = @" AND HL.LEECHSOURCETYPE LIKE '长期%' AND (TC.TOXICITY LIKE '%精%' OR TC.TOXICITY LIKE '%麻%' OR TC.TOXICITY LIKE '%毒%')";
                        break;
                    case "临时精麻毒":
                        strLT = @" AND HL.LEECHSOURCETYPE LIKE '临时%' AND (TC.TOXICITY LIKE '%精%' OR TC.TOXICITY LIKE '%麻%' OR TC.TOXICITY LIKE '%毒%')";
                        break;

                    case "长期非口服不含大输液":
                        // Keeps records whose EXECTYPE is either not 口服 or null, and whose drug
                        // detail EXECTYPE is null or lacks 大输液. The toxicity conditions are not in
                        // parentheses here, but every part is joined by AND, so the meaning is the
                        // same as in the temporary case.
                        strLT = @" AND HL.LEECHSOURCETYPE LIKE '长期%' 
                                   AND ( (HL.EXECTYPE<>'口服' AND ((TD.EXECTYPE NOT LIKE '%大输液%' AND TD.EXECTYPE IS NOT NULL) or TD.EXECTYPE IS NULL))  OR (HL.EXECTYPE IS NULL AND ((TD.EXECTYPE NOT LIKE '%大输液%' AND TD.EXECTYPE IS NOT NULL) or TD.EXECTYPE IS NULL))) 
                                   AND TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%'";
                        break;

                    case "临时非口服不含大输液":
                        strLT = @" AND HL.LEECHSOURCETYPE LIKE '临时%' 
                                   AND ( (HL.EXECTYPE<>'口服' AND ((TD.EXECTYPE NOT LIKE '%大输液%' AND TD.EXECTYPE IS NOT NULL) or TD.EXECTYPE IS NULL))  OR (HL.EXECTYPE IS NULL AND ((TD.EXECTYPE NOT LIKE '%大输液%' AND TD.EXECTYPE IS NOT NULL) or TD.EXECTYPE IS NULL))) 
                                   AND (TC.TOXICITY NOT LIKE '%精%' AND TC.TOXICITY NOT LIKE '%麻%' AND TC.TOXICITY NOT LIKE '%毒%')";
                        break;
                }
                // "长期医嘱" and "临时医嘱" select one source. Any other value, including empty or "ALL",
                // unions both sources and sums AMOUNT and MONEY.
                if (LongOrTmp == "长期医嘱")
                {
                    // The long-term body reads orders from C_LONGTERMMEDORD joined to
                    // C_LTMEDORDEXEC in derived table CM, limited to valid drug-fee and herbal
                    // lines. It then joins the drug record HL by stay mark, detail account and
                    // item number. The constant MEDORDTYPE '长期医嘱' labels every row with its
                    // source.
                    sqlString =
                            @" SELECT HL.TRANSNUMBER,HL.UPLOADTIME,HL.AMOUNT,HL.BILLOFDOCTORID,HL.BILLOFOFFICEID,HL.CURRENTINHOSMARK,HL.DETAILACCOUNTID,HL.DOSAGE,HL.DOSE,HL.DOSEUNIT,
                              HL.ECIPENUM,HL.EXECTYPE,HL.FREQ,HL.LEAVEHOSLEECHDOM,HL.LEECHDOMNO,HL.LEECHDOMSTATE,HL.LEECHSOURCETYPE,HL.MEDICARETYPE,HL.MEDICINEAPPROVE,
                              HL.MONEY,HL.NMEDICARETYPE,HL.OCCUROFFICEID,HL.OPERATEDATE,HL.OPERATORID,HL.SENDLEECHDOMMARK,HL.SERIALNO,HL.STOREROOMID,HL.UNITPRICE,
                              HR.OFFICEBEDID,TD.TRADENAME,TD.SPECS,TD.UNIT,TD.PACK,
                              CM.INHOSID, CM.PARENTNO,CM.CHILDNO,CP.PERFORMFREQ,TC.LEECHDOMALIAS,TC.CURRENCYNAME,TD.PRODUCTAREA,
                              CM.DIAGNOSEID,CM.DOSECOUNT,CM.EXECTIMES,CM.EXECDATE,CM.NOTE,TC.DOSAGETYPE  
                              ,CM.CONFIGMODE,CM.CONFIGBATCH,TF.OFFICE  INHOSOFFICE,TU.USERNAME  MEDORDDOCTOR,
                              TP.PATIENTNAME,TP.SEX,TP.AGE,TR.OPERATORNAME  MEDORDNURSE,'长期医嘱'  MEDORDTYPE,
                              TP.PATIENTNAME,HR.OFFICEBEDID,TP.SEX,TP.AGE,HL.INHOSID,CM.STOPDATE,HR.MOTHERID
                              FROM H_INHOS_RECORD  HR,H_INHOSLEECHDOM_RECORD  HL,
                              (
                              SELECT CLM.INHOSID,CLM.PARENTNO,CLM.CHILDNO,CLM.CURRENTINHOSMARK,CLE.DETAILACCOUNTID,
                              HI.MOTHERID,CLM.DIAGNOSEID,CLM.DOSECOUNT,CLM.NOTE,CLM.EXECTIMES,CLE.EXECDATE,CLM.FREQID,CLM.MEDORDDOCTORID,CLM.MEDORDNURSEID,CLE.CONFIGMODE,
                              CLE.CONFIGBATCH,CLM.ITEMNO,CLM.STOPDATE
                              FROM C_LONGTERMMEDORD  CLM INNER JOIN C_LTMEDORDEXEC  CLE 
                              ON CLM.PARENTNO=CLE.PARENTNO AND CLM.CHILDNO=CLE.CHILDNO AND CLM.INHOSID=CLE.INHOSID 
                              AND CLM.CURRENTINHOSMARK=CLE.CURRENTINHOSMARK 
                              LEFT JOIN C_DOSAGE_MODE  CDM ON CLM.USAGEID=CDM.ID left join H_INHOS_RECORD  HI ON CLM.INHOSID=HI.INHOSID 
                               WHERE (CLM.MEDORDTYPE='药品费' OR CLM.MEDORDTYPE='中草药') AND CLM.INVALIDMARK=0 
                               ORDER BY CLM.INHOSID,CLM.PARENTNO,CLM.CHILDNO,CLM.EXECTIMES 
                               )  CM, C_PERFORMFREQ  CP 
                               ,T_USERS TU,T_OPERATOR TR,T_OFFICE TF,T_CODEX TC,T_CODEX_DETAIL TD,T_PATIENT_INFO TP
                               WHERE HR.INHOSID=HL.INHOSID AND HR.CURRENTINHOSMARK=HL.CURRENTINHOSMARK AND HL.SENDLEECHDOMMARK=0 AND HL.LEECHDOMSTATE=0 " + strMotherAndBaby + @" AND HL.CURRENTINHOSMARK=CM.CURRENTINHOSMARK AND HL.DETAILACCOUNTID=CM.DETAILACCOUNTID 
                               AND HL.LEECHDOMNO=CM.ITEMNO AND HL.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TD.LEECHDOMNO=TC.LEECHDOMNO 
                               AND TP.DIAGNOSEID=CM.DIAGNOSEID AND CM.MEDORDDOCTORID=TU.USERID AND CM.MEDORDNURSEID=TR.OPERATORID 
                               AND HR.INHOSOFFICEID=TF.OFFICEID AND HL.OPERATEDATE>=:STARTTIME AND HL.OPERATEDATE<:ENDTIME 
                               AND CP.FREQID=CM.FREQID AND HL.STOREROOMID=:PHARMACYID";
                    // The tag decides which of :INHOSID or :INHOSOFFICEID appears in the SQL. The
                    // parameter added at the end must follow the same test, or the statement has
                    // an unbound name.
                    if (tag == "按住院号")
                    { sqlString += " AND HR.INHOSID=:INHOSID "; }
                    else
                    {
                        // Ward filtering uses the billing ward and only records with no occurring
                        // ward.
                        sqlString += " AND HL.BILLOFOFFICEID = :INHOSOFFICEID AND (HL.OCCUROFFICEID = '' OR HL.OCCUROFFICEID IS NULL)";
                    }
                    // The category clause goes after the stay-or-ward clause and before ORDER BY.
                    // It refers to aliases TC, TD and HL, which exist in all three bodies, so one
                    // clause serves whichever body was chosen.
                    sqlString = sqlString + strLT + " ORDER BY HR.INHOSID,CM.PARENTNO ";
                }
                else if (LongOrTmp == "临时医嘱")
                {
                    // The temporary body reads C_TEMPMEDORD and C_TEMPMEDORDEXEC and supplies
                    // empty strings for CONFIGMODE, CONFIGBATCH and STOPDATE instead of reading
                    // them. Apart from that and its MEDORDTYPE label, it mirrors the long-term
                    // body.
                    sqlString =
                @" SELECT HL.TRANSNUMBER,HL.UPLOADTIME,HL.AMOUNT,HL.BILLOFDOCTORID,HL.BILLOFOFFICEID,HL.CURRENTINHOSMARK,HL.DETAILACCOUNTID,HL.DOSAGE,HL.DOSE,HL.DOSEUNIT,
                              HL.ECIPENUM,HL.EXECTYPE,HL.FREQ,HL.LEAVEHOSLEECHDOM,HL.LEECHDOMNO,HL.LEECHDOMSTATE,HL.LEECHSOURCETYPE,HL.MEDICARETYPE,HL.MEDICINEAPPROVE,
                              HL.MONEY,HL.NMEDICARETYPE,HL.OCCUROFFICEID,HL.OPERATEDATE,HL.OPERATORID,HL.SENDLEECHDOMMARK,HL.SERIALNO,HL.STOREROOMID,HL.UNITPRICE,
                              HR.OFFICEBEDID,TD.TRADENAME,TD.SPECS,TD.UNIT,TD.PACK,
                              CM.INHOSID, 
                              CM.PARENTNO,CM.CHILDNO,CP.PERFORMFREQ,TC.LEECHDOMALIAS,TC.CURRENCYNAME,
                              TD.PRODUCTAREA,
                              CM.DIAGNOSEID,CM.DOSECOUNT,CM.EXECTIMES,CM.EXECDATE,CM.NOTE,TC.DOSAGETYPE  
                              ,CM.CONFIGMODE,CM.CONFIGBATCH,TF.OFFICE  INHOSOFFICE,TU.USERNAME  MEDORDDOCTOR,
                              TP.PATIENTNAME,TP.SEX,TP.AGE,TR.OPERATORNAME  MEDORDNURSE,'临时医嘱'  MEDORDTYPE,
                              TP.PATIENTNAME,HR.OFFICEBEDID,TP.SEX,TP.AGE,HL.INHOSID,CM.STOPDATE,HR.MOTHERID
                              FROM H_INHOS_RECORD  HR,H_INHOSLEECHDOM_RECORD  HL,
                              (
                              SELECT CLM.INHOSID,CLM.PARENTNO,CLM.CHILDNO,CLM.CURRENTINHOSMARK,CLE.DETAILACCOUNTID,CLM.DIAGNOSEID,CLM.DOSECOUNT,CLM.NOTE,
                              CLM.EXECTIMES,CLE.EXECDATE,CLM.FREQID,CLM.MEDORDDOCTORID,CLM.MEDORDNURSEID,''  CONFIGMODE,
                              HI.MOTHERID,
                              ''  CONFIGBATCH,CLM.ITEMNO,'' STOPDATE
                              FROM  C_TEMPMEDORD  CLM INNER JOIN C_TEMPMEDORDEXEC  CLE 
                              ON CLM.PARENTNO=CLE.PARENTNO AND CLM.CHILDNO=CLE.CHILDNO AND CLM.INHOSID=CLE.INHOSID 
                              AND CLM.CURRENTINHOSMARK=CLE.CURRENTINHOSMARK 
                              LEFT JOIN C_DOSAGE_MODE  CDM ON CLM.USAGEID=CDM.ID 
                              left join H_INHOS_RECORD  HI ON CLM.INHOSID=HI.INHOSID
                              WHERE (CLM.MEDORDTYPE='药品费' OR CLM.MEDORDTYPE='中草药') AND CLM.INVALIDMARK=0 
                              ORDER BY CLM.INHOSID,CLM.PARENTNO,CLM.CHILDNO,CLM.EXECTIMES 
                              )  CM, C_PERFORMFREQ  CP 
                              ,T_USERS TU,T_OPERATOR TR,T_OFFICE TF,T_CODEX TC,T_CODEX_DETAIL TD,T_PATIENT_INFO TP
                              WHERE HR.INHOSID=HL.INHOSID AND HR.CURRENTINHOSMARK=HL.CURRENTINHOSMARK AND HL.SENDLEECHDOMMARK=0 AND HL.LEECHDOMSTATE=0 " + strMotherAndBaby + @" AND HL.CURRENTINHOSMARK=CM.CURRENTINHOSMARK AND HL.DETAILACCOUNTID=CM.DETAILACCOUNTID 
                              AND HL.LEECHDOMNO=CM.ITEMNO AND HL.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TD.LEECHDOMNO=TC.LEECHDOMNO 
                              AND TP.DIAGNOSEID=CM.DIAGNOSEID AND CM.MEDORDDOCTORID=TU.USERID AND CM.MEDORDNURSEID=TR.OPERATORID 
                              AND HR.INHOSOFFICEID=TF.OFFICEID AND HL.OPERATEDATE>=:STARTTIME AND HL.OPERATEDATE<:ENDTIME 
                              AND CP.FREQID=CM.FREQID AND HL.STOREROOMID=:PHARMACYID";
                    if (tag == "按住院号")
                    { sqlString += " AND HR.INHOSID=:INHOSID "; }
                    else
                    {
                        sqlString += " AND HL.BILLOFOFFICEID = :INHOSOFFICEID AND (HL.OCCUROFFICEID = '' OR HL.OCCUROFFICEID IS NULL)";
                    }
                    // Ordered by stay and order number only. Lines within one order sheet
                    // therefore have no fixed order among themselves.
                    sqlString = sqlString + strLT + " ORDER BY HR.INHOSID,CM.PARENTNO ";
                }
                else
                {
                    string stopdate = "";
                    // STOPDATE is turned into text so that the long-term half's column type fits
                    // the temporary half, which supplies '' for STOPDATE. Each branch uses the
                    // syntax of its database.
                    if (data.DatabaseType == DatabaseType.Oracle)
                    {
                        // Oracle form: to_char writes the timestamp as text with a four-digit year
                        // and 24-hour time.
                        stopdate = ",to_char(CLM.STOPDATE,'yyyy-MM-dd HH24:mi:ss') STOPDATE";
                    }
                    else
                    {
                        // Any other database type gets the nested VARCHAR form, which casts the
                        // timestamp to text and limits it to 19 characters, the length of a value
                        // laid out as yyyy-MM-dd HH:mm:ss.
                        stopdate = ",VARCHAR(VARCHAR(CLM.STOPDATE),19) STOPDATE";
                    }


                    // The combined body wraps both halves in derived table T and then groups.
                    // Unlike the single-source bodies, its halves leave out HL.INHOSID and the
                    // repeated patient columns, so both halves have the same column count.
                    // MEDICINEAPPROVE is selected inside T but is neither grouped nor returned.
                    sqlString =
                        @" SELECT INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMNO,ECIPENUM,UNITPRICE,
                          DOSAGE,BILLOFOFFICEID,BILLOFDOCTORID,STOREROOMID,OCCUROFFICEID,LEECHDOMALIAS,CURRENCYNAME,PRODUCTAREA,
                          OPERATEDATE,OPERATORID,LEAVEHOSLEECHDOM,LEECHDOMSTATE,SENDLEECHDOMMARK,
                          LEECHSOURCETYPE,EXECTYPE,SERIALNO,FREQ,DOSE,DOSEUNIT,MEDICARETYPE,NMEDICARETYPE,
                          TRANSNUMBER,UPLOADTIME,OFFICEBEDID,TRADENAME,SPECS,UNIT,PACK,PARENTNO,CHILDNO,
                          PERFORMFREQ,DIAGNOSEID,DOSECOUNT,EXECTIMES,EXECDATE,NOTE,DOSAGETYPE,CONFIGMODE
                          ,CONFIGBATCH,INHOSOFFICE,MEDORDDOCTOR,PATIENTNAME,SEX,AGE,MEDORDNURSE,MEDORDTYPE,
                          SUM(AMOUNT)  AMOUNT,SUM(MONEY)  MONEY,STOPDATE,MOTHERID
                          FROM
                          (
                          SELECT HL.TRANSNUMBER,HL.UPLOADTIME,HL.AMOUNT,HL.BILLOFDOCTORID,HL.BILLOFOFFICEID,HL.CURRENTINHOSMARK,HL.DETAILACCOUNTID,HL.DOSAGE,HL.DOSE,HL.DOSEUNIT,
                              HL.ECIPENUM,HL.EXECTYPE,HL.FREQ,HL.LEAVEHOSLEECHDOM,HL.LEECHDOMNO,HL.LEECHDOMSTATE,HL.LEECHSOURCETYPE,HL.MEDICARETYPE,HL.MEDICINEAPPROVE,
                              HL.MONEY,HL.NMEDICARETYPE,HL.OCCUROFFICEID,HL.OPERATEDATE,HL.OPERATORID,HL.SENDLEECHDOMMARK,HL.SERIALNO,HL.STOREROOMID,HL.UNITPRICE,
                              HR.OFFICEBEDID,TD.TRADENAME,TD.SPECS,TD.UNIT,TD.PACK,
                              CM.INHOSID, 
                              CM.PARENTNO,CM.CHILDNO,CP.PERFORMFREQ,TC.LEECHDOMALIAS,TC.CURRENCYNAME,
                              TD.PRODUCTAREA,
                              CM.DIAGNOSEID,CM.DOSECOUNT,CM.EXECTIMES,CM.EXECDATE,CM.NOTE,TC.DOSAGETYPE  
                              ,CM.CONFIGMODE,CM.CONFIGBATCH,TF.OFFICE  INHOSOFFICE,TU.USERNAME  MEDORDDOCTOR,
                              TP.PATIENTNAME,TP.SEX,TP.AGE,TR.OPERATORNAME  MEDORDNURSE,'长期医嘱'  MEDORDTYPE,
                              CM.STOPDATE,HR.MOTHERID
                              FROM H_INHOS_RECORD  HR,H_INHOSLEECHDOM_RECORD  HL,
                              (
                              SELECT CLM.INHOSID,CLM.PARENTNO,CLM.CHILDNO,CLM.CURRENTINHOSMARK,CLE.DETAILACCOUNTID,
                              HI.MOTHERID,
                              CLM.DIAGNOSEID,CLM.DOSECOUNT,CLM.NOTE,
                              CLM.EXECTIMES,CLE.EXECDATE,CLM.FREQID,CLM.MEDORDDOCTORID,CLM.MEDORDNURSEID,CLE.CONFIGMODE,
                              CLE.CONFIGBATCH,CLM.ITEMNO" + stopdate + " FROM " +
@"                              C_LONGTERMMEDORD  CLM INNER JOIN C_LTMEDORDEXEC  CLE 
                              ON CLM.PARENTNO=CLE.PARENTNO AND CLM.CHILDNO=CLE.CHILDNO AND CLM.INHOSID=CLE.INHOSID 
                              AND CLM.CURRENTINHOSMARK=CLE.CURRENTINHOSMARK 
                              LEFT JOIN C_DOSAGE_MODE  CDM ON CLM.USAGEID=CDM.ID left join H_INHOS_RECORD  HI ON CLM.INHOSID=HI.INHOSID
                               WHERE (CLM.MEDORDTYPE='药品费' OR CLM.MEDORDTYPE='中草药') AND CLM.INVALIDMARK=0 
                               ORDER BY CLM.INHOSID,CLM.PARENTNO,CLM.CHILDNO,CLM.EXECTIMES 
                               )  CM, C_PERFORMFREQ  CP 
                               ,T_USERS TU,T_OPERATOR TR,T_OFFICE TF,T_CODEX TC,T_CODEX_DETAIL TD,T_PATIENT_INFO TP
                               WHERE HR.INHOSID=HL.INHOSID AND HR.CURRENTINHOSMARK=HL.CURRENTINHOSMARK AND HL.SENDLEECHDOMMARK=0 AND HL.LEECHDOMSTATE=0 
                               AND HL.CURRENTINHOSMARK=CM.CURRENTINHOSMARK AND HL.DETAILACCOUNTID=CM.DETAILACCOUNTID " + strMotherAndBaby + @" AND HL.LEECHDOMNO=CM.ITEMNO AND HL.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TD.LEECHDOMNO=TC.LEECHDOMNO 
                               AND TP.DIAGNOSEID=CM.DIAGNOSEID AND CM.MEDORDDOCTORID=TU.USERID AND CM.MEDORDNURSEID=TR.OPERATORID 
                               AND HR.INHOSOFFICEID=TF.OFFICEID AND HL.OPERATEDATE>=:STARTTIME AND HL.OPERATEDATE<:ENDTIME 
                               AND CP.FREQID=CM.FREQID AND HL.STOREROOMID=:PHARMACYID";
                    // The category filter is appended to each half of the union separately, so
                    // both halves are filtered the same way before grouping.
                    if (tag == "按住院号")
                    { sqlString = sqlString + " AND HR.INHOSID=:INHOSID " + strLT; }
                    else
                    { sqlString = sqlString + " AND HL.BILLOFOFFICEID = :INHOSOFFICEID AND (HL.OCCUROFFICEID = '' OR HL.OCCUROFFICEID IS NULL) " + strLT; }
                    // The temporary half repeats the long-term half's column list in the same
                    // order, which UNION ALL requires. The constant MEDORDTYPE is a grouping
                    // column, so rows from the two sources never merge with each other.
                    sqlString = sqlString +
@" UNION ALL 
                              SELECT HL.TRANSNUMBER,HL.UPLOADTIME,HL.AMOUNT,HL.BILLOFDOCTORID,HL.BILLOFOFFICEID,HL.CURRENTINHOSMARK,HL.DETAILACCOUNTID,HL.DOSAGE,HL.DOSE,HL.DOSEUNIT,
                              HL.ECIPENUM,HL.EXECTYPE,HL.FREQ,HL.LEAVEHOSLEECHDOM,HL.LEECHDOMNO,HL.LEECHDOMSTATE,HL.LEECHSOURCETYPE,HL.MEDICARETYPE,HL.MEDICINEAPPROVE,
                              HL.MONEY,HL.NMEDICARETYPE,HL.OCCUROFFICEID,HL.OPERATEDATE,HL.OPERATORID,HL.SENDLEECHDOMMARK,HL.SERIALNO,HL.STOREROOMID,HL.UNITPRICE,
                              HR.OFFICEBEDID,TD.TRADENAME,TD.SPECS,TD.UNIT,TD.PACK,
                              CM.INHOSID, 
                              CM.PARENTNO,CM.CHILDNO,CP.PERFORMFREQ,
TC.LEECHDOMALIAS,TC.CURRENCYNAME,TD.PRODUCTAREA,
                              CM.DIAGNOSEID,CM.DOSECOUNT,CM.EXECTIMES,CM.EXECDATE,CM.NOTE,TC.DOSAGETYPE  
                              ,CM.CONFIGMODE,CM.CONFIGBATCH,TF.OFFICE  INHOSOFFICE,TU.USERNAME  MEDORDDOCTOR,
                              TP.PATIENTNAME,TP.SEX,TP.AGE,TR.OPERATORNAME  MEDORDNURSE,'临时医嘱'  MEDORDTYPE,
                              CM.STOPDATE,HR.MOTHERID
                              FROM H_INHOS_RECORD  HR,H_INHOSLEECHDOM_RECORD  HL,
                              (
                              SELECT CLM.INHOSID,CLM.PARENTNO,CLM.CHILDNO,CLM.CURRENTINHOSMARK,CLE.DETAILACCOUNTID,
                              CLM.DIAGNOSEID,CLM.DOSECOUNT,CLM.NOTE,
                              HI.MOTHERID,
                              CLM.EXECTIMES,CLE.EXECDATE,CLM.FREQID,CLM.MEDORDDOCTORID,CLM.MEDORDNURSEID,''  CONFIGMODE,
                              ''  CONFIGBATCH,CLM.ITEMNO,'' STOPDATE FROM  
                              C_TEMPMEDORD  CLM INNER JOIN C_TEMPMEDORDEXEC  CLE 
                              ON CLM.PARENTNO=CLE.PARENTNO AND CLM.CHILDNO=CLE.CHILDNO AND CLM.INHOSID=CLE.INHOSID 
                              AND CLM.CURRENTINHOSMARK=CLE.CURRENTINHOSMARK 
                              LEFT JOIN C_DOSAGE_MODE  CDM ON CLM.USAGEID=CDM.ID left join H_INHOS_RECORD  HI ON CLM.INHOSID=HI.INHOSID
                              WHERE (CLM.MEDORDTYPE='药品费' OR CLM.MEDORDTYPE='中草药') AND CLM.INVALIDMARK=0 
                              ORDER BY CLM.INHOSID,CLM.PARENTNO,CLM.CHILDNO,CLM.EXECTIMES 
                              )  CM, C_PERFORMFREQ  CP 
                              ,T_USERS TU,T_OPERATOR TR,T_OFFICE TF,T_CODEX TC,T_CODEX_DETAIL TD,T_PATIENT_INFO TP
                              WHERE HR.INHOSID=HL.INHOSID AND HR.CURRENTINHOSMARK=HL.CURRENTINHOSMARK AND HL.SENDLEECHDOMMARK=0 AND HL.LEECHDOMSTATE=0 " + strMotherAndBaby + @" 
                              AND HL.CURRENTINHOSMARK=CM.CURRENTINHOSMARK AND HL.DETAILACCOUNTID=CM.DETAILACCOUNTID 
                              AND HL.LEECHDOMNO=CM.ITEMNO AND HL.LEECHDOMNO=TD.LEECHDOMDETAILNO AND TD.LEECHDOMNO=TC.LEECHDOMNO 
                              AND TP.DIAGNOSEID=CM.DIAGNOSEID AND CM.MEDORDDOCTORID=TU.USERID AND CM.MEDORDNURSEID=TR.OPERATORID 
                              AND HR.INHOSOFFICEID=TF.OFFICEID AND HL.OPERATEDATE>=:STARTTIME AND HL.OPERATEDATE<:ENDTIME 
                              AND CP.FREQID=CM.FREQID AND HL.STOREROOMID=:PHARMACYID";
                    if (tag == "按住院号")
                    { sqlString = sqlString + " AND HR.INHOSID=:INHOSID " + strLT; }
                    else
                    { sqlString = sqlString + " AND HL.BILLOFOFFICEID = :INHOSOFFICEID AND (HL.OCCUROFFICEID = '' OR HL.OCCUROFFICEID IS NULL) " + strLT; }
                    // Grouping over every column except AMOUNT and MONEY merges rows that are
                    // identical apart from those two, summing them.
                    sqlString +=
                    @" ) T 
                              GROUP BY INHOSID,CURRENTINHOSMARK,DETAILACCOUNTID,LEECHDOMNO,ECIPENUM,UNITPRICE,
                              DOSAGE,BILLOFOFFICEID,BILLOFDOCTORID,STOREROOMID,OCCUROFFICEID,LEECHDOMALIAS,CURRENCYNAME,PRODUCTAREA,
                              OPERATEDATE,OPERATORID,LEAVEHOSLEECHDOM,LEECHDOMSTATE,SENDLEECHDOMMARK,
                              LEECHSOURCETYPE,EXECTYPE,SERIALNO,FREQ,DOSE,DOSEUNIT,MEDICARETYPE,NMEDICARETYPE,
                              TRANSNUMBER,UPLOADTIME,OFFICEBEDID,TRADENAME,SPECS,UNIT,PACK,PARENTNO,CHILDNO,
                              PERFORMFREQ,DIAGNOSEID,DOSECOUNT,EXECTIMES,EXECDATE,NOTE,DOSAGETYPE,CONFIGMODE
                              ,CONFIGBATCH,INHOSOFFICE,MEDORDDOCTOR,PATIENTNAME,SEX,AGE,MEDORDNURSE,MEDORDTYPE,STOPDATE,MOTHERID
                              ORDER BY INHOSID,PARENTNO ";
                }

                // The range is half-open: OPERATEDATE from starttime inclusive up to endtime
                // exclusive. An unparseable string throws and is rewrapped.
                parameter.Add(":STARTTIME", Convert.ToDateTime(starttime));
                // Convert.ToDateTime reads both strings with the current culture, so starttime and
                // endtime must be in a format it accepts.
                parameter.Add(":ENDTIME", Convert.ToDateTime(endtime));
                // The storeroom id is compared with HL.STOREROOMID in every body, so records of
                // other storerooms never appear whatever the other arguments are.
                parameter.Add(":PHARMACYID", pharmacyid);
                
                if (tag == "按住院号")
                { parameter.Add(":INHOSID", tagValue); }
                else
                { parameter.Add(":INHOSOFFICEID",tagValue); }

                // With LongOrTmp empty, a drug record matched by two order lines under the same
                // detail account still gives two rows. PARENTNO and CHILDNO are among the grouping
                // columns, so only rows equal in both are summed together.
                data.ExecuteDataset(sqlString, parameter, entityData);
                return entityData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 执行人执行确定更新
        /// </summary>
        /// <param name="entityData">执行数据集</param>
        public void UpdateTrueOperator(DataSet entityData)
        {
            // For each row of the first table, records the confirmed execution date, confirming
            // operator and operate date. When a date is present, it then copies the operator and
            // date onto the order line as its first execution. This method opens no transaction,
            // so a failure in the second statement leaves the first one applied.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                // Rows are walked in table order regardless of RowState. The row is changed in
                // place, so a cleared TRUEEXECDATE also leaves TRUEOPERATEDATE cleared in the
                // caller's DataSet.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // Clearing the execution date also clears the operate date, so both are
                    // written as null together.
                    if (row["TRUEEXECDATE"] == DBNull.Value)
                    { row["TRUEOPERATEDATE"] = DBNull.Value; }

                    // SQL equality with NULL is never true, so the OPERATETIME condition is left
                    // out when the row has none. With a value, it narrows the update to that one
                    // operate time.
                    if (row["OPERATETIME"] == DBNull.Value)
                    {
                        // Without OPERATETIME, the key is INHOSID, PARENTNO, EXECTIMES and
                        // CHILDNO. It can match executions of several stays or operate times, and
                        // all of them get the same three values.
                        sqlStruct.SqlString = "UPDATE C_LTMEDORDEXEC SET TRUEEXECDATE=:TRUEEXECDATE,TRUEEXECOPERATORID=:TRUEEXECOPERATORID,TRUEOPERATEDATE=:TRUEOPERATEDATE  WHERE INHOSID=:INHOSID AND PARENTNO=:PARENTNO AND EXECTIMES=:EXECTIMES AND CHILDNO=:CHILDNO";
                        sqlStruct.ParamFields = new ParamField[]
                        {
                         new ParamField(":TRUEEXECDATE","TRUEEXECDATE"),
                         new ParamField(":TRUEEXECOPERATORID","TRUEEXECOPERATORID"),
                         new ParamField(":TRUEOPERATEDATE","TRUEOPERATEDATE"),
                         new ParamField(":INHOSID","INHOSID"),
                         new ParamField(":PARENTNO","PARENTNO"),
                         new ParamField(":EXECTIMES","EXECTIMES"),
                         new ParamField(":CHILDNO","CHILDNO")
                        };
                    }
                    else
                    {
                        sqlStruct.SqlString = "UPDATE C_LTMEDORDEXEC SET TRUEEXECDATE=:TRUEEXECDATE,TRUEEXECOPERATORID=:TRUEEXECOPERATORID,TRUEOPERATEDATE=:TRUEOPERATEDATE  WHERE INHOSID=:INHOSID AND PARENTNO=:PARENTNO AND EXECTIMES=:EXECTIMES AND CHILDNO=:CHILDNO and OPERATETIME = :OPERATETIME";
                        sqlStruct.ParamFields = new ParamField[]
                        {
                         new ParamField(":TRUEEXECDATE","TRUEEXECDATE"),
                         new ParamField(":TRUEEXECOPERATORID","TRUEEXECOPERATORID"),
                         new ParamField(":TRUEOPERATEDATE","TRUEOPERATEDATE"),
                         new ParamField(":INHOSID","INHOSID"),
                         new ParamField(":PARENTNO","PARENTNO"),
                         new ParamField(":EXECTIMES","EXECTIMES"),
                         new ParamField(":CHILDNO","CHILDNO"),
                         new ParamField(":OPERATETIME","OPERATETIME")
                        };
                    }

                    int result;
                    result = data.ExecuteNonQuery(row, sqlStruct);

                    // A row matching nothing stops the loop. Updates made for earlier rows are
                    // kept.
                    if (result == 0)
                    {
                        throw new LogonException("更新没有成功");
                    }

                    //执行首次执行日期写入
                    if (!(row["TRUEEXECDATE"] == DBNull.Value))
                    {
                        
                        // Writes FIRSTEXECNURSEID and FIRSTEXECDATE on the order line, but only
                        // where the order line's own EXECTIMES column equals 1. It runs for every
                        // row that has a date, so when several rows of the same line carry dates,
                        // the values of the last row processed remain.
                        string sqlfirstexec = "" +
@" UPDATE C_LONGTERMMEDORD SET FIRSTEXECNURSEID=:FIRSTEXECNURSEID,FIRSTEXECDATE=:FIRSTEXECDATE 
WHERE INHOSID=:INHOSID AND PARENTNO=:PARENTNO AND CHILDNO=:CHILDNO AND EXECTIMES = 1 " +
"";



                        QueryParameterCollection parmfirstexec = new QueryParameterCollection(5);
                        // The operator id goes in as text and the date goes through
                        // Convert.ToDateTime. The date cannot be DBNull here because of the test
                        // above.
                        parmfirstexec.Add(":FIRSTEXECNURSEID", row["TRUEEXECOPERATORID"].ToString());
                        parmfirstexec.Add(":FIRSTEXECDATE", Convert.ToDateTime(row["TRUEEXECDATE"]));
                        parmfirstexec.Add(":INHOSID", row["INHOSID"].ToString());
                        // PARENTNO and CHILDNO pass through ToString before Convert.ToInt32, so a
                        // null value throws.
                        parmfirstexec.Add(":PARENTNO", Convert.ToInt32(row["PARENTNO"].ToString()));
                        parmfirstexec.Add(":CHILDNO", Convert.ToInt32(row["CHILDNO"].ToString()));

                        // Sent through ExecuteDataset and its return value is ignored. An order
                        // line that matches nothing is left unchanged and raises no error, unlike
                        // the execution update above.
                        data.ExecuteDataset(sqlfirstexec, parmfirstexec);

                    }
                }

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
