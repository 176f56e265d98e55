/*
 * Maps rows of the E_KNOWLEDGECODE table, keyed by CODENO, to EKnowledgecodeData entities and back
 * through the IDataAccess given to the constructor. Insert, Update and Delete bind named
 * parameters and return the affected row count. GetAll, Get and GetByPrimaryKey build a SELECT
 * from optional where, order and replacement query text, and map each row through GetData. It
 * follows the same pattern as EErpepistemeroomDAO, including rethrowing every failure as
 * LogonException with the original as the inner exception.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;

namespace EntityDAO.His.EMRPAD
{
	public class EKnowledgecodeDAO
	{
		private IDataAccess data;

		public EKnowledgecodeDAO(IDataAccess data)
		{
			this.data = data;
		}

		#region private methods
		private EKnowledgecodeData GetData(IDataReader reader)
		{
			return GetData(reader, null);
		}

		/// <summary>
		/// Fills a new entity from the ten named columns, skipping any that hold DBNull so the
		/// property keeps its starting value. A query whose result lacks one of these columns fails
		/// on the lookup by name. The optional action runs after the standard columns and before
		/// AcceptChange.
		/// </summary>
		private EKnowledgecodeData GetData(IDataReader reader, Action<IDataReader,EKnowledgecodeData> action)
		{
			EKnowledgecodeData data = new EKnowledgecodeData();
			if(reader["CODENO"] != DBNull.Value)
			{
				data.Codeno = reader["CODENO"].ToString();
			}
			if(reader["CUSTOMNO"] != DBNull.Value)
			{
				data.Customno = reader["CUSTOMNO"].ToString();
			}
			if(reader["FILENAME"] != DBNull.Value)
			{
				data.Filename = reader["FILENAME"].ToString();
			}
			if(reader["KEYCONTENT"] != DBNull.Value)
			{
				data.Keycontent = reader["KEYCONTENT"].ToString();
			}
			if(reader["KEYSTRING"] != DBNull.Value)
			{
				data.Keystring = reader["KEYSTRING"].ToString();
			}
			if(reader["KEYTYPE"] != DBNull.Value)
			{
				data.Keytype = reader["KEYTYPE"].ToString();
			}
			if(reader["OFFICEID"] != DBNull.Value)
			{
				data.Officeid = reader["OFFICEID"].ToString();
			}
			if(reader["OWNERID"] != DBNull.Value)
			{
				data.Ownerid = reader["OWNERID"].ToString();
			}
			if(reader["OWNERTYPE"] != DBNull.Value)
			{
				data.Ownertype = reader["OWNERTYPE"].ToString();
			}
			if(reader["SPELLNO"] != DBNull.Value)
			{
				data.Spellno = reader["SPELLNO"].ToString();
			}
			if(action != null)
			{
				action(reader,data);
			}
			data.AcceptChange();
			return data;
		}
		#endregion

		#region public methods
		/// <summary>
		/// Writes all ten columns, CODENO included, so the caller supplies the key. Returns the row
		/// count from ExecuteNonQuery.
		/// </summary>
		public int Insert(EKnowledgecodeData entity)
		{
			try
			{
				string sqlText = @"INSERT INTO E_KNOWLEDGECODE (CODENO,CUSTOMNO,FILENAME,KEYCONTENT,KEYSTRING,KEYTYPE,OFFICEID,OWNERID,OWNERTYPE,SPELLNO) VALUES (@CODENO,@CUSTOMNO,@FILENAME,@KEYCONTENT,@KEYSTRING,@KEYTYPE,@OFFICEID,@OWNERID,@OWNERTYPE,@SPELLNO)";			
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@CODENO", entity.Codeno);
				parameters.Add("@CUSTOMNO", entity.Customno);
				parameters.Add("@FILENAME", entity.Filename);
				parameters.Add("@KEYCONTENT", entity.Keycontent);
				parameters.Add("@KEYSTRING", entity.Keystring);
				parameters.Add("@KEYTYPE", entity.Keytype);
				parameters.Add("@OFFICEID", entity.Officeid);
				parameters.Add("@OWNERID", entity.Ownerid);
				parameters.Add("@OWNERTYPE", entity.Ownertype);
				parameters.Add("@SPELLNO", entity.Spellno);
				return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Overwrites the nine non-key columns of the row whose CODENO matches the entity. CODENO
		/// is bound last for the WHERE and cannot itself be changed here. Returns 0 when no row has
		/// that code.
		/// </summary>
		public int Update(EKnowledgecodeData entity)
		{
			try
			{
				string sqlText = @"UPDATE E_KNOWLEDGECODE SET CUSTOMNO=@CUSTOMNO,FILENAME=@FILENAME,KEYCONTENT=@KEYCONTENT,KEYSTRING=@KEYSTRING,KEYTYPE=@KEYTYPE,OFFICEID=@OFFICEID,OWNERID=@OWNERID,OWNERTYPE=@OWNERTYPE,SPELLNO=@SPELLNO WHERE CODENO=@CODENO";			
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@CUSTOMNO", entity.Customno);
				parameters.Add("@FILENAME", entity.Filename);
				parameters.Add("@KEYCONTENT", entity.Keycontent);
				parameters.Add("@KEYSTRING", entity.Keystring);
				parameters.Add("@KEYTYPE", entity.Keytype);
				parameters.Add("@OFFICEID", entity.Officeid);
				parameters.Add("@OWNERID", entity.Ownerid);
				parameters.Add("@OWNERTYPE", entity.Ownertype);
				parameters.Add("@SPELLNO", entity.Spellno);
				parameters.Add("@CODENO", entity.Codeno);
				return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Deletes by CODENO and returns how many rows were removed, which is 0 when none matched.
		/// </summary>
		public int Delete(string codeno)
		{
			try
			{
				string sqlText = @"DELETE FROM E_KNOWLEDGECODE WHERE CODENO=@CODENO";			
				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@CODENO", codeno);
				return data.ExecuteNonQuery(sqlText, parameters);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public EntityList<EKnowledgecodeData> GetAll()
		{
			return GetAll(null,null);
		}
		/// <summary>
		/// When isOrderBy is true, context becomes the ORDER BY text of the default SELECT. When it
		/// is false, context becomes the full query text and no ordering is appended.
		/// </summary>
		public EntityList<EKnowledgecodeData> GetAll(bool isOrderBy,string context)
		{
			if (isOrderBy)
				return GetAll(context,null);
			else
				return GetAll(null,context);
		}
		/// <summary>
		/// Null or empty arguments select every column of every row without sorting. Otherwise the
		/// given text gets " ORDER BY " plus orderBy appended. An empty table yields an empty list,
		/// not null.
		/// </summary>
		public EntityList<EKnowledgecodeData> GetAll(string orderBy,string sqlText)
		{
			try
			{
				EntityList<EKnowledgecodeData> list = new EntityList<EKnowledgecodeData>();
				
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				sqlText = string.IsNullOrEmpty(sqlText) ?
					 @"SELECT CODENO,CUSTOMNO,FILENAME,KEYCONTENT,KEYSTRING,KEYTYPE,OFFICEID,OWNERID,OWNERTYPE,SPELLNO FROM E_KNOWLEDGECODE" + orderBy :
					 sqlText + orderBy;

				using(IDataReader reader = data.ExecuteReader(sqlText))
				{
					while(reader.Read())
					{
						EKnowledgecodeData item = GetData(reader);
						list.Add(item);
					}
				}
				return list;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public EntityList<EKnowledgecodeData> Get(string whereClause)
		{
			return Get(whereClause,null,null);
		}
		public EntityList<EKnowledgecodeData> Get(string whereClause,bool isOrderBy,string context)
		{
			if (isOrderBy)
				return Get(whereClause,context,null);
			else
				return Get(whereClause,null,context);
		}
		/// <summary>
		/// Composes the base text, then " WHERE " + whereClause, then " ORDER BY " + orderBy,
		/// omitting any empty part. For example, Get("KEYTYPE IS NULL", "SPELLNO", null) gives the
		/// default SELECT followed by " WHERE KEYTYPE IS NULL ORDER BY SPELLNO". The reader runs
		/// without parameters.
		/// </summary>
		public EntityList<EKnowledgecodeData> Get(string whereClause,string orderBy,string sqlText)
		{
			try
			{
				EntityList<EKnowledgecodeData> list = new EntityList<EKnowledgecodeData>();

				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				sqlText = string.IsNullOrEmpty(sqlText) ?
					@"SELECT CODENO,CUSTOMNO,FILENAME,KEYCONTENT,KEYSTRING,KEYTYPE,OFFICEID,OWNERID,OWNERTYPE,SPELLNO FROM E_KNOWLEDGECODE" + whereClause + orderBy :
					sqlText + whereClause + orderBy;

				using(IDataReader reader = data.ExecuteReader(sqlText))
				{
					while(reader.Read())
					{
						EKnowledgecodeData item = GetData(reader);
						list.Add(item);
					}
				}
				return list;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public EKnowledgecodeData GetByPrimaryKey(string codeno)
		{
			return GetByPrimaryKey(codeno,null);
		}
		public EKnowledgecodeData GetByPrimaryKey(string codeno,string sqlText)
		{
			try
			{
				// This local name hides the data field, hence this.data when opening the reader.
				EKnowledgecodeData data = null;
				sqlText = string.IsNullOrEmpty(sqlText) ?
					@"SELECT CODENO,CUSTOMNO,FILENAME,KEYCONTENT,KEYSTRING,KEYTYPE,OFFICEID,OWNERID,OWNERTYPE,SPELLNO FROM E_KNOWLEDGECODE WHERE CODENO=@CODENO" :
					sqlText;


				QueryParameterCollection parameters = new QueryParameterCollection();
				parameters.Add("@CODENO", codeno);

				using(IDataReader reader = this.data.ExecuteReader(sqlText, parameters))
				{
					while(reader.Read())
					{
						data = GetData(reader);
					}
				}
				return data;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
	}
}
