/*
 * Wraps InhosMaterialsExpendDetailDAO calls with connection handling, transactions and storeroom
 * stock adjustment. Most public methods create their own IDataAccess from DataAccessFactory, build
 * the DAO on it, wrap any exception in LogonException and close the connection in finally.
 * insertEntity runs inside a SingleTransaction. It gives each Added row a zero-padded serial ID
 * and a timestamp, then lowers storeroom and batch counts through AddOrMinusMaterialAmount before
 * the DAO insert, so the stock changes and the new rows commit or roll back together.
 * AddOrMinusMaterialAmount does not open a connection; it runs on the one its caller passes in.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Storeroom
{
    /// <summary>
    /// InhosMaterialsExpendDetailService 的摘要说明。
    /// </summary>
    public class InhosMaterialsExpendDetailRules
    {

        /// <summary>
        /// The class has no fields, so every call works only on its own connection and arguments.
        /// </summary>
        public InhosMaterialsExpendDetailRules()
        {
        }
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="entityData">传入的集合列表</param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            // The transaction begins on this connection before any write, so the serial lookups,
            // stock updates and row insert below all share it.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction sqlTransaction = new SingleTransaction(data);
            sqlTransaction.Begin();

            try
            {
                // Only the first table is read. If entityData has no tables, Tables[0] throws
                // inside the try, which rolls back and rethrows as LogonException.
                foreach (DataRow rowMaterialAdd in entityData.Tables[0].Rows)
                {
                    // Rows in any other state keep their values and cause no stock change, but
                    // they are still handed to the DAO insert.
                    if (rowMaterialAdd.RowState == DataRowState.Added)
                    {
                        // One serial is fetched per added row from the counter keyed "HMATDETAIL",
                        // inside the open transaction.
                        string ID = EntityDAO.His.Storeroom.MaxSerialNo.GetMaxSerialNo(
                            data, "HMATDETAIL");
                        // Left-pads with zeros to 10 characters, e.g. "123" becomes "0000000123".
                        // PadLeft never truncates, so a longer serial stays unchanged.
                        ID = ID.PadLeft(10, '0');
                        rowMaterialAdd["DETAILACCOUNTID"] = ID;
                        // DateTime.Now is read separately for each row, so rows in one batch can
                        // carry slightly different times.
                        rowMaterialAdd["OPERATEDATE"] = System.DateTime.Now;
                        //出库材料增加记录后，对应库房材料计算数量减少
                        AddOrMinusMaterialAmount(rowMaterialAdd, data, "减");
                    }
                }

                // The DAO insert runs only after every added row has its ID and its stock
                // decrement. A failure in any of these undoes all of them.
                EntityDAO.His.Storeroom.InhosMaterialsExpendDetailDAO dao = 
                    new EntityDAO.His.Storeroom.InhosMaterialsExpendDetailDAO(data);
                dao.insertEntity(entityData);
                sqlTransaction.Commit();
            }
            catch (Exception e)
            {
                // The original exception is kept as the inner exception of the LogonException.
                sqlTransaction.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="entityData">传入的集合列表</param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            // No transaction is begun here, so the DAO delete runs on the bare connection.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Storeroom.InhosMaterialsExpendDetailDAO dao = 
                    new EntityDAO.His.Storeroom.InhosMaterialsExpendDetailDAO(data);
                dao.deleteEntity(entityData);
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
        /// 修改数据
        /// </summary>
        /// <param name="entityData">传入的集合列表</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            // The update is committed only if the DAO call returns normally. Any exception rolls
            // it back.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction sqlTransaction = new SingleTransaction(data);
            sqlTransaction.Begin();

            try
            {
                EntityDAO.His.Storeroom.InhosMaterialsExpendDetailDAO dao = 
                    new EntityDAO.His.Storeroom.InhosMaterialsExpendDetailDAO(data);
                dao.updateEntity(entityData);
                sqlTransaction.Commit();
            }
            catch (Exception e)
            {
                sqlTransaction.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
        /// <summary>
        /// 返回存储列表
        /// </summary>
        /// <param name="strKeyValue">ArrayList</param>
        /// <returns>DataSet</returns>
        public System.Data.DataSet FindByPrimaryKey(ArrayList strKeyValue)
        {
            // Overloads are chosen by the argument's static type, so an ArrayList held in an
            // object variable reaches the object overload below.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Storeroom.InhosMaterialsExpendDetailDAO dao = 
                    new EntityDAO.His.Storeroom.InhosMaterialsExpendDetailDAO(data);
                 return dao.FindByPrimaryKey(strKeyValue);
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
        ///  返回存储关键字
        /// </summary>
        /// <param name="strKeyValue">DataSet</param>
        /// <returns>DataSet</returns>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            // The key is passed to the DAO unchanged, and its result is returned before finally
            // closes the connection.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Storeroom.InhosMaterialsExpendDetailDAO dao = 
                    new EntityDAO.His.Storeroom.InhosMaterialsExpendDetailDAO(data);
                 return dao.FindByPrimaryKey(strKeyValue);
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
        /// 返回OfficeID为关键字的数据
        /// </summary>
        /// <param name="OfficeID">传入的关键字OfficeID</param>
        /// <returns>DataSet</returns>
        public System.Data.DataSet FindByOffice(string OfficeID)
        {
            // This calls the DAO's FindByOfficeID method.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Storeroom.InhosMaterialsExpendDetailDAO dao = 
                    new EntityDAO.His.Storeroom.InhosMaterialsExpendDetailDAO(data);
                return dao.FindByOfficeID(OfficeID);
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
        /// 返回OfficeID及时间段为条件的数据
        /// </summary>
        /// <param name="OfficeID">传入的关键字OfficeID</param>
        /// <param name="StartTime">开始时间</param>
        /// <param name="EndTime">结束时间</param>
        /// <returns>DataSet</returns>
        public System.Data.DataSet FindbyOfficeIDandDate(string OfficeID, 
            DateTime StartTime, DateTime EndTime)
        {
            // StartTime and EndTime are passed through unchanged. Any inclusive or exclusive
            // handling of the range happens in the DAO.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Storeroom.InhosMaterialsExpendDetailDAO dao = 
                    new EntityDAO.His.Storeroom.InhosMaterialsExpendDetailDAO(data);
                return dao.FindbyOfficeIDandDate(OfficeID, StartTime, EndTime);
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
        /// 增加或减少库存材料数量
        /// </summary>
        /// <param name="rowMaterial"></param>
        /// <param name="data"></param>
        /// <param name="state"></param>
        public void AddOrMinusMaterialAmount(DataRow rowMaterial, IDataAccess data, string state)
        {
            // These reads are outside the try. A failure here reaches the caller unwrapped, but
            // insertEntity's own catch still rolls back and wraps it. A DBNull office or batch
            // becomes an empty string after ToString and Trim.
            string OfficeID = rowMaterial["DRUGSTOREID"].ToString().Trim();
            string MaterialID = rowMaterial["LEECHDOMDETAILNO"].ToString().Trim();
            // Convert.ToInt32 throws on DBNull and rounds fractional values to the nearest even
            // integer, e.g. 2.5 becomes 2.
            int amount = System.Convert.ToInt32(rowMaterial["AMOUNT"]);
            string batchserial = rowMaterial["BATCHSERIAL"].ToString().Trim();

            try
            {
                EntityDAO.His.Storeroom.CountDrugstoreDAO countDrugstoreDAO = 
                    new EntityDAO.His.Storeroom.CountDrugstoreDAO(data);
                EntityDAO.His.Storeroom.ListDrugStorageDAO listDrugStorageDAO =
                    new EntityDAO.His.Storeroom.ListDrugStorageDAO(data);

                // state is compared by string value. Only "减" and "加" change stock, and any other
                // value returns without touching either count.
                if ("减" == state)
                {
                    //计算该仓库中材料的数量
                    countDrugstoreDAO.UpdateCountStorageAmout(OfficeID, MaterialID, amount * -1);
                    //计算对应材料在每批材料中的数量
                    listDrugStorageDAO.UpdateListdrugStorageAmoutSend
                        (OfficeID, MaterialID, batchserial, amount * -1);
                }

                if ("加" == state)
                {
                    //计算该仓库中材料的数量
                    countDrugstoreDAO.UpdateCountStorageAmout(OfficeID, MaterialID, amount);
                    //计算对应材料在每批材料中的数量
                    listDrugStorageDAO.UpdateListdrugStorageAmoutSend
                        (OfficeID, MaterialID, batchserial, amount);
                }

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }
        /// <summary>
        /// 查找对应库房的医疗卫生材料
        /// </summary>
        /// <param name="drugstoreid">库房ID</param>
        /// <returns>DataSet</returns>
        public System.Data.DataSet Get_LeechdomInfo(string drugstoreid,string strValue,bool IsAccount)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                // The three-argument form passes IsAccount on to the DAO's matching overload.
                EntityDAO.His.Storeroom.InhosMaterialsExpendDetailDAO dao = new EntityDAO.His.Storeroom.InhosMaterialsExpendDetailDAO(data);
                return dao.Get_LeechdomInfo(drugstoreid,strValue, IsAccount);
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
        /// This form forwards only the storeroom ID and the value, using the DAO's two-argument
        /// overload.
        /// </summary>
        public System.Data.DataSet Get_LeechdomInfo(string drugstoreid, string strValue)
        {
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Storeroom.InhosMaterialsExpendDetailDAO dao = new EntityDAO.His.Storeroom.InhosMaterialsExpendDetailDAO(data);
                return dao.Get_LeechdomInfo(drugstoreid, strValue);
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
    }

}
