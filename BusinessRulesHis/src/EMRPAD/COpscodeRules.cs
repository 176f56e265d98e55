/*
 * Exposes insert, update, delete, save and query operations for COpscodeData entities through
 * COpscodeDAO, on a connection chosen by an optional connection-string index. Each operation has
 * an overload without the index that passes null to the full overload. Write operations go through
 * Common, which opens the connection, runs a lambda against the DAO inside a SingleTransaction and
 * commits or rolls back. Reads open and close a connection without a transaction. Save checks each
 * entity's EditState to pick Insert, Update or Delete, and for lists it also deletes the entities
 * held in DeleteList.
 */
namespace BusinessRules.His.EMRPAD
{
    /// <summary>
    /// The connection comes from BusinessRulesBase.GetDataAccessByConnectionStringIndex, so the
    /// same index given to different methods reaches the same configured data source.
    /// </summary>
    public class COpscodeRules : SystemFramework.NewCommon.BusinessRulesBase, IBusinessRules.His.EMRPAD.ICOpscodeRules
    {
        /// <summary>
        /// Shared transaction wrapper: func receives the open data access and a DAO bound to it,
        /// and its return value is passed back only after a successful commit. Any exception thrown
        /// inside func rolls the transaction back and is rethrown as LogonException.
        /// </summary>
        private int Common(int? otherConnectionStringIndex,
            System.Func<Sylatro.Data.IDataAccess, EntityDAO.His.EMRPAD.COpscodeDAO, int> func)
        {
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            Sylatro.Data.SingleTransaction tran = new Sylatro.Data.SingleTransaction(data);
            tran.Begin();
            try
            {
                EntityDAO.His.EMRPAD.COpscodeDAO dao = new EntityDAO.His.EMRPAD.COpscodeDAO(data);
                // The whole func runs in one transaction, so in the list overloads a failure on
                // any single entity rolls back all the entities written before it.
                int method_result = func(data, dao);
                tran.Commit();
                return method_result;
            }
            catch (System.Exception ex)
            {
                // Rollback comes before the wrap-and-throw, and the finally block then closes the
                // connection whether or not the rollback succeeded.
                tran.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 新增一筆記錄
        /// </summary>
        /// <param name="entity">要新增的資料</param>
        public int Insert(EntityData.His.EMRPAD.COpscodeData entity)
        {
            // Passing default(int?) means null, which leaves the connection choice to
            // GetDataAccessByConnectionStringIndex.
            return Insert(entity, default(int?));
        }
		
		/// <summary>
        /// 新增一筆記錄
        /// </summary>
        /// <param name="entity">要新增的資料</param>
		/// <param name="otherConnectionStringIndex">選擇的資料連線設定屬性索引</param>
        public int Insert(EntityData.His.EMRPAD.COpscodeData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The DAO result is cast to int and returned to the caller after the commit.
                int method_result = (int)dao.Insert(entity);
                // AcceptChange runs inside the lambda, that is before Commit, so the entity is
                // already marked unchanged when the commit itself is attempted.
                entity.AcceptChange();
                return method_result;
            });
        }

        /// <summary>
        /// 新增記錄表列的資料
        /// </summary>
        /// <param name="list">EntityList(記錄表列)</param>
        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> list)
        {
            Insert(list, default(int?));
        }

