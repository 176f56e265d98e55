/*
 * Wraps the data-access object for the CClinicemrqcDetail table in connection and transaction
 * handling, so that inserts, updates, deletes, saves and queries can be run against either the
 * null-index connection or one chosen by index. Every write path goes through Common, which opens
 * a connection, starts one transaction, runs a lambda against a fresh DAO, then commits, or rolls
 * back and rethrows. Read paths open a connection without a transaction and close it in finally.
 * Any failure on either path reaches the caller as a LogonException that wraps the original
 * exception. Batch methods use each entity's EditState to choose the DAO call and clear the change
 * tracking only after all their writes have run.
 */
using System;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using System.Data;
using System.Data.SqlClient;
using EntityData.His.ClinicDoctor;
using EntityDAO.His.ClinicDoctor;
using SystemFramework.NewCommon;
using IBusinessRules.His.ClinicDoctor;

namespace BusinessRules.His.ClinicDoctor
{
    /// <summary>
    /// DataEntity CClinicemrqcDetail 的摘要说明。
    /// </summary>
    public class CClinicemrqcDetailRules : BusinessRulesBase, ICClinicemrqcDetailRules
    {
        #region 私有方法

        /// <summary>
        /// Shared unit of work for all writes. The lambda gets the open IDataAccess and a DAO bound
        /// to it, so every DAO call it makes joins the same transaction. If the lambda throws,
        /// nothing it wrote is committed, and the connection is closed whether or not the commit
        /// happens.
        /// </summary>
        int Common(System.Int32? otherConnectionStringIndex, Func<IDataAccess, CClinicemrqcDetailDAO, int> func)
        {
            //从连接类中，得到一个连接对象
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            //打开数据库连接
            data.Open();
            //创建一个事务
            SingleTransaction sTran = new SingleTransaction(data);
            //启动数据库事务
            sTran.Begin();

            // The DAO is built inside the try block, so a failure while constructing it is also
            // rolled back and wrapped.
            try
            {
                //创建相应数据库表访问
                CClinicemrqcDetailDAO dao = new CClinicemrqcDetailDAO(data);
                //写数据库
                int iRet = func(data, dao);
                //提交数据
                sTran.Commit();
                //返回值
                return iRet;
            }
            catch (Exception he)
            {
                //在此处加入回滚操作
                sTran.Rollback();
                //在此记录异常
                throw new LogonException(he.Message, he);
            }
            finally
            {
                //关闭数据库连接
                data.Close();
            }
        }

        #endregion

        #region 增加、修改、删除

        /// <summary>
        /// Single-entity overloads without an index pass null for otherConnectionStringIndex and
        /// share the transactional body of the indexed overload.
        /// </summary>
        public int Insert(CClinicemrqcDetailData entity)
        {
            return Insert(entity, null);
        }

        /// <summary>
        /// 往数据库里增加一条记录
        /// </summary>
        /// <param name="entity">该表对象。里面的数据为增加到数据库的相应记录的相应字段的值。</param>
        /// <returns>
        /// <value>0：增加失败
        /// 1：增加成功。</value>
        /// </returns>
        public int Insert(CClinicemrqcDetailData entity, System.Int32? otherConnectionStringIndex)
        {
            // The lambda's return value becomes Insert's result, which the documentation describes
            // as 0 for failure and 1 for success.
            return Common(otherConnectionStringIndex, (data, dao) =>
         {
             int iRet = dao.Insert(entity);
             // The change state is reset before the commit in Common. If the commit then fails,
             // the entity has already been marked as accepted even though the row was rolled back.
             entity.AcceptChange();
             return iRet;
         });
        }

