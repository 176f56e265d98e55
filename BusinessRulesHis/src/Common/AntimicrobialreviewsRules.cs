/*
 * Provides business-layer operations for antimicrobial review records: single and batch insert,
 * update, delete, save driven by each entity's edit state, and several queries. The SQL work
 * itself is delegated to AntimicrobialreviewsDAO. Write operations go through the private helper
 * Common, which opens a data access object for an optional connection-string index, starts a
 * transaction, runs the supplied delegate, then commits or rolls back, and closes the connection
 * on both paths. Overloads without an index pass null for it. The entity queries open and close
 * their own connection without a transaction, while the four DataSet methods at the end use the
 * factory's default data access and wrap their call in a transaction.
 */
using System;
using System.Collections;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using SystemFramework;
using SystemFramework.NewCommon;

using EntityDAO.His.Common;
using EntityData.His.Common;
using IBusinessRules.His.Common;

namespace BusinessRules.His.Common
{
    /// <summary>
    /// Declares no fields; every call builds its own data access object and DAO, so an instance
    /// keeps no state between calls.
    /// </summary>
    public class AntimicrobialreviewsRules : BusinessRulesBase, IAntimicrobialreviewsRules
    {
        /// <summary>
        /// Runs func on one freshly opened connection inside one transaction and returns whatever
        /// func returns. The batch writes rely on this: a failure on any item rolls back every row
        /// already written in that call. The delegate receives the same IDataAccess that the DAO is
        /// built on.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, AntimicrobialreviewsDAO, int> func)
        {
            IDataAccess da = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            // The connection is opened before SingleTransaction is created and begun on it, so the
            // transaction and the DAO share this one open connection.
            da.Open();

            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();

            try
            {
                AntimicrobialreviewsDAO dAO = new AntimicrobialreviewsDAO(da);
                // The delegate's result passes through unchanged; the batch variants return the
                // constant 1, which their void callers discard.
                int num = func(da, dAO);

                trans.Commit();

                return num;
            }
            catch (Exception ex)
            {
                // Rolling back before rethrowing keeps partial writes from this call out of the
                // database.
                trans.Rollback();

                // Every failure, whatever its type, reaches the caller as a LogonException
                // carrying the original message, with the original exception as its inner
                // exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after both a commit and a rollback, so the connection is closed even when
                // the exception is rethrown.
                da.Close();
            }
        }
        //-------------------------------------------------

        //新增
        #region 新增

        public int Insert(AntimicrobialreviewsData entity)
        {
            return Insert(entity, null);
        }

