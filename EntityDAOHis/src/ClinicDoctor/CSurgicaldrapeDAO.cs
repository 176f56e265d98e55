/*
 * Maps rows of the C_SURGICALDRAPE table to CSurgicaldrapeData entities and back, using an
 * IDataAccess passed in by the caller. Write methods build parameterized INSERT, UPDATE and DELETE
 * statements from entity properties and return ExecuteNonQuery's result. Read methods run a
 * SELECT, step through the reader and hand each row to GetData, which copies the non-null columns
 * onto a new entity. The Get and GetAll overloads all pass their arguments to one worker each,
 * which builds the final SQL from optional WHERE and ORDER BY fragments. Two joined queries use
 * GetData's callback to read an extra USERID column, and each public method that catches errors
 * rethrows them as LogonException.
 */
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.ClinicDoctor;
using System;

namespace EntityDAO.His.ClinicDoctor
{
    public class CSurgicaldrapeDAO
    {
        /// <summary>
        /// Every query in this class runs through this data access object, which is set once in the
        /// constructor.
        /// </summary>
        private IDataAccess data;

        public CSurgicaldrapeDAO(IDataAccess data)
        {
            this.data = data;
        }

        /// <summary>
        /// Reads the current row with no extra per-row step.
        /// </summary>
        private CSurgicaldrapeData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Copies the current reader row into a new entity and skips DBNull columns, so those
        /// properties keep their defaults. Most columns are read without a check, so the reader
        /// must return them or the indexer throws. Surgicaldrapename, Officename and
        /// APPLYPERSONNAME are checked with HasColumn first, because only the joined queries select
        /// them. The optional action runs after the standard columns and before AcceptChange, so it
        /// can read extra columns or override values before the entity is finalized.
        /// </summary>
        private CSurgicaldrapeData GetData(IDataReader reader, Action<IDataReader,CSurgicaldrapeData> action)
        {
             CSurgicaldrapeData entity = new CSurgicaldrapeData();
        	if(!( reader["AMOUNT"] is DBNull)) { 
				entity.Amount = Convert.ToInt32(reader["AMOUNT"]); 
			}
			if(!( reader["APPLYOFFICE"] is DBNull)) { 
				entity.Applyoffice = reader["APPLYOFFICE"].ToString(); 
			}
			if(!( reader["APPLYPERSON"] is DBNull)) { 
				entity.Applyperson = reader["APPLYPERSON"].ToString(); 
			}
			if(!( reader["APPLYTIME"] is DBNull)) { 
				entity.Applytime = Convert.ToDateTime(reader["APPLYTIME"]); 
			}
			if(!( reader["DIAGNOSEID"] is DBNull)) { 
				entity.Diagnoseid = reader["DIAGNOSEID"].ToString(); 
			}
			if(!( reader["DOCSTATE"] is DBNull)) { 
				entity.Docstate = Convert.ToInt32(reader["DOCSTATE"]); 
			}
			if(!( reader["ID"] is DBNull)) { 
				entity.Id = reader["ID"].ToString(); 
			}
			if(!( reader["REGISTERID"] is DBNull)) { 
				entity.Registerid = reader["REGISTERID"].ToString(); 
			}
			if(!( reader["SURGDATE"] is DBNull)) { 
				entity.Surgdate = Convert.ToDateTime(reader["SURGDATE"]); 
			}
			if(!( reader["SURGICALDRAPE"] is DBNull)) { 
				entity.Surgicaldrape = reader["SURGICALDRAPE"].ToString(); 
			}
			if(DataRecordColumns.HasColumn(reader, "Surgicaldrapename") && !( reader["Surgicaldrapename"] is DBNull)) { 
				entity.Surgicaldrapename = reader["Surgicaldrapename"].ToString(); 
			}
			if(!( reader["SURGICALDRAPENO"] is DBNull)) { 
				entity.Surgicaldrapeno = reader["SURGICALDRAPENO"].ToString(); 
			}
			if(!( reader["SURGOFFICE"] is DBNull)) { 
				entity.Surgoffice = reader["SURGOFFICE"].ToString(); 
			}
			if(DataRecordColumns.HasColumn(reader, "Officename") && !( reader["Officename"] is DBNull)) { 
				entity.Officename = reader["Officename"].ToString(); 
			}
			if(!( reader["TOTALMONEY"] is DBNull)) { 
				entity.Totalmoney = Convert.ToDecimal(reader["TOTALMONEY"]); 
			}
			if(!( reader["UNITPRICE"] is DBNull)) { 
				entity.Unitprice = Convert.ToDecimal(reader["UNITPRICE"]); 
			}
			if(!( reader["PRECEDENCE"] is DBNull)) { 
				entity.Precedence = Convert.ToInt32(reader["PRECEDENCE"]); 
			}
			if(DataRecordColumns.HasColumn(reader, "APPLYPERSONNAME") && !( reader["APPLYPERSONNAME"] is DBNull)) { 
				entity.Applypersonname = Convert.ToString(reader["APPLYPERSONNAME"]); 
			}
            if(action != null)
        		action(reader, entity);
        	entity.AcceptChange();
            return entity;
        }

