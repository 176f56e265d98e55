/*
 * Provides inserts, updates, deletes and queries for OperleveandautimicrobialData entities through
 * OperleveandautimicrobialDAO, one at a time or as EntityList batches, keyed by Leechdomdetailno.
 * Every write goes through the private Common helper. Common picks a data access by an optional
 * connection index, opens it, runs the DAO work inside one SingleTransaction, commits and closes,
 * and on failure rolls back and rethrows as LogonException. Overloads without an index pass null
 * on to the indexed versions. Queries open a connection without a transaction, while GetInit and
 * GetCodeDetail use the factory's default connection inside a transaction. Most writes call
 * AcceptChange on the entity or list once the DAO calls succeed.
 */
using System;
using System.Data;
using EntityDAO.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.Common;
using SystemFramework.NewCommon;
using IBusinessRules.His.Common;

namespace BusinessRules.His.Common
{
    /// <summary>
    ///OperleveandautimicrobialRules的摘要说明
    /// </summary>
    public class OperleveandautimicrobialRules : BusinessRulesBase, IOperleveandautimicrobialRules
    {

        /// <summary>
        /// 增、删、查方法的调用主方法
        /// </summary>
        /// <param name="otherConnectionStringIndex"></param>
        /// <param name="func"></param>
        /// <returns></returns>
        private int Common(int?otherConnectionStringIndex, Func<IDataAccess, OperleveandautimicrobialDAO,int> func)
        {
            // A null index is passed straight through; which database it selects is decided by
            // GetDataAccessByConnectionStringIndex in BusinessRulesBase.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();
            try
            {
                OperleveandautimicrobialDAO dao = new OperleveandautimicrobialDAO(data);
                // func runs to completion before Commit, so any AcceptChange called inside a
                // lambda happens before the transaction is committed.
                int i = func(data, dao);
                transaction.Commit();
                return i;
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }


        /// <summary>
        /// 插入一条数据   
        /// </summary>
        /// <param name="entity">值对象</param> 
        public int Insert(OperleveandautimicrobialData entity)
        {
            // Forwarding null sends the insert through Common on whatever connection a null index
            // selects.
            return Insert(entity, null);
        }

        /// <summary>
        /// 插入一条数据  
        /// </summary>
        /// <param name="entity">值对象</param> 
        /// <param name="otherConnectionStringIndex"></param>
        public int Insert(OperleveandautimicrobialData entity, int? otherConnectionStringIndex)
        {
            // Returns the DAO's result for the single insert; AcceptChange runs only if that
            // insert did not throw.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Insert(entity);
                entity.AcceptChange();
                return result;
            });
        }

