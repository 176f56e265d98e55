/*
 * Provides create, update, delete, save and query operations for goods barcode records, and
 * generates barcodes for batch inserts. Every write goes through one of the two private Common
 * helpers. Each helper opens the connection chosen by otherConnectionStringIndex, starts a
 * transaction, hands the lambda both the data access and a GoodsBarcodeDAO, then commits, or rolls
 * back and rethrows as LogonException. Batch insert also reads and writes a per-goods-number
 * counter through GoodsBarcodeMaxvalueDAO on the same data access, so the new barcodes and the
 * counter commit or roll back together. Queries open a connection without a transaction, and the
 * Extend methods always use the factory's default connection.
 */
using System;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using EntityDAO.His.MedicalMaterialFull;
using EntityData.His.MedicalMaterialFull;
using IBusinessRules.His.MedicalMaterialFull;
using SystemFramework.NewCommon;

namespace BusinessRules.His.MedicalMaterialFull
{
	/// <summary>
	/// 医用耗材管理-商品条码
	/// 条码规则：商品编号 + 10位流水号
	/// </summary>
    public class GoodsBarcodeRules : BusinessRulesBase, IGoodsBarcodeRules
    {
        #region Private Methods

        /// <summary>
        /// Transaction wrapper for lambdas that return int. A null index is forwarded to
        /// GetDataAccessByConnectionStringIndex unchanged. The lambda's result is returned only
        /// after Commit succeeds.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, GoodsBarcodeDAO, int> func)
        {
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            var tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                var dao = new GoodsBarcodeDAO(data);
                // The lambda receives the raw data access as well as the DAO, so it can build
                // other DAOs, such as the counter DAO, inside the same transaction.
                var result = func(data, dao);
                tran.Commit();
                return result;
            }
            catch (Exception e)
            {
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// Same wrapper for lambdas that return an EntityList. The compiler picks between the two
        /// overloads by the lambda's return type: the batch insert returns the list and binds here,
        /// while the lambdas that return 1 bind to the int overload.
        /// </summary>
        private EntityList<GoodsBarcodeData> Common(int? otherConnectionStringIndex, Func<IDataAccess, GoodsBarcodeDAO, EntityList<GoodsBarcodeData>> func)
        {
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            var tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                var dao = new GoodsBarcodeDAO(data);
                var result = func(data, dao);

                tran.Commit();
                return result;
            }
            catch (Exception e)
            {
                tran.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }

        #endregion

        /// <summary>
        /// 插入单个实体时调用到的方法
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public int Insert(GoodsBarcodeData entity)
        {
            return Insert(entity, null);
        }

        /// <summary>
        /// 插入单个实体时调用到的方法
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public int Insert(GoodsBarcodeData entity, int? otherConnectionStringIndex)
        {
            // A single insert writes entity.Barcode exactly as the caller set it, drawing no
            // serial and leaving the counter unchanged. AcceptChange runs only after the DAO
            // insert returns, so a failed insert leaves the entity's edit state as it was.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                var result = dao.Insert(entity);
                entity.AcceptChange();
                return result;
            });
        }


        /// <summary>
        /// 插入实体集时调用到的方法
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public EntityList<GoodsBarcodeData> Insert(EntityList<GoodsBarcodeData> list)
        {
            return Insert(list, null);
        }

