/*
 * Gives callers one class for storing and reading HTendtime records. Each public method makes a
 * new HTendtimeRules, forwards its arguments to the method of the same name, and returns that
 * method's result, if any. The overloads come in pairs: one without and one with a trailing
 * otherConnectionStringIndex, which is passed on unchanged. The class declares no fields, so no
 * state is shared between calls and no call order is required. Any exception from the rules layer
 * is rethrown as a LogonException built from the original message, with the original exception
 * kept as its inner exception.
 */
using System;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using IBusinessRules.His.Doctor;
using BusinessRules.His.Doctor;
using EntityData.His.Doctor;

namespace BusinessFacade.His.Doctor
{
    ///<summary>
    ///HTendtime
    ///</summary>
    public class HTendtimeFacade : BusinessFacadeBase
    {
        #region Insert

        /// <summary>
        /// The int returned here is the rules layer's own Insert result, passed through without
        /// inspection.
        /// </summary>
        public int Insert(HTendtimeData entity)
        {
            try
            {
                // The rules object lives only for this call, and every method below creates its
                // own. Two facade calls therefore never share a rules instance, and nothing set up
                // during one call is seen by the next.
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                return iHTendtimeRules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Every exception type is caught and replaced. Only Message and the
                // inner-exception link survive, so code above that catches a specific exception
                // type from the rules layer will not see it unless it unwraps InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }

        public int Insert(HTendtimeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                return iHTendtimeRules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The batch Insert returns nothing. A caller cannot learn from this method how many rows
        /// were written; only a thrown LogonException signals trouble.
        /// </summary>
        public void Insert(EntityList<HTendtimeData> list)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                iHTendtimeRules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Like the batch Insert above, with otherConnectionStringIndex forwarded exactly as
        /// received, including null.
        /// </summary>
        public void Insert(EntityList<HTendtimeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                iHTendtimeRules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion Insert

        #region Update

        /// <summary>
        /// Returns the rules layer's Update result unchanged. The facade treats zero or any other
        /// value the same way and never throws on it.
        /// </summary>
        public int Update(HTendtimeData entity)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                return iHTendtimeRules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public int Update(HTendtimeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                return iHTendtimeRules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The list and entity overloads of Update are distinct because
        /// EntityList&lt;HTendtimeData&gt; and HTendtimeData are different types, so a null
        /// argument typed as neither would be ambiguous between them.
        /// </summary>
        public void Update(EntityList<HTendtimeData> list)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                iHTendtimeRules.Update(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Update(EntityList<HTendtimeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                iHTendtimeRules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion Update

        #region Delete

        /// <summary>
        /// Deletes by the tendtimeid string. No trimming, emptiness or null check happens here
        /// before the key reaches HTendtimeRules.
        /// </summary>
        public int Delete(string tendtimeid)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                return iHTendtimeRules.Delete(tendtimeid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public int Delete(string tendtimeid, int? otherConnectionStringIndex)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                return iHTendtimeRules.Delete(tendtimeid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes using a whole entity. The facade does not read any field of it; the rules layer
        /// decides which record it names.
        /// </summary>
        public int Delete(HTendtimeData entity)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                return iHTendtimeRules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Forwards both the entity and otherConnectionStringIndex unchanged and returns the rules
        /// layer's int as is.
        /// </summary>
        public int Delete(HTendtimeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                return iHTendtimeRules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Delete(EntityList<HTendtimeData> list)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                iHTendtimeRules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Delete(EntityList<HTendtimeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                iHTendtimeRules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion Delete

        #region Save

        /// <summary>
        /// Every Save overload is void, so success is silent and failure arrives only as a
        /// LogonException.
        /// </summary>
        public void Save(HTendtimeData entity)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                iHTendtimeRules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Save(HTendtimeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                iHTendtimeRules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Saves a whole list in one call to the rules layer. Empty lists and null lists are passed
        /// on without a check here.
        /// </summary>
        public void Save(EntityList<HTendtimeData> list)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                iHTendtimeRules.Save(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Save(EntityList<HTendtimeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                iHTendtimeRules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion Save

        #region GetAll

        /// <summary>
        /// Returns the rules layer's EntityList reference directly, with no copy, filter or sort
        /// applied in this class.
        /// </summary>
        public EntityList<HTendtimeData> GetAll()
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                return iHTendtimeRules.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// With one argument, only this GetAll overload matches, so GetAll(null) binds here with a
        /// null index.
        /// </summary>
        public EntityList<HTendtimeData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                return iHTendtimeRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The Boolean first parameter is what separates this overload from the String/String form
        /// below. Both isOrderBy and context are forwarded untouched.
        /// </summary>
        public EntityList<HTendtimeData> GetAll(Boolean isOrderBy, String context)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                return iHTendtimeRules.GetAll(isOrderBy,context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<HTendtimeData> GetAll(Boolean isOrderBy, String context, int? otherConnectionStringIndex)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                return iHTendtimeRules.GetAll(isOrderBy,context,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// GetAll(null, null) binds here, since null cannot be converted to the non-nullable
        /// Boolean of the isOrderBy form.
        /// </summary>
        public EntityList<HTendtimeData> GetAll(String orderBy, String sqlText)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                return iHTendtimeRules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<HTendtimeData> GetAll(String orderBy, String sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                return iHTendtimeRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion GetAll

        #region Get

        /// <summary>
        /// whereClause is forwarded verbatim; this class adds no text to it and validates none of
        /// it.
        /// </summary>
        public EntityList<HTendtimeData> Get(string whereClause)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                return iHTendtimeRules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Two arguments with an int? second parameter select this overload. A bool second argument
        /// cannot match, because every Boolean overload of Get takes three or four arguments.
        /// </summary>
        public EntityList<HTendtimeData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                return iHTendtimeRules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<HTendtimeData> Get(String whereClause, Boolean isOrderBy, String context)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                return iHTendtimeRules.Get(whereClause, isOrderBy,context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Passes the filter, the ordering flag, the context string and the connection index
        /// through in the same order they were received.
        /// </summary>
        public EntityList<HTendtimeData> Get(String whereClause, Boolean isOrderBy, String context, int? otherConnectionStringIndex)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                return iHTendtimeRules.Get(whereClause, isOrderBy,context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<HTendtimeData> Get(String whereClause, String orderBy, String sqlText)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                return iHTendtimeRules.Get(whereClause,  orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Get("w", null, "s", 1) binds here rather than to the Boolean form above, because null
        /// has no conversion to Boolean.
        /// </summary>
        public EntityList<HTendtimeData> Get(String whereClause, String orderBy, String sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                return iHTendtimeRules.Get(whereClause,  orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion Get

        #region GetByPrimaryKey

        /// <summary>
        /// Returns the record the rules layer finds for tendtimeid. What comes back for an unknown
        /// key is decided by HTendtimeRules, since this method adds no check.
        /// </summary>
        public HTendtimeData GetByPrimaryKey(String tendtimeid)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                return iHTendtimeRules.GetByPrimaryKey(tendtimeid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public HTendtimeData GetByPrimaryKey(String tendtimeid, int? otherConnectionStringIndex)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                return iHTendtimeRules.GetByPrimaryKey(tendtimeid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// GetByPrimaryKey(id, null) is ambiguous between this String overload and the int? one
        /// above and fails to compile. Passing a typed variable, or a cast such as (int?)null,
        /// picks the intended overload.
        /// </summary>
        public HTendtimeData GetByPrimaryKey(String tendtimeid, String sqlText)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                return iHTendtimeRules.GetByPrimaryKey(tendtimeid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Forwards the key, sqlText and otherConnectionStringIndex unchanged to the four-argument
        /// rules method and returns its result as is.
        /// </summary>
        public HTendtimeData GetByPrimaryKey(String tendtimeid, String sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IHTendtimeRules iHTendtimeRules = new HTendtimeRules();
                return iHTendtimeRules.GetByPrimaryKey(tendtimeid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion GetByPrimaryKey
    }
}
