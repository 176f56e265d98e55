/*
 * Carries tender-information entities between callers and TenderInformationDAO, either one at a
 * time or as an EntityList. Every write overload builds a lambda that receives a connection and a
 * DAO, then hands that lambda to Common. Common opens a connection chosen by the optional
 * connection-string index, runs the lambda inside one SingleTransaction, and then commits or rolls
 * back. Overloads without an index pass null to the same path. Insert and Update, and Save when it
 * writes, call AcceptChange after their DAO calls and before the commit. The read methods open a
 * connection without a transaction, and all failures surface as a LogonException that wraps the
 * original.
 */
using System;
using Sylatro.Data;
using System.Data;
using SystemFramework.NewCommon;
using Sylatro.ExceptionManagement;
using BusinessRules;
using EntityDAO.His.MedicalMaterialFull;
using EntityData.His.MedicalMaterialFull;
using IBusinessRules.His.MedicalMaterialFull;

namespace BusinessRules.His.MedicalMaterialFull
{
    public class TenderInformationRules : BusinessRulesBase, ITenderInformationRules
    {
        /// <summary>
        /// This runs func inside one transaction and returns func's value, and every write path in
        /// the class goes through it. The order is open, begin, run, commit, return. A throw from
        /// func or from Commit leads to Rollback and a LogonException, and the connection is closed
        /// in every case once the try has started.
        /// </summary>
        private int Common(Nullable<Int32> otherConnectionStringIndex,Func<IDataAccess,TenderInformationDAO,int> func)
        {
            // A null index goes to the base-class helper as is, so which connection null selects
            // is decided there.
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                var dao = new TenderInformationDAO(data);
                // The lambda gets both the connection and a DAO built on it, so all its DAO calls
                // share this transaction. Its int is passed back unchanged: for example, a single
                // Insert returns dao.Insert's result, and the list methods return a fixed 1.
                var result = func(data,dao);
                trans.Commit();
                return result;
            }
            catch (System.Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        public int Insert(TenderInformationData entity)
        {
            return Insert(entity,null);
        }

        public int Insert(TenderInformationData entity,Nullable<Int32> otherConnectionStringIndex)
        {
            Func<IDataAccess,TenderInformationDAO,int> func =
                 (data,dao) =>
                 {
                     var result = dao.Insert(entity);
                     // AcceptChange runs only after dao.Insert has returned, and it still runs
                     // inside the transaction, before Common commits.
                     entity.AcceptChange();
                     return result;
                 };
            return Common(otherConnectionStringIndex,func);
        }

        public void Insert(EntityList<TenderInformationData> list)
        {
            Insert(list,null);
        }

        public void Insert(EntityList<TenderInformationData> list,Nullable<Int32> otherConnectionStringIndex)
        {
            Func<IDataAccess,TenderInformationDAO,int> func =
                       (data,dao) =>
                       {
                           // All inserts share one transaction. If the third of five entities
                           // throws, Rollback discards the first two and list.AcceptChange is
                           // never reached.
                           foreach (TenderInformationData entity in list)
                           {
                               dao.Insert(entity);
                           }
                           list.AcceptChange();
                           // The constant 1 is returned whatever the list size, including for an
                           // empty list, and the void caller discards it.
                           return 1;
                       };
            Common(otherConnectionStringIndex,func);
        }

        public int Update(TenderInformationData entity)
        {
            return Update(entity,null);
        }

        public int Update(TenderInformationData entity,Nullable<Int32> otherConnectionStringIndex)
        {
            Func<IDataAccess,TenderInformationDAO,int> func =
                               (data,dao) =>
                               {
                                   // dao.Update's int becomes the return value of Update, passed
                                   // back through Common.
                                   var result = dao.Update(entity);
                                   entity.AcceptChange();
                                   return result;
                               };
            return Common(otherConnectionStringIndex,func);
        }

        public void Update(EntityList<TenderInformationData> list)
        {
            Update(list,null);
        }

        public void Update(EntityList<TenderInformationData> list,Nullable<Int32> otherConnectionStringIndex)
        {
            Func<IDataAccess,TenderInformationDAO,int> func =
                                   (data,dao) =>
                                   {
                                       // These updates share one transaction in the same way, so a
                                       // failure on any entity undoes every update in the list.
                                       foreach (TenderInformationData entity in list)
                                       {
                                           dao.Update(entity);
                                       }
                                       list.AcceptChange();
                                       return 1;
                                   };
            Common(otherConnectionStringIndex,func);
        }

        public int Delete(string tenderinfono)
        {
            return Delete(tenderinfono,null);
        }

        public int Delete(string tenderinfono,Nullable<Int32> otherConnectionStringIndex)
        {
            Func<IDataAccess,TenderInformationDAO,int> func =
                                   (data,dao) =>
                                   {
                                       // The key alone identifies the row, and the DAO's result is
                                       // returned through Common.
                                       return dao.Delete(tenderinfono);

                                   };
            return Common(otherConnectionStringIndex,func);
        }

        public int Delete(TenderInformationData entity)
        {
            // This calls Delete(string) without an index, so only entity.Tenderinfono is read and
            // the null connection index is used.
            return Delete(entity.Tenderinfono);
        }

        public int Delete(TenderInformationData entity,Nullable<Int32> otherConnectionStringIndex)
        {
            var result = Delete(entity.Tenderinfono,otherConnectionStringIndex);
            return result;
        }

        public void Delete(EntityList<TenderInformationData> list)
        {
            Delete(list,null);
        }

        public void Delete(EntityList<TenderInformationData> list,Nullable<Int32> otherConnectionStringIndex)
        {
            Func<IDataAccess,TenderInformationDAO,int> func =
                                   (data,dao) =>
                                   {
                                       // Each entity is deleted by key within one shared
                                       // transaction; no other field of the entity is read.
                                       foreach (TenderInformationData entity in list)
                                       {
                                           dao.Delete(entity.Tenderinfono);
                                       }
                                       return 1;
                                   };
            Common(otherConnectionStringIndex,func);
        }

        #region 通用方法

        public void Save(TenderInformationData entity)
        {
            Save(entity,null);
        }

        public void Save(TenderInformationData entity,Nullable<Int32> otherConnectionStringIndex)
        {
            Func<IDataAccess,TenderInformationDAO,int> func =
                (data,dao) =>
                {
                    // EditState selects the DAO call: Deleted deletes by key, Added inserts, and
                    // Modified updates.
                    switch (entity.EditState)
                    {
                        case EntityState.Deleted:
                            dao.Delete(entity.Tenderinfono);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        default:
                            // Any other state writes nothing and returns before AcceptChange, yet
                            // Common still opens, begins and commits a transaction for it.
                            return 1;
                    }
                    // This line is reached only after one of the three writes has succeeded.
                    entity.AcceptChange();
                    return 1;
                };
            Common(otherConnectionStringIndex,func);
        }

        public void Save(EntityList<TenderInformationData> list)
        {
            Save(list,null);
        }

        public void Save(EntityList<TenderInformationData> list,Nullable<Int32> otherConnectionStringIndex)
        {
            Func<IDataAccess,TenderInformationDAO,int> func =
              (data,dao) =>
              {
                  foreach (TenderInformationData entity in list)
                  {
                      // The same dispatch is applied to each entity. States without a case leave
                      // the switch silently and the loop moves on.
                      switch (entity.EditState)
                      {
                          case EntityState.Deleted:
                              dao.Delete(entity.Tenderinfono);
                              break;
                          case EntityState.Added:
                              dao.Insert(entity);
                              break;
                          case EntityState.Modified:
                              dao.Update(entity);
                              break;
                      }
                  }
                  // Entities in list.DeleteList are deleted by key after the main loop, within the
                  // same transaction, and a null DeleteList is skipped.
                  if (list.DeleteList != null)
                  {
                      foreach (TenderInformationData entity in list.DeleteList)
                      {
                          dao.Delete(entity.Tenderinfono);
                      }
                  }
                  // AcceptChange on the list happens once, and only after every insert, update and
                  // delete has succeeded.
                  list.AcceptChange();
                  return 1;
              };
            Common(otherConnectionStringIndex,func);
        }

        #endregion

        #region 自定义方法

        public EntityList<TenderInformationData> GetAll()
        {
            return GetAll(null,null,null);
        }

        public EntityList<TenderInformationData> GetAll(Nullable<Int32> otherConnectionStringIndex)
        {
            return GetAll(null,null,otherConnectionStringIndex);
        }

        public EntityList<TenderInformationData> GetAll(bool isOrderBy,string context)
        {
            // The flag decides which slot context fills. For example, GetAll(true, ctx) calls
            // GetAll(ctx, null), which treats ctx as orderBy, and GetAll(false, ctx) calls
            // GetAll(null, ctx), which treats ctx as sqlText.
            if (isOrderBy)
            {
                return GetAll(context,null);
            }
            else
            {
                return GetAll(null,context);
            }
        }

        public EntityList<TenderInformationData> GetAll(bool isOrderBy,string context,Nullable<Int32> otherConnectionStringIndex)
        {
            // This applies the same flag rule but keeps the caller's connection index.
            if (isOrderBy)
            {
                return GetAll(context,null,otherConnectionStringIndex);
            }
            else
            {
                return GetAll(null,context,otherConnectionStringIndex);
            }
        }

        public EntityList<TenderInformationData> GetAll(string orderBy,string sqlText)
        {
            return GetAll(orderBy,sqlText,null);
        }

        /// <summary>
        /// Every GetAll overload ends here. orderBy and sqlText reach the DAO as given, and the
        /// read takes no transaction.
        /// </summary>
        public EntityList<TenderInformationData> GetAll(string orderBy,string sqlText,Nullable<Int32> otherConnectionStringIndex)
        {
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                TenderInformationDAO myDAO = new TenderInformationDAO(dataAccess);
                return myDAO.GetAll(orderBy,sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public EntityList<TenderInformationData> Get(string whereClause)
        {
            return Get(whereClause,null,null,null);
        }

        public EntityList<TenderInformationData> Get(string whereClause,Nullable<Int32> otherConnectionStringIndex)
        {
            return Get(whereClause,null,null,otherConnectionStringIndex);
        }

        public EntityList<TenderInformationData> Get(string whereClause,bool isOrderBy,string context)
        {
            // This uses the same flag rule as GetAll: whereClause is always passed, and context
            // becomes orderBy when isOrderBy is true and sqlText otherwise.
            if (isOrderBy)
            {
                return Get(whereClause,context,null,null);
            }
            else
            {
                return Get(whereClause,null,context,null);
            }
        }

        public EntityList<TenderInformationData> Get(string whereClause,bool isOrderBy,string context,Nullable<Int32> otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return Get(whereClause,context,null,otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause,null,context,otherConnectionStringIndex);
            }
        }

        public EntityList<TenderInformationData> Get(string whereClause,string orderBy,string sqlText)
        {
            return Get(whereClause,orderBy,sqlText,null);
        }

        /// <summary>
        /// Every Get overload ends here, using the connection chosen by the index and passing the
        /// strings to the DAO unchanged.
        /// </summary>
        public EntityList<TenderInformationData> Get(string whereClause,string orderBy,string sqlText,Nullable<Int32> otherConnectionStringIndex)
        {
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                TenderInformationDAO myDAO = new TenderInformationDAO(dataAccess);
                return myDAO.Get(whereClause,orderBy,sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public TenderInformationData GetByPrimaryKey(string tenderinfono)
        {
            return GetByPrimaryKey(tenderinfono,null,null);
        }

        public TenderInformationData GetByPrimaryKey(string tenderinfono,Nullable<Int32> otherConnectionStringIndex)
        {
            return GetByPrimaryKey(tenderinfono,null,otherConnectionStringIndex);
        }

        public TenderInformationData GetByPrimaryKey(string tenderinfono,string sqlText)
        {
            return GetByPrimaryKey(tenderinfono,sqlText,null);
        }

        /// <summary>
        /// Every GetByPrimaryKey overload ends here, with sqlText and the index set to null when a
        /// caller omits them.
        /// </summary>
        public TenderInformationData GetByPrimaryKey(string tenderinfono,string sqlText,Nullable<Int32> otherConnectionStringIndex)
        {
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            dataAccess.Open();
            try
            {
                TenderInformationDAO myDAO = new TenderInformationDAO(dataAccess);
                return myDAO.GetByPrimaryKey(tenderinfono,sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message,ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }

        public DataSet GetBySupplyStopDate(DateTime supplyStopDate)
        {
            DataSet dataSetResult = new DataSet();
            // Unlike the other reads, this one takes its connection straight from
            // DataAccessFactory, so it has no connection-string index.
            IDataAccess dataAccessSql = DataAccessFactory.instance.CreateDataAccess();
            dataAccessSql.Open();

            try
            {
                TenderInformationDAO dao = new TenderInformationDAO(dataAccessSql);
                // The DAO's DataSet replaces the one created above and is returned before the
                // finally closes the connection.
                dataSetResult = dao.GetBySupplyStopDate(supplyStopDate);
                return dataSetResult;

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message,e);
            }
            finally
            {
                dataAccessSql.Close();
            }
        }

        #endregion

    }
}
