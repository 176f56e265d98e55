/*
 * Maps MM_SUPPLIER rows to MMSupplierData objects through an injected IDataAccess. Insert, Update
 * and Delete bind entity fields to named parameters and return the count that ExecuteNonQuery
 * reports. The read methods run a reader and turn each row into an entity through GetData. The
 * chained GetAll and Get overloads funnel into one overload per family, where optional WHERE and
 * ORDER BY text, or caller-supplied SQL, is joined into the command string as given.
 */
using System;
using System.Data;
using System.Data.Common;
using EntityData.His.MedicalMaterialFull;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace EntityDAO.His.MedicalMaterialFull
{  
/// <summary>
/// INSERT INTO MM_SUPPLIER (SUPPLIERID,SUPPLIERNAME,SPEELNO,CUSTOMNO,FAXES,POSTCODE,LEGALPERSON,LEAGALPERSONIDENTITY,EMIAL,REMARK,OPERATORID,CREATEDATETIME,ISDISABLE,DISABLETIME) VALUES (@SUPPLIERID,@SUPPLIERNAME,@SPEELNO,@CUSTOMNO,@FAXES,@POSTCODE,@LEGALPERSON,@LEAGALPERSONIDENTITY,@EMIAL,@REMARK,@OPERATORID,@CREATEDATETIME,@ISDISABLE,@DISABLETIME)
/// UPDATE MM_SUPPLIER SET SUPPLIERNAME=@SUPPLIERNAME,SPEELNO=@SPEELNO,CUSTOMNO=@CUSTOMNO,FAXES=@FAXES,POSTCODE=@POSTCODE,LEGALPERSON=@LEGALPERSON,LEAGALPERSONIDENTITY=@LEAGALPERSONIDENTITY,EMIAL=@EMIAL,REMARK=@REMARK,OPERATORID=@OPERATORID,CREATEDATETIME=@CREATEDATETIME,ISDISABLE=@ISDISABLE,DISABLETIME=@DISABLETIME WHERE SUPPLIERID=@SUPPLIERID
/// DELETE FROM MM_SUPPLIER WHERE SUPPLIERID=@SUPPLIERID
/// SELECT SUPPLIERID,SUPPLIERNAME,SPEELNO,CUSTOMNO,FAXES,POSTCODE,LEGALPERSON,LEAGALPERSONIDENTITY,EMIAL,REMARK,OPERATORID,CREATEDATETIME,ISDISABLE,DISABLETIME FROM MM_SUPPLIER
/// SELECT SUPPLIERID,SUPPLIERNAME,SPEELNO,CUSTOMNO,FAXES,POSTCODE,LEGALPERSON,LEAGALPERSONIDENTITY,EMIAL,REMARK,OPERATORID,CREATEDATETIME,ISDISABLE,DISABLETIME FROM MM_SUPPLIER WHERE SUPPLIERID=@SUPPLIERID
/// </summary>
	public class MMSupplierDAO
	{
		/// <summary>
		/// Set once by the constructor and shared by every command and reader below.
		/// </summary>
		private IDataAccess data;

		public MMSupplierDAO(IDataAccess data)
		{
			this.data = data;
		}
		
		public int Insert(MMSupplierData entity)
		{
			try
			{
				// All fourteen columns are written, including null values the entity holds.
				// SUPPLIERID is supplied by the caller, not generated here.
				string cmdText = "INSERT INTO MM_SUPPLIER (SUPPLIERID,SUPPLIERNAME,SPEELNO,CUSTOMNO,FAXES,POSTCODE,LEGALPERSON,LEAGALPERSONIDENTITY,EMIAL,REMARK,OPERATORID,CREATEDATETIME,ISDISABLE,DISABLETIME) VALUES (@SUPPLIERID,@SUPPLIERNAME,@SPEELNO,@CUSTOMNO,@FAXES,@POSTCODE,@LEGALPERSON,@LEAGALPERSONIDENTITY,@EMIAL,@REMARK,@OPERATORID,@CREATEDATETIME,@ISDISABLE,@DISABLETIME)";
				QueryParameterCollection parms=new QueryParameterCollection();
				parms.Add("@SUPPLIERID",entity.Supplierid);
				parms.Add("@SUPPLIERNAME",entity.Suppliername);
				parms.Add("@SPEELNO",entity.Speelno);
				parms.Add("@CUSTOMNO",entity.Customno);
				parms.Add("@FAXES",entity.Faxes);
				parms.Add("@POSTCODE",entity.Postcode);
				parms.Add("@LEGALPERSON",entity.Legalperson);
				parms.Add("@LEAGALPERSONIDENTITY",entity.Leagalpersonidentity);
				parms.Add("@EMIAL",entity.Emial);
				parms.Add("@REMARK",entity.Remark);
				parms.Add("@OPERATORID",entity.Operatorid);
				parms.Add("@CREATEDATETIME",entity.Createdatetime);
				parms.Add("@ISDISABLE",entity.Isdisable);
				parms.Add("@DISABLETIME",entity.Disabletime);

				return data.ExecuteNonQuery(cmdText,parms);
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message , ex );
			}
		}
		
		public int Update(MMSupplierData entity)
		{
			try
			{
				string cmdText = "UPDATE MM_SUPPLIER SET SUPPLIERNAME=@SUPPLIERNAME,SPEELNO=@SPEELNO,CUSTOMNO=@CUSTOMNO,FAXES=@FAXES,POSTCODE=@POSTCODE,LEGALPERSON=@LEGALPERSON,LEAGALPERSONIDENTITY=@LEAGALPERSONIDENTITY,EMIAL=@EMIAL,REMARK=@REMARK,OPERATORID=@OPERATORID,CREATEDATETIME=@CREATEDATETIME,ISDISABLE=@ISDISABLE,DISABLETIME=@DISABLETIME WHERE SUPPLIERID=@SUPPLIERID";
				QueryParameterCollection parms=new QueryParameterCollection();
				parms.Add("@SUPPLIERNAME",entity.Suppliername);
				parms.Add("@SPEELNO",entity.Speelno);
				parms.Add("@CUSTOMNO",entity.Customno);
				parms.Add("@FAXES",entity.Faxes);
				parms.Add("@POSTCODE",entity.Postcode);
				parms.Add("@LEGALPERSON",entity.Legalperson);
				parms.Add("@LEAGALPERSONIDENTITY",entity.Leagalpersonidentity);
				parms.Add("@EMIAL",entity.Emial);
				parms.Add("@REMARK",entity.Remark);
				parms.Add("@OPERATORID",entity.Operatorid);
				parms.Add("@CREATEDATETIME",entity.Createdatetime);
				parms.Add("@ISDISABLE",entity.Isdisable);
				parms.Add("@DISABLETIME",entity.Disabletime);
				// SUPPLIERID is only the match key, so the update cannot change a supplier's ID.
				parms.Add("@SUPPLIERID",entity.Supplierid);

				return data.ExecuteNonQuery(cmdText,parms);
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message , ex );
			}
		}
		
		public int Delete(string supplierid)
		{
			try
			{
				string cmdText = "DELETE FROM MM_SUPPLIER WHERE SUPPLIERID=@SUPPLIERID";
				QueryParameterCollection parms=new QueryParameterCollection();
				parms.Add("@SUPPLIERID",supplierid);
				// The return value is the count the data layer reports. A supplierid that matches
				// nothing gives no rows to delete.
				return data.ExecuteNonQuery(cmdText,parms);
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message , ex );
			}
		}
		
		public EntityList<MMSupplierData> GetAll()
		{
			// A null literal cannot convert to bool, so this call binds to the (string orderBy,
			// string sqlText) overload and runs the default query with no ordering.
			return GetAll(null,null);
		}
		
		public EntityList<MMSupplierData> GetAll(bool isOrderBy, string context)
		{
			// The flag decides what context means. When it is true, context is ORDER BY text. When
			// it is false, context replaces the whole SELECT statement.
			if (isOrderBy)
			{
				return  GetAll(context, null);
			}
			else
			{
				return  GetAll(null, context);
			}
		}		
		
		public EntityList<MMSupplierData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				EntityList<MMSupplierData> objectReturnValue = new EntityList<MMSupplierData>();
				// For example, orderBy "SUPPLIERNAME" becomes " ORDER BY SUPPLIERNAME", and null
				// or empty adds nothing.
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				// Custom sqlText is used in place of the default column list. Because GetData
				// reads every column by name, the custom query must return all fourteen columns or
				// the name lookup fails.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT SUPPLIERID,SUPPLIERNAME,SPEELNO,CUSTOMNO,FAXES,POSTCODE,LEGALPERSON,LEAGALPERSONIDENTITY,EMIAL,REMARK,OPERATORID,CREATEDATETIME,ISDISABLE,DISABLETIME FROM MM_SUPPLIER" + orderBy : sqlText + orderBy ;				
				// The using block disposes the reader even when GetData throws partway through the
				// rows.
				using (IDataReader dr = data.ExecuteReader(sqlText))
				{
					while (dr.Read())
					{
						MMSupplierData entity = GetData(dr);		
						objectReturnValue.Add(entity);
					}
				}	
				return objectReturnValue;
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message , ex );
			}
		}
		
		public EntityList<MMSupplierData> Get(string whereClause)
		{
			return Get(whereClause,null,null);
		}
		
		public EntityList<MMSupplierData> Get(string whereClause, bool isOrderBy, string context)
		{
			if (isOrderBy)
			{
				return  Get(whereClause, context, null);
			}
			else
			{
				return  Get(whereClause, null, context);
			}
		}	
		
		public EntityList<MMSupplierData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				EntityList<MMSupplierData> objectReturnValue = new EntityList<MMSupplierData>();
				whereClause = string.IsNullOrEmpty(whereClause) ? string.Empty : " WHERE " + whereClause;
				orderBy = string.IsNullOrEmpty(orderBy) ? string.Empty : " ORDER BY " + orderBy;
				// For example, whereClause "ISDISABLE=0" with orderBy "SUPPLIERNAME" gives "SELECT
				// … FROM MM_SUPPLIER WHERE ISDISABLE=0 ORDER BY SUPPLIERNAME". Both fragments are
				// inserted without parameters, so the values must already be valid SQL.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT SUPPLIERID,SUPPLIERNAME,SPEELNO,CUSTOMNO,FAXES,POSTCODE,LEGALPERSON,LEAGALPERSONIDENTITY,EMIAL,REMARK,OPERATORID,CREATEDATETIME,ISDISABLE,DISABLETIME FROM MM_SUPPLIER" + whereClause + orderBy : sqlText + whereClause + orderBy;
				
				using (IDataReader dr = data.ExecuteReader(sqlText))
				{
					while (dr.Read())
					{
						MMSupplierData entity = GetData(dr);		
						objectReturnValue.Add(entity);
					}
				}

				return objectReturnValue;
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message , ex );
			}
		}

		public MMSupplierData GetByPrimaryKey(string supplierid)
		{
			return GetByPrimaryKey(supplierid, null);
		}
		public MMSupplierData GetByPrimaryKey(string supplierid, string sqlText)
		{
			try
			{
				MMSupplierData entity = null;
				// Custom sqlText still receives the @SUPPLIERID parameter below, so it may
				// reference it.
				sqlText = string.IsNullOrEmpty(sqlText) ? "SELECT SUPPLIERID,SUPPLIERNAME,SPEELNO,CUSTOMNO,FAXES,POSTCODE,LEGALPERSON,LEAGALPERSONIDENTITY,EMIAL,REMARK,OPERATORID,CREATEDATETIME,ISDISABLE,DISABLETIME FROM MM_SUPPLIER WHERE SUPPLIERID=@SUPPLIERID" : sqlText ;
				QueryParameterCollection parms=new QueryParameterCollection();
				parms.Add("@SUPPLIERID",supplierid);
				using (IDataReader dr = data.ExecuteReader(sqlText,parms))
				{
					// Each row read overwrites entity, so if the query returns several rows the
					// last one is returned.
					while (dr.Read())
					{
						entity = GetData( dr );								
					}
				}
				// Null when no row matched.
				return entity;
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message , ex );
			}
		}
		private MMSupplierData GetData(IDataReader reader)
		{
			return GetData(reader, null);
		}
			
		/// <summary>
		/// The optional action runs after the standard columns are mapped, so it can read extra
		/// columns from the reader or override fields.
		/// </summary>
		private MMSupplierData GetData(IDataReader reader, Action<IDataReader, MMSupplierData> action)
		{
			MMSupplierData entity=new MMSupplierData();
			// DBNull columns are skipped, leaving the entity's default value for that field
			// instead of assigning null.
			if(!reader["SUPPLIERID"].Equals(DBNull.Value))
				entity.Supplierid = reader["SUPPLIERID"].ToString();			
			if(!reader["SUPPLIERNAME"].Equals(DBNull.Value))
				entity.Suppliername = reader["SUPPLIERNAME"].ToString();			
			if(!reader["SPEELNO"].Equals(DBNull.Value))
				entity.Speelno = reader["SPEELNO"].ToString();			
			if(!reader["CUSTOMNO"].Equals(DBNull.Value))
				entity.Customno = reader["CUSTOMNO"].ToString();			
			if(!reader["FAXES"].Equals(DBNull.Value))
				entity.Faxes = reader["FAXES"].ToString();			
			if(!reader["POSTCODE"].Equals(DBNull.Value))
				entity.Postcode = reader["POSTCODE"].ToString();			
			if(!reader["LEGALPERSON"].Equals(DBNull.Value))
				entity.Legalperson = reader["LEGALPERSON"].ToString();			
			if(!reader["LEAGALPERSONIDENTITY"].Equals(DBNull.Value))
				entity.Leagalpersonidentity = reader["LEAGALPERSONIDENTITY"].ToString();			
			if(!reader["EMIAL"].Equals(DBNull.Value))
				entity.Emial = reader["EMIAL"].ToString();			
			if(!reader["REMARK"].Equals(DBNull.Value))
				entity.Remark = reader["REMARK"].ToString();			
			if(!reader["OPERATORID"].Equals(DBNull.Value))
				entity.Operatorid = reader["OPERATORID"].ToString();			
			if(!reader["CREATEDATETIME"].Equals(DBNull.Value))
				entity.Createdatetime = Convert.ToDateTime(reader["CREATEDATETIME"]);			
			if(!reader["ISDISABLE"].Equals(DBNull.Value))
				entity.Isdisable = Convert.ToInt32(reader["ISDISABLE"]);			
			if(!reader["DISABLETIME"].Equals(DBNull.Value))
				entity.Disabletime = Convert.ToDateTime(reader["DISABLETIME"]);
			if (action != null) action(reader, entity);
			// AcceptChange is called last so that it sees every assignment, including those made
			// by action.
			entity.AcceptChange();
			return entity;
		}	
	}
}
