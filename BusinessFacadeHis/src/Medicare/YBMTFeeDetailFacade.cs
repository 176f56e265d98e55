/*
 * Exposes the fee-detail records through a facade in which every public method except the
 * constructor builds a fresh YBMTFeeDetailRules and calls the member of the same name through the
 * IYBMTFeeDetailRules interface. It passes the arguments unchanged and returns the result as it
 * comes back. Most operations come in pairs: one uses the default database and the other takes a
 * nullable connection-string index, which is forwarded as is. The facade keeps no fields, so calls
 * share no state and may be made in any order. Any exception from the rules layer is caught and
 * rethrown as LogonException, built from the original message and the caught exception.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using BusinessFacade.His.Medicare;
using BusinessRules.His.Medicare;
using IBusinessRules.His.Medicare;
using EntityData.His.Medicare;
using SystemFramework.NewCommon;
namespace BusinessFacade.His.Medicare
{
	/// <summary>
	/// Summary description for YBMTFeeDetailFacade.
	/// </summary>
	public class YBMTFeeDetailFacade : SystemFramework.NewCommon.BusinessFacadeBase
	{
		/// <summary>
		/// 插入一行记录到数据库。所插的记录存放在entity中，并返回成功插入记录的数量。
		/// </summary>
		/// <param name="entity">存放要插入的记录。</param>
		/// <returns>返回插入记录的数量</returns>
		public int Insert(YBMTFeeDetailData entity) 
		{
			// The try covers both creating the rules object and calling it, so a failure in either
			// step reaches the caller as LogonException. Because the catch takes every Exception,
			// a LogonException raised below is wrapped a second time rather than passed through.
			try
			{
				// A new rules object is made on each call, so nothing is cached between calls. It
				// is typed as the interface, so only members declared on IYBMTFeeDetailRules can
				// be used here.
				IYBMTFeeDetailRules YBMTFeeDetailRules= new YBMTFeeDetailRules();

				// The inserted-row count is returned exactly as the rules layer reports it. A
				// result of 0 is not turned into an error here, so callers must check it
				// themselves.
				return YBMTFeeDetailRules.Insert(entity);
			} 
			catch (Exception ex)
			{
				// Whatever type the rules layer threw, callers only ever see LogonException from
				// this method. Code that needs to tell failures apart has to look at the exception
				// passed in as the second argument.
				throw new LogonException(ex.Message,ex); 
			}
		}
		
		/// <summary>
		/// 插入一行记录到数据库。所插的记录存放在entity中，并写入指定的数据库，并返回成功插入记录的数量。
		/// </summary>
		/// <param name="entity">存放要插入的记录。</param>
		/// <param name="otherConnectionStringIndex">数据库类型链接字符串的索引，用于指明当前操作访问的是哪个医院的数据库。</param>
		/// <returns>返回插入记录的数量</returns>
		public int Insert(YBMTFeeDetailData entity, int? otherConnectionStringIndex) 
		{
			// Same path as the single-entity insert, but the connection index travels with the
			// call.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules= new YBMTFeeDetailRules();

				// otherConnectionStringIndex is forwarded without any check, including when it is
				// null. What a null or unknown index means is decided by the rules layer.
				return YBMTFeeDetailRules.Insert(entity, otherConnectionStringIndex);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}

		/// <summary>
		/// 由用户控制开始批量的向数据库插入数据。所有要插入的数据存放在list中。
		/// </summary>
		/// <param name="list">所有要插入的数据的列表</param>
		public void Insert(EntityList<YBMTFeeDetailData> list)
		{
			// The batch insert returns nothing, so unlike the single-entity overload there is no
			// row count to check, and failure is reported only through the exception.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				// The whole list goes to the rules layer in one call and the facade never iterates
				// it. How an empty list or a failure partway through is handled is settled there.
				YBMTFeeDetailRules.Insert(list);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		/// <summary>
		/// 由用户控制开始批量的向数据库插入数据。所有要插入的数据存放在list中，并写入指定的数据库。
		/// </summary>
		/// <param name="list">所有要插入的数据的列表</param>
		/// <param name="otherConnectionStringIndex">数据库类型链接字符串的索引，用于指明当前操作访问的是哪个医院的数据库。</param>
		public void Insert(EntityList<YBMTFeeDetailData> list, int? otherConnectionStringIndex)
		{
			// Batch insert against the database chosen by the index, with the same void result and
			// exception wrapping as the default overload.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				// The list and the index are both forwarded untouched.
				YBMTFeeDetailRules.Insert(list, otherConnectionStringIndex);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		
		/// <summary>
		/// 更新数据库中的行记录，所要更新记录存放在entity实体类中,并返回所更新记录的行数。
		/// </summary>
		/// <param name="entity">存放所要更新的记录</param>
		/// <returns>所更行记录的数量</returns>
		public int Update(YBMTFeeDetailData entity)
		{
			// Update follows the same pattern as Insert: one rules call, with the count passed
			// back unchanged.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules= new YBMTFeeDetailRules();

				// A count of 0, meaning no row matched, comes back as a normal return value and
				// not as an exception.
				return YBMTFeeDetailRules.Update(entity);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		/// <summary>
		/// 更新数据库中的行记录，所要更新记录存放在entity实体类中,并写入指定的数据库，并返回所更新记录的行数。
		/// </summary>
		/// <param name="entity">存放所要更新的记录</param>
		/// <param name="otherConnectionStringIndex">数据库类型链接字符串的索引，用于指明当前操作访问的是哪个医院的数据库。</param>
		/// <returns>所更行记录的数量</returns>
		public int Update(YBMTFeeDetailData entity, int? otherConnectionStringIndex)
		{
			// The index-taking update differs from the default one only by forwarding
			// otherConnectionStringIndex.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules= new YBMTFeeDetailRules();

				// The row count from the selected database is returned as is.
				return YBMTFeeDetailRules.Update(entity, otherConnectionStringIndex);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}

		/// <summary>
		/// 由用户控制开始批量的向数据库更新数据。所有要更新的数据存放在list中。
		/// </summary>
		/// <param name="list">所有要更新数据的列表</param>
		public void Update(EntityList<YBMTFeeDetailData> list)
		{
			// The batch update gives no row count, so success can only be inferred from the
			// absence of an exception.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				// The entire list is handed over in a single call, and the facade does no per-item
				// work.
				YBMTFeeDetailRules.Update(list);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		/// <summary>
		/// 由用户控制开始批量的向数据库更新数据。所有要更新的数据存放在list中，指定的数据库。
		/// </summary>
		/// <param name="list">所有要更新数据的列表</param>
		/// <param name="otherConnectionStringIndex">数据库类型链接字符串的索引，用于指明当前操作访问的是哪个医院的数据库。</param>
		public void Update(EntityList<YBMTFeeDetailData> list, int? otherConnectionStringIndex)
		{
			// Batch update routed by connection index, with otherwise the same behaviour as the
			// overload above.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				YBMTFeeDetailRules.Update(list, otherConnectionStringIndex);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		
		/// <summary>
		/// 删除指定的数据库记录。
		/// </summary>
		/// <param name="mtfeedetailno">待删除记录的主键</param>
		/// <returns>返回删除成功的行数</returns>
		public int Delete(string mtfeedetailno)
		{
			// Deletes by key. A literal null key does not compile with these overloads, because
			// null converts to both the string and the entity parameter; cast it to pick one.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules= new YBMTFeeDetailRules();

				// The key string, null or empty included, reaches the rules layer unchanged, and
				// the deleted-row count is returned as reported.
				return YBMTFeeDetailRules.Delete(mtfeedetailno);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		/// <summary>
		/// 删除指定的数据库记录，并写入指定的数据库。
		/// </summary>
		/// <param name="mtfeedetailno">待删除记录的主键</param>
		/// <param name="otherConnectionStringIndex">数据库类型链接字符串的索引，用于指明当前操作访问的是哪个医院的数据库。</param>
		/// <returns>返回删除成功的行数</returns>
		public int Delete(string mtfeedetailno, int? otherConnectionStringIndex)
		{
			// Key-based delete on the database chosen by the index.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules= new YBMTFeeDetailRules();

				// Both the key and the index are forwarded; the facade adds no defaulting for a
				// null index.
				return YBMTFeeDetailRules.Delete(mtfeedetailno, otherConnectionStringIndex);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}

		/// <summary>
		/// 删除指定的数据库记录。所要删除的记录存放在entity中。
		/// </summary>
		/// <param name="entity">所要删除的符合条件的实体类</param>
		/// <returns>返回删除成功的行数</returns>
		public int Delete(YBMTFeeDetailData entity)
		{
			// Deletes using the whole entity instead of a bare key. Which of its fields select the
			// row is determined in the rules layer.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules= new YBMTFeeDetailRules();

				// The row count is returned untouched, as in the key-based overload.
				return YBMTFeeDetailRules.Delete(entity);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		/// <summary>
		/// 删除指定的数据库记录，并写入指定的数据库。所要删除的记录存放在entity中。
		/// </summary>
		/// <param name="entity">所要删除的符合条件的实体类</param>
		/// <param name="otherConnectionStringIndex">数据库类型链接字符串的索引，用于指明当前操作访问的是哪个医院的数据库。</param>
		/// <returns>返回删除成功的行数</returns>
		public int Delete(YBMTFeeDetailData entity, int? otherConnectionStringIndex)
		{
			// Entity-based delete with the connection index forwarded.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules= new YBMTFeeDetailRules();

				return YBMTFeeDetailRules.Delete(entity, otherConnectionStringIndex);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		
		
		/// <summary>
		/// 当用户控制开始批量的删除数据库的记录时调用此方法。被删除的记录存放在list中
		/// </summary>
		/// <param name="list">存放所有的被删除的数据</param>
		public void Delete(EntityList<YBMTFeeDetailData> list)
		{
			// Batch delete returns nothing, so the caller learns of failure only through
			// LogonException.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				// The list is passed whole, and any per-item handling belongs to the rules layer.
				YBMTFeeDetailRules.Delete(list);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		/// <summary>
		/// 当用户控制开始批量的删除数据库的记录时调用此方法。被删除的记录存放在list中，并写入指定的数据库。
		/// </summary>
		/// <param name="list">存放所有的被删除的数据</param>
		/// <param name="otherConnectionStringIndex">数据库类型链接字符串的索引，用于指明当前操作访问的是哪个医院的数据库。</param>
		public void Delete(EntityList<YBMTFeeDetailData> list, int? otherConnectionStringIndex)
		{
			// Batch delete routed by connection index.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				YBMTFeeDetailRules.Delete(list, otherConnectionStringIndex);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		
		/// <summary>
		/// 保存在entity中数据的更新结果。一旦数据有变化，立马保存，以保证数据库的及时同步更新。
		/// </summary>
		/// <param name="entity">表示用户界面数据的实体类</param>
		public void Save(YBMTFeeDetailData entity)
		{
			// Save returns no count, unlike Insert and Update. Whether it inserts or updates is
			// chosen by the rules layer, not here.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				// The entity is forwarded as received.
				YBMTFeeDetailRules.Save(entity);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		/// <summary>
		/// 保存在entity中数据的更新结果。一旦数据有变化，立马保存，以保证数据库的及时同步更新。并写入指定的数据库。
		/// </summary>
		/// <param name="entity">表示用户界面数据的实体类</param>
		/// <param name="otherConnectionStringIndex">数据库类型链接字符串的索引，用于指明当前操作访问的是哪个医院的数据库。</param>
		public void Save(YBMTFeeDetailData entity, int? otherConnectionStringIndex)
		{
			// Single-entity save against the indexed database.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				YBMTFeeDetailRules.Save(entity, otherConnectionStringIndex);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		
		/// <summary>
		/// 保存在list中数据的更新结果。一旦数据有变化，立马保存，以保证数据库的及时同步更新。
		/// </summary>
		/// <param name="list">存放所有的要保存的实体类列表</param>
		public void Save(EntityList<YBMTFeeDetailData> list)
		{
			// Batch save forwards the whole list in one call and reports nothing back.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				YBMTFeeDetailRules.Save(list);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		/// <summary>
		/// 保存在list中数据的更新结果。一旦数据有变化，立马保存，以保证数据库的及时同步更新。并写入指定的数据库。
		/// </summary>
		/// <param name="list">存放所有的要保存的实体类列表</param>
		/// <param name="otherConnectionStringIndex">数据库类型链接字符串的索引，用于指明当前操作访问的是哪个医院的数据库。</param>
		public void Save(EntityList<YBMTFeeDetailData> list, int? otherConnectionStringIndex)
		{
			// Batch save with the connection index forwarded unchanged.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				YBMTFeeDetailRules.Save(list, otherConnectionStringIndex);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
				
		/// <summary>
		/// 用于数据库查询，并返回查询结果存放到entity中
		/// </summary>
		/// <returns>存放所有记录的实体类列表</returns>
		public EntityList<YBMTFeeDetailData> GetAll()
		{
			// GetAll with no arguments reads from the default database; the returned list comes
			// straight from the rules layer.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				return YBMTFeeDetailRules.GetAll();
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		/// <summary>
		/// 用于数据库查询，并返回查询结果存放到entity中
		/// </summary>
		/// <param name="otherConnectionStringIndex">数据库类型链接字符串的索引，用于指明当前操作访问的是哪个医院的数据库。</param>
		/// <returns>存放所有记录的实体类列表</returns>
		public EntityList<YBMTFeeDetailData> GetAll(int? otherConnectionStringIndex)
		{
			// A single-argument call such as GetAll(null) binds here, since this is the only
			// one-parameter overload, and passes the null index on.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				return YBMTFeeDetailRules.GetAll(otherConnectionStringIndex);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		
		/// <summary>
		/// 按指定的排序方式，用于数据库查询，并返回查询结果存放到entity中
		/// </summary>
		/// <param name="isOrderBy">是否需要排序</param>
		/// <param name="context">排序条件</param>
		/// <returns>按条件存放所有记录的实体类列表</returns>
		public EntityList<YBMTFeeDetailData> GetAll(bool isOrderBy, string context)
		{
			// GetAll(true, ctx) binds here because the first argument is a bool. GetAll(null, ctx)
			// cannot bind here, since null does not convert to bool, so it selects the string
			// overload instead.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				// isOrderBy and context are forwarded together; how context is used when isOrderBy
				// is false is left to the rules layer.
				return YBMTFeeDetailRules.GetAll(isOrderBy, context);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		/// <summary>
		/// 按指定的排序方式，用于数据库查询，并返回查询结果存放到entity中
		/// </summary>
		/// <param name="isOrderBy">是否需要排序</param>
		/// <param name="context">排序条件</param>
		/// <param name="otherConnectionStringIndex">数据库类型链接字符串的索引，用于指明当前操作访问的是哪个医院的数据库。</param>
		/// <returns>按条件存放所有记录的实体类列表</returns>
		public EntityList<YBMTFeeDetailData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			// Same as the bool overload, plus the connection index.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				return YBMTFeeDetailRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		
		/// <summary>
		/// 条件查询
		/// </summary>
		/// <param name="orderBy">排序条件</param>
		/// <param name="sqlText">sql语句的条件</param>
		/// <returns>返回查询的结果集（EntityList）</returns>
		public EntityList<YBMTFeeDetailData> GetAll(string orderBy, string sqlText)
		{
			// Two strings select this overload, for example GetAll("name", "x"). The order and the
			// extra SQL text are passed through without inspection.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				return YBMTFeeDetailRules.GetAll(orderBy, sqlText);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		/// <summary>
		/// 条件查询
		/// </summary>
		/// <param name="orderBy">排序条件</param>
		/// <param name="sqlText">sql语句的条件</param>
		/// <param name="otherConnectionStringIndex">数据库类型链接字符串的索引，用于指明当前操作访问的是哪个医院的数据库。</param>
		/// <returns>返回查询的结果集（EntityList）</returns>
		public EntityList<YBMTFeeDetailData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			// String-ordered query against the database chosen by the index.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				return YBMTFeeDetailRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		
		
		
		/// <summary>
		/// 查询指定的记录。用户需要在whereClause中指定相应的条件。
		/// </summary>
		/// <param name="whereClause">查询记录的条件表达式，例如：“where name like ‘李%’”</param>
		/// <returns>存放所要查询结果的列表</returns>
		public EntityList<YBMTFeeDetailData> Get(string whereClause)
		{	
			// The whereClause text is handed over as given, so it must already be written in the
			// form the rules layer expects.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				return YBMTFeeDetailRules.Get(whereClause);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		/// <summary>
		/// 查询指定的记录。用户需要在whereClause中指定相应的条件,并在指定的数据库里执行查询Sql。
		/// </summary>
		/// <param name="whereClause">查询记录的条件表达式，例如：“where name like ‘李%’”</param>
		/// <param name="otherConnectionStringIndex">数据库类型链接字符串的索引，用于指明当前操作访问的是哪个医院的数据库。</param>
		/// <returns>存放所要查询结果的列表</returns>
		public EntityList<YBMTFeeDetailData> Get(string whereClause, int? otherConnectionStringIndex)
		{	
			// Filtered query routed by connection index; Get(w, null) binds here because it is the
			// only two-parameter Get.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				return YBMTFeeDetailRules.Get(whereClause, otherConnectionStringIndex);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		
		/// <summary>
		/// 查询指定的记录。用户需要在whereClause中指定相应的条件。
		/// </summary>
		/// <param name="whereClause">查询记录的条件表达式，例如：“where name like ‘李%’”</param>
		/// <param name="isOrderBy">是否需要排序</param>
		/// <param name="context">排序条件</param>
		/// <returns>存放所要查询结果的列表</returns>
		public EntityList<YBMTFeeDetailData> Get(string whereClause, bool isOrderBy, string context)
		{	
			// Get(w, null, ctx) binds to the string overload, not this one, because null cannot
			// convert to bool. Passing true or false is what selects this overload.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				return YBMTFeeDetailRules.Get(whereClause, isOrderBy, context);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		/// <summary>
		/// 查询指定的记录。用户需要在whereClause中指定相应的条件。
		/// </summary>
		/// <param name="whereClause">查询记录的条件表达式，例如：“where name like ‘李%’”</param>
		/// <param name="isOrderBy">是否需要排序</param>
		/// <param name="context">排序条件</param>
		/// <param name="otherConnectionStringIndex">数据库类型链接字符串的索引，用于指明当前操作访问的是哪个医院的数据库。</param>
		/// <returns>存放所要查询结果的列表</returns>
		public EntityList<YBMTFeeDetailData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{	
			// Same bool-ordered filtered query with the connection index forwarded.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				return YBMTFeeDetailRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		
		/// <summary>
		/// 条件查询
		/// </summary>
		/// <param name="whereClause">查询条件部分Sql语句</param>
		/// <param name="orderBy">排序条件</param>
		/// <param name="sqlText">sql语句的条件</param>
		/// <returns>返回查询的结果集（EntityList）</returns>
		public EntityList<YBMTFeeDetailData> Get(string whereClause, string orderBy, string sqlText)
		{
			// All three strings are forwarded unchanged, and the facade does not combine them into
			// one statement.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				return YBMTFeeDetailRules.Get(whereClause, orderBy, sqlText);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		/// <summary>
		/// 条件查询
		/// </summary>
		/// <param name="whereClause">查询条件部分Sql语句</param>
		/// <param name="orderBy">排序条件</param>
		/// <param name="sqlText">sql语句的条件</param>
		/// <param name="otherConnectionStringIndex">数据库类型链接字符串的索引，用于指明当前操作访问的是哪个医院的数据库。</param>
		/// <returns>返回查询的结果集（EntityList）</returns>
		public EntityList<YBMTFeeDetailData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			// Three-string filtered query against the indexed database.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				return YBMTFeeDetailRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		
				
		/// <summary>
		/// 按指定的主键检索特定的单条记录
		/// </summary>
		/// <param name="mtfeedetailno">检索记录的主键</param>
		/// <returns>存放所要查询记录的实体类</returns>
		public YBMTFeeDetailData GetByPrimaryKey(string mtfeedetailno)
		{
			// Returns the single entity the rules layer finds for the key; what comes back when no
			// row matches is decided there.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				return YBMTFeeDetailRules.GetByPrimaryKey(mtfeedetailno);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		/// <summary>
		/// 按指定的主键检索特定的单条记录，写入指定的数据库。
		/// </summary>
		/// <param name="mtfeedetailno">检索记录的主键</param>
		/// <param name="otherConnectionStringIndex">数据库类型链接字符串的索引，用于指明当前操作访问的是哪个医院的数据库。</param>
		/// <returns>存放所要查询记录的实体类</returns>
		public YBMTFeeDetailData GetByPrimaryKey(string mtfeedetailno, int? otherConnectionStringIndex)
		{
			// GetByPrimaryKey(key, null) does not compile, because null converts equally to int?
			// and to string. Cast it, for example to (int?)null, to reach this overload.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				return YBMTFeeDetailRules.GetByPrimaryKey(mtfeedetailno, otherConnectionStringIndex);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		/// <summary>
		/// 按指定的sqlText，检索特定的单条记录
		/// </summary>
		/// <param name="mtfeedetailno">检索记录的主键</param>
		/// <param name="sqlText">sql语句的条件</param>
		/// <returns>存放所要查询记录的实体类</returns>
		public YBMTFeeDetailData GetByPrimaryKey(string mtfeedetailno, string sqlText)
		{
			// Two strings select this overload, for example GetByPrimaryKey("001", "x"), and
			// sqlText is forwarded without inspection.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				return YBMTFeeDetailRules.GetByPrimaryKey(mtfeedetailno, sqlText);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		/// <summary>
		/// 按指定的sqlText，检索特定的单条记录
		/// </summary>
		/// <param name="mtfeedetailno">检索记录的主键</param>
		/// <param name="sqlText">sql语句的条件</param>
		/// <param name="otherConnectionStringIndex">数据库类型链接字符串的索引，用于指明当前操作访问的是哪个医院的数据库。</param>
		/// <returns>存放所要查询记录的实体类</returns>
		public YBMTFeeDetailData GetByPrimaryKey(string mtfeedetailno, string sqlText, int? otherConnectionStringIndex)
		{
			// Key plus SQL text, against the database chosen by the index.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetailRules=new YBMTFeeDetailRules();
				return YBMTFeeDetailRules.GetByPrimaryKey(mtfeedetailno, sqlText, otherConnectionStringIndex);
			} 
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		#region 独立出的自定义方法
		/// <summary>
		/// 医保病人费用上传
		/// </summary>
		/// <returns>反馈信息</returns>
		public int InsertYBMTFeeDetail(EntityList<YBMTFeeDetailData> entity,EntityList<YBMTAccountDetailData> accountlist)
		{
			// Both lists go to the rules layer in one call, so any pairing between fee rows and
			// account rows is handled by that method. Its int result is returned unchanged.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetail=new YBMTFeeDetailRules();
				return YBMTFeeDetail.InsertYBMTFeeDetail(entity,accountlist);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		/// <summary>
		/// 医保退费上传
		/// </summary>
		/// <returns>反馈信息</returns>
		public int ReturnYBMTFeeDetail(EntityList<YBMTFeeDetailData> entity,EntityList<YBMTAccountDetailData> accountlist)
		{
			// Mirrors the upload path: the same two lists go to ReturnYBMTFeeDetail in one call,
			// and its int result is passed back.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetail=new YBMTFeeDetailRules();
				return YBMTFeeDetail.ReturnYBMTFeeDetail(entity,accountlist);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}
		#endregion


		#region 基本业务类

		/// <summary>
		/// 基本类构造函数
		/// </summary>
		public YBMTFeeDetailFacade()
		{}
		#endregion

		/// <summary>
		/// 独立窗口的自定义方法
		/// </summary>
		public DataSet GetFeeCountByOperatorID(string OperatorID, DateTime Startdate, DateTime Enddate)
		{
			// Operator ID and both dates are forwarded as given. Any handling of the date range,
			// including its order, lives in the rules class, and the DataSet comes back untouched.
			try
			{
				IYBMTFeeDetailRules YBMTFeeDetail = new YBMTFeeDetailRules();
				return YBMTFeeDetail.GetFeeCountByOperatorID(OperatorID, Startdate,Enddate);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex); 
			}
		}


	}
}
