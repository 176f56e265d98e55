/*
 * Maps rows of T_DOCTOR_GROUP to TDoctorGroupData entities and back, running every statement
 * through the IDataAccess given to the constructor. The write methods bind entity properties to
 * named parameters of fixed INSERT, UPDATE and DELETE statements and return the affected row
 * count. The read methods build a SELECT, either the default column list or caller text with WHERE
 * and ORDER BY appended. They then pass each reader row through GetData and collect the entities.
 * Failures in the try-wrapped methods are rethrown as LogonException with the original as inner
 * exception. GetMaxID derives the next numeric group id, and GetGroupUserInfo returns a joined
 * DataSet of group members.
 */
using System;
using System.Data;
using System.Text;
using SystemFramework.NewCommon;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.ErpPad;


namespace EntityDAO.His.ErpPad
{
	public class TDoctorGroupDAO
	{
		
		/// <summary>
		/// Database access object from the constructor; every query and write in this class goes
		/// through it, so it must be set before any other member is used.
		/// </summary>
		private IDataAccess data;

		private const string CREATE_TDOCTOR_GROUP = "INSERT INTO T_DOCTOR_GROUP (GROUPID,GROUPNAME,OFFICEID,OPERATORID,OPERATORTIME) VALUES (@GROUPID,@GROUPNAME,@OFFICEID,@OPERATORID,@OPERATORTIME)";
		/// <summary>
		/// The WHERE matches on GROUPID, so Update cannot change a group's id; an id with no
		/// matching row updates zero rows.
		/// </summary>
		private const string UPDATE_TDOCTOR_GROUP = "UPDATE T_DOCTOR_GROUP SET GROUPNAME=@GROUPNAME,OFFICEID=@OFFICEID,OPERATORID=@OPERATORID,OPERATORTIME=@OPERATORTIME WHERE GROUPID=@GROUPID";
		private const string DELETE_TDOCTOR_GROUP = "DELETE FROM T_DOCTOR_GROUP WHERE GROUPID=@GROUPID";

        /// <summary>
        /// 带数据库参数的构造函数。
        /// </summary>
        /// <param name="data">数据库操作对象</param>
        public TDoctorGroupDAO(IDataAccess data)
        {
            this.data = data;
        }

		private TDoctorGroupData GetData(IDataReader reader) {
			return GetData(reader, null);
		}

