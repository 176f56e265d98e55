/*
 * Business rules for insurer kinds: each data method opens a fresh connection, wraps it in an
 * InsurerKindDAO, makes one DAO call and closes the connection in finally. The insert, update and
 * delete methods run inside a SingleTransaction that commits after the DAO call. On any exception
 * they roll back and rethrow it as a LogonException that wraps the original. insertEntity numbers
 * each Added row's INSURERKINDID through MaxSerialNo before passing the whole DataSet to the DAO's
 * updateEntity.
 */
namespace BusinessRules.His.Common
{
    using System;
    using System.Data;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;



    public class InsurerKindRules
    {
        /// <summary>
        /// Has no body or fields. Every method gets its own connection instead.
        /// </summary>
        public InsurerKindRules()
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
            // Begin runs before the try, so a failure in it is not wrapped in a LogonException.
            tran.Begin();
            try
            {
                EntityDAO.His.Common.InsurerKindDAO objDAO = new EntityDAO.His.Common.InsurerKindDAO(dbCon);


                string strInsurerKindNo;
                // The loop works directly on the caller's table 0. Assigned IDs remain in those
                // rows even when the save later rolls back.
                foreach (DataRow objRow in entityData.Tables[0].Rows)
                {
                    // Reset on each pass, but the value is only read inside the Added branch, so
                    // rows in other states keep their existing INSURERKINDID.
                    strInsurerKindNo = string.Empty;
                    if (objRow.RowState == DataRowState.Added)
                    {
                        // Fetched on dbCon, once per new row, inside the transaction begun above.
                        strInsurerKindNo = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(dbCon, "S_INSURERKIND");
                        // Pads to four characters and never shortens: "5" becomes "0005", "2048"
                        // is unchanged.
                        strInsurerKindNo = strInsurerKindNo.PadLeft(4, '0');
                        ((DataRow)objRow)["INSURERKINDID"] = strInsurerKindNo;
                    }
                }

                // The DAO's updateEntity gets every row, new and old. Commit follows only when it
                // returns normally.
                objDAO.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                // Rollback has already run, and the original exception stays reachable as
                // InnerException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Closes the connection on success and failure alike.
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
                EntityDAO.His.Common.InsurerKindDAO objDAO = new EntityDAO.His.Common.InsurerKindDAO(dbCon);

                // Rows are saved as given, with no ID assignment, so new rows keep whatever
                // INSURERKINDID they hold.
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
                EntityDAO.His.Common.InsurerKindDAO objDAO = new EntityDAO.His.Common.InsurerKindDAO(dbCon);

                // The DAO's deleteEntity receives the whole DataSet inside the transaction.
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
                EntityDAO.His.Common.InsurerKindDAO objDAO = new EntityDAO.His.Common.InsurerKindDAO(dbCon);
                // No transaction for reads. The result is obtained before finally closes the
                // connection.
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
            // Selected when the argument's static type is ArrayList. Anything else binds to the
            // object overload above.
            Sylatro.Data.IDataAccess dbCon = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbCon.Open();

            try
            {
                EntityDAO.His.Common.InsurerKindDAO objDAO = new EntityDAO.His.Common.InsurerKindDAO(dbCon);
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
                EntityDAO.His.Common.InsurerKindDAO objDAO = new EntityDAO.His.Common.InsurerKindDAO(dbCon);
                // Delegates to the DAO's FindAll and closes the connection after the DataSet is
                // obtained.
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
    }
}
