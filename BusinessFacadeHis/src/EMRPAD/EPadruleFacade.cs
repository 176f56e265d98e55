/*
 * Forwards each operation on the Epadrule table (insert, update, delete, save, list and key
 * queries, plus queries by rule type id or by medrecid) to a new EPadruleRules instance, called
 * through the IEPadruleRules interface. Arguments and return values go through unchanged. Each
 * method converts any exception into a LogonException. The facade holds no fields, so nothing is
 * shared between calls and no call order is needed. Most operations come in pairs, one of which
 * adds a nullable connection index and passes it through to the rules layer.
 */
using System;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using IBusinessRules.His.EMRPAD;
using BusinessRules.His.EMRPAD;

namespace BusinessFacade.His.EMRPAD
{		
    /// <summary>
    /// EPadruleFacade 的摘要说明。
    /// 功能描述：表Epadrule的业务外观，为界面开发人员提供调用表Epadrule业务服务的接口。
    /// 包括自定义的操作。
    /// </summary>
    public class EPadruleFacade : BusinessFacadeBase
    {
            #region 接口实现
            
            #region Insert
                /// <summary>
                /// 针对数据库中表Epadrule进行插入操作。
                /// </summary>
                /// <param name="entity">Epadrule的实体集。</param>
                /// <returns>受影响的行数。</returns>
                public int Insert(EntityData.His.EMRPAD.EPadruleData entity)
                {
                    try
                    {
                        // The variable is typed as the interface, so a new overload here needs a
                        // matching member on IEPadruleRules, not only on EPadruleRules.
                        IEPadruleRules business=new EPadruleRules();
                        return business.Insert(entity);
                    }
                    catch(Exception exception) 
                    {
                        // Every exception type is caught, including one thrown while the rules
                        // object is being built. The caller gets a LogonException made from the
                        // original message and the caught exception, so code above this facade
                        // cannot catch database-specific exception types directly.
                        throw new LogonException(exception.Message,exception);
                    }
                }
    
                /// <summary>
                /// 针对数据库中表Epadrule进行插入操作。
                /// </summary>
                /// <param name="entity">Epadrule的实体集。</param>
                /// <param name="otherConnectionStringIndex">其它数据库连接的索引。null为原数据库连接字符串，非负整数为配置节connectionStrings中的索引顺序。</param>
                /// <returns>受影响的行数。</returns>
                public int Insert(EntityData.His.EMRPAD.EPadruleData entity,System.Nullable<int> otherConnectionStringIndex)
                {
                    try
                    {
                        IEPadruleRules business=new EPadruleRules();
                        // The index is not checked here. A null, negative or out-of-range value
                        // reaches the rules layer as it is, and whatever that layer throws comes
                        // back wrapped as LogonException.
                        return business.Insert(entity,otherConnectionStringIndex);
                    }
                    catch(Exception exception) 
                    {
                        throw new LogonException(exception.Message,exception);
                    }
                }
    
                #endregion        
            
            #region Insert List
            /// <summary>
            /// 针对数据库中表Epadrule进行插入操作。
            /// </summary>
            /// <param name="list">Epadrule的实体集。</param>
            public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruleData> list)
            {
                try
                {
                    IEPadruleRules business=new EPadruleRules();
                    // Unlike the single-entity Insert, the list form returns nothing, so a caller
                    // that needs row counts must insert entities one at a time.
                    business.Insert(list);
                }
                catch(Exception exception) 
                {
                    throw new LogonException(exception.Message,exception);
                }
            }
    
