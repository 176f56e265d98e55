/*
 * Maps rows of T_GOODSSORT to GoodsSortData objects and back, running every statement through the
 * IDataAccess given to the constructor. Insert, Update and Delete send parameterized statements
 * keyed on SORTLISTNO. Each GetAll, Get and GetByPrimaryKey overload funnels into one worker that
 * builds a SELECT and turns each reader row into an entity through GetData. FindAll and both
 * FindDiffrData overloads instead fill an untyped DataSet. Each worker rethrows any exception as a
 * LogonException that keeps the original message and holds the original as its inner exception.
 */
using System;
using Sylatro.Data;
using EntityData.His.MedicalMaterialFull;
using System.Data;
using Sylatro.ExceptionManagement;
namespace EntityDAO.His.MedicalMaterialFull
{
    public class GoodsSortDAO
    {
        /// <summary>
        /// This is the only state the class holds. It is set once in the constructor and used by
        /// every query.
        /// </summary>
        private IDataAccess data;
        public GoodsSortDAO(IDataAccess data)
        {
            this.data = data;
        }
        #region private methods

        private GoodsSortData GetData(System.Data.IDataReader reader)
        {
            return GetData(reader, null);
        }
        /// <summary>
        /// Builds one entity from the reader's current row, so the caller must already have had
        /// Read return true. Columns are looked up by name, so any query passed through here must
        /// return all six T_GOODSSORT columns.
        /// </summary>
        private GoodsSortData GetData(System.Data.IDataReader reader, Action<System.Data.IDataReader, GoodsSortData> action)
        {
            GoodsSortData entity = new GoodsSortData();

            // The DBNull test leaves a NULL column's property at its default. Without it, the
            // property would get the empty string that DBNull.ToString returns.
            if (reader["MAINTYPENO"] != DBNull.Value)
                entity.Maintypeno = reader["MAINTYPENO"].ToString();
            if (reader["MEDIUMTYPENAME"] != DBNull.Value)
                entity.Mediumtypename = reader["MEDIUMTYPENAME"].ToString();
            if (reader["MEDIUMTYPENO"] != DBNull.Value)
                entity.Mediumtypeno = reader["MEDIUMTYPENO"].ToString();
            if (reader["MANAGERTYPE"] != DBNull.Value)
                entity.Managertype = reader["MANAGERTYPE"].ToString();
            if (reader["SORTLISTNO"] != DBNull.Value)
                entity.Sortlistno = reader["SORTLISTNO"].ToString();
            if (reader["MAINTYPENAME"] != DBNull.Value)
                entity.Maintypename = reader["MAINTYPENAME"].ToString();
            // The optional callback runs after the six columns are copied and before AcceptChange.
            // It can therefore read extra columns from the same row, and its writes land before
            // AcceptChange is called, just like the standard fields.
            if (action != null) action(reader, entity);
            entity.AcceptChange();

            return entity;
        }

        #endregion

        #region operater methods

