/*
 * Forwards insert, update, delete, save and query requests for DRFirstvisitrecordData entities to
 * DRFirstvisitrecordRules, typed through IDRFirstvisitrecordRules. Every method builds a new rules
 * object, passes its arguments on unchanged and returns whatever the rules call returns. As a
 * result the class keeps no state, and its methods may be called in any order. Every overload
 * without otherConnectionStringIndex has a twin that adds that argument and forwards it as given.
 * Any exception, including one from the rules constructor, is rethrown as LogonException with the
 * same message and the original as inner exception.
 */
using System;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using IBusinessRules.His.DeliveryRoom;
using BusinessRules.His.DeliveryRoom;

namespace BusinessFacade.His.DeliveryRoom
{
    /// <summary>
    /// No fields are declared here, so each method works only through the rules object it creates
    /// for that single call.
    /// </summary>
    public class DRFirstvisitrecordFacade : BusinessFacadeBase
    {
        /// <summary>
        /// The int from rules.Insert is returned unchanged; this class does not interpret or check
        /// its value.
        /// </summary>
        public int Insert(EntityData.His.DeliveryRoom.DRFirstvisitrecordData entity)
        {
            try
            {
                // The variable is typed as the interface, so only interface members are used. The
                // concrete class is named only at construction.
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                int _result = rules.Insert(entity);
                return _result;
            }
            catch (Exception ex)
            {
                // Catching Exception also catches failures in the DRFirstvisitrecordRules
                // constructor, so callers see LogonException for those too, with the original kept
                // as InnerException.
                throw new LogonException(ex.Message, ex);
                
            }
        }
        
        /// <summary>
        /// Same as the overload above, but otherConnectionStringIndex is passed on. A null value is
        /// forwarded as null, and what the index selects is decided by the rules class.
        /// </summary>
        public int Insert(EntityData.His.DeliveryRoom.DRFirstvisitrecordData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                int _result = rules.Insert(entity,otherConnectionStringIndex);
                return _result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
                
            }
        }
        
        /// <summary>
        /// This overload returns nothing, so callers get no count for a list insert. Success is
        /// signalled only by the absence of a LogonException.
        /// </summary>
        public void Insert(EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> list)
        {
            try
            {
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                rules.Insert(list);
                
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
                
            }
        }

