/*
 * Exposes create, read, update, delete and save operations on TPatientstatusRecordData entities by
 * forwarding each call, with its arguments unchanged, to a TPatientstatusRecordRules instance.
 * Every method builds a fresh rules object inside its own try block, so the facade keeps no
 * fields, shares no state between calls and needs no call order. Most operations come in pairs,
 * one of which takes an extra nullable otherConnectionStringIndex that is passed straight through
 * for the rules layer to interpret. Any exception, including one thrown while constructing the
 * rules object, is caught and rethrown as LogonException with the original message and the caught
 * exception as its inner exception.
 */
using System;
using SystemFramework.NewCommon;
using IBusinessRules.His.Common;
using BusinessRules.His.Common;
namespace BusinessFacade.His.Common
{
	/// <summary>
	/// Derives from BusinessFacadeBase but calls none of its members; all work is delegated to a
	/// rules object per call.
	/// </summary>
	public class TPatientstatusRecordFacade :BusinessFacadeBase
	{
        
		/// <summary>
		 // 插入一个实体
		/// </summary>
		public int Insert (EntityData.His.Common.TPatientstatusRecordData entity)
		{
			// The rules object is typed through ITPatientstatusRecordRules, so only that
			// interface's members are reachable here; the int result is returned exactly as the
			// rules layer produced it.
			try
			{
				  ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.Insert(entity);
			}
			catch (Exception e)
			{
				// Because the catch takes Exception, a caller that wants to react to a specific
				// data-layer error must inspect the InnerException of the LogonException rather
				// than its own type.
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		 // 插入一个实体
		/// </summary>
		public int Insert (EntityData.His.Common.TPatientstatusRecordData entity , int? otherConnectionStringIndex)
		{
			// Same as the overload above, except that otherConnectionStringIndex, which may be
			// null, is forwarded as is; the facade neither validates the index nor picks a
			// default.
			try
			{
				  ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.Insert(entity, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 向数据库插入多条一个表实体的记录
		/// </summary>
		public void Insert (EntityList<EntityData.His.Common.TPatientstatusRecordData> list)
		{
			// The whole list goes to the rules layer in one call; how an empty or null list is
			// handled is decided there, not here.
			try
			{
				  ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                rules.Insert(list);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 向数据库插入多条一个表实体的记录
		/// </summary>
		public void Insert (EntityList<EntityData.His.Common.TPatientstatusRecordData> list , int? otherConnectionStringIndex)
		{
			// List insert with the connection index forwarded untouched.
			try
			{
				  ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                rules.Insert(list, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}			
		/// <summary>
		 // 更新一个实体
		/// </summary>
		public int Update(EntityData.His.Common.TPatientstatusRecordData entity)
		{
			// Returns the rules layer's int unchanged; the facade adds no existence check before
			// the update.
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.Update(entity);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		 // 更新一个实体
		/// </summary>
		public int Update(EntityData.His.Common.TPatientstatusRecordData entity , int? otherConnectionStringIndex)
		{
			// Connection-specific variant of the single-entity update, with the index passed
			// straight through.
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.Update(entity, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		 // 更新一个集合
		/// </summary>
		public void Update (EntityList<EntityData.His.Common.TPatientstatusRecordData> list)
		{
			// Batch update in a single rules call; a failure partway through surfaces to the
			// caller as one LogonException.
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
				rules.Update(list);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		 // 更新一个集合
		/// </summary>
		public void Update (EntityList<EntityData.His.Common.TPatientstatusRecordData> list , int? otherConnectionStringIndex)
		{
			// List update with the connection index forwarded untouched.
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
				rules.Update(list, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 根据主键删除记录
		/// </summary>
		public int Delete ( string statusid)
		{
			// Deletes by the string key statusid; an empty or null key is passed on without any
			// check here.
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.Delete(statusid);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 根据主键删除记录
		/// </summary>
		public int Delete ( string statusid , int? otherConnectionStringIndex)
		{
			// Key-based delete with the connection index forwarded as given.
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.Delete(statusid, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// Deletes by entity rather than by key; which entity fields identify the record is left to
		/// the rules layer.
		/// </summary>
		public int Delete(EntityData.His.Common.TPatientstatusRecordData entity)
		{
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.Delete(entity);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 删除一个实体
		/// </summary>
		public int Delete(EntityData.His.Common.TPatientstatusRecordData entity, int? otherConnectionStringIndex)
		{
			// Entity-based delete with the connection index forwarded as given.
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.Delete(entity, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// List delete has no return value, so callers get no count back and learn of a failure
		/// only from a thrown LogonException.
		/// </summary>
		public void Delete (EntityList<EntityData.His.Common.TPatientstatusRecordData> list)
		{
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
				rules.Delete(list);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// Connection-specific list delete; the index is forwarded unchanged.
		/// </summary>
		public void Delete(EntityList<EntityData.His.Common.TPatientstatusRecordData> list, int? otherConnectionStringIndex)
		{
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
				rules.Delete(list, otherConnectionStringIndex );
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}			
		/// <summary>
		/// 保存一个实体，如果存在这个实体，就更新；不存在，则插入
		/// </summary>
		public void Save (EntityData.His.Common.TPatientstatusRecordData entity)
		{
			// The insert-or-update choice is made inside the rules layer; the facade only relays
			// the entity and returns nothing.
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
				rules.Save(entity);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 保存一个实体，如果存在这个实体，就更新；不存在，则插入
		/// </summary>
		public void Save (EntityData.His.Common.TPatientstatusRecordData entity , int? otherConnectionStringIndex)
		{
			// Same save with an explicit connection index, passed through untouched.
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
				rules.Save(entity, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

		/// <summary>
		/// 保存多个实体集合，如果每一个实体存在，就更新；不存在，则插入
		/// </summary>
		public void Save (EntityList<EntityData.His.Common.TPatientstatusRecordData> list)
		{
			// List save runs as one rules call, and no per-item result is returned to the caller.
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
				rules.Save(list);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 保存多个实体集合，如果每一个实体存在，就更新；不存在，则插入
		/// </summary>
		public void Save (EntityList<EntityData.His.Common.TPatientstatusRecordData> list , int? otherConnectionStringIndex)
		{
			// List save with the connection index forwarded as given.
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
				rules.Save(list, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}			
		/// <summary>
		/// 获取所有列表，以实体集合返回
		/// </summary>
		public EntityList<EntityData.His.Common.TPatientstatusRecordData> GetAll ()
		{
			// Returns whatever list the rules layer builds, with no filtering or copying here.
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.GetAll();
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 获取所有列表，以实体集合返回
		/// </summary>
		public EntityList<EntityData.His.Common.TPatientstatusRecordData> GetAll (int? otherConnectionStringIndex)
		{
			// Same full read with the connection index forwarded unchanged.
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.GetAll(otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 获取所有，以实体集合返回
		/// </summary>
		/// <param name="isOrderBy">存储过程是否需要排序，true:需要，false:不需要</param>
		/// <param name="context">排序的规则，可变化的存储过程名称</param>
		/// <returns></returns>
		public EntityList<EntityData.His.Common.TPatientstatusRecordData> GetAll (bool isOrderBy, string context)
		{
			// isOrderBy and context are passed through together; the facade does not check that
			// context is set when isOrderBy is true.
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.GetAll(isOrderBy, context);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 获取所有，以实体集合返回
		/// </summary>
		/// <param name="isOrderBy">存储过程是否需要排序，true:需要，false:不需要</param>
		/// <param name="context">排序的规则，可变化的存储过程名称</param>
		/// <returns></returns>
		public EntityList<EntityData.His.Common.TPatientstatusRecordData> GetAll (bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			// Ordered full read with the connection index appended as the last argument.
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 根据传入的查询条件获取所有数据库记录
		/// </summary>
		public EntityList<EntityData.His.Common.TPatientstatusRecordData> GetAll (string orderBy, string sqlText)
		{
			// orderBy and sqlText are forwarded verbatim; the facade builds no SQL of its own.
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.GetAll(orderBy, sqlText);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 根据传入的查询条件获取所有数据库记录
		/// </summary>
		public EntityList<EntityData.His.Common.TPatientstatusRecordData> GetAll (string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			// Same as above, with the connection index appended.
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 获取条件查询列表，以实体Model返回
		/// </summary>
		public EntityList<EntityData.His.Common.TPatientstatusRecordData> Get (string whereClause)
		{
			// whereClause is forwarded as given; the facade builds no SQL and adds no filtering of
			// its own.
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.Get(whereClause);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 获取条件查询列表，以实体Model返回
		/// </summary>
		public EntityList<EntityData.His.Common.TPatientstatusRecordData> Get (string whereClause , int? otherConnectionStringIndex)
		{
			// Filtered read with the connection index forwarded unchanged.
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.Get(whereClause, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 获取条件查询列表，以实体Model返回
		/// </summary>
		public EntityList<EntityData.His.Common.TPatientstatusRecordData> Get (string whereClause, bool isOrderBy,string context)
		{
			// Combines the filter with the same isOrderBy and context pair that GetAll accepts.
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.Get(whereClause, isOrderBy, context);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 获取条件查询列表，以实体Model返回
		/// </summary>
		public EntityList<EntityData.His.Common.TPatientstatusRecordData> Get (string whereClause, bool isOrderBy,string context , int? otherConnectionStringIndex)
		{
			// Filtered and ordered read with the connection index appended last.
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 根据传入的查询条件获取数据库记录
		/// </summary>
		public EntityList<EntityData.His.Common.TPatientstatusRecordData> Get (string whereClause, string orderBy, string sqlText)
		{
			// Passes the filter plus the orderBy and sqlText strings in the same order they are
			// received.
			try 
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.Get(whereClause, orderBy, sqlText);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 根据传入的查询条件获取数据库记录
		/// </summary>
		public EntityList<EntityData.His.Common.TPatientstatusRecordData> Get (string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			// Same as above, with the connection index appended.
			try 
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 获取单个实体的方法
		/// </summary>
		/// <returns></returns>
		public EntityData.His.Common.TPatientstatusRecordData GetByPrimaryKey (string statusid)
		{
			// Single-record lookup by statusid; whatever the rules layer returns when nothing
			// matches is passed back unchanged.
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.GetByPrimaryKey(statusid);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
		/// <summary>
		/// 获取单个实体的方法
		/// </summary>
		/// <returns></returns>
		public EntityData.His.Common.TPatientstatusRecordData GetByPrimaryKey (string statusid, int? otherConnectionStringIndex)
		{
			// Key lookup with the connection index forwarded as given.
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.GetByPrimaryKey(statusid, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
			}
		} 

		/// <summary>
		/// 根据传入的查询条件获取单个数据库记录实体
		/// </summary>
		public EntityData.His.Common.TPatientstatusRecordData GetByPrimaryKey (string INHOSID,string sqlText)
		{
			// The first argument, named INHOSID here, is forwarded in the same position that the
			// connection-specific overload below names statusid.
			try
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.GetByPrimaryKey(INHOSID, sqlText);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}				
		/// <summary>
		/// 根据传入的查询条件获取数据库记录
		/// </summary>
		public EntityData.His.Common.TPatientstatusRecordData GetByPrimaryKey (string statusid,string sqlText, int? otherConnectionStringIndex)
		{
			// Lookup with key and sqlText, plus the connection index passed through unchanged.
			try 
			{
				 ITPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.GetByPrimaryKey(statusid, sqlText, otherConnectionStringIndex);
			}
			catch (Exception e)
			{
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}

        /// <summary>
        /// 根据ID，时间获取病人不同状态的最后一条记录，以实体Model返回
        /// </summary>
        public EntityList<EntityData.His.Common.TPatientstatusRecordData> GetListByPrimaryKey(string INHOSID, string INHOSTIMES)
        {
            // Unlike most methods here, this one holds the concrete TPatientstatusRecordRules type
            // and passes a literal null as the third argument, so callers cannot choose a
            // connection; INHOSID and INHOSTIMES are strings forwarded as given.
            try
            {
                TPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.GetListByPrimaryKey(INHOSID, INHOSTIMES, null);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
        }
        /// <summary>
		/// 根据传入的查询条件获取单个数据库记录实体
		/// </summary>
		public EntityData.His.Common.TPatientstatusRecordData GetByPrimaryKeySTATUSCONTENT (string INHOSID,string STATUSCONTENT,string OPERATORTIME)
		{
			// Also uses the concrete rules type with a trailing null argument; OPERATORTIME is a
			// string forwarded as given, so its format is not checked here.
			try
			{
				 TPatientstatusRecordRules rules = new TPatientstatusRecordRules();
                return rules.GetByPrimaryKeySTATUSCONTENT(INHOSID, STATUSCONTENT, OPERATORTIME, null);
			}
			catch (Exception e)
			{
				// Wrapped like every other method: the caller receives LogonException, with the
				// original exception available as its inner exception.
				throw new Sylatro.ExceptionManagement.LogonException(e.Message,e);
			}
		}
	}
}
