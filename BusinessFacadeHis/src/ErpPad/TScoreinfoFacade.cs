/*
 * Gives callers insert, update, delete, save and query operations for TScoreinfoData entities,
 * each one a pass-through to a newly built TScoreinfoRules reached through the ITScoreinfoRules
 * interface. Every operation comes in two forms: one without and one with a nullable
 * otherConnectionStringIndex, which is handed on unchanged for the rules layer to use. No fields
 * are kept, so calls share no state and need no set-up order. Any exception from the rules layer
 * is rethrown as a LogonException holding the original message and the original exception as its
 * inner exception.
 */
using System;

using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using EntityData.His.ErpPad;
using IBusinessRules.His.ErpPad;
using BusinessRules.His.ErpPad;


namespace BusinessFacade.His.ErpPad
{
	/// <summary>
	/// Inherits from BusinessFacadeBase but declares no fields and no constructor of its own; each
	/// method builds its rules object locally, so nothing created in one call is reused by another.
	/// </summary>
	public class TScoreinfoFacade:BusinessFacadeBase
	{
		/// <summary>
		/// Returns the int result of the rules layer's Insert as-is; this facade does not check or
		/// change it.
		/// </summary>
		public int Insert(TScoreinfoData entity)
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				return br.Insert(entity);
			}
			catch(Exception ex)
			{
				// Wrapping keeps ex as the inner exception, so a caller that needs the original
				// type or stack trace must read InnerException; the same pattern ends every method
				// below.
				throw new LogonException(ex.Message,ex);
			}
		}
	
		/// <summary>
		/// Same as the single-entity Insert but also passes otherConnectionStringIndex, which may
		/// be null, straight through to the rules layer.
		/// </summary>
		public int Insert(TScoreinfoData entity
			, System.Nullable<int> otherConnectionStringIndex        )
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				return br.Insert(entity
					, otherConnectionStringIndex
				
				);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// Inserts a whole EntityList in one rules call and returns nothing, unlike the
		/// single-entity form, which returns an int.
		/// </summary>
		public void Insert(EntityList<TScoreinfoData> list)
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				br.Insert(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		public void Insert(EntityList<TScoreinfoData> list
			, System.Nullable<int> otherConnectionStringIndex        )
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				br.Insert(list
					, otherConnectionStringIndex
				
				);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}


		/// <summary>
		/// Passes the entity to the rules layer's Update and returns its int result unchanged.
		/// </summary>
		public int Update(TScoreinfoData entity)
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				return br.Update(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
	
		public int Update(TScoreinfoData entity
			, System.Nullable<int> otherConnectionStringIndex        )
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				return br.Update(entity
					, otherConnectionStringIndex
				
				);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// List form of Update; any per-item handling is up to the rules layer, and any failure
		/// surfaces here only as a LogonException.
		/// </summary>
		public void Update(EntityList<TScoreinfoData> list)
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				br.Update(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		public void Update(EntityList<TScoreinfoData> list
			, System.Nullable<int> otherConnectionStringIndex        )
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				br.Update(list
					, otherConnectionStringIndex
				
				);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}


		/// <summary>
		/// Deletes by the scoreid key string alone; the overload taking a TScoreinfoData passes the
		/// whole entity instead and leaves to the rules layer how that entity is matched.
		/// </summary>
		public int Delete(string scoreid)
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				return br.Delete(scoreid);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
	
		public int Delete(string scoreid
			, System.Nullable<int> otherConnectionStringIndex        )
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				return br.Delete(scoreid
					, otherConnectionStringIndex
				
				);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		public int Delete(TScoreinfoData entity)
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				return br.Delete(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
	
		public int Delete(TScoreinfoData entity
			, System.Nullable<int> otherConnectionStringIndex        )
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				return br.Delete(entity
					, otherConnectionStringIndex
				
				);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// The list form of Delete returns no count, so callers needing one must use the
		/// single-item overloads.
		/// </summary>
		public void Delete(EntityList<TScoreinfoData> list)
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				br.Delete(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		public void Delete(EntityList<TScoreinfoData> list
			, System.Nullable<int> otherConnectionStringIndex        )
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				br.Delete(list
					, otherConnectionStringIndex
				
				);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		/// <summary>
		/// Hands the entity to the rules layer's Save and returns nothing; this facade adds no
		/// checks before or after the call.
		/// </summary>
		public void Save(TScoreinfoData entity)
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				br.Save(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		public void Save(TScoreinfoData entity
			, System.Nullable<int> otherConnectionStringIndex        )
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				br.Save(entity
					, otherConnectionStringIndex
				
				);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		public void Save(EntityList<TScoreinfoData> list)
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				br.Save(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		public void Save(EntityList<TScoreinfoData> list
			, System.Nullable<int> otherConnectionStringIndex        )
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				br.Save(list
					, otherConnectionStringIndex
				
				);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}


		/// <summary>
		/// Returns the EntityList produced by the rules layer's GetAll, with no filtering or
		/// ordering added here.
		/// </summary>
		public EntityList<TScoreinfoData> GetAll()
		{ 
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				return br.GetAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		public EntityList<TScoreinfoData> GetAll(System.Nullable<int> otherConnectionStringIndex )
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
                return br.GetAll(otherConnectionStringIndex);
            }
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// isOrderBy and context are forwarded as a pair; this facade does not read or check either
		/// value.
		/// </summary>
		public EntityList<TScoreinfoData> GetAll(bool isOrderBy,string context )
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
                return br.GetAll(isOrderBy,context);
            }
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		public EntityList<TScoreinfoData> GetAll(bool isOrderBy,string context , System.Nullable<int> otherConnectionStringIndex )
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				return br.GetAll(isOrderBy,context
					, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// Unlike the isOrderBy overload, this one takes orderBy and sqlText strings and forwards
		/// them unchanged, so any text they hold reaches the rules layer exactly as the caller
		/// wrote it.
		/// </summary>
		public EntityList<TScoreinfoData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
                return br.GetAll(orderBy,sqlText);
            }
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		public EntityList<TScoreinfoData> GetAll(string orderBy, string sqlText , System.Nullable<int> otherConnectionStringIndex )
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				return br.GetAll(orderBy,sqlText
					, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// Passes whereClause as received to the rules layer's Get; the later Get overloads add the
		/// same ordering arguments that GetAll accepts.
		/// </summary>
		public EntityList<TScoreinfoData> Get(string whereClause)
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
                return br.Get(whereClause);
            }
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}	
		
		public EntityList<TScoreinfoData> Get(string whereClause, System.Nullable<int> otherConnectionStringIndex )
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				return br.Get(whereClause
					, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}	

		public EntityList<TScoreinfoData> Get(string whereClause, bool isOrderBy,string context)
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
                return br.Get(whereClause, isOrderBy,context);
            }
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}	
		
		public EntityList<TScoreinfoData> Get(string whereClause, bool isOrderBy,string context, System.Nullable<int> otherConnectionStringIndex )
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				return br.Get(whereClause, isOrderBy,context
					, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}	
		
		/// <summary>
		/// Combines a where clause with the orderBy and sqlText strings; all three go to the rules
		/// layer in the same order they arrive.
		/// </summary>
		public EntityList<TScoreinfoData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
                return br.Get(whereClause,orderBy,sqlText);
            }
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}	
		
		public EntityList<TScoreinfoData> Get(string whereClause, string orderBy, string sqlText, System.Nullable<int> otherConnectionStringIndex )
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				return br.Get(whereClause,orderBy,sqlText
					, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}


		/// <summary>
		/// Looks up a single entity by its scoreid key, returning the rules layer's result as-is.
		/// </summary>
		public TScoreinfoData GetByPrimaryKey(string scoreid)
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				return br.GetByPrimaryKey(scoreid);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
	
		
		public TScoreinfoData GetByPrimaryKey(string scoreid, System.Nullable<int> otherConnectionStringIndex )
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				return br.GetByPrimaryKey(scoreid
					, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		/// <summary>
		/// The extra sqlText string is forwarded alongside scoreid, unchanged.
		/// </summary>
		public TScoreinfoData GetByPrimaryKey(string scoreid, string sqlText)
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
                return br.GetByPrimaryKey(scoreid, sqlText);
            }
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
		public TScoreinfoData GetByPrimaryKey(string scoreid, string sqlText , System.Nullable<int> otherConnectionStringIndex )
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				return br.GetByPrimaryKey(scoreid, sqlText
					, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// Looks up one TScoreinfoData by the inHosID string rather than by scoreid, returning the
		/// rules layer's result as-is.
		/// </summary>
		public TScoreinfoData GetByInHosID(string inHosID)
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				return br.GetByInHosID(inHosID);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
	
		
		/// <summary>
		/// Connection-index form of GetByInHosID, the last of the paired overloads;
		/// otherConnectionStringIndex is forwarded unchanged.
		/// </summary>
		public TScoreinfoData GetByInHosID(string inHosID, System.Nullable<int> otherConnectionStringIndex )
		{
			try
			{
				ITScoreinfoRules br= new TScoreinfoRules();
				return br.GetByInHosID(inHosID
					, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
		
	
	}  
}
