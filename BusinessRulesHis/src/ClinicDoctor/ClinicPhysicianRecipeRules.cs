/*
 * Business-rules layer for clinic prescription rows. Each method except the constructor gets its
 * own IDataAccess from DataAccessFactory.instance, builds a new ClinicPhysicianRecipeDAO on it
 * (plus a ClinicOperationNoDAO when numbering), calls the DAO and closes the connection in
 * finally. insertEntity, its cancel-and-reinsert overload, updateEntity and deleteEntity run
 * inside a SingleTransaction that commits on success and calls Rollback on any caught exception;
 * every other method makes its DAO call with no transaction. Before saving, the insert and update
 * paths replace each CLINICRECIPEID shorter than 10 characters with a zero-padded serial from
 * GetMaxSerialNo and number the rows that shared it in RECIPELISTNUM. GetTOTALMONEY is the one
 * method that computes a result itself, summing TOTALMONEY in memory by recipe type; exceptions
 * caught in the try blocks are rethrown as LogonException or Exception carrying the original
 * message.
 */
using System;
using System.Data;
using Sylatro.Data;
using Sylatro.ExceptionManagement;
using System.Collections;
using EntityDAO.His.ClinicDoctor;
using System.Linq;

namespace BusinessRules.His.ClinicDoctor
{
    /// <summary>
    /// Holds no fields, so results never depend on instance state or on call order. Every call
    /// opens a fresh connection and builds fresh DAOs, and nothing is carried from one call to the
    /// next.
    /// </summary>
    public class ClinicPhysicianRecipeRules
    {
        #region constructor
        /// <summary>
        /// Does nothing; no setup is needed before any method is called.
        /// </summary>
        public ClinicPhysicianRecipeRules()
        {
            
        }
        #endregion    
    
        #region business methods
        #region Insert

        /// <summary>
        /// 插入一条记录到数据库
        /// </summary>
        /// <param name="entityData">处方数据集</param>
        /// <returns>更新后的数据集</returns>
        public DataSet insertEntity(DataSet entityData)
        {
            // CreateDataAccess, Open and Begin all run before the try. An exception from any of
            // them escapes unwrapped, with no Rollback and no Close from this method. Only
            // failures after that point go through the catch and finally below.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            // Every DAO below is built on this same data object. The serial fetch and the insert
            // therefore both run on the connection this transaction was begun on, and both happen
            // before Commit.
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try
            {
                // Working values for the renumbering pass. strNewID holds the current row's id as
                // read, strTempID holds the serial fetched for it, and strTempIDRow holds the next
                // RECIPELISTNUM to assign within that group.
                string strTempID = "";
                int strTempIDRow = 0;
                string strNewID = "";
                ClinicOperationNoDAO myClinicIDDAO = new ClinicOperationNoDAO(data);
                // Captured once as a string before the loop, using the current culture's default
                // DateTime format. Every row renumbered in this call therefore gets the same
                // OPERATETIME text.
                string curOperateTime = DateTime.Now.ToString();
                // Only the first table is checked and renumbered. Any further tables in entityData
                // are left untouched here, although the whole DataSet is handed to the DAO
                // afterwards.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // Deleted rows are skipped because reading a field of a deleted DataRow
                    // throws. They stay in the DataSet that goes to the DAO.
                    if (DataRowState.Deleted == dr.RowState) continue;
                    //每行记录ID存在则循环
                    if (string.IsNullOrEmpty(dr["COORDINATORID"].ToString()))
                    {
                        // Any non-deleted row with an empty or DBNull COORDINATORID aborts the
                        // whole batch; DBNull.ToString gives "". The throw lands in the catch,
                        // which calls Rollback and rethrows as LogonException with this same
                        // message. The check is made row by row during renumbering, so rows
                        // earlier in the table may already hold new serials in memory when it
                        // fires.
                        throw new Exception("附加费,分诊号为空请重新录入");
                    }
                    // An empty or DBNull CLINICRECIPEID reads as "", which has length 0. All such
                    // rows therefore count as one temporary id and are grouped into a single
                    // recipe.
                    strNewID = dr["CLINICRECIPEID"].ToString();
                    // An id shorter than 10 characters is treated as temporary and replaced. Ids
                    // of 10 or more characters are left exactly as they are, together with their
                    // RECIPELISTNUM and OPERATETIME.
                    if (strNewID.Length < 10)
                    {
                        // One serial is fetched per distinct temporary id, not per row. The string
                        // GetMaxSerialNo returns is used as given: it is padded but never parsed
                        // or checked here.
                        strTempID = myClinicIDDAO.GetMaxSerialNo("CLINICPHYSICIANRECIPE");
                         
                        // Reset for each group, so in this overload line numbers restart at 1 for
                        // every new recipe.
                        strTempIDRow = 1;
                        foreach (DataRow drTemp in entityData.Tables[0].Rows)
                        {
                            // The inner pass also skips Deleted rows, so a deleted row sharing the
                            // temporary id keeps its old values.
                            if (DataRowState.Deleted == drTemp.RowState) continue;
                            // Exact ordinal string comparison is used. Ids that differ only in
                            // case or in surrounding spaces form separate groups and get separate
                            // serials.
                            if (strNewID == drTemp["CLINICRECIPEID"].ToString())
                            {
                                // BeginEdit defers the row's change events and constraint checks
                                // until EndEdit, so the three column writes are applied as one
                                // edit.
                                drTemp.BeginEdit();
                                // PadLeft only adds leading zeros up to 10 characters: "57"
                                // becomes "0000000057". A serial already 10 or more characters
                                // long is kept whole.
                                drTemp["CLINICRECIPEID"] = strTempID.PadLeft(10, '0');
                                // Post-increment writes the current value and then advances it, so
                                // the group's rows get 1, 2, 3 in table order.
                                drTemp["RECIPELISTNUM"] = strTempIDRow++;
                                drTemp["OPERATETIME"] = curOperateTime;
                                drTemp.EndEdit();
                            }
                        }
                    }
                }
   

                // The DAO receives the same DataSet, now carrying the assigned ids, Deleted rows
                // included. How each row state is written is decided inside
                // ClinicPhysicianRecipeDAO.insertEntity.
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                clinicphysicianrecipeDAO.insertEntity(entityData);
                // Commit is reached only when the coordinator check, every serial fetch and the
                // insert have all succeeded. Any exception skips it and goes to Rollback.
                st.Commit();
                // Returns the caller's own DataSet instance, changed in place. The caller can read
                // back the CLINICRECIPEID, RECIPELISTNUM and OPERATETIME values written above.
                return entityData;
            }
            catch (Exception ex)
            {
                // Rollback runs before the rethrow. The original exception stays reachable as
                // InnerException, and its message becomes the LogonException message.
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Close in finally runs after Commit on success and after Rollback on a caught
                // failure.
                data.Close();
            }
        }

