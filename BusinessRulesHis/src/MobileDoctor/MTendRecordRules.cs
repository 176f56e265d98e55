/*
 * Business rules for MTendRecord entities, keyed by inhosid together with tendtime. Every write
 * goes through the private Common helper, which selects and opens a connection by index, runs the
 * given lambda inside a SingleTransaction, then commits or rolls back and always closes. Each
 * public overload without an index forwards null as the index. Queries open, delegate and close
 * the same way but without a transaction. All failures come out as LogonException with the
 * original as inner exception. The three GetDataSet-style queries at the end ignore the connection
 * index and always use the factory's default data access.
 */
using System;
using System.Data;
using IBusinessRules.His.MobileDoctor;
using Sylatro.ExceptionManagement;
using Sylatro.LoggingService;
using Sylatro.Data;
using SystemFramework.NewCommon;

using EntityData.His.MobileDoctor;
using EntityDAO.His.MobileDoctor;

namespace BusinessRules.His.MobileDoctor
{
    /// <summary>
    /// 
    /// 基于新的架构体系
    /// </summary>
    public class MTendRecordRules : BusinessRulesBase, IMTendRecordRules
    {
        #region * 方法名：Common 事务执行

        /// <summary>
        /// 在事务中执行数据操作
        /// </summary>
        /// <param name="otherConnectionStringIndex">其他连接字段的索引</param>
        /// <param name="func">数据操作</param>
        /// <returns>数据操作的返回值</returns>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, MTendRecordDAO, int> func)
        {
            // A null index is passed straight to the base-class helper, and which connection that
            // selects is decided there.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction tran = new SingleTransaction(data);
            // Begin runs before the try so the catch always has a transaction to roll back. The
            // lambda receives both the raw data access and a DAO bound to it, so any extra work it
            // does on data takes part in the same transaction.
            tran.Begin();
            try
            {
                MTendRecordDAO myDAO = new MTendRecordDAO(data);
                // The lambda's result is returned only after Commit succeeds. If the lambda
                // throws, nothing is committed and its result is discarded.
                int result = func(data, myDAO);
                tran.Commit();
                return result;
            }
            catch (Exception ex)
            {
                tran.Rollback();
                // Any exception, including one raised by Commit, is rolled back and rewrapped in
                // LogonException. The finally block then closes the connection.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #endregion

        #region 添加、更新和删除

        #region * 方法名：Insert 插入

        /// <summary>
        /// 插入
        /// </summary>        
        /// <param name="entity">MTendRecord数据实体</param>
        /// <returns>如果执行成功，返回1</returns>
        public int Insert(MTendRecordData entity)
        {
            // This forwards null as the connection index.
            return this.Insert(entity, null);
        }

        /// <summary>
        /// 插入
        /// </summary>        
        /// <param name="entity">MTendRecord数据实体</param>
        /// <param name="otherConnectionStringIndex">其他连接字段的索引</param>
        /// <returns>如果执行成功，返回1</returns>
        public int Insert(MTendRecordData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                int recordCount = dao.Insert(entity);
                // AcceptChange runs inside the lambda, before Common commits. The DAO's row count
                // is returned unchanged as the method's result.
                entity.AcceptChange();
                return recordCount;
            });
        }

        #endregion

        #region * 方法名：Insert 插入

        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="list">MTendRecord数据实体集</param>
        public void Insert(EntityList<MTendRecordData> list)
        {
            this.Insert(list, null);
        }


        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="list">MTendRecord数据实体集</param>
        /// <param name="otherConnectionStringIndex">其他连接字段的索引</param>
        public void Insert(EntityList<MTendRecordData> list, int? otherConnectionStringIndex)
        {
            // All entities are inserted in one transaction. If any insert throws, the earlier
            // inserts in the loop are rolled back too and list.AcceptChange is not reached. An
            // empty list makes no DAO calls but still commits.
            this.Common(otherConnectionStringIndex, (data, dao) => 
                {
                    foreach (MTendRecordData entity in list)
                    {
                        dao.Insert(entity);
                    }
                    list.AcceptChange();
                    // The value 1 is fixed and not the number of rows written.
                    return 1;
                });
        }

        #endregion


