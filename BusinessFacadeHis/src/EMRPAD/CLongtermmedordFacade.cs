/*
 * Exposes CLongtermmedordRules operations on CLongtermmedordData entities and on EntityList
 * collections of them. These cover single and batch insert, update, delete and save, plus queries
 * for all rows, rows matching a where clause, rows for one inhosid, or a single row by its
 * four-part key. Every operation except GetByInhosid comes in a pair: one forwards to the rules
 * overload without a connection index, and the other passes otherConnectionStringIndex through
 * unchanged, so connection choice is decided entirely in the rules layer. Each method creates a
 * CLongtermmedordRules, holds it only as ICLongtermmedordRules, makes one call and drops it, so no
 * state carries between calls. Any exception is rethrown as a LogonException that keeps the
 * original message and wraps the original exception.
 */
using System;
using EntityData.His.EMRPAD;
using BusinessRules.His.EMRPAD;
using IBusinessRules.His.EMRPAD;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;


namespace BusinessFacade.His.EMRPAD
{
    /// <summary>
    /// CLongtermmedordFacade 的摘要说明
    /// </summary>
    public class CLongtermmedordFacade : BusinessFacadeBase
    {

        /// <summary>
        /// 插入记录
        /// </summary>
        /// <param name="entity">EntityBase对象</param>
        /// <returns>Success int 成功 -1失败</returns>
        public int Insert(EntityData.His.EMRPAD.CLongtermmedordData entity)
        {
            try
            {
                // Because the variable is typed as ICLongtermmedordRules, only members declared on
                // that interface are callable here. Every method in this class therefore relies on
                // the interface exposing the exact signature it forwards to.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                // The int is returned as the rules layer produced it. This facade does not turn a
                // negative result into an exception, so callers must check the value themselves.
                return rules.Insert(entity);
            }
            catch (Exception e)
            {
                // The new exception's message is copied from e.Message. The exception type, stack
                // trace and any further detail remain reachable only through the inner exception.
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 插入记录
        /// </summary>
        /// <param name="entity">EntityBase对象</param>
        /// <returns>Success int 成功 -1失败</returns>
        public int Insert(EntityData.His.EMRPAD.CLongtermmedordData entity, int? otherConnectionStringIndex)
        {
            // otherConnectionStringIndex is nullable, and a null is forwarded as null rather than
            // replaced with a default. What null selects is therefore decided by the rules
            // overload.
            try
            {
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 一次插入实体集合到数据库
        /// </summary>
        /// <param name="list">实体集合</param>
        public void Insert(EntityList<EntityData.His.EMRPAD.CLongtermmedordData> list)
        {
            try
            {
                // The batch overloads return void, so unlike the single-entity Insert there is no
                // result code to check. A failure surfaces only as the wrapped exception.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                rules.Insert(list);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 一次插入实体集合到数据库
        /// </summary>
        /// <param name="list">实体集合</param>
        public void Insert(EntityList<EntityData.His.EMRPAD.CLongtermmedordData> list, int? otherConnectionStringIndex)
        {
            try
            {
                // The whole list goes to the rules layer in one call. Whether the batch is written
                // as a single unit is determined there, not in this facade.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="entity">EntityBase对象</param>
        /// <returns>Success int -大于等于0成功 -1失败</returns>
        public int Update(EntityData.His.EMRPAD.CLongtermmedordData entity)
        {
            try
            {
                // As with Insert, the result code is returned without being checked here. The
                // entity is passed by reference type, and this facade neither reads nor changes
                // its fields.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                return rules.Update(entity);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="entity">EntityBase对象</param>
        /// <returns>Success int -大于等于0成功 -1失败</returns>
        public int Update(EntityData.His.EMRPAD.CLongtermmedordData entity, int? otherConnectionStringIndex)
        {
            try
            {
                // Same as the single-entity Update, except that the connection index is forwarded,
                // nullable and untouched.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 一次更新实体集合到数据库
        /// </summary>
        /// <param name="list">实体集合</param>
        public void Update(EntityList<EntityData.His.EMRPAD.CLongtermmedordData> list)
        {
            try
            {
                // No count comes back for a list update, so callers cannot tell from this method
                // how many entities the rules layer actually wrote.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                rules.Update(list);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 一次更新实体集合到数据库
        /// </summary>
        /// <param name="list">实体集合</param>
        public void Update(EntityList<EntityData.His.EMRPAD.CLongtermmedordData> list, int? otherConnectionStringIndex)
        {
            try
            {
                // The list and the index are passed together in one rules call. The facade does
                // not split the list or iterate over it.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                rules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除记录(根据主键)
        /// </summary>
        /// <returns>Success int -大于等于0成功 -1失败</returns>
        public int Delete(int childno, int currentinhosmark, string inhosid, int parentno)
        {
            try
            {
                // The key parts are positional in the order childno, currentinhosmark, inhosid,
                // parentno, which differs from the inhosid-first order used in other facades.
                // Three of them are ints, so swapping childno and parentno compiles but addresses
                // a different row.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                return rules.Delete(childno, currentinhosmark, inhosid, parentno);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除记录(根据主键)
        /// </summary>
        /// <returns>Success int -大于等于0成功 -1失败</returns>
        public int Delete(int childno, int currentinhosmark, string inhosid, int parentno, int? otherConnectionStringIndex)
        {
            try
            {
                // Same key order as the overload above, with the connection index appended as a
                // fifth argument.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                return rules.Delete(childno, currentinhosmark, inhosid, parentno, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="entity">EntityBase对象</param>
        /// <returns>Success int -大于等于0成功 -1失败</returns>
        public int Delete(EntityData.His.EMRPAD.CLongtermmedordData entity)
        {
            try
            {
                // Deleting by entity leaves it to the rules layer to take the key values from the
                // object. The entity itself is not altered by this facade.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                return rules.Delete(entity);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="entity">EntityBase对象</param>
        /// <returns>Success int -大于等于0成功 -1失败</returns>
        public int Delete(EntityData.His.EMRPAD.CLongtermmedordData entity, int? otherConnectionStringIndex)
        {
            try
            {
                // Same as the entity delete above. The nullable index is appended and forwarded
                // without inspection.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 一次删除实体集合到数据库
        /// </summary>
        /// <param name="list">实体集合</param>
        public void Delete(EntityList<EntityData.His.EMRPAD.CLongtermmedordData> list)
        {
            try
            {
                // Nothing is returned for a batch delete, so success is known only from the
                // absence of an exception.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                rules.Delete(list);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 一次删除实体集合到数据库
        /// </summary>
        /// <param name="list">实体集合</param>
        public void Delete(EntityList<EntityData.His.EMRPAD.CLongtermmedordData> list, int? otherConnectionStringIndex)
        {
            try
            {
                // The list is forwarded whole along with the index. Any per-entity handling
                // happens inside the rules layer.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 保存记录,根据情况判断执行插入或更新
		/// </summary>
        /// <param name="entity">EntityBase对象</param>
        public void Save(EntityData.His.EMRPAD.CLongtermmedordData entity)
        {
            try
            {
                // The choice between insert and update is made entirely in the rules layer. This
                // method returns nothing, so a caller cannot tell from here which one happened.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                rules.Save(entity);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
		
        /// <summary>
        /// 保存记录,根据情况判断执行插入或更新
		/// </summary>
        /// <param name="entity">EntityBase对象</param>
        public void Save(EntityData.His.EMRPAD.CLongtermmedordData entity, int? otherConnectionStringIndex)
        {
            try
            {
                // Same as the single-entity Save, with the connection index forwarded unchanged.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 一次保存实体集合到数据库
        /// </summary>
        /// <param name="list">实体集合</param>
        public void Save(EntityList<EntityData.His.EMRPAD.CLongtermmedordData> list)
        {
            try
            {
                // Each entity in the list may be inserted or updated as the rules layer decides.
                // The facade makes one call for the whole list.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                rules.Save(list);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 一次保存实体集合到数据库
        /// </summary>
        /// <param name="list">实体集合</param>
        public void Save(EntityList<EntityData.His.EMRPAD.CLongtermmedordData> list, int? otherConnectionStringIndex)
        {
            try
            {
                // The list form of Save with an explicit connection index, forwarded as a single
                // rules call.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                rules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 取出所有记录
        /// </summary>
        /// <returns>EntityBase[] 集合</returns>
        public EntityList<EntityData.His.EMRPAD.CLongtermmedordData> GetAll()
        {
            try
            {
                // No filter or ordering arguments are supplied. The returned EntityList is
                // whatever the rules layer builds, passed back without copying or checks.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                return rules.GetAll();
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 取出所有记录
        /// </summary>
        /// <returns>EntityBase[] 集合</returns>
        public EntityList<EntityData.His.EMRPAD.CLongtermmedordData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                // Passing null here still selects this overload rather than GetAll(), because an
                // argument is present. The null value is handed on as is.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 取出所有记录
        /// </summary>
        /// <returns>EntityBase[] 集合</returns>
        public EntityList<EntityData.His.EMRPAD.CLongtermmedordData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                // GetAll overloads with two arguments are chosen by the first argument's type. A
                // bool selects this isOrderBy/context form, and a string selects the
                // orderBy/sqlText form below.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                return rules.GetAll(isOrderBy, context);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 取出所有记录
        /// </summary>
        /// <returns>EntityBase[] 集合</returns>
        public EntityList<EntityData.His.EMRPAD.CLongtermmedordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                // Three-argument form of the bool overload. The index goes last and is forwarded
                // unchanged.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 取出所有记录
        /// </summary>
        /// <returns>EntityBase[] 集合</returns>
        public EntityList<EntityData.His.EMRPAD.CLongtermmedordData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                // orderBy and sqlText are strings forwarded in this order. Swapping them still
                // compiles, and this facade does not inspect or combine them.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                return rules.GetAll(orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 取出所有记录
        /// </summary>
        /// <returns>EntityBase[] 集合</returns>
        public EntityList<EntityData.His.EMRPAD.CLongtermmedordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                // Same as the string-pair GetAll, with the connection index appended.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 取出所有记录
        /// </summary>
        /// <returns>EntityBase[] 集合</returns>
        public EntityList<EntityData.His.EMRPAD.CLongtermmedordData> Get(string whereClause)
        {
            try
            {
                // whereClause is forwarded as text, and this facade neither checks nor alters it.
                // An empty or null clause reaches the rules layer as given.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                return rules.Get(whereClause);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 取出所有记录
        /// </summary>
        /// <returns>EntityBase[] 集合</returns>
        public EntityList<EntityData.His.EMRPAD.CLongtermmedordData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                // With a second argument typed int? this overload is chosen. A bool or string
                // second argument would instead need the three-argument forms below.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 取出所有记录
        /// </summary>
        /// <returns>EntityBase[] 集合</returns>
        public EntityList<EntityData.His.EMRPAD.CLongtermmedordData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                // whereClause comes first, followed by the isOrderBy/context pair. This mirrors
                // GetAll(bool, string) with a filter added in front.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 取出所有记录
        /// </summary>
        /// <returns>EntityBase[] 集合</returns>
        public EntityList<EntityData.His.EMRPAD.CLongtermmedordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                // The filtered isOrderBy/context query, with the connection index forwarded last.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 取出所有记录
        /// </summary>
        /// <returns>EntityBase[] 集合</returns>
        public EntityList<EntityData.His.EMRPAD.CLongtermmedordData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                // All three strings are positional. Exchanging whereClause with orderBy or sqlText
                // still compiles, so callers must keep this order.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 取出所有记录
        /// </summary>
        /// <returns>EntityBase[] 集合</returns>
        public EntityList<EntityData.His.EMRPAD.CLongtermmedordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                // Four-argument form of the string query. Its last argument is the nullable index,
                // not a fourth string.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据Key取出实体
        /// </summary>
        /// <returns>实体</returns>
        public EntityData.His.EMRPAD.CLongtermmedordData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, int parentno)
        {
            try
            {
                // Returns a single entity rather than a list. What comes back when no row matches
                // is whatever the rules layer returns, and it reaches the caller unchanged.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                return rules.GetByPrimaryKey(childno, currentinhosmark, inhosid, parentno);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据Key取出实体
        /// </summary>
        /// <returns>实体</returns>
        public EntityData.His.EMRPAD.CLongtermmedordData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, int parentno, int? otherConnectionStringIndex)
        {
            try
            {
                // Same four-part key order as Delete, which is childno first and parentno last,
                // with the index appended.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                return rules.GetByPrimaryKey(childno, currentinhosmark, inhosid, parentno, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据Key取出实体
        /// </summary>
        /// <returns>实体</returns>
        public EntityData.His.EMRPAD.CLongtermmedordData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, int parentno, string sqlText)
        {
            try
            {
                // A literal null as the fifth argument matches both this string overload and the
                // int? overload, so the compiler cannot choose. Such a call must cast the null,
                // for example (string)null or (int?)null.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                return rules.GetByPrimaryKey(childno, currentinhosmark, inhosid, parentno, sqlText);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据Key取出实体
        /// </summary>
        /// <returns>实体</returns>
        public EntityData.His.EMRPAD.CLongtermmedordData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, int parentno, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                // Six-argument form combining sqlText and the connection index. Because both are
                // present, no ambiguity arises here.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                return rules.GetByPrimaryKey(childno, currentinhosmark, inhosid, parentno, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 根据住院号获取实体集合
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <returns></returns>
        public EntityList<EntityData.His.EMRPAD.CLongtermmedordData> GetByInhosid(string inhosid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                // This query has only one form, so every caller supplies all three arguments,
                // passing null explicitly where no sqlText or index is wanted. The list returned
                // by the rules layer is passed back as is.
                ICLongtermmedordRules rules = new CLongtermmedordRules();
                return rules.GetByInhosid(inhosid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

    }
}
