/*
 * Reads and writes rows of the E_SOURCE table as ESourceData objects through the IDataAccess
 * passed to the constructor. Insert, Update and Delete each build a parameterized statement and
 * return the affected-row count from ExecuteNonQuery. Update and Delete find their row by the
 * GRADEID and PADNAMEID pair. The read methods build a SELECT or take one from the caller, open a
 * reader and pass each row to GetData, which fills a new entity. Each database method catches any
 * exception and rethrows it as a LogonException that carries the original message and the original
 * exception as its inner exception.
 */
using System;
using EntityData.His.EMRPAD;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using SystemFramework.NewCommon;
using System.Data;

namespace EntityDAO.His.EMRPAD
{
    public class ESourceDAO
    {
        /// <summary>
        /// Set only in the constructor. Every statement in this class runs through it.
        /// </summary>
        private IDataAccess data;

        public ESourceDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Overload for callers that need no extra per-row mapping.
        /// </summary>
        private ESourceData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }
            	
        /// <summary>
        /// Copies the reader's current row into a new entity and skips any column that is DBNull,
        /// so that property keeps its default. The reader must expose all five columns by name,
        /// which matters when a caller supplies its own sqlText. The optional action runs after the
        /// standard columns, so it can read extra columns or overwrite fields. AcceptChange is
        /// called last, after both the column copies and the action.
        /// </summary>
        private ESourceData GetData(IDataReader reader,Action<IDataReader, ESourceData> action)
        {
            ESourceData searchData = new ESourceData();
			
            if (reader["GRADEID"] != DBNull.Value) { searchData.Gradeid = reader["GRADEID"].ToString(); }
			
            if (reader["GRADER"] != DBNull.Value) { searchData.Grader = reader["GRADER"].ToString(); }
			
            // Convert.ToDateTime and, below, Convert.ToInt32 throw if the stored value cannot be
            // converted, which fails the whole read.
            if (reader["GRADETIME"] != DBNull.Value) { searchData.Gradetime = Convert.ToDateTime( reader["GRADETIME"]); }
			
            if (reader["PADNAMEID"] != DBNull.Value) { searchData.Padnameid = reader["PADNAMEID"].ToString(); }
			
            if (reader["SOURCE"] != DBNull.Value) { searchData.Source = Convert.ToInt32( reader["SOURCE"]); }
			
            if (action != null) 
            {
                action(reader, searchData);
            }
            searchData.AcceptChange();
            return searchData;
        }
                
        /// <summary>
        /// Writes all five columns of one new row. The return value is the affected-row count.
        /// </summary>
        public int Insert(ESourceData entity)
        {
            try
            {
                string sql = @"INSERT INTO E_SOURCE (GRADEID,GRADER,GRADETIME,PADNAMEID,SOURCE) VALUES (@GRADEID,@GRADER,@GRADETIME,@PADNAMEID,@SOURCE)";
				
                QueryParameterCollection inputParameterCollection = new QueryParameterCollection();
				
                inputParameterCollection.Add("@GRADEID", entity.Gradeid);
				
                inputParameterCollection.Add("@GRADER", entity.Grader);
				
                inputParameterCollection.Add("@GRADETIME", entity.Gradetime);
				
                inputParameterCollection.Add("@PADNAMEID", entity.Padnameid);
				
                inputParameterCollection.Add("@SOURCE", entity.Source);
				
                return data.ExecuteNonQuery(sql, inputParameterCollection);
            }
            catch (Exception ex)
            {
                LogonException lex = new LogonException(ex.Message, ex);
                throw lex;
            }
        }
        
        /// <summary>
        /// Changes only GRADER, GRADETIME and SOURCE. The two key columns select the row and cannot
        /// be changed this way. Returns 0 when no row matches the pair.
        /// </summary>
        public int Update(ESourceData entity)
        {
            try
            {
                string sql = @"UPDATE E_SOURCE SET GRADER=@GRADER,GRADETIME=@GRADETIME,SOURCE=@SOURCE WHERE GRADEID=@GRADEID AND PADNAMEID=@PADNAMEID";
				
                QueryParameterCollection inputParameterCollection = new QueryParameterCollection();
				
                inputParameterCollection.Add("@GRADER", entity.Grader);
				
                inputParameterCollection.Add("@GRADETIME", entity.Gradetime);
				
                inputParameterCollection.Add("@SOURCE", entity.Source);
				
                inputParameterCollection.Add("@GRADEID", entity.Gradeid);
				
                inputParameterCollection.Add("@PADNAMEID", entity.Padnameid);
				
                return data.ExecuteNonQuery(sql, inputParameterCollection);
            }
            catch (Exception ex)
            {
                LogonException lex = new LogonException(ex.Message, ex);
                throw lex;
            }
        }
        
