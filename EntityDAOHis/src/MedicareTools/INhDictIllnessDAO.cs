/*
 * Maps the I_NH_DICT_ILLNESS table to INhDictIllnessData entities through an injected IDataAccess.
 * Inserts, updates and deletes run through parameterized ExecuteNonQuery calls. The read methods
 * build SQL text and pass each reader row to the private GetData mapper. The read overloads funnel
 * into three workers, GetAll(string, string), Get(string, string, string) and
 * GetByPrimaryKey(string, string), whose default SQL left-joins T_OPERATOR to fill OperatorName.
 * Every public worker catches any exception and rethrows it as LogonException with the original as
 * the inner exception.
 */
using System;
using SystemFramework.NewCommon;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.MedicareTools;

namespace EntityDAO.His.MedicareTools
{
    /// <summary>
    /// 医保疾病类别库业务逻辑代码层
    /// </summary>
    public class INhDictIllnessDAO
    {
        /// <summary>
        /// Shared by every method; the class never opens, closes or replaces it.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// Stores the data access object as given with no null check, so a null argument only shows
        /// up at the first query, as an exception wrapped in LogonException.
        /// </summary>
        public INhDictIllnessDAO(IDataAccess data)
        {
            this.data = data;
        }


        #region 私有方法
        private INhDictIllnessData GetData(IDataReader reader)
        {
            // Convenience overload with no extra mapping step.
            return this.GetData(reader, null);
        }

        /// <summary>
        /// Builds one entity from the reader's current row, so the caller must already have called
        /// Read. The reader must expose all thirteen columns named below, including OperatorName
        /// from the join, so a custom query that omits one fails on the column lookup.
        /// </summary>
        private INhDictIllnessData GetData(IDataReader reader, Action<IDataReader, INhDictIllnessData> action)
        {
            INhDictIllnessData INhDictIllness = new INhDictIllnessData();
            // Each column is copied only when it is not DBNull, so a null column leaves that
            // property at the new entity's initial value instead of reaching Convert, which would
            // throw on DBNull.
            if (reader["ILLNESSID"] != System.DBNull.Value) INhDictIllness.IllnessID = reader["ILLNESSID"].ToString();
            if (reader["SERIALNO"] != System.DBNull.Value) INhDictIllness.SerialNo = Convert.ToInt32(reader["SERIALNO"]);
            if (reader["ILLNAME"] != System.DBNull.Value) INhDictIllness.IllName = reader["ILLNAME"].ToString();
            if (reader["NAME_PYJM"] != System.DBNull.Value) INhDictIllness.Name_PYJM = reader["NAME_PYJM"].ToString();
            if (reader["RATIONSTAN"] != System.DBNull.Value) INhDictIllness.RationStan = Convert.ToDecimal(reader["RATIONSTAN"]);
            if (reader["SUBSIDYSTAN"] != System.DBNull.Value) INhDictIllness.SubsidyStan = Convert.ToDecimal(reader["SUBSIDYSTAN"]);
            if (reader["SELFSTAN"] != System.DBNull.Value) INhDictIllness.SelfStan = Convert.ToDecimal(reader["SELFSTAN"]);
            if (reader["REMARK"] != System.DBNull.Value) INhDictIllness.Remark = reader["REMARK"].ToString();
            if (reader["OPERATORID"] != System.DBNull.Value) INhDictIllness.OperatorID = reader["OPERATORID"].ToString();
            // OperatorName comes from the T_OPERATOR join, not from I_NH_DICT_ILLNESS, and stays
            // unset when the left join finds no operator.
            if (reader["OperatorName"] != System.DBNull.Value) INhDictIllness.OperatorName = reader["OperatorName"].ToString();
            if (reader["CREATEDATE"] != System.DBNull.Value) INhDictIllness.CreateDate = Convert.ToDateTime(reader["CREATEDATE"]);
            if (reader["OPERATEDATE"] != System.DBNull.Value) INhDictIllness.OperateDate = Convert.ToDateTime(reader["OPERATEDATE"]);
            // The default GetAll and Get queries keep only rows where this equals 1, while
            // GetByPrimaryKey does not filter on it.
            if (reader["IS_ENABLE"] != System.DBNull.Value) INhDictIllness.Is_Enable = Convert.ToInt32(reader["IS_ENABLE"]);
            // The optional callback runs after the standard columns, so it can read extra columns
            // or overwrite mapped values before AcceptChange.
            if (action != null) action(reader, INhDictIllness);
            // Called after all values, including any set by the callback, have been assigned.
            INhDictIllness.AcceptChange();
            return INhDictIllness;
        }

