/*
 * Maps rows of T_QUALITYGRADINGSTENCILSCORE to TQualitygradingstencilscoreData entities and writes
 * entities back through an injected IDataAccess. Every read runs a query, walks the reader and
 * hands each row to GetData, which copies each non-null column into a new entity and then calls
 * AcceptChange. The shorter GetAll, Get and GetByPrimaryKey overloads all funnel into one
 * full-parameter version each, which either builds the default column list or runs caller-supplied
 * SQL. Each method holding a try block rethrows any failure as a LogonException that keeps the
 * original message and inner exception. GetScoreInfoByInHosID extends the row mapping with columns
 * from two joined tables.
 */
using System;
using System.Text;
using Sylatro.Data;
using System.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.ErpPad;


namespace EntityDAO.His.ErpPad
{
	public class TQualitygradingstencilscoreDAO
	{
		/// <summary>
		/// Set once by the constructor; every query and command in the class runs through this
		/// object, and no method here opens a connection of its own.
		/// </summary>
		private IDataAccess data;
		public TQualitygradingstencilscoreDAO(IDataAccess data)
		{
			this.data = data;
		}
		private TQualitygradingstencilscoreData GetData(IDataReader reader)
		{
			return this.GetData(reader, null);
		}
		
		/// <summary>
		/// A null column is skipped, so that property keeps its default value. The optional action
		/// runs after the eight base columns are copied, letting a caller add more columns from the
		/// same row. Within this class it is always null, because every call goes through the
		/// one-argument overload.
		/// </summary>
		private TQualitygradingstencilscoreData GetData(IDataReader reader, Action<IDataReader, TQualitygradingstencilscoreData> action)
		{
			TQualitygradingstencilscoreData entity = new TQualitygradingstencilscoreData();
			if (reader["BASICREQUIREMENTS"] != System.DBNull.Value)
			{
			    entity.Basicrequirements = reader["BASICREQUIREMENTS"].ToString();
			}
			if (reader["CREATETIME"] != System.DBNull.Value)
			{
			    entity.Createtime = Convert.ToDateTime(reader["CREATETIME"]);
			}
			if (reader["CREATEUSER"] != System.DBNull.Value)
			{
			    entity.Createuser = reader["CREATEUSER"].ToString();
			}
			if (reader["PROJECTINDEX"] != System.DBNull.Value)
			{
			    // Convert.ToInt32 accepts any numeric column type, rounding decimals. A value
			    // outside the Int32 range throws, and the calling method rethrows that as a
			    // LogonException.
			    entity.Projectindex = Convert.ToInt32(reader["PROJECTINDEX"]);
			}
			if (reader["PROJECTNAME"] != System.DBNull.Value)
			{
			    entity.Projectname = reader["PROJECTNAME"].ToString();
			}
			if (reader["SCORE"] != System.DBNull.Value)
			{
			    entity.Score = Convert.ToDecimal(reader["SCORE"]);
			}
			if (reader["SCOREID"] != System.DBNull.Value)
			{
			    entity.Scoreid = reader["SCOREID"].ToString();
			}
			if (reader["STENCILID"] != System.DBNull.Value)
			{
			    entity.Stencilid = reader["STENCILID"].ToString();
			}
			
			if(action!=null)
				action(reader, entity);
			
			// Runs last, after any fields set by the action.
			entity.AcceptChange();
			return entity;
		}
		#region 基本 CURD 方法
		
