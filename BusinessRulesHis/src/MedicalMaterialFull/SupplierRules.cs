/*
 * Provides create, update, delete, save and query operations for SupplierData records through
 * SupplierDAO, with an optional connection string index that selects the database. Each overload
 * without an index forwards null, and GetDataAccessByConnectionStringIndex resolves that null.
 * Every write goes through Common, which opens the connection, begins a SingleTransaction, runs a
 * delegate that receives the data access object and the DAO, commits, and always closes the
 * connection. Any failure is rolled back and rethrown as LogonException. The read methods open a
 * connection without a transaction, while FindAll and GetByPermitEndDate always use the factory's
 * connection and return a DataSet.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using EntityData.His.MedicalMaterialFull;
using EntityDAO.His.MedicalMaterialFull;
using SystemFramework.NewCommon;
using IBusinessRules.His.MedicalMaterialFull;

namespace BusinessRules.His.MedicalMaterialFull
{
    ///
    /// 供應商業務邏輯
    /// 
    public class SupplierRules : BusinessRulesBase,ISupplierRules
    { 
      
        #region 供应商基本操作

        /// <summary>
        /// The delegate's int result is returned only after a successful commit. If the delegate
        /// throws, nothing it wrote through this connection is committed, and the caller receives a
        /// LogonException wrapping the original error.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, SupplierDAO, int> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try
            {
                SupplierDAO dao = new SupplierDAO(data);
                // The delegate runs inside the try block, so a throw from any DAO call it makes
                // leads to a rollback.
                int result = func(data, dao);
                st.Commit();
                return result;
            }
            catch (Exception e)
            {
                st.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        #region Add
        public int Insert(SupplierData entity)
        {
            return Insert(entity, null);
        }
        public int Insert(SupplierData entity, Int32? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, delegate(IDataAccess data, SupplierDAO dao)
            {
                int result = dao.Insert(entity);
                // AcceptChange is called inside the delegate, only after dao.Insert returned
                // without throwing.
                entity.AcceptChange();
                return result;
            });            
        }
        public void Insert(EntityList<SupplierData> list)
        {
            Insert(list, null);
        }
        public void Insert(EntityList<SupplierData> list, Int32? otherConnectionStringIndex)
        {
            // The whole list is inserted in one transaction. If the third insert throws, for
            // example, the first two are rolled back and list.AcceptChange is never reached.
            Common(otherConnectionStringIndex,delegate(IDataAccess data, SupplierDAO dao)
            {
                foreach (SupplierData entity in list)
                {
                    dao.Insert(entity);
                }
                list.AcceptChange();
                // The constant 1 only satisfies Common's return type, and the void caller discards
                // it.
                return 1;
            });
        }
        #endregion

        #region Update
        public int Update(SupplierData entity)
        {
            return Update(entity, null);
        }
        public int Update(SupplierData entity, Int32? otherConnectionStringIndex)
        {

            return Common(otherConnectionStringIndex, delegate(IDataAccess data, SupplierDAO dao)
            {
                // The row count, or whatever else dao.Update returns, is passed back to the caller
                // unchanged.
                int result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });

        }
        public void Update(EntityList<SupplierData> list)
        {
            Update(list, null);
        }
        public void Update(EntityList<SupplierData> list, Int32? otherConnectionStringIndex)
        {                
            Common(otherConnectionStringIndex, delegate(IDataAccess data, SupplierDAO dao)
            {
                foreach(SupplierData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region Delete

        public int Delete(string supplierno)
        {
            return Delete(supplierno, null);
        }
        public int Delete(string supplierno, Int32? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, delegate(IDataAccess data, SupplierDAO dao)
            {
                // Deleting by key does not call AcceptChange, because no entity object is
                // involved.
                return dao.Delete(supplierno);
            });     
        }
        public int Delete(SupplierData entity)
        {
            // Only Supplierno is used, and the call goes to the default connection through the
            // string overload.
            return Delete(entity.Supplierno);
        }
        public int Delete(SupplierData entity, Int32? otherConnectionStringIndex)
        {
            int result= Delete(entity.Supplierno, otherConnectionStringIndex);

            return result;
        }
        public void Delete(EntityList<SupplierData> list)
        {
            Delete(list, null);
        }
        /// <summary>
        /// All deletes share one transaction. Unlike the list insert and list update, this path
        /// does not call list.AcceptChange.
        /// </summary>
        public void Delete(EntityList<SupplierData> list, Int32? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, delegate(IDataAccess data, SupplierDAO dao)
            {
                foreach(SupplierData entity in list )
                {
                    dao.Delete(entity.Supplierno);
                }
                
                return 1;
            });
        }
        #endregion

        #region Save
        public void Save(SupplierData entity)
        {
            Save(entity, null);
        }
        public void Save(SupplierData entity, Int32? otherConnectionStringIndex)
        {            

            Common(otherConnectionStringIndex, delegate(IDataAccess data, SupplierDAO dao)
            {
                // The operation is chosen from EditState: Added maps to Insert, Modified to
                // Update, and Deleted to a delete by Supplierno.
                switch (entity.EditState)
                {
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Supplierno);
                        break;
                    // UnChanged and any other state return before AcceptChange, so nothing is
                    // written and the entity is left as it was, although an empty transaction is
                    // still begun and committed.
                    case EntityState.UnChanged:
                        return 1;
                    default:
                        return 1;
                }
                entity.AcceptChange();
                return 1;
            });
        }
        public void Save(EntityList<SupplierData> list)
        {
            Save(list, null);
        }
        public void Save(EntityList<SupplierData> list, Int32? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, delegate(IDataAccess data, SupplierDAO dao)
            {
                foreach (SupplierData entity in list)
                {
                    // Entities in states other than the three handled here fall through, and no
                    // DAO call is made for them.
                    switch (entity.EditState)
                    {
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Deleted:
                            dao.Delete(entity.Supplierno);
                            break;
                    }
                }

                // Entities held in DeleteList are deleted by key after the list's own entries are
                // processed. For example, a list holding one Added entity and a DeleteList of two
                // gives one Insert and two Deletes, all in one commit.
                if (list.DeleteList != null)
                {
                    foreach (SupplierData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Supplierno);
                    }
                }

                // AcceptChange runs once for the whole list, and only after every insert, update
                // and delete has succeeded.
                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region GetAll
        public EntityList<SupplierData> GetAll()
        {
            return GetAll(null, null, null);
        }
        public EntityList<SupplierData> GetAll(Int32? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// The isOrderBy flag picks which slot context fills. GetAll(true, x) becomes GetAll(x,
        /// null, null), and GetAll(false, x) becomes GetAll(null, x, null).
        /// </summary>
        public EntityList<SupplierData> GetAll(bool isOrderBy, string context)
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
        public EntityList<SupplierData> GetAll(bool isOrderBy, string context, Int32? otherConnectionStringIndex)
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
        public EntityList<SupplierData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }
        /// <summary>
        /// Both strings go to dao.GetAll unchanged, and reads run without a transaction.
        /// </summary>
        public EntityList<SupplierData> GetAll(string orderBy, string sqlText, Int32? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                SupplierDAO dao = new SupplierDAO(data);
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
        #endregion

        #region Get
        public EntityList<SupplierData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }
        public EntityList<SupplierData> Get(string whereClause, Int32? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }
        /// <summary>
        /// The flag routing is the same as in GetAll, and whereClause is always passed in the first
        /// slot.
        /// </summary>
        public EntityList<SupplierData> Get(string whereClause, bool isOrderBy, string context)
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
        public EntityList<SupplierData> Get(string whereClause, bool isOrderBy, string context, Int32? otherConnectionStringIndex)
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
        public EntityList<SupplierData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }
        /// <summary>
        /// whereClause, orderBy and sqlText reach dao.Get as given, and this layer does not check
        /// or combine them.
        /// </summary>
        public EntityList<SupplierData> Get(string whereClause, string orderBy, string sqlText, Int32? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                SupplierDAO dao = new SupplierDAO(data);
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

        #region GetByPrimaryKey
        public SupplierData GetByPrimaryKey(string supplierno)
        {
            return GetByPrimaryKey(supplierno, null, null);
        }
        public SupplierData GetByPrimaryKey(string supplierno, Int32? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(supplierno, null, otherConnectionStringIndex);
        }
        public SupplierData GetByPrimaryKey(string supplierno, string sqlText)
        {
            return GetByPrimaryKey(supplierno, sqlText, null);
        }
        /// <summary>
        /// A null sqlText is passed to the DAO when the shorter overloads are used.
        /// </summary>
        public SupplierData GetByPrimaryKey(string supplierno, string sqlText, Int32? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                SupplierDAO dao = new SupplierDAO(data);
                return dao.GetByPrimaryKey(supplierno, sqlText);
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

        #endregion

        /// <summary>
        /// This uses DataAccessFactory directly, so no connection string index can be chosen. The
        /// empty DataSet created first is replaced by the DAO result.
        /// </summary>
        public DataSet FindAll()
        {
            DataSet ds = new DataSet();            
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                SupplierDAO dao = new SupplierDAO(data);
                ds = dao.FindAll();
                return ds;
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

        /// <summary>
        /// The date is passed unchanged to the DAO, which builds the query, on the factory's
        /// connection.
        /// </summary>
        public DataSet GetByPermitEndDate(DateTime permitEndDate)
        {
            DataSet ds = new DataSet();
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                SupplierDAO dao = new SupplierDAO(data);
                ds = dao.GetByPermitEndDate(permitEndDate);
                return ds;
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
        
    }
}
