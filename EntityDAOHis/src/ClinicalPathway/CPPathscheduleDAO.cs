/********************************************************
 * Description:Tables:CP_PATHSCHEDULE
 * 根据 系统框架-系统架构-中间层-DocumentBuilder   Create
 * Create Date:6/5/2015 11:51:27 AM
 * Version:1.0
 ********************************************************/
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace EntityDAO.His.ClinicalPathway
{
	/// <summary>
	/// 针对表CP_PATHSCHEDULE的数据访问对象（CP_PATHSCHEDULE Data Access Object）
	/// 相当于JAVA系统框架中的IBatis的SqlMap.xml配置文件，这里直接用代码表达
	/// </summary>
	public class CPPathscheduleDAO
	{
        /// <summary>
        /// 数据访问基类
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 构造体
        /// </summary>
        /// <param name="data">传入的数据访问类</param>
        public CPPathscheduleDAO(IDataAccess data)
        {
			// Keeps the data access object for the lifetime of this DAO, and every insert, update,
			// delete and query below runs its SQL through it. No null check happens here, so a
			// null argument surfaces only on the first call, where the resulting exception is
			// wrapped like any other failure.
			this.data = data;
        }
        
        #region 私有方法
        /// <summary>
        /// 根据DataReader，返回一个CPPathscheduleData实体类
        /// </summary>
        /// <param name="reader">需要传入的DataReader</param>
        /// <returns>返回的实体类</returns>
        private EntityData.His.ClinicalPathway.CPPathscheduleData GetData(IDataReader reader)
        {
            // Every query method calls this overload, so only the seven table columns are mapped
            // and no extra action runs.
            return this.GetData(reader,null);
        }

        /// <summary>
        /// 根据DataReader，返回一个CPPathscheduleData实体类
        /// </summary>
        /// <param name="reader">需要传入的DataReader</param>
        /// <param name="action">赋值操作</param>
        /// <returns>返回的实体类</returns>
        private EntityData.His.ClinicalPathway.CPPathscheduleData GetData(IDataReader reader, Action<IDataReader, EntityData.His.ClinicalPathway.CPPathscheduleData> action)
        {
            // Builds a fresh entity for each row. Each column is read by name, so the reader must
            // expose all seven columns even when a caller supplies its own SQL, or the indexer
            // throws. A column holding DBNull is skipped, which leaves that property at the
            // entity's default instead of failing the conversion.
            EntityData.His.ClinicalPathway.CPPathscheduleData entity=new EntityData.His.ClinicalPathway.CPPathscheduleData();
            if (reader["CLINICALPATHID"] != DBNull.Value) entity.Clinicalpathid = reader["CLINICALPATHID"].ToString();
            if (reader["DATEDESCRIPTION"] != DBNull.Value) entity.Datedescription = reader["DATEDESCRIPTION"].ToString();
            // Integer columns go through Convert.ToInt32, which accepts whatever numeric type the
            // provider returns. For example, a decimal 3 becomes 3, a fractional value is rounded
            // to the nearest integer (ties to even), and a value outside the int range throws
            // OverflowException.
            if (reader["DATEOFADMISSIONCOUNT"] != DBNull.Value) entity.Dateofadmissioncount = Convert.ToInt32(reader["DATEOFADMISSIONCOUNT"]);
            if (reader["ENDDAY"] != DBNull.Value) entity.Endday = Convert.ToInt32(reader["ENDDAY"]);
            if (reader["PATHSCHEDULEID"] != DBNull.Value) entity.Pathscheduleid = Convert.ToInt32(reader["PATHSCHEDULEID"]);
            if (reader["STARTDAY"] != DBNull.Value) entity.Startday = Convert.ToInt32(reader["STARTDAY"]);
            if (reader["UNITTEXT"] != DBNull.Value) entity.Unittext = reader["UNITTEXT"].ToString();

            // 执行额外的操作
            if (action != null) action(reader, entity);


            // Called only after the columns and the optional action have filled the entity, so it
            // runs against the fully loaded values.
            entity.AcceptChange();
            return entity;
        }
		#endregion
        
		#region 执行增、删、改方法
		/// <summary>
        /// 添加一个CP_PATHSCHEDULE实体
        /// </summary>
        /// <param name="entity">CPPathscheduleData实体类</param>
        /// <returns>返回受影响的行数</returns>
        public int Insert(EntityData.His.ClinicalPathway.CPPathscheduleData entity)
        {
            try
            {
                // All seven columns are written, including the key columns CLINICALPATHID and
                // PATHSCHEDULEID, so the caller must set both on the entity first. The values are
                // passed as named parameters rather than being spliced into the statement text.
                String strSql = "INSERT INTO CP_PATHSCHEDULE (CLINICALPATHID,DATEDESCRIPTION,DATEOFADMISSIONCOUNT,ENDDAY,PATHSCHEDULEID,STARTDAY,UNITTEXT) VALUES (@CLINICALPATHID,@DATEDESCRIPTION,@DATEOFADMISSIONCOUNT,@ENDDAY,@PATHSCHEDULEID,@STARTDAY,@UNITTEXT)";
                QueryParameterCollection paramList = new QueryParameterCollection();
                paramList.Add("@CLINICALPATHID", entity.Clinicalpathid);
                paramList.Add("@DATEDESCRIPTION", entity.Datedescription);
                paramList.Add("@DATEOFADMISSIONCOUNT", entity.Dateofadmissioncount);
                paramList.Add("@ENDDAY", entity.Endday);
                paramList.Add("@PATHSCHEDULEID", entity.Pathscheduleid);
                paramList.Add("@STARTDAY", entity.Startday);
                paramList.Add("@UNITTEXT", entity.Unittext);
                return this.data.ExecuteNonQuery(strSql, paramList);
            }
            catch (Exception ex)
            {
                // Every failure, from building parameters to executing, is rethrown as a
                // LogonException that carries the original message and exception, so callers catch
                // that type rather than provider exceptions.
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 更新一个CPPathscheduleData实体类
        /// </summary>
        /// <param name="entity">CPPathscheduleData实体类</param>
        /// <returns>返回受影响的行数</returns>
        public int Update(EntityData.His.ClinicalPathway.CPPathscheduleData entity)
        {
            try
            {
                // Only the five non-key columns are updated, and CLINICALPATHID and PATHSCHEDULEID
                // just select the row. An entity whose keys match no row changes nothing, and the
                // method returns 0 rather than throwing.
                String strSql = "UPDATE CP_PATHSCHEDULE SET DATEDESCRIPTION=@DATEDESCRIPTION,DATEOFADMISSIONCOUNT=@DATEOFADMISSIONCOUNT,ENDDAY=@ENDDAY,STARTDAY=@STARTDAY,UNITTEXT=@UNITTEXT WHERE CLINICALPATHID=@CLINICALPATHID AND PATHSCHEDULEID=@PATHSCHEDULEID";
                QueryParameterCollection paramList = new QueryParameterCollection();
                paramList.Add("@DATEDESCRIPTION", entity.Datedescription);
                paramList.Add("@DATEOFADMISSIONCOUNT", entity.Dateofadmissioncount);
                paramList.Add("@ENDDAY", entity.Endday);
                paramList.Add("@STARTDAY", entity.Startday);
                paramList.Add("@UNITTEXT", entity.Unittext);
                paramList.Add("@CLINICALPATHID", entity.Clinicalpathid);
                paramList.Add("@PATHSCHEDULEID", entity.Pathscheduleid);
                return this.data.ExecuteNonQuery(strSql, paramList);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 删除一个CPPathscheduleData实体类
        /// </summary>
        /// <param name="clinicalpathid">字段CLINICALPATHID</param>
        /// <param name="pathscheduleid">字段PATHSCHEDULEID</param>
        /// <returns>返回受影响的行数</returns>
        public int Delete(string clinicalpathid,int pathscheduleid)
        {
            try
            {
                // Both key columns must match, so only rows for one path and one schedule number
                // are removed. The returned count is 0 when nothing matched.
                String strSql = "DELETE FROM CP_PATHSCHEDULE WHERE CLINICALPATHID=@CLINICALPATHID AND PATHSCHEDULEID=@PATHSCHEDULEID";
                QueryParameterCollection paramList = new QueryParameterCollection();
                paramList.Add("@CLINICALPATHID", clinicalpathid);
                paramList.Add("@PATHSCHEDULEID", pathscheduleid);
                return this.data.ExecuteNonQuery(strSql, paramList);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除指定CLINICALPATHID的所有CPPathscheduleData数据
        /// </summary>
        /// <param name="clinicalpathid">字段CLINICALPATHID</param>
        /// <returns>返回受影响的行数</returns>
        public int DeletePath(string clinicalpathid)
        {
            try
            {
                // Matches on CLINICALPATHID alone, so every schedule row of that path is removed
                // in one statement. A path with three schedule rows returns 3, and a path with
                // none returns 0.
                String strSql = "DELETE FROM CP_PATHSCHEDULE WHERE CLINICALPATHID=@CLINICALPATHID";
                QueryParameterCollection paramList = new QueryParameterCollection();
                paramList.Add("@CLINICALPATHID", clinicalpathid);
                return this.data.ExecuteNonQuery(strSql, paramList);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		#endregion
        
        #region 查询实体

        /// 获取所有的CP_PATHSCHEDULE数据
        /// <returns>返回查询到的列表数据</returns>
        public EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> GetAll()
        {
            // Null for both arguments selects the built-in SELECT with no ordering, which returns
            // every row of CP_PATHSCHEDULE.
            return this.GetAll(null, null);
        }

        /// <summary>
        /// The flag decides how context is read. True treats it as ORDER BY text for the built-in
        /// query, and false treats it as a complete SQL statement. For example, GetAll(true,
        /// "STARTDAY") returns the whole table ordered by STARTDAY.
        /// </summary>
        public EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> GetAll(bool isOrderBy, string context)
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

        public EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> arr = new EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData>();
                // A null or empty orderBy adds no suffix; otherwise " ORDER BY " is prefixed, so
                // "STARTDAY DESC" becomes " ORDER BY STARTDAY DESC".
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // When sqlText is given, the built-in column list is dropped and orderBy is
                // appended to the caller's text. The statement runs without parameters, so any
                // values must already be in the text, and it must still return all seven columns
                // for GetData.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CLINICALPATHID,DATEDESCRIPTION,DATEOFADMISSIONCOUNT,ENDDAY,PATHSCHEDULEID,STARTDAY,UNITTEXT FROM CP_PATHSCHEDULE" + orderBy : sqlText + orderBy;
                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    // Each row becomes its own entity, and an empty result yields an empty list,
                    // not null.
                    while (reader.Read())
                    {
                        EntityData.His.ClinicalPathway.CPPathscheduleData data = GetData(reader);
                        arr.Add(data);
                    }
                }
                return arr;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// 获取所有的CP_PATHSCHEDULE数据
        /// <param name="whereClause">WHERE 子句</param>
        /// <returns>返回查询到的列表数据</returns>
        public EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> Get(string whereClause)
        {
            // Null order and null SQL mean the built-in SELECT, filtered only by whereClause and
            // left unordered.
            return this.Get(whereClause, null, null);
        }

        /// 获取所有的CP_PATHSCHEDULE数据
        /// <param name="whereClause">WHERE 子句</param>
        /// <param name="isOrderBy">True 表示查询排序，False 全sql</param>
        /// <param name="context">排序或者sql语句</param>
        /// <returns>返回查询到的列表数据</returns>
        public EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Uses the same flag rule as GetAll: true passes context on as ORDER BY text, and
            // false passes it as the full SQL that whereClause is appended to.
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }

        /// 获取所有的CP_PATHSCHEDULE数据
        /// <returns>返回查询到的列表数据</returns>
        public EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData> arr = new EntityList<EntityData.His.ClinicalPathway.CPPathscheduleData>();
                // whereClause is given without the WHERE keyword, which is added here, and the
                // final text is built as base + where + order. For example, "CLINICALPATHID='P1'"
                // with orderBy "STARTDAY" gives "SELECT ... FROM CP_PATHSCHEDULE WHERE
                // CLINICALPATHID='P1' ORDER BY STARTDAY".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // With a caller-supplied sqlText, the WHERE and ORDER BY parts are still appended
                // after it, so that text must end where a WHERE clause can directly follow.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CLINICALPATHID,DATEDESCRIPTION,DATEOFADMISSIONCOUNT,ENDDAY,PATHSCHEDULEID,STARTDAY,UNITTEXT FROM CP_PATHSCHEDULE" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EntityData.His.ClinicalPathway.CPPathscheduleData data = GetData(reader);
                        arr.Add(data);
                    }
                }
                return arr;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
        /// 根据CLINICALPATHID,PATHSCHEDULEID获取数据
        /// </summary>
        /// <param name="clinicalpathid">字段CLINICALPATHID</param>
        /// <param name="pathscheduleid">字段PATHSCHEDULEID</param>
        /// <returns>返回的实体类</returns>
        public EntityData.His.ClinicalPathway.CPPathscheduleData GetByPrimaryKey(string clinicalpathid,int pathscheduleid)
        {
            // Runs the built-in keyed SELECT.
            return this.GetByPrimaryKey(clinicalpathid, pathscheduleid, null);
        }
		
        /// <summary>
        /// 根据CLINICALPATHID,PATHSCHEDULEID获取数据
        /// </summary>
        /// <param name="clinicalpathid">字段CLINICALPATHID</param>
        /// <param name="pathscheduleid">字段PATHSCHEDULEID</param>
        /// <param name="sqlText">全sql</param>
        /// <returns>返回的实体类</returns>
        public EntityData.His.ClinicalPathway.CPPathscheduleData GetByPrimaryKey(string clinicalpathid,int pathscheduleid, string sqlText)
        {
            try
            {
                // Stays null when no row matches, so a missing key gives the caller null rather
                // than an exception.
                EntityData.His.ClinicalPathway.CPPathscheduleData entity=null;
                // A caller-supplied sqlText replaces the query entirely, but both key parameters
                // below are still bound, so that text can refer to @CLINICALPATHID and
                // @PATHSCHEDULEID.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CLINICALPATHID,DATEDESCRIPTION,DATEOFADMISSIONCOUNT,ENDDAY,PATHSCHEDULEID,STARTDAY,UNITTEXT FROM CP_PATHSCHEDULE WHERE CLINICALPATHID=@CLINICALPATHID AND PATHSCHEDULEID=@PATHSCHEDULEID" : sqlText;
                QueryParameterCollection paramList = new QueryParameterCollection();
                paramList.Add("@CLINICALPATHID", clinicalpathid);
                paramList.Add("@PATHSCHEDULEID", pathscheduleid);
                using (IDataReader reader = this.data.ExecuteReader(sqlText, paramList))
                {
                    // Each row read overwrites entity, so if a custom query returns several rows,
                    // the last one is returned. The built-in query filters on both key columns.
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
