using System;
using System.Collections;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.Common;
using EntityDAO.His.Common;
using IBusinessRules.His.Common;

namespace BusinessRules.His.Common
{
	/// <summary>
	/// Business Rule for HISRequisition.
	/// </summary>
	public class HISRequisitionRules : BusinessRulesBase, IHISRequisitionRules
	{
            #region Private Method

            /// <summary>
            /// Every write in this class goes through here, so one call to func is one transaction:
            /// if func throws at any point, nothing it already wrote through dao is kept.
            /// </summary>
            private int Common(int? otherConnectionStringIndex, Func<IDataAccess, HISRequisitionDAO, int> func)
            {
                // A null index picks the default connection; the same index is used by the read
                // methods, so a caller can read and write against the same database.
                IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
                data.Open();
                // The transaction is bound to this data access object, and the DAO below is built
                // on the same object, which is what puts its commands inside the transaction.
                SingleTransaction trans = new SingleTransaction(data);
                trans.Begin();

                try
                {
                    HISRequisitionDAO dao = new HISRequisitionDAO(data);
                    // The lambda's return value is passed back as is; batch callers return a
                    // constant 1, so only the single-entity methods give a real row count.
                    int count = func(data, dao);
                    // Commit happens only after func returns normally; any exception skips it and
                    // reaches the rollback below.
                    trans.Commit();

                    return count;
                }
                catch (Exception ex)
                {
                    // Rollback runs before the connection is closed in finally; closing first
                    // would leave nothing to roll back on.
                    trans.Rollback();
                    // Every failure, whatever its type, reaches the caller as a LogonException
                    // with the original exception kept as the inner exception.
                    throw new LogonException(ex.Message, ex);
                }
                finally
                {
                    // The connection is closed on both the commit and the failure paths.
                    data.Close();
                }
            }

            #endregion

            #region IHISRequisitionRules members
        #region   Insert
            /// <summary>
            /// Insert an instance of EntityData.HISRequisitionData into table HISRequisition.
            /// </summary>
            /// <param name="entity">An instance of EntityData.HISRequisitionData, it's insert to table HISRequisition</param>
            public int Insert(HISRequisitionData entity)
            {
                return Insert(entity, null);
            }

            /// <summary>
            /// Insert an instance of EntityData.HISRequisitionData into table HISRequisition.
            /// </summary>
            /// <param name="entity">An instance of EntityData.HISRequisitionData, it's insert to table HISRequisition</param>
            /// <param name="otherConnectionStringIndex">choose the connectionString</param>
            public int Insert(HISRequisitionData entity, int? otherConnectionStringIndex)
            {
                return Common(otherConnectionStringIndex, (data, dao) =>
                {
                    int count = dao.Insert(entity);
                    // AcceptChange runs only after the DAO call has returned without throwing. If
                    // the later commit fails, the entity has still been marked as accepted
                    // although nothing was saved.
                    entity.AcceptChange();
                    return count;
                });
            }

            /// <summary>
            /// batch insert a list of HISRequisitionData entity into the table HISRequisition.
            /// </summary>
            /// <param name="list">an EntityList with object of HISRequisitionData</param>
            public void Insert(EntityList<HISRequisitionData> list)
            {
                Insert(list, null);
            }

            /// <summary>
            /// batch insert a list of HISRequisitionData entity into the table HISRequisition.
            /// </summary>
            /// <param name="list">an EntityList with object of HISRequisitionData</param>
            /// <param name="otherConnectionStringIndex">choose the connectionString</param>
            public void Insert(EntityList<HISRequisitionData> list, int? otherConnectionStringIndex)
            {
                 Common(otherConnectionStringIndex, (data, dao) =>
                {
                    // All rows share one transaction, so one failed insert undoes the whole batch.
                    // An empty list commits with no writes.
                    foreach (HISRequisitionData entity in list)
                    {
                        dao.Insert(entity);
                    }
                    // The list is accepted as a whole, once, after the last insert, not entity by
                    // entity.
                    list.AcceptChange();
                    // The constant 1 tells nothing about how many rows were written; the public
                    // batch methods return void anyway.
                    return 1;
                });
            }
        #endregion

        #region   Update

