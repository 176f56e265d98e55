/*
 * Exposes create, read, update, delete and save operations for supplier photo entities. Each call
 * gets a data access object from the base class by an optional connection-string index and hands
 * it to a new SupplierPhotoDAO. Writes go through Common, which opens the connection and runs one
 * delegate inside a single transaction, so every entity in a list call succeeds or fails together.
 * Reads only open and close the connection. Overloads without an index pass null, and overloads
 * taking isOrderBy and context send context either to the orderBy or to the sqlText argument.
 */
namespace BusinessRules.His.MedicalMaterialFull
{
    using EntityData.His.MedicalMaterialFull;
    using EntityDAO.His.MedicalMaterialFull;
    using IBusinessRules.His.MedicalMaterialFull;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using SystemFramework.NewCommon;
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Implements ISupplierPhotoRules on top of BusinessRulesBase and holds no fields, so each call
    /// builds and closes its own connection.
    /// </summary>
    public class SupplierPhotoRules : BusinessRulesBase, ISupplierPhotoRules
    {
        /// <summary>
        /// Opens the connection and begins a transaction, runs func, then commits and returns
        /// func's value. On any exception it rolls back and throws a LogonException carrying the
        /// original message and inner exception. Once the try block is entered, the connection is
        /// closed in every case.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, SupplierPhotoDAO, int> func)
        {
            IDataAccess da = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            da.Open();
            SingleTransaction trans = new SingleTransaction(da);
            trans.Begin();
            try
            {
                SupplierPhotoDAO dao = new SupplierPhotoDAO(da);
                // The delegate receives both the data access object and a DAO bound to it, so all
                // its DAO calls run in this transaction.
                int num = func(da, dao);
                trans.Commit();
                return num;
            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        public int Delete(string supplierphotono)
        {
            return this.Delete(supplierphotono, default(int?));
        }

        public int Delete(SupplierPhotoData entity)
        {
            return this.Delete(entity.Supplierphotono);
        }

        public int Delete(SupplierPhotoData entity, int? otherConnectionStringIndex)
        {
            return this.Delete(entity.Supplierphotono, otherConnectionStringIndex);
        }

        public int Delete(string supplierphotono, int? otherConnectionStringIndex)
        {
            // Returns the DAO's delete result, passed back through Common after the commit.
            return this.Common(otherConnectionStringIndex, delegate (IDataAccess data, SupplierPhotoDAO dao) {
                return dao.Delete(supplierphotono);
            });
        }

        public void Delete(EntityList<SupplierPhotoData> list)
        {
            this.Delete(list, default(int?));
        }

        public void Delete(EntityList<SupplierPhotoData> list, int? otherConnectionStringIndex)
        {
            // All keys are deleted in one transaction, and the constant 1 returned to Common is
            // discarded. AcceptChange is not called, so the list's change state is left as it was.
            this.Common(otherConnectionStringIndex, delegate (IDataAccess data, SupplierPhotoDAO dao) {
                foreach (SupplierPhotoData entity in list)
                {
                    dao.Delete(entity.Supplierphotono);
                }
                return 1;
            });
        }

        public EntityList<SupplierPhotoData> Get(string whereClause)
        {
            return this.Get(whereClause, null, null, default(int?));
        }

        public EntityList<SupplierPhotoData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return this.Get(whereClause, null, null, otherConnectionStringIndex);
        }

        public EntityList<SupplierPhotoData> Get(string whereClause, bool isOrderBy, string context)
        {
            // isOrderBy picks the slot that context fills: Get("a = 1", true, "name") becomes
            // Get("a = 1", "name", null, null), while false makes it Get("a = 1", null, "name",
            // null).
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null, default(int?));
            }
            return this.Get(whereClause, null, context, default(int?));
        }

