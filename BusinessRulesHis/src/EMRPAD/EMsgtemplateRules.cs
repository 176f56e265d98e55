using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityDAO.His.EMRPAD;
using EntityData.His.EMRPAD;
using IBusinessRules.His.EMRPAD;

namespace BusinessRules.His.EMRPAD
{
    public class EMsgtemplateRules : BusinessRulesBase, IEMsgtemplateRules
    {

        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, EMsgtemplateDAO, int> func)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            SingleTransaction transaction = new SingleTransaction(data);
            transaction.Begin();
            try
            {
                EMsgtemplateDAO dao = new EMsgtemplateDAO(data);
                int result = func(data, dao);
                transaction.Commit();
                return result;
            }
            catch (Exception ex)
            {
                transaction.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #region Insert Method
        /// <summary>
        /// Performs an insert of the EMsgtemplateData instance.
        /// </summary>
        /// <param name="entity">An instance of EMsgtemplateData</param>
        public int Insert(EntityData.His.EMRPAD.EMsgtemplateData entity)
        {
            return this.Insert(entity, null);
        }

        /// <summary>
        /// Performs an insert of the EMsgtemplateData instance.
        /// </summary>
        /// <param name="entity">An instance of EMsgtemplateData</param>
        /// <param name="otherConnectionStringIndex">ConnectionString indicato</param>
        public int Insert(EntityData.His.EMRPAD.EMsgtemplateData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
                        {
                            int rowsAffected = dao.Insert(entity);
                            entity.AcceptChange();
                            return rowsAffected;
                        });
        }

        /// <summary>
        /// Performs an insert of the EMsgtemplateData instance.
        /// </summary>
        /// <param name="list">An instance of EntityList.EMsgtemplateData</param>
        public void Insert(EntityList<EntityData.His.EMRPAD.EMsgtemplateData> list)
        {
            this.Insert(list, null);
        }

