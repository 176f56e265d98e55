/*
 * Exposes create, update, delete, save and query operations on ENewpadcontroltypeData records to
 * the layer above the business rules, without doing any of that work itself. Every public method
 * builds a fresh ENewpadcontroltypeRules and calls the member of the same name with the same
 * arguments through the IENewpadcontroltypeRules interface. It then hands back whatever that call
 * returns. No state is kept between calls, so the methods can be called in any order and each call
 * stands alone. Any exception raised inside the rules call is caught and rethrown as a
 * LogonException that carries the original message and keeps the original exception as its inner
 * exception.
 */
using System;
using Sylatro.ExceptionManagement;
using Sylatro.LoggingService;
using SystemFramework.NewCommon;
using EntityData.His.ErpPad;
using IBusinessRules.His.ErpPad;
using BusinessRules.His.ErpPad;
using SystemFramework.NewCommon;
namespace BusinessFacade.His.ErpPad
{
    /// <summary>
    /// Nearly every operation comes in two forms. The second form adds otherConnectionStringIndex
    /// and forwards it unchanged, null included, so both forms reach the same rules member with the
    /// same remaining arguments.
    /// </summary>
    public class ENewpadcontroltypeFacade : BusinessFacadeBase
    {
		/// <summary>
		/// Returns the integer from the rules-layer Insert unchanged. The facade neither inspects
		/// nor validates the entity, so a null entity reaches the rules object as it is.
		/// </summary>
		public int Insert(ENewpadcontroltypeData entity)
		{
			try
           {
				// A new rules instance is created on each call rather than held in a field, so the
				// facade keeps no rules object from one call to the next.
				IENewpadcontroltypeRules iRules = new  ENewpadcontroltypeRules();
				return iRules.Insert(entity);
			}
			catch (Exception ex)
			{
				// Catching Exception means a LogonException thrown further down is wrapped again,
				// one level per layer. Callers looking for the first cause should walk
				// InnerException, because copying ex.Message only makes the outer exception read
				// the same as the original.
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// The nullable index passes through untouched. Choosing between it and any other
		/// connection, and deciding what null means, happens in the rules layer, not here.
		/// </summary>
		public int Insert(ENewpadcontroltypeData entity, int? otherConnectionStringIndex)
		{
			try
           {
				IENewpadcontroltypeRules iRules = new  ENewpadcontroltypeRules();
				return iRules.Insert(entity, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
        /// <summary>
        /// Batch form. The whole EntityList goes to the rules layer in one call and nothing is
        /// returned, so a caller learns of a failure only through the LogonException.
        /// </summary>
        public void Insert(EntityList<ENewpadcontroltypeData> list) 
		{
            try 
            {
				IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
				iRules.Insert(list);
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Same batch pass-through as the form above, with the connection index forwarded alongside
        /// the list.
        /// </summary>
        public void Insert(EntityList<ENewpadcontroltypeData> list, int? otherConnectionStringIndex) 
		{
            try 
            {
				IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
				iRules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns the rules-layer integer unchanged. The facade adds no check that the entity
        /// exists before the call.
        /// </summary>
        public int Update(ENewpadcontroltypeData entity) 
		{
			try 
            {
				IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
				return iRules.Update(entity);
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Identical to the single-entity Update except that the connection index is handed down
        /// with the entity.
        /// </summary>
        public int Update(ENewpadcontroltypeData entity, int? otherConnectionStringIndex) 
		{
			try 
            {
				IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
				return iRules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// The list is forwarded whole. Whether its items are updated one by one or together is
        /// decided by the rules object.
        /// </summary>
        public void Update(EntityList<ENewpadcontroltypeData> list)
        {
			try
            {
				IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
				iRules.Update(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
        }
        public void Update(EntityList<ENewpadcontroltypeData> list, int? otherConnectionStringIndex)
        {
			try
            {
				IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
				iRules.Update(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
        }
        /// <summary>
        /// Delete by key takes only the padcontrolid string. A null or empty key is forwarded
        /// without any check, and the integer result comes back untouched.
        /// </summary>
        public int Delete(string padcontrolid) 
		{
            try 
            {
				IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
				return iRules.Delete(padcontrolid);
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Key-based delete with the connection index added; both arguments are forwarded in the
        /// same order they arrive.
        /// </summary>
        public int Delete(string padcontrolid, int? otherConnectionStringIndex) 
		{
            try 
            {
				IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
				return iRules.Delete(padcontrolid, otherConnectionStringIndex);
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// Entity form of Delete. Which fields of the entity the rules layer uses to find the
		/// record is decided there, not here.
		/// </summary>
		public int Delete(ENewpadcontroltypeData entity) 
		{
			try 
            {
				IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
				return iRules.Delete(entity);
			}
			catch (Exception ex) 
            {
				throw new LogonException(ex.Message, ex);
			}
		}
		public int Delete(ENewpadcontroltypeData entity, int? otherConnectionStringIndex) 
		{
			try 
            {
				IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
				return iRules.Delete(entity, otherConnectionStringIndex);
			}
			catch (Exception ex) 
            {
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// Batch delete returns nothing. An empty list is forwarded like any other list.
		/// </summary>
		public void Delete(EntityList<ENewpadcontroltypeData> list)
		{
			try 
            {
				IENewpadcontroltypeRules iRules = new  ENewpadcontroltypeRules();
				iRules.Delete(list);
			}
			catch (Exception ex) 
            {
				throw new LogonException(ex.Message, ex);
			}
		}
		public void Delete(EntityList<ENewpadcontroltypeData> list, int? otherConnectionStringIndex)
		{
			try 
            {
				IENewpadcontroltypeRules iRules = new  ENewpadcontroltypeRules();
				iRules.Delete(list, otherConnectionStringIndex);
			}
			catch (Exception ex) 
            {
				throw new LogonException(ex.Message, ex);
			}
		}
        /// <summary>
        /// Unlike Insert and Update, Save returns nothing, so this facade gives the caller no count
        /// or result value from it.
        /// </summary>
        public void Save(ENewpadcontroltypeData entity) 
		{
			try 
            {
				IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
				iRules.Save(entity);
			}
			catch (Exception ex) 
            {
				throw new LogonException(ex.Message, ex);
			}
		}
        public void Save(ENewpadcontroltypeData entity, int? otherConnectionStringIndex) 
		{
			try 
            {
				IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
				iRules.Save(entity, otherConnectionStringIndex);
			}
			catch (Exception ex) 
            {
				throw new LogonException(ex.Message, ex);
			}
		}
        /// <summary>
        /// List form of Save, forwarded as a single call with the whole EntityList.
        /// </summary>
        public void Save(EntityList<ENewpadcontroltypeData> list)
        {
			try 
            {
				IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
				iRules.Save(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
        }
        public void Save(EntityList<ENewpadcontroltypeData> list, int? otherConnectionStringIndex)
        {
			try 
            {
				IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
				iRules.Save(list, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
        }
        /// <summary>
        /// Returns the rules-layer list as is. There is no null check or copy here, so what an
        /// empty result looks like depends entirely on the list the rules object builds.
        /// </summary>
        public EntityList<ENewpadcontroltypeData> GetAll() 
		{
            try 
            {
                IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
                return iRules.GetAll();
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		public EntityList<ENewpadcontroltypeData> GetAll(int? otherConnectionStringIndex) 
		{
            try 
            {
                IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
                return iRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// isOrderBy and context are forwarded together. Their meaning and how they shape the query
        /// belong to the rules layer.
        /// </summary>
        public EntityList<ENewpadcontroltypeData> GetAll(bool isOrderBy, string context) 
		{
            try 
            {
                IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
                return iRules.GetAll(isOrderBy, context); 
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<ENewpadcontroltypeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex) 
		{
            try 
            {
                IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
                return iRules.GetAll(isOrderBy, context, otherConnectionStringIndex); 
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Both the orderBy and sqlText strings go down verbatim; this layer neither alters nor
        /// inspects them.
        /// </summary>
        public EntityList<ENewpadcontroltypeData> GetAll(string orderBy, string sqlText) 
		{
            try 
            {
                IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
                return iRules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Same as the overload above, plus the connection index as the third argument.
        /// </summary>
        public EntityList<ENewpadcontroltypeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex) 
		{
            try 
            {
                IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
                return iRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// The where clause is a plain string passed straight through. Nothing here parses or
        /// changes it, so its text reaches the rules layer exactly as the caller wrote it.
        /// </summary>
        public EntityList<ENewpadcontroltypeData> Get(string whereClause) 
		{
            try 
            {
                IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
                return iRules.Get(whereClause);
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<ENewpadcontroltypeData> Get(string whereClause, int? otherConnectionStringIndex) 
		{
            try 
            {
                IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
                return iRules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Combines the filter with the isOrderBy and context pair and forwards all three in this
        /// order.
        /// </summary>
        public EntityList<ENewpadcontroltypeData> Get(string whereClause, bool isOrderBy, string context) 
		{
            try 
            {
                IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
                return iRules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<ENewpadcontroltypeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex) 
		{
            try 
            {
                IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
                return iRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// Filter plus the orderBy and sqlText strings, all passed unchanged to the matching rules
		/// overload.
		/// </summary>
		public EntityList<ENewpadcontroltypeData> Get(string whereClause, string orderBy, string sqlText) 
		{
            try 
            {
                IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
                return iRules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// Widest Get form. It forwards four arguments, the last being the connection index.
		/// </summary>
		public EntityList<ENewpadcontroltypeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex) 
		{
            try 
            {
                IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
                return iRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
       /// <summary>
       /// Takes no arguments, and this class has no connection-index overload for it, so it cannot
       /// be pointed at another connection from here.
       /// </summary>
       public EntityList<ENewpadcontroltypeData> FindAll() 
		{
            try 
            {
                IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
                return iRules.FindAll();
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
		/// <summary>
		/// Returns a list rather than a single record, because the rules member it forwards to
		/// returns an EntityList. Like FindAll, it has only this one form here.
		/// </summary>
		public EntityList<ENewpadcontroltypeData> GetByPadNameID(string padNameID)
		{
            try 
            {
                IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
				return iRules.GetByPadNameID(padNameID);
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		
		
        /// <summary>
        /// Returns a single ENewpadcontroltypeData. Whatever the rules layer returns when no record
        /// matches the key is passed back unchanged.
        /// </summary>
        public ENewpadcontroltypeData GetByPrimaryKey(string padcontrolid) 
		{
            try 
            {
                IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
                return iRules.GetByPrimaryKey(padcontrolid);
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Single-record lookup by key with the connection index forwarded after it.
        /// </summary>
        public ENewpadcontroltypeData GetByPrimaryKey(string padcontrolid, int? otherConnectionStringIndex) 
		{
            try 
            {
                IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
                return iRules.GetByPrimaryKey(padcontrolid, otherConnectionStringIndex);
            }
            catch (Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		/// <summary>
		/// Here the sqlText string travels with the key and reaches the rules-layer GetByPrimaryKey
		/// unchanged.
		/// </summary>
		public ENewpadcontroltypeData GetByPrimaryKey(string padcontrolid, string sqlText)
		{
			try 
            {
				IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
				return iRules.GetByPrimaryKey(padcontrolid, sqlText);
			}
			catch (Exception ex) 
            {
				throw new LogonException(ex.Message, ex);
			}
		}
        /// <summary>
        /// Key, sqlText and connection index are forwarded in the same order. Any failure surfaces
        /// as a LogonException wrapping the original.
        /// </summary>
        public ENewpadcontroltypeData GetByPrimaryKey(string padcontrolid, string sqlText, int? otherConnectionStringIndex)
		{
			try 
            {
				IENewpadcontroltypeRules iRules = new ENewpadcontroltypeRules();
				return iRules.GetByPrimaryKey(padcontrolid, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex) 
            {
				throw new LogonException(ex.Message, ex);
			}
        }
    }
}
