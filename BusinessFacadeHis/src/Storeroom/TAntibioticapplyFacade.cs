/*
 * Forwards every public call for antibiotic application records to a new TAntibioticapplyRules
 * instance, reached through the ITAntibioticapplyRules interface, and returns the rules' result
 * unchanged. Each operation comes as a pair of overloads. One takes the operation's own arguments.
 * The other adds a nullable connection-string index, which is passed through as given. The class
 * keeps no fields of its own, so calls share no state here and need no particular order. Any
 * exception raised during a call reaches the caller as a new LogonException carrying the original
 * message, with the original exception as its inner exception.
 */
using System;
using System.Data.SqlClient;
using Sylatro.ExceptionManagement;
using EntityData.His.Storeroom;
using SystemFramework.NewCommon;
using IBusinessRules.His.Storeroom;
using BusinessRules.His.Storeroom;

namespace BusinessFacade.His.Storeroom
{
	/// <summary>
	/// 概要说明:BusinessFacade业务规则 => 表TAntibioticApply[TAntibioticApplyData]操作	<br />
	/// </summary>
	public class TAntibioticapplyFacade : SystemFramework.NewCommon.BusinessFacadeBase
	{
		#region Insert
		/// <summary>
		/// 添加:TAntibioticApply业务规则-=>用于添加一个TAntibioticapplyData实体,（0:成功，-1:意外错误，-99:未知）
		/// </summary>
        /// <returns>更新行数。（0:成功，-1:意外错误，-99:未知）</returns>
		public int Insert( TAntibioticapplyData entity )	
		{
			// Both the rules constructor and the insert sit inside the try, so an exception from
			// either one is caught below and wrapped the same way.
			try
			{
				// A new rules object is built for each call and dropped when the method returns.
				// Nothing is cached on the facade, so concurrent callers never share a rules
				// instance through this class.
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				// The value from the rules is returned untouched. The facade neither checks it nor
				// turns a negative code into an exception, so callers must test the number
				// themselves.
				return rule.Insert( entity ); 
			}
			catch( Exception ex )
			{
				// Example: if the insert throws a SqlException with message "X", the caller gets a
				// LogonException whose Message is "X" and whose InnerException is that
				// SqlException. The stack trace of the new exception starts here, so the original
				// trace survives only on the inner exception.
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// 添加:TAntibioticApply业务规则-=>用于添加一个TAntibioticapplyData实体,（0:成功，-1:意外错误，-99:未知）
		/// </summary>
        /// <returns>更新行数。（0:成功，-1:意外错误，-99:未知）</returns>
		public int Insert( TAntibioticapplyData entity,int? otherConnectionStringIndex)	
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				// The nullable index is passed on as given, including null. The facade applies no
				// default and does no range check, so what a null or out-of-range index selects is
				// decided entirely by the rules.
				return rule.Insert( entity,otherConnectionStringIndex); 
			}
			catch( Exception ex )
			{
				// Even a LogonException thrown by the rules is wrapped again rather than rethrown,
				// so the exception a caller sees can hold one LogonException nested inside
				// another.
				throw new LogonException( ex.Message, ex );
			}
		}


		/// <summary>
		/// 添加:TAntibioticApply业务规则-=>用于添加一个TAntibioticapplyData实体列表
		/// </summary>
		public void Insert( EntityList<TAntibioticapplyData> list) 
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				// The whole list goes to the rules in a single call. The method returns nothing,
				// so the only sign of failure is the exception below. The facade opens no
				// transaction of its own around the list.
				rule.Insert(list); 
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// 添加:TAntibioticApply业务规则-=>用于添加一个TAntibioticapplyData实体列表
		/// </summary>
		public void Insert( EntityList<TAntibioticapplyData> list,int? otherConnectionStringIndex) 
		{
			// This list insert differs from the one above only by the index argument, which
			// travels as the last parameter of the rules call.
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				rule.Insert(list,otherConnectionStringIndex); 
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}


		#endregion
		
		#region Update
		/// <summary>
		/// 更新:TAntibioticApply业务规则-=>用于更新一个TAntibioticApply实体    --存在DateTime兼容
		/// </summary>
        /// <returns>更新行数。（0:成功，-1:意外错误，-99:未知）</returns>
		public int Update( TAntibioticapplyData entity)
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				// The count or code produced by the rules for this entity is returned as is. Zero
				// and negative values are not treated specially at this layer.
				return rule.Update( entity ); 
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// 更新:TAntibioticApply业务规则-=>用于更新一个TAntibioticApply实体    --存在DateTime兼容
		/// </summary>
        /// <returns>更新行数。（0:成功，-1:意外错误，-99:未知）</returns>
		public int Update( TAntibioticapplyData entity,int? otherConnectionStringIndex)
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				return rule.Update( entity,otherConnectionStringIndex); 
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}


