/*
 * Implements IFieldDictionaryRules, giving insert, update, delete, save and query operations for
 * FieldDictionaryData entities over FieldDictionaryDAO. Operations come in pairs: a short overload
 * that passes null for the connection index, and one that takes an otherConnectionStringIndex
 * handed to GetDataAccessByConnectionStringIndex. Writes go through the private Common helper,
 * which gives each call its own opened connection and transaction. Reads open a connection, call
 * the DAO and close it, without a transaction. Errors on either path surface as LogonException
 * wrapping the original exception.
 */
using System;
using BusinessRules.His.Common;
using SystemFramework.NewCommon;
using IBusinessRules.His.Common;
using EntityData.His.Common;
using EntityDAO.His.Common;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Common
{
    public class FieldDictionaryRules : BusinessRulesBase, IFieldDictionaryRules
    {
        /// <summary>
        /// Runs func against a new FieldDictionaryDAO inside one transaction and returns what func
        /// returns. The transaction is committed only after func finishes and rolled back on any
        /// exception, and the connection is closed in every case. So everything func does in one
        /// call is committed together or rolled back together. The caught exception is rethrown as
        /// LogonException, with its message and as inner exception.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, FieldDictionaryDAO, int> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
         
            data.Open();
            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();

            try
            {

                FieldDictionaryDAO dao = new FieldDictionaryDAO(data);
                int result= func(data,dao);
                trans.Commit();
                return result;

            }
            catch (Exception ex)
            {
                trans.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #region Insert

        public int Insert(FieldDictionaryData entity)
		{
            return Insert(entity, null);

		}
        public int Insert(FieldDictionaryData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, delegate(IDataAccess data, FieldDictionaryDAO dao)
             {

                 int result = dao.Insert(entity);
                 // AcceptChange runs inside the delegate, so it happens only when dao.Insert did
                 // not throw, and before Common commits.
                 entity.AcceptChange();
                 return result;
             });
        }

		public void Insert(EntityList<FieldDictionaryData> list)
		{
            Insert(list, null);
		}
        /// <summary>
        /// All entities are inserted in one transaction, so if any insert fails none are kept. The
        /// returned 1 is a fixed value for Common's int result, not a count, and is discarded here.
        /// </summary>
        public void Insert(EntityList<FieldDictionaryData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, delegate(IDataAccess data, FieldDictionaryDAO dao)
             {
                 foreach (FieldDictionaryData entity in list)
                 {
                     dao.Insert(entity);
                 }
                 list.AcceptChange();
                 return 1;
             });
        }

        #endregion

        #region Update

        public int Update(FieldDictionaryData entity)
		{
            return Update(entity, null);
		}
        public int Update(FieldDictionaryData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, delegate(IDataAccess data, FieldDictionaryDAO dao)
             {

                 int result = dao.Update(entity);
                 entity.AcceptChange();
                 return result;
             });
        }

		public void Update(EntityList<FieldDictionaryData> list)
		{
            Update(list, null);
		}
        /// <summary>
        /// Same pattern as the list insert: one transaction for every entity, with AcceptChange
        /// called on the whole list only after every update succeeded.
        /// </summary>
        public void Update(EntityList<FieldDictionaryData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, delegate(IDataAccess data, FieldDictionaryDAO dao)
              {
                  foreach (FieldDictionaryData entity in list)
                  {
                      dao.Update(entity);
                  }
                  list.AcceptChange();
                  return 1;
              });
        }

        #endregion

        #region Delete

        public int Delete(string tablename, string fieldname)
		{
            return Delete(tablename, fieldname, null);
		}
        /// <summary>
        /// Rows are identified by table name plus field name, the same pair that GetByPrimaryKey
        /// takes as its key.
        /// </summary>
        public int Delete(string tablename, string fieldname, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, delegate(IDataAccess data, FieldDictionaryDAO dao)
             {

                 return dao.Delete(tablename, fieldname);
             });
        }
        /// <summary>
        /// Delegates to the two-string Delete with a null connection index, so only the entity's
        /// Tablename and Fieldname matter and its change state is left as it was.
        /// </summary>
        public int Delete(FieldDictionaryData entity)
        {
            return Delete(entity.Tablename, entity.Fieldname);

        }
        public int Delete(FieldDictionaryData entity, int? otherConnectionStringIndex)
        {

            int result = Delete(entity.Tablename, entity.Fieldname, otherConnectionStringIndex);

            return result;
        }
        

        public void Delete(EntityList<FieldDictionaryData> list)
		{
            Delete(list, null);
		}
        /// <summary>
        /// Deletes every entity in the list by its key in one transaction, regardless of its
        /// EditState. Unlike the list Insert and Update, it does not call AcceptChange on the list.
        /// </summary>
        public void Delete(EntityList<FieldDictionaryData> list, int? otherConnectionStringIndex)
        {

            Common(otherConnectionStringIndex, delegate(IDataAccess data, FieldDictionaryDAO dao)
             {
                 foreach (FieldDictionaryData entity in list)
                 {

                     dao.Delete(entity.Tablename, entity.Fieldname);
                 }
                 return 1;
             });

        }

        #endregion

        #region Save

        public void Save(FieldDictionaryData entity)
		{
            Save(entity, null);
		}
        /// <summary>
        /// Chooses the DAO call from EditState: Added inserts, Modified updates and Deleted deletes
        /// by key. Any other state takes the default branch, which returns before AcceptChange, so
        /// such an entity causes no database call and keeps its state.
        /// </summary>
        public void Save(FieldDictionaryData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, delegate(IDataAccess data, FieldDictionaryDAO dao)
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
                          dao.Delete(entity.Tablename, entity.Fieldname);
                          break;

                      default:
                          return 1;
                  }
                  entity.AcceptChange();
                  return 1;
              });
        }

        public void Save(EntityList<FieldDictionaryData> list)
		{
            Save(list, null);
		}
        /// <summary>
        /// Applies each entity's EditState as the single-entity Save does, but skips any state
        /// other than Added, Modified and Deleted. Entities in DeleteList, when that list is not
        /// null, are then deleted by key. Everything runs in one transaction, and AcceptChange is
        /// called once for the whole list after all DAO calls succeeded.
        /// </summary>
        public void Save(EntityList<FieldDictionaryData> list, int? otherConnectionStringIndex)
        {

            Common(otherConnectionStringIndex, delegate(IDataAccess data, FieldDictionaryDAO dao)
              {
                  foreach (FieldDictionaryData entity in list)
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
                              dao.Delete(entity.Tablename, entity.Fieldname);
                              break;
                      }
                  }
                  if (list.DeleteList != null)
                  {
                      foreach (FieldDictionaryData entity in list.DeleteList)
                      {
                          dao.Delete(entity.Tablename, entity.Fieldname);
                      }
                  }

                  list.AcceptChange();
                  return 1;
              });
        }

        #endregion

        #region GetAll

        public EntityList<FieldDictionaryData> GetAll()
        {
            // The three nulls select the (string, string, int?) overload, because null cannot
            // convert to the bool of the other three-argument overload.
            return this.GetAll(null, null, null);
        }

        public EntityList<FieldDictionaryData> GetAll(int? otherConnectionStringIndex)
        {
            return this.GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// context is used as the order-by text when isOrderBy is true and as sqlText otherwise.
        /// For example, GetAll(true, x) calls GetAll(x, null, null), and GetAll(false, x) reaches
        /// GetAll(null, x, null).
        /// </summary>
        public EntityList<FieldDictionaryData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
                return this.GetAll(context, null, null);
            else
                return this.GetAll(null, context);
        }
        public EntityList<FieldDictionaryData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return this.GetAll(context, null, otherConnectionStringIndex);
            else
                return this.GetAll(null, context, otherConnectionStringIndex);
        }

        public EntityList<FieldDictionaryData> GetAll(string orderBy, string sqlText)
        {
            return this.GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Every GetAll overload ends here. The connection is closed in finally both when the DAO
        /// returns normally and when it throws.
        /// </summary>
        public EntityList<FieldDictionaryData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
       
            data.Open();
            try
            {
                FieldDictionaryDAO dao = new FieldDictionaryDAO(data);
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

        #region Get

        public EntityList<FieldDictionaryData> Get(string whereClause)
		{
            return this.Get(whereClause, null, null, null);
		}
        public EntityList<FieldDictionaryData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return this.Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// As with GetAll, context becomes orderBy when isOrderBy is true and sqlText otherwise,
        /// while whereClause is passed through unchanged.
        /// </summary>
        public EntityList<FieldDictionaryData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
                return this.Get(whereClause, context, null, null);
            else
                return this.Get(whereClause, null, context);
        }
        public EntityList<FieldDictionaryData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return this.Get(whereClause, context, null, otherConnectionStringIndex);
            else
                return this.Get(whereClause, null, context, otherConnectionStringIndex);
        }

        public EntityList<FieldDictionaryData> Get(string whereClause, string orderBy, string sqlText)
        {
            return this.Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// Every Get overload ends here. whereClause, orderBy and sqlText reach the DAO as given,
        /// with null for any part the calling overload did not supply.
        /// </summary>
        public EntityList<FieldDictionaryData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
         
            data.Open();
            try
            {
                FieldDictionaryDAO dao = new FieldDictionaryDAO(data);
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

        public FieldDictionaryData GetByPrimaryKey(string tablename, string fieldname)
        {
            return this.GetByPrimaryKey(tablename, fieldname, null, null);
        }
        public FieldDictionaryData GetByPrimaryKey(string tablename, string fieldname, int? otherConnectionStringIndex)
        {
            return this.GetByPrimaryKey(tablename, fieldname, null, otherConnectionStringIndex);
        }

        public FieldDictionaryData GetByPrimaryKey(string tablename, string fieldname, string sqlText)
        {
            return this.GetByPrimaryKey(tablename, fieldname, sqlText, null);
        }
        /// <summary>
        /// All GetByPrimaryKey overloads end here, with a null sqlText or connection index for
        /// whatever the caller left out. The result is the single entity the DAO returns for the
        /// table name and field name pair.
        /// </summary>
        public FieldDictionaryData GetByPrimaryKey(string tablename, string fieldname, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
         
            data.Open();
            try
            {
                FieldDictionaryDAO dao = new FieldDictionaryDAO(data);
                return dao.GetByPrimaryKey(tablename, fieldname, sqlText);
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
