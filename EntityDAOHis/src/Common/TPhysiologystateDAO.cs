/*
 * Reads and writes rows of the T_PHYSIOLOGYSTATE table as TPhysiologystateData entities through
 * one IDataAccess passed in at construction. Query methods assemble SQL text, open a reader and
 * hand each row to the private GetData, which fills an entity and accepts its changes. Write
 * methods bind entity properties to named parameters and return the affected-row count. Failures
 * inside any query method resurface as a LogonException wrapping the original exception.
 */
using System;
using System.Data;

using SystemFramework.NewCommon;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityData.His.Common;

namespace EntityDAO.His.Common
{
	public class TPhysiologystateDAO
	{
		/// <summary>
		/// Every method routes its SQL through this one object; the class itself holds no other
		/// state.
		/// </summary>
		private IDataAccess data;

		public TPhysiologystateDAO(IDataAccess data)
		{
			this.data = data;
		}

		private TPhysiologystateData GetData(IDataReader reader)
		{
			return GetData(reader, null);
		}

		/// <summary>
		/// Columns are read by name, so a custom SELECT passed to GetAll, Get or GetByPrimaryKey
		/// must return MARK, STATEID and STATENAME.
		/// </summary>
		private TPhysiologystateData GetData(IDataReader reader,Action<IDataReader,TPhysiologystateData> action)
		{
			TPhysiologystateData tPhysiologystate = new TPhysiologystateData();
			
			// DBNull is skipped, leaving the property untouched instead of storing the text of a
			// null.
			if( reader["MARK"] != DBNull.Value)
				tPhysiologystate.Mark = reader["MARK"].ToString();
			
			
			if( reader["STATEID"] != DBNull.Value)
				tPhysiologystate.Stateid = reader["STATEID"].ToString();
			
			
			if( reader["STATENAME"] != DBNull.Value)
				tPhysiologystate.Statename = reader["STATENAME"].ToString();
			
			
			if (action != null)
			{
				action(reader, tPhysiologystate);
			}

			// Called after the callback, so any extra values it loads are included in what is
			// accepted.
			tPhysiologystate.AcceptChange();

			return tPhysiologystate;
		}


		public int Insert(TPhysiologystateData entity)
		{
			try
			{
				string sqlText = "INSERT INTO T_PHYSIOLOGYSTATE (MARK,STATEID,STATENAME) VALUES (@MARK,@STATEID,@STATENAME)";
				QueryParameterCollection Params = new QueryParameterCollection();
				
				Params.Add("@MARK", entity.Mark);
				
				Params.Add("@STATEID", entity.Stateid);
				
				Params.Add("@STATENAME", entity.Statename);
				

				return data.ExecuteNonQuery(sqlText, Params);
			}
			catch (Exception exception)
			{
				throw new LogonException(exception.Message, exception);
			}
		}

		public int Update(TPhysiologystateData entity)
		{
			try
			{
				// STATEID identifies the row and is never rewritten; an id with no row gives a
				// count of 0 and no exception.
				string sqlText = "UPDATE T_PHYSIOLOGYSTATE SET MARK=@MARK,STATENAME=@STATENAME WHERE STATEID=@STATEID";
				QueryParameterCollection Params = new QueryParameterCollection();
				
				Params.Add("@MARK", entity.Mark);
				
				Params.Add("@STATENAME", entity.Statename);
				
				Params.Add("@STATEID", entity.Stateid);
				

				return data.ExecuteNonQuery(sqlText, Params);
			}
			catch (Exception exception)
			{
				throw new LogonException(exception.Message, exception);
			}
		}
		
		/// <summary>
		/// A count of 0 means no row had this id.
		/// </summary>
		public int Delete(string stateid)
		{
			try
			{
				string sqlText = "DELETE FROM T_PHYSIOLOGYSTATE WHERE STATEID=@STATEID";
				QueryParameterCollection Params = new QueryParameterCollection();
				
				Params.Add("@STATEID", stateid);
				
				return data.ExecuteNonQuery(sqlText, Params);
			}
			catch (Exception exception)
			{
				throw new LogonException(exception.Message, exception);
			}
		}

		public EntityList<TPhysiologystateData> GetAll()
		{
			return GetAll(null, null);
		}
        
		/// <summary>
		/// true sends the string on as the ORDER BY list, false as a complete SELECT run without
		/// ordering.
		/// </summary>
		public EntityList<TPhysiologystateData> GetAll(bool isOrderBy, string context)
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

		public EntityList<TPhysiologystateData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				EntityList<TPhysiologystateData> tPhysiologystates = new EntityList<TPhysiologystateData>();
	
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				// For example GetAll("STATENAME", null) becomes "SELECT MARK,STATEID,STATENAME
				// FROM T_PHYSIOLOGYSTATE ORDER BY STATENAME"; null or empty strings add nothing.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT MARK,STATEID,STATENAME FROM T_PHYSIOLOGYSTATE" + orderBy : sqlText + orderBy;

				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						TPhysiologystateData tPhysiologystate = GetData(reader);
						tPhysiologystates.Add(tPhysiologystate);
					}
				}

				return tPhysiologystates;
			}
			catch (Exception exception)
			{
				throw new LogonException(exception.Message, exception);
			}
		}

		public EntityList<TPhysiologystateData> Get(string whereClause)
		{
			return Get(whereClause, null, null);
		}
        
		public EntityList<TPhysiologystateData> Get(string whereClause, bool isOrderBy, string context)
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

		public EntityList<TPhysiologystateData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<TPhysiologystateData> tPhysiologystates = new EntityList<TPhysiologystateData>();

				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				// Both clauses are appended after a supplied SELECT too; Get("MARK='0'", null,
				// null) runs "SELECT MARK,STATEID,STATENAME FROM T_PHYSIOLOGYSTATE WHERE
				// MARK='0'".
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT MARK,STATEID,STATENAME FROM T_PHYSIOLOGYSTATE" + whereClause + orderBy : sqlText + whereClause + orderBy;

				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						TPhysiologystateData tPhysiologystate = GetData(reader);
						tPhysiologystates.Add(tPhysiologystate);
					}
				}

				return tPhysiologystates;
			}
			catch (Exception exception)
			{
				throw new LogonException(exception.Message, exception);
			}
		}

		public TPhysiologystateData GetByPrimaryKey(string stateid)
		{
			return GetByPrimaryKey(stateid, null);
		}

		public TPhysiologystateData GetByPrimaryKey(string stateid, string sqlText)
		{
			try
			{
				TPhysiologystateData tPhysiologystate = null;

				// Only @STATEID is bound, so a replacement query should filter on that parameter
				// name.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT MARK,STATEID,STATENAME FROM T_PHYSIOLOGYSTATE WHERE STATEID=@STATEID" : sqlText;

				QueryParameterCollection Params = new QueryParameterCollection();
				
				Params.Add("@STATEID", stateid);
				

				using (IDataReader reader = data.ExecuteReader(sqlText, Params))
				{
					// The loop reads to the end, returning the last matching row, or null when the
					// id matches nothing.
					while (reader.Read())
					{
						tPhysiologystate = GetData(reader);
					}
				}

				return tPhysiologystate;
			}
			catch (Exception exception)
			{
				throw new LogonException(exception.Message, exception);
			}
		}
	}
}
