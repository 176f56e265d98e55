/*
 * Business rules for the clinic queue records: each public method gets a data access object, wraps
 * it in a CLINICMtQueueDAO and forwards the work to it. Inserts, updates, deletes and saves go
 * through Common, which runs the DAO calls inside one transaction on a connection picked by an
 * optional connection-string index, commits, and always closes the connection. Reads (GetAll, Get,
 * GetByPrimaryKey) open a connection without a transaction. The last three methods create their
 * connection from DataAccessFactory.instance and take no index. Overloads without an index pass
 * null, and every caught failure is rethrown as LogonException carrying the original message and
 * inner exception.
 */
using System;
using Sylatro.Data;
using IBusinessRules.His.ClinicDoctor;
using EntityDAO.His.ClinicDoctor;
using EntityDAO.His.Storeroom;
using EntityData.His.ClinicDoctor;
using SystemFramework.NewCommon;

namespace BusinessRules.His.ClinicDoctor
{
    public class CLINICMtQueueRules : BusinessRulesBase, ICLINICMtQueueRules
    {
        #region 内部变量
        /// <summary>
        /// Runs func in one transaction and returns its result after Commit. The DAO and the
        /// transaction are both built on the same data object, and func receives that object too,
        /// so it can make other calls such as MaxSerialNo on the same connection. Open and Begin
        /// run before the try, so an exception from either is not wrapped and skips both Rollback
        /// and the finally block.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, System.Func<Sylatro.Data.IDataAccess, CLINICMtQueueDAO, int> func)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            SingleTransaction tran = new SingleTransaction(data);
            tran.Begin();

            try
            {
                CLINICMtQueueDAO dao = new CLINICMtQueueDAO(data);
                // Whatever func returns is passed back unchanged; the list overloads below always
                // return 1, and their callers discard it.
                int I =func(data,dao);
                tran.Commit();
                return I;
            }
            catch (Exception ex)
            {
                tran.Rollback();
                // Rollback runs before the wrap, so none of the writes made by func stay
                // committed; callers see LogonException, with the original exception available as
                // InnerException.
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
                
            }
            finally
            {
                data.Close();
            }
        } 
        #endregion

