/*
 * Business-layer operations for TOperatorloginlogData entities, carried out through
 * TOperatorloginlogDAO. Every write overload passes a lambda to the private Common helper, which
 * gets a connection from BusinessRulesBase.GetDataAccessByConnectionStringIndex, opens it, runs
 * the lambda inside a SingleTransaction, and commits, or rolls back and rethrows as
 * LogonException. List overloads handle every entity inside one such transaction, so a failure on
 * any entity undoes the earlier ones. Read overloads open their own connection without a
 * transaction. Overloads without otherConnectionStringIndex pass null, and
 * GetDataAccessByConnectionStringIndex decides which connection null selects.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using SystemFramework.NewCommon;
using EntityData.His.Common;
using EntityDAO.His.Common;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// 表示 t_his_operatorloginlog 表数据的操作IU层
	/// </summary>
	public partial class TOperatorloginlogRules : BusinessRulesBase
	{
        /// <summary>
        /// Runs func with the opened connection and a DAO bound to it, then commits and returns
        /// func's int. Commit runs only after func returns, so any AcceptChange call inside func
        /// has already happened by the time the commit is attempted.
        /// </summary>
        private int Common(Nullable<int> otherConnectionStringIndex, Func<IDataAccess, TOperatorloginlogDAO, int> func)
        {
            // A null index is passed through unchanged; the base class chooses the connection.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                TOperatorloginlogDAO dao = new TOperatorloginlogDAO(data);
                int i = func(data, dao);

                tran.Commit();
                
                return i;
            }
            catch (Exception ex)
            {
                tran.Rollback();
                // The rollback comes first, so nothing from func persists; the caller receives the
                // original message with the original exception as the inner exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close(); 
            }
        }
    }

    /// <summary>
    /// 表示 t_his_operatorloginlog 表数据的操作IU层
    /// </summary>
    public partial class TOperatorloginlogRules
    {

        public int Insert(TOperatorloginlogData entity)
        {
            return Insert(entity, null);
        }

        public int Insert(TOperatorloginlogData entity, Nullable<int> otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    // The returned value is whatever dao.Insert reports, and AcceptChange runs
                    // only when dao.Insert returns without throwing.
                    int i = dao.Insert(entity);
                    entity.AcceptChange();
                    return i;
                });
        }

        public void Insert(EntityList<TOperatorloginlogData> list)
        {
            Insert(list, null);
        }

        public void Insert(EntityList<TOperatorloginlogData> list, Nullable<int> otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    // The first entity that fails stops the loop, and the rollback in Common
                    // undoes the inserts already done; list.AcceptChange runs only when every
                    // insert succeeded. An empty list makes no DAO calls and still commits.
                    foreach (TOperatorloginlogData entity in list)
                    {
                        dao.Insert(entity);
                    }

                    list.AcceptChange();

                    // The constant 1 only satisfies Common's signature; this void method discards
                    // it.
                    return 1;
                });
        }

        public int Update(TOperatorloginlogData entity)
        {
            return Update(entity, null);
        }

        public int Update(TOperatorloginlogData entity, Nullable<int> otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    int i = dao.Update(entity);
                    entity.AcceptChange();
                    return i;
                });
        }

        public void Update(EntityList<TOperatorloginlogData> list)
        {
            Update(list, null);
        }

        public void Update(EntityList<TOperatorloginlogData> list, Nullable<int> otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    // Same all-or-nothing rule as the list insert: one transaction, and
                    // list.AcceptChange only after every update returns.
                    foreach (TOperatorloginlogData entity in list)
                    {
                        dao.Update(entity);
                    }

                    list.AcceptChange();

                    return 1;
                });
        }

        /// <summary>
        /// 通过主健删除
        /// </summary>
        public int Delete(string operatorcode)
        {
            return Delete(operatorcode, null);
        }

        /// <summary>
        /// 通过主健删除
        /// </summary>
        public int Delete(string operatorcode, Nullable<int> otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    // operatorcode is the key, and the DAO's result is returned unchanged; unlike
                    // Insert and Update, no entity state is reset here.
                    return dao.Delete(operatorcode);
                });
        }

        /// <summary>
        /// 通过主健删除
        /// </summary>
        public int Delete(TOperatorloginlogData entity)
        {
            // Only Operatorcode is used, so other fields of the entity do not affect which row is
            // deleted.
            return Delete(entity.Operatorcode);
        }

        /// <summary>
        /// 通过主健删除
        /// </summary>
        public int Delete(TOperatorloginlogData entity, Nullable<int> otherConnectionStringIndex)
        {
            int i = Delete(entity.Operatorcode, otherConnectionStringIndex);

            return i;
        }

        public void Delete(EntityList<TOperatorloginlogData> list)
        {
            Delete(list, null);
        }

        public void Delete(EntityList<TOperatorloginlogData> list, Nullable<int> otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    // Every deletion shares one transaction; the list's state is not reset
                    // afterwards, unlike the list forms of Insert and Update.
                    foreach (TOperatorloginlogData entity in list)
                    {
                        dao.Delete(entity.Operatorcode);
                    }

                    return 1;
                });
        }

        public void Save(TOperatorloginlogData entity)
        {
            Save(entity, null);
        }

        public void Save(TOperatorloginlogData entity, Nullable<int> otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    // The DAO call is chosen by EditState: Modified updates, Added inserts,
                    // Deleted deletes by Operatorcode. Any other state returns from the default
                    // branch before AcceptChange, so such an entity is neither written nor
                    // changed.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;

                        case EntityState.Added:
                            dao.Insert(entity);
                            break;

                        case EntityState.Deleted:
                            dao.Delete(entity.Operatorcode);
                            break;

                        default:
                            return 1;
                    }

                    entity.AcceptChange();
                    
                    return 1;
                });
        }

        public void Save(EntityList<TOperatorloginlogData> list)
        {
            Save(list, null);
        }

        public void Save(EntityList<TOperatorloginlogData> list, Nullable<int> otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    foreach (TOperatorloginlogData entity in list)
                    {
                        // Entities in states other than Modified, Added or Deleted fall through
                        // the switch with no DAO call, and the loop continues with the next
                        // entity.
                        switch (entity.EditState)
                        {
                            case EntityState.Modified:
                                dao.Update(entity);
                                break;

                            case EntityState.Added:
                                dao.Insert(entity);
                                break;

                            case EntityState.Deleted:
                                dao.Delete(entity.Operatorcode);
                                break;
                        }
                    }

                    // DeleteList may be null, and this step is then skipped; when present, its
                    // entities are deleted after the main list has been processed, in the same
                    // transaction.
                    if (list.DeleteList != null)
                    {
                        foreach (TOperatorloginlogData entity in list.DeleteList)
                        {
                            dao.Delete(entity.Operatorcode);
                        }
                    }

                    // A single AcceptChange on the list runs only after every write and deletion
                    // has succeeded.
                    list.AcceptChange();

                    return 1;
                });
        }

        public EntityList<TOperatorloginlogData> GetAll()
        {
            // The casts make this call resolve to GetAll(string, string), with no ordering and no
            // SQL text.
            return GetAll((string)null, (string)null);
        }

        public EntityList<TOperatorloginlogData> GetAll(Nullable<int> otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        public EntityList<TOperatorloginlogData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides which slot context fills: true makes it the orderBy text, false
            // makes it the sqlText; for example, GetAll(true, "X") becomes GetAll("X", null).
            if (isOrderBy == true)
            {
                return GetAll(context, (string)null);
            }
            else
            {
                return GetAll((string)null, context);
            }
        }

        public EntityList<TOperatorloginlogData> GetAll(bool isOrderBy, string context, Nullable<int> otherConnectionStringIndex)
        {
            if (isOrderBy == true)
            {
                return GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll(null, context, otherConnectionStringIndex);
            }
        }

        public EntityList<TOperatorloginlogData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        public EntityList<TOperatorloginlogData> GetAll(string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex)
        {
            // Read-only, so no transaction is used; the connection is closed in finally after the
            // DAO returns.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                TOperatorloginlogDAO dao = new TOperatorloginlogDAO(data);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
               data.Close(); 
            }
        }

        public EntityList<TOperatorloginlogData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }

        public EntityList<TOperatorloginlogData> Get(string whereClause, Nullable<int> otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        public EntityList<TOperatorloginlogData> Get(string whereClause, bool isOrderBy, string context)
        {
            // whereClause always stays first, and the flag only routes context to orderBy (true)
            // or sqlText (false), as in GetAll.
            if (isOrderBy == true)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }

        public EntityList<TOperatorloginlogData> Get(string whereClause, bool isOrderBy, string context, Nullable<int> otherConnectionStringIndex)
        {
            if (isOrderBy == true)
            {
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause, null, context, otherConnectionStringIndex);
            }
        }

        public EntityList<TOperatorloginlogData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }
        
        public EntityList<TOperatorloginlogData> Get(string whereClause, string orderBy, string sqlText, Nullable<int> otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                TOperatorloginlogDAO dao = new TOperatorloginlogDAO(data);
                // whereClause, orderBy and sqlText are forwarded unchanged; how they are combined
                // into a query is decided by TOperatorloginlogDAO.
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
               data.Close(); 
            }
        }

        public TOperatorloginlogData GetByPrimaryKey(string operatorcode)
        {
            return GetByPrimaryKey(operatorcode, (string)null, null);
        }

        public TOperatorloginlogData GetByPrimaryKey(string operatorcode, Nullable<int> otherConnectionStringIndex)
        {
            // A call with a literal null as the only second argument matches both this overload
            // and the (string, string) one, so C# rejects it as ambiguous; a typed null is needed
            // there.
            return GetByPrimaryKey(operatorcode, null, otherConnectionStringIndex);
        }

        public TOperatorloginlogData GetByPrimaryKey(string operatorcode, string sqlText)
        {
            return GetByPrimaryKey(operatorcode, sqlText, null);
        }

        public TOperatorloginlogData GetByPrimaryKey(string operatorcode, string sqlText, Nullable<int> otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                TOperatorloginlogDAO dao = new TOperatorloginlogDAO(data);
                // What is returned when no row matches operatorcode is decided by
                // TOperatorloginlogDAO.GetByPrimaryKey.
                return dao.GetByPrimaryKey(operatorcode, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
               data.Close(); 
            }
        }
    }
}
