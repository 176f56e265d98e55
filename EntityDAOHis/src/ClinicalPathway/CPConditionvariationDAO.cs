/*
 * Maps rows of CP_CONDITIONVARIATION to CPConditionvariationData objects, using the double
 * CONDITIONVARIATION column as the key. Every read goes through GetData, which copies the five
 * columns into an entity and skips DBNull values, so those properties keep their defaults. The
 * read overloads funnel into GetAll(orderBy, sqlText), Get(whereClause, orderBy, sqlText) and
 * GetByPrimaryKey(key, sqlText). These join caller text straight into the SQL, while the write
 * methods bind entity values as parameters. Every public method except the forwarding overloads
 * rethrows failures as LogonException.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.ClinicalPathway;

namespace EntityDAO.His.ClinicalPathway
{	

    public class CPConditionvariationDAO
    {
        /// <summary>
        /// Set only by the constructor and used by every query.
        /// </summary>
        private Sylatro.Data.IDataAccess data;
        public CPConditionvariationDAO(Sylatro.Data.IDataAccess data)
        {
            this.data = data;
        }

        
        /// <summary>
        /// Shorthand for mapping a row with no extra callback.
        /// </summary>
        private CPConditionvariationData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }


        /// <summary>
        /// The optional action runs after the five standard columns are copied, so it can read more
        /// columns from the same reader row or override values. AcceptChange is called last, after
        /// the action has run.
        /// </summary>
        private CPConditionvariationData GetData(IDataReader reader, Action<IDataReader, CPConditionvariationData> action)
        {
                CPConditionvariationData entity = new CPConditionvariationData();
            // Each column is read by name, so any custom sqlText must return all five of these
            // columns.
            if(reader["CONDITIONTYPE"]!=System.DBNull.Value)
			{
				entity.Conditiontype = reader["CONDITIONTYPE"].ToString();
            }
            if(reader["CONDITIONVARIATION"]!=System.DBNull.Value)
			{
				entity.Conditionvariation = (double)Convert.ToDouble(reader["CONDITIONVARIATION"]);
            }
            if(reader["PATIENTSCLINICALID"]!=System.DBNull.Value)
			{
				entity.Patientsclinicalid = (double)Convert.ToDouble(reader["PATIENTSCLINICALID"]);
            }
            if(reader["PATIENTSID"]!=System.DBNull.Value)
			{
				entity.Patientsid = reader["PATIENTSID"].ToString();
            }
            if(reader["VARIATIONREASON"]!=System.DBNull.Value)
			{
				entity.Variationreason = reader["VARIATIONREASON"].ToString();
            }

            if (null != action)
            {
                action(reader, entity);
            }
            entity.AcceptChange();
        return entity;
        }


        /// <summary>
        /// Returns the affected-row count from ExecuteNonQuery. The key value comes from the
        /// entity, so the caller must supply it.
        /// </summary>
        public int Insert(CPConditionvariationData entity)
        {
            try
            {
                string sql = "INSERT INTO CP_CONDITIONVARIATION (CONDITIONTYPE,CONDITIONVARIATION,PATIENTSCLINICALID,PATIENTSID,VARIATIONREASON) VALUES (@CONDITIONTYPE,@CONDITIONVARIATION,@PATIENTSCLINICALID,@PATIENTSID,@VARIATIONREASON)";
                #region parameters
                Sylatro.Data.QueryParameterCollection parameters = new Sylatro.Data.QueryParameterCollection();

                    parameters.Add("@CONDITIONTYPE",entity.Conditiontype);
                    parameters.Add("@CONDITIONVARIATION",entity.Conditionvariation);
                    parameters.Add("@PATIENTSCLINICALID",entity.Patientsclinicalid);
                    parameters.Add("@PATIENTSID",entity.Patientsid);
                    parameters.Add("@VARIATIONREASON",entity.Variationreason);

                #endregion
                return data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }

        }

        public int Update(CPConditionvariationData entity)
        {
            try
            {
                // CONDITIONVARIATION is only in the WHERE clause, so Update cannot change an
                // entity's key; it returns 0 when no row has that key.
                string sql = "UPDATE CP_CONDITIONVARIATION SET CONDITIONTYPE=@CONDITIONTYPE,PATIENTSCLINICALID=@PATIENTSCLINICALID,PATIENTSID=@PATIENTSID,VARIATIONREASON=@VARIATIONREASON WHERE CONDITIONVARIATION=@CONDITIONVARIATION";
                #region parameters
                Sylatro.Data.QueryParameterCollection parameters = new Sylatro.Data.QueryParameterCollection();

                    parameters.Add("@CONDITIONTYPE",entity.Conditiontype);
                    parameters.Add("@PATIENTSCLINICALID",entity.Patientsclinicalid);
                    parameters.Add("@PATIENTSID",entity.Patientsid);
                    parameters.Add("@VARIATIONREASON",entity.Variationreason);
                    parameters.Add("@CONDITIONVARIATION",entity.Conditionvariation);
                #endregion
                return data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// Returns the number of rows removed, which is 0 when none match.
        /// </summary>
        public int Delete(double conditionvariation)
        {
            try
            {
                string sql = "DELETE FROM CP_CONDITIONVARIATION WHERE CONDITIONVARIATION=@CONDITIONVARIATION";
                #region parameters
                Sylatro.Data.QueryParameterCollection parameters = new Sylatro.Data.QueryParameterCollection();

                    parameters.Add("@CONDITIONVARIATION",conditionvariation);
                #endregion
                return data.ExecuteNonQuery(sql, parameters);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }


        
        public EntityList<CPConditionvariationData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// When isOrderBy is true, context is used as ORDER BY text. Otherwise it replaces the
        /// whole default SELECT.
        /// </summary>
        public EntityList<CPConditionvariationData> GetAll(bool isOrderBy, string context)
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

        public EntityList<CPConditionvariationData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<CPConditionvariationData> entityList = new EntityList<CPConditionvariationData>();
                // For example, orderBy "PATIENTSID DESC" produces "SELECT ... FROM
                // CP_CONDITIONVARIATION ORDER BY PATIENTSID DESC". With both arguments empty, the
                // table is read unsorted.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CONDITIONTYPE,CONDITIONVARIATION,PATIENTSCLINICALID,PATIENTSID,VARIATIONREASON FROM CP_CONDITIONVARIATION" + orderBy : sqlText + orderBy;
                // The using block closes the reader even when mapping a row throws.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        CPConditionvariationData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }
            
                return entityList;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        #region Get
        public EntityList<CPConditionvariationData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// As in GetAll, isOrderBy decides whether context is ORDER BY text or a replacement
        /// SELECT.
        /// </summary>
        public EntityList<CPConditionvariationData> Get(string whereClause, bool isOrderBy, string context)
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

        public EntityList<CPConditionvariationData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<CPConditionvariationData> entityList = new EntityList<CPConditionvariationData>();
                // For example, whereClause "PATIENTSCLINICALID = 3" becomes " WHERE
                // PATIENTSCLINICALID = 3". A custom sqlText also gets this appended, so it must
                // not already end in its own WHERE or ORDER BY.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;

                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CONDITIONTYPE,CONDITIONVARIATION,PATIENTSCLINICALID,PATIENTSID,VARIATIONREASON FROM CP_CONDITIONVARIATION" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        CPConditionvariationData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }


                return entityList;
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }

        }
        #endregion
        #region GetByPrimaryKey
        public CPConditionvariationData GetByPrimaryKey(double conditionvariation)
        {
            return GetByPrimaryKey(conditionvariation, null);
        }
        
        public CPConditionvariationData GetByPrimaryKey(double conditionvariation, string sqlText)
        {
            try
            {
                // Stays null when no row matches, so callers must check for null.
                CPConditionvariationData entity = null;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CONDITIONTYPE,CONDITIONVARIATION,PATIENTSCLINICALID,PATIENTSID,VARIATIONREASON FROM CP_CONDITIONVARIATION WHERE CONDITIONVARIATION=@CONDITIONVARIATION" : sqlText;
                #region parameters

                Sylatro.Data.QueryParameterCollection parameters = new Sylatro.Data.QueryParameterCollection();


                    parameters.Add("@CONDITIONVARIATION",conditionvariation);

                #endregion
                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    // Each row read overwrites entity, so when several rows match, the last one
                    // read is returned.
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
        #endregion
    }
}