        #region Insert
        /// <summary>
        /// Passes null as the index, which Common hands to GetDataAccessByConnectionStringIndex.
        /// </summary>
        public int Insert(CLINICMtQueueData entity)
        {
            return Insert(entity, null);
        }
        public int Insert(CLINICMtQueueData entity, int? otherConnectionStringIndex)
        {
            // Any Queueid already set by the caller is replaced by the next serial number for
            // "CLINIC_MT_QUEUE", left-padded with zeros to ten characters; for example "123"
            // becomes "0000000123". A value already ten or more characters long is left as it is.
            // The method returns the DAO's insert result.
            return Common(otherConnectionStringIndex, (data,dao) =>
            {
                //流水号
                entity.Queueid = MaxSerialNo.GetMaxSerialNo(data, "CLINIC_MT_QUEUE").PadLeft(10, '0');
                int I = dao.Insert(entity);
                // Reached only after dao.Insert returns without throwing, and still inside the
                // transaction.
                entity.AcceptChange();
                return I;
            });
        }
        public void Insert(EntityList<CLINICMtQueueData> list)
        {
            Insert(list, null);
        }
        /// <summary>
        /// Each entity gets its own serial number, fetched in list order on the shared connection,
        /// so numbers follow list order. All inserts share one transaction: if any insert throws,
        /// every insert in the list is rolled back. An empty list commits with no changes and still
        /// calls list.AcceptChange.
        /// </summary>
        public void Insert(EntityList<CLINICMtQueueData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data,dao) =>
            {
                foreach (CLINICMtQueueData entity in list)
                {
                    //流水号
                    entity.Queueid = MaxSerialNo.GetMaxSerialNo(data, "CLINIC_MT_QUEUE").PadLeft(10, '0');
                    dao.Insert(entity);
                }
                list.AcceptChange();
                return 1;
            });
              
        } 
        #endregion

        #region Update
        public int Update(CLINICMtQueueData entity)
        {
            return Update(entity, null);
        }
        /// <summary>
        /// Returns the DAO's update result and calls AcceptChange on the entity only after that
        /// update succeeds.
        /// </summary>
        public int Update(CLINICMtQueueData entity, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex,(data,dao) =>
            {
                int I =dao.Update(entity);
                entity.AcceptChange();
                return I;
            });
        }
        public void Update(EntityList<CLINICMtQueueData> list)
        {
            Update(list, null);
        }
        /// <summary>
        /// Per-entity update results are dropped; the whole list commits or rolls back together.
        /// </summary>
        public void Update(EntityList<CLINICMtQueueData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data,dao) =>
            {
                foreach (CLINICMtQueueData entity in list)
                {
                    dao.Update(entity);
                }
                list.AcceptChange();
                return 1;
            });
        } 
        #endregion

        #region Delete
        public int Delete(string queueid)
        {
            return Delete(queueid, null);
        }
        /// <summary>
        /// Returns the DAO's delete result. No AcceptChange is called, because the method only has
        /// the key and not the entity.
        /// </summary>
        public int Delete(string queueid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data,dao) =>
            {
                return dao.Delete(queueid);
            });
        }

        /// <summary>
        /// Uses only entity.Queueid; the entity's edit state is not changed.
        /// </summary>
        public int Delete(CLINICMtQueueData entity)
        {
            return Delete(entity.Queueid);
        }
        public int Delete(CLINICMtQueueData entity, int? otherConnectionStringIndex)
        {
            int I =Delete(entity.Queueid, otherConnectionStringIndex);
            return I;
        }
        public void Delete(EntityList<CLINICMtQueueData> list)
        {
            Delete(list, null);
        }
        /// <summary>
        /// Every entity is deleted by its Queueid in one transaction. Unlike the list Insert and
        /// Update, no AcceptChange is called here.
        /// </summary>
        public void Delete(EntityList<CLINICMtQueueData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex,(data,dao) =>
            {
                foreach (CLINICMtQueueData entity in list)
                {
                    dao.Delete(entity.Queueid);
                }
                return 1;
            });
        }
        #endregion

        #region Save
        public void Save(CLINICMtQueueData entity)
        {
            Save(entity, null);
        }
        /// <summary>
        /// Chooses the DAO call from EditState: Modified updates, Added inserts, and Deleted
        /// deletes by Queueid. Any other state returns at once without AcceptChange, and Common
        /// still commits the empty transaction. The Added path writes the entity's own Queueid and
        /// does not assign a serial number the way Insert does.
        /// </summary>
        public void Save(CLINICMtQueueData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data,dao) =>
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
                        dao.Delete(entity.Queueid);
                        break;
                    default:
                        return 1;
                }
                entity.AcceptChange();
                return 1;
            });          
        }
        public void Save(EntityList<CLINICMtQueueData> list)
        {
            Save(list, null);
        }
        /// <summary>
        /// Applies the same three-way choice to each entity. Entities in any other state are
        /// skipped without leaving the loop. Entities in list.DeleteList are then deleted by
        /// Queueid, and list.AcceptChange runs last, inside the transaction.
        /// </summary>
        public void Save(EntityList<CLINICMtQueueData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data,dao) =>
            {
                foreach (CLINICMtQueueData entity in list)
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
                            dao.Delete(entity.Queueid);
                            break;
                    }
                }
                // DeleteList may be null, and then this step is skipped.
                if (list.DeleteList != null)
                {
                    foreach (CLINICMtQueueData entity in list.DeleteList)
                        dao.Delete(entity.Queueid);
                }
                list.AcceptChange();
                return 1;
            });
        } 
        #endregion

        #region GetAll
        public EntityList<CLINICMtQueueData> GetAll()
        {
            return GetAll(null, null, null);
        }

        public EntityList<CLINICMtQueueData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// The flag decides which slot context fills. For example, GetAll(true, "X") calls
        /// GetAll("X", null, null) and uses "X" as orderBy, while GetAll(false, "X") calls
        /// GetAll(null, "X", null) and uses "X" as sqlText.
        /// </summary>
        public EntityList<CLINICMtQueueData> GetAll(bool isOrderBy, string context)
        {
            if (isOrderBy)
                return GetAll(context, null, null);
            else
                return GetAll(null, context, null);
        }

        public EntityList<CLINICMtQueueData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return GetAll(context, null, otherConnectionStringIndex);
            else
                return GetAll(null, context, otherConnectionStringIndex);
        }

        public EntityList<CLINICMtQueueData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Reads without a transaction. dao.GetAll builds the list before the finally block closes
        /// the connection, so the list is complete when it is returned.
        /// </summary>
        public EntityList<CLINICMtQueueData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                CLINICMtQueueDAO dao = new CLINICMtQueueDAO(data);
                return dao.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        } 
        #endregion

        #region Get
        public EntityList<CLINICMtQueueData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        public EntityList<CLINICMtQueueData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// The same flag routing as GetAll: true makes context the orderBy, false makes it the
        /// sqlText, and whereClause is passed through unchanged.
        /// </summary>
        public EntityList<CLINICMtQueueData> Get(string whereClause, bool isOrderBy, string context)
        {
            if (isOrderBy)
                return Get(whereClause, context, null, null);
            else
                return Get(whereClause, null, context, null);
        }

        public EntityList<CLINICMtQueueData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            if (isOrderBy)
                return Get(whereClause, context, null, otherConnectionStringIndex);
            else
                return Get(whereClause, null, context, otherConnectionStringIndex);
        }

        public EntityList<CLINICMtQueueData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// whereClause, orderBy and sqlText all go straight to dao.Get; this layer adds no checks
        /// of its own.
        /// </summary>
        public EntityList<CLINICMtQueueData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                CLINICMtQueueDAO dao = new CLINICMtQueueDAO(data);
                return dao.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        } 
        #endregion

        #region GetByPrimaryKey
        public CLINICMtQueueData GetByPrimaryKey(string queueid)
        {
            return GetByPrimaryKey(queueid, null, null);
        }

        public CLINICMtQueueData GetByPrimaryKey(string queueid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(queueid, null, otherConnectionStringIndex);
        }

        public CLINICMtQueueData GetByPrimaryKey(string queueid, string sqlText)
        {
            return GetByPrimaryKey(queueid, sqlText, null);
        }

        /// <summary>
        /// sqlText is passed to the DAO with the key. What comes back when no row matches is
        /// decided by the DAO.
        /// </summary>
        public CLINICMtQueueData GetByPrimaryKey(string queueid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess data = GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);
            data.Open();

            try
            {
                CLINICMtQueueDAO dao = new CLINICMtQueueDAO(data);
                return dao.GetByPrimaryKey(queueid, sqlText);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        } 
        #endregion

        #region 获取最大排队号
        /// <summary>
        /// 获取最大排队号
        /// </summary>
        /// <param name="strOfficeID"></param>
        /// <param name="strExamineName"></param>
        /// <returns></returns>
        public string GetMaxQueueNoByOfiiceIDAndExamineName(string strOfficeID, string strExamineName,string strDate)
        {
            // The connection comes from the factory default rather than
            // GetDataAccessByConnectionStringIndex. Open is inside the try here, unlike in Common,
            // so an Open failure is wrapped in LogonException and Close still runs. The DAO's
            // string result is returned as it is, without being parsed or incremented.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            try
            {
                //打开数据链接
                data.Open();
                string strQueueNo = "0";
                //创建CLINIC_MT_QUEUEDao
                CLINICMtQueueDAO CLINIC_MT_QUEUEDao = new CLINICMtQueueDAO(data);

                //调用CLINIC_MT_QUEUEDao中的GetMaxQueueNoByOfiiceIDAndExamineName方法获取数据库层的内容
                strQueueNo = CLINIC_MT_QUEUEDao.GetMaxQueueNoByOfiiceIDAndExamineName(strOfficeID, strExamineName, strDate);

                //返回结果
                return strQueueNo;
            }
            catch (Exception ex)
            {
                //把错误抛给上层
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭数据链接
                data.Close();
            }
        }

        #endregion


        #region 根据ReserveID删除数据
        /// <summary>
        /// 根据ReserveID删除数据
        /// </summary>
        /// <param name="reserveid"></param>
        /// <returns></returns>
        public int MyDelete(string reserveid)
        {
            // Deletes by reserve id on the factory connection with no transaction, and returns the
            // DAO's delete result.
            Sylatro.Data.IDataAccess data = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            try
            {
                //打开数据链接
                data.Open();
                //创建CLINIC_MT_QUEUEDao
                CLINICMtQueueDAO CLINIC_MT_QUEUEDao = new CLINICMtQueueDAO(data);

                //调用CLINIC_MT_QUEUEDao中的MyDelete方法获取数据库层的内容
                int intdelNum = CLINIC_MT_QUEUEDao.MyDelete(reserveid);

                //返回结果
                return intdelNum;
            }
            catch (Exception ex)
            {
                //把错误抛给上层
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                //关闭数据链接
                data.Close();
            }
        }

        #endregion

        #region 根据ReserceID获取数据
        /// <summary>
        /// 根据ReserceID获取数据
        /// </summary>
        /// <param name="strReserveID"></param>
        /// <returns></returns>
        public CLINICMtQueueData GetByReserveID(string strReserveID)
        {
            
            // Reads by reserve id on the factory connection and returns whatever the DAO yields,
            // with the same wrap-and-close handling as the methods above.
            Sylatro.Data.IDataAccess data =Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            try
            {
                //打开数据链接
                data.Open();
                //创建CLINIC_MT_QUEUEDao
                CLINICMtQueueDAO CLINIC_MT_QUEUEDao =new CLINICMtQueueDAO(data);

                //调用CLINIC_MT_QUEUEDao中的GetByReserveID方法获取数据库层的内容
                CLINICMtQueueData CLINIC_MT_QUEUEData =CLINIC_MT_QUEUEDao.GetByReserveID(strReserveID);


                //返回结果
                return CLINIC_MT_QUEUEData;
            }
            catch (Exception ex)
            {
                //把错误抛给上层
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);             
            }
            finally
            {
                //关闭数据链接
                data.Close();
            }
        }

        #endregion
        #region 构造函数
        /// <summary>
        /// Empty constructor; connection lookup such as GetDataAccessByConnectionStringIndex comes
        /// from BusinessRulesBase.
        /// </summary>
        public CLINICMtQueueRules()
        { }
        #endregion 
    }
}
