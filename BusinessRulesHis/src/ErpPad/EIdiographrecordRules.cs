/*
 * Provides the business-rule layer for EIdiographrecordData records over EIdiographrecordDAO, with
 * short overloads that pass null for otherConnectionStringIndex and forward to the full overload.
 * All writes go through Common. Common opens a connection, begins a SingleTransaction, runs a
 * lambda that calls the DAO, and commits or rolls back. The read paths open a connection without a
 * transaction, return the DAO result and close the connection in a finally block. On success,
 * writes that take an entity or list call AcceptChange inside the lambda, before Commit runs.
 * Every failure surfaces as a LogonException wrapping the original exception.
 */
using SystemFramework.NewCommon;
using EntityData.His.ErpPad;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System;
using EntityDAO.His.ErpPad;
using IBusinessRules.His.ErpPad;
using SystemFramework;

namespace BusinessRules.His.ErpPad
{
    /// <summary>
    /// GetDataAccessByConnectionStringIndex is not declared here, so it comes from the
    /// BusinessRulesBase hierarchy. The index argument is handed to it unchanged, including null.
    /// </summary>
    public class EIdiographrecordRules : BusinessRulesBase, IEIdiographrecordRules
    {
        #region IEntityRules 成员

        /// <summary>
        /// 公用的方法
        /// </summary>
        /// <param name="otherConnectionStringIndex"></param>
        /// <param name="func"></param>
        /// <returns></returns>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, EIdiographrecordDAO, int> func)
        {
            // The connection is picked by the optional index, and the DAO below is bound to this
            // same connection, so its commands run inside the transaction begun here.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            // The transaction can only begin after Open succeeds. If Open throws, no rollback or
            // Close from this method runs, because the try block has not been entered yet.
            tran.Begin();
            try
            {
                EIdiographrecordDAO dao = new EIdiographrecordDAO(data);

                // The lambda's int is held until Commit succeeds and is then returned. If Commit
                // itself throws, control goes to the catch block and the value is lost.
                var result = func(data, dao);
                tran.Commit();
                return result;
            }
            catch (System.Exception exp)
            {
                // Rollback runs before the rethrow, so none of the lambda's DAO calls persist. The
                // original exception travels as the inner exception of the LogonException, with
                // its message copied.
                tran.Rollback();
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                // Close runs after commit, after rollback and during the rethrow, so the
                // connection is released on every path that entered the try block.
                data.Close();
            }
        }

        public int Insert(EIdiographrecordData entity)
        {
            return Insert(entity, null);
        }

