/*
 * Stores and reads delivery records along with their related baby check, baby info, first-visit
 * and antepartum records. Write methods run inside a single transaction on one connection, either
 * through the Common helper (open, begin, run the callback, commit or roll back, close) or inline
 * in InserAll and UpdateAll. Read methods skip the transaction: they get a connection, call one
 * DAO query and close the connection in finally. Any exception reaches the caller as a
 * LogonException that wraps the original. Several queries then rewrite each returned row with a
 * gestational age text built from GESTATIONPERIOD and FETALCHILDBIRTHTIME.
 */
using System;
using Sylatro.Data;

using SystemFramework.NewCommon;

using EntityDAO.His.DeliveryRoom;
using BusinessRules.His.DeliveryRoom;
using IBusinessRules.His.DeliveryRoom;
using EntityData.His.DeliveryRoom;
using System.Data;
namespace BusinessRules.His.DeliveryRoom
{
    /// <summary>
    /// DRDeliveryrecord业务规则实现类
    /// </summary>
    public class DRDeliveryrecordRules : SystemFramework.NewCommon.BusinessRulesBase, IBusinessRules.His.DeliveryRoom.IDRDeliveryrecordRules
    {
        #region 重构数据库连接
        /// <summary>
        /// Transaction wrapper used by the single and batch Insert, Update, Delete and Save methods
        /// and by UpdateAuditState. The connection comes from the base class by index, and null is
        /// passed straight through. The callback gets that connection and a DAO already bound to
        /// it, so any extra DAOs it creates share the same transaction. Its return value is passed
        /// back to the caller only after Commit succeeds. Callbacks must not commit, roll back or
        /// close the connection themselves, because this method does all three.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, System.Func<IDataAccess, DRDeliveryrecordDAO, int> func)
        {
            //数据库连接管理
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            //1.打开连接
            data.Open();
            //2.创建事务
            SingleTransaction dataTrans = new SingleTransaction(data);
            //3.启动事务
            dataTrans.Begin();
            // The try starts only after Begin, so the catch rolls back work done inside func or a
            // failed Commit, never a failed Open or Begin.
            try
            {

                //创建数据操作对象实例
                DRDeliveryrecordDAO dao = new DRDeliveryrecordDAO(data);
                //创建DAO操作对象实例
                int num = func(data, dao);
                //4.事务提交
                dataTrans.Commit();
                // The finally block closes the connection after num is computed, so callers get
                // the count from a closed connection.
                return num;
            }
            catch (System.Exception ex)
            {
                //5.事务回滚
                dataTrans.Rollback();
                // Rollback runs before the rethrow, so nothing the callback wrote is kept. The
                // caller always sees a LogonException whatever the original type was, with the
                // original as its inner exception.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                //7.关闭连接
                data.Close();
            }
        }
        #endregion
        #region 添加数据
        /// <summary>
        /// 添加全部
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="dataList"></param>
        /// <param name="baby"></param>
        /// <param name="firstData"></param>
        public void InserAll(DRDeliveryrecordData entity, EntityList<DRChildbirthbabychecklistData> dataList, DRBabyinfoData baby, DRFirstvisitrecordData firstData, DRAntepartumcheckinData antepart)
        {
            //数据库连接管理
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            //1.打开连接
            data.Open();
            //2.创建事务
            SingleTransaction dataTrans = new SingleTransaction(data);
            //3.启动事务
            dataTrans.Begin();
            // This method takes its connection from the factory default, not from
            // base.GetDataAccessByConnectionStringIndex. All five record types are written in this
            // one transaction, so a failure in, say, the antepartum insert also undoes the
            // delivery record insert.
            try
            {
                //4.创建数据操作对象实例
                DRDeliveryrecordDAO dao = new DRDeliveryrecordDAO(data);
                //4.1.调用DAO操作方法
                dao.Insert(entity);
                // A null dataList skips the baby check rows. baby has no null test and is always
                // passed to Insert.
                if (dataList != null) new DRChildbirthbabychecklistDAO(data).Insert(dataList);
                new DRBabyinfoDAO(data).Insert(baby);                

                // The first-visit DAO is created even when firstData is null. It shares the
                // connection and so the transaction.
                DRFirstvisitrecordDAO firstVisitDao = new DRFirstvisitrecordDAO(data);
                // Upsert by Birthregistration: update if a record exists for it, otherwise insert.
                // GetBoolByBirth runs before the empty-string test, so the DAO is queried even for
                // an empty value. An empty Birthregistration makes the condition false and always
                // takes the insert branch.
                if (firstData != null)
                {
                    //判断是否已经存在..不存在执行INSERT 存在执行update
                    if (firstVisitDao.GetBoolByBirth(firstData.Birthregistration) && firstData.Birthregistration != "")
                    {
                        // UpdateSom is used here, not Update. The DAO decides which columns it
                        // writes.
                        firstVisitDao.UpdateSom(firstData);
                    }
                    else
                    {
                        firstData.Birthregistration = firstData.Birthregistration;//YYYYMMDD + 0001
                        // Inserted with whatever Birthregistration the caller set.
                        firstVisitDao.Insert(firstData);
                    }
                }
                // The antepartum record is processed after the first-visit record, so
                // firstData.Birthregistration has its final value by the time it is copied below.
                DRAntepartumcheckinDAO antepartDao = new DRAntepartumcheckinDAO(data);
                // Same upsert rule as the first-visit record: existence is checked first, and an
                // empty Birthregistration always leads to an insert.
                if (antepart != null)
                {
                    //判断是否已经存在..不存在执行INSERT 存在执行update
                    if (antepartDao.GetBoolByBirth(antepart.Birthregistration) && antepart.Birthregistration != "")
                    {
                        // Existing antepartum record: firstData is not consulted and antepart
                        // keeps its own Birthregistration.
                        antepartDao.UpdateSom(antepart);
                    }
                    else
                    {
                        // On insert, the antepartum record takes the first-visit record's
                        // Birthregistration, so both rows inserted by this call carry the same
                        // value. When firstData is null, antepart keeps its own value.
                        if (firstData != null) antepart.Birthregistration = firstData.Birthregistration;//YYYYMMDD + 0001
                        // Insert runs in the same transaction as the first-visit write above.
                        antepartDao.Insert(antepart);
                    }
                }
                //5.事务提交
                dataTrans.Commit();
            }
            catch (System.Exception ex)
            {
                //6.事务回滚
                dataTrans.Rollback();
                // Rollback covers every write made since Begin, including the delivery record,
                // baby check, baby and first-visit rows.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                //7.关闭连接
                data.Close();
            }
        }
        /// <summary>单笔插入</summary>
        public int Insert(DRDeliveryrecordData entity)
        {
            // A null index lets the base class pick the connection.
            return Insert(entity, null);
        }
        /// <summary>单笔插入</summary>
        public int Insert(DRDeliveryrecordData entity, int? otherConnectionStringIndex)
        {
            // AcceptChange runs inside the callback, after the DAO insert and before Common
            // commits. It resets the entity's edit state.
            return Common(otherConnectionStringIndex,
            (data, dao) =>
            {
                //创建DAO操作对象实例
                int num = dao.Insert(entity);
                //更新本身实体的状态
                entity.AcceptChange();
                // Returns the DAO's count unchanged. Common hands it back after the commit.
                return num;
            }
            );
        }
        /// <summary>批量插入</summary>
        public void Insert(EntityList<DRDeliveryrecordData> list)
        {
            //调用带参数的方法
            Insert(list, null);
        }

