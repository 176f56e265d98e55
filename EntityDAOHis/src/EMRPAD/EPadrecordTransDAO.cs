/*
 * Maps rows of table E_PADRECORD_TRANS to EPadrecordTransData entities and back, through an
 * IDataAccess passed in at construction. Insert, Update and Delete fill a QueryParameterCollection
 * and call ExecuteNonQuery. The query methods build or accept a SELECT, run ExecuteReader, and
 * turn each row into an entity through GetData, which copies the non-null base columns, runs an
 * optional callback for extra columns, then calls AcceptChange. The overloads taking a bool only
 * decide whether one string fills the order-by slot or the SQL slot. Every public data method
 * catches any exception and rethrows it as LogonException, keeping the message and the original
 * exception as its inner exception.
 */
using System;
using System.Data;
using System.Data.OracleClient;
using System.Data.SqlClient;

using Sylatro;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using SystemFramework.NewCommon;

using EntityData.His.EMRPAD;

namespace EntityDAO.His.EMRPAD
{
	/// <summary>
	/// 对数据表E_PADRECORD_TRANS的操作类。
	/// </summary>
	public class EPadrecordTransDAO
	{
		/// <summary>
		/// 封装数据访问的接口。
		/// </summary>
		private IDataAccess data;
		
		/// <summary>
		/// 构造方法。
		/// </summary>
		/// <param name="data">数据访问接口，外部传入。</param>
		public EPadrecordTransDAO(IDataAccess data)
		{
			// Every data method uses this one instance; it is not checked for null here.
			this.data = data;
		}
		
		/// <summary>
		/// 从数据读取器的当前行读取数据并封装为实体
		/// </summary>
		/// <param name="reader">数据读取器</param>
		/// <returns>封装数据的实体</returns>
		private EPadrecordTransData GetData(IDataReader reader)
		{
			// No callback is passed, so only the ten base columns are read; because they are read
			// by name, any custom SELECT given to the query methods has to return all ten under
			// these names.
			return GetData(reader, null);
		}
		
