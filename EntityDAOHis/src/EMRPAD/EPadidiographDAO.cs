/*
 * Maps rows of the E_PADIDIOGRAPH table to EPadidiographData entities and back, through an
 * IDataAccess handed in at construction. Insert, Update and Delete bind each column as a named
 * parameter and return the affected row count. The entity-returning reads build a SELECT, open a
 * reader and pass each row through the private GetData mapper. The boolean overloads send one
 * string either to the ORDER BY slot or to the replacement-SQL slot. Every public method except
 * GetByUserid rethrows failures as LogonException, keeping the original as the inner exception.
 */
using System;

using Sylatro.Data;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using System.Data;
using EntityData.His.EMRPAD;

namespace EntityDAO.His.EMRPAD
{
	public class EPadidiographDAO
	{
	    /// <summary>
	    /// Every query in this class runs through this instance; the class neither creates nor
	    /// disposes it.
	    /// </summary>
	    private IDataAccess data;
	
        public EPadidiographDAO(IDataAccess data)
        {
            this.data = data;
        }
	
	    #region 私有
        private EPadidiographData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }
        
        /// <summary>
        /// The optional action runs after the five standard columns are set and before
        /// AcceptChange, so any extra fields it fills are included in the accepted state.
        /// </summary>
        private EPadidiographData GetData(IDataReader reader, Action<IDataReader,EPadidiographData> action)
        {
            EPadidiographData entity = new EPadidiographData();
            // Each column is tested against DBNull first because casting or converting DBNull
            // would throw; a null column leaves that property at the entity's default value.
            if (reader["IDIOGRAPHPICTURE"] != DBNull.Value)
                {
            entity.Idiographpicture = (Byte[])reader["IDIOGRAPHPICTURE"];
            }
            if (reader["ISENABLED"] != DBNull.Value)
                {
            entity.Isenabled = Convert.ToInt32(reader["ISENABLED"]);
            }
            if (reader["OPERADATE"] != DBNull.Value)
                {
            entity.Operadate = Convert.ToDateTime(reader["OPERADATE"]);
            }
            if (reader["OPERATORID"] != DBNull.Value)
                {
            entity.Operatorid = reader["OPERATORID"].ToString();
            }
            if (reader["USERID"] != DBNull.Value)
                {
            entity.Userid = reader["USERID"].ToString();
            }
            if(action != null)
            {
                action(reader, entity);
            }
            // This is called after every assignment, including those made by the action, so
            // whatever it records covers all values just loaded.
            entity.AcceptChange();
            return entity;
        }
        #endregion
        
