/*
 * Exposes insert, update, delete, save and query operations on HAccessionData records by handing
 * each request to a business-rules object and translating any failure. Every public method follows
 * one pattern: it builds a fresh HAccessionRules, calls the same-named method on it through the
 * IHAccessionRules interface with its arguments unchanged, and returns whatever that call returns.
 * The class declares no fields, so calls share no state here and may be made in any order, and
 * each call gets its own rules instance. Any exception raised along the way is caught and rethrown
 * as LogonException, carrying the original message and, as its inner exception, the original
 * error.
 */
using IBusinessRules.His.HAccession;
using BusinessRules.His.HAccession;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using EntityData.His.HAccession;

namespace BusinessFacade.His.HAccession
{
    /// <summary>
    /// Each operation comes in a pair that differs only by a trailing nullable connection index.
    /// The facade never reads that index and applies no default to it, so what a null index selects
    /// is decided entirely by the rules layer. Adding a new operation means writing another method
    /// in this same create-call-wrap shape.
    /// </summary>
    public class HAccessionFacade : BusinessFacadeBase
    {
        /// <summary>
        /// 新增随表对应的实体HAccessionData至HAccession
        /// </summary>
        /// <param name="entity">要新增的实体</param>
        /// <returns>如果插入成功，则为1，否则为0</returns>
        public int Insert(HAccessionData entity)
        {
            // Construction of the rules object sits inside the try, so a failure while creating it
            // is rewrapped as LogonException just like a failure of the insert itself.
            try
            {
                // Typing the local as IHAccessionRules means only interface members can be called
                // here, so a new rules operation must be added to that interface before a facade
                // method can reach it.
                IHAccessionRules rules = new HAccessionRules();
                // The int from the rules layer is returned unaltered, so its meaning is exactly
                // the rules layer's. The facade neither checks it nor turns an unsuccessful result
                // into an exception, so callers must test the value themselves.
                return rules.Insert(entity);
            }
            catch (System.Exception ex)
            {
                // Every exception type lands here, so callers cannot tell a database error from
                // any other error by the outer type alone. They should look at InnerException,
                // which keeps the original type and stack trace, while the new exception's own
                // stack trace starts at this throw.
                throw new LogonException(ex.Message, ex);
            }
        }
        #region public int Insert(HAccessionData entity, int? otherConnectionStringIndex)
        /// <summary>
        /// 新增随表对应的实体HAccessionData至HAccession
        /// </summary>
        /// <param name="entity">要新增的实体</param>
        /// <param name="otherConnectionStringIndex">kis:0|his:1|ris:2</param>
        /// <returns>如果插入成功，则为1，否则为0</returns>
        public int Insert(HAccessionData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // The nullable index is forwarded even when it is null. Whether passing null
                // behaves like calling the one-argument overload is decided by the rules
                // implementation, not here.
                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                // This uses the same wrapping as every other member: the message is copied and the
                // original exception is kept as the inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public void Insert(EntityList<HAccessionData> list)
        /// <summary>
        /// 新增实体列表至HAccession
        /// </summary>
        /// <param name="list">要新增的实体列表</param>
        public void Insert(EntityList<HAccessionData> list)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // The list is handed over whole and nothing is returned, so the only failure
                // signal a caller gets is the LogonException below. Whether items written before a
                // failing one remain stored depends on the rules layer.
                rules.Insert(list);
            }
            catch (System.Exception ex)
            {
                // A failure anywhere in the batch surfaces here as one LogonException. The caller
                // is not told which item caused it.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public void Insert(EntityList<HAccessionData> list, int? otherConnectionStringIndex)
        /// <summary>
        /// 新增实体列表至HAccession
        /// </summary>
        /// <param name="list">要新增的实体列表</param>
        /// <param name="otherConnectionStringIndex">kis:0|his:1|ris:2</param>
        public void Insert(EntityList<HAccessionData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // This is the batch insert against the connection chosen by the index, with the
                // same void result and the same all-or-exception signalling as the overload above.
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        
        #region public int Update(HAccessionData entity)
        /// <summary>
        /// 依实体date对应的主键修改HAccession
        /// </summary>
        /// <param name="entity">要修改的实体</param>
        /// <returns>如果修改成功，则为1，否则为0</returns>
        public int Update(HAccessionData entity)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // The entity's own key values select the row to change. Whatever count the rules
                // layer reports is returned unchecked, so a call that matches no row is not turned
                // into an exception here.
                return rules.Update(entity);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public int Update(HAccessionData entity, int? otherConnectionStringIndex)
        /// <summary>
        /// 依实体date对应的主键修改HAccession
        /// </summary>
        /// <param name="entity">要修改的实体</param>
        /// <param name="otherConnectionStringIndex">kis:0|his:1|ris:2</param>
        /// <returns>如果修改成功，则为1，否则为0</returns>
        public int Update(HAccessionData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // This is the same single-entity update, with the connection index passed straight
                // through; the result is again returned unchecked.
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public void Update(EntityList<HAccessionData> list)
        /// <summary>
        /// 依实体列表修改HAccession
        /// </summary>
        /// <param name="list">要修改的实体列表</param>
        public void Update(EntityList<HAccessionData> list)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // The batch update returns no count, so a caller cannot learn from this method how
                // many rows actually changed. Only an exception signals trouble.
                rules.Update(list);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public void Update(EntityList<HAccessionData> list, int? otherConnectionStringIndex)
        /// <summary>
        /// 依实体列表修改HAccession
        /// </summary>
        /// <param name="list">要修改的实体列表</param>
        /// <param name="otherConnectionStringIndex">kis:0|his:1|ris:2</param>
        public void Update(EntityList<HAccessionData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // This is the batch update on an indexed connection. Any error from any item in
                // the list is rewrapped below.
                rules.Update(list, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        
        #region public int Delete(string accessionno, string petientid)
        /// <summary>
        /// 依实体data对应的主键从HAccession表删除
        /// </summary>
        /// <param name="accessionno">对应表的ACCESSION_NO字段</param>
        /// <param name="petientid">对应表的PETIENT_ID字段</param>
        /// <returns>如果删除成功，则为1，否则为0</returns>
        public int Delete(string accessionno, string petientid)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // The two key strings are positional and share a type, so swapping the accession
                // number and the patient id still compiles. Keep the order accessionno, then
                // petientid, because that is how they are forwarded to the rules call.
                return rules.Delete(accessionno, petientid);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public int Delete(string accessionno, string petientid, int? otherConnectionStringIndex)
        /// <summary>
        /// 依实体data对应的主键从HAccession表删除
        /// </summary>
        /// <param name="accessionno">对应表的ACCESSION_NO字段</param>
        /// <param name="petientid">对应表的PETIENT_ID字段</param>
        /// <param name="otherConnectionStringIndex">kis:0|his:1|ris:2</param>
        /// <returns>如果删除成功，则为1，否则为0</returns>
        public int Delete(string accessionno, string petientid, int? otherConnectionStringIndex)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // This uses the same composite-key delete and the same argument order, with the
                // connection index appended. The returned count is passed back as-is.
                return rules.Delete(accessionno, petientid, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        
        #region public int Delete(HAccessionData entity)
        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="entity">要删除的实体</param>
        /// <returns>如果删除成功，则为1，否则为0</returns>
        public int Delete(HAccessionData entity)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // This deletes using a whole entity rather than bare key strings, and the rules
                // layer decides which of its values identify the row. The result is returned
                // untouched.
                return rules.Delete(entity);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public int Delete(HAccessionData entity, int? otherConnectionStringIndex)
        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="entity">要删除的实体</param>
        /// <param name="otherConnectionStringIndex">kis:0|his:1|ris:2</param>
        /// <returns>如果删除成功，则为1，否则为0</returns>
        public int Delete(HAccessionData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // This is the entity delete on an indexed connection, and its result is forwarded
                // unchanged.
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public void Delete(EntityList<HAccessionData> list)
        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="list">要删除的实体列表</param>
        public void Delete(EntityList<HAccessionData> list)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // The batch delete returns nothing, so rows that were already absent cannot be
                // told apart from deleted ones at this level.
                rules.Delete(list);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public void Delete(EntityList<HAccessionData> list, int? otherConnectionStringIndex)
        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="list">要删除的实体列表</param>
        /// <param name="otherConnectionStringIndex">kis:0|his:1|ris:2</param>
        public void Delete(EntityList<HAccessionData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // This is the batch delete on an indexed connection; failures come back only as
                // LogonException.
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public void Save(HAccessionData entity)
        /// <summary>
        /// 当主键存在时,修改;当主键不存在时,新增或保存实体为HAccession的对应表
        /// </summary>
        /// <param name="entity">要保存的实体</param>
        public void Save(HAccessionData entity)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // Save returns nothing, so the caller cannot learn from this facade whether the
                // entity was inserted or updated. A GetByPrimaryKey call can read back the stored
                // row afterwards.
                rules.Save(entity);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public void Save(HAccessionData entity, int? otherConnectionStringIndex)
        /// <summary>
        /// 当主键存在时,修改;当主键不存在时,新增或保存实体为HAccession的对应表
        /// </summary>
        /// <param name="entity">要保存的实体</param>
        /// <param name="otherConnectionStringIndex">kis:0|his:1|ris:2</param>
        public void Save(HAccessionData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // This is the single-entity save on an indexed connection. The insert-or-update
                // choice is made entirely inside the rules layer.
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public void Save(EntityList<HAccessionData> list)
        /// <summary>
        /// 当主键存在时,修改;当主键不存在时,新增或保存实体列表
        /// </summary>
        /// <param name="list">要保存的实体列表</param>
        public void Save(EntityList<HAccessionData> list)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // This is the batch save. The insert-or-update decision is made per entity by the
                // rules layer, and the facade only forwards the list.
                rules.Save(list);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public void Save(EntityList<HAccessionData> list, int? otherConnectionStringIndex)
        /// <summary>
        /// 当主键存在时,修改;当主键不存在时,新增或保存实体列表
        /// </summary>
        /// <param name="list">要保存的实体列表</param>
        /// <param name="otherConnectionStringIndex">kis:0|his:1|ris:2</param>
        public void Save(EntityList<HAccessionData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // This is the batch save on an indexed connection, with the same forwarding and
                // wrapping as the other batch calls.
                rules.Save(list, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion



        #region public EntityList<HAccessionData> GetAll()
        /// <summary>
        /// 查询 HAccession 的对应表
        /// </summary>
        /// <returns>返回实体列表</returns>
        public EntityList<HAccessionData> GetAll()
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // The list from the rules layer is returned as-is. The facade does not replace a
                // null result with an empty list, so callers should be ready for whatever the
                // rules layer yields.
                return rules.GetAll();
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public EntityList<HAccessionData> GetAll(int? otherConnectionStringIndex)
        /// <summary>
        /// 查询 HAccession 的对应表
        /// </summary>
        /// <param name="otherConnectionStringIndex">kis:0|his:1|ris:2</param>
        /// <returns>返回实体列表</returns>
        public EntityList<HAccessionData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // A call written as GetAll(null) binds to this overload, because int? is the only
                // single-parameter candidate. The null literal therefore reaches the rules layer
                // rather than the parameterless form.
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public EntityList<HAccessionData> GetAll(bool isOrderBy, string context)
        /// <summary>
        /// 查询 HAccession 的对应表
        /// </summary>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序语句，例如：aa DESC,bb ASC等</param>
        /// <returns>返回实体列表</returns>
        public EntityList<HAccessionData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // isOrderBy and context are forwarded separately. The facade neither checks that
                // context is non-empty when isOrderBy is true nor discards it when isOrderBy is
                // false.
                return rules.GetAll(isOrderBy, context);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public EntityList<HAccessionData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        /// <summary>
        /// 查询 HAccession 的对应表
        /// </summary>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序语句，例如：aa DESC,bb ASC等</param>
        /// <param name="otherConnectionStringIndex">kis:0|his:1|ris:2</param>
        /// <returns>返回实体列表</returns>
        public EntityList<HAccessionData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // This is the flagged-ordering read on an indexed connection, with all three
                // arguments forwarded in order.
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public EntityList<HAccessionData> GetAll(string orderBy, string sqlText)
        /// <summary>
        /// 查询 HAccession 的对应表
        /// </summary>
        /// <param name="orderBy">排序字符串，为空则不排序</param>
        /// <param name="sqlText">查询的SQL语句，为空则不限制查询行</param>
        /// <returns>返回实体列表</returns>
        public EntityList<HAccessionData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // This overload and GetAll(bool, string) differ only in the type of the first
                // parameter. A call such as GetAll(null, null) can bind only here, because bool
                // cannot hold null.
                return rules.GetAll(orderBy, sqlText);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public EntityList<HAccessionData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        /// <summary>
        /// 查询 HAccession 的对应表
        /// </summary>
        /// <param name="orderBy">排序字符串，为空则不排序</param>
        /// <param name="sqlText">查询的SQL语句，为空则不限制查询行</param>
        /// <param name="otherConnectionStringIndex">kis:0|his:1|ris:2</param>
        /// <returns>返回实体列表</returns>
        public EntityList<HAccessionData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // This is the string-ordering read with a connection index. Both strings are
                // passed verbatim.
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
        
        #region public EntityList<HAccessionData> Get(string whereClause)
        /// <summary>
        /// 查询 HAccession 的对应表，以获得满足WHERE查询条件的实体列表
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <returns>返回实体列表</returns>
        public EntityList<HAccessionData> Get(string whereClause)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // The where text is forwarded verbatim, with no parsing or validation here, so its
                // syntax must suit whatever query the rules layer builds around it.
                return rules.Get(whereClause);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public EntityList<HAccessionData> Get(string whereClause, int? otherConnectionStringIndex)
        /// <summary>
        /// 查询 HAccession 的对应表，以获得满足WHERE查询条件的实体列表
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="otherConnectionStringIndex">kis:0|his:1|ris:2</param>
        /// <returns>返回实体列表</returns>
        public EntityList<HAccessionData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // This is the filtered read on an indexed connection. Get(whereClause, null) binds
                // here, since this is the only two-parameter Get.
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public EntityList<HAccessionData> Get(string whereClause, bool isOrderBy, string context)
        /// <summary>
        /// 查询 HAccession 的对应表，以获得满足WHERE查询条件的实体列表
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序语句，例如：aa DESC,bb ASC等</param>
        /// <returns>返回实体列表</returns>
        public EntityList<HAccessionData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // The filter and ordering values go to the rules layer untouched, and the facade
                // does not combine them itself.
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public EntityList<HAccessionData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        /// <summary>
        /// 查询 HAccession 的对应表，以获得满足WHERE查询条件的实体列表
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序语句，例如：aa DESC,bb ASC等</param>
        /// <param name="otherConnectionStringIndex">kis:0|his:1|ris:2</param>
        /// <returns>返回实体列表</returns>
        public EntityList<HAccessionData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // This is the filtered and flag-ordered read on an indexed connection, with all
                // four arguments forwarded in order.
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public EntityList<HAccessionData> Get(string whereClause, string orderBy, string sqlText)
        /// <summary>
        /// 查询 HAccession 的对应表，以获得满足WHERE查询条件的实体列表
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="orderBy">排序字符串，为空则不排序</param>
        /// <param name="sqlText">查询的SQL语句，为空则不限制查询行</param>
        /// <returns>返回实体列表</returns>
        public EntityList<HAccessionData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // This overload and Get(string, bool, string) differ only by their middle
                // parameter. A null there, as in Get(w, null, s), can bind only here.
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public EntityList<HAccessionData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        /// <summary>
        /// 查询 HAccession 的对应表，以获得满足WHERE查询条件的实体列表
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="orderBy">排序字符串，为空则不排序</param>
        /// <param name="sqlText">查询的SQL语句，为空则不限制查询行</param>
        /// <param name="otherConnectionStringIndex">kis:0|his:1|ris:2</param>
        /// <returns>返回实体列表</returns>
        public EntityList<HAccessionData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // This is the filtered, string-ordered read on an indexed connection; the result
                // list is returned unchanged.
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public HAccessionData GetByPrimaryKey(string accessionno, string petientid)
        /// <summary>
        /// 依实体date对应的主键,查询HAccession的对应表
        /// </summary>
        /// <param name="accessionno">对应表的ACCESSION_NO字段</param>
        /// <param name="petientid">对应表的PETIENT_ID字段</param>
        /// <returns>返回实体</returns>
        public HAccessionData GetByPrimaryKey(string accessionno, string petientid)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // The key is forwarded as accessionno, then petientid. The entity returned is
                // exactly what the rules layer gives back, and the facade adds no not-found
                // handling.
                return rules.GetByPrimaryKey(accessionno, petientid);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public HAccessionData GetByPrimaryKey(string accessionno, string petientid, int? otherConnectionStringIndex)
        /// <summary>
        /// 依实体date对应的主键,查询HAccession的对应表
        /// </summary>
        /// <param name="accessionno">对应表的ACCESSION_NO字段</param>
        /// <param name="petientid">对应表的PETIENT_ID字段</param>
        /// <param name="otherConnectionStringIndex">kis:0|his:1|ris:2</param>
        /// <returns>返回实体</returns>
        public HAccessionData GetByPrimaryKey(string accessionno, string petientid, int? otherConnectionStringIndex)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // A null literal as the third argument is ambiguous between this overload and the
                // (string, string, string) one, because null converts equally well to int? and to
                // string. The compiler rejects such a call, so write (int?)null to reach this
                // overload.
                return rules.GetByPrimaryKey(accessionno, petientid, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public HAccessionData GetByPrimaryKey(string accessionno, string petientid, string sqlText)
        /// <summary>
        /// 依实体data对应的主键,查询HAccession的对应表
        /// </summary>
        /// <param name="accessionno">对应表的ACCESSION_NO字段</param>
        /// <param name="petientid">对应表的PETIENT_ID字段</param>
        /// <param name="sqlText">查询的SQL语句，为空则不限制查询行</param>
        /// <returns>返回实体</returns>
        public HAccessionData GetByPrimaryKey(string accessionno, string petientid, string sqlText)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // The same ambiguity applies from this side: to pass a null sqlText here, cast it
                // as (string)null.
                return rules.GetByPrimaryKey(accessionno, petientid, sqlText);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region public HAccessionData GetByPrimaryKey(string accessionno, string petientid, string sqlText, int? otherConnectionStringIndex)
        /// <summary>
        /// 依实体date对应的主键,查询HAccession的对应表
        /// </summary>
        /// <param name="accessionno">对应表的ACCESSION_NO字段</param>
        /// <param name="petientid">对应表的PETIENT_ID字段</param>
        /// <param name="sqlText">查询的SQL语句，为空则不限制查询行</param>
        /// <param name="otherConnectionStringIndex">kis:0|his:1|ris:2</param>
        /// <returns>返回实体</returns>
        public HAccessionData GetByPrimaryKey(string accessionno, string petientid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // This four-argument form avoids the ambiguity, since the third and fourth
                // parameters have distinct types.
                return rules.GetByPrimaryKey(accessionno, petientid, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// Returns the HAccessionData list that the rules layer finds for one patient id. Unlike
        /// the other reads it has no overload without the connection index, so callers must pass
        /// one, possibly null. It sits inside the region headed by the last GetByPrimaryKey
        /// overload, so collapsing that region in an editor hides this method too.
        /// </summary>
        public EntityList<HAccessionData> GetByPetientID(string petientID, int? otherConnectionStringIndex)
        {
            try
            {
                IHAccessionRules rules = new HAccessionRules();
                // The patient id and index are forwarded unchanged, and the list comes back
                // exactly as the rules layer returns it.
                return rules.GetByPetientID(petientID, otherConnectionStringIndex);
            }
            catch (System.Exception ex)
            {
                // As elsewhere, the original error stays reachable through InnerException.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
