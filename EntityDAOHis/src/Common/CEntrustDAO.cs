/*
 * Reads and writes rows of the C_ENTRUST table through an injected IDataAccess, using ENTRUSTID as
 * the key. Insert, Update and Delete send parameterized statements and return the number of
 * affected rows. The GetAll, Get and GetByPrimaryKey overloads build SELECT text, read the results
 * with a data reader and turn each row into a CEntrustData through GetData. The shorter overloads
 * only forward to the fullest overload, passing nulls or moving the context string into place.
 * Every public method catches any exception and rethrows it as a LogonException that carries the
 * original message and the inner exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sylatro.Data;
using EntityData.His.Common;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;



namespace EntityDAO.His.Common
{
	/// <summary>
	/// 代理机构档案维护表(CentrustDAO.cs)
	/// </summary>
	public class CEntrustDAO
	{
		/// <summary>
		/// Set once by the constructor and shared by every method; nothing in this class opens,
		/// closes or replaces it.
		/// </summary>
		private IDataAccess data;

		public CEntrustDAO(IDataAccess data)
		{
			this.data = data;
		}

		/// <summary>
		/// Maps the current reader row with no extra hook; every read method here uses this
		/// overload.
		/// </summary>
		private CEntrustData GetData(IDataReader reader)
		{
			 return GetData(reader, null);
		}
		/// <summary>
		/// The reader must already be on a row and must expose all six column names, or the indexer
		/// throws. A column holding DBNull is skipped, so that property keeps whatever default a
		/// new CEntrustData gives it.
		/// </summary>
		private CEntrustData GetData(IDataReader reader, Action<IDataReader, CEntrustData> action)
		{
			CEntrustData entity = new CEntrustData();

            if (reader["CUSTOMNO"] != DBNull.Value)
            {
                entity.Customno = reader["CUSTOMNO"].ToString();
            }
            if (reader["ENTRUSTID"] != DBNull.Value)
            {
                entity.Entrustid = reader["ENTRUSTID"].ToString();
            }
            if (reader["ENTRUSTNAME"] != DBNull.Value)
            {
                entity.Entrustname = reader["ENTRUSTNAME"].ToString();
            }
            if (reader["ENTRUSTTYPE"] != DBNull.Value)
            {
                entity.EntrustType = reader["ENTRUSTTYPE"].ToString();
            }
            if (reader["SPELLNO"] != DBNull.Value)
            {
                entity.Spellno = reader["SPELLNO"].ToString();
            }
            if (reader["STROKENO"] != DBNull.Value)
            {
                entity.Strokeno = reader["STROKENO"].ToString();
            }
			// The optional hook runs after the six standard columns are copied, so it can read
			// extra columns from a custom SELECT or overwrite mapped values. It runs before
			// AcceptChange, so its changes are included in what that call sees.
			if (action != null) {action(reader, entity);}
			entity.AcceptChange();
			return entity;
		}

        /// <summary>
        /// 插入记录
        /// </summary>
        /// <param name="entity">CEntrustData</param>
        /// <returns>影响的行数</returns>
		public int Insert(CEntrustData entity)
		{
			try 
			{
                // All six columns, including the ENTRUSTID key, are taken from the entity; a
                // duplicate key is reported by the database and comes back as a LogonException.
                string strSql = "INSERT INTO C_ENTRUST (CUSTOMNO,ENTRUSTID,ENTRUSTNAME,ENTRUSTTYPE,SPELLNO,STROKENO) VALUES (@CUSTOMNO,@ENTRUSTID,@ENTRUSTNAME,@ENTRUSTTYPE,@SPELLNO,@STROKENO)";

				QueryParameterCollection param = new QueryParameterCollection();

				param.Add("@CUSTOMNO", entity.Customno);
param.Add("@ENTRUSTID", entity.Entrustid);
param.Add("@ENTRUSTNAME", entity.Entrustname);
param.Add("@ENTRUSTTYPE", entity.EntrustType);
param.Add("@SPELLNO", entity.Spellno);
param.Add("@STROKENO", entity.Strokeno);

				return data.ExecuteNonQuery(strSql, param);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// 更新记录除主键外
        /// </summary>
        /// <param name="entity">CEntrustData</param>
        /// <returns>影响的行数</returns>
		public int Update(CEntrustData entity)
		{
			try 
			{
                // ENTRUSTID only locates the row and is never changed; if no row has that id,
                // ExecuteNonQuery returns 0 and no error is raised.
                string strSql = "UPDATE C_ENTRUST SET CUSTOMNO=@CUSTOMNO,ENTRUSTNAME=@ENTRUSTNAME,ENTRUSTTYPE=@ENTRUSTTYPE,SPELLNO=@SPELLNO,STROKENO=@STROKENO WHERE ENTRUSTID=@ENTRUSTID";

				QueryParameterCollection param = new QueryParameterCollection();

				param.Add("@CUSTOMNO", entity.Customno);
param.Add("@ENTRUSTNAME", entity.Entrustname);
param.Add("@ENTRUSTTYPE", entity.EntrustType);
param.Add("@SPELLNO", entity.Spellno);
param.Add("@STROKENO", entity.Strokeno);
param.Add("@ENTRUSTID", entity.Entrustid);

				return data.ExecuteNonQuery(strSql, param);	
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="entrustid">主键</param>
        /// <returns>影响的行数</returns>
		public int Delete(string entrustid)
		{
			try 
			{			
				// Returns how many rows had this ENTRUSTID, which is 0 when none match.
				string strSql = "DELETE FROM C_ENTRUST WHERE ENTRUSTID=@ENTRUSTID";

                QueryParameterCollection param = new QueryParameterCollection();
                param.Add("@ENTRUSTID", entrustid);

				return data.ExecuteNonQuery(strSql, param);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

        /// <summary>
        /// 查询所有记录(正序)
        /// </summary>
        /// <returns></returns>
		public EntityList<CEntrustData> GetAll() {
			return GetAll(null, null);
		}
        /// <summary>
        /// 查询所有记录（正序）
        /// </summary>
        /// <param name="isOrderBy">括展条件是否排序(Context)</param>
        /// <param name="context">排序串或条件串</param>
        /// <returns></returns>
		public EntityList<CEntrustData> GetAll(bool isOrderBy, string context) {
			
			// With true, context becomes the ORDER BY text; with false, it replaces the whole
			// SELECT. For example, GetAll(true, "SPELLNO") runs the default SELECT followed by
			// ORDER BY SPELLNO.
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
        /// 查询所有记录
        /// </summary>
        /// <param name="orderBy">排序串</param>
        /// <param name="sqlText">完整的SQL语句</param>
        /// <returns>列表</returns>
		public EntityList<CEntrustData> GetAll(string orderBy, string sqlText) {
			try
			{
				EntityList<CEntrustData> entityList = new EntityList<CEntrustData>();				
				// The ORDER BY keyword is added here, so callers pass only the column text, and
				// null or empty means no ordering. Both strings are pasted into the SQL unchanged
				// rather than bound as parameters.
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				// A supplied sqlText replaces the default column list completely, so it must still
				// return the six columns that GetData reads.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CUSTOMNO,ENTRUSTID,ENTRUSTNAME,ENTRUSTTYPE,SPELLNO,STROKENO FROM C_ENTRUST" + orderBy : sqlText + orderBy;

				// The using block closes the reader even when mapping a row throws.
				using (IDataReader reader = data.ExecuteReader(sqlText))
				{						
					while(reader.Read())
					{
						CEntrustData entity = GetData(reader);
						entityList.Add(entity);					
					}
				}
					
				return entityList;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}	
		}

        /// <summary>
        /// 根据查询条件查询记录(正序)
        /// </summary>
        /// <param name="whereClause"></param>
        /// <returns></returns>
		public EntityList<CEntrustData> Get(string whereClause)
		{
            return Get(whereClause, null, null);
		}
        /// <summary>
        /// 根据查询条件查询记录（正序）
        /// </summary>
        /// <param name="isOrderBy">括展条件是否排序(Context)</param>
        /// <param name="context">排序串或条件串</param>
        /// <returns></returns>
		public EntityList<CEntrustData> Get(string whereClause, bool isOrderBy, string context) {
			
			// Same routing as GetAll(bool, string): true sends context to ORDER BY, and false uses
			// it as the base SQL that the WHERE text is added to.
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
        /// 根据查询条件查询记录
        /// </summary>
        /// <param name="whereClause">查询条件串</param>
        /// <param name="orderBy">排序串</param>
        /// <param name="sqlText">完整的SQL语句</param>
        /// <returns>列表</returns>
		public EntityList<CEntrustData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<CEntrustData> entityList = new EntityList<CEntrustData>();
				// With whereClause "ENTRUSTTYPE='1'" and orderBy "SPELLNO", the final text is the
				// default SELECT plus WHERE ENTRUSTTYPE='1' ORDER BY SPELLNO. A given sqlText gets
				// the same suffixes, so it must end where a WHERE may follow.
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CUSTOMNO,ENTRUSTID,ENTRUSTNAME,ENTRUSTTYPE,SPELLNO,STROKENO FROM C_ENTRUST" + whereClause + orderBy : sqlText + whereClause + orderBy;				

				using (IDataReader reader = data.ExecuteReader(sqlText)) {					
					while(reader.Read())
					{
						CEntrustData entity = GetData(reader);
						entityList.Add(entity);
					}
				}
					
				return entityList;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}	
		}

        
        /// <summary>
        /// 根据主键返回对象
        /// </summary>
        /// <param name="entrustid"></param>
        /// <returns>CEntrustData</returns>
		public CEntrustData GetByPrimaryKey(string entrustid)
		{
			return GetByPrimaryKey(entrustid, null);
		}
        /// <summary>
        /// 根据主键返回对象
        /// </summary>
        /// <param name="entrustid"></param>
        /// <param name="sqlText">完整的SQL语句</param>
        /// <returns>CEntrustData</returns>
		public CEntrustData GetByPrimaryKey(string  entrustid, string sqlText)
		{
			try
			{
				CEntrustData entity = null;
				// A custom sqlText must still refer to @ENTRUSTID, because that is the only
				// parameter bound.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CUSTOMNO,ENTRUSTID,ENTRUSTNAME,ENTRUSTTYPE,SPELLNO,STROKENO FROM C_ENTRUST WHERE ENTRUSTID=@ENTRUSTID" : sqlText;

				QueryParameterCollection param = new QueryParameterCollection();				
				param.Add("@ENTRUSTID", entrustid);

				using (IDataReader reader = data.ExecuteReader(sqlText, param))
				{
					// Each row read overwrites the previous one, so if several rows match, the
					// last one returned is kept; when nothing matches, the result stays null.
					while(reader.Read())
					{
						entity = GetData(reader);
					}
				}
					
				return entity;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}	
		}
	}
}