        public int Insert(EPadidiographData entity)
        {
            try
            {
                string strSql = "INSERT INTO E_PADIDIOGRAPH (IDIOGRAPHPICTURE,ISENABLED,OPERADATE,OPERATORID,USERID) VALUES (@IDIOGRAPHPICTURE,@ISENABLED,@OPERADATE,@OPERATORID,@USERID)";
                
                QueryParameterCollection paras = new QueryParameterCollection();
                paras.Add("@IDIOGRAPHPICTURE", entity.Idiographpicture);
                paras.Add("@ISENABLED", entity.Isenabled);
                paras.Add("@OPERADATE", entity.Operadate);
                paras.Add("@OPERATORID", entity.Operatorid);
                paras.Add("@USERID", entity.Userid);
                return data.ExecuteNonQuery(strSql, paras);
            }
            catch (Exception ex)
            {
                // Any failure, including a parameter or connection error, surfaces as
                // LogonException with the same message and the original exception kept as inner.
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// USERID appears only in the WHERE clause, so this method cannot change a row's user id;
        /// it returns 0 when no row has the entity's Userid.
        /// </summary>
        public int Update(EPadidiographData entity)
        {
            try
            {
                string strSql = "UPDATE E_PADIDIOGRAPH SET IDIOGRAPHPICTURE=@IDIOGRAPHPICTURE,ISENABLED=@ISENABLED,OPERADATE=@OPERADATE,OPERATORID=@OPERATORID WHERE USERID=@USERID";
                
                QueryParameterCollection paras = new QueryParameterCollection();
                paras.Add("@IDIOGRAPHPICTURE", entity.Idiographpicture);
                paras.Add("@ISENABLED", entity.Isenabled);
                paras.Add("@OPERADATE", entity.Operadate);
                paras.Add("@OPERATORID", entity.Operatorid);
                paras.Add("@USERID", entity.Userid);
                return data.ExecuteNonQuery(strSql, paras);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Returns the number of rows removed, 0 when no row has that user id.
        /// </summary>
        public int Delete(String userid)
        {
            try
            {
                string strSql = "DELETE FROM E_PADIDIOGRAPH WHERE USERID=@USERID";
                QueryParameterCollection paras = new QueryParameterCollection();
                paras.Add("@USERID", userid);
                return data.ExecuteNonQuery(strSql, paras);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        public EntityList<EPadidiographData> GetAll()
        {
            return GetAll(null, null);
        }
        
        /// <summary>
        /// When isOrderBy is true, context is an ORDER BY expression: GetAll(true, "OPERADATE
        /// DESC") runs the default SELECT followed by " ORDER BY OPERADATE DESC". When it is false,
        /// context replaces the whole SELECT and no ordering is added.
        /// </summary>
        public EntityList<EPadidiographData> GetAll(Boolean isOrderBy,string context)
        {
            if(isOrderBy)
            {
                return GetAll(context,null);
            }
            else
            {
                return GetAll(null,context);
            }
        }
        
        public EntityList<EPadidiographData> GetAll(string orderBy ,string sqlText)
        {
            try
            {
                EntityList<EPadidiographData> entities = new EntityList<EPadidiographData>();
                // A null or empty orderBy adds nothing; any other text is prefixed with " ORDER BY
                // " and concatenated into the SQL as written.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // Custom sqlText replaces the default SELECT but still gets the ORDER BY suffix,
                // and it must return all five columns GetData reads, or the reader indexer fails
                // for the missing one.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT IDIOGRAPHPICTURE,ISENABLED,OPERADATE,OPERATORID,USERID FROM E_PADIDIOGRAPH" + orderBy : sqlText + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EPadidiographData entity = this.GetData(reader);
                        entities.Add(entity);
                    }
                }
                return entities;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        public EntityList<EPadidiographData> Get(String whereClause)
        {
            return Get(whereClause, null, null);
        }
        
        public EntityList<EPadidiographData> Get(String whereClause,Boolean isOrderBy,string context)
        {
            if(isOrderBy)
            {
                return Get(whereClause,context,null);
            }
            else
            {
                return Get(whereClause,null,context);
            }
        }
        
        public EntityList<EPadidiographData> Get(String whereClause,string orderBy ,string sqlText)
        {
            try
            {
                EntityList<EPadidiographData> entities = new EntityList<EPadidiographData>();
                // whereClause is a bare condition without the keyword: "ISENABLED=1" becomes "
                // WHERE ISENABLED=1".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // With custom sqlText, the WHERE and ORDER BY parts are appended after it, so that
                // SQL must be able to take a trailing WHERE clause.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT IDIOGRAPHPICTURE,ISENABLED,OPERADATE,OPERATORID,USERID FROM E_PADIDIOGRAPH" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EPadidiographData entity = this.GetData(reader);
                        entities.Add(entity);
                    }
                }
                return entities;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        public EPadidiographData GetByPrimaryKey(String userid)
        {
            return GetByPrimaryKey(userid, null);
        }
        
        public EPadidiographData GetByPrimaryKey(String userid, string sqlText)
        {
            try
            {
                EPadidiographData entity = null;
                // @USERID is always bound, so replacement SQL passed here has to use that
                // parameter name.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT IDIOGRAPHPICTURE,ISENABLED,OPERADATE,OPERATORID,USERID FROM E_PADIDIOGRAPH WHERE USERID=@USERID" : sqlText;
                QueryParameterCollection paras = new QueryParameterCollection();
                paras.Add("@USERID", userid);
                using (IDataReader reader = data.ExecuteReader(sqlText,paras))
                {
                    // If several rows match, each overwrites the previous one and the last row
                    // read is returned; null is returned when nothing matches.
                    while (reader.Read())
                    {
                        entity = this.GetData(reader);
                    }
                }
                return entity;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        public DataSet GetByUserid(String userid)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                QueryParameterCollection _params = new QueryParameterCollection(1);
            
                strSql = " SELECT IDIOGRAPHPICTURE,ISENABLED,OPERADATE,OPERATORID,USERID FROM E_PADIDIOGRAPH WHERE USERID=@USERID";
                _params.Add("@USERID", userid);
                // Fills the DataSet with the raw rows instead of mapping entities, so neither
                // GetData nor AcceptChange is applied to this result.
                data.ExecuteDataset(strSql, _params, ds);
                return ds;
            }
            catch (Exception ex)
            {
                // This path rethrows a plain Exception, so a caller catching only LogonException
                // will not catch failures from this method.
                throw new Exception(ex.Message, ex);
            }
        }
        
	}
}
