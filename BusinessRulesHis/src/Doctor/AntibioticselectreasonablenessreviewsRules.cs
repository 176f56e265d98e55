/*
 * Implements create, update, delete, save and query operations for
 * AntibioticselectreasonablenessreviewsData entities on top of
 * AntibioticselectreasonablenessreviewsDAO. Most public methods come in pairs: the shorter
 * overload passes null as otherConnectionStringIndex to the longer one, which does the work. Every
 * write path goes through Common, which opens a connection chosen by that index, runs the supplied
 * delegate inside one SingleTransaction, and then commits, or rolls back and rethrows as
 * LogonException. Reads open and close their own connection without a transaction. Records are
 * identified by a five-part key taken in the order childno, currentinhosmark, inhosid,
 * operationno, parentno. After a successful write, entities or lists are marked accepted with
 * AcceptChange, except in the list Delete.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using EntityDAO.His.Doctor;
using EntityData.His.Doctor;
using SystemFramework.NewCommon;
using IBusinessRules.His.Doctor;

namespace BusinessRules.His.Doctor
{
    /// <summary>
    /// 手术患者抗菌药物使用情况合理性审查表实现业务逻辑。
    /// </summary>
    public class AntibioticselectreasonablenessreviewsRules : BusinessRulesBase, IAntibioticselectreasonablenessreviewsRules
    {

        #region 基础方法
        /// <summary>
        /// Shared transaction wrapper for all writes. The delegate receives both the open
        /// dataAccess and a DAO bound to it, so anything it does runs in the same transaction. The
        /// delegate's int result is returned only after Commit succeeds.
        /// </summary>
        int Common(int? otherConnectionStringIndex, Func<IDataAccess, AntibioticselectreasonablenessreviewsDAO, int> func)
        {
            // The connection is chosen by GetDataAccessByConnectionStringIndex from the inherited
            // base class. The index is forwarded exactly as the caller passed it, including null.
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            SingleTransaction trans = new SingleTransaction(dataAccess);
            trans.Begin();

            try
            {
                // The DAO is created fresh on every call. No DAO or connection is shared between
                // calls to this class.
                var result = func(dataAccess, new AntibioticselectreasonablenessreviewsDAO(dataAccess));
                // Commit happens after the delegate returns, so any AcceptChange inside the
                // delegate has already run by this point.
                trans.Commit();
                return result;
            }
            catch (Exception ex)
            {
                // Any exception from the delegate, the DAO or Commit ends up here. The whole batch
                // is undone, then rethrown as a LogonException that keeps the original as its
                // inner exception.
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 新增

        /// <summary>
        /// 新增AntibioticselectreasonablenessreviewsData数据
        /// </summary>
        /// <param name="entity">Antibioticselectreasonableness数据对象</param>
        public int Insert(AntibioticselectreasonablenessreviewsData entity)
        {
            // Forwards with a null connection index. The single-parameter overloads throughout
            // this class follow the same pattern.
            return Insert(entity, null);
        }
        /// <summary>
        /// 新增AntibioticselectreasonablenessreviewsData数据
        /// </summary>
        /// <param name="entity">Antibioticselectreasonableness数据对象</param>
        /// <param name="otherConnectionStringIndex">其他连接对象的索引</param>
        public int Insert(AntibioticselectreasonablenessreviewsData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The DAO's return value is passed out through Common to the caller.
                int result = dao.Insert(entity);
                // Marks the entity accepted inside the transaction delegate, before Common
                // commits.
                entity.AcceptChange();
                return result;
            });
        }
        /// <summary>
        /// 新增AntibioticselectreasonablenessreviewsData数据
        /// </summary>
        /// <param name="list">Antibioticselectreasonableness数据对象列表</param>
        public void Insert(EntityList<AntibioticselectreasonablenessreviewsData> list)
        {
            Insert(list, null);
        }
        /// <summary>
        /// 新增AntibioticselectreasonablenessreviewsData数据
        /// </summary>
        /// <param name="list">Antibioticselectreasonableness数据对象列表</param>
        /// <param name="otherConnectionStringIndex">其他连接对象的索引</param>
        public void Insert(EntityList<AntibioticselectreasonablenessreviewsData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // All inserts share one transaction, so if any single insert throws, none of the
                // list is kept.
                foreach (AntibioticselectreasonablenessreviewsData entity in list)
                {
                    dao.Insert(entity);
                }
                list.AcceptChange();
                // The per-entity results from dao.Insert are discarded and the constant 1 is
                // returned, which this void method ignores. An empty list still opens, commits and
                // closes a transaction.
                return 1;
            });
        }
        #endregion

        #region 修改

        /// <summary>
        /// 修改AntibioticselectreasonablenessreviewsData数据
        /// </summary>
        /// <param name="entity">Antibioticselectreasonableness数据对象</param>
        public int Update(AntibioticselectreasonablenessreviewsData entity)
        {
            return Update(entity, null);
        }
        /// <summary>
        /// 修改AntibioticselectreasonablenessreviewsData数据
        /// </summary>
        /// <param name="entity">Antibioticselectreasonableness数据对象</param>
        /// <param name="otherConnectionStringIndex">其他连接对象的索引</param>
        public int Update(AntibioticselectreasonablenessreviewsData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Same pattern as the single Insert: the DAO result is returned, and the entity is
                // accepted before the commit.
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
        }
        /// <summary>
        /// 修改AntibioticselectreasonablenessreviewsData数据
        /// </summary>
        /// <param name="list">Antibioticselectreasonableness数据对象列表</param>
        public void Update(EntityList<AntibioticselectreasonablenessreviewsData> list)
        {
            Update(list, null);
        }
        /// <summary>
        /// 修改AntibioticselectreasonablenessreviewsData数据
        /// </summary>
        /// <param name="list">Antibioticselectreasonableness数据对象列表</param>
        /// <param name="otherConnectionStringIndex">其他连接对象的索引</param>
        public void Update(EntityList<AntibioticselectreasonablenessreviewsData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (AntibioticselectreasonablenessreviewsData entity in list)
                {
                    dao.Update(entity);
                }
                // Accepts the whole list after every update has run without error. If one update
                // throws, control never reaches this line.
                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region 根据主键删除

        /// <summary>
        /// 根据主键删除AntibioticselectreasonablenessreviewsData数据
        /// </summary>
        public int Delete(int childno, int currentinhosmark, string inhosid, string operationno, int parentno)
        {
            return Delete(childno, currentinhosmark, inhosid, operationno, parentno, null);
        }

        /// <summary>
        /// 根据主键删除AntibioticselectreasonablenessreviewsData数据
        /// </summary>
        /// <param name="otherConnectionStringIndex">其他连接对象的索引</param>
        public int Delete(int childno, int currentinhosmark, string inhosid, string operationno, int parentno, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The five key values are passed straight to the DAO, and its int result becomes
                // this method's return value.
                return dao.Delete(childno, currentinhosmark, inhosid, operationno, parentno);
            });        
        }

        /// <summary>
        /// 根据主键删除AntibioticselectreasonablenessreviewsData数据
        /// </summary>
        /// <param name="entity">Antibioticselectreasonableness数据对象</param>
        public int Delete(AntibioticselectreasonablenessreviewsData entity)
        {
            // Reads the key from the entity's properties. Because it goes through the null-index
            // overload, the entity's EditState plays no part and it is not marked accepted.
            return Delete(entity.Childno, entity.Currentinhosmark, entity.Inhosid, entity.Operationno, entity.Parentno);
        }

        /// <summary>
        /// 根据主键删除AntibioticselectreasonablenessreviewsData数据
        /// </summary>
        /// <param name="entity">Antibioticselectreasonableness数据对象</param>
        /// <param name="otherConnectionStringIndex">其他连接对象的索引</param>
        public int Delete(AntibioticselectreasonablenessreviewsData entity, int? otherConnectionStringIndex)
        {
            // Same as the overload above, but with the caller's connection index. The result is
            // returned unchanged.
            int result = Delete(entity.Childno, entity.Currentinhosmark, entity.Inhosid, entity.Operationno, entity.Parentno, otherConnectionStringIndex);

            return result;
        }
        /// <summary>
        /// 根据Key列表删除AntibioticselectreasonablenessreviewsData数据
        /// </summary>
        /// <param name="list">Antibioticselectreasonableness数据对象列表</param>
        public void Delete(EntityList<AntibioticselectreasonablenessreviewsData> list)
        {
            Delete(list, null);
        }
        /// <summary>
        /// 根据主键删除AntibioticselectreasonablenessreviewsData数据
        /// </summary>
        /// <param name="list">Antibioticselectreasonableness数据对象列表</param>
        /// <param name="otherConnectionStringIndex">其他连接对象的索引</param>
        public void Delete(EntityList<AntibioticselectreasonablenessreviewsData> list, int? otherConnectionStringIndex)
        {
            // Each entity is deleted by its five-part key in one transaction. Unlike the list
            // Insert and Update, the list is not accepted afterwards.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (AntibioticselectreasonablenessreviewsData entity in list)
                {
                    dao.Delete(entity.Childno, entity.Currentinhosmark, entity.Inhosid, entity.Operationno, entity.Parentno);
                }
                return 1;
            });
        }
        #endregion

        #region 保存修改和新增
        /// <summary>
        /// 保存AntibioticselectreasonablenessreviewsData数据
        /// </summary>
        /// <param name="entity">Antibioticselectreasonableness数据对象</param>
        public void Save(AntibioticselectreasonablenessreviewsData entity)
        {
            Save(entity, null);
        }
        /// <summary>
        /// 保存AntibioticselectreasonablenessreviewsData数据
        /// </summary>
        /// <param name="entity">Antibioticselectreasonableness数据对象</param>
        /// <param name="otherConnectionStringIndex">其他连接对象的索引</param>
        public void Save(AntibioticselectreasonablenessreviewsData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Chooses the DAO call from EditState. UnChanged does nothing, and a state not
                // listed here also falls through with no DAO call.
                switch (entity.EditState)
                {
                    case EntityState.UnChanged:
                        break;
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Childno, entity.Currentinhosmark, entity.Inhosid, entity.Operationno, entity.Parentno);
                        break;
                }
                // AcceptChange runs whichever branch was taken, including UnChanged.
                entity.AcceptChange();
                return 1;
            });
        }
        /// <summary>
        /// 保存AntibioticselectreasonablenessreviewsData数据
        /// </summary>
        /// <param name="list">Antibioticselectreasonableness数据对象列表</param>
        public void Save(EntityList<AntibioticselectreasonablenessreviewsData> list)
        {
            Save(list, null);
        }
        /// <summary>
        /// 保存AntibioticselectreasonablenessreviewsData数据
        /// </summary>
        /// <param name="list">Antibioticselectreasonableness数据对象列表</param>
        /// <param name="otherConnectionStringIndex">其他连接对象的索引</param>
        public void Save(EntityList<AntibioticselectreasonablenessreviewsData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Entities still in the list are handled by their own EditState, in list order.
                foreach (AntibioticselectreasonablenessreviewsData entity in list)
                {
                    switch (entity.EditState)
                    {
                        case EntityState.UnChanged:
                            break;
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Childno, entity.Currentinhosmark, entity.Inhosid, entity.Operationno, entity.Parentno);
                            break;
                    }
                }
                // Entities removed from the list are held in DeleteList, which may be null. They
                // are deleted after the in-list changes, in the same transaction. For example, one
                // Modified entity, one Added entity and one entry in DeleteList lead to one
                // Update, one Insert and one Delete, then a single commit.
                if (list.DeleteList != null)
                {
                    foreach (AntibioticselectreasonablenessreviewsData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Childno, entity.Currentinhosmark, entity.Inhosid, entity.Operationno, entity.Parentno);
                    }
                }
                // Accepts the list only after every change has been issued. Any failure before
                // this point rolls back the whole save.
                list.AcceptChange();
                return 1;
            });
        }

        #endregion

        #region 根据条件查询所有记录
        /// <summary>
        /// 查询AntibioticselectreasonablenessreviewsData的实体数据集
        /// <returns>AntibioticselectreasonablenessreviewsData实体数据集</returns>
        /// </summary>
        public EntityList<AntibioticselectreasonablenessreviewsData> GetAll()
        {
            // All three arguments are null, so the DAO receives neither an orderBy nor a sqlText.
            return GetAll(null, null, null);
        }
        /// <summary>
        /// 查询AntibioticselectreasonablenessreviewsData的实体数据集
        /// <returns>AntibioticselectreasonablenessreviewsData实体数据集</returns>
        /// </summary>
        public EntityList<AntibioticselectreasonablenessreviewsData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 查询AntibioticselectreasonablenessreviewsData的实体数据集
        /// <returns>AntibioticselectreasonablenessreviewsData实体数据集</returns>
        /// </summary>
        public EntityList<AntibioticselectreasonablenessreviewsData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides where context goes. GetAll(true, "X") becomes GetAll("X", null,
            // null), so context is used as orderBy. GetAll(false, "X") becomes GetAll(null, "X",
            // null), so context is used as sqlText.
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
        /// 查询AntibioticselectreasonablenessreviewsData的实体数据集
        /// <returns>AntibioticselectreasonablenessreviewsData实体数据集</returns>
        /// </summary>
        public EntityList<AntibioticselectreasonablenessreviewsData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing of context as the overload above, with the caller's connection index
            // passed along.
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
        /// 查询AntibioticselectreasonablenessreviewsData的实体数据集
        /// <returns>AntibioticselectreasonablenessreviewsData实体数据集</returns>
        /// </summary>
        public EntityList<AntibioticselectreasonablenessreviewsData> GetAll(string orderBy, string sqlText)
        {
           return GetAll(orderBy, sqlText, null);
        }
        /// <summary>
        /// 查询AntibioticselectreasonablenessreviewsData的实体数据集
        /// <returns>AntibioticselectreasonablenessreviewsData实体数据集</returns>
        /// </summary>
        public EntityList<AntibioticselectreasonablenessreviewsData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads open their own connection but no SingleTransaction, so nothing here is
            // committed or rolled back.
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                AntibioticselectreasonablenessreviewsDAO dao = new AntibioticselectreasonablenessreviewsDAO(dataAccess);
                // orderBy and sqlText are passed to the DAO as given, and the DAO's list is
                // returned directly.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception e)
            {
                // Read failures are wrapped in LogonException in the same way as write failures.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion

        #region 根据条件查询实体数据集
        /// <summary>
        /// 根据条件查询AntibioticselectreasonablenessreviewsData的实体数据集
        /// <returns>AntibioticselectreasonablenessreviewsData实体数据集</returns>
        /// </summary>
        public EntityList<AntibioticselectreasonablenessreviewsData> Get(string whereClause)
        {
           // Only the where clause is set. orderBy, sqlText and the connection index are all null.
           return Get(whereClause, null, null, null);
        }
        /// <summary>
        /// 根据条件查询AntibioticselectreasonablenessreviewsData的实体数据集
        /// <returns>AntibioticselectreasonablenessreviewsData实体数据集</returns>
        /// </summary>
        public EntityList<AntibioticselectreasonablenessreviewsData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 根据条件查询AntibioticselectreasonablenessreviewsData的实体数据集
        /// <returns>AntibioticselectreasonablenessreviewsData实体数据集</returns>
        /// </summary>
        public EntityList<AntibioticselectreasonablenessreviewsData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same routing as GetAll(bool, string): when true, context becomes orderBy; when
            // false, it becomes sqlText. whereClause is always passed through unchanged.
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
        /// 根据条件查询AntibioticselectreasonablenessreviewsData的实体数据集
        /// <returns>AntibioticselectreasonablenessreviewsData实体数据集</returns>
        /// </summary>
        public EntityList<AntibioticselectreasonablenessreviewsData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing with an explicit connection index.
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
        /// 根据条件查询AntibioticselectreasonablenessreviewsData的实体数据集
        /// <returns>AntibioticselectreasonablenessreviewsData实体数据集</returns>
        /// </summary>
        public EntityList<AntibioticselectreasonablenessreviewsData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }
        /// <summary>
        /// 根据条件查询AntibioticselectreasonablenessreviewsData的实体数据集
        /// <returns>AntibioticselectreasonablenessreviewsData实体数据集</returns>
        /// </summary>
        public EntityList<AntibioticselectreasonablenessreviewsData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Same read pattern as GetAll: no transaction, and the connection is closed in
            // finally.
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                AntibioticselectreasonablenessreviewsDAO dao = new AntibioticselectreasonablenessreviewsDAO(dataAccess);
                // The three strings reach the DAO as given.
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion
        #region 根据主键查询实体数据集
        /// <summary>
        /// 重主键查询AntibioticselectreasonablenessreviewsData的实体数据
        /// <returns>AntibioticselectreasonablenessreviewsData实体数据集</returns>
        /// </summary>
        public AntibioticselectreasonablenessreviewsData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, string operationno, int parentno)
        {
            // Both sqlText and the connection index are null here.
            return GetByPrimaryKey(childno, currentinhosmark, inhosid, operationno, parentno, null, null);
        }
        /// <summary>
        /// 重主键查询AntibioticselectreasonablenessreviewsData的实体数据
        /// <returns>AntibioticselectreasonablenessreviewsData实体数据集</returns>
        /// </summary>
        public AntibioticselectreasonablenessreviewsData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, string operationno, int parentno, int? otherConnectionStringIndex)
        {
            // Passes a null sqlText but keeps the caller's connection index.
            return GetByPrimaryKey(childno, currentinhosmark, inhosid, operationno, parentno, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 重主键查询AntibioticselectreasonablenessreviewsData的实体数据
        /// <returns>AntibioticselectreasonablenessreviewsData实体数据集</returns>
        /// </summary>
        public AntibioticselectreasonablenessreviewsData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, string operationno, int parentno, string sqlText)
        {
            // Passes the caller's sqlText with a null connection index.
            return GetByPrimaryKey(childno, currentinhosmark, inhosid, operationno, parentno, sqlText, null);
        }
        /// <summary>
        /// 重主键查询AntibioticselectreasonablenessreviewsData的实体数据
        /// <returns>AntibioticselectreasonablenessreviewsData实体数据集</returns>
        /// </summary>
        public AntibioticselectreasonablenessreviewsData GetByPrimaryKey(int childno, int currentinhosmark, string inhosid, string operationno, int parentno, string sqlText, int? otherConnectionStringIndex)
        {
            // All GetByPrimaryKey overloads end here with one connection opened and then closed.
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                AntibioticselectreasonablenessreviewsDAO dao = new AntibioticselectreasonablenessreviewsDAO(dataAccess);
                // Returns whatever single entity the DAO produces for the five-part key.
                return dao.GetByPrimaryKey(childno, currentinhosmark, inhosid, operationno, parentno, sqlText);
            }
            catch (Exception e)
            {
                // Wraps lookup failures in LogonException.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                dataAccess.Close();
            }
        }
        #endregion
    }
}
