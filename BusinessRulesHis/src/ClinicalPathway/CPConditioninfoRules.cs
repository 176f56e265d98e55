using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using IBusinessRules.His.ClinicalPathway;
using EntityData.His.ClinicalPathway;
using EntityDAO.His.ClinicalPathway;

namespace BusinessRules.His.ClinicalPathway {
    
    /// <summary>
    /// CPConditioninfoRules with implementation of ICPConditioninfoRules
    /// 路径表属性表的业务逻辑类的实现
    /// </summary>
    public class CPConditioninfoRules : BusinessRulesBase, ICPConditioninfoRules {

        /// <summary>
        /// Every write in this class goes through here, so all of it runs in one transaction on one
        /// connection. The caller's function gets an open connection and a DAO bound to it. A null
        /// index selects the default configured database.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, CPConditioninfoDAO, int> func) {
            //通过传入的IOC容器的索引获得数据库访问对象，如果不传，就使用默认配置的数据库
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            //Open 开启数据库连接
            //使用默认连接或者最新切换的数据库
            data.Open();
            // 开始事务
            SingleTransaction tran = new SingleTransaction(data);
            // The transaction begins before the try block, so a failure in Begin has nothing to
            // roll back. The finally block still never runs in that case, and the connection
            // opened above stays open.
            tran.Begin();

            // Commit sits inside the try block. If Commit throws, control still reaches the catch
            // block, which calls Rollback.
            try {
                //获得此业务实体的数据访问类的对象
                CPConditioninfoDAO dao = new CPConditioninfoDAO(data);

                //调用传入的业务功能的方法
                int effect = func(data, dao);

                //提交事务
                tran.Commit();

                //返回操作结果
                return effect;
            } catch (Exception ex) {
                //回滚事务
                tran.Rollback();
                // Any failure, including one from the DAO or from Commit, reaches callers only as
                // a LogonException. The original exception is kept as the inner exception and its
                // message is copied.
                throw new LogonException(ex.Message, ex);
            } finally {
                //关闭数据库连接
                data.Close();
            }
        }

        /// <summary>
        /// Insert CPConditioninfo 插入 路径表属性
        /// </summary>
        /// <param name="entity">Entity of CPConditioninfoData 实体</param>
        public int Insert(CPConditioninfoData entity) {
            return this.Insert(entity, null);
        }

        /// <summary>
        /// Insert CPConditioninfo 插入 路径表属性
        /// </summary>
        public int Insert(CPConditioninfoData entity, int? otherConnectionStringIndex) {

            // The entity's state is accepted inside the transaction, before Commit. The return
            // value is whatever the DAO insert reports.
            return this.Common(otherConnectionStringIndex, (data, dao) => {
                //insert操作
                int result = dao.Insert(entity);

                //把有数据改动的状态都设置为AcceptChanges原始值状态，这里设置最好，可以把udpate和insert操作合并在一起
                ((EntityBase)entity).AcceptChange();

                //返回操作结果
                return result;
            });
        }

        /// <summary>
        /// Insert a group of CPConditioninfo 插入 一组路径表属性
        /// </summary>
        /// <param name="list">List of 路径表属性 实体CPConditioninfoData集合</param>
        public void Insert(EntityList<CPConditioninfoData> list) {
            this.Insert(list, null);
        }

        /// <summary>
        /// Insert a group of CPConditioninfo 插入 一组路径表属性
        /// </summary>
        public void Insert(EntityList<CPConditioninfoData> list, int? otherConnectionStringIndex) {

            // All rows are inserted in one transaction, so one failing row rolls back the whole
            // batch. The method returns 1 whatever the row count, and an empty list still opens
            // and commits a transaction.
            this.Common(otherConnectionStringIndex, (data, dao) => {
                //insert 操作
                foreach (CPConditioninfoData one in list) {
                    // The per-row results are discarded here. The batch keeps no count of affected
                    // rows.
                    dao.Insert(one);
                }

                //table is AcceptChanges 把所有的数据状态变为原始状态， list is a EntityList, use list.AcceptChange() instead of foreach item list.AcceptChange()
                list.AcceptChange();

                //返回操作结果
                return 1;
            });
        }

