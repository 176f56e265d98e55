/*
 * Reads and writes rows of the PRS_DELIVERDRAW_RECORD table through an IDataAccess object given at
 * construction, keyed by DELIVERDRAWNO. The three IEntityDAO members take a DataSet and run one
 * parameterised statement per row of its PRS_DELIVERDRAW_RECORD table. The other methods run
 * single queries or updates built from plain arguments. Where a statement names the TYPE column,
 * the SQL is chosen at run time from data.DatabaseType, because the Oracle text quotes that
 * column. Most methods rethrow failures as LogonException with the original as inner exception;
 * FindDeliverThingInfo and UpdateDrawState rethrow the caught exception unchanged.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Data;
using System.Data.OleDb;
using Sylatro.Framework;
using EntityData.His.ProvideService;
using System.Collections;


namespace EntityDAO.His.ProvideService
{
    /// <summary>
    /// Implements the framework's IEntityDAO contract for one table and adds query and state-change
    /// helpers that the IEntityDAO members do not cover.
    /// </summary>
    public class DeliverDrawRecordDAO : Sylatro.Framework.IEntityDAO
    {
        #region field

        /// <summary>
        /// The shared data-access object used by every method; it supplies both the database type
        /// used to pick SQL text and the execute calls.
        /// </summary>
        private IDataAccess data;

        #endregion field

        /// <summary>
        /// Leaves data null, so any method that reaches data fails, and most of them surface that
        /// failure as a LogonException.
        /// </summary>
        public DeliverDrawRecordDAO()
        {
        }

        /// <summary>
        /// The usual constructor; the given IDataAccess is kept for the object's lifetime and never
        /// replaced by this class.
        /// </summary>
        public DeliverDrawRecordDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region IEntityDAO 成员

        /// <summary>
        /// Inserts every row of the PRS_DELIVERDRAW_RECORD table in entityData. The same SqlStruct
        /// is reused for each row, and each row supplies the parameter values.
        /// </summary>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct theSql = new SqlStruct();
                // Only the SQL text differs between the branches; both parameter lists are
                // identical.
                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    // The Oracle text writes the TYPE column as a quoted identifier, "TYPE", so
                    // Oracle reads it strictly as a column name; the parameter is still @TYPEA.
                    theSql.SqlString = "INSERT INTO PRS_DELIVERDRAW_RECORD (AUDITINGOPERATORID,AUDITINGSTATE,AUDITINGTIME,BELONGOFFICEID,DELIVERDRAWNO,MARK,OFFICEID,OPERATEDATE,OPERATETIME,OPERATORID,STOREROOMID,\"TYPE\",DRAWSTATE,DELIVERNO) values (@AUDITINGOPERATORID,@AUDITINGSTATE,@AUDITINGTIME,@BELONGOFFICEID,@DELIVERDRAWNO,@MARK,@OFFICEID,@OPERATEDATE,@OPERATETIME,@OPERATORID,@STOREROOMID,@TYPEA,@DRAWSTATE,@DELIVERNO)";
                    // Each ParamField pairs a placeholder with a name. @TYPEA is the one pair
                    // whose two names differ, being paired with TYPE, so the placeholder name need
                    // not match the column.
                    theSql.ParamFields =
                        new ParamField[]{
                new ParamField("@AUDITINGOPERATORID","AUDITINGOPERATORID"),
                new ParamField("@AUDITINGSTATE","AUDITINGSTATE"),
                new ParamField("@AUDITINGTIME","AUDITINGTIME"),
                new ParamField("@BELONGOFFICEID","BELONGOFFICEID"),
                new ParamField("@DELIVERDRAWNO","DELIVERDRAWNO"),
                new ParamField("@MARK","MARK"),
                new ParamField("@OFFICEID","OFFICEID"),
                new ParamField("@OPERATEDATE","OPERATEDATE"),
                new ParamField("@OPERATETIME","OPERATETIME"),
                new ParamField("@OPERATORID","OPERATORID"),
                new ParamField("@STOREROOMID","STOREROOMID"),
                new ParamField("@TYPEA","TYPE"),
                new ParamField("@DRAWSTATE","DRAWSTATE"),
                new ParamField("@DELIVERNO","DELIVERNO")
            };
                }
                else
                {
                    theSql.SqlString = "INSERT INTO PRS_DELIVERDRAW_RECORD (AUDITINGOPERATORID,AUDITINGSTATE,AUDITINGTIME,BELONGOFFICEID,DELIVERDRAWNO,MARK,OFFICEID,OPERATEDATE,OPERATETIME,OPERATORID,STOREROOMID,TYPE,DRAWSTATE,DELIVERNO) values (@AUDITINGOPERATORID,@AUDITINGSTATE,@AUDITINGTIME,@BELONGOFFICEID,@DELIVERDRAWNO,@MARK,@OFFICEID,@OPERATEDATE,@OPERATETIME,@OPERATORID,@STOREROOMID,@TYPEA,@DRAWSTATE,@DELIVERNO)";
                    theSql.ParamFields =
                new ParamField[]{
                new ParamField("@AUDITINGOPERATORID","AUDITINGOPERATORID"),
                new ParamField("@AUDITINGSTATE","AUDITINGSTATE"),
                new ParamField("@AUDITINGTIME","AUDITINGTIME"),
                new ParamField("@BELONGOFFICEID","BELONGOFFICEID"),
                new ParamField("@DELIVERDRAWNO","DELIVERDRAWNO"),
                new ParamField("@MARK","MARK"),
                new ParamField("@OFFICEID","OFFICEID"),
                new ParamField("@OPERATEDATE","OPERATEDATE"),
                new ParamField("@OPERATETIME","OPERATETIME"),
                new ParamField("@OPERATORID","OPERATORID"),
                new ParamField("@STOREROOMID","STOREROOMID"),
                new ParamField("@TYPEA","TYPE"),
                new ParamField("@DRAWSTATE","DRAWSTATE"),
                new ParamField("@DELIVERNO","DELIVERNO")
            };

                }

                // Walks all rows without checking RowState. If the named table is absent, the
                // indexer yields null and the resulting exception is wrapped below. An empty table
                // executes nothing. If one row fails, the loop stops and earlier rows have already
                // been passed to ExecuteNonQuery.
                foreach (DataRow row in entityData.Tables["PRS_DELIVERDRAW_RECORD"].Rows)
                {
                    data.ExecuteNonQuery(row, theSql);
                }
            }
            catch (Exception e)
            {
                // Wraps any failure, including a missing table or a database error, so callers
                // only need to catch LogonException.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Rewrites every non-key column for each row, matching on DELIVERDRAWNO. The key is never
        /// changed by this statement.
        /// </summary>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                SqlStruct theSql = new SqlStruct();
                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    // DELIVERDRAWNO appears only in the WHERE clause. A row whose key matches no
                    // record updates nothing, and no error is raised for that.
                    theSql.SqlString = "UPDATE PRS_DELIVERDRAW_RECORD SET AUDITINGOPERATORID=@AUDITINGOPERATORID,AUDITINGSTATE=@AUDITINGSTATE,AUDITINGTIME=@AUDITINGTIME,BELONGOFFICEID=@BELONGOFFICEID,MARK=@MARK,OFFICEID=@OFFICEID,OPERATEDATE=@OPERATEDATE,OPERATETIME=@OPERATETIME,OPERATORID=@OPERATORID,STOREROOMID=@STOREROOMID,\"TYPE\"=@TYPEA,DRAWSTATE=@DRAWSTATE,DELIVERNO=@DELIVERNO WHERE DELIVERDRAWNO=@DELIVERDRAWNO";
                    theSql.ParamFields =
                       new ParamField[]{
                new ParamField("@AUDITINGOPERATORID","AUDITINGOPERATORID"),
                new ParamField("@AUDITINGSTATE","AUDITINGSTATE"),
                new ParamField("@AUDITINGTIME","AUDITINGTIME"),
                new ParamField("@BELONGOFFICEID","BELONGOFFICEID"),
                new ParamField("@MARK","MARK"),
                new ParamField("@OFFICEID","OFFICEID"),
                new ParamField("@OPERATEDATE","OPERATEDATE"),
                new ParamField("@OPERATETIME","OPERATETIME"),
                new ParamField("@OPERATORID","OPERATORID"),
                new ParamField("@STOREROOMID","STOREROOMID"),
                new ParamField("@TYPEA","TYPE"),
                new ParamField("@DRAWSTATE","DRAWSTATE"),
                new ParamField("@DELIVERNO","DELIVERNO"),
                new ParamField("@DELIVERDRAWNO","DELIVERDRAWNO")
            };

                }
                else
                {
                    theSql.SqlString = "UPDATE PRS_DELIVERDRAW_RECORD SET AUDITINGOPERATORID=@AUDITINGOPERATORID,AUDITINGSTATE=@AUDITINGSTATE,AUDITINGTIME=@AUDITINGTIME,BELONGOFFICEID=@BELONGOFFICEID,MARK=@MARK,OFFICEID=@OFFICEID,OPERATEDATE=@OPERATEDATE,OPERATETIME=@OPERATETIME,OPERATORID=@OPERATORID,STOREROOMID=@STOREROOMID,TYPE=@TYPEA,DRAWSTATE=@DRAWSTATE,DELIVERNO=@DELIVERNO WHERE DELIVERDRAWNO=@DELIVERDRAWNO";

                    theSql.ParamFields =
                        new ParamField[]{
                new ParamField("@AUDITINGOPERATORID","AUDITINGOPERATORID"),
                new ParamField("@AUDITINGSTATE","AUDITINGSTATE"),
                new ParamField("@AUDITINGTIME","AUDITINGTIME"),
                new ParamField("@BELONGOFFICEID","BELONGOFFICEID"),
                new ParamField("@MARK","MARK"),
                new ParamField("@OFFICEID","OFFICEID"),
                new ParamField("@OPERATEDATE","OPERATEDATE"),
                new ParamField("@OPERATETIME","OPERATETIME"),
                new ParamField("@OPERATORID","OPERATORID"),
                new ParamField("@STOREROOMID","STOREROOMID"),
                new ParamField("@TYPEA","TYPE"),
                new ParamField("@DRAWSTATE","DRAWSTATE"),
                new ParamField("@DELIVERNO","DELIVERNO"),
                new ParamField("@DELIVERDRAWNO","DELIVERDRAWNO")
            };

                }

                foreach (DataRow row in entityData.Tables["PRS_DELIVERDRAW_RECORD"].Rows)
                {
                    data.ExecuteNonQuery(row, theSql);
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Deletes by DELIVERDRAWNO for each row in the table. No database-type branch is needed,
        /// because TYPE is not referenced.
        /// </summary>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct theSql = new SqlStruct();
                theSql.SqlString = "DELETE FROM PRS_DELIVERDRAW_RECORD WHERE DELIVERDRAWNO=@DELIVERDRAWNO";
                theSql.ParamFields =
                        new ParamField[]{
                new ParamField("@DELIVERDRAWNO","DELIVERDRAWNO")
            };

                // With an empty table nothing is executed, and data is not touched at all.
                foreach (DataRow row in entityData.Tables["PRS_DELIVERDRAW_RECORD"].Rows)
                {
                    data.ExecuteNonQuery(row, theSql);
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion
        /// <summary>
        /// 根据主键获取数据
        /// </summary>
        /// <param name="strKeyValue" type="string">主健</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Fills a fresh DeliverDrawRecordData under the table name PRS_DELIVERDRAW_RECORD. An
            // unknown key gives that typed DataSet with no matching rows.
            try
            {
                SqlStruct theSql = new SqlStruct();

                string sql = "";
                QueryParameterCollection parms;
                DeliverDrawRecordData theData = new DeliverDrawRecordData();

                sql = "SELECT * from "
                                + "PRS_DELIVERDRAW_RECORD WHERE DELIVERDRAWNO=@DELIVERDRAWNO";
                parms = new QueryParameterCollection(1);
                // The key is passed as an object unchanged, so its type must be one the database
                // can compare with DELIVERDRAWNO.
                parms.Add("@DELIVERDRAWNO", strKeyValue);

                data.ExecuteDataset(sql, parms, theData, "PRS_DELIVERDRAW_RECORD");

                return theData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据主键获取数据
        /// </summary>
        /// <param name="KeyValue" type="ArrayList">参数</param>
        /// <returns>DataSet</returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // Same query as the single-key overload, but the key is read from a list.
            try
            {
                SqlStruct theSql = new SqlStruct();

                string sql = "";
                QueryParameterCollection parms;
                DeliverDrawRecordData theData = new DeliverDrawRecordData();

                sql = "SELECT * from "
                                + "PRS_DELIVERDRAW_RECORD WHERE DELIVERDRAWNO=@DELIVERDRAWNO";
                parms = new QueryParameterCollection(1);
                // Only the first element is used and any others are ignored. An empty list throws
                // when indexed, and that exception is wrapped below.
                parms.Add("@DELIVERDRAWNO", KeyValue[0]);

                data.ExecuteDataset(sql, parms, theData, "PRS_DELIVERDRAW_RECORD");

                return theData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #region [通用方法]

        /// <summary> 查找发药单信息 </summary>
        /// <param name="officeId" type="string">
        ///		<para>  科室Id  </para>
        /// </param>
        /// <param name="state" type="int">
        ///		<para>  发药单状态  </para>
        /// </param>
        /// <param name="type" type="string">
        ///		<para>  类型  </para>
        /// </param>
        /// <returns>
        /// 	<para>  发药单信息  </para>
        /// </returns>
        /// <exception cref="LogonException">数据访问异常</exception>
        public DataSet FindDeliverDrawInfo(string officeId, int state, string type)
        {
            try
            {
                string theSql = "";
                DataSet ds = new DataSet();
                QueryParameterCollection parms = new QueryParameterCollection();

                // Selects the SQL text because the TYPE filter must be quoted on Oracle.
                if (data.DatabaseType == DatabaseType.Oracle)
                {

                    // Joins T_OFFICE twice: alias A gives the storeroom's name, returned as
                    // STOREROOM, and alias B gives the requesting office's name. Inner joins drop
                    // any record whose STOREROOMID or OFFICEID has no T_OFFICE row. officeId
                    // filters STOREROOMID, not OFFICEID, and newest numbers come first.
                    theSql = @"SELECT P.*,A.OFFICE  STOREROOM,B.OFFICE 
                    FROM PRS_DELIVERDRAW_RECORD P,T_OFFICE A,T_OFFICE  B 
                    WHERE P.STOREROOMID = A.OFFICEID 
                    AND P.OFFICEID = B.OFFICEID AND P.STOREROOMID = :OFFICEID  AND P.AUDITINGSTATE = :STATE AND P.""TYPE"" = :TYPEA ORDER BY P.DELIVERDRAWNO DESC";
                }
                else
                {
                    theSql = @"SELECT P.*,A.OFFICE  STOREROOM,B.OFFICE 
                    FROM PRS_DELIVERDRAW_RECORD P,T_OFFICE A,T_OFFICE  B 
                    WHERE P.STOREROOMID = A.OFFICEID 
                    AND P.OFFICEID = B.OFFICEID AND P.STOREROOMID = :OFFICEID  AND P.AUDITINGSTATE = :STATE AND P.TYPE = :TYPEA ORDER BY P.DELIVERDRAWNO DESC";
                }


                // These keys use the colon prefix to match the placeholders in this query, unlike
                // the @ names used elsewhere. The state argument is compared with AUDITINGSTATE.
                parms.Add(":OFFICEID", officeId);
                parms.Add(":STATE", state);
                parms.Add(":TYPEA", type);

                // Loads into a plain DataSet without a table name, unlike the lookups that fill
                // DeliverDrawRecordData.
                data.ExecuteDataset(theSql, parms, ds);

                return ds;

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary> 查找发药信息 </summary>
        /// <param name="deliverNo" type="string">
        ///		<para>  发药单据号  </para>
        /// </param>
        /// <returns>
        /// 	<para>  发药信息  </para>
        /// </returns>
        /// <exception cref="LogonException">数据访问异常</exception>
        public DataSet FindDeliverInfo(string deliverNo)
        {
            try
            {
                string theSql = "";
                DeliverDrawRecordData theData = new DeliverDrawRecordData();
                QueryParameterCollection parms = new QueryParameterCollection();

                // Adds the belonging office name from a third T_OFFICE alias, C, given as
                // BELONGOFFICE, and the operator name from T_OPERATOR. All joins are inner, so a
                // record missing any joined row is not returned. No branch is needed, because TYPE
                // is not named.
                theSql = @"SELECT P.*,A.OFFICE  STOREROOM,B.OFFICE,TP.OPERATORNAME,C.OFFICE  BELONGOFFICE,TP.OPERATORNAME FROM PRS_DELIVERDRAW_RECORD P,T_OFFICE A,T_OFFICE  B,T_OFFICE C,T_OPERATOR  TP 
                    WHERE P.STOREROOMID = A.OFFICEID 
                    AND P.OFFICEID = B.OFFICEID AND P.OPERATORID = TP.OPERATORID AND P.DELIVERDRAWNO = :DELIVERDRAWNO
                    AND P.BELONGOFFICEID = C.OFFICEID";

                parms.Add(":DELIVERDRAWNO", deliverNo);

                // The joined columns land in DeliverDrawRecordData's PRS_DELIVERDRAW_RECORD table
                // alongside the record's own columns.
                data.ExecuteDataset(theSql, parms, theData, "PRS_DELIVERDRAW_RECORD");

                return theData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary> 删除发药信息 </summary>
        /// <param name="deliverNo" type="string">
        ///		<para> 发药单据号 </para>
        /// </param>
        /// <exception cref="LogonException">数据访问异常</exception>
        public void DeleteDeliverInfo(string deliverNo)
        {
            try
            {
                int theData = 0;
                string theSql = "";
                QueryParameterCollection parms = new QueryParameterCollection();

                // Same statement as deleteEntity, but the key comes from an argument rather than
                // from DataSet rows.
                theSql = @"DELETE FROM PRS_DELIVERDRAW_RECORD WHERE DELIVERDRAWNO=@DELIVERDRAWNO  ";

                parms.Add("@DELIVERDRAWNO", deliverNo);

                // ExecuteNonQuery's returned count is used to tell whether a record with this
                // number existed.
                theData = data.ExecuteNonQuery(theSql, parms);
                if (theData == 0)
                {
                    // This exception is thrown inside the try, so the catch below wraps it again.
                    // Callers get a LogonException whose inner exception carries this message.
                    throw new LogonException("删除没有成功");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary> 得到查询状态 </summary>
        /// <param name="deliverNo" type="string">
        ///		<para>  发药单据号  </para>
        /// </param>
        /// <returns>
        /// 	<para>  查询状态  </para>
        /// </returns>
        /// <exception cref="LogonException">数据访问异常</exception>		
        public string FindAuditStateMark(string deliverNo)
        {
            try
            {
                string theSql = "";
                string theData = "";
                QueryParameterCollection parms = new QueryParameterCollection();

                // Returns only AUDITINGSTATE, which DeliverAuditing sets to 1.
                theSql = @"SELECT AUDITINGSTATE FROM PRS_DELIVERDRAW_RECORD WHERE DELIVERDRAWNO = @DELIVERDRAWNO";

                parms.Add("@DELIVERDRAWNO", deliverNo);

                // The scalar is turned into a string. If the call yields null because no record
                // matches, ToString throws, and that exception is wrapped below.
                theData = data.ExecuteScalar(theSql, parms).ToString();

                return theData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary> 发药审核 </summary>
        /// <param name="deliverNo" type="string">
        ///		<para>  发药单据号  </para>
        /// </param>
        /// <param name="auditingPersonId" type="string">
        ///		<para>  审核人编码  </para>
        /// </param>
        /// <param name="operateDate" type="DataTime">
        ///		<para>  操作日期  </para>
        /// </param>
        /// <returns>
        /// 	<para>  无  </para>
        /// </returns>
        /// <exception cref="LogonException">数据访问异常</exception>		
        public void DeliverAuditing(string deliverNo, string auditingPersonId, DateTime operateDate)
        {

            try
            {
                int theData = 0;//返回值
                string theSql = "";

                // Marks the record as audited by writing the literal 1 into AUDITINGSTATE, and
                // records who audited it and when in the same statement. The record's other
                // columns are left unchanged.
                theSql = "UPDATE PRS_DELIVERDRAW_RECORD SET AUDITINGSTATE=1,AUDITINGOPERATORID=@AUDITINGOPERATORID,AUDITINGTIME=@AUDITINGTIME WHERE DELIVERDRAWNO=@DELIVERDRAWNO";

                QueryParameterCollection parms = new QueryParameterCollection();

                parms.Add("@AUDITINGOPERATORID", auditingPersonId);
                parms.Add("@AUDITINGTIME", operateDate);
                parms.Add("@DELIVERDRAWNO", deliverNo);

                theData = data.ExecuteNonQuery(theSql, parms);

                // Zero affected rows means no record had this number. The exception raised here is
                // itself caught and wrapped again by the catch below.
                if (theData == 0)
                {
                    throw new LogonException("更新没有成功");
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary> 查找发药信息 </summary>
        /// <returns>
        /// 	<para>  发药单据信息  </para>
        /// </returns>
        public DataSet FindDeliverThingInfo(string storeroomId, string officeId, string type, int auditingState, int drawState)
        {
            try
            {
                string theSql = "";
                DataSet theData = new DataSet();
                QueryParameterCollection parms = new QueryParameterCollection();
                // Both overloads branch only to quote TYPE on Oracle.
                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    // This five-argument overload requires an exact DRAWSTATE match. Results are
                    // in ascending DELIVERDRAWNO order, the opposite of FindDeliverDrawInfo.
                    theSql = @"SELECT P.* FROM PRS_DELIVERDRAW_RECORD P 
                                WHERE P.""TYPE"" = @TYPEA
                                    AND P.AUDITINGSTATE = @AUDITINGSTATE
                                    AND P.STOREROOMID = @STOREROOMID
                                    AND P.OFFICEID = @OFFICEID
                                    AND P.DRAWSTATE = @DRAWSTATE ORDER BY P.DELIVERDRAWNO";
                }
                else
                {
                    theSql = @"SELECT P.* FROM PRS_DELIVERDRAW_RECORD P 
                                WHERE P.TYPE = @TYPEA
                                    AND P.AUDITINGSTATE = @AUDITINGSTATE
                                    AND P.STOREROOMID = @STOREROOMID
                                    AND P.OFFICEID = @OFFICEID
                                    AND P.DRAWSTATE = @DRAWSTATE ORDER BY P.DELIVERDRAWNO";
                }

                // Parameters are added in the order their placeholders appear in the SQL.
                // storeroomId and officeId filter separate columns here, unlike
                // FindDeliverDrawInfo, which filters the storeroom column only.
                parms.Add("@TYPEA", type);
                parms.Add("@AUDITINGSTATE", auditingState);
                parms.Add("@STOREROOMID", storeroomId);
                parms.Add("@OFFICEID", officeId);
                parms.Add("@DRAWSTATE", drawState);

                // The DataSet returned by ExecuteDataset replaces the local one, so the caller
                // gets whatever the data layer hands back.
                theData = data.ExecuteDataset(theSql, parms, theData);

                return theData;
            }
            catch (Exception ex)
            {
                // Rethrows the caught exception itself instead of wrapping it, so callers of both
                // FindDeliverThingInfo overloads may see exception types other than
                // LogonException.
                throw ex;
            }
        }

        /// <summary> 查找发药信息 </summary>
        /// <returns>
        /// 	<para>  发药单据信息  </para>
        /// </returns>
        public DataSet FindDeliverThingInfo(string storeroomId, string officeId, string type, int auditingState)
        {
            try
            {
                string theSql = "";
                DataSet theData = new DataSet();
                QueryParameterCollection parms = new QueryParameterCollection();
                if (data.DatabaseType == DatabaseType.Oracle)
                {
                    // Without a draw-state argument, this overload accepts DRAWSTATE 0 or 2 and
                    // excludes 1. 1 is the value written by the one-argument UpdateDrawState.
                    theSql = @"SELECT P.* FROM PRS_DELIVERDRAW_RECORD P 
                                WHERE P.""TYPE"" = @TYPEA
                                    AND P.AUDITINGSTATE = @AUDITINGSTATE
                                    AND P.STOREROOMID = @STOREROOMID
                                    AND P.OFFICEID = @OFFICEID
                                    AND (P.DRAWSTATE = 0 OR P.DRAWSTATE = 2) ORDER BY P.DELIVERDRAWNO";
                }
                else
                {
                    theSql = @"SELECT P.* FROM PRS_DELIVERDRAW_RECORD P 
                                WHERE P.TYPE = @TYPEA
                                    AND P.AUDITINGSTATE = @AUDITINGSTATE
                                    AND P.STOREROOMID = @STOREROOMID
                                    AND P.OFFICEID = @OFFICEID
                                    AND (P.DRAWSTATE = 0 OR P.DRAWSTATE = 2) ORDER BY P.DELIVERDRAWNO";
                }

                // No DRAWSTATE parameter is added, because the values are fixed in the SQL text.
                parms.Add("@TYPEA", type);
                parms.Add("@AUDITINGSTATE", auditingState);
                parms.Add("@STOREROOMID", storeroomId);
                parms.Add("@OFFICEID", officeId);

                theData = data.ExecuteDataset(theSql, parms, theData);

                return theData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary> 更新单据领取 </summary>
        /// <param name="deliverNo" type="string">
        ///		<para>  单据号  </para>
        /// </param>
        public void UpdateDrawState(string deliverNo)
        {
            try
            {
                int i = 0;

                string theSql = "";
                QueryParameterCollection parms = new QueryParameterCollection();
                // Always sets DRAWSTATE to 1. After that, the four-argument FindDeliverThingInfo
                // no longer returns the record.
                theSql = "UPDATE PRS_DELIVERDRAW_RECORD SET DRAWSTATE = 1 WHERE DELIVERDRAWNO = @DELIVERNO";

                // The placeholder is named @DELIVERNO, but it is compared with the DELIVERDRAWNO
                // column, so the argument must be the record's key and not its DELIVERNO value.
                parms.Add("@DELIVERNO", deliverNo);

                i = data.ExecuteNonQuery(theSql, parms);

                if (i == 0)
                {
                    throw new LogonException("数据更新失败！");
                }
            }
            catch (Exception ex)
            {
                // The "update failed" LogonException from zero affected rows passes through here
                // unchanged, as do database errors, so nothing is wrapped a second time.
                throw ex;
            }
        }

        /// <summary> 更新单据领取 </summary>
        /// <param name="deliverNo" type="string">
        ///		<para>  单据号  </para>
        /// </param>
        /// <param name="drawState" type="int">
        ///		<para>  领取状态  </para>
        /// </param>
        public void UpdateDrawState(string deliverNo, int drawState)
        {
            try
            {
                int i = 0;

                string theSql = "";
                QueryParameterCollection parms = new QueryParameterCollection();

                // Lets the caller set any draw state, for example 0 or 2 to make the record
                // visible again to the four-argument FindDeliverThingInfo. It matches on
                // DELIVERDRAWNO, as the one-argument overload does.
                theSql = "UPDATE PRS_DELIVERDRAW_RECORD SET DRAWSTATE = @DRAWSTATE WHERE DELIVERDRAWNO = @DELIVERNO";

                parms.Add("@DRAWSTATE", drawState);
                parms.Add("@DELIVERNO", deliverNo);

                i = data.ExecuteNonQuery(theSql, parms);

                if (i == 0)
                {
                    throw new LogonException("数据更新失败！");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion [通用方法]
    }
}
