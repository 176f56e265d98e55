/*
 * Patient variation entities are inserted, updated, deleted, saved and queried here, one entity or
 * an EntityList at a time. Every operation has an overload with a nullable connection-string
 * index, and the index-free overloads pass null. All writes go through Common, which opens the
 * data access the base class chooses for that index and builds a DAO on it. Common then runs a
 * delegate against that DAO inside one SingleTransaction and commits. Reads open a connection
 * without a transaction. In both paths the connection is closed in finally, and failures are
 * rethrown as LogonException wrapping the original.
 */
using System;
using Sylatro.Data;
using SystemFramework.NewCommon;

namespace BusinessRules.His.ClinicalPathway
{
    /// <summary>
    /// GetDataAccessByConnectionStringIndex comes from BusinessRulesBase; every public method here
    /// funnels into either Common or one of the three query methods that call it directly.
    /// </summary>
    public class CPPatientsvariationRules : BusinessRulesBase, IBusinessRules.His.ClinicalPathway.ICPPatientsvariationRules
    {
        /// <summary>
        /// The single write path: func receives the opened data access and a DAO bound to it, and
        /// its int result is returned only after Commit succeeds. None of the delegates in this
        /// class use the data argument.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, EntityDAO.His.ClinicalPathway.CPPatientsvariationDAO, int> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();

            // The transaction is created and begun only after Open, on the same data access the
            // DAO uses, so every DAO call in func joins it.
            SingleTransaction tran = new SingleTransaction(data);

            tran.Begin();

            try
            {
                EntityDAO.His.ClinicalPathway.CPPatientsvariationDAO dao = new EntityDAO.His.ClinicalPathway.CPPatientsvariationDAO(data);

                // Everything func does, including whole list loops, runs inside this one
                // transaction; if the third of five entities fails, the first two are rolled back
                // too.
                int result = func(data, dao);

                tran.Commit();

                return result;
            }
            catch (Exception ex)
            {
                // Rollback precedes the rethrow so nothing partial is committed; the caller sees
                // LogonException with the original as inner exception.
                tran.Rollback();

                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Closes the connection whether func returned or threw.
                data.Close();
            }
        }

        #region IBasicRule接口动作

        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="entity">实体实例</param>
        /// <returns>1表示成功，否则失败</returns>
        public int Insert(EntityData.His.ClinicalPathway.CPPatientsvariationData entity)
        {
            // A null index lets GetDataAccessByConnectionStringIndex pick the default connection;
            // the same pattern is used by every index-free overload below.
            return Insert(entity, null);
        }

