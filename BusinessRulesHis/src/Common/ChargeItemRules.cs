/*
 * Business rules for charge items: every data method opens its own connection from
 * DataAccessFactory, builds a ChargeItemDAO on it, makes one DAO call and closes the connection in
 * a finally block. The insert, update and delete methods run the DAO call inside a
 * SingleTransaction that commits on success and rolls back on any exception. The read methods run
 * without one. Every exception raised inside a try is rethrown as a LogonException that carries
 * the original message and keeps the original as its inner exception. insertEntity alone reshapes
 * its input: it keeps only the pending changes and stamps new rows with padded numbers from
 * MaxSerialNo before saving.
 */
namespace BusinessRules.His.Common
{
    using System;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;
    using System.Data;

    /// <summary>
    /// Holds no fields, so no connection or transaction outlives a single method call, and one
    /// instance can serve many calls.
    /// </summary>
    public class ChargeItemRules
    {
        public ChargeItemRules()
        {
        }


        /// <summary>
        ///  新規保存処理
        /// </summary>
        /// <param name="entityData">Entityレイヤのデータ</param>
        public void insertEntity(DataSet entityData)
        {
            IDataAccess dbCon = DataAccessFactory.instance.CreateDataAccess();
            dbCon.Open();

            SingleTransaction tran = new SingleTransaction(dbCon);
            // Open and Begin sit before the try. A failure in either reaches the caller as the
            // original exception, not a LogonException, and no Rollback runs for it.
            tran.Begin();
            try
            {
                // The DAO and the MaxSerialNo calls below all use dbCon, the connection the
                // transaction was begun on.
                EntityDAO.His.Common.ChargeItemDAO objDAO = new EntityDAO.His.Common.ChargeItemDAO(dbCon);

                // GetChanges returns a copy of table 0 that holds only its Added, Modified and
                // Deleted rows. With no pending changes it returns null, the Add below then
                // throws, and the method ends in Rollback and a LogonException.
                DataTable dtAdded = entityData.Tables[0].GetChanges();
                // The caller's DataSet is changed in place: its tables are dropped and replaced by
                // the change copy. After the call entityData holds only that one table, and the
                // ITEMIDs below land in the copy, not in the caller's original table.
                entityData.Tables.Clear();
                entityData.Tables.Add(dtAdded);

                string strItemID;
                foreach (DataRow objRow in entityData.Tables[0].Rows)
                {
                    // Only Added rows are numbered. Modified and Deleted rows in the copy go to
                    // the DAO unchanged.
                    if (objRow.RowState == DataRowState.Added)
                    {
                        // Fetched once per new row, on the same connection and inside the
                        // transaction started above.
                        strItemID = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(dbCon, "D_SUMMARY_INFO");
                        // PadLeft widens the number to four characters and never truncates: "7"
                        // becomes "0007", "123" becomes "0123", and "12345" stays "12345".
                        strItemID = strItemID.PadLeft(4, '0');

                        ((DataRow)objRow).BeginEdit();

                        ((DataRow)objRow)["ITEMID"] = strItemID;
                        ((DataRow)objRow).EndEdit();
                    }
                }

                // The copy goes to the DAO's updateEntity in one call. It holds the freshly
                // numbered Added rows plus any Modified and Deleted rows. Commit runs only if that
                // call returns without throwing.
                objDAO.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                // Any failure inside the try reaches here, such as a null DataSet, a missing table
                // 0 or a DAO error. The transaction is rolled back before the error is rethrown.
                tran.Rollback();
                // Only the message and the exception itself are passed on, so callers find the
                // original error in InnerException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs on both success and failure, after Commit or Rollback has finished.
                dbCon.Close();
            }
        }

        /// <summary>
        /// 更新処理
        /// </summary>
        /// <param name="entityData">Entityレイヤのデータ</param>
        public void updateEntity(DataSet entityData)
        {
            IDataAccess dbCon = DataAccessFactory.instance.CreateDataAccess();
            dbCon.Open();

            SingleTransaction tran = new SingleTransaction(dbCon);
            tran.Begin();
            try
            {
                EntityDAO.His.Common.ChargeItemDAO objDAO = new EntityDAO.His.Common.ChargeItemDAO(dbCon);

                // Unlike insertEntity, the DataSet goes to the DAO as given: there is no
                // GetChanges filtering and no ITEMID numbering, so Added rows are saved with
                // whatever ITEMID they already hold.
                objDAO.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dbCon.Close();
            }
        }

        /// <summary>
        ///  削除処理
        /// </summary>
        /// <param name="entityData">Entityレイヤのデータ</param>
        public void deleteEntity(DataSet entityData)
        {
            IDataAccess dbCon = DataAccessFactory.instance.CreateDataAccess();
            dbCon.Open();

            SingleTransaction tran = new SingleTransaction(dbCon);
            tran.Begin();
            try
            {
                EntityDAO.His.Common.ChargeItemDAO objDAO = new EntityDAO.His.Common.ChargeItemDAO(dbCon);

                // The whole DataSet is handed to the DAO's deleteEntity. Which rows are removed is
                // decided there, within this transaction.
                objDAO.deleteEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dbCon.Close();
            }
        }

