/*
 * Passes manufacturer entity operations for the WZJ_MedicalManufacturer table to the rules layer
 * through the IMMManufacturerRules interface, creating a new MMManufacturerRules on every call.
 * Methods come in pairs: one omits otherConnectionStringIndex, and the other takes it as a
 * nullable int and forwards it unchanged. Single-entity Insert, Update and Delete return the count
 * the rules layer reports. The list and Save variants return nothing, and the queries return an
 * EntityList or a single MMManufacturerData. No state is kept between calls, and every exception
 * is rethrown as a LogonException holding the original.
 */
using System;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;                  //EntityList泛型
using EntityData.His.MedicalMaterialFull;        //EntityData
using IBusinessRules.His.MedicalMaterialFull;    //IBusinessRules泛型
using BusinessRules.His.MedicalMaterialFull;     //BusinessRules

namespace BusinessFacade.His.MedicalMaterialFull
{
    /// <summary>
    /// 医用耗材厂家信息业务外观
    /// 此代码由代码生成工具自动生成，一般不需要改动
    /// 其与BusinessRules，IBusinessRules相类似
    /// </summary>
    public class MMManufacturerFacade : BusinessFacadeBase
    {
        #region MMManufacturerFacade 所有的Insert方法
        /// <summary>
        /// 插入一个WZJ_MedicalManufacturer实体，结果返回受影响的行数
        /// </summary> 
        /// <param name="entity">WZJ_MedicalManufacturer表的实体</param>
        public int Insert(MMManufacturerData entity)
        {
            // The rules object is built inside try, so a failure constructing MMManufacturerRules
            // is wrapped the same way as a failure in Insert itself.
            try
            {
                // The variable is typed as the interface, so only IMMManufacturerRules members are
                // called, and every method here repeats this same construction.
                IMMManufacturerRules rules = new MMManufacturerRules();
                // Returns the rules layer's affected-row count unchanged; a 0 is passed on as 0
                // and is not turned into an error here.
                return rules.Insert(entity);
            }
            catch (System.Exception e)
            {
                // Callers always see LogonException regardless of the cause; the original
                // exception, with its own type and stack trace, is reachable through
                // InnerException.
                throw new LogonException(e.Message, e);
            }
        }        
    
