/*
 * Wraps IBalanceOutinfoDAO with connection and transaction handling for IBalanceOutinfoData
 * entities, which are identified by Icode. Every write path (Insert, Update, Delete and Save, for
 * one entity or an EntityList) runs through Common. Common opens a connection chosen by an
 * optional connection-string index, does the DAO work inside one transaction, and then commits or
 * rolls back. Read paths open a connection with no transaction, call the DAO and close the
 * connection again. Overloads without an index pass null, and the isOrderBy overloads decide
 * whether their context string becomes the orderBy or the sqlText argument.
 */
using System;

using SystemFramework.NewCommon;

using IBusinessRules.His.Medicare;
using EntityDAO.His.Medicare;
using EntityData.His.Medicare;

using Sylatro.ExceptionManagement;
using Sylatro.Data;

namespace BusinessRules.His.His.Medicare
{
    /// <summary>
    /// 收费方式对应发票类型表 IBalanceOutinfo 的摘要说明。
    /// </summary>
    public class IBalanceOutinfoRules : BusinessRulesBase, IIBalanceOutinfoRules
    {
        /// <summary>
        /// 实现，包括事务处理和指定连接字符串
        /// </summary> 
        private Int32 Common(Nullable<Int32> otherConnectionStringIndex, Func<IDataAccess, IBalanceOutinfoDAO, Int32> func)
        {
            // A null index is passed straight to GetDataAccessByConnectionStringIndex, and every
            // overload without an index sends null here.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open(); 
            SingleTransaction st = new SingleTransaction(data);
            // Only failures after Begin reach the try block, so an exception from getting or
            // opening the connection propagates unwrapped and is not rolled back.
            st.Begin();
            try
            {
                IBalanceOutinfoDAO dao = new IBalanceOutinfoDAO(data);
                // The callback gets both the connection and a DAO bound to it. Commit happens only
                // if the callback returns normally, so any DAO exception undoes all statements it
                // issued, and the exception is rethrown as a LogonException with the original as
                // inner exception.
                int result = func(data, dao);
                st.Commit();
                return result;
            }
            catch (Exception ex) { st.Rollback(); throw new LogonException(ex.Message, ex); }
            finally
            {
                // Close runs after Commit or Rollback on every path out of the try block, so the
                // transaction is finished before the connection is released.
                data.Close();
            }
        }
        #region 插入
        /// <summary>
        /// InsertIBalanceOutinfo 数据插入
        /// </summary>
        public Int32 Insert(IBalanceOutinfoData entity)
        {
            return Insert(entity, null);
        }
        /// <summary>
        /// InsertIBalanceOutinfo 数据插入
        /// </summary>
        public Int32 Insert(IBalanceOutinfoData entity, Nullable<Int32> otherConnectionStringIndex)
        {
            return Common(
                otherConnectionStringIndex,
                (data, dao) =>
                {
                    // AcceptChange runs only after the DAO insert returns, so a failed insert
                    // leaves the entity's pending state untouched.
                    int iResult = dao.Insert(entity);
                    entity.AcceptChange();
                    return iResult;
                }
            );
        }
        /// <summary>
        /// InsertIBalanceOutinfo 数据插入
        /// </summary>
        public void Insert(EntityList<IBalanceOutinfoData> list)
        {
            Insert(list, null);
        }
        /// <summary>
        /// InsertIBalanceOutinfo 数据插入
        /// </summary>
        public void Insert(EntityList<IBalanceOutinfoData> list, Nullable<Int32> otherConnectionStringIndex)
        {
            Common(
                otherConnectionStringIndex,
                (data, dao) =>
                {
                    // All rows share one transaction. For example, if the third of five inserts
                    // throws, the first two are rolled back and list.AcceptChange is never
                    // reached. An empty list commits an empty transaction and still calls
                    // AcceptChange.
                    foreach (var entity in list)
                    {
                        dao.Insert(entity);
                    }
                    list.AcceptChange();
                    // The constant 1 only satisfies Common's Int32 signature. Per-row DAO counts
                    // are discarded, and this void overload returns nothing.
                    return 1;
                }
            );
        }
        #endregion

