/*
 * Wraps the data-access object for quality-control report detail rows with connection and
 * transaction handling, so callers can insert, update, delete, save and query these rows in one
 * call each. Every insert, update, delete and save overload routes into Common, which opens a
 * connection chosen by an optional index, runs a callback inside one transaction, commits on
 * success and rolls back on any exception. Queries, UpdateStatus and the report methods open a
 * connection without a transaction and close it in a finally block. Index-less overloads forward
 * null as the index. Exceptions caught around the DAO work are rethrown as LogonException, with
 * the original as the inner exception.
 */
using System;
using System.Collections;
using System.Data;
using SystemFramework.NewCommon;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.ErpPad
{
    using EntityData = EntityData.His.ErpPad;
    using IBusinessRules = IBusinessRules.His.ErpPad;
    using EntityDAO = EntityDAO.His.ErpPad;
    /// <summary>
    /// 功能：商品采购质量控制报告明细
    /// 表抽象类:ENewpadqualityctrlDetail
    /// 创建日期:2017/04/14 9:49:46
    /// </summary>
    public class ENewpadqualityctrlDetailRules: BusinessRulesBase, IBusinessRules.IENewpadqualityctrlDetailRules
    {
        #region
        /// <summary>
        /// Runs func against a new DAO bound to one connection and one transaction, and returns
        /// whatever func returns. The connection must be open before SingleTransaction is built on
        /// it and begun. Because the whole callback sits between Begin and Commit, a list operation
        /// that throws on its third row rolls back the two rows already sent. The finally block
        /// closes the connection after either the commit or the rollback.
        /// </summary>
        int Common(int? otherConnectionStringIndex, Func<IDataAccess, EntityDAO.ENewpadqualityctrlDetailDAO, int> func)
        {
            //打开数据库
            IDataAccess da = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            
            da.Open();
            SingleTransaction tran = new SingleTransaction(da);

            //开始事务
            tran.Begin();
            try
            {
                EntityDAO.ENewpadqualityctrlDetailDAO dao = new EntityDAO.ENewpadqualityctrlDetailDAO(da);
                // The data argument gives the callback the same IDataAccess the transaction runs
                // on.
                int result = func(da, dao);        
                
                //提交事务
                tran.Commit();
                return result;    
            }
            catch (Exception ex)
            {
                //回滚事务
                tran.Rollback();
                // Rollback runs before the rethrow. The message is copied unchanged and the DAO's
                // exception becomes the inner exception, so callers always receive LogonException,
                // whatever type was thrown inside.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭数据库
                da.Close();
            }
        }
        #endregion

        #region 插入一条数据

        /// <summary>
        /// 插入一条数据
        /// </summary>
        public int Insert(EntityData.ENewpadqualityctrlDetailData entity)
        {
            // Passing null as the index lets GetDataAccessByConnectionStringIndex choose the
            // connection used for a null index, the same as in the other index-less overloads that
            // forward to an indexed one.
            return this.Insert(entity,null);
        }
        
        /// <summary>
        /// 指定数据库 插入一条数据
        /// </summary>
		public int Insert(EntityData.ENewpadqualityctrlDetailData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The count returned is the DAO's own result, not a fixed 1. AcceptChange runs
                // only after dao.Insert returns, so if the insert throws, this code does not reset
                // the entity's edit state.
                int result = dao.Insert(entity);
                entity.AcceptChange();    
                return result;    
            });
        }

        #endregion

        #region 插入实体列表

        /// <summary>
        /// 插入实体列表
        /// </summary>
        public void Insert(EntityList<EntityData.ENewpadqualityctrlDetailData> list)
        {
            this.Insert(list, null);
        }
        
        /// <summary>
        /// 指定数据库 插入实体列表
        /// </summary>
        public void Insert(EntityList<EntityData.ENewpadqualityctrlDetailData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Rows are inserted in list order within the single transaction. Each row's DAO
                // result is discarded, and the callback returns 1, which this void method ignores.
                foreach (EntityData.ENewpadqualityctrlDetailData entity in list)
                {
                    dao.Insert(entity);
                }
                
                // List-level AcceptChange runs once, after every row has been inserted. A failure
                // part-way through skips it together with the rollback.
                list.AcceptChange();
                return 1;
            });
        }

        #endregion

        #region 更新一条数据

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int Update(EntityData.ENewpadqualityctrlDetailData entity)
        {
            return this.Update(entity, null);
        }

        /// <summary>
        /// 指定数据库 更新一条数据
        /// </summary>
        public int Update(EntityData.ENewpadqualityctrlDetailData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // As with Insert, the DAO's update count is returned, and AcceptChange is reached
                // only when the update does not throw.
                int result = dao.Update(entity);
                entity.AcceptChange();    
                return result;    
            });
        }
        
        #endregion

        #region 更新实体列表

        /// <summary>
        /// 更新实体列表
        /// </summary>
        public void Update(EntityList<EntityData.ENewpadqualityctrlDetailData> list)
        {
            this.Update(list, null);
        }

        /// <summary>
        /// 指定数据库 更新实体列表
        /// </summary>
        public void Update(EntityList<EntityData.ENewpadqualityctrlDetailData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Every entity in the list is sent to dao.Update whatever its edit state, in list
                // order and inside one transaction.
                foreach (EntityData.ENewpadqualityctrlDetailData entity in list)
                {
                    dao.Update(entity);
                }
                
                // Reached only after the last update succeeds. If the loop throws, the transaction
                // rolls back and the list keeps its pending states.
                list.AcceptChange();
                return 1;
            });
        }
        
        #endregion

        #region 删除数据
       
        /// <summary>
        /// 删除数据 
        /// </summary>
        public int Delete(string qdetailid)
        {
            return this.Delete(qdetailid,null);
        }

        /// <summary>
        /// 指定数据库 删除数据
        /// </summary>
        public int Delete(string qdetailid, int? otherConnectionStringIndex) 
        {
            // Returns the DAO's delete result for this key inside its own transaction.
            return this.Common(otherConnectionStringIndex, (data, dao) => dao.Delete(qdetailid));
        }
       
        /// <summary>
        /// 删除数据
        /// </summary>
        public int Delete(EntityData.ENewpadqualityctrlDetailData entity)
        {
            // Only Qdetailid is read from the entity. The call goes through the index-less string
            // overload, so the null connection index is used.
            return Delete(entity.Qdetailid);        
        }

        /// <summary>
        /// 指定数据库 删除数据
        /// </summary>
        public int Delete(EntityData.ENewpadqualityctrlDetailData entity, int? otherConnectionStringIndex)
        {
            // Same as the overload above, except that the caller's connection index is passed on.
            int result = this.Delete(entity.Qdetailid, otherConnectionStringIndex);
            return result;
        }
        #endregion
        
        #region 删除实体数据
        
        /// <summary>
        /// 删除实体数据 
        /// </summary>
        public void Delete(EntityList<EntityData.ENewpadqualityctrlDetailData> list)
        {
            this.Delete(list,null);
        }

        /// <summary>
        /// 指定数据库 删除实体数据
        /// </summary>
        public void Delete(EntityList<EntityData.ENewpadqualityctrlDetailData> list, int? otherConnectionStringIndex) 
        {
            // Each entity is deleted by its Qdetailid alone, in list order, inside one
            // transaction. Unlike the list insert and update, this callback does not call
            // list.AcceptChange.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EntityData.ENewpadqualityctrlDetailData entity in list)
                {
                    dao.Delete(entity.Qdetailid);    
                }
                return 1;
            });
        }
        #endregion
        #region 保存数据

        /// <summary>
        /// 保存数据,根据数据状态判断该数据是新增、更新或删除状态
        /// </summary>
        public void Save(EntityData.ENewpadqualityctrlDetailData entity)
        {
            this.Save(entity, null);
        }

        /// <summary>
        /// 指定数据库 保存数据,根据数据状态判断该数据是新增、更新或删除状态
        /// </summary>
        public void Save(EntityData.ENewpadqualityctrlDetailData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The edit state picks the DAO call: Modified updates, Added inserts and Deleted
                // deletes by Qdetailid. Any other state returns 1 at once, before AcceptChange, so
                // no database call is made and the empty transaction still commits.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Qdetailid);
                        break;
                    default:
                        return 1;
                }

                // Reached only after one of the three writes has completed.
                entity.AcceptChange();
                return 1;
            });
        }
        
        /// <summary>
        /// 保存数据,根据数据状态判断该数据是新增、更新或删除状态
        /// </summary>
        public void Save(EntityList<EntityData.ENewpadqualityctrlDetailData> list)
        {
            this.Save(list, null);
        }

        /// <summary>
        /// 指定数据库 保存数据,根据数据状态判断该数据是新增、更新或删除状态
        /// </summary>
        public void Save(EntityList<EntityData.ENewpadqualityctrlDetailData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EntityData.ENewpadqualityctrlDetailData entity in list)
                {
                    // Unlike the single-entity Save, an entity in any other state is passed over,
                    // and the loop moves on to the next entity.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Qdetailid);
                            break;
                    }
                }
		 		//判断删除实体
                if (list.DeleteList != null)
                {
                    // Entities in list.DeleteList are deleted by key after the main loop, in the
                    // same transaction. A null DeleteList skips this step.
                    foreach (EntityData.ENewpadqualityctrlDetailData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Qdetailid);
                    }
                }

                // Runs once, after all inserts, updates and deletes, so a failure anywhere in the
                // callback leaves the list's tracking untouched by this method.
                list.AcceptChange();
                return 1;
            });

        }
        #endregion

       #region GetAll - 得到所有数据

        /// <summary> 
        /// 得到所有数据 
        /// </summary> 
        public EntityList<EntityData.ENewpadqualityctrlDetailData> GetAll()
        {
            // Both orderBy and sqlText are null here. How a null is treated is left to dao.GetAll.
            return this.GetAll(null, null, null);
        }

        /// <summary> 
        /// 指定数据库 得到所有数据 
        /// </summary> 
        public EntityList<EntityData.ENewpadqualityctrlDetailData> GetAll(int? otherConnectionStringIndex)
        {
            return this.GetAll(null, null, otherConnectionStringIndex);
        }
        
        /// <summary> 
        /// 得到所有数据 
        /// <param name=" isOrderBy "> True 排序语句，False where 条件 </param> 
        /// <param name="context ">isOrderBy为True时，orderBy排序条件； isOrderBy为False时，sqlText查询条件 </param> 
        /// <returns> </returns> 
        /// </summary> 
        public EntityList<EntityData.ENewpadqualityctrlDetailData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides which slot context fills: true sends it as orderBy and false as
            // sqlText, and the other slot is null. For example, GetAll(true, c) calls GetAll(c,
            // null, null).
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
        /// 指定数据库 得到所有数据 
        /// <param name="isOrderBy"> True 排序语句，False where 条件 </param> 
        /// <param name="context">isOrderBy为True时，orderBy排序条件； isOrderBy为False时，sqlText查询条件 </param> 
        /// <param name="otherConnectionStringIndex">数据库连接索引</param> 
        /// <returns></returns> 
        /// </summary>
        /// 
        public EntityList<EntityData.ENewpadqualityctrlDetailData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as the two-argument form, with the connection index passed through
            // unchanged.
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
        /// 得到所有数据 
        /// <param name="orderBy">为排序条件</param> 
        /// <param name="sqlText">为sql查询条件</param> 
        /// </summary> 
        public EntityList<EntityData.ENewpadqualityctrlDetailData> GetAll(string orderBy, string sqlText)
        {
            return this.GetAll(orderBy, sqlText, null);
        }

        /// <summary> 
        /// 指定数据库 得到所有数据 
        /// <param name="orderBy">为排序条件</param> 
        /// <param name="sqlText">为sql查询条件</param> 
        /// <param name="otherConnectionStringIndex">数据库连接索引</param> 
        /// </summary> 
        public EntityList<EntityData.ENewpadqualityctrlDetailData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            
            //打开数据库
            IDataAccess da = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            
            // Reads take no transaction. The connection is opened before the try, so an exception
            // from Open itself is not wrapped in LogonException.
            da.Open();


            try
            {
                EntityDAO.ENewpadqualityctrlDetailDAO dao = new EntityDAO.ENewpadqualityctrlDetailDAO(da);
                // The finally block closes the connection after this return value has been
                // computed. The returned list must not depend on the connection staying open.
                return dao.GetAll(orderBy, sqlText);    
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭数据库
                da.Close();
            }
        }
        
        #endregion
        
        #region Get - 得到指定条件数据

        /// <summary> 
        /// 得到指定条件数据
        /// </summary> 
        public EntityList<EntityData.ENewpadqualityctrlDetailData> Get(string whereClause)
        {
            // Only the where clause is supplied; orderBy, sqlText and the index all forward as
            // null.
            return this.Get(whereClause,null,null,null);
        }
        
        /// <summary> 
        /// 指定数据库 得到指定条件数据
        /// </summary> 
        public EntityList<EntityData.ENewpadqualityctrlDetailData> Get(string whereClause, int? otherConnectionStringIndex)
        {
          return this.Get(whereClause,null,null, otherConnectionStringIndex);
        }
        
        /// <summary> 
        /// 得到指定条件数据
        /// <param name="whereClause">查询条件</param> 
        /// <param name=" isOrderBy "> True 排序语句，False where 条件 </param> 
        /// <param name="context ">isOrderBy为True时，orderBy排序条件； isOrderBy为False时，sqlText查询条件 </param> 
        /// </summary> 
        public EntityList<EntityData.ENewpadqualityctrlDetailData> Get(string whereClause, bool isOrderBy, string context)
        {
            // whereClause always goes first, and the flag only decides whether context becomes
            // orderBy (true) or sqlText (false). For example, Get(w, false, c) reaches Get(w,
            // null, c, null).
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
        /// 指定数据库 得到指定条件数据
        /// <param name="whereClause">查询条件</param> 
        /// <param name="isOrderBy"> True 排序语句，False where 条件 </param> 
        /// <param name="context">isOrderBy为True时，orderBy排序条件； isOrderBy为False时，sqlText查询条件 </param> 
        /// <param name="otherConnectionStringIndex">数据库连接索引</param> 
        /// </summary>
        public EntityList<EntityData.ENewpadqualityctrlDetailData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
             // Same routing as the three-argument form, with the connection index passed through
             // unchanged.
             if(isOrderBy)
             {
                return Get(whereClause, context,null, otherConnectionStringIndex);
             }
             else
             {
                return Get(whereClause,null, context, otherConnectionStringIndex);
             }
        }
        
        /// <summary> 
        /// 得到指定条件数据
        /// <param name="whereClause">查询条件</param> 
        /// <param name="orderBy">为排序条件</param> 
        /// <param name="sqlText">为sql查询条件</param> 
        /// </summary> 
        public EntityList<EntityData.ENewpadqualityctrlDetailData> Get(string whereClause, string orderBy, string sqlText)
        {
            return this.Get(whereClause, orderBy, sqlText, null);
        }
        
        /// <summary> 
        /// 指定数据库 得到指定条件数据
        /// <param name="whereClause">查询条件</param> 
        /// <param name="orderBy">为排序条件</param> 
        /// <param name="sqlText">为sql查询条件</param> 
        /// <param name="otherConnectionStringIndex">数据库连接索引</param> 
        /// </summary>
        public EntityList<EntityData.ENewpadqualityctrlDetailData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            
            //打开数据库
            IDataAccess da = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            
            // As with GetAll, the connection is opened outside the try without a transaction and
            // closed in finally once the DAO result is in hand.
            da.Open();


            try
            {
                EntityDAO.ENewpadqualityctrlDetailDAO dao = new EntityDAO.ENewpadqualityctrlDetailDAO(da);
                // whereClause, orderBy and sqlText go to dao.Get exactly as received, including
                // nulls.
                return dao.Get(whereClause, orderBy, sqlText);                
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭数据库
                da.Close();
            }
        }
        #endregion

        #region GetByPrimaryKey - 得到一条数据

        /// <summary>
        /// 得到一条数据
        /// </summary>
        public EntityData.ENewpadqualityctrlDetailData GetByPrimaryKey(string qdetailid)
        {
            // sqlText and the index both forward as null, and their use is left to
            // dao.GetByPrimaryKey.
            return this.GetByPrimaryKey(qdetailid, null, null);
        }

        /// <summary>
        /// 指定数据库 得到一条数据
        /// </summary>
        public EntityData.ENewpadqualityctrlDetailData GetByPrimaryKey(string qdetailid, int? otherConnectionStringIndex)
        {
            return this.GetByPrimaryKey(qdetailid, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 得到一条数据
        /// <param name="sqlText">可以是Sql语句</param> 
        /// </summary>
        public EntityData.ENewpadqualityctrlDetailData GetByPrimaryKey(string qdetailid, string sqlText)
        {
            return this.GetByPrimaryKey(qdetailid, sqlText, null);
        }

        /// <summary>
        /// 指定数据库 得到一条数据
        /// <param name="sqlText">可以是Sql语句</param> 
        /// <param name="otherConnectionStringIndex">数据库连接索引</param> 
        /// </summary>
        public EntityData.ENewpadqualityctrlDetailData GetByPrimaryKey(string qdetailid, string sqlText, int? otherConnectionStringIndex)
        {
            
            //打开数据库
            IDataAccess da = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            
            da.Open();


            try
            {
                EntityDAO.ENewpadqualityctrlDetailDAO dao = new EntityDAO.ENewpadqualityctrlDetailDAO(da);
                // The DAO result is returned as it comes back from dao.GetByPrimaryKey, including
                // when no row matches the key.
                return dao.GetByPrimaryKey(qdetailid, sqlText);                
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭数据库
                da.Close();
            }
        }
        #endregion

        #region FindByPrimaryKey - 通过主键得到一组数据
        /// <summary>
        /// 通过主键得到一组数据
        /// </summary>
        /// <param name="KeyValue">主键值列表 比如A001,A002</param>
        public EntityList<EntityData.ENewpadqualityctrlDetailData> FindByPrimaryKey(ArrayList KeyValue)
        {
            // This method takes no connection index. The connection comes straight from
            // DataAccessFactory.instance instead of GetDataAccessByConnectionStringIndex, and no
            // transaction is opened.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            
            da.Open();

            try
            {
                EntityDAO.ENewpadqualityctrlDetailDAO dao = new EntityDAO.ENewpadqualityctrlDetailDAO(da);
                // The ArrayList of key values reaches the DAO unchanged, and the DAO builds the
                // lookup from it.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭数据库
                da.Close();
            }
        }
        #endregion

        #region GetQuilityContrlDetialReportData
        /// <summary>
        /// 获取报告明细数据
        /// </summary>
        public System.Data.DataSet GetQuilityContrlDetialReportData(string strCondition)
        {

            // Like FindByPrimaryKey, this uses the factory's connection with no index and no
            // transaction. strCondition is passed to the DAO untouched.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            
            da.Open();

            try
            {
                EntityDAO.ENewpadqualityctrlDetailDAO dao = new EntityDAO.ENewpadqualityctrlDetailDAO(da);
                // The DataSet is returned after the finally block closes the connection, so
                // callers read it without any open connection.
                return dao.GetQuilityContrlDetialReportData(strCondition);
            }
          catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭数据库
                da.Close();
            }
        }
        #endregion

        #region UpdateStatus
        /// <summary>
        /// 统一更改 状态
        /// </summary>
        public void UpdateStatus(System.Data.DataSet entity)
        {
            // Writes through dao.UpdateStatus on a factory connection without a SingleTransaction.
            // Unlike the writes routed through Common, nothing here commits or rolls back as a
            // unit.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();

            try
            {
                EntityDAO.ENewpadqualityctrlDetailDAO dao = new EntityDAO.ENewpadqualityctrlDetailDAO(da);
                // The DataSet is handed to the DAO as given, and this method returns nothing from
                // it.
                dao.UpdateStatus(entity); 
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭数据库
                da.Close();
            }
        }
        #endregion

        #region Get_QuilityContrlDetialReportNum
        /// <summary>
        /// 获取报告单号
        /// </summary>
        public int GetQuilityContrlDetialReportNum(string strCondition)
        {
            // Opens the factory's connection with no index and no transaction, in the same way as
            // the report-data query.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();

            da.Open();

            try
            {
                EntityDAO.ENewpadqualityctrlDetailDAO dao = new EntityDAO.ENewpadqualityctrlDetailDAO(da);
                // The DAO's int is returned as is. strCondition reaches the DAO unchanged.
                return dao.GetQuilityContrlDetialReportNum(strCondition);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭数据库
                da.Close();
            }
        }
        #endregion
    }
}
