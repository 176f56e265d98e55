/*
 * Business rules for goods information records: each method opens a data-access connection, binds
 * a GoodsInformationDAO to it, hands the work to the DAO and closes the connection in a finally
 * block. Insert, Update, Save and Delete go through the private Common helper, which runs the DAO
 * work in one SingleTransaction, commits on success, and on any exception inside it rolls back and
 * rethrows as LogonException. Overloads without a connection index pass null on to
 * GetDataAccessByConnectionStringIndex, while the DataSet queries and InsertIn at the end always
 * use DataAccessFactory.instance.CreateDataAccess. After successful writes most methods call
 * AcceptChange on the entity or list, and reads run without a transaction.
 */
using System;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using SystemFramework.NewCommon;
using EntityData.His.MedicalMaterialFull;
using EntityDAO.His.MedicalMaterialFull;
using BusinessRules.His.Common;
using IBusinessRules.His.MedicalMaterialFull;
using System.Data;
using System.Web;
using EntityData.His.MedicalRecord;

namespace BusinessRules.His.MedicalMaterialFull
{
    /// <summary>
    /// 货品信息的BusinessesRules
    /// </summary>
    public class GoodsInformationRules : SystemFramework.NewCommon.BusinessRulesBase, IBusinessRules.His.MedicalMaterialFull.IGoodsInformationRules
    {
        #region 公共方法

        /// <summary>
        /// Runs func on the connection chosen by otherConnectionStringIndex inside one transaction
        /// and returns func's result unchanged. The delegate gets both the open IDataAccess and a
        /// DAO built on it, so every DAO call it makes shares the same connection and transaction.
        /// Callers must not open or close the connection themselves.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, GoodsInformationDAO, int> func)
        {
            // The index, null included, is passed unchanged to
            // GetDataAccessByConnectionStringIndex, which decides which connection is used.
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex); //连接数据库
            dataAccess.Open();
            // The transaction is created on the connection only after Open, so it can begin on a
            // live connection.
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();
            try
            {
                GoodsInformationDAO dao = new GoodsInformationDAO(dataAccess);
                int ret = func(dataAccess, dao);

                tran.Commit();
                return ret;
            }
            catch (Exception ex)
            {
                // Rollback undoes everything the delegate did: in a batch insert of 10 entities
                // where the 7th fails, the first 6 inserts are discarded too. The original
                // exception becomes the InnerException of a LogonException with the same message,
                // so callers see LogonException for any failure inside the transaction.
                tran.Rollback();//rollback
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure; on success it comes after Commit, on failure
                // after Rollback.
                dataAccess.Close();
            }
        }

        #endregion

        #region 对象管理

        /// <summary>
        /// 货品信息插入
        /// </summary>
        /// <param name="entity">货品信息</param>
        /// <returns>受影响的行数</returns>
        public int Insert(GoodsInformationData entity)
        {
            // A null index means the connection that GetDataAccessByConnectionStringIndex(null)
            // returns.
            return Insert(entity, null);
        }

