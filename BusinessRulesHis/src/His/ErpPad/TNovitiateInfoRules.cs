/*
 * Wraps the data-access layer for novitiate-info records in connection and transaction handling,
 * so callers never open a connection themselves. Each write goes through Common, which opens a
 * connection chosen by an optional connection-string index, begins one transaction, hands a fresh
 * DAO to a delegate, commits and closes. Any exception rolls back and is rethrown as
 * LogonException. Read methods open and close a connection the same way but without a transaction.
 * Overloads without an index forward null, and list overloads run every entity inside one
 * transaction, so one exception undoes the whole batch.
 */
using System;
using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.ErpPad;
using IBusinessRules.His.ErpPad;
using EntityDAO.His.ErpPad;

namespace BusinessRules.His.His.ErpPad
{
    /// <summary>
    /// Declares no fields of its own; each call builds its own connection and DAO, so nothing
    /// carries over between calls.
    /// </summary>
    public class TNovitiateInfoRules: BusinessRulesBase, ITNovitiateInfoRules
    {
        /// <summary>
        /// Runs func inside one transaction and returns its result. The DAO is built on the same
        /// IDataAccess the transaction was begun on, so everything func writes commits or rolls
        /// back together.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, System.Func<IDataAccess, TNovitiateInfoDAO, int> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            // The connection has to be open before SingleTransaction is created and begun on it.
            data.Open();

            SingleTransaction trans = new SingleTransaction(data);
            trans.Begin();
            try
            {
                TNovitiateInfoDAO dao = new TNovitiateInfoDAO(data);

                int retrunValue=func(data, dao);
                // Commit is reached only when func returns normally; an exception thrown inside
                // func skips it and goes to the rollback.
                trans.Commit();

                return retrunValue;
            }
            catch (Exception e)
            {
                trans.Rollback();
                // The original exception is kept as the inner exception, so callers see
                // LogonException whatever the data layer threw.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                // Runs after a commit and also after a rollback and rethrow, so the connection is
                // released on every path.
                data.Close();
            }
        }



        #region Insert

        public int Insert(TNovitiateInfoData entity)
        {
            // Passes null as the connection index, the same value every index-less overload in
            // this class forwards.
            return Insert(entity, null);
        }