        public int Insert(EIdiographrecordData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The single-entity Insert returns the DAO's own result. AcceptChange is reached
                // only if dao.Insert does not throw.
                int result = dao.Insert(entity);
                //接受改变
                entity.AcceptChange();
                return result;
            });
        }

        public void Insert(EntityList<EIdiographrecordData> list)
        {
            Insert(list, null);
        }

        public void Insert(EntityList<EIdiographrecordData> list, int? otherConnectionStringIndex)
        {
            // All inserts share one transaction, so one failing entity rolls back the whole batch
            // and skips list.AcceptChange. An empty list still opens, commits and closes a
            // transaction with no inserts.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EIdiographrecordData entity in list)
                {
                    dao.Insert(entity);
                }
                list.AcceptChange();
                // The constant 1 only satisfies Common's int-returning delegate. This void
                // overload discards it.
                return 1;
            });
        }

        public int Update(EIdiographrecordData entity)
        {
            return Update(entity, null);
        }

        public int Update(EIdiographrecordData entity, int? otherConnectionStringIndex)
        {
            // The result is the DAO's return value from Update, passed through Common unchanged.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Update(entity);
                //接受改变
                entity.AcceptChange();
                return result;
            });
        }

        public void Update(EntityList<EIdiographrecordData> list)
        {
            Update(list, null);
        }

        public void Update(EntityList<EIdiographrecordData> list, int? otherConnectionStringIndex)
        {
            // This mirrors the list Insert: one transaction for every entity in the list, and
            // AcceptChange on the list only after all updates succeed.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EIdiographrecordData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }

        public int Delete(String idiographrecordid)
        {
            return Delete(idiographrecordid, null);
        }

        public int Delete(String idiographrecordid, int? otherConnectionStringIndex)
        {
            // Deleting by key touches no entity object, so there is nothing to call AcceptChange
            // on.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                return dao.Delete(idiographrecordid);
            });
        }

        public int Delete(EIdiographrecordData entity)
        {
            // Reading entity.Idiographrecordid happens before Common is entered. A null entity
            // therefore throws NullReferenceException directly, not wrapped in LogonException.
            // This overload always uses the default connection (null index).
            return Delete(entity.Idiographrecordid);
        }

        public int Delete(EIdiographrecordData entity, int? otherConnectionStringIndex)
        {
            int result = Delete(entity.Idiographrecordid, otherConnectionStringIndex);
            return result;
        }

        public void Delete(EntityList<EIdiographrecordData> list)
        {
            Delete(list, null);
        }

        public void Delete(EntityList<EIdiographrecordData> list, int? otherConnectionStringIndex)
        {
            // Every key is deleted inside one transaction. Unlike the list Insert, Update and
            // Save, this overload does not call AcceptChange on the list.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EIdiographrecordData entity in list)
                {
                    dao.Delete(entity.Idiographrecordid);
                }
                return 1;
            });
        }

        public void Save(EIdiographrecordData entity)
        {
            Save(entity, null);
        }

        public void Save(EIdiographrecordData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // EditState chooses the DAO call: Modified goes to Update, Added goes to Insert,
                // and Deleted goes to a delete by Idiographrecordid.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Idiographrecordid);
                        break;
                    // Any other state returns before AcceptChange. The transaction still commits,
                    // with no statements issued.
                    default:
                        return 1;
                }
                //接受改变
                entity.AcceptChange();
                return 1;
            });
        }

        public void Save(EntityList<EIdiographrecordData> list)
        {
            Save(list, null);
        }

        public void Save(EntityList<EIdiographrecordData> list, int? otherConnectionStringIndex)
        {
            // Each entity is dispatched by its EditState inside one shared transaction. Entities
            // in any other state are skipped by continue, and the rest of the list is still
            // processed.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EIdiographrecordData entity in list)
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
                            dao.Delete(entity.Idiographrecordid);
                            break;
                        default:
                            continue;
                    }
                }
                //处理删除的项目
                if (list.DeleteList != null)
                {
                    foreach (EIdiographrecordData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Idiographrecordid);
                    }
                }
                // AcceptChange on the list runs only once every insert, update and delete above
                // has succeeded.
                list.AcceptChange();
                return 1;
            });
        }

        public EntityList<EIdiographrecordData> GetAll()
        {
            return GetAll(null, null, null);
        }

        public EntityList<EIdiographrecordData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        public EntityList<EIdiographrecordData> GetAll(Boolean isOrderBy, String context)
        {
            // isOrderBy decides which slot context fills. For example, GetAll(true, "x") becomes
            // GetAll("x", null, null), used as orderBy, and GetAll(false, "x") becomes
            // GetAll(null, "x", null), used as sqlText.
            if (isOrderBy)
            {
                return GetAll(context, null, null);
            }
            else
            {
                return GetAll(null, context, null);
            }
        }

        public EntityList<EIdiographrecordData> GetAll(Boolean isOrderBy, String context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll(null, context, otherConnectionStringIndex);
            }
        }

        public EntityList<EIdiographrecordData> GetAll(String orderBy, String sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        public EntityList<EIdiographrecordData> GetAll(String orderBy, String sqlText, int? otherConnectionStringIndex)
        {
            // Reads use no transaction. The return inside try still runs the finally, so Close
            // happens after the DAO returns its result, and any exception is rewrapped as
            // LogonException.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EIdiographrecordDAO dao = new EIdiographrecordDAO(data);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }

        public EntityList<EIdiographrecordData> Get(String whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        public EntityList<EIdiographrecordData> Get(String whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        public EntityList<EIdiographrecordData> Get(String whereClause, Boolean isOrderBy, String context)
        {
            // This has the same mapping as GetAll: true puts context into orderBy, false puts it
            // into sqlText, and whereClause passes through either way.
            if (isOrderBy)
            {
                return Get(whereClause, context, null, null);
            }
            else
            {
                return Get(whereClause, null, context, null);
            }
        }

        public EntityList<EIdiographrecordData> Get(String whereClause, Boolean isOrderBy, String context, int? otherConnectionStringIndex)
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

        public EntityList<EIdiographrecordData> Get(String whereClause, String orderBy, String sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        public EntityList<EIdiographrecordData> Get(String whereClause, String orderBy, String sqlText, int? otherConnectionStringIndex)
        {
            // whereClause, orderBy and sqlText go to the DAO as given. Null values come from the
            // shorter overloads.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EIdiographrecordDAO dao = new EIdiographrecordDAO(data);
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 根据外键查询实体集合
        /// </summary>
        /// <param name="padRecordNO">外键字段对应主表的关键字</param>
        /// <returns></returns>
        public EntityList<EIdiographrecordData> GetByPadRecordNO(String padRecordNO)
        {
            // The index is fixed to null, and there is no overload taking a connection index for
            // this lookup.
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                EIdiographrecordDAO dao = new EIdiographrecordDAO(data);
                return dao.GetByPadRecordNO(padRecordNO);
            }
            catch (System.Exception exp)
            {
                throw new LogonException(exp.Message, exp);
            }
            finally
            {
                data.Close();
            }
        }

        public EIdiographrecordData GetByPrimaryKey(String idiographrecordid)
        {
            return GetByPrimaryKey(idiographrecordid, null, null);
        }

        public EIdiographrecordData GetByPrimaryKey(String idiographrecordid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(idiographrecordid, null, otherConnectionStringIndex);
        }

        public EIdiographrecordData GetByPrimaryKey(String idiographrecordid, String sqlText)
        {
            return GetByPrimaryKey(idiographrecordid, sqlText, null);
        }

        public EIdiographrecordData GetByPrimaryKey(String idiographrecordid, String sqlText, int? otherConnectionStringIndex)
        {
            // The optional sqlText from the shorter overloads reaches the DAO as null when
            // omitted.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EIdiographrecordDAO dao = new EIdiographrecordDAO(data);
                return dao.GetByPrimaryKey(idiographrecordid, sqlText);
            }
            catch (System.Exception exp)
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
