/*
 * Gives the business layer typed insert, update, delete, save and query calls for YBCodeInfoData
 * entities, each passed on to EntityDAO.His.Medicare.YBCodeInfoDAO. Each operation has an overload
 * without otherConnectionStringIndex that passes null, and the connection comes from
 * GetDataAccessByConnectionStringIndex with that value. Writes go through the private Common
 * helper, which opens the connection, starts a SingleTransaction, runs a lambda with the
 * connection and a new DAO, and then commits or rolls back. Queries open and close a connection
 * without a transaction. Insert, Update and Save call AcceptChange on the entity or list once the
 * DAO calls succeed, and failures while the connection is in use surface as LogonException.
 */
using System;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using System.Data;
using IBusinessRules.His.Medicare;
using Sylatro.Data;

namespace BusinessRules.His.Medicare
{
    /// <summary>
    /// 医保编码表
    /// </summary>
    public class YBCodeInfoRules : BusinessRulesBase, IYBCodeInfoRules
    {
        #region Helper Method
        /// <summary>
        /// Runs func inside one transaction on one connection and returns its int. The order is
        /// Open, then Begin, then the DAO work, then Commit. The return value is captured before
        /// Commit, and Commit sits inside the try, so a failing commit also goes to Rollback and is
        /// rethrown. The connection closes in finally on every path. Batch overloads that make
        /// several DAO calls in func therefore succeed or fail as a whole.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, System.Func<IDataAccess, EntityDAO.His.Medicare.YBCodeInfoDAO, int> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction tr = new SingleTransaction(data);
            tr.Begin();
            try
            {
                EntityDAO.His.Medicare.YBCodeInfoDAO dao = new EntityDAO.His.Medicare.YBCodeInfoDAO(data);
                // func receives both the connection and the DAO; every lambda in this class uses
                // only the DAO.
                var retv = func(data, dao);
                tr.Commit();
                return retv;
            }
            catch (Exception exp)
            {
                tr.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
        #region IYBCodeInfoRules Members

        /// <summary>
        /// 插入医保编码表记录
        /// </summary>
        /// <param name="entity">医保编码表对象</param>
        /// <returns>操作记录数</returns>
        public int Insert(EntityData.His.Medicare.YBCodeInfoData entity)
        {
            // Null leaves the choice of connection to GetDataAccessByConnectionStringIndex; every
            // overload below that takes no index does the same.
            return Insert(entity, null);
        }

        /// <summary>
        /// 插入医保编码表记录
        /// </summary>
        /// <param name="entity">医保编码表对象</param>
        /// <param name="otherConnectionStringIndex">其他链路索引</param>
        /// <returns>操作记录数</returns>
        public int Insert(EntityData.His.Medicare.YBCodeInfoData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                var retv = dao.Insert(entity);
                // Reached only if dao.Insert did not throw. On failure the entity keeps its edit
                // state and the rollback leaves the table unchanged. This call runs inside the
                // lambda, before Common commits.
                entity.AcceptChange();
                return retv;
            });
        }

