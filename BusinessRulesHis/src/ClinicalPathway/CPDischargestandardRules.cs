/*
 * Business rules for the clinical pathway discharge standard table, keyed by Clinicalpathid and
 * Dsnumber. Every write goes through the private Common helper. It opens the data access chosen by
 * an optional connection string index, begins a SingleTransaction, runs a lambda against a fresh
 * CPDischargestandardDAO and commits, returning the lambda's int; on failure it rolls back and
 * rethrows as LogonException. Reads open a connection without a transaction and close it in
 * finally. Overloads without an index forward null, and Save picks insert, update or delete from
 * each entity's EditState before AcceptChange.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using SystemFramework.NewCommon;
using EntityData.His.ClinicalPathway;
using EntityDAO.His.ClinicalPathway;
using IBusinessRules.His.ClinicalPathway;

namespace BusinessRules.His.ClinicalPathway
{
    /// <summary>
    /// CPDischargestandardRules 临床路径出院标准表 业务规则类
    /// </summary>
    public class CPDischargestandardRules : SystemFramework.NewCommon.BusinessRulesBase,ICPDischargestandardRules
    {
        
        /// <summary>
        /// 公共方法
        /// </summary>
        /// <param name="otherConnectionStringIndex">连接字符串序号</param>
        /// <param name="func">lambda</param>
        /// <returns>返回值</returns>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, CPDischargestandardDAO, int> func)
        {
            // A null index is passed on to the base class unchanged; which connection it then
            // yields is decided there.
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            // The order matters: open, begin, then build the DAO over the same data object, so
            // everything the lambda does happens between Begin and Commit.
            SingleTransaction tx = new SingleTransaction(data);
            tx.Begin();
            try
            {
                CPDischargestandardDAO dao = new CPDischargestandardDAO(data);
                // The lambda receives both the raw data access and the DAO; every caller in this
                // class uses only the DAO.
                int result = func(data, dao);
                

                // Commit happens only after the lambda returns. If the third entity of a list
                // throws, the rollback in the catch covers the first two inserts as well.
                tx.Commit();
                return result;
            }
            catch (Exception ex)
            {
                // Any exception, whether from the DAO or from the lambda's own code, is rolled
                // back and wrapped, with the original kept as inner exception.
                tx.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Closes the connection on every path, including when the commit itself throws.
                data.Close();
            }
        }

        /// <summary>
        /// 新增 临床路径出院标准表 根据EntityData.His.ClinicalPathway.CPDischargestandardData值新增
        /// </summary>
        /// <param name="entity">EntityData.His.ClinicalPathway.CPDischargestandardData对象数据</param>
        /// <returns></returns>
        public int Insert(CPDischargestandardData entity)
        {
            // A null index selects whatever connection GetDataAccessByConnectionStringIndex gives
            // for null.
            return this.Insert(entity, null);
        }

        /// <summary>
        /// 新增 临床路径出院标准表 根据EntityData.His.ClinicalPathway.CPDischargestandardData值新增
        /// </summary>
        /// <param name="entity">EntityData.His.ClinicalPathway.CPDischargestandardData对象数据</param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public int Insert(CPDischargestandardData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The DAO's return value is handed back through Common as this method's result.
                int result = dao.Insert(entity);
                // AcceptChange is reached only if Insert did not throw, marking the entity's
                // tracked edits as accepted.
                entity.AcceptChange();
                return result;
            });
        }

        /// <summary>
        /// 新增 临床路径出院标准表 根据SystemFramework.NewCommon.EntityList&lt;EntityData.His.ClinicalPathway.CPDischargestandardData&gt;集合新增
        /// </summary>
        /// <param name="list">SystemFramework.NewCommon.EntityList&lt;EntityData.His.ClinicalPathway.CPDischargestandardData&gt;对象集合</param>
        public void Insert(SystemFramework.NewCommon.EntityList<CPDischargestandardData> list)
        {
            this.Insert(list, null);
        }

        /// <summary>
        /// 新增 临床路径出院标准表 根据SystemFramework.NewCommon.EntityList&lt;EntityData.His.ClinicalPathway.CPDischargestandardData&gt;集合新增
        /// </summary>
        /// <param name="list">SystemFramework.NewCommon.EntityList&lt;EntityData.His.ClinicalPathway.CPDischargestandardData&gt;对象集合</param>
        /// <param name="otherConnectionStringIndex"></param>
        public void Insert(SystemFramework.NewCommon.EntityList<CPDischargestandardData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // All inserts share one transaction. An empty list makes no DAO call and still
                // commits normally.
                foreach (CPDischargestandardData entity in list)
                {
                    dao.Insert(entity);
                }
                list.AcceptChange();
                // The list overloads return void, so this constant only satisfies Common's int
                // signature; the DAO result for each row is dropped.
                return 1;
            });
        }

        /// <summary>
        /// 更新 临床路径出院标准表 根据EntityData.His.ClinicalPathway.CPDischargestandardData值更新
        /// </summary>
        /// <param name="entity">EntityData.His.ClinicalPathway.CPDischargestandardData对象数据</param>
        /// <returns></returns>
        public int Update(CPDischargestandardData entity)
        {
            return this.Update(entity, null);
        }

        /// <summary>
        /// 更新 临床路径出院标准表 根据EntityData.His.ClinicalPathway.CPDischargestandardData值更新
        /// </summary>
        /// <param name="entity">EntityData.His.ClinicalPathway.CPDischargestandardData对象数据</param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public int Update(CPDischargestandardData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Update's result is returned unchanged; this method does not check it for zero.
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
        }

        /// <summary>
        /// 更新 临床路径出院标准表 根据SystemFramework.NewCommon.EntityList&lt;EntityData.His.ClinicalPathway.CPDischargestandardData&gt;集合更新
        /// </summary>
        /// <param name="list">SystemFramework.NewCommon.EntityList&lt;EntityData.His.ClinicalPathway.CPDischargestandardData&gt;对象集合</param>
        public void Update(SystemFramework.NewCommon.EntityList<CPDischargestandardData> list)
        {
            this.Update(list, null);
        }

        /// <summary>
        /// 更新 临床路径出院标准表 根据SystemFramework.NewCommon.EntityList&lt;EntityData.His.ClinicalPathway.CPDischargestandardData&gt;集合更新
        /// </summary>
        /// <param name="list">SystemFramework.NewCommon.EntityList&lt;EntityData.His.ClinicalPathway.CPDischargestandardData&gt;对象集合</param>
        /// <param name="otherConnectionStringIndex"></param>
        public void Update(SystemFramework.NewCommon.EntityList<CPDischargestandardData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CPDischargestandardData entity in list)
                {
                    dao.Update(entity);
                }
                // list.AcceptChange runs once after the whole loop, not once per entity.
                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 删除 临床路径出院标准表 根据主键值删除
        /// </summary>
        /// <param name="clinicalpathid">路径ID</param>
        /// <param name="dsnumber">序号</param>
        /// <returns></returns>
        public int Delete(string clinicalpathid, int dsnumber)
        {
            // The keys go straight to the DAO, and nothing here checks that the row exists; the
            // caller reads the returned value.
            return this.Delete(clinicalpathid, dsnumber,null);
        }

        /// <summary>
        /// 删除 临床路径出院标准表 根据主键值删除
        /// </summary>
        /// <param name="clinicalpathid">路径ID</param>
        /// <param name="dsnumber">序号</param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public int Delete(string clinicalpathid, int dsnumber, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Only key values reach the DAO here, so there is no entity to call AcceptChange
                // on.
                return dao.Delete(clinicalpathid, dsnumber);
            });
        }

        /// <summary>
        /// 删除 临床路径出院标准表 根据EntityData.His.ClinicalPathway.CPDischargestandardData值删除
        /// </summary>
        /// <param name="entity">EntityData.His.ClinicalPathway.CPDischargestandardData对象数据</param>
        /// <returns></returns>
        public int Delete(CPDischargestandardData entity)
        {
            // Only Clinicalpathid and Dsnumber of the entity are used; its other fields and its
            // EditState are ignored.
            return this.Delete(entity.Clinicalpathid, entity.Dsnumber);
        }

        /// <summary>
        /// 删除 临床路径出院标准表 根据EntityData.His.ClinicalPathway.CPDischargestandardData值删除
        /// </summary>
        /// <param name="entity">EntityData.His.ClinicalPathway.CPDischargestandardData对象数据</param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public int Delete(CPDischargestandardData entity, int? otherConnectionStringIndex)
        {
            // Same key-only delete as above, with an explicit connection index.
            int result = this.Delete(entity.Clinicalpathid, entity.Dsnumber, otherConnectionStringIndex);
            return result;
        }

        /// <summary>
        /// 删除 临床路径出院标准表 根据EntityData.His.ClinicalPathway.CPDischargestandardData值删除
        /// </summary>
        /// <param name="list">SystemFramework.NewCommon.EntityList&lt;EntityData.His.ClinicalPathway.CPDischargestandardData&gt;对象集合</param>
        public void Delete(SystemFramework.NewCommon.EntityList<CPDischargestandardData> list)
        {
            this.Delete(list,null);
        }
        /// <summary>
        /// 删除 临床路径出院标准表 根据EntityData.His.ClinicalPathway.CPDischargestandardData值删除
        /// </summary>
        /// <param name="list">SystemFramework.NewCommon.EntityList&lt;EntityData.His.ClinicalPathway.CPDischargestandardData&gt;对象集合</param>
        /// <param name="otherConnectionStringIndex"></param>
        public void Delete(SystemFramework.NewCommon.EntityList<CPDischargestandardData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CPDischargestandardData entity in list)
                {
                    // Each entity is deleted by its key, whatever its EditState.
                    dao.Delete(entity.Clinicalpathid, entity.Dsnumber);
                }
                return 1;
            });
        }

        /// <summary>
        /// 保存 临床路径出院标准表 根据EntityData.His.ClinicalPathway.CPDischargestandardData值保存
        /// </summary>
        /// <param name="entity">EntityData.His.ClinicalPathway.CPDischargestandardData对象数据</param>
        public void Save(CPDischargestandardData entity)
        {
            this.Save(entity,null);
        }
        
        /// <summary>
        /// 保存 临床路径出院标准表 根据EntityData.His.ClinicalPathway.CPDischargestandardData值保存
        /// </summary>
        /// <param name="entity">EntityData.His.ClinicalPathway.CPDischargestandardData对象数据</param>
        /// <param name="otherConnectionStringIndex"></param>
        public void Save(CPDischargestandardData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The entity's tracked state decides which DAO call, if any, is made.
                switch (entity.EditState)
                {
                    // An unchanged entity returns before AcceptChange, so no DAO call and no state
                    // change occur. Common still begins and commits an empty transaction.
                    case EntityState.UnChanged:
                        return 1;
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        // A Deleted entity is removed by its key fields only.
                        dao.Delete(entity.Clinicalpathid,entity.Dsnumber);
                        break;
                }
                // Reached after Modified, Added and Deleted, and also for any other EditState
                // value. Such a value makes no DAO call but is still accepted.
                entity.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 保存 临床路径出院标准表 根据SystemFramework.NewCommon.EntityList&lt;EntityData.His.ClinicalPathway.CPDischargestandardData&gt;集合保存
        /// </summary>
        /// <param name="list">SystemFramework.NewCommon.EntityList&lt;EntityData.His.ClinicalPathway.CPDischargestandardData&gt;对象集合</param>
        public void Save(SystemFramework.NewCommon.EntityList<CPDischargestandardData> list)
        {
            this.Save(list, null);
        }

        /// <summary>
        /// 保存 临床路径出院标准表 根据SystemFramework.NewCommon.EntityList&lt;EntityData.His.ClinicalPathway.CPDischargestandardData&gt;集合保存
        /// </summary>
        /// <param name="list">SystemFramework.NewCommon.EntityList&lt;EntityData.His.ClinicalPathway.CPDischargestandardData&gt;对象集合</param>
        /// <param name="otherConnectionStringIndex"></param>
        public void Save(SystemFramework.NewCommon.EntityList<CPDischargestandardData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Entities removed from the list are held in DeleteList and are not iterated
                // below; null means none were removed.
                if (list.DeleteList != null)
                {
                    // Deletes run before the main loop. If a removed entity and a newly added one
                    // share Clinicalpathid and Dsnumber, the old row is gone before the insert
                    // runs.
                    foreach (var entity in list.DeleteList)
                    {
                        dao.Delete(entity.Clinicalpathid, entity.Dsnumber);
                    }
                }
                // For example, a list holding one Added, one Modified and one UnChanged entity
                // with a null DeleteList gives one Insert and one Update. The third entity gets no
                // call, and all of it runs in one transaction.
                foreach (var entity in list)
                {
                    switch (entity.EditState)
                    {
                        case SystemFramework.NewCommon.EntityState.UnChanged:
                            // continue moves on to the next entity. Unlike the single-entity Save,
                            // the list still reaches AcceptChange below.
                            continue;
                        case SystemFramework.NewCommon.EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case SystemFramework.NewCommon.EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case SystemFramework.NewCommon.EntityState.Deleted:
                            // Entities still in the list but marked Deleted are deleted as well,
                            // alongside those in DeleteList.
                            dao.Delete(entity.Clinicalpathid, entity.Dsnumber);
                            break;
                    }
                }
                // One AcceptChange covers the whole list, reached only after all DAO calls
                // succeeded.
                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 查询 临床路径出院标准表 根据EntityData.His.ClinicalPathway.CPDischargestandardData值查询所有的纪录
        /// </summary>
        /// <returns>返回SystemFramework.NewCommon.EntityList&lt;EntityData.His.ClinicalPathway.CPDischargestandardData&gt;对象集合</returns>
        public SystemFramework.NewCommon.EntityList<CPDischargestandardData> GetAll()
        {
            // All three arguments are null: no order clause, no custom query text and the default
            // connection.
            return this.GetAll(null,null,null);
        }

        /// <summary>
        /// 查询 临床路径出院标准表 根据EntityData.His.ClinicalPathway.CPDischargestandardData值查询所有的纪录
        /// </summary>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public SystemFramework.NewCommon.EntityList<CPDischargestandardData> GetAll(int? otherConnectionStringIndex)
        {
            return this.GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查询 临床路径出院标准表 根据EntityData.His.ClinicalPathway.CPDischargestandardData值查询所有的纪录
        /// </summary>
        /// <param name="isOrderBy">是否是排序语句</param>
        /// <param name="context">上下文语句</param>
        /// <returns>返回SystemFramework.NewCommon.EntityList&lt;EntityData.His.ClinicalPathway.CPDischargestandardData&gt;对象集合</returns>
        public SystemFramework.NewCommon.EntityList<CPDischargestandardData> GetAll(bool isOrderBy, string context)
        {
            // The bool decides which slot context fills. GetAll(true, x) becomes GetAll(x, null,
            // null), with x as the order clause; GetAll(false, x) becomes GetAll(null, x, null),
            // with x as query text.
            if (isOrderBy)
                return this.GetAll(context, null,null);
            else
                return this.GetAll(null, context,null);
        }
        
        /// <summary>
        /// 查询 临床路径出院标准表 根据EntityData.His.ClinicalPathway.CPDischargestandardData值查询所有的纪录
        /// </summary>
        /// <param name="isOrderBy">是否是排序语句</param>
        /// <param name="context">上下文语句</param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public SystemFramework.NewCommon.EntityList<CPDischargestandardData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same mapping as the overload above, with the index passed through.
            if (isOrderBy)
                return this.GetAll(context, null, otherConnectionStringIndex);
            else
                return this.GetAll(null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查询 临床路径出院标准表  根据EntityData.His.ClinicalPathway.CPDischargestandardData值查询所有的纪录
        /// </summary>
        /// <param name="orderBy">排序语句</param>
        /// <param name="sqlText">查询语句</param>
        /// <returns>返回SystemFramework.NewCommon.EntityList&lt;EntityData.His.ClinicalPathway.CPDischargestandardData&gt;对象集合</returns>
        public SystemFramework.NewCommon.EntityList<CPDischargestandardData> GetAll(string orderBy, string sqlText)
        {
            return this.GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 查询 临床路径出院标准表 根据EntityData.His.ClinicalPathway.CPDischargestandardData值查询所有的纪录
        /// </summary>
        /// <param name="orderBy">排序语句</param>
        /// <param name="sqlText">查询语句</param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns>返回SystemFramework.NewCommon.EntityList&lt;EntityData.His.ClinicalPathway.CPDischargestandardData&gt;对象集合</returns>
        public SystemFramework.NewCommon.EntityList<CPDischargestandardData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads use no transaction, and the connection is closed in finally after the DAO has
            // built the EntityList.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CPDischargestandardDAO dao = new CPDischargestandardDAO(data);
                // orderBy and sqlText reach the DAO as given, nulls included; how they are
                // combined into a query is left to the DAO.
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
        /// 查询 临床路径出院标准表 根据Where条件语句和OrderBy语句进行查询范围数据
        /// </summary>
        /// <param name="whereClause">Where条件语句</param>
        /// <returns>返回SystemFramework.NewCommon.EntityList&lt;EntityData.His.ClinicalPathway.CPDischargestandardData&gt;对象集合</returns>
        public SystemFramework.NewCommon.EntityList<CPDischargestandardData> Get(string whereClause)
        {
            // Only the where clause is set; the order clause, query text and index are null.
            return this.Get(whereClause, null, null, null);
        }

        /// <summary>
        /// 查询 临床路径出院标准表 根据Where条件语句和OrderBy语句进行查询范围数据
        /// </summary>
        /// <param name="whereClause">Where条件语句</param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns>返回SystemFramework.NewCommon.EntityList&lt;EntityData.His.ClinicalPathway.CPDischargestandardData&gt;对象集合</returns>
        public SystemFramework.NewCommon.EntityList<CPDischargestandardData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return this.Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查询 临床路径出院标准表 根据Where条件语句和OrderBy语句进行查询范围数据
        /// </summary>
        /// <param name="whereClause">Where条件语句</param>
        /// <param name="isOrderBy">是否是排序语句</param>
        /// <param name="context">上下文语句</param>
        /// <returns>返回SystemFramework.NewCommon.EntityList&lt;EntityData.His.ClinicalPathway.CPDischargestandardData&gt;对象集合</returns>
        public SystemFramework.NewCommon.EntityList<CPDischargestandardData> Get(string whereClause, bool isOrderBy, string context)
        {
            // Same bool mapping as GetAll, with whereClause always in the first slot: Get(w, true,
            // x) becomes Get(w, x, null, null), and Get(w, false, x) becomes Get(w, null, x,
            // null).
            if (isOrderBy)
                return this.Get(whereClause, context, null,null);
            else
                return this.Get(whereClause, null, context,null);
        }

        /// <summary>
        /// 查询 临床路径出院标准表 根据Where条件语句和OrderBy语句进行查询范围数据
        /// </summary>
        /// <param name="whereClause">Where条件语句</param>
        /// <param name="isOrderBy">是否是排序语句</param>
        /// <param name="context">上下文语句</param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public SystemFramework.NewCommon.EntityList<CPDischargestandardData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same mapping as above, with the index passed through.
            if (isOrderBy)
                return this.Get(whereClause, context, null, otherConnectionStringIndex);
            else
                return this.Get(whereClause, null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查询 临床路径出院标准表 根据Where条件语句和OrderBy语句进行查询范围数据
        /// </summary>
        /// <param name="whereClause">Where条件语句</param>
        /// <param name="orderBy">排序语句</param>
        /// <param name="sqlText">查询语句</param>
        /// <returns>返回SystemFramework.NewCommon.EntityList&lt;EntityData.His.ClinicalPathway.CPDischargestandardData&gt;对象集合</returns>
        public SystemFramework.NewCommon.EntityList<CPDischargestandardData> Get(string whereClause, string orderBy, string sqlText)
        {
            return this.Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 查询 临床路径出院标准表 根据Where条件语句和OrderBy语句进行查询范围数据
        /// </summary>
        /// <param name="whereClause">Where条件语句</param>
        /// <param name="orderBy">排序语句</param>
        /// <param name="sqlText">查询语句</param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns>返回SystemFramework.NewCommon.EntityList&lt;EntityData.His.ClinicalPathway.CPDischargestandardData&gt;对象集合</returns>
        public SystemFramework.NewCommon.EntityList<CPDischargestandardData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Same read pattern as GetAll: an open connection, no transaction, closed in finally.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CPDischargestandardDAO dao = new CPDischargestandardDAO(data);
                // All three strings are passed to the DAO unchanged.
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
        /// 查询 临床路径出院标准表 根据主键查询单条数据
        /// </summary>
        /// <param name="clinicalpathid">路径ID</param>
        /// <param name="dsnumber">序号</param>
        /// <returns>返回EntityData.His.ClinicalPathway.CPDischargestandardData对象</returns>
        public CPDischargestandardData GetByPrimaryKey(string clinicalpathid, int dsnumber)
        {
            // sqlText and the index both default to null.
            return this.GetByPrimaryKey(clinicalpathid, dsnumber, null,null);
        }

        /// <summary>
        /// 查询 临床路径出院标准表 根据主键查询单条数据
        /// </summary>
        /// <param name="clinicalpathid">路径ID</param>
        /// <param name="dsnumber">序号</param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public CPDischargestandardData GetByPrimaryKey(string clinicalpathid, int dsnumber, int? otherConnectionStringIndex)
        {
            // Only the connection index is supplied; sqlText stays null.
            return this.GetByPrimaryKey(clinicalpathid, dsnumber, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查询 临床路径出院标准表 根据主键查询单条数据
        /// </summary>
        /// <param name="clinicalpathid">路径ID</param>
        /// <param name="dsnumber">序号</param>
        /// <param name="sqlText">查询语句</param>
        /// <returns>返回EntityData.His.ClinicalPathway.CPDischargestandardData对象</returns>
        public CPDischargestandardData GetByPrimaryKey(string clinicalpathid, int dsnumber, string sqlText)
        {
            return this.GetByPrimaryKey(clinicalpathid, dsnumber, sqlText, null);
        }

        /// <summary>
        /// 查询 临床路径出院标准表 根据主键查询单条数据
        /// </summary>
        /// <param name="clinicalpathid">路径ID</param>
        /// <param name="dsnumber">序号</param>
        /// <param name="sqlText">查询语句</param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public CPDischargestandardData GetByPrimaryKey(string clinicalpathid, int dsnumber, string sqlText, int? otherConnectionStringIndex)
        {
            // Single-row read with no transaction; the connection is closed in finally.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CPDischargestandardDAO dao = new CPDischargestandardDAO(data);
                // The DAO's result is returned as is; the case where no row matches is not handled
                // here.
                return dao.GetByPrimaryKey(clinicalpathid, dsnumber, sqlText);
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
