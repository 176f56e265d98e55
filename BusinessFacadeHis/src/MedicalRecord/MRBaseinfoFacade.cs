/*
 * Gives callers one entry point for reading and writing MRBaseinfoData records through
 * MRBaseinfoRules. It offers inserts, updates, deletes and saves of one entity or an EntityList,
 * and retrieval of all rows, of rows matching a condition or of one row by key. Three record-level
 * calls load by inhosid and inhosmark, save a base record with its diagnosis, surgery and set
 * lists, and remove a record. Most operations come in pairs, the second forwarding
 * otherConnectionStringIndex unchanged. Every method creates a fresh rules object per call and
 * turns any exception into a LogonException carrying the original.
 */
namespace BusinessFacade.His.MedicalRecord 
{
    using System;
    using System.Collections.Generic;
    using EntityData.His.MedicalRecord;
    using SystemFramework.NewCommon;
    
    ///<summary>
    ///数据表MR_BASEINFO : 病案首页基本信息（2010年新病案首页含系统检验）
    ///</summary>
    public class MRBaseinfoFacade :SystemFramework.NewCommon.BusinessFacadeBase
    {        
        #region 基本定义

        #region 数据添加

        /// <summary>
        /// 添加一条数据，忽略IS_AUTO_INCREASE属性指定的主键字段。
        /// </summary>
        /// <param name="entity">一个实体</param>
        /// <returns>1:正确返回记录添加成功，0:记录添加失败，-1:数据添加过程有误。</returns>
        public int Insert( MRBaseinfoData entity )
        {
            // A new MRBaseinfoRules is built for each call, so nothing is cached or shared between
            // facade calls, and the object is dropped when the method returns.
            try
            {
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                // The status code from the rules is returned without inspection. A 0 or -1 is not
                // turned into an exception, so callers must test the number before assuming the
                // row exists.
                return businessRules.Insert( entity );
            }
            catch ( Exception ex )
            {
                // Whatever failed, the caller sees a LogonException whose message copies the
                // original and whose InnerException holds it. Specific database exception types
                // must therefore be looked for there.
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 添加一条数据，忽略IS_AUTO_INCREASE属性指定的主键字段。
        /// </summary>
        /// <param name="entity">一个实体</param>
        /// <param name="otherConnectionStringIndex">数据库连接符在数据库连接字符串字典中的索引值,空引用表示不启用写到不同的数据库中</param>
        /// <returns>1:正确返回记录添加成功，0:记录添加失败，-1:数据添加过程有误。</returns>
        public int Insert( MRBaseinfoData entity, Nullable<int> otherConnectionStringIndex )
        {
            // A call such as Insert(null, null) will not compile, because the null first argument
            // fits both the entity and the list overloads. Cast the null to the intended type.
            try
            {
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.Insert( entity, otherConnectionStringIndex );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 把一个实体列表一次性插入到数据库中
        /// </summary>
        /// <param name="list">实体列表</param>
        public void Insert( EntityList<MRBaseinfoData> list )
        {
            try
            {
                // The whole list goes to the rules in one call. This overload reports no count, so
                // how many rows were written, and what an empty list does, cannot be seen from its
                // result.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                businessRules.Insert( list );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 把一个实体列表一次性插入到数据库中
        /// </summary>
        /// <param name="list">实体列表</param>
        /// <param name="otherConnectionStringIndex">数据库连接符在数据库连接字符串字典中的索引值,空引用表示不启用写到不同的数据库中</param>
        public void Insert( EntityList<MRBaseinfoData> list, Nullable<int> otherConnectionStringIndex )
        {
            try
            {
                // The index is forwarded untouched and is not range-checked or validated at this
                // level.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                businessRules.Insert( list, otherConnectionStringIndex );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }
        #endregion

        #region 数据更新

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="entity">一个实体</param>
        /// <returns>-1:实体没有和任何记录关联,不需要执行更新，1为成功更新，0为数据库更新异常，表示需要更新的信息已经不存在或者主键改变了。（此种情况下inertOrUpdate设置为true时会插入一条新的数据）</returns>
        public int Update( MRBaseinfoData entity )
        {
            try
            {
                // The rules' result code is returned as is, so a row that no longer exists or
                // whose key changed shows up as a return value, not an error. Check it before
                // treating the update as done.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.Update( entity );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <param name="entity">一个实体</param>
        /// <param name="otherConnectionStringIndex">数据库连接符在数据库连接字符串字典中的索引值,空引用表示不启用写到不同的数据库中</param>
        /// <returns>-1:实体没有和任何记录关联,不需要执行更新，1为成功更新，0为数据库更新异常，表示需要更新的信息已经不存在或者主键改变了。（此种情况下inertOrUpdate设置为true时会插入一条新的数据）</returns>
        public int Update( MRBaseinfoData entity, Nullable<int> otherConnectionStringIndex )
        {
            try
            {
                // This mirrors Update(entity) and differs only in forwarding the connection index.
                // Keep the two overloads in step when changing either.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.Update( entity, otherConnectionStringIndex );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 更新一个实体列表
        /// </summary>
        /// <param name="list">实体列表</param>
        public void Update( EntityList<MRBaseinfoData> list )
        {
            try
            {
                // There is no return value, so unlike the single-entity update no per-row result
                // is available. A problem anywhere in the list is visible only as the wrapped
                // exception.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                businessRules.Update( list );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 更新一个实体列表
        /// </summary>
        /// <param name="list">实体列表</param>
        /// <param name="otherConnectionStringIndex">数据库连接符在数据库连接字符串字典中的索引值,空引用表示不启用写到不同的数据库中</param>
        public void Update( EntityList<MRBaseinfoData> list, Nullable<int> otherConnectionStringIndex )
        {
            try
            {
                // Same as the list update above, with the connection index handed on to the rules
                // unchanged.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                businessRules.Update( list, otherConnectionStringIndex );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }
        #endregion

        #region 数据删除
        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="baseinfoid">病案首页记录主键</param>
        /// <returns>返回1表示删除成功，0表示已经被其他人删除</returns>
        public int Delete( string baseinfoid )
        {
            try
            {
                // The key string is passed on unchanged, with no null or empty check at this
                // level. The 1 or 0 result is returned as is.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.Delete( baseinfoid );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="baseinfoid">病案首页记录主键</param>
        /// <param name="otherConnectionStringIndex">数据库连接符在数据库连接字符串字典中的索引值,空引用表示不启用写到不同的数据库中</param>
        /// <returns>返回1表示删除成功，0表示已经被其他人删除</returns>
        public int Delete( string baseinfoid, Nullable<int> otherConnectionStringIndex )
        {
            try
            {
                // Delete(id, null) binds here only when the first argument is typed string. A
                // literal null first argument is ambiguous among the string, entity and list
                // overloads and will not compile.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.Delete( baseinfoid, otherConnectionStringIndex );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="entity">业务实体类</param>
        /// <returns>返回1表示删除成功，0表示已经被其他人删除</returns>        
        public int Delete( MRBaseinfoData entity )
        {
            try
            {
                // Takes the whole entity instead of its key. Which of the entity's fields identify
                // the row is decided by the rules, not here.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.Delete( entity );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="entity">业务实体类</param>
        /// <param name="otherConnectionStringIndex">数据库连接符在数据库连接字符串字典中的索引值,空引用表示不启用写到不同的数据库中</param>
        /// <returns>返回1表示删除成功，0表示已经被其他人删除</returns>        
        public int Delete( MRBaseinfoData entity, Nullable<int> otherConnectionStringIndex )
        {
            try
            {
                // Entity-based delete with the connection index forwarded. A 0 result comes back
                // as a number, not an exception.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.Delete( entity, otherConnectionStringIndex );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 删除一个实体列表
        /// </summary>
        /// <param name="list">实体列表</param>
        public void Delete( EntityList<MRBaseinfoData> list )
        {
            try
            {
                // The list is handed over in one call and nothing is returned, so callers cannot
                // tell from here how many rows were removed.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                businessRules.Delete( list );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 删除一个实体列表
        /// </summary>
        /// <param name="list">实体列表</param>
        /// <param name="otherConnectionStringIndex">数据库连接符在数据库连接字符串字典中的索引值,空引用表示不启用写到不同的数据库中</param>
        public void Delete( EntityList<MRBaseinfoData> list, Nullable<int> otherConnectionStringIndex )
        {
            try
            {
                // List delete with the connection index forwarded unchanged. Any failure arrives
                // only as the wrapped exception.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                businessRules.Delete( list, otherConnectionStringIndex );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }
        #endregion

        #region 数据保存

        /// <summary>
        /// 保存一条数据，根据状态判断应该执行更新还是添加操作
        /// </summary>
        /// <param name="entity">实体对象</param>        
        public void Save( MRBaseinfoData entity )
        {
            try
            {
                // Save leaves the insert-or-update choice to the rules and returns nothing. Unlike
                // Insert and Update, callers get no status code and learn of failure only through
                // an exception.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                businessRules.Save( entity );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 保存一条数据，根据状态判断应该执行更新还是添加操作
        /// </summary>
        /// <param name="entity">实体对象</param>        
        /// <param name="otherConnectionStringIndex">数据库连接符在数据库连接字符串字典中的索引值,空引用表示不启用写到不同的数据库中</param>
        public void Save( MRBaseinfoData entity, Nullable<int> otherConnectionStringIndex )
        {
            try
            {
                // Single-entity save with the connection index passed through untouched.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                businessRules.Save( entity, otherConnectionStringIndex );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 保存一个实体列表
        /// </summary>
        /// <param name="list">实体列表</param>
        public void Save( EntityList<MRBaseinfoData> list )
        {
            try
            {
                // Each entity in the list is saved by the rules in one call. As with the single
                // save, no result code is returned.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                businessRules.Save( list );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 保存一个实体列表
        /// </summary>
        /// <param name="list">实体列表</param>
        /// <param name="otherConnectionStringIndex">数据库连接符在数据库连接字符串字典中的索引值,空引用表示不启用写到不同的数据库中</param>
        public void Save( EntityList<MRBaseinfoData> list, Nullable<int> otherConnectionStringIndex )
        {
            try
            {
                // List save with the connection index forwarded. The facade adds no checks on
                // either argument.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                businessRules.Save( list, otherConnectionStringIndex );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }
        #endregion

        #region 数据检索

        /// <summary>
        /// 获取表所有数据
        /// </summary>
        /// <returns>返回实体列表</returns>
        public EntityList<MRBaseinfoData> GetAll()
        {
            try
            {
                // Reads every row with no filter and no requested sort, so the size of the
                // returned list grows with the table.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.GetAll();
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 获取表所有数据
        /// </summary>
        /// <param name="otherConnectionStringIndex">数据库连接符在数据库连接字符串字典中的索引值,空引用表示不启用写到不同的数据库中</param>
        /// <returns>返回实体列表</returns>
        public EntityList<MRBaseinfoData> GetAll( Nullable<int> otherConnectionStringIndex )
        {
            try
            {
                // Unfiltered read through the connection at the given index, forwarded without
                // checks.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.GetAll( otherConnectionStringIndex );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 获取表所有数据
        /// </summary>
        /// <param name="isOrderBy">是否需要排序</param>
        /// <param name="context">参数=>模糊查询:colName1,#value1|colName2,@value2|colName3,!value3;排序方式:OrderByCol1 ASC,OrderByCol2 DESC;每列的内容请用|分隔</param>
        /// <returns>返回实体列表</returns>
        public EntityList<MRBaseinfoData> GetAll( bool isOrderBy, string context )
        {
            try
            {
                // isOrderBy and context are passed through unparsed. The facade does not interpret
                // the filter and sort syntax in context.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.GetAll( isOrderBy, context );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 获取表所有数据
        /// </summary>
        /// <param name="isOrderBy">是否需要排序</param>
        /// <param name="context">参数=>模糊查询:colName1,#value1|colName2,@value2|colName3,!value3;排序方式:OrderByCol1 ASC,OrderByCol2 DESC;每列的内容请用|分隔</param>
        /// <param name="otherConnectionStringIndex">数据库连接符在数据库连接字符串字典中的索引值,空引用表示不启用写到不同的数据库中</param>
        /// <returns>返回实体列表</returns>
        public EntityList<MRBaseinfoData> GetAll( bool isOrderBy, string context, Nullable<int> otherConnectionStringIndex )
        {
            try
            {
                // Same filter-and-sort read as above, with the connection index forwarded
                // unchanged.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.GetAll( isOrderBy, context, otherConnectionStringIndex );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 获取表所有数据,可以自定义排序OrderBy
        /// </summary>
        /// <param name="orderBy">排序列，如colName1 ASC|colName2 DESC,排序关键字不限于ASC|DESC</param>
        /// <param name="sqlText">Sql查询语句，描述完整的sql查询语句，内部可有参数占位符(@),此参数指定了需要用到的列，尤其是获取Blob字段时会有作用</param>
        /// <returns>返回实体列表</returns>
        public EntityList<MRBaseinfoData> GetAll( string orderBy, string sqlText )
        {
            try
            {
                // Two string arguments select this overload rather than GetAll(bool, string). For
                // example, GetAll(null, null) binds here, because a bool cannot be null.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.GetAll( orderBy, sqlText );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 获取表所有数据,可以自定义排序OrderBy
        /// </summary>
        /// <param name="orderBy">排序列，如colName1 ASC|colName2 DESC,排序关键字不限于ASC|DESC</param>
        /// <param name="sqlText">Sql查询语句，描述完整的sql查询语句，内部可有参数占位符(@),此参数指定了需要用到的列，尤其是获取Blob字段时会有作用</param>
        /// <param name="otherConnectionStringIndex">数据库连接符在数据库连接字符串字典中的索引值,空引用表示不启用写到不同的数据库中</param>
        /// <returns>返回实体列表</returns>
        public EntityList<MRBaseinfoData> GetAll( string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex )
        {
            try
            {
                // Custom sort and sqlText read with the connection index forwarded. All three
                // values pass through as given.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.GetAll( orderBy, sqlText, otherConnectionStringIndex );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 根据指定的条件获取数据，以列表形式返回
        /// </summary>
        /// <param name="whereClause">参数=>生成的Where条件语句，必须的为生成语句不用添加where关键字如：baseinfoid = '001'，不支持SQL关键字过滤</param>
        /// <returns>返回符合条件的记录列表，以实体类的列表集合</returns>
        public EntityList<MRBaseinfoData> Get( string whereClause )
        {
            try
            {
                // With only a condition string, no ordering is requested here, so the row order is
                // whatever the rules produce.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.Get( whereClause );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 根据指定的条件获取数据，以列表形式返回
        /// </summary>
        /// <param name="whereClause">参数=>生成的Where条件语句，必须的为生成语句不用添加where关键字如：baseinfoid = '001'，不支持SQL关键字过滤</param>
        /// <param name="otherConnectionStringIndex">数据库连接符在数据库连接字符串字典中的索引值,空引用表示不启用写到不同的数据库中</param>
        /// <returns>返回符合条件的记录列表，以实体类的列表集合</returns>
        public EntityList<MRBaseinfoData> Get( string whereClause, Nullable<int> otherConnectionStringIndex )
        {
            try
            {
                // Condition-only read through the connection at the given index, with both values
                // forwarded unchanged.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.Get( whereClause, otherConnectionStringIndex );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 根据指定的条件获取数据，以列表形式返回
        /// </summary>
        /// <param name="whereClause">参数=>生成的Where条件语句，必须的为生成语句不用添加where关键字如：baseinfoid = '001'，不支持SQL关键字过滤</param>
        /// <param name="isOrderBy">是否需要排序</param>
        /// <param name="context">参数=>排序方式:OrderByCol1 ASC,OrderByCol2 DESC</param>
        /// <returns>返回符合条件的记录列表，以实体类的列表集合</returns>
        public EntityList<MRBaseinfoData> Get( string whereClause, bool isOrderBy, string context )
        {
            try
            {
                // A bool in the second position picks this overload. Passing a string there
                // instead selects Get(whereClause, orderBy, sqlText).
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.Get( whereClause, isOrderBy, context );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 根据指定的条件获取数据，以列表形式返回
        /// </summary>
        /// <param name="whereClause">参数=>生成的Where条件语句，必须的为生成语句不用添加where关键字如：baseinfoid = '001'，不支持SQL关键字过滤</param>
        /// <param name="isOrderBy">是否需要排序</param>
        /// <param name="context">参数=>排序方式:OrderByCol1 ASC,OrderByCol2 DESC</param>
        /// <param name="otherConnectionStringIndex">数据库连接符在数据库连接字符串字典中的索引值,空引用表示不启用写到不同的数据库中</param>
        /// <returns>返回符合条件的记录列表，以实体类的列表集合</returns>
        public EntityList<MRBaseinfoData> Get( string whereClause, bool isOrderBy, string context, Nullable<int> otherConnectionStringIndex )
        {
            try
            {
                // Condition, sort flag and context are forwarded together with the connection
                // index, none of them checked here.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.Get( whereClause, isOrderBy, context, otherConnectionStringIndex );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 根据指定的条件获取数据，以列表形式返回,可以自定义排序
        /// </summary>
        /// <param name="whereClause">参数=>生成的Where条件语句，必须的为生成语句不用添加where关键字如：baseinfoid = '001'，不支持SQL关键字过滤</param>
        /// <param name="orderBy">参数=>排序列，如colName1 ASC,排序关键字不限于ASC|DESC</param>
        /// <param name="sqlText">参数=>Sql查询语句，描述完整的sql查询语句，此参数指定了需要用到的列，尤其是获取Blob字段时会有作用</param>
        /// <returns>返回符合条件的记录列表，以实体类的列表集合</returns>
        public EntityList<MRBaseinfoData> Get( string whereClause, string orderBy, string sqlText )
        {
            try
            {
                // sqlText fixes the columns read while whereClause and orderBy narrow and order
                // the rows. All three strings are forwarded as given.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.Get( whereClause, orderBy, sqlText );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 根据指定的条件获取数据，以列表形式返回,可以自定义排序
        /// </summary>
        /// <param name="whereClause">参数=>生成的Where条件语句，必须的为生成语句不用添加where关键字如：baseinfoid = '001'，不支持SQL关键字过滤</param>
        /// <param name="orderBy">参数=>排序列，如colName1 ASC,排序关键字不限于ASC|DESC</param>
        /// <param name="sqlText">参数=>Sql查询语句，描述完整的sql查询语句，此参数指定了需要用到的列，尤其是获取Blob字段时会有作用</param>
        /// <param name="otherConnectionStringIndex">数据库连接符在数据库连接字符串字典中的索引值,空引用表示不启用写到不同的数据库中</param>
        /// <returns>返回符合条件的记录列表，以实体类的列表集合</returns>
        public EntityList<MRBaseinfoData> Get( string whereClause, string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex )
        {
            try
            {
                // Same as the three-string Get, with the connection index passed on unchanged.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.Get( whereClause, orderBy, sqlText, otherConnectionStringIndex );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 根据主键获取一条数据
        /// </summary>
        /// <param name="baseinfoid">病案首页记录主键</param>
        /// <returns>返回一个实体对象</returns>
        public MRBaseinfoData GetByPrimaryKey( string baseinfoid )
        {
            try
            {
                // Returns what the rules return for the key. No existence check is added here, so
                // a missing key does not raise an error at this level.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.GetByPrimaryKey( baseinfoid );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 根据主键获取一条数据
        /// </summary>
        /// <param name="baseinfoid">病案首页记录主键</param>
        /// <param name="otherConnectionStringIndex">数据库连接符在数据库连接字符串字典中的索引值,空引用表示不启用写到不同的数据库中</param>
        /// <returns>返回一个实体对象</returns>
        public MRBaseinfoData GetByPrimaryKey( string baseinfoid, Nullable<int> otherConnectionStringIndex )
        {
            try
            {
                // GetByPrimaryKey(id, null) will not compile, because null fits both this int?
                // overload and the string sqlText one. Cast the null to choose one.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.GetByPrimaryKey( baseinfoid, otherConnectionStringIndex );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 根据主键获取一条数据
        /// </summary>
        /// <param name="baseinfoid">病案首页记录主键</param>
        /// <param name="sqlText">Sql查询语句，描述完整的sql查询语句，此参数指定了需要用到的列，尤其是获取Blob字段时会有作用</param>
        /// <returns>返回一个实体对象</returns>
        public MRBaseinfoData GetByPrimaryKey( string baseinfoid, string sqlText )
        {
            try
            {
                // Lookup by key with sqlText controlling which columns are read. Both strings are
                // forwarded unchanged.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.GetByPrimaryKey( baseinfoid, sqlText );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }

        /// <summary>
        /// 根据主键获取一条数据
        /// </summary>
        /// <param name="baseinfoid">病案首页记录主键</param>
        /// <param name="sqlText">Sql查询语句，描述完整的sql查询语句，此参数指定了需要用到的列，尤其是获取Blob字段时会有作用</param>
        /// <param name="otherConnectionStringIndex">数据库连接符在数据库连接字符串字典中的索引值,空引用表示不启用写到不同的数据库中</param>
        /// <returns>返回一个实体对象</returns>
        public MRBaseinfoData GetByPrimaryKey( string baseinfoid, string sqlText, Nullable<int> otherConnectionStringIndex )
        {
            try
            {
                // Key lookup with a custom column query and the connection index, all forwarded to
                // the rules in one call.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.GetByPrimaryKey( baseinfoid, sqlText, otherConnectionStringIndex );
            }
            catch ( Exception ex )
            {
                throw new Sylatro.ExceptionManagement.LogonException( ex.Message,ex );
            }
        }
        /// <summary>
        /// 获取病人首页
        /// </summary>
        public MRBaseinfoData GetMedicalRecord(string inhosid, int inhosmark)
        {
            try
            {
                // Finds a record by inhosid and inhosmark rather than by baseinfoid. Both values
                // go through untouched.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.GetMedicalRecord(inhosid, inhosmark);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 保存病案首页信息
        /// </summary>
        /// <param name="basedata">病案首页基本信息</param>
        /// <param name="diagnos">病案首页诊断信息</param>
        /// <param name="surgery">病案首页手术信息</param>
        /// <param name="serinfo">病案首页病种信息</param>
        public bool SaveMedicalRecord(MRBaseinfoData basedata, 
            List<MRDiagnosisinfoData> diagnos, 
            List<MRSurgeryinfoData> surgery,
            List<MRSetinfoData> serinfo)
        {
            try
            {
                // All four parts reach the rules in one call, so whether they are written together
                // or separately is decided there. The bool result is returned as is, and false
                // does not throw.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.SaveMedicalRecord(basedata, diagnos, surgery, serinfo);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除病案首页(置标记字段为'X')
        /// </summary>
        /// <param name="basedata">病案首页基本信息</param>
        public bool RemoveMedicalRecord(MRBaseinfoData basedata)
        {
            try
            {
                // A false result is returned, not thrown, so callers must check it to know whether
                // the record was removed.
                BusinessRules.His.MedicalRecord.MRBaseinfoRules businessRules = new BusinessRules.His.MedicalRecord.MRBaseinfoRules();
                return businessRules.RemoveMedicalRecord(basedata);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        #endregion

        #endregion
    }
}
