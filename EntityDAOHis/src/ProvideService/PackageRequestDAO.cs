/*
 * Reads and writes lines of the PRS_PACKAGEREQUEST table, each addressed by a request number
 * (REQUESTID) plus a detail number (REQUESTDETAILID), through the IDataAccess object held in data.
 * The write methods take a DataSet and walk the rows of its first table, binding each row to a
 * SqlStruct whose ParamFields link SQL parameters to the row's columns; updateEntity instead
 * replays only the pending changes, choosing a statement by row state. The read methods build SQL
 * with named parameters and fill a new DataSet, some joining the package dictionary, office,
 * operator and batch-stock tables to add names and stock figures. No state is kept between calls
 * except data, which must be set through the constructor before any method runs. FindRequestList
 * and UpdataRequisitionNoState wrap failures in LogonException; the other methods rethrow them as
 * caught.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace EntityDAO.His.ProvideService
{
    /// <summary>
    /// PackageRequestDAO:物资请领
    /// </summary>
    public class PackageRequestDAO
    {
        /// <summary>
        /// The only state the class keeps; every method calls through it, so it must hold an
        /// IDataAccess before any method is used.
        /// </summary>
        private IDataAccess data;

        #region 构造函数
        /// <summary>
        /// Leaves data unset, and only the other constructor assigns it, so an instance made this
        /// way has nothing to run its statements through.
        /// </summary>
        public PackageRequestDAO()
        {
        }
        public PackageRequestDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion

        /// <summary>
        /// 插入物资请领
        /// </summary>
        /// <param name="entityData">物资请领</param>
        public void insertEntity(DataSet entityData)
        {
            try
            {
                // The statement is built once and reused for every row, so each row gets the same
                // fourteen parameters; AUDITINGPERSONID and AUDITINGTIME are not in the column
                // list and are not written by this insert.
                SqlStruct sqlStructItem = new SqlStruct();
                sqlStructItem.SqlString = "INSERT INTO PRS_PACKAGEREQUEST( DESINFECTIONPRICE, MONEY, PACKAGEID, PROVIDEPRICE, REQUESTDETAILID, REQUESTID, REQUISITIONAMOUNT, REQUISITIONDATE, REQUISITIONDEPARTID, REQUISITIONPERSONID, STATE, STOREROOMID,REQUESTTYPE,BATCHSERIAL ) values (@DESINFECTIONPRICE, @MONEY, @PACKAGEID, @PROVIDEPRICE, @REQUESTDETAILID, @REQUESTID, @REQUISITIONAMOUNT, @REQUISITIONDATE, @REQUISITIONDEPARTID, @REQUISITIONPERSONID, @STATE, @STOREROOMID,@REQUESTTYPE,@BATCHSERIAL)";
                // The array size must equal the number of entries filled in below; each ParamField
                // links a parameter in the SQL to the row column of the same name, e.g. @MONEY to
                // MONEY.
                sqlStructItem.ParamFields = new ParamField[14];
                sqlStructItem.ParamFields[0] = new ParamField("@DESINFECTIONPRICE", "DESINFECTIONPRICE");
                sqlStructItem.ParamFields[1] = new ParamField("@MONEY", "MONEY");
                sqlStructItem.ParamFields[2] = new ParamField("@PACKAGEID", "PACKAGEID");
                sqlStructItem.ParamFields[3] = new ParamField("@PROVIDEPRICE", "PROVIDEPRICE");
                sqlStructItem.ParamFields[4] = new ParamField("@REQUESTDETAILID", "REQUESTDETAILID");
                sqlStructItem.ParamFields[5] = new ParamField("@REQUESTID", "REQUESTID");
                sqlStructItem.ParamFields[6] = new ParamField("@REQUISITIONAMOUNT", "REQUISITIONAMOUNT");
                sqlStructItem.ParamFields[7] = new ParamField("@REQUISITIONDATE", "REQUISITIONDATE");
                sqlStructItem.ParamFields[8] = new ParamField("@REQUISITIONDEPARTID", "REQUISITIONDEPARTID");
                sqlStructItem.ParamFields[9] = new ParamField("@REQUISITIONPERSONID", "REQUISITIONPERSONID");
                sqlStructItem.ParamFields[10] = new ParamField("@STATE", "STATE");
                sqlStructItem.ParamFields[11] = new ParamField("@STOREROOMID", "STOREROOMID");
                sqlStructItem.ParamFields[12] = new ParamField("@REQUESTTYPE", "REQUESTTYPE");
                sqlStructItem.ParamFields[13] = new ParamField("@BATCHSERIAL", "BATCHSERIAL");

                // Only the first table is read, and every row in it is inserted whatever its
                // RowState; an empty table sends nothing. The affected-row count is not checked
                // here, unlike the Added case in updateEntity.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    data.ExecuteNonQuery(row, sqlStructItem);
                }
            }
            catch (Exception er)
            {
                // Rethrows the caught exception object, so callers see its original type and
                // message.
                throw er;
            }
        }

        /// <summary>
        /// 更新物资请领
        /// </summary>
        /// <param name="entityData">物资请领</param>
        public void updateEntity(DataSet entityData)
        {
            try
            {
                // One SqlStruct is shared by all rows: each case overwrites both SqlString and
                // ParamFields before executing, so no row runs with another state's statement.
                SqlStruct sqlStructItem = new SqlStruct();
                int result = 0;
                // GetChanges copies only Added, Modified and Deleted rows, so unchanged rows are
                // never sent; it returns null when nothing is pending, which the next check turns
                // into an early return.
                DataSet changes = entityData.GetChanges();
                if (changes == null)
                {
                    return;
                }
                // Rows are sent one at a time in table order, and the first zero-count result
                // throws and leaves the remaining changes unsent. The caller's entityData is not
                // accepted here, so its rows keep their pending states even after a successful
                // return.
                foreach (DataRow row in changes.Tables[0].Rows)
                {
                    switch (row.RowState)
                    {
                        case DataRowState.Modified:
                            // Unlike the insert, this also writes the auditing person and time.
                            sqlStructItem.SqlString = "UPDATE PRS_PACKAGEREQUEST SET DESINFECTIONPRICE=@DESINFECTIONPRICE,MONEY=@MONEY,PACKAGEID=@PACKAGEID,PROVIDEPRICE=@PROVIDEPRICE,REQUISITIONAMOUNT=@REQUISITIONAMOUNT,REQUISITIONDATE=@REQUISITIONDATE,REQUISITIONDEPARTID=@REQUISITIONDEPARTID,REQUISITIONPERSONID=@REQUISITIONPERSONID,STATE=@STATE,STOREROOMID=@STOREROOMID,AUDITINGPERSONID=@AUDITINGPERSONID,AUDITINGTIME=@AUDITINGTIME,REQUESTTYPE=@REQUESTTYPE,BATCHSERIAL=@BATCHSERIAL where  REQUESTID=@REQUESTID and REQUESTDETAILID=@REQUESTDETAILID ";
                            // Sixteen parameters: the fourteen of the insert plus AUDITINGPERSONID
                            // and AUDITINGTIME; the two key parameters feed only the WHERE clause,
                            // so the key columns themselves are never changed by this statement.
                            sqlStructItem.ParamFields = new ParamField[16];
                            sqlStructItem.ParamFields[0] = new ParamField("@DESINFECTIONPRICE", "DESINFECTIONPRICE");
                            sqlStructItem.ParamFields[1] = new ParamField("@MONEY", "MONEY");
                            sqlStructItem.ParamFields[2] = new ParamField("@PACKAGEID", "PACKAGEID");
                            sqlStructItem.ParamFields[3] = new ParamField("@PROVIDEPRICE", "PROVIDEPRICE");
                            sqlStructItem.ParamFields[4] = new ParamField("@REQUESTDETAILID", "REQUESTDETAILID");
                            sqlStructItem.ParamFields[5] = new ParamField("@REQUESTID", "REQUESTID");
                            sqlStructItem.ParamFields[6] = new ParamField("@REQUISITIONAMOUNT", "REQUISITIONAMOUNT");
                            sqlStructItem.ParamFields[7] = new ParamField("@REQUISITIONDATE", "REQUISITIONDATE");
                            sqlStructItem.ParamFields[8] = new ParamField("@REQUISITIONDEPARTID", "REQUISITIONDEPARTID");
                            sqlStructItem.ParamFields[9] = new ParamField("@REQUISITIONPERSONID", "REQUISITIONPERSONID");
                            sqlStructItem.ParamFields[10] = new ParamField("@STATE", "STATE");
                            sqlStructItem.ParamFields[11] = new ParamField("@STOREROOMID", "STOREROOMID");
                            sqlStructItem.ParamFields[12] = new ParamField("@AUDITINGPERSONID", "AUDITINGPERSONID");
                            sqlStructItem.ParamFields[13] = new ParamField("@AUDITINGTIME", "AUDITINGTIME");
                            sqlStructItem.ParamFields[14] = new ParamField("@REQUESTTYPE", "REQUESTTYPE");
                            sqlStructItem.ParamFields[15] = new ParamField("@BATCHSERIAL", "BATCHSERIAL");
                            result = data.ExecuteNonQuery(row, sqlStructItem);
                            // A count of zero means no line with this REQUESTID and
                            // REQUESTDETAILID was found, and it is treated as an error rather than
                            // skipped.
                            if (0 == result)
                            {
                                throw (new Exception("数据更新失败!"));
                            }
                            break;
                        case DataRowState.Deleted:
                            // Removes exactly the line matched on both key columns, never the
                            // whole request.
                            sqlStructItem.SqlString = "DELETE FROM PRS_PACKAGEREQUEST  where REQUESTID=@REQUESTID and REQUESTDETAILID=@REQUESTDETAILID  ";
                            sqlStructItem.ParamFields = new ParamField[2];
                            sqlStructItem.ParamFields[0] = new ParamField("@REQUESTID", "REQUESTID");
                            sqlStructItem.ParamFields[1] = new ParamField("@REQUESTDETAILID", "REQUESTDETAILID");
                            // A deleted row's values cannot be read, so its original values are
                            // restored first to supply the key; the row then counts as unchanged
                            // in the GetChanges copy only.
                            row.RejectChanges();
                            // Runs on the restored values, so the key read here is the one the row
                            // had before it was deleted.
                            result = data.ExecuteNonQuery(row, sqlStructItem);
                            if (0 == result)
                            {
                                throw (new Exception("数据删除失败！"));
                            }
                            break;
                        case DataRowState.Added:
                            // The same statement as insertEntity, except that here a count of zero
                            // raises an error.
                            sqlStructItem.SqlString = "INSERT INTO PRS_PACKAGEREQUEST(DESINFECTIONPRICE, MONEY, PACKAGEID, PROVIDEPRICE, REQUESTDETAILID, REQUESTID, REQUISITIONAMOUNT, REQUISITIONDATE, REQUISITIONDEPARTID, REQUISITIONPERSONID, STATE, STOREROOMID,REQUESTTYPE,BATCHSERIAL ) values (@DESINFECTIONPRICE, @MONEY, @PACKAGEID, @PROVIDEPRICE, @REQUESTDETAILID, @REQUESTID, @REQUISITIONAMOUNT, @REQUISITIONDATE, @REQUISITIONDEPARTID, @REQUISITIONPERSONID, @STATE, @STOREROOMID,@REQUESTTYPE,@BATCHSERIAL)";
                            sqlStructItem.ParamFields = new ParamField[14];
                            sqlStructItem.ParamFields[0] = new ParamField("@DESINFECTIONPRICE", "DESINFECTIONPRICE");
                            sqlStructItem.ParamFields[1] = new ParamField("@MONEY", "MONEY");
                            sqlStructItem.ParamFields[2] = new ParamField("@PACKAGEID", "PACKAGEID");
                            sqlStructItem.ParamFields[3] = new ParamField("@PROVIDEPRICE", "PROVIDEPRICE");
                            sqlStructItem.ParamFields[4] = new ParamField("@REQUESTDETAILID", "REQUESTDETAILID");
                            sqlStructItem.ParamFields[5] = new ParamField("@REQUESTID", "REQUESTID");
                            sqlStructItem.ParamFields[6] = new ParamField("@REQUISITIONAMOUNT", "REQUISITIONAMOUNT");
                            sqlStructItem.ParamFields[7] = new ParamField("@REQUISITIONDATE", "REQUISITIONDATE");
                            sqlStructItem.ParamFields[8] = new ParamField("@REQUISITIONDEPARTID", "REQUISITIONDEPARTID");
                            sqlStructItem.ParamFields[9] = new ParamField("@REQUISITIONPERSONID", "REQUISITIONPERSONID");
                            sqlStructItem.ParamFields[10] = new ParamField("@STATE", "STATE");
                            sqlStructItem.ParamFields[11] = new ParamField("@STOREROOMID", "STOREROOMID");
                            sqlStructItem.ParamFields[12] = new ParamField("@REQUESTTYPE", "REQUESTTYPE");
                            sqlStructItem.ParamFields[13] = new ParamField("@BATCHSERIAL", "BATCHSERIAL");
                            result = data.ExecuteNonQuery(row, sqlStructItem);
                            if (0 == result)
                            {
                                throw (new Exception("数据插入失败!"));
                            }
                            break;
                    }
                }
            }
            catch (Exception er)
            {
                throw er;
            }
        }
        /// <summary>
        /// 删除物资请领
        /// </summary>
        /// <param name="entityData">物资请领</param>
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStructItem = new SqlStruct();
                // Deletes one line per row by its two key columns; rows are not filtered by
                // RowState, so every row in the first table is treated as a line to remove.
                sqlStructItem.SqlString = "DELETE FROM PRS_PACKAGEREQUEST  where REQUESTID=@REQUESTID and REQUESTDETAILID=@REQUESTDETAILID  ";
                sqlStructItem.ParamFields = new ParamField[2];
                sqlStructItem.ParamFields[0] = new ParamField("@REQUESTID", "REQUESTID");
                sqlStructItem.ParamFields[1] = new ParamField("@REQUESTDETAILID", "REQUESTDETAILID");
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    // The count is ignored, so a row whose key no longer exists in the table
                    // passes without error.
                    data.ExecuteNonQuery(row, sqlStructItem);
                }
            }
            catch (Exception er)
            {
                throw er;
            }
        }

        #region FindByPrimaryKey
        /// <summary>
        /// 物资请领 主键查找
        /// </summary>
        /// <param name="KeyValue">主键值列表,依次为请领单号和明细号</param>
        /// <returns>物资请领列表</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            string strSql = "";
            try
            {
                strSql = "SELECT * from PRS_PACKAGEREQUEST WHERE REQUESTID=@REQUESTID AND REQUESTDETAILID=@REQUESTDETAILID";
                QueryParameterCollection parms = new QueryParameterCollection(2);
                // KeyValue needs at least two entries: index 0 is bound as the request number and
                // index 1 as the detail number, and a shorter list throws before any query runs.
                parms.Add("@REQUESTID", KeyValue[0]);
                parms.Add("@REQUESTDETAILID", KeyValue[1]);
                DataSet ds = new DataSet();
                // The filled table is named PRS_PACKAGEREQUEST, so callers can find it by that
                // name as well as by index 0.
                data.ExecuteDataset(strSql, parms, ds, "PRS_PACKAGEREQUEST");
                return ds;
            }
            catch (Exception er)
            {
                throw er;
            }
        }
        #endregion

        #region FindByPrimaryKey
        /// <summary>
        /// 物资请领 主键查找
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>物资请领列表</returns>

        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            try
            {
                // Matches on REQUESTID only, so every detail line of the request is returned. An
                // ArrayList argument binds to the two-key overload instead, since C# picks the
                // more specific parameter type.
                string strSql = "SELECT * FROM PRS_PACKAGEREQUEST  WHERE  REQUESTID=@REQUESTID";
                QueryParameterCollection parms = new QueryParameterCollection(2);
                parms.Add("@REQUESTID", strKeyValue);
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql, parms, ds, "PRS_PACKAGEREQUEST");
                return ds;
            }
            catch (Exception er)
            {
                throw er;
            }
        }
        #endregion

        /// <summary>
        /// 物资请领 查找全部
        /// </summary>
        /// <returns>物资请领列表</returns>
        public DataSet FindAll()
        {
            try
            {
                string strSql = "";
                DataSet ds = new DataSet();
                // No filter and no ORDER BY: the whole table is loaded, in whatever order the
                // database returns it.
                strSql = "SELECT * from PRS_PACKAGEREQUEST";
                data.ExecuteDataset(strSql, ds, "PRS_PACKAGEREQUEST");
                return ds;
            }
            catch (Exception er)
            {
                throw er;
            }
        }

        #region DeleteByPrimaryKey
        /// <summary>
        /// 物资请领 主键删除
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        public void DeleteByPrimaryKey(object strKeyValue)
        {
            try
            {
                // The single value is the request number, as in FindByPrimaryKey(object): every line
                // of the request is deleted.
                string strSql = "Delete FROM PRS_PACKAGEREQUEST  WHERE  REQUESTID=@REQUESTID";
                QueryParameterCollection parms = new QueryParameterCollection(1);
                parms.Add("@REQUESTID", strKeyValue);
                // The count is not checked, so a request number with no lines deletes nothing and
                // raises no error, unlike UpdataRequisitionNoState.
                data.ExecuteNonQuery(strSql, parms);
            }
            catch (Exception er)
            {
                throw er;
            }
        }
        #endregion

        /// <summary>
        /// 根据HISDemo中PRS_PACKAGEREQUEST表的REQUISITIONDEPARTID查找出跟他相关的数据集
        /// </summary>
        /// <param name="officeID">科室编码</param>
        /// <param name="verified">是否审核</param>
        /// <returns>物资请领列表</returns>
        public DataSet FindInvoiceInfobyOfficeID(string officeID, bool verified)
        {
            string sqlStr = string.Empty;
            DataSet ds = new DataSet();
            try
            {
                // DISTINCT over these three columns gives one row per request as long as its lines
                // agree on type and date; a request whose lines differ in either appears once per
                // distinct combination.
                sqlStr =
                    "SELECT DISTINCT A.REQUESTID,A.REQUESTTYPE,A.REQUISITIONDATE FROM PRS_PACKAGEREQUEST A WHERE A.REQUISITIONDEPARTID = :OFFICEID";
                // true keeps STATE = 1 rows, highest REQUESTID first; false keeps STATE = 0 rows
                // with no ORDER BY. A STATE value other than 0 or 1 is returned by neither branch.
                if (verified)
                    sqlStr += " AND A.STATE = 1 ORDER BY REQUESTID DESC";
                else
                    sqlStr += " AND A.STATE = 0";
                QueryParameterCollection parms = new QueryParameterCollection();
                // From here on the SQL uses colon-prefixed placeholders, and each collection entry
                // must carry exactly the same name as its placeholder.
                parms.Add(":OFFICEID", officeID);
                // No table name is passed here, unlike the lookups that name the table
                // PRS_PACKAGEREQUEST.
                data.ExecuteDataset(sqlStr.ToString(), parms, ds);
                return ds;
            }
            catch (Exception er)
            {
                throw er;
            }
        }
        /// <summary>
        /// 根据物资请领单号查找物资请领信息
        /// </summary>
        /// <param name="requestID">物资请领单号</param>
        /// <returns>返回DataSet</returns>
        public DataSet FindRequestByRequestID(string requestID)
        {
            string strSql = string.Empty;
            DataSet ds = new DataSet();
            try
            {
                // The inner join with the package dictionary adds name, unit, specs, commentary
                // and stop flag; a line whose PACKAGEID has no dictionary record is dropped from
                // the result.
                strSql = " SELECT A.*,B.PACKAGENAME,B.UNIT,B.SPECS,B.COMMENTARY,B.STOPFLAG FROM PRS_PACKAGEREQUEST A,PRS_PACKAGEDICTIONARY_RECORD B  WHERE A.REQUESTID=:REQUESTID AND A.PACKAGEID = B.PACKAGEID ";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add(":REQUESTID", requestID);
                data.ExecuteDataset(strSql.ToString(), parms, ds);
                return ds;
            }
            catch (Exception er)
            {

                throw er;
            }
        }

        /// <summary>
        /// 根据物资请领单号查找物资请领信息
        /// </summary>
        /// <param name="requestID">物资请领单号</param>
        /// <returns>返回DataSet</returns>
        public DataSet FindRequestByRequestIDStopFlagFalse(string requestID)
        {
            string strSql = string.Empty;
            DataSet ds = new DataSet();
            try
            {
                // Same as FindRequestByRequestID with B.STOPFLAG = 0 added, so lines whose package
                // has any other STOPFLAG value are also left out.
                strSql = " SELECT A.*,B.PACKAGENAME,B.UNIT,B.SPECS,B.COMMENTARY,B.STOPFLAG FROM PRS_PACKAGEREQUEST A,PRS_PACKAGEDICTIONARY_RECORD B  WHERE A.REQUESTID=:REQUESTID AND A.PACKAGEID = B.PACKAGEID AND B.STOPFLAG=0";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add(":REQUESTID", requestID);
                data.ExecuteDataset(strSql.ToString(), parms, ds);
                return ds;
            }
            catch (Exception er)
            {

                throw er;
            }
        }
        /// <summary>
        /// 查找请领单信息
        /// </summary>
        /// <param name="storeroomId">库房编码</param>
        /// <param name="requestType">请领类型</param>
        /// <returns>请求清单</returns>
        public DataSet FindRequestList(string storeroomId, int requestType)
        {
            string strSql = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection parms = new QueryParameterCollection();
            try
            {
                // T_OFFICE is joined twice: A gives the storeroom name, aliased STOREROOM, and B
                // gives the requesting department's name as OFFICE. Only STATE = 1 rows of the
                // given storeroom and request type are listed, latest AUDITINGTIME first.
                // AUDITINGTIME is in the DISTINCT list, so a request whose lines carry different
                // audit times appears once per distinct time.
                strSql =
                    "SELECT DISTINCT P.REQUESTID,P.STOREROOMID,P.REQUISITIONDEPARTID,A.OFFICE  STOREROOM,B.OFFICE,P.REQUESTTYPE,P.AUDITINGTIME FROM PRS_PACKAGEREQUEST P,T_OFFICE A,T_OFFICE  B WHERE P.STOREROOMID = A.OFFICEID AND P.REQUISITIONDEPARTID = B.OFFICEID AND P.STOREROOMID = :STOREROOMID AND P.REQUESTTYPE = :REQUESTTYPE AND STATE = 1 ORDER BY P.AUDITINGTIME DESC";
                parms.Add(":STOREROOMID", storeroomId);
                parms.Add(":REQUESTTYPE", requestType);

                data.ExecuteDataset(strSql, parms, ds);
                return ds;
            }
            catch (Exception er)
            {

                // Any failure, including a failing query, reaches the caller as a LogonException
                // carrying the original message, with the original exception as its inner
                // exception.
                throw (new LogonException(er.Message, er));
            }
        }

        /// <summary>
        /// 根据请领单号更新请领状态
        /// </summary>
        /// <param name="requisitionNo">请领单号</param>
        /// <param name="state">请领状态</param>
        public void UpdataRequisitionNoState(string requisitionNo, int state)
        {
            try
            {
                string strSql = "";
                int result = 0;
                QueryParameterCollection parms = new QueryParameterCollection();
                // Sets the state on every line of the form at once; a request number with no lines
                // raises an error.
                strSql = "UPDATE PRS_PACKAGEREQUEST SET STATE=:STATE WHERE REQUESTID=:REQUISITIONNO";
                parms.Add(":STATE", state);
                parms.Add(":REQUISITIONNO", requisitionNo);
                result = data.ExecuteNonQuery(strSql, parms);
                // The zero-count exception is thrown inside the try, so the catch below wraps it
                // too: the caller gets a LogonException whose inner exception holds the
                // update-failed message.
                if (0 == result)
                {
                    throw (new Exception("数据更新失败！"));
                }
            }
            catch (Exception er)
            {
                throw new LogonException(er.Message, er);
            }

        }

        /// <summary>
        /// 审核数据
        /// </summary>
        /// <param name="entityData"></param>
        public void AuditingData(DataSet entityData)
        {
            try
            {
                int result = 0;
                SqlStruct sqlStructItem = new SqlStruct();
                // Writes only the auditor, audit time and state of each line, matched on both key
                // columns; the row's other columns are not sent.
                sqlStructItem.SqlString = "UPDATE PRS_PACKAGEREQUEST SET AUDITINGPERSONID=@AUDITINGPERSONID,AUDITINGTIME=@AUDITINGTIME,STATE=@STATE WHERE REQUESTID=@REQUESTID AND REQUESTDETAILID=@REQUESTDETAILID";
                sqlStructItem.ParamFields = new ParamField[5];
                sqlStructItem.ParamFields[0] = new ParamField("@AUDITINGPERSONID", "AUDITINGPERSONID");
                sqlStructItem.ParamFields[1] = new ParamField("@AUDITINGTIME", "AUDITINGTIME");
                sqlStructItem.ParamFields[2] = new ParamField("@STATE", "STATE");
                sqlStructItem.ParamFields[3] = new ParamField("@REQUESTID", "REQUESTID");
                sqlStructItem.ParamFields[4] = new ParamField("@REQUESTDETAILID", "REQUESTDETAILID");

                // Every row of the first table is sent whatever its RowState. With two rows, where
                // the first matches a line and the second's key matches none, the first update has
                // already run when the second returns 0 and the exception ends the loop.
                foreach (DataRow row in entityData.Tables[0].Rows)
                {
                    result = data.ExecuteNonQuery(row, sqlStructItem);
                    if (0 == result)
                    {
                        throw (new Exception("数据更新失败！"));
                    }
                }
            }
            catch (Exception er)
            {
                throw er;
            }
        }

        /// <summary>
        /// 根据请领单号查找请领信息
        /// </summary>
        /// <param name="requestId">请领单号</param>
        /// <param name="requestState">请领状态(0-未审核，1-已审核)</param>
        /// <returns></returns>
        public DataSet FindRequestInfo(string requestID, int requestState)
        {
            string strSql = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection parms = new QueryParameterCollection();
            try
            {
                // Unaudited forms have no auditor to join, so the operator name and code columns
                // come back as NULL to keep the same column set.
                if (0 == requestState)
                {
                    // Only exactly 0 selects this query; any other requestState, not just 1, falls
                    // to the audited query below. Both queries sort by package name.
                    strSql =
                        "SELECT A.*,B.PACKAGENAME,B.UNIT,B.SPECS,B.COMMENTARY,NULL OPERATORNAME,NULL CODENO,TA.OFFICE  STOREROOM,TB.OFFICE  REQUISITIONDEPART FROM PRS_PACKAGEREQUEST A,PRS_PACKAGEDICTIONARY_RECORD B,T_OFFICE  TA,T_OFFICE  TB WHERE A.REQUESTID = :REQUESTID AND A.PACKAGEID = B.PACKAGEID AND A.STOREROOMID = TA.OFFICEID AND A.REQUISITIONDEPARTID = TB.OFFICEID ORDER BY B.PACKAGENAME";

                }
                else
                {
                    // Inner join on the auditor: lines whose AUDITINGPERSONID has no matching
                    // T_OPERATOR row are left out.
                    strSql =
                        "SELECT A.*,B.PACKAGENAME,B.UNIT,B.SPECS,B.COMMENTARY,TP.OPERATORNAME,TP.CODENO,TA.OFFICE  STOREROOM,TB.OFFICE  REQUISITIONDEPART FROM PRS_PACKAGEREQUEST A,PRS_PACKAGEDICTIONARY_RECORD B,T_OPERATOR  TP,T_OFFICE  TA,T_OFFICE  TB WHERE A.REQUESTID = :REQUESTID AND A.PACKAGEID = B.PACKAGEID AND A.AUDITINGPERSONID = TP.OPERATORID AND A.STOREROOMID = TA.OFFICEID AND A.REQUISITIONDEPARTID = TB.OFFICEID ORDER BY B.PACKAGENAME";

                }
                // Both queries use the same :REQUESTID placeholder, so the parameter is added once
                // after the branch.
                parms.Add(":REQUESTID", requestID);
                data.ExecuteDataset(strSql, parms, ds);
                return ds;
            }
            catch (Exception er)
            {
                throw er;
            }
        }
        /// <summary>
        /// 出库使用 门诊药房配药 出库出库单打印批次信息
        /// </summary>
        /// <param name="requestId">出入库单号</param>
        /// <returns></returns>
        public DataSet FindRequestInfo(string requestID)
        {
            string strSql = string.Empty;
            DataSet ds = new DataSet();
            QueryParameterCollection parms = new QueryParameterCollection();
            try
            {

                // Joins the requesting department's batch stock on package and BATCHSERIAL; lines
                // without a matching stock row are left out.
                strSql =
                    "SELECT A.*,B.PACKAGENAME,B.UNIT,B.SPECS,B.COMMENTARY,C.AMOUNT,C.VALIDITYDATE FROM PRS_PACKAGEREQUEST A,PRS_PACKAGEDICTIONARY_RECORD B,PRS_PACKAGELISTSTORAGE C WHERE A.REQUESTID = :REQUESTID AND A.PACKAGEID = B.PACKAGEID AND A.REQUISITIONDEPARTID = C.OFFICEID AND A.PACKAGEID = C.PACKAGEID AND A.BATCHSERIAL = C.BATCHSERIAL ORDER BY A.REQUESTDETAILID ";
                parms.Add(":REQUESTID", requestID);
                // Rows come back in REQUESTDETAILID order; a line that matches several stock rows
                // with the same office, package and batch appears once per match, each time with
                // that stock row's AMOUNT and VALIDITYDATE.
                data.ExecuteDataset(strSql, parms, ds);
                return ds;
            }
            catch (Exception er)
            {
                throw er;
            }
        }
    }
}
