/*
 * Reads and writes office records in the T_OFFICE table through the IDataAccess given at
 * construction. The three write methods walk the T_OFFICE table of a caller's DataSet and send one
 * parameterised statement per row. updateEntity picks INSERT, DELETE or UPDATE from each row's
 * RowState, keeps the parent office's HASCHILD counter in step, and copies a top-level office's
 * name into its children's DEPARTMENT. Each of the other methods builds one SELECT, from fixed
 * text, a numeric selector, a list of types or caller text, and fills a new OfficeData or DataSet.
 * Most methods catch any exception and rethrow it as a LogonException that keeps the original
 * message and inner exception.
 */
using System;
using System.Collections.Generic;
using Sylatro.Framework;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;
using EntityData.His.Common;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 科室数据访问
    /// </summary>
    ///
    public class OfficeDAO : IEntityDAO
    {
        /// <summary>
        /// Every database call in the class goes through this field. Only the IDataAccess
        /// constructor sets it, so on an instance built with the parameterless constructor it stays
        /// null and a method fails as soon as it reaches data.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 构造函数
        /// </summary>
        public OfficeDAO()
        {
        }


        /// <summary>
        /// Keeps the given IDataAccess for all later calls. The argument is stored as passed,
        /// without a null check.
        /// </summary>
        public OfficeDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IEntityDAO 成员

        /// <summary>
        /// 插入数据，只能用于单表
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public void insertEntity(DataSet entityData)
        {
            // Sends an INSERT for each row of the T_OFFICE table whose RowState is Added.
            // Unchanged, Modified and Deleted rows pass through untouched. The SQL and its
            // parameter list are built once before the loop and reused for every row. A zero
            // affected count stops the loop at that row, and this method does not undo rows
            // already inserted earlier in the loop.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                // Lists all 22 columns, including STOPFLAG, STOPDATE and STOPOPERATOR, so each
                // Added row is expected to carry a value for every one of them. The placeholders
                // here must stay in step with the ParamField entries below.
                sqlStruct.SqlString = @"INSERT INTO T_OFFICE (OFFICEID,CODENO,SPELLNO,CUSTOMNO,STROKENO,OFFICE,DISEASEAREA,BEDAMOUNT,LIMITFUND,OFFICETYPE,DEPARTMENT,POSITION,PARENTID,SERVICEOBJECT,EXPLANATION,WORKKIND,HASCHILD,OFFICEADDRESS,LINK,STOPFLAG,STOPDATE,STOPOPERATOR) values (:OFFICEID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:OFFICE,:DISEASEAREA,:BEDAMOUNT,:LIMITFUND,:OFFICETYPE,:DEPARTMENT,:POSITION,:PARENTID,:SERVICEOBJECT,:EXPLANATION,:WORKKIND,:HASCHILD,:OFFICEADDRESS,:LINK,:STOPFLAG,:STOPDATE,:STOPOPERATOR)";
                // Each ParamField pairs a placeholder in the SQL with the row column of the same
                // name, which ExecuteNonQuery takes from the row passed to it. The array length of
                // 22 must equal the number of entries filled in, or unfilled slots stay null.
                ParamField[] parms = new ParamField[22];
                parms[0] = new ParamField(":OFFICEID", "OFFICEID");
                parms[1] = new ParamField(":CODENO", "CODENO");
                parms[2] = new ParamField(":SPELLNO", "SPELLNO");
                parms[3] = new ParamField(":CUSTOMNO", "CUSTOMNO");
                parms[4] = new ParamField(":STROKENO", "STROKENO");
                parms[5] = new ParamField(":OFFICE", "OFFICE");
                parms[6] = new ParamField(":DISEASEAREA", "DISEASEAREA");
                parms[7] = new ParamField(":BEDAMOUNT", "BEDAMOUNT");
                parms[8] = new ParamField(":LIMITFUND", "LIMITFUND");
                parms[9] = new ParamField(":OFFICETYPE", "OFFICETYPE");
                parms[10] = new ParamField(":DEPARTMENT", "DEPARTMENT");
                parms[11] = new ParamField(":POSITION", "POSITION");
                parms[12] = new ParamField(":PARENTID", "PARENTID");
                parms[13] = new ParamField(":SERVICEOBJECT", "SERVICEOBJECT");
                parms[14] = new ParamField(":EXPLANATION", "EXPLANATION");
                parms[15] = new ParamField(":WORKKIND", "WORKKIND");
                parms[16] = new ParamField(":HASCHILD", "HASCHILD");
                parms[17] = new ParamField(":OFFICEADDRESS", "OFFICEADDRESS");
                parms[18] = new ParamField(":LINK", "LINK");
                parms[19] = new ParamField(":STOPFLAG", "STOPFLAG");
                parms[20] = new ParamField(":STOPDATE", "STOPDATE");
                parms[21] = new ParamField(":STOPOPERATOR", "STOPOPERATOR");
                sqlStruct.ParamFields = parms;

                int successRowCount;

                // The DataSet must hold a table named T_OFFICE. If it does not, the Tables indexer
                // yields null and the loop throws, which the catch below turns into a
                // LogonException.
                foreach (DataRow row in entityData.Tables["T_OFFICE"].Rows)
                {
                    if (row.RowState == DataRowState.Added)
                    {
                        successRowCount = data.ExecuteNonQuery(row, sqlStruct);
                        if (successRowCount == 0)
                        {
                            // This LogonException is raised inside the try, so the catch below
                            // wraps it again in a second LogonException that carries the same
                            // message.
                            throw new LogonException("记录没有新增成功！");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the method leaves as a LogonException with the original message
                // and the original exception as inner exception. That covers a missing table, a
                // database error and the zero-row check above.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public void updateEntity(DataSet entityData)
        {
            // Applies each row of the T_OFFICE table according to its RowState. Added rows are
            // inserted and raise their parent's HASCHILD. Deleted rows are removed and lower it.
            // Modified rows are rewritten and, for top-level offices, push the new name into the
            // children's DEPARTMENT. Unchanged and Detached rows match no case and are skipped.
            // Rows run in table order, and the first failing statement ends the method without
            // undoing earlier rows.
            try
            {
                string parentidFieldValue;
                SqlStruct sqlStruct = new SqlStruct();
                ParamField[] parms;
                QueryParameterCollection qpc = new QueryParameterCollection(1);
                int successRowCount;
                string sqlString;
                QueryParameterCollection qpc1;
                int successRowCount2;
                int successRowCount3;
                int successRowCount4;
                int successRowCount5;
                foreach (DataRow row in entityData.Tables["T_OFFICE"].Rows)
                {
                    switch (row.RowState)
                    {
                        case DataRowState.Added:
                            // This INSERT names 19 columns and leaves out STOPFLAG, STOPDATE and
                            // STOPOPERATOR, unlike insertEntity. A row added through updateEntity
                            // therefore gets whatever the table itself supplies for those three
                            // columns.
                            sqlStruct.SqlString = @"INSERT INTO T_OFFICE (OFFICEID,CODENO,SPELLNO,CUSTOMNO,STROKENO,OFFICE,DISEASEAREA,BEDAMOUNT,LIMITFUND,OFFICETYPE,DEPARTMENT,POSITION,PARENTID,SERVICEOBJECT,EXPLANATION,WORKKIND,HASCHILD,OFFICEADDRESS,LINK) values (:OFFICEID,:CODENO,:SPELLNO,:CUSTOMNO,:STROKENO,:OFFICE,:DISEASEAREA,:BEDAMOUNT,:LIMITFUND,:OFFICETYPE,:DEPARTMENT,:POSITION,:PARENTID,:SERVICEOBJECT,:EXPLANATION,:WORKKIND,:HASCHILD,:OFFICEADDRESS,:LINK)";
                            parms = new ParamField[19];
                            parms[0] = new ParamField(":OFFICEID", "OFFICEID");
                            parms[1] = new ParamField(":CODENO", "CODENO");
                            parms[2] = new ParamField(":SPELLNO", "SPELLNO");
                            parms[3] = new ParamField(":CUSTOMNO", "CUSTOMNO");
                            parms[4] = new ParamField(":STROKENO", "STROKENO");
                            parms[5] = new ParamField(":OFFICE", "OFFICE");
                            parms[6] = new ParamField(":DISEASEAREA", "DISEASEAREA");
                            parms[7] = new ParamField(":BEDAMOUNT", "BEDAMOUNT");
                            parms[8] = new ParamField(":LIMITFUND", "LIMITFUND");
                            parms[9] = new ParamField(":OFFICETYPE", "OFFICETYPE");
                            parms[10] = new ParamField(":DEPARTMENT", "DEPARTMENT");
                            parms[11] = new ParamField(":POSITION", "POSITION");
                            parms[12] = new ParamField(":PARENTID", "PARENTID");
                            parms[13] = new ParamField(":SERVICEOBJECT", "SERVICEOBJECT");
                            parms[14] = new ParamField(":EXPLANATION", "EXPLANATION");
                            parms[15] = new ParamField(":WORKKIND", "WORKKIND");
                            parms[16] = new ParamField(":HASCHILD", "HASCHILD");
                            parms[17] = new ParamField(":OFFICEADDRESS", "OFFICEADDRESS");
                            parms[18] = new ParamField(":LINK", "LINK");
                            sqlStruct.ParamFields = parms;

                            // The row itself supplies every parameter value, so its columns must
                            // already hold the final OFFICEID and PARENTID before this call.
                            successRowCount = data.ExecuteNonQuery(row, sqlStruct);

                            //表没有记录被影响时抛出异常
                            if (successRowCount == 0)
                            {
                                throw new LogonException("记录没有新增成功！");
                            }

                            // PARENTID is compared as text. "0" marks a top-level office with no
                            // parent to update. Any other value, for example "12", is taken as the
                            // OFFICEID of the parent whose HASCHILD goes up by one.
                            parentidFieldValue = row["PARENTID"].ToString();
                            if (parentidFieldValue != "0")
                            {
                                // The increment is done in SQL from the stored value rather than
                                // from the DataSet, so the parent row the caller holds is not
                                // refreshed. Example: a parent stored with HASCHILD 2 gets a third
                                // child and ends at 3.
                                sqlString = @"UPDATE T_OFFICE SET HASCHILD = HASCHILD + 1  WHERE OFFICEID=:PARENTID";

                                qpc1 = new QueryParameterCollection(1);
                                qpc1.Add(":PARENTID", parentidFieldValue);

                                // Zero rows here means no office has OFFICEID equal to the parent
                                // id. The call then fails even though the child row was already
                                // inserted by the statement above.
                                successRowCount = data.ExecuteNonQuery(sqlString, qpc1);

                                //表没有记录被影响时抛出异常
                                if (successRowCount == 0)
                                {
                                    throw new LogonException("记录没有新增成功！");
                                }
                            }
                            break;
                        case DataRowState.Deleted:
                            // Deletes by OFFICEID alone, so the key is the only value the DELETE
                            // reads from the row.
                            sqlStruct.SqlString = @"DELETE FROM T_OFFICE WHERE OFFICEID=:OFFICEID";
                            parms = new ParamField[1];
                            parms[0] = new ParamField(":OFFICEID", "OFFICEID");
                            sqlStruct.ParamFields = parms;
                            // A row in the Deleted state cannot give its values through the
                            // ordinary indexer, and reading PARENTID below would throw
                            // DeletedRowInaccessibleException. RejectChanges first restores the
                            // original values and returns the row to Unchanged so OFFICEID and
                            // PARENTID can be read. As a result the row stays in the caller's
                            // table after the database delete.
                            row.RejectChanges();

                            successRowCount2 = data.ExecuteNonQuery(row, sqlStruct);

                            //表没有记录被删除时抛出异常
                            if (successRowCount2 == 0)
                            {
                                throw new LogonException("记录没有删除成功！");
                            }

                            // Same "0" rule as the insert branch, now read from the restored
                            // original values. A child of office 12 lowers office 12's HASCHILD,
                            // for example from 3 to 2.
                            parentidFieldValue = row["PARENTID"].ToString();
                            if (parentidFieldValue != "0")
                            {
                                sqlStruct.SqlString = @"UPDATE T_OFFICE SET HASCHILD = HASCHILD - 1  WHERE OFFICEID=:PARENTID";
                                qpc = new QueryParameterCollection(1);
                                qpc.Add(":PARENTID", parentidFieldValue);
                                sqlStruct.ParamFields = parms;
                                // The decrement uses the overload that takes SQL text and a
                                // QueryParameterCollection, binding the parent id read from the
                                // restored row.
                                successRowCount3 = data.ExecuteNonQuery(sqlStruct.SqlString, qpc);

                                //表没有记录被影响时抛出异常
                                if (successRowCount3 == 0)
                                {
                                    throw new LogonException("记录没有删除成功！");
                                }
                            }
                            break;
                        case DataRowState.Modified:
                            // Rewrites every column except OFFICEID, which picks the row in the
                            // WHERE clause. All 21 values come from the row, not only the changed
                            // ones. That includes HASCHILD, so the value held in the row replaces
                            // the counter the insert and delete branches maintain in the database.
                            sqlStruct.SqlString = @"UPDATE T_OFFICE SET CODENO=:CODENO,SPELLNO=:SPELLNO,CUSTOMNO=:CUSTOMNO,STROKENO=:STROKENO,OFFICE=:OFFICE,DISEASEAREA=:DISEASEAREA,BEDAMOUNT=:BEDAMOUNT,LIMITFUND=:LIMITFUND,OFFICETYPE=:OFFICETYPE,DEPARTMENT=:DEPARTMENT,POSITION=:POSITION,PARENTID=:PARENTID,SERVICEOBJECT=:SERVICEOBJECT,EXPLANATION=:EXPLANATION,WORKKIND=:WORKKIND,HASCHILD=:HASCHILD,OFFICEADDRESS = :OFFICEADDRESS,LINK = :LINK,STOPFLAG=:STOPFLAG,STOPDATE=:STOPDATE,STOPOPERATOR=:STOPOPERATOR WHERE OFFICEID=:OFFICEID";
                            // OFFICEID goes last here because it is used only in the WHERE clause,
                            // while the other 21 entries follow the SET list.
                            parms = new ParamField[22];
                            parms[0] = new ParamField(":CODENO", "CODENO");
                            parms[1] = new ParamField(":SPELLNO", "SPELLNO");
                            parms[2] = new ParamField(":CUSTOMNO", "CUSTOMNO");
                            parms[3] = new ParamField(":STROKENO", "STROKENO");
                            parms[4] = new ParamField(":OFFICE", "OFFICE");
                            parms[5] = new ParamField(":DISEASEAREA", "DISEASEAREA");
                            parms[6] = new ParamField(":BEDAMOUNT", "BEDAMOUNT");
                            parms[7] = new ParamField(":LIMITFUND", "LIMITFUND");
                            parms[8] = new ParamField(":OFFICETYPE", "OFFICETYPE");
                            parms[9] = new ParamField(":DEPARTMENT", "DEPARTMENT");
                            parms[10] = new ParamField(":POSITION", "POSITION");
                            parms[11] = new ParamField(":PARENTID", "PARENTID");
                            parms[12] = new ParamField(":SERVICEOBJECT", "SERVICEOBJECT");
                            parms[13] = new ParamField(":EXPLANATION", "EXPLANATION");
                            parms[14] = new ParamField(":WORKKIND", "WORKKIND");
                            parms[15] = new ParamField(":HASCHILD", "HASCHILD");
                            parms[16] = new ParamField(":OFFICEADDRESS", "OFFICEADDRESS");
                            parms[17] = new ParamField(":LINK", "LINK");
                            parms[18] = new ParamField(":STOPFLAG", "STOPFLAG");
                            parms[19] = new ParamField(":STOPDATE", "STOPDATE");
                            parms[20] = new ParamField(":STOPOPERATOR", "STOPOPERATOR");
                            parms[21] = new ParamField(":OFFICEID", "OFFICEID");
                            sqlStruct.ParamFields = parms;

                            // A zero count means no stored office has this OFFICEID, for example
                            // when another process deleted it after the DataSet was loaded.
                            successRowCount4 = data.ExecuteNonQuery(row, sqlStruct);

                            //表没有记录被影响时抛出异
                            if (successRowCount4 == 0)
                            {
                                throw new LogonException("记录没有更新成功！");
                            }

                            //子节点更新
                            if (row["PARENTID"].ToString() == "0")
                            {
                                // Only for a top-level office (PARENTID "0"), its OFFICE name is
                                // copied into DEPARTMENT on every office whose PARENTID is this
                                // OFFICEID. Example: renaming top-level office 5 to "X" sets
                                // DEPARTMENT "X" on all offices with PARENTID 5.
                                sqlStruct.SqlString = @"UPDATE T_OFFICE SET  DEPARTMENT = :DEPARTMENT  WHERE  PARENTID=:OFFICEID";
                                qpc = new QueryParameterCollection(2);
                                qpc.Add(":OFFICEID", row["OFFICEID"]);
                                qpc.Add(":DEPARTMENT", row["OFFICE"]);
                                sqlStruct.ParamFields = parms;
                                // A top-level office with no children updates zero rows, so zero
                                // counts as a failure only when the row's HASCHILD is not "0".
                                // With HASCHILD 0 and no children the call passes. With HASCHILD 2
                                // and zero children updated it throws.
                                successRowCount5 = data.ExecuteNonQuery(sqlStruct.SqlString, qpc);

                                //表没有记录被影响时抛出异常
                                if (successRowCount5 == 0 && row["HASCHILD"].ToString() != "0")
                                {
                                    throw new LogonException("子节点更新失败！");
                                }
                            }

                            break;

                    }
                }

            }
            catch (Exception ex)
            {
                // Every failure in the loop, including the LogonExceptions thrown above, is
                // wrapped once more here. Callers see a LogonException carrying the first
                // failure's message.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns></returns>
        public void deleteEntity(DataSet entityData)
        {
            // Issues the DELETE for every row in the T_OFFICE table whatever its RowState, not
            // only rows marked Deleted. Unlike the Deleted branch of updateEntity, it leaves the
            // parent's HASCHILD untouched. A row whose OFFICEID is no longer stored affects zero
            // rows and ends the method with a LogonException.
            try
            {
                SqlStruct sqlStruct = new SqlStruct();

                sqlStruct.SqlString = @"DELETE FROM T_OFFICE WHERE OFFICEID=:OFFICEID";
                ParamField[] parms = new ParamField[1];
                parms[0] = new ParamField(":OFFICEID", "OFFICEID");
                sqlStruct.ParamFields = parms;

                int successRowCount;

                foreach (DataRow row in entityData.Tables["T_OFFICE"].Rows)
                {
                    // The same SqlStruct, built once above, is applied to each row in turn, with
                    // OFFICEID read from that row.
                    successRowCount = data.ExecuteNonQuery(row, sqlStruct);

                    //表没有记录被删除时抛出异常
                    if (successRowCount == 0)
                    {
                        throw new LogonException("记录没有删除成功！");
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
        /// 按主健查询
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Looks up offices by OFFICEID and passes the key object unchanged as the parameter
            // value, so converting its type is left to the data layer. The rows land in the
            // T_OFFICE table of a new OfficeData with all columns, EXPLANATION included.
            try
            {
                string sqlString = "";
                sqlString = @"SELECT * from T_OFFICE WHERE OFFICEID=:OFFICEID";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":OFFICEID", strKeyValue);
                OfficeData ds = new OfficeData();
                data.ExecuteDataset(sqlString, param, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Maps a numeric selector to a fixed filter on T_OFFICE. Values 1 to 33 and 999 each pick
        /// a prewritten WHERE clause, and any other value, including 0 and negatives, returns the
        /// whole table. The filters test the stored OFFICETYPE, SERVICEOBJECT and DEPARTMENT texts.
        /// Several also require HASCHILD = 0 to keep offices with no counted children, or drop rows
        /// whose STOPFLAG is 1. Changing what a number selects changes the result for every caller
        /// that passes it.
        /// </summary>
        public DataSet QueryByOfficeType(int condition)
        {
            string sqlString = string.Empty;

            // The switch only chooses the SQL text, and nothing runs until after it. Case order
            // has no effect, so 999 between 29 and 30 behaves like any other case.
            switch (condition)
            {
                case 1:
                    sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE='药库' AND HASCHILD = 0";
                    break;
                case 2:
                    sqlString = @"SELECT * FROM T_OFFICE WHERE (OFFICETYPE='药库' OR OFFICETYPE='二级库') AND HASCHILD = 0";
                    break;
                case 3:
                    sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE='药房' OR OFFICETYPE='二级库' OR OFFICETYPE='临床'";
                    break;
                case 4:
                    sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE='药房' OR OFFICETYPE='临床' OR OFFICETYPE='手术' ";
                    break;
                case 5:
                    sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE='二级库'";
                    break;
                case 6:
                    sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE='药房'";
                    break;
                case 7:
                    // Rows whose DEPARTMENT is NULL fail a <> test in SQL, so filters that use
                    // DEPARTMENT <> '所有部门' drop them as well.
                    sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE='临床' AND DEPARTMENT <> '所有部门'";
                    break;
                case 8:
                    sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE='药房' OR OFFICETYPE='二级库'";
                    break;
                case 9:
                    sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE='药库' OR OFFICETYPE='二级库' OR OFFICETYPE='药房'";
                    break;
                case 10:
                    sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE='药库' OR OFFICETYPE='药房'";
                    break;
                case 11:
                    sqlString = @"SELECT * FROM T_OFFICE WHERE (OFFICETYPE='药房' OR OFFICETYPE='二级库' OR OFFICETYPE='临床' OR OFFICETYPE='医技') and DEPARTMENT <> '所有部门'";
                    break;
                case 12:
                    sqlString = @"SELECT * FROM T_OFFICE WHERE (OFFICETYPE='药房' OR OFFICETYPE='临床' OR OFFICETYPE='医技' OR OFFICETYPE='手术') and DEPARTMENT <> '所有部门'";
                    break;
                case 13:
                    sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE<> '药库' and  OFFICETYPE<> '二级库' and OFFICETYPE <> '药房' and DEPARTMENT <> '所有部门' AND HASCHILD = 0";
                    break;
                case 14:
                    //病人就诊科室中使用
                    sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE = '药房' AND (SERVICEOBJECT = '门诊和住院病人' OR SERVICEOBJECT = '门诊病人')";
                    break;
                case 15:
                    //病人入科科室使用
                    sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE = '药房' AND (SERVICEOBJECT = '门诊和住院病人' OR SERVICEOBJECT = '住院病人')";
                    break;
                case 16:
                    sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE = '临床' OR OFFICETYPE = '手术'";
                    break;
                case 17://一体化中病区的检索式
                    // DISEASEAREA <> '' keeps offices with a non-empty DISEASEAREA. A NULL
                    // DISEASEAREA also fails the comparison, so those offices are left out too.
                    sqlString = @"SELECT * FROM T_OFFICE where DISEASEAREA <> ''";
                    break;
                case 18://一体化中科室的检索式
                    sqlString = @"SELECT * FROM T_OFFICE where OFFICETYPE = '临床'";
                    break;
                case 19://药剂查询页面   图表不是药房和药库的
                    sqlString = @"SELECT * FROM T_OFFICE where OFFICETYPE <> '药房' and OFFICETYPE <> '药库'";
                    break;
                case 20://住院药剂查询
                    sqlString = @"SELECT * FROM T_OFFICE where OFFICETYPE <> '药库' and HASCHILD = 0";
                    break;
                case 21://一体化中科室的检索式
                    sqlString = @"SELECT * FROM T_OFFICE where OFFICETYPE = '临床' AND BEDAMOUNT > 0";
                    break;
                case 22:
                    sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE='药库' AND EXPLANATION LIKE '%医材%'";
                    break;
                case 23:
                    sqlString = @"SELECT * FROM T_OFFICE WHERE (OFFICETYPE = '临床' or OFFICETYPE = '手术') AND (SERVICEOBJECT = '住院病人' OR SERVICEOBJECT = '门诊和住院病人')";
                    break;
                case 24:
                    sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE='药库' AND EXPLANATION like '%医材%' ";
                    break;
                case 25:
                    // Joins with PRS_DESINFECTIONFEE and keeps offices with at least one fee row
                    // whose OPERATEDATE is set. DISTINCT collapses an office with several such
                    // rows to one row.
                    sqlString = @" SELECT DISTINCT T_OFFICE.*  FROM PRS_DESINFECTIONFEE,T_OFFICE  WHERE PRS_DESINFECTIONFEE.OFFICEID=T_OFFICE.OFFICEID AND PRS_DESINFECTIONFEE.OPERATEDATE IS NOT NULL ";//消毒杀虫查询科室
                    break;
                case 26:
                    // The only case with its own ORDER BY (by spellno), which is why the check
                    // below leaves it alone. SERVICEOBJECT LIKE '%门诊%' matches both '门诊病人' and
                    // '门诊和住院病人'.
                    sqlString = @"SELECT * FROM T_OFFICE where OFFICETYPE <> '药房' and OFFICETYPE <> '药库' and OFFICETYPE <> '二药库'  AND SERVICEOBJECT LIKE '%门诊%' and STOPFLAG<>1  order by spellno";//挂号员挂号科室选择
                    break;
                case 27:
                    sqlString = @"SELECT * FROM T_OFFICE where OFFICETYPE = '药库' AND OFFICE LIKE '%供应%'";
                    break;
                case 28:
                    sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE='临床' AND DEPARTMENT <> '所有部门' AND (SERVICEOBJECT = '门诊病人' OR SERVICEOBJECT = '门诊和住院病人') and STOPFLAG<>1";
                    break;
                case 29:
                    sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE='临床' AND DEPARTMENT <> '所有部门' AND (SERVICEOBJECT = '住院病人' OR SERVICEOBJECT = '门诊和住院病人')";
                    break;
                case 999: //异常药品
                    sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE='药房' OR OFFICETYPE='二级库' OR OFFICE='各科室'";
                    break;
                case 30:
                    sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE != '药库'";
                    break;
                case 31://耗材消耗统计
                    // PARENTID != 0 keeps only offices that have a parent, so top-level offices
                    // are left out, using the same "0" marker updateEntity checks.
                    sqlString = @"SELECT * FROM T_OFFICE where OFFICETYPE <> '药库' and  STOPFLAG !=1  and PARENTID  != 0";
                    break;
                case 32:
                    sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE<> '药库' and  OFFICETYPE<> '二级库' and OFFICETYPE <> '药房'  and STOPFLAG !=1  AND PARENTID != 0";
                    break;
                case 33:
                    // EXPLANATION='' keeps offices with an empty explanation, but a NULL
                    // EXPLANATION matches neither that test nor the LIKE.
                    sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE='药库' and ( EXPLANATION like '%医材%' or EXPLANATION='') AND STOPFLAG !=1  and PARENTID != 0";
                    break;
                default:
                    sqlString = @"SELECT * FROM T_OFFICE";
                    break;
            }
            try
            {
                // Every selector except 30 gets " ORDER BY T_OFFICE.OFFICE" appended unless its
                // text already holds ORDER BY in any letter case. Example: selector 5 runs "...
                // WHERE OFFICETYPE='二级库' ORDER BY T_OFFICE.OFFICE". Selector 26 keeps its own
                // "order by spellno", and selector 30 runs unsorted.
                if (30 != condition)
                {
                    // Upper-casing lets the test catch the lower-case "order by" in case 26. A
                    // second ORDER BY appended after it would make the SQL invalid.
                    if (sqlString.ToUpper().IndexOf("ORDER BY") < 0)
                        sqlString = sqlString + " ORDER BY T_OFFICE.OFFICE";
                }

                OfficeData ds = new OfficeData();
                data.ExecuteDataset(sqlString, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询所有开启注册功能的临床科室
        /// </summary>
        /// <returns></returns>
        public DataSet FindRegisterOffice()
        {
            try
            {
                // Matches DEPARTMENT exactly, so offices in any other department, or with a NULL
                // DEPARTMENT, are not returned.
                string sqlString = "SELECT * FROM T_OFFICE WHERE DEPARTMENT ='门诊部' AND DEPARTMENT <> '所有部门'";
                OfficeData ds = new OfficeData();
                data.ExecuteDataset(sqlString, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询二级库和药库
        /// </summary>
        /// <returns></returns>
        public DataSet FindByFillCustom()
        {
            string sqlString = "";
            sqlString = @"SELECT * FROM T_OFFICE WHERE OfficeType = '二级库' or OfficeType = '药库' AND HASCHILD = 0";
            try
            {
                OfficeData ds = new OfficeData();
                data.ExecuteDataset(sqlString, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 按关键字查询
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataSet FindByLikeCustom(string condition)
        {
            // The SQL is fixed and the condition is prepared before the try. A null condition
            // therefore throws NullReferenceException from ToUpper directly to the caller, not as
            // a LogonException.
            string sqlString = "";
            // One pattern is tested against seven columns, so a row is returned when any of them
            // starts with it.
            sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICEID LIKE :CONDITION OR  CODENO LIKE :CONDITION  OR SPELLNO LIKE :CONDITION  OR CUSTOMNO LIKE :CONDITION  OR STROKENO LIKE :CONDITION  OR OFFICETYPE LIKE :CONDITION  OR OFFICE LIKE :CONDITION ";
            QueryParameterCollection param = new QueryParameterCollection(1);
            // The keyword is upper-cased and "%" appended for a prefix match. Example: "ab"
            // becomes "AB%", matching "ABC", but not "abc" where the database compares
            // case-sensitively.
            param.Add(":CONDITION", condition.ToUpper() + "%");
            try
            {
                OfficeData ds = new OfficeData();
                data.ExecuteDataset(sqlString, param, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 按关键字查询
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public DataSet FindByCustom(string condition)
        {
            string sqlString = "";
            // The caller's text follows WHERE as given, so it must be a complete SQL predicate
            // such as "OFFICETYPE = '药房'". No parameters are bound, so any literal values must
            // already be written into that text.
            sqlString = @"SELECT * FROM T_OFFICE WHERE " + condition;
            try
            {
                OfficeData ds = new OfficeData();
                data.ExecuteDataset(sqlString, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindByWhereCustom(string condition)
        {
            string sqlString = "";
            // The caller's predicate is joined with AND to a fixed filter on OFFICETYPE '临床', '药房'
            // or '二级库' outside '所有部门'. AND binds tighter than OR, so a predicate containing OR
            // should arrive in parentheses, e.g. "(CODENO='01' OR CODENO='02')", for the fixed
            // filter to limit all of it.
            sqlString = @"SELECT * FROM T_OFFICE WHERE " + condition + " AND (OFFICETYPE = '临床' OR OFFICETYPE = '药房' OR OFFICETYPE='二级库')AND DEPARTMENT <> '所有部门'";
            try
            {
                OfficeData ds = new OfficeData();
                data.ExecuteDataset(sqlString, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Returns every office typed '药房', '二级库' or '药库', unsorted and for all operators.
        /// FindMedicStore adds the per-operator restriction.
        /// </summary>
        public DataSet FindMedicStorage()
        {
            string sqlString = "";
            sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE = '药房' OR OFFICETYPE = '二级库' OR OFFICETYPE = '药库'";
            try
            {
                OfficeData ds = new OfficeData();
                data.ExecuteDataset(sqlString, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }



        /// <summary>
        /// 查询所有药房/二级药库/药库
        /// </summary>
        /// <returns></returns>
        public DataSet FindMedicStore(string operatorID)
        {
            string sqlString = "";
            // The inner join with T_OFFICEATTACH keeps only offices attached to the given
            // operator, so an operator with no attachments gets an empty table. SELECT * brings
            // the columns of both tables into the T_OFFICE table of the result, sorted by office
            // name.
            sqlString = @"SELECT * FROM T_OFFICE,T_OFFICEATTACH  WHERE  (OFFICETYPE = '药房' OR OFFICETYPE = '二级库' OR OFFICETYPE = '药库') and T_OFFICEATTACH.OFFICEID=T_OFFICE.OFFICEID and T_OFFICEATTACH.OPERATORID=:OPERATORID order by T_OFFICE.OFFICE asc";
            try
            {
                OfficeData ds = new OfficeData();
                QueryParameterCollection qpc = new QueryParameterCollection(1);
                qpc.Add(":OPERATORID", operatorID);
                data.ExecuteDataset(sqlString, qpc, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据操作员查询所包含科室
        /// </summary>
        /// <param name="operatorID"></param>
        /// <returns></returns>
        public DataSet FindbyOperatorIDPurview(string operatorID)
        {
            string sqlString = "";
            // Same operator join without a type filter. STOPFLAG<>1 drops rows flagged 1 and, by
            // SQL NULL rules, rows whose STOPFLAG is NULL.
            sqlString = @"SELECT * FROM T_OFFICE,T_OFFICEATTACH  WHERE  T_OFFICEATTACH.OFFICEID=T_OFFICE.OFFICEID and T_OFFICEATTACH.OPERATORID=:OPERATORID and STOPFLAG<>1 order by T_OFFICE.OFFICE asc";
            try
            {
                OfficeData ds = new OfficeData();
                QueryParameterCollection qpc = new QueryParameterCollection(1);
                qpc.Add(":OPERATORID", operatorID);
                data.ExecuteDataset(sqlString, qpc, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据操作员查询医生所包含临床科室
        /// </summary>
        /// <param name="operatorID"></param>
        /// <returns></returns>
        public DataSet FindbyOperatorIDPurviewClinical(string operatorID)
        {
            string sqlString = "";
            // Only offices of type '临床' attached to the operator qualify. A SERVICEOBJECT
            // containing '门诊', which includes '门诊和住院病人', is accepted. Results are sorted by
            // spellno rather than by name.
            sqlString = @"SELECT * FROM T_OFFICE,T_OFFICEATTACH  WHERE  T_OFFICEATTACH.OFFICEID=T_OFFICE.OFFICEID AND OFFICETYPE = '临床'and ( SERVICEOBJECT LIKE '%门诊%' or SERVICEOBJECT  LIKE '%门诊和住院%' )  and T_OFFICEATTACH.OPERATORID=:OPERATORID order by T_OFFICE.spellno asc";
            try
            {
                OfficeData ds = new OfficeData();
                QueryParameterCollection qpc = new QueryParameterCollection(1);
                qpc.Add(":OPERATORID", operatorID);
                data.ExecuteDataset(sqlString, qpc, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询所有科室
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllOffice()
        {
            try
            {
                // Leaves out rows whose DEPARTMENT is '所有部门', which FindAllDepartment returns on
                // their own.
                string sqlString = "SELECT * FROM T_OFFICE WHERE  DEPARTMENT <> '所有部门'";
                OfficeData ds = new OfficeData();
                data.ExecuteDataset(sqlString, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询所有科室
        /// </summary>
        /// <returns></returns>
        public DataSet FindAll()
        {
            try
            {
                string sqlString;

                OfficeData ds = new OfficeData();
                // No filter at all: rows with DEPARTMENT '所有部门' and rows with any STOPFLAG are
                // included, sorted by spellno.
                sqlString = @"SELECT * FROM T_OFFICE  order by spellno";

                data.ExecuteDataset(sqlString, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询所有手术科室
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllOperationOffice()
        {
            try
            {
                string sqlString;
                OfficeData ds = new OfficeData();
                // Matches the type '手术' exactly. FindOfficeName also accepts offices whose name
                // contains '手术室'.
                sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE = '手术' ";
                data.ExecuteDataset(sqlString, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 查询一条记录
        /// </summary>
        /// <param name="strKeyValue">按主键查询一条记录</param>
        /// <returns></returns>
        public DataSet FindByOfficeID(object strKeyValue)
        {
            try
            {
                //1、返回值
                OfficeData officeDataSet = new OfficeData();

                #region SQL
                // The explicit column list leaves out EXPLANATION, so that column is absent or
                // empty in the returned table. FindByPrimaryKey runs the same key lookup with
                // every column.
                string sqlString = @"SELECT T_OFFICE.OFFICEID,T_OFFICE.CODENO,T_OFFICE.SPELLNO,T_OFFICE.CUSTOMNO,T_OFFICE.STROKENO,T_OFFICE.OFFICE,T_OFFICE.DISEASEAREA,T_OFFICE.BEDAMOUNT,T_OFFICE.LIMITFUND,T_OFFICE.OFFICETYPE,T_OFFICE.DEPARTMENT,T_OFFICE.POSITION,T_OFFICE.PARENTID,T_OFFICE.SERVICEOBJECT,T_OFFICE.WORKKIND,T_OFFICE.HASCHILD,T_OFFICE.OFFICEADDRESS,T_OFFICE.LINK,STOPFLAG,STOPDATE,STOPOPERATOR from T_OFFICE WHERE OFFICEID=:OFFICEID";
                #endregion

                //参数
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":OFFICEID", strKeyValue);

                data.ExecuteDataset(sqlString, param, officeDataSet, "T_OFFICE");

                return officeDataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据科室名称查询科室ID
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByOfficeName(object strKeyValue)
        {
            try
            {
                string sqlString = "SELECT * FROM T_OFFICE WHERE OFFICE=:OFFICE";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":OFFICE", strKeyValue);
                // Fills a plain DataSet rather than an OfficeData and does not filter on STOPFLAG.
                // A string argument binds to the FindByOfficeName(string) overload below, which
                // also drops STOPFLAG 1, so only non-string keys reach this one.
                DataSet ds = new DataSet();
                data.ExecuteDataset(sqlString, param, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按科室类型查询
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByOfficeType(object strKeyValue)
        {
            try
            {
                OfficeData office = new OfficeData();

                // Returns only offices of the given type with HASCHILD 0 and outside '所有部门',
                // sorted by name.
                string sqlString = @"SELECT T_OFFICE.* from T_OFFICE WHERE T_OFFICE.OFFICETYPE=:OFFICETYPE AND DEPARTMENT <> '所有部门' AND HASCHILD = 0 ORDER BY OFFICE";

                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":OFFICETYPE", strKeyValue);
                data.ExecuteDataset(sqlString, param, office, "T_OFFICE");
                return office;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按科室类型查询
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByOfficeTypeZC(object strKeyValue)
        {
            try
            {
                OfficeData office = new OfficeData();

                // Same as FindByOfficeType(object), with the further condition that the office
                // name contains '暂存'.
                string sqlString = @"SELECT T_OFFICE.* from T_OFFICE WHERE T_OFFICE.OFFICETYPE=:OFFICETYPE AND DEPARTMENT <> '所有部门' AND HASCHILD = 0 AND OFFICE like '%暂存%' ORDER BY OFFICE";

                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":OFFICETYPE", strKeyValue);
                data.ExecuteDataset(sqlString, param, office, "T_OFFICE");
                return office;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按关键字查询科室类型
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="officeType"></param>
        /// <returns></returns>
        public DataSet FindByOfficeType(string condition, string officeType)
        {
            string sqlString = "";
            try
            {
                // Each of five columns is tested with an upper- and a lower-cased prefix, for
                // databases where LIKE is case-sensitive. "Ab" becomes "AB%" and "ab%", which
                // match "ABC" and "abc" but not "Abc". The OR group is in parentheses so the
                // OFFICETYPE test applies to all ten alternatives.
                sqlString = @"SELECT * FROM T_OFFICE WHERE (OFFICE LIKE :CONDITIONUpper OR OFFICE LIKE :CONDITIONLower OR CODENO LIKE :CONDITIONUpper OR CODENO LIKE :CONDITIONLower OR SPELLNO LIKE :CONDITIONUpper OR SPELLNO LIKE :CONDITIONLower OR CUSTOMNO LIKE :CONDITIONUpper OR CUSTOMNO LIKE :CONDITIONLower OR STROKENO LIKE :CONDITIONUpper OR STROKENO LIKE :CONDITIONLower) AND OFFICETYPE=:OFFICETYPE ";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":OFFICETYPE", officeType);
                param.Add(":CONDITIONUpper", condition.ToUpper() + "%");
                param.Add(":CONDITIONLower", condition.ToLower() + "%");
                DataSet ds = new DataSet();
                data.ExecuteDataset(sqlString, param, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 按项目类别查询科室
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindRegisterOfficeByType(object strKeyValue)
        {
            try
            {
                OfficeData officeSet = new OfficeData();

                // SERVICEOBJECT must equal '门诊病人' or '住院病人' exactly, so offices serving '门诊和住院病人'
                // are left out. The column list has no PARENTID, HASCHILD, STOPFLAG or
                // EXPLANATION.
                string sqlString = @"SELECT T_OFFICE.OFFICEID,T_OFFICE.CODENO,T_OFFICE.SPELLNO,T_OFFICE.CUSTOMNO,T_OFFICE.STROKENO,T_OFFICE.OFFICE,T_OFFICE.DISEASEAREA,T_OFFICE.BEDAMOUNT,T_OFFICE.LIMITFUND,T_OFFICE.OFFICETYPE,T_OFFICE.DEPARTMENT,T_OFFICE.POSITION,T_OFFICE.SERVICEOBJECT,T_OFFICE.OFFICEADDRESS,T_OFFICE.LINK from T_OFFICE WHERE (SERVICEOBJECT='门诊病人' or SERVICEOBJECT='住院病人') AND T_OFFICE.OFFICETYPE=:OFFICETYPE AND DEPARTMENT!='所有部门'";

                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":OFFICETYPE", strKeyValue);
                data.ExecuteDataset(sqlString, param, officeSet, "T_OFFICE");
                return officeSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据父科室查找相关科室
        /// </summary>
        /// <param name="strKeyValue"></param>
        /// <returns></returns>
        public DataSet FindByParentID(object strKeyValue)
        {
            try
            {
                // The key is converted to an int before binding. "12" becomes 12. A null key
                // becomes 0 and returns the top-level offices. Text such as "abc" throws
                // FormatException, which reaches the caller as a LogonException.
                int sortID = Convert.ToInt32(strKeyValue);
                string sqlString = "SELECT * FROM T_OFFICE WHERE PARENTID=:PARENTID";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":PARENTID", sortID);
                OfficeData ds = new OfficeData();
                data.ExecuteDataset(sqlString, param, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询所有床位数不为0的科室
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllBedAmount()
        {
            try
            {
                // Only offices with BEDAMOUNT above zero. A NULL BEDAMOUNT fails the comparison
                // and is left out as well.
                string sqlString = "SELECT * FROM T_OFFICE WHERE BEDAMOUNT > 0";
                OfficeData ds = new OfficeData();
                data.ExecuteDataset(sqlString, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询所有门诊部和住院部下的科室信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindOfficeByDepartment()
        {
            try
            {
                // Exact match on either of two DEPARTMENT values. Offices in other departments or
                // with NULL DEPARTMENT are not returned.
                string sqlString = "SELECT * FROM T_OFFICE WHERE DEPARTMENT = '门诊部' OR  DEPARTMENT = '住院部'";
                OfficeData ds = new OfficeData();
                data.ExecuteDataset(sqlString, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据编码查询父科室
        /// </summary>
        /// <returns></returns>
        public DataSet FindOfficeByCodeno(string CodeNO)
        {
            try
            {
                // PARENTID = 0 limits the lookup to top-level offices, the same marker
                // updateEntity checks as "0". The placeholder and the key added below both use the
                // @ prefix and must match each other.
                string sqlString = "SELECT * FROM t_office where PARENTID = 0 and codeno = @CODENO";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add("@CODENO", CodeNO);
                OfficeData ds = new OfficeData();
                data.ExecuteDataset(sqlString, param, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询部门下所有科室
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllByDepartment(string strDepartment)
        {
            try
            {
                // Exact match on the given DEPARTMENT text. An unknown department yields an empty
                // T_OFFICE table.
                string sqlString = "SELECT * FROM T_OFFICE WHERE DEPARTMENT = :DEPARTMENT";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":DEPARTMENT", strDepartment);
                OfficeData ds = new OfficeData();
                data.ExecuteDataset(sqlString, param, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据科室名称查询科室信息
        /// </summary>
        /// <returns></returns>
        public DataSet FindByOfficeName(string OfficeName)
        {
            try
            {
                // Exact name match that also drops offices whose STOPFLAG is 1 or NULL, unlike the
                // object overload above.
                string sqlString = "SELECT * FROM T_OFFICE WHERE OFFICE = :OFFICE and STOPFLAG<>1";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":OFFICE", OfficeName);
                OfficeData ds = new OfficeData();
                data.ExecuteDataset(sqlString, param, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据科室ID获取科室名称
        /// </summary>
        /// <returns></returns>
        public string FindOfficeNameID(string OfficeID)
        {
            try
            {
                // Two columns are selected, but the scalar call yields a single value, and the
                // method returns that value as text.
                string sqlString = "SELECT OFFICE,OFFICETYPE FROM T_OFFICE WHERE OFFICEID = :OFFICEID";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":OFFICEID", OfficeID);
                // If the scalar call yields null, ToString throws NullReferenceException. The
                // first catch rethrows it as a NullReferenceException whose message names the
                // requested id. A DBNull result becomes "" instead. Any other failure becomes a
                // LogonException.
                return data.ExecuteScalar(sqlString, param).ToString();
            }
            catch (NullReferenceException nullException)
            {
                throw new NullReferenceException(("找不到编号为'" + OfficeID + "'的科室." + nullException.Message), nullException);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns only OFFICEID and OFFICE for pharmacies whose SERVICEOBJECT is exactly '住院病人',
        /// so pharmacies serving '门诊和住院病人' are not included.
        /// </summary>
        public DataSet GetOfficeByPharmacymanageAndBingRen()
        {
            try
            {
                string sqlString;
                DataSet ds = new DataSet();
                sqlString = @"SELECT officeid,office FROM T_OFFICE where OfficeType ='药房' and Serviceobject='住院病人'";
                // Uses the ExecuteDataset overload without a table name, unlike the methods that
                // fill a T_OFFICE table.
                data.ExecuteDataset(sqlString, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取临床科室和药房科室的技术科室
        /// </summary>
        /// <returns></returns>
        public DataSet FindOfficeTypeByClinic()
        {
            try
            {
                string sqlString;

                OfficeData ds = new OfficeData();

                // Four exclusions are combined with AND. A NULL in SERVICEOBJECT, DEPARTMENT or
                // OFFICETYPE fails its <> test, so such rows are dropped too.
                sqlString = @"SELECT * FROM T_OFFICE WHERE SERVICEOBJECT <> '不服务于病人' AND DEPARTMENT <> '所有部门' AND OFFICETYPE <> '后勤' AND OFFICETYPE <> '药房'";

                data.ExecuteDataset(sqlString, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取临床科室和药房科室的技术科室
        /// </summary>
        /// <returns></returns>
        public DataSet FindOfficeTypeByClinicAndDrugStore()
        {
            try
            {
                string sqlString;

                OfficeData ds = new OfficeData();

                // ORDER BY OFFICETYPE DESC groups the rows by type, in descending order of the
                // type text as the database collates it.
                sqlString = @"SELECT * FROM T_OFFICE WHERE (OFFICETYPE = '临床' OR OFFICETYPE = '药房' OR OFFICETYPE='二级库') AND DEPARTMENT <> '所有部门' ORDER BY OFFICETYPE DESC";

                data.ExecuteDataset(sqlString, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取有效的临床科室（处方执行科室）和药房科室的技术科室
        /// </summary>
        /// <returns></returns>
        public DataSet FindExecOfficeByClinicAndPharmary()
        {
            try
            {
                string sqlString;
                DataSet ds = new DataSet();
                // Only offices listed as an EXECOFFICEID in D_SUMMARY_OFFICE with STOPFLAG exactly
                // 0 qualify. The computed DESCTYPE puts pharmacies first: '药房' gives 0 and every
                // other type gives 1. For example, a pharmacy sorts before a clinical office.
                sqlString = @"SELECT OFFICEID,OFFICE,OFFICETYPE,SPELLNO,CUSTOMNO,STROKENO,CODENO, CASE OFFICETYPE WHEN  '药房' THEN 0 ELSE 1 END AS DESCTYPE FROM T_OFFICE WHERE OFFICETYPE <> '药库' AND OFFICEID IN (SELECT distinct EXECOFFICEID FROM D_SUMMARY_OFFICE) AND STOPFLAG = 0 ORDER BY DESCTYPE";

                data.ExecuteDataset(sqlString, ds, "T_OFFICE");

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取有效的临床科室（处方执行科室）
        /// </summary>
        /// <returns></returns>
        public DataSet FindExecOfficeByClinic()
        {
            try
            {
                string sqlString;
                DataSet ds = new DataSet();
                // Same D_SUMMARY_OFFICE and STOPFLAG = 0 test, with pharmacies removed and the
                // rest grouped by OFFICETYPE in descending order.
                sqlString = @"SELECT OFFICEID,OFFICE,OFFICETYPE,SPELLNO,CUSTOMNO,STROKENO,CODENO FROM T_OFFICE WHERE OFFICEID IN (SELECT distinct EXECOFFICEID FROM D_SUMMARY_OFFICE) AND OFFICETYPE <> '药房' AND STOPFLAG = 0  ORDER BY OFFICETYPE DESC ";
                data.ExecuteDataset(sqlString, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据操作员ID查询相关的科室
        /// </summary>
        /// <param name="operatorID">操作员ID</param>
        /// <returns></returns>
        public DataSet FindByOperatorID(string operatorID)
        {
            try
            {
                SqlStruct sqlStruct = new SqlStruct();
                string sqlString = string.Empty;
                // The result goes into a table named T_OFFICEATTACH, not T_OFFICE, so callers must
                // read it under that name. It holds every office column plus OPERATORID, for
                // offices with STOPFLAG 0, sorted by OFFICEID.
                sqlString = @"SELECT T_OFFICE.*,T_OFFICEATTACH.OPERATORID from T_OFFICEATTACH,T_OFFICE WHERE T_OFFICEATTACH.OFFICEID=T_OFFICE.OFFICEID and T_OFFICE.STOPFLAG = 0 AND T_OFFICEATTACH.OPERATORID=@OPERATORID  ORDER BY T_OFFICE.OFFICEID";
                QueryParameterCollection qpCollection = new QueryParameterCollection(1);
                qpCollection.Add("@OPERATORID", operatorID);
                DataSet ds = new DataSet();
                data.ExecuteDataset(sqlString, qpCollection, ds, "T_OFFICEATTACH");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取所有部门的科室
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllDepartment()
        {
            try
            {
                // The counterpart of the many DEPARTMENT <> '所有部门' filters: returns exactly the
                // rows those filters drop.
                string sqlString = "SELECT * FROM T_OFFICE WHERE DEPARTMENT = '所有部门'";
                OfficeData ds = new OfficeData();
                data.ExecuteDataset(sqlString, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取排序后的临床科室（收费干预查询）
        /// </summary>
        /// <returns></returns>
        public DataSet FindOfficeByClinic()
        {
            try
            {
                // Pharmacies and clinical offices outside '所有部门', sorted by SPELLNO.
                string sqlString = " SELECT *  FROM T_OFFICE  WHERE (OFFICETYPE='临床' OR OFFICETYPE='药房') AND DEPARTMENT <> '所有部门' AND OFFICETYPE  <> '后勤'  ORDER BY SPELLNO ";
                OfficeData ds = new OfficeData();
                data.ExecuteDataset(sqlString, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取所有计费科室
        /// </summary>
        /// <returns></returns>
        public DataSet FindMedOffice()
        {
            try
            {
                // Returns six columns for offices whose DEPARTMENT is neither '所有部门' nor '行政部门'.
                // NULL DEPARTMENT rows are dropped as well.
                string sqlString = "SELECT OFFICEID, OFFICE,CODENO,SPELLNO,CUSTOMNO,STROKENO  FROM T_OFFICE WHERE  DEPARTMENT <> '所有部门' AND DEPARTMENT <> '行政部门'";
                OfficeData ds = new OfficeData();
                data.ExecuteDataset(sqlString, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取药房科室
        /// </summary>
        /// <returns></returns>
        public DataSet FindOfficeTypeByDrugStore()
        {
            try
            {
                string sqlString;
                OfficeData ds = new OfficeData();
                // Pharmacies only, leaving out any row in '所有部门'.
                sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE = '药房' AND DEPARTMENT <> '所有部门'";
                data.ExecuteDataset(sqlString, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns clinical offices outside '所有部门' whose SERVICEOBJECT is not '不服务于病人', in a plain
        /// DataSet with a T_OFFICE table.
        /// </summary>
        public DataSet FindOfficeByOfficeType()
        {
            try
            {
                string sqlString;
                DataSet ds = new DataSet();
                sqlString = @"SELECT * FROM T_OFFICE WHERE OFFICETYPE = '临床' AND DEPARTMENT <> '所有部门' AND SERVICEOBJECT <> '不服务于病人'";
                data.ExecuteDataset(sqlString, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 通过科室编号获取科室名称
        /// </summary>
        /// <param name="OfficeID"></param>
        /// <returns></returns>
        public string FindOfficeByOfficeID(string OfficeID)
        {
            try
            {
                // An empty id is rejected before any query with a LogonException, which the catch
                // below wraps once more. A null id is not equal to String.Empty and goes on to the
                // query.
                if (OfficeID == System.String.Empty)
                {
                    throw new LogonException("传入的参数不正确!");
                }

                string sqlString = @"SELECT OFFICE FROM T_OFFICE WHERE OFFICEID=:OFFICEID";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":OFFICEID", OfficeID);

                // Convert.ToString turns both null and DBNull into "", so an unknown id or a NULL
                // name returns "" here, where FindOfficeNameID throws instead.
                string officeName = Convert.ToString(data.ExecuteScalar(sqlString, param));

                if (officeName == System.String.Empty)
                {
                    return "";
                }

                return officeName;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查找可往住院发送检验医嘱的科室
        /// </summary>
        /// <returns></returns>
        public DataSet FindOfficeOfInHosSendLeechdom()
        {
            try
            {
                string sqlString;

                DataSet ds = new DataSet();
                // Five office types, each limited to services for '住院病人' or '门诊和住院病人', sorted by
                // name into a DataSet filled without a table name.
                sqlString = @"SELECT * FROM T_OFFICE WHERE (OFFICETYPE = '临床' OR OFFICETYPE = '手术' OR OFFICETYPE = '产房' OR OFFICETYPE = '麻醉' OR OFFICETYPE = 'ICU') AND (SERVICEOBJECT = '住院病人' OR SERVICEOBJECT = '门诊和住院病人') ORDER BY OFFICE";


                data.ExecuteDataset(sqlString, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        ///  查找可往住院发送报告医嘱的科室
        /// </summary>
        /// <returns></returns>
        public DataSet FindOfficeOfInHosSendReportLeechdom()
        {
            try
            {
                string sqlString;

                DataSet ds = new DataSet();
                // Besides the exact OFFICETYPE values, offices whose name contains '产房' or '麻醉'
                // qualify. Every match must still serve inpatients and lie outside '所有部门'.
                sqlString = @"SELECT * FROM T_OFFICE WHERE (OFFICETYPE = '临床' OR OFFICETYPE = '手术' OR OFFICETYPE = '医技' OR OFFICETYPE = '检验'  OR OFFICE like '%产房%' OR OFFICE like '%麻醉%' OR OFFICE = '%ICU%') AND (SERVICEOBJECT = '住院病人' OR SERVICEOBJECT = '门诊和住院病人')  AND DEPARTMENT <> '所有部门'  ORDER BY OFFICE";


                data.ExecuteDataset(sqlString, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据科室ID查询科室是否开启临床连接模块
        /// </summary>
        /// <param name="OfficeID"></param>
        /// <returns></returns>
        public int FindLinkMark(string OfficeID)//0:表示业务功能有效 1:表示业务功能无效
        {
            try
            {
                // The result defaults to 0 and changes only for a numeric LINK. An empty id
                // returns 0 with no query. A missing row or a LINK that is DBNull or "" also gives
                // 0. LINK 1 gives 1. A non-numeric LINK such as "Y" throws FormatException, which
                // reaches the caller as a LogonException.
                int linkMark = 0;

                if (OfficeID == System.String.Empty)
                {
                    return linkMark;
                }

                string sqlString = @"SELECT LINK FROM T_OFFICE WHERE OFFICEID=:OFFICEID";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":OFFICEID", OfficeID);
                if (data.ExecuteScalar(sqlString, param) != null)
                {
                    if (data.ExecuteScalar(sqlString, param).ToString() == "")
                    {
                        linkMark = 0;//默认是0
                    }
                    else
                    {
                        linkMark = Convert.ToInt32(data.ExecuteScalar(sqlString, param));
                    }
                }

                return linkMark;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindOfficeIDByOfficeName(string officeName)
        {
            try
            {
                OfficeData officeSet = new OfficeData();

                // Returns only OFFICEID and OFFICE for an exact name match, with no STOPFLAG
                // filter.
                string sqlString = @"SELECT T_OFFICE.OFFICEID,T_OFFICE.OFFICE FROM T_OFFICE WHERE OFFICE=:OFFICE";

                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":OFFICE", officeName);
                data.ExecuteDataset(sqlString, param, officeSet, "T_OFFICE");
                return officeSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 取临床科室集合
        /// </summary>
        /// <returns></returns>
        public DataSet LoadOfficesFromT_OFFICE_All()
        {
            try
            {
                // The table is named OfficeNames, not T_OFFICE. Only LogonException is caught, so
                // any other exception type from the query reaches the caller unwrapped.
                string sqlString = string.Empty;
                DataSet ds = new DataSet();

                sqlString = "SELECT * FROM T_OFFICE WHERE OFFICETYPE= '临床' AND DEPARTMENT <> '所有部门'";
                data.ExecuteDataset(sqlString, ds, "OfficeNames");

                return ds;
            }
            catch (LogonException ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按科室ID取临床科室
        /// </summary>
        /// <returns></returns>
        public DataSet LoadOfficesFromT_OFFICE_OFFICEID(string officeID)
        {
            try
            {
                string sqlString = string.Empty;
                DataSet ds = new DataSet();

                sqlString = "SELECT * FROM T_OFFICE WHERE OFFICETYPE= '临床' AND DEPARTMENT <> '所有部门' AND OFFICEID = :OFFICEID";
                // Restricted to clinical offices, so an id that belongs to another type returns an
                // empty OfficeNames table. The _All variant drops the type test.
                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add(":OFFICEID", officeID);
                data.ExecuteDataset(sqlString, qpc, ds, "OfficeNames");

                return ds;
            }
            catch (LogonException ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按科室ID取科室
        /// </summary>
        /// <returns></returns>
        public DataSet LoadOfficesFromT_OFFICE_OFFICEID_All(string officeID)
        {
            try
            {
                string sqlString = string.Empty;
                DataSet ds = new DataSet();

                // Any office type is accepted, with only the '所有部门' exclusion. Catching is limited
                // to LogonException as in the other Load methods.
                sqlString = "SELECT * FROM T_OFFICE WHERE DEPARTMENT <> '所有部门' AND OFFICEID = :OFFICEID";
                QueryParameterCollection qpc = new QueryParameterCollection();
                qpc.Add(":OFFICEID", officeID);
                data.ExecuteDataset(sqlString, qpc, ds, "OfficeNames");

                return ds;
            }
            catch (LogonException ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 取临床科室集合
        /// </summary>
        /// <returns></returns>
        public DataSet LoadOfficesFromT_OFFICE()
        {
            try
            {
                string sqlString = string.Empty;
                DataSet ds = new DataSet();

                // Six columns of clinical offices, sorted by CODENO, in a table named OfficeNames.
                sqlString = "SELECT OFFICE,OFFICEID,SPELLNO,CUSTOMNO,STROKENO,CODENO  FROM T_OFFICE WHERE OFFICETYPE= '临床' AND DEPARTMENT <> '所有部门' order by CODENO";
                data.ExecuteDataset(sqlString, ds, "OfficeNames");

                return ds;
            }
            catch (LogonException ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据科室编号取得科室说明
        /// </summary>
        /// <param name="OfficeID"></param>
        /// <returns></returns>
        public string FindExplanationByOfficeID(string OfficeID)
        {
            try
            {
                string sqlString = @"SELECT EXPLANATION FROM T_OFFICE WHERE OFFICEID=:OFFICEID";
                QueryParameterCollection param = new QueryParameterCollection(1);
                param.Add(":OFFICEID", OfficeID);

                // Convert.ToString maps null and DBNull to "", so an unknown id or an empty
                // explanation both return "".
                string Explanation = Convert.ToString(data.ExecuteScalar(sqlString, param));

                if (Explanation == System.String.Empty)
                {
                    return "";
                }

                return Explanation;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #region 按ID查询科住--[信息管理]

        /// <summary>
        /// 按ID查询科室－[信息管理]
        /// </summary>
        /// <param name="officeId"></param>
        /// <returns></returns>
        public DataSet FindOfficeInfo(string officeId)
        {
            try
            {
                string sqlString = "";
                DataSet ds = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();

                // Uses the overload with neither a table name nor an OfficeData, returning every
                // column of the matching office.
                sqlString = "SELECT * FROM T_OFFICE WHERE OFFICEID=:OFFICEID";
                param.Add(":OFFICEID", officeId);
                data.ExecuteDataset(sqlString, param, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        public DataSet FindOfficeHaveBed()
        {
            try
            {
                string sqlString;
                OfficeData ds = new OfficeData();

                // Offices qualify by having at least one row in H_BED_FILE, whatever their
                // BEDAMOUNT. FindAllBedAmount selects by BEDAMOUNT instead.
                sqlString = @"SELECT * FROM T_OFFICE WHERE officeid in(SELECT distinct officeid FROM H_BED_FILE) order by office";

                data.ExecuteDataset(sqlString, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 取得手术科室名称和id
        /// </summary>
        /// <returns></returns>
        public DataSet FindOfficeName()
        {
            try
            {
                string sqlString;
                OfficeData ds = new OfficeData();
                // Returns four columns for offices typed '手术' or whose name contains '手术室', sorted
                // by OFFICEID.
                sqlString = "SELECT OFFICEID,OFFICE,SPELLNO,CODENO FROM T_OFFICE WHERE OFFICETYPE = '手术' OR OFFICE like '%手术室%' ORDER BY OFFICEID";

                data.ExecuteDataset(sqlString, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Follows operator to user to office: returns the office row of the user linked to the
        /// given operator. The joins are inner, so an unknown operator, or a user without a
        /// matching office, gives no rows.
        /// </summary>
        public DataSet FindOfficeType1(string OperationID)
        {
            try
            {
                string sqlString = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection qpc = new QueryParameterCollection(1);

                sqlString = " SELECT TF.*  FROM T_OPERATOR TOO "
                    + " INNER JOIN T_USERS TU ON TU.USERID =TOO.USERID "
                    + " INNER JOIN T_OFFICE TF ON TU.OFFICEID =TF.OFFICEID "
                    + " WHERE TOO.OPERATORID=@OPERATORID ";
                qpc.Add("@OPERATORID", OperationID);
                data.ExecuteDataset(sqlString, qpc, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        public DataSet FindOfficeInfoByOfficeName(string OfficeName)
        {
            try
            {
                // The name is wrapped in "%" on both sides for a substring match. "内" becomes
                // "%内%" and matches any office name containing it.
                string sqlString = "SELECT * FROM T_OFFICE WHERE OFFICE LIKE :OFFICE";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add(":OFFICE", "%" + OfficeName + "%");
                OfficeData ds = new OfficeData();
                data.ExecuteDataset(sqlString, param, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindOfficeIdByOfficeName(string OfficeName)
        {
            try
            {
                // Exact name match returning all columns, without a STOPFLAG filter.
                string sqlString = "SELECT * FROM T_OFFICE WHERE OFFICE = :OFFICE";
                QueryParameterCollection param = new QueryParameterCollection();
                param.Add(":OFFICE", OfficeName);
                OfficeData ds = new OfficeData();
                data.ExecuteDataset(sqlString, param, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Builds one numbered placeholder per list entry and joins them with OR. Example:
        /// {"临床","药房"} produces "T_OFFICE.OFFICETYPE=:OFFICETYPE0 OR
        /// T_OFFICE.OFFICETYPE=:OFFICETYPE1", with the values bound in list order. The clause is
        /// assembled before the try, so exceptions there are not wrapped.
        /// </summary>
        public DataSet FindOfficeByOfficeType(System.Collections.Generic.List<string> officeTypeList, bool AllOffice)
        {
            string sqlString = "";
            QueryParameterCollection param = new QueryParameterCollection();
            int index = 0;

            foreach (string item in officeTypeList)
            {
                // The counter keeps placeholder names unique, so repeated types in the list each
                // get their own parameter.
                string paramName = ":OFFICETYPE" + index;
                index++;
                param.Add(paramName, item);

                if (sqlString == "")
                {
                    sqlString = @"T_OFFICE.OFFICETYPE=" + paramName;
                }
                else
                {
                    sqlString = sqlString + @" OR T_OFFICE.OFFICETYPE=" + paramName;
                }
            }

            // With AllOffice false, rows in '所有部门' are excluded. With true they are kept. Either
            // way the OR chain is put in parentheses so it stays a single condition.
            if (!AllOffice)
            {
                sqlString = @"SELECT T_OFFICE.* FROM T_OFFICE WHERE (" + sqlString + ") AND T_OFFICE.DEPARTMENT<>'所有部门' ";
            }
            else
            {
                sqlString = @"SELECT T_OFFICE.* FROM T_OFFICE WHERE (" + sqlString + ") ";
            }

            try
            {
                // Results are always sorted by office name.
                sqlString += " ORDER BY T_OFFICE.OFFICE";

                OfficeData ds = new OfficeData();
                data.ExecuteDataset(sqlString, param, ds, "T_OFFICE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询所有开启体检功能的科室
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllExaMineOffice()
        {
            try
            {
                string sqlString = string.Empty;
                // Offices that appear in T_EXAMINE, one row each thanks to DISTINCT, with only
                // OFFICEID and OFFICE. The DataSet returned by ExecuteDataset is passed back
                // directly.
                sqlString = @" SELECT DISTINCT TF.OFFICEID,TF.OFFICE FROM T_EXAMINE TE,T_OFFICE TF "
                         + " WHERE TE.OFFICEID = TF.OFFICEID ";
                DataSet ds = new DataSet();
                return this.data.ExecuteDataset(sqlString, ds, "T_OFFICE");
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns every office not typed '药库', plus '药库' offices attached to the given operator.
        /// The LEFT JOIN repeats an office once per attachment row, and the GROUP BY over all
        /// office columns collapses those repeats. There is no try here, so database errors reach
        /// the caller unwrapped.
        /// </summary>
        public DataSet FindALLOfficeByOperatorID(string operatorID)
        {
            string sqlString = string.Empty;
            QueryParameterCollection qpc;
            DataSet ds = new DataSet();

            sqlString = @" SELECT T.*  FROM T_OFFICE T  " +
                        @" LEFT JOIN T_OFFICEATTACH ON T_OFFICEATTACH.OFFICEID=T.OFFICEID  " +
                        @" WHERE T_OFFICEATTACH.OPERATORID=@OPERATORID OR T.OFFICETYPE <> '药库'  " +
                        @" GROUP BY T.OFFICEID,T.CODENO,T.SPELLNO,T.CUSTOMNO,T.STROKENO,T.OFFICE,T.DISEASEAREA,  " +
                        @" T.BEDAMOUNT,T.LIMITFUND,T.OFFICETYPE,T.DEPARTMENT,T.POSITION,T.PARENTID,  " +
                        @" T.SERVICEOBJECT,T.EXPLANATION,T.WORKKIND,T.HASCHILD,T.OFFICEADDRESS,T.LINK,  " +
                        @" T.STOPFLAG,T.STOPDATE,T.STOPOPERATOR ";

            qpc = new QueryParameterCollection(1);
            qpc.Add("@OPERATORID", operatorID);

            data.ExecuteDataset(sqlString, qpc, ds, "T_OFFICE");
            return ds;
        }

        /// <summary>
        /// 获取临床科室
        /// </summary>
        /// <returns></returns>
        public DataSet GetClinicalOffice()
        {
            try
            {
                // Clinical offices whose STOPFLAG is exactly 0, read through the alias TO, into a
                // DataSet filled without a table name.
                string sqlString = "SELECT * FROM T_OFFICE TO WHERE TO.OFFICETYPE='临床'  AND STOPFLAG = 0 ";
                DataSet ds = new DataSet();
                data.ExecuteDataset(sqlString, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 通过科室获取此科室的医生和护士
        /// </summary>
        /// <returns></returns>
        public DataSet GetUserByOffice()
        {
            try
            {
                // Takes no office argument. Returns every user attached to an office that exists
                // in T_OFFICE whose WORKKIND is '临床医生', '医师' or '护士'.
                string sqlString = "select T_USERS.* from t_office,T_USERS where t_office.OFFICEID=T_USERS.OFFICEID and T_USERS.WORKKIND in ('临床医生','医师','护士')";
                DataSet ds = new DataSet();
                data.ExecuteDataset(sqlString, ds);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按ID查询科室名称--[信息管理]
        /// </summary>
        /// <param name="officeid"></param>
        /// <returns></returns>
        public DataSet FindAllNameByOfficeID(string officeid)
        {
            try
            {
                string sqlString = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection param = new QueryParameterCollection();

                // DISTINCT returns each office name once for the id. The placeholder and its key
                // both use the @ prefix.
                sqlString = "select Distinct office from T_OFFICE where OFFICEID=@officeid ";
                param.Add("@officeid", officeid);
                data.ExecuteDataset(sqlString, param, ds, "T_OFFICE");

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询所有的科室名称
        /// </summary>
        /// <returns></returns>
        public DataSet FindAllNameByDistinct()
        {
            try
            {
                string sqlString = string.Empty;
                DataSet ds = new DataSet();

                sqlString = "select Distinct office from T_OFFICE ";
                // The cast gives the null argument a type, so the compiler can choose the
                // ExecuteDataset overload that takes a QueryParameterCollection. The query itself
                // binds no parameters.
                data.ExecuteDataset(sqlString, (QueryParameterCollection)null, ds);

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }


}
