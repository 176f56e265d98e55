/*
 * Handles insert, update, delete, save and several kinds of read for TOfficeData records by
 * passing each call straight to a TOfficeRules object used through the ITOfficeRules interface.
 * Every method builds its own rules object, makes exactly one call with its own arguments
 * unchanged, and gives back that call's result as it came. The facade therefore keeps no state,
 * and its methods may be called in any order. Each overload that takes otherConnectionStringIndex
 * hands that nullable value down untouched, null included. Any exception raised while building or
 * calling the rules object is caught and rethrown as a LogonException carrying the original
 * message and the original exception.
 */
using System;
using SystemFramework.NewCommon;

using EntityData.His.EMRPAD;
using IBusinessRules.His.EMRPAD;
using Sylatro.LoggingService;
using BusinessRules.His.EMRPAD;
using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.EMRPAD
{
    /// <summary>
    /// Has no fields of its own, and every member below follows the same create, forward and wrap
    /// shape. A change to how errors are reported has to be repeated in each method to stay
    /// consistent.
    /// </summary>
    public class TOfficeFacade : BusinessFacadeBase
    {
        #region Insert

        /// <summary>
        /// Adds one record. The int result is whatever ITOfficeRules.Insert returns; the facade
        /// neither checks nor translates it.
        /// </summary>
        public int Insert(TOfficeData entity)
        {
            try
            {
                // A fresh rules object is made on every call, so nothing set on it during one call
                // can be seen by the next one.
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                return _ITOfficeRules.Insert(entity);
            }
	        catch (System.Exception ex)
	        {
		        // Every kind of failure, not only logon failures, becomes a LogonException. One
		        // thrown by the rules layer is wrapped again, so the first cause may sit more than
		        // one wrap deep.
		        throw new LogonException(ex.Message,ex);
	        }
        }

        /// <summary>
        /// Behaves like the single-record insert, but names the connection through
        /// otherConnectionStringIndex. What a null index selects is decided by the rules layer, not
        /// here.
        /// </summary>
        public int Insert(TOfficeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                return _ITOfficeRules.Insert(entity, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The list insert returns nothing, so no per-item outcome reaches the caller; a failure
        /// shows up only as the wrapped exception.
        /// </summary>
        public void Insert(EntityList<TOfficeData> list)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                _ITOfficeRules.Insert(list); 
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The list and the index are forwarded together in one call; the facade does not loop over
        /// the items itself.
        /// </summary>
        public void Insert(EntityList<TOfficeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                 _ITOfficeRules.Insert(list, otherConnectionStringIndex); 
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Update

        /// <summary>
        /// Mirrors Insert: the rules layer's int is returned unchanged, and every error is rethrown
        /// as a LogonException.
        /// </summary>
        public int Update(TOfficeData entity)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                return _ITOfficeRules.Update(entity);
            }
	        catch (System.Exception ex)
	        {
		        throw new LogonException(ex.Message,ex);
	        }
        }

        public int Update(TOfficeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                return _ITOfficeRules.Update(entity, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The whole list goes to the rules layer in a single call, and the facade does not check
        /// it for empty or null.
        /// </summary>
        public void Update(EntityList<TOfficeData> list)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                _ITOfficeRules.Update(list);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Update(EntityList<TOfficeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                 _ITOfficeRules.Update(list, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Delete

        /// <summary>
        /// Removes a record by its key string. The key is forwarded exactly as given, with no
        /// trimming or null check in the facade.
        /// </summary>
        public int Delete(String officeid)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
						return _ITOfficeRules.Delete(officeid);
                
            }
	        catch (System.Exception ex)
	        {
		        throw new LogonException(ex.Message,ex);
	        }
        }

        /// <summary>
        /// Same removal by key, on the connection chosen by otherConnectionStringIndex.
        /// </summary>
        public int Delete(String officeid, int? otherConnectionStringIndex)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                return _ITOfficeRules.Delete(officeid, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Removes a record by passing the whole entity. Which of its values identify the row is
        /// decided by the rules layer.
        /// </summary>
        public int Delete(TOfficeData entity)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                return _ITOfficeRules.Delete(entity);
            }
	        catch (System.Exception ex)
	        {
		        throw new LogonException(ex.Message,ex);
	        }
        }

        public int Delete(TOfficeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                return _ITOfficeRules.Delete(entity, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Removes each listed record through one rules call. Nothing is returned, so the caller
        /// sees no count.
        /// </summary>
        public void Delete(EntityList<TOfficeData> list)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                _ITOfficeRules.Delete(list);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Delete(EntityList<TOfficeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                 _ITOfficeRules.Delete(list, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Save

        /// <summary>
        /// Unlike Insert and Update, Save returns nothing. A caller gets no count back and learns
        /// of failure only through the exception.
        /// </summary>
        public void Save(TOfficeData entity)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                _ITOfficeRules.Save(entity);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Save(TOfficeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                _ITOfficeRules.Save(entity, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Save(EntityList<TOfficeData> list)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                _ITOfficeRules.Save(list);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Saves the list on the chosen connection; like the other list methods it returns nothing.
        /// </summary>
        public void Save(EntityList<TOfficeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                _ITOfficeRules.Save(list, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region GetEntity

        #region GetAll

        /// <summary>
        /// Reads every record over the default connection. The list reference the rules layer
        /// returns is handed back itself, not copied.
        /// </summary>
        public EntityList<TOfficeData> GetAll()
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                return _ITOfficeRules.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

			/// <summary>
			/// GetAll(null) binds here, because this is the only GetAll that takes one argument.
			/// </summary>
			public EntityList<TOfficeData> GetAll(Int32? otherConnectionStringIndex)
            {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                return _ITOfficeRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// isOrderBy and context are passed down as a pair; the facade reads neither of them.
        /// </summary>
        public EntityList<TOfficeData> GetAll(bool isOrderBy, String context)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                return _ITOfficeRules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<TOfficeData> GetAll(bool isOrderBy, String context, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                return _ITOfficeRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// A call such as GetAll(null, text) picks this overload over GetAll(bool, String), because
        /// a bool cannot hold null.
        /// </summary>
        public EntityList<TOfficeData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                return _ITOfficeRules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<TOfficeData> GetAll(string orderBy, string sqlText, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                return _ITOfficeRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Getter

        /// <summary>
        /// whereClause reaches the rules layer unchanged, with no quoting or checking here. Callers
        /// must build it in the form that layer expects.
        /// </summary>
        public EntityList<TOfficeData> Get(String whereClause)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                return _ITOfficeRules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<TOfficeData> Get(String whereClause, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                return _ITOfficeRules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Adds the ordering flag and its context to the filtered read; all three values are
        /// forwarded untouched.
        /// </summary>
        public EntityList<TOfficeData> Get(String whereClause, bool isOrderBy, String context)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                return _ITOfficeRules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<TOfficeData> Get(String whereClause, bool isOrderBy, String context, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                return _ITOfficeRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Get(w, null, text) binds here rather than to Get(String, bool, String), because a bool
        /// cannot take null.
        /// </summary>
        public EntityList<TOfficeData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                return _ITOfficeRules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<TOfficeData> Get(string whereClause, string orderBy, string sqlText, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
                return _ITOfficeRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region GetByPrimaryKey

			/// <summary>
			/// Looks up one record by its key. For a missing key, the caller gets whatever the
			/// rules layer returns.
			/// </summary>
			public TOfficeData GetByPrimaryKey(String officeid)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
						return _ITOfficeRules.GetByPrimaryKey(officeid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

			/// <summary>
			/// The compiler rejects GetByPrimaryKey(id, null) as ambiguous between this overload
			/// and the one taking sqlText, because null converts to both Int32? and string. Cast
			/// the null to pick one.
			/// </summary>
			public TOfficeData GetByPrimaryKey(String officeid, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
						return _ITOfficeRules.GetByPrimaryKey(officeid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

			public TOfficeData GetByPrimaryKey(String officeid, string sqlText)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
						return _ITOfficeRules.GetByPrimaryKey(officeid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

			/// <summary>
			/// Passes the key, the SQL text and the connection index down together, and returns the
			/// single entity the rules layer produces.
			/// </summary>
			public TOfficeData GetByPrimaryKey(String officeid, string sqlText, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITOfficeRules _ITOfficeRules = new TOfficeRules();
						return _ITOfficeRules.GetByPrimaryKey(officeid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

		/// <summary>
		/// There is only one overload, so a caller wanting the default connection must still pass
		/// otherConnectionStringIndex, for example as null. Both arguments are forwarded as given.
		/// </summary>
		public EntityList<TOfficeData> GetClinicalOffice(string sqlText, Int32? otherConnectionStringIndex)
		{
			try
			{
				ITOfficeRules _ITOfficeRules = new TOfficeRules();
				return _ITOfficeRules.GetClinicalOffice(sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex)
			{
				// Wraps failures the same way as the generated members above, so callers can
				// handle this query like the rest.
				throw new LogonException(ex.Message, ex);
			}
		}

        #endregion
    }
}
