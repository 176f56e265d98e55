/*
 * Implements IHISInspectionSampleRules for HISInspectionSampleData. Each operation has an overload
 * taking an optional connection string index, and the shorter overload passes null. Every write
 * goes through the private Common helper. It gets a connection for that index from
 * BusinessRulesBase, runs the supplied delegate in a SingleTransaction, and then commits, or rolls
 * back and rethrows as LogonException. Entities and lists are marked with AcceptChange only after
 * their DAO calls succeed, so a DAO failure leaves their edit state as it was. Reads open their
 * own connection without a transaction.
 */
using System.Data;
using System;
using IBusinessRules.His.Common;
using EntityDAO.His.Common;
using EntityData.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using Sylatro.LoggingService;
using SystemFramework.NewCommon;
namespace BusinessRules.His.His.Common
{
    public class HISInspectionSampleRules : SystemFramework.NewCommon.BusinessRulesBase, IHISInspectionSampleRules
    {
        #region 映射代码块

        /// <summary>
        /// The delegate receives the opened connection and a DAO bound to it, and its result is
        /// returned only after Commit succeeds. An exception from the delegate or from Commit
        /// triggers Rollback and is rethrown as LogonException, and Close runs in every case once
        /// the try is entered.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, HISInspectionSampleDAO, int> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            var trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                HISInspectionSampleDAO dao = new HISInspectionSampleDAO(data);
                int result = func(data, dao);

                trans.Commit();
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
    

       /// <summary>
       /// 单表 增、删、改 操作
       /// </summary>
       /// <param name="entity"></param>
       /// <returns></returns>
       public int Insert(HISInspectionSampleData entity)
       {            
            return Insert(entity, null);
        }

