/*
 * Wraps the data-access object for the clinic reservation table in connection and transaction
 * handling, so callers never open connections themselves. Every insert, update, delete and save
 * goes through the shared Common helper: it opens a connection, begins a transaction, runs a
 * lambda against a fresh data-access object and then commits, or rolls back on failure. Reads and
 * the named Find queries open a connection without a transaction and close it in finally. Methods
 * that take an optional connection index resolve it through the base class, while the named
 * queries and MyInsert use the factory's default data access. Failures inside the try blocks reach
 * callers as LogonException wrapping the original.
 */
using System;

using System.Data;

using Sylatro.Data;
using Sylatro.ExceptionManagement;

using SystemFramework.NewCommon;

namespace BusinessRules.His.ClinicDoctor
{
    /// <summary>
    /// The class declares no fields, so each call builds its own data access and data-access object
    /// and no state carries over between calls; most operations come in pairs where the shorter
    /// overload passes a null connection index to the longer one.
    /// </summary>
    public class CLINICMtReserveRules : BusinessRulesBase
    {
        #region 公用方法

        /// <summary>
        /// The lambda receives both the opened data access and a data-access object built on it, so
        /// it can also call other helpers such as the serial-number lookup on the same connection;
        /// its return value becomes Common's result.
        /// </summary>
        private int Common(int? otherConnectionStringIndex, Func<IDataAccess, EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO, int> func)
        {
            // The index is passed straight to the base class; the short overloads pass null here,
            // and how null is resolved is left to the base method.
            IDataAccess myData = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            // Open sits outside the try, so if opening fails nothing is rolled back or closed and
            // the original exception reaches the caller without the LogonException wrapper.
            myData.Open();

            // The transaction is begun on the already opened data access before any work runs, and
            // the data-access object below is built on that same data access.
            SingleTransaction myTransaction = new SingleTransaction(myData);
            myTransaction.Begin();

            try
            {
                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);

                // Whatever the lambda does, including AcceptChange calls on entities, runs before
                // Commit; an exception from the lambda skips the commit and goes to the catch.
                int result = func(myData, myDAO);

                // Commit runs only after the lambda returns without throwing; if Commit itself
                // throws, the catch below still runs the rollback.
                myTransaction.Commit();

                return result;
            }
            catch (Exception ex)
            {
                myTransaction.Rollback();

                // The new exception keeps the original message and carries the original as its
                // inner exception, so callers catch one type for any database or data-access
                // failure.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs after either commit or rollback, whether the call succeeded or not.
                myData.Close();
            }
        }

        #endregion

        #region INSERT

        public int Insert(EntityData.His.ClinicDoctor.CLINICMtReserveData entity)
        {
            // Uses the null connection index, which Common hands on to the base class.
            return Insert(entity, null);
        }

