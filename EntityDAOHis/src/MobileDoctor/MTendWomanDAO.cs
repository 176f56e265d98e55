/*
 * Reads and writes rows of the M_TEND_WOMAN table through the injected IDataAccess and maps each
 * row to an MTendWomanData entity with GetData. The query overloads that take a bool or fewer
 * arguments all pass into one three-argument form for each query kind. That form decides whether a
 * caller's string is an ORDER BY fragment or replacement SQL. Every public method wraps any
 * exception in LogonException.
 */
using System;
using System.Data;

namespace EntityDAO.His.MobileDoctor
{
	public class MTendWomanDAO
	{
		/// <summary>
		/// Set by the constructor and used by every query; no method checks it for null.
		/// </summary>
		private Sylatro.Data.IDataAccess data;
		
		public MTendWomanDAO(Sylatro.Data.IDataAccess data)
		{
			this.data = data;
		}
		
		private EntityData.His.MobileDoctor.MTendWomanData GetData(IDataReader reader)
		{
			return GetData(reader, null);
		}
 
		/// <summary>
		/// Builds one entity from the reader's current row, so the caller must have called Read
		/// first. Columns are looked up by name, so any SQL passed in must select all sixteen of
		/// them. A DBNull column leaves that property at its default.
		/// </summary>
		private EntityData.His.MobileDoctor.MTendWomanData GetData(IDataReader reader, Action<IDataReader, EntityData.His.MobileDoctor.MTendWomanData> action)
		{
			EntityData.His.MobileDoctor.MTendWomanData entity = new EntityData.His.MobileDoctor.MTendWomanData();
			if (reader["TENDID"] != DBNull.Value)
			{
				entity.Tendid = reader["TENDID"].ToString();
			}
			if (reader["TENDDETAILID"] != DBNull.Value)
			{
				entity.Tenddetailid = reader["TENDDETAILID"].ToString();
			}
			if (reader["TENDTYPE"] != DBNull.Value)
			{
				entity.Tendtype = reader["TENDTYPE"].ToString();
			}
			if (reader["VAGINAMEASURE"] != DBNull.Value)
			{
				entity.Vaginameasure = reader["VAGINAMEASURE"].ToString();
			}
			if (reader["DRAINAGENATURE"] != DBNull.Value)
			{
				entity.Drainagenature = reader["DRAINAGENATURE"].ToString();
			}
			if (reader["DRAINAGEMEASURE"] != DBNull.Value)
			{
				// This is the only column converted to decimal; every other column is read as a
				// string through ToString.
				entity.Drainagemeasure = Convert.ToDecimal(reader["DRAINAGEMEASURE"]);
			}
			if (reader["DRY"] != DBNull.Value)
			{
				entity.Dry = reader["DRY"].ToString();
			}
			if (reader["EXUDATION"] != DBNull.Value)
			{
				entity.Exudation = reader["EXUDATION"].ToString();
			}
			if (reader["LIMB"] != DBNull.Value)
			{
				entity.Limb = reader["LIMB"].ToString();
			}
			if (reader["STANDUP"] != DBNull.Value)
			{
				entity.Standup = reader["STANDUP"].ToString();
			}
			if (reader["NAUSEA"] != DBNull.Value)
			{
				entity.Nausea = reader["NAUSEA"].ToString();
			}
			if (reader["BELLYACHE"] != DBNull.Value)
			{
				entity.Bellyache = reader["BELLYACHE"].ToString();
			}
			if (reader["HAIRLOSS"] != DBNull.Value)
			{
				entity.Hairloss = reader["HAIRLOSS"].ToString();
			}
			if (reader["ORALMUCOSA"] != DBNull.Value)
			{
				entity.Oralmucosa = reader["ORALMUCOSA"].ToString();
			}
			if (reader["INJECTIONSITE"] != DBNull.Value)
			{
				entity.Injectionsite = reader["INJECTIONSITE"].ToString();
			}
			if (reader["LEUKOCYTECOUNT"] != DBNull.Value)
			{
				entity.Leukocytecount = reader["LEUKOCYTECOUNT"].ToString();
			}
			// The optional hook lets a caller read extra columns or adjust the entity before
			// AcceptChange runs.
			if (null != action)
			{
				action(reader, entity);
			}
			// Called after every assignment, including any made by the action, so it sees the
			// fully populated entity.
			entity.AcceptChange();
			return entity;
		}

