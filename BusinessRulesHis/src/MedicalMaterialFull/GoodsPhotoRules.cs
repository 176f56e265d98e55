/*
 * Provides insert, update, delete, save and query operations for GoodsPhotoData entities and
 * passes the SQL work to GoodsPhotoDAO. Every write builds a lambda and runs it through Common.
 * Common picks a connection by an optional connection-string index, runs the lambda inside one
 * transaction, then commits or rolls back and closes the connection. Reads open a connection
 * without a transaction and close it afterwards. Overloads without an index pass null through. Any
 * failure reaches the caller as a LogonException that carries the original message and inner
 * exception.
 */
using System;
using IBusinessRules.His.MedicalMaterialFull;
using EntityData.His.MedicalMaterialFull;
using EntityDAO.His.MedicalMaterialFull;
using SystemFramework.NewCommon;
using Sylatro.Data;

namespace BusinessRules.His.MedicalMaterialFull
{
    /// <summary>
    /// GoodsPhoto规则类
    /// </summary>
    public class GoodsPhotoRules: BusinessRulesBase, IGoodsPhotoRules
	{
    /// <summary>
    /// Runs func with a freshly opened connection and a new DAO inside a single transaction and
    /// returns func's result. The order is fixed: open, begin, run, commit. Any exception from the
    /// DAO, from AcceptChange inside func, or from Commit triggers Rollback. The exception is then
    /// rethrown as LogonException, so callers never see the raw exception type. The finally block
    /// closes the connection on success and failure alike.
    /// </summary>
    private TResult Common<TResult>(int? otherConnectionStringIndex, Func<IDataAccess, GoodsPhotoDAO, TResult> func)
    {
      // 1. 统一全部的数据操作类实例化，带事务统一Commit，出异常统一被回滚，统一关闭Connection等工作。
      IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
      data.Open();
      // The transaction must begin before the DAO is created and used, so that every statement
      // func issues belongs to it.
      SingleTransaction tr = new SingleTransaction(data);
      tr.Begin();

      try
      {
        GoodsPhotoDAO dao = new GoodsPhotoDAO(data);

        // The DAO is handed in alongside the data access so each lambda can issue several
        // statements that commit or roll back together.
        TResult result = func(data, dao);

        tr.Commit();

        return result;
      }
      catch (Exception e)
      {
        tr.Rollback();
        throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
      }
      finally
      {
        data.Close();
      }

    }

        #region Add/Insert
        public int Insert(GoodsPhotoData entity)
        {
            return Insert(entity, null);
        }

        public int Insert(GoodsPhotoData entity, int? otherConnectionStringIndex)
        {
          var func = (new Func<IDataAccess, GoodsPhotoDAO, int>((data, dao) =>
            {
              // The DAO's return value is passed back unchanged through Common to the caller.
              int result = dao.Insert(entity);
          		
            	// AcceptChange runs inside the transaction, so the entity's state is reset only
            	// after the insert succeeded; if AcceptChange itself throws, the insert is rolled
            	// back.
            	entity.AcceptChange();
              return result;
            }));

          return Common(otherConnectionStringIndex, func);
        }

        public void Insert(EntityList<GoodsPhotoData> list)
        {
          Insert(list, null);
        }

        public void Insert(EntityList<GoodsPhotoData> list, int? otherConnectionStringIndex)
        {
          var func = (new Func<IDataAccess, GoodsPhotoDAO, int>((data, dao) =>
            {
            	// All rows are inserted in one transaction, so a failure on any row rolls back the
            	// rows already inserted; for three entities where the second fails, none remain.
            	foreach (GoodsPhotoData entity in list)
            	{
	                dao.Insert(entity);
              }
            	
            	// The list's change state is reset once, after every row is written, and never for
            	// a partially failed batch.
            	list.AcceptChange();
            	
              // Common needs a result type; this value is ignored by the void caller.
              return 1;
            }
          ));

          Common(otherConnectionStringIndex, func);
        }   
        #endregion


        #region Update
        public int Update(GoodsPhotoData entity)
        {
            return Update(entity, null);
        }

