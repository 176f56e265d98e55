/*
 * Stores and loads discharge-standard rows of CP_DISCHARGESTANDARD as CPDischargestandardData
 * entities, each identified by a clinical pathway ID plus a DSNUMBER. The write methods bind
 * entity properties or key values as named parameters and return the count that ExecuteNonQuery
 * reports. The read methods build a SQL string from optional WHERE, ORDER BY and replacement
 * SELECT text, stream it through an IDataReader and turn each row into an entity with GetData.
 * Every public method wraps failures in a LogonException that carries the original message.
 */
using System;
using System.Collections.Generic;

using System.Data;
using Sylatro.Data;
using Sylatro.Framework;
using Sylatro.ExceptionManagement;
using EntityData.His.ClinicalPathway;
using SystemFramework.NewCommon;

namespace EntityDAO.His.ClinicalPathway
{
	/// <summary>
	/// 临床路径临床路径出院标准模板提供类(CP_DISCHARGESTANDARD)
	/// </summary>
public class CPDischargestandardDAO
	{
		/// <summary>
		/// 数据访问对象
		/// </summary>
		private IDataAccess data;

		/// <summary>
		///  临床路径临床路径出院标准模板提供类(CP_DISCHARGESTANDARD)构造函数
		/// </summary>
		/// <param name="data">数据访问</param>
		public CPDischargestandardDAO(IDataAccess data)
		{
			// Every query goes through this object, and the class has no parameterless
			// constructor, so each instance holds the one it was built with.
			this.data = data;
		}

		#region GetData方法
		/// <summary>
		/// GetData方法
		/// </summary>
		/// <param name="reader">DataReader</param>
		/// <returns>CPDischargestandardData</returns>
        CPDischargestandardData GetData(IDataReader reader)
		{
			// Reads a row with no extra mapping step; the list and key queries in this class all
			// use this overload.
			return GetData(reader, null);
		}

		/// <summary>
		/// GetData方法
		/// </summary>
		/// <param name="reader">DataReader</param>
		/// <param name="action">action</param>
		/// <returns>CPDischargestandardData</returns>
        CPDischargestandardData GetData(IDataReader reader, Action<IDataReader, CPDischargestandardData> action)
		{
            CPDischargestandardData entity = new CPDischargestandardData();
            // A DBNull column is skipped and leaves that property as the new entity started. All
            // four columns must still be present in the reader, so custom SQL passed to the query
            // methods has to select CLINICALPATHID, CONTENT, DSNUMBER and OUTHOSTYPE.
            if (reader["CLINICALPATHID"] != DBNull.Value)
            {
                entity.Clinicalpathid = reader["CLINICALPATHID"].ToString();
            }
            if (reader["CONTENT"] != DBNull.Value)
            {
                entity.Content = reader["CONTENT"].ToString();
            }
            if (reader["DSNUMBER"] != DBNull.Value)
            {
                // Convert.ToInt32 accepts any numeric database type, so a decimal 3 becomes 3; a
                // value outside the int range throws.
                entity.Dsnumber = Convert.ToInt32(reader["DSNUMBER"]);
            }
            if (reader["OUTHOSTYPE"] != DBNull.Value)
            {
                entity.OutHosType = reader["OUTHOSTYPE"].ToString();
            }
            // The optional action runs after the four standard columns are mapped and before
            // AcceptChange, so it can read extra columns or overwrite mapped values.
            if (action != null)
            {
                action(reader, entity);
            }
            entity.AcceptChange();
            return entity;
		}
		#endregion

		#region 各种查询方法

