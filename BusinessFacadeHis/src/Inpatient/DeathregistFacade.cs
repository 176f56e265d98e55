/*
 * Provides insert, update, delete, save and query calls for DeathregistData records; each builds a
 * new DeathregistRules object, passes its arguments straight through and hands the result back
 * unchanged. Records are keyed by the single string inhosid, which the key-based Delete and
 * GetByPrimaryKey calls use. The class has no fields, so calls share no state and need no
 * particular order. Each operation has a twin that adds an int? connection index as its last
 * parameter and forwards it as received. Every method converts any exception from construction or
 * from the rules call into a LogonException that keeps the original message and holds the original
 * as its inner exception.
 */
using System;
using EntityData.His.Inpatient;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using IBusinessRules.His.Inpatient;
using BusinessRules.His.Inpatient;

namespace BusinessFacade.His.Inpatient
{
    /// <summary>
    /// DeathregistFacade(Inpatient/商务层/业务外观)。 
    /// </summary>	
    public class DeathregistFacade:BusinessFacadeBase
    {
        /// <summary>
        /// 保存一条记录。
        /// </summary>
        /// <param name="entity">保存的实体。</param>
        /// <returns>保存的记录数。</returns>
        public int Insert( EntityData.His.Inpatient.DeathregistData entity)
        {
            // Both the rules construction and the insert sit inside the try, so an exception from
            // either ends up in the catch below.
            try
            {
                // Each call makes its own rules object, declared through the IDeathregistRules
                // interface; no instance is kept or reused between facade calls.
                IDeathregistRules rules = new DeathregistRules();
                // The saved-record count is returned exactly as the rules layer reports it; for
                // example, a result of 1 reaches the caller as 1 and 0 as 0, with no check here.
                return rules.Insert( entity );			
            }
            catch(Exception ex)
            {
                // The catch takes every exception type, so one that is already a LogonException is
                // wrapped once more. Only the message text is copied to the new exception; the
                // type, stack trace and other details of the failure stay on the inner exception.
                LogonException exception = new LogonException(ex.Message,ex);
                // The new exception is thrown rather than the caught one rethrown, so its own
                // stack trace begins here.
                throw exception;
            }
        }

        /// <summary>
        /// 保存一条记录。
        /// </summary>
        /// <param name="entity">保存的实体。</param>
        /// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
        /// <returns>保存的记录数。</returns>
        public int Insert( EntityData.His.Inpatient.DeathregistData entity,int? otherConnectionStringIndex)
        {
            // Runs the same steps as the overload above; only the extra connection index differs.
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // A null index stays null and any other value passes unchanged; this method
                // neither reads, defaults nor range-checks it.
                return rules.Insert( entity , otherConnectionStringIndex);	
            }
            catch(Exception ex)
            {
                // Failures on any connection index come back as the same LogonException type.
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }
        }
        