        public int Insert(HISInspectionSampleData entity, int? otherConnectionStringIndex)
        {            
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Insert(entity);
                // AcceptChange follows the insert, so if dao.Insert throws, the entity is not
                // marked as accepted.
                entity.AcceptChange();
                return result;
            });
        }

        public void Insert(EntityList<HISInspectionSampleData> list)
        {
            Insert(list, null);
        }

        public void Insert(EntityList<HISInspectionSampleData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Every item is inserted in one transaction, whatever its EditState, so one
                // failing insert rolls back the earlier ones. Per-row results are discarded and 1
                // is returned.
                foreach (HISInspectionSampleData item in list)
                {
                    dao.Insert(item);
                }
                list.AcceptChange();
                return 1;
            });
        }

        public int Update(HISInspectionSampleData entity)
        {
            return Update(entity, null);
        }

        public int Update(HISInspectionSampleData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
        
        }

        public void Update(EntityList<HISInspectionSampleData> list)
        {
            Update(list, null);
        }

        public void Update(EntityList<HISInspectionSampleData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Same pattern as the list insert: all updates commit together or not at all, and
                // 1 is returned instead of a row count.
                foreach (HISInspectionSampleData item in list)
                {
                    dao.Update(item);
                }
                list.AcceptChange();
                return 1;
            });           
        }

        public int Delete(string inspection_id)
        {
            return Delete(inspection_id, null);
        }

        public int Delete(string inspection_id, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Returns whatever dao.Delete reports for this id.
                return dao.Delete(inspection_id);
            });
            
        }

        public int Delete(HISInspectionSampleData entity)
        {            
            // Only Inspection_id is used, and no AcceptChange is made on the entity afterwards.
            return Delete(entity.Inspection_id);
        }

        public int Delete(HISInspectionSampleData entity, int? otherConnectionStringIndex)
        {         
            int result = Delete(entity.Inspection_id, otherConnectionStringIndex);
            return result;
        }

        public void Delete(EntityList<HISInspectionSampleData> list)
        {
            Delete(list, null);
        }

        public void Delete(EntityList<HISInspectionSampleData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Each item is deleted by Inspection_id in one transaction, so a single failure
                // rolls back all the deletes.
                foreach (HISInspectionSampleData item in list)
                {
                    dao.Delete(item.Inspection_id);
                }
                return 1;
            });

        }

        /// <summary>
        /// 数据库 增、更新、删 操作
        /// </summary>
        /// <param name="entity"></param>
        public void Save(HISInspectionSampleData entity)
        {
            Save(entity, null);
        }

        public void Save(HISInspectionSampleData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // EditState picks the DAO call: Modified updates, Added inserts, and Deleted
                // deletes by id. UnChanged and any other state return 1 at once without
                // AcceptChange, yet the transaction is still begun and committed.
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
                        dao.Delete(entity.Inspection_id);
                        break;
                    default:
                        return 1;
                }

                entity.AcceptChange();
                return 1;
            });

        }

        public void Save(EntityList<HISInspectionSampleData> list)
        {
            Save(list, null);
        }

        public void Save(EntityList<HISInspectionSampleData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Each entity is dispatched on its EditState as in the single-entity Save, and
                // UnChanged items are skipped.
                foreach (HISInspectionSampleData entity in list)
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
                            dao.Delete(entity.Inspection_id);
                            break;
                    }
                }
                #region 批量删除
                // Entities held in DeleteList are deleted by id in the same transaction after the
                // per-entity pass, and a null DeleteList is skipped.
                if (list.DeleteList != null)
                {
                    foreach (HISInspectionSampleData item in list.DeleteList)
                    {
                        dao.Delete(item.Inspection_id);                        
                    }
                }
                #endregion
                // The list is accepted only after every insert, update and delete above has
                // succeeded.
                list.AcceptChange();
                return 1;
            });

        }

        public EntityList<HISInspectionSampleData> GetAll()
        {
            return GetAll((string)null, (string)null);
        }

        public EntityList<HISInspectionSampleData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll((string)null, (string)null, otherConnectionStringIndex);
        }
        
        public EntityList<HISInspectionSampleData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy chooses which slot context fills: true makes it orderBy, false makes it
            // sqlText, and the other slot is null. For example, GetAll(true, "X") calls
            // GetAll("X", null).
            if (isOrderBy)            
                return GetAll(context, (string)null); //order by
            else
                return GetAll((string)null, context);    //原来 sqlText
        }

        public EntityList<HISInspectionSampleData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return GetAll(context, (string)null, otherConnectionStringIndex); //order by
            else
                return GetAll((string)null, context, otherConnectionStringIndex);    //原来 sqlText
        }

        public EntityList<HISInspectionSampleData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        public EntityList<HISInspectionSampleData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Uses the same index-based connection lookup as Common but no transaction. The result
            // is returned from inside try, and finally closes the connection before the caller
            // gets it.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                HISInspectionSampleDAO dao = new HISInspectionSampleDAO(data);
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

        public EntityList<HISInspectionSampleData> Get(string whereClause)
        {        
            return Get(whereClause, (string)null, (string)null);
        }

        public EntityList<HISInspectionSampleData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, (string)null, (string)null, otherConnectionStringIndex);
        }

        public EntityList<HISInspectionSampleData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)            
                return Get(whereClause, context, (string)null); //order by
            else
                return Get(whereClause, (string)null, context);    //原来 sqlText
        }

        public EntityList<HISInspectionSampleData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return Get(whereClause, context, (string)null, otherConnectionStringIndex); //order by
            else
                return Get(whereClause, (string)null, context, otherConnectionStringIndex);    //原来 sqlText
        }

        public EntityList<HISInspectionSampleData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        public EntityList<HISInspectionSampleData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                HISInspectionSampleDAO dao = new HISInspectionSampleDAO(data);
                // whereClause, orderBy and sqlText pass to the DAO unchanged, and dao.Get decides
                // how they form the query.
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

        public HISInspectionSampleData GetByPrimaryKey(string inspection_id)
        {
            return GetByPrimaryKey(inspection_id, (string)null, null);
        }

        public HISInspectionSampleData GetByPrimaryKey(string inspection_id, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(inspection_id, (string)null, otherConnectionStringIndex);
        }

        /// <summary>
        /// This overload and the int? overload both take two arguments, so a caller passing a bare
        /// null second argument gets an ambiguity error. A typed value or a cast selects one of
        /// them.
        /// </summary>
        public HISInspectionSampleData GetByPrimaryKey(string inspection_id, string sqlText)
        {
            return GetByPrimaryKey(inspection_id, sqlText, null);
        }

        public HISInspectionSampleData GetByPrimaryKey(string inspection_id, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                HISInspectionSampleDAO dao = new HISInspectionSampleDAO(data);
                // sqlText travels with the key and is null when a shorter overload is used.
                return dao.GetByPrimaryKey(inspection_id, sqlText);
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
        #endregion 映射代码块
    }
}
