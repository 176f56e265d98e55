using EntityData.His.Common;
using EntityDAO.His.Common;
namespace EntityDAO.His.Common
{
    using Sylatro.Data;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Transactions;
    using EntityData.His.Common;
    using SystemFramework.NewCommon;

    /// <summary>
    /// Data access for T_OPERATORLOGINLOG. Rows are keyed on OPERATORCODE, and every public method
    /// rethrows any failure as LogonException with the original exception kept as the inner
    /// exception.
    /// </summary>
    public class TOperatorloginlogDAO
    {
    
    private IDataAccess data;
	
        /// <summary>
        /// The IDataAccess is stored as given and used by every method; nothing here opens, closes
        /// or disposes it.
        /// </summary>
        public TOperatorloginlogDAO(IDataAccess data)
        {
            this.data = data;
        }
        #region private
        /// <summary>
        /// Gets the Data from IDataReader.
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private TOperatorloginlogData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }
        
        /// <summary>
        /// Gets the Data from IDataReader.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        private TOperatorloginlogData GetData(IDataReader reader, Action<IDataReader, TOperatorloginlogData> action)
        {
            // Columns are read by name, so any custom SQL passed to GetAll, Get or GetByPrimaryKey
            // must return all four columns; a missing column makes the reader indexer throw. A
            // DBNull column leaves the property at its default value.
            TOperatorloginlogData rtn = new TOperatorloginlogData();
			
			//LOGINOFFICEID
			if (reader["LOGINOFFICEID"] != DBNull.Value)
			{
				rtn.Loginofficeid = reader["LOGINOFFICEID"].ToString();
			}
			//LOGINSUCCESS
			if (reader["LOGINSUCCESS"] != DBNull.Value)
			{
				// LOGINSUCCESS is converted to a date/time; a stored value that cannot be
				// converted throws here, and the calling method wraps it as LogonException.
				rtn.Loginsuccess = Convert.ToDateTime(reader["LOGINSUCCESS"]);
			}
			//OPERATORCODE
			if (reader["OPERATORCODE"] != DBNull.Value)
			{
				rtn.Operatorcode = reader["OPERATORCODE"].ToString();
			}
			//USERID
			if (reader["USERID"] != DBNull.Value)
			{
				rtn.Userid = reader["USERID"].ToString();
			}
			
            // The optional callback runs before AcceptChange, so whatever AcceptChange records
            // also covers values the callback assigns.
            if (action != null)
                action(reader, rtn);
			
		    rtn.AcceptChange();
			
            return rtn;
        }
        #endregion
    
