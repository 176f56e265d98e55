/*
 * Reads and writes PER_FORMS_HEAD rows, keyed by FORMSID plus SERIALNO, through the IDataAccess
 * held in the data field. Only the constructor that takes an IDataAccess sets that field.
 * insertEntity, updateEntity and deleteEntity walk the "PER_FORMS_HEAD" table of a DataSet and
 * pair each SQL parameter with a row column through SqlStruct and ParamField. updateEntity chooses
 * update, insert or delete from each row's RowState. The other methods run single parameterised
 * statements: key lookups, the largest serial number, bonus-month updates and an amount sum over
 * two charge-detail tables. Errors raised in the try blocks reach the caller as LogonException
 * carrying the original message.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using EntityData.His.Performance;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;


namespace EntityDAO.His.Performance
{
	/// <summary>
	/// 公式计算定义，FormsHeadDAO 的摘要说明。
	/// </summary>
    public class FormsHeadDAO : IEntityDAO
    {
        /// <summary>
        /// Shared by every method. It is never assigned after construction, so an instance built
        /// with the parameterless constructor has nothing to run statements on.
        /// </summary>
        IDataAccess data;
        #region 构造函数
        public FormsHeadDAO()
        {

        }
        /// <summary>
        /// Keeps the supplied data access for all later calls.
        /// </summary>
        public FormsHeadDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion

        #region 公用方法

        #region 新增 修改 删除
        public void insertEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStructInsert = new SqlStruct();
                sqlStructInsert.SqlString = "INSERT INTO PER_FORMS_HEAD (FORMSID,SERIALNO,FORMSNAME,FORMSHEAD,ENCOURAGEMENTCHARGE,ENCOURAGEMENTPOR,ACCOUNTTYPE,DISABLED,STICKDATE,EXPCODE,INPUTCODE,PYCODE,WBCODE) values (@FORMSID,@SERIALNO,@FORMSNAME,@FORMSHEAD,@ENCOURAGEMENTCHARGE,@ENCOURAGEMENTPOR,@ACCOUNTTYPE,@DISABLED,@STICKDATE,@EXPCODE,@INPUTCODE,@PYCODE,@WBCODE) ";
                // Each ParamField pairs a statement parameter with the row column of the same
                // name; the insert binds all thirteen columns.
                sqlStructInsert.ParamFields = new ParamField[]{
																 	new ParamField("@FORMSID","FORMSID"),
																   new ParamField("@SERIALNO","SERIALNO"),
																   new ParamField("@FORMSNAME","FORMSNAME"),
																   new ParamField("@FORMSHEAD","FORMSHEAD"),
																   new ParamField("@ENCOURAGEMENTCHARGE","ENCOURAGEMENTCHARGE"),
																   new ParamField("@ENCOURAGEMENTPOR","ENCOURAGEMENTPOR"),
																   new ParamField("@ACCOUNTTYPE","ACCOUNTTYPE"),
																   new ParamField("@DISABLED","DISABLED"),
																   new ParamField("@STICKDATE","STICKDATE"),
                                                                   new ParamField("@EXPCODE","EXPCODE"),
                                                                   new ParamField("@INPUTCODE","INPUTCODE"),
                                                                   new ParamField("@PYCODE","PYCODE"),
                                                                   new ParamField("@WBCODE","WBCODE")
                                                               };
                // Every row in the table is inserted whatever its RowState. If the DataSet has no
                // table of that name, Tables returns null, the Rows access throws, and the catch
                // wraps that error.
                foreach (DataRow item in entityData.Tables["PER_FORMS_HEAD"].Rows)
                {
                    // The affected-row count is ignored here, unlike in updateEntity.
                    data.ExecuteNonQuery(item, sqlStructInsert);
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public void updateEntity(DataSet entityData)
        {
            try
            {


                #region 基础数据表维护(更新)
                SqlStruct sqlStructUpdate = new SqlStruct();
                // The WHERE clause matches on the same FORMSID and SERIALNO parameters that SET
                // writes, so the key columns are written back with the values the row supplies.
                sqlStructUpdate.SqlString = "UPDATE PER_FORMS_HEAD SET FORMSID=@FORMSID,SERIALNO=@SERIALNO,FORMSNAME=@FORMSNAME,FORMSHEAD=@FORMSHEAD,ENCOURAGEMENTCHARGE=@ENCOURAGEMENTCHARGE,ENCOURAGEMENTPOR=@ENCOURAGEMENTPOR,ACCOUNTTYPE=@ACCOUNTTYPE,DISABLED=@DISABLED,STICKDATE=@STICKDATE,EXPCODE=@EXPCODE,INPUTCODE=@INPUTCODE,PYCODE=@PYCODE,WBCODE=@WBCODE WHERE FORMSID=@FORMSID AND SERIALNO=@SERIALNO ";
                sqlStructUpdate.ParamFields = new ParamField[]{  new ParamField("@FORMSID","FORMSID"),
																   new ParamField("@SERIALNO","SERIALNO"),
																   new ParamField("@FORMSNAME","FORMSNAME"),
																   new ParamField("@FORMSHEAD","FORMSHEAD"),
																   new ParamField("@ENCOURAGEMENTCHARGE","ENCOURAGEMENTCHARGE"),
																   new ParamField("@ENCOURAGEMENTPOR","ENCOURAGEMENTPOR"),
																   new ParamField("@ACCOUNTTYPE","ACCOUNTTYPE"),
																   new ParamField("@DISABLED","DISABLED"),
																   new ParamField("@STICKDATE","STICKDATE"),
                                                                   new ParamField("@EXPCODE","EXPCODE"),
                                                                   new ParamField("@INPUTCODE","INPUTCODE"),
                                                                   new ParamField("@PYCODE","PYCODE"),
                                                                   new ParamField("@WBCODE","WBCODE")
                                                               };



                string strOther = "";
                int i = 0;
                int ires;
                foreach (DataRow item in entityData.Tables["PER_FORMS_HEAD"].Rows)
                {
                    // Builds a trace that goes into the error messages. i is never changed from 0,
                    // so after a Modified row and then an Added row the trace reads
                    // "Modified0SSAdded0SS".
                    strOther = strOther + item.RowState.ToString() + i.ToString() + "SS";
                    #region update
                    // The three RowState checks are independent. Unchanged and Detached rows match
                    // none of them and are skipped.
                    if (item.RowState == DataRowState.Modified)
                    {
                        ires = data.ExecuteNonQuery(item, sqlStructUpdate);
                        // If no record matched the key, the method aborts. Rows already written
                        // earlier in the loop are not undone here. The inner LogonException is
                        // caught below and wrapped again, so the caller sees it as the inner
                        // exception.
                        if (ires == 0)
                        {
                            throw new LogonException("维护方案明细信息没有更新成功UPDATE--" + strOther);
                        }
                    }
                    #endregion

                    #region insert
                    if (item.RowState == DataRowState.Added)
                    {
                        SqlStruct sqlStructAdd = new SqlStruct();
                        sqlStructAdd.SqlString = "INSERT INTO PER_FORMS_HEAD (FORMSID,SERIALNO,FORMSNAME,FORMSHEAD,ENCOURAGEMENTCHARGE,ENCOURAGEMENTPOR,ACCOUNTTYPE,DISABLED,STICKDATE,EXPCODE,INPUTCODE,PYCODE,WBCODE) VALUES (@FORMSID,@SERIALNO,@FORMSNAME,@FORMSHEAD,@ENCOURAGEMENTCHARGE,@ENCOURAGEMENTPOR,@ACCOUNTTYPE,@DISABLED,@STICKDATE,@EXPCODE,@INPUTCODE,@PYCODE,@WBCODE) ";
                        // The insert reuses the update's parameter list, so both statements bind
                        // the same thirteen columns.
                        sqlStructAdd.ParamFields = sqlStructUpdate.ParamFields;
                        ires = data.ExecuteNonQuery(item, sqlStructAdd);
                        if (ires == 0)
                        {
                            throw new LogonException("维护方案明细信息没有更新成功INSERT--" + strOther);
                        }
                    }
                    #endregion
                    #region delete
                    if (item.RowState == DataRowState.Deleted)
                    {
                        SqlStruct sqlStructDelete = new SqlStruct();
                        sqlStructDelete.SqlString = "DELETE FROM PER_FORMS_HEAD WHERE  FORMSID=@FORMSID AND SERIALNO=@SERIALNO";
                        // A Deleted row's current values cannot be read in ADO.NET. RejectChanges
                        // restores the row's original values, and the key parameters are read from
                        // those values. After this call the in-memory row is Unchanged rather than
                        // Deleted.
                        item.RejectChanges();
                        sqlStructDelete.ParamFields = new ParamField[]{
																   new ParamField("@FORMSID","FORMSID"),
                                                                   new ParamField("@SERIALNO","SERIALNO")
                                                               };
                        // Only FORMSID and SERIALNO are bound for the delete.
                        ires = data.ExecuteNonQuery(item, sqlStructDelete);
                        if (ires == 0)
                        {
                            throw new LogonException("维护方案明细信息没有更新成功DELETE--" + strOther);
                        }
                    }
                    #endregion
                }
                #endregion

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        public void deleteEntity(DataSet entityData)
        {
            try
            {
                SqlStruct sqlStructDelete = new SqlStruct();
                sqlStructDelete.SqlString = "DELETE FROM PER_FORMS_HEAD WHERE  FORMSID=@FORMSID AND SERIALNO=@SERIALNO ";
                sqlStructDelete.ParamFields = new ParamField[]{	new ParamField("@FORMSID","FORMSID"),
                                                                   new ParamField("@SERIALNO","SERIALNO") 
                                                               };
                // Deletes every row of the table by key, whatever its RowState. A delete that
                // matches nothing is not reported.
                foreach (DataRow item in entityData.Tables["PER_FORMS_HEAD"].Rows)
                {
                    data.ExecuteNonQuery(item, sqlStructDelete);
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #endregion
        #region 以主键查询方法
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            try
            {
                SqlStruct sqlStructSelect = new SqlStruct();
                string strSql = "";
                QueryParameterCollection queryParameter;
                // The result fills a FormsHeadData DataSet under the table name "PER_FORMS_HEAD".
                FormsHeadData queryData = new FormsHeadData();

                strSql = "SELECT * FROM PER_FORMS_HEAD WHERE FORMSID=@FORMSID AND SERIALNO=@SERIALNO ";
                queryParameter = new QueryParameterCollection(1);
                queryParameter.Add("@FORMSID", strKeyValue);
                // The single key value is bound to both FORMSID and SERIALNO. A row is found only
                // when both columns equal that same value.
                queryParameter.Add("@SERIALNO", strKeyValue);
                data.ExecuteDataset(strSql, queryParameter, queryData, "PER_FORMS_HEAD");
                return queryData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 查询所有数据
        /// <summary>
        /// 查询所有数据
        /// </summary>
        /// <returns>返回系统基础数据信息对象</returns>
        public DataSet FindAll()
        {
            try
            {
                DataSet dsSelect = new DataSet();
                // Rows come back grouped by FORMSID, with serial numbers ascending within each
                // group.
                string strSql = "SELECT * FROM PER_FORMS_HEAD ORDER BY FORMSID,SERIALNO";
                data.ExecuteDataset(strSql, dsSelect,
                                    "PER_FORMS_HEAD");
                return dsSelect;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        #endregion
        #region  业务自定义函数
        /// <summary>
        /// 获取当前方案的最大顺序号
        /// </summary>
        /// <param name="expCode">公式代码</param>
        public string FindSerialMax(string expCode)
        {
            try
            {
                string strSql = "";
                string serialMax = "";
                QueryParameterCollection paras = new QueryParameterCollection();
                // Takes the highest SERIALNO within one FORMSID. The expCode argument is what gets
                // bound to FORMSID.
                strSql = "SELECT MAX(SERIALNO) FROM PER_FORMS_HEAD WHERE FORMSID=@FORMSID";
                paras.Add("@FORMSID", expCode);
                // The scalar is returned as text, so callers must parse it themselves.
                serialMax = data.ExecuteScalar(strSql, paras).ToString();
                return serialMax;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除当前方案
        /// </summary>
        public void DeleteFormsHeadInfo(string formsId, string serialNo)
        {
            try
            {
                int ires = 0;
                string strSql = "";
                QueryParameterCollection paras = new QueryParameterCollection();
                strSql = "DELETE FROM PER_FORMS_HEAD WHERE FORMSID=@FORMSID AND SERIALNO=@SERIALNO ";
                paras.Add("@FORMSID", formsId);
                paras.Add("@SERIALNO", serialNo);
                ires = data.ExecuteNonQuery(strSql, paras);
                // A delete that matches no record is treated as an error. The catch below wraps it
                // again, so its message is nested inside the outer exception.
                if (ires == 0)
                {
                    throw new LogonException("删除没有成功");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询所有指标的公式
        /// </summary>
        /// <returns>返回系统基础数据信息对象</returns>
        public DataSet FindFormsAll(Object strKeyValue)
        {
            try
            {
                SqlStruct sqlStructSelect = new SqlStruct();
                string strSql = "";
                QueryParameterCollection queryParameter;
                FormsHeadData queryData = new FormsHeadData();

                // Joins the title table on FORMSID and keeps only head rows whose STOPFLAG is 0.
                // The key value is bound to FORMSID only.
                strSql = "SELECT H.*,T.FORMSNAME FROM PER_FORMS_HEAD H,PER_FORMS_TITLE T WHERE H.FORMSID=@FORMSID AND H.FORMSID=T.FORMSID AND H.STOPFLAG=0 ";
                queryParameter = new QueryParameterCollection(1);
                queryParameter.Add("@FORMSID", strKeyValue);
                data.ExecuteDataset(strSql, queryParameter, queryData, "PER_FORMS_HEAD");
                return queryData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据公式ID查询其他公式
        /// </summary>
        public DataSet FindFormsAccountAll(Object strKeyValue, string state)
        {
            try
            {
                SqlStruct sqlStructSelect = new SqlStruct();
                string strSql = "";
                QueryParameterCollection queryParameter;
                FormsHeadData queryData = new FormsHeadData();

                // The left outer join keeps head rows that have no matching expression; for those
                // rows EXPNAME, EXPDETAIL and EXPCLASS are null. Only rows with DISABLED '0' are
                // returned. strKeyValue filters FORMSNAME, and state filters ACCOUNTTYPE.
                strSql = "SELECT PER_FORMS_HEAD.*,PER_EXPRESSIONS.EXPNAME,PER_EXPRESSIONS.EXPDETAIL,PER_EXPRESSIONS.EXPCLASS FROM PER_FORMS_HEAD left outer join  PER_EXPRESSIONS on PER_FORMS_HEAD.EXPCODE=PER_EXPRESSIONS.EXPCODE WHERE PER_FORMS_HEAD.DISABLED='0' AND PER_FORMS_HEAD.FORMSNAME=@FORMSNAME AND PER_FORMS_HEAD.ACCOUNTTYPE=@ACCOUNTTYPE";
                queryParameter = new QueryParameterCollection(2);
                queryParameter.Add("@FORMSNAME", strKeyValue);
                queryParameter.Add("@ACCOUNTTYPE", state);
                data.ExecuteDataset(strSql, queryParameter, queryData, "PER_FORMS_HEAD");
                return queryData;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 修改当前绩效考核月份
        /// </summary>
        public void updateBonusMonth(string formsName, string formsHead, string bonusMonth)
        {
            try
            {
                int ires = 0;
                string strSql = "";
                QueryParameterCollection paras = new QueryParameterCollection(3);
                // Sets BONUSMONTH on every row that has this forms name and head. If no row
                // matches, an exception is thrown.
                strSql = "UPDATE  PER_FORMS_HEAD SET BONUSMONTH=@BONUSMONTH WHERE FORMSNAME=@FORMSNAME AND FORMSHEAD=@FORMSHEAD ";
                paras.Add("@FORMSNAME", formsName);
                paras.Add("@FORMSHEAD", formsHead);
                paras.Add("@BONUSMONTH", bonusMonth);
                ires = data.ExecuteNonQuery(strSql, paras);
                if (ires == 0)
                {
                    throw new LogonException("当前绩效考核月份更新没有成功");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 修改当前绩效考核月份
        /// </summary>
        public void updateBonusMonth(string formsName, string bonusMonth)
        {
            try
            {

                int ires = 0;
                string strSql = "";
                QueryParameterCollection paras = new QueryParameterCollection(2);
                // Unlike the three-argument overload, this one updates every head row that has
                // this forms name, whatever its head.
                strSql = "UPDATE  PER_FORMS_HEAD SET BONUSMONTH=@BONUSMONTH WHERE FORMSNAME=@FORMSNAME ";
                paras.Add("@FORMSNAME", formsName);
                paras.Add("@BONUSMONTH", bonusMonth);
                ires = data.ExecuteNonQuery(strSql, paras);
                if (ires == 0)
                {
                    throw new LogonException("当前绩效考核月份更新没有成功");
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 求护理时长
        /// </summary>
        public string FindNuresingSum(string startDaste, string endDate, string itemName, string office)
        {
            string sum = "";
            try
            {
                // Sums AMOUNT from H_LEAVEHOSCHARGE_DETAIL and H_INHOSCHARGE_DETAIL. Both are
                // restricted to the half-open range OCCURDATE >= start and < end, the office named
                // by @OFFICE, and the summary named by @SUMMARY. UNION ALL keeps both partial sums
                // even when they are equal, and the outer SUM adds them, so 12.5 and 7.5 give 20.
                // SQL SUM skips NULL, so a table with no matching rows does not cancel the other's
                // total.
                string strSql = " SELECT SUM(AA.AMOUNT)  FROM (SELECT SUM(A.AMOUNT) AMOUNT FROM H_LEAVEHOSCHARGE_DETAIL A,D_SUMMARY_INFO B,T_OFFICE C   WHERE A.ITEMID = B.ITEMID  AND A.EXECOFFICEID = C.OFFICEID AND A.OCCURDATE >=@OCCURDATE1 AND A.OCCURDATE < @OCCURDATE2 AND C.OFFICE = @OFFICE AND B.SUMMARY=@SUMMARY  UNION ALL  SELECT SUM(A.AMOUNT) AMOUNT  FROM H_INHOSCHARGE_DETAIL  A,D_SUMMARY_INFO B,T_OFFICE C    WHERE A.ITEMID = B.ITEMID  AND A.EXECOFFICEID = C.OFFICEID AND A.OCCURDATE >=@OCCURDATE1 AND A.OCCURDATE < @OCCURDATE2 AND C.OFFICE = @OFFICE AND B.SUMMARY=@SUMMARY) AA ";
                QueryParameterCollection paras = new QueryParameterCollection(4);
                paras.Add("@OCCURDATE1", startDaste);
                paras.Add("@OCCURDATE2", endDate);
                paras.Add("@SUMMARY", itemName);
                paras.Add("@OFFICE", office);
                // The total is returned as text; the sum variable's initial value is never
                // returned.
                sum = data.ExecuteScalar(strSql, paras).ToString();
                return sum;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        public DataSet FindFormsHeadAllByFormsID(int formsID)
        {
            string strSql = "SELECT * FROM PER_FORMS_HEAD WHERE FORMSID=@FORMSID";
            QueryParameterCollection paras = new QueryParameterCollection(1);
            paras.Add("@FORMSID", formsID);
            DataSet ds;
            try{
                // Uses the ExecuteDataset overload that returns a new DataSet rather than filling
                // one passed in.
                ds = data.ExecuteDataset(strSql, paras);

            }catch(Exception e){
                throw new LogonException(e.Message, e);
            }
            // This line is reached only when the query succeeded, because any failure above is
            // rethrown.
            return ds;
        }
        #endregion
    }
}
