/*
 * Maps rows of the EMR_MARKINGSTANDARD table to EMRMarkingstandardData entities and writes
 * entities back, sending every statement through the injected IDataAccess. Insert, Update and
 * Delete use parameterized SQL, and rows are identified by the STANDARDID and STENCILID pair. The
 * read methods build or accept a SELECT, open a reader and turn each row into an entity through
 * GetData. The overloads that take a bool send a single string either to the ORDER BY slot or to
 * the replacement-SQL slot. Every public method that touches the database rethrows any failure as
 * a LogonException, with the original exception kept as the inner exception.
 */
using System;
using Sylatro.Data;
using SystemFramework.NewCommon;
using System.Data;
using EntityData.His.ErpPad;

namespace EntityDAO.His.ErpPad
{
    public class EMRMarkingstandardDAO
    {
        /// <summary>
        /// Supplied by the caller and used by every query; this class never opens, closes or
        /// disposes it.
        /// </summary>
        private IDataAccess data;

        public EMRMarkingstandardDAO(IDataAccess data)
        {
            this.data = data;
        }

        #region Private Methods

        /// <summary>
        /// Maps the current row with the nine standard columns only and no extra step.
        /// </summary>
        private EMRMarkingstandardData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// The reader must already be on a row and must expose all nine named columns, because each
        /// one is looked up by name. A column holding DBNull is skipped, so that property keeps
        /// whatever value a new entity starts with. The optional action runs after the standard
        /// columns are set, so it can read more columns from the same row or overwrite a value.
        /// AcceptChange is called only after every assignment, including those made by the action.
        /// </summary>
        private EMRMarkingstandardData GetData(IDataReader reader, Action<IDataReader, EMRMarkingstandardData> action)
        {
            EMRMarkingstandardData entity = new EMRMarkingstandardData();
            if (reader["CONTENT"] != System.DBNull.Value)
                entity.Content = reader["CONTENT"].ToString();
            if (reader["ISINDIVIDUALVETO"] != System.DBNull.Value)
                entity.Isindividualveto = Convert.ToInt32(reader["ISINDIVIDUALVETO"]);
            if (reader["SCORE"] != System.DBNull.Value)
                entity.Score = Convert.ToDecimal(reader["SCORE"]);
            if (reader["SCOREEXPLAIN"] != System.DBNull.Value)
                entity.Scoreexplain = reader["SCOREEXPLAIN"].ToString();
            if (reader["SCOREUNITS"] != System.DBNull.Value)
                entity.Scoreunits = reader["SCOREUNITS"].ToString();
            if (reader["STANDARDID"] != System.DBNull.Value)
                entity.Standardid = reader["STANDARDID"].ToString();
            if (reader["STANDARDINDEX"] != System.DBNull.Value)
                entity.Standardindex = Convert.ToInt32(reader["STANDARDINDEX"]);
            if (reader["STENCILID"] != System.DBNull.Value)
                entity.Stencilid = reader["STENCILID"].ToString();
            if (reader["VETOTYPE"] != System.DBNull.Value)
                entity.Vetotype = reader["VETOTYPE"].ToString();

            if (action != null)
                action(reader, entity);

            entity.AcceptChange();
            return entity;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Writes all nine columns, including both key columns, and returns the row count reported
        /// by ExecuteNonQuery.
        /// </summary>
        public int Insert(EMRMarkingstandardData entity)
        {
            try
            {
                string strSql = "INSERT INTO EMR_MARKINGSTANDARD (CONTENT,ISINDIVIDUALVETO,SCORE,SCOREEXPLAIN,SCOREUNITS,STANDARDID,STANDARDINDEX,STENCILID,VETOTYPE) VALUES (@CONTENT,@ISINDIVIDUALVETO,@SCORE,@SCOREEXPLAIN,@SCOREUNITS,@STANDARDID,@STANDARDINDEX,@STENCILID,@VETOTYPE)";
                QueryParameterCollection pc = new QueryParameterCollection();
                pc.Add("@CONTENT", entity.Content);
                pc.Add("@ISINDIVIDUALVETO", entity.Isindividualveto);
                pc.Add("@SCORE", entity.Score);
                pc.Add("@SCOREEXPLAIN", entity.Scoreexplain);
                pc.Add("@SCOREUNITS", entity.Scoreunits);
                pc.Add("@STANDARDID", entity.Standardid);
                pc.Add("@STANDARDINDEX", entity.Standardindex);
                pc.Add("@STENCILID", entity.Stencilid);
                pc.Add("@VETOTYPE", entity.Vetotype);
                return data.ExecuteNonQuery(strSql, pc);
            }
            catch (Exception e)
            {
                // Only the message and the inner exception carry the original failure; the SQL
                // text is not included.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// STANDARDID and STENCILID appear only in the WHERE clause, so this method cannot change a
        /// row's key. It returns 0 when no row matches the pair.
        /// </summary>
        public int Update(EMRMarkingstandardData entity)
        {
            try
            {
                string strSql = "UPDATE EMR_MARKINGSTANDARD SET CONTENT=@CONTENT,ISINDIVIDUALVETO=@ISINDIVIDUALVETO,SCORE=@SCORE,SCOREEXPLAIN=@SCOREEXPLAIN,SCOREUNITS=@SCOREUNITS,STANDARDINDEX=@STANDARDINDEX,VETOTYPE=@VETOTYPE WHERE STANDARDID=@STANDARDID AND STENCILID=@STENCILID";
                QueryParameterCollection pc = new QueryParameterCollection();
                pc.Add("@CONTENT", entity.Content);
                pc.Add("@ISINDIVIDUALVETO", entity.Isindividualveto);
                pc.Add("@SCORE", entity.Score);
                pc.Add("@SCOREEXPLAIN", entity.Scoreexplain);
                pc.Add("@SCOREUNITS", entity.Scoreunits);
                pc.Add("@STANDARDINDEX", entity.Standardindex);
                pc.Add("@VETOTYPE", entity.Vetotype);
                pc.Add("@STANDARDID", entity.Standardid);
                pc.Add("@STENCILID", entity.Stencilid);

                return data.ExecuteNonQuery(strSql, pc);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Removes the row matching both key parts and returns the affected count, which is 0 when
        /// nothing matches.
        /// </summary>
        public int Delete(string standardid, string stencilid)
        {
            try
            {
                string strSql = "DELETE FROM EMR_MARKINGSTANDARD WHERE STANDARDID=@STANDARDID AND STENCILID=@STENCILID";
                QueryParameterCollection pc = new QueryParameterCollection();
                pc.Add("@STANDARDID", standardid);
                pc.Add("@STENCILID", stencilid);
                return data.ExecuteNonQuery(strSql, pc);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public EntityList<EMRMarkingstandardData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// When isOrderBy is true, context becomes the ORDER BY text. Otherwise context replaces
        /// the whole SELECT. For example, (true, "STANDARDINDEX") yields the default SELECT
        /// followed by " ORDER BY STANDARDINDEX".
        /// </summary>
        public EntityList<EMRMarkingstandardData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
                return GetAll(context, null);
            else
                return GetAll(null, context);
        }

        /// <summary>
        /// Both strings are appended verbatim with no parameters. A custom sqlText replaces the
        /// default SELECT, and ORDER BY is still added after it. Any custom query must return all
        /// nine columns, because GetData reads each of them by name.
        /// </summary>
        public EntityList<EMRMarkingstandardData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<EMRMarkingstandardData> entities = new EntityList<EMRMarkingstandardData>();
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : (" ORDER BY " + orderBy);
                sqlText = string.IsNullOrEmpty(sqlText) ? ("SELECT CONTENT,ISINDIVIDUALVETO,SCORE,SCOREEXPLAIN,SCOREUNITS,STANDARDID,STANDARDINDEX,STENCILID,VETOTYPE FROM EMR_MARKINGSTANDARD" + orderBy) : (sqlText + orderBy);

                // The using block disposes the reader even when mapping a row throws.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EMRMarkingstandardData entity = GetData(reader);
                        entities.Add(entity);
                    }
                }

                return entities;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public EntityList<EMRMarkingstandardData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// Same routing as the bool GetAll overload, with whereClause always kept.
        /// </summary>
        public EntityList<EMRMarkingstandardData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
                return Get(whereClause, context, null);
            else
                return Get(whereClause, null, context);
        }

        /// <summary>
        /// The built text is sqlText, then " WHERE " plus whereClause, then " ORDER BY " plus
        /// orderBy. For example, ("STENCILID='5'", "STANDARDINDEX", null) gives "SELECT ... FROM
        /// EMR_MARKINGSTANDARD WHERE STENCILID='5' ORDER BY STANDARDINDEX". A custom sqlText must
        /// therefore end where a WHERE clause can legally follow.
        /// </summary>
        public EntityList<EMRMarkingstandardData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<EMRMarkingstandardData> entities = new EntityList<EMRMarkingstandardData>();
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : (" WHERE " + whereClause);
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : (" ORDER BY " + orderBy);
                sqlText = string.IsNullOrEmpty(sqlText) ? ("SELECT CONTENT,ISINDIVIDUALVETO,SCORE,SCOREEXPLAIN,SCOREUNITS,STANDARDID,STANDARDINDEX,STENCILID,VETOTYPE FROM EMR_MARKINGSTANDARD" + whereClause + orderBy) : (sqlText + whereClause + orderBy);

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EMRMarkingstandardData entity = GetData(reader);
                        entities.Add(entity);
                    }
                }

                return entities;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        public EMRMarkingstandardData GetByPrimaryKey(string standardid, string stencilid)
        {
            return GetByPrimaryKey(standardid, stencilid, null);
        }

        public EMRMarkingstandardData GetByPrimaryKey(string standardid, string stencilid, string sqlText)
        {
            try
            {
                EMRMarkingstandardData entity = null;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CONTENT,ISINDIVIDUALVETO,SCORE,SCOREEXPLAIN,SCOREUNITS,STANDARDID,STANDARDINDEX,STENCILID,VETOTYPE FROM EMR_MARKINGSTANDARD WHERE STANDARDID=@STANDARDID AND STENCILID=@STENCILID" : sqlText;
                QueryParameterCollection pc = new QueryParameterCollection();
                pc.Add("@STANDARDID", standardid);
                pc.Add("@STENCILID", stencilid);

                using (IDataReader reader = data.ExecuteReader(sqlText, pc))
                {
                    // Each row read replaces the previous one, so if the query returns several
                    // rows the last one is returned.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }

                return entity;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Comma-join on StencilID, so standards without a matching stencil row are left out.
        /// Results are ordered by PROJECTINDEX and then by StandardIndex.
        /// </summary>
        public EntityList<EMRMarkingstandardData> GetQualityAndMarking()
        {
            try
            {
                EntityList<EMRMarkingstandardData> entities = new EntityList<EMRMarkingstandardData>();
                string strSql = "select b.ProjectName,a.* from EMR_MarkingStandard as a,EMR_QualityGradingStencil as b where a.StencilID=b.StencilID  order by  PROJECTINDEX,StandardIndex";

                using (IDataReader reader = data.ExecuteReader(strSql))
                {
                    while (reader.Read())
                    {
                        // a.* supplies the nine columns GetData needs; ProjectName is an extra
                        // column and is copied separately.
                        EMRMarkingstandardData entity = GetData(reader);
                        if (reader["ProjectName"] != DBNull.Value)
                            entity.Projectname = reader["ProjectName"].ToString();                     
                        entities.Add(entity);
                    }
                }

                return entities;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns the next StandardIndex to use for the given stencil, which is the current
        /// maximum plus 1. For example, if the existing indexes are 1, 2 and 7, it returns 8.
        /// </summary>
        public int Max(string StencilID)
        {
            try
            {
                string strSql = "select max(StandardIndex) from EMR_MarkingStandard where StencilID=@StencilID";
                

                QueryParameterCollection pc = new QueryParameterCollection();
                pc.Add("@StencilID", StencilID);
                // When the stencil has no rows, MAX yields NULL, which comes back as DBNull and
                // converts to an empty string, so the first index is 1.
                if ((data.ExecuteScalar(strSql, pc)).ToString() == "")
                {
                    return 1;
                }
                else
                {
                    // The scalar query runs a second time, and that result is parsed and
                    // incremented.
                    return int.Parse((data.ExecuteScalar(strSql, pc)).ToString()) + 1;
                }
               
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }


        #endregion
    }
}
