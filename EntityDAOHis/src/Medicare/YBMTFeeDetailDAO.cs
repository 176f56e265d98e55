/*
 * Maps the YBMTFEEDETAIL table to YBMTFeeDetailData entities and back, keyed by MTFEEDETAILNO.
 * Writes bind each entity property to a named parameter and return the affected row count. Reads
 * open a data reader and turn each row into an entity through GetData, which the list and key
 * lookups share. The list readers assemble their SQL from optional WHERE text, ORDER BY text and
 * replacement SELECT text. Every method except GetFeeCountByOperatorID wraps failures in
 * LogonException, carrying the original message and inner exception.
 */
using System;
using EntityData.His.Medicare;
using Sylatro.Data;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using System.Data;

namespace EntityDAO.His.Medicare
{
    public class YBMTFeeDetailDAO
    {
        private IDataAccess data;

        /// <summary>
        /// There is no parameterless constructor, so every instance has the data access its queries
        /// need.
        /// </summary>
        public YBMTFeeDetailDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// IDataReader --> EntityData
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <returns>EntityData</returns>
        private YBMTFeeDetailData GetData(IDataReader reader)
        {
            // Maps a row with no extra action; the list and key readers all go through this
            // overload.
            return GetData(reader, null);
        }

        /// <summary>
        /// IDataReader --> EntityData，并执行IDataReader赋额外属性给Entity时的Action
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <param name="action">IDataReader赋额外属性给Entity时</param>
        /// <returns>EntityData</returns>
        private YBMTFeeDetailData GetData(IDataReader reader, Action<IDataReader, YBMTFeeDetailData> action)
        {
            // Each column is copied only when it is not DBNull, so a NULL column leaves the
            // matching property at whatever a new entity starts with. Integer, decimal and date
            // columns go through Convert, which throws when the stored value cannot be converted.
            YBMTFeeDetailData entity = new YBMTFeeDetailData();
            // Columns are read by name, so any query fed to this mapper must return all fifteen of
            // them, in any order.
            if (reader["FEETYPE"] != DBNull.Value)
                entity.Feetype = reader["FEETYPE"].ToString();
            if (reader["RECORDMAKE"] != DBNull.Value)
                entity.Recordmake = Convert.ToInt32(reader["RECORDMAKE"]);
            if (reader["MTFEEDETAILNO"] != DBNull.Value)
                entity.Mtfeedetailno = reader["MTFEEDETAILNO"].ToString();
            if (reader["MTAPPLYNO"] != DBNull.Value)
                entity.Mtapplyno = reader["MTAPPLYNO"].ToString();
            if (reader["DIAGNOSEID"] != DBNull.Value)
                entity.Diagnoseid = reader["DIAGNOSEID"].ToString();
            if (reader["THETOTALMONEY"] != DBNull.Value)
                entity.Thetotalmoney = Convert.ToDecimal(reader["THETOTALMONEY"]);
            if (reader["THESELFMONEY"] != DBNull.Value)
                entity.Theselfmoney = Convert.ToDecimal(reader["THESELFMONEY"]);
            if (reader["DIAGNOSENO"] != DBNull.Value)
                entity.Diagnoseno = Convert.ToInt32(reader["DIAGNOSENO"]);
            if (reader["LASTOPERATORID"] != DBNull.Value)
                entity.Lastoperatorid = reader["LASTOPERATORID"].ToString();
            if (reader["LASTOPERATERTIME"] != DBNull.Value)
                entity.Lastoperatertime = Convert.ToDateTime(reader["LASTOPERATERTIME"]);
            if (reader["THESELFCOPEMONEY"] != DBNull.Value)
                entity.Theselfcopemoney = Convert.ToDecimal(reader["THESELFCOPEMONEY"]);
            if (reader["FEEMAKE"] != DBNull.Value)
                entity.Feemake = Convert.ToInt32(reader["FEEMAKE"]);
            if (reader["INVOICEID"] != DBNull.Value)
                entity.InvoiceID = reader["INVOICEID"].ToString();
            if (reader["ITEM1"] != DBNull.Value)
                entity.Item1 = reader["ITEM1"].ToString();
            if (reader["ITEM2"] != DBNull.Value)
                entity.Item2 = reader["ITEM2"].ToString();

            // The action runs after the standard columns and before AcceptChange. It can therefore
            // read extra columns from the same row, and its assignments are covered by that final
            // call.
            if (action != null)
            {
                action(reader, entity);
            }

            entity.AcceptChange();
            return entity;
        }


