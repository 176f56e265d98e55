/*
 * Maps rows of the O_DISINFECTREGISTER table in a DataSet to parameterized SQL and back, using the
 * IDataAccess object supplied at construction for all database work. The write methods walk the
 * rows of that named table and bind each row's columns to named parameters through ParamField
 * pairs, while the finder methods fill a new DisinfectRegisterData under the same table name.
 * REGISTERNO serves as the key for lookups, deletes and updates. Every method catches any failure
 * and rethrows it as a LogonException, so callers only have to handle that one type.
 */
using System;
using Sylatro.ExceptionManagement;
using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using System.Collections;
using EntityData.His.Operation;

namespace EntityDAO.His.Operation
{
    public class DisinfectRegisterDAO : IEntityDAO
     {
        /// <summary>
        /// Database gateway shared by every method; it is set only by the one-argument constructor.
        /// </summary>
        IDataAccess data;

        /// <summary>
        /// Leaves data null, so any later insert, update, delete or find call fails and surfaces as
        /// a LogonException.
        /// </summary>
        public DisinfectRegisterDAO()
        {
        }
        public DisinfectRegisterDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Runs the INSERT once per row of the O_DISINFECTREGISTER table, whatever each row's
        /// RowState is.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                sql.SqlString = @"INSERT INTO O_DISINFECTREGISTER (DISINFECTTIME,DUTYMANID,EFFECTCHECKID,CHECKAGE,EXISTPROBLEM,REGISTERNO,REGISTERDATE,DISINFECTUNIT,DISINFECTTYPE,ADOPTSTEP,OPERATORID) values (@DISINFECTTIME,@DUTYMANID,@EFFECTCHECKID,@CHECKAGE,@EXISTPROBLEM,@REGISTERNO,@REGISTERDATE,@DISINFECTUNIT,@DISINFECTTYPE,@ADOPTSTEP,@OPERATORID)";
                // Each ParamField pairs a SQL parameter with the row column whose value it
                // receives; the names match one-to-one with the placeholders in the statement
                // above.
                sql.ParamFields = new ParamField[]{
                 new ParamField("@DISINFECTTIME","DISINFECTTIME"),
                 new ParamField("@DUTYMANID","DUTYMANID"),
                 new ParamField("@EFFECTCHECKID","EFFECTCHECKID"),
                 new ParamField("@CHECKAGE","CHECKAGE"),
                 new ParamField("@EXISTPROBLEM","EXISTPROBLEM"),
                 new ParamField("@REGISTERNO","REGISTERNO"),
                 new ParamField("@REGISTERDATE","REGISTERDATE"),
                 new ParamField("@DISINFECTUNIT","DISINFECTUNIT"),
                 new ParamField("@DISINFECTTYPE","DISINFECTTYPE"),
                 new ParamField("@ADOPTSTEP","ADOPTSTEP"),
                 new ParamField("@OPERATORID","OPERATORID")
                };
                // The same SqlStruct is reused for every row, because only the row argument
                // changes between executions.
                foreach (DataRow row in entityData.Tables["O_DISINFECTREGISTER"].Rows)
                {
                    int nRet = data.ExecuteNonQuery(row, sql);
                    // A zero affected count aborts the loop; rows already inserted before the
                    // failing one are not undone here.
                    if (nRet == 0)
                    {
                        throw (new LogonException("记录没有新增成功！"));
                    }
                }
            }
            catch (Exception e)
            {
                // This also catches the LogonException thrown inside the try, so the final
                // exception keeps the same message and carries the first one as its
                // InnerException.
                throw (new LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// Applies pending changes row by row, choosing INSERT, DELETE or UPDATE from each row's
        /// RowState; rows in any other state are skipped.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                // GetChanges works on a copy, so the caller's DataSet keeps its row states after
                // this runs. When there are no pending changes it returns null, and the call ends
                // in a LogonException.
                foreach (DataRow row in entityData.GetChanges().Tables["O_DISINFECTREGISTER"].Rows)
                {
                    switch (row.RowState)
                    {
                        // Each case resets both SqlString and ParamFields, because the one
                        // SqlStruct is shared across rows of different states.
                        case DataRowState.Added:
                            sql.SqlString = @"INSERT INTO O_DISINFECTREGISTER (DISINFECTTIME,DUTYMANID,EFFECTCHECKID,CHECKAGE,EXISTPROBLEM,REGISTERNO,REGISTERDATE,DISINFECTUNIT,DISINFECTTYPE,ADOPTSTEP,OPERATORID) values (@DISINFECTTIME,@DUTYMANID,@EFFECTCHECKID,@CHECKAGE,@EXISTPROBLEM,@REGISTERNO,@REGISTERDATE,@DISINFECTUNIT,@DISINFECTTYPE,@ADOPTSTEP,@OPERATORID)";
                            sql.ParamFields = new ParamField[]{
                                 new ParamField("@DISINFECTTIME","DISINFECTTIME"),
                                 new ParamField("@DUTYMANID","DUTYMANID"),
                                 new ParamField("@EFFECTCHECKID","EFFECTCHECKID"),
                                 new ParamField("@CHECKAGE","CHECKAGE"),
                                 new ParamField("@EXISTPROBLEM","EXISTPROBLEM"),
                                 new ParamField("@REGISTERNO","REGISTERNO"),
                                 new ParamField("@REGISTERDATE","REGISTERDATE"),
                                 new ParamField("@DISINFECTUNIT","DISINFECTUNIT"),
                                 new ParamField("@DISINFECTTYPE","DISINFECTTYPE"),
                                 new ParamField("@ADOPTSTEP","ADOPTSTEP"),
                                 new ParamField("@OPERATORID","OPERATORID")
                                };
                            int nInsert = data.ExecuteNonQuery(row, sql);
                            if (nInsert == 0)
                            {
                                throw (new LogonException("记录没有新增成功！"));
                            }
                            break;

                        case DataRowState.Deleted:
                            sql.SqlString = "DELETE FROM O_DISINFECTREGISTER WHERE REGISTERNO=@REGISTERNO";
                            sql.ParamFields = new ParamField[]{
                                     new ParamField("@REGISTERNO","REGISTERNO")
                                };
                            // A deleted row's column values cannot be read until its state is
                            // undone, so RejectChanges restores the values on this copy and
                            // REGISTERNO can be bound to the DELETE.
                            row.RejectChanges();
                            int nDelete = data.ExecuteNonQuery(row, sql);
                            if (nDelete == 0)
                            {
                                throw (new LogonException("记录没有删除成功！"));
                            }
                            break;

                        // If REGISTERNO was edited, the key is changed in the stored row as well,
                        // because the SET list includes it.
                        case DataRowState.Modified:
                            // @REGISTERNO in SET carries the current value. @_REGISTERNO binds the
                            // row's original REGISTERNO, so the stored row is matched.
                            sql.SqlString = "UPDATE O_DISINFECTREGISTER SET DISINFECTTIME=@DISINFECTTIME,DUTYMANID=@DUTYMANID,EFFECTCHECKID=@EFFECTCHECKID,CHECKAGE=@CHECKAGE,EXISTPROBLEM=@EXISTPROBLEM,REGISTERNO=@REGISTERNO,REGISTERDATE=@REGISTERDATE,DISINFECTUNIT=@DISINFECTUNIT,DISINFECTTYPE=@DISINFECTTYPE,ADOPTSTEP=@ADOPTSTEP,OPERATORID=@OPERATORID WHERE REGISTERNO=@_REGISTERNO";
                            sql.ParamFields = new ParamField[]{
                                 new ParamField("@DISINFECTTIME","DISINFECTTIME"),
                                 new ParamField("@DUTYMANID","DUTYMANID"),
                                 new ParamField("@EFFECTCHECKID","EFFECTCHECKID"),
                                 new ParamField("@CHECKAGE","CHECKAGE"),
                                 new ParamField("@EXISTPROBLEM","EXISTPROBLEM"),
                                 new ParamField("@REGISTERNO","REGISTERNO"),
                                 new ParamField("@REGISTERDATE","REGISTERDATE"),
                                 new ParamField("@DISINFECTUNIT","DISINFECTUNIT"),
                                 new ParamField("@DISINFECTTYPE","DISINFECTTYPE"),
                                 new ParamField("@ADOPTSTEP","ADOPTSTEP"),
                                 new ParamField("@OPERATORID","OPERATORID"),
                                 new ParamField("@_REGISTERNO","REGISTERNO")
                                };
                            int nUpdate = data.ExecuteNonQuery(row, sql);
                            // Zero affected rows means no stored row had the original REGISTERNO,
                            // and the whole update stops at this row.
                            if (nUpdate == 0)
                            {
                                throw (new LogonException("记录没有更新成功！"));
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// Deletes by REGISTERNO for every row in the table, again ignoring RowState; only the key
        /// column is read from each row.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                sql.SqlString = "DELETE FROM O_DISINFECTREGISTER WHERE REGISTERNO=@REGISTERNO";
                sql.ParamFields = new ParamField[]{
                                     new ParamField("@REGISTERNO","REGISTERNO")
                                };
                foreach (DataRow row in entityData.Tables["O_DISINFECTREGISTER"].Rows)
                {
                    int nDelete = data.ExecuteNonQuery(row, sql);
                    // A key with no stored match counts as a failure, so one missing record stops
                    // the remaining deletes.
                    if (nDelete == 0)
                    {
                        throw (new LogonException("记录没有删除成功！"));
                    }
                }
            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }
        }

        /// <summary>
        /// Returns a DisinfectRegisterData holding the rows whose REGISTERNO equals the given
        /// value; it holds no rows when none match.
        /// </summary>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string sqlSentence = "";
                sqlSentence = "SELECT O_DISINFECTREGISTER.DISINFECTTIME,O_DISINFECTREGISTER.DUTYMANID,O_DISINFECTREGISTER.EFFECTCHECKID,O_DISINFECTREGISTER.CHECKAGE,O_DISINFECTREGISTER.EXISTPROBLEM,O_DISINFECTREGISTER.REGISTERNO,O_DISINFECTREGISTER.REGISTERDATE,O_DISINFECTREGISTER.DISINFECTUNIT,O_DISINFECTREGISTER.DISINFECTTYPE,O_DISINFECTREGISTER.ADOPTSTEP,O_DISINFECTREGISTER.OPERATORID from O_DISINFECTREGISTER WHERE REGISTERNO=@REGISTERNO";
                // The collection is sized for one parameter, since the key is the single filter.
                QueryParameterCollection queryParameters = new QueryParameterCollection(1);
                queryParameters.Add("@REGISTERNO", strKeyValue);
                DisinfectRegisterData da = new DisinfectRegisterData();
                data.ExecuteDataset(sqlSentence, queryParameters, da, "O_DISINFECTREGISTER");
                return da;
            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }

        }

        /// <summary>
        /// Only the first element of the list is used as the key; an empty list causes an index
        /// error that is rethrown as a LogonException.
        /// </summary>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            try
            {
                SqlStruct sql = new SqlStruct();
                string sqlSentence = "";
                sqlSentence = "SELECT O_DISINFECTREGISTER.DISINFECTTIME,O_DISINFECTREGISTER.DUTYMANID,O_DISINFECTREGISTER.EFFECTCHECKID,O_DISINFECTREGISTER.CHECKAGE,O_DISINFECTREGISTER.EXISTPROBLEM,O_DISINFECTREGISTER.REGISTERNO,O_DISINFECTREGISTER.REGISTERDATE,O_DISINFECTREGISTER.DISINFECTUNIT,O_DISINFECTREGISTER.DISINFECTTYPE,O_DISINFECTREGISTER.ADOPTSTEP,O_DISINFECTREGISTER.OPERATORID from O_DISINFECTREGISTER WHERE REGISTERNO=@REGISTERNO";
                QueryParameterCollection queryParameters = new QueryParameterCollection(1);
                queryParameters.Add("@REGISTERNO", KeyValue[0]);
                DisinfectRegisterData da = new DisinfectRegisterData();
                data.ExecuteDataset(sqlSentence, queryParameters, da, "O_DISINFECTREGISTER");
                return da;
            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }

        }

