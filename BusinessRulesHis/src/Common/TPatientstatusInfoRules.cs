using System;
using System.Data;
using Sylatro.Data;
using SystemFramework.NewCommon;
using EntityData.His.Common;
using IBusinessRules.His.Common;
using EntityDAO.His.Common;
using Sylatro.ExceptionManagement;
namespace BusinessRules.His.Common
{
	/// <summary>
	/// Each operation has an overload taking otherConnectionStringIndex. The shorter overload
	/// passes null to pick the default database. Writes go through Common, so each call is one
	/// transaction.
	/// </summary>
	public class TPatientstatusInfoRules :BusinessRulesBase, ITPatientstatusInfoRules
	{
		#region 数据更改
		/// <summary>
		/// 执行SQL
		/// </summary>
		/// <param name="func">函数</param>
		/// <param name="otherConnectionStringIndex">数据库链接字符串序号</param>
		/// <returns></returns>
		private int Common(Func<IDataAccess,TPatientstatusInfoDAO,int> func,int? otherConnectionStringIndex)
		{
			// A null index leaves the choice of database to GetDataAccessByConnectionStringIndex.
			// Open and Begin run outside the try, so their failures are not wrapped.
			var data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			SingleTransaction st = new SingleTransaction(data);
			st.Begin();
			try
			{
				TPatientstatusInfoDAO dao = new TPatientstatusInfoDAO(data);
				// The callback runs inside the transaction. Its return value is handed back only
				// after Commit succeeds. Callbacks call AcceptChange themselves, so that runs
				// before Commit does.
				int retvalue = func(data,dao);
				st.Commit();
				return retvalue;
			}
			catch (Exception ex)
			{
				// Any exception from the callback or from Commit rolls back the whole callback's
				// work and is rethrown as LogonException with the original as the inner exception.
				st.Rollback();
				throw new LogonException(ex.Message, ex);
			}
			finally
			{
				data.Close();
			}
		}
		/// <summary>
		/// 添加
		/// </summary>
		/// <param name="entity">添加的实体</param>
		public int Insert(TPatientstatusInfoData entity)
		{
			return Insert(entity,null);
		}
		/// <summary>
		/// 添加
		/// </summary>
		/// <param name="entity">添加的实体</param>
		/// <param name="otherConnectionStringIndex">数据库链接字符串序号</param>
		public int Insert(TPatientstatusInfoData entity,int? otherConnectionStringIndex)
		{
			return Common((data,dao)=>{
				// Only the single-entity Insert generates Statusid. It always overwrites the value
				// the caller set, and it pads to four characters, so "42" becomes "0042".
				string tmpStatusid = MaxSerialNo.GetMaxSerialNo(data,"T_PATIENTSTATUS_INFO");
				tmpStatusid = tmpStatusid.PadLeft(4, '0');
				entity.Statusid = tmpStatusid;
				int retValue = dao.Insert(entity);
				// Reached only if dao.Insert did not throw, so a failed insert leaves the entity
				// in its edited state.
				entity.AcceptChange();
				return retValue;
			},otherConnectionStringIndex);
		}
		/// <summary>
		/// 批量添加
		/// </summary>
		/// <param name="list">表实体列表</param>
		public void Insert(EntityList<TPatientstatusInfoData> list)
		{
			Insert(list,null);
		}
		/// <summary>
		/// 批量添加
		/// </summary>
		/// <param name="list">表实体列表</param>
		/// <param name="otherConnectionStringIndex">数据库链接字符串序号</param>
		public void Insert(EntityList<TPatientstatusInfoData> list,int? otherConnectionStringIndex)
		{
			// The batch insert does not generate Statusid, so each entity must already carry its
			// key. All inserts share one transaction, so one failure rolls back every insert in
			// the list. It always returns 1.
			Common((data,dao)=>{
				foreach (TPatientstatusInfoData entity in list)
				{
					dao.Insert(entity);
				}
				list.AcceptChange();
				return 1;
			},otherConnectionStringIndex);
		}
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="entity">实体</param>
		public int Update(TPatientstatusInfoData entity)
		{
			return Update(entity,null);
		}
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="entity">实体</param>
		/// <param name="otherConnectionStringIndex">数据库链接字符串序号</param>
		public int Update(TPatientstatusInfoData entity,int? otherConnectionStringIndex)
		{
			return Common((data,dao)=>{
				int retValue = dao.Update(entity);
				entity.AcceptChange();
				return retValue;
			},otherConnectionStringIndex);
		}
		/// <summary>
		/// 批量更新
		/// </summary>
		/// <param name="list">表实体列表</param>
		public void Update(EntityList<TPatientstatusInfoData> list)
		{
			Update(list,null);
		}
		/// <summary>
		/// 批量更新
		/// </summary>
		/// <param name="list">表实体列表</param>
		/// <param name="otherConnectionStringIndex">数据库链接字符串序号</param>
		public void Update(EntityList<TPatientstatusInfoData> list,int? otherConnectionStringIndex)
		{
			// All updates share one transaction, and one failure undoes them all. The per-row
			// results are discarded.
			Common((data,dao)=>{
				foreach (TPatientstatusInfoData entity in list)
				{
					dao.Update(entity);
				}
				list.AcceptChange();
				return 1;
			},otherConnectionStringIndex);
		}
		/// <summary>
		/// 根据主键删除一条数据
		/// </summary>
		/// <param name="statusid">statusid</param>
		public int Delete(string statusid)
		{
			return Delete(statusid,null);
		}
		/// <summary>
		/// 根据主键删除一条数据
		/// </summary>
		/// <param name="statusid">statusid</param>
		/// <param name="otherConnectionStringIndex">数据库链接字符串序号</param>
		public int Delete(string statusid,int? otherConnectionStringIndex)
		{
			return Common((data,dao)=>{
				return dao.Delete(statusid);
			},otherConnectionStringIndex);
		}
		/// <summary>
		/// 根据主键删除一条数据
		/// </summary>
		/// <param name="entity">删除条件</param>
		public int Delete(TPatientstatusInfoData entity)
		{
			// This overload always uses the default connection. A null entity throws before any
			// connection is opened.
			return Delete(entity.Statusid);
		}
		/// <summary>
		/// 根据主键删除一条数据
		/// </summary>
		/// <param name="entity">删除条件</param>
		/// <param name="otherConnectionStringIndex">数据库链接字符串序号</param>
		public int Delete(TPatientstatusInfoData entity,int? otherConnectionStringIndex)
		{
			int retValue = Delete(entity.Statusid,otherConnectionStringIndex);
			return retValue;
		}
		/// <summary>
		/// 批量删除
		/// </summary>
		/// <param name="list">表实体列表</param>
		public void Delete(EntityList<TPatientstatusInfoData> list)
		{
			Delete(list,null);
		}
		/// <summary>
		/// 批量删除
		/// </summary>
		/// <param name="list">表实体列表</param>
		/// <param name="otherConnectionStringIndex">数据库链接字符串序号</param>
		public void Delete(EntityList<TPatientstatusInfoData> list,int? otherConnectionStringIndex)
		{
			// Unlike the other batch operations, this does not call AcceptChange on the list. An
			// empty list commits a transaction that does nothing.
			Common((data,dao)=>{
				foreach (TPatientstatusInfoData entity in list)
				{
					dao.Delete(entity.Statusid);
				}
				return 1;
			},otherConnectionStringIndex);
		}
		/// <summary>
		/// 根据实体保存表，自动判断实体状态，添加，删除或修改
		/// </summary>
		/// <param name="entity">实体</param>
		public void Save(TPatientstatusInfoData entity)
		{
			Save(entity,null);
		}
		/// <summary>
		/// 根据实体保存表，自动判断实体状态，添加，删除或修改
		/// </summary>
		/// <param name="entity">实体</param>
		/// <param name="otherConnectionStringIndex">数据库链接字符串序号</param>
		public void Save(TPatientstatusInfoData entity,int? otherConnectionStringIndex)
		{
			Common((data,dao)=>{
				// The Added branch inserts with whatever Statusid the entity already holds. It
				// does not generate one the way Insert does.
				switch (entity.EditState)
				{
					case EntityState.Modified:
						dao.Update(entity);
						break;
					case EntityState.Added:
						dao.Insert(entity);
						break;
					case EntityState.Deleted:
						dao.Delete(entity.Statusid);
						break;
					default:
						// Unchanged entities return here without calling AcceptChange, and an
						// empty transaction is committed.
						return 1;
				}
				entity.AcceptChange();
				return 1;
			},otherConnectionStringIndex);
		}
		/// <summary>
		/// 批量保存列表
		/// </summary>
		/// <param name="list">表实体列表</param>
		public void Save(EntityList<TPatientstatusInfoData> list)
		{
			Save(list,null);
		}
		/// <summary>
		/// 批量保存列表
		/// </summary>
		/// <param name="list">表实体列表</param>
		/// <param name="otherConnectionStringIndex">数据库链接字符串序号</param>
		public void Save(EntityList<TPatientstatusInfoData> list,int? otherConnectionStringIndex)
		{
			Common((data,dao)=>{
				foreach (TPatientstatusInfoData entity in list)
				{
					// This switch has no default, so entities in any other state are skipped
					// silently.
					switch (entity.EditState)
					{
						case EntityState.Modified:
							dao.Update(entity);
							break;
						case EntityState.Added:
							dao.Insert(entity);
							break;
						case EntityState.Deleted:
							dao.Delete(entity.Statusid);
							break;
					}
				}
				// DeleteList is processed after the per-item pass. A null DeleteList is skipped.
				if (list.DeleteList != null)
				{
					foreach (TPatientstatusInfoData entity in list.DeleteList)
					{
						dao.Delete(entity.Statusid);
					}
				}
				// Runs only after every insert, update and delete succeeded. It resets the list
				// state once, for all entities.
				list.AcceptChange();
				return 1;
			},otherConnectionStringIndex);
		}
		#endregion
		#region 查询
		#region 无条件查询
		/// <summary>
		/// 无条件查询
		/// </summary>
		public EntityList<TPatientstatusInfoData> GetAll()
		{
			return GetAll(null);
		}
		/// <summary>
		/// 无条件查询指定链接字符串序号的数据库
		/// </summary>
		/// <param name="otherConnectionStringIndex">数据库链接字符串序号</param>
		public EntityList<TPatientstatusInfoData> GetAll(int? otherConnectionStringIndex)
		{
			return GetAll(null,null,otherConnectionStringIndex);
		}
		/// <summary>
		/// 无条件查询带上下文信息
		/// </summary>
		/// <param name="isOrderBy">
		/// 上下文信息是否是排序 
		/// 如果是true，参数context表示数据库排序语句
		/// 如果是false，参数context表示用sql语法的语句
		/// </param>
		/// <param name="context">上下文信息(排序或SQL)</param>
		public EntityList<TPatientstatusInfoData> GetAll(bool isOrderBy, string context)
		{
			// isOrderBy decides whether context is passed as orderBy or as sqlText. The other one
			// is always null.
			if (isOrderBy)
			{
				return GetAll(context, null, null);
			}
			else
			{
				return GetAll(null, context, null);
			}
		}
		/// <summary>
		/// 无条件查询带上下文信息数据库链接字符串序号
		/// </summary>
		/// <param name="isOrderBy">
		/// 上下文信息是否是排序 
		/// 如果是true，参数context表示数据库排序语句
		/// 如果是false，参数context表示用sql语法的语句
		/// </param>
		/// <param name="context">上下文信息(排序或SQL)</param>
		/// <param name="otherConnectionStringIndex">数据库链接字符串序号</param>
		public EntityList<TPatientstatusInfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			if (isOrderBy)
			{
				return GetAll(context, null, otherConnectionStringIndex);
			}
			else
			{
				return GetAll(null, context, otherConnectionStringIndex);
			}
		}
		/// <summary>
		/// 无条件查询所有字段，保留方法，不用
		/// </summary>
		/// <param name="orderBy">排序</param>
		/// <param name="sqlText">sql语句</param>
		public EntityList<TPatientstatusInfoData> GetAll(string orderBy,string sqlText)
		{
			return GetAll(orderBy, sqlText, null);
		}
		/// <summary>
		/// 无条件查询所有字段，保留方法，不用
		/// </summary>
		/// <param name="orderBy">排序</param>
		/// <param name="sqlText">sql语句</param>
		/// <param name="otherConnectionStringIndex">数据库链接字符串序号</param>
		public EntityList<TPatientstatusInfoData> GetAll(string orderBy,string sqlText,int? otherConnectionStringIndex)
		{
			// Reads open their own connection without a transaction and close it in finally.
			IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try
			{
				TPatientstatusInfoDAO dao = new TPatientstatusInfoDAO(data);
				return dao.GetAll(orderBy,sqlText);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
		#endregion
		#region 带查询条件查询
		/// <summary>
		/// 带查询条件查询
		/// </summary>
		/// <param name="whereClause">条件如：字段1 = '值1' and 字段2 = '值2' 如：字段1 like '%值1%' or 字段2 = '值2'</param>
		public EntityList<TPatientstatusInfoData> Get(string whereClause)
		{
			return Get(whereClause, null,null, null);
		}
		/// <summary>
		/// 带查询条件查询
		/// </summary>
		/// <param name="whereClause">条件如：字段1 = '值1' and 字段2 = '值2' 如：字段1 like '%值1%' or 字段2 = '值2'</param>
		/// <param name="otherConnectionStringIndex">数据库链接字符串序号</param>
		public EntityList<TPatientstatusInfoData> Get(string whereClause ,int? otherConnectionStringIndex)
		{
			return Get(whereClause, null,null, otherConnectionStringIndex);
		}
		/// <summary>
		/// 带查询条件查询带上下文信息
		/// </summary>
		/// <param name="whereClause">条件如：字段1 = '值1' and 字段2 = '值2' 如：字段1 like '%值1%' or 字段2 = '值2'</param>
		/// <param name="isOrderBy">
		/// 上下文信息是否是排序 
		/// 如果是true，参数context表示数据库排序语句
		/// 如果是false，参数context表示用sql语法的语句
		/// </param>
		/// <param name="context">上下文信息(排序或SQL)</param>
		public EntityList<TPatientstatusInfoData> Get(string whereClause, bool isOrderBy, string context)
		{
			if (isOrderBy)
			{
				return Get(whereClause, context, null, null);
			}
			else
			{
				return Get(whereClause, null, context, null);
			}
		}
		/// <summary>
		/// 带查询条件查询带上下文信息
		/// </summary>
		/// <param name="whereClause">条件如：字段1 = '值1' and 字段2 = '值2' 如：字段1 like '%值1%' or 字段2 = '值2'</param>
		/// <param name="isOrderBy">
		/// 上下文信息是否是排序 
		/// 如果是true，参数context表示数据库排序语句
		/// 如果是false，参数context表示用sql语法的语句
		/// </param>
		/// <param name="context">上下文信息(排序或SQL)</param>
		/// <param name="otherConnectionStringIndex">数据库链接字符串序号</param>
		public EntityList<TPatientstatusInfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			if (isOrderBy)
			{
				return Get(whereClause, context, null, otherConnectionStringIndex);
			}
			else
			{
				return Get(whereClause, null, context, otherConnectionStringIndex);
			}
		}
		/// <summary>
		/// 带查询条件查询
		/// </summary>
		/// <param name="whereClause">条件如：字段1 = '值1' and 字段2 = '值2' 如：字段1 like '%值1%' or 字段2 = '值2'</param>
		/// <param name="orderBy">排序</param>
		/// <param name="sqlText">sql语句</param>
		public EntityList<TPatientstatusInfoData> Get(string whereClause,string orderBy, string sqlText)
		{
			return Get(whereClause,orderBy,sqlText,null);
		}
		/// <summary>
		/// 带查询条件查询
		/// </summary>
		/// <param name="whereClause">条件如：字段1 = '值1' and 字段2 = '值2' 如：字段1 like '%值1%' or 字段2 = '值2'</param>
		/// <param name="orderBy">排序</param>
		/// <param name="sqlText">sql语句</param>
		/// <param name="otherConnectionStringIndex">数据库链接字符串序号</param>
		public EntityList<TPatientstatusInfoData> Get(string whereClause,string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try
			{
				TPatientstatusInfoDAO dao = new TPatientstatusInfoDAO(data);
				// whereClause, orderBy and sqlText are passed to the DAO as written. This method
				// does not alter or check them.
				return dao.Get(whereClause,orderBy,sqlText);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
		#endregion
		#region 主键查询
		/// <summary>
		/// 根据主键查询
		/// </summary>
		/// <param name="statusid">statusid</param>
		public TPatientstatusInfoData GetByPrimaryKey(string statusid)
		{
			return GetByPrimaryKey(statusid, null,null);
		}
		/// <summary>
		/// 根据主键查询
		/// </summary>
		/// <param name="statusid">statusid</param>
		/// <param name="otherConnectionStringIndex">数据库链接字符串序号</param>
		public TPatientstatusInfoData GetByPrimaryKey(string statusid,int? otherConnectionStringIndex)
		{
			return GetByPrimaryKey(statusid, null,otherConnectionStringIndex);
		}
		/// <summary>
		/// 根据主键查询，保留方法，不用
		/// </summary>
		/// <param name="statusid">statusid</param>
		/// <param name="sqlText">sql语句</param>
		public TPatientstatusInfoData GetByPrimaryKey(string statusid,string sqlText)
		{
			return GetByPrimaryKey(statusid, sqlText, null);
		}
		/// <summary>
		/// 根据主键查询，保留方法，不用
		/// </summary>
		/// <param name="statusid">statusid</param>
		/// <param name="sqlText">sql语句</param>
		/// <param name="otherConnectionStringIndex">数据库链接字符串序号</param>
		public TPatientstatusInfoData GetByPrimaryKey(string statusid,string sqlText,int? otherConnectionStringIndex)
		{
			IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
			data.Open();
			try
			{
				TPatientstatusInfoDAO dao = new TPatientstatusInfoDAO(data);
				return dao.GetByPrimaryKey(statusid,sqlText);
			}
			catch (Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
			finally
			{
				data.Close();
			}
		}
		#endregion
		#endregion
	}
}
