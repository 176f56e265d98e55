/*
 * Moves records of the N_ALLOTMENTCONTROL table, each with a user id and original and current
 * department and duty values, between the database and NAllotmentcontrolData entities, using the
 * IDataAccess object handed to the constructor. Insert, Update and Delete run parameterized
 * commands keyed on ALLOTMENTCONTROLID. The GetAll, Get and GetByPrimaryKey overloads build or
 * accept SELECT text, read it with a data reader and turn each row into an entity through GetData.
 * The remaining query methods return raw DataSets that join N_ALLOTMENTCONTROL with T_USERS and
 * T_OFFICE for lookups by staff code, user id, record id or office. Most methods rethrow failures
 * as a LogonException or a plain Exception that keeps the original as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
namespace EntityDAO.His.Nurse
{
    /// <summary>
    /// The data-access object passed in is the class's only state, and every command and query goes
    /// through it.
    /// </summary>
    public class NAllotmentcontrolDAO
    {
        #region Private method
        private IDataAccess data;
        /// <summary>
        /// The object is stored as given, with no null check, so a null argument shows up only as a
        /// NullReferenceException in the first method that queries.
        /// </summary>
        public NAllotmentcontrolDAO(IDataAccess data)
        {
            this.data = data;
        }
        private EntityData.His.Nurse.NAllotmentcontrolData GetData(IDataReader reader)
        {
            // Passes no callback, so only the ten standard columns are read.
            return this.GetData(reader, null);
        }
        /// <summary>
        /// A column is copied only when it isn't DBNull, so a NULL column leaves that property at
        /// the default of a new NAllotmentcontrolData. The reader must expose all ten column names,
        /// because the reader indexer throws on a name it lacks. For that reason, custom sqlText
        /// given to GetAll, Get or GetByPrimaryKey has to select every one of them.
        /// </summary>
        private EntityData.His.Nurse.NAllotmentcontrolData GetData(IDataReader reader, Action<IDataReader, EntityData.His.Nurse.NAllotmentcontrolData> action)
        {
            EntityData.His.Nurse.NAllotmentcontrolData o = new EntityData.His.Nurse.NAllotmentcontrolData();
            if (reader["ALLOTMENTCONTROLID"] != DBNull.Value) o.Allotmentcontrolid = reader["ALLOTMENTCONTROLID"].ToString();
            if (reader["CHANGEWAY"] != DBNull.Value) o.Changeway = reader["CHANGEWAY"].ToString();
            if (reader["NOWDEPARTMENT"] != DBNull.Value) o.Nowdepartment = reader["NOWDEPARTMENT"].ToString();
            if (reader["NOWDUTY"] != DBNull.Value) o.Nowduty = reader["NOWDUTY"].ToString();
            // OPERATORDATE is the only column not read as a string. Convert.ToDateTime returns a
            // DateTime value unchanged and parses a string value with the current culture.
            if (reader["OPERATORDATE"] != DBNull.Value) o.Operatordate = Convert.ToDateTime(reader["OPERATORDATE"]);
            if (reader["OPERATORID"] != DBNull.Value) o.Operatorid = reader["OPERATORID"].ToString();
            if (reader["ORIGINALDEPARTMENT"] != DBNull.Value) o.Originaldepartment = reader["ORIGINALDEPARTMENT"].ToString();
            if (reader["ORIGINALDUTY"] != DBNull.Value) o.Originalduty = reader["ORIGINALDUTY"].ToString();
            if (reader["REMARK"] != DBNull.Value) o.Remark = reader["REMARK"].ToString();
            if (reader["USERID"] != DBNull.Value) o.Userid = reader["USERID"].ToString();
            // The optional callback runs after the standard columns are copied, so it can read
            // extra columns of the same row or overwrite any of the values just set.
            if (action != null) action(reader, o);
            o.AcceptChange();
            return o;
        }
        #endregion
        #region Execute method
        /// <summary>
        /// Writes all ten columns, including ALLOTMENTCONTROLID, so the caller must supply the key.
        /// The result is the affected-row count from ExecuteNonQuery. Any exception raised while
        /// building the parameters or running the command reaches the caller as a LogonException
        /// that wraps the original.
        /// </summary>
        public int Insert(EntityData.His.Nurse.NAllotmentcontrolData entity)
        {
            try
            {
                string sqlText = @"INSERT INTO N_ALLOTMENTCONTROL (ALLOTMENTCONTROLID,CHANGEWAY,NOWDEPARTMENT,NOWDUTY,OPERATORDATE,OPERATORID,ORIGINALDEPARTMENT,ORIGINALDUTY,REMARK,USERID) VALUES (@ALLOTMENTCONTROLID,@CHANGEWAY,@NOWDEPARTMENT,@NOWDUTY,@OPERATORDATE,@OPERATORID,@ORIGINALDEPARTMENT,@ORIGINALDUTY,@REMARK,@USERID)";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@ALLOTMENTCONTROLID", entity.Allotmentcontrolid);
                parameters.Add("@CHANGEWAY", entity.Changeway);
                parameters.Add("@NOWDEPARTMENT", entity.Nowdepartment);
                parameters.Add("@NOWDUTY", entity.Nowduty);
                parameters.Add("@OPERATORDATE", entity.Operatordate);
                parameters.Add("@OPERATORID", entity.Operatorid);
                parameters.Add("@ORIGINALDEPARTMENT", entity.Originaldepartment);
                parameters.Add("@ORIGINALDUTY", entity.Originalduty);
                parameters.Add("@REMARK", entity.Remark);
                parameters.Add("@USERID", entity.Userid);

                return this.data.ExecuteNonQuery(sqlText, parameters);

            }
            catch (Exception ex) { throw new LogonException(ex.Message, ex); }
        }

        /// <summary>
        /// Overwrites every non-key column of the row whose ALLOTMENTCONTROLID matches, copying
        /// values straight from the entity, including properties the caller never set. It returns 0
        /// when no row has that id.
        /// </summary>
        public int Update(EntityData.His.Nurse.NAllotmentcontrolData entity)
        {
            try
            {
                string sqlText = @"UPDATE N_ALLOTMENTCONTROL SET CHANGEWAY=@CHANGEWAY,NOWDEPARTMENT=@NOWDEPARTMENT,NOWDUTY=@NOWDUTY,OPERATORDATE=@OPERATORDATE,OPERATORID=@OPERATORID,ORIGINALDEPARTMENT=@ORIGINALDEPARTMENT,ORIGINALDUTY=@ORIGINALDUTY,REMARK=@REMARK,USERID=@USERID WHERE ALLOTMENTCONTROLID=@ALLOTMENTCONTROLID";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@CHANGEWAY", entity.Changeway);
                parameters.Add("@NOWDEPARTMENT", entity.Nowdepartment);
                parameters.Add("@NOWDUTY", entity.Nowduty);
                parameters.Add("@OPERATORDATE", entity.Operatordate);
                parameters.Add("@OPERATORID", entity.Operatorid);
                parameters.Add("@ORIGINALDEPARTMENT", entity.Originaldepartment);
                parameters.Add("@ORIGINALDUTY", entity.Originalduty);
                parameters.Add("@REMARK", entity.Remark);
                parameters.Add("@USERID", entity.Userid);
                parameters.Add("@ALLOTMENTCONTROLID", entity.Allotmentcontrolid);

                return this.data.ExecuteNonQuery(sqlText, parameters);

            }
            catch (Exception ex) { throw new LogonException(ex.Message, ex); }
        }

        /// <summary>
        /// 按主键删除数据
        /// </summary>
        public int Delete(string allotmentcontrolid)
        {
            try
            {
                string sqlText = @"DELETE FROM N_ALLOTMENTCONTROL WHERE ALLOTMENTCONTROLID=@ALLOTMENTCONTROLID";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@ALLOTMENTCONTROLID", allotmentcontrolid);

                // Returns the number of rows removed, which is 0 when the id matches nothing.
                return this.data.ExecuteNonQuery(sqlText, parameters);

            }
            catch (Exception ex) { throw new LogonException(ex.Message, ex); }
        }
        /// <summary>
        /// 查询科室调配的信息
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet FindNurseIfro()
        {
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();
                // The inner join on USERID drops allotment records whose user is missing from
                // T_USERS. USERID is selected twice, once through N_ALLOTMENTCONTROL.* and once
                // from T_USERS. When a DataSet is filled with duplicate names, the second column
                // gets a numeric suffix, for example USERID1. Rows are sorted by
                // ALLOTMENTCONTROLID in descending order.
                sql = " SELECT N_ALLOTMENTCONTROL.*, T_USERS.USERID, T_USERS.CODENO,T_USERS.USERNAME,T_USERS.SEX,T_USERS.ROLE " +
                    " FROM N_ALLOTMENTCONTROL,T_USERS " +
                    " WHERE N_ALLOTMENTCONTROL.USERID =T_USERS.USERID ORDER BY ALLOTMENTCONTROLID DESC";
                data.ExecuteDataset(sql, ds, "TNINFRO");
                return ds;
            }
            catch (Exception ex) { throw new LogonException(ex.Message, ex); }
        }

        /// <summary>
        /// 根据职工号查询科室调配信息
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet getfiled(string codeno)
        {
            // Reads only T_USERS, so a user is found by staff code whether or not any allotment
            // record exists. An unknown code gives an empty T_USERS table rather than an error.
            // This method has no try/catch, so database errors reach the caller as thrown.
            string sql = string.Empty;
            DataSet ds = new DataSet();
            sql = "SELECT  T_USERS.USERID,T_USERS.CODENO,T_USERS.USERNAME, T_USERS.SEX,T_USERS.ROLE" +
       " FROM T_USERS WHERE CODENO =@CODENO";
            QueryParameterCollection parameters = new QueryParameterCollection(1);
            parameters.Add("@CODENO", codeno);
            data.ExecuteDataset(sql, parameters, ds, "T_USERS");
            return ds;
        }
        /// <summary>
        /// 根据职工编号查询身份号
        /// </summary>
        /// <param name="codeno">职工编号</param>
        /// <returns></returns>
        public DataSet GetID(string codeno)
        {
            try
            {
                string sql = string.Empty;
                // Joins through T_USERS to turn a staff code into allotment rows. A user with
                // several allotment records yields one row per record, and a user with none yields
                // an empty table named Table.
                sql = "SELECT ALLOTMENTCONTROLID,N_ALLOTMENTCONTROL.USERID  FROM T_USERS,N_ALLOTMENTCONTROL WHERE T_USERS.CODENO =@CODENO " +
                    "AND T_USERS.USERID =N_ALLOTMENTCONTROL.USERID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@CODENO", codeno);
                DataSet ds = new DataSet();
                data.ExecuteDataset(sql, parameters, ds, "Table");
                return ds;
            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err);
            }
        }

        /// <summary>
        /// 根据身份号查询科室调配信息
        /// </summary>
        /// <param name="userid">职工条码</param>
        /// <returns></returns>
        public DataSet GetUserID(string userid)
        {
            try
            {
                string sql = string.Empty;
                // Returns the same two columns as GetID but filters on USERID directly, so no
                // T_USERS row is needed for a record to be found.
                sql = "SELECT ALLOTMENTCONTROLID,N_ALLOTMENTCONTROL.USERID  FROM N_ALLOTMENTCONTROL WHERE  N_ALLOTMENTCONTROL.USERID=@USERID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@USERID", userid);
                DataSet ds = new DataSet();
                data.ExecuteDataset(sql, parameters, ds, "Table");
                return ds;
            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err);
            }
        }
        /// <summary>
        /// 根据条件查找出该职工的科室调配数据
        /// </summary>
        /// <param name="SysID">科室调配唯一标识</param>
        /// <returns>DataSet</returns>
        public DataSet GetFill(string SysID)
        {
            try
            {
                string sql = string.Empty;
                // T_OFFICE is joined only so that the user's OFFICEID must exist there, since none
                // of its columns are selected. A record whose user has no matching office
                // therefore returns nothing. As in FindNurseIfro, USERID appears twice in the
                // result.
                sql = @" SELECT N_ALLOTMENTCONTROL.*,T_USERS.USERID,T_USERS.CODENO,T_USERS.SPELLNO,T_USERS.CUSTOMNO,T_USERS.USERNAME, T_USERS.SEX,T_USERS.ROLE,T_USERS.BIRTHDAY,T_USERS.DUTY
                        FROM N_ALLOTMENTCONTROL,T_USERS,T_OFFICE WHERE N_ALLOTMENTCONTROL.USERID = T_USERS.USERID AND T_USERS.OFFICEID = T_OFFICE.OFFICEID AND ALLOTMENTCONTROLID =@ALLOTMENTCONTROLID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@ALLOTMENTCONTROLID", SysID);

                DataSet ds = new DataSet();
                data.ExecuteDataset(sql, parameters, ds, "Table");
                return ds;

            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err);
            }
        }

        /// <summary>
        /// 根据护理站得到该护理单元的所有护理人员
        /// </summary>
        public DataSet FindNurse(object officename)
        {
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();
                // Despite the parameter's name, it is compared with T_OFFICE.OFFICEID, so callers
                // pass an office id. Because it is typed object, it is handed to the parameter
                // collection unchanged. The result has one row per allotment record of each user
                // in that office, not one row per user.
                sql = "SELECT N_ALLOTMENTCONTROL.*, T_USERS.CODENO,T_USERS.USERNAME, T_USERS.SEX,T_USERS.ROLE " +
                " FROM N_ALLOTMENTCONTROL,T_USERS WHERE N_ALLOTMENTCONTROL.USERID =T_USERS.USERID AND T_USERS.OFFICEID IN " +
                " (SELECT OFFICEID FROM T_OFFICE WHERE OFFICEID  = @officename) ";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@officename", officename);

                data.ExecuteDataset(sql, parameters, ds, "T_NURSE");

                return ds;
            }
            catch (Exception ex) { throw new LogonException(ex.Message, ex); }
        }
        /// <summary>
        /// 根据护理站得到该护理单元的所有护理人员
        /// </summary>
        public DataSet FindNurseMX(string officename)
        {
            try
            {
                string sql = string.Empty;
                DataSet ds = new DataSet();
                // Differs from FindNurse only in matching T_OFFICE.DEPARTMENT. One department
                // value can cover several offices, and the allotment rows of users in all of them
                // are returned.
                sql = "SELECT N_ALLOTMENTCONTROL.*, T_USERS.CODENO,T_USERS.USERNAME, T_USERS.SEX,T_USERS.ROLE " +
                " FROM N_ALLOTMENTCONTROL,T_USERS WHERE N_ALLOTMENTCONTROL.USERID =T_USERS.USERID AND T_USERS.OFFICEID IN " +
                " (SELECT OFFICEID FROM T_OFFICE WHERE DEPARTMENT  = @officename) ";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@officename", officename);

                data.ExecuteDataset(sql, parameters, ds, "T_NURSE");

                return ds;
            }
            catch (Exception ex) { throw new LogonException(ex.Message, ex); }
        }

        /// <summary>
        /// 查询所有科室
        /// </summary>
        public DataSet FindALLOffice()
        {
            try
            {
                DataSet ds = new DataSet();
                string Sql = string.Empty;
                // No parameters and no table name are passed. Each office row carries only
                // SPELLNO, STROKENO and OFFICE.
                Sql = "SELECT SPELLNO,STROKENO,OFFICE FROM T_OFFICE";
                data.ExecuteDataset(Sql, ds);
                return ds;
            }
            catch (Exception err)
            {
                throw new Exception(err.Message, err);
            }
        }

        #endregion

        #region Get One
        /// <summary>
        /// 得到数据
        /// </summary>
        public EntityList<EntityData.His.Nurse.NAllotmentcontrolData> GetAll()
        {
            return this.GetAll(null, null);
        }

        /// <summary>
        /// 得到数据
        /// </summary>
        public EntityList<EntityData.His.Nurse.NAllotmentcontrolData> GetAll(bool isOrderBy, string context)
        {
            //根据bool 类型来确定传的参数是 order by 或者是 sql text
            if (isOrderBy) return this.GetAll(context, null);
            // For example, GetAll(true, "OPERATORDATE DESC") sorts the default query, while
            // GetAll(false, sql) runs sql with no ORDER BY added.
            return this.GetAll(null, context);
        }

        /// <summary>
        /// 得到数据
        /// </summary>
        /// <param name="orderBy">SELECT语句 ORDER BY 后的字符串, 如果为空返回所有记录</param>
        /// <param name="sqlText">返回数据用的 SELECT 语句, 如果为空则程序内部会自动创建</param>
        /// <returns>实体类</returns>
        public EntityList<EntityData.His.Nurse.NAllotmentcontrolData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.His.Nurse.NAllotmentcontrolData> list = new EntityList<EntityData.His.Nurse.NAllotmentcontrolData>();

                // A non-empty orderBy gets the keyword here, so "USERID" becomes " ORDER BY
                // USERID". It is appended to caller-supplied sqlText as well, so that text must
                // not end in its own ORDER BY.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // The default query inner-joins T_USERS and adds CODENO, USERNAME, SEX and ROLE,
                // which GetData does not read. It still selects all ten columns GetData needs, and
                // N_ALLOTMENTCONTROL.USERID comes back under the plain name USERID.
                sqlText = string.IsNullOrEmpty(sqlText) ?
                      "SELECT ALLOTMENTCONTROLID,N_ALLOTMENTCONTROL.USERID,T_USERS.CODENO,T_USERS.USERNAME, T_USERS.SEX,T_USERS.ROLE,ORIGINALDEPARTMENT,ORIGINALDUTY,NOWDEPARTMENT,NOWDUTY,CHANGEWAY,REMARK,OPERATORDATE,OPERATORID FROM N_ALLOTMENTCONTROL,T_USERS WHERE N_ALLOTMENTCONTROL.USERID =T_USERS.USERID" + orderBy :
                    sqlText + orderBy;

                // The SQL runs without parameters, exactly as built. The using block disposes the
                // reader even if GetData throws partway through; that exception then leaves
                // through the catch below as a LogonException.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EntityData.His.Nurse.NAllotmentcontrolData entity = this.GetData(reader);
                        list.Add(entity);
                    }
                }

                return list;
            }
            catch (Exception ex) { throw new LogonException(ex.Message, ex); }

        }

        #endregion

        #region Get List
        /// <summary>
        /// 得到数据
        /// </summary>
        public EntityList<EntityData.His.Nurse.NAllotmentcontrolData> Get(string whereClause)
        {
            // Passes null for both orderBy and sqlText, giving the default single-table query
            // filtered by whereClause and left unsorted. An empty whereClause returns every row.
            return this.Get(whereClause, null, null);
        }

        /// <summary>
        /// 得到数据
        /// </summary>
        /// <param name="orderBy">SELECT语句 ORDER BY 后的字符串, 如果为空返回所有记录</param>
        /// <param name="sqlText">返回数据用的 SELECT 语句, 如果为空则程序内部会自动创建</param>
        /// <returns>实体类列表</returns>
        public EntityList<EntityData.His.Nurse.NAllotmentcontrolData> Get(string whereClause, bool isOrderBy, string context)
        {
            //根据bool 类型来确定传的参数是 order by 或者是 sql text
            if (isOrderBy) return this.Get(whereClause, context, null);
            return this.Get(whereClause, null, context);
        }

        /// <summary>
        /// 得到数据
        /// </summary>
        /// <param name="whereClause">SELECT语句 WHERE 后的字符串</param>
        /// <param name="orderBy">SELECT语句 ORDER BY 后的字符串, 如果为空返回不排序</param>
        /// <param name="sqlText">返回数据用的 SELECT 语句, 如果为空则程序内部会自动创建</param>
        /// <returns>实体类列表</returns>
        public EntityList<EntityData.His.Nurse.NAllotmentcontrolData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.His.Nurse.NAllotmentcontrolData> list = new EntityList<EntityData.His.Nurse.NAllotmentcontrolData>();

                // whereClause is inserted verbatim after WHERE, so it must be a complete condition
                // with any literals already quoted by the caller. For example, Get("USERID='5'",
                // "OPERATORDATE", null) runs the default SELECT ... FROM N_ALLOTMENTCONTROL WHERE
                // USERID='5' ORDER BY OPERATORDATE. Custom sqlText is joined as sqlText + WHERE +
                // ORDER BY, so it must carry no WHERE of its own.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // The default reads only N_ALLOTMENTCONTROL. Unlike GetAll's default, it keeps
                // records whose user is absent from T_USERS, and whereClause can name columns
                // without table prefixes.
                sqlText = string.IsNullOrEmpty(sqlText) ?
                    "SELECT ALLOTMENTCONTROLID,CHANGEWAY,NOWDEPARTMENT,NOWDUTY,OPERATORDATE,OPERATORID,ORIGINALDEPARTMENT,ORIGINALDUTY,REMARK,USERID FROM N_ALLOTMENTCONTROL" + whereClause + orderBy :
                    sqlText + whereClause + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EntityData.His.Nurse.NAllotmentcontrolData entity = this.GetData(reader);
                        list.Add(entity);
                    }
                }

                return list;
            }
            catch (Exception ex) { throw new LogonException(ex.Message, ex); }

        }

        #endregion

        #region Get Entity
        /// <summary>
        /// 按主键得到数据
        /// </summary>
        public EntityData.His.Nurse.NAllotmentcontrolData GetByPrimaryKey(string allotmentcontrolid)
        {
            return this.GetByPrimaryKey(allotmentcontrolid, null);
        }

        /// <summary>
        /// 按主键得到数据
        /// </summary>
        /// <param name="sqlText">返回数据用的 SELECT 语句, 如果为空则程序内部会自动创建</param>
        public EntityData.His.Nurse.NAllotmentcontrolData GetByPrimaryKey(string allotmentcontrolid, string sqlText)
        {
            try
            {
                EntityData.His.Nurse.NAllotmentcontrolData entity = null;
                // A caller-supplied sqlText replaces the whole query. The @ALLOTMENTCONTROLID
                // parameter is added either way, so custom text should use it.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ALLOTMENTCONTROLID,CHANGEWAY,NOWDEPARTMENT,NOWDUTY,OPERATORDATE,OPERATORID,ORIGINALDEPARTMENT,ORIGINALDUTY,REMARK,USERID FROM N_ALLOTMENTCONTROL WHERE ALLOTMENTCONTROLID=@ALLOTMENTCONTROLID" : sqlText;

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@ALLOTMENTCONTROLID", allotmentcontrolid);
                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    // If several rows match, each one overwrites the last, and the final row read
                    // is returned. With no match, entity stays null, so callers must check for
                    // null before use.
                    while (reader.Read())
                    {
                        entity = this.GetData(reader);
                    }
                }

                return entity;
            }
            catch (Exception ex) { throw new LogonException(ex.Message, ex); }
        }
        #endregion
        #region Other
        #endregion
    }
}
