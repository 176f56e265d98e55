/*
 * Gives callers a single entry point for writing and reading CTempmedordData records, either one
 * at a time or as an EntityList. Each operation comes in two forms, one without and one with a
 * nullable connection string index. A call builds its own ICTempmedordRules implementation, hands
 * the work to it, and returns that object's result unmodified, so every count, entity, list or
 * null comes from the rules layer. Failures surface as one wrapper exception type whose
 * InnerException holds the original error. The class needs no setup call and imposes no call
 * order, and it does nothing to join successive calls into one unit of work.
 */
using System;
using SystemFramework.NewCommon;
using IBusinessRules.His.EMRPAD;
using BusinessRules.His.EMRPAD;
using EntityData.His.EMRPAD;

namespace BusinessFacade.His.EMRPAD
{
	/// <summary>
	/// Facade over CTempmedordRules. Every public method follows one pattern: it makes a new rules
	/// object, forwards its arguments unchanged, and rethrows any failure as
	/// Sylatro.ExceptionManagement.LogonException. No state is kept between calls, so one instance
	/// can serve any number of calls in turn.
	/// </summary>
	public class CTempmedordFacade: SystemFramework.NewCommon.BusinessFacadeBase
	{
		/// <summary>
		/// 插入一个CTempmedordData实体
		/// </summary>
		/// <param name="entity">CTempmedordData实体</param>
		/// <returns>新插入实体的主键</returns>
		public int Insert(CTempmedordData entity)
		{
			// The rules object is built inside the try, so a failure while constructing it is
			// wrapped exactly like one raised by Insert itself.
			try
			{
				// The object is held through the ICTempmedordRules interface, so only interface
				// members are reachable here. Switching to another implementation means changing
				// this same new expression in every method of the class.
				ICTempmedordRules rule = new CTempmedordRules();
				// The int is returned exactly as the rules layer produced it; this method adds no
				// check on its value.
				return rule.Insert(entity);
			}
			catch(Exception exp)
			{
				// Catching Exception means callers never see the concrete database or validation
				// exception type at this level. They must read InnerException, which keeps the
				// original stack trace; the new exception's Message repeats exp.Message word for
				// word.
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// 根据传入的数据库连接索引插入一个CTempmedordData实体
		/// </summary>
		/// <param name="entity">CTempmedordData实体</param>
		/// <returns>新插入实体的主键</returns>
		public int Insert(CTempmedordData entity, System.Nullable<int> otherConnectionStringIndex)
		{
			// The index is passed on as given, null included. What a null or unknown index selects
			// is decided by the rules layer, not here.
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				return rule.Insert(entity, otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}


		/// <summary>
		/// 插入列表中的所有实体
		/// </summary>
		/// <param name="list">CTempmedordData实体列表</param>
		public void Insert(EntityList<CTempmedordData> list)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// The whole list goes over as one argument, so how its rows are written and what
				// an empty list does are both decided by the rules layer. The void return means no
				// per-row count reaches the caller.
				rule.Insert(list);
			}
			catch(Exception exp)
			{
				// If the rules layer fails part way through the list, nothing in this method
				// reports which rows had already been written.
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// 根据传入的数据库连接索引插入列表中的所有实体
		/// </summary>
		/// <param name="list">CTempmedordData实体列表</param>
		public void Insert(EntityList<CTempmedordData> list, System.Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// Same as the list Insert above, with the index appended as the last argument.
				rule.Insert(list, otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}



		/// <summary>
		/// 更新一个CTempmedordData实体
		/// </summary>
		/// <param name="entity">CTempmedordData实体</param>
		/// <returns>受影响的实体数</returns>
		public int Update(CTempmedordData entity)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// The returned count comes straight from the rules layer. A caller that tests for
				// zero to detect a missing row depends on that layer returning zero rather than
				// throwing.
				return rule.Update(entity);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// 根据传入的数据库连接索引更新一个CTempmedordData实体
		/// </summary>
		/// <param name="entity">CTempmedordData实体</param>
		/// <returns>受影响的实体数</returns>
		public int Update(CTempmedordData entity, System.Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				return rule.Update(entity, otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}


		/// <summary>
		/// 更新列表中的所有实体
		/// </summary>
		/// <param name="list">CTempmedordData实体列表</param>
		public void Update(EntityList<CTempmedordData> list)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// Unlike the single-entity Update, the list form returns nothing, so callers get
				// no affected-row total.
				rule.Update(list);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// 根据传入的数据库连接索引更新列表中的所有实体
		/// </summary>
		/// <param name="list">CTempmedordData实体列表</param> 
		/// <param name="otherConnectionStringIndex">数据库连接索引</param>
		public void Update(EntityList<CTempmedordData> list, System.Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// The index is forwarded after the list, matching the argument order of the other
				// list overloads.
				rule.Update(list, otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}


		/// <summary>
		/// 根据主键删除CTempmedordData实体
		/// </summary>
		/// <param name="childno">childno</param>
		/// <param name="currentinhosmark">currentinhosmark</param>
		/// <param name="inhosid">inhosid</param>
		/// <param name="parentno">parentno</param>
		/// <returns>受影响的实体数</returns>
		public int Delete(int childno,int currentinhosmark,string inhosid,int parentno)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// The key parts go over in the order childno, currentinhosmark, inhosid, parentno.
				// Three of them are int, so swapping childno and parentno at a call site still
				// compiles and targets a different row.
				return rule.Delete(childno,currentinhosmark,inhosid,parentno);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// 根据传入的数据库连接索引以及主键删除CTempmedordData实体
		/// </summary>
		/// <param name="childno">childno</param>
		/// <param name="currentinhosmark">currentinhosmark</param>
		/// <param name="inhosid">inhosid</param>
		/// <param name="parentno">parentno</param>
		/// <returns>受影响的实体数</returns>
		public int Delete(int childno,int currentinhosmark,string inhosid,int parentno, System.Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// Takes the same four key values in the same order as the overload above, with the
				// index appended last. Keep that order when adding key-based overloads.
				return rule.Delete(childno,currentinhosmark,inhosid,parentno, otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}


		
		/// <summary>
		/// 删除一个CTempmedordData实体
		/// </summary>
		/// <param name="entity">CTempmedordData实体</param>
		/// <returns>受影响的实体数</returns>
		public int Delete(CTempmedordData entity)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// The entity is handed over whole; which of its fields identify the row to remove
				// is decided in the rules layer.
				return rule.Delete(entity);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// 根据传入的数据库连接索引删除一个CTempmedordData实体
		/// </summary>
		/// <param name="entity">CTempmedordData实体</param>
		/// <returns>受影响的实体数</returns>
		public int Delete(CTempmedordData entity, System.Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				return rule.Delete(entity, otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}


		/// <summary>
		/// 删除列表中的所有实体
		/// </summary>
		/// <param name="list">CTempmedordData实体列表</param>
		public void Delete(EntityList<CTempmedordData> list)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// Returns void, so, as with the list Update, no count of removed rows is available
				// to the caller.
				rule.Delete(list);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// 根据传入的数据库连接索引删除列表中的所有实体
		/// </summary>
		/// <param name="list">CTempmedordData实体列表</param>
		public void Delete(EntityList<CTempmedordData> list, System.Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				rule.Delete(list, otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}


		/// <summary>
		/// 保存一个CTempmedordData实体
		/// </summary>
		/// <param name="entity">CTempmedordData实体</param>
		public void Save(CTempmedordData entity)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// Neither Save overload returns a value, so a caller cannot learn from this class
				// what the save actually did to the stored data.
				rule.Save(entity);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// 根据传入的数据库连接索引保存一个CTempmedordData实体
		/// </summary>
		/// <param name="entity">CTempmedordData实体</param>
		public void Save(CTempmedordData entity, System.Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				rule.Save(entity, otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}


		/// <summary>
		/// 保存列表中的所有实体
		/// </summary>
		/// <param name="list">CTempmedordData实体列表</param>
		public void Save(EntityList<CTempmedordData> list)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// The list is forwarded in one call; what an empty or partly failing list does is
				// decided by the rules layer.
				rule.Save(list);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// 根据传入的数据库连接索引保存列表中的所有实体
		/// </summary>
		/// <param name="list">CTempmedordData实体列表</param>
		public void Save(EntityList<CTempmedordData> list, System.Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				rule.Save(list, otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}


		/// <summary>
		/// 返回全部CTempmedordData实体
		/// </summary>
		/// <returns>CTempmedordData实体列表</returns>
		public EntityList<CTempmedordData> GetAll()
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// Nothing is cached here, so every call goes back to the rules layer and repeats
				// its work. Calling this inside a loop repeats that work on every pass.
				return rule.GetAll();
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// 根据传入的数据库连接索引返回全部CTempmedordData实体
		/// </summary>
		/// <returns>实体列表</returns>
		public EntityList<CTempmedordData> GetAll(System.Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// Passes only the index; with the parameterless overload above, this is the whole
				// unfiltered read path.
				return rule.GetAll(otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}


		/// <summary>
		/// 根据是否要排序以及排序字段获取全部实体
		/// </summary>
		/// <param name="isOrderBy">true表示要排序,false表示不排序</param>
		/// <param name="context">第2个参数表示排序字段或者排序条件.如果不排序第2个参数可传入空</param>
		/// <returns>CTempmedordData实体列表</returns>
		public EntityList<CTempmedordData> GetAll(bool isOrderBy,string context)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// GetAll(true, null) binds to this overload, while GetAll(null, null) or two
				// string arguments bind to the orderBy/sqlText overload below. The type of the
				// first argument alone therefore decides which query path runs.
				return rule.GetAll(isOrderBy,context);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// 根据传入的数据库连接索引根据是否要排序以及排序字段获取全部实体
		/// </summary>
		/// <param name="isOrderBy">true表示要排序,false表示不排序</param>
		/// <param name="context">第2个参数表示排序字段或者排序条件.如果不排序第2个参数可传入空</param>
		/// <returns>实体列表</returns>
		public EntityList<CTempmedordData> GetAll(bool isOrderBy,string context, System.Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// Same resolution rule as the two-argument form: a bool first argument selects
				// this overload, a string selects the orderBy/sqlText one.
				return rule.GetAll(isOrderBy,context, otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}


		/// <summary>
		/// 根据传入的SQL语句和排序字段获取全部CTempmedordData实体
		/// </summary>
		/// <param name="orderBy">排序字段</param>
		/// <param name="sqlText">SQL语句</param>
		/// <returns>CTempmedordData实体列表</returns>
		public EntityList<CTempmedordData> GetAll(string orderBy,string sqlText)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// orderBy and sqlText are forwarded as raw strings with no inspection or escaping
				// here, so caller-built text reaches the rules layer exactly as written.
				return rule.GetAll(orderBy,sqlText);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// 根据传入的数据库连接索引以及传入的SQL语句和排序字段获取全部CTempmedordData实体
		/// </summary>
		/// <param name="orderBy">排序字段</param>
		/// <param name="sqlText">SQL语句</param>
		/// <returns>CTempmedordData实体列表</returns>
		public EntityList<CTempmedordData> GetAll(string orderBy,string sqlText, System.Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// Both text parameters are strings, so passing sqlText first and orderBy second
				// compiles without complaint and hands the rules layer swapped values.
				return rule.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}


		/// <summary>
		/// 根据传入的where语句获取符合条件的CTempmedordData实体
		/// </summary>
		/// <param name="whereClause">where语句</param>
		/// <returns>CTempmedordData实体列表</returns>
		public EntityList<CTempmedordData> Get(string whereClause)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// whereClause is forwarded verbatim; this method neither validates it nor adds
				// anything to it.
				return rule.Get(whereClause);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// 根据传入的数据库连接索引以及传入的where语句获取符合条件的CTempmedordData实体
		/// </summary>
		/// <param name="whereClause">where语句</param>
		/// <returns>CTempmedordData实体列表</returns>
		public EntityList<CTempmedordData> Get(string whereClause, System.Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// Get(whereClause, null) binds here without a cast, because this is the only
				// two-argument Get.
				return rule.Get(whereClause, otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}


		/// <summary>
		/// 根据传入的where语句以及是否要排序以及排序语句获取符合条件的CTempmedordData实体
		/// </summary>
		/// <param name="whereClause">where语句</param>
		/// <param name="isOrderBy">true表示要排序,false表示不排序</param>
		/// <param name="context">第2个参数表示排序字段或者排序条件.如果不排序第2个参数可传入空</param>
		/// <returns>CTempmedordData实体列表</returns>
		public EntityList<CTempmedordData> Get(string whereClause,bool isOrderBy,string context)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// Get(w, null, null) cannot bind here because null does not convert to bool, so it
				// goes to the whereClause/orderBy/sqlText overload instead. A literal true or
				// false is needed to reach this one.
				return rule.Get(whereClause,isOrderBy,context);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// 根据传入的数据库连接索引以及传入的where语句以及是否要排序以及排序语句获取符合条件的CTempmedordData实体
		/// </summary>
		/// <param name="whereClause">where语句</param>
		/// <param name="isOrderBy">true表示要排序,false表示不排序</param>
		/// <param name="context">第2个参数表示排序字段或者排序条件.如果不排序第2个参数可传入空</param>
		/// <returns>CTempmedordData实体列表</returns>
		public EntityList<CTempmedordData> Get(string whereClause,bool isOrderBy,string context, System.Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				return rule.Get(whereClause,isOrderBy,context, otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}


		/// <summary>
		/// 根据传入的where语句以及传入的SQL语句和传入的排序字段获取符合条件的CTempmedordData实体
		/// </summary>
		/// <param name="whereClause">where语句</param>
		/// <param name="orderBy">排序字段</param>
		/// <param name="sqlText">SQL语句</param>
		/// <returns>CTempmedordData实体列表</returns>
		public EntityList<CTempmedordData> Get(string whereClause,string orderBy,string sqlText)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// All three parameters are strings in the order whereClause, orderBy, sqlText.
				// Mixing up their positions compiles and passes the wrong text to each.
				return rule.Get(whereClause,orderBy,sqlText);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// 根据传入的where语句以及传入的数据库连接索引以及传入的SQL语句和传入的排序字段获取符合条件的CTempmedordData实体
		/// </summary>
		/// <param name="whereClause">where语句</param>
		/// <param name="orderBy">排序字段</param>
		/// <param name="sqlText">SQL语句</param>
		/// <returns>CTempmedordData实体列表</returns>
		public EntityList<CTempmedordData> Get(string whereClause,string orderBy,string sqlText, System.Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// Same three strings in the same order, with the index as the fourth argument.
				return rule.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}


		/// <summary>
		/// 根据传入的主键获取某一个实体
		/// </summary>
		/// <param name="childno">childno</param>
		/// <param name="currentinhosmark">currentinhosmark</param>
		/// <param name="inhosid">inhosid</param>
		/// <param name="parentno">parentno</param>
		/// <returns>CTempmedordData实体</returns>
		public CTempmedordData GetByPrimaryKey(int childno,int currentinhosmark,string inhosid,int parentno)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// The entity is returned without a null check, so a key with no matching row
				// yields whatever the rules layer produces for that case.
				return rule.GetByPrimaryKey(childno,currentinhosmark,inhosid,parentno);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}

		/// <summary>
		/// 根据传入的主键以及数据库连接索引获取某一个实体
		/// </summary>
		/// <param name="childno">childno</param>
		/// <param name="currentinhosmark">currentinhosmark</param>
		/// <param name="inhosid">inhosid</param>
		/// <param name="parentno">parentno</param>
		/// <returns>CTempmedordData实体</returns>
		public CTempmedordData GetByPrimaryKey(int childno,int currentinhosmark, string inhosid, int parentno,System.Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// An int? fifth argument selects this overload, while a string fifth argument
				// selects the sqlText overload that follows.
				return rule.GetByPrimaryKey(childno,currentinhosmark,inhosid,parentno,otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// 根据主键以及传入的sql语句获取某个实体
		/// </summary>
		/// <param name="childno" >childno</param> 
		/// <param name="currentinhosmark" >currentinhosmark</param> 
		/// <param name="inhosid" >inhosid</param> 
		/// <param name="parentno" >parentno</param> 
		/// <param name="sqlText">sqlText</param>
		/// <returns>CTempmedordData实体</returns>
		public CTempmedordData GetByPrimaryKey(int childno,int currentinhosmark,string inhosid,int parentno,string sqlText)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// A literal null as the fifth argument matches both this string sqlText overload
				// and the int? index overload, giving an ambiguous-call compile error. Write
				// (string)null or (int?)null to choose one.
				return rule.GetByPrimaryKey(childno,currentinhosmark,inhosid,parentno,sqlText);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// 根据主键以及传入的sql语句以及传入的数据库连接索引获取某个实体
		/// </summary>
		/// <param name="childno" >childno</param> 
		/// <param name="currentinhosmark" >currentinhosmark</param> 
		/// <param name="inhosid" >inhosid</param> 
		/// <param name="parentno" >parentno</param> 
		/// <param name="sqlText">sqlText</param>
		/// <returns>CTempmedordData实体</returns>
		public CTempmedordData GetByPrimaryKey(int childno,int currentinhosmark,string inhosid,int parentno, string sqlText, System.Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// sqlText comes before the index here. This six-argument form is the only way to
				// supply both.
				return rule.GetByPrimaryKey(childno,currentinhosmark,inhosid,parentno, sqlText, otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}
		
		/// <summary>
		/// 根据传入的SQL语句以及传入的inhosid以及传入的数据库连接索引获取相关的实体
		/// </summary>
		/// <param name="inhosid">inhosid</param>
		/// <param name="sqlText">sqlText</param>
		/// <returns>CTempmedordData实体</returns>
		public EntityList<CTempmedordData> GetByInhosid(string inhosid,string sqlText, System.Nullable<int> otherConnectionStringIndex)
		{
			try
			{
				ICTempmedordRules rule = new CTempmedordRules();
				// This is the only GetByInhosid overload, so callers must always supply the third
				// argument; the type allows null. Only the inhosid part of the key is passed, so
				// the result is a list rather than the single entity GetByPrimaryKey returns.
				return rule.GetByInhosid(inhosid,sqlText, otherConnectionStringIndex);
			}
			catch(Exception exp)
			{
				// Wraps failures the same way as every other method, so callers can use one
				// handler for the whole class.
				throw new Sylatro.ExceptionManagement.LogonException(exp.Message,exp);
			}
		}
		
	}
}
