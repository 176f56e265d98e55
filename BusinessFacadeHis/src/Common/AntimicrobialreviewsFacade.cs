/*
 * Forwards insert, update, delete, save and query calls for AntimicrobialreviewsData records to a
 * new AntimicrobialreviewsRules object and hands back its result unchanged. Every method has the
 * same shape: it builds the rules object inside a try, makes one call, and rethrows any failure as
 * Sylatro.ExceptionManagement.LogonException with the original message and the original exception
 * as inner exception. Most operations come in pairs, one plain and one taking a nullable
 * connection string index that is passed through as given. The class keeps no fields, so calls
 * share no state and need no particular order.
 */
using System;
using System.Collections;
using SystemFramework.NewCommon;
using EntityData.His.Common;
using System.Data;
using IBusinessRules.His.Common;
using BusinessRules.His.Common;

namespace BusinessFacade.His.Common
{
    /// <summary>
    /// No method here calls any member of BusinessFacadeBase, so each result depends only on the
    /// arguments and on what the rules layer does with them.
    /// </summary>
    public class AntimicrobialreviewsFacade : BusinessFacadeBase
    {
        /// <summary>
        /// Returns the int from the rules layer's Insert without reading or checking it.
        /// </summary>
        public int Insert(AntimicrobialreviewsData entity)
        {
            try
            {
                // A new rules instance is built on every call and typed as the interface, so only
                // IAntimicrobialreviewsRules members are reachable here; nothing is reused between
                // calls.
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                return iAntimicrobialreviewsRules.Insert(entity);
            }
            catch (Exception exp)
            {
                // Any exception is wrapped again with the same message, even one that is already a
                // LogonException, so callers who need the original type or stack trace must read
                // InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Same as the plain Insert, except that otherConnectionStringIndex is passed on unchanged;
        /// what a null or a given number selects is decided in the rules layer.
        /// </summary>
        public int Insert(AntimicrobialreviewsData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                return iAntimicrobialreviewsRules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Sends the whole list to the rules layer in one call. It returns nothing, so a failure
        /// shows only as the wrapped exception and the caller gets no count of written entries.
        /// </summary>
        public void Insert(EntityList<AntimicrobialreviewsData> list)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                iAntimicrobialreviewsRules.Insert(list);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// List insert with the connection index forwarded unchanged; the error handling matches
        /// the single-entity overloads.
        /// </summary>
        public void Insert(EntityList<AntimicrobialreviewsData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                iAntimicrobialreviewsRules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Returns the int from the rules layer's Update as is; this method never inspects it.
        /// </summary>
        public int Update(AntimicrobialreviewsData entity)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                return iAntimicrobialreviewsRules.Update(entity);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Update with otherConnectionStringIndex forwarded as given.
        /// </summary>
        public int Update(AntimicrobialreviewsData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                return iAntimicrobialreviewsRules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Void list update: success is signalled only by the absence of an exception.
        /// </summary>
        public void Update(EntityList<AntimicrobialreviewsData> list)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                iAntimicrobialreviewsRules.Update(list);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// List update on the connection chosen by otherConnectionStringIndex, with that choice
        /// left to the rules layer.
        /// </summary>
        public void Update(EntityList<AntimicrobialreviewsData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                iAntimicrobialreviewsRules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Identifies the record by the same four values, in the same order, that GetByPrimaryKey
        /// takes, so a key used for a lookup can be passed straight here to delete that record.
        /// </summary>
        public int Delete(int currentinhosmark, string inhosid, string leechdomno, DateTime medicationtime)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                return iAntimicrobialreviewsRules.Delete(currentinhosmark, inhosid, leechdomno, medicationtime);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Key-based delete with the connection index appended as the fifth argument.
        /// </summary>
        public int Delete(int currentinhosmark, string inhosid, string leechdomno, DateTime medicationtime, int? otherConnectionStringIndex)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                return iAntimicrobialreviewsRules.Delete(currentinhosmark, inhosid, leechdomno, medicationtime, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Deletes using a whole entity instead of separate key values; which fields identify the
        /// row is decided in the rules layer.
        /// </summary>
        public int Delete(AntimicrobialreviewsData entity)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                return iAntimicrobialreviewsRules.Delete(entity);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Entity delete with otherConnectionStringIndex passed through unchanged.
        /// </summary>
        public int Delete(AntimicrobialreviewsData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                return iAntimicrobialreviewsRules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Deletes every entry of the list in one rules-layer call and returns nothing.
        /// </summary>
        public void Delete(EntityList<AntimicrobialreviewsData> list)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                iAntimicrobialreviewsRules.Delete(list);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// List delete with the connection index forwarded.
        /// </summary>
        public void Delete(EntityList<AntimicrobialreviewsData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                iAntimicrobialreviewsRules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Unlike Insert and Update, Save returns nothing, so callers get no count back. What Save
        /// writes is decided entirely in the rules layer.
        /// </summary>
        public void Save(AntimicrobialreviewsData entity)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                iAntimicrobialreviewsRules.Save(entity);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Save with otherConnectionStringIndex passed through as given.
        /// </summary>
        public void Save(AntimicrobialreviewsData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                iAntimicrobialreviewsRules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// List save in one call, with no return value.
        /// </summary>
        public void Save(EntityList<AntimicrobialreviewsData> list)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                iAntimicrobialreviewsRules.Save(list);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// List save with the connection index forwarded.
        /// </summary>
        public void Save(EntityList<AntimicrobialreviewsData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                iAntimicrobialreviewsRules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Returns the rules layer's EntityList as is; this method adds no filter or ordering of
        /// its own.
        /// </summary>
        public EntityList<AntimicrobialreviewsData> GetAll()
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                return iAntimicrobialreviewsRules.GetAll();
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// GetAll on the connection picked by otherConnectionStringIndex.
        /// </summary>
        public EntityList<AntimicrobialreviewsData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                return iAntimicrobialreviewsRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// isOrderBy and context go through unchanged. This overload and GetAll(string, string)
        /// differ only in the type of the first parameter, so GetAll(null, text) binds to the
        /// string version because null cannot convert to bool.
        /// </summary>
        public EntityList<AntimicrobialreviewsData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                return iAntimicrobialreviewsRules.GetAll(isOrderBy, context);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Same as the overload above, plus the connection index.
        /// </summary>
        public EntityList<AntimicrobialreviewsData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                return iAntimicrobialreviewsRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// orderBy and sqlText are forwarded as text, exactly as given; this facade neither checks
        /// nor rewrites them.
        /// </summary>
        public EntityList<AntimicrobialreviewsData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                return iAntimicrobialreviewsRules.GetAll(orderBy, sqlText);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// GetAll with order text, SQL text and connection index all passed through.
        /// </summary>
        public EntityList<AntimicrobialreviewsData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                return iAntimicrobialreviewsRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// The where clause text reaches the rules layer exactly as given; this facade does not
        /// check or change it.
        /// </summary>
        public EntityList<AntimicrobialreviewsData> Get(string whereClause)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                return iAntimicrobialreviewsRules.Get(whereClause);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Filtered query with otherConnectionStringIndex forwarded.
        /// </summary>
        public EntityList<AntimicrobialreviewsData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                return iAntimicrobialreviewsRules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// A null second argument cannot bind here, because null does not convert to bool; such a
        /// call goes to Get(string, string, string) instead.
        /// </summary>
        public EntityList<AntimicrobialreviewsData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                return iAntimicrobialreviewsRules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Filtered query with the ordering flag, the context and the connection index passed on.
        /// </summary>
        public EntityList<AntimicrobialreviewsData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                return iAntimicrobialreviewsRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Where clause, order text and SQL text are all forwarded unchanged to the rules layer.
        /// </summary>
        public EntityList<AntimicrobialreviewsData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                return iAntimicrobialreviewsRules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Same as above, plus the connection index.
        /// </summary>
        public EntityList<AntimicrobialreviewsData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                return iAntimicrobialreviewsRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Returns the single AntimicrobialreviewsData the rules layer finds for the four key
        /// values; what comes back when no row matches is decided there.
        /// </summary>
        public AntimicrobialreviewsData GetByPrimaryKey(int currentinhosmark, string inhosid, string leechdomno, DateTime medicationtime)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                return iAntimicrobialreviewsRules.GetByPrimaryKey(currentinhosmark, inhosid, leechdomno, medicationtime);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Key lookup with the connection index as the fifth argument.
        /// </summary>
        public AntimicrobialreviewsData GetByPrimaryKey(int currentinhosmark, string inhosid, string leechdomno, DateTime medicationtime, int? otherConnectionStringIndex)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                return iAntimicrobialreviewsRules.GetByPrimaryKey(currentinhosmark, inhosid, leechdomno, medicationtime, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// A call with five arguments whose last one is a bare null fits both this string overload
        /// and the int? overload above, with neither a better match, so it does not compile; cast
        /// the null to (string) or (int?) to pick one.
        /// </summary>
        public AntimicrobialreviewsData GetByPrimaryKey(int currentinhosmark, string inhosid, string leechdomno, DateTime medicationtime, string sqlText)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                return iAntimicrobialreviewsRules.GetByPrimaryKey(currentinhosmark, inhosid, leechdomno, medicationtime, sqlText);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Key lookup with both the SQL text and the connection index forwarded.
        /// </summary>
        public AntimicrobialreviewsData GetByPrimaryKey(int currentinhosmark, string inhosid, string leechdomno, DateTime medicationtime, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IAntimicrobialreviewsRules iAntimicrobialreviewsRules = new AntimicrobialreviewsRules();
                return iAntimicrobialreviewsRules.GetByPrimaryKey(currentinhosmark, inhosid, leechdomno, medicationtime, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Here the rules object is declared as the concrete AntimicrobialreviewsRules, so this
        /// call and the three methods after it bind to class members rather than interface members.
        /// Nothing here checks that startTime comes before endTime; the DataSet is returned
        /// untouched.
        /// </summary>
        public DataSet GetCombinationinInfo(DateTime startTime,DateTime endTime)
        {
            try
            {
                AntimicrobialreviewsRules rule = new AntimicrobialreviewsRules();
                return rule.GetCombinationinInfo(startTime, endTime);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Forwards the inhosid and TRUEEXECDATE pair unchanged and returns the rules layer's
        /// DataSet.
        /// </summary>
        public DataSet GetDrugList(string inhosid, DateTime TRUEEXECDATE) 
        {
            try
            {
                AntimicrobialreviewsRules rule = new AntimicrobialreviewsRules();
                return rule.GetDrugList(inhosid,TRUEEXECDATE);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Shares the name Insert with the entity overloads but takes an untyped ArrayList and
        /// returns a DataSet, not a count. A variable typed ArrayList binds here, while one typed
        /// as EntityList binds to the list overload.
        /// </summary>
        public DataSet Insert(ArrayList KeyValue)
        {
            try
            {
                AntimicrobialreviewsRules rule = new AntimicrobialreviewsRules();
                return rule.Insert(KeyValue);
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
        /// <summary>
        /// Takes no arguments; it returns the DataSet built by the rules layer, unchanged.
        /// </summary>
        public DataSet GetOfficeInfo()
        {
            try
            {
                AntimicrobialreviewsRules rule = new AntimicrobialreviewsRules();
                return rule.GetOfficeInfo();
            }
            catch (Exception exp)
            {
                throw new Sylatro.ExceptionManagement.LogonException(exp.Message, exp);
            }
        }
    }
}
