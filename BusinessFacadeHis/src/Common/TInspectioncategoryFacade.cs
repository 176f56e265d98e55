/*
 * Gives callers one entry point for inspection-category data: inserts, updates, deletes, saves,
 * list queries and key lookups on TInspectioncategoryData entities or EntityList collections. Most
 * methods create a new TInspectioncategoryRules, hold it through ITInspectioncategoryRules and
 * forward their arguments unchanged, so the facade keeps no state and calls can come in any order.
 * Operations come in pairs, one without and one with a nullable otherConnectionStringIndex, which
 * is passed on as given, null included. Failures are rethrown as LogonException with the original
 * attached; the exception is GetAllByExam, which throws a plain Exception. GetAllByExam and
 * FindAll use the concrete rules type and return DataSet.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using IBusinessRules.His.Common;
using BusinessRules.His.Common;
using EntityData.His.Common;

using Sylatro.ExceptionManagement;

namespace BusinessFacade.His.Common
{
	/// <summary>
	/// Derives from BusinessFacadeBase rather than directly from MarshalByRefObject like the
	/// sibling facades. It declares no constructor, so the compiler supplies a public parameterless
	/// one that calls the base's.
	/// </summary>
	public class TInspectioncategoryFacade:BusinessFacadeBase
	{
		#region 新增数据
		/// <summary>
		/// 根据实体插入数据，并返回影响函数
		/// </summary>
		public int Insert( TInspectioncategoryData entity)
		{
			try
			{
				// Typed as the interface, so this method relies only on ITInspectioncategoryRules
				// members. Each method builds its own instance, so changing the concrete class
				// here affects this method alone.
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				// The rules layer's int comes back unchanged; the facade neither checks nor alters
				// it, so a result of 0 reaches the caller as 0, not as an error.
				return Rules.Insert(entity);			
			}
			catch(Exception e)
			{
				// The original becomes the inner exception, so its type and stack stay reachable
				// even though callers catch a LogonException.
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 根据实体插入数据，并返回影响函数
		/// </summary>
		public int Insert( TInspectioncategoryData entity, int? otherConnectionStringIndex)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				// otherConnectionStringIndex is forwarded untouched; the facade never substitutes
				// a default for null and leaves that choice to the rules overload.
				return Rules.Insert(entity, otherConnectionStringIndex);			
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 根据实体序列插入数据
		/// </summary>
		public void Insert( SystemFramework.NewCommon.EntityList<TInspectioncategoryData> list)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				// List inserts return nothing, unlike the single-entity form, so callers learn of
				// a failure only through the exception. Whether the list is written as one unit is
				// up to the rules layer.
				Rules.Insert(list);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 根据实体序列插入数据
		/// </summary>
		public void Insert( SystemFramework.NewCommon.EntityList<TInspectioncategoryData> list, int? otherConnectionStringIndex)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				Rules.Insert(list, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion 新增数据

		#region 更新数据
		/// <summary>
		/// 根据实体更新数据，并返回影响函数
		/// </summary>
		public int Update( TInspectioncategoryData entity)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				// Same pattern as Insert: the rules result is returned as is, so a result of 0 is
				// passed on rather than turned into an error.
				return Rules.Update(entity);			
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 根据实体更新数据，并返回影响函数
		/// </summary>
		public int Update( TInspectioncategoryData entity, int? otherConnectionStringIndex)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				return Rules.Update(entity, otherConnectionStringIndex);			
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 根据实体序列更新数据
		/// </summary>
		public void Update( SystemFramework.NewCommon.EntityList<TInspectioncategoryData> list)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				Rules.Update(list);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 根据实体序列更新数据
		/// </summary>
		public void Update( SystemFramework.NewCommon.EntityList<TInspectioncategoryData> list, int? otherConnectionStringIndex)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				Rules.Update(list, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion 更新数据

		#region 删除数据
		/// <summary>
		/// 删除数据，并返回影响函数
		/// </summary>
		public int Delete(string inspectionid)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				// Deletes by the inspectionid string alone; a null or empty id is passed on
				// without any check.
				return Rules.Delete(inspectionid);			
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 删除数据，并返回影响函数
		/// </summary>
		public int Delete(string inspectionid, int? otherConnectionStringIndex)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				return Rules.Delete(inspectionid, otherConnectionStringIndex);			
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 根据实体删除数据，并返回影响函数
		/// </summary>
		public int Delete( TInspectioncategoryData entity)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				// Takes the whole entity rather than the key; the facade itself reads none of its
				// fields.
				return Rules.Delete(entity);			
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 根据实体删除数据，并返回影响函数
		/// </summary>
		public int Delete( TInspectioncategoryData entity, int? otherConnectionStringIndex)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				return Rules.Delete(entity, otherConnectionStringIndex);			
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 根据实体序列删除数据
		/// </summary>
		public void Delete(SystemFramework.NewCommon.EntityList<TInspectioncategoryData> list)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				// A null list is passed straight to the rules layer, and any exception this causes
				// comes back wrapped as LogonException.
				Rules.Delete(list);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 根据实体序列删除数据
		/// </summary>
		public void Delete(SystemFramework.NewCommon.EntityList<TInspectioncategoryData> list, int? otherConnectionStringIndex)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				Rules.Delete(list, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion 删除数据

		#region 保存数据
		/// <summary>
		/// 保存实体数据
		/// </summary>
		public void Save(TInspectioncategoryData entity)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				// Save returns nothing, so unlike Insert and Update the caller gets no count back;
				// success only means that no exception was thrown.
				Rules.Save(entity);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 保存实体数据
		/// </summary>
		public void Save(TInspectioncategoryData entity, int? otherConnectionStringIndex)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				Rules.Save(entity, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 根据实体序列保存数据
		/// </summary>
		public void Save(SystemFramework.NewCommon.EntityList<TInspectioncategoryData> list)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				Rules.Save(list);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 根据实体序列保存数据
		/// </summary>
		public void Save(SystemFramework.NewCommon.EntityList<TInspectioncategoryData> list, int? otherConnectionStringIndex)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				Rules.Save(list, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion 保存数据

		#region 特殊查询数据

		/// <summary>
		/// 数据列表
		/// </summary>
		public SystemFramework.NewCommon.EntityList<TInspectioncategoryData> GetAll()
		{			
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				// Returns the rules layer's list unchanged; the facade adds no filter, order or
				// paging.
				return Rules.GetAll();
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 数据列表
		/// </summary>
		public SystemFramework.NewCommon.EntityList<TInspectioncategoryData> GetAll(int? otherConnectionStringIndex)
		{			
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				return Rules.GetAll(otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 数据列表
		/// </summary>
		public SystemFramework.NewCommon.EntityList<TInspectioncategoryData> GetAll(bool isOrderBy, string context)
		{			
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				// isOrderBy and context go through together, and their effect is defined entirely
				// by the rules overload.
				return Rules.GetAll(isOrderBy, context);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 数据列表
		/// </summary>
		public SystemFramework.NewCommon.EntityList<TInspectioncategoryData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{			
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				return Rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 数据列表
		/// </summary>
		public SystemFramework.NewCommon.EntityList<TInspectioncategoryData> GetAll(string orderBy, string sqlText)
		{			
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				// orderBy and sqlText are handed to the rules layer as raw strings, so callers are
				// responsible for their content.
				return Rules.GetAll(orderBy, sqlText);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 数据列表
		/// </summary>
		public SystemFramework.NewCommon.EntityList<TInspectioncategoryData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{			
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				return Rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 数据列表
		/// </summary>
		public SystemFramework.NewCommon.EntityList<TInspectioncategoryData> Get(string whereClause)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				// whereClause is forwarded verbatim; the facade neither adds a keyword nor checks
				// the text.
				return Rules.Get(whereClause);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 数据列表
		/// </summary>
		public SystemFramework.NewCommon.EntityList<TInspectioncategoryData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				return Rules.Get(whereClause, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 数据列表
		/// </summary>
		public SystemFramework.NewCommon.EntityList<TInspectioncategoryData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				return Rules.Get(whereClause, isOrderBy, context);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 数据列表
		/// </summary>
		public SystemFramework.NewCommon.EntityList<TInspectioncategoryData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				return Rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 数据列表
		/// </summary>
		public SystemFramework.NewCommon.EntityList<TInspectioncategoryData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				// This is the GetAll overload taking orderBy and sqlText, plus a leading
				// whereClause. All three arguments are strings, so the compiler cannot catch a
				// swapped order.
				return Rules.Get(whereClause, orderBy, sqlText);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 数据列表
		/// </summary>
		public SystemFramework.NewCommon.EntityList<TInspectioncategoryData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				return Rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 获取单独数据
		/// </summary>
		public TInspectioncategoryData GetByPrimaryKey(string inspectionid)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				// Returns one entity for the key. Whatever the rules layer gives for a missing row
				// is passed on: a null is returned as is, and an exception is wrapped.
				return Rules.GetByPrimaryKey(inspectionid);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 获取单独数据
		/// </summary>
		public TInspectioncategoryData GetByPrimaryKey(string inspectionid, int? otherConnectionStringIndex)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				return Rules.GetByPrimaryKey(inspectionid, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 获取单独数据
		/// </summary>
		public TInspectioncategoryData GetByPrimaryKey(string inspectionid, string sqlText)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				// The second argument here is sqlText. A call such as GetByPrimaryKey(id, null)
				// matches both this overload and the int? one equally, so it will not compile
				// without a cast.
				return Rules.GetByPrimaryKey(inspectionid, sqlText);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 获取单独数据
		/// </summary>
		public TInspectioncategoryData GetByPrimaryKey(string inspectionid, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				ITInspectioncategoryRules Rules = new TInspectioncategoryRules();
				return Rules.GetByPrimaryKey(inspectionid, sqlText, otherConnectionStringIndex);
			}
			catch(Exception e)
			{
				throw new LogonException(e.Message,e);
			}
		}
		#endregion 特殊查询数据

		/// <summary>
		/// 查询检查类型下的医嘱项目
		/// </summary>
		/// <returns></returns>
		public DataSet GetAllByExam()
		{
			try
			{
				// Uses the fully qualified concrete TInspectioncategoryRules type instead of the
				// interface, and gets back a DataSet rather than an entity list.
				BusinessRules.His.Common.TInspectioncategoryRules rules = new BusinessRules.His.Common.TInspectioncategoryRules();
				return rules.GetAllByExam();
			}
			catch(Exception e)
			{
				// Rethrown as a plain Exception that carries only the message text and does not
				// attach the original as its inner exception. A caller catching LogonException
				// will not catch this one.
				throw new Exception(e.Message);
			}
		}

        /// <summary>
        /// 查询检查类型
        /// </summary>
        /// <returns>检查类型</returns>
		public DataSet FindAll()
        {
            try
            {
                BusinessRules.His.Common.TInspectioncategoryRules rules = new BusinessRules.His.Common.TInspectioncategoryRules();
                // Returns a DataSet, unlike the entity-returning GetAll, and wraps failures in
                // LogonException as the other methods do.
                return rules.FindAll();
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
	}
}