        #region * 方法名：Update 修改

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entity">MTendRecord数据实体</param>
        /// <returns>如果执行成功，返回1</returns>
        public int Update(MTendRecordData entity)
        {
            return this.Update(entity, null);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entity">MTendRecord数据实体</param>
        /// <param name="otherConnectionStringIndex">其他连接字段的索引</param>
        /// <returns>如果执行成功，返回1</returns>
        public int Update(MTendRecordData entity, int? otherConnectionStringIndex)
        {
            // This is the same shape as the single-entity Insert: the DAO update runs, the
            // entity's changes are accepted before commit, and the DAO row count is returned.
            return this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    int recordCount = dao.Update(entity);
                    entity.AcceptChange();
                    return recordCount;
                });
        }

        #endregion


        #region * 方法名：Update 修改

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="list">MTendRecord数据实体集</param>
        public void Update(EntityList<MTendRecordData> list)
        {
            this.Update(list, null);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="list">MTendRecord数据实体集</param>
        /// <param name="otherConnectionStringIndex">其他连接字段的索引</param>
        public void Update(EntityList<MTendRecordData> list, int? otherConnectionStringIndex)
        {
            // Every entity is updated in one transaction, so a failure on any of them undoes all
            // of them. The list is accepted only after the whole loop finishes.
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    foreach (MTendRecordData entity in list)
                    {
                        dao.Update(entity);
                    }
                    list.AcceptChange();
                    return 1;
                });
        }

        #endregion


        #region * 方法名：Delete 删除

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="inhosid">Primary Key</param>
        /// <param name="tendtime">Primary Key</param>
        /// <returns>如果执行成功，返回1</returns>
        public int Delete(string inhosid, DateTime tendtime)
        {
            return this.Delete(inhosid, tendtime, null);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="inhosid">Primary Key</param>
        /// <param name="tendtime">Primary Key</param>
        /// <param name="otherConnectionStringIndex">其他连接字段的索引</param>
        /// <returns>如果执行成功，返回1</returns>
        public int Delete(string inhosid, DateTime tendtime, int? otherConnectionStringIndex)
        {
            // The DAO's return value is passed back as is. There is no entity here whose changes
            // need accepting.
            return this.Common(otherConnectionStringIndex, (data, dao) => dao.Delete(inhosid, tendtime));
        }


        #endregion

        #region * 方法名：Delete 删除

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity">MTendRecord数据实体</param>
        /// <returns>如果执行成功，返回1</returns>
        public int Delete(MTendRecordData entity)
        {
            // This goes through the two-key overload, which forwards a null index. Only the
            // entity's Inhosid and Tendtime are read.
            return this.Delete(entity.Inhosid, entity.Tendtime);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="entity">MTendRecord数据实体</param>
        /// <param name="otherConnectionStringIndex">其他连接字段的索引</param>
        /// <returns>如果执行成功，返回1</returns>
        public int Delete(MTendRecordData entity, int? otherConnectionStringIndex)
        {
            // This is the same as the one-argument form but keeps the caller's connection index.
            int recordCount = this.Delete(entity.Inhosid, entity.Tendtime, otherConnectionStringIndex);
            return recordCount;
        }

        #endregion


        #region * 方法名：Delete 删除


        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="list">MTendRecord数据实体集</param>
        public void Delete(EntityList<MTendRecordData> list)
        {
            this.Delete(list, null);
        }


        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="list">MTendRecord数据实体集</param>
        /// <param name="otherConnectionStringIndex">其他连接字段的索引</param>
        public void Delete(EntityList<MTendRecordData> list, int? otherConnectionStringIndex)
        {
            // Each entity is deleted by key within one transaction. Unlike the list forms of
            // Insert and Update, no AcceptChange is called on the list here.
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    foreach (MTendRecordData entity in list)
                    {
                        dao.Delete(entity.Inhosid, entity.Tendtime);
                    }
                    return 1;
                });
        }

        #endregion


        #region * 方法名：Save 保存

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="entity">MTendRecord数据实体</param>
        public void Save(MTendRecordData entity)
        {
            this.Save(entity, null);
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="entity">MTendRecord数据实体</param>
        /// <param name="otherConnectionStringIndex">其他连接字段的索引</param>
        public void Save(MTendRecordData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {

                    // The DAO call is chosen from the entity's edit state. Modified writes with
                    // an update, Added writes with an insert, and Deleted deletes by key.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            {
                                dao.Update(entity);
                                break;
                            }
                        case EntityState.Added:
                            {
                                dao.Insert(entity);
                                break;
                            }
                        case EntityState.Deleted:
                            {
                                dao.Delete(entity.Inhosid, entity.Tendtime);
                                break;
                            }
                        // Any other edit state makes no DAO call and returns before AcceptChange,
                        // so the entity's state is left as it was. Common still commits the
                        // transaction, which has no writes.
                        default:
                            {
                                return 1;
                            }
                    }
                    // The entity's changes are accepted only after the Modified, Added or Deleted
                    // branch has written successfully.
                    entity.AcceptChange();
                    return 1;
                });
        }

        #endregion


        #region * 方法名：Save 保存


        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="list">MTendRecord数据实体集</param>
        public void Save(EntityList<MTendRecordData> list)
        {
            this.Save(list, null);
        }


        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="list">MTendRecord数据实体集</param>
        /// <param name="otherConnectionStringIndex">其他连接字段的索引</param>
        public void Save(EntityList<MTendRecordData> list, int? otherConnectionStringIndex)
        {
            // Each entity is written according to its own EditState, then the entries in
            // DeleteList are deleted by key. All of this is one transaction, so a failure at any
            // point rolls back every write made by this call.
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    //insert,update,delete
                    //全部数据

                    foreach (MTendRecordData entity in list)
                    {
                        // This switch has no default branch, so entities in any other state are
                        // skipped. For example, a list holding one Added and one Modified entity
                        // plus one DeleteList entry produces one insert, one update and one
                        // delete.
                        switch (entity.EditState)
                        {
                            case EntityState.Modified:
                                {
                                    dao.Update(entity);
                                    break;
                                }
                            case EntityState.Added:
                                {
                                    dao.Insert(entity);
                                    break;
                                }
                            case EntityState.Deleted:
                                {
                                    dao.Delete(entity.Inhosid, entity.Tendtime);
                                    break;
                                }
                        }
                    }
                    //删除记录
                    if (list.DeleteList != null)
                    {
                        // Entries in DeleteList are deleted by key whatever their EditState. The
                        // null check lets a list with no DeleteList skip this step.
                        foreach (MTendRecordData dataRow in list.DeleteList)
                        {
                            dao.Delete(dataRow.Inhosid, dataRow.Tendtime);
                        }
                    }

                    // The whole list's changes are accepted after every write has run, and before
                    // Common commits.
                    list.AcceptChange();
                    return 1;
                });
        }


        #endregion

        #endregion


        #region  查询

        #region * 方法名：GetAll

        /// <summary>
        /// 查询表中（MTendRecord）数据,不带Sql String组装
        /// </summary>
        /// <returns>返回MTendRecord数据结果实体集</returns>
        public EntityList<MTendRecordData> GetAll()
        {
            // This passes null for orderBy, sqlText and the connection index.
            return this.GetAll(null, null, null);
        }

        /// <summary>
        /// 查询表中（MTendRecord）数据,不带Sql String组装
        /// </summary>
        /// <param name="otherConnectionStringIndex">其他连接字段的索引</param>
        /// <returns>返回MTendRecord数据结果实体集</returns>
        public EntityList<MTendRecordData> GetAll(int? otherConnectionStringIndex)
        {
            return this.GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查询表中（MTendRecord）数据,带Sql String组装
        /// </summary>
        /// <param name="isOrderBy">决定Context的排序类型</param>
        /// <param name="context">ORDER BY/WHERE子句</param>
        /// <returns>返回MTendRecord数据结果实体集</returns>
        public EntityList<MTendRecordData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy decides which argument context fills: true passes it as orderBy, and false
            // passes it as sqlText. For example, GetAll(true, s) becomes GetAll(s, null, null),
            // and GetAll(false, s) becomes GetAll(null, s, null).
            if (isOrderBy)
            {
                return this.GetAll(context, null, null);
            }
            else
            {
                return this.GetAll(null, context, null);
            }
        }

        /// <summary>
        /// 查询表中（MTendRecord）数据,带Sql String组装
        /// </summary>
        /// <param name="isOrderBy">决定Context的排序类型</param>
        /// <param name="context">ORDER BY/WHERE子句</param>
        /// <param name="otherConnectionStringIndex">其他连接字段的索引</param>
        /// <returns>返回MTendRecord数据结果实体集</returns>
        public EntityList<MTendRecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // This uses the same routing of context as the two-argument form and keeps the
            // caller's connection index.
            if (isOrderBy)
            {
                return this.GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return this.GetAll(null, context, otherConnectionStringIndex);
            }
        }

        /// <summary>
        /// 查询表中（MTendRecord）数据,带Sql String组装
        /// </summary>
        /// <param name="orderBy">ORDER BY子句</param>
        /// <param name="sqlText">自定义SQL</param>
        /// <returns>返回MTendRecord数据结果实体集</returns>
        public EntityList<MTendRecordData> GetAll(string orderBy, string sqlText)
        {
            // This forwards null as the connection index.
            return this.GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 查询表中（MTendRecord）数据,带Sql String组装
        /// </summary>
        /// <param name="orderBy">ORDER BY子句</param>
        /// <param name="sqlText">自定义SQL</param>
        /// <param name="otherConnectionStringIndex">其他连接字段的索引</param>
        /// <returns>返回MTendRecord数据结果实体集</returns>
        public EntityList<MTendRecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // This is the read path, with no transaction. orderBy and sqlText go to the DAO
            // unchanged, and finally closes the connection after the result is produced.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                MTendRecordDAO myDAO = new MTendRecordDAO(data);
                return myDAO.GetAll(orderBy, sqlText);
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


        #region * 方法名：Get

        /// <summary>
        /// 查询表中（MTendRecord）数据
        /// </summary>
        /// <param name="whereClause">WHERE子句</param>
        /// <returns>返回MTendRecord数据结果实体集</returns>
        public EntityList<MTendRecordData> Get(string whereClause)
        {
            // Only the where clause is given, so orderBy, sqlText and the index are all null.
            return this.Get(whereClause, null, null, null);
        }

        /// <summary>
        /// 查询表中（MTendRecord）数据
        /// </summary>
        /// <param name="whereClause">WHERE子句</param>
        /// <param name="otherConnectionStringIndex">其他连接字段的索引</param>
        /// <returns>返回MTendRecord数据结果实体集</returns>
        public EntityList<MTendRecordData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return this.Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查询表中（MTendRecord）数据
        /// </summary>
        /// <param name="whereClause">WHERE子句</param>
        /// <param name="isOrderBy">决定Context的排序类型</param>
        /// <param name="context">ORDER BY/WHERE子句</param>
        /// <returns>返回MTendRecord数据结果实体集</returns>
        public EntityList<MTendRecordData> Get(string whereClause, bool isOrderBy, string context)
        {
            // whereClause is always passed through. context fills orderBy when isOrderBy is true
            // and sqlText otherwise.
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null, null);
            }
            else
            {
                return this.Get(whereClause, null, context, null);
            }
        }

        /// <summary>
        /// 查询表中（MTendRecord）数据
        /// </summary>
        /// <param name="whereClause">WHERE子句</param>
        /// <param name="isOrderBy">决定Context的排序类型</param>
        /// <param name="context">ORDER BY/WHERE子句</param>
        /// <param name="otherConnectionStringIndex">其他连接字段的索引</param>
        /// <returns>返回MTendRecord数据结果实体集</returns>
        public EntityList<MTendRecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // This routes the arguments the same way as the three-argument form and keeps the
            // caller's connection index.
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null, otherConnectionStringIndex);
            }
            else
            {
                return this.Get(whereClause, null, context, otherConnectionStringIndex);
            }
        }

        /// <summary>
        /// 查询表中（MTendRecord）数据
        /// </summary>
        /// <param name="whereClause">WHERE子句</param>
        /// <param name="orderBy">ORDER BY子句</param>
        /// <param name="sqlText">自定义SQL</param>
        /// <returns>返回MTendRecord数据结果实体集</returns>
        public EntityList<MTendRecordData> Get(string whereClause, string orderBy, string sqlText)
        {
            return this.Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 查询表中（MTendRecord）数据
        /// </summary>
        /// <param name="whereClause">WHERE子句</param>
        /// <param name="orderBy">ORDER BY子句</param>
        /// <param name="sqlText">自定义SQL</param>
        /// <param name="otherConnectionStringIndex">其他连接字段的索引</param>
        /// <returns>返回MTendRecord数据结果实体集</returns>
        public EntityList<MTendRecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // The read runs without a transaction. All three text arguments go to the DAO
            // unchanged, and the connection closes in finally.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                MTendRecordDAO myDAO = new MTendRecordDAO(data);
                return myDAO.Get(whereClause, orderBy, sqlText);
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


        #region * 方法名：GetByPrimaryKey

        /// <summary>
        /// 查询表中（MTendRecord）数据.主键
        /// </summary>
        /// <param name="inhosid">Primary Key</param>
        /// <param name="tendtime">Primary Key</param>
        /// <returns></returns>
        public MTendRecordData GetByPrimaryKey(string inhosid, DateTime tendtime)
        {
            // This passes null for both sqlText and the connection index.
            return this.GetByPrimaryKey(inhosid, tendtime, null, null);
        }

        /// <summary>
        /// 查询表中（MTendRecord）数据.主键
        /// </summary>
        /// <param name="inhosid">Primary Key</param>
        /// <param name="tendtime">Primary Key</param>
        /// <param name="otherConnectionStringIndex">其他连接字段的索引</param>
        /// <returns></returns>
        public MTendRecordData GetByPrimaryKey(string inhosid, DateTime tendtime, int? otherConnectionStringIndex)
        {
            return this.GetByPrimaryKey(inhosid, tendtime, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查询表中（MTendRecord）数据.主键
        /// </summary>
        /// <param name="inhosid">Primary Key</param>
        /// <param name="tendtime">Primary Key</param>
        /// <param name="sqlText">自定义SQL</param>
        /// <returns></returns>
        public MTendRecordData GetByPrimaryKey(string inhosid, DateTime tendtime, string sqlText)
        {
            return this.GetByPrimaryKey(inhosid, tendtime, sqlText, null);
        }

        /// <summary>
        /// 查询表中（MTendRecord）数据.主键
        /// </summary>
        /// <param name="inhosid">Primary Key</param>
        /// <param name="tendtime">Primary Key</param>
        /// <param name="sqlText">自定义SQL</param>
        /// <param name="otherConnectionStringIndex">其他连接字段的索引</param>
        /// <returns></returns>
        public MTendRecordData GetByPrimaryKey(string inhosid, DateTime tendtime, string sqlText, int? otherConnectionStringIndex)
        {
            // The method returns whatever the DAO yields for the two key values. What comes back
            // when no row matches is decided by the DAO.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                MTendRecordDAO myDAO = new MTendRecordDAO(data);
                return myDAO.GetByPrimaryKey(inhosid, tendtime, sqlText);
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
        #region 进入体温对应产房
        /// <summary>
        /// This uses the factory's default data access directly rather than the connection-index
        /// helper, and runs without a transaction. All four arguments reach the DAO unchanged.
        /// </summary>
        public DataSet GetDataSet(string INHOSID, int INHOSTIMES, DateTime TENDTIME, int TENDTYPE)
        {
            IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            //开始数据库
            data.Open();

            try
            {
                MTendRecordDAO tnpatRecordDAO = new MTendRecordDAO(data);
                return tnpatRecordDAO.GetDataSet(INHOSID, INHOSTIMES, TENDTIME, TENDTYPE);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //数据库关闭
                data.Close();
            }

        }


        /// <summary>
        /// 得到最近一次的生命体征
        /// </summary>
        /// <param name="INHOSID"></param>
        /// <param name="INHOSTIMES"></param>
        /// <returns></returns>
        public DataSet GetDataSet(string INHOSID, int INHOSTIMES, int TENDTYPE)
        {
            // This overload follows the same pattern without a tend time: default connection, no
            // transaction, and the connection is closed in finally.
            IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            //开始数据库
            data.Open();

            try
            {
                MTendRecordDAO tnpatRecordDAO = new MTendRecordDAO(data);
                return tnpatRecordDAO.GetDataSet(INHOSID, INHOSTIMES, TENDTYPE);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //数据库关闭
                data.Close();
            }

        }


        /// <summary>
        /// This follows the same pattern with only the two patient arguments, passed to the DAO's
        /// GetDataSetYCTW unchanged.
        /// </summary>
        public DataSet GetDataSetYCTW(string INHOSID, int INHOSTIMES)
        {
            IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            //开始数据库
            data.Open();

            try
            {
                MTendRecordDAO tnpatRecordDAO = new MTendRecordDAO(data);
                return tnpatRecordDAO.GetDataSetYCTW(INHOSID, INHOSTIMES);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                //数据库关闭
                data.Close();
            }

        }
        #endregion
    }
}
