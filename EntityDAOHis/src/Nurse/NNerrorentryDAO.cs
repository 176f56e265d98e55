/*
 * Maps rows of the N_NERRORENTRY table to NNerrorentryData entities and back, through the
 * IDataAccess object passed to the constructor and used by every method. Insert, Update and Delete
 * send parameterized statements. GetAll, Get and GetByPrimaryKey run a reader and turn each row
 * into an entity with the private GetData mapper. The DataSet queries join N_NERRORENTRY with
 * T_USERS and T_OFFICE to add user and office details. Failures are rethrown as LogonException by
 * the entity methods and as plain Exception by the DataSet queries, keeping the original as the
 * inner exception.
 */
#region using...
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.Framework;
using SystemFramework.NewCommon;

using EntityData.His.Nurse;
#endregion

namespace EntityDAO.His.Nurse
{
    /// <summary>
    /// 护理差错类
    /// </summary>
    public class NNerrorentryDAO
    {
        #region 属性/构造

        /// <summary>
        /// Every query in the class goes through this access object, so it must be set before any
        /// method is called.
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// The reference is stored without a null check, so a null argument only fails on the first
        /// query.
        /// </summary>
        public NNerrorentryDAO(IDataAccess data)
        {
            this.data = data;
        }

        #endregion

        #region private 对象填充

        /// <summary>
        /// Maps a row with no extra per-row step; the reader-based read methods all use this
        /// overload.
        /// </summary>
        private NNerrorentryData GetData(IDataReader reader)
        {
            return GetData(reader, null);
        }

        /// <summary>
        /// Reads the eleven N_NERRORENTRY columns by name, so any custom SELECT given to the read
        /// methods must return every one of them under these names.
        /// </summary>
        private NNerrorentryData GetData(IDataReader reader, Action<IDataReader, NNerrorentryData> action)
        {
            NNerrorentryData entity = new NNerrorentryData();

            // Each column is tested against DBNull before assignment, so a NULL column leaves that
            // property at its default instead of becoming an empty string.
            if (reader["BEDCODE"] != DBNull.Value)
            {
                entity.Bedcode = reader["BEDCODE"].ToString();
            }
            if (reader["DIAGNOSE"] != DBNull.Value)
            {
                entity.Diagnose = reader["DIAGNOSE"].ToString();
            }
            if (reader["ERRORENTRYID"] != DBNull.Value)
            {
                entity.Errorentryid = reader["ERRORENTRYID"].ToString();
            }
            if (reader["INCIDENT"] != DBNull.Value)
            {
                entity.Incident = reader["INCIDENT"].ToString();
            }
            if (reader["INHOSID"] != DBNull.Value)
            {
                entity.Inhosid = reader["INHOSID"].ToString();
            }
            // The two date columns go through Convert.ToDateTime; a non-null value that cannot be
            // converted throws and aborts the whole read.
            if (reader["ERRORDATE"] != DBNull.Value)
            {
                entity.ERRORDATE = Convert.ToDateTime(reader["ERRORDATE"]);
            }
            if (reader["OPERATORDATE"] != DBNull.Value)
            {
                entity.Operatordate = Convert.ToDateTime(reader["OPERATORDATE"]);
            }
            if (reader["OPERATORID"] != DBNull.Value)
            {
                entity.Operatorid = reader["OPERATORID"].ToString();
            }
            if (reader["PNAME"] != DBNull.Value)
            {
                entity.Pname = reader["PNAME"].ToString();
            }
            if (reader["PROCESSING"] != DBNull.Value)
            {
                entity.Processing = reader["PROCESSING"].ToString();
            }
            if (reader["USERID"] != DBNull.Value)
            {
                entity.Userid = reader["USERID"].ToString();
            }
            // The optional callback runs after the standard columns are set, so it can read
            // further columns or overwrite values already assigned.
            if (action != null)
            {
                action(reader, entity);
            }
            // AcceptChange is called last, after every assignment including any made by the
            // callback.
            entity.AcceptChange();
            return entity;
        }

        #endregion

        #region public Insert Update Delete