        /// <summary>
        /// Returns the number of rows removed, which is 0 when nothing matches the key pair.
        /// </summary>
        public int Delete(string gradeid, string padnameid)
        {
            try
            {
                string sql = @"DELETE FROM E_SOURCE WHERE GRADEID=@GRADEID AND PADNAMEID=@PADNAMEID";
                
                QueryParameterCollection inputParameterCollection = new QueryParameterCollection();
				
                inputParameterCollection.Add("@GRADEID", gradeid);
				
                inputParameterCollection.Add("@PADNAMEID", padnameid);
				
                return data.ExecuteNonQuery(sql, inputParameterCollection);
            }
            catch (Exception ex)
            {
                LogonException lex = new LogonException(ex.Message, ex);
                throw lex;
            }
        }

        public EntityList<ESourceData> GetAll()
        {
            return GetAll(null, null);
        }
        /// <summary>
        /// The flag decides how context is used. True treats it as an ORDER BY expression on the
        /// default SELECT, so GetAll(true, "GRADETIME DESC") runs the default query followed by
        /// ORDER BY GRADETIME DESC. False treats context as a complete replacement query.
        /// </summary>
        public EntityList<ESourceData> GetAll(bool isOrderBy,string context)
        {
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            return GetAll(null, context);
        }
        public EntityList<ESourceData> GetAll(string orderBy,string sqlText)
        {
            try
            {
                EntityList<ESourceData> list = new EntityList<ESourceData>();
                // A null or empty orderBy adds nothing. Otherwise the text gets an ORDER BY prefix
                // and is appended exactly as given.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A caller's sqlText replaces the default SELECT, but any ordering is still
                // appended after it.
                sqlText =  string.IsNullOrEmpty(sqlText) ? ("SELECT GRADEID,GRADER,GRADETIME,PADNAMEID,SOURCE FROM E_SOURCE" + orderBy) : (sqlText+orderBy);
                // No parameters are bound here, so every value must already be written into the
                // SQL text. The using block closes the reader even if GetData throws partway
                // through the loop.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        ESourceData searchData = GetData(reader);
                        list.Add(searchData);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                LogonException lex = new LogonException(ex.Message, ex);
                throw lex;
            }
        }
		
        public EntityList<ESourceData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }
        /// <summary>
        /// Same flag rule as GetAll: true sends context as the ordering, false sends it as a
        /// replacement query.
        /// </summary>
        public EntityList<ESourceData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            return Get(whereClause, null, context);
        }
        public EntityList<ESourceData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<ESourceData> list = new EntityList<ESourceData>();
                // The filter is placed after a WHERE keyword and before any ordering. For example,
                // Get("SOURCE=1", "GRADER", null) runs SELECT
                // GRADEID,GRADER,GRADETIME,PADNAMEID,SOURCE FROM E_SOURCE WHERE SOURCE=1 ORDER BY
                // GRADER.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // With a custom sqlText, the WHERE and ORDER BY parts are still appended to its
                // end.
                sqlText = string.IsNullOrEmpty(sqlText) ? ("SELECT GRADEID,GRADER,GRADETIME,PADNAMEID,SOURCE FROM E_SOURCE" + whereClause + orderBy) : (sqlText+whereClause+ orderBy);
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        ESourceData searchData = GetData(reader);
                        list.Add(searchData);
                    }
                }
                return list;
            }
            catch (Exception ex)
            {
                LogonException lex = new LogonException(ex.Message, ex);
                throw lex;
            }
        }

        public ESourceData GetByPrimaryKey(string gradeid, string padnameid)
        {
            return GetByPrimaryKey(gradeid, padnameid, null);
        }

        public ESourceData GetByPrimaryKey(string gradeid, string padnameid , string sqlText)
        {
            try
            {
                ESourceData searchData = null;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT GRADEID,GRADER,GRADETIME,PADNAMEID,SOURCE FROM E_SOURCE WHERE GRADEID=@GRADEID AND PADNAMEID=@PADNAMEID" : sqlText;
                QueryParameterCollection inputParameterCollection = new QueryParameterCollection();
                inputParameterCollection.Add("@GRADEID", gradeid);
                inputParameterCollection.Add("@PADNAMEID", padnameid);
                using (IDataReader reader = data.ExecuteReader(sqlText,inputParameterCollection))
                {
                    // Each row read overwrites searchData, so if a query returns several rows only
                    // the last one is kept. If it returns no rows, the result stays null.
                    while (reader.Read())
                    {
                        searchData = GetData(reader);
                    }
                }
                return searchData;
            }
            catch (Exception ex)
            {
                LogonException lex = new LogonException(ex.Message, ex);
                throw lex;
            }
        }
    }
}
