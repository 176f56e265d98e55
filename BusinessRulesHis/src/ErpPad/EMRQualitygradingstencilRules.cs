/*
 * Provides insert, update, delete, save and query operations for quality grading stencil records
 * by handing each call to a new EMRQualitygradingstencilDAO built over an IDataAccess. The
 * IDataAccess comes from GetDataAccessByConnectionStringIndex, and the parameterless overloads
 * pass null as the connection string index. Writes, and also Max and GetCountByProjectName, run
 * through Common, which wraps the DAO work in one SingleTransaction. The other reads open and
 * close the connection themselves without a transaction. Every path that reaches its try block
 * turns any exception into a LogonException and closes the connection in finally.
 */
using EntityData.His.ErpPad;
using EntityDAO.His.ErpPad;
using IBusinessRules.His.ErpPad;
using Sylatro;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using System;
using Sylatro.Data;
using System.Data;
using System.Linq;

namespace BusinessRules.His.ErpPad
{
    ///<summary>
    ///EMR_QUALITYGRADINGSTENCIL implementation of the class
    /// </summary>
    public class EMRQualitygradingstencilRules : BusinessRulesBase, IBusinessRules.His.ErpPad.IEMRQualitygradingstencilRules
    {
        #region private method
        /// <summary>
        /// Runs func inside one transaction and returns func's result after Commit succeeds. If
        /// func or Commit throws, it calls Rollback and rethrows as a LogonException with the same
        /// message and the original exception as the inner one. Open and Begin run before the try
        /// block, so an exception from either of them passes through unwrapped and without the
        /// Close call.
        /// </summary>
        private int Common(int? otherConnectionStringIndex,
            Func<IDataAccess,EMRQualitygradingstencilDAO, int> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction stTransaction = new SingleTransaction(data);
            stTransaction.Begin();
            try
            {
                // The DAO is created on the same IDataAccess that the SingleTransaction was
                // created on. Both objects are also passed to func, so callers work against one
                // connection.
                EMRQualitygradingstencilDAO dao = new EMRQualitygradingstencilDAO(data);
                int result=func(data,dao);
                stTransaction.Commit();
                return result;
            }
            catch (Exception e)
            {
                stTransaction.Rollback();
                // The original exception is kept as InnerException, so the real cause can still be
                // reached from the LogonException.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
        #region Add New Method

        /// <summary>
        /// 向EMR_QUALITYGRADINGSTENCIL表中增加一条新记录。
        /// </summary>
        public int Insert(EMRQualitygradingstencilData entity)
        {
			// Passing null as the connection string index is the convention every short overload
			// in this class follows.
			return Insert(entity,null);
        }

        public int Insert(EMRQualitygradingstencilData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex,(data,dao) =>
            {
                // The count returned by the DAO passes out unchanged through Common to the caller.
                // AcceptChange runs inside the delegate, so it happens before Common calls Commit.
                int result = dao.Insert(entity);
                entity.AcceptChange();
                return result;
            });
        }
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="list"></param>
        public void Insert(EntityList<EMRQualitygradingstencilData> list)
        {
            Insert(list,null);
        }

        public void Insert(EntityList<EMRQualitygradingstencilData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,(data,dao) =>
            {
                // All items are inserted in one transaction. An exception on any item stops the
                // loop, and Common rolls back the inserts already made for this list.
                foreach (EMRQualitygradingstencilData emrqualitygradingstencilData in list)
                {
                    dao.Insert(emrqualitygradingstencilData);
                }
                list.AcceptChange();
                // This constant only satisfies Common's int signature; the void overload discards
                // it.
                return 1;
            });
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="entity"></param>
        public int Update(EMRQualitygradingstencilData entity)
        {
            return Update(entity,null);
        }

        public int Update(EMRQualitygradingstencilData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex,(data,dao) =>
            {
                // Works like the single Insert: the DAO's return value is returned, and the
                // entity's change state is accepted inside the transaction.
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="list"></param>
        public void Update(EntityList<EMRQualitygradingstencilData> list)
        {
            Update(list,null);
        }

        public void Update(EntityList<EMRQualitygradingstencilData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,(data,dao) =>
            {
                // Each item is updated in turn in one transaction, so a failure partway rolls back
                // the earlier updates in the batch.
                foreach (EMRQualitygradingstencilData emrqualitygradingstencilData in list)
                {
                    dao.Update(emrqualitygradingstencilData);
                }
                list.AcceptChange();
                return 1;
            });
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="stencilid"></param>
        public int Delete(string stencilid)
        {
            return Delete(stencilid,null);
        }

        public int Delete(string stencilid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex,(data,dao) =>
            {
                // Deletes by primary key only; the DAO's result is returned through Common.
                return dao.Delete(stencilid);
            });
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity"></param>
        public int Delete(EMRQualitygradingstencilData entity)
        {
            // Only Stencilid is read from the entity. A null entity therefore throws here, before
            // any connection is opened.
            return Delete(entity.Stencilid);
        }

        public int Delete(EMRQualitygradingstencilData entity, int? otherConnectionStringIndex)
        {
            // Forwards to the key-based delete with the given connection string index, so entity
            // and key deletes share one code path.
            return Delete(entity.Stencilid, otherConnectionStringIndex);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="list"></param>
        public void Delete(EntityList<EMRQualitygradingstencilData> list)
        {
            Delete(list,null);
        }

        public void Delete(EntityList<EMRQualitygradingstencilData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,(data,dao) =>
            {
                // Every row is deleted by its Stencilid inside one transaction. Unlike the insert
                // and update batches, this method does not call AcceptChange on the list.
                foreach (EMRQualitygradingstencilData emrqualitygradingstencilData in list)
                {
                    dao.Delete(emrqualitygradingstencilData.Stencilid);
                }
                return 1;
            });
        }
        /// <summary>
        /// 保存，
        /// 根据EntityState确定保存状态
        /// </summary>
        /// <param name="entity"></param>
        public void Save(EMRQualitygradingstencilData entity)
        {
            Save(entity,null);
        }

        public void Save(EMRQualitygradingstencilData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,(data,dao) =>
            {
                // The entity's EditState chooses the DAO call. Modified maps to Update, Added to
                // Insert, and Deleted to Delete by Stencilid.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Stencilid);
                        break;
                    default:
                        // Any other state returns at once. No database call is made and
                        // AcceptChange is skipped, though Common still begins and commits an empty
                        // transaction.
                        return 1;
                }
                // Reached only after one of the three DAO calls succeeds.
                entity.AcceptChange();
                return 1;
            });
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="list"></param>
        public void Save(EntityList<EMRQualitygradingstencilData> list)
        {
            Save(list,null);
        }

        public void Save(EntityList<EMRQualitygradingstencilData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,(data,dao) =>
            {
                foreach (EMRQualitygradingstencilData emrqualitygradingstencilData in list)
                {
                    // Items whose EditState is not Modified, Added or Deleted fall through the
                    // switch and are not touched.
                    switch (emrqualitygradingstencilData.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(emrqualitygradingstencilData);
                            break;
                        case EntityState.Added:
                            dao.Insert(emrqualitygradingstencilData);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(emrqualitygradingstencilData.Stencilid);
                            break;
                    }
                }
                // DeleteList is a separate collection on the list, and it may be null. Its items
                // are deleted by key after the main loop, in the same transaction.
                if (list.DeleteList != null)
                {
                    foreach (EMRQualitygradingstencilData emrqualitygradingstencilData in list.DeleteList)
                    {
                        dao.Delete(emrqualitygradingstencilData.Stencilid);
                    }
                }
                // AcceptChange runs only after both loops have finished without an exception.
                list.AcceptChange();
                return 1;
            });
        }
        #endregion
        #region Method

        /// <summary>
        /// 相应表的数据全部读出来
        /// </summary>
        /// <returns></returns>
        public EntityList<EMRQualitygradingstencilData> GetAll()
        {
            // Null for both orderBy and sqlText leaves it to the DAO to read the whole table
            // unsorted, with default handling.
            return GetAll(null,null,null);
        }
        public EntityList<EMRQualitygradingstencilData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null,null,otherConnectionStringIndex);
        }

