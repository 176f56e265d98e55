/*
 * Passes create, update, delete, save and query requests for EGrademedrectypeData records to the
 * rules layer, and adds only uniform exception wrapping. Each public method builds a new
 * EGrademedrectypeRules, holds it through the IEGrademedrectypeRules interface, forwards its
 * arguments unchanged and returns whatever that call returns. The class declares no fields, so
 * calls share no state here and can be made in any order. Any exception raised inside a method's
 * try block is rethrown as LogonException with the same message and the original as inner
 * exception. Most operations come as a pair, one of which takes an extra nullable int
 * otherConnectionStringIndex that is forwarded as given.
 */
using System;
using IBusinessRules.His.EMRPAD;
using EntityData.His.EMRPAD;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using BusinessRules.His.EMRPAD;

namespace BusinessFacade.His.EMRPAD
{
    /// <summary>
    /// Inherits from BusinessFacadeBase, but no method here uses a base member. Each method is a
    /// self-contained try/catch wrapper, so a new operation follows the same three steps: construct
    /// the rules object, forward the call, and wrap any failure.
    /// </summary>
    public class EGrademedrectypeFacade : BusinessFacadeBase
    {
        /// <summary>
        /// Returns the int produced by the rules-layer Insert without change; the facade does not
        /// look at or adjust that value, so its meaning is set by the rules class.
        /// </summary>
        public int Insert(EGrademedrectypeData entity)
        {
            try
            {
                // A fresh rules object is created on every call rather than kept in a field, so
                // nothing held by one rules instance carries over to the next facade call.
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.Insert(entity);
            }
            catch (Exception ex)
            {
                // Wrapping changes the exception type. A caller that wants to react to the
                // underlying error must inspect InnerException, because only the message text is
                // copied onto the new exception. The constructor call above sits inside the try,
                // so a failure there is wrapped the same way.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Same as the insert above, except that otherConnectionStringIndex is handed to the rules
        /// layer untouched, including when it is null; what a null or a given number selects is
        /// decided there.
        /// </summary>
        public int Insert(EGrademedrectypeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.Insert(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Batch form: the whole EntityList goes to the rules layer in a single call and nothing
        /// comes back. A caller learns of failure only through the LogonException, and whether
        /// earlier items stay inserted when a later one fails depends on the rules class.
        /// </summary>
        public void Insert(EntityList<EGrademedrectypeData> list)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                rulesClass.Insert(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Batch insert with the extra index; the list and the index both pass through as received.
        /// </summary>
        public void Insert(EntityList<EGrademedrectypeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                rulesClass.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns the rules-layer Update result as is; the facade makes no existence or change
        /// check on the entity before forwarding it.
        /// </summary>
        public int Update(EGrademedrectypeData entity)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.Update(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Index-taking form of the single-entity update; a null index is forwarded as null, not
        /// replaced by a default.
        /// </summary>
        public int Update(EGrademedrectypeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.Update(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Batch update with no return value, so per-item outcomes are not visible to the caller
        /// here.
        /// </summary>
        public void Update(EntityList<EGrademedrectypeData> list)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                rulesClass.Update(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Batch update with the extra index, forwarded unchanged.
        /// </summary>
        public void Update(EntityList<EGrademedrectypeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                rulesClass.Update(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据主键列表进行删除
        /// </summary>
        /// <returns>影响行数</returns>
        public int Delete(string gradeid, string medrecid)
        {
            try
            {
                // Deletes by the two key strings gradeid and medrecid. They are forwarded without
                // trimming or null checks, so values such as null or padded strings reach the
                // rules layer exactly as given.
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.Delete(gradeid, medrecid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #region DeleteByGradeId 初始化删除授权

        /// <summary>
        /// Unlike the other Delete overloads, this takes a single id and has no form without
        /// otherConnectionStringIndex, so callers must always pass a value or null.
        /// </summary>
        public int DeleteByGradeId(string gradeid, int? otherConnectionStringIndex)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.DeleteByGradeId(gradeid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        #endregion
        /// <summary>
        /// Two-key delete with the extra index; the argument order gradeid, medrecid, index is kept
        /// in the forwarded call.
        /// </summary>
        public int Delete(string gradeid, string medrecid, int? otherConnectionStringIndex)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.Delete(gradeid,medrecid,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Deletes by entity instead of separate key strings; which fields of the entity the rules
        /// layer uses to find the record is settled there, not here.
        /// </summary>
        public int Delete(EGrademedrectypeData entity)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();

                return rulesClass.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Entity delete with the extra index, returning the rules-layer int unchanged.
        /// </summary>
        public int Delete(EGrademedrectypeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();

                return rulesClass.Delete(entity,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch delete with no return value; an empty list is forwarded like any other, and what
        /// it does is up to the rules class.
        /// </summary>
        public void Delete(EntityList<EGrademedrectypeData> list)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();

                rulesClass.Delete(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Batch delete with the extra index, forwarded unchanged.
        /// </summary>
        public void Delete(EntityList<EGrademedrectypeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();

                rulesClass.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Save returns nothing here, unlike Insert and Update, so the caller gets no count back
        /// and detects failure only through the exception.
        /// </summary>
        public void Save(EGrademedrectypeData entity)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                rulesClass.Save(entity);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Single-entity save with the extra index passed straight through.
        /// </summary>
        public void Save(EGrademedrectypeData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                rulesClass.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Batch save; the list is forwarded as one argument, not looped over here, so any per-item
        /// handling happens in the rules layer.
        /// </summary>
        public void Save(EntityList<EGrademedrectypeData> list)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                rulesClass.Save(list);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Batch save with the extra index, forwarded unchanged.
        /// </summary>
        public void Save(EntityList<EGrademedrectypeData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                rulesClass.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Returns the EntityList built by the rules layer as is; whatever list, or null, comes
        /// back is passed to the caller without change.
        /// </summary>
        public EntityList<EGrademedrectypeData> GetAll()
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.GetAll();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Same full read, with the index forwarded to the rules layer.
        /// </summary>
        public EntityList<EGrademedrectypeData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// isOrderBy and context go to the rules layer as given; the facade attaches no meaning to
        /// context and does not check it for null or empty.
        /// </summary>
        public EntityList<EGrademedrectypeData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.GetAll(isOrderBy,context);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public EntityList<EGrademedrectypeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// orderBy and sqlText are plain strings forwarded without checking or change, so their
        /// content must already be in the form the rules layer expects.
        /// </summary>
        public EntityList<EGrademedrectypeData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Same as the overload above, with the index appended as the last forwarded argument.
        /// </summary>
        public EntityList<EGrademedrectypeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.GetAll(orderBy,sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// whereClause is passed on as one string, so building it correctly is the caller's job;
        /// nothing here alters or validates it.
        /// </summary>
        public EntityList<EGrademedrectypeData> Get(string whereClause)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.Get(whereClause);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Filtered read with the extra index, forwarded unchanged.
        /// </summary>
        public EntityList<EGrademedrectypeData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Combines a where clause with the isOrderBy and context options; all three are forwarded
        /// in the same order they were received.
        /// </summary>
        public EntityList<EGrademedrectypeData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.Get(whereClause, isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public EntityList<EGrademedrectypeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Three-string form: whereClause, orderBy and sqlText are all forwarded unchanged, keeping
        /// their positions.
        /// </summary>
        public EntityList<EGrademedrectypeData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public EntityList<EGrademedrectypeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据主键列表进行查询
        /// </summary>
        /// <returns>实体</returns>
        public EGrademedrectypeData GetByPrimaryKey(string gradeid, string medrecid)
        {
            // Looks up one record by both key strings and returns the entity from the rules layer
            // without change, including whatever it returns when no record matches.
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.GetByPrimaryKey(gradeid, medrecid);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Key lookup with the extra index; the two keys keep their order in the forwarded call.
        /// </summary>
        public EGrademedrectypeData GetByPrimaryKey(string gradeid, string medrecid, int? otherConnectionStringIndex)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.GetByPrimaryKey(gradeid, medrecid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据主键列表进行查询
        /// </summary>
        /// <param name="sqlText">sql语句</param>
        /// <returns>实体</returns>
        public EGrademedrectypeData GetByPrimaryKey(string gradeid, string medrecid, string sqlText)
        {
            // The extra sqlText goes to the rules layer alongside the two keys; how the rules
            // class combines them is settled there.
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.GetByPrimaryKey(gradeid, medrecid,sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// Key lookup with sqlText and the index, both forwarded as received.
        /// </summary>
        public EGrademedrectypeData GetByPrimaryKey(string gradeid, string medrecid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.GetByPrimaryKey(gradeid, medrecid,sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes one id and returns an EntityList, not the single entity GetByPrimaryKey gives; the
        /// parameter here is spelled gradeId, while the delete methods use gradeid.
        /// </summary>
        public EntityList<EGrademedrectypeData> GetByGradeId(string gradeId, int? otherConnectionStringIndex)
        {
            try
            {
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.GetByGradeId(gradeId, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 授权
        /// </summary>
        public int Allot(EntityList<EGrademedrectypeData> list,string gradeId, int? otherConnectionStringIndex)
        {
            try
            {
                // Allot sends both the list and gradeId to the rules layer in one call and returns
                // its int. The facade makes no check that links the list entries to gradeId.
                IEGrademedrectypeRules rulesClass = new EGrademedrectypeRules();
                return rulesClass.Allot(list, gradeId, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