		/// <summary>
		/// 更新:TAntibioticApply业务规则-=>用于更新一个TAntibioticApply实体列表     --存在DateTime兼容
		/// </summary>
		public void Update( EntityList<TAntibioticapplyData> list)
		{
			try
			{
				// The variable is declared with the interface type, so the call below binds to the
				// ITAntibioticapplyRules member. A list overload added only to the rules class
				// would not be reachable from here without changing this declaration.
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				rule.Update(list); 
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// 更新:TAntibioticApply业务规则-=>用于更新一个TAntibioticApply实体列表     --存在DateTime兼容
		/// </summary>
		public void Update( EntityList<TAntibioticapplyData> list,int? otherConnectionStringIndex)
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				// The list and the index are forwarded together in one call. An empty or null list
				// is not special-cased here, so how the rules treat it decides the outcome.
				rule.Update(list,otherConnectionStringIndex); 
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}


		#endregion

		#region Delete
		/// <summary>
		/// 删除:TAntibioticApply业务规则-=>用于删除一个TAntibioticApply实体(使用applyid,registerid)
		/// </summary>
        /// <returns>更新行数。（0:成功，-1:意外错误，-99:未知）</returns>
		public int Delete(Int32 applyid,String registerid)
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				// The key pair is forwarded in parameter order, applyid then registerid.
				// registerid may be null or empty and is passed on without a check.
				return rule.Delete(applyid,registerid); 
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

        /// <summary>
        /// 删除:TAntibioticApply业务规则-=>用于删除一个TAntibioticApply实体(使用applyid,registerid)
        /// </summary>
        /// <returns>更新行数。（0:成功，-1:意外错误，-99:未知）</returns>
        public int Delete(Int32 applyid, String registerid, int? otherConnectionStringIndex)
        {
            try
            {
                ITAntibioticapplyRules rule = new TAntibioticapplyRules();
                // Same two-part key as the overload above, with the connection index appended as
                // the third argument of the rules call.
                return rule.Delete(applyid, registerid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
		/// 删除:TAntibioticApply业务规则-=>用于删除一个TAntibioticApply实体（使用TAntibioticapplyData对象）
		/// </summary>
        /// <returns>更新行数。（0:成功，-1:意外错误，-99:未知）</returns>
		public int Delete(TAntibioticapplyData entity)
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				// The rules take the key from the entity. The facade forwards the reference
				// without reading any of its fields or checking it for null.
				return rule.Delete(entity); 
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// 删除:TAntibioticApply业务规则-=>用于删除一个TAntibioticApply实体（使用TAntibioticapplyData对象）
		/// </summary>
        /// <returns>更新行数。（0:成功，-1:意外错误，-99:未知）</returns>
		public int Delete(TAntibioticapplyData entity,int? otherConnectionStringIndex)
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				return rule.Delete(entity,otherConnectionStringIndex); 
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}


        /// <summary>
		/// 删除:TAntibioticApply业务规则-=>用于删除一个TAntibioticApply实体列表（使用TAntibioticapplyData对象）
		/// </summary>
		public void Delete(EntityList<TAntibioticapplyData> list)
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
                // The whole list is deleted through one rules call. As with the other list
                // methods, the facade adds no per-item loop, so a failure on any item surfaces as
                // a single wrapped exception.
                rule.Delete(list); 
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
        }

        /// <summary>
		/// 删除:TAntibioticApply业务规则-=>用于删除一个TAntibioticApply实体列表（使用TAntibioticapplyData对象）
		/// </summary>
		public void Delete(EntityList<TAntibioticapplyData> list, int? otherConnectionStringIndex)
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				// The index goes along with the list. No result is returned, so success can only
				// be inferred from the absence of an exception.
				rule.Delete(list,otherConnectionStringIndex); 
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		#endregion
		
		#region Save
		/// <summary>
		/// 更新:TAntibioticApply业务规则-=>用于试图添加一个TAntibioticApplyData实体（内部实体状态有效）
		/// </summary>
		public void Save(TAntibioticapplyData entity) 
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				// The rules act on the entity's own state, as the summary notes. The facade itself
				// does not inspect that state or choose between insert and update.
				rule.Save(entity); 
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// 更新:TAntibioticApply业务规则-=>用于试图添加一个TAntibioticApplyData实体（内部实体状态有效）
		/// </summary>
		public void Save(TAntibioticapplyData entity, int? otherConnectionStringIndex) 
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				rule.Save(entity,otherConnectionStringIndex); 
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}


		/// <summary>
		/// 更新:TAntibioticApply业务规则-=>用于试图添加一个TAntibioticapplyData实体列表（内部相关实体状态有效）
		/// </summary>
		public void Save(EntityList<TAntibioticapplyData> list)
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				// Saving a list forwards it whole. Any per-entity decision about what to write is
				// left to the rules, since this layer never enumerates the list.
				rule.Save(list); 
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}

