/*
 * Exposes insert, update, delete, save and query operations for YBMedicaretypeData entities. Each
 * operation comes in a pair of overloads, one of which adds a Nullable<int>
 * otherConnectionStringIndex. Every method constructs a new YBMedicaretypeRules, holds it through
 * the IYBMedicaretypeRules interface, forwards all arguments in the same order and returns the
 * rule's result. Single-entity Insert, Update and Delete return an int, while list writes and Save
 * return nothing. The class declares no fields, so calls need no order and share no facade state.
 * Any failure reaches the caller as LogonException with the original as the inner exception.
 */
using System;
using Sylatro.LoggingService;
using SystemFramework.NewCommon;
namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// The class derives from BusinessFacadeBase and declares no fields or constructor of its own.
    /// </summary>
    public class YBMedicaretypeFacade : SystemFramework.NewCommon.BusinessFacadeBase
    {
        /// <summary>
        /// insert相关方法
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns> 
        public int Insert(EntityData.His.Medicare.YBMedicaretypeData entity)
        {
            try
            {
				// The local is typed as IYBMedicaretypeRules, so only interface members can be
				// called through it. A new forwarding call compiles only if the interface declares
				// that member.
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // The int is returned unchanged; the facade does not check it. Whatever value the
	            // rule returns, including zero, reaches the caller with no exception raised here.
	            return rule.Insert(entity);
            }
            catch (Exception ex)
            {
	                // The exception type is written with its full namespace because this file does
	                // not import Sylatro.ExceptionManagement. The original message and exception
	                // are both kept.
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// This overload matches the one above but adds otherConnectionStringIndex, which is
        /// forwarded as given. A null index is a legal Nullable&lt;int&gt; value and is passed
        /// through too; what it selects is decided in the rules layer.
        /// </summary>
        public int Insert(EntityData.His.Medicare.YBMedicaretypeData entity,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            return rule.Insert(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// List inserts return void, so a caller learns of failure only through LogonException. The
        /// list is handed over without a null or empty check.
        /// </summary>
        public void Insert(EntityList<EntityData.His.Medicare.YBMedicaretypeData> list)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            rule.Insert(list);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// The list and otherConnectionStringIndex are forwarded together, in that order.
        /// </summary>
        public void Insert(EntityList<EntityData.His.Medicare.YBMedicaretypeData> list,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            rule.Insert(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
	
        /// <summary>
        /// update相关方法
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns> 
        public int Update(EntityData.His.Medicare.YBMedicaretypeData entity)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // As with Insert, the int from the rule is returned unchecked.
	            return rule.Update(entity);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// otherConnectionStringIndex is forwarded exactly as in the Insert overloads; the facade
        /// adds no default.
        /// </summary>
        public int Update(EntityData.His.Medicare.YBMedicaretypeData entity,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            return rule.Update(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        public void Update(EntityList<EntityData.His.Medicare.YBMedicaretypeData> list)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // Like list inserts, list updates return nothing. Success is signalled only by the
	            // absence of an exception.
	            rule.Update(list);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        public void Update(EntityList<EntityData.His.Medicare.YBMedicaretypeData> list,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // The list and otherConnectionStringIndex pass through in order; the facade does
	            // not change the list.
	            rule.Update(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
	
        /// <summary>
        /// delete相关方法
        /// </summary>
        /// <param name="lid"></param>
        /// <returns></returns> 
        public int Delete(string lid)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // lid is a string and goes through unchecked, so a null or empty lid is not
	            // rejected here.
	            return rule.Delete(lid);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        public int Delete(string lid,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // This is the index-taking twin of Delete(string); both the key and the index are
	            // forwarded as given.
	            return rule.Delete(lid,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        public int Delete(EntityData.His.Medicare.YBMedicaretypeData entity)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // This overload deletes by entity instead of by lid. Which fields identify the row
	            // is decided by the rule, not the facade.
	            return rule.Delete(entity);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        public int Delete(EntityData.His.Medicare.YBMedicaretypeData entity,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // Both the entity and otherConnectionStringIndex are forwarded unchanged.
	            return rule.Delete(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        public void Delete(EntityList<EntityData.His.Medicare.YBMedicaretypeData> list)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // List deletes return void, so the facade reports no row count for them.
	            rule.Delete(list);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        public void Delete(EntityList<EntityData.His.Medicare.YBMedicaretypeData> list,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // The list and the optional index go to the rule in that order.
	            rule.Delete(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
	
        /// <summary>
        /// Save相关方法
        /// </summary>
        /// <param name="entity"></param>
        public void Save(EntityData.His.Medicare.YBMedicaretypeData entity)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // Unlike Insert and Update, Save returns nothing, so this path gives the caller no
	            // affected-row count.
	            rule.Save(entity);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        
        public void Save(EntityData.His.Medicare.YBMedicaretypeData entity,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // The entity and the index are forwarded as given; the facade does not pick
	            // between insert and update itself.
	            rule.Save(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }


        public void Save(EntityList<EntityData.His.Medicare.YBMedicaretypeData> list)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // The list is saved through the rule as one call; the facade does not iterate it.
	            rule.Save(list);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        public void Save(EntityList<EntityData.His.Medicare.YBMedicaretypeData> list,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // The list and otherConnectionStringIndex pass through unchanged.
	            rule.Save(list,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
	
        /// <summary>
        /// GetAll相关方法
        /// </summary>
        /// <returns></returns>
        public EntityList<EntityData.His.Medicare.YBMedicaretypeData> GetAll()
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // The EntityList is returned exactly as the rule builds it; the facade applies no
	            // filter or order.
	            return rule.GetAll();
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
	
        /// <summary>
        /// GetAll(null) binds here, because this is the only one-argument GetAll, and the null
        /// index is forwarded.
        /// </summary>
        public EntityList<EntityData.His.Medicare.YBMedicaretypeData> GetAll(Nullable<int> otherConnectionStringIndex)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            return rule.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
	
        public EntityList<EntityData.His.Medicare.YBMedicaretypeData> GetAll(bool isOrderBy, string context)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // isOrderBy and context are forwarded as a pair. The facade does not require
	            // context when isOrderBy is false.
	            return rule.GetAll(isOrderBy,context);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
	
        public EntityList<EntityData.His.Medicare.YBMedicaretypeData> GetAll(bool isOrderBy,string context,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // All three arguments reach the rule in their declared order.
	            return rule.GetAll(isOrderBy,context,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        public EntityList<EntityData.His.Medicare.YBMedicaretypeData> GetAll(string  orderBy,string  sqlText)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // Both strings go to the rule unchanged. GetAll(null, null) binds here, since null
	            // cannot convert to the bool in the other two-argument overload.
	            return rule.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
	
        public EntityList<EntityData.His.Medicare.YBMedicaretypeData> GetAll(string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // orderBy, sqlText and the index are forwarded unchanged.
	            return rule.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// Get相关方法
        /// </summary>
        /// <param name="whereClause"></param>
        /// <returns></returns>

        public EntityList<EntityData.His.Medicare.YBMedicaretypeData> Get(string whereClause)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // whereClause is forwarded as text, and how it enters the query is decided by the
	            // rule. A call such as Get(w, null) binds to the index overload below, because
	            // that is the only two-argument Get.
	            return rule.Get(whereClause);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
	
        public EntityList<EntityData.His.Medicare.YBMedicaretypeData> Get(string whereClause, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // The where clause and the optional index pass through without change.
	            return rule.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
	
        public EntityList<EntityData.His.Medicare.YBMedicaretypeData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // The bool second argument separates this overload from the all-string Get below;
	            // Get(w, true, "x") binds here.
	            return rule.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
	
        public EntityList<EntityData.His.Medicare.YBMedicaretypeData> Get(string whereClause, bool isOrderBy, string context, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // All four arguments are forwarded in order.
	            return rule.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        public EntityList<EntityData.His.Medicare.YBMedicaretypeData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // Three strings bind here, for example Get(w, "a", "b"). A null second argument
	            // also lands here, since null cannot convert to bool.
	            return rule.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        public EntityList<EntityData.His.Medicare.YBMedicaretypeData> Get(string whereClause, string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // The three strings and the index reach the rule in the same order.
	            return rule.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

	
        /// <summary>
        /// GetByPrimaryKey相关方法
        /// </summary>
        /// <returns></returns>
        public EntityData.His.Medicare.YBMedicaretypeData GetByPrimaryKey(string lid)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // A single entity is returned without a null check, so whatever the rule gives for
	            // a missing lid reaches the caller.
	            return rule.GetByPrimaryKey(lid);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
	
        public EntityData.His.Medicare.YBMedicaretypeData GetByPrimaryKey(string lid,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // The lid and the index are forwarded unchanged.
	            return rule.GetByPrimaryKey(lid,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }

        public EntityData.His.Medicare.YBMedicaretypeData GetByPrimaryKey(string lid,string sqlText)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // GetByPrimaryKey(lid, "text") binds here. A bare null as the second argument
	            // converts to both string and Nullable<int>, so GetByPrimaryKey(lid, null) is
	            // ambiguous and does not compile unless the null is cast.
	            return rule.GetByPrimaryKey(lid, sqlText);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }
	
        public EntityData.His.Medicare.YBMedicaretypeData GetByPrimaryKey(string lid,string sqlText,Nullable<int> otherConnectionStringIndex)
        {
            try
            {
				IBusinessRules.His.Medicare.IYBMedicaretypeRules rule = new BusinessRules.His.Medicare.YBMedicaretypeRules();
	            // The lid, sqlText and index are forwarded in their declared order.
	            return rule.GetByPrimaryKey(lid,sqlText,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
	                throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
            }
        }	

    }
}