        /// <summary>
        /// 插入一行
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Insert(GoodsSortData entity)
        {
            try
            {
                // All six columns come from the entity, including SORTLISTNO, so the caller must
                // fill the key before inserting.
                string sqlText = "INSERT INTO T_GOODSSORT " +
                                        "(MAINTYPENO,MEDIUMTYPENAME,MEDIUMTYPENO,MANAGERTYPE,SORTLISTNO,MAINTYPENAME) " +
                                        "VALUES (@MAINTYPENO,@MEDIUMTYPENAME,@MEDIUMTYPENO,@MANAGERTYPE,@SORTLISTNO,@MAINTYPENAME)";

                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@MAINTYPENO", entity.Maintypeno);
                paramCol.Add("@MEDIUMTYPENAME", entity.Mediumtypename);
                paramCol.Add("@MEDIUMTYPENO", entity.Mediumtypeno);
                paramCol.Add("@MANAGERTYPE", entity.Managertype);
                paramCol.Add("@SORTLISTNO", entity.Sortlistno);
                paramCol.Add("@MAINTYPENAME", entity.Maintypename);
                return data.ExecuteNonQuery(sqlText, paramCol);
            }
            catch (Exception ex)
            {
                // The message is copied and the original is kept as InnerException, so callers
                // catching LogonException can still reach the provider's error.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 修改一行
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Update(GoodsSortData entity)
        {
            try
            {
                // SORTLISTNO appears only in the WHERE clause, so Update cannot change a key. It
                // rewrites the other five columns of the row whose SORTLISTNO equals
                // entity.Sortlistno, and a key that matches no row changes nothing.
                string sqlText = "UPDATE T_GOODSSORT " +
                                        "SET MAINTYPENO=@MAINTYPENO,MEDIUMTYPENAME=@MEDIUMTYPENAME,MEDIUMTYPENO=@MEDIUMTYPENO,MANAGERTYPE=@MANAGERTYPE,MAINTYPENAME=@MAINTYPENAME " +
                                        "WHERE SORTLISTNO=@SORTLISTNO";

                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@MAINTYPENO", entity.Maintypeno);
                paramCol.Add("@MEDIUMTYPENAME", entity.Mediumtypename);
                paramCol.Add("@MEDIUMTYPENO", entity.Mediumtypeno);
                paramCol.Add("@MANAGERTYPE", entity.Managertype);
                paramCol.Add("@MAINTYPENAME", entity.Maintypename);
                paramCol.Add("@SORTLISTNO", entity.Sortlistno);
                return data.ExecuteNonQuery(sqlText, paramCol);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键删除一行

        /// </summary>

        public int Delete(string sortlistno )
        {
            try
            {
                string sqlText = "DELETE FROM T_GOODSSORT WHERE SORTLISTNO=@SORTLISTNO";

                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@SORTLISTNO", sortlistno);

                return data.ExecuteNonQuery(sqlText, paramCol);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public SystemFramework.NewCommon.EntityList<GoodsSortData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// Gives one string one of two roles. GetAll(true, "MAINTYPENO") runs the default SELECT
        /// followed by " ORDER BY MAINTYPENO". GetAll(false, q) runs q unchanged.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<GoodsSortData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
                return GetAll(context, null);
            else
                return GetAll(null, context);
        }

        public SystemFramework.NewCommon.EntityList<GoodsSortData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                SystemFramework.NewCommon.EntityList<GoodsSortData> EntityList = new SystemFramework.NewCommon.EntityList<GoodsSortData>();

                // Null or empty orderBy adds nothing, and null or empty sqlText falls back to the
                // six-column SELECT that GetData expects. Both strings are appended verbatim, so a
                // custom sqlText must not carry its own ORDER BY.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT MAINTYPENO,MEDIUMTYPENAME,MEDIUMTYPENO,MANAGERTYPE,SORTLISTNO,MAINTYPENAME FROM T_GOODSSORT" + orderBy : sqlText + orderBy;
                // The query runs without parameters. The using block disposes the reader even if
                // GetData throws partway through the loop.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        GoodsSortData entity = GetData(reader);
                        EntityList.Add(entity);
                    }
                }
                return EntityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public SystemFramework.NewCommon.EntityList<GoodsSortData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// As in GetAll(bool, string), isOrderBy decides whether context is the ORDER BY text or a
        /// replacement SELECT. whereClause is applied in both cases.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<GoodsSortData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
                return Get(whereClause, context, null);
            else
                return Get(whereClause, null, context);
        }

        public SystemFramework.NewCommon.EntityList<GoodsSortData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                SystemFramework.NewCommon.EntityList<GoodsSortData> EntityList = new SystemFramework.NewCommon.EntityList<GoodsSortData>();

                // The pieces are joined in the order SELECT, then " WHERE " plus the condition,
                // then " ORDER BY " plus the ordering, and an empty piece is skipped. For example,
                // Get("MAINTYPENO='01'", "SORTLISTNO", null) runs the default SELECT followed by "
                // WHERE MAINTYPENO='01' ORDER BY SORTLISTNO". When a condition is given, a custom
                // sqlText must not contain its own WHERE.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT MAINTYPENO,MEDIUMTYPENAME,MEDIUMTYPENO,MANAGERTYPE,SORTLISTNO,MAINTYPENAME FROM T_GOODSSORT" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        GoodsSortData entity = GetData(reader);
                        EntityList.Add(entity);
                    }
                }
                return EntityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public GoodsSortData GetByPrimaryKey(string sortlistno)
        {
            return GetByPrimaryKey(sortlistno, null);
        }