        public void Insert(EntityList<CClinicemrqcDetailData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// Despite its name, this overload writes changes of every kind in one transaction. Added
        /// rows are inserted, Modified and UnChanged rows are updated, and Deleted rows are
        /// removed, in that order.
        /// </summary>
        public void Insert(EntityList<CClinicemrqcDetailData> list, System.Int32? otherConnectionStringIndex)
        {
            EntityList<CClinicemrqcDetailData> update = null;
            EntityList<CClinicemrqcDetailData> insert = null;
            EntityList<CClinicemrqcDetailData> delete = null;
            // The three buckets are created lazily, so a state that no entity has leaves its list
            // null and the matching loop below is skipped.
            Common(otherConnectionStringIndex, (data, dao) =>
         {
             foreach (CClinicemrqcDetailData acc in list)
             {
                 switch (acc.EditState)
                 {
                     case EntityState.Added:
                         if (insert == null) insert = new EntityList<CClinicemrqcDetailData>();
                         // An Added entity whose Questiontype is null or empty is left out without
                         // any error. The insert bucket is still created, but that row never
                         // reaches the database. For example, two Added rows with Questiontype ""
                         // and "x" give one insert.
                         if (acc.Questiontype!=""&&acc.Questiontype!=null)
                             insert.Add(acc);
                         break;
                     // UnChanged entities are grouped with Modified ones here, so they are also
                     // written back by dao.Update, unlike in Save.
                     case EntityState.Modified:
                     case EntityState.UnChanged:
                         if (update == null) update = new EntityList<CClinicemrqcDetailData>();
                         update.Add(acc);
                         break;
                     // Deleted entities are removed by Id only; no other fields of the entity are
                     // used.
                     case EntityState.Deleted:
                         if (delete == null) delete = new EntityList<CClinicemrqcDetailData>();
                         delete.Add(acc);
                         break;
                 }
             }


             // Inserts run before updates, and updates before deletes, all inside the one
             // transaction opened by Common.
             if (insert != null)
             {
                 foreach (CClinicemrqcDetailData acc in insert)
                 {
                     dao.Insert(acc);
                 }
             }

             if (update != null)
             {
                 foreach (CClinicemrqcDetailData acc in update)
                 {
                     dao.Update(acc);
                 }
             }

             if (delete != null)
             {
                 foreach (CClinicemrqcDetailData acc in delete)
                 {
                     dao.Delete(acc.Id);
                 }
             }
             // Change tracking is cleared for the whole list, including Added entities that were
             // skipped because of an empty Questiontype.
             list.AcceptChange();
             // The constant 1 only satisfies the Func signature, since this public method returns
             // void.
             return 1;

         });
        }


        /// <summary>
        /// 更新数据库里的一条记录
        /// </summary>
        /// <param name="entity">该表对象。里面的数据为数据库里相对应的该条记录的新值。
        /// </param>
        /// <returns>
        /// <value>0：更新失败
        /// 1：更新成功</value>
        /// </returns>
        public int Update(CClinicemrqcDetailData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// Same pattern as the indexed Insert: one DAO update, then AcceptChange, both inside the
        /// transaction, returning the DAO's result.
        /// </summary>
        public int Update(CClinicemrqcDetailData entity, System.Int32? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
         {
             int iRet = dao.Update(entity);
             entity.AcceptChange();
             return iRet;
         });
        }


        public void Update(EntityList<CClinicemrqcDetailData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// Every entity is passed to dao.Update whatever its EditState is, so Added or Deleted
        /// entries are also treated as updates.
        /// </summary>
        public void Update(EntityList<CClinicemrqcDetailData> list, System.Int32? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
         {
             foreach (CClinicemrqcDetailData acc in list)
             {
                 dao.Update(acc);
             }
             list.AcceptChange();
             return 1;
         });
        }

        public int Delete(string id)
        {
            return Delete(id, null);
        }

        /// <summary>
        /// Runs a single delete by primary key in its own transaction and returns what the DAO
        /// reports.
        /// </summary>
        public int Delete(string id, System.Int32? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) => dao.Delete(id));
        }

        public int Delete(CClinicemrqcDetailData entity)
        {
            return Delete(entity.Id);
        }