		public int Insert(TQualitygradingstencilscoreData entity)
		{
			try 
			{
				// STENCILID is supplied like every other column, so the new row's key comes from
				// the entity. The return value is the affected-row count from ExecuteNonQuery.
				const string sqlText = @"INSERT INTO T_QUALITYGRADINGSTENCILSCORE (BASICREQUIREMENTS,CREATETIME,CREATEUSER,PROJECTINDEX,PROJECTNAME,SCORE,SCOREID,STENCILID) VALUES (@BASICREQUIREMENTS,@CREATETIME,@CREATEUSER,@PROJECTINDEX,@PROJECTNAME,@SCORE,@SCOREID,@STENCILID)";
				QueryParameterCollection parameters = new QueryParameterCollection();
				 parameters.Add("@BASICREQUIREMENTS", entity.Basicrequirements);
				 parameters.Add("@CREATETIME", entity.Createtime);
				 parameters.Add("@CREATEUSER", entity.Createuser);
				 parameters.Add("@PROJECTINDEX", entity.Projectindex);
				 parameters.Add("@PROJECTNAME", entity.Projectname);
				 parameters.Add("@SCORE", entity.Score);
				 parameters.Add("@SCOREID", entity.Scoreid);
				 parameters.Add("@STENCILID", entity.Stencilid);
				return this.data.ExecuteNonQuery(sqlText, parameters);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			
		}
		
		public int Update(TQualitygradingstencilscoreData entity)
		{
			try 
			{
				
				// STENCILID is the match key and the only column not written. The return value is
				// the number of rows changed, which is 0 when no row has that STENCILID.
				StringBuilder strText = new StringBuilder("UPDATE T_QUALITYGRADINGSTENCILSCORE SET BASICREQUIREMENTS=@BASICREQUIREMENTS,CREATETIME=@CREATETIME,CREATEUSER=@CREATEUSER,PROJECTINDEX=@PROJECTINDEX,PROJECTNAME=@PROJECTNAME,SCORE=@SCORE,SCOREID=@SCOREID WHERE STENCILID=@STENCILID");
				
				QueryParameterCollection parameters = new QueryParameterCollection();
				 parameters.Add("@BASICREQUIREMENTS", entity.Basicrequirements);
				 parameters.Add("@CREATETIME", entity.Createtime);
				 parameters.Add("@CREATEUSER", entity.Createuser);
				 parameters.Add("@PROJECTINDEX", entity.Projectindex);
				 parameters.Add("@PROJECTNAME", entity.Projectname);
				 parameters.Add("@SCORE", entity.Score);
				 parameters.Add("@SCOREID", entity.Scoreid);
				 parameters.Add("@STENCILID", entity.Stencilid);
				return this.data.ExecuteNonQuery(strText.ToString(), parameters);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			
		}
		
		public int Delete(string  stencilid)
		{
			try 
			{
				
				// Removes every row carrying this STENCILID and returns how many were deleted.
				const string sqlText = @"DELETE FROM T_QUALITYGRADINGSTENCILSCORE WHERE STENCILID=@STENCILID";
				
				QueryParameterCollection parameters = new QueryParameterCollection();
				 parameters.Add("@STENCILID", stencilid);
				return this.data.ExecuteNonQuery(sqlText, parameters);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			
		}
		
		public EntityList<TQualitygradingstencilscoreData> GetAll()
		{
			// Two nulls select the default query with no ordering.
			return this.GetAll((string)null,(string)null);
		}
		
		/// <summary>
		/// isOrderBy decides how context is read. True makes it an ORDER BY expression on the
		/// default query; false makes it a complete SQL statement run with no ordering. For
		/// example, GetAll(true, "PROJECTINDEX") runs the default SELECT followed by ORDER BY
		/// PROJECTINDEX.
		/// </summary>
		public EntityList<TQualitygradingstencilscoreData> GetAll(bool isOrderBy,string context)
		{
			if (isOrderBy)
			{
				 return this.GetAll(context,(string)null);
			}
			else
			{
				 return this.GetAll((string)null,context);
			}
		}
		
        public EntityList<TQualitygradingstencilscoreData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				EntityList<TQualitygradingstencilscoreData> entityList = new EntityList<TQualitygradingstencilscoreData>();
			    // A null or empty orderBy adds nothing. Any other text is appended after ORDER BY
			    // exactly as written.
			    orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
			    // Caller sqlText replaces the default SELECT completely but still gets the ORDER
			    // BY suffix. It must return all eight columns GetData reads, or reading a row
			    // fails.
			    sqlText =  string.IsNullOrEmpty(sqlText) ? "SELECT BASICREQUIREMENTS,CREATETIME,CREATEUSER,PROJECTINDEX,PROJECTNAME,SCORE,SCOREID,STENCILID FROM T_QUALITYGRADINGSTENCILSCORE" + orderBy : sqlText + orderBy;
				using (IDataReader reader = this.data.ExecuteReader(sqlText))
				{
				
					while (reader.Read())
					{
						TQualitygradingstencilscoreData entity = this.GetData(reader);
						entityList.Add(entity);
					}
				}
				return entityList;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			
		}
		
		public EntityList<TQualitygradingstencilscoreData> Get(string whereClause)
		{
			return this.Get(whereClause,(string)null,(string)null);
		}
		
		public EntityList<TQualitygradingstencilscoreData> Get(string whereClause,bool isOrderBy,string context)
		{
			if(isOrderBy)
		  	{
                // Uses the same switch as GetAll: true treats context as ORDER BY text, and false
                // treats it as a replacement SELECT that still gets the WHERE clause appended.
                return this.Get(whereClause, context, (string)null);
		  	}
		  	else
		  	{
                return this.Get(whereClause, (string)null, context);
		  	}
		}
		
        public EntityList<TQualitygradingstencilscoreData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<TQualitygradingstencilscoreData> entityList = new EntityList<TQualitygradingstencilscoreData>();
			    // With whereClause "SCOREID='S1'" and orderBy "PROJECTINDEX", the default query
			    // ends in WHERE SCOREID='S1' ORDER BY PROJECTINDEX. The clause is appended as
			    // written, not bound as a parameter, so any values in it must be SQL literals.
			    whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
			    orderBy =  string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
			    // A WHERE is appended directly to custom sqlText, so that text must not already
			    // contain its own WHERE.
			    sqlText =  string.IsNullOrEmpty(sqlText) ? "SELECT BASICREQUIREMENTS,CREATETIME,CREATEUSER,PROJECTINDEX,PROJECTNAME,SCORE,SCOREID,STENCILID FROM T_QUALITYGRADINGSTENCILSCORE" + whereClause + orderBy : sqlText + whereClause + orderBy;
				using (IDataReader reader = this.data.ExecuteReader(sqlText))
				{
				
					while (reader.Read())
					{
						TQualitygradingstencilscoreData entity = this.GetData(reader);
						entityList.Add(entity);
					}
				}
				return entityList;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			
		}
		
		public TQualitygradingstencilscoreData GetByPrimaryKey(string stencilid)
		{
		    return this.GetByPrimaryKey(stencilid,(string)null);
		}
		
        public TQualitygradingstencilscoreData GetByPrimaryKey(string stencilid, string sqlText)
		{
			try
			{
			    TQualitygradingstencilscoreData entity = null;
				// Caller sqlText replaces the default lookup but still receives @STENCILID bound
				// to stencilid.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT BASICREQUIREMENTS,CREATETIME,CREATEUSER,PROJECTINDEX,PROJECTNAME,SCORE,SCOREID,STENCILID FROM T_QUALITYGRADINGSTENCILSCORE WHERE STENCILID=@STENCILID" : sqlText;
				QueryParameterCollection parameters = new QueryParameterCollection();
				 parameters.Add("@STENCILID", stencilid);
				using (IDataReader reader = this.data.ExecuteReader(sqlText, parameters))
				{
					
					// Each pass overwrites entity, so when several rows match, the last row read
					// is returned. With no match the result stays null.
					while (reader.Read())
					{
						entity = this.GetData(reader);
					}
				}
				return entity;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		#endregion 基本 CURD 方法
		#region 扩展 GETBY 方法
		
		public TQualitygradingstencilscoreData GetByProjectName(string projectName)
		{
		    try
			{
			    TQualitygradingstencilscoreData entity = null;
				// select * brings back every column of the table, which includes the eight columns
				// GetData reads.
				string sqlText = "select * from T_QualityGradingStencilScore where ProjectName=@ProjectName";
				QueryParameterCollection parameters = new QueryParameterCollection();
				 parameters.Add("@ProjectName", projectName);
				using (IDataReader reader = this.data.ExecuteReader(sqlText, parameters))
				{
					
					// As in GetByPrimaryKey, the last matching row wins, and null is returned when
					// there is no match.
					while (reader.Read())
					{ 
						entity = this.GetData(reader);
					}
				}
				return entity;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		#endregion
		
		public EntityList<TQualitygradingstencilscoreData> GetScoreInfoByInHosID(string inHosID)
        {
		    try
			{
				EntityList<TQualitygradingstencilscoreData> entityList = new EntityList<TQualitygradingstencilscoreData>();
				// INHOSID selects T_ScoreInfo rows, which lead to score rows through SCOREID; each
				// score row then leads to its T_MarkingStandardScore rows through STENCILID. The
				// result is one entity per marking-standard row, ordered by PROJECTINDEX and then
				// StandardIndex. The aliases SCORE1 and STENCILID1 give table c's values names of
				// their own, which are read below into Scoremark and Stencilidmark.
				string sqlText = "select b.*,c.*,c.SCORE as SCORE1,c.STENCILID as STENCILID1  from T_ScoreInfo as a ,T_QualityGradingStencilScore as b,T_MarkingStandardScore as c where a.SCOREID=b.SCOREID and b.STENCILID=c.STENCILID and a.INHOSID=@INHOSID order by PROJECTINDEX,StandardIndex";
				QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@INHOSID", inHosID);
				using (IDataReader reader = this.data.ExecuteReader(sqlText, parameters))
				{
				
					while (reader.Read())
					{
						// GetData fills the base columns first. The checks below then add
						// joined-table columns to the same entity, and each property stays unset
						// when its column is null.
						TQualitygradingstencilscoreData entity = this.GetData(reader);
						if (reader["CONTENT"] != System.DBNull.Value)
						{
						    entity.Content = reader["CONTENT"].ToString();
						}
						if (reader["ISINDIVIDUALVETO"] != System.DBNull.Value)
						{
						    entity.Isindividualveto = Convert.ToInt32(reader["ISINDIVIDUALVETO"]);
						}
						if (reader["ISQUALIFIED"] != System.DBNull.Value)
						{
						    // The ISQUALIFIED column is stored in the Conformity property.
						    entity.Conformity = Convert.ToInt32(reader["ISQUALIFIED"]);
						}
						if (reader["ITEM"] != System.DBNull.Value)
						{
						    // The ITEM column is stored in Count as a nullable int.
						    entity.Count = (int?)Convert.ToInt32(reader["ITEM"]);
						}
						if (reader["SCORE1"] != System.DBNull.Value)
						{
						    entity.Scoremark = Convert.ToDecimal(reader["SCORE1"]);
						}
						if (reader["SCOREEXPLAIN"] != System.DBNull.Value)
						{
						    entity.Scoreexplain = reader["SCOREEXPLAIN"].ToString();
						}
						if (reader["SCOREUNITS"] != System.DBNull.Value)
						{
						    entity.Scoreunits = reader["SCOREUNITS"].ToString();
						}
						if (reader["STANDARDID"] != System.DBNull.Value)
						{
						    entity.Standardid = reader["STANDARDID"].ToString();
						}
						if (reader["STANDARDINDEX"] != System.DBNull.Value)
						{
						    entity.Standardindex = Convert.ToInt32(reader["STANDARDINDEX"]);
						}
						if (reader["STENCILID1"] != System.DBNull.Value)
						{
						    entity.Stencilidmark = reader["STENCILID1"].ToString();
						}
						if (reader["VETOTYPE"] != System.DBNull.Value)
						{
						    entity.Vetotype = reader["VETOTYPE"].ToString();
						}
						entityList.Add(entity);
					}
				}
				return entityList;
			}
			catch(Exception ex)
			{
				// Join or conversion failures surface here as a LogonException, like those from
				// the other queries.
				throw new LogonException(ex.Message,ex);
			}
        }

    }
}
