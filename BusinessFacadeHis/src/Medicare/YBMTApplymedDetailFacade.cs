/*
 * Forwards insert, update, delete, save and query calls for YBMTApplymedDetailData records to the
 * rules layer and returns whatever comes back. Every public method builds a new
 * YBMTApplymedDetailRules, calls the method of the same name with the same arguments through the
 * IYBMTApplymedDetailRules interface, and adds no logic of its own. The class declares no fields,
 * so calls share no state and may come in any order. Any exception raised while building or
 * calling the rules object is rethrown as a LogonException. That exception keeps the original
 * message and holds the original as InnerException. Every overload has a twin that also takes a
 * nullable connection-string index, which is passed down unchanged.
 */
using System;
using Sylatro.ExceptionManagement;
using  EntityData.His.Medicare;
using BusinessRules.His.Medicare;
using IBusinessRules.His.Medicare;

namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// Derives from BusinessFacadeBase and declares no fields or constructor, so an instance
    /// carries nothing between calls beyond what the base class holds; creating one per request or
    /// sharing one gives the same results from these methods.
    /// </summary>
    public class YBMTApplymedDetailFacade : SystemFramework.NewCommon.BusinessFacadeBase
    {
        #region 医保门特用药明细.Common.Insert增加数据
        /// <summary>
        /// [自动生成接口]Common.Insert增加数据。
        /// </summary>
        /// <function>Insert</function>
        /// <param name="entity">数据实体类</param>   
        public int Insert(EntityData.His.Medicare.YBMTApplymedDetailData entity)
        {
            // The try covers the construction of the rules object as well as the call, so a
            // failure inside the YBMTApplymedDetailRules constructor also reaches the caller as a
            // LogonException.
            try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                // The int comes straight from the rules layer; this facade neither checks nor
                // changes it, so its meaning is fixed entirely by the rules implementation.
                return iYBMTApplymedDetailRules.Insert(entity);
            }
            catch (Exception exceptionThrown)
            {
                // Wrapping changes the type callers see: whatever was thrown, from a database
                // error to a bad argument, arrives as LogonException with the same Message, so a
                // caller that needs the real cause must look at InnerException, whose stack trace
                // is kept there.
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }

        /// <summary>
        /// [自动生成接口]Common.Insert增加数据。
        /// </summary>
        /// <function>Insert</function>
        /// <param name="entity">数据实体类</param> 		
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串，取值可参照Constant.ConnectionStrings.DEFAULT字段，0为默认值</param>      
        public int Insert(EntityData.His.Medicare.YBMTApplymedDetailData entity, int? otherConnectionStringIndex)
        {
            try
            {
                // Because a new rules object is built on each call, nothing such as an earlier
                // connection choice carries over; the index has to be supplied on every call that
                // wants it.
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                // The nullable index is forwarded as received, null included; the facade itself
                // does no null or range check on it.
                return iYBMTApplymedDetailRules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }

        #region 批量操作

        /// <summary>
        /// [自动生成接口]Common.Insert增加数据。
        /// </summary>
        /// <function>Insert</function>
        /// <param name="list">数据实体类集合</param> 		
        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplymedDetailData> list)
        {
            try
            {
                // The batch form returns void, so callers get no count back; if the rules layer
                // fails part-way through the list, the caller only sees the wrapped exception, and
                // which rows were already written is decided below this layer.
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                // The caller's EntityList reference is handed over without being copied or checked
                // for null or emptiness by this facade.
                iYBMTApplymedDetailRules.Insert(list);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }

        }


        /// <summary>
        /// [自动生成接口]Common.Insert增加数据。
        /// </summary>
        /// <function>Insert</function>
        /// <param name="list">数据实体类集合</param> 
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串，取值可参照Constant.ConnectionStrings.DEFAULT字段，0为默认值</param>      
        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplymedDetailData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                // Same batch delegation as the overload above, with the connection index added as
                // the second argument in the order the rules method expects.
                iYBMTApplymedDetailRules.Insert(list, otherConnectionStringIndex);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }

        }
        #endregion
        #endregion

        #region 医保门特用药明细.Update更新数据
        /// <summary>
        /// [自动生成接口]Update更新数据。
        /// </summary>
        /// <function>Update</function>
        /// <param name="entity">数据实体类</param>
        public int Update(EntityData.His.Medicare.YBMTApplymedDetailData entity)
        {
            try
            {
                // Update has the same shape as Insert: the entity reference is passed with no
                // pre-check, so a null entity reaches the rules layer and any exception it causes
                // comes back wrapped as LogonException.
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                // Returns the rules layer's int unaltered, the same as the Insert overloads do.
                return iYBMTApplymedDetailRules.Update(entity);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }

        /// <summary>
        /// [自动生成接口]Update更新数据。
        /// </summary>
        /// <function>Update</function>
        /// <param name="entity">数据实体类</param>	
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串，取值可参照Constant.ConnectionStrings.DEFAULT字段，0为默认值</param>      
        public int Update(EntityData.His.Medicare.YBMTApplymedDetailData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                // The index lets the update go through a connection other than the one the
                // single-argument overload uses, with the choice resolved in the rules layer.
                return iYBMTApplymedDetailRules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }
        #region 批量操作

        /// <summary>
        /// [自动生成接口]Update更新数据。
        /// </summary>
        /// <function>Update</function>
        /// <param name="list">数据实体类集合</param>
        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplymedDetailData> list)
        {
            try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                // No per-item result is collected here; the whole list is passed in one call and
                // the method returns void.
                iYBMTApplymedDetailRules.Update(list);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }

        /// <summary>
        /// [自动生成接口]Update更新数据。
        /// </summary>
        /// <function>Update</function>
        /// <param name="list">数据实体类</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串，取值可参照Constant.ConnectionStrings.DEFAULT字段，0为默认值</param>      
        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplymedDetailData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                // Batch update on the chosen connection; a failure for any item surfaces once, as
                // a single LogonException for the whole call.
                iYBMTApplymedDetailRules.Update(list, otherConnectionStringIndex);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }


        #endregion
        #endregion

        #region 医保门特用药明细.Delete删除数据
        /// <summary>
        /// [自动生成接口]Delete删除数据。
        /// </summary>
        /// <function>Delete</function>
        /// <param name="mtapplymeddetailno">主键</param>
        public int Delete(string mtapplymeddetailno)
        {
            try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                // Deletes by key string; the facade does not screen a null or empty key, so such a
                // value goes to the rules layer as is.
                return iYBMTApplymedDetailRules.Delete(mtapplymeddetailno);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }

        /// <summary>
        /// [自动生成接口]Delete删除数据。
        /// </summary>
        /// <function>Delete</function>
        /// <param name="mtapplymeddetailno">主键</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串，取值可参照Constant.ConnectionStrings.DEFAULT字段，0为默认值</param>      
        public int Delete(string mtapplymeddetailno, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                // Key-based delete with the connection index appended after the key, matching the
                // argument order of the rules method.
                return iYBMTApplymedDetailRules.Delete(mtapplymeddetailno, otherConnectionStringIndex);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }


        /// <summary>
        /// [自动生成接口]Delete删除数据。
        /// </summary>
        /// <function>Delete</function>
        /// <param name="entity">数据实体</param>
        public int Delete(EntityData.His.Medicare.YBMTApplymedDetailData entity)
        {
            try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                // Deletes by whole entity rather than by key string; the facade extracts nothing
                // from the entity and leaves it to the rules layer to decide which row it names.
                return iYBMTApplymedDetailRules.Delete(entity);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }

        /// <summary>
        /// [自动生成接口]Delete删除数据。
        /// </summary>
        /// <function>Delete</function>
        /// <param name="entity">数据实体</param>	
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串，取值可参照Constant.ConnectionStrings.DEFAULT字段，0为默认值</param>      
        public int Delete(EntityData.His.Medicare.YBMTApplymedDetailData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                // Entity-based delete on the chosen connection; the int result is returned without
                // interpretation.
                return iYBMTApplymedDetailRules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }

        #region 批量操作

        /// <summary>
        /// [自动生成接口]Delete删除数据。
        /// </summary>
        /// <function>Delete</function>
        /// <param name="list">删除的实体集合</param>
        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplymedDetailData> list)
        {
            try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                // Batch delete returns void, so callers cannot learn from this layer how many rows
                // were removed.
                iYBMTApplymedDetailRules.Delete(list);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }

        /// <summary>
        /// [自动生成接口]Delete删除数据。
        /// </summary>
        /// <function>Delete</function>
        /// <param name="list">数据实体类</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串，取值可参照Constant.ConnectionStrings.DEFAULT字段，0为默认值</param>      
        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplymedDetailData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                // Batch delete on the chosen connection; as with the other list overloads, the
                // list reference goes through without being copied.
                iYBMTApplymedDetailRules.Delete(list, otherConnectionStringIndex);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }
        #endregion
        #endregion

        #region 医保门特用药明细.Save保存数据
        /// <summary>
        /// [自动生成接口]Save保存数据。
        /// </summary>
        /// <function>Save</function>
        /// <param name="entity">保存实体类</param>
        public void Save(EntityData.His.Medicare.YBMTApplymedDetailData entity)
        {
            try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                // Save returns void, unlike Insert and Update which return an int, so callers of
                // Save get no count or status back from this layer; only an exception signals
                // failure.
                iYBMTApplymedDetailRules.Save(entity);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }

        }


        /// <summary>
        /// [自动生成接口]Save保存数据。
        /// </summary>
        /// <function>Save</function>
        /// <param name="entity">保存实体类</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串，取值可参照Constant.ConnectionStrings.DEFAULT字段，0为默认值</param>      
        public void Save(EntityData.His.Medicare.YBMTApplymedDetailData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                // Single-entity save with the connection index passed unchanged.
                iYBMTApplymedDetailRules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }

        }
        #region 批量操作

        /// <summary>
        /// [自动生成接口]Save保存数据。
        /// </summary>
        /// <function>Save</function>
        /// <param name="list">保存的实体集合</param>
        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplymedDetailData> list)
        {
            try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                // Batch save in one rules call; no looping or per-item handling happens in the
                // facade.
                iYBMTApplymedDetailRules.Save(list);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }

        }

        /// <summary>
        /// [自动生成接口]Save保存数据。
        /// </summary>
        /// <function>Save</function>
        /// <param name="list">保存的实体集合</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串，取值可参照Constant.ConnectionStrings.DEFAULT字段，0为默认值</param>      
        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplymedDetailData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                // Batch save on the chosen connection, with the list and index passed in that
                // order.
                iYBMTApplymedDetailRules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }

        }

        #endregion
        #endregion

        #region 医保门特用药明细.GetAll查询数据
        /// <summary>
        /// [自动生成接口]GetAll查询数据。
        /// </summary>
        /// <function>GetAll</function>
        public  SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplymedDetailData> GetAll()
        {
        	try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new  YBMTApplymedDetailRules();
                // The EntityList built by the rules layer is returned as is; the facade adds no
                // filter, paging or ordering.
                return iYBMTApplymedDetailRules.GetAll();
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }
        /// <summary>
        /// [自动生成接口]GetAll查询数据。
        /// </summary>
        /// <function>GetAll</function>     
        public  SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplymedDetailData> GetAll(int? otherConnectionStringIndex )
        {
        	try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new  YBMTApplymedDetailRules();
                // Same full read as GetAll(), routed by the connection index given.
                return iYBMTApplymedDetailRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }
        /// <summary>
        /// [自动生成接口]GetAll查询数据。
        /// </summary>
        /// <function>GetAll</function>
     
        public  SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplymedDetailData> GetAll(bool isOrderBy, string context)
        {
        	try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new  YBMTApplymedDetailRules();
                // isOrderBy and context travel together unchanged; this layer gives them no
                // meaning and does not check one against the other.
                return iYBMTApplymedDetailRules.GetAll(isOrderBy, context);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }
        /// <summary>
        /// [自动生成接口]GetAll查询数据。
        /// </summary>
        /// <function>GetAll</function>

        public  SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplymedDetailData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
        	try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new  YBMTApplymedDetailRules();
                // The order-by pair and the connection index are forwarded together in one call.
                return iYBMTApplymedDetailRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }
        /// <summary>
        /// [自动生成接口]GetAll查询数据。
        /// </summary>
        /// <function>GetAll</function>

        public  SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplymedDetailData> GetAll(string orderBy, string sqlText)
        {
        	try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new  YBMTApplymedDetailRules();
                // The orderBy and sqlText strings pass through verbatim; the facade neither builds
                // nor inspects SQL text.
                return iYBMTApplymedDetailRules.GetAll(orderBy, sqlText);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }
	    /// <summary>
        /// [自动生成接口]GetAll查询数据。
        /// </summary>
        /// <function>GetAll</function>

        public  SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplymedDetailData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
        	try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new  YBMTApplymedDetailRules();
                // Verbatim pass-through of both strings plus the connection index.
                return iYBMTApplymedDetailRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }

        #endregion
       #region 医保门特用药明细.Get查询数据
        /// <summary>
        /// [自动生成接口]Get查询数据。
        /// </summary>
        /// <function>Get</function>
        /// <param name="whereClause">查询条件语句，默认为空，以where开头</param>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplymedDetailData> Get(string whereClause)
        {
            try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                
                // The facade adds nothing to whereClause; exactly what the caller supplies is what
                // the rules layer receives, so any required prefix must already be in the string.
                return iYBMTApplymedDetailRules.Get(whereClause);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }

        /// <summary>
        /// [自动生成接口]Get查询数据。
        /// </summary>
        /// <function>Get</function>
        /// <param name="whereClause">查询条件语句，默认为空，以where开头</param>

        /// <param name="otherConnectionStringIndex">指定数据库连接字符串，取值可参照Constant.ConnectionStrings.DEFAULT字段，0为默认值</param>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplymedDetailData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                // Filtered read on the chosen connection; the result list is returned unchanged.
                return iYBMTApplymedDetailRules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }

        /// <summary>
        /// [自动生成接口]Get查询数据。
        /// </summary>
        /// <function>Get</function>
        /// <param name="whereClause">查询条件语句，默认为空，以where开头</param>
        /// <param name="isOrderBy">是否手动构建OrderBy条件，默认为false</param>
        /// <param name="context">条件内容</param>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplymedDetailData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                // The filter string and the order-by pair go through together; their combination
                // is done, if at all, in the rules layer.
                return iYBMTApplymedDetailRules.Get(whereClause, isOrderBy, context);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }

        }

        /// <summary>
        /// [自动生成接口]Get查询数据。
        /// </summary>
        /// <function>Get</function>
        /// <param name="whereClause">查询条件语句，默认为空，以where开头</param>
        /// <param name="isOrderBy">是否手动构建OrderBy条件，默认为false</param>
        /// <param name="context">条件内容</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串，取值可参照Constant.ConnectionStrings.DEFAULT字段，0为默认值</param>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplymedDetailData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                // Four-argument form: filter, order flag, order content and connection index,
                // forwarded in that order.
                return iYBMTApplymedDetailRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }

        /// <summary>
        /// [自动生成接口]Get查询数据。
        /// </summary>
        /// <function>Get</function>
        /// <param name="whereClause">查询条件语句，默认为空，以where开头</param>
        /// <param name="orderBy">排序条件，默认为空</param>
        /// <param name="sqlText">查询Sql语句，如果填写将覆盖掉原来构造的Sql语句</param>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplymedDetailData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                // Three strings are forwarded in the order whereClause, orderBy, sqlText; because
                // they share a type, swapping two of them at a call site still compiles and passes
                // the wrong text down.
                return iYBMTApplymedDetailRules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }

        /// <summary>
        /// [自动生成接口]Get查询数据。
        /// </summary>
        /// <function>Get</function>
        /// <param name="whereClause">查询条件语句，默认为空，以where开头</param>
        /// <param name="orderBy">排序条件，默认为空</param>
        /// <param name="sqlText">查询Sql语句，如果填写将覆盖掉原来构造的Sql语句</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串，取值可参照Constant.ConnectionStrings.DEFAULT字段，0为默认值</param>
        public SystemFramework.NewCommon.EntityList<EntityData.His.Medicare.YBMTApplymedDetailData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                // Same string ordering rule as the overload above, with the connection index last.
                return iYBMTApplymedDetailRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }

        #endregion

       #region 医保门特用药明细.GetByPrimaryKey根据主键查询数据
        /// <summary>
        /// [自动生成接口]GetByPrimaryKey根据主键查询数据。
        /// </summary>
        /// <function>GetByPrimaryKey</function>
        /// <param name="mtapplymeddetailno">主键</param>
              public  EntityData.His.Medicare.YBMTApplymedDetailData GetByPrimaryKey(string mtapplymeddetailno)
		 {
		     try
	        {
		   	    IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new  YBMTApplymedDetailRules();
               // The entity is handed back without a null check, so callers must cope with
               // whatever the rules layer returns when no row has the key.
               return iYBMTApplymedDetailRules.GetByPrimaryKey(mtapplymeddetailno);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
         }
         /// <summary>
        /// [自动生成接口]GetByPrimaryKey根据主键查询数据。
        /// </summary>
        /// <function>GetByPrimaryKey</function>
        /// <param name="mtapplymeddetailno">主键</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串，取值可参照Constant.ConnectionStrings.DEFAULT字段，0为默认值</param>
		public  EntityData.His.Medicare.YBMTApplymedDetailData GetByPrimaryKey(string mtapplymeddetailno , int? otherConnectionStringIndex)
		 {
		     try
	        {
		   	    IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new  YBMTApplymedDetailRules();
               // Key lookup on the chosen connection; the key is not validated here.
               return iYBMTApplymedDetailRules.GetByPrimaryKey(mtapplymeddetailno, otherConnectionStringIndex);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
         }
         /// <summary>
        /// [自动生成接口]GetByPrimaryKey根据主键查询数据。
        /// </summary>
        /// <function>GetByPrimaryKey</function>
        /// <param name="mtapplymeddetailno">主键</param>
        /// <param name="sqlText">查询Sql语句，如果填写将覆盖掉原来构造的Sql语句</param>
		public EntityData.His.Medicare.YBMTApplymedDetailData GetByPrimaryKey(string mtapplymeddetailno , string sqlText)
		 {
		     try
	        {
		   	    IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new  YBMTApplymedDetailRules();
               // The key and sqlText are both strings, so the argument order matters and is not
               // checked by the compiler.
               return iYBMTApplymedDetailRules.GetByPrimaryKey(mtapplymeddetailno, sqlText);
            }
            catch (Exception exceptionThrown)
            {
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
         }
         /// <summary>
        /// [自动生成接口]GetByPrimaryKey根据主键查询数据。
        /// </summary>
        /// <function>GetByPrimaryKey</function>
        /// <param name="mtapplymeddetailno">主键</param>
        /// <param name="sqlText">查询Sql语句，如果填写将覆盖掉原来构造的Sql语句</param>
        /// <param name="otherConnectionStringIndex">指定数据库连接字符串，取值可参照Constant.ConnectionStrings.DEFAULT字段，0为默认值</param>
        public EntityData.His.Medicare.YBMTApplymedDetailData GetByPrimaryKey(string mtapplymeddetailno, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTApplymedDetailRules iYBMTApplymedDetailRules = new YBMTApplymedDetailRules();
                // Key, replacement query text and connection index forwarded in one call.
                return iYBMTApplymedDetailRules.GetByPrimaryKey(mtapplymeddetailno, sqlText, otherConnectionStringIndex);
            }
            catch (Exception exceptionThrown)
            {
                // The last wrapper in the class; like every other method here, it turns any
                // failure into LogonException with the original kept as InnerException.
                throw new LogonException(exceptionThrown.Message, exceptionThrown);
            }
        }

        #endregion

    }
}