            /// <summary>
            /// 针对数据库中表Epadrule进行插入操作。
            /// </summary>
            /// <param name="list">Epadrule的实体集。</param>
            /// <param name="otherConnectionStringIndex">其它数据库连接的索引。null为原数据库连接字符串，非负整数为配置节connectionStrings中的索引顺序。</param>
            public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruleData> list,System.Nullable<int> otherConnectionStringIndex)
            {
                try
                {
                    IEPadruleRules business=new EPadruleRules();
                    // The same connection index is passed once for the whole list. A single call
                    // cannot split a list across connections.
                    business.Insert(list,otherConnectionStringIndex);
                }
                catch(Exception exception) 
                {
                    throw new LogonException(exception.Message,exception);
                }
            }
            #endregion
        
            
            #region Update
            /// <summary>
            /// 根据主键或业务逻辑更新数据库中表Epadrule。
            /// </summary>
            /// <param name="entity">Epadrule的实体集。</param>
            /// <returns>受影响的行数。</returns>
            public int Update(EntityData.His.EMRPAD.EPadruleData entity)
            {
                 try
                 {
                     IEPadruleRules business=new EPadruleRules();
                     // The returned count comes straight from the rules layer. For example, 0 is
                     // returned without any exception being raised here, so callers must check the
                     // value themselves.
                     return business.Update(entity);
                 }
                 catch(Exception exception)
                 {
                     throw new LogonException(exception.Message, exception);
                 }
            }
    
            /// <summary>
            /// 根据主键或业务逻辑更新数据库中表Epadrule。
            /// </summary>
            /// <param name="entity">Epadrule的实体集。</param>
            /// <param name="otherConnectionStringIndex">其它数据库连接的索引。null为原数据库连接字符串，非负整数为配置节connectionStrings中的索引顺序。</param>
            /// <returns>受影响的行数。</returns>
            public int Update(EntityData.His.EMRPAD.EPadruleData entity,System.Nullable<int> otherConnectionStringIndex)
            {
                 try
                 {
                     IEPadruleRules business=new EPadruleRules();
                     // Same as the single-entity Update, except that the connection index is
                     // forwarded with it.
                     return business.Update(entity,otherConnectionStringIndex);
                 }
                 catch(Exception exception)
                 {
                     throw new LogonException(exception.Message, exception);
                 }
            }
    
            #endregion        
            
            #region Update List
            /// <summary>
            /// 针对数据库中表Epadrule进行更新操作。
            /// </summary>
            /// <param name="list">Epadrule的实体集。</param>
            public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruleData> list)
            {
                try
                {
                    IEPadruleRules business=new EPadruleRules();
                    // Returns nothing, so the caller cannot tell from this call how many entities
                    // matched existing rows.
                    business.Update(list);
                }
                catch(Exception exception)
                {
                    throw new LogonException(exception.Message, exception);
                }
            }
    
            /// <summary>
            /// 针对数据库中表Epadrule进行更新操作。
            /// </summary>
            /// <param name="list">Epadrule的实体集。</param>
            /// <param name="otherConnectionStringIndex">其它数据库连接的索引。null为原数据库连接字符串，非负整数为配置节connectionStrings中的索引顺序。</param>
            public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruleData> list,System.Nullable<int> otherConnectionStringIndex)
            {
                try
                {
                    IEPadruleRules business=new EPadruleRules();
                    // Forwards the list and the index together. The facade does no grouping and no
                    // per-entity error handling.
                    business.Update(list,otherConnectionStringIndex);
                }
                catch(Exception exception)
                {
                    throw new LogonException(exception.Message, exception);
                }
            }
    
            #endregion
        
            
            #region Delete
            /// <summary>
            /// 根据在数据库表Epadrule中与主键相等的条件进行删除操作。
            /// </summary>
            /// <param name="aimelementname">aimelementname。</param>
            /// <param name="keyword">keyword。</param> 
            /// <param name="padruletypeid">padruletypeid。</param> 
            /// <returns>受影响的行数。</returns>
            public int Delete(string aimelementname,string keyword,string padruletypeid)
            {
                 try
                 {
                     IEPadruleRules business=new EPadruleRules();
                     // All three key parts are strings and go through in the order given. A call
                     // that swaps keyword and padruletypeid still compiles and deletes by the
                     // swapped values.
                     return business.Delete(aimelementname,keyword,padruletypeid);
                 }
                 catch(Exception exception)
                 {
                     throw new LogonException(exception.Message,exception);
                 }
            }
    
            /// <summary>
            /// 根据在数据库表Epadrule中与主键相等的条件进行删除操作。
            /// </summary>
            /// <param name="aimelementname">aimelementname。</param>
            /// <param name="keyword">keyword。</param> 
            /// <param name="padruletypeid">padruletypeid。</param> 
            /// <param name="otherConnectionStringIndex">其它数据库连接的索引。null为原数据库连接字符串，非负整数为配置节connectionStrings中的索引顺序。</param>
            /// <returns>受影响的行数。</returns>
            public int Delete(string aimelementname,string keyword,string padruletypeid,System.Nullable<int> otherConnectionStringIndex)
            {
                 try
                 {
                     IEPadruleRules business=new EPadruleRules();
                     // This is the only four-parameter Delete, so a literal null as the fourth
                     // argument resolves here without a cast.
                     return business.Delete(aimelementname,keyword,padruletypeid,otherConnectionStringIndex);
                 }
                 catch(Exception exception)
                 {
                     throw new LogonException(exception.Message,exception);
                 }
            }
    
            /// <summary>
            /// 根据在数据库表Epadrule中与主键相等的条件进行删除操作。
            /// </summary>
            /// <param name="entity">Epadrule的实体集。</param>
            /// <returns>受影响的行数。</returns>
            public int Delete(EntityData.His.EMRPAD.EPadruleData entity)
            {
                 try
                 {
                     IEPadruleRules business=new EPadruleRules();
                     // This overload takes the key from the entity rather than as separate
                     // strings, and returns the rules layer's count unchanged.
                     return business.Delete(entity);
                 }
                 catch(Exception exception)
                 {
                     throw new LogonException(exception.Message, exception);
                 }
            }
    
            /// <summary>
            /// 根据在数据库表Epadrule中与主键相等的条件进行删除操作。
            /// </summary>
            /// <param name="entity">Epadrule的实体集。</param>
            /// <param name="otherConnectionStringIndex">其它数据库连接的索引。null为原数据库连接字符串，非负整数为配置节connectionStrings中的索引顺序。</param>
            /// <returns>受影响的行数。</returns>
            public int Delete(EntityData.His.EMRPAD.EPadruleData entity,System.Nullable<int> otherConnectionStringIndex)
            {
                 try
                 {
                     IEPadruleRules business=new EPadruleRules();
                     // This form and the list form below both take an object plus an int?. If the
                     // first argument is a literal null, the compiler may be unable to pick
                     // between them.
                     return business.Delete(entity,otherConnectionStringIndex);
                 }
                 catch(Exception exception)
                 {
                     throw new LogonException(exception.Message, exception);
                 }
            }
    
            #endregion

            #region Delete List
            /// <summary>
            /// 针对数据库中表Epadrule进行删除操作。
            /// </summary>
            /// <param name="list">Epadrule的实体集。</param>
            public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruleData> list)
            {
                 try
                 {
                     IEPadruleRules business=new EPadruleRules();
                    // Returns nothing, unlike the single-entity Delete, which returns a count.
                    business.Delete(list);
                 }
                 catch(Exception exception)
                 {
                     throw new LogonException(exception.Message, exception);
                 }
            }
    
            /// <summary>
            /// 针对数据库中表Epadrule进行删除操作。
            /// </summary>
            /// <param name="list">Epadrule的实体集。</param>
            /// <param name="otherConnectionStringIndex">其它数据库连接的索引。null为原数据库连接字符串，非负整数为配置节connectionStrings中的索引顺序。</param>
            public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruleData> list,System.Nullable<int> otherConnectionStringIndex)
            {
                 try
                 {
                     IEPadruleRules business=new EPadruleRules();
                    // The connection index is forwarded once for the whole list.
                    business.Delete(list,otherConnectionStringIndex);
                 }
                 catch(Exception exception)
                 {
                     throw new LogonException(exception.Message, exception);
                 }
            }
            #endregion
        
            
            #region Save
                /// <summary>
                /// 保存单个实体（把实体动态插入或更新到数据库表Epadrule中）。
                /// 若在数据库中没有主键相同的行，则用实体中的数据向表中插入一行。
                /// 若在数据库中存在主键相同的行，则用实体中的数据更新该行。
                /// </summary>
                /// <param name="entity">Epadrule的实体集。</param>
                public void Save(EntityData.His.EMRPAD.EPadruleData entity)
                {
                    try
                    {
                        IEPadruleRules business=new EPadruleRules();
                        // Returns nothing, so the caller cannot tell from this call whether the
                        // entity was inserted or updated.
                        business.Save(entity);
                    }
                    catch(Exception exception)
                    {
                        throw new LogonException(exception.Message,exception);
                    }
                }
    
                /// <summary>
                /// 保存单个实体（把实体动态插入或更新到数据库表Epadrule中）。
                /// 若在数据库中没有主键相同的行，则用实体中的数据向表中插入一行。
                /// 若在数据库中存在主键相同的行，则用实体中的数据更新该行。
                /// </summary>
                /// <param name="entity">Epadrule的实体集。</param>
                /// <param name="otherConnectionStringIndex">其它数据库连接的索引。null为原数据库连接字符串，非负整数为配置节connectionStrings中的索引顺序。</param>
                public void Save(EntityData.His.EMRPAD.EPadruleData entity,System.Nullable<int> otherConnectionStringIndex)
                {
                    try
                    {
                        IEPadruleRules business=new EPadruleRules();
                        // Same as the single-entity Save, with the connection index forwarded
                        // unchanged.
                        business.Save(entity,otherConnectionStringIndex);
                    }
                    catch(Exception exception)
                    {
                        throw new LogonException(exception.Message,exception);
                    }
                }
            #endregion        
            
            #region Save List
            /// <summary>
            /// 保存实体集（把实体集动态插入或更新到数据库表Epadrule中）。
            /// </summary>
            /// <param name="list">Epadrule的实体集。</param>
            public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruleData> list)
            {
                try
                {
                    IEPadruleRules business=new EPadruleRules();
                    // The list goes to the rules layer as a single call, and any failure there
                    // surfaces as one LogonException for the whole call.
                    business.Save(list);
                }
                catch(Exception exception)
                {
                    throw new LogonException(exception.Message,exception);
                }
            }
    
            /// <summary>
            /// 保存实体集（把实体集动态插入或更新到数据库表Epadrule中）。
            /// </summary>
            /// <param name="list">Epadrule的实体集。</param>
            /// <param name="otherConnectionStringIndex">其它数据库连接的索引。null为原数据库连接字符串，非负整数为配置节connectionStrings中的索引顺序。</param>
            public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruleData> list,System.Nullable<int> otherConnectionStringIndex)
            {
                try
                {
                    IEPadruleRules business=new EPadruleRules();
                    // Same as the list Save above, with the connection index forwarded unchanged.
                    business.Save(list,otherConnectionStringIndex);
                }
                catch(Exception exception)
                {
                    throw new LogonException(exception.Message,exception);
                }
            }
        #endregion
        
            
            #region Query Entity

            #region  GetAll()
            /// <summary>
            /// 获取数据库表Epadrule的所有行集合。返回的实体集合中只有部分属性被赋值。
            /// </summary>
            /// <returns>返回所有的实体集。</returns>
            public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruleData> GetAll()
            {
                try
                {
                    IEPadruleRules business=new EPadruleRules();
                    // Whatever list the rules layer builds is returned as it is, and the facade
                    // neither copies nor filters it.
                    return business.GetAll();
                }
                catch(Exception exception)
                {
                    throw new LogonException(exception.Message,exception);
                }
            }

            /// <summary>
            /// 获取数据库表Epadrule的所有行集合。返回的实体集合中只有部分属性被赋值。
            /// </summary>
            /// <param name="otherConnectionStringIndex">其它数据库连接的索引。null为原数据库连接字符串，非负整数为配置节connectionStrings中的索引顺序。</param>
            /// <returns>返回所有的实体集。</returns>
            public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruleData> GetAll(System.Nullable<int> otherConnectionStringIndex)
            {
                try
                {
                    IEPadruleRules business=new EPadruleRules();
                    // This is the only one-argument GetAll, so GetAll(null) compiles and comes
                    // here with a null index.
                    return business.GetAll(otherConnectionStringIndex);
                }
                catch(Exception exception)
                {
                    throw new LogonException(exception.Message,exception);
                }
            }

            /// <summary>
            /// 获取数据库表Epadrule的所有行集合。返回的实体集合中只有部分属性被赋值。
            /// </summary>
            /// <param name="isOrderBy">true:通过排序;false:不排序。</param>
            /// <param name="context">排序的依据。</param>
            /// <returns>返回所有的实体集。</returns>
            public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruleData> GetAll(bool isOrderBy,string context)
            {
                try
                {
                    IEPadruleRules business=new EPadruleRules();
                    // The compiler chooses between this overload and GetAll(string, string) by the
                    // first argument. For example, GetAll(true, "x") comes here, while
                    // GetAll(null, "x") goes to the string form because a bool cannot be null.
                    return business.GetAll(isOrderBy,context);
                }
                catch(Exception exception)
                {
                    throw new LogonException(exception.Message,exception);
                }
            }

            /// <summary>
            /// 获取数据库表Epadrule的所有行集合。返回的实体集合中只有部分属性被赋值。
            /// </summary>
            /// <param name="isOrderBy">true:通过排序;false:不排序。</param>
            /// <param name="context">排序的依据。</param>
            /// <param name="otherConnectionStringIndex">其它数据库连接的索引。null为原数据库连接字符串，非负整数为配置节connectionStrings中的索引顺序。</param>
            /// <returns>返回所有的实体集。</returns>
            public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruleData> GetAll(bool isOrderBy,string context,System.Nullable<int> otherConnectionStringIndex)
            {
                try
                {
                    IEPadruleRules business=new EPadruleRules();
                    // The flag, ordering text and index are all forwarded unchanged. How they
                    // combine is decided by the rules layer.
                    return business.GetAll(isOrderBy,context,otherConnectionStringIndex);
                }
                catch(Exception exception)
                {
                    throw new LogonException(exception.Message,exception);
                }
            }

            /// <summary>
            /// 获取数据库表Epadrule的所有行集合。返回的实体集合中只有部分属性被赋值。
            /// </summary>
            /// <param name="orderBy">排序字段串</param>
            /// <param name="sqlText">SQL文</param>
            /// <returns>返回所有的实体集。</returns>
            public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruleData> GetAll(string orderBy,string sqlText)
            {
                try
                {
                    IEPadruleRules business=new EPadruleRules();
                    // The orderBy and sqlText strings go through untouched. The facade adds no
                    // quoting or validation.
                    return business.GetAll(orderBy,sqlText);
                }
                catch(Exception exception)
                {
                    throw new LogonException(exception.Message,exception);
                }
            }

            /// <summary>
            /// 获取数据库表Epadrule的所有行集合。返回的实体集合中只有部分属性被赋值。
            /// </summary>
            /// <param name="orderBy">排序字段串</param>
            /// <param name="sqlText">SQL文</param>
            /// <param name="otherConnectionStringIndex">其它数据库连接的索引。null为原数据库连接字符串，非负整数为配置节connectionStrings中的索引顺序。</param>
            /// <returns>返回所有的实体集。</returns>
            public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruleData> GetAll(string orderBy,string sqlText,System.Nullable<int> otherConnectionStringIndex)
            {
                try
                {
                    IEPadruleRules business=new EPadruleRules();
                    // The connection index goes through unchanged, alongside orderBy and sqlText.
                    return business.GetAll(orderBy,sqlText,otherConnectionStringIndex);
                }
                catch(Exception exception)
                {
                    throw new LogonException(exception.Message,exception);
                }
            }
            #endregion        
            
        
            #region Get()

            /// <summary>
            /// 获取满足传入条件的数据库表Epadrule的所有行集合。返回的实体集合中只有部分属性被赋值。
            /// </summary>
            /// <param name="whereClause">The where body of the sql string. 不需要前面的"where"，如果whereClause是"1=1"则返回所有的实体。</param>
            /// <returns>返回所有的实体集。</returns>
            public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruleData> Get(string whereClause)
            {
                try
                {
                    IEPadruleRules business=new EPadruleRules();
                    // The facade adds no "where" keyword and does no checking. The clause text is
                    // forwarded exactly as given.
                    return business.Get(whereClause);
                }
                catch(Exception exception)
                {
                    throw new LogonException(exception.Message,exception);
                }
            }

            /// <summary>
            /// 获取满足传入条件的数据库表Epadrule的所有行集合。返回的实体集合中只有部分属性被赋值。
            /// </summary>
            /// <param name="whereClause">The where body of the sql string. 不需要前面的"where"，如果whereClause是"1=1"则返回所有的实体。</param>
            /// <param name="otherConnectionStringIndex">其它数据库连接的索引。null为原数据库连接字符串，非负整数为配置节connectionStrings中的索引顺序。</param>
            /// <returns>返回所有的实体集。</returns>
            public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruleData> Get(string whereClause,System.Nullable<int> otherConnectionStringIndex)
            {
                try
                {
                    IEPadruleRules business=new EPadruleRules();
                    // Get("x", null) compiles here because this is the only two-parameter Get.
                    return business.Get(whereClause,otherConnectionStringIndex);
                }
                catch(Exception exception)
                {
                    throw new LogonException(exception.Message,exception);
                }
            }

            /// <summary>
            /// 获取满足传入条件的数据库表Epadrule的所有行集合。返回的实体集合中只有部分属性被赋值。
            /// </summary>
            /// <param name="whereClause">The where body of the sql string. 不需要前面的"where"，如果whereClause是"1=1"则返回所有的实体。</param>
            /// <param name="isOrderBy">true:通过排序;false:不排序。</param>
            /// <param name="context">排序的依据。</param>
            /// <returns>返回所有的实体集。</returns>
            public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruleData> Get(string whereClause,bool isOrderBy,string context)
            {
                try
                {
                    IEPadruleRules business=new EPadruleRules();
                    // For example, Get("a", true, "b") comes here, and Get("a", "o", "s") goes to
                    // the string overload further down. A null second argument can only bind to
                    // the string form.
                    return business.Get(whereClause,isOrderBy,context);
                }
                catch(Exception exception)
                {
                    throw new LogonException(exception.Message,exception);
                }
            }

            /// <summary>
            /// 获取满足传入条件的数据库表Epadrule的所有行集合。返回的实体集合中只有部分属性被赋值。
            /// </summary>
            /// <param name="whereClause">The where body of the sql string. 不需要前面的"where"，如果whereClause是"1=1"则返回所有的实体。</param>
            /// <param name="isOrderBy">true:通过排序;false:不排序。</param>
            /// <param name="context">排序的依据。</param>
            /// <param name="otherConnectionStringIndex">其它数据库连接的索引。null为原数据库连接字符串，非负整数为配置节connectionStrings中的索引顺序。</param>
            /// <returns>返回所有的实体集。</returns>
            public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruleData> Get(string whereClause,bool isOrderBy,string context,System.Nullable<int> otherConnectionStringIndex)
            {
                try
                {
                    IEPadruleRules business=new EPadruleRules();
                    // In the four-argument forms, a bool second argument picks this overload and a
                    // string or null second argument picks the string-based one.
                    return business.Get(whereClause,isOrderBy,context,otherConnectionStringIndex);
                }
                catch(Exception exception)
                {
                    throw new LogonException(exception.Message,exception);
                }
            }

            /// <summary>
            /// 获取满足传入条件的数据库表Epadrule的所有行集合。返回的实体集合中只有部分属性被赋值。
            /// </summary>
            /// <param name="whereClause">The where body of the sql string. 不需要前面的"where"，如果whereClause是"1=1"则返回所有的实体。</param>
            /// <param name="orderBy">排序字段串</param>
            /// <param name="sqlText">SQL文</param>
            /// <returns>返回所有的实体集。</returns>
            public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruleData> Get(string whereClause,string orderBy,string sqlText)
            {
                try
                {
                    IEPadruleRules business=new EPadruleRules();
                    // The where clause, order text and sqlText go through as separate strings. How
                    // they are joined is left to the rules layer.
                    return business.Get(whereClause,orderBy,sqlText);
                }
                catch(Exception exception)
                {
                    throw new LogonException(exception.Message,exception);
                }
            }

            /// <summary>
            /// 获取满足传入条件的数据库表Epadrule的所有行集合。返回的实体集合中只有部分属性被赋值。
            /// </summary>
            /// <param name="whereClause">The where body of the sql string. 不需要前面的"where"，如果whereClause是"1=1"则返回所有的实体。</param>
            /// <param name="orderBy">排序字段串</param>
            /// <param name="sqlText">SQL文</param>
            /// <param name="otherConnectionStringIndex">其它数据库连接的索引。null为原数据库连接字符串，非负整数为配置节connectionStrings中的索引顺序。</param>
            /// <returns>返回所有的实体集。</returns>
            public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruleData> Get(string whereClause,string orderBy,string sqlText,System.Nullable<int> otherConnectionStringIndex)
            {
                try
                {
                    IEPadruleRules business=new EPadruleRules();
                    // Same as the three-string Get, with the connection index forwarded unchanged.
                    return business.Get(whereClause,orderBy,sqlText,otherConnectionStringIndex);
                }
                catch(Exception exception)
                {
                    throw new LogonException(exception.Message,exception);
                }
            }
            #endregion        
            
        
            #region GetByPrimaryKey()

            /// <summary>
            /// 根据在数据库表Epadrule中与主键相等的条件进行查询操作。返回的实体中所有属性被赋值。
            /// </summary>
            /// <param name="aimelementname">aimelementname</param>
            /// <param name="keyword">keyword</param> 
            /// <param name="padruletypeid">padruletypeid</param> 
            /// <returns>返回查询的实体。</returns>
            public EntityData.His.EMRPAD.EPadruleData GetByPrimaryKey(string aimelementname,string keyword,string padruletypeid)
            {
                try
                {
                    IEPadruleRules business=new EPadruleRules();
                    // The entity comes back exactly as the rules layer returns it. The facade adds
                    // no check for a row that was not found.
                    return business.GetByPrimaryKey(aimelementname,keyword,padruletypeid);
                }
                catch(Exception exception)
                {
                    throw new LogonException(exception.Message,exception);
                }
            }

            /// <summary>
            /// 根据在数据库表Epadrule中与主键相等的条件进行查询操作。返回的实体中所有属性被赋值。
            /// </summary>
            /// <param name="aimelementname">aimelementname</param>
            /// <param name="keyword">keyword</param> 
            /// <param name="padruletypeid">padruletypeid</param> 
            /// <param name="otherConnectionStringIndex">其它数据库连接的索引。null为原数据库连接字符串，非负整数为配置节connectionStrings中的索引顺序。</param>
            /// <returns>返回查询的实体。</returns>
            public EntityData.His.EMRPAD.EPadruleData GetByPrimaryKey(string aimelementname,string keyword,string padruletypeid,System.Nullable<int> otherConnectionStringIndex)
            {
                try
                {
                    IEPadruleRules business=new EPadruleRules();
                    // A literal null as the fourth argument matches both this overload and the one
                    // that takes string sqlText, so such a call needs a cast, for example
                    // (int?)null, to compile.
                    return business.GetByPrimaryKey(aimelementname,keyword,padruletypeid,otherConnectionStringIndex);
                }
                catch(Exception exception)
                {
                    throw new LogonException(exception.Message,exception);
                }
            }

            /// <summary>
            /// 根据在数据库表Epadrule中与主键相等的条件进行查询操作。传入的实体中只有主键被赋值，其他的属性会被赋值。
            /// </summary>
            /// <param name="aimelementname">aimelementname</param>
            /// <param name="keyword">keyword</param> 
            /// <param name="padruletypeid">padruletypeid</param> 
            /// <param name="sqlText">sqlText</param>
            /// <returns>返回查询的实体。</returns>
            public EntityData.His.EMRPAD.EPadruleData GetByPrimaryKey(string aimelementname,string keyword,string padruletypeid,string sqlText)
            {
                try
                {
                    IEPadruleRules business=new EPadruleRules();
                    // This overload is chosen when the fourth argument is typed as string, and the
                    // text is forwarded unchanged.
                    return business.GetByPrimaryKey(aimelementname,keyword,padruletypeid,sqlText);
                }
                catch(Exception exception)
                {
                    throw new LogonException(exception.Message,exception);
                }
            }

            /// <summary>
            /// 根据在数据库表Epadrule中与主键相等的条件进行查询操作。传入的实体中只有主键被赋值，其他的属性会被赋值。
            /// </summary>
            /// <param name="aimelementname">aimelementname</param>
            /// <param name="keyword">keyword</param> 
            /// <param name="padruletypeid">padruletypeid</param> 
            /// <param name="sqlText">sqlText</param>
            /// <param name="otherConnectionStringIndex">其它数据库连接的索引。null为原数据库连接字符串，非负整数为配置节connectionStrings中的索引顺序。</param>
            /// <returns>返回查询的实体。</returns>
            public EntityData.His.EMRPAD.EPadruleData GetByPrimaryKey(string aimelementname,string keyword,string padruletypeid,string sqlText,System.Nullable<int> otherConnectionStringIndex)
            {
                try
                {
                    IEPadruleRules business=new EPadruleRules();
                    // The five arguments go through unchanged. A null index here has no overload
                    // ambiguity because sqlText precedes it.
                    return business.GetByPrimaryKey(aimelementname,keyword,padruletypeid,sqlText,otherConnectionStringIndex);
                }
                catch(Exception exception)
                {
                    throw new LogonException(exception.Message,exception);
                }
            }
            #endregion
            
        #endregion
        #region 自定义

        /// <summary>
        /// 针对数据库中表Epadrule进行查询操作。
        /// </summary>
        /// <param name="padruletypeid">padruletypeid。</param>
        /// <param name="otherConnectionStringIndex">其它数据库连接的索引。null为原数据库连接字符串，非负整数为配置节connectionStrings中的索引顺序。</param>
        /// <returns>返回满足条件的EntityList。</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruleData> GetByPadRuleTypeId(string padruletypeid,System.Nullable<int> otherConnectionStringIndex)
        {
              try
              {
        		  IEPadruleRules business=new EPadruleRules();
        		  // padruletypeid and the index are forwarded unchanged, and the returned list is
        		  // not filtered here.
        		  return business.GetByPadRuleTypeId(padruletypeid,otherConnectionStringIndex);
              }
              catch(Exception exception)
              {
                  throw new LogonException(exception.Message,exception);
              }
        }
        
        /// <summary>
        /// 针对数据库中表Epadrule进行查询操作。
        /// </summary>
        /// <param name="medrecid">medrecid。</param>
        /// <param name="otherConnectionStringIndex">其它数据库连接的索引。null为原数据库连接字符串，非负整数为配置节connectionStrings中的索引顺序。</param>
        /// <returns>返回满足条件的EntityList。</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruleData> GetByPadMedrecid(string medrecid,System.Nullable<int> otherConnectionStringIndex)
        {
              try
              {
        		  IEPadruleRules business=new EPadruleRules();
        		  // medrecid and the index are forwarded unchanged, and the result comes straight
        		  // from the rules layer.
        		  return business.GetByPadMedrecid(medrecid,otherConnectionStringIndex);
              }
              catch(Exception exception)
              {
                  throw new LogonException(exception.Message,exception);
              }
        }
        
        /// <summary>
        /// 针对数据库中表Epadrule进行删除操作。
        /// </summary>
        /// <param name="padruletypeid">padruletypeid。</param>
        /// <param name="otherConnectionStringIndex">其它数据库连接的索引。null为原数据库连接字符串，非负整数为配置节connectionStrings中的索引顺序。</param>
        public void DeleteByPadRuleTypeId(string padruletypeid,System.Nullable<int> otherConnectionStringIndex)
        {
              try
              {
        		  IEPadruleRules business=new EPadruleRules();
        		  // Returns nothing, unlike the key-based Delete, so the caller cannot learn how
        		  // many rows were removed.
        		  business.DeleteByPadRuleTypeId(padruletypeid,otherConnectionStringIndex);
              }
              catch(Exception exception)
              {
                  throw new LogonException(exception.Message,exception);
              }
        }
        
        /// <summary>
        /// 根据在数据库表Epadrule中与主键相等的条件进行更新操作。
        /// </summary>
        /// <param name="entity">Epadrule的实体集。</param>
        /// <param name="aimelementname">aimelementname。</param> 
        /// <param name="keyword">keyword。</param> 
        /// <param name="otherConnectionStringIndex">其它数据库连接的索引。null为原数据库连接字符串，非负整数为配置节connectionStrings中的索引顺序。</param>
        public void UpdateByPrimaryKey(EntityData.His.EMRPAD.EPadruleData entity,string aimelementname,string keyword,System.Nullable<int> otherConnectionStringIndex)
        {
              try
              {
        		  IEPadruleRules business=new EPadruleRules();
        		  // Only two of the three key parts used by Delete and GetByPrimaryKey are taken
        		  // as separate strings. The facade forwards them with the entity and does not
        		  // compare them to the entity's own fields.
        		  business.UpdateByPrimaryKey(entity,aimelementname,keyword,otherConnectionStringIndex);
              }
              catch(Exception exception)
              {
                  throw new LogonException(exception.Message,exception);
              }
        }
        #endregion
        #region GetFullTypeAndByMedrecid()

        /// <summary>
        /// 获取表Epadrule和表Epadruletype的所有行集合。返回的实体集合中的具体信息将被赋值。
        /// </summary>
        /// <param name="medrecid">病历号</param>
        /// <param name="otherConnectionStringIndex">其它数据库连接的索引。null为原数据库连接字符串，非负整数为配置节connectionStrings中的索引顺序。</param>
        /// <returns>返回所有的实体集。</returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.EPadruleData> GetFullTypeAndByMedrecid(string medrecid,System.Nullable<int> otherConnectionStringIndex)
        {
            try
            {
                IEPadruleRules business=new EPadruleRules();
                // The list from the rules layer comes back unchanged, and any failure there
                // surfaces as a LogonException.
                return business.GetFullTypeAndByMedrecid(medrecid,otherConnectionStringIndex);
            }
            catch(Exception exception)
            {
                throw new LogonException(exception.Message,exception);
            }
        }
        #endregion
        #endregion
    }
}
