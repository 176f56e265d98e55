/*
 * Maps rows of CP_PATIENTSCLINICAL to CPPatientsclinicalData entities and writes entities back
 * through the IDataAccess given to the constructor. Reads go through ExecuteReader and the shared
 * GetData mapper. GetData copies each non-null column onto a new entity and then calls
 * AcceptChange on it. Insert and Update bind all nine entity properties to named @ parameters. The
 * list readers take caller-built WHERE, ORDER BY or complete SQL text and concatenate it as given,
 * so any custom statement must still return all nine columns GetData reads. Exceptions from the
 * database work are rethrown as LogonException, with the original kept as inner exception.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.ClinicalPathway;

namespace EntityDAO.His.ClinicalPathway
{
	public class CPPatientsclinicalDAO
	{
		private IDataAccess data;

		public CPPatientsclinicalDAO(IDataAccess data)
		{
			this.data = data;
		}

		#region get the entity data with data reader
		/// <summary>
		/// Maps a row with no extra step. Every reader method in this class uses this overload.
		/// </summary>
		private CPPatientsclinicalData GetData(IDataReader reader)
		{
			return GetData(reader,null);
		}
		/// <summary>
		/// Sets a property only when its column is not DBNull, so a NULL column leaves the property
		/// at the value a fresh CPPatientsclinicalData holds. All nine column names must exist in
		/// the reader, or the indexer throws. The optional action runs after the standard columns,
		/// so a caller can copy extra columns from a custom query onto the same entity.
		/// </summary>
		private CPPatientsclinicalData GetData(IDataReader reader, Action<IDataReader, CPPatientsclinicalData> action)
		{
			var item = new CPPatientsclinicalData();
			if(reader["CLINICALPATHID"] != System.DBNull.Value)
			{
				item.Clinicalpathid = reader["CLINICALPATHID"].ToString();
			}
			if(reader["CURRENTINHOSMARK"] != System.DBNull.Value)
			{
				// Convert accepts whatever numeric type the provider returns. For example, a
				// decimal 1 stored in the column becomes the int 1.
				item.Currentinhosmark = Convert.ToInt32(reader["CURRENTINHOSMARK"]);
			}
			if(reader["DATEOFADMISSIONCOUNT"] != System.DBNull.Value)
			{
				item.Dateofadmissioncount = Convert.ToDecimal(reader["DATEOFADMISSIONCOUNT"]);
			}
			if(reader["INHOSID"] != System.DBNull.Value)
			{
				item.Inhosid = reader["INHOSID"].ToString();
			}
			if(reader["INTOPATHTIME"] != System.DBNull.Value)
			{
				item.Intopathtime = Convert.ToDateTime(reader["INTOPATHTIME"]);
			}
			if(reader["ISNORMAL"] != System.DBNull.Value)
			{
				item.Isnormal = Convert.ToInt32(reader["ISNORMAL"]);
			}
			if (reader["OPERATIONUSER"] != System.DBNull.Value)
			{
				item.Operationuser = reader["OPERATIONUSER"].ToString();
			}
			if (reader["OUTPATHTIME"] != System.DBNull.Value)
			{
				item.Outpathtime = Convert.ToDateTime(reader["OUTPATHTIME"]);
			}
			if (reader["PATIENTSCLINICALID"] != System.DBNull.Value)
			{
				item.Patientsclinicalid = reader["PATIENTSCLINICALID"].ToString();
			}
			if(action != null) action(reader, item);
			// Called after the callback, so values that the callback sets are included in this
			// call as well.
			item.AcceptChange();
			return item;
		}
		#endregion

		#region basic operations
		/// <summary>
		/// Insert a new object CPPatientsclinicalData into the database
		/// </summary>
		/// <param name="entity">Specified CPPatientsclinicalData object</param>
		/// <returns>The numbers of affected rows</returns>
		public int Insert(CPPatientsclinicalData entity)
		{
			try
			{
				// All nine values, including the key PATIENTSCLINICALID, come from the entity;
				// nothing is generated in this method. The method returns the count that
				// ExecuteNonQuery reports.
				string sqlText = "INSERT INTO CP_PATIENTSCLINICAL "
				+"(CLINICALPATHID,CURRENTINHOSMARK,DATEOFADMISSIONCOUNT,INHOSID,INTOPATHTIME,ISNORMAL,OPERATIONUSER,OUTPATHTIME,PATIENTSCLINICALID) VALUES "
				+"(@CLINICALPATHID,@CURRENTINHOSMARK,@DATEOFADMISSIONCOUNT,@INHOSID,@INTOPATHTIME,@ISNORMAL,@OPERATIONUSER,@OUTPATHTIME,@PATIENTSCLINICALID)";
			
				QueryParameterCollection queryParas = new QueryParameterCollection();
				queryParas.Add("@CLINICALPATHID", entity.Clinicalpathid);
				queryParas.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
				queryParas.Add("@DATEOFADMISSIONCOUNT", entity.Dateofadmissioncount);
				queryParas.Add("@INHOSID", entity.Inhosid);
				queryParas.Add("@INTOPATHTIME", entity.Intopathtime);
				queryParas.Add("@ISNORMAL", entity.Isnormal);
				queryParas.Add("@OPERATIONUSER", entity.Operationuser);
				queryParas.Add("@OUTPATHTIME", entity.Outpathtime);
				queryParas.Add("@PATIENTSCLINICALID", entity.Patientsclinicalid);

				return data.ExecuteNonQuery(sqlText, queryParas);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Update a object CPPatientsclinicalData to the database
		/// </summary>
		/// <param name="entity">Specified CPPatientsclinicalData object</param>
		/// <returns>The numbers of affected rows</returns>
		public int Update(CPPatientsclinicalData entity)
		{
			try
			{
				// Sets the eight non-key columns and finds the row by PATIENTSCLINICALID, so the
				// key itself is never changed. An unknown key matches no row and updates nothing;
				// it does not cause a failure.
				string sqlText = "UPDATE CP_PATIENTSCLINICAL SET "
				+ "CLINICALPATHID=@CLINICALPATHID,CURRENTINHOSMARK=@CURRENTINHOSMARK,DATEOFADMISSIONCOUNT=@DATEOFADMISSIONCOUNT,INHOSID=@INHOSID,"
				+ "INTOPATHTIME=@INTOPATHTIME,ISNORMAL=@ISNORMAL,OPERATIONUSER=@OPERATIONUSER,OUTPATHTIME=@OUTPATHTIME "
				+ "WHERE PATIENTSCLINICALID=@PATIENTSCLINICALID";
				
				QueryParameterCollection queryParas = new QueryParameterCollection();
				queryParas.Add("@CLINICALPATHID", entity.Clinicalpathid);
				queryParas.Add("@CURRENTINHOSMARK", entity.Currentinhosmark);
				queryParas.Add("@DATEOFADMISSIONCOUNT", entity.Dateofadmissioncount);
				queryParas.Add("@INHOSID", entity.Inhosid);
				queryParas.Add("@INTOPATHTIME", entity.Intopathtime);
				queryParas.Add("@ISNORMAL", entity.Isnormal);
				queryParas.Add("@OPERATIONUSER", entity.Operationuser);
				queryParas.Add("@OUTPATHTIME", entity.Outpathtime);
				queryParas.Add("@PATIENTSCLINICALID", entity.Patientsclinicalid);

				return data.ExecuteNonQuery(sqlText, queryParas);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Delete a object CPPatientsclinicalData from the database
		/// </summary>
		/// <param name="patientsclinicalid">Primary Key</param>
		/// <returns>The numbers of affected rows</returns>
		public int Delete(string patientsclinicalid)
		{
			try
			{
				// An unknown key matches no row, so nothing is deleted and no exception is raised.
				string sqlText = "DELETE FROM CP_PATIENTSCLINICAL WHERE PATIENTSCLINICALID=@PATIENTSCLINICALID";
				QueryParameterCollection queryParas = new QueryParameterCollection();
				queryParas.Add("@PATIENTSCLINICALID", patientsclinicalid);
				return data.ExecuteNonQuery(sqlText, queryParas);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Get all data from the database
		/// </summary>
		/// <returns>All of objects are CPPatientsclinicalData</returns>
		public EntityList<CPPatientsclinicalData> GetAll()
		{
			// Passing two nulls selects the built-in nine-column SELECT with no ordering.
			return GetAll(null, null);
		}
		/// <summary>
		/// Get all data from the database
		/// </summary>
		/// <param name="context">Whether you use which to construct the ORDER BY clause or the WHERE clause</param>
		/// <returns>All of objects are CPPatientsclinicalData</returns>
		public EntityList<CPPatientsclinicalData> GetAll(bool isOrderBy, string context)
		{
			// isOrderBy decides whether context is read as an ORDER BY expression or as a complete
			// statement. For example, (true, "INTOPATHTIME DESC") runs the default SELECT ending
			// in ORDER BY INTOPATHTIME DESC, while (false, text) runs the given text unchanged.
			if (isOrderBy)
			{
				return GetAll(context, null);
			}
			return GetAll(null, context);
		}
		/// <summary>
		/// Get all data from the database
		/// </summary>
		/// <param name="orderBy">The ORDER BY condition</param>
		/// <param name="sqlText">The complete SQL statement</param>
		/// <returns>All of objects are CPPatientsclinicalData</returns>
		public EntityList<CPPatientsclinicalData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				EntityList<CPPatientsclinicalData> entities = new EntityList<CPPatientsclinicalData>();
				// ORDER BY is added only for a non-empty string. It is also appended to custom
				// sqlText, so that text must not already contain its own ORDER BY.
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : (" ORDER BY " + orderBy);
				sqlText = string.IsNullOrEmpty(sqlText) 
					? ("SELECT CLINICALPATHID,CURRENTINHOSMARK,DATEOFADMISSIONCOUNT,INHOSID,INTOPATHTIME,ISNORMAL,OPERATIONUSER,OUTPATHTIME,PATIENTSCLINICALID FROM CP_PATIENTSCLINICAL" + orderBy) 
					: (sqlText + orderBy);

				// The statement runs without parameters, so custom text must not contain
				// placeholders. The using block disposes the reader even when GetData throws
				// partway through the rows.
				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						var item = GetData(reader);
						entities.Add(item);
					}
				}
				return entities;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Get the suitable data from the database
		/// </summary>
		/// <param name="whereClause">The WHERE condition</param>
		/// <returns>All of objects are CPPatientsclinicalData</returns>
		public EntityList<CPPatientsclinicalData> Get(string whereClause)
		{
			return Get(whereClause, null, null);
		}
		/// <summary>
		/// Get the suitable data from the database
		/// </summary>
		/// <param name="context">Whether you use which to construct the ORDER BY clause or the WHERE clause</param>
		/// <returns>All of objects are CPPatientsclinicalData</returns>
		public EntityList<CPPatientsclinicalData> Get(string whereClause, bool isOrderBy, string context)
		{
			// Routes context the same way as the bool overload of GetAll, and whereClause is
			// applied in both branches.
			if (isOrderBy)
			{
				return Get(whereClause, context, null);
			}
			return Get(whereClause, null, context);
		}
		/// <summary>
		/// Get the suitable data from the database
		/// </summary>
		/// <param name="whereClause">The WHERE condition</param>
		/// <param name="orderBy">The ORDER BY condition</param>
		/// <param name="sqlText">The complete SQL statement</param>
		/// <returns>All of objects are CPPatientsclinicalData</returns>
		public EntityList<CPPatientsclinicalData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<CPPatientsclinicalData> entities = new EntityList<CPPatientsclinicalData>();
				// For example, whereClause "ISNORMAL = -1" and orderBy "OUTPATHTIME" produce
				// ...FROM CP_PATIENTSCLINICAL WHERE ISNORMAL = -1 ORDER BY OUTPATHTIME. With
				// custom sqlText, " WHERE ..." is appended after that text, so the text must end
				// where a WHERE clause may follow.
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : (" WHERE " + whereClause);
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : (" ORDER BY " + orderBy);
				sqlText = string.IsNullOrEmpty(sqlText) 
					? ("SELECT CLINICALPATHID,CURRENTINHOSMARK,DATEOFADMISSIONCOUNT,INHOSID,INTOPATHTIME,ISNORMAL,OPERATIONUSER,OUTPATHTIME,PATIENTSCLINICALID FROM CP_PATIENTSCLINICAL" + whereClause + orderBy) 
					: (sqlText + whereClause + orderBy);

				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						var item = GetData(reader);
						entities.Add(item);
					}
				}
				return entities;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Get a object CPPatientsclinicalData with the specified primary key
		/// </summary>
		/// <param name="patientsclinicalid">Primary Key</param>
		/// <returns>A object CPPatientsclinicalData</returns>
		public CPPatientsclinicalData GetByPrimaryKey(string patientsclinicalid)
		{
			return  GetByPrimaryKey( patientsclinicalid,null);
		}
		/// <summary>
		/// Get a object CPPatientsclinicalData with the specified primary key
		/// </summary>
		/// <param name="patientsclinicalid">Primary Key</param>
		/// <param name="sqlText">The complete SQL statement</param>
		/// <returns>A object CPPatientsclinicalData</returns>
		public CPPatientsclinicalData GetByPrimaryKey(string patientsclinicalid, string sqlText)
		{
			try
			{
				CPPatientsclinicalData entity = null;
				// A custom statement must use the parameter name @PATIENTSCLINICALID, because that
				// parameter is always bound.
				sqlText = string.IsNullOrEmpty(sqlText) 
				? "SELECT CLINICALPATHID,CURRENTINHOSMARK,DATEOFADMISSIONCOUNT,INHOSID,INTOPATHTIME,ISNORMAL,OPERATIONUSER,OUTPATHTIME,PATIENTSCLINICALID FROM CP_PATIENTSCLINICAL WHERE PATIENTSCLINICALID=@PATIENTSCLINICALID":
                 sqlText;
						
				QueryParameterCollection queryParas = new QueryParameterCollection();
				queryParas.Add("@PATIENTSCLINICALID", patientsclinicalid);

				using (IDataReader reader = data.ExecuteReader(sqlText, queryParas))
				{
					// If several rows match, the loop keeps the last one. If none match, entity
					// stays null and the method returns null.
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
        /// 更新临床路径的最大住院次数
        /// </summary>
        /// <param name="inhosid"></param>
        public void UpdateCurrentMark(string inhosid)
        {
            try
            {
                // Copies CURRENTINHOSMARK from H_INHOS_RECORD onto the rows for this INHOSID whose
                // ISNORMAL is -1; all other rows keep their mark. The scalar subquery fails at the
                // database if more than one distinct mark exists for the id, and yields NULL if
                // there is none.
                string sqlText = "update CP_PATIENTSCLINICAL set CURRENTINHOSMARK = (select distinct H_INHOS_RECORD.CURRENTINHOSMARK from CP_PATIENTSCLINICAL,H_INHOS_RECORD\r\n                            where CP_PATIENTSCLINICAL.INHOSID = H_INHOS_RECORD.INHOSID and CP_PATIENTSCLINICAL.INHOSID =@INHOSID )\r\n                            where ISNORMAL = -1 and inhosid =@INHOSID1";
                QueryParameterCollection queryParas = new QueryParameterCollection();
                // The same id is bound twice because the statement uses two separately named
                // placeholders, one in the subquery and one in the outer WHERE.
                queryParas.Add("@INHOSID", inhosid);
                queryParas.Add("@INHOSID1", inhosid);
                
                data.ExecuteNonQuery(sqlText, queryParas);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }            
        }
        /// <summary>
        /// 查询病人临床路径信息
        /// </summary>
        /// <param name="inhosid"></param>
        /// <param name="currentmark"></param>
        /// <returns></returns>
        public DataSet FindOutPathPatients(string inhosid, int currentmark)
        {
            try
            {
                // Returns the rows for this admission id and mark whose ISNORMAL is not -1. Each
                // row is left-joined to the CP_PATHDIC entry whose DICVALUE equals ISNORMAL cast
                // to text, under the dictionary type given by the literal. Rows with no dictionary
                // match still appear, with null dictionary columns. The newest OUTPATHTIME comes
                // first.
                String sqlText = @"select * from CP_PATIENTSCLINICAL cp
                    left join CP_PATHDIC d on cast(cp.ISNORMAL as char) = d.DICVALUE and d.DICTYPE = '出院标准类别'
                    where   cp.ISNORMAL != -1 
                    and cp.INHOSID = @INHOSID and cp.CURRENTINHOSMARK = @CURRENTINHOSMARK
                    order by cp.OUTPATHTIME desc";
                QueryParameterCollection queryParas = new QueryParameterCollection();
                queryParas.Add("@INHOSID", inhosid);
                queryParas.Add("@CURRENTINHOSMARK", currentmark);
                DataSet dataset = new DataSet();
                dataset = data.ExecuteDataset(sqlText, queryParas);
                return dataset;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 查找进出径的相关信息，用于统计模块
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public EntityList<CPPatientsclinicalData> GetInhosTimeAll(DateTime start, DateTime end)
        {
            try
            {
                EntityList<CPPatientsclinicalData> entities = new EntityList<CPPatientsclinicalData>();

                // SELECT * must still include the nine columns GetData reads. Both bounds are
                // inclusive.
                string sqlText = "select * from CP_PATIENTSCLINICAL where INTOPATHTIME >= @STARTTIME and INTOPATHTIME <= @ENDTIME";

                QueryParameterCollection queryParas = new QueryParameterCollection();
                // start.Date drops the time of day, and end is rebuilt as 23:59:59 on its own
                // date, so both days count whole. For example, a start at 14:30 counts from 00:00
                // that day, and an end at 09:00 extends to 23:59:59 of its day.
                queryParas.Add("@STARTTIME", start.Date);
                queryParas.Add("@ENDTIME", Convert.ToDateTime( end.ToString("yyyy-MM-dd")+" 23:59:59"));

                using (IDataReader reader = data.ExecuteReader(sqlText,queryParas))
                {
                    while (reader.Read())
                    {
                        var item = GetData(reader);
                        entities.Add(item);
                    }
                }
                return entities;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		#endregion
	}
}