		/// <summary>
		/// Builds one entity from the reader's current row, so the caller must already have called
		/// Read and got true. A column holding DBNull is skipped and that property keeps its
		/// default. The optional action runs after the standard columns so it can read extra
		/// columns from a custom query. AcceptChange is called after the action, so values the
		/// action sets are covered by that call too.
		/// </summary>
		private TDoctorGroupData GetData(IDataReader reader, Action<IDataReader,TDoctorGroupData> action) {
			TDoctorGroupData item = new TDoctorGroupData();
			
				// Columns are read by name, so any custom SELECT given to GetAll, Get or
				// GetByPrimaryKey must return all five of these column names, or the indexer
				// fails.
				if(reader["GROUPID"] != DBNull.Value)
				{					
  					// ToString is applied to the raw value, so a numeric GROUPID column still ends
  					// up as a string, for example 12 becomes "12".
  					item.Groupid = (System.String)reader["GROUPID"].ToString();
				}
				if(reader["GROUPNAME"] != DBNull.Value)
				{					
  					item.Groupname = (System.String)reader["GROUPNAME"].ToString();
				}
				if(reader["OFFICEID"] != DBNull.Value)
				{					
  					item.Officeid = (System.String)reader["OFFICEID"].ToString();
				}
				if(reader["OPERATORID"] != DBNull.Value)
				{					
  					item.Operatorid = (System.String)reader["OPERATORID"].ToString();
				}
				if(reader["OPERATORTIME"] != DBNull.Value)
				{					
  					// Convert.ToDateTime accepts either a stored DateTime or a string it can
  					// parse.
  					item.Operatortime = (System.DateTime?)Convert.ToDateTime(reader["OPERATORTIME"]);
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
        public int Insert(TDoctorGroupData entity)
        {   
            try
            {
            	
				// Values are taken from the entity as they are; a null property is handed to the
				// data layer unchanged.
				QueryParameterCollection parameters = new QueryParameterCollection();
  				parameters.Add("@GROUPID", entity.Groupid);
  				parameters.Add("@GROUPNAME", entity.Groupname);
  				parameters.Add("@OFFICEID", entity.Officeid);
  				parameters.Add("@OPERATORID", entity.Operatorid);
  				parameters.Add("@OPERATORTIME", entity.Operatortime);
				
                // Returns the count reported by ExecuteNonQuery, 1 when the row is inserted.
                return data.ExecuteNonQuery(CREATE_TDOCTOR_GROUP, parameters);
            }
            catch (Exception e)
            {
                // Any failure, including a duplicate GROUPID, surfaces as LogonException, with the
                // original exception as its inner exception.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 修改一個Entity。
        /// </summary>
        /// <param name="entity">Entity對象</param>
        /// <returns>Int</returns>
        public int Update(TDoctorGroupData entity)
        {
            try
            {
                
				QueryParameterCollection parameters = new QueryParameterCollection();                
  				parameters.Add("@GROUPNAME", entity.Groupname);
  				parameters.Add("@OFFICEID", entity.Officeid);
  				parameters.Add("@OPERATORID", entity.Operatorid);
  				parameters.Add("@OPERATORTIME", entity.Operatortime);
  				// GROUPID is added last, but it binds by name to the WHERE clause, not by
  				// position.
  				parameters.Add("@GROUPID", entity.Groupid);
					
                return data.ExecuteNonQuery(UPDATE_TDOCTOR_GROUP, parameters);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 刪除一個Entity。
        /// </summary>
        /// <param name="groupid">Entity對象的主鍵</param>
        /// <returns>Int</returns>
        public int Delete(string groupid )
        {
        	try
            {	            	
            	QueryParameterCollection parameters = new QueryParameterCollection();                 
					parameters.Add("@GROUPID", groupid);
					// Returns 0 when no group has this id.
					return data.ExecuteNonQuery(DELETE_TDOCTOR_GROUP, parameters);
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
        /// <returns>TDoctorGroupData的集合</returns>
        public EntityList<TDoctorGroupData> GetAll()
        {
			// Passing null for both runs the default SELECT over every row with no ORDER BY.
			return GetAll(null, null);
        }
        /// <summary>
        /// 获取所有纪录。
        /// </summary>
        /// <param name="isOrderBy">查询条件为true是按排序字段排序；false是自定义查询语句</param>
        /// <param name="context">查询条件</param>
        /// <returns>TDoctorGroupData的集合</returns>
        public EntityList<TDoctorGroupData> GetAll(bool isOrderBy, string context)
        {
			// The one string becomes either the ORDER BY text or a full replacement SELECT, never
			// both; for example GetAll(true, "GROUPNAME") runs the default SELECT followed by "
			// ORDER BY GROUPNAME".
			if(isOrderBy)return GetAll(context, null);
			else return GetAll(null, context);
        }
        /// <summary>
        /// 获取所有记录。
        /// </summary>
        /// <param name="orderBy">排序字段</param>
        /// <param name="sqlText">自定义查询语句</param>
        /// <returns>TDoctorGroupData的集合</returns>
        public EntityList<TDoctorGroupData> GetAll(string orderBy, string sqlText)
        {
        	try
        	{
        		EntityList<TDoctorGroupData> items = new EntityList<TDoctorGroupData>();
			 	// A null or empty orderBy adds nothing; otherwise the text is appended verbatim
			 	// after " ORDER BY ", so it may list several columns or directions.
			 	orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " +orderBy;
			 	// Caller sqlText replaces the default SELECT but still gets the ORDER BY suffix;
			 	// GetAll("GROUPID", "SELECT * FROM T_DOCTOR_GROUP") runs "SELECT * FROM
			 	// T_DOCTOR_GROUP ORDER BY GROUPID".
			 	sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT GROUPID,GROUPNAME,OFFICEID,OPERATORID,OPERATORTIME FROM T_DOCTOR_GROUP"+orderBy : sqlText + orderBy;				
				// The using block closes the reader even when mapping a row throws, before the
				// catch wraps the error.
				using(IDataReader reader = data.ExecuteReader(sqlText)) {
					while(reader.Read()) {
						TDoctorGroupData item = GetData(reader);
						items.Add(item);
					}
				}
			    // With no matching rows this is an empty list, not null.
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
        /// <returns>TDoctorGroupData的集合</returns>
        public EntityList<TDoctorGroupData> Get(string whereClause)
        {
			return Get(whereClause, null, null);
        }
        /// <summary>
        /// 根据条件进行查询。
        /// </summary>
        /// <param name="whereClause">SQL查询条件</param>
        /// <param name="isOrderBy">查询条件为true是按排序字段排序；false是自定义查询语句</param>
        /// <param name="context">查询条件</param>
        /// <returns>TDoctorGroupData的集合</returns>
        public EntityList<TDoctorGroupData> Get(string whereClause, bool isOrderBy, string context)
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
        /// <returns>TDoctorGroupData的集合</returns>
        public EntityList<TDoctorGroupData> Get(string whereClause, string orderBy, string sqlText)
        {
        	try
        	{
        	    EntityList<TDoctorGroupData> items = new EntityList<TDoctorGroupData>();		
				// whereClause is raw SQL text with no parameters bound, placed after " WHERE ";
				// null or empty means no filter.
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " +whereClause;
			 	orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " +orderBy;
				// Caller sqlText gets the WHERE and then the ORDER BY appended, so it must end
				// where a WHERE can follow. For example, Get("OFFICEID='1'", "GROUPNAME", null)
				// runs "SELECT … FROM T_DOCTOR_GROUP WHERE OFFICEID='1' ORDER BY GROUPNAME".
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT GROUPID,GROUPNAME,OFFICEID,OPERATORID,OPERATORTIME FROM T_DOCTOR_GROUP"+whereClause+orderBy : sqlText + whereClause + orderBy;								
				using(IDataReader reader = data.ExecuteReader(sqlText)) {
					while(reader.Read()) {
						TDoctorGroupData item= GetData(reader);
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
        /// <param name="groupid">TDoctorGroupData对象的主键</param>
        /// <returns>TDoctorGroupData</returns>
        public TDoctorGroupData GetByPrimaryKey(string groupid)
        {
			return GetByPrimaryKey(groupid, null);
        }
        
        /// <summary>
        /// 根据主键获取一个TDoctorGroupData对象
        /// </summary>
        /// <param name="groupid">Entity对象的主键</param>
        /// <param name="sqlText">自定义SQL文</param>
        /// <returns>TDoctorGroupData</returns>
        public TDoctorGroupData GetByPrimaryKey(string groupid, string sqlText)
        {
        	try
        	{
        		// Stays null when no row matches, which is what callers receive in that case.
        		TDoctorGroupData TDoctorGroupData = null;       		
				
				// @GROUPID is always bound, so a custom sqlText should use that parameter name.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT GROUPID,GROUPNAME,OFFICEID,OPERATORID,OPERATORTIME FROM T_DOCTOR_GROUP WHERE GROUPID=@GROUPID" : sqlText;				
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@GROUPID", groupid);
				using(IDataReader reader = data.ExecuteReader(sqlText, parameters)) {
					// Every row is read; if several rows come back, the last one overwrites the
					// earlier ones and is returned.
					while(reader.Read()) {
						TDoctorGroupData = GetData(reader);
					}
				}
				return TDoctorGroupData;
        	}
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        
        #endregion

        #endregion

        /// <summary>
        /// Returns the next group id as a string. It is "1" when the table is empty; otherwise it
        /// is the largest GROUPID taken as an int, plus 1, so ids "3", "7" and "12" give "13".
        /// Every GROUPID must convert to int for the query to run. There is no try block here, so
        /// errors reach the caller unwrapped.
        /// </summary>
        public string GetMaxID
        {
            get { return data.ExecuteScalar("select case when count(groupid) =0 then 1 else cast( max( cast(groupid as int) ) as int) +1 end from T_DOCTOR_GROUP").ToString(); }
        }

        /// <summary>
        /// Condition 1 filters on the group's OFFICEID and 2 on GROUPID; OperateID is the compared
        /// value in both cases.
        /// </summary>
        public DataSet GetGroupUserInfo(int Condition, string OperateID)
        {
            try
            {
                // The text ends in "where ", so a condition is appended after it. The inner joins
                // drop any group with no T_DOCTOR_DETAIL rows, and any detail row whose doctor,
                // operator or office has no matching row. c1.* returns all T_USERS columns for
                // each member.
                StringBuilder sbsql = new StringBuilder(@"select a.GROUPID,c2.OPERATORNAME OPERATOR,b.OPERATORTIME,b.GROUPWORK, d.OFFICE, c1.* from  
                                                            T_DOCTOR_GROUP a  
                                                            join T_DOCTOR_DETAIL b on a.GROUPID = b.GROUPID
                                                            join T_USERS c1 on b.GROUPDOCTORID = c1.USERID 
                                                            join T_OPERATOR c2 on b.OPERATORID = c2.OPERATORID
                                                            join T_OFFICE d on a.OFFICEID = d.OFFICEID where ");
                // Capacity 1, because each case adds at most one parameter.
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                switch (Condition)
                {
                    case 1: sbsql.Append("a.OFFICEID = @OPERATEID"); parameters.Add("@OPERATEID", OperateID); break; 
                    case 2: sbsql.Append("a.GROUPID = @OPERATEID"); parameters.Add("@OPERATEID", OperateID); break; 
                }
                DataSet ds = new DataSet();
                // Fills a new DataSet under the table name "Table" and returns what ExecuteDataset
                // returns.
                return data.ExecuteDataset(sbsql.ToString(), parameters, ds, "Table");
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
	}
}
