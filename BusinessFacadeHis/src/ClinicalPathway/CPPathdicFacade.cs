/*
 * Exposes create, update, delete, save and query operations for CPPathdicData records by handing
 * each call straight to the CPPathdicRules business-rules class through its ICPPathdicRules
 * interface. Every public method follows the same path: it builds a fresh rules object, forwards
 * its arguments unchanged, and returns whatever the rules layer returns. Any exception raised on
 * that path is caught and rethrown as a Sylatro LogonException that carries the original message,
 * with the original exception as its inner exception. The class keeps no fields, so calls share no
 * state and may be made in any order. Each operation comes in a pair, and one of each pair also
 * takes an optional connection-string index that is only passed through.
 */
using EntityData.His.ClinicalPathway;
using System;
using BusinessRules.His.ClinicalPathway;
using IBusinessRules.His.ClinicalPathway;

namespace BusinessFacade.His.ClinicalPathway
{
	/// <summary>
	/// Adds no checks or logic of its own, so any change to how these records are validated,
	/// queried or written belongs in CPPathdicRules or below it, not here.
	/// </summary>
	public class CPPathdicFacade : SystemFramework.NewCommon.BusinessFacadeBase
	{
		#region 数据对象的添加、修改、删除、如有关联对象、请先关联完成后再删除
	
		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public int Insert(EntityData.His.ClinicalPathway.CPPathdicData entity) 
		{
			try
			{	             
                // A new rules instance is created on every call rather than cached, so no object
                // is shared between calls. The variable is typed as the interface, but each method
                // names the concrete class itself, so swapping the implementation means editing
                // this constructor call in every method.
                ICPPathdicRules rules   = new  CPPathdicRules();
                return rules.Insert(entity);         
			}

catch(Exception ex)
{
// Wrapping replaces the exception type but keeps the message, with the original exception as
// InnerException. A caller that needs to react to a specific underlying error must inspect
// InnerException, because a catch for the original type will not match what leaves this method.
// The same wrapping is repeated in every method below.
throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
}
		}

		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public int Insert(EntityData.His.ClinicalPathway.CPPathdicData entity,int? otherConnectionStringIndex) 
		{
			try
			{	             
                ICPPathdicRules rules   = new  CPPathdicRules();
                // The index is forwarded exactly as given, including null. The overload without it
                // calls a different rules overload, so calling this one with null is not treated
                // here as the same thing.
                return rules.Insert(entity,otherConnectionStringIndex);         
			}

catch(Exception ex)
{
throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
}
		}

		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="list">需要增加的列表</param>
		public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathdicData> list) 
		{
			try
			{
                ICPPathdicRules rules   = new  CPPathdicRules();
                // The whole list goes to the rules layer in a single call. Whether items are
                // written one at a time or together, and what happens if one fails part-way, is
                // decided there. An empty or null list is also forwarded without any check.
                rules.Insert(list);                            
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}
		}