        /// <summary>
        /// 新增記錄表列的資料
        /// </summary>
        /// <param name="list">EntityList(記錄表列)</param>
        /// <param name="otherConnectionStringIndex">選擇的資料連線設定屬性索引</param>
        public void Insert(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> list, int? otherConnectionStringIndex)
        {
            // All entities are inserted in list order in one transaction, and the list is accepted
            // only after every insert has succeeded.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EntityData.His.EMRPAD.COpscodeData entity in list)
                {
                    dao.Insert(entity);
                }
                list.AcceptChange();
                // The constant 1 carries no row count; the list overloads return void and discard
                // it.
                return 1;
            });
        }

        /// <summary>
        /// 更新一筆記錄
        /// </summary>
        /// <param name="entity">要更新的資料</param>
        public int Update(EntityData.His.EMRPAD.COpscodeData entity)
        {
            return Update(entity, default(int?));
        }

        /// <summary>
        /// 更新一筆記錄
        /// </summary>
        /// <param name="entity">要更新的資料</param>
        /// <param name="otherConnectionStringIndex">選擇的資料連線設定屬性索引</param>
        public int Update(EntityData.His.EMRPAD.COpscodeData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Same pattern as the single Insert: the DAO result is cast to int and the entity
                // is accepted before the commit.
                int method_result = (int)dao.Update(entity);
                entity.AcceptChange();
                return method_result;
            });
        }

        /// <summary>
        /// 更新記錄表列的資料
        /// </summary>
        /// <param name="list">EntityList(記錄表列)</param>
        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> list)
        {
            Update(list, default(int?));
        }

        /// <summary>
        /// 更新記錄表列的資料
        /// </summary>
        /// <param name="list">EntityList(記錄表列)</param>
        /// <param name="otherConnectionStringIndex">選擇的資料連線設定屬性索引</param>
        public void Update(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> list, int? otherConnectionStringIndex)
        {
            // Every entity in the list is updated whatever its EditState, unlike Save, which skips
            // unchanged ones.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EntityData.His.EMRPAD.COpscodeData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 刪除一筆記錄
        /// </summary>
        /// <param name="opsid">OPSID</param>
        public int Delete(string opsid)
        {
            return Delete(opsid, default(int?));
        }

        /// <summary>
        /// 刪除一筆記錄
        /// </summary>
        /// <param name="opsid">OPSID</param>
        /// <param name="otherConnectionStringIndex">選擇的資料連線設定屬性索引</param>
        public int Delete(string opsid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                // The delete is by primary key alone, and the DAO's int result becomes the
                // method's return value.
                return dao.Delete(opsid);
            });
        }

        /// <summary>
        /// 刪除一筆記錄
        /// </summary>
        /// <param name="entity">要刪除的資料</param>
        public int Delete(EntityData.His.EMRPAD.COpscodeData entity)
        {
            // This overload uses only Opsid, on the connection chosen by a null index.
            return Delete(entity.Opsid);
        }

        /// <summary>
        /// 刪除一筆記錄
        /// </summary>
        /// <param name="entity">要刪除的資料</param>
        /// <param name="otherConnectionStringIndex">選擇的資料連線設定屬性索引</param>
        public int Delete(EntityData.His.EMRPAD.COpscodeData entity, int? otherConnectionStringIndex)
        {
            // Only the entity's Opsid is used, so any other field changes on the entity have no
            // effect on the delete.
            int method_result = (int)Delete(entity.Opsid, otherConnectionStringIndex);
            return method_result;
        }
        
        /// <summary>
        /// 刪除記錄表列的資料
        /// </summary>
        /// <param name="list">EntityList(記錄表列)</param>
        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> list)
        {
            Delete(list, default(int?));
        }

        /// <summary>
        /// 刪除記錄表列的資料
        /// </summary>
        /// <param name="list">EntityList(記錄表列)</param>
        /// <param name="otherConnectionStringIndex">選擇的資料連線設定屬性索引</param>
        public void Delete(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EntityData.His.EMRPAD.COpscodeData entity in list)
                {
                    // Each entity is deleted by its Opsid in one transaction, and unlike Insert
                    // and Update this overload does not call AcceptChange on the list.
                    dao.Delete(entity.Opsid);
                }
                return 1;
            });
        }

        /// <summary>
        /// 儲存記錄(會判斷記錄欄位資料的編輯狀態去呼叫相對應的方法)
        /// </summary>
        /// <param name="entity">要儲存的資料</param>
        public void Save(EntityData.His.EMRPAD.COpscodeData entity)
        {
            Save(entity, default(int?));
        }

        /// <summary>
        /// 儲存記錄(會判斷記錄欄位資料的編輯狀態去呼叫相對應的方法)
        /// </summary>
        /// <param name="entity">要儲存的資料</param>
        /// <param name="otherConnectionStringIndex">選擇的資料連線設定屬性索引</param>
        public void Save(EntityData.His.EMRPAD.COpscodeData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // UnChanged and any state not listed return early, so AcceptChange runs only after
                // an actual insert, update or delete.
                switch (entity.EditState)
                {
                    case SystemFramework.NewCommon.EntityState.UnChanged:
                        // Returning here still lets Common commit the empty transaction.
                        return 1;
                    case SystemFramework.NewCommon.EntityState.Modified:
                        dao.Update(entity);
                        break;
                    case SystemFramework.NewCommon.EntityState.Added:
                        dao.Insert(entity);
                        break;
                    case SystemFramework.NewCommon.EntityState.Deleted:
                        // A Deleted entity is removed by key, and the AcceptChange below then
                        // resets its state.
                        dao.Delete(entity.Opsid);
                        break;
                    default:
                        return 1;
                }
                // Accepting only after the DAO call keeps the EditState intact if the write
                // throws, so the same Save can be retried.
                entity.AcceptChange();
                return 1;
            });
        }
        /// <summary>
        /// 儲存記錄(會判斷記錄欄位資料的編輯狀態去呼叫相對應的方法)
        /// </summary>
        /// <param name="list">EntityList(記錄表列)</param>
        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> list)
        {
            Save(list, default(int?));
        }

        /// <summary>
        /// 儲存記錄(會判斷記錄欄位資料的編輯狀態去呼叫相對應的方法)
        /// </summary>
        /// <param name="list">EntityList(記錄表列)</param>
        /// <param name="otherConnectionStringIndex">選擇的資料連線設定屬性索引</param>
        public void Save(SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // A list may mix states; for example, one Added and one Modified entity in the
                // same list produce one Insert and one Update in a single transaction. States not
                // named in the switch are skipped.
                foreach (EntityData.His.EMRPAD.COpscodeData entity in list)
                {
                    switch (entity.EditState)
                    {
                        case SystemFramework.NewCommon.EntityState.UnChanged:
                            break;
                        case SystemFramework.NewCommon.EntityState.Modified:
                            dao.Update(entity);
                            break;
                        case SystemFramework.NewCommon.EntityState.Added:
                            dao.Insert(entity);
                            break;
                        case SystemFramework.NewCommon.EntityState.Deleted:
                            dao.Delete(entity.Opsid);
                            break;
                    }
                }
                // DeleteList is checked for null because it may be absent; when it is present,
                // every entity in it is deleted by Opsid after the main loop.
                if (list.DeleteList != null)
                {
                    foreach (EntityData.His.EMRPAD.COpscodeData entity in list.DeleteList)
                    {
                        dao.Delete(entity.Opsid);
                    }
                }
                // The list is accepted once, after all writes, so a failure on any entity leaves
                // every EditState as it was for a retry.
                list.AcceptChange();
                return 1;
            });
        }
		
		/// <summary>
        /// 取得資料列表
        /// </summary>
        /// <returns></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> GetAll()
        {
            return GetAll(default(string), default(string), default(int?));
        }
        
        /// <summary>
        /// 取得資料列表
        /// </summary>
		/// <param name="otherConnectionStringIndex">選擇的資料連線設定屬性索引</param>
        /// <returns></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(default(string), default(string), otherConnectionStringIndex);
        }

        /// <summary>
        /// 取得資料列表
        /// </summary>
        /// <param name="isOrderBy">第二個參數是否為OrderBy</param>
        /// <param name="context">OrderBy或SQL語法</param>
        /// <returns></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides which slot context fills: GetAll(true, "OPSID") passes it as
            // orderBy with sqlText null, while false passes it as sqlText with orderBy null.
            if (isOrderBy)
            {
                return GetAll(context, default(string), default(int?));
            }
            else
            {
                return GetAll(default(string), context, default(int?));
            }
        }

        /// <summary>
        /// 取得資料列表
        /// </summary>
        /// <param name="isOrderBy">第二個參數是否為OrderBy</param>
        /// <param name="context">OrderBy或SQL語法</param>
        /// <param name="otherConnectionStringIndex">選擇的資料連線設定屬性索引</param>
        /// <returns></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return GetAll(context, default(string), otherConnectionStringIndex);
            }
            else
            {
                return GetAll(default(string), context, otherConnectionStringIndex);
            }
        }

        /// <summary>
        /// 取得資料列表
        /// </summary>
        /// <param name="orderBy">ORDER BY(不使用時傳入null)</param>
        /// <param name="sqlText">SQL字串(不使用時傳入null)</param>
        /// <returns></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, default(int?));
        }
        
        /// <summary>
        /// 取得資料列表
        /// </summary>
        /// <param name="orderBy">ORDER BY(不使用時傳入null)</param>
        /// <param name="sqlText">SQL字串(不使用時傳入null)</param>
		/// <param name="otherConnectionStringIndex">選擇的資料連線設定屬性索引</param>
        /// <returns></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EntityDAO.His.EMRPAD.COpscodeDAO dao = new EntityDAO.His.EMRPAD.COpscodeDAO(data);
                // orderBy and sqlText are handed to the DAO unchanged; the null defaults from the
                // shorter overloads mean the clause is not used.
                return dao.GetAll(orderBy, sqlText);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        
        /// <summary>
        /// 取得資料列表
        /// </summary>
        /// <param name="whereClause">WHERE條件式的字串(不使用時傳入null)</param>
        /// <returns></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> Get(string whereClause)
        {
            return Get(whereClause, default(string), default(string), default(int?));
        }
        
        /// <summary>
        /// 取得資料列表
        /// </summary>
        /// <param name="whereClause">WHERE條件式的字串(不使用時傳入null)</param>
		/// <param name="otherConnectionStringIndex">選擇的資料連線設定屬性索引</param>
        /// <returns></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, default(string), default(string), otherConnectionStringIndex);
        }
        
        /// <summary>
        /// 取得資料列表
        /// </summary>
        /// <param name="whereClause">WHERE條件式的字串(不使用時傳入null)</param>
        /// <param name="isOrderBy">第三個參數是否為OrderBy</param>
        /// <param name="context">OrderBy或SQL語法</param>
        /// <returns></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> Get(string whereClause, bool isOrderBy, string context)
        {
            // As with GetAll, isOrderBy sends context to orderBy when true and to sqlText when
            // false, while whereClause always keeps its own slot.
            if (isOrderBy)
            {
                return Get(whereClause, context, default(string), default(int?));
            }
            else
            {
                return Get(whereClause, default(string), context, default(int?));
            }
        }

        /// <summary>
        /// 取得資料列表
        /// </summary>
        /// <param name="whereClause">WHERE條件式的字串(不使用時傳入null)</param>
        /// <param name="isOrderBy">第三個參數是否為OrderBy</param>
        /// <param name="context">OrderBy或SQL語法</param>
        /// <param name="otherConnectionStringIndex">選擇的資料連線設定屬性索引</param>
        /// <returns></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
            {
                return Get(whereClause, context, default(string), otherConnectionStringIndex);
            }
            else
            {
                return Get(whereClause, default(string), context, otherConnectionStringIndex);
            }
        }

        /// <summary>
        /// 取得資料列表
        /// </summary>
        /// <param name="whereClause">WHERE條件式的字串(不使用時傳入null)</param>
        /// <param name="orderBy">ORDER BY(不使用時傳入null)</param>
        /// <param name="sqlText">SQL字串(不使用時傳入null)</param>
        /// <returns></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, default(int?));
        }
        
        /// <summary>
        /// 取得資料列表
        /// </summary>
        /// <param name="whereClause">WHERE條件式的字串(不使用時傳入null)</param>
        /// <param name="orderBy">ORDER BY(不使用時傳入null)</param>
        /// <param name="sqlText">SQL字串(不使用時傳入null)</param>
		/// <param name="otherConnectionStringIndex">選擇的資料連線設定屬性索引</param>
        /// <returns></returns>
        public SystemFramework.NewCommon.EntityList<EntityData.His.EMRPAD.COpscodeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EntityDAO.His.EMRPAD.COpscodeDAO dao = new EntityDAO.His.EMRPAD.COpscodeDAO(data);
                // Reads run without a transaction and close the connection in finally even when
                // the DAO throws.
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 取得資料(使用主索引鍵)
        /// </summary>
                /// <param name="opsid">OPSID</param>
        /// <returns></returns>
        public EntityData.His.EMRPAD.COpscodeData GetByPrimaryKey(string opsid)
        {
            // The shorter overloads fill sqlText and the index with null and forward to the
            // three-argument version, which does the actual read.
            return GetByPrimaryKey(opsid, default(string), default(int?));
        }

        /// <summary>
        /// 取得資料(使用主索引鍵)
        /// </summary>
                /// <param name="opsid">OPSID</param>
        /// <param name="otherConnectionStringIndex">選擇的資料連線設定屬性索引</param>
        /// <returns></returns>
        public EntityData.His.EMRPAD.COpscodeData GetByPrimaryKey(string opsid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(opsid, default(string), otherConnectionStringIndex);
        }

        /// <summary>
        /// 取得資料(使用主索引鍵)
        /// </summary>
                /// <param name="opsid">OPSID</param>
        /// <param name="sqlText">SQL字串(不使用時傳入null)</param>
        /// <returns></returns>
        public EntityData.His.EMRPAD.COpscodeData GetByPrimaryKey(string opsid, string sqlText)
        {
            return GetByPrimaryKey(opsid, sqlText, default(int?));
        }

        /// <summary>
        /// 取得資料(使用主索引鍵)
        /// </summary>
                /// <param name="opsid">OPSID</param>
        /// <param name="sqlText">SQL字串(不使用時傳入null)</param>
		/// <param name="otherConnectionStringIndex">選擇的資料連線設定屬性索引</param>
        /// <returns></returns>
        public EntityData.His.EMRPAD.COpscodeData GetByPrimaryKey(string opsid, string sqlText, int? otherConnectionStringIndex)
        {
            Sylatro.Data.IDataAccess data = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();
            try
            {
                EntityDAO.His.EMRPAD.COpscodeDAO dao = new EntityDAO.His.EMRPAD.COpscodeDAO(data);
                // The lookup is by opsid, with sqlText passed through to the DAO, and the DAO's
                // result is returned as is.
                return dao.GetByPrimaryKey(opsid, sqlText);
            }
            catch (System.Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
