/*
 * Business rules for LIS items: each data method opens a fresh connection, gives it to a new
 * LisItemDAO, makes one DAO call and closes the connection in finally. The insert, update and
 * delete methods run inside a SingleTransaction that commits after the DAO call. On any exception
 * they roll back and rethrow it as a LogonException wrapping the original. insertEntity first
 * numbers each Added row's ITEMID from MaxSerialNo and then saves through the DAO's insertEntity.
 */
namespace BusinessRules.His.Common
{
    using System;
    using System.Data;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;



    public class LisItemRules
    {
        public LisItemRules()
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
            // Begin comes before the try, so a failure in it escapes unwrapped.
            tran.Begin();
            try
            {
                EntityDAO.His.Common.LisItemDAO objDAO = new EntityDAO.His.Common.LisItemDAO(dbCon);


                string strItemID;
                // The loop works on the caller's own table 0, so assigned ITEMIDs stay in the rows
                // after a rollback.
                foreach (DataRow objRow in entityData.Tables[0].Rows)
                {
                    // Unchanged, Modified and Deleted rows are skipped and keep their ITEMID.
                    if (objRow.RowState == DataRowState.Added)
                    {
                        // Requested once per new row on dbCon, inside the transaction begun above.
                        strItemID = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(dbCon, "T_LIS_ITEM");
                        // Four-character left pad that never truncates: "9" becomes "0009",
                        // "31415" stays as is.
                        strItemID = strItemID.PadLeft(4, '0');
                        ((DataRow)objRow)["ITEMID"] = strItemID;
                    }
                }

                // The DAO's insertEntity receives the whole DataSet, not just the Added rows.
                // Commit runs only if it returns.
                objDAO.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                // Rollback has run. The original error is kept as InnerException of the
                // LogonException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Closes the connection after Commit or Rollback.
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
                EntityDAO.His.Common.LisItemDAO objDAO = new EntityDAO.His.Common.LisItemDAO(dbCon);

                // Saves the DataSet as given: no ITEMID numbering happens here.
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
                EntityDAO.His.Common.LisItemDAO objDAO = new EntityDAO.His.Common.LisItemDAO(dbCon);

                // The DAO's deleteEntity gets the whole DataSet inside the transaction.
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
                EntityDAO.His.Common.LisItemDAO objDAO = new EntityDAO.His.Common.LisItemDAO(dbCon);
                // Reads take no transaction. The DataSet is obtained before finally closes the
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
            // Chosen when the argument's static type is ArrayList. Other arguments bind to the
            // object overload above.
            Sylatro.Data.IDataAccess dbCon = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbCon.Open();

            try
            {
                EntityDAO.His.Common.LisItemDAO objDAO = new EntityDAO.His.Common.LisItemDAO(dbCon);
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
                EntityDAO.His.Common.LisItemDAO objDAO = new EntityDAO.His.Common.LisItemDAO(dbCon);
                // Delegates to the DAO's FindAll and wraps any failure in a LogonException.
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
