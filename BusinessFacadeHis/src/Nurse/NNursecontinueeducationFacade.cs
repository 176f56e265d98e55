/*
 * Exposes insert, update, delete, save and query operations on nurse continuing-education records
 * by handing each call to a new NNursecontinueeducationRules instance and returning its result
 * unchanged. The class has no fields, so no state is shared between calls and no call order is
 * required. Most operations come in pairs: one without and one with a nullable connection-string
 * index, which is passed straight through. Failures from the entity-based methods are rethrown as
 * LogonException. The five DataSet query methods instead rethrow a plain Exception. In both cases
 * the caught exception is passed along as the second argument.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using EntityData.His.Nurse;
using BusinessRules.His.Nurse;
using IBusinessRules.His.Nurse;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Nurse 
{
    /// <summary>
    /// NNursecontinueeducationFacade 的摘要说明。
    /// </summary>
    public class NNursecontinueeducationFacade : SystemFramework.NewCommon.BusinessFacadeBase
    {
        /// <summary>
        /// Inserts one entity and returns the int reported by the rules layer; this facade does not
        /// interpret or check the number.
        /// </summary>
        public int Insert(EntityData.His.Nurse.NNursecontinueeducationData entity)
        {
            try
            {
                // A fresh rules object is built on every call and typed through the
                // INNursecontinueeducationRules interface, so nothing survives between calls;
                // every interface-typed method below follows this same construct-then-delegate
                // pattern.
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.Insert(entity);
            }
            catch(Exception ex) 
            {
                // Any exception from building the rules object or from the call itself is rethrown
                // as LogonException, with the same message and the caught exception as the second
                // argument, so callers of these methods handle one exception type.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Same as the single-entity insert, but otherConnectionStringIndex is forwarded unchanged,
        /// null included; which connection a given index selects is decided inside the rules class,
        /// not here.
        /// </summary>
        public int Insert(EntityData.His.Nurse.NNursecontinueeducationData entity,int? otherConnectionStringIndex)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Batch insert of an EntityList. Unlike the single-entity overloads it returns nothing, so
        /// the caller gets no count back and learns of a failure only through the thrown exception.
        /// </summary>
        public void Insert(EntityList<EntityData.His.Nurse.NNursecontinueeducationData> list)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                rules.Insert(list);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Batch insert with the connection index forwarded as given; the list is handed over
        /// whole, with no null or empty check at this level.
        /// </summary>
        public void Insert(EntityList<EntityData.His.Nurse.NNursecontinueeducationData> list,int? otherConnectionStringIndex)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Updates one entity and returns the rules layer's int result as is.
        /// </summary>
        public int Update(EntityData.His.Nurse.NNursecontinueeducationData entity)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.Update(entity);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Index-carrying twin of the single-entity update; the nullable index is not inspected
        /// here.
        /// </summary>
        public int Update(EntityData.His.Nurse.NNursecontinueeducationData entity,int? otherConnectionStringIndex)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Batch update; as with batch insert, success is signalled only by the absence of an
        /// exception.
        /// </summary>
        public void Update(EntityList<EntityData.His.Nurse.NNursecontinueeducationData> list)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                rules.Update(list);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public void Update(EntityList<EntityData.His.Nurse.NNursecontinueeducationData> list,int? otherConnectionStringIndex)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                rules.Update(list, otherConnectionStringIndex);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Deletes by the continueeducationid key string alone, without needing a loaded entity;
        /// the string goes to the rules class as given, with no null or empty check here.
        /// </summary>
        public int Delete(string continueeducationid)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.Delete(continueeducationid);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Key-based delete with the connection index forwarded; the int result comes straight from
        /// the rules layer.
        /// </summary>
        public int Delete(string continueeducationid,int? otherConnectionStringIndex)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.Delete(continueeducationid, otherConnectionStringIndex);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Deletes by passing a whole entity instead of the key string; which fields identify the
        /// row is decided by the rules class.
        /// </summary>
        public int Delete(EntityData.His.Nurse.NNursecontinueeducationData entity)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.Delete(entity);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public int Delete(EntityData.His.Nurse.NNursecontinueeducationData entity,int? otherConnectionStringIndex)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Batch delete of an EntityList; returns nothing, so failures surface only as the wrapped
        /// exception.
        /// </summary>
        public void Delete(EntityList<EntityData.His.Nurse.NNursecontinueeducationData> list)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                rules.Delete(list);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Batch delete with the connection index forwarded unchanged.
        /// </summary>
        public void Delete(EntityList<EntityData.His.Nurse.NNursecontinueeducationData> list,int? otherConnectionStringIndex)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Save returns void even for a single entity, unlike Insert and Update; whether it inserts
        /// or updates is decided by the rules class.
        /// </summary>
        public void Save(EntityData.His.Nurse.NNursecontinueeducationData entity)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                rules.Save(entity);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Single-entity save with the connection index passed through.
        /// </summary>
        public void Save(EntityData.His.Nurse.NNursecontinueeducationData entity,int? otherConnectionStringIndex)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Batch save; the list goes to the rules class in one call.
        /// </summary>
        public void Save(EntityList<EntityData.His.Nurse.NNursecontinueeducationData> list)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                rules.Save(list);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Batch save with the connection index; it is the last write overload.
        /// </summary>
        public void Save(EntityList<EntityData.His.Nurse.NNursecontinueeducationData> list,int? otherConnectionStringIndex)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                rules.Save(list, otherConnectionStringIndex);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns a DataSet for codeno. Unlike the entity methods, the rules object here is typed
        /// as the concrete NNursecontinueeducationRules class, so this call binds to a member of
        /// that class rather than the interface.
        /// </summary>
        public DataSet GetDataFill(string codeno)
        {
            try
            {
                NNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.GetDataFill(codeno);
            }
            catch(Exception ex) 
            {
                // This DataSet group rethrows a plain Exception rather than LogonException, still
                // keeping the message and the caught exception as inner; a caller that catches
                // only LogonException will not catch these.
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Another codeno lookup returning a DataSet; like the rest of this group it has no
        /// connection-index overload.
        /// </summary>
        public DataSet GetID(string codeno)
        {
            try
            {
                NNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.GetID(codeno);
            }
            catch(Exception ex) 
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Looks up by the userid string, forwarded unchanged to the concrete rules class.
        /// </summary>
        public DataSet GetUserID(string userid)
        {
            try
            {
                NNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.GetUserID(userid);
            }
            catch(Exception ex) 
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// SysID is forwarded as given; the result DataSet is returned without change.
        /// </summary>
        public DataSet GetFill(string SysID)
        {
            try
            {
                NNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.GetFill(SysID);
            }
            catch(Exception ex) 
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes no arguments and returns whatever DataSet the rules layer builds.
        /// </summary>
        public DataSet GetData()
        {
            try
            {
                NNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.GetData();
            }
            catch(Exception ex) 
            {
                throw new Exception(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns every record as a typed EntityList through the interface, in contrast to the
        /// DataSet methods above.
        /// </summary>
        public EntityList<EntityData.His.Nurse.NNursecontinueeducationData> GetAll()
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.GetAll();
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Same full fetch, read through the connection chosen by the forwarded index.
        /// </summary>
        public EntityList<EntityData.His.Nurse.NNursecontinueeducationData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// isOrderBy and context are forwarded as a pair; how context is used, including when
        /// isOrderBy is false, is decided by the rules class.
        /// </summary>
        public EntityList<EntityData.His.Nurse.NNursecontinueeducationData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.GetAll(isOrderBy, context);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<EntityData.His.Nurse.NNursecontinueeducationData> GetAll(bool isOrderBy, string context,int? otherConnectionStringIndex)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// orderBy and sqlText strings are passed to the rules class exactly as received, with no
        /// checks here.
        /// </summary>
        public EntityList<EntityData.His.Nurse.NNursecontinueeducationData> GetAll(string orderBy,string sqlText)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.GetAll(orderBy, sqlText);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<EntityData.His.Nurse.NNursecontinueeducationData> GetAll(string orderBy,string sqlText,int? otherConnectionStringIndex)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Filters by whereClause, which is handed to the rules class verbatim.
        /// </summary>
        public EntityList<EntityData.His.Nurse.NNursecontinueeducationData> Get(string whereClause) 
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.Get(whereClause);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<EntityData.His.Nurse.NNursecontinueeducationData> Get(string whereClause,int? otherConnectionStringIndex) 
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// whereClause combined with the isOrderBy/context pair, all forwarded in the same order as
        /// received.
        /// </summary>
        public EntityList<EntityData.His.Nurse.NNursecontinueeducationData> Get(string whereClause,bool isOrderBy,string context) 
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<EntityData.His.Nurse.NNursecontinueeducationData> Get(string whereClause,bool isOrderBy,string context,int? otherConnectionStringIndex) 
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Three strings, whereClause, orderBy and sqlText, are forwarded positionally, so swapping
        /// arguments at the call site is not caught here.
        /// </summary>
        public EntityList<EntityData.His.Nurse.NNursecontinueeducationData> Get(string whereClause,string orderBy,string sqlText)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityList<EntityData.His.Nurse.NNursecontinueeducationData> Get(string whereClause,string orderBy,string sqlText,int? otherConnectionStringIndex)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns a single entity for the key; what comes back when no row matches is decided by
        /// the rules class.
        /// </summary>
        public EntityData.His.Nurse.NNursecontinueeducationData GetByPrimaryKey(string continueeducationid)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.GetByPrimaryKey(continueeducationid);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        public EntityData.His.Nurse.NNursecontinueeducationData GetByPrimaryKey(string continueeducationid,int? otherConnectionStringIndex)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.GetByPrimaryKey(continueeducationid, otherConnectionStringIndex);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Key lookup that also forwards a sqlText string alongside the key.
        /// </summary>
        public EntityData.His.Nurse.NNursecontinueeducationData GetByPrimaryKey(string continueeducationid,string sqlText)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.GetByPrimaryKey(continueeducationid, sqlText);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Most general key lookup, combining key, sqlText and connection index in one call.
        /// </summary>
        public EntityData.His.Nurse.NNursecontinueeducationData GetByPrimaryKey(string continueeducationid,string sqlText,int? otherConnectionStringIndex)
        {
            try
            {
                INNursecontinueeducationRules rules = new NNursecontinueeducationRules();
                return rules.GetByPrimaryKey(continueeducationid, sqlText, otherConnectionStringIndex);
            }
            catch(Exception ex) 
            {
                throw new LogonException(ex.Message, ex);
            }
        }

    }
}