        /// <summary>
        /// 插入实体集时调用到的方法
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public EntityList<GoodsBarcodeData> Insert(EntityList<GoodsBarcodeData> list, int? otherConnectionStringIndex)
        {
            // Assigns each item a barcode of its Goodsno followed by a 10-digit zero-padded
            // serial. It inserts the item, then saves the serial back to the counter row for that
            // goods number, all in one transaction.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int max;
                GoodsBarcodeMaxvalueDAO maxdao;
                GoodsBarcodeMaxvalueData maxdata;
                GoodsBarcodeMaxvalueData savedata;

				// The loop has no emptiness check, so an empty list commits an empty transaction
				// and is returned with AcceptChange applied.
				foreach (GoodsBarcodeData item in list)
				{
                    maxdao = new GoodsBarcodeMaxvalueDAO(data);
                    maxdata = new GoodsBarcodeMaxvalueData();
                    savedata = new GoodsBarcodeMaxvalueData();

                    // A null result means the goods number has no counter row yet. The counter row
                    // must then be inserted rather than updated, and maxindex records which of the
                    // two to do.
                    maxdata = maxdao.GetByPrimaryKey(item.Goodsno);
                    int maxindex;
                    if (maxdata == null)
                    {
                        // With no counter the serial starts at 1. For example, Goodsno "A01" with
                        // no row gives the barcode "A01" + "0000000001".
                        maxindex = 0;
                        max = 0;
                        max++;
                    }
                    else
                    {
                        maxindex = 1;
                        // With an existing counter the serial is the stored value plus one. For
                        // example, a Maxvalue of 41 gives 42 and the suffix "0000000042".
                        max = Convert.ToInt32(maxdata.Maxvalue);
                        max++;
                    }
                    // PadLeft only adds zeros and never truncates, so the suffix is always at
                    // least 10 characters. The barcode's total length depends on the length of
                    // Goodsno.
                    item.Barcode = item.Goodsno + max.ToString().PadLeft(10, '0');
                    // The item is inserted before the counter is saved. Both happen on the same
                    // data access, so a failure in either one rolls back the other.
                    dao.Insert(item);
                    savedata.Goodsnogoodsno = item.Goodsno;
                    savedata.Maxvalue = max;
                    // The counter is written before the next item is processed, so a later item in
                    // the same list with the same Goodsno reads the value just saved and gets the
                    // next serial.
                    if (maxindex == 0)
                    {
                        maxdao.Insert(savedata);
                    }
                    else if (maxindex == 1)
                    {
                        maxdao.Update(savedata);
                    }
                    
				}
				// AcceptChange runs once, after every item has been inserted. A mid-list failure
				// therefore leaves all items in their unaccepted state and rolls back every
				// insert.
				list.AcceptChange();
                return list;
            });
        }

        /// <summary>
        /// 更新单个实体时调用到的方法
        /// </summary>
        /// <param name="entity"></param>
        public int Update(GoodsBarcodeData entity)
        {
            return Update(entity, null);
        }

        /// <summary>
        /// 更新单个实体时调用到的方法
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex"></param>
        public int Update(GoodsBarcodeData entity, int? otherConnectionStringIndex)
        {
            // Update overwrites the row as the entity holds it. It returns the DAO's result, then
            // marks the entity as unchanged.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                var result = dao.Update(entity);
                entity.AcceptChange();
                return result;
            });
        }

        /// <summary>
        /// 更新实体集时调用到的方法
        /// </summary>
        /// <param name="list"></param>
        public void Update(EntityList<GoodsBarcodeData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// 更新实体集时调用到的方法
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex"></param>
        public void Update(EntityList<GoodsBarcodeData> list, int? otherConnectionStringIndex)
        {
            // Each item is updated whatever its EditState is. The constant 1 returned here only
            // satisfies the int overload of Common and is discarded.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
				foreach (GoodsBarcodeData item in list)
				{
                    dao.Update(item);
				}
				list.AcceptChange();
                return 1;
            });
        }

        public int Delete(string barcoderecordid)
        { 
            return Delete(barcoderecordid,null);
        } 

        public int Delete(string barcoderecordid,int? otherConnectionStringIndex)
        {
            // Deletes by record id inside its own transaction and returns the DAO's result.
            return Common(otherConnectionStringIndex, (data, dao) => dao.Delete(barcoderecordid));    
        }

        /// <summary>
        /// 删除单个实体时调用到的方法
        /// </summary>
        /// <param name="entity"></param>
        public int Delete(GoodsBarcodeData entity)
        {
            // Uses only the entity's Barcoderecordid. The entity's own edit state is left
            // untouched.
            return Delete(entity.Barcoderecordid);
        }

        /// <summary>
        /// 删除单个实体时调用到的方法
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex"></param>
        public int Delete(GoodsBarcodeData entity, int? otherConnectionStringIndex)
        {
            var result = Delete(entity.Barcoderecordid, otherConnectionStringIndex);            
            return result;
        }

        /// <summary>
        /// 删除实体集时调用到的方法
        /// </summary>
        /// <param name="list"></param>
        public void Delete(EntityList<GoodsBarcodeData> list)
        {
            Delete(list, null);
        }

        /// <summary>
        /// 删除实体集时调用到的方法
        /// </summary>
        /// <param name="list"></param>
        /// <param name="otherConnectionStringIndex"></param>
        public void Delete(EntityList<GoodsBarcodeData> list, int? otherConnectionStringIndex)
        {
            // All deletes share one transaction, so if any delete throws, none of them is kept. No
            // AcceptChange is called on the list.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
				foreach(GoodsBarcodeData item in list)
				{
                    dao.Delete(item.Barcoderecordid);
				}
                return 1;
            });
        }

        /// <summary>
        /// 保存单个实体时调用到的方法，通过实体的状态判断操作类型进行调用相应的增、删、改方法
        /// </summary>
        /// <param name="entity"></param>
        public void Save(GoodsBarcodeData entity)
        {
            Save(entity, null);
        }

        /// <summary>
        /// 保存单个实体时调用到的方法，通过实体的状态判断操作类型进行调用相应的增、删、改方法
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="otherConnectionStringIndex"></param>
        public void Save(GoodsBarcodeData entity, int? otherConnectionStringIndex)
        {
            // Dispatches on EditState: Added inserts, Modified updates, and Deleted deletes by
            // Barcoderecordid. Unlike the batch insert, an Added entity keeps the Barcode it
            // already has.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                switch(entity.EditState)
                {
                    case EntityState.Added:
						dao.Insert(entity);
                        break;
                    case EntityState.Modified:
						dao.Update(entity);
                        break;
                    case EntityState.Deleted:
						dao.Delete(entity.Barcoderecordid);
                        break;
                    // Any other state returns at once, skipping AcceptChange, so the entity's
                    // state stays as it was and the empty transaction is simply committed.
                    default: return 1;
                }
                entity.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 保存实体集时调用到的方法，通过每一个实体的状态判断其操作类型进行调用相应的增、删、改方法
        /// </summary> 
        /// <param name="list"></param>
        public void Save(EntityList<GoodsBarcodeData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// 保存实体集时调用到的方法，通过每一个实体的状态判断其操作类型进行调用相应的增、删、改方法
        /// </summary>
        /// <param name="otherConnectionStringIndex"></param>
        /// <param name="list"></param>
        public void Save(EntityList<GoodsBarcodeData> list, int? otherConnectionStringIndex)
        {
            // Applies each item's own EditState within one transaction, in list order. Items in
            // any other state are skipped by continue.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
				foreach(GoodsBarcodeData item in list)
				{
					switch(item.EditState)
					{
						case EntityState.Added:
							dao.Insert(item);
							break;
						case EntityState.Modified:
							dao.Update(item);
							break;
						case EntityState.Deleted:
							dao.Delete(item.Barcoderecordid);
							break;
						default: continue;
					}
				}

                // Entities removed from the list are held separately in DeleteList. They are
                // deleted after the loop, and a null DeleteList is skipped.
                if (list.DeleteList != null)
                {
                    foreach (GoodsBarcodeData item in list.DeleteList)
                    {
                        dao.Delete(item.Barcoderecordid);
                    }
                }
				
				// AcceptChange is called only after every insert, update and delete has succeeded,
				// and the Common helper commits afterwards.
				list.AcceptChange();
                return 1;
            });
        }

        /// <summary>
        /// 获取所有实体时调用到的方法
        /// </summary>
        /// <returns></returns>
        public EntityList<GoodsBarcodeData> GetAll()
        {
            return GetAll(null, null, null);
        }

        /// <summary>
        /// 获取所有实体时调用到的方法
        /// </summary>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public EntityList<GoodsBarcodeData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获取所有实体时调用到的方法
        /// </summary>
        /// <param name="isOrderBy">若isOrderBy ==true则表示context传输的是orderBy子句内容</param>
        /// <param name="context"></param>
        /// <returns></returns>
        public EntityList<GoodsBarcodeData> GetAll(bool isOrderBy, string context)
        {
            // The flag decides which role context plays: true passes it as orderBy, false passes
            // it as sqlText. The other of the two is sent as null.
            if (isOrderBy)
                return GetAll(context, null, null);
            else
                return GetAll(null, context, null);
        }

        /// <summary>
        /// 获取所有实体时调用到的方法
        /// </summary>
        /// <param name="isOrderBy"></param>
        /// <param name="context"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public EntityList<GoodsBarcodeData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as the overload above, with the connection index forwarded.
            if (isOrderBy)
                return GetAll(context, null, otherConnectionStringIndex);
            else
                return GetAll(null, context, otherConnectionStringIndex);
        }

        /// <summary>
        /// 获取所有实体时调用到的方法(用户最高级别的方法)
        /// </summary>
        /// <param name="orderBy"></param>
        /// <param name="sqlText"></param>
        /// <returns></returns>
        public EntityList<GoodsBarcodeData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// 获取所有实体时调用到的方法(用户最高级别的方法)
        /// </summary>
        /// <param name="orderBy"></param>
        /// <param name="sqlText"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public EntityList<GoodsBarcodeData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Query with no transaction. Both orderBy and sqlText go to the DAO unchanged, and
            // either may be null, as the overloads above pass.
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                var dao = new GoodsBarcodeDAO(data);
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

        /// <summary>
        /// 根据条件查询实体时调用到的方法
        /// </summary>
        /// <param name="whereClause"></param>
        /// <returns></returns>
        public EntityList<GoodsBarcodeData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        /// <summary>
        /// 根据条件查询实体时调用到的方法
        /// </summary>
        /// <param name="whereClause"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public EntityList<GoodsBarcodeData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 根据条件查询实体时调用到的方法
        /// </summary>
        /// <param name="whereClause"></param>
        /// <param name="isOrderBy"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public EntityList<GoodsBarcodeData> Get(string whereClause, bool isOrderBy, string context)
        {
            // whereClause is always kept. context becomes orderBy when isOrderBy is true and
            // sqlText otherwise.
            if (isOrderBy)
                return Get(whereClause, context, null, null);
            else
                return Get(whereClause, null, context, null);
        }

        /// <summary>
        /// 根据条件查询实体时调用到的方法
        /// </summary>
        /// <param name="whereClause"></param>
        /// <param name="isOrderBy"></param>
        /// <param name="context"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public EntityList<GoodsBarcodeData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as the overload above, with the connection index forwarded.
            if (isOrderBy)
                return Get(whereClause, context, null, otherConnectionStringIndex);
            else
                return Get(whereClause, null, context, otherConnectionStringIndex);
        }


        /// <summary>
        /// 根据条件查询实体时调用到的方法(用户最高级别的方法)
        /// </summary>
        /// <param name="whereClause"></param>
        /// <param name="orderBy"></param>
        /// <param name="sqlText"></param>
        /// <returns></returns>
        public EntityList<GoodsBarcodeData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// 根据条件查询实体时调用到的方法(用户最高级别的方法)
        /// </summary>
        /// <param name="whereClause"></param>
        /// <param name="orderBy"></param>
        /// <param name="sqlText"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public EntityList<GoodsBarcodeData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // Read path shared by every Get overload. It opens the chosen connection, runs the DAO
            // query, and closes the connection in finally.
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                var dao = new GoodsBarcodeDAO(data);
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
        /// 根据主键查询实体时调用到的方法
        /// </summary>
        /// <param name="barcoderecordid"></param>
        /// <returns></returns>
        public GoodsBarcodeData GetByPrimaryKey(string barcoderecordid)
        {
            // Passes null for sqlText and for the connection index, so the DAO decides how a null
            // sqlText is handled.
            return GetByPrimaryKey(barcoderecordid, null, null);
        }

        /// <summary>
        /// 根据主键查询实体时调用到的方法
        /// </summary>
        /// <param name="barcoderecordid"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public GoodsBarcodeData GetByPrimaryKey(string barcoderecordid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(barcoderecordid, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// 根据主键查询实体时调用到的方法
        /// </summary>
        /// <param name="barcoderecordid"></param>
        /// <param name="sqlText"></param>
        /// <returns></returns>
        public GoodsBarcodeData GetByPrimaryKey(string barcoderecordid, string sqlText)
        {
            return GetByPrimaryKey(barcoderecordid, sqlText, null);
        }

        /// <summary>
        /// 根据主键查询实体时调用到的方法
        /// </summary>
        /// <param name="barcoderecordid"></param>
        /// <param name="sqlText"></param>
        /// <param name="otherConnectionStringIndex"></param>
        /// <returns></returns>
        public GoodsBarcodeData GetByPrimaryKey(string barcoderecordid, string sqlText, int? otherConnectionStringIndex)
        {
            // Single-record read with no transaction. Whatever the DAO returns for a missing key
            // is passed straight back to the caller.
            var data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                var dao = new GoodsBarcodeDAO(data);
                return dao.GetByPrimaryKey(barcoderecordid, sqlText);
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

        #region Extend Methods
        /// <summary>
        /// Unlike the methods above, this one ignores connection indexes and always uses the
        /// factory's default data access. The DataSet created first is replaced by the DAO result.
        /// </summary>
        public DataSet FindAll(string barcode)
        {
            DataSet result = new DataSet();
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                GoodsBarcodeDAO dao = new GoodsBarcodeDAO(data);
                result = dao.FindAll(barcode);
                return result;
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
        /// Same default-connection pattern as FindAll, looking up by goodsid.
        /// </summary>
        public DataSet FindByGoodsID(string goodsid)
        {
            DataSet result = new DataSet();
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                GoodsBarcodeDAO dao = new GoodsBarcodeDAO(data);
                result = dao.FindByGoodsID(goodsid);
                return result;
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
        /// Takes no filter. It returns the DAO's DataSet from the default connection, which is
        /// closed in finally.
        /// </summary>
        public DataSet FindAllGoods()
        {
            DataSet result = new DataSet();
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                GoodsBarcodeDAO dao = new GoodsBarcodeDAO(data);
                result = dao.FindAllGoods();
                return result;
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
    }
}
