/*
 * Business rules for NNursecontinueeducationData entities. Every write goes through the private
 * Common helper. Common gets a data access from the base class by an optional connection-string
 * index, opens it and begins a SingleTransaction. It then builds a DAO on that access and runs the
 * supplied delegate, committing and returning the delegate's int, or rolling back and rethrowing
 * as LogonException, and it closes the connection in finally. Overloads without an index pass
 * null. Insert paths assign a MaxSerialNo key and stamp Operatordate, and update paths stamp
 * Operatordate. Reads open a connection without a transaction.
 */
using System;
using System.Data;
using Sylatro.ExceptionManagement;
using Sylatro.Data;
using IBusinessRules.His.Nurse;
using EntityData.His.Nurse;
using EntityDAO.His.Nurse;
using EntityDAO.His.Common;
using SystemFramework.NewCommon;
namespace BusinessRules.His.Nurse
{
    /// <summary>
    /// N_CONTINUEEDUCATION RULES
    /// </summary>
    public class NNursecontinueeducationRules : BusinessRulesBase, INNursecontinueeducationRules
    {
        /// <summary>
        /// 公共调用，多数据库测试时，使用参数otherConnectionStringIndex
        /// </summary>
        /// <param name="otherConnectionStringIndex"></param>
        /// <param name="func"></param>
        /// <returns></returns>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, NNursecontinueeducationDAO, int> func)
        {
            // A null index leaves the choice of connection to the base class; the connection is
            // not cached, so each Common call opens a new one.
            IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try
            {
                NNursecontinueeducationDAO dao = new NNursecontinueeducationDAO(data);
                // The delegate gets both the data access and a DAO bound to it, so every statement
                // it issues runs in st; its return value reaches the caller only if Commit
                // succeeds.
                int response = func(data, dao);
                st.Commit();

                return response;
            }
            catch (Exception e)
            {
                // An exception thrown anywhere in the delegate, from the DAO or from key
                // generation, rolls back every statement of this call, so a list operation commits
                // all of its rows or none of them.
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        #region Insert Operation

        /// <summary>
        /// Insert方法调用
        /// </summary>
        /// <param name="entity"></param>		
        public int Insert(NNursecontinueeducationData entity)
        {
            return Insert(entity, null);
        }

        public int Insert(NNursecontinueeducationData entity, int? otherConnectionStringIndex)
        {
            // The delegate's result is the DAO insert count, which Common passes back after
            // commit.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                //插入操作的主键处理
                entity.Continueeducationid = new MaxSerialNo().GetMaxSerialNo("N_ALLOTMENTCONTROL").PadLeft(10, '0');//插入主键ID
                // Set just before the insert, so the stored value and the value on the entity are
                // the same.
                entity.Operatordate = DateTime.Now;
                int response = dao.Insert(entity);

                // Reached only after dao.Insert returned without throwing.
                entity.AcceptChange();
                return response;
            });
        }

        /// <summary>
        /// Insert Collection方法调用
        /// </summary>
        /// <param name="list"></param>		
        public void Insert(EntityList<NNursecontinueeducationData> list)
        {
            Insert(list, null);
        }
        /// <summary>
        /// 插入集合list
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex"></param>
        public void Insert(EntityList<NNursecontinueeducationData> list, int? otherConnectionStringIndex)
        {
            // All entities go into one transaction. The per-row DAO counts are discarded and 1 is
            // returned. An empty list still opens, commits and closes a connection.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (NNursecontinueeducationData entity in list)
                {
                    //插入操作的主键处理
                    entity.Continueeducationid = new MaxSerialNo().GetMaxSerialNo("N_ALLOTMENTCONTROL").PadLeft(10, '0');//插入主键ID
                    entity.Operatordate = DateTime.Now;
                    dao.Insert(entity);
                }

                // AcceptChange runs once on the whole list, and only after every insert in the
                // loop succeeded.
                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region Update Operation
        /// <summary>
        /// Update方法调用
        /// </summary>
        /// <param name="entity"></param>		
        public int Update(NNursecontinueeducationData entity)
        {
            return Update(entity, null);
        }

        public int Update(NNursecontinueeducationData entity, int? otherConnectionStringIndex)
        {
            // The key is left as it is; only Operatordate is refreshed before the DAO update.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                entity.Operatordate = DateTime.Now;
                int response = dao.Update(entity);

                entity.AcceptChange();
                return response;
            });

        }

