/*
 * Gives callers create, change, remove, save and query operations on TUsersData records, each one
 * a thin pass-through to a new TUsersRules instance reached through ITUsersRules. Arguments go
 * down and results come back unchanged; the facade reads none of them and checks none of them.
 * Each method owns its rules object for one call only, so nothing is shared between calls and no
 * call order is required. Any exception raised while creating or calling the rules object comes
 * back as a LogonException built from that exception's message and the exception itself.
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
    /// Has no fields; the per-call rules object is the only thing each method creates. Any change
    /// to the wrapping pattern must be repeated in every member to keep them alike.
    /// </summary>
    public class TUsersFacade : BusinessFacadeBase
    {
        #region Insert

        /// <summary>
        /// Adds one user record and returns, unchanged, the int that ITUsersRules.Insert produces.
        /// </summary>
        public int Insert(TUsersData entity)
        {
            try
            {
                // Built inside the try block, so a failure while constructing the rules object is
                // wrapped too.
                ITUsersRules _ITUsersRules = new TUsersRules();
                return _ITUsersRules.Insert(entity);
            }
	        catch (System.Exception ex)
	        {
		        // Every exception type ends up as a LogonException with the same message. A
		        // LogonException thrown below is wrapped once more rather than passed through.
		        throw new LogonException(ex.Message,ex);
	        }
        }

        /// <summary>
        /// The nullable index travels down untouched; what null means for the connection is settled
        /// in the rules layer.
        /// </summary>
        public int Insert(TUsersData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                return _ITUsersRules.Insert(entity, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends the whole list in one rules call and returns nothing. The caller gets no
        /// per-record result, only an exception on failure.
        /// </summary>
        public void Insert(EntityList<TUsersData> list)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                _ITUsersRules.Insert(list);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Insert(EntityList<TUsersData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                _ITUsersRules.Insert(list, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Update

        /// <summary>
        /// Changes one record; the rules layer's int result is passed straight back.
        /// </summary>
        public int Update(TUsersData entity)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                return _ITUsersRules.Update(entity);
            }
	        catch (System.Exception ex)
	        {
		        throw new LogonException(ex.Message,ex);
	        }
        }

        public int Update(TUsersData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                return _ITUsersRules.Update(entity, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// List update; as with the list insert, nothing comes back and errors arrive only as a
        /// LogonException.
        /// </summary>
        public void Update(EntityList<TUsersData> list)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                _ITUsersRules.Update(list);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Update(EntityList<TUsersData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                _ITUsersRules.Update(list, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Delete

        /// <summary>
        /// Removes by user key string. The string goes down as given, so an empty or null key
        /// reaches the rules layer unchanged.
        /// </summary>
        public int Delete(String userid)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
						return _ITUsersRules.Delete(userid);
                
            }
	        catch (System.Exception ex)
	        {
		        throw new LogonException(ex.Message,ex);
	        }
        }

        public int Delete(String userid, int? otherConnectionStringIndex)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                return _ITUsersRules.Delete(userid, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Removes by entity. Which fields select the row is the rules layer's choice, not the
        /// facade's.
        /// </summary>
        public int Delete(TUsersData entity)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                return _ITUsersRules.Delete(entity);
            }
	        catch (System.Exception ex)
	        {
		        throw new LogonException(ex.Message,ex);
	        }
        }

        public int Delete(TUsersData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                return _ITUsersRules.Delete(entity, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes the listed users through a single rules call and returns nothing.
        /// </summary>
        public void Delete(EntityList<TUsersData> list)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                _ITUsersRules.Delete(list);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Delete(EntityList<TUsersData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                _ITUsersRules.Delete(list, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Save

        /// <summary>
        /// Saves one record. Unlike Insert and Update it returns nothing, so no count reaches the
        /// caller.
        /// </summary>
        public void Save(TUsersData entity)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                _ITUsersRules.Save(entity);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Save(TUsersData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                _ITUsersRules.Save(entity, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The list goes to the rules layer in one call; the facade does not loop over it or look
        /// at its length.
        /// </summary>
        public void Save(EntityList<TUsersData> list)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                _ITUsersRules.Save(list);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Save(EntityList<TUsersData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                _ITUsersRules.Save(list, otherConnectionStringIndex);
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
        /// Reads every user over the default connection. The list reference from the rules layer is
        /// returned as is, not copied.
        /// </summary>
        public EntityList<TUsersData> GetAll()
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                return _ITUsersRules.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

			/// <summary>
			/// GetAll(null) resolves to this overload, the only one-argument GetAll.
			/// </summary>
			public EntityList<TUsersData> GetAll(Int32? otherConnectionStringIndex)
            {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                return _ITUsersRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Passes the ordering flag and its context together; neither is read here.
        /// </summary>
        public EntityList<TUsersData> GetAll(bool isOrderBy, String context)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                return _ITUsersRules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<TUsersData> GetAll(bool isOrderBy, String context, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                return _ITUsersRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// GetAll(null, text) binds here, because the bool overload cannot accept null as its first
        /// argument.
        /// </summary>
        public EntityList<TUsersData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                return _ITUsersRules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<TUsersData> GetAll(string orderBy, string sqlText, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                return _ITUsersRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Getter

        /// <summary>
        /// The filter string is forwarded without quoting or checks, so its form must already suit
        /// the rules layer.
        /// </summary>
        public EntityList<TUsersData> Get(String whereClause)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                return _ITUsersRules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<TUsersData> Get(String whereClause, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                return _ITUsersRules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Adds ordering to the filtered read; the three values are handed down untouched.
        /// </summary>
        public EntityList<TUsersData> Get(String whereClause, bool isOrderBy, String context)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                return _ITUsersRules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<TUsersData> Get(String whereClause, bool isOrderBy, String context, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                return _ITUsersRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Get(w, null, text) resolves here, since null cannot convert to the bool taken by
        /// Get(String, bool, String).
        /// </summary>
        public EntityList<TUsersData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                return _ITUsersRules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<TUsersData> Get(string whereClause, string orderBy, string sqlText, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                return _ITUsersRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

        #region GetByPrimaryKey

        /// <summary>
        /// Fetches one user by key. For a key that does not exist, the caller gets whatever the
        /// rules layer hands back.
        /// </summary>
        public TUsersData GetByPrimaryKey(String userid)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                return _ITUsersRules.GetByPrimaryKey(userid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// A call such as GetByPrimaryKey(id, null) fails to compile as ambiguous with the sqlText
        /// overload, because null converts to both Int32? and string. Cast the null to choose.
        /// </summary>
        public TUsersData GetByPrimaryKey(String userid, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                return _ITUsersRules.GetByPrimaryKey(userid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public TUsersData GetByPrimaryKey(String userid, string sqlText)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                return _ITUsersRules.GetByPrimaryKey(userid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Forwards the key, the SQL text and the connection index together, and returns the rules
        /// layer's entity unchanged.
        /// </summary>
        public TUsersData GetByPrimaryKey(String userid, string sqlText, Int32? otherConnectionStringIndex)
        {
            try
            {
                ITUsersRules _ITUsersRules = new TUsersRules();
                return _ITUsersRules.GetByPrimaryKey(userid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion

			/// <summary>
			/// This query has only one overload, so callers must always supply
			/// otherConnectionStringIndex, passing null when they have no specific connection in
			/// mind.
			/// </summary>
			public EntityList<TUsersData> GetMainDoctor(string sqlText, Int32? otherConnectionStringIndex)
			{
				try
				{
					 ITUsersRules _ITUsersRules = new TUsersRules();
						return _ITUsersRules.GetMainDoctor(sqlText, otherConnectionStringIndex);
				}
				catch (Exception ex)
				{
					// Wrapped like every other member, so a failure in this query reaches callers
					// in the same LogonException form.
					throw new LogonException(ex.Message, ex);
				}
			}
        #endregion
    }
}