        public int Update(GoodsPhotoData entity, int? otherConnectionStringIndex)
        {
          var func = (new Func<IDataAccess, GoodsPhotoDAO, int>((data, dao) =>
            {
              // Same flow as single insert: the DAO result is returned and the entity's state is
              // reset only after the update succeeded.
              int result = dao.Update(entity);
          
            	entity.AcceptChange();
              return result;
            }));

          return Common(otherConnectionStringIndex, func);
        }

        public void Update(EntityList<GoodsPhotoData> list)
        {
          Update(list, null);
        }

        public void Update(EntityList<GoodsPhotoData> list, int? otherConnectionStringIndex)
        {
          var func = (new Func<IDataAccess, GoodsPhotoDAO, int>((data, dao) =>
            {
            	// Updates run in one transaction; one failing row undoes every update in the
            	// batch.
            	foreach (GoodsPhotoData entity in list)
          	{
                dao.Update(entity);
              }
            	
            	list.AcceptChange();
            	
              return 1;
            }
          ));

          Common(otherConnectionStringIndex, func);
        }   
        #endregion

        #region Delete

        public int Delete(string goodsphotono)
        {
            return Delete(goodsphotono, null);
        }
        public int Delete(string goodsphotono, int? otherConnectionStringIndex)
        {
          var func = (new Func<IDataAccess, GoodsPhotoDAO, int>((data, dao) =>
            {
              // Deletes by key only, with no AcceptChange, since only the key string is available
              // here.
              return dao.Delete(goodsphotono);
            }));

          return Common(otherConnectionStringIndex, func);
        }


        public int Delete(GoodsPhotoData entity)
        {
            // Reading Goodsphotono throws on a null entity before any connection is opened.
            return Delete(entity.Goodsphotono);
        }
        public int Delete(GoodsPhotoData entity, int? otherConnectionStringIndex)
        {
            int result = Delete(entity.Goodsphotono, otherConnectionStringIndex);
        	
        	return result;
        }

        public void Delete(EntityList<GoodsPhotoData> list)
        {
          Delete(list, null);
        }

        public void Delete(EntityList<GoodsPhotoData> list, int? otherConnectionStringIndex)
        {
          var func = (new Func<IDataAccess, GoodsPhotoDAO, int>((data, dao) =>
            {
            	// Each entity is deleted by its key within one transaction; the entities' edit
            	// states are left as they are.
            	foreach (GoodsPhotoData entity in list)
          	{
	                dao.Delete(entity.Goodsphotono);
              }
              
              return 1;
            }
          ));

          Common(otherConnectionStringIndex, func);
        }     
        #endregion
        
        #region Save
        public void Save(GoodsPhotoData entity)
        {
            Save(entity, null);
        }

        public void Save(GoodsPhotoData entity, int? otherConnectionStringIndex)
        {
          var func = (new Func<IDataAccess, GoodsPhotoDAO, int>((data, dao) =>
            {
              // EditState selects the DAO call; for example, an entity marked Added is inserted
              // and then accepted.
              switch (entity.EditState)
              {
                  case EntityState.Modified:
                      dao.Update(entity);
                      break;
                      
                  case EntityState.Added :
                      dao.Insert(entity);
                      break;
                      
                  case EntityState.Deleted:
                      dao.Delete(entity.Goodsphotono);
                      break;

                  default:
                      // Any other state, such as an unchanged entity, writes nothing and skips
                      // AcceptChange; Common still commits the empty transaction.
                      return 1;
              }

              // Reached only after a successful Update, Insert or Delete, so the entity's state is
              // reset just when the database was changed.
              entity.AcceptChange();
              
              return 1;
            }
          ));

          Common(otherConnectionStringIndex, func);
        }

        public void Save(EntityList<GoodsPhotoData> list)
        {
          Save(list, null);
        }

