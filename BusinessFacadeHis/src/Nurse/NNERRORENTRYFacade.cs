/*
 * Forwards insert, update, delete, save and query calls for NNerrorentryData entities to
 * NNerrorentryRules, mostly through the INNerrorentryRules interface. The entity operations come
 * in pairs: one uses the default connection, and one takes a nullable connection string index that
 * is passed on unchanged. Each method creates its own rules object, so the facade holds no state
 * and its methods can be called in any order. Entity methods turn failures into LogonException.
 * The five DataSet-returning methods near the end wrap failures in a plain Exception instead.
 */
using System;
using System.Data;

using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;

using EntityData.His.Nurse;
using IBusinessRules.His.Nurse;
using BusinessRules.His.Nurse;

namespace BusinessFacade.His.Nurse
{
	/// <summary>
	/// NNerrorentryFacade 的摘要说明。
	/// </summary>
	public class NNerrorentryFacade:BusinessFacadeBase
	{
		/// <summary>
		/// Returns whatever count the rules report for the insert. The facade does not check or
		/// adjust it, so a zero goes straight back to the caller.
		/// </summary>
		public int Insert(NNerrorentryData entity)
		{
			try
			{
				// Holding the rules object as INNerrorentryRules limits this call to members that
				// the interface declares.
				INNerrorentryRules iRules = new NNerrorentryRules();
				return iRules.Insert(entity);
			}
			catch(Exception ex)
			{
				// The catch covers both creating the rules object and the insert itself. Either
				// failure reaches the caller as a LogonException, with the original exception
				// passed as its second argument.
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  将实体实例插入对象所对应的数据库中
		/// </summary>
		/// <param name="entity">实体实例</param>
		/// <param name="otherConnectionStringIndex">连接串的索引</param>
		/// <returns>操作所影响的行数</returns>
		public int Insert(NNerrorentryData entity, int? otherConnectionStringIndex)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// A null index is forwarded as null. The rules, not the facade, decide what a null
				// or out-of-range index selects.
				return iRules.Insert(entity, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  将实体列表插入对象所对应的数据库中
		/// </summary>
		/// <param name="list">实体列表</param>
		public void Insert(EntityList<NNerrorentryData> list)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// The whole list goes to the rules in one call, and the caller gets no count back.
				// The rules decide what happens to entities already written if a later one fails.
				iRules.Insert(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  将实体列表插入对象所对应的数据库中
		/// </summary>
		/// <param name="list">实体列表</param>
		/// <param name="otherConnectionStringIndex">连接串的索引</param>
		public void Insert(EntityList<NNerrorentryData> list, int? otherConnectionStringIndex)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// Works like the list insert above but also forwards the connection index. It
				// returns nothing, so callers learn of problems only through the exception.
				iRules.Insert(list, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  更新一个实体对应的数据库记录
		/// </summary>
		/// <param name="entity">实体实例</param>
		/// <returns>操作影响的行数</returns>
		public int Update(NNerrorentryData entity)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// The returned number comes straight from the rules. The facade raises no error
				// for any value, including zero.
				return iRules.Update(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  更新一个实体对应的数据库记录
		/// </summary>
		/// <param name="entity">实体实例</param>
		/// <param name="otherConnectionStringIndex">连接串的索引</param>
		/// <returns>操作影响的行数</returns>
		public int Update(NNerrorentryData entity, int? otherConnectionStringIndex)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// Same as the single update above, except the connection index is also forwarded
				// to the rules.
				return iRules.Update(entity, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  更新一个实体列表对应的数据库记录
		/// </summary>
		/// <param name="list">实体列表</param>
		public void Update(EntityList<NNerrorentryData> list)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// List updates return no count, unlike the single-entity overload, so the result
				// does not tell callers how many rows changed.
				iRules.Update(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
        ///  更新一个实体列表对应的数据库记录
		/// </summary>
		/// <param name="list">实体列表</param>
		/// <param name="otherConnectionStringIndex">连接串的索引</param>
		public void Update(EntityList<NNerrorentryData> list, int? otherConnectionStringIndex)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
                // The list and index are forwarded unchanged, and an empty list is passed through
                // as is.
                iRules.Update(list, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  根据指定主键删除数据库表的记录
		/// </summary>
		/// <param name="errorentryid">表的主键字段</param>
		/// <returns>操作影响的行数</returns>
		public int Delete(string errorentryid)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// Deletes by key value alone. The string is passed through without a null or empty
				// check, so any handling of such keys happens in the rules.
				return iRules.Delete(errorentryid);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  根据指定主键删除数据库表的记录
		/// </summary>
		/// <param name="errorentryid">表的主键字段</param>
		/// <param name="otherConnectionStringIndex">连接串的索引</param>
		/// <returns>操作影响的行数</returns>
		public int Delete(string errorentryid, int? otherConnectionStringIndex)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				return iRules.Delete(errorentryid, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}


		/// <summary>
		///  根据指定实体类删除数据库表的记录
		/// </summary>
		/// <param name="entity">实体实例</param>
		/// <returns>操作影响的行数</returns>
		public int Delete(NNerrorentryData entity)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// Takes the whole entity instead of the key. The rules decide which of its fields
				// are used to find the row.
				return iRules.Delete(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  根据指定实体类删除数据库表的记录
		/// </summary>
		/// <param name="entity">实体实例</param>
		/// <param name="otherConnectionStringIndex">连接串的索引</param>
		/// <returns>操作影响的行数</returns>
		public int Delete(NNerrorentryData entity, int? otherConnectionStringIndex)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				return iRules.Delete(entity, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  根据指定实体类删除数据库表的记录
		/// </summary>
		/// <param name="list">实体列表</param>
		public void Delete(EntityList<NNerrorentryData> list)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// Deletes a batch in one rules call and returns no count to the caller.
				iRules.Delete(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  根据指定实体类删除数据库表的记录
		/// </summary>
		/// <param name="list">实体列表</param>
		/// <param name="otherConnectionStringIndex">连接串的索引</param>
		public void Delete(EntityList<NNerrorentryData> list, int? otherConnectionStringIndex)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				iRules.Delete(list, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  根据指定主键更新或保存实体的值
		/// </summary>
		/// <param name="entity">实体实例</param>
		public void Save(NNerrorentryData entity)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// Save returns nothing, so unlike Insert and Update the caller gets no
				// affected-row count. Only an exception signals failure.
				iRules.Save(entity);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  根据指定主键更新或保存实体的值
		/// </summary>
		/// <param name="entity">实体实例</param>
		/// <param name="otherConnectionStringIndex">连接串的索引</param>
		public void Save(NNerrorentryData entity, int? otherConnectionStringIndex)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// The connection index goes to the rules together with the entity, and the facade
				// does not check it.
				iRules.Save(entity, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  根据指定主键更新或保存实体的值
		/// </summary>
		/// <param name="list">实体列表</param>
		public void Save(EntityList<NNerrorentryData> list)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// The list is saved in one rules call, and the rules choose whether each entity is
				// inserted or updated.
				iRules.Save(list);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  根据指定主键更新或保存实体的值
		/// </summary>
		/// <param name="list">实体列表</param>
		/// <param name="otherConnectionStringIndex">连接串的索引</param>
		public void Save(EntityList<NNerrorentryData> list, int? otherConnectionStringIndex)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				iRules.Save(list, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  根据传入的SQL语句返回数据集datatable
		/// </summary>
		public DataSet GetDataFill(string codeno)
		{
			try
			{
				// The DataSet queries use the concrete NNerrorentryRules type rather than the
				// interface, and codeno is passed straight through.
				NNerrorentryRules iRules = new NNerrorentryRules();
				return iRules.GetDataFill(codeno);
			}
			catch(Exception ex)
			{
				// Failures here become a plain System.Exception with the original as its
				// InnerException. A caller that catches only LogonException will not catch errors
				// from this group of methods.
				throw new Exception(ex.Message,ex);
			}
		}
        /// <summary>
        ///  根据传入的SQL语句返回数据集datatable
        /// </summary>
        public DataSet GetID(string codeno)
        {
            try
            {
                NNerrorentryRules iRules = new NNerrorentryRules();
                // Like GetDataFill, this returns the rules' DataSet for codeno without any extra
                // filtering here.
                return iRules.GetID(codeno);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

        /// <summary>
        ///  根据传入的SQL语句返回数据集datatable
        /// </summary>
        public DataSet GetUserID(string userid)
        {
            try
            {
                NNerrorentryRules iRules = new NNerrorentryRules();
                // The user id is forwarded unchanged, and any handling of null or empty values is
                // left to the rules.
                return iRules.GetUserID(userid);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
        }

		/// <summary>
		///  根据传入的SQL语句返回数据集datatable
		/// </summary>
		public DataSet GetFill(string SysID)
		{
			try
			{
				NNerrorentryRules iRules = new NNerrorentryRules();
				// SysID is forwarded unchanged, and the DataSet the rules return goes straight
				// back to the caller.
				return iRules.GetFill(SysID);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
		}
			/// <summary>
		///  根据传入的SQL语句返回数据集datatable
		/// </summary>
		public DataSet GetData()
		{
			try
			{
				NNerrorentryRules iRules = new NNerrorentryRules();
				// Takes no argument, so the rules alone decide which rows come back.
				return iRules.GetData();
			}
			catch(Exception ex)
			{
				throw new Exception(ex.Message,ex);
			}
		}
		/// <summary>
		///  根据传入的SQL语句返回实体列表
		/// </summary>
		public EntityList<NNerrorentryData> GetAll()
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// Returns an EntityList of NNerrorentryData rather than a DataSet, and failures
				// again come back as LogonException.
				return iRules.GetAll();
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  根据传入的SQL语句返回实体列表
		/// </summary>
		public EntityList<NNerrorentryData> GetAll(int? otherConnectionStringIndex)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// The connection index is the only argument, so this reads the same rows as
				// GetAll() but through whatever connection the rules pick for it.
				return iRules.GetAll(otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  通过排序规则组装的SQL语句查询对应数据库表的所有记录
		/// </summary>
        public EntityList<NNerrorentryData> GetAll(bool isOrderBy, string context)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// isOrderBy and context go to the rules as a pair. The rules decide how context is
				// used when isOrderBy is false.
				return iRules.GetAll(isOrderBy, context);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  通过排序规则组装的SQL语句查询对应数据库表的所记录
		/// </summary>
		public EntityList<NNerrorentryData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// Same pair as above, with the connection index added as a third argument.
				return iRules.GetAll(isOrderBy, context, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  通过排序规则组装的SQL语句查询对应数据库表的所记录
		/// </summary>
		public EntityList<NNerrorentryData> GetAll(string orderBy, string sqlText)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// orderBy and sqlText are raw strings forwarded unchanged. The facade does not
				// inspect or combine them.
				return iRules.GetAll(orderBy, sqlText);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  根据传入的SQL语句查询对应数据库表的所记录
		/// </summary>
		public EntityList<NNerrorentryData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// Adds the connection index to the orderBy and sqlText overload and changes
				// nothing else.
				return iRules.GetAll(orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  通过查询条件组装的SQL语句查询对应数据库表的所记录
		/// </summary>
		public EntityList<NNerrorentryData> Get(string whereClause)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// The where clause text is forwarded unchanged, and the facade adds no checks of
				// its own.
				return iRules.Get(whereClause);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  通过查询条件组装的SQL语句查询对应数据库表的所记录
		/// </summary>
		public EntityList<NNerrorentryData> Get(string whereClause, int? otherConnectionStringIndex)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// Same filter as above, run with the connection index forwarded to the rules.
				return iRules.Get(whereClause, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  通过查询条件和排序规则组装的SQL语句查询对应数据库表的所记录
		/// </summary>
        public EntityList<NNerrorentryData> Get(string whereClause, bool isOrderBy, string context)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// Combines the where clause with the isOrderBy and context pair used by GetAll.
				// All three values go to the rules untouched.
				return iRules.Get(whereClause, isOrderBy, context);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  通过查询条件和排序规则组装的SQL语句查询对应数据库表
        ///  返回满足条件的记录
		/// </summary>
		public EntityList<NNerrorentryData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// The fullest form of the isOrderBy query, adding the connection index to the
				// filter and ordering arguments.
				return iRules.Get(whereClause, isOrderBy, context, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  通过查询条件和排序规则组装的SQL语句查询对应数据库表
        ///  返回满足条件的记录
		/// </summary>
		public EntityList<NNerrorentryData> Get(string whereClause, string orderBy, string sqlText)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// Takes filter, order and SQL text together, matching GetAll(string, string) plus
				// a where clause.
				return iRules.Get(whereClause, orderBy, sqlText);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  根据传入的SQL语句查询对应数据库表返回满足条件的记录
		/// </summary>
		public EntityList<NNerrorentryData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// Same as the three-string Get above, with the connection index forwarded as the
				// last argument.
				return iRules.Get(whereClause, orderBy, sqlText, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  通过主键组装的查询语句查询对应数据库表返回一个实体实例
		/// </summary>
		public NNerrorentryData GetByPrimaryKey(string errorentryid)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// Returns a single entity for the key. The rules decide what comes back when no
				// row matches.
				return iRules.GetByPrimaryKey(errorentryid);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  通过主键组装的查询语句查询对应数据库表返回一个实体实例
		/// </summary>
		public NNerrorentryData GetByPrimaryKey(string errorentryid, int? otherConnectionStringIndex)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// Looks up one entity by key through the connection that the rules pick for the
				// forwarded index.
				return iRules.GetByPrimaryKey(errorentryid, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  根据传入的SQL语句查询对应数据库表返回一个实体实例
		/// </summary>
		public NNerrorentryData GetByPrimaryKey(string errorentryid, string sqlText)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// Passes SQL text along with the key, and the rules decide how the two are
				// combined for the lookup.
				return iRules.GetByPrimaryKey(errorentryid, sqlText);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}

		/// <summary>
		///  根据传入的SQL语句查询对应数据库表返回一个实体实例
		/// </summary>
		public NNerrorentryData GetByPrimaryKey(string errorentryid, string sqlText, int? otherConnectionStringIndex)
		{
			try
			{
				INNerrorentryRules iRules = new NNerrorentryRules();
				// The fullest lookup overload, sending the key, SQL text and connection index to
				// the rules in one call.
				return iRules.GetByPrimaryKey(errorentryid, sqlText, otherConnectionStringIndex);
			}
			catch(Exception ex)
			{
				throw new LogonException(ex.Message,ex);
			}
		}
	}
}