        /// <summary>
        /// 插入批量数据
        /// </summary>
        /// <param name="list">值对象</param> 
        public void Insert(EntityList<OperleveandautimicrobialData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// 插入批量数据
        /// </summary>
        /// <param name="list">值对象</param> 
        /// <param name="otherConnectionStringIndex"></param>
        public void Insert(EntityList<OperleveandautimicrobialData> list, int? otherConnectionStringIndex)
        {
            // All entities are inserted in one transaction, so a failure on any entity rolls back
            // the whole batch; the 1 given back to Common is discarded by this void method.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (OperleveandautimicrobialData entity in list)
                {
                    dao.Insert(entity);
                }
                // AcceptChange is called once on the list as a whole, after every insert has
                // succeeded.
                list.AcceptChange();
                return 1;
               
            });
        }
         
        
        /// <summary>
        /// 更新一条数据  
        /// </summary>
        /// <param name="entity">值对象</param> 
        public int Update(OperleveandautimicrobialData entity)
        {
            // Forwards with a null index, as the insert overloads do.
            return Update(entity, null);
        }

        /// <summary>
        /// 更新一条数据  
        /// </summary>
        /// <param name="entity">值对象</param> 
        /// <param name="otherConnectionStringIndex">其他库的索引</param>
        public int Update(OperleveandautimicrobialData entity, int?otherConnectionStringIndex)
        {
            // Returns the DAO's result for the single update, and the entity's changes are
            // accepted only when that update succeeds.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
        }

        /// <summary>
        /// 更新批量数据 
        /// </summary>
        /// <param name="list">值对象</param> 
        public void Update(EntityList<OperleveandautimicrobialData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// 更新批量数据 
        /// </summary>
        /// <param name="list">值对象</param> 
        /// <param name="otherConnectionStringIndex">其他库的索引</param>
        public void Update(EntityList<OperleveandautimicrobialData> list, int? otherConnectionStringIndex)
        {
            // The batch update works like the batch insert: one transaction for every entity and
            // one AcceptChange at the end.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (OperleveandautimicrobialData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;

            });
        }


        /// <summary>
        /// 删除一条数据  
        /// </summary>
        /// <param name="leechdomdetailno">主键</param>
        public int Delete(String leechdomdetailno)
        {
            return Delete(leechdomdetailno, null);
        }

        /// <summary>
        /// 删除一条数据  
        /// </summary>
        /// <param name="leechdomdetailno">主键</param>
        /// <param name="otherConnectionStringIndex">其他库的索引</param>
        public int Delete(String leechdomdetailno, int? otherConnectionStringIndex)
        {
            // Returns whatever count the DAO reports for deleting by key; no entity state is
            // touched.
            return Common(otherConnectionStringIndex, (data, dao) => dao.Delete(leechdomdetailno));
        }

        /// <summary>
        /// 删除一条数据  
        /// </summary>
        /// <param name="entity">值对象</param>
        public int Delete(OperleveandautimicrobialData entity)
        {
            // Only the entity's key is used; this forwards to Delete(String) and so to a null
            // connection index.
            return Delete(entity.Leechdomdetailno);
        }
        /// <summary>
        /// 删除一条数据  
        /// </summary>
        /// <param name="entity">值对象</param>
        /// <param name="otherConnectionStringIndex">其他库的索引</param>
        public int Delete(OperleveandautimicrobialData entity, int? otherConnectionStringIndex)
        {
            // Deletes by the entity's key on the given connection, and leaves the entity's edit
            // state as it was.
            int result = Delete(entity.Leechdomdetailno, otherConnectionStringIndex);
            return result;
        }


        /// <summary>
        /// 删除批量数据  
        /// </summary>
        /// <param name="list">值对象</param>
        public void Delete(EntityList<OperleveandautimicrobialData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// 删除批量数据  
        /// </summary>
        /// <param name="list">值对象</param>
        public void Delete(EntityList<OperleveandautimicrobialData> list, int? otherConnectionStringIndex)
        {
            // Deletes each entity by key in one transaction; unlike the batch insert and update,
            // this method never calls AcceptChange on the list.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (OperleveandautimicrobialData entity in list)
                {
                    dao.Delete(entity.Leechdomdetailno);
                }
                return 1;
            });
        }


        /// <summary>
        /// 更新修改批量数据包括增、删、改的原理，重要的业务操作！
        /// </summary>
        /// <param name="entity"></param> 
        public void Save(OperleveandautimicrobialData entity)
        {
            // Forwarding null saves through Common on the connection a null index selects.
            Save(entity, null);
        }

        /// <summary>
        /// 更新修改批量数据包括增、删、改的原理，重要的业务操作！
        /// </summary>
        /// <param name="entity"></param> 
        /// <param name="otherConnectionStringIndex">其他库的索引</param>
        public void Save(OperleveandautimicrobialData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // EditState decides the DAO call. Any other state returns 1 at once, so nothing is
                // written and AcceptChange is skipped.
                switch (entity.EditState)
                {
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Deleted:
                        // A deleted entity is removed by its key alone.
                        dao.Delete(entity.Leechdomdetailno);
                        break;
                    default:
                        return 1;
                }
                entity.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 更新修改批量数据包括增、删、改的原理，重要的业务操作！
        /// </summary>
        /// <param name="list"></param> 
        public void Save(EntityList<OperleveandautimicrobialData> list)
        {
            // Forwards with a null index.
            Save(list, null);
        }

        /// <summary>
        /// 更新修改批量数据包括增、删、改的原理，重要的业务操作！
        /// </summary>
        /// <param name="list"></param> 
        /// <param name="otherConnectionStringIndex">其他库的索引</param>
        public void Save(EntityList<OperleveandautimicrobialData> list, int? otherConnectionStringIndex)
        {

            // The whole list, including its DeleteList, is saved in one transaction, so one
            // failing entity rolls back all of them.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (OperleveandautimicrobialData entity in list)
                {
                    switch (entity.EditState)
                    {
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Leechdomdetailno);
                            break;
                        default:
                            // Entities in any other state are skipped without a DAO call.
                            continue;
                    }
                }
                // Entities in DeleteList are deleted by key after the entities in the list have
                // been processed; a null DeleteList is skipped.
                if (list.DeleteList != null)
                {
                    foreach (OperleveandautimicrobialData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Leechdomdetailno);
                    }
                }
                // AcceptChange runs once, after every insert, update and delete in the batch has
                // succeeded.
                list.AcceptChange();
                return 1;
            });
        }


        /// <summary>
        /// 获得所有值的集合
        /// </summary>
        /// <returns>返回实体集合</returns>
        public EntityList<OperleveandautimicrobialData> GetAll()
        {
            // The parameterless overload orders by LEECHDOMDETAILNO, while the index-only overload
            // passes no orderBy at all.
            return GetAll("LEECHDOMDETAILNO", null, null);
        }
        /// <summary>
        /// 获得所有值的集合
        /// </summary>
        /// <returns>返回实体集合</returns>
        /// <param name="otherConnectionStringIndex">其他库的索引</param>
        public EntityList<OperleveandautimicrobialData> GetAll(int? otherConnectionStringIndex)
        {
            // orderBy and sqlText are both null here, so ordering and selection are left to the
            // DAO.
            return GetAll(null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 获得所有值的集合
        /// </summary>
        /// <returns>返回实体集合</returns>
        public EntityList<OperleveandautimicrobialData> GetAll(bool isOrderBy,string context)
        {
            // context is used as orderBy when isOrderBy is true and as sqlText otherwise; for
            // example, GetAll(true, "X") calls GetAll("X", null, null).
            if (isOrderBy)
            {
                return GetAll(context, null, null);
            }
            else
                return GetAll(null, context,null);
        }
        /// <summary>
        /// 获得所有值的集合
        /// </summary>
        /// <returns>返回实体集合</returns>
        /// <param name="otherConnectionStringIndex">其他库的索引</param>
        public EntityList<OperleveandautimicrobialData> GetAll(bool isOrderBy,string context, int? otherConnectionStringIndex)
        {
            // This applies the same context rule with an explicit connection index.
            if (isOrderBy)
            {
                return GetAll(context, null, otherConnectionStringIndex);
            }
            else
                return GetAll(null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获得所有值的集合，可定义查询字符串
        /// </summary>
        /// <returns>返回实体集合</returns>
        public EntityList<OperleveandautimicrobialData> GetAll(string orderBy, string sqlText)
        {
            // Forwards with a null index.
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 获得所有值的集合，可定义查询字符串
        /// </summary>
        /// <returns>返回实体集合</returns> 
        /// <param name="otherConnectionStringIndex">其他库的索引</param>
        public EntityList<OperleveandautimicrobialData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Queries open a connection without a transaction and close it in finally after the
            // DAO has built the result.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                OperleveandautimicrobialDAO dao = new OperleveandautimicrobialDAO(data);
                // orderBy and sqlText reach the DAO unchanged; this layer adds no ordering or
                // filtering of its own.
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



        /// <summary>
        /// 获得检索条件查询的值的集合 。   
        /// </summary>
        /// <returns>返回实体集合</returns>
        public EntityList<OperleveandautimicrobialData> Get(string whereClause)
        {

            // Every Get overload ends in the four-argument Get, with null for each missing piece.
            return Get(whereClause,null,null,null);
        }

        /// <summary>
        /// 获得检索条件查询的值的集合 。   
        /// </summary>
        /// <returns>返回实体集合</returns>
        /// <param name="otherConnectionStringIndex">其他库的索引</param>
        public EntityList<OperleveandautimicrobialData> Get(string whereClause, int? otherConnectionStringIndex)
        {

            // This one has no ordering or field text, but does carry a connection index.
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获得检索条件查询的值的集合 。   
        /// </summary>
        /// <returns>返回实体集合</returns>
        public EntityList<OperleveandautimicrobialData> Get(string whereClause, bool isOrderBy, String context)
        {
            // As in GetAll, context becomes orderBy when isOrderBy is true and sqlText otherwise.
            if (isOrderBy)
            {
                return Get(whereClause, context, null,null);
            }
            else
                return Get(whereClause, null, context,null);
        }

        /// <summary>
        /// 获得检索条件查询的值的集合 。   
        /// </summary>
        /// <returns>返回实体集合</returns>
        public EntityList<OperleveandautimicrobialData> Get(string whereClause, bool isOrderBy, String context, int?otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }
            else
                return Get(whereClause, null, context, otherConnectionStringIndex);
        }


        /// <summary>
        /// 获得检索条件查询，可定义查询字符串的集合 
        /// </summary>
        /// <returns>返回实体集合</returns>
        public EntityList<OperleveandautimicrobialData> Get(string whereClause, string orderBy, string sqlText)
        {
            // Forwards with a null index.
            return  Get(whereClause, orderBy,sqlText,null);
        }

        /// <summary>
        /// 获得检索条件查询，可定义查询字符串的集合 
        /// </summary>
        /// <returns>返回实体集合</returns>
        /// <param name="otherConnectionStringIndex">其他库的索引</param>
        public EntityList<OperleveandautimicrobialData> Get(string whereClause, string orderBy, string sqlText, int?otherConnectionStringIndex)
        {
            // whereClause, orderBy and sqlText go to the DAO as given, on a connection with no
            // transaction.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                OperleveandautimicrobialDAO dao = new OperleveandautimicrobialDAO(data);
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
        /// 查询视图的主键，返回其值对象
        /// </summary>
        /// <param name="leechdomdetailno">传入参数</param> 
        public OperleveandautimicrobialData GetByPrimaryKey(String leechdomdetailno)
        {
            // A null sqlText leaves the choice of fields to the DAO.
            return GetByPrimaryKey(leechdomdetailno, null, null);
        }

        /// <summary>
        /// 查询视图的主键，返回其值对象
        /// </summary>
        /// <param name="leechdomdetailno">传入参数</param> 
        /// <param name="otherConnectionStringIndex">其他库的索引</param>
        public OperleveandautimicrobialData GetByPrimaryKey(String leechdomdetailno, int? otherConnectionStringIndex)
        {
            // This passes the connection index with no field text.
            return GetByPrimaryKey(leechdomdetailno, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查询视图的主键，返回其值对象，可定义字段
        /// </summary>
        /// <param name="leechdomdetailno">传入参数</param>  
        public OperleveandautimicrobialData GetByPrimaryKey(String leechdomdetailno, string sqlText)
        {
            // This passes the field text with a null index.
            return GetByPrimaryKey(leechdomdetailno, sqlText, null);
        }

        /// <summary>
        /// 查询视图的主键，返回其值对象，可定义字段
        /// </summary>
        /// <param name="leechdomdetailno">传入参数</param>
        ///  <param name="otherConnectionStringIndex">其他库的索引</param>
        public OperleveandautimicrobialData GetByPrimaryKey(String leechdomdetailno, string sqlText, int? otherConnectionStringIndex)
        {
            // The single-row lookup runs on the chosen connection without a transaction; any error
            // is rethrown as LogonException.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                OperleveandautimicrobialDAO dao = new OperleveandautimicrobialDAO(data);
                return dao.GetByPrimaryKey(leechdomdetailno, sqlText);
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
        /// 临时插入几据向中间表中插入数据
        /// </summary>
        public void GetInit()
        {
            // GetInit takes no connection index and always uses the factory's default data access,
            // committing the DAO work as one transaction.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();
            try
            {
                OperleveandautimicrobialDAO dao = new OperleveandautimicrobialDAO(data);
                // If the DAO call throws, the catch rolls back whatever it wrote before the error.
                dao.GetInit();
                transaction.Commit();
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
 
        }


	#region 根据代码明细获取代码信息

        /// <summary>
        /// 根据代码明细获取代码信息
        /// </summary>
        /// <param name="text"></param>
        /// <param name="combox"></param>
        /// <returns></returns>
        public EntityList<OperleveandautimicrobialData> GetCodeDetail(String text, String combox)
        {
            // Although this method reads, it runs inside a transaction on the default data access
            // and commits before returning the entities.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();
            try
            {
                OperleveandautimicrobialDAO dao = new OperleveandautimicrobialDAO(data);
                // text and combox go to the DAO exactly as given.
                EntityList<OperleveandautimicrobialData> entityData = dao.GetCodeDetail(text, combox);
                transaction.Commit();
                return entityData;
            }
            catch (Exception ex)
            {
                // A failed lookup rolls back and is rethrown as LogonException, and the connection
                // is closed in finally.
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
	#endregion
    } 
}
