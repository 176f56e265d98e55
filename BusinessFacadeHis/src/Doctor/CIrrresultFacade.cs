/*
 * Exposes insert, update, delete, save and several kinds of read for CIrrresult records through
 * one public class. Every method builds a new CIrrresultRules, calls the method of the same name
 * with the same arguments, and hands back its result, if there is one. The class declares no
 * fields, so no state is shared between calls and no call order is required. Each overload that
 * ends in otherConnectionStringIndex passes that value through untouched. Any failure reaches the
 * caller as a LogonException that keeps the original message and carries the original exception as
 * its inner exception.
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
    ///CIrrresult
    ///</summary>
    public class CIrrresultFacade : BusinessFacadeBase
    {
        #region Insert

        /// <summary>
        /// Returns exactly the int that the rules layer's single-entity Insert gives back. The
        /// facade neither checks nor changes it, so its meaning is whatever CIrrresultRules
        /// defines.
        /// </summary>
        public int Insert(CIrrresultData entity)
        {
            try
            {
                // A new rules object is built on every call and dropped afterwards, so nothing
                // carries from one facade call to the next. The variable is typed as the
                // ICIrrresultRules interface, so only members declared there can be called through
                // it.
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                return iCIrrresultRules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Catching Exception wraps everything, including a LogonException already thrown
                // lower down. A caller that needs the original exception type must look at
                // InnerException, because only the message text is copied to the new exception.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Works like the one-argument Insert, but forwards otherConnectionStringIndex as given,
        /// null included. The facade adds no check on its value.
        /// </summary>
        public int Insert(CIrrresultData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                return iCIrrresultRules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The list overloads return void, so unlike the single-entity Insert no count reaches the
        /// caller. How an empty list or a partial failure is handled is left to the rules layer,
        /// and any exception still surfaces as a LogonException.
        /// </summary>
        public void Insert(EntityList<CIrrresultData> list)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                iCIrrresultRules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Combines the list form with a forwarded connection index; both arguments go through
        /// unchanged.
        /// </summary>
        public void Insert(EntityList<CIrrresultData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                iCIrrresultRules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion Insert

        #region Update

        /// <summary>
        /// Update mirrors Insert: the int from the rules layer is returned as is, the list forms
        /// return nothing, and the index overloads forward otherConnectionStringIndex unchanged.
        /// </summary>
        public int Update(CIrrresultData entity)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                return iCIrrresultRules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public int Update(CIrrresultData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                return iCIrrresultRules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Update(EntityList<CIrrresultData> list)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                iCIrrresultRules.Update(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Update(EntityList<CIrrresultData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                iCIrrresultRules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion Update

        #region Delete

        /// <summary>
        /// Deletes by key string. irrresultid is passed on without trimming or a null check, so an
        /// empty or null key reaches the rules layer as it is.
        /// </summary>
        public int Delete(string irrresultid)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                return iCIrrresultRules.Delete(irrresultid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public int Delete(string irrresultid, int? otherConnectionStringIndex)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                return iCIrrresultRules.Delete(irrresultid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes by entity instead of by key. Which fields of the entity select the row is
        /// decided by CIrrresultRules, not here.
        /// </summary>
        public int Delete(CIrrresultData entity)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                return iCIrrresultRules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public int Delete(CIrrresultData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                return iCIrrresultRules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Delete(EntityList<CIrrresultData> list)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                iCIrrresultRules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Delete(EntityList<CIrrresultData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                iCIrrresultRules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion Delete

        #region Save

        /// <summary>
        /// Save returns void in every overload, so a caller learns of a failure only through a
        /// LogonException, never through a return value.
        /// </summary>
        public void Save(CIrrresultData entity)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                iCIrrresultRules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Save(CIrrresultData entity, int? otherConnectionStringIndex)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                iCIrrresultRules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Save(EntityList<CIrrresultData> list)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                iCIrrresultRules.Save(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Save(EntityList<CIrrresultData> list, int? otherConnectionStringIndex)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                iCIrrresultRules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion Save

        #region GetAll

        /// <summary>
        /// GetAll takes no filter. The EntityList reference returned by the rules layer is handed
        /// straight back, so the caller gets that same list object.
        /// </summary>
        public EntityList<CIrrresultData> GetAll()
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                return iCIrrresultRules.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<CIrrresultData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                return iCIrrresultRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// These overloads are told apart by the type of the first argument: a Boolean picks this
        /// form, and a String picks the orderBy/sqlText form below. Both values go on unchanged.
        /// </summary>
        public EntityList<CIrrresultData> GetAll(Boolean isOrderBy, String context)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                return iCIrrresultRules.GetAll(isOrderBy,context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<CIrrresultData> GetAll(Boolean isOrderBy, String context, int? otherConnectionStringIndex)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                return iCIrrresultRules.GetAll(isOrderBy,context,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// For example, GetAll(null, "x") can only bind here, since null cannot convert to a
        /// non-nullable Boolean. GetAll(true, "x") binds to the isOrderBy form above.
        /// </summary>
        public EntityList<CIrrresultData> GetAll(String orderBy, String sqlText)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                return iCIrrresultRules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<CIrrresultData> GetAll(String orderBy, String sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                return iCIrrresultRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion GetAll

        #region Get

        /// <summary>
        /// whereClause is handed to the rules layer word for word. The facade builds, quotes and
        /// checks nothing, so its content and format must be whatever CIrrresultRules expects.
        /// </summary>
        public EntityList<CIrrresultData> Get(string whereClause)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                return iCIrrresultRules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<CIrrresultData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                return iCIrrresultRules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// With three arguments, the type of the second one decides the overload: Boolean selects
        /// this form, and String selects the orderBy/sqlText form.
        /// </summary>
        public EntityList<CIrrresultData> Get(String whereClause, Boolean isOrderBy, String context)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                return iCIrrresultRules.Get(whereClause, isOrderBy,context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<CIrrresultData> Get(String whereClause, Boolean isOrderBy, String context, int? otherConnectionStringIndex)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                return iCIrrresultRules.Get(whereClause, isOrderBy,context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// A call such as Get("w", null, "s") binds here, because null cannot become a Boolean.
        /// </summary>
        public EntityList<CIrrresultData> Get(String whereClause, String orderBy, String sqlText)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                return iCIrrresultRules.Get(whereClause,  orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<CIrrresultData> Get(String whereClause, String orderBy, String sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                return iCIrrresultRules.Get(whereClause,  orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion Get

        #region GetByPrimaryKey

        /// <summary>
        /// Returns whatever CIrrresultData the rules layer gives for the key. There is no check
        /// here for a missing row, so what a caller receives when no row matches is decided below
        /// this class.
        /// </summary>
        public CIrrresultData GetByPrimaryKey(String irrresultid)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                return iCIrrresultRules.GetByPrimaryKey(irrresultid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public CIrrresultData GetByPrimaryKey(String irrresultid, int? otherConnectionStringIndex)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                return iCIrrresultRules.GetByPrimaryKey(irrresultid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// A literal null as the second argument, as in GetByPrimaryKey(id, null), matches both
        /// this String overload and the int? overload above, so the call does not compile. A typed
        /// variable or a cast such as (String)null selects one of them.
        /// </summary>
        public CIrrresultData GetByPrimaryKey(String irrresultid, String sqlText)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                return iCIrrresultRules.GetByPrimaryKey(irrresultid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public CIrrresultData GetByPrimaryKey(String irrresultid, String sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICIrrresultRules iCIrrresultRules = new CIrrresultRules();
                return iCIrrresultRules.GetByPrimaryKey(irrresultid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        #endregion GetByPrimaryKey
    }
}
