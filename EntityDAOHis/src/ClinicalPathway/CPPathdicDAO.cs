/*
 * Maps rows of the CP_PATHDIC table to CPPathdicData entities and back, using the injected
 * IDataAccess. Insert, Update and Delete build parameterised statements. The GetAll, Get and
 * GetByPrimaryKey overloads assemble SELECT text, read it through a data reader and convert each
 * row with GetData. Each family of overloads funnels into one worker method, and every worker
 * rethrows any exception as LogonException, carrying the original message and the inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.ClinicalPathway;
using SystemFramework.NewCommon;

namespace EntityDAO.His.ClinicalPathway
{
	public class CPPathdicDAO
	{
		/// <summary>
		/// Shared by every method. The class never opens or closes connections itself; it only
		/// hands SQL text and parameters to this object.
		/// </summary>
		private IDataAccess data;
		public CPPathdicDAO(IDataAccess data)
		{
			this.data=data;
		}
		
		private CPPathdicData GetData(IDataReader reader)
		{
			return GetData(reader, null);
		}
		
		/// <summary>
		/// Columns holding DBNull are skipped, so those properties keep whatever value a new
		/// CPPathdicData starts with; the rest become strings through ToString. The optional action
		/// runs after all seven columns are read and before AcceptChange, so it sees a filled
		/// entity. Every column is read by name, so any query fed here must return all seven.
		/// </summary>
		private CPPathdicData GetData(IDataReader reader, Action<IDataReader, CPPathdicData> action)
		{
			CPPathdicData entity=new CPPathdicData();
			#region
			if(reader["DICID"]!=System.DBNull.Value)
				entity.Dicid=(String)reader["DICID"].ToString();
			if(reader["DICNAME"]!=System.DBNull.Value)
				entity.Dicname=(String)reader["DICNAME"].ToString();
			if(reader["DICTYPE"]!=System.DBNull.Value)
				entity.Dictype=(String)reader["DICTYPE"].ToString();
			if(reader["DICVALUE"]!=System.DBNull.Value)
				entity.Dicvalue=(String)reader["DICVALUE"].ToString();
			if(reader["EXPENTION"]!=System.DBNull.Value)
				entity.Expention=(String)reader["EXPENTION"].ToString();
			if(reader["PARENTID"]!=System.DBNull.Value)
				entity.Parentid=(String)reader["PARENTID"].ToString();
			if(reader["SPELLNO"]!=System.DBNull.Value)
				entity.Spellno=(String)reader["SPELLNO"].ToString();
			#endregion
			if(action!=null)
				action(reader, entity);
			entity.AcceptChange();
			return entity;
		}
		
		public int Insert(CPPathdicData entity)
		{
			try
			{
				string sqlText="INSERT INTO CP_PATHDIC (DICID,DICNAME,DICTYPE,DICVALUE,EXPENTION,PARENTID,SPELLNO) " +
					"VALUES (@DICID,@DICNAME,@DICTYPE,@DICVALUE,@EXPENTION,@PARENTID,@SPELLNO)";
				QueryParameterCollection parameters=new QueryParameterCollection();
				parameters.Add("@DICID", entity.Dicid);
				parameters.Add("@DICNAME", entity.Dicname);
				parameters.Add("@DICTYPE", entity.Dictype);
				parameters.Add("@DICVALUE", entity.Dicvalue);
				parameters.Add("@EXPENTION", entity.Expention);
				parameters.Add("@PARENTID", entity.Parentid);
				parameters.Add("@SPELLNO", entity.Spellno);
				// Returns whatever ExecuteNonQuery reports for the single INSERT. DICID comes from
				// the entity, and nothing here generates it.
				return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		public int Update(CPPathdicData entity)
		{
			try
			{
				// DICID appears only in the WHERE clause, so Update cannot change a row's key. The
				// other six columns are all rewritten from the entity on every call.
				string sqlText="UPDATE CP_PATHDIC SET DICNAME=@DICNAME,DICTYPE=@DICTYPE,DICVALUE=@DICVALUE,EXPENTION=@EXPENTION,PARENTID=@PARENTID,SPELLNO=@SPELLNO " +
					"WHERE DICID=@DICID";
				QueryParameterCollection parameters=new QueryParameterCollection();
				parameters.Add("@DICNAME", entity.Dicname);
				parameters.Add("@DICTYPE", entity.Dictype);
				parameters.Add("@DICVALUE", entity.Dicvalue);
				parameters.Add("@EXPENTION", entity.Expention);
				parameters.Add("@PARENTID", entity.Parentid);
				parameters.Add("@SPELLNO", entity.Spellno);
				parameters.Add("@DICID", entity.Dicid);
				return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		public int Delete(string dicid)
		{
			try
			{
				string sqlText="DELETE FROM CP_PATHDIC WHERE DICID=@DICID";
				QueryParameterCollection parameters=new QueryParameterCollection();
				parameters.Add("@DICID", dicid);
				return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public EntityList<CPPathdicData> GetAll()
		{
			return GetAll(null, null);
		}

		/// <summary>
		/// The flag decides what context means: true makes it the ORDER BY list, and false makes it
		/// a complete replacement query. For example, GetAll(true, "DICNAME") runs the default
		/// SELECT followed by " ORDER BY DICNAME".
		/// </summary>
		public EntityList<CPPathdicData> GetAll(bool isOrderBy, string context)
		{
			return isOrderBy ? GetAll(context, null) : GetAll(null, context);
		}

		public EntityList<CPPathdicData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				EntityList<CPPathdicData> entitys=new EntityList<CPPathdicData>();
				// Callers pass only the column list, because the keyword is added here. A null or
				// empty value means no ordering.
				orderBy=string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				// A caller-supplied query still gets the ORDER BY suffix appended directly after
				// its text.
				sqlText=string.IsNullOrEmpty(sqlText) ? "SELECT DICID,DICNAME,DICTYPE,DICVALUE,EXPENTION,PARENTID,SPELLNO " +
					"FROM CP_PATHDIC"+orderBy : sqlText + orderBy;
				using(IDataReader reader=data.ExecuteReader(sqlText))
				{
					while(reader.Read())
					{
						CPPathdicData entity=GetData(reader);
						entitys.Add(entity);
					}
				}
				return entitys;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		public EntityList<CPPathdicData> Get(string whereClause)
		{
			return Get(whereClause, null, null);
		}

		public EntityList<CPPathdicData> Get(string whereClause, bool isOrderBy, string context)
		{
			return isOrderBy ? Get(whereClause, context, null) : Get(whereClause, null, context);
		}

		public EntityList<CPPathdicData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<CPPathdicData> entitys=new EntityList<CPPathdicData>();
				// whereClause is a bare condition without the keyword. For example, "DICTYPE='A'"
				// with orderBy "DICID" yields "... FROM CP_PATHDIC WHERE DICTYPE='A' ORDER BY
				// DICID".
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy=string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				// With custom sqlText, the WHERE and ORDER BY suffixes are still appended, so the
				// custom text must end at a point where a WHERE can follow.
				sqlText=string.IsNullOrEmpty(sqlText) ? "SELECT DICID,DICNAME,DICTYPE,DICVALUE,EXPENTION,PARENTID,SPELLNO " +
					"FROM CP_PATHDIC"+whereClause+orderBy : sqlText + whereClause + orderBy;
				using(IDataReader reader=data.ExecuteReader(sqlText))
				{
					while(reader.Read())
					{
						CPPathdicData entity=GetData(reader);
						entitys.Add(entity);
					}
				}
				return entitys;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		
		public CPPathdicData GetByPrimaryKey(string dicid)
		{
			return GetByPrimaryKey(dicid, null);
		}

		public CPPathdicData GetByPrimaryKey(string dicid, string sqlText)
		{
			try
			{
				CPPathdicData entity=null;
				// A replacement query replaces the whole statement, but it still runs with @DICID
				// bound to the given id.
				sqlText=string.IsNullOrEmpty(sqlText) ? "SELECT DICID,DICNAME,DICTYPE,DICVALUE,EXPENTION,PARENTID,SPELLNO " +
					"FROM CP_PATHDIC WHERE DICID=@DICID" : sqlText;
				QueryParameterCollection parameters=new QueryParameterCollection();
				parameters.Add("@DICID",dicid);
				using(IDataReader reader=data.ExecuteReader(sqlText,parameters))
				{
					// If several rows come back, the last one read is returned; if none come back,
					// entity stays null.
					while(reader.Read())
					{
						entity=GetData(reader);
					}
				}
				return entity;
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	}
}