        /// <summary>
        /// Update Collection方法调用
        /// </summary>
        /// <param name="list"></param>		
        public void Update(EntityList<NNursecontinueeducationData> list)
        {
            Update(list, null);
        }

        public void Update(EntityList<NNursecontinueeducationData> list, int? otherConnectionStringIndex)
        {
            // As with the list insert, one transaction covers every row and the result is a fixed
            // 1.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (NNursecontinueeducationData entity in list)
                {
                    entity.Operatordate = DateTime.Now;
                    dao.Update(entity);
                }

                list.AcceptChange();
                return 1;
            });
        }

        #endregion


        #region Delete Operation
        /// <summary>
        /// Delete方法调用
        /// </summary>
        /// <param name="continueeducationid"></param>
        public int Delete(string continueeducationid)
        {
            return Delete(continueeducationid, null);
        }

        public int Delete(string continueeducationid, int? otherConnectionStringIndex)
        {
            // Returns the DAO's count for this key.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                return dao.Delete(continueeducationid);
            });
        }

        /// <summary>
        /// Only Continueeducationid is read from the entity. A null entity throws
        /// NullReferenceException here, before any connection is opened.
        /// </summary>
        public int Delete(NNursecontinueeducationData entity)
        {
            return Delete(entity.Continueeducationid);
        }

        public int Delete(NNursecontinueeducationData entity, int? otherConnectionStringIndex)
        {
            int response = Delete(entity.Continueeducationid, otherConnectionStringIndex);

            return response;
        }

        /// <summary>
        /// Delete Collection方法调用
        /// </summary>
        /// <param name="list"></param>
        public void Delete(EntityList<NNursecontinueeducationData> list)
        {
            Delete(list, null);
        }

        public void Delete(EntityList<NNursecontinueeducationData> list, int? otherConnectionStringIndex)
        {
            // Unlike the insert and update lists, this path does not call AcceptChange on the
            // list.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (NNursecontinueeducationData entity in list)
                {
                    dao.Delete(entity.Continueeducationid);
                }

                return 1;
            }
            );
        }
        #endregion

        #region Save Or Delete Operation
        /// <summary>
        /// Save方法调用
        /// </summary>
        /// <param name="entity"></param>
        public void Save(NNursecontinueeducationData entity)
        {
            Save(entity, null);
        }

        public void Save(NNursecontinueeducationData entity, int? otherConnectionStringIndex)
        {
            // Save assigns no key and no Operatordate, so an Added entity is inserted with
            // whatever values it already holds.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                switch (entity.EditState)
                {
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Continueeducationid);
                        break;
                    // Any other state returns 1 without touching the DAO and without calling
                    // AcceptChange; the transaction is still committed with no statements in it.
                    default:
                        return 1;
                }

                entity.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// Save Collection方法调用
        /// </summary>
        /// <param name="list"></param>
        public void Save(EntityList<NNursecontinueeducationData> list)
        {
            Save(list, null);
        }

        public void Save(EntityList<NNursecontinueeducationData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (NNursecontinueeducationData entity in list)
                {
                    // This switch has no default, so entities in any other state are skipped
                    // rather than ending the loop.
                    switch (entity.EditState)
                    {
                        case EntityState.Added:
                            {
                                dao.Insert(entity);
                                break;
                            }
                        case EntityState.Modified:
                            {
                                dao.Update(entity);
                                break;
                            }
                        case EntityState.Deleted:
                            {
                                dao.Delete(entity.Continueeducationid);
                                break;
                            }
                    }
                }

                // DeleteList is handled after the main loop, and a null DeleteList is skipped.
                // Each entity in it is deleted by key whatever its EditState.
                if (list.DeleteList != null)
                {
                    foreach (NNursecontinueeducationData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Continueeducationid);
                    }
                }
                // Called only after both loops finished, so a failure in either one leaves the
                // list's change tracking untouched.
                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region Get dataset Operation

        /// <summary>
        /// The DataSet readers take no connection index and use no transaction. They rethrow a
        /// plain Exception rather than LogonException, so a caller that catches only LogonException
        /// will not catch their failures.
        /// </summary>
        public DataSet GetDataFill(string codeno)
        {

            // Called without an argument, so these readers always use the connection that the base
            // class chooses when no index is given.
            IDataAccess data = GetDataAccessByConnectionStringIndex();
            data.Open();

            try
            {
                NNursecontinueeducationDAO dao = new NNursecontinueeducationDAO(data);
                return dao.GetDataFill(codeno);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet GetData()
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex();
            data.Open();

            try
            {
                NNursecontinueeducationDAO dao = new NNursecontinueeducationDAO(data);
                return dao.GetData();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet GetID(string codeno)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex();
            data.Open();

            try
            {
                NNursecontinueeducationDAO dao = new NNursecontinueeducationDAO(data);
                return dao.GetID(codeno);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        public DataSet GetUserID(string userid)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex();
            data.Open();

            try
            {
                NNursecontinueeducationDAO dao = new NNursecontinueeducationDAO(data);
                return dao.GetUserID(userid);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        public DataSet GetFill(string SysID)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex();
            data.Open();

            try
            {
                NNursecontinueeducationDAO dao = new NNursecontinueeducationDAO(data);
                return dao.GetFill(SysID);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region Get Entity Collection Operation
        public EntityList<NNursecontinueeducationData> GetAll()
        {
            return GetAll(null, null);
        }
        public EntityList<NNursecontinueeducationData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// The flag decides which slot context fills. For example, GetAll(true, "X") becomes
        /// GetAll("X", null, null), with X as orderBy, while GetAll(false, "X") becomes
        /// GetAll(null, "X"), with X as sqlText.
        /// </summary>
        public EntityList<NNursecontinueeducationData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return GetAll(context, null, null);
            }

            return GetAll(null, context);
        }
        /// <summary>
        /// Same routing as the overload above, but the given connection index is carried through.
        /// </summary>
        public EntityList<NNursecontinueeducationData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return GetAll(context, null, otherConnectionStringIndex);
            }

            return GetAll(null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// Get a Entity Collection
        /// </summary>
        /// <param name="orderBy">order by clause</param>
        /// <param name="sqlText">sql text</param>
        /// <returns></returns>
        public EntityList<NNursecontinueeducationData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
        public EntityList<NNursecontinueeducationData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Reads here honour the connection index, unlike the DataSet readers, and wrap
            // failures in LogonException.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                NNursecontinueeducationDAO dao = new NNursecontinueeducationDAO(data);
                // The return is inside try, so the connection is closed before the caller gets the
                // list.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        public EntityList<NNursecontinueeducationData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }
        public EntityList<NNursecontinueeducationData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// The same flag routing as GetAll: true puts context in orderBy, false puts it in sqlText,
        /// and whereClause is passed through in both cases.
        /// </summary>
        public EntityList<NNursecontinueeducationData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null, null);
            }

            return Get(whereClause, null, context);
        }
        public EntityList<NNursecontinueeducationData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null, otherConnectionStringIndex);
            }

            return Get(whereClause, null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// Get a Entity Collection with a where clause
        /// </summary>
        /// <param name="whereClause">where clause</param>
        /// <param name="orderBy">order by clause</param>
        /// <param name="sqlText">sql text</param>
        /// <returns></returns>
        public EntityList<NNursecontinueeducationData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }
        public EntityList<NNursecontinueeducationData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                NNursecontinueeducationDAO dao = new NNursecontinueeducationDAO(data);
                // whereClause, orderBy and sqlText are handed to the DAO unchanged, and nulls are
                // passed as given.
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region Get Entity Operation

        /// <summary>
        /// Get a Entity with primary keys
        /// </summary>
        /// <param name="continueeducationid">primary key</param>
        /// <returns></returns>
        public NNursecontinueeducationData GetByPrimaryKey(string continueeducationid)
        {
            return GetByPrimaryKey(continueeducationid, null, null);
        }
        public NNursecontinueeducationData GetByPrimaryKey(string continueeducationid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(continueeducationid, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Get a Entity with primary keys
        /// </summary>
        /// <param name="continueeducationid">primary key</param>
        /// <param name="sqlText">sql text</param>
        /// <returns></returns>
        public NNursecontinueeducationData GetByPrimaryKey(string continueeducationid, string sqlText)
        {
            return GetByPrimaryKey(continueeducationid, sqlText, null);
        }
        public NNursecontinueeducationData GetByPrimaryKey(string continueeducationid, string sqlText, int? otherConnectionStringIndex)
        {
            // The shorter overloads reach this method with sqlText null, and with the index null
            // unless one was given.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                NNursecontinueeducationDAO dao = new NNursecontinueeducationDAO(data);
                return dao.GetByPrimaryKey(continueeducationid, sqlText);
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
    }
}
