/*
 * Maps rows of table S_SICKNESSCODE to and from SSicknesscodeData entities through the IDataAccess
 * given to the constructor. Insert, Update and Delete send parameterized statements and return the
 * affected-row count, with SICKNESSID as the key for Update and Delete. The query methods build a
 * SELECT text from optional WHERE, ORDER BY and replacement-SQL pieces, read the result with a
 * data reader and turn each row into an entity through GetData. Any exception raised while a
 * method talks to the database is rethrown as a LogonException that wraps the original.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;



namespace EntityDAO.His.EMRPAD
{
    using EntityData = EntityData.His.EMRPAD;
    /// <summary>
    /// 新医疗疾病（表：S_SICKNESSCODE）数据访问层
    /// </summary>
    public class SSicknesscodeDAO
    {
        #region 构造函数

        /// <summary>
        /// Set only by the constructor and used by every database method; the constructor does not
        /// check it for null.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">数据访问</param>
        public SSicknesscodeDAO(IDataAccess data)
        {
            this.data = data;
        }

        #endregion

        #region 抽取类

        /// <summary>
        /// Shortcut used by the list queries: no extra column handler is passed, so only the twelve
        /// standard columns are read.
        /// </summary>
        private EntityData.SSicknesscodeData GetData(IDataReader reader)
        {
            return this.GetData(reader, null);
        }
        /// <summary>
        /// Reads each standard column by name and skips DBNull values, so a NULL column leaves that
        /// property at whatever the new entity starts with. The optional action runs after the
        /// standard columns, letting a caller copy extra columns from the same reader row. Because
        /// every column is read by name, the reader must return all twelve columns.
        /// </summary>
        private EntityData.SSicknesscodeData GetData(IDataReader reader, Action<IDataReader, EntityData.SSicknesscodeData> action)
        {
            EntityData.SSicknesscodeData entity = new EntityData.SSicknesscodeData();
            //setting entity.
            if (reader["CODENO"] != DBNull.Value) entity.Codeno = reader["CODENO"].ToString();//代码  
            if (reader["CUSTOMNO"] != DBNull.Value) entity.Customno = reader["CUSTOMNO"].ToString(); //院内代码  
            // Convert.ToInt32 throws on a value that is not numeric, and that exception reaches
            // the calling query's catch block.
            if (reader["HASCHILD"] != DBNull.Value) entity.Haschild = Convert.ToInt32(reader["HASCHILD"]); //下级数 
            if (reader["ICD"] != DBNull.Value) entity.Icd = reader["ICD"].ToString();//ICD码  
            if (reader["ICD1"] != DBNull.Value) entity.Icd1 = reader["ICD1"].ToString();//旧ICD码
            if (reader["ICD2"] != DBNull.Value) entity.Icd2 = reader["ICD2"].ToString();//医保代码
            if (reader["ICD3"] != DBNull.Value) entity.Icd3 = reader["ICD3"].ToString();//不用 
            if (reader["PARENTID"] != DBNull.Value) entity.Parentid = reader["PARENTID"].ToString(); //父代码标识
            if (reader["SICKNESSID"] != DBNull.Value) entity.Sicknessid = reader["SICKNESSID"].ToString();//疾病唯一标识码 
            if (reader["SICKNESSNAME"] != DBNull.Value) entity.Sicknessname = reader["SICKNESSNAME"].ToString();//疾病名称
            if (reader["SPELLNO"] != DBNull.Value) entity.Spellno = reader["SPELLNO"].ToString();  //助记符
            if (reader["STROKENO"] != DBNull.Value) entity.Strokeno = reader["STROKENO"].ToString(); //五笔助记符
            //end.
            if (action != null) action(reader, entity);
            // AcceptChange is called after the action, so values set by the action are treated the
            // same way as the standard columns.
            entity.AcceptChange();
            return entity;
        }

        #endregion

        #region 基本方法

        /// <summary>
        /// 增加记录.
        /// </summary>
        /// <param name="entity">实体.</param>
        /// <returns>影响行数.</returns>
        public int Insert(EntityData.SSicknesscodeData entity)
        {
            try
            {
                // Every column, including SICKNESSID, comes from the entity, so the caller must
                // supply the identifier; this method does not generate one.
                string sql = "INSERT INTO S_SICKNESSCODE (CODENO,CUSTOMNO,HASCHILD,ICD,ICD1,ICD2,ICD3,PARENTID,SICKNESSID,SICKNESSNAME,SPELLNO,STROKENO) VALUES (@CODENO,@CUSTOMNO,@HASCHILD,@ICD,@ICD1,@ICD2,@ICD3,@PARENTID,@SICKNESSID,@SICKNESSNAME,@SPELLNO,@STROKENO)";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CODENO", entity.Codeno); //代码  
                parms.Add("@CUSTOMNO", entity.Customno); //院内代码  
                parms.Add("@HASCHILD", entity.Haschild); //下级数 
                parms.Add("@ICD", entity.Icd); //ICD码  
                parms.Add("@ICD1", entity.Icd1); //旧ICD码
                parms.Add("@ICD2", entity.Icd2); //医保代码
                parms.Add("@ICD3", entity.Icd3); //不用 
                parms.Add("@PARENTID", entity.Parentid); //父代码标识
                parms.Add("@SICKNESSID", entity.Sicknessid); //疾病唯一标识码 
                parms.Add("@SICKNESSNAME", entity.Sicknessname); //疾病名称
                parms.Add("@SPELLNO", entity.Spellno); //助记符
                parms.Add("@STROKENO", entity.Strokeno); //五笔助记符
                // Returns the number of rows that ExecuteNonQuery reports as inserted.
                return this.data.ExecuteNonQuery(sql, parms);
            }
            catch (Exception error)
            {
                // Keeps the original message and passes the exception as the inner exception, so
                // the real cause stays available to callers. The same wrapping is used in every
                // method below.
                throw (new LogonException(error.Message, error));
            }
        }

        /// <summary>
        /// 修改记录.
        /// </summary>
        /// <param name="entity">修改实体.</param>
        /// <returns>影响行数.</returns>
        public int Update(EntityData.SSicknesscodeData entity)
        {
            try
            {
                // SICKNESSID appears only in the WHERE clause, so this method cannot change a
                // record's identifier. Every other column is overwritten with the entity's value,
                // including properties the caller never set.
                string sql = "UPDATE S_SICKNESSCODE SET CODENO=@CODENO,CUSTOMNO=@CUSTOMNO,HASCHILD=@HASCHILD,ICD=@ICD,ICD1=@ICD1,ICD2=@ICD2,ICD3=@ICD3,PARENTID=@PARENTID,SICKNESSNAME=@SICKNESSNAME,SPELLNO=@SPELLNO,STROKENO=@STROKENO WHERE SICKNESSID=@SICKNESSID";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@CODENO", entity.Codeno); //代码  
                parms.Add("@CUSTOMNO", entity.Customno); //院内代码  
                parms.Add("@HASCHILD", entity.Haschild); //下级数 
                parms.Add("@ICD", entity.Icd); //ICD码  
                parms.Add("@ICD1", entity.Icd1); //旧ICD码
                parms.Add("@ICD2", entity.Icd2); //医保代码
                parms.Add("@ICD3", entity.Icd3); //不用 
                parms.Add("@PARENTID", entity.Parentid); //父代码标识
                parms.Add("@SICKNESSNAME", entity.Sicknessname); //疾病名称
                parms.Add("@SPELLNO", entity.Spellno); //助记符
                parms.Add("@STROKENO", entity.Strokeno); //五笔助记符
                // Added after the SET values, in the same order in which its placeholder appears
                // in the statement.
                parms.Add("@SICKNESSID", entity.Sicknessid); //疾病唯一标识码 
                return this.data.ExecuteNonQuery(sql, parms);
            }
            catch (Exception error)
            {
                throw (new LogonException(error.Message, error));
            }
        }

        /// <summary>
        /// 删除记录.
        /// </summary>
        /// <param name="sicknessid">新医疗疾病标识码.</param>
        /// <returns>影响行数.</returns>
        public int Delete(string sicknessid)
        {
            try
            {
                string sql = "DELETE FROM S_SICKNESSCODE WHERE SICKNESSID=@SICKNESSID";
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@SICKNESSID", sicknessid);
                // Returns 0 when no row has this identifier; that case does not throw.
                return this.data.ExecuteNonQuery(sql, parms);
            }
            catch (Exception error)
            {
                throw (new LogonException(error.Message, error));
            }
        }

        #endregion

        #region 扩展方法

        /// <summary>
        /// 查询所有实体.
        /// </summary>
        /// <returns>实体集</returns>
        public EntityList<EntityData.SSicknesscodeData> GetAll()
        {
            // Both pieces are null, so the default SELECT runs with no filter and no ordering.
            return this.GetAll(null, null);
        }
        /// <summary>
        /// 查询所有实体.
        /// </summary>
        /// <param name="isOrderBy">是否解决.</param>
        /// <param name="context">ORDER BY 字段, 或 Sql语句.</param>
        /// <returns>实体列表.</returns>
        public EntityList<EntityData.SSicknesscodeData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides what context means. With true it is an ORDER BY column list, so
            // GetAll(true, "CODENO") runs the default SELECT followed by " ORDER BY CODENO". With
            // false it is a complete SQL text that replaces the default SELECT.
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
        /// 查询所有实体
        /// </summary>
        /// <param name="orderBy">附加排序字段.</param>
        /// <param name="sqlText">附加查询语句.</param>
        /// <returns>实体列表.</returns>
        public EntityList<EntityData.SSicknesscodeData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.SSicknesscodeData> list = new EntityList<EntityData.SSicknesscodeData>();
                // A null or empty orderBy adds nothing. Any other value is placed after the
                // keyword exactly as given.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A custom sqlText replaces the default SELECT, but the ORDER BY piece is still
                // appended to it, so the custom text must accept a trailing ORDER BY and must
                // return the columns that GetData reads.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CODENO,CUSTOMNO,HASCHILD,ICD,ICD1,ICD2,ICD3,PARENTID,SICKNESSID,SICKNESSNAME,SPELLNO,STROKENO FROM S_SICKNESSCODE" + orderBy : sqlText + orderBy;
                // The using block disposes the reader even when GetData throws partway through the
                // rows.
                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EntityData.SSicknesscodeData entity = GetData(reader);
                        list.Add(entity);
                    }
                }
                // An empty list, not null, is returned when no rows match.
                return list;
            }
            catch (Exception error)
            {
                throw (new LogonException(error.Message, error));
            }
        }

        /// <summary>
        /// 查询记录.
        /// </summary>
        /// <param name="whereClause">字段查询.</param>
        /// <returns>实体列表.</returns>
        public EntityList<EntityData.SSicknesscodeData> Get(string whereClause)
        {
            // Filters only; no ordering and no replacement SQL are applied.
            return this.Get(whereClause, null, null);
        }
        /// <summary>
        /// 查询记录.
        /// </summary>
        /// <param name="whereClause">字段查询.</param>
        /// <param name="isOrderBy">是否解决.</param>
        /// <param name="context">ORDER BY 字段, 或 Sql语句.</param>
        /// <returns>实体列表.</returns>
        public EntityList<EntityData.SSicknesscodeData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same choice as in GetAll: true treats context as ORDER BY columns, and false treats
            // it as SQL text that replaces the default SELECT.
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
        /// 查询记录.
        /// </summary>
        /// <param name="whereClause">字段查询.</param>
        /// <param name="orderBy">附加排序字段.</param>
        /// <param name="sqlText">附加查询语句.</param>
        /// <returns>实体列表.</returns>
        public EntityList<EntityData.SSicknesscodeData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.SSicknesscodeData> list = new EntityList<EntityData.SSicknesscodeData>();
                // whereClause is given without the WHERE keyword and is inserted as is, so
                // ICD='A01' becomes " WHERE ICD='A01'".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // The pieces are always joined as SELECT, then WHERE, then ORDER BY.
                // Get("PARENTID='0'", "CODENO", null) runs the default SELECT followed by " WHERE
                // PARENTID='0' ORDER BY CODENO". With a custom sqlText the WHERE is still
                // appended, so that text must be one a WHERE clause can follow.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CODENO,CUSTOMNO,HASCHILD,ICD,ICD1,ICD2,ICD3,PARENTID,SICKNESSID,SICKNESSNAME,SPELLNO,STROKENO FROM S_SICKNESSCODE" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EntityData.SSicknesscodeData entity = GetData(reader);
                        list.Add(entity);
                    }
                }
                return list;
            }
            catch (Exception error)
            {
                throw (new LogonException(error.Message, error));
            }
        }

        /// <summary>
        /// 通过主键查询记录.
        /// </summary>
        /// <param name="sicknessid">新医疗疾病标识码.</param>
        /// <returns>实体.</returns>
        public EntityData.SSicknesscodeData GetByPrimaryKey(string sicknessid)
        {
            return this.GetByPrimaryKey(sicknessid, null);
        }
        /// <summary>
        /// 通过主键查询记录.
        /// </summary>
        /// <param name="sicknessid">新医疗疾病标识码.</param>
        /// <param name="sqlText">附加查询语句.</param>
        /// <returns>实体.</returns>
        public EntityData.SSicknesscodeData GetByPrimaryKey(string sicknessid, string sqlText)
        {
            try
            {
                EntityData.SSicknesscodeData entity = null;
                // A custom sqlText replaces the whole statement, but @SICKNESSID is still bound
                // below, so the custom text is expected to use that placeholder.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CODENO,CUSTOMNO,HASCHILD,ICD,ICD1,ICD2,ICD3,PARENTID,SICKNESSID,SICKNESSNAME,SPELLNO,STROKENO FROM S_SICKNESSCODE WHERE SICKNESSID=@SICKNESSID" : sqlText;
                QueryParameterCollection parms = new QueryParameterCollection();
                parms.Add("@SICKNESSID", sicknessid);
                using (IDataReader reader = this.data.ExecuteReader(sqlText, parms))
                {
                    // Each matching row overwrites the entity, so if more than one row matches,
                    // the last row read is returned.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                // Returns null when no row matches the identifier.
                return entity;
            }
            catch (Exception error)
            {
                throw (new LogonException(error.Message, error));
            }
        }

        #endregion
    }
}
