/*
 * Exposes create, update, delete, save and read operations on message templates, held as
 * EMsgtemplateData entities, by forwarding each call to a new EMsgtemplateRules used through the
 * IEMsgtemplateRules interface. Insert, Update, Delete and Save come in a single-entity and an
 * EntityList form. Each form also comes in a version with and without a nullable connection-string
 * index, which is passed on as given. Every method builds the rules object, makes one call,
 * returns its result and turns any exception into a LogonException that keeps the original as its
 * inner exception. The class adds no state of its own, so calls can be made in any order.
 */
using System;
using Sylatro.ExceptionManagement;
using SystemFramework;
using EntityData.His.EMRPAD;
using IBusinessRules.His.EMRPAD;
using BusinessRules.His.EMRPAD;
using SystemFramework.NewCommon;

namespace BusinessFacade.His.EMRPAD
{
	/// <summary>
	/// 介绍：消息主表
	/// 说明：该文件由系统生成
	/// 时间：2013-07-24
	/// </summary>
	public class EMsgtemplateFacade : BusinessFacadeBase
	{
		#region Add

		/// <summary>
		/// Returns the rules layer's int result unchanged, while the list overloads return nothing.
		/// </summary>
		public int Insert(EMsgtemplateData entity)
		{
			try
			{
				// The variable is typed as the interface, but every method has its own new
				// expression, so switching to another implementation means editing each method.
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				return rule.Insert( entity );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// A null otherConnectionStringIndex still goes to the two-argument rules overload, not the
		/// one-argument one, so any defaulting for null happens inside the rules layer.
		/// </summary>
		public int Insert(EMsgtemplateData entity, Nullable<int> otherConnectionStringIndex )
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				return rule.Insert( entity, otherConnectionStringIndex );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// The whole EntityList goes to one rules call. Whether it runs as one unit, and what
		/// happens to the rest when one entity fails, is decided there; the facade only wraps the
		/// exception.
		/// </summary>
		public void Insert(EntityList<EMsgtemplateData> list )
		{			
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				rule.Insert( list );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		public void Insert(EntityList<EMsgtemplateData> list, Nullable<int> otherConnectionStringIndex )
		{			
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				rule.Insert( list, otherConnectionStringIndex );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		#endregion
		#region Update

		/// <summary>
		/// Update mirrors Insert: the single-entity form returns the rules' int and the list form
		/// returns nothing.
		/// </summary>
		public int Update(EMsgtemplateData entity )
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				return rule.Update( entity );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		public int Update(EMsgtemplateData entity, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				return rule.Update( entity, otherConnectionStringIndex );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		
		public void Update(EntityList<EMsgtemplateData> list )
		{			
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				rule.Update( list );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		public void Update(EntityList<EMsgtemplateData> list, Nullable<int> otherConnectionStringIndex)
		{			
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				rule.Update( list, otherConnectionStringIndex );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}


		#endregion

		#region Delete		
		/// <summary>
		/// Deletes by the template id string alone, while the entity overloads below leave it to
		/// the rules layer to decide which fields of the entity identify the row.
		/// </summary>
		public int Delete( string templateid )
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				return rule.Delete( templateid );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		public int Delete( string templateid, Nullable<int> otherConnectionStringIndex )
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				return rule.Delete(  templateid,  otherConnectionStringIndex );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		public int Delete(EMsgtemplateData entity )
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				return rule.Delete( entity );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		public int Delete(EMsgtemplateData entity, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				return rule.Delete( entity, otherConnectionStringIndex );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		/// <summary>
		/// An empty or null list is passed through as is, since the facade adds no check before the
		/// rules call.
		/// </summary>
		public void Delete(EntityList<EMsgtemplateData> list )
		{			
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				rule.Delete( list );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		public void Delete(EntityList<EMsgtemplateData> list, Nullable<int> otherConnectionStringIndex)
		{			
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				rule.Delete( list, otherConnectionStringIndex );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}					
		#endregion

		#region Save		
		/// <summary>
		/// Save returns nothing even for a single entity, unlike Insert and Update, so the facade
		/// gives the caller no count back.
		/// </summary>
		public void Save( EMsgtemplateData entity )
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				rule.Save( entity );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		public void Save( EMsgtemplateData entity, Nullable<int> otherConnectionStringIndex )
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				rule.Save( entity, otherConnectionStringIndex );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		public void Save(EntityList<EMsgtemplateData> list )
		{			
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				rule.Save( list );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		public void Save(EntityList<EMsgtemplateData> list, Nullable<int> otherConnectionStringIndex)
		{			
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				rule.Save( list, otherConnectionStringIndex );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}					
		#endregion

		#region Get		
		/// <summary>
		/// The GetAll overloads differ only in how ordering and SQL text are given: either a flag
		/// with a context string, or an orderBy string with sqlText.
		/// </summary>
		public EntityList<EMsgtemplateData> GetAll()
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				return  rule.GetAll();
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		public EntityList<EMsgtemplateData> GetAll(Nullable<int> otherConnectionStringIndex )
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				return  rule.GetAll( otherConnectionStringIndex );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// isOrderBy and context go to the rules layer as given, and nothing here checks what
		/// context holds for either flag value.
		/// </summary>
		public EntityList<EMsgtemplateData> GetAll(bool isOrderBy, string context)
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				return  rule.GetAll( isOrderBy, context );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		public EntityList<EMsgtemplateData> GetAll(bool isOrderBy, string context, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				return  rule.GetAll( isOrderBy, context, otherConnectionStringIndex );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// orderBy and sqlText are forwarded without change or checks, so their content reaches the
		/// rules layer exactly as the caller wrote it.
		/// </summary>
		public EntityList<EMsgtemplateData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				return  rule.GetAll( orderBy, sqlText );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		public EntityList<EMsgtemplateData> GetAll(string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				return  rule.GetAll( orderBy, sqlText, otherConnectionStringIndex );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}		


		/// <summary>
		/// Get puts a whereClause string in front of the same ordering options GetAll takes and
		/// forwards it unchanged.
		/// </summary>
		public EntityList<EMsgtemplateData> Get(string whereClause)
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				return  rule.Get( whereClause );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		public EntityList<EMsgtemplateData> Get(string whereClause, Nullable<int> otherConnectionStringIndex )
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				return  rule.Get( whereClause, otherConnectionStringIndex );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		public EntityList<EMsgtemplateData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				return  rule.Get( whereClause, isOrderBy, context );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		public EntityList<EMsgtemplateData> Get(string whereClause, bool isOrderBy, string context, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				return  rule.Get( whereClause, isOrderBy, context, otherConnectionStringIndex );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// The parameter order is whereClause, orderBy, sqlText, and all three are strings, so
		/// swapping two of them still compiles.
		/// </summary>
		public EntityList<EMsgtemplateData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				return  rule.Get( whereClause, orderBy, sqlText );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		public EntityList<EMsgtemplateData> Get(string whereClause, string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				return  rule.Get( whereClause, orderBy, sqlText, otherConnectionStringIndex );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}			
		/// <summary>
		/// Returns one EMsgtemplateData rather than a list, and what comes back when no template
		/// has the id is set by the rules layer.
		/// </summary>
		public EMsgtemplateData GetByPrimaryKey(string templateid )
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				return  rule.GetByPrimaryKey( templateid );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		public EMsgtemplateData GetByPrimaryKey(string templateid, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				return  rule.GetByPrimaryKey( templateid, otherConnectionStringIndex );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// This overload takes two strings, the second being sqlText, so a call with two strings
		/// binds here and never to the index overload.
		/// </summary>
		public EMsgtemplateData GetByPrimaryKey(string templateid, string sqlText)
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				return  rule.GetByPrimaryKey( templateid, sqlText );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}

		/// <summary>
		/// Takes sqlText and a connection-string index together, the widest of the key lookups.
		/// </summary>
		public EMsgtemplateData GetByPrimaryKey(string templateid, string sqlText, Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				IEMsgtemplateRules rule = new EMsgtemplateRules();
				return  rule.GetByPrimaryKey( templateid, sqlText, otherConnectionStringIndex );
			}
			catch (System.Exception e)
			{
                throw new LogonException(e.Message, e);
			}
		}
		#endregion

	}
}
