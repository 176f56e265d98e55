/*
 * Exposes insert, update, delete, save and query calls for ECaIdiographrecordData records, keyed
 * by an int caid. Each call goes to a new ECaIdiographrecordRules object, and the result comes
 * back as it is. Any exception, including one from the rules constructor, is rethrown as a
 * LogonException carrying the original message and the original as its inner exception. Most
 * operations have an overload that adds a nullable connection index and forwards it unchanged.
 * GetByErpDoctor looks a record up by user id and record number through the concrete rules class,
 * with no index overload.
 */
using System;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using EntityData.His.ErpPad;
using IBusinessRules.His.ErpPad;
using BusinessRules.His.His.ErpPad;

namespace BusinessFacade.His.ErpPad
{
    /// <summary>
    /// 描    述:ECaIdiographrecord
    /// 主    键:CAID
    /// </summary>
    public class ECaIdiographrecordFacade : BusinessFacadeBase
    {
    
        #region 数据持久方法
        /// <summary>
        /// 插入
        /// </summary>        
        /// <param name="entity">实体</param>
        /// <returns>int</returns>
        public int Insert(ECaIdiographrecordData entity)
        {
            // Creating the rules object and calling Insert both sit inside the try, so every
            // failure on this path reaches the caller as LogonException. The int is returned
            // unchanged.
            try
            {
                IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                return iECaIdiographrecordRules.Insert(entity);
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception, so its type and stack
                // trace remain reachable through InnerException after this wrap.
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 插入
        /// </summary>        
        /// <param name="entity">实体</param>
        /// <param name="otherConnectionStringIndex">使用其他的数据库链接，从0开始，则0代表第一个链接</param>
        /// <returns>int</returns>
        public int Insert(ECaIdiographrecordData entity, int? otherConnectionStringIndex)
        {
            // A null otherConnectionStringIndex is forwarded as null; this method neither
            // substitutes a default nor checks the range.
            try
            {
                IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                return iECaIdiographrecordRules.Insert(entity, otherConnectionStringIndex);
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
        public void Insert(EntityList<ECaIdiographrecordData> list)
        {
            // Hands the whole list to one rules Insert call. The void return means no count comes
            // back to the caller.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                iECaIdiographrecordRules.Insert(list);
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
        public void Insert(EntityList<ECaIdiographrecordData> list, int? otherConnectionStringIndex)
        {
            // The list and index go down together. An empty list is not special-cased here.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                iECaIdiographrecordRules.Insert(list, otherConnectionStringIndex);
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
        public int Update(ECaIdiographrecordData entity)
        {
            // The update result is the rules layer's int, passed back without change. A null
            // entity is not screened here.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                return iECaIdiographrecordRules.Update(entity);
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
        public int Update(ECaIdiographrecordData entity, int? otherConnectionStringIndex)
        {
            // Same as the plain update, plus the index, which is passed on exactly as received.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                return iECaIdiographrecordRules.Update(entity, otherConnectionStringIndex);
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
        public void Update(EntityList<ECaIdiographrecordData> list)
        {
            // The list update returns nothing, so failure shows only as a thrown LogonException.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
               iECaIdiographrecordRules.Update(list);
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
        public void Update(EntityList<ECaIdiographrecordData> list, int? otherConnectionStringIndex)
        {
            // Forwards the list and index to the rules Update in a single call.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
               iECaIdiographrecordRules.Update(list, otherConnectionStringIndex);
			}
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }		
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="caid">CAID</param>
        /// <returns>int</returns>
        public int Delete(int caid)
        {
            // Because the key is an int, Delete(null) cannot bind to this overload and falls to
            // the entity and list overloads instead. Delete(5) binds here directly.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                return iECaIdiographrecordRules.Delete(caid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="caid">CAID</param>
        /// <param name="otherConnectionStringIndex">使用其他的数据库链接，从0开始，则0代表第一个链接</param>
        /// <returns>int</returns>
        public int Delete(int caid, int? otherConnectionStringIndex)
        {
            // Both parameters are numeric, so swapped arguments still compile. Delete(3, 0)
            // deletes key 3 using connection index 0, while Delete(0, 3) deletes key 0 using index
            // 3.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                return iECaIdiographrecordRules.Delete(caid, otherConnectionStringIndex);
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
        public int Delete(ECaIdiographrecordData entity)
        {
            // The entity form passes the whole object to the rules Delete rather than reading caid
            // from it here.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                return iECaIdiographrecordRules.Delete(entity);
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
        public int Delete(ECaIdiographrecordData entity, int? otherConnectionStringIndex)
        {
            // Entity and index are forwarded as a pair, and the int result is returned unchanged.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                return iECaIdiographrecordRules.Delete(entity, otherConnectionStringIndex);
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
        public void Delete(EntityList<ECaIdiographrecordData> list)
        {
            // List delete, void like the other list operations. The list is not inspected in this
            // layer.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                iECaIdiographrecordRules.Delete(list);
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
        public void Delete(EntityList<ECaIdiographrecordData> list, int? otherConnectionStringIndex)
        {
            // Forwards the list and the connection index in a single rules call.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                iECaIdiographrecordRules.Delete(list, otherConnectionStringIndex);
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
        public void Save(ECaIdiographrecordData entity)
        {
            // Save has no return value. This facade does not decide between insert and update for
            // the entity.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                iECaIdiographrecordRules.Save(entity);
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
        public void Save(ECaIdiographrecordData entity, int? otherConnectionStringIndex)
        {
            // Index-taking save. The wrapping and the void return match the plain save.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                iECaIdiographrecordRules.Save(entity, otherConnectionStringIndex);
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
        public void Save(EntityList<ECaIdiographrecordData> list)
        {
            // One rules Save call for the entire list, with no loop or per-item handling here.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                iECaIdiographrecordRules.Save(list);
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
        public void Save(EntityList<ECaIdiographrecordData> list, int? otherConnectionStringIndex)
        {
            // The list and index reach the rules Save untouched.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                iECaIdiographrecordRules.Save(list, otherConnectionStringIndex);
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
        public EntityList<ECaIdiographrecordData> GetAll()
        {
           // Returns the rules list directly, without copying, sorting or filtering in this layer.
           try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
               return iECaIdiographrecordRules.GetAll();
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
        public EntityList<ECaIdiographrecordData> GetAll(int? otherConnectionStringIndex)
        {
           // GetAll(null) binds here, the only single-parameter GetAll, and hands a null index
           // down.
           try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
               return iECaIdiographrecordRules.GetAll(otherConnectionStringIndex);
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
        public EntityList<ECaIdiographrecordData> GetAll(bool isOrderBy, string context)
        {
            // The ordering flag and context string are forwarded together. No check here ties
            // context to isOrderBy.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                return iECaIdiographrecordRules.GetAll(isOrderBy, context);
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
        public EntityList<ECaIdiographrecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Identical forwarding to the two-argument ordering form, plus the trailing index.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                return iECaIdiographrecordRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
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
        public EntityList<ECaIdiographrecordData> GetAll(string orderBy, string sqlText)
        {
            // A string or null first argument selects this overload over GetAll(bool, string),
            // because null has no conversion to bool. The order text and query text pass through
            // unaltered.
            try
            {
                IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                return iECaIdiographrecordRules.GetAll(orderBy, sqlText);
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
        public EntityList<ECaIdiographrecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // The three-argument string form: orderBy, sqlText and the index go to the rules call
            // in that order.
            try
            {
                IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                return iECaIdiographrecordRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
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
        public EntityList<ECaIdiographrecordData> Get(string whereClause)
        {
            // whereClause is handed over exactly as written; this facade adds no keyword,
            // parameters or escaping around it.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                return iECaIdiographrecordRules.Get(whereClause);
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
        public EntityList<ECaIdiographrecordData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            // Get(clause, null) resolves here, the only two-parameter Get, and the null index is
            // forwarded.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                return iECaIdiographrecordRules.Get(whereClause, otherConnectionStringIndex);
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
        public EntityList<ECaIdiographrecordData> Get(string whereClause, bool isOrderBy, string context)
        {
            // The where text, ordering flag and context go down in one call, with nothing
            // validated between them.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                return iECaIdiographrecordRules.Get(whereClause, isOrderBy, context);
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
        public EntityList<ECaIdiographrecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Differs from the three-argument ordering form only by the index it forwards.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                return iECaIdiographrecordRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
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
        public EntityList<ECaIdiographrecordData> Get(string whereClause ,string orderBy, string sqlText)
        {
            // The middle argument's type picks the overload: a string or null selects this
            // sort-text version, a bool selects the ordering-flag one.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                return iECaIdiographrecordRules.Get(whereClause, orderBy, sqlText);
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
        public EntityList<ECaIdiographrecordData> Get(string whereClause ,string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // All three strings plus the index pass straight to the rules Get.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                return iECaIdiographrecordRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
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
        /// <param name="caid">CAID</param>
        /// <returns>ECaIdiographrecordData</returns>
        public ECaIdiographrecordData GetByPrimaryKey(int caid)
        {
            // Returns the entity produced by the rules lookup. A caid that matches nothing is not
            // turned into an error in this facade.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                return iECaIdiographrecordRules.GetByPrimaryKey(caid);
			}
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message, ex);
            }
        }
        /// <summary>
        /// 根据主键返回实体
        /// </summary>
        /// <param name="caid">CAID</param>
        /// <param name="otherConnectionStringIndex">使用其他的数据库链接，从0开始，则0代表第一个链接</param>
        /// <returns>ECaIdiographrecordData</returns>
        public ECaIdiographrecordData GetByPrimaryKey(int caid, int? otherConnectionStringIndex)
        {
            // GetByPrimaryKey(5, null) does not compile, since null fits both int? here and string
            // in the sqlText overload and neither wins. Write (int?)null or (string)null to
            // choose.
            try
            {
               IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                return iECaIdiographrecordRules.GetByPrimaryKey(caid, otherConnectionStringIndex);
			}
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 根据查询语句返回实体
        /// <returns>ECaIdiographrecordData</returns>
        /// </summary>
        public ECaIdiographrecordData GetByPrimaryKey(int caid, string sqlText)
        {
            // The key and the query text are forwarded together, and this facade does not check
            // them against each other.
            try
            {
                IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                return iECaIdiographrecordRules.GetByPrimaryKey(caid, sqlText);
			}
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据查询语句返回实体
        /// <returns>ECaIdiographrecordData</returns>
        /// <param name="otherConnectionStringIndex">使用其他的数据库链接，从0开始，则0代表第一个链接</param>
        /// </summary>
        public ECaIdiographrecordData GetByPrimaryKey(int caid, string sqlText, int? otherConnectionStringIndex)
        {
            // The only three-argument GetByPrimaryKey, so a null final argument binds here without
            // a cast.
            try
            {
                IECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                return iECaIdiographrecordRules.GetByPrimaryKey(caid, sqlText, otherConnectionStringIndex);
			}
            catch (Exception ex)
            {
                 throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    #region 扩展方法

        /// <summary>
        /// 根据用户和Pad记录号取得签名记录
        /// </summary>
        /// <param name="userid">用户ID</param>
        /// <param name="padrecordno">Pad记录号</param>
        /// <returns>ECaIdiographrecordData</returns>
        public ECaIdiographrecordData GetByErpDoctor(string userid, string padrecordno)
        {
            // Unlike every other method in this class, the variable is typed as the concrete
            // ECaIdiographrecordRules rather than the interface, so the call binds to that class's
            // own GetByErpDoctor. Both arguments are strings, so swapping userid and padrecordno
            // still compiles. There is no overload that takes a connection index.
            try
            {
                ECaIdiographrecordRules iECaIdiographrecordRules = new ECaIdiographrecordRules();
                return iECaIdiographrecordRules.GetByErpDoctor(userid, padrecordno);
            }
            catch (Exception ex)
            {
                // Failures from the lookup are wrapped the same way as in the rest of the class,
                // keeping the original as the inner exception.
                throw new LogonException(ex.Message, ex);
            }
        }
        #endregion
    }
}
