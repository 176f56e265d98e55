/*
 * Maps rows of the H_ACCESSION table to and from HAccessionData entities through an injected
 * IDataAccess. Insert, Update and Delete send parameterized statements and return the count that
 * ExecuteNonQuery reports. The read methods build or accept a SELECT, run it, and pass each row
 * through the private GetData mapper. Rows are identified by the pair ACCESSIONNO and PETIENTID,
 * which Update, Delete and GetByPrimaryKey all match on. Every command and query path except
 * GetByPetientID rewraps any exception as a LogonException that carries the original message and
 * inner exception.
 */
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System;
using System.Data;
using SystemFramework.NewCommon;

namespace EntityDAO.His.HAccession
{
    using EntityData = EntityData.His.HAccession;

    public class HAccessionDAO
    {
		/// <summary>
		/// Every statement in this class runs through this one instance; the class itself opens no
		/// connection.
		/// </summary>
		private IDataAccess data;

        /// <summary>
        /// Stores the given instance without checking it, so a null here only shows up when the
        /// first statement runs.
        /// </summary>
        public HAccessionDAO(IDataAccess data)
        {
            this.data = data;
        }
		
		/// <summary>
		/// Mapping with no extra per-row step.
		/// </summary>
		private EntityData.HAccessionData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }
        /// <summary>
        /// Reads each column by name, so the reader's result set must contain all twelve columns or
        /// the lookup fails. A DBNull column leaves its property at whatever default the entity
        /// has. The optional action runs after the standard columns, so it can read extra columns
        /// or overwrite mapped values.
        /// </summary>
        private EntityData.HAccessionData GetData(IDataReader reader, Action<IDataReader, EntityData.HAccessionData> action)
        {
            EntityData.HAccessionData entity = new EntityData.HAccessionData();
            if (reader["ACCESSIONNO"] != System.DBNull.Value)
            {
                entity.Accessionno = reader["ACCESSIONNO"].ToString();
            }
            if (reader["ADMISSION_ID"] != System.DBNull.Value)
            {
                entity.Admission_id = reader["ADMISSION_ID"].ToString();
            }
            if (reader["CHECKDATE"] != System.DBNull.Value)
            {
                // Convert.ToDateTime accepts a DateTime value as-is or parses a string value.
                entity.Checkdate = Convert.ToDateTime(reader["CHECKDATE"]);
            }
            if (reader["CHECKITEM"] != System.DBNull.Value)
            {
                entity.Checkitem = reader["CHECKITEM"].ToString();
            }
            if (reader["DETAILACCOUNTID"] != System.DBNull.Value)
            {
                entity.Detailaccountid = reader["DETAILACCOUNTID"].ToString();
            }
            if (reader["ITEMNO"] != System.DBNull.Value)
            {
                entity.Itemno = reader["ITEMNO"].ToString();
            }
            if (reader["OPERATEDATE"] != System.DBNull.Value)
            {
                entity.Operatedate = Convert.ToDateTime(reader["OPERATEDATE"]);
            }
            if (reader["OPERATORID"] != System.DBNull.Value)
            {
                entity.Operatorid = reader["OPERATORID"].ToString();
            }
            if (reader["PETIENTID"] != System.DBNull.Value)
            {
                entity.Petientid = reader["PETIENTID"].ToString();
            }
            if (reader["STUDYUID"] != System.DBNull.Value)
            {
                entity.Studyuid = reader["STUDYUID"].ToString();
            }
            if (reader["USEFLAG"] != System.DBNull.Value)
            {
                entity.Useflag = reader["USEFLAG"].ToString();
            }
            if (reader["USETYPE"] != System.DBNull.Value)
            {
                entity.Usetype = reader["USETYPE"].ToString();
            }
            if (action != null)
            {
                action(reader, entity);
            }
            // Runs after the action, so any values the action set are included before the entity
            // is returned.
            entity.AcceptChange();
            return entity;
        }
		
