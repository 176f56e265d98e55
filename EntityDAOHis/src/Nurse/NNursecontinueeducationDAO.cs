/*
 * Stores and reads nursing continuing-education records in N_NURSECONTINUEEDUCATION, with every
 * database call going through the injected IDataAccess. Insert, Update, Delete and GetByPrimaryKey
 * use named parameters keyed on CONTINUEEDUCATIONID. The DataSet lookups build SQL by
 * concatenation, passing each string value through Quote, and several of them join T_USERS to add
 * the user's code, name and sex. GetAll, Get and GetByPrimaryKey stream rows through the private
 * GetData mapper into entities. Failures in the write and entity methods are rethrown as
 * LogonException; failures in the DataSet methods are rethrown as plain Exception, with the
 * original kept as the inner exception in both cases.
 */
using System;
using System.Data;
using System.Data.Common;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityData.His.Nurse;

namespace EntityDAO.His.Nurse
{
    public class NNursecontinueeducationDAO
    {
        /// <summary>
        /// Every method runs its SQL through this object. It is not checked for null, so a null
        /// here only fails when the first call dereferences it inside a try, and the error then
        /// comes back wrapped like any other database failure.
        /// </summary>
        private IDataAccess data;
        
        public NNursecontinueeducationDAO(IDataAccess data)
        {
                       this.data = data;
        }

        #region private
        /// <summary>
        /// Maps the current row with no extra mapping step; the reader loops in GetAll, Get and
        /// GetByPrimaryKey all use this form.
        /// </summary>
        private NNursecontinueeducationData GetData(IDataReader reader)
        {
           return GetData(reader, null);
        }

        /// <summary>
        /// Reads the current reader row into a new entity by column name. Every one of the fifteen
        /// listed columns is looked up, so any custom query passed to GetAll, Get or
        /// GetByPrimaryKey must select all of them. A column holding DBNull leaves its property at
        /// its default value instead of failing the conversion.
        /// </summary>
        private NNursecontinueeducationData GetData(IDataReader reader, Action<IDataReader, NNursecontinueeducationData> action)
        {
				var entity =  new NNursecontinueeducationData();
				 
				if (reader["AGE"] != DBNull.Value) entity.Age = Convert.ToInt32(reader["AGE"]);
				if (reader["CONTACTADD"] != DBNull.Value) entity.Contactadd = reader["CONTACTADD"].ToString();
				if (reader["CONTACTTEL"] != DBNull.Value) entity.Contacttel = reader["CONTACTTEL"].ToString();
				if (reader["CONTINUEEDUCATIONID"] != DBNull.Value) entity.Continueeducationid = reader["CONTINUEEDUCATIONID"].ToString();
				if (reader["GETCREDIT"] != DBNull.Value) entity.Getcredit = Convert.ToDouble(reader["GETCREDIT"]);
				if (reader["LEAVETIME"] != DBNull.Value) entity.Leavetime = Convert.ToDateTime(reader["LEAVETIME"]);
				if (reader["OPERATORDATE"] != DBNull.Value) entity.Operatordate = Convert.ToDateTime(reader["OPERATORDATE"]);
				if (reader["OPERATORID"] != DBNull.Value) entity.Operatorid = reader["OPERATORID"].ToString();
				if (reader["REMARK"] != DBNull.Value) entity.Remark = reader["REMARK"].ToString();
				if (reader["RETURNTIME"] != DBNull.Value) entity.Returntime = Convert.ToDateTime(reader["RETURNTIME"]);
				if (reader["STUDYSITE"] != DBNull.Value) entity.Studysite = reader["STUDYSITE"].ToString();
				if (reader["STUDYSUBJECTS"] != DBNull.Value) entity.Studysubjects = reader["STUDYSUBJECTS"].ToString();
				if (reader["STUDYTIME"] != DBNull.Value) entity.Studytime = Convert.ToDateTime(reader["STUDYTIME"]);
				if (reader["STUDYUNIT"] != DBNull.Value) entity.Studyunit = reader["STUDYUNIT"].ToString();
				if (reader["USERID"] != DBNull.Value) entity.Userid = reader["USERID"].ToString();
                                 
				// The optional callback runs after the standard columns are copied, so it can
				// overwrite those values or read extra columns that a custom query returned.
				if(action != null) action(reader, entity);
				
                // Runs after all assignments, including any the callback made, so it sees the
                // fully loaded entity.
                entity.AcceptChange();
                return entity;
        }

