/*
 * Provides create, update, delete, save and query operations on EPadrecordLendData records, plus a
 * few report and listing calls, by forwarding each request to a rules object from the
 * BusinessRules layer. Every public method builds a fresh rules instance, makes one call with its
 * arguments unchanged, and returns that call's result as is. The facade therefore keeps no state
 * between calls and needs no particular call order. Most operations come in pairs: one overload
 * without a connection index, and one taking a nullable int otherConnectionStringIndex that is
 * handed straight to the rules layer. Any exception raised on the way is rethrown as a
 * LogonException carrying the original message, with the original exception as its inner
 * exception.
 */
#region

using System;
using SystemFramework.NewCommon;
using System.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.EMRPAD;
using IBusinessRules.His.EMRPAD;
using BusinessRules.His.EMRPAD;
using SystemFramework;

#endregion

namespace BusinessFacade.His.EMRPAD
{
    /// <summary>
    /// The class declares no fields, so one instance can serve any number of calls in a row.
    /// Callers reach the rules layer only through these thin wrappers, so any behaviour change
    /// belongs in the rules classes, not here.
    /// </summary>
    public class EPadrecordLendFacade : BusinessFacadeBase
    {
        /// <summary>
        /// Passes one entity to the rules layer's Insert and returns the int that call gives back.
        /// The facade does not inspect or validate the entity, so a null entity reaches the rules
        /// layer as is.
        /// </summary>
        public int Insert(EPadrecordLendData entity)
        {
            try
            {
                // Declared as the interface type, so the call below binds to IEPadrecordLendRules.
                // Only the construction on the next step ties the method to the concrete
                // EPadrecordLendRules class.
                IEPadrecordLendRules iEPadrecordLendRules;

                // A new rules object is created on every call, so nothing set on one call's rules
                // instance carries over to the next.
                iEPadrecordLendRules = new EPadrecordLendRules();
                return iEPadrecordLendRules.Insert(entity);
            }
            catch (Exception ex)
            {
                // The catch takes every exception type, so even a LogonException thrown below is
                // wrapped again inside a new one. Callers see LogonException in every failure
                // case, and the original exception and its stack trace are reachable only through
                // InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same as the entity Insert above, except that otherConnectionStringIndex is forwarded
        /// untouched. The signature allows null, and what a null or a given number selects is
        /// decided by the rules layer, not here.
        /// </summary>
        public int Insert(EPadrecordLendData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                return iEPadrecordLendRules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch form: the whole EntityList goes to the rules layer in one call, and nothing is
        /// returned, so the caller gets no count back. A failure partway through surfaces as a
        /// LogonException, and whether earlier items stay written depends on the rules layer.
        /// </summary>
        public void Insert(EntityList<EPadrecordLendData> list)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                iEPadrecordLendRules.Insert(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch insert with the connection index forwarded unchanged alongside the list. Like the
        /// batch form above, it returns nothing.
        /// </summary>
        public void Insert(EntityList<EPadrecordLendData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                iEPadrecordLendRules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns whatever int the rules layer's Update gives for the entity. The facade adds no
        /// meaning to the value, so check the rules layer before treating it as a row count.
        /// </summary>
        public int Update(EPadrecordLendData entity)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                return iEPadrecordLendRules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Entity update with the connection index passed through unchanged.
        /// </summary>
        public int Update(EPadrecordLendData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                return iEPadrecordLendRules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// List update in one rules call with no return value. Errors are wrapped the same way as
        /// in every other method.
        /// </summary>
        public void Update(EntityList<EPadrecordLendData> list)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                iEPadrecordLendRules.Update(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// List update with the connection index forwarded next to the list.
        /// </summary>
        public void Update(EntityList<EPadrecordLendData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                iEPadrecordLendRules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes by the three key parts in the order inhosid, inhostimes, lenddoctorid, the same
        /// order GetByPrimaryKey takes. Both ends of that order are strings, so swapping inhosid
        /// and lenddoctorid still compiles; keep the order when calling.
        /// </summary>
        public int Delete(string inhosid, int inhostimes, string lenddoctorid)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                return iEPadrecordLendRules.Delete(inhosid, inhostimes, lenddoctorid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Key-based delete with the connection index as a fourth argument after the key parts.
        /// </summary>
        public int Delete(string inhosid, int inhostimes, string lenddoctorid, int? otherConnectionStringIndex)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                return iEPadrecordLendRules.Delete(inhosid, inhostimes, lenddoctorid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Delete by a whole entity; which of its fields identify the row is decided by the rules
        /// layer.
        /// </summary>
        public int Delete(EPadrecordLendData entity)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                return iEPadrecordLendRules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public int Delete(EPadrecordLendData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                return iEPadrecordLendRules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Deletes a whole list in one rules call and reports nothing back.
        /// </summary>
        public void Delete(EntityList<EPadrecordLendData> list)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                iEPadrecordLendRules.Delete(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Delete(EntityList<EPadrecordLendData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                iEPadrecordLendRules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Save returns nothing in any overload. Whether the rules layer inserts or updates a given
        /// entity is not decided in this facade.
        /// </summary>
        public void Save(EPadrecordLendData entity)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                iEPadrecordLendRules.Save(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Save(EPadrecordLendData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                iEPadrecordLendRules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Saves the whole list in one rules call.
        /// </summary>
        public void Save(EntityList<EPadrecordLendData> list)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                iEPadrecordLendRules.Save(list);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public void Save(EntityList<EPadrecordLendData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                iEPadrecordLendRules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the rules layer's list object directly, without filtering or reordering it here.
        /// </summary>
        public EntityList<EPadrecordLendData> GetAll()
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                return iEPadrecordLendRules.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<EPadrecordLendData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                return iEPadrecordLendRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Overload resolution picks this version when the first argument is a bool, and the
        /// version taking a String orderBy when it is a string. For example, GetAll(true, x) lands
        /// here and GetAll("col", x) lands below. How isOrderBy changes the use of context is set
        /// in the rules layer.
        /// </summary>
        public EntityList<EPadrecordLendData> GetAll(bool isOrderBy, String context)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                return iEPadrecordLendRules.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<EPadrecordLendData> GetAll(bool isOrderBy, String context, int? otherConnectionStringIndex)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                return iEPadrecordLendRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// orderBy and sqlText are both strings, so their order in the call matters and is not
        /// checked by the compiler.
        /// </summary>
        public EntityList<EPadrecordLendData> GetAll(String orderBy, string sqlText)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                return iEPadrecordLendRules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<EPadrecordLendData> GetAll(String orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                return iEPadrecordLendRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// whereClause is forwarded exactly as the caller built it; the facade does not check or
        /// change the text.
        /// </summary>
        public EntityList<EPadrecordLendData> Get(string whereClause)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                return iEPadrecordLendRules.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<EPadrecordLendData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                return iEPadrecordLendRules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Combines a where clause with the isOrderBy and context pair, all forwarded in the same
        /// order.
        /// </summary>
        public EntityList<EPadrecordLendData> Get(string whereClause, bool isOrderBy, String context)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                return iEPadrecordLendRules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<EPadrecordLendData> Get(string whereClause, bool isOrderBy, String context, int? otherConnectionStringIndex)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                return iEPadrecordLendRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Three strings in a row, so a mix-up between whereClause, orderBy and sqlText compiles
        /// silently; keep the order when calling.
        /// </summary>
        public EntityList<EPadrecordLendData> Get(string whereClause, String orderBy, string sqlText)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                return iEPadrecordLendRules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<EPadrecordLendData> Get(string whereClause, String orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                return iEPadrecordLendRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns a single EPadrecordLendData for the three-part key. What comes back when no row
        /// matches is decided by the rules layer, so check the result before using it.
        /// </summary>
        public EPadrecordLendData GetByPrimaryKey(string inhosid, int inhostimes, string lenddoctorid)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;
                iEPadrecordLendRules = new EPadrecordLendRules();

                return iEPadrecordLendRules.GetByPrimaryKey(inhosid, inhostimes, lenddoctorid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EPadrecordLendData GetByPrimaryKey(string inhosid, int inhostimes, string lenddoctorid, int? otherConnectionStringIndex)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;
                iEPadrecordLendRules = new EPadrecordLendRules();

                return iEPadrecordLendRules.GetByPrimaryKey(inhosid, inhostimes, lenddoctorid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// A string fourth argument selects this sqlText version, while an int selects the
        /// connection-index version above. A bare null fourth argument is ambiguous between String
        /// and int? and will not compile unless cast.
        /// </summary>
        public EPadrecordLendData GetByPrimaryKey(string inhosid, int inhostimes, string lenddoctorid, String sqlText)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;
                iEPadrecordLendRules = new EPadrecordLendRules();

                return iEPadrecordLendRules.GetByPrimaryKey(inhosid, inhostimes, lenddoctorid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EPadrecordLendData GetByPrimaryKey(string inhosid, int inhostimes, string lenddoctorid, String sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;
                iEPadrecordLendRules = new EPadrecordLendRules();

                return iEPadrecordLendRules.GetByPrimaryKey(inhosid, inhostimes, lenddoctorid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Takes no filter besides the connection index. Which records are removed is decided
        /// wholly in the rules layer, and nothing is returned to say how many were removed.
        /// </summary>
        public void DeleteLowOverTimes(int? otherConnectionStringIndex)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                iEPadrecordLendRules.DeleteLowOverTimes(otherConnectionStringIndex);

            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// state is an int passed through unchanged; its allowed values and meaning are set by the
        /// rules layer. This method exists only with the connection-index parameter.
        /// </summary>
        public EntityList<EPadrecordLendData> GetLends(string doctorid, int state, int? otherConnectionStringIndex)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                return iEPadrecordLendRules.GetLends(doctorid, state, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Sends the whole list to the rules layer's Audit in one call and returns nothing. Like
        /// GetLends, it has no overload without the connection index.
        /// </summary>
        public void Audit(EntityList<EPadrecordLendData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEPadrecordLendRules iEPadrecordLendRules;

                iEPadrecordLendRules = new EPadrecordLendRules();
                iEPadrecordLendRules.Audit(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 电子病历医师归还情况统计
        /// </summary>
        /// <param name="officeID">科室ID</param>
        /// <param name="startTime">起始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns></returns>
        public DataSet EpadBackReport(string officeID, DateTime startTime , DateTime endTime)
        {
            try
            {
                // This report goes to a different class, EPadRecordLendRules in the
                // BusinessRules.His.ErpPad namespace, not the EMRPAD rules class the other methods
                // use. startTime and endTime are passed as given, with no ordering check here.
                BusinessRules.His.ErpPad.EPadRecordLendRules r = new BusinessRules.His.ErpPad.EPadRecordLendRules ();
              return  r.EpadBackReport(officeID, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
           

        }


        /// <summary>
        /// 获取不同状态的电子病历
        /// </summary>
        /// <param name="WORKKIND">工作组ID</param>
        /// <returns></returns>
        public DataSet GetLendsOffices(string WORKKIND)
        {
            try
            {
                // Uses the concrete EMRPAD rules class directly instead of an interface variable,
                // and offers no connection-index overload, so no index can be passed from here.
                BusinessRules.His.EMRPAD.EPadrecordLendRules rules = new BusinessRules.His.EMRPAD.EPadrecordLendRules();
                return rules.GetLendsOffices(WORKKIND);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        public EntityList<EPadrecordLendData> GetLendsAll(string officeid, int state)
        {
            try
            {
                // Same concrete-class call style as GetLendsOffices, but it returns an EntityList
                // of entities rather than a DataSet. officeid and state are forwarded unchanged.
                BusinessRules.His.EMRPAD.EPadrecordLendRules rules = new BusinessRules.His.EMRPAD.EPadrecordLendRules();
                return rules.GetLendsAll(officeid, state);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


    }
}
