/*
 * Maps rows of the E_PADRULETYPE table, matched on ELEMENTNAME, PADRULETYPEID and PADTYPEID, to
 * EPadruletypeData objects and back. Insert, Update and Delete each build a parameterized
 * statement and return whatever data.ExecuteNonQuery returns. The GetAll, Get, GetByPrimaryKey and
 * GetByPadTypeId readers open a reader and turn each row into an entity through GetData. The
 * overloads that take a bool only route one string into either the ORDER BY slot or the custom SQL
 * slot of the three-argument versions. Every data access method rethrows any failure as a
 * LogonException that carries the original message and inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace EntityDAO.His.EMRPAD
{
    public class EPadruletypeDAO
    {
        /// <summary>
        /// Set only by the constructor; every command and query in this class goes through it.
        /// </summary>
        private IDataAccess data;

        public EPadruletypeDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region 获取实体数据
        /// <summary>
        /// Shortcut for GetData with no extra callback; every reader loop in this class uses this
        /// form.
        /// </summary>
        private EPadruletypeData GetData(IDataReader reader)
        {
        	return GetData(reader, null);
        }

        /// <summary>
        /// Builds one entity from the reader's current row. Each of the four columns is read by
        /// name and copied as a string only when it is not DBNull, so a NULL column leaves that
        /// property at its default. Custom SQL passed to the readers should therefore return all
        /// four column names.
        /// </summary>
        private EPadruletypeData GetData(IDataReader reader, Action<IDataReader, EPadruletypeData> action)
        {
            EPadruletypeData info = new EPadruletypeData();
            //表单关键字,表单类型关系参数名称
            if (reader["ELEMENTNAME"] != DBNull.Value)
            {
                info.Elementname = reader["ELEMENTNAME"].ToString();
            }
            //表单类型ID
            if (reader["PADRULETYPEID"] != DBNull.Value)
            {
                info.Padruletypeid = reader["PADRULETYPEID"].ToString();
            }
            //表单大类ID
            if (reader["PADTYPEID"] != DBNull.Value)
            {
                info.Padtypeid = reader["PADTYPEID"].ToString();
            }
            //模板关键字
            if (reader["KEYWORD"] != DBNull.Value)
            {
                info.Keyword = reader["KEYWORD"].ToString();
            }
            // The optional callback runs after the standard columns are set and before
            // AcceptChange, so any extra fields it fills from the same row are covered by that
            // call.
            if(action!=null)
            {
            	action(reader, info);
            }
            info.AcceptChange();
            return info;
        }
        #endregion
        #region 添加
        /// <summary>
        /// Inserts all four columns, including the three key columns, from the entity's current
        /// property values.
        /// </summary>
        public int Insert(EPadruletypeData entity)
        {
            try
            {
                //表单关键字,表单类型关系参数名称
                string strInsert = "INSERT INTO E_PADRULETYPE (ELEMENTNAME,PADRULETYPEID,PADTYPEID,KEYWORD) VALUES (@ELEMENTNAME,@PADRULETYPEID,@PADTYPEID,@KEYWORD)";
                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@ELEMENTNAME", entity.Elementname);
                paramCol.Add("@PADRULETYPEID", entity.Padruletypeid);
                paramCol.Add("@PADTYPEID", entity.Padtypeid);
                paramCol.Add("@KEYWORD", entity.Keyword);
                return data.ExecuteNonQuery(strInsert, paramCol);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 修改
        /// <summary>
        /// Changes only KEYWORD. ELEMENTNAME, PADRULETYPEID and PADTYPEID serve only to find the
        /// row, so a change to any of them cannot be saved through this method and needs Delete
        /// followed by Insert.
        /// </summary>
        public int Update(EPadruletypeData entity)
        {
            try
            {
                //模板关键字
                string strUpdate = "UPDATE E_PADRULETYPE SET  KEYWORD=@KEYWORD WHERE ELEMENTNAME=@ELEMENTNAME AND PADRULETYPEID=@PADRULETYPEID AND PADTYPEID=@PADTYPEID";
                QueryParameterCollection paramCol = new QueryParameterCollection();
                //模板关键字
                paramCol.Add("@KEYWORD", entity.Keyword);
                //表单关键字,表单类型关系参数名称
                paramCol.Add("@ELEMENTNAME", entity.Elementname);
                //表单类型ID
                paramCol.Add("@PADRULETYPEID", entity.Padruletypeid);
                //表单大类ID
                paramCol.Add("@PADTYPEID", entity.Padtypeid);
                return data.ExecuteNonQuery(strUpdate, paramCol);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 删除
        /// <summary>
        /// Removes the row that matches all three key values. Each key is bound as a parameter
        /// rather than being joined into the SQL text.
        /// </summary>
        public int Delete(string elementname, string padruletypeid, string padtypeid)
        {
            try
            {
                string strDelete = "DELETE FROM E_PADRULETYPE WHERE ELEMENTNAME=@ELEMENTNAME AND PADRULETYPEID=@PADRULETYPEID AND PADTYPEID=@PADTYPEID";
                QueryParameterCollection paramCol = new QueryParameterCollection();
                //表单关键字,表单类型关系参数名称
                paramCol.Add("@ELEMENTNAME", elementname);
                //表单类型ID
                paramCol.Add("@PADRULETYPEID", padruletypeid);
                //表单大类ID
                paramCol.Add("@PADTYPEID", padtypeid);
                return data.ExecuteNonQuery(strDelete, paramCol);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 获取所有数据表
        /// <summary>
        /// Returns every row of the table in the order the database hands them back, because no
        /// ORDER BY is added.
        /// </summary>
        public EntityList<EPadruletypeData> GetAll()
        {
            return GetAll(null,null);
        }

        /// <summary>
        /// 根据排序条件查询数据
        /// </summary>
        /// <param name="isOrderBy">是否是排序条件</param>
        /// <param name="context">查询的sql或者排序条件</param>
        /// <returns></returns>
        public EntityList<EPadruletypeData> GetAll(bool isOrderBy, string context)
        {
           // A true value sends context to the orderBy parameter, and a false value sends it as
           // the full custom SQL text. For example, GetAll(true, "KEYWORD") ends up as
           // GetAll("KEYWORD", null).
           if(isOrderBy)
           {
           	 return GetAll(context, null);
           }
           else
           {
           	return GetAll(null, context);
           }
        }

        public EntityList<EPadruletypeData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<EPadruletypeData> list = new EntityList<EPadruletypeData>();
                
                // A null or empty orderBy adds nothing. Otherwise a space and ORDER BY are put in
                // front, so "KEYWORD DESC" becomes " ORDER BY KEYWORD DESC".
                orderBy= string.IsNullOrEmpty(orderBy)? string.Empty : " ORDER BY " + orderBy;
                 // Without custom SQL the default four-column SELECT is used. With custom SQL,
                 // only the order clause is appended to the caller's text, so text that already
                 // ends in ORDER BY would end up with two.
                 sqlText = string.IsNullOrEmpty(sqlText)? "SELECT ELEMENTNAME,PADRULETYPEID,PADTYPEID,KEYWORD FROM E_PADRULETYPE"+orderBy: sqlText +orderBy;
                // The using block closes the reader even when GetData throws, before the catch
                // wraps the error.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EPadruletypeData info = GetData(reader);
                        list.Add(info);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 获取查询列表
        /// <summary>
        /// 根据查询条件查询结果列表
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <returns></returns>
        public EntityList<EPadruletypeData> Get(string whereClause)
        {
            // Filters with the default SELECT and the caller's condition, with no sort.
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// 根据查询条件查询结果列表
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="isOrderBy">是否根据排序查询T</param>
        /// <param name="context">查询的sql或者排序条件</param>
        public EntityList<EPadruletypeData> Get(string whereClause, bool isOrderBy, string context)
        {
              // Uses the same routing as GetAll(bool, string); whereClause is passed through
              // unchanged either way.
              if(isOrderBy)
             {
             	return Get(whereClause, context, null);
             }
             else
             {
             	return Get(whereClause, null,  context);
             }
        }
        /// <summary>
        /// 根据查询条件查询结果列表
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="orderBy">需要排序的条件</param>
        /// <param name="sqlText">自定义查询的sql</param>
        /// <returns></returns>
        public EntityList<EPadruletypeData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<EPadruletypeData> list = new EntityList<EPadruletypeData>();
                
                // The condition is inserted as raw text with no parameters, so it must be complete
                // SQL. For example, "PADTYPEID='1'" becomes " WHERE PADTYPEID='1'".
                whereClause= string.IsNullOrEmpty(whereClause)? string.Empty : " WHERE " +whereClause;
                orderBy= string.IsNullOrEmpty(orderBy)? string.Empty : " ORDER BY " +orderBy;
     			// The parts are joined as SELECT, then WHERE, then ORDER BY. A custom sqlText gets
     			// the same WHERE and ORDER BY tail, so it must still accept a WHERE clause, which
     			// means it must not already contain one of its own.
     			sqlText = string.IsNullOrEmpty(sqlText)? "SELECT ELEMENTNAME,PADRULETYPEID,PADTYPEID,KEYWORD FROM E_PADRULETYPE"+whereClause+orderBy:sqlText +whereClause+orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EPadruletypeData info = GetData(reader);
                        list.Add(info);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region 根据主键查询
        public EPadruletypeData GetByPrimaryKey(string elementname, string padruletypeid, string padtypeid)
        {
            // Uses the built-in three-key SELECT.
            return GetByPrimaryKey(elementname,padruletypeid,padtypeid, null);
        }
        
        public EPadruletypeData GetByPrimaryKey(string elementname, string padruletypeid, string padtypeid, string sqlText)
        {
            try
            {
            	// Stays null when no row matches, and that null is returned to the caller for a
            	// missing key.
            	EPadruletypeData info = null;
            	sqlText = string.IsNullOrEmpty(sqlText)? "SELECT ELEMENTNAME,PADRULETYPEID,PADTYPEID,KEYWORD FROM E_PADRULETYPE WHERE ELEMENTNAME=@ELEMENTNAME AND PADRULETYPEID=@PADRULETYPEID AND PADTYPEID=@PADTYPEID":sqlText ;
                QueryParameterCollection paramCol = new QueryParameterCollection();
                //表单关键字,表单类型关系参数名称
                paramCol.Add("@ELEMENTNAME", elementname);
                //表单类型ID
                paramCol.Add("@PADRULETYPEID", padruletypeid);
                //表单大类ID
                paramCol.Add("@PADTYPEID", padtypeid);
                using (IDataReader reader = data.ExecuteReader(sqlText, paramCol))
                {
                    // Each pass overwrites info, so if the query returns several rows, the last
                    // one read is the one returned.
                    while (reader.Read())
                    {
                        info = GetData(reader);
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
        #region 根据表单大类ID查询
        /// <summary>
        /// Lists every row with the given PADTYPEID. When nothing matches, the result is an empty
        /// list, not null.
        /// </summary>
        public EntityList<EPadruletypeData> GetByPadTypeId(string padtypeid)
        {
            try
            {
                EntityList<EPadruletypeData> list = new EntityList<EPadruletypeData>();
                string strSelect = "SELECT ELEMENTNAME,PADRULETYPEID,PADTYPEID,KEYWORD FROM E_PADRULETYPE WHERE PADTYPEID=@PADTYPEID";
                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@PADTYPEID", padtypeid);
                using (IDataReader reader = data.ExecuteReader(strSelect, paramCol))
                {
                    while (reader.Read())
                    {
                        EPadruletypeData info = GetData(reader);
                        list.Add(info);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