        /// <summary>
        /// Inserts TOperatorloginlogData into T_OPERATORLOGINLOG.
        /// </summary>
        /// <param name="entity">TOperatorloginlogData entity.</param>
        /// <returns>returns >= 1 if successful.</returns>
        public int Insert(TOperatorloginlogData entity)
        {
            try
            {
                // Returns the affected row count from ExecuteNonQuery.
                const string SQL_TEXT = "INSERT INTO T_OPERATORLOGINLOG (LOGINOFFICEID,LOGINSUCCESS,OPERATORCODE,USERID) VALUES (@LOGINOFFICEID,@LOGINSUCCESS,@OPERATORCODE,@USERID)";
                QueryParameterCollection cmdParams = new QueryParameterCollection();
                // Parameters are added in the same order as the placeholders in SQL_TEXT; keep the
                // two in step when editing.
                cmdParams.Add("@LOGINOFFICEID",entity.Loginofficeid);
                cmdParams.Add("@LOGINSUCCESS",entity.Loginsuccess);
                cmdParams.Add("@OPERATORCODE",entity.Operatorcode);
                cmdParams.Add("@USERID",entity.Userid);
                return data.ExecuteNonQuery(SQL_TEXT, cmdParams);
            }
            catch (Exception ex)
            {
                // Only the message and inner exception carry the cause, so callers that need the
                // provider error must look at InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Updates T_OPERATORLOGINLOG.
        /// </summary>
        /// <param name="entity">TOperatorloginlogData entity.</param>
        /// <returns>returns >= 1 if successful.</returns>
        public int Update(TOperatorloginlogData entity)
        {
            try
            {
                // OPERATORCODE is only in the WHERE clause, so Update cannot change it. Every
                // other column is overwritten, including with unset values. A result of 0 means no
                // row had that code.
                const string SQL_TEXT = "UPDATE T_OPERATORLOGINLOG SET LOGINOFFICEID=@LOGINOFFICEID,LOGINSUCCESS=@LOGINSUCCESS,USERID=@USERID WHERE OPERATORCODE=@OPERATORCODE";
                QueryParameterCollection cmdParams = new QueryParameterCollection();
                // Parameter order follows the placeholder order in SQL_TEXT, with the key last.
                cmdParams.Add("@LOGINOFFICEID",entity.Loginofficeid);
                cmdParams.Add("@LOGINSUCCESS",entity.Loginsuccess);
                cmdParams.Add("@USERID",entity.Userid);
                cmdParams.Add("@OPERATORCODE",entity.Operatorcode);
                return data.ExecuteNonQuery(SQL_TEXT, cmdParams);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Deletes from T_OPERATORLOGINLOG.
        /// </summary>
        /// <param name="operatorcode">OPERATORCODE param</param>
        /// <returns>returns >= 1 if successful</returns>
        public int Delete(string operatorcode)
        {
            try
            {
                // Removes every row whose OPERATORCODE matches and returns how many were removed;
                // 0 when none matched.
                const string SQL_TEXT = "DELETE FROM T_OPERATORLOGINLOG WHERE OPERATORCODE=@OPERATORCODE";
                QueryParameterCollection cmdParams = new QueryParameterCollection();
                cmdParams.Add("@OPERATORCODE",operatorcode);
                return data.ExecuteNonQuery(SQL_TEXT, cmdParams);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
       
        
        /// <summary>
        /// Gets all TOperatorloginlogData from T_OPERATORLOGINLOG.
        /// </summary>
        /// <returns>Returns IList<TOperatorloginlogData></returns>
        public EntityList<TOperatorloginlogData> GetAll()
        {
             return GetAll(null, null);
        }
        
        /// <summary>
        /// Gets all TOperatorloginlogData from T_OPERATORLOGINLOG.
        /// </summary>
        /// <param name="isOrderBy">Is OrderBy Clause? if false then it uses the context as sqlText.</param>
        /// <param name="context">OrderBy Clause or SqlText, see isOrderBy parameter.</param>
        /// <returns>Returns IList<TOperatorloginlogData></returns>
        public EntityList<TOperatorloginlogData> GetAll(bool isOrderBy, string context)
        {
            // When isOrderBy is true, context is an ORDER BY list. When it is false, context
            // replaces the whole SELECT and nothing is ordered.
            if (isOrderBy)
                return GetAll(context, null);
            else
                return GetAll(null, context);
        }
        
        /// <summary>
        /// Gets all TOperatorloginlogData from T_OPERATORLOGINLOG.
        /// If orderBy and sqlText is null then it uses the Default SqlText, example: SELECT * FROM ....
        /// If orderBy is null, sqlText is not then it uses the sqlText only, example: sqlText only.
        /// If orderBy is not null, sqlText is not then it uses the sqlText + orderBy, example: sqlText + orderBy.
        /// If orderBy is not null, sqlText is null then it uses the default sqlText + orderBy.
        /// </summary>
        /// <param name="orderBy">OrderBy Clause.</param>
        /// <param name="sqlText">SqlText.</param>
        /// <returns>Returns IList<TOperatorloginlogData></returns>
        public EntityList<TOperatorloginlogData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<TOperatorloginlogData> rtns = new EntityList<TOperatorloginlogData>();
                // A null or empty orderBy adds nothing. For example, "USERID DESC" becomes " ORDER
                // BY USERID DESC", which is appended to either the default or the caller's SQL, so
                // a custom sqlText must not already end in its own ORDER BY.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT LOGINOFFICEID,LOGINSUCCESS,OPERATORCODE,USERID FROM T_OPERATORLOGINLOG" + orderBy : sqlText + orderBy;

                // The reader is disposed even if GetData throws part way through. When there are
                // no rows, an empty list is returned, never null.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        TOperatorloginlogData rtn = GetData(reader);
                        rtns.Add(rtn);
                    }
                }
                return rtns;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
                
        
        /// <summary>
        /// Gets all TOperatorloginlogData from T_OPERATORLOGINLOG.
        /// </summary>
        /// <param name="whereClause">Where Clause.</param>
        /// <returns>Returns IList<TOperatorloginlogData></returns>
        public EntityList<TOperatorloginlogData> Get(string whereClause)
        {
             return Get(whereClause, null, null);
        }
        
        /// <summary>
        /// Gets all TOperatorloginlogData from T_OPERATORLOGINLOG.
        /// </summary>
        /// <param name="whereClause">Where Clause.</param>
        /// <param name="isOrderBy">Is OrderBy Clause? if false then it uses the context as sqlText.</param>
        /// <param name="context">OrderBy Clause or SqlText, see isOrderBy parameter.</param>
        /// <returns>Returns IList<TOperatorloginlogData></returns>
        public EntityList<TOperatorloginlogData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same switch as GetAll(bool, string); the where clause is applied in both branches.
            if (isOrderBy)
                return Get(whereClause, context, null);
            else
                return Get(whereClause, null, context);
        }
        
        /// <summary>
        /// Gets all TOperatorloginlogData from T_OPERATORLOGINLOG.
        /// If orderBy and sqlText is null then it uses the Default SqlText, example: SELECT * FROM ....
        /// If orderBy is null, sqlText is not then it uses the sqlText only, example: sqlText only.
        /// If orderBy is not null, sqlText is not then it uses the sqlText + orderBy, example: sqlText + orderBy.
        /// If orderBy is not null, sqlText is null then it uses the default sqlText + orderBy.
        /// </summary>
        /// <param name="whereClause">Where Clause.</param>
        /// <param name="orderBy">OrderBy Clause.</param>
        /// <param name="sqlText">SqlText.</param>
        /// <returns>Returns IList<TOperatorloginlogData></returns>
        public EntityList<TOperatorloginlogData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<TOperatorloginlogData> rtns = new EntityList<TOperatorloginlogData>();
                // Callers pass the condition without the WHERE keyword, and it is placed into the
                // statement as given. For example, "USERID='a'" with orderBy "LOGINSUCCESS" gives
                // "SELECT ... FROM T_OPERATORLOGINLOG WHERE USERID='a' ORDER BY LOGINSUCCESS".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A custom sqlText gets " WHERE ..." appended directly, so it must end where a
                // WHERE can follow and must not contain its own WHERE or ORDER BY.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT LOGINOFFICEID,LOGINSUCCESS,OPERATORCODE,USERID FROM T_OPERATORLOGINLOG" + whereClause + orderBy : sqlText + whereClause + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        TOperatorloginlogData rtn = GetData(reader);
                        rtns.Add(rtn);
                    }
                }
                return rtns;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
                
               
        /// <summary>
        /// Gets TOperatorloginlogData by primary key from T_OPERATORLOGINLOG.
        /// </summary>
        /// <param name="operatorcode">OPERATORCODE param</param>
        /// <returns>Returns TOperatorloginlogData</returns>
        public TOperatorloginlogData GetByPrimaryKey(string operatorcode)
        {
            return GetByPrimaryKey(operatorcode, null);
        }
        
        /// <summary>
        /// Gets TOperatorloginlogData by primary key from T_OPERATORLOGINLOG.
        /// </summary>
        /// <param name="operatorcode">OPERATORCODE param</param>
        /// <param name="sqlText">SqlText.</param>
        /// <returns>Returns TOperatorloginlogData</returns>
        public TOperatorloginlogData GetByPrimaryKey(string operatorcode, string sqlText)
        {
            try
            {
                TOperatorloginlogData rtn = null;
                // A custom sqlText must use the @OPERATORCODE placeholder, because that parameter
                // is always added.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT LOGINOFFICEID,LOGINSUCCESS,OPERATORCODE,USERID FROM T_OPERATORLOGINLOG WHERE OPERATORCODE=@OPERATORCODE" : sqlText;
                QueryParameterCollection cmdParams = new QueryParameterCollection();
                cmdParams.Add("@OPERATORCODE",operatorcode);
                using (IDataReader reader = data.ExecuteReader(sqlText, cmdParams))
                {
                    // Each row overwrites rtn, so if several rows match, the last one read is
                    // returned; null is returned when none match.
                    while (reader.Read())
                    {
                        rtn= GetData(reader);
                    }
                }
                return rtn;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
    }

    /// <summary>
    /// Data access for T_NURSEAFFAIR, keyed on NURSEAFFAIRID. It follows the same query-building
    /// and LogonException wrapping rules as TOperatorloginlogDAO.
    /// </summary>
    public class TNurseaffairDAO
    {
    
    private IDataAccess data;
	
        public TNurseaffairDAO(IDataAccess data)
        {
            this.data = data;
        }
        #region private
        /// <summary>
        /// Gets the Data from IDataReader.
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private TNurseaffairData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }
        
        /// <summary>
        /// Gets the Data from IDataReader.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="action"></param>
        /// <returns></returns>
        private TNurseaffairData GetData(IDataReader reader, Action<IDataReader, TNurseaffairData> action)
        {
            // All three columns are read by name, so custom SQL must return NURSEAFFAIRID,
            // NURSEAFFAIRNAME and REMARK. DBNull leaves the property at its default value.
            TNurseaffairData rtn = new TNurseaffairData();
			
			//NURSEAFFAIRID
			if (reader["NURSEAFFAIRID"] != DBNull.Value)
			{
				rtn.Nurseaffairid = reader["NURSEAFFAIRID"].ToString();
			}
			//NURSEAFFAIRNAME
			if (reader["NURSEAFFAIRNAME"] != DBNull.Value)
			{
				rtn.Nurseaffairname = reader["NURSEAFFAIRNAME"].ToString();
			}
			//REMARK
			if (reader["REMARK"] != DBNull.Value)
			{
				rtn.Remark = reader["REMARK"].ToString();
			}
			
            if (action != null)
                action(reader, rtn);
			
		    // Runs after the optional callback, so callback assignments are included in what
		    // AcceptChange records.
		    rtn.AcceptChange();
			
            return rtn;
        }
        #endregion
    
        /// <summary>
        /// Inserts TNurseaffairData into T_NURSEAFFAIR.
        /// </summary>
        /// <param name="entity">TNurseaffairData entity.</param>
        /// <returns>returns >= 1 if successful.</returns>
        public int Insert(TNurseaffairData entity)
        {
            try
            {
                const string SQL_TEXT = "INSERT INTO T_NURSEAFFAIR (NURSEAFFAIRID,NURSEAFFAIRNAME,REMARK) VALUES (@NURSEAFFAIRID,@NURSEAFFAIRNAME,@REMARK)";
                QueryParameterCollection cmdParams = new QueryParameterCollection();
                cmdParams.Add("@NURSEAFFAIRID",entity.Nurseaffairid);
                cmdParams.Add("@NURSEAFFAIRNAME",entity.Nurseaffairname);
                cmdParams.Add("@REMARK",entity.Remark);
                return data.ExecuteNonQuery(SQL_TEXT, cmdParams);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Updates T_NURSEAFFAIR.
        /// </summary>
        /// <param name="entity">TNurseaffairData entity.</param>
        /// <returns>returns >= 1 if successful.</returns>
        public int Update(TNurseaffairData entity)
        {
            try
            {
                // NURSEAFFAIRID is only matched, never set. Name and remark are overwritten, and 0
                // rows affected means the id was not found.
                const string SQL_TEXT = "UPDATE T_NURSEAFFAIR SET NURSEAFFAIRNAME=@NURSEAFFAIRNAME,REMARK=@REMARK WHERE NURSEAFFAIRID=@NURSEAFFAIRID";
                QueryParameterCollection cmdParams = new QueryParameterCollection();
                cmdParams.Add("@NURSEAFFAIRNAME",entity.Nurseaffairname);
                cmdParams.Add("@REMARK",entity.Remark);
                cmdParams.Add("@NURSEAFFAIRID",entity.Nurseaffairid);
                return data.ExecuteNonQuery(SQL_TEXT, cmdParams);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Deletes from T_NURSEAFFAIR.
        /// </summary>
        /// <param name="nurseaffairid">NURSEAFFAIRID param</param>
        /// <returns>returns >= 1 if successful</returns>
        public int Delete(string nurseaffairid)
        {
            try
            {
                // Returns the number of rows removed; 0 when the id does not exist.
                const string SQL_TEXT = "DELETE FROM T_NURSEAFFAIR WHERE NURSEAFFAIRID=@NURSEAFFAIRID";
                QueryParameterCollection cmdParams = new QueryParameterCollection();
                cmdParams.Add("@NURSEAFFAIRID",nurseaffairid);
                return data.ExecuteNonQuery(SQL_TEXT, cmdParams);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
       
        
        /// <summary>
        /// Gets all TNurseaffairData from T_NURSEAFFAIR.
        /// </summary>
        /// <returns>Returns IList<TNurseaffairData></returns>
        public EntityList<TNurseaffairData> GetAll()
        {
             return GetAll(null, null);
        }
        
        /// <summary>
        /// Gets all TNurseaffairData from T_NURSEAFFAIR.
        /// </summary>
        /// <param name="isOrderBy">Is OrderBy Clause? if false then it uses the context as sqlText.</param>
        /// <param name="context">OrderBy Clause or SqlText, see isOrderBy parameter.</param>
        /// <returns>Returns IList<TNurseaffairData></returns>
        public EntityList<TNurseaffairData> GetAll(bool isOrderBy, string context)
        {
            // true treats context as an ORDER BY list; false treats it as the complete SELECT
            // text.
            if (isOrderBy)
                return GetAll(context, null);
            else
                return GetAll(null, context);
        }
        
        /// <summary>
        /// Gets all TNurseaffairData from T_NURSEAFFAIR.
        /// If orderBy and sqlText is null then it uses the Default SqlText, example: SELECT * FROM ....
        /// If orderBy is null, sqlText is not then it uses the sqlText only, example: sqlText only.
        /// If orderBy is not null, sqlText is not then it uses the sqlText + orderBy, example: sqlText + orderBy.
        /// If orderBy is not null, sqlText is null then it uses the default sqlText + orderBy.
        /// </summary>
        /// <param name="orderBy">OrderBy Clause.</param>
        /// <param name="sqlText">SqlText.</param>
        /// <returns>Returns IList<TNurseaffairData></returns>
        public EntityList<TNurseaffairData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<TNurseaffairData> rtns = new EntityList<TNurseaffairData>();
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // Empty and null orderBy behave the same. Any ordering is appended after a custom
                // sqlText, which therefore must not end in its own ORDER BY.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT NURSEAFFAIRID,NURSEAFFAIRNAME,REMARK FROM T_NURSEAFFAIR" + orderBy : sqlText + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        TNurseaffairData rtn = GetData(reader);
                        rtns.Add(rtn);
                    }
                }
                return rtns;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
                
        
        /// <summary>
        /// Gets all TNurseaffairData from T_NURSEAFFAIR.
        /// </summary>
        /// <param name="whereClause">Where Clause.</param>
        /// <returns>Returns IList<TNurseaffairData></returns>
        public EntityList<TNurseaffairData> Get(string whereClause)
        {
             return Get(whereClause, null, null);
        }
        
        /// <summary>
        /// Gets all TNurseaffairData from T_NURSEAFFAIR.
        /// </summary>
        /// <param name="whereClause">Where Clause.</param>
        /// <param name="isOrderBy">Is OrderBy Clause? if false then it uses the context as sqlText.</param>
        /// <param name="context">OrderBy Clause or SqlText, see isOrderBy parameter.</param>
        /// <returns>Returns IList<TNurseaffairData></returns>
        public EntityList<TNurseaffairData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
                return Get(whereClause, context, null);
            else
                return Get(whereClause, null, context);
        }
        
        /// <summary>
        /// Gets all TNurseaffairData from T_NURSEAFFAIR.
        /// If orderBy and sqlText is null then it uses the Default SqlText, example: SELECT * FROM ....
        /// If orderBy is null, sqlText is not then it uses the sqlText only, example: sqlText only.
        /// If orderBy is not null, sqlText is not then it uses the sqlText + orderBy, example: sqlText + orderBy.
        /// If orderBy is not null, sqlText is null then it uses the default sqlText + orderBy.
        /// </summary>
        /// <param name="whereClause">Where Clause.</param>
        /// <param name="orderBy">OrderBy Clause.</param>
        /// <param name="sqlText">SqlText.</param>
        /// <returns>Returns IList<TNurseaffairData></returns>
        public EntityList<TNurseaffairData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<TNurseaffairData> rtns = new EntityList<TNurseaffairData>();
                // The condition is given without the WHERE keyword. A null or empty value returns
                // the same rows as GetAll.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // With a custom sqlText, " WHERE " is appended straight after it, so the text must
                // not already contain a WHERE clause.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT NURSEAFFAIRID,NURSEAFFAIRNAME,REMARK FROM T_NURSEAFFAIR" + whereClause + orderBy : sqlText + whereClause + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        TNurseaffairData rtn = GetData(reader);
                        rtns.Add(rtn);
                    }
                }
                return rtns;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
                
               
        /// <summary>
        /// Gets TNurseaffairData by primary key from T_NURSEAFFAIR.
        /// </summary>
        /// <param name="nurseaffairid">NURSEAFFAIRID param</param>
        /// <returns>Returns TNurseaffairData</returns>
        public TNurseaffairData GetByPrimaryKey(string nurseaffairid)
        {
            return GetByPrimaryKey(nurseaffairid, null);
        }
        
        /// <summary>
        /// Gets TNurseaffairData by primary key from T_NURSEAFFAIR.
        /// </summary>
        /// <param name="nurseaffairid">NURSEAFFAIRID param</param>
        /// <param name="sqlText">SqlText.</param>
        /// <returns>Returns TNurseaffairData</returns>
        public TNurseaffairData GetByPrimaryKey(string nurseaffairid, string sqlText)
        {
            try
            {
                TNurseaffairData rtn = null;
                // Any custom sqlText must reference @NURSEAFFAIRID, since that parameter is always
                // supplied.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT NURSEAFFAIRID,NURSEAFFAIRNAME,REMARK FROM T_NURSEAFFAIR WHERE NURSEAFFAIRID=@NURSEAFFAIRID" : sqlText;
                QueryParameterCollection cmdParams = new QueryParameterCollection();
                cmdParams.Add("@NURSEAFFAIRID",nurseaffairid);
                using (IDataReader reader = data.ExecuteReader(sqlText, cmdParams))
                {
                    // The last row read wins; null is returned when no row matches the id.
                    while (reader.Read())
                    {
                        rtn= GetData(reader);
                    }
                }
                return rtn;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Looks up by NURSEAFFAIRNAME instead of the key. Returns null when no row matches, and
        /// the last row read when the name occurs more than once.
        /// </summary>
        public TNurseaffairData GetByNurseaffairName(string nurseaffairName)
        {
            try
            {
                TNurseaffairData rtn = null;

                // SELECT * is acceptable here because GetData picks columns by name and ignores
                // extra ones, but the table must still contain all three columns it reads.
                const string SQL_TEXT = "SELECT * FROM T_NURSEAFFAIR WHERE NURSEAFFAIRNAME = @NURSEAFFAIRNAME";

                QueryParameterCollection cmdParams = new QueryParameterCollection();
                cmdParams.Add("@NURSEAFFAIRNAME", nurseaffairName);
                using (IDataReader reader = data.ExecuteReader(SQL_TEXT, cmdParams))
                {
                    while (reader.Read())
                    {
                        rtn = GetData(reader);
                    }
                }
                return rtn;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