        public int Insert(TNovitiateInfoData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex,
                delegate(IDataAccess data, TNovitiateInfoDAO dao)
                {
                    int retrunValue= dao.Insert(entity);
                    // Marks the entity as saved before Common commits; an exception from Insert
                    // skips this line, so the entity keeps its pending state.
                    entity.AcceptChange();
                    return retrunValue;
                });
        }


        public void Insert(EntityList<TNovitiateInfoData> list)
        {
            Insert(list, null);
        }


        public void Insert(EntityList<TNovitiateInfoData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,
                delegate(IDataAccess data, TNovitiateInfoDAO dao)
                {
                    // Rows are inserted in list order on one transaction. Per-row counts from the
                    // DAO are not checked, and the fixed return of 1 does not reflect how many
                    // rows were written. An empty list inserts nothing and commits an empty
                    // transaction.
                    foreach (TNovitiateInfoData entity in list)
                    {
                        dao.Insert(entity);
                    }
                    // AcceptChange on the list is reached only if every insert returned without
                    // throwing.
                    list.AcceptChange();
                    return 1;
                });
        }
        #endregion


        #region Update


        public int Update(TNovitiateInfoData entity)
        {
            return Update(entity, null);
        }


        public int Update(TNovitiateInfoData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex,
                delegate(IDataAccess data, TNovitiateInfoDAO dao)
                {
                    int retrunValue= dao.Update(entity);
                    entity.AcceptChange();
                    return retrunValue;
                });
        }


        public void Update(EntityList<TNovitiateInfoData> list)
        {
            Update(list, null);
        }


        public void Update(EntityList<TNovitiateInfoData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,
                delegate(IDataAccess data, TNovitiateInfoDAO dao)
                {
                    foreach (TNovitiateInfoData entity in list)
                    {
                        // Per-row counts from dao.Update are discarded; only an exception stops
                        // the batch and rolls it back.
                        dao.Update(entity);
                    }
                    list.AcceptChange();
                    return 1;
                });
        }
        #endregion

        #region Delete

        public int Delete(String novid, String novteacherid)
        {
            return Delete(novid, novteacherid, null);
        }


        public int Delete(String novid, String novteacherid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex,
                delegate(IDataAccess data, TNovitiateInfoDAO dao)
                {
                    // The row is identified by novid and novteacherid together, and the DAO's
                    // count is returned as it is.
                    return dao.Delete(novid, novteacherid);
                });
        }


        public int Delete(TNovitiateInfoData entity)
        {
            // Only the two key fields of the entity are used; its EditState is neither read nor
            // changed.
            return Delete(entity.Novid, entity.Novteacherid);
        }


        public int Delete(TNovitiateInfoData entity, int? otherConnectionStringIndex)
        {
           int result= Delete(entity.Novid, entity.Novteacherid, otherConnectionStringIndex);
           return result;
        }


        public void Delete(EntityList<TNovitiateInfoData> list)
        {
            Delete(list, null);
        }


        public void Delete(EntityList<TNovitiateInfoData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,
                delegate(IDataAccess data, TNovitiateInfoDAO dao)
                {
                    foreach (TNovitiateInfoData entity in list)
                    {
                        // Unlike the Insert and Update list overloads, list.AcceptChange is not
                        // called after deleting, and only the entities enumerated from list are
                        // deleted, not those in list.DeleteList.
                        dao.Delete(entity.Novid, entity.Novteacherid);
                    }
                    return 1;
                });

        }
        #endregion

        #region Save


        public void Save(TNovitiateInfoData entity)
        {
            Save(entity, null);
        }


        public void Save(TNovitiateInfoData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,
                delegate(IDataAccess data, TNovitiateInfoDAO dao)
                {
                    // EditState picks the DAO call. UnChanged and any unlisted state return before
                    // AcceptChange, so such an entity is left as it is and the empty transaction
                    // still commits.
                    switch (entity.EditState)
                    {
                        case EntityState.UnChanged:
                            return 1;
                        case EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case EntityState.Deleted:
                            // A Deleted entity is removed by its key alone; AcceptChange below
                            // then runs on it as in the other cases.
                            dao.Delete(entity.Novid, entity.Novteacherid);
                            break;
                        default:
                            return 1;
                    }
                    entity.AcceptChange();
                    return 1;
                });
        }


        public void Save(EntityList<TNovitiateInfoData> list)
        {
            Save(list, null);
        }


        /// <summary>
        /// Returns false when any checked DAO call reports a count other than 1, but the
        /// transaction still commits then; only an exception rolls back. Rst is captured by the
        /// anonymous delegate, so its changes are visible after Common returns. Example: two Added
        /// entities where the second Insert returns 0 leave Rst false while the first row is
        /// committed.
        /// </summary>
        public bool Save(EntityList<TNovitiateInfoData> list, int? otherConnectionStringIndex)
        {
            bool Rst = true;
            Common(otherConnectionStringIndex,
                delegate(IDataAccess data, TNovitiateInfoDAO dao)
                {

                    // Entries in DeleteList are deleted before any entity in the list is inserted
                    // or updated, so a key removed and added again in one save is deleted before
                    // it is inserted.
                    if (list.DeleteList != null)
                    {
                        foreach (TNovitiateInfoData deleteEntity in list.DeleteList)
                        {
                            if (dao.Delete(deleteEntity.Novid, deleteEntity.Novteacherid) != 1) Rst = false;
                        }
                    }

                    foreach (TNovitiateInfoData entity in list)
                    {
                        switch (entity.EditState)
                        {
                            case EntityState.UnChanged:
                                break;
                            case EntityState.Modified:
                                if (dao.Update(entity) != 1) Rst = false;
                                break;
                            case EntityState.Added:
                                if (dao.Insert(entity) != 1) Rst = false;
                                break;
                            case EntityState.Deleted:
                                // The count for a Deleted entity inside the list is not checked,
                                // so it never clears Rst.
                                dao.Delete(entity.Novid, entity.Novteacherid);
                                break;
                            default:
                                break;
                        }
                    }
                    // The list's changes are accepted once every row call has returned, whatever
                    // value Rst ends up with.
                    list.AcceptChange();
                    return 1;
                });

            return Rst;
        }


        /// <summary>
        /// Turns a DataTable's pending changes into an EntityList and saves it through Save(list,
        /// null) in one transaction. The USERID column feeds Novid.
        /// </summary>
        public bool SaveDataTable(DataTable TableInfo)
        {
            // GetChanges returns null when the table has no rows in the requested state, hence the
            // null checks.
            DataTable table = TableInfo.GetChanges(DataRowState.Deleted);
            EntityList<TNovitiateInfoData> list = new EntityList<TNovitiateInfoData>();
            if (table != null)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    TNovitiateInfoData entity = new TNovitiateInfoData();
                    // Reading the current version of a deleted DataRow throws, so both keys are
                    // read with DataRowVersion.Original.
                    entity.Novid = table.Rows[i]["USERID", DataRowVersion.Original].ToString();
                    entity.Novteacherid = table.Rows[i]["NOVTEACHERID", DataRowVersion.Original].ToString();
                    list.DeleteList.Add(entity);
                }
            }

            // This second GetChanges also returns the deleted rows; the RowState test below skips
            // them so they are not saved twice.
            table = TableInfo.GetChanges();
            if (table != null)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    if (table.Rows[i].RowState != DataRowState.Deleted)
                    {
                        TNovitiateInfoData entity = new TNovitiateInfoData();
                        entity.Novid = table.Rows[i]["USERID"].ToString();
                        entity.Novteacherid = table.Rows[i]["NOVTEACHERID"].ToString();

                        entity.Novwork = table.Rows[i]["NOVWORK"].ToString();
                        entity.Operatorid = table.Rows[i]["OPERATORID"].ToString();
                        // OPERATORTIME goes through ToString and DateTime.Parse with the current
                        // culture, so a DBNull or unparsable value throws FormatException before
                        // Save runs and nothing is written.
                        entity.Operatortime = DateTime.Parse(table.Rows[i]["OPERATORTIME"].ToString());
                        // Deleted rows were skipped and GetChanges returns only changed rows, so
                        // the UnChanged fallback applies only to other states, which Save then
                        // ignores.
                        if (table.Rows[i].RowState == DataRowState.Added)
                            entity.EditState = EntityState.Added;
                        else if (table.Rows[i].RowState == DataRowState.Modified)
                            entity.EditState = EntityState.Modified;
                        else
                            entity.EditState = EntityState.UnChanged;

                        list.Add(entity);
                    }
                }
            }
            // The bool from Save is returned, so false means some DAO call reported a count other
            // than 1 even though the changes committed. The DataTable itself is not accepted here,
            // so its rows keep their RowState.
            return this.Save(list, null);

        }
        #endregion

        #region GetAll


        public EntityList<TNovitiateInfoData> GetAll()
        {
            return GetAll(null, null);
        }


        public EntityList<TNovitiateInfoData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        public EntityList<TNovitiateInfoData> GetAll(bool isOrderBy, string context)
        {
            // isOrderBy decides which slot context fills: true passes it as orderBy and false as
            // sqlText, with the other left null.
            if (isOrderBy)
            {
                return GetAll(context, null);
            }
            else
            {
                return GetAll(null, context);
            }
        }

        public EntityList<TNovitiateInfoData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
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

        public EntityList<TNovitiateInfoData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }


        /// <summary>
        /// Reads run without a transaction: the connection is opened, the DAO query runs, and
        /// finally closes the connection even if the query throws.
        /// </summary>
        public EntityList<TNovitiateInfoData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                TNovitiateInfoDAO dao = new TNovitiateInfoDAO(data);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception e)
            {
                // Query failures are wrapped as LogonException, the same as on the write paths.
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

       
        #endregion

        #region Get


        public EntityList<TNovitiateInfoData> Get(string whereClause)
        {
            return Get(whereClause, null, null);
        }


        public EntityList<TNovitiateInfoData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }



        /// <summary>
        /// Same routing as GetAll(bool, string): context becomes orderBy when isOrderBy is true and
        /// sqlText otherwise.
        /// </summary>
        public EntityList<TNovitiateInfoData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, null);
            }
            else
            {
                return Get(whereClause, null, context);
            }
        }

        public EntityList<TNovitiateInfoData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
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

        public EntityList<TNovitiateInfoData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }


        public EntityList<TNovitiateInfoData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                TNovitiateInfoDAO dao = new TNovitiateInfoDAO(data);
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

        /// <summary>
        /// Both key parts are needed; null is forwarded for sqlText and for the index.
        /// </summary>
        public TNovitiateInfoData GetByPrimaryKey(String novid, String novteacherid)
        {
            return GetByPrimaryKey(novid, novteacherid, null, null);
        }


        public TNovitiateInfoData GetByPrimaryKey(String novid, String novteacherid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(novid, novteacherid, null, otherConnectionStringIndex);
        }

        public TNovitiateInfoData GetByPrimaryKey(String novid, String novteacherid, string sqlText)
        {
            return GetByPrimaryKey(novid, novteacherid, sqlText, null);
        }

        public TNovitiateInfoData GetByPrimaryKey(String novid, String novteacherid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                TNovitiateInfoDAO dao = new TNovitiateInfoDAO(data);
                return dao.GetByPrimaryKey(novid, novteacherid, sqlText);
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
        #region Common
                /// <summary>
        /// 获取指定科室能够分出的住院医师
        /// </summary>
        /// <param name="OfficeID">分组归属科室编码</param>
        /// <returns>住院医师列表</returns>
        public DataSet GetNovNotInGroup(string OfficeID)
        {
            // Always uses the null index, so unlike the other reads this one cannot target another
            // connection.
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(null);
            dataAccess.Open();

            try
            {
                TNovitiateInfoDAO dao = new TNovitiateInfoDAO(dataAccess);
                return dao.GetNovNotInGroup(OfficeID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }

        }

        /// <summary>
        /// 获取指定小组的住院医师
        /// </summary>
        /// <param name="NovTeacherID">分组编码</param>
        /// <returns>住院医师列表集</returns>
        public DataSet GetGroupNovInfo(string NovTeacherID)
        {
            // Same connection handling as GetNovNotInGroup: null index, no transaction, closed in
            // finally.
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(null);
            dataAccess.Open();

            try
            {
                TNovitiateInfoDAO dao = new TNovitiateInfoDAO(dataAccess);
                return dao.GetGroupNovInfo(NovTeacherID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }
		#endregion
	}

}
