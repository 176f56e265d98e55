/*
 * Exposes insert, update, delete, save and query operations on knowledge-code records by handing
 * each request to an IEKnowledgecodeRules object. Every public method takes the same three steps:
 * ask CacheBR.GetObject for the rules object by assembly name and type name, call the rules method
 * of the same name with the arguments unchanged, and return whatever it gives back. The class
 * keeps no state between calls, so its methods may be called in any order and from any instance.
 * Any exception raised on the way is rethrown as ExceptionManagement.LogonException, built from
 * the original message and the caught exception.
 */
namespace BusinessFacade.His.EMRPAD
{
	using System;
	using NewCommon = SystemFramework.NewCommon;
	using IEKnowledgecodeRules = IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
	using ExceptionManagement = Sylatro.ExceptionManagement;
	using EKnowledgecodedata = EntityData.His.EMRPAD.EKnowledgecodeData;
	using CacheBR = SystemFramework.NewCommon.Cache;
	/// <summary>
	/// The class declares no fields and calls no member of its base class. Overloads come in pairs,
	/// one without and one with otherConnectionStringIndex, and each reaches the rules method with
	/// the same name and the same argument list.
	/// </summary>
	public class EKnowledgecode_EMRFacade : SystemFramework.NewCommon.BusinessFacadeBase
	{
		#region Insert
		/// <summary>
		/// 插入知识编码
		/// </summary>
		/// <param name="entity"></param>
		/// <returns></returns>
		public int Insert(EKnowledgecodedata entity)
		{			
			// The lookup sits inside the try as well as the call, so a failed lookup also comes
			// back as LogonException, not just a failed insert.
			try
			{
				// GetObject is given the assembly name and the full type name. The as cast yields
				// null when the returned object is null or does not implement
				// IEKnowledgecodeRules. In that case the next line throws NullReferenceException,
				// which the catch below also wraps.
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;	
				// The int returned is exactly what the rules Insert returns. The facade neither
				// checks nor adjusts it.
				return objBR.Insert(entity);
			}
			catch(Exception oException)
			{
				// Every exception type, whether from the data layer, the lookup or a null rules
				// object, is replaced here by LogonException, so a caller catching a narrower type
				// will not see it. The message is copied as the first argument and the caught
				// exception passed as the second. Because this is throw new, the outer exception
				// gets a fresh stack trace that starts in this method.
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}
		
		/// <summary>
		/// 插入知识编码
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="otherConnectionStringIndex">连接参数在Config里的位置</param>
		public int Insert(EKnowledgecodedata entity, int? otherConnectionStringIndex)
		{
			try
			{
				// Same lookup as the single-argument Insert. The rules object is fetched again on
				// each call rather than kept in a field.
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// otherConnectionStringIndex is passed through untouched, null included. Which
				// connection a number or null selects is decided inside the rules object, not
				// here.
				return objBR.Insert(entity, otherConnectionStringIndex);
			}
			catch(Exception oException)
			{
				// Wrapped the same way as every other method in this class, so callers handle one
				// exception type throughout.
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}

		/// <summary>
		/// 插入知识编码 列表
		/// </summary>
		/// <param name="list"></param>
		public void Insert(NewCommon.EntityList<EKnowledgecodedata> list)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// The whole list goes to the rules object in one call. Nothing is returned, so the
				// caller learns of a failure only through LogonException.
				objBR.Insert(list);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}

		/// <summary>
		/// 插入知识编码 列表
		/// </summary>
		/// <param name="list"></param>
		/// <param name="otherConnectionStringIndex">连接参数在Config里的位置</param>
		public void Insert(NewCommon.EntityList<EKnowledgecodedata> list, int? otherConnectionStringIndex)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// As the list insert above, with the connection index forwarded as the second
				// argument.
				objBR.Insert(list, otherConnectionStringIndex);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}
		#endregion

		#region Update
		/// <summary>
		/// 更新知识编码
		/// </summary>
		/// <param name="entity"></param>
		public int Update(EKnowledgecodedata entity)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// The int result comes from the rules Update as is, and the facade takes no action
				// on any value of it.
				return objBR.Update(entity);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}
		
