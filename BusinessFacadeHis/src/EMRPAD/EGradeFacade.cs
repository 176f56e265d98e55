/*
 * Gives callers one entry point for grading records held as EGradeData: insert, update, delete,
 * save, list and key lookups, plus one query by medrecId and phase. Every method builds a new
 * EGradeRules behind the IEGradeRules interface inside its own call, forwards its arguments
 * untouched and returns the rules result unchanged, so the facade keeps no state and needs no call
 * order. Every failure is rethrown as LogonException with the same message and the caught
 * exception as inner exception. Most operations come in pairs, one without and one with a nullable
 * connection-string index that is passed straight through.
 */
using System;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.EMRPAD;
using BusinessRules.His.EMRPAD;
using IBusinessRules.His.EMRPAD;

namespace BusinessFacade.His.EMRPAD
{
    /// <summary>
    /// No fields are declared, so concurrent calls on one instance share nothing held in this
    /// class.
    /// </summary>
    public class EGradeFacade : BusinessFacadeBase
    {
        #region Insert方法
        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <returns>返回新增的标识列</returns>
        public int Insert(EGradeData entity)
        {
            // The try also covers constructing EGradeRules, so a failure while creating the rules
            // object is wrapped the same way as a failure in the call itself.
            try
            {
                // Typing the variable as IEGradeRules means only interface members are called, so
                // changing the implementation touches just the construction in each method.
                IEGradeRules rlue = new EGradeRules();
                return rlue.Insert(entity);
            }
            catch(Exception e)
            {
                // Because any exception is wrapped with the original as InnerException, callers
                // can catch LogonException alone and still reach the underlying type and stack
                // trace.
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="otherConnectionStringIndex">数据库链接字符串的索引值</param>
        /// <returns>返回新增的标识列</returns>
        public int Insert(EGradeData entity, Nullable<int> otherConnectionStringIndex)
        {
            // otherConnectionStringIndex is handed on as it is, null included; what a given or
            // missing index selects is left entirely to the rules layer.
            try
            {
                IEGradeRules rlue = new EGradeRules();
                return rlue.Insert(entity, otherConnectionStringIndex);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 增加多条记录
        /// </summary>
        /// <param name="list">实体数据列表集</param>
        public void Insert(EntityList<EGradeData> list)
        {
            // A bare null argument to Insert cannot choose between this overload and the
            // single-entity one, so the compiler rejects it; a typed null or a typed variable is
            // needed.
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // The whole list goes to the rules layer in one call; how many rows are written,
                // and what an empty list does, is decided there.
                rlue.Insert(list);
            }
            catch(Exception e)
            {
               throw new LogonException(e.Message, e);
            }
        }
		
        /// <summary>
        /// 增加多条记录
        /// </summary>
        /// <param name="list">实体数据列表集</param>
        /// <param name="otherConnectionStringIndex">数据库链接字符串的索引值</param>
        public void Insert(EntityList<EGradeData> list, Nullable<int> otherConnectionStringIndex)
		{
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // The list and the index are both forwarded uninspected, exactly as in the
                // single-entity form with an index.
                rlue.Insert(list, otherConnectionStringIndex);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}
        #endregion

        #region Update方法
        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>影响的记录数</returns>
        public int Update(EGradeData entity)
        {
            // A count of zero from the rules layer is returned like any other count rather than
            // raised as an error, so callers must check it themselves.
            try
            {
                IEGradeRules rlue = new EGradeRules();
                return rlue.Update(entity);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="otherConnectionStringIndex">数据库链接字符串的索引值</param>
        /// <returns>影响的记录数</returns>
        public int Update(EGradeData entity, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // Same pass-through as the update above; only the connection index is added to the
                // forwarded arguments.
                return rlue.Update(entity, otherConnectionStringIndex);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新多条数据记录
        /// </summary>
        /// <param name="list">实体类列表集</param>
        public void Update(EntityList<EGradeData> list)
        {
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // List updates return nothing, so a caller cannot tell from this method how many
                // rows changed.
                rlue.Update(list);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新多条数据记录
        /// </summary>
        /// <param name="list">实体类列表集</param>
        /// <param name="otherConnectionStringIndex">数据库链接字符串的索引值</param>
        public void Update(EntityList<EGradeData> list, Nullable<int> otherConnectionStringIndex)
		{
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // The index rides along with the list; no per-item handling happens in the facade.
                rlue.Update(list, otherConnectionStringIndex);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}
        #endregion

        #region Delete方法
        /// <summary>
        /// 依据主键删除一条记录
        /// </summary>
        /// <param name="gradeid">主键</param>
        /// <returns>影响的记录数</returns>
        public int Delete(string gradeid)
        {
            // Delete(null) is ambiguous between this string-key overload and the EGradeData
            // overload, so the argument must be typed for the call to compile.
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // gradeid is forwarded without any check, so an empty or null key goes to the
                // rules layer as given.
                return rlue.Delete(gradeid);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依据主键删除一条记录
        /// </summary>
        /// <param name="gradeid">主键</param>
        /// <param name="otherConnectionStringIndex">数据库链接字符串的索引值</param>
        /// <returns>影响的记录数</returns>
        public int Delete(string gradeid, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // The row count is returned unchanged, as in the single-argument form.
                return rlue.Delete(gradeid, otherConnectionStringIndex);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依据主键删除一条记录
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <returns>影响的记录数</returns>
        public int Delete(EGradeData entity)
        {
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // The entity goes to the rules layer whole; the facade reads none of its fields.
                return rlue.Delete(entity);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依据主键删除一条记录
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="otherConnectionStringIndex">数据库链接字符串的索引值</param>
        /// <returns>影响的记录数</returns>
        public int Delete(EGradeData entity, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // Same as deleting by entity, with the connection index forwarded alongside.
                return rlue.Delete(entity, otherConnectionStringIndex);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 依据主键删除多条记录
        /// </summary>
        /// <param name="list">实体类列表集</param>
        public void Delete(EntityList<EGradeData> list)
        {
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // Nothing is returned for list deletes, so callers get no count of removed rows
                // from this method.
                rlue.Delete(list);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 依据主键删除多条记录
        /// </summary>
        /// <param name="list">实体类列表集</param>
        /// <param name="otherConnectionStringIndex">数据库链接字符串的索引值</param>
        public void Delete(EntityList<EGradeData> list, Nullable<int> otherConnectionStringIndex)
		{
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // The list and index pass through untouched.
                rlue.Delete(list, otherConnectionStringIndex);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}
        #endregion

        #region Save方法
        /// <summary>
		/// 保存一条记录,有则更新，无则插入
		/// </summary>
		/// <param name="entity">实体类</param>
        public void Save(EGradeData entity)
		{
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // Save returns nothing, so the caller cannot learn from it whether an insert or an
                // update took place.
                rlue.Save(entity);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}

        /// <summary>
        /// 保存一条记录,有则更新，无则插入
        /// </summary>
        /// <param name="entity">实体类</param>
        /// <param name="otherConnectionStringIndex">数据库链接字符串的索引值</param>
        public void Save(EGradeData entity, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // Forwards entity and index unchanged; the insert-or-update decision is made below
                // this layer.
                rlue.Save(entity, otherConnectionStringIndex);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 保存多条记录,有则更新，无则插入
        /// </summary>
        /// <param name="list">实体类列表集</param>
        public void Save(EntityList<EGradeData> list)
        {
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // The whole list is saved through one rules call.
                rlue.Save(list);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 保存多条记录,有则更新，无则插入
        /// </summary>
        /// <param name="list">实体类列表集</param>
        /// <param name="otherConnectionStringIndex">数据库链接字符串的索引值</param>
        public void Save(EntityList<EGradeData> list, Nullable<int> otherConnectionStringIndex)
		{
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // As the list save above, with the connection index forwarded as well.
                rlue.Save(list, otherConnectionStringIndex);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}
        #endregion

        #region GetAll方法
        /// <summary>
        /// 获取全部数据
        /// </summary>
        /// <returns>实体类列表集</returns>
        public EntityList<EGradeData> GetAll()
        {
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // No filter or ordering is passed, so the caller receives whatever list the rules
                // layer builds for the full set.
                return rlue.GetAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 获取全部数据
        /// </summary>
        public EntityList<EGradeData> GetGrade()
        {
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // This calls a separate rules method from GetAll, so its result need not match
                // GetAll despite the identical summary; there is no connection-index form of it.
                return rlue.GetGrade();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取全部数据
        /// </summary>
        /// <param name="otherConnectionStringIndex">数据库链接字符串的索引值</param>
        /// <returns>实体类列表集</returns>
        public EntityList<EGradeData> GetAll(Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // Only the index is added here; the result list is returned as the rules layer
                // gives it.
                return rlue.GetAll(otherConnectionStringIndex);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取全部数据
        /// </summary>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">需要排序的语句</param>
        /// <returns>实体类列表集</returns>
        public EntityList<EGradeData> GetAll(Boolean isOrderBy, string context)
        {
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // isOrderBy and context are forwarded as a pair; whether context is used when
                // isOrderBy is false is decided by the rules layer.
                return rlue.GetAll(isOrderBy, context);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
		
        /// <summary>
        /// 获取全部数据
        /// </summary>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">需要排序的语句</param>
        /// <param name="otherConnectionStringIndex">数据库链接字符串的索引值</param>
        /// <returns>实体类列表集</returns>
		public EntityList<EGradeData> GetAll(Boolean isOrderBy, string context, Nullable<int> otherConnectionStringIndex)
		{
		    try
            {
                IEGradeRules rlue = new EGradeRules();
                // Same pair of ordering arguments as above, plus the connection index.
                return rlue.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}

        /// <summary>
        /// 获取全部数据
        /// </summary>
        /// <param name="orderBy">排序字符串</param>
        /// <param name="sqlText">语句</param>
        /// <returns>实体类列表集</returns>
        public EntityList<EGradeData> GetAll(string orderBy, string sqlText)
        {
            // A call such as GetAll(null, text) binds here rather than to the Boolean overload,
            // because a Boolean parameter cannot take null.
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // orderBy and sqlText are strings passed on verbatim; nothing here checks or
                // escapes them, so any checking of their content has to happen before this call or
                // in the rules layer.
                return rlue.GetAll(orderBy, sqlText);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取全部数据
        /// </summary>
        /// <param name="orderBy">排序字符串</param>
        /// <param name="sqlText">语句</param>
        /// <param name="otherConnectionStringIndex">数据库链接字符串的索引值</param>
        /// <returns>实体类列表集</returns>
        public EntityList<EGradeData> GetAll(string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // The same verbatim forwarding as above, with the connection index appended.
                return rlue.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
		#endregion

        #region Get方法
        /// <summary>
        /// 获取实体类列表集
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <returns>实体类列表集</returns>
        public EntityList<EGradeData> Get(string whereClause)
        {
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // whereClause is forwarded verbatim, with no checking or escaping in this method;
                // an empty string is passed on like any other value.
                return rlue.Get(whereClause);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取实体类列表集
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="otherConnectionStringIndex">数据库链接字符串的索引值</param>
        /// <returns>实体类列表集</returns>
        public EntityList<EGradeData> Get(string whereClause, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // The condition and index travel together to the rules layer unchanged.
                return rlue.Get(whereClause, otherConnectionStringIndex);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取实体类列表集
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">需要排序的语句</param>
        /// <returns>实体类列表集</returns>
        public EntityList<EGradeData> Get(string whereClause, Boolean isOrderBy, string context)
        {
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // This overload takes a Boolean flag, so Get(where, true, text) binds here while
                // Get(where, "x", text) binds to the orderBy overload below.
                return rlue.Get(whereClause, isOrderBy, context);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
		
        /// <summary>
        /// 获取实体类列表集
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">需要排序的语句</param>
        /// <param name="otherConnectionStringIndex">数据库链接字符串的索引值</param>
        /// <returns>实体类列表集</returns>
		public EntityList<EGradeData> Get(string whereClause, Boolean isOrderBy, string context, Nullable<int> otherConnectionStringIndex)
		{
			try
            {
                IEGradeRules rlue = new EGradeRules();
                // Condition, ordering flag, ordering text and index all pass through untouched.
                return rlue.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
		}

        /// <summary>
        /// 获取实体类列表集
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="orderBy">排序字符串</param>
        /// <param name="sqlText">语句</param>
        /// <returns>实体类列表集</returns>
        public EntityList<EGradeData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // All three strings are forwarded verbatim, so their content is never examined by
                // the facade.
                return rlue.Get(whereClause, orderBy, sqlText);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取实体类列表集
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="orderBy">排序字符串</param>
        /// <param name="sqlText">语句</param>
        /// <param name="otherConnectionStringIndex">数据库链接字符串的索引值</param>
        /// <returns>实体类列表集</returns>
        public EntityList<EGradeData> Get(string whereClause, string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // Same forwarding as the three-string form, plus the connection index.
                return rlue.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region GetByPrimaryKey方法
        /// <summary>
        /// 获取一条数据
        /// </summary>
        /// <param name="gradeid">主键</param>
        /// <returns>实体类</returns>
        public EGradeData GetByPrimaryKey(string gradeid)
        {
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // Whatever the rules layer returns when no row matches the key reaches the caller
                // as is; the facade adds no null check.
                return rlue.GetByPrimaryKey(gradeid);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取一条数据
        /// </summary>
        /// <param name="gradeid">主键</param>
        /// <param name="otherConnectionStringIndex">数据库链接字符串的索引值</param>
        /// <returns>实体类</returns>
        public EGradeData GetByPrimaryKey(string gradeid, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // Key and index go to the rules layer unchanged.
                return rlue.GetByPrimaryKey(gradeid, otherConnectionStringIndex);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取一条数据
        /// </summary>
        /// <param name="gradeid">主键</param>
        /// <param name="sqlText">语句</param>
        /// <returns>实体类</returns>
        public EGradeData GetByPrimaryKey(string gradeid, string sqlText)
        {
            // GetByPrimaryKey(id, null) is ambiguous between this overload and the
            // connection-index one, because null fits both string and int?; cast the null to
            // choose one.
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // sqlText is forwarded verbatim, so its content is never checked here.
                return rlue.GetByPrimaryKey(gradeid, sqlText);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 获取一条数据
        /// </summary>
        /// <param name="gradeid">主键</param>
        /// <param name="sqlText">语句</param>
        /// <param name="otherConnectionStringIndex">数据库链接字符串的索引值</param>
        /// <returns>实体类</returns>
        public EGradeData GetByPrimaryKey(string gradeid, string sqlText, Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // Key, statement text and index all pass through without change.
                return rlue.GetByPrimaryKey(gradeid, sqlText, otherConnectionStringIndex);
            }
            catch(Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region 增加自定义方法部分
        /// <summary>
        /// 根据病人通行证号和病程阶段查询病例评级表
        /// </summary>
        /// <param name="medrecId">病人通行证号</param>
        /// <param name="phase">病程阶段：1首次2日常3结束</param>
        /// <param name="otherConnectionStringIndex">数据库链接字符串的索引值</param>
        /// <returns>病例评级表</returns>
        public EntityList<EGradeData> GetByMedrecIdAndPhase(string medrecId, string phase, Nullable<int> otherConnectionStringIndex)
        {
            // Only the form with a connection index exists for this query, so callers must always
            // supply that argument, possibly as null.
            try
            {
                IEGradeRules rlue = new EGradeRules();
                // medrecId and phase are strings forwarded unchecked, so a phase value outside the
                // documented codes still reaches the rules layer.
                return rlue.GetByMedrecIdAndPhase(medrecId, phase, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                // Failures of this query reach callers as LogonException, the same as every other
                // method in the class.
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
    }
}
