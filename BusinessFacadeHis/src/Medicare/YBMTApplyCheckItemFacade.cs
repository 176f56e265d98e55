/*
 * Exposes insert, update, delete, save and query operations for YBMTApplyCheckItemData records,
 * doing no work of its own beyond forwarding each call. Every public method builds a new
 * YBMTApplyCheckItemRules object, holds it only through the IYBMTApplyCheckItemRules interface,
 * passes its arguments on unchanged and returns the rules result as is. No fields or state are
 * kept between calls, so the methods can be called in any order and each call stands alone. Any
 * exception from the rules layer is rethrown as a LogonException with the same message, and the
 * original is kept as the inner exception.
 */
using System;

using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.Medicare;

namespace BusinessFacade.His.Medicare
{
	/// <summary>
	/// Derives from BusinessFacadeBase but uses none of its members here. The overloads come in
	/// pairs, one without and one with otherConnectionStringIndex, and the second form only adds
	/// that value as the last argument to the matching rules call.
	/// </summary>
	public class YBMTApplyCheckItemFacade:BusinessFacadeBase
	{
		public int Insert(YBMTApplyCheckItemData entity)
		{
			try
			{
				// Each method creates its own rules instance, so changing the concrete class named
				// here changes the behaviour of this one method only, not of the other overloads.
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				return irules.Insert(entity);
			}
			catch(Exception ex)
			{
				// Callers that want to catch a specific exception type thrown by the rules or data
				// layer will not see it directly and must look at InnerException. The Message text
				// stays the same as the original.
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// Forwards otherConnectionStringIndex untouched, null included. How an index or a null
		/// value picks a connection is decided inside the rules layer, not here.
		/// </summary>
		public int Insert(YBMTApplyCheckItemData entity,int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				return irules.Insert(entity,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	

		/// <summary>
		/// The list form returns void, so unlike the single-entity Insert no int result reaches the
		/// caller. An empty or null list is passed on without any check at this level.
		/// </summary>
		public void Insert(EntityList<YBMTApplyCheckItemData> list)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				irules.Insert(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// Same as the list Insert above, with the connection index appended to the rules call.
		/// </summary>
		public void Insert(EntityList<YBMTApplyCheckItemData> list,int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				irules.Insert(list,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	

		/// <summary>
		/// Returns the int from the rules Update unchanged. The facade gives that value no meaning
		/// of its own and does not validate the entity first.
		/// </summary>
		public int Update(YBMTApplyCheckItemData entity)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				return irules.Update(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public int Update(YBMTApplyCheckItemData entity,int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				return irules.Update(entity,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	

		/// <summary>
		/// A failure partway through the list reaches the caller as a LogonException. Nothing here
		/// opens or rolls back a transaction, so whether earlier items stay updated depends on the
		/// rules layer.
		/// </summary>
		public void Update(EntityList<YBMTApplyCheckItemData> list)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				irules.Update(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public void Update(EntityList<YBMTApplyCheckItemData> list,int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				irules.Update(list,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	

		/// <summary>
		/// The key string is sent to the rules layer as given, so a null or empty key is not
		/// rejected here. A bare Delete(null) call is ambiguous among the string, entity and list
		/// overloads and needs a cast.
		/// </summary>
		public int Delete(string mtapplycheckitemlno)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				return irules.Delete(mtapplycheckitemlno);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public int Delete(string mtapplycheckitemlno,int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				return irules.Delete(mtapplycheckitemlno,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// Which fields of the entity identify the row to remove is up to the rules implementation.
		/// This overload only passes the object along.
		/// </summary>
		public int Delete(YBMTApplyCheckItemData entity)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				return irules.Delete(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public int Delete(YBMTApplyCheckItemData entity,int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				return irules.Delete(entity,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	

		/// <summary>
		/// The batch delete returns no count. A caller that needs the number of removed rows has to
		/// use the single-key or single-entity overloads one item at a time.
		/// </summary>
		public void Delete(EntityList<YBMTApplyCheckItemData> list)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				irules.Delete(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public void Delete(EntityList<YBMTApplyCheckItemData> list,int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				irules.Delete(list,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	

		/// <summary>
		/// The facade does not choose between Insert and Update. Save is forwarded as a single
		/// call, any such choice is made by the rules layer, and no result comes back.
		/// </summary>
		public void Save(YBMTApplyCheckItemData entity)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				irules.Save(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public void Save(YBMTApplyCheckItemData entity,int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				irules.Save(entity,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	

		/// <summary>
		/// List Save has the same all-or-part-done caveat as list Update, since no transaction is
		/// handled at this level.
		/// </summary>
		public void Save(EntityList<YBMTApplyCheckItemData> list)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				irules.Save(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public void Save(EntityList<YBMTApplyCheckItemData> list,int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				irules.Save(list,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
				
		/// <summary>
		/// Reads every record with no filter. The EntityList comes straight from the rules layer,
		/// so an empty or null result is passed through exactly as produced.
		/// </summary>
		public EntityList<YBMTApplyCheckItemData> GetAll()
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				return irules.GetAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public EntityList<YBMTApplyCheckItemData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				return irules.GetAll(otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	

		/// <summary>
		/// isOrderBy and context go to the rules layer as a pair. This facade neither interprets
		/// context nor checks that it is set when isOrderBy is true.
		/// </summary>
		public EntityList<YBMTApplyCheckItemData> GetAll(bool isOrderBy, string context)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				return irules.GetAll(isOrderBy, context);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	
		public EntityList<YBMTApplyCheckItemData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				return irules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	

		/// <summary>
		/// orderBy and sqlText are forwarded verbatim, and any building of query text happens in
		/// the rules layer. Passing a bool first selects the isOrderBy overload instead.
		/// </summary>
		public EntityList<YBMTApplyCheckItemData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				return irules.GetAll(orderBy, sqlText);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	
		public EntityList<YBMTApplyCheckItemData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				return irules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	

		/// <summary>
		/// The whereClause text is handed on exactly as written, so its contents are entirely the
		/// caller's responsibility. A query error comes back wrapped as a LogonException.
		/// </summary>
		public EntityList<YBMTApplyCheckItemData> Get(string whereClause)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				return irules.Get(whereClause);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public EntityList<YBMTApplyCheckItemData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				return irules.Get(whereClause, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	

		/// <summary>
		/// Filtered form of the isOrderBy and context query. The arguments keep the same order in
		/// the rules call, with whereClause first.
		/// </summary>
		public EntityList<YBMTApplyCheckItemData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				return irules.Get(whereClause, isOrderBy, context);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	
		public EntityList<YBMTApplyCheckItemData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				return irules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	

		/// <summary>
		/// Combines a filter with orderBy and sqlText. This overload and the next one differ only
		/// by the trailing int? parameter.
		/// </summary>
		public EntityList<YBMTApplyCheckItemData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				return irules.Get(whereClause, orderBy, sqlText);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	

		public EntityList<YBMTApplyCheckItemData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				return irules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	

		/// <summary>
		/// Single-record lookup by key. It returns exactly what the rules layer yields for a
		/// missing key, because no not-found handling is added here.
		/// </summary>
		public YBMTApplyCheckItemData GetByPrimaryKey(string mtapplycheckitemlno)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				return irules.GetByPrimaryKey(mtapplycheckitemlno);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public YBMTApplyCheckItemData GetByPrimaryKey(string mtapplycheckitemlno, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				return irules.GetByPrimaryKey(mtapplycheckitemlno, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	

		/// <summary>
		/// Both this overload and the connection-index overload take a second argument after the
		/// key. A call such as GetByPrimaryKey(key, null) is therefore ambiguous between string and
		/// int?, and the null must be cast.
		/// </summary>
		public YBMTApplyCheckItemData GetByPrimaryKey(string mtapplycheckitemlno, string sqlText)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				return irules.GetByPrimaryKey(mtapplycheckitemlno, sqlText);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// The fullest lookup form, which forwards the key, sqlText and connection index to the
		/// rules layer in that order.
		/// </summary>
		public YBMTApplyCheckItemData GetByPrimaryKey(string mtapplycheckitemlno, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.Medicare.IYBMTApplyCheckItemRules irules =
					new BusinessRules.His.Medicare.YBMTApplyCheckItemRules();
				return irules.GetByPrimaryKey(mtapplycheckitemlno, sqlText, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}		
	}
}
