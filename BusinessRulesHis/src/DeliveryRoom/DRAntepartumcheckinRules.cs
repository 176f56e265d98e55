/*
 * Gives DRAntepartumcheckinData entities insert, update, delete, save and query operations. Each
 * operation opens a data access object chosen by an optional connection-string index through the
 * base class's GetDataAccessByConnectionStringIndex. Every write goes through the private Common
 * helper, which runs a lambda with a fresh DRAntepartumcheckinDAO inside one SingleTransaction, so
 * a batch commits or rolls back as a whole. Overloads without an index forward null, and each
 * insert path sets a new ten-character zero-padded Birthregistration before the DAO insert. Read
 * methods open a connection without a transaction and close it in a finally block, and exceptions
 * raised inside the try blocks are rethrown as LogonException.
 */
using System;
using System.Data;
using Sylatro.Data;
using EntityData.His.DeliveryRoom;
using EntityDAO.His.DeliveryRoom;
using SystemFramework.NewCommon;

namespace BusinessRules.His.DeliveryRoom
{
    /// <summary>
    /// The class holds no fields. Each call builds its own data access object and DAO, so no
    /// connection or transaction is shared between calls.
    /// </summary>
    public class DRAntepartumcheckinRules : BusinessRulesBase, IBusinessRules.His.DeliveryRoom.IDRAntepartumcheckinRules
    {
        #region 私有方法

        /// <summary>
        /// Runs one unit of write work. It opens the connection for the given index, begins a
        /// transaction, and hands func the open data access object and a DAO bound to it. It
        /// commits only after func returns, so whatever func did through the DAO is committed or
        /// rolled back together. The int from func is returned to the caller unchanged.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, DRAntepartumcheckinDAO, int> func)
        {
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            var trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                var dao = new DRAntepartumcheckinDAO(data);
                var result= func(data, dao);

                // Commit happens before the result leaves the method. If Commit itself throws,
                // control goes to the catch block and Rollback is called.
                trans.Commit();
                return result;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                // After the rollback, the original exception is wrapped with its message and kept
                // as the inner exception. The finally block then closes the connection on both the
                // success and failure paths.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #endregion 私有方法

        #region 数据操作

        #region 单条插入
        /// <summary>
        /// An overload without an index forwards null as the connection-string index.
        /// </summary>
        public int Insert(EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity)
        {
            return Insert(entity, null);
        }

        public int Insert(EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
                                {
                                    // A fresh key is taken from GetMaxNo and left-padded with
                                    // zeros to ten characters before the insert, so a returned
                                    // "123" becomes "0000000123". Any Birthregistration set by the
                                    // caller is overwritten.
                                    entity.Birthregistration = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("DR_ANTEPARTUMCHECKIN").PadLeft(10, '0');
                                    var result=dao.Insert(entity);
                                    // AcceptChange runs only after dao.Insert returns without
                                    // throwing. The DAO's result then becomes the return value of
                                    // Common.
                                    entity.AcceptChange();
                                    return result;
                                });

        }
        #endregion 单条插入

        #region 批量插入

        public void Insert(EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> list)
        {
            Insert(list, null);
        }

