/*
 * Exposes create, update, delete, save and query operations on YBCodeInfoData records by handing
 * every call to a fresh YBCodeInfoRules instance, reached through the IYBCodeInfoRules interface,
 * and returning its result unchanged. Each operation comes in a pair: one form without a
 * connection argument and one that also forwards a nullable otherConnectionStringIndex, whose
 * meaning, including for null, is settled by the rules layer. No fields are kept, so calls share
 * no state and need no particular order. Every failure, including one raised while constructing
 * the rules object, reaches the caller as a LogonException built from the original message and
 * exception.
 */
using System;

using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// Adds no members beyond the forwarding methods, so one instance can serve any sequence of
    /// calls because nothing carries over between them.
    /// </summary>
    public class YBCodeInfoFacade : SystemFramework.NewCommon.BusinessFacadeBase
    {
        /// <summary>
        /// 保存记录
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Insert(EntityData.His.Medicare.YBCodeInfoData entity)
        {
            try
            {
                // The variable is typed as IYBCodeInfoRules, so only interface members are used.
                // The concrete class is still named here, so swapping the implementation means
                // editing every method of this facade.
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                // The int from the rules layer is passed back unaltered; the facade does not check
                // it.
                return iBR.Insert(entity);

            }
            catch (Exception ex)
            {
                // Catching Exception covers every failure type, so a caller cannot tell failures
                // apart by the thrown type. It has to look at what LogonException keeps from its
                // second argument, the original exception.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same as the single-entity Insert, but the index is forwarded as given, null included;
        /// the facade never substitutes a default.
        /// </summary>
        public int Insert(EntityData.His.Medicare.YBCodeInfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                return iBR.Insert(entity, otherConnectionStringIndex);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The whole list goes to the rules layer in one call, and because the method is void the
        /// caller gets no row count back. If the rules layer fails partway, what was already
        /// written depends on that layer, not on this facade.
        /// </summary>
        public void Insert(EntityList<EntityData.His.Medicare.YBCodeInfoData> list)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules(); ;
                // The list is not checked for null or emptiness here; those cases are left to the
                // rules layer.
                iBR.Insert(list);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Combines the batch behaviour above with the forwarded connection index; both arguments
        /// reach the rules layer untouched.
        /// </summary>
        public void Insert(EntityList<EntityData.His.Medicare.YBCodeInfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules(); ;
                iBR.Insert(list, otherConnectionStringIndex);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Update(EntityData.His.Medicare.YBCodeInfoData entity)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                // As with Insert, the count is returned as is; a result of zero is not turned into
                // an exception here.
                return iBR.Update(entity);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Connection-index variant of the single-entity Update. Whether null behaves like the
        /// one-argument overload is decided by the rules layer.
        /// </summary>
        public int Update(EntityData.His.Medicare.YBCodeInfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                return iBR.Update(entity, otherConnectionStringIndex);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Void batch update: success means only that no exception escaped, since no count is
        /// returned.
        /// </summary>
        public void Update(EntityList<EntityData.His.Medicare.YBCodeInfoData> list)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                iBR.Update(list);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch update with the connection index forwarded; the list and index are handed over in
        /// the same call.
        /// </summary>
        public void Update(EntityList<EntityData.His.Medicare.YBCodeInfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                iBR.Update(list, otherConnectionStringIndex);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键删除记录
        /// </summary>
        /// <returns></returns>
        public int Delete(int medicaretype, string classcode, string code)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                // The three key parts are forwarded in the order medicaretype, classcode, code.
                // Swapping the two strings would still compile, so callers must keep this order.
                return iBR.Delete(medicaretype, classcode, code);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Key-based delete against the connection chosen by otherConnectionStringIndex; the int
        /// result comes straight from the rules layer.
        /// </summary>
        public int Delete(int medicaretype, string classcode, string code, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                return iBR.Delete(medicaretype, classcode, code, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Delete(EntityData.His.Medicare.YBCodeInfoData entity)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                // Deletes using an entity rather than separate key values; which of its fields
                // identify the row is decided by the rules layer.
                return iBR.Delete(entity);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Entity delete with the connection index passed through unchanged.
        /// </summary>
        public int Delete(EntityData.His.Medicare.YBCodeInfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                return iBR.Delete(entity, otherConnectionStringIndex);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Batch delete returns nothing, so callers wanting to confirm removals must query again,
        /// for example with GetByPrimaryKey.
        /// </summary>
        public void Delete(EntityList<EntityData.His.Medicare.YBCodeInfoData> list)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                iBR.Delete(list);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Same batch delete, forwarding the connection index together with the list.
        /// </summary>
        public void Delete(EntityList<EntityData.His.Medicare.YBCodeInfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                iBR.Delete(list, otherConnectionStringIndex);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存记录
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public void Save(EntityData.His.Medicare.YBCodeInfoData entity)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                // Save is void even for a single entity, unlike Insert and Update, so the caller
                // gets no affected-row count from it.
                iBR.Save(entity);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Single-entity save routed through the given connection index.
        /// </summary>
        public void Save(EntityData.His.Medicare.YBCodeInfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                iBR.Save(entity, otherConnectionStringIndex);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// List save in one rules call; nothing is filtered or reordered here.
        /// </summary>
        public void Save(EntityList<EntityData.His.Medicare.YBCodeInfoData> list)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                iBR.Save(list);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// List save with the connection index; as with every method here, a failure is rethrown as
        /// LogonException.
        /// </summary>
        public void Save(EntityList<EntityData.His.Medicare.YBCodeInfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                iBR.Save(list, otherConnectionStringIndex);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取所有记录
        /// </summary>
        /// <returns></returns>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> GetAll()
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                // The collection is returned exactly as the rules layer builds it; the facade does
                // not copy or sort it.
                return iBR.GetAll();

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// GetAll(null) binds to this overload, since it is the only one-argument GetAll; the null
        /// is forwarded to the rules layer.
        /// </summary>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                return iBR.GetAll(otherConnectionStringIndex);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// The flag and context string are forwarded as given; how they shape ordering is defined
        /// in the rules layer.
        /// </summary>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                return iBR.GetAll(isOrderBy, context);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Ordered form of GetAll with a connection index, with all three arguments forwarded in
        /// order.
        /// </summary>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                return iBR.GetAll(isOrderBy, context, otherConnectionStringIndex);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// Differs from the bool overload only in its first parameter type, so a string first
        /// argument selects this one and a bool selects the other.
        /// </summary>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                return iBR.GetAll(orderBy, sqlText);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// String-ordered GetAll with a connection index; the texts are not inspected or altered on
        /// the way through.
        /// </summary>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                return iBR.GetAll(orderBy, sqlText, otherConnectionStringIndex);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据条件获取所有记录
        /// </summary>
        /// <param name="whereClause"></param>
        /// <returns></returns>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> Get(string whereClause)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                // whereClause is passed on as raw text; this method adds nothing to it and
                // performs no checks on it.
                return iBR.Get(whereClause);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Filtered query against the connection picked by otherConnectionStringIndex, with both
        /// values forwarded unchanged.
        /// </summary>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                return iBR.Get(whereClause, otherConnectionStringIndex);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Filter plus the bool ordering form; the bool second parameter keeps this separate from
        /// the string-ordered overload below.
        /// </summary>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                return iBR.Get(whereClause, isOrderBy, context);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Four-argument filtered query; the bool in second position decides between this and the
        /// string-ordered four-argument form.
        /// </summary>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                return iBR.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// A string second argument selects this overload; whereClause, orderBy and sqlText reach
        /// the rules layer in that order.
        /// </summary>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                return iBR.Get(whereClause, orderBy, sqlText);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Most specific query form, forwarding all four arguments including the connection index.
        /// </summary>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                return iBR.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据主键查询记录
        /// </summary>
        /// <param name="medicaretype">医保类别</param>
        /// <param name="classcode">分类</param>
        /// <param name="code">医保编码</param>
        /// <returns></returns>
        public EntityData.His.Medicare.YBCodeInfoData GetByPrimaryKey(int medicaretype, string classcode, string code)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                // The result for a key with no matching row comes from the rules layer untouched;
                // the facade adds no not-found handling.
                return iBR.GetByPrimaryKey(medicaretype, classcode, code);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// A literal null as the fourth argument is ambiguous between this overload and the sqlText
        /// one below, because null converts to both int? and string. Cast it, as in (int?)null, to
        /// pick this one.
        /// </summary>
        public EntityData.His.Medicare.YBCodeInfoData GetByPrimaryKey(int medicaretype, string classcode, string code, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                return iBR.GetByPrimaryKey(medicaretype, classcode, code, otherConnectionStringIndex);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Takes a sqlText string in fourth position; to call it with null, write (string)null for
        /// the same reason.
        /// </summary>
        public EntityData.His.Medicare.YBCodeInfoData GetByPrimaryKey(int medicaretype, string classcode, string code, string sqlText)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                return iBR.GetByPrimaryKey(medicaretype, classcode, code, sqlText);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Full form, forwarding the key parts, sqlText and connection index; with five parameters
        /// it has no overload conflict.
        /// </summary>
        public EntityData.His.Medicare.YBCodeInfoData GetByPrimaryKey(int medicaretype, string classcode, string code, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IBusinessRules.His.Medicare.IYBCodeInfoRules iBR = new BusinessRules.His.Medicare.YBCodeInfoRules();
                return iBR.GetByPrimaryKey(medicaretype, classcode, code, sqlText, otherConnectionStringIndex);

            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }

}