        /// <summary>
        /// Writes all fifteen table columns, including ID and PRECEDENCE, with one parameter per
        /// column. The display-only names filled in by the joined queries are not stored.
        /// </summary>
        public int Insert(CSurgicaldrapeData entity)
        {
            try
            {
                string sqlText = @"INSERT INTO C_SURGICALDRAPE (AMOUNT,APPLYOFFICE,APPLYPERSON,APPLYTIME,DIAGNOSEID,DOCSTATE,ID,REGISTERID,SURGDATE,SURGICALDRAPE,SURGICALDRAPENO,SURGOFFICE,TOTALMONEY,UNITPRICE,PRECEDENCE) VALUES (@AMOUNT,@APPLYOFFICE,@APPLYPERSON,@APPLYTIME,@DIAGNOSEID,@DOCSTATE,@ID,@REGISTERID,@SURGDATE,@SURGICALDRAPE,@SURGICALDRAPENO,@SURGOFFICE,@TOTALMONEY,@UNITPRICE,@PRECEDENCE)";
                 QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@AMOUNT", entity.Amount);
				paramCol.Add("@APPLYOFFICE", entity.Applyoffice);
				paramCol.Add("@APPLYPERSON", entity.Applyperson);
				paramCol.Add("@APPLYTIME", entity.Applytime);
				paramCol.Add("@DIAGNOSEID", entity.Diagnoseid);
				paramCol.Add("@DOCSTATE", entity.Docstate);
				paramCol.Add("@ID", entity.Id);
				paramCol.Add("@REGISTERID", entity.Registerid);
				paramCol.Add("@SURGDATE", entity.Surgdate);
				paramCol.Add("@SURGICALDRAPE", entity.Surgicaldrape);
				paramCol.Add("@SURGICALDRAPENO", entity.Surgicaldrapeno);
				paramCol.Add("@SURGOFFICE", entity.Surgoffice);
				paramCol.Add("@TOTALMONEY", entity.Totalmoney);
				paramCol.Add("@UNITPRICE", entity.Unitprice);
				paramCol.Add("@PRECEDENCE",entity.Precedence);

                return data.ExecuteNonQuery(sqlText, paramCol);
            }
            catch (Exception ex)
            {
                // Reuses the original message and keeps the original exception as the inner
                // exception, so the database error is still available to callers.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Matches the row by ID and overwrites every column named in the SET clause. PRECEDENCE is
        /// not in that list, so its stored value stays as it is. The result is 0 when no row has
        /// that ID.
        /// </summary>
        public int Update(CSurgicaldrapeData entity)
        {
            try
            {
                string sqlText = @"UPDATE C_SURGICALDRAPE SET AMOUNT=@AMOUNT,APPLYOFFICE=@APPLYOFFICE,APPLYPERSON=@APPLYPERSON,APPLYTIME=@APPLYTIME,DIAGNOSEID=@DIAGNOSEID,DOCSTATE=@DOCSTATE,REGISTERID=@REGISTERID,SURGDATE=@SURGDATE,SURGICALDRAPE=@SURGICALDRAPE,SURGICALDRAPENO=@SURGICALDRAPENO,SURGOFFICE=@SURGOFFICE,TOTALMONEY=@TOTALMONEY,UNITPRICE=@UNITPRICE WHERE ID=@ID";
                 QueryParameterCollection paramCol = new QueryParameterCollection();
				paramCol.Add("@AMOUNT", entity.Amount);
				paramCol.Add("@APPLYOFFICE", entity.Applyoffice);
				paramCol.Add("@APPLYPERSON", entity.Applyperson);
				paramCol.Add("@APPLYTIME", entity.Applytime);
				paramCol.Add("@DIAGNOSEID", entity.Diagnoseid);
				paramCol.Add("@DOCSTATE", entity.Docstate);
				paramCol.Add("@REGISTERID", entity.Registerid);
				paramCol.Add("@SURGDATE", entity.Surgdate);
				paramCol.Add("@SURGICALDRAPE", entity.Surgicaldrape);
				paramCol.Add("@SURGICALDRAPENO", entity.Surgicaldrapeno);
				paramCol.Add("@SURGOFFICE", entity.Surgoffice);
				paramCol.Add("@TOTALMONEY", entity.Totalmoney);
				paramCol.Add("@UNITPRICE", entity.Unitprice);
				paramCol.Add("@ID", entity.Id);

                return data.ExecuteNonQuery(sqlText, paramCol);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Removes the row with this ID and returns the number of rows deleted, which is 0 when
        /// nothing matched.
        /// </summary>
        public int Delete(string id)
        {
            try
            {
                string sqlText = @"DELETE FROM C_SURGICALDRAPE WHERE ID=@ID";
                 QueryParameterCollection paramCol = new QueryParameterCollection();
				paramCol.Add("@ID", id);

                return data.ExecuteNonQuery(sqlText, paramCol);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns every row in the table in the database's own order.
        /// </summary>
        public EntityList<CSurgicaldrapeData> GetAll()
        {
            return GetAll(null, null);
        }
    	
   	    /// <summary>
   	    /// Routes the single string by the flag: with true it becomes the ORDER BY expression, and
   	    /// with false it replaces the SELECT statement. For example, GetAll(true, "APPLYTIME DESC")
   	    /// becomes GetAll("APPLYTIME DESC", null).
   	    /// </summary>
   	    public EntityList<CSurgicaldrapeData> GetAll(bool isOrderBy, string context)
   	    {
   		    if(isOrderBy)
   		    {
			    return GetAll(context, null);
		    }
		    else
		    {
			    return GetAll(null, context);
		    }
   	    }
   	    
   	    /// <summary>
   	    /// Uses the default fifteen-column SELECT when sqlText is null or empty, and otherwise uses
   	    /// sqlText as given. In both cases it appends " ORDER BY " plus orderBy when orderBy is
   	    /// non-empty. Both strings are joined into the SQL text rather than passed as parameters. A
   	    /// custom statement must select every column that GetData reads without a HasColumn check.
   	    /// </summary>
   	    public EntityList<CSurgicaldrapeData> GetAll(string orderBy, string sqlText)
		{
		    try
		    {
			    EntityList<CSurgicaldrapeData> entityList = new EntityList<CSurgicaldrapeData>();
			    orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
			    sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT AMOUNT,APPLYOFFICE,APPLYPERSON,APPLYTIME,DIAGNOSEID,DOCSTATE,ID,REGISTERID,SURGDATE,SURGICALDRAPE,SURGICALDRAPENO,SURGOFFICE,TOTALMONEY,UNITPRICE,PRECEDENCE FROM C_SURGICALDRAPE" + orderBy : sqlText + orderBy;
		        // The using block disposes the reader even when GetData throws partway through the
		        // rows.
		        using (IDataReader reader = data.ExecuteReader(sqlText))
		        {
			        while(reader.Read())
			        {
				         CSurgicaldrapeData entity = GetData(reader);
				        entityList.Add(entity);
			        }
		        }
				
		        // When no row is returned, the result is an empty list rather than null.
		        return entityList;
		    }
		    catch (Exception ex)
		    {
		        throw new LogonException(ex.Message, ex);
		    }
		}
   	
    	/// <summary>
    	/// Filters by a raw WHERE fragment, given without the WHERE keyword, and uses no ordering.
    	/// </summary>
    	public EntityList<CSurgicaldrapeData> Get(string whereClause)
    	{
    	    return Get(whereClause, null, null);
    	}
    	
    	/// <summary>
    	/// Same routing as the GetAll flag overload: true treats context as the ORDER BY
    	/// expression, false treats it as a replacement SELECT.
    	/// </summary>
    	public EntityList<CSurgicaldrapeData> Get(string whereClause, bool isOrderBy, string context)
    	{
    		if(isOrderBy)
    		{
    			return Get(whereClause, context, null);
    		}
    		else
    		{
    			return Get(whereClause, null, context);
    		}
    	}
    	
    	/// <summary>
    	/// Adds " WHERE " and " ORDER BY " to the fragments only when they are non-empty, then
    	/// appends them in that order. For example, ("DOCSTATE=1", "SURGDATE", null) produces
    	/// "SELECT ... FROM C_SURGICALDRAPE WHERE DOCSTATE=1 ORDER BY SURGDATE". A custom sqlText
    	/// must not already end in its own WHERE clause when whereClause is supplied, or the text
    	/// will hold two.
    	/// </summary>
    	public EntityList<CSurgicaldrapeData> Get(string whereClause, string orderBy, string sqlText)
		{
		    try
		    {
		        EntityList<CSurgicaldrapeData> entityList = new EntityList<CSurgicaldrapeData>();
		        whereClause = (string.IsNullOrEmpty(whereClause)) ? string.Empty : " WHERE " + whereClause;
			    orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
			    sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT AMOUNT,APPLYOFFICE,APPLYPERSON,APPLYTIME,DIAGNOSEID,DOCSTATE,ID,REGISTERID,SURGDATE,SURGICALDRAPE,SURGICALDRAPENO,SURGOFFICE,TOTALMONEY,UNITPRICE,PRECEDENCE FROM C_SURGICALDRAPE" + whereClause + orderBy : sqlText + whereClause + orderBy;
		        using (IDataReader reader = data.ExecuteReader(sqlText))
		        {
			        while(reader.Read())
			        {
				         CSurgicaldrapeData entity = GetData(reader);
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
       /// Looks up the row with the default statement filtered by ID.
       /// </summary>
       public CSurgicaldrapeData GetByPrimaryKey(string id)
       {
           return GetByPrimaryKey(id, null);
       }
        public CSurgicaldrapeData GetByPrimaryKey(string id,string sqlText)
        {
            try
            {
                CSurgicaldrapeData entity = null;
		        sqlText = string.IsNullOrEmpty(sqlText) ? @"SELECT AMOUNT,APPLYOFFICE,APPLYPERSON,APPLYTIME,DIAGNOSEID,DOCSTATE,ID,REGISTERID,SURGDATE,SURGICALDRAPE,SURGICALDRAPENO,SURGOFFICE,TOTALMONEY,UNITPRICE,PRECEDENCE FROM C_SURGICALDRAPE WHERE ID=@ID" : sqlText;
                 QueryParameterCollection paramCol = new QueryParameterCollection();
				paramCol.Add("@ID",id);

                using (IDataReader reader = data.ExecuteReader(sqlText, paramCol))
                {
                    while(reader.Read())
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

        /// <summary>
        /// Sets DOCSTATE on every row that shares the given SURGICALDRAPENO, so all lines under one
        /// drape number change together. docState is bound as a string. The affected-row count is
        /// not returned.
        /// </summary>
        public void UpdateDocstate(string checklistNo, string docState)
        {
            try
            {
                string sqlText = @"UPDATE C_SURGICALDRAPE SET DOCSTATE = @DOCSTATE WHERE SURGICALDRAPENO = @SURGICALDRAPENO";
                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@SURGICALDRAPENO", checklistNo);
                paramCol.Add("@DOCSTATE", docState);

                data.ExecuteNonQuery(sqlText, paramCol);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns a DataSet of distinct pairs of drape number and surgery office name for one
        /// diagnosis, applicant and document state. The join with T_Office leaves out rows whose
        /// SURGOFFICE has no matching Officeid. DISTINCT collapses several lines under the same
        /// number into one row.
        /// </summary>
        public DataSet GetByDiagnoseid(string diagnoseid,string applyPerson,int state)
        {
            try
            {
                // The WHERE clause filters on the unprefixed names DIAGNOSEID, DOCSTATE and
                // APPLYPERSON. This only works while T_Office has no columns with those names.
                string sqlText = @"select distinct a.SURGICALDRAPENO,b.Office as Officename FROM C_SURGICALDRAPE a,T_Office b where a.SURGOFFICE=b.Officeid and
                                  DIAGNOSEID=@DIAGNOSEID and DOCSTATE=@DOCSTATE
                                  and APPLYPERSON=@APPLYPERSON ";
                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@DIAGNOSEID", diagnoseid);
                paramCol.Add("@APPLYPERSON", applyPerson);
                paramCol.Add("@DOCSTATE", state);
                DataSet datalist = this.data.ExecuteDataset(sqlText, paramCol);
                return datalist;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Works like GetByDiagnoseid but filters on REGISTERID, returning one row per drape number
        /// and office pair for that registration, applicant and state.
        /// </summary>
        public DataSet GetByRegisterID(string RegisterID, string applyPerson, int state)
        {
            try
            {
                string sqlText = @"select distinct a.SURGICALDRAPENO,b.Office as Officename FROM C_SURGICALDRAPE a,T_Office b where a.SURGOFFICE=b.Officeid and
                                  REGISTERID=@REGISTERID and DOCSTATE=@DOCSTATE
                                  and APPLYPERSON=@APPLYPERSON ";
                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@REGISTERID", RegisterID);
                paramCol.Add("@APPLYPERSON", applyPerson);
                paramCol.Add("@DOCSTATE", state);
                DataSet datalist = this.data.ExecuteDataset(sqlText, paramCol);
                return datalist;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Loads every line under one drape number, together with the ordered item name, office
        /// name, applicant name and applicant user id. The joins are inner joins, so a line is left
        /// out if its office, ordered item, operator or user has no matching row.
        /// </summary>
        public EntityList<CSurgicaldrapeData> GetBySurgicaldrapeno(string Surgicaldrapeno)
        {
            try
            {
                EntityList<CSurgicaldrapeData> Surgicaldrapenos = new EntityList<CSurgicaldrapeData>();
                string sqlText = @"SELECT AMOUNT,APPLYOFFICE,APPLYPERSON,E.OPERATORNAME AS APPLYPERSONNAME,APPLYTIME,DIAGNOSEID,DOCSTATE,ID,REGISTERID,SURGDATE,SURGICALDRAPE, C.MEDORDNAME AS SURGICALDRAPENAME,SURGICALDRAPENO,SURGOFFICE,B.OFFICE AS OFFICENAME,TOTALMONEY,UNITPRICE,U.USERID,A.PRECEDENCE  FROM C_SURGICALDRAPE A,T_OFFICE B,S_MEDORD_MAIN C ,T_OPERATOR E,T_USERS U    WHERE A.SURGOFFICE=B.OFFICEID AND A.SURGICALDRAPE=C.MEDORDID AND A.APPLYPERSON = E.OPERATORID AND E.USERID=U.USERID  AND SURGICALDRAPENO=@SURGICALDRAPENO";
                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@SURGICALDRAPENO", Surgicaldrapeno);
                using (IDataReader reader = data.ExecuteReader(sqlText, paramCol))
                {
                    while (reader.Read())
                    {
                        // USERID is selected only by the joined queries, so this callback copies
                        // it into Applyuser. It runs before AcceptChange inside GetData.
                        CSurgicaldrapeData entity = GetData(reader, (iDataReader, entityEx) =>
                           {
                               if (!(iDataReader["USERID"] is DBNull))
                               {
                                   entityEx.Applyuser = iDataReader["USERID"].ToString();
                               }
                           });
                        Surgicaldrapenos.Add(entity);
                    }
                }
                return Surgicaldrapenos;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Works like GetBySurgicaldrapeno but returns all lines of one registration, with the same
        /// joins and the same rule that lines without matching joined rows are left out.
        /// </summary>
        public EntityList<CSurgicaldrapeData> GetByRegisterID(string RegisterID)
        {
            try
            {
                EntityList<CSurgicaldrapeData> RegisterIDs = new EntityList<CSurgicaldrapeData>();
                string sqlText = @"SELECT AMOUNT,APPLYOFFICE,APPLYPERSON,APPLYTIME,DIAGNOSEID,DOCSTATE,ID,REGISTERID,SURGDATE,SURGICALDRAPE,A.PRECEDENCE,
                                    C.MEDORDNAME AS SURGICALDRAPENAME,SURGICALDRAPENO,SURGOFFICE,B.OFFICE AS OFFICENAME,TOTALMONEY,UNITPRICE,U.USERID,E.OPERATORNAME APPLYPERSONNAME
                                   FROM C_SURGICALDRAPE A,T_OFFICE B,S_MEDORD_MAIN C ,T_OPERATOR E,T_USERS U 
                                   WHERE A.SURGOFFICE=B.OFFICEID AND A.SURGICALDRAPE=C.MEDORDID AND A.APPLYPERSON = E.OPERATORID AND E.USERID=U.USERID 
                                    AND A.REGISTERID=@REGISTERID";
                QueryParameterCollection paramCol = new QueryParameterCollection();
                paramCol.Add("@REGISTERID", RegisterID);
                using (IDataReader reader = data.ExecuteReader(sqlText, paramCol))
                {
                    while (reader.Read())
                    {
                        // Applyuser is filled the same way as in GetBySurgicaldrapeno.
                        CSurgicaldrapeData entity = GetData(reader,(iDataReader,entityEx) =>
                        {
                            if (!(iDataReader["USERID"] is DBNull))
                            {
                                entityEx.Applyuser = iDataReader["USERID"].ToString();
                            }
                        });
                        RegisterIDs.Add(entity);
                    }
                }

                // When the registration has no matching lines, the result is an empty list rather
                // than null.
                return RegisterIDs;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
    }
}