        /// <summary>
        /// update CPConditioninfo 更新 路径表属性
        /// </summary>
        /// <param name="entity">Entity of CPConditioninfoData 实体</param>
        public int Update(CPConditioninfoData entity) {
            return this.Update(entity, null);
        }

        /// <summary>
        /// update CPConditioninfo 更新 路径表属性
        /// </summary>
        public int Update(CPConditioninfoData entity, int? otherConnectionStringIndex) {

            // The result is the DAO's affected-row count. Zero rows does not raise an error, and
            // the entity's state is still accepted.
            return this.Common(otherConnectionStringIndex, (data, dao) => {
                //update操作
                //update the entity
                int rowAffected = dao.Update(entity);

                //把有数据改动的状态都设置为AcceptChanges原始值状态，这里设置最好，可以把udpate和insert操作合并在一起
                //set the entity's state to AcceptChanges, so you can merge update and insert together
                ((EntityBase)entity).AcceptChange();

                //返回操作结果
                return rowAffected;
            });
        }


        /// <summary>
        /// Update a group of CPConditioninfo 更新 一组路径表属性
        /// </summary>
        /// <param name="list">List of 路径表属性 实体CPConditioninfoData集合</param>
        public void Update(EntityList<CPConditioninfoData> list) {
            this.Update(list, null);
        }

        /// <summary>
        /// Update a group of CPConditioninfo 更新 一组路径表属性
        /// </summary>
        public void Update(EntityList<CPConditioninfoData> list, int? otherConnectionStringIndex) {

            // This runs as a single transaction. One failing update rolls back every earlier
            // update in the batch.
            this.Common(otherConnectionStringIndex, (data, dao) => {
                //update 操作
                foreach (CPConditioninfoData one in list) {
                    dao.Update(one);
                }

                //table is AcceptChanges 把所有的数据状态变为原始状态， list is a EntityList, use list.AcceptChange() instead of foreach item list.AcceptChange()
                list.AcceptChange();

                //返回操作结果
                return 1;
            });
        }

        /// <summary>
        /// Delete CPConditioninfo 删除 路径表属性
        /// </summary>
        /// <param name="conditionid">主键</param>
        public int Delete(String conditionid) {
            return this.Delete(conditionid, null);
        }

        /// <summary>
        /// Delete CPConditioninfo 删除 路径表属性
        /// </summary>
        public int Delete(String conditionid, int? otherConnectionStringIndex) {
            // Only the key is passed to the DAO. A key that matches nothing returns the DAO's
            // count without raising an error.
            return this.Common(otherConnectionStringIndex, (data, dao) => {
                //delete操作
                return dao.Delete(conditionid);
            });
        }

        /// <summary>
        /// Delete CPConditioninfo 删除 路径表属性
        /// </summary>
        /// <param name="entity">Entity of CPConditioninfoData 实体</param>
        public int Delete(CPConditioninfoData entity) {
            // This overload always uses the default database, because it forwards to the key
            // overload with a null index.
            return this.Delete(entity.Conditionid);
        }

        /// <summary>
        /// Delete CPConditioninfo 删除 路径表属性
        /// </summary>
        public int Delete(CPConditioninfoData entity, int? otherConnectionStringIndex) {

            // Only Conditionid is used. The entity's other fields and its edit state are ignored,
            // and its state is never accepted.
            int result = this.Delete(entity.Conditionid, otherConnectionStringIndex);
            return result;
        }

        /// <summary>
        /// Delete a group of CPConditioninfo 删除 一组路径表属性
        /// </summary>
        /// <param name="list">List of 路径表属性 实体CPConditioninfoData集合</param>
        public void Delete(EntityList<CPConditioninfoData> list) {
            this.Delete(list, null);
        }