            /// <summary>
            /// Update an instance of EntityData.HISRequisitionData to table HISRequisition.
            /// </summary>
            /// <param name="entity">An instance of EntityData.HISRequisitionData, it's update to table HISRequisition</param>
            public int Update(HISRequisitionData entity)
            {
                return Update(entity, null);
            }

            /// <summary>
            /// Update an instance of EntityData.HISRequisitionData to table HISRequisition.
            /// </summary>
            /// <param name="entity">An instance of EntityData.HISRequisitionData, it's update to table HISRequisition</param>
            /// <param name="otherConnectionStringIndex">choose the connectionString</param>
            public int Update(HISRequisitionData entity, int? otherConnectionStringIndex)
            {
                return Common(otherConnectionStringIndex, (data, dao) =>
                {
                    int count = dao.Update(entity);
                    // Same ordering as Insert: the entity is accepted only after the DAO update
                    // has succeeded.
                    entity.AcceptChange();
                    return count;
                });
            }

            /// <summary>
            /// batch update a list of HISRequisitionData entity to the table HISRequisition.
            /// </summary>
            /// <param name="list">an EntityList with object of HISRequisitionData</param>
            public void Update(EntityList<HISRequisitionData> list)
            {
                Update(list, null);
            }

            /// <summary>
            /// batch update a list of HISRequisitionData entity to the table HISRequisition.
            /// </summary>
            /// <param name="list">an EntityList with object of HISRequisitionData</param>
            /// <param name="otherConnectionStringIndex">choose the connectionString</param>
            public void Update(EntityList<HISRequisitionData> list, int? otherConnectionStringIndex)
            {
                 Common(otherConnectionStringIndex, (data, dao) =>
                {
                    foreach (HISRequisitionData entity in list)
                    {
                        dao.Update(entity);
                    }
                    // One AcceptChange for the whole list, after every update has gone through.
                    list.AcceptChange();
                    return 1;
                });
            }
        #endregion

        #region   Delete
            /// <summary>
            /// Delete an instance of EntityData.HISRequisitionData from table HISRequisition.
            /// </summary>
            public int Delete(string id)
            {
                return Delete(id, null);
            }

            /// <summary>
            /// Delete an instance of EntityData.HISRequisitionData from table HISRequisition.
            /// </summary>
            /// <param name="otherConnectionStringIndex">choose the connectionString</param>
            public int Delete(string id, int? otherConnectionStringIndex)
            {
                // The DAO delete count is returned directly; a missing id shows as a count, not as
                // an exception thrown here.
                return Common(otherConnectionStringIndex, (data, dao) => dao.Delete(id));
            }

            /// <summary>
            /// Delete an instance of EntityData.HISRequisitionData from table HISRequisition.
            /// </summary>
            /// <param name="entity">it must be a instance of EntityData.HISRequisitionData</param>
            public int Delete(HISRequisitionData entity)
            {
                // This reads entity.Id, so a null entity throws a NullReferenceException before
                // any connection is opened.
                return Delete(entity.Id);
            }

            /// <summary>
            /// Delete an instance of EntityData.HISRequisitionData from table HISRequisition.
            /// </summary>
            /// <param name="entity">it must be a instance of EntityData.HISRequisitionData</param>
            /// <param name="otherConnectionStringIndex">choose the connectionString</param>
            public int Delete(HISRequisitionData entity, int? otherConnectionStringIndex)
            {
                int result = Delete(entity.Id, otherConnectionStringIndex);

                return result;
            }

            /// <summary>
            /// batch delete a list of the HISRequisitionData entity from the table HISRequisition.
            /// </summary>
            /// <param name="list">an EntityList with object of HISRequisitionData</param>
            public void Delete(EntityList<HISRequisitionData> list)
            {
                Delete(list, null);
            }

            /// <summary>
            /// batch delete a list of the HISRequisitionData entity from the table HISRequisition.
            /// </summary>
            /// <param name="list">an EntityList with object of HISRequisitionData</param>
            /// <param name="otherConnectionStringIndex">choose the connectionString</param>
            public void Delete(EntityList<HISRequisitionData> list, int? otherConnectionStringIndex)
            {
                 Common(otherConnectionStringIndex, (data, dao) =>
                {
                    foreach (HISRequisitionData entity in list)
                    {
                        // Only Id is used for each row, and the list is not accepted afterwards,
                        // unlike the insert and update batches.
                        dao.Delete(entity.Id);
                    }
                    return 1;
                });
            }
        #endregion