        public int Insert(GoodsInformationData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex,
                (data, dao) =>
                    {
                        // Returns the affected-row count from dao.Insert; AcceptChange is reached
                        // only if the insert did not throw.
                        int ret = dao.Insert(entity);

                        entity.AcceptChange();
                        return ret;
                    });
        }

        /// <summary>
        /// 数据批量插入
        /// </summary>
        /// <param name="list">实体数据量</param>
        public void Insert(EntityList<GoodsInformationData> list)
        {
            Insert(list, null);
        }

        public void Insert(EntityList<GoodsInformationData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,
                (data, dao) =>
                    {
                        // Every entity is inserted whatever its EditState; one failure aborts the
                        // loop and rolls back all inserts made before it.
                        foreach (GoodsInformationData eData in list)
                        {
                            dao.Insert(eData);
                        }
                        // The list is marked accepted only after every insert has succeeded.
                        list.AcceptChange();

                        // The constant 1 keeps to Common's int signature; the void wrapper
                        // discards it.
                        return 1;
                    });
        }

        /// <summary>
        /// 新增或修改数据
        /// </summary>
        /// <param name="list">实体数据量</param>
        public void Save(EntityList<GoodsInformationData> list)
        {
            Save(list, null);
        }

        public void Save(EntityList<GoodsInformationData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,
                (data, dao) =>
                    {
                        #region

                        // Each entity's EditState decides the DAO call: Added inserts, Modified
                        // updates, Deleted deletes by key, and any other state is skipped without
                        // touching the database.
                        foreach (GoodsInformationData tmpEntity in list)
                        {
                            GoodsInformationData eData = tmpEntity;
                            switch (eData.EditState)
                            {
                                case EntityState.Added:
                                    dao.Insert(eData);
                                    break;
                                case EntityState.Modified:
                                    dao.Update(eData);
                                    break;
                                case EntityState.Deleted:
                                    // Deletion needs only the Goodsid key; the other fields of the
                                    // entity are not sent.
                                    dao.Delete(eData.Goodsid);
                                    break;
                                default:
                                    break;
                            }
                        }

                        // DeleteList holds entities taken out of the list itself; they are deleted
                        // by Goodsid after the in-list changes, and the null check covers lists
                        // that have no DeleteList.
                        if (list.DeleteList != null)
                        {
                            foreach (GoodsInformationData tmpEntity in list.DeleteList)
                            {
                                GoodsInformationData eData = tmpEntity;
                                dao.Delete(eData.Goodsid);
                            } // 提交被删除对象
                        }

                        // AcceptChange runs once for the whole list, after both loops have
                        // finished without an exception.
                        list.AcceptChange();
                        return 1;

                        #endregion
                    });
        }

        /// <summary>
        /// 将对象保存到数据库
        /// </summary>
        /// <param name="entity">货品信息</param>
        public void Save(GoodsInformationData entity)
        {
            Save(entity, null);
        }

        public void Save(GoodsInformationData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,
                (data, dao) =>
                    {
                        // Same state dispatch as the list Save, applied to a single entity.
                        switch (entity.EditState)
                        {
                            case EntityState.Added:
                                dao.Insert(entity);
                                break;
                            case EntityState.Modified:
                                dao.Update(entity);
                                break;
                            case EntityState.Deleted:
                                dao.Delete(entity.Goodsid);
                                break;
                            default:
                                // For any other state it returns 1 without a database call and
                                // without AcceptChange; Common still commits the empty
                                // transaction.
                                return 1;
                        }
                        entity.AcceptChange();
                        return 1;
                    });
        }

        /// <summary>
        /// 修改货品信息
        /// </summary>
        /// <param name="entity">货品信息</param>
        /// <returns>受影响的行数</returns>
        public int Update(GoodsInformationData entity)
        {
            return Update(entity, null);
        }

        public int Update(GoodsInformationData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex,
                                        (data, dao) =>
                                        {
                                            // The affected-row count from dao.Update is returned
                                            // to the caller; AcceptChange follows only a
                                            // successful update.
                                            int ret = dao.Update(entity);
                                            entity.AcceptChange();

                                            return ret;
                                        });
        }

        /// <summary>
        /// 将数据保存到数据库
        /// </summary>
        /// <param name="list">实体数据量</param>
        public void Update(EntityList<GoodsInformationData> list)
        {
            Update(list, null);
        }

        public void Update(EntityList<GoodsInformationData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,
                                (data, dao) =>
                                {
                                    // Every entity is updated whatever its EditState, all in the
                                    // same transaction.
                                    foreach (GoodsInformationData eData in list)
                                    {
                                        dao.Update(eData);
                                    }
                                    list.AcceptChange();
                                    return 1;
                                });
        }

        /// <summary>
        /// 删除货品信息,根据主键
        /// </summary>
        /// <returns>受影响的行数</returns>
        public int Delete(string goodsid)
        {
            return Delete(goodsid, null);
        }

        public int Delete(string goodsid, int? otherConnectionStringIndex)
        {
            // Returns the DAO's result for the key delete; no entity exists here, so nothing is
            // marked accepted.
            return Common(otherConnectionStringIndex,
                            (data, dao) => dao.Delete(goodsid));
        }

        /// <summary>
        /// 实体数据删除
        /// </summary>
        /// <param name="entity">货品信息</param>
        /// <returns>受影响的行数</returns>
        public int Delete(GoodsInformationData entity)
        {
            // Only Goodsid is used, on the default connection, and the entity is not marked
            // accepted afterwards.
            return Delete(entity.Goodsid);
        }

        public int Delete(GoodsInformationData entity, int? otherConnectionStringIndex)
        {
            // Same key delete, routed to the connection chosen by otherConnectionStringIndex.
            int intR = Delete(entity.Goodsid, otherConnectionStringIndex);

            return intR;
        }
        /// <summary>
        /// 数据批量删除
        /// </summary>
        /// <param name="list">实体数据量</param>
        public void Delete(EntityList<GoodsInformationData> list)
        {
            Delete(list, null);
        }

        public void Delete(EntityList<GoodsInformationData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,
                (data, dao) =>
                {
                    // Each entity is deleted by Goodsid whatever its EditState; unlike batch
                    // insert and update, the list is not marked accepted.
                    foreach (GoodsInformationData eData in list)
                    {
                        dao.Delete(eData.Goodsid);
                    }
                    return 1;
                });

        }
        #endregion

        #region 查找

        /// <summary>
        /// 根据传入的查询条件查询所有的货品信息列表信息
        /// 成功的话返回包含所有货品信息的EntityList<GoodsInformationData>对象
        /// </summary>
        /// <returns>包含所有货品信息的在EntityList<GoodsInformationData></returns>
        public EntityList<GoodsInformationData> GetAll()
        {
            return GetAll(null, null, null);
        }

        public EntityList<GoodsInformationData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// isOrderBy decides which slot context fills: GetAll(true, "c") becomes GetAll("c", null,
        /// null) with context as orderBy, and GetAll(false, "c") becomes GetAll(null, "c", null)
        /// with context as sqlText.
        /// </summary>
        public EntityList<GoodsInformationData> GetAll(bool isOrderBy, string context)
        {
            return isOrderBy ? GetAll(context, null, null) : GetAll(null, context, null);
        }

        public EntityList<GoodsInformationData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            return isOrderBy ? GetAll(context, null, otherConnectionStringIndex) : GetAll(null, context, otherConnectionStringIndex);
        }

        public EntityList<GoodsInformationData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Every GetAll overload ends here. The read runs without a transaction, and any exception
        /// from the DAO is rethrown as LogonException.
        /// </summary>
        public EntityList<GoodsInformationData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex); //连接数据库
            dataAccess.Open();

            try
            {
                GoodsInformationDAO dao = new GoodsInformationDAO(dataAccess);
                // The result is built before the finally block closes the connection, so the
                // returned list is complete when the caller gets it.
                return dao.GetAll(orderBy, sqlText);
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
        /// 根据传入的查询条件查询货品信息列表信息
        /// 成功的话返回包含相应货品信息的EntityList<GoodsInformationData>对象
        /// </summary>
        /// <param name="whereClause">查询条件</param>
        /// <returns>EntityList<GoodsInformationData>对象</returns>
        public EntityList<GoodsInformationData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        public EntityList<GoodsInformationData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// Same isOrderBy mapping as GetAll: context becomes orderBy when true and sqlText when
        /// false, and whereClause is passed through unchanged.
        /// </summary>
        public EntityList<GoodsInformationData> Get(string whereClause, bool isOrderBy, string context)
        {
            return isOrderBy ? Get(whereClause, context, null, null) : Get(whereClause, null, context, null);
        }

        public EntityList<GoodsInformationData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            return isOrderBy ? Get(whereClause, context, null, otherConnectionStringIndex) : Get(whereClause, null, context, otherConnectionStringIndex);
        }

        public EntityList<GoodsInformationData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// Every Get overload ends here. whereClause, orderBy and sqlText go to dao.Get unchanged,
        /// with no transaction.
        /// </summary>
        public EntityList<GoodsInformationData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex); //连接数据库
            dataAccess.Open();

            try
            {
                GoodsInformationDAO dao = new GoodsInformationDAO(dataAccess);
                return dao.Get(whereClause, orderBy, sqlText);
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
        /// 根据传入的Primary key查询货品信息的详细信息
        /// 成功的话返回包含货品信息详细信息的EntityData对象
        /// </summary>
        /// <param name="goodsid">Primary Key</param>
        /// <returns>成功的话返回包含货品信息详细信息的EntityData对象</returns>
        public GoodsInformationData GetByPrimaryKey(string goodsid)
        {
            return GetByPrimaryKey(goodsid, null, null);
        }

        public GoodsInformationData GetByPrimaryKey(string goodsid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(goodsid, null, otherConnectionStringIndex);
        }

        public GoodsInformationData GetByPrimaryKey(string goodsid, string sqlText)
        {
            return GetByPrimaryKey(goodsid, sqlText, null);
        }

        /// <summary>
        /// Every GetByPrimaryKey overload ends here. sqlText is passed to the DAO alongside the
        /// key, and failures are rethrown as LogonException.
        /// </summary>
        public GoodsInformationData GetByPrimaryKey(string goodsid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess dataAccess = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex); //连接数据库
            dataAccess.Open();

            try
            {
                GoodsInformationDAO dao = new GoodsInformationDAO(dataAccess);
                return dao.GetByPrimaryKey(goodsid, sqlText);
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




        /// <summary>
        /// 查询最大编码
        /// </summary>
        public DataSet FindMaxNum()
        {
            // The new DataSet is replaced by the DAO's result, so the value returned is whatever
            // dao.FindMaxNum gives back.
            DataSet ds = new DataSet();
            // Always uses the factory's default connection; there is no connection-index overload
            // and no transaction.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess(); //连接数据库
            dataAccess.Open();

            try
            {
                GoodsInformationDAO dao = new GoodsInformationDAO(dataAccess);
                ds = dao.FindMaxNum();
                return ds;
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
        /// 查询所有
        /// </summary>
        public DataSet FindAll()
        {
            DataSet ds = new DataSet();
            // Same pattern as FindMaxNum: default factory connection, no transaction, closed in
            // finally.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess(); //连接数据库
            dataAccess.Open();

            try
            {
                GoodsInformationDAO dao = new GoodsInformationDAO(dataAccess);
                ds = dao.FindAll();
                return ds;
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
        /// 货品基本信息保存
        /// </summary>
        public int InsertIn(GoodsInformationData entity, DataSet ds)
        {
            // Inserts the goods row and then builds the related material data from ds in one
            // transaction, so if BuildMaterialEntity throws, the goods insert is rolled back as
            // well. Unlike Common it always uses the factory connection, and it does not call
            // AcceptChange on the entity.
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess(); //连接数据库
            dataAccess.Open();
            SingleTransaction tran = new SingleTransaction(dataAccess);
            tran.Begin();

            try
            {
                GoodsInformationDAO dao = new GoodsInformationDAO(dataAccess);
                int ret = dao.Insert(entity);

                CodexChildRules rules = new CodexChildRules();
                // Receives the same open dataAccess that carries the transaction, so its work runs
                // on the connection the insert used.
                rules.BuildMaterialEntity(dataAccess, ds);

                tran.Commit();
                // Commit comes only after both steps; the return value is the insert's
                // affected-row count, not anything from BuildMaterialEntity.
                return ret;
            }
            catch (Exception ex)
            {
                tran.Rollback();//rollback
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dataAccess.Close();
            }
        }


        /// <summary>
        /// 根据条码查询条码信息
        /// </summary>
        public DataSet GetInformationAndBarcodeByBarcode(string barcode)
        {
            DataSet ds = new DataSet();
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess(); //连接数据库
            dataAccess.Open();

            try
            {
                GoodsInformationDAO dao = new GoodsInformationDAO(dataAccess);
                // The barcode string goes to the DAO unchanged, and the DataSet it returns is
                // handed straight back.
                ds = dao.GetInformationAndBarcodeByBarcode(barcode);
                return ds;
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
        /// 查询生产厂家
        /// </summary>
        public DataSet GetManufacturer(string barcode)
        {
            DataSet ds = new DataSet();
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess(); //连接数据库
            dataAccess.Open();

            try
            {
                GoodsInformationDAO dao = new GoodsInformationDAO(dataAccess);
                // Despite the barcode parameter name, the value is simply handed to
                // dao.GetManufacturer; what it is matched against is up to the DAO.
                ds = dao.GetManufacturer(barcode);
                return ds;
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
        /// 查询供应商
        /// </summary>
        public DataSet GetSupplier(string barcode)
        {
            DataSet ds = new DataSet();
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess(); //连接数据库
            dataAccess.Open();

            try
            {
                GoodsInformationDAO dao = new GoodsInformationDAO(dataAccess);
                // Same read pattern: default factory connection, no transaction, and errors
                // rethrown as LogonException.
                ds = dao.GetSupplier(barcode);
                return ds;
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
        /// 按条码查询物资信息
        /// </summary>
        public DataSet GetMedicalMaterialByBarCode(string barcode)
        {
            DataSet ds = new DataSet();
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess(); //连接数据库
            dataAccess.Open();

            try
            {
                GoodsInformationDAO dao = new GoodsInformationDAO(dataAccess);
                // The barcode goes unchanged to dao.GetMedicalMaterialByBarCode, whose DataSet is
                // returned directly.
                ds = dao.GetMedicalMaterialByBarCode(barcode);
                return ds;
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
        /// 查询标书
        /// </summary>
        public DataSet GetTenderInfomation(string barcode)
        {
            DataSet ds = new DataSet();
            IDataAccess dataAccess = DataAccessFactory.instance.CreateDataAccess(); //连接数据库
            dataAccess.Open();

            try
            {
                GoodsInformationDAO dao = new GoodsInformationDAO(dataAccess);
                // The last read uses the same pattern; the connection is closed in finally after
                // the DataSet has been obtained.
                ds = dao.GetTenderInfomation(barcode);
                return ds;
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
    }
}
