/*
 * Maps rows of CLINIC_RESEVER_RECIPE, a link table keyed by the pair CLINICRECIPEID and RESERVEID,
 * to and from CLINICReseverRecipeData objects. Write methods run fixed parameterized statements
 * through the injected IDataAccess and return the affected-row count. Read methods build SELECT
 * text from an optional WHERE, an optional ORDER BY and optional caller-supplied SQL, then pass
 * every row to the private GetData mapper. Each public method rethrows any exception as a
 * LogonException that carries the original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.ClinicDoctor;
using SystemFramework.NewCommon;

namespace EntityDAO.His.ClinicDoctor
{
    public class CLINICReseverRecipeDAO
    {
        /// <summary>
        /// Injected data-access object that every statement in the class runs through; the class
        /// opens no connection of its own.
        /// </summary>
        private IDataAccess data;
        public CLINICReseverRecipeDAO(IDataAccess data)
        {
            this.data = data;
        }
        /// <summary>
        /// Shorthand used by every reader in this class; it passes no extra mapping callback.
        /// </summary>
        private CLINICReseverRecipeData GetData(IDataReader reader)
        {
            return GetData(reader,null);
        }
        /// <summary>
        /// Copies the two key columns from the current reader row; a column holding DBNull leaves
        /// the matching property at its default. The optional action runs after those copies, so a
        /// caller can read extra columns of a custom query into the same entity. AcceptChange is
        /// called last, after every assignment including the callback's.
        /// </summary>
        private CLINICReseverRecipeData GetData(IDataReader reader, Action<IDataReader, CLINICReseverRecipeData> action)
        {
            CLINICReseverRecipeData entity = new CLINICReseverRecipeData();
            if (reader["CLINICRECIPEID"] != DBNull.Value) entity.Clinicrecipeid = reader["CLINICRECIPEID"].ToString();
            if (reader["RESERVEID"] != DBNull.Value) entity.Reserveid = reader["RESERVEID"].ToString();
            if (action != null) action(reader,entity);
            entity.AcceptChange();
            return entity;
        }
        /// <summary>
        ///  
        /// 转换成Insert语句：INSERT INTO CLINIC_RESEVER_RECIPE (CLINICRECIPEID,RESERVEID) VALUES (@CLINICRECIPEID,@RESERVEID)
        /// </summary>
        public int Insert(CLINICReseverRecipeData entity)
        {
            try
            {
                string sql = @"INSERT INTO CLINIC_RESEVER_RECIPE (CLINICRECIPEID,RESERVEID) VALUES (@CLINICRECIPEID,@RESERVEID)";

                QueryParameterCollection parms = new  QueryParameterCollection();
                parms.Add("@CLINICRECIPEID",entity.Clinicrecipeid);
                parms.Add("@RESERVEID",entity.Reserveid);
                    
                return data.ExecuteNonQuery(sql,parms);
            }
            catch (Exception ex)
            {
                // The original exception becomes the inner exception, so its type and stack trace
                // stay reachable from the LogonException; every method below ends the same way.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        ///  
        /// 转换成Update语句：UPDATE CLINIC_RESEVER_RECIPE SET CLINICRECIPEID=CLINICRECIPEID WHERE CLINICRECIPEID=@CLINICRECIPEID AND RESERVEID=@RESERVEID
        /// 相关的主键属性为:CLINICRECIPEID,RESERVEID
        /// </summary>
        public int Update(CLINICReseverRecipeData entity)
        {
            try
            {
                string sql = @"UPDATE CLINIC_RESEVER_RECIPE SET CLINICRECIPEID=CLINICRECIPEID WHERE CLINICRECIPEID=@CLINICRECIPEID AND RESERVEID=@RESERVEID";

                QueryParameterCollection parms = new  QueryParameterCollection();
                parms.Add("@CLINICRECIPEID",entity.Clinicrecipeid);
                parms.Add("@RESERVEID",entity.Reserveid);
                    
                return data.ExecuteNonQuery(sql,parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        ///  
        /// 转换成Delete语句：DELETE FROM CLINIC_RESEVER_RECIPE WHERE CLINICRECIPEID=@CLINICRECIPEID                                                 AND RESERVEID=@RESERVEID
        /// </summary>
        public int Delete(string clinicrecipeid, string reserveid )
        {
            try
            {
                // Only rows matching both values are removed; the result is 0 when the pair is not
                // present.
                string sql = @"DELETE FROM CLINIC_RESEVER_RECIPE WHERE CLINICRECIPEID=@CLINICRECIPEID AND RESERVEID=@RESERVEID";

                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CLINICRECIPEID", clinicrecipeid);
                parms.Add("@RESERVEID", reserveid);

                return data.ExecuteNonQuery(sql, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///  
        /// 转换成Delete语句：DELETE FROM CLINIC_RESEVER_RECIPE WHERE RESERVEID=@RESERVEID
        /// </summary>
        public int MyDelete(string reserveid)
        {
            try
            {
                // Unlike Delete, this filters on RESERVEID alone, so one statement removes every
                // recipe link of the reservation; the returned count is how many links went, 0
                // included.
                string sql = @"DELETE FROM CLINIC_RESEVER_RECIPE WHERE RESERVEID=@RESERVEID";

                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@RESERVEID", reserveid);

                return data.ExecuteNonQuery(sql, parms);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Both arguments null select the built-in SELECT with no ordering.
        /// </summary>
        public EntityList<CLINICReseverRecipeData> GetAll()
        {
            return GetAll(null,null);
        }
        /// <param name="isOrderBy">是否需要排序</param>
        /// <param name="context">排序字段或者完整的SQL语句</param>
        public EntityList<CLINICReseverRecipeData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides how context is read: true treats it as ORDER BY text, false as a
            // complete SQL statement. For example, GetAll(true, "RESERVEID") sorts the default
            // query, while GetAll(false, someSql) runs someSql unsorted.
            if (isOrderBy)
            {
                return GetAll(context,null);
            }
            else
            {
                return GetAll(null, context);
            }
        }
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">完整的SQL语句</param>
        public EntityList<CLINICReseverRecipeData> GetAll(string orderBy,string sqlText)
        {
            try
            {
                EntityList<CLINICReseverRecipeData> entityList = new EntityList<CLINICReseverRecipeData>();
                // A null or empty orderBy adds nothing; any other text is appended verbatim after
                // " ORDER BY ", so it may list several columns or a direction.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A caller's sqlText replaces the default SELECT but still receives the ORDER BY
                // suffix, and it must return both columns GetData reads by name. Example: orderBy
                // "RESERVEID" with no sqlText gives SELECT CLINICRECIPEID,RESERVEID FROM
                // CLINIC_RESEVER_RECIPE ORDER BY RESERVEID.
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT CLINICRECIPEID,RESERVEID FROM CLINIC_RESEVER_RECIPE" + orderBy : sqlText + orderBy;
                // The using block disposes the reader even when mapping throws; an empty result
                // yields an empty list, not null.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        CLINICReseverRecipeData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }

                return entityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <param name="whereClause">WHERE子句</param>
        public EntityList<CLINICReseverRecipeData> Get(string whereClause)
        {
            return Get(whereClause,null,null);
        }
        /// <param name="whereClause">WHERE子句</param>
        /// <param name="isOrderBy">是否需要排序</param>
        /// <param name="context">排序字段或者完整的SQL语句</param>
        public EntityList<CLINICReseverRecipeData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause,context,null);
            }
            else
            {
                return Get(whereClause,null, context);
            }
        }
        /// <param name="whereClause">WHERE子句</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">完整的SQL语句</param>
        public EntityList<CLINICReseverRecipeData> Get(string whereClause,string orderBy,string sqlText)
        {
            try
            {
                EntityList<CLINICReseverRecipeData> entityList = new EntityList<CLINICReseverRecipeData>();
                // whereClause is condition text without the keyword and is concatenated verbatim,
                // not parameterized; e.g. "RESERVEID='R1'" becomes " WHERE RESERVEID='R1'".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // With a custom sqlText, the WHERE suffix and then the ORDER BY suffix are
                // appended after it, so sqlText must end where a WHERE clause can follow.
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT CLINICRECIPEID,RESERVEID FROM CLINIC_RESEVER_RECIPE" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        CLINICReseverRecipeData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }

                return entityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public CLINICReseverRecipeData GetByPrimaryKey(string clinicrecipeid, string reserveid )
        {
            return GetByPrimaryKey(clinicrecipeid, reserveid,null);
        }
        /// <param name="sqlText">完整的SQL语句</param>
        public CLINICReseverRecipeData GetByPrimaryKey(string clinicrecipeid, string reserveid, string sqlText)
        {
            try
            {
                CLINICReseverRecipeData entity = null;
                // A custom sqlText is run with the same two parameters, so it can reference
                // @CLINICRECIPEID and @RESERVEID.
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT CLINICRECIPEID,RESERVEID FROM CLINIC_RESEVER_RECIPE WHERE CLINICRECIPEID=@CLINICRECIPEID AND RESERVEID=@RESERVEID" : sqlText;

                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CLINICRECIPEID", clinicrecipeid);
                parms.Add("@RESERVEID", reserveid);

                using (IDataReader reader = data.ExecuteReader(sqlText, parms))
                {
                    // When several rows come back, each one overwrites the previous and the last
                    // is returned; with no rows the result stays null.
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

    }
}
