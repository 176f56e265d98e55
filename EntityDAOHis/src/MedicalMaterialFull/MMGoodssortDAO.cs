/*
 * Maps rows of the MM_GOODSSORT table to MMGoodssortData entities and back, sending every
 * statement through the injected IDataAccess. Insert, Update and Delete bind entity values to
 * named parameters and return what ExecuteNonQuery reports. The read methods build a SELECT, open
 * a reader and turn each row into an entity through GetData. The shorter overloads of GetAll, Get
 * and GetByPrimaryKey all call one worker overload, which uses the built-in column list when no
 * custom SQL is given. Any exception on these paths is rethrown as LogonException, keeping the
 * original message and the original exception as its inner exception.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using SystemFramework.NewCommon;
using EntityData.His.MedicalMaterialFull;

namespace EntityDAO.His.MedicalMaterialFull
{
    public class MMGoodssortDAO
    {
        /// <summary>
        /// Set once by the constructor and used by every statement; the class keeps no other state
        /// between calls.
        /// </summary>
        private IDataAccess data;

        public MMGoodssortDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// All the read methods call this overload, which maps the current row with no extra hook.
        /// </summary>
        private MMGoodssortData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Copies the seven named columns of the reader's current row into a new entity. A DBNull
        /// column is skipped, so that property keeps whatever value a new entity starts with.
        /// Columns are looked up by name, so a custom query passed to the read methods must return
        /// all seven. The caller must already have moved the reader onto a row with Read().
        /// </summary>
        private MMGoodssortData GetData(IDataReader reader, Action<IDataReader, MMGoodssortData> action)
        {

            MMGoodssortData entity = new MMGoodssortData();

            if (!System.DBNull.Value.Equals(reader["GSID"]))
            {
                entity.Gsid = reader["GSID"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["GSNAME"]))
            {
                entity.Gsname = reader["GSNAME"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["SPEELNO"]))
            {
                entity.Speelno = reader["SPEELNO"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["STROKENO"]))
            {
                entity.Strokeno = reader["STROKENO"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["CUSTOMNO"]))
            {
                entity.Customno = reader["CUSTOMNO"].ToString();
            }

            if (!System.DBNull.Value.Equals(reader["ISDISABLE"]))
            {
                entity.Isdisable = Convert.ToInt32(reader["ISDISABLE"]);
            }

            if (!System.DBNull.Value.Equals(reader["DISABLETIME"]))
            {
                entity.Disabletime = Convert.ToDateTime(reader["DISABLETIME"]);
            }



            /// 根据需要可以添加自定义处理方法
            if (action != null)
            {
                action(reader, entity);
            }

            // Runs after every assignment, including any made by the action, so it sees the fully
            // loaded entity just before it is returned.
            entity.AcceptChange();
            return entity;
        }

        /// <summary>
        /// Inserts one row with all seven columns taken from the entity, including the GSID key,
        /// which the caller must set. Returns the value from data.ExecuteNonQuery unchanged.
        /// </summary>
        public int Insert(MMGoodssortData entity)
        {
            try
            {
                string sqlText = @"INSERT INTO MM_GOODSSORT (GSID,GSNAME,SPEELNO,STROKENO,CUSTOMNO,ISDISABLE,DISABLETIME) VALUES (@GSID,@GSNAME,@SPEELNO,@STROKENO,@CUSTOMNO,@ISDISABLE,@DISABLETIME)";
                QueryParameterCollection collection = new QueryParameterCollection();
                collection.Add("@GSID", entity.Gsid);
                collection.Add("@GSNAME", entity.Gsname);
                collection.Add("@SPEELNO", entity.Speelno);
                collection.Add("@STROKENO", entity.Strokeno);
                collection.Add("@CUSTOMNO", entity.Customno);
                collection.Add("@ISDISABLE", entity.Isdisable);
                collection.Add("@DISABLETIME", entity.Disabletime);
                return data.ExecuteNonQuery(sqlText, collection);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }

        }

        /// <summary>
        /// Overwrites every non-key column of the row whose GSID equals entity.Gsid. Parameters are
        /// added in the order of the placeholders, with the key last to match the WHERE. If no row
        /// has that GSID, nothing changes and no error is raised here.
        /// </summary>
        public int Update(MMGoodssortData entity)
        {
            try
            {
                string sqlText = @"UPDATE MM_GOODSSORT SET GSNAME=@GSNAME,SPEELNO=@SPEELNO,STROKENO=@STROKENO,CUSTOMNO=@CUSTOMNO,ISDISABLE=@ISDISABLE,DISABLETIME=@DISABLETIME WHERE GSID=@GSID";
                QueryParameterCollection collection = new QueryParameterCollection();
                collection.Add("@GSNAME", entity.Gsname);
                collection.Add("@SPEELNO", entity.Speelno);
                collection.Add("@STROKENO", entity.Strokeno);
                collection.Add("@CUSTOMNO", entity.Customno);
                collection.Add("@ISDISABLE", entity.Isdisable);
                collection.Add("@DISABLETIME", entity.Disabletime);
                collection.Add("@GSID", entity.Gsid);
                return data.ExecuteNonQuery(sqlText, collection);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }

        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="gsid">ID</param>
        public int Delete(string gsid)
        {
            try
            {
                string sqlText = @"DELETE FROM MM_GOODSSORT WHERE GSID=@GSID";
                QueryParameterCollection collection = new QueryParameterCollection();
                collection.Add("@GSID", gsid);
                return data.ExecuteNonQuery(sqlText, collection);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }

        }

        public EntityList<MMGoodssortData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// Sends the single string to orderBy when isOrderBy is true and to sqlText otherwise. For
        /// example, GetAll(true, "GSNAME") runs the built-in SELECT followed by " ORDER BY GSNAME",
        /// while GetAll(false, q) runs q exactly as given.
        /// </summary>
        public EntityList<MMGoodssortData> GetAll(bool isOrderBy, string context)
        {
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
        /// When orderBy is null or empty nothing is added; otherwise " ORDER BY " plus the text is
        /// appended to either the built-in SELECT or the caller's sqlText. The text is inserted as
        /// written, not as a parameter. The method always returns a list, which is empty when no
        /// rows come back.
        /// </summary>
        public EntityList<MMGoodssortData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<MMGoodssortData> entityList = new EntityList<MMGoodssortData>();

                // 排序
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;

                // 查询语句
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT GSID,GSNAME,SPEELNO,STROKENO,CUSTOMNO,ISDISABLE,DISABLETIME FROM MM_GOODSSORT" + orderBy
                : sqlText + orderBy;
                // The using block closes the reader even when GetData throws, before the exception
                // is wrapped below.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        MMGoodssortData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
                return entityList;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }

        }


        public EntityList<MMGoodssortData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// Routes context the same way as GetAll(bool, string) and passes whereClause through
        /// unchanged.
        /// </summary>
        public EntityList<MMGoodssortData> Get(string whereClause, bool isOrderBy, string context)
        {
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
        /// Builds the statement as base + " WHERE " + whereClause + " ORDER BY " + orderBy, leaving
        /// out each part that is null or empty. Example: Get("ISDISABLE=0", "GSNAME", null) runs
        /// the built-in SELECT ending in " WHERE ISDISABLE=0 ORDER BY GSNAME". Because " WHERE " is
        /// appended after it, a custom sqlText must not already contain its own WHERE clause when
        /// whereClause is given.
        /// </summary>
        public EntityList<MMGoodssortData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<MMGoodssortData> entityList = new EntityList<MMGoodssortData>();

                // 查询条件
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;

                // 排序
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;

                // 查询语句
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT GSID,GSNAME,SPEELNO,STROKENO,CUSTOMNO,ISDISABLE,DISABLETIME FROM MM_GOODSSORT" + whereClause + orderBy
                : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        MMGoodssortData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
                return entityList;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }

        }

        public MMGoodssortData GetByPrimaryKey(string gsid)
        {
            return GetByPrimaryKey(gsid, null);
        }

        public MMGoodssortData GetByPrimaryKey(string gsid, string sqlText)
        {
            try
            {
                MMGoodssortData entity = null;

                // 查询语句
                sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT GSID,GSNAME,SPEELNO,STROKENO,CUSTOMNO,ISDISABLE,DISABLETIME FROM MM_GOODSSORT WHERE GSID=@GSID"
                : sqlText;

                QueryParameterCollection collection = new QueryParameterCollection();

                collection.Add("@GSID", gsid);
                using (IDataReader reader = data.ExecuteReader(sqlText, collection))
                {
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                return entity;
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }

        }
    }
}