		#region Insert方法
		/// <summary>
		/// Insert方法
		/// </summary>
		/// <param name="entity">CPDischargestandardData</param>
		/// <returns>int</returns>
        public int Insert(CPDischargestandardData entity)
		{
			try
			{
				// Writes all four columns, so the caller chooses the DSNUMBER within its pathway.
				string sqlText = "INSERT INTO CP_DISCHARGESTANDARD (CLINICALPATHID,CONTENT,DSNUMBER,OUTHOSTYPE) VALUES (@CLINICALPATHID,@CONTENT,@DSNUMBER,@OUTHOSTYPE)";
                QueryParameterCollection para = new QueryParameterCollection();
                para.Add("@CLINICALPATHID", entity.Clinicalpathid);
                para.Add("@CONTENT", entity.Content);
                para.Add("@DSNUMBER", entity.Dsnumber);
                para.Add("@OUTHOSTYPE", entity.OutHosType);
                return this.data.ExecuteNonQuery(sqlText, para);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region Update方法
		/// <summary>
		/// Update方法
		/// </summary>
		/// <param name="entity">CPDischargestandardData</param>
		/// <returns>int</returns>
        public int Update(CPDischargestandardData entity)
		{
			try
			{
				// CLINICALPATHID and DSNUMBER only locate the row; CONTENT and OUTHOSTYPE are the
				// only columns written.
				string sqlText = "UPDATE CP_DISCHARGESTANDARD SET CONTENT=@CONTENT ,OUTHOSTYPE=@OUTHOSTYPE WHERE CLINICALPATHID=@CLINICALPATHID AND DSNUMBER=@DSNUMBER";
                QueryParameterCollection para = new QueryParameterCollection();
                para.Add("@CONTENT", entity.Content);
                para.Add("@OUTHOSTYPE", entity.OutHosType);
                para.Add("@CLINICALPATHID", entity.Clinicalpathid);
                para.Add("@DSNUMBER", entity.Dsnumber);
                return this.data.ExecuteNonQuery(sqlText, para);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region Delete方法
		/// <summary>
		/// Delete方法
		/// </summary>
        /// <param name="clinicalpathid">临床路径ID</param>
		/// <param name="dsnumber">出院标准ID</param>
		/// <returns>int</returns>
        public int Delete(string clinicalpathid, int dsnumber)
		{
			try
			{
				// Removes one standard identified by both key parts; DeletePath below removes all
				// standards of a pathway at once.
				string sqlText = "DELETE FROM CP_DISCHARGESTANDARD WHERE CLINICALPATHID=@CLINICALPATHID AND DSNUMBER=@DSNUMBER";
                QueryParameterCollection para = new QueryParameterCollection();
                para.Add("@CLINICALPATHID", clinicalpathid);
                para.Add("@DSNUMBER", dsnumber);
				return this.data.ExecuteNonQuery(sqlText, para);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

        #region DeletePath方法
        /// <summary>
        /// DeletePath方法
        /// </summary>
        /// <param name="clinicalpathid">临床路径ID</param>
        /// <returns>int</returns>
        public int DeletePath(string clinicalpathid)
        {
            try
            {
                // Matches on CLINICALPATHID alone, so every discharge standard of that pathway is
                // deleted in one statement.
                string sqlText = "DELETE FROM CP_DISCHARGESTANDARD WHERE CLINICALPATHID=@CLINICALPATHID";
                QueryParameterCollection para = new QueryParameterCollection();
                para.Add("@CLINICALPATHID", clinicalpathid);
                return this.data.ExecuteNonQuery(sqlText, para);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

		#region GetAll方法
		/// <summary>
		/// GetAll方法
		/// </summary>
		/// <returns>CPDischargestandardList</returns>
        public EntityList<CPDischargestandardData> GetAll()
		{
			// Passing null for both arguments selects the default column list with no ordering.
			return this.GetAll(null, null);
		}

		/// <summary>
		/// GetAll方法
		/// </summary>
        /// <param name="isOrderBy">是否需要排序</param>
		/// <param name="context">context</param>
		/// <returns>IList</returns>
        public EntityList<CPDischargestandardData> GetAll(bool isOrderBy, string context)
		{
			// The string is read as ORDER BY text when isOrderBy is true and as a full replacement
			// SELECT otherwise. GetAll(true, "DSNUMBER") runs SELECT
			// CLINICALPATHID,CONTENT,DSNUMBER,OUTHOSTYPE FROM CP_DISCHARGESTANDARD ORDER BY
			// DSNUMBER.
			if (isOrderBy)
			{
				return this.GetAll(context, null);
			}
			else
			{
				return this.GetAll(null, context);
			}
		}

		/// <summary>
		/// GetAll方法
		/// </summary>
		/// <param name="orderBy">orderBy</param>
		/// <param name="sqlText">sqlText</param>
		/// <returns>IList</returns>
        public EntityList<CPDischargestandardData> GetAll(string orderBy, string sqlText)
		{
			try
			{
                EntityList<CPDischargestandardData> entityList = new EntityList<CPDischargestandardData>();
				// ORDER BY is prefixed only to non-empty text, and it is appended to a caller's
				// sqlText too, so that text must not end in its own ORDER BY.
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : (" ORDER BY " + orderBy);
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CLINICALPATHID,CONTENT,DSNUMBER,OUTHOSTYPE FROM CP_DISCHARGESTANDARD" + orderBy : sqlText + orderBy;
				// The using block disposes the reader even if GetData throws partway; the entities
				// read so far are discarded with the exception.
				using (IDataReader reader = this.data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
                        CPDischargestandardData entity = this.GetData(reader);
						entityList.Add(entity);
					}
				}
				return entityList;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region Get方法
		/// <summary>
		/// Get方法
		/// </summary>
		/// <param name="whereClause">whereClause</param>
		/// <returns>IList</returns>
        public EntityList<CPDischargestandardData> Get(string whereClause)
		{
			// Passes the filter through with the default SELECT and no ordering.
			return this.Get(whereClause, null, null);
		}

		/// <summary>
		/// Get方法
		/// </summary>
		/// <param name="whereClause">whereClause</param>
        /// <param name="isOrderBy">是否需要排序</param>
		/// <param name="context">context</param>
		/// <returns>IList</returns>
        public EntityList<CPDischargestandardData> Get(string whereClause, bool isOrderBy, string context)
		{
			// As in GetAll, context is ORDER BY text when isOrderBy is true and replacement SELECT
			// text otherwise.
			if (isOrderBy)
			{
				return this.Get(whereClause, context, null);
			}
			else
			{
				return this.Get(whereClause, null, context);
			}
		}

		/// <summary>
		/// Get方法
		/// </summary>
		/// <param name="whereClause">whereClause</param>
		/// <param name="orderBy">orderBy</param>
		/// <param name="sqlText">sqlText</param>
		/// <returns>IList</returns>
        public EntityList<CPDischargestandardData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
                EntityList<CPDischargestandardData> entityList = new EntityList<CPDischargestandardData>();
				// The clause is inserted as SQL text after WHERE, not bound as a parameter.
				// Get("CLINICALPATHID='P1'", "DSNUMBER", null) runs the default SELECT followed by
				// WHERE CLINICALPATHID='P1' ORDER BY DSNUMBER.
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : (" WHERE " + whereClause);
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : (" ORDER BY " + orderBy);
				// A caller's sqlText gets the WHERE and ORDER BY appended after it, so it must end
				// where a WHERE clause may follow and contain none of its own.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CLINICALPATHID,CONTENT,DSNUMBER,OUTHOSTYPE FROM CP_DISCHARGESTANDARD" + whereClause + orderBy : sqlText + whereClause + orderBy;
				using (IDataReader reader = this.data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
                        CPDischargestandardData entity = this.GetData(reader);
						entityList.Add(entity);
					}
				}
				return entityList;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#region GetByPrimaryKey方法
		/// <summary>
		/// GetByPrimaryKey方法
		/// </summary>
        /// <param name="clinicalpathid">临床路径ID</param>
		/// <param name="dsnumber">出院标准ID</param>
		/// <returns>CPDischargestandardData</returns>
        public CPDischargestandardData GetByPrimaryKey(string clinicalpathid, int dsnumber)
		{
            // Uses the built-in SELECT keyed on both columns.
            return GetByPrimaryKey(clinicalpathid, dsnumber, null);
		}

		/// <summary>
		/// GetByPrimaryKey方法
		/// </summary>
        /// <param name="clinicalpathid">临床路径ID</param>
		/// <param name="dsnumber">出院标准ID</param>
		/// <param name="sqlText">sqlText</param>
		/// <returns>CPDischargestandardData</returns>
        public CPDischargestandardData GetByPrimaryKey(string clinicalpathid, int dsnumber, string sqlText)
		{
			try
			{
                CPDischargestandardData entity = null;
				// Custom sqlText still gets both @CLINICALPATHID and @DSNUMBER bound, so it is
				// expected to filter with those placeholders.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CLINICALPATHID,CONTENT,DSNUMBER,OUTHOSTYPE FROM CP_DISCHARGESTANDARD WHERE CLINICALPATHID=@CLINICALPATHID AND DSNUMBER=@DSNUMBER" : sqlText;
                QueryParameterCollection para = new QueryParameterCollection();
                para.Add("@CLINICALPATHID", clinicalpathid);
                para.Add("@DSNUMBER", dsnumber);			
				using (IDataReader reader = this.data.ExecuteReader(sqlText, para))
				{
					// Null is returned when no row matches. If custom SQL returns several rows,
					// each one overwrites entity and the last row read is returned.
					while (reader.Read())
					{
						entity = this.GetData(reader);
					}
				}
				return entity;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
		#endregion
	}

}