        /// <summary>
        /// This is the list insert with otherConnectionStringIndex forwarded unchanged, null
        /// included.
        /// </summary>
        public void Insert(EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                rules.Insert(list,otherConnectionStringIndex);
                
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
                
            }
        }
        
        /// <summary>
        /// The int from rules.Update is returned as is. Callers that want to detect an update with
        /// no effect must inspect it themselves.
        /// </summary>
        public int Update(EntityData.His.DeliveryRoom.DRFirstvisitrecordData entity)
        {
            try
            {
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                int _result = rules.Update(entity);
                return _result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
                
            }
        }
        
        /// <summary>
        /// The same as the single-entity update, except that otherConnectionStringIndex is
        /// forwarded to the rules call.
        /// </summary>
        public int Update(EntityData.His.DeliveryRoom.DRFirstvisitrecordData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                int _result = rules.Update(entity,otherConnectionStringIndex);
                return _result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
                
            }
        }
        
        /// <summary>
        /// Unlike the single-entity Update, the list form returns nothing, so no per-entity result
        /// is available to the caller.
        /// </summary>
        public void Update(EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> list)
        {
            try
            {
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                rules.Update(list);
                
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
                
            }
        }

        /// <summary>
        /// This is the list update with otherConnectionStringIndex passed through unchanged.
        /// </summary>
        public void Update(EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                rules.Update(list,otherConnectionStringIndex);
                
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
                
            }
        }
        
        
        /// <summary>
        /// Deletes by the birthregistration key value alone. The string goes to rules.Delete
        /// unchanged, with no null or empty check in this class.
        /// </summary>
        public int Delete(string birthregistration)
        {
            try
			{
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                int _result = rules.Delete(birthregistration);
                return _result;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
				
			}
        }
        
        /// <summary>
        /// This is the key-based delete with otherConnectionStringIndex forwarded to the rules
        /// call.
        /// </summary>
        public int Delete(string birthregistration, int? otherConnectionStringIndex)
        {
            try
			{
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                int _result = rules.Delete(birthregistration,otherConnectionStringIndex);
                return _result;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
				
			}
        }

        
        /// <summary>
        /// The whole entity is passed on; which of its values identify the record to delete is
        /// decided by the rules class.
        /// </summary>
        public int Delete(EntityData.His.DeliveryRoom.DRFirstvisitrecordData entity)
        {
            try
			{
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                int _result = rules.Delete(entity);
                return _result;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
				
			}
        }
        
        /// <summary>
        /// This is the entity delete with otherConnectionStringIndex forwarded, returning the rules
        /// result unchanged.
        /// </summary>
        public int Delete(EntityData.His.DeliveryRoom.DRFirstvisitrecordData entity, int? otherConnectionStringIndex)
        {
            try
			{
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                int _result = rules.Delete(entity,otherConnectionStringIndex);
                return _result;
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
				
			}
        }

        
        /// <summary>
        /// The list delete returns nothing, so a caller cannot tell from here how many records were
        /// removed.
        /// </summary>
        public void Delete(EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> list)
        {
            try
            {
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                rules.Delete(list);
                
            }
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
				
			}
        }
        
        /// <summary>
        /// This is the list delete with otherConnectionStringIndex passed through as given.
        /// </summary>
        public void Delete(EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                rules.Delete(list,otherConnectionStringIndex);
                
            }
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
				
			}
        }
        
        
        /// <summary>
        /// Save returns nothing. Whether it inserts or updates is decided inside the rules class,
        /// not by this facade.
        /// </summary>
        public void Save(EntityData.His.DeliveryRoom.DRFirstvisitrecordData entity)
        {
            try
			{
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                rules.Save(entity);
            }
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
				
			}
        }
        
        /// <summary>
        /// This is the single-entity save with otherConnectionStringIndex forwarded unchanged.
        /// </summary>
        public void Save(EntityData.His.DeliveryRoom.DRFirstvisitrecordData entity, int? otherConnectionStringIndex)
        {
            try
			{
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                rules.Save(entity,otherConnectionStringIndex);
            }
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
				
			}
        }
        
        /// <summary>
        /// The list is handed over whole; the order and grouping of the saves are left to the rules
        /// class.
        /// </summary>
        public void Save(EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> list)
        {
            try
			{
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                rules.Save(list);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
				
			}
        }
        
        /// <summary>
        /// This is the list save with otherConnectionStringIndex passed through, null included.
        /// </summary>
        public void Save(EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> list, int? otherConnectionStringIndex)
        {
            try
			{
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                rules.Save(list,otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
				
			}
        }
        
        /// <summary>
        /// The list from rules.GetAll is returned as is. The facade neither copies, filters nor
        /// sorts it.
        /// </summary>
        public EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> GetAll()
        {
            try
			{
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
				return rules.GetAll();
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
				
			}
        }
        
        /// <summary>
        /// This is the unfiltered read with otherConnectionStringIndex forwarded to the rules call.
        /// </summary>
        public EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> GetAll(int? otherConnectionStringIndex)
        {
            try
			{
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
				return rules.GetAll(otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
				
			}
        }
        
        /// <summary>
        /// isOrderBy and context are handed on as given; how they shape the ordering of the result
        /// is decided in the rules class.
        /// </summary>
        public EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> GetAll(bool isOrderBy, string context) 
        {
            try
            {
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                return rules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
                
            }
        }
        
        /// <summary>
        /// This is the same ordered read, with otherConnectionStringIndex added and forwarded
        /// unchanged.
        /// </summary>
        public EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex) 
        {
            try
            {
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
                
            }
        }

        /// <summary>
        /// orderBy and sqlText go through verbatim to the rules layer, which builds the query. The
        /// facade neither checks nor changes them.
        /// </summary>
        public EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                return rules.GetAll(orderBy,sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
                
            }
        }
        
        /// <summary>
        /// This is the same read with orderBy and sqlText, with otherConnectionStringIndex passed
        /// on as well.
        /// </summary>
        public EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                return rules.GetAll(orderBy,sqlText,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
                
            }
        }
        
        /// <summary>
        /// The whereClause string is forwarded as written, and the facade adds no filtering of its
        /// own. An empty or null clause reaches the rules class as is.
        /// </summary>
        public EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> Get(string whereClause)
        {
            try
			{
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                return rules.Get(whereClause);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
				
			}
        }
        
        /// <summary>
        /// This is the filtered read with otherConnectionStringIndex forwarded unchanged.
        /// </summary>
        public EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
			{
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                return rules.Get(whereClause, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message, ex);
				
			}
        }
        
        /// <summary>
        /// The filter and ordering arguments are passed together in one call, so the rules class
        /// combines them. Nothing is merged or validated here.
        /// </summary>
        public EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
                
            }
        }
        
        /// <summary>
        /// The same as above, with otherConnectionStringIndex appended to the forwarded arguments.
        /// </summary>
        public EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
                
            }
        }
         
        /// <summary>
        /// All three strings go to rules.Get in the same order they arrive, so swapping orderBy and
        /// sqlText at a call site is not caught here.
        /// </summary>
        public EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> Get(string whereClause, string orderBy, string sqlText )
        {
            try
            {
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                return rules.Get(whereClause,orderBy,sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
                
            }
        }
        
        /// <summary>
        /// This is the three-string read with otherConnectionStringIndex forwarded as given.
        /// </summary>
        public EntityList<EntityData.His.DeliveryRoom.DRFirstvisitrecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                return rules.Get(whereClause,orderBy,sqlText,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
                
            }
        }
        
        /// <summary>
        /// Returns whatever single entity the rules call returns. No null check is made on the
        /// result, so a missing record reaches the caller unchanged from the rules layer.
        /// </summary>
        public EntityData.His.DeliveryRoom.DRFirstvisitrecordData GetByPrimaryKey(string birthregistration)
        {
            try
            {
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                return rules.GetByPrimaryKey(birthregistration);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
                
            }
        }
        
        /// <summary>
        /// This is the key lookup with otherConnectionStringIndex passed through unchanged.
        /// </summary>
        public EntityData.His.DeliveryRoom.DRFirstvisitrecordData GetByPrimaryKey(string birthregistration, int? otherConnectionStringIndex)
        {
            try
            {
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                return rules.GetByPrimaryKey(birthregistration,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
                
            }
        }
        
        /// <summary>
        /// birthregistration and sqlText are both forwarded as given; how sqlText affects the
        /// lookup is decided by the rules class.
        /// </summary>
        public EntityData.His.DeliveryRoom.DRFirstvisitrecordData GetByPrimaryKey(string birthregistration, string sqlText)
        {
            try
            {
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                return rules.GetByPrimaryKey( birthregistration,sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
                
            }
        }
        
        /// <summary>
        /// This is the last overload, the key lookup with sqlText and otherConnectionStringIndex.
        /// Like every other method, it wraps any failure in LogonException.
        /// </summary>
        public EntityData.His.DeliveryRoom.DRFirstvisitrecordData GetByPrimaryKey(string birthregistration, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IDRFirstvisitrecordRules rules = new DRFirstvisitrecordRules();
                return rules.GetByPrimaryKey( birthregistration,sqlText ,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
                
            }
        }
    }
}