		/// <summary>
		/// 增加
		/// </summary>
		/// <param name="list">需要增加的列表</param>
		public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathdicData> list,int? otherConnectionStringIndex) 
		{
			try
			{
                ICPPathdicRules rules   = new  CPPathdicRules();
                rules.Insert(list,otherConnectionStringIndex);                            
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}
		}

		/// <summary>
		/// 修改
		/// </summary>
		/// <param name="entity">需要修改的记录</param>
		/// <returns>0 没有记录被修改； 1 有纪录被修改</returns>
		public int Update(EntityData.His.ClinicalPathway.CPPathdicData entity) 
		{
			try
			{
                ICPPathdicRules rules   = new  CPPathdicRules();
                // The count is returned exactly as the rules layer reports it. This facade does
                // not turn a zero result into an error, so callers must check it themselves.
                return rules.Update(entity);                
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}
		}	

		/// <summary>
		/// 修改
		/// </summary>
		/// <param name="entity">需要修改的记录</param>
		/// <returns>0 没有记录被修改； 1 有纪录被修改</returns>
		public int Update(EntityData.His.ClinicalPathway.CPPathdicData entity,int? otherConnectionStringIndex) 
		{
			try
			{
                ICPPathdicRules rules   = new  CPPathdicRules();
                return rules.Update(entity,otherConnectionStringIndex);                
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}
		}	

		/// <summary>
		/// 修改
		/// </summary>
		/// <param name="list">需要修改的记录</param>
		public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathdicData> list) 
		{
			try
			{
                ICPPathdicRules rules   = new  CPPathdicRules();
                // Unlike the single-entity overloads, the list overloads return nothing. A caller
                // gets no count of affected rows and learns of a failure only through the wrapped
                // exception.
                rules.Update(list);
                
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 修改
		/// </summary>
		/// <param name="list">需要修改的记录</param>
		public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathdicData> list,int? otherConnectionStringIndex) 
		{
			try
			{
                ICPPathdicRules rules   = new  CPPathdicRules();
                rules.Update(list,otherConnectionStringIndex);
                
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		/// 删除指定的ID的记录
		/// </summary>
		/// <param name="dicid">需要删除的ID</param>
		/// <returns>0 没有记录被删除； 1 记录被删除</returns>
		public int Delete(string dicid) 
		{
			try
			{
               ICPPathdicRules rules   = new  CPPathdicRules();
                // Deleting by key takes only the string ID. A null or empty dicid is not checked
                // here and reaches the rules layer unchanged.
                return rules.Delete(dicid);               
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}

		}

		/// <summary>
		/// 删除指定的ID的记录
		/// </summary>
		/// <param name="dicid">需要删除的ID</param>
		/// <returns>0 没有记录被删除； 1 记录被删除</returns>
		public int Delete(string dicid,int? otherConnectionStringIndex) 
		{
			try
			{
               ICPPathdicRules rules   = new  CPPathdicRules();
                return rules.Delete(dicid,otherConnectionStringIndex);               
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}

		}

		/// <summary>
		/// 删除记录
		/// </summary>
		/// <param name="entity">需要删除的记录</param>
		/// <returns>0 没有记录被删除； 1 记录被删除</returns>
		public int Delete(EntityData.His.ClinicalPathway.CPPathdicData entity) 
		{
			try
			{
				ICPPathdicRules rules   = new  CPPathdicRules();
                // This overload takes the whole entity instead of its key. Which of its fields
                // identify the row to remove is decided by the rules layer.
                return rules.Delete(entity);                                                              			
				
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}
		}

		/// <summary>
		/// 删除记录
		/// </summary>
		/// <param name="entity">需要删除的记录</param>
		/// <returns>0 没有记录被删除； 1 记录被删除</returns>
		public int Delete(EntityData.His.ClinicalPathway.CPPathdicData entity,int? otherConnectionStringIndex) 
		{
			try
			{
				ICPPathdicRules rules   = new  CPPathdicRules();
                return rules.Delete(entity,otherConnectionStringIndex);                                                              			
				
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}
		}
	
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="list">需要删除的记录</param>
		public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathdicData> list) 
		{
			try
			{
                ICPPathdicRules rules   = new  CPPathdicRules();
                rules.Delete(list);               
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}
		}

		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="list">需要删除的记录</param>
		public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathdicData> list,int? otherConnectionStringIndex) 
		{
			try
			{
                ICPPathdicRules rules   = new  CPPathdicRules();
                rules.Delete(list,otherConnectionStringIndex);               
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}
		}

		/// <summary>
		/// 保存对象
		/// </summary>
		/// <param name="entity">需要保存的对象</param>
		public void Save(EntityData.His.ClinicalPathway.CPPathdicData entity) 
		{
			try
			{				
                ICPPathdicRules rules   = new  CPPathdicRules();
                // Save returns nothing, and what it writes is decided by the rules layer. A caller
                // cannot tell from this call which kind of write took place.
                rules.Save(entity);				
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}	
		}

		/// <summary>
		/// 保存对象
		/// </summary>
		/// <param name="entity">需要保存的对象</param>
		public void Save(EntityData.His.ClinicalPathway.CPPathdicData entity,int? otherConnectionStringIndex) 
		{
			try
			{				
                ICPPathdicRules rules   = new  CPPathdicRules();
                rules.Save(entity,otherConnectionStringIndex);				
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}	
		}

		/// <summary>
		/// 保存一个列表
		/// </summary>
		/// <param name="list">需要保存的列表</param>
		public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathdicData> list) 
		{
			try
			{
                ICPPathdicRules rules   = new  CPPathdicRules();
                rules.Save(list);                
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}
		}

		/// <summary>
		/// 保存一个列表
		/// </summary>
		/// <param name="list">需要保存的列表</param>
		public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathdicData> list,int? otherConnectionStringIndex) 
		{
			try
			{
                ICPPathdicRules rules   = new  CPPathdicRules();
                rules.Save(list,otherConnectionStringIndex);                
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}
		}

		#endregion

		
		#region 查询
        #region 所有

		/// <summary>
		/// 获取所有记录
		/// </summary>
		/// <returns>所有记录的EntityList</returns>
		public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathdicData> GetAll()
		{
			try
			{
                ICPPathdicRules rules   = new  CPPathdicRules();
                // Returns the same list object the rules layer hands back, with no filtering,
                // paging or sorting added here.
                return rules.GetAll();
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}
		}

		/// <summary>
		/// 获取所有记录
		/// </summary>
		/// <returns>所有记录的EntityList</returns>
		public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathdicData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
                ICPPathdicRules rules   = new  CPPathdicRules();
                return rules.GetAll(otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}
		}

		/// <summary>
		/// 获取所有记录
		/// </summary>
		/// <param name="isOrderBy">是否进行排序</param>
		/// <param name="context">排序的信息（字段名称 [DESC|ASC][,字段名称2 [DESC|ASC]]...）</param>
		/// <returns>所有记录的EntityList</returns>
		public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathdicData> GetAll(bool isOrderBy,string context)
		{
			try
			{
                ICPPathdicRules rules   = new  CPPathdicRules();
                // Both isOrderBy and context are forwarded together. This method does not drop
                // context when isOrderBy is false; that choice lies with the rules layer.
                return rules.GetAll(isOrderBy,context);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}
		}

		/// <summary>
		/// 获取所有记录
		/// </summary>
		/// <param name="isOrderBy">是否进行排序</param>
		/// <param name="context">排序的信息（字段名称 [DESC|ASC][,字段名称2 [DESC|ASC]]...）</param>
		/// <returns>所有记录的EntityList</returns>
		public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathdicData> GetAll(bool isOrderBy,string context,int? otherConnectionStringIndex)
		{
			try
			{
                ICPPathdicRules rules   = new  CPPathdicRules();
                return rules.GetAll(isOrderBy,context,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}
		}

        /// <summary>
        /// Takes an orderBy string and an sqlText string instead of the flag-and-context pair. Both
        /// are forwarded verbatim, and their accepted syntax is defined by the rules layer, not
        /// here.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathdicData> GetAll(string orderBy, string sqlText)
        {
            try
            {
                ICPPathdicRules rules = new CPPathdicRules();
                return rules.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathdicData> GetAll(string orderBy, string sqlText,int? otherConnectionStringIndex)
        {
            try
            {
                ICPPathdicRules rules = new CPPathdicRules();
                return rules.GetAll(orderBy, sqlText,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #region 条件查询
		/// <summary>
		/// 按指定条件搜索
		/// </summary>
		/// <param name="whereClause">查询条件SQL文</param>
		/// <returns>符合查询条件的EntityList集合</returns>
		public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathdicData> Get(string whereClause)
		{
			try
			{
                ICPPathdicRules rules   = new  CPPathdicRules();
                // The where clause is handed over as a raw string, without being parsed or altered
                // here. Its text must already fit the query that the rules layer builds around it.
                return rules.Get(whereClause);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}
		}

		/// <summary>
		/// 按指定条件搜索
		/// </summary>
		/// <param name="whereClause">查询条件SQL文</param>
		/// <returns>符合查询条件的EntityList集合</returns>
		public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathdicData> Get(string whereClause,int? otherConnectionStringIndex)
		{
			try
			{
                ICPPathdicRules rules   = new  CPPathdicRules();
                return rules.Get(whereClause,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}
		}

		/// <summary>
		/// 按指定的条件查询
		/// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <param name="isOrderBy">是否需要排序</param>
		/// <param name="context">排序的列（字段名称 [DESC|ASC][,字段名称2 [DESC|ASC]]...）</param>
		/// <returns>符合条件的EntityList集合</returns>
		public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathdicData> Get(string whereClause,bool isOrderBy,string context)
		{
			try
			{
                ICPPathdicRules rules   = new  CPPathdicRules();
                return rules.Get(whereClause,isOrderBy,context);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}
		}

		/// <summary>
		/// 按指定的条件查询
		/// </summary>
		/// <param name="whereClause">查询条件</param>
		/// <param name="isOrderBy">是否需要排序</param>
		/// <param name="context">排序的列（字段名称 [DESC|ASC][,字段名称2 [DESC|ASC]]...）</param>
		/// <returns>符合条件的EntityList集合</returns>
		public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathdicData> Get(string whereClause,bool isOrderBy,string context,int? otherConnectionStringIndex)
		{
			try
			{
                ICPPathdicRules rules   = new  CPPathdicRules();
                return rules.Get(whereClause,isOrderBy,context,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}
		}

        /// <summary>
        /// Combines a where clause with the orderBy and sqlText strings used by the GetAll overload
        /// above. All three are forwarded unchanged and in the same order.
        /// </summary>
        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathdicData> Get(string whereClause, string orderBy, string sqlText)
        {
            try
            {
                ICPPathdicRules rules = new CPPathdicRules();
                return rules.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }

        public SystemFramework.NewCommon.EntityList<EntityData.His.ClinicalPathway.CPPathdicData> Get(string whereClause, string orderBy, string sqlText,int? otherConnectionStringIndex)
        {
            try
            {
                ICPPathdicRules rules = new CPPathdicRules();
                return rules.Get(whereClause, orderBy, sqlText,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion
        #region  根据主键获取
		
		/// <summary>
		/// 按指定记录ID查询
		/// </summary>
		/// <param name="dicid">记录ID</param>
		/// <returns>查询到的类型的实体</returns>
		public EntityData.His.ClinicalPathway.CPPathdicData GetByPrimaryKey(string dicid)
		{
			try
			{
                ICPPathdicRules rules   = new  CPPathdicRules();
                // Returns whatever the rules layer gives for the key. This facade adds no check
                // for a missing record, so callers must handle the not-found result the rules
                // layer produces.
                return rules.GetByPrimaryKey(dicid);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}
		}
		
		/// <summary>
		/// 按指定记录ID查询
		/// </summary>
		/// <param name="dicid">记录ID</param>
		/// <returns>查询到的类型的实体</returns>
		public EntityData.His.ClinicalPathway.CPPathdicData GetByPrimaryKey(string dicid,int? otherConnectionStringIndex)
		{
			try
			{
                ICPPathdicRules rules   = new  CPPathdicRules();
                return rules.GetByPrimaryKey(dicid,otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new Sylatro.ExceptionManagement.LogonException(ex.Message,ex); 
			}
		}


        /// <summary>
        /// Performs the same key lookup with an extra sqlText string, which is forwarded untouched
        /// like the sqlText of the GetAll and Get overloads.
        /// </summary>
        public EntityData.His.ClinicalPathway.CPPathdicData GetByPrimaryKey(string dicid, string sqlText)
        {
            try
            {
                ICPPathdicRules rules = new CPPathdicRules();
                return rules.GetByPrimaryKey(dicid, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        public EntityData.His.ClinicalPathway.CPPathdicData GetByPrimaryKey(string dicid, string sqlText, int? otherConnectionStringIndex)
        {
            try
            {
                ICPPathdicRules rules = new CPPathdicRules();
                // All three arguments go to the matching rules overload in the order they arrive.
                // Any failure there surfaces as the wrapped exception below, like every other
                // method in this class.
                return rules.GetByPrimaryKey(dicid, sqlText, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
        }
        #endregion

        #endregion
    }
}