        public int Insert(AntimicrobialreviewsData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // If dao.Insert throws, control jumps to the catch in Common and the AcceptChange
                // below is skipped, so the entity keeps its current change state.
                int num = dao.Insert(entity);

                entity.AcceptChange();

                return num;
            });
        }
        public void Insert(EntityList<AntimicrobialreviewsData> list)
        {
            Insert(list, null);
        }

        public void Insert(EntityList<AntimicrobialreviewsData> list, int? otherConnectionStringIndex)
        {
            // Every item in the list is inserted inside the single transaction that Common opens.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (AntimicrobialreviewsData entity in list)
                {
                    dao.Insert(entity);
                }

                // AcceptChange is called once, after all inserts succeed; if any item fails, the
                // whole list is rolled back and left unaccepted.
                list.AcceptChange();

                return 1;
            });
        }
        #endregion


        //修改
        #region 修改
        public int Update(AntimicrobialreviewsData entity)
        {
            return Update(entity, null);
        }

        public int Update(AntimicrobialreviewsData entity, int? otherConnectionStringIndex)
        {
            // Same flow as the single insert: the DAO's count is returned, and AcceptChange runs
            // only if the update did not throw.
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                int num = dao.Update(entity);

                entity.AcceptChange();

                return num;
            });
        }
        public void Update(EntityList<AntimicrobialreviewsData> list)
        {
            Update(list, null);
        }

        public void Update(EntityList<AntimicrobialreviewsData> list, int? otherConnectionStringIndex)
        {
            // Updates every item inside one transaction and accepts the list's changes only after
            // the last update returns.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (AntimicrobialreviewsData entity in list)
                {
                    dao.Update(entity);
                }

                list.AcceptChange();

                return 1;
            });
        }
        #endregion

        //删除
        #region 删除

        /// <summary>
        /// 按主键删除
        /// </summary>

        public int Delete(int currentinhosmark, string inhosid, string leechdomno, DateTime medicationtime)
        {
            return Delete(currentinhosmark, inhosid, leechdomno, medicationtime, null);
        }

        /// <summary>
        /// Deletes by the four-part key and returns the DAO's count; no entity is involved, so no
        /// change state is reset.
        /// </summary>
        public int Delete(int currentinhosmark, string inhosid, string leechdomno, DateTime medicationtime, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                return dao.Delete(currentinhosmark, inhosid, leechdomno, medicationtime);
            });
        }

        /// <summary>
        /// 按实体删除
        /// </summary>
        public int Delete(AntimicrobialreviewsData entity)
        {
            // Reads the four key properties from the entity and forwards them to the key-based
            // overload with a null connection index.
            return Delete(entity.Currentinhosmark, entity.Inhosid, entity.Leechdomno, entity.Medicationtime);
        }

        public int Delete(AntimicrobialreviewsData entity, int? otherConnectionStringIndex)
        {
            int num = Delete(entity.Currentinhosmark, entity.Inhosid, entity.Leechdomno, entity.Medicationtime,otherConnectionStringIndex);

            return num;
        }
        public void Delete(EntityList<AntimicrobialreviewsData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// Deletes each item by its key inside one transaction; unlike the insert and update
        /// batches, AcceptChange is not called on the list.
        /// </summary>
        public void Delete(EntityList<AntimicrobialreviewsData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (AntimicrobialreviewsData entity in list)
                {
                    dao.Delete(entity.Currentinhosmark, entity.Inhosid, entity.Leechdomno, entity.Medicationtime);
                }

                return 1;
            });
        }
        #endregion

        public void Save(AntimicrobialreviewsData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// Chooses the DAO call from EditState. For example, an Added entity is inserted and then
        /// accepted, while a Deleted entity is removed by its four key values.
        /// </summary>
        public void Save(AntimicrobialreviewsData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Currentinhosmark, entity.Inhosid, entity.Leechdomno, entity.Medicationtime);
                        break;
                    default:
                        // Any other state makes no database call and returns before AcceptChange.
                        // Common still opens, begins and commits an empty transaction for it.
                        return 1;
                }

                // Reached only after a Modified, Added or Deleted entity's DAO call returns
                // without throwing.
                entity.AcceptChange();

                return 1;
            });
        }
        public void Save(EntityList<AntimicrobialreviewsData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// Applies each item's own EditState, then processes DeleteList, all inside one
        /// transaction.
        /// </summary>
        public void Save(EntityList<AntimicrobialreviewsData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (AntimicrobialreviewsData entity in list)
                {
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Currentinhosmark, entity.Inhosid, entity.Leechdomno, entity.Medicationtime);
                            break;
                        default:
                            // Items whose state is not Modified, Added or Deleted are skipped
                            // without a database call.
                            break;
                    }
                }

                // Entities in DeleteList are deleted by key after the pass over the list's own
                // items; a null DeleteList is skipped.
                if (list.DeleteList != null)
                {
                    foreach (AntimicrobialreviewsData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Currentinhosmark, entity.Inhosid, entity.Leechdomno, entity.Medicationtime);
                    }
                }
                // Called once, after every update, insert and delete in both passes has returned.
                list.AcceptChange();

                return 1;
            });
        }
        #region 查询
        /// <summary>
        /// 获取表的所有行实体
        /// </summary>
        /// <returns></returns>
        public EntityList<AntimicrobialreviewsData> GetAll()
        {
            // Forwards null for orderBy, sqlText and the connection index.
            return GetAll(null, null, null);
        }

        public EntityList<AntimicrobialreviewsData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }


        /// <summary>
        /// isOrderBy decides which slot context fills. For example, GetAll(true, "Inhosid") becomes
        /// GetAll("Inhosid", null, null), and GetAll(false, text) passes text as sqlText.
        /// </summary>
        public EntityList<AntimicrobialreviewsData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                //orderby ...
                return GetAll(context, null, null);
            }
            else
            {
                return GetAll(null, context, null);
            }
        }

        /// <summary>
        /// Same routing as the overload above, with the connection index passed through.
        /// </summary>
        public EntityList<AntimicrobialreviewsData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                //orderby ...
                return GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll(null, context, otherConnectionStringIndex);
            }
        }

        public EntityList<AntimicrobialreviewsData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText,null);
        }

        /// <summary>
        /// 获取表的所有行实体
        /// </summary>
        /// <param name="orderBy">排序原则</param>
        /// <returns></returns>
        public EntityList<AntimicrobialreviewsData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads take no transaction; the connection is opened here and closed in the finally
            // block.
            IDataAccess da = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            da.Open();

            try
            {
                AntimicrobialreviewsDAO dAO = new AntimicrobialreviewsDAO(da);
                // The DAO's list is returned from inside the try block; the finally block still
                // closes the connection before the caller receives the list.
                return dAO.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                // Read failures are wrapped the same way as write failures, keeping the original
                // as the inner exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();

            }
        }


        public EntityList<AntimicrobialreviewsData> Get(string whereClause)
        {
            // Forwards null for orderBy, sqlText and the connection index.
            return Get(whereClause, null, null, null);
        }

        public EntityList<AntimicrobialreviewsData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// As with GetAll, isOrderBy routes context into orderBy when true and into sqlText when
        /// false; whereClause is passed through unchanged.
        /// </summary>
        public EntityList<AntimicrobialreviewsData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                //orderby ...
                return Get(whereClause, context, null, null);
            }
            else
            {
                return Get(whereClause, null, context, null);
            }      
        }

        public EntityList<AntimicrobialreviewsData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                //orderby ...
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause, null, context, otherConnectionStringIndex);
            }
        }

        public EntityList<AntimicrobialreviewsData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }
        /// <summary>
        /// 根据指定条件获取表的行实体
        /// </summary>
        /// <param name="whereClause">查询条件,不用包含Where关键词</param>
        /// <param name="orderBy">排序原则</param>
        /// <returns></returns>
        public EntityList<AntimicrobialreviewsData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Same open, query and close sequence as GetAll, without a transaction.
            IDataAccess da = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            da.Open();

            try
            {
                AntimicrobialreviewsDAO dAO = new AntimicrobialreviewsDAO(da);
                // whereClause, orderBy and sqlText are handed to the DAO unchanged.
                return dAO.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        public AntimicrobialreviewsData GetByPrimaryKey(int currentinhosmark, string inhosid, string leechdomno, DateTime medicationtime)
        {
            // Forwards null for both sqlText and the connection index.
            return GetByPrimaryKey(currentinhosmark, inhosid, leechdomno, medicationtime,null,null);
        }

        public AntimicrobialreviewsData GetByPrimaryKey(int currentinhosmark, string inhosid, string leechdomno, DateTime medicationtime, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(currentinhosmark, inhosid, leechdomno, medicationtime, null, otherConnectionStringIndex);
        }

        public AntimicrobialreviewsData GetByPrimaryKey(int currentinhosmark, string inhosid, string leechdomno, DateTime medicationtime, string sqlText)
        {
            return GetByPrimaryKey(currentinhosmark, inhosid, leechdomno, medicationtime, sqlText, null);
        }

        /// <summary>
        /// 按主键获取表的行实体
        /// </summary>
        /// <param name="sqlText">SQL文</param>
        /// <returns></returns>
        public AntimicrobialreviewsData GetByPrimaryKey(int currentinhosmark, string inhosid, string leechdomno, DateTime medicationtime, string sqlText, int? otherConnectionStringIndex)
        {
            // Same open, query and close sequence as GetAll, without a transaction.
            IDataAccess da = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            da.Open();

            try
            {
                AntimicrobialreviewsDAO dAO = new AntimicrobialreviewsDAO(da);
                // Whatever the DAO returns for this key, including any value it uses for "not
                // found", is passed straight back.
                return dAO.GetByPrimaryKey(currentinhosmark, inhosid, leechdomno, medicationtime, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
      
        //根据自动插入的药物组合查询结果
        #region GetCombinationinInfo(DateTime startTime, DateTime endTime)
        public System.Data.DataSet GetCombinationinInfo(DateTime startTime, DateTime endTime)
        {
            // Takes no connection index and always uses the factory's default data access, and
            // wraps this read in a transaction.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();

            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();

            try
            {
                AntimicrobialreviewsDAO dao = new AntimicrobialreviewsDAO(da);
                // The start and end times go to the DAO unchanged; the DataSet is returned after
                // the commit.
                System.Data.DataSet ds = dao.GetCombinationinInfo(startTime, endTime);

                trans.Commit();

                return ds;
            }
            catch (Exception ex)
            {
                trans.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();

            }
        }
        #endregion
        #region GetDrugList(string inhosid, DateTime TRUEEXECDATE)
        /// <summary>
        /// Follows the same pattern as GetCombinationinInfo, on the default data access, passing
        /// inhosid and TRUEEXECDATE straight to the DAO.
        /// </summary>
        public System.Data.DataSet GetDrugList(string inhosid, DateTime TRUEEXECDATE)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();

            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();

            try
            {
                AntimicrobialreviewsDAO dao = new AntimicrobialreviewsDAO(da);
                System.Data.DataSet ds = dao.GetDrugList(inhosid, TRUEEXECDATE);

                trans.Commit();

                return ds;
            }
            catch (Exception ex)
            {
                trans.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();

            }
        }
        #endregion
        #region Insert(System.Collections.ArrayList KeyValue)
        /// <summary>
        /// Unlike the entity inserts, this overload takes an ArrayList, returns the DataSet the DAO
        /// produces, uses the default data access rather than an index, and calls no AcceptChange.
        /// </summary>
        public System.Data.DataSet Insert(System.Collections.ArrayList KeyValue)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();

            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();

            try
            {
                AntimicrobialreviewsDAO dao = new AntimicrobialreviewsDAO(da);
                // The DAO call runs inside the transaction, so a failure rolls back whatever it
                // wrote before the exception is wrapped.
                System.Data.DataSet ds = dao.Insert(KeyValue);

                trans.Commit();

                return ds;
            }
            catch (Exception ex)
            {
                trans.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();

            }
        }
        #endregion
        #region GetOfficeInfo()
        /// <summary>
        /// 获取药剂科组
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet GetOfficeInfo()
        {
            // Uses the default data access and a transaction, in the same way as the other DataSet
            // methods above.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();

            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();

            try
            {
                AntimicrobialreviewsDAO dao = new AntimicrobialreviewsDAO(da);
                // The DAO's DataSet is returned unchanged after the commit; the connection is
                // closed in the finally block below.
                System.Data.DataSet ds = dao.GetOfficeInfo();

                trans.Commit();

                return ds;
            }
            catch (Exception ex)
            {
                trans.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();

            }
        }
        #endregion
        #endregion
    }
}
