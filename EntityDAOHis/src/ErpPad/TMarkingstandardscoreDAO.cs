/*
 * Maps rows of T_MARKINGSTANDARDSCORE to TMarkingstandardscoreData objects and back through the
 * IDataAccess given to the constructor, which is the only state the methods share. Reads build a
 * SELECT, or take caller SQL, run it, and pass each row to GetData, which fills an entity column
 * by column. Insert, Update and Delete send named parameters, and Update and Delete find the row
 * by STANDARDID together with STENCILID. Each method that touches the database rethrows any
 * exception as LogonException, keeping the original as the inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using EntityData.His.ErpPad;

namespace EntityDAO.His.ErpPad
{
    /// <summary>
    /// TMarkingstandardscoreDAO
    /// </summary>
    public class TMarkingstandardscoreDAO
    {															
        /// <summary>
        /// Every query and command runs through this object; it is set once in the constructor and
        /// not reassigned.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// No null check is made here; a null shows up only later, as a LogonException wrapping the
        /// NullReferenceException raised inside the first query or command.
        /// </summary>
        public TMarkingstandardscoreDAO(IDataAccess data) 
        {
            this.data = data;
        }

        #region private
        /// <summary>
        /// Overload without a callback, used by every read method in this class.
        /// </summary>
        private TMarkingstandardscoreData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Columns are read by name, so the current row must contain all eleven columns or the
        /// reader's indexer fails; a DBNull column leaves that property at whatever the new entity
        /// starts with.
        /// </summary>
        private TMarkingstandardscoreData GetData(IDataReader reader, Action<IDataReader, TMarkingstandardscoreData> action)
        {
            TMarkingstandardscoreData entity = new TMarkingstandardscoreData();
			
			if(reader["CONTENT"]!=DBNull.Value)
			{
			    entity.Content = reader["CONTENT"].ToString();
			}
			
			if(reader["ISINDIVIDUALVETO"]!=DBNull.Value)
			{
			    // Convert.ToInt32 takes whatever numeric type the provider returns and rounds
			    // fractions to even, e.g. a decimal 1.5 becomes 2 and 2.5 also becomes 2.
			    entity.Isindividualveto = Convert.ToInt32(reader["ISINDIVIDUALVETO"]);
			}
			
			if(reader["ISQUALIFIED"]!=DBNull.Value)
			{
			    entity.Isqualified = Convert.ToInt32(reader["ISQUALIFIED"]);
			}
			
			if(reader["ITEM"]!=DBNull.Value)
			{
			    entity.Item = Convert.ToInt32(reader["ITEM"]);
			}
			
			if(reader["SCORE"]!=DBNull.Value)
			{
			    // Read as decimal, so a fractional score such as 7.5 keeps its fraction.
			    entity.Score = Convert.ToDecimal(reader["SCORE"]);
			}
			
			if(reader["SCOREEXPLAIN"]!=DBNull.Value)
			{
			    entity.Scoreexplain = reader["SCOREEXPLAIN"].ToString();
			}
			
			if(reader["SCOREUNITS"]!=DBNull.Value)
			{
			    entity.Scoreunits = reader["SCOREUNITS"].ToString();
			}

			if(reader["STANDARDID"]!=DBNull.Value)
			{
			    entity.Standardid = reader["STANDARDID"].ToString();
			}

			if(reader["STANDARDINDEX"]!=DBNull.Value)
			{
			    entity.Standardindex = Convert.ToInt32(reader["STANDARDINDEX"]);
			}

			if(reader["STENCILID"]!=DBNull.Value)
			{
			    entity.Stencilid = reader["STENCILID"].ToString();
			}

			if(reader["VETOTYPE"]!=DBNull.Value)
			{
			    entity.Vetotype = reader["VETOTYPE"].ToString();
			}

            // The callback runs after the standard columns are mapped, so it can read extra
            // columns from the same row or overwrite values already set.
            if (action != null)
            {
                action(reader, entity);
            }

            // Called after the callback, so assignments made by the callback are already on the
            // entity when AcceptChange runs.
            entity.AcceptChange();

            return entity;

        }
        #endregion

        /// <summary>
        /// Insert
        /// </summary>
        /// <param name="entity">TMarkingstandardscoreData</param>
        /// <returns>int</returns>
		public int Insert(TMarkingstandardscoreData entity) 
		{
		    try 
			{
				// All eleven columns are written, the two key columns included; the return value
				// is the affected row count from ExecuteNonQuery.
				string cmdText = "INSERT INTO T_MARKINGSTANDARDSCORE (CONTENT,ISINDIVIDUALVETO,ISQUALIFIED,ITEM,SCORE,SCOREEXPLAIN,SCOREUNITS,STANDARDID,STANDARDINDEX,STENCILID,VETOTYPE) VALUES (@CONTENT,@ISINDIVIDUALVETO,@ISQUALIFIED,@ITEM,@SCORE,@SCOREEXPLAIN,@SCOREUNITS,@STANDARDID,@STANDARDINDEX,@STENCILID,@VETOTYPE)";
		    
		       QueryParameterCollection p = new QueryParameterCollection();
            
			   p.Add("@CONTENT", entity.Content);
			   p.Add("@ISINDIVIDUALVETO", entity.Isindividualveto);
			   p.Add("@ISQUALIFIED", entity.Isqualified);
			   p.Add("@ITEM", entity.Item);
			   p.Add("@SCORE", entity.Score);
			   p.Add("@SCOREEXPLAIN", entity.Scoreexplain);
			   p.Add("@SCOREUNITS", entity.Scoreunits);
			   p.Add("@STANDARDID", entity.Standardid);
			   p.Add("@STANDARDINDEX", entity.Standardindex);
			   p.Add("@STENCILID", entity.Stencilid);
			   p.Add("@VETOTYPE", entity.Vetotype);
            return data.ExecuteNonQuery(cmdText, p);
		    } 
			catch (Exception exp) 
			{
		        // Whatever the provider throws, such as a key or constraint error, reaches the
		        // caller as LogonException with the same message.
		        throw new LogonException(exp.Message,exp);
		    }
		}

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="entity">TMarkingstandardscoreData</param>
        /// <returns>int</returns>
	    public int Update(TMarkingstandardscoreData entity) 
		{
		    try 
			{
				// Every non-key column is overwritten from the entity; STANDARDID and STENCILID
				// only select the row, so changing them takes a Delete followed by an Insert, and
				// a key that matches nothing returns 0.
				string cmdText = "UPDATE T_MARKINGSTANDARDSCORE SET CONTENT=@CONTENT,ISINDIVIDUALVETO=@ISINDIVIDUALVETO,ISQUALIFIED=@ISQUALIFIED,ITEM=@ITEM,SCORE=@SCORE,SCOREEXPLAIN=@SCOREEXPLAIN,SCOREUNITS=@SCOREUNITS,STANDARDINDEX=@STANDARDINDEX,VETOTYPE=@VETOTYPE WHERE STANDARDID=@STANDARDID AND STENCILID=@STENCILID";
		       QueryParameterCollection p = new QueryParameterCollection();
            
			   p.Add("@CONTENT", entity.Content);
			   p.Add("@ISINDIVIDUALVETO", entity.Isindividualveto);
			   p.Add("@ISQUALIFIED", entity.Isqualified);
			   p.Add("@ITEM", entity.Item);
			   p.Add("@SCORE", entity.Score);
			   p.Add("@SCOREEXPLAIN", entity.Scoreexplain);
			   p.Add("@SCOREUNITS", entity.Scoreunits);
			   p.Add("@STANDARDINDEX", entity.Standardindex);
			   p.Add("@VETOTYPE", entity.Vetotype);
			   // The key values come from the entity itself, so they must hold the stored key of
			   // the row being updated.
			   p.Add("@STANDARDID", entity.Standardid);
			   p.Add("@STENCILID", entity.Stencilid);
            return data.ExecuteNonQuery(cmdText, p);
		    } 
			catch (Exception exp) 
			{
		        throw new LogonException(exp.Message,exp);
		    }
		}

        /// <summary>
        /// Delete
        /// </summary>
        /// <param name="standardid">string</param>
        /// <param name="stencilid">string</param>
        /// <returns>int</returns>
        public int Delete(string standardid, string stencilid) 
		{
		    try 
			{
				// Removes the row matching both key parts and returns 0 when none matches.
				string cmdText = "DELETE FROM T_MARKINGSTANDARDSCORE WHERE STANDARDID=@STANDARDID AND STENCILID=@STENCILID";
		       QueryParameterCollection p = new QueryParameterCollection();
            
				p.Add("@STANDARDID", standardid);
				p.Add("@STENCILID", stencilid);
            return data.ExecuteNonQuery(cmdText, p);
		    } 
			catch (Exception exp) 
			{
		        throw new LogonException(exp.Message,exp);
		    }
		}

        /// <summary>
        /// GetAll
        /// </summary>
        /// <returns>EntityList<TMarkingstandardscoreData></returns>
		public EntityList<TMarkingstandardscoreData> GetAll() 
		{
		    // Both null means the default SELECT with no ORDER BY.
		    return GetAll(null, null);
		}

		/// <summary>
        /// GetAll
        /// </summary>
        /// <param name="isOrderBy">boolean</param>
        /// <param name="context">string</param>
        /// <returns>EntityList<TMarkingstandardscoreData></returns>
		public EntityList<TMarkingstandardscoreData> GetAll(bool isOrderBy, string context)
		{
			// The flag decides whether context is used as an ORDER BY expression or as replacement
			// SELECT text.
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
        /// GetAll
        /// </summary>
        /// <param name="orderBy">string</param>
        /// <param name="sqlText">string</param>
        /// <returns>EntityList<TMarkingstandardscoreData></returns>
		public EntityList<TMarkingstandardscoreData> GetAll(string orderBy, string sqlText) 
		{
			try 
			{
				EntityList<TMarkingstandardscoreData> list = new EntityList<TMarkingstandardscoreData>();

				// For example, "ITEM DESC" becomes " ORDER BY ITEM DESC"; null or empty adds
				// nothing.
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;

				// Caller SQL replaces the default SELECT, yet the ORDER BY is still appended after
				// it, and its result must include all eleven columns because GetData reads each
				// one by name.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CONTENT,ISINDIVIDUALVETO,ISQUALIFIED,ITEM,SCORE,SCOREEXPLAIN,SCOREUNITS,STANDARDID,STANDARDINDEX,STENCILID,VETOTYPE FROM T_MARKINGSTANDARDSCORE" + orderBy : sqlText + orderBy;
				
                // The reader is disposed by the using block even when GetData throws part way
                // through the rows.
                using (IDataReader reader = data.ExecuteReader(sqlText)) 
                {
	                while (reader.Read()) 
	                {		
                        TMarkingstandardscoreData entity = GetData(reader);
		                list.Add(entity);
	                }
                }
		       // An empty list, not null, is returned when no rows come back.
		       return list;
			} 
			catch (Exception exp) 
			{
				throw new LogonException(exp.Message,exp);
			}
		}

        /// <summary>
        /// Get
        /// </summary>
        /// <param name="whereClause">string</param>
        /// <returns>EntityList<TMarkingstandardscoreData></returns>
		public EntityList<TMarkingstandardscoreData> Get(string whereClause) 
		{
		    return Get(whereClause, null, null);
		}

		/// <summary>
        /// Get
        /// </summary>
        /// <param name="whereClause">string</param>
        /// <param name="isOrderBy">boolean</param>
        /// <param name="context">string</param>
        /// <returns>EntityList<TMarkingstandardscoreData></returns>
		public EntityList<TMarkingstandardscoreData> Get(string whereClause, bool isOrderBy, string context)
		{
			// Same choice as in GetAll: context is either the ORDER BY expression or the
			// replacement SELECT.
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
        /// Get
        /// </summary>
        /// <param name="whereClause">string</param>
        /// <param name="orderBy">string</param>
        /// <param name="sqlText">string</param>
        /// <returns>EntityList<TMarkingstandardscoreData></returns>
		public EntityList<TMarkingstandardscoreData> Get(string whereClause, string orderBy, string sqlText) 
		{
			try 
			{
				EntityList<TMarkingstandardscoreData> list = new EntityList<TMarkingstandardscoreData>();

				// Traced: Get("ITEM=3", "SCORE", null) yields the default SELECT followed by "
				// WHERE ITEM=3 ORDER BY SCORE"; with caller sqlText the WHERE is appended to it,
				// so that text must not already end in a WHERE.
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;

				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CONTENT,ISINDIVIDUALVETO,ISQUALIFIED,ITEM,SCORE,SCOREEXPLAIN,SCOREUNITS,STANDARDID,STANDARDINDEX,STENCILID,VETOTYPE FROM T_MARKINGSTANDARDSCORE" + whereClause + orderBy : sqlText + whereClause + orderBy;
				
                // The composed text runs without parameters, so any values in whereClause have to
                // be written into the string itself.
                using (IDataReader reader = data.ExecuteReader(sqlText)) 
                {
	                while (reader.Read()) 
	                {		
                        TMarkingstandardscoreData entity = GetData(reader);
		                list.Add(entity);
	                }
                }
		       return list;
			} 
			catch (Exception exp) 
			{
				throw new LogonException(exp.Message,exp);
			}
		}

        /// <summary>
        /// GetByPrimaryKey
        /// </summary>
        /// <param name="standardid">string</param>
        /// <param name="stencilid">string</param>
        /// <returns>TMarkingstandardscoreData</returns>
		public TMarkingstandardscoreData GetByPrimaryKey(string standardid, string stencilid)
		{
		    return GetByPrimaryKey(standardid, stencilid, null);
		}
		
		/// <summary>
        /// GetByPrimaryKey
        /// </summary>
        /// <param name="standardid">string</param>
        /// <param name="stencilid">string</param>
        /// <param name="sqlText">string</param>
        /// <returns>TMarkingstandardscoreData</returns>
		public TMarkingstandardscoreData GetByPrimaryKey(string standardid, string stencilid, string sqlText) 
		{
			try 
			{
		        TMarkingstandardscoreData entity = null;

				// Caller SQL replaces the whole statement, but the two key parameters below are
				// always bound, so that SQL is expected to refer to @STANDARDID and @STENCILID.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CONTENT,ISINDIVIDUALVETO,ISQUALIFIED,ITEM,SCORE,SCOREEXPLAIN,SCOREUNITS,STANDARDID,STANDARDINDEX,STENCILID,VETOTYPE FROM T_MARKINGSTANDARDSCORE WHERE STANDARDID=@STANDARDID AND STENCILID=@STENCILID" : sqlText;
				
				QueryParameterCollection p = new QueryParameterCollection();
				
				p.Add("@STANDARDID", standardid);
				p.Add("@STENCILID", stencilid);

                using (IDataReader reader = data.ExecuteReader(sqlText, p)) 
                {
	                // Each row overwrites the previous entity, so if the query returns several
	                // rows the last one read is the result.
	                while (reader.Read()) 
	                {		
                        entity = GetData(reader);
	                }
                }

		        // Null when no row matched.
		        return entity;
			} 
			catch (Exception exp) 
			{
				throw new LogonException(exp.Message,exp);
			}
		}

    }
}