        public EntityList<SupplierPhotoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null, otherConnectionStringIndex);
            }
            return this.Get(whereClause, null, context, otherConnectionStringIndex);
        }

        public EntityList<SupplierPhotoData> Get(string whereClause, string orderBy, string sqlText)
        {
            return this.Get(whereClause, orderBy, sqlText, default(int?));
        }

        /// <summary>
        /// Reads use no transaction: the DAO query runs on the opened connection and failures are
        /// rewrapped as LogonException. The finally block closes the connection before the list
        /// reaches the caller.
        /// </summary>
        public EntityList<SupplierPhotoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess da = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            da.Open();
            try
            {
                return new SupplierPhotoDAO(da).Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        public EntityList<SupplierPhotoData> GetAll()
        {
            return this.GetAll(null, null, default(int?));
        }

        public EntityList<SupplierPhotoData> GetAll(int? otherConnectionStringIndex)
        {
            return this.GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Routes context the same way as the Get overloads: true sends it as orderBy, false as
        /// sqlText.
        /// </summary>
        public EntityList<SupplierPhotoData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.GetAll(context, null, default(int?));
            }
            return this.GetAll(null, context, default(int?));
        }

        public EntityList<SupplierPhotoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return this.GetAll(context, null, otherConnectionStringIndex);
            }
            return this.GetAll(null, context, otherConnectionStringIndex);
        }

        public EntityList<SupplierPhotoData> GetAll(string orderBy, string sqlText)
        {
            return this.GetAll(orderBy, sqlText, default(int?));
        }

        public EntityList<SupplierPhotoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess da = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            da.Open();
            try
            {
                return new SupplierPhotoDAO(da).GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        public SupplierPhotoData GetByPrimaryKey(string supplierphotono)
        {
            return this.GetByPrimaryKey(supplierphotono, null, default(int?));
        }

        public SupplierPhotoData GetByPrimaryKey(string supplierphotono, int? otherConnectionStringIndex)
        {
            return this.GetByPrimaryKey(supplierphotono, null, otherConnectionStringIndex);
        }

        public SupplierPhotoData GetByPrimaryKey(string supplierphotono, string sqlText)
        {
            return this.GetByPrimaryKey(supplierphotono, sqlText, default(int?));
        }

        /// <summary>
        /// sqlText is forwarded unchanged to the DAO, and the shorter overloads pass null for it.
        /// </summary>
        public SupplierPhotoData GetByPrimaryKey(string supplierphotono, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess da = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            da.Open();
            try
            {
                return new SupplierPhotoDAO(da).GetByPrimaryKey(supplierphotono, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        public int Insert(SupplierPhotoData entity)
        {
            return this.Insert(entity, default(int?));
        }

        public int Insert(SupplierPhotoData entity, int? otherConnectionStringIndex)
        {
            // Returns the DAO's insert result. AcceptChange runs after the insert returns and
            // before Common commits.
            return this.Common(otherConnectionStringIndex, delegate (IDataAccess data, SupplierPhotoDAO dao) {
                int num = dao.Insert(entity);
                entity.AcceptChange();
                return num;
            });
        }

        public void Insert(EntityList<SupplierPhotoData> list)
        {
            this.Insert(list, default(int?));
        }

        public void Insert(EntityList<SupplierPhotoData> list, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, delegate (IDataAccess data, SupplierPhotoDAO dao) {
                foreach (SupplierPhotoData entity in list)
                {
                    dao.Insert(entity);
                }
                // AcceptChange is called on the whole list only after every insert has returned
                // without throwing. A failure partway rolls back the earlier inserts and leaves
                // the list unaccepted.
                list.AcceptChange();
                return 1;
            });
        }

        public void Save(SupplierPhotoData entity)
        {
            this.Save(entity, default(int?));
        }

        public void Save(SupplierPhotoData entity, int? otherConnectionStringIndex)
        {
            this.Common(otherConnectionStringIndex, delegate (IDataAccess data, SupplierPhotoDAO dao) {
                // EditState picks the statement: Modified updates, Added inserts and Deleted
                // deletes by Supplierphotono.
                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;

                    case EntityState.Added:
                        dao.Insert(entity);
                        break;

                    case EntityState.Deleted:
                        dao.Delete(entity.Supplierphotono);
                        break;

                    // Any other state writes nothing, skips AcceptChange and still returns 1.
                    default:
                        return 1;
                }
                entity.AcceptChange();
                return 1;
            });
        }

        public void Save(EntityList<SupplierPhotoData> list)
        {
            this.Save(list, default(int?));
        }

        public void Save(EntityList<SupplierPhotoData> list, int? otherConnectionStringIndex)
        {
            // Each entity is handled by its EditState, as in the single-entity Save. Entities in
            // other states are passed over, and no per-entity AcceptChange is called here.
            this.Common(otherConnectionStringIndex, delegate (IDataAccess data, SupplierPhotoDAO dao) {
                foreach (SupplierPhotoData entity in list)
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
                            dao.Delete(entity.Supplierphotono);
                            break;
                    }
                }
                // DeleteList may be null. When it is present, its entities are deleted by key
                // after the main loop, inside the same transaction.
                if (list.DeleteList != null)
                {
                    foreach (SupplierPhotoData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Supplierphotono);
                    }
                }
                // A single AcceptChange on the list follows all statements. If any statement
                // fails, the transaction rolls back and the list is never accepted.
                list.AcceptChange();
                return 1;
            });
        }

        public int Update(SupplierPhotoData entity)
        {
            return this.Update(entity, default(int?));
        }

        public int Update(SupplierPhotoData entity, int? otherConnectionStringIndex)
        {
            // Returns the DAO's update result, with AcceptChange on the entity before the commit.
            return this.Common(otherConnectionStringIndex, delegate (IDataAccess data, SupplierPhotoDAO dao) {
                int num = dao.Update(entity);
                entity.AcceptChange();
                return num;
            });
        }

        public void Update(EntityList<SupplierPhotoData> list)
        {
            this.Update(list, default(int?));
        }

        public void Update(EntityList<SupplierPhotoData> list, int? otherConnectionStringIndex)
        {
            // Per-entity update results are ignored, and the list is accepted once after all
            // updates.
            this.Common(otherConnectionStringIndex, delegate (IDataAccess data, SupplierPhotoDAO dao) {
                foreach (SupplierPhotoData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }
    }
}