		/// <summary>
		/// 更新知识编码
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="otherConnectionStringIndex">连接参数在Config里的位置</param>
		public int Update(EKnowledgecodedata entity, int? otherConnectionStringIndex)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// The entity and the nullable index reach the rules Update in the same order they
				// arrived.
				return objBR.Update(entity, otherConnectionStringIndex);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}

		/// <summary>
		/// 更新知识编码  列表
		/// </summary>
		/// <param name="list"></param>
		public void Update(NewCommon.EntityList<EKnowledgecodedata> list)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// The list is forwarded whole, so whether its items are handled together or one by
				// one is up to the rules Update.
				objBR.Update(list);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}

		/// <summary>
		/// 更新知识编码  列表
		/// </summary>
		/// <param name="list"></param>
		/// <param name="otherConnectionStringIndex">连接参数在Config里的位置</param>
		public void Update(NewCommon.EntityList<EKnowledgecodedata> list, int? otherConnectionStringIndex)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// List update with the connection index, forwarded unchanged.
				objBR.Update(list, otherConnectionStringIndex);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}
		#endregion

		#region Delete

		/// <summary>
		/// 根据　codeno　字段删除
		/// </summary>
		/// <param name="codeno"></param>
		public int Delete(string  codeno)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// codeno is forwarded without trimming or a null check. A call Delete(null)
				// matches this overload and both other one-argument Delete overloads, since all
				// three take reference types. It therefore compiles only when the null is cast to
				// the wanted type.
				return objBR.Delete(codeno);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}
		
		/// <summary>
		/// 根据　codeno　字段删除
		/// </summary>
		/// <param name="codeno"></param>
		/// <param name="otherConnectionStringIndex">连接参数在Config里的位置</param>
		public int Delete(string codeno, int? otherConnectionStringIndex)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// As with the one-argument form, Delete(null, index) is ambiguous among the
				// string, entity and list overloads, so a bare null first argument needs a cast.
				return objBR.Delete(codeno, otherConnectionStringIndex);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}

		/// <summary>
		/// 删除知识编码
		/// </summary>
		/// <param name="entity"></param>
		public int Delete(EKnowledgecodedata entity)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// The entity object itself is handed over. Which of its fields decide the rows
				// removed is settled by the rules Delete.
				return objBR.Delete(entity);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}

		/// <summary>
		/// 删除知识编码
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="otherConnectionStringIndex">连接参数在Config里的位置</param>
		public int Delete(EKnowledgecodedata entity, int? otherConnectionStringIndex)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				return objBR.Delete(entity, otherConnectionStringIndex);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}
	
		/// <summary>
		/// 删除知识编码 列表
		/// </summary>
		/// <param name="list"></param>
		public void Delete(NewCommon.EntityList<EKnowledgecodedata> list)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// Deleting a list returns nothing, unlike the single-entity and codeno forms,
				// which return the rules method's int.
				objBR.Delete(list);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}

		/// <summary>
		/// 删除知识编码 列表
		/// </summary>
		/// <param name="list"></param>
		/// <param name="otherConnectionStringIndex">连接参数在Config里的位置</param>
		public void Delete(NewCommon.EntityList<EKnowledgecodedata> list, int? otherConnectionStringIndex)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// List delete with the connection index forwarded.
				objBR.Delete(list, otherConnectionStringIndex);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}
		#endregion
	
		#region Save
		/// <summary>
		/// 保存知识编码
		/// </summary>
		/// <param name="entity"></param>
		public void Save(EKnowledgecodedata entity)
		{			
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// Save returns void, unlike Insert and Update, so its outcome is seen only as
				// normal return or LogonException.
				objBR.Save(entity);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}
		
		
		/// <summary>
		/// 保存知识编码
		/// </summary>
		/// <param name="entity"></param>
		/// <param name="otherConnectionStringIndex">连接参数在Config里的位置</param>
		public void Save(EKnowledgecodedata entity, int? otherConnectionStringIndex)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// The connection index goes to the rules Save next to the entity.
				objBR.Save(entity, otherConnectionStringIndex);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}

		/// <summary>
		/// 保存知识编码 列表
		/// </summary>
		/// <param name="list"></param>
		public void Save(NewCommon.EntityList<EKnowledgecodedata> list)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// The list is forwarded whole to the rules Save in one call.
				objBR.Save(list);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}

		/// <summary>
		/// 保存知识编码 列表
		/// </summary>
		/// <param name="list"></param>
		/// <param name="otherConnectionStringIndex">连接参数在Config里的位置</param>
		public void Save(NewCommon.EntityList<EKnowledgecodedata> list, int? otherConnectionStringIndex)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// List save with the connection index forwarded.
				objBR.Save(list, otherConnectionStringIndex);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}

		#endregion

		#region GetAll
		/// <summary>
		/// 获取所有知识编码
		/// </summary>
		public NewCommon.EntityList<EKnowledgecodedata> GetAll()
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// The list comes straight from the rules GetAll. Whether an empty result arrives
				// as an empty list or as null is decided there.
				return objBR.GetAll();
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}
		
		/// <summary>
		/// 获取所有知识编码
		/// </summary>
		/// <param name="otherConnectionStringIndex">连接参数在Config里的位置</param>
		public NewCommon.EntityList<EKnowledgecodedata> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// Only the connection index differs from the parameterless GetAll.
				return objBR.GetAll(otherConnectionStringIndex);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}

		/// <summary>
		/// 获取知识编码列表
		/// </summary>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">配置节的内容</param>
		public NewCommon.EntityList<EKnowledgecodedata> GetAll(bool isOrderBy, string context)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// A two-argument call whose first argument is null cannot bind to this overload,
				// because bool takes no null. Such a call reaches GetAll(string, string) instead.
				return objBR.GetAll(isOrderBy, context);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}

		/// <summary>
		/// 获取知识编码列表
		/// </summary>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">配置节的内容</param>
		/// <param name="otherConnectionStringIndex">连接参数在Config里的位置</param>
		public NewCommon.EntityList<EKnowledgecodedata> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// isOrderBy, context and the index keep their order on the way to the rules
				// method.
				return objBR.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}

		/// <summary>
		/// 获取知识编码列表
		/// </summary>
		/// <param name="orderBy">排序类型(asc、desc)</param>
		/// <param name="sqlText">特殊的SQL语句</param>
		public NewCommon.EntityList<EKnowledgecodedata> GetAll(string orderBy, string sqlText)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// orderBy and sqlText are strings passed on unaltered. The facade builds no SQL of
				// its own and does not check that orderBy is asc or desc.
				return objBR.GetAll(orderBy, sqlText);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}

		/// <summary>
		/// 获取知识编码列表
		/// </summary>
		/// <param name="orderBy">排序类型(asc、desc)</param>
		/// <param name="sqlText">特殊的SQL语句</param>
		/// <param name="otherConnectionStringIndex">连接参数在Config里的位置</param>
		public NewCommon.EntityList<EKnowledgecodedata> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// As above, with the connection index added as the third argument.
				return objBR.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}
		#endregion GetAll

		#region Get
		/// <summary>
		/// 获取知识编码列表
		/// </summary>
		/// <param name="whereClause">（例如："and Name='...'"）</param>
		public NewCommon.EntityList<EKnowledgecodedata> Get(string whereClause)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// whereClause is passed on as text, per the doc example a fragment that starts
				// with and. The facade does not parse, check or alter it.
				return objBR.Get(whereClause);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}

		/// <summary>
		/// 获取知识编码列表
		/// </summary>
		/// <param name="whereClause">（例如："and Name='...'"）</param>
		/// <param name="otherConnectionStringIndex">连接参数在Config里的位置</param>
		public NewCommon.EntityList<EKnowledgecodedata> Get(string whereClause, int? otherConnectionStringIndex)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// Filter text and connection index are both forwarded unchanged.
				return objBR.Get(whereClause, otherConnectionStringIndex);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}

		/// <summary>
		/// 获取知识编码列表
		/// </summary>
		/// <param name="whereClause">（例如："and Name='...'"）</param>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">配置节的内容</param>
		public NewCommon.EntityList<EKnowledgecodedata> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// Get(string, bool, string) and Get(string, string, string) differ only in the
				// middle argument's type. A bool there selects this overload, while a string
				// selects the orderBy form.
				return objBR.Get(whereClause, isOrderBy, context);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}

		/// <summary>
		/// 获取知识编码列表
		/// </summary>
		/// <param name="whereClause">（例如："and Name='...'"）</param>
		/// <param name="isOrderBy">是否排序</param>
		/// <param name="context">配置节的内容</param>
		/// <param name="otherConnectionStringIndex">连接参数在Config里的位置</param>
		public NewCommon.EntityList<EKnowledgecodedata> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// Four arguments forwarded in their declared order to the matching rules Get.
				return objBR.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}

		/// <summary>
		/// 获取知识编码列表
		/// </summary>
		/// <param name="whereClause">（例如："and Name='...'"）</param>
		/// <param name="orderBy">排序类型(asc、desc)</param>
		/// <param name="sqlText">特殊的SQL语句</param>
		public NewCommon.EntityList<EKnowledgecodedata> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// whereClause, orderBy and sqlText all reach the rules Get as given, so any
				// joining of them happens there.
				return objBR.Get(whereClause, orderBy, sqlText);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}

		/// <summary>
		/// 获取知识编码列表
		/// </summary>
		/// <param name="whereClause">（例如："and Name='...'"）</param>
		/// <param name="orderBy">排序类型(asc、desc)</param>
		/// <param name="sqlText">特殊的SQL语句</param>
		/// <param name="otherConnectionStringIndex">连接参数在Config里的位置</param>
		public NewCommon.EntityList<EKnowledgecodedata> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// Same as the three-string Get with the connection index appended.
				return objBR.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}
		#endregion
		#region GetByPrimaryKey 

