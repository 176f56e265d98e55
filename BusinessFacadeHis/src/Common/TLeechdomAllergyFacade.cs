/*
 * Gives callers create, update, delete, save and query operations on TLeechdomAllergyData
 * entities. Every call is delegated to a new TLeechdomAllergyRules instance held through the
 * ITLeechdomAllergyRules interface. Each operation comes as a pair of overloads, one without and
 * one with an Int32? otherConnectionStringIndex, which is passed through unchanged, null included;
 * the facade never picks or validates a connection itself. Single-entity insert, update and delete
 * return the rules' Int32, while list variants and Save return nothing. Nothing is cached between
 * calls, and every exception reaches the caller as LogonException wrapping the original.
 */
using System;

using SystemFramework.NewCommon;
using BusinessRules.His.Common;
using EntityData.His.Common;
using IBusinessRules.His.Common;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Unlike the DataSet facades beside it, this class derives from BusinessFacadeBase and works
    /// with typed entities and EntityList collections instead of DataSets.
    /// </summary>
    public class TLeechdomAllergyFacade:BusinessFacadeBase
    {

        #region Insertion Methods

        /// <summary>
        /// Returns the Int32 produced by the rules' Insert unchanged; the facade gives it no
        /// meaning of its own.
        /// </summary>
        public Int32 Insert(EntityData.His.Common.TLeechdomAllergyData entity)
        {
            try
            {
                // The variable is typed as the interface, so only members declared on
                // ITLeechdomAllergyRules are reachable here, while the concrete class decides the
                // behavior.
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                return tLeechdomAllergyRules.Insert(entity);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        /// <summary>
        /// Same as the single-entity insert, but otherConnectionStringIndex is forwarded as given;
        /// null is forwarded as null and the facade adds no default.
        /// </summary>
        public Int32 Insert(EntityData.His.Common.TLeechdomAllergyData entity,Int32? otherConnectionStringIndex)
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                return tLeechdomAllergyRules.Insert(entity,otherConnectionStringIndex);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        /// <summary>
        /// Bulk insert of an EntityList; no count comes back, so a caller learns of failure only
        /// through LogonException.
        /// </summary>
        public void Insert(EntityList<EntityData.His.Common.TLeechdomAllergyData> list)
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                tLeechdomAllergyRules.Insert(list);
            }
            catch (Exception e)
			{
				// The facade itself does not undo anything when the bulk call fails partway; it
				// only wraps the exception.
				throw new LogonException(e.Message,e);
			}
        }

        /// <summary>
        /// The whole EntityList and the index reach the rules in a single call, so the facade makes
        /// one call for the list, not one per item.
        /// </summary>
        public void Insert(EntityList<EntityData.His.Common.TLeechdomAllergyData> list,Int32? otherConnectionStringIndex)
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                tLeechdomAllergyRules.Insert(list,otherConnectionStringIndex);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }
        #endregion

         #region Updating Methods

        /// <summary>
        /// Like Insert, the single-entity update returns the rules' Int32 unchanged, and the list
        /// forms below return nothing.
        /// </summary>
        public Int32 Update(EntityData.His.Common.TLeechdomAllergyData entity)
        {
             try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                return tLeechdomAllergyRules.Update(entity);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        /// <summary>
        /// Differs from the previous overload only in the extra argument, which is forwarded
        /// without range checks, so an out-of-range index reaches the rules as is.
        /// </summary>
        public Int32 Update(EntityData.His.Common.TLeechdomAllergyData entity,Int32? otherConnectionStringIndex)
        {
             try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                return tLeechdomAllergyRules.Update(entity,otherConnectionStringIndex);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        /// <summary>
        /// Null or empty lists are not checked here and go straight to the rules.
        /// </summary>
        public void Update(EntityList<EntityData.His.Common.TLeechdomAllergyData> list)
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                tLeechdomAllergyRules.Update(list);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        public void Update(EntityList<EntityData.His.Common.TLeechdomAllergyData> list,Int32? otherConnectionStringIndex)
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                tLeechdomAllergyRules.Update(list,otherConnectionStringIndex);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }
        #endregion

        #region Deletion Methods

        /// <summary>
        /// Deletes by the allergyid key string alone; the facade does not check it for null or
        /// empty before forwarding.
        /// </summary>
        public Int32 Delete(string allergyid)
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                return tLeechdomAllergyRules.Delete(allergyid);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        /// <summary>
        /// Same id delete with an explicit otherConnectionStringIndex; the rules' Int32 comes back
        /// unchanged.
        /// </summary>
        public Int32 Delete(string allergyid,Int32? otherConnectionStringIndex)
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                return tLeechdomAllergyRules.Delete(allergyid,otherConnectionStringIndex);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        /// <summary>
        /// Alternative to deleting by id: the whole entity is handed to the rules, which decide
        /// what in the entity identifies the record.
        /// </summary>
        public Int32 Delete(EntityData.His.Common.TLeechdomAllergyData entity)
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                return tLeechdomAllergyRules.Delete(entity);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        /// <summary>
        /// Entity delete with otherConnectionStringIndex; a null index is forwarded as null.
        /// </summary>
        public Int32 Delete(EntityData.His.Common.TLeechdomAllergyData entity,Int32? otherConnectionStringIndex)
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                return tLeechdomAllergyRules.Delete(entity,otherConnectionStringIndex);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        /// <summary>
        /// List delete returns nothing, unlike the id and entity forms that return the rules'
        /// Int32.
        /// </summary>
        public void Delete(EntityList<EntityData.His.Common.TLeechdomAllergyData> list)
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                tLeechdomAllergyRules.Delete(list);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        public void Delete(EntityList<EntityData.His.Common.TLeechdomAllergyData> list,Int32? otherConnectionStringIndex)
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                tLeechdomAllergyRules.Delete(list,otherConnectionStringIndex);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }
        #endregion

        #region Saving Methods

        /// <summary>
        /// Save returns nothing in both its single and list forms, so, unlike Insert and Update, no
        /// Int32 result is available to the caller.
        /// </summary>
        public void Save(EntityData.His.Common.TLeechdomAllergyData entity)
        {
             try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                tLeechdomAllergyRules.Save(entity);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        public void Save(EntityData.His.Common.TLeechdomAllergyData entity,Int32? otherConnectionStringIndex)
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                tLeechdomAllergyRules.Save(entity,otherConnectionStringIndex);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        /// <summary>
        /// List save; null or empty lists reach the rules unchecked.
        /// </summary>
        public void Save(EntityList<EntityData.His.Common.TLeechdomAllergyData> list)
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                tLeechdomAllergyRules.Save(list);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        /// <summary>
        /// List save with a connection index, forwarded in one call.
        /// </summary>
        public void Save(EntityList<EntityData.His.Common.TLeechdomAllergyData> list,Int32? otherConnectionStringIndex)
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                tLeechdomAllergyRules.Save(list,otherConnectionStringIndex);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }
        #endregion

        #region Query Methods

        /// <summary>
        /// Query overloads return the EntityList built by the rules directly; the facade neither
        /// copies nor filters it.
        /// </summary>
        public EntityList<EntityData.His.Common.TLeechdomAllergyData> GetAll()
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                return tLeechdomAllergyRules.GetAll();
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        /// <summary>
        /// GetAll(null) calls a different rules overload than GetAll(); whether they behave alike
        /// depends on TLeechdomAllergyRules.
        /// </summary>
        public EntityList<EntityData.His.Common.TLeechdomAllergyData> GetAll(Int32? otherConnectionStringIndex)
        {
             try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                return tLeechdomAllergyRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        /// <summary>
        /// isOrderBy and context are forwarded together; their meaning and how they shape the
        /// ordering are defined by the rules.
        /// </summary>
        public EntityList<EntityData.His.Common.TLeechdomAllergyData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                return tLeechdomAllergyRules.GetAll(isOrderBy,context);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        public EntityList<EntityData.His.Common.TLeechdomAllergyData> GetAll(bool isOrderBy, string context,Int32? otherConnectionStringIndex)
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                return tLeechdomAllergyRules.GetAll(isOrderBy, context,otherConnectionStringIndex);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        /// <summary>
        /// orderBy and sqlText pass to the rules exactly as given.
        /// </summary>
        public EntityList<EntityData.His.Common.TLeechdomAllergyData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                return tLeechdomAllergyRules.GetAll(orderBy,sqlText);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        public EntityList<EntityData.His.Common.TLeechdomAllergyData> GetAll(string orderBy, string sqlText,Int32? otherConnectionStringIndex)
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                return tLeechdomAllergyRules.GetAll(orderBy, sqlText,otherConnectionStringIndex);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        /// <summary>
        /// whereClause is forwarded verbatim; no check for null or empty happens at this layer.
        /// </summary>
        public EntityList<EntityData.His.Common.TLeechdomAllergyData> Get(string whereClause)
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                return tLeechdomAllergyRules.Get(whereClause);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        /// <summary>
        /// Each Get overload calls the rules overload with the same parameter list, so adding a
        /// parameter here needs a matching member on ITLeechdomAllergyRules.
        /// </summary>
        public EntityList<EntityData.His.Common.TLeechdomAllergyData> Get(string whereClause,Int32? otherConnectionStringIndex)
        {
             try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                return tLeechdomAllergyRules.Get(whereClause,otherConnectionStringIndex);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        /// <summary>
        /// Combines a whereClause with the isOrderBy and context pair; the three values reach the
        /// rules in the same order.
        /// </summary>
        public EntityList<EntityData.His.Common.TLeechdomAllergyData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                return tLeechdomAllergyRules.Get(whereClause,isOrderBy, context);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        public EntityList<EntityData.His.Common.TLeechdomAllergyData> Get(string whereClause, bool isOrderBy, string context,Int32? otherConnectionStringIndex)
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                return tLeechdomAllergyRules.Get(whereClause,isOrderBy, context,otherConnectionStringIndex);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        /// <summary>
        /// Combines whereClause with orderBy and sqlText, forwarded in that order.
        /// </summary>
        public EntityList<EntityData.His.Common.TLeechdomAllergyData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                return tLeechdomAllergyRules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

        /// <summary>
        /// The last Get overload adds otherConnectionStringIndex after the three strings, matching
        /// the pattern of every other pair.
        /// </summary>
        public EntityList<EntityData.His.Common.TLeechdomAllergyData> Get(string whereClause, string orderBy, string sqlText,Int32? otherConnectionStringIndex)
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                return tLeechdomAllergyRules.Get(whereClause, orderBy, sqlText,otherConnectionStringIndex);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }
		/// <summary>
		/// Looks up one entity by its allergyid; the facade returns the rules' result without any
		/// null check of its own.
		/// </summary>
		public EntityData.His.Common.TLeechdomAllergyData GetByPrimaryKey(string allergyid)
        {
             try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                return tLeechdomAllergyRules.GetByPrimaryKey(allergyid);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// Key lookup with otherConnectionStringIndex; the key is forwarded before the index,
		/// matching the rules' parameter order.
		/// </summary>
		public EntityData.His.Common.TLeechdomAllergyData GetByPrimaryKey(string allergyid,Int32? otherConnectionStringIndex)
        {
             try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                return tLeechdomAllergyRules.GetByPrimaryKey(allergyid,otherConnectionStringIndex);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

		/// <summary>
		/// Variant that also passes sqlText with the key; the facade does not combine the two
		/// itself.
		/// </summary>
		public EntityData.His.Common.TLeechdomAllergyData GetByPrimaryKey(string allergyid, string sqlText)
        {
            try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                return tLeechdomAllergyRules.GetByPrimaryKey(allergyid, sqlText);
            }
            catch (Exception e)
			{
				throw new LogonException(e.Message,e);
			}
        }

		/// <summary>
		/// Fullest GetByPrimaryKey overload: key, sqlText and connection index all go through
		/// unchanged.
		/// </summary>
		public EntityData.His.Common.TLeechdomAllergyData GetByPrimaryKey(string allergyid, string sqlText,Int32? otherConnectionStringIndex)
        {
             try
            {
                ITLeechdomAllergyRules tLeechdomAllergyRules = new TLeechdomAllergyRules();
                return tLeechdomAllergyRules.GetByPrimaryKey(allergyid, sqlText,otherConnectionStringIndex);
            }
            catch (Exception e)
			{
				// As in every method here, the original exception stays available as
				// InnerException of the LogonException.
				throw new LogonException(e.Message,e);
			}
        }
        #endregion

    }
}