        /// <summary>
        /// Lists registrations together with display columns dutyman, EFFECT and OPERATOR from the
        /// joined user, effect-check and operator tables.
        /// </summary>
        public DataSet FindAll()
        {
            try
            {
                // The WHERE conditions act as inner joins, so a registration whose DUTYMANID,
                // EFFECTCHECKID or OPERATORID has no matching row in its lookup table is left out
                // of the result.
                string sql = "SELECT O_DISINFECTREGISTER.*,t1.USERNAME As dutyman " +
                              ",t2.effect As EFFECT" +
                              ",t3.OPERATORNAME As OPERATOR " +
                              " FROM O_DISINFECTREGISTER,T_USERS t1,O_EFFECTCHECK t2,T_OPERATOR t3 where "+
                              "O_DISINFECTREGISTER.DUTYMANID = t1.USERID and O_DISINFECTREGISTER.EFFECTCHECKID = t2.EFFECTCHECKID and " +
                              "O_DISINFECTREGISTER.OPERATORID = t3.OPERATORID ";

                DisinfectRegisterData da = new DisinfectRegisterData();
                // This overload takes no parameter collection, because the query has no
                // placeholders.
                data.ExecuteDataset(sql, da, "O_DISINFECTREGISTER");
                return da;
            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }

        }


        /// <summary>
        /// Returns the largest REGISTERNO as text, or an empty string when nothing comes back.
        /// </summary>
        public string FindMaxDisinfectNO()
        {
            try
            {
               
                string sql = "SELECT MAX(REGISTERNO) as MAXNO FROM O_DISINFECTREGISTER ";
                object _ret = null;
                // On an empty table MAX yields SQL NULL; if that arrives as DBNull rather than
                // null, its ToString also gives an empty string, so both paths produce "".
                _ret = data.ExecuteScalar(sql);
                if (_ret != null)
                {
                    string _maxNO = _ret.ToString();
                    return _maxNO;
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                throw (new LogonException(e.Message, e));
            }

        }
    }
}
