/*
 * Reads and writes nurse comprehensive assessment rows in N_COMPREHENSIVEASSESSMENT through one
 * injected IDataAccess, in two styles: typed entity methods and DataSet queries that join T_USERS
 * and T_OFFICE for display. Every entity read goes through the private GetData(reader, action)
 * mapper, which copies the fifteen table columns by name into NComprehensiveassessmentData, so any
 * SQL fed to those readers must return each of these columns. The write methods bind entity values
 * as named parameters and return the affected row count from ExecuteNonQuery. Most methods rethrow
 * failures as LogonException with the original as inner exception; several DataSet queries wrap
 * them in a plain Exception instead.
 */
using System;
using Sylatro.Data;
using System.Data;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using EntityData.His.Nurse;
namespace EntityDAO.His.Nurse
{
    /// <summary>
    /// DAO类:NComprehensiveassessmentDAO
    /// </summary>
    public class NComprehensiveassessmentDAO
    {
        /// <summary>
        /// 数据访问接口
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="data">IDataAccess</param>
        public NComprehensiveassessmentDAO(IDataAccess data)
        {
            // Stored as given with no null check; every query and command below runs through this
            // one object.
            this.data = data;
        }
        /// <summary>
        /// 获取所有字段信息
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <returns>NComprehensiveassessmentData</returns>
        private NComprehensiveassessmentData GetData(IDataReader reader)
        {

            // A null action means only the fifteen table columns are mapped; GetAll, Get and
            // GetByPrimaryKey all read rows through this overload.
            return this.GetData(reader, null);


        }
        /// <summary>
        /// 自定义获取记录实体对象
        /// </summary>
        /// <param name="reader">IDataReader</param>
        /// <param name="action">返回实体对象后执行的方法</param>
        /// <returns>NComprehensiveassessmentData</returns>
        private NComprehensiveassessmentData GetData(IDataReader reader, Action<IDataReader, NComprehensiveassessmentData> action)
        {
            // A fresh entity is built per row, so a column holding DBNull leaves its property at
            // whatever default the entity type gives it.
            NComprehensiveassessmentData entity = new NComprehensiveassessmentData();
            // Each column is looked up by name, so the reader must contain all fifteen columns
            // even for a custom query; a missing name makes the indexer throw, and the callers
            // rewrap that as LogonException.
            if (reader["ASSESSMENTMONTH"] != DBNull.Value)
            {
                // Month and year go through Convert.ToInt32, so a fractional value such as 3.6 is
                // rounded to 4, not truncated.
                entity.Assessmentmonth = Convert.ToInt32(reader["ASSESSMENTMONTH"]);
            }
            if (reader["ASSESSMENTYEAR"] != DBNull.Value)
            {
                entity.Assessmentyear = Convert.ToInt32(reader["ASSESSMENTYEAR"]);
            }
            if (reader["ATTENDANCEDAYS"] != DBNull.Value)
            {
                // Day counts and scores from here on are read as double, so integer and decimal
                // columns both convert.
                entity.Attendancedays = Convert.ToDouble(reader["ATTENDANCEDAYS"]);
            }
            if (reader["COMPREHENSIVEASSESSMENTID"] != DBNull.Value)
            {
                // The ID is kept as text via ToString, whatever the column's database type is.
                entity.Comprehensiveassessmentid = reader["COMPREHENSIVEASSESSMENTID"].ToString();
            }
            if (reader["NERRORACCIDENT"] != DBNull.Value)
            {
                entity.Nerroraccident = Convert.ToDouble(reader["NERRORACCIDENT"]);
            }
            if (reader["NIGHTSHIFTDAYS"] != DBNull.Value)
            {
                entity.Nightshiftdays = Convert.ToDouble(reader["NIGHTSHIFTDAYS"]);
            }
            if (reader["OPERATE"] != DBNull.Value)
            {
                entity.Operate = Convert.ToDouble(reader["OPERATE"]);
            }
            if (reader["OPERATORDATE"] != DBNull.Value)
            {
                // Convert.ToDateTime accepts a DateTime value or a parseable string; any other
                // type throws.
                entity.Operatordate = Convert.ToDateTime(reader["OPERATORDATE"]);
            }
            if (reader["OPERATORID"] != DBNull.Value)
            {
                entity.Operatorid = reader["OPERATORID"].ToString();
            }
            if (reader["PEACETIMEWORKPERFORMANCE"] != DBNull.Value)
            {
                entity.Peacetimeworkperformance = Convert.ToDouble(reader["PEACETIMEWORKPERFORMANCE"]);
            }
            if (reader["POSTQUALITYASSESSMENT"] != DBNull.Value)
            {
                entity.Postqualityassessment = Convert.ToDouble(reader["POSTQUALITYASSESSMENT"]);
            }
            if (reader["QUESTIONSTIMES"] != DBNull.Value)
            {
                entity.Questionstimes = Convert.ToDouble(reader["QUESTIONSTIMES"]);
            }
            if (reader["THEORY"] != DBNull.Value)
            {
                entity.Theory = Convert.ToDouble(reader["THEORY"]);
            }
            if (reader["TOTAL"] != DBNull.Value)
            {
                entity.Total = Convert.ToDouble(reader["TOTAL"]);
            }
            if (reader["USERID"] != DBNull.Value)
            {
                entity.Userid = reader["USERID"].ToString();
            }
            // The optional callback runs after all standard columns are set, so it can read extra
            // columns from the same reader row or replace mapped values.
            if (action != null)
            {
                action(reader, entity);
            }
            // AcceptChange is called only after the callback, so whatever the callback assigns is
            // already on the entity at this point.
            entity.AcceptChange();
            return entity;

        }
        /// <summary>
        /// 插入SQL
        /// </summary>
        /// <param name="entity">NComprehensiveassessmentData</param>
        /// <returns>int</returns>
        public int Insert(NComprehensiveassessmentData entity)
        {
            try
            {
                // All fifteen columns are written, including COMPREHENSIVEASSESSMENTID, which is
                // not generated here; the caller must fill it in before calling, since Update,
                // Delete and GetByPrimaryKey find rows by it.
                string strSql =  @"INSERT INTO N_COMPREHENSIVEASSESSMENT (ASSESSMENTMONTH,ASSESSMENTYEAR,ATTENDANCEDAYS,COMPREHENSIVEASSESSMENTID,NERRORACCIDENT,NIGHTSHIFTDAYS,OPERATE,OPERATORDATE,OPERATORID,PEACETIMEWORKPERFORMANCE,POSTQUALITYASSESSMENT,QUESTIONSTIMES,THEORY,TOTAL,USERID) VALUES (@ASSESSMENTMONTH,@ASSESSMENTYEAR,@ATTENDANCEDAYS,@COMPREHENSIVEASSESSMENTID,@NERRORACCIDENT,@NIGHTSHIFTDAYS,@OPERATE,@OPERATORDATE,@OPERATORID,@PEACETIMEWORKPERFORMANCE,@POSTQUALITYASSESSMENT,@QUESTIONSTIMES,@THEORY,@TOTAL,@USERID)";
                QueryParameterCollection parameters = new QueryParameterCollection();
                // One named parameter per placeholder; values travel as parameters rather than
                // being spliced into the SQL text.
                parameters.Add("@ASSESSMENTMONTH", entity.Assessmentmonth);
                parameters.Add("@ASSESSMENTYEAR", entity.Assessmentyear);
                parameters.Add("@ATTENDANCEDAYS", entity.Attendancedays);
                parameters.Add("@COMPREHENSIVEASSESSMENTID", entity.Comprehensiveassessmentid);
                parameters.Add("@NERRORACCIDENT", entity.Nerroraccident);
                parameters.Add("@NIGHTSHIFTDAYS", entity.Nightshiftdays);
                parameters.Add("@OPERATE", entity.Operate);
                parameters.Add("@OPERATORDATE", entity.Operatordate);
                parameters.Add("@OPERATORID", entity.Operatorid);
                parameters.Add("@PEACETIMEWORKPERFORMANCE", entity.Peacetimeworkperformance);
                parameters.Add("@POSTQUALITYASSESSMENT", entity.Postqualityassessment);
                parameters.Add("@QUESTIONSTIMES", entity.Questionstimes);
                parameters.Add("@THEORY", entity.Theory);
                parameters.Add("@TOTAL", entity.Total);
                parameters.Add("@USERID", entity.Userid);
                // Returns the affected row count reported by the data layer, 1 for a single
                // inserted row.
                return data.ExecuteNonQuery(strSql, parameters);
            }
            catch (Exception ex)
            {
                // Any failure, for example a duplicate key, surfaces as LogonException carrying
                // the original message and the original exception as inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 更新SQL
        /// </summary>
        /// <param name="entity">NComprehensiveassessmentData</param>
        /// <returns>int</returns>
        public int Update(NComprehensiveassessmentData entity)
        {
            try
            {               
                // Every column except the ID is overwritten from the entity, so a property left
                // unset writes its default over the stored value; the ID only selects the row.
                string strSql = @"UPDATE N_COMPREHENSIVEASSESSMENT SET ASSESSMENTMONTH=@ASSESSMENTMONTH,ASSESSMENTYEAR=@ASSESSMENTYEAR,ATTENDANCEDAYS=@ATTENDANCEDAYS,NERRORACCIDENT=@NERRORACCIDENT,NIGHTSHIFTDAYS=@NIGHTSHIFTDAYS,OPERATE=@OPERATE,OPERATORDATE=@OPERATORDATE,OPERATORID=@OPERATORID,PEACETIMEWORKPERFORMANCE=@PEACETIMEWORKPERFORMANCE,POSTQUALITYASSESSMENT=@POSTQUALITYASSESSMENT,QUESTIONSTIMES=@QUESTIONSTIMES,THEORY=@THEORY,TOTAL=@TOTAL,USERID=@USERID WHERE COMPREHENSIVEASSESSMENTID=@COMPREHENSIVEASSESSMENTID";
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@ASSESSMENTMONTH", entity.Assessmentmonth);
                parameters.Add("@ASSESSMENTYEAR", entity.Assessmentyear);
                parameters.Add("@ATTENDANCEDAYS", entity.Attendancedays);
                parameters.Add("@NERRORACCIDENT", entity.Nerroraccident);
                parameters.Add("@NIGHTSHIFTDAYS", entity.Nightshiftdays);
                parameters.Add("@OPERATE", entity.Operate);
                parameters.Add("@OPERATORDATE", entity.Operatordate);
                parameters.Add("@OPERATORID", entity.Operatorid);
                parameters.Add("@PEACETIMEWORKPERFORMANCE", entity.Peacetimeworkperformance);
                parameters.Add("@POSTQUALITYASSESSMENT", entity.Postqualityassessment);
                parameters.Add("@QUESTIONSTIMES", entity.Questionstimes);
                parameters.Add("@THEORY", entity.Theory);
                parameters.Add("@TOTAL", entity.Total);
                parameters.Add("@USERID", entity.Userid);
                // The ID feeds only the WHERE clause; if no row has that ID nothing changes and
                // the method returns 0 instead of throwing.
                parameters.Add("@COMPREHENSIVEASSESSMENTID", entity.Comprehensiveassessmentid);
                return data.ExecuteNonQuery(strSql, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);

            }

        }
        /// <summary>
        /// 删除SQL
        /// </summary>
        /// <param name="comprehensiveassessmentid">System.String</param>
        /// <returns>int</returns>
        public int Delete(string comprehensiveassessmentid)
        {
            try
            {
                // Removes the row with the given ID; returns 0, not an error, when no row matches.
                string strSql = "DELETE FROM N_COMPREHENSIVEASSESSMENT WHERE COMPREHENSIVEASSESSMENTID=@COMPREHENSIVEASSESSMENTID";
                QueryParameterCollection parameters = new QueryParameterCollection();

                parameters.Add("@COMPREHENSIVEASSESSMENTID", (string)comprehensiveassessmentid);
                return data.ExecuteNonQuery(strSql, parameters);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetDataFill(string codeno)
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                // Looks up one user by CODENO and joins the office through OFFICEID; the join is
                // written in the WHERE clause, so a user whose OFFICEID has no T_OFFICE row
                // returns nothing.
                strSql = "SELECT  T_USERS.USERID,T_USERS.CODENO,T_USERS.USERNAME,T_OFFICE.OFFICE "
                            + "FROM T_USERS,T_OFFICE "
                            + "WHERE T_USERS.CODENO =@codeno "
                            + "AND T_USERS.OFFICEID =T_OFFICE.OFFICEID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@codeno", codeno);
                // The result lands in a table named T_USERS inside the returned DataSet, and
                // callers must read it by that name.
                data.ExecuteDataset(strSql, parameters, ds, "T_USERS");

                return ds;
            }
            catch (Exception ex)
            {
                // Wrapped in a plain Exception here, not LogonException like the entity methods.
                throw new System.Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetID(string codeno)
        {
            try
            {
                string strSql = string.Empty;
                // Returns one row per assessment belonging to the user with the given CODENO; a
                // user with no assessments yields an empty table.
                strSql = "SELECT COMPREHENSIVEASSESSMENTID,N_COMPREHENSIVEASSESSMENT.USERID FROM T_USERS,N_COMPREHENSIVEASSESSMENT WHERE T_USERS.CODENO =@codeno " + "AND T_USERS.USERID =N_COMPREHENSIVEASSESSMENT.USERID";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@codeno", codeno);
                DataSet ds = new DataSet();
                // Filled into a table named Table, the same name used by GetUserID and GetFill.
                data.ExecuteDataset(strSql, parameters, ds, "Table");

                return ds;
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据USERID获取记录列表。
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetUserID(string userid)
        {
            try
            {
                string strSql = string.Empty;
                // Filters on the raw USERID rather than CODENO, unlike GetID, and sorts the newest
                // OPERATORDATE first.
                strSql = "SELECT * FROM N_COMPREHENSIVEASSESSMENT " +
                         "WHERE" +
                         "  N_COMPREHENSIVEASSESSMENT.USERID=@userid" +
                         " ORDER BY" +
                         "   OPERATORDATE desc";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@userid", userid);
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql, parameters, ds, "Table");

                return ds;
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 绩效考核记录。
        /// </summary>
        /// <param name="SysID">ID</param>
        /// <returns>DataSet</returns>
        public DataSet GetFill(string SysID)
        {
            try
            {
                string strSql = string.Empty;
                // Fetches one assessment by its ID together with the user's personal details and
                // office name; USERID is selected twice, once through N_COMPREHENSIVEASSESSMENT.*
                // and once from T_USERS.
                strSql = "SELECT N_COMPREHENSIVEASSESSMENT.*,T_USERS.USERID,T_USERS.CODENO,T_USERS.SPELLNO,T_USERS.CUSTOMNO,T_USERS.USERNAME, "
                            + "T_USERS.SEX,T_USERS.ROLE,T_USERS.BIRTHDAY,T_OFFICE.OFFICE,T_USERS.DUTY "
                            + "FROM N_COMPREHENSIVEASSESSMENT,T_USERS,T_OFFICE "
                            + "WHERE N_COMPREHENSIVEASSESSMENT.USERID = T_USERS.USERID "
                            + "AND T_USERS.OFFICEID =T_OFFICE.OFFICEID "
                            + "AND COMPREHENSIVEASSESSMENTID =@sysid";
                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add("@sysid", SysID);
                DataSet ds = new DataSet();
                data.ExecuteDataset(strSql, parameters, ds, "Table");

                return ds;
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet GetData()
        {
            try
            {
                string strSql = string.Empty;
                DataSet ds = new DataSet();
                // Lists every assessment that has a matching user and office, highest ID first,
                // with the user's code, name and office.
                strSql = "SELECT N_COMPREHENSIVEASSESSMENT.*,T_USERS.CODENO,T_USERS.USERNAME,T_OFFICE.OFFICE "
                            + "FROM N_COMPREHENSIVEASSESSMENT,T_USERS,T_OFFICE "
                            + "WHERE N_COMPREHENSIVEASSESSMENT.USERID = T_USERS.USERID "
                            + "AND T_USERS.OFFICEID =T_OFFICE.OFFICEID "
                            + "ORDER BY COMPREHENSIVEASSESSMENTID DESC";
                // No parameters are needed, so the overload without a parameter collection is
                // used; the table is named TNINFRO.
                data.ExecuteDataset(strSql, ds, "TNINFRO");

                return ds;
            }
            catch (Exception ex)
            {
                throw new System.Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按科室查询所有负责护士
        /// </summary>
        /// <param name="officeid"></param>
        /// <returns>DataSet</returns>
        public DataSet FindNurse(object officeid)
        {
            try
            {
              
                QueryParameterCollection parameters;
                string strCmdText = string.Empty;
                 DataSet  ds = new DataSet();
                 // The IN subquery picks OFFICEID values equal to the argument, so users are
                 // limited to that single office; the parameter is typed object, so whatever key
                 // type the database accepts can be passed.
                 strCmdText = "SELECT N_COMPREHENSIVEASSESSMENT.*,T_USERS.USERID,T_USERS.CODENO,T_USERS.SPELLNO,T_USERS.CUSTOMNO,T_USERS.USERNAME, "
                             +"T_USERS.SEX,T_USERS.ROLE,T_USERS.BIRTHDAY,T_OFFICE.OFFICE,T_USERS.DUTY "
                             +"FROM N_COMPREHENSIVEASSESSMENT,T_USERS,T_OFFICE "
                             +"WHERE N_COMPREHENSIVEASSESSMENT.USERID = T_USERS.USERID "
                             + "AND T_USERS.OFFICEID =T_OFFICE.OFFICEID "
                             + "AND T_USERS.OFFICEID IN (SELECT OFFICEID FROM T_OFFICE WHERE OFFICEID  = @officeid) ";
                parameters = new QueryParameterCollection(1);
                parameters.Add("@officeid", officeid);
                // FindNurse and FindNurseMX both fill a table named T_NURSE with the same columns,
                // so a caller can read either result the same way.
                data.ExecuteDataset(strCmdText, parameters, ds, "T_NURSE");
                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }

        /// <summary>
        /// 按科室查询所有负责护士
        /// </summary>
        /// <param name="officename"></param>
        /// <returns>DataSet</returns>
        public DataSet FindNurseMX(string officename)
        {
            try
            {

                QueryParameterCollection parameters;
                string strCmdText = string.Empty;
                DataSet ds = new DataSet();
                // Same result shape as FindNurse, but offices are chosen by matching
                // T_OFFICE.DEPARTMENT to the given text, so several offices can match and
                // assessments for users in all of them are returned.
                strCmdText = "SELECT N_COMPREHENSIVEASSESSMENT.*,T_USERS.USERID,T_USERS.CODENO,T_USERS.SPELLNO,T_USERS.CUSTOMNO,T_USERS.USERNAME, "
                             + "T_USERS.SEX,T_USERS.ROLE,T_USERS.BIRTHDAY,T_OFFICE.OFFICE,T_USERS.DUTY "
                             + "FROM N_COMPREHENSIVEASSESSMENT,T_USERS,T_OFFICE "
                             + "WHERE N_COMPREHENSIVEASSESSMENT.USERID =T_USERS.USERID "
                             + "AND T_USERS.OFFICEID =T_OFFICE.OFFICEID "
                             + "AND T_USERS.OFFICEID IN (SELECT OFFICEID FROM T_OFFICE WHERE DEPARTMENT  = @officename) ";
                parameters = new QueryParameterCollection(1);
                parameters.Add("@officename", officename);
                data.ExecuteDataset(strCmdText, parameters, ds, "T_NURSE");

                return ds;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }

        }
        /// <summary>
        /// 查询所有数据
        /// </summary>
        /// <returns>EntityList<NComprehensiveassessmentData></returns>
        public EntityList<NComprehensiveassessmentData> GetAll()
        {

            // Null for both arguments gives the default column list with no ORDER BY.
            return GetAll(null, null);
        }
        /// <summary>
        /// 查询所有数据
        /// </summary>
        /// <param name="isOrderBy">true, 按排序条件查询;false, 按查询语句查询</param>
        /// <param name="context">排序条件或查询语句</param>
        /// <returns>EntityList<NComprehensiveassessmentData></returns>
        public EntityList<NComprehensiveassessmentData> GetAll(bool isOrderBy, string context)
        {
            // The single context string goes into either the orderBy slot or the sqlText slot,
            // never both.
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
        /// 查询所有数据
        /// </summary>
        /// <param name="orderBy">排序条件，可为空</param>
        /// <param name="sqlText">自定义SQL语句，可为空，但参数所对应的查询语句对返回结果要求：
        /// 0.该语句中的字段要等于“SELECT ASSESSMENTMONTH,ASSESSMENTYEAR,ATTENDANCEDAYS,COMPREHENSIVEASSESSMENTID,NERRORACCIDENT,NIGHTSHIFTDAYS,OPERATE,OPERATORDATE,OPERATORID,PEACETIMEWORKPERFORMANCE,POSTQUALITYASSESSMENT,QUESTIONSTIMES,THEORY,TOTAL,USERID FROM N_COMPREHENSIVEASSESSMENT”语句的字段；
        /// 1.不应包括“WHERE”及“ORDER BY”关键字。</param>
        /// <returns>EntityList<NComprehensiveassessmentData></returns>
        public EntityList<NComprehensiveassessmentData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<NComprehensiveassessmentData> entityList = new EntityList<NComprehensiveassessmentData>();
                // Example: orderBy "OPERATORDATE DESC" becomes " ORDER BY OPERATORDATE DESC"; null
                // or empty adds nothing.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // The order clause is appended to either the default SELECT or the custom sqlText,
                // so custom text must end where an ORDER BY can follow and must not contain its
                // own.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ASSESSMENTMONTH,ASSESSMENTYEAR,ATTENDANCEDAYS,COMPREHENSIVEASSESSMENTID,NERRORACCIDENT,NIGHTSHIFTDAYS,OPERATE,OPERATORDATE,OPERATORID,PEACETIMEWORKPERFORMANCE,POSTQUALITYASSESSMENT,QUESTIONSTIMES,THEORY,TOTAL,USERID FROM N_COMPREHENSIVEASSESSMENT" + orderBy : sqlText + orderBy;
                // The using block disposes the reader even when mapping a row throws; no
                // parameters are passed, so orderBy and sqlText run exactly as built.
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        NComprehensiveassessmentData entity = this.GetData(reader);
                        entityList.Add(entity);
                    }
                }
                // A table with no rows gives an empty list, not null.
                return entityList;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询多条记录
        /// </summary>
        /// <param name="whereClause">WHERE子句，必须提供不带“WHERE”关键字的条件表达式</param>
        /// <returns>EntityList<NComprehensiveassessmentData></returns>
        public EntityList<NComprehensiveassessmentData> Get(string whereClause)
        {

            return Get(whereClause, null, null);
        }
        /// <summary>
        /// 查询多条记录
        /// </summary>
        /// <param name="whereClause">WHERE子句，必须提供不带“WHERE”关键字的条件表达式</param>
        /// <param name="isOrderBy">true, 按排序条件查询;false, 按查询语句查询</param>
        /// <param name="context">排序条件或查询语句</param>
        /// <returns>EntityList<NComprehensiveassessmentData></returns>
        public EntityList<NComprehensiveassessmentData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Mirrors GetAll(bool, string), with the WHERE condition kept in front of whichever
            // slot receives context.
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }
        /// <summary>
        /// 查询多条记录
        /// </summary>
        /// <param name="whereClause">WHERE子句，必须提供不带“WHERE”关键字的条件表达式</param>
        /// <param name="orderBy">排序条件，可为空</param>
        /// <param name="sqlText">自定义SQL语句，可为空，但参数所对应的查询语句对返回结果要求：
        /// 0.该语句中的字段要等于“SELECT ASSESSMENTMONTH,ASSESSMENTYEAR,ATTENDANCEDAYS,COMPREHENSIVEASSESSMENTID,NERRORACCIDENT,NIGHTSHIFTDAYS,OPERATE,OPERATORDATE,OPERATORID,PEACETIMEWORKPERFORMANCE,POSTQUALITYASSESSMENT,QUESTIONSTIMES,THEORY,TOTAL,USERID FROM N_COMPREHENSIVEASSESSMENT”语句的字段；
        /// 1.不应包括“WHERE”及“ORDER BY”关键字。</param>
        /// <returns>EntityList<NComprehensiveassessmentData></returns>
        public EntityList<NComprehensiveassessmentData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<NComprehensiveassessmentData> entityList = new EntityList<NComprehensiveassessmentData>();
                // Example: whereClause "TOTAL > 90" with orderBy "TOTAL DESC" and no sqlText
                // builds "SELECT ... FROM N_COMPREHENSIVEASSESSMENT WHERE TOTAL > 90 ORDER BY
                // TOTAL DESC".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // With custom sqlText the WHERE and ORDER BY are appended after it, so that text
                // must contain neither keyword of its own or the combined statement is not valid
                // SQL.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ASSESSMENTMONTH,ASSESSMENTYEAR,ATTENDANCEDAYS,COMPREHENSIVEASSESSMENTID,NERRORACCIDENT,NIGHTSHIFTDAYS,OPERATE,OPERATORDATE,OPERATORID,PEACETIMEWORKPERFORMANCE,POSTQUALITYASSESSMENT,QUESTIONSTIMES,THEORY,TOTAL,USERID FROM N_COMPREHENSIVEASSESSMENT" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        NComprehensiveassessmentData entity = this.GetData(reader);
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
        /// 按主键查询记录
        /// </summary>
        /// <param name="comprehensiveassessmentid">System.String</param>
        /// <returns>NComprehensiveassessmentData</returns>
        public NComprehensiveassessmentData GetByPrimaryKey(string comprehensiveassessmentid)
        {
            return GetByPrimaryKey(comprehensiveassessmentid, null);
        }
        /// <summary>
        /// 按主键查询记录
        /// </summary>
        /// <param name="comprehensiveassessmentid">System.String</param>
         /// <param name="sqlText">自定义SQL语句，可为空，但参数所对应的查询语句对返回结果要求：
        /// 0.该语句中的字段要等于“SELECT ASSESSMENTMONTH,ASSESSMENTYEAR,ATTENDANCEDAYS,COMPREHENSIVEASSESSMENTID,NERRORACCIDENT,NIGHTSHIFTDAYS,OPERATE,OPERATORDATE,OPERATORID,PEACETIMEWORKPERFORMANCE,POSTQUALITYASSESSMENT,QUESTIONSTIMES,THEORY,TOTAL,USERID FROM N_COMPREHENSIVEASSESSMENT”语句的字段；
        /// 1.WHERE子句最后应有参数@COMPREHENSIVEASSESSMENTID；</param>
        /// <returns>NComprehensiveassessmentData</returns>
        public NComprehensiveassessmentData GetByPrimaryKey(string comprehensiveassessmentid, string sqlText)
        {
            try
            {
                NComprehensiveassessmentData entity = null;
                // A custom sqlText must still use the @COMPREHENSIVEASSESSMENTID placeholder,
                // because that is the only parameter supplied.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ASSESSMENTMONTH,ASSESSMENTYEAR,ATTENDANCEDAYS,COMPREHENSIVEASSESSMENTID,NERRORACCIDENT,NIGHTSHIFTDAYS,OPERATE,OPERATORDATE,OPERATORID,PEACETIMEWORKPERFORMANCE,POSTQUALITYASSESSMENT,QUESTIONSTIMES,THEORY,TOTAL,USERID FROM N_COMPREHENSIVEASSESSMENT WHERE COMPREHENSIVEASSESSMENTID=@COMPREHENSIVEASSESSMENTID" :sqlText;
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@COMPREHENSIVEASSESSMENTID",comprehensiveassessmentid);
                using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
                {
                    // If several rows match, each one replaces the previous and the last one read
                    // is returned; if none match, the method returns null.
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

      }
}
