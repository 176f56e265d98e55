/*
 * Exposes create, update, delete, save and query operations on EPadtypeData records by forwarding
 * each call to a new EPadtypeRules instance used through the IEPadtypeRules interface. Every
 * public method has the same shape: build the rules object, pass the arguments on unchanged,
 * return whatever the rules layer returns, and wrap any exception from either step in a
 * LogonException. That exception keeps the original message and carries the original as its inner
 * exception. No field is held, so no state is shared between calls and no call order is required.
 * Most operations come in pairs, one of which takes an extra nullable otherConnectionStringIndex
 * that is simply handed on to the matching rules overload.
 */
using System;
using EntityData.His.EMRPAD;
using IBusinessRules.His.EMRPAD;
using BusinessRules.His.EMRPAD;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.EMRPAD
{
	/// <summary>
	/// EPadtype_EMRFacade 
	/// </summary>
	public  class EPadtype_EMRFacade: BusinessFacadeBase
	{
		#region Insert
		/// <summary>
        /// Insert
        /// </summary>
        /// <param name="entity">EPadtypeData</param>
        /// <returns>int</returns> 
        public int Insert(EPadtypeData entity)
        {
            // The try covers construction as well as the call, so a failure inside the
            // EPadtypeRules constructor is wrapped the same way as a failure during the insert;
            // the int result comes straight from the rules layer and is not interpreted here.
            try
            {
                // Typed as the interface so the facade depends only on IEPadtypeRules members; a
                // fresh instance per call means nothing carries over from an earlier request.
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                return iEPadtypeRules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Any exception, even one that is already a LogonException, is wrapped again: for
                // an inner failure with message "X" the caller sees a LogonException whose Message
                // is "X" and whose InnerException is the original, so the original stack trace is
                // reachable only through InnerException.
                throw new LogonException(ex.Message,ex);
            }
        } 
        /// <summary>
        /// Same as the single-argument Insert, but the nullable index is passed through unchanged,
        /// null included; neither overload calls the other, so a change to one must be repeated in
        /// the other.
        /// </summary>
        public int Insert(EPadtypeData entity, int? otherConnectionStringIndex)
        {
            try
            {
				IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                return iEPadtypeRules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// Inserts the whole list in one rules call and returns nothing, so any count the rules
        /// layer might produce is not available to the caller and only an exception signals
        /// failure.
        /// </summary>
        public void Insert(EntityList<EPadtypeData> list)
        {
            try
            {
				IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
				iEPadtypeRules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// List insert with the connection index forwarded; how a null index or an empty list is
        /// handled is left entirely to the rules layer.
        /// </summary>
        public void Insert(EntityList<EPadtypeData> list, int? otherConnectionStringIndex)
        {
            try
            {
				IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
				iEPadtypeRules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		#endregion Insert

		#region Update
		/// <summary>
        /// Update
        /// </summary>
        /// <param name="entity">EPadtypeData</param>
        /// <returns>int</returns> 
        public int Update(EPadtypeData entity)
        {
            // Returns the rules layer's int unchanged; as in Insert, the object is built inside
            // the try so every failure path ends in the catch below.
            try
            {
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                return iEPadtypeRules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
		}        
        /// <summary>
        /// Index-aware counterpart of Update(entity); keep its body in step with the overload
        /// above, since neither calls the other.
        /// </summary>
        public int Update(EPadtypeData entity, int? otherConnectionStringIndex)
        {
            try
            {
				IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                return iEPadtypeRules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
		}
		/// <summary>
		/// Updates the whole list in one rules call and returns nothing; failure is reported only
		/// by the wrapped exception.
		/// </summary>
		public void Update(EntityList<EPadtypeData> list)
        {
            try
            {
				IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
				iEPadtypeRules.Update(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		public void Update(EntityList<EPadtypeData> list, int? otherConnectionStringIndex)
        {
            try
            {
				IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
				iEPadtypeRules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		#endregion Update
		
		#region Delete

        /// <summary>
        /// Deletes by the string key padnameid exactly as given; this method does no trimming, null
        /// check or format check before forwarding it.
        /// </summary>
        public int Delete(string padnameid)
        {
            try
            {
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();                
                return iEPadtypeRules.Delete(padnameid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        public int Delete(string padnameid, int? otherConnectionStringIndex)
        {
            try
            {
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                return iEPadtypeRules.Delete(padnameid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
		}
        /// <summary>
        /// Deletes using an entity rather than its key; which fields the rules layer reads from the
        /// entity to find the record is decided there, not here.
        /// </summary>
        public int Delete(EPadtypeData entity)
        {
            try
            {
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                return iEPadtypeRules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
		}
        
        public int Delete(EPadtypeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                return iEPadtypeRules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
		}
        /// <summary>
        /// List delete; as with the other void overloads, success is signalled only by the absence
        /// of an exception.
        /// </summary>
        public void Delete(EntityList<EPadtypeData> list)
        {
            try
            {
				IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
				iEPadtypeRules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public void Delete(EntityList<EPadtypeData> list, int? otherConnectionStringIndex)
        {
            try
            {
				IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
				iEPadtypeRules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
		}
		#endregion Delete

		#region Save

        /// <summary>
        /// Forwards to the rules layer's Save, which decides how the entity is written; this facade
        /// adds no insert-or-update check of its own.
        /// </summary>
        public void Save(EPadtypeData entity)
        {
            try
            { 
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                iEPadtypeRules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        
        public void Save(EPadtypeData entity, int? otherConnectionStringIndex)
        {
            try
            { 
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                iEPadtypeRules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
		}
        /// <summary>
        /// Saves the list in one rules call; no per-item loop runs in this layer, so how the items
        /// are grouped or written is up to the rules implementation.
        /// </summary>
        public void Save(EntityList<EPadtypeData> list)
        {
            try
			{
				IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
				iEPadtypeRules.Save(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public void Save(EntityList<EPadtypeData> list, int? otherConnectionStringIndex)
        {
            try
            { 
				IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                iEPadtypeRules.Save(list, otherConnectionStringIndex);				
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
		}
		#endregion Save
		
		#region Get
        /// <summary>
        /// Returns the full EPadtypeData list from the rules layer as received; the contents of an
        /// empty result and the ordering are whatever that layer produces.
        /// </summary>
        public EntityList<EPadtypeData> GetAll()
        {
            try
            { 
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                return iEPadtypeRules.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        public EntityList<EPadtypeData> GetAll(int? otherConnectionStringIndex)
        {
            try
            { 
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                return iEPadtypeRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// The isOrderBy flag and the context string are handed over untouched; their meaning is
        /// set by the matching rules overload, not by anything in this class.
        /// </summary>
        public EntityList<EPadtypeData> GetAll(bool isOrderBy, string context)
        {
            try
            { 
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                return iEPadtypeRules.GetAll(isOrderBy,context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        public EntityList<EPadtypeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            { 
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                return iEPadtypeRules.GetAll(isOrderBy,context,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// Takes the ordering and the query text as plain strings and forwards them verbatim; this
        /// layer neither inspects nor alters either string.
        /// </summary>
        public EntityList<EPadtypeData> GetAll(string orderBy, string sqlText)
        {
            try
            { 
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                return iEPadtypeRules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        public EntityList<EPadtypeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            { 
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                return iEPadtypeRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// whereClause reaches the rules layer exactly as the caller built it.
        /// </summary>
        public EntityList<EPadtypeData> Get(string whereClause)
        {
            try
            { 
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                return iEPadtypeRules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        public EntityList<EPadtypeData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            { 
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                return iEPadtypeRules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// Combines a filter with the flag-and-context ordering form used by GetAll(bool, string).
        /// </summary>
        public EntityList<EPadtypeData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            { 
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                return iEPadtypeRules.Get(whereClause,isOrderBy,context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        public EntityList<EPadtypeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            { 
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                return iEPadtypeRules.Get(whereClause,isOrderBy,context,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// Combines a filter with the orderBy/sqlText form used by GetAll(string, string); all
        /// three strings are forwarded verbatim.
        /// </summary>
        public EntityList<EPadtypeData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            { 
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                return iEPadtypeRules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }
        public EntityList<EPadtypeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            { 
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                return iEPadtypeRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// Looks up one EPadtypeData by padnameid; the return value, including whatever comes back
        /// when no record matches, is the rules layer's result unchanged.
        /// </summary>
        public EPadtypeData GetByPrimaryKey(string padnameid)
        {
            try
            { 
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                return iEPadtypeRules.GetByPrimaryKey(padnameid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        public EPadtypeData GetByPrimaryKey(string padnameid, int? otherConnectionStringIndex)
        {
            try
            { 
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                return iEPadtypeRules.GetByPrimaryKey(padnameid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }


        /// <summary>
        /// GetByPrimaryKey
        /// </summary>
        public EPadtypeData GetByPrimaryKey(string padnameid, string sqlText)
        {
            // Key lookup with an extra sqlText string forwarded as is; this overload has no index
            // parameter, and the one below adds it.
            try
            { 
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
				return iEPadtypeRules.GetByPrimaryKey(padnameid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
        }

        public EPadtypeData GetByPrimaryKey(string padnameid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            { 
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                return iEPadtypeRules.GetByPrimaryKey(padnameid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
		}

        /// <summary>
        /// Unlike the other operations here, GetAllPadType exists only with the index parameter, so
        /// a caller with no index must pass null explicitly.
        /// </summary>
        public EntityList<EPadtypeData> GetAllPadType(int? otherConnectionStringIndex)
        {
            try
            {
                
                IEPadtypeRules iEPadtypeRules = new EPadtypeRules();
                return iEPadtypeRules.GetAllPadType(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		#endregion Get
     }
}
