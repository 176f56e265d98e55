/*
 * Runs inserts, updates, deletes, state-driven saves and queries for EPadrecordTransData records
 * against a database chosen by a nullable connection index. Each overload without an index passes
 * null on to the overload that takes one. Writes go through Common, which opens the connection,
 * begins a SingleTransaction, runs the given work with a new EPadrecordTransDAO on that
 * connection, and then commits or rolls back. Reads open the connection, call the DAO with no
 * transaction, and close it again. ChangeDoctor updates the inpatient record and inserts a
 * transfer record in one transaction. Exceptions caught in this class are rethrown as
 * LogonException, carrying the original message and the original exception as the inner one.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityData.His;
using EntityData.His.EMRPAD;
using EntityDAO.His;
using EntityDAO.His.Common;
using EntityDAO.His.EMRPAD;

using IBusinessRules.His.EMRPAD;
using SystemFramework.NewCommon;
using EntityDAO.His.Inpatient;

namespace BusinessRules.His.EMRPAD
{
    /// <summary>
    ///EPadrecordTransRules
    /// </summary>
    public class EPadrecordTransRules : BusinessRulesBase, IEPadrecordTransRules
    {
        #region private method

        /// <summary>
        /// Shared wrapper for every write except ChangeDoctor. The order is: open, begin, build the
        /// DAO on the same IDataAccess, run func, commit, return func's value. The data object
        /// passed to func is the one the transaction was begun on, so serial-number lookups and DAO
        /// calls inside func all run on that connection. The int returned is whatever func returns,
        /// which is not always a row count.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, EPadrecordTransDAO, int> func)
        {
            // The public overloads without an index pass null here. Their doc comments describe 0
            // as the intermediate database and 1 as the in-hospital production database.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                EPadrecordTransDAO dao = new EPadrecordTransDAO(data);
                int v = func(data, dao);
                tran.Commit();
                return v;
            }
            catch (Exception ex)
            {
                // Rolls back before wrapping, so the work done so far inside func is undone. For
                // example, if the third of five items in a list insert fails, the first two rows
                // are not committed.
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after a commit and return and also after the rethrow, so the connection is
                // closed on both paths.
                data.Close();
            }
        }

        #endregion

        #region Insert

        /// <summary>
        /// 添加EPadrecordTransData实体到当前连接对应的数据库中
        /// </summary>
        /// <param name="entity">EPadrecordTransData实体</param>
        /// <returns>添加记录数</returns>
        public int Insert(EPadrecordTransData entity)
        {
            return Insert(entity, null);
        }

        /// <summary>
        /// 添加EPadrecordTransData实体到指定的数据库中
        /// </summary>
        /// <param name="entity">EPadrecordTransData实体</param>
        /// <param name="otherConnectionStringIndex">数据库索引，0：中间库；1：院内正式库</param>
        /// <returns>添加记录数</returns>
        public int Insert(EPadrecordTransData entity, int? otherConnectionStringIndex)
        {
            // Overwrites any Padrecordtransid the caller set with the next serial number for table
            // E_PADRECORD_TRANS, fetched on the same connection, and then inserts. The DAO's count
            // is returned. AcceptChange is reached only if dao.Insert does not throw.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                entity.Padrecordtransid = MaxSerialNo.GetMaxSerialNo(data, "E_PADRECORD_TRANS");
                int v = dao.Insert(entity);
                entity.AcceptChange();
                return v;
            });
        }  /// <summary>
        /// 添加EPadrecordTransData实体的集合到当前连接对应的数据库中
        /// </summary>
        /// <param name="entity">EPadrecordTransData实体的集合</param>
        public void Insert(EntityList<EPadrecordTransData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// 添加EPadrecordTransData实体的集合到指定的数据库中
        /// </summary>
        /// <param name="entity">EPadrecordTransData实体的集合</param>
        /// <param name="otherConnectionStringIndex">数据库索引，0：中间库；1：院内正式库</param>
        public void Insert(EntityList<EPadrecordTransData> list, int? otherConnectionStringIndex)
        {
            // All items are inserted in one transaction, so a failure on any item rolls back the
            // whole list.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EPadrecordTransData item in list)
                {
                    // Each item gets its own fresh serial number in list order, taken just before
                    // its insert.
                    item.Padrecordtransid = MaxSerialNo.GetMaxSerialNo(data, "E_PADRECORD_TRANS");
                    dao.Insert(item);
                }
                // AcceptChange is applied to the list as a whole, once, after every item has been
                // inserted.
                list.AcceptChange();
                // Common needs an int, so a constant 1 is returned. This overload is void and
                // discards it, so it does not reflect the number of rows.
                return 1;
            });
        }

        #endregion

        #region Update

        /// <summary>
        /// 更新EPadrecordTransData实体到当前连接对应的数据库中
        /// </summary>
        /// <param name="entity">EPadrecordTransData实体</param>
        /// <returns>更新记录数</returns>
        public int Update(EPadrecordTransData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// 更新EPadrecordTransData实体到指定的数据库中
        /// </summary>
        /// <param name="entity">EPadrecordTransData实体</param>
        /// <param name="otherConnectionStringIndex">数据库索引，0：中间库；1：院内正式库</param>
        /// <returns>更新记录数</returns>
        public int Update(EPadrecordTransData entity, int? otherConnectionStringIndex)
        {
            // Updates by the key the entity already carries; no new Padrecordtransid is assigned.
            // The DAO's count is returned.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int v = dao.Update(entity);
                entity.AcceptChange();
                return v;
            });
        }

        /// <summary>
        /// 更新EPadrecordTransData实体的集合到当前连接对应的数据库中
        /// </summary>
        /// <param name="entity">EPadrecordTransData实体的集合</param>
        public void Update(EntityList<EPadrecordTransData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// 更新EPadrecordTransData实体的集合到指定的数据库中
        /// </summary>
        /// <param name="entity">EPadrecordTransData实体的集合</param>
        /// <param name="otherConnectionStringIndex">数据库索引，0：中间库；1：院内正式库</param>
        public void Update(EntityList<EPadrecordTransData> list, int? otherConnectionStringIndex)
        {
            // Every item is updated inside one transaction. The per-item counts from dao.Update
            // are not summed.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EPadrecordTransData item in list)
                {
                    dao.Update(item);
                }
                list.AcceptChange();
                return 1;
            });
        }

        #endregion

        #region Delete

        /// <summary>
        /// 按照主键删除EPadrecordTransData实体信息到当前连接对应的数据库中
        /// </summary>
        /// <param name="">EPadrecordTransData实体主键的字段名</param>
        /// <returns>删除记录数</returns>
        public int Delete(string padrecordtransid)
        {
            return Delete(padrecordtransid, null);
        }

        /// <summary>
        /// 按照主键删除EPadrecordTransData实体信息到指定的数据库中
        /// </summary>
        /// <param name="">EPadrecordTransData实体主键的字段名</param>
        /// <param name="otherConnectionStringIndex">数据库索引，0：中间库；1：院内正式库</param>
        /// <returns>删除记录数</returns>
        public int Delete(string padrecordtransid, int? otherConnectionStringIndex)
        {
            // Deletes by key in its own transaction and returns the DAO's count.
            return Common(otherConnectionStringIndex, (data, dao) => dao.Delete(padrecordtransid));
        }

        /// <summary>
        /// Only the entity's Padrecordtransid is used. The call goes to the default-connection
        /// overload.
        /// </summary>
        public int Delete(EPadrecordTransData entity)
        {
            return Delete(entity.Padrecordtransid);
        }

        public int Delete(EPadrecordTransData entity, int? otherConnectionStringIndex)
        {
            // Same key-only delete, routed to the given connection index.
            int i = Delete(entity.Padrecordtransid, otherConnectionStringIndex);
            return i;
        }

        /// <summary>
        /// 删除EPadrecordTransData实体的集合到当前连接对应的数据库中
        /// </summary>
        /// <param name="entity">EPadrecordTransData实体的集合</param>
        public void Delete(EntityList<EPadrecordTransData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// 删除EPadrecordTransData实体的集合到指定的数据库中
        /// </summary>
        /// <param name="entity">EPadrecordTransData实体的集合</param>
        /// <param name="otherConnectionStringIndex">数据库索引，0：中间库；1：院内正式库</param>
        public void Delete(EntityList<EPadrecordTransData> list, int? otherConnectionStringIndex)
        {
            // Deletes each item's key in list order within one transaction. If any delete throws,
            // all of them roll back.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EPadrecordTransData item in list)
                {
                    dao.Delete(item.Padrecordtransid);
                }
                return 1;
            });
        }

        #endregion

        #region Save

        /// <summary>
        /// 按照实体的状态（新建、编辑、删除）保存EPadrecordTransData实体到当前连接对应的数据库中
        /// </summary>
        /// <param name="entity">EPadrecordTransData实体</param>
        public void Save(EPadrecordTransData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// 按照实体的状态（新建、编辑、删除）保存EPadrecordTransData实体到指定的数据库中
        /// </summary>
        /// <param name="entity">EPadrecordTransData实体</param>
        /// <param name="otherConnectionStringIndex">数据库索引，0：中间库；1：院内正式库</param>
        public void Save(EPadrecordTransData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Chooses the DAO call from EditState. The Added branch inserts with whatever
                // Padrecordtransid the entity already holds, unlike Insert, which assigns one from
                // MaxSerialNo.
                switch (entity.EditState)
                {
                    case (EntityState.Modified):
                        dao.Update(entity);
                        break;
                    case (EntityState.Added):
                        dao.Insert(entity);
                        break;
                    case (EntityState.Deleted):
                        dao.Delete(entity.Padrecordtransid);
                        break;
                    // Any other EditState returns 1 at once, so no database call is made and
                    // AcceptChange is skipped.
                    default:
                        return 1;
                }
                // Reached only after a Modified, Added or Deleted branch has finished its DAO
                // call.
                entity.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 按照实体的状态（新建、编辑、删除）保存EPadrecordTransData实体的集合到当前连接对应的数据库中
        /// </summary>
        /// <param name="entity">EPadrecordTransData实体的集合</param>
        public void Save(EntityList<EPadrecordTransData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// 按照实体的状态（新建、编辑、删除）保存EPadrecordTransData实体的集合到指定的数据库中
        /// </summary>
        /// <param name="entity">EPadrecordTransData实体的集合</param>
        /// <param name="otherConnectionStringIndex">数据库索引，0：中间库；1：院内正式库</param>
        public void Save(EntityList<EPadrecordTransData> list, int? otherConnectionStringIndex)
        {
            // Goes through the list and dispatches each entity on its EditState, using the same
            // three cases as the single-entity Save. Entities in any other state are passed over.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EPadrecordTransData entity in list)
                {
                    switch (entity.EditState)
                    {
                        case (EntityState.Modified):
                            dao.Update(entity);
                            break;
                        case (EntityState.Added):
                            dao.Insert(entity);
                            break;
                        case (EntityState.Deleted):
                            dao.Delete(entity.Padrecordtransid);
                            break;
                        default:
                            break;
                    }
                }

                // DeleteList is checked for null before it is read. Its entries are deleted by key
                // after the main pass, in the same transaction as the updates and inserts.
                if (list.DeleteList != null)
                {
                    foreach (EPadrecordTransData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Padrecordtransid);
                    }
                }

                // AcceptChange on the whole list comes only after both passes are done.
                list.AcceptChange();
                return 1;
            });
        }

        #endregion

        #region GetAll

        /// <summary>
        /// 获取EPadrecordTransData的所有实体对象并填充到集合中(从当前连接对应的数据库中获取)
        /// </summary>
        /// <returns>EPadrecordTransData实体的集合</returns>
        public EntityList<EPadrecordTransData> GetAll()
        {
            // Both nulls are cast to string, so that the (string, string, int?) overload is the
            // one chosen, with no ordering and no custom SQL.
            return GetAll((string)null, (string)null, null);
        }

        /// <summary>
        /// 获取EPadrecordTransData的所有实体对象并填充到集合中(从指定的数据库中获取)
        /// </summary>
        /// <param name="otherConnectionStringIndex">数据库索引，0：中间库；1：院内正式库</param>
        /// <returns>EPadrecordTransData实体的集合</returns>
        public EntityList<EPadrecordTransData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll((string)null, (string)null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获取EPadrecordTransData的所有实体对象并填充到集合中(从当前连接对应的数据库中获取)
        /// </summary>
        /// <param name="isOrderBy">如果为True，则获取查询所得的Sql语句的拼接语句，为False则为EPadrecordTransData的拼接条件语句</param>
        /// <param name="context">
        /// （如果为True，则形如"FNAME ASC,FPERSONNELID DESC"，否则形如"FNAME=？"）
        /// </param>
        /// <returns>EPadrecordTransData实体的集合</returns>
        public EntityList<EPadrecordTransData> GetAll(bool isOrderBy, string context)
        {
            // Routes context to the orderBy slot when isOrderBy is true, and to the sqlText slot
            // otherwise. For example, GetAll(true, "FNAME ASC") becomes GetAll("FNAME ASC", null,
            // null).
            if (isOrderBy)
            {
                return GetAll(context, (string)null, null);
            }
            else
            {
                return GetAll((string)null, context, null);
            }
        }

        /// <summary>
        /// 获取EPadrecordTransData的所有实体对象并填充到集合中(从指定的数据库中获取)
        /// </summary>
        /// <param name="isOrderBy">如果为True，则获取查询所得的Sql语句的拼接语句，为False则为EPadrecordTransData的拼接条件语句</param>
        /// <param name="context">
        /// （如果为True，则形如"FNAME ASC,FPERSONNELID DESC"，否则形如"FNAME=？"）
        /// </param>
        /// <param name="otherConnectionStringIndex">数据库索引，0：中间库；1：院内正式库</param>
        /// <returns>EPadrecordTransData实体的集合</returns>
        public EntityList<EPadrecordTransData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as above, but the connection index is passed through. GetAll(false,
            // "FNAME=?", 1) becomes GetAll(null, "FNAME=?", 1).
            if (isOrderBy)
            {
                return GetAll(context, (string)null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll((string)null, context, otherConnectionStringIndex);
            }
        }

        /// <summary>
        /// 获取EPadrecordTransData的所有实体对象并填充到集合中(从当前连接对应的数据库中获取)
        /// </summary>
        /// <param name="orderBy">排序字符串</param>
        /// <param name="sqlText">自定义查询语句</param>
        /// <returns>EPadrecordTransData实体的集合</returns>
        public EntityList<EPadrecordTransData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 获取EPadrecordTransData的所有实体对象并填充到集合中(从指定的数据库中获取)
        /// </summary>
        /// <param name="orderBy">排序字符串</param>
        /// <param name="sqlText">自定义查询语句</param>
        /// <param name="otherConnectionStringIndex">数据库索引，0：中间库；1：院内正式库</param>
        /// <returns>EPadrecordTransData实体的集合</returns>
        public EntityList<EPadrecordTransData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Read path with no transaction. It opens the connection, asks the DAO for the list,
            // and closes the connection in finally, even though the list is returned from inside
            // try.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EPadrecordTransDAO dao = new EPadrecordTransDAO(data);
                // How orderBy and sqlText are combined into the query, and how null values are
                // treated, is left to the DAO.
                EntityList<EPadrecordTransData> list = dao.GetAll(orderBy, sqlText);
                return list;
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

        #endregion

        #region Get

        /// <summary>
        /// 获取EPadrecordTransData实体信息的集合(从当前连接对应的数据库中获取)
        /// </summary>
        /// <param name="whereClause">获取的条件语句，如FID＝1</param>
        /// <returns>获取的EPadrecordTransData实体集合</returns>
        public EntityList<EPadrecordTransData> Get(string whereClause)
        {
            // The where clause is passed on with no ordering, no custom SQL and the default
            // connection.
            return Get(whereClause, (string)null, (string)null, null);
        }


        /// <summary>
        /// 获取EPadrecordTransData实体信息的集合(从指定的数据库中获取)
        /// </summary>
        /// <param name="whereClause">获取的条件语句，如FID＝1</param>
        /// <param name="otherConnectionStringIndex">数据库索引，0：中间库；1：院内正式库</param>
        /// <returns>获取的EPadrecordTransData实体集合</returns>
        public EntityList<EPadrecordTransData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, (string)null, (string)null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获取EPadrecordTransData实体信息的集合(从当前连接对应的数据库中获取)
        /// </summary>
        /// <param name="whereClause">获取的条件语句，如FID＝1</param>
        /// <param name="isOrderBy">如果为True，则获取查询所得的Sql语句的拼接语句，为False则为EPadrecordTransData的拼接条件语句</param>
        /// <param name="context">
        /// 当isOrderBy为True时，context值形如"FID ASC,FNAME DESC"
        /// 当isOrderBy为False时， context值形如"FID=? and FNAME=?"
        /// </param>
        /// <returns>获取的EPadrecordTransData实体集合</returns>
        public EntityList<EPadrecordTransData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as GetAll(bool, string), with whereClause kept in front. For example,
            // Get("FID=1", false, "FID=? and FNAME=?") becomes Get("FID=1", null, "FID=? and
            // FNAME=?", null).
            if (isOrderBy)
            {
                return Get(whereClause, context, (string)null, null);
            }
            else
            {
                return Get(whereClause, (string)null, context, null);
            }
        }

        /// <summary>
        /// 获取EPadrecordTransData实体信息的集合(从指定的数据库中获取)
        /// </summary>
        /// <param name="whereClause">获取的条件语句，如FID＝1</param>
        /// <param name="isOrderBy">如果为True，则获取查询所得的Sql语句的拼接语句，为False则为EPadrecordTransData的拼接条件语句</param>
        /// <param name="context">
        /// 当isOrderBy为True时，context值形如"FID ASC,FNAME DESC"
        /// 当isOrderBy为False时， context值形如"FID=? and FNAME=?"
        /// </param>
        /// <param name="otherConnectionStringIndex">数据库索引，0：中间库；1：院内正式库</param>
        /// <returns>获取的EPadrecordTransData实体集合</returns>
        public EntityList<EPadrecordTransData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Routes context to orderBy or sqlText, as above, and passes the caller's connection
            // index through.
            if (isOrderBy)
            {
                return Get(whereClause, context, (string)null, otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause, (string)null, context, otherConnectionStringIndex);
            }
        }

        /// <summary>
        /// 获取EPadrecordTransData实体信息的集合(从当前连接对应的数据库中获取)
        /// </summary>
        /// <param name="whereClause">获取的条件语句，如FID＝1</param>
        /// <param name="orderBy">排序字符串</param>
        /// <param name="sqlText">自定义查询语句</param>
        /// <returns>获取的EPadrecordTransData实体集合</returns>
        public EntityList<EPadrecordTransData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 获取EPadrecordTransData实体信息的集合(从指定的数据库中获取)
        /// </summary>
        /// <param name="whereClause">获取的条件语句，如FID＝1</param>
        /// <param name="orderBy">排序字符串</param>
        /// <param name="sqlText">自定义查询语句</param>
        /// <param name="otherConnectionStringIndex">数据库索引，0：中间库；1：院内正式库</param>
        /// <returns>获取的EPadrecordTransData实体集合</returns>
        public EntityList<EPadrecordTransData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Same open, query and close shape as GetAll. Here whereClause, orderBy and sqlText
            // are all handed to dao.Get.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EPadrecordTransDAO dao = new EPadrecordTransDAO(data);
                EntityList<EPadrecordTransData> list = dao.Get(whereClause, orderBy, sqlText);
                return list;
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

        #endregion

        #region GetByPrimaryKey

        /// <summary>
        /// 根据EPadrecordTransData实体主键的字段信息获取当前（如id=12，name=“张三”）的EPadrecordTransData实体
        /// </summary>
        /// <{Parameters}>EPadrecordTransData实体主键的字段信息</<{Parameters}>
        /// <returns>获取的EPadrecordTransData实体</returns>
        public EPadrecordTransData GetByPrimaryKey(string padrecordtransid)
        {
            // Looks up by key only, with no custom SQL, on the default connection.
            return GetByPrimaryKey(padrecordtransid, (string)null, null);
        }

        /// <summary>
        /// 根据EPadrecordTransData实体主键的字段信息获取当前（如id=12，name=“张三”）的EPadrecordTransData实体
        /// </summary>
        /// <{Parameters}>EPadrecordTransData实体主键的字段信息</<{Parameters}>
        /// <param name="otherConnectionStringIndex">数据库索引，0：中间库；1：院内正式库</param>
        /// <returns>获取的EPadrecordTransData实体</returns>
        public EPadrecordTransData GetByPrimaryKey(string padrecordtransid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(padrecordtransid, (string)null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 根据EPadrecordTransData实体主键的字段信息获取当前（如id=12，name=“张三”）的EPadrecordTransData实体
        /// </summary>
        /// <{Parameters}>EPadrecordTransData实体主键的字段信息</<{Parameters}>
        /// <param name="sqlText">查询的sql语句</param>
        /// <returns>获取的EPadrecordTransData实体</returns>
        public EPadrecordTransData GetByPrimaryKey(string padrecordtransid, string sqlText)
        {
            return GetByPrimaryKey(padrecordtransid, sqlText, null);
        }

        /// <summary>
        /// 根据EPadrecordTransData实体主键的字段信息获取当前（如id=12，name=“张三”）的EPadrecordTransData实体
        /// </summary>
        /// <{Parameters}>EPadrecordTransData实体主键的字段信息</<{Parameters}>
        /// <param name="sqlText">查询的sql语句</param>
        /// <param name="otherConnectionStringIndex">数据库索引，0：中间库；1：院内正式库</param>
        /// <returns>获取的EPadrecordTransData实体</returns>
        public EPadrecordTransData GetByPrimaryKey(string padrecordtransid, string sqlText, int? otherConnectionStringIndex)
        {
            // Returns whatever the DAO returns for the key. What comes back when no row matches is
            // decided by dao.GetByPrimaryKey.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EPadrecordTransDAO dao = new EPadrecordTransDAO(data);
                EPadrecordTransData entity = dao.GetByPrimaryKey(padrecordtransid, sqlText);
                return entity;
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

        #endregion

        #region GetFK

        /// <summary>
        /// 根据住院号和住院次数获取EPadrecordTransData实体的集合(从指定的数据库中获取)
        /// </summary>
        /// <returns>获取的EPadrecordTransData实体集合</returns> 
        public EntityList<EPadrecordTransData> GetByInHosIDAndInHosTimes(string inHosID, int inHosTimes, int? otherConnectionStringIndex)
        {
            // This lookup has only one overload, so callers must pass the connection index
            // themselves, null included. It is a read with no transaction, like the other queries.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EPadrecordTransDAO dao = new EPadrecordTransDAO(data);
                EntityList<EPadrecordTransData> entityList = dao.GetByInHosIDAndInHosTimes(inHosID, inHosTimes);
                return entityList;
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

        #endregion

        #region 通用方法进行更新操作
        /// <summary>
        /// 更换医生
        /// </summary>
        public void ChangeDoctor(string inhosid, string inhostime, string docUserid, EPadrecordTransData entity, int? otherConnectionStringIndex)
        {
            // Both steps share one transaction. If inserting the transfer record fails, the doctor
            // change on the inpatient record is rolled back too.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();
            try
            {
                //1、住院病人医生病人界面替换医生 in_hosrecord HOS_INHOS_RECORD
                InHosRecordDAO hosRecordDao = new InHosRecordDAO(data);

                //更新HOS_INHOS_RECORD
                hosRecordDao.TranInhosChargeDoc(inhosid, inhostime, docUserid);

                //2、添加替换明细（主表）
                EPadrecordTransDAO tmpDao = new EPadrecordTransDAO(data);
                // Stamps Dealtime with the server's local clock, overwriting any caller value. The
                // entity's other fields are inserted as supplied.
                entity.Dealtime = DateTime.Now;
                // The key comes from EMaxValueDAO.GetMaxNo, which is called without the data
                // object, rather than from MaxSerialNo as in Insert. It is then left-padded with
                // '0' to ten characters, so "123" becomes "0000000123". A result longer than ten
                // characters is left as it is.
                entity.Padrecordtransid = EMaxValueDAO.GetMaxNo("E_PADRECORD_TRANS").PadLeft(10,'0');
                tmpDao.Insert(entity);

                tran.Commit();
            }

            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #endregion
    }
}
