/*
 * Maps the CP_CLINICALTYPE table to CPClinicaltypeData objects; a row is identified by the pair
 * CLINICALTYPEID and CLINICALPATHID. Insert, Update, Delete and DeletePath send parameterised
 * statements through the IDataAccess given to the constructor and return what ExecuteNonQuery
 * returns. The read methods build or accept SELECT text, stream it through a data reader and turn
 * each row into an entity with GetData. The bool and short overloads only forward to the string
 * versions. Every public method rethrows failures as a LogonException that wraps the original.
 */
using System;
using System.Data.OracleClient;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

using EntityData.His.ClinicalPathway;

namespace EntityDAO.His.ClinicalPathway
{
    public class CPClinicaltypeDAO
    {
        #region private member fields
		private IDataAccess data;
        #endregion

        #region Constructor
        public CPClinicaltypeDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion

        #region private method

        private CPClinicaltypeData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Copies the five columns from the reader's current row into a new entity and leaves a
        /// property at its default when its column is DBNull. The reader must expose all five
        /// column names or the lookup fails. The optional action runs after those copies and before
        /// AcceptChange, so a caller can read extra columns into the entity first.
        /// </summary>
        private CPClinicaltypeData GetData(IDataReader reader, Action<IDataReader, CPClinicaltypeData> action)
        {
            CPClinicaltypeData entity = new CPClinicaltypeData();
            
            if (reader["TYPEINDEX"] != DBNull.Value)
            {
                // Convert.ToInt32 accepts whatever numeric type the provider returns; for example,
                // a decimal 3 becomes 3. A fractional value is rounded, and an out-of-range value
                // throws.
                entity.Typeindex = Convert.ToInt32(reader["TYPEINDEX"]);
            }

            if (reader["CLINICALTYPEID"] != DBNull.Value)
            {
                entity.Clinicaltypeid = reader["CLINICALTYPEID"].ToString();
            }

            if (reader["CLINICALPATHID"] != DBNull.Value)
            {
                entity.Clinicalpathid = reader["CLINICALPATHID"].ToString();
            }

            if (reader["TYPENAME"] != DBNull.Value)
            {
                entity.Typename = reader["TYPENAME"].ToString();
            }

            if (reader["TYPECONTENT"] != DBNull.Value)
            {
                entity.Typecontent = reader["TYPECONTENT"].ToString();
            }
                       
            if (action != null)
            {
                action(reader, entity);
            }

            entity.AcceptChange();

            return entity;
        }
        #endregion
            

        #region public method
        
        public int Insert(CPClinicaltypeData entity)
        {
            try
            {
                string sqlStr = "INSERT INTO CP_CLINICALTYPE (TYPEINDEX,CLINICALTYPEID,CLINICALPATHID,TYPENAME,TYPECONTENT) VALUES (@TYPEINDEX,@CLINICALTYPEID,@CLINICALPATHID,@TYPENAME,@TYPECONTENT)";

                QueryParameterCollection parameters = new QueryParameterCollection();
                
                parameters.Add("@TYPEINDEX", entity.Typeindex);
                parameters.Add("@CLINICALTYPEID", entity.Clinicaltypeid);
                parameters.Add("@CLINICALPATHID", entity.Clinicalpathid);
                parameters.Add("@TYPENAME", entity.Typename);
                parameters.Add("@TYPECONTENT", entity.Typecontent);

                return data.ExecuteNonQuery(sqlStr, parameters);
            }
            catch (Exception ex)
            {
	    		throw new LogonException(ex.Message, ex);
            }
        }

        public int Update(CPClinicaltypeData entity)
        {
            try
            {
                // The key pair appears only in the WHERE clause, so Update cannot move a type to
                // another id or path. It rewrites TYPEINDEX, TYPENAME and TYPECONTENT of the
                // matching row.
                string sqlStr = "UPDATE CP_CLINICALTYPE SET TYPEINDEX=@TYPEINDEX,TYPENAME=@TYPENAME,TYPECONTENT=@TYPECONTENT WHERE CLINICALTYPEID=@CLINICALTYPEID AND CLINICALPATHID=@CLINICALPATHID";

                QueryParameterCollection parameters = new QueryParameterCollection();
                
                parameters.Add("@TYPEINDEX", entity.Typeindex);
                parameters.Add("@TYPENAME", entity.Typename);
                parameters.Add("@TYPECONTENT", entity.Typecontent);
                parameters.Add("@CLINICALTYPEID", entity.Clinicaltypeid);
                parameters.Add("@CLINICALPATHID", entity.Clinicalpathid);

                return data.ExecuteNonQuery(sqlStr, parameters);

            }
            catch (Exception ex)
            {
	    		throw new LogonException(ex.Message, ex);
            }
        }