        /// <summary>
        /// Delete a group of CPConditioninfo 删除 一组路径表属性
        /// </summary>
        public void Delete(EntityList<CPConditioninfoData> list, int? otherConnectionStringIndex) {

            // Rows are deleted one by one by key inside one transaction. Unlike insert and update,
            // the list's state is not accepted afterwards. The method returns 1.
            this.Common(otherConnectionStringIndex, (data, dao) => {
                //delete 操作
                foreach (CPConditioninfoData one in list) {
                    dao.Delete(one.Conditionid);
                }
                // The fixed 1 does not reflect how many rows were deleted.
                return 1;
            });
        }

        /// <summary>
        /// Delete Update Insert CPConditioninfo 保存 路径表属性 主要用于直接对实体进行数据库操作，不需要再写数据操作方法
        /// </summary>
        /// <param name="entity">Entity of CPConditioninfoData 实体</param>
        public void Save(CPConditioninfoData entity) {
            this.Save(entity, null);
        }

        /// <summary>
        /// Delete Update Insert CPConditioninfo 保存 路径表属性 主要用于直接对实体进行数据库操作，不需要再写数据操作方法
        /// </summary>
        public void Save(CPConditioninfoData entity, int? otherConnectionStringIndex) {

            // The DAO call is chosen from the entity's EditState, so the caller can hand over any
            // entity and let its state decide. Whatever the branch, the result is 1.
            this.Common(otherConnectionStringIndex, (data, dao) => {
                // The cast to EntityBase throws InvalidCastException inside the transaction if the
                // data class does not derive from it. That exception is then wrapped as a
                // LogonException.
                switch (((EntityBase)entity).EditState) {
                    case EntityState.UnChanged:
                        // An unchanged entity returns before AcceptChange is called. Its state is
                        // left as it was, and the empty transaction still commits.
                        return 1;
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        // A Deleted entity is removed by key only, the same way as Delete(entity).
                        dao.Delete(entity.Conditionid);
                        break;
                    default:
                        // Any other state is skipped in the same way as Unchanged.
                        return 1;
                }

                //table is AcceptChanges 把数据状态变为原始状态
                ((EntityBase)entity).AcceptChange();

                //返回操作结果
                return 1;
            });
        }

        /// <summary>
        /// Save a group of CPConditioninfo 保存 一组路径表属性 主要用于直接对实体进行数据库操作，不需要再写数据操作方法
        /// </summary>
        /// <param name="list">List of 路径表属性 实体CPConditioninfoData集合</param>
        public void Save(EntityList<CPConditioninfoData> list) {
            this.Save(list, null);
        }