        /// <summary>
        /// Writes every column, including the key ERRORENTRYID, which must therefore be set on the
        /// entity by the caller; it returns whatever count ExecuteNonQuery reports.
        /// </summary>
        public int Insert(NNerrorentryData entity)
        {
            try
            {
                string strSql = @"INSERT INTO N_NERRORENTRY 
(
    BEDCODE,
    DIAGNOSE,
    ERRORENTRYID,
    INCIDENT,
    INHOSID,
    ERRORDATE,
    OPERATORDATE,
    OPERATORID,
    PNAME,
    PROCESSING,
    USERID
)
VALUES 
(
    @BEDCODE,
    @DIAGNOSE,
    @ERRORENTRYID,
    @INCIDENT,
    @INHOSID,
    @ERRORDATE,
    @OPERATORDATE,
    @OPERATORID,
    @PNAME,
    @PROCESSING,
    @USERID
)";
                // Parameter names must match the placeholders in the statement text exactly; the
                // entity's property values are passed as they are.
                QueryParameterCollection pc = new QueryParameterCollection();
                pc.Add("@BEDCODE", entity.Bedcode);
                pc.Add("@DIAGNOSE", entity.Diagnose);
                pc.Add("@ERRORENTRYID", entity.Errorentryid);
                pc.Add("@INCIDENT", entity.Incident);
                pc.Add("@INHOSID", entity.Inhosid);
                pc.Add("@ERRORDATE", entity.ERRORDATE);
                pc.Add("@OPERATORDATE", entity.Operatordate);
                pc.Add("@OPERATORID", entity.Operatorid);
                pc.Add("@PNAME", entity.Pname);
                pc.Add("@PROCESSING", entity.Processing);
                pc.Add("@USERID", entity.Userid);
                return this.data.ExecuteNonQuery(strSql, pc);
            }
            catch (Exception exp)
            {
                // The message is copied and the original exception kept as the inner exception, so
                // callers catch LogonException rather than a database exception.
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// ERRORENTRYID appears only in the WHERE clause, so this method can never change an
        /// entry's key; the other ten columns are all overwritten.
        /// </summary>
        public int Update(NNerrorentryData entity)
        {
            try
            {
                string strSql = @"UPDATE N_NERRORENTRY SET 
BEDCODE=@BEDCODE,
DIAGNOSE=@DIAGNOSE,
INCIDENT=@INCIDENT,
INHOSID=@INHOSID,
ERRORDATE=@ERRORDATE,
OPERATORDATE=@OPERATORDATE,
OPERATORID=@OPERATORID,
PNAME=@PNAME,
PROCESSING=@PROCESSING,
USERID=@USERID 
WHERE ERRORENTRYID=@ERRORENTRYID";
                QueryParameterCollection pc = new QueryParameterCollection();
                pc.Add("@BEDCODE", entity.Bedcode);
                pc.Add("@DIAGNOSE", entity.Diagnose);
                pc.Add("@INCIDENT", entity.Incident);
                pc.Add("@INHOSID", entity.Inhosid);
                pc.Add("@ERRORDATE", entity.ERRORDATE);
                pc.Add("@OPERATORDATE", entity.Operatordate);
                pc.Add("@OPERATORID", entity.Operatorid);
                pc.Add("@PNAME", entity.Pname);
                pc.Add("@PROCESSING", entity.Processing);
                pc.Add("@USERID", entity.Userid);
                // The key parameter is what selects the row; if no row has this id, nothing is
                // changed and no exception is raised here.
                pc.Add("@ERRORENTRYID", entity.Errorentryid);
                return this.data.ExecuteNonQuery(strSql, pc);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Removes the entry with the given id and returns the count from ExecuteNonQuery.
        /// </summary>
        public int Delete(string errorentryid)
        {
            try
            {
                string strSql = @"DELETE FROM N_NERRORENTRY WHERE ERRORENTRYID=@ERRORENTRYID";
                QueryParameterCollection pc = new QueryParameterCollection();
                pc.Add("@ERRORENTRYID", errorentryid);
                return this.data.ExecuteNonQuery(strSql, pc);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        #endregion

        #region 用以小组奖金分值计算 填充数据
        /// <summary>
        /// Looks up the user whose CODENO matches, together with the name of that user's office,
        /// and loads the result into a table named T_USERS.
        /// </summary>
        public DataSet GetDataFill(string codeno)
        {
            try
            {
                string strSql = string.Empty;
                DataSet returnValue = new DataSet();

                strSql = @"SELECT  T_USERS.USERID,T_USERS.CODENO,T_USERS.USERNAME,T_USERS.ROLE,T_OFFICE.OFFICE " +
                         @"FROM T_USERS,T_OFFICE WHERE T_USERS.CODENO =@CODENO " +
                         @"AND T_USERS.OFFICEID =T_OFFICE.OFFICEID";
                QueryParameterCollection pc = new QueryParameterCollection();
                // A null code number is sent as an empty string, so the parameter is never null.
                pc.Add("@CODENO", codeno ?? string.Empty);

               this.data.ExecuteDataset(strSql, pc, returnValue, "T_USERS");
               return returnValue;
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message, exp);
            }
        }

        #endregion

        /// <summary>
        /// Lists the error entry ids recorded against the user with the given code number by
        /// joining T_USERS to N_NERRORENTRY on USERID; the result table is named Table.
        /// </summary>
        public DataSet GetID(string codeno)
        {
            try
            {
                string strSql = string.Empty;

                strSql = @"SELECT ERRORENTRYID,N_NERRORENTRY.USERID FROM T_USERS,N_NERRORENTRY WHERE T_USERS.CODENO =@CODENO " +
                         @"AND T_USERS.USERID =N_NERRORENTRY.USERID";
                QueryParameterCollection pc = new QueryParameterCollection();
                pc.Add("@CODENO", codeno ?? string.Empty);
                DataSet returnValue = new DataSet();
                this.data.ExecuteDataset(strSql, pc, returnValue, "Table");
                return returnValue;
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message, exp);
            }
        }



        /// <summary>
        /// 按用户ID查询差错记录ID
        /// </summary>
        /// <param name="userid"></param>
        /// <returns></returns>
        public DataSet GetUserID(string userid)
        {
            try
            {
                string strSql = string.Empty;

                // Unlike GetID this filters N_NERRORENTRY by USERID directly, without going
                // through T_USERS.
                strSql = @"SELECT ERRORENTRYID,N_NERRORENTRY.USERID FROM N_NERRORENTRY WHERE " +
                         @" N_NERRORENTRY.USERID=@USERID";
                QueryParameterCollection pc = new QueryParameterCollection();
                pc.Add("@USERID", userid ?? string.Empty);
                DataSet returnValue = new DataSet();
                this.data.ExecuteDataset(strSql, pc, returnValue, "Table");
                return returnValue;
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message, exp);
            }
        }

        #region 恢复填充数据 用以小组奖金分值计算 下层修改填充数据
        /// <summary>
        /// Returns one entry, selected by ERRORENTRYID, with all its columns plus the linked user's
        /// details and office name; because these are inner joins, an entry whose user or office
        /// row is missing yields an empty table.
        /// </summary>
        public DataSet GetFill(string SysID)
        {
            try
            {
                string strSql = string.Empty;

                strSql = @"SELECT N_NERRORENTRY.*,T_USERS.USERID,T_USERS.CODENO,T_USERS.SPELLNO,T_USERS.CUSTOMNO,T_USERS.USERNAME, T_USERS.SEX,T_USERS.ROLE,T_USERS.BIRTHDAY,T_OFFICE.OFFICE,T_USERS.DUTY " +
                         @" FROM N_NERRORENTRY,T_USERS,T_OFFICE WHERE N_NERRORENTRY.USERID = T_USERS.USERID AND T_USERS.OFFICEID =T_OFFICE.OFFICEID " +
                         @"AND ERRORENTRYID =@ERRORENTRYID";
                QueryParameterCollection pc = new QueryParameterCollection();
                pc.Add("@ERRORENTRYID", SysID ?? string.Empty);
                DataSet returnValue = new DataSet();
                this.data.ExecuteDataset(strSql, pc, returnValue, "Table");
                return returnValue;
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message, exp);
            }
        }
        #endregion

        /// <summary>
        /// Returns every entry joined to its user's code, name, role and office, sorted by
        /// ERRORENTRYID in descending order; entries whose user or office has no matching row are
        /// left out.
        /// </summary>
        public DataSet GetData()
        {
            try
            {
                string strSql = string.Empty;
                DataSet returnValue = new DataSet();

                strSql = @"SELECT N_NERRORENTRY.*,T_USERS.CODENO,T_USERS.USERNAME, T_USERS.ROLE,T_OFFICE.OFFICE FROM N_NERRORENTRY,T_USERS,T_OFFICE " +
                         @"WHERE N_NERRORENTRY.USERID = T_USERS.USERID AND T_USERS.OFFICEID =T_OFFICE.OFFICEID ORDER BY ERRORENTRYID DESC";
                // This query takes no parameters, so the overload without a parameter collection
                // is used; results land in a table named TNINFRO.
                this.data.ExecuteDataset(strSql, returnValue, "TNINFRO");
                return returnValue;

            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message, exp);
            }
        }

        #region ReadAll

        /// <summary>
        /// Reads every row of N_NERRORENTRY with the default column list and no ordering.
        /// </summary>
        public EntityList<NNerrorentryData> GetAll()
        {
            return GetAll(null, null);
        }

        /// <summary>
        /// The single string is used as ORDER BY text when isOrderBy is true and otherwise as a
        /// full replacement SELECT.
        /// </summary>
        public EntityList<NNerrorentryData> GetAll(bool isOrderBy, string context)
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

        /// <summary>
        /// Either argument may be null or empty; the orderBy text, when present, is appended after
        /// the default or supplied SELECT.
        /// </summary>
        public EntityList<NNerrorentryData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<NNerrorentryData> entityList = new EntityList<NNerrorentryData>();

                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : (" ORDER BY " + orderBy);
                // For example orderBy "ERRORDATE DESC" with no sqlText yields the default SELECT
                // ending in " ORDER BY ERRORDATE DESC"; both pieces are concatenated into the
                // statement as given.
                sqlText = string.IsNullOrEmpty(sqlText) ? ("SELECT " +
                    "BEDCODE,DIAGNOSE,ERRORENTRYID,INCIDENT,INHOSID,ERRORDATE,OPERATORDATE,OPERATORID,PNAME,PROCESSING,USERID FROM N_NERRORENTRY" + orderBy) : (sqlText + orderBy);

                // The using block disposes the reader even when mapping a row throws.
                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        NNerrorentryData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }

                return entityList;
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        #endregion

        #region Read

        /// <summary>
        /// Reads the rows matching a caller-written WHERE condition, passed without the WHERE
        /// keyword.
        /// </summary>
        public EntityList<NNerrorentryData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// As with GetAll, the context string becomes ORDER BY text or a replacement SELECT
        /// depending on the flag.
        /// </summary>
        public EntityList<NNerrorentryData> Get(string whereClause, bool isOrderBy, string context)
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

        public EntityList<NNerrorentryData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<NNerrorentryData> entityList = new EntityList<NNerrorentryData>();
                // A whereClause of "USERID='1'" becomes " WHERE USERID='1'"; an empty one adds
                // nothing, so all rows are returned.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : (" WHERE " + whereClause);
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : (" ORDER BY " + orderBy);
                // With a custom sqlText, the WHERE and ORDER BY pieces are appended to it in that
                // order, so the supplied text must not already end in either clause.
                sqlText = string.IsNullOrEmpty(sqlText) ? ("SELECT " +
                    "BEDCODE,DIAGNOSE,ERRORENTRYID,INCIDENT,INHOSID,ERRORDATE,OPERATORDATE,OPERATORID,PNAME,PROCESSING,USERID FROM N_NERRORENTRY" + whereClause + orderBy) : (sqlText + whereClause + orderBy);

                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        NNerrorentryData entity = GetData(reader);
                        entityList.Add(entity);
                    }
                }

                return entityList;
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        #endregion

        #region ReadByPK
        /// <summary>
        /// Loads the entry with the given id using the default SELECT.
        /// </summary>
        public NNerrorentryData GetByPrimaryKey(string errorentryid)
        {
            return GetByPrimaryKey(errorentryid, null);
        }

        public NNerrorentryData GetByPrimaryKey(string errorentryid, string sqlText)
        {
            try
            {
                NNerrorentryData entity = null;
                sqlText = string.IsNullOrEmpty(sqlText) ? ("SELECT " +
                    "BEDCODE,DIAGNOSE,ERRORENTRYID,INCIDENT,INHOSID,ERRORDATE,OPERATORDATE,OPERATORID,PNAME,PROCESSING,USERID FROM N_NERRORENTRY WHERE ERRORENTRYID=@ERRORENTRYID") : sqlText;

                QueryParameterCollection pc = new QueryParameterCollection();
                pc.Add("@ERRORENTRYID", errorentryid);

                using (IDataReader reader = this.data.ExecuteReader(sqlText, pc))
                {
                    // Every returned row is mapped in turn and each one replaces the previous, so
                    // when several rows match, the last one read is kept.
                    while (reader.Read())
                    {
                        entity = GetData(reader);
                    }
                }
                // Null is returned when no row matches.
                return entity;
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        #endregion
    }
}
