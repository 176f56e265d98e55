/*
 * Business rules for CPPathdic records, where each call opens a connection picked by an optional
 * connection-string index and hands the work to a CPPathdicDAO built on that connection. Every
 * write goes through Common, so one transaction covers all the DAO calls it makes, whether for a
 * single entity or a whole list. Reads open and close their own connection with no transaction.
 * Overloads without an index pass null for it. Any failure comes back as a LogonException that
 * carries the original message and exception.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

using SystemFramework.NewCommon;

using EntityData.His;
using EntityData.His.ClinicalPathway;
using EntityDAO.His;
using EntityDAO.His.ClinicalPathway;
using IBusinessRules.His;
using IBusinessRules.His.ClinicalPathway;

namespace BusinessRules.His.ClinicalPathway
{
    public  class CPPathdicRules : BusinessRulesBase,ICPPathdicRules
    {
        /// <summary>
        /// Opens the connection and begins the transaction before the try block. It then builds one
        /// DAO on that connection, runs func, and commits before returning func's result. Any
        /// exception from func or from the commit rolls the work back and is rethrown. The finally
        /// block closes the connection on both paths.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, CPPathdicDAO, int> func)
        {
            IDataAccess conn = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            conn.Open();

            SingleTransaction tran = new SingleTransaction(conn); //使用单数据库事务
            tran.Begin();

            try
            {
                CPPathdicDAO dao = new CPPathdicDAO(conn);
                var result = func(conn, dao);
                tran.Commit();
                return result;
            }
            catch (Exception ex)
            {
                tran.Rollback();
                // Callers never see the DAO's own exception type here, only a LogonException with
                // the original as its inner exception.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                conn.Close();
            }
        }

        public int Insert(CPPathdicData entity)
        {
            return this.Insert(entity, null);
        }
        /// <summary>
        /// Returns whatever dao.Insert returns. AcceptChange is reached only if the insert did not
        /// throw.
        /// </summary>
        public int Insert(CPPathdicData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (conn, dao) =>
            {
                var result = dao.Insert(entity);
                entity.AcceptChange();
                return result;
            });
        }

        public void Insert(EntityList<CPPathdicData> list)
        {
            this.Insert(list, null);
        }
        /// <summary>
        /// All inserts share one transaction, so if the third of five entities fails, the first two
        /// are rolled back too. An empty list makes no DAO call but still commits and calls
        /// AcceptChange. The constant 1 is discarded because the method is void.
        /// </summary>
        public void Insert(EntityList<CPPathdicData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (conn, dao) =>
            {
                foreach (var entity in list)
                {
                    dao.Insert(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }
        public int Update(CPPathdicData entity)
        {
            return this.Update(entity, null);
        }
        /// <summary>
        /// Same pattern as the single Insert: the DAO result is returned, and the entity is
        /// accepted only after a successful update.
        /// </summary>
        public int Update(CPPathdicData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (conn, dao) =>
            {
                var result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
        }
        public void Update(EntityList<CPPathdicData> list)
        {
            this.Update(list, null);
        }
        /// <summary>
        /// Updates every entity in the list inside one transaction, whatever its EditState, then
        /// calls AcceptChange once on the whole list.
        /// </summary>
        public void Update(EntityList<CPPathdicData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (conn, dao) =>
            {
                foreach (var entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }

        public int Delete(string dicid)
        {
            return this.Delete(dicid, null);
        }
        /// <summary>
        /// Only the key is sent to the DAO, and its return value is passed back through Common.
        /// </summary>
        public int Delete(string dicid, int? otherConnectionStringIndex)
        {

            return Common(otherConnectionStringIndex, (conn, dao) =>
            {
                return dao.Delete(dicid);
            });
        }
        /// <summary>
        /// Only entity.Dicid is used, so the entity's other fields have no effect on what gets
        /// deleted.
        /// </summary>
        public int Delete(CPPathdicData entity)
        {
            return this.Delete(entity.Dicid);
        }
        public int Delete(CPPathdicData entity, int? otherConnectionStringIndex)
        {
            return this.Delete(entity.Dicid, otherConnectionStringIndex);

        } 	

        public void Delete(EntityList<CPPathdicData> list)
        {
            this.Delete(list, null);
        }

        /// <summary>
        /// Deletes each entity by Dicid in one transaction. Unlike the list Insert and Update, this
        /// never calls AcceptChange on the list.
        /// </summary>
        public void Delete(EntityList<CPPathdicData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (conn, dao) =>
            {
                foreach (var entity in list)
                {
                    dao.Delete(entity.Dicid);
                }
                return 1;
            });
        }
        public void Save(CPPathdicData entity)
        {
            this.Save(entity,null);
        }
        /// <summary>
        /// Picks a single DAO operation from EditState, and the DAO's return value is not used.
        /// </summary>
        public void Save(CPPathdicData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (conn, dao) =>
            {
                switch (entity.EditState)
                {
                    // UnChanged, and any state not listed, returns early. No DAO call is made and
                    // AcceptChange is skipped.
                    case EntityState.UnChanged:  //未改变
                    default:
                        return 1;
                    case EntityState.Modified:  //修改
                        dao.Update(entity);
                        break;
                    case EntityState.Added:  //添加
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:  //删除
                        dao.Delete(entity.Dicid);
                        break;
                }
                // Reached only for Modified, Added or Deleted, after that DAO call has succeeded.
                entity.AcceptChange();
                return 1;
            });
        }
        public void Save(EntityList<CPPathdicData> list)
        {
            this.Save(list, null);

        }
        /// <summary>
        /// Entities in DeleteList are deleted first, then each entity still in the list is handled
        /// by its EditState. All of this runs in one transaction, so a failure at any step undoes
        /// every earlier step.
        /// </summary>
        public void Save(EntityList<CPPathdicData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (conn, dao) =>
            {
                //执行删除
                if (list.DeleteList != null)
                    foreach (CPPathdicData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Dicid);
                    }

                //执行其它操作
                foreach (CPPathdicData entity in list)
                {

                    // There is no default case, so an entity whose state is not listed is skipped
                    // without error. Entities still in the list with state Deleted are deleted
                    // here as well as those in DeleteList.
                    switch (entity.EditState)
                    {
                        case EntityState.UnChanged:  //未改变
                            break;
                        case EntityState.Modified:  //修改
                            dao.Update(entity);
                            break;
                        case EntityState.Added:  //添加
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:  //删除
                            dao.Delete(entity.Dicid);
                            break;
                    }
                }
                // Called once for the whole list, and only after every delete, update and insert
                // has succeeded.
                list.AcceptChange();
                return 1;
            });
        }
        public EntityList<CPPathdicData> GetAll()
        {
            return this.GetAll(null, null,null);
        }

        public EntityList<CPPathdicData> GetAll(int? otherConnectionStringIndex)
        {
            return this.GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// The flag decides which slot context fills. For example, GetAll(true, "x") calls
        /// GetAll("x", null, null) and treats "x" as orderBy, while GetAll(false, "x") calls
        /// GetAll(null, "x", null) and treats it as sqlText.
        /// </summary>
        public EntityList<CPPathdicData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
                return this.GetAll(context, null,null);
            else
                return this.GetAll(null, context,null);
        }

        public EntityList<CPPathdicData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return this.GetAll(context, null,otherConnectionStringIndex);
            else
                return this.GetAll(null, context, otherConnectionStringIndex);
        }

        public EntityList<CPPathdicData> GetAll(string orderBy, string sqlText)
        {
             return this.GetAll(orderBy,sqlText,null);
        }


        /// <summary>
        /// The read runs without a transaction. The finally block closes the connection after the
        /// DAO's result has been evaluated for return, and any error is wrapped in a LogonException
        /// just as on the write path.
        /// </summary>
        public EntityList<CPPathdicData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess conn = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            conn.Open();
            try
            {
                CPPathdicDAO dao = new CPPathdicDAO(conn);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                conn.Close();
            }
        }

        public EntityList<CPPathdicData> Get(string whereClause)
        {
            return this.Get(whereClause, null, null, null);
        }


        public EntityList<CPPathdicData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return this.Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Same flag rule as GetAll: context becomes orderBy when isOrderBy is true, otherwise
        /// sqlText. whereClause is passed through unchanged in both cases.
        /// </summary>
        public EntityList<CPPathdicData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
                return this.Get(whereClause, context, null,null);
            else
                return this.Get(whereClause, null, context, null);
        }


        public EntityList<CPPathdicData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return this.Get(whereClause, context, null,otherConnectionStringIndex);
            else
                return this.Get(whereClause, null, context, otherConnectionStringIndex);
        }
        public EntityList<CPPathdicData> Get(string whereClause, string orderBy, string sqlText)
        {
            return this.Get(whereClause, orderBy, sqlText, null);
        }


        /// <summary>
        /// Passes whereClause, orderBy and sqlText straight to dao.Get, so their content and format
        /// are whatever the DAO accepts. The connection is closed in finally.
        /// </summary>
        public EntityList<CPPathdicData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess conn = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            conn.Open();
            try
            {
                CPPathdicDAO dao = new CPPathdicDAO(conn);
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Delegates with null sqlText and a null connection index.
        /// </summary>
        public CPPathdicData GetByPrimaryKey(string dicid)
        {
            return this.GetByPrimaryKey(dicid, null, null);
        }

        public CPPathdicData GetByPrimaryKey(string dicid, int? otherConnectionStringIndex)
        {
            return this.GetByPrimaryKey(dicid, null, otherConnectionStringIndex);
        }

        public CPPathdicData GetByPrimaryKey(string dicid, string sqlText)
        {
            return this.GetByPrimaryKey(dicid,sqlText,null);
        }

        /// <summary>
        /// Opens a connection just for this lookup and returns whatever dao.GetByPrimaryKey returns
        /// for dicid. The connection is closed in finally, and errors are wrapped in a
        /// LogonException.
        /// </summary>
        public CPPathdicData GetByPrimaryKey(string dicid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess conn = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            conn.Open();
            try
            {
                CPPathdicDAO dao = new CPPathdicDAO(conn);
                return dao.GetByPrimaryKey(dicid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                conn.Close();
            }
        }



    }
}
