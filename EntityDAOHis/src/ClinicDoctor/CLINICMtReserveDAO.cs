/*
 * Reads and writes rows of the CLINIC_MT_RESERVE table through a single IDataAccess passed to the
 * constructor. The class does this in two styles. The entity members insert, update, delete and
 * select whole rows, and each of their selects runs every reader row through GetData to build a
 * CLINICMtReserveData. The members in the 自定义 region run fixed joined queries against the queue,
 * patient, user, office, recipe and inpatient-order tables and return raw DataSets. Most of these
 * filter on RESSTATUS 1, 2 or 3 and on a one-day time window built from a date string or from
 * today. Several of them take a type string and choose between an outpatient and an inpatient SQL
 * text depending on whether it equals "门诊". The class holds no state besides the IDataAccess, so
 * calls need no particular order.
 */
using System;
using System.Data;
using SystemFramework;
using SystemFramework.NewCommon;
using EntityData.His.ClinicDoctor;
using Sylatro.ExceptionManagement;
using Sylatro.Data;

namespace EntityDAO.His.ClinicDoctor
{
    /// <summary>
    /// Data-access object for CLINIC_MT_RESERVE, keyed by RESERVEID: Update, Delete,
    /// UpdateReserveID and GetByPrimaryKey all match rows on that column. Each method runs its
    /// statement on its own and opens no transaction here. Callers that need several of these calls
    /// to succeed or fail together must arrange that outside this class.
    /// </summary>
    public class CLINICMtReserveDAO
    {
        /// <summary>
        /// The only collaborator, used by every method. All SQL text, parameters, readers and
        /// DataSets go through it, and the class never creates a connection of its own.
        /// </summary>
        private IDataAccess data;
        /// <summary>
        /// 构造函数
        /// </summary>
        public CLINICMtReserveDAO(IDataAccess data)
        {
            // The reference is stored without a null check. A null therefore shows up only when a
            // method first calls into it, and inside the try blocks that surfaces as a wrapped
            // exception rather than at construction.
            this.data = data;
        }
        /// <summary>
        /// 获取单条实体信息
        /// </summary>
        /// <param name="reader">IDataReader 对象</param>
        /// <returns></returns>
        EntityData.His.ClinicDoctor.CLINICMtReserveData GetData(IDataReader reader)
        {
            // The overload used by GetAll, Get and GetByPrimaryKey. It passes a null action, so
            // only the fifteen standard columns are mapped.
            return this.GetData(reader, null);
        }

        /// <summary>
        /// 获取单条实体信息
        /// </summary>
        /// <param name="reader">IDataReader 对象</param>
        /// <param name="action">获取实体数据的委托</param>
        /// <returns></returns>
        EntityData.His.ClinicDoctor.CLINICMtReserveData GetData(IDataReader reader, Action<IDataReader, EntityData.His.ClinicDoctor.CLINICMtReserveData> action)
        {
            // Maps the reader's current row into a new entity. The caller must already have
            // advanced the reader with Read. All fifteen column names read below must exist in the
            // result set, so any custom SELECT routed through here has to return them even when it
            // adds others.
            EntityData.His.ClinicDoctor.CLINICMtReserveData entity = new EntityData.His.ClinicDoctor.CLINICMtReserveData();
            // Every column follows the same pattern: a DBNull value is skipped, so that property
            // keeps whatever value the freshly constructed entity starts with instead of being set
            // from the database.
            if (reader["CHECKDOCTORID"]!=System.DBNull.Value)
			{
                entity.Checkdoctorid = reader["CHECKDOCTORID"].ToString();
			}
            if (reader["CHECKINTIMES"] != System.DBNull.Value)
			{
                // Convert.ToDateTime converts the provider's value; a column that already comes
                // back as DateTime passes straight through.
                entity.Checkintimes = Convert.ToDateTime(reader["CHECKINTIMES"]);
			}
            if (reader["CHECKSTATUS"] != System.DBNull.Value)
			{
                // Status columns are converted with Convert.ToInt32, so a numeric provider type
                // such as a decimal still maps to an int.
                entity.Checkstatus = Convert.ToInt32(reader["CHECKSTATUS"]);
			}
            if (reader["COMPLETIONTIME"] != System.DBNull.Value)
			{
                entity.Completiontime = Convert.ToDateTime(reader["COMPLETIONTIME"]);
			}
            if (reader["DIAGNOSEID"]!=System.DBNull.Value)
			{
                entity.Diagnoseid = reader["DIAGNOSEID"].ToString();
			}
            if (reader["EXAMINENAME"]!=System.DBNull.Value)
			{
                entity.Examinename = reader["EXAMINENAME"].ToString();
			}
            if (reader["OFFICEID"]!=System.DBNull.Value)
			{
                entity.Officeid = reader["OFFICEID"].ToString();
			}
            if (reader["OPERATORID"]!=System.DBNull.Value)
			{
                entity.Operatorid = reader["OPERATORID"].ToString();
			}
            if (reader["REGISTERID"]!=System.DBNull.Value)
			{
                entity.Registerid = reader["REGISTERID"].ToString();
			}
            if (reader["RESERVEENDTIME"] != System.DBNull.Value)
			{
                entity.Reserveendtime = Convert.ToDateTime(reader["RESERVEENDTIME"]);
			}
            if (reader["RESERVEID"]!=System.DBNull.Value)
			{
                entity.Reserveid = reader["RESERVEID"].ToString();
			}
            if (reader["RESERVESTARTTIME"] != System.DBNull.Value)
			{
                entity.Reservestarttime = Convert.ToDateTime(reader["RESERVESTARTTIME"]);
			}
            if (reader["RESSTATUS"] != System.DBNull.Value)
			{
                entity.Resstatus = Convert.ToInt32(reader["RESSTATUS"]);
			}
            if (reader["SUSPENDTIME"] != System.DBNull.Value)
			{
                entity.Suspendtime = Convert.ToDateTime(reader["SUSPENDTIME"]);
			}
            // RESERVETYPE is the only column with a fallback. A NULL here becomes "门诊", the same
            // value the type-branching queries further down compare against.
            if (reader["RESERVETYPE"] != System.DBNull.Value)
            {
                entity.ResverveType = reader["RESERVETYPE"].ToString();
            }
            else
            {
                entity.ResverveType = "门诊";
            }
            //通过委托来获取其他的值
            if (action != null)
            {
                // The delegate runs after every standard column is set. It can therefore read
                // extra columns that a custom query returns, or overwrite any value assigned
                // above.
                action(reader, entity);
            }
            // AcceptChange is called last, after both the standard assignments and the delegate's,
            // so the entity is returned only once every assignment has been made.
            entity.AcceptChange();
            return entity;
        }

        /// <summary>
        /// 写数据（添加）
        /// </summary>
        /// <param name="entity">业务实体</param>
        /// <returns>影响的行数</returns>
        public int Insert(EntityData.His.ClinicDoctor.CLINICMtReserveData entity)
        {
            try
            {
                // Inserts one row with all fifteen columns. RESERVEID is taken from the entity, so
                // the caller must supply the key; this method does not generate one.
                string sqlText = "INSERT INTO CLINIC_MT_RESERVE (CHECKDOCTORID,CHECKINTIMES,CHECKSTATUS,COMPLETIONTIME,DIAGNOSEID,EXAMINENAME,OFFICEID,OPERATORID,REGISTERID,RESERVEENDTIME,RESERVEID,RESERVESTARTTIME,RESSTATUS,SUSPENDTIME,RESERVETYPE) VALUES (@CHECKDOCTORID,@CHECKINTIMES,@CHECKSTATUS,@COMPLETIONTIME,@DIAGNOSEID,@EXAMINENAME,@OFFICEID,@OPERATORID,@REGISTERID,@RESERVEENDTIME,@RESERVEID,@RESERVESTARTTIME,@RESSTATUS,@SUSPENDTIME,@RESERVETYPE)";

                QueryParameterCollection parameters = new QueryParameterCollection();
                // Each parameter name must match a placeholder in the INSERT text. Adding a column
                // means extending the column list, the VALUES list and this block together.
                parameters.Add("@CHECKDOCTORID", entity.Checkdoctorid);
                parameters.Add("@CHECKINTIMES", entity.Checkintimes);
                parameters.Add("@CHECKSTATUS", entity.Checkstatus);
                parameters.Add("@COMPLETIONTIME", entity.Completiontime);
                parameters.Add("@DIAGNOSEID", entity.Diagnoseid);
                parameters.Add("@EXAMINENAME", entity.Examinename);
                parameters.Add("@OFFICEID", entity.Officeid);
                parameters.Add("@OPERATORID", entity.Operatorid);
                parameters.Add("@REGISTERID", entity.Registerid);
                parameters.Add("@RESERVEENDTIME", entity.Reserveendtime);
                parameters.Add("@RESERVEID", entity.Reserveid);
                parameters.Add("@RESERVESTARTTIME", entity.Reservestarttime);
                parameters.Add("@RESSTATUS", entity.Resstatus);
                parameters.Add("@SUSPENDTIME", entity.Suspendtime);
                parameters.Add("@RESERVETYPE", entity.ResverveType);

                // Returns the row count reported by ExecuteNonQuery, which is 1 for a single
                // successful INSERT ... VALUES.
                return data.ExecuteNonQuery(sqlText, parameters);

            }
            catch (Exception e)
            {
                // Any failure, whether from the database or a null entity, is rethrown as
                // LogonException carrying the original message and the original exception as its
                // inner exception. The other entity methods follow the same pattern.
                throw new LogonException(e.Message, e);
            }
        }
                
