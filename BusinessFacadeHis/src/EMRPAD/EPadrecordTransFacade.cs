/*
 * Exposes insert, update, delete, save and query operations for EPadrecordTransData records by
 * handing each call to a newly built EPadrecordTransRules object, typed through the
 * IEPadrecordTransRules interface. Every method does the same three steps: build the rules object,
 * pass its arguments through unchanged, and return whatever that object returns. Any exception
 * raised on the way is caught and rethrown as Sylatro.ExceptionManagement.LogonException, built
 * from the original message with the original exception as its inner exception. Most operations
 * come in pairs, where the second form also takes a nullable connection-string index that goes
 * straight to the rules layer. The class declares no fields, so calls share no state and need no
 * set order.
 */
using System;

using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

namespace BusinessFacade.His.EMRPAD
{
    /// <summary>
    /// 部门业务病历表 EPadrecordTrans
    /// </summary>
    public class EPadrecordTransFacade : BusinessFacadeBase
    {
		/// <summary>
		/// Single-record insert; the int comes from the rules layer and is returned without being
		/// read or checked here.
		/// </summary>
		public int Insert(EntityData.His.EMRPAD.EPadrecordTransData entity)
		{
		    try
		    {	
                // A fresh rules object is built on every call and thrown away afterwards, so
                // nothing carries over from one facade call to the next.
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                return rule.Insert(entity);
		    }
		    catch(Exception ex) 
		    {
                // Whatever the exception type, callers only ever see LogonException here. Code
                // that needs to react to a particular failure must look at InnerException, which
                // holds the exception the rules layer threw.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		
		/// <summary>
		/// Same as the plain insert, plus the nullable index. The facade does not look at the
		/// index, so whether null or a number is given is decided by the rules layer alone.
		/// </summary>
		public int Insert(EntityData.His.EMRPAD.EPadrecordTransData entity, int? otherConnectionStringIndex)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                return rule.Insert(entity, otherConnectionStringIndex);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		
		/// <summary>
		/// Batch insert returns nothing. Success can only be inferred from the call finishing
		/// without a LogonException being thrown.
		/// </summary>
		public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadrecordTransData> list)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                rule.Insert(list);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		
		/// <summary>
		/// Batch insert with the connection-string index passed through untouched.
		/// </summary>
		public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadrecordTransData> list, int? otherConnectionStringIndex)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                rule.Insert(list, otherConnectionStringIndex);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		
		/// <summary>
		/// The int result of the rules-layer update is returned as is. The facade adds no meaning
		/// to it and checks no value.
		/// </summary>
		public int Update(EntityData.His.EMRPAD.EPadrecordTransData entity)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                return rule.Update(entity);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		
		/// <summary>
		/// Update with the nullable index forwarded unchanged alongside the entity.
		/// </summary>
		public int Update(EntityData.His.EMRPAD.EPadrecordTransData entity, int? otherConnectionStringIndex)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                return rule.Update(entity, otherConnectionStringIndex);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		
		/// <summary>
		/// Batch update with no return value; failure is reported only by the wrapped exception.
		/// </summary>
		public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadrecordTransData> list)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                rule.Update(list);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		
		/// <summary>
		/// Batch update with the index, following the same catch-and-wrap path as every other
		/// method.
		/// </summary>
		public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadrecordTransData> list, int? otherConnectionStringIndex)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                rule.Update(list, otherConnectionStringIndex);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		
		/// <summary>
		/// Deletes by the string key. The key is not checked for null or empty here; any such case
		/// is left to the rules layer.
		/// </summary>
		public int Delete(string padrecordtransid)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                return rule.Delete(padrecordtransid);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		
		/// <summary>
		/// Key-based delete with the index. Its int result is handed back exactly as the rules
		/// layer gives it.
		/// </summary>
		public int Delete(string padrecordtransid, int? otherConnectionStringIndex)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                return rule.Delete(padrecordtransid, otherConnectionStringIndex);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		
		/// <summary>
		/// Delete driven by an entity rather than a key string; picking the row from the entity is
		/// done in the rules layer.
		/// </summary>
		public int Delete(EntityData.His.EMRPAD.EPadrecordTransData entity)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                return rule.Delete(entity);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		
		/// <summary>
		/// Entity delete with the index; same pass-through and exception wrapping as the plain
		/// form.
		/// </summary>
		public int Delete(EntityData.His.EMRPAD.EPadrecordTransData entity, int? otherConnectionStringIndex)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                return rule.Delete(entity, otherConnectionStringIndex);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		
		/// <summary>
		/// Batch delete with no return value; a failure shows up only as the LogonException.
		/// </summary>
		public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadrecordTransData> list)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
				rule.Delete(list);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		
		/// <summary>
		/// Batch delete with the nullable index passed straight through.
		/// </summary>
		public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadrecordTransData> list, int? otherConnectionStringIndex)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
				rule.Delete(list, otherConnectionStringIndex);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		
		/// <summary>
		/// Save returns nothing and does no check of its own on the entity before handing it over.
		/// </summary>
		public void Save(EntityData.His.EMRPAD.EPadrecordTransData entity)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
				rule.Save(entity);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}

		/// <summary>
		/// Save with the index; only the rules layer decides how the index is used.
		/// </summary>
		public void Save(EntityData.His.EMRPAD.EPadrecordTransData entity, int? otherConnectionStringIndex)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
				rule.Save(entity, otherConnectionStringIndex);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}

		/// <summary>
		/// Batch save; the list goes to the rules layer as the same reference the caller passed.
		/// </summary>
		public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadrecordTransData> list)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
				rule.Save(list);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		
		/// <summary>
		/// Batch save with the index forwarded unchanged.
		/// </summary>
		public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadrecordTransData> list, int? otherConnectionStringIndex)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
				rule.Save(list, otherConnectionStringIndex);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		
        #region Get
		/// <summary>
		/// Returns the list built by the rules layer directly; no filtering, sorting or copying
		/// happens here.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadrecordTransData> GetAll()
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                return rule.GetAll();
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
				
		/// <summary>
		/// GetAll with the nullable index as its only argument.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadrecordTransData> GetAll(int? otherConnectionStringIndex)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                return rule.GetAll(otherConnectionStringIndex);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
				
		/// <summary>
		/// The flag and context string go through untouched. How they shape the query is set by the
		/// rules layer.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadrecordTransData> GetAll(bool isOrderBy, String context)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                return rule.GetAll(isOrderBy, context);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
				
		/// <summary>
		/// GetAll with the flag, the context and the index passed in the same order they arrive.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadrecordTransData> GetAll(bool isOrderBy, String context, int? otherConnectionStringIndex)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                return rule.GetAll(isOrderBy, context, otherConnectionStringIndex);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		
		/// <summary>
		/// The orderBy and sqlText strings reach the rules layer verbatim; the facade neither
		/// validates nor escapes them.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadrecordTransData> GetAll(String orderBy, String sqlText)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                return rule.GetAll(orderBy, sqlText);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		
		/// <summary>
		/// Three-argument GetAll taking strings first. A call whose first argument is a string
		/// binds here, while a bool first argument binds to the flag-based overload.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadrecordTransData> GetAll(String orderBy, String sqlText, int? otherConnectionStringIndex)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                return rule.GetAll(orderBy, sqlText, otherConnectionStringIndex);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		
		/// <summary>
		/// The where-clause text is handed on as given; an empty or null clause is handled, or not,
		/// by the rules layer.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadrecordTransData> Get(String whereClause)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                return rule.Get(whereClause);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
				
		/// <summary>
		/// Filtered query with the nullable index forwarded after the clause.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadrecordTransData> Get(String whereClause, int? otherConnectionStringIndex)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                return rule.Get(whereClause, otherConnectionStringIndex);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
				
		/// <summary>
		/// Filtered query with the ordering flag and context, passed in arrival order.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadrecordTransData> Get(String whereClause, bool isOrderBy, String context)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                return rule.Get(whereClause, isOrderBy, context);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		
		/// <summary>
		/// Four-argument filtered query with the flag form and the index.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadrecordTransData> Get(String whereClause, bool isOrderBy, String context, int? otherConnectionStringIndex)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                return rule.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		
		/// <summary>
		/// Filtered query with explicit orderBy and sqlText strings. It differs from the flag
		/// overload only in the second parameter's type, which is what picks the overload.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadrecordTransData> Get(String whereClause, String orderBy, String sqlText)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                return rule.Get(whereClause, orderBy, sqlText);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		
		/// <summary>
		/// The widest Get form: clause, ordering text, SQL text and index, all forwarded unchanged.
		/// </summary>
		public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadrecordTransData> Get(String whereClause, String orderBy, String sqlText, int? otherConnectionStringIndex)
		{
		    try
		    {	
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                return rule.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
		    }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		#endregion
		
		#region GetByPrimaryKey
		/// <summary>
		/// Returns the single entity from the rules layer. What comes back when no record has this
		/// key is decided there, not here.
		/// </summary>
		public EntityData.His.EMRPAD.EPadrecordTransData GetByPrimaryKey(string padrecordtransid)
		{
            try
            {
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                return rule.GetByPrimaryKey(padrecordtransid);
            }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}

		/// <summary>
		/// Key lookup with the index. A bare null second argument matches both this and the sqlText
		/// overload, so C# reports an ambiguous call unless the null is cast to int? or string.
		/// </summary>
		public EntityData.His.EMRPAD.EPadrecordTransData GetByPrimaryKey(string padrecordtransid, int? otherConnectionStringIndex)
		{
            try
            {
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                return rule.GetByPrimaryKey(padrecordtransid, otherConnectionStringIndex);
            }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		
		/// <summary>
		/// Key lookup with extra SQL text. Because this and the index overload both take null,
		/// calls must cast a literal null to pick one.
		/// </summary>
		public EntityData.His.EMRPAD.EPadrecordTransData GetByPrimaryKey(string padrecordtransid, String sqlText)
		{
            try
            {
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                return rule.GetByPrimaryKey(padrecordtransid, sqlText);
            }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		
		/// <summary>
		/// Key lookup with both the SQL text and the index passed through unchanged.
		/// </summary>
		public EntityData.His.EMRPAD.EPadrecordTransData GetByPrimaryKey(string padrecordtransid, String sqlText, int? otherConnectionStringIndex)
		{
            try
            {
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                return rule.GetByPrimaryKey(padrecordtransid, sqlText, otherConnectionStringIndex);
            }
		    catch(Exception ex) 
		    {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);   
		    }
		}
		#endregion


        #region ADD
        /// <summary>
        /// 功能：根据住院号获取具体病历的数据
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadrecordTransData> GetByInHosIDAndInHosTimes(string inHosID, int inHosTimes, int? otherConnectionStringIndex)
        {
            // Only an index-taking form exists for this query. The visit count arrives as an int
            // and is forwarded without any range or sign check, for example 0 or -1 are passed on
            // as they are.
            try
            {
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                // All three arguments go to the rules layer unchanged, and its returned list is
                // handed back unchanged.
                return rule.GetByInHosIDAndInHosTimes(inHosID, inHosTimes, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                // Wraps failures of this lookup the same way as every other member, so callers
                // cannot tell it apart by exception type.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 换医生保存
        /// </summary>
        public void ChangeDoctor(string inhosid, string inhostime, string docUserid, EntityData.His.EMRPAD.EPadrecordTransData entity, int? otherConnectionStringIndex)
        {
            // Here the visit-count argument is a string, not an int as in the lookup above, and it
            // is forwarded without conversion. Both strings and the entity go to the rules layer
            // together in one call.
            try
            {
                IBusinessRules.His.EMRPAD.IEPadrecordTransRules rule = new BusinessRules.His.EMRPAD.EPadrecordTransRules();
                // One rules call takes the patient identifiers, the doctor id, the entity and the
                // index, so what is written and in what order is left to the rules layer.
                rule.ChangeDoctor(inhosid, inhostime, docUserid,entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                // Any failure in the doctor change reaches the caller as LogonException carrying
                // the original exception inside.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
