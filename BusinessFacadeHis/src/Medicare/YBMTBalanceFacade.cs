/*
 * Exposes YBMTBalanceData records as insert, update, delete, save and query operations. Each
 * method builds a new YBMTBalanceRules, forwards its arguments through the IYBMTBalanceRules
 * interface and returns that layer's result unchanged. Most operations come in pairs, one of which
 * adds a trailing nullable otherConnectionStringIndex that is passed straight through. The class
 * declares no fields, so calls share no state and need no set order. InsertMTbalance forwards a
 * seven-object save in one call, and InsertMTbalanceBack forwards one object. Every method turns
 * any exception into a LogonException built from the original message and exception.
 */
using System;
using BusinessRules.His.Medicare;
using EntityData.His.Medicare;
using IBusinessRules.His.Medicare;
using SystemFramework.NewCommon;
using System.Data.SqlClient;

namespace BusinessFacade.His.Medicare
{
    /// <summary>
    /// 医保结算控制类
    /// </summary>
    public class YBMTBalanceFacade : BusinessFacadeBase
    {
        #region YBMTBalance
        /// <summary>
        /// 插入一个EntityData.His.Medicare.YBMTBalanceData类型的Entity对象到数据库中
        /// </summary>
        /// <param name="entity">需要保存的Entity对象</param>
        public int Insert(YBMTBalanceData entity)
        {
            // Every public method below has the same shape: a fresh rules instance per call, the
            // arguments forwarded in the same order, and every exception wrapped. A change to the
            // wrapping has to be repeated in each method to keep them consistent.
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                // The int from IRules.Insert is returned as is. The facade gives it no meaning of
                // its own, so callers must read it as the rules layer defines it.
                return IRules.Insert(entity);
            }
            catch(Exception ex)
            {
                // The original exception is not rethrown. Callers get a new LogonException made
                // from ex.Message and ex, so a catch for a specific type such as SqlException
                // around this facade won't match it directly.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 插入一个EntityData.His.Medicare.YBMTBalanceData类型的Entity对象到数据库中
        /// </summary>
        /// <param name="entity">需要保存的Entity对象</param>
        /// <param name="otherConnectionStringIndex">需要保存到的数据库</param>
        public int Insert(YBMTBalanceData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                // otherConnectionStringIndex is nullable and forwarded unchanged, null included.
                // Which database a given index or null selects is decided in YBMTBalanceRules, not
                // here.
                return IRules.Insert(entity, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 插入EntityData.His.Medicare.YBMTBalanceData类型的数据对象列表到数据库中
        /// <param name="list">需要保存的Entity对象列表</param>
        /// </summary>
        public void Insert(EntityList<YBMTBalanceData> list)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                // The list is handed over whole. Whether items are written one by one or together,
                // and what happens to earlier items when a later one fails, is left to the rules
                // layer. A null or empty list reaches it untouched.
                IRules.Insert(list);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 插入EntityData.His.Medicare.YBMTBalanceData类型的数据对象列表到数据库中
        /// <param name="list">需要保存的Entity对象列表</param>
        /// <param name="otherConnectionStringIndex">需要保存到的数据库</param>
        /// </summary>
        public void Insert(EntityList<YBMTBalanceData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                IRules.Insert(list, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新一个EntityData.His.Medicare.YBMTBalanceData类型的Entity对象
        /// </summary>
        /// <param name="entity">需要更新的Entity对象</param>
        public int Update(YBMTBalanceData entity)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                return IRules.Update(entity);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新一个EntityData.His.Medicare.YBMTBalanceData类型的Entity对象
        /// </summary>
        /// <param name="entity">需要更新的Entity对象</param>
        /// <param name="otherConnectionStringIndex">需要保存到的数据库</param>
        public int Update(YBMTBalanceData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                return IRules.Update(entity, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新EntityData.His.Medicare.YBMTBalanceData类型的数据对象列表
        /// <param name="list">需要更新的Entity对象列表</param>
        /// </summary>
        public void Update(EntityList<YBMTBalanceData> list)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                // The list overloads of Insert, Update, Delete and Save return nothing, unlike the
                // single-entity Insert, Update and Delete. A caller learns of a failed list
                // operation only through the wrapped exception.
                IRules.Update(list);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 更新EntityData.His.Medicare.YBMTBalanceData类型的数据对象列表
        /// <param name="list">需要更新的Entity对象列表</param>
        /// <param name="otherConnectionStringIndex">需要保存到的数据库</param>
        /// </summary>
        public void Update(EntityList<YBMTBalanceData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                IRules.Update(list, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据对象主键删除一个EntityData.His.Medicare.YBMTBalanceData类型的Entity对象
        /// </summary>
        public int Delete(string mtbalanceno)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                // mtbalanceno is forwarded as the key with no check here, so a null or empty value
                // goes to the rules layer as given.
                return IRules.Delete(mtbalanceno);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据对象主键删除一个EntityData.His.Medicare.YBMTBalanceData类型的Entity对象
        /// </summary>
        /// <param name="otherConnectionStringIndex">需要保存到的数据库</param>
        public int Delete(string mtbalanceno, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                return IRules.Delete(mtbalanceno, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 根据EntityData.His.Medicare.YBMTBalanceData类型的数据对象删除
        /// <param name="entity">需要删除的Entity对象</param>
        /// </summary>
        public int Delete(YBMTBalanceData entity)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                // When deleting by entity, the rules layer decides which of the entity's values
                // identify the row.
                return IRules.Delete(entity);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据EntityData.His.Medicare.YBMTBalanceData类型的数据对象删除
        /// <param name="entity">需要删除的Entity对象</param>
        /// <param name="otherConnectionStringIndex">需要保存到的数据库</param>
        /// </summary>
        public int Delete(YBMTBalanceData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                return IRules.Delete(entity, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据EntityData.His.Medicare.YBMTBalanceData类型的数据对象列表删除
        /// <param name="list">需要删除的Entity对象列表</param>
        /// </summary>
        public void Delete(EntityList<YBMTBalanceData> list)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                IRules.Delete(list);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据EntityData.His.Medicare.YBMTBalanceData类型的数据对象列表删除
        /// <param name="list">需要删除的Entity对象列表</param>
        /// <param name="otherConnectionStringIndex">需要保存到的数据库</param>
        /// </summary>
        public void Delete(EntityList<YBMTBalanceData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                // The list and the index are forwarded unchanged. Null entries or duplicate items
                // in the list are not looked at here.
                IRules.Delete(list, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存EntityData.His.Medicare.YBMTBalanceData类型的数据对象
        /// <param name="entity">需要保存的Entity对象</param>
        /// </summary>
        public void Save(YBMTBalanceData entity)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                // Save is forwarded as a single call. Any choice between inserting and updating is
                // made inside YBMTBalanceRules.
                IRules.Save(entity);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存EntityData.His.Medicare.YBMTBalanceData类型的数据对象
        /// <param name="entity">需要保存的Entity对象</param>
        /// <param name="otherConnectionStringIndex">需要保存到的数据库</param>
        /// </summary>
        public void Save(YBMTBalanceData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                IRules.Save(entity, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存EntityData.His.Medicare.YBMTBalanceData类型的数据对象列表
        /// <param name="list">需要保存的Entity对象列表</param>
        /// </summary>
        public void Save(EntityList<YBMTBalanceData> list)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                IRules.Save(list);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 保存EntityData.His.Medicare.YBMTBalanceData类型的数据对象列表
        /// <param name="list">需要保存的Entity对象列表</param>
        /// <param name="otherConnectionStringIndex">需要保存到的数据库</param>
        /// </summary>
        public void Save(EntityList<YBMTBalanceData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                IRules.Save(list, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取所有的 EntityData.His.Medicare.YBMTBalanceData 列表
        /// </summary>
        /// <returns>符合条件的EntityData.His.Medicare.YBMTBalanceData的列表</returns>
        public EntityList<YBMTBalanceData> GetAll()
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                // The returned list is the rules layer's object, passed back without filtering or
                // copying.
                return IRules.GetAll();
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按条件获取所有的 EntityData.His.Medicare.YBMTBalanceData 列表
        /// </summary>
        /// <param name="otherConnectionStringIndex">需要保存到的数据库</param>
        /// <returns>符合条件的EntityData.His.Medicare.YBMTBalanceData的列表</returns>
        public EntityList<YBMTBalanceData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                return IRules.GetAll(otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按条件获取所有的 EntityData.His.Medicare.YBMTBalanceData 列表
        /// </summary>
        /// <param name="isOrderBy">是否按需要排序（否则按RecCreateTime排序）</param>
        /// <returns>符合条件的EntityData.His.Medicare.YBMTBalanceData的列表</returns>
        public EntityList<YBMTBalanceData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                // GetAll(bool, string) and GetAll(string, string) are chosen by the type of the
                // first argument. Passing a string where the flag was meant quietly selects the
                // orderBy/sqlText overload instead.
                return IRules.GetAll(isOrderBy, context);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按条件获取所有的 EntityData.His.Medicare.YBMTBalanceData 列表
        /// </summary>
        /// <param name="otherConnectionStringIndex">需要保存到的数据库</param>
        /// <returns>符合条件的EntityData.His.Medicare.YBMTBalanceData的列表</returns>
        public EntityList<YBMTBalanceData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                return IRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按条件获取所有的 EntityData.His.Medicare.YBMTBalanceData 列表
        /// </summary>
        /// <param name="sqlText">完整的Sql查询语句(select * from TableName where 1=1)</param>
        /// <returns>符合条件的EntityData.His.Medicare.YBMTBalanceData的列表</returns>
        public EntityList<YBMTBalanceData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                // orderBy and sqlText pass through as text. The facade neither builds nor checks
                // SQL, so the rules layer receives exactly what the caller supplied.
                return IRules.GetAll(orderBy, sqlText);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按条件获取所有的 EntityData.His.Medicare.YBMTBalanceData 列表
        /// </summary>
        /// <param name="otherConnectionStringIndex">需要保存到的数据库</param>
        /// <param name="sqlText">完整的Sql查询语句(select * from TableName where 1=1)</param>
        /// <returns>符合条件的EntityData.His.Medicare.YBMTBalanceData的列表</returns>
        public EntityList<YBMTBalanceData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                return IRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按条件获取所有的 EntityData.His.Medicare.YBMTBalanceData 列表
        /// </summary>
        /// <param name="whereClause">Sql查询语句(select * from TableName where" + </param>
        /// <returns>符合条件的 EntityData.His.Medicare.YBMTBalanceData 列表</returns>
        public EntityList<YBMTBalanceData> Get(string whereClause)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                // whereClause is forwarded as given, with no prefix, quoting or validation added
                // at this level.
                return IRules.Get(whereClause);
            }
            catch  (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 按条件获取所有的 EntityData.His.Medicare.YBMTBalanceData 列表
        /// </summary>
        /// <param name="otherConnectionStringIndex">需要保存到的数据库</param>
        /// <param name="whereClause">Sql查询语句(select * from TableName where" + </param>
        /// <returns>符合条件的 EntityData.His.Medicare.YBMTBalanceData 列表</returns>
        public EntityList<YBMTBalanceData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                return IRules.Get(whereClause, otherConnectionStringIndex);
            }
            catch  (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按条件获取所有的 EntityData.His.Medicare.YBMTBalanceData 列表
        /// </summary>
        /// <param name="isOrderBy">是否按需要排序（否则按RecCreateTime排序）</param>
        /// <param name="whereClause">Sql查询语句(select * from TableName where" + </param>
        /// <returns>符合条件的EntityData.His.Medicare.YBMTBalanceData的列表</returns>
        public EntityList<YBMTBalanceData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                // context travels alongside isOrderBy without being read here. How the two affect
                // ordering is defined in YBMTBalanceRules.
                return IRules.Get(whereClause, isOrderBy, context);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按条件获取所有的 EntityData.His.Medicare.YBMTBalanceData 列表
        /// </summary>
        /// <param name="otherConnectionStringIndex">需要保存到的数据库</param>
        /// <param name="whereClause">Sql查询语句(select * from TableName where" + </param>
        /// <returns>符合条件的EntityData.His.Medicare.YBMTBalanceData的列表</returns>
        public EntityList<YBMTBalanceData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                return IRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按条件获取所有的 EntityData.His.Medicare.YBMTBalanceData 列表
        /// </summary>
        /// <param name="sqlText">完整的Sql查询语句(select * from TableName where 1=1)</param>
        /// <returns>符合条件的EntityData.His.Medicare.YBMTBalanceData的列表</returns>
        public EntityList<YBMTBalanceData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                // The three strings are forwarded positionally. Swapping orderBy and sqlText at a
                // call site still compiles, because both are strings, and sends the wrong text to
                // the rules layer.
                return IRules.Get(whereClause, orderBy, sqlText);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按条件获取所有的 EntityData.His.Medicare.YBMTBalanceData 列表
        /// </summary>
        /// <param name="otherConnectionStringIndex">需要保存到的数据库</param>
        /// <param name="sqlText">完整的Sql查询语句(select * from TableName where 1=1)</param>
        /// <returns>符合条件的EntityData.His.Medicare.YBMTBalanceData的列表</returns>
        public EntityList<YBMTBalanceData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                return IRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按主键获取EntityData.His.Medicare.YBMTBalanceData类型的数据对象
        /// </summary>
        /// <param name="mtbalanceno">实体对象的主键</param>
        /// <returns>指定主键值的EntityData.His.Medicare.YBMTBalanceData对象</returns>
        public YBMTBalanceData GetByPrimaryKey(string mtbalanceno)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                // The result is whatever the rules layer returns for the key, including for a key
                // with no matching row. No not-found check is added here.
                return IRules.GetByPrimaryKey(mtbalanceno);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按主键获取EntityData.His.Medicare.YBMTBalanceData类型的数据对象
        /// </summary>
        /// <param name="mtbalanceno">实体对象的主键</param>
        /// <param name="otherConnectionStringIndex">需要保存到的数据库</param>
        /// <returns>指定主键值的EntityData.His.Medicare.YBMTBalanceData对象</returns>
        public YBMTBalanceData GetByPrimaryKey(string mtbalanceno, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                // A call such as GetByPrimaryKey(key, null) does not compile, because null
                // converts equally well to the int? and string second parameters of the
                // two-argument overloads. Write (int?)null or (string)null to choose one.
                return IRules.GetByPrimaryKey(mtbalanceno, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按主键获取EntityData.His.Medicare.YBMTBalanceData类型的数据对象
        /// </summary>
        /// <param name="mtbalanceno">实体对象的主键</param>
        /// <param name="sqlText">完整的Sql查询语句(select * from TableName where 1=1)</param>
        /// <returns>指定主键值的EntityData.His.Medicare.YBMTBalanceData对象</returns>
        public YBMTBalanceData GetByPrimaryKey(string mtbalanceno, string sqlText)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                return IRules.GetByPrimaryKey(mtbalanceno, sqlText);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 按主键获取EntityData.His.Medicare.YBMTBalanceData类型的数据对象
        /// </summary>
        /// <param name="mtbalanceno">实体对象的主键</param>
        /// <param name="otherConnectionStringIndex">需要保存到的数据库</param>
        /// <param name="sqlText">完整的Sql查询语句(select * from TableName where 1=1)</param>
        /// <returns>指定主键值的EntityData.His.Medicare.YBMTBalanceData对象</returns>
        public YBMTBalanceData GetByPrimaryKey(string mtbalanceno, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                // The order here is key, then sqlText, then index, matching the other overloads
                // that put otherConnectionStringIndex last.
                return IRules.GetByPrimaryKey(mtbalanceno, sqlText, otherConnectionStringIndex);
            }
            catch(Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion YBMTBalance


        /// <summary>
        /// 保存操作
        /// </summary>
        public int InsertMTbalance(YBMTBalanceData balacedata, YBMTApplyData applydata, MIBalanceInfoData MIbalance, I_BALANCE_OTHERINFOData theMIbalanceotherdata, I_BALANCE_OTHERMONEYINFOData theMIbalanceOtherMoneydata, EntityList<IBalanceInfodetailData> theMIbalanceInfoDetailist, YBMTFeeDetailData feedata)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                // balacedata, applydata, MIbalance, theMIbalanceotherdata,
                // theMIbalanceOtherMoneydata, theMIbalanceInfoDetailist and feedata go to the
                // rules layer in one call, not through separate Insert calls. Any ordering or
                // grouping of their writes is decided there, and the argument order must match the
                // rules method's signature.
                int result = IRules.InsertMTbalance(balacedata, applydata, MIbalance, theMIbalanceotherdata, theMIbalanceOtherMoneydata, theMIbalanceInfoDetailist, feedata);
                // result is passed back untouched. Its meaning, such as a count or a status, is
                // whatever InsertMTbalance in the rules layer returns.
                return result;
            }
            catch (Exception ex)
            {
                // A failure involving any of the seven objects surfaces as this one wrapped
                // exception. The type alone doesn't tell the caller which object was involved, so
                // the details are only in what was passed to LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 此方法专门用于结算失败后的数据更新操作。只是更新了医保业务对象的值。
        /// </summary>
        public int InsertMTbalanceBack(YBMTBalanceData balacedata)
        {
            try
            {
                IYBMTBalanceRules IRules = new YBMTBalanceRules();
                // Only balacedata is forwarded. None of the other six objects that InsertMTbalance
                // takes are passed on this path.
                int result = IRules.InsertMTbalanceBack(balacedata);
                return result;
            }
            catch (Exception ex)
            {
                // This path is wrapped like every other method, so an error here also reaches the
                // caller as a LogonException rather than as the original type.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
    }
}