        #region 更新
        /// <summary>
        /// UpdateIBalanceOutinfo 数据修改
        /// </summary>
        public Int32 Update(IBalanceOutinfoData entity)
        {
            return Update(entity, null);
        }
        /// <summary>
        /// UpdateIBalanceOutinfo 数据修改
        /// </summary>
        public Int32 Update(IBalanceOutinfoData entity, Nullable<Int32> otherConnectionStringIndex)
        {
            return Common(
                otherConnectionStringIndex,
                (data, dao) =>
                {
                    // As with Insert, the entity is accepted only once the DAO update has
                    // returned, and the DAO's count is passed back.
                    int iResult = dao.Update(entity);
                    entity.AcceptChange();
                    return iResult;
                }
            );
        }
        /// <summary>
        /// UpdateIBalanceOutinfo 数据修改
        /// </summary>
        public void Update(EntityList<IBalanceOutinfoData> list)
        {
            Update(list, null);
        }
        /// <summary>
        /// UpdateIBalanceOutinfo 数据修改
        /// </summary>
        public void Update(EntityList<IBalanceOutinfoData> list, Nullable<Int32> otherConnectionStringIndex)
        {
            Common(
                otherConnectionStringIndex,
                (data, dao) =>
                {
                    // As with the list insert, one failing update rolls back every update already
                    // made in this call.
                    foreach (var entity in list)
                    {
                        dao.Update(entity);
                    }
                    list.AcceptChange();
                    return 1;
                }
            );
        }
        #endregion

        #region 删除
        /// <summary>
        /// DeleteIBalanceOutinfo 数据删除
        /// </summary>
        public Int32 Delete(String icode)
        {
            return Delete(icode, null);
        }
        /// <summary>
        /// DeleteIBalanceOutinfo 数据删除
        /// </summary>
        public Int32 Delete(String icode, Nullable<Int32> otherConnectionStringIndex)
        {
            return Common(
                otherConnectionStringIndex,
                (data, dao) =>
                {
                    // The DAO's return value is handed back unchanged to the caller.
                    return dao.Delete(icode);
                }
            );
        }
        /// <summary>
        /// DeleteIBalanceOutinfo 数据删除
        /// </summary>
        public Int32 Delete(IBalanceOutinfoData entity)
        {
            // Icode is read before any connection opens, so a null entity throws
            // NullReferenceException here instead of a LogonException. This overload always uses
            // the null connection index.
            return Delete(entity.Icode);
        }
        /// <summary>
        /// DeleteIBalanceOutinfo 数据删除
        /// </summary>
        public Int32 Delete(IBalanceOutinfoData entity, Nullable<Int32> otherConnectionStringIndex)
        {
            int iResult = Delete(entity.Icode, otherConnectionStringIndex);
            return iResult;
        }
        /// <summary>
        /// DeleteIBalanceOutinfo 数据删除
        /// </summary>
        public void Delete(EntityList<IBalanceOutinfoData> list)
        {
            Delete(list, null);
        }
        /// <summary>
        /// DeleteIBalanceOutinfo 数据删除
        /// </summary>
        public void Delete(EntityList<IBalanceOutinfoData> list, Nullable<Int32> otherConnectionStringIndex)
        {
            Common(
                otherConnectionStringIndex,
                (data, dao) =>
                {
                    // Each entity is deleted by its Icode in one transaction. Unlike the list
                    // Insert and Update, list.AcceptChange is not called here, so the entities
                    // keep their edit states.
                    foreach (var entity in list)
                    {
                        dao.Delete(entity.Icode);
                    }
                    return 1;
                }
            );
        }
        #endregion