        /// <summary>
        /// Delegates by Id, so only the entity's key matters, and the entity's change state is left
        /// as it is.
        /// </summary>
        public int Delete(CClinicemrqcDetailData entity, System.Int32? otherConnectionStringIndex)
        {
            int iRet = Delete(entity.Id,otherConnectionStringIndex);
            return iRet;
        }

        public void Delete(EntityList<CClinicemrqcDetailData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// All deletes share one transaction, so if one DAO call throws, every delete in the batch
        /// is rolled back.
        /// </summary>
        public void Delete(EntityList<CClinicemrqcDetailData> list, System.Int32? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
         {
             foreach (CClinicemrqcDetailData acc in list)
             {
                 dao.Delete(acc.Id);
             }
             return 1;
         });
        }

        public void Save(CClinicemrqcDetailData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// Chooses the DAO call from EditState, so one call can persist an entity in any state.
        /// </summary>
        public void Save(CClinicemrqcDetailData entity, System.Int32? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
         {
             switch (entity.EditState)
             {
                 case EntityState.Modified:
                     dao.Update(entity);
                     break;
                 // An unchanged entity returns before AcceptChange and issues no database command.
                 // Common still commits the empty transaction.
                 case EntityState.UnChanged:
                     return 1;
                 case EntityState.Added:
                     dao.Insert(entity);
                     break;
                 case EntityState.Deleted:
                     dao.Delete(entity.Id);
                     break;
             }
             // Reached after Modified, Added and Deleted, and also for any other EditState value,
             // which writes nothing but still resets tracking.
             entity.AcceptChange();
             return 1;
         });
        }

        public void Save(EntityList<CClinicemrqcDetailData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// List variant of Save. UnChanged entries are skipped here, whereas the Insert list
        /// overload updates them.
        /// </summary>
        public void Save(EntityList<CClinicemrqcDetailData> list, System.Int32? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
         {
             foreach (CClinicemrqcDetailData acc in list)
             {
                 switch (acc.EditState)
                 {
                     case EntityState.Modified:
                         dao.Update(acc);
                         break;
                     case EntityState.UnChanged:
                         break;
                     case EntityState.Added:
                         dao.Insert(acc);
                         break;
                     case EntityState.Deleted:
                         dao.Delete(acc.Id);
                         break;
                 }
             }
             // DeleteList is handled separately from the enumerated entries, and its rows are
             // deleted by Id after the per-entity writes.
             if (list.DeleteList != null)
             {
                 foreach (CClinicemrqcDetailData acc in list.DeleteList)
                 {
                     dao.Delete(acc.Id);
                 }
             }
             // Change tracking is reset only after every write, including those from DeleteList,
             // has been sent within the transaction.
             list.AcceptChange();
             return 1;
         });
        }
        #endregion



        #region 查询
        /// <summary>
        /// 根据查询条件集对象得到一张数据表（不带分页信息）。
        /// </summary>
        /// <returns>数据实体集</returns>
        public EntityList<CClinicemrqcDetailData> GetAll()
        {
            return GetAll(null, null, null);
        }

