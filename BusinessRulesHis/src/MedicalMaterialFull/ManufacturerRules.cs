/*
 * Wraps a manufacturer data-access object with connection and transaction handling for inserting,
 * updating, deleting, saving and querying manufacturer records. Every write goes through Common.
 * Common opens a connection chosen by an optional connection-string index, starts one transaction
 * and runs a lambda against a new DAO. It commits on success, or rolls back and rethrows as
 * LogonException on failure. Each overload without an index forwards null as the index. Read
 * methods open a connection without a transaction, wrap errors the same way and close the
 * connection in finally.
 */
using System;
using System.Data;
using SystemFramework.NewCommon;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityData.His.MedicalMaterialFull;
using EntityDAO.His.MedicalMaterialFull;

namespace BusinessRules.His.MedicalMaterialFull
{
    /// <summary>
    /// ManufacturerRules 的摘要说明。
    /// </summary>
    public class ManufacturerRules : BusinessRulesBase, IBusinessRules.His.MedicalMaterialFull.IManufacturerRules
    {
        /// <summary>
        /// 在事务中执行数据操作
        /// </summary>
        /// <param name="otherConnectionStringIndex">连接字符串索引</param>
        /// <param name="func">数据操作</param>
        /// <returns>数据操作的返回值</returns>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, ManufacturerDAO, int> func)
        {
            // The connection is picked by the index the caller passed through; the index-less
            // public overloads pass null here.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            // The transaction is begun on the connection opened just above, so every DAO call made
            // inside func runs in this one transaction.
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();

            try
            {
                ManufacturerDAO dao = new ManufacturerDAO(data);
                // func gets both the connection and a DAO built on it; the lambdas in this class
                // use only the DAO. Its integer result is returned unchanged after commit.
                int result = func(data, dao);
                transaction.Commit();
                return result;
            }
            catch (System.Exception SystemExc)
            {
                // The catch also covers a failing Commit, so any failure undoes every write func
                // made, including earlier rows of a partly processed list.
                transaction.Rollback();
                // The original message and the inner exception are kept, so callers always see a
                // LogonException whatever failed.
                throw new LogonException(SystemExc.Message, SystemExc);
            }
            finally
            {
                // This runs after commit, after rollback, and also when Rollback itself throws.
                data.Close();
            }
        }
        /// <summary>
        /// 添加记录方法
        /// </summary>
        /// <param name="entity">实体层业务对象</param>
        /// <returns>成功:1, 失败:0</returns>
        public int Insert(ManufacturerData entity)
        {
            return Insert(entity, null);
        }
        public int Insert(ManufacturerData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The DAO's count is returned as is. AcceptChange runs whatever that count is, and
                // only an exception skips it.
                var result = dao.Insert(entity);
                entity.AcceptChange();
                return result;
            });
        }
        /// <summary>
        /// 添加记录方法
        /// </summary>
        /// <param name="list">业务对象的列表</param>
        public void Insert(EntityList<ManufacturerData> list)
        {
            Insert(list, null);
        }
        public void Insert(EntityList<ManufacturerData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // All rows go through one transaction. If the third of five inserts throws, the
                // first two are rolled back and list.AcceptChange is never reached.
                foreach (ManufacturerData entity in list)
                {
                    dao.Insert(entity);
                }
                // Change tracking is reset once for the whole list, only after every insert has
                // run.
                list.AcceptChange();
                // The fixed 1 satisfies Common's return type; the void wrapper discards it.
                return 1;
            });
        }
        /// <summary>
        /// 更新记录方法
        /// </summary>
        /// <param name="entity">业务对象实体类</param>
        /// <returns>成功:1, 失败:0</returns>
        public int Update(ManufacturerData entity)
        {
            return Update(entity, null);
        }
        public int Update(ManufacturerData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Same pattern as the single insert: the update count is returned, and the entity
                // is marked accepted unless the DAO throws.
                var result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
        }
        /// <summary>
        /// 更新记录方法
        /// </summary>
        /// <param name="list">业务对象的列表</param>
        public void Update(EntityList<ManufacturerData> list)
        {
            Update(list, null);
        }
        public void Update(EntityList<ManufacturerData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // All updates share the transaction, so one failing row rolls back the rows
                // updated before it.
                foreach (ManufacturerData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }
        /// <summary>
        /// 删除记录方法
        /// </summary>
        /// <param name="manufacturerno">生产厂商统一编码</param>
        /// <returns>成功:1, 失败:0</returns>
        public int Delete(string manufacturerno)
        {
            return Delete(manufacturerno, null);
        }
        public int Delete(string manufacturerno, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Deletes by key alone, so no entity state is involved or reset here.
                return dao.Delete(manufacturerno);
            });
        }
        /// <summary>
        /// 删除记录方法
        /// </summary>
        /// <param name="entity">业务对象实体类</param>
        /// <returns>成功:1, 失败:0</returns>
        public int Delete(ManufacturerData entity)
        {
            // Only the key is taken from the entity. Its EditState is left untouched, and the
            // index-less path forwards a null index.
            return Delete(entity.Manufacturerno);
        }
        public int Delete(ManufacturerData entity, int? otherConnectionStringIndex)
        {
            return Delete(entity.Manufacturerno, otherConnectionStringIndex);
        }
        /// <summary>
        /// 删除记录方法
        /// </summary>
        /// <param name="list">业务对象的列表</param>
        public void Delete(EntityList<ManufacturerData> list)
        {
            Delete(list, null);
        }
        public void Delete(EntityList<ManufacturerData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (ManufacturerData entity in list)
                {
                    // Each row is deleted by its key. Unlike the list insert and update, no
                    // AcceptChange is called on the list afterwards.
                    dao.Delete(entity.Manufacturerno);
                }
                return 1;
            });
        }
        /// <summary>
        /// Save业务流程方法
        /// </summary>
        /// <param name="entity">业务对象实体类</param>
        public void Save(ManufacturerData entity)
        {
            Save(entity, null);
        }
        public void Save(ManufacturerData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The entity's EditState chooses the operation: Modified updates, Added inserts
                // and Deleted deletes by key. Any other state returns 1 at once, with no database
                // call and no AcceptChange. Such an empty transaction is still committed by
                // Common.
                switch (entity.EditState)
                {
                    case EntityState.Modified: dao.Update(entity); break;
                    case EntityState.Added: dao.Insert(entity); break;
                    case EntityState.Deleted: dao.Delete(entity.Manufacturerno); break;
                    default: return 1;
                }
                entity.AcceptChange();
                return 1;
            });
        }
        public void Save(EntityList<ManufacturerData> list)
        {
            Save(list, null);
        }
        public void Save(EntityList<ManufacturerData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (ManufacturerData entity in list)
                {
                    // Entities whose state matches no case are skipped and the loop goes on to the
                    // next one.
                    switch (entity.EditState)
                    {
                        case EntityState.Modified: dao.Update(entity); break;
                        case EntityState.Added: dao.Insert(entity); break;
                        case EntityState.Deleted: dao.Delete(entity.Manufacturerno); break;
                    }
                }
                // DeleteList is handled after the main loop, and only when it is not null. Each of
                // its entities is deleted by key inside the same transaction.
                if (list.DeleteList != null)
                {
                    foreach (ManufacturerData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Manufacturerno);
                    }
                }
                // Change tracking is reset only after both loops have finished without an
                // exception.
                list.AcceptChange();
                return 1;
            });
        }
        ///<summary>
        ///获取数据实体列表
        ///</summary>
        public EntityList<ManufacturerData> GetAll()
        {
            // Both nulls bind to the GetAll(string, string) overload, so no ordering and no custom
            // SQL are passed on.
            return GetAll(null, null);
        }
        public EntityList<ManufacturerData> GetAll(int? otherConnectionStringIndex)
        {
            // Forwards to the three-argument GetAll with no ordering, no custom SQL and the given
            // index.
            return GetAll(null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 获取顺序或者自定义SQL语句的结果集
        /// </summary>
        /// <param name="isOrderBy">是否是顺序</param>
        /// <param name="context">条件信息</param>
        /// <returns></returns>
        public EntityList<ManufacturerData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides which slot context fills. For example, GetAll(true, "Name") becomes
            // GetAll("Name", null), and GetAll(false, "Name") becomes GetAll(null, "Name").
            return isOrderBy ? GetAll(context, null) : GetAll(null, context);
        }
        public EntityList<ManufacturerData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing of context as the two-argument version, with the index passed through.
            return isOrderBy ? GetAll(context, null, otherConnectionStringIndex) : GetAll(null, context, otherConnectionStringIndex);
        }
        /// <summary>
        /// 获取数据实体列表
        /// </summary>
        /// <param name="orderBy">字段排序信息</param>
        /// <param name="sqlText">查询SQL</param>
        public EntityList<ManufacturerData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
        public EntityList<ManufacturerData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads open the connection without a transaction, because nothing here is written.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                ManufacturerDAO dao = new ManufacturerDAO(data);
                // The DAO result is returned from inside try, and finally closes the connection
                // after the result has been obtained.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (System.Exception SystemExc)
            {
                throw new LogonException(SystemExc.Message, SystemExc);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 获取数据实体列表
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        public EntityList<ManufacturerData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }
        public EntityList<ManufacturerData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// 获取数据实体列表
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="isOrderBy">是否是顺序</param>
        /// <param name="context">条件信息</param>
        /// <returns></returns>
        public EntityList<ManufacturerData> Get(string whereClause, bool isOrderBy, string context)
        {
            // With isOrderBy true, context becomes the ordering; otherwise it becomes the custom
            // SQL. The where clause is passed on unchanged either way.
            return isOrderBy ? Get(whereClause, context, null, null) : Get(whereClause, null, context, null);
        }
        public EntityList<ManufacturerData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            return isOrderBy ? Get(whereClause, context, null, otherConnectionStringIndex) : Get(whereClause, null, context, otherConnectionStringIndex);
        }
        /// <summary>
        /// 获取数据实体列表
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <param name="orderBy">字段排序信息</param>
        /// <param name="sqlText">查询SQL</param>
        public EntityList<ManufacturerData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }
        public EntityList<ManufacturerData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Same open, query, wrap and close sequence as GetAll, adding the where clause.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                ManufacturerDAO dao = new ManufacturerDAO(data);
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (System.Exception SystemExc)
            {
                throw new LogonException(SystemExc.Message, SystemExc);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 获取数据实体
        /// </summary>
        /// <param name="manufacturerno">生产厂商统一编码</param>
        /// <returns>数据实体</returns>
        public ManufacturerData GetByPrimaryKey(string manufacturerno)
        {
            // Both nulls bind to the (string, string, int?) overload, so no custom SQL and a null
            // index are passed on.
            return GetByPrimaryKey(manufacturerno, null, null);
        }
        public ManufacturerData GetByPrimaryKey(string manufacturerno, int? otherConnectionStringIndex)
        {
            // Passes a null sqlText so that the call reaches the four-parameter lookup with the
            // given index.
            return GetByPrimaryKey(manufacturerno, null, otherConnectionStringIndex);
        }
        public ManufacturerData GetByPrimaryKey(string manufacturerno, string sqlText)
        {
            return GetByPrimaryKey(manufacturerno, sqlText, null);
        }
        public ManufacturerData GetByPrimaryKey(string manufacturerno, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                ManufacturerDAO dao = new ManufacturerDAO(data);
                // Whatever the DAO returns for the key, including a missing row, is handed back
                // without further checks.
                return dao.GetByPrimaryKey(manufacturerno, sqlText);
            }
            catch (System.Exception SystemExc)
            {
                throw new LogonException(SystemExc.Message, SystemExc);
            }
            finally
            {
                data.Close();
            }
        }

                /// <summary>
        /// 获取数据实体列表
        /// </summary>
        ///<returns>数据集</returns>
        public System.Data.DataSet FindAll()
        {
            System.Data.DataSet returnValue = new System.Data.DataSet();
            // The connection comes straight from DataAccessFactory rather than from the
            // index-based accessor, so this method cannot target another connection string.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                ManufacturerDAO dao = new ManufacturerDAO(data);
                // The DataSet built by the DAO replaces the one created above and is the value
                // returned.
                returnValue = dao.FindAll();

                return returnValue;
            }
            catch (System.Exception SystemExc)
            {
                throw new LogonException(SystemExc.Message, SystemExc);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 按生产截止日期获取数据集
        /// </summary>
        /// <param name="productionEndDate">生产截止日期</param>
        /// <returns>数据集</returns>
        public System.Data.DataSet GetByProductionEndDate(System.DateTime productionEndDate)
        {
            System.Data.DataSet returnValue = new System.Data.DataSet();
            // Like FindAll, this always uses the factory's connection, and errors are wrapped in
            // LogonException.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                ManufacturerDAO dao = new ManufacturerDAO(data);
                // The date is passed to the DAO unchanged; how it filters the rows is decided
                // there.
                returnValue = dao.GetByProductionEndDate(productionEndDate);

                return returnValue;
            }
            catch (System.Exception SystemExc)
            {
                throw new LogonException(SystemExc.Message, SystemExc);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
