/*
 * Wraps MedMaterialsAccountDAO calls with per-call connections, transactions and stock adjustment,
 * and rethrows every failure as LogonException. insertEntity, InsertMedMaterialAccount,
 * deleteEntity and UpdateAuditingData change storeroom and batch counts on the same connection as
 * their DAO write. They call AddOrMinusMaterialAmount or AddOrMinusMaterialAmounts with "减" to
 * lower stock or "加" to raise it. insertEntityNoUpdate assigns IDs and dates the same way but
 * leaves stock alone. The remaining methods are queries or report writes that delegate directly to
 * the DAO. The report generate and delete calls run in a transaction, while UpdateAmount and
 * DeleteData do not.
 */
using System;
using System.Data;
using System.Collections;
using Sylatro.Data;
using Sylatro.ExceptionManagement;

namespace BusinessRules.His.Storeroom
{
    /// <summary>
    /// MedMaterialsAccount 的摘要说明。
    /// </summary>
    public class MedMaterialsAccountRules 
    {

        /// <summary>
        /// The class has no fields, so each call depends only on its arguments and its own
        /// connection.
        /// </summary>
        public MedMaterialsAccountRules()
        {
        }
        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="entityData">传入的集合列表</param>
        public void insertEntity(System.Data.DataSet entityData)
        {
            // A fresh connection and transaction serve this call alone. The serial lookups, stock
            // changes and insert all commit or roll back as one unit.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction sqlTransaction = new SingleTransaction(data);
            sqlTransaction.Begin();

            try
            {
                // One timestamp is taken before the loop, so every added row in this batch gets an
                // identical OPERATEDATE.
                DateTime date =System.DateTime.Now;

                // Only Tables[0] is read, and only Added rows get an ID and a stock decrement.
                // Other rows reach the DAO unchanged.
                foreach (DataRow rowMaterialAdd in entityData.Tables[0].Rows)
                {
                    if (rowMaterialAdd.RowState == DataRowState.Added)
                    {
                        // insertEntity, insertEntityNoUpdate and InsertMedMaterialAccount all draw
                        // from the "MedMaterAcc" counter, so their IDs come from one sequence.
                        string ID = EntityDAO.His.Storeroom.MaxSerialNo.GetMaxSerialNo(
                            data, "MedMaterAcc");
                        // Zero-padded to 10 characters, e.g. "45" becomes "0000000045". Longer
                        // values are not cut.
                        ID = ID.PadLeft(10, '0');
                        rowMaterialAdd["ID"] = ID;
                        rowMaterialAdd["OPERATEDATE"] = date;

                        //出库材料增加记录后，对应库房材料计算数量减少
                        AddOrMinusMaterialAmount(rowMaterialAdd, data,"减");
                    }
                }

                // The DAO insert comes after all stock decrements. If any step throws, the
                // rollback also undoes the stock changes already made.
                EntityDAO.His.Storeroom.MedMaterialsAccountDAO dao = new EntityDAO.His.Storeroom.MedMaterialsAccountDAO(data);
                dao.insertEntity(entityData);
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


        //不进行库存修改
        public void insertEntityNoUpdate(System.Data.DataSet entityData)
        {
            // This is the same sequence as insertEntity, including the "MedMaterAcc" serial and
            // shared timestamp, but with no AddOrMinusMaterialAmount call, so stock counts stay as
            // they are.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction sqlTransaction = new SingleTransaction(data);
            sqlTransaction.Begin();

            try
            {
                DateTime date = System.DateTime.Now;

                foreach (DataRow rowMaterialAdd in entityData.Tables[0].Rows)
                {
                    if (rowMaterialAdd.RowState == DataRowState.Added)
                    {
                        string ID = EntityDAO.His.Storeroom.MaxSerialNo.GetMaxSerialNo(
                            data, "MedMaterAcc");
                        ID = ID.PadLeft(10, '0');
                        rowMaterialAdd["ID"] = ID;
                        rowMaterialAdd["OPERATEDATE"] = date;


                    }
                }

                // The whole DataSet, with the IDs just written into the added rows, goes to the
                // DAO in this transaction.
                EntityDAO.His.Storeroom.MedMaterialsAccountDAO dao = new EntityDAO.His.Storeroom.MedMaterialsAccountDAO(data);
                dao.insertEntity(entityData);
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
        ///  修改数据
        /// </summary>
        /// <param name="entityData">传入的集合列表</param>
        public void updateEntity(System.Data.DataSet entityData)
        {
            // The DAO update runs inside a transaction, but no stock count is recalculated for
            // changed rows.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction sqlTransaction = new SingleTransaction(data);
            sqlTransaction.Begin();

            try
            {

                EntityDAO.His.Storeroom.MedMaterialsAccountDAO dao = new EntityDAO.His.Storeroom.MedMaterialsAccountDAO(data);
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
        ///  删除数据
        /// </summary>
        /// <param name="entityData">传入的集合列表</param>
        public void deleteEntity(System.Data.DataSet entityData)
        {
            // Stock restoration and row deletion share one transaction, so a failure in either
            // leaves both the counts and the rows as they were.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction sqlTransaction = new SingleTransaction(data);
            sqlTransaction.Begin();

            try
            {

                EntityDAO.His.Storeroom.MedMaterialsAccountDAO dao = new EntityDAO.His.Storeroom.MedMaterialsAccountDAO(data);
                // Every row in Tables[0] is restored with "加", whatever its RowState. Reading
                // columns of a row already marked Deleted throws DeletedRowInaccessibleException,
                // so rows must still be readable in their current version.
                foreach (DataRow rowMaterialAdd in entityData.Tables[0].Rows)
                {
                    //删除出库材料记录后，对应库房材料计算数量增加
                    AddOrMinusMaterialAmount(rowMaterialAdd, data,"加");
                }
                // Deletion happens only after all stock increments succeed.
                dao.deleteEntity(entityData);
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
        /// 返回存储关键字
        /// </summary>
        /// <param name="strKeyValue">DataSet</param>
        /// <returns>DataSet</returns>
        public System.Data.DataSet FindByPrimaryKey(object strKeyValue)
        {
            // The overload is chosen at compile time. An ArrayList typed as object lands here
            // rather than in the ArrayList overload.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();

            try
            {
                EntityDAO.His.Storeroom.MedMaterialsAccountDAO dao = new EntityDAO.His.Storeroom.MedMaterialsAccountDAO(data);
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
        ///  返回存储列表
        /// </summary>
        /// <param name="KeyValue">ArrayList</param>
        /// <returns>DataSet</returns>
        public System.Data.DataSet FindByPrimaryKey(ArrayList KeyValue)
        {
            // The key list is forwarded unchanged to the DAO's ArrayList overload.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Storeroom.MedMaterialsAccountDAO dao = new EntityDAO.His.Storeroom.MedMaterialsAccountDAO(data);
                return dao.FindByPrimaryKey(KeyValue);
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
        /// 返回officeid为关键字的数据
        /// </summary>
        /// <param name="officeid">传入的关键字officeid</param>
        /// <returns>DataSet</returns>
        public System.Data.DataSet FindByOffice(string officeid)
        {
            // This calls DAO.FindByOffice, which is a different DAO method from the one
            // FindByOfficeId uses below.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Storeroom.MedMaterialsAccountDAO dao = new EntityDAO.His.Storeroom.MedMaterialsAccountDAO(data);
                return dao.FindByOffice(officeid);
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
            // The office comes from EXECOFFICEID and the material from LEECHDOMNO. A DBNull in
            // either becomes an empty string. These reads sit outside the try, so their exceptions
            // are not wrapped here.
            string OfficeID = rowMaterial["EXECOFFICEID"].ToString().Trim();
            string MaterialID = rowMaterial["LEECHDOMNO"].ToString().Trim();
            // Convert.ToInt32 throws on DBNull and rounds fractions to the nearest even integer,
            // e.g. 3.5 becomes 4.
            int amount = System.Convert.ToInt32(rowMaterial["AMOUNT"]);
            string batchserial = rowMaterial["BATCHSERIAL"].ToString().Trim();

            try
            {
                EntityDAO.His.Storeroom.CountDrugstoreDAO countDrugstoreDAO = new EntityDAO.His.Storeroom.CountDrugstoreDAO(data);
                EntityDAO.His.Storeroom.ListDrugStorageDAO listDrugStorageDAO = 
                    new EntityDAO.His.Storeroom.ListDrugStorageDAO(data);

                // With "减", the storeroom total is lowered first and then the batch count, each by
                // AMOUNT negated. For example, AMOUNT 3 passes -3 to both.
                if ("减" == state)
                {
                    //计算该仓库中材料的数量
                    countDrugstoreDAO.UpdateCountStorageAmout(OfficeID, MaterialID, amount * -1);
                    //计算对应材料在每批材料中的数量
                    listDrugStorageDAO.UpdateListdrugStorageAmoutSend
                        (OfficeID, MaterialID, batchserial, amount * -1);
                }

                // With "加", the batch count is raised before the total, the reverse order. Inside
                // one transaction, the end values are the same once both calls succeed.
                if ("加" == state)
                {

                    listDrugStorageDAO.UpdateListdrugStorageAmoutSend
                        (OfficeID, MaterialID, batchserial, amount);
                    countDrugstoreDAO.UpdateCountStorageAmout(OfficeID, MaterialID, amount);
                }

            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }


        /// <summary>
        /// 返回officeId为关键字的数据
        /// </summary>
        /// <param name="officeId">传入的关键字officeId</param>
        /// <returns>DataSet</returns>
        public System.Data.DataSet FindByOfficeId(string officeId)
        {
            // This calls DAO.FindByOfficeId, not the FindByOffice query used above.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Storeroom.MedMaterialsAccountDAO dao = new EntityDAO.His.Storeroom.MedMaterialsAccountDAO(data);
                return dao.FindByOfficeId(officeId);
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
        /// 插入数据
        /// </summary>
        /// <param name="entityData">传入的集合列表</param>
        public void InsertMedMaterialAccount(System.Data.DataSet entityData)
        {
            // This matches insertEntity except that stock is lowered through
            // AddOrMinusMaterialAmounts, which uses the DAO's UpdateListdrugStorageAmoutSends
            // batch update.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction sqlTransaction = new SingleTransaction(data);
            sqlTransaction.Begin();

            try
            {
                // All added rows in this call share this single OPERATEDATE.
                DateTime date = System.DateTime.Now;

                foreach (DataRow rowMaterialAdd in entityData.Tables[0].Rows)
                {
                    if (rowMaterialAdd.RowState == DataRowState.Added)
                    {
                        string ID = EntityDAO.His.Storeroom.MaxSerialNo.GetMaxSerialNo(
                            data, "MedMaterAcc");
                        ID = ID.PadLeft(10, '0');
                        rowMaterialAdd["ID"] = ID;
                        rowMaterialAdd["OPERATEDATE"] = date;

                        //出库材料增加记录后，对应库房材料计算数量减少
                        AddOrMinusMaterialAmounts(rowMaterialAdd, data,"减");
                    }
                }

                // The insert follows the stock changes in the same transaction, so a failure at
                // any point rolls everything back.
                EntityDAO.His.Storeroom.MedMaterialsAccountDAO dao = new EntityDAO.His.Storeroom.MedMaterialsAccountDAO(data);
                dao.insertEntity(entityData);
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
        /// 增加或减少库存材料数量
        /// </summary>
        /// <param name="rowMaterial"></param>
        /// <param name="data"></param>
        /// <param name="state"></param>
        public void AddOrMinusMaterialAmounts(DataRow rowMaterial, IDataAccess data, string state)
        {
            // Reads the same columns as AddOrMinusMaterialAmount, and those reads are also outside
            // the try.
            string OfficeID = rowMaterial["EXECOFFICEID"].ToString().Trim();
            string MaterialID = rowMaterial["LEECHDOMNO"].ToString().Trim();
            int amount = System.Convert.ToInt32(rowMaterial["AMOUNT"]);
            string batchserial = rowMaterial["BATCHSERIAL"].ToString().Trim();

            try
            {
                EntityDAO.His.Storeroom.CountDrugstoreDAO countDrugstoreDAO = new EntityDAO.His.Storeroom.CountDrugstoreDAO(data);
                EntityDAO.His.Storeroom.ListDrugStorageDAO listDrugStorageDAO =
                    new EntityDAO.His.Storeroom.ListDrugStorageDAO(data);

                // In both branches, the batch count is changed before the storeroom total, by the
                // same signed amount. Only "减" and "加" have any effect.
                if ("减" == state)
                {
                    //计算对应材料在每批材料中的数量
                    listDrugStorageDAO.UpdateListdrugStorageAmoutSends
                        (OfficeID, MaterialID, batchserial, amount * -1);
                    countDrugstoreDAO.UpdateCountStorageAmout(OfficeID, MaterialID, amount * -1);
                }

                if ("加" == state)
                {
                    // This uses the "Sends" batch update rather than the one
                    // AddOrMinusMaterialAmount calls.
                    listDrugStorageDAO.UpdateListdrugStorageAmoutSends
                        (OfficeID, MaterialID, batchserial, amount);
                    countDrugstoreDAO.UpdateCountStorageAmout(OfficeID, MaterialID, amount);
                }
            }
            catch (Exception e)
            {
                throw new LogonException(e.Message, e);
            }
        }

        /// <summary>
        /// 查询时间段内各个科室的药品记录
        /// </summary>
        /// <param name="officeId">科室ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">接受时间</param>
        /// <param name="filter">过滤条件</param>
        /// <returns>DataSet</returns>
        public System.Data.DataSet FindByOfficeAndTime(string officeId, 
            DateTime startTime, DateTime endTime, string filter)
        {
            // filter is passed to the DAO as given, with no checking at this layer.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Storeroom.MedMaterialsAccountDAO dao =
                    new EntityDAO.His.Storeroom.MedMaterialsAccountDAO(data);

                return dao.FindByOfficeAndTime(officeId, startTime, endTime, filter);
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
        /// 卫生材料消耗汇总表
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public System.Data.DataSet FindMaterialAllConsumptionInfo(DateTime startTime, DateTime endTime, string officeID)
        {

            // Read-only summary query with no transaction. The connection closes after the result
            // is returned.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Storeroom.MedMaterialsAccountDAO dao = new EntityDAO.His.Storeroom.MedMaterialsAccountDAO(data);
                return dao.FindMaterialAllConsumptionInfo(startTime, endTime,officeID);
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
        /// 卫生材料消耗详细表
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="officeID"></param>
        /// <returns></returns>
        public System.Data.DataSet FindMaterialConsumptionDetailInfo(DateTime startTime, DateTime endTime, string officeID)
        {

            // Detail counterpart of the summary above, with the same argument order: start, end,
            // office.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Storeroom.MedMaterialsAccountDAO dao = new EntityDAO.His.Storeroom.MedMaterialsAccountDAO(data);
                return dao.FindMaterialConsumptionDetailInfo(startTime, endTime,officeID);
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
        /// 查看材料出账月报表详细
        /// </summary>
        /// <param name="outOfficeID"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public System.Data.DataSet GetMaterialAccountReportInfo(string outOfficeID,DateTime endDate)
        {

            // Returns the report detail for one issuing office and period end date. No transaction
            // is used.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Storeroom.MedMaterialsAccountDAO dao = new EntityDAO.His.Storeroom.MedMaterialsAccountDAO(data);
                return dao.GetMaterialAccountReportInfo(outOfficeID,endDate);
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


        #region 月结相关代码
        /// <summary>
        /// 生成材料出账月报表
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="OutOfficeID"></param>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="operatorID"></param>
        public void InsertMaterialAccountReport(System.Data.DataSet ds,
            string OutOfficeID, DateTime startTime, DateTime endTime, string operatorID)
        {
            // Report generation runs inside a transaction, so a failure in the DAO leaves no
            // partial report.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction sqlTransaction = new SingleTransaction(data);
            sqlTransaction.Begin();
            try
            {
                DateTime StatisDate = System.DateTime.Now;
                EntityDAO.His.Storeroom.MedMaterialsAccountDAO dao = new EntityDAO.His.Storeroom.MedMaterialsAccountDAO(data);
                // The DAO receives the source DataSet, the office, the period bounds and the
                // operator exactly as passed in.
                dao.InsertMaterialAccountReport(ds,OutOfficeID,startTime,endTime,operatorID);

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
        /// 查看材料出账月报表月份
        /// </summary>
        /// <param name="outOfficeID"></param>
        /// <returns></returns>
        public System.Data.DataSet GetMaterialAccountReportDate(string outOfficeID)
        {
            // Lists the report months stored for the given office. This is read-only.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();  
            try
            {
                EntityDAO.His.Storeroom.MedMaterialsAccountDAO dao = new EntityDAO.His.Storeroom.MedMaterialsAccountDAO(data);
                return dao.GetMaterialAccountReportDate(outOfficeID);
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
        /// 删除月报表
        /// </summary>
        /// <param name="outOfficeID"></param>
        /// <param name="endDate"></param>
        public void DelMaterialAccountReportInfo(string outOfficeID,DateTime endDate)
        {
            // Deleting a report for an office and end date runs in its own transaction and rolls
            // back on any failure.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction sqlTransaction = new SingleTransaction(data);
            sqlTransaction.Begin();
            try
            {
                DateTime StatisDate = System.DateTime.Now;
                EntityDAO.His.Storeroom.MedMaterialsAccountDAO dao = new EntityDAO.His.Storeroom.MedMaterialsAccountDAO(data);
                dao.DelMaterialAccountReportInfo(outOfficeID, endDate);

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
        #endregion

        /// <summary>
        /// 查询指定日期范围内的一级科室材料支出月报表
        /// </summary>
        /// <param name="officeID">一级科室ID</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <param name="leechdomNo">材料编码</param>
        /// <returns>材料支出算报表</returns>
        public System.Data.DataSet FindALLMaterialExpendInfo(string officeID, DateTime startTime,
            DateTime endTime, string leechdomNo)
        {
            // leechdomNo narrows the query to one material code. It is passed through unchanged
            // along with the range.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Storeroom.MedMaterialsAccountDAO dao = new EntityDAO.His.Storeroom.MedMaterialsAccountDAO(data);
                return dao.FindALLMaterialExpendInfo(officeID, startTime,
                    endTime, leechdomNo);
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
        /// 查询指定科室在制定时间范围内的材料支出数量
        /// </summary>
        /// <param name="officeID">科室ID</param>
        /// <param name="inhosState">病人住院状态</param>
        /// <param name="startTime">开始时间</param>
        /// <param name="endTime">结束时间</param>
        /// <returns>材料支出明细表</returns>
        public System.Data.DataSet FindMaterialExpendInfo(string officeID, int inhosState,
            DateTime startTime, DateTime endTime)
        {
            // inhosState is an int forwarded to the DAO. Its meaning is decided there.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Storeroom.MedMaterialsAccountDAO dao = new EntityDAO.His.Storeroom.MedMaterialsAccountDAO(data);
                return dao.FindMaterialExpendInfo(officeID,inhosState,
                    startTime,endTime);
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
        /// 修改出账材料的数量
        /// </summary>
        /// <param name="ID">材料记录ID</param>
        /// <param name="amount">修改后的数量</param>
        public void UpdateAmount(string ID, int amount)
        {
            // No transaction and no stock adjustment. The DAO receives the record ID and the new
            // amount as given.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Storeroom.MedMaterialsAccountDAO dao = new EntityDAO.His.Storeroom.MedMaterialsAccountDAO(data);
                dao.UpdateAmount(ID, amount);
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
        /// 删除指定材料出账记录
        /// </summary>
        /// <param name="ID">材料记录ID</param>
        public void DeleteData(string ID)
        {
            // This deletes one record by ID on a bare connection, with no stock change at this
            // layer.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            try
            {
                EntityDAO.His.Storeroom.MedMaterialsAccountDAO dao = new EntityDAO.His.Storeroom.MedMaterialsAccountDAO(data);
                dao.DeleteData(ID);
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
        /// 签字于材料
        /// </summary>
        /// <param name="entityData">表的DataSet</param>
        public void UpdateAuditingData(System.Data.DataSet entityData)
        {
            // The transaction object is created once, but Begin is called inside the loop. Each
            // row's audit update and stock decrement therefore commit on their own.
            IDataAccess data = DataAccessFactory.instance.CreateDataAccess();
            data.Open();
            SingleTransaction sqlTransaction = new SingleTransaction(data);  
            try
            {
                // One audit time is shared by every row signed in this call.
                DateTime date = System.DateTime.Now;
                EntityDAO.His.Storeroom.MedMaterialsAccountDAO dao = new EntityDAO.His.Storeroom.MedMaterialsAccountDAO(data);

                // All rows in Tables[0] are processed, regardless of RowState. With no rows,
                // nothing is begun or committed.
                foreach (DataRow rowMaterialAdd in entityData.Tables[0].Rows)
                {
                    sqlTransaction.Begin();

                    // ID and AUDITINGPERSONID are converted with ToString, so a DBNull value is
                    // sent as an empty string.
                    dao.UpdateAuditingData(rowMaterialAdd["ID"].ToString(),
                        rowMaterialAdd["AUDITINGPERSONID"].ToString(), date);
                    //出库材料增加记录后，对应库房材料计算数量减少
                    AddOrMinusMaterialAmount(rowMaterialAdd, data, "减");

                    // Rows committed before a later failure stay committed. The catch's Rollback
                    // covers only the row in progress.
                    sqlTransaction.Commit();
                }

            }
            catch (Exception e)
            {
                // Every failure, including one from a stock update, is rethrown as LogonException
                // after this rollback.
                sqlTransaction.Rollback();
                throw new LogonException(e.Message, e);
            }
            finally
            {
                data.Close();
            }
        }
    }
}
