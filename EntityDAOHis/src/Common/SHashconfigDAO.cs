/*
 * Reads and writes rows of the S_HASHCONFIG table through the IDataAccess passed to the
 * constructor. Insert, Update and Delete run parameterized statements keyed by SID. The GetAll and
 * Get overloads all end in a core method that builds SELECT text from optional where, order and
 * base-SQL pieces, reads every row through GetData and collects the rows into an EntityList. Any
 * database failure reaches the caller as a LogonException, with the original exception kept as the
 * inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace EntityDAO.His.Common
{
    /// <summary>
    /// 数据访问:SHashconfigDAO
    /// </summary>
    public class SHashconfigDAO
    {
        /// <summary>
        /// Every query and statement in this class runs through this one connection object, set
        /// once by the constructor.
        /// </summary>
        private IDataAccess data;

        public SHashconfigDAO(IDataAccess data)
        {
            this.data = data;
        }
        private EntityData.His.Common.SHashconfigData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Reads SID, SKEY, SVALUE and SREMARK by column name, so any SELECT whose reader comes
        /// here must return all four names. A NULL column leaves that property at its default.
        /// </summary>
        private EntityData.His.Common.SHashconfigData GetData(IDataReader reader, Action<IDataReader, EntityData.His.Common.SHashconfigData> action)
        {
            EntityData.His.Common.SHashconfigData row = new EntityData.His.Common.SHashconfigData();
            if (reader["SID"] != DBNull.Value)
            {
                row.Sid = reader["SID"].ToString();
            }
            if (reader["SKEY"] != DBNull.Value)
            {
                row.Skey = reader["SKEY"].ToString();
            }
            if (reader["SVALUE"] != DBNull.Value)
            {
                row.Svalue = reader["SVALUE"].ToString();
            }
            if (reader["SREMARK"] != DBNull.Value)
            {
                row.Sremark = reader["SREMARK"].ToString();
            }
            // The optional hook runs after the four standard columns are copied. This lets a
            // caller read extra columns or overwrite fields before AcceptChange.
            if (action != null)
            {
                action(reader, row);
            }
            // AcceptChange comes last, so anything the hook set is already on the row when it is
            // called.
            row.AcceptChange();
            return row;
        }


        #region 增加一行数据
        public int Insert(EntityData.His.Common.SHashconfigData entity)
        {
            try
            {
                string sqlText = @"INSERT INTO S_HASHCONFIG (SID,SKEY,SVALUE,SREMARK) VALUES (@SID,@SKEY,@SVALUE,@SREMARK)";

                QueryParameterCollection collection = new QueryParameterCollection();
                collection.Add("@SID", entity.Sid);
                collection.Add("@SKEY", entity.Skey);
                collection.Add("@SVALUE", entity.Svalue);
                collection.Add("@SREMARK", entity.Sremark);
                // Returns whatever ExecuteNonQuery reports for the insert.
                return data.ExecuteNonQuery(sqlText, collection);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 更新一行数据
        public int Update(EntityData.His.Common.SHashconfigData entity)
        {
            try
            {
                // The row is matched on entity.Sid, and SID is set to that same value. An entity's
                // SID therefore cannot be changed through this method.
                string sqlText = @"UPDATE S_HASHCONFIG SET SID=@SID,SKEY=@SKEY,SVALUE=@SVALUE,SREMARK=@SREMARK WHERE SID=@SID";

                QueryParameterCollection collection = new QueryParameterCollection();
                collection.Add("@SID", entity.Sid);
                collection.Add("@SKEY", entity.Skey);
                collection.Add("@SVALUE", entity.Svalue);
                collection.Add("@SREMARK", entity.Sremark);
                return data.ExecuteNonQuery(sqlText, collection);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 删除一行数据
        public int Delete(string sid)
        {
            try
            {
                // Removes only the rows whose SID equals the argument. If none match, the value
                // ExecuteNonQuery reports is returned with no error.
                string sqlText = @"DELETE FROM S_HASHCONFIG WHERE SID=@SID";

                QueryParameterCollection collection = new QueryParameterCollection();
                collection.Add("@SID", sid);
                return data.ExecuteNonQuery(sqlText, collection);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 查询 - GetAll
        public EntityList<EntityData.His.Common.SHashconfigData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// The flag decides what context means. When it is true, context is used as the ORDER BY
        /// list. When it is false, context replaces the base SELECT.
        /// </summary>
        public EntityList<EntityData.His.Common.SHashconfigData> GetAll(bool isOrderBy, string context)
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
        public EntityList<EntityData.His.Common.SHashconfigData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.His.Common.SHashconfigData> entityList = new EntityList<EntityData.His.Common.SHashconfigData>();
                // The order text is added as-is after " ORDER BY ". For example, orderBy "SKEY"
                // with no sqlText gives "SELECT SID,SKEY,SVALUE,SREMARK FROM S_HASHCONFIG ORDER BY
                // SKEY".
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty
                    : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ?
                    @"SELECT SID,SKEY,SVALUE,SREMARK FROM S_HASHCONFIG" + orderBy :
                    sqlText + orderBy;
                // The using block disposes the reader before the list is returned. When there are
                // no rows, an empty list is returned, not null.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EntityData.His.Common.SHashconfigData row = GetData(reader);
                        entityList.Add(row);
                    }
                }
                return entityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        #endregion

        #region GetWhere
        public EntityList<EntityData.His.Common.SHashconfigData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }
        /// <summary>
        /// The flag routes context the same way as in the GetAll overload. The where clause is
        /// always applied either way.
        /// </summary>
        public EntityList<EntityData.His.Common.SHashconfigData> Get(string whereClause, bool isOrderBy, string context)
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
        public EntityList<EntityData.His.Common.SHashconfigData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.His.Common.SHashconfigData> entityList = new EntityList<EntityData.His.Common.SHashconfigData>();
                // For example, whereClause "SKEY='A'" with no order and no sqlText gives "SELECT
                // SID,SKEY,SVALUE,SREMARK FROM S_HASHCONFIG WHERE SKEY='A'".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty
                    : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty
                    : " ORDER BY " + orderBy;
                // When a caller supplies sqlText, " WHERE ..." is appended straight after it. That
                // text must therefore end where a WHERE clause can legally begin, and it must not
                // already have one.
                sqlText = string.IsNullOrEmpty(sqlText) ?
                    @"SELECT SID,SKEY,SVALUE,SREMARK FROM S_HASHCONFIG" + whereClause + orderBy :
                    sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EntityData.His.Common.SHashconfigData row = GetData(reader);
                        entityList.Add(row);
                    }
                }
                return entityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