        public EntityList<CClinicemrqcDetailData> GetAll(System.Int32? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// The flag decides how context is used. If it is true, context becomes the orderBy
        /// argument; if it is false, it becomes sqlText. For example, GetAll(true, "x") calls
        /// GetAll("x", null, null).
        /// </summary>
        public EntityList<CClinicemrqcDetailData> GetAll(bool isOrderBy, string context)
        {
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
        /// Same routing as the two-argument overload, with the connection index passed through.
        /// </summary>
        public EntityList<CClinicemrqcDetailData> GetAll(bool isOrderBy, string context, System.Int32? otherConnectionStringIndex)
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


        public EntityList<CClinicemrqcDetailData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// The orderBy and sqlText values go to dao.GetAll unchanged. Reads run without a
        /// transaction, but the connection is still closed in finally.
        /// </summary>
        public EntityList<CClinicemrqcDetailData> GetAll(string orderBy, string sqlText, System.Int32? otherConnectionStringIndex)
        {
            //从连接类中，得到一个连接类
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            //打开数据库连接
            data.Open();
            try
            {
                //创建相应数据库表访问
                CClinicemrqcDetailDAO dao = new CClinicemrqcDetailDAO(data);
                //返回查询结果
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception he)
            {
                // Query failures are wrapped the same way as write failures, so callers catch
                // LogonException on both paths.
                throw new LogonException(he.Message, he);
            }
            finally
            {
                //关闭数据库连接
                data.Close();
            }
        }

        /// <summary>
        /// 根据查询条件集对象得到一张数据表（不带分页信息）。
        /// </summary>
        /// <param name="whereClause">查询条件集对象</param>
        /// <returns>数据实体集</returns>
        public EntityList<CClinicemrqcDetailData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        public EntityList<CClinicemrqcDetailData> Get(string whereClause, System.Int32? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        public EntityList<CClinicemrqcDetailData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null, null);
            }
            else
            {
                return Get(whereClause, null, context, null);
            }
        }

        public EntityList<CClinicemrqcDetailData> Get(string whereClause, bool isOrderBy, string context, System.Int32? otherConnectionStringIndex)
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

        public EntityList<CClinicemrqcDetailData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// The whereClause, orderBy and sqlText values reach dao.Get unchanged; the two boolean
        /// overloads above only decide whether context fills orderBy or sqlText.
        /// </summary>
        public EntityList<CClinicemrqcDetailData> Get(string whereClause, string orderBy, string sqlText, System.Int32? otherConnectionStringIndex)
        {
            //从连接类中，得到一个连接类
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            //打开数据库连接
            data.Open();
            try
            {
                //创建相应数据库表访问
                CClinicemrqcDetailDAO dao = new CClinicemrqcDetailDAO(data);
                //返回查询结果
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
            finally
            {
                //关闭数据库连接
                data.Close();
            }
        }

        /// <summary>
        ///根据主键进行查询
        ///</summary>
        ///<returns>
        ///<value>数据实体
        ///</value>
        ///</returns>
        public CClinicemrqcDetailData GetByPrimaryKey(string id)
        {
            return GetByPrimaryKey(id, null, null);
        }

        public CClinicemrqcDetailData GetByPrimaryKey(string id, System.Int32? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(id, null, otherConnectionStringIndex);
        }

        public CClinicemrqcDetailData GetByPrimaryKey(string id, string sqlText)
        {
            return GetByPrimaryKey(id, sqlText, null);
        }

        /// <summary>
        /// The id and the optional sqlText go to the DAO unchanged. What comes back when no row
        /// matches is decided by the DAO.
        /// </summary>
        public CClinicemrqcDetailData GetByPrimaryKey(string id, string sqlText, System.Int32? otherConnectionStringIndex)
        {
            //从连接类中，得到一个连接类
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            //打开数据库连接
            data.Open();
            try
            {
                //创建相应数据库表访问
                CClinicemrqcDetailDAO dao = new CClinicemrqcDetailDAO(data);
                //返回查询结果
                return dao.GetByPrimaryKey(id,sqlText);
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
            finally
            {
                //关闭数据库连接
                data.Close();
            }
        }

        /// <summary>
        /// Unlike the other queries, this one has no connection-index overload and always passes
        /// null to GetDataAccessByConnectionStringIndex.
        /// </summary>
        public  EntityList<CClinicemrqcDetailData> FindByDiagnoseAndRegister(string Diagnoseid, string Registerid)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(null);
            data.Open();
            try
            {
                CClinicemrqcDetailDAO dao = new CClinicemrqcDetailDAO(data);
				// Both ids are passed to the DAO in the order given, and the list it returns is
				// returned unchanged.
				return dao.FindByDiagnoseAndRegister(Diagnoseid,Registerid);
            }
            catch (Exception he)
            {
                throw new LogonException(he.Message, he);
            }
            finally
            {
                data.Close();
            }
        }

        #endregion
    }
}