		/// <summary>
		/// Adds one row and returns the affected-row count. The caller's Tendid is replaced with
		/// the value from EMaxValueDAO.GetMaxNo, so the passed entity ends up carrying the key that
		/// was written.
		/// </summary>
		public int Insert(EntityData.His.MobileDoctor.MTendWomanData entity)
		{
			string sqlText = "INSERT INTO M_TEND_WOMAN (TENDID,TENDDETAILID,TENDTYPE,VAGINAMEASURE,DRAINAGENATURE,DRAINAGEMEASURE,DRY,EXUDATION,LIMB,STANDUP,NAUSEA,BELLYACHE,HAIRLOSS,ORALMUCOSA,INJECTIONSITE,LEUKOCYTECOUNT) VALUES (@TENDID,@TENDDETAILID,@TENDTYPE,@VAGINAMEASURE,@DRAINAGENATURE,@DRAINAGEMEASURE,@DRY,@EXUDATION,@LIMB,@STANDUP,@NAUSEA,@BELLYACHE,@HAIRLOSS,@ORALMUCOSA,@INJECTIONSITE,@LEUKOCYTECOUNT)";
			Sylatro.Data.QueryParameterCollection parms = new Sylatro.Data.QueryParameterCollection();
			try
			{
				// This runs inside the try, so a failure while fetching the key is wrapped the
				// same way as a database failure.
				entity.Tendid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("M_TEND_WOMAN");
			    parms.Add("@TENDID", entity.Tendid);
				parms.Add("@TENDDETAILID", entity.Tenddetailid);
				parms.Add("@TENDTYPE", entity.Tendtype);
				parms.Add("@VAGINAMEASURE", entity.Vaginameasure);
				parms.Add("@DRAINAGENATURE", entity.Drainagenature);
				parms.Add("@DRAINAGEMEASURE", entity.Drainagemeasure);
				parms.Add("@DRY", entity.Dry);
				parms.Add("@EXUDATION", entity.Exudation);
				parms.Add("@LIMB", entity.Limb);
				parms.Add("@STANDUP", entity.Standup);
				parms.Add("@NAUSEA", entity.Nausea);
				parms.Add("@BELLYACHE", entity.Bellyache);
				parms.Add("@HAIRLOSS", entity.Hairloss);
				parms.Add("@ORALMUCOSA", entity.Oralmucosa);
				parms.Add("@INJECTIONSITE", entity.Injectionsite);
				parms.Add("@LEUKOCYTECOUNT", entity.Leukocytecount);
      
				return data.ExecuteNonQuery(sqlText, parms);
			}
			catch (Exception ex)
			{
				// Keeps the original message and the inner exception, so callers see
				// LogonException for any failure here.
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Rewrites every non-key column of the row whose TENDID matches entity.Tendid; the key is
		/// used only in WHERE. Returns 0 when no row has that key.
		/// </summary>
		public int Update(EntityData.His.MobileDoctor.MTendWomanData entity)
		{
			string sqlText = "UPDATE M_TEND_WOMAN SET TENDDETAILID=@TENDDETAILID,TENDTYPE=@TENDTYPE,VAGINAMEASURE=@VAGINAMEASURE,DRAINAGENATURE=@DRAINAGENATURE,DRAINAGEMEASURE=@DRAINAGEMEASURE,DRY=@DRY,EXUDATION=@EXUDATION,LIMB=@LIMB,STANDUP=@STANDUP,NAUSEA=@NAUSEA,BELLYACHE=@BELLYACHE,HAIRLOSS=@HAIRLOSS,ORALMUCOSA=@ORALMUCOSA,INJECTIONSITE=@INJECTIONSITE,LEUKOCYTECOUNT=@LEUKOCYTECOUNT WHERE TENDID=@TENDID";
			Sylatro.Data.QueryParameterCollection parms = new Sylatro.Data.QueryParameterCollection();
			try
			{
				parms.Add("@TENDDETAILID", entity.Tenddetailid);
				parms.Add("@TENDTYPE", entity.Tendtype);
				parms.Add("@VAGINAMEASURE", entity.Vaginameasure);
				parms.Add("@DRAINAGENATURE", entity.Drainagenature);
				parms.Add("@DRAINAGEMEASURE", entity.Drainagemeasure);
				parms.Add("@DRY", entity.Dry);
				parms.Add("@EXUDATION", entity.Exudation);
				parms.Add("@LIMB", entity.Limb);
				parms.Add("@STANDUP", entity.Standup);
				parms.Add("@NAUSEA", entity.Nausea);
				parms.Add("@BELLYACHE", entity.Bellyache);
				parms.Add("@HAIRLOSS", entity.Hairloss);
				parms.Add("@ORALMUCOSA", entity.Oralmucosa);
				parms.Add("@INJECTIONSITE", entity.Injectionsite);
				parms.Add("@LEUKOCYTECOUNT", entity.Leukocytecount);
				parms.Add("@TENDID", entity.Tendid);
      
				return data.ExecuteNonQuery(sqlText, parms);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		/// <summary>
		/// Removes the row with the given key and returns the count removed, which is 0 when none
		/// matches.
		/// </summary>
		public int Delete(string tendid)
		{
			string sqlText = "DELETE FROM M_TEND_WOMAN WHERE TENDID=@TENDID";
			Sylatro.Data.QueryParameterCollection parms = new Sylatro.Data.QueryParameterCollection();
			try
			{
				parms.Add("@TENDID", tendid);
      
				return data.ExecuteNonQuery(sqlText, parms);
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Reads the whole table with no ORDER BY.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.MobileDoctor.MTendWomanData> GetAll()
		{
			return GetAll(null, null);
		}

		/// <summary>
		/// True treats context as an ORDER BY fragment on the built-in SELECT, so GetAll(true,
		/// "TENDID") adds ORDER BY TENDID. False treats context as full replacement SQL, with no
		/// ordering.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.MobileDoctor.MTendWomanData> GetAll(bool isOrderBy, string context)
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

		/// <summary>
		/// A non-empty sqlText replaces the default SELECT, and the ORDER BY fragment is appended
		/// to whichever text is used. Both strings go into the SQL unchanged, without parameters,
		/// so they must be valid SQL fragments.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.MobileDoctor.MTendWomanData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				SystemFramework.NewCommon.EntityList<EntityData.His.MobileDoctor.MTendWomanData> lists = new SystemFramework.NewCommon.EntityList<EntityData.His.MobileDoctor.MTendWomanData>();
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT TENDID,TENDDETAILID,TENDTYPE,VAGINAMEASURE,DRAINAGENATURE,DRAINAGEMEASURE,DRY,EXUDATION,LIMB,STANDUP,NAUSEA,BELLYACHE,HAIRLOSS,ORALMUCOSA,INJECTIONSITE,LEUKOCYTECOUNT FROM M_TEND_WOMAN" + orderBy : sqlText + orderBy;
				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						EntityData.His.MobileDoctor.MTendWomanData entity = GetData(reader);
						lists.Add(entity);
					}
				}
				return lists;
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
				
		/// <summary>
		/// Filters the default SELECT by whereClause with no ordering; a null or empty clause
		/// returns every row.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.MobileDoctor.MTendWomanData> Get(string whereClause)
		{
			return Get(whereClause, null, null);
		}

		/// <summary>
		/// Follows the same flag rule as GetAll(bool, string): true makes context the ORDER BY, and
		/// false makes it replacement SQL that still receives the WHERE clause.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.MobileDoctor.MTendWomanData> Get(string whereClause, bool isOrderBy, string context)
		{
			if (isOrderBy)
			{
				return Get(whereClause, context, null);
			}
			else
			{
				return Get(whereClause, null, context);
			}
		}

		public SystemFramework.NewCommon.EntityList<EntityData.His.MobileDoctor.MTendWomanData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				SystemFramework.NewCommon.EntityList<EntityData.His.MobileDoctor.MTendWomanData> lists = new SystemFramework.NewCommon.EntityList<EntityData.His.MobileDoctor.MTendWomanData>();
				// The WHERE keyword is added here, so callers pass only the condition text.
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				// The parts are joined as base, WHERE, ORDER BY. For example, TENDTYPE='1' with
				// TENDID gives the default SELECT followed by WHERE TENDTYPE='1' ORDER BY TENDID.
				// Replacement SQL must therefore end where a WHERE can follow.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT TENDID,TENDDETAILID,TENDTYPE,VAGINAMEASURE,DRAINAGENATURE,DRAINAGEMEASURE,DRY,EXUDATION,LIMB,STANDUP,NAUSEA,BELLYACHE,HAIRLOSS,ORALMUCOSA,INJECTIONSITE,LEUKOCYTECOUNT FROM M_TEND_WOMAN" + whereClause + orderBy : sqlText + whereClause + orderBy;
				using (IDataReader reader = data.ExecuteReader(sqlText))
				{
					while (reader.Read())
					{
						EntityData.His.MobileDoctor.MTendWomanData entity = GetData(reader);
						lists.Add(entity);
					}
				}
				return lists;
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
		
		public EntityData.His.MobileDoctor.MTendWomanData GetByPrimaryKey(string tendid)
		{
			return GetByPrimaryKey(tendid, null);
		}

		public EntityData.His.MobileDoctor.MTendWomanData GetByPrimaryKey(string tendid, string sqlText)
		{
			try
			{
				EntityData.His.MobileDoctor.MTendWomanData entity = null;
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT TENDID,TENDDETAILID,TENDTYPE,VAGINAMEASURE,DRAINAGENATURE,DRAINAGEMEASURE,DRY,EXUDATION,LIMB,STANDUP,NAUSEA,BELLYACHE,HAIRLOSS,ORALMUCOSA,INJECTIONSITE,LEUKOCYTECOUNT FROM M_TEND_WOMAN WHERE TENDID=@TENDID" : sqlText;
				Sylatro.Data.QueryParameterCollection parms = new Sylatro.Data.QueryParameterCollection();
				parms.Add("@TENDID", tendid);
				using (IDataReader reader = data.ExecuteReader(sqlText, parms))
				{
					// If several rows come back, each one overwrites entity, and the last row read
					// is returned.
					while (reader.Read())
					{
						entity = GetData(reader);
					}
				}
				return entity;
			}
			catch (Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
			}
		}
	}
}
