/*
 * Business rules around ClinicInvoiceDAO: each data method opens its own connection, hands it to a
 * new DAO, makes one DAO call and closes the connection in finally. The insert, update and delete
 * methods run inside a SingleTransaction that commits after the DAO call. On any exception they
 * roll back and rethrow it as a LogonException wrapping the original. insertEntity first gives
 * every Added row of table 0 an INVOICEID built from MaxSerialNo. It then saves the whole DataSet
 * through the DAO's updateEntity.
 */
namespace BusinessRules.His.Common
{
    using System;
    using System.Data;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;



    public class ClinicInvoiceRules
    {
        public ClinicInvoiceRules()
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
            // Begin, like Open, runs before the try, so a failure there is neither rolled back nor
            // wrapped.
            tran.Begin();
            try
            {
                EntityDAO.His.Common.ClinicInvoiceDAO objDAO = new EntityDAO.His.Common.ClinicInvoiceDAO(dbCon);


                string strItemID;
                // Rows are scanned in the caller's own table, with no GetChanges copy. The new
                // INVOICEIDs therefore stay in the caller's DataSet even if the save later fails
                // and the transaction rolls back.
                foreach (DataRow objRow in entityData.Tables[0].Rows)
                {
                    // Reading RowState is allowed on Deleted rows, so they pass through the loop
                    // untouched along with Unchanged and Modified rows.
                    if (objRow.RowState == DataRowState.Added)
                    {
                        strItemID = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(dbCon, "T_CLINICINVOICITEM");
                        // Left-pads the number to four characters without truncating: "42" becomes
                        // "0042", while "10000" is kept whole.
                        strItemID = strItemID.PadLeft(4, '0');
                        ((DataRow)objRow)["INVOICEID"] = strItemID;
                    }
                }

                // The DAO's updateEntity, not insertEntity, receives every row, the unchanged ones
                // included. Commit runs only if it returns.
                objDAO.updateEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                // The caller sees a LogonException whose InnerException is the original error.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Closes after Commit or Rollback on every path through the try.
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
                EntityDAO.His.Common.ClinicInvoiceDAO objDAO = new EntityDAO.His.Common.ClinicInvoiceDAO(dbCon);

                // No numbering here: Added rows are saved with the INVOICEID they already carry.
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
                EntityDAO.His.Common.ClinicInvoiceDAO objDAO = new EntityDAO.His.Common.ClinicInvoiceDAO(dbCon);

                // The whole DataSet goes to the DAO's deleteEntity inside the transaction.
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
                EntityDAO.His.Common.ClinicInvoiceDAO objDAO = new EntityDAO.His.Common.ClinicInvoiceDAO(dbCon);
                // The DataSet is returned before finally closes the connection. Reads take no
                // transaction.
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
            // Picked only when the argument's static type is ArrayList. Other arguments go to the
            // object overload above.
            Sylatro.Data.IDataAccess dbCon = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbCon.Open();

            try
            {
                EntityDAO.His.Common.ClinicInvoiceDAO objDAO = new EntityDAO.His.Common.ClinicInvoiceDAO(dbCon);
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
        public DataSet FindAllByID()
        {
            IDataAccess dbCon = DataAccessFactory.instance.CreateDataAccess();
            dbCon.Open();

            try
            {
                EntityDAO.His.Common.ClinicInvoiceDAO objDAO = new EntityDAO.His.Common.ClinicInvoiceDAO(dbCon);
                // Delegates to the DAO's FindAllByID with no transaction.
                return objDAO.FindAllByID();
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