        public void Save(EntityList<GoodsPhotoData> list, int? otherConnectionStringIndex)
        {
          var func = (new Func<IDataAccess, GoodsPhotoDAO, int>((data, dao) =>
            {
              // Entities still in the list are written according to their own state; entities in
              // any other state are skipped.
              foreach (GoodsPhotoData entity in list)
              {
                  switch (entity.EditState)
                  {
                      case EntityState.Modified:
                          dao.Update(entity);
                          break;
                          
                      case EntityState.Added :
                          dao.Insert(entity);
                          break;
                          
                      case EntityState.Deleted:
                          dao.Delete(entity.Goodsphotono);
                          break;
                  }
              }
              
              // DeleteList holds entities removed from the list, which are deleted by key after
              // the in-list changes in the same transaction; a null DeleteList is skipped.
              if(list.DeleteList != null)
              {
                  foreach (GoodsPhotoData entity in list.DeleteList)
                  {
                      dao.Delete(entity.Goodsphotono);
                  }
              }
      
      		// AcceptChange on the whole list runs only after every insert, update and delete has
      		// succeeded.
      		list.AcceptChange();
          	
              return 1;
            }
          ));

          Common(otherConnectionStringIndex, func);
        }
        #endregion
        
        #region Get
        public EntityList<GoodsPhotoData> GetAll()
        {
            return GetAll((string)null, (string)null);
        }

        public EntityList<GoodsPhotoData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll((string)null, (string)null, otherConnectionStringIndex);
        }

        /// <summary>
        /// isOrderBy decides what context means: GetAll(true, "Name") passes "Name" as orderBy with
        /// no sqlText, and GetAll(false, "Name") passes it as sqlText with no ordering.
        /// </summary>
        public EntityList<GoodsPhotoData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return GetAll(context, (string)null);
            }

            return GetAll((string)null, context);
        }

        public EntityList<GoodsPhotoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return GetAll(context, (string)null, otherConnectionStringIndex);
            }

            return GetAll((string)null, context, otherConnectionStringIndex);
        }

        public EntityList<GoodsPhotoData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Reads open a connection but no transaction. The DAO's list is returned directly, and the
        /// connection is closed in finally even when the DAO throws.
        /// </summary>
        public EntityList<GoodsPhotoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                GoodsPhotoDAO dao = new GoodsPhotoDAO(data);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        public EntityList<GoodsPhotoData> Get(string whereClause)
        {
            return Get(whereClause, (string)null, (string)null);
        }

        public EntityList<GoodsPhotoData> Get(string whereClause, int? otherConnectionStringIndex)
		{
            return Get(whereClause, (string)null, (string)null, otherConnectionStringIndex);
		}

        /// <summary>
        /// Same switch as GetAll: isOrderBy true sends context as orderBy, false sends it as
        /// sqlText, and whereClause is always passed through.
        /// </summary>
        public EntityList<GoodsPhotoData> Get(string whereClause, bool isOrderBy, string context)
		{
			if (isOrderBy)
			{
				return Get(whereClause, context, (string)null);
			}

			return Get(whereClause, (string)null, context);
		}

        public EntityList<GoodsPhotoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
		{
            if (isOrderBy)
			{
                return Get(whereClause, context, (string)null, otherConnectionStringIndex);
			}

            return Get(whereClause, (string)null, context, otherConnectionStringIndex);
		}

        public EntityList<GoodsPhotoData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// whereClause, orderBy and sqlText go to the DAO unchanged; this method adds no filtering
        /// or validation of its own.
        /// </summary>
        public EntityList<GoodsPhotoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                GoodsPhotoDAO dao = new GoodsPhotoDAO(data);
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }


        public GoodsPhotoData GetByPrimaryKey(string goodsphotono)
        {
            return GetByPrimaryKey(goodsphotono, (string)null, null);
        }
        public GoodsPhotoData GetByPrimaryKey(string goodsphotono, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(goodsphotono, (string)null, otherConnectionStringIndex);
        }

        public GoodsPhotoData GetByPrimaryKey(string goodsphotono, string sqlText)
        {
            return GetByPrimaryKey(goodsphotono, sqlText, null);
        }

        /// <summary>
        /// Looks up one entity by key with an optional sqlText, without a transaction; whatever the
        /// DAO returns for a missing key is returned as is.
        /// </summary>
        public GoodsPhotoData GetByPrimaryKey(string goodsphotono, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                GoodsPhotoDAO dao = new GoodsPhotoDAO(data);
                return dao.GetByPrimaryKey(goodsphotono, sqlText);
            }
            catch (Exception e)
            {
                throw new Sylatro.ExceptionManagement.LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
	}
}
