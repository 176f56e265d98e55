/*
 * Maps rows of the YBMTAPPLYCHECKITEM table to and from YBMTApplyCheckItemData entities through
 * the IDataAccess passed to the constructor. Insert, Update and Delete bind entity properties to
 * named parameters, one statement per entity, and return the affected-row count where there is
 * one. Every read path builds or takes a SELECT, walks the reader and converts each row with
 * GetData, so every query, custom ones included, must return all thirteen columns GetData reads.
 * Each public method catches any exception and rethrows it as a LogonException whose inner
 * exception is the original.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using SystemFramework.NewCommon;
using EntityData.His.Medicare;

namespace EntityDAO.His.Medicare
{
    /// <summary>
    /// YBMTApplyCheckItemDAO DAO
    /// </summary>
    public class YBMTApplyCheckItemDAO
    {
        /// <summary>
        /// Every method runs its SQL through this one accessor, which is set only in the
        /// constructor.
        /// </summary>
        private IDataAccess data;

        public YBMTApplyCheckItemDAO(IDataAccess data)
        {
            this.data = data;
        }

        private YBMTApplyCheckItemData GetData(IDataReader reader)
        {
            // Maps a row with no extra per-row step.
            return GetData(reader, null);
        }

        /// <summary>
        /// Reads the current row of an open reader into a new entity. Each of the thirteen columns
        /// is looked up by name, so a reader without one of them makes the indexer throw. A NULL
        /// column is skipped, and that property keeps whatever value a new entity starts with.
        /// </summary>
        private YBMTApplyCheckItemData GetData(IDataReader reader, Action<IDataReader, YBMTApplyCheckItemData> action)
        {
            YBMTApplyCheckItemData entity = new YBMTApplyCheckItemData();

            if (reader["MTAPPLYNO"] != DBNull.Value)
            {
                entity.Mtapplyno = reader["MTAPPLYNO"].ToString();
            }

            if (reader["HISITEMNO"] != DBNull.Value)
            {
                entity.Hisitemno = reader["HISITEMNO"].ToString();
            }

            if (reader["MTUSAGE"] != DBNull.Value)
            {
                // MTUSAGE, USEAMOUNT, MTCYCLE and STOPFLAG go through Convert.ToInt32, and
                // UNPRICE, MONEY and APPLYTOTALAMOUNT go through Convert.ToDecimal. A value that
                // cannot convert throws here, and the caller wraps that exception.
                entity.Mtusage = Convert.ToInt32(reader["MTUSAGE"]);
            }

            if (reader["USEAMOUNT"] != DBNull.Value)
            {
                entity.Useamount = Convert.ToInt32(reader["USEAMOUNT"]);
            }

            if (reader["MTCYCLE"] != DBNull.Value)
            {
                entity.Mtcycle = Convert.ToInt32(reader["MTCYCLE"]);
            }

            if (reader["MTAPPLYCHECKITEMLNO"] != DBNull.Value)
            {
                entity.Mtapplycheckitemlno = reader["MTAPPLYCHECKITEMLNO"].ToString();
            }

            if (reader["HISITEMNAME"] != DBNull.Value)
            {
                entity.Hisitemname = reader["HISITEMNAME"].ToString();
            }

            if (reader["UNPRICE"] != DBNull.Value)
            {
                entity.Unprice = Convert.ToDecimal(reader["UNPRICE"]);
            }

            if (reader["MONEY"] != DBNull.Value)
            {
                entity.Money = Convert.ToDecimal(reader["MONEY"]);
            }

            if (reader["STOPDATE"] != DBNull.Value)
            {
                entity.Stopdate = Convert.ToDateTime(reader["STOPDATE"]);
            }

            if (reader["STOPFLAG"] != DBNull.Value)
            {
                entity.Stopflag = Convert.ToInt32(reader["STOPFLAG"]);
            }

            if (reader["UNIT"] != DBNull.Value)
            {
                entity.Unit = reader["UNIT"].ToString();
            }

            if (reader["APPLYTOTALAMOUNT"] != DBNull.Value)
            {
                entity.Applytotalamount = Convert.ToDecimal(reader["APPLYTOTALAMOUNT"]);
            }
            // The optional callback can read more columns or adjust the entity. It runs before
            // AcceptChange, so whatever it sets is in place when that call is made.
            if (action != null) action(reader, entity);
            // Called after all assignments, just before the entity is returned to the caller.
            entity.AcceptChange();
            return entity;
        }

        /// <summary>
        /// 新增YBMTApplyCheckItemData
        /// </summary>
        /// <param name="entity">YBMTApplyCheckItemData实体类</param>
        /// <returns>int</returns>
        public int Insert(YBMTApplyCheckItemData entity)
        {
            try
            {
                // Writes all thirteen columns, including the key MTAPPLYCHECKITEMLNO, which the
                // caller must fill in before inserting.
                string sqlText = @"INSERT INTO YBMTAPPLYCHECKITEM (MTAPPLYNO,HISITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,MTAPPLYCHECKITEMLNO,HISITEMNAME,UNPRICE,MONEY,STOPDATE,STOPFLAG,UNIT,APPLYTOTALAMOUNT) VALUES (@MTAPPLYNO,@HISITEMNO,@MTUSAGE,@USEAMOUNT,@MTCYCLE,@MTAPPLYCHECKITEMLNO,@HISITEMNAME,@UNPRICE,@MONEY,@STOPDATE,@STOPFLAG,@UNIT,@APPLYTOTALAMOUNT)";

                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@MTAPPLYNO", entity.Mtapplyno);
                parameters.Add("@HISITEMNO", entity.Hisitemno);
                parameters.Add("@MTUSAGE", entity.Mtusage);
                parameters.Add("@USEAMOUNT", entity.Useamount);
                parameters.Add("@MTCYCLE", entity.Mtcycle);
                parameters.Add("@MTAPPLYCHECKITEMLNO", entity.Mtapplycheckitemlno);
                parameters.Add("@HISITEMNAME", entity.Hisitemname);
                parameters.Add("@UNPRICE", entity.Unprice);
                parameters.Add("@MONEY", entity.Money);
                parameters.Add("@STOPDATE", entity.Stopdate);
                parameters.Add("@STOPFLAG", entity.Stopflag);
                parameters.Add("@UNIT", entity.Unit);
                parameters.Add("@APPLYTOTALAMOUNT", entity.Applytotalamount);
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception exp)
            {
                // The original exception is kept as the inner exception, so callers see only
                // LogonException from this class.
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Inserts the entities one statement at a time and adds up the affected-row counts. An
        /// empty list returns 0 without touching the database.
        /// </summary>
        public int Insert(EntityList<YBMTApplyCheckItemData> entitys)
        {
            try
            {
                string sqlText = @"INSERT INTO YBMTAPPLYCHECKITEM (MTAPPLYNO,HISITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,MTAPPLYCHECKITEMLNO,HISITEMNAME,UNPRICE,MONEY,STOPDATE,STOPFLAG,UNIT,APPLYTOTALAMOUNT) VALUES (@MTAPPLYNO,@HISITEMNO,@MTUSAGE,@USEAMOUNT,@MTCYCLE,@MTAPPLYCHECKITEMLNO,@HISITEMNAME,@UNPRICE,@MONEY,@STOPDATE,@STOPFLAG,@UNIT,@APPLYTOTALAMOUNT)";

                int result = 0;
                foreach (YBMTApplyCheckItemData entity in entitys)
                {
                    QueryParameterCollection parameters = new QueryParameterCollection();
                    parameters.Add("@MTAPPLYNO", entity.Mtapplyno);
                    parameters.Add("@HISITEMNO", entity.Hisitemno);
                    parameters.Add("@MTUSAGE", entity.Mtusage);
                    parameters.Add("@USEAMOUNT", entity.Useamount);
                    parameters.Add("@MTCYCLE", entity.Mtcycle);
                    parameters.Add("@MTAPPLYCHECKITEMLNO", entity.Mtapplycheckitemlno);
                    parameters.Add("@HISITEMNAME", entity.Hisitemname);
                    parameters.Add("@UNPRICE", entity.Unprice);
                    parameters.Add("@MONEY", entity.Money);
                    parameters.Add("@STOPDATE", entity.Stopdate);
                    parameters.Add("@STOPFLAG", entity.Stopflag);
                    parameters.Add("@UNIT", entity.Unit);
                    parameters.Add("@APPLYTOTALAMOUNT", entity.Applytotalamount);
                    // If a later row throws, the rows already executed are not rolled back by this
                    // method, and their count is lost because the exception replaces the return
                    // value.
                    result += data.ExecuteNonQuery(sqlText, parameters);
                }
                return result;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Updates each entity by its key and returns the total rows affected. An entity whose key
        /// matches no row adds 0 to the total, not an error.
        /// </summary>
        public int Update(EntityList<YBMTApplyCheckItemData> entitys)
        {
            try
            {
                // MTAPPLYCHECKITEMLNO is only in the WHERE clause, so Update cannot change a row's
                // key; every other column is overwritten, NULLs included.
                string sqlText = @"UPDATE YBMTAPPLYCHECKITEM SET MTAPPLYNO=@MTAPPLYNO,HISITEMNO=@HISITEMNO,MTUSAGE=@MTUSAGE,USEAMOUNT=@USEAMOUNT,MTCYCLE=@MTCYCLE,HISITEMNAME=@HISITEMNAME,UNPRICE=@UNPRICE,MONEY=@MONEY,STOPDATE=@STOPDATE,STOPFLAG=@STOPFLAG,UNIT=@UNIT,APPLYTOTALAMOUNT=@APPLYTOTALAMOUNT WHERE MTAPPLYCHECKITEMLNO=@MTAPPLYCHECKITEMLNO";

                int result = 0;
                foreach (YBMTApplyCheckItemData entity in entitys)
                {
                    QueryParameterCollection parameters = new QueryParameterCollection();

                    parameters.Add("@MTAPPLYNO", entity.Mtapplyno);
                    parameters.Add("@HISITEMNO", entity.Hisitemno);
                    parameters.Add("@MTUSAGE", entity.Mtusage);
                    parameters.Add("@USEAMOUNT", entity.Useamount);
                    parameters.Add("@MTCYCLE", entity.Mtcycle);
                    parameters.Add("@HISITEMNAME", entity.Hisitemname);
                    parameters.Add("@UNPRICE", entity.Unprice);
                    parameters.Add("@MONEY", entity.Money);
                    parameters.Add("@STOPDATE", entity.Stopdate);
                    parameters.Add("@STOPFLAG", entity.Stopflag);
                    parameters.Add("@UNIT", entity.Unit);
                    parameters.Add("@MTAPPLYCHECKITEMLNO", entity.Mtapplycheckitemlno);
                    parameters.Add("@APPLYTOTALAMOUNT", entity.Applytotalamount);
                    result += data.ExecuteNonQuery(sqlText, parameters);
                }
                return result;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Single-entity form of the update above, returning the count from one statement.
        /// </summary>
        public int Update(YBMTApplyCheckItemData entity)
        {
            try
            {

                string sqlText = @"UPDATE YBMTAPPLYCHECKITEM SET MTAPPLYNO=@MTAPPLYNO,HISITEMNO=@HISITEMNO,MTUSAGE=@MTUSAGE,USEAMOUNT=@USEAMOUNT,MTCYCLE=@MTCYCLE,HISITEMNAME=@HISITEMNAME,UNPRICE=@UNPRICE,MONEY=@MONEY,STOPDATE=@STOPDATE,STOPFLAG=@STOPFLAG,UNIT=@UNIT,APPLYTOTALAMOUNT=@APPLYTOTALAMOUNT WHERE MTAPPLYCHECKITEMLNO=@MTAPPLYCHECKITEMLNO";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@MTAPPLYNO", entity.Mtapplyno);
                parameters.Add("@HISITEMNO", entity.Hisitemno);
                parameters.Add("@MTUSAGE", entity.Mtusage);
                parameters.Add("@USEAMOUNT", entity.Useamount);
                parameters.Add("@MTCYCLE", entity.Mtcycle);
                parameters.Add("@HISITEMNAME", entity.Hisitemname);
                parameters.Add("@UNPRICE", entity.Unprice);
                parameters.Add("@MONEY", entity.Money);
                parameters.Add("@STOPDATE", entity.Stopdate);
                parameters.Add("@STOPFLAG", entity.Stopflag);
                parameters.Add("@UNIT", entity.Unit);
                parameters.Add("@MTAPPLYCHECKITEMLNO", entity.Mtapplycheckitemlno);
                parameters.Add("@APPLYTOTALAMOUNT", entity.Applytotalamount);
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 删除YBMTApplyCheckItemData
        /// </summary>
        /// <param name="mtapplycheckitemlno">YBMTApplyCheckItemData主键</param>
        public int Delete(string mtapplycheckitemlno)
        {
            try
            {
                string sqlText = @"DELETE FROM YBMTAPPLYCHECKITEM WHERE MTAPPLYCHECKITEMLNO=@MTAPPLYCHECKITEMLNO";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@MTAPPLYCHECKITEMLNO", mtapplycheckitemlno);
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Deletes by each entity's key in turn. The per-row counts are discarded, so a caller
        /// cannot tell how many rows were removed.
        /// </summary>
        public void Delete(EntityList<YBMTApplyCheckItemData> entitys)
        {
            try
            {

                string sqlText = @"DELETE FROM YBMTAPPLYCHECKITEM WHERE MTAPPLYCHECKITEMLNO=@MTAPPLYCHECKITEMLNO";

                foreach (YBMTApplyCheckItemData entity in entitys)
                {
                    QueryParameterCollection parameters = new QueryParameterCollection();
                    parameters.Add("@MTAPPLYCHECKITEMLNO", entity.Mtapplycheckitemlno);
                    data.ExecuteNonQuery(sqlText, parameters);
                }
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// 获取所有的YBMTApplyCheckItemData,返回类型为EntityList
        /// </summary>
        /// <returns>YBMTApplyCheckItemData集合</returns>
        public EntityList<YBMTApplyCheckItemData> GetAll()
        {
            // Passing nulls for both arguments gives the plain SELECT of every row in table order,
            // with no ORDER BY.
            return GetAll(null, null);
        }

        /// <summary>
        /// 获取所有所有的YBMTApplyCheckItemData,返回类型为EntityList
        /// </summary>
        /// <param name="isOrderBy">指示context是否为排序字句</param>
        /// <param name="context">排序字句或SQL文本</param>
        /// <returns>YBMTApplyCheckItemData集合</returns>
        public EntityList<YBMTApplyCheckItemData> GetAll(bool isOrderBy, string context)
        {
            // Sends context on as either the ORDER BY text or the full SQL, so one string argument
            // covers both cases.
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
        /// 获取所有YBMTApplyCheckItemData,返回类型为EntityList
        /// </summary>
        /// <param name="orderBy">排序字句</param>
        /// <param name="sqlText">指定SQL文句</param>
        /// <returns>YBMTApplyCheckItemData集合</returns>
        public EntityList<YBMTApplyCheckItemData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<YBMTApplyCheckItemData> ybmtapplycheckitems = new EntityList<YBMTApplyCheckItemData>();
                // The caller passes only the sort expression. "HISITEMNO DESC" becomes " ORDER BY
                // HISITEMNO DESC", while null or empty adds nothing.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A custom sqlText has the ORDER BY appended unchanged. For example, "SELECT *
                // FROM YBMTAPPLYCHECKITEM WHERE STOPFLAG=0" with orderBy "MONEY" runs as "...
                // WHERE STOPFLAG=0 ORDER BY MONEY". That text must therefore not end in its own
                // ORDER BY.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT MTAPPLYNO,HISITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,MTAPPLYCHECKITEMLNO,HISITEMNAME,UNPRICE,MONEY,STOPDATE,STOPFLAG,UNIT,APPLYTOTALAMOUNT FROM YBMTAPPLYCHECKITEM" + orderBy : sqlText + orderBy;
                // The using block closes the reader even when GetData throws partway through the
                // rows.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        YBMTApplyCheckItemData entity = GetData(reader);

                        ybmtapplycheckitems.Add(entity);
                    }
                }
                // An empty table gives an empty list, not null.
                return ybmtapplycheckitems;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }

        }

        /// <summary>
        /// 根据制定的条件返回YBMTApplyCheckItemData,返回类型为EntityList
        /// </summary>
        /// <param name="whereClause">where字句</param>
        /// <returns>YBMTApplyCheckItemData集合</returns>
        public EntityList<YBMTApplyCheckItemData> Get(string whereClause)
        {
            // With no sort and no custom SQL, this is the default SELECT plus " WHERE " and the
            // given clause. A null or empty clause returns every row.
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// 根据制定的条件返回YBMTApplyCheckItemData,返回类型为EntityList
        /// </summary>
        /// <param name="whereClause">where字句</param>
        /// <param name="isOrderBy">指示context是否为排序字句</param>
        /// <param name="context">排序字句或SQL文本</param>
        /// <returns>YBMTApplyCheckItemData</returns>
        public EntityList<YBMTApplyCheckItemData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as GetAll(bool, string), with the where clause passed through unchanged
            // either way.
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
        /// 根据制定的条件返回YBMTApplyCheckItemData,返回类型为EntityList
        /// </summary>
        /// <param name="whereClause">where字句</param>
        /// <param name="orderBy">排序字句</param>
        /// <param name="sqlText">指定SQL文句</param>
        /// <returns>YBMTApplyCheckItemData</returns>
        public EntityList<YBMTApplyCheckItemData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<YBMTApplyCheckItemData> ybmtapplycheckitems = new EntityList<YBMTApplyCheckItemData>();
                // The clause text goes straight into the SQL with no parameters. For example,
                // "STOPFLAG=0" becomes " WHERE STOPFLAG=0".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // Order is always base text, then WHERE, then ORDER BY. A custom sqlText must end
                // where a WHERE can follow, so it cannot already hold its own WHERE. For example,
                // "SELECT * FROM YBMTAPPLYCHECKITEM", "MTAPPLYNO='A1'" and "HISITEMNO" give
                // "SELECT * FROM YBMTAPPLYCHECKITEM WHERE MTAPPLYNO='A1' ORDER BY HISITEMNO".
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT MTAPPLYNO,HISITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,MTAPPLYCHECKITEMLNO,HISITEMNAME,UNPRICE,MONEY,STOPDATE,STOPFLAG,UNIT,APPLYTOTALAMOUNT FROM YBMTAPPLYCHECKITEM" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        YBMTApplyCheckItemData entity = GetData(reader);

                        ybmtapplycheckitems.Add(entity);
                    }
                }
                // No matching rows gives an empty list.
                return ybmtapplycheckitems;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }

        }

        public YBMTApplyCheckItemData GetByPrimaryKey(string mtapplycheckitemlno)
        {
            // Uses the default keyed SELECT.
            return GetByPrimaryKey(mtapplycheckitemlno, null);
        }

        public YBMTApplyCheckItemData GetByPrimaryKey(string mtapplycheckitemlno, string sqlText)
        {
            try
            {
                YBMTApplyCheckItemData ybmtapplycheckitem = null;
                // A custom sqlText replaces the default query entirely, with nothing appended. It
                // is still run with the @MTAPPLYCHECKITEMLNO parameter, so it is expected to refer
                // to that name.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT MTAPPLYNO,HISITEMNO,MTUSAGE,USEAMOUNT,MTCYCLE,MTAPPLYCHECKITEMLNO,HISITEMNAME,UNPRICE,MONEY,STOPDATE,STOPFLAG,UNIT,APPLYTOTALAMOUNT FROM YBMTAPPLYCHECKITEM WHERE MTAPPLYCHECKITEMLNO=@MTAPPLYCHECKITEMLNO" : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@MTAPPLYCHECKITEMLNO", mtapplycheckitemlno);
                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    // Each row read overwrites the result. The method returns the last row the
                    // query yields, or null when none match.
                    while (reader.Read())
                    {
                        ybmtapplycheckitem = GetData(reader);
                    }
                }
                return ybmtapplycheckitem;
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
        }
    }
}
