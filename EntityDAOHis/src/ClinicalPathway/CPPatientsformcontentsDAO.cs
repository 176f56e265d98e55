/*
 * Maps the CP_PATIENTSFORMCONTENTS table to CPPatientsformcontentsData objects through a shared
 * IDataAccess. Single-row writes bind every entity property as a named parameter, and update and
 * delete are keyed on PATIENTSFORMCONTENTSID. Reads open a reader and pass each row to GetData to
 * build an entity. The results are collected in an EntityList, or a single object is returned. The
 * query overloads build SQL text by appending optional WHERE and ORDER BY fragments to a default
 * or caller-supplied SELECT, and the boolean overloads decide which of those strings a single
 * context argument fills. Methods that run SQL turn failures into LogonException, keeping the
 * original as the inner exception.
 */
using System;
using System.Data;
using System.Data.OracleClient;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Framework;
using SystemFramework.NewCommon;

namespace EntityDAO.His.ClinicalPathway
{
	/// <summary>
	/// CP_PATIENTSFORMCONTENTS
	/// </summary>
	public class CPPatientsformcontentsDAO
	{
		private IDataAccess data;

		public CPPatientsformcontentsDAO(IDataAccess data)
		{
			this.data = data;
		}

		/// <summary>
		/// Overload with no post-processing hook, used by all the read methods in this class.
		/// </summary>
		private EntityData.His.ClinicalPathway.CPPatientsformcontentsData GetData(IDataReader reader)
		{
			return GetData(reader, null);
		}

		/// <summary>
		/// Builds one entity from the reader's current row, so the caller must already have moved
		/// to that row with Read. Columns are looked up by name, so any query passed in must return
		/// all twelve column names read below. The optional action runs after the standard columns,
		/// so a caller can copy extra columns from the same row.
		/// </summary>
		private EntityData.His.ClinicalPathway.CPPatientsformcontentsData GetData(IDataReader reader, Action<IDataReader, EntityData.His.ClinicalPathway.CPPatientsformcontentsData> action)
		{
			EntityData.His.ClinicalPathway.CPPatientsformcontentsData entity = new EntityData.His.ClinicalPathway.CPPatientsformcontentsData();
			#region GET
		// Null database values are skipped, so the matching property keeps whatever a new entity
		// starts with. Numeric flags go through Convert.ToInt32; for example, a stored 1 becomes
		// int 1.
		if (reader["CONTENT"] != DBNull.Value)
		 { 
        	entity.Content = reader["CONTENT"].ToString();
		 } 
		if (reader["ISCOMPLETE"] != DBNull.Value)
		 { 
        	entity.Iscomplete = Convert.ToInt32(reader["ISCOMPLETE"]);
		 } 
		if (reader["ISEDIT"] != DBNull.Value)
		 { 
        	entity.Isedit = Convert.ToInt32(reader["ISEDIT"]);
		 } 
		if (reader["ISOPTIONAL"] != DBNull.Value)
		 { 
        	entity.Isoptional = Convert.ToInt32(reader["ISOPTIONAL"]);
		 } 
		if (reader["ISVARIATION"] != DBNull.Value)
		 { 
        	entity.Isvariation = Convert.ToInt32(reader["ISVARIATION"]);
		 } 
		if (reader["ITEMTYPE"] != DBNull.Value)
		 { 
        	entity.Itemtype = reader["ITEMTYPE"].ToString();
		 } 
		if (reader["OPERATIME"] != DBNull.Value)
		 { 
        	entity.Operatime = Convert.ToDateTime(reader["OPERATIME"]);
		 } 
		if (reader["OPERATIONUSER"] != DBNull.Value)
		 { 
        	entity.Operationuser = reader["OPERATIONUSER"].ToString();
		 } 
		if (reader["PATIENTSCHEDULEID"] != DBNull.Value)
		 { 
        	entity.Patientscheduleid = reader["PATIENTSCHEDULEID"].ToString();
		 } 
		if (reader["PATIENTSFORMCONTENTSID"] != DBNull.Value)
		 { 
        	entity.Patientsformcontentsid = reader["PATIENTSFORMCONTENTSID"].ToString();
		 } 
		if (reader["REMARK"] != DBNull.Value)
		 { 
        	entity.Remark = reader["REMARK"].ToString();
		 } 
		if (reader["SORTNUMBER"] != DBNull.Value)
		 { 
        	entity.Sortnumber = Convert.ToInt32(reader["SORTNUMBER"]);
		 } 
			#endregion

			// The hook receives the same reader position and the half-built entity, so it must not
			// call Read itself.
			if (action != null)
			{
				action(reader, entity);
			}

			// Runs last, so the assignments above and any made by the action are all covered by
			// AcceptChange before the entity is returned.
			entity.AcceptChange();

			return entity;
		}

