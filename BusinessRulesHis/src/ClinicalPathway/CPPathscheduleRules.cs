/*
 * Wraps a data access object for path-schedule rows in business-rule methods that insert, update,
 * delete, save and query those rows. Each call opens its own data access, chosen by an optional
 * connection-string index, and closes it when done. Every write goes through the private Common
 * helper, which runs the work in one transaction and commits or rolls back. Reads open the data
 * access without a transaction. Failures are rethrown as LogonException. Overloads without an
 * index pass null, and isOrderBy overloads route their one string into either the orderBy or the
 * sqlText slot.
 */
using IBusinessRules.His.ClinicalPathway;
using Sylatro.Data;
using SystemFramework.NewCommon;
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using SystemFramework;
using EntityData.His.ClinicalPathway;
using EntityDAO.His.ClinicalPathway;

namespace BusinessRules.His.ClinicalPathway
{
    /// <summary>
    /// Declares no fields, so instances keep no state between calls, and every public method ends
    /// in Common or in one of the three query methods that open their own data access.
    /// </summary>
    public class CPPathscheduleRules : BusinessRulesBase, ICPPathscheduleRules
    {
        #region 公共扩展

        /// <summary>
        /// Runs func on one opened data access inside one transaction and returns func's result.
        /// Open and Begin are called before the try block, so exceptions from them propagate as
        /// they are. Any exception raised while building the DAO, inside func or in Commit triggers
        /// Rollback and is rethrown as LogonException, with the original message and the original
        /// exception as the inner one.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, CPPathscheduleDAO, int> func)
        {
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            // The transaction is built on the same data object that the DAO and func receive, so
            // every statement issued through data belongs to it.
            var tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                var dao = new CPPathscheduleDAO(data);
                // func receives data as well as dao so that callers such as Save can create DAOs
                // for other tables on the same connection and transaction.
                var result = func(data, dao);
                tran.Commit();

                return result;
            }
            catch (Exception error)
            {
                // Rollback undoes every statement func made. For example, if the third of five
                // list inserts throws, the first two inserts are undone as well.
                tran.Rollback();
                throw new LogonException(error.Message, error);
            }
            finally
            {
                // Close runs after either Commit or Rollback, so each call releases its data
                // access whether it succeeds or fails.
                data.Close();
            }
        }

        #endregion

        #region ICPPathschedule 成员

        #region 插入

        /// <summary>
        /// 插入一条数据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Insert(CPPathscheduleData entity)
        {
            return Insert(entity, null);
        }

