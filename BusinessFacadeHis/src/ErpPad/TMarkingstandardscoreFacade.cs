/*
 * Routes create, update, delete, save and read requests for TMarkingstandardscoreData records to
 * the business-rules layer. Each public method builds a fresh TMarkingstandardscoreRules object,
 * holds it through the ITMarkingstandardscoreRules interface, passes its arguments on unchanged
 * and returns whatever that call returns. No state is kept between calls, so the methods can be
 * called in any order and each stands alone. Any exception raised while creating the rules object
 * or running the call is rethrown as a Sylatro LogonException. That exception keeps the original
 * message and carries the original as its inner exception. Every operation comes in pairs, one
 * without and one with an int? otherConnectionStringIndex that is handed on as is.
 */
using System;
using SystemFramework.NewCommon;

namespace BusinessFacade.His.ErpPad
{
    /// <summary>
    /// Declares no fields, so an instance holds no data and can be shared or recreated freely; all
    /// work happens in the rules object each method creates for its own call. The construction line
    /// is repeated in every method rather than shared, so changing how the rules object is obtained
    /// means editing each method.
    /// </summary>
    public class TMarkingstandardscoreFacade : BusinessFacadeBase
    {
        #region 新增数据
        
        /// <summary>
        /// Passes a single entity to the rules layer's Insert and returns its int result untouched.
        /// The facade neither checks the entity for null nor interprets the number.
        /// </summary>
        public int Insert(EntityData.His.ErpPad.TMarkingstandardscoreData entity)
        {
            try
            {
                // The concrete rules class is created inside the try block, so a failure in its
                // constructor is caught and wrapped below, along with failures of the Insert call
                // itself.
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                return iTMarkingstandardscoreRules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Wrapping turns every exception type into LogonException, so a caller that wants
                // to catch a specific type, such as a database error, has to inspect
                // InnerException. Copying ex.Message keeps the outer message text identical to the
                // original.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Works like the single-entity Insert but also passes otherConnectionStringIndex. The
        /// facade adds no handling for a null index, so whatever null selects is decided entirely
        /// by the rules layer.
        /// </summary>
        public int Insert(EntityData.His.ErpPad.TMarkingstandardscoreData entity,int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                return iTMarkingstandardscoreRules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Hands the whole EntityList to the rules layer in one call instead of looping here.
        /// Because the method returns nothing, a caller learns of a failure only through the
        /// wrapped exception.
        /// </summary>
        public void Insert(EntityList<EntityData.His.ErpPad.TMarkingstandardscoreData> list)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                iTMarkingstandardscoreRules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Only one index is passed for the whole list, so this overload offers no way to send
        /// different entities in the same list to different connections.
        /// </summary>
        public void Insert(EntityList<EntityData.His.ErpPad.TMarkingstandardscoreData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                iTMarkingstandardscoreRules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #endregion 新增数据
        
        #region 修改数据
        
        /// <summary>
        /// Mirrors the single-entity Insert: one entity goes in, and the rules layer's int result
        /// comes back out with no change to either.
        /// </summary>
        public int Update(EntityData.His.ErpPad.TMarkingstandardscoreData entity)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                return iTMarkingstandardscoreRules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Passes the entity and the connection index to the rules layer in that order, both
        /// unchanged, and returns the int it gets back.
        /// </summary>
        public int Update(EntityData.His.ErpPad.TMarkingstandardscoreData entity,int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                return iTMarkingstandardscoreRules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Delegates the entire list in one call. An empty list is passed on as is, since no count
        /// check happens here.
        /// </summary>
        public void Update(EntityList<EntityData.His.ErpPad.TMarkingstandardscoreData> list)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                iTMarkingstandardscoreRules.Update(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The try/catch covers both construction and the call, so even an argument error raised by
        /// the rules layer comes back to the caller as a LogonException.
        /// </summary>
        public void Update(EntityList<EntityData.His.ErpPad.TMarkingstandardscoreData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                iTMarkingstandardscoreRules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #endregion 修改数据
        
        #region 删除数据
        
        /// <summary>
        /// Passes the two key strings positionally, standardid then stencilid. For example,
        /// Delete("S1", "T1") forwards "S1" as standardid and "T1" as stencilid. Both parameters
        /// are strings, so swapping them at a call site compiles without error but targets a
        /// different key.
        /// </summary>
        public int Delete(string standardid,string stencilid)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                return iTMarkingstandardscoreRules.Delete(standardid,stencilid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Appends the connection index as the third argument, after both key parts and in the same
        /// order.
        /// </summary>
        public int Delete(string standardid,string stencilid,int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                return iTMarkingstandardscoreRules.Delete(standardid,stencilid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The facade only passes the entity object on and returns the int it gets back. Which
        /// fields of the entity pick the row is decided by the rules layer.
        /// </summary>
        public int Delete(EntityData.His.ErpPad.TMarkingstandardscoreData entity)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                return iTMarkingstandardscoreRules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Passes both the entity and the connection index to the rules layer's Delete and returns
        /// its int result unchanged.
        /// </summary>
        public int Delete(EntityData.His.ErpPad.TMarkingstandardscoreData entity,int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                return iTMarkingstandardscoreRules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Deletes the whole list in a single delegated call. No result comes back, so this method
        /// gives the caller no count of affected records.
        /// </summary>
        public void Delete(EntityList<EntityData.His.ErpPad.TMarkingstandardscoreData> list)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                iTMarkingstandardscoreRules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Like every other method here, it creates its own rules instance, so nothing from an
        /// earlier call carries over into this one.
        /// </summary>
        public void Delete(EntityList<EntityData.His.ErpPad.TMarkingstandardscoreData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                iTMarkingstandardscoreRules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        #endregion 删除数据
        
        #region 保存数据
        
        /// <summary>
        /// Takes the same entity type as Insert and Update but returns void, so unlike those two it
        /// gives the caller no int result. What saving means for the record is left to the rules
        /// layer.
        /// </summary>
        public void Save(EntityData.His.ErpPad.TMarkingstandardscoreData entity)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                iTMarkingstandardscoreRules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Passes the entity and the connection index to the rules layer's Save, in that order.
        /// </summary>
        public void Save(EntityData.His.ErpPad.TMarkingstandardscoreData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                iTMarkingstandardscoreRules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Saves the whole list in one delegated call and returns nothing to the caller.
        /// </summary>
        public void Save(EntityList<EntityData.His.ErpPad.TMarkingstandardscoreData> list)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                iTMarkingstandardscoreRules.Save(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Passes the list together with one connection index for all of it; any failure reaches
        /// the caller only as a LogonException.
        /// </summary>
        public void Save(EntityList<EntityData.His.ErpPad.TMarkingstandardscoreData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                iTMarkingstandardscoreRules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #endregion 保存数据
        
        #region 查询所有数据
        
        /// <summary>
        /// Returns the list reference the rules layer produces, without copying or filtering it
        /// here. Changes the caller makes to that list therefore act on the same object the rules
        /// layer returned.
        /// </summary>
        public EntityList<EntityData.His.ErpPad.TMarkingstandardscoreData> GetAll()
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                return iTMarkingstandardscoreRules.GetAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Returns the rules layer's full list for the connection selected by
        /// otherConnectionStringIndex.
        /// </summary>
        public EntityList<EntityData.His.ErpPad.TMarkingstandardscoreData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                return iTMarkingstandardscoreRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Passes isOrderBy and context straight through. How context affects ordering is decided
        /// by the rules layer, not by this facade.
        /// </summary>
        public EntityList<EntityData.His.ErpPad.TMarkingstandardscoreData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                return iTMarkingstandardscoreRules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same as the ordered GetAll, with the connection index added as the last argument.
        /// </summary>
        public EntityList<EntityData.His.ErpPad.TMarkingstandardscoreData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                return iTMarkingstandardscoreRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// GetAll(bool, string) and GetAll(string, string) differ only in the first parameter's
        /// type. Passing a bool or a string there decides which rules overload runs; a null first
        /// argument can only match this string version.
        /// </summary>
        public EntityList<EntityData.His.ErpPad.TMarkingstandardscoreData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                return iTMarkingstandardscoreRules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Passes orderBy, sqlText and the connection index, in that order, to the matching rules
        /// overload.
        /// </summary>
        public EntityList<EntityData.His.ErpPad.TMarkingstandardscoreData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                return iTMarkingstandardscoreRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion 查询所有数据
        
        #region 根据条件查询所有数据
        
        /// <summary>
        /// Passes whereClause to the rules layer exactly as given; this facade neither alters nor
        /// inspects its text.
        /// </summary>
        public EntityList<EntityData.His.ErpPad.TMarkingstandardscoreData> Get(string whereClause)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                return iTMarkingstandardscoreRules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Passes whereClause first and the connection index second, matching the rules overload's
        /// order.
        /// </summary>
        public EntityList<EntityData.His.ErpPad.TMarkingstandardscoreData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                return iTMarkingstandardscoreRules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Forwards whereClause, isOrderBy and context in the same order the rules overload
        /// expects.
        /// </summary>
        public EntityList<EntityData.His.ErpPad.TMarkingstandardscoreData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                return iTMarkingstandardscoreRules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same as the previous overload with the connection index last, so four arguments reach
        /// the rules layer unchanged.
        /// </summary>
        public EntityList<EntityData.His.ErpPad.TMarkingstandardscoreData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                return iTMarkingstandardscoreRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// whereClause comes first in every Get overload, so the overloads are told apart only by
        /// the types of the parameters after it.
        /// </summary>
        public EntityList<EntityData.His.ErpPad.TMarkingstandardscoreData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                return iTMarkingstandardscoreRules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Passes all four arguments in order to the matching rules overload and returns its list.
        /// </summary>
        public EntityList<EntityData.His.ErpPad.TMarkingstandardscoreData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                return iTMarkingstandardscoreRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #endregion 根据条件查询所有数据
        
        #region 根据主键查询数据
                
        /// <summary>
        /// Looks up one record by its two key strings and returns whatever the rules layer returns.
        /// What comes back when no record matches is decided there, not in this facade.
        /// </summary>
        public EntityData.His.ErpPad.TMarkingstandardscoreData GetByPrimaryKey(string standardid,string stencilid)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                return iTMarkingstandardscoreRules.GetByPrimaryKey(standardid,stencilid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
                
        /// <summary>
        /// Passes both key parts and the connection index as the third argument.
        /// </summary>
        public EntityData.His.ErpPad.TMarkingstandardscoreData GetByPrimaryKey(string standardid,string stencilid, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                return iTMarkingstandardscoreRules.GetByPrimaryKey(standardid,stencilid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// The third argument's type picks between this overload and the int? one. A literal null
        /// in that position converts to both string and int?, so such a call is ambiguous and fails
        /// to compile.
        /// </summary>
        public EntityData.His.ErpPad.TMarkingstandardscoreData GetByPrimaryKey(string standardid,string stencilid, string sqlText)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                return iTMarkingstandardscoreRules.GetByPrimaryKey(standardid,stencilid, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Passes both key parts, sqlText and the connection index in that order, and returns the
        /// rules layer's single result unchanged.
        /// </summary>
        public EntityData.His.ErpPad.TMarkingstandardscoreData GetByPrimaryKey(string standardid,string stencilid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.ErpPad.ITMarkingstandardscoreRules iTMarkingstandardscoreRules = new BusinessRules.His.ErpPad.TMarkingstandardscoreRules();
                return iTMarkingstandardscoreRules.GetByPrimaryKey(standardid,stencilid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }        

        #endregion 根据主键查询数据

    }
}