        /// <summary>
        /// 添加数据到其他数据库
        /// </summary>
        /// <param name="otherConnectionStringIndex"></param>
        /// <param name="entity">实体实例</param>
        /// <returns>1表示成功，否则失败</returns>
        public int Insert(EntityData.His.ClinicalPathway.CPPatientsvariationData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    // The DAO's return value is passed back unchanged; per the doc comment, 1
                    // means success.
                    int result = dao.Insert(entity);

                    // Clears the entity's change state inside the delegate, which means after the
                    // DAO write but before Common commits.
                    entity.AcceptChange();

                    return result;
                });
        }

        /// <summary>
        /// Same as the indexed list insert with the default connection.
        /// </summary>
        public void Insert(EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> list)
        {
            Insert(list, null);
        }

        public void Insert(EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> list, int? otherConnectionStringIndex)
        {
            // Common's return value is dropped and the delegate returns a fixed 1, so list writes
            // report failure only by throwing.
            Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    // Every entity is inserted regardless of its EditState, and per-entity DAO
                    // results are ignored.
                    foreach (EntityData.His.ClinicalPathway.CPPatientsvariationData entity in list)
                    {
                        dao.Insert(entity);
                    }

                    // The change state is cleared once for the whole list, after all inserts have
                    // succeeded.
                    list.AcceptChange();

                    return 1;
                });
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="entity">实体实例</param>
        /// <returns>1表示成功，否则失败</returns>
        public int Update(EntityData.His.ClinicalPathway.CPPatientsvariationData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// 更新其他数据库的数据
        /// </summary>
        /// <param name="otherConnectionStringIndex"></param>
        /// <param name="entity">实体实例</param>
        /// <returns>1表示成功,否则失败</returns>
        public int Update(EntityData.His.ClinicalPathway.CPPatientsvariationData entity, int? otherConnectionStringIndex)
        {
            // Mirrors Insert: DAO update, then AcceptChange, all within Common's transaction.
            return Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    int result = dao.Update(entity);

                    entity.AcceptChange();

                    return result;
                });
        }

        public void Update(EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// Updates every entity in the list whatever its EditState, in one transaction.
        /// </summary>
        public void Update(EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    foreach (EntityData.His.ClinicalPathway.CPPatientsvariationData entity in list)
                    {
                        dao.Update(entity);
                    }

                    // Reached only if every update returned without throwing.
                    list.AcceptChange();

                    return 1;
                });
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="patientsvariationid">键值</param>
        /// <returns>1表示成功，否则失败</returns>
        public int Delete(string patientsvariationid)
        {
            return Delete(patientsvariationid, null);
        }

        /// <summary>
        /// 删除其他数据库的数据
        /// </summary>
        /// <param name="otherConnectionStringIndex"></param>
        /// <param name="patientsvariationid">键值</param>
        /// <returns>1表示成功,否则失败</returns>
        public int Delete(string patientsvariationid, int? otherConnectionStringIndex)
        {
            // Deletion is by key only, so there is no entity whose change state could be cleared.
            return Common(
                otherConnectionStringIndex,
                (data, dao) =>
                {
                    return dao.Delete(patientsvariationid);
                });
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="entity">实体实例</param>
        /// <returns>1表示成功，否则失败</returns>
        public int Delete(EntityData.His.ClinicalPathway.CPPatientsvariationData entity)
        {
            // Only the key is read from the entity, so it must not be null; its EditState is left
            // as it was.
            return this.Delete(entity.Patientsvariationid);
        }

        /// <summary>
        /// 删除其他数据库的数据
        /// </summary>
        /// <param name="otherConnectionStringIndex"></param>
        /// <param name="entity">实体实例</param>
        /// <returns>1表示成功,否则失败</returns>
        public int Delete(EntityData.His.ClinicalPathway.CPPatientsvariationData entity, int? otherConnectionStringIndex)
        {
            // Same as the overload above but against the connection chosen by the index.
            int result = this.Delete(entity.Patientsvariationid, otherConnectionStringIndex);

            return result;
        }

        public void Delete(EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> list)
        {
            Delete(list, null);
        }

        public void Delete(EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> list, int? otherConnectionStringIndex)
        {
            // Deletes each listed entity by key in one transaction; unlike the list Insert and
            // Update, the list's change state is not cleared here.
            Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    foreach (EntityData.His.ClinicalPathway.CPPatientsvariationData entity in list)
                    {
                        dao.Delete(entity.Patientsvariationid);
                    }

                    return 1;
                });
        }

        /// <summary>
        /// 保存实体到数据库
        /// </summary>
        /// <param name="entity">实体实例</param>
        public void Save(EntityData.His.ClinicalPathway.CPPatientsvariationData entity)
        {
            // Routes through the indexed Save with the default connection.
            Save(entity, null);
        }

        /// <summary>
        /// 保存实体到其他数据库
        /// </summary>
        /// <param name="otherConnectionStringIndex"></param>
        /// <param name="entity">实体实例</param>
        public void Save(EntityData.His.ClinicalPathway.CPPatientsvariationData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    // Dispatches on EditState: UnChanged and any unlisted state return 1 at once,
                    // so no DAO call is made and AcceptChange is skipped; Common still begins and
                    // commits an empty transaction.
                    switch (entity.EditState)
                    {
                        case EntityState.UnChanged:
                            return 1;
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            // A Deleted entity is removed by its key, then falls through to
                            // AcceptChange like Modified and Added.
                            dao.Delete(entity.Patientsvariationid);
                            break;
                        default:
                            return 1;
                    }

                    // Reached only after one of the three writing cases.
                    entity.AcceptChange();

                    return 1;
                });
        }

        public void Save(EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// Saves a whole list in one transaction: removed entities first, then each remaining
        /// entity by its state.
        /// </summary>
        public void Save(EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    // DeleteList holds entities taken out of the list; when it is null this step
                    // is skipped, and each entry is deleted by key.
                    if (list.DeleteList != null)
                    {
                        foreach (EntityData.His.ClinicalPathway.CPPatientsvariationData entity in list.DeleteList)
                        {
                            dao.Delete(entity.Patientsvariationid);
                        }
                    }

                    // Example: a DeleteList of two plus a list holding one Added, one Modified and
                    // one UnChanged entity gives two deletes, then one insert and one update, all
                    // committed together.
                    foreach (EntityData.His.ClinicalPathway.CPPatientsvariationData entity in list)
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
                            // An entity still in the list but marked Deleted is also removed by
                            // key.
                            case EntityState.Deleted:
                                dao.Delete(entity.Patientsvariationid);
                                break;
                            default:
                                break;
                        }
                    }

                    // One AcceptChange for the whole list, after the deletes and the per-state
                    // writes have all succeeded.
                    list.AcceptChange();

                    return 1;
                });
        }

        /// <summary>
        /// 获取全部数据
        /// </summary>
        /// <returns>数据实体集合</returns>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> GetAll()
        {
            // Passes null for both orderBy and sqlText, leaving the DAO to build its default query
            // on the default connection.
            return GetAll(null, null, null);
        }

        /// <summary>
        /// 获取其他数据库的全部数据
        /// </summary>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns>数据实体集合</returns>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获取全部数据,并排序
        /// </summary>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序：order by 后面的字段;非排序：sql语句</param>
        /// <returns></returns>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy decides which slot context fills: GetAll(true, "NAME") becomes
            // GetAll("NAME", null, null), while GetAll(false, full SQL) becomes GetAll(null, full
            // SQL, null).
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
        /// 获取其他数据库的数据,并排序
        /// </summary>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序：order by 后面的字段;非排序：sql语句</param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as the overload above, plus the connection index.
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
        /// 获取全部数据，自定义SQL，自定义排序
        /// </summary>
        /// <param name="orderBy">排序规则sql语句,不带order by</param>
        /// <param name="sqlText">sql完整语句</param>
        /// <returns>数据实体集合</returns>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 获取全部数据，自定义SQL，自定义排序
        /// </summary>
        /// <param name="orderBy">排序规则sql语句,不带order by</param>
        /// <param name="sqlText">sql完整语句</param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns>数据实体集合</returns>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads open a connection but begin no transaction.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();

            try
            {
                EntityDAO.His.ClinicalPathway.CPPatientsvariationDAO dao = new EntityDAO.His.ClinicalPathway.CPPatientsvariationDAO(data);

                // orderBy, given without the ORDER BY keyword, and the full sqlText go to the DAO
                // as raw strings; how they are combined is decided there.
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
        #endregion

        #region IRefRule接口动作

        /// <summary>
        /// 查询出符合条件的数据
        /// </summary>
        /// <param name="whereClause">查询条件sql语句,不带where</param>
        /// <returns>数据实体集合</returns>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> Get(string whereClause)
        {
            // Only the where clause is set; orderBy and sqlText stay null and the default
            // connection is used.
            return Get(whereClause, null, null, null);
        }

        /// <summary>
        /// 查询出符合条件的其他数据库的数据
        /// </summary>
        /// <param name="whereClause">查询条件sql语句,不带where</param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns>数据实体集合</returns>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查询出符合条件的数据,并排序
        /// </summary>
        /// <param name="whereClause">查询条件sql语句,不带where</param>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序：order by 后面的字段;非排序：sql语句</param>
        /// <returns></returns>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Like GetAll's bool overload, context becomes orderBy when isOrderBy is true and
            // sqlText otherwise, while whereClause is always passed through.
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
        /// 查询出符合条件的数据,并排序
        /// </summary>
        /// <param name="whereClause">查询条件sql语句,不带where</param>
        /// <param name="isOrderBy">是否排序</param>
        /// <param name="context">排序：order by 后面的字段;非排序：sql语句</param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as the overload above, against the connection for the given index.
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
        /// 查询出符合条件的数据，自定义排序
        /// </summary>
        /// <param name="whereClause">查询条件sql语句,不带where</param>
        /// <param name="orderBy">排序规则sql语句,不带order by</param>
        /// <param name="sqlText">sql完整语句</param>
        /// <returns>数据实体集合</returns>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 查询出符合条件的其他数据库的数据，自定义排序
        /// </summary>
        /// <param name="whereClause">查询条件sql语句,不带where</param>
        /// <param name="orderBy">排序规则sql语句,不带order by</param>
        /// <param name="sqlText">sql完整语句</param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns>数据实体集合</returns>
        public EntityList<EntityData.His.ClinicalPathway.CPPatientsvariationData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Shared query path for every Get overload; no transaction is begun.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();

            try
            {
                EntityDAO.His.ClinicalPathway.CPPatientsvariationDAO dao = new EntityDAO.His.ClinicalPathway.CPPatientsvariationDAO(data);

                // whereClause is passed without the WHERE keyword and, like orderBy and sqlText,
                // goes to the DAO as raw text.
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

        /// <summary>
        /// 根据主键查询数据
        /// </summary>
        /// <param name="patientsvariationid">键值</param>
        /// <returns>数据实体</returns>
        public EntityData.His.ClinicalPathway.CPPatientsvariationData GetByPrimaryKey(string patientsvariationid)
        {
            // Looks up by key with no custom SQL on the default connection.
            return GetByPrimaryKey(patientsvariationid, null, null);
        }

        /// <summary>
        /// 查询其他数据库的数据，根据主键
        /// </summary>
        /// <param name="otherConnectionStringIndex"></param>
        /// <param name="patientsvariationid">键值</param>
        /// <returns>数据实体</returns>
        public EntityData.His.ClinicalPathway.CPPatientsvariationData GetByPrimaryKey(string patientsvariationid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(patientsvariationid, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 根据主键查询数据，自定义SQL
        /// </summary>
        /// <param name="patientsvariationid">键值</param>
        /// <param name="sqlText">sql完整语句</param>
        /// <returns>数据实体</returns>
        public EntityData.His.ClinicalPathway.CPPatientsvariationData GetByPrimaryKey(string patientsvariationid, string sqlText)
        {
            // A literal null second argument fits both this string overload and the int? overload,
            // so the C# compiler reports an ambiguous call; such a null must be cast to pick one.
            return GetByPrimaryKey(patientsvariationid, sqlText, null);
        }

        /// <summary>
        /// 查询其他数据库的数据，根据主键，自定义SQL
        /// </summary>
        /// <param name="patientsvariationid">键值</param>
        /// <param name="sqlText">sql完整语句</param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns>数据实体</returns>
        public EntityData.His.ClinicalPathway.CPPatientsvariationData GetByPrimaryKey(string patientsvariationid, string sqlText, int? otherConnectionStringIndex)
        {
            // Single-key lookup shared by all GetByPrimaryKey overloads, opened without a
            // transaction.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();

            try
            {
                EntityDAO.His.ClinicalPathway.CPPatientsvariationDAO dao = new EntityDAO.His.ClinicalPathway.CPPatientsvariationDAO(data);

                // Whatever the DAO returns for the key, including its result when no row matches,
                // is handed back unchanged.
                return dao.GetByPrimaryKey(patientsvariationid, sqlText);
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
