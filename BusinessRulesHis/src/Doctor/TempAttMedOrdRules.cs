/*
 * Wraps each TempAttMedOrdDAO call in its own data-access session: every public method opens a
 * connection, builds a DAO on it, calls one or more DAO methods and closes the connection in a
 * finally block. The three write methods also run inside a SingleTransaction that commits on
 * success and rolls back on any exception. Every method rethrows failures as
 * Sylatro.ExceptionManagement.LogonException, with the original exception as the inner exception.
 * Updates go to the database as a delete of the old row versions followed by an insert of the new
 * ones, and no connection is shared between methods.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;

namespace BusinessRules.His.Doctor
{
    /// <summary>
    ///	md_TempOrd 的摘要描述.
    /// </summary>
    public class TempAttMedOrdRules
    {
        #region Constructor

        /// <summary>
        /// The class holds no state, because each method creates and closes its own data access.
        /// </summary>
        public TempAttMedOrdRules()
        {

        }

        #endregion Constructor

        #region Insert

        /// <summary>
        /// insertEntity
        /// 
        /// 新增資料內容至暫存區 - 醫囑
        /// </summary>
        /// <param name="entityData">DataSet</param>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction tran = new SingleTransaction(da);
            tran.Begin();
            try
            {
                // The DAO is bound to the same data access that the transaction wraps, so its
                // writes are committed or rolled back together.
                EntityDAO.His.Doctor.TempAttMedOrdDAO dao = new EntityDAO.His.Doctor.TempAttMedOrdDAO(da);

                // 取得最大值
                int max = dao.GetMaxAttachNo(
                    entityData.Tables[0].Rows[0]["INHOSID"].ToString(), 
                    Convert.ToInt32(entityData.Tables[0].Rows[0]["CURRENTINHOSMARK"]),
                    Convert.ToInt32(entityData.Tables[0].Rows[0]["PARENTNO"]));

                // The numbers follow on from the maximum found for the first row's INHOSID,
                // CURRENTINHOSMARK and PARENTNO, so all rows are numbered as if they share those
                // keys. If max is 3 and there are three rows, they get ATTACHNO 4, 5 and 6. An
                // empty table fails at Rows[0] above, which rolls back and is rethrown.
                foreach (DataRow dr in entityData.Tables[0].Rows)
                {
                    // These edits are made on the caller's own DataSet, so the new ATTACHNO and
                    // INVALIDMARK values stay in it even if the insert is later rolled back.
                    dr.BeginEdit();
                    dr["ATTACHNO"] = (max = max + 1);
                    dr["INVALIDMARK"] = 0;
                    dr.EndEdit();
                }

                // The insert and the maximum lookup share one transaction, so the numbers assigned
                // above are written together with the rows or not at all.
                dao.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                // Rolling back before rethrowing undoes any partial write; the finally block still
                // closes the connection afterwards.
                tran.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                // Close runs on both success and failure, so the connection is released after
                // either a commit or a rollback.
                da.Close();
            }
        }
        #endregion Insert

        #region Update

        /// <summary>
        /// updateEntity
        /// 
        /// 更新資料內容至暫存區 - 醫囑
        /// </summary>
        /// <param name="entityData">DataSet</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction tran = new SingleTransaction(da);
            tran.Begin();
            try
            {
                // deleteDs will hold the original versions of the changed rows, and insertDs will
                // hold the new versions of the modified rows.
                EntityData.His.Doctor.TempAttMedOrdData deleteDs = new EntityData.His.Doctor.TempAttMedOrdData();
                EntityData.His.Doctor.TempAttMedOrdData insertDs = new EntityData.His.Doctor.TempAttMedOrdData();

                // GetChanges returns a copy, so setting INVALIDMARK here does not touch the
                // caller's rows. Only Modified rows are re-inserted; Added and Deleted rows are
                // not copied to insertDs. When the DataSet has no changes, GetChanges returns null
                // and the loop throws, which rolls back.
                foreach (DataRow dr in entityData.GetChanges().Tables[0].Rows)
                {
                    if (dr.RowState == DataRowState.Modified)
                    {
                        dr.BeginEdit();
                        dr["INVALIDMARK"] = 0;
                        dr.EndEdit();
                        insertDs.Tables[0].ImportRow(dr);
                    }
                }

                // A second GetChanges call gives a fresh copy, so the INVALIDMARK edits from the
                // loop above do not reach deleteDs.
                foreach (DataRow dr in entityData.GetChanges().Tables[0].Rows)
                {
                    deleteDs.Tables[0].ImportRow(dr);
                }
                // RejectChanges drops imported Added rows and restores Modified and Deleted rows
                // to their original values, so deleteDs ends up with only the rows as they were
                // before editing.
                deleteDs.RejectChanges();


                // 將修改過的資料 DB
                EntityDAO.His.Doctor.TempAttMedOrdDAO dao = new EntityDAO.His.Doctor.TempAttMedOrdDAO(da);
                // The old versions are deleted before the new ones are inserted, and both steps
                // sit in one transaction, so a failed insert also undoes the delete.
                dao.deleteEntity(deleteDs);
                dao.insertEntity(insertDs);

                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        #endregion Update

        #region Delete

        /// <summary>
        /// 
        /// 刪除資料內容至暫存區 - 醫囑
        /// </summary>
        /// <param name="entityData">DataSet</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            SingleTransaction tran = new SingleTransaction(da);
            tran.Begin();

            try
            {
                EntityDAO.His.Doctor.TempAttMedOrdDAO dao = new EntityDAO.His.Doctor.TempAttMedOrdDAO(da);
                // The DataSet goes to the DAO unchanged; this layer only adds the transaction and
                // the exception wrapping.
                dao.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion Delete
        #region Find
        /// <summary>
        /// FindByPrimaryKey
        /// </summary>
        /// <param name="strKeyValue">Object</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(Object strKeyValue)
        {
            // The read methods open no transaction: they open the connection, return the DAO
            // result and close the connection in finally.
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                EntityDAO.His.Doctor.TempAttMedOrdDAO dao = new EntityDAO.His.Doctor.TempAttMedOrdDAO(da);
                return dao.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }


        /// <summary>
        /// FindByPrimaryKey
        /// </summary>
        /// <param name="KeyValue">ArrayList</param>
        /// <returns></returns>
        public DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                EntityDAO.His.Doctor.TempAttMedOrdDAO dao = new EntityDAO.His.Doctor.TempAttMedOrdDAO(da);
                // This overload passes the key list as given; how its elements map to key columns
                // is left to the DAO.
                return dao.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }


        /// <summary>
        /// 取得某病人的醫囑內容
        /// </summary>
        /// <param name="InHosID">HospitalNo</param>
        /// <returns>DataSet</returns>
        public DataSet FindTempAttMedOrdByInHosID(string InHosID)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                EntityDAO.His.Doctor.TempAttMedOrdDAO dao = new EntityDAO.His.Doctor.TempAttMedOrdDAO(da);
                // The DAO result is cast to TempAttMedOrdData, so a DataSet of any other type
                // fails here with an InvalidCastException, which is then wrapped.
                EntityData.His.Doctor.TempAttMedOrdData ds = (EntityData.His.Doctor.TempAttMedOrdData)dao.FindTempAttMedOrdByInHosID(InHosID);
                return ds;
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// FindTempAttMedOrd
        /// </summary>
        /// <param name="InHosID">HospitalNo</param>
        /// <param name="ParentNo">ParentNo</param>
        /// <returns>DataSet</returns>
        public DataSet FindTempAttMedOrd(string InHosID, int ParentNo)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                EntityDAO.His.Doctor.TempAttMedOrdDAO dao = new EntityDAO.His.Doctor.TempAttMedOrdDAO(da);
                return dao.FindTempAttMedOrd(InHosID, ParentNo);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        /// <summary>
        /// FindNonExecTempAttMedOrd
        /// 取得某病人的未執行內容
        /// </summary>
        /// <param name="InHosID">HospitalNo</param>
        /// <returns>DataSet</returns>
        public DataSet FindNonExecTempAttMedOrd(string InHosID)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                EntityDAO.His.Doctor.TempAttMedOrdDAO dao = new EntityDAO.His.Doctor.TempAttMedOrdDAO(da);
                return dao.FindNonExecTempAttMedOrd(InHosID);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }

        #region 取得查詢條碼資訊(手術病人)

        /// <summary>
        /// 取得查詢條碼資訊(手術病人)
        /// </summary>
        /// <param name="barcode">條碼號碼</param>
        /// <returns>DataSet</returns>
        public DataSet GetPatentByBarCode(string barcode)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                EntityDAO.His.Doctor.TempAttMedOrdDAO dao = new EntityDAO.His.Doctor.TempAttMedOrdDAO(da);
                return dao.GetPatentByBarCode(barcode);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }


        #endregion

        #region 取得是否已審核的診囑
        /// <summary>
        /// Unlike FindTempAttMedOrd, parentno is taken as a string here and passed straight to the
        /// DAO, which returns a string result.
        /// </summary>
        public string findISAFFIRM(string inhosid, string parentno)
        {
            IDataAccess da = DataAccessFactory.instance.CreateDataAccess();
            da.Open();
            try
            {
                EntityDAO.His.Doctor.TempAttMedOrdDAO dao = new EntityDAO.His.Doctor.TempAttMedOrdDAO(da);
                return dao.findISAFFIRM(inhosid, parentno);
            }
            catch (Exception ex)
            {
                throw new Sylatro.ExceptionManagement.LogonException(ex.Message, ex);
            }
            finally
            {
                da.Close();
            }
        }
        #endregion
        #endregion Find
    }
}
