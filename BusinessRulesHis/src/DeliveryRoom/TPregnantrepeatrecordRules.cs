/*
 * Exposes create, update, delete, save and query operations for a record table keyed by a string
 * diagnoseid and an Int32 repeaterid, and hands each one on to a TPregnantrepeatrecordDAO. Every
 * write, and the Const lookup, runs through Common: it opens the connection chosen by the optional
 * index, begins a SingleTransaction, runs a delegate against a fresh DAO, and commits or rolls
 * back. Read methods open a connection with no transaction, call the DAO, and close it. Overloads
 * that take no connection index pass null into the full overload, and any failure reaches callers
 * as a LogonException that wraps the original exception.
 */
using System;
using IBusinessRules.His.DeliveryRoom;
using Sylatro.Data;
using Base = SystemFramework.NewCommon;
using DbAccess = SystemFramework.NewCommon;
using DAO = EntityDAO.His.DeliveryRoom;
using Data = EntityData.His.DeliveryRoom;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.DeliveryRoom
{
    /// <summary>
    /// 此代码由代码生成工具生成，手工不可修改。
    /// 实现了业务层服务的通用功能
    /// </summary>
    public partial class TPregnantrepeatrecordRules : Base.BusinessRulesBase, ITPregnantrepeatrecordRules
    {
        #region 公共方法
        /// <summary>
        /// Runs func inside one transaction on one connection and returns whatever func returns.
        /// Every delegate passed in from this class uses only the dao argument and ignores data.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, DAO.TPregnantrepeatrecordDAO, int> func)
        {
            // The connection is chosen from the index; the overloads that take no index pass null
            // here.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            // The transaction is begun on the same IDataAccess that the DAO is built on, so all
            // DAO calls made by func share this connection.
            SingleTransaction ts = new SingleTransaction(data);
            ts.Begin();
            try
            {
                DAO.TPregnantrepeatrecordDAO dao = new DAO.TPregnantrepeatrecordDAO(data);
                int result = func(data, dao);
                // Commit is reached only if func returns normally. Entity AcceptChange calls
                // inside func therefore run before this commit.
                ts.Commit();
                return result;
            }
            catch (Exception ax)
            {
                // Any exception, whether from the DAO, from AcceptChange or from Commit, rolls the
                // transaction back. It is then rethrown as LogonException, keeping the original
                // message and the original exception as the inner one.
                ts.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ax.Message, ax);
            }
            finally
            {
                // Closes the connection on both the commit path and the rollback path, after the
                // transaction has ended.
                data.Close();
            }
        }
        #endregion

        /// <summary>
        ///添加实体 
        /// </summary>
        public int Insert(Data.TPregnantrepeatrecordData entity)
        {
            return Insert(entity, null);
        }

        /// <summary>
        ///添加实体
        /// </summary>
        public int Insert(Data.TPregnantrepeatrecordData entity, int? otherConnectionStringIndex)
        {
            // Returns the DAO's insert result unchanged. The entity's AcceptChange runs only after
            // dao.Insert returns without throwing.
            return Common(otherConnectionStringIndex, delegate(IDataAccess data, DAO.TPregnantrepeatrecordDAO dao)
                {
                    int result = dao.Insert(entity);
                    entity.AcceptChange();
                    return result;
                }
            );
        }

        /// <summary>
        ///添加实体列表 
        /// </summary>
        public void Insert(Base.EntityList<Data.TPregnantrepeatrecordData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        ///添加实体列表
        /// </summary>
        public void Insert(Base.EntityList<Data.TPregnantrepeatrecordData> list, int? otherConnectionStringIndex)
        {
            // All entities are inserted in one transaction, so one failed insert rolls back every
            // row in the batch. In that case list.AcceptChange is never reached. For an empty
            // list, no insert runs, but AcceptChange is still called and an empty transaction
            // commits. The returned 1 only satisfies Common's signature and is dropped.
            Common(otherConnectionStringIndex, delegate(IDataAccess data, DAO.TPregnantrepeatrecordDAO dao)
            {
                foreach (var entity in list)
                {
                    dao.Insert(entity);
                }
                list.AcceptChange();
                return 1;
            }
            );
        }

        /// <summary>
        ///更新实体 
        /// </summary>
        public int Update(Data.TPregnantrepeatrecordData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        ///更新实体 
        /// </summary>
        public int Update(Data.TPregnantrepeatrecordData entity, int? otherConnectionStringIndex)
        {
            // Same pattern as the single Insert: the DAO's update result is passed back, and
            // AcceptChange runs only after a successful update.
            return Common(otherConnectionStringIndex, delegate(IDataAccess data, DAO.TPregnantrepeatrecordDAO dao)
                {
                    int result = dao.Update(entity);
                    entity.AcceptChange();
                    return result;
                }
            );
        }

        /// <summary>
        ///更新实体列表
        /// </summary>
        public void Update(Base.EntityList<Data.TPregnantrepeatrecordData> list)
        {
            Update(list, null);
        }

        /// <summary>
        ///更新实体列表 
        /// </summary>
        public void Update(Base.EntityList<Data.TPregnantrepeatrecordData> list, int? otherConnectionStringIndex)
        {
            // Each entity is updated in list order within one transaction, and list.AcceptChange
            // runs only if every update succeeds.
            Common(otherConnectionStringIndex, delegate(IDataAccess data, DAO.TPregnantrepeatrecordDAO dao)
            {
                foreach (var entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }

        //EntityRulesTemplate.txt中手工代码标记处

	/// <summary>
	///打印类型修改
	/// </summary>
	public int UpdatePrintType(string Diagnoseid, Int32 Repeaterid)
	{           
		return UpdatePrintType(Diagnoseid, Repeaterid, null);
	}

	/// <summary>
	///打印类型修改
	/// </summary>
	public int UpdatePrintType(string Diagnoseid, Int32 Repeaterid, int? otherConnectionStringIndex)
	{
		// Changes rows by the two key values alone, with no entity involved, so nothing calls
		// AcceptChange. The DAO's return value is passed through.
		return Common(otherConnectionStringIndex, delegate(IDataAccess data, DAO.TPregnantrepeatrecordDAO dao)
		{
			return dao.UpdatePrintType(Diagnoseid, Repeaterid);
		}
		);
	}



	/// <summary>
	///根据主键删除 
	/// </summary>
	public int Delete(string diagnoseid, Int32 repeaterid)
	{
		return Delete(diagnoseid, repeaterid, null);
	}

	/// <summary>
	///根据主键删除 
	/// </summary>
	public int Delete(string diagnoseid, Int32 repeaterid, int? otherConnectionStringIndex)
	{
		// Deletes by composite key inside its own transaction and returns the DAO result.
		return Common(otherConnectionStringIndex, delegate(IDataAccess data, DAO.TPregnantrepeatrecordDAO dao)
		{
			return dao.Delete(diagnoseid, repeaterid);
		}
		);
	}


        /// <summary>
        ///从实体中获取主键值并删除 
        /// </summary>
        public int Delete(Data.TPregnantrepeatrecordData entity)
        {
            // Only the entity's two key fields reach the DAO. The call goes to the two-argument
            // Delete, which uses a null connection index, and the entity's edit state is left
            // unchanged.
            return Delete(entity.Diagnoseid, entity.Repeaterid);
        }

        /// <summary>
        ///从实体中获取主键值并删除
        /// </summary>
        public int Delete(Data.TPregnantrepeatrecordData entity, int? otherConnectionStringIndex)
        {
            // Same as above, but the caller's connection index is passed through.
            int result = Delete(entity.Diagnoseid, entity.Repeaterid, otherConnectionStringIndex);
            //由主键删除后，因已经明确知道entity是每个字段都是最新的，可以不用调用AcceptChange()
            return result;
        }

        /// <summary>
        ///列表中的实体执行删除操作
        /// </summary>
        public void Delete(Base.EntityList<Data.TPregnantrepeatrecordData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        ///列表中的实体执行删除操作
        /// </summary>
        public void Delete(Base.EntityList<Data.TPregnantrepeatrecordData> list, int? otherConnectionStringIndex)
        {
            // Deletes each entity by its key in one transaction, so one failure undoes them all.
            // Unlike list Insert and list Update, this never calls AcceptChange on the list.
            Common(otherConnectionStringIndex, delegate(IDataAccess data, DAO.TPregnantrepeatrecordDAO dao)
            {
                foreach (var entity in list)
                {
                    dao.Delete(entity.Diagnoseid, entity.Repeaterid);
                }
                return 1;
            }
            );
        }



        /// <summary>
        ///姬胎常数
        /// </summary>
        public int Const(string diagnoseID)
        {
            return Const(diagnoseID, null);
        }

        /// <summary>
        ///姬胎常数
        /// </summary>
        public int Const(string diagnoseID, int? otherConnectionStringIndex)
        {
            // Runs inside a transaction like the writes, and returns the DAO's Const result for
            // the given diagnoseID unchanged.
            return Common(otherConnectionStringIndex, delegate(IDataAccess data, DAO.TPregnantrepeatrecordDAO dao)
                {
                        return dao.Const(diagnoseID);
                });
        }


        /// <summary>
        ///保存实体，根据EditState状态，判定调用Insert,Update还是Delete。
        /// </summary>
        public void Save(Data.TPregnantrepeatrecordData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        ///保存实体，根据EditState状态，判定调用Insert,Update还是Delete。
        /// </summary>
        public void Save(Data.TPregnantrepeatrecordData entity, int? otherConnectionStringIndex)
        {
            // Chooses the DAO call from EditState. For example, a Modified entity goes to
            // dao.Update, then AcceptChange, then commit. Added goes to Insert, and Deleted goes
            // to a delete by key.
            Common(otherConnectionStringIndex, delegate(IDataAccess data, DAO.TPregnantrepeatrecordDAO dao)
            {
                switch (entity.EditState)
                {
                    case Base.EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case Base.EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case Base.EntityState.Deleted:
                        dao.Delete(entity.Diagnoseid, entity.Repeaterid);
                        break;
                    default:
                        // Any other state returns before AcceptChange, so the entity is left as it
                        // was and an empty transaction commits.
                        return 1;
                }
                entity.AcceptChange();
                return 1;
            });


        }

        /// <summary>
        ///保存列表中的实体，根据EditState状态，判定调用Insert,Update还是Delete。
        /// </summary>
        public void Save(Base.EntityList<Data.TPregnantrepeatrecordData> list)
        {
            Save(list, null);
        }

        /// <summary>
        ///保存列表中的实体，根据EditState状态，判定调用Insert,Update还是Delete。
        /// </summary>
        public void Save(Base.EntityList<Data.TPregnantrepeatrecordData> list, int? otherConnectionStringIndex)
        {
            // Handles the whole list in one transaction. Added, Modified and Deleted entities are
            // processed in list order, and entities in any other state are skipped.
            Common(otherConnectionStringIndex, delegate(IDataAccess data, DAO.TPregnantrepeatrecordDAO dao)
                {
                    foreach (var entity in list)
                    {
                        switch (entity.EditState)
                        {
                            case Base.EntityState.Added:
                                dao.Insert(entity);
                                break;
                            case Base.EntityState.Modified:
                                dao.Update(entity);
                                break;
                            case Base.EntityState.Deleted:
                                dao.Delete(entity.Diagnoseid, entity.Repeaterid);
                                break;
                            default:
                                break;
                        }
                    }
                    // DeleteList holds entities tracked apart from the main list. They are deleted
                    // by key after the main loop, and only when the list is not null.
                    if (list.DeleteList != null)
                    {
                        foreach (var entity in list.DeleteList)
                        {
                            dao.Delete(entity.Diagnoseid, entity.Repeaterid);
                        }
                    }
                    // Runs only after every insert, update and delete above has succeeded. If
                    // anything throws first, the list keeps its pending states and the transaction
                    // rolls back.
                    list.AcceptChange();
                return 1;
                });
        }

        /// <summary>
        /// 获取全部表数据
        /// </summary>
        public Base.EntityList<Data.TPregnantrepeatrecordData> GetAll()
        {
            // Two nulls can only match the (string, string) overload, because null cannot convert
            // to bool. The result is no orderBy and no sqlText on the default connection index.
            return GetAll(null, null);
        }

        /// <summary>
        /// 获取全部表数据
        /// </summary>
        public Base.EntityList<Data.TPregnantrepeatrecordData> GetAll(int? otherConnectionStringIndex)
        {
            // Resolves to the (string, string, int?) overload with both text arguments null, so
            // only the connection index is passed on.
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获取全部表数据
        /// </summary>
        public Base.EntityList<Data.TPregnantrepeatrecordData> GetAll(bool isOrderBy, string context)
        {
            // context is used as the orderBy when isOrderBy is true, and as sqlText otherwise. For
            // example, GetAll(true, "x") becomes GetAll("x", null), while GetAll(false, "x")
            // becomes GetAll(null, "x").
            if (isOrderBy)
                return GetAll(context, null);
            else
                return GetAll(null, context);
        }

        /// <summary>
        /// 获取全部表数据
        /// </summary>
        public Base.EntityList<Data.TPregnantrepeatrecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same mapping of context as above, with the connection index passed through.
            if (isOrderBy)
                return GetAll(context, null, otherConnectionStringIndex);
            else
                return GetAll(null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获取全部表数据
        /// </summary>
        public Base.EntityList<Data.TPregnantrepeatrecordData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 获取全部表数据
        /// </summary>
        public Base.EntityList<Data.TPregnantrepeatrecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads need no transaction, so the connection is only opened. The DAO's list is
            // returned from inside the try, and the finally block then closes the connection.
            IDataAccess dataBaseNonT = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataBaseNonT.Open();
            try
            {
                DAO.TPregnantrepeatrecordDAO dao = new DAO.TPregnantrepeatrecordDAO(dataBaseNonT);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ax)
            {
                // Read failures are wrapped in LogonException just as writes are, but there is
                // nothing to roll back.
                throw new Sylatro.ExceptionManagement.LogonException(ax.Message, ax);
            }
            finally
            {
                dataBaseNonT.Close();
            }
        }

        /// <summary>
        /// 查询满足条件的数据
        /// </summary>
        public Base.EntityList<Data.TPregnantrepeatrecordData> Get(string whereClause)
        {
            // Null orderBy and sqlText match only the (string, string, string) overload, because
            // null cannot be a bool.
            return Get(whereClause, null, null);
        }

        /// <summary>
        /// 查询满足条件的数据
        /// </summary>
        public Base.EntityList<Data.TPregnantrepeatrecordData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查询满足条件的数据
        /// </summary>
        public Base.EntityList<Data.TPregnantrepeatrecordData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same context mapping as GetAll: with isOrderBy true, context becomes orderBy;
            // otherwise it becomes sqlText. whereClause is passed unchanged in both cases.
            if (isOrderBy)
                return Get(whereClause, context, null);
            else
                return Get(whereClause, null, context);
        }

        /// <summary>
        /// 查询满足条件的数据
        /// </summary>
        public Base.EntityList<Data.TPregnantrepeatrecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return Get(whereClause, context, null, otherConnectionStringIndex);
            else
                return Get(whereClause, null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查询满足条件的数据
        /// </summary>
        public Base.EntityList<Data.TPregnantrepeatrecordData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 查询满足条件的数据
        /// </summary>
        public Base.EntityList<Data.TPregnantrepeatrecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Opens a connection without a transaction, passes whereClause, orderBy and sqlText
            // straight to the DAO, and closes the connection in finally whether or not the query
            // throws.
            IDataAccess dataBaseNonT = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataBaseNonT.Open();
            try
            {
                DAO.TPregnantrepeatrecordDAO dao = new DAO.TPregnantrepeatrecordDAO(dataBaseNonT);
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ax)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ax.Message, ax);
            }
            finally
            {
                dataBaseNonT.Close();
            }
        }


        /// <summary>
        /// 查询满足条件的表数据
        /// </summary>
        public Data.TPregnantrepeatrecordData GetByPrimaryKey(string diagnoseid, Int32 repeaterid)
        {
            // Defaults both sqlText and the connection index to null, then forwards to the
            // four-argument overload, which does the real work.
            return GetByPrimaryKey(diagnoseid, repeaterid, null, null);
        }

        /// <summary>
        /// 查询满足条件的表数据
        /// </summary>
        public Data.TPregnantrepeatrecordData GetByPrimaryKey(string diagnoseid, Int32 repeaterid, int? otherConnectionStringIndex)
        {
            // Passes the caller's connection index through, with sqlText left null.
            return GetByPrimaryKey(diagnoseid, repeaterid, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查询满足条件的表数据
        /// </summary>
        public Data.TPregnantrepeatrecordData GetByPrimaryKey(string diagnoseid, Int32 repeaterid, string sqlText)
        {
            // Passes the caller's sqlText through, with the connection index left null.
            return GetByPrimaryKey(diagnoseid, repeaterid, sqlText, null);
        }

        /// <summary>
        /// 查询满足条件的表数据
        /// </summary>
        public Data.TPregnantrepeatrecordData GetByPrimaryKey(string diagnoseid, Int32 repeaterid, string sqlText, int? otherConnectionStringIndex)
        {
            // Opens a connection without a transaction and returns whatever dao.GetByPrimaryKey
            // yields for the key pair. Exceptions are wrapped in LogonException, and the
            // connection is closed in finally.
            IDataAccess dataBaseNonT = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataBaseNonT.Open();
            try
            {
                DAO.TPregnantrepeatrecordDAO dao = new DAO.TPregnantrepeatrecordDAO(dataBaseNonT);
                return dao.GetByPrimaryKey(diagnoseid, repeaterid, sqlText);
            }
            catch (Exception ax)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ax.Message, ax);
            }
            finally
            {
                dataBaseNonT.Close();
            }
        }
    }
}