        public int Insert(EntityData.His.ClinicDoctor.CLINICMtReserveData entity, int? otherConnectionStringIndex)
        {
            // The entity is written with whatever Reserveid it already carries; unlike the list
            // overload, no serial number is assigned here.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Insert(entity);

                // Clearing the change state happens inside the lambda, so it is skipped when the
                // DAO insert throws and the entity keeps its pending state.
                entity.AcceptChange();

                return result;
            });
        }

        public void Insert(EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> list)
        {
            Insert(list, null);
        }

        public void Insert(EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> list, int? otherConnectionStringIndex)
        {
            // All entities are inserted in one transaction, so a failure on any one of them rolls
            // back the inserts already made in this call.
            Common(otherConnectionStringIndex, (data, dao) =>
            {

                // Each entity's Reserveid is overwritten before insert with the next serial for
                // the key "CLINIC_MT_RESERVE", left-padded with '0' to 10 characters: a serial
                // "4521" becomes "0000004521", while one already 10 or more characters long is
                // left unchanged.
                foreach (EntityData.His.ClinicDoctor.CLINICMtReserveData entity in list)
                {
                    // 得到结算序号
                    entity.Reserveid = EntityDAO.His.Storeroom.MaxSerialNo.GetMaxSerialNo(data, "CLINIC_MT_RESERVE").PadLeft(10, '0');
                    dao.Insert(entity);
                }
                // Change state is cleared once for the whole list, after every insert has
                // succeeded.
                list.AcceptChange();
                // The constant 1 only satisfies Common's return type and is discarded by this void
                // method; an empty list inserts nothing but still commits.
                return 1;
            });
        }

        #endregion

        #region MyInsert

        /// <summary>
        /// Returns the generated Reserveid so the caller learns which key the new row received.
        /// </summary>
        public string MyInsert(EntityData.His.ClinicDoctor.CLINICMtReserveData entity)
        {
            // Uses the factory's default data access and ignores any connection index; no
            // SingleTransaction is begun, so the serial lookup and the insert are not wrapped in a
            // transaction here.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                // Open is inside the try here, so a failure to open is also wrapped in
                // LogonException and Close still runs in finally.
                data.Open();

                string result = "";

                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO dao = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(data);

                // Same key format as the list insert: the next serial for "CLINIC_MT_RESERVE",
                // left-padded with '0' to 10 characters.
                result = EntityDAO.His.Storeroom.MaxSerialNo.GetMaxSerialNo(data, "CLINIC_MT_RESERVE").PadLeft(10, '0');
                entity.Reserveid = result;
                dao.Insert(entity);
                // AcceptChange is not called, so the entity keeps the edit state it had before the
                // insert.
                return result;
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

        #region UPDATE

        public int Update(EntityData.His.ClinicDoctor.CLINICMtReserveData entity)
        {
            // Delegates with a null connection index.
            return Update(entity, null);
        }

        public int Update(EntityData.His.ClinicDoctor.CLINICMtReserveData entity, int? otherConnectionStringIndex)
        {
            // Returns the count the DAO update reports; the entity's change state is cleared only
            // if the update did not throw.
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                int result = dao.Update(entity);

                entity.AcceptChange();

                return result;
            });
        }

        public void Update(EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> list)
        {
            Update(list, null);
        }

        /// <summary>
        /// All updates share one transaction, so one failing update rolls back the others made in
        /// this call.
        /// </summary>
        public void Update(EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EntityData.His.ClinicDoctor.CLINICMtReserveData entity in list)
                {
                    // The per-row results are not checked, so an update that matches no row does
                    // not stop the loop.
                    dao.Update(entity);
                }

                // Change state is cleared for the whole list only after every update has returned.
                list.AcceptChange();
                return 1;
            });
        }

        #endregion

        #region DELETE

        public int Delete(string reserveid)
        {
            return Delete(reserveid, null);
        }

        /// <summary>
        /// Deletes by primary key alone and returns the DAO's count; no entity exists here whose
        /// state would need clearing.
        /// </summary>
        public int Delete(string reserveid, int? otherConnectionStringIndex)
        {
            return Common(otherConnectionStringIndex, (data, dao) =>
            {
                return dao.Delete(reserveid);
            });
        }

        public int Delete(EntityData.His.ClinicDoctor.CLINICMtReserveData entity)
        {
            // Only the entity's Reserveid is used; its other values and its edit state are ignored
            // and left unchanged.
            return Delete(entity.Reserveid);
        }

        public int Delete(EntityData.His.ClinicDoctor.CLINICMtReserveData entity, int? otherConnectionStringIndex)
        {
            // Forwards the key and index to the string overload, which runs its own transaction.
            int result = Delete(entity.Reserveid, otherConnectionStringIndex);

            return result;
        }

        public void Delete(EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> list)
        {
            Delete(list, null);
        }

        public void Delete(EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> list, int? otherConnectionStringIndex)
        {
            // All keys are deleted in one transaction; an empty list deletes nothing and still
            // commits.
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EntityData.His.ClinicDoctor.CLINICMtReserveData entity in list)
                {
                    dao.Delete(entity.Reserveid);
                }

                // 不用 AcceptChange, 因为进入的 list 就是调用者自己 delete LIST
                return 1;
            });
        }

        #endregion

        #region Save

        public void Save(EntityData.His.ClinicDoctor.CLINICMtReserveData entity)
        {
            Save(entity, null);
        }

        public void Save(EntityData.His.ClinicDoctor.CLINICMtReserveData entity, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                // Picks the DAO call from the entity's edit state: Added inserts using its current
                // Reserveid, Modified updates, Deleted deletes by Reserveid.
                switch (entity.EditState)
                {
                    case EntityState.Added:
                    {
                        dao.Insert(entity);
                        break;
                    }
                    case EntityState.Modified:
                    {
                        dao.Update(entity);
                        break;
                    }
                    case EntityState.Deleted:
                    {
                        dao.Delete(entity.Reserveid);
                        break;
                    }
                    default:
                    {
                        // Any other state returns straight away, so nothing is written,
                        // AcceptChange is skipped and Common commits an empty transaction.
                        return 1;
                    }
                }

                // Reached only after one of the three writes succeeded.
                entity.AcceptChange();

                return 1;
            });
        }

        public void Save(EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> list)
        {
            Save(list, null);
        }

        /// <summary>
        /// Runs all writes for the list in one transaction: first each entry by its edit state,
        /// then the rows the list tracks separately in DeleteList, then one AcceptChange for the
        /// list.
        /// </summary>
        public void Save(EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> list, int? otherConnectionStringIndex)
        {
            Common(otherConnectionStringIndex, (data, dao) =>
            {
                foreach (EntityData.His.ClinicDoctor.CLINICMtReserveData entity in list)
                {
                   
                    // There is no default branch here, so entries in any other edit state are
                    // skipped without a write.
                    switch (entity.EditState)
                    {
                        case EntityState.Added:
                        {
                            dao.Insert(entity);
                            break;
                        }
                        case EntityState.Modified:
                        {
                            dao.Update(entity);
                            break;
                        }
                        case EntityState.Deleted:
                        {
                            dao.Delete(entity.Reserveid);
                            break;
                        }
                    }
                }

                // DeleteList may be null, in which case only the main entries are written.
                if (list.DeleteList != null)
                {
                    foreach (EntityData.His.ClinicDoctor.CLINICMtReserveData entity in list.DeleteList)
                    {
                      
                        // Entries in DeleteList are deleted by Reserveid alone, whatever their
                        // edit state.
                        dao.Delete(entity.Reserveid);
                    }
                }

                // Runs only after every write above succeeded; a failure leaves both the list and
                // its DeleteList with their pending changes.
                list.AcceptChange();

                return 1;
            });
        }

        #endregion

        #region GET

        public EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> GetAll()
        {
            // Null order and null SQL text leave both choices to the DAO.
            return GetAll(null, null, null);
        }

        public EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> GetAll(int? otherConnectionStringIndex)
        {
            return GetAll(null, null, otherConnectionStringIndex);
        }

        public EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> GetAll(bool isOrderBy, string context)
        {
            // The flag picks which slot receives context: GetAll(true, "X") becomes GetAll("X",
            // null, null), while GetAll(false, "X") becomes GetAll(null, "X", null).
            if (isOrderBy)
            {
                return GetAll(context, null, null);
            }
            else
            {
                return GetAll(null, context, null);
            }
        }

        public EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> GetAll(bool isOrderBy, string context, int? otherConnectionStringIndex)
        {
            // Same routing as the overload above, with the connection index passed through.
            if (isOrderBy)
            {
                return GetAll(context, null, otherConnectionStringIndex);
            }
            else
            {
                return GetAll(null, context, otherConnectionStringIndex);
            }
        }

        public EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> GetAll(string orderBy, string sqlText)
        {
            return GetAll(orderBy, sqlText, null);
        }

        /// <summary>
        /// Reads run without a transaction; the connection is resolved by index as in Common.
        /// </summary>
        public EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> GetAll(string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess myData = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            // Open sits outside the try, so a failure to open reaches the caller unwrapped and
            // Close is not called.
            myData.Open();

            try
            {
                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);

                // The list the DAO builds is returned after the finally block has closed the
                // connection.
                return myDAO.GetAll(orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myData.Close();
            }
        }

        public EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> Get(string whereClause)
        {
            return Get(whereClause, null, null, null);
        }

        public EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> Get(string whereClause, int? otherConnectionStringIndex)
        {
            return Get(whereClause, null, null, otherConnectionStringIndex);
        }

        /// <summary>
        /// The flag routes context either into the order slot or into the SQL-text slot, while
        /// whereClause always stays first: Get(w, true, "X") becomes Get(w, "X", null, null).
        /// </summary>
        public EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> Get(string whereClause, bool isOrderBy, string context)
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

        /// <summary>
        /// Same routing as the overload above, with the connection index passed through.
        /// </summary>
        public EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> Get(string whereClause, bool isOrderBy, string context, int? otherConnectionStringIndex)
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

        public EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> Get(string whereClause, string orderBy, string sqlText)
        {
            return Get(whereClause, orderBy, sqlText, null);
        }

        /// <summary>
        /// whereClause, orderBy and sqlText go to the DAO unchanged, in this order.
        /// </summary>
        public EntityList<EntityData.His.ClinicDoctor.CLINICMtReserveData> Get(string whereClause, string orderBy, string sqlText, int? otherConnectionStringIndex)
        {
            // As with GetAll, Open is outside the try, so a failure to open is not wrapped in
            // LogonException.
            IDataAccess myData = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            myData.Open();

            try
            {
                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);

                return myDAO.Get(whereClause, orderBy, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myData.Close();
            }
        }

        public EntityData.His.ClinicDoctor.CLINICMtReserveData GetByPrimaryKey(string reserveid)
        {
            return GetByPrimaryKey(reserveid, null, null);
        }

        public EntityData.His.ClinicDoctor.CLINICMtReserveData GetByPrimaryKey(string reserveid, int? otherConnectionStringIndex)
        {
            return GetByPrimaryKey(reserveid, null, otherConnectionStringIndex);
        }

        public EntityData.His.ClinicDoctor.CLINICMtReserveData GetByPrimaryKey(string reserveid, string sqlText)
        {
            return GetByPrimaryKey(reserveid, sqlText, null);
        }

        /// <summary>
        /// All GetByPrimaryKey overloads end here; sqlText and the connection index default to null
        /// in the shorter forms.
        /// </summary>
        public EntityData.His.ClinicDoctor.CLINICMtReserveData GetByPrimaryKey(string reserveid, string sqlText, int? otherConnectionStringIndex)
        {
            IDataAccess myData = base.GetDataAccessByConnectionStringIndex(otherConnectionStringIndex);

            myData.Open();

            try
            {
                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);

                // What comes back when no row has this key is decided by the DAO.
                return myDAO.GetByPrimaryKey(reserveid, sqlText);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myData.Close();
            }
        }

        /// <summary>
        /// 统计是否已经预约
        /// </summary>
        /// <param name="strOfficeID">科室编码</param>
        /// <param name="strExamineName">医生名称</param>
        /// <param name="strDate">日期</param>
        /// <returns></returns>
        public int GetAlreadRes(string strOfficeID, string strExamineName, string strDate)
        {
            // Like the other named queries below, this one uses the factory's default data access,
            // ignores any connection index and runs without a transaction.
            IDataAccess myData = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                myData.Open();

                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);

                // The three arguments are forwarded in the order office, examiner, date, and the
                // DAO's integer result is returned unchanged.
                return myDAO.GetAlreadRes(strOfficeID, strExamineName, strDate);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myData.Close();
            }
        }

        /// <summary>
        /// 根据预约流水号，查看预约信息
        /// </summary>
        /// <param name="strReserveID">预约流水号</param>
        /// <returns></returns>
        public DataSet FindReserveInfoByReserveID(string strReserveID)
        {
            // Opens the default data access, asks the DAO for the rows of one reservation and
            // closes the connection in finally.
            IDataAccess myData = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                myData.Open();

                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);
                DataSet result = myDAO.FindReserveInfoByReserveID(strReserveID);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myData.Close();
            }
        }

        /// <summary>
        /// 根据预约流水号，查找预约单处方内容
        /// </summary>
        /// <param name="strReserveID">病人预约流水号</param>
        /// <returns></returns>
        public DataSet FindRecipeByReserveID(string strReserveID, string strOfficeID, string strRegeistID, string type, bool isESCAPECHARGEMARK)
        {
            // The five arguments, including the flag isESCAPECHARGEMARK, go to the DAO unchanged
            // and in the same order.
            IDataAccess myData = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                myData.Open();

                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);
                DataSet result = myDAO.FindRecipeByReserveID(strReserveID, strOfficeID, strRegeistID, type, isESCAPECHARGEMARK);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myData.Close();
            }
        }

        /// <summary>
        /// 查看科室下所有预约信息
        /// </summary>
        /// <param name="strOfficeID">科室编码</param>
        /// <returns>DataSet</returns>
        public DataSet FindAllAlreadyRevInfo(string strOfficeID)
        {
            // Filters by office only; no date is passed, so any date limit is up to the DAO.
            IDataAccess myData = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                myData.Open();
                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);
                DataSet result = myDAO.FindAllAlreadyRevInfo(strOfficeID);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myData.Close();
            }
        }


        /// <summary>
        /// 查看预约信息
        /// </summary>
        /// <param name="strDate">预约时间</param>
        /// <param name="strOfficeID">预约科室</param>
        /// <returns>DataSet</returns>
        public DataSet FindAllAlreadyRevInfoByDate(string strDate, string strOfficeID)
        {
            // Argument order here is date first, then office, which is the reverse of
            // FindAllAlreadyCheckInByDate.
            IDataAccess myData = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                myData.Open();
                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);
                DataSet result = myDAO.FindAllAlreadyRevInfoByDate(strDate, strOfficeID);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myData.Close();
            }
        }

        /// <summary>
        /// 根据挂号流水号以及科室医生查看预约信息
        /// </summary>
        /// <param name="strRegeistID">挂号流水号</param>
        /// <param name="strOfficeID">科室编码</param>
        /// <param name="strExamineName">检查医长名称</param>
        /// <returns>DataSet</returns>
        public DataSet FindReserveInfoByRegeistIDAndOfficeIDAndExamineName(string strRegeistID, string strOfficeID, string strExamineName, string strReserveID, string type)
        {
            // Forwards registration id, office, examiner, reservation id and type in that order.
            IDataAccess myData = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                myData.Open();
                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);
                DataSet result = myDAO.FindReserveInfoByRegeistIDAndOfficeIDAndExamineName(strRegeistID, strOfficeID, strExamineName, strReserveID, type);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myData.Close();
            }
        }

        /// <summary>
        /// 根据预约时间和该医长查看预约信息
        /// </summary>
        /// <param name="strExamineName">医长名称</param>
        /// <param name="strDate">日期</param>
        /// <param name="strOfficeID">科室编码</param>
        /// <returns>DataSet</returns>
        public DataSet FindReserveInfoByExamineName(string strExamineName, string strDate, string strOfficeID)
        {
            // The parameter order (examiner, date, office) is the order passed to the DAO.
            IDataAccess myData = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                myData.Open();
                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);
                DataSet result = myDAO.FindReserveInfoByExamineName(strExamineName, strDate, strOfficeID);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myData.Close();
            }
        }

        /// <summary>
        /// 根据当天时间和医生，查看预约信息
        /// </summary>
        /// <param name="strExamineName">医生名称</param>
        /// <param name="strDate">日期</param>
        /// <returns></returns>
        public DataSet FindCheckInInfoByExamineName(string strExamineName, string strDate)
        {
            // Takes only examiner and date; no office code is forwarded.
            IDataAccess myData = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                myData.Open();

                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);
                DataSet result = myDAO.FindCheckInInfoByExamineName(strExamineName, strDate);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myData.Close();
            }
        }

        /// <summary>
        /// 根据挂号流水号以及科室医生，查看挂号信息
        /// </summary>
        /// <param name="strRegeistID">挂号流水号</param>
        /// <param name="strOfficeID">科室编码</param>
        /// <param name="strExamineName">医生名称</param>
        /// <returns></returns>
        public DataSet FindCheckInInfoByRegeistIDAndOfficeIDAndExamineName(string strRegeistID, string strOfficeID, string strExamineName, string strReserveID, string type)
        {
            // Same five-argument order as FindReserveInfoByRegeistIDAndOfficeIDAndExamineName, but
            // calls the DAO's check-in query.
            IDataAccess myData = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                myData.Open();

                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);
                DataSet result = myDAO.FindCheckInInfoByRegeistIDAndOfficeIDAndExamineName(strRegeistID, strOfficeID, strExamineName, strReserveID, type);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myData.Close();
            }
        }

        /// <summary>
        /// 查询科室下所有挂号流水号客户端用
        /// </summary>
        /// <param name="strOfficeID">科室编码</param>
        /// <returns>DataSet</returns>
        public DataSet FindAllAlreadyCheckIn(string strOfficeID)
        {
            // Office-only variant of the check-in listing; compare FindAllAlreadyCheckInByDate for
            // the dated form.
            IDataAccess myData = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                myData.Open();

                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);

                DataSet result = myDAO.FindAllAlreadyCheckIn(strOfficeID);

                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myData.Close();
            }
        }

        /// <summary>
        /// 查询科室下所有挂号流水号客户端用
        /// </summary>
        /// <param name="strOfficeID">科室编码</param>
        /// <param name="strDate">日期</param>
        /// <returns>DataSet</returns>
        public DataSet FindAllAlreadyCheckInByDate(string strOfficeID, string strDate)
        {
            // Argument order here is office first, then date, unlike FindAllAlreadyRevInfoByDate
            // and FindAllSuspendByDate.
            IDataAccess myData = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                myData.Open();

                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);

                DataSet result = myDAO.FindAllAlreadyCheckInByDate(strOfficeID, strDate);

                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myData.Close();
            }
        }

        /// <summary>
        /// 根据当天时间和医生，查看预约信息
        /// </summary>
        /// <param name="strExamineName">医生名称</param>
        /// <param name="strDate">日期</param>
        /// <returns></returns>
        public DataSet FindSuspendInfoByExamineName(string strExamineName, string strDate, string type)
        {
            // The extra type argument is passed through to the DAO unchanged along with examiner
            // and date.
            IDataAccess myData = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                myData.Open();

                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);
                DataSet result = myDAO.FindSuspendInfoByExamineName(strExamineName, strDate, type);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myData.Close();
            }
        }

        /// <summary>
        /// 根据挂号流水号以及科室医生，查看挂起信息
        /// </summary>
        /// <param name="strRegeistID">挂号流水号</param>
        /// <param name="strOfficeID">科室编码</param>
        /// <param name="strExamineName">医生名称</param>
        /// <returns></returns>
        public DataSet FindSuspendByRegeistIDAndOfficeIDAndExamineName(string strRegeistID, string strOfficeID, string strExamineName, string strReserveID, string strType)
        {
            // Forwards the same five values as the check-in variant, with the last one named
            // strType here.
            IDataAccess myData = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                myData.Open();

                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);
                DataSet result = myDAO.FindSuspendByRegeistIDAndOfficeIDAndExamineName(strRegeistID, strOfficeID, strExamineName, strReserveID, strType);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myData.Close();
            }
        }

        /// <summary>
        /// 查询科室下所有挂号流水号客户端用
        /// </summary>
        /// <param name="strOfficeID">科室编码</param>
        /// <returns>DataSet</returns>
        public DataSet FindAllSuspendInfo(string strOfficeID)
        {
            // Office-only variant; FindAllSuspendByDate adds a date.
            IDataAccess myData = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                myData.Open();

                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);

                DataSet result = myDAO.FindAllSuspendInfo(strOfficeID);

                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myData.Close();
            }
        }

        /// <summary>
        /// 查询科室下所有挂号流水号客户端用
        /// </summary>
        /// <param name="strOfficeID">科室编码</param>
        /// <param name="strDate">日期</param>
        /// <returns>DataSet</returns>
        public DataSet FindAllSuspendByDate(string strDate, string strOfficeID)
        {
            // Argument order is date first, then office, matching FindAllAlreadyRevInfoByDate.
            IDataAccess myData = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                myData.Open();

                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);

                DataSet result = myDAO.FindAllSuspendByDate(strDate, strOfficeID);

                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myData.Close();
            }
        }

        /// <summary>
        /// 查看本科室下已挂号病人
        /// </summary>
        /// <param name="strOfficeID">科室ID</param>
        /// <param name="strExamineName">医生名称</param>
        /// <returns>DataSet</returns>
        public DataSet FindAlreadyCheckInPatientInfoByOfficeIDAndExamineName(string strOfficeID, string strExamineName)
        {
            // Filters by office and examiner with no date; the dated form is
            // FindAlreadyCheckInPatientInfoByOfficeIDAndExamineNameAndDate.
            IDataAccess myData = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                myData.Open();

                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);
                DataSet result = myDAO.FindAlreadyCheckInPatientInfoByOfficeIDAndExamineName(strOfficeID, strExamineName);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myData.Close();
            }
        }

        /// <summary>
        /// 更新预约流水号
        /// </summary>
        /// <returns></returns>
        public int UpdateReserveID(string reserveID)
        {
            // Unlike the queries around it, this goes through Common with a null index, so the DAO
            // update runs in a transaction and any failure rolls back before being wrapped.
            return Common(null, (data, dao) =>
            {
                int result = dao.UpdateReserveID(reserveID);
                return result;
            });
        }

        /// <summary>
        /// 查询科室下医长下的全部号，为了获取最大的预约时间
        /// </summary>
        /// <param name="strOfficeID">科室编码</param>
        /// <param name="strExamineName">医长名称</param>
        /// <returns>DataSet</returns>
        public DataSet FindMaxReserverTimeByOfficeIDAndExamineName(string strOfficeID, string strExamineName)
        {
            // Returns the DAO's DataSet as is; picking the latest reservation time from it is left
            // to the caller.
            IDataAccess myData = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                myData.Open();

                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);

                DataSet result = myDAO.FindMaxReserverTimeByOfficeIDAndExamineName(strOfficeID, strExamineName);

                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myData.Close();
            }
        }

        /// <summary>
        /// 查看本科室下已挂号病人
        /// </summary>
        /// <param name="strOfficeID">科室ID</param>
        /// <param name="strExamineName">医生名称</param>
        /// <param name="strDate">日期</param>
        /// <returns>DataSet</returns>
        public DataSet FindAlreadyCheckInPatientInfoByOfficeIDAndExamineNameAndDate(string strOfficeID, string strExamineName, string strDate)
        {
            // Same as the office-and-examiner query above, with the date forwarded as a third
            // argument.
            IDataAccess myData = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                myData.Open();

                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);
                DataSet result = myDAO.FindAlreadyCheckInPatientInfoByOfficeIDAndExamineNameAndDate(strOfficeID, strExamineName, strDate);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myData.Close();
            }
        }

        /// <summary>
        /// 根据科室以及病历本号或者门诊号查询该病人预约信息
        /// </summary>
        /// <param name="strDIAGNOSEID">病历本或者门诊号</param>
        /// <param name="strOfficeID">科室编码</param>
        /// <returns></returns>
        public DataSet FindAllAlreadyRevInfoForReadCard(string strDIAGNOSEID, string strOfficeID)
        {
            // The first argument is forwarded to the DAO unchanged as the patient identifier,
            // together with the office code.
            IDataAccess myData = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                myData.Open();
                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);
                DataSet result = myDAO.FindAllAlreadyRevInfoForReadCard(strDIAGNOSEID, strOfficeID);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myData.Close();
            }
        }

        /// <summary>
        /// 根据科室以及病历本号或者门诊号查询该病人挂号信息
        /// </summary>
        /// <param name="strDIAGNOSEID">病历本或者门诊号</param>
        /// <param name="strOfficeID">科室编码</param>
        /// <returns></returns>
        public DataSet FindAllAlreadyCheckInForReadCard(string strDIAGNOSEID, string strOfficeID)
        {
            // Same inputs as FindAllAlreadyRevInfoForReadCard, but calls the DAO's check-in query.
            IDataAccess myData = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                myData.Open();
                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);
                DataSet result = myDAO.FindAllAlreadyCheckInForReadCard(strDIAGNOSEID, strOfficeID);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myData.Close();
            }
        }

        /// <summary>
        /// 根据科室以及病历本号或者门诊号查询该病人预约信息
        /// </summary>
        /// <param name="strDIAGNOSEID">病历本或者门诊号</param>
        /// <param name="strOfficeID">科室编码</param>
        /// <returns></returns>
        public DataSet FindAllSuspendForReadCard(string strDIAGNOSEID, string strOfficeID)
        {
            // Same inputs as the other read-card queries, but calls the DAO's suspend query; the
            // connection is closed in finally whether it succeeds or fails.
            IDataAccess myData = DataAccessFactory.instance.CreateDataAccess();

            try
            {
                myData.Open();
                EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO myDAO = new EntityDAO.His.ClinicDoctor.CLINICMtReserveDAO(myData);
                DataSet result = myDAO.FindAllSuspendForReadCard(strDIAGNOSEID, strOfficeID);
                return result;
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                myData.Close();
            }
        }

        #endregion
    }
}
