/*
 * Business-layer reads and writes for CPPathformdoctorData records. Every write goes through
 * Common, which opens the data access for the chosen connection index, begins a single
 * transaction, runs the supplied DAO work, then commits or rolls back and closes the connection.
 * Reads open a connection without a transaction, delegate to the DAO and close it in finally. Each
 * overload that omits otherConnectionStringIndex reaches its indexed twin with null. All
 * exceptions are rethrown as LogonException with the original kept as the inner exception. Deletes
 * inside Save also remove rows through CPDoctorcorrespondenceDAO.DeleteDoctor in the same
 * transaction.
 */
namespace BusinessRules.His.ClinicalPathway
{
    using EntityData.His.ClinicalPathway;
    using EntityDAO.His.ClinicalPathway;
    using IBusinessRules.His.ClinicalPathway;
    using Sylatro.ExceptionManagement;
    using SystemFramework.NewCommon;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public class CPPathformdoctorRules : BusinessRulesBase, ICPPathformdoctorRules
    {
        /// <summary>
        /// Runs one unit of write work. It gets the data access for otherConnectionStringIndex,
        /// opens it, begins a SingleTransaction on it, and builds a CPPathformdoctorDAO on that
        /// same data access before calling func. The int from func is returned only after Commit
        /// succeeds. Any exception triggers Rollback and is rethrown as LogonException, and the
        /// finally block closes the data access on both paths.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<Sylatro.Data.IDataAccess, CPPathformdoctorDAO, int> func)
        {
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            Sylatro.Data.SingleTransaction transaction = new Sylatro.Data.SingleTransaction(data);
            transaction.Begin();
            try
            {
                CPPathformdoctorDAO dao = new CPPathformdoctorDAO(data);
                // data is passed alongside dao so the work can build other DAOs on the same open
                // connection and transaction, as Save does with CPDoctorcorrespondenceDAO.
                int result = func(data, dao);
                transaction.Commit();
                return result;
            }
            catch (Exception exception)
            {
                transaction.Rollback();
                // Callers see LogonException for every failure here, including database errors;
                // the original exception is kept as InnerException.
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                data.Close();
            }
        }

        #region int Insert(...)
        public int Insert(CPPathformdoctorData entity)
        {
            return this.Insert(entity, null);
        }

        public int Insert(CPPathformdoctorData entity, int? otherConnectionStringIndex)
        {
            // Returns the DAO's insert result; AcceptChange runs inside the work, before Commit.
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Insert(entity);
                entity.AcceptChange();
                return result;
            });
        }

        /// <summary>
        /// 把List集合中的实体插入到数据库
        /// </summary>
        public void Insert(EntityList<CPPathformdoctorData> list)
        {
           this.Insert(list, null);
        }

        /// <summary>
        /// All entities are inserted under one transaction, so an exception on any of them rolls
        /// back the ones already inserted and list.AcceptChange is not reached.
        /// </summary>
        public void Insert(EntityList<CPPathformdoctorData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CPPathformdoctorData entity in list)
                {
                    dao.Insert(entity);
                }
                list.AcceptChange();
                // Common needs an int; this constant is discarded because the method returns void,
                // and the per-row results from dao.Insert are not kept.
                return 1;
            });
        }
        #endregion

        #region int Update(...)
        /// <summary>
        /// 把entity实体更新到数据库
        /// </summary>
        public int Update(CPPathformdoctorData entity)
        {
           return this.Update(entity, null);
        }

        public int Update(CPPathformdoctorData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
        }

        /// <summary>
        /// 把List集合中的实体更新到数据库
        /// </summary>
        public void Update(EntityList<CPPathformdoctorData> list)
        {
            this.Update(list, null);
        }

        /// <summary>
        /// Follows the same pattern as the list Insert: one transaction covers every entity, and
        /// AcceptChange runs on the list only after all updates have run.
        /// </summary>
        public void Update(EntityList<CPPathformdoctorData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CPPathformdoctorData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region int Delete(...)
        /// <summary>
        /// 删除指定pathformdoctorid主键的记录
        /// </summary>
        public int Delete(string pathformdoctorid)
        {
            return this.Delete(pathformdoctorid, null);
        }

        /// <summary>
        /// Deletes only through CPPathformdoctorDAO; unlike the Deleted branch of Save, no
        /// CPDoctorcorrespondenceDAO rows are removed here. The DAO's result is returned as is.
        /// </summary>
        public int Delete(string pathformdoctorid, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                return dao.Delete(pathformdoctorid);
            });
        }

        /// <summary>
        /// 删除指定实体的记录
        /// </summary>
        public int Delete(CPPathformdoctorData entity)
        {
            // Reads Pathformdoctorid from entity, so a null entity throws NullReferenceException
            // before any connection is opened; uses the default connection.
            return this.Delete(entity.Pathformdoctorid);
        }

        public int Delete(CPPathformdoctorData entity, int? otherConnectionStringIndex)
        {
            int result = this.Delete(entity.Pathformdoctorid, otherConnectionStringIndex);
            return result;
        }

        /// <summary>
        /// 删除指定实体集合的记录
        /// </summary>
        public void Delete(EntityList<CPPathformdoctorData> list)
        {
            this.Delete(list, null);
        }

        /// <summary>
        /// Each entity is deleted by its key in one transaction; the list's change state is not
        /// accepted afterwards, unlike the Insert and Update list variants.
        /// </summary>
        public void Delete(EntityList<CPPathformdoctorData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (CPPathformdoctorData entity in list)
                {
                    dao.Delete(entity.Pathformdoctorid);
                }
                return 1;
            });
        }
        #endregion

        #region Save(...)
        /// <summary>
        /// 保存实体
        /// </summary>
        public void Save(CPPathformdoctorData entity)
        {
           this.Save(entity, null);
        }

        public void Save(CPPathformdoctorData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Only Modified, Added and Deleted reach the database. Any other state returns 1
                // at once, so Common commits an empty transaction and the entity's state is left
                // as it was.
                switch(entity.EditState)
                {
                   case EntityState.Modified: 
                   dao.Update(entity);
                   break;
                   case EntityState.Added:
                   dao.Insert(entity);
                   break;
                   // The correspondence rows for this id are deleted before the record itself.
                   // Both run on the connection and transaction Common opened, so a failure in
                   // either undoes both.
                   case EntityState.Deleted:
                   //删除医师对照表的数据
                   CPDoctorcorrespondenceDAO doctorcorrespondenceDAO = new CPDoctorcorrespondenceDAO(data);
                   doctorcorrespondenceDAO.DeleteDoctor(entity.Pathformdoctorid);
                   dao.Delete(entity.Pathformdoctorid);
                   break;
                   default:
                   return 1;
                }
                entity.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 保存实体
        /// </summary>
        public void Save(EntityList<CPPathformdoctorData> list)
        {
           this.Save(list, null);
        }

        /// <summary>
        /// Deletes everything in DeleteList first, then walks the list itself and applies Update,
        /// Insert or Delete by each entity's EditState, all in one transaction. Example: with A in
        /// DeleteList, B (Added) and C (Modified) in the list, it runs DeleteDoctor(A), Delete(A),
        /// Insert(B), Update(C), then list.AcceptChange.
        /// </summary>
        public void Save(EntityList<CPPathformdoctorData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                //删除实体，以实体集合的删除标记为准
                if (list.DeleteList != null)
                {
                    foreach (CPPathformdoctorData entity in list.DeleteList)
                    {
                        //删除医师对照表的数据
                        CPDoctorcorrespondenceDAO doctorcorrespondenceDAO = new CPDoctorcorrespondenceDAO(data);
                        doctorcorrespondenceDAO.DeleteDoctor(entity.Pathformdoctorid);
                        dao.Delete(entity.Pathformdoctorid);
                    }
                }

                //保存编辑、新增
                foreach (CPPathformdoctorData entity in list)
                {
                    // Entities whose state matches none of the three cases pass through without a
                    // database call.
                    switch(entity.EditState)
                    {
                       case EntityState.Modified: 
                       dao.Update(entity);
                       break;
                       case EntityState.Added:
                       dao.Insert(entity);
                       break;
                       case EntityState.Deleted:
                        //删除医师对照表的数据
                        CPDoctorcorrespondenceDAO doctorcorrespondenceDAO = new CPDoctorcorrespondenceDAO(data);
                        doctorcorrespondenceDAO.DeleteDoctor(entity.Pathformdoctorid);
                        dao.Delete(entity.Pathformdoctorid);
                        break;
                    }
                }
                // Runs only after every delete, insert and update above has returned, and before
                // Commit.
                list.AcceptChange();
                return 1;
            });
        }
        #endregion
        #region EntityList<CPPathformdoctorData> GetAll(...)
        /// <summary>
        /// 获取CPPathformdoctor数据表的所有记录
        /// </summary>
        public EntityList<CPPathformdoctorData> GetAll()
        {
            return GetAll(null, null);
        }

        public EntityList<CPPathformdoctorData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// isOrderBy decides where context goes: true passes it as orderBy, false as sqlText.
        /// Example: GetAll(true, "x") calls GetAll("x", null, null), while GetAll(false, "x") calls
        /// GetAll(null, "x", null).
        /// </summary>
        public EntityList<CPPathformdoctorData> GetAll(bool isOrderBy, string context)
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

        public EntityList<CPPathformdoctorData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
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

        public EntityList<CPPathformdoctorData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Reads open the data access without a transaction; the finally block closes it even when
        /// the DAO's result is returned from inside try.
        /// </summary>
        public EntityList<CPPathformdoctorData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CPPathformdoctorDAO dao = new CPPathformdoctorDAO(data);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region EntityList<CPPathformdoctorData> Get(...)
        /// <summary>
        /// 获取CPPathformdoctor数据表符合whereClause条件的记录，示例：whereClause="id=1 and column2=2 and column3=3"
        /// </summary>
        public EntityList<CPPathformdoctorData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        public EntityList<CPPathformdoctorData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Routes context the same way as GetAll(bool, string): it becomes orderBy when isOrderBy
        /// is true and sqlText otherwise, with whereClause passed through unchanged.
        /// </summary>
        public EntityList<CPPathformdoctorData> Get(string whereClause, bool isOrderBy, string context)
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

        public EntityList<CPPathformdoctorData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if(isOrderBy)
            {
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause, null, context, otherConnectionStringIndex);
            }
        }

        public EntityList<CPPathformdoctorData> Get(string whereClause, string orderBy, string sqlText)
        {       
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// whereClause, orderBy and sqlText go to the DAO unchanged; failures are rewrapped as
        /// LogonException, as on the write paths.
        /// </summary>
        public EntityList<CPPathformdoctorData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CPPathformdoctorDAO dao = new CPPathformdoctorDAO(data);
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region CPPathformdoctorData GetByPrimaryKey(...)
        /// <summary>
        /// 获取CPPathformdoctor数据表pathformdoctorid主键的记录数据
        /// </summary>
        public CPPathformdoctorData GetByPrimaryKey(string pathformdoctorid)
        {   
            return GetByPrimaryKey(pathformdoctorid, null, null);
        }

        public CPPathformdoctorData GetByPrimaryKey(string pathformdoctorid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(pathformdoctorid, null, otherConnectionStringIndex);
        }

        public CPPathformdoctorData GetByPrimaryKey(string pathformdoctorid, string sqlText)
        {
            return GetByPrimaryKey(pathformdoctorid, sqlText, null);
        }

        /// <summary>
        /// Fetches the row by key through the DAO on a connection opened and closed here; what
        /// comes back when no row matches is decided by dao.GetByPrimaryKey.
        /// </summary>
        public CPPathformdoctorData GetByPrimaryKey(string pathformdoctorid, string sqlText, int? otherConnectionStringIndex)
        {
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                CPPathformdoctorDAO dao = new CPPathformdoctorDAO(data);
                return dao.GetByPrimaryKey(pathformdoctorid, sqlText);
            }
            catch (Exception exception)
            {
                throw new LogonException(exception.Message, exception);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
    }
}