        /// <summary>
        /// 插入一条数据
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex">其他Connectionstring索引</param>
        /// <returns></returns>
        public int Insert(CPPathscheduleData entity, int? otherConnectionStringIndex)
        {
            // Returns whatever dao.Insert returns. AcceptChange runs inside the lambda, after the
            // insert succeeds and before Common commits.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                var result = dao.Insert(entity);
                entity.AcceptChange();

                return result;
            });
        }

        /// <summary>
        /// 批插入数据
        /// </summary>
        /// <param name="list"></param>
        public void Insert(EntityList<CPPathscheduleData> list)
        {
            Insert(list, null);
        }

        /// <summary>
        /// 批插入数据
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex">其他Connectionstring索引</param>
        public void Insert(EntityList<CPPathscheduleData> list, int? otherConnectionStringIndex)
        {
            // All items are inserted in one transaction, so they are stored together or not at
            // all. The 1 only satisfies Common's Func signature, and this void overload discards
            // it.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                list.ForEach(item => dao.Insert(item));
                // AcceptChange is called once for the whole list, and only after every item has
                // been inserted without throwing.
                list.AcceptChange();

                return 1;
            });
        }
        #endregion

        #region 修改

        /// <summary>
        /// 修改一条数据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Update(CPPathscheduleData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// 修改一条数据
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex">其他Connectionstring索引</param>
        /// <returns></returns>
        public int Update(CPPathscheduleData entity, int? otherConnectionStringIndex)
        {
            // Returns dao.Update's result. The entity accepts its changes only if the update call
            // did not throw.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                var result = dao.Update(entity);
                entity.AcceptChange();

                return result;
            });
        }

        /// <summary>
        /// 修改列表数据
        /// </summary>
        /// <param name="list"></param>
        public void Update(EntityList<CPPathscheduleData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// 修改列表数据
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex">其他Connectionstring索引</param>
        public void Update(EntityList<CPPathscheduleData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Updates run in list order inside one transaction. An exception on any item rolls
                // back every earlier update in the list.
                list.ForEach(item => dao.Update(item));
                list.AcceptChange();

                return 1;
            });
        }
        #endregion

        #region 删除

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="clinicalpathid">主键</param>
        /// <param name="pathscheduleid">主键</param>
        /// <returns></returns>
        public int Delete(String clinicalpathid, Int32 pathscheduleid)
        {
            return Delete(clinicalpathid, pathscheduleid, null);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="clinicalpathid">主键</param>
        /// <param name="pathscheduleid">主键</param>
        /// <param name="otherConnectionStringIndex">其他Connectionstring索引</param>
        /// <returns></returns>
        public int Delete(String clinicalpathid, Int32 pathscheduleid, int? otherConnectionStringIndex)
        {
            // Deletes only the main-table row for the key pair. Unlike Save, it does not touch the
            // two child-table DAOs.
            return Common(otherConnectionStringIndex, (data, dao) => dao.Delete(clinicalpathid, pathscheduleid));
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Delete(CPPathscheduleData entity)
        {
            // Only the two key fields of the entity are used. The entity's EditState is neither
            // read nor reset here.
            return Delete(entity.Clinicalpathid, entity.Pathscheduleid);
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex">其他Connectionstring索引</param>
        /// <returns></returns>
        public int Delete(CPPathscheduleData entity, int? otherConnectionStringIndex)
        {
            // Same as the overload above, but passes the connection-string index through, so the
            // delete runs on that data access.
            var result = Delete(entity.Clinicalpathid, entity.Pathscheduleid, otherConnectionStringIndex);

            return result;
        }

        /// <summary>
        /// 删除列表数据
        /// </summary>
        /// <param name="list"></param>
        public void Delete(EntityList<CPPathscheduleData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// 删除列表数据
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex">其他Connectionstring索引</param>
        public void Delete(EntityList<CPPathscheduleData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Each item is deleted by its key pair in one transaction. Child tables are not
                // touched, and the list does not have AcceptChange called on it.
                list.ForEach(item => dao.Delete(item.Clinicalpathid, item.Pathscheduleid));

                return 1;
            });
        }
        #endregion

        #region 保存 插入 修改 删除

        /// <summary>
        /// 保存单个对象
        /// </summary>
        /// <param name="entity"></param>
        public void Save(CPPathscheduleData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// 保存单个对象
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex">其他Connectionstring索引</param>
        public void Save(CPPathscheduleData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The entity's EditState selects the single DAO action. Modified means update,
                // Added means insert, and Deleted means delete the children and then the row.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:

                        //可能存在子表 一并删除
                        var dao1 = new CPDoctorcorrespondenceDAO(data);
                        dao1.Delete(entity.Clinicalpathid, entity.Pathscheduleid);
                        var dao2 = new CPPathformdoctorDAO(data);
                        dao2.Delete(entity.Clinicalpathid, entity.Pathscheduleid);

                        // The parent row is deleted last, after its child rows are gone.
                        dao.Delete(entity.Clinicalpathid, entity.Pathscheduleid);
                        break;
                    default:
                        // Any other state returns at once, with no DAO call and no AcceptChange,
                        // so the entity keeps its current state.
                        return 1;
                }

                // Reached only for the three handled states, after their DAO calls succeeded.
                entity.AcceptChange();

                return 1;
            });
        }

        /// <summary>
        /// 保存列表对象
        /// </summary>
        /// <param name="list"></param>
        public void Save(EntityList<CPPathscheduleData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// 保存列表对象
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex">其他Connectionstring索引</param>
        public void Save(EntityList<CPPathscheduleData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                //先进行删除
                if (list.DeleteList != null)
                {
                    foreach (var item in list.DeleteList)
                    {
                        //可能存在子表 一并删除
                        var dao1 = new CPDoctorcorrespondenceDAO(data);
                        dao1.Delete(item.Clinicalpathid, item.Pathscheduleid);
                        var dao2 = new CPPathformdoctorDAO(data);
                        dao2.Delete(item.Clinicalpathid, item.Pathscheduleid);

                        dao.Delete(item.Clinicalpathid, item.Pathscheduleid);
                    }
                }

                // Remaining items are dispatched by EditState as in the single-entity Save. For
                // example, with one Added item, one Modified item and one DeleteList entry, the
                // order is two child deletes and one parent delete, then the insert, then the
                // update, all in one transaction.
                foreach (var item in list)
                {
                    switch (item.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(item);
                            break;
                        case EntityState.Added:
                            dao.Insert(item);
                            break;
                        case EntityState.Deleted:

                            //可能存在子表 一并删除
                            var dao1 = new CPDoctorcorrespondenceDAO(data);
                            dao1.Delete(item.Clinicalpathid, item.Pathscheduleid);
                            var dao2 = new CPPathformdoctorDAO(data);
                            dao2.Delete(item.Clinicalpathid, item.Pathscheduleid);

                            dao.Delete(item.Clinicalpathid, item.Pathscheduleid);
                            break;
                        default:
                            // Items in any other state cause no database call.
                            break;
                    }
                }

                // The whole list accepts its changes once, after every delete, insert and update
                // in this call has succeeded.
                list.AcceptChange();

                return 1;
            });
        }
        #endregion

        #region 查询数据

        /// <summary>
        /// 查询所有
        /// </summary>
        /// <returns></returns>
        public EntityList<CPPathscheduleData> GetAll()
        {
            // Passes null for orderBy, sqlText and the index, so the DAO receives no ordering or
            // query text of its own.
            return GetAll(null, null, null);
        }

        /// <summary>
        /// 查询所有
        /// </summary>
        /// <param name="otherConnectionStringIndex">其他Connectionstring索引</param>
        /// <returns></returns>
        public EntityList<CPPathscheduleData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 查询所有
        /// </summary>
        /// <param name="isOrderBy">true:上下参数为orderby,false:上下参数为sqlText;如果是,传入出下 参数 为orderby语句,反则,sqlText语句</param>
        /// <param name="context">传入的参数</param>
        /// <returns></returns>
        public EntityList<CPPathscheduleData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy decides which slot context fills. For example, true with "col DESC"
            // becomes GetAll("col DESC", null), while false passes context as sqlText with orderBy
            // null.
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }
        }

        /// <summary>
        /// 查询所有
        /// </summary>
        /// <param name="isOrderBy">true:上下参数为orderby,false:上下参数为sqlText;如果是,传入出下 参数 为orderby语句,反则,sqlText语句</param>
        /// <param name="context">传入的参数</param>
        /// <param name="otherConnectionStringIndex">其他Connectionstring索引</param>
        /// <returns></returns>
        public EntityList<CPPathscheduleData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                // Same routing as the two-argument form, with the connection-string index passed
                // through.
                return GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll(null, context, otherConnectionStringIndex);
            }
        }

        /// <summary>
        /// 查询所有
        /// </summary>
        /// <param name="orderBy">指定ORDER BY排序语句</param>
        /// <param name="sqlText">完整的查询语句</param>
        /// <returns></returns>
        public EntityList<CPPathscheduleData> GetAll(string orderBy, string sqlText)
        {
            // Passes null as the index.
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 查询所有
        /// </summary>
        /// <param name="orderBy">指定ORDER BY排序语句</param>
        /// <param name="sqlText">完整的查询语句</param>
        /// <param name="otherConnectionStringIndex">其他Connectionstring索引</param>
        /// <returns></returns>
        public EntityList<CPPathscheduleData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads use no transaction. The data access is opened here and closed in finally once
            // the DAO call returns or throws.
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                var dao = new CPPathscheduleDAO(data);
                // The DAO receives both orderBy and sqlText exactly as given, either of which may
                // be null.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception error)
            {
                // Query failures are wrapped in LogonException like write failures, but there is
                // nothing to roll back.
                throw new LogonException(error.Message, error);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 按照条件Where语句查询数据
        /// </summary>
        /// <param name="whereClause">用于查询的WHERE语句</param>
        /// <returns></returns>
        public EntityList<CPPathscheduleData> Get(String whereClause)
        {
            // Only the where clause is set. orderBy, sqlText and the index are all null.
            return Get(whereClause, null, null, null);
        }

        /// <summary>
        /// 按照条件Where语句查询数据
        /// </summary>
        /// <param name="whereClause">用于查询的WHERE语句</param>
        /// <param name="otherConnectionStringIndex">其他Connectionstring索引</param>
        /// <returns></returns>
        public EntityList<CPPathscheduleData> Get(String whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 按照条件Where语句查询数据
        /// </summary>
        /// <param name="whereClause">用于查询的WHERE语句</param>
        /// <param name="isOrderBy">true:上下参数为orderby,false:上下参数为sqlText;如果是,传入出下 参数 为orderby语句,反则,sqlText语句</param>
        /// <param name="context">传入的参数</param>
        /// <returns></returns>
        public EntityList<CPPathscheduleData> Get(String whereClause, bool isOrderBy, string context)
        {
            // Routes context into orderBy when isOrderBy is true and into sqlText otherwise, with
            // whereClause passed unchanged in both cases.
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }

        /// <summary>
        /// 按照条件Where语句查询数据
        /// </summary>
        /// <param name="whereClause">用于查询的WHERE语句</param>
        /// <param name="isOrderBy">true:上下参数为orderby,false:上下参数为sqlText;如果是,传入出下 参数 为orderby语句,反则,sqlText语句</param>
        /// <param name="context">传入的参数</param>
        /// <param name="otherConnectionStringIndex">其他Connectionstring索引</param>
        /// <returns></returns>
        public EntityList<CPPathscheduleData> Get(String whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as the three-argument form, with the connection-string index passed
            // through.
            if (isOrderBy)
            {
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause, null, context, otherConnectionStringIndex);
            }
        }

        /// <summary>
        /// 按照条件Where语句查询数据
        /// </summary>
        /// <param name="whereClause">用于查询的WHERE语句</param>
        /// <param name="orderBy">指定ORDER BY排序语句</param>
        /// <param name="sqlText">完整的查询语句</param>
        /// <returns></returns>
        public EntityList<CPPathscheduleData> Get(String whereClause, string orderBy, string sqlText)
        {
            // Passes null as the index.
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 按照条件Where语句查询数据
        /// </summary>
        /// <param name="whereClause">用于查询的WHERE语句</param>
        /// <param name="orderBy">指定ORDER BY排序语句</param>
        /// <param name="sqlText">完整的查询语句</param>
        /// <param name="otherConnectionStringIndex">其他Connectionstring索引</param>
        /// <returns></returns>
        public EntityList<CPPathscheduleData> Get(String whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Like GetAll, this opens the data access without a transaction and closes it in
            // finally.
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                var dao = new CPPathscheduleDAO(data);
                // whereClause, orderBy and sqlText are handed to the DAO unchanged. Any null among
                // them is passed as null.
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 按主键查询对象
        /// </summary>
        /// <param name="clinicalpathid">主键</param>
        /// <param name="pathscheduleid">主键</param>
        /// <returns></returns>
        public CPPathscheduleData GetByPrimaryKey(String clinicalpathid, Int32 pathscheduleid)
        {
            // Looks up by the two-part key with no query text and no index.
            return GetByPrimaryKey(clinicalpathid, pathscheduleid, null, null);
        }

        /// <summary>
        /// 按主键查询对象
        /// </summary>
        /// <param name="clinicalpathid">主键</param>
        /// <param name="pathscheduleid">主键</param>
        /// <param name="otherConnectionStringIndex">其他Connectionstring索引</param>
        /// <returns></returns>
        public CPPathscheduleData GetByPrimaryKey(String clinicalpathid, Int32 pathscheduleid, int? otherConnectionStringIndex)
        {
            // Passes null as sqlText and the given connection-string index.
            return GetByPrimaryKey(clinicalpathid, pathscheduleid, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 按主键查询对象
        /// </summary>
        /// <param name="clinicalpathid">主键</param>
        /// <param name="pathscheduleid">主键</param>
        /// <param name="sqlText">完整的查询语句</param>
        /// <returns></returns>
        public CPPathscheduleData GetByPrimaryKey(String clinicalpathid, Int32 pathscheduleid, string sqlText)
        {
            // Passes the given sqlText and null as the index.
            return GetByPrimaryKey(clinicalpathid, pathscheduleid, sqlText, null);
        }

        /// <summary>
        /// 按主键查询对象
        /// </summary>
        /// <param name="clinicalpathid">主键</param>
        /// <param name="pathscheduleid">主键</param>
        /// <param name="sqlText">完整的查询语句</param>
        /// <param name="otherConnectionStringIndex">其他Connectionstring索引</param>
        /// <returns></returns>
        public CPPathscheduleData GetByPrimaryKey(String clinicalpathid, Int32 pathscheduleid, string sqlText, int? otherConnectionStringIndex)
        {
            // Opens the chosen data access without a transaction. finally closes it after the
            // lookup returns or throws.
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                var dao = new CPPathscheduleDAO(data);
                // Returns whatever the DAO produces for the key pair and optional sqlText.
                // Failures are rethrown as LogonException.
                return dao.GetByPrimaryKey(clinicalpathid, pathscheduleid, sqlText);
            }
            catch (Exception error)
            {
                throw new LogonException(error.Message, error);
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