        /// <summary>
        /// 向数据库中插入实体对象，返回影响行数
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>返回影响行数</returns>
        public int Insert(YBMTFeeDetailData entity)
        {
            try
            {
                // All fifteen columns are written, including the key MTFEEDETAILNO, which the
                // caller must fill in.
                string sqlText = @"INSERT INTO YBMTFEEDETAIL (FEETYPE,RECORDMAKE,MTFEEDETAILNO,MTAPPLYNO,DIAGNOSEID,THETOTALMONEY,THESELFMONEY,DIAGNOSENO,LASTOPERATORID,LASTOPERATERTIME,THESELFCOPEMONEY,FEEMAKE,INVOICEID,ITEM1,ITEM2) VALUES (@FEETYPE,@RECORDMAKE,@MTFEEDETAILNO,@MTAPPLYNO,@DIAGNOSEID,@THETOTALMONEY,@THESELFMONEY,@DIAGNOSENO,@LASTOPERATORID,@LASTOPERATERTIME,@THESELFCOPEMONEY,@FEEMAKE,@INVOICEID,@ITEM1,@ITEM2)";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@FEETYPE", entity.Feetype);
                parameters.Add("@RECORDMAKE", entity.Recordmake);
                parameters.Add("@MTFEEDETAILNO", entity.Mtfeedetailno);
                parameters.Add("@MTAPPLYNO", entity.Mtapplyno);
                parameters.Add("@DIAGNOSEID", entity.Diagnoseid);
                parameters.Add("@THETOTALMONEY", entity.Thetotalmoney);
                parameters.Add("@THESELFMONEY", entity.Theselfmoney);
                parameters.Add("@DIAGNOSENO", entity.Diagnoseno);
                parameters.Add("@LASTOPERATORID", entity.Lastoperatorid);
                parameters.Add("@LASTOPERATERTIME", entity.Lastoperatertime);
                parameters.Add("@THESELFCOPEMONEY", entity.Theselfcopemoney);
                parameters.Add("@FEEMAKE", entity.Feemake);
                parameters.Add("@INVOICEID", entity.InvoiceID);
                parameters.Add("@ITEM1", entity.Item1);
                parameters.Add("@ITEM2", entity.Item2);
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception and its message is reused.
                // Callers therefore see one exception type from every method here except
                // GetFeeCountByOperatorID.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 向数据库中修改实体对象，返回影响行数
        /// </summary>
        /// <param name="entity">实体对象</param>
        /// <returns>返回影响行数</returns>
        public int Update(YBMTFeeDetailData entity)
        {
            try
            {
                // MTFEEDETAILNO is the match key and is left out of SET, so this method can never
                // change the key. A key with no matching row gives 0.
                string sqlText = @"UPDATE YBMTFEEDETAIL SET FEETYPE=@FEETYPE,RECORDMAKE=@RECORDMAKE,MTAPPLYNO=@MTAPPLYNO,DIAGNOSEID=@DIAGNOSEID,THETOTALMONEY=@THETOTALMONEY,THESELFMONEY=@THESELFMONEY,DIAGNOSENO=@DIAGNOSENO,LASTOPERATORID=@LASTOPERATORID,LASTOPERATERTIME=@LASTOPERATERTIME,THESELFCOPEMONEY=@THESELFCOPEMONEY,FEEMAKE=@FEEMAKE,INVOICEID=@INVOICEID,ITEM1=@ITEM1,ITEM2=@ITEM2 WHERE MTFEEDETAILNO=@MTFEEDETAILNO";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@FEETYPE", entity.Feetype);
                parameters.Add("@RECORDMAKE", entity.Recordmake);
                parameters.Add("@MTAPPLYNO", entity.Mtapplyno);
                parameters.Add("@DIAGNOSEID", entity.Diagnoseid);
                parameters.Add("@THETOTALMONEY", entity.Thetotalmoney);
                parameters.Add("@THESELFMONEY", entity.Theselfmoney);
                parameters.Add("@DIAGNOSENO", entity.Diagnoseno);
                parameters.Add("@LASTOPERATORID", entity.Lastoperatorid);
                parameters.Add("@LASTOPERATERTIME", entity.Lastoperatertime);
                parameters.Add("@THESELFCOPEMONEY", entity.Theselfcopemoney);
                parameters.Add("@FEEMAKE", entity.Feemake);
                parameters.Add("@MTFEEDETAILNO", entity.Mtfeedetailno);
                parameters.Add("@INVOICEID", entity.InvoiceID);
                parameters.Add("@ITEM1", entity.Item1);
                parameters.Add("@ITEM2", entity.Item2);
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键删除数据库中的实体，返回影响行数
        /// </summary>
        /// <param name="mtfeedetailno">mtfeedetailno：药品记费流水号(主键)</param>
        /// <returns>返回影响行数</returns>
        public int Delete(String mtfeedetailno)
        {
            try
            {
                string sqlText = @"DELETE FROM YBMTFEEDETAIL WHERE MTFEEDETAILNO=@MTFEEDETAILNO";
                QueryParameterCollection parameters = new QueryParameterCollection();
                // Returns 0 when no row has this key.
                parameters.Add("@MTFEEDETAILNO", mtfeedetailno);
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 向数据库中删除实体对象，返回影响行数
        /// </summary>
        /// <param name="entitys">实体对象列表</param>
        /// <returns>返回影响行数</returns>
        public int Delete(EntityList<YBMTFeeDetailData> entitys)
        {
            try
            {
                // Runs one DELETE per entity, each with a fresh parameter set, and sums the
                // counts. For example, three entities of which two exist return 2. An empty list
                // returns 0 without touching the database.
                string sqlText = @"DELETE FROM YBMTFEEDETAIL WHERE MTFEEDETAILNO=@MTFEEDETAILNO";
                int count = 0;
                foreach (YBMTFeeDetailData entity in entitys)
                {
                    QueryParameterCollection parameters = new QueryParameterCollection();
                    parameters.Add("@MTFEEDETAILNO", entity.Mtfeedetailno);
                    count += data.ExecuteNonQuery(sqlText, parameters);
                }
                return count;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 从数据库中获取所有的实体对象
        /// </summary>
        /// <returns>返回实体对象列表</returns>
        public EntityList<YBMTFeeDetailData> GetAll()
        {
            // Passing null for both parts selects the default column list with no ordering.
            return GetAll(null, null);
        }

        /// <summary>
        /// 从数据库中获取所有的实体对象并排序
        /// </summary>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">为true 传 orderby 语句，为false 传 SQL 语句</param>
        /// <returns>返回实体对象列表</returns>
        public EntityList<YBMTFeeDetailData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides how context is read: true makes it ORDER BY text, false makes it a
            // whole SELECT that replaces the default query.
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }
        }

        /// <summary>
        /// 从数据库中获取所有的实体对象并排序
        /// </summary>
        /// <param name="orderBy">排序</param>
        /// <param name="sqlText">SQL 语句</param>
        /// <returns>返回实体对象列表</returns>
        public EntityList<YBMTFeeDetailData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<YBMTFeeDetailData> list = new EntityList<YBMTFeeDetailData>();
                // For example, orderBy "LASTOPERATERTIME DESC" with no sqlText gives the default
                // SELECT followed by " ORDER BY LASTOPERATERTIME DESC". A supplied sqlText gets
                // the same suffix, so it must end where ORDER BY can follow.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ?
                    @"SELECT FEETYPE,RECORDMAKE,MTFEEDETAILNO,MTAPPLYNO,DIAGNOSEID,THETOTALMONEY,THESELFMONEY,DIAGNOSENO,LASTOPERATORID,LASTOPERATERTIME,THESELFCOPEMONEY,FEEMAKE,INVOICEID,ITEM1,ITEM2 FROM YBMTFEEDETAIL" + orderBy
                    : sqlText + orderBy;
                // The reader is disposed when the loop ends or throws. Each row becomes one
                // entity, in read order.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        YBMTFeeDetailData entity = GetData(reader);
                        list.Add(entity);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据条件从数据库中获取实体对象
        /// </summary>
        /// <param name="whereClause">Where语句条件</param>
        /// <returns>返回实体对象列表</returns>
        public EntityList<YBMTFeeDetailData> Get(string whereClause)
        {
            // Passes null for ordering and for replacement SQL, so only the condition is applied.
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// 根据条件从数据库中获取实体对象
        /// </summary>
        /// <param name="whereClause">Where语句条件</param>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">为true 传 orderby 语句，为false 传 SQL 语句</param>
        /// <returns>返回实体对象列表</returns>
        public EntityList<YBMTFeeDetailData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Reads context the same way as GetAll(bool, string): as ORDER BY text when the flag
            // is true, and as a replacement SELECT when it is false.
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }

        /// <summary>
        /// 根据条件从数据库中获取实体对象
        /// </summary>
        /// <param name="whereClause">Where语句条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="sqlText">SQL 语句</param>
        /// <returns>返回实体对象列表</returns>
        public EntityList<YBMTFeeDetailData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<YBMTFeeDetailData> list = new EntityList<YBMTFeeDetailData>();
                // The WHERE keyword is added here, so whereClause holds only the condition, such
                // as "FEEMAKE = 0", and goes into the SQL as written.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // With a custom sqlText, the WHERE and ORDER BY parts are appended to its end.
                // That text must therefore end where a WHERE clause can follow, and it must return
                // the columns GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ?
                    @"SELECT FEETYPE,RECORDMAKE,MTFEEDETAILNO,MTAPPLYNO,DIAGNOSEID,THETOTALMONEY,THESELFMONEY,DIAGNOSENO,LASTOPERATORID,LASTOPERATERTIME,THESELFCOPEMONEY,FEEMAKE,INVOICEID,ITEM1,ITEM2  FROM YBMTFEEDETAIL" + whereClause + orderBy
                    : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        YBMTFeeDetailData entity = GetData(reader);
                        list.Add(entity);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键获取实体对象
        /// </summary>
        /// <param name="mtfeedetailno">mtfeedetailno：药品记费流水号(主键)</param>
        /// <returns>返回实体对象</returns>
        public YBMTFeeDetailData GetByPrimaryKey(String mtfeedetailno)
        {
            return GetByPrimaryKey(mtfeedetailno, null);
        }

        /// <summary>
        /// 根据主键获取实体对象
        /// </summary>
        /// <param name="mtfeedetailno">mtfeedetailno：药品记费流水号(主键)</param>
        /// <param name="sqlText">SQL 语句</param>
        /// <returns>返回实体对象</returns>
        public YBMTFeeDetailData GetByPrimaryKey(String mtfeedetailno, string sqlText)
        {
            try
            {
                YBMTFeeDetailData entity = null;
                // A custom sqlText still receives the @MTFEEDETAILNO parameter, so it should
                // filter by that name.
                sqlText = string.IsNullOrEmpty(sqlText) ?
                    @"SELECT FEETYPE,RECORDMAKE,MTFEEDETAILNO,MTAPPLYNO,DIAGNOSEID,THETOTALMONEY,THESELFMONEY,DIAGNOSENO,LASTOPERATORID,LASTOPERATERTIME,THESELFCOPEMONEY,FEEMAKE,INVOICEID,ITEM1,ITEM2  FROM YBMTFEEDETAIL WHERE MTFEEDETAILNO=@MTFEEDETAILNO"
                    : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@MTFEEDETAILNO", mtfeedetailno);
                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    // If several rows come back, each one overwrites the previous and the last is
                    // returned. When no row comes back, entity stays null.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #region 统计每个收费员的数量
        /// <summary>
        /// 统计每个收费员的数量
        /// </summary>
        public DataSet GetFeeCountByOperatorID(string OperatorID, DateTime Startdate, DateTime Enddate)
        {
            string sqlText = "";
            // The inner query sums THESELFMONEY per operator, as MONEY, over rows with RECORDMAKE
            // 0 and FEEMAKE 0. A correlated subquery sums the same operator's RECORDMAKE 1,
            // FEEMAKE 0 rows as RETURNMONEY, and the join to T_OPERATOR adds OPERATORNAME. Both
            // time bounds are inclusive. No row comes back when the operator has no RECORDMAKE 0
            // rows in range or no T_OPERATOR entry. RETURNMONEY is NULL when there are no
            // RECORDMAKE 1 rows.
            sqlText = sqlText = @"SELECT  AA.*,OPERATORNAME,(SELECT SUM(THESELFMONEY) FROM YBMTFEEDETAIL
                WHERE  LASTOPERATORID = @OPERATORID AND LASTOPERATERTIME >= @STARTTIME AND LASTOPERATERTIME<= @ENDTIME AND RECORDMAKE = 1 AND FEEMAKE = 0 AND YBMTFEEDETAIL.LASTOPERATORID = AA.LASTOPERATORID
                ) AS RETURNMONEY
                 FROM (
                SELECT LASTOPERATORID,SUM(THESELFMONEY) MONEY FROM YBMTFEEDETAIL
                WHERE  LASTOPERATORID = @OPERATORID AND LASTOPERATERTIME >= @STARTTIME AND LASTOPERATERTIME<= @ENDTIME AND RECORDMAKE = 0 AND FEEMAKE = 0
                GROUP BY LASTOPERATORID) AS AA,T_OPERATOR AS T WHERE AA.LASTOPERATORID = T.OPERATORID";

            QueryParameterCollection parameters = new QueryParameterCollection(6);
            parameters.Add("@STARTTIME", Startdate);
            parameters.Add("@ENDTIME", Enddate);
            parameters.Add("@OPERATORID", OperatorID);
            DataSet ds = new DataSet();
            // There is no try block here, so database errors reach the caller unwrapped, unlike in
            // the other methods.
            data.ExecuteDataset(sqlText, parameters, ds);
            return ds;
        }
        #endregion
    }
}
