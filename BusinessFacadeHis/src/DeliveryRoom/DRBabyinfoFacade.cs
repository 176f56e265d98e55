/*
 * Gives callers above the business-rules layer access to baby-information entities in the delivery
 * room module, and does no work of its own beyond passing calls along. Every public method creates
 * a fresh DRBabyinfoRules object, forwards its arguments unchanged to the member of the same name,
 * and hands back whatever that call returns. Any exception raised along the way is caught and
 * rethrown as a LogonException that carries the original message, with the original exception as
 * its inner exception. No fields are kept, so calls share no state and may be made in any order.
 * Most operations come in pairs, and the second of each pair also forwards a nullable
 * connection-string index.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Sylatro.ExceptionManagement;

using EntityData.His.DeliveryRoom;
using SystemFramework.NewCommon;

namespace BusinessFacade.His.DeliveryRoom
{
    /// <summary>
    /// The class declares no fields. Each method is self-contained, so a new operation can be added
    /// by repeating the create, delegate and wrap shape used throughout.
    /// </summary>
    public  class DRBabyinfoFacade
        : BusinessFacadeBase
    {
        /// <summary>
        /// Returns the integer result from the rules layer as it is. This facade neither checks the
        /// entity for null nor interprets the count, so the meaning of zero or a negative value is
        /// decided below it.
        /// </summary>
        public int Insert(EntityData.His.DeliveryRoom.DRBabyinfoData entity)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyInfoRules
                    = new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
                // The rules object is held through the IDRBabyinfoRules interface, so only members
                // that interface declares can be reached this way.
                return iBabyInfoRules.Insert(entity);
            }
            catch (System.Exception exception)
            {
                // The catch takes System.Exception, so every failure is wrapped again, including a
                // LogonException already thrown lower down. Callers that need the original
                // exception type must inspect InnerException, possibly more than one level deep.
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Differs from Insert only in the rules member it reaches. Which fields get written is
        /// decided there, not here.
        /// </summary>
        public int InsertPart(EntityData.His.DeliveryRoom.DRBabyinfoData entity)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyInfoRules
                    = new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
                return iBabyInfoRules.InsertPart(entity);
            }
            catch (System.Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

		/// <summary>
		/// The nullable index is forwarded untouched, including when it is null. Choosing a
		/// connection from it happens in the rules layer, not in this facade.
		/// </summary>
		public int Insert(EntityData.His.DeliveryRoom.DRBabyinfoData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				// A single rules instance is created per call and dropped afterwards, so two
				// concurrent callers never share one.
				return iBabyinfoRules.Insert(entity, otherConnectionStringIndex);
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}


		/// <summary>
		/// Bulk form: the whole list goes to the rules layer in one call and nothing is returned.
		/// Whether items are written one by one or together, and what becomes of earlier items when
		/// a later one fails, is decided there. From here, any failure surfaces only as one
		/// LogonException.
		/// </summary>
		public void Insert(EntityList<EntityData.His.DeliveryRoom.DRBabyinfoData> list)
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				iBabyinfoRules.Insert(list);
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}

        /// <summary>
        /// Same as the list Insert above, with the connection index passed along as well.
        /// </summary>
        public void Insert(EntityList<EntityData.His.DeliveryRoom.DRBabyinfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules
                    = new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
                iBabyinfoRules.Insert(list, otherConnectionStringIndex);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// Forwards the entity to the rules member for audit state and returns that member's
        /// integer result without change. The facade does not check which state values are allowed.
        /// </summary>
        public int UpdateAuditState(EntityData.His.DeliveryRoom.DRBabyinfoData entity)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules
                    = new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
                return iBabyinfoRules.UpdateAuditState(entity);
            }
            catch (System.Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Another targeted update path. Any difference from Update lies entirely in the rules
        /// member it calls.
        /// </summary>
        public int UpdateCon(EntityData.His.DeliveryRoom.DRBabyinfoData entity)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules
                    = new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
                return iBabyinfoRules.UpdateCon(entity);
            }
            catch (System.Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

		/// <summary>
		/// Returns the rules layer's result unchanged, and a zero is not treated as an error here.
		/// Callers must check the number themselves if a missing row matters to them.
		/// </summary>
		public int Update(EntityData.His.DeliveryRoom.DRBabyinfoData entity)
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				return iBabyinfoRules.Update(entity);
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}

		/// <summary>
		/// Same as Update above, with the nullable connection index passed through.
		/// </summary>
		public int Update(EntityData.His.DeliveryRoom.DRBabyinfoData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				return iBabyinfoRules.Update(entity, otherConnectionStringIndex);
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}


		/// <summary>
		/// Updating a list returns nothing, so callers get no per-item count. A failure on any item
		/// shows only as the wrapped exception.
		/// </summary>
		public void Update(EntityList<EntityData.His.DeliveryRoom.DRBabyinfoData> list)
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				iBabyinfoRules.Update(list);
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}

        public void Update(EntityList<EntityData.His.DeliveryRoom.DRBabyinfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules
                    = new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
                iBabyinfoRules.Update(list, otherConnectionStringIndex);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }
		
		
		/// <summary>
		/// Deletes by a key string, which reaches the rules layer as given. Nothing here checks it
		/// for null or empty.
		/// </summary>
		public int Delete(string babyid)
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				return iBabyinfoRules.Delete(babyid);
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}     

		/// <summary>
		/// Key-based delete with the connection index passed through alongside the key.
		/// </summary>
		public int Delete(string babyid, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				return iBabyinfoRules.Delete(babyid, otherConnectionStringIndex);
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}     

		
		/// <summary>
		/// Entity form of Delete. Which property of the entity identifies the row is decided by the
		/// rules layer.
		/// </summary>
		public int Delete(EntityData.His.DeliveryRoom.DRBabyinfoData entity)
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				return iBabyinfoRules.Delete(entity);
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}     

		public int Delete(EntityData.His.DeliveryRoom.DRBabyinfoData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				return iBabyinfoRules.Delete(entity, otherConnectionStringIndex);
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}     

		/// <summary>
		/// Deletes a list in one forwarded call with no return value. Handling of an empty or null
		/// list is left to the rules layer.
		/// </summary>
		public void Delete(EntityList<EntityData.His.DeliveryRoom.DRBabyinfoData> list)
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				iBabyinfoRules.Delete(list);
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}

        public void Delete(EntityList<EntityData.His.DeliveryRoom.DRBabyinfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules
                    = new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
                iBabyinfoRules.Delete(list, otherConnectionStringIndex);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }
		
		/// <summary>
		/// Save returns nothing, unlike Insert and Update. Whether a given entity ends up inserted
		/// or updated is decided by the rules layer.
		/// </summary>
		public void Save(EntityData.His.DeliveryRoom.DRBabyinfoData entity)
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				iBabyinfoRules.Save(entity);
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}

		/// <summary>
		/// Single-entity Save with the nullable connection index passed on.
		/// </summary>
		public void Save(EntityData.His.DeliveryRoom.DRBabyinfoData entity, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				iBabyinfoRules.Save(entity,otherConnectionStringIndex);
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}

		/// <summary>
		/// Saves a whole list through one rules call. The facade adds no transaction or ordering of
		/// its own around it.
		/// </summary>
		public void Save(EntityList<EntityData.His.DeliveryRoom.DRBabyinfoData> list)
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				iBabyinfoRules.Save(list);
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}

        public void Save(EntityList<EntityData.His.DeliveryRoom.DRBabyinfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules
                    = new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
                iBabyinfoRules.Save(list, otherConnectionStringIndex);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// The where text passes straight through to the rules layer, so its syntax is whatever
        /// that layer expects; the facade adds nothing to it. The result is an untyped DataTable
        /// rather than entities.
        /// </summary>
        public DataTable GetBabyInfoToPrint(string where)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyInfoRules
                    = new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
                return iBabyInfoRules.GetBabyInfoToPrint(where);
            }
            catch (System.Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Also returns a DataTable, so its column names and shape come from the rules layer's
        /// query, not from the entity type.
        /// </summary>
        public DataTable GetBabyListList(string where)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyInfoRules
                    = new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
                return iBabyInfoRules.GetBabyListList(where);
            }
            catch (System.Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Returns a single string picked by the where text. What comes back when nothing matches,
        /// or when several rows match, is set by the rules layer.
        /// </summary>
        public string GetBabyIdByWhere(string where)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyInfoRules
                    = new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
                return iBabyInfoRules.GetBabyIdByWhere(where);
            }
            catch (System.Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
        }
		/// <summary>
		/// GetAll with no arguments forwards to the matching rules overload. The list it returns is
		/// passed back without copying or filtering.
		/// </summary>
		public EntityList<EntityData.His.DeliveryRoom.DRBabyinfoData> GetAll()
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				return iBabyinfoRules.GetAll();
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}

		/// <summary>
		/// Same as the parameterless GetAll, with the connection index forwarded.
		/// </summary>
		public EntityList<EntityData.His.DeliveryRoom.DRBabyinfoData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				return iBabyinfoRules.GetAll(otherConnectionStringIndex	);
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}

		/// <summary>
		/// The bool and the context string are passed on together. How the rules layer combines
		/// them into an ordering is not visible here.
		/// </summary>
		public EntityList<EntityData.His.DeliveryRoom.DRBabyinfoData> GetAll(bool isOrderBy, string context)
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				return iBabyinfoRules.GetAll(isOrderBy, context);
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}

		/// <summary>
		/// Connection-index variant of the ordered GetAll.
		/// </summary>
		public EntityList<EntityData.His.DeliveryRoom.DRBabyinfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				return iBabyinfoRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}

		/// <summary>
		/// This overload gives the ordering as text together with sqlText, and both strings go
		/// through unchanged.
		/// </summary>
		public EntityList<EntityData.His.DeliveryRoom.DRBabyinfoData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				return iBabyinfoRules.GetAll(orderBy, sqlText);
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}

		/// <summary>
		/// Text-ordering GetAll with the connection index appended.
		/// </summary>
		public EntityList<EntityData.His.DeliveryRoom.DRBabyinfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				return iBabyinfoRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}

        /// <summary>
        /// The Get overloads mirror the GetAll overloads with one extra leading where clause. For
        /// example, Get(whereClause, orderBy, sqlText) matches GetAll(orderBy, sqlText) plus the
        /// filter.
        /// </summary>
        public EntityList<EntityData.His.DeliveryRoom.DRBabyinfoData> Get(string whereClause)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules
                    = new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
                return iBabyinfoRules.Get(whereClause);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Filtered read against the connection picked by the forwarded index.
        /// </summary>
        public EntityList<EntityData.His.DeliveryRoom.DRBabyinfoData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules
                    = new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
                return iBabyinfoRules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

		/// <summary>
		/// Combines a where clause with the isOrderBy and context pair, all forwarded in the same
		/// order they arrive.
		/// </summary>
		public EntityList<EntityData.His.DeliveryRoom.DRBabyinfoData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				return iBabyinfoRules.Get(whereClause, isOrderBy, context);
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}

		/// <summary>
		/// The widest bool-ordered read: filter, ordering flag, context and connection index,
		/// passed in that order.
		/// </summary>
		public EntityList<EntityData.His.DeliveryRoom.DRBabyinfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				return iBabyinfoRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}

		/// <summary>
		/// Takes a filter plus ordering text and sqlText. None of the three strings is checked or
		/// changed here.
		/// </summary>
		public EntityList<EntityData.His.DeliveryRoom.DRBabyinfoData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				return iBabyinfoRules.Get(whereClause, orderBy, sqlText);
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}

		/// <summary>
		/// Same as the previous overload, with the connection index added at the end.
		/// </summary>
		public EntityList<EntityData.His.DeliveryRoom.DRBabyinfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				return iBabyinfoRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}

        /// <summary>
        /// Returns a single entity. Whether an unknown key gives null or an exception is decided
        /// below this facade; if it is an exception, the caller sees it wrapped in LogonException.
        /// </summary>
        public EntityData.His.DeliveryRoom.DRBabyinfoData GetByPrimaryKey(string babyid)
        {            
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules
                    = new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
					return iBabyinfoRules.GetByPrimaryKey(babyid);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

        /// <summary>
        /// Primary-key lookup against the connection chosen by the forwarded index.
        /// </summary>
        public EntityData.His.DeliveryRoom.DRBabyinfoData GetByPrimaryKey(string babyid, int? otherConnectionStringIndex)
        {            
            try
            {
                IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules
                    = new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
					return iBabyinfoRules.GetByPrimaryKey(babyid, otherConnectionStringIndex);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }

		/// <summary>
		/// The sqlText string accompanies the key into the rules layer, which decides how it is
		/// used for the lookup.
		/// </summary>
		public EntityData.His.DeliveryRoom.DRBabyinfoData GetByPrimaryKey(string babyid, string sqlText)
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				return iBabyinfoRules.GetByPrimaryKey(babyid, sqlText);
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}

		/// <summary>
		/// Key lookup with sqlText and the connection index, forwarded in that order.
		/// </summary>
		public EntityData.His.DeliveryRoom.DRBabyinfoData GetByPrimaryKey(string babyid, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IBusinessRules.His.DeliveryRoom.IDRBabyinfoRules iBabyinfoRules 
					= new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
				return iBabyinfoRules.GetByPrimaryKey(babyid, sqlText, otherConnectionStringIndex);
			}
			catch(System.Exception exception)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
			}
		}


        /// <summary>
        /// 取得状态
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public string GetAuditStateByWhere(string where)
        {
            try
            {
                // Unlike the methods above, this one holds the concrete DRBabyinfoRules type
                // rather than the interface. It therefore compiles against the class's own member
                // and does not need IDRBabyinfoRules to declare it.
                BusinessRules.His.DeliveryRoom.DRBabyinfoRules DRBabyinfo = new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
                return DRBabyinfo.GetAuditStateByWhere(where);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }
        /// <summary>
        /// Returns a DataSet, the only method here that does, selected by a childbirth identifier.
        /// It uses the same concrete-type call as the method above, so the interface need not
        /// declare this member either.
        /// </summary>
        public DataSet GetBabyInfoByChildBirthID(string childbirthid)
        {
            try
            {
                // The identifier string is passed through without checks, so null or empty input
                // reaches the rules layer as it is.
                BusinessRules.His.DeliveryRoom.DRBabyinfoRules DRBabyinfo = new BusinessRules.His.DeliveryRoom.DRBabyinfoRules();
                return DRBabyinfo.GetBabyInfoByChildBirthID(childbirthid);
            }
            catch (System.Exception exception)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exception.Message, exception);
            }
        }
	}
}
