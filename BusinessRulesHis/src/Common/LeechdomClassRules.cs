/*
 * Business rules for LeechdomClass records: each data method opens its own connection, builds a
 * LeechdomClassDAO on it, makes one DAO call and closes the connection in finally. The insert,
 * update and delete methods run inside a SingleTransaction that commits after the DAO call. On any
 * exception they roll back and rethrow it as a LogonException wrapping the original. insertEntity
 * numbers new rows' LEECHDOMCLASSNO with two-digit padding and saves through the DAO's
 * insertEntity. Besides keyed and full reads, the class offers name-to-number and number-to-name
 * lookups and a search by name.
 */
namespace BusinessRules.His.Common
{
    using System;
    using System.Data;
    using Sylatro.Data;
    using Sylatro.ExceptionManagement;



    public class LeechdomClassRules
    {
        /// <summary>
        /// Stateless: no fields, so each call stands alone on its own connection.
        /// </summary>
        public LeechdomClassRules()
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
            // Begin precedes the try, so a failure in it is neither rolled back nor wrapped.
            tran.Begin();
            try
            {
                EntityDAO.His.Common.LeechdomClassDAO objDAO = new EntityDAO.His.Common.LeechdomClassDAO(dbCon);

                // Starts empty and is overwritten for each Added row. Rows of other states never
                // read it.
                string strLeechdomClassNo = "";
                // The loop edits the caller's own table 0, so assigned numbers stay in its rows
                // even if the transaction rolls back.
                foreach (DataRow objRow in entityData.Tables[0].Rows)
                {
                    if (objRow.RowState == DataRowState.Added)
                    {
                        // One MaxSerialNo call per new row, made on dbCon inside the open
                        // transaction.
                        strLeechdomClassNo = EntityDAO.His.Common.MaxSerialNo.GetMaxSerialNo(dbCon, "T_LEECHDOM_CLASS");
                        // Pads to only two characters, without truncating: "3" becomes "03", "12"
                        // stays "12", and "105" stays "105".
                        strLeechdomClassNo = strLeechdomClassNo.PadLeft(2, '0');
                        ((DataRow)objRow)["LEECHDOMCLASSNO"] = strLeechdomClassNo;
                    }
                }

                // The DAO's insertEntity, not updateEntity, receives the whole DataSet, rows of
                // every state included. Commit follows only if it returns.
                objDAO.insertEntity(entityData);
                tran.Commit();
            }
            catch (Exception ex)
            {
                tran.Rollback();
                // Rollback has already run. The original error is kept as InnerException.
                throw new LogonException(ex.Message, ex);
            }
            finally
            {
                // Runs after Commit or Rollback on every path.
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
                EntityDAO.His.Common.LeechdomClassDAO objDAO = new EntityDAO.His.Common.LeechdomClassDAO(dbCon);

                // No numbering on this path: new rows keep the LEECHDOMCLASSNO they already hold.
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
                EntityDAO.His.Common.LeechdomClassDAO objDAO = new EntityDAO.His.Common.LeechdomClassDAO(dbCon);

                // The DAO's deleteEntity receives the whole DataSet within the transaction.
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
                EntityDAO.His.Common.LeechdomClassDAO objDAO = new EntityDAO.His.Common.LeechdomClassDAO(dbCon);
                // Reads use no transaction. The DataSet is obtained before finally closes the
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
            // Bound only for an argument statically typed ArrayList. Other values go to the object
            // overload above.
            Sylatro.Data.IDataAccess dbCon = Sylatro.Data.DataAccessFactory.instance.CreateDataAccess();
            dbCon.Open();

            try
            {
                EntityDAO.His.Common.LeechdomClassDAO objDAO = new EntityDAO.His.Common.LeechdomClassDAO(dbCon);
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
                EntityDAO.His.Common.LeechdomClassDAO objDAO = new EntityDAO.His.Common.LeechdomClassDAO(dbCon);
                // Delegates to the DAO's FindAll.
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
        /// Maps a name to its class number through the DAO and returns that string unchanged. The
        /// result for an unknown name depends on LeechdomClassDAO.GetIDByName.
        /// </summary>
        public string GetIDByName(string name)
        {
            IDataAccess dbCon = DataAccessFactory.instance.CreateDataAccess();
            dbCon.Open();

            try
            {
                EntityDAO.His.Common.LeechdomClassDAO objDAO = new EntityDAO.His.Common.LeechdomClassDAO(dbCon);
                return objDAO.GetIDByName(name);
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
        /// The reverse of GetIDByName: it returns the DAO's name for a class number as is.
        /// </summary>
        public string GetNameByID(string ClassNo)
        {
            IDataAccess dbCon = DataAccessFactory.instance.CreateDataAccess();
            dbCon.Open();

            try
            {
                EntityDAO.His.Common.LeechdomClassDAO objDAO = new EntityDAO.His.Common.LeechdomClassDAO(dbCon);
                return objDAO.GetNameByID(ClassNo);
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
        /// Returns the DAO's DataSet for a name, unlike GetIDByName, which yields a single string.
        /// </summary>
        public DataSet FindByName(string name)
        {
            IDataAccess dbCon = DataAccessFactory.instance.CreateDataAccess();
            dbCon.Open();

            try
            {
                EntityDAO.His.Common.LeechdomClassDAO objDAO = new EntityDAO.His.Common.LeechdomClassDAO(dbCon);
                return objDAO.FindByName(name);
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
