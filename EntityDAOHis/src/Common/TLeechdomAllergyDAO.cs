/*
 * Maps rows of the T_LEECHDOM_ALLERGY table to TLeechdomAllergyData entities and writes entities
 * back, with every query sent through the IDataAccess given to the constructor. Readers yield rows
 * that the private GetData turns into entities, and the list and key lookups collect those
 * entities. Insert, Update and Delete build parameterised statements and return the affected-row
 * count. Any exception from a query method is rethrown as a LogonException that keeps the original
 * message and inner exception.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityData.His.Common;

namespace EntityDAO.His.Common
{
	public class TLeechdomAllergyDAO
	{
		/// <summary>
		/// Set once in the constructor and used by every query method; no connection or transaction
		/// is opened or closed here.
		/// </summary>
		private IDataAccess data;

		public TLeechdomAllergyDAO(IDataAccess data)
		{
			this.data = data;
		}

		private TLeechdomAllergyData GetData(IDataReader reader)
		{
			return GetData(reader, null);
		}

		/// <summary>
		/// Reads each of the five columns by name, so any caller-supplied SELECT must return all of
		/// them, or the indexer fails before any entity is built.
		/// </summary>
		private TLeechdomAllergyData GetData(IDataReader reader,Action<IDataReader,TLeechdomAllergyData> action)
		{
			TLeechdomAllergyData tLeechdomAllergy = new TLeechdomAllergyData();
			
			// A NULL column leaves the matching property at whatever the new entity holds by
			// default rather than setting it to an empty string.
			if( reader["ALLERGYCODE"] != DBNull.Value)
				tLeechdomAllergy.Allergycode = reader["ALLERGYCODE"].ToString();
			
			
			if( reader["ALLERGYID"] != DBNull.Value)
				tLeechdomAllergy.Allergyid = reader["ALLERGYID"].ToString();
			
			
			if( reader["ALLERGYNAME"] != DBNull.Value)
				tLeechdomAllergy.Allergyname = reader["ALLERGYNAME"].ToString();
			
			
			if( reader["MARK"] != DBNull.Value)
				tLeechdomAllergy.Mark = reader["MARK"].ToString();
			
			
			if( reader["SPELLNO"] != DBNull.Value)
				tLeechdomAllergy.Spellno = reader["SPELLNO"].ToString();
			
			
			if (action != null)
			{
				action(reader, tLeechdomAllergy);
			}

			// Runs last, after the optional callback, so values the callback sets are part of the
			// state being accepted.
			tLeechdomAllergy.AcceptChange();

			return tLeechdomAllergy;
		}


		/// <summary>
		/// Returns the driver's affected-row count, normally 1; a duplicate key or constraint
		/// failure arrives as a LogonException.
		/// </summary>
		public int Insert(TLeechdomAllergyData entity)
		{
			try
			{
				string sqlText = "INSERT INTO T_LEECHDOM_ALLERGY (ALLERGYCODE,ALLERGYID,ALLERGYNAME,MARK,SPELLNO) VALUES (@ALLERGYCODE,@ALLERGYID,@ALLERGYNAME,@MARK,@SPELLNO)";
				QueryParameterCollection Params = new QueryParameterCollection();
				
				Params.Add("@ALLERGYCODE", entity.Allergycode);
				
				Params.Add("@ALLERGYID", entity.Allergyid);
				
				Params.Add("@ALLERGYNAME", entity.Allergyname);
				
				Params.Add("@MARK", entity.Mark);
				
				Params.Add("@SPELLNO", entity.Spellno);
				

				return data.ExecuteNonQuery(sqlText, Params);
			}
			catch (Exception exception)
			{
				// The type is kept as it stands for every failure here, so callers catch
				// LogonException even for plain SQL errors.
				throw new LogonException(exception.Message, exception);
			}
		}

		public int Update(TLeechdomAllergyData entity)
		{
			try
			{
				// ALLERGYID is only in the WHERE clause, so Update cannot change a key; an unknown
				// id matches no row and returns 0 without error.
				string sqlText = "UPDATE T_LEECHDOM_ALLERGY SET ALLERGYCODE=@ALLERGYCODE,ALLERGYNAME=@ALLERGYNAME,MARK=@MARK,SPELLNO=@SPELLNO WHERE ALLERGYID=@ALLERGYID";
				QueryParameterCollection Params = new QueryParameterCollection();
				
				Params.Add("@ALLERGYCODE", entity.Allergycode);
				
				Params.Add("@ALLERGYNAME", entity.Allergyname);
				
				Params.Add("@MARK", entity.Mark);
				
				Params.Add("@SPELLNO", entity.Spellno);
				
				Params.Add("@ALLERGYID", entity.Allergyid);
				

				return data.ExecuteNonQuery(sqlText, Params);
			}
			catch (Exception exception)
			{
				throw new LogonException(exception.Message, exception);
			}
		}
		
		/// <summary>
		/// Returns 0 when no row has the given id, so callers must check the count to tell a miss
		/// from a delete.
		/// </summary>
		public int Delete(string allergyid)
		{
			try
			{
				string sqlText = "DELETE FROM T_LEECHDOM_ALLERGY WHERE ALLERGYID=@ALLERGYID";
				QueryParameterCollection Params = new QueryParameterCollection();
				
				Params.Add("@ALLERGYID", allergyid);
				
				return data.ExecuteNonQuery(sqlText, Params);
			}
			catch (Exception exception)
			{
				throw new LogonException(exception.Message, exception);
			}
		}

		public EntityList<TLeechdomAllergyData> GetAll()
		{
			return GetAll(null, null);
		}
        
		/// <summary>
		/// The flag decides what the string means: true makes it the ORDER BY list, false makes it
		/// a full SELECT with no ordering.
		/// </summary>
		public EntityList<TLeechdomAllergyData> GetAll(bool isOrderBy, string context)
		{
			if (isOrderBy == true)
			{
				return GetAll(context, null);
			}
			else
			{
				return GetAll(null, context);
			}
		}

		public EntityList<TLeechdomAllergyData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				EntityList<TLeechdomAllergyData> tLeechdomAllergys = new EntityList<TLeechdomAllergyData>();
	
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				// For example GetAll("SPELLNO", null) runs "SELECT
				// ALLERGYCODE,ALLERGYID,ALLERGYNAME,MARK,SPELLNO FROM T_LEECHDOM_ALLERGY ORDER BY
				// SPELLNO"; with both arguments empty there is no ORDER BY and row order is left
				// to the database.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ALLERGYCODE,ALLERGYID,ALLERGYNAME,MARK,SPELLNO FROM T_LEECHDOM_ALLERGY" + orderBy : sqlText + orderBy;

				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						TLeechdomAllergyData tLeechdomAllergy = GetData(reader);
						tLeechdomAllergys.Add(tLeechdomAllergy);
					}
				}

				return tLeechdomAllergys;
			}
			catch (Exception exception)
			{
				throw new LogonException(exception.Message, exception);
			}
		}

		public EntityList<TLeechdomAllergyData> Get(string whereClause)
		{
			return Get(whereClause, null, null);
		}
        
		/// <summary>
		/// As in GetAll, true treats the string as the ORDER BY list, false as a replacement
		/// SELECT; the where clause is applied in both cases.
		/// </summary>
		public EntityList<TLeechdomAllergyData> Get(string whereClause, bool isOrderBy, string context)
		{
			if (isOrderBy == true)
			{
				return Get(whereClause, context, null);
			}
			else
			{
				return Get(whereClause, null, context);
			}
		}

		public EntityList<TLeechdomAllergyData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<TLeechdomAllergyData> tLeechdomAllergys = new EntityList<TLeechdomAllergyData>();

				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				// The where and order parts are added even to a caller's own SELECT, so that text
				// must not already carry WHERE or ORDER BY. Example: Get("MARK='1'",
				// "ALLERGYNAME", null) yields "...FROM T_LEECHDOM_ALLERGY WHERE MARK='1' ORDER BY
				// ALLERGYNAME".
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ALLERGYCODE,ALLERGYID,ALLERGYNAME,MARK,SPELLNO FROM T_LEECHDOM_ALLERGY" + whereClause + orderBy : sqlText + whereClause + orderBy;

				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						TLeechdomAllergyData tLeechdomAllergy = GetData(reader);
						tLeechdomAllergys.Add(tLeechdomAllergy);
					}
				}

				return tLeechdomAllergys;
			}
			catch (Exception exception)
			{
				throw new LogonException(exception.Message, exception);
			}
		}

		public TLeechdomAllergyData GetByPrimaryKey(string allergyid)
		{
			return GetByPrimaryKey(allergyid, null);
		}

		public TLeechdomAllergyData GetByPrimaryKey(string allergyid, string sqlText)
		{
			try
			{
				TLeechdomAllergyData tLeechdomAllergy = null;

				// A caller's own SELECT still gets the @ALLERGYID parameter, so it should use that
				// name.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT ALLERGYCODE,ALLERGYID,ALLERGYNAME,MARK,SPELLNO FROM T_LEECHDOM_ALLERGY WHERE ALLERGYID=@ALLERGYID" : sqlText;

				QueryParameterCollection Params = new QueryParameterCollection();
				
				Params.Add("@ALLERGYID", allergyid);
				

				using (IDataReader reader = data.ExecuteReader(sqlText, Params))
				{
					// Every row is read and each overwrites the last, so with duplicate ids the
					// final row wins; with no rows the method returns null.
					while (reader.Read())
					{
						tLeechdomAllergy = GetData(reader);
					}
				}

				return tLeechdomAllergy;
			}
			catch (Exception exception)
			{
				throw new LogonException(exception.Message, exception);
			}
		}
	}
}
