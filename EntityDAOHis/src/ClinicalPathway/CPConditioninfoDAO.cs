/*
 * Maps CP_CONDITIONINFO rows, keyed on CONDITIONID alone, to CPConditioninfoData objects, and
 * offers DataSet queries that join conditions to clinical paths. Insert, Update, Delete and
 * DeletePath send parameterised statements through the injected IDataAccess. GetAll, Get and
 * GetByPrimaryKey assemble a SELECT, read it with a data reader and convert each row with GetData;
 * the bool and short overloads forward to the string versions. FindByOfficeInPath,
 * FindByByOperatorID and FindAll return raw DataSets instead of entities. Every method rethrows
 * any exception as a LogonException around the original.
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
    public class CPConditioninfoDAO
    {
        #region private member fields
		private IDataAccess data;
        #endregion

        #region Constructor
        public CPConditioninfoDAO(IDataAccess data)
        {
            this.data = data;
        }
        #endregion

        #region private method

        private CPConditioninfoData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Fills a new entity from the reader's current row and skips DBNull columns, so those
        /// properties keep their defaults. All five column names, including the spelling
        /// DECRIPTION, must be in the result set. The optional action sees the reader and the
        /// entity after the standard columns are copied and before AcceptChange runs.
        /// </summary>
        private CPConditioninfoData GetData(IDataReader reader, Action<IDataReader, CPConditioninfoData> action)
        {
            CPConditioninfoData entity = new CPConditioninfoData();
            
            if (reader["CLINICALPATHID"] != DBNull.Value)
            {
                entity.Clinicalpathid = reader["CLINICALPATHID"].ToString();
            }

            if (reader["CONDITIONID"] != DBNull.Value)
            {
                entity.Conditionid = reader["CONDITIONID"].ToString();
            }

            if (reader["CONDITIONNAME"] != DBNull.Value)
            {
                entity.Conditionname = reader["CONDITIONNAME"].ToString();
            }

            if (reader["DECRIPTION"] != DBNull.Value)
            {
                entity.Decription = reader["DECRIPTION"].ToString();
            }

            if (reader["ICDCODE"] != DBNull.Value)
            {
                entity.Icdcode = reader["ICDCODE"].ToString();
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
        
        public int Insert(CPConditioninfoData entity)
        {
            try
            {
                string sqlStr = "INSERT INTO CP_CONDITIONINFO (CLINICALPATHID,CONDITIONID,CONDITIONNAME,DECRIPTION,ICDCODE) VALUES (@CLINICALPATHID,@CONDITIONID,@CONDITIONNAME,@DECRIPTION,@ICDCODE)";

                QueryParameterCollection parameters = new QueryParameterCollection();
                
                parameters.Add("@CLINICALPATHID", entity.Clinicalpathid);
                parameters.Add("@CONDITIONID", entity.Conditionid);
                parameters.Add("@CONDITIONNAME", entity.Conditionname);
                parameters.Add("@DECRIPTION", entity.Decription);
                parameters.Add("@ICDCODE", entity.Icdcode);

                return data.ExecuteNonQuery(sqlStr, parameters);
            }
            catch (Exception ex)
            {
	    		throw new LogonException(ex.Message, ex);
            }
        }

        public int Update(CPConditioninfoData entity)
        {
            try
            {
                // Only CONDITIONID identifies the row, so CLINICALPATHID is among the rewritten
                // columns. Updating with a different path id moves the condition to that path.
                string sqlStr = "UPDATE CP_CONDITIONINFO SET CLINICALPATHID=@CLINICALPATHID,CONDITIONNAME=@CONDITIONNAME,DECRIPTION=@DECRIPTION,ICDCODE=@ICDCODE WHERE CONDITIONID=@CONDITIONID";

                QueryParameterCollection parameters = new QueryParameterCollection();
                
                parameters.Add("@CLINICALPATHID", entity.Clinicalpathid);
                parameters.Add("@CONDITIONNAME", entity.Conditionname);
                parameters.Add("@DECRIPTION", entity.Decription);
                parameters.Add("@ICDCODE", entity.Icdcode);
                parameters.Add("@CONDITIONID", entity.Conditionid);

                return data.ExecuteNonQuery(sqlStr, parameters);

            }
            catch (Exception ex)
            {
	    		throw new LogonException(ex.Message, ex);
            }
        }

        public int Delete(string conditionid)
        {
            try
            {
                // Matches on CONDITIONID alone, so it removes that condition whichever path it
                // belongs to.
                string sqlStr = "DELETE FROM CP_CONDITIONINFO WHERE CONDITIONID=@CONDITIONID";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@CONDITIONID", conditionid);

                return data.ExecuteNonQuery(sqlStr, parameters);
            }
            catch (Exception ex)
            {
	    		throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes every condition of one path at once, which Delete cannot do because it matches a
        /// single CONDITIONID.
        /// </summary>
        public int DeletePath(string clinicalpathid)
        {
            try
            {
                string sqlStr = "DELETE FROM CP_CONDITIONINFO WHERE CLINICALPATHID=@CLINICALPATHID";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@CLINICALPATHID", clinicalpathid);

                return data.ExecuteNonQuery(sqlStr, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<CPConditioninfoData> GetAll()
        {
            return GetAll(null, null);
        }

        public EntityList<CPConditioninfoData> GetAll(bool isOrderBy, string context)
        {
            // true treats context as the ORDER BY text, and false treats it as a complete SELECT
            // that replaces the default one.
            if (isOrderBy)
            {
                return GetAll(context, null);
            }

            return GetAll(null, context);
        }

        public EntityList<CPConditioninfoData> GetAll(string orderBy, string sqlText)
        {
            try
            {
				EntityList<CPConditioninfoData> entityList = new EntityList<CPConditioninfoData>();

                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy; 

                // orderBy is still appended to a replacement sqlText, and that query must return
                // the five columns GetData reads. For example, GetAll(true, "CONDITIONNAME") runs
                // the default SELECT plus " ORDER BY CONDITIONNAME".
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CLINICALPATHID,CONDITIONID,CONDITIONNAME,DECRIPTION,ICDCODE FROM CP_CONDITIONINFO" + orderBy : sqlText + orderBy;

                // The using block closes the reader even if GetData throws on a row, such as when
                // a replacement query lacks one of the five columns.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        CPConditioninfoData entity = GetData(reader);
                    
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
        /// A null or empty whereClause makes Get return the same rows as GetAll().
        /// </summary>
        public EntityList<CPConditioninfoData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        public EntityList<CPConditioninfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }

            return Get(whereClause, null, context);

        }

        public EntityList<CPConditioninfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
				EntityList<CPConditioninfoData> entityList = new EntityList<CPConditioninfoData>();

                // The fragments are added as written, WHERE first and then ORDER BY, not as
                // parameters. For example, Get("ICDCODE='X1'") yields the default SELECT plus "
                // WHERE ICDCODE='X1'". A custom sqlText must allow a WHERE to be appended.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;

                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CLINICALPATHID,CONDITIONID,CONDITIONNAME,DECRIPTION,ICDCODE FROM CP_CONDITIONINFO" + whereClause + orderBy : sqlText+ whereClause + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        CPConditioninfoData entity = GetData(reader);
                    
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

        public CPConditioninfoData GetByPrimaryKey(string conditionid)
        {
            return GetByPrimaryKey(conditionid, null);
        }

        public CPConditioninfoData GetByPrimaryKey(string conditionid, string sqlText)
        {
            try
            {
				CPConditioninfoData entity = null;

                // A replacement query still receives @CONDITIONID, so it is expected to filter on
                // that parameter.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CLINICALPATHID,CONDITIONID,CONDITIONNAME,DECRIPTION,ICDCODE FROM CP_CONDITIONINFO WHERE CONDITIONID=@CONDITIONID" : sqlText;

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@CONDITIONID", conditionid);

                using (IDataReader reader = data.ExecuteReader(sqlText,parameters))
                {
                    // The loop keeps the last row read, so the method returns null when no row
                    // matches and the last match when several do.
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
        /// 按科室查找PATH
        /// </summary>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public DataSet FindByOfficeInPath(string officeID, string ICD)
        {
            try
            {
                // Joins each condition to its path and keeps the rows where the path belongs to
                // the given office, the condition carries the given ICD code and the path has
                // ISENABLE = 1. It returns path id, office, path name, ICD code, condition name
                // and ISFORCEDPATH. The embedded line breaks are only whitespace to the database.
                string sqlStr = "select cp.CLINICALPATHID,OFFICEID,CLINICALPATHNAME,ICDCODE,CONDITIONNAME,ISFORCEDPATH from CP_CONDITIONINFO d,CP_CLINICALPATH cp\r\n                                where d.CLINICALPATHID = cp.CLINICALPATHID and OFFICEID = @OFFICEID and ICDCODE =@ICDCODE\r\n                                and cp.ISENABLE = 1";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@OFFICEID", officeID);
                parameters.Add("@ICDCODE", ICD);
                DataSet ds = data.ExecuteDataset(sqlStr,parameters);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindByByOperatorID(string operatorId)
        {
            try
            {
                // Walks from the operator's T_OFFICEATTACH rows to their offices, then to those
                // offices' paths and the conditions of those paths. DISTINCT keeps one row per
                // condition id, name and ICD code even when the joins reach the same condition
                // more than once, for instance through two attach rows.
                string sqlStr = @"select distinct CPCO.CONDITIONID,CPCO.CONDITIONNAME,CPCO.ICDCODE from  CP_CLINICALPATH CPCL inner join CP_CONDITIONINFO CPCO ON CPCL.CLINICALPATHID=CPCO.CLINICALPATHID inner join T_OFFICE T ON T.OFFICEID=CPCL.OFFICEID  inner join T_OFFICEATTACH TOH ON TOH.OFFICEID=T.OFFICEID where  TOH.OPERATORID=@OPERATORID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@OPERATORID", operatorId);
                DataSet ds = data.ExecuteDataset(sqlStr, parameters);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public DataSet FindAll()
        {
            try
            {
                // Unlike GetAll, this returns every column as a DataSet table and does not map
                // rows into entities.
                string sqlStr = @"select * from CP_CONDITIONINFO";
                DataSet ds = data.ExecuteDataset(sqlStr);
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

    }
}