        #region 保存
        /// <summary>
        /// SaveIBalanceOutinfo 数据保存
        /// </summary>
        public void Save(IBalanceOutinfoData entity)
        {
            Save(entity, null);
        }
        /// <summary>
        /// SaveIBalanceOutinfo 数据保存
        /// </summary>
        public void Save(IBalanceOutinfoData entity, Nullable<Int32> otherConnectionStringIndex)
        {
            Common(
                otherConnectionStringIndex,
                (data, dao) =>
                {
                    // For example, an entity whose EditState is Added is inserted and then
                    // accepted. An entity in any state other than Modified, Added or Deleted
                    // returns 1 at once: nothing is written, AcceptChange is skipped, and Common
                    // commits an empty transaction.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Icode);
                            break;
                        default:
                            return 1;
                    }

                    // Reached only after the DAO call for a Modified, Added or Deleted entity has
                    // succeeded.
                    entity.AcceptChange();

                    return 1;
                }
            );
        }
        /// <summary>
        /// SaveIBalanceOutinfo 数据保存
        /// </summary>
        public void Save(EntityList<IBalanceOutinfoData> list)
        {
            Save(list, null);
        }
        /// <summary>
        /// SaveIBalanceOutinfo 数据保存
        /// </summary>
        public void Save(EntityList<IBalanceOutinfoData> list, Nullable<Int32> otherConnectionStringIndex)
        {
            Common(
                otherConnectionStringIndex,
                (data, dao) =>
                {
                    foreach (var entity in list)
                    {
                        // This switch has no default, so entities in any other state are skipped
                        // and the loop moves on.
                        switch (entity.EditState)
                        {
                            case EntityState.Modified:
                                dao.Update(entity);
                                break;
                            case EntityState.Added:
                                dao.Insert(entity);
                                break;
                            case EntityState.Deleted:
                                dao.Delete(entity.Icode);
                                break;
                        }
                    }

                    // DeleteList is read only after the loop. Each of its entities is deleted by
                    // Icode in the same transaction, and a null DeleteList is skipped.
                    if (list.DeleteList != null)
                    {
                        foreach (var entity in list.DeleteList)
                        {
                            dao.Delete(entity.Icode);
                        }
                    }

                    // Called only after every insert, update and delete has succeeded. For
                    // example, one Added item, one Modified item and one DeleteList entry give one
                    // insert, one update and one delete, all committed together.
                    list.AcceptChange();

                    return 1;
                }
            );
        }
        #endregion

        #region 查询
        #region GetAll
        /// <summary>
        /// GetAllIBalanceOutinfo 数据获取
        /// </summary>
        public EntityList<IBalanceOutinfoData> GetAll()
        {
            // Null orderBy and sqlText are passed through to the DAO unchanged.
            return GetAll(null, null, null);
        }

