/*
 * Implements IEConsultationRules on BusinessRulesBase by wrapping EConsultationDAO. Each method
 * takes an optional connection-string index that selects the connection through
 * GetDataAccessByConnectionStringIndex, and the overloads without that index pass null. Inserts,
 * updates, deletes and saves go through the private Common helper. Common runs a delegate against
 * a fresh DAO inside a SingleTransaction, commits on success, rolls back and rethrows as
 * LogonException on failure, and closes the connection in finally. Reads, RemoveDoctor and Over
 * open and close their own connection without a transaction. Where AcceptChange is called, it runs
 * only after the matching DAO writes have returned.
 */
using System;
using Sylatro.Data;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using EntityData.His.EMRPAD;
using EntityDAO.His.EMRPAD;
using IBusinessRules.His.EMRPAD;

namespace BusinessRules.His.EMRPAD
{
    public class EConsultationRules : BusinessRulesBase, IEConsultationRules
    {
        /// <summary>
        /// 公用方法，在事务中执行操作
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, EConsultationDAO, int> func)
        {
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {
                EConsultationDAO dao = new EConsultationDAO(data);

                // The delegate decides the return value: single-row writes return the DAO's count,
                // while batch writes and Save return a fixed 1.
                int result = func(data, dao);

                trans.Commit();

                return result;
            }
            catch (Exception ex)
            {
                // Rollback comes before the rethrow, and the caught exception stays reachable as
                // the inner exception of the LogonException.
                trans.Rollback();

                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // This runs on success and failure alike, so Close is called on every connection
                // this helper opens.
                data.Close();
            }
        }
        /// <summary>
        /// 添加一条记录
        /// </summary>  
        /// <param name="entity">实体</param>
        public int Insert(EConsultationData entity)
        {
            return Insert(entity, null);
        }

