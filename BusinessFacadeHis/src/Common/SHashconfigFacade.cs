/*
 * Exposes SHashconfig entities through insert, update, delete, save and query methods, each of
 * them a thin pass-through to SHashconfigRules. Every method creates a new rules object typed as
 * the ISHashconfigRules interface, calls the member of the same name with the same arguments, and
 * returns its result unchanged, so the facade holds no state and imposes no call order. Most
 * operations come in pairs: one without and one with an int? otherConnectionStringIndex, which is
 * forwarded without being read here. All failures are rethrown as LogonException with the original
 * message and with the original exception as InnerException.
 */
using System;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// Facade 层
    /// </summary>
    public class SHashconfigFacade : SystemFramework.NewCommon.BusinessFacadeBase
    {
        #region Insert
        /// <summary>
        /// Single-entity insert; the integer from the rules Insert is returned as is, and the
        /// facade gives it no meaning.
        /// </summary>
        public int Insert(EntityData.His.Common.SHashconfigData entity)
        {
            try
            {
                // Only ISHashconfigRules members are used through this variable, so replacing the
                // implementation means changing just this constructor expression in each method.
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                return business.Insert(entity);                
            }
            catch (Exception exp)
            {
                // Construction and call both sit inside the try, so either failure is wrapped, and
                // the first failure stays reachable as InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Same as the one-argument Insert but also forwards otherConnectionStringIndex; the int?
        /// type allows null, which is handed on as null.
        /// </summary>
        public int Insert(EntityData.His.Common.SHashconfigData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                return business.Insert(entity, otherConnectionStringIndex);                
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// The list insert returns nothing, unlike the single-entity form, so a caller gets no
        /// integer back; the EntityList is forwarded whole, whether or not it is empty.
        /// </summary>
        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.Common.SHashconfigData> list)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                business.Insert(list);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// List insert with a connection index; the list and the index go to the rules call in that
        /// order.
        /// </summary>
        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.Common.SHashconfigData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                business.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        #endregion


        #region Update


        /// <summary>
        /// Single-entity update that returns the rules integer unchanged.
        /// </summary>
        public int Update(EntityData.His.Common.SHashconfigData entity)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                return business.Update(entity);                
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Adds the connection index to the single-entity update; the facade does not validate its
        /// range.
        /// </summary>
        public int Update(EntityData.His.Common.SHashconfigData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                return business.Update(entity, otherConnectionStringIndex);                
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Updates a whole EntityList through a single rules call and returns nothing.
        /// </summary>
        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.Common.SHashconfigData> list)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                business.Update(list);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// List update with the connection index forwarded unchanged.
        /// </summary>
        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.Common.SHashconfigData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                business.Update(list, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        #endregion


        #region Delete

        /// <summary>
        /// Takes no argument and has no connection-index counterpart; it returns whatever integer
        /// the parameterless rules Delete returns.
        /// </summary>
        public int Delete()
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                return business.Delete();
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Deletes the given entity through the rules class; the entity is not inspected here.
        /// </summary>
        public int Delete(EntityData.His.Common.SHashconfigData entity)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                return business.Delete(entity);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Entity delete with the connection index; null and any integer value pass through alike.
        /// </summary>
        public int Delete(EntityData.His.Common.SHashconfigData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                return business.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Forwards the whole EntityList to a single rules Delete call.
        /// </summary>
        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.Common.SHashconfigData> list)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                business.Delete(list);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// List delete with the index handed to the rules call untouched.
        /// </summary>
        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.Common.SHashconfigData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                business.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        #endregion

    #region Save
        /// <summary>
        /// Save returns nothing in every overload, unlike the single-entity Insert, Update and
        /// Delete, so callers cannot read an integer result from it.
        /// </summary>
        public void Save(EntityData.His.Common.SHashconfigData entity)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                business.Save(entity);        
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Single-entity save plus the connection index.
        /// </summary>
        public void Save(EntityData.His.Common.SHashconfigData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                business.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Forwards the list to a single rules Save call.
        /// </summary>
        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.Common.SHashconfigData> list)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                business.Save(list);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// List save with the connection index, forwarded in the same position.
        /// </summary>
        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.Common.SHashconfigData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                business.Save(list, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        #endregion


    #region Get
        /// <summary>
        /// Returns the EntityList produced by the rules GetAll as is, without filtering it or
        /// building a new list here.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.SHashconfigData> GetAll()
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                return business.GetAll();                
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// This is the only one-argument GetAll, so a call of GetAll(null) binds here and forwards
        /// a null index.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.SHashconfigData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                return business.GetAll(otherConnectionStringIndex);                
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// The bool argument picks this overload over GetAll(string, string); both values are
        /// forwarded with no check, and how isOrderBy and context are used is decided in the rules
        /// class.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.SHashconfigData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                return business.GetAll(isOrderBy, context);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// The ordering flag, the context and the connection index are forwarded in declaration
        /// order.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.SHashconfigData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                return business.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// With two string arguments C# binds this overload rather than the bool form; sqlText goes
        /// to the rules call verbatim.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.SHashconfigData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                return business.GetAll(orderBy, sqlText);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Three-argument form with both strings and the connection index, passed on unchanged.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.SHashconfigData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                return business.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// The where clause is forwarded verbatim, null included.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.SHashconfigData> Get(string whereClause)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                return business.Get(whereClause);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Filtered query with a connection index; both arguments reach the rules Get untouched.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.SHashconfigData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                return business.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// A bool second argument selects this overload instead of Get(string, string, string).
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.SHashconfigData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                return business.Get(whereClause, isOrderBy, context);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }

        }

        /// <summary>
        /// The filter, the ordering flag, the context and the connection index are forwarded in
        /// that order.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.SHashconfigData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                return business.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }

        /// <summary>
        /// Three string arguments bind here; whereClause, orderBy and sqlText keep their positions,
        /// so swapping two of them at a call site compiles and is forwarded as written.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.SHashconfigData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                return business.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// The fullest Get: three strings and the connection index, all forwarded unchanged.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Common.SHashconfigData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                return business.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        
        /// <summary>
        /// Takes no key argument, so the entity returned is whatever the parameterless rules
        /// GetByPrimaryKey returns, passed back as is.
        /// </summary>
        public EntityData.His.Common.SHashconfigData GetByPrimaryKey()
        {
            try
            {
                IBusinessRules.His.Common.ISHashconfigRules business = new BusinessRules.His.His.Common.SHashconfigRules();
                return business.GetByPrimaryKey();
            }
            catch (Exception exp)
            {
                // As in the other methods, the caller sees LogonException and must read
                // InnerException for the underlying failure.
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        #endregion

    }
}