        #endregion



        #region 增删改操作

        /// <summary>
        /// 插入一条疾病类别字典表
        /// </summary>
        /// <param name="entity">疾病类别字典对象数据层数据实体</param>
        public int Insert(INhDictIllnessData entity)
        {
            try
            {
                // Writes all twelve table columns; OperatorName is not stored because it belongs
                // to the joined operator table.
                string sqlText = "INSERT INTO I_NH_DICT_ILLNESS (ILLNESSID,SERIALNO,ILLNAME,NAME_PYJM,RATIONSTAN,SUBSIDYSTAN,SELFSTAN,REMARK,OPERATORID,CREATEDATE,OPERATEDATE,IS_ENABLE) VALUES (@ILLNESSID,@SERIALNO,@ILLNAME,@NAME_PYJM,@RATIONSTAN,@SUBSIDYSTAN,@SELFSTAN,@REMARK,@OPERATORID,@CREATEDATE,@OPERATEDATE,@IS_ENABLE)";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@ILLNESSID", entity.IllnessID);
                parameters.Add("@SERIALNO", entity.SerialNo);
                parameters.Add("@ILLNAME", entity.IllName);
                parameters.Add("@NAME_PYJM", entity.Name_PYJM);
                parameters.Add("@RATIONSTAN", entity.RationStan);
                parameters.Add("@SUBSIDYSTAN", entity.SubsidyStan);
                parameters.Add("@SELFSTAN", entity.SelfStan);
                parameters.Add("@REMARK", entity.Remark);
                parameters.Add("@OPERATORID", entity.OperatorID);
                parameters.Add("@CREATEDATE", entity.CreateDate);
                parameters.Add("@OPERATEDATE", entity.OperateDate);
                parameters.Add("@IS_ENABLE", entity.Is_Enable);
                // Returns the affected-row count reported by ExecuteNonQuery.
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception e)
            {
                // Any failure, including a database error or a null entity, is rethrown as
                // LogonException carrying the original message and inner exception.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 修改一条疾病类别字典表
        /// </summary>
        /// <param name="entity">疾病类别字典对象数据层数据实体</param>
        public int Update(INhDictIllnessData entity)
        {
            try
            {
                // Overwrites every column except the key, CREATEDATE included, so the entity must
                // carry its original creation date or that value is replaced.
                string sqlText = "UPDATE I_NH_DICT_ILLNESS SET SERIALNO=@SERIALNO,ILLNAME=@ILLNAME,NAME_PYJM=@NAME_PYJM,RATIONSTAN=@RATIONSTAN,SUBSIDYSTAN=@SUBSIDYSTAN,SELFSTAN=@SELFSTAN,REMARK=@REMARK,OPERATORID=@OPERATORID,CREATEDATE=@CREATEDATE,OPERATEDATE=@OPERATEDATE,IS_ENABLE=@IS_ENABLE WHERE ILLNESSID=@ILLNESSID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@SERIALNO", entity.SerialNo);
                parameters.Add("@ILLNAME", entity.IllName);
                parameters.Add("@NAME_PYJM", entity.Name_PYJM);
                parameters.Add("@RATIONSTAN", entity.RationStan);
                parameters.Add("@SUBSIDYSTAN", entity.SubsidyStan);
                parameters.Add("@SELFSTAN", entity.SelfStan);
                parameters.Add("@REMARK", entity.Remark);
                parameters.Add("@OPERATORID", entity.OperatorID);
                parameters.Add("@CREATEDATE", entity.CreateDate);
                parameters.Add("@OPERATEDATE", entity.OperateDate);
                parameters.Add("@IS_ENABLE", entity.Is_Enable);
                // ILLNESSID is added last, matching its place in the WHERE clause; it selects the
                // row and is never changed by this statement.
                parameters.Add("@ILLNESSID", entity.IllnessID);
                // Returns 0 when no row has the given ILLNESSID, so callers can detect a missing
                // record from the count.
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过主键删除数据实体
        /// </summary>
        /// <param name="illnessid">疾病类别编码</param>
        public int Delete(string illnessid)
        {
            try
            {
                // Removes the row itself rather than setting IS_ENABLE to 0.
                string sqlText = "DELETE FROM I_NH_DICT_ILLNESS WHERE ILLNESSID=@ILLNESSID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@ILLNESSID", illnessid);
                // Returns the number of rows deleted, which is 0 for an unknown id.
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }



        #endregion
        #region 查询操作
        /// <summary>
        /// 获取所有的疾病类别字典信息
        /// </summary>
        public EntityList<INhDictIllnessData> GetAll()
        {
            // Passing both as null gives the default query, which returns enabled rows ordered by
            // SERIALNO.
            return this.GetAll(null, null);
        }

        /// <summary>
        /// 获取所有的疾病类别字典信息
        /// </summary>
        /// <param name="isOrderBy">是否为排序</param>
        /// <param name="context">排序或SQL</param>
        public EntityList<INhDictIllnessData> GetAll(bool isOrderBy, string context)
        {
            // One string serves two roles. When the flag is true, context is treated as an ORDER
            // BY suffix. When it is false, context is treated as a replacement SELECT statement.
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
        /// 获取疾病类别字典数据
        /// </summary>
        /// <param name="orderBy">排序</param>
        /// <param name="sqlText">SQL</param>
        /// <returns>实体列表</returns>
        public EntityList<INhDictIllnessData> GetAll(string orderBy, string sqlText)
        {
            // Builds the final SQL by concatenation and streams every row through GetData.
            try
            {
                EntityList<INhDictIllnessData> entitys = new EntityList<INhDictIllnessData>();
                // The caller's text is appended after A.SERIALNO, so it extends the sort rather
                // than replacing it. For example, "DESC" yields " ORDER BY A.SERIALNO DESC", and
                // ", A.ILLNAME" adds a secondary key.
                orderBy = string.IsNullOrEmpty(orderBy) ? " ORDER BY A.SERIALNO " : " ORDER BY A.SERIALNO " + orderBy;
                // The default SELECT filters on IS_ENABLE=1 and joins T_OPERATOR. A
                // caller-supplied statement replaces all of that and only has the ORDER BY
                // appended, so it must alias the illness table as A, carry its own filter and
                // contain no ORDER BY of its own.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT A.ILLNESSID, A.SERIALNO, A.ILLNAME, A.NAME_PYJM, A.RATIONSTAN, A.SUBSIDYSTAN, A.SELFSTAN, A.REMARK, A.OPERATORID, B.OperatorName,A.CREATEDATE, A.OPERATEDATE, A.IS_ENABLE FROM I_NH_DICT_ILLNESS  A left join T_OPERATOR B on A.OperatorID=B.OperatorID where A.IS_ENABLE=1 " + orderBy : sqlText + orderBy;
                // The using block closes the reader even when mapping throws.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        INhDictIllnessData entity = this.GetData(reader);
                        entitys.Add(entity);
                    }
                }
                // Returns an empty list, never null, when no rows match.
                return entitys;
            }
            catch (Exception e)
            {
                // Wraps reader and mapping failures the same way as the write methods.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取疾病类别字典数据
        /// </summary>
        /// <returns>实体集合</returns>
        public EntityList<INhDictIllnessData> Get(string whereClause)
        {
            // Passes no sort suffix and no custom SQL, so only the where text varies.
            return this.Get(whereClause, null, null);
        }

        /// <summary>
        /// 获取疾病类别字典数据
        /// </summary>
        /// <returns>实体集合</returns>
        public EntityList<INhDictIllnessData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same switch as GetAll(bool, string): context is either a sort suffix or a
            // replacement SELECT, never both.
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
        /// 获取疾病类别字典数据
        /// </summary>
        /// <param name="whereClause">条件</param>
        /// <param name="orderBy">排序</param>
        /// <param name="sqlText">SQL</param>
        /// <returns>实体列表</returns>
        public EntityList<INhDictIllnessData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<INhDictIllnessData> entitys = new EntityList<INhDictIllnessData>();
                // The condition is appended after a fixed IS_ENABLE=1 test with no connector, so
                // it must begin with AND. For example, "AND A.SERIALNO > 10" gives " WHERE
                // A.IS_ENABLE=1 AND A.SERIALNO > 10".
                whereClause = string.IsNullOrEmpty(whereClause) ? " WHERE A.IS_ENABLE=1 " : " WHERE A.IS_ENABLE=1 " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? " ORDER BY A.SERIALNO " : " ORDER BY A.SERIALNO " + orderBy;
                // A custom statement is followed by the WHERE and ORDER BY clauses built above, so
                // it must end where a WHERE clause may start and must expose alias A.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT A.ILLNESSID,A.SERIALNO,A.ILLNAME,A.NAME_PYJM,A.RATIONSTAN,A.SUBSIDYSTAN,A.SELFSTAN,A.REMARK,A.OPERATORID,B.OperatorName,A.CREATEDATE,A.OPERATEDATE,A.IS_ENABLE FROM I_NH_DICT_ILLNESS  A left join T_OPERATOR B on A.OperatorID=B.OperatorID  " + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        INhDictIllnessData entity = this.GetData(reader);
                        entitys.Add(entity);
                    }
                }
                // Returns an empty list, never null, when nothing matches.
                return entitys;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过主键获取一条疾病类别字典数据
        /// </summary>
        /// <param name="illnessid">疾病类别编码</param>
        /// <returns>疾病类别字典数据实体</returns>
        public INhDictIllnessData GetByPrimaryKey(string illnessid)
        {
            // Uses the default joined query.
            return this.GetByPrimaryKey(illnessid, null);
        }

        /// <summary>
        /// 通过主键获取一条疾病类别字典数据
        /// </summary>
        /// <param name="illnessid">疾病类别编码</param>
        /// <param name="sqlText">SQL</param>
        /// <returns>疾病类别字典数据实体</returns>
        public INhDictIllnessData GetByPrimaryKey(string illnessid, string sqlText)
        {
            try
            {

                // Stays null when no row matches, so callers must check for null.
                INhDictIllnessData entity = null;
                // Unlike Get and GetAll, the default query does not test IS_ENABLE, so a disabled
                // record is still found by its key. The @ILLNESSID parameter is always added, so a
                // custom statement must use that name to receive the key.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT A.ILLNESSID,A.SERIALNO,A.ILLNAME,A.NAME_PYJM,A.RATIONSTAN,A.SUBSIDYSTAN,A.SELFSTAN,A.REMARK,A.OPERATORID,B.OperatorName,A.CREATEDATE,A.OPERATEDATE,A.IS_ENABLE FROM I_NH_DICT_ILLNESS  A left join T_OPERATOR B on A.OperatorID=B.OperatorID WHERE A.ILLNESSID=@ILLNESSID" : sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@ILLNESSID", illnessid);
                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    // Each row read replaces the previous entity, so if several rows came back,
                    // the last one would be returned.
                    while (reader.Read())
                    {
                        entity = this.GetData(reader);
                    }
                }
                return entity;
            }
            catch (Exception e)
            {
                // Rethrows any failure as LogonException, keeping the original as the inner
                // exception.
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
    }
}
