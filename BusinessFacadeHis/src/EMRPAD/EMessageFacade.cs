/*
 * Exposes insert, update, delete, save and query calls for EMessageData records. Each call goes
 * straight to a new EMessageRules object through the IEMessageRules interface, and the result
 * comes back untouched. Every method follows the same three steps: build the rules object, make
 * one call, and turn any exception into a LogonException that carries the original message and
 * keeps the original exception as its inner one. Each overload has a twin that also takes
 * otherConnectionStringIndex and forwards it unchanged, null included. The facade has no fields,
 * so calls share no state here and need no set order.
 */
using System;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using EntityData.His.EMRPAD;
using IBusinessRules.His.EMRPAD;
using BusinessRules.His.EMRPAD;

namespace BusinessFacade.His.EMRPAD
{
    /// <summary>
    /// 描    述:EMessage
    /// 主    键:messageid
    /// </summary>
    public class EMessageFacade : BusinessFacadeBase
    {
    
        #region 数据持久方法
        /// <summary>
        /// 插入
        /// </summary>        
        /// <param name="entity">实体</param>
        /// <returns>int</returns>
        public int Insert(EMessageData entity)
        {
            // The rules object is created inside the try, so a failure in its constructor is
            // wrapped into LogonException just like a failure in the insert itself. The int
            // returned by the rules layer is handed back unchanged, and this facade gives it no
            // meaning of its own.
            try
            {
                IEMessageRules iEMessageRules = new EMessageRules();
                return iEMessageRules.Insert(entity);
            }
            catch (Exception ex)
            {
                // Catching Exception means a LogonException thrown below is wrapped again, so a
                // caller may see a LogonException whose InnerException is another LogonException.
                // Code that needs the root cause should walk InnerException until it reaches null.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 插入
        /// </summary>        
        /// <param name="entity">实体</param>
        /// <param name="otherConnectionStringIndex">使用其他的数据库链接，从0开始，则0代表第一个链接</param>
        /// <returns>int</returns>
        public int Insert(EMessageData entity, int? otherConnectionStringIndex)
        {
            // Works like the single-entity insert, but the nullable index travels to the rules
            // call exactly as given: a null stays null, and 0 or any other value is not
            // range-checked here.
            try
            {
                IEMessageRules iEMessageRules = new EMessageRules();
                return iEMessageRules.Insert(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }  

		/// <summary>
        /// 插入
        /// </summary>       
        /// <param name="list">EntityList</param>
        public void Insert(EntityList<EMessageData> list)
        {
            // Inserts a whole EntityList with one rules call. The method is void, so the caller
            // gets no count back and learns of trouble only through a thrown LogonException.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
                iEMessageRules.Insert(list);
			}
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 插入
        /// </summary>       
        /// <param name="list">EntityList</param>
        /// <param name="otherConnectionStringIndex">使用其他的数据库链接，从0开始，则0代表第一个链接</param>
        public void Insert(EntityList<EMessageData> list, int? otherConnectionStringIndex)
        {
            // Passes both the list and the connection index through. Nothing in this method splits
            // the list or loops over it.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
                iEMessageRules.Insert(list, otherConnectionStringIndex);
			}
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 更新
        /// </summary>        
        /// <param name="entity">实体</param>
        /// <returns>int</returns>
        public int Update(EMessageData entity)
        {
            // Returns the rules layer's int for a single-entity update. A null entity is not
            // checked here and reaches the rules call as it is, so any error it causes surfaces as
            // LogonException.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
                return iEMessageRules.Update(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 更新
        /// </summary>        
        /// <param name="entity">实体</param>
        /// <param name="otherConnectionStringIndex">使用其他的数据库链接，从0开始，则0代表第一个链接</param>
        /// <returns>int</returns>
        public int Update(EMessageData entity, int? otherConnectionStringIndex)
        {
            // The facade keeps no default index of its own, so every caller that wants another
            // connection must pass the index on each call.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
                return iEMessageRules.Update(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		
		/// <summary>
        /// 更新
        /// </summary>       
        /// <param name="list">EntityList</param>
        public void Update(EntityList<EMessageData> list)
        {
            // The list update is void like the list insert, and nothing here inspects the list. An
            // empty list is forwarded to the rules layer unchanged.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
               iEMessageRules.Update(list);
			}
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 更新
        /// </summary>       
        /// <param name="list">EntityList</param>
        /// <param name="otherConnectionStringIndex">使用其他的数据库链接，从0开始，则0代表第一个链接</param>
        public void Update(EntityList<EMessageData> list, int? otherConnectionStringIndex)
        {
            // Same wrapping as the other list methods. The index is the only extra argument, and
            // it is passed on as given.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
               iEMessageRules.Update(list, otherConnectionStringIndex);
			}
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }		
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="messageid">无业务意义Guid</param>
        /// <returns>int</returns>
        public int Delete(string messageid)
        {
            // Deletes by the string key messageid. A bare Delete(null) does not compile, because
            // the string, entity and list overloads all accept null and none is better than the
            // string one. Cast the null to pick an overload.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
                return iEMessageRules.Delete(messageid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="messageid">无业务意义Guid</param>
        /// <param name="otherConnectionStringIndex">使用其他的数据库链接，从0开始，则0代表第一个链接</param>
        /// <returns>int</returns>
        public int Delete(string messageid, int? otherConnectionStringIndex)
        {
            // With a string variable as the key, Delete(id, null) picks this overload and forwards
            // a null index to the rules call.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
                return iEMessageRules.Delete(messageid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除
        /// </summary>        
        /// <param name="entity">实体</param>
        /// <returns>int</returns>
        public int Delete(EMessageData entity)
        {
            // The entity delete returns the rules layer's int unchanged. This facade does not read
            // the entity to find its key; the whole object is passed down.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
                return iEMessageRules.Delete(entity);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除
        /// </summary>        
        /// <param name="entity">实体</param>
        /// <param name="otherConnectionStringIndex">使用其他的数据库链接，从0开始，则0代表第一个链接</param>
        /// <returns>int</returns>
        public int Delete(EMessageData entity, int? otherConnectionStringIndex)
        {
            // Entity plus index are forwarded as a pair; the return value is passed back as is.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
                return iEMessageRules.Delete(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
		
		/// <summary>
        /// 删除
        /// </summary>       
        /// <param name="list">EntityList</param>
        public void Delete(EntityList<EMessageData> list)
        {
            // The list delete is void, so the caller cannot tell from the return how many rows the
            // rules layer removed.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
                iEMessageRules.Delete(list);
			}
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除
        /// </summary>       
        /// <param name="list">EntityList</param>
        /// <param name="otherConnectionStringIndex">使用其他的数据库链接，从0开始，则0代表第一个链接</param>
        public void Delete(EntityList<EMessageData> list, int? otherConnectionStringIndex)
        {
            // Same list delete, with the connection index forwarded unchanged.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
                iEMessageRules.Delete(list, otherConnectionStringIndex);
			}
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }        
        /// <summary>
        /// 保存
        /// </summary>        
        /// <param name="entity">实体</param>
        public void Save(EMessageData entity)
        {
            // Save returns nothing, unlike Insert and Update. This facade does not choose between
            // insert and update for the entity; it only forwards it.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
                iEMessageRules.Save(entity);
            }
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 保存
        /// </summary>       
        /// <param name="entity">实体</param>
        /// <param name="otherConnectionStringIndex">使用其他的数据库链接，从0开始，则0代表第一个链接</param>
        public void Save(EMessageData entity, int? otherConnectionStringIndex)
        {
            // The index-taking Save wraps failures the same way as the other methods and returns
            // nothing.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
                iEMessageRules.Save(entity, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message, ex);
            }
        }
		
		/// <summary>
        /// 保存
        /// </summary>        
        /// <param name="list">EntityList</param>
        public void Save(EntityList<EMessageData> list)
        {
            // Saves a whole list through one rules call, with no per-item handling in this layer.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
                iEMessageRules.Save(list);
            }
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 保存
        /// </summary>        
        /// <param name="list">EntityList</param>
        /// <param name="otherConnectionStringIndex">使用其他的数据库链接，从0开始，则0代表第一个链接</param>
        public void Save(EntityList<EMessageData> list, int? otherConnectionStringIndex)
        {
            // The list and index both go to the rules Save untouched.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
                iEMessageRules.Save(list, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message, ex);
            }
        }       
        
        #endregion

        #region GetAllXXX

        /// <summary>
        /// 获取所有实体列表
        /// </summary>
        /// <returns>EntityList</returns>
        public EntityList<EMessageData> GetAll()
        {
           // Returns the rules layer's list as it is, with no copy or filter added here. If the
           // rules return null, so does this method.
           try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
               return iEMessageRules.GetAll();
            }
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取所有实体列表
        /// </summary>
        /// <param name="otherConnectionStringIndex">使用其他的数据库链接，从0开始，则0代表第一个链接</param>
        /// <returns>EntityList</returns>
        public EntityList<EMessageData> GetAll(int? otherConnectionStringIndex)
        {
           // GetAll(null) resolves to this overload, the only one with a single parameter, and
           // passes a null index down.
           try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
               return iEMessageRules.GetAll(otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message, ex);
            }
        }
		/// <summary>
        /// 获取所有实体列表
        /// </summary>
        /// <param name="isOrderBy">bool 是否进行排序</param>
        /// <param name="context">void</param>
        public EntityList<EMessageData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy and context are forwarded together. This layer attaches no meaning to
            // context and does not check it against isOrderBy.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
                return iEMessageRules.GetAll(isOrderBy, context);
			}
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 获取所有实体列表
        /// </summary>
        /// <param name="isOrderBy">bool 是否进行排序</param>
        /// <param name="context">void</param>
        /// <param name="otherConnectionStringIndex">使用其他的数据库链接，从0开始，则0代表第一个链接</param>
        public EntityList<EMessageData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // The three-argument ordering variant passes every argument through in the same order.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
                return iEMessageRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message, ex);
            }
        }
		
		/// <summary>
        /// 按排序及查询语句返回实体列表
        /// </summary>
        /// <param name="orderBy">排序对象的字符串</param>
        /// <param name="sqlText">查询语句</param>
		/// <returns>EntityList</returns>
        public EntityList<EMessageData> GetAll(string orderBy, string sqlText)
        {
            // GetAll(string, string) is chosen over GetAll(bool, string) whenever the first
            // argument is a string or null, since null cannot convert to bool. orderBy and sqlText
            // reach the rules call unaltered.
            try
            {
                IEMessageRules iEMessageRules = new EMessageRules();
                return iEMessageRules.GetAll(orderBy, sqlText);
			}
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 按排序及查询语句返回实体列表
        /// </summary>
        /// <param name="orderBy">排序对象的字符串</param>
        /// <param name="sqlText">查询语句</param>
        /// <param name="otherConnectionStringIndex">使用其他的数据库链接，从0开始，则0代表第一个链接</param>
		/// <returns>EntityList</returns>
        public EntityList<EMessageData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // For GetAll(o, s, i) the types decide the overload: a string first argument selects
            // this one, a bool selects the ordering-flag one.
            try
            {
                IEMessageRules iEMessageRules = new EMessageRules();
                return iEMessageRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message, ex);
            }
        }
		#endregion

        #region GetXXXByXXX

        /// <summary>
        /// 根据查询条件返回实体列表
        /// </summary>
        /// <param name="whereClause">查询条件(不带where)</param>
        /// <returns>EntityList</returns>
        public EntityList<EMessageData> Get(string whereClause)
        {
            // whereClause goes to the rules call verbatim. This layer adds no WHERE keyword,
            // parameters or escaping, so the caller's text is exactly what the rules code
            // receives.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
                return iEMessageRules.Get(whereClause);
            }
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据查询条件返回实体列表
        /// </summary>
        /// <param name="whereClause">查询条件(不带where)</param>
        /// <param name="otherConnectionStringIndex">使用其他的数据库链接，从0开始，则0代表第一个链接</param>
        /// <returns>EntityList</returns>
        public EntityList<EMessageData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            // Get(clause, null) resolves here, since this is the only two-parameter Get, and
            // forwards a null index.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
                return iEMessageRules.Get(whereClause, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message, ex);
            }
        }
		/// <summary>
        /// 根据查询条件返回实体列表
        /// </summary>
        /// <param name="whereClause">查询条件(不带where)</param>
        /// <param name="isOrderBy">bool 是否进行排序</param>
        /// <param name="context">需要排序的泛型</param>
        /// <returns>EntityList</returns>
        public EntityList<EMessageData> Get(string whereClause, bool isOrderBy, string context)
        {
            // The where text, the ordering flag and context are handed over in one call, with no
            // checks between them.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
                return iEMessageRules.Get(whereClause, isOrderBy, context);
			}
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据查询条件返回实体列表
        /// </summary>
        /// <param name="whereClause">查询条件(不带where)</param>
        /// <param name="isOrderBy">bool 是否进行排序</param>
        /// <param name="context">需要排序的泛型</param>
        /// <param name="otherConnectionStringIndex">使用其他的数据库链接，从0开始，则0代表第一个链接</param>
        /// <returns>EntityList</returns>
        public EntityList<EMessageData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // The four-argument form differs from its twin only by the trailing index.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
                return iEMessageRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message, ex);
            }
        }
		/// <summary>
        /// 按查询语句排序条件及查询条件返回实体列表
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="orderBy">排序的字段</param>
        /// <param name="sqlText">查询sql语句</param>
		/// <returns>EntityList</returns>
        public EntityList<EMessageData> Get(string whereClause ,string orderBy, string sqlText)
        {
            // Get(string, string, string) and Get(string, bool, string) differ only in the middle
            // type. A string or null middle argument selects this one; a bool selects the
            // ordering-flag version.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
                return iEMessageRules.Get(whereClause, orderBy, sqlText);
			}
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 按查询语句排序条件及查询条件返回实体列表
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="orderBy">排序的字段</param>
        /// <param name="sqlText">查询sql语句</param>
        /// <param name="otherConnectionStringIndex">使用其他的数据库链接，从0开始，则0代表第一个链接</param>
		/// <returns>EntityList</returns>
        public EntityList<EMessageData> Get(string whereClause ,string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // All three strings and the index pass through unchanged.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
                return iEMessageRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region GetByPrimaryKey

        /// <summary>
        /// 根据主键返回实体
        /// </summary>
        /// <param name="messageid">无业务意义Guid</param>
        /// <returns>EMessageData</returns>
        public EMessageData GetByPrimaryKey(string messageid)
        {
            // Returns whatever entity the rules lookup yields. A key that matches nothing is not
            // turned into an exception here, so the outcome is decided by the rules layer.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
                return iEMessageRules.GetByPrimaryKey(messageid);
			}
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据主键返回实体
        /// </summary>
        /// <param name="messageid">无业务意义Guid</param>
        /// <param name="otherConnectionStringIndex">使用其他的数据库链接，从0开始，则0代表第一个链接</param>
        /// <returns>EMessageData</returns>
        public EMessageData GetByPrimaryKey(string messageid, int? otherConnectionStringIndex)
        {
            // GetByPrimaryKey(id, null) does not compile, because null converts to both int? and
            // string and neither overload is better. Cast it, as in (int?)null or (string)null, to
            // choose between this and the sqlText version.
            try
            {
               IEMessageRules iEMessageRules = new EMessageRules();
                return iEMessageRules.GetByPrimaryKey(messageid, otherConnectionStringIndex);
			}
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 根据查询语句返回实体
        /// <returns>EMessageData</returns>
        /// </summary>
        public EMessageData GetByPrimaryKey(string messageid, string sqlText)
        {
            // Passes the key and the query text through together; this facade checks no link
            // between them.
            try
            {
                IEMessageRules iEMessageRules = new EMessageRules();
                return iEMessageRules.GetByPrimaryKey(messageid, sqlText);
			}
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据查询语句返回实体
        /// <returns>EMessageData</returns>
        /// <param name="otherConnectionStringIndex">使用其他的数据库链接，从0开始，则0代表第一个链接</param>
        /// </summary>
        public EMessageData GetByPrimaryKey(string messageid, string sqlText, int? otherConnectionStringIndex)
        {
            // This is the only three-argument GetByPrimaryKey, so a null third argument resolves
            // here without a cast.
            try
            {
                IEMessageRules iEMessageRules = new EMessageRules();
                return iEMessageRules.GetByPrimaryKey(messageid, sqlText, otherConnectionStringIndex);
			}
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
