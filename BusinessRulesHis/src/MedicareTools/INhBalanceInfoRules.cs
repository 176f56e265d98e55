/*
 * Wraps INhBalanceInfoDAO with connection and transaction handling for balance-info records keyed
 * by BalanceID. Every write (insert, update, delete or save, for one entity or a list) goes
 * through Common. Common opens the data access chosen by an optional connection-string index, runs
 * the DAO work inside one SingleTransaction, commits or rolls back, and closes the connection.
 * Reads (GetAll, Get, GetByPrimaryKey) open and close the connection themselves, with no
 * transaction. Shorter overloads forward to the fullest one, filling missing arguments with null,
 * and failures surface as LogonException built from the original exception.
 */
using System.Data;

using Sylatro.ExceptionManagement;

using Sylatro.Data;

using EntityDAO.His.MedicareTools;

using EntityData.His.MedicareTools;

using IBusinessRules.His.MedicareTools;

using SystemFramework.NewCommon;



namespace BusinessRules.His.MedicareTools
{
	/// <summary>
	/// Holds no fields, so each call builds its own data access and DAO and no state carries over
	/// between calls.
	/// </summary>
	public class INhBalanceInfoRules : BusinessRulesBase, IINhBalanceInfoRules
	{
    
        #region Common Function

        /// <summary>
        /// Shared write pipeline: func receives the open data access and a DAO built on it, and its
        /// return value becomes the method result only after Commit returns. An exception thrown by
        /// func or by Commit leads to Rollback and is rethrown as LogonException, and the finally
        /// block closes the connection on both paths.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, System.Func<IDataAccess, INhBalanceInfoDAO, int> func)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            // The connection is opened before SingleTransaction is built on it and begun; Begin
            // sits outside the try, so only failures after it reach Rollback and Close.
            data.Open();

            SingleTransaction trans = new SingleTransaction(data);

            trans.Begin();

            try
            {
                // The DAO gets the same data access the transaction was begun on, so the work done
                // in func goes through that one connection.
                INhBalanceInfoDAO dao = new INhBalanceInfoDAO(data);

                int result = func.Invoke(data, dao);

                trans.Commit();

                return result;

            }
            catch (System.Exception ex)
            {
                // Rollback runs before the rethrow, so work already done in this call, such as
                // earlier rows of a batch, is not committed.
                trans.Rollback();

                // The new exception keeps the original message and passes the caught exception
                // along with it.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
      
        #region Insert Methods
        
        /// <summary>
        /// Passes null as the index, leaving the connection choice to
        /// GetDataAccessByConnectionStringIndex.
        /// </summary>
        public int Insert(INhBalanceInfoData entity)
        {
            return this.Insert(entity, null);
        }

        /// <summary>
        /// Returns whatever value the DAO insert reports. AcceptChange runs only if the insert did
        /// not throw, so a failed insert leaves the entity untouched by it.
        /// </summary>
        public int Insert(INhBalanceInfoData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Insert(entity);

                entity.AcceptChange();

                return result;
            });
        }

        public void Insert(EntityList<INhBalanceInfoData> list)
        {
            this.Insert(list, null);
        }

