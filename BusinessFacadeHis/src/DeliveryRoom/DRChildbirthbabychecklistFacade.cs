/*
 * Exposes insert, update, delete, save and query calls for newborn general-examination records
 * (DRChildbirthbabychecklistData) by forwarding each one to a DRChildbirthbabychecklistRules
 * object. Every method builds a new rules instance inside its own try block, so no state is kept
 * between calls and calls can come in any order. Each overload that takes
 * otherConnectionStringIndex passes that value on unchanged, null included, and otherwise matches
 * the overload without it. Any exception from the rules layer is rethrown as a LogonException that
 * keeps the original message and holds the original exception as its inner exception.
 */
using EntityData.His.DeliveryRoom;
using IBusinessRules.His.DeliveryRoom;
using System;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using BusinessRules.His.DeliveryRoom;
using System.Data;
using System.Collections.Generic;

namespace BusinessFacade.His.DeliveryRoom
{
    /// <summary>
	/// 新生儿一般检查
	/// </summary>
    public class DRChildbirthbabychecklistFacade : BusinessFacadeBase
	{
        #region Add,Update,Del,Save and link
        /// <summary>
        /// The int from the rules layer is returned as it is; this facade neither checks the entity
        /// nor gives the number any meaning, so a null entity reaches the rules object untouched.
        /// </summary>
        public int Insert(DRChildbirthbabychecklistData entity)
        {
            try
            {
                // The local is typed as the interface, so only members declared on
                // IDRChildbirthbabychecklistRules can be called through it.
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.Insert(entity);
            }
            catch (Exception ex)
            {
                // Callers that want to react to a specific exception type must inspect
                // InnerException, because the outer type is always LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The nullable index goes to the rules layer's matching overload as it is; a null is
        /// passed through rather than replaced with a default here.
        /// </summary>
        public int Insert(DRChildbirthbabychecklistData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The whole list is handed over in one call rather than looped over here, and nothing is
        /// returned, so a caller learns of failure only through the LogonException.
        /// </summary>
        public void Insert(EntityList<DRChildbirthbabychecklistData> list)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                busDRChildbirthbabychecklist.Insert(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The list and the nullable index both go to the rules object in a single call, unchanged.
        /// </summary>
        public void Insert(EntityList<DRChildbirthbabychecklistData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                busDRChildbirthbabychecklist.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Works like Insert: the int from the rules layer is returned unchanged and the entity is
        /// not inspected here.
        /// </summary>
        public int Update(DRChildbirthbabychecklistData entity)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Single-entity update that also forwards the nullable index to the rules layer.
        /// </summary>
        public int Update(DRChildbirthbabychecklistData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// List update with no return value; any exception from the rules call surfaces as a
        /// LogonException.
        /// </summary>
        public void Update(EntityList<DRChildbirthbabychecklistData> list)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                busDRChildbirthbabychecklist.Update(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// List update that also forwards the nullable index.
        /// </summary>
        public void Update(EntityList<DRChildbirthbabychecklistData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                busDRChildbirthbabychecklist.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The checkid string goes to the rules layer with no trimming, empty check or null check
        /// in this facade.
        /// </summary>
        public int Delete(string checkid)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.Delete(checkid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Key-based delete that also forwards the nullable index unchanged.
        /// </summary>
        public int Delete(string checkid, int? otherConnectionStringIndex)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.Delete(checkid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes the whole entity instead of only checkid; this facade reads no field of it and
        /// passes it straight on.
        /// </summary>
        public int Delete(DRChildbirthbabychecklistData entity)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Entity-based delete that also forwards the nullable index.
        /// </summary>
        public int Delete(DRChildbirthbabychecklistData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// List delete in one rules call, with no return value.
        /// </summary>
        public void Delete(EntityList<DRChildbirthbabychecklistData> list)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                busDRChildbirthbabychecklist.Delete(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// List delete that also forwards the nullable index.
        /// </summary>
        public void Delete(EntityList<DRChildbirthbabychecklistData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                busDRChildbirthbabychecklist.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Unlike Insert and Update, Save returns nothing, so the caller sees only success or a
        /// LogonException.
        /// </summary>
        public void Save(DRChildbirthbabychecklistData entity)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                busDRChildbirthbabychecklist.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Single-entity save that also forwards the nullable index.
        /// </summary>
        public void Save(DRChildbirthbabychecklistData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                busDRChildbirthbabychecklist.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The list goes to the rules object's Save in one call.
        /// </summary>
        public void Save(EntityList<DRChildbirthbabychecklistData> list)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                busDRChildbirthbabychecklist.Save(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// List save that also forwards the nullable index.
        /// </summary>
        public void Save(EntityList<DRChildbirthbabychecklistData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                busDRChildbirthbabychecklist.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region GetAll List tables
        /// <summary>
        /// The EntityList from the rules layer is returned as it is; no filtering, sorting or
        /// copying happens here.
        /// </summary>
        public EntityList<DRChildbirthbabychecklistData> GetAll()
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Unfiltered read that also forwards the nullable index.
        /// </summary>
        public EntityList<DRChildbirthbabychecklistData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// isOrderBy and context travel together to the rules layer; this facade does not interpret
        /// either one.
        /// </summary>
        public EntityList<DRChildbirthbabychecklistData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same as the two-argument form, with the nullable index added as the last argument.
        /// </summary>
        public EntityList<DRChildbirthbabychecklistData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// orderBy and sqlText are forwarded verbatim with no checks, so their format is whatever
        /// the rules layer expects.
        /// </summary>
        public EntityList<DRChildbirthbabychecklistData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same as the orderBy/sqlText form, plus the nullable index.
        /// </summary>
        public EntityList<DRChildbirthbabychecklistData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// whereClause is passed on unchanged; how an empty or null clause is handled depends on
        /// the rules layer.
        /// </summary>
        public EntityList<DRChildbirthbabychecklistData> Get(string whereClause)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Filtered read that also forwards the nullable index.
        /// </summary>
        public EntityList<DRChildbirthbabychecklistData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// Combines the filter with the isOrderBy/context pair; all three go to the rules object in
        /// the same order.
        /// </summary>
        public EntityList<DRChildbirthbabychecklistData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same as the previous overload, with the nullable index added as the last argument.
        /// </summary>
        public EntityList<DRChildbirthbabychecklistData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Filter, orderBy and sqlText are forwarded in this order, which must match the rules
        /// overload's parameter order.
        /// </summary>
        public EntityList<DRChildbirthbabychecklistData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same as the previous overload, plus the nullable index.
        /// </summary>
        public EntityList<DRChildbirthbabychecklistData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        #endregion

        #region GetByPrimaryKey
        /// <summary>
        /// Returns a single entity instead of a list; what comes back when no row matches checkid
        /// is decided by the rules layer.
        /// </summary>
        public DRChildbirthbabychecklistData GetByPrimaryKey(string checkid)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.GetByPrimaryKey(checkid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Primary-key read that also forwards the nullable index.
        /// </summary>
        public DRChildbirthbabychecklistData GetByPrimaryKey(string checkid, int? otherConnectionStringIndex)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.GetByPrimaryKey(checkid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// sqlText goes along with checkid; this facade does not interpret it.
        /// </summary>
        public DRChildbirthbabychecklistData GetByPrimaryKey(string checkid, string sqlText)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.GetByPrimaryKey(checkid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Primary-key read with sqlText and the nullable index, in that order.
        /// </summary>
        public DRChildbirthbabychecklistData GetByPrimaryKey(string checkid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IDRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.GetByPrimaryKey(checkid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region Other Values
        /// <summary>
        /// Returns a plain DataTable instead of an EntityList; the where string is forwarded
        /// unchanged.
        /// </summary>
        public System.Data.DataTable GetDataTable(string where)
        {
            try
            {
                // Unlike every other method here, the local is typed as the concrete
                // DRChildbirthbabychecklistRules class rather than the interface.
                DRChildbirthbabychecklistRules busDRChildbirthbabychecklist = new DRChildbirthbabychecklistRules();
                return busDRChildbirthbabychecklist.GetDataTable(where);
            }
            catch (Exception ex)
            {
                // Failures follow the same path as the other methods and reach the caller as a
                // LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
