/*
 * Implements ICIrrresultRules for CIrrresultData entities, turning single-entity and EntityList
 * calls into CIrrresultDAO operations. All writes go through the private Common helper. Common
 * picks a data access by an optional connection string index, runs the given work inside a
 * SingleTransaction, commits, and closes the connection. Any exception rolls back and is rethrown
 * as LogonException. Overloads without an index pass null and leave the choice of database to the
 * inherited GetDataAccessByConnectionStringIndex. Inserts get their Irrresultid from
 * EMaxValueDAO.GetMaxNo padded to ten characters, and after a successful write the entity or list
 * has AcceptChange called on it. Reads open a connection without a transaction.
 */
using System;
using System.Data;
using IBusinessRules.His.Doctor;
using EntityDAO.His.Doctor;
using EntityData.His.Doctor;
using SystemFramework.NewCommon;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Doctor
{
    public class CIrrresultRules : SystemFramework.NewCommon.BusinessRulesBase,ICIrrresultRules
    {
        #region 私有函数
        /// <summary>
        /// 事务运用
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, CIrrresultDAO, int> func)
        {
            // The index is passed through unchanged. The inherited method decides which connection
            // a null index yields.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                CIrrresultDAO dao = new CIrrresultDAO(data);

                // The delegate receives the open data access and a DAO bound to it, and its return
                // value becomes Common's result. If the delegate throws, Commit is skipped and
                // control goes straight to the rollback.
                int result = func(data, dao);

                trans.Commit();
                // The value is returned only after Commit succeeds, so a caller that gets a value
                // knows Commit ran without throwing.
                return result;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region ICIRRRESULTRules 成员
        #region Insert
        public int Insert(CIrrresultData entity)
        {
            return Insert(entity,default(int?));
        }

        public int Insert(CIrrresultData entity,int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The new key is written onto the caller's entity before the DAO insert, so a max
                // number of "123" becomes "0000000123". GetMaxNo is not given this transaction's
                // data access.
                entity.Irrresultid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("C_IRRRESULT").PadLeft(10, '0');
                int result = dao.Insert(entity);
                // AcceptChange runs inside the delegate, after the DAO insert returns and before
                // Common calls Commit.
                entity.AcceptChange();

                return result;
            });
        }

        public void Insert(EntityList<CIrrresultData> list)
        {
            Insert(list,default(int?));
        }

        public void Insert(EntityList<CIrrresultData> list,int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Each entity gets its own GetMaxNo call, so a list of three entities takes three
                // numbers, one per entity in list order.
                foreach (CIrrresultData entity in list)
                {
                    entity.Irrresultid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("C_IRRRESULT").PadLeft(10, '0');
                    dao.Insert(entity);
                }
                // Changes are accepted once for the whole list after all inserts have run. The
                // constant 1 returned below is what Common returns, and this void method discards
                // it.
                list.AcceptChange();

                return 1;
            });
        }
        #endregion

        #region Update
        public int Update(CIrrresultData entity)
        {
            return Update(entity,default(int?));
        }

        public int Update(CIrrresultData entity,int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The DAO's count for the update is what Update returns to the caller.
                int result = dao.Update(entity);
                entity.AcceptChange();

                return result;
            });
        }

        public void Update(EntityList<CIrrresultData> list)
        {
            Update(list,default(int?));
        }

        public void Update(EntityList<CIrrresultData> list,int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CIrrresultData entity in list)
                {
                    // In the list form the per-entity counts from the DAO are ignored.
                    dao.Update(entity);
                }
                list.AcceptChange();

                return 1;
            });
        }
        #endregion

        #region Delete

        /// <summary>
        /// 按主键删除
        /// </summary>
        /// <param name="irrresultid">依赖性标示序列号，用于指定执行删除的操作</param>
        /// <returns>影响行数</returns>
        public int Delete(string irrresultid)
        {
             return Delete(irrresultid,default(int?));
        }

        /// <summary>
        /// 按主键删除
        /// </summary>
        /// <param name="irrresultid">依赖性标示序列号，用于指定执行删除的操作</param>
        /// <returns>影响行数</returns>
        public int Delete(string irrresultid,int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // A delete by key has no entity to call AcceptChange on, so only the DAO's count
                // is returned.
                return dao.Delete(irrresultid);
            });
        }

        /// <summary>
        /// 按单个实体进行删除
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>影响行数</returns>
        public int Delete(CIrrresultData entity)
        {
            // Uses only the entity's key and the default connection, and leaves the entity's own
            // EditState unchanged.
            return Delete(entity.Irrresultid);
        }

        public int Delete(CIrrresultData entity,int? otherConnectionStringIndex)
        {
            int result = Delete(entity.Irrresultid,otherConnectionStringIndex);
            return result;
        }

        public void Delete(EntityList<CIrrresultData> list)
        {
             Delete(list,default(int?));
        }

        public void Delete(EntityList<CIrrresultData> list,int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CIrrresultData entity in list)
                {
                    // Every entity in the list is deleted by key regardless of its EditState, and
                    // the list's AcceptChange is not called.
                    dao.Delete(entity.Irrresultid);
                }

                return 1;
            });
        }
        #endregion

        #region Save

        /// <summary>
        /// (单个实体)
        /// </summary>
        public void Save(CIrrresultData entity)
        {
            Save(entity,default(int?));
        }

        public void Save(CIrrresultData entity,int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
             {
                 // EditState picks the DAO call. Modified updates, Added gets a new ten-character
                 // key and then inserts, and Deleted deletes by key.
                 switch (entity.EditState)
                 {
                     case EntityState.Modified:
                         dao.Update(entity);
                         break;
                     case EntityState.Added:
                         entity.Irrresultid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("C_IRRRESULT").PadLeft(10, '0');
                         dao.Insert(entity);
                         break;
                     case EntityState.Deleted:
                         dao.Delete(entity.Irrresultid);
                         break;
                     default:
                         // Any other state, such as an unchanged entity, returns at once without
                         // touching the database or calling AcceptChange.
                         return 1;
                 }
                 entity.AcceptChange();

                 return 1;
             });
        }

        /// <summary>
        /// (实体列表)
        /// </summary>
        public void Save(EntityList<CIrrresultData> list)
        {
            Save(list,default(int?));
        }

        public void Save(EntityList<CIrrresultData> list,int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CIrrresultData entity in list)
                {
                    // Same dispatch as the single-entity Save, except that other states are
                    // skipped and the loop continues.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            entity.Irrresultid = EntityDAO.His.Common.EMaxValueDAO.GetMaxNo("C_IRRRESULT").PadLeft(10, '0');
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Irrresultid);
                            break;
                        default:
                            break;
                    }

                }
                // DeleteList is handled apart from the loop. When it is non-null, each entity in
                // it is deleted by its key before the changes are accepted.
                if (list.DeleteList != null)
                {
                    foreach (CIrrresultData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Irrresultid);
                    }

                }
                // Called once at the end, only after every update, insert and delete above has
                // returned without throwing.
                list.AcceptChange();

                return 1;
            });
        }
        #endregion

        #region Get
        public EntityList<CIrrresultData> GetAll()
        {
            return GetAll(null,null,default(int?)); 
        }

        public EntityList<CIrrresultData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null,null,otherConnectionStringIndex);
        }

        public EntityList<CIrrresultData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy decides how context is used. GetAll(true, "x") passes "x" as orderBy with
            // a null sqlText, while GetAll(false, "x") passes it as sqlText with a null orderBy.
            if (isOrderBy)
                return GetAll(context, null,default(int?));
            else
                return GetAll(null, context,default(int?));
        }

        public EntityList<CIrrresultData> GetAll(bool isOrderBy, string context,int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return GetAll(context, null,otherConnectionStringIndex);
            else
                return GetAll(null, context,otherConnectionStringIndex);
        }

        public EntityList<CIrrresultData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy,sqlText,default(int?));
        }

        public EntityList<CIrrresultData> GetAll(string orderBy, string sqlText,int? otherConnectionStringIndex)
        {
            // Reads open a connection by the same index rule as writes but start no transaction.
            // The DAO's result is returned and then finally closes the connection.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CIrrresultDAO dao = new CIrrresultDAO(data);
                return dao.GetAll(orderBy, sqlText);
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

        public EntityList<CIrrresultData> Get(string whereClause)
        {
            return Get(whereClause,null,null,default(int?));
        }

        public EntityList<CIrrresultData> Get(string whereClause,int? otherConnectionStringIndex)
        {
            return Get(whereClause,null,null,otherConnectionStringIndex);
        }

        public EntityList<CIrrresultData> Get(string whereClause,bool isOrderBy,string context)
        {
            // As with GetAll, the flag routes context into either orderBy or sqlText, and the
            // whereClause is passed through in both cases.
            if(isOrderBy)
                return Get(whereClause,context,null,default(int?));
            else
                return Get(whereClause,null,context,default(int?));
        }

        public EntityList<CIrrresultData> Get(string whereClause,bool isOrderBy,string context,int? otherConnectionStringIndex)
        {
            if(isOrderBy)
                return Get(whereClause,context,null,otherConnectionStringIndex);
            else
                return Get(whereClause,null,context,otherConnectionStringIndex);
        }

        public EntityList<CIrrresultData> Get(string whereClause,string orderBy,string sqlText)
        {
            return Get(whereClause,orderBy,sqlText,default(int?));
        }

        public EntityList<CIrrresultData> Get(string whereClause,string orderBy,string sqlText,int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CIrrresultDAO dao = new CIrrresultDAO(data);
                // All three strings are handed to the DAO as given.
                return dao.Get(whereClause,orderBy,sqlText);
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

        public CIrrresultData GetByPrimaryKey(string irrresultid)
        {
            return GetByPrimaryKey(irrresultid,null,default(int?));
        }

        public CIrrresultData GetByPrimaryKey(string irrresultid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(irrresultid,null,otherConnectionStringIndex);
        }

        public CIrrresultData GetByPrimaryKey(string irrresultid, string sqlText)
        {
            return GetByPrimaryKey(irrresultid,sqlText,default(int?));
        }

        public CIrrresultData GetByPrimaryKey(string irrresultid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CIrrresultDAO dao = new CIrrresultDAO(data);
                // sqlText is forwarded to the DAO's key lookup. Overloads without it pass null.
                return dao.GetByPrimaryKey(irrresultid,sqlText);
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

        #endregion
    }
}
