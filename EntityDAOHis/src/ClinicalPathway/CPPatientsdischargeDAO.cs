/********************************************************
 * Description:Tables:CP_PATIENTSDISCHARGE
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
	/// 针对表CP_PATIENTSDISCHARGE的数据访问对象（CP_PATIENTSDISCHARGE Data Access Object）
	/// 相当于JAVA系统框架中的IBatis的SqlMap.xml配置文件，这里直接用代码表达
	/// </summary>
	public class CPPatientsdischargeDAO
	{
        /// <summary>
        /// 数据访问基类
        /// </summary>
        private IDataAccess data;

        /// <summary>
        /// 构造体
        /// </summary>
        /// <param name="data">传入的数据访问类</param>
        public CPPatientsdischargeDAO(IDataAccess data)
        {
			// Stores the access object that every method below uses for its SQL. It is not checked
			// here, so a null value fails on the first call and is then wrapped like any other
			// error.
			this.data = data;
        }
        
        #region 私有方法
        /// <summary>
        /// 根据DataReader，返回一个CPPatientsdischargeData实体类
        /// </summary>
        /// <param name="reader">需要传入的DataReader</param>
        /// <returns>返回的实体类</returns>
        private EntityData.His.ClinicalPathway.CPPatientsdischargeData GetData(IDataReader reader)
        {
            // Query methods call this overload, so rows are mapped from the seven table columns
            // only.
            return this.GetData(reader,null);
        }

        /// <summary>
        /// 根据DataReader，返回一个CPPatientsdischargeData实体类
        /// </summary>
        /// <param name="reader">需要传入的DataReader</param>
        /// <param name="action">赋值操作</param>
        /// <returns>返回的实体类</returns>
        private EntityData.His.ClinicalPathway.CPPatientsdischargeData GetData(IDataReader reader, Action<IDataReader, EntityData.His.ClinicalPathway.CPPatientsdischargeData> action)
        {
            // Creates one entity per row and reads every column by name, so any custom SQL passed
            // to the query methods must return all seven columns. Columns holding DBNull are
            // skipped and keep the entity's default.
            EntityData.His.ClinicalPathway.CPPatientsdischargeData entity=new EntityData.His.ClinicalPathway.CPPatientsdischargeData();
            if (reader["CONTENT"] != DBNull.Value) entity.Content = reader["CONTENT"].ToString();
            if (reader["CONTENTTYPE"] != DBNull.Value) entity.Contenttype = reader["CONTENTTYPE"].ToString();
            // ISCOMPLETE and PDNUMBER pass through Convert.ToInt32, which rounds a fractional
            // numeric value to the nearest integer and throws OverflowException outside the int
            // range.
            if (reader["ISCOMPLETE"] != DBNull.Value) entity.Iscomplete = Convert.ToInt32(reader["ISCOMPLETE"]);
            // OPERATIME goes through Convert.ToDateTime, which takes a provider DateTime directly
            // or parses a string with the current culture, throwing FormatException if parsing
            // fails.
            if (reader["OPERATIME"] != DBNull.Value) entity.Operatime = Convert.ToDateTime(reader["OPERATIME"]);
            if (reader["OPERATIONUSER"] != DBNull.Value) entity.Operationuser = reader["OPERATIONUSER"].ToString();
            if (reader["PATIENTSCLINICALID"] != DBNull.Value) entity.Patientsclinicalid = reader["PATIENTSCLINICALID"].ToString();
            if (reader["PDNUMBER"] != DBNull.Value) entity.Pdnumber = Convert.ToInt32(reader["PDNUMBER"]);

            // 执行额外的操作
            if (action != null) action(reader, entity);


            // Runs last, after the columns and the optional action have been assigned.
            entity.AcceptChange();
            return entity;
        }
		#endregion
        
		#region 执行增、删、改方法
		/// <summary>
        /// 添加一个CP_PATIENTSDISCHARGE实体
        /// </summary>
        /// <param name="entity">CPPatientsdischargeData实体类</param>
        /// <returns>返回受影响的行数</returns>
        public int Insert(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity)
        {
            try
            {
                // Both key columns, PATIENTSCLINICALID and PDNUMBER, are inserted from the entity,
                // so they must be set before calling. OPERATIME is also written from the entity
                // rather than taken from the database clock.
                String strSql = "INSERT INTO CP_PATIENTSDISCHARGE (CONTENT,CONTENTTYPE,ISCOMPLETE,OPERATIME,OPERATIONUSER,PATIENTSCLINICALID,PDNUMBER) VALUES (@CONTENT,@CONTENTTYPE,@ISCOMPLETE,@OPERATIME,@OPERATIONUSER,@PATIENTSCLINICALID,@PDNUMBER)";
                QueryParameterCollection paramList = new QueryParameterCollection();
                paramList.Add("@CONTENT", entity.Content);
                paramList.Add("@CONTENTTYPE", entity.Contenttype);
                paramList.Add("@ISCOMPLETE", entity.Iscomplete);
                paramList.Add("@OPERATIME", entity.Operatime);
                paramList.Add("@OPERATIONUSER", entity.Operationuser);
                paramList.Add("@PATIENTSCLINICALID", entity.Patientsclinicalid);
                paramList.Add("@PDNUMBER", entity.Pdnumber);
                return this.data.ExecuteNonQuery(strSql, paramList);
            }
            catch (Exception ex)
            {
                // Any exception is rethrown as a LogonException built from the original message
                // and exception, the same wrapping every public method here uses.
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 更新一个CPPatientsdischargeData实体类
        /// </summary>
        /// <param name="entity">CPPatientsdischargeData实体类</param>
        /// <returns>返回受影响的行数</returns>
        public int Update(EntityData.His.ClinicalPathway.CPPatientsdischargeData entity)
        {
            try
            {
                // OPERATIME and OPERATIONUSER are overwritten with whatever the entity holds. The
                // two key columns only locate the row, so changing them on the entity targets a
                // different row instead of renaming this one, and a key with no matching row gives
                // 0.
                String strSql = "UPDATE CP_PATIENTSDISCHARGE SET CONTENT=@CONTENT,CONTENTTYPE=@CONTENTTYPE,ISCOMPLETE=@ISCOMPLETE,OPERATIME=@OPERATIME,OPERATIONUSER=@OPERATIONUSER WHERE PATIENTSCLINICALID=@PATIENTSCLINICALID AND PDNUMBER=@PDNUMBER";
                QueryParameterCollection paramList = new QueryParameterCollection();
                paramList.Add("@CONTENT", entity.Content);
                paramList.Add("@CONTENTTYPE", entity.Contenttype);
                paramList.Add("@ISCOMPLETE", entity.Iscomplete);
                paramList.Add("@OPERATIME", entity.Operatime);
                paramList.Add("@OPERATIONUSER", entity.Operationuser);
                paramList.Add("@PATIENTSCLINICALID", entity.Patientsclinicalid);
                paramList.Add("@PDNUMBER", entity.Pdnumber);
                return this.data.ExecuteNonQuery(strSql, paramList);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 删除一个CPPatientsdischargeData实体类
        /// </summary>
        /// <param name="patientsclinicalid">字段PATIENTSCLINICALID</param>
        /// <param name="pdnumber">字段PDNUMBER</param>
        /// <returns>返回受影响的行数</returns>
        public int Delete(string patientsclinicalid,int pdnumber)
        {
            try
            {
                // Removes the row matching both PATIENTSCLINICALID and PDNUMBER and returns the
                // affected count, which is 0 when nothing matches.
                String strSql = "DELETE FROM CP_PATIENTSDISCHARGE WHERE PATIENTSCLINICALID=@PATIENTSCLINICALID AND PDNUMBER=@PDNUMBER";
                QueryParameterCollection paramList = new QueryParameterCollection();
                paramList.Add("@PATIENTSCLINICALID", patientsclinicalid);
                paramList.Add("@PDNUMBER", pdnumber);
                return this.data.ExecuteNonQuery(strSql, paramList);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		#endregion
        
        #region 查询实体

        /// 获取所有的CP_PATIENTSDISCHARGE数据
        /// <returns>返回查询到的列表数据</returns>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> GetAll()
        {
            // Both arguments are null, so this runs the built-in SELECT over the whole table,
            // unordered.
            return this.GetAll(null, null);
        }

        /// <summary>
        /// True means context is an ORDER BY expression for the built-in query, and false means
        /// context is the complete statement to run, so GetAll(false, sql) runs sql unchanged.
        /// </summary>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> GetAll(bool isOrderBy, string context)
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

        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> arr = new EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData>();
                // For example, orderBy "PDNUMBER" becomes " ORDER BY PDNUMBER", while null or ""
                // adds nothing.
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // A non-empty sqlText replaces the built-in SELECT but still receives the ORDER BY
                // suffix, and it runs with no parameters.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CONTENT,CONTENTTYPE,ISCOMPLETE,OPERATIME,OPERATIONUSER,PATIENTSCLINICALID,PDNUMBER FROM CP_PATIENTSDISCHARGE" + orderBy : sqlText + orderBy;
                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    // With no rows, the list stays empty and is still returned, not null.
                    while (reader.Read())
                    {
                        EntityData.His.ClinicalPathway.CPPatientsdischargeData data = GetData(reader);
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

        /// 获取所有的CP_PATIENTSDISCHARGE数据
        /// <param name="whereClause">WHERE 子句</param>
        /// <returns>返回查询到的列表数据</returns>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> Get(string whereClause)
        {
            // Delegates with no ordering and the built-in SELECT.
            return this.Get(whereClause, null, null);
        }

        /// 获取所有的CP_PATIENTSDISCHARGE数据
        /// <param name="whereClause">WHERE 子句</param>
        /// <param name="isOrderBy">True 表示查询排序，False 全sql</param>
        /// <param name="context">排序或者sql语句</param>
        /// <returns>返回查询到的列表数据</returns>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Routes context to orderBy when the flag is true, and to sqlText otherwise.
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }

        /// 获取所有的CP_PATIENTSDISCHARGE数据
        /// <returns>返回查询到的列表数据</returns>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData> arr = new EntityList<EntityData.His.ClinicalPathway.CPPatientsdischargeData>();
                // The WHERE keyword is prepended here, so whereClause holds only the condition.
                // For example, "PATIENTSCLINICALID='X' AND ISCOMPLETE=1" with orderBy "PDNUMBER"
                // yields "SELECT ... FROM CP_PATIENTSDISCHARGE WHERE PATIENTSCLINICALID='X' AND
                // ISCOMPLETE=1 ORDER BY PDNUMBER".
                whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
                orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
                // With a custom sqlText, the order is still sqlText, then WHERE, then ORDER BY, so
                // that text must accept a WHERE clause directly after it.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CONTENT,CONTENTTYPE,ISCOMPLETE,OPERATIME,OPERATIONUSER,PATIENTSCLINICALID,PDNUMBER FROM CP_PATIENTSDISCHARGE" + whereClause + orderBy : sqlText + whereClause + orderBy;
                using (IDataReader reader = this.data.ExecuteReader(sqlText))
                {
                    while (reader.Read())
                    {
                        EntityData.His.ClinicalPathway.CPPatientsdischargeData data = GetData(reader);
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
        /// 根据PATIENTSCLINICALID,PDNUMBER获取数据
        /// </summary>
        /// <param name="patientsclinicalid">字段PATIENTSCLINICALID</param>
        /// <param name="pdnumber">字段PDNUMBER</param>
        /// <returns>返回的实体类</returns>
        public EntityData.His.ClinicalPathway.CPPatientsdischargeData GetByPrimaryKey(string patientsclinicalid,int pdnumber)
        {
            // Uses the built-in keyed SELECT.
            return this.GetByPrimaryKey(patientsclinicalid, pdnumber, null);
        }
		
        /// <summary>
        /// 根据PATIENTSCLINICALID,PDNUMBER获取数据
        /// </summary>
        /// <param name="patientsclinicalid">字段PATIENTSCLINICALID</param>
        /// <param name="pdnumber">字段PDNUMBER</param>
        /// <param name="sqlText">全sql</param>
        /// <returns>返回的实体类</returns>
        public EntityData.His.ClinicalPathway.CPPatientsdischargeData GetByPrimaryKey(string patientsclinicalid,int pdnumber, string sqlText)
        {
            try
            {
                // Remains null when the key matches no row.
                EntityData.His.ClinicalPathway.CPPatientsdischargeData entity=null;
                // A custom sqlText replaces the keyed query, but @PATIENTSCLINICALID and @PDNUMBER
                // are bound regardless and can be used in it.
                sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CONTENT,CONTENTTYPE,ISCOMPLETE,OPERATIME,OPERATIONUSER,PATIENTSCLINICALID,PDNUMBER FROM CP_PATIENTSDISCHARGE WHERE PATIENTSCLINICALID=@PATIENTSCLINICALID AND PDNUMBER=@PDNUMBER" : sqlText;
                QueryParameterCollection paramList = new QueryParameterCollection();
                paramList.Add("@PATIENTSCLINICALID", patientsclinicalid);
                paramList.Add("@PDNUMBER", pdnumber);
                using (IDataReader reader = this.data.ExecuteReader(sqlText, paramList))
                {
                    // Every row read overwrites entity, so a custom query that returns several
                    // rows hands back the last one.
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
