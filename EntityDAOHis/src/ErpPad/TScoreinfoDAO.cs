/*
 * Maps rows of T_SCOREINFO to TScoreinfoData entities and back through the IDataAccess passed to
 * the constructor. Insert, Update and Delete bind entity properties, or the key, to fixed
 * parameterized statements keyed on SCOREID. The read methods build or accept a SELECT, turn each
 * reader row into an entity through GetData, and return a list or a single entity. GetByInHosID
 * looks up a score by INHOSID instead of the key. Failures in the try-wrapped methods are rethrown
 * as LogonException with the original as inner exception.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.ErpPad;


namespace EntityDAO.His.ErpPad
{
	public class TScoreinfoDAO
	{
		
		/// <summary>
		/// Database access object from the constructor; every statement in this class runs through
		/// it.
		/// </summary>
		private IDataAccess data;

		/// <summary>
		/// Ten columns, ten parameters; each parameter name must match one added in Insert.
		/// </summary>
		private const string CREATE_TSCOREINFO = "INSERT INTO T_SCOREINFO (CASEHISTORYLEVEL,EXAMINETYPE,EXAMINETYPEDATE,EXAMINETYPEID,FINALSCORE,GRADEDATE,GRADEUSER,INHOSID,INHOSTIME,SCOREID) VALUES (@CASEHISTORYLEVEL,@EXAMINETYPE,@EXAMINETYPEDATE,@EXAMINETYPEID,@FINALSCORE,@GRADEDATE,@GRADEUSER,@INHOSID,@INHOSTIME,@SCOREID)";
		/// <summary>
		/// Updates every column except SCOREID, which only selects the row, so a score's id cannot
		/// change through Update.
		/// </summary>
		private const string UPDATE_TSCOREINFO = "UPDATE T_SCOREINFO SET CASEHISTORYLEVEL=@CASEHISTORYLEVEL,EXAMINETYPE=@EXAMINETYPE,EXAMINETYPEDATE=@EXAMINETYPEDATE,EXAMINETYPEID=@EXAMINETYPEID,FINALSCORE=@FINALSCORE,GRADEDATE=@GRADEDATE,GRADEUSER=@GRADEUSER,INHOSID=@INHOSID,INHOSTIME=@INHOSTIME WHERE SCOREID=@SCOREID";
		private const string DELETE_TSCOREINFO = "DELETE FROM T_SCOREINFO WHERE SCOREID=@SCOREID";

        /// <summary>
        /// 带数据库参数的构造函数。
        /// </summary>
        /// <param name="data">数据库操作对象</param>
        public TScoreinfoDAO(IDataAccess data)
        {
            this.data = data;
        }

		private TScoreinfoData GetData(IDataReader reader) {
			return GetData(reader, null);
		}

		/// <summary>
		/// Fills one entity from the reader's current row, which the caller must already have
		/// advanced with Read. Columns holding DBNull are skipped and keep the property default.
		/// The optional action runs after the standard columns so it can read extra ones.
		/// AcceptChange follows the action, so the action's values are covered by that call.
		/// </summary>
		private TScoreinfoData GetData(IDataReader reader, Action<IDataReader,TScoreinfoData> action) {
			TScoreinfoData item = new TScoreinfoData();
			
				if(reader["CASEHISTORYLEVEL"] != DBNull.Value)
				{					
  					item.Casehistorylevel = (System.String)reader["CASEHISTORYLEVEL"].ToString();
				}
				if(reader["EXAMINETYPE"] != DBNull.Value)
				{					
  					// Convert.ToInt32 accepts numeric or numeric-string values and rounds
  					// fractions to the nearest even integer, so 2.5 becomes 2 and 3.5 becomes 4.
  					item.Examinetype = (System.Int32)Convert.ToInt32(reader["EXAMINETYPE"]);
				}
				if(reader["EXAMINETYPEDATE"] != DBNull.Value)
				{					
  					// EXAMINETYPEDATE maps to a nullable DateTime, so a DBNull here leaves the
  					// property null.
  					item.Examinetypedate = (System.DateTime?)Convert.ToDateTime(reader["EXAMINETYPEDATE"]);
				}
				if(reader["EXAMINETYPEID"] != DBNull.Value)
				{					
  					item.Examinetypeid = (System.String)reader["EXAMINETYPEID"].ToString();
				}
				if(reader["FINALSCORE"] != DBNull.Value)
				{					
  					// FINALSCORE is kept as a nullable decimal, which avoids the rounding that a
  					// floating type would bring to stored scores.
  					item.Finalscore = (System.Decimal?)Convert.ToDecimal(reader["FINALSCORE"]);
				}
				if(reader["GRADEDATE"] != DBNull.Value)
				{					
  					// GRADEDATE is cast to a plain DateTime; when the column is DBNull the
  					// property keeps whatever default the entity gives it.
  					item.Gradedate = (System.DateTime)Convert.ToDateTime(reader["GRADEDATE"]);
				}
				if(reader["GRADEUSER"] != DBNull.Value)
				{					
  					item.Gradeuser = (System.String)reader["GRADEUSER"].ToString();
				}
				if(reader["INHOSID"] != DBNull.Value)
				{					
  					item.Inhosid = (System.String)reader["INHOSID"].ToString();
				}
				if(reader["INHOSTIME"] != DBNull.Value)
				{					
  					// INHOSTIME goes through the same Int32 conversion and rounding as
  					// EXAMINETYPE.
  					item.Inhostime = (System.Int32)Convert.ToInt32(reader["INHOSTIME"]);
				}
				if(reader["SCOREID"] != DBNull.Value)
				{					
  					item.Scoreid = (System.String)reader["SCOREID"].ToString();
				}
				
        	if(action != null)
        	{
        		action(reader,item);
        	}
        	item.AcceptChange();
			return item;
		}
		
		#region 變更Entity對象


        /// <summary>
        /// 插入一個Entity。
        /// </summary>
        /// <param name="entity">Entity對象</param>
        /// <returns>更改的記錄個數</returns>
        public int Insert(TScoreinfoData entity)
        {   
            try
            {
            	
				QueryParameterCollection parameters = new QueryParameterCollection();
  				// All ten properties are bound by name, including SCOREID, which the entity must
  				// carry before insert.
  				parameters.Add("@CASEHISTORYLEVEL", entity.Casehistorylevel);
  				parameters.Add("@EXAMINETYPE", entity.Examinetype);
  				parameters.Add("@EXAMINETYPEDATE", entity.Examinetypedate);
  				parameters.Add("@EXAMINETYPEID", entity.Examinetypeid);
  				parameters.Add("@FINALSCORE", entity.Finalscore);
  				parameters.Add("@GRADEDATE", entity.Gradedate);
  				parameters.Add("@GRADEUSER", entity.Gradeuser);
  				parameters.Add("@INHOSID", entity.Inhosid);
  				parameters.Add("@INHOSTIME", entity.Inhostime);
  				parameters.Add("@SCOREID", entity.Scoreid);
				
                // Returns the affected row count, 1 when the row is inserted.
                return data.ExecuteNonQuery(CREATE_TSCOREINFO, parameters);
            }
            catch (Exception e)
            {
                // Failures, including a duplicate SCOREID, surface as LogonException with the
                // original exception inside.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 修改一個Entity。
        /// </summary>
        /// <param name="entity">Entity對象</param>
        /// <returns>Int</returns>
        public int Update(TScoreinfoData entity)
        {
            try
            {
                
				QueryParameterCollection parameters = new QueryParameterCollection();                
  				// Update binds the same ten parameters as Insert; SCOREID is used only by the
  				// WHERE clause.
  				parameters.Add("@CASEHISTORYLEVEL", entity.Casehistorylevel);
  				parameters.Add("@EXAMINETYPE", entity.Examinetype);
  				parameters.Add("@EXAMINETYPEDATE", entity.Examinetypedate);
  				parameters.Add("@EXAMINETYPEID", entity.Examinetypeid);
  				parameters.Add("@FINALSCORE", entity.Finalscore);
  				parameters.Add("@GRADEDATE", entity.Gradedate);
  				parameters.Add("@GRADEUSER", entity.Gradeuser);
  				parameters.Add("@INHOSID", entity.Inhosid);
  				parameters.Add("@INHOSTIME", entity.Inhostime);
  				parameters.Add("@SCOREID", entity.Scoreid);
					
                // Returns 0 when no row has the entity's SCOREID.
                return data.ExecuteNonQuery(UPDATE_TSCOREINFO, parameters);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 刪除一個Entity。
        /// </summary>
        /// <param name="scoreid">Entity對象的主鍵</param>
        /// <returns>Int</returns>
        public int Delete(string scoreid )
        {
        	try
            {	            	
            	QueryParameterCollection parameters = new QueryParameterCollection();                 
					parameters.Add("@SCOREID", scoreid);
					// Returns the number of rows removed, 0 when the id is unknown.
					return data.ExecuteNonQuery(DELETE_TSCOREINFO, parameters);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
		
		#region 獲取集合

        #region 獲取全部數據
		
		/// <summary>
        /// 获取所有记录。
        /// </summary>
        /// <returns>TScoreinfoData的集合</returns>
        public EntityList<TScoreinfoData> GetAll()
        {
			// Null for both runs the default SELECT over all scores, unordered.
			return GetAll(null, null);
        }
        /// <summary>
        /// 获取所有纪录。
        /// </summary>
        /// <param name="isOrderBy">查询条件为true是按排序字段排序；false是自定义查询语句</param>
        /// <param name="context">查询条件</param>
        /// <returns>TScoreinfoData的集合</returns>
        public EntityList<TScoreinfoData> GetAll(bool isOrderBy, string context)
        {
			// The string is used either as ORDER BY text (true) or as a full custom SELECT
			// (false). For example, GetAll(true, "GRADEDATE DESC") orders the default query by
			// GRADEDATE descending.
			if(isOrderBy)return GetAll(context, null);
			else return GetAll(null, context);
        }
        /// <summary>
        /// 获取所有记录。
        /// </summary>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">自定义查询语句</param>
        /// <returns>TScoreinfoData的集合</returns>
        public EntityList<TScoreinfoData> GetAll(string orderBy, string sqlText)
        {
        	try
        	{
        		EntityList<TScoreinfoData> items = new EntityList<TScoreinfoData>();
			 	// Null or empty orderBy adds nothing; otherwise the text is appended after " ORDER
			 	// BY " unchanged.
			 	orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " +orderBy;
			 	// A custom sqlText replaces the default SELECT but still receives the ORDER BY
			 	// suffix. It must return all ten column names, because GetData reads each of them
			 	// by name.
			 	sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CASEHISTORYLEVEL,EXAMINETYPE,EXAMINETYPEDATE,EXAMINETYPEID,FINALSCORE,GRADEDATE,GRADEUSER,INHOSID,INHOSTIME,SCOREID FROM T_SCOREINFO"+orderBy : sqlText + orderBy;				
				// The using block closes the reader even when conversion of a row throws.
				using(IDataReader reader = data.ExecuteReader(sqlText)) {
					while(reader.Read()) {
						TScoreinfoData item = GetData(reader);
						items.Add(item);
					}
				}
			    // An empty list, not null, when nothing matches.
			    return items;
			}
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 條件查詢

        /// <summary>
        /// 根据条件进行查询。
        /// </summary>
        /// <param name="whereClause">SQL查询条件</param>
        /// <returns>TScoreinfoData的集合</returns>
        public EntityList<TScoreinfoData> Get(string whereClause)
        {
			return Get(whereClause, null, null);
        }
        /// <summary>
        /// 根据条件进行查询。
        /// </summary>
        /// <param name="whereClause">SQL查询条件</param>
        /// <param name="isOrderBy">查询条件为true是按排序字段排序；false是自定义查询语句</param>
        /// <param name="context">查询条件</param>
        /// <returns>TScoreinfoData的集合</returns>
        public EntityList<TScoreinfoData> Get(string whereClause, bool isOrderBy, string context)
        {
			if(isOrderBy)return Get(whereClause, context, null);
			else return Get(whereClause, null, context);
        }
        /// <summary>
        /// 根据条件进行查询。
        /// </summary>
		/// <param name="whereClause">SQL查询条件</param>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">自定义查询语句</param>
        /// <returns>TScoreinfoData的集合</returns>
        public EntityList<TScoreinfoData> Get(string whereClause, string orderBy, string sqlText)
        {
        	try
        	{
        	    EntityList<TScoreinfoData> items = new EntityList<TScoreinfoData>();		
				// whereClause is raw SQL text placed after " WHERE "; values inside it are not
				// bound as parameters.
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " +whereClause;
			 	orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " +orderBy;
				// For example, Get("INHOSID='A1'", "GRADEDATE", null) runs "SELECT … FROM
				// T_SCOREINFO WHERE INHOSID='A1' ORDER BY GRADEDATE". A custom sqlText gets the
				// same two suffixes in that order.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CASEHISTORYLEVEL,EXAMINETYPE,EXAMINETYPEDATE,EXAMINETYPEID,FINALSCORE,GRADEDATE,GRADEUSER,INHOSID,INHOSTIME,SCOREID FROM T_SCOREINFO"+whereClause+orderBy : sqlText + whereClause + orderBy;								
				using(IDataReader reader = data.ExecuteReader(sqlText)) {
					while(reader.Read()) {
						TScoreinfoData item= GetData(reader);
						items.Add(item);
					}
				}
			    return items;
			}
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
        
        #region 根據主鍵獲取

        /// <summary>
		/// 根据主键获取一个Entity对象。
        /// </summary>
        /// <param name="scoreid">TScoreinfoData对象的主键</param>
        /// <returns>TScoreinfoData</returns>
        public TScoreinfoData GetByPrimaryKey(string scoreid)
        {
			return GetByPrimaryKey(scoreid, null);
        }
        
        /// <summary>
        /// 根据主键获取一个TScoreinfoData对象
        /// </summary>
        /// <param name="scoreid">Entity对象的主键</param>
        /// <param name="sqlText">自定义SQL文</param>
        /// <returns>TScoreinfoData</returns>
        public TScoreinfoData GetByPrimaryKey(string scoreid, string sqlText)
        {
        	try
        	{
        		// Stays null when no row matches.
        		TScoreinfoData TScoreinfoData = null;       		
				
				// @SCOREID is always bound, so a custom sqlText should use that name for the key.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CASEHISTORYLEVEL,EXAMINETYPE,EXAMINETYPEDATE,EXAMINETYPEID,FINALSCORE,GRADEDATE,GRADEUSER,INHOSID,INHOSTIME,SCOREID FROM T_SCOREINFO WHERE SCOREID=@SCOREID" : sqlText;				
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@SCOREID", scoreid);
				using(IDataReader reader = data.ExecuteReader(sqlText, parameters)) {
					// If the query yields several rows, the last one read replaces the earlier
					// ones.
					while(reader.Read()) {
						TScoreinfoData = GetData(reader);
					}
				}
				return TScoreinfoData;
        	}
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
                  
        #endregion

		/// <summary>
		/// 根据住院号获取一个TScoreinfoData对象
		/// </summary>
		/// <param name="inHosID">住院号</param>
		/// <returns></returns>
		public TScoreinfoData GetByInHosID(string inHosID) 
		{
			try
			{
				// Returns null when the admission id has no score row. If several rows share the
				// INHOSID, the last one read is returned, and with no ORDER BY which one that is
				// depends on the database.
				TScoreinfoData tScoreinfoData = null;
				// Fixed query with no custom SQL override, unlike GetByPrimaryKey.
				string sqlText =
			 	"SELECT CASEHISTORYLEVEL,EXAMINETYPE,EXAMINETYPEDATE,EXAMINETYPEID,FINALSCORE,GRADEDATE,GRADEUSER,INHOSID,INHOSTIME,SCOREID FROM T_SCOREINFO WHERE INHOSID=@INHOSID";
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@INHOSID", inHosID);
				using(IDataReader reader = data.ExecuteReader(sqlText, parameters)) 
				{
					while(reader.Read()) 
					{
						tScoreinfoData = GetData(reader);
					}
				}
				return tScoreinfoData;
			}
			catch (Exception e)
			{
				// Errors are wrapped the same way as in the other read methods.
				throw new LogonException(e.Message, e);
			}
		}
    	#endregion
	}
}
