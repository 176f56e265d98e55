/*
 * Maps rows of the MM_USE table to MMUseData entities and back, running every statement through
 * the IDataAccess given to the constructor. Insert, Update and Delete bind entity values into a
 * QueryParameterCollection and return the affected row count. The read methods build SELECT text
 * from optional WHERE, ORDER BY and custom-select pieces, read it with a data reader, and turn
 * each row into an entity through GetData. The short GetAll and Get overloads all funnel into
 * their three-argument forms. Any exception is rethrown as a LogonException carrying the original
 * message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;

namespace EntityDAO.His.MedicalMaterialFull
{
    public class MMUseDAO
    {
        /// <summary>
        /// Provider for every statement; it is set only by the constructor, and each public method
        /// uses it without checking it.
        /// </summary>
        private IDataAccess data;

        public MMUseDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region MMUseDAO的摘要说明
        /// <summary>
        /// 医用材料使用表对象DAO类
        /// <para>Description : MMUseDAO.cs </para>
        /// </summary>
        /// <example>
        /// <code>
        /// 
        /// 如果是实体类，则需要如下示例的代码
        /// 
        /// EntityData.His.MedicalMaterialFull.MMUseData testEntity = new EntityData.His.MedicalMaterialFull.MMUseData();
        /// //初始化对象属性为不改变状态。若不加此句会导致第1次调用实体DAO方法报错。
        /// testEntity.AcceptChange();
        /// testEntity.Useid="";
        ///testEntity.Usename="";
        ///testEntity.Speelno="";
        ///testEntity.Strokeno="";
        ///testEntity.Customno="";
        ///testEntity.Isdisable=0;
        ///testEntity.Disabletime=DateTime.Now;
        /// //调用实体DAO的方法。以往耦合性较大代码写法 new EntityDAO.His.MedicalMaterialFull.MMUseDAO.Insert(testEntity),解耦和后不用这样使用
        /// new EntityDAO.His.MedicalMaterialFull.MMUseDAO(DataAccess.CreateDatabase()).Insert(testEntity);
        /// </code>
        /// </example>
        #endregion
        private EntityData.His.MedicalMaterialFull.MMUseData GetData(IDataReader reader)
        {
            // Convenience form with no extra per-row hook.
            return GetData(reader, null);
        }

        /// <summary>
        /// Copies the seven MM_USE columns by name, so any reader passed in, including one from a
        /// custom select, must expose all seven names or the indexer fails. A DBNull value leaves
        /// that property at the entity's own default. The optional action runs after the standard
        /// columns and before AcceptChange, so values it sets are also marked unchanged.
        /// </summary>
        private EntityData.His.MedicalMaterialFull.MMUseData GetData(IDataReader reader, Action<IDataReader, EntityData.His.MedicalMaterialFull.MMUseData> action)
        {
            EntityData.His.MedicalMaterialFull.MMUseData entity = new EntityData.His.MedicalMaterialFull.MMUseData();
            if (!(reader["USEID"] is DBNull))
            {
                entity.Useid = reader["USEID"].ToString();
            }
            if (!(reader["USENAME"] is DBNull))
            {
                entity.Usename = reader["USENAME"].ToString();
            }
            if (!(reader["SPEELNO"] is DBNull))
            {
                entity.Speelno = reader["SPEELNO"].ToString();
            }
            if (!(reader["STROKENO"] is DBNull))
            {
                entity.Strokeno = reader["STROKENO"].ToString();
            }
            if (!(reader["CUSTOMNO"] is DBNull))
            {
                entity.Customno = reader["CUSTOMNO"].ToString();
            }
            if (!(reader["ISDISABLE"] is DBNull))
            {
                // Convert.ToInt32 accepts whichever numeric type the provider returns for
                // ISDISABLE.
                entity.Isdisable = Convert.ToInt32(reader["ISDISABLE"]);
            }
            if (!(reader["DISABLETIME"] is DBNull))
            {
                entity.Disabletime = Convert.ToDateTime(reader["DISABLETIME"]);
            }
            if (action != null)
            {
                action(reader, entity);
            }
            // Marks the loaded values as unchanged, so an entity fresh from the database starts
            // with no pending changes.
            entity.AcceptChange();

            return entity;
        }

        #region 增加表MM_USE的数据对象
        /// <summary>
        /// 增加表MM_USE的数据对象
        ///<returns>执行的记录行数</returns>
        /// </summary>
        /// <param name="entity">需要插入的数据对象</param>
        public int Insert(EntityData.His.MedicalMaterialFull.MMUseData entity)
        {
            try
            {
                // Writes all seven columns, including USEID, so the entity must carry its key
                // before Insert is called.
                string strSql = "INSERT INTO MM_USE (USEID,USENAME,SPEELNO,STROKENO,CUSTOMNO,ISDISABLE,DISABLETIME) VALUES (@USEID,@USENAME,@SPEELNO,@STROKENO,@CUSTOMNO,@ISDISABLE,@DISABLETIME)";
                QueryParameterCollection queryParaCollection = new QueryParameterCollection();

                queryParaCollection.Add("@USEID", entity.Useid);
                queryParaCollection.Add("@USENAME", entity.Usename);
                queryParaCollection.Add("@SPEELNO", entity.Speelno);
                queryParaCollection.Add("@STROKENO", entity.Strokeno);
                queryParaCollection.Add("@CUSTOMNO", entity.Customno);
                queryParaCollection.Add("@ISDISABLE", entity.Isdisable);
                queryParaCollection.Add("@DISABLETIME", entity.Disabletime);

                // Returns the row count reported by the provider, normally 1 for a successful
                // insert.
                return data.ExecuteNonQuery(strSql, queryParaCollection);
            }
            catch (Exception ex)
            {
                // Wraps any failure, keeping the original exception as the inner exception.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 更新表MM_USE的数据对象
        /// <summary>
        /// 更新表MM_USE的数据对象
        ///<returns>执行的记录行数</returns>
        /// </summary>
        /// <param name="entity">需要更新的数据对象</param>
        public int Update(EntityData.His.MedicalMaterialFull.MMUseData entity)
        {
            try
            {
                // USEID appears only in the WHERE clause, so Update can never change an entity's
                // key, and it returns 0 when no row has that USEID.
                string strSql = "UPDATE MM_USE SET USENAME=@USENAME,SPEELNO=@SPEELNO,STROKENO=@STROKENO,CUSTOMNO=@CUSTOMNO,ISDISABLE=@ISDISABLE,DISABLETIME=@DISABLETIME WHERE USEID=@USEID";
                QueryParameterCollection queryParaCollection = new QueryParameterCollection();

                queryParaCollection.Add("@USENAME", entity.Usename);
                queryParaCollection.Add("@SPEELNO", entity.Speelno);
                queryParaCollection.Add("@STROKENO", entity.Strokeno);
                queryParaCollection.Add("@CUSTOMNO", entity.Customno);
                queryParaCollection.Add("@ISDISABLE", entity.Isdisable);
                queryParaCollection.Add("@DISABLETIME", entity.Disabletime);

                queryParaCollection.Add("@USEID", entity.Useid);

                return data.ExecuteNonQuery(strSql, queryParaCollection);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 删除表MM_USE的数据对象
        /// <summary>
        /// 删除表MM_USE的数据对象
        ///<returns>执行的记录行数</returns>
        /// </summary>
        /// <param name="useid">USEID</param>
        public int Delete(string useid)
        {
            try
            {
                // Returns 0 rather than failing when no row matches the given USEID.
                string strSql = "DELETE FROM MM_USE WHERE USEID=@USEID";
                QueryParameterCollection queryParaCollection = new QueryParameterCollection();
                queryParaCollection.Add("@USEID", useid);

                return data.ExecuteNonQuery(strSql, queryParaCollection);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 返回表的所有对象
        /// <summary>
        /// 返回表MM_USE的所有对象
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> GetAll()
        {
            // Passing null for both pieces selects every row from MM_USE in the order the database
            // returns them.
            return GetAll(null, null);
        }
        #endregion
        #region 返回表的所有对象
        /// <summary>
        /// 返回表MM_USE的所有对象
        /// </summary>
        /// <param name="isOrderBy"> true是Order by ,false 不是</param>
        /// <param name="context">根据条件进行查询的字符串</param>
        /// <returns>返回表中指定条件的对象集合</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides what context means: true treats it as an ORDER BY expression, false
            // as a full custom select. For example, GetAll(true, "USENAME") runs the default
            // select followed by " ORDER BY USENAME".
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }
        }
        #endregion
        #region 返回表的所有对象
        /// <summary>
        /// 返回表MM_USE的所有对象
        /// </summary>
        /// <param name="orderBy">OrderBy 字符串</param>
        /// <param name="sqlText">自定义的Select 语句,如果是Select * from V_MM_USE ,类似的语句就不需了，自已指定</param>
        /// <returns>返回表中指定条件的对象集合</returns>

        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> GetAll(string orderBy, string sqlText)
        {

            try
            {
                SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list = new SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData>();

                // A null or empty orderBy adds nothing, so no dangling ORDER BY keyword is
                // produced.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;

                // A custom sqlText replaces the default select, and the ORDER BY is appended
                // straight after it. For example, "SELECT * FROM V_MM_USE" with orderBy "USEID"
                // becomes "SELECT * FROM V_MM_USE ORDER BY USEID".
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT USEID,USENAME,SPEELNO,STROKENO,CUSTOMNO,ISDISABLE,DISABLETIME FROM MM_USE" + orderBy : sqlText + orderBy;


                // The statement runs with no parameters, exactly as built, and the using block
                // closes the reader even if GetData throws.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EntityData.His.MedicalMaterialFull.MMUseData entity = GetData(reader);
                        list.Add(entity);
                    }
                }
                // With no matching rows the list comes back empty, not null.
                return list;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Get 若不索引条件查询
        /// <summary>
        /// 返回Data
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> Get(string whereClause)
        {
            // Forwards to the three-argument Get with no ordering and the default select.
            return Get(whereClause, null, null);
        }
        #endregion
        #region Get 若不索引条件查询
        /// <summary>
        /// 返回table的所有对象
        /// </summary>
        /// <param name="isOrderBy"> true是Order by ,false 不是</param>
        /// <param name="context">根据条件进行查询的字符串</param>
        /// <returns>返回表中指定条件的对象集合</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same flag rule as GetAll: true makes context the ORDER BY expression, false makes it
            // the custom select text.
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }
        #endregion
        #region Get
        /// <summary>
        /// 返回Table的所有对象
        /// </summary>
        /// <param name="whereClause">查询条件，不会附加Where关键字</param>
        /// <param name="orderBy">OrderBy 字符串</param>
        /// <param name="sqlText">自定义的Select 语句,如果是Select * from Table ,类似的语句就不需了，自已指定</param>
        /// <returns></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData> list = new SystemFramework.NewCommon.EntityList<EntityData.His.MedicalMaterialFull.MMUseData>();
                // The WHERE keyword is added here, so callers pass only the condition. For
                // example, Get("ISDISABLE=0", "USENAME", null) runs the default select followed by
                // " WHERE ISDISABLE=0 ORDER BY USENAME".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;

                // The WHERE is appended directly after a custom sqlText, so a custom select that
                // already has its own WHERE would end up with a second one.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT USEID,USENAME,SPEELNO,STROKENO,CUSTOMNO,ISDISABLE,DISABLETIME FROM MM_USE" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EntityData.His.MedicalMaterialFull.MMUseData entity = GetData(reader);
                        list.Add(entity);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region GetByPrimaryKey
        /// <summary>
        /// 根据主键查询
        /// </summary>
        /// <param name="useid">USEID</param>
        /// <returns>返回对象</returns>
        public EntityData.His.MedicalMaterialFull.MMUseData GetByPrimaryKey(string useid)
        {
            return GetByPrimaryKey(useid, null);
        }
        #endregion
        #region GetByPrimaryKey
        /// <summary>
        /// 根据主键查询
        /// </summary>
        /// <param name="useid">USEID</param>
        /// <param name="sqlText">自定义的Select 语句</param>
        /// <returns>返回对象</returns>
        public EntityData.His.MedicalMaterialFull.MMUseData GetByPrimaryKey(string useid, string sqlText)
        {
            try
            {
                // Stays null when no row matches, so callers must check for null.
                EntityData.His.MedicalMaterialFull.MMUseData entity = null;
                // Only @USEID is bound below, so a custom sqlText may refer to no other parameter.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT USEID,USENAME,SPEELNO,STROKENO,CUSTOMNO,ISDISABLE,DISABLETIME FROM MM_USE WHERE USEID=@USEID" : sqlText;
                QueryParameterCollection queryParaCollection = new QueryParameterCollection();

                queryParaCollection.Add("@USEID", useid);
                using (IDataReader reader = data.ExecuteReader(sqlText, queryParaCollection))
                {
                    // Each row read overwrites entity, so if a custom select returns several rows
                    // the last one is kept.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                return entity;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