        public GoodsSortData GetByPrimaryKey(string sortlistno, string sqlText)
        {
            try
            {
                GoodsSortData entity = null;
                // A custom sqlText is still bound to @SORTLISTNO and must return the six columns
                // that GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT MAINTYPENO,MEDIUMTYPENAME,MEDIUMTYPENO,MANAGERTYPE,SORTLISTNO,MAINTYPENAME FROM T_GOODSSORT WHERE SORTLISTNO=@SORTLISTNO" : sqlText;
                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@SORTLISTNO", sortlistno);
                using (IDataReader reader = data.ExecuteReader(sqlText, paramCol))
                {
                    // Each row overwrites entity, so the last row wins when several match. The
                    // method returns null when none match.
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

        #endregion

        /// <summary>
        /// 查询所有物资分类信息
        /// </summary>
        /// <returns>物资分类</returns>
        public DataSet FindAll()
        {
            try
            {
                DataSet ds = new DataSet();
                // Unlike GetAll, this selects every column with * and returns raw rows in a
                // DataSet table named T_GOODSSORT, without building entities.
                string sqlText = "SELECT * FROM T_GOODSSORT";
                data.ExecuteDataset(sqlText, ds, "T_GOODSSORT");
                
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据系统类别和物资类别查询物资分类信息
        /// </summary>
        /// <param name="MAINTYPENO">系统类别</param>
        /// <param name="MEDIUMTYPENO">物资类别</param>
        /// <returns>物资分类</returns>
        public DataSet FindDiffrData(string MAINTYPENO,string MEDIUMTYPENO,string MANAGERTYPE)
        {
            try
            {
                DataSet ds = new DataSet();
                QueryParameterCollection paramCol = new QueryParameterCollection();
                // A row is returned only when all three columns equal the given values. Results go
                // into a DataSet table named T_GOODSSORT.
                string sqlText = "SELECT * FROM T_GOODSSORT WHERE MAINTYPENO=@MAINTYPENO AND MEDIUMTYPENO=@MEDIUMTYPENO AND MANAGERTYPE=@MANAGERTYPE";

                paramCol.Add("@MAINTYPENO", MAINTYPENO);
                paramCol.Add("@MEDIUMTYPENO", MEDIUMTYPENO);
                paramCol.Add("@MANAGERTYPE", MANAGERTYPE);

                data.ExecuteDataset(sqlText, paramCol, ds, "T_GOODSSORT");
                
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据系统类别和物资类别查询物资分类信息
        /// </summary>
        /// <param name="MAINTYPENO">系统类别</param>
        /// <param name="MEDIUMTYPENO">物资类别</param>
        /// <returns>库存分类</returns>
        public DataSet FindDiffrData(string MAINTYPENO, string MEDIUMTYPENO)
        {
            try
            {
                DataSet ds = new DataSet();
                QueryParameterCollection paramCol = new QueryParameterCollection();
                // Same lookup as the three-argument overload but without the MANAGERTYPE
                // condition, so rows of every MANAGERTYPE for the pair come back.
                string sqlText = "SELECT * FROM T_GOODSSORT WHERE MAINTYPENO=@MAINTYPENO AND MEDIUMTYPENO=@MEDIUMTYPENO";

                paramCol.Add("@MAINTYPENO", MAINTYPENO);
                paramCol.Add("@MEDIUMTYPENO", MEDIUMTYPENO);
                data.ExecuteDataset(sqlText, paramCol, ds, "T_GOODSSORT");

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
