/*
 * Gives callers one entry point for inserting, updating, deleting, saving and querying
 * MRSurgeryinfoData records, one at a time or as an EntityList, by where clause, by SQL text or by
 * the baseinfoid/id key pair. Every method builds a fresh MRSurgeryinfoRules, passes its arguments
 * unchanged to the rules method of the same name and returns that method's result as is. Each
 * overload that takes an int? otherConnectionStringIndex passes it on, so the rules layer decides
 * which configured connection is used. Any exception raised on the way, including while
 * constructing the rules object, is rethrown as a LogonException that keeps the original message
 * and carries the original exception as its inner exception. The class holds no fields, so calls
 * share no state and need no particular order.
 */
using System;
using SystemFramework.NewCommon;
using EntityData.His.MedicalRecord;
using BusinessRules.His.MedicalRecord;
using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.MedicalRecord
{
    /// <summary>
    /// 病历管理-手术相关信息(MRSURGERYINFO)按主键设计的业务逻辑层接口
    /// </summary>
    public class MRSurgeryinfoFacade : SystemFramework.NewCommon.BusinessFacadeBase
    {

        #region 新增

        /// <summary>
        /// 执行插入操作。
        /// </summary>
        /// <param name="entity">数据实体。</param>
        /// <returns>-1表示失败，否则成功。</returns>
        public int Insert(MRSurgeryinfoData entity)
        {
            // The try block covers the construction of the rules object as well as the call, so a
            // failure in either one is wrapped the same way.
            try
            {
                // Creating a new rules instance on every call keeps the facade stateless; nothing
                // from one call carries over to the next.
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // The int comes back untouched from the rules layer; the facade adds no check of
                // its own, so the failure value described above reaches the caller unchanged.
                return rules.Insert(entity);
            }
            catch (Exception error)
            {
                // Callers get a LogonException for any failure; the message is copied over
                // unchanged, and the original exception type and stack trace stay reachable
                // through InnerException.
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 执行插入操作。
        /// </summary>
        /// <param name="entity">数据实体。</param>
        /// <param name="otherConnectionStringIndex">另外一个数据库联接字符串配置的索引。</param>
        /// <returns>-1表示失败，否则成功。</returns>
        public int Insert(MRSurgeryinfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // otherConnectionStringIndex is forwarded without any check here, so the rules
                // layer alone decides what a null or out-of-range index does.
                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception error)
            {
                // The same wrapping applies in every overload, so code that must react to a
                // specific failure has to look at InnerException rather than at the thrown type.
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 执行插入操作。
        /// </summary>
        /// <param name="list">数据实体列表。</param>
        public void Insert(EntityList<MRSurgeryinfoData> list)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // The whole list goes to the rules layer in a single call; this overload returns
                // nothing, so success is known only from the absence of an exception.
                rules.Insert(list);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 执行插入操作。
        /// </summary>
        /// <param name="list">数据实体列表。</param>
        /// <param name="otherConnectionStringIndex">另外一个数据库联接字符串配置的索引。</param>
        public void Insert(EntityList<MRSurgeryinfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // Forwards the list the same way as the overload above, but passes the index on so
                // the rules layer can pick the configured connection.
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        #endregion

        #region 修改

        /// <summary>
        /// 执行更新操作。
        /// </summary>
        /// <param name="entity">数据实体。</param>
        /// <returns>-1表示失败，否则成功。</returns>
        public int Update(MRSurgeryinfoData entity)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // Update mirrors Insert: the rules result is returned unchanged, and the facade
                // does not look at the entity before forwarding it.
                return rules.Update(entity);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 执行更新操作。
        /// </summary>
        /// <param name="entity">数据实体。</param>
        /// <param name="otherConnectionStringIndex">另外一个数据库联接字符串配置的索引。</param>
        /// <returns>-1表示失败，否则成功。</returns>
        public int Update(MRSurgeryinfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // The entity and the index reach the rules layer exactly as given; a null entity
                // is not caught here before the call.
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 执行更新操作。
        /// </summary>
        /// <param name="list">数据实体列表。</param>
        public void Update(EntityList<MRSurgeryinfoData> list)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // The facade does no per-item work; whatever the rules layer does when one item in
                // the list fails surfaces here only as a LogonException.
                rules.Update(list);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 执行更新操作。
        /// </summary>
        /// <param name="list">数据实体列表。</param>
        /// <param name="otherConnectionStringIndex">另外一个数据库联接字符串配置的索引。</param>
        public void Update(EntityList<MRSurgeryinfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // Passes both the list and the connection index straight through, so an empty list
                // or a null index is handled by the rules layer.
                rules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        #endregion

        #region 删除

        /// <summary>
        /// 执行删除操作。
        /// </summary>
        /// <param name="baseinfoid">主键。</param>
        /// <param name="id">主键。</param>
        /// <returns>-1表示失败，否则成功。</returns>
        public int Delete(string baseinfoid, int id)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // baseinfoid and id are forwarded together as the two-part key, in the same order
                // that GetByPrimaryKey takes them.
                return rules.Delete(baseinfoid, id);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

         /// <summary>
        /// 执行删除操作。
        /// </summary>
        /// <param name="baseinfoid">主键。</param>
        /// <param name="id">主键。</param>
        /// <param name="otherConnectionStringIndex">另外一个数据库联接字符串配置的索引。</param>
        /// <returns>-1表示失败，否则成功。</returns>
        public int Delete(string baseinfoid, int id, int? otherConnectionStringIndex)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // The key parts are not validated here, so an empty baseinfoid or a zero id goes
                // through to the rules layer as given.
                return rules.Delete(baseinfoid, id, otherConnectionStringIndex);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 执行删除操作。
        /// </summary>
        /// <param name="entity">数据实体。</param>
        /// <returns>-1表示失败，否则成功。</returns>
        public int Delete(MRSurgeryinfoData entity)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // This overload passes the whole entity rather than separate key values; which of
                // its fields the rules layer uses to find the row is decided there.
                return rules.Delete(entity);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 执行删除操作。
        /// </summary>
        /// <param name="entity">数据实体。</param>
        /// <param name="otherConnectionStringIndex">另外一个数据库联接字符串配置的索引。</param>
        /// <returns>-1表示失败，否则成功。</returns>
        public int Delete(MRSurgeryinfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // Forwards the entity and connection index unchanged and returns the rules result
                // without interpreting it.
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 执行删除操作。
        /// </summary>
        /// <param name="list">数据实体列表。</param>
        public void Delete(EntityList<MRSurgeryinfoData> list)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // The list is deleted through one rules call; no count is returned, so a caller
                // cannot tell from the result how many rows were affected.
                rules.Delete(list);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 执行删除操作。
        /// </summary>
        /// <param name="list">数据实体列表。</param>
        /// <param name="otherConnectionStringIndex">另外一个数据库联接字符串配置的索引。</param>
        public void Delete(EntityList<MRSurgeryinfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // Like the list delete above, but the connection index is forwarded so the delete
                // can run against the connection it selects.
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        #endregion

        #region 保存

        /// <summary>
        /// 保存数据实体到数据库存储。
        /// </summary>
        /// <param name="entity">数据实体。</param>
        public void Save(MRSurgeryinfoData entity)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // Save returns nothing, unlike Insert and Update, so a caller gets no count or
                // status from it; only an exception signals failure.
                rules.Save(entity);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 保存数据实体到数据库存储。
        /// </summary>
        /// <param name="entity">数据实体。</param>
        /// <param name="otherConnectionStringIndex">另外一个数据库联接字符串配置的索引。</param>
        public void Save(MRSurgeryinfoData entity, int? otherConnectionStringIndex)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // The entity is saved through the connection chosen by otherConnectionStringIndex;
                // the facade itself does not decide whether this becomes an insert or an update.
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 保存数据实体到数据库存储。
        /// </summary>
        /// <param name="list">数据实体列表。</param>
        public void Save(EntityList<MRSurgeryinfoData> list)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // The list is handed to the rules layer in one call; any exception aborts this
                // method and reaches the caller wrapped in a LogonException.
                rules.Save(list);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 保存数据实体到数据库存储。
        /// </summary>
        /// <param name="list">数据实体列表。</param>
        /// <param name="otherConnectionStringIndex">另外一个数据库联接字符串配置的索引。</param>
        public void Save(EntityList<MRSurgeryinfoData> list, int? otherConnectionStringIndex)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // Forwards the list and the connection index together; ordering of items and
                // handling of duplicates are left to the rules layer.
                rules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        #endregion

        #region 查询

        /// <summary>
        /// 查询数据。
        /// </summary>
        /// <returns>数据实体列表。</returns>
        public EntityList<MRSurgeryinfoData> GetAll()
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // No filter or ordering is passed, so the returned list is whatever the rules
                // layer yields for the whole set.
                return rules.GetAll();
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 查询数据。
        /// </summary>
        /// <param name="otherConnectionStringIndex">另外一个数据库联接字符串配置的索引。</param>
        /// <returns>数据实体列表。</returns>
        public EntityList<MRSurgeryinfoData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // The only argument is the connection index, so this reads the full set through
                // the connection the rules layer resolves from it.
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 查询数据。
        /// </summary>
        /// <param name="isOrderBy">true-排序，false-不排序。</param>
        /// <param name="context">排序信息。
        /// <para>按主键排序，可设置为：1; 表示升序，0表示降序。</para>
        /// <para>按字段排序，可设置为：字段名 + 空格 + desc-降序，asc-升序，多字段排序，以逗号分割。</para>
        /// <para>如:code desc,name asc</para>
        /// </param>
        /// <returns>数据实体列表</returns>
        public EntityList<MRSurgeryinfoData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // context is passed on as given; per the parameter docs above it holds 1 or 0 for
                // key order or a field list such as code desc,name asc, and the facade does not
                // parse it.
                return rules.GetAll(isOrderBy, context);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 查询数据。
        /// </summary>
        /// <param name="isOrderBy">true-排序，false-不排序。</param>
        /// <param name="context">排序信息。
        /// <para>按主键排序，可设置为：1; 表示升序，0表示降序。</para>
        /// <para>按字段排序，可设置为：字段名 + 空格 + desc-降序，asc-升序，多字段排序，以逗号分割。</para>
        /// <para>如:code desc,name asc</para>
        /// </param>
        /// <param name="otherConnectionStringIndex">另外一个数据库联接字符串配置的索引。</param>
        /// <returns>数据实体列表</returns>
        public EntityList<MRSurgeryinfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // Same ordering rules as the overload above; isOrderBy, context and the index all
                // reach the rules layer in that order.
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 通过传入sql语句查询数据。
        /// </summary>
        /// <param name="orderBy">排序字段。</param>
        /// <param name="sqlText">Sql文本。</param>
        /// <returns>数据实体列表。</returns>
        public EntityList<MRSurgeryinfoData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // GetAll(string, string) and GetAll(bool, string) differ only in their first
                // parameter type, so a string first argument selects this SQL-text overload.
                return rules.GetAll(orderBy, sqlText);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 通过传入sql语句查询数据。
        /// </summary>
        /// <param name="orderBy">排序字段。</param>
        /// <param name="sqlText">Sql文本。</param>
        /// <param name="otherConnectionStringIndex">另外一个数据库联接字符串配置的索引。</param>
        /// <returns>数据实体列表。</returns>
        public EntityList<MRSurgeryinfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // orderBy and sqlText are forwarded verbatim; the facade neither inspects nor
                // alters either string.
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 根据查询条件查询数据。
        /// </summary>
        /// <param name="whereClause">查询条件。</param>
        /// <returns>数据实体列表</returns>
        public EntityList<MRSurgeryinfoData> Get(string whereClause)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // The where clause reaches the rules layer exactly as the caller wrote it; nothing
                // here checks or changes its content.
                return rules.Get(whereClause);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 根据查询条件查询数据。
        /// </summary>
        /// <param name="whereClause">查询条件。</param>
        /// <param name="otherConnectionStringIndex">另外一个数据库联接字符串配置的索引。</param>
        /// <returns>数据实体列表</returns>
        public EntityList<MRSurgeryinfoData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // A null index and a where clause both pass through without a check; the result
                // list is returned as the rules layer builds it.
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 根据查询条件查询数据。
        /// </summary>
        /// <param name="whereClause">查询条件，不包含“Where”关键字。如：ID = '0001' and Code = '002'。</param>
        /// <param name="isOrderBy">true-排序，false-不排序。</param>
        /// <param name="context">排序信息。
        /// <para>按主键排序，可设置为：1; 表示升序，0表示降序。</para>
        /// <para>按字段排序，可设置为：字段名 + 空格 + desc-降序，asc-升序，多字段排序，以逗号分割。</para>
        /// <para>如:code desc,name asc</para>
        /// </param>
        /// <returns>数据实体列表</returns>
        public EntityList<MRSurgeryinfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // Combines a where clause with the same ordering context that GetAll(bool, string)
                // takes; both strings pass through untouched.
                return rules.Get(whereClause,isOrderBy, context);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 根据查询条件查询数据。
        /// </summary>
        /// <param name="whereClause">查询条件，不包含“Where”关键字。如：ID = '0001' and Code = '002'。</param>
        /// <param name="isOrderBy">true-排序，false-不排序。</param>
        /// <param name="context">排序信息。
        /// <para>按主键排序，可设置为：1; 表示升序，0表示降序。</para>
        /// <para>按字段排序，可设置为：字段名 + 空格 + desc-降序，asc-升序，多字段排序，以逗号分割。</para>
        /// <para>如:code desc,name asc</para>
        /// </param>
        /// <param name="otherConnectionStringIndex">另外一个数据库联接字符串配置的索引。</param>
        /// <returns>数据实体列表</returns>
        public EntityList<MRSurgeryinfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // All four arguments go to the rules layer in the order of this method's
                // parameters, with the connection index last.
                return rules.Get(whereClause,isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 根据传入的查询条件，排序字段，Sql文本查询。
        /// </summary>
        /// <param name="whereClause">查询条件，不包含“Where”关键字。如：ID = '0001' and Code = '002'。</param>
        /// <param name="orderBy">排序字段。</param>
        /// <param name="sqlText">Sql文本。</param>
        /// <returns>数据实体列表。</returns>
        public EntityList<MRSurgeryinfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // The three strings are forwarded in the order whereClause, orderBy, sqlText,
                // which matches this method's parameter order.
                return rules.Get(whereClause,orderBy, sqlText);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 根据传入的查询条件，排序字段，Sql文本查询。
        /// </summary>
        /// <param name="whereClause">查询条件，不包含“Where”关键字。如：ID = '0001' and Code = '002'。</param>
        /// <param name="orderBy">排序字段。</param>
        /// <param name="sqlText">Sql文本。</param>
        /// <param name="otherConnectionStringIndex">另外一个数据库联接字符串配置的索引。</param>
        /// <returns>数据实体列表。</returns>
        public EntityList<MRSurgeryinfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // Same as the overload above, with the connection index appended as the last
                // argument to the rules call.
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 根据主键查询某一个具体的数据实体。
        /// </summary>
        /// <returns>数据实体。</returns>
        public MRSurgeryinfoData GetByPrimaryKey(string baseinfoid, int id)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // Returns the single entity the rules layer finds for the key pair; what comes
                // back when no row matches is decided there, not here.
                return rules.GetByPrimaryKey(baseinfoid, id);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 根据主键查询某一个具体的数据实体。
        /// </summary>
        /// <param name="otherConnectionStringIndex">另外一个数据库联接字符串配置的索引。</param>
        /// <returns>数据实体。</returns>
        public MRSurgeryinfoData GetByPrimaryKey(string baseinfoid, int id, int? otherConnectionStringIndex)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // A literal null as the third argument does not compile, because it fits both this
                // int? overload and the string sqlText overload below; cast the null to choose
                // one.
                return rules.GetByPrimaryKey(baseinfoid, id, otherConnectionStringIndex);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 通过传入SQL语句来查询具体的某一个实体
        /// </summary>
        /// <param name="sqlText">SQL语句</param>
        /// <returns>MRSurgeryinfoData</returns>
        public MRSurgeryinfoData GetByPrimaryKey(string baseinfoid, int id, string sqlText)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // sqlText is forwarded together with the key pair, and the entity returned by the
                // rules layer is passed back unchanged.
                return rules.GetByPrimaryKey(baseinfoid, id, sqlText);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        /// <summary>
        /// 通过传入SQL语句来查询具体的某一个实体
        /// </summary>
        /// <param name="sqlText">SQL语句</param>
        /// <param name="otherConnectionStringIndex">另外一个数据库联接字符串配置的索引。</param>
        /// <returns>MRSurgeryinfoData</returns>
        public MRSurgeryinfoData GetByPrimaryKey(string baseinfoid, int id, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                MRSurgeryinfoRules rules = new MRSurgeryinfoRules();
                // Forwards the key pair, the SQL text and the connection index in one call; none
                // of them is checked before the rules layer sees them.
                return rules.GetByPrimaryKey(baseinfoid, id, sqlText, otherConnectionStringIndex);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
        }

        #endregion

    }
}