        /// <summary>
        /// GetAllIBalanceOutinfo 数据获取
        /// </summary>
        public EntityList<IBalanceOutinfoData> GetAll(Nullable<Int32> otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// GetAllIBalanceOutinfo 数据获取
        /// </summary>
        public EntityList<IBalanceOutinfoData> GetAll(Boolean isOrderBy, String context)
        {
            // isOrderBy chooses which slot context fills. GetAll(true, s) becomes GetAll(s, null,
            // null) with s as orderBy, and GetAll(false, s) becomes GetAll(null, s, null) with s
            // as sqlText.
            if (isOrderBy)
            {
                return GetAll(context, null, null);
            }

            return GetAll(null, context, null);
        }
        /// <summary>
        /// GetAllIBalanceOutinfo 数据获取
        /// </summary>
        public EntityList<IBalanceOutinfoData> GetAll(Boolean isOrderBy, String context, Nullable<Int32> otherConnectionStringIndex)
        {
            // Same mapping as the overload above, with the connection index carried through.
            if (isOrderBy)
            {
                return GetAll(context, null, otherConnectionStringIndex);
            }

            return GetAll(null, context, otherConnectionStringIndex);
        }
        /// <summary>
        /// GetAllIBalanceOutinfo 数据获取
        /// </summary>
        public EntityList<IBalanceOutinfoData> GetAll(String orderBy, String sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
        /// <summary>
        /// GetAllIBalanceOutinfo 数据获取
        /// </summary>
        public EntityList<IBalanceOutinfoData> GetAll(String orderBy, String sqlText, Nullable<Int32> otherConnectionStringIndex)
        {
            // Reads use no transaction. The connection is opened here and closed in finally, even
            // when the DAO throws.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                IBalanceOutinfoDAO dao = new IBalanceOutinfoDAO(data);
                // The list is returned as the DAO built it. Exceptions are wrapped in
                // LogonException with no rollback, since no transaction was begun.
                EntityList<IBalanceOutinfoData> result = dao.GetAll(orderBy, sqlText);
                return result;
            }
            catch (Exception ex) { throw new LogonException(ex.Message, ex); }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region Get
        /// <summary>
        /// GetIBalanceOutinfo 数据获取
        /// </summary> 
        public EntityList<IBalanceOutinfoData> Get(String whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        /// <summary>
        /// GetIBalanceOutinfo 数据获取
        /// </summary> 
        public EntityList<IBalanceOutinfoData> Get(String whereClause, Nullable<Int32> otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// GetIBalanceOutinfo 数据获取
        /// </summary> 
        public EntityList<IBalanceOutinfoData> Get(String whereClause, Boolean isOrderBy, String context)
        {
            // Uses the same context mapping as GetAll, with whereClause passed through unchanged.
            // Get(w, true, s) becomes Get(w, s, null, null), and Get(w, false, s) becomes Get(w,
            // null, s, null).
            if (isOrderBy)
            {
                return Get(whereClause, context, null, null);
            }

            return Get(whereClause, null, context, null);
        }
        /// <summary>
        /// GetIBalanceOutinfo 数据获取
        /// </summary> 
        public EntityList<IBalanceOutinfoData> Get(String whereClause, Boolean isOrderBy, String context, Nullable<Int32> otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }

            return Get(whereClause, null, context, otherConnectionStringIndex);
        }
        /// <summary>
        /// GetIBalanceOutinfo 数据获取
        /// </summary> 
        public EntityList<IBalanceOutinfoData> Get(String whereClause, String orderBy, String sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }
        /// <summary>
        /// GetIBalanceOutinfo 数据获取
        /// </summary> 
        public EntityList<IBalanceOutinfoData> Get(String whereClause, String orderBy, String sqlText, Nullable<Int32> otherConnectionStringIndex)
        {
            // Connection lifetime matches GetAll: opened here, no transaction, closed in finally.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                IBalanceOutinfoDAO dao = new IBalanceOutinfoDAO(data);
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex) { throw new LogonException(ex.Message, ex); }
            finally
            {
                data.Close();
            }
        }
        #endregion
        #region GetByOperator
        /// <summary>
        /// GetIBalanceOutinfo 数据获取
        /// </summary> 
        public EntityList<IBalanceOutinfoData> GetByOperator(String Operator, String strBusinessCode)
        {
            // No overload of this method takes a connection index, so the query always runs on the
            // connection chosen for a null index.
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                IBalanceOutinfoDAO dao = new IBalanceOutinfoDAO(data);
                return dao.GetByOperator(Operator, strBusinessCode);
            }
            catch (Exception ex) { throw new LogonException(ex.Message, ex); }
            finally
            {
                data.Close();
            }
        }
        #endregion


        #region GetByPrimaryKey
        /// <summary>  
        /// GetByPrimaryKeyIBalanceOutinfo 数据获取
        /// </summary>        
        public IBalanceOutinfoData GetByPrimaryKey(String icode)
        {
            // Without sqlText, the DAO receives null for it.
            return GetByPrimaryKey(icode, null, null);
        }
        /// <summary>  
        /// GetByPrimaryKeyIBalanceOutinfo 数据获取
        /// </summary>        
        public IBalanceOutinfoData GetByPrimaryKey(String icode, Nullable<Int32> otherConnectionStringIndex)
        {
            return GetByPrimaryKey(icode, null, otherConnectionStringIndex);
        }
        /// <summary>  
        /// GetByPrimaryKeyIBalanceOutinfo 数据获取
        /// </summary>        
        public IBalanceOutinfoData GetByPrimaryKey(String icode, String sqlText)
        {
            return GetByPrimaryKey(icode, sqlText, null);
        }
        /// <summary>  
        /// GetByPrimaryKeyIBalanceOutinfo 数据获取
        /// </summary>        
        public IBalanceOutinfoData GetByPrimaryKey(String icode, String sqlText, Nullable<Int32> otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                IBalanceOutinfoDAO dao = new IBalanceOutinfoDAO(data);
                // Whatever the DAO returns for an icode with no matching row is returned as is.
                // This layer adds no null check and raises no exception of its own.
                return dao.GetByPrimaryKey(icode, sqlText);
            }
            catch (Exception ex) { throw new LogonException(ex.Message, ex); }
            finally
            {
                data.Close();
            }
        }
        #endregion 
        #endregion
    }
} 