        public int Delete(string clinicaltypeid,string clinicalpathid)
        {
            try
            {
                string sqlStr = "DELETE FROM CP_CLINICALTYPE WHERE CLINICALTYPEID=@CLINICALTYPEID AND CLINICALPATHID=@CLINICALPATHID";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@CLINICALTYPEID", clinicaltypeid);
                parameters.Add("@CLINICALPATHID", clinicalpathid);

                return data.ExecuteNonQuery(sqlStr, parameters);
            }
            catch (Exception ex)
            {
	    		throw new LogonException(ex.Message, ex);
            }
        }

        public int DeletePath(string clinicalpathid)
        {
            try
            {
                // Removes every type that belongs to one path in a single statement, whereas
                // Delete needs both keys.
                string sqlStr = "DELETE FROM CP_CLINICALTYPE WHERE CLINICALPATHID=@CLINICALPATHID";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@CLINICALPATHID", clinicalpathid);

                return data.ExecuteNonQuery(sqlStr, parameters);
            }
            catch (Exception ex)
            {
	    		throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<CPClinicaltypeData> GetAll()
        {
            return GetAll(null, null);
        }

        public EntityList<CPClinicaltypeData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy decides what context means: true makes it the ORDER BY text, and false
            // makes it a full replacement SELECT. For example, GetAll(true, "TYPEINDEX") runs the
            // default SELECT followed by " ORDER BY TYPEINDEX".
            if (isOrderBy)
            {
                return GetAll(context, null);
            }

            return GetAll(null, context);
        }

        public EntityList<CPClinicaltypeData> GetAll(string orderBy, string sqlText)
        {
            try
            {
				EntityList<CPClinicaltypeData> entityList = new EntityList<CPClinicaltypeData>();

                // A null or empty orderBy adds nothing. Otherwise the text is spliced in as
                // written, so it must be a valid SQL ordering list.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy; 

                // A caller's sqlText replaces the default SELECT, but it must still return the
                // five columns that GetData reads. orderBy is appended in either case.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT TYPEINDEX,CLINICALTYPEID,CLINICALPATHID,TYPENAME,TYPECONTENT FROM CP_CLINICALTYPE" + orderBy : sqlText + orderBy;

                // The using block disposes the reader even when GetData throws part way through,
                // so a failure leaves no reader open.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        CPClinicaltypeData entity = GetData(reader);
                    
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

        public EntityList<CPClinicaltypeData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// Follows the same forwarding rule as the bool GetAll overload: context is the ORDER BY
        /// text when isOrderBy is true and the replacement SELECT otherwise.
        /// </summary>
        public EntityList<CPClinicaltypeData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }

            return Get(whereClause, null, context);

        }

        public EntityList<CPClinicaltypeData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
				EntityList<CPClinicaltypeData> entityList = new EntityList<CPClinicaltypeData>();

                // whereClause and orderBy are raw SQL fragments placed after the SELECT. For
                // example, Get("CLINICALPATHID='P1'", "TYPEINDEX", null) gives the default SELECT,
                // then " WHERE CLINICALPATHID='P1'", then " ORDER BY TYPEINDEX". A custom sqlText
                // must not already contain a WHERE, since another one is appended.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;

                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT TYPEINDEX,CLINICALTYPEID,CLINICALPATHID,TYPENAME,TYPECONTENT FROM CP_CLINICALTYPE" + whereClause + orderBy : sqlText+ whereClause + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        CPClinicaltypeData entity = GetData(reader);
                    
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

        public CPClinicaltypeData GetByPrimaryKey(string clinicaltypeid, string clinicalpathid)
        {
            return GetByPrimaryKey(clinicaltypeid,clinicalpathid, null);
        }

        public CPClinicaltypeData GetByPrimaryKey(string clinicaltypeid, string clinicalpathid, string sqlText)
        {
            try
            {
				CPClinicaltypeData entity = null;

                // Both parameters are added whichever text runs, so a replacement query is
                // expected to filter on @CLINICALTYPEID and @CLINICALPATHID.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT TYPEINDEX,CLINICALTYPEID,CLINICALPATHID,TYPENAME,TYPECONTENT FROM CP_CLINICALTYPE WHERE CLINICALTYPEID=@CLINICALTYPEID AND CLINICALPATHID=@CLINICALPATHID" : sqlText;

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@CLINICALTYPEID", clinicaltypeid);
                parameters.Add("@CLINICALPATHID", clinicalpathid);

                using (IDataReader reader = data.ExecuteReader(sqlText,parameters))
                {
                    // Each row read overwrites entity, so with several matches the last one is
                    // returned, and with none the method returns null.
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
        #endregion

    }
}