        /// <summary>批量插入</summary>
        public void Insert(EntityList<DRDeliveryrecordData> list, int? otherConnectionStringIndex)
        {
            // The whole list is inserted in one transaction, so one failing entity rolls back
            // every earlier insert in the list. Each row count is discarded.
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    //遍历集合
                    foreach (DRDeliveryrecordData entity in list)
                    {
                        //创建DAO的操作
                        int num = dao.Insert(entity);
                    }
                    //进行数据集的状态更新
                    list.AcceptChange();
                    // The constant 1 only fills Common's int return. This void overload discards
                    // it.
                    return 1;
                }
            );
        }
        #endregion
        #region 更新数据
        /// <summary>
        /// 更新全部
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="dataList"></param>
        /// <param name="baby"></param>
        /// <param name="firstData"></param>
        public void UpdateAll(DRDeliveryrecordData entity, EntityList<DRChildbirthbabychecklistData> dataList, DRBabyinfoData baby, DRFirstvisitrecordData firstData, DRAntepartumcheckinData antepart)
        {
            //数据库连接管理
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            //1.打开连接
            data.Open();
            //2.创建事务
            SingleTransaction dataTrans = new SingleTransaction(data);
            //3.启动事务
            dataTrans.Begin();
            // Same connection source and single-transaction structure as InserAll, but the
            // delivery, baby check and baby rows are updated rather than inserted.
            try
            {
                //4.创建数据操作对象实例
                DRDeliveryrecordDAO dao = new DRDeliveryrecordDAO(data);
                //4.1.调用DAO操作方法
                dao.Update(entity);
                // A null dataList skips the baby check update. baby is always passed to Update.
                if (dataList != null) new DRChildbirthbabychecklistDAO(data).Update(dataList);
                new DRBabyinfoDAO(data).Update(baby);                

                // The first-visit DAO shares this connection and so the transaction.
                DRFirstvisitrecordDAO firstVisitDao = new DRFirstvisitrecordDAO(data);
                // Upsert on existence alone. Unlike InserAll there is no empty-string test, so an
                // empty Birthregistration goes to whichever branch GetBoolByBirth returns.
                if (firstData != null)
                {
                    //判断是否已经存在..不存在执行INSERT 存在执行update
                    if (firstVisitDao.GetBoolByBirth(firstData.Birthregistration))
                    {
                        // The record exists for this Birthregistration, so it is updated with
                        // UpdateSom.
                        firstVisitDao.UpdateSom(firstData);
                    }
                    else
                    {
                        // No record was found, so the first-visit data is inserted inside the
                        // update transaction.
                        firstVisitDao.Insert(firstData);
                    }
                }

                // The antepartum DAO is created on the same connection even when antepart is null.
                DRAntepartumcheckinDAO antepartDao = new DRAntepartumcheckinDAO(data);
                // Unlike InserAll, there is no existence check or insert branch. A non-null
                // antepart always goes to UpdateSom.
                if (antepart != null)
                {
                    // UpdateSom decides which columns are written. Its row count is not checked.
                    antepartDao.UpdateSom(antepart);
                }
                //5.事务提交
                dataTrans.Commit();
            }
            catch (System.Exception ex)
            {
                //6.事务回滚
                dataTrans.Rollback();
                // Rollback undoes all updates and any first-visit insert made in this call.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                //7.关闭连接
                data.Close();
            }
        }
        /// <summary>单笔更新</summary>
        public int Update(DRDeliveryrecordData entity)
        {
            // A null index lets the base class pick the connection.
            return Update(entity, null);
        }
        /// <summary>
        /// 更新审核状态
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int UpdateAuditState(DRDeliveryrecordData entity)
        {
            // There is no connection-index overload, so this always uses the base class's
            // connection for null. It runs through Common, so the write is committed or rolled
            // back as one unit.
            return Common(null,
            (data, dao) =>
            {
                //创建DAO操作对象实例
                int num = dao.UpdateAuditState(entity);
                //更新本身实体的状态
                entity.AcceptChange();
                // Returns the DAO's count after AcceptChange has reset the entity's edit state.
                return num;
            }
            );
        }
        /// <summary>单笔更新</summary>
        public int Update(DRDeliveryrecordData entity, int? otherConnectionStringIndex)
        {
            // Same pattern as the single Insert: DAO Update, then AcceptChange, both before Common
            // commits.
            return Common(otherConnectionStringIndex,
            (data, dao) =>
            {
                //创建DAO操作对象实例
                int num = dao.Update(entity);
                //更新本身实体的状态
                entity.AcceptChange();
                // Returns the DAO's count unchanged.
                return num;
            }
            );
        }

        /// <summary>批量更新</summary>
        public void Update(EntityList<DRDeliveryrecordData> list)
        {
            //调用带参数的方法
            Update(list, null);
        }

        /// <summary>批量更新</summary>
        public void Update(EntityList<DRDeliveryrecordData> list, int? otherConnectionStringIndex)
        {
            // The whole list is updated in one transaction. Each row count is discarded, and
            // list.AcceptChange runs only after every update has succeeded.
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    //遍历集合
                    foreach (DRDeliveryrecordData entity in list)
                    {
                        //创建DAO的操作
                        int num = dao.Update(entity);
                    }
                    //进行数据集的状态更新
                    list.AcceptChange();
                    // The constant 1 only fills Common's int return.
                    return 1;
                }
            );
        }
        #endregion
        #region 删除数据

        /// <summary>单笔删除</summary>
        public int Delete(string childbirthid)
        {
            //调用带参数的方法
            return Delete(childbirthid, null);
        }

        /// <summary>单笔删除</summary>
        public int Delete(string childbirthid, int? otherConnectionStringIndex)
        {
            // Deletes the baby check rows and the baby info rows for childbirthid first, then the
            // delivery record. All three are in one transaction, so a failure in any step keeps
            // all of them.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                //创建DAO操作对象实例
                new DRChildbirthbabychecklistDAO(data).DeleteByChildbirthId(childbirthid);
                // The child delete counts are not checked, so a delivery record with no baby rows
                // still reaches the parent delete.
                new DRBabyinfoDAO(data).DeleteByChildbirthId(childbirthid);
                // Returns only the delivery record's delete count, not the child counts.
                return dao.Delete(childbirthid);
            }
            );
        }

        /// <summary>单笔删除</summary>
        public int Delete(DRDeliveryrecordData entity)
        {
            // Only the key is used. A null entity throws NullReferenceException here, before any
            // connection is opened.
            return Delete(entity.Childbirthid);
        }

        /// <summary>单笔删除</summary>
        public int Delete(DRDeliveryrecordData entity, int? otherConnectionStringIndex)
        {
            // Passes the key and index to the string overload, so the child rows are deleted too.
            int num = Delete(entity.Childbirthid, otherConnectionStringIndex);
            return num;
        }

        /// <summary>批量删除</summary>
        public void Delete(EntityList<DRDeliveryrecordData> list)
        {
            //调用带参数的方法
            Delete(list, null);
        }

        /// <summary>批量删除</summary>
        public void Delete(EntityList<DRDeliveryrecordData> list, int? otherConnectionStringIndex)
        {
            // Batch delete runs in one transaction but only calls dao.Delete for each key. Unlike
            // the single Delete by key, it does not remove baby check or baby info rows, and it
            // does not call AcceptChange on the list.
            this.Common(otherConnectionStringIndex, (data, dao) =>
                {
                    //遍历集合
                    foreach (DRDeliveryrecordData entity in list)
                    {
                        //创建DAO的操作
                        dao.Delete(entity.Childbirthid);
                    }
                    // The constant 1 only fills Common's int return.
                    return 1;
                }
            );
        }
        #endregion
        #region <<<-------后台处理 start------------>>>
        /// <summary>后台数据保存</summary>
        public void Save(DRDeliveryrecordData entity)
        {
            // A null index lets the base class pick the connection.
            Save(entity, null);
        }

        /// <summary>后台数据保存</summary>
        public void Save(DRDeliveryrecordData entity, int? otherConnectionStringIndex)
        {
            // Dispatches one entity to Update, Insert or Delete according to its EditState, inside
            // Common's transaction.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Deleted entities are removed by key through dao.Delete only, without the baby
                // rows the string Delete overload also removes.
                switch (entity.EditState)
                {
                    //状态为修改
                    case EntityState.Modified:
                        // Modified: update the existing row.
                        dao.Update(entity);
                        break;

                    //状态为新增
                    case EntityState.Added:
                        // Added: insert a new row.
                        dao.Insert(entity);
                        break;

                    //状态为删除
                    case EntityState.Deleted:
                        // Deleted: remove the row by its Childbirthid.
                        dao.Delete(entity.Childbirthid);
                        break;

                    //无状态
                    default:
                        // Any other state writes nothing and returns before AcceptChange. Common
                        // still commits an empty transaction.
                        return 1;
                }
                // Reached only after one of the three writes, so edit states are reset only when
                // something was sent to the database.
                entity.AcceptChange();
                return 1;
            }
            );
        }

        /// <summary>后台数据保存</summary>
        public void Save(EntityList<DRDeliveryrecordData> list)
        {
            // A null index lets the base class pick the connection.
            Save(list, null);
        }
        /// <summary>后台数据保存</summary>
        public void Save(EntityList<DRDeliveryrecordData> list, int? otherConnectionStringIndex)
        {
            // Every entity in the list and in its DeleteList is written in one transaction, then
            // the list's states are accepted.
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (DRDeliveryrecordData entity in list)
                {
                    // This switch has no default branch, so entities in any other state are
                    // skipped with no write.
                    switch (entity.EditState)
                    {
                        //状态为修改
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;

                        //状态为新增
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;

                        //状态为删除
                        case EntityState.Deleted:
                            dao.Delete(entity.Childbirthid);
                            break;
                    }
                }
                //单独针对删除
                if (list.DeleteList != null)
                {
                    foreach (DRDeliveryrecordData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Childbirthid);
                    }
                }
                // AcceptChange runs only after all list writes and DeleteList deletes have
                // succeeded, still before Common commits.
                list.AcceptChange();
                // The constant 1 only fills Common's int return.
                return 1;
            }
            );
        }
        #endregion <<<-------后台处理 end------------>>>

        #region 获取数据
        /// <summary>获取所有数据</summary>
        public EntityList<DRDeliveryrecordData> GetAll()
        {
            //调用带参数的方法
            return GetAll(null, null);
        }

        /// <summary>获取所有数据</summary>
        public EntityList<DRDeliveryrecordData> GetAll(int? otherConnectionStringIndex)
        {
            //调用带参数的方法
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>获取所有数据</summary>
        public EntityList<DRDeliveryrecordData> GetAll(bool isOrderBy, string context)
        {
            //if为true则使用context作为orderby的内容去调用
            //if为false则使用context作为sqltext的内容去调用
            if (isOrderBy)
            {
                // isOrderBy routes context into the orderBy argument. For example, GetAll(true, X)
                // becomes GetAll(X, null, null), and GetAll(false, X) becomes GetAll(null, X,
                // null).
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }
        }

        /// <summary>获取所有数据</summary>
        public EntityList<DRDeliveryrecordData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            //if为true则使用context作为orderby的内容去调用
            //if为false则使用context作为sqltext的内容去调用
            if (isOrderBy)
            {
                // Same routing as the two-argument form, keeping the caller's connection index.
                return GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll(null, context, otherConnectionStringIndex);
            }
        }

        /// <summary>获取所有数据</summary>
        public EntityList<DRDeliveryrecordData> GetAll(string orderBy, string sqlText)
        {
            //调用带参数的方法
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>获取所有数据</summary>
        public EntityList<DRDeliveryrecordData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            //数据库连接管理
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            //1.打开连接
            data.Open();
            // Read path with no transaction: open, query, close. The DAO decides how orderBy and
            // sqlText are applied, including when either is null.
            try
            {
                //4.创建数据操作对象实例
                DRDeliveryrecordDAO dao = new DRDeliveryrecordDAO(data);
                //5.调用DAO操作方法
                return dao.GetAll(orderBy, sqlText);
            }
            catch (System.Exception ex)
            {
                // Errors are only wrapped. There is nothing to roll back on this path.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                //7.关闭连接
                data.Close();
            }
        }
        /// <summary>获取数据</summary>
        public EntityList<DRDeliveryrecordData> Get(string whereClause)
        {
            //调用带参数的方法
            return Get(whereClause, null, null, null);
        }

        /// <summary>获取数据</summary>
        public EntityList<DRDeliveryrecordData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            //调用带参数的方法
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>获取数据</summary>
        public EntityList<DRDeliveryrecordData> Get(string whereClause, bool isOrderBy, string context)
        {
            //if为true则使用context作为orderby的内容去调用
            //if为false则使用context作为sqltext的内容去调用
            if (isOrderBy)
            {
                // context goes to orderBy when isOrderBy is true and to sqlText otherwise.
                // whereClause is passed on unchanged either way.
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }

        /// <summary>获取数据</summary>
        public EntityList<DRDeliveryrecordData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            //if为true则使用context作为orderby的内容去调用
            //if为false则使用context作为sqltext的内容去调用
            if (isOrderBy)
            {
                // Same routing, with the caller's connection index kept.
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause, null, context, otherConnectionStringIndex);
            }
        }

        /// <summary>获取数据</summary>
        public EntityList<DRDeliveryrecordData> Get(string whereClause, string orderBy, string sqlText)
        {
            //调用带参数的方法
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>获取数据</summary>
        public EntityList<DRDeliveryrecordData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            //数据库连接管理
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            //1.打开连接
            data.Open();
            // One query with no transaction. whereClause, orderBy and sqlText go to the DAO as
            // given.
            try
            {
                //4.创建数据操作对象实例
                DRDeliveryrecordDAO dao = new DRDeliveryrecordDAO(data);
                //5.调用DAO操作方法
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (System.Exception ex)
            {
                // Only wraps the error. No transaction is open here.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                //7.关闭连接
                data.Close();
            }
        }

        /// <summary>根据对象获取数据</summary>
        public DRDeliveryrecordData GetByPrimaryKey(string childbirthid)
        {
            //调用带参数的方法
            return GetByPrimaryKey(childbirthid, null, null);
        }

        /// <summary>根据对象获取数据</summary>
        public DRDeliveryrecordData GetByPrimaryKey(string childbirthid, int? otherConnectionStringIndex)
        {
            //调用带参数的方法
            return GetByPrimaryKey(childbirthid, null, otherConnectionStringIndex);
        }

        /// <summary>根据对象获取数据</summary>
        public DRDeliveryrecordData GetByPrimaryKey(string childbirthid, string sqlText)
        {
            //调用带参数的方法
            return GetByPrimaryKey(childbirthid, sqlText, null);
        }
        /// <summary>
        /// 查询分娩数据（分娩时间）
        /// </summary>
        /// <param name="where">条件which columnName = 'value'</param>
        public string[] GetDeliveryId(string where)
        {
            //数据库连接管理
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            // The connection comes from the base class for index null, and the finally block
            // closes it whether the DAO returns or throws. The where text is passed to the DAO
            // unchanged.
            try
            {
                //4.创建数据操作对象实例
                DRDeliveryrecordDAO dao = new DRDeliveryrecordDAO(data);
                //5.调用DAO操作方法
                return dao.GetDeliveryId(where);
            }
            catch (System.Exception ex)
            {
                // The DAO's exception comes back wrapped as LogonException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                //7.关闭连接
                data.Close();
            }
        }

        /// <summary>
        /// 查询分娩数据（母亲信息及宝宝信息）
        /// </summary>
        /// <param name="where">条件which columnName = 'value'</param>
        public DataTable GetDeliveryAndBabyList(string where)
        {
            //数据库连接管理
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            // Returns the DAO's DataTable of mother and baby rows without changing it.
            try
            {
                //4.创建数据操作对象实例
                DRDeliveryrecordDAO dao = new DRDeliveryrecordDAO(data);
                //5.调用DAO操作方法
                return dao.GetDeliveryAndBabyList(where);
            }
            catch (System.Exception ex)
            {
                // Wrapped as LogonException with the original as inner exception.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                //7.关闭连接
                data.Close();
            }
        }
        /// <summary>
        /// 查询分娩列表
        /// </summary>
        /// <param name="where">条件which columnName = 'value'</param>
        public DataTable GetDeliveryList(string where)
        {
            //数据库连接管理
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            // Returns the DAO's delivery list table without changing it.
            try
            {
                //4.创建数据操作对象实例
                DRDeliveryrecordDAO dao = new DRDeliveryrecordDAO(data);
                //5.调用DAO操作方法
                return dao.GetDeliveryList(where);
            }
            catch (System.Exception ex)
            {
                // Wrapped as LogonException with the original as inner exception.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                //7.关闭连接
                data.Close();
            }
        }
        /// <summary>
        /// 查询最大分娩序号
        /// </summary>
        /// <param name="where">条件which columnName = 'value'</param>
        public int GetMaxDeliveryOrder(string where)
        {
            //数据库连接管理
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            // Returns the DAO's maximum order value unchanged. How an empty result is mapped to an
            // int is up to the DAO.
            try
            {
                //4.创建数据操作对象实例
                DRDeliveryrecordDAO dao = new DRDeliveryrecordDAO(data);
                //5.调用DAO操作方法
                return dao.GetMaxDeliveryOrder(where);
            }
            catch (System.Exception ex)
            {
                // Wrapped as LogonException with the original as inner exception.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                //7.关闭连接
                data.Close();
            }
        }
        /// <summary>
        /// 获取产妇结局
        /// </summary>
        /// <param name="where"></param>
        public DataTable GetDeliveryQuoted(string where)
        {
            // Queries the rows and then rewrites the gestational age columns of each one before
            // returning the same table.
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            // The loop below is inside the try, so a bad date value in any row makes the whole
            // call throw a LogonException.
            try
            {
                DRDeliveryrecordDAO dao = new DRDeliveryrecordDAO(data);
                DataTable dt = dao.GetDeliveryQuoted(where);
                // A null or empty table is returned untouched.
                if (dt != null && dt.Rows.Count > 0)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        // row[...] + "" turns DBNull into an empty string. A missing
                        // GESTATIONPERIOD is therefore replaced by the current time as text, which
                        // Convert.ToDateTime parses back below.
                        string GestationalWeeks = string.IsNullOrEmpty(row["GESTATIONPERIOD"] + "") ? DateTime.Now.ToString()
                            : row["GESTATIONPERIOD"].ToString();
                        // The reference time defaults to GetServerDateTime and is replaced by
                        // FETALCHILDBIRTHTIME when that column has a value. If both columns are
                        // empty, both sides are about the current time and the result is 0周0天.
                        DateTime ddrWeeks = this.GetServerDateTime();
                        if (!string.IsNullOrEmpty(row["FETALCHILDBIRTHTIME"] + ""))
                        {
                            ddrWeeks = Convert.ToDateTime(row["FETALCHILDBIRTHTIME"]);
                        }
                        // TimeSpan.Days truncates toward zero and can be negative. A zero
                        // remainder is zero whatever the sign, so the test does not depend on
                        // which date is later.
                        if ((Convert.ToDateTime(GestationalWeeks) - ddrWeeks).Days % 7 == 0)
                        {
                            // Zero remainder, for example 273 days: ddrWeeks = 39 and the text is
                            // 39周0天. ddrDays is not written in this branch and keeps the value the
                            // query returned.
                            row["ddrWeeks"] = Math.Abs((Convert.ToDateTime(GestationalWeeks) - ddrWeeks).Days) / 7;
                            row["GestationalWeeks"] = Math.Abs((Convert.ToDateTime(GestationalWeeks) - ddrWeeks).Days) / 7 + "周0天";
                        }
                        else
                        {
                            // Non-zero remainder, for example 275 days or -275 days: Math.Abs
                            // gives 275, so ddrWeeks = 39 and ddrDays = 2.
                            row["ddrWeeks"] = Math.Abs((Convert.ToDateTime(GestationalWeeks) - ddrWeeks).Days) / 7;
                            row["ddrDays"] = Math.Abs((Convert.ToDateTime(GestationalWeeks) - ddrWeeks).Days) % 7;
                            // The text for 275 days is 39周2天. The row must already have the
                            // ddrWeeks, ddrDays and GestationalWeeks columns, or the DataRow
                            // indexer throws.
                            row["GestationalWeeks"] = Math.Abs((Convert.ToDateTime(GestationalWeeks) - ddrWeeks).Days) / 7 + "周" + Math.Abs((Convert.ToDateTime(GestationalWeeks) - ddrWeeks).Days) % 7 + "天";
                        }
                    }
                }
                // Returns the same table instance, rewritten in place.
                return dt;
            }
            catch (System.Exception ex)
            {
                // Covers both DAO failures and date conversion failures from the loop.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 查询分娩列表
        /// </summary>
        /// <param name="where">条件which columnName = 'value'</param>
        public DataTable RuleWasBornPrintToDataTable(string where)
        {
            //数据库连接管理
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            // Returns the DAO's print table without any row changes.
            try
            {
                //4.创建数据操作对象实例
                DRDeliveryrecordDAO dao = new DRDeliveryrecordDAO(data);
                //5.调用DAO操作方法
                DataTable dt = dao.RuleWasBornPrintToDataTable(where);
                return dt;
            }
            catch (System.Exception ex)
            {
                // Wrapped as LogonException with the original as inner exception.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                //7.关闭连接
                data.Close();
            }
        }
        /// <summary>
        /// 查询分娩列表
        /// </summary>
        /// <param name="where">条件which columnName = 'value'</param>
        public DataTable PrintToDataTable(string where, int operation)
        {
            //数据库连接管理
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            // Builds the print table from the DAO, then fills in each row's three baby check
            // scores and its gestational age text.
            try
            {
                //4.创建数据操作对象实例
                DRDeliveryrecordDAO dao = new DRDeliveryrecordDAO(data);
                //5.调用DAO操作方法
                DataTable dt = dao.PrintToDataTable(where, operation);

                // The whole baby check table is loaded once, before the loop, on the same
                // connection. The loop below filters it in memory rather than querying once per
                // row.
                DataTable dtCheck = new DRChildbirthbabychecklistDAO(data).GetDataTable("");
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Each row is rewritten in place and the same table is returned.
                    foreach (DataRow row in dt.Rows)
                    {
                        // The row's CHILDBIRTHID becomes the filter value.
                        string childbirthId = row["CHILDBIRTHID"] == null ? "" : row["CHILDBIRTHID"].ToString();
                        // DefaultView is one shared view, so each pass overwrites the previous
                        // RowFilter and Sort.
                        DataView dv = dtCheck.DefaultView;
                        dv.RowFilter = " childbirthId ='" + childbirthId + "'";
                        dv.Sort = " checkMinutes asc ";
                        // ToTable copies only the filtered rows in checkMinutes order, giving an
                        // independent table for this row.
                        DataTable dtr = dv.ToTable();
                        // Scores are copied only when exactly three checks exist. The smallest
                        // checkMinutes goes to TOTALONE, the middle one to TOTALFIVE and the
                        // largest to TOTALTEN. With two or four checks, these columns keep
                        // whatever the query returned.
                        if (dtr != null && dtr.Rows.Count == 3)
                        {
                            row["TOTALONE"] = dtr.Rows[0]["totalScore"];
                            row["TOTALFIVE"] = dtr.Rows[1]["totalScore"];
                            row["TOTALTEN"] = dtr.Rows[2]["totalScore"];
                        }
                        //当前孕周
                        string GestationalWeeks = string.IsNullOrEmpty(row["GESTATIONPERIOD"] + "") ? DateTime.Now.ToString()
                            : row["GESTATIONPERIOD"].ToString();
                        // Same rule as in GetDeliveryQuoted: an empty FETALCHILDBIRTHTIME falls
                        // back to the current time.
                        DateTime ddrWeeks = this.GetServerDateTime();
                        if (!string.IsNullOrEmpty(row["FETALCHILDBIRTHTIME"] + ""))
                        {
                            ddrWeeks = Convert.ToDateTime(row["FETALCHILDBIRTHTIME"]);
                        }
                        // Same week and day split as GetDeliveryQuoted, except only the
                        // GestationalWeeks column is written. For example, 275 days gives 39周2天.
                        if ((Convert.ToDateTime(GestationalWeeks) - ddrWeeks).Days % 7 == 0)
                        {
                            row["GestationalWeeks"] = Math.Abs((Convert.ToDateTime(GestationalWeeks) - ddrWeeks).Days) / 7 + "周0天";
                        }
                        else
                        {
                            row["GestationalWeeks"] = Math.Abs((Convert.ToDateTime(GestationalWeeks) - ddrWeeks).Days) / 7 + "周" + Math.Abs((Convert.ToDateTime(GestationalWeeks) - ddrWeeks).Days) % 7 + "天";
                        }
                    }
                }
                // Returns the same table instance, rewritten in place.
                return dt;
            }
            catch (System.Exception ex)
            {
                // Covers DAO failures and date conversion failures from the loop.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                //7.关闭连接
                data.Close();
            }
        }
        /// <summary>根据对象获取数据</summary>
        public DRDeliveryrecordData GetByPrimaryKey(string childbirthid, string sqlText, int? otherConnectionStringIndex)
        {
            //数据库连接管理
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            //1.打开连接
            data.Open();
            // Single read with no transaction. What the DAO returns when no row matches is its own
            // choice.
            try
            {
                //4.创建数据操作对象实例
                DRDeliveryrecordDAO dao = new DRDeliveryrecordDAO(data);
                //5.调用DAO操作方法
                return dao.GetByPrimaryKey(childbirthid, sqlText);
            }
            catch (System.Exception ex)
            {
                // Wrapped as LogonException with the original as inner exception.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                //7.关闭连接
                data.Close();
            }
        }
        /// <summary>
        /// 获取服务器当前时间
        /// </summary>
        public System.DateTime GetServerDateTime()
        {
            // Returns the local clock of the process running this code. No database is queried.
            return DateTime.Now;
        }
        #endregion
        #region 查询特殊语句
        /// <summary>
        /// 局部方法-抽取重复代码
        /// </summary>
        /// <param name="ds"></param>
        private void Weeks(DataSet ds)
        {
            // Shared by the Find*BrithRecord methods. ds must be non-null with at least one table,
            // or the indexer throws before the null test is reached. Only Tables[0] is rewritten:
            // its "weeks" column gets the same week and day text as GestationalWeeks elsewhere,
            // for example 275 days gives 39周2天.
            if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    // DBNull or empty GESTATIONPERIOD falls back to the current time as text.
                    string GestationalWeeks = string.IsNullOrEmpty(row["GESTATIONPERIOD"] + "") ? DateTime.Now.ToString()
                        : row["GESTATIONPERIOD"].ToString();
                    // The reference time defaults to now and is overridden by FETALCHILDBIRTHTIME
                    // when present.
                    DateTime ddrWeeks = this.GetServerDateTime();
                    if (!string.IsNullOrEmpty(row["FETALCHILDBIRTHTIME"] + ""))
                    {
                        ddrWeeks = Convert.ToDateTime(row["FETALCHILDBIRTHTIME"]);
                    }
                    // A zero remainder means a whole number of weeks, so the days part is written
                    // as 0.
                    if ((Convert.ToDateTime(GestationalWeeks) - ddrWeeks).Days % 7 == 0)
                    {
                        row["weeks"] = Math.Abs((Convert.ToDateTime(GestationalWeeks) - ddrWeeks).Days) / 7 + "周0天";
                    }
                    else
                    {
                        // Math.Abs makes the text independent of which date is later.
                        row["weeks"] = Math.Abs((Convert.ToDateTime(GestationalWeeks) - ddrWeeks).Days) / 7 + "周" + Math.Abs((Convert.ToDateTime(GestationalWeeks) - ddrWeeks).Days) % 7 + "天";
                    }
                }
            }
        }
        /// <summary>
        /// 查询住院分娩记录
        /// </summary>
        /// <param name="inHosId"></param>
        /// <returns></returns>
        public DataSet FindInHosBrithRecord(string inHosId)
        {
            //数据库连接管理
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            try
            {
                //4.创建数据操作对象实例
                DRDeliveryrecordDAO dao = new DRDeliveryrecordDAO(data);
                //5.调用DAO操作方法
                DataSet ds = dao.FindInHosBrithRecord(inHosId);
                // Formats the weeks column in place before returning, while still inside the try.
                Weeks(ds);
                return ds;
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                //7.关闭连接
                data.Close();
            }
        }
        /// <summary>
        /// 根据患者姓名查本病区所有住院的分娩孕产妇
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet FindInHosBrithRecord(string inHosId, string name)
        {
            //数据库连接管理
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            try
            {
                //4.创建数据操作对象实例
                DRDeliveryrecordDAO dao = new DRDeliveryrecordDAO(data);
                //5.调用DAO操作方法
                DataSet ds = dao.FindInHosBrithRecord(inHosId, name);
                // Same weeks formatting as the single-argument overload.
                Weeks(ds);
                return ds;
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                //7.关闭连接
                data.Close();
            }
        }
        /// <summary>
        /// 查询出院分娩记录
        /// </summary>
        /// <param name="inHosId"></param>
        /// <returns></returns>
        public DataSet FindLeaveHosBrithRecord(string inHosId)
        {
            //数据库连接管理
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            try
            {
                //4.创建数据操作对象实例
                DRDeliveryrecordDAO dao = new DRDeliveryrecordDAO(data);
                //5.调用DAO操作方法
                DataSet ds = dao.FindLeaveHosBrithRecord(inHosId);
                // Same weeks formatting as the in-hospital queries.
                Weeks(ds);
                return ds;
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                //7.关闭连接
                data.Close();
            }
        }
        /// <summary>
        /// 根据患者姓名查本病区所有出院的分娩孕产妇
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet FindLeaveHosBrithRecord(string inHosId, string name)
        {
            //数据库连接管理
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            try
            {
                //4.创建数据操作对象实例
                DRDeliveryrecordDAO dao = new DRDeliveryrecordDAO(data);
                //5.调用DAO操作方法
                DataSet ds = dao.FindLeaveHosBrithRecord(inHosId, name);
                // Same weeks formatting, applied to the result for inHosId and name.
                Weeks(ds);
                return ds;
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                //7.关闭连接
                data.Close();
            }
        }
        /// <summary>
        /// 根据患者姓名查本病区所有住院的分娩孕产妇(全部病区)
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet FindInHosBrithRecordByName(string name)
        {
            //数据库连接管理
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            try
            {
                //4.创建数据操作对象实例
                DRDeliveryrecordDAO dao = new DRDeliveryrecordDAO(data);
                //5.调用DAO操作方法
                DataSet ds = dao.FindInHosBrithRecordByName(name);
                // Same weeks formatting, applied to the name-only query result.
                Weeks(ds);
                return ds;
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                //7.关闭连接
                data.Close();
            }
        }
        /// <summary>
        /// 根据患者姓名查本病区所有出院的分娩孕产妇(全部病区)
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public DataSet FindLeaveHosBrithRecordByName(string name)
        {
            //数据库连接管理
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            try
            {
                //4.创建数据操作对象实例
                DRDeliveryrecordDAO dao = new DRDeliveryrecordDAO(data);
                //5.调用DAO操作方法
                DataSet ds = dao.FindLeaveHosBrithRecordByName(name);
                // Same weeks formatting, applied to the name-only query result.
                Weeks(ds);
                return ds;
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                //7.关闭连接
                data.Close();
            }
        }
        /// <summary>
        /// 根据病历号查询相关审核状态
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public string GetAuditStateByWhere(string where)
        {
            //数据库连接管理
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            //1.打开连接
            data.Open();
            // This method takes its connection from the factory default, like InserAll and
            // UpdateAll, rather than from the base class by index.
            try
            {
                //4.创建数据操作对象实例
                DRDeliveryrecordDAO dao = new DRDeliveryrecordDAO(data);
                // Returns the DAO's state string unchanged.
                return dao.GetAuditStateByWhere(where);
            }
            catch (System.Exception ex)
            {
                // Wrapped as LogonException with the original as inner exception.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                //7.关闭连接
                data.Close();
            }
        }

        /// <summary>
        /// 查询是否存在分娩记录
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="currentinhosmark">现住院标识</param>
        /// <returns></returns>
        public DataSet GetIsDeliveryrecord(string inhosid, string currentinhosmark)
        {
            //数据库连接管理
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            // Returns the DAO's DataSet unchanged. Whether a record exists is read by the caller
            // from its contents.
            try
            {
                //4.创建数据操作对象实例
                DRDeliveryrecordDAO dao = new DRDeliveryrecordDAO(data);
                //5.调用DAO操作方法
                DataSet ds = dao.GetIsDeliveryrecord(inhosid, currentinhosmark);
                return ds;
            }
            catch (System.Exception ex)
            {
                // Wrapped as LogonException with the original as inner exception.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                //7.关闭连接
                data.Close();
            }
        }

        /// <summary>
        /// 查询分娩记录数
        /// </summary>
        /// <param name="inhosid">住院号</param>
        /// <param name="currentinhosmark">现住院标识</param>
        /// <returns></returns>
        public DataSet GetDeliveryrecordCount(string inhosid, string currentinhosmark)
        {
            //数据库连接管理
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
            // Returns the DAO's DataSet unchanged. The count sits inside it, not in a return
            // value.
            try
            {
                //4.创建数据操作对象实例
                DRDeliveryrecordDAO dao = new DRDeliveryrecordDAO(data);
                //5.调用DAO操作方法
                DataSet ds = dao.GetDeliveryrecordCount(inhosid, currentinhosmark);
                return ds;
            }
            catch (System.Exception ex)
            {
                // Wrapped as LogonException with the original as inner exception.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                //7.关闭连接
                data.Close();
            }
        }
        #endregion
    }
}