        /// <summary>
        /// Performs an insert of the EMsgtemplateData instance.
        /// </summary>
        /// <param name="list">An instance of EMsgtemplateData</param>
        /// <param name="otherConnectionStringIndex">ConnectionString indicato</param>
        public void Insert(EntityList<EntityData.His.EMRPAD.EMsgtemplateData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
                        {
                            foreach (EntityData.His.EMRPAD.EMsgtemplateData entity in list)
                            {
                                dao.Insert(entity);
                            }
                            list.AcceptChange();
                            return 1;
                        });
        }
        #endregion

        #region Update Method
        /// <summary>
        /// Performs an update of the EMsgtemplateData instance.
        /// </summary>
        /// <param name="entity">An instance of EMsgtemplateData</param>
        public int Update(EntityData.His.EMRPAD.EMsgtemplateData entity)
        {
            return this.Update(entity, null);
        }
        /// <summary>
        /// Performs an update of the EMsgtemplateData instance.
        /// </summary>
        /// <param name="entity">An instance of EMsgtemplateData</param>
        public int Update(EntityData.His.EMRPAD.EMsgtemplateData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
                        {
                            int rowsAffected = dao.Update(entity);
                            entity.AcceptChange();
                            return rowsAffected;
                        });
        }

        /// <summary>
        /// Performs an update of the EMsgtemplateData instance.
        /// </summary>
        /// <param name="list">An instance of EMsgtemplateData</param>
        public void Update(EntityList<EntityData.His.EMRPAD.EMsgtemplateData> list)
        {
            this.Update(list, null);
        }

        /// <summary>
        /// Performs an update of the EMsgtemplateData instance.
        /// </summary>
        /// <param name="list">An instance of EMsgtemplateData</param>
        public void Update(EntityList<EntityData.His.EMRPAD.EMsgtemplateData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
                        {
                            foreach (EntityData.His.EMRPAD.EMsgtemplateData entity in list)
                            {
                                dao.Update(entity);
                            }
                            list.AcceptChange();
                            return 1;
                        });
        }
        #endregion

        #region Delete Method

        /// <summary>
        /// Performs a delete of the EMsgtemplateData instance.
        /// </summary>
        /// <param name="templateid">templateid</param>
        public int Delete(System.String templateid)
        {
            return this.Delete(templateid, null);
        }

        /// <summary>
        /// Performs a delete of the EMsgtemplateData instance.
        /// </summary>
        /// <param name="templateid">templateid</param>
        /// <param name="otherConnectionStringIndex">Connectionstring indicato</param>
        public int Delete(System.String templateid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) => dao.Delete(templateid));
        }

        /// <summary>
        /// Performs a delete of the EMsgtemplateData instance.
        /// </summary>
        /// <param name="entity">An instance of EMsgtemplateData</param>
        public int Delete(EntityData.His.EMRPAD.EMsgtemplateData entity)
        {
            return this.Delete(entity.Templateid);
        }

        /// <summary>
        /// Performs a delete of the EMsgtemplateData instance.
        /// </summary>
        /// <param name="entity">An instance of EMsgtemplateData</param>
        /// <param name="otherConnectionStringIndex">Connectionstring indicato</param>
        public int Delete(EntityData.His.EMRPAD.EMsgtemplateData entity, int? otherConnectionStringIndex)
        {
            return this.Delete(entity.Templateid, otherConnectionStringIndex);
        }

        /// <summary>
        /// Performs a delete of the EMsgtemplateData instance.
        /// </summary>
        /// <param name="list">An instance of EntityList.EMsgtemplateData</param>
        public void Delete(EntityList<EntityData.His.EMRPAD.EMsgtemplateData> list)
        {
            this.Delete(list, null);
        }

        /// <summary>
        /// Performs a delete of the EMsgtemplateData instance.
        /// </summary>
        /// <param name="list">An instance of EntityList.EMsgtemplateData</param>
        /// <param name="otherConnectionStringIndex">Connectionstring indicato</param>
        public void Delete(EntityList<EntityData.His.EMRPAD.EMsgtemplateData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) => {

                foreach (EntityData.His.EMRPAD.EMsgtemplateData entity in list)
                {
                    dao.Delete(entity.Templateid);
                }
                return 1;
            });
        }

        #endregion

        #region Save Method
        /// <summary>
        /// Performs an save of the EMsgtemplateData instance.
        /// </summary>
        /// <param name="entity">An instance of EMsgtemplateData</param>
        public void Save(EntityData.His.EMRPAD.EMsgtemplateData entity)
        {
            this.Save(entity, null);
        }
        /// <summary>
        /// Performs an save of the EMsgtemplateData instance.
        /// </summary>
        /// <param name="entity">An instance of EMsgtemplateData</param>
        public void Save(EntityData.His.EMRPAD.EMsgtemplateData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) => {

                switch (entity.EditState)
                {
                    case EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case EntityState.Deleted:
                        dao.Delete(entity.Templateid);
                        break;
                    default:
                        return 1;
                }
                entity.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// Performs an save of the EMsgtemplateData instance.
        /// </summary>
        /// <param name="list">An instance of EMsgtemplateData</param>
        public void Save(EntityList<EntityData.His.EMRPAD.EMsgtemplateData> list)
        {
            this.Save(list, null);
        }

        /// <summary>
        /// Performs an save of the EMsgtemplateData instance.
        /// </summary>
        /// <param name="list">An instance of EMsgtemplateData</param>
        public void Save(EntityList<EntityData.His.EMRPAD.EMsgtemplateData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) => {

                foreach (EntityData.His.EMRPAD.EMsgtemplateData entity in list)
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
                            dao.Delete(entity.Templateid);
                            break;
                    }
                }
                if (list.DeleteList != null)
                {
                    foreach (EntityData.His.EMRPAD.EMsgtemplateData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Templateid);
                    }
                }
                list.AcceptChange();
                return 1;
            });
        }
        #endregion

        #region Get Method
        /// <summary>
        /// Get an instance of the EMsgtemplateData class.
        /// </summary>
        /// <returns>An instance of the EntityList.EMsgtemplateData class</returns>
        public EntityList<EntityData.His.EMRPAD.EMsgtemplateData> GetAll()
        {
            return this.GetAll(null, null, null);
        }

        /// <summary>
        /// Get an instance of the EMsgtemplateData class.
        /// </summary>
        /// <param name="otherConnectionStringIndex">ConnectionString indicato</param>
        /// <returns>An instance of the EntityList.EMsgtemplateData class</returns>
        public EntityList<EntityData.His.EMRPAD.EMsgtemplateData> GetAll(int? otherConnectionStringIndex)
        {
            return this.GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Get an instance of the EMsgtemplateData class.
        /// </summary>
        /// <param name="isOrderBy">Whether the context is the field name to be sorted</param>
        /// <param name="context">The field name to be sorted or the sql text</param>
        /// <returns>An instance of the EntityList.EMsgtemplateData class</returns>
        public EntityList<EntityData.His.EMRPAD.EMsgtemplateData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.GetAll(context, null, null);
            }
            return this.GetAll(null, context, null);
        }

        /// <summary>
        /// Get an instance of the EMsgtemplateData class.
        /// </summary>
        /// <param name="isOrderBy">Whether the context is the field name to be sorted</param>
        /// <param name="context">The field name to be sorted or the sql text</param>
        /// <param name="otherConnectionStringIndex">ConnectionString indicator</param>
        /// <returns>An instance of the EntityList.EMsgtemplateData class</returns>
        public EntityList<EntityData.His.EMRPAD.EMsgtemplateData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return this.GetAll(context, null, otherConnectionStringIndex);
            }
            return this.GetAll(null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// Get an instance of the EMsgtemplateData class.
        /// </summary>
        /// <param name="orderBy">The field name to be sorted</param>
        /// <returns>An instance of the EntityList.EMsgtemplateData class</returns>
        public EntityList<EntityData.His.EMRPAD.EMsgtemplateData> GetAll(string orderBy, string sqlText)
        {
            return this.GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Get an instance of the EMsgtemplateData class.
        /// </summary>
        /// <param name="orderBy">The field name to be sorted</param>
        /// <param name="otherConnectionStringIndex">ConnectionString indicator</param>
        /// <returns>An instance of the EntityList.EMsgtemplateData class</returns>
        public EntityList<EntityData.His.EMRPAD.EMsgtemplateData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EMsgtemplateDAO dao = new EMsgtemplateDAO(data);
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


        /// <summary>
        /// Gets an instance of EMsgtemplateData.
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <returns>An instance of EMsgtemplateData</returns>
        public EntityList<EntityData.His.EMRPAD.EMsgtemplateData> Get(string whereClause)
        {
            return this.Get(whereClause, null, null, null);
        }

        /// <summary>
        /// Gets an instance of EMsgtemplateData.
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <param name="otherConnectionStringIndex">Connectionstring indicato</param>
        /// <returns>An instance of EMsgtemplateData</returns>
        public EntityList<EntityData.His.EMRPAD.EMsgtemplateData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return this.Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Gets an instance of EMsgtemplateData.
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <returns>An instance of EMsgtemplateData</returns>
        public EntityList<EntityData.His.EMRPAD.EMsgtemplateData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null, null);
            }
            return this.Get(whereClause, null, context, null);
        }

        /// <summary>
        /// Gets an instance of EMsgtemplateData.
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <param name="otherConnectionStringIndex">Connectionstring indicato</param>
        /// <returns>An instance of EMsgtemplateData</returns>
        public EntityList<EntityData.His.EMRPAD.EMsgtemplateData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return this.Get(whereClause, context, null, otherConnectionStringIndex);
            }
            return this.Get(whereClause, null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// Gets an instance of EMsgtemplateData.
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <returns>An instance of EMsgtemplateData</returns>
        public EntityList<EntityData.His.EMRPAD.EMsgtemplateData> Get(string whereClause, string orderBy, string sqlText)
        {
            return this.Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// Gets an instance of EMsgtemplateData.
        /// </summary>
        /// <param name="whereClause">whereClause</param>
        /// <param name="otherConnectionStringIndex">Connectionstring indicato</param>
        /// <returns>An instance of EMsgtemplateData</returns>
        public EntityList<EntityData.His.EMRPAD.EMsgtemplateData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EMsgtemplateDAO dao = new EMsgtemplateDAO(data);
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


        /// <summary>
        /// Gets an instance of the EMsgtemplateData class, using the unique index.
        /// </summary>
        /// <param name="templateid">templateid</param>
        /// <returns>An instance of the EMsgtemplateData class</returns>
        public EntityData.His.EMRPAD.EMsgtemplateData GetByPrimaryKey(System.String templateid)
        {
            return this.GetByPrimaryKey(templateid, null, null);
        }

        /// <summary>
        /// Gets an instance of the EMsgtemplateData class, using the unique index.
        /// </summary>
        /// <param name="templateid">templateid</param>
        /// <param name="otherConnectionStringIndex">Connectionstring indicato</param>
        /// <returns>An instance of the EMsgtemplateData class</returns>
        public EntityData.His.EMRPAD.EMsgtemplateData GetByPrimaryKey(System.String templateid, int? otherConnectionStringIndex)
        {
            return this.GetByPrimaryKey(templateid, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Gets an instance of the EMsgtemplateData class, using the unique index.
        /// </summary>
        /// <param name="templateid">templateid</param>
        /// <returns>An instance of the EMsgtemplateData class</returns>
        public EntityData.His.EMRPAD.EMsgtemplateData GetByPrimaryKey(System.String templateid, string sqlText)
        {
            return this.GetByPrimaryKey(templateid, sqlText, null);
        }

        /// <summary>
        /// Gets an instance of the EMsgtemplateData class, using the unique index.
        /// </summary>
        /// <param name="templateid">templateid</param>
        /// <param name="otherConnectionStringIndex">ConnectionString indicator</param>
        /// <returns>An instance of the EMsgtemplateData class</returns>
        public EntityData.His.EMRPAD.EMsgtemplateData GetByPrimaryKey(System.String templateid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = this.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EMsgtemplateDAO dao = new EMsgtemplateDAO(data);
                return dao.GetByPrimaryKey(templateid, sqlText);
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
