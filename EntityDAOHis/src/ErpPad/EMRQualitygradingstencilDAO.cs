/*
 * Maps rows of the EMR_QUALITYGRADINGSTENCIL table to EMRQualitygradingstencilData entities and
 * back, through the IDataAccess passed to the constructor. Writes bind every entity property as a
 * named parameter, while reads either use fixed SELECT text or assemble SQL from caller-supplied
 * WHERE, ORDER BY or full query strings. Every query row goes through GetData, so the seven
 * stencil columns must appear in any result set it reads, and GetCaseScore then adds
 * marking-standard columns from a join. Each public method wraps any failure in a LogonException
 * that carries the original message and the caught exception as its inner exception.
 */
namespace EntityDAO.His.ErpPad
{
    using System;
    using System.Data;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using SystemFramework.NewCommon;
    using EntityData.His.ErpPad;
    public class EMRQualitygradingstencilDAO
    {
        /// <summary>
        /// The only state the class holds; every query runs through this one access object, so all
        /// calls share whatever connection or transaction it manages.
        /// </summary>
        private IDataAccess data;
        public EMRQualitygradingstencilDAO(IDataAccess data)
        {
            this.data = data;
        }
        private EMRQualitygradingstencilData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }
        /// <summary>
        /// Reads all seven stencil columns by name, so any result set passed in must contain them
        /// or the indexer fails. A NULL column leaves its property at the default value. The
        /// optional action lets a caller fill extra properties from the same row, and it runs
        /// before AcceptChange so those values are included when AcceptChange is called.
        /// </summary>
        private EMRQualitygradingstencilData GetData(IDataReader reader, Action<IDataReader, EMRQualitygradingstencilData> action)
        {
            EMRQualitygradingstencilData entity = new EMRQualitygradingstencilData();
            if (reader["BASICREQUIREMENTS"] != DBNull.Value)
                entity.Basicrequirements = reader["BASICREQUIREMENTS"].ToString();
            if (reader["CREATETIME"] != DBNull.Value)
                entity.Createtime = Convert.ToDateTime(reader["CREATETIME"]);
            if (reader["CREATEUSER"] != DBNull.Value)
                entity.Createuser = reader["CREATEUSER"].ToString();
            if (reader["PROJECTINDEX"] != DBNull.Value)
                entity.Projectindex = Convert.ToInt32(reader["PROJECTINDEX"]);
            if (reader["PROJECTNAME"] != DBNull.Value)
                entity.Projectname = reader["PROJECTNAME"].ToString();
            if (reader["SCORE"] != DBNull.Value)
                entity.Score = Convert.ToDecimal(reader["SCORE"]);
            if (reader["STENCILID"] != DBNull.Value)
                entity.Stencilid = reader["STENCILID"].ToString();
            if (action != null)
                action(reader, entity);
            entity.AcceptChange();
            return entity;
        }
        /// <summary>
        /// Binds all seven properties, including STENCILID, which the caller must supply. The
        /// method returns whatever count ExecuteNonQuery reports.
        /// </summary>
        public int Insert(EMRQualitygradingstencilData entity)
        {
            try
            {
                string sqlText = "INSERT INTO EMR_QUALITYGRADINGSTENCIL (BASICREQUIREMENTS,CREATETIME,CREATEUSER,PROJECTINDEX,PROJECTNAME,SCORE,STENCILID) VALUES (@BASICREQUIREMENTS,@CREATETIME,@CREATEUSER,@PROJECTINDEX,@PROJECTNAME,@SCORE,@STENCILID)";
                QueryParameterCollection parameter = new QueryParameterCollection();
                parameter.Add("@BASICREQUIREMENTS", entity.Basicrequirements);
                parameter.Add("@CREATETIME", entity.Createtime);
                parameter.Add("@CREATEUSER", entity.Createuser);
                parameter.Add("@PROJECTINDEX", entity.Projectindex);
                parameter.Add("@PROJECTNAME", entity.Projectname);
                parameter.Add("@SCORE", entity.Score);
                parameter.Add("@STENCILID", entity.Stencilid);
                return data.ExecuteNonQuery(sqlText, parameter);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// STENCILID is used only in the WHERE clause and is never changed, so the entity's
        /// Stencilid picks the row and all six other columns are overwritten from the entity.
        /// </summary>
        public int Update(EMRQualitygradingstencilData entity)
        {
            try
            {
                string sqlText = "UPDATE EMR_QUALITYGRADINGSTENCIL SET BASICREQUIREMENTS=@BASICREQUIREMENTS,CREATETIME=@CREATETIME,CREATEUSER=@CREATEUSER,PROJECTINDEX=@PROJECTINDEX,PROJECTNAME=@PROJECTNAME,SCORE=@SCORE WHERE STENCILID=@STENCILID";
                QueryParameterCollection parameter = new QueryParameterCollection();
                parameter.Add("@BASICREQUIREMENTS", entity.Basicrequirements);
                parameter.Add("@CREATETIME", entity.Createtime);
                parameter.Add("@CREATEUSER", entity.Createuser);
                parameter.Add("@PROJECTINDEX", entity.Projectindex);
                parameter.Add("@PROJECTNAME", entity.Projectname);
                parameter.Add("@SCORE", entity.Score);
                parameter.Add("@STENCILID", entity.Stencilid);
                return data.ExecuteNonQuery(sqlText, parameter);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Removes rows by STENCILID alone; no other column is checked.
        /// </summary>
        public int Delete(string stencilid)
        {
            try
            {
                string sqlText = "DELETE FROM EMR_QUALITYGRADINGSTENCIL WHERE STENCILID=@STENCILID";
                QueryParameterCollection parameter = new QueryParameterCollection();
                parameter.Add("@STENCILID", stencilid);
                return data.ExecuteNonQuery(sqlText, parameter);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<EMRQualitygradingstencilData> GetAll()
        {
            return GetAll(null, null);
        }
        /// <summary>
        /// The flag decides how context is used: true makes it the ORDER BY expression, false makes
        /// it a full replacement SELECT. For example, GetAll(true, "PROJECTINDEX") runs the default
        /// SELECT followed by " ORDER BY PROJECTINDEX".
        /// </summary>
        public EntityList<EMRQualitygradingstencilData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
                return GetAll(context, null);
            else
                return GetAll(null, context);
        }
        /// <summary>
        /// orderBy must omit the ORDER BY keyword, which is prefixed here. A custom sqlText
        /// replaces the default SELECT entirely, but the ORDER BY is still appended to it, and its
        /// columns must still cover what GetData reads.
        /// </summary>
        public EntityList<EMRQualitygradingstencilData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<EMRQualitygradingstencilData> entityList = new EntityList<EMRQualitygradingstencilData>();
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT BASICREQUIREMENTS,CREATETIME,CREATEUSER,PROJECTINDEX,PROJECTNAME,SCORE,STENCILID FROM EMR_QUALITYGRADINGSTENCIL" + orderBy : sqlText + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText)) 
                {
                    while (reader.Read())
                    {
                        EMRQualitygradingstencilData entity = GetData(reader);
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
        /// whereClause is given without the WHERE keyword; an empty or null value returns every
        /// row.
        /// </summary>
        public EntityList<EMRQualitygradingstencilData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }
        public EntityList<EMRQualitygradingstencilData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
                return Get(whereClause, context, null);
            else
                return Get(whereClause, null, context);
        }
        /// <summary>
        /// Builds the SQL in the order select text, WHERE, ORDER BY. For example, Get("SCORE &gt;
        /// 5", "PROJECTINDEX", null) produces the default SELECT followed by " WHERE SCORE &gt; 5
        /// ORDER BY PROJECTINDEX". A custom sqlText gets the same suffixes appended, so it must end
        /// where a WHERE clause can follow.
        /// </summary>
        public EntityList<EMRQualitygradingstencilData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<EMRQualitygradingstencilData> entityList = new EntityList<EMRQualitygradingstencilData>();
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT BASICREQUIREMENTS,CREATETIME,CREATEUSER,PROJECTINDEX,PROJECTNAME,SCORE,STENCILID FROM EMR_QUALITYGRADINGSTENCIL" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText)) 
                {
                    while (reader.Read())
                    {
                        EMRQualitygradingstencilData entity = GetData(reader);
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
        public EMRQualitygradingstencilData GetByPrimaryKey(string stencilid)
        {
            return GetByPrimaryKey(stencilid, null);
        }
        public EMRQualitygradingstencilData GetByPrimaryKey(string stencilid, string sqlText)
        {
            try
            {
                EMRQualitygradingstencilData entity = null;
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT BASICREQUIREMENTS,CREATETIME,CREATEUSER,PROJECTINDEX,PROJECTNAME,SCORE,STENCILID FROM EMR_QUALITYGRADINGSTENCIL WHERE STENCILID=@STENCILID" : sqlText;
                QueryParameterCollection parameter = new QueryParameterCollection();
                parameter.Add("@STENCILID", stencilid);
                using (IDataReader reader = data.ExecuteReader(sqlText, parameter)) 
                {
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
        /// Returns the current row count plus one; with 7 rows in the table the result is 8. The
        /// scalar is parsed through its string form.
        /// </summary>
        public int Max()
        {
            try
            {
                string sqlText = "select Count(*) from EMR_QualityGradingStencil";
                var result = data.ExecuteScalar(sqlText);
                return int.Parse(result.ToString()) + 1;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Uses SELECT *, which still supplies the seven columns GetData needs. The name must match
        /// exactly. It returns null when nothing matches, and the last row read when several share
        /// the name.
        /// </summary>
        public EMRQualitygradingstencilData GetByProjectName(string projectName)
        {
            try
            {
                EMRQualitygradingstencilData entity = null;
                string sqlText = "select * from EMR_QualityGradingStencil where ProjectName=@ProjectName";
                QueryParameterCollection parmter = new QueryParameterCollection();
                parmter.Add("@ProjectName", projectName);
                using (IDataReader reader = data.ExecuteReader(sqlText, parmter))
                {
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
        /// Counts rows whose ProjectName equals the argument exactly; this returns 0 rather than
        /// null when there are none.
        /// </summary>
        public int GetCountByProjectName(string projectName)
        {
            try
            {
                string sqlText = "select count(*) from EMR_QualityGradingStencil where ProjectName=@ProjectName";
                QueryParameterCollection parmter = new QueryParameterCollection();
                parmter.Add("@ProjectName", projectName);
                var result = data.ExecuteScalar(sqlText, parmter);
                return int.Parse(result.ToString());
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Joins each marking-standard row (a) to its stencil (b) on StencilID, so a stencil
        /// appears once per standard and stencils with no standard are left out. The where text is
        /// appended right after the join condition, so it must begin with a connective such as "
        /// and ...", or be empty. Rows are sorted by PROJECTINDEX, then StandardIndex.
        /// </summary>
        public EntityList<EMRQualitygradingstencilData> GetCaseScore(string where)
        {
            try
            {
                EntityList<EMRQualitygradingstencilData> entityList = new EntityList<EMRQualitygradingstencilData>();
                // Both tables have SCORE and STENCILID columns. The SCORE1 and STENCILID1 aliases
                // give the marking-standard values their own names, so they can be read below
                // apart from the columns GetData uses.
                string sqlText = "select b.*,a.*,a.SCORE as SCORE1,a.STENCILID as STENCILID1 from EMR_MarkingStandard as a,EMR_QualityGradingStencil as b where a.StencilID=b.StencilID " + where + " order by PROJECTINDEX,StandardIndex";
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        // GetData fills the stencil fields first; the lines that follow add the
                        // standard's fields to the same entity, each skipped when NULL.
                        EMRQualitygradingstencilData entity = GetData(reader);
                        if (reader["CONTENT"] != DBNull.Value)
                            entity.Content = reader["CONTENT"].ToString();
                        if (reader["ISINDIVIDUALVETO"] != DBNull.Value)
                            entity.Isindividualveto = Convert.ToInt32(reader["ISINDIVIDUALVETO"]);
                        // Holds the marking standard's own score, kept in Scoremark, separate from
                        // the Score property that GetData set.
                        if (reader["SCORE1"] != DBNull.Value)
                            entity.Scoremark = Convert.ToDecimal(reader["SCORE1"]);
                        if (reader["SCOREEXPLAIN"] != DBNull.Value)
                            entity.Scoreexplain = reader["SCOREEXPLAIN"].ToString();
                        if (reader["SCOREUNITS"] != DBNull.Value)
                            entity.Scoreunits = reader["SCOREUNITS"].ToString();
                        if (reader["STANDARDID"] != DBNull.Value)
                            entity.Standardid = reader["STANDARDID"].ToString();
                        if (reader["STANDARDINDEX"] != DBNull.Value)
                            entity.Standardindex = Convert.ToInt32(reader["STANDARDINDEX"]);
                        if (reader["STENCILID1"] != DBNull.Value)
                            entity.Stencilidmark = reader["STENCILID1"].ToString();
                        if (reader["VETOTYPE"] != DBNull.Value)
                            entity.Vetotype = reader["VETOTYPE"].ToString();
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
    }
}
