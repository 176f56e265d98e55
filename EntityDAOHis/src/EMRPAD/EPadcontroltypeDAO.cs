/*
 * Maps rows of the E_PADCONTROLTYPE table to EPadcontroltypeData entities and back, through one
 * injected IDataAccess. Insert, Update and Delete bind entity fields as named parameters and
 * return what ExecuteNonQuery reports. The read methods build a SELECT, pass each row through the
 * private GetData mapper and collect the results in an EntityList. The overloads that hit the
 * database, apart from the scalar time lookup, rethrow any exception as a LogonException. The
 * Boolean overloads of GetAll and Get send one string to either the ORDER BY slot or the
 * replacement-SQL slot.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace EntityDAO.His.EMRPAD
{
	public class EPadcontroltypeDAO	   
    {              
        /// <summary>
        /// Every query in the class runs through this object; it is set once in the constructor and
        /// never reassigned.
        /// </summary>
        private IDataAccess data;
        public EPadcontroltypeDAO(IDataAccess data) 
        {
            this.data = data;
        }

        #region Privates
        private EPadcontroltypeData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Each column is copied only when it is not DBNull, so a null column leaves the entity's
        /// default value. The optional callback runs after the seven standard columns are mapped,
        /// so it can read extra columns from the same row. It also runs before AcceptChange, so
        /// anything it sets is included in that call.
        /// </summary>
        private EPadcontroltypeData GetData(IDataReader reader, Action<IDataReader, EPadcontroltypeData> action)
        {
            EPadcontroltypeData EPadcontroltypeData = new EPadcontroltypeData();

            if (reader["PADCONTROLID"] != DBNull.Value)
                EPadcontroltypeData.Padcontrolid = reader["PADCONTROLID"].ToString();
            if (reader["PADCONTROLOBJECT"] != DBNull.Value)
                EPadcontroltypeData.Padcontrolobject = reader["PADCONTROLOBJECT"].ToString();
            if (reader["PADCONTROLTIME"] != DBNull.Value)
                EPadcontroltypeData.Padcontroltime = Convert.ToInt32(reader["PADCONTROLTIME"]);
            if (reader["PADCONTROLTYPE"] != DBNull.Value)
                EPadcontroltypeData.Padcontroltype = reader["PADCONTROLTYPE"].ToString();
            if (reader["PADCONTROLUNIT"] != DBNull.Value)
                EPadcontroltypeData.Padcontrolunit = reader["PADCONTROLUNIT"].ToString();
            if (reader["PADNAMEID"] != DBNull.Value)
                EPadcontroltypeData.Padnameid = reader["PADNAMEID"].ToString();
            if (reader["REMARK"] != DBNull.Value)
                EPadcontroltypeData.Remark = reader["REMARK"].ToString();
            if (action != null) action(reader, EPadcontroltypeData);

            EPadcontroltypeData.AcceptChange();
            return EPadcontroltypeData;
        }

        
        #endregion

        #region Method Insert
        public Int32 Insert(EPadcontroltypeData entity)
        {
            try
            {
                // All seven columns are written, including the key PADCONTROLID, so the caller
                // must supply it.
                string sqlText = "INSERT INTO E_PADCONTROLTYPE (PADCONTROLID,PADCONTROLOBJECT,PADCONTROLTIME,PADCONTROLTYPE,PADCONTROLUNIT,PADNAMEID,REMARK) VALUES (@PADCONTROLID,@PADCONTROLOBJECT,@PADCONTROLTIME,@PADCONTROLTYPE,@PADCONTROLUNIT,@PADNAMEID,@REMARK)";
				
                QueryParameterCollection queryParams = new QueryParameterCollection();
                queryParams.Add("@PADCONTROLID" , entity.Padcontrolid);
                queryParams.Add("@PADCONTROLOBJECT" , entity.Padcontrolobject);
                queryParams.Add("@PADCONTROLTIME" , entity.Padcontroltime);
                queryParams.Add("@PADCONTROLTYPE" , entity.Padcontroltype);
                queryParams.Add("@PADCONTROLUNIT" , entity.Padcontrolunit);
                queryParams.Add("@PADNAMEID" , entity.Padnameid);
                queryParams.Add("@REMARK" , entity.Remark);

                return data.ExecuteNonQuery(sqlText, queryParams);
            }
            catch (Exception exp)
            {                
                // The original exception is kept as the inner exception, so its type and stack
                // trace remain available to callers.
                throw new LogonException(exp.Message, exp);
            }
        }

        
        #endregion
		
        #region Method Update
        public Int32 Update(EPadcontroltypeData entity)
        {
            try
            {
                // The key appears only in the WHERE clause, so this cannot change PADCONTROLID.
                // When no row matches, nothing is updated and no exception is raised.
                string sqlText = "UPDATE E_PADCONTROLTYPE SET PADCONTROLOBJECT=@PADCONTROLOBJECT,PADCONTROLTIME=@PADCONTROLTIME,PADCONTROLTYPE=@PADCONTROLTYPE,PADCONTROLUNIT=@PADCONTROLUNIT,PADNAMEID=@PADNAMEID,REMARK=@REMARK WHERE PADCONTROLID=@PADCONTROLID";
				
                QueryParameterCollection queryParams = new QueryParameterCollection();
                queryParams.Add("@PADCONTROLOBJECT" , entity.Padcontrolobject);
                queryParams.Add("@PADCONTROLTIME" , entity.Padcontroltime);
                queryParams.Add("@PADCONTROLTYPE" , entity.Padcontroltype);
                queryParams.Add("@PADCONTROLUNIT" , entity.Padcontrolunit);
                queryParams.Add("@PADNAMEID" , entity.Padnameid);
                queryParams.Add("@REMARK" , entity.Remark);
                queryParams.Add("@PADCONTROLID" , entity.Padcontrolid);

                return data.ExecuteNonQuery(sqlText, queryParams);
            }
            catch (Exception exp)
            {                
                throw new LogonException(exp.Message, exp);
            }
        }

        
        #endregion

        #region Method Delete
        public Int32 Delete(String padcontrolid)
        {
			try
			{
                // A key that matches no row is not treated as an error; the returned count simply
                // reflects that.
                string sqlText = "DELETE FROM E_PADCONTROLTYPE WHERE PADCONTROLID=@PADCONTROLID";
				
                QueryParameterCollection queryParams = new QueryParameterCollection();
                queryParams.Add("@PADCONTROLID" , padcontrolid);

                return data.ExecuteNonQuery(sqlText, queryParams);
            }
            catch (Exception exp)
            {                
                throw new LogonException(exp.Message, exp);
            }
        }
        
        #endregion

        #region Method GetAll
        /// <summary>
        /// Passing null for both slots selects every row in table order with no sorting.
        /// </summary>
        public EntityList<EPadcontroltypeData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// When isOrderBy is true, context is a sort expression; otherwise it replaces the whole
        /// SELECT. For example, GetAll(true, "REMARK") runs the default SELECT followed by " ORDER
        /// BY REMARK".
        /// </summary>
        public EntityList<EPadcontroltypeData> GetAll(Boolean isOrderBy, String context)
        {
            if (isOrderBy)            
                return GetAll(context, null);            
            else            
                return GetAll(null, context);            
        }
        
        public EntityList<EPadcontroltypeData> GetAll(String orderBy, String sqlText)
        {            
            try
            {
                EntityList<EPadcontroltypeData> lst = new EntityList<EPadcontroltypeData>();
                                
                // The strings are concatenated into the SQL unchanged, with no parameters, so they
                // must be well-formed SQL fragments.
                orderBy = string.IsNullOrEmpty(orderBy) ? String.Empty : " ORDER BY " + orderBy;
                // Caller-supplied SQL must still return all seven column names, because GetData
                // reads each of them by name. For example, GetAll("PADCONTROLTIME DESC", null)
                // yields the default SELECT followed by " ORDER BY PADCONTROLTIME DESC".
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT PADCONTROLID,PADCONTROLOBJECT,PADCONTROLTIME,PADCONTROLTYPE,PADCONTROLUNIT,PADNAMEID,REMARK FROM E_PADCONTROLTYPE" + orderBy : sqlText + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EPadcontroltypeData EPadcontroltypeData = GetData(reader);
                        lst.Add(EPadcontroltypeData);
                    }
                }                
                return lst;
            }
            catch (Exception exp)
            {                
                throw new LogonException(exp.Message, exp);
            }
        }
        
        #endregion

        #region Method Get(string whereClause)
        public EntityList<EPadcontroltypeData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// This follows the same routing rule as the Boolean GetAll: context becomes the ORDER BY
        /// text when isOrderBy is true, and otherwise becomes the replacement SELECT.
        /// </summary>
        public EntityList<EPadcontroltypeData> Get(string whereClause, Boolean isOrderBy, String context)
        {
            if (isOrderBy)                
                return Get(whereClause, context, null);      
            else                
                return Get(whereClause, null, context);                  
        }
        
        public EntityList<EPadcontroltypeData> Get(string whereClause, string orderBy, string sqlText)
        {            
            try
            {
                EntityList<EPadcontroltypeData> lst = new EntityList<EPadcontroltypeData>();
                // The WHERE keyword is added here, so callers pass only the condition. Null or
                // empty means no filter.
                whereClause = string.IsNullOrEmpty(whereClause) ? String.Empty : " WHERE " + whereClause;          
                orderBy = string.IsNullOrEmpty(orderBy) ? String.Empty : " ORDER BY " + orderBy;
                // For example, Get("PADNAMEID='A'", "REMARK", null) produces the default SELECT
                // followed by " WHERE PADNAMEID='A' ORDER BY REMARK". With custom sqlText, the
                // WHERE and ORDER BY parts are appended after it, so that text must not already
                // end in either clause.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT PADCONTROLID,PADCONTROLOBJECT,PADCONTROLTIME,PADCONTROLTYPE,PADCONTROLUNIT,PADNAMEID,REMARK FROM E_PADCONTROLTYPE" + whereClause + orderBy : sqlText + whereClause + orderBy;
        		                               
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EPadcontroltypeData EPadcontroltypeData = GetData(reader);
                        lst.Add(EPadcontroltypeData);
                    }
                }
				return lst;
            }
            catch (Exception exp)
            {                
                throw new LogonException(exp.Message, exp);
            }
        }
        
        #endregion
        
        #region Method GetByPrimaryKey(key)
        public EPadcontroltypeData GetByPrimaryKey(String padcontrolid)
        {
            return GetByPrimaryKey(padcontrolid, null);
        }
        
        public EPadcontroltypeData GetByPrimaryKey(String padcontrolid, string sqlText)
        {            
            try
            {
                EPadcontroltypeData entity = null;
            
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT PADCONTROLID,PADCONTROLOBJECT,PADCONTROLTIME,PADCONTROLTYPE,PADCONTROLUNIT,PADNAMEID,REMARK FROM E_PADCONTROLTYPE WHERE PADCONTROLID=@PADCONTROLID" : sqlText;
                   
                QueryParameterCollection queryParams = new QueryParameterCollection();
                queryParams.Add("@PADCONTROLID" , padcontrolid);
              
                using (IDataReader reader = data.ExecuteReader(sqlText, queryParams))
                {
                    // Each row overwrites the previous one, so if several rows match, the last one
                    // read is returned. If none match, the result stays null.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                return entity;
            }
            catch (Exception exp)
            {                
                throw new LogonException(exp.Message, exp);
            }
        }

        #endregion

        #region Method GetTime
        /// <summary>
        /// 获取操作时间
        /// </summary>
        /// <param name="padnameid"></param>
        /// <returns></returns>
        public int? GetPadcontroltimeByPadnameidAndStarttime(String padnameid)
        {
            // Unlike the other reads, this method has no try/catch, so database errors reach the
            // caller unwrapped.
            string sqlText = "SELECT PADCONTROLTIME FROM E_PADCONTROLTYPE WHERE PADNAMEID=@PADNAMEID";

            QueryParameterCollection queryParams = new QueryParameterCollection();
            queryParams.Add("@PADNAMEID", padnameid);

            // The as int? cast gives null when the result is null, DBNull or a boxed type other
            // than int, such as long or decimal. It never converts the value, so a non-int column
            // type reads as null.
            return data.ExecuteScalar(sqlText, queryParams) as int?;
        }
        #endregion
    }
}