        /// <summary>
        /// Escapes a value for use inside a single-quoted SQL literal by doubling each quote: a'b
        /// becomes a''b, which the database reads back as a'b. A null becomes an empty string, so
        /// the query then compares against ''.
        /// </summary>
        private static string Quote(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }
        #endregion

        
        
        
                               
        /// <summary>
        /// Writes all fifteen columns, including CONTINUEEDUCATIONID, so the caller must set the
        /// key beforehand because nothing here generates it. Returns the affected-row count
        /// reported by ExecuteNonQuery.
        /// </summary>
        public int Insert(NNursecontinueeducationData entity)
        {
            try
            {
string sql = @"
INSERT INTO N_NURSECONTINUEEDUCATION (AGE,CONTACTADD,CONTACTTEL,CONTINUEEDUCATIONID,GETCREDIT,LEAVETIME,OPERATORDATE,OPERATORID,REMARK,RETURNTIME,STUDYSITE,STUDYSUBJECTS,STUDYTIME,STUDYUNIT,USERID) VALUES (@AGE,@CONTACTADD,@CONTACTTEL,@CONTINUEEDUCATIONID,@GETCREDIT,@LEAVETIME,@OPERATORDATE,@OPERATORID,@REMARK,@RETURNTIME,@STUDYSITE,@STUDYSUBJECTS,@STUDYTIME,@STUDYUNIT,@USERID)
".Trim();
						
                QueryParameterCollection parameters = new QueryParameterCollection();
                                                    parameters.Add("@AGE",entity.Age);
                                                    parameters.Add("@CONTACTADD",entity.Contactadd);
                                                    parameters.Add("@CONTACTTEL",entity.Contacttel);
                                                    parameters.Add("@CONTINUEEDUCATIONID",entity.Continueeducationid);
                                                    parameters.Add("@GETCREDIT",entity.Getcredit);
                                                    parameters.Add("@LEAVETIME",entity.Leavetime);
                                                    parameters.Add("@OPERATORDATE",entity.Operatordate);
                                                    parameters.Add("@OPERATORID",entity.Operatorid);
                                                    parameters.Add("@REMARK",entity.Remark);
                                                    parameters.Add("@RETURNTIME",entity.Returntime);
                                                    parameters.Add("@STUDYSITE",entity.Studysite);
                                                    parameters.Add("@STUDYSUBJECTS",entity.Studysubjects);
                                                    parameters.Add("@STUDYTIME",entity.Studytime);
                                                    parameters.Add("@STUDYUNIT",entity.Studyunit);
                                                    parameters.Add("@USERID",entity.Userid);
                return data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Overwrites every non-key column of the row whose CONTINUEEDUCATIONID matches the entity.
        /// Null properties are sent as they are, so partial entities overwrite stored values. If no
        /// row matches, nothing changes and the count returned is 0.
        /// </summary>
        public int Update(NNursecontinueeducationData entity)
        {
            try
            {
string sql = @"
UPDATE N_NURSECONTINUEEDUCATION SET AGE=@AGE,CONTACTADD=@CONTACTADD,CONTACTTEL=@CONTACTTEL,GETCREDIT=@GETCREDIT,LEAVETIME=@LEAVETIME,OPERATORDATE=@OPERATORDATE,OPERATORID=@OPERATORID,REMARK=@REMARK,RETURNTIME=@RETURNTIME,STUDYSITE=@STUDYSITE,STUDYSUBJECTS=@STUDYSUBJECTS,STUDYTIME=@STUDYTIME,STUDYUNIT=@STUDYUNIT,USERID=@USERID WHERE CONTINUEEDUCATIONID=@CONTINUEEDUCATIONID
".Trim();

			
                QueryParameterCollection parameters = new QueryParameterCollection();

                                                    parameters.Add("@AGE",entity.Age);
                                                    parameters.Add("@CONTACTADD",entity.Contactadd);
                                                    parameters.Add("@CONTACTTEL",entity.Contacttel);
                                                    parameters.Add("@GETCREDIT",entity.Getcredit);
                                                    parameters.Add("@LEAVETIME",entity.Leavetime);
                                                    parameters.Add("@OPERATORDATE",entity.Operatordate);
                                                    parameters.Add("@OPERATORID",entity.Operatorid);
                                                    parameters.Add("@REMARK",entity.Remark);
                                                    parameters.Add("@RETURNTIME",entity.Returntime);
                                                    parameters.Add("@STUDYSITE",entity.Studysite);
                                                    parameters.Add("@STUDYSUBJECTS",entity.Studysubjects);
                                                    parameters.Add("@STUDYTIME",entity.Studytime);
                                                    parameters.Add("@STUDYUNIT",entity.Studyunit);
                                                    parameters.Add("@USERID",entity.Userid);
															                    // The key goes only into the WHERE clause; it is
															                    // added last, but it is bound by name, so its
															                    // position in the collection does not matter.
															                    parameters.Add("@CONTINUEEDUCATIONID",entity.Continueeducationid);
				
                return data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// Removes the row with the given key and returns the number of rows deleted, which is 0
		/// when the key is unknown.
		/// </summary>
		public int Delete(string continueeducationid)
        {
            try
            {
                 string sql = "DELETE FROM N_NURSECONTINUEEDUCATION WHERE CONTINUEEDUCATIONID=@CONTINUEEDUCATIONID";

                 QueryParameterCollection parameters = new QueryParameterCollection();
				 parameters.Add("@CONTINUEEDUCATIONID",continueeducationid);
                    
                return data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Looks up users by exact CODENO and fills a new DataSet under the table name "T_USERS". A
        /// code that matches nothing yields that table with no rows.
        /// </summary>
        public System.Data.DataSet GetDataFill(string codeno)
        {
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();
                sql = "SELECT  USERID,CODENO,USERNAME,SEX,BIRTHDAY FROM T_USERS WHERE CODENO='" + Quote(codeno) + "'";



                data.ExecuteDataset(sql, ds, "T_USERS");

                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception (ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the CONTINUEEDUCATIONID and USERID of every education record belonging to the
        /// user or users whose CODENO matches, via an inner join on USERID. A user with no records
        /// gives an empty result.
        /// </summary>
        public System.Data.DataSet GetID(string codeno)
        {

            try
            {
                string sql = string.Empty;
                sql = "SELECT CONTINUEEDUCATIONID,N_NURSECONTINUEEDUCATION.USERID FROM T_USERS,N_NURSECONTINUEEDUCATION WHERE T_USERS.CODENO ='" + Quote(codeno) + "'" + "AND T_USERS.USERID =N_NURSECONTINUEEDUCATION.USERID";
                return data.ExecuteDataset(sql);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same two columns as GetID, but filtered directly on N_NURSECONTINUEEDUCATION.USERID, so
        /// no T_USERS row is needed.
        /// </summary>
        public System.Data.DataSet GetUserID(string userid)
        {
            try
            {
                string sql = string.Empty;
                sql = "SELECT CONTINUEEDUCATIONID,N_NURSECONTINUEEDUCATION.USERID FROM N_NURSECONTINUEEDUCATION WHERE "+" N_NURSECONTINUEEDUCATION.USERID='" + Quote(userid) +"'";
                return data.ExecuteDataset(sql);

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns the record with the given CONTINUEEDUCATIONID together with its user's CODENO,
        /// USERNAME and SEX. Because the join also requires the user's OFFICEID to match a T_OFFICE
        /// row, a record whose user has no matching office is not returned.
        /// </summary>
        public System.Data.DataSet GetFill(string SysID)
        {
            try
            {
                string sql = string.Empty;
                sql = "SELECT N_NURSECONTINUEEDUCATION.*,T_USERS.CODENO,T_USERS.USERNAME,T_USERS.SEX  " +
                      "FROM N_NURSECONTINUEEDUCATION,T_USERS,T_OFFICE WHERE N_NURSECONTINUEEDUCATION.USERID = T_USERS.USERID AND T_USERS.OFFICEID =T_OFFICE.OFFICEID AND CONTINUEEDUCATIONID ='" + Quote(SysID)  + "'";

                DataSet ds = data.ExecuteDataset(sql);

                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Lists every record joined to its user, in a DataSet table named "TNINFRO". Records whose
        /// USERID has no T_USERS row are left out, and the rows are sorted by CONTINUEEDUCATIONID
        /// in descending order.
        /// </summary>
        public DataSet GetData()
        {
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();
                sql = "SELECT N_NURSECONTINUEEDUCATION.*,T_USERS.CODENO,T_USERS.USERNAME,T_USERS.SEX " +
                      "FROM N_NURSECONTINUEEDUCATION,T_USERS WHERE N_NURSECONTINUEEDUCATION.USERID = T_USERS.USERID ORDER BY CONTINUEEDUCATIONID DESC";
                data.ExecuteDataset(sql, ds, "TNINFRO");
                return ds;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Loads every row of the table, unsorted, as entities.
        /// </summary>
        public EntityList<NNursecontinueeducationData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// The flag decides how context is used: when true it is an ORDER BY expression, and when
        /// false it is a complete replacement SELECT.
        /// </summary>
        public EntityList<NNursecontinueeducationData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy) return GetAll(context, null);
            return GetAll(null, context);
        }

        /// <summary>
        /// Both strings are inserted verbatim. For example, orderBy "STUDYTIME" with no sqlText
        /// gives the default fifteen-column SELECT followed by " ORDER BY STUDYTIME". A non-empty
        /// sqlText replaces the default SELECT and still receives the ORDER BY suffix. An empty
        /// result gives an empty list rather than null.
        /// </summary>
        public EntityList<NNursecontinueeducationData> GetAll(string orderBy, string sqlText)
        {
           try
           {
                var entityList = new EntityList<NNursecontinueeducationData>();
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT AGE,CONTACTADD,CONTACTTEL,CONTINUEEDUCATIONID,GETCREDIT,LEAVETIME,OPERATORDATE,OPERATORID,REMARK,RETURNTIME,STUDYSITE,STUDYSUBJECTS,STUDYTIME,STUDYUNIT,USERID FROM N_NURSECONTINUEEDUCATION" + orderBy : sqlText + orderBy;
               
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        NNursecontinueeducationData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
				
                return entityList;
           }
           catch (Exception ex)
           {
                throw new LogonException(ex.Message, ex);
           }
        }

        /// <summary>
        /// Filters with a raw WHERE condition, with no ordering and using the default SELECT.
        /// </summary>
        public EntityList<NNursecontinueeducationData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// As with GetAll, the flag decides whether context is an ORDER BY expression (true) or a
        /// replacement SELECT (false).
        /// </summary>
        public EntityList<NNursecontinueeducationData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy) return Get(whereClause, context, null);
            return Get(whereClause, null, context);
        }

        /// <summary>
        /// The clauses are appended in the order WHERE then ORDER BY, each only when non-empty. For
        /// example, whereClause "USERID='5'" gives "... FROM N_NURSECONTINUEEDUCATION WHERE
        /// USERID='5'". A custom sqlText gets the same suffixes, so it must end at a point where a
        /// WHERE can follow and must still return all fifteen columns.
        /// </summary>
        public EntityList<NNursecontinueeducationData> Get(string whereClause, string orderBy, string sqlText)
        {
           try
           {
                var entityList = new EntityList<NNursecontinueeducationData>();
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT AGE,CONTACTADD,CONTACTTEL,CONTINUEEDUCATIONID,GETCREDIT,LEAVETIME,OPERATORDATE,OPERATORID,REMARK,RETURNTIME,STUDYSITE,STUDYSUBJECTS,STUDYTIME,STUDYUNIT,USERID FROM N_NURSECONTINUEEDUCATION" + whereClause + orderBy : sqlText + whereClause + orderBy;
               
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        NNursecontinueeducationData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
				
                return entityList;
           }
           catch (Exception ex)
           {
                throw new LogonException(ex.Message, ex);
           }
        }
        
		
     	/// <summary>
     	/// Fetches one record by key using the default SELECT.
     	/// </summary>
     	public NNursecontinueeducationData GetByPrimaryKey(string continueeducationid)
        {
            return GetByPrimaryKey(continueeducationid, null);
        }

        public NNursecontinueeducationData GetByPrimaryKey(string continueeducationid, string sqlText)
        {
           try
           {
               NNursecontinueeducationData entity = null;
              
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT AGE,CONTACTADD,CONTACTTEL,CONTINUEEDUCATIONID,GETCREDIT,LEAVETIME,OPERATORDATE,OPERATORID,REMARK,RETURNTIME,STUDYSITE,STUDYSUBJECTS,STUDYTIME,STUDYUNIT,USERID FROM N_NURSECONTINUEEDUCATION WHERE CONTINUEEDUCATIONID=@CONTINUEEDUCATIONID" : sqlText;

                QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@CONTINUEEDUCATIONID", continueeducationid);
               
                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    // If the query returns several rows, each one replaces the previous entity, so
                    // the last row read is the one returned.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
				
                return entity;
           }
           catch (Exception ex)
           {
                throw new LogonException(ex.Message, ex);
           }
        }
    }
}
