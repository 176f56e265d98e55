using System;
using EntityData.His.ClinicDoctor;
using BusinessRules.His.ClinicDoctor;
using IBusinessRules.His.ClinicDoctor;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using System.Data;
	namespace BusinessFacade.His.ClinicDoctor
	{
	/// <summary>
	/// CLaboratoryreportFacade 的摘要说明。
	/// </summary>
	public class CLaboratoryreportFacade : BusinessFacadeBase
	{
		#region Insert
		/// <summary>
		/// 将数据的记录插入数据库中
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		int result = businessFacade.Insert(entity);
		/// </remarks>
		/// <param name="entity">entity类</param>
		public int Insert(CLaboratoryreportData entity)
		{
			// Unlike the MarshalByRefObject facades, this class derives from BusinessFacadeBase,
			// and every method calls through the ICLaboratoryreportRules interface.
			try 
			{
				ICLaboratoryreportRules rule = new CLaboratoryreportRules();
				return rule.Insert(entity);
			}
			catch (Exception ex) 
			{
				// The rules exception stays as the inner exception; only its message is copied
				// into the new LogonException.
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 将数据的记录插入数据库中
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		int result = businessFacade.Insert(record);
		/// </remarks>
		/// <param name="entity">entity类</param>
		/// <param name="otherConnectionStringIndex">使用某个连接字符串访问数据库中某一连接字符串的下标,otherConnectionStringIndex为-1时，使用默认连接字符串。连接字符串在程序运行时，动态生成的：web.config中配置的数据库连接字符串。</param>
		public int Insert(CLaboratoryreportData entity, int? otherConnectionStringIndex)
		{
			// otherConnectionStringIndex is passed through untouched; per the parameter docs, -1
			// selects the default connection string, and null is passed on as is.
			try 
			{
				ICLaboratoryreportRules rule = new CLaboratoryreportRules();
				return rule.Insert(entity, otherConnectionStringIndex);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
		
		#region Insert
		/// <summary>
		/// 将数据的记录插入数据库中
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		int result = businessFacade.Insert(list);
		/// </remarks>
		/// <param name="list">记录列表</param>
		public EntityList<CLaboratoryreportData> Insert(EntityList<CLaboratoryreportData> list)
		{
			// The list overload returns an EntityList from the rules layer rather than a count, so
			// callers can read back what was inserted.
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.Insert(list);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 将数据的记录插入数据库中
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		int result = businessFacade.Insert(record);
		/// </remarks>
		/// <param name="list">记录列表</param>
		/// <param name="otherConnectionStringIndex">使用某个连接字符串访问数据库中某一连接字符串的下标,otherConnectionStringIndex为-1时，使用默认连接字符串。连接字符串在程序运行时，动态生成的：web.config中配置的数据库连接字符串。</param>
		public EntityList<CLaboratoryreportData> Insert(EntityList<CLaboratoryreportData> list, int? otherConnectionStringIndex)
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.Insert(list, otherConnectionStringIndex);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
		
		#region Update
		/// <summary>
		/// 更新DataSet到数据库中
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		businessFacade.Update(entity);
		/// </remarks>
		/// <param name="entity">entity类</param>
		public int Update(CLaboratoryreportData entity)
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.Update(entity);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 更新DataSet到数据库中
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		businessFacade.Update(record);
		/// </remarks>
		/// <param name="entity">更新的记录</param>
		/// <param name="otherConnectionStringIndex">使用某个连接字符串访问数据库中某一连接字符串的下标,otherConnectionStringIndex为-1时，使用默认连接字符串。连接字符串在程序运行时，动态生成的：web.config中配置的数据库连接字符串。</param>
		public int Update(CLaboratoryreportData entity, int? otherConnectionStringIndex)
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.Update(entity, otherConnectionStringIndex);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
		
		#region Update
		/// <summary>
		/// 更新DataSet到数据库中
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		businessFacade.Update(list);
		/// </remarks>
		/// <param name="list">记录列表</param>
		public void Update(EntityList<CLaboratoryreportData> list)
		{
			// The list updates return nothing, unlike the single-entity Update, which returns an
			// int from the rules layer.
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				rules.Update(list);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 更新DataSet到数据库中
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		businessFacade.Update(record);
		/// </remarks>
		/// <param name="list">记录列表</param>
		/// <param name="otherConnectionStringIndex">使用某个连接字符串访问数据库中某一连接字符串的下标,otherConnectionStringIndex为-1时，使用默认连接字符串。连接字符串在程序运行时，动态生成的：web.config中配置的数据库连接字符串。</param>
		public void Update(EntityList<CLaboratoryreportData> list, int? otherConnectionStringIndex)
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				rules.Update(list, otherConnectionStringIndex);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
		
		#region Delete
		/// <summary>
		/// 将数据库记录删除
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		businessFacade.Delete(record);
		/// </remarks>
		/// <param name="id">主键</param>
		public int Delete(string id)
		{
			// Delete by key and Delete by entity are separate overloads; a null argument is
			// ambiguous at compile time unless it is cast.
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.Delete(id);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 将数据库记录删除
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		businessFacade.Delete(record);
		/// </remarks>
		/// <param name="id">主键</param>
		/// <param name="otherConnectionStringIndex">使用某个连接字符串访问数据库中某一连接字符串的下标,otherConnectionStringIndex为-1时，使用默认连接字符串。连接字符串在程序运行时，动态生成的：web.config中配置的数据库连接字符串。</param>
		public int Delete(string id, int? otherConnectionStringIndex)
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.Delete(id, otherConnectionStringIndex);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 将数据库记录删除
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		businessFacade.Delete(record);
		/// </remarks>
		/// <param name="entity">entity类</param>
		public int Delete(CLaboratoryreportData entity)
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.Delete(entity);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 将数据库记录删除
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		businessFacade.Delete(record);
		/// </remarks>
		/// <param name="entity">entity类</param>
		/// <param name="otherConnectionStringIndex">使用某个连接字符串访问数据库中某一连接字符串的下标,otherConnectionStringIndex为-1时，使用默认连接字符串。连接字符串在程序运行时，动态生成的：web.config中配置的数据库连接字符串。</param>
		public int Delete(CLaboratoryreportData entity, int? otherConnectionStringIndex)
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.Delete(entity, otherConnectionStringIndex);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
		
		#region Delete
		/// <summary>
		/// 将数据库记录删除
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		businessFacade.Delete(list);
		/// </remarks>
		/// <param name="list">记录列表</param>
		public void Delete(EntityList<CLaboratoryreportData> list)
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				rules.Delete(list);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 将数据库记录删除
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		businessFacade.Delete(list);
		/// </remarks>
		/// <param name="list">记录列表</param>
		/// <param name="otherConnectionStringIndex">使用某个连接字符串访问数据库中某一连接字符串的下标,otherConnectionStringIndex为-1时，使用默认连接字符串。连接字符串在程序运行时，动态生成的：web.config中配置的数据库连接字符串。</param>
		public void Delete(EntityList<CLaboratoryreportData> list, int? otherConnectionStringIndex)
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				rules.Delete(list, otherConnectionStringIndex)	;
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
		
		#region Save
		/// <summary>
		/// 根据情况将数据库记录插入、删除或更新
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		businessFacade.Save(list);
		/// </remarks>
		/// <param name="entity">entity类</param>
		public void Save(CLaboratoryreportData entity)
		{
			// The insert, update or delete choice per record is made in the rules layer; this
			// method only forwards.
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				rules.Save(entity);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 根据情况将数据库记录插入、删除或更新
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		businessFacade.Save(list);
		/// </remarks>
		/// <param name="entity">entity类</param>
		/// <param name="otherConnectionStringIndex">使用某个连接字符串访问数据库中某一连接字符串的下标,otherConnectionStringIndex为-1时，使用默认连接字符串。连接字符串在程序运行时，动态生成的：web.config中配置的数据库连接字符串。</param>
		public void Save(CLaboratoryreportData entity, int? otherConnectionStringIndex)
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				rules.Save(entity, otherConnectionStringIndex);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
		
		#region Save
		/// <summary>
		/// 根据情况将数据库记录插入、删除或更新
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		businessFacade.Save(list);
		/// </remarks>
		/// <param name="list">记录列表</param>
		public void Save(EntityList<CLaboratoryreportData> list)
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				rules.Save(list);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 根据情况将数据库记录插入、删除或更新
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		businessFacade.Save(list);
		/// </remarks>
		/// <param name="list">记录列表</param>
		/// <param name="otherConnectionStringIndex">使用某个连接字符串访问数据库中某一连接字符串的下标,otherConnectionStringIndex为-1时，使用默认连接字符串。连接字符串在程序运行时，动态生成的：web.config中配置的数据库连接字符串。</param>
		public void Save(EntityList<CLaboratoryreportData> list, int? otherConnectionStringIndex)
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				rules.Save(list, otherConnectionStringIndex);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
		
		#region GetAll
		/// <summary>
		/// 获取_CLaboratoryreport表中的所有记录
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		EntityList list = businessFacade.GetAll();
		/// </remarks>
		/// <returns>数据表结构的_CLaboratoryreport业务实体列表</returns>
		public EntityList<CLaboratoryreportData> GetAll()
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.GetAll();
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 获取_CLaboratoryreport表中的所有记录
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		EntityList list = businessFacade.GetAll();
		/// </remarks>
		/// <param name="otherConnectionStringIndex">使用某个连接字符串访问数据库中某一连接字符串的下标,otherConnectionStringIndex为-1时，使用默认连接字符串。连接字符串在程序运行时，动态生成的：web.config中配置的数据库连接字符串。</param>
		/// <returns>数据表结构的_CLaboratoryreport业务实体列表</returns>
		public EntityList<CLaboratoryreportData> GetAll(int? otherConnectionStringIndex)
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.GetAll(otherConnectionStringIndex);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 获取_CLaboratoryreport表中的所有记录
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		EntityList list = businessFacade.GetAll();
		/// </remarks>
		/// <param name="isOrderBy">参数False时，加入nolock</param>
		/// <returns>数据表结构的_CLaboratoryreport业务实体列表</returns>
		public EntityList<CLaboratoryreportData> GetAll(bool isOrderBy, string context)
		{
			// Per the parameter doc, isOrderBy false adds nolock; context is forwarded without
			// being checked.
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.GetAll(isOrderBy, context);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 获取_CLaboratoryreport表中的所有记录
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		EntityList list = businessFacade.GetAll();
		/// </remarks>
		/// <param name="otherConnectionStringIndex">使用某个连接字符串访问数据库中某一连接字符串的下标,otherConnectionStringIndex为-1时，使用默认连接字符串。连接字符串在程序运行时，动态生成的：web.config中配置的数据库连接字符串。</param>
		/// <returns>数据表结构的_CLaboratoryreport业务实体列表</returns>
		public EntityList<CLaboratoryreportData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 获取_CLaboratoryreport表中的所有记录
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		EntityList list = businessFacade.GetAll();
		/// </remarks>
		/// <returns>数据表结构的_CLaboratoryreport业务实体列表</returns>
		public EntityList<CLaboratoryreportData> GetAll(string orderBy, string sqlText)
		{
			// orderBy and sqlText are strings handed to the rules layer unchanged, so any check on
			// their content has to happen there.
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.GetAll(orderBy, sqlText);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 获取_CLaboratoryreport表中的所有记录
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		EntityList list = businessFacade.GetAll();
		/// </remarks>
		/// <param name="otherConnectionStringIndex">使用某个连接字符串访问数据库中某一连接字符串的下标,otherConnectionStringIndex为-1时，使用默认连接字符串。连接字符串在程序运行时，动态生成的：web.config中配置的数据库连接字符串。</param>
		/// <returns>数据表结构的_CLaboratoryreport业务实体列表</returns>
		public EntityList<CLaboratoryreportData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
		
		#region Get
		/// <summary>
		/// 获取所有的_CLaboratoryreport记录。
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		EntityList list = businessFacade.Get(whereClause);
		/// </remarks>
		/// <returns>符合条件的_CLaboratoryreport记录</returns>
		public EntityList<CLaboratoryreportData> Get(string whereClause)
		{
			// whereClause goes to the rules layer as a raw string; this facade does no checking of
			// its content.
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.Get(whereClause);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 获取所有的_CLaboratoryreport记录。
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		EntityList list = businessFacade.Get(whereClause);
		/// </remarks>
		/// <param name="otherConnectionStringIndex">使用某个连接字符串访问数据库中某一连接字符串的下标,otherConnectionStringIndex为-1时，使用默认连接字符串。连接字符串在程序运行时，动态生成的：web.config中配置的数据库连接字符串。</param>
		/// <returns>符合条件的_CLaboratoryreport记录</returns>
		public EntityList<CLaboratoryreportData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.Get(whereClause, otherConnectionStringIndex);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}

		/// <summary>
		/// 获取所有的_CLaboratoryreport记录。
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		EntityList list = businessFacade.Get(whereClause);
		/// </remarks>
		/// <param name="isOrderBy">参数False时，加入nolock</param>
		/// <returns>符合条件的_CLaboratoryreport记录</returns>
		public EntityList<CLaboratoryreportData> Get(string whereClause, bool isOrderBy, string context)
		{
			// This overload is told apart from Get(whereClause, orderBy, sqlText) only by the bool
			// in second place.
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.Get(whereClause, isOrderBy, context);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 获取所有的_CLaboratoryreport记录。
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		EntityList list = businessFacade.Get(whereClause);
		/// </remarks>
		/// <param name="otherConnectionStringIndex">使用某个连接字符串访问数据库中某一连接字符串的下标,otherConnectionStringIndex为-1时，使用默认连接字符串。连接字符串在程序运行时，动态生成的：web.config中配置的数据库连接字符串。</param>
		/// <returns>符合条件的_CLaboratoryreport记录</returns>
		public EntityList<CLaboratoryreportData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 获取所有的_CLaboratoryreport记录。
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		EntityList list = businessFacade.Get(whereClause);
		/// </remarks>
		/// <returns>符合条件的_CLaboratoryreport记录</returns>
		public EntityList<CLaboratoryreportData> Get(string whereClause, string orderBy, string sqlText)
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.Get(whereClause, orderBy, sqlText);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 获取所有的_CLaboratoryreport记录。
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		EntityList list = businessFacade.Get(whereClause);
		/// </remarks>
		/// <param name="otherConnectionStringIndex">使用某个连接字符串访问数据库中某一连接字符串的下标,otherConnectionStringIndex为-1时，使用默认连接字符串。连接字符串在程序运行时，动态生成的：web.config中配置的数据库连接字符串。</param>
		/// <returns>符合条件的_CLaboratoryreport记录</returns>
		public EntityList<CLaboratoryreportData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
		
		#region GetByPrimaryKey
		/// <summary>
		/// 获取满足条件的_CLaboratoryreport记录。
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		EntityList list = businessFacade.GetByPrimaryKey(id);
		/// </remarks>
		/// <param name="id">_CLaboratoryreport 主键字段</param>
		/// <returns>_CLaboratoryreport记录</returns>
		public CLaboratoryreportData GetByPrimaryKey(string id)
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.GetByPrimaryKey(id);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 获取满足条件的_CLaboratoryreport记录。
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		EntityList list = businessFacade.GetByPrimaryKey(id);
		/// </remarks>
		/// <param name="otherConnectionStringIndex">使用某个连接字符串访问数据库中某一连接字符串的下标,otherConnectionStringIndex为-1时，使用默认连接字符串。连接字符串在程序运行时，动态生成的：web.config中配置的数据库连接字符串。</param>
		/// <param name="id">_CLaboratoryreport 主键字段</param>
		/// <returns>_CLaboratoryreport记录</returns>
		public CLaboratoryreportData GetByPrimaryKey(string id, int? otherConnectionStringIndex)
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.GetByPrimaryKey(id, otherConnectionStringIndex);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 获取满足条件的_CLaboratoryreport记录。
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		EntityList list = businessFacade.GetByPrimaryKey(id);
		/// </remarks>
		/// <returns>_CLaboratoryreport记录</returns>
		public CLaboratoryreportData GetByPrimaryKey(string id, string sqlText)
		{
			// Both (string, string) and (string, int?) overloads exist; a null literal as the
			// second argument will not compile without a cast.
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.GetByPrimaryKey(id, sqlText);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// 获取满足条件的_CLaboratoryreport记录。
		/// </summary>
		/// <remarks>
		/// eg:
		///		CLaboratoryreportFacade businessFacade = new CLaboratoryreportFacade();
		///		EntityList list = businessFacade.GetByPrimaryKey(id);
		/// </remarks>
		/// <param name="otherConnectionStringIndex">使用某个连接字符串访问数据库中某一连接字符串的下标,otherConnectionStringIndex为-1时，使用默认连接字符串。连接字符串在程序运行时，动态生成的：web.config中配置的数据库连接字符串。</param>
		/// <returns>_CLaboratoryreport记录</returns>
		public CLaboratoryreportData GetByPrimaryKey(string id, string sqlText, int? otherConnectionStringIndex)
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.GetByPrimaryKey(id, sqlText, otherConnectionStringIndex);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion
		#region 自定义

		#region dataset
		/// <summary>
		/// Returns a DataSet, unlike the generated entity methods above; state is an int filter
		/// forwarded without checking.
		/// </summary>
		public DataSet GetByDiagnoseid(string diagnoseid,string applyPerson,int state)
		{
			try
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.GetByDiagnoseid(diagnoseid,applyPerson,state);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		public DataSet GetByRegisterID(string RegisterID,string applyPerson,int state)
		{
			try
			{
				// This method holds the concrete CLaboratoryreportRules type rather than the
				// interface, so the call may bind to a method that the interface does not declare.
				CLaboratoryreportRules rules=new CLaboratoryreportRules();
				return rules.GetByRegisterID(RegisterID,applyPerson,state);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}

			
		}
		#endregion 

		#region entity
		public EntityList<CLaboratoryreportData> GetByLaboratoryreportno(string Laboratoryreportno)
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.GetByLaboratoryreportno(Laboratoryreportno);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		/// <summary>
		/// The one-argument overload returns entities, while the three-argument GetByRegisterID
		/// above returns a DataSet.
		/// </summary>
		public EntityList<CLaboratoryreportData> GetByRegisterID(string RegisterID)
		{
			try 
			{
				ICLaboratoryreportRules rules = new CLaboratoryreportRules();
				return rules.GetByRegisterID(RegisterID);
			}
			catch (Exception ex) 
			{
				throw new LogonException(ex.Message, ex);
			}
		}
		#endregion

		#endregion




	}
}
