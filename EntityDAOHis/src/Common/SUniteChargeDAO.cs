/*
 * Reads and writes the S_UNITE_CHARGE table, where each row is one item of a named set of orders
 * or charges and writes identify an item by UNITECODE, SUMMARYID and CODEID. Every method works
 * through the IDataAccess held in the data field. The DataSet-based writes pass a DataRow and a
 * SqlStruct, holding the SQL and parameter-to-column pairs, to ExecuteNonQuery, while reads bind
 * parameters and fill a DataSet through ExecuteDataset. Most reads join set items either to the
 * drug catalogue and stock tables or to the non-drug item tables by order type, and use UNION to
 * merge both shapes into one column layout. Most methods wrap failures in a LogonException and a
 * few rethrow a plain Exception. No state is kept besides the data-access object, so once it is
 * set the methods can be called in any order.
 */
namespace EntityDAO.His.Common
{
    using EntityData.His.Common;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using Sylatro.Framework;
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// funtion:SUniteChargeDAO
    /// </summary>
    public class SUniteChargeDAO : IEntityDAO
    {
        /// <summary>
        /// Data-access object that every method uses to run SQL. Only the IDataAccess constructor
        /// sets it. After the parameterless constructor it stays null, and each method then fails
        /// on first use, most of them reporting a LogonException around the NullReferenceException.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 初始化
        /// </summary>
        public SUniteChargeDAO()
        {
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="data"></param>
        public SUniteChargeDAO(IDataAccess data)
        {
            // Keeps a reference to the caller's object, so every call on this DAO runs through the
            // same IDataAccess instance the caller holds.
            this.data = data;
        }

        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="entityData"></param>
        public void insertEntity(DataSet entityData)
        {
            // Builds one 23-parameter INSERT once and reuses it for every row. Each ParamField
            // pairs a SQL parameter with the row column of the same name, and ExecuteNonQuery
            // receives the row together with that list.
            try
            {
                SqlStruct sqlStruct = new SqlStruct {
                    SqlString = "INSERT INTO S_UNITE_CHARGE (UNITECODE,CODEID,AMOUNT,DOSECOUNT,EXECOFFICEID,FREQID,UNITENAME,SPELLNO,CUSTOMNO,STROKENO,SUMMARYID,USAGEID,DOSE,DOSEUNIT,TOTALAMOUNT,OWER,USINGSUBSYS,UNITECLASS,CHECKITEMID,USEDAYS,ADVICE,GROUPNUM,UNITEORDER) values (@UNITECODE,@CODEID,@AMOUNT,@DOSECOUNT,@EXECOFFICEID,@FREQID,@UNITENAME,@SPELLNO,@CUSTOMNO,@STROKENO,@SUMMARYID,@USAGEID,@DOSE,@DOSEUNIT,@TOTALAMOUNT,@OWER,@USINGSUBSYS,@UNITECLASS,@CHECKITEMID,@USEDAYS,@ADVICE,@GROUPNUM,@UNITEORDER)"
                };
                // 0x17 is 23, one slot per column in the INSERT list. Adding a column means
                // enlarging this array, the column list, the values list and the assignments below
                // together, otherwise a slot stays null.
                ParamField[] paramFields = new ParamField[0x17];
                paramFields[0] = new ParamField("@UNITECODE", "UNITECODE");
                paramFields[1] = new ParamField("@CODEID", "CODEID");
                paramFields[2] = new ParamField("@AMOUNT", "AMOUNT");
                paramFields[3] = new ParamField("@DOSECOUNT", "DOSECOUNT");
                paramFields[4] = new ParamField("@EXECOFFICEID", "EXECOFFICEID");
                paramFields[5] = new ParamField("@FREQID", "FREQID");
                paramFields[6] = new ParamField("@UNITENAME", "UNITENAME");
                paramFields[7] = new ParamField("@SPELLNO", "SPELLNO");
                paramFields[8] = new ParamField("@CUSTOMNO", "CUSTOMNO");
                paramFields[9] = new ParamField("@STROKENO", "STROKENO");
                paramFields[10] = new ParamField("@SUMMARYID", "SUMMARYID");
                paramFields[11] = new ParamField("@USAGEID", "USAGEID");
                paramFields[12] = new ParamField("@DOSE", "DOSE");
                paramFields[13] = new ParamField("@DOSEUNIT", "DOSEUNIT");
                paramFields[14] = new ParamField("@TOTALAMOUNT", "TOTALAMOUNT");
                paramFields[15] = new ParamField("@OWER", "OWER");
                // Indices 0x10 to 0x16 are 16 to 22. Hex and decimal indices are mixed, but
                // together they run without a gap from 0 to 22.
                paramFields[0x10] = new ParamField("@USINGSUBSYS", "USINGSUBSYS");
                paramFields[0x11] = new ParamField("@UNITECLASS", "UNITECLASS");
                paramFields[0x12] = new ParamField("@CHECKITEMID", "CHECKITEMID");
                paramFields[0x13] = new ParamField("@USEDAYS", "USEDAYS");
                paramFields[20] = new ParamField("@ADVICE", "ADVICE");
                paramFields[0x15] = new ParamField("@GROUPNUM", "GROUPNUM");
                paramFields[0x16] = new ParamField("@UNITEORDER", "UNITEORDER");
                sqlStruct.ParamFields = paramFields;
                // Each row of the table that is not deleted is inserted whether or not it has
                // changed, so the caller must pass only new lines. A duplicate key fails on the
                // first duplicate row, and the rows inserted before it stay written.
                foreach (DataRow row in entityData.Tables["S_UNITE_CHARGE"].Rows)
                {
                    // The skip is needed because ADO.NET throws DeletedRowInaccessibleException
                    // when the current values of a deleted DataRow are read.
                    if (row.RowState == DataRowState.Deleted)
                    {
                        continue;
                    }
                    // A result of zero affected rows counts as failure. The LogonException raised
                    // here is caught by this method's own catch and wrapped once more, so the
                    // caller sees a LogonException inside a LogonException.
                    if (this.data.ExecuteNonQuery(row, sqlStruct) == 0)
                    {
                        throw new LogonException("记录没有新增成功！");
                    }
                }
            }
            catch (Exception exception)
            {
                // Every failure leaves as a LogonException that keeps the caught exception as
                // InnerException. This includes the zero-row case and a DataSet with no
                // S_UNITE_CHARGE table, where the Tables indexer returns null and the loop throws
                // NullReferenceException.
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// 更新数据集
        /// </summary>
        /// <param name="entityData"></param>
        public void updateEntity(DataSet entityData)
        {
            // Saves pending changes row by row. GetChanges returns a copy that holds only Added,
            // Deleted and Modified rows, so Unchanged rows are never sent and the RejectChanges
            // call below affects only the copy. With no changes GetChanges returns null, and the
            // resulting NullReferenceException surfaces as a LogonException, so callers should
            // check HasChanges first. AcceptChanges is never called on the caller's DataSet, so
            // its rows keep their states after a successful save.
            try
            {
                // One SqlStruct serves all rows. Each case sets both SqlString and ParamFields
                // before it executes, so a row never runs with the statement left by the previous
                // row.
                SqlStruct sqlStruct = new SqlStruct();
                foreach (DataRow row in entityData.GetChanges().Tables["S_UNITE_CHARGE"].Rows)
                {
                    // Rows are processed in table order and are not grouped by state. If a key is
                    // deleted and added again in the same set of changes, the insert can run
                    // before the delete and meet the row that still exists, provided the table
                    // enforces that key.
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            // This INSERT lists UNITEORDER second and has no GROUPNUM column. A
                            // GROUPNUM set on an added row is therefore not written on this path,
                            // while insertEntity does write it.
                            sqlStruct.SqlString = "INSERT INTO S_UNITE_CHARGE (UNITECODE,UNITEORDER,CODEID,AMOUNT,DOSECOUNT,EXECOFFICEID,FREQID,UNITENAME,SPELLNO,CUSTOMNO,STROKENO,SUMMARYID,USAGEID,DOSE,DOSEUNIT,TOTALAMOUNT,OWER,USINGSUBSYS,UNITECLASS,CHECKITEMID,USEDAYS,ADVICE) values (@UNITECODE,@UNITEORDER,@CODEID,@AMOUNT,@DOSECOUNT,@EXECOFFICEID,@FREQID,@UNITENAME,@SPELLNO,@CUSTOMNO,@STROKENO,@SUMMARYID,@USAGEID,@DOSE,@DOSEUNIT,@TOTALAMOUNT,@OWER,@USINGSUBSYS,@UNITECLASS,@CHECKITEMID,@USEDAYS,@ADVICE)";
                            // 0x16 is 22, which matches the 22 parameters assigned below.
                            ParamField[] paramFields = new ParamField[0x16];
                            paramFields[0] = new ParamField("@UNITECODE", "UNITECODE");
                            paramFields[1] = new ParamField("@UNITEORDER", "UNITEORDER");
                            paramFields[2] = new ParamField("@CODEID", "CODEID");
                            paramFields[3] = new ParamField("@AMOUNT", "AMOUNT");
                            paramFields[4] = new ParamField("@DOSECOUNT", "DOSECOUNT");
                            paramFields[5] = new ParamField("@EXECOFFICEID", "EXECOFFICEID");
                            paramFields[6] = new ParamField("@FREQID", "FREQID");
                            paramFields[7] = new ParamField("@UNITENAME", "UNITENAME");
                            paramFields[8] = new ParamField("@SPELLNO", "SPELLNO");
                            paramFields[9] = new ParamField("@CUSTOMNO", "CUSTOMNO");
                            paramFields[10] = new ParamField("@STROKENO", "STROKENO");
                            paramFields[11] = new ParamField("@SUMMARYID", "SUMMARYID");
                            paramFields[12] = new ParamField("@USAGEID", "USAGEID");
                            paramFields[13] = new ParamField("@DOSE", "DOSE");
                            paramFields[14] = new ParamField("@DOSEUNIT", "DOSEUNIT");
                            paramFields[15] = new ParamField("@TOTALAMOUNT", "TOTALAMOUNT");
                            paramFields[0x10] = new ParamField("@OWER", "OWER");
                            paramFields[0x11] = new ParamField("@USINGSUBSYS", "USINGSUBSYS");
                            paramFields[0x12] = new ParamField("@UNITECLASS", "UNITECLASS");
                            paramFields[0x13] = new ParamField("@CHECKITEMID", "CHECKITEMID");
                            paramFields[20] = new ParamField("@USEDAYS", "USEDAYS");
                            paramFields[0x15] = new ParamField("@ADVICE", "ADVICE");
                            sqlStruct.ParamFields = paramFields;
                            // Zero affected rows raises a LogonException that the outer catch
                            // wraps again. Rows already saved for earlier changes stay saved,
                            // because no transaction is begun in this method.
                            if (this.data.ExecuteNonQuery(row, sqlStruct) == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }
                            break;

                        case DataRowState.Deleted:
                            // The delete matches on UNITECODE, SUMMARYID and CODEID, the same
                            // three columns the UPDATE below uses in its WHERE clause.
                            sqlStruct.SqlString = "DELETE from S_UNITE_CHARGE WHERE UNITECODE=@UNITECODE AND SUMMARYID=@SUMMARYID AND CODEID=@CODEID";
                            sqlStruct.ParamFields = new ParamField[] { new ParamField("@UNITECODE", "UNITECODE"), new ParamField("@SUMMARYID", "SUMMARYID"), new ParamField("@CODEID", "CODEID") };
                            // RejectChanges puts the deleted row back to Unchanged with the values
                            // it held before the delete, so its key columns can be read. Without
                            // this call, reading them throws. The row belongs to the GetChanges
                            // copy, so the caller's row stays deleted.
                            row.RejectChanges();
                            // If no database row still has that key, for example because it was
                            // removed elsewhere, the loop stops here with a LogonException.
                            if (this.data.ExecuteNonQuery(row, sqlStruct) == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }
                            break;

                        case DataRowState.Modified:
                            // The three key columns appear only in the WHERE clause, so this
                            // statement never changes an item's key. A key change has to be saved
                            // as a delete plus an insert.
                            sqlStruct.SqlString = "UPDATE S_UNITE_CHARGE SET AMOUNT=@AMOUNT,DOSECOUNT=@DOSECOUNT,EXECOFFICEID=@EXECOFFICEID,FREQID=@FREQID,UNITENAME=@UNITENAME,SPELLNO=@SPELLNO,CUSTOMNO=@CUSTOMNO,STROKENO=@STROKENO,USAGEID=@USAGEID,DOSE=@DOSE,DOSEUNIT=@DOSEUNIT,TOTALAMOUNT=@TOTALAMOUNT,OWER=@OWER,USINGSUBSYS=@USINGSUBSYS,UNITECLASS=@UNITECLASS,CHECKITEMID=@CHECKITEMID,USEDAYS=@USEDAYS,ADVICE=@ADVICE,UNITEORDER=@UNITEORDER WHERE UNITECODE=@UNITECODE AND SUMMARYID=@SUMMARYID AND CODEID=@CODEID";
                            // Parameters follow the SET list and then the three WHERE keys. If the
                            // data layer binds by position, this order has to match the SQL text.
                            sqlStruct.ParamFields = new ParamField[] { new ParamField("@AMOUNT", "AMOUNT"), new ParamField("@DOSECOUNT", "DOSECOUNT"), new ParamField("@EXECOFFICEID", "EXECOFFICEID"), new ParamField("@FREQID", "FREQID"), new ParamField("@UNITENAME", "UNITENAME"), new ParamField("@SPELLNO", "SPELLNO"), new ParamField("@CUSTOMNO", "CUSTOMNO"), new ParamField("@STROKENO", "STROKENO"), new ParamField("@USAGEID", "USAGEID"), new ParamField("@DOSE", "DOSE"), new ParamField("@DOSEUNIT", "DOSEUNIT"), new ParamField("@TOTALAMOUNT", "TOTALAMOUNT"), new ParamField("@OWER", "OWER"), new ParamField("@USINGSUBSYS", "USINGSUBSYS"), new ParamField("@UNITECLASS", "UNITECLASS"), new ParamField("@CHECKITEMID", "CHECKITEMID"), 
                                new ParamField("@USEDAYS", "USEDAYS"), new ParamField("@ADVICE", "ADVICE"), new ParamField("@UNITEORDER", "UNITEORDER"), new ParamField("@UNITECODE", "UNITECODE"), new ParamField("@SUMMARYID", "SUMMARYID"), new ParamField("@CODEID", "CODEID") };
                            // Zero affected rows means no item with that key exists. As in the
                            // other cases, the LogonException is wrapped again by the catch.
                            int affectedRows = this.data.ExecuteNonQuery(row, sqlStruct);
                            if (affectedRows == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }
                            break;
                    }
                }
            }
            catch (Exception exception)
            {
                // As in insertEntity, any failure, including a null GetChanges result, leaves as a
                // LogonException with the caught exception inside.
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            // For every row in the DataSet's S_UNITE_CHARGE table, deletes the database item with
            // the same UNITECODE, SUMMARYID and CODEID. The first row that matches nothing ends
            // the loop with a LogonException. Deletions already done stay done, because no
            // transaction is begun here.
            try
            {
                SqlStruct sqlStruct = new SqlStruct {
                    SqlString = "DELETE from S_UNITE_CHARGE WHERE UNITECODE=@UNITECODE AND SUMMARYID=@SUMMARYID AND CODEID=@CODEID"
                };
                // Three slots, one for each key column. No other column of the rows is read.
                ParamField[] paramFields = new ParamField[3];
                paramFields[0] = new ParamField("@UNITECODE", "UNITECODE");
                paramFields[1] = new ParamField("@SUMMARYID", "SUMMARYID");
                paramFields[2] = new ParamField("@CODEID", "CODEID");
                sqlStruct.ParamFields = paramFields;
                foreach (DataRow row in entityData.Tables["S_UNITE_CHARGE"].Rows)
                {
                    // Zero affected rows, for example for a key that is already gone, counts as
                    // failure.
                    if (this.data.ExecuteNonQuery(row, sqlStruct) == 0)
                    {
                        throw new LogonException("记录没有删除成功！");
                    }
                }
            }
            catch (Exception exception)
            {
                // Both the zero-row failure and any data-layer error leave as a LogonException.
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 通过DataSet返回联合医嘱信息页面DataSet对象
        /// </summary>
        /// <param name="strKeyValue">关键值</param>
        /// <returns>返回指定编号的数据</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Fills a new typed SUniteChargeData set under the table name S_UNITE_CHARGE. The
            // object returned is always the set created here and never null.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection parameters = null;
                SUniteChargeData sourceData = new SUniteChargeData();
                strSql = "SELECT S_UNITE_CHARGE.UNITECODE,S_UNITE_CHARGE.CODEID,S_UNITE_CHARGE.AMOUNT,S_UNITE_CHARGE.DOSECOUNT,S_UNITE_CHARGE.EXECOFFICEID,S_UNITE_CHARGE.FREQID,S_UNITE_CHARGE.UNITENAME,S_UNITE_CHARGE.SPELLNO,S_UNITE_CHARGE.CUSTOMNO,S_UNITE_CHARGE.STROKENO,S_UNITE_CHARGE.SUMMARY,S_UNITE_CHARGE.USAGEID,S_UNITE_CHARGE.DOSE,S_UNITE_CHARGE.DOSEUNIT,S_UNITE_CHARGE.TOTALAMOUNT,S_UNITE_CHARGE.OWER,S_UNITE_CHARGE.USINGSUBSYS,S_UNITE_CHARGE.UNITECLASS,S_UNITE_CHARGE.CHECKITEMID,S_UNITE_CHARGE.UNITEORDER from S_UNITE_CHARGE WHERE UNITECODE=@UNITECODE AND SUMMARY=@SUMMARY AND CODEID=@CODEID";
                parameters = new QueryParameterCollection(3);
                parameters.Add("@UNITECODE", strKeyValue);
                parameters.Add("@SUMMARY", strKeyValue);
                parameters.Add("@CODEID", strKeyValue);
                this.data.ExecuteDataset(strSql, parameters, sourceData, "S_UNITE_CHARGE");
                return sourceData;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        
        /// <summary>
        /// 通过DataSet返回指定的循环医嘱信息页面ArrayList对象
        /// </summary>
        /// <param name="KeyValue">关键值</param>
        /// <returns>返回指定编号的数据</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // Reads the three key parts by position: index 0 is UNITECODE, 1 is SUMMARY and 2 is
            // CODEID. A list with fewer than three items throws ArgumentOutOfRangeException at the
            // first absent index, and a null list throws NullReferenceException; both surface as
            // LogonException. Items after index 2 are ignored.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string strSql = "";
                QueryParameterCollection parameters = null;
                SUniteChargeData sourceData = new SUniteChargeData();
                strSql = "SELECT S_UNITE_CHARGE.UNITECODE,S_UNITE_CHARGE.CODEID,S_UNITE_CHARGE.AMOUNT,S_UNITE_CHARGE.DOSECOUNT,S_UNITE_CHARGE.EXECOFFICEID,S_UNITE_CHARGE.FREQID,S_UNITE_CHARGE.UNITENAME,S_UNITE_CHARGE.SPELLNO,S_UNITE_CHARGE.CUSTOMNO,S_UNITE_CHARGE.STROKENO,S_UNITE_CHARGE.SUMMARY,S_UNITE_CHARGE.USAGEID,S_UNITE_CHARGE.DOSE,S_UNITE_CHARGE.DOSEUNIT,S_UNITE_CHARGE.TOTALAMOUNT,S_UNITE_CHARGE.OWER,S_UNITE_CHARGE.USINGSUBSYS,S_UNITE_CHARGE.UNITECLASS,S_UNITE_CHARGE.CHECKITEMID,S_UNITE_CHARGE.UNITEORDER from S_UNITE_CHARGE WHERE UNITECODE=@UNITECODE AND SUMMARY=@SUMMARY AND CODEID=@CODEID";
                parameters = new QueryParameterCollection(3);
                parameters.Add("@UNITECODE", KeyValue[0]);
                parameters.Add("@SUMMARY", KeyValue[1]);
                parameters.Add("@CODEID", KeyValue[2]);
                this.data.ExecuteDataset(strSql, parameters, sourceData, "S_UNITE_CHARGE");
                return sourceData;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 返回所有的医嘱组套信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindUniteChargeAll()
        {
            // Reads every item of every set with the same column list as the key lookups, with no
            // filter and no join. It uses the ExecuteDataset overload that takes no parameters.
            try
            {
                string strSql = "";
                SUniteChargeData sourceData = new SUniteChargeData();
                strSql = "SELECT S_UNITE_CHARGE.UNITECODE,S_UNITE_CHARGE.CODEID,S_UNITE_CHARGE.AMOUNT,S_UNITE_CHARGE.DOSECOUNT,S_UNITE_CHARGE.EXECOFFICEID,S_UNITE_CHARGE.FREQID,S_UNITE_CHARGE.UNITENAME,S_UNITE_CHARGE.SPELLNO,S_UNITE_CHARGE.CUSTOMNO,S_UNITE_CHARGE.STROKENO,S_UNITE_CHARGE.SUMMARY,S_UNITE_CHARGE.USAGEID,S_UNITE_CHARGE.DOSE,S_UNITE_CHARGE.DOSEUNIT,S_UNITE_CHARGE.TOTALAMOUNT,S_UNITE_CHARGE.OWER,S_UNITE_CHARGE.USINGSUBSYS,S_UNITE_CHARGE.UNITECLASS,S_UNITE_CHARGE.CHECKITEMID,S_UNITE_CHARGE.UNITEORDER FROM S_UNITE_CHARGE";
                this.data.ExecuteDataset(strSql, sourceData, "S_UNITE_CHARGE");
                return sourceData;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查找所有的数据
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            // Passing the empty string makes FindUnitCode leave out its UNITECODE condition. Every
            // set item that resolves through its joins is then returned.
            return this.FindUnitCode("");
        }

        /// <summary>
        /// 根据主键查找数据
        /// </summary>
        /// <param name="UnitCode">主键</param>
        /// <returns></returns>
        public DataSet FindUnitCode(string UnitCode)
        {
            // Returns the joined display rows for one set, or for all sets when UnitCode is empty.
            // The condition text and its parameter are added together, and the ExecuteDataset
            // overload is chosen by the same test, so the SQL never holds a :UNITECODE placeholder
            // without a bound value.
            try
            {
                string strSql = "";
                string strCondition = string.Empty;
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                SUniteChargeData sourceData = new SUniteChargeData();
                // Only the exact empty string means all sets. A null UnitCode fails this test and
                // takes the else branch, where it is bound as an empty string. It then filters on
                // UNITECODE equal to empty instead of returning every set.
                if (UnitCode == "")
                {
                    strCondition = "";
                }
                else
                {
                    // The trailing 'and ' lets the fixed join conditions follow directly. The same
                    // text is spliced into both UNION branches, so both are filtered.
                    strCondition = " S_UNITE_CHARGE.UNITECODE=:UNITECODE and ";
                    parameters.Add(":UNITECODE", UnitCode ?? string.Empty);
                }
                // The first branch covers the four non-drug order types and takes the item name
                // from D_SUMMARY_INFO. The second covers the six drug and material types and takes
                // name, spec, frequency and usage from the drug catalogue. Both add the same seven
                // computed columns after S_UNITE_CHARGE.*, which UNION needs in order to line up.
                // An item whose type is in neither list, or whose lookup rows do not exist, is not
                // returned, because every join is inner. The outer select sorts by set code and
                // then by UNITEORDER.
                strSql = " select * from  (select S_UNITE_CHARGE.*,'' As SPECS,t1.MEDORDTYPE As SUMMARY,  t2.CHARGEITEM As CHARGEITEM,t3.OFFICE As EXECOFFICE,  '' As FREQ,'' As USAGE ,''As CHECKITEM    from S_UNITE_CHARGE,C_MEDORDTYPE t1,D_SUMMARY_INFO t2,T_OFFICE t3,   C_PERFORMFREQ t4,C_MEDUSAGE t5   where " + strCondition + " S_UNITE_CHARGE.SUMMARYID = t1.TYPEID   and S_UNITE_CHARGE.CODEID = t2.ITEMID    and S_UNITE_CHARGE.EXECOFFICEID = t3.OFFICEID  and S_UNITE_CHARGE.SUMMARYID IN (select typeid from   C_MEDORDTYPE where medordtype IN('医嘱术语','手术医嘱','护理项目','检查化验'))  UNION   select S_UNITE_CHARGE.*,t7.SPECS,t1.MEDORDTYPE As SUMMARY,   t2.CURRENCYNAME As CHARGEITEM,t3.OFFICE As EXECOFFICE,   t4.PERFORMFREQ As FREQ,t5.MEDUSAGE As USAGE ,'' As CHECKITEM    from S_UNITE_CHARGE,C_MEDORDTYPE t1,T_CODEX t2,T_OFFICE t3,   C_PERFORMFREQ t4,C_MEDUSAGE t5,T_CODEX_DETAIL t7   where " + strCondition + " S_UNITE_CHARGE.SUMMARYID = t1.TYPEID   and t2.LEECHDOMNO = t7.LEECHDOMNO    and S_UNITE_CHARGE.CODEID = t7.LEECHDOMDETAILNO    and S_UNITE_CHARGE.EXECOFFICEID = t3.OFFICEID    and S_UNITE_CHARGE.FREQID = t4.FREQID    and S_UNITE_CHARGE.USAGEID = t5.USAGEID    and  S_UNITE_CHARGE.SUMMARYID IN (select typeid from   C_MEDORDTYPE where medordtype IN('自备药品','药品费','西药费','中成药','中草药','医材费')))  T order by unitecode,UNITEORDER";
                // Same empty-string test as above, so the parameterless overload runs exactly when
                // no placeholder was added.
                if (UnitCode == "")
                {
                    this.data.ExecuteDataset(strSql, sourceData, "S_UNITE_CHARGE");
                }
                else
                {
                    this.data.ExecuteDataset(strSql, parameters, sourceData, "S_UNITE_CHARGE");
                }
                return sourceData;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 返回医嘱组套信息
        /// </summary>
        /// <param name="ower"></param>
        /// <returns></returns>
        public DataSet FindAll(string ower)
        {
            // Same two-branch layout as FindUnitCode, filtered by owner. The non-drug branch takes
            // the item name from S_MEDORD_MAIN (MEDORDNAME) instead of D_SUMMARY_INFO, so non-drug
            // items here must resolve against the medical order master. The :OWER placeholder
            // occurs in both branches and is added once.
            try
            {
                string strSql = "";
                QueryParameterCollection parameters = null;
                SUniteChargeData sourceData = new SUniteChargeData();
                strSql = " SELECT * FROM  (SELECT S_UNITE_CHARGE.*,'' AS SPECS,T1.MEDORDTYPE AS SUMMARY,  T2.MEDORDNAME AS CHARGEITEM,T3.OFFICE AS EXECOFFICE,  '' AS FREQ,'' AS USAGE ,''AS CHECKITEM  FROM S_UNITE_CHARGE,C_MEDORDTYPE T1,S_MEDORD_MAIN T2,T_OFFICE T3,  C_PERFORMFREQ T4,C_MEDUSAGE T5  WHERE OWER=:OWER  AND S_UNITE_CHARGE.SUMMARYID = T1.TYPEID  AND S_UNITE_CHARGE.CODEID = T2.MEDORDID  AND S_UNITE_CHARGE.EXECOFFICEID = T3.OFFICEID  AND S_UNITE_CHARGE.SUMMARYID IN (SELECT TYPEID FROM  C_MEDORDTYPE WHERE MEDORDTYPE IN('医嘱术语','手术医嘱','护理项目','检查化验'))  UNION  SELECT S_UNITE_CHARGE.*,T7.SPECS,T1.MEDORDTYPE AS SUMMARY,  T2.CURRENCYNAME AS CHARGEITEM,T3.OFFICE AS EXECOFFICE,  T4.PERFORMFREQ AS FREQ,T5.MEDUSAGE AS USAGE ,'' AS CHECKITEM  FROM S_UNITE_CHARGE,C_MEDORDTYPE T1,T_CODEX T2,T_OFFICE T3,  C_PERFORMFREQ T4,C_MEDUSAGE T5,T_CODEX_DETAIL T7  WHERE OWER=:OWER  AND S_UNITE_CHARGE.SUMMARYID = T1.TYPEID  AND T2.LEECHDOMNO = T7.LEECHDOMNO  AND S_UNITE_CHARGE.CODEID = T7.LEECHDOMDETAILNO  AND S_UNITE_CHARGE.EXECOFFICEID = T3.OFFICEID  AND S_UNITE_CHARGE.FREQID = T4.FREQID  AND S_UNITE_CHARGE.USAGEID = T5.USAGEID  AND  S_UNITE_CHARGE.SUMMARYID IN (SELECT TYPEID FROM  C_MEDORDTYPE WHERE MEDORDTYPE IN('自备药品','药品费','西药费','中成药','中草药','医材费')))  T ORDER BY UNITECODE,UNITEORDER ";
                parameters = new QueryParameterCollection(1);
                parameters.Add(":OWER", ower);
                this.data.ExecuteDataset(strSql, parameters, sourceData, "S_UNITE_CHARGE");
                return sourceData;
            }
            catch (Exception exception)
            {
                // Unlike most methods here, failures leave as a plain Exception that carries only
                // the message, with no InnerException. A caller that catches only LogonException
                // will not catch them.
                throw new Exception(exception.Message);
            }
        }

        /// <summary>
        /// 获取医嘱组套信息
        /// </summary>
        /// <param name="usingSubSys"></param>
        /// <param name="execOffice"></param>
        /// <returns></returns>
        public DataSet GetDistinctUniteCodeByExecOffice(string usingSubSys, string execOffice)
        {
            // Lists distinct sets of classes 0 and 1 for a subsystem and an executing office. A
            // row whose USINGSUBSYS is '全部' matches any subsystem argument, so usingSubSys '门诊'
            // returns rows marked '门诊' or '全部'. Office name and order type are part of the
            // DISTINCT list, so a set whose items have two order types comes back as two rows.
            try
            {
                string strSql;
                QueryParameterCollection parameters;
                DataSet dsUniteCode = new DataSet();
                strSql = "SELECT DISTINCT A.UNITECODE,A.UNITENAME,A.SPELLNO,A.CUSTOMNO,A.STROKENO,A.USINGSUBSYS,B.OFFICE as EXECOFFICE,C.MEDORDTYPE AS UNITETYPE FROM S_UNITE_CHARGE A ,T_OFFICE B,C_MEDORDTYPE  C WHERE (USINGSUBSYS='全部' OR USINGSUBSYS=:USINGSUBSYS) AND A.EXECOFFICEID = B.OFFICEID and (UNITECLASS = 0 or UNITECLASS = 1) AND A.SUMMARYID = C.TYPEID";
                // The office is matched by its name in T_OFFICE.OFFICE, not by OFFICEID, so the
                // caller passes the display name.
                strSql = strSql + " AND B.OFFICE = :OFFICE";
                parameters = new QueryParameterCollection(2);
                parameters.Add(":USINGSUBSYS", usingSubSys);
                parameters.Add(":OFFICE", execOffice);
                this.data.ExecuteDataset(strSql, parameters, dsUniteCode, "S_UNITE_CHARGE");
                return dsUniteCode;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 获取医嘱组套信息
        /// </summary>
        /// <param name="usingSubSys"></param>
        /// <param name="strOperatorID"></param>
        /// <returns></returns>
        public DataSet GetDistinctUniteCodeByOperatorID(string usingSubSys, string strOperatorID)
        {
            // Lists distinct sets of classes 0 and 1 for a subsystem, using the same '全部' rule.
            // T_OFFICE and C_MEDORDTYPE contribute no columns. Their inner joins only drop set
            // rows whose executing office or order type has no matching record.
            try
            {
                string strSql;
                QueryParameterCollection parameters;
                DataSet dsUniteCode = new DataSet();
                strSql = "SELECT DISTINCT A.UNITECODE,A.UNITENAME,A.SPELLNO,A.CUSTOMNO,A.STROKENO,A.USINGSUBSYS   FROM S_UNITE_CHARGE A ,T_OFFICE B,C_MEDORDTYPE  C WHERE (USINGSUBSYS='全部' OR USINGSUBSYS=:USINGSUBSYS) AND A.EXECOFFICEID = B.OFFICEID and (UNITECLASS = 0 or UNITECLASS = 1) AND A.SUMMARYID = C.TYPEID";
                parameters = new QueryParameterCollection(1);
                parameters.Add(":USINGSUBSYS", usingSubSys);
                this.data.ExecuteDataset(strSql, parameters, dsUniteCode, "S_UNITE_CHARGE");
                return dsUniteCode;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// 获取医嘱组套信息
        /// </summary>
        /// <param name="usingSubSys"></param>
        /// <param name="Ower"></param>
        /// <param name="recipeType"></param>
        /// <returns></returns>
        public DataSet GetDistinctUniteCodeByOperatorID(string usingSubSys, string Ower, string recipeType)
        {
            // Lists one row per distinct set of class 0, 3 or 6 that belongs to the given owner
            // and has exactly the given order type. The inner query still carries CODEID for the
            // join. The outer DISTINCT leaves CODEID out and so collapses the per-item rows back
            // to one row per set.
            try
            {
                string strSql = string.Empty;
                QueryParameterCollection parameters;
                DataSet dsUniteCode = new DataSet();
                // The LEFT JOIN to S_MEDORD_MAIN keeps every set row whether or not an unstopped
                // order matches, and no sm column is selected, so it cannot narrow the list. Any
                // repeated rows it produces are removed by the outer DISTINCT.
                strSql = " select DISTINCT un.UNITECODE,un.UNITENAME,un.SPELLNO,un.CUSTOMNO,un.STROKENO,un.UNITECLASS ,un.UNITETYPE " +
                         "from "+
                         "( SELECT DISTINCT A.UNITECODE,A.UNITENAME,A.SPELLNO,A.CUSTOMNO,A.STROKENO,A.UNITECLASS,C.MEDORDTYPE AS UNITETYPE,a.CODEID " +
                         "   FROM S_UNITE_CHARGE A ,C_MEDORDTYPE  C WHERE (USINGSUBSYS='全部' OR USINGSUBSYS=:USINGSUBSYS) " +
                         "   and (UNITECLASS = 0 or UNITECLASS = 3 or UNITECLASS = 6)  AND A.SUMMARYID = C.TYPEID " +
                         "   AND C.MEDORDTYPE =:MEDORDTYPE AND A.OWER =:OWER  " +
                         " ) un left join S_MEDORD_MAIN sm on sm.MEDORDID=un.CODEID and sm.STOPFLAG!=1";

                // Three placeholders and three values. MEDORDTYPE is compared with '=', so
                // recipeType must be the full type name, unlike the prefix matches in
                // GetUniteCodeByRecipeTypeExecOffice.
                parameters = new QueryParameterCollection(3);
                parameters.Add(":USINGSUBSYS", usingSubSys);
                parameters.Add(":MEDORDTYPE", recipeType);
                parameters.Add(":OWER", Ower);
                this.data.ExecuteDataset(strSql, parameters, dsUniteCode, "S_UNITE_CHARGE");
                return dsUniteCode;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// 根据医嘱类型和执行科室获得药物组套列表
        /// </summary>
        /// <param name="usingSubSys">使用子系统</param>
        /// <param name="recipeType">医嘱类型</param>
        /// <param name="execOffice">执行科室</param>
        /// <returns>药物医嘱组套列表</returns>
        public DataSet GetUniteCodeByRecipeTypeExecOffice(string usingSubSys, string recipeType, string execOffice)
        {
            // Lists distinct sets of classes 0 and 1 for a subsystem whose order type starts with
            // recipeType and whose executing office has the given name. EXECOFFICEID is in the
            // DISTINCT list, so a set yields one row for each office ID under that name that its
            // items use.
            try
            {
                string strSql;
                QueryParameterCollection parameters = new QueryParameterCollection(3);
                DataSet dsUniteCode = new DataSet();

                strSql = "SELECT DISTINCT A.UNITECODE,A.UNITENAME,A.SPELLNO,A.CUSTOMNO,A.STROKENO,A.USINGSUBSYS,A.EXECOFFICEID,B.OFFICE AS EXECOFFICE" +
                " FROM S_UNITE_CHARGE A ,T_OFFICE B,C_MEDORDTYPE  C WHERE (USINGSUBSYS='全部' OR USINGSUBSYS=:USINGSUBSYS) AND A.EXECOFFICEID = B.OFFICEID" +
                " and (UNITECLASS = 0 or UNITECLASS = 1) AND A.SUMMARYID = C.TYPEID AND C.MEDORDTYPE LIKE :MEDORDTYPE AND B.OFFICE = :EXECOFFICE";
                parameters.Add(":USINGSUBSYS", usingSubSys);
                // The appended '%' makes this a prefix match: recipeType 'X' finds every type that
                // starts with X. A null recipeType becomes '%' alone, because C# concatenation
                // treats null as empty, and then matches every non-null type.
                parameters.Add(":MEDORDTYPE", recipeType + "%");
                parameters.Add(":EXECOFFICE", execOffice);
                this.data.ExecuteDataset(strSql, parameters, dsUniteCode, "S_UNITE_CHARGE");
                return dsUniteCode;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据套餐名称检索出不重复的套餐编码列表
        /// </summary> 
        /// <param name="code">套餐名称</param>
        /// <param name="usingSubSys">使用子系统</param>
        /// <param name="recipeType">医嘱类型</param>
        /// <param name="execOffice">执行科室</param>
        /// <returns></returns>
        public DataSet GetUniteCodeByRecipeTypeExecOffice(string code, string usingSubSys, string recipeType, string execOffice)
        {
            // Same filters as the three-argument overload, plus a keyword that must be a prefix of
            // the set code, spell code, custom code, stroke code or set name.
            try
            {
                QueryParameterCollection parameters = new QueryParameterCollection(5);
                DataSet dsUniteCode = new DataSet();
                string strSql = " SELECT DISTINCT A.UNITECODE,A.UNITENAME,A.SPELLNO,A.CUSTOMNO,A.STROKENO,A.USINGSUBSYS,A.EXECOFFICEID,B.OFFICE AS EXECOFFICE "+
                 "FROM S_UNITE_CHARGE A ,T_OFFICE B,C_MEDORDTYPE C WHERE  (USINGSUBSYS='全部' OR USINGSUBSYS=:USINGSUBSYS) "+
                 "AND A.EXECOFFICEID = B.OFFICEID and (UNITECLASS = 0 or UNITECLASS = 1)AND (A.UNITECODE LIKE :STRVALUE OR A.SPELLNO LIKE :STRVALUE "+
                  "OR A.CUSTOMNO LIKE :STRVALUE  OR A.STROKENO LIKE :STRVALUE OR A.UNITENAME LIKE :STRVALUE OR A.UNITECODE LIKE :strvalueToLower "+
                  "OR A.SPELLNO LIKE :strvalueToLower OR A.CUSTOMNO LIKE :strvalueToLower OR A.STROKENO LIKE :strvalueToLower  OR UNITENAME LIKE :strvalueToLower) "+
                  "AND C.MEDORDTYPE LIKE :MEDORDTYPE AND B.OFFICE = :EXECOFFICE AND A.SUMMARYID = C.TYPEID ";
                parameters.Add(":USINGSUBSYS", usingSubSys);
                // The keyword is bound twice, upper-cased and lower-cased, and each search column
                // is tried with both. Input 'ab' becomes 'AB%' and 'ab%', so values stored wholly
                // in either case match; under case-sensitive comparison a stored 'Ab1' matches
                // neither. A null code throws at ToUpper and surfaces as a LogonException.
                parameters.Add(":STRVALUE", code.ToUpper() + "%");
                parameters.Add(":strvalueToLower", code.ToLower() + "%");
                parameters.Add(":MEDORDTYPE", recipeType + "%");
                parameters.Add(":EXECOFFICE", execOffice);
                this.data.ExecuteDataset(strSql, parameters, dsUniteCode, "S_UNITE_CHARGE");
                return dsUniteCode;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据套餐名称检索出不重复的套餐编码列表
        /// </summary> 
        /// <param name="strCode">套餐名称</param>
        /// <param name="usingSubSys">使用子系统</param>
        /// <param name="recipeType">医嘱类型</param> 
        /// <param name="strOperatorID">开单医师</param>
        /// <returns></returns>
        public DataSet GetDistinctUniteCode(string strCode, string usingSubSys, string strOperatorID, string recipeType)
        {
            // Keyword search across all offices. It uses the same prefix match on code, spell,
            // custom, stroke and name as the office overload, plus an order-type prefix, classes 0
            // and 1, and the '全部' subsystem rule. Each row also carries office name and order
            // type, so one set can appear once for each office and type among its items.
            try
            {
                string strSql;
                QueryParameterCollection parameters;
                DataSet dsUniteCode = new DataSet();
                strSql = "SELECT DISTINCT A.UNITECODE,A.UNITENAME,A.SPELLNO,A.CUSTOMNO,A.STROKENO,A.USINGSUBSYS,A.EXECOFFICEID,B.OFFICE AS EXECOFFICE,C.MEDORDTYPE AS UNITETYPE FROM S_UNITE_CHARGE A ,T_OFFICE B,C_MEDORDTYPE C WHERE  (USINGSUBSYS='全部' OR USINGSUBSYS=:USINGSUBSYS) AND A.EXECOFFICEID = B.OFFICEID and (UNITECLASS = 0 or UNITECLASS = 1)AND (A.UNITECODE LIKE :STRVALUE OR A.SPELLNO LIKE :STRVALUE OR A.CUSTOMNO LIKE :STRVALUE OR A.STROKENO LIKE :STRVALUE OR A.UNITENAME LIKE :STRVALUE OR A.UNITECODE LIKE :strvalueToLower OR A.SPELLNO LIKE :strvalueToLower OR A.CUSTOMNO LIKE :strvalueToLower OR A.STROKENO LIKE :strvalueToLower OR UNITENAME LIKE :strvalueToLower)  AND C.MEDORDTYPE LIKE :MEDORDTYPE AND A.SUMMARYID = C.TYPEID ";
                parameters = new QueryParameterCollection(4);
                parameters.Add(":USINGSUBSYS", usingSubSys);
                parameters.Add(":STRVALUE", strCode.ToUpper() + "%");
                parameters.Add(":strvalueToLower", strCode.ToLower() + "%");
                parameters.Add(":MEDORDTYPE", recipeType + "%");
                this.data.ExecuteDataset(strSql, parameters, dsUniteCode);
                return dsUniteCode;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据套餐名称检索出不重复的套餐编码列表
        /// </summary> 
        /// <param name="strCode">套餐名称</param>
        /// <param name="usingSubSys">使用子系统</param>
        /// <param name="strOperatorID">开单医师</param>
        /// <returns></returns>
        public DataSet GetDistinctUniteCode(string strCode, string usingSubSys, string strOperatorID)
        {
            // Same keyword search as the four-argument overload but without the order-type filter,
            // so every type is returned. C_MEDORDTYPE is still joined to supply UNITETYPE.
            try
            {
                string strSql;
                QueryParameterCollection parameters;
                DataSet dsUniteCode = new DataSet();
                strSql = "SELECT DISTINCT A.UNITECODE,A.UNITENAME,A.SPELLNO,A.CUSTOMNO,A.STROKENO,A.USINGSUBSYS,A.EXECOFFICEID,B.OFFICE AS EXECOFFICE,C.MEDORDTYPE AS UNITETYPE FROM S_UNITE_CHARGE A ,T_OFFICE B,C_MEDORDTYPE C WHERE  (USINGSUBSYS='全部' OR USINGSUBSYS=:USINGSUBSYS) AND A.EXECOFFICEID = B.OFFICEID and (UNITECLASS = 0 or UNITECLASS = 1)AND (A.UNITECODE LIKE :STRVALUE OR A.SPELLNO LIKE :STRVALUE OR A.CUSTOMNO LIKE :STRVALUE"+
                 "  OR A.STROKENO LIKE :STRVALUE OR A.UNITENAME LIKE :STRVALUE OR A.UNITECODE LIKE :strvalueToLower OR A.SPELLNO LIKE :strvalueToLower OR A.CUSTOMNO LIKE :strvalueToLower OR A.STROKENO LIKE :strvalueToLower OR UNITENAME LIKE :strvalueToLower)"+
                " and  a.SUMMARYID=c.TYPEID"; 
                parameters = new QueryParameterCollection(4);
                parameters.Add(":USINGSUBSYS", usingSubSys);
                // Same upper and lower prefix binding as above. An empty strCode becomes '%' in
                // both values and matches every non-null value in the searched columns.
                parameters.Add(":STRVALUE", strCode.ToUpper() + "%");
                parameters.Add(":strvalueToLower", strCode.ToLower() + "%");
                this.data.ExecuteDataset(strSql, parameters, dsUniteCode);
                return dsUniteCode;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 返回所关系数据
        /// </summary>
        /// <param name="usingSubSys"></param>
        /// <returns></returns>
        public DataSet GetUnionInfo(string usingSubSys)
        {
            // Builds one flat price list of all set items for a subsystem, with drugs and non-drug
            // charge items in the same columns. The first branch covers drugs that have a stock
            // row for their executing office, joined as DRUGSTOREID, and reports that stock as
            // STOCKAMOUNT. The second covers items from D_SUMMARY_INFO, with STOCKAMOUNT fixed at
            // 0.
            try
            {
                string strSql;
                DataSet dsUnion = new DataSet();
                QueryParameterCollection parameters = null;
                // CHARGE is unit price times the set amount; RETAILPRICE 2.5 and AMOUNT 4 give 10.
                // SPEC here and ESPECIALCHECK in the second branch are cast to CHAR(12), so both
                // UNION branches return character data in those columns.
                strSql = " SELECT T_COUNT_STORAGE.AMOUNT AS STOCKAMOUNT,S_UNITE_CHARGE.UNITECODE,S_UNITE_CHARGE.UNITENAME,C_MEDORDTYPE.MEDORDTYPE AS UNITETYPE,S_UNITE_CHARGE.EXECOFFICEID,T_OFFICE.OFFICE AS EXECOFFICE,T_CODEX_DETAIL.LEECHDOMDETAILNO AS ITEMID,  T_CODEX.LEECHDOMCLASS AS SUMMARY,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.RETAILPRICE AS UNITPRICE,  S_UNITE_CHARGE.AMOUNT AS AMOUNT ,T_CODEX_DETAIL.RETAILPRICE*S_UNITE_CHARGE.AMOUNT AS CHARGE,T_CODEX_DETAIL.MEDICARETYPE AS ESPECIALCHECK,T_CODEX.LEECHDOMCLASS AS INVOICEITEM,  T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.INHOSPITALUNIT,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.SPECS,CAST(T_CODEX_DETAIL.SPEC AS CHAR(12)) AS SPEC,S_UNITE_CHARGE.DOSE,S_UNITE_CHARGE.DOSEUNIT,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.FREQID,C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.USAGEID,'' AS CODENO ";
                strSql += "FROM T_CODEX,S_UNITE_CHARGE,T_OFFICE,C_MEDORDTYPE,T_CODEX_DETAIL,T_COUNT_STORAGE,C_PERFORMFREQ,C_MEDUSAGE ";
                strSql += "WHERE T_CODEX_DETAIL.LEECHDOMDETAILNO=S_UNITE_CHARGE.CODEID AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO ";
                strSql += "AND (USINGSUBSYS='全部' OR USINGSUBSYS=:USINGSUBSYS) AND T_OFFICE.OFFICEID=S_UNITE_CHARGE.EXECOFFICEID ";
                strSql += "AND S_UNITE_CHARGE.SUMMARYID = C_MEDORDTYPE.TYPEID AND T_COUNT_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO ";
                strSql += "AND T_OFFICE.OFFICEID = T_COUNT_STORAGE.DRUGSTOREID AND S_UNITE_CHARGE.FREQID = C_PERFORMFREQ.FREQID ";
                // A drug is left out when its executing office has no stock row for it or the
                // stock is negative. The joins are inner and the filter requires AMOUNT >= 0.
                strSql += "AND S_UNITE_CHARGE.USAGEID = C_MEDUSAGE.USAGEID AND T_COUNT_STORAGE.AMOUNT >= 0 ";
                // UNION ALL keeps duplicates, so a drug with two matching stock rows for the same
                // office appears twice.
                strSql += "UNION all ";
                strSql += "SELECT 0 AS STOCKAMOUNT,S_UNITE_CHARGE.UNITECODE,S_UNITE_CHARGE.UNITENAME,C_MEDORDTYPE.MEDORDTYPE AS UNITETYPE,S_UNITE_CHARGE.EXECOFFICEID,T_OFFICE.OFFICE AS EXECOFFICE,D_SUMMARY_INFO.ITEMID AS ITEMID, ";
                strSql += "D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT, D_SUMMARY_INFO.UNITPRICE,S_UNITE_CHARGE.AMOUNT, ";
                strSql += "S_UNITE_CHARGE.AMOUNT*D_SUMMARY_INFO.UNITPRICE AS CHARGE, CAST(D_SUMMARY_INFO.ESPECIALCHECK AS CHAR(12)) AS ESPECIALCHECK,T_CLINICINVOICEITEM.INVOICEITEM, ";
                // Constants fill the drug-only columns in this branch: CHANGERATIO is 1 and units,
                // pack, spec, frequency and usage are empty. Callers can therefore read both kinds
                // of row by the same column names.
                strSql += "'' AS OUTPATIENTUNIT,'' AS INHOSPITALUNIT,1 AS CHANGERATIO,'' AS PACK,'' AS SPECS,'' AS SPEC,S_UNITE_CHARGE.DOSE,S_UNITE_CHARGE.DOSEUNIT,'' AS PERFORMFREQ,'' AS FREQID,'' AS MEDUSAGE,'' AS USAGEID,D_SUMMARY_INFO.CODENO ";
                strSql += "FROM D_SUMMARY_INFO,S_UNITE_CHARGE,T_OFFICE,C_MEDORDTYPE,T_CLINICINVOICEITEM ";
                // Charge items are joined to T_CLINICINVOICEITEM through CLINICINVOICEID, so an
                // item without a matching invoice category is left out of the list.
                strSql += "WHERE D_SUMMARY_INFO.ITEMID=S_UNITE_CHARGE.CODEID AND (USINGSUBSYS='全部' OR USINGSUBSYS=:USINGSUBSYS)  AND T_OFFICE.OFFICEID=S_UNITE_CHARGE.EXECOFFICEID AND S_UNITE_CHARGE.SUMMARYID = C_MEDORDTYPE.TYPEID AND D_SUMMARY_INFO.CLINICINVOICEID = T_CLINICINVOICEITEM.INVOICEID ";
                parameters = new QueryParameterCollection(1);
                // :USINGSUBSYS is added once although both branches reference it.
                parameters.Add(":USINGSUBSYS", usingSubSys);
                this.data.ExecuteDataset(strSql, parameters, dsUnion, "S_UNITE_CHARGE");
                return dsUnion;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        #region 医嘱组套转医嘱时用,此方法性能优化过
        /// <summary>
        /// 通过药品和医嘱库中获得相关信息用于医嘱的添加（门诊）
        /// </summary>
        /// <param name="usingSubSys">使用子系统</param>
        /// <returns></returns>
        public DataSet GetDrugAndMedord(string usingSubSys)
        {
            // Returns the items of every set in the shape used to turn a set into orders. Drugs
            // come from the catalogue with stock from the executing office, as in GetUnionInfo,
            // and also carry office address, toxicity, days and advice. Non-drug items come from
            // S_MEDORD_MAIN, limited to orders with STOPFLAG 0, and carry zero price and charge.
            try
            {
                string strSql = string.Empty;
                DataSet dsUnion = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                strSql = " SELECT T_COUNT_STORAGE.AMOUNT AS STOCKAMOUNT,S_UNITE_CHARGE.UNITECODE,S_UNITE_CHARGE.UNITENAME,C_MEDORDTYPE.MEDORDTYPE AS UNITETYPE,S_UNITE_CHARGE.EXECOFFICEID,T_OFFICE.OFFICE AS EXECOFFICE,T_OFFICE.OFFICEADDRESS,T_CODEX_DETAIL.LEECHDOMDETAILNO AS ITEMID,  T_CODEX.LEECHDOMCLASS AS SUMMARY,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.RETAILPRICE AS UNITPRICE,  S_UNITE_CHARGE.AMOUNT AS AMOUNT ,T_CODEX_DETAIL.RETAILPRICE*S_UNITE_CHARGE.AMOUNT AS CHARGE,T_CODEX_DETAIL.MEDICARETYPE AS ESPECIALCHECK,T_CODEX.LEECHDOMCLASS AS INVOICEITEM,  T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.INHOSPITALUNIT,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.SPECS,CHAR(T_CODEX_DETAIL.SPEC) AS SPEC,S_UNITE_CHARGE.DOSE,S_UNITE_CHARGE.DOSEUNIT, C_PERFORMFREQ.CHINESENAME,C_PERFORMFREQ.TIMES,C_PERFORMFREQ.FREQID,C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.USAGEID,'' AS CODENO,S_UNITE_CHARGE.USEDAYS,S_UNITE_CHARGE.ADVICE,T_CODEX.TOXICITY,'' as EXEMPLAR,UNITEORDER "; 
                strSql += "FROM T_CODEX,S_UNITE_CHARGE,T_OFFICE,C_MEDORDTYPE,T_CODEX_DETAIL,T_COUNT_STORAGE,C_PERFORMFREQ,C_MEDUSAGE "; 
                strSql += "WHERE T_CODEX_DETAIL.LEECHDOMDETAILNO=S_UNITE_CHARGE.CODEID AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO ";
                strSql += "AND (USINGSUBSYS='全部' OR USINGSUBSYS=:USINGSUBSYS) AND T_OFFICE.OFFICEID=S_UNITE_CHARGE.EXECOFFICEID "; 
                strSql += "AND S_UNITE_CHARGE.SUMMARYID = C_MEDORDTYPE.TYPEID AND T_COUNT_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO ";
                strSql += "AND T_OFFICE.OFFICEID = T_COUNT_STORAGE.DRUGSTOREID AND S_UNITE_CHARGE.FREQID = C_PERFORMFREQ.FREQID ";
                strSql += "AND S_UNITE_CHARGE.USAGEID = C_MEDUSAGE.USAGEID AND T_COUNT_STORAGE.AMOUNT >= 0 " ;
                // Plain UNION removes identical rows within and across both branches, unlike the
                // UNION ALL in GetUnionInfo. The final ORDER BY sorts the combined result by set
                // code and then by UNITEORDER, which keeps each set's items together in their
                // stored order.
                strSql += "UNION ";
                // This branch takes both UNITETYPE and SUMMARY from the order's own MEDORDTYPE and
                // does not join C_MEDORDTYPE, so the item's SUMMARYID is not checked here. FREQID
                // and USAGEID are empty and TIMES is 1.
                strSql += "SELECT 0 AS STOCKAMOUNT,SU.UNITECODE,SU.UNITENAME,SM.MEDORDTYPE AS UNITETYPE,SU.EXECOFFICEID,TOF.OFFICE AS EXECOFFICE,TOF.OFFICEADDRESS,SM.MEDORDID AS ITEMID,";
                strSql += "SM.MEDORDTYPE AS SUMMARY,SM.MEDORDNAME AS CHARGEITEM,'' AS UNIT,0 AS UNITPRICE,SU.AMOUNT, ";
                strSql += "0 AS CHARGE, '' AS ESPECIALCHECK,'' AS INVOICEITEM, ";
                strSql += "'' AS OUTPATIENTUNIT,'' AS INHOSPITALUNIT,1 AS CHANGERATIO,'' AS PACK,'' SPECS,'' AS SPEC,SU.DOSE,SU.DOSEUNIT,'' AS CHINESENAME,1 AS TIMES,'' AS FREQID,'' AS MEDUSAGE,'' AS USAGEID,'' AS CODENO,SU.USEDAYS,SU.ADVICE,'' AS TOXICITY,SM.EXEMPLAR,UNITEORDER ";
                strSql += "FROM S_UNITE_CHARGE AS SU,S_MEDORD_MAIN AS SM,T_OFFICE AS TOF ";
                strSql += "WHERE SU.EXECOFFICEID = TOF.OFFICEID AND (SU.USINGSUBSYS='全部' OR SU.USINGSUBSYS=:USINGSUBSYS) ";
                strSql += "AND SU.CODEID = SM.MEDORDID AND SM.STOPFLAG =0 ORDER BY UNITECODE,UNITEORDER";
                parameters.Add(":USINGSUBSYS", usingSubSys);
                this.data.ExecuteDataset(strSql, parameters, dsUnion, "S_UNITE_CHARGE");
                return dsUnion;
            }
            catch(Exception ex)
            {
                // Rethrows as a plain Exception with the caught exception as InnerException, not
                // as a LogonException.
                throw new Exception(ex.Message,ex);
            }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="usingSubSys"></param>
        /// <param name="uniteCode"></param>
        /// <returns></returns>
        public DataSet GetDrugAndMedord(string usingSubSys,string uniteCode)
        {
            // Same two-branch union as the single-argument overload, but both branches are limited
            // to one set code. It adds columns for UNITECLASS, GROUPNUM, REMARK, dosage type,
            // split and antibacterial fields, BANSELL and STOPFLAG.
            try
            {
                string strSql = string.Empty;
                DataSet dsUnion = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                strSql = " SELECT T_COUNT_STORAGE.AMOUNT AS STOCKAMOUNT,S_UNITE_CHARGE.UNITECODE,S_UNITE_CHARGE.UNITENAME,C_MEDORDTYPE.MEDORDTYPE AS UNITETYPE,S_UNITE_CHARGE.EXECOFFICEID,T_OFFICE.OFFICE AS EXECOFFICE,T_OFFICE.OFFICEADDRESS,T_CODEX_DETAIL.LEECHDOMDETAILNO AS ITEMID,  T_CODEX.LEECHDOMCLASS AS SUMMARY,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.RETAILPRICE AS UNITPRICE,  S_UNITE_CHARGE.AMOUNT AS AMOUNT ,T_CODEX_DETAIL.RETAILPRICE*S_UNITE_CHARGE.AMOUNT AS CHARGE,T_CODEX_DETAIL.MEDICARETYPE AS ESPECIALCHECK,T_CODEX.LEECHDOMCLASS AS INVOICEITEM,UNITECLASS,  T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.INHOSPITALUNIT,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.SPEC AS SPEC,S_UNITE_CHARGE.DOSE,S_UNITE_CHARGE.DOSEUNIT, C_PERFORMFREQ.CHINESENAME,C_PERFORMFREQ.TIMES,C_PERFORMFREQ.FREQID,C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.USAGEID,'' AS CODENO,S_UNITE_CHARGE.USEDAYS,S_UNITE_CHARGE.ADVICE,T_CODEX.TOXICITY,'' REMARK,S_UNITE_CHARGE.GROUPNUM,'' as EXEMPLAR,UNITEORDER,T_CODEX.DOSAGETYPE,SPLITTYPE AS ISSPLIT,T_COUNT_STORAGE.BANSELL as BANSELL,ANTIBACTERIALLEVEL,T_CODEX_DETAIL.STOPFLAG "; 
                strSql += "FROM T_CODEX ,S_UNITE_CHARGE,T_OFFICE,C_MEDORDTYPE,T_CODEX_DETAIL,T_COUNT_STORAGE,C_PERFORMFREQ,C_MEDUSAGE ";
                strSql += "WHERE T_CODEX_DETAIL.LEECHDOMDETAILNO=S_UNITE_CHARGE.CODEID AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO ";
                strSql += "AND (USINGSUBSYS='全部' OR USINGSUBSYS=:USINGSUBSYS) AND T_OFFICE.OFFICEID=S_UNITE_CHARGE.EXECOFFICEID ";
                strSql += "AND S_UNITE_CHARGE.SUMMARYID = C_MEDORDTYPE.TYPEID AND T_COUNT_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO ";
                strSql += "AND T_OFFICE.OFFICEID = T_COUNT_STORAGE.DRUGSTOREID AND S_UNITE_CHARGE.FREQID = C_PERFORMFREQ.FREQID ";
                strSql += "AND S_UNITE_CHARGE.USAGEID = C_MEDUSAGE.USAGEID AND T_COUNT_STORAGE.AMOUNT >= 0 ";
                // The set-code condition is written into each branch's own WHERE clause, so it
                // filters drugs and orders alike.
                strSql += "AND S_UNITE_CHARGE.UNITECODE=:UNITECODE ";

                strSql += " UNION ";
                strSql += "SELECT 0 AS STOCKAMOUNT,SU.UNITECODE,SU.UNITENAME,SM.MEDORDTYPE AS UNITETYPE,SU.EXECOFFICEID,TOF.OFFICE AS EXECOFFICE,TOF.OFFICEADDRESS,SM.MEDORDID AS ITEMID,";
                strSql += "SM.MEDORDTYPE AS SUMMARY,SM.MEDORDNAME AS CHARGEITEM,'' AS UNIT,0 AS UNITPRICE,SU.AMOUNT, ";
                strSql += "0 AS CHARGE, '' AS ESPECIALCHECK,'' AS INVOICEITEM, SU.UNITECLASS, ";
                // In the drug branch STOPFLAG is the catalogue flag and is not filtered, so
                // stopped drugs still come back with their flag set for the caller to check. In
                // this branch the WHERE keeps only orders with STOPFLAG 0, so every order row
                // reports 0. ISSPLIT is 0 and SPEC is 0 here.
                strSql += "'' AS OUTPATIENTUNIT,'' AS INHOSPITALUNIT,1 AS CHANGERATIO,'' AS PACK,'' SPECS,0 AS SPEC,SU.DOSE,SU.DOSEUNIT,'' AS CHINESENAME,1 AS TIMES,'' AS FREQID,'' AS MEDUSAGE,'' AS USAGEID,'' AS CODENO,SU.USEDAYS,SU.ADVICE,'' AS TOXICITY,SM.REMARK,SU.GROUPNUM,SM.EXEMPLAR,UNITEORDER,'' as DOSAGETYPE,0 as ISSPLIT,'' as BANSELL,'' as ANTIBACTERIALLEVEL,SM.STOPFLAG ";
                strSql += "FROM S_UNITE_CHARGE  SU,S_MEDORD_MAIN  SM,T_OFFICE  TOF ";
                strSql += "WHERE SU.EXECOFFICEID = TOF.OFFICEID  AND (SU.USINGSUBSYS='全部' OR SU.USINGSUBSYS=:USINGSUBSYS)  AND SU.CODEID = SM.MEDORDID AND SU.UNITECODE=:UNITECODE  AND SM.STOPFLAG =0 ";
                strSql += " ORDER BY UNITECODE,UNITEORDER";
                parameters.Add(":USINGSUBSYS", usingSubSys);
                // :UNITECODE and :USINGSUBSYS each occur in both branches and are added once each.
                parameters.Add(":UNITECODE", uniteCode);
                this.data.ExecuteDataset(strSql, parameters, dsUnion, "S_UNITE_CHARGE");
                return dsUnion;
            }
            catch(Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
        }
        #endregion
        /// <summary>
        /// 按照医嘱编码查询医嘱信息
        /// </summary>
        /// <param name="UNITECODE"></param>
        /// <returns></returns>
        public DataSet FindUnionInfoByUniteCode(string UNITECODE)
        {
            // Returns the raw rows of one set, with all columns and no joins. Items whose lookup
            // records do not exist still appear here, unlike in the joined reads.
            try
            {
                    string strSql;
                    DataSet dsUnion = new DataSet();
                    QueryParameterCollection parameters = null;
                    strSql = "SELECT * FROM S_UNITE_CHARGE where UNITECODE = :UNITECODE";
                    parameters = new QueryParameterCollection(1);
                    parameters.Add(":UNITECODE", UNITECODE);
                    this.data.ExecuteDataset(strSql, parameters, dsUnion, "S_UNITE_CHARGE");
                    return dsUnion;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        

        /// <summary>
        /// Lists each distinct name and code pair among the sets of the given owner. The result
        /// table is named S_UNITE_CHARGE_OWER, not S_UNITE_CHARGE, so callers must look it up by
        /// that name. Failures leave as a plain Exception that carries only the message.
        /// </summary>
        public DataSet Findprescription(string ower)
        {
            try
            {
                
                string strSql;
                DataSet dsUnion = new DataSet();
                QueryParameterCollection parameters = null;
                strSql = "SELECT distinct UNITENAME,UNITECODE FROM S_UNITE_CHARGE where ower =:OWER";
                parameters = new QueryParameterCollection(1);
                parameters.Add(":OWER", ower);
                this.data.ExecuteDataset(strSql, parameters, dsUnion, "S_UNITE_CHARGE_OWER");
                return dsUnion;
               
            }
            catch (Exception Ex)
            {
                throw new Exception(Ex.Message);
            }
        }
        /// <summary>
        /// 根据类型返回医嘱信息
        /// </summary>
        /// <param name="USINGSUBSYS"></param>
        /// <returns></returns>
        public DataSet FindUnionInfoByUsingSubsys(string USINGSUBSYS)
        {
            // Lists distinct name and code pairs of class 1 sets for one subsystem. The subsystem
            // is compared with '=', so rows marked '全部' are included only when that value itself
            // is passed, unlike the '全部' rule in the search methods.
            try
            {
                string strSql;
                DataSet dsUnion = new DataSet();
                QueryParameterCollection parameters = null;
                strSql = "SELECT distinct UNITENAME,UNITECODE FROM S_UNITE_CHARGE where UNITECLASS=1 AND USINGSUBSYS = :USINGSUBSYS";
                parameters = new QueryParameterCollection(1);
                parameters.Add(":USINGSUBSYS", USINGSUBSYS);
                this.data.ExecuteDataset(strSql, parameters, dsUnion, "S_UNITE_CHARGE");
                return dsUnion;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 返回指定类型的医嘱信息
        /// </summary>
        /// <param name="USINGSUBSYS"></param>
        /// <returns></returns>
        public DataSet FindUnionAllInfoByUsingSubsys(string USINGSUBSYS)
        {
            // Like FindUnionInfoByUsingSubsys, but covers every UNITECLASS and adds the stroke,
            // spell and custom codes. DISTINCT runs over all five columns, so a set whose items
            // disagree in one of them appears once for each variant.
            try
            {
                string strSql;
                DataSet dsUnion = new DataSet();
                QueryParameterCollection parameters = null;
                strSql = "SELECT distinct UNITENAME,UNITECODE,STROKENO,SPELLNO,CUSTOMNO FROM S_UNITE_CHARGE where USINGSUBSYS = :USINGSUBSYS";
                parameters = new QueryParameterCollection(1);
                parameters.Add(":USINGSUBSYS", USINGSUBSYS);
                this.data.ExecuteDataset(strSql, parameters, dsUnion, "S_UNITE_CHARGE");
                return dsUnion;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// 查找所有的系统类型
        /// </summary>
        /// <returns></returns>
        public DataSet FindDistinctUsingSubsys()
        {
            // Returns the distinct USINGSUBSYS values present in the table. These can include
            // '全部', and NULL forms a single row if any item has it.
            try
            {
                string strSql = "";
                DataSet dsResult = new DataSet();
                strSql = "SELECT distinct USINGSUBSYS FROM S_UNITE_CHARGE";
                this.data.ExecuteDataset(strSql, dsResult, "S_UNITE_CHARGE");
                return dsResult;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 通过医生查找医嘱关系信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindDistinctOwer()
        {
            // Returns the distinct OWER values. Unlike most reads here it passes no table name to
            // ExecuteDataset, and it rethrows failures as a plain Exception carrying only the
            // message.
            try
            {
                string strSql = "";
                DataSet dsResult = new DataSet();
                strSql = "SELECT distinct OWER FROM S_UNITE_CHARGE";
                this.data.ExecuteDataset(strSql, dsResult);
                return dsResult;
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message);
            }
        }


        /// <summary>
        /// 通过医嘱代码删除记录
        /// </summary>
        /// <param name="UNITECODE"></param>
        public void deleteEntityByUniteCode(string UNITECODE)
        {
            // Deletes every item of one set in a single statement. The affected-row count is not
            // checked, so an unknown code deletes nothing and returns normally, unlike
            // deleteEntity, which fails on zero rows.
            try
            {
                string strSql = "";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                strSql = "DELETE from S_UNITE_CHARGE WHERE UNITECODE=:UNITECODE";
                parameters.Add(":UNITECODE", UNITECODE);
                this.data.ExecuteNonQuery(strSql, parameters);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }


        /// <summary>
        /// 根据医嘱组套编码、使用子系统获取数据集
        /// </summary>
        /// <param name="uniteCode">医嘱组套编码</param>
        /// <param name="UsingSubSys">使用子系统</param>
        /// <returns>医嘱信息</returns>
        public DataSet GetUnionInfo(string uniteCode, string UsingSubSys)
        {
            // Returns the joined display rows of one set for one subsystem in four UNION branches:
            // non-drug items without and with a check item, and drugs without and with a check
            // item. The branches with a check item inner-join E_CHECKITEM to get its name, and the
            // others leave CHECKITEM empty. The subsystem is matched exactly, without the '全部'
            // rule. CHARGE holds the unit price (UNITPRICE or RETAILPRICE), not price times
            // amount.
            try
            {
                string strSql;
                QueryParameterCollection parameters = null;
                SUniteChargeData sourceData = new SUniteChargeData();
                strSql = " select * from  (select S_UNITE_CHARGE.*,'' As SPECS,t1.MEDORDTYPE As SUMMARY,  t2.CHARGEITEM As CHARGEITEM,t3.OFFICE As EXECOFFICE,  '' As FREQ,'' As USAGE ,''As CHECKITEM ,t2.UNITPRICE AS CHARGE   from S_UNITE_CHARGE,C_MEDORDTYPE t1,D_SUMMARY_INFO t2,T_OFFICE t3,   C_PERFORMFREQ t4,C_MEDUSAGE t5   where S_UNITE_CHARGE.SUMMARYID = t1.TYPEID   and S_UNITE_CHARGE.CODEID = t2.ITEMID    and S_UNITE_CHARGE.EXECOFFICEID = t3.OFFICEID  and (S_UNITE_CHARGE.CHECKITEMID = '' or S_UNITE_CHARGE.CHECKITEMID is Null)  and S_UNITE_CHARGE.UNITECODE = @UNITECODE and S_UNITE_CHARGE.USINGSUBSYS = @USINGSUBSYS  and S_UNITE_CHARGE.SUMMARYID IN (select typeid from   C_MEDORDTYPE where medordtype IN('医嘱术语','手术医嘱','护理项目','检查化验'))  union  select S_UNITE_CHARGE.*,'' As SPECS,t1.MEDORDTYPE As SUMMARY,  t2.CHARGEITEM As CHARGEITEM,t3.OFFICE As EXECOFFICE,  '' As FREQ,'' As USAGE ,t6.CHECKITEM As CHECKITEM ,t2.UNITPRICE AS CHARGE   from S_UNITE_CHARGE,C_MEDORDTYPE t1,D_SUMMARY_INFO t2,T_OFFICE t3,   C_PERFORMFREQ t4,C_MEDUSAGE t5 ,E_CHECKITEM t6  where S_UNITE_CHARGE.SUMMARYID = t1.TYPEID   and S_UNITE_CHARGE.CODEID = t2.ITEMID    and S_UNITE_CHARGE.EXECOFFICEID = t3.OFFICEID  and  S_UNITE_CHARGE.CHECKITEMID = t6.CHECKITEMID  and S_UNITE_CHARGE.UNITECODE = @UNITECODE and S_UNITE_CHARGE.USINGSUBSYS = @USINGSUBSYS  and S_UNITE_CHARGE.SUMMARYID IN (select typeid from   C_MEDORDTYPE where medordtype IN('医嘱术语','手术医嘱','护理项目','检查化验')) UNION   select S_UNITE_CHARGE.*,t7.SPECS,t1.MEDORDTYPE As SUMMARY,   t2.CURRENCYNAME As CHARGEITEM,t3.OFFICE As EXECOFFICE,  t4.PERFORMFREQ As FREQ,t5.MEDUSAGE As USAGE ,'' As CHECKITEM ,t7.RETAILPRICE AS CHARGE  from S_UNITE_CHARGE,C_MEDORDTYPE t1,T_CODEX t2,T_OFFICE t3,   C_PERFORMFREQ t4,C_MEDUSAGE t5,T_CODEX_DETAIL t7   where S_UNITE_CHARGE.SUMMARYID = t1.TYPEID   and t2.LEECHDOMNO = t7.LEECHDOMNO    and S_UNITE_CHARGE.CODEID = t7.LEECHDOMDETAILNO    and S_UNITE_CHARGE.EXECOFFICEID = t3.OFFICEID  and S_UNITE_CHARGE.CHECKITEMID = ''  and S_UNITE_CHARGE.FREQID = t4.FREQID    and S_UNITE_CHARGE.USAGEID = t5.USAGEID    and S_UNITE_CHARGE.UNITECODE = @UNITECODE and S_UNITE_CHARGE.USINGSUBSYS = @USINGSUBSYS  and  S_UNITE_CHARGE.SUMMARYID IN (select typeid from   C_MEDORDTYPE where medordtype IN('自备药品','药品费','西药费','中成药','中草药','医材费'))  union  select S_UNITE_CHARGE.*,t7.SPECS,t1.MEDORDTYPE As SUMMARY,   t2.CURRENCYNAME As CHARGEITEM,t3.OFFICE As EXECOFFICE,  t4.PERFORMFREQ As FREQ,t5.MEDUSAGE As USAGE ,t6.CHECKITEM As CHECKITEM ,t7.RETAILPRICE AS CHARGE   from S_UNITE_CHARGE,C_MEDORDTYPE t1,T_CODEX t2,T_OFFICE t3,   C_PERFORMFREQ t4,C_MEDUSAGE t5,T_CODEX_DETAIL t7 ,E_CHECKITEM t6  where S_UNITE_CHARGE.SUMMARYID = t1.TYPEID   and t2.LEECHDOMNO = t7.LEECHDOMNO    and S_UNITE_CHARGE.CODEID = t7.LEECHDOMDETAILNO    and S_UNITE_CHARGE.EXECOFFICEID = t3.OFFICEID    and S_UNITE_CHARGE.CHECKITEMID = t6.CHECKITEMID  and S_UNITE_CHARGE.FREQID = t4.FREQID    and S_UNITE_CHARGE.USAGEID = t5.USAGEID    and S_UNITE_CHARGE.UNITECODE = @UNITECODE and S_UNITE_CHARGE.USINGSUBSYS = @USINGSUBSYS  and  S_UNITE_CHARGE.SUMMARYID IN (select typeid from    C_MEDORDTYPE where medordtype IN('自备药品','药品费','西药费','中成药','中草药','医材费')))   T order by unitecode,UNITEORDER";
                parameters = new QueryParameterCollection(2);
                parameters.Add(":UNITECODE", uniteCode);
                parameters.Add(":USINGSUBSYS", UsingSubSys);
                // Results go into a typed SUniteChargeData set under the S_UNITE_CHARGE table
                // name, as in the other display reads.
                this.data.ExecuteDataset(strSql, parameters, sourceData, "S_UNITE_CHARGE"); 
                return sourceData;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }


        /// <summary>
        /// 医嘱组套查找所有环节符合要求的用户
        /// </summary>
        /// <param name="uniteCode">医嘱代码</param>
        /// <param name="ower">关系</param>
        /// <returns></returns>
        public DataSet GetUnionInfoByOwer(string uniteCode,string ower)
        {
            // Returns one owner's set in three branches: drugs without a check item, drugs with
            // one, and every item that resolves in S_MEDORD_MAIN whatever its order type. FREQ
            // here is the frequency's CHINESENAME, not PERFORMFREQ. In the third branch T1 is
            // S_UNITE_CHARGE, so T1.* has the same column order as S_UNITE_CHARGE.* in the other
            // branches.
            try
            {
                string strSql;
                QueryParameterCollection parameters = null;
                SUniteChargeData sourceData = new SUniteChargeData();
                strSql = " select * from  (select S_UNITE_CHARGE.*,t7.SPECS,t1.MEDORDTYPE As SUMMARY,   t2.CURRENCYNAME As CHARGEITEM,t3.OFFICE As EXECOFFICE,  t4.CHINESENAME As FREQ,t5.MEDUSAGE As USAGE ,'' As CHECKITEM    from S_UNITE_CHARGE,C_MEDORDTYPE t1,T_CODEX t2,T_OFFICE t3,   C_PERFORMFREQ t4,C_MEDUSAGE t5,T_CODEX_DETAIL t7   where S_UNITE_CHARGE.SUMMARYID = t1.TYPEID   and t2.LEECHDOMNO = t7.LEECHDOMNO    and S_UNITE_CHARGE.CODEID = t7.LEECHDOMDETAILNO    and S_UNITE_CHARGE.EXECOFFICEID = t3.OFFICEID  and (S_UNITE_CHARGE.CHECKITEMID = '' or S_UNITE_CHARGE.CHECKITEMID is Null)  and S_UNITE_CHARGE.FREQID = t4.FREQID    and S_UNITE_CHARGE.USAGEID = t5.USAGEID    and S_UNITE_CHARGE.UNITECODE = @UNITECODE and S_UNITE_CHARGE.OWER = @OWER  and  S_UNITE_CHARGE.SUMMARYID IN (select typeid from   C_MEDORDTYPE where medordtype IN('自备药品','药品费','西药费','中成药','中草药','医材费'))  union  select S_UNITE_CHARGE.*,t7.SPECS,t1.MEDORDTYPE As SUMMARY,   t2.CURRENCYNAME As CHARGEITEM,t3.OFFICE As EXECOFFICE,  t4.CHINESENAME As FREQ,t5.MEDUSAGE As USAGE ,t6.CHECKITEM As CHECKITEM    from S_UNITE_CHARGE,C_MEDORDTYPE t1,T_CODEX t2,T_OFFICE t3,   C_PERFORMFREQ t4,C_MEDUSAGE t5,T_CODEX_DETAIL t7 ,E_CHECKITEM t6  where S_UNITE_CHARGE.SUMMARYID = t1.TYPEID   and t2.LEECHDOMNO = t7.LEECHDOMNO    and S_UNITE_CHARGE.CODEID = t7.LEECHDOMDETAILNO    and S_UNITE_CHARGE.EXECOFFICEID = t3.OFFICEID    and S_UNITE_CHARGE.CHECKITEMID = t6.CHECKITEMID  and S_UNITE_CHARGE.FREQID = t4.FREQID    and S_UNITE_CHARGE.USAGEID = t5.USAGEID    and S_UNITE_CHARGE.UNITECODE = @UNITECODE and S_UNITE_CHARGE.OWER = @OWER  and  S_UNITE_CHARGE.SUMMARYID IN (select typeid from    C_MEDORDTYPE where medordtype IN('自备药品','药品费','西药费','中成药','中草药','医材费'))   UNION  SELECT T1.*, '' AS SPECS,T2.MEDORDTYPE SUMMARY,  T2.MEDORDNAME AS CHARGEITEM,T3.OFFICE AS EXECOFFICE,  '' AS FREQ,'' AS USAGE,'' AS CHECKITEM  FROM S_UNITE_CHARGE  T1,S_MEDORD_MAIN  T2,T_OFFICE T3  WHERE T1.CODEID=T2.MEDORDID  AND T1.EXECOFFICEID = T3.OFFICEID  AND T1.UNITECODE = @UNITECODE AND T1.OWER = @OWER  ) T order by unitecode,UNITEORDER";

                parameters = new QueryParameterCollection(2);
                parameters.Add(":UNITECODE", uniteCode);
                parameters.Add("@OWER", ower);
                this.data.ExecuteDataset(strSql, parameters, sourceData, "S_UNITE_CHARGE");
                return sourceData;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
        #region 获取批量医嘱信息及医嘱组套信息
        /// <summary>
        /// 输入关键字自动检索批量医嘱数据集
        /// </summary>
        /// <param name="officeName">科室名称</param>
        /// <param name="operatorName">用户名称</param>
        /// <param name="condition">输入的值</param>
        /// <returns></returns>
        public DataSet GetBatMedOrd(string officeName, string operatorName, string condition)
        {
            // Returns class 3 sets visible to a user, with item details, optionally filtered by a
            // typed keyword. Visibility comes from OWER: rows owned by '全院', by the office name or
            // by the operator name all match. Both SQL texts use the same four-branch UNION and
            // differ only in the keyword filter after it.
            try
            {
                string strSql = "";
                DataSet dsUnion = new DataSet();
                QueryParameterCollection parameters;
                // Only the exact empty string skips the keyword filter. A null condition takes the
                // else branch, throws at ToLower and surfaces as a LogonException.
                if (condition == "")
                {
                    // Branch one lists 医嘱术语 and 手术医嘱 items with no item lookup, so names and price
                    // are empty or zero. Branch two joins 护理项目 and 检查化验 items to D_SUMMARY_INFO
                    // for name, office and unit price. Branches three and four join drugs through
                    // a derived T_CODEX that merges catalogue and detail and renames
                    // LEECHDOMDETAILNO to LEECHDOMNO, so CODEID is matched against the detail
                    // number. 自备药品 rows get no office name and price 0, and the other drug types
                    // get office name and RETAILPRICE.
                    strSql = "SELECT T.*  FROM (SELECT S_UNITE_CHARGE.*,S_UNITE_CHARGE.DOSEUNIT AS UNIT ,C_MEDORDTYPE.MEDORDTYPE,'' as MEDORD,'' AS MEDUSAGE,'' AS TYPE,'' AS PERFORMFREQ,0 AS TIMES,'' AS EXECOFFICENAME,0 AS UNITPRICE FROM S_UNITE_CHARGE ,C_MEDORDTYPE  WHERE S_UNITE_CHARGE.SUMMARYID=C_MEDORDTYPE.TYPEID and S_UNITE_CHARGE.UNITECLASS = 3  and C_MEDORDTYPE.MEDORDTYPE IN('医嘱术语','手术医嘱') UNION SELECT S_UNITE_CHARGE.*,S_UNITE_CHARGE.DOSEUNIT AS UNIT ,C_MEDORDTYPE.MEDORDTYPE,D_SUMMARY_INFO.CHARGEITEM as MEDORD,'' AS MEDUSAGE,'' AS TYPE,'' AS PERFORMFREQ,0 AS TIMES,T_OFFICE.OFFICE AS EXECOFFICENAME,D_SUMMARY_INFO.UNITPRICE FROM S_UNITE_CHARGE , T_OFFICE,D_SUMMARY_INFO,C_MEDORDTYPE WHERE  S_UNITE_CHARGE.EXECOFFICEID  = T_OFFICE.OFFICEID AND S_UNITE_CHARGE.CODEID=D_SUMMARY_INFO.ITEMID  and S_UNITE_CHARGE.UNITECLASS = 3 AND  S_UNITE_CHARGE.SUMMARYID=C_MEDORDTYPE.TYPEID and  C_MEDORDTYPE.MEDORDTYPE IN('护理项目','检查化验') UNION SELECT S_UNITE_CHARGE.*,T_CODEX.UNIT,C_MEDORDTYPE.MEDORDTYPE,T_CODEX.LEECHDOMNAME as MEDORD,  C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,'' AS EXECOFFICENAME,0 AS UNITPRICE  FROM S_UNITE_CHARGE , C_MEDUSAGE,C_PERFORMFREQ,T_OFFICE,C_MEDORDTYPE,  (  select CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO  FROM T_CODEX ,T_CODEX_DETAIL  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  ) T_CODEX  WHERE  S_UNITE_CHARGE.USAGEID = C_MEDUSAGE.USAGEID  and T_CODEX.LEECHDOMNO = S_UNITE_CHARGE.CODEID  and S_UNITE_CHARGE.UNITECLASS = 3 AND  S_UNITE_CHARGE.FREQID  = C_PERFORMFREQ.FREQID AND  S_UNITE_CHARGE.SUMMARYID=C_MEDORDTYPE.TYPEID  AND  MEDORDTYPE IN('自备药品') UNION SELECT S_UNITE_CHARGE.*,T_CODEX.UNIT,C_MEDORDTYPE.MEDORDTYPE,T_CODEX.LEECHDOMNAME as MEDORD, C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,T_OFFICE.OFFICE AS EXECOFFICENAME,T_CODEX.RETAILPRICE AS UNITPRICE FROM S_UNITE_CHARGE , C_MEDUSAGE,C_PERFORMFREQ,T_OFFICE, (  select CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO  FROM T_CODEX ,T_CODEX_DETAIL  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  ) T_CODEX  ,C_MEDORDTYPE   WHERE  S_UNITE_CHARGE.USAGEID = C_MEDUSAGE.USAGEID  AND S_UNITE_CHARGE.CODEID=T_CODEX.LEECHDOMNO  AND  S_UNITE_CHARGE.FREQID = C_PERFORMFREQ.FREQID AND S_UNITE_CHARGE.EXECOFFICEID  = T_OFFICE.OFFICEID  and S_UNITE_CHARGE.UNITECLASS = 3 AND  S_UNITE_CHARGE.SUMMARYID=C_MEDORDTYPE.TYPEID AND  MEDORDTYPE IN('药品费','西药费','中成药','中草药','医材费') )T   where " + "(T.OWER = '全院' or T.OWER = @OFFICENAME or T.OWER = @OPERATORNAME) " + "  ORDER BY SPELLNO";
                    parameters = new QueryParameterCollection(2);
                    // Null names are bound as empty strings, so they match only rows whose OWER is
                    // the empty string.
                    parameters.Add("@OFFICENAME", officeName ?? string.Empty);
                    parameters.Add("@OPERATORNAME", operatorName ?? string.Empty);
                    this.data.ExecuteDataset(strSql, parameters, dsUnion);
                }
                else
                {
                    // The keyword filter adds prefix matches on SPELLNO, CUSTOMNO and UNITECODE of
                    // the combined rows, each tried in lower and in upper case.
                    strSql = "SELECT T.*  FROM (SELECT S_UNITE_CHARGE.*,S_UNITE_CHARGE.DOSEUNIT AS UNIT ,C_MEDORDTYPE.MEDORDTYPE,'' as MEDORD,'' AS MEDUSAGE,'' AS TYPE,'' AS PERFORMFREQ,0 AS TIMES,'' AS EXECOFFICENAME,0 AS UNITPRICE FROM S_UNITE_CHARGE ,C_MEDORDTYPE  WHERE S_UNITE_CHARGE.SUMMARYID=C_MEDORDTYPE.TYPEID and S_UNITE_CHARGE.UNITECLASS = 3  and C_MEDORDTYPE.MEDORDTYPE IN('医嘱术语','手术医嘱') UNION SELECT S_UNITE_CHARGE.*,S_UNITE_CHARGE.DOSEUNIT AS UNIT ,C_MEDORDTYPE.MEDORDTYPE,D_SUMMARY_INFO.CHARGEITEM as MEDORD,'' AS MEDUSAGE,'' AS TYPE,'' AS PERFORMFREQ,0 AS TIMES,T_OFFICE.OFFICE AS EXECOFFICENAME,D_SUMMARY_INFO.UNITPRICE FROM S_UNITE_CHARGE , T_OFFICE,D_SUMMARY_INFO,C_MEDORDTYPE WHERE  S_UNITE_CHARGE.EXECOFFICEID  = T_OFFICE.OFFICEID AND S_UNITE_CHARGE.CODEID=D_SUMMARY_INFO.ITEMID  and S_UNITE_CHARGE.UNITECLASS = 3 AND  S_UNITE_CHARGE.SUMMARYID=C_MEDORDTYPE.TYPEID and  C_MEDORDTYPE.MEDORDTYPE IN('护理项目','检查化验') UNION SELECT S_UNITE_CHARGE.*,T_CODEX.UNIT,C_MEDORDTYPE.MEDORDTYPE,T_CODEX.LEECHDOMNAME as MEDORD,  C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,'' AS EXECOFFICENAME,0 AS UNITPRICE  FROM S_UNITE_CHARGE , C_MEDUSAGE,C_PERFORMFREQ,T_OFFICE,C_MEDORDTYPE,  (  select CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO  FROM T_CODEX ,T_CODEX_DETAIL  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  ) T_CODEX  WHERE  S_UNITE_CHARGE.USAGEID = C_MEDUSAGE.USAGEID  and T_CODEX.LEECHDOMNO = S_UNITE_CHARGE.CODEID  and S_UNITE_CHARGE.UNITECLASS = 3 AND  S_UNITE_CHARGE.FREQID  = C_PERFORMFREQ.FREQID AND  S_UNITE_CHARGE.SUMMARYID=C_MEDORDTYPE.TYPEID  AND  MEDORDTYPE IN('自备药品') UNION SELECT S_UNITE_CHARGE.*,T_CODEX.UNIT,C_MEDORDTYPE.MEDORDTYPE,T_CODEX.LEECHDOMNAME as MEDORD, C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.TYPE,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.TIMES,T_OFFICE.OFFICE AS EXECOFFICENAME,T_CODEX.RETAILPRICE AS UNITPRICE FROM S_UNITE_CHARGE , C_MEDUSAGE,C_PERFORMFREQ,T_OFFICE, (  select CURRENCYNAME, LEECHDOMCHEMNAME,  STROKENO, LEECHDOMCLASS, LEECHDOMUSE, RECIPEHEADSHIP, DOSAGETYPE, TOXICITY ,  EXPLAIN, ARCHIVESTIME, STOPTIME, LEECHDOMALIAS, CHARACTER,  FUNCTIONSORT, DRUGTRUTHACTION, FITDISEASE, TABU, ADVERT, RECIPROCITY, BADNESSFEEDBACK, STORAGE,  LEECHDOMDETAILNO as LEECHDOMNO, SPECS, PACK, UNIT, DOSAGEUNIT,  CHANGERATIO, BARCODE, GMP, PRODUCTAREA, RATIFYNO, REGISTERBRAND,  OUTPATIENTUNIT, INHOSPITALUNIT, WORTH, SOURCE, BUYPRICE, MEDICARETYPE, BID ,  RATIO, WHOLESALEPRICE, USAGEDOSAGE, ENHANCERATIO, RETAILPRICE,  BATCHCALCULATE, TRADENAME as LEECHDOMNAME, T_CODEX_DETAIL.SPELLNO,  T_CODEX_DETAIL.ALIASNO, T_CODEX_DETAIL.CUSTOMNO,T_CODEX.SPELLNO as CODENO  FROM T_CODEX ,T_CODEX_DETAIL  where T_CODEX.LEECHDOMNO =T_CODEX_DETAIL.LEECHDOMNO  ) T_CODEX  ,C_MEDORDTYPE   WHERE  S_UNITE_CHARGE.USAGEID = C_MEDUSAGE.USAGEID  AND S_UNITE_CHARGE.CODEID=T_CODEX.LEECHDOMNO  AND  S_UNITE_CHARGE.FREQID = C_PERFORMFREQ.FREQID AND S_UNITE_CHARGE.EXECOFFICEID  = T_OFFICE.OFFICEID  and S_UNITE_CHARGE.UNITECLASS = 3 AND  S_UNITE_CHARGE.SUMMARYID=C_MEDORDTYPE.TYPEID AND  MEDORDTYPE IN('药品费','西药费','中成药','中草药','医材费') )T   where " + " (T.OWER = '全院' or T.OWER = @OFFICENAME or T.OWER = @OPERATORNAME) " +
                      "and  (T.SPELLNO LIKE @CONDITIONLower OR T.SPELLNO LIKE @CONDITIONUpper OR T.CUSTOMNO LIKE @CONDITIONLower OR T.CUSTOMNO LIKE @CONDITIONUpper OR T.UNITECODE LIKE @CONDITIONLower OR T.UNITECODE LIKE @CONDITIONUpper ) ORDER BY T.SPELLNO";

                    parameters = new QueryParameterCollection(4);
                    // Input 'Ab' is bound as 'ab%' and 'AB%', so values stored wholly in lower or
                    // wholly in upper case are found.
                    parameters.Add("@CONDITIONLower", condition.ToLower() + "%");
                    parameters.Add("@CONDITIONUpper", condition.ToUpper() + "%");
                    parameters.Add("@OFFICENAME", officeName ?? string.Empty);
                    parameters.Add("@OPERATORNAME", operatorName ?? string.Empty);
                    this.data.ExecuteDataset(strSql, parameters, dsUnion);
                }
                return dsUnion;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查找包含护理的组套信息
        /// </summary>
        /// <param name="usingSubSys"></param>
        /// <param name="ower"></param>
        /// <returns></returns>
        public DataSet GetDistinctUniteCodeByOperatorIDHuli(string usingSubSys, string ower, int recipeType)
        {
            // Lists distinct sets of the given owner and subsystem whose items are 检查化验 or 护理项目
            // and whose UNITECLASS is 0 or the given class. recipeType is an int, so splicing it
            // into the SQL yields a plain number; recipeType 4 gives 'UNITECLASS = 4'.
            try
            {
                string strSql;

                QueryParameterCollection parameters;
                DataSet dsUniteCode = new DataSet();

                // LIKE without a wildcard compares the whole type name, so it acts as equality
                // here. The LEFT JOIN to S_MEDORD_MAIN selects no columns and removes no rows. The
                // outer DISTINCT drops CODEID and any repeats, leaving one row per set.
                strSql = "select DISTINCT un.UNITECODE,un.UNITENAME,un.SPELLNO,un.CUSTOMNO,un.STROKENO,un.UNITECLASS " +
                                                    "from " +
                                                    "(  SELECT DISTINCT A.UNITECODE,A.UNITENAME,A.SPELLNO,A.CUSTOMNO,A.STROKENO,A.UNITECLASS,A.CODEID FROM S_UNITE_CHARGE A ,C_MEDORDTYPE  C " +
                                                     "WHERE (USINGSUBSYS='全部' OR USINGSUBSYS=:USINGSUBSYS) " +
                                                     " AND (UNITECLASS = 0 OR UNITECLASS = " + recipeType + " ) AND A.SUMMARYID = C.TYPEID " +
                                                    " AND (C.MEDORDTYPE LIKE '检查化验' OR C.MEDORDTYPE LIKE '护理项目') AND A.OWER =:OWER " +
                                                    " ) un left join S_MEDORD_MAIN sm on sm.MEDORDID=un.CODEID and sm.STOPFLAG!=1";

                parameters = new QueryParameterCollection(2);
                parameters.Add(":USINGSUBSYS", usingSubSys);
                parameters.Add(":OWER", ower);
                this.data.ExecuteDataset(strSql, parameters, dsUniteCode, "S_UNITE_CHARGE");
                return dsUniteCode;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查找检验和护理的组套列表
        /// </summary>
        /// <param name="usingSubSys"></param>
        /// <param name="ower"></param>
        /// <param name="recipeType"></param>
        /// <returns></returns>
        public DataSet GetDistinctUniteCodeByOperatorrecipeType(string usingSubSys, string ower, string recipeType)
        {
            // Same query as GetDistinctUniteCodeByOperatorIDHuli, but it accepts several classes
            // as a comma-separated string and turns them into an IN list.
            try
            {
                string strSql;

                QueryParameterCollection parameters;
                DataSet dsUniteCode = new DataSet();

                // Each piece is trimmed of spaces and single quotes and then parsed as an int, so
                // only numbers reach the SQL text. "'4', 5" splits into "'4'" and " 5", which
                // become "4" and "5" and then the text 4,5 inside IN. An empty or non-numeric
                // piece, such as one after a trailing comma, makes int.Parse throw
                // FormatException. A null recipeType throws at Split. Both surface as
                // LogonException.
                string[] uniteClasses = recipeType.Split(',');
                for (int k = 0; k < uniteClasses.Length; k++)
                {
                    uniteClasses[k] = int.Parse(uniteClasses[k].Trim().Trim('\'')).ToString();
                }

                // UNITECLASS 0 is included in addition to the listed classes.
                strSql = "select DISTINCT un.UNITECODE,un.UNITENAME,un.SPELLNO,un.CUSTOMNO,un.STROKENO,un.UNITECLASS " +
                                                  "from " +
                                                  "(  SELECT DISTINCT A.UNITECODE,A.UNITENAME,A.SPELLNO,A.CUSTOMNO,A.STROKENO,A.UNITECLASS ,A.CODEID FROM S_UNITE_CHARGE A ,C_MEDORDTYPE  C " +
                                                   "WHERE (USINGSUBSYS='全部' OR USINGSUBSYS=:USINGSUBSYS) " +
                                                   " AND (UNITECLASS = 0 OR UNITECLASS IN (" + string.Join(",", uniteClasses) + ") ) AND A.SUMMARYID = C.TYPEID " +
                                                  " AND (C.MEDORDTYPE LIKE '检查化验' OR C.MEDORDTYPE LIKE '护理项目') AND A.OWER =:OWER " +
                                                  " ) un left join S_MEDORD_MAIN sm on sm.MEDORDID=un.CODEID and sm.STOPFLAG!=1";

                parameters = new QueryParameterCollection(2);
                parameters.Add(":USINGSUBSYS", usingSubSys);
                parameters.Add(":OWER", ower);
                this.data.ExecuteDataset(strSql, parameters, dsUniteCode, "S_UNITE_CHARGE");
                return dsUniteCode;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查找常用药品
        /// </summary>
        /// <param name="strOperator"></param>
        /// <returns></returns>
        public DataSet GetOftenLeechdom(string strOperator)
        {
            // Returns the drugs in the owner's set named '常用药品' with order type '药品费', each with
            // catalogue, stock, frequency and usage data. The subsystem is fixed in the SQL to
            // '全部' or '门诊' and is not passed in. Drugs with negative stock, with BANSELL '1', or
            // with no stock row for the executing office are left out. A NULL BANSELL is kept by
            // the explicit IS NULL test, because NULL <> '1' is not true in SQL.
            string strSql = string.Empty;
            DataSet dsUnion = new DataSet();
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            try
            {
                // The LEFT JOIN to the distinct (LEECHDOMDOSAGE, ISSPLIT) pairs keeps drugs whose
                // dosage type has no entry there. DISTINCT f.* then removes repeats added by the
                // outer left join, such as several S_MEDORD_MAIN matches for one CODEID.
                strSql = "select DISTINCT f.* from (" +
                    " SELECT T_COUNT_STORAGE.AMOUNT  STOCKAMOUNT,S_UNITE_CHARGE.UNITECODE,S_UNITE_CHARGE.UNITENAME,C_MEDORDTYPE.MEDORDTYPE  UNITETYPE," +
                    " S_UNITE_CHARGE.EXECOFFICEID,T_OFFICE.OFFICE  EXECOFFICE,T_CODEX_DETAIL.LEECHDOMDETAILNO  ITEMID," +
                    " T_CODEX.LEECHDOMCLASS  SUMMARY,T_CODEX_DETAIL.TRADENAME  CHARGEITEM,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.RETAILPRICE  UNITPRICE," +
                    " S_UNITE_CHARGE.AMOUNT  AMOUNT ,T_CODEX_DETAIL.RETAILPRICE * S_UNITE_CHARGE.AMOUNT  CHARGE,T_CODEX_DETAIL.MEDICARETYPE  ESPECIALCHECK,T_CODEX.LEECHDOMCLASS  INVOICEITEM, T_CODEX_DETAIL.OUTPATIENTUNIT," +
                    " T_CODEX_DETAIL.INHOSPITALUNIT,  T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.SPECS,T_CODEX_DETAIL.SPEC," +
                    " S_UNITE_CHARGE.DOSE,S_UNITE_CHARGE.DOSEUNIT,C_PERFORMFREQ.CHINESENAME,C_PERFORMFREQ.TIMES,C_PERFORMFREQ.FREQID,C_MEDUSAGE.MEDUSAGE,"+
                    "C_MEDUSAGE.USAGEID,T_CODEX_DETAIL.SPELLNO,T_CODEX_DETAIL.CUSTOMNO,T_CODEX_DETAIL.ALIASNO,S_UNITE_CHARGE.USEDAYS,S_UNITE_CHARGE.ADVICE," +
                    " T_CODEX.TOXICITY,T_CODEX.DOSAGETYPE,SPLITTYPE AS ISSPLIT,ANTIBACTERIALLEVEL,T_CODEX_DETAIL.STOPFLAG  ,S_UNITE_CHARGE.CODEID" +
                    " FROM T_CODEX left join ( select distinct LEECHDOMDOSAGE,ISSPLIT " +
                    " from T_LEECHDOM_DOSAGE ) A on A.LEECHDOMDOSAGE=T_CODEX.DOSAGETYPE " +
                    " ,S_UNITE_CHARGE,T_OFFICE,C_MEDORDTYPE,T_CODEX_DETAIL,T_COUNT_STORAGE,C_PERFORMFREQ,C_MEDUSAGE" +
                    " WHERE T_CODEX_DETAIL.LEECHDOMDETAILNO=S_UNITE_CHARGE.CODEID AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO " + 
                    " AND (USINGSUBSYS='全部' OR USINGSUBSYS='门诊') AND T_OFFICE.OFFICEID=S_UNITE_CHARGE.EXECOFFICEID  AND S_UNITE_CHARGE.SUMMARYID = C_MEDORDTYPE.TYPEID " +
                    " AND T_COUNT_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO  AND T_OFFICE.OFFICEID = T_COUNT_STORAGE.DRUGSTOREID AND S_UNITE_CHARGE.FREQID = C_PERFORMFREQ.FREQID " +
                    " AND S_UNITE_CHARGE.USAGEID = C_MEDUSAGE.USAGEID AND T_COUNT_STORAGE.AMOUNT >= 0 AND (T_COUNT_STORAGE.BANSELL<>'1' or  T_COUNT_STORAGE.BANSELL is null) " +
                    " AND S_UNITE_CHARGE.OWER = @OWER AND UNITENAME='常用药品' AND C_MEDORDTYPE.MEDORDTYPE='药品费' " +
                    " ) "+
                    " f left join S_MEDORD_MAIN  sm on f.CODEID=sm.MEDORDID and  sm.STOPFLAG!=1 ";
                // @OWER is the only bound value. Set name, order type and subsystem are literals
                // in the SQL.
                parameters.Add("@OWER", strOperator);
                this.data.ExecuteDataset(strSql, parameters, dsUnion);
                return dsUnion;
            }
            catch (Exception exception)
            {
                // Failures leave as a plain Exception with the caught exception as InnerException.
                throw new Exception(exception.Message, exception);
            }
        }

        /// <summary>
        /// 查找常用检查，检验
        /// </summary>
        /// <param name="strOperator"></param>
        /// <param name="strCheckType">检查类型</param>
        /// <returns></returns>
        public DataSet GetOftenCheck(string strOperator,string strCheckType)
        {
            // Returns the owner's frequently used check or test items, resolved through
            // S_MEDORD_MAIN and limited to unstopped orders. Rows have the shape used by
            // GetDrugAndMedord, with zero price and charge.
            try
            {
                string strSql = string.Empty;
                DataSet dsUnion = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection();
                
                // strCheckType "4" keeps only sets named '常用检查', and any other value accepts both
                // '常用检查' and '常用检验'. The same string also selects UNITECLASS below, so "4" means
                // class 4 together with the first name only.
                strSql = " SELECT 0 AS STOCKAMOUNT,S_UNITE_CHARGE.UNITECODE,S_UNITE_CHARGE.UNITENAME,C_MEDORDTYPE.MEDORDTYPE " +
                        " AS UNITETYPE,S_UNITE_CHARGE.EXECOFFICEID,T_OFFICE.OFFICE AS EXECOFFICE,S_MEDORD_MAIN.MEDORDID AS ITEMID," +
                        " '' AS SUMMARY,S_MEDORD_MAIN.MEDORDNAME AS CHARGEITEM,S_MEDORD_MAIN.UNIT AS UNIT,0.00 AS UNITPRICE " +
                        " ,S_UNITE_CHARGE.AMOUNT,0.00 AS" +
                        " CHARGE,'' AS ESPECIALCHECK,'' AS INVOICEITEM,'' AS OUTPATIENTUNIT,'' AS" +
                        " INHOSPITALUNIT,1 AS CHANGERATIO,'' AS PACK,'' AS SPECS,'' AS SPEC,S_UNITE_CHARGE.DOSE,S_UNITE_CHARGE.DOSEUNIT" +
                        " ,'' AS CHINESENAME,1 AS TIMES,'' AS FREQID,'' AS MEDUSAGE,'' AS USAGEID,S_MEDORD_MAIN.SPELLNO,S_MEDORD_MAIN.CUSTOMNO,S_MEDORD_MAIN.STROKENO" +
                        " ,S_UNITE_CHARGE.USEDAYS,S_UNITE_CHARGE.ADVICE,'' AS TOXICITY,S_MEDORD_MAIN.REMARK,S_MEDORD_MAIN.EXEMPLAR" +
                        " FROM S_MEDORD_MAIN,S_UNITE_CHARGE,T_OFFICE,C_MEDORDTYPE" +
                        " WHERE S_MEDORD_MAIN.MEDORDID=S_UNITE_CHARGE.CODEID" +
                        " AND (USINGSUBSYS='全部' OR USINGSUBSYS='门诊') AND T_OFFICE.OFFICEID=S_UNITE_CHARGE.EXECOFFICEID" +
                        " AND S_UNITE_CHARGE.SUMMARYID=C_MEDORDTYPE.TYPEID" +
                        " AND S_UNITE_CHARGE.OWER= @OWER AND UNITECLASS=@UNITECLASS" +
                        " AND S_MEDORD_MAIN.STOPFLAG=0" +
                        " AND "+ (strCheckType=="4"? " S_UNITE_CHARGE.UNITENAME ='常用检查'":"(S_UNITE_CHARGE.UNITENAME='常用检查' OR S_UNITE_CHARGE.UNITENAME='常用检验')")+" and S_MEDORD_MAIN.STOPFLAG!=1 ";
                parameters.Add("@OWER", strOperator);
                // strCheckType must be an integer string. Anything else throws FormatException
                // here, after the SQL text is built, and surfaces as a plain Exception. " 4"
                // parses as 4 for UNITECLASS but differs from "4" in the name test above, so it
                // accepts both set names.
                parameters.Add("@UNITECLASS", int.Parse(strCheckType));
                this.data.ExecuteDataset(strSql, parameters,dsUnion);
                return dsUnion;
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
        }
        #endregion

        #region 收费组套隔离(挂号收费)
        /// <summary>
        /// 根据组套名称查询
        /// </summary>
        /// <param name="ower">医护人员</param>
        /// <param name="uniteName">组套名</param>
        /// <param name="usingsubsys">使用平台</param>
        /// <returns></returns>
        public DataSet FindUnionInfoByUniteName(string ower, string uniteName, string usingsubsys)
        {
            // Returns the raw rows of sets with exactly this owner, name and subsystem. The '全部'
            // rule does not apply, and all sets that share the name come back together. Failures
            // leave as a plain Exception with the caught exception inside.
            try
            {
                string strSql = string.Empty;
                DataSet dsUnion = new DataSet();
                strSql = " SELECT * FROM S_UNITE_CHARGE WHERE OWER =:OWER AND UNITENAME =:UNITENAME AND USINGSUBSYS=:USINGSUBSYS ";
                QueryParameterCollection parameters = new QueryParameterCollection(3);
                parameters.Add(":OWER", ower);
                parameters.Add(":UNITENAME", uniteName);
                parameters.Add(":USINGSUBSYS", usingsubsys);
                this.data.ExecuteDataset(strSql, parameters, dsUnion);
                return dsUnion;
            }
            catch (Exception exception)
            {
                throw new Exception(exception.Message, exception);
            }
        }

        #endregion

        /// <summary>
        /// 获取医嘱组套信息（组套转医嘱）
        /// </summary>
        /// <param name="usingSubSys">使用子系统</param>
        /// <param name="strUnitCode">医嘱组代码</param>
        /// <returns>组套转医嘱的组套信息</returns>
        public DataSet GetUnitInfoByUnitCode(string usingSubSys, string strUnitCode)
        {
            // Returns one set's non-drug charge items in the price-list shape of the second branch
            // of GetUnionInfo(usingSubSys), with CHARGE as amount times unit price. Drug items are
            // not returned because only D_SUMMARY_INFO is joined. Items without an invoice
            // category are dropped by the T_CLINICINVOICEITEM join.
            try
            {
                string strSql;
                DataSet dsUnion = new DataSet();
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                strSql = " SELECT 0 AS STOCKAMOUNT,S_UNITE_CHARGE.UNITECODE,S_UNITE_CHARGE.UNITENAME,C_MEDORDTYPE.MEDORDTYPE AS UNITETYPE,S_UNITE_CHARGE.EXECOFFICEID,T_OFFICE.OFFICE AS EXECOFFICE,D_SUMMARY_INFO.ITEMID AS ITEMID,  D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT, D_SUMMARY_INFO.UNITPRICE,S_UNITE_CHARGE.AMOUNT,  S_UNITE_CHARGE.AMOUNT*D_SUMMARY_INFO.UNITPRICE AS CHARGE, CAST(D_SUMMARY_INFO.ESPECIALCHECK AS CHAR(12)) AS ESPECIALCHECK,T_CLINICINVOICEITEM.INVOICEITEM,  '' AS OUTPATIENTUNIT,'' AS INHOSPITALUNIT,1 AS CHANGERATIO,'' AS PACK,'' AS SPECS,'' AS SPEC,S_UNITE_CHARGE.DOSE,S_UNITE_CHARGE.DOSEUNIT,'' AS PERFORMFREQ,'' AS FREQID,'' AS MEDUSAGE,'' AS USAGEID,D_SUMMARY_INFO.CODENO  FROM D_SUMMARY_INFO,S_UNITE_CHARGE,T_OFFICE,C_MEDORDTYPE,T_CLINICINVOICEITEM  WHERE D_SUMMARY_INFO.ITEMID=S_UNITE_CHARGE.CODEID AND (USINGSUBSYS='全部' OR USINGSUBSYS=:USINGSUBSYS)  AND T_OFFICE.OFFICEID=S_UNITE_CHARGE.EXECOFFICEID AND S_UNITE_CHARGE.SUMMARYID = C_MEDORDTYPE.TYPEID AND D_SUMMARY_INFO.CLINICINVOICEID = T_CLINICINVOICEITEM.INVOICEID and UNITECODE=:UniteCode";
                parameters.Add(":USINGSUBSYS", usingSubSys);
                parameters.Add(":UniteCode", strUnitCode);
                this.data.ExecuteDataset(strSql, parameters, dsUnion, "S_UNITE_CHARGE");
                return dsUnion;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// 根据医嘱组套代码和系统类型查找信息
        /// </summary>
        /// <param name="usingSubSys">医嘱系统类型</param>
        /// <param name="uniteCode">医嘱编码</param>
        /// <returns></returns>
        public DataSet FindUnionInfoDetail(string usingSubSys, string uniteCode)
        {
            // Returns one set's items for a subsystem in the price-list shape of
            // GetUnionInfo(usingSubSys), covering drugs with stock and charge items, plus a
            // FIXEDPRICE column.
            try
            {
                string strSql;
                DataSet dsUnion = new DataSet();
                QueryParameterCollection parameters = null;
                //目前FIXEDPRICE 值设置为0
                strSql = " SELECT T_COUNT_STORAGE.AMOUNT AS STOCKAMOUNT,S_UNITE_CHARGE.UNITECODE,S_UNITE_CHARGE.UNITENAME,C_MEDORDTYPE.MEDORDTYPE AS UNITETYPE,S_UNITE_CHARGE.EXECOFFICEID,T_OFFICE.OFFICE AS EXECOFFICE,T_CODEX_DETAIL.LEECHDOMDETAILNO AS ITEMID,  T_CODEX.LEECHDOMCLASS AS SUMMARY,T_CODEX_DETAIL.TRADENAME AS CHARGEITEM,T_CODEX_DETAIL.UNIT,T_CODEX_DETAIL.RETAILPRICE AS UNITPRICE,  S_UNITE_CHARGE.AMOUNT AS AMOUNT ,T_CODEX_DETAIL.RETAILPRICE*S_UNITE_CHARGE.AMOUNT AS CHARGE,T_CODEX_DETAIL.MEDICARETYPE AS ESPECIALCHECK,T_CODEX.LEECHDOMCLASS AS INVOICEITEM,  T_CODEX_DETAIL.OUTPATIENTUNIT,T_CODEX_DETAIL.INHOSPITALUNIT,T_CODEX_DETAIL.CHANGERATIO,T_CODEX_DETAIL.PACK,T_CODEX_DETAIL.SPECS,cast(T_CODEX_DETAIL.SPEC as char(20)) AS SPEC,S_UNITE_CHARGE.DOSE,S_UNITE_CHARGE.DOSEUNIT,C_PERFORMFREQ.PERFORMFREQ,C_PERFORMFREQ.FREQID,C_MEDUSAGE.MEDUSAGE,C_MEDUSAGE.USAGEID,'' AS CODENO,0 as FIXEDPRICE "; 
                strSql += "FROM T_CODEX,S_UNITE_CHARGE,T_OFFICE,C_MEDORDTYPE,T_CODEX_DETAIL,T_COUNT_STORAGE,C_PERFORMFREQ,C_MEDUSAGE " ;
                strSql += "WHERE S_UNITE_CHARGE.UNITECODE = :UNITECODE and T_CODEX_DETAIL.LEECHDOMDETAILNO=S_UNITE_CHARGE.CODEID AND T_CODEX.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMNO " ;
                strSql += "AND (USINGSUBSYS='全部' OR USINGSUBSYS=:USINGSUBSYS) AND T_OFFICE.OFFICEID=S_UNITE_CHARGE.EXECOFFICEID " ;
                strSql += "AND S_UNITE_CHARGE.SUMMARYID = C_MEDORDTYPE.TYPEID AND T_COUNT_STORAGE.LEECHDOMNO = T_CODEX_DETAIL.LEECHDOMDETAILNO " ;
                strSql += "AND T_OFFICE.OFFICEID = T_COUNT_STORAGE.DRUGSTOREID AND S_UNITE_CHARGE.FREQID = C_PERFORMFREQ.FREQID " ;
                strSql += "AND S_UNITE_CHARGE.USAGEID = C_MEDUSAGE.USAGEID AND T_COUNT_STORAGE.AMOUNT >= 0 " ;
                // This is a plain UNION, so identical rows from the two branches are merged, while
                // GetUnionInfo(usingSubSys) keeps them with UNION ALL. The second branch takes
                // FIXEDPRICE from D_SUMMARY_INFO.
                strSql += "UNION " ;
                strSql += "SELECT 0 AS STOCKAMOUNT,S_UNITE_CHARGE.UNITECODE,S_UNITE_CHARGE.UNITENAME,C_MEDORDTYPE.MEDORDTYPE AS UNITETYPE,S_UNITE_CHARGE.EXECOFFICEID,T_OFFICE.OFFICE AS EXECOFFICE,D_SUMMARY_INFO.ITEMID AS ITEMID," ;
                strSql += "D_SUMMARY_INFO.SUMMARY,D_SUMMARY_INFO.CHARGEITEM,D_SUMMARY_INFO.UNIT, D_SUMMARY_INFO.UNITPRICE,S_UNITE_CHARGE.AMOUNT, " ;
                strSql += "S_UNITE_CHARGE.AMOUNT*D_SUMMARY_INFO.UNITPRICE AS CHARGE, CAST(D_SUMMARY_INFO.ESPECIALCHECK AS CHAR(12)) AS ESPECIALCHECK,T_CLINICINVOICEITEM.INVOICEITEM," ;
                strSql += "'' AS OUTPATIENTUNIT,'' AS INHOSPITALUNIT,1 AS CHANGERATIO,'' AS PACK,'' AS SPECS,'' AS SPEC,S_UNITE_CHARGE.DOSE,S_UNITE_CHARGE.DOSEUNIT,'' AS PERFORMFREQ,'' AS FREQID,'' AS MEDUSAGE, " ;
                strSql += "'' AS USAGEID,D_SUMMARY_INFO.CODENO,D_SUMMARY_INFO.FIXEDPRICE " ; 
                strSql += "FROM D_SUMMARY_INFO,S_UNITE_CHARGE,T_OFFICE,C_MEDORDTYPE,T_CLINICINVOICEITEM " ;
                strSql += "WHERE S_UNITE_CHARGE.UNITECODE = :UNITECODE and D_SUMMARY_INFO.ITEMID=S_UNITE_CHARGE.CODEID AND (USINGSUBSYS='全部' OR USINGSUBSYS=:USINGSUBSYS)  AND T_OFFICE.OFFICEID=S_UNITE_CHARGE.EXECOFFICEID AND S_UNITE_CHARGE.SUMMARYID = C_MEDORDTYPE.TYPEID AND D_SUMMARY_INFO.CLINICINVOICEID = T_CLINICINVOICEITEM.INVOICEID " ;
                parameters = new QueryParameterCollection(2);
                // Both placeholders occur in both branches and are added once each.
                parameters.Add(":UNITECODE", uniteCode);
                parameters.Add(":USINGSUBSYS", usingSubSys);
                this.data.ExecuteDataset(strSql, parameters, dsUnion, "S_UNITE_CHARGE");
                return dsUnion;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

    }
}