        /// <summary>
        /// 修改数据（修改）
        /// </summary>
        /// <param name="entity">业务实体</param>
        /// <returns>影响的行数</returns>
        public int Update(EntityData.His.ClinicDoctor.CLINICMtReserveData entity)
        {
            try
            {
                // Overwrites every column except RESERVEID on the row whose RESERVEID matches. An
                // entity meant for an update should therefore be loaded in full first, because any
                // property never set writes whatever value the entity currently holds over the
                // stored one.
                string sqlText = "UPDATE CLINIC_MT_RESERVE SET CHECKDOCTORID=@CHECKDOCTORID,CHECKINTIMES=@CHECKINTIMES,CHECKSTATUS=@CHECKSTATUS,COMPLETIONTIME=@COMPLETIONTIME,DIAGNOSEID=@DIAGNOSEID,EXAMINENAME=@EXAMINENAME,OFFICEID=@OFFICEID,OPERATORID=@OPERATORID,REGISTERID=@REGISTERID,RESERVEENDTIME=@RESERVEENDTIME,RESERVESTARTTIME=@RESERVESTARTTIME,RESSTATUS=@RESSTATUS,SUSPENDTIME=@SUSPENDTIME,RESERVETYPE=@RESERVETYPE WHERE RESERVEID=@RESERVEID";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@CHECKDOCTORID", entity.Checkdoctorid);
                parameters.Add("@CHECKINTIMES", entity.Checkintimes);
                parameters.Add("@CHECKSTATUS", entity.Checkstatus);
                parameters.Add("@COMPLETIONTIME", entity.Completiontime);
                parameters.Add("@DIAGNOSEID", entity.Diagnoseid);
                parameters.Add("@EXAMINENAME", entity.Examinename);
                parameters.Add("@OFFICEID", entity.Officeid);
                parameters.Add("@OPERATORID", entity.Operatorid);
                parameters.Add("@REGISTERID", entity.Registerid);
                parameters.Add("@RESERVEENDTIME", entity.Reserveendtime);
                parameters.Add("@RESERVESTARTTIME", entity.Reservestarttime);
                parameters.Add("@RESSTATUS", entity.Resstatus);
                parameters.Add("@SUSPENDTIME", entity.Suspendtime);
                // RESERVEID is added before RESERVETYPE even though it comes last in the SQL text.
                // The tie between values and placeholders is the parameter name.
                parameters.Add("@RESERVEID", entity.Reserveid);
                parameters.Add("@RESERVETYPE", entity.ResverveType);

                // Returns 0 when no row carries the entity's RESERVEID, so callers can detect a
                // missing row from the count.
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过预约号修改
        /// </summary>
        /// <param name="reserveID"></param>
        /// <returns></returns>
        public int UpdateReserveID(string reserveID)
        {
            try
            {
                // Sets CHECKSTATUS to 2 and stamps RESERVEENDTIME for one reserve, but only where
                // CHECKSTATUS is not 3. Under SQL comparison rules a row whose CHECKSTATUS is NULL
                // also fails CHECKSTATUS <> 3, so it is left unchanged too.
                string sqlText = "UPDATE CLINIC_MT_RESERVE SET CHECKSTATUS=@CHECKSTATUS,RESERVEENDTIME=@RESERVEENDTIME WHERE RESERVEID=@RESERVEID AND CHECKSTATUS <> 3";

                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@CHECKSTATUS", 2);
                // DateTime.Now is read on the application side, so the stored end time follows
                // this process's clock rather than the database server's.
                parameters.Add("@RESERVEENDTIME", DateTime.Now);
                parameters.Add("@RESERVEID", reserveID);

                // Returns 0 both when the reserve does not exist and when it is excluded by
                // CHECKSTATUS 3; the two cases are not told apart.
                return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 修改登记号
        /// </summary>
        /// <param name="oldRegisterID">原登记号</param>
        /// <param name="newRegisterID">新登记号</param>
        public void UpdateRegisterID(string oldRegisterID, string newRegisterID)
        {
            try
            {
                // Re-points every row carrying the old register id at once, not just one reserve.
                // If no row matches, nothing changes and no error is raised.
                string sqlText = "UPDATE CLINIC_MT_RESERVE SET REGISTERID = @NEWREGISTERID " +
                    " WHERE  REGISTERID=@OLDREGISTERID";
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add("@OLDREGISTERID", oldRegisterID);
                parameters.Add("@NEWREGISTERID", newRegisterID);
                // The affected-row count from ExecuteNonQuery is discarded, so callers cannot tell
                // how many reserves were moved.
                data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception ex)
            {
                // Unlike the other members, the caught exception itself is rethrown rather than
                // wrapped in LogonException, so callers see the original exception type.
                throw ex;
            }
        }

        /// <summary>
        /// 写数据（删除）
        /// </summary>
        /// <param name="reserveid">预约号</param>
        /// <returns>影响的行数</returns>
        public int Delete(string reserveid)
        {
            try
            {
                // Removes at most the rows matching the given RESERVEID. Rows in the other tables
                // that the custom queries join by RESERVEID are not touched here.
                string sqlText = "DELETE FROM CLINIC_MT_RESERVE WHERE RESERVEID=@RESERVEID";

				QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@RESERVEID", reserveid);
				// Returns the number of rows deleted: 0 when the id is absent.
				return data.ExecuteNonQuery(sqlText, parameters);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询数据（全部）
        /// </summary>
        /// <returns>返回数据集合</returns>
        public EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> GetAll()
        {
            // With both arguments null, GetAll(string, string) runs the default fifteen-column
            // SELECT over the whole table with no ORDER BY, so row order is whatever the database
            // returns.
            return this.GetAll(null, null);
        }

        /// <summary>
        /// 查询数据（全部）
        /// </summary>
        /// <param name="isOrderBy">是否排序 True为Order By,False为自定义的sqlText</param>
        /// <param name="context">OrderBy或自定义的sqlText</param>
        /// <returns>返回数据集合</returns>
        public EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> GetAll(bool isOrderBy, string context)
        {
            // The single context string is routed by the flag. For example, GetAll(true,
            // "RESERVESTARTTIME") sorts the default query, while GetAll(false, "SELECT ...") runs
            // that text as-is with no ordering.
            if (isOrderBy)
                return this.GetAll(context, null);
            else
                return this.GetAll(null, context);
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="orderBy">Order By 子句</param>
        /// <param name="sqlText">自定义的SQL语句</param>
        /// <returns>返回数据集合</returns>
        public EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> entityList = new EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData>();

                // A non-empty orderBy gains the " ORDER BY " prefix here, so callers pass only the
                // column list, for example "RESERVESTARTTIME DESC".
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // With no custom sqlText, the default column list is used and the ORDER BY is
                // appended. With custom text, only the ORDER BY is appended to it. Both strings
                // are inserted verbatim, so they must be valid SQL fragments.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CHECKDOCTORID,CHECKINTIMES,CHECKSTATUS,COMPLETIONTIME,DIAGNOSEID,EXAMINENAME,OFFICEID,OPERATORID,REGISTERID,RESERVEENDTIME,RESERVEID,RESERVESTARTTIME,RESSTATUS,SUSPENDTIME,RESERVETYPE FROM CLINIC_MT_RESERVE" + orderBy : sqlText + orderBy;

				// The using block disposes the reader even if GetData throws partway through the
				// rows.
				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						// Each row goes through GetData, so a custom sqlText must still return all
						// fifteen columns GetData reads by name.
						EntityData.His.ClinicDoctor.CLINICMtReserveData entity = GetData(reader);
                        entityList.Add(entity);
					}
				}
				// An empty result gives an empty list, never null.
				return entityList;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="whereClause">where子句</param>
        /// <returns>返回数据集合</returns>
        public EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> Get(string whereClause)
        {
            // Passes only a WHERE body, for example "OFFICEID='01'", so the default SELECT runs
            // unsorted.
            return this.Get(whereClause, null, null);
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="whereClause">where子句</param>
        /// <param name="context">OrderBy或自定义的sqlText</param>
        /// <param name="isOrderBy">是否排序 True为Order By,False为自定义的sqlText</param>
        /// <returns>返回数据集合</returns>
        public EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as GetAll(bool, string): the flag decides whether context is an ORDER
            // BY list or a replacement SELECT. The whereClause applies either way.
            if (isOrderBy)
                return this.Get(whereClause, context, null);
            else
                return this.Get(whereClause, null, context);
        }

        /// <summary>
        /// 查询数据
        /// </summary>
        /// <param name="whereClause">where子句</param>
        /// <param name="orderBy">Order By 子句</param>
        /// <param name="sqlText">自定义的SQL语句</param>
        /// <returns>返回数据集合</returns>
        public EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> entityList = new EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData>();

                // The " WHERE " prefix is added here, so whereClause must contain just the
                // conditions. A custom sqlText must therefore not already contain its own WHERE,
                // because this one is appended after it.
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // Example: Get("OFFICEID='01'", "RESERVESTARTTIME", null) yields the default
                // SELECT followed by " WHERE OFFICEID='01' ORDER BY RESERVESTARTTIME". Custom text
                // gets the same suffixes in the same order.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CHECKDOCTORID,CHECKINTIMES,CHECKSTATUS,COMPLETIONTIME,DIAGNOSEID,EXAMINENAME,OFFICEID,OPERATORID,REGISTERID,RESERVEENDTIME,RESERVEID,RESERVESTARTTIME,RESSTATUS,SUSPENDTIME,RESERVETYPE FROM CLINIC_MT_RESERVE" + whereClause + orderBy : sqlText + whereClause + orderBy;

                using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						EntityData.His.ClinicDoctor.CLINICMtReserveData entity = GetData(reader);
                        entityList.Add(entity);
					}
				}
				// Returns an empty list rather than null when the filter matches nothing.
				return entityList;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询数据（通过预约号查询）
        /// </summary>
        /// <param name="reserveid">预约号</param>
        /// <returns>返回数据集合</returns>
        public EntityData.His.ClinicDoctor.CLINICMtReserveData GetByPrimaryKey(string reserveid)
        {
            // Looks up one reserve with the default parameterised SELECT.
            return this.GetByPrimaryKey(reserveid, null);
        }

        /// <summary>
        /// 查询数据（通过预约号查询）
        /// </summary>
        /// <param name="reserveid">预约号</param>
        /// <returns>返回数据集合</returns>
        public EntityData.His.ClinicDoctor.CLINICMtReserveData GetByPrimaryKey(string reserveid, string sqlText)
        {
            try
            {
                EntityData.His.ClinicDoctor.CLINICMtReserveData entity = null;
                // The @RESERVEID parameter is always added below, so a replacement sqlText must
                // use that same placeholder and return the fifteen columns GetData expects.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CHECKDOCTORID,CHECKINTIMES,CHECKSTATUS,COMPLETIONTIME,DIAGNOSEID,EXAMINENAME,OFFICEID,OPERATORID,REGISTERID,RESERVEENDTIME,RESERVEID,RESERVESTARTTIME,RESSTATUS,SUSPENDTIME,RESERVETYPE FROM CLINIC_MT_RESERVE WHERE RESERVEID=@RESERVEID" : sqlText;

				QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add("@RESERVEID", reserveid);

				using (IDataReader reader = data.ExecuteReader(sqlText, parameters))
				{
					// Every returned row is mapped, and only the last one is kept. A query
					// matching no rows leaves entity null, and callers must check for that.
					while (reader.Read())
					{
                        entity = GetData(reader);
					}
				}
				// Null means no reserve with that id was found; no exception is raised for a
				// missing row.
				return entity;
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        #region 自定义
        /// <summary>
        /// 查询已经预约数目
        /// </summary>
        /// <param name="strOfficeID">科室ID</param>
        /// <param name="strExamineName">医师id</param>
        /// <param name="strDate">预约日期</param>
        /// <returns></returns>
        public int GetAlreadRes(string strOfficeID, string strExamineName, string strDate)
        {
            try
            {
                // Builds the day window from strDate. A strDate at 10:30 on some day gives a start
                // of 10:30 that day and an end of 23:59:59 the same day. The end is built by
                // turning the date into a short-date string, appending the time and parsing it
                // again in the current culture. A strDate with no time part starts at midnight.
                DateTime dateEnd = Convert.ToDateTime(Convert.ToDateTime(strDate).ToShortDateString() + " 23:59:59");
                DateTime dateStart = Convert.ToDateTime(strDate);

                // Counts reserves for the office and EXAMINENAME whose start time falls inside
                // that inclusive window, whatever their RESSTATUS.
                string sqlText1 =
                    " SELECT COUNT(*) FROM CLINIC_MT_RESERVE WHERE OFFICEID=:OfficeID AND EXAMINENAME=:ExamineName " +
                    "AND RESERVESTARTTIME BETWEEN :StartDate AND :EndDate ";

                QueryParameterCollection parameters = new QueryParameterCollection(4);
                parameters.Add(":OfficeID", strOfficeID);
                parameters.Add(":ExamineName", strExamineName);
                parameters.Add(":StartDate", dateStart);
                parameters.Add(":EndDate", dateEnd);

                // ExecuteScalar returns the COUNT(*) value, which Convert.ToInt32 turns into an
                // int; an empty match gives 0.
                return Convert.ToInt32(data.ExecuteScalar(sqlText1, parameters));
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
       
        /// <summary>
        /// 通过预约号查询预约信息
        /// </summary>
        /// <param name="strReserveID">预约号</param>
        /// <returns>预约信息集</returns>
        public DataSet FindReserveInfoByReserveID(string strReserveID)
        {
            try
            {
                // Joins the reserve to its queue entry, checking doctor, linked recipes and
                // patient. T_USERS is an inner join here, unlike the later queries, so a reserve
                // whose CHECKDOCTORID matches no user returns nothing. DISTINCT still yields one
                // row per different RECIPESTATE among the linked recipes.
                string sqlText =
                             " SELECT distinct R.DIAGNOSEID,R.REGISTERID,T.PATIENTNAME,R.RESERVEID,Q.QUEUENO,R.EXAMINENAME,U.USERNAME,"
                             + "R.RESERVESTARTTIME,C.RECIPESTATE " 
                            + " FROM CLINIC_MT_RESERVE R " 
                            + " INNER JOIN CLINIC_MT_QUEUE Q ON R.RESERVEID=Q.RESERVEID "
                            + " INNER JOIN T_USERS U ON R.CHECKDOCTORID=U.USERID " 
                            + " INNER JOIN CLINIC_RESEVER_RECIPE P ON R.RESERVEID=P.RESERVEID "
                            + " INNER JOIN CLINICPHYSICIANRECIPE C ON P.CLINICRECIPEID=C.CLINICRECIPEID "
                            + " INNER JOIN T_PATIENT_INFO T ON R.DIAGNOSEID=T.DIAGNOSEID "
                            + " WHERE R.RESERVEID=:ReserveID ";

                QueryParameterCollection parameters = new QueryParameterCollection(1);
                parameters.Add(":ReserveID", strReserveID);

                DataSet dataSet = new DataSet();

                // ExecuteDataset fills the new DataSet, and its return value is what the method
                // passes back.
                dataSet = data.ExecuteDataset(sqlText, parameters, dataSet);
                return dataSet;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 通过登记号，专科医师编码,专科名称查询该专科医师的已经预约信息
        /// </summary>
        /// <param name="strRegeistID">登记号</param>
        /// <param name="strOfficeID">专科医师编码</param>
        /// <param name="strExamineName">专科名称</param>
        /// <returns>预约信息集</returns>
        public DataSet FindReserveInfoByRegeistIDAndOfficeIDAndExamineName(string strRegeistID, string strOfficeID, string strExamineName, string strReserveID, string type)
        {

            try
            {

                string sqlText = string.Empty;
                // Any type other than exactly "门诊", including null, takes the inpatient branch.
                if (type == "门诊")
                {
                    // Outpatient form: the reserve's recipes come from CLINICPHYSICIANRECIPE, and
                    // the registering office name is read through a second T_OFFICE alias, F2.
                    // Only reserves with RESSTATUS 1 are returned, ordered by queue number.
                    sqlText =
                   " SELECT distinct R.DIAGNOSEID,R.REGISTERID,T.PATIENTNAME,R.RESERVEID,Q.QUEUENO,R.EXAMINENAME,U.USERNAME,"
                            + "R.RESERVESTARTTIME,R.OFFICEID,F.OFFICE,C.COORDINATORID,T.AGE,T.SEX,C.REGISTEROFFICEID,F2.OFFICE AS ROFFICE,'门诊' as RESERVETYPE,C.ADVICE "
                            + " FROM CLINIC_MT_RESERVE R "
                            + " INNER JOIN CLINIC_MT_QUEUE Q ON R.RESERVEID=Q.RESERVEID "
                            + " left JOIN T_USERS U ON R.CHECKDOCTORID=U.USERID "
                            + " INNER JOIN CLINIC_RESEVER_RECIPE P ON R.RESERVEID=P.RESERVEID "
                            + " INNER JOIN CLINICPHYSICIANRECIPE C ON P.CLINICRECIPEID=C.CLINICRECIPEID "
                            + " INNER JOIN T_PATIENT_INFO T ON R.DIAGNOSEID=T.DIAGNOSEID "
                            + " INNER JOIN T_OFFICE F ON R.OFFICEID=F.OFFICEID "
                            + " inner join T_OFFICE  F2 on C.REGISTEROFFICEID=F2.OFFICEID "
                            + " WHERE  R.REGISTERID=:RegeistID AND R.EXAMINENAME=:ExamineName AND R.RESERVEID=:ReserveID "
                            + "and R.OFFICEID=:OfficeID and  R.RESSTATUS=1 order by Q.QUEUENO asc";
                }
                else
                {
                    // Inpatient form: the reserve's REGISTERID is matched against INHOSID in the
                    // order tables, and rows must also appear in H_INHOSCHARGE_DETAIL with
                    // ESCAPECHARGEMARK <> 1. COORDINATORID is returned as an empty string and
                    // ADVICE comes from the order's NOTE, so both branches return the same column
                    // names.
                    sqlText = @"select distinct R.DIAGNOSEID,R.REGISTERID,T.PATIENTNAME,R.RESERVEID,Q.QUEUENO,R.EXAMINENAME,U.USERNAME,R.RESERVESTARTTIME
                            ,R.OFFICEID,F.OFFICE,'' as COORDINATORID,T.AGE,T.SEX,h.INHOSOFFICEID as REGISTEROFFICEID,F2.OFFICE AS ROFFICE,'住院' as RESERVETYPE ,CT.NOTE as  ADVICE    
                            from CLINIC_MT_RESERVE R    
                            INNER JOIN CLINIC_MT_QUEUE Q ON R.RESERVEID=Q.RESERVEID    
                            left join T_USERS U ON R.CHECKDOCTORID=U.USERID    
                            INNER JOIN CLINIC_RESEVER_RECIPE P ON R.RESERVEID=P.RESERVEID    
                            INNER JOIN T_PATIENT_INFO T ON R.DIAGNOSEID=T.DIAGNOSEID   
                            inner join C_TEMPMEDORDEXEC C ON R.REGISTERID = c.INHOSID 
                            inner join C_TEMPMEDORD CT ON CT.INHOSID = C.INHOSID AND CT.INVALIDMARK <> 1 and CT.EXECTIMES > 0
                            inner join  H_INHOSCHARGE_DETAIL hd on c.INHOSID = hd.INHOSID and hd.DETAILACCOUNTID = c.DETAILACCOUNTID and hd.ESCAPECHARGEMARK <> 1
                            and c.CURRENTINHOSMARK = hd.CURRENTINHOSMARK and hd.ITEMID = c.ITEMID
                            inner join H_INHOS_RECORD h on h.DIAGNOSEID = t.DIAGNOSEID and h.INHOSID = C.INHOSID
                            INNER JOIN T_OFFICE F ON R.OFFICEID=F.OFFICEID    
                             inner join T_OFFICE F2 on h.INHOSOFFICEID=F2.OFFICEID   
                            where R.REGISTERID=:RegeistID AND R.EXAMINENAME=:ExamineName AND R.RESERVEID=:ReserveID and R.OFFICEID=:OfficeID and  R.RESSTATUS=1 order by Q.QUEUENO asc";
                }
               

                // The same four named values serve both branches, since the two SQL texts use
                // identical placeholders.
                QueryParameterCollection parameters = new QueryParameterCollection(3);
                parameters.Add(":RegeistID", strRegeistID);
                parameters.Add(":ExamineName", strExamineName);
                parameters.Add(":ReserveID", strReserveID);
                parameters.Add(":OfficeID", strOfficeID);

                DataSet dataSet = new DataSet();

                dataSet = data.ExecuteDataset(sqlText, parameters, dataSet);
                return dataSet;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 医师预约根据医师姓名和预约时间动态查询预约信息
        /// </summary>
        /// <param name="strExamineName">医师姓名</param>
        /// <param name="strDate">预约时间</param>
        /// <param name="strOfficeID">科室号</param>
        /// <returns>预约信息集</returns>
        public DataSet FindReserveInfoByExamineName(string strExamineName, string strDate, string strOfficeID)
        {

            try
            {
                // Day window for strDate, built as in GetAlreadRes: it starts at strDate's own
                // time and ends at 23:59:59 that day.
                DateTime dateEnd = Convert.ToDateTime(Convert.ToDateTime(strDate).ToShortDateString() + " 23:59:59");
                DateTime dateStart = Convert.ToDateTime(strDate);

                // Combines outpatient and inpatient reserves for one EXAMINENAME, office and day
                // with UNION ALL. Each half is DISTINCT on its own, but duplicates across the
                // halves are kept. The first half takes RESERVETYPE from the table, while the
                // second labels its rows '住院'. No ORDER BY applies to the combined result.
                string sqlText =
                 " (SELECT distinct R.DIAGNOSEID,R.REGISTERID,T.PATIENTNAME,R.RESERVEID,Q.QUEUENO,R.EXAMINENAME,U.USERNAME,"
                    + "R.RESERVESTARTTIME,R.OFFICEID,F.OFFICE,C.COORDINATORID,T.AGE,T.SEX,C.REGISTEROFFICEID,F2.OFFICE AS ROFFICE,R.RESERVETYPE "
                    + " FROM CLINIC_MT_RESERVE R "
                    + " INNER JOIN CLINIC_MT_QUEUE Q ON R.RESERVEID=Q.RESERVEID "
                    + " left JOIN T_USERS U ON R.CHECKDOCTORID=U.USERID "
                    + " INNER JOIN CLINIC_RESEVER_RECIPE P ON R.RESERVEID=P.RESERVEID "
                    + " INNER JOIN CLINICPHYSICIANRECIPE C ON P.CLINICRECIPEID=C.CLINICRECIPEID "
                    + " INNER JOIN T_PATIENT_INFO T ON R.DIAGNOSEID=T.DIAGNOSEID "
                    + " INNER JOIN T_OFFICE F ON R.OFFICEID=F.OFFICEID "
                    + " inner join T_OFFICE F2 on C.REGISTEROFFICEID=F2.OFFICEID "
                    + " WHERE R.EXAMINENAME=:ExamineName and R.OFFICEID=:strOFFICEID and R.RESSTATUS=1 and R.RESERVESTARTTIME "
                    + " BETWEEN :STARTTIME AND :ENDTIME "
                    + " ORDER BY Q.QUEUENO ASC " +
                    " ) " +
                    " union all " +
                    " (select distinct R.DIAGNOSEID,R.REGISTERID,T.PATIENTNAME,R.RESERVEID,Q.QUEUENO,R.EXAMINENAME,U.USERNAME " +
                    "  ,R.RESERVESTARTTIME ,R.OFFICEID,F.OFFICE,'' as COORDINATORID,T.AGE,T.SEX,h.INHOSOFFICEID as REGISTEROFFICEID,F2.OFFICE " +
                    "   AS ROFFICE,'住院' as RESERVETYPE  " +
                    "   from CLINIC_MT_RESERVE R " +
                    "   inner join CLINIC_MT_QUEUE Q ON R.RESERVEID=Q.RESERVEID " +
                    "   left join T_USERS U ON R.CHECKDOCTORID=U.USERID " +
                    "   inner join CLINIC_RESEVER_RECIPE P ON R.RESERVEID=P.RESERVEID " +
                    "   inner join T_PATIENT_INFO T ON R.DIAGNOSEID=T.DIAGNOSEID " +
                    "   inner join C_TEMPMEDORDEXEC C ON R.REGISTERID = c.INHOSID " +
                    "   inner join  H_INHOSCHARGE_DETAIL hd on c.INHOSID = hd.INHOSID and hd.DETAILACCOUNTID = c.DETAILACCOUNTID and hd.ESCAPECHARGEMARK <> 1 " +
                    " and c.CURRENTINHOSMARK = hd.CURRENTINHOSMARK and hd.ITEMID = c.ITEMID " +
                    "   inner join H_INHOS_RECORD h on h.DIAGNOSEID = t.DIAGNOSEID and h.INHOSID = C.INHOSID " +
                    " INNER JOIN T_OFFICE F ON R.OFFICEID=F.OFFICEID " +
                    "   inner join T_OFFICE F2 on h.INHOSOFFICEID=F2.OFFICEID  " +
                    "   where R.EXAMINENAME=:ExamineName and R.OFFICEID=:strOFFICEID and  " +
                    "  R.RESSTATUS=1  and R.RESERVESTARTTIME " +
                    "  BETWEEN :STARTTIME AND :ENDTIME  order by Q.QUEUENO asc)";

                // Each placeholder appears in both halves of the union but is added once.
                // FindAllAlreadyRevInfoByDate instead gives its second half separately named
                // copies.
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add(":ExamineName", strExamineName);
                parameters.Add(":strOFFICEID", strOfficeID);
                parameters.Add(":STARTTIME", dateStart);
                parameters.Add(":ENDTIME", dateEnd);

                DataSet dataSet = new DataSet();

                dataSet = data.ExecuteDataset(sqlText, parameters, dataSet);
                return dataSet;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 根据预约单号和病人登记号专科医师科室号、预约类型查询单据内容
        /// </summary>
        /// <param name="strReserveID">预约单号</param>
        /// <param name="strOfficeID">专科医师编码</param>
        /// <param name="strRegeistID">病人登记号</param>
        /// <param name="type">类型：门诊、住院</param>
        /// <returns>预约单据内容集</returns>
        public DataSet FindRecipeByReserveID(string strReserveID, string strOfficeID, string strRegeistID, string type, bool isESCAPECHARGEMARK)
        {
            try
            {
                string sqlText = string.Empty;
                // Only exactly "门诊" selects the outpatient text. isESCAPECHARGEMARK affects only
                // the other branch, because the outpatient one always filters through
                // d_detail_account.
                if (type == "门诊")
                {
                    // Outpatient form: the UNION ALL joins two result sets. The first holds the
                    // non-'附加' recipes linked to the reserve and executed by the office. The
                    // second holds the register id's '附加' recipes whose RESERVESTATE is NULL or 0,
                    // with blank EXAMINENAME and CHECKDOCTORID and OPERATETIME in the start-time
                    // column. Both halves keep only recipes present in d_detail_account with
                    // ESCAPECHARGEMARK <> 1.
                    sqlText = " select C.CLINICRECIPEID,S.MEDORDNAME,C.UNITPRICE,C.AMOUNT,S.UNIT,C.TOTALMONEY,C.RECIPESTATE,R.EXAMINENAME,R.CHECKDOCTORID" +
                     "    ,R.RESERVESTARTTIME,C.APPLYDOCNO,C.RECIPETYPE,C.ADVICE" +
                     "    from CLINICPHYSICIANRECIPE C" +
                     "    inner join S_MEDORD_MAIN S ON C.RECIPECONTENT=S.MEDORDID" +
                     "    inner join CLINIC_RESEVER_RECIPE P ON C.CLINICRECIPEID=P.CLINICRECIPEID" +
                     "    inner join CLINIC_MT_RESERVE R ON P.RESERVEID=R.RESERVEID" +
                     "  ,( " +
                     "  select distinct CLINICRECIPEID,REGISTERID,dIAGNOSEID" +
                     "   from d_detail_account" +
                     "   where ESCAPECHARGEMARK<>1) dd" +
                     "    where" +
                      "   P.RESERVEID =:ReserveID and C.EXECOFFICEID=:OfficeID and " +
                     "   C.RECIPETYPE<>'附加'  and c.DIAGNOSEID=dd.DIAGNOSEID and " +
                     "   c.REGISTERID=dd.REGISTERID and c.CLINICRECIPEID=dd.CLINICRECIPEID " +
                     "    union all" +
                     "    select C.CLINICRECIPEID,S.CHARGEITEM AS MEDORDNAME,C.UNITPRICE,C.AMOUNT,S.UNIT,C.TOTALMONEY,C.RECIPESTATE,'' as EXAMINENAME,''" +
                     "    as CHECKDOCTORID,C.OPERATETIME as RESERVESTARTTIME,C.APPLYDOCNO,C.RECIPETYPE,C.ADVICE" +
                     "    from CLINICPHYSICIANRECIPE C" +
                     "    inner join D_SUMMARY_INFO S ON C.RECIPECONTENT=S.ITEMID" +
                     "    inner join T_OFFICE T ON C.EXECOFFICEID=T.OFFICEID" +
                     "  ,( " +
                     "  select distinct CLINICRECIPEID,REGISTERID,dIAGNOSEID" +
                     "   from d_detail_account" +
                     "   where ESCAPECHARGEMARK<>1) dd" +
                     "    where" +
                      "   C.REGISTERID= :REGISTERID AND C.EXECOFFICEID=:OfficeID1 AND " +
                     "   (C.RESERVESTATE IS NULL OR C.RESERVESTATE=0) and " +
                     "   C.RECIPETYPE='附加'  and c.DIAGNOSEID=dd.DIAGNOSEID and c.REGISTERID=dd.REGISTERID and c.CLINICRECIPEID=dd.CLINICRECIPEID ";
                }
                else
                {
                    // Inpatient form: the recipe key is built from PARENTNO and CHILDNO rendered
                    // with CHAR and joined by '-', so CLINICRECIPEID must hold that same
                    // rendering. TOTALMONEY is computed rather than stored; for example, an AMOUNT
                    // of 2 at a UNITPRICE of 15.5 gives 31.
                    sqlText = @"select distinct P.CLINICRECIPEID,S.MEDORDNAME,C.UNITPRICE,C.AMOUNT,S.UNIT,(C.AMOUNT * C.UNITPRICE) AS TOTALMONEY,
                                C.ISAPPLICATION as RECIPESTATE,R.EXAMINENAME,R.CHECKDOCTORID
                                ,R.RESERVESTARTTIME,hc.CHECKLISTNO as APPLYDOCNO,C.MEDORDTYPE AS RECIPETYPE,C.NOTE as  ADVICE    
                                from C_TEMPMEDORD C 
                                INNER JOIN S_MEDORD_MAIN S ON C.ITEMNO=S.MEDORDID 
                                inner join C_TEMPMEDORDEXEC ce on c.INHOSID = ce.INHOSID and c.PARENTNO = ce.PARENTNO and c.CHILDNO = ce.CHILDNO and c.CURRENTINHOSMARK = ce.CURRENTINHOSMARK
                                inner join  H_INHOSCHARGE_DETAIL hd on c.INHOSID = hd.INHOSID and hd.DETAILACCOUNTID = ce.DETAILACCOUNTID {0} 
                                and c.CURRENTINHOSMARK = hd.CURRENTINHOSMARK and hd.ITEMID = ce.ITEMID
                                inner join CLINIC_RESEVER_RECIPE P ON (CHAR(C.PARENTNO) || '-' || CHAR(c.CHILDNO)) =P.CLINICRECIPEID    
                                inner join CLINIC_MT_RESERVE R ON P.RESERVEID=R.RESERVEID   
                                left join H_CHECKLISTS hc on hc.INHOSID = c.INHOSID and hc.CURRENTINHOSMARK = c.CURRENTINHOSMARK 
                                and hc.MEDORDPARENTNO = c.PARENTNO and hc.MEDORDCHILDNO = c.CHILDNO 
                                where C.INVALIDMARK <> 1 and C.EXECTIMES > 0 AND P.RESERVEID =:ReserveID and C.EXECOFFICEID=:OfficeID and C.INHOSID = :REGISTERID";
                    // The {0} slot in the join is filled either with this extra charge-detail
                    // condition or with nothing. Any literal brace later added to this SQL would
                    // have to be doubled for string.Format.
                    string sFlag = "and hd.ESCAPECHARGEMARK <> 1";
                    if (isESCAPECHARGEMARK)
                    {
                        sqlText = string.Format(sqlText, sFlag);
                    }
                    else
                    {
                        sqlText = string.Format(sqlText, "");
                    }
                }
                // All four values are added whichever branch ran. :OfficeID1 carries the same
                // office id again for the second half of the outpatient union.
                QueryParameterCollection parameters = new QueryParameterCollection();
                parameters.Add(":ReserveID", strReserveID);
                parameters.Add(":OfficeID", strOfficeID);
                parameters.Add(":REGISTERID", strRegeistID);
                parameters.Add(":OfficeID1", strOfficeID);
                DataSet dataSet = new DataSet();
                dataSet = data.ExecuteDataset(sqlText, parameters, dataSet);
                return dataSet;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询科室所有已预约信息
        /// </summary>
        /// <param name="strOfficeID">科室编码</param>
        /// <returns>预约信息集</returns>
        public DataSet FindAllAlreadyRevInfo(string strOfficeID)
        {
            try
            {
                // Window for today: midnight through 23:59:59, with the end built by reparsing
                // today's short-date string.
                DateTime dateEnd = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " 23:59:59");
                DateTime dateStart = DateTime.Today;

                // Reserves with RESSTATUS 1 starting today in the office, joined through
                // CLINICPHYSICIANRECIPE. Reserves whose recipes are not in that table therefore do
                // not appear.
                string sqlText =
                    " SELECT distinct R.DIAGNOSEID,R.REGISTERID,T.PATIENTNAME,R.RESERVEID,Q.QUEUENO,R.EXAMINENAME,U.USERNAME,"
                            + "R.RESERVESTARTTIME,C.RECIPESTATE,R.OFFICEID,F.OFFICE,C.COORDINATORID,T.AGE,T.SEX,C.REGISTEROFFICEID,F2.OFFICE AS ROFFICE,R.RESERVETYPE"
                            + " FROM CLINIC_MT_RESERVE R "
                            + " INNER JOIN CLINIC_MT_QUEUE Q ON R.RESERVEID=Q.RESERVEID "
                            + " left JOIN T_USERS U ON R.CHECKDOCTORID=U.USERID "
                            + " INNER JOIN CLINIC_RESEVER_RECIPE P ON R.RESERVEID=P.RESERVEID "
                            + " INNER JOIN CLINICPHYSICIANRECIPE C ON P.CLINICRECIPEID=C.CLINICRECIPEID "
                            + " INNER JOIN T_PATIENT_INFO T ON R.DIAGNOSEID=T.DIAGNOSEID "
                            + " INNER JOIN T_OFFICE F ON R.OFFICEID=F.OFFICEID "
                            + " INNER JOIN T_OFFICE F2 ON C.REGISTEROFFICEID=F2.OFFICEID "
                            + " WHERE R.RESERVESTARTTIME BETWEEN :StartDate AND :EndDate  "
                            + " AND R.RESSTATUS=1 AND R.OFFICEID=:OfficeID  ";

                QueryParameterCollection parameters = new QueryParameterCollection(3);
                parameters.Add(":StartDate", dateStart);
                parameters.Add(":EndDate", dateEnd);
                parameters.Add(":OfficeID", strOfficeID);

                DataSet dataSet = new DataSet();

                dataSet = data.ExecuteDataset(sqlText, parameters, dataSet);
                return dataSet;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据就诊号查询相应的预约信息
        /// </summary>
        /// <param name="strDIAGNOSEID">就诊号</param>
        /// <param name="strOfficeID">科室号</param>
        /// <returns>相应的预约信息</returns>
        public DataSet FindAllAlreadyRevInfoForReadCard(string strDIAGNOSEID, string strOfficeID)
        {
            try
            {
                // Same columns and joins as FindAllAlreadyRevInfo but with no date window. It
                // returns every RESSTATUS 1 reserve for that DIAGNOSEID in the office, whatever
                // its start time.
                string sqlText =
                    " SELECT distinct R.DIAGNOSEID,R.REGISTERID,T.PATIENTNAME,R.RESERVEID,Q.QUEUENO,R.EXAMINENAME,U.USERNAME,"
                            + "R.RESERVESTARTTIME,C.RECIPESTATE,R.OFFICEID,F.OFFICE,C.COORDINATORID,T.AGE,T.SEX,C.REGISTEROFFICEID,F2.OFFICE AS ROFFICE,R.RESERVETYPE"
                            + " FROM CLINIC_MT_RESERVE R "
                            + " INNER JOIN CLINIC_MT_QUEUE Q ON R.RESERVEID=Q.RESERVEID "
                            + " left JOIN T_USERS U ON R.CHECKDOCTORID=U.USERID "
                            + " INNER JOIN CLINIC_RESEVER_RECIPE P ON R.RESERVEID=P.RESERVEID "
                            + " INNER JOIN CLINICPHYSICIANRECIPE C ON P.CLINICRECIPEID=C.CLINICRECIPEID "
                            + " INNER JOIN T_PATIENT_INFO T ON R.DIAGNOSEID=T.DIAGNOSEID "
                            + " INNER JOIN T_OFFICE F ON R.OFFICEID=F.OFFICEID "
                            + " INNER JOIN T_OFFICE F2 ON C.REGISTEROFFICEID=F2.OFFICEID "
                            + " WHERE R.RESSTATUS=1 AND R.OFFICEID=:OfficeID and R.DIAGNOSEID=:strDIAGNOSEID";


                QueryParameterCollection parameters = new QueryParameterCollection(2);
                parameters.Add(":OfficeID", strOfficeID);
                parameters.Add(":strDIAGNOSEID", strDIAGNOSEID);

                DataSet dataSet = new DataSet();

                dataSet = data.ExecuteDataset(sqlText, parameters, dataSet);
                return dataSet;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 科室查询已经预约信息根据科室号和日期
        /// </summary>
        /// <param name="strDate">预约日期</param>
        /// <param name="strOfficeID">科室号</param>
        /// <returns>预约信息集</returns>
        public DataSet FindAllAlreadyRevInfoByDate(string strDate, string strOfficeID)
        {

            try
            {
                // Day window for strDate: from strDate's own time to 23:59:59 the same day.
                DateTime dateEnd = Convert.ToDateTime(Convert.ToDateTime(strDate).ToShortDateString() + " 23:59:59");
                DateTime dateStart = Convert.ToDateTime(strDate);
                // First half: outpatient reserves with RESSTATUS 1 starting in the window,
                // labelled '门诊' whatever the table's RESERVETYPE holds.
                string sqlText =
                    " SELECT distinct R.DIAGNOSEID,R.REGISTERID,T.PATIENTNAME,R.RESERVEID,Q.QUEUENO,R.EXAMINENAME,U.USERNAME,"
                            + "R.RESERVESTARTTIME,C.RECIPESTATE,R.OFFICEID,F.OFFICE,C.COORDINATORID,T.AGE,T.SEX,C.REGISTEROFFICEID,F2.OFFICE AS ROFFICE,'门诊' as RESERVETYPE"
                            + " FROM CLINIC_MT_RESERVE R "
                               + " INNER JOIN CLINIC_MT_QUEUE Q ON R.RESERVEID=Q.RESERVEID "
                                 + " left JOIN T_USERS U ON R.CHECKDOCTORID=U.USERID "
                                 + " INNER JOIN CLINIC_RESEVER_RECIPE P ON R.RESERVEID=P.RESERVEID "
                                 + " INNER JOIN CLINICPHYSICIANRECIPE C ON P.CLINICRECIPEID=C.CLINICRECIPEID "
                                 + " INNER JOIN T_PATIENT_INFO T ON R.DIAGNOSEID=T.DIAGNOSEID "
                                 + " INNER JOIN T_OFFICE F ON R.OFFICEID=F.OFFICEID "
                                 + " INNER JOIN T_OFFICE F2 ON C.REGISTEROFFICEID=F2.OFFICEID "
                                 + " WHERE R.RESERVESTARTTIME BETWEEN :StartDate AND :EndDate  AND R.RESSTATUS=1 AND R.OFFICEID=:OfficeID  ";

                // Second half, appended with UNION ALL: inpatient reserves joined to their
                // C_TEMPMEDORD rows by INHOSID. RECIPESTATE is taken from ISAPPLICATION, so
                // DISTINCT returns a reserve once per different ISAPPLICATION value among its
                // valid orders.
                sqlText +=
                            " union all select distinct R.DIAGNOSEID,R.REGISTERID,T.PATIENTNAME,R.RESERVEID,Q.QUEUENO,R.EXAMINENAME,U.USERNAME "
                            + " ,R.RESERVESTARTTIME "
                            + " ,c.ISAPPLICATION AS RECIPESTATE,R.OFFICEID,F.OFFICE,'' AS COORDINATORID,T.AGE,T.SEX,h.INHOSOFFICEID as REGISTEROFFICEID"
                            + " ,F2.OFFICE AS ROFFICE ,'住院' as RESERVETYPE"
                            + " from CLINIC_MT_RESERVE R"
                            + " inner join CLINIC_MT_QUEUE Q ON R.RESERVEID=Q.RESERVEID"
                            + " left join T_USERS U ON R.CHECKDOCTORID=U.USERID"
                            + " inner join CLINIC_RESEVER_RECIPE P ON R.RESERVEID=P.RESERVEID"
                            + " inner join C_TEMPMEDORD C ON r.REGISTERID=C.INHOSID AND C.INVALIDMARK <> 1 and C.EXECTIMES > 0"
                            + " inner join T_PATIENT_INFO T ON R.DIAGNOSEID=T.DIAGNOSEID "
                            + " inner join H_INHOS_RECORD h on h.DIAGNOSEID = T.DIAGNOSEID and h.INHOSID = C.INHOSID "
                            + " inner join T_OFFICE F ON R.OFFICEID=F.OFFICEID"
                            + "   inner join T_OFFICE F2 ON h.INHOSOFFICEID=F2.OFFICEID   "
                            + " WHERE R.RESERVESTARTTIME BETWEEN :StartDate1 AND :EndDate1   "
                            + "     AND R.RESSTATUS=1 AND R.OFFICEID=:OfficeID1 ";

                // The second half uses its own placeholder names, so the same start, end and
                // office values are added twice under the suffixed names.
                QueryParameterCollection parameters = new QueryParameterCollection(6);
                parameters.Add(":StartDate", dateStart);
                parameters.Add(":EndDate", dateEnd);
                parameters.Add(":OfficeID", strOfficeID);

                parameters.Add(":StartDate1", dateStart);
                parameters.Add(":EndDate1", dateEnd);
                parameters.Add(":OfficeID1", strOfficeID);

                DataSet dataSet = new DataSet();

                dataSet = data.ExecuteDataset(sqlText, parameters, dataSet);
                return dataSet;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 分诊查询自动分诊（按日期）
        /// </summary>
        /// <param name="strExamineName">专科名称</param>
        /// <param name="strDate">分诊日期</param>
        /// <returns>分诊信息集</returns>
        public DataSet FindCheckInInfoByExamineName(string strExamineName, string strDate)
        {

            try
            {

                // Day window for strDate, compared against CHECKINTIMES rather than the reserve
                // start time.
                DateTime dateEnd = Convert.ToDateTime(Convert.ToDateTime(strDate).ToShortDateString() + " 23:59:59");
                DateTime dateStart = Convert.ToDateTime(strDate);

                // Reserves with RESSTATUS 2 for one EXAMINENAME whose check-in time falls on that
                // day, earliest check-in first. The office columns come from the recipe's
                // REGISTEROFFICEID, not the reserve's OFFICEID, and only CLINICPHYSICIANRECIPE is
                // joined.
                string sqlText =
                    " SELECT DISTINCT R.DIAGNOSEID,R.REGISTERID,T.PATIENTNAME,T.AGE,T.SEX,R.RESERVEID,R.EXAMINENAME,U.USERNAME,"
                            + "R.RESERVESTARTTIME,R.CHECKINTIMES,R.CHECKSTATUS,Q.QUEUENO,C.COORDINATORID,F.OFFICEID,F.OFFICE,R.RESERVETYPE "
                            + " FROM CLINIC_MT_RESERVE R "
                            + " left JOIN T_USERS U ON R.CHECKDOCTORID=U.USERID "
                            + " INNER JOIN T_PATIENT_INFO T ON R.DIAGNOSEID=T.DIAGNOSEID "
                            + " inner join CLINIC_RESEVER_RECIPE  RC on R.RESERVEID=RC.RESERVEID "
                            + " inner join CLINIC_MT_QUEUE  Q on Q.RESERVEID=R.RESERVEID "
                            + " INNER JOIN CLINICPHYSICIANRECIPE C ON RC.CLINICRECIPEID=C.CLINICRECIPEID  "
                            + " INNER JOIN T_OFFICE F ON C.REGISTEROFFICEID=F.OFFICEID "
                            + " WHERE R.EXAMINENAME=:ExamineName and R.RESSTATUS=2 AND R.CHECKINTIMES "
                            + " BETWEEN :STARTTIME AND :ENDTIME ORDER BY R.CHECKINTIMES ASC  ";


                QueryParameterCollection parameters = new QueryParameterCollection(3);
                parameters.Add(":ExamineName", strExamineName);
                parameters.Add(":STARTTIME", dateStart);
                parameters.Add(":ENDTIME", dateEnd);

                DataSet dataSet = new DataSet();

                dataSet = data.ExecuteDataset(sqlText, parameters, dataSet);
                return dataSet;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 专科医师登记号、专科编码,专科名称查询已经分诊就诊信息
        /// </summary>
        /// <param name="strRegeistID">登记号</param>
        /// <param name="strOfficeID">科室编码</param>
        /// <param name="strExamineName">专科名称</param>
        /// <param name="strReserveID">预约单号</param>
        /// <param name="type">类型：门诊、住院</param>
        /// <returns>就诊信息集</returns>
        public DataSet FindCheckInInfoByRegeistIDAndOfficeIDAndExamineName(string strRegeistID, string strOfficeID, string strExamineName, string strReserveID, string type)
        {

            try
            {
                string sqlText = string.Empty;
                // Anything other than exactly "门诊" takes the inpatient text.
                if(type == "门诊")
                {
                    // Outpatient form for one reserve with RESSTATUS 2, with the office taken from
                    // the recipe's REGISTEROFFICEID.
                    sqlText =
                     " SELECT DISTINCT R.DIAGNOSEID,R.REGISTERID,T.PATIENTNAME,T.AGE,T.SEX,R.RESERVEID,R.EXAMINENAME,U.USERNAME,"
                             + "R.RESERVESTARTTIME,R.CHECKINTIMES,R.CHECKSTATUS,Q.QUEUENO,C.COORDINATORID,F.OFFICEID,F.OFFICE,'门诊' as  RESERVETYPE "
                             + " FROM CLINIC_MT_RESERVE R "
                             + " left JOIN T_USERS U ON R.CHECKDOCTORID=U.USERID "
                             + " INNER JOIN T_PATIENT_INFO T ON R.DIAGNOSEID=T.DIAGNOSEID "
                             + " inner join CLINIC_RESEVER_RECIPE RC on R.RESERVEID=RC.RESERVEID "
                             + " inner join CLINICPHYSICIANRECIPE c on c.CLINICRECIPEID=RC.CLINICRECIPEID  "
                             + " INNER JOIN T_OFFICE F ON C.REGISTEROFFICEID=F.OFFICEID "
                             + " inner join CLINIC_MT_QUEUE Q on Q.RESERVEID=R.RESERVEID "
                             + " WHERE  R.REGISTERID=:RegeistID AND R.EXAMINENAME=:ExamineName AND "
                             + " R.OFFICEID=:OfficeID and  R.RESSTATUS=2 and R.RESERVEID=:ReserveID ORDER BY R.CHECKINTIMES ASC";
                }
                else
                {
                    // Inpatient form: the reserve's REGISTERID is matched to INHOSID in valid
                    // C_TEMPMEDORD rows, and the office comes from H_INHOS_RECORD's INHOSOFFICEID.
                    // COORDINATORID is blank so the columns line up with the outpatient form.
                    sqlText = @"select DISTINCT R.DIAGNOSEID,R.REGISTERID,T.PATIENTNAME,T.AGE,T.SEX,R.RESERVEID,R.EXAMINENAME,U.USERNAME,R.RESERVESTARTTIME
                            ,R.CHECKINTIMES,R.CHECKSTATUS,Q.QUEUENO,'' AS COORDINATORID,F.OFFICEID,F.OFFICE ,'住院' as  RESERVETYPE   
                            from CLINIC_MT_RESERVE R    
                            left join T_USERS U ON R.CHECKDOCTORID=U.USERID    
                            inner join T_PATIENT_INFO T ON R.DIAGNOSEID=T.DIAGNOSEID    
                            inner join CLINIC_RESEVER_RECIPE RC on R.RESERVEID=RC.RESERVEID    
                            inner join C_TEMPMEDORD c on c.INHOSID=R.REGISTERID AND C.INVALIDMARK <> 1 and C.EXECTIMES > 0 
                            inner join H_INHOS_RECORD h on h.DIAGNOSEID = T.DIAGNOSEID and h.INHOSID = C.INHOSID
                            inner join T_OFFICE F ON h.INHOSOFFICEID=F.OFFICEID    
                            inner join CLINIC_MT_QUEUE Q on Q.RESERVEID=R.RESERVEID    
                            where R.REGISTERID=:RegeistID AND R.EXAMINENAME=:ExamineName AND R.OFFICEID=:OfficeID and R.RESSTATUS=2 and R.RESERVEID=:ReserveID 
                            order by R.CHECKINTIMES ASC";

                }
               
                // The four values apply to both branches, which share placeholder names.
                QueryParameterCollection parameters = new QueryParameterCollection(4);
                parameters.Add(":RegeistID", strRegeistID);
                parameters.Add(":ExamineName", strExamineName);
                parameters.Add(":OfficeID", strOfficeID);
                parameters.Add(":ReserveID", strReserveID);

                DataSet dataSet = new DataSet();

                dataSet = data.ExecuteDataset(sqlText, parameters, dataSet);
                return dataSet;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        
        /// <summary>
        /// 查询已经分诊就诊病人
        /// </summary>
        /// <param name="strOfficeID">科室编码</param>
        /// <returns>就诊信息集</returns>
        public DataSet FindAllAlreadyCheckIn(string strOfficeID)
        {

            try
            {


                // Today's window, midnight through 23:59:59, applied to CHECKINTIMES.
                DateTime dateEnd = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " 23:59:59");
                DateTime dateStart = DateTime.Today;

                // No recipe or order tables are joined here, so every RESSTATUS 2 reserve checked
                // in today for the office appears, and RESERVETYPE comes straight from the table.
                string sqlText =
                    " SELECT DISTINCT R.DIAGNOSEID,R.REGISTERID,T.PATIENTNAME,T.SEX,R.RESERVEID,R.EXAMINENAME,R.OFFICEID,U.USERNAME,"
                            + "R.RESERVESTARTTIME,R.CHECKINTIMES,R.CHECKSTATUS,Q.QUEUENO,R.RESERVETYPE"
                            + " FROM CLINIC_MT_RESERVE R "
                            + " left JOIN T_USERS U ON R.CHECKDOCTORID=U.USERID "
                            + " INNER JOIN T_PATIENT_INFO T ON R.DIAGNOSEID=T.DIAGNOSEID "
                            + " inner join  CLINIC_MT_QUEUE Q on Q.RESERVEID=R.RESERVEID "
                            + " WHERE R.RESSTATUS=2 And " +
                            "  R.OFFICEID=:OfficeID and R.CHECKINTIMES  BETWEEN :StartDate AND :EndDate ";

                QueryParameterCollection parameters = new QueryParameterCollection(3);
                parameters.Add(":OfficeID", strOfficeID);
                parameters.Add(":StartDate", dateStart);
                parameters.Add(":EndDate", dateEnd);


                DataSet dataSet = new DataSet();

                dataSet = data.ExecuteDataset(sqlText, parameters, dataSet);
                return dataSet;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据科室号和日期查询已经分诊病人[实现科室联动]
        /// </summary>
        /// <param name="strOfficeID">科室编码</param>
        ///  <param name="strDate">分诊日期</param>
        /// <returns>就诊信息集</returns>
        public DataSet FindAllAlreadyCheckInByDate(string strOfficeID, string strDate)
        {

            try
            {
                // Day window for strDate, from its own time to 23:59:59, applied to CHECKINTIMES.
                DateTime dateEnd = Convert.ToDateTime(Convert.ToDateTime(strDate).ToShortDateString() + " 23:59:59");
                DateTime dateStart = Convert.ToDateTime(strDate);

                // Same query as FindAllAlreadyCheckIn with the caller's day in place of today.
                string sqlText =
                    " SELECT DISTINCT R.DIAGNOSEID,R.REGISTERID,T.PATIENTNAME,T.SEX,R.RESERVEID,R.EXAMINENAME,R.OFFICEID,U.USERNAME,"
                            + "R.RESERVESTARTTIME,R.CHECKINTIMES,R.CHECKSTATUS,Q.QUEUENO,R.RESERVETYPE"
                            + " FROM CLINIC_MT_RESERVE R "
                            + " left JOIN T_USERS U ON R.CHECKDOCTORID=U.USERID "
                            + " INNER JOIN T_PATIENT_INFO T ON R.DIAGNOSEID=T.DIAGNOSEID "
                            + " inner join  CLINIC_MT_QUEUE  Q on Q.RESERVEID=R.RESERVEID "
                            + " WHERE R.RESSTATUS=2 And " +
                            "  R.OFFICEID=:OfficeID and R.CHECKINTIMES  BETWEEN :StartDate AND :EndDate ";

                QueryParameterCollection parameters = new QueryParameterCollection(3);
                parameters.Add(":OfficeID", strOfficeID);
                parameters.Add(":StartDate", dateStart);
                parameters.Add(":EndDate", dateEnd);

                DataSet dataSet = new DataSet();

                dataSet = data.ExecuteDataset(sqlText, parameters, dataSet);
                return dataSet;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过就诊号查询相应的分诊就诊病人
        /// </summary>
        /// <param name="strDIAGNOSEID">就诊号</param>
        /// <param name="strOfficeID">科室编码</param>
        /// <returns>就诊信息集</returns>
        public DataSet FindAllAlreadyCheckInForReadCard(string strDIAGNOSEID, string strOfficeID)
        {
            try
            {

                // Same columns as FindAllAlreadyCheckIn, filtered by DIAGNOSEID instead of a date,
                // so check-ins from any day are returned.
                string sqlText =
                    " SELECT DISTINCT R.DIAGNOSEID,R.REGISTERID,T.PATIENTNAME,T.SEX,R.RESERVEID,R.EXAMINENAME,R.OFFICEID,U.USERNAME,"
                            + "R.RESERVESTARTTIME,R.CHECKINTIMES,R.CHECKSTATUS,Q.QUEUENO,R.RESERVETYPE  "
                            + "  FROM CLINIC_MT_RESERVE R "
                            + " left JOIN T_USERS U ON R.CHECKDOCTORID=U.USERID "
                            + " INNER JOIN T_PATIENT_INFO T ON R.DIAGNOSEID=T.DIAGNOSEID "
                            + " inner join  CLINIC_MT_QUEUE Q on Q.RESERVEID=R.RESERVEID "
                            + " WHERE R.RESSTATUS=2 And " +
                            "  R.OFFICEID=:OfficeID and R.DIAGNOSEID=:strDIAGNOSEID ";


                QueryParameterCollection parameters = new QueryParameterCollection(2);
              
                parameters.Add(":OfficeID", strOfficeID);
                parameters.Add(":strDIAGNOSEID", strDIAGNOSEID);
               
                DataSet dataSet = new DataSet();

                dataSet = data.ExecuteDataset(sqlText, parameters, dataSet);
                return dataSet;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询挂起信息[根据专科名称和挂起日期查询]
        /// </summary>
        /// <param name="strExamineName">专科名称</param>
        /// <param name="strDate">挂起日期</param>
        /// <returns>挂起信息集</returns>
        public DataSet FindSuspendInfoByExamineName(string strExamineName, string strDate,string type)
        {
            try
            {
                // Day window for strDate, applied to SUSPENDTIME.
                DateTime dateEnd = Convert.ToDateTime(Convert.ToDateTime(strDate).ToShortDateString() + " 23:59:59");
                DateTime dateStart = Convert.ToDateTime(strDate);

                string sqlText = string.Empty;
                // Only exactly "门诊" selects the outpatient text; neither branch returns a
                // RESERVETYPE column.
                if (type == "门诊")
                {
                     // Outpatient form: reserves with RESSTATUS 3 for one EXAMINENAME suspended in
                     // the window, ordered by queue number. The office name comes from the
                     // recipe's REGISTEROFFICEID.
                     sqlText =
                                " SELECT distinct R.DIAGNOSEID,R.REGISTERID,T.PATIENTNAME,R.RESERVEID,Q.QUEUENO,R.EXAMINENAME,U.USERNAME,"
                                + "R.RESERVESTARTTIME,R.OFFICEID,R.SUSPENDTIME,C.COORDINATORID,T.AGE,T.SEX,C.REGISTEROFFICEID,F.OFFICE  "
                                + " FROM CLINIC_MT_RESERVE R "
                                + " INNER JOIN CLINIC_MT_QUEUE Q ON R.RESERVEID=Q.RESERVEID "
                                + " left JOIN T_USERS U ON R.CHECKDOCTORID=U.USERID "
                                + " INNER JOIN CLINIC_RESEVER_RECIPE P ON R.RESERVEID=P.RESERVEID "
                                + " INNER JOIN CLINICPHYSICIANRECIPE C ON P.CLINICRECIPEID=C.CLINICRECIPEID "
                                + " INNER JOIN T_PATIENT_INFO T ON R.DIAGNOSEID=T.DIAGNOSEID  "
                                + " INNER JOIN T_OFFICE F ON C.REGISTEROFFICEID=F.OFFICEID "
                                + " WHERE R.EXAMINENAME=:ExamineName and R.RESSTATUS=3 AND R.SUSPENDTIME BETWEEN :STARTTIME AND :ENDTIME "
                                + " ORDER BY Q.QUEUENO ASC  ";
                }
                else
                {
                    // The text is a single statement with no terminator inside the string.
                    sqlText = @"select distinct R.DIAGNOSEID,R.REGISTERID,T.PATIENTNAME,R.RESERVEID,Q.QUEUENO,R.EXAMINENAME,U.USERNAME,R.RESERVESTARTTIME
                                ,R.OFFICEID,R.SUSPENDTIME,'' as COORDINATORID,T.AGE,T.SEX,h.INHOSOFFICEID as REGISTEROFFICEID,F.OFFICE    
                                from CLINIC_MT_RESERVE R    
                                inner join CLINIC_MT_QUEUE Q ON R.RESERVEID=Q.RESERVEID    
                                left join T_USERS U ON R.CHECKDOCTORID=U.USERID    
                                inner join CLINIC_RESEVER_RECIPE P ON R.RESERVEID=P.RESERVEID    
                                inner join C_TEMPMEDORD C ON r.REGISTERID = c.INHOSID and p.CLINICRECIPEID = (CHAR(c.PARENTNO) || '-' || CHAR(c.CHILDNO))   AND C.INVALIDMARK <> 1 and C.EXECTIMES > 0
                                inner join T_PATIENT_INFO T ON R.DIAGNOSEID=T.DIAGNOSEID    
                                inner join H_INHOS_RECORD h on h.DIAGNOSEID = T.DIAGNOSEID and h.INHOSID = C.INHOSID
                                inner join T_OFFICE F ON h.INHOSOFFICEID=F.OFFICEID    
                                where R.EXAMINENAME=:ExamineName and R.RESSTATUS=3 AND R.SUSPENDTIME BETWEEN :STARTTIME AND :ENDTIME 
                                order by Q.QUEUENO ASC 
                                ";
                }

                // Both branches share these three placeholders.
                QueryParameterCollection parameters = new QueryParameterCollection(3);
                parameters.Add(":ExamineName", strExamineName);
                parameters.Add(":STARTTIME", dateStart);
                parameters.Add(":ENDTIME", dateEnd);

                DataSet dataSet = new DataSet();

                dataSet = data.ExecuteDataset(sqlText, parameters, dataSet);
                return dataSet;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查询挂起信息[根据登记号、科室编码、专科名称 预约单号和挂号类型查询]
        /// </summary>
        /// <param name="strRegeistID">登记号</param>
        /// <param name="strOfficeID">科室编码</param>
        /// <param name="strExamineName">专科名称</param>
        /// <param name="strReserveID">预约单号</param>
        /// <param name="strType">类型：门诊、住院</param>
        /// <returns>挂起信息集</returns>
        public DataSet FindSuspendByRegeistIDAndOfficeIDAndExamineName(string strRegeistID, string strOfficeID, string strExamineName, string strReserveID, string strType)
        {

            try
            {
                string sqlText = string.Empty;
                // Anything other than exactly "门诊" selects the inpatient text.
                if (strType == "门诊")
                {
                    // Outpatient form for one reserve with RESSTATUS 3, with the office from the
                    // recipe's REGISTEROFFICEID and the type labelled '门诊'.
                    sqlText =
                   " SELECT distinct R.DIAGNOSEID,R.REGISTERID,T.PATIENTNAME,R.RESERVEID,Q.QUEUENO,R.EXAMINENAME,U.USERNAME,"
                            + "R.RESERVESTARTTIME,R.OFFICEID,R.SUSPENDTIME,C.COORDINATORID,T.AGE,T.SEX,C.REGISTEROFFICEID,F.OFFICE,'门诊' as RESERVETYPE "
                            + " FROM CLINIC_MT_RESERVE R "
                            + " INNER JOIN CLINIC_MT_QUEUE Q ON R.RESERVEID=Q.RESERVEID "
                            + " left JOIN T_USERS U ON R.CHECKDOCTORID=U.USERID "
                            + " INNER JOIN CLINIC_RESEVER_RECIPE P ON R.RESERVEID=P.RESERVEID "
                            + " INNER JOIN CLINICPHYSICIANRECIPE C ON P.CLINICRECIPEID=C.CLINICRECIPEID "
                            + " INNER JOIN T_PATIENT_INFO T ON R.DIAGNOSEID=T.DIAGNOSEID "
                            + " inner join T_OFFICE F on C.REGISTEROFFICEID=F.OFFICEID "
                            + " WHERE  R.REGISTERID=:RegeistID AND R.EXAMINENAME=:ExamineName AND "
                            + " R.OFFICEID=:OfficeID and  R.RESSTATUS=3 and R.RESERVEID=:ReserveID order by Q.QUEUENO asc";
                }
                else
                {
                    // Inpatient form: order rows must match the reserve's recipe key (PARENTNO and
                    // CHILDNO rendered with CHAR and joined by '-'), have an execution record, and
                    // have a charge detail with ESCAPECHARGEMARK <> 1. The office comes from
                    // H_INHOS_RECORD.
                    sqlText = @"select distinct R.DIAGNOSEID,R.REGISTERID,T.PATIENTNAME,R.RESERVEID,Q.QUEUENO,R.EXAMINENAME,U.USERNAME,R.RESERVESTARTTIME
                            ,R.OFFICEID,R.SUSPENDTIME,'' AS COORDINATORID,T.AGE,T.SEX,h.INHOSOFFICEID as  REGISTEROFFICEID,F.OFFICE ,'住院' as RESERVETYPE   
                            from CLINIC_MT_RESERVE R    
                            inner join CLINIC_MT_QUEUE Q ON R.RESERVEID=Q.RESERVEID    
                            left join T_USERS U ON R.CHECKDOCTORID=U.USERID    
                            inner join CLINIC_RESEVER_RECIPE P ON R.RESERVEID=P.RESERVEID    
                            inner join C_TEMPMEDORD C ON c.INHOSID = r.REGISTERID and (CHAR(c.PARENTNO) || '-' || CHAR(c.CHILDNO)) = p.CLINICRECIPEID  AND C.INVALIDMARK <> 1 and C.EXECTIMES > 0  
                            inner join C_TEMPMEDORDEXEC ce on c.INHOSID = ce.INHOSID and c.PARENTNO = ce.PARENTNO and c.CHILDNO = ce.CHILDNO and c.CURRENTINHOSMARK = ce.CURRENTINHOSMARK
                            inner join  H_INHOSCHARGE_DETAIL hd on c.INHOSID = hd.INHOSID and hd.DETAILACCOUNTID = ce.DETAILACCOUNTID and hd.ESCAPECHARGEMARK <> 1
                            and c.CURRENTINHOSMARK = hd.CURRENTINHOSMARK and hd.ITEMID = ce.ITEMID
                            inner join T_PATIENT_INFO T ON R.DIAGNOSEID=T.DIAGNOSEID    
                            inner join H_INHOS_RECORD h on h.DIAGNOSEID = T.DIAGNOSEID and h.INHOSID = C.INHOSID
                            INNER JOIN T_OFFICE F ON h.INHOSOFFICEID=F.OFFICEID  
                            where R.REGISTERID=:RegeistID AND R.EXAMINENAME=:ExamineName AND R.OFFICEID=:OfficeID and R.RESSTATUS=3 and R.RESERVEID=:ReserveID 
                            order by Q.QUEUENO asc";
                }

                // The four values serve whichever branch was chosen.
                QueryParameterCollection parameters = new QueryParameterCollection(3);
                parameters.Add(":RegeistID", strRegeistID);
                parameters.Add(":ExamineName", strExamineName);
                parameters.Add(":OfficeID", strOfficeID);
                parameters.Add(":ReserveID", strReserveID);

                DataSet dataSet = new DataSet();

                dataSet = data.ExecuteDataset(sqlText, parameters, dataSet);
                return dataSet;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询科室下所有挂起信息
        /// </summary>
        /// <param name="strOfficeID">科室编码</param>
        /// <returns>挂起信息集</returns>
        public DataSet FindAllSuspendInfo(string strOfficeID)
        {
            try
            {
                // Today's window, applied to SUSPENDTIME.
                DateTime dateEnd = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " 23:59:59");
                DateTime dateStart = DateTime.Today;

                // Reserves with RESSTATUS 3 suspended today in the office, excluding CHECKSTATUS
                // 3; a NULL CHECKSTATUS also fails <> 3. Without DISTINCT, a reserve appears once
                // per linked CLINICPHYSICIANRECIPE row.
                string sqlText =
                    " SELECT R.DIAGNOSEID,R.REGISTERID,T.PATIENTNAME,T.SEX,R.RESERVEID,R.OFFICEID,Q.QUEUENO,R.EXAMINENAME,U.USERNAME,"
                            + "R.RESERVESTARTTIME,C.RECIPESTATE,R.SUSPENDTIME,R.RESERVETYPE"
                            + " FROM CLINIC_MT_RESERVE R "
                            + " INNER JOIN CLINIC_MT_QUEUE Q ON R.RESERVEID=Q.RESERVEID "
                            + " left JOIN T_USERS U ON R.CHECKDOCTORID=U.USERID "
                            + " INNER JOIN CLINIC_RESEVER_RECIPE P ON R.RESERVEID=P.RESERVEID "
                            + " INNER JOIN CLINICPHYSICIANRECIPE C ON P.CLINICRECIPEID=C.CLINICRECIPEID "
                            + " INNER JOIN T_PATIENT_INFO T ON R.DIAGNOSEID=T.DIAGNOSEID "
                            + " WHERE R.SUSPENDTIME BETWEEN :StartDate AND :EndDate "
                            + " AND R.RESSTATUS=3 AND R.OFFICEID=:OfficeID AND R.CHECKSTATUS<>3 ";

                QueryParameterCollection parameters = new QueryParameterCollection(3);
                parameters.Add(":StartDate", dateStart);
                parameters.Add(":EndDate", dateEnd);
                parameters.Add(":OfficeID", strOfficeID);

                DataSet dataSet = new DataSet();

                dataSet = data.ExecuteDataset(sqlText, parameters, dataSet);
                return dataSet;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据日期和科室号查询
        /// </summary>
        /// <param name="strDate">日期</param>
        /// <param name="strOfficeID">科室号</param>
        /// <returns>挂起信息集</returns>
        public DataSet FindAllSuspendByDate(string strDate, string strOfficeID)
        {
            try
            {
                // Day window for strDate, applied to SUSPENDTIME.
                DateTime dateEnd = Convert.ToDateTime(Convert.ToDateTime(strDate).ToShortDateString() + " 23:59:59");
                DateTime dateStart = Convert.ToDateTime(strDate);
                // Same query as FindAllSuspendInfo with the caller's day, so it also returns one
                // row per linked recipe.
                string sqlText =
                    " SELECT R.DIAGNOSEID,R.REGISTERID,T.PATIENTNAME,T.SEX,R.RESERVEID,R.OFFICEID,Q.QUEUENO,R.EXAMINENAME,U.USERNAME,"
                            + "R.RESERVESTARTTIME,C.RECIPESTATE,R.SUSPENDTIME,R.RESERVETYPE"
                            + " FROM CLINIC_MT_RESERVE R "
                            + " INNER JOIN CLINIC_MT_QUEUE Q ON R.RESERVEID=Q.RESERVEID "
                            + " left JOIN T_USERS U ON R.CHECKDOCTORID=U.USERID "
                            + " INNER JOIN CLINIC_RESEVER_RECIPE P ON R.RESERVEID=P.RESERVEID "
                            + " INNER JOIN CLINICPHYSICIANRECIPE C ON P.CLINICRECIPEID=C.CLINICRECIPEID "
                            + " INNER JOIN T_PATIENT_INFO T ON R.DIAGNOSEID=T.DIAGNOSEID "
                            + " WHERE R.SUSPENDTIME BETWEEN :StartDate AND :EndDate "
                            + " AND R.RESSTATUS=3 AND  R.OFFICEID=:OfficeID AND R.CHECKSTATUS<>3 ";

                QueryParameterCollection parameters = new QueryParameterCollection(3);
                parameters.Add(":StartDate", dateStart);
                parameters.Add(":EndDate", dateEnd);
                parameters.Add(":OfficeID", strOfficeID);

                DataSet dataSet = new DataSet();

                dataSet = data.ExecuteDataset(sqlText, parameters, dataSet);
                return dataSet;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据医师科室号查询相应的挂起就诊信息
        /// </summary>
        /// <param name="strDIAGNOSEID">就诊号</param>
        /// <param name="strOfficeID">科室编码</param>
        /// <returns>挂起信息集</returns>
        public DataSet FindAllSuspendForReadCard(string strDIAGNOSEID, string strOfficeID)
        {

            try
            {
                // Same columns as FindAllSuspendInfo, filtered by DIAGNOSEID instead of a date, so
                // suspensions from any day are returned.
                string sqlText =
                    " SELECT R.DIAGNOSEID,R.REGISTERID,T.PATIENTNAME,T.SEX,R.RESERVEID,R.OFFICEID,Q.QUEUENO,R.EXAMINENAME,U.USERNAME,"
                            + "R.RESERVESTARTTIME,C.RECIPESTATE,R.SUSPENDTIME,R.RESERVETYPE "
                            + " FROM CLINIC_MT_RESERVE R "
                            + " INNER JOIN CLINIC_MT_QUEUE Q ON R.RESERVEID=Q.RESERVEID "
                            + " left JOIN T_USERS U ON R.CHECKDOCTORID=U.USERID "
                            + " INNER JOIN CLINIC_RESEVER_RECIPE P ON R.RESERVEID=P.RESERVEID "
                            + " INNER JOIN CLINICPHYSICIANRECIPE C ON P.CLINICRECIPEID=C.CLINICRECIPEID "
                            + " INNER JOIN T_PATIENT_INFO T ON R.DIAGNOSEID=T.DIAGNOSEID "
                            + " WHERE R.RESSTATUS=3 AND  R.OFFICEID=:OfficeID AND R.CHECKSTATUS<>3 and R.DIAGNOSEID=:strDIAGNOSEID ";
                QueryParameterCollection parameters = new QueryParameterCollection(2);

                parameters.Add(":OfficeID", strOfficeID);
                parameters.Add(":strDIAGNOSEID", strDIAGNOSEID);

                DataSet dataSet = new DataSet();

                dataSet = data.ExecuteDataset(sqlText, parameters, dataSet);
                return dataSet;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询已经分诊就诊病人信息
        /// </summary>
        /// <param name="strOfficeID">科室ID</param>
        /// <param name="strExamineName">医师ID</param>
        /// <returns>病人信息</returns>
        public DataSet FindAlreadyCheckInPatientInfoByOfficeIDAndExamineName(string strOfficeID, string strExamineName)
        {
            DataSet dataSet = new DataSet();
            string sqlText = string.Empty;
            try
            {
                // Today's window, applied to CHECKINTIMES in both halves of the union.
                DateTime dateEnd = Convert.ToDateTime(DateTime.Now.ToShortDateString() + " 23:59:59");
                DateTime dateStart = DateTime.Today;
                QueryParameterCollection parameters = new QueryParameterCollection(4);

                // UNION ALL of the two halves. The outpatient half keeps only recipes with
                // RECIPESTATE 1 and has no DISTINCT, so it returns one row per qualifying recipe.
                // The inpatient half is DISTINCT and matches orders by the key built from PARENTNO
                // and CHILDNO. R.RESERVEID is selected twice in both halves.
                sqlText = "( SELECT P.PATIENTNAME,P.SEX,R.RESERVEID,R.DIAGNOSEID,R.REGISTERID,R.OFFICEID,T.OFFICE,R.EXAMINENAME,R.RESERVEID,R.CHECKSTATUS "
                + " ,Q.QUEUENO,R.RESSTATUS,'门诊' as RESERVETYPE "
                + " FROM CLINIC_MT_RESERVE R "
                + " INNER JOIN T_PATIENT_INFO P ON R.DIAGNOSEID=P.DIAGNOSEID "
                + " inner join CLINIC_RESEVER_RECIPE  R1 on R.RESERVEID=R1.RESERVEID "
                + " INNER JOIN CLINICPHYSICIANRECIPE C ON R1.CLINICRECIPEID=C.CLINICRECIPEID "
                + " INNER JOIN T_OFFICE T ON C.REGISTEROFFICEID=T.OFFICEID "
                + " INNER JOIN CLINIC_MT_QUEUE Q ON R.RESERVEID=Q.RESERVEID "
                + " WHERE  R.RESSTATUS=2 AND C.RECIPESTATE = 1 "
                + " AND R.CHECKINTIMES BETWEEN :STARTTIME AND :ENDTIME and R.OFFICEID=:OfficeID and R.EXAMINENAME=:ExamineName ORDER BY Q.QUEUENO ASC )" +
                "union all" +
                " (select distinct P.PATIENTNAME,P.SEX,R.RESERVEID,R.DIAGNOSEID,R.REGISTERID,R.OFFICEID,T.OFFICE,R.EXAMINENAME,R.RESERVEID,R.CHECKSTATUS " +
                "     ,Q.QUEUENO,R.RESSTATUS,'住院' as RESERVETYPE      " +
                "   from CLINIC_MT_RESERVE R      " +
                "   inner join T_PATIENT_INFO P ON R.DIAGNOSEID=P.DIAGNOSEID      " +
                "   inner join CLINIC_RESEVER_RECIPE R1 on R.RESERVEID=R1.RESERVEID      " +
                "   inner join C_TEMPMEDORD C ON c.INHOSID = r.REGISTERID and CHAR(c.PARENTNO) || '-' || CHAR(c.CHILDNO) = r1.CLINICRECIPEID and C.EXECTIMES > 0 AND C.INVALIDMARK <> 1      " +
                "   inner join H_INHOS_RECORD h on h.DIAGNOSEID = P.DIAGNOSEID and h.INHOSID = C.INHOSID   " +
                " INNER JOIN T_OFFICE T ON h.INHOSOFFICEID=T.OFFICEID     " +
                "   inner join CLINIC_MT_QUEUE Q ON R.RESERVEID=Q.RESERVEID      " +
                "   where R.RESSTATUS=2    AND R.CHECKINTIMES BETWEEN :STARTTIME AND :ENDTIME and R.OFFICEID=:OfficeID and R.EXAMINENAME=:ExamineName     " +
                "   order by Q.QUEUENO ASC )";
                parameters.Add(":STARTTIME", dateStart);
                parameters.Add(":ENDTIME", dateEnd);
                parameters.Add(":OfficeID", strOfficeID);
                parameters.Add(":ExamineName", strExamineName);
                // The return value of ExecuteDataset is not assigned, and the method returns the
                // DataSet it passed in, unlike the other queries.
                data.ExecuteDataset(sqlText, parameters, dataSet);
                return dataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 查询已经分诊就诊病人信息的最大号
        /// </summary>
        /// <param name="strOfficeID">科室ID</param>
        /// <param name="strExamineName">医师ID</param>
        /// <returns>病人信息</returns>
        public DataSet FindMaxReserverTimeByOfficeIDAndExamineName(string strOfficeID,string strExamineName)
        {
             DataSet dataSet = new DataSet();
            string sqlText = string.Empty;
            try
            {   
                QueryParameterCollection parameters = new QueryParameterCollection(2);
                // Returns the latest QUEUEDATE among queue entries whose reserve matches the
                // office and EXAMINENAME. An empty match still yields one row whose value is NULL.
                sqlText = "select max(QUEUEDATE) from CLINIC_MT_QUEUE Q  inner join CLINIC_MT_RESERVE  R  on Q.RESERVEID=R.RESERVEID " +
                    "WHERE OFFICEID=:OfficeID AND EXAMINENAME=:ExamineName ";
                parameters.Add(":OfficeID", strOfficeID);
                parameters.Add(":ExamineName", strExamineName);
                // As above, the DataSet passed in is the one returned, with a single unnamed
                // column.
                data.ExecuteDataset(sqlText, parameters, dataSet);
                return dataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查询已经分诊就诊病人信息
        /// </summary>
        /// <param name="strOfficeID">科室ID</param>
        /// <param name="strExamineName">医师ID</param>
        /// <returns>病人信息</returns>
        public DataSet FindAlreadyCheckInPatientInfoByOfficeIDAndExamineNameAndDate(string strOfficeID, string strExamineName, string strDate)
        {
            DataSet dataSet = new DataSet();
            string sqlText = string.Empty;
            try
            {
                // Day window for strDate, applied to CHECKINTIMES in both halves.
                DateTime dateEnd = Convert.ToDateTime(Convert.ToDateTime(strDate).ToShortDateString() + " 23:59:59");
                DateTime dateStart = Convert.ToDateTime(strDate);
                QueryParameterCollection parameters = new QueryParameterCollection(4);

                // Same union as FindAlreadyCheckInPatientInfoByOfficeIDAndExamineName, except that
                // the outpatient half drops the RECIPESTATE = 1 condition, so recipes in any state
                // contribute rows.
                sqlText = " (SELECT P.PATIENTNAME,P.SEX,R.RESERVEID,R.DIAGNOSEID,R.REGISTERID,R.OFFICEID,T.OFFICE,R.EXAMINENAME,R.RESERVEID,R.CHECKSTATUS "
                    + " ,Q.QUEUENO,R.RESSTATUS,'门诊' as RESERVETYPE "
                    + " FROM CLINIC_MT_RESERVE R "
                    + " INNER JOIN T_PATIENT_INFO P ON R.DIAGNOSEID=P.DIAGNOSEID "
                    + " inner join CLINIC_RESEVER_RECIPE  R1 on R.RESERVEID=R1.RESERVEID "
                    + " INNER JOIN CLINICPHYSICIANRECIPE C ON R1.CLINICRECIPEID=C.CLINICRECIPEID "
                    + " INNER JOIN T_OFFICE T ON C.REGISTEROFFICEID=T.OFFICEID "
                    + " INNER JOIN CLINIC_MT_QUEUE Q ON R.RESERVEID=Q.RESERVEID "
                    + " WHERE  R.RESSTATUS=2  AND R.CHECKINTIMES BETWEEN :STARTTIME AND :ENDTIME and R.OFFICEID=:OfficeID and R.EXAMINENAME=:ExamineName ORDER BY Q.QUEUENO ASC) " +

                    "union all (select distinct P.PATIENTNAME,P.SEX,R.RESERVEID,R.DIAGNOSEID,R.REGISTERID,R.OFFICEID,T.OFFICE,R.EXAMINENAME,R.RESERVEID,R.CHECKSTATUS " +
                    "     ,Q.QUEUENO,R.RESSTATUS,'住院' as RESERVETYPE      " +
                    "   from CLINIC_MT_RESERVE R      " +
                    "   inner join T_PATIENT_INFO P ON R.DIAGNOSEID=P.DIAGNOSEID      " +
                    "   inner join CLINIC_RESEVER_RECIPE R1 on R.RESERVEID=R1.RESERVEID      " +
                    "   inner join C_TEMPMEDORD C ON c.INHOSID = r.REGISTERID and (CHAR(c.PARENTNO) || '-' || CHAR(c.CHILDNO)) = r1.CLINICRECIPEID and C.EXECTIMES > 0 AND C.INVALIDMARK <> 1      " +
                    "   inner join H_INHOS_RECORD h on h.DIAGNOSEID = P.DIAGNOSEID and h.INHOSID = C.INHOSID   " +
                    " INNER JOIN T_OFFICE T ON h.INHOSOFFICEID=T.OFFICEID     " +
                    "   inner join CLINIC_MT_QUEUE Q ON R.RESERVEID=Q.RESERVEID      " +
                    "   where R.RESSTATUS=2    AND R.CHECKINTIMES BETWEEN :STARTTIME AND :ENDTIME and R.OFFICEID=:OfficeID and R.EXAMINENAME=:ExamineName     " +
                    "   order by Q.QUEUENO ASC )";
                   
                parameters.Add(":STARTTIME", dateStart);
                parameters.Add(":ENDTIME", dateEnd);
                parameters.Add(":OfficeID", strOfficeID);
                parameters.Add(":ExamineName", strExamineName);
                // Returns the DataSet it passed in rather than ExecuteDataset's return value.
                data.ExecuteDataset(sqlText, parameters, dataSet);
                return dataSet;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