		/// <summary>
		/// The callback lets a caller copy extra joined columns into the same entity before
		/// AcceptChange runs.
		/// </summary>
		private EPadrecordTransData GetData(IDataReader reader, Action<IDataReader, EPadrecordTransData> action)
		{
			EPadrecordTransData entity = new EPadrecordTransData();

			// A DBNull column is skipped, so that property keeps whatever value a new entity
			// starts with; Convert.ToInt32 also accepts decimal or long values the provider may
			// return for numeric columns.
			if (reader["CURRENTINHOSMARK"] != DBNull.Value) entity.Currentinhosmark = Convert.ToInt32(reader["CURRENTINHOSMARK"]);

			if (reader["DEALTIME"] != DBNull.Value) entity.Dealtime = Convert.ToDateTime(reader["DEALTIME"]);

			if (reader["INDOCTORID"] != DBNull.Value) entity.Indoctorid = reader["INDOCTORID"].ToString();

			if (reader["INHOSID"] != DBNull.Value) entity.Inhosid = reader["INHOSID"].ToString();

			if (reader["INHOSTIMES"] != DBNull.Value) entity.Inhostimes = Convert.ToInt32(reader["INHOSTIMES"]);

			if (reader["INOFFICEID"] != DBNull.Value) entity.Inofficeid = reader["INOFFICEID"].ToString();

			if (reader["OPERATORID"] != DBNull.Value) entity.Operatorid = reader["OPERATORID"].ToString();

			if (reader["OUTDOCTORID"] != DBNull.Value) entity.Outdoctorid = reader["OUTDOCTORID"].ToString();

			if (reader["OUTOFFICEID"] != DBNull.Value) entity.Outofficeid = reader["OUTOFFICEID"].ToString();

			if (reader["PADRECORDTRANSID"] != DBNull.Value) entity.Padrecordtransid = reader["PADRECORDTRANSID"].ToString();

			
			// A null action means only the base columns are filled.
			if (action != null)
			{
				action(reader, entity);
			}
						
			// Called last, after both the base columns and any callback fields have been set.
			entity.AcceptChange();
			
			
			return entity;
		}
		
		
		/// <summary>
		/// 插入一个实体的数据到数据库
		/// </summary>
		/// <param name="entity">需要插入的实体</param>
		/// <returns>插入数据库表中的记录数</returns>
		public int Insert(EPadrecordTransData entity)
		{
			try
			{
				// The key PADRECORDTRANSID is not generated here, so the caller has to set it
				// before inserting.
				string sqlText = "INSERT INTO E_PADRECORD_TRANS (CURRENTINHOSMARK,DEALTIME,INDOCTORID,INHOSID,INHOSTIMES,INOFFICEID,OPERATORID,OUTDOCTORID,OUTOFFICEID,PADRECORDTRANSID) VALUES (@CURRENTINHOSMARK,@DEALTIME,@INDOCTORID,@INHOSID,@INHOSTIMES,@INOFFICEID,@OPERATORID,@OUTDOCTORID,@OUTOFFICEID,@PADRECORDTRANSID)";
				
				QueryParameterCollection parameters = new QueryParameterCollection();

				// Each property goes in as whatever value the entity holds, including ones the
				// caller never set.
				parameters.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);

				parameters.Add("@DEALTIME", entity.Dealtime);

				parameters.Add("@INDOCTORID", entity.Indoctorid);

				parameters.Add("@INHOSID", entity.Inhosid);

				parameters.Add("@INHOSTIMES", entity.Inhostimes);

				parameters.Add("@INOFFICEID", entity.Inofficeid);

				parameters.Add("@OPERATORID", entity.Operatorid);

				parameters.Add("@OUTDOCTORID", entity.Outdoctorid);

				parameters.Add("@OUTOFFICEID", entity.Outofficeid);

				parameters.Add("@PADRECORDTRANSID", entity.Padrecordtransid);

				
				// Returns the affected row count reported by the data layer, which is 1 for a
				// single inserted row.
				return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch(Exception ex)
			{
				// Any failure, such as a duplicate key, reaches the caller as LogonException.
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 更新一个实体的数据到数据库
		/// </summary>
		/// <param name="entity">需要更新的实体</param>
		/// <returns>更新数据库表中的记录数</returns>
		public int Update(EPadrecordTransData entity)
		{
			try
			{
				// All nine non-key columns are overwritten, so a partly filled entity replaces
				// stored values with whatever its unset properties hold; the key appears only in
				// the WHERE.
				String sqlText = "UPDATE E_PADRECORD_TRANS SET CURRENTINHOSMARK=@CURRENTINHOSMARK,DEALTIME=@DEALTIME,INDOCTORID=@INDOCTORID,INHOSID=@INHOSID,INHOSTIMES=@INHOSTIMES,INOFFICEID=@INOFFICEID,OPERATORID=@OPERATORID,OUTDOCTORID=@OUTDOCTORID,OUTOFFICEID=@OUTOFFICEID WHERE PADRECORDTRANSID=@PADRECORDTRANSID";
				
				QueryParameterCollection parameters = new QueryParameterCollection();

				parameters.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);

				parameters.Add("@DEALTIME", entity.Dealtime);

				parameters.Add("@INDOCTORID", entity.Indoctorid);

				parameters.Add("@INHOSID", entity.Inhosid);

				parameters.Add("@INHOSTIMES", entity.Inhostimes);

				parameters.Add("@INOFFICEID", entity.Inofficeid);

				parameters.Add("@OPERATORID", entity.Operatorid);

				parameters.Add("@OUTDOCTORID", entity.Outdoctorid);

				parameters.Add("@OUTOFFICEID", entity.Outofficeid);

				parameters.Add("@PADRECORDTRANSID", entity.Padrecordtransid);

				
				// Returns 0 when no row has the given key; no exception is raised for that case.
				return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 根据主键删除数据库中对应的记录
		/// </summary>
		/// <param name="padrecordtransid">主键</param>
		/// <returns>删除的记录数</returns>
		public int Delete(string padrecordtransid)
		{
			try
			{
				string sqlText = "DELETE FROM E_PADRECORD_TRANS WHERE PADRECORDTRANSID=@PADRECORDTRANSID";
				
				QueryParameterCollection parameters = new QueryParameterCollection();

				parameters.Add("@PADRECORDTRANSID", padrecordtransid);

				// Returns 0 when the key does not exist.
				return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 获取全部实体列表 
		/// </summary>
		/// <returns>实体列表</returns>
		public EntityList<EPadrecordTransData> GetAll()
		{
			// Both slots null gives the default SELECT with no ordering.
			return GetAll(null, null);
		}

		/// <summary>
		/// 根据查询条件，获取实体列表 
		/// </summary>		
		/// <param name="isOrderBy">true:是排序语句，false:非排序语句</param>
		/// <param name="context">查询语句|排序表达式</param>
		/// <returns>实体列表</returns>
		public EntityList<EPadrecordTransData> GetAll(bool isOrderBy, string context)
		{
			// For example, GetAll(true, "DEALTIME DESC") becomes GetAll("DEALTIME DESC", null) and
			// yields the default SELECT plus " ORDER BY DEALTIME DESC"; with false the string is
			// used as the whole query.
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
		/// 根据查询条件，获取实体列表 
		/// </summary>		
		/// <param name="orderBy">排序表达式</param>
		/// <param name="sqlText">查询语句</param>
		/// <returns>实体列表</returns>
		public EntityList<EPadrecordTransData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				EntityList<EPadrecordTransData> entityCollection = new EntityList<EPadrecordTransData>();

				// Null and empty both mean no ordering; otherwise the text is inserted as given,
				// only prefixed with ORDER BY.
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;

				// A custom sqlText gets the order clause appended directly, so it has to end where
				// an ORDER BY may follow.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CURRENTINHOSMARK,DEALTIME,INDOCTORID,INHOSID,INHOSTIMES,INOFFICEID,OPERATORID,OUTDOCTORID,OUTOFFICEID,PADRECORDTRANSID FROM E_PADRECORD_TRANS" + orderBy : sqlText + orderBy;	
				
				// No parameters are passed, so the text runs exactly as built.
				using (IDataReader dataReader = data.ExecuteReader(sqlText))
				{
					while(dataReader.Read())
					{
						EPadrecordTransData temp = GetData(dataReader);
						entityCollection.Add(temp);
					}
				}

				return entityCollection;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据查询条件获取实体列表
		/// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <returns>数据实体列表</returns>
		public EntityList<EPadrecordTransData> Get(string whereClause)
		{
			return Get(whereClause, null, null);
		}
		
		/// <summary>
		/// 根据查询条件获取数据库中的记录
		/// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <param name="isOrderBy">true:是排序语句，false:非排序语句</param>
		/// <param name="context">查询语句|排序表达式</param>
		/// <returns>数据实体列表</returns>
		public EntityList<EPadrecordTransData> Get(string whereClause, bool isOrderBy, string context)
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
		/// 根据查询条件和排序表达式，获取数据并封装为实体列表 
		/// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <param name="orderBy">排序条件</param>
		/// <param name="sqlText">查询语句</param>
		/// <returns>数据实体列表</returns>
		public EntityList<EPadrecordTransData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<EPadrecordTransData> entityCollection = new EntityList<EPadrecordTransData>();

				// For example, Get("INHOSTIMES=2", "DEALTIME", null) produces "SELECT ... FROM
				// E_PADRECORD_TRANS WHERE INHOSTIMES=2 ORDER BY DEALTIME".
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;

				// A custom sqlText also gets " WHERE " appended when whereClause is set, so such
				// text must not already contain its own WHERE.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CURRENTINHOSMARK,DEALTIME,INDOCTORID,INHOSID,INHOSTIMES,INOFFICEID,OPERATORID,OUTDOCTORID,OUTOFFICEID,PADRECORDTRANSID FROM E_PADRECORD_TRANS" + whereClause + orderBy : sqlText + whereClause + orderBy;
				
				// Values inside whereClause have to be written as SQL literals, since this call
				// binds no parameters.
				using (IDataReader dataReader = data.ExecuteReader(sqlText))
				{
					while(dataReader.Read())
					{
						EPadrecordTransData temp = GetData(dataReader);
						entityCollection.Add(temp);
					}
				}

				return entityCollection;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		
		/// <summary>
		/// 根据主键查询对应的数据库中的记录
		/// </summary>
		/// <param name="padrecordtransid">主键</param>
		/// <returns>数据实体</returns>
		public EPadrecordTransData GetByPrimaryKey(string padrecordtransid)
		{
			return GetByPrimaryKey(padrecordtransid, null);
		}
		
		/// <summary>
		/// 根据主键和查询语句查询对应的数据库中的记录
		/// </summary>
		/// <param name="padrecordtransid">主键</param>
		/// <param name="sqlText">查询语句</param>
		/// <returns>数据实体</returns>
		public EPadrecordTransData GetByPrimaryKey(string padrecordtransid, string sqlText)
		{
			try
			{
				EPadrecordTransData entity = null;
				
				// The key is bound only as @PADRECORDTRANSID, so a custom query reaches it only
				// through that name.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CURRENTINHOSMARK,DEALTIME,INDOCTORID,INHOSID,INHOSTIMES,INOFFICEID,OPERATORID,OUTDOCTORID,OUTOFFICEID,PADRECORDTRANSID FROM E_PADRECORD_TRANS WHERE PADRECORDTRANSID=@PADRECORDTRANSID" : sqlText;
				
				QueryParameterCollection parameters = new QueryParameterCollection();

				parameters.Add("@PADRECORDTRANSID", padrecordtransid);
				
				using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
				{
					// Each row overwrites entity, so if several rows match, the last one read is
					// returned.
					while (reader.Read())
					{
						entity = GetData(reader);
					}
				}

				// Null when no row matched.
				return entity;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// 根据住院号和住院次数查询转科记录的列表
		/// </summary>
		/// <param name="inHosID">住院号</param>
		/// <param name="inHosTimes">住院次数</param>
		/// <returns>数据实体列表</returns>
		public EntityList<EPadrecordTransData> GetByInHosIDAndInHosTimes(string inHosID, int inHosTimes)
		{
			try
			{
				EntityList<EPadrecordTransData> entityCollection = new EntityList<EPadrecordTransData>();
				
				// LEFT JOINs keep a transfer row even when a doctor or office id has no match,
				// leaving that name null, while the INNER JOIN drops any row whose OPERATORID has
				// no T_OPERATOR record; rows come newest first by DEALTIME. Qualified columns such
				// as E_PADRECORD_TRANS.INDOCTORID still come back named INDOCTORID, so GetData
				// finds its ten base columns.
				string sqlText = "SELECT CURRENTINHOSMARK,DEALTIME,E_PADRECORD_TRANS.INDOCTORID,USERS1.USERNAME AS INDOCTOR,INHOSID,INHOSTIMES,E_PADRECORD_TRANS.INOFFICEID,T_OFFICE1.OFFICE  AS INOFFICE,E_PADRECORD_TRANS.OPERATORID,OPERATORNAME,E_PADRECORD_TRANS.OUTDOCTORID,USERS2.USERNAME AS OUTDOCTOR,E_PADRECORD_TRANS.OUTOFFICEID,T_OFFICE2.OFFICE AS OUTOFFICE,PADRECORDTRANSID FROM E_PADRECORD_TRANS LEFT JOIN T_USERS AS USERS1 ON E_PADRECORD_TRANS.INDOCTORID=USERS1.USERID LEFT JOIN T_USERS AS USERS2 ON E_PADRECORD_TRANS.OUTDOCTORID=USERS2.USERID LEFT JOIN T_OFFICE AS T_OFFICE1 ON T_OFFICE1.OFFICEID=E_PADRECORD_TRANS.INOFFICEID LEFT JOIN T_OFFICE AS T_OFFICE2 ON T_OFFICE2.OFFICEID=E_PADRECORD_TRANS.OUTOFFICEID INNER JOIN T_OPERATOR ON T_OPERATOR.OPERATORID=E_PADRECORD_TRANS.OPERATORID WHERE INHOSID=@INHOSID AND INHOSTIMES=@INHOSTIMES ORDER BY DEALTIME DESC";
				QueryParameterCollection parameters = new QueryParameterCollection();

				parameters.Add("@INHOSID", inHosID);
	
				parameters.Add("@INHOSTIMES", inHosTimes);
				
				using (IDataReader dataReader = data.ExecuteReader(sqlText, parameters))
				{
					while(dataReader.Read())
					{
						// The callback reads the joined display names, aliased as INDOCTOR,
						// OUTDOCTOR, INOFFICE and OUTOFFICE, plus OPERATORNAME, into the entity
						// before AcceptChange.
						EPadrecordTransData entity = GetData(dataReader, (iDataReader, ePadrecordTransData) =>
						                                                 	{
						                                                 		// A missing user or office name arrives as DBNull
						                                                 		// from the left join and is skipped.
						                                                 		if (iDataReader["INDOCTOR"] != DBNull.Value) ePadrecordTransData.Indoctor = iDataReader["INDOCTOR"].ToString();
						                                                 		if (iDataReader["OUTDOCTOR"] != DBNull.Value) ePadrecordTransData.Outdoctor = iDataReader["OUTDOCTOR"].ToString();
						                                                 		
						                                                 		if (iDataReader["INOFFICE"] != DBNull.Value) ePadrecordTransData.Inoffice = iDataReader["INOFFICE"].ToString();
						                                                 		if (iDataReader["OUTOFFICE"] != DBNull.Value) ePadrecordTransData.Outoffice = iDataReader["OUTOFFICE"].ToString();
						                                                 		
						                                                 		if (iDataReader["OPERATORNAME"] != DBNull.Value) ePadrecordTransData.Operatorname = iDataReader["OPERATORNAME"].ToString();
						                                                 	});
						entityCollection.Add(entity);
					}
				}
				
				// An empty list, not null, when the stay has no transfer rows.
				return entityCollection;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}

		}
	}
}
