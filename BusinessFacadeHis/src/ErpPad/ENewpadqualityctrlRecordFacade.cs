/*
 * Exposes insert, update, delete, save and query operations for ENewpadqualityctrlRecordData
 * entities by forwarding each call to an ENewpadqualityctrlRecordRules object. Every public method
 * builds a new rules object, calls the matching method with its arguments unchanged, and returns
 * that method's result as given. Any exception raised, including one from building the rules
 * object, is rethrown as a LogonException that keeps the original message and holds the original
 * exception as its inner exception. The class has no fields, so no state carries over between
 * calls and the methods can be called in any order. Overloads that take otherConnectionStringIndex
 * pass that value, null included, on to the rules layer.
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
	/// Inherits from BusinessFacadeBase and adds no fields or constructor, so each method below
	/// stands on its own and callers never need to set anything up first.
	/// </summary>
	public class ENewpadqualityctrlRecordFacade : BusinessFacadeBase
	{
        #region Insert
        /// <summary>
        /// Returns the int that the rules object's Insert gives back, without checking or changing
        /// it.
        /// </summary>
        public int Insert(ENewpadqualityctrlRecordData entity)
        {
	        try
	        {
	            // The rules object is created inside the try block, so a failure in its
	            // constructor is also caught and rewrapped.
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                return IBusinessRuleObject.Insert(entity);
	        }
	        catch (Exception ex)
	        {
		        // Callers see only LogonException from this facade; the original exception type
		        // and stack trace survive through InnerException.
		        throw new LogonException(ex.Message, ex);
	        }
        }
        
        /// <summary>
        /// Same as the single-entity Insert, but forwards otherConnectionStringIndex unchanged; a
        /// null value goes down as null.
        /// </summary>
        public int Insert(ENewpadqualityctrlRecordData entity, int? otherConnectionStringIndex)
        {
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                return IBusinessRuleObject.Insert(entity, otherConnectionStringIndex);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
        }
        
        /// <summary>
        /// Batch insert of an entire EntityList in one call to the rules object; nothing is
        /// returned, so callers learn of a failure only through the LogonException.
        /// </summary>
        public void Insert(EntityList<ENewpadqualityctrlRecordData> list)
		{
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                IBusinessRuleObject.Insert(list);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}
		
        /// <summary>
        /// List insert that also forwards otherConnectionStringIndex; any handling of an empty or
        /// null list is left to the rules layer.
        /// </summary>
        public void Insert(EntityList<ENewpadqualityctrlRecordData> list, int? otherConnectionStringIndex)
		{
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                IBusinessRuleObject.Insert(list, otherConnectionStringIndex);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}
		

        #endregion

        #region Update
        /// <summary>
        /// Returns the rules object's int result for a single-entity update unchanged.
        /// </summary>
        public int Update(ENewpadqualityctrlRecordData entity)
        {
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                return IBusinessRuleObject.Update(entity);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
        }

        /// <summary>
        /// Single-entity update routed with otherConnectionStringIndex, passed on as given.
        /// </summary>
        public int Update(ENewpadqualityctrlRecordData entity, int? otherConnectionStringIndex)
        {
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                return IBusinessRuleObject.Update(entity, otherConnectionStringIndex);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
        }
        
        
        /// <summary>
        /// Updates every entity in the list through one rules call and returns nothing.
        /// </summary>
        public void Update(EntityList<ENewpadqualityctrlRecordData> list)
		{
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                IBusinessRuleObject.Update(list);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}
		
        /// <summary>
        /// List update that also passes otherConnectionStringIndex down unchanged.
        /// </summary>
        public void Update(EntityList<ENewpadqualityctrlRecordData> list, int? otherConnectionStringIndex)
		{
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                IBusinessRuleObject.Update(list, otherConnectionStringIndex);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}

        #endregion

        #region Delete
        /// <summary>
        /// Deletes by the qrecordid key string alone, which is passed to the rules layer without
        /// any trimming or null check here.
        /// </summary>
        public int Delete(string qrecordid)
        {
	        try
	        {
	             IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                  return IBusinessRuleObject.Delete(qrecordid);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
        }
        /// <summary>
        /// Key-based delete that also forwards otherConnectionStringIndex.
        /// </summary>
        public int Delete(string qrecordid, int? otherConnectionStringIndex)
        {
	        try
	        {
	             IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                  return IBusinessRuleObject.Delete(qrecordid, otherConnectionStringIndex);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
        }
        
        /// <summary>
        /// Deletes using a whole entity rather than a key string; which of its values the rules
        /// layer uses is decided there.
        /// </summary>
        public int Delete(ENewpadqualityctrlRecordData entity)
        {
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                return IBusinessRuleObject.Delete(entity);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
        }

        /// <summary>
        /// Entity-based delete with otherConnectionStringIndex forwarded.
        /// </summary>
        public int Delete(ENewpadqualityctrlRecordData entity, int? otherConnectionStringIndex)
        {
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                return IBusinessRuleObject.Delete(entity, otherConnectionStringIndex);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
        }

        
	    /// <summary>
	    /// Deletes each entity of the list through a single rules call and returns nothing.
	    /// </summary>
	    public void Delete(EntityList<ENewpadqualityctrlRecordData> list)
		{
	         try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                IBusinessRuleObject.Delete(list);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}
		
	    /// <summary>
	    /// List delete that also forwards otherConnectionStringIndex.
	    /// </summary>
	    public void Delete(EntityList<ENewpadqualityctrlRecordData> list, int? otherConnectionStringIndex)
		{
	         try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                IBusinessRuleObject.Delete(list, otherConnectionStringIndex);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}
	    
	    #endregion
        
        #region Save
        /// <summary>
        /// Save differs from Insert and Update here only in the rules method it calls; this facade
        /// returns nothing for it.
        /// </summary>
        public void Save(ENewpadqualityctrlRecordData entity)
        {
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                IBusinessRuleObject.Save(entity);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
        }
        
        /// <summary>
        /// Single-entity save with otherConnectionStringIndex forwarded as given.
        /// </summary>
        public void Save(ENewpadqualityctrlRecordData entity, int? otherConnectionStringIndex)
        {
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                IBusinessRuleObject.Save(entity, otherConnectionStringIndex);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
        }
        
        /// <summary>
        /// Saves the whole list in one call to the rules object.
        /// </summary>
        public void Save(EntityList<ENewpadqualityctrlRecordData> list)
		{
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                IBusinessRuleObject.Save(list);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}
		
        /// <summary>
        /// List save that also forwards otherConnectionStringIndex.
        /// </summary>
        public void Save(EntityList<ENewpadqualityctrlRecordData> list, int? otherConnectionStringIndex)
		{
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                IBusinessRuleObject.Save(list, otherConnectionStringIndex);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}
		
        #endregion

        #region Get
        /// <summary>
        /// Returns the EntityList built by the rules object's GetAll with no filter argument.
        /// </summary>
        public EntityList<ENewpadqualityctrlRecordData> GetAll()
		{
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                return IBusinessRuleObject.GetAll();
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}
		
		/// <summary>
		/// Same unfiltered read, with otherConnectionStringIndex passed on.
		/// </summary>
		public EntityList<ENewpadqualityctrlRecordData> GetAll(int? otherConnectionStringIndex)
		{
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                return IBusinessRuleObject.GetAll(otherConnectionStringIndex);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}
		
		/// <summary>
		/// Passes the isOrderBy flag and context string straight through; how they shape the query
		/// is set by the rules layer.
		/// </summary>
		public EntityList<ENewpadqualityctrlRecordData> GetAll(bool isOrderBy, string context)
		{
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                return IBusinessRuleObject.GetAll(isOrderBy, context);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}
		
		/// <summary>
		/// Same as the isOrderBy and context overload, plus otherConnectionStringIndex.
		/// </summary>
		public EntityList<ENewpadqualityctrlRecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                return IBusinessRuleObject.GetAll(isOrderBy, context, otherConnectionStringIndex);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}
		
		/// <summary>
		/// Forwards the orderBy and sqlText strings unchanged; this overload and the isOrderBy one
		/// differ only in the types of their first argument.
		/// </summary>
		public EntityList<ENewpadqualityctrlRecordData> GetAll(string orderBy, string sqlText)
		{
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                return IBusinessRuleObject.GetAll(orderBy, sqlText);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}
		
		/// <summary>
		/// The orderBy and sqlText read with otherConnectionStringIndex added.
		/// </summary>
		public EntityList<ENewpadqualityctrlRecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                return IBusinessRuleObject.GetAll(orderBy, sqlText, otherConnectionStringIndex);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}

		/// <summary>
		/// Filtered read: whereClause goes to the rules object's Get as is, and its result list is
		/// returned unchanged.
		/// </summary>
		public EntityList<ENewpadqualityctrlRecordData> Get(string whereClause)
		{
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                return IBusinessRuleObject.Get(whereClause);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}
		
		/// <summary>
		/// Filtered read with otherConnectionStringIndex forwarded.
		/// </summary>
		public EntityList<ENewpadqualityctrlRecordData> Get(string whereClause, int? otherConnectionStringIndex)
		{
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                return IBusinessRuleObject.Get(whereClause, otherConnectionStringIndex);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}
		
		/// <summary>
		/// Combines whereClause with the isOrderBy and context arguments in one rules call.
		/// </summary>
		public EntityList<ENewpadqualityctrlRecordData> Get(string whereClause, bool isOrderBy, string context)
		{
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                return IBusinessRuleObject.Get(whereClause, isOrderBy, context);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}
		
		/// <summary>
		/// Same as the whereClause, isOrderBy and context overload, plus
		/// otherConnectionStringIndex.
		/// </summary>
		public EntityList<ENewpadqualityctrlRecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                return IBusinessRuleObject.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}
		
		/// <summary>
		/// Combines whereClause with orderBy and sqlText, each passed through without change.
		/// </summary>
		public EntityList<ENewpadqualityctrlRecordData> Get(string whereClause, string orderBy, string sqlText)
		{
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                return IBusinessRuleObject.Get(whereClause, orderBy, sqlText);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}
		
		/// <summary>
		/// Same as the whereClause, orderBy and sqlText overload, plus otherConnectionStringIndex.
		/// </summary>
		public EntityList<ENewpadqualityctrlRecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                return IBusinessRuleObject.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}
		
		/// <summary>
		/// Returns the single ENewpadqualityctrlRecordData that the rules object finds for
		/// qrecordid; what comes back when no row matches is set by the rules layer.
		/// </summary>
		public ENewpadqualityctrlRecordData GetByPrimaryKey(string qrecordid)
		{
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                return IBusinessRuleObject.GetByPrimaryKey(qrecordid);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}
		
		/// <summary>
		/// Key lookup with otherConnectionStringIndex forwarded.
		/// </summary>
		public ENewpadqualityctrlRecordData GetByPrimaryKey(string qrecordid, int? otherConnectionStringIndex)
		{
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                return IBusinessRuleObject.GetByPrimaryKey(qrecordid, otherConnectionStringIndex);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}
		
		/// <summary>
		/// Key lookup that also passes a sqlText string to the rules object.
		/// </summary>
		public ENewpadqualityctrlRecordData GetByPrimaryKey(string qrecordid, string sqlText)
		{
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                return IBusinessRuleObject.GetByPrimaryKey(qrecordid, sqlText);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}
		
		/// <summary>
		/// Key lookup with both sqlText and otherConnectionStringIndex forwarded.
		/// </summary>
		public ENewpadqualityctrlRecordData GetByPrimaryKey(string qrecordid, string sqlText, int? otherConnectionStringIndex)
		{
	        try
	        {
	            IENewpadqualityctrlRecordRules IBusinessRuleObject = new ENewpadqualityctrlRecordRules();
                return IBusinessRuleObject.GetByPrimaryKey(qrecordid, sqlText, otherConnectionStringIndex);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}
		
        #endregion
        
		/// <summary>
		/// Takes a record entity and an ENewpadqualityctrlDetailData entity together and hands both
		/// to the rules object in one call, so any coordination between the two happens there; like
		/// the other methods, failures surface as LogonException.
		/// </summary>
		public void UpdateQualityCtrl(ENewpadqualityctrlRecordData recordData, ENewpadqualityctrlDetailData detailData)
		{
	       try
	       {
	            // Unlike the other methods, the rules object here is held in a variable of the
	            // concrete ENewpadqualityctrlRecordRules type rather than the
	            // IENewpadqualityctrlRecordRules interface, and UpdateQualityCtrl is called
	            // through that concrete type.
	            ENewpadqualityctrlRecordRules ruleObject = new ENewpadqualityctrlRecordRules();
                ruleObject.UpdateQualityCtrl(recordData, detailData);
	        }
	        catch (Exception ex)
	        {
		        throw new LogonException(ex.Message, ex);
	        }
		}
		
	}
}
