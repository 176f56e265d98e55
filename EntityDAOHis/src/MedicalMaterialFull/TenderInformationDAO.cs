/*
 * Maps rows of T_TENDERINFORMATION to TenderInformationData objects and back, through an
 * IDataAccess given at construction. Insert, Update and Delete each send one parameterized
 * statement and return what ExecuteNonQuery reports. Every reading overload funnels into a
 * three-argument form that assembles SQL text, opens a reader and turns each row into an object
 * through GetData. GetBySupplyStopDate instead returns a DataSet joining tenders with goods and
 * suppliers. All public methods except the delegating overloads wrap any failure in a
 * LogonException with the original as its inner exception.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using SystemFramework.NewCommon;
using EntityData.His.MedicalMaterialFull;
namespace EntityDAO.His.MedicalMaterialFull
{
    /// <summary>
    /// 文件名：TenderInformationDAO
    /// 文件功能描述：标书信息对象数据操作类
    /// </summary>
    public class TenderInformationDAO
    {
        #region Private Fields
        /// <summary>
        /// This is the only state. Every query method uses it, and it is set once in the
        /// constructor.
        /// </summary>
        private IDataAccess data = null;
        #endregion

        #region Constructors
        public TenderInformationDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion
    
        #region GetData
        /// <summary>
        /// 取得标书信息信息
        /// </summary>
        /// <param name="reader">IDataReader实例</param>
        /// <returns>TenderInformationData对象实例</returns>
        private TenderInformationData GetData(IDataReader reader)
        {
            // Delegates with no action, so only the eleven standard columns are read.
            return this.GetData(reader, null);
        }


        /// <summary>
        /// 取得标书信息信息
        /// </summary>
        /// <param name="reader">IDataReader实例</param>
        /// <param name="action">Action<IDataReader, TenderInformationData>实例 自行处理</param>
        /// <returns>TenderInformationData对象实例</returns>
        private TenderInformationData GetData(IDataReader reader, Action<IDataReader, TenderInformationData> action)
        {
            // Each column is copied only when it is not DBNull. A null column leaves that property
            // at whatever the new TenderInformationData holds. Every column is looked up by name,
            // so a custom query that omits one of the eleven fails on that lookup.
            TenderInformationData info = new TenderInformationData();
            if (reader["TENDERINFONO"] != DBNull.Value)
            {
                info.Tenderinfono = reader["TENDERINFONO"].ToString();
            }
            if (reader["SUPPLIERNO"] != DBNull.Value)
            {
                info.Supplierno = reader["SUPPLIERNO"].ToString();
            }
            if (reader["TENDERCATEGORYNO"] != DBNull.Value)
            {
                info.Tendercategoryno = reader["TENDERCATEGORYNO"].ToString();
            }
            if (reader["GOODSID"] != DBNull.Value)
            {
                info.Goodsid = reader["GOODSID"].ToString();
            }
            if (reader["TENDERDATE"] != DBNull.Value)
            {
                // Date, decimal and integer columns go through Convert. A value that cannot be
                // converted throws, and the caller's catch wraps it.
                info.Tenderdate = Convert.ToDateTime(reader["TENDERDATE"]);
            }
            if (reader["SUPPLYSTARTDATE"] != DBNull.Value)
            {
                info.Supplystartdate = Convert.ToDateTime(reader["SUPPLYSTARTDATE"]);
            }
            if (reader["SUPPLYSTOPDATE"] != DBNull.Value)
            {
                info.Supplystopdate = Convert.ToDateTime(reader["SUPPLYSTOPDATE"]);
            }
            if (reader["SINGLEPRICE"] != DBNull.Value)
            {
                info.Singleprice = Convert.ToDecimal(reader["SINGLEPRICE"]);
            }
            if (reader["STATE"] != DBNull.Value)
            {
                info.State = Convert.ToInt32(reader["STATE"]);
            }
            if (reader["ARCHIVENO"] != DBNull.Value)
            {
                info.Archiveno = reader["ARCHIVENO"].ToString();
            }
            if (reader["REMARKS"] != DBNull.Value)
            {
                info.Remarks = reader["REMARKS"].ToString();
            }

            // The action runs after the standard columns are copied and before AcceptChange. This
            // lets it read extra columns from a custom query, and its assignments are included in
            // that call.
            if (action != null)
            {
                action(reader, info);
            }
            info.AcceptChange();
            return info;
        }
        #endregion

        #region InsertEntity
        /// <summary>
        /// 插入标书信息对象实例
        /// </summary>
        /// <param name="entity">TenderInformationData类型DataSet</param>
        public int Insert(TenderInformationData entity)
        {
            try
            {
                string strSqlText = "INSERT INTO T_TENDERINFORMATION (TENDERINFONO,SUPPLIERNO,TENDERCATEGORYNO,GOODSID,TENDERDATE,SUPPLYSTARTDATE,SUPPLYSTOPDATE,SINGLEPRICE,STATE,ARCHIVENO,REMARKS) VALUES (@TENDERINFONO,@SUPPLIERNO,@TENDERCATEGORYNO,@GOODSID,@TENDERDATE,@SUPPLYSTARTDATE,@SUPPLYSTOPDATE,@SINGLEPRICE,@STATE,@ARCHIVENO,@REMARKS)";

                // All eleven properties are sent, whatever their values, so the inserted row
                // mirrors the entity exactly.
                QueryParameterCollection parms = new QueryParameterCollection();

                parms.Add("@TENDERINFONO", entity.Tenderinfono);
                parms.Add("@SUPPLIERNO", entity.Supplierno);
                parms.Add("@TENDERCATEGORYNO", entity.Tendercategoryno);
                parms.Add("@GOODSID", entity.Goodsid);
                parms.Add("@TENDERDATE", entity.Tenderdate);
                parms.Add("@SUPPLYSTARTDATE", entity.Supplystartdate);
                parms.Add("@SUPPLYSTOPDATE", entity.Supplystopdate);
                parms.Add("@SINGLEPRICE", entity.Singleprice);
                parms.Add("@STATE", entity.State);
                parms.Add("@ARCHIVENO", entity.Archiveno);
                parms.Add("@REMARKS", entity.Remarks);
                return data.ExecuteNonQuery(strSqlText, parms);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    
        #region UpdateEntity
        /// <summary>
        /// 更新标书信息对象实例
        /// </summary>
        /// <param name="entity">TenderInformationData类型DataSet</param>
        public int Update(TenderInformationData entity)
        {
            try
            {
                string strSqlText = "UPDATE T_TENDERINFORMATION SET SUPPLIERNO=@SUPPLIERNO,TENDERCATEGORYNO=@TENDERCATEGORYNO,GOODSID=@GOODSID,TENDERDATE=@TENDERDATE,SUPPLYSTARTDATE=@SUPPLYSTARTDATE,SUPPLYSTOPDATE=@SUPPLYSTOPDATE,SINGLEPRICE=@SINGLEPRICE,STATE=@STATE,ARCHIVENO=@ARCHIVENO,REMARKS=@REMARKS WHERE TENDERINFONO=@TENDERINFONO";

                // Every non-key column is overwritten from the entity. The key is added last,
                // matching its place in the statement. A key with no row updates nothing.
                QueryParameterCollection parms = new QueryParameterCollection();

                parms.Add("@SUPPLIERNO", entity.Supplierno);
                parms.Add("@TENDERCATEGORYNO", entity.Tendercategoryno);
                parms.Add("@GOODSID", entity.Goodsid);
                parms.Add("@TENDERDATE", entity.Tenderdate);
                parms.Add("@SUPPLYSTARTDATE", entity.Supplystartdate);
                parms.Add("@SUPPLYSTOPDATE", entity.Supplystopdate);
                parms.Add("@SINGLEPRICE", entity.Singleprice);
                parms.Add("@STATE", entity.State);
                parms.Add("@ARCHIVENO", entity.Archiveno);
                parms.Add("@REMARKS", entity.Remarks);
                parms.Add("@TENDERINFONO", entity.Tenderinfono);
                return data.ExecuteNonQuery(strSqlText, parms);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region DeleteEntity
        /// <summary>
        /// 删除标书信息对象实例
        /// </summary>
        /// <param name="tenderinfono">对象编码</param>
        public int Delete(string tenderinfono)
        {
            try
            {
                // Deletes by key only. The returned count tells the caller whether a row matched.
                string strSqlText = "DELETE FROM T_TENDERINFORMATION WHERE TENDERINFONO=@TENDERINFONO";

                QueryParameterCollection parms = new QueryParameterCollection();

                parms.Add("@TENDERINFONO", tenderinfono);

                return data.ExecuteNonQuery(strSqlText, parms);
            }
            catch (Exception ex)
            {

                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region GetAll
        /// <summary>
        /// 获取标书信息对象实例
        /// </summary>
        public EntityList<TenderInformationData> GetAll()
        {
            // No ordering and no custom SQL, so the default select of all tenders is used.
            return this.GetAll(null, null);
        }
        /// <summary>
        /// 获取标书信息对象实例
        /// </summary>
        /// <param name="isOrderBy">是否排序 如果是true表示按照上下文文本排序 否则按照上下文文本作为语句查询</param> 
        /// <param name="context">上下文文本</param>
        public EntityList<TenderInformationData> GetAll(bool isOrderBy, string context)
        {
            // The single context string is routed by the flag. For example, GetAll(true,
            // "TENDERDATE DESC") gives "... FROM T_TENDERINFORMATION ORDER BY TENDERDATE DESC",
            // and GetAll(false, text) runs the text as the whole query.
            if (isOrderBy)
            {
                return this.GetAll(context, null);
            }
            else
            {
                return this.GetAll(null, context);
            }
        }

        /// <summary>
        /// 获取标书信息对象实例
        /// </summary>
        /// <param name="orderBy">排序文本</param>
        /// <param name="sqlText">SQL语句</param>
        public EntityList<TenderInformationData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<TenderInformationData> infoes = new EntityList<TenderInformationData>();

                // The orderBy text is inserted as given after " ORDER BY ". Null or empty adds
                // nothing.
                orderBy = String.IsNullOrEmpty(orderBy) ? String.Empty : " ORDER BY " + orderBy;

                // Custom sqlText replaces the default select but must still return all eleven
                // columns, because GetData reads each by name.
                sqlText = String.IsNullOrEmpty(sqlText) ? "SELECT TENDERINFONO,SUPPLIERNO,TENDERCATEGORYNO,GOODSID,TENDERDATE,SUPPLYSTARTDATE,SUPPLYSTOPDATE,SINGLEPRICE,STATE,ARCHIVENO,REMARKS FROM T_TENDERINFORMATION" + orderBy
                    : sqlText + orderBy;

                // The using block closes the reader even when GetData throws. No rows yields an
                // empty list, never null.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        TenderInformationData info = this.GetData(reader);
                        infoes.Add(info);
                    }
                }

                return infoes;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Get
        /// <summary>
        /// 获取标书信息对象实例
        /// </summary>
        /// <param name="whereClause">where语句</param> 
        public EntityList<TenderInformationData> Get(string whereClause)
        {
            // A null or empty whereClause adds no filter, so this then behaves like GetAll().
            return this.Get(whereClause, null, null);
        }

        /// <summary>
        /// 获取标书信息对象实例
        /// </summary>
        /// <param name="whereClause">where语句</param> 
        /// <param name="isOrderBy">是否排序 如果是true表示按照上下文文本排序 否则按照上下文文本作为语句查询</param> 
        /// <param name="context">上下文文本</param>
        public EntityList<TenderInformationData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Routes context to ordering or to custom SQL in the same way as GetAll(bool, string).
            // The where clause is applied in both cases.
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null);
            }
            else
            {
                return this.Get(whereClause, null, context);
            }
        }

        /// <summary>
        /// 获取标书信息对象实例
        /// </summary>
        /// <param name="whereClause">where语句</param> 
        /// <param name="orderBy">排序文本</param>
        /// <param name="sqlText">SQL语句</param>
        public EntityList<TenderInformationData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<TenderInformationData> infoes = new EntityList<TenderInformationData>();

                // The clause text is inserted after " WHERE " as given. For example,
                // Get("STATE=1", "TENDERDATE", null) runs "... FROM T_TENDERINFORMATION WHERE
                // STATE=1 ORDER BY TENDERDATE".
                whereClause = String.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = String.IsNullOrEmpty(orderBy) ? String.Empty : " ORDER BY " + orderBy;

                // With custom sqlText, " WHERE " is still appended, so that text must not already
                // end in its own WHERE clause when whereClause is given.
                sqlText = String.IsNullOrEmpty(sqlText) ? "SELECT TENDERINFONO,SUPPLIERNO,TENDERCATEGORYNO,GOODSID,TENDERDATE,SUPPLYSTARTDATE,SUPPLYSTOPDATE,SINGLEPRICE,STATE,ARCHIVENO,REMARKS FROM T_TENDERINFORMATION" + whereClause + orderBy
                    : sqlText + whereClause + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        TenderInformationData info = this.GetData(reader);
                        infoes.Add(info);
                    }
                }

                return infoes;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region GetByPrimaryKey
        /// <summary>
        /// 获取标书信息对象实例
        /// </summary>
        /// <param name="tenderinfono">对象编码</param>
        public TenderInformationData GetByPrimaryKey(string tenderinfono)
        {
            return this.GetByPrimaryKey(tenderinfono, null);
        }

        /// <summary>
        /// 获取标书信息对象实例
        /// </summary>
        /// <param name="tenderinfono">对象编码</param>
        /// <param name="sqlText">SQL语句</param>
        public TenderInformationData GetByPrimaryKey(string tenderinfono, string sqlText)
        {
            try
            {
                TenderInformationData info = null;

                // The key parameter is always added, so a custom sqlText should refer to
                // @TENDERINFONO.
                sqlText = String.IsNullOrEmpty(sqlText) ? "SELECT TENDERINFONO,SUPPLIERNO,TENDERCATEGORYNO,GOODSID,TENDERDATE,SUPPLYSTARTDATE,SUPPLYSTOPDATE,SINGLEPRICE,STATE,ARCHIVENO,REMARKS FROM T_TENDERINFORMATION WHERE TENDERINFONO=@TENDERINFONO"
                    : sqlText;

                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@TENDERINFONO", tenderinfono);

                using (IDataReader reader = data.ExecuteReader(sqlText, parms))
                {
                    // The loop keeps the last row read. No row leaves info null, and if a custom
                    // query returns several rows, only the last is kept.
                    while (reader.Read())
                    {
                        info = this.GetData(reader);
                    }
                }
                return info;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 方法实现
        public System.Data.DataSet GetBySupplyStopDate(DateTime supplyStopDate)
        {
            try
            {
                DataSet objData = new DataSet();
                // The inner joins drop tenders whose goods or supplier row is missing.
                // SUPPLYSTOPDATE is compared for equality, so the time part of supplyStopDate must
                // match the stored value exactly. All columns of the three tables come back in one
                // table.
                string strSqlText = @"SELECT T_GOODSINFORMATION.*,T_TENDERINFORMATION.*,T_SUPPLIER.* FROM T_GOODSINFORMATION,T_TENDERINFORMATION,T_SUPPLIER where T_GOODSINFORMATION.GOODSID=T_TENDERINFORMATION.GOODSID and T_TENDERINFORMATION.SUPPLIERNO=T_SUPPLIER.SUPPLIERNO and SUPPLYSTOPDATE=@SUPPLYSTOPDATE";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@SUPPLYSTOPDATE", supplyStopDate);
                // The result table is named T_TENDERINFORMATION, and callers read it by that name.
                data.ExecuteDataset(strSqlText, parms, objData, "T_TENDERINFORMATION");
                return objData;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex); ;
            }
        }
        #endregion

    }
}