        /// <summary>
        /// All entities are inserted in one transaction, so a failure on, say, the third of five
        /// leads to Rollback for the whole batch and list.AcceptChange is skipped. The constant 1
        /// only fits Common's int signature and is discarded by this void method.
        /// </summary>
        public void Insert(EntityList<INhBalanceInfoData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (INhBalanceInfoData entity in list)
                {
                    dao.Insert(entity);
                }

                list.AcceptChange();

                return 1;
            });
        }
        #endregion

        #region Update Methods
        public int Update(INhBalanceInfoData entity)
        {
            return this.Update(entity, null);
        }

        /// <summary>
        /// Same shape as the single Insert: the DAO update's return value is passed through, and
        /// AcceptChange follows only a successful update.
        /// </summary>
        public int Update(INhBalanceInfoData entity, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Update(entity);

                entity.AcceptChange();

                return result;
            });
        }

        public void Update(EntityList<INhBalanceInfoData> list)
        {
            this.Update(list, null);
        }

        /// <summary>
        /// Updates every entity regardless of its EditState, inside one transaction, then accepts
        /// changes on the list as a whole.
        /// </summary>
        public void Update(EntityList<INhBalanceInfoData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (INhBalanceInfoData entity in list)
                {
                    dao.Update(entity);
                }

                list.AcceptChange();

                return 1;
            });
        }
        #endregion

        #region Delete Methods
        public int Delete(System.String balanceid)
        {
            return this.Delete(balanceid, null);
        }

        /// <summary>
        /// Even a single delete is wrapped in a transaction by Common; the DAO's return value is
        /// passed back unchanged.
        /// </summary>
        public int Delete(System.String balanceid, int? otherConnectionStringIndex)
        {
            return this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                return dao.Delete(balanceid);

            });
        }

        /// <summary>
        /// Forwards only the key, so the entity's other values play no part in the delete.
        /// </summary>
        public int Delete(INhBalanceInfoData entity)
        {
            return this.Delete(entity.BalanceID);
        }

        /// <summary>
        /// Same as above, but the chosen connection index is passed through to the key-based
        /// overload.
        /// </summary>
        public int Delete(INhBalanceInfoData entity, int? otherConnectionStringIndex)
        {
            int result = this.Delete(entity.BalanceID, otherConnectionStringIndex);

            return result;
        }

        public void Delete(EntityList<INhBalanceInfoData> list)
        {
            this.Delete(list, null);
        }

        /// <summary>
        /// Deletes each entity by BalanceID in one transaction; the list's content and EditState
        /// values are not consulted beyond the key.
        /// </summary>
        public void Delete(EntityList<INhBalanceInfoData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (INhBalanceInfoData entity in list)
                {
                    dao.Delete(entity.BalanceID);
                }

                return 1;
            });
        }
        #endregion

        public void Save(INhBalanceInfoData entity)
        {
            this.Save(entity, null);
        }

        /// <summary>
        /// Chooses the DAO call from EditState: Modified updates, Added inserts, Deleted deletes by
        /// BalanceID. Any other state takes the default branch and returns 1 at once, skipping both
        /// the DAO and AcceptChange.
        /// </summary>
        public void Save(INhBalanceInfoData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.BalanceID);
                        break;
                    default :
                        return 1;
                }

                entity.AcceptChange();

                return 1;
            });

        }

        public void Save(EntityList<INhBalanceInfoData> list)
        {
            this.Save(list, null);
        }

        /// <summary>
        /// Entities in the list are dispatched by EditState like the single Save, and states other
        /// than the three handled are passed over. Then every entry of DeleteList, when that list
        /// is not null, is deleted by BalanceID. Both loops share one transaction, and
        /// list.AcceptChange runs once after both.
        /// </summary>
        public void Save(EntityList<INhBalanceInfoData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (INhBalanceInfoData entity in list)
                {
                    switch (entity.EditState)
                    {
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.BalanceID);
                            break;
                    }
                }

                if (list.DeleteList != null)
                {
                    foreach (INhBalanceInfoData entity in list.DeleteList)
                    {
                        dao.Delete(entity.BalanceID);
                    }
                }

                list.AcceptChange();

                return 1;
            });
        }

        #region Get Methods

        public EntityList<INhBalanceInfoData> GetAll()
        {
            return this.GetAll(null, null, null);
        }

        public EntityList<INhBalanceInfoData> GetAll(int? otherConnectionStringIndex)
        {
            return this.GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// isOrderBy decides what context means: true passes it as orderBy, false as sqlText. For
        /// example GetAll(true, x) becomes GetAll(x, null, null), while GetAll(false, x) becomes
        /// GetAll(null, x, null).
        /// </summary>
        public EntityList<INhBalanceInfoData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.GetAll(context, null, null);
            }

            return this.GetAll(null, context, null);
        }

        /// <summary>
        /// Same mapping of context as the overload above, with the connection index passed through.
        /// </summary>
        public EntityList<INhBalanceInfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return this.GetAll(context, null, otherConnectionStringIndex);
            }

            return this.GetAll(null, context, otherConnectionStringIndex);
        }

        public EntityList<INhBalanceInfoData> GetAll(string orderBy, string sqlText)
        {
            return this.GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Reads use no transaction; the connection is opened for the one DAO call and closed in
        /// finally, also after a normal return.
        /// </summary>
        public EntityList<INhBalanceInfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();

            try
            {
                INhBalanceInfoDAO dao = new INhBalanceInfoDAO(data);

                return dao.GetAll(orderBy, sqlText);
            }
            catch (System.Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region Get Methods

        public EntityList<INhBalanceInfoData> Get(string whereClause)
        {
            return this.Get(whereClause, null, null, null);
        }

        public EntityList<INhBalanceInfoData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return this.Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// whereClause is passed through unchanged; only context is routed to orderBy or sqlText
        /// depending on isOrderBy.
        /// </summary>
        public EntityList<INhBalanceInfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null, null);
            }

            return this.Get(whereClause, null, context, null);
        }

        public EntityList<INhBalanceInfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null, otherConnectionStringIndex);
            }

            return this.Get(whereClause, null, context, otherConnectionStringIndex);
        }

        public EntityList<INhBalanceInfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            return this.Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// whereClause, orderBy and sqlText reach the DAO exactly as given; this layer does no
        /// checking or escaping of them.
        /// </summary>
        public EntityList<INhBalanceInfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data =  this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();

            try
            {
                INhBalanceInfoDAO dao = new INhBalanceInfoDAO(data);

                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (System.Exception ex)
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
     
        public INhBalanceInfoData GetByPrimaryKey(System.String balanceid)
        {
            return this.GetByPrimaryKey(balanceid, null, null);
        }

        public INhBalanceInfoData GetByPrimaryKey(System.String balanceid, int? otherConnectionStringIndex)
        {
            return this.GetByPrimaryKey(balanceid, null, otherConnectionStringIndex);
        }

        public INhBalanceInfoData GetByPrimaryKey(System.String balanceid, string sqlText)
        {
            return this.GetByPrimaryKey(balanceid, sqlText, null);
        }

        /// <summary>
        /// Returns the DAO result as is, so what comes back for a key with no matching row is up to
        /// INhBalanceInfoDAO.GetByPrimaryKey.
        /// </summary>
        public INhBalanceInfoData GetByPrimaryKey(System.String balanceid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            data.Open();

            try
            {
                INhBalanceInfoDAO dao = new INhBalanceInfoDAO(data);

                return dao.GetByPrimaryKey(balanceid, sqlText);
            }
            catch (System.Exception ex)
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
