/*
 * Forwards create, update, delete, save and query calls for T_CHARGEITEM_MAINTENANCE records, held
 * as TChargeitemMaintenanceData or an EntityList of it, to a rules object. Each method builds a
 * new TChargeitemMaintenanceRules, mostly through the ITChargeitemMaintenanceRules interface,
 * passes every argument along unchanged and returns the result, so the facade keeps no state and
 * calls may come in any order. Most operations come in pairs, one with a nullable
 * connection-string index and one without, and the facade never reads that index itself. Every
 * exception is caught and rethrown as LogonException with the same message and the original as
 * inner exception.
 */
using System;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using IBusinessRules.His.Medicare;
using EntityData.His.Medicare;

namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// Business facade层保存表[T_CHARGEITEM_MAINTENANCE]
    /// </summary>
    public class TChargeitemMaintenanceFacade : BusinessFacadeBase
    {
        /// <summary>
        /// 向数据库插入一条记录，如果该表作为插入字段的键是自动增加，则在插入成功后将该字段值赋值为自动增加的值
        /// </summary>
        /// <param name="entity">表[T_CHARGEITEM_MAINTENANCE]的记录实体</param>
        /// <returns>成功返回0</returns> 
        public int Insert( TChargeitemMaintenanceData entity )
        {
            // Only the return value of rules.Insert reaches the caller, and nothing here checks
            // it, so a non-zero result passes back without raising an exception.
            try
            {
                // A new rules object is built on each call and dropped when the method ends, so no
                // rules instance is shared between calls or threads.
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                return rules.Insert(entity);
            }
            catch( System.Exception ex )
            {
                // Any exception, including one that is already a LogonException, becomes a new
                // LogonException, and the first exception's type and stack trace stay reachable
                // only through InnerException.
                throw new LogonException ( ex.Message, ex );
            }
        }
        /// <summary>
        /// 向数据库插入一条记录，如果该表作为插入字段的键是自动增加，则在插入成功后将该字段值赋值为自动增加的值
        /// </summary>
        /// <param name="entity">表[T_CHARGEITEM_MAINTENANCE]的记录实体</param>
        /// <param name="otherConnectionStringIndex">使用的数据库源的链接字符串的索引,0表示平台数据库</param>
        /// <returns>成功返回0</returns> 
        public int Insert( TChargeitemMaintenanceData entity, Int32 ? otherConnectionStringIndex)
        {
            try
            {
                // otherConnectionStringIndex is passed on as given, null included, and what a null
                // index selects is decided beyond this facade.
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                return rules.Insert(entity, otherConnectionStringIndex );
            }
            catch( System.Exception ex )
            {
                // The wrapper takes ex.Message as its own message, so the text a user sees matches
                // what the rules layer reported.
                throw new LogonException ( ex.Message, ex);
            }
        }
        /// <summary>
        /// 向数据库插入一批记录，如果该表作为插入字段的键是自动增加，则在插入成功后将该字段值赋值为自动增加的值
        /// </summary>
        /// <param name="list">表[T_CHARGEITEM_MAINTENANCE]的记录实体列表</param>
		public void Insert( EntityList<TChargeitemMaintenanceData> list )
        {
            try
            {
                // Batch insert returns nothing, so the caller learns of a failed row only through
                // the exception. Whether earlier rows stay written after a failure depends on the
                // rules layer.
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                rules.Insert ( list );
            }
            catch( Exception ex )
            {
                // This catch names Exception without the System prefix, and with using System both
                // name the same type, so it behaves like the other catches.
                throw new LogonException( ex.Message, ex);
            }
        }
        /// <summary>
        /// 向数据库插入一批记录，如果该表作为插入字段的键是自动增加，则在插入成功后将该字段值赋值为自动增加的值
        /// </summary>
		/// <param name="list">表[T_CHARGEITEM_MAINTENANCE]的记录实体列表</param>
        /// <param name="otherConnectionStringIndex">使用的数据库源的链接字符串的索引,0表示平台数据库</param>
        public void Insert( EntityList<TChargeitemMaintenanceData> list, Int32 ? otherConnectionStringIndex ) 
        {
            try
            {
                // Same batch forwarding as the overload above, with the connection index added as
                // the last argument.
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                rules.Insert ( list, otherConnectionStringIndex );
            }
            catch( System.Exception ex )
            {
               throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 向数据库更新一条记录
        /// </summary>
        /// <param name="entity">表[T_CHARGEITEM_MAINTENANCE]的记录实体</param>
        /// <returns>成功返回0</returns> 
        public int Update( TChargeitemMaintenanceData entity )
        {
            try
            {
                // The int result of rules.Update is returned as it is, and the facade adds no
                // meaning to it.
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                return rules.Update ( entity );
            }
            catch( System.Exception ex )
            {
                throw new LogonException ( ex.Message, ex );
            }
        }
        /// <summary>
        /// 更新单挑记录
        /// </summary>
        /// <param name="entity">表[T_CHARGEITEM_MAINTENANCE]的记录实体</param>
        public int UpdateOne(TChargeitemMaintenanceData entity, String strid)
        {
            try
            {
                // Unlike the other methods, the variable here is typed as the concrete
                // TChargeitemMaintenanceRules class rather than ITChargeitemMaintenanceRules, so
                // this call binds to the class's own UpdateOne member.
                BusinessRules.His.Medicare.TChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules();
                // strid goes to the rules layer alongside the entity without being compared with
                // any field of the entity here.
                return rules.UpdateOne(entity,strid);
            }
            catch (System.Exception ex)
            {
                // UpdateOne wraps its failures the same way as the methods that go through the
                // interface.
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 向数据库更新一条记录
        /// </summary>
        /// <param name="entity">表[T_CHARGEITEM_MAINTENANCE]的记录实体</param>
        /// <param name="otherConnectionStringIndex">使用的数据库源的链接字符串的索引,0表示平台数据库</param>
        /// <returns>成功返回0</returns> 
        public int Update( TChargeitemMaintenanceData entity, Int32 ? otherConnectionStringIndex )
        {
            try
            {
                // Passing null for the index forwards a null to the rules layer. It does not fall
                // back to the one-argument Update.
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                return rules.Update ( entity, otherConnectionStringIndex );
            }
            catch( System.Exception ex )
            {
                throw new LogonException ( ex.Message, ex );
            }
        }
        /// <summary>
        /// 向数据库更新一批记录
        /// </summary>
        /// <param name="list">表[T_CHARGEITEM_MAINTENANCE]的记录实体</param>
		public void Update( EntityList<TChargeitemMaintenanceData> list )
        {
            try
            {
                // An empty list is forwarded like any other, and whether it reaches the database
                // at all is up to the rules layer.
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                rules.Update ( list );
            }
            catch( Exception ex )
            {
                throw new LogonException( ex.Message, ex);
            }
        }
        /// <summary>
        /// 向数据库更新一批记录
        /// </summary>
        /// <param name="list">表[T_CHARGEITEM_MAINTENANCE]的记录实体</param>
        /// <param name="otherConnectionStringIndex">使用的数据库源的链接字符串的索引,0表示平台数据库</param>
        public void Update( EntityList<TChargeitemMaintenanceData> list, Int32 ? otherConnectionStringIndex ) 
        {
            try
            {
                // Batch update on the chosen connection. As with the batch insert, no count or
                // status comes back.
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                rules.Update ( list, otherConnectionStringIndex );
            }
            catch( System.Exception ex )
            {
               throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 向数据库删除表[T_CHARGEITEM_MAINTENANCE]记录
        /// </summary>
        /// <returns>成功返回0</returns> 
        public int Delete( System.String chargeitemid )
        {
            try
            {
                // The key is forwarded as a plain string, and the facade does not look up the
                // record or check that it exists before the delete call.
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                return rules.Delete ( chargeitemid );
            }
            catch( System.Exception ex )
            {
                throw new LogonException ( ex.Message, ex );
            }
        }
        /// <summary>
        /// 向数据库删除表[T_CHARGEITEM_MAINTENANCE]记录
        /// </summary>
        /// <param name="otherConnectionStringIndex">使用的数据库源的链接字符串的索引,0表示平台数据库</param>
        /// <returns>成功返回0</returns> 
        public int Delete( System.String chargeitemid, Int32 ? otherConnectionStringIndex )
        {
            try
            {
                // Key-based delete against the chosen connection, with the rules layer's int
                // result returned unchanged.
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                return rules.Delete ( chargeitemid, otherConnectionStringIndex );
            }
            catch( System.Exception ex )
            {
                throw new LogonException ( ex.Message, ex );
            }
        }
        /// <summary>
        /// 根据Entity中的主键删除一条记录
        /// </summary>
        /// <param name="entity">表[T_CHARGEITEM_MAINTENANCE]的记录实体</param>
        /// <returns>成功返回0</returns> 
        public int Delete(TChargeitemMaintenanceData entity)
        {
            try
            {
                // Deletes by the key held inside the entity rather than by a separate string, and
                // the entity's other fields are not read here.
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                return rules.Delete ( entity );
            }
            catch( System.Exception ex )
            {
                throw new LogonException ( ex.Message, ex );
            }
        }
        /// <summary>
        /// 根据Entity中的主键删除一条记录
        /// </summary>
        /// <param name="entity">表[T_CHARGEITEM_MAINTENANCE]的记录实体</param>
        /// <param name="otherConnectionStringIndex">使用的数据库源的链接字符串的索引,0表示平台数据库</param>
        /// <returns>成功返回0</returns> 
        public int Delete(TChargeitemMaintenanceData entity, Int32 ? otherConnectionStringIndex)
        {
            try
            {
                // Entity-key delete on the connection picked by the index, with the result passed
                // back untouched.
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                return rules.Delete ( entity, otherConnectionStringIndex );
            }
            catch( System.Exception ex )
            {
                throw new LogonException ( ex.Message, ex );
            }
        }
        /// <summary>
        /// 根据一批Entity中的主键删除一批记录
        /// </summary>
        /// <param name="list">表[T_CHARGEITEM_MAINTENANCE]的记录实体列表</param>
		public void Delete(EntityList<TChargeitemMaintenanceData> list)
        {
            try
            {
                // Batch delete by the key in each entity of the list. Nothing is returned, so
                // success means only that no exception was raised.
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                rules.Delete ( list );
            }
            catch( System.Exception ex )
            {
               throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 根据一批Entity中的主键删除一批记录
        /// </summary>
        /// <param name="list">表[T_CHARGEITEM_MAINTENANCE]的记录实体列表</param>
        /// <param name="otherConnectionStringIndex">使用的数据库源的链接字符串的索引,0表示平台数据库</param>
        public void Delete(EntityList<TChargeitemMaintenanceData> list, Int32 ? otherConnectionStringIndex)
        {
            try
            {
                // Batch delete on the chosen connection, reporting results the same way as the
                // overload above.
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                rules.Delete ( list, otherConnectionStringIndex );
            }
            catch( System.Exception ex )
            {
               throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 自动判断数据库记录是应该插入还是应该更新
        /// </summary>
        /// <param name="entity">表[T_CHARGEITEM_MAINTENANCE]的记录实体</param>
        public void Save( TChargeitemMaintenanceData entity )
        {
            try
            {
                // The choice between insert and update is made entirely inside rules.Save. The
                // facade neither reads the key nor queries the table first.
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                rules.Save ( entity );
            }
            catch( System.Exception ex )
            {
                // A failure in either the insert path or the update path inside Save arrives as
                // the same LogonException type, so the type does not show which path was taken.
                throw new LogonException ( ex.Message, ex );
            }
        }
        /// <summary>
        /// 自动判断数据库记录是应该插入还是应该更新
        /// </summary>
        /// <param name="entity">表[T_CHARGEITEM_MAINTENANCE]的记录实体</param>
        /// <param name="otherConnectionStringIndex">使用的数据库源的链接字符串的索引,0表示平台数据库</param>
        public void Save( TChargeitemMaintenanceData entity, Int32 ? otherConnectionStringIndex )
        {
            try
            {
                // Save with a connection index. The insert-or-update decision is still made by the
                // rules layer, against whichever data source that index selects.
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                rules.Save ( entity, otherConnectionStringIndex );
            }
            catch( System.Exception ex )
            {
                throw new LogonException ( ex.Message, ex );
            }
        }
        /// <summary>
        /// 自动判断数据库记录是应该插入还是应该更新
        /// </summary>
        /// <param name="list">表[T_CHARGEITEM_MAINTENANCE]的记录实体列表</param>
        public void Save( EntityList<TChargeitemMaintenanceData> list )
        {
            try
            {
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                // Each entity in the list gets the rules layer's insert-or-update handling, and
                // nothing comes back to show which path was taken for each one.
                rules.Save ( list );
            }
            catch ( Exception ex )
            {
                throw new LogonException ( ex.Message, ex );
            }
        }
        /// <summary>
        /// 自动判断数据库记录是应该插入还是应该更新
        /// </summary>
        /// <param name="list">表[T_CHARGEITEM_MAINTENANCE]的记录实体列表</param>
        /// <param name="otherConnectionStringIndex">使用的数据库源的链接字符串的索引,0表示平台数据库</param>
        public void Save( EntityList<TChargeitemMaintenanceData> list, Int32 ? otherConnectionStringIndex )
        {
            try
            {
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                // List save on the connection picked by the index, with no per-entity outcome
                // returned.
                rules.Save ( list, otherConnectionStringIndex );
            }
            catch( System.Exception ex )
            {
                throw new LogonException ( ex.Message, ex );
            }
        }
        /// <summary>
        /// 取表[T_CHARGEITEM_MAINTENANCE]的全部记录
        /// </summary>
        /// <returns>表[T_CHARGEITEM_MAINTENANCE]的全部实体列表</returns>
        public EntityList<TChargeitemMaintenanceData> GetAll()
        {
            try
            {
                // The list from rules.GetAll is returned as it is, with no paging, filtering or
                // copying added here.
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                return rules.GetAll ();
            }
            catch(System.Exception ex)
            {
               // Read failures are wrapped exactly like write failures, so the exception type
               // alone does not tell a read error from a write error.
               throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 取表[T_CHARGEITEM_MAINTENANCE]的全部记录
        /// </summary>
        /// <param name="otherConnectionStringIndex">使用的数据库源的链接字符串的索引,0表示平台数据库</param>
        /// <returns>表[T_CHARGEITEM_MAINTENANCE]的全部实体列表</returns>
        public EntityList<TChargeitemMaintenanceData> GetAll( Int32 ? otherConnectionStringIndex )
        {
            try
            {
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                // The same full read, but against the data source that the index picks.
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch(System.Exception ex)
            {
               throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 取表[T_CHARGEITEM_MAINTENANCE]的全部记录
        /// </summary>
        /// <param name="isOrderBy">是否在返回实体列表前按指定字段排序</param>
		/// <param name="context">按逗号分割的排序字段描述字符串，可指明顺序为Asc/Desc</param>     
        /// <returns>表[T_CHARGEITEM_MAINTENANCE]的排序后的实体列表</returns>
        public EntityList<TChargeitemMaintenanceData> GetAll(bool isOrderBy, string context )
        {
            try
            {
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                // The facade does not check context against any column list. A bad field name is
                // caught only further down, if at all, and would surface as LogonException.
                return rules.GetAll ( isOrderBy, context );
            }
            catch(Exception ex)
            {
                throw new LogonException ( ex.Message, ex );
            }
        }
        /// <summary>
        /// 取表[T_CHARGEITEM_MAINTENANCE]的全部记录
        /// </summary>
        /// <param name="isOrderBy">是否在返回实体列表前按指定字段排序</param>
        /// <param name="context">按逗号分割的排序字段描述字符串，可指明顺序为Asc/Desc</param>    
        /// <param name="otherConnectionStringIndex">使用的数据库源的链接字符串的索引,0表示平台数据库</param>
        /// <returns>表[T_CHARGEITEM_MAINTENANCE]的排序后的实体列表</returns>
        public EntityList<TChargeitemMaintenanceData> GetAll( bool isOrderBy, string context, Int32 ? otherConnectionStringIndex )
        {
            try
            {
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                // Ordered read with a connection index, and all three arguments go on in the order
                // they arrived.
                return rules.GetAll ( isOrderBy, context, otherConnectionStringIndex );
            }
            catch(Exception ex)
            {
                throw new LogonException ( ex.Message, ex );
            }
        }
        /// <summary>
        /// 按指定的sql语句，取表[T_CHARGEITEM_MAINTENANCE]的记录
        /// </summary>
        /// <param name="orderBy">按逗号分割的排序字段描述字符串，可指明顺序为Asc/Desc</param>
        /// <param name="sqlText">标准的按位置的参数sql语句</param>
        /// <returns>表[T_CHARGEITEM_MAINTENANCE]的实体列表</returns>
        public EntityList<TChargeitemMaintenanceData> GetAll( string orderBy, string sqlText ) 
        {
            try
            {
                // Two string arguments bind here, while a bool first argument selects GetAll(bool,
                // string). orderBy comes first and sqlText second, and both are handed on without
                // inspection.
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                return rules.GetAll ( orderBy, sqlText );
            }
            catch(System.Exception ex)
            {
               throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 按指定的sql语句，取表[T_CHARGEITEM_MAINTENANCE]的记录
        /// </summary>
        /// <param name="orderBy">按逗号分割的排序字段描述字符串，可指明顺序为Asc/Desc</param>
        /// <param name="sqlText">标准的按位置的参数sql语句</param>
        /// <param name="otherConnectionStringIndex">使用的数据库源的链接字符串的索引,0表示平台数据库</param>
        /// <returns>表[T_CHARGEITEM_MAINTENANCE]的实体列表</returns>
        public EntityList<TChargeitemMaintenanceData> GetAll(string orderBy, string sqlText, Int32 ? otherConnectionStringIndex)
        {
            try
            {
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                // sqlText and orderBy reach the rules layer exactly as written, with the index
                // appended last.
                return rules.GetAll ( orderBy, sqlText, otherConnectionStringIndex );
            }
            catch(System.Exception ex)
            {
               throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 根据whereClause(位置)指定的查询条件取表[T_CHARGEITEM_MAINTENANCE]的记录
        /// </summary>
        /// <param name="whereClause">只含位置的where的查询条件的参数</param>
        /// <returns>表[T_CHARGEITEM_MAINTENANCE]的实体列表</returns>
        public EntityList<TChargeitemMaintenanceData> Get( System.String whereClause ) 
        {
            try
            {
                // whereClause is forwarded as text, and the facade itself builds no SQL and binds
                // no parameters.
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                return rules.Get ( whereClause );
            }
            catch(System.Exception ex)
            {
               // If a malformed whereClause makes the rules layer throw, the caller sees a
               // LogonException with that error kept as InnerException.
               throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 根据whereClause(位置)指定的查询条件取表[T_CHARGEITEM_MAINTENANCE]的记录
        /// </summary>
        /// <param name="otherConnectionStringIndex">使用的数据库源的链接字符串的索引,0表示平台数据库</param>
        /// <returns>表[T_CHARGEITEM_MAINTENANCE]的实体列表</returns>
        public EntityList<TChargeitemMaintenanceData> Get(System.String whereClause, Int32 ? otherConnectionStringIndex)
        {
            try
            {
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                // Filtered read on the chosen connection. A call like Get(clause, null) binds
                // here, because this is the only two-argument Get.
                return rules.Get ( whereClause, otherConnectionStringIndex );
            }
            catch(System.Exception ex)
            {
               throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 根据whereClause(位置)指定的查询条件，isOrderBy,context指定的排序条件取表[T_CHARGEITEM_MAINTENANCE]的记录
        /// </summary>
        /// <param name="isOrderBy">是否在返回实体列表前按指定字段排序</param>
        /// <param name="context">按逗号分割的排序字段描述字符串，可指明顺序为Asc/Desc</param>
        /// <returns>表[T_CHARGEITEM_MAINTENANCE]的实体列表</returns>
        public EntityList<TChargeitemMaintenanceData> Get(System.String whereClause, bool isOrderBy, string context)
        {
            try
            {
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                // Filter plus ordering, with the three values reaching rules.Get in the same
                // positions.
                return rules.Get ( whereClause, isOrderBy, context );
            }
            catch(Exception ex)
            {
                throw new LogonException ( ex.Message, ex );
            }
        }
        /// <summary>
        /// 根据whereClause(位置)指定的查询条件，isOrderBy,context指定的排序条件取表[T_CHARGEITEM_MAINTENANCE]的记录
        /// </summary>
        /// <param name="otherConnectionStringIndex">使用的数据库源的链接字符串的索引,0表示平台数据库</param>
        /// <returns>表[T_CHARGEITEM_MAINTENANCE]的实体列表</returns>
        public EntityList<TChargeitemMaintenanceData> Get( System.String whereClause, bool isOrderBy, string context, Int32 ? otherConnectionStringIndex )
        {
            try
            {
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                // Four-argument variant that adds the connection index last and otherwise matches
                // the overload above.
                return rules.Get ( whereClause, isOrderBy, context, otherConnectionStringIndex );
            }
            catch(Exception ex)
            {
                throw new LogonException ( ex.Message, ex );
            }
        }
        /// <summary>
        /// 按指定的sql语句，取表[T_CHARGEITEM_MAINTENANCE]的记录
        /// </summary>
        /// <param name="whereClause">只含位置的where的查询条件的参数</param>
        /// <param name="orderBy">按逗号分割的排序字段描述字符串，可指明顺序为Asc/Desc</param>
        /// <param name="sqlText">标准的按位置的参数sql语句</param>
        /// <returns>表[T_CHARGEITEM_MAINTENANCE]的实体列表</returns>
        public EntityList<TChargeitemMaintenanceData> Get( string whereClause, string orderBy, string sqlText ) 
        {
            try
            {
                // Three strings bind here. A bool as the second argument selects the whereClause,
                // isOrderBy, context overload instead.
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                return rules.Get ( whereClause, orderBy, sqlText );
            }
            catch(System.Exception ex)
            {
               throw new LogonException(ex.Message,ex);
            }
        }

        /// <summary>
        /// 按指定的sql语句，取表[T_CHARGEITEM_MAINTENANCE]的记录
        /// </summary>
        /// <param name="whereClause">只含位置的where的查询条件的参数</param>
        /// <param name="orderBy">按逗号分割的排序字段描述字符串，可指明顺序为Asc/Desc</param>
        /// <param name="sqlText">标准的按位置的参数sql语句</param>
        /// <param name="otherConnectionStringIndex">使用的数据库源的链接字符串的索引,0表示平台数据库</param>
        /// <returns>表[T_CHARGEITEM_MAINTENANCE]的实体列表</returns>
        public EntityList<TChargeitemMaintenanceData> Get(string whereClause, string orderBy, string sqlText, Int32 ? otherConnectionStringIndex)
        {
            try
            {
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                // The where clause, ordering and full SQL text all go on together, and how they
                // are combined is left to the rules layer.
                return rules.Get ( whereClause, orderBy, sqlText, otherConnectionStringIndex );
            }
            catch(System.Exception ex)
            {
               throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 根据指定主键，取表[T_CHARGEITEM_MAINTENANCE]的记录
        /// </summary>
        /// <returns>表[T_CHARGEITEM_MAINTENANCE]的记录实体</returns>
        public TChargeitemMaintenanceData GetByPrimaryKey( System.String chargeitemid )
        {
            try
            {
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                // A null chargeitemid is not caught here. Whatever the rules layer returns for a
                // missing key comes back unchanged, whether that is null or something else.
                return rules.GetByPrimaryKey ( chargeitemid );
            }
            catch(System.Exception ex)
            {
               throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 根据指定主键，取表[T_CHARGEITEM_MAINTENANCE]的记录
        /// </summary>
        /// <param name="otherConnectionStringIndex">使用的数据库源的链接字符串的索引,0表示平台数据库</param>
        /// <returns>表[T_CHARGEITEM_MAINTENANCE]的记录实体</returns> 
        public TChargeitemMaintenanceData GetByPrimaryKey( System.String chargeitemid, Int32 ? otherConnectionStringIndex )
        {
            try
            {
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                // GetByPrimaryKey(key, null) is ambiguous, because a null literal fits both this
                // Int32? overload and the string sqlText overload, so such a call needs a cast to
                // compile.
                return rules.GetByPrimaryKey ( chargeitemid, otherConnectionStringIndex );
            }
            catch(System.Exception ex)
            {
               throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 根据指定主键和sql查询语句，取表[T_CHARGEITEM_MAINTENANCE]的记录
        /// </summary>
        /// <param name="chargeitemid">主键值</param>
        /// <param name="sqlText">标准的含primaryKey参数的sql语句</param>
        /// <returns>表[T_CHARGEITEM_MAINTENANCE]的记录实体</returns> 
        public TChargeitemMaintenanceData GetByPrimaryKey( System.String chargeitemid, string sqlText ) 
        {
            try
            {
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                // Both strings are passed on without checking that sqlText actually contains a key
                // parameter.
                return rules.GetByPrimaryKey ( chargeitemid, sqlText );
            }
            catch(System.Exception ex)
            {
               throw new LogonException(ex.Message,ex);
            }
        }
        /// <summary>
        /// 根据指定主键和sql查询语句，取表[T_CHARGEITEM_MAINTENANCE]的记录
        /// </summary>
        /// <param name="chargeitemid">主键值</param>
        /// <param name="sqlText">标准的含primaryKey参数的sql语句</param>
        /// <param name="otherConnectionStringIndex">使用的数据库源的链接字符串的索引,0表示平台数据库</param>
        /// <returns>表[T_CHARGEITEM_MAINTENANCE]的记录实体</returns> 
        public TChargeitemMaintenanceData GetByPrimaryKey(System.String chargeitemid, string sqlText, Int32 ? otherConnectionStringIndex)
        {
            try
            {
                ITChargeitemMaintenanceRules rules = new BusinessRules.His.Medicare.TChargeitemMaintenanceRules ();
                // Key, custom SQL and connection index are forwarded in that order, and the record
                // comes back untouched.
                return rules.GetByPrimaryKey ( chargeitemid, sqlText, otherConnectionStringIndex );
            }
            catch(System.Exception ex)
            {
               // Like every method here, this one adds no retry, so a single failure ends the call
               // with a LogonException.
               throw new LogonException(ex.Message,ex);
            }
        }
    }
}