       /// <summary>
       /// 插入一个WZJ_MedicalManufacturer实体，结果返回受影响的行数
       /// </summary>
       /// <param name="entity">WZJ_MedicalManufacturer表的实体</param>
       /// <param name="otherConnectionStringIndex">另外连接的索引</param>
        public int Insert(MMManufacturerData entity, int? otherConnectionStringIndex)
        {
            // Even a null index is forwarded to the two-argument rules method instead of being
            // routed to the one-argument overload, so any difference between the two is decided by
            // the rules layer.
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // The index value goes through untouched, for example 2 reaches rules.Insert as 2.
                return rules.Insert(entity, otherConnectionStringIndex);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 插入WZJ_MedicalManufacturer一组实体
        /// </summary>
        /// <param name="list">WZJ_MedicalManufacturer表的实体的泛型列表</param>
        public void Insert(EntityList< MMManufacturerData> list)
        {
            try
            {
                // A fresh rules object is made for this call too, so no transaction or connection
                // is shared with a previous Insert call through this facade.
                IMMManufacturerRules rules = new MMManufacturerRules();
                // No count comes back for a list, and a null or empty list is not checked here
                // before it reaches the rules layer.
                rules.Insert(list);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 插入WZJ_MedicalManufacturer一组实体
        /// </summary>
        /// <param name="list">WZJ_MedicalManufacturer表的实体的泛型列表</param>
        /// <param name="otherConnectionStringIndex">另外连接的索引</param>
        public void Insert(EntityList< MMManufacturerData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // The list and the index are both forwarded as given; whether each entity goes to
                // the same connection is up to the rules layer.
                rules.Insert(list, otherConnectionStringIndex);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        
        #endregion

        #region MMManufacturerFacade 所有的Update方法

        /// <summary>
        /// 更新所更改的WZJ_MedicalManufacturer实体，结果返回受影响的行数
        /// </summary>
        /// <param name="entity">WZJ_MedicalManufacturer表的实体</param>
        public int Update(MMManufacturerData entity)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // Returns the affected-row count from the rules layer, the same way the
                // single-entity Insert does.
                return rules.Update(entity);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }        
    
       /// <summary>
       /// 更新所更改的WZJ_MedicalManufacturer实体，结果返回受影响的行数
       /// </summary>
       /// <param name="entity">WZJ_MedicalManufacturer表的实体</param>
       /// <param name="otherConnectionStringIndex">另外连接的索引</param>
        public int Update(MMManufacturerData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // A null otherConnectionStringIndex is forwarded as null, not replaced by a
                // default.
                return rules.Update(entity, otherConnectionStringIndex);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新所更改的WZJ_MedicalManufacturer一组实体
        /// </summary>
        /// <param name="list">WZJ_MedicalManufacturer表的实体的泛型列表</param>
        public void Update(EntityList< MMManufacturerData> list)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // The list is not inspected here, so an empty list reaches the rules layer
                // unchanged.
                rules.Update(list);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 更新所更改的WZJ_MedicalManufacturer一组实体
        /// </summary>
        /// <param name="list">WZJ_MedicalManufacturer表的实体的泛型列表</param>
        /// <param name="otherConnectionStringIndex">另外连接的索引</param>
        public void Update(EntityList< MMManufacturerData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // The list overloads return nothing, so the only failure signal is a
                // LogonException.
                rules.Update(list, otherConnectionStringIndex);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion

        #region MMManufacturerFacade 所有的Delete方法

        /// <summary>
        /// 删除一个WZJ_MedicalManufacturer实体，结果返回受影响的行数
        /// </summary>
        /// <param name="manufacturerid">WZJ_MedicalManufacturer表的主键</param>
        public int Delete(string manufacturerid)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // Deletes by the primary key string; manufacturerid is not checked here for null
                // or empty.
                return rules.Delete(manufacturerid);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

       /// <summary>
       /// 删除一个WZJ_MedicalManufacturer实体，结果返回受影响的行数
       /// </summary>
       /// <param name="manufacturerid">WZJ_MedicalManufacturer表的主键</param>    
       /// <param name="otherConnectionStringIndex">另外连接的索引</param>
        public int Delete(string manufacturerid, int? otherConnectionStringIndex)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // Delete(id, 3) binds here because the first argument is a string; Delete(entity,
                // 3) binds to the entity overload below.
                return rules.Delete(manufacturerid, otherConnectionStringIndex);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        
     
        /// <summary>
        /// 删除一个WZJ_MedicalManufacturer实体，结果返回受影响的行数
        /// </summary>
        /// <param name="entity">WZJ_MedicalManufacturer表的实体</param>
        public int Delete(MMManufacturerData entity)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // Deletes by entity rather than by key; reading the key from the entity is left to
                // the rules layer.
                return rules.Delete(entity);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }        
    
       /// <summary>
       /// 删除一个WZJ_MedicalManufacturer实体，结果返回受影响的行数
       /// </summary>
       /// <param name="entity">WZJ_MedicalManufacturer表的实体</param>
       /// <param name="otherConnectionStringIndex">另外连接的索引</param>
        public int Delete(MMManufacturerData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // Same count-returning contract as Delete by key, with the connection index passed
                // through.
                return rules.Delete(entity, otherConnectionStringIndex);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除WZJ_MedicalManufacturer一组实体
        /// </summary>
        /// <param name="list">WZJ_MedicalManufacturer表的实体的泛型列表</param>
        public void Delete(EntityList< MMManufacturerData> list)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // Returns no count, unlike the single-entity Delete overloads.
                rules.Delete(list);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 删除WZJ_MedicalManufacturer一组实体
        /// </summary>
        /// <param name="list">WZJ_MedicalManufacturer表的实体的泛型列表</param>
        /// <param name="otherConnectionStringIndex">另外连接的索引</param>
        public void Delete(EntityList< MMManufacturerData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // The list and the index are forwarded together in one rules call.
                rules.Delete(list, otherConnectionStringIndex);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
    
        #region MMManufacturerFacade 所有的Save方法

        /// <summary>
        /// 对WZJ_MedicalManufacturer实体的更改进行保存,包括添加、修改、删除，结果无返回值，要看有有意填写的异常信息说明
        /// </summary>
        /// <param name="entity">WZJ_MedicalManufacturer表的实体</param>
        public void Save(MMManufacturerData entity)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // Unlike Insert, Update and Delete, Save returns no row count, so a caller cannot
                // tell which of add, change or delete the rules layer applied.
                rules.Save(entity);
            }
            catch(System.Exception e)
            {
                throw new LogonException(e.Message,e);
            }
        }

        /// <summary>
        /// 对WZJ_MedicalManufacturer实体的更改进行保存,包括添加、修改、删除，结果无返回值，要看有有意填写的异常信息说明
        /// </summary>
        /// <param name="entity">WZJ_MedicalManufacturer表的实体</param>
        /// <param name="otherConnectionStringIndex">另外连接的索引</param>
        public void Save(MMManufacturerData entity, int? otherConnectionStringIndex)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // The connection index reaches rules.Save unchanged, null included.
                rules.Save(entity, otherConnectionStringIndex);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        
        /// <summary>
        /// 对WZJ_MedicalManufacturer实体的一组实体更改进行保存,包括添加、修改、删除，结果无返回值，要看有有意填写的异常信息说明
        /// </summary>
        /// <param name="list">WZJ_MedicalManufacturer表的实体的泛型列表</param>
        public void Save(EntityList< MMManufacturerData> list)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // A whole list is saved in one rules call; the facade adds no loop or per-entity
                // handling.
                rules.Save(list);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 对WZJ_MedicalManufacturer实体的一组实体更改进行保存,包括添加、修改、删除，结果无返回值，要看有有意填写的异常信息说明
        /// </summary>
        /// <param name="list">WZJ_MedicalManufacturer表的实体的泛型列表</param>
        /// <param name="otherConnectionStringIndex">另外连接的索引</param>
        public void Save(EntityList< MMManufacturerData> list, int? otherConnectionStringIndex)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // Each Save variant follows the same wrap-and-rethrow pattern, so a failure
                // anywhere in the list arrives as one LogonException.
                rules.Save(list, otherConnectionStringIndex);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        #endregion
    
        #region  MMManufacturerFacade 所有实体查询的方法
        /// <summary>
        ///  查询WZJ_MedicalManufacturer所有信息，排序可在业务组装器里面进行指定
        /// </summary>
        public EntityList<MMManufacturerData> GetAll()
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // Takes no filter or ordering, so the rules layer decides both.
                return rules.GetAll();
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        ///  查询WZJ_MedicalManufacturer所有信息，排序可在业务组装器里面进行指定
        /// </summary>
        /// <param name="otherConnectionStringIndex">另外连接的索引</param>
        public EntityList<MMManufacturerData> GetAll(int? otherConnectionStringIndex)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // The same as GetAll() except that the index is forwarded to choose the
                // connection.
                return rules.GetAll(otherConnectionStringIndex);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        ///  查询WZJ_MedicalManufacturer所有信息，排序可在业务组装器里面进行指定
        /// </summary>
        public EntityList<MMManufacturerData> GetAll(bool isOrderBy, string context)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // GetAll(true, "MANUFACTURERID") binds here because the first argument is a bool;
                // GetAll("MANUFACTURERID", sql), with a string first, binds to the orderBy and
                // sqlText overload below.
                return rules.GetAll(isOrderBy, context);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        ///  查询WZJ_MedicalManufacturer所有信息，排序可在业务组装器里面进行指定
        /// </summary>
       /// <param name="otherConnectionStringIndex">另外连接的索引</param>
        public EntityList<MMManufacturerData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // A bool first argument plus an index picks this overload over the three-argument
                // string version below.
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据查询结果返回给定类型的实体列表
        /// </summary>
        /// <param name="orderBy">需要排序的参数名,orderBy不需要再自行加上"Order By"字样</param>
        /// <param name="sqlText">对WZJ_MedicalManufacturer表的查询语句，查询字段和条件都要自己组装</param>
        public EntityList< MMManufacturerData> GetAll( string orderBy, string sqlText)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // Both parameters are strings, so swapping orderBy and sqlText still compiles;
                // only their position tells them apart.
                return rules.GetAll(orderBy, sqlText);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据查询结果返回给定类型的实体列表
        /// </summary>
        /// <param name="orderBy">需要排序的参数名,orderBy不需要再自行加上"Order By"字样</param>
        /// <param name="sqlText">对WZJ_MedicalManufacturer表的查询语句，查询字段和条件都要自己组装</param>
        /// <param name="otherConnectionStringIndex">另外连接的索引</param>
        public EntityList< MMManufacturerData> GetAll( string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // All three arguments are forwarded in their original order.
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        
        /// <summary>
        ///  根据用户指定的字段和查询条件等信息查询返回给定类型的实体列表，排序可在whereClause参数里面指定,虽然可以使用此方法组装WhereClause参数
        ///  进行信息的查询，但很有可能产生数据库SQL语句错误，所以更多的是需要在beforeClause or afterClause参数里面组装查询条件，beforeClause在FROM字
        ///  段之前，afterClause在FROM字段之后。
        /// </summary>
        /// <param name="whereClause">查询条件的参数，where不需要再自行加上，比如"name = 'aa' and age = '18'"字样</param>
        public EntityList< MMManufacturerData> Get(string whereClause)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // The clause text is handed over without being inspected or changed, so a
                // malformed clause arrives as a LogonException wrapping whatever the rules layer
                // throws.
                return rules.Get(whereClause);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        ///  根据用户指定的字段和查询条件等信息查询返回给定类型的实体列表，排序可在whereClause参数里面指定,虽然可以使用此方法组装WhereClause参数
        ///  进行信息的查询，但很有可能产生数据库SQL语句错误，所以更多的是需要在beforeClause or afterClause参数里面组装查询条件，beforeClause在FROM字
        ///  段之前，afterClause在FROM字段之后。
        /// </summary>
        /// <param name="whereClause">查询条件的参数，where不需要再自行加上，比如"name = 'aa' and age = '18'"字样</param>
        /// <param name="otherConnectionStringIndex">另外连接的索引</param>
        public EntityList< MMManufacturerData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // The clause and the index both pass through unchanged.
                return rules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据用户指定的字段和查询条件等信息查询返回给定类型的实体列表，排序可以通过isOrderBy和context参数进行组装，前者为是否组装，后者为组装的字段名
        /// </summary>
        /// <param name="whereClause">查询条件的参数，where不需要再自行加上，比如"name = 'aa' and age = '18'"字样</param>
        /// <param name="isOrderBy">是否有排序字段，如果有则为true，否则为false</param>
        /// <param name="context">排序的字符串，即根据哪个字段排序，或根据多个字段排序，但必须是数据库字段，请勿使用实体类字段，OrderBy这几个字不需要再加上</param>
        public EntityList< MMManufacturerData> Get(string whereClause, bool isOrderBy, string context)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // Get(w, true, col) binds here; Get(w, null, sql) binds to the three-string
                // overload below, because a bool cannot be null.
                return rules.Get(whereClause, isOrderBy, context);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据用户指定的字段和查询条件等信息查询返回给定类型的实体列表，排序可以通过isOrderBy和context参数进行组装，前者为是否组装，后者为组装的字段名
        /// </summary>
        /// <param name="whereClause">查询条件的参数，where不需要再自行加上，比如"name = 'aa' and age = '18'"字样</param>
        /// <param name="isOrderBy">是否有排序字段，如果有则为true，否则为false</param>
        /// <param name="context">排序的字符串，即根据哪个字段排序，或根据多个字段排序，但必须是数据库字段，请勿使用实体类字段，OrderBy这几个字不需要再加上</param>
        /// <param name="otherConnectionStringIndex">另外连接的索引</param>
        public EntityList< MMManufacturerData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // A bool in the second position selects this overload rather than the
                // four-argument string version.
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据用户自行组装的查询语句查询，比如多表联合查询，此时需要查询语句是对WZJ_MedicalManufacturer的查询语句，它包括WZJ_MedicalManufacturer的所有
        ///  字段和查询条件部分，排序需要用户自行加上，比如精确到字段的Order By等，returnType表示返回类型的Type,比如typeof(EntityData)
        /// </summary>
        /// <param name="whereClause">要查询的条件</param>
        /// <param name="orderBy">排序的参数名,orderBy不需要再自行加上"Order By"字样</param>
        /// <param name="sqlText">对WZJ_MedicalManufacturer表的查询语句，查询字段和条件都要自己组装</param>
        public EntityList< MMManufacturerData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // All three parameters are strings, so only position separates whereClause,
                // orderBy and sqlText; calling with them out of order still compiles.
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 根据用户自行组装的查询语句查询，比如多表联合查询，此时需要查询语句是对WZJ_MedicalManufacturer的查询语句，它包括WZJ_MedicalManufacturer的所有
        ///  字段和查询条件部分，排序需要用户自行加上，比如精确到字段的Order By等，returnType表示返回类型的Type,比如typeof(EntityData)
        /// </summary>
        /// <param name="whereClause">要查询的条件</param>
        /// <param name="orderBy">排序的参数名,orderBy不需要再自行加上"Order By"字样</param>
        /// <param name="sqlText">对WZJ_MedicalManufacturer表的查询语句，查询字段和条件都要自己组装</param>
        /// <param name="otherConnectionStringIndex">另外连接的索引</param>
        public EntityList< MMManufacturerData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // The widest query overload: all four values go to rules.Get in the same order.
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过WZJ_MedicalManufacturer表的主键得到返回数据集
        /// </summary>
        /// <param name="manufacturerid">WZJ_MedicalManufacturer表的主键</param> 
        public MMManufacturerData GetByPrimaryKey(string manufacturerid)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // Returns a single MMManufacturerData; what comes back when no row matches is
                // decided by the rules layer, not here.
                return rules.GetByPrimaryKey(manufacturerid);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 通过WZJ_MedicalManufacturer表的主键得到返回数据集
        /// </summary>
        /// <param name="manufacturerid">WZJ_MedicalManufacturer表的主键</param> 
        /// <param name="otherConnectionStringIndex">另外连接的索引</param>
        public MMManufacturerData GetByPrimaryKey(string manufacturerid, int? otherConnectionStringIndex)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // GetByPrimaryKey(id, null) does not compile, because null fits both int? here and
                // string in the sqlText overload and neither is better; cast to (int?)null or
                // (string)null to choose one.
                return rules.GetByPrimaryKey(manufacturerid, otherConnectionStringIndex);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 通过查询语句和WZJ_MedicalManufacturer表的主键得到返回结果
        /// </summary>
        /// <param name="manufacturerid">WZJ_MedicalManufacturer表的主键</param>
        /// <param name="sqlText">客户端查询语句</param>
        public MMManufacturerData GetByPrimaryKey(string manufacturerid, string sqlText)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // A string second argument routes here, so GetByPrimaryKey(id, sql) runs the
                // caller's query text with the key.
                return rules.GetByPrimaryKey(manufacturerid, sqlText);
            }
            catch (System.Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 通过查询语句和WZJ_MedicalManufacturer表的主键得到返回结果
        /// </summary>
        /// <param name="manufacturerid">WZJ_MedicalManufacturer表的主键</param>
        /// <param name="sqlText">客户端查询语句</param>
        /// <param name="otherConnectionStringIndex">另外连接的索引</param>
        public MMManufacturerData GetByPrimaryKey(string manufacturerid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                IMMManufacturerRules rules = new MMManufacturerRules();
                // Key, query text and index are forwarded together in their declared order.
                return rules.GetByPrimaryKey(manufacturerid, sqlText, otherConnectionStringIndex);
            }
            catch (System.Exception e)
            {
                // The final overload follows the same rule as the rest: any exception, from either
                // the constructor or the query, becomes a LogonException.
                throw new LogonException(e.Message, e);
            }
        }

        #endregion
    }
}