        #region   Save
            /// <summary>
            /// delete the respective row for the passed in argument if the argument
            /// is deleted, update it if the argument is modified and insert it
            /// if is new
            /// </summary>
            /// <param name="entity">an object of HISRequisitionData</param>
             public void Save(HISRequisitionData entity)
            {
                Save(entity, null);
            }

            /// <summary>
            /// delete the respective row for the passed in argument if the argument
            /// is deleted, update it if the argument is modified and insert it
            /// if is new
            /// </summary>
            /// <param name="entity">an object of HISRequisitionData</param>
             /// <param name="otherConnectionStringIndex">choose the connectionString</param>
             public void Save(HISRequisitionData entity, int? otherConnectionStringIndex)
            {
                Common(otherConnectionStringIndex, (data, dao) =>
                {
                    // The entity's edit state alone chooses insert, update or delete, so the
                    // caller must set EditState before saving.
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
                                dao.Delete(entity.Id);
                                break;
                            }
                        default:
                            {
                                // Any other state returns before AcceptChange, so the entity is
                                // left as it is and an empty transaction is committed.
                                return 1;
                            }
                    }

                    // After a successful write the entity is reset, so saving it again without
                    // changes falls into the default case and writes nothing.
                    entity.AcceptChange();
                    return 1;
                });
            }

            /// <summary>
            /// delete the respective rows for the passed in argument if the item
            /// is deleted, update if it if the item is modified and insert it if
            /// the item is new
            /// </summary>
            /// <param name="list">an EntityList with object of HISRequisitionData</param>
             public void Save(EntityList<HISRequisitionData> list) 
            {
                Save(list, null);
            }

            /// <summary>
            /// delete the respective rows for the passed in argument if the item
            /// is deleted, update if it if the item is modified and insert it if
            /// the item is new
            /// </summary>
            /// <param name="list">an EntityList with object of HISRequisitionData</param>   
             /// <param name="otherConnectionStringIndex">choose the connectionString</param>
             public void Save(EntityList<HISRequisitionData> list, int? otherConnectionStringIndex)
            {
                 
                 Common(otherConnectionStringIndex, (data, dao) =>
                {
                    foreach (HISRequisitionData entity in list)
                    {
                        // Every entity in the list is routed by its own state; entities in any
                        // other state are skipped without error.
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
                                    dao.Delete(entity.Id);
                                    break;
                                }
                            default:
                                {
                                    break;
                                }
                        }
                    }

                    // DeleteList is null-checked and then handled after the main loop, in the same
                    // transaction, so the inserts, updates and deletes commit or roll back
                    // together.
                    if (list.DeleteList != null)
                    {
                        foreach (HISRequisitionData entity in list.DeleteList)
                        {
                            // These deletes also use only Id. An entity that appears both in the
                            // list in the Deleted state and in DeleteList is deleted twice.
                            dao.Delete(entity.Id);
                        }
                    }

                    // The list is accepted only after both loops have finished, so a failure
                    // partway through leaves its change tracking as it was.
                    list.AcceptChange();
                    return 1;
                });
            }
        #endregion

        #region   GetAll
            /// <summary>
            /// get all HISRequisitionData with a ArrayList.
            /// </summary>
            /// <returns>an EntityList with object of HISRequisitionData</returns>
            public EntityList<HISRequisitionData> GetAll()
            {
                return GetAll(null, null, null);
            }

            /// <summary>
            /// get all HISRequisitionData with a ArrayList.
            /// </summary>
            /// <returns>an EntityList with object of HISRequisitionData</returns>
            public EntityList<HISRequisitionData> GetAll(int? otherConnectionStringIndex)
            {
                return GetAll(null, null, otherConnectionStringIndex);
            }

            /// <summary>
            /// get all HISRequisitionData with a whereClause.
            /// </summary>
            /// <param name="isOrderBy">if true, it's sqlOrderBy:if false,it's sqlfilter</param>
            /// <param name="context">if isOrderBy is true ,the value is orderBystr else the value is filterStr</param>
            /// <returns>an EntityList with object of HISRequisitionData</returns>
            public EntityList<HISRequisitionData> GetAll(bool isOrderBy, string context)
            {
                // Exactly one of the orderBy and sqlText arguments gets context; the other is
                // passed as null.
                return isOrderBy ? GetAll(context, null, null) : GetAll(null, context, null);
            }

            /// <summary>
            /// get all HISRequisitionData with a whereClause.
            /// </summary>
            /// <param name="isOrderBy">if true, it's sqlOrderBy:if false,it's sqlfilter</param>
            /// <param name="context">if isOrderBy is true ,the value is orderBystr else the value is filterStr</param>
             /// <param name="otherConnectionStringIndex">choose the connectionString</param>
            /// <returns>an EntityList with object of HISRequisitionData</returns>
            public EntityList<HISRequisitionData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
            {
                return isOrderBy ? GetAll(context, null, otherConnectionStringIndex) : GetAll(null, context, otherConnectionStringIndex);
            }

            /// <summary>
            /// GetAll
            /// </summary>
            /// <param name="orderBy">order by clause</param>
            /// <param name="sqlText">sql query string</param>
            /// <returns>an EntityList with object of HISRequisitionData</returns>
            public EntityList<HISRequisitionData> GetAll(string orderBy, string sqlText)
            {
                return GetAll(orderBy, sqlText, null);
            }

            /// <summary>
            /// GetAll
            /// </summary>
            /// <param name="orderBy">order by clause</param>
            /// <param name="sqlText">sql query string</param>
             /// <param name="otherConnectionStringIndex">choose the connectionString</param>
            /// <returns>an EntityList with object of HISRequisitionData</returns>
            public EntityList<HISRequisitionData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
            {
                // Reads open no transaction; each call opens its own connection and closes it in
                // finally.
                IDataAccess data =  base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
                data.Open();
                try
                {
                    HISRequisitionDAO dao = new HISRequisitionDAO(data);
                    // The list is built before finally closes the connection, so the caller
                    // receives data that no longer depends on the open connection.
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
        #endregion

        #region   Get
            /// <summary>
            /// get all HISRequisitionData with a whereClause.
            /// </summary>
            /// <returns>an EntityList with object of HISRequisitionData </returns>
            public EntityList<HISRequisitionData> Get(string whereClause)
            {
                return Get(whereClause, null, null, null);
            }

            /// <summary>
            /// get all HISRequisitionData with a whereClause.
            /// </summary>
            /// <returns>an EntityList with object of HISRequisitionData </returns>
             public EntityList<HISRequisitionData> Get(string whereClause, int? otherConnectionStringIndex)
            {
                return Get(whereClause, null, null, otherConnectionStringIndex);
            }

            /// <summary>
            /// get all HISRequisitionData with a whereClause.
            /// </summary>
            /// <param name="isOrderBy">if true, it's sqlOrderBy:if false,it's sqlfilter</param>
            /// <param name="context">if isOrderBy is true ,the value is orderBystr else the value is filterStr</param>
            /// <returns>an EntityList with object of HISRequisitionData</returns>
            public EntityList<HISRequisitionData> Get(string whereClause, bool isOrderBy, string context)
            {
                // whereClause is always passed on; isOrderBy only decides whether context goes to
                // orderBy or to sqlText.
                return isOrderBy ? Get(whereClause, context, null, null) : Get(whereClause, null, context, null);
            }

            /// <summary>
            /// get all HISRequisitionData with a whereClause.
            /// </summary>
            /// <param name="isOrderBy">if true, it's sqlOrderBy:if false,it's sqlfilter</param>
            /// <param name="context">if isOrderBy is true ,the value is orderBystr else the value is filterStr</param>
             /// <param name="otherConnectionStringIndex">choose the connectionString</param>
            /// <returns>an EntityList with object of HISRequisitionData</returns>
            public EntityList<HISRequisitionData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
            {
                return isOrderBy ? Get(whereClause, context, null, otherConnectionStringIndex) : Get(whereClause, null, context, otherConnectionStringIndex);
            }

            /// <summary>
            /// get all HISRequisitionData with a whereClause.
            /// </summary>
            /// <param name="whereClause">if orderBy==null,whereClause need a value,it will no use whereClause</param>
            /// <param name="orderBy">if whereClause==null.need not use it </param>
            /// <param name="sqlText">if whereClause==null.
            /// if whereClause!=null,and sqlText==null.the sql is like that
            /// [string sqlText="SELECT * FROM Test ";]
            /// Attation:
            /// No WHERE Condition
            /// </param>
            /// <returns>an EntityList with object of HISRequisitionData</returns>
            public EntityList<HISRequisitionData> Get(string whereClause, string orderBy, string sqlText)
            {
                return Get(whereClause, orderBy, sqlText, null);
            }

            /// <summary>
            /// get all HISRequisitionData with a whereClause.
            /// </summary>
            /// <param name="whereClause">if orderBy==null,whereClause need a value,it will no use whereClause</param>
            /// <param name="orderBy">if whereClause==null.need not use it </param>
            /// <param name="sqlText">if whereClause==null.
            /// if whereClause!=null,and sqlText==null.the sql is like that
            /// [string sqlText="SELECT * FROM Test ";]
            /// Attation:
            /// No WHERE Condition
            /// </param>
             /// <param name="otherConnectionStringIndex">choose the connectionString</param>
            /// <returns>an EntityList with object of HISRequisitionData</returns>
            public EntityList<HISRequisitionData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
            {
                IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
                data.Open();

                try
                {
                    HISRequisitionDAO dao = new HISRequisitionDAO(data);
                    // How whereClause, orderBy and sqlText combine is decided by the DAO; this
                    // method only passes them through on an open connection.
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
        #endregion

        #region GetByPrimaryKey
            /// <summary>
            /// Get the respective row into a HISRequisitionData, if didn't find , throw a exception
            /// </summary>
            /// <returns>A instance of HISRequisitionData</returns>
            public HISRequisitionData GetByPrimaryKey(string id)
            {
                return GetByPrimaryKey(id, null, null);
            }

            /// <summary>
            /// Get the respective row into a HISRequisitionData, if didn't find , throw a exception
            /// </summary>
             /// <param name="otherConnectionStringIndex">choose the connectionString</param>
             /// <returns>A instance of HISRequisitionData</returns>
            public HISRequisitionData GetByPrimaryKey(string id, int? otherConnectionStringIndex)
            {
                return GetByPrimaryKey(id, null, otherConnectionStringIndex);
            }

            /// <summary>
            /// Get the respective row into a HISRequisitionData, if didn't find , throw a exception
            /// </summary>
            /// <param name="sqlText">if sqlText != null, GetByPrimaryKey will run it.
            /// else string sqlText = "SELECT * FROM Test WHERE id = " + id;
            /// </param>
            /// <returns>A instance of HISRequisitionData</returns>
            public HISRequisitionData GetByPrimaryKey(string id, string sqlText)
            {
                return GetByPrimaryKey(id, sqlText, null);
            }

            /// <summary>
            /// Get the respective row into a HISRequisitionData, if didn't find , throw a exception
            /// </summary>
            /// <param name="sqlText">if sqlText != null, GetByPrimaryKey will run it.
            /// else string sqlText = "SELECT * FROM Test WHERE id = " + id;
            /// </param>
             /// <param name="otherConnectionStringIndex">choose the connectionString</param>
            /// <returns>A instance of HISRequisitionData</returns>
            public HISRequisitionData GetByPrimaryKey(string id, string sqlText, int? otherConnectionStringIndex)
            {
                IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
                data.Open();

                try
                {
                    HISRequisitionDAO dao = new HISRequisitionDAO(data);
                    // A non-null sqlText is handed to the DAO together with id; the DAO decides
                    // how they are used.
                    return dao.GetByPrimaryKey(id, sqlText);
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
            /// <summary>
            /// 获取检验信息
            /// </summary>
            public DataSet GetById(string Inpatientid)
            {
                // Always uses the default connection; unlike the methods above, there is no
                // overload that takes a connection index.
                IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
                data.Open();

                try
                {
                    HISRequisitionDAO dao = new HISRequisitionDAO(data);
                    // Returns a raw DataSet rather than entities, so its columns are shaped by the
                    // DAO query.
                    return dao.GetById(Inpatientid);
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
            /// Looks up test information by test id. Like GetById, it reads only from the default
            /// connection and wraps any failure in a LogonException.
            /// </summary>
            public DataSet GetBytestId(string testid)
            {
                IDataAccess data = base.GetDataAccessByConnectionStringIndex(null);
                data.Open();

                try
                {
                    HISRequisitionDAO dao = new HISRequisitionDAO(data);
                    return dao.GetBytestId(testid);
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
    }
}