        /// <summary>
        /// 保存记录集合。
        /// </summary>
        /// <param name="list">保存的实体集合。</param>
        public void Insert( EntityList<EntityData.His.Inpatient.DeathregistData> list )
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // One call hands the whole list to the rules layer, and nothing is returned, so
                // the caller learns of failure only through an exception.
                rules.Insert( list );
            }
            catch(Exception ex)
            {
                LogonException exception =new LogonException(ex.Message,ex);
                // The list overload converts failures in the same way, so callers catch
                // LogonException whether they save one record or many.
                throw exception;
            }
        }
        
        /// <summary>
        /// 保存记录集合。
        /// </summary>
        /// <param name="list">保存的实体集合。</param>
        /// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
        public void Insert( EntityList<EntityData.His.Inpatient.DeathregistData> list,int? otherConnectionStringIndex)
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // The list is not opened, counted or checked here; an empty or null list goes to
                // the rules layer exactly as passed.
                rules.Insert( list , otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }
        }
        
        /// <summary>
        /// 更新一条记录。
        /// </summary>
        /// <param name="entity">更新的实体。</param>
        /// <returns>更新记录的数目。</returns>
        public int Update ( EntityData.His.Inpatient.DeathregistData entity )
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // The updated-record count is returned unchanged; deciding whether 0 means a
                // missing record is left to the caller.
                return rules.Update ( entity );			
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                // The original exception is reachable through InnerException; a handler that tests
                // only the outer type always sees LogonException.
                throw exception;
            }
        }
        
        /// <summary>
        /// 更新一条记录。
        /// </summary>
        /// <param name="entity">更新的实体。</param>
        /// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
        /// <returns>更新记录的数目。</returns>
         public int Update ( EntityData.His.Inpatient.DeathregistData entity,int? otherConnectionStringIndex)
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // Forwards the entity and the index in the facade's own parameter order.
                return rules.Update ( entity , otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }
        }
        
        /// <summary>
        /// 更新记录集合。
        /// </summary>
        /// <param name="list">更新的实体集合。</param>
        public void Update( EntityList<EntityData.His.Inpatient.DeathregistData> list )
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // Returns void like the list Insert, so the facade reports no per-record update
                // results.
                rules.Update( list );
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }
        }
        
        /// <summary>
        /// 更新记录集合。
        /// </summary>
        /// <param name="list">更新的实体集合。</param>
        /// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
        public void Update( EntityList<EntityData.His.Inpatient.DeathregistData> list,int? otherConnectionStringIndex)
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // A failure part-way through the list reaches the caller as a single
                // LogonException; this method reports no partial progress.
                rules.Update( list , otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }
        }
        
        /// <summary>
        /// 通过主键删除一条记录
        /// </summary>
        /// <param name="inhosid">住院流水号</param>
        /// <returns>删除记录的数目。</returns>
        public int Delete( string inhosid )
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // The key is a single string; for example, Delete("X") calls rules.Delete("X") and
                // returns the number of records it reports as deleted.
                return rules.Delete( inhosid );
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                // A caller that needs to tell different rules-layer failures apart must inspect
                // the inner exception, since the outer type is LogonException in every case.
                throw exception;
            }
        }
        
        /// <summary>
        /// 通过主键删除一条记录
        /// </summary>
        /// <param name="inhosid">住院流水号</param>
        /// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
        /// <returns>删除记录的数目。</returns>
         public int Delete( string inhosid,int? otherConnectionStringIndex)
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // The key and connection index are passed in the order they arrive; the delete
                // count comes back without change.
                return rules.Delete( inhosid , otherConnectionStringIndex );
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }
        }
        

        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="entity">删除的实体</param>
        public int Delete( EntityData.His.Inpatient.DeathregistData entity )
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // Deletes by passing the whole entity; the facade extracts no key value of its
                // own.
                return rules.Delete( entity );
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }
        }
        
        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="entity">删除的实体</param>
        /// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
        public int Delete( EntityData.His.Inpatient.DeathregistData entity,int? otherConnectionStringIndex)
        
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // Returns an int count, unlike the list Delete below, which returns nothing.
                return rules.Delete( entity ,otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }
        }
        
      
        /// <summary>
        /// 删除记录集合
        /// </summary>
        /// <param name="list">删除实体的集合</param>
        public void Delete( EntityList<EntityData.His.Inpatient.DeathregistData> list )
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // The list is handed over in one call, with no loop or item check in this facade.
                rules.Delete( list );
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }
        }
        
        /// <summary>
        /// 删除记录集合
        /// </summary>
        /// <param name="list">删除实体的集合</param>
        /// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
        public void Delete( EntityList<EntityData.His.Inpatient.DeathregistData> list,int? otherConnectionStringIndex)
        
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // Makes the same single call as above, with the connection index added last.
                rules.Delete( list , otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }
        }
        
        /// <summary>
        /// 保存一条记录，注意可能根据实体的状态来判断是调用Insert还是Update
        /// </summary>
        /// <param name="entity">保存的实体</param>
        public void Save( EntityData.His.Inpatient.DeathregistData entity )
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // Save returns void, so the caller cannot see from the result which path the rules
                // layer took or how many records changed.
                rules.Save( entity );
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                // Throwing from the catch ends the method on failure; there is no cleanup or retry
                // in this facade.
                throw exception;
            }
        }
        
        /// <summary>
        /// 保存一条记录，注意可能根据实体的状态来判断是调用Insert还是Update
        /// </summary>
        /// <param name="entity">保存的实体。</param>
        /// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
        public void Save ( EntityData.His.Inpatient.DeathregistData entity,int? otherConnectionStringIndex)
        
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // The entity and index are forwarded together, and exceptions are converted as in
                // every other method.
                rules.Save ( entity , otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }
        }
        
        /// <summary>
        /// 保存记录集合。
        /// </summary>
        /// <param name="list">保存的实体集合。</param>
        public void Save( EntityList<EntityData.His.Inpatient.DeathregistData> list )
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // The list is saved in one rules call with no return value.
                rules.Save( list );
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }
        }
        
        /// <summary>
        /// 保存记录集合。
        /// </summary>
        /// <param name="list">保存的实体集合。</param>
        /// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
        public void Save( EntityList<EntityData.His.Inpatient.DeathregistData> list,int? otherConnectionStringIndex)
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // The list and connection index go through unchanged in one call.
                rules.Save( list , otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                // Wrapped and thrown like every other failure in this class.
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }
        }
        
        /// <summary>
        /// 根据条件取得所有记录集。
        /// </summary>
        /// <returns>记录集。</returns>
        public EntityList<EntityData.His.Inpatient.DeathregistData> GetAll()
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // No filter or ordering is applied here; the list object from the rules layer is
                // returned as the same reference, and a null result is not replaced.
                return  rules.GetAll();
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                // Any query failure reaches the caller as a LogonException; no empty list is
                // returned in its place.
                throw exception;
            }
        }
        
       /// <summary>
        /// 根据条件取得所有记录集。
        /// </summary>
        /// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
        /// <returns>记录集。</returns>
        public EntityList<EntityData.His.Inpatient.DeathregistData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // GetAll(null) binds to this overload, since it is the only GetAll with one
                // parameter; the null then goes to the rules layer as received.
                return  rules.GetAll(otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }
        }
        /// <summary>
        /// 根据条件取得所有记录集。
        /// </summary>
        /// <param name="isOrderBy">是否需要排序。</param>
        /// <param name="context">需要排序的列的名称和顺序。</param>
        /// <returns>记录集。</returns>
        public EntityList<EntityData.His.Inpatient.DeathregistData> GetAll(bool isOrderBy,string context)
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // isOrderBy and context are forwarded as a pair; this facade does not check that
                // context holds usable ordering text when isOrderBy is true.
                return rules.GetAll(isOrderBy,context);
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }
        }
        
        /// <summary>
        /// 根据条件取得所有记录集。
        /// </summary>
        /// <param name="isOrderBy">是否需要排序。</param>
        /// <param name="context">需要排序的列的名称和顺序。</param>
        /// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
        /// <returns>记录集。</returns>
        public EntityList<EntityData.His.Inpatient.DeathregistData> GetAll(bool isOrderBy,string context,int? otherConnectionStringIndex)
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // The ordering pair is followed by the connection index as the third argument.
                return rules.GetAll(isOrderBy,context,otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }
        }
        
        
        /// <summary>
        /// 根据条件取得所有记录集。
        /// </summary>
        /// <param name="orderBy">排序的列名称和顺序。</param>
        /// <param name="sqlText">查询语句。</param>
        /// <returns>记录集。</returns>
        public EntityList<EntityData.His.Inpatient.DeathregistData> GetAll(string orderBy,string sqlText)
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // The first argument's type chooses the overload: GetAll(true, x) binds to the
                // bool form, while a string or null first argument binds here, because null cannot
                // convert to bool.
                return rules.GetAll(orderBy,sqlText);
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }
        }
        
        /// <summary>
        /// 根据条件取得所有记录集。
        /// </summary>
        /// <param name="orderBy">排序的列名称和顺序。</param>
        /// <param name="sqlText">查询语句。</param>
        /// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
        /// <returns>记录集。</returns>
        public EntityList<EntityData.His.Inpatient.DeathregistData> GetAll(string orderBy,string sqlText,int? otherConnectionStringIndex)
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // orderBy and sqlText keep their order, with the index last.
                return rules.GetAll(orderBy,sqlText,otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }
        }
        
        
        /// <summary>
        /// 根据查询条件取得记录集。
        /// </summary>
        /// <param name="whereClause">过滤条件</param>
        /// <returns>记录集。</returns>
        public EntityList<EntityData.His.Inpatient.DeathregistData> Get(string whereClause)
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // The where clause text is passed on unaltered; this facade adds no quoting,
                // escaping or checks of its own.
                return rules.Get(whereClause);
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                // A where clause that makes the rules call throw arrives as a LogonException, with
                // that failure as its inner exception.
                throw exception;
            }
        }
        
        /// <summary>
        /// 根据查询条件取得记录集。
        /// </summary>
        /// <param name="whereClause">过滤条件</param>
        /// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
        /// <returns>记录集。</returns>
        public EntityList<EntityData.His.Inpatient.DeathregistData> Get(string whereClause,int? otherConnectionStringIndex)
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // Get(x, null) binds here, since this is the only Get with two parameters.
                return rules.Get(whereClause,otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }
        }

        /// <summary>
        /// 根据查询条件取得记录集。
        /// </summary>
        /// <param name="whereClause">过滤条件。</param>
        /// <param name="isOrderBy">是否需要排序。</param>
        /// <param name="context">需要排序的列的名称和顺序。</param>
        /// <returns>记录集。</returns>
        public EntityList<EntityData.His.Inpatient.DeathregistData> Get(string whereClause,bool isOrderBy,string context)
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // The filter, ordering flag and ordering text reach the rules layer together, in
                // the order received.
                return rules.Get(whereClause, isOrderBy,context);
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }
        }
        
        /// <summary>
        /// 根据查询条件取得记录集。
        /// </summary>
        /// <param name="whereClause">过滤条件。</param>
        /// <param name="isOrderBy">是否需要排序。</param>
        /// <param name="context">需要排序的列的名称和顺序。</param>
        /// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
        /// <returns>记录集。</returns>
        public EntityList<EntityData.His.Inpatient.DeathregistData> Get(string whereClause,bool isOrderBy,string context,int? otherConnectionStringIndex)
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // Adds the connection index as the fourth argument; nothing else changes from the
                // overload above.
                return rules.Get(whereClause, isOrderBy,context,otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }
        }

        /// <summary>
        /// 根据查询条件取得记录集。
        /// </summary>
        /// <param name="whereClause">过滤条件。</param>
        /// <param name="orderBy">排序的列名称和顺序。</param>
        /// <param name="sqlText">查询语句。</param>
        /// <returns>记录集。</returns>
        public EntityList<EntityData.His.Inpatient.DeathregistData> Get(string whereClause,string orderBy,string sqlText)
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // A literal true or false second argument binds to the isOrderBy overload; a
                // string or null second argument binds here, since null cannot convert to bool.
                return rules.Get(whereClause, orderBy,sqlText);
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }
        }
        
        /// <summary>
        /// 根据查询条件取得记录集。
        /// </summary>
        /// <param name="whereClause">过滤条件。</param>
        /// <param name="orderBy">排序的列名称和顺序。</param>
        /// <param name="sqlText">查询语句。</param>
        /// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
        /// <returns>记录集。</returns>
        public EntityList<EntityData.His.Inpatient.DeathregistData> Get(string whereClause,string orderBy,string sqlText,int? otherConnectionStringIndex)
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // All three text arguments and the index go through as one call, index last.
                return rules.Get(whereClause, orderBy,sqlText,otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }
        }
  
        /// <summary>
        /// 根据主键属性取得一条记录。
        /// </summary>
        /// <param name="inhosid">住院流水号</param>
        /// <returns>记录。</returns>
        public EntityData.His.Inpatient.DeathregistData GetByPrimaryKey (string inhosid)
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // Returns whatever single entity the rules layer produces for inhosid, including a
                // null result, with no extra check in this facade.
                return rules.GetByPrimaryKey ( inhosid );
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                // A lookup that throws is wrapped here; the facade never substitutes a null entity
                // for a failed lookup.
                throw exception;
            }	
        }
        
        /// <summary>
        /// 根据主键属性取得一条记录。
        /// </summary>
        /// <param name="inhosid">住院流水号</param>
        /// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
        /// <returns>记录。</returns>
         public EntityData.His.Inpatient.DeathregistData GetByPrimaryKey (string inhosid,int? otherConnectionStringIndex)
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // A literal null second argument matches both this overload and the sqlText
                // overload below, so the compiler reports an ambiguous call; callers pass
                // (int?)null or a typed variable to reach this one.
                return rules.GetByPrimaryKey ( inhosid , otherConnectionStringIndex );
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }	
        }
        
        
        /// <summary>
        /// 根据主键属性和查询语句取得记录。
        /// </summary>
        /// <param name="inhosid">住院流水号</param>
        /// <param name="sqlText">查询语句。</param>
        /// <returns>记录。</returns>
        public EntityData.His.Inpatient.DeathregistData GetByPrimaryKey (string inhosid,string sqlText)
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // The key comes first and the query text second, as received; this facade builds
                // no SQL of its own.
                return rules.GetByPrimaryKey (  inhosid  ,  sqlText );
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                throw exception;
            }	
        }
        
        /// <summary>
        /// 根据主键属性和查询语句取得记录。
        /// </summary>
        /// <param name="inhosid">住院流水号</param>
        /// <param name="sqlText">查询语句。</param>
        /// <param name="otherConnectionStringIndex">使用第几个连接对象来操作数据库。若不传，则为0，代表使用默认的连接对象，若传1，代表使用配置文件中第二个连接对象。</param>
        /// <returns>记录。</returns>
         public EntityData.His.Inpatient.DeathregistData GetByPrimaryKey (string inhosid,string sqlText,int? otherConnectionStringIndex)
        {
            try
            {
                IDeathregistRules rules = new DeathregistRules();
                // Key, query text and connection index are forwarded in that order, and the
                // resulting entity is returned unchanged.
                return rules.GetByPrimaryKey (  inhosid  ,  sqlText , otherConnectionStringIndex );
            }
            catch(Exception ex)
            {
                LogonException exception=new LogonException(ex.Message,ex);
                // The last method follows the same wrap-and-throw rule, so every failure raised
                // inside this class's try blocks reaches callers as a LogonException.
                throw exception;
            }	
        }
    
    }
}