        /// <summary>
        /// 批量插入医保编码表记录
        /// </summary>
        /// <param name="list">医保编码表实体集</param>
        public void Insert(EntityList<EntityData.His.Medicare.YBCodeInfoData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// 批量插入医保编码表记录
        /// </summary>
        /// <param name="list">医保编码表实体集</param>
        /// <param name="otherConnectionStringIndex">其他链路索引</param>
        public void Insert(EntityList<EntityData.His.Medicare.YBCodeInfoData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // All entities go through one DAO in one transaction. If the third of five inserts
                // throws, the first two are rolled back with it and AcceptChange on the list is
                // never reached.
                foreach (EntityData.His.Medicare.YBCodeInfoData entity in list)
                {
                    dao.Insert(entity);
                }
                list.AcceptChange();
                // The constant 1 only meets Common's int return type; the void caller discards it,
                // and row counts from dao.Insert are not added up.
                return 1;
            });
        }

        /// <summary>
        /// 更新医保编码表记录
        /// </summary>
        /// <param name="entity">医保编码表对象</param>
        /// <returns>操作记录数</returns>
        public int Update(EntityData.His.Medicare.YBCodeInfoData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// 更新医保编码表记录
        /// </summary>
        /// <param name="entity">医保编码表对象</param>
        /// <param name="otherConnectionStringIndex">其他链路索引</param>
        /// <returns>操作记录数</returns>
        public int Update(EntityData.His.Medicare.YBCodeInfoData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                var retv = dao.Update(entity);
                // As with Insert, AcceptChange follows only a successful dao.Update, and the DAO's
                // return value is passed back as the count.
                entity.AcceptChange();
                return retv;
            });
        }

        /// <summary>
        /// 批量更新医保编码表记录
        /// </summary>
        /// <param name="list">医保编码表实体集</param>
        public void Update(EntityList<EntityData.His.Medicare.YBCodeInfoData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// 批量更新医保编码表记录
        /// </summary>
        /// <param name="list">医保编码表实体集</param>
        /// <param name="otherConnectionStringIndex">其他链路索引</param>
        public void Update(EntityList<EntityData.His.Medicare.YBCodeInfoData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The same all-or-nothing batch as the list insert; every entity is sent to Update
                // regardless of its edit state.
                foreach (EntityData.His.Medicare.YBCodeInfoData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 根据主键删除医保编码表记录
        /// </summary>
        /// <param name="medicaretype">参保类型</param>
        /// <param name="classcode">编码类别</param>
        /// <param name="code">项目编码</param>
        /// <returns>操作记录数</returns>
        public int Delete(int medicaretype, string classcode, string code)
        {
            return Delete(medicaretype, classcode, code, null);
        }
        
        /// <summary>
        /// 根据主键删除医保编码表记录
        /// </summary>
        /// <param name="medicaretype">参保类型</param>
        /// <param name="classcode">编码类别</param>
        /// <param name="code">项目编码</param>
        /// <param name="otherConnectionStringIndex">其他链路索引</param>
        /// <returns>操作记录数</returns>
        public int Delete(int medicaretype, string classcode, string code, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Deletes by the three-part key only; no entity is involved, so there is nothing
                // to AcceptChange.
                return dao.Delete(medicaretype, classcode, code);
            });
        }

        /// <summary>
        /// 根据主键删除医保编码表记录
        /// </summary>
        /// <param name="entity">医保编码表对象</param>
        /// <returns>操作记录数</returns>
        public int Delete(EntityData.His.Medicare.YBCodeInfoData entity)
        {
            // The key is read from entity here, before any connection is opened, so a null entity
            // throws a NullReferenceException directly rather than a LogonException.
            return Delete(entity.Medicaretype, entity.Classcode, entity.Code);
        }
        
        /// <summary>
        /// 根据主键删除医保编码表记录
        /// </summary>
        /// <param name="entity">医保编码表对象</param>
        /// <param name="otherConnectionStringIndex">其他链路索引</param>
        public int Delete(EntityData.His.Medicare.YBCodeInfoData entity, int? otherConnectionStringIndex)
        {
            // Reads the key from the entity the same way as the overload above and also passes the
            // connection index.
            var retv = Delete(entity.Medicaretype, entity.Classcode, entity.Code, otherConnectionStringIndex);
            return retv;
        }

        /// <summary>
        /// 批量删除医保编码表记录
        /// </summary>
        /// <param name="list">医保编码表实体集</param>
        public void Delete(EntityList<EntityData.His.Medicare.YBCodeInfoData> list)
        {
            Delete(list, null);
        }
        
        /// <summary>
        /// 批量删除医保编码表记录
        /// </summary>
        /// <param name="list">医保编码表实体集</param>
        /// <param name="otherConnectionStringIndex">其他链路索引</param>
        public void Delete(EntityList<EntityData.His.Medicare.YBCodeInfoData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EntityData.His.Medicare.YBCodeInfoData entity in list)
                {
                    // Each entity is deleted by its key inside one transaction. Unlike the list
                    // insert and update, this method does not call AcceptChange on the list, so
                    // the entities keep their edit state.
                    dao.Delete(entity.Medicaretype, entity.Classcode, entity.Code);
                }
                return 1;
            });
        }
        /// <summary>
        /// 保存医保编码表记录
        /// </summary>
        /// <param name="entity">医保编码表对象</param>
        public void Save(EntityData.His.Medicare.YBCodeInfoData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// 保存医保编码表记录
        /// </summary>
        /// <param name="entity">医保编码表对象</param>
        /// <param name="otherConnectionStringIndex">其他链路索引</param>
        public void Save(EntityData.His.Medicare.YBCodeInfoData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The entity's EditState decides which DAO call is made: Modified updates, Added
                // inserts and Deleted deletes by key.
                switch (entity.EditState)
                {
                    case EntityState.UnChanged:
                        // An unchanged entity sends nothing and returns before AcceptChange;
                        // Common still begins and commits an empty transaction.
                        return 1;
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Medicaretype, entity.Classcode, entity.Code);
                        break;
                    default:
                        // Any other state is treated like UnChanged: nothing is written and
                        // AcceptChange is skipped.
                        return 1;
                }
                
                // Reached only after one of the three writing cases has succeeded.
                entity.AcceptChange();
                return 1;
            });
        }
        
        /// <summary>
        /// 批量保存医保编码表记录
        /// </summary>
        /// <param name="list">医保编码表实体集</param>
        public void Save(EntityList<EntityData.His.Medicare.YBCodeInfoData> list)
        {
            Save(list, null);
        }

		/// <summary>
        /// 批量保存医保编码表记录
        /// </summary>
        /// <param name="list">医保编码表实体集</param>
        /// <param name="otherConnectionStringIndex">其他链路索引</param>
        public void Save(EntityList<EntityData.His.Medicare.YBCodeInfoData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The list's entries are written first, each according to its EditState, with
                // UnChanged and unknown states skipped; DeleteList is handled only after this
                // loop.
                foreach (EntityData.His.Medicare.YBCodeInfoData entity in list)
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
                            dao.Delete(entity.Medicaretype, entity.Classcode, entity.Code);
                            break;
                        default:
                            break;
                    }
                }
                
                // DeleteList may be null, in which case only the list's own entries are saved. For
                // example, one Added entry and one UnChanged entry plus one entity in DeleteList
                // give one insert and then one delete, all in one transaction.
                if (list.DeleteList != null)
                {
                    // These entities are deleted by key, whatever their EditState.
                    foreach (EntityData.His.Medicare.YBCodeInfoData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Medicaretype, entity.Classcode, entity.Code);
                    }
                }
                // Called once for the whole list, and only after every insert, update and delete
                // above has succeeded.
                list.AcceptChange();
                return 1;
            });
        }
        
        /// <summary>
        /// 查询所有医保编码表记录
        /// </summary>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> GetAll()
        {
            return GetAll(null, null, null);
        }

        /// <summary>
        /// 查询所有医保编码表记录
        /// </summary>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查询医保编码表记录
        /// </summary>
        /// <param name="isOrderBy">是否排序（true：sqlText作为排序字符串参数，false：sqlText作为查询条件）</param>
        /// <param name="context">查询条件或排序字段</param>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides where context goes: GetAll(true, x) becomes GetAll(x, null, null)
            // with x as the order string, and GetAll(false, x) becomes GetAll(null, x, null) with
            // x as the query condition.
            if (isOrderBy)
            {
                return GetAll(context, null, null);
            }else
            {
                return GetAll(null, context, null);
            }
        }
        /// <summary>
        /// 查询医保编码表记录
        /// </summary>
        /// <param name="isOrderBy">是否排序（true：sqlText作为排序字符串参数，false：sqlText作为查询条件）</param>
        /// <param name="context">查询条件或排序字段</param>
        /// <param name="otherConnectionStringIndex">其他链路索引</param>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                // Uses the same routing as the two-argument form and keeps the connection index.
                return GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll(null, context, otherConnectionStringIndex);
            }
        }

        /// <summary>
        /// 查询医保编码表记录
        /// </summary>
        /// <param name="orderBy">排序字符串</param>
        /// <param name="sqlText">查询条件Sql</param>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 查询医保编码表记录
        /// </summary>
        /// <param name="orderBy">排序字符串</param>
        /// <param name="sqlText">查询条件Sql</param>
        /// <param name="otherConnectionStringIndex">其他链路索引</param>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Every GetAll overload ends here: a read with no transaction, whose result is
            // computed before finally closes the connection.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EntityDAO.His.Medicare.YBCodeInfoDAO dao = new EntityDAO.His.Medicare.YBCodeInfoDAO(data);
                // orderBy and sqlText are passed on as given, and either may be null.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据条件查询医保编码表记录
        /// </summary>
        /// <param name="whereClause">查询条件（如ID=''001''，至少以WHERE开始，如果为NULL，则表示无条件检索）</param>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        /// <summary>
        /// 根据条件查询医保编码表记录
        /// </summary>
        /// <param name="whereClause">查询条件（如ID=''001''，至少以WHERE开始，如果为NULL，则表示无条件检索）</param>
        /// <param name="otherConnectionStringIndex">其他链路索引</param>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 根据条件查询医保编码表记录
        /// </summary>
        /// <param name="whereClause">查询条件（如ID=''001''，至少以WHERE开始，如果为NULL，则表示无条件检索）</param>
        /// <param name="isOrderBy">是否排序（true：sqlText作为排序字符串参数，false：sqlText作为查询条件）</param>
        /// <param name="context">查询条件或排序字段</param>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            // whereClause is always passed on; only context moves between the orderBy and sqlText
            // positions, as in GetAll.
            if (isOrderBy)
            {
                return Get(whereClause, context, null, null);
            }else
            {
                return Get(whereClause, null, context, null);
            }
        }

        /// <summary>
        /// 根据条件查询医保编码表记录
        /// </summary>
        /// <param name="whereClause">查询条件（如ID=''001''，至少以WHERE开始，如果为NULL，则表示无条件检索）</param>
        /// <param name="isOrderBy">是否排序（true：sqlText作为排序字符串参数，false：sqlText作为查询条件）</param>
        /// <param name="context">查询条件或排序字段</param>
        /// <param name="otherConnectionStringIndex">其他链路索引</param>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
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
        /// 根据条件查询医保编码表记录
        /// </summary>
        /// <param name="whereClause">查询条件（如ID=''001''，至少以WHERE开始，如果为NULL，则表示无条件检索）</param>
        /// <param name="orderBy">排序字符串</param>
        /// <param name="sqlText">查询条件Sql</param>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 根据条件查询医保编码表记录
        /// </summary>
        /// <param name="whereClause">查询条件（如ID=''001''，至少以WHERE开始，如果为NULL，则表示无条件检索）</param>
        /// <param name="orderBy">排序字符串</param>
        /// <param name="sqlText">查询条件Sql</param>
        /// <param name="otherConnectionStringIndex">其他链路索引</param>
        public EntityList<EntityData.His.Medicare.YBCodeInfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Every Get overload ends here. whereClause, orderBy and sqlText reach the DAO
            // unchanged, and the read has no transaction around it.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EntityDAO.His.Medicare.YBCodeInfoDAO dao = new EntityDAO.His.Medicare.YBCodeInfoDAO(data);
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据主键查询医保编码表记录
        /// </summary>
        /// <param name="medicaretype">参保类型</param>
        /// <param name="classcode">编码类别</param>
        /// <param name="code">项目编码</param>
        /// <returns>医保编码表记录</returns>
        public EntityData.His.Medicare.YBCodeInfoData GetByPrimaryKey(int medicaretype, string classcode, string code)
        {
            return GetByPrimaryKey(medicaretype, classcode, code, null, null);
        }
        
        /// <summary>
        /// 根据主键查询医保编码表记录
        /// </summary>
        /// <param name="medicaretype">参保类型</param>
        /// <param name="classcode">编码类别</param>
        /// <param name="code">项目编码</param>
        /// <param name="otherConnectionStringIndex">其他链路索引</param>
        /// <returns>医保编码表记录</returns>
        public EntityData.His.Medicare.YBCodeInfoData GetByPrimaryKey(int medicaretype, string classcode, string code, int? otherConnectionStringIndex)
        {
            // A bare null as the fourth argument of a four-argument call matches both this
            // overload and the one taking a string sqlText, so the call does not compile without a
            // cast such as (int?)null or (string)null.
            return GetByPrimaryKey(medicaretype, classcode, code, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 根据主键查询医保编码表记录
        /// </summary>
        /// <param name="medicaretype">参保类型</param>
        /// <param name="classcode">编码类别</param>
        /// <param name="code">项目编码</param>
        /// <param name="sqlText">查询条件Sql</param>
        /// <returns>医保编码表记录</returns>
        public EntityData.His.Medicare.YBCodeInfoData GetByPrimaryKey(int medicaretype, string classcode, string code, string sqlText)
        {
            return GetByPrimaryKey(medicaretype, classcode, code, sqlText, null);
        }
        
        /// <summary>
        /// 根据主键查询医保编码表记录
        /// </summary>
        /// <param name="medicaretype">参保类型</param>
        /// <param name="classcode">编码类别</param>
        /// <param name="code">项目编码</param>
        /// <param name="sqlText">查询条件Sql</param>
        /// <param name="otherConnectionStringIndex">其他链路索引</param>
        /// <returns>医保编码表记录</returns>
        public EntityData.His.Medicare.YBCodeInfoData GetByPrimaryKey(int medicaretype, string classcode, string code, string sqlText, int? otherConnectionStringIndex)
        {
            // Every GetByPrimaryKey overload ends here, with sqlText null unless the caller
            // supplies one; the three key parts go to the DAO together as one composite key.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EntityDAO.His.Medicare.YBCodeInfoDAO dao = new EntityDAO.His.Medicare.YBCodeInfoDAO(data);
                return dao.GetByPrimaryKey(medicaretype, classcode, code, sqlText);
            }
            catch (Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }

        #endregion
    }
}