/// <summary>
/// Returns the single record for codeno exactly as the rules GetByPrimaryKey gives it back. Whether
/// a missing key yields null or an exception is decided by that method, and either way a thrown
/// exception surfaces as LogonException.
/// </summary>
public EKnowledgecodedata GetByPrimaryKey(string codeno)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// codeno is forwarded as is, with no check for null or empty text.
				return objBR.GetByPrimaryKey(codeno);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}
/// <summary>
/// The call GetByPrimaryKey(code, null) matches both this overload and GetByPrimaryKey(string,
/// string) and does not compile. The null must be cast to int? or to string to pick one.
/// </summary>
public EKnowledgecodedata GetByPrimaryKey(string codeno, int? otherConnectionStringIndex)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// The nullable index reaches the rules lookup unchanged.
				return objBR.GetByPrimaryKey(codeno, otherConnectionStringIndex);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}
/// <summary>
/// sqlText goes to the rules lookup alongside codeno. How the two are combined into a query is not
/// decided in this class.
/// </summary>
public EKnowledgecodedata GetByPrimaryKey(string codeno, string sqlText)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// Forwarded in the order codeno, sqlText, matching the rules overload with two
				// strings.
				return objBR.GetByPrimaryKey(codeno, sqlText);
			}
			catch(Exception oException)
			{
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}
/// <summary>
/// Combines both variants, and the rules method receives codeno, sqlText and the index in this
/// order.
/// </summary>
public EKnowledgecodedata GetByPrimaryKey(string codeno, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				IEKnowledgecodeRules objBR = CacheBR.GetObject("BusinessRules.His","BusinessRules.His.EMRPAD.EKnowledgecodeRules") as IBusinessRules.His.EMRPAD.IEKnowledgecodeRules;
				// The returned entity is handed back unchanged, as with every other query in this
				// class.
				return objBR.GetByPrimaryKey(codeno, sqlText, otherConnectionStringIndex);
			}
			catch(Exception oException)
			{
				// Last of the identical catch blocks. Any change to how failures are reported has
				// to be repeated in each method, because none of them share a helper.
				throw new ExceptionManagement.LogonException(oException.Message, oException);
			}
		}


		#endregion
	}
}
