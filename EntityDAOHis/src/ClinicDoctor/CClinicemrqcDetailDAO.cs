/*
 * Maps rows of the C_CLINICEMRQC_DETAIL table to CClinicemrqcDetailData entities and back, using
 * the IDataAccess passed to the constructor. Insert, Update and Delete bind entity values as named
 * parameters and return the affected row count. The Get and GetAll overloads build SELECT text by
 * joining strings, run it, and turn each row into an entity through GetData.
 * FindByDiagnoseAndRegister joins detail rows to C_CLINICEMRQC_RECORD and uses a separate mapper,
 * CreateEntitys, which also reads OPERATORDATE. Every method that touches the database catches any
 * exception and rethrows it as LogonException, keeping the original as the inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using EntityData.His.ClinicDoctor;

namespace EntityDAO.His.ClinicDoctor
{
	/// <summary>
    /// CClinicemrqcDetail数据库访问类
	/// </summary>
	public class CClinicemrqcDetailDAO:EntityBase
	{
		/// <summary>
		/// Set once in the constructor and used by every query. A null passed in only shows up at
		/// the first query, as a NullReferenceException wrapped in LogonException.
		/// </summary>
		private IDataAccess data;

		#region 构造函数
		/// <summary>
		/// CClinicemrqcDetailDAO 构造函数 
		/// </summary>
		/// <param name="data">IDataAccess对象实例</param>	
		public CClinicemrqcDetailDAO(IDataAccess data)
		{
			this.data = data;
		}
		#endregion
		
		#region 其他辅助方法
		/// <summary>
		/// 从IDataReader中读出数据，给CClinicemrqcDetailData实体赋值
		/// </summary>
		/// <param name="reader">IDataReader</param>
		/// <returns>CClinicemrqcDetailData实体</returns>
		private CClinicemrqcDetailData GetData(IDataReader reader)
		{
			// With no callback, only the nine table columns are mapped.
			return GetData(reader, null);
		}
        
		/// <summary>
		/// 从IDataReader中读出数据，给CClinicemrqcDetailData实体赋值
		/// </summary>
		/// <param name="reader">IDataReader</param>
		/// <param name="action">回调函数</param>
		/// <returns>CClinicemrqcDetailData实体</returns>
		private CClinicemrqcDetailData GetData(IDataReader reader, Action<IDataReader, CClinicemrqcDetailData> action)
		{
			// Each column is copied only when it is not DBNull, so a NULL leaves that property at
			// the entity's default. Columns are read by name, so the result set must contain all
			// nine columns even when a caller supplies sqlText; a missing column makes the
			// reader's indexer fail.
			CClinicemrqcDetailData entity = new CClinicemrqcDetailData();
			if(reader["ID"] != DBNull.Value)
			{
				entity.Id = reader["ID"].ToString();
			}
			if(reader["RECORDID"] != DBNull.Value)
			{
				entity.Recordid = reader["RECORDID"].ToString();
			}
			if(reader["QUESTIONTYPE"] != DBNull.Value)
			{
				entity.Questiontype = reader["QUESTIONTYPE"].ToString();
			}
			if(reader["QUESTIONMESGNAME"] != DBNull.Value)
			{
				entity.Questionmesgname = reader["QUESTIONMESGNAME"].ToString();
			}
			if(reader["QUESTIONCONTENT"] != DBNull.Value)
			{
				entity.Questioncontent = reader["QUESTIONCONTENT"].ToString();
			}
			if(reader["LEVEL"] != DBNull.Value)
			{
				entity.Level = reader["LEVEL"].ToString();
			}
			if(reader["CHECKDOCTORID"] != DBNull.Value)
			{
				entity.Checkdoctorid = reader["CHECKDOCTORID"].ToString();
			}
			if(reader["CHECKTIME"] != DBNull.Value)
			{
				entity.Checktime =  (DateTime?)Convert.ToDateTime(reader["CHECKTIME"]);
			}
			if(reader["CHECKSTATE"] != DBNull.Value)
			{
				// Convert.ToInt32 rounds a non-integer value to the nearest even integer, so a
				// stored 2.5 becomes 2 and 3.5 becomes 4.
				entity.Checkstate =  (int?)Convert.ToInt32(reader["CHECKSTATE"]);
			}
			// The callback runs after the standard columns are set, so it can read extra columns
			// or overwrite any value assigned above.
			if (action != null) 
			{
				action(reader, entity);
			}
			// Called after the callback, so the callback's assignments are included in what
			// AcceptChange sees.
			entity.AcceptChange();
			return entity;
		}

        #region 增、改、删方法
        /// <summary>
		/// 添加一条CClinicemrqcDetail记录
		/// </summary>
		/// <param name="entity">CClinicemrqcDetailData实体</param>
		/// <returns>执行所影响的行数</returns>
		public int Insert(CClinicemrqcDetailData entity)
		{
			try
			{
			    // The column list and the VALUES list must stay in matching order. ID is taken
			    // from the entity and is not generated here, so the caller must set it before
			    // inserting.
			    string strSql = @"INSERT INTO C_CLINICEMRQC_DETAIL (ID,RECORDID,QUESTIONTYPE,QUESTIONMESGNAME,QUESTIONCONTENT,LEVEL,CHECKDOCTORID,CHECKTIME,CHECKSTATE) VALUES (@ID,@RECORDID,@QUESTIONTYPE,@QUESTIONMESGNAME,@QUESTIONCONTENT,@LEVEL,@CHECKDOCTORID,@CHECKTIME,@CHECKSTATE)";
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@ID", entity.Id);
				parameters.Add("@RECORDID", entity.Recordid);
				parameters.Add("@QUESTIONTYPE", entity.Questiontype);
				parameters.Add("@QUESTIONMESGNAME", entity.Questionmesgname);
				parameters.Add("@QUESTIONCONTENT", entity.Questioncontent);
				parameters.Add("@LEVEL", entity.Level);
				parameters.Add("@CHECKDOCTORID", entity.Checkdoctorid);
				parameters.Add("@CHECKTIME", entity.Checktime);
				parameters.Add("@CHECKSTATE", entity.Checkstate);
				// Returns the number of affected rows, which is 1 when the insert succeeds.
				return data.ExecuteNonQuery( strSql, parameters);
			}
			catch(Exception ex)
			{
				// The message is copied and the original exception is kept as the inner exception,
				// like the other catch blocks in this class.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
        
		/// <summary>
		/// 修改一条CClinicemrqcDetail记录
		/// </summary>
		/// <param name="entity">CClinicemrqcDetailData实体</param>
		/// <returns>执行所影响的行数</returns>
		public int Update(CClinicemrqcDetailData entity)
		{
			try
			{
			    // All non-key columns are written and rows are matched by ID only. The entity must
			    // therefore carry every current value, not just the changed ones. The method
			    // returns 0 when no row has that ID.
			    string strSql = @"UPDATE C_CLINICEMRQC_DETAIL SET RECORDID =@RECORDID,QUESTIONTYPE=@QUESTIONTYPE,QUESTIONMESGNAME=@QUESTIONMESGNAME,QUESTIONCONTENT=@QUESTIONCONTENT,LEVEL=@LEVEL,CHECKDOCTORID=@CHECKDOCTORID,CHECKTIME=@CHECKTIME,CHECKSTATE=@CHECKSTATE WHERE ID=@ID";
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@RECORDID", entity.Recordid);
				parameters.Add("@QUESTIONTYPE", entity.Questiontype);
				parameters.Add("@QUESTIONMESGNAME", entity.Questionmesgname);
				parameters.Add("@QUESTIONCONTENT", entity.Questioncontent);
				parameters.Add("@LEVEL", entity.Level);
				parameters.Add("@CHECKDOCTORID", entity.Checkdoctorid);
				parameters.Add("@CHECKTIME", entity.Checktime);
				parameters.Add("@CHECKSTATE", entity.Checkstate);
				parameters.Add("@ID", entity.Id);
				return data.ExecuteNonQuery( strSql, parameters);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        
		/// <summary>
		/// 根据ID删除一条CClinicemrqcDetail记录
		/// </summary>
		/// <param name="id">id</param>
		/// <returns>执行所影响的行数</returns>
		public int Delete(string id)
		{
			try
			{
				string strSql = @"DELETE FROM C_CLINICEMRQC_DETAIL WHERE ID=@ID";
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@ID", id);
				// Returns 0 when no row has the given ID.
				return data.ExecuteNonQuery( strSql, parameters);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        #endregion

		#region 查询方法

		/// <summary>
		/// 根据条件查询所有CClinicemrqcDetail记录，返回CClinicemrqcDetailData集合
		/// </summary>
		/// <returns>CClinicemrqcDetailData集合</returns>
		public EntityList<CClinicemrqcDetailData> GetAll()
		{
			// With both arguments null, this selects every row in the table with no ordering.
			return GetAll(null,null);
		}
		
		/// <summary>
		/// 根据条件查询所有CClinicemrqcDetail记录，返回CClinicemrqcDetailData集合
		/// </summary>
		/// <param name="isOrderBy">是否按SqlText 排序为Ture可用</param>
		/// <param name="context">传入条件或 排序条件</param>
		/// <returns>CClinicemrqcDetailData集合</returns>
		public EntityList<CClinicemrqcDetailData> GetAll(bool isOrderBy, string context)
		{
			// isOrderBy decides how context is used: true treats it as an ORDER BY expression,
			// false as a complete replacement SELECT. For example, GetAll(true, "CHECKTIME DESC")
			// runs the default SELECT ending in " ORDER BY CHECKTIME DESC".
			if(isOrderBy)
			{
				return GetAll(context,null);
			}
			else
			{
				return GetAll(null,context);
			}
		}
		
		/// <summary>
		/// 根据条件查询所有CClinicemrqcDetail记录，返回CClinicemrqcDetailData集合
		/// </summary>
		/// <param name="orderBy">排序</param>
		/// <param name="sqlText">自定义SQL语句</param>
		/// <returns>CClinicemrqcDetailData集合</returns>
		public EntityList<CClinicemrqcDetailData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				EntityList<CClinicemrqcDetailData> entityl = new EntityList<CClinicemrqcDetailData>();
				// " ORDER BY " is added here, so orderBy must be the bare expression. An empty
				// string is treated the same as null.
				orderBy = string.IsNullOrEmpty(orderBy)?string.Empty:" ORDER BY "+orderBy;
				// A custom sqlText replaces the whole default statement, and the ORDER BY is
				// appended to it. That text must still return the nine columns that GetData reads.
				// Both pieces go into the SQL text itself, not into parameters.
				sqlText = string.IsNullOrEmpty(sqlText)?(@"SELECT ID,RECORDID,QUESTIONTYPE,QUESTIONMESGNAME,QUESTIONCONTENT,LEVEL,CHECKDOCTORID,CHECKTIME,CHECKSTATE FROM C_CLINICEMRQC_DETAIL"+orderBy):(sqlText+orderBy);
				// The using block closes the reader even if GetData throws partway through the
				// rows.
				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						CClinicemrqcDetailData entity = GetData(reader);
						entityl.Add(entity);
					}
				}
				// A query with no rows returns an empty list, never null.
				return entityl;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据条件查询所有CClinicemrqcDetail记录，返回CClinicemrqcDetailData集合
		/// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <returns>CClinicemrqcDetailData集合</returns>
		public EntityList<CClinicemrqcDetailData> Get(string whereClause)
		{
			return Get(whereClause,null,null);
		}
		
		/// <summary>
		/// 根据条件查询所有CClinicemrqcDetail记录，返回CClinicemrqcDetailData集合
		/// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <param name="isOrderBy">是否按SqlText 排序为Ture可用</param>
		/// <param name="context">传入条件或 排序条件</param>
		/// <returns>CClinicemrqcDetailData集合</returns>
		public EntityList<CClinicemrqcDetailData> Get(string whereClause,bool isOrderBy, string context)
		{
			// As in GetAll(bool, string), true makes context the ORDER BY expression and false
			// makes it a replacement SELECT. whereClause is applied in both cases.
			if(isOrderBy)
			{
				return Get(whereClause,context,null);
			}
			else
			{
				return Get(whereClause,null,context);
			}
		}
		
		/// <summary>
		/// 根据条件查询所有CClinicemrqcDetail记录，返回CClinicemrqcDetailData集合
		/// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <param name="orderBy">排序</param>
		/// <param name="sqlText">自定义SQL语句</param>
		/// <returns>CClinicemrqcDetailData集合</returns>
		public EntityList<CClinicemrqcDetailData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<CClinicemrqcDetailData> entityl = new EntityList<CClinicemrqcDetailData>();
				// Example: whereClause "RECORDID='5'" with orderBy "CHECKTIME" produces "... FROM
				// C_CLINICEMRQC_DETAIL WHERE RECORDID='5' ORDER BY CHECKTIME".
				whereClause = string.IsNullOrEmpty(whereClause)?string.Empty:" WHERE "+whereClause;
				orderBy = string.IsNullOrEmpty(orderBy)?string.Empty:" ORDER BY "+orderBy;
				// With a custom sqlText, " WHERE ..." is appended after it. When whereClause is
				// given, that text must not already end in its own WHERE or ORDER BY.
				sqlText = string.IsNullOrEmpty(sqlText)?(@"SELECT ID,RECORDID,QUESTIONTYPE,QUESTIONMESGNAME,QUESTIONCONTENT,LEVEL,CHECKDOCTORID,CHECKTIME,CHECKSTATE FROM C_CLINICEMRQC_DETAIL"+whereClause+orderBy):(sqlText+whereClause+orderBy);
				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						CClinicemrqcDetailData entity = GetData(reader);
						entityl.Add(entity);
					}
				}
				return entityl;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 根据主键查询所有CClinicemrqcDetail记录
		/// </summary>
		/// <param name="id">id</param>
		/// <returns>CClinicemrqcDetailData实例</returns>
		public CClinicemrqcDetailData GetByPrimaryKey(string id)
		{
			return GetByPrimaryKey(id,null);
		}
        
		/// <summary>
		/// 根据主键查询所有CClinicemrqcDetail记录
		/// </summary>
		/// <param name="id">id</param>
		/// <param name="sqlText">自定义SQL语句</param>
		/// <returns>CClinicemrqcDetailData实例</returns>
		public CClinicemrqcDetailData GetByPrimaryKey(string id, string sqlText)
		{
			try
			{
				CClinicemrqcDetailData entity = null;
				// A custom sqlText replaces the default statement. @ID is always added, so the
				// custom text should use that parameter name.
				sqlText = string.IsNullOrEmpty(sqlText)?(@"SELECT ID,RECORDID,QUESTIONTYPE,QUESTIONMESGNAME,QUESTIONCONTENT,LEVEL,CHECKDOCTORID,CHECKTIME,CHECKSTATE FROM C_CLINICEMRQC_DETAIL WHERE ID=@ID"):sqlText;
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@ID", id);
				
				using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
				{
					// If several rows match, the last one read is kept. No matching row returns
					// null.
					while (reader.Read())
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

		#endregion
		
		#endregion

        #region 电子病历质控列表获取

        /// <summary>
        /// Returns detail rows whose parent C_CLINICEMRQC_RECORD row matches both Diagnoseid and
        /// Registerid, newest OPERATORDATE first. An empty list is returned when nothing matches.
        /// </summary>
        public EntityList<CClinicemrqcDetailData> FindByDiagnoseAndRegister(string Diagnoseid, string Registerid)
        {
            try
            {
                EntityList<CClinicemrqcDetailData> list = new EntityList<CClinicemrqcDetailData>();

                // A.* brings in every detail column, and B.OPERATORDATE adds the parent's date.
                // GetData does not read that column, which is why this query uses its own mapper.
                string strSql = @"SELECT A.*,B.OPERATORDATE
                                FROM C_CLINICEMRQC_DETAIL AS A 
                                JOIN C_CLINICEMRQC_RECORD AS B ON A.RECORDID = B.RECORDID 
                                WHERE B.DIAGNOSEID = @Diagnoseid AND B.REGISTERID =@Registerid ORDER BY OPERATORDATE DESC";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@Diagnoseid", Diagnoseid);
                parameters.Add("@Registerid", Registerid);
      
                // Unlike the other queries in this class, this overload passes CommandType.Text
                // explicitly.
                using (IDataReader reader = data.ExecuteReader(CommandType.Text, strSql, parameters))
                {
                    while (reader.Read())
                    {
                        CClinicemrqcDetailData entity = CreateEntitys(reader);
                        list.Add(entity);
                    }
                }
                 return list;
               }
            catch (Exception ex)
               {
                 throw new LogonException(ex.Message, ex);
               }
        }
        /// <summary>
        /// Uses the same NULL-skipping column mapping as GetData, plus OPERATORDATE. It takes no
        /// callback and never calls AcceptChange on the entity.
        /// </summary>
        private CClinicemrqcDetailData CreateEntitys(IDataReader eReader)
        {
            CClinicemrqcDetailData cnp = new CClinicemrqcDetailData();
            if (eReader["ID"] != DBNull.Value)
            {
                cnp.Id = eReader["ID"].ToString();
            }
            if (eReader["RECORDID"] != DBNull.Value)
            {
                cnp.Recordid = eReader["RECORDID"].ToString();
            }
            if (eReader["QUESTIONTYPE"] != DBNull.Value)
            {
                cnp.Questiontype = eReader["QUESTIONTYPE"].ToString();
            }
            if (eReader["QUESTIONMESGNAME"] != DBNull.Value)
            {
                cnp.Questionmesgname = eReader["QUESTIONMESGNAME"].ToString();
            }
            if (eReader["QUESTIONCONTENT"] != DBNull.Value)
            {
                cnp.Questioncontent = eReader["QUESTIONCONTENT"].ToString();
            }
            if (eReader["LEVEL"] != DBNull.Value)
            {
                cnp.Level = eReader["LEVEL"].ToString();
            }
            if (eReader["CHECKDOCTORID"] != DBNull.Value)
            {
                cnp.Checkdoctorid = eReader["CHECKDOCTORID"].ToString();
            }
            if (eReader["CHECKTIME"] != DBNull.Value)
            {
                cnp.Checktime = (DateTime?)Convert.ToDateTime(eReader["CHECKTIME"]);
            }
            if (eReader["CHECKSTATE"] != DBNull.Value)
            {
                cnp.Checkstate = (int?)Convert.ToInt32(eReader["CHECKSTATE"]);
            }
            // OPERATORDATE only exists in the joined query. This mapper cannot be used with the
            // plain SELECTs above, because reading that column by name would fail.
            if (eReader["OPERATORDATE"] != DBNull.Value)
                cnp.Operatordate = Convert.ToDateTime(eReader["OPERATORDATE"]);
           
            return cnp;
        }
        #endregion
    }
}