        /// <summary>
        /// Save a group of CPConditioninfo 保存 一组路径表属性 主要用于直接对实体进行数据库操作，不需要再写数据操作方法
        /// </summary>
        public void Save(EntityList<CPConditioninfoData> list, int? otherConnectionStringIndex) {

            // Removed items are processed first, then the remaining items by their own state, all
            // inside one transaction.
            this.Common(otherConnectionStringIndex, (data, dao) => {

                // DeleteList may be null when nothing was removed, so it is checked before
                // iterating.
                if (list.DeleteList != null) {
                    foreach (CPConditioninfoData deletedEntity in list.DeleteList)
                        dao.Delete(deletedEntity.Conditionid);
                }

                // Items still in the list are dispatched by state. An item marked Deleted here is
                // removed by key in the same way as those in DeleteList.
                foreach (CPConditioninfoData entity in list) {
                    // The same state switch as in the single Save, except that unchanged and
                    // unknown states only skip that item.
                    switch (((EntityBase)entity).EditState) {
                        case EntityState.UnChanged:
                            break;
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Conditionid);
                            break;
                        default:
                            break;
                    }
                }
                //list.AcceptChange用于处理记录集
                list.AcceptChange();

                //返回操作结果
                return 1;
            });
        }

        /// <summary>
        /// Select All CPConditioninfo 查询所有 路径表属性
        /// Select all CPConditioninfo as a list
        /// </summary>
        /// <returns>List of CPConditioninfo 路径表属性 实体CPConditioninfoData集合</returns>
        public EntityList<CPConditioninfoData> GetAll() {
            // Both nulls mean no ordering and no custom SQL; how the DAO treats null is up to it.
            return this.GetAll(null, null);
        }

        /// <summary>
        /// Select All CPConditioninfo 查询所有 路径表属性
        /// </summary>
        public EntityList<CPConditioninfoData> GetAll(int? otherConnectionStringIndex) {
            // Null order and null SQL, on the chosen database.
            return this.GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Select all CPConditioninfo as a list
        /// </summary>
        /// <param name="isOrderBy">if orber by 是否要排序</param>
        /// <param name="context">order by context or sql text 排序内容或者自定义SQL语句</param>
        /// <returns>List of CPConditioninfo 路径表属性 实体CPConditioninfoData集合</returns>
        public EntityList<CPConditioninfoData> GetAll(bool isOrderBy, string context) {

            // The single context string becomes the order-by text when isOrderBy is true.
            // Otherwise it becomes the full SQL text.
            if (isOrderBy) {
                return this.GetAll(context, null);
            } else {
                return this.GetAll(null, context);
            }
        }


        /// <summary>
        /// Select all CPConditioninfo as a list 查询所有 路径表属性
        /// </summary>
        public EntityList<CPConditioninfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex) {

            // This is the same routing as the two-argument form, but it passes the database index
            // through.
            if (isOrderBy) {
                return this.GetAll(context, null, otherConnectionStringIndex);
            } else {
                return this.GetAll(null, context, otherConnectionStringIndex);
            }
        }

        /// <summary>
        /// Select all CPConditioninfo as a list 查询所有 路径表属性
        /// </summary>
        /// <param name="orderBy">could be null 排序示例：OperationID desc, Seq </param>
        /// <param name="sqlText">if null nor empty，use this sql to query 自定义SQL语句</param>
        /// <returns>List of CPConditioninfo 路径表属性 实体CPConditioninfoData集合</returns>
        public EntityList<CPConditioninfoData> GetAll(String orderBy, string sqlText) {
            return this.GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Select All CPConditioninfo 查询所有 路径表属性
        /// </summary>
        /// <param name="orderBy">could be null 排序示例：OperationID desc, Seq </param>
        /// <param name="sqlText">if null nor empty，use this sql to query 自定义SQL语句</param>
        /// <returns>List of CPConditioninfo 路径表属性 实体CPConditioninfoData集合</returns>
        public EntityList<CPConditioninfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex) {
            //get a data connection of another xml configuration database from IOC container
            //从IOC容器中获得另外一个xml数据库的DataAccess对象
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            //直接使用已经开启的数据库连接或者最新切换的数据库
            //use current xml configuration database
            data.Open();

            // Reads open no transaction. The connection is closed in finally whether the query
            // succeeds or fails.
            try {
                //Get a instance of 路径表属性 DAO
                CPConditioninfoDAO dao = new CPConditioninfoDAO(data);

                //调用路径表属性DAO的方法得到路径表属性列表
                return dao.GetAll(orderBy, sqlText);
            } catch (Exception ex) {
                // Read failures are wrapped as LogonException in the same way as writes.
                throw new LogonException(ex.Message, ex);
            } finally {
                //关闭数据库连接
                data.Close();
            }
        }

        /// <summary>
        /// Select CPConditioninfo as a list 查询 路径表属性
        /// </summary>
        /// <param name="whereClause">Where Clause 筛选语句</param>
        /// <returns>List of CPConditioninfo 路径表属性 实体CPConditioninfoData集合</returns>
        public EntityList<CPConditioninfoData> Get(string whereClause) {
            // The filter is used with no ordering and no custom SQL.
            return this.Get(whereClause, null, null);
        }

        /// <summary>
        /// Select CPConditioninfo as a list 查询 路径表属性
        /// </summary>
        public EntityList<CPConditioninfoData> Get(string whereClause, int? otherConnectionStringIndex) {
            return this.Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Select CPConditioninfo as a list 查询 路径表属性
        /// </summary>
        /// <param name="whereClause">Where Clause 筛选语句</param>
        /// <param name="isOrderBy">if orber by 是否要排序</param>
        /// <param name="context">order by context or sql text 排序内容或者自定义SQL语句</param>
        /// <returns>List of CPConditioninfo 路径表属性 实体CPConditioninfoData集合</returns>
        public EntityList<CPConditioninfoData> Get(string whereClause, bool isOrderBy, string context) {
            // As with GetAll, context is either the order-by text or the full SQL, depending on
            // the flag.
            if (isOrderBy) {
                return this.Get(whereClause, context, null);
            } else {
                return this.Get(whereClause, null, context);
            }
        }

        /// <summary>
        /// Select CPConditioninfo as a list 查询 路径表属性
        /// </summary>
        public EntityList<CPConditioninfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex) {
            // This is the same routing as above, with the database index passed through.
            if (isOrderBy) {
                return this.Get(whereClause, context, null, otherConnectionStringIndex);
            } else {
                return this.Get(whereClause, null, context, otherConnectionStringIndex);
            }
        }

        /// <summary>
        /// Select CPConditioninfo as a list 查询 路径表属性
        /// </summary>
        /// <param name="whereClause">Where Clause 筛选语句</param>
        /// <param name="orderBy">could be null 排序示例：OperationID desc, Seq </param>
        /// <param name="sqlText">if null nor empty，use this sql to query 自定义SQL语句</param>
        /// <returns>List of CPConditioninfo 路径表属性 实体CPConditioninfoData集合</returns>
        public EntityList<CPConditioninfoData> Get(string whereClause, string orderBy, string sqlText) {
            return this.Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// Select All CPConditioninfo 查询 路径表属性
        /// </summary>
        /// <param name="whereClause">Where Clause 筛选语句</param>
        /// <param name="orderBy">could be null 排序示例：OperationID desc, Seq </param>
        /// <param name="sqlText">if null nor empty，use this sql to query 自定义SQL语句</param>
        /// <returns>List of CPConditioninfo 路径表属性 实体CPConditioninfoData集合</returns>
        public EntityList<CPConditioninfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex) {

            //get a data connection of another xml configuration database from IOC container
            //从IOC容器中获得另外一个xml数据库的DataAccess对象
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            //直接使用已经开启的数据库连接或者最新切换的数据库
            //use current xml configuration database
            data.Open();

            // The DAO receives the where clause, the order text and the SQL text unchanged.
            try {
                //Get a instance of 路径表属性 DAO
                //获得路径表属性 DAO的对象
                CPConditioninfoDAO dao = new CPConditioninfoDAO(data);

                //调用路径表属性DAO的方法得到路径表属性列表
                return dao.Get(whereClause, orderBy, sqlText);
            } catch (Exception ex) {
                // The original exception stays available as the inner exception.
                throw new LogonException(ex.Message, ex);
            } finally {
                // The connection is closed even when the DAO throws.
                data.Close();
            }
        }

        /// <summary>
        /// Get GetByPrimaryKey 查询 路径表属性
        /// </summary>
        /// <param name="conditionid">主键</param>
        /// <returns>获得路径表属性 实体CPConditioninfoData</returns>
        public CPConditioninfoData GetByPrimaryKey(String conditionid) {
            // Looks up one record by key on the default database with the DAO's own SQL.
            return this.GetByPrimaryKey(conditionid, null, null);
        }

        /// <summary>
        /// Get GetByPrimaryKey 查询 路径表属性
        /// </summary>
        public CPConditioninfoData GetByPrimaryKey(String conditionid, int? otherConnectionStringIndex) {
            // Looks up by key on the chosen database, with no custom SQL.
            return this.GetByPrimaryKey(conditionid, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Get GetByPrimaryKey 查询 路径表属性
        /// </summary>
        /// <param name="conditionid">主键</param>
        /// <param name="sqlText">if null nor empty，use this sql to query 自定义SQL语句</param>
        /// <returns>获得路径表属性 实体CPConditioninfoData</returns>
        public CPConditioninfoData GetByPrimaryKey(String conditionid, string sqlText) {
            // Uses the given SQL for the lookup on the default database.
            return this.GetByPrimaryKey(conditionid, sqlText, null);
        }

        /// <summary>
        /// Get GetByPrimaryKey 查询 路径表属性
        /// </summary>
        /// <param name="conditionid">主键</param>
        /// <param name="sqlText">if null nor empty，use this sql to query 自定义SQL语句</param>
        /// <returns>获得路径表属性 实体CPConditioninfoData</returns>
        public CPConditioninfoData GetByPrimaryKey(String conditionid, string sqlText, int? otherConnectionStringIndex) {

            //get a data connection of another xml configuration database from IOC container
            //从IOC容器中获得另外一个xml数据库的DataAccess对象
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            //直接使用已经开启的数据库连接或者最新切换的数据库
            //use current xml configuration database
            data.Open();

            // What is returned for a key that matches no row depends on the DAO.
            try {
                //Get a instance of 路径表属性 DAO
                //获得路径表属性 DAO的对象
                CPConditioninfoDAO dao = new CPConditioninfoDAO(data);

                //调用路径表属性DAO的方法得到实体
                return dao.GetByPrimaryKey(conditionid, sqlText);
            } catch (Exception ex) {
                throw new LogonException(ex.Message, ex);
            } finally {
                //关闭数据库连接
                data.Close();
            }
        }

        /// <summary>
        /// 查询某科室下路径的条件
        /// </summary>
        /// <param name="officeID">科室</param>
        /// <param name="ICD">诊断编码</param>
        public DataSet FindByOfficeInPath(string officeID, string ICD) {

            //get a data connection of another xml configuration database from IOC container
            //从IOC容器中获得另外一个xml数据库的DataAccess对象
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);

            //直接使用已经开启的数据库连接或者最新切换的数据库
            //use current xml configuration database
            data.Open();

            // This always queries the default database, since no index parameter is offered.
            try {
                //Get a instance of 路径表属性 DAO
                //获得路径表属性 DAO的对象
                CPConditioninfoDAO dao = new CPConditioninfoDAO(data);

                //调用路径表属性DAO的方法得到结果集
                return dao.FindByOfficeInPath(officeID, ICD);
            } catch (Exception ex) {
                //抛出异常
                throw new LogonException(ex.Message, ex);
            } finally {
                //关闭数据库连接
                data.Close();
            }
        }

        /// <summary>
        /// 根据用户id查找其管理的路径的所有医生或科室
        /// </summary>
        public DataSet FindByByOperatorID(string operatorId) {

            //get a data connection of another xml configuration database from IOC container
            //从IOC容器中获得另外一个xml数据库的DataAccess对象
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);

            //直接使用已经开启的数据库连接或者最新切换的数据库
            //use current xml configuration database
            data.Open();

            // This also always uses the default database, with the operator id passed to the DAO
            // unchanged.
            try {
                //Get a instance of 路径表属性 DAO
                //获得路径表属性 DAO的对象
                CPConditioninfoDAO dao = new CPConditioninfoDAO(data);

                //调用路径表属性DAO的方法得到结果集
                return dao.FindByByOperatorID(operatorId);
            } catch (Exception ex) {
                //抛出异常
                throw new LogonException(ex.Message, ex);
            } finally {
                //关闭数据库连接
                data.Close();
            }
        }

        /// <summary>
        /// find CPConditioninfo 执行业务查询 路径表属性
        /// </summary>
        /// <returns>DataSet结果集</returns>
        public DataSet FindAll() {

            //get a data connection of another xml configuration database from IOC container
            //从IOC容器中获得另外一个xml数据库的DataAccess对象
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(null);

            //直接使用已经开启的数据库连接或者最新切换的数据库
            //use current xml configuration database
            data.Open();

            // The result is the DAO's DataSet, returned unchanged from the default database.
            try {
                //Get a instance of 路径表属性 DAO
                //获得路径表属性 DAO的对象
                CPConditioninfoDAO dao = new CPConditioninfoDAO(data);

                //调用路径表属性DAO的方法得到结果集
                return dao.FindAll();
            } catch (Exception ex) {
                //抛出异常
                throw new LogonException(ex.Message, ex);
            } finally {
                //关闭数据库连接
                data.Close();
            }
        }
    }
}