        /// <summary>
        /// 主キーによるデータ検索・取得
        /// </summary>
        /// <param name="strKeyValue">主キー値</param>
        /// <returns>Entityレイヤのデータ</returns>
        public DataSet FindByPrimaryKey(object strKeyValue)
        {
            IDataAccess dbCon = DataAccessFactory.instance.CreateDataAccess();
            dbCon.Open();

            try
            {
                EntityDAO.His.Common.ChargeItemDAO objDAO = new EntityDAO.His.Common.ChargeItemDAO(dbCon);
                // The DataSet is obtained before finally closes the connection, so callers always
                // receive it after the connection is shut.
                return objDAO.FindByPrimaryKey(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dbCon.Close();
            }
        }

        /// <summary>
        /// 複合キーによるデータ検索・取得
        /// </summary>
        /// <param name="KeyValue">複合キーValue</param>
        /// <returns>Entityレイヤのデータ</returns>
        public DataSet FindByPrimaryKey(System.Collections.ArrayList KeyValue)
        {
            // This overload is chosen when the argument's static type is ArrayList. An ArrayList
            // held in an object variable binds to the object overload above instead.
            Sylatro.Data.IDataAccess dbCon = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbCon.Open();

            try
            {
                EntityDAO.His.Common.ChargeItemDAO objDAO = new EntityDAO.His.Common.ChargeItemDAO(dbCon);
                return objDAO.FindByPrimaryKey(KeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dbCon.Close();
            }
        }

        /// <summary>
        /// 全てデータ検索・取得
        /// </summary>
        /// <returns>Entityレイヤのデータ</returns>
        public DataSet FindAll()
        {
            IDataAccess dbCon = DataAccessFactory.instance.CreateDataAccess();
            dbCon.Open();

            try
            {
                EntityDAO.His.Common.ChargeItemDAO objDAO = new EntityDAO.His.Common.ChargeItemDAO(dbCon);
                return objDAO.FindAll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dbCon.Close();
            }
        }

        /// <summary>
        /// Passes the key straight to the DAO's FindBySubjectID, with no transaction, like the
        /// other reads.
        /// </summary>
        public DataSet FindBySubjectID(object strKeyValue)
        {
            IDataAccess dbCon = DataAccessFactory.instance.CreateDataAccess();
            dbCon.Open();

            try
            {
                EntityDAO.His.Common.ChargeItemDAO objDAO = new EntityDAO.His.Common.ChargeItemDAO(dbCon);
                return objDAO.FindBySubjectID(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dbCon.Close();
            }
        }

        /// <summary>
        /// Returns the DAO's string unchanged. What comes back for an unknown ChargeItem is decided
        /// by ChargeItemDAO.GetItemID.
        /// </summary>
        public string GetItemID(string ChargeItem)
        {
            IDataAccess dbCon = DataAccessFactory.instance.CreateDataAccess();
            dbCon.Open();

            try
            {
                EntityDAO.His.Common.ChargeItemDAO objDAO = new EntityDAO.His.Common.ChargeItemDAO(dbCon);
                return objDAO.GetItemID(ChargeItem);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dbCon.Close();
            }
        }

        /// <summary>
        /// 主キーによるデータ検索・取得
        /// </summary>
        /// <param name="strKeyValue">主キー値</param>
        /// <returns>Entityレイヤのデータ</returns>
        public DataSet FindByItemID(object strKeyValue)
        {
            IDataAccess dbCon = DataAccessFactory.instance.CreateDataAccess();
            dbCon.Open();

            try
            {
                // A string argument binds to the string overload of FindByItemID further down, so
                // this one runs only for non-string static types.
                EntityDAO.His.Common.ChargeItemDAO objDAO = new EntityDAO.His.Common.ChargeItemDAO(dbCon);
                return objDAO.FindByItemID(strKeyValue);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dbCon.Close();
            }
        }

        /// <summary>
        /// 全てデータ検索・取得
        /// </summary>
        /// <returns>Entityレイヤのデータ</returns>
        public DataSet FindAllByRoll()
        {
            IDataAccess dbCon = DataAccessFactory.instance.CreateDataAccess();
            dbCon.Open();

            try
            {
                EntityDAO.His.Common.ChargeItemDAO objDAO = new EntityDAO.His.Common.ChargeItemDAO(dbCon);
                // Same shape as FindAll, but it delegates to the DAO's FindAllByRoll.
                return objDAO.FindAllByRoll();
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dbCon.Close();
            }
        }
        
        /// <summary>
        /// 主キーによるデータ検索・取得
        /// </summary>
        /// <param name="itemID">主キー值</param>
        /// <returns>Entityレイヤのデータ</returns>
        public DataSet FindByItemID(string itemID)
        {
            IDataAccess dbCon = DataAccessFactory.instance.CreateDataAccess();
            dbCon.Open();

            try
            {
                EntityDAO.His.Common.ChargeItemDAO objDAO = new EntityDAO.His.Common.ChargeItemDAO(dbCon);
                return objDAO.FindByItemID(itemID);
            }
            catch (Exception ex)
            {
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                dbCon.Close();
            }
        }
    }
}
