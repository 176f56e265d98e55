/*
 * Forwards create, update, delete, save and query calls for MTendWomanData entities to the
 * MTendWomanRules implementation of IMTendWomanRules. Each method builds a fresh rules object,
 * passes its arguments through unchanged and returns whatever the rules call returns, so the
 * facade holds no state and no call depends on an earlier one. Every signature comes in two forms,
 * the second adding a trailing int? otherConnectionStringIndex that is handed on as given, null
 * included. Any exception is caught and rethrown as a LogonException built from its message and
 * the original exception.
 */
using System;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using EntityData.His.MobileDoctor;
using IBusinessRules.His.MobileDoctor;
using BusinessRules.His.MobileDoctor;

namespace BusinessFacade.His.MobileDoctor
{
    public class MTendWomanFacade : BusinessFacadeBase
    {
		/// <summary>
		/// The int comes straight from theRules.Insert; the facade neither inspects nor adjusts it,
		/// so its meaning is set by the rules class.
		/// </summary>
		public int Insert(MTendWomanData entity)
		{
			try 
			{
				// theRules is typed as the IMTendWomanRules interface, but the concrete
				// MTendWomanRules is named in every method, so using another implementation means
				// changing each method body.
				IMTendWomanRules theRules = new MTendWomanRules();
				return theRules.Insert(entity);
			}
			catch(Exception ex)
			{
				// Because the catch takes the base Exception, callers see only LogonException from
				// any overload; the original exception is passed as the second constructor
				// argument.
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// otherConnectionStringIndex is an int?, so callers can pass null; the facade forwards it
		/// as is and leaves its meaning to the rules layer.
		/// </summary>
		public int Insert(MTendWomanData entity, int? otherConnectionStringIndex)
		{
			try 
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				return theRules.Insert(entity,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Returns nothing, unlike the single-entity Insert, so a caller gets no count back for the
		/// list; how the items are written is up to the rules class.
		/// </summary>
		public void Insert(EntityList<MTendWomanData> list)
		{
			try 
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				theRules.Insert(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	

		public void Insert(EntityList<MTendWomanData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				theRules.Insert(list,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public int Update(MTendWomanData entity)
		{
			try 
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				return theRules.Update(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public int Update(MTendWomanData entity, int? otherConnectionStringIndex)
		{
			try 
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				return theRules.Update(entity,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public void Update(EntityList<MTendWomanData> list)
		{
			try 
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				theRules.Update(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	
		public void Update(EntityList<MTendWomanData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				theRules.Update(list,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// Takes only the key string, so no MTendWomanData has to be built first; the int result
		/// from theRules.Delete is forwarded unchanged.
		/// </summary>
		public int Delete(string tendid)
		{
			try 
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				return theRules.Delete(tendid);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public int Delete(string tendid, int? otherConnectionStringIndex)
		{
			try 
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				return theRules.Delete(tendid,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public int Delete(MTendWomanData entity)
		{
			try 
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				return theRules.Delete(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public int Delete(MTendWomanData entity, int? otherConnectionStringIndex)
		{
			try 
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				return theRules.Delete(entity,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public void Delete(EntityList<MTendWomanData> list)
		{
			try 
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				theRules.Delete(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	
		public void Delete(EntityList<MTendWomanData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				theRules.Delete(list,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Save has no return value in any of its four forms, in contrast to Insert, Update and
		/// Delete of a single entity, which hand back the rules layer's int.
		/// </summary>
		public void Save(MTendWomanData entity)
		{
			try 
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				theRules.Save(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public void Save(MTendWomanData entity, int? otherConnectionStringIndex)
		{
			try 
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				theRules.Save(entity,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public void Save(EntityList<MTendWomanData> list)
		{
			try 
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				theRules.Save(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}	

		public void Save(EntityList<MTendWomanData> list, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				theRules.Save(list,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Three GetAll shapes exist: no argument, a bool isOrderBy with context, or a string
		/// orderBy with sqlText; each is also offered with the connection index.
		/// </summary>
		public EntityList<MTendWomanData> GetAll()
		{
			try
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				return theRules.GetAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public EntityList<MTendWomanData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				return theRules.GetAll(otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// GetAll(null, "x") binds to the string orderBy overload instead, since a bool parameter
		/// cannot accept null; a true or false value is needed to reach this one.
		/// </summary>
		public EntityList<MTendWomanData> GetAll(bool isOrderBy, string context)
		{
			try
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				return theRules.GetAll(isOrderBy, context);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public EntityList<MTendWomanData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				return theRules.GetAll(isOrderBy, context,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public EntityList<MTendWomanData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				return theRules.GetAll(orderBy, sqlText);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public EntityList<MTendWomanData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				return theRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// whereClause is passed on as the same string; the facade does not parse or alter it
		/// before theRules.Get receives it.
		/// </summary>
		public EntityList<MTendWomanData> Get(string whereClause)
		{
			try
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				return theRules.Get(whereClause);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public EntityList<MTendWomanData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				return theRules.Get(whereClause, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Like GetAll, the three-argument Get splits on the second argument's type: bool isOrderBy
		/// here, string orderBy in the overload after the next.
		/// </summary>
		public EntityList<MTendWomanData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				return theRules.Get(whereClause, isOrderBy, context);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public EntityList<MTendWomanData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				return theRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public EntityList<MTendWomanData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				return theRules.Get(whereClause, orderBy, sqlText);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public EntityList<MTendWomanData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				return theRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// Calling GetByPrimaryKey(tendid, null) does not compile, because null converts equally
		/// well to the int? and the string second parameters; a cast such as (int?)null picks one.
		/// </summary>
		public MTendWomanData GetByPrimaryKey(string tendid)
		{
			try
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				return theRules.GetByPrimaryKey(tendid);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public MTendWomanData GetByPrimaryKey(string tendid, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				return theRules.GetByPrimaryKey(tendid, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// With sqlText the lookup is still keyed on tendid; the extra string goes to
		/// theRules.GetByPrimaryKey untouched.
		/// </summary>
		public MTendWomanData GetByPrimaryKey(string tendid, string sqlText)
		{
			try
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				return theRules.GetByPrimaryKey(tendid, sqlText);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		public MTendWomanData GetByPrimaryKey(string tendid, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IMTendWomanRules theRules = new MTendWomanRules();
				return theRules.GetByPrimaryKey(tendid, sqlText,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
	}
}
