/*
 * Exposes insert, update, delete, save and query operations for INhBalanceInfoData records,
 * forwarding each call unchanged to a freshly created INhBalanceInfoRules reached through the
 * IINhBalanceInfoRules interface. The class declares no fields, so calls share no state and need
 * no particular order. Every method wraps its forwarding call in the same try/catch, which turns
 * any exception into a LogonException carrying the original message, with the original exception
 * as the inner exception. Most operations also have an overload taking a nullable
 * otherConnectionStringIndex, which is handed on as given, null included.
 */
using System;

using EntityData.His.MedicareTools;
using SystemFramework.NewCommon;
using BusinessRules.His.MedicareTools;
using IBusinessRules.His.MedicareTools;

using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.MedicareTools
{
	/// <summary>
	///	This class define methods for operating the table IN_NH_BALANCE_INFO.
	/// </summary>
	public class INhBalanceInfoFacade : BusinessFacadeBase
	{
		/// <summary>
		///	 Insert method.			
		/// </summary>
		/// <param name="entity">INhBalanceInfoData Entity.</param>
		public int Insert(INhBalanceInfoData entity)
		{
			// The try covers both building the rules object and the call itself, so a failure in
			// either one reaches the caller as a LogonException rather than as the raw exception
			// type.
			try
			{ 
				// A new rules instance is made on every call and held only through the interface.
				// Nothing is cached, so two calls in a row use two separate rules objects.
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// The int produced by the rules layer is returned as is; the facade adds no check
				// on its value.
				return rules.Insert(entity);
			}
			catch(Exception e)
			{
				// Passing e as the inner exception keeps the original type and stack trace
				// reachable through InnerException, while the outer message copies e.Message. An
				// exception that is already a LogonException is wrapped again, one level deeper.
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	 Insert method.			
		/// </summary>
		/// <param name="entity">INhBalanceInfoData Entity.</param>
		/// <param name="otherConnectionStringIndex">otherConnectionStringIndex.</param>
		public int Insert(INhBalanceInfoData entity, int? otherConnectionStringIndex)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// otherConnectionStringIndex is forwarded exactly as received. A null value still
				// goes to this two-argument rules overload rather than to the one-argument Insert,
				// so any choice of connection is made inside the rules layer.
				return rules.Insert(entity, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	 Insert method.			
		/// </summary>
		/// <param name="list">INhBalanceInfoData EntityList.</param>
		public void Insert(EntityList<INhBalanceInfoData> list)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// The whole list is handed over in one call. How its items are written, and what
				// an empty list does, is decided by the rules layer. Nothing is returned, so
				// callers learn of a failure only through the LogonException.
				rules.Insert(list);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	 Insert method.			
		/// </summary>
		/// <param name="list">INhBalanceInfoData EntityList.</param>
		/// <param name="otherConnectionStringIndex">otherConnectionStringIndex.</param>
		public void Insert(EntityList<INhBalanceInfoData> list, int? otherConnectionStringIndex)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// If the rules layer throws partway through the list, this method does nothing to
				// undo items already written; it only wraps the exception and rethrows it.
				rules.Insert(list, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	 Update method.			
		/// </summary>
		/// <param name="entity">INhBalanceInfoData Entity.</param>
		public int Update(INhBalanceInfoData entity)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// As with Insert, the int result comes straight from the rules layer and is
				// returned untouched.
				return rules.Update(entity);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	 Update method.			
		/// </summary>
		/// <param name="entity">INhBalanceInfoData Entity.</param>
		/// <param name="otherConnectionStringIndex">otherConnectionStringIndex.</param>
		public int Update(INhBalanceInfoData entity, int? otherConnectionStringIndex)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// Same forwarding as the one-argument Update, with the index passed along; a null
				// index is not replaced by any default here.
				return rules.Update(entity, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	 Update method.			
		/// </summary>
		/// <param name="list">INhBalanceInfoData EntityList.</param>
		public void Update(EntityList<INhBalanceInfoData> list)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// The list update returns nothing, so callers get no affected-row count from the
				// facade, only success or a LogonException.
				rules.Update(list);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	 Update method.			
		/// </summary>
		/// <param name="list">INhBalanceInfoData EntityList.</param>
		/// <param name="otherConnectionStringIndex">otherConnectionStringIndex.</param>
		public void Update(EntityList<INhBalanceInfoData> list, int? otherConnectionStringIndex)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// The list and the index are forwarded in the same order the rules overload
				// declares them.
				rules.Update(list, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	 Delete method.			
		/// </summary>
		/// <param name="balanceid">balanceid.</param>
		public int Delete(String balanceid)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// The key is passed on as a plain string with no check here. Note that a null
				// literal passed to Delete would match the String, entity and list overloads alike
				// and fail to compile, so a null key must be typed as String.
				return rules.Delete(balanceid);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	 Delete method.			
		/// </summary>
		/// <param name="balanceid">balanceid</param>
		/// <param name="otherConnectionStringIndex">otherConnectionStringIndex.</param>
		public int Delete(String balanceid, int? otherConnectionStringIndex)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// Both the key and the index go through unchanged; nothing in this method
				// validates either one.
				return rules.Delete(balanceid, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	 Delete method.			
		/// </summary>
		/// <param name="entity">INhBalanceInfoData Entity.</param>
		public int Delete(INhBalanceInfoData entity)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// Deleting by entity is a separate path from deleting by key; the facade does not
				// extract balanceid from the entity before the call.
				return rules.Delete(entity);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	 Delete method.			
		/// </summary>
		/// <param name="entity">INhBalanceInfoData Entity.</param>
		/// <param name="otherConnectionStringIndex">otherConnectionStringIndex.</param>
		public int Delete(INhBalanceInfoData entity, int? otherConnectionStringIndex)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// The entity and the index are forwarded together; any int result is returned
				// without change.
				return rules.Delete(entity, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	 Delete method.			
		/// </summary>
		/// <param name="list">INhBalanceInfoData EntityList.</param>
		public void Delete(EntityList<INhBalanceInfoData> list)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// Any exception from the list delete surfaces wrapped in a LogonException, with
				// the partial effect, if any, left as the rules layer leaves it.
				rules.Delete(list);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	 Delete method.			
		/// </summary>
		/// <param name="list">INhBalanceInfoData EntityList.</param>
		/// <param name="otherConnectionStringIndex">otherConnectionStringIndex.</param>
		public void Delete(EntityList<INhBalanceInfoData> list, int? otherConnectionStringIndex)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				 // Unlike the single-item Delete overloads, the list forms return void, so no
				 // count is available to the caller.
				 rules.Delete(list, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	 Save method.			
		/// </summary>
		/// <param name="entity">INhBalanceInfoData Entity.</param>
		public void Save(INhBalanceInfoData entity)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// Save returns nothing, unlike Insert and Update, so the caller cannot tell from
				// the facade which kind of write happened.
				rules.Save(entity);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	 Save method.			
		/// </summary>
		/// <param name="entity">INhBalanceInfoData Entity.</param>
		/// <param name="otherConnectionStringIndex">otherConnectionStringIndex.</param>
		public void Save(INhBalanceInfoData entity, int? otherConnectionStringIndex)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// The index is forwarded as is, including null.
				rules.Save(entity, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	 Save method.			
		/// </summary>
		/// <param name="list">INhBalanceInfoData EntityList.</param>
		public void Save(EntityList<INhBalanceInfoData> list)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// The whole list is passed in a single rules call; the facade does not loop over
				// its items.
				rules.Save(list);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	 Save method.			
		/// </summary>
		/// <param name="list">INhBalanceInfoData EntityList.</param>
		/// <param name="otherConnectionStringIndex">otherConnectionStringIndex.</param>
		public void Save(EntityList<INhBalanceInfoData> list, int? otherConnectionStringIndex)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// Same pattern as the other list overloads: forward, then wrap any exception.
				rules.Save(list, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	GetAll method.
		/// </summary>
		public EntityList<INhBalanceInfoData> GetAll()
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// The EntityList comes straight from the rules layer; the facade neither copies
				// nor filters it.
				return rules.GetAll();
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	GetAll method.
		/// </summary>
		/// <param name="otherConnectionStringIndex">otherConnectionStringIndex.</param>
		public EntityList<INhBalanceInfoData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// Only the index differs from the parameterless GetAll; the returned list is
				// passed through unchanged.
				return rules.GetAll(otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	GetAll method.
		/// </summary>
		/// <param name="isOrderBy">isOrderBy.</param>
		/// <param name="context">context.</param>
		public EntityList<INhBalanceInfoData> GetAll(Boolean isOrderBy, String context)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// Overload choice is by parameter types, so a (Boolean, String) call lands here
				// while a (String, String) call goes to the orderBy/sqlText overload below.
				return rules.GetAll(isOrderBy, context);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	GetAll method.
		/// </summary>
		/// <param name="isOrderBy">isOrderBy.</param>
		/// <param name="context">context.</param>
		/// <param name="otherConnectionStringIndex">otherConnectionStringIndex.</param>
		public EntityList<INhBalanceInfoData> GetAll(Boolean isOrderBy, String context, int? otherConnectionStringIndex)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	GetAll method.
		/// </summary>
		/// <param name="orderBy">orderBy.</param>
		/// <param name="sqlText">sqlText.</param>
		public EntityList<INhBalanceInfoData> GetAll(String orderBy, String sqlText)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// orderBy and sqlText are both strings, so swapping them at the call site still
				// compiles; their order here matches the rules call.
				return rules.GetAll(orderBy, sqlText);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	GetAll method.
		/// </summary>
		/// <param name="orderBy">orderBy.</param>
		/// <param name="sqlText">sqlText.</param>
		/// <param name="otherConnectionStringIndex">otherConnectionStringIndex.</param>
		public EntityList<INhBalanceInfoData> GetAll(String orderBy, String sqlText, int? otherConnectionStringIndex)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// Both strings and the index are forwarded in declaration order without any
				// change.
				return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	Get method.
		/// <param name="whereClause">whereClause.</param>
		/// </summary>
		public EntityList<INhBalanceInfoData> Get(String whereClause)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// whereClause reaches the rules layer as text, with no change; the facade builds
				// no part of the query itself.
				return rules.Get(whereClause);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	Get method.
		/// <param name="whereClause">whereClause.</param>
		/// <param name="otherConnectionStringIndex">otherConnectionStringIndex.</param>
		/// </summary>
		public EntityList<INhBalanceInfoData> Get(String whereClause, int? otherConnectionStringIndex)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// The where text and the index are handed on unchanged and the result list is
				// returned as received.
				return rules.Get(whereClause, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	Get method.
		/// <param name="whereClause">whereClause.</param>
		/// <param name="isOrderBy">isOrderBy.</param>
		/// <param name="context">context.</param>
		/// </summary>
		public EntityList<INhBalanceInfoData> Get(String whereClause, Boolean isOrderBy, String context)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// The where text, flag and context string are passed in the same order the facade
				// receives them.
				return rules.Get(whereClause, isOrderBy, context);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	Get method.
		/// <param name="whereClause">whereClause.</param>
		/// <param name="isOrderBy">isOrderBy.</param>
		/// <param name="context">context.</param>
		/// <param name="otherConnectionStringIndex">otherConnectionStringIndex.</param>
		/// </summary>
		public EntityList<INhBalanceInfoData> Get(String whereClause, Boolean isOrderBy, String context, int? otherConnectionStringIndex)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// All four arguments are forwarded in place; the facade adds no defaults for null
				// strings.
				return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	Get method.
		/// <param name="whereClause">whereClause.</param>
		/// <param name="orderBy">orderBy.</param>
		/// <param name="sqlText">sqlText.</param>
		/// </summary>
		public EntityList<INhBalanceInfoData> Get(String whereClause, String orderBy, String sqlText)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// Three string parameters in a row cannot be told apart by the compiler, so their
				// positions must match the rules overload exactly.
				return rules.Get(whereClause, orderBy, sqlText);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	Get method.
		/// <param name="whereClause">whereClause.</param>
		/// <param name="orderBy">orderBy.</param>
		/// <param name="sqlText">sqlText.</param>
		/// <param name="otherConnectionStringIndex">otherConnectionStringIndex.</param>
		/// </summary>
		public EntityList<INhBalanceInfoData> Get(String whereClause, String orderBy, String sqlText, int? otherConnectionStringIndex)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				// Same as the three-string Get, with the index appended last.
				return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	 GetByPrimaryKey method.			
		/// </summary>
		/// <param name="balanceid">balanceid</param>
		public INhBalanceInfoData GetByPrimaryKey(String balanceid)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				 // Returns the single INhBalanceInfoData the rules layer gives for this key; what
				 // comes back when no row matches is decided there, not here.
				 return rules.GetByPrimaryKey(balanceid);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	 GetByPrimaryKey method.			
		/// </summary>
		/// <param name="balanceid">balanceid</param>
		/// <param name="otherConnectionStringIndex">otherConnectionStringIndex.</param>
		public INhBalanceInfoData GetByPrimaryKey(String balanceid, int? otherConnectionStringIndex)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				 // The key and the index are forwarded; the result is returned without any check.
				 return rules.GetByPrimaryKey(balanceid, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	 GetByPrimaryKey method.			
		/// </summary>
		/// <param name="balanceid">balanceid</param>
		/// <param name="sqlText">sqlText.</param>
		public INhBalanceInfoData GetByPrimaryKey(String balanceid, String sqlText)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				 // This overload and GetByPrimaryKey(String, int?) differ only in the second
				 // parameter type, so a bare null second argument is ambiguous and will not
				 // compile; cast it to String or int? to pick one.
				 return rules.GetByPrimaryKey(balanceid, sqlText);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}

		/// <summary>
		///	 GetByPrimaryKey method.			
		/// </summary>
		/// <param name="balanceid">balanceid</param>
		/// <param name="sqlText">sqlText.</param>
		/// <param name="otherConnectionStringIndex">otherConnectionStringIndex.</param>
		public INhBalanceInfoData GetByPrimaryKey(String balanceid, String sqlText, int? otherConnectionStringIndex)
		{
			try
			{ 
				IINhBalanceInfoRules rules = new INhBalanceInfoRules();
				 // The last overload combines key, extra SQL text and index, forwarding all three
				 // in order and wrapping any failure like the others.
				 return rules.GetByPrimaryKey(balanceid, sqlText, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException (e.Message, e);
			}
		}


	}
}
