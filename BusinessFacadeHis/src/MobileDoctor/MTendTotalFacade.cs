/*
 * Exposes insert, update, delete, save and query operations for MTendTotalData entities by passing
 * each call on to the business-rules layer. Every method builds a new rules object, hands its
 * arguments over unchanged, and returns whatever the rules layer returns, so the facade keeps no
 * state between calls and needs no call order. Each overload that takes otherConnectionStringIndex
 * forwards that index as given, leaving the choice of connection string to the rules layer. Any
 * exception raised, including one thrown while the rules object is being constructed, is rethrown
 * as a LogonException that carries the same message and keeps the original as its inner exception.
 */
#region
using System;
using System.Data;
using System.Web; 
using Sylatro.ExceptionManagement; 
using SystemFramework.NewCommon;
using EntityData.His.MobileDoctor; 
using BusinessRules.His.MobileDoctor;
using IBusinessRules.His.MobileDoctor;
#endregion
namespace BusinessFacade.His.MobileDoctor {
	 /// <summary>
	 /// Declares no fields of its own. All of each method's work happens in a local rules object
	 /// that is dropped when the method returns.
	 /// </summary>
	 public class MTendTotalFacade: BusinessFacadeBase {
		#region《《《 数据更新处理 》》》						
		/// <summary>
		/// 保存新增的数据实体至数据库。
		/// </summary>
		/// <param name="entity">待保存的数据实体</param> 
		public   int  Insert(MTendTotalData entity) {
			// The try block covers both constructing the rules object and calling it, so a failure
			// in either step reaches the caller in the same way.
			try {
					// A new rules instance is created for every call and typed as
					// IMTendTotalRules, so only interface members are used here. The merged
					// queries at the end of the class use the concrete MTendTotalRules type
					// instead.
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					// The integer result comes straight from the rules layer. The facade neither
					// checks nor changes it, so its meaning is defined there.
					return iMTendTotalRules.Insert(entity);
				} 
			catch(Exception exp) {
					// Every catch in the class follows this pattern. The message is copied and the
					// original exception is kept as InnerException. For example, a failure with
					// message "timeout" reaches the caller as a LogonException whose Message is
					// "timeout". Because the type is always LogonException whatever the cause,
					// callers can tell failures apart only by inspecting InnerException.
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 保存新增的数据实体至数据库。
		/// </summary>
		/// <param name="entity">待保存的数据实体</param> 
		/// <param name="otherConnectionStringIndex">其他连接串的索引</param>
		public   int  Insert(MTendTotalData entity, int? otherConnectionStringIndex) {
			// The int? type allows null for otherConnectionStringIndex. The value is forwarded
			// without any check, so the rules layer decides what a null or out-of-range index
			// does.
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					return iMTendTotalRules.Insert(entity,otherConnectionStringIndex);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 保存新增的数据实体列表至数据库
		/// </summary>
		/// <param name="list">数据实体</param>
		public   void  Insert(EntityList<MTendTotalData> list) {
			// Unlike the single-entity overloads, the batch insert returns no result. An empty or
			// null list is handed to the rules layer as it is, and a failure anywhere in the batch
			// comes back wrapped like any other error.
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					iMTendTotalRules.Insert(list);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 保存新增的数据实体列表至数据库
		/// </summary>
		/// <param name="list">数据实体</param>
		/// <param name="otherConnectionStringIndex">其他连接串的索引</param>
		public   void  Insert(EntityList<MTendTotalData> list, int? otherConnectionStringIndex) {
			// Works like the batch insert above. The one connection index is forwarded for the
			// whole list, not per entity.
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					iMTendTotalRules.Insert(list,otherConnectionStringIndex);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 保存所作的修改到数据库。
		/// </summary>
		/// <param name="entity">改动后的数据实体</param> 
		public   int  Update(MTendTotalData entity) {
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					return iMTendTotalRules.Update(entity);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 保存所作的修改到数据库。
		/// </summary>
		/// <param name="entity">改动后的数据实体</param> 
		/// <param name="otherConnectionStringIndex">其他连接串的索引</param>
		public   int  Update(MTendTotalData entity, int? otherConnectionStringIndex) {
			// Same forwarding as the single-entity update above, with the index passed on
			// unchanged as the last argument.
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					return iMTendTotalRules.Update(entity,otherConnectionStringIndex);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 保存所作的修改到数据库。
		/// </summary>
		/// <param name="list">实体列表</param>
		public   void  Update(EntityList<MTendTotalData> list) {
			// The batch update mirrors the batch insert: nothing is returned to the caller, and
			// the list is not inspected before it is handed over.
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					iMTendTotalRules.Update(list);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 保存所作的修改到数据库。
		/// </summary>
		/// <param name="list">实体列表</param>
		/// <param name="otherConnectionStringIndex">其他连接串的索引</param>
		public   void  Update(EntityList<MTendTotalData> list, int? otherConnectionStringIndex) {
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					iMTendTotalRules.Update(list,otherConnectionStringIndex);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 保存所作的修改到数据库。
		/// </summary>
		/// <param name="tenddetailid">tenddetailid</param>
		public   int  Delete(string tenddetailid) {
			// Deletes by the key string alone. The string is forwarded unchanged, so any trimming
			// or formatting of the key has to happen before this call.
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					return iMTendTotalRules.Delete(tenddetailid);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 保存所作的修改到数据库。
		/// </summary>
		/// <param name="tenddetailid">tenddetailid</param>
		/// <param name="otherConnectionStringIndex">其他连接串的索引</param>
		public   int  Delete(string tenddetailid, int? otherConnectionStringIndex) {
			// The key and the connection index are forwarded in the same order the rules method
			// takes them.
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					return iMTendTotalRules.Delete(tenddetailid,otherConnectionStringIndex);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 保存所作的修改到数据库。
		/// </summary>
		/// <param name="entity">实体</param>
		public   int  Delete(MTendTotalData entity) {
			// The rules layer decides which of the entity's values identify the row to delete.
			// Nothing in this method reads the entity.
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					return iMTendTotalRules.Delete(entity);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 保存所作的修改到数据库。
		/// </summary>
		/// <param name="entity">实体</param>
		/// <param name="otherConnectionStringIndex">其他连接串的索引</param>
		public   int  Delete(MTendTotalData entity, int? otherConnectionStringIndex) {
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					return iMTendTotalRules.Delete(entity,otherConnectionStringIndex);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 保存所作的修改到数据库。
		/// </summary>
		/// <param name="list">实体列表</param>
		public   void  Delete(EntityList<MTendTotalData> list) {
			// The list delete returns nothing, matching the other list overloads, so callers get
			// no count of affected rows from this method.
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					iMTendTotalRules.Delete(list);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 保存所作的修改到数据库。
		/// </summary>
		/// <param name="list">实体列表</param>
		/// <param name="otherConnectionStringIndex">其他连接串的索引</param>
		public   void  Delete(EntityList<MTendTotalData> list, int? otherConnectionStringIndex) {
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					iMTendTotalRules.Delete(list,otherConnectionStringIndex);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 保存所作的修改到数据库。
		/// </summary>
		/// <param name="entity">实体</param>
		public   void  Save(MTendTotalData entity) {
			// Save is forwarded as an operation separate from Insert and Update. Whether it
			// chooses between them is decided in the rules layer, not here.
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					iMTendTotalRules.Save(entity);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 保存所作的修改到数据库。
		/// </summary>
		/// <param name="entity">实体</param>
		/// <param name="otherConnectionStringIndex">其他连接串的索引</param>
		public   void  Save(MTendTotalData entity, Nullable<int> otherConnectionStringIndex) {
			// Nullable<int> is the same type as the int? used by the other overloads, so callers
			// can pass the same index values here.
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					iMTendTotalRules.Save(entity,otherConnectionStringIndex);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 保存所作的修改到数据库。
		/// </summary>
		/// <param name="list">实体列表</param>
		public   void  Save(EntityList<MTendTotalData> list) {
			// The list save forwards the whole list in one call and returns nothing.
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					iMTendTotalRules.Save(list);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 保存所作的修改到数据库。
		/// </summary>
		/// <param name="list">实体列表</param>
		/// <param name="otherConnectionStringIndex">其他连接串的索引</param>
		public   void  Save(EntityList<MTendTotalData> list, Nullable<int> otherConnectionStringIndex) {
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					iMTendTotalRules.Save(list,otherConnectionStringIndex);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		#endregion	
		#region《《《 数据查询处理 》》》						
		/// <summary>
		/// 默认无条件获取指定实体对应的数据表里的所有数据
		/// </summary>
		/// <returns>返回含有数据的泛型列表</returns>		
		public   EntityList<MTendTotalData> GetAll() {
			// With no arguments, the rules layer is asked for every row without a filter, and the
			// returned list is passed back as it is.
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					return iMTendTotalRules.GetAll();
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 默认无条件获取指定实体对应的数据表里的所有数据
		/// </summary>
		/// <param name="otherConnectionStringIndex">其他连接串的索引</param>
		/// <returns>返回含有数据的泛型列表</returns>		
		public   EntityList<MTendTotalData> GetAll(int? otherConnectionStringIndex) {
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					return iMTendTotalRules.GetAll(otherConnectionStringIndex);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 无条件获取指定实体对应的数据表里的所有数据
		/// </summary>
		/// <param name="isOrderBy">是否要对读取的数据进行排序</param>
		/// <param name="context">排序串，比如ORDER BY ColumnName DESC</param>
		/// <returns>返回含有数据的泛型列表</returns>
		public   EntityList<MTendTotalData> GetAll(bool isOrderBy, string context) {
			// isOrderBy and context are forwarded together without inspection. Whether a false
			// flag causes context to be ignored is decided by the rules layer.
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					return iMTendTotalRules.GetAll(isOrderBy,context);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 无条件获取指定实体对应的数据表里的所有数据
		/// </summary>
		/// <param name="isOrderBy">是否要对读取的数据进行排序</param>
		/// <param name="context">排序串，比如ORDER BY ColumnName DESC</param>
		/// <param name="otherConnectionStringIndex">其他连接串的索引</param>
		/// <returns>返回含有数据的泛型列表</returns>
		public   EntityList<MTendTotalData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex) {
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					return iMTendTotalRules.GetAll(isOrderBy,context,otherConnectionStringIndex);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 无条件获取指定实体对应的数据表里的所有数据
		/// </summary>
		/// <param name="orderBy">排序部分的SQ语句段落，如ORDER BY ColumnName DESC</param>
		/// <param name="sqlText">完整的Select的SQL串</param>
		/// <returns>返回含有数据的泛型列表</returns>
		public   EntityList<MTendTotalData> GetAll(string orderBy, string sqlText) {
			// orderBy and sqlText are raw SQL text fragments. They are forwarded verbatim, with no
			// validation or escaping in this method.
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					return iMTendTotalRules.GetAll(orderBy,sqlText);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 无条件获取指定实体对应的数据表里的所有数据
		/// </summary>
		/// <param name="orderBy">排序部分的SQ语句段落，如ORDER BY ColumnName DESC</param>
		/// <param name="sqlText">完整的Select的SQL串</param>
		/// <param name="otherConnectionStringIndex">其他连接串的索引</param>
		/// <returns>返回含有数据的泛型列表</returns>
		public   EntityList<MTendTotalData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex) {
			// Identical to the overload above, except that the connection index is appended as the
			// last argument.
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					return iMTendTotalRules.GetAll(orderBy,sqlText,otherConnectionStringIndex);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 查询特定条件的数据列表
		/// </summary>
		/// <param name="whereClause">Where条件语浆,比如ColumnName1 like ‘Tom%’ and ColumnName2 != ‘Jerry’</param>
		/// <returns>返回含有数据的数据集</returns>								
		public   EntityList<MTendTotalData> Get(string whereClause) {
			// The where-clause text is forwarded without any change, so building it correctly is
			// left to the caller.
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					return iMTendTotalRules.Get(whereClause);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 查询特定条件的数据列表
		/// </summary>
		/// <param name="whereClause">Where条件语浆,比如ColumnName1 like ‘Tom%’ and ColumnName2 != ‘Jerry’</param>
		/// <param name="otherConnectionStringIndex">其他连接串的索引</param>
		/// <returns>返回含有数据的数据集</returns>								
		public   EntityList<MTendTotalData> Get(string whereClause, Nullable<int> otherConnectionStringIndex) {
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					return iMTendTotalRules.Get(whereClause,otherConnectionStringIndex);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 查询特定条件的数据列表
		/// </summary>
		/// <param name="whereClause">Where条件语浆,比如ColumnName1 like ‘Tom%’ and ColumnName2 != ‘Jerry’</param>
		/// <param name="isOrderBy">是否要对读取的数据进行排序</param>
		/// <param name="context">排序串，比如ORDER BY ColumnName DESC</param>
		/// <returns>返回含有数据的数据集</returns>			
		public   EntityList<MTendTotalData> Get(string whereClause , bool isOrderBy, string context) {
			// Combines a filter with the ordering flag and ordering text. The bool between the two
			// strings keeps them from being swapped without a compile error.
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					return iMTendTotalRules.Get(whereClause,isOrderBy,context);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 查询特定条件的数据列表
		/// </summary>
		/// <param name="whereClause">Where条件语浆,比如ColumnName1 like ‘Tom%’ and ColumnName2 != ‘Jerry’</param>
		/// <param name="isOrderBy">是否要对读取的数据进行排序</param>
		/// <param name="context">排序串，比如ORDER BY ColumnName DESC</param>
		/// <param name="otherConnectionStringIndex">其他连接串的索引</param>
		/// <returns>返回含有数据的数据集</returns>			
		public   EntityList<MTendTotalData> Get(string whereClause , bool isOrderBy, string context, Nullable<int> otherConnectionStringIndex) {
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					return iMTendTotalRules.Get(whereClause,isOrderBy,context,otherConnectionStringIndex);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 查询特定条件的数据列表
		/// </summary>
		/// <param name="whereClause">Where条件语浆,比如ColumnName1 like ‘Tom%’ and ColumnName2 != ‘Jerry’</param>
		/// <param name="orderBy">排序部分的SQ语句段落，如ORDER BY ColumnName DESC</param>
		/// <param name="sqlText">完整的Select的SQL串</param>
		/// <returns>返回含有数据的数据集</returns>		
		public   EntityList<MTendTotalData> Get(string whereClause , string orderBy, string sqlText) {
			// All three parameters are strings, so swapping them still compiles. They are
			// forwarded in exactly the positions they arrive in, which means the caller must keep
			// the order whereClause, orderBy, sqlText.
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					return iMTendTotalRules.Get(whereClause,orderBy,sqlText);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 查询特定条件的数据列表
		/// </summary>
		/// <param name="whereClause">Where条件语浆,比如ColumnName1 like ‘Tom%’ and ColumnName2 != ‘Jerry’</param>
		/// <param name="orderBy">排序部分的SQ语句段落，如ORDER BY ColumnName DESC</param>
		/// <param name="sqlText">完整的Select的SQL串</param>
		/// <param name="otherConnectionStringIndex">其他连接串的索引</param>
		/// <returns>返回含有数据的数据集</returns>		
		public   EntityList<MTendTotalData> Get(string whereClause , string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex) {
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					return iMTendTotalRules.Get(whereClause,orderBy,sqlText,otherConnectionStringIndex);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 根据指定的标量查询一行的数据记录。
		/// </summary>
		/// <param name="tenddetailid">tenddetailid</param> 
		public   MTendTotalData GetByPrimaryKey(string tenddetailid) {
			// Returns a single entity for the given key. Whatever the rules layer returns when no
			// row matches is passed back unchanged.
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					return iMTendTotalRules.GetByPrimaryKey(tenddetailid);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 根据指定的标量查询一行的数据记录。
		/// </summary>
		/// <param name="tenddetailid">tenddetailid</param> 
		/// <param name="otherConnectionStringIndex">其他连接串的索引</param>
		public   MTendTotalData GetByPrimaryKey(string tenddetailid, Nullable<int> otherConnectionStringIndex) {
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					return iMTendTotalRules.GetByPrimaryKey(tenddetailid,otherConnectionStringIndex);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 根据指定的标量查询一行的数据记录。
		/// </summary>
		/// <param name="tenddetailid">tenddetailid</param> 
		/// <param name="sqlText">完整的Select的SQL串</param>
		public   MTendTotalData GetByPrimaryKey(string tenddetailid ,  string sqlText) {
			// A literal null as the second argument would match both this overload and the int?
			// overload, so such a call fails to compile as ambiguous. Passing a typed variable
			// selects the intended overload.
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					return iMTendTotalRules.GetByPrimaryKey(tenddetailid,sqlText);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		/// <summary>
		/// 根据指定的标量查询一行的数据记录。
		/// </summary>
		/// <param name="tenddetailid">tenddetailid</param> 
		/// <param name="sqlText">完整的Select的SQL串</param>
		/// <param name="otherConnectionStringIndex">其他连接串的索引</param>
		public   MTendTotalData GetByPrimaryKey(string tenddetailid , string sqlText, Nullable<int> otherConnectionStringIndex) {
			// Forwards key, SQL text and index in that order. The SQL text is not checked here.
			try {
					IMTendTotalRules iMTendTotalRules = new BusinessRules.His.MobileDoctor.MTendTotalRules();
					return iMTendTotalRules.GetByPrimaryKey(tenddetailid,sqlText,otherConnectionStringIndex);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		#endregion
		#region 门住诊合并查询
		
		/// <summary>
		/// Calls are made on the concrete MTendTotalRules type, so these merged queries bind to
		/// that class's GetDataSet overloads rather than going through IMTendTotalRules. The three
		/// arguments are forwarded in order, and the DataSet is returned as the rules layer built
		/// it.
		/// </summary>
		public DataSet GetDataSet(string INHOSID,int CURRENTINHOSMARK,string TENDTYPE)
		{
			try {
                MTendTotalRules mTendTotalRules = new MTendTotalRules();
				return mTendTotalRules.GetDataSet(INHOSID,  CURRENTINHOSMARK,  TENDTYPE);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		} 
		
		/// <summary>
		/// Adds a single DateTime after the mark. Overloads are chosen by argument types, so a
		/// caller that passes a DateTime in this position gets this version rather than the
		/// three-argument one.
		/// </summary>
		public DataSet GetDataSet(string INHOSID,int CURRENTINHOSMARK, DateTime TENDTIME,string TENDTYPE)
		{
			try {
                MTendTotalRules mTendTotalRules = new MTendTotalRules();
				return mTendTotalRules.GetDataSet(INHOSID,  CURRENTINHOSMARK, TENDTIME, TENDTYPE);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		} 
		
		/// <summary>
		/// Takes a start time, an end time and the iscy flag. Both DateTime values are forwarded
		/// without checking that the start comes before the end, so an inverted range reaches the
		/// rules layer as given.
		/// </summary>
		public DataSet GetDataSet(string INHOSID,int CURRENTINHOSMARK,DateTime STATIME,DateTime ENDTIME,bool iscy,string TENDTYPE)
		{
			try {
                MTendTotalRules mTendTotalRules = new MTendTotalRules();
				return mTendTotalRules.GetDataSet(INHOSID,CURRENTINHOSMARK,STATIME,ENDTIME,iscy,TENDTYPE);
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}	
		
		/// <summary>
		/// 选择开始日期
		/// </summary>
		/// <returns></returns>
		public DataSet GetTENDTIME() {
			// Takes no arguments and returns the rules layer's DataSet directly. As with every
			// method above, any failure arrives as a LogonException.
			try {
                MTendTotalRules mTendTotalRules = new MTendTotalRules();
				return mTendTotalRules.GetTENDTIME();
				} 
			catch(Exception exp) {
					throw new LogonException(exp.Message, exp);
				}
		}
		#endregion
	 }
}