        /// <summary>
        /// 诊后处方，更新确认处方为一张新处方
        /// </summary>
        /// <param name="dsCancel">作废处方数据集</param>
        /// <param name="dsNew">新处方数据集</param>
        public void insertEntity(DataSet dsCancel,DataSet dsNew)
        {
            // Cancels old recipe lines and inserts their replacement inside one SingleTransaction.
            // The state changes for dsCancel and the insert of dsNew are committed together, or
            // Rollback is called for both. Open and Begin sit outside the try, as in the
            // single-set insert.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();  
            SingleTransaction st = new SingleTransaction(data);
            st.Begin();
            try
            {                       
                string strTempID = "";
                int strTempIDRow = 0;                               
                string strNewID = "";
                ClinicOperationNoDAO myClinicIDDAO = new ClinicOperationNoDAO(data);
                // Created before both loops because the same DAO instance is used first for the
                // state updates and then for the insert.
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);

                // Every row of dsCancel's first table is processed with no RowState check, so the
                // set must hold no Deleted rows: reading their fields would throw and roll the
                // batch back. An empty dsCancel goes straight to the insert.
                foreach (DataRow dr in dsCancel.Tables[0].Rows)
                {                   
                    // Id and line number are trimmed and passed as strings with state 2, one call
                    // per row. Duplicate rows just repeat the same call.
                    clinicphysicianrecipeDAO.UpdateRecipeState(dr["CLINICRECIPEID"].ToString().Trim(), dr["RECIPELISTNUM"].ToString().Trim(), 2);
                }
                // Taken once, after the cancel loop, so all renumbered rows in dsNew share one
                // OPERATETIME string.
                string curOperateTime = DateTime.Now.ToString();
                foreach (DataRow dr in dsNew.Tables[0].Rows)
                {
                    if (DataRowState.Deleted == dr.RowState) continue;
                    //每行记录ID存在则循环
                    strNewID = dr["CLINICRECIPEID"].ToString();
                    // Same temporary-id rule as the single-set insert, but this path has no
                    // COORDINATORID check. Rows are inserted whatever that column holds.
                    if (strNewID.Length < 10)
                    {
                        // One serial per distinct temporary id. Rows that already carry ids of 10
                        // or more characters keep them and their line numbers.
                        strTempID = myClinicIDDAO.GetMaxSerialNo("CLINICPHYSICIANRECIPE");

                        foreach (DataRow drTemp in dsNew.Tables[0].Rows)
                        {
                            if (DataRowState.Deleted == drTemp.RowState) continue;
                            if (strNewID == drTemp["CLINICRECIPEID"].ToString())
                            {// 每行记录ID存在则循环          
                                // strTempIDRow starts at 0 once for the whole call and is never
                                // reset, so numbering runs on across groups. Two rows with
                                // temporary id "a" followed by one with "b" get RECIPELISTNUM 1, 2
                                // and then 3, whereas the single-set insert would restart "b" at
                                // 1.
                                strTempIDRow++;
                                drTemp.BeginEdit();
                                drTemp["CLINICRECIPEID"] = strTempID.PadLeft(10, '0');
                                drTemp["RECIPELISTNUM"] = strTempIDRow;
                                drTemp["OPERATETIME"] = curOperateTime;
                                drTemp.EndEdit();
                            }
                        }
                    }
                }

                // dsNew is inserted after the cancel updates, on the same connection. The method
                // returns nothing, so callers see the assigned ids only through their own dsNew
                // object, which was changed in place.
                clinicphysicianrecipeDAO.insertEntity(dsNew);
                st.Commit();
            }
            catch (Exception ex)
            {
                // A failure in the cancel loop, the renumbering or the insert lands here. Rollback
                // is issued for the whole transaction before the LogonException is thrown.
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region Update
        /// <summary>
        /// 更新一条记录到数据库
        /// </summary>
        /// <param name="entityData"></param>
        /// <returns>更新后的数据集</returns>
        public DataSet updateEntity(DataSet entityData)
        {
            // Same transaction shape as the inserts: Open and Begin outside the try, Commit after
            // the DAO update, Rollback and LogonException on failure, Close in finally.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            SingleTransaction st = new SingleTransaction(data);

            st.Begin();

            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                ClinicOperationNoDAO myClinicIDDAO = new ClinicOperationNoDAO(data);
                string strNewID = "";
                string strTempID = "";
                int strTempIDRow = 0;

                // Renumbering runs before the update. Any row whose id is shorter than 10
                // characters reaches the DAO with a fresh padded serial instead, while longer ids
                // pass through untouched.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    if (DataRowState.Deleted == dr.RowState) continue;
                    //每行记录ID存在则循环
                    strNewID = dr["CLINICRECIPEID"].ToString();
                    if (strNewID.Length < 10)
                    {
                        // Serial fetched once per distinct short id, on the same connection and
                        // transaction as the update that follows.
                        strTempID = myClinicIDDAO.GetMaxSerialNo("CLINICPHYSICIANRECIPE");
                        foreach (DataRow drTemp in entityData.Tables[0].Rows)
                        {
                            if (DataRowState.Deleted == drTemp.RowState) continue;
                            if (strNewID == drTemp["CLINICRECIPEID"].ToString())
                            {// 每行记录ID存在则循环          
                                // As in the cancel-and-reinsert path, this counter is set to 0
                                // once and never reset. RECIPELISTNUM keeps counting across groups
                                // within one call, so a second group starts after the last number
                                // given to the first.
                                strTempIDRow++;
                                drTemp.BeginEdit();
                                drTemp["CLINICRECIPEID"] = strTempID.PadLeft(10,'0');
                                drTemp["RECIPELISTNUM"] = strTempIDRow;
                                // Unlike both inserts, OPERATETIME gets a DateTime value read per
                                // row rather than one shared string. Rows in the same call can
                                // therefore differ by the time between iterations.
                                drTemp["OPERATETIME"] = DateTime.Now;
                                drTemp.EndEdit();
                            }
                        }
                    }
                }
                // The whole DataSet goes to the DAO update, including the Deleted rows that the
                // loops above only skipped.
                clinicphysicianrecipeDAO.updateEntity(entityData);
                st.Commit();
                // The same instance is returned, carrying any new ids and line numbers.
                return entityData;
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region Delete

        #region DeleteOne
        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="entityData"></param>
        public void deleteEntity(DataSet entityData)
        {
            // What gets deleted is decided entirely by ClinicPhysicianRecipeDAO.deleteEntity. This
            // method adds only the connection, the SingleTransaction with Rollback on failure, and
            // the LogonException wrapping. The DataSet is not inspected, so no renumbering or
            // coordinator check happens on this path.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            SingleTransaction st = new SingleTransaction(data);

            st.Begin();

            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);

                clinicphysicianrecipeDAO.deleteEntity(entityData);

                st.Commit();
            }
            catch (Exception ex)
            {
                st.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
        #endregion
        #region Query
        #region FindByPrimaryKey
        /// <summary>
        /// 通过表的主键查找指定的一条记录
        /// </summary>
        /// <param name="strKeyValue">主键值</param>
        /// <returns>取得的满足条件的数据集 </returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            // Read-only lookup with no transaction. Open runs before the try, so a failing Open
            // propagates as is and Close is not reached. Errors from the DAO call are wrapped in
            // LogonException, and the connection is closed in finally. An argument whose static
            // type is ArrayList selects the overload below; anything else lands here, including an
            // ArrayList held in an object variable.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindByPrimaryKey(strKeyValue);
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
        #region FindByPrimaryKey
        /// <summary>
        /// 通过表的主键查找指定的一条记录
        /// </summary>
        /// <param name="KeyValue">主键值</param>
        /// <returns>取得的满足条件的数据集 </returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // Forwards the key values unchanged to the DAO's ArrayList overload. Their order and
            // meaning are handled by the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindByPrimaryKey(KeyValue);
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

        #region FindRecipeIdByRegisterId
        /// <summary>
        /// 根据挂号ID查找对应的处方
        /// </summary>
        public DataSet FindRecipeIdByRegisterId(string registerId)
        {
            // The registration id is forwarded untrimmed. An empty or null value goes straight to
            // the DAO, with failures wrapped in LogonException.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                ClinicPhysicianRecipeDAO clinicPhysicianRecipeDao = new ClinicPhysicianRecipeDAO(data);
                return clinicPhysicianRecipeDao.FindRecipeIdByRegisterId(registerId);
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
        #endregion FindRecipeIdByRegisterId

        #region FindRecipeInfoByRecipeId
        /// <summary>
        /// 根据处方Id 查找对应的处方
        /// </summary>
        /// <param name="recipeId">处方编号</param>
        /// <returns>对应的处方</returns>
        public DataSet FindRecipeInfoByRecipeId(string recipeId)
        {
            // Same shape as FindByPrimaryKey: Open before the try, one DAO call, LogonException on
            // failure, Close in finally. The recipe id is passed through unmodified.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                ClinicPhysicianRecipeDAO clinicPhysicianRecipeDao = new ClinicPhysicianRecipeDAO(data);
                return clinicPhysicianRecipeDao.FindRecipeInfoByRecipeId(recipeId);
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
        #endregion FindRecipeInfoByRecipeId

        #region FindAllRecipe
        /// <summary>
        /// 根据挂号编号查找全部处方
        /// </summary>
        public DataSet FindAllRecipe(string registerId)
        {
            // Returns the DAO's DataSet for the registration id as is. Nothing is filtered, sorted
            // or reshaped at this layer.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindAllRecipe(registerId);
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

        #region FindCheckItem

        /// <summary>
        /// Read-only. itemStatus is passed as an int with no range check, so any value reaches the
        /// DAO, as does the doctor id.
        /// </summary>
        public DataSet FindCheckItem(int itemStatus, string doctorID)
        {

            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                DataSet dsCheckItem = clinicphysicianrecipeDAO.FindCheckItem(itemStatus, doctorID);

                return dsCheckItem;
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

        #region updateCheckStatus
        ///<summary>
        ///根据处方更新检查状态，操作失败抛出异常
        ///</summary>
        ///<param name="recipeID">处方编号</param>
        ///<param name="RecipelistNum">处方行号</param>
        public void updateCheckStatus(string recipeID, string RecipelistNum)
        {
            // Writes a status change with no SingleTransaction, so nothing is rolled back by this
            // method on failure. The line number travels as a string, and errors come back as
            // LogonException.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);

                clinicphysicianrecipeDAO.updateCheckStatus(recipeID, RecipelistNum);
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

        #region FindRecipeInfoById
        /// <summary>
        /// 根据处方编号查询密级信息，密级状态（state=0  显示未收费，state=3 显示已收费）
        /// </summary>
        /// <param name="strId">处方编号</param>
        /// <param name="strRegisterOfficeID">诊室编码</param>
        /// <param name="state">状态（state=0  显示未收费，state=3 显示已收费）</param>
        public DataSet FindRecipeInfoById(string strId, string strRegisterOfficeID, int state)
        {
            // Forwards to the DAO's four-argument lookup with type "". Calling this is the same as
            // calling the overload below with an empty type.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                // The empty string fills the DAO's type argument; the other three values pass
                // through unchanged.
                return clinicphysicianrecipeDAO.FindRecipeInfoById(strId, strRegisterOfficeID, state, "");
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

        #region FindRecipeInfoById
        /// <summary>
        /// 根据处方编号查询密级信息，密级状态（state=0  显示未收费，state=3 显示已收费）
        /// </summary>
        /// <param name="strId">处方编号</param>
        /// <param name="strRegisterOfficeID">诊室编码</param>
        /// <param name="state">状态（state=0  显示未收费，state=3 显示已收费）</param>
        public DataSet FindRecipeInfoById(string strId, string strRegisterOfficeID, int state, string type)
        {
            // state and type reach the DAO untouched. Nothing here limits state to the values
            // named in the summary.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindRecipeInfoById(strId, strRegisterOfficeID, state, type);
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

        #region FindRecipeInfoByCoordinatorId
        /// <summary>
        /// 根据分诊号查询密级信息
        /// </summary>
        /// <param name="strCoordinatorid">分诊号</param>
        /// <param name="strRegisterOfficeID">诊室编码</param>
        public DataSet FindRecipeInfoByCoordinatorId(string strCoordinatorid, string strRegisterOfficeID, string type)
        {
            // Coordinator id, office id and type go to the DAO in the same order. Failures are
            // wrapped in LogonException.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindRecipeInfoByCoordinatorId(strCoordinatorid, strRegisterOfficeID, type);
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

        #region FindRecipeByRecipeID
        /// <summary>
        /// 根据处方编号查询最近一份处方信息
        /// </summary>
        /// <param name="recipeID">处方编号</param>
        public DataSet FindRecipeByRecipeID(string recipeID)
        {
            // Single-argument lookup by recipe id. Open sits before the try, so only DAO errors
            // are wrapped in LogonException.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindRecipeByRecipeID(recipeID);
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

        #region FindRecipeByRegisterId
        /// <summary>
        /// 根据挂号号查询最近一份处方信息
        /// </summary>
        /// <param name="registerId">挂号编号</param>
        public DataSet FindRecipeByRegisterId(string registerId)
        {
            // Same pattern keyed on the registration id. The DataSet comes back from the DAO
            // unchanged.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindRecipeByRegisterId(registerId);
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

        #region FindRecipeByDiagnoseID
        /// <summary>
        /// Returns whatever the DAO's FindRecipeByDiagnoseID gives for diagnoseID, wrapping
        /// failures in LogonException.
        /// </summary>
        public DataSet FindRecipeByDiagnoseID(string diagnoseID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindRecipeByDiagnoseID(diagnoseID);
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

        #region FindReturnRecipeByDiagnoseID
        /// <summary>
        /// type is forwarded as the second DAO argument and is not interpreted at this layer.
        /// </summary>
        public DataSet FindReturnRecipeByDiagnoseID(string diagnoseID, string type)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindReturnRecipeByDiagnoseID(diagnoseID,type);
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

        #region FindRecipeInfo
        /// <summary>
        /// All six filters, the time bounds included, remain strings and pass through unparsed. No
        /// date conversion or validation happens at this layer.
        /// </summary>
        public DataSet FindRecipeInfo(string officeId, string doctorId, string startTime, string endTime, string registerId, string diagnoseId)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindRecipeInfo(officeId, doctorId, startTime, endTime, registerId, diagnoseId);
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
        
        #region FindRecipeRegChargeByDiagnoseID
        /// <summary>
        /// Plain pass-through keyed on diagnoseID, with LogonException wrapping and Close in
        /// finally.
        /// </summary>
        public DataSet FindRecipeRegChargeByDiagnoseID(string diagnoseID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindRecipeRegChargeByDiagnoseID(diagnoseID);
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
        #endregion

        #region FindCheckSufferer
        /// <summary>
        /// 查询检验信息 按姓名或者门诊号
        /// </summary>
        /// <param name="exeofficeid">科室编码</param>
        /// <param name="startdate">开始日期</param>
        /// <param name="enddate">结束日期</param>
        /// <param name="strNumber">病历号</param>
        public DataSet FindCheckSufferer(string exeofficeid, DateTime startdate, DateTime enddate, string strNumber, string type)
        {
            // From here on, several methods rethrow a plain Exception instead of LogonException,
            // still carrying the original message and inner exception. startdate and enddate
            // arrive as DateTime, so callers supply already-typed bounds.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindCheckSufferer(exeofficeid, startdate, enddate, strNumber, type);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion 

        #region FindClinicrecipeByDiagnoseID
        /// <summary>
        /// 查找处方信息
        /// </summary>
        /// <param name="NumberID">病人编号</param>
        /// <param name="type">病历或门诊号类型</param>
        /// <param name="exeofficeid">科室ID</param>
        /// <param name="starttime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        public DataSet FindClinicrecipeByDiagnoseID(string NumberID, string type, string exeofficeid, DateTime starttime, DateTime endtime, string strType)
        {
            // Calls the DAO's FindClinicrecipeByDiagnoseID_New, the same DAO method that
            // FindClinicrecipeByDiagnoseID_New in this class calls. The two wrappers differ only
            // in where Open sits relative to the try.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindClinicrecipeByDiagnoseID_New(NumberID, type, exeofficeid, starttime, endtime, strType);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region FindClinicrecipeByRegisterID
        /// <summary>
        /// 查找处方信息
        /// </summary>
        /// <param name="NumberID">病人编号</param>
        /// <param name="type">病历或门诊号类型</param>
        /// <param name="exeofficeid">科室ID</param>
        /// <param name="starttime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        public DataSet FindClinicrecipeByRegisterID(string NumberID, string type, string exeofficeid, DateTime starttime, DateTime endtime, string strType)
        {
            // Same six arguments as the call above, but sent to the DAO's
            // FindClinicrecipeByRegisterID. Failures come back as Exception.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindClinicrecipeByRegisterID(NumberID, type, exeofficeid, starttime, endtime, strType);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region 刷卡获取可退处方
        /// <summary>
        /// 根据刷卡获取处方信息
        /// </summary>
        public DataSet FindAccountByRegisterID(string NumberID, string type, string exeofficeid, DateTime starttime, DateTime endtime)
        {
            // Five-argument lookup with no strType, forwarded in declared order. Failures come
            // back as Exception.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindAccountByRegisterID(NumberID, type, exeofficeid, starttime, endtime);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region FindAdjunction
        /// <summary>
        /// 查找处方信息
        /// </summary>
        /// <param name="coordinatorid">分诊号</param>
        /// <param name="exeofficeid">科室ID</param>
        /// <param name="starttime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        public DataSet FindAdjunction(string coordinatorid, string exeofficeid, DateTime starttime, DateTime endtime)
        {
            // This overload also filters by exeofficeid; the three-argument overload below omits
            // it and calls the matching DAO overload.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindAdjunction(coordinatorid, exeofficeid, starttime, endtime);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 查找处方信息
        /// </summary>
        /// <param name="coordinatorid">分诊号</param>
        /// <param name="starttime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        public DataSet FindAdjunction(string coordinatorid, DateTime starttime, DateTime endtime)
        {
            // The coordinator id and the time range are forwarded with no office filter.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindAdjunction(coordinatorid, starttime, endtime);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region DeleteAdjunction
        /// <summary>
        /// 刪除处方
        /// </summary>
        /// <param name="clinicrecipeid">处方ID</param>
        /// <param name="recipelistnum">处方行号</param>
        public void DeleteAdjunction(string clinicrecipeid, string recipelistnum)
        {
            // Deletes through DeleteAdjunction with no SingleTransaction, unlike deleteEntity. A
            // failure is rethrown as Exception, and no Rollback is issued by this layer.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                clinicphysicianrecipeDAO.DeleteAdjunction(clinicrecipeid, recipelistnum);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region GetSicknessNameByCoordinatorID
        /// <summary>
        /// 查找附件信息
        /// </summary>
        /// <param name="coordinatorID">分诊号</param>
        public DataSet GetSicknessNameByCoordinatorID(string coordinatorID)
        {
            // Lookup keyed on the coordinator id. Open runs before the try.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.GetSicknessNameByCoordinatorID(coordinatorID);
            }
            catch (Exception e)
            {
                // Here alone the caught exception is not passed as InnerException. Callers get its
                // message but lose the original exception type and stack trace.
                throw new Exception(e.Message);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        /// <summary>
        /// 药品医嘱病例浏览查看
        /// </summary>
        public DataSet FindDrugAndCheck(string officeid, string diagnoseid, string registerid)
        {
            // Takes office, diagnose and register ids and forwards them in that same order.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindDrugAndCheck(officeid, diagnoseid, registerid);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #region SetOperatetimeByClinicrecipeID
        /// <summary>
        /// 修改处方操作时间
        /// </summary>
        /// <param name="clinicrecipeid">处方编码</param>
        public void SetOperatetimeByClinicrecipeID(string clinicrecipeid)
        {
            // Updates the operate time through the DAO with no transaction. No timestamp is
            // computed here, unlike the insert and update paths, which write OPERATETIME
            // themselves.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                clinicphysicianrecipeDAO.SetOperatetimeByClinicrecipeID(clinicrecipeid);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region GetClinicCheckWorkload
        /// <summary>
        /// 查询医生工作量
        /// </summary>
        /// <param name="exedoctorid">医生编码</param>
        /// <param name="exeofficeid">科室编码</param>
        /// <param name="starttime">查询开始时间</param>
        /// <param name="endtime">查询结束时间</param>
        public DataSet GetClinicCheckWorkload(string exedoctorid, string exeofficeid, DateTime starttime, DateTime endtime)
        {
            // Doctor, office and the DateTime range are forwarded in declared order. Failures come
            // back as Exception.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.GetClinicCheckWorkload(exedoctorid, exeofficeid, starttime, endtime);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region GetCheckResult
        /// <summary>
        /// 查询检验结果信息
        /// </summary>
        /// <param name="diagnoseid">病例编号</param>
        /// <param name="registerid">挂号编号</param>
        /// <param name="officeid">科室编码</param>
        /// <param name="name">病人姓名</param>
        /// <param name="starttime">开始日期</param>
        /// <param name="endtime">结束日期</param>
        public DataSet GetCheckResult(string diagnoseid, string registerid, string officeid, string name, DateTime starttime, DateTime endtime)
        {
            // Six filters are forwarded in declared order. name is passed as given, including
            // empty or null.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.GetCheckResult(diagnoseid, registerid, officeid, name, starttime, endtime);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region GetBeforeRecipe
        /// <summary>
        /// 查找处方信息
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        public DataSet GetBeforeRecipe(string patientname, string DIAGNOSEID, DateTime startTime, DateTime endTime)
        {
            // The patient name, diagnose id and DateTime range go to the DAO's GetBeforeRecipe.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.GetBeforeRecipe(patientname, DIAGNOSEID, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region GetBeforeRecipeInfo
        /// <summary>
        /// 查找处方信息
        /// </summary>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        public DataSet GetBeforeRecipeInfo(string patientname, string DIAGNOSEID, DateTime startTime, DateTime endTime)
        {
            // Same four arguments as GetBeforeRecipe, but sent to the DAO's four-argument
            // GetBeforeRecipeInfo.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.GetBeforeRecipeInfo(patientname, DIAGNOSEID, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region GetBeforeRecipeInfoByclinicRecipeId
        /// <summary>
        /// 查询具体处方信息
        /// </summary>
        /// <param name="clinicRecipeId">处方编号</param>
        public DataSet GetBeforeRecipeInfoByclinicRecipeId(string clinicRecipeId, string type)
        {
            // The recipe id and type are forwarded together. Failures come back as Exception with
            // the inner exception kept.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.GetBeforeRecipeInfoByclinicRecipeId(clinicRecipeId,type);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        /// <summary>
        /// 根据病例ID查找对应的处方
        /// </summary>
        public DataSet FindRecipeDetailByDiagnoseID(string diagnoseID, string exeofficeID, string type)
        {
            // Diagnose id, executing office and type are forwarded in that order.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindRecipeDetailByDiagnoseID(diagnoseID, exeofficeID, type);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        #region
        /// <summary>
        /// 查找处方信息
        /// </summary>
        /// <param name="Type">病历或门诊号类型</param>
        public DataSet GetBeforeRecipeInfo(string ApplydocNo, string Type)
        {
            // This two-argument overload of GetBeforeRecipeInfo calls the DAO's two-argument
            // version, which takes different parameters from the four-argument one above.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.GetBeforeRecipeInfo(ApplydocNo, Type);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region
        /// <summary>
        /// Sums TOTALMONEY in memory for one registration. Only iREGISTERID goes to the DAO;
        /// iRECIPETYPE is applied afterwards to the returned rows, so the DAO query is the same
        /// whatever type is asked for.
        /// </summary>
        public decimal GetTOTALMONEY(string iREGISTERID, string iRECIPETYPE)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO dao = new ClinicPhysicianRecipeDAO(data);
                // Tables[0] is read without a check, so the DAO result must contain at least one
                // table.
                DataSet dts = dao.GetTOTALMONEY(iREGISTERID);

                // No rows returns 0 before any type handling. This matches what a filtered sum
                // over no matching rows would give.
                if (dts.Tables[0].Rows.Count == 0)
                {
                    return 0;
                }
                else
                {
                    decimal money = 0;
                    // Traced with rows 检查 10, 化验 5 and 中草药 3: "" or any unlisted type returns 18,
                    // "中草药" returns 3, and any one of 检查, 治疗, 化验 or 手术 returns 15, because those
                    // four share one filter.
                    switch (iRECIPETYPE)
                    {
                        case "":
                            // Field<decimal> throws InvalidCastException if any TOTALMONEY is
                            // DBNull or not stored as decimal. That surfaces as the Exception
                            // rethrown below.
                            money = dts.Tables[0].AsEnumerable().Sum(a => a.Field<decimal>("TOTALMONEY"));
                            break;
                        case "中草药":
                            // Exact match on RECIPETYPE. A DBNull type reads as null through
                            // Field<string> and never matches, so such rows are left out of every
                            // filtered case.
                            money = dts.Tables[0].AsEnumerable().Where(a => a.Field<string>("RECIPETYPE") == iRECIPETYPE).Sum(a => a.Field<decimal>("TOTALMONEY"));
                            break;
                        case "药品费":
                            money = dts.Tables[0].AsEnumerable().Where(a => a.Field<string>("RECIPETYPE") == iRECIPETYPE).Sum(a => a.Field<decimal>("TOTALMONEY"));
                            break;
                        case "医材":
                            money = dts.Tables[0].AsEnumerable().Where(a => a.Field<string>("RECIPETYPE") == iRECIPETYPE).Sum(a => a.Field<decimal>("TOTALMONEY"));
                            break;
                        case "检查":
                            // Grouped category: asking for any one of these four types returns the
                            // combined total of all four, not just the requested one.
                            money = dts.Tables[0].AsEnumerable().Where(a => a.Field<string>("RECIPETYPE") == "检查" || a.Field<string>("RECIPETYPE") == "治疗" || a.Field<string>("RECIPETYPE") == "化验" || a.Field<string>("RECIPETYPE") == "手术").Sum(a => a.Field<decimal>("TOTALMONEY"));
                            break;
                        case "治疗":
                            money = dts.Tables[0].AsEnumerable().Where(a => a.Field<string>("RECIPETYPE") == "检查" || a.Field<string>("RECIPETYPE") == "治疗" || a.Field<string>("RECIPETYPE") == "化验" || a.Field<string>("RECIPETYPE") == "手术").Sum(a => a.Field<decimal>("TOTALMONEY"));
                            break;
                        case "化验":
                            money = dts.Tables[0].AsEnumerable().Where(a => a.Field<string>("RECIPETYPE") == "检查" || a.Field<string>("RECIPETYPE") == "治疗" || a.Field<string>("RECIPETYPE") == "化验" || a.Field<string>("RECIPETYPE") == "手术").Sum(a => a.Field<decimal>("TOTALMONEY"));
                            break;
                        case "手术":
                            money = dts.Tables[0].AsEnumerable().Where(a => a.Field<string>("RECIPETYPE") == "检查" || a.Field<string>("RECIPETYPE") == "治疗" || a.Field<string>("RECIPETYPE") == "化验" || a.Field<string>("RECIPETYPE") == "手术").Sum(a => a.Field<decimal>("TOTALMONEY"));
                            break;
                        // Unknown types, and a null iRECIPETYPE, fall here and behave like "",
                        // summing every row.
                        default:
                            money = dts.Tables[0].AsEnumerable().Sum(a => a.Field<decimal>("TOTALMONEY"));
                            break;
                    }
                    return money;
                }
            }
            catch (Exception ex)
            {
                // Failures while reading the DataSet or summing it are rethrown as Exception, with
                // the original kept as InnerException.
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region
        /// <summary>
        /// 根据挂号编号查询密级信息
        /// </summary>
        /// <param name="REGISTERID">挂号编号</param>
        /// <param name="strRegisterOfficeID">诊室编码</param>
        public DataSet FindRecipeInfoRep(string REGISTERID, string strRegisterOfficeID, string type)
        {
            // This overload sends office and type along with the registration id. The one-argument
            // overload below calls a separate DAO overload.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindRecipeInfoRep(REGISTERID, strRegisterOfficeID, type);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region
        /// <summary>
        /// 根据挂号编号查询密级信息
        /// </summary>
        /// <param name="REGISTERID">挂号编号</param>
        public DataSet FindRecipeInfoRep(string REGISTERID)
        {
            // Registration id only, forwarded to the DAO's one-argument FindRecipeInfoRep.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindRecipeInfoRep(REGISTERID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region FindChargedLeechdomByDiagnoseID
        /// <summary>
        /// 查询已收费医嘱
        /// </summary>
        /// <param name="DiagnoseID">病例编号</param>
        public DataSet FindChargedLeechdomByDiagnoseID(string DiagnoseID)
        {
            // Lookup keyed on the diagnose id. Failures come back as Exception.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindChargedLeechdomByDiagnoseID(DiagnoseID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region FindChargedLeechdomByRegisterID
        /// <summary>
        /// 查询已收费医嘱
        /// </summary>
        /// <param name="RegisterID">挂号编号</param>
        public DataSet FindChargedLeechdomByRegisterID(string RegisterID)
        {
            // Same shape, keyed on the registration id instead, and sent to a separate DAO method.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindChargedLeechdomByRegisterID(RegisterID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region FindApplyChargedLeechdomByDiagnoseID
        /// <summary>
        /// 根据病例编号查询检验、检查、治疗已收费医嘱
        /// </summary>
        /// <param name="DiagnoseID">病例编号</param>
        public DataSet FindApplyChargedLeechdomByDiagnoseID(string DiagnoseID)
        {
            // Diagnose-id lookup sent to the DAO's FindApplyChargedLeechdomByDiagnoseID,
            // unchanged.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindApplyChargedLeechdomByDiagnoseID(DiagnoseID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion

        #region FindRecipeMedordInfoByDiagnoseID
        /// <summary>
        /// 根据病例编号查询医嘱信息
        /// </summary>
        /// <param name="diagnoseID">病例编号</param>
        /// <param name="exeofficeID">科室ID</param>
        public DataSet FindRecipeMedordInfoByDiagnoseID(string diagnoseID, string exeofficeID)
        {
            // Diagnose id and executing office are forwarded in order.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindRecipeMedordInfoByDiagnoseID(diagnoseID, exeofficeID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion




        #region 暂预约分诊
        #region FindStayReservePatient
        /// <summary>
        /// 查询暂预约病员=检索条件strOfficeID
        /// </summary>
        /// <param name="strOfficeID">科室ID</param>
        /// <returns>据集</returns>
        public DataSet FindStayReservePatient(string strOfficeID)
        {
            // From this group on, Open is inside the try. A failing Open is therefore wrapped in
            // LogonException, and finally still calls Close after the failed Open.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                // Opening here, rather than before the try, is what routes connection failures
                // through the catch.
                data.Open();

                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindStayReservePatient(strOfficeID);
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

        #region GetStayReservePatient
        /// <summary>
        /// Same shape as FindStayReservePatient, but calls the DAO's GetStayReservePatient with the
        /// office id.
        /// </summary>
        public DataSet GetStayReservePatient(string strOfficeID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();

                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.GetStayReservePatient(strOfficeID);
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

        #region FindStayReservePatientRecipeByRegisterIDAndOfficeID
        /// <summary>
        /// 查询暂预约病员
        /// </summary>
        /// <param name="strRegisterID">挂号编号</param>
        /// <param name="strOfficeID">操作员编码</param>
        public DataSet FindStayReservePatientRecipeByRegisterIDAndOfficeID(string strRegisterID, string strOfficeID, string type)
        {
            // Registration id, office id and type are forwarded in declared order, with
            // LogonException wrapping.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();

                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindStayReservePatientRecipeByRegisterIDAndOfficeID(strRegisterID, strOfficeID, type);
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

        #region FindStayReservePatientByDate
        /// <summary>
        /// 按日期查询病人
        /// </summary>
        /// <param name="strDate">日期</param>
        /// <param name="strOfficeID">科室编码</param>
        public DataSet FindStayReservePatientByDate(string strDate, string strOfficeID)
        {
            // strDate stays a string; no parsing or format check happens here.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();

                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindStayReservePatientByDate(strDate, strOfficeID);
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

        #region FindRecipeDetailByRecipeID
        /// <summary>
        /// 根据处方ID查找对应的处方
        /// </summary>
        public DataSet FindRecipeDetailByRecipeID(string strRecipeID, string strOfficeID, string registerid, string type)
        {
            // Four strings are forwarded in declared order: recipe id, office id, registration id,
            // type.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();

                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindRecipeDetailByRecipeID(strRecipeID, strOfficeID, registerid, type);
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

        #region FindStayResverPatientInfoByRegeistID
        /// <summary>
        /// 根据挂号ID查找对应的处方
        /// </summary>
        public DataSet FindStayResverPatientInfoByRegeistID(string strRegeistID, string type)
        {
            // The registration id and type are forwarded untrimmed.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();

                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindStayResverPatientInfoByRegeistID(strRegeistID, type);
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

        #region FindExamineByOfficeID
        /// <summary>
        /// 根据科室ID查询检查名称
        /// </summary>
        public DataSet FindExamineByOfficeID(string strOfficeID)
        {
            // Office-id lookup with Open inside the try.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();

                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindExamineByOfficeID(strOfficeID);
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

        #region FindUserByOfficeIDAndExamnineName
        /// <summary>
        /// 根据strOfficeID 科室编码标号和strExamieName 得到病人信息
        /// </summary>
        /// <param name="strOfficeID">科室编号</param>
        /// <param name="strExamieName">检查名称</param>
        public DataSet FindUserByOfficeIDAndExamnineName(string strOfficeID, string strExamieName)
        {
            // The office id and examination name are forwarded as given, including empty values.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();

                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindUserByOfficeIDAndExamnineName(strOfficeID, strExamieName);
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

        #region FindAlreadReserve
        /// <summary>
        /// 查询已预约病员=检索条件strOfficeID
        /// </summary>
        /// <param name="strOfficeID">科室ID</param>
        /// <returns>据集</returns>
        public DataSet FindAlreadReserve(string strOfficeID)
        {
            // Office-id lookup sent to the DAO's FindAlreadReserve.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();

                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindAlreadReserve(strOfficeID);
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

        #region FindAlreadReserveByDate
        /// <summary>
        /// 查询已预约病员=检索
        /// </summary>    
        /// <param name="strDate">日期</param>
        /// <param name="strOperatorID">操作员编号</param>
        /// <returns>据集</returns>
        public DataSet FindAlreadReserveByDate(string strDate, string strOperatorID)
        {
            // strDate remains a string and strOperatorID passes through unchecked.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();

                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindAlreadReserveByDate(strDate, strOperatorID);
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

        #region FindAlreadyResverPatientInfoByRegeistID
        /// <summary>
        /// 查询已预约病员=检索条件strResveID
        /// </summary>
        public DataSet FindAlreadyResverPatientInfoByRegeistID(string strRegeistID, string type)
        {
            // The registration id and type are forwarded to
            // FindAlreadyResverPatientInfoByRegeistID.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();

                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindAlreadyResverPatientInfoByRegeistID(strRegeistID, type);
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

        #region FindAlreadyChechInPatient
        #region FindAlreadyChechInPatient
        /// <summary>
        /// 查询已签到病员=检索条件strOfficeID
        /// </summary>
        /// <param name="strOfficeID">科室ID</param>
        /// <returns>据集</returns>
        public DataSet FindAlreadyChechInPatient(string strOfficeID)
        {
            // Office-id lookup with LogonException wrapping and Close in finally.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();

                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindAlreadyChechInPatient(strOfficeID);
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
        #endregion

        #region FindSuspendPatient
        /// <summary>
        /// 查询未诊病员=检索条件strOfficeID
        /// </summary>
        /// <param name="strOfficeID">科室ID</param>
        /// <returns>据集</returns>
        public DataSet FindSuspendPatient(string strOfficeID)
        {
            // Same shape, sent to the DAO's FindSuspendPatient.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();

                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindSuspendPatient(strOfficeID);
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

        #region UpdateByClinicRecipeID
        /// <summary>
        /// 根据处方编号修改处方是否已经打印OR是否已取消
        /// </summary>
        /// <param name="strRecipeID">处方编号</param>
        /// <param name="isCancel">0是否已经打印OR是否已取消</param>
        public int UpdateByClinicRecipeID(string strRecipeID, string strOfficeID, bool isCancel, string type, string strRegistID)
        {
            // A write with no SingleTransaction. isCancel is forwarded as a bool, and its effect
            // is decided inside the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();

                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                // The int the DAO returns is passed back unchanged.
                return clinicphysicianrecipeDAO.UpdateByClinicRecipeID(strRecipeID, strOfficeID, isCancel, type, strRegistID);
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

        #region FindPatientRecipeByDiagnoseIDAndRegisterIDAndOfficeIDAndExamineName
        /// <summary>
        /// 根据strDiagoneID-病人病历ID  strRegisterID-病人挂号ID strOfficeID-科室编码标号和strExamieName-检查名称,strReserveID预约编号,strDate预约日期 得到病人信息
        /// </summary>
        /// <param name="strDiagoneID">病人病历ID</param>
        /// <param name="strRegisterID">病历挂号ID</param>
        /// <param name="strOfficeID">科室编号</param>
        /// <param name="strExamineName">检查名称</param>
        /// <param name="strReserveID">预约编号</param>
        /// <param name="strDate">预约日期</param>
        /// <param name="strType">暂预约－isstasus=1,已预约-isstasus=2</param>
        public DataSet FindPatientRecipeByDiagnoseIDAndRegisterIDAndOfficeIDAndExamineName(string strDiagoneID, string strRegisterID, string strOfficeID, string strExamineName, string strReserveID, string strDate, string strType)
        {
            // Seven string filters are forwarded in order. Unlike its neighbours in this region,
            // this method rethrows a plain Exception rather than LogonException.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();

                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindPatientRecipeByDiagnoseIDAndRegisterIDAndOfficeIDAndExamineName(strDiagoneID, strRegisterID, strOfficeID, strExamineName, strReserveID, strDate, strType);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
        #endregion

        #region 病人费用信息
        #region
        /// <summary>
        /// 获取病人费用信息
        /// </summary>
        /// <param name="strOfficeID">门诊科室ID</param>
        /// <param name="strUserID">操作员ID(战点)</param>
        /// <param name="strOperatorID">操作员ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>病人费用信息</returns>
        public DataSet FindAdChargeByOfficeIDAndUserIDAndOperatorID(string strOfficeID, string strUserID, string strOperatorID, DateTime startTime, DateTime endTime)
        {
            // startTime and endTime are DateTime here, so range bounds arrive already typed.
            // Failures come back as Exception.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();

                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindAdChargeByOfficeIDAndUserIDAndOperatorID(strOfficeID, strUserID, strOperatorID, startTime, endTime);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
        #endregion

        #region 检验登记
        #region
        /// <summary>
        /// 查询检验信息 按姓名或者门诊号
        /// </summary>
        /// <param name="NumberID">病人编号</param>
        /// <param name="type">病历或门诊号类型</param>
        /// <param name="exeofficeid">科室编码</param>
        /// <param name="starttime">开始日期</param>
        /// <param name="endtime">结束日期</param>
        public DataSet FindClinicrecipeByDiagnoseID_New(string NumberID, string type, string exeofficeid, DateTime starttime, DateTime endtime, string strType)
        {
            // Open is inside the try; otherwise it issues the same DAO call as
            // FindClinicrecipeByDiagnoseID above for the same arguments.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();

                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindClinicrecipeByDiagnoseID_New(NumberID, type, exeofficeid, starttime, endtime, strType);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }
        #endregion
        #endregion
        #region
        /// <summary>
        /// Diagnose id and office id go to FindStayReservePatientForReadCard.
        /// GetStayReservePatientForReadCard further down calls a different DAO method with the same
        /// arguments.
        /// </summary>
        public DataSet FindStayReservePatientForReadCard(string strDiagnoseID, string strOfficeID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();

                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindStayReservePatientForReadCard(strDiagnoseID, strOfficeID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 预约看诊，根据RegisterID查询处方
        /// </summary>
        public DataSet FindClinicRecipeByRegisterid(string strRegisterid)
        {
            // The registration id is forwarded to FindClinicRecipeByRegisterid, with failures
            // rethrown as Exception.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            try
            {
                data.Open();

                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindClinicRecipeByRegisterid(strRegisterid);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message, ex);
            }
            finally
            {
                data.Close();
            }
        }

        /// <summary>
        /// 恢复处方，医生删除的处方，在未做交易之前 改写处方状态
        /// </summary>
        public void updateRecipeState(DataSet dsRecipeInfo)
        {
            // Calls the DAO with state 0 once for each row of the first table. There is no
            // transaction, so rows updated before a failure are left as the DAO wrote them. Rows
            // are not filtered by RowState.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);

                foreach (DataRow dr in dsRecipeInfo.Tables[0].Rows)
                {
                    // Only CLINICRECIPEID is passed, untrimmed and without a line number. The
                    // cancel path, by contrast, trims and sends a line number to
                    // UpdateRecipeState. A recipe id repeated on several rows is sent once per
                    // row.
                    clinicphysicianrecipeDAO.updateRecipeState(dr["CLINICRECIPEID"].ToString(),0);
                }                   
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

        #region GetCheckSufferer
        /// <summary>
        /// 查询检验信息 按姓名或者门诊号
        /// </summary>
        /// <param name="exeofficeid">科室编码</param>
        /// <param name="startdate">开始日期</param>
        /// <param name="enddate">结束日期</param>
        /// <param name="strNumber">病历号</param>
        public DataSet GetCheckSufferer(string exeofficeid, DateTime startdate, DateTime enddate, string strNumber, string type)
        {
            // A separate DAO method from FindCheckSufferer, with the same five arguments. This one
            // wraps failures in LogonException rather than Exception.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.GetCheckSufferer(exeofficeid, startdate, enddate, strNumber, type);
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

        #region GetClinicrecipeByDiagnoseID_New
        /// <summary>
        /// 查找处方信息
        /// </summary>
        /// <param name="NumberID">病人编号</param>
        /// <param name="type">病历或门诊号类型</param>
        /// <param name="exeofficeid">科室ID</param>
        /// <param name="starttime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        public DataSet GetClinicrecipeByDiagnoseID_New(string NumberID, string type, string exeofficeid, DateTime starttime, DateTime endtime, string strType)
        {
            // Calls the DAO's GetClinicrecipeByDiagnoseID_New, not the
            // FindClinicrecipeByDiagnoseID_New used above. Failures come back as LogonException.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.GetClinicrecipeByDiagnoseID_New(NumberID, type, exeofficeid, starttime, endtime, strType);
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
        
        #region GetStayReservePatientForReadCard
        /// <summary>
        /// Open sits before the try here, unlike FindStayReservePatientForReadCard, and failures
        /// are wrapped in LogonException.
        /// </summary>
        public DataSet GetStayReservePatientForReadCard(string strDiagnoseID,string strOfficeID)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.GetStayReservePatientForReadCard(strDiagnoseID, strOfficeID);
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

        #region FindByCLINIFO
        /// <summary>
        /// 通过表的主键查找指定的一条记录
        /// </summary>
        /// <param name="CLINICRECIPEID">处方编号</param>
        /// <returns>取得的满足条件的数据集 </returns>
        public DataSet FindByCLINIFO(string CLINICRECIPEID)
        {
            // The recipe id is forwarded to the DAO's FindByCLINIFO unchanged.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindByCLINIFO(CLINICRECIPEID);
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

        #region FindClinicRecipeByClinicRecipeid
        /// <summary>
        /// 通过表的主键查找指定的一条记录
        /// </summary>
        /// <param name="ClinicRecipeid">处方编号</param>
        /// <param name="RecipeListNum">处方行号</param>
        /// <returns>取得的满足条件的数据集 </returns>
        public DataSet FindClinicRecipeByClinicRecipeid(string ClinicRecipeid,string RecipeListNum)
        {
            // Recipe id and line number are both passed as strings, in that order.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();

            data.Open();

            try
            {
                ClinicPhysicianRecipeDAO clinicphysicianrecipeDAO = new ClinicPhysicianRecipeDAO(data);
                return clinicphysicianrecipeDAO.FindClinicRecipeByClinicRecipeid(ClinicRecipeid, RecipeListNum);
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


        #endregion    
    }
}
