/*
 * Wraps a data access object for the delivery-room birth-process observation records with
 * connection and transaction handling. Every write method ends up in Common, which opens the
 * chosen connection and starts one transaction. Common then hands a DAO bound to that connection
 * to a lambda and commits or rolls back. Read methods open and close a connection without a
 * transaction. New rows get their key from EMaxValueDAO.GetMaxNo before insertion, and
 * AcceptChange is called on entities or lists after their writes succeed. Failures inside the try
 * blocks are rethrown as LogonException carrying the original exception.
 */
using System;
using IBusinessRules.His.DeliveryRoom;
using SystemFramework.NewCommon;
using EntityData.His.DeliveryRoom;
using EntityDAO.His.DeliveryRoom;
using EntityDAO.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.DeliveryRoom
{
    //<Summary>
    //名称：DRBirthprocessobservationrecordRules
    //功能描述：DR_BirthprocessObservationRecord数据表实现类
    //</Summary>
    public class DRBirthprocessobservationrecordRules : BusinessRulesBase, IDRBirthprocessobservationrecordRules
    {
        /// <Summary>
        /// 基础方法，保证事务性的提交
        /// <para>其它连接字符串的Index</para>
        /// </Summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, DRBirthprocessobservationrecordDAO, int> func)
        {
            // Getting and opening the connection happen before the try, so a failure here
            // propagates unwrapped and Close is not called; only work from the DAO construction
            // onward is covered by rollback and Close.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            // The transaction is tied to the same IDataAccess that the DAO receives, so every DAO
            // call inside func commits or rolls back together; Begin also runs before the try.
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                DRBirthprocessobservationrecordDAO dao = new DRBirthprocessobservationrecordDAO(data);
                // func gets both the data access and a DAO built on it, and its return value is
                // passed back unchanged after Commit; a batch lambda that returns 1 yields 1 no
                // matter how many rows it touched.
                int result = func(data, dao);
                trans.Commit();
                return result;
            }
            catch (Exception ex)
            {
                // Rollback runs for any exception from func or from Commit itself, undoing every
                // statement issued in this call; the original exception becomes the inner
                // exception of LogonException and its message is copied.
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs on success, after a rollback and while the rethrow leaves the method,
                // so each call owns its connection from Open to Close and shares none with other
                // calls.
                data.Close();
            }
        }

        ///<Summary>
        ///将DRBirthprocessobservationrecordData插入数据表
        ///<para>entity - 需要插入的DRBirthprocessobservationrecordData实体类</para>
        ///<returns>插入的记录数</returns>
        ///</Summary>
        public int Insert(DRBirthprocessobservationrecordData entity)
        {
            // null is passed as the connection index, the same value every index-free overload in
            // this class forwards.
            return Insert(entity, null);
        }

        /// <summary>
        /// 将DRBirthprocessobservationrecordData插入数据表
        /// <para>entity - 需要插入的DRBirthprocessobservationrecordData实体类</para>
        /// <para>otherConnectionStringIndex - 其它连接字符串的Index</para>
        /// <returns>插入的记录数</returns>
        /// </summary>
        public int Insert(DRBirthprocessobservationrecordData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // GetMaxNo yields the next number for this table as a string, and the result
                // overwrites any Birthprocessid the caller set. Padding to 12 digits with zeros
                // does not change the parsed value: "57" becomes "000000000057" and
                // Convert.ToInt32 gives 57. A value past int.MaxValue throws OverflowException,
                // non-digits throw FormatException, and a null result throws at PadLeft; Common
                // rolls back each of these.
                entity.Birthprocessid = Convert.ToInt32(EMaxValueDAO.GetMaxNo("DR_BIRTHPROCESSOBSERVATIONRECORD").PadLeft(12, '0'));
                // The DAO's row count is returned, and AcceptChange only runs if the insert did
                // not throw.
                int result = dao.Insert(entity);
                entity.AcceptChange();
                return result;
            });
        }

        ///<Summary>
        ///将EntityList中的DRBirthprocessobservationrecordData插入数据表
        ///<para>list - 需要插入的EntityList实体类</para>
        ///</Summary>
        public void Insert(EntityList<DRBirthprocessobservationrecordData> list)
        {
            Insert(list, null);
        }

        /// <Summary>
        /// 将EntityList中的DRBirthprocessobservationrecordData插入数据表
        /// <para>list - 需要插入的EntityList实体类</para>
        /// <para>otherConnectionStringIndex - 其它连接字符串的Index</para>
        /// </Summary>
        public void Insert(EntityList<DRBirthprocessobservationrecordData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Each entity makes its own GetMaxNo call, so a list of three receives three
                // separate keys, all inserted in one transaction; an exception on any item rolls
                // back the earlier inserts of this call.
                foreach (DRBirthprocessobservationrecordData entity in list)
                {
                    entity.Birthprocessid = Convert.ToInt32(EMaxValueDAO.GetMaxNo("DR_BIRTHPROCESSOBSERVATIONRECORD").PadLeft(12, '0'));
                    dao.Insert(entity);
                }
                // AcceptChange is called once on the whole list after every insert succeeded; the
                // constant 1 is discarded by this void method.
                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 更新DRBirthprocessobservationrecordData数据表
        /// <para>entity - DRBirthprocessobservationrecordData的实体类</para>
        /// <returns>更新的记录数</returns>
        /// </summary>
        public int Update(DRBirthprocessobservationrecordData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// 更新DRBirthprocessobservationrecordData数据表
        /// <para>entity - DRBirthprocessobservationrecordData的实体类</para>
        /// <para>otherConnectionStringIndex - 其它连接字符串的Index</para>
        /// <returns>更新的记录数</returns>
        /// </summary>
        public int Update(DRBirthprocessobservationrecordData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The entity is written whatever its EditState; the DAO's count is returned as is,
                // and AcceptChange follows only a successful update.
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
        }

        /// <summary>
        /// 更新EntityList中的DRBirthprocessobservationrecordData数据表
        /// <para>list - DRBirthprocessobservationrecordData的实体集类</para>
        /// </summary>
        public void Update(EntityList<DRBirthprocessobservationrecordData> list)
        {
            // Forwards with a null connection index; every entity is written in one transaction.
            Update(list, null);
        }

        /// <summary>
        /// 更新EntityList中的DRBirthprocessobservationrecordData数据表
        /// <para>list - DRBirthprocessobservationrecordData的实体集类></para>
        /// <para>otherConnectionStringIndex - 其它连接字符串的Index></para>
        /// </summary>
        public void Update(EntityList<DRBirthprocessobservationrecordData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Every entity in the list is updated regardless of EditState, all in one
                // transaction, and per-row counts are ignored.
                foreach (DRBirthprocessobservationrecordData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 根据主键删除DRBirthprocessobservationrecordData表的记录
        /// <para>birthprocessid - 主键</para>
        /// <returns>删除的记录数</returns>
        /// </summary>
        public int Delete(int birthprocessid)
        {
            // Forwards with a null connection index; the int argument selects the key-based
            // delete, not the string overload.
            return Delete(birthprocessid, null);
        }

        /// <summary>
        /// 根据主键删除DRBirthprocessobservationrecordData表的记录
        /// <para>birthprocessid - 主键</para>
        /// <para>otherConnectionStringIndex - 其它连接字符串的Index</para>
        /// <returns>删除的记录数</returns>
        /// </summary>
        public int Delete(int birthprocessid, int? otherConnectionStringIndex)
        {
            // A single delete by key in its own transaction; the DAO's count is returned.
            return this.Common(otherConnectionStringIndex, (data, dao) => dao.Delete(birthprocessid));
        }


        /// <summary>
        /// 根据分娩登记Id删除观察记录
        /// </summary>
        /// <param name="BirthRegistration">分娩登记Id</param>
        /// <returns></returns>
        public int Delete(string BirthRegistration)
        {
            return Delete(BirthRegistration, null);
        }


        /// <summary>
        /// 根据分娩登记Id删除观察记录
        /// </summary>
        /// <param name="BirthRegistration">分娩登记Id</param>
        /// <returns></returns>
        public int Delete(string BirthRegistration, int? otherConnectionStringIndex)
        {
            // The string argument routes to the DAO's string overload of Delete, the registration
            // Id in the summary above. C# picks the overload by argument type, so a numeric string
            // still lands here rather than in Delete(int).
            return this.Common(otherConnectionStringIndex, (data, dao) => dao.Delete(BirthRegistration));
        }



        /// <summary>
        /// 根据指定的实体类删除DRBirthprocessobservationrecordData表的记录
        /// <para>entity - DRBirthprocessobservationrecordData的实体类</para>
        /// <returns>删除的记录数</returns>
        /// </summary>
        public int Delete(DRBirthprocessobservationrecordData entity)
        {
            // Only Birthprocessid is read from the entity, and its edit state is ignored. A null
            // entity throws NullReferenceException before any connection is opened.
            return Delete(entity.Birthprocessid);
        }

        /// <summary>
        /// 根据指定的实体类删除DRBirthprocessobservationrecordData表的记录
        /// <para>entity - DRBirthprocessobservationrecordData的实体类</para>
        /// <para>otherConnectionStringIndex - 其它连接字符串的Index</para>
        /// <returns>删除的记录数</returns>
        /// </summary>
        public int Delete(DRBirthprocessobservationrecordData entity, int? otherConnectionStringIndex)
        {
            // Reads only Birthprocessid and forwards to Delete(int, int?), so the delete runs in
            // that method's own transaction.
            return Delete(entity.Birthprocessid, otherConnectionStringIndex);
        }

        /// <summary>
        /// 删除EntityList中的DRBirthprocessobservationrecordData数据表的记录
        /// <para>list - DRBirthprocessobservationrecordData的实体集类</para>
        /// </summary>
        public void Delete(EntityList<DRBirthprocessobservationrecordData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// 删除EntityList中的DRBirthprocessobservationrecordData数据表的记录
        /// <para>list - DRBirthprocessobservationrecordData的实体集类</para>
        /// <para>otherConnectionStringIndex - 其它连接字符串的Index</para>
        /// </summary>
        public void Delete(EntityList<DRBirthprocessobservationrecordData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Each entity is deleted by Birthprocessid inside one transaction, whatever its
                // EditState; DeleteList is not read here.
                foreach (DRBirthprocessobservationrecordData entity in list)
                {
                    dao.Delete(entity.Birthprocessid);
                }

                return 1;
            });
        }

        /// <summary>
        /// 保存DRBirthprocessobservationrecordData数据表
        /// <para>entity - DRBirthprocessobservationrecordData的实体类</para>
        /// </summary>
        public void Save(DRBirthprocessobservationrecordData entity)
        {
            // Forwards with a null connection index; the entity's EditState decides what gets
            // written.
            Save(entity, null);
        }

        /// <summary>
        /// 保存DRBirthprocessobservationrecordData数据表
        /// <para>entity - DRBirthprocessobservationrecordData的实体类</para>
        /// <para>otherConnectionStringIndex - 其它连接字符串的Index</para>
        /// </summary>
        public void Save(DRBirthprocessobservationrecordData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The edit state selects the write: Added gets a fresh key and is inserted,
                // Deleted is removed by key, and Modified is updated.
                switch (entity.EditState)
                {
                    case EntityState.Added:
                        entity.Birthprocessid = Convert.ToInt32(EMaxValueDAO.GetMaxNo("DR_BIRTHPROCESSOBSERVATIONRECORD").PadLeft(12, '0'));
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Birthprocessid);
                        break;
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    default:
                        // Any other state returns before AcceptChange, so nothing is written and
                        // the state is left untouched; Common still commits the empty transaction.
                        return 1;
                }
                // Reached only after one of the three writes succeeded.
                entity.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 保存EntityList中的DRBirthprocessobservationrecordData数据
        /// <para>list - DRBirthprocessobservationrecordData的实体集类</para>
        /// </summary>
        public void Save(EntityList<DRBirthprocessobservationrecordData> list)
        {
            // Forwards with a null connection index; both the list items and its DeleteList are
            // handled in one transaction.
            Save(list, null);
        }

        /// <summary>
        /// 保存EntityList中的DRBirthprocessobservationrecordData数据表
        /// <para>list - DRBirthprocessobservationrecordData的实体集类</para>
        /// <para>otherConnectionStringIndex - 其它连接字符串的Index</para>
        /// </summary>
        public void Save(EntityList<DRBirthprocessobservationrecordData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (DRBirthprocessobservationrecordData entity in list)
                {
                    // Same dispatch as the single-entity Save but with no default branch, so
                    // entities in other states are skipped and the loop continues.
                    switch (entity.EditState)
                    {
                        case EntityState.Added:
                            entity.Birthprocessid = Convert.ToInt32(EMaxValueDAO.GetMaxNo("DR_BIRTHPROCESSOBSERVATIONRECORD").PadLeft(12, '0'));
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Birthprocessid);
                            break;
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                    }
                }
                // DeleteList is walked after the loop above, so its deletes follow every insert
                // and update of this call in the same transaction. Each entry is deleted by key,
                // and a null DeleteList is skipped.
                if (list.DeleteList != null)
                {
                    foreach (DRBirthprocessobservationrecordData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Birthprocessid);
                    }
                }

                // AcceptChange runs once, after both passes. If any write fails, Common rolls back
                // the whole batch and this line is not reached.
                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 得到DRBirthprocessobservationrecordData表中所有实体类集合EntityList
        /// </summary>
        public EntityList<DRBirthprocessobservationrecordData> GetAll()
        {
            // Both strings are null here, so this class passes no ordering or condition text to
            // the DAO.
            return GetAll(null, null, null);
        }

        /// <summary>
        /// 得到DRBirthprocessobservationrecordData表中所有实体类集合EntityList
        /// <para>otherConnectionStringIndex - 其它连接字符串的Index</para>
        /// </summary>
        public EntityList<DRBirthprocessobservationrecordData> GetAll(int? otherConnectionStringIndex)
        {
            // Same as the parameterless overload but on the connection picked by the index.
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 得到DRBirthprocessobservationrecordData表中所有实体类集合EntityList
        /// <para>isOrderBy - 判断context的排序或条件</para>
        /// <para>context - 排序字符串或条件</para>
        /// </summary>
        public EntityList<DRBirthprocessobservationrecordData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy decides which slot context fills. GetAll(true, "x") calls GetAll("x",
            // null, null), using it as the order string, while GetAll(false, "x") calls
            // GetAll(null, "x", null), using it as the condition text.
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
        /// 得到DRBirthprocessobservationrecordData表中所有实体类集合EntityList
        /// <para>isOrderBy - 判断context的排序或条件</para>
        /// <para>context - 排序字符串或条件</para>
        /// <para>otherConnectionStringIndex - 其它连接字符串的Index</para>
        /// </summary>
        public EntityList<DRBirthprocessobservationrecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as the two-argument overload, with the connection index passed through.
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
        /// 得到DRBirthprocessobservationrecordData表中所有实体类集合EntityList
        /// <para>orderBy - 排序字符串</para>
        /// <para>sqlText - 条件</para>
        /// </summary>
        public EntityList<DRBirthprocessobservationrecordData> GetAll(string orderBy, string sqlText)
        {
            // Forwards with a null connection index.
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 得到DRBirthprocessobservationrecordData表中所有实体类集合EntityList
        /// <para>orderBy - 排序字符串</para>
        /// <para>sqlText - 条件</para>
        /// <para>otherConnectionStringIndex - 其它连接字符串的Index</para>
        /// </summary>
        public EntityList<DRBirthprocessobservationrecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads use no transaction: the connection is opened, one DAO query runs, and Close in
            // finally releases it whether the query returns or throws.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                DRBirthprocessobservationrecordDAO dao = new DRBirthprocessobservationrecordDAO(data);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                // Exceptions from the query are wrapped in LogonException with the same message; a
                // failure of Open happens before the try and is not wrapped.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据条件得到DRBirthprocessobservationrecordData表中实体类集合EntityList
        /// <para>whereClause - 条件</para>
        /// </summary>
        public EntityList<DRBirthprocessobservationrecordData> Get(string whereClause)
        {
            // Only the condition is given; orderBy, sqlText and the connection index are all null.
            return Get(whereClause, null, null, null);
        }

        /// <summary>
        /// 根据条件得到DRBirthprocessobservationrecordData表中实体类集合EntityList
        /// <para>whereClause - 条件</para>
        /// <para>otherConnectionStringIndex - 其它连接字符串的Index</para>
        /// </summary>
        public EntityList<DRBirthprocessobservationrecordData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            // Same as the one-argument overload but on the connection picked by the index.
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 根据条件得到DRBirthprocessobservationrecordData表中实体类集合EntityList
        /// <para>whereClause - 条件</para>
        /// <para>isOrderBy - 判断context的排序或条件</para>
        /// <para>context - 排序字符串或条件</para>
        /// </summary>
        public EntityList<DRBirthprocessobservationrecordData> Get(string whereClause, bool isOrderBy, string context)
        {
            // whereClause is always passed through; isOrderBy only routes context into either
            // orderBy or sqlText and leaves the other null.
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
        /// 根据条件得到DRBirthprocessobservationrecordData表中实体类集合EntityList
        /// <para>whereClause - 条件</para>
        /// <para>isOrderBy - 判断context的排序或条件</para>
        /// <para>context - 排序字符串或条件</para>
        /// <para>otherConnectionStringIndex - 其它连接字符串的Index</para>
        /// </summary>
        public EntityList<DRBirthprocessobservationrecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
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
        /// 根据条件得到DRBirthprocessobservationrecordData表中实体类集合EntityList
        /// <para>whereClause - 条件</para>
        /// <para>orderBy - 排序字符串</para>
        /// <para>sqlText - 条件</para>
        /// </summary>
        public EntityList<DRBirthprocessobservationrecordData> Get(string whereClause, string orderBy, string sqlText)
        {
            // Forwards with a null connection index.
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 根据条件得到DRBirthprocessobservationrecordData表中实体类集合EntityList
        /// <para>whereClause - 条件</para>
        /// <para>orderBy - 排序字符串</para>
        /// <para>sqlText - 条件</para>
        /// <para>otherConnectionStringIndex - 其它连接字符串的Index</para>
        /// </summary>
        public EntityList<DRBirthprocessobservationrecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                DRBirthprocessobservationrecordDAO dao = new DRBirthprocessobservationrecordDAO(data);
                // All three strings reach the DAO exactly as received.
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

        /// <summary>
        /// 根据分娩登记Id得到观察记录信息
        /// </summary>
        /// <param name="birthregistration">分娩登记Id</param>
        /// <returns></returns>
        public EntityList<DRBirthprocessobservationrecordData> GetByBirthregistration(string birthregistration, int? otherConnectionStringIndex)
        {
            // Same open, query and close pattern as GetAll, with no transaction; this method has
            // no overload without the connection index.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                DRBirthprocessobservationrecordDAO dao = new DRBirthprocessobservationrecordDAO(data);
                return dao.GetByBirthregistration(birthregistration);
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

        /// <summary>
        /// 根据主键得到DRBirthprocessobservationrecordData表中实体类集合EntityList
        /// <para>...Key - DRBirthprocessobservationrecordData表中对应字段的值</para>
        /// </summary>
        public DRBirthprocessobservationrecordData GetByPrimaryKey(int birthprocessid)
        {
            // Both the condition text and the connection index are null here.
            return GetByPrimaryKey(birthprocessid, null, null);
        }

        /// <summary>
        /// 根据主键得到DRBirthprocessobservationrecordData表中实体类集合EntityList
        /// <para>...Key - DRBirthprocessobservationrecordData表中对应字段的值</para>
        /// <para>otherConnectionStringIndex - 其它连接字符串的Index</para>
        /// </summary>
        public DRBirthprocessobservationrecordData GetByPrimaryKey(int birthprocessid, int? otherConnectionStringIndex)
        {
            // Passes a null condition text with the given connection index.
            return GetByPrimaryKey(birthprocessid, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 根据主键得到DRBirthprocessobservationrecordData表中实体类集合EntityList
        /// <para>...Key - DRBirthprocessobservationrecordData表中对应字段的值</para>
        /// <para>sqlText - 条件</para>
        /// </summary>
        public DRBirthprocessobservationrecordData GetByPrimaryKey(int birthprocessid, string sqlText)
        {
            // Passes the condition text with a null connection index.
            return GetByPrimaryKey(birthprocessid, sqlText, null);
        }

        /// <summary>
        /// 根据主键得到DRBirthprocessobservationrecordData表中实体类集合EntityList
        /// <para>...Key - DRBirthprocessobservationrecordData表中对应字段的值</para>
        /// <para>sqlText - 条件</para>
        /// <para>otherConnectionStringIndex - 其它连接字符串的Index</para>
        /// </summary>
        public DRBirthprocessobservationrecordData GetByPrimaryKey(int birthprocessid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                DRBirthprocessobservationrecordDAO dao = new DRBirthprocessobservationrecordDAO(data);
                // sqlText is passed alongside the key, and the DAO's result is returned as is: a
                // single DRBirthprocessobservationrecordData, not a list.
                return dao.GetByPrimaryKey(birthprocessid, sqlText);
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

        /// <summary>
        /// 根据分娩登记Id得到最近登记的胎心观察记录
        /// </summary>
        /// <param name="birthregistration">分娩登记Id</param>
        /// <returns></returns>
        public DRBirthprocessobservationrecordData GetLatelyBirByBirthregistration(string birthregistration, int? otherConnectionStringIndex)
        {
            // The choice of record is made by the DAO query; this method only supplies the
            // connection, closes it in finally and wraps query failures in LogonException.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                DRBirthprocessobservationrecordDAO dao = new DRBirthprocessobservationrecordDAO(data);
                return dao.GetLatelyBirByBirthregistration(birthregistration);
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