		/// <summary>
		/// 新增一笔资料
		/// 仅针对单表，如果要操作多表清自行编写此方法
		/// </summary>
		/// <param name="entity">实体类对象</param>
		public int Insert(EntityData.His.ClinicalPathway.CPPatientsformcontentsData entity)
		{
			try
			{
				// Each entity property is bound once, in column order. PATIENTSFORMCONTENTSID
				// comes from the entity, so the caller must supply the key. The method returns
				// whatever count ExecuteNonQuery reports.
				string sqlCmd = "INSERT INTO CP_PATIENTSFORMCONTENTS (CONTENT,ISCOMPLETE,ISEDIT,ISOPTIONAL,ISVARIATION,ITEMTYPE,OPERATIME,OPERATIONUSER,PATIENTSCHEDULEID,PATIENTSFORMCONTENTSID,REMARK,SORTNUMBER) VALUES (@CONTENT,@ISCOMPLETE,@ISEDIT,@ISOPTIONAL,@ISVARIATION,@ITEMTYPE,@OPERATIME,@OPERATIONUSER,@PATIENTSCHEDULEID,@PATIENTSFORMCONTENTSID,@REMARK,@SORTNUMBER)";
				QueryParameterCollection parameters = new QueryParameterCollection();
				{
			parameters.Add("@CONTENT", entity.Content);
			parameters.Add("@ISCOMPLETE", entity.Iscomplete);
			parameters.Add("@ISEDIT", entity.Isedit);
			parameters.Add("@ISOPTIONAL", entity.Isoptional);
			parameters.Add("@ISVARIATION", entity.Isvariation);
			parameters.Add("@ITEMTYPE", entity.Itemtype);
			parameters.Add("@OPERATIME", entity.Operatime);
			parameters.Add("@OPERATIONUSER", entity.Operationuser);
			parameters.Add("@PATIENTSCHEDULEID", entity.Patientscheduleid);
			parameters.Add("@PATIENTSFORMCONTENTSID", entity.Patientsformcontentsid);
			parameters.Add("@REMARK", entity.Remark);
			parameters.Add("@SORTNUMBER", entity.Sortnumber);
				}

				return this.data.ExecuteNonQuery(sqlCmd, parameters);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 更新一笔资料
		/// 仅针对单表，如果要操作多表清自行编写此方法
		/// </summary>
		/// <param name="entity">实体类对象</param>
		public int Update(EntityData.His.ClinicalPathway.CPPatientsformcontentsData entity)
		{
			try
			{
				// Every column except the key is overwritten from the entity, so properties the
				// caller never set are written with their current values too. The row is picked by
				// PATIENTSFORMCONTENTSID.
				string sqlCmd = "UPDATE CP_PATIENTSFORMCONTENTS SET CONTENT=@CONTENT,ISCOMPLETE=@ISCOMPLETE,ISEDIT=@ISEDIT,ISOPTIONAL=@ISOPTIONAL,ISVARIATION=@ISVARIATION,ITEMTYPE=@ITEMTYPE,OPERATIME=@OPERATIME,OPERATIONUSER=@OPERATIONUSER,PATIENTSCHEDULEID=@PATIENTSCHEDULEID,REMARK=@REMARK,SORTNUMBER=@SORTNUMBER WHERE PATIENTSFORMCONTENTSID=@PATIENTSFORMCONTENTSID";
				QueryParameterCollection parameters = new QueryParameterCollection();
				{
			parameters.Add("@CONTENT", entity.Content);
			parameters.Add("@ISCOMPLETE", entity.Iscomplete);
			parameters.Add("@ISEDIT", entity.Isedit);
			parameters.Add("@ISOPTIONAL", entity.Isoptional);
			parameters.Add("@ISVARIATION", entity.Isvariation);
			parameters.Add("@ITEMTYPE", entity.Itemtype);
			parameters.Add("@OPERATIME", entity.Operatime);
			parameters.Add("@OPERATIONUSER", entity.Operationuser);
			parameters.Add("@PATIENTSCHEDULEID", entity.Patientscheduleid);
			parameters.Add("@REMARK", entity.Remark);
			parameters.Add("@SORTNUMBER", entity.Sortnumber);
			// The key parameter is added last, matching where its placeholder appears at the end
			// of the statement.
			parameters.Add("@PATIENTSFORMCONTENTSID", entity.Patientsformcontentsid);
				}

				return this.data.ExecuteNonQuery(sqlCmd, parameters);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 删除一笔资料
		/// </summary>
		/// <param name="patientsformcontentsid">主键</param>
		public int Delete(string patientsformcontentsid)
		{
			try
			{
				// Deletes the rows whose PATIENTSFORMCONTENTSID equals the argument, which is
				// bound as a parameter rather than pasted into the text.
				string sqlCmd = "DELETE FROM CP_PATIENTSFORMCONTENTS WHERE PATIENTSFORMCONTENTSID=@PATIENTSFORMCONTENTSID";
				QueryParameterCollection parameters = new QueryParameterCollection();
				{
			parameters.Add("@PATIENTSFORMCONTENTSID", patientsformcontentsid);
				}

				return this.data.ExecuteNonQuery(sqlCmd, parameters);
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 取得资料表中所有资料
		/// </summary>
		/// <returns>包含CPPatientsformcontentsData的EntityList对象</returns>
		public EntityList<EntityData.His.ClinicalPathway.CPPatientsformcontentsData> GetAll()
		{
			// Passing null for both strings runs the default SELECT over the whole table with no
			// ORDER BY, so row order is whatever the database returns.
			return GetAll(null, null);
		}

		/// <summary>
		/// 取得资料表中所有资料
		/// </summary>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">List项号或自定义SQL语句</param>
		/// <returns>包含CPPatientsformcontentsData的EntityList对象</returns>
		public EntityList<EntityData.His.ClinicalPathway.CPPatientsformcontentsData> GetAll(bool isOrderBy, string context)
		{
			// The context string is read as an ORDER BY list when isOrderBy is true, and as a
			// complete replacement SELECT otherwise. For example, (true, "SORTNUMBER") sorts the
			// default query, while (false, "SELECT ... FROM ...") runs that text as given.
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
		/// 取得资料表中所有资料
		/// </summary>
		/// <param name="orderBy">List项号</param>
		/// <param name="sqlText">自定义SQL语句</param>
		/// <returns>包含CPPatientsformcontentsData的EntityList对象</returns>
		public EntityList<EntityData.His.ClinicalPathway.CPPatientsformcontentsData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				EntityList<EntityData.His.ClinicalPathway.CPPatientsformcontentsData> entities = new EntityList<EntityData.His.ClinicalPathway.CPPatientsformcontentsData>();
				// Both strings are inserted into the SQL text as they are, not bound as
				// parameters. For example, orderBy "SORTNUMBER" with sqlText null gives the
				// default SELECT followed by " ORDER BY SORTNUMBER".
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : (" ORDER BY " + orderBy);
				// A custom sqlText replaces the default SELECT but still gets the ORDER BY
				// appended. It must return every column GetData reads, or the name lookups fail.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CONTENT,ISCOMPLETE,ISEDIT,ISOPTIONAL,ISVARIATION,ITEMTYPE,OPERATIME,OPERATIONUSER,PATIENTSCHEDULEID,PATIENTSFORMCONTENTSID,REMARK,SORTNUMBER FROM CP_PATIENTSFORMCONTENTS" + orderBy : (sqlText + orderBy);

				// The using block closes the reader even if GetData throws. When there are no
				// rows, the caller gets an empty list, not null.
				using (IDataReader reader = this.data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						EntityData.His.ClinicalPathway.CPPatientsformcontentsData entity = GetData(reader);
						entities.Add(entity);
					}
				}

				return entities;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 取得资料表中指定的资料
		/// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <returns>包含CPPatientsformcontentsData的EntityList对象</returns>
		public EntityList<EntityData.His.ClinicalPathway.CPPatientsformcontentsData> Get(string whereClause)
		{
			// Forwards with no ordering and no custom SQL, so only the WHERE condition is applied
			// to the default SELECT.
			return Get(whereClause, null, null);
		}

		/// <summary>
		/// 取得资料表中指定的资料
		/// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">List项号或自定义SQL语句</param>
		/// <returns>包含CPPatientsformcontentsData的EntityList对象</returns>
		public EntityList<EntityData.His.ClinicalPathway.CPPatientsformcontentsData> Get(string whereClause, bool isOrderBy, string context)
		{
			// Same switch as in GetAll: context becomes the ORDER BY list when isOrderBy is true,
			// and the custom SELECT otherwise.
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
		/// 取得资料表中指定的资料
		/// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <param name="orderBy">List项号</param>
		/// <param name="sqlText">自定义SQL语句</param>
		/// <returns>包含CPPatientsformcontentsData的EntityList对象</returns>
		public EntityList<EntityData.His.ClinicalPathway.CPPatientsformcontentsData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<EntityData.His.ClinicalPathway.CPPatientsformcontentsData> entities = new EntityList<EntityData.His.ClinicalPathway.CPPatientsformcontentsData>();
				// The condition is written without the keyword. For example, "ISCOMPLETE=1"
				// becomes " WHERE ISCOMPLETE=1", and a null or empty condition adds nothing.
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : (" WHERE " + whereClause);
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : (" ORDER BY " + orderBy);
				// With sqlText null, whereClause "ISCOMPLETE=1" and orderBy "SORTNUMBER", the
				// statement ends "FROM CP_PATIENTSFORMCONTENTS WHERE ISCOMPLETE=1 ORDER BY
				// SORTNUMBER". A custom sqlText gets the same " WHERE ..." appended directly after
				// its own text.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CONTENT,ISCOMPLETE,ISEDIT,ISOPTIONAL,ISVARIATION,ITEMTYPE,OPERATIME,OPERATIONUSER,PATIENTSCHEDULEID,PATIENTSFORMCONTENTSID,REMARK,SORTNUMBER FROM CP_PATIENTSFORMCONTENTS" + whereClause + orderBy : (sqlText + whereClause + orderBy);

				using (IDataReader reader = this.data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						// The same GetData column rules apply here, so a custom sqlText must
						// return all twelve columns.
						EntityData.His.ClinicalPathway.CPPatientsformcontentsData entity = GetData(reader);
						entities.Add(entity);
					}
				}

				return entities;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// 根据主键取得指定的资料
		/// </summary>
		/// <param name="patientsformcontentsid">主键</param>
		/// <returns>CPPatientsformcontentsData对象</returns>
		public EntityData.His.ClinicalPathway.CPPatientsformcontentsData GetByPrimaryKey(string patientsformcontentsid)
		{
			// Uses the default single-row SELECT keyed on PATIENTSFORMCONTENTSID.
			return GetByPrimaryKey(patientsformcontentsid, null);
		}

		/// <summary>
		/// 根据主键取得指定的资料
		/// </summary>
		/// <param name="patientsformcontentsid">主键</param>
		/// <param name="sqlText">自定义SQL语句</param>
		/// <returns>CPPatientsformcontentsData对象</returns>
		public EntityData.His.ClinicalPathway.CPPatientsformcontentsData GetByPrimaryKey(string patientsformcontentsid, string sqlText)
		{
			try
			{
				EntityData.His.ClinicalPathway.CPPatientsformcontentsData fill = null;
				// A custom sqlText replaces the whole query, but the key is still bound as
				// @PATIENTSFORMCONTENTSID, so that text can use the same placeholder.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT CONTENT,ISCOMPLETE,ISEDIT,ISOPTIONAL,ISVARIATION,ITEMTYPE,OPERATIME,OPERATIONUSER,PATIENTSCHEDULEID,PATIENTSFORMCONTENTSID,REMARK,SORTNUMBER FROM CP_PATIENTSFORMCONTENTS WHERE PATIENTSFORMCONTENTSID=@PATIENTSFORMCONTENTSID" : sqlText;

				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@PATIENTSFORMCONTENTSID", patientsformcontentsid);

				using (IDataReader reader = this.data.ExecuteReader(sqlText, parameters))
				{
					// If several rows come back, each one overwrites fill and the last one is
					// kept. If none come back, fill stays null.
					while (reader.Read())
					{
						fill = GetData(reader);
					}
				}

				// Callers must check for null, since a missing key returns null rather than
				// throwing.
				return fill;
			}
			catch (Exception e)
			{
				throw new LogonException(e.Message, e);
			}
		}

	}
}