        /// <summary>
        /// 添加一条记录
        /// </summary>  
        /// <param name="entity">实体</param>
        public int Insert(EConsultationData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, delegate(IDataAccess data, EConsultationDAO dao)
            {
                // The DAO count is returned unchanged. AcceptChange is reached only if the insert
                // did not throw, so a failed insert leaves the entity's edit state as it was.
                int count = dao.Insert(entity);
                entity.AcceptChange();

                return count;
            });
        }

        /// <summary>
        /// 批量添加
        /// </summary>
        public void Insert(EntityList<EConsultationData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// 批量添加
        /// </summary>
        public void Insert(EntityList<EConsultationData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, delegate(IDataAccess data, EConsultationDAO dao)
            {
                // All rows share one transaction. If the third of five inserts throws, the first
                // two are rolled back and AcceptChange is skipped for the whole list. An empty
                // list makes no DAO calls but still accepts and commits.
                foreach (EConsultationData entity in list)
                {
                    dao.Insert(entity);
                }
                list.AcceptChange();

                // Per-row counts are not summed, and the void wrappers discard this value.
                return 1;
            });
        }
        /// <summary>
        /// 更新一条记录
        /// </summary>  
        /// <param name="entity">实体</param>
        public int Update(EConsultationData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>  
        /// <param name="entity">实体</param>
        public int Update(EConsultationData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, delegate(IDataAccess data, EConsultationDAO dao)
            {
                // This follows the single-insert pattern: the DAO count is passed back, and the
                // entity is marked unchanged only after the update returns.
                int count = dao.Update(entity);

                entity.AcceptChange();

                return count;
            });
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        public void Update(EntityList<EConsultationData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// 批量更新
        /// </summary>
        public void Update(EntityList<EConsultationData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, delegate(IDataAccess data, EConsultationDAO dao)
            {
                // Each row is updated in turn within one transaction. A failing row undoes the
                // updates already made and leaves the list's edit states untouched.
                foreach (EConsultationData entity in list)
                {
                    dao.Update(entity);
                }

                list.AcceptChange();

                return 1;
            });
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        public int Delete(int currentinhosmark, string doctorid, string inhosid, string padrecordno)
        {
            // Forwards with a null connection index.
            return Delete(currentinhosmark, doctorid, inhosid, padrecordno, null);
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        public int Delete(int currentinhosmark, string doctorid, string inhosid, string padrecordno, int? otherConnectionStringIndex)
        {
            // Deletes by the four-part key currentinhosmark, doctorid, inhosid and padrecordno,
            // and returns the DAO's count.
            return Common(otherConnectionStringIndex, delegate(IDataAccess data, EConsultationDAO dao)
            {
                return dao.Delete(currentinhosmark, doctorid, inhosid, padrecordno);
            });
        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="entity">实体</param>
        public int Delete(EConsultationData entity)
        {

            // Only the entity's key fields are read. Unlike Insert and Update, no AcceptChange is
            // called on the entity after the delete.
            return Delete(entity.Currentinhosmark, entity.Doctorid, entity.Inhosid, entity.Padrecordno);
        }

        /// <summary>
        /// Same as Delete(entity), but on the connection chosen by otherConnectionStringIndex; the
        /// count is returned as the DAO gave it.
        /// </summary>
        public int Delete(EConsultationData entity, int? otherConnectionStringIndex)
        {
            int count = Delete(entity.Currentinhosmark, entity.Doctorid, entity.Inhosid, entity.Padrecordno, otherConnectionStringIndex);
            return count;
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        public void Delete(EntityList<EConsultationData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// 批量删除
        /// </summary>
        public void Delete(EntityList<EConsultationData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, delegate(IDataAccess data, EConsultationDAO dao)
            {
                // Deletes each entity by its key inside one transaction; the list itself gets no
                // AcceptChange here.
                foreach (EConsultationData entity in list)
                {
                    dao.Delete(entity.Currentinhosmark, entity.Doctorid, entity.Inhosid, entity.Padrecordno);
                }

                return 1;
            });
        }


        /// <summary>
        /// 保存对象
        /// </summary>
        /// <param name="entity">实体</param>
        public void Save(EConsultationData entity)
        {

            Save(entity, null);
        }
        /// <summary>
        /// 保存对象
        /// </summary>
        /// <param name="entity">实体</param>
        public void Save(EConsultationData entity, int? otherConnectionStringIndex)
        {
            // Even a single Save runs inside Common, so the write and the AcceptChange after it
            // share the outcome of one transaction.
            Common(otherConnectionStringIndex, delegate(IDataAccess data, EConsultationDAO dao)
            {
                // The edit state picks the DAO call: Modified updates, Added inserts, and Deleted
                // deletes by key. Any other state returns at once without touching the database or
                // calling AcceptChange, and Common then commits a transaction with no writes.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Currentinhosmark, entity.Doctorid, entity.Inhosid, entity.Padrecordno);
                        break;
                    default:
                        return 1;
                }
                // This is reached only after one of the three DAO calls has succeeded.
                entity.AcceptChange();

                return 1;
            });
        }

        /// <summary>
        /// 保存对象
        /// </summary>
        /// <param name="list">实体列表</param>
        public void Save(EntityList<EConsultationData> list)
        {

            Save(list, null);
        }
        /// <summary>
        /// 保存对象
        /// </summary>
        /// <param name="list">实体列表</param>
        public void Save(EntityList<EConsultationData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, delegate(IDataAccess data, EConsultationDAO dao)
            {
                // Each entity is dispatched on its edit state as in the single Save, but a state
                // other than the three handled ones is skipped rather than ending the loop.
                foreach (EConsultationData entity in list)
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
                            dao.Delete(entity.Currentinhosmark, entity.Doctorid, entity.Inhosid, entity.Padrecordno);
                            break;
                    }
                }
                // After the list's own rows, the entities held in DeleteList are deleted by key,
                // and a null DeleteList is skipped. All of these writes share one transaction, so
                // a failure anywhere undoes all of them.
                if (list.DeleteList != null)
                {
                    foreach (EConsultationData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Currentinhosmark, entity.Doctorid, entity.Inhosid, entity.Padrecordno);
                    }
                }
                // Called once for the whole list after every write and every DeleteList delete has
                // returned.
                list.AcceptChange();

                return 1;
            });
        }

        /// <summary>
        /// 返回所有的对象
        /// </summary>
        public EntityList<EConsultationData> GetAll()
        {
            // Passes null for orderBy, sqlText and the connection index.
            return GetAll(null, null, null);
        }

        /// <summary>
        /// 返回所有的对象
        /// </summary>
        public EntityList<EConsultationData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 返回所有的对象
        /// </summary>
        public EntityList<EConsultationData> GetAll(bool isOrderBy, string context)
        {
            // The flag chooses how context is used: true sends it as orderBy and false sends it as
            // sqlText. For example, GetAll(true, ctx) becomes GetAll(ctx, null, null).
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
        /// 返回所有的对象
        /// </summary>
        public EntityList<EConsultationData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Uses the same mapping as the two-argument version and passes the connection index
            // through.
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
        /// 返回所有的对象
        /// </summary>
        public EntityList<EConsultationData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
        /// <summary>
        /// 返回所有的对象
        /// </summary>
        public EntityList<EConsultationData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // On this read path no SingleTransaction is begun, and the connection opened here is
            // closed in finally after the DAO result has been produced.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EConsultationDAO dao = new EConsultationDAO(data);
                // orderBy and sqlText reach the DAO unchanged, including the nulls that the
                // shorter overloads pass.
                return dao.GetAll(orderBy,sqlText);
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
        /// 查询记录
        /// </summary>       
        /// <param name="whereClause">sql条件子句</param>
        public EntityList<EConsultationData> Get(string whereClause)
        {
            // Passes null for orderBy, sqlText and the connection index.
            return Get(whereClause, null, null, null);
        }

        /// <summary>
        /// 查询记录
        /// </summary>       
        /// <param name="whereClause">sql条件子句</param>
        public EntityList<EConsultationData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 查询记录
        /// </summary>
        /// <param name="whereClause">sql条件子句</param>
        /// <returns>记录</returns>
        public EntityList<EConsultationData> Get(string whereClause, bool isOrderBy, string context)
        {
            // As in GetAll(bool, string), context becomes orderBy when isOrderBy is true and
            // sqlText otherwise. For example, Get(w, false, ctx) calls Get(w, null, ctx, null).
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
        /// 查询记录
        /// </summary>
        /// <param name="whereClause">sql条件子句</param>
        /// <returns>记录</returns>
        public EntityList<EConsultationData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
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
        /// 查询记录
        /// </summary>
        /// <param name="whereClause">sql条件子句</param>
        /// <returns>记录</returns>
        public EntityList<EConsultationData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }
        /// <summary>
        /// 查询记录
        /// </summary>
        /// <param name="whereClause">sql条件子句</param>
        /// <returns>记录</returns>
        public EntityList<EConsultationData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Opens a connection for the query and closes it in finally; no transaction is begun.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EConsultationDAO dao = new EConsultationDAO(data);
                // whereClause, orderBy and sqlText are handed to the DAO as given.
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
        /// 根据主键查询记录
        /// </summary>
        /// <returns>记录</returns>
        public EConsultationData GetByPrimaryKey(int currentinhosmark, string doctorid, string inhosid, string padrecordno)
        {
            // sqlText and the connection index are both null here.
            return GetByPrimaryKey(currentinhosmark, doctorid, inhosid, padrecordno, null, null);
        }

        /// <summary>
        /// 根据主键查询记录
        /// </summary>
        /// <returns>记录</returns>
        public EConsultationData GetByPrimaryKey(int currentinhosmark, string doctorid, string inhosid, string padrecordno, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(currentinhosmark, doctorid, inhosid, padrecordno, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 根据主键查询记录
        /// </summary>
        /// <returns>记录</returns>
        public EConsultationData GetByPrimaryKey(int currentinhosmark, string doctorid, string inhosid, string padrecordno, string sqlText)
        {
            return GetByPrimaryKey(currentinhosmark, doctorid, inhosid, padrecordno, sqlText, null);
        }
        /// <summary>
        /// 根据主键查询记录
        /// </summary>
        /// <returns>记录</returns>
        public EConsultationData GetByPrimaryKey(int currentinhosmark, string doctorid, string inhosid, string padrecordno, string sqlText, int? otherConnectionStringIndex)
        {
            // This key lookup runs without a transaction; the four key values and the optional
            // sqlText go straight to the DAO.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EConsultationDAO dao = new EConsultationDAO(data);
                return dao.GetByPrimaryKey(currentinhosmark, doctorid, inhosid, padrecordno, sqlText);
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
        /// 得到当前医生己会诊的病人
        /// </summary>
        public EntityList<EConsultationData> GetConsultationPatientInfo(string doctorID, bool isChargeDoctor, int? otherConnectionStringIndex)
        {
            // This lookup is keyed by doctorID, with isChargeDoctor forwarded to the DAO, and no
            // transaction is begun.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EConsultationDAO dao = new EConsultationDAO(data);

                return dao.GetConsultationPatientInfo(doctorID, isChargeDoctor);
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
        /// 得到当前病人会诊参与医生列表
        /// </summary>
        public EntityList<EConsultationData> GetConsultDoctors(string inhosid, int inhostimes, int? otherConnectionStringIndex)
        {
            // Returns the rows the DAO gives for one inhosid and inhostimes pair, on a connection
            // of its own.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EConsultationDAO dao = new EConsultationDAO(data);

                return dao.GetConsultDoctors(inhosid, inhostimes);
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
        /// 判断医生是否可以参加会诊
        /// </summary>
        public int CanParticipateInConsultation(string inhosid, string doctorid, int inhostimes, int? otherConnectionStringIndex)
        {
            // The int from the DAO is returned as it is, with no interpretation in this class.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                EConsultationDAO dao = new EConsultationDAO(data);

                return dao.CanParticipateInConsultation(inhosid, doctorid, inhostimes);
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
        /// 删除一个会诊医生
        /// </summary>
        public void RemoveDoctor(string doctorid, string inhosid, int inhostimes, int? otherConnectionStringIndex)
        {
            // Unlike the Delete methods, no SingleTransaction is begun here, so the DAO call runs
            // on the opened connection with no Commit or Rollback from this class.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EConsultationDAO dao = new EConsultationDAO(data);
                dao.RemoveDoctor(doctorid, inhosid, inhostimes);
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
        /// 会诊结束
        /// </summary>
        public void Over(string inhosid, int inhostimes, int? otherConnectionStringIndex)
        {
            // Like RemoveDoctor, this runs the DAO call without a SingleTransaction and only wraps
            // failures as LogonException before the connection is closed.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EConsultationDAO dao = new EConsultationDAO(data);

                dao.Over(inhosid, inhostimes);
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