        public void Insert(EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Each entity gets its own GetMaxNo call in list order, so a list of three
                // entities means three key lookups. All the inserts share the single transaction
                // opened by Common.
                foreach (var entity in list)
                {
                    entity.Birthregistration = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("DR_ANTEPARTUMCHECKIN").PadLeft(10, '0');
                    dao.Insert(entity);
                }
                // AcceptChange is applied to the whole list once, after every insert has
                // succeeded. The constant 1 only satisfies Common's int return type and is
                // discarded by this void method.
                list.AcceptChange();
                return 1;
            });

        }
        #endregion 批量插入

        #region 单条更新
        public int Update(EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity)
        {
            return Update(entity, null);
        }

        public int Update(EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) => 
                                    {
                                        // The DAO's return value is passed back through Common to
                                        // the caller unchanged.
                                        var result= dao.Update(entity);
                                        entity.AcceptChange();
                                        return result;
                                    });

        }
        #endregion 单条更新

        #region 批量更新

        public void Update(EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> list)
        {
            Update(list, null);
        }

        public void Update(EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var entity in list)
                {
                    // Every entity in the list is updated whatever its edit state. A failure on
                    // any one rolls back the updates already made for earlier entities.
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }
        #endregion 批量更新

        #region 单条删除
        public int Delete(string birthregistration)
        {
            return Delete(birthregistration, null);
        }

        public int Delete(string birthregistration, int? otherConnectionStringIndex)
        {
            // Deletion needs only the key, and the DAO result is returned through Common.
            return Common(otherConnectionStringIndex, (data, dao) => dao.Delete(birthregistration));
        }

        public int Delete(EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity)
        {
            // Only the entity's Birthregistration is used, so the entity must already carry its
            // key. This overload passes a null connection-string index.
            return Delete(entity.Birthregistration);
        }

        public int Delete(EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity, int? otherConnectionStringIndex)
        {
            return Delete(entity.Birthregistration, otherConnectionStringIndex);
        }
        #endregion 单条删除

        #region 批量删除

        public void Delete(EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> list)
        {
            Delete(list, null);
        }

        public void Delete(EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Each entity is deleted by its key within one transaction. A failure on any key
                // rolls back the deletes made before it.
                foreach (var entity in list)
                {
                    dao.Delete(entity.Birthregistration);
                }
                return 1;
            });
        }
        #endregion 批量删除

        #region 单条保存
        public void Save(EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity)
        {
            Save(entity, null);
        }

        public void Save(EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The edit state picks the DAO call. Modified updates the entity, Added gets a new
                // ten-character key and is inserted, and Deleted is removed by its current key.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        entity.Birthregistration = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("DR_ANTEPARTUMCHECKIN").PadLeft(10, '0');
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Birthregistration);
                        break;
                    default:
                        // Any other state returns early, so the entity is not written and
                        // AcceptChange is not called on it.
                        return 1;
                }
                entity.AcceptChange();
                return 1;
            });
        }
        #endregion 单条保存

        #region 批量保存

        public void Save(EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> list)
        {
            Save(list, null);
        }

        public void Save(EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (var entity in list)
                {
                    // Unlike the single-entity Save, there is no default case here. Entities in
                    // any other state are skipped and the loop moves on.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            entity.Birthregistration = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("DR_ANTEPARTUMCHECKIN").PadLeft(10, '0');
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Birthregistration);
                            break;
                    }
                }
                // DeleteList is a separate collection from the enumerated entities. When it is
                // present, each of its entities is deleted by key after the main loop, in the same
                // transaction. A null DeleteList is skipped.
                if (list.DeleteList != null)
                    foreach (EntityData.His.DeliveryRoom.DRAntepartumcheckinData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Birthregistration);
                    }

                // AcceptChange on the list runs only when every update, insert and delete above
                // has succeeded.
                list.AcceptChange();
                return 1;
            });
        }
        #endregion 批量保存
        #endregion 数据操作

        #region 查询数据

        #region 获取全部数据内容
        public EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> GetAll()
        {
            return GetAll((string)null, (string)null, null);
        }

        public EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll((string)null, (string)null, otherConnectionStringIndex);
        }

        /// <summary>
        /// isOrderBy chooses which slot context fills. GetAll(true, "X") passes "X" as orderBy with
        /// no sqlText, and GetAll(false, "X") passes it as sqlText with no orderBy.
        /// </summary>
        public EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return GetAll(context, (string)null);
            }
            else
            {
                return GetAll((string)null, context);
            }
        }

        public EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return GetAll(context, (string)null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll((string)null, context, otherConnectionStringIndex);
            }
        }

        public EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Reads open a connection without a transaction. The DAO's result is returned, and the
        /// finally block closes the connection afterwards, also on failure.
        /// </summary>
        public EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                var dao = new DRAntepartumcheckinDAO(data);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion 获取全部数据内容

        #region 带条件查询
        /// <summary>
        /// A bare where clause is passed on with both orderBy and sqlText set to null.
        /// </summary>
        public EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> Get(string whereClause)
        {
            return Get(whereClause, (string)null, (string)null, null);
        }

        public EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, (string)null, (string)null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Uses the same routing as the boolean GetAll overload: context becomes orderBy when
        /// isOrderBy is true, otherwise sqlText. whereClause is passed through in both cases.
        /// </summary>
        public EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, (string)null);
            }
            else
            {
                return Get(whereClause, (string)null, context);
            }
        }

        public EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, (string)null, otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause, (string)null, context, otherConnectionStringIndex);
            }
        }

        public EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        public EntityList<EntityData.His.DeliveryRoom.DRAntepartumcheckinData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                var dao = new DRAntepartumcheckinDAO(data);
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion 带条件查询

        #region 根据主属性查找对象

        public EntityData.His.DeliveryRoom.DRAntepartumcheckinData GetByPrimaryKey(string birthregistration)
        {
            // Both sqlText and the connection-string index default to null.
            return GetByPrimaryKey(birthregistration, null, null);
        }

        public EntityData.His.DeliveryRoom.DRAntepartumcheckinData GetByPrimaryKey(string birthregistration, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(birthregistration, null, otherConnectionStringIndex);
        }

        public EntityData.His.DeliveryRoom.DRAntepartumcheckinData GetByPrimaryKey(string birthregistration, string sqlText)
        {
            return GetByPrimaryKey(birthregistration, sqlText, null);
        }

        public EntityData.His.DeliveryRoom.DRAntepartumcheckinData GetByPrimaryKey(string birthregistration, string sqlText, int? otherConnectionStringIndex)
        {
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                var dao = new DRAntepartumcheckinDAO(data);
                return dao.GetByPrimaryKey(birthregistration, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion 根据主属性查找对象
        public EntityList<DRAntepartumcheckinData> GetAntepartumInfo(int? otherConnectionStringIndex)
        {
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                var dao = new DRAntepartumcheckinDAO(data);
                return dao.GetAntepartumInfo();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public DRAntepartumcheckinData GetAntepartumInfo(string InHosId,int? otherConnectionStringIndex)
        {
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                var dao = new DRAntepartumcheckinDAO(data);
                return dao.GetAntepartumInfo(InHosId);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// message is an out parameter filled by the DAO call and passed straight to the caller.
        /// The three string arguments go to the DAO unchanged.
        /// </summary>
        public EntityList<DRAntepartumcheckinData> GetAntepartumInfo(string inHosID , string beginTime , string endTime,out string message,int? otherConnectionStringIndex)
        {
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                var dao = new DRAntepartumcheckinDAO(data);
                return dao.GetAntepartumInfo(inHosID, beginTime , endTime , out message);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        public DRAntepartumcheckinData AfreshPrint(string inHosID)
        {
            // This method takes no connection-string index and always passes null as the index.
            var data = GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                var dao = new DRAntepartumcheckinDAO(data);
                return dao.AfreshPrint(inHosID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion 查询数据

        #region 查询接口扩展
        /// <summary>
        /// 查询在产房待产的记录
        /// </summary>
        /// <returns></returns>
        public EntityList<DRAntepartumcheckinData> GetInRoomAndNotBirthRecord()
        {
            // There is no index parameter, so null is passed as the connection-string index, as in
            // the method below.
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                DRAntepartumcheckinDAO dao = new DRAntepartumcheckinDAO(data);
                return dao.GetInRoomAndNotBirthRecord();
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public EntityList<DRAntepartumcheckinData> GetAllByInHosIDAndCurrentInHosMark(string inHosID, int currentInHosMark)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                DRAntepartumcheckinDAO dao = new DRAntepartumcheckinDAO(data);
                // inHosID and currentInHosMark are handed to the DAO as given, with no checks
                // here.
                return dao.GetAllByInHosIDAndCurrentInHosMark(inHosID, currentInHosMark);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #endregion
    }
}