		/// <summary>
		/// 更新:TAntibioticApply业务规则-=>用于试图添加一个TAntibioticapplyData实体列表（内部相关实体状态有效）
		/// </summary>
		public void Save(EntityList<TAntibioticapplyData> list, int? otherConnectionStringIndex)
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				rule.Save(list,otherConnectionStringIndex); 
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
		}


		#endregion
		
		#region GetAll
        /// <summary>
        /// 获取:TAntibioticApply业务规则-=>获取t_Antibioticapply的所有记录
        /// </summary>
        /// <returns>实体列表</returns>
        public EntityList<TAntibioticapplyData> GetAll()
        {
            try
            {
                ITAntibioticapplyRules rule = new TAntibioticapplyRules();
                // No filtering, sorting or limiting is added at this layer. The list the rules
                // build is handed straight back to the caller.
                return rule.GetAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

		/// <summary>
		/// 获取:TAntibioticApply业务规则-=>获取t_Antibioticapply的所有记录
		/// </summary>
        /// <returns>实体列表</returns>
        public EntityList<TAntibioticapplyData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				return rule.GetAll(otherConnectionStringIndex);
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
        }

        /// <summary>
        /// 获取:TAntibioticApply业务规则-=>获取t_Antibioticapply的所有记录
        /// </summary>
        /// <param name="isOrderBy">排序</param>
        /// <param name="context">需要排序的列</param>
        /// <returns>实体列表</returns>
        public EntityList<TAntibioticapplyData> GetAll(Boolean isOrderBy, String context)
        {
            try
            {
                ITAntibioticapplyRules rule = new TAntibioticapplyRules();
                // isOrderBy and context travel as a pair. The facade does not check that context
                // names a column, or that it is non-empty when isOrderBy is true.
                return rule.GetAll(isOrderBy, context);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
		/// 获取:TAntibioticApply业务规则-=>获取t_Antibioticapply的所有记录
		/// </summary>
        /// <param name="isOrderBy">排序</param>
        /// <param name="context">需要排序的列</param>
        /// <returns>实体列表</returns>
        public EntityList<TAntibioticapplyData> GetAll(Boolean isOrderBy, String context, int? otherConnectionStringIndex)
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				// Overload resolution separates this method from GetAll(String, String, int?) by
				// the type of the first argument. A bool picks this flag-and-column form, and a
				// string picks the orderBy-and-sqlText form.
				return rule.GetAll(isOrderBy, context,otherConnectionStringIndex);
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
        }

        /// <summary>
		/// 获取:TAntibioticApply业务规则-=>获取t_Antibioticapply的所有记录
		/// </summary>
        /// <param name="orderBy">排序字段</param>
        /// <returns>实体列表</returns>
        public EntityList<TAntibioticapplyData> GetAll(String orderBy, String sqlText)
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				// orderBy and sqlText are forwarded verbatim. This layer does no trimming, quoting
				// or validation of either string.
				return rule.GetAll(orderBy,sqlText);
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
        }

        /// <summary>
		/// 获取:TAntibioticApply业务规则-=>获取t_Antibioticapply的所有记录
		/// </summary>
	    /// <param name="orderBy">排序字段</param>
        /// <returns>实体列表</returns>
        public EntityList<TAntibioticapplyData> GetAll(String orderBy, String sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				return rule.GetAll(orderBy,sqlText,otherConnectionStringIndex);
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
        }
        #endregion
		
		#region Get
		/// <summary>
		/// 获取:TAntibioticApply业务规则-=>获取t_Antibioticapply符合条件的所有记录
		/// </summary>
		/// <param name="whereClause">条件表达式（不含where）</param>
        /// <returns>实体列表</returns>
        public EntityList<TAntibioticapplyData> Get(String whereClause)
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				// The condition string is forwarded unchanged. Building it, including any quoting
				// of the values it contains, is left to the caller, because this layer adds
				// nothing to it.
				return rule.Get(whereClause);
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
        }

        /// <summary>
		/// 获取:TAntibioticApply业务规则-=>获取t_Antibioticapply符合条件的所有记录
		/// </summary>
		/// <param name="whereClause">条件表达式（不含where）</param>
        /// <returns>实体列表</returns>
        public EntityList<TAntibioticapplyData> Get(String whereClause, int? otherConnectionStringIndex)
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				return rule.Get(whereClause,otherConnectionStringIndex);
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
        }


        /// <summary>
		/// 获取:TAntibioticApply业务规则-=>获取t_Antibioticapply符合条件的所有记录
		/// </summary>
        /// <param name="whereClause">条件表达式（不含where）</param>
        /// <param name="isOrderBy">之前是否排序</param>
        /// <param name="context">排序列名</param>
        /// <returns>实体列表</returns>
        public EntityList<TAntibioticapplyData> Get(String whereClause, Boolean isOrderBy, String context)
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				// This method is told apart from Get(String, String, String) by its second
				// argument: a true or false selects this form, while a string selects the orderBy
				// form.
				return rule.Get(whereClause, isOrderBy, context);
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
        }

        /// <summary>
		/// 获取:TAntibioticApply业务规则-=>获取t_Antibioticapply符合条件的所有记录
		/// </summary>
        /// <param name="whereClause">条件表达式（不含where）</param>
        /// <param name="isOrderBy">之前是否排序</param>
        /// <param name="context">排序列名</param>
        /// <returns>实体列表</returns>
        public EntityList<TAntibioticapplyData> Get(String whereClause, Boolean isOrderBy, String context, int? otherConnectionStringIndex)
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				return rule.Get(whereClause, isOrderBy, context,otherConnectionStringIndex);
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
        }

        /// <summary>
		/// 获取:TAntibioticApply业务规则-=>获取t_Antibioticapply符合条件的所有记录
		/// </summary>
	    /// <param name="whereClause">条件表达式（不含where）</param>
		/// <param name="orderBy">排序字段</param>
        /// <returns>实体列表</returns>
        public EntityList<TAntibioticapplyData> Get(String whereClause, String orderBy, String sqlText)
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				// All three strings reach the rules in the same order they arrive: condition,
				// ordering, then sqlText.
				return rule.Get(whereClause,orderBy,sqlText);
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
        }

        /// <summary>
		/// 获取:TAntibioticApply业务规则-=>获取t_Antibioticapply符合条件的所有记录
		/// </summary>
	    /// <param name="whereClause">条件表达式（不含where）</param>
		/// <param name="orderBy">排序字段</param>
        /// <returns>实体列表</returns>
        public EntityList<TAntibioticapplyData> Get(String whereClause, String orderBy, String sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				return rule.Get(whereClause,orderBy,sqlText,otherConnectionStringIndex);
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
        }

        
		/// <summary>
		/// 获取:TAntibioticApply业务规则-=>按主键获取一条t_Antibioticapply记录
		/// </summary>
        /// <returns>实体</returns>
        public TAntibioticapplyData GetByPrimaryKey(Int32 applyid,String registerid)
        {
            try
            {
                ITAntibioticapplyRules rule = new TAntibioticapplyRules();
                // The rules' result is returned as is and is not tested for null here, so callers
                // should check it before use when a key may have no matching row.
                return rule.GetByPrimaryKey(applyid, registerid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 获取:TAntibioticApply业务规则-=>按主键获取一条t_Antibioticapply记录
        /// </summary>
        /// <returns>实体</returns>
        public TAntibioticapplyData GetByPrimaryKey(Int32 applyid,String registerid, int? otherConnectionStringIndex)
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				return rule.GetByPrimaryKey(applyid,registerid,otherConnectionStringIndex);
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
        }

        /// <summary>
		/// 获取:TAntibioticApply业务规则-=>按主键获取一条t_Antibioticapply记录
		/// </summary>
        /// <returns>实体</returns>
        public TAntibioticapplyData GetByPrimaryKey(Int32 applyid,String registerid, String sqlText)
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				// A call such as GetByPrimaryKey(id, reg, null) would not compile. A literal null
				// converts to both String and int?, and neither overload is better, so callers
				// must write (String)null or (int?)null to pick the sqlText form or the
				// connection-index form.
				return rule.GetByPrimaryKey(applyid,registerid,sqlText);
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
        }

        /// <summary>
		/// 获取:TAntibioticApply业务规则-=>按主键获取一条t_Antibioticapply记录
		/// </summary>
        /// <returns>实体</returns>
        public TAntibioticapplyData GetByPrimaryKey(Int32 applyid,String registerid, String sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				ITAntibioticapplyRules rule = new TAntibioticapplyRules();
				// Four arguments remove that ambiguity: the key pair, the sqlText string and the
				// index are forwarded in this order.
				return rule.GetByPrimaryKey(applyid,registerid,sqlText,otherConnectionStringIndex);
			}
			catch( Exception ex )
			{
				throw new LogonException( ex.Message, ex );
			}
        }


        /// <summary>
        /// 根据挂号Id查询抗菌药物会诊信息记录
        /// </summary>
        /// <param name="registerid"></param>
        /// <returns></returns>
        public EntityList<TAntibioticapplyData> GetByRegisterID(String registerid)
        {
            try
            {
                ITAntibioticapplyRules rule = new TAntibioticapplyRules();
                // Only the register id is forwarded, and the return type is a list. Unlike
                // GetByPrimaryKey, this lookup does not need applyid.
                return rule.GetByRegisterID(registerid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据挂号Id查询抗菌药物会诊信息记录
        /// </summary>
        /// <param name="registerid"></param>
        /// <returns></returns>
        public EntityList<TAntibioticapplyData> GetByRegisterID(String registerid, int? otherConnectionStringIndex)
        {
            try
            {
                ITAntibioticapplyRules rule = new TAntibioticapplyRules();
                return rule.GetByRegisterID(registerid, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///  获取审查或会诊记录
        /// </summary>
        ///  <param name="examineType">1:审查记录 2:会诊记录</param>
        /// <returns></returns>
        public EntityList<TAntibioticapplyData> GetAllRegisterID(int examineType)
        {
            try
            {
                ITAntibioticapplyRules rule = new TAntibioticapplyRules();
                // examineType is an int forwarded without a check. Values other than the two
                // documented ones reach the rules exactly as given.
                return rule.GetAllRegisterID(examineType);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        ///  获取审查或会诊记录
        /// </summary>
        ///  <param name="examineType">1:审查记录 2:会诊记录</param>
        /// <returns></returns>
        public EntityList<TAntibioticapplyData> GetAllRegisterID(int examineType, int? otherConnectionStringIndex)
        {
            try
            {
                ITAntibioticapplyRules rule = new TAntibioticapplyRules();
                return rule.GetAllRegisterID(examineType, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        ///  审查或会诊补录
        /// </summary>
        /// <param name="registerID"></param>
        /// <param name="examineTypeDate"></param>
        /// <param name="operateID"></param>
        /// <returns>更新行数。（0:成功，-1:意外错误，-99:未知）</returns>
        public int UpdateExamine(string registerID, System.DateTime examineTypeDate, string operateID)
        {
            try
            {
                ITAntibioticapplyRules rule = new TAntibioticapplyRules();
                // examineTypeDate is forwarded with its Kind and time-of-day unchanged. No
                // truncation to a date and no time-zone conversion happen here.
                return rule.UpdateExamine(registerID, examineTypeDate, operateID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///  审查或会诊补录
        /// </summary>
        /// <param name="registerID"></param>
        /// <param name="examineTypeDate"></param>
        /// <param name="operateID"></param>
        /// <returns>更新行数。（0:成功，-1:意外错误，-99:未知）</returns>
        public int UpdateExamine(string registerID, System.DateTime examineTypeDate, string operateID, int? otherConnectionStringIndex)
        {
            try
            {
                ITAntibioticapplyRules rule = new TAntibioticapplyRules();
                // Same forwarding as the overload above, with the index appended as the fourth
                // argument.
                return rule.UpdateExamine(registerID, examineTypeDate, operateID, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        /// 根据商品名返回抗菌药物类型
        /// </summary>
        /// <param name="drugName">药品名称[0：非抗菌药物，1、非限制使用级，2、限制使用级，3、特殊使用级]</param>
        /// <param name="dosageType">药品剂型[0：普通；1：非注射剂]</param>
        /// <param name="spec">药品规格[0：小于0.5G 1：大于等于0.5G]</param>
        /// <returns>设置值</returns>
        /// <remarks>
        /// 1、首先通过传入的药品名和剂型查询出药品的信息
        /// 2、判断药品是否是抗菌药物，如果不是直接返回0
        /// 3、判断药品剂型，通过查询抗菌药物信息获取判断标准
        /// 4、通过药品规格与查询到的抗菌药物信息中的申请标准进行比较，得出所属申请时间
        /// 5、根据申请时间查询药事管理中抗菌药物的设置值
        /// </remarks>
        public string GetApplyTime(string drugName, string dosageType, string spec)
        {
            try
            {
                ITAntibioticapplyRules rule = new TAntibioticapplyRules();
                // The three strings go to the rules as they arrive. spec and dosageType are not
                // parsed into numbers here, and the returned setting value is a string that this
                // layer neither converts nor checks.
                return rule.GetApplyTime(drugName, dosageType, spec);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 根据商品名返回抗菌药物类型
        /// </summary>
        /// <param name="drugName">药品名称[0：非抗菌药物，1、非限制使用级，2、限制使用级，3、特殊使用级]</param>
        /// <param name="dosageType">药品剂型[0：普通；1：非注射剂]</param>
        /// <param name="spec">药品规格[0：小于0.5G 1：大于等于0.5G]</param>
        /// <returns>设置值</returns>
        /// <remarks>
        /// 1、首先通过传入的药品名和剂型查询出药品的信息
        /// 2、判断药品是否是抗菌药物，如果不是直接返回0
        /// 3、判断药品剂型，通过查询抗菌药物信息获取判断标准
        /// 4、通过药品规格与查询到的抗菌药物信息中的申请标准进行比较，得出所属申请时间
        /// 5、根据申请时间查询药事管理中抗菌药物的设置值
        /// </remarks>
        public string GetApplyTime(string drugName, string dosageType, string spec, int? otherConnectionStringIndex)
        {
            try
            {
                ITAntibioticapplyRules rule = new TAntibioticapplyRules();
                // Every step listed in the remarks runs inside the rules. The facade only adds the
                // index and wraps any failure.
                return rule.GetApplyTime(drugName, dosageType, spec, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }
        
        /// <summary>
        /// 抗菌药物，功能=>审核抗菌药物
        /// </summary>
        /// <param name="applyData">申请信息</param>
        /// <returns>更新行数。（0:成功，-1:意外错误，-99:未知）</returns>
        public int Verify(TAntibioticapplyData applyData)
        {
            try
            {
                ITAntibioticapplyRules rule = new TAntibioticapplyRules();
                // The whole application entity is forwarded. Which of its fields the check reads
                // is decided by the rules, and their count or code is handed back unchanged.
                return rule.Verify(applyData);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        /// 抗菌药物，功能=>审核抗菌药物
        /// </summary>
        /// <param name="applyData">申请信息</param>
        /// <returns>更新行数。（0:成功，-1:意外错误，-99:未知）</returns>
        public int Verify(TAntibioticapplyData applyData, int? otherConnectionStringIndex)
        {
            try
            {
                ITAntibioticapplyRules rule = new TAntibioticapplyRules();
                // The entity and the index go to the rules together. A null entity is not rejected
                // at this layer.
                return rule.Verify(applyData, otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }


        /// <summary>
        ///  作废抗菌药物审查信息
        /// </summary>
        /// <param name="registerid"></param>
        /// <returns>更新行数。（0:成功，-1:意外错误，-99:未知）</returns>
        public int Delete(String registerid)
        {
            try
            {
                ITAntibioticapplyRules rule = new TAntibioticapplyRules();
                // This overload keys on registerid alone. Its summary describes voiding the review
                // information for a register id, not deleting one record by its applyid and
                // registerid pair. The compiler picks it over Delete(Int32, String) by argument
                // count.
                return rule.Delete(registerid);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
        }

        /// <summary>
        ///  作废抗菌药物审查信息
        /// </summary>
        /// <param name="registerid"></param>
        /// <returns>更新行数。（0:成功，-1:意外错误，-99:未知）</returns>
        public int Delete(String registerid,int? otherConnectionStringIndex)
        {
            try
            {
                ITAntibioticapplyRules rule = new TAntibioticapplyRules();
                return rule.Delete(registerid,otherConnectionStringIndex);
            }
            catch (Exception ex)
            {
                // This catch wraps failures the same way as every other method in the class, so a
                // caller can handle all failures of this facade with a single catch of
                // LogonException.
                throw new LogonException(ex.Message, ex);
            }
        }
		#endregion
    }
}