        public EntityList<EMRQualitygradingstencilData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides how context is used. For example, GetAll(true, "X") becomes
            // GetAll("X", null, null), so "X" is the orderBy. GetAll(false, "X") becomes
            // GetAll(null, "X", null), so "X" is the sqlText.
            if (isOrderBy)
            {
                return GetAll(context,null,null);
            }
            else
            {
                return GetAll(null,context,null);
            }
        }

        public EntityList<EMRQualitygradingstencilData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return GetAll(context,null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll(null,context, otherConnectionStringIndex);
            }
        }

        public EntityList<EMRQualitygradingstencilData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy,sqlText,null);
        }

        public EntityList<EMRQualitygradingstencilData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // This is a read path, so no transaction is started. The connection is opened here and
            // closed in finally.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EMRQualitygradingstencilDAO dao = new EMRQualitygradingstencilDAO(data);
                // Returning from inside try still runs the finally block, so Close happens after
                // the DAO has built the result list.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception e)
            {
                // Read failures are wrapped in LogonException, the same way as failures on the
                // write paths.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 满足限制条件的记录的相应列读出来。
        /// 如果不指定isOrderBy, text, otherConnectionStringIndex参数，则将表中满足whetext条件的数据全部读出来。
        /// </summary>
        public EntityList<EMRQualitygradingstencilData> Get(string whereClause)
        {
            // The where clause is always passed through, while ordering and sqlText stay null.
            return Get(whereClause,null,null,null);
        }
        public EntityList<EMRQualitygradingstencilData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause,null,null,otherConnectionStringIndex);
        }
        public EntityList<EMRQualitygradingstencilData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Uses the same routing as GetAll. When isOrderBy is true, context becomes orderBy;
            // otherwise it becomes sqlText. whereClause is passed on unchanged in both cases.
            if (isOrderBy)
            {
                return Get(whereClause,context,null,null);
            }
            else
            {
                return Get(whereClause, null, context, null);
            }
        }

        public EntityList<EMRQualitygradingstencilData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return Get(whereClause,context,null,otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause, null, context, otherConnectionStringIndex);
            }
        }

        public EntityList<EMRQualitygradingstencilData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause,orderBy,sqlText,null);
        }

        public EntityList<EMRQualitygradingstencilData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EMRQualitygradingstencilDAO dao = new EMRQualitygradingstencilDAO(data);
                // The whereClause, orderBy and sqlText strings are passed to the DAO as given.
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 利用相应实体类的主键返回该实体类对象。
        /// </summary>
        public EMRQualitygradingstencilData GetByPrimaryKey(string stencilid)
        {
            // Null sqlText leaves it to the DAO's default lookup by stencilid.
            return GetByPrimaryKey(stencilid,null,null);
        }

        public EMRQualitygradingstencilData GetByPrimaryKey(string stencilid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(stencilid,null, otherConnectionStringIndex);
        }

        public EMRQualitygradingstencilData GetByPrimaryKey(string stencilid, string sqlText)
        {
            return GetByPrimaryKey(stencilid,sqlText,null);
        }

        public EMRQualitygradingstencilData GetByPrimaryKey(string stencilid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EMRQualitygradingstencilDAO dao = new EMRQualitygradingstencilDAO(data);
                // The DAO's result is returned directly; this method does not check or change it.
                return dao.GetByPrimaryKey(stencilid, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        public int Max()
        {
            return Max(null);
        }

        public int Max(int? otherConnectionStringIndex)
        {
            // Although Max only reads, it goes through Common, so it runs inside a transaction
            // that is committed after the DAO returns.
            return Common(otherConnectionStringIndex,(data,dao) =>
            {
                return dao.Max();
            });
        }

		/// <summary>
		/// 获得打分模板
		/// </summary>
		/// <param name="projectName">模板名称</param>
		/// <returns></returns>
        public EMRQualitygradingstencilData GetByProjectName(string projectName)
        {
            // Looks up a grading stencil by its project name on the connection chosen by a null
            // index.
            return GetByProjectName(projectName, null);
        }

        public EMRQualitygradingstencilData GetByProjectName(string projectName, int? otherConnectionStringIndex)
        {
           // Unlike GetCountByProjectName, this lookup opens the connection directly and starts no
           // transaction.
           IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EMRQualitygradingstencilDAO dao = new EMRQualitygradingstencilDAO(data);
                // The DAO decides which single record to return for projectName.
                return dao.GetByProjectName(projectName);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        public int GetCountByProjectName(string projectName)
        {
            return GetCountByProjectName(projectName,null);
        }

        public int GetCountByProjectName(string projectName, int? otherConnectionStringIndex)
        {
            // The count is computed inside Common's transaction, just like Max.
            return Common(otherConnectionStringIndex,(data,dao) =>
            {
                // The DAO returns the number of records matching projectName, and Common passes it
                // out after Commit.
                return dao.GetCountByProjectName(projectName);
            });
        }

        public EntityList<EMRQualitygradingstencilData> GetCaseScore(string where)
        {
            // The where string is forwarded unchanged, with a null connection string index.
            return GetCaseScore(where,null);
        }

        public EntityList<EMRQualitygradingstencilData> GetCaseScore(string where, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EMRQualitygradingstencilDAO dao = new EMRQualitygradingstencilDAO(data);
                // The where string goes to the DAO's GetCaseScore as given; building and filtering
                // the query happen in the DAO.
                return dao.GetCaseScore(where);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // The connection is closed whether the DAO call returns or throws.
                data.Close();
            }
        }

        #endregion
    }
}