		public int Insert(EntityData.HAccessionData entity)
        {
			try
            {
                // Supplies all twelve columns from the entity, including both key columns.
                string sqlText = "INSERT INTO H_ACCESSION (ACCESSIONNO,ADMISSION_ID,CHECKDATE,CHECKITEM,DETAILACCOUNTID,ITEMNO,OPERATEDATE,OPERATORID,PETIENTID,STUDYUID,USEFLAG,USETYPE) VALUES (@ACCESSIONNO,@ADMISSION_ID,@CHECKDATE,@CHECKITEM,@DETAILACCOUNTID,@ITEMNO,@OPERATEDATE,@OPERATORID,@PETIENTID,@STUDYUID,@USEFLAG,@USETYPE)";
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@ACCESSIONNO", entity.Accessionno);
				parameters.Add("@ADMISSION_ID", entity.Admission_id);
				parameters.Add("@CHECKDATE", entity.Checkdate);
				parameters.Add("@CHECKITEM", entity.Checkitem);
				parameters.Add("@DETAILACCOUNTID", entity.Detailaccountid);
				parameters.Add("@ITEMNO", entity.Itemno);
				parameters.Add("@OPERATEDATE", entity.Operatedate);
				parameters.Add("@OPERATORID", entity.Operatorid);
				parameters.Add("@PETIENTID", entity.Petientid);
				parameters.Add("@STUDYUID", entity.Studyuid);
				parameters.Add("@USEFLAG", entity.Useflag);
				parameters.Add("@USETYPE", entity.Usetype);
                return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch (Exception ex)
            {
                // The original exception is kept as the inner exception, so the provider's error
                // details survive the rewrap.
                throw new LogonException(ex.Message, ex);
            }
		}
		
		public int Update(EntityData.HAccessionData entity)
        {
            try
            {
                // The key columns appear only in the WHERE clause, so Update cannot change
                // ACCESSIONNO or PETIENTID; changing a key takes a Delete followed by an Insert.
                // It returns 0 when no row matches the pair.
                string sqlText = "UPDATE H_ACCESSION SET ADMISSION_ID=@ADMISSION_ID,CHECKDATE=@CHECKDATE,CHECKITEM=@CHECKITEM,DETAILACCOUNTID=@DETAILACCOUNTID,ITEMNO=@ITEMNO,OPERATEDATE=@OPERATEDATE,OPERATORID=@OPERATORID,STUDYUID=@STUDYUID,USEFLAG=@USEFLAG,USETYPE=@USETYPE WHERE ACCESSIONNO=@ACCESSIONNO AND PETIENTID=@PETIENTID";
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@ADMISSION_ID", entity.Admission_id);
				parameters.Add("@CHECKDATE", entity.Checkdate);
				parameters.Add("@CHECKITEM", entity.Checkitem);
				parameters.Add("@DETAILACCOUNTID", entity.Detailaccountid);
				parameters.Add("@ITEMNO", entity.Itemno);
				parameters.Add("@OPERATEDATE", entity.Operatedate);
				parameters.Add("@OPERATORID", entity.Operatorid);
				parameters.Add("@STUDYUID", entity.Studyuid);
				parameters.Add("@USEFLAG", entity.Useflag);
				parameters.Add("@USETYPE", entity.Usetype);
				// The key parameters are added last, matching their position in the statement
				// text.
				parameters.Add("@ACCESSIONNO", entity.Accessionno);
				parameters.Add("@PETIENTID", entity.Petientid);
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		
		/// <summary>
		/// Returns the number of rows removed, which is 0 when no row has both key values.
		/// </summary>
		public int Delete(string accessionno, string petientid)
        {
            try
            {
                string sqlText = "DELETE FROM H_ACCESSION WHERE ACCESSIONNO=@ACCESSIONNO AND PETIENTID=@PETIENTID";
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@ACCESSIONNO", accessionno);
				parameters.Add("@PETIENTID", petientid);
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		
		/// <summary>
		/// Uses neither an ordering nor custom SQL, so the whole table comes back in the order the
		/// database returns it.
		/// </summary>
		public EntityList<EntityData.HAccessionData> GetAll()
        {
            return GetAll(null, null);
        }
        /// <summary>
        /// The flag decides which slot context fills: true makes it the ORDER BY expression, false
        /// makes it replacement SQL. For example, GetAll(true, "CHECKDATE DESC") runs the default
        /// SELECT followed by " ORDER BY CHECKDATE DESC".
        /// </summary>
        public EntityList<EntityData.HAccessionData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }
        }
        public EntityList<EntityData.HAccessionData> GetAll(string orderBy, string sqlText)
        {
            try
            {
				EntityList<EntityData.HAccessionData> entityList = new EntityList<EntityData.HAccessionData>();
                // A null or empty orderBy adds nothing, so the statement runs unordered.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // Supplied sqlText replaces the default SELECT, but its columns must still cover
                // everything GetData reads. The ORDER BY suffix is appended in either case.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ACCESSIONNO,ADMISSION_ID,CHECKDATE,CHECKITEM,DETAILACCOUNTID,ITEMNO,OPERATEDATE,OPERATORID,PETIENTID,STUDYUID,USEFLAG,USETYPE FROM H_ACCESSION" + orderBy : sqlText + orderBy;

                // No parameters are bound, so whatever text the caller passes runs as part of the
                // statement.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EntityData.HAccessionData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                    return entityList;
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		
		/// <summary>
		/// Filters by the given condition, with no ordering and the default SELECT.
		/// </summary>
		public EntityList<EntityData.HAccessionData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }
        public EntityList<EntityData.HAccessionData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }
        public EntityList<EntityData.HAccessionData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
				EntityList<EntityData.HAccessionData> entityList = new EntityList<EntityData.HAccessionData>();
                // The caller passes the condition without the WHERE keyword. For example,
                // Get("USEFLAG='1'", "ITEMNO", null) runs the default SELECT followed by " WHERE
                // USEFLAG='1' ORDER BY ITEMNO". Custom sqlText gets " WHERE ..." appended to it,
                // so it must end where a WHERE clause can follow.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ACCESSIONNO,ADMISSION_ID,CHECKDATE,CHECKITEM,DETAILACCOUNTID,ITEMNO,OPERATEDATE,OPERATORID,PETIENTID,STUDYUID,USEFLAG,USETYPE FROM H_ACCESSION" + whereClause + orderBy : sqlText + whereClause + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EntityData.HAccessionData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                    return entityList;
                }
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		
		public EntityData.HAccessionData GetByPrimaryKey(string accessionno, string petientid)
        {
            return GetByPrimaryKey(accessionno, petientid, null);
        }
        public EntityData.HAccessionData GetByPrimaryKey(string accessionno, string petientid, string sqlText)
        {
            try
            {
                // Stays null when no row matches, which is what the caller receives in that case.
                EntityData.HAccessionData entity = null;
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ACCESSIONNO,ADMISSION_ID,CHECKDATE,CHECKITEM,DETAILACCOUNTID,ITEMNO,OPERATEDATE,OPERATORID,PETIENTID,STUDYUID,USEFLAG,USETYPE FROM H_ACCESSION WHERE ACCESSIONNO=@ACCESSIONNO AND PETIENTID=@PETIENTID" : sqlText;
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@ACCESSIONNO", accessionno);
				parameters.Add("@PETIENTID", petientid);
				using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    // If several rows come back, each one overwrites the previous, so the last row
                    // read is returned.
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
		
		/// <summary>
		/// Returns an empty list when the patient has no rows. This method has no try/catch, so
		/// provider exceptions reach the caller unwrapped, unlike the other queries.
		/// </summary>
		public EntityList<EntityData.HAccessionData> GetByPetientID(string petientID)
        {
            EntityList<EntityData.HAccessionData> list = new EntityList<EntityData.HAccessionData>();
            // SELECT * hands GetData every column of the table, which must therefore include the
            // twelve columns it reads by name.
            string sqlText = "SELECT * FROM H_ACCESSION WHERE PETIENTID=@PETIENTID";
            QueryParameterCollection parameters = new QueryParameterCollection();
            parameters.Add("@PETIENTID", petientID);
            using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
            {
                while (reader.Read())
                {
                    EntityData.HAccessionData entity = GetData(reader);
                    list.Add(entity);
                }
                return list;
            }
        }
		
    }
}
